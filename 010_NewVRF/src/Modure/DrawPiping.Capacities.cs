/*
 * Computes piping quantities for the drawing from two parallel arrays, g_IndrUnit and g_RbUnit,
 * where the same position i refers to one indoor unit and its Rb unit. The group checks and
 * capacity sums walk a run of consecutive units, usually from a start unit to the last unit of its
 * group at a given dan level as returned by Get_GrLastIndoor, and add up INDR_ModelCD values.
 * Header pipe sizing looks up a pipe size row by summed capacity and outdoor type. It then
 * replaces diameters with the Utils B-pipe sizes when those are smaller or a header is connected,
 * and writes Utils._SlmSuccess as it goes. The Serch_ scans read the IsClicked flags, which
 * Reset_Applicable_Indoor clears, and store the selected run's first and last units in the g_Apl
 * fields and its length in gi_AplIndrNos for later steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NewVRF.CustomTool;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Linq;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        //End
        //-------------------------------------------------------------------------------
        //Reset_Applicable_Indoor
        //Description : 선택된 Indoor를 모두 해제 함.
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        private bool isCurrentM1DanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
        {
            // Returns true when every unit in the run of pi_UnitNos units from p_sttUnit.index
            // belongs to one group. Units at the deepest dan in the run are compared by their
            // group one level up (DanGrNo[CurrentDan - 1]), and all others by their group at their
            // own CurrentDan. If every unit is at dan 0 the comparison is skipped and the result
            // is true; a run of zero or fewer units also gives true.
            bool isM1 = true;
            bool isSame = true;

            // The inclusive bound index + pi_UnitNos - 1 covers exactly pi_UnitNos units;
            // p_sttUnit.index is used directly as a position in g_IndrUnit.
            for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
            {
                if (g_IndrUnit[i].CurrentDan != 0)
                {
                    isSame = false;
                    break;
                }
            }

            if (isSame == false)
            {
                int iMDan = 0, iGrNo = 0;

                // iMDan becomes the largest CurrentDan among the units of the run.
                for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
                {
                    if (g_IndrUnit[i].CurrentDan > iMDan)
                    {
                        iMDan = g_IndrUnit[i].CurrentDan;
                    }
                }

                // The reference group is the start unit's group at its own dan. If the start unit
                // is itself at the deepest dan, its group one level up is used instead, matching
                // how deepest units are compared below. Example: start at dan 2 with DanGrNo [1,
                // 1, 3] and max dan 2 gives reference DanGrNo[1] = 1.
                iGrNo = p_sttUnit.DanGrNo[p_sttUnit.CurrentDan];

                if (iMDan == p_sttUnit.CurrentDan)
                {
                    iGrNo = p_sttUnit.DanGrNo[p_sttUnit.CurrentDan - 1];
                }

                for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
                {
                    // Deepest units are compared by their group one level up, other units by their
                    // group at their own dan; the first mismatch ends the scan with false.
                    if (iMDan == g_IndrUnit[i].CurrentDan)
                    {
                        if (iGrNo == g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan - 1])
                        {
                            continue;
                        }
                        else
                        {
                            isM1 = false;
                            break;
                        }
                    }
                    else
                    {
                        if (iGrNo != g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan])
                        {
                            isM1 = false;
                            break;
                        }
                    }
                }
            }
            return isM1;
        }


        /// <summary>
        /// Same test as isCurrentM1DanGr, but dan levels come from g_RbUnit and are read one
        /// higher. The shortcut checks for every Rb at dan 1, and each index into an indoor DanGrNo
        /// list subtracts 1 (own level) or 2 (one level up). Group numbers still come from
        /// p_sttUnit and from g_IndrUnit at the same positions.
        /// </summary>
        private bool isRbCurrentM1DanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
        {
            bool isM1 = true;
            bool isSame = true;

            for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
            {
                if (g_RbUnit[i].CurrentDan != 1)
                {
                    isSame = false;
                    break;
                }
            }

            if (isSame == false)
            {
                int iMDan = 0, iGrNo = 0;

                for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
                {
                    if (g_RbUnit[i].CurrentDan > iMDan)
                    {
                        iMDan = g_RbUnit[i].CurrentDan;
                    }
                }

                // Reference group: the start position's Rb dan minus 1 gives its own level in
                // p_sttUnit.DanGrNo; minus 2 is used when that Rb dan is the deepest in the run.
                // Example: Rb dan 3 equal to the max reads DanGrNo[1].
                iGrNo = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan - 1];

                if (iMDan == g_RbUnit[p_sttUnit.index].CurrentDan)
                {
                    iGrNo = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan - 2];
                }

                for (int i = p_sttUnit.index; i <= (p_sttUnit.index + pi_UnitNos) - 1; i++)
                {
                    if (iMDan == g_RbUnit[i].CurrentDan)
                    {
                        if (iGrNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan - 2])
                        {
                            continue;
                        }
                        else
                        {
                            isM1 = false;
                            break;
                        }
                    }
                    else
                    {
                        if (iGrNo != g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan - 1])
                        {
                            isM1 = false;
                            break;
                        }
                    }
                }
            }
            return isM1;
        }


        /// <summary>
        /// Returns true when the dan levels reported for the run differ by more than one. pi_kind 0
        /// compares element 0 of the Hr_getMaxDan and Hr_getMinDan arrays; any other kind compares
        /// element 1. Example: max 3 and min 1 give 2 &gt; 1, so true; max 2 and min 1 give false.
        /// </summary>
        private bool IsMore2Dan_Rb(int pi_kind, IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool isMode = false;
            int[] maxDan = Hr_getMaxDan(p_FstIndrUnit, pi_Nos);
            int[] minDan = Hr_getMinDan(p_FstIndrUnit, pi_Nos);

            if (pi_kind == 0)
            {
                if (maxDan[0] - minDan[0] > 1)
                {
                    isMode = true;
                }
            }
            else
            {
                if (maxDan[1] - minDan[1] > 1)
                {
                    isMode = true;
                }
            }
            return isMode;
        }

        /// <summary>
        /// Counts how many distinct group numbers the run of pi_Nos units has, taking each unit's
        /// group at its own CurrentDan and searching the numbers seen so far. Example: groups 2, 2,
        /// 5 give 2; an empty run gives 0.
        /// </summary>
        private int GrNoKindNos(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            List<int> GrNoTemp = new List<int>();
            int grNo = 0;
            bool isNo = false;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                // Each unit is keyed by its group at its own current dan, so units sitting at
                // different dans are looked up in different levels of their lists.
                grNo = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan];
                isNo = false;
                for (int j = 0; j < GrNoTemp.Count; j++)
                {
                    if (GrNoTemp[j] == grNo)
                    {
                        isNo = true;
                        break;
                    }
                }
                if (!isNo)
                {
                    GrNoTemp.Add(grNo);
                }
            }
            return GrNoTemp.Count;
        }




        /// <summary>
        /// Clears every IsClicked flag on indoor units and, when they exist, on Rb units, then sets
        /// Utils._whichClicked to 0. Nothing is cleared while g_dtViwIndr is null. When g_RbUnit is
        /// null the method returns after the indoor flags, leaving Utils._whichClicked unchanged.
        /// </summary>
        public void Reset_Applicable_Indoor()
        {
            if (this.g_dtViwIndr == null)
            {
                return;
            }
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                this.g_IndrUnit[i].IsClicked = false;
            }
            if (this.g_RbUnit == null)
            {
                return;
            }
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                this.g_RbUnit[i].IsClicked = false;
            }
            Utils._whichClicked = 0;
        }
        //End
        //-------------------------------------------------------------------------------
        //Calc_TotalIndoorModelCD
        //Description : 레이아웃 그리기 위한 모델CD 합계 계산.
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        private _TtlIndrModelCD Calc_TotalIndoorModelCD(int pi_idx, int pi_dan)
        {
            // Splits the model CD total of the group that pi_idx belongs to at level pi_dan into
            // two parts. Hol sums the sub-group at the next level that begins at this unit, and
            // Ver sums the rest of the group. NosH and NosV count units, NosRH and NosRV count
            // only units with FutureFlag 0, and Ver_piping is 2 or 3 when gi_HrFlag is 1 and 0
            // otherwise.
            _TtlIndrModelCD stt_Ttl;
            stt_Ttl = new _TtlIndrModelCD();

            int HolPiping = 0;

            // On the last level of DanGrNo there is no deeper level, so Hol and, under HR,
            // Hol_piping are copied from this unit's stored TtlModelCD entry, and the unit counts
            // as a single Hol unit.
            if (pi_dan == this.g_IndrUnit[pi_idx].DanGrNo.Count - 1)
            {
                stt_Ttl.Hol = this.g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol;
                stt_Ttl.Hol_piping = 0;
                if (this.gi_HrFlag == 1)
                {
                    stt_Ttl.Hol_piping = this.g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol_piping;
                }
                // NosRH is set to 1 only for a unit with FutureFlag 0; a future unit leaves it at
                // its initial value.
                stt_Ttl.NosH = 1;
                if (this.g_IndrUnit[pi_idx].FutureFlag == 0)
                {
                    stt_Ttl.NosRH = 1;
                }
            }
            else
            {
                // Otherwise Hol is filled only when the group number at pi_dan + 1 equals pi_idx +
                // 1. If not, Hol, NosH and NosRH keep the values a new _TtlIndrModelCD starts
                // with.
                if ((this.g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan + 1) && (this.g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1] == pi_idx + 1))
                {
                    IndoorPipeUnit tpu_GrLstIndr = this.Get_GrLastIndoor(pi_dan + 1, this.g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1], this.g_IndrUnit[pi_idx]);

                    stt_Ttl.Hol = 0;
                    // The piping count starts at 2 and becomes 3 under HR as soon as any unit in
                    // the sub-group has RBinfo 0 or 2 to 4; without HR every pass sets it to 0.
                    HolPiping = 2;
                    stt_Ttl.NosH = 0;

                    for (int i = this.g_IndrUnit[pi_idx].index; i <= tpu_GrLstIndr.index; i++)
                    {
                        stt_Ttl.Hol += this.g_IndrUnit[i].INDR_ModelCD;
                        if (this.gi_HrFlag == 1)
                        {
                            if (this.g_RbUnit[i].RBinfo == 0 || (this.g_RbUnit[i].RBinfo >= 2 && this.g_RbUnit[i].RBinfo <= 4))
                            {
                                HolPiping = 3;
                            }
                        }
                        else
                        {
                            HolPiping = 0;
                        }
                        stt_Ttl.NosH++;
                        if (this.g_IndrUnit[i].FutureFlag == 0)
                        {
                            stt_Ttl.NosRH++;
                        }
                    }
                    stt_Ttl.Hol_piping = HolPiping;
                }
            }


            // The Ver total spans the whole group at pi_dan, from this unit to its last unit,
            // including the sub-group already counted in Hol, which is subtracted afterwards.
            IndoorPipeUnit u_GrLstIndr = this.Get_GrLastIndoor(pi_dan, this.g_IndrUnit[pi_idx].DanGrNo[pi_dan], this.g_IndrUnit[pi_idx]);

            stt_Ttl.Ver = 0;
            HolPiping = 2;
            stt_Ttl.NosV = 0;

            for (int i = this.g_IndrUnit[pi_idx].index; i <= u_GrLstIndr.index; i++)
            {
                stt_Ttl.Ver += this.g_IndrUnit[i].INDR_ModelCD;
                if (this.gi_HrFlag == 1)
                {
                    // Units other than pi_idx for which IsConnectHorzontal(i, pi_dan + 1, pi_idx +
                    // 1) is false, and whose RBinfo is 0 or 2 to 4, raise the Ver piping count to
                    // 3.
                    if ((pi_idx != i) && (IsConnectHorzontal(i, pi_dan + 1, pi_idx + 1) == false))
                    {
                        if (this.g_RbUnit[i].RBinfo == 0 || (this.g_RbUnit[i].RBinfo >= 2 && this.g_RbUnit[i].RBinfo <= 4))
                        {
                            HolPiping = 3;
                        }
                    }
                }
                else
                {
                    HolPiping = 0;
                }

                stt_Ttl.NosV++;
                if (this.g_IndrUnit[i].FutureFlag == 0)
                {
                    stt_Ttl.NosRV++;
                }
            }

            // Subtracting Hol leaves only the rest of the group. Example: group units of 28, 36
            // and 56, with the sub-group at this unit holding the first two, give Ver = 120 - 64 =
            // 56 and NosV = 3 - 2 = 1.
            stt_Ttl.Ver -= stt_Ttl.Hol;
            stt_Ttl.Ver_piping = HolPiping;

            // NosV and NosRV are reduced the same way, so they count only units outside the Hol
            // part.
            stt_Ttl.NosV -= stt_Ttl.NosH;
            stt_Ttl.NosRV -= stt_Ttl.NosRH;

            return stt_Ttl;
        }
        //End
        //-------------------------------------------------------------------------------
        //Calc_TotalIndoorModelCD_Except_Cooling
        //Description : 레이아웃 그리기 위한 모델CD 합계 계산.
        //              냉방만 제외
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        private _TtlIndrModelCD Calc_TotalIndoorModelCD_Except_Cooling(int pi_idx, int pi_dan)
        {
            // Same split as Calc_TotalIndoorModelCD, with four differences. Units whose Rb has
            // RBinfo 1 add nothing. The piping counts start at 0 rather than 2. Only RBinfo 0 or 2
            // raises them to 3. No unit counts are filled.
            _TtlIndrModelCD stt_Ttl;
            stt_Ttl = new _TtlIndrModelCD();

            int HolPiping = 0;

            if (pi_dan == g_IndrUnit[pi_idx].DanGrNo.Count - 1)
            {
                stt_Ttl.Hol_piping = 0;
                // On the last level the stored totals are used only when this unit's own Rb is not
                // RBinfo 1; otherwise Hol keeps its initial value.
                if (g_RbUnit[pi_idx].RBinfo != 1)
                {
                    stt_Ttl.Hol = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol;
                    if (this.gi_HrFlag == 1)
                    {
                        stt_Ttl.Hol_piping = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol_piping;
                    }
                }
            }
            else
            {
                if ((g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan + 1) && (g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1] == pi_idx + 1))
                {
                    IndoorPipeUnit tpu_GrLstIndr = this.Get_GrLastIndoor(pi_dan + 1, g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1], g_IndrUnit[pi_idx]);

                    stt_Ttl.Hol = 0;
                    HolPiping = 0;

                    for (int i = g_IndrUnit[pi_idx].index; i <= tpu_GrLstIndr.index; i++)
                    {
                        if (g_RbUnit[i].RBinfo != 1)
                        {
                            stt_Ttl.Hol += g_IndrUnit[i].INDR_ModelCD;
                            if (this.gi_HrFlag == 1)
                            {
                                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                                {
                                    HolPiping = 3;
                                }
                            }
                            else
                            {
                                HolPiping = 0;
                            }
                        }
                    }
                    stt_Ttl.Hol_piping = HolPiping;
                }
            }


            IndoorPipeUnit u_GrLstIndr = this.Get_GrLastIndoor(pi_dan, g_IndrUnit[pi_idx].DanGrNo[pi_dan], g_IndrUnit[pi_idx]);

            stt_Ttl.Ver = 0;
            HolPiping = 0;

            for (int i = g_IndrUnit[pi_idx].index; i <= u_GrLstIndr.index; i++)
            {
                if (g_RbUnit[i].RBinfo != 1)
                {
                    stt_Ttl.Ver += g_IndrUnit[i].INDR_ModelCD;

                    if (this.gi_HrFlag == 1)
                    {
                        if ((pi_idx != i) && (IsConnectHorzontal(i, pi_dan + 1, pi_idx + 1) == false))
                        {
                            if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                            {
                                HolPiping = 3;
                            }
                        }
                    }
                    else
                    {
                        HolPiping = 0;
                    }
                }
            }

            // Both totals already leave out RBinfo 1 units. Example: contributing capacities 28
            // and 56 in the group, with 28 in the sub-group, give Ver = 56.
            stt_Ttl.Ver -= stt_Ttl.Hol;
            stt_Ttl.Ver_piping = HolPiping;

            return stt_Ttl;
        }

        /// <summary>
        /// Sums INDR_ModelCD over the group at pi_dan, from pu_SttUnit to the last unit
        /// Get_GrLastIndoor returns, leaving out units whose Rb has RBinfo 1. g_RbUnit must cover
        /// the same positions as g_IndrUnit.
        /// </summary>
        public double Calc_SumIndoorCapa_Ecsept_CoolingOnly(IndoorPipeUnit pu_SttUnit, int pi_dan)
        {
            double iRet = 0;
            IndoorPipeUnit tpu_GrLstIndr = this.Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            for (int i = pu_SttUnit.index; i <= tpu_GrLstIndr.index; i++)
            {
                if (this.g_RbUnit[i].RBinfo != 1)
                {
                    iRet += g_IndrUnit[i].INDR_ModelCD;
                }
            }
            return iRet;
        }
        //End
        //-------------------------------------------------------------------------------
        //Calc_SumIndoorModelCD
        //Description : 실내기 합계 구하기
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        public double Calc_SumIndoorModelCD(IndoorPipeUnit pu_SttUnit, int pi_dan)
        {
            // Sums INDR_ModelCD from pu_SttUnit to the last unit of its group at pi_dan, both ends
            // included; unlike the variant above, no Rb filter is applied.
            double iRet = 0;
            IndoorPipeUnit tpu_GrLstIndr = this.Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            for (int i = pu_SttUnit.index; i <= tpu_GrLstIndr.index; i++)
            {
                iRet += g_IndrUnit[i].INDR_ModelCD;
            }
            return iRet;
        }
        //End
        //-------------------------------------------------------------------------------
        //Calc_SumIndoorModelCD
        //Description : 실내기 합계 구하기
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        public double Calc_SumIndoorModelCD(int pi_idx, int pi_nos)
        {
            // Sums over the half-open range pi_idx to pi_idx + pi_nos; pi_nos 0 returns 0.
            // Example: pi_idx 3 and pi_nos 2 add units 3 and 4.
            double iRet = 0;
            for (int i = pi_idx; i < (pi_idx + pi_nos); i++)
            {
                iRet += g_IndrUnit[i].INDR_ModelCD;
            }
            return iRet;
        }


        /// <summary>
        /// Counts units in the range whose INDR_ModelCD lies above pd_frmCapa and at most
        /// pd_toCapa. A lower bound of zero or less returns 0 at once instead of counting from the
        /// bottom. Example: bounds 28 and 56 count 36 and 56 but not 28.
        /// </summary>
        public int Count_Port4Indoor_Nos(int pi_idx, int pi_nos, double pd_frmCapa, double pd_toCapa)
        {
            int i_OcpNos = 0;
            if (pd_frmCapa <= 0) { return i_OcpNos; }

            for (int i = pi_idx; i < (pi_idx + pi_nos); i++)
            {
                if (g_IndrUnit[i].INDR_ModelCD > pd_frmCapa && g_IndrUnit[i].INDR_ModelCD <= pd_toCapa)
                {
                    i_OcpNos++;
                }
            }

            return i_OcpNos;
        }


        /// <summary>
        /// Returns the INDR_ModelCD values of the range in order. pdt_Indoors gets one row per unit
        /// in the same order, built on the table CM.Make_SupplyRb4Indoors supplies; that table must
        /// have the columns written below or the row indexer throws. pi_FuturUnit is 1 if any unit
        /// in the range has FutureFlag 1, else 0.
        /// </summary>
        public List<double> Make_IndoorCapacity_List(int pi_idx, int pi_nos, out DataTable pdt_Indoors, out int pi_FuturUnit)
        {
            pi_FuturUnit = 0;
            pdt_Indoors = CM.Make_SupplyRb4Indoors();

            List<double> ti_List = new List<double>();
            for (int i = pi_idx; i < (pi_idx + pi_nos); i++)
            {
                ti_List.Add(g_IndrUnit[i].INDR_ModelCD);

                DataRow dr = pdt_Indoors.NewRow();
                dr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                dr["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
                dr["CHFlag"] = g_IndrUnit[i].CoolingHeating;
                dr["FutureFlag"] = g_IndrUnit[i].FutureFlag;
                if (g_IndrUnit[i].FutureFlag == 1) { pi_FuturUnit = 1; }
                // Supply starts at 0 on every row; this method sets no other value.
                dr["Supply"] = 0;
                pdt_Indoors.Rows.Add(dr);
            }
            return ti_List;
        }

        /// <summary>
        /// Group form of the builder above: covers pu_SttUnit through the last unit of its group at
        /// pi_dan and does not report future units.
        /// </summary>
        public List<double> Make_IndoorCapacity_List(IndoorPipeUnit pu_SttUnit, int pi_dan, out DataTable pdt_Indoors)
        {
            pdt_Indoors = CM.Make_SupplyRb4Indoors();
            IndoorPipeUnit tpu_GrLstIndr = this.Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            List<double> ti_List = new List<double>();
            for (int i = pu_SttUnit.index; i <= tpu_GrLstIndr.index; i++)
            {
                ti_List.Add(g_IndrUnit[i].INDR_ModelCD);

                DataRow dr = pdt_Indoors.NewRow();
                dr["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                dr["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
                dr["CHFlag"] = g_IndrUnit[i].CoolingHeating;
                dr["FutureFlag"] = g_IndrUnit[i].FutureFlag;
                dr["Supply"] = 0;
                pdt_Indoors.Rows.Add(dr);
            }
            return ti_List;
        }
        //End
        //-------------------------------------------------------------------------------
        //Make_Header_PipeDia
        //Description : Header사이즈 계산.
        //Argument    :
        //-------------------------------------------------------------------------------
        //Start
        public _PipeDia Make_Header_PipeDia(int HdrInfo, double sumModelCD)
        {
            // Chooses header pipe diameters. SP_Model comes from CM.get_HeaderModel, and the
            // diameters come from the first pipe size row for the summed capacity, series and
            // outdoor type. When no row is found only SP_Model is set. Diameters are returned as
            // strings, in feet or in the local decimal format depending on the Piping preference,
            // and are replaced by the Utils B-pipe sizes when those are smaller or a header is
            // connected.
            double lf_ThMgnf = 1;
            _PipeDia stt_PipeSP;
            stt_PipeSP = new _PipeDia();
            stt_PipeSP.SP_Model = this.CM.get_HeaderModel(HdrInfo, sumModelCD);

            DataTable dt_SPmodel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(this.gs_Series, sumModelCD, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()));
            if (dt_SPmodel.Rows.Count <= 0)
            {
                return stt_PipeSP;
            }

            // Numeric diameters rounded to two decimals are used only for the size comparisons
            // below; the returned diameters are taken from the string columns.
            double dVal = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Gas"].ToString())), 2);//Gas
            double dVal2 = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Liquid"].ToString())), 2);//Liquad

            // With gb_PPSlm_C the thin-wall columns replace the gas size and the magnification;
            // the liquid size switches only if gb_PPSlm_Lq is also set.
            if (gb_PPSlm_C)
            {
                lf_ThMgnf = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_Magnification"].ToString()));
                dVal = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                if (gb_PPSlm_Lq)
                {
                    dVal2 = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                }
            }


            bool islarge = false;
            bool islargeL = false;
            bool islargeG = false;


            // A table size above the B-pipe size caps that pipe at the B-pipe size. Example: B gas
            // 15.88 and table gas 19.05 set islargeG.
            if (Utils.pd_PipeBGas < dVal)
            {
                islargeG = true;
            }
            if (Utils.pd_PipeBLiquid < dVal2)
            {
                islargeL = true;
            }


            // A connected header forces liquid, gas and discharge to the B-pipe sizes, whatever
            // the comparisons gave.
            if (IsConnectHeaderatDraw())
            {
                islarge = true;
            }

            // Piping preference 1 selects the _ft columns and the _ft B-pipe strings; any other
            // value selects the metric columns, passed through ConvertLocalDecimalSeparator.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                stt_PipeSP.Dia_Liquid = dt_SPmodel.Rows[0]["PPDia_Liquid_ft"].ToString();
                stt_PipeSP.Dia_Gas = dt_SPmodel.Rows[0]["PPDia_Gas_ft"].ToString();
                stt_PipeSP.Dia_Discharge = dt_SPmodel.Rows[0]["PPDia_Dsc_ft"].ToString();
                stt_PipeSP.Th_Magnification = lf_ThMgnf;
                if (gb_PPSlm_C)
                {
                    stt_PipeSP.Dia_Gas = dt_SPmodel.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                    CM.Slim_Success_Flag("G", dt_SPmodel.Rows[0]);

                    if (gb_PPSlm_Lq)
                    {
                        stt_PipeSP.Dia_Liquid = dt_SPmodel.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                        CM.Slim_Success_Flag("L", dt_SPmodel.Rows[0]);
                    }
                }


                // The overrides run in the order gas, liquid, header, so the header case wins when
                // several apply. Each one sets Utils._SlmSuccess, which this method itself only
                // ever writes as true.
                if (islargeG == true)
                {
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas_ft;
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                    // The gas override also takes the magnification DA.Get_Magnification_Max gives
                    // for "C"; the header case later replaces it with
                    // Utils.pd_PipeB_Th_Magnification.
                    stt_PipeSP.Th_Magnification = DA.Get_Magnification_Max("C");
                    Utils._SlmSuccess = true;
                }

                if (islargeL == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                    Utils._SlmSuccess = true;
                }

                if (islarge == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas_ft;
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                    stt_PipeSP.Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                    Utils._SlmSuccess = true;
                }


            }
            else
            {
                stt_PipeSP.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Liquid"].ToString());
                stt_PipeSP.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Gas"].ToString());
                stt_PipeSP.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Dsc"].ToString());
                stt_PipeSP.Th_Magnification = lf_ThMgnf;
                // In this branch the thin-wall setting also switches the discharge diameter to
                // Th_PPDia_Dsc.
                if (gb_PPSlm_C)
                {
                    stt_PipeSP.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_PPDia_Gas"].ToString());
                    CM.Slim_Success_Flag("G", dt_SPmodel.Rows[0]);

                    stt_PipeSP.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_PPDia_Dsc"].ToString());
                    if (gb_PPSlm_Lq)
                    {
                        stt_PipeSP.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["Th_PPDia_Liquid"].ToString());
                        CM.Slim_Success_Flag("L", dt_SPmodel.Rows[0]);
                    }
                }


                if (islargeG == true)
                {
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas;
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc;
                    stt_PipeSP.Th_Magnification = DA.Get_Magnification_Max("C");
                    Utils._SlmSuccess = true;
                }

                if (islargeL == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid;
                    Utils._SlmSuccess = true;
                }

                if (islarge == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid;
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas;
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc;
                    stt_PipeSP.Th_Magnification = Utils.pd_PipeB_Th_Magnification;
                    Utils._SlmSuccess = true;
                }

            }

            return stt_PipeSP;
        }

        /// <summary>
        /// HR form of header sizing. It picks the pipe count and the size table from where the
        /// header sits relative to the Rb unit, sizes gas and liquid by sumModelCD and, with three
        /// pipes, sizes discharge by pd_discCapa. Thin-wall columns and Th_Magnification are not
        /// used here.
        /// </summary>
        public _PipeDia Make_Header_PipeDia_Hr(int pi_idx, double sumModelCD, double pd_discCapa)
        {
            int HdrInfo = g_IndrUnit[pi_idx].HdrInfo;
            int RbFrm = 0;
            int iPipingNo = 0;
            // When the unit's HeaderDan is lower than its Rb's CurrentDan, the pipe count comes
            // from Howmany_Piping and sizes come from the C table. Otherwise the header is treated
            // as two-pipe and sized from the E_Hr table.
            if (this.g_IndrUnit[pi_idx].HeaderDan < this.g_RbUnit[pi_idx].CurrentDan)
            {
                RbFrm = 0;
                iPipingNo = Howmany_Piping(this.g_IndrUnit[pi_idx], this.g_IndrUnit[pi_idx].HeaderDan);
            }
            else
            {
                RbFrm = 1;
                iPipingNo = 2;
            }

            _PipeDia stt_PipeSP;
            stt_PipeSP = new _PipeDia();
            // The header model depends on the pipe count, so iPipingNo must be settled before this
            // call.
            stt_PipeSP.SP_Model = this.CM.get_HeaderModel_Hr(HdrInfo, sumModelCD, iPipingNo);

            int iKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());

            DataTable dt_SPmodel;
            if (RbFrm == 0)
            {
                dt_SPmodel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(this.gs_Series, sumModelCD, iKind);
            }
            else
            {
                dt_SPmodel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(this.gs_Series, sumModelCD, iKind);
            }
            
            if (dt_SPmodel.Rows.Count <= 0)
            {
                return stt_PipeSP;
            }


            double dGasSml =  Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Gas"].ToString())), 2);//Gas
            double dLiqSml = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Liquid"].ToString())), 2);//Liquad
            double dDscSml = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Dsc"].ToString())), 2);//Discharge

            // Raw strings are kept for output. The metric ones pass through
            // ConvertLocalDecimalSeparator only when assigned; the _ft ones are returned as read.
            string sGasSml = dt_SPmodel.Rows[0]["PPDia_Gas"].ToString();
            string sLiqSml = dt_SPmodel.Rows[0]["PPDia_Liquid"].ToString();
            string sDscSml = dt_SPmodel.Rows[0]["PPDia_Dsc"].ToString();

            string sGasSml_Ft = dt_SPmodel.Rows[0]["PPDia_Gas_ft"].ToString();
            string sLiqSml_Ft = dt_SPmodel.Rows[0]["PPDia_Liquid_ft"].ToString();
            string sDscSml_Ft = dt_SPmodel.Rows[0]["PPDia_Dsc_ft"].ToString();


            // With three pipes and a different discharge capacity, only the discharge size is
            // looked up again in the C table at pd_discCapa. If that lookup is empty, the first
            // row's discharge is kept. Example: sum 100 and discharge 60 look up discharge for 60.
            if(iPipingNo==3 && sumModelCD != pd_discCapa)
            {
                dt_SPmodel = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(this.gs_Series, pd_discCapa, iKind);
                if (dt_SPmodel.Rows.Count > 0)
                {
                    dDscSml = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_SPmodel.Rows[0]["PPDia_Dsc"].ToString())), 2);//Discharge
                    sDscSml = dt_SPmodel.Rows[0]["PPDia_Dsc"].ToString();
                    sDscSml_Ft = dt_SPmodel.Rows[0]["PPDia_Dsc_ft"].ToString();
                }
            }

            // Flags per pipe: [0] gas, [1] liquid, [2] discharge; discharge is flagged only with
            // three pipes.
            bool[] isLarge = new bool[3];

            if (Utils.pd_PipeBGas < dGasSml)
            {
                isLarge[0] = true;
            }

            if (Utils.pd_PipeBLiquid < dLiqSml)
            {
                isLarge[1] = true;
            }

            if (iPipingNo==3 && Utils.pd_PipeBDsc < dDscSml)
            {
                isLarge[2] = true;
            }

            if (IsConnectHeaderatDraw())
            {
                isLarge[0] = true;
                isLarge[1] = true;
                if (iPipingNo == 3)
                {
                    isLarge[2] = true;
                }
            }

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                stt_PipeSP.Dia_Liquid = sLiqSml_Ft;
                stt_PipeSP.Dia_Gas = sGasSml_Ft;
                stt_PipeSP.Dia_Discharge = sDscSml_Ft;


                if (isLarge[1] == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                }

                if (isLarge[0] == true)
                {
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas_ft;
                }

                if (isLarge[2] == true)
                {
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                }

                // A two-pipe header has no discharge line, so the discharge diameter is blanked
                // after any override.
                if(iPipingNo==2)
                {
                    stt_PipeSP.Dia_Discharge = "";
                }
            }
            else
            {
                stt_PipeSP.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(sLiqSml);
                stt_PipeSP.Dia_Gas = Utils.ConvertLocalDecimalSeparator(sGasSml);
                stt_PipeSP.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(sDscSml);

                if (isLarge[1] == true)
                {
                    stt_PipeSP.Dia_Liquid = Utils.ps_PipeBLiquid;
                }

                if (isLarge[0] == true)
                {
                    stt_PipeSP.Dia_Gas = Utils.ps_PipeBGas;
                }

                if (isLarge[2] == true)
                {
                    stt_PipeSP.Dia_Discharge = Utils.ps_PipeBDsc;
                }

                if (iPipingNo == 2)
                {
                    stt_PipeSP.Dia_Discharge = "";
                }
            }
            return stt_PipeSP;
        }



        /// <summary>
        /// Paints the whole g_Bitmap area with g_WhiteBrush through the _g graphics object, giving
        /// a blank canvas for the next drawing.
        /// </summary>
        public void ClearBitmap()
        {
            this._g.FillRectangle(this.g_WhiteBrush, 0, 0, this.g_Bitmap.Width, this.g_Bitmap.Height);
        }
        //End

        //-------------------------------------------------------------------------------
        //IsExistIndoor
        //Description : 실내기가 있는가?
        //Argument    : pi_Kind(0:전체, 1:Cursor 위치까지)
        //              pi_idx(Cursor의 Index)
        //-------------------------------------------------------------------------------
        //Start
        private bool IsExistIndoor(int pi_Kind, int pi_idx)
        {
            // pi_Kind 0 gives true when the unit at pi_idx has an index below the row count of
            // g_dtViwIndr. Any other kind gives true when a unit before position pi_idx has a
            // smaller index than the unit at pi_idx, so pi_idx 0 gives false.
            bool ret = false;

            if (pi_Kind == 0)
            {
                if (this.g_IndrUnit[pi_idx].index < this.g_dtViwIndr.Count)
                {
                    ret = true;
                }
            }
            else
            {
                for (int i = 0; i < pi_idx; i++)
                {
                    if (this.g_IndrUnit[i].index < this.g_IndrUnit[pi_idx].index)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;
        }
        //End

        //-------------------------------------------------------------------------------
        //Serch_selected_RbNos
        //Description : 선택가능한 RB개수를 돌려줌. (Header게산 위쪽)
        //Argument    :  pi_invalidRbnos - ConvertrUnit 선택 되지 않은 Rb개수
        //-------------------------------------------------------------------------------
        //Start
        public int Serch_selected_RbNos(out int pi_invalidRbnos)
        {
            // Finds the first run of clicked Rb units and returns its length, recording its first
            // and last Rb and indoor units in the g_Apl fields and the length in gi_AplIndrNos.
            // Inside a run, an unclicked Rb with negative RBinfo extends the run and counts in
            // both the result and pi_invalidRbnos; an unclicked Rb with RBinfo 0 or more ends the
            // scan. Example: clicked 2 and 3, RBinfo -1 at 4, clicked 5, unclicked RBinfo 0 at 6
            // give 4 with one invalid.
            int iRet = 0;
            pi_invalidRbnos = 0;

            // With no Rb units the method returns before touching gi_AplIndrNos or the g_Apl
            // fields. With no clicked unit it stores 0 in gi_AplIndrNos and leaves the g_Apl
            // fields unchanged.
            if (this.g_RbUnit == null) { return iRet; }

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (this.g_RbUnit[i].IsClicked == true)
                {
                    if (iRet == 0)
                    {
                        // Only the first clicked Rb sets the g_AplFst fields; every later counted
                        // unit moves the g_AplLast fields.
                        this.g_AplFstRbUnit = this.g_RbUnit[i];
                        this.g_AplFstIndrUnit = this.g_IndrUnit[i];
                    }
                    this.g_AplLastRbUnit = this.g_RbUnit[i];
                    this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                    iRet++;
                }
                else
                {
                    if (iRet != 0)
                    {
                        if (this.g_RbUnit[i].RBinfo >= 0)
                        {
                            break;
                        }
                        else
                        {
                            this.g_AplLastRbUnit = this.g_RbUnit[i];
                            this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                            iRet++;
                            pi_invalidRbnos++;
                        }
                    }
                }
            }
            this.gi_AplIndrNos = iRet;
            return iRet;
        }

        //End
        //-------------------------------------------------------------------------------
        //Serch_Applicable_RbNos
        //Description : 선택가능한 RB의 Dan에 맞는 연결수 개수를 돌려줌. (Header게산 위쪽)
        //Argument    :  pi_invalidRbnos - ConvertrUnit 선택 되지 않은 Rb개수
        //-------------------------------------------------------------------------------
        //Start
        public int Serch_Applicable_RbNos(out int pi_invalidRbnos)
        {
            // Same run scan as Serch_selected_RbNos, but every clicked Rb must share the first
            // clicked Rb's CurrentDan. A mismatch returns 0 and stores 0 in gi_AplIndrNos, while
            // the g_Apl fields and pi_invalidRbnos keep what was set before the mismatch.
            int iRet = 0;
            pi_invalidRbnos = 0;

            if (this.g_RbUnit == null) { return iRet; }

            int CurDan = -1;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (this.g_RbUnit[i].IsClicked == true)
                {
                    if (iRet == 0)
                    {
                        this.g_AplFstRbUnit = this.g_RbUnit[i];
                        CurDan = this.g_RbUnit[i].CurrentDan;
                        this.g_AplFstIndrUnit = this.g_IndrUnit[i];
                    }
                    // The first clicked Rb sets CurDan just above, so this check can fail only on
                    // later clicked units.
                    if (CurDan != this.g_RbUnit[i].CurrentDan)
                    {
                        iRet = 0;
                        break;
                    }

                    this.g_AplLastRbUnit = this.g_RbUnit[i];
                    this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                    iRet++;
                }
                else
                {
                    if (iRet != 0)
                    {
                        if (this.g_RbUnit[i].RBinfo >= 0)
                        {
                            break;
                        }
                        else
                        {
                            this.g_AplLastRbUnit = this.g_RbUnit[i];
                            this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                            iRet++;
                            pi_invalidRbnos++;
                        }
                    }
                }
            }
            this.gi_AplIndrNos = iRet;
            return iRet;
        }

        //End
        //-------------------------------------------------------------------------------
        //Serch_Applicable_dittoRbNos
        //Description : 선택가능한 RB의 Dan에 맞는 연결수 개수를 돌려줌.
        //              : 이때, 각각의 CV밸브만 선택하여 병렬 연결함.
        //Argument    :   0 : Main, 1 : 2Out, 2 : 2In
        //-------------------------------------------------------------------------------
        //Start
        public int Serch_Applicable_dittoRbNos(int pi_Rbkind, out int pi_invalidRbnos)
        {
            // Run scan like Serch_Applicable_RbNos, with an extra RBinfo test on each clicked Rb.
            // pi_Rbkind 0 accepts RBinfo 0 or 1, kind 1 only 0, kind 2 only 1, and any other kind
            // only 2. A failed kind or dan test returns 0.
            int iRet = 0;
            pi_invalidRbnos = 0;

            if (this.g_RbUnit == null) { return iRet; }


            int CurDan = -1;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (this.g_RbUnit[i].IsClicked == true)
                {
                    if (iRet == 0)
                    {
                        this.g_AplFstRbUnit = this.g_RbUnit[i];
                        CurDan = this.g_RbUnit[i].CurrentDan;
                        this.g_AplFstIndrUnit = this.g_IndrUnit[i];
                    }

                    if (pi_Rbkind ==0)
                    {
                        if (!(this.g_RbUnit[i].RBinfo == 0 || this.g_RbUnit[i].RBinfo == 1))
                        {
                            iRet = 0;
                            break;
                        }
                    }
                    else if (pi_Rbkind == 1)
                    {
                        if (this.g_RbUnit[i].RBinfo != 0)
                        {
                            iRet = 0;
                            break;
                        }
                    }
                    else if (pi_Rbkind == 2)
                    {
                        if (this.g_RbUnit[i].RBinfo != 1)
                        {
                            iRet = 0;
                            break;
                        }
                    }
                    else
                    {
                        if (this.g_RbUnit[i].RBinfo != 2)
                        {
                            iRet = 0;
                            break;
                        }
                    }

                    if (CurDan != this.g_RbUnit[i].CurrentDan)
                    {
                        iRet = 0;
                        break;
                    }

                    this.g_AplLastRbUnit = this.g_RbUnit[i];
                    this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                    iRet++;
                }
                else
                {
                    if (iRet != 0)
                    {
                        if (this.g_RbUnit[i].RBinfo >= 0)
                        {
                            break;
                        }
                        else
                        {
                            this.g_AplLastRbUnit = this.g_RbUnit[i];
                            this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                            iRet++;
                            pi_invalidRbnos++;
                        }
                    }
                }
            }
            this.gi_AplIndrNos = iRet;
            return iRet;
        }

        //End
        //-------------------------------------------------------------------------------
        //Serch_RealIndr_dittoRbNos
        //Description : 선택 가능한 실내기 개수를 돌려줌. (Header게산 위쪽)
        //-------------------------------------------------------------------------------
        //Start
        public int Serch_RealIndr_dittoRbNos(out int pi_OcpNos) { return Serch_RealIndr_dittoRbNos(12, out pi_OcpNos); }
        /// <summary>
        /// The one-argument form passes 12 ports; this form drops the count of ports used by
        /// non-future units.
        /// </summary>
        public int Serch_RealIndr_dittoRbNos(int pi_PortNos, out int pi_OcpNos)
        {
            int pi_RealOcpNos;
            return Serch_RealIndr_dittoRbNos(pi_PortNos, out pi_OcpNos, out pi_RealOcpNos);
        }
        /// <summary>
        /// Counts, over the clicked run, the indoor units with FutureFlag 0 and the ports each
        /// clicked unit occupies. Get_Occupacy_Ports returns a first and a last port, so a unit
        /// adds last - first + 1 ports, or none if last is below first. pi_RealOcpNos counts only
        /// the ports of non-future units. Example: {3, 4} adds 2.
        /// </summary>
        public int Serch_RealIndr_dittoRbNos(int pi_PortNos, out int pi_OcpNos, out int pi_RealOcpNos)
        {
            int iRet = 0;
            pi_OcpNos = 0;
            pi_RealOcpNos = 0;
            bool isSelect = false;
            if (this.g_RbUnit == null) { return iRet; }
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (this.g_RbUnit[i].IsClicked == true)
                {
                    isSelect = true;
                    if (this.g_IndrUnit[i].FutureFlag == 0) { iRet++; }
                    // Occupied ports depend on pi_PortNos, the unit's INDR_ModelCD, the outdoor
                    // type and the outdoor row's shut-off valve flag.
                    int[] aiOccu = this.CM.Get_Occupacy_Ports(pi_PortNos, 0, this.g_IndrUnit[i].INDR_ModelCD,
                        Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                    for (int j = aiOccu[0]; j <= aiOccu[1]; j++)
                    {
                        pi_OcpNos++;
                        if (this.g_IndrUnit[i].FutureFlag == 0) { pi_RealOcpNos++; }
                    }
                    // A clicked Rb with RBinfo 2 to 4 sets pi_OcpNos to -999. Clicked units after
                    // it keep adding to that value, so it stays negative unless they add 999 or
                    // more ports.
                    if ((this.g_RbUnit[i].RBinfo >= 2 && this.g_RbUnit[i].RBinfo <= 4))
                    {
                        pi_OcpNos = -999;
                    }
                }
                else
                {
                    // After the first click, an unclicked Rb with RBinfo -1 is passed over and
                    // counted only if its unit is not a future unit; any other RBinfo ends the
                    // scan. Testing isSelect rather than iRet keeps the run open even when every
                    // clicked unit so far was a future unit.
                    if (isSelect == true)
                    {
                        if (this.g_RbUnit[i].RBinfo == -1 && this.g_IndrUnit[i].FutureFlag == 0) { iRet++; } else
                        {
                            if(this.g_RbUnit[i].RBinfo != -1) { break; }
                        }
                    }
                }
            }

            // gi_AplIndrNos receives the count of non-future units, not the port count.
            this.gi_AplIndrNos = iRet;

            return iRet;
        }

    }
}

/*
 * Works out which split-kit, RB-box and minimum-length rules apply to the piping drawing, and
 * draws red reducer notes where a connected pipe size differs from a unit's port or looked-up
 * size. The check methods read the shared unit arrays g_IndrUnit and g_RbUnit, the heat-recovery
 * flag gi_HrFlag and the preference tables in Utils, and return yes/no answers that drawing code
 * uses to show or hide symbols. Each Draw_PipeDiaDiff_* method compares a stored diameter with one
 * from DataAccess_Class, builds a bracketed text through Set_ReducerData and paints it on _g with
 * g_fntPP and g_RedBrush. Draw_PipeDiaDiff_Indoor rebuilds gdt_Reducer when called for index 0, so
 * a pass that starts at the first indoor unit starts from a new reducer table.
 * Make_SupplyRealIndoor copies real indoor rows into a supply table and counts units per capacity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Inst_Draw.CustomTool;
using RealUnitsNos = NewVRF.RealUnitsNos;
using _PipeDia = NewVRF._PipeDia;
using _TtlIndrModelCD = NewVRF._TtlIndrModelCD;

namespace Inst_Draw.Module
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns false when the cooling capacity, excluding future units, is more than half of
        /// the total. For example 60 of 100 is 60% and gives false, while 50 of 100 is exactly 50%
        /// and stays true because the test is strictly greater.
        /// </summary>
        public bool Check_CoolingOnly()
        {
            bool result = true;
            double dTotal = Sum_TotalModelCD_ExcFuture();
            if (Sum_CoolingModelCD_ExcFuture() / dTotal * 100 > 50)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sets CoolingHeating back to 0 on every indoor unit where it is 1, except ML1 and ML3
        /// types, and marks the matching RB entry as clicked. g_RbUnit is indexed with the same i,
        /// so it must be at least as long as g_IndrUnit.
        /// </summary>
        public void Reset_AllCoolingRb()
        {
            bool bReset = false;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // INDR_Type is stored as text, so it is parsed to an int before it is compared
                // with the enum values.
                int iModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type);
                if (g_IndrUnit[i].CoolingHeating == 1 && iModel != (int)enm_Type.ML1 && iModel != (int)enm_Type.ML3)
                {
                    g_IndrUnit[i].CoolingHeating = 0;
                    g_RbUnit[i].IsClicked = true;
                    bReset = true;
                }
            }

            // Engine_CoolingOnly runs once after the whole loop rather than once per unit, and it
            // does not run when no unit was reset.
            if (bReset)
            {
                this.Engine_CoolingOnly();
            }
        }

        /// <summary>
        /// Adds a (connection index, dan) pair to gdt_PPAblTbl. Rows.Find with a two-value key
        /// needs the table's primary key to be these two columns in this order. The lookup first
        /// keeps duplicates out, because adding a row with a key already present would throw a
        /// ConstraintException.
        /// </summary>
        private void Add_PPAblTable(int pi_Cnect_Index, int pi_Dan)
        {
            if (this.gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) == null)
            {
                DataRow drNew = this.gdt_PPAblTbl.NewRow();
                drNew["Cnect_Index"] = pi_Cnect_Index;
                drNew["Dan"] = pi_Dan;
                this.gdt_PPAblTbl.Rows.Add(drNew);
            }
        }

        /// <summary>
        /// Reports whether Add_PPAblTable has already recorded this exact pair. A pair that was
        /// never added gives false.
        /// </summary>
        public bool Is_AvailablePipe(int pi_Cnect_Index, int pi_Dan)
        {
            bool result = false;
            if (this.gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) != null)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Decides whether the split-kit symbol at dan pi_dan of an indoor unit is drawn. A dan
        /// beyond the unit's PipeDiameter list gives false. A branch that leads to a real unit on
        /// the Wing_A or SubC side is always drawn. A branch that feeds only future units is drawn
        /// only when the report's future-unit preference allows it.
        /// </summary>
        private bool doDrawSP(int pi_idx, int pi_dan)
        {
            bool result = true;

            if (this.g_IndrUnit[pi_idx].PipeDiameter.Count > pi_dan)
            {
                if (gi_HrFlag == 1)
                {
                    // The single | runs both side searches even when the first one is already
                    // true. Heat-recovery systems use the _HR search and all other systems use
                    // _V2.
                    if (HasRealIndoorUnit_HR(pi_idx, pi_dan, (int)enm_PipingFlag.Wing_A) | HasRealIndoorUnit_HR(pi_idx, pi_dan, (int)enm_PipingFlag.SubC))
                    {
                        result = true;
                    }
                    else
                    {
                        // No real unit hangs off this branch, so the future-unit preference alone
                        // decides whether it shows.
                        result = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else
                {
                    if (HasRealIndoorUnit_V2(pi_idx, pi_dan, (int)enm_PipingFlag.Wing_A) | HasRealIndoorUnit_V2(pi_idx, pi_dan, (int)enm_PipingFlag.SubC))
                    {
                        result = true;
                    }
                    else
                    {
                        result = CM.Preference_Future(gb_ReportVRF);
                    }
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Decides whether the RB box at pi_idx is drawn, and any RBinfo other than 0 keeps it
        /// drawn. For RBinfo 0, a null SP_Model hides the box, an empty SP_Model leaves the choice
        /// to the future-unit preference, and any other model text keeps it drawn.
        /// </summary>
        private bool doDrawRb(int pi_idx)
        {
            bool result = true;

            //  0: RB-BOX 연결 Flag => picture box Draw
            //  1: 제품연결 Flag    => RB Draw
            //  2: 제품연결 RB      => NONE
            if (this.g_RbUnit[pi_idx].RBinfo == 0)
            {
                if (this.g_RbUnit[pi_idx].PipeDiameter.SP_Model != null)
                {
                    if (this.g_RbUnit[pi_idx].PipeDiameter.SP_Model == "")
                    {
                        result = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the language-table notice when the indoor view contains future units and the
        /// preference hides them in output. Otherwise it returns an empty string, so callers can
        /// show nothing.
        /// </summary>
        public string Future_Unit_Message(DataView pdtVew_Indoors)
        {
            string msg = "";

            if (CM.IsInclude_FutureUnit(pdtVew_Indoors) && (CM.Preference_Future(gb_ReportVRF) == false))
            {
                msg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1122);     //"출력에서 향후추가기는 배관 기호 표시 안됨";
            }
            return msg;

        }

        /// <summary>
        /// Returns false only when the segment falls under the lower length limit and pd_Val is
        /// below that limit. A pi_Dan of -1 means the unit's current dan and is judged by
        /// Judge_LowLimt_CurrentPipe. Any other value names a dan, which Judge_LowLimit_PipingArea
        /// judges. Segments that fall outside the rule always pass.
        /// </summary>
        public bool Check_LowLimit_PipingLength(int pi_idx, int pi_Dan, double pd_Val)
        {
            bool result = true;

            if (pi_Dan == -1)
            {
                if (Judge_LowLimt_CurrentPipe(pi_idx))
                {
                    result = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }
            else
            {
                if (Judge_LowLimit_PipingArea(pi_idx, pi_Dan))
                {
                    result = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }

            return result;
        }
        /// <summary>
        /// Checks a length against the minimum for the preferred length unit: 2.0 when that unit is
        /// Inch, otherwise 0.5. For example 1.5 passes outside inch mode but fails in inch mode,
        /// and a value equal to the minimum passes.
        /// </summary>
        public bool Check_LowLimit_PipingLength_Value(double pd_Val)
        {
            bool result = true;
            double dMin_Length = 0.5;
            // The preference is read from the first row of _dtStdUnit at the column named by
            // _strPref[5], so that table must hold at least one row.
            int iStd_Unit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());

            if (iStd_Unit == (int)enm_LengthUnit.Inch)
            {
                dMin_Length = 2.0;
            }
            if (pd_Val < dMin_Length)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// True only when the unit's current dan is an Aircover split and its indoor model has DX
        /// kit kind 2. The current dan is looked up in SPInfo, so it must be a valid index there.
        /// </summary>
        private bool Judge_LowLimt_CurrentPipe(int pi_idx)
        {
            bool result = false;
            if ((this.g_IndrUnit[pi_idx].SPInfo[this.g_IndrUnit[pi_idx].CurrentDan] == (int)enm_PipingFlag.Aircover) && (DA.Get_DXKitKind(this.g_IndrUnit[pi_idx].INDR_Model) == 2))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Decides whether the pipe at pi_Dan falls under the lower length limit, and a dan past
        /// the end of SPInfo gives false. A positive SPInfo (split kit) qualifies in three cases:
        /// it is the first dan of the first unit, it is a main pipe, or it is an Aircover with DX
        /// kit kind 2 beyond dan 0. Otherwise it qualifies for an HR box at its own current dan, or
        /// for a header at its header dan, when this unit leads the group.
        /// </summary>
        private bool Judge_LowLimit_PipingArea(int pi_idx, int pi_Dan)
        {
            bool result = false;
            if (this.g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan)
            {
                int iSPInfo = this.g_IndrUnit[pi_idx].SPInfo[pi_Dan];
                if (iSPInfo > 0)
                {   // Y-SPLIT KIT 
                    // Dan 0 of unit 0 qualifies whatever kind of split it is.
                    if ((pi_idx == 0) && (pi_Dan == 0))
                    {
                        result = true;
                    }
                    else if (iSPInfo == (int)enm_PipingFlag.Main_Pipe)
                    {
                        result = true;
                    }
                    else if ((iSPInfo == (int)enm_PipingFlag.Aircover) && (DA.Get_DXKitKind(this.g_IndrUnit[pi_idx].INDR_Model) == 2) && (pi_Dan > 0))
                    {
                        result = true;
                    }
                }
                else
                {
                    // HR
                    if (gi_HrFlag == 1)
                    {
                        if (this.g_RbUnit[pi_idx].CurrentDan == pi_Dan)
                        {
                            // DanGrNo is compared with pi_idx + 1, so a match means this dan's
                            // group is numbered after this unit's 1-based position.
                            if (this.g_RbUnit[pi_idx].RBinfo == 2 && this.g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1)
                            {
                                if (this.g_RbUnit[pi_idx].RB_Mconnect == 0 || this.g_RbUnit[pi_idx].RB_Mconnect == (pi_idx + 1))
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = true;
                                }
                            }
                        }
                    }

                    // This check runs after the HR block, so a header match sets true whatever
                    // that block decided.
                    if ((this.g_IndrUnit[pi_idx].HdrInfo != 0) && (this.g_IndrUnit[pi_idx].HeaderDan == pi_Dan) && (this.g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1))
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        private bool Judge_LowLimit_OutdoorArea()
        {
            return false;
        }

        /// <summary>
        /// Scans the SPInfo list of every indoor unit for an Aircover entry. The break leaves only
        /// the inner loop, so the outer scan continues, but once the result is true it never
        /// returns to false.
        /// </summary>
        public bool Hr_HasDxKit()
        {
            bool result = false;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int iSpInfo_Count = g_IndrUnit[i].SPInfo.Count;
                for (int idx = 0; idx < iSpInfo_Count; idx++)
                {
                    if (g_IndrUnit[i].SPInfo[idx] == (int)enm_PipingFlag.Aircover)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reports whether any clicked RB box with RBinfo 0 has a future unit in its group. A null
        /// g_RbUnit gives false, and the scan stops at the first match.
        /// </summary>
        private bool Has_FutureUnit_Clicked_Rb()
        {
            bool bFutureUnit = false;

            if (this.g_RbUnit == null)
            {
                return false;
            }
            for (int i = 0; i < this.g_RbUnit.Length; i++)
            {
                if (this.g_RbUnit[i].RBinfo >= 0 && this.g_RbUnit[i].IsClicked && (this.g_RbUnit[i].RBinfo == 0))
                {
                    if (HasFutureUnit_SameRb(i, 1))
                    {
                        bFutureUnit = true;
                        break;
                    }
                }
            }

            return bFutureUnit;
        }

        /// <summary>
        /// Searches the units from pi_idx onward that sit at the same current dan as the box at
        /// pi_idx and whose group number at that dan is pi_idx + 1. wi_Kind 1 looks for a future
        /// unit (FutureFlag 1), and any other value looks for a real unit (FutureFlag 0).
        /// </summary>
        private bool HasFutureUnit_SameRb(int pi_idx, int wi_Kind)
        {

            bool bResult = false;
            // The box's own current dan indexes the DanGrNo list of every scanned unit, so each of
            // those lists must reach that index.
            int inCurrentDan = this.g_RbUnit[pi_idx].CurrentDan;
            // The bound is dtViwIndoor.Count, so both g_RbUnit and g_IndrUnit must be at least
            // that long. Units before pi_idx are never checked.
            for (int i = pi_idx; i < this.dtViwIndoor.Count; i++)
            {
                if ((this.g_RbUnit[i].CurrentDan == inCurrentDan) && (this.g_IndrUnit[i].DanGrNo[inCurrentDan] == pi_idx + 1))
                {
                    if (wi_Kind == 1)
                    {
                        if (this.g_IndrUnit[i].FutureFlag == 1)
                        {
                            bResult = true;
                            break;
                        }
                    }
                    else
                    {
                        if (this.g_IndrUnit[i].FutureFlag == 0)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Builds a table of the real (non-future) indoor rows that fit on the supply nozzles.
        /// Units are counted per capacity, and a row is copied only while its capacity's count is
        /// at most pi_SupplyNozzle. Copied rows also get Supply set to 0 in the caller's table. For
        /// example, with pi_SupplyNozzle 2 and three real units of the same capacity, the counts
        /// run 1, 2 and 3, so only the first two are copied and marked.
        /// </summary>
        public DataTable Make_SupplyRealIndoor(ref DataTable pdt_Indoors, int pi_SupplyNozzle)
        {
            List<RealUnitsNos> list = new List<RealUnitsNos>();
            // The result takes its columns from CM.Make_SupplyRb4Indoors. Rows are copied through
            // ItemArray, which fills columns by position, so the two layouts must line up column
            // for column.
            DataTable result = CM.Make_SupplyRb4Indoors();

            for (int i = 0; i < pdt_Indoors.Rows.Count; i++)
            {
                // Future units are skipped before counting, so they take no nozzle slot and never
                // appear in the result.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[i]["FutureFlag"].ToString()) == 0)
                {
                    if (this.SupplyRealIndoors(pdt_Indoors.Rows[i], ref list) <= pi_SupplyNozzle)
                    {
                        DataRow dataRow = result.NewRow();
                        dataRow.ItemArray = pdt_Indoors.Rows[i].ItemArray;
                        result.Rows.Add(dataRow);
                        // The change is written into pdt_Indoors itself, which the caller sees
                        // after the call.
                        pdt_Indoors.Rows[i]["Supply"] = 0;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds one to the count for this row's capacity in p_List and returns the new count. A
        /// capacity not yet in the list gets a new entry with count 1. Both sides are formatted
        /// with the capacity-digit preference before comparing, so capacities that round to the
        /// same shown value share one counter.
        /// </summary>
        private int SupplyRealIndoors(DataRow wdtRow, ref List<RealUnitsNos> p_List)
        {
            bool bFind = false;
            int iResult = 0;
            double dModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["INDR_ModelCD"].ToString()));

            for (int i = 0; i < p_List.Count; i++)
            {
                if (uc.formatstdDegitDouble(enm_Preference.enm_Capacity, p_List[i].INDR_ModelCD) == dModelCD)
                {
                    // The element is copied out, changed and stored back. A struct held in a List
                    // must be handled this way, because the list indexer returns a copy.
                    RealUnitsNos structTemp = p_List[i];
                    structTemp.Nos += 1;
                    iResult = structTemp.Nos;
                    p_List[i] = structTemp;
                    bFind = true;
                    break;
                }
            }

            if (!bFind)
            {
                RealUnitsNos structTemp = default(RealUnitsNos);
                structTemp.INDR_ModelCD = dModelCD;
                structTemp.Nos = 1;
                iResult = structTemp.Nos;

                p_List.Add(structTemp);
            }

            return iResult;
        }

        /// <summary>
        /// True only in heat-recovery mode, for an RB at its current dan with RBinfo 2 whose
        /// RbDanInfo names this unit (pi_idx + 1) and which is jointly connected to a different
        /// unit. For example, RB_Mconnect 3 with pi_idx 0 gives true, while 0 or 1 gives false.
        /// </summary>
        public bool IsRb4JointPipeLine(int pi_idx, int pi_Dan)
        {
            bool result = false;

            if (this.gi_HrFlag == 1)
            {
                if ((this.g_RbUnit[pi_idx].CurrentDan == pi_Dan) && ((int)this.g_RbUnit[pi_idx].RBinfo == 2))
                {
                    if ((this.g_RbUnit[pi_idx].RbDanInfo == (pi_idx + 1)) && (this.g_RbUnit[pi_idx].RB_Mconnect > 0) && (this.g_RbUnit[pi_idx].RB_Mconnect != (pi_idx + 1)))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Picks the split-kit model name from the current row of _dtR_PipeB. It first decides
        /// whether the larger (Up) model is needed, then reads the model column that matches the
        /// brand preference, the heat-recovery mode and the discharge pipe.
        /// </summary>
        private _PipeDia Change_SPModel(_PipeDia p_Pdia, _TtlIndrModelCD pd_Val)
        {
            bool bUpper = false;
            double dMODEL_F = 0;
            double dMODEL_D = 0;

            // The Up thresholds are read only when the row has the SP_UpModelCD column. Without it
            // both thresholds stay 0 and bUpper stays false.
            if (Utils._dtR_PipeB.Table.Columns.Contains("SP_UpModelCD"))
            {
                dMODEL_F = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB["SP_UpModelCD"].ToString());
                dMODEL_D = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB["SP_UpModelCD_D"].ToString());
            }

            if (dMODEL_F > 0 && dMODEL_D > 0)
            {
                // Each side uses the _D threshold when it has exactly one unit and the other
                // threshold otherwise. For example, with thresholds 100 and 80, NosV 1 and Ver 85,
                // dVer becomes 80 and 85 >= 80 selects Up. With NosV 2 the threshold would be 100,
                // and 85 would not select Up.
                double dVer = dMODEL_F;
                if (pd_Val.NosV == 1)
                {
                    dVer = dMODEL_D;
                }

                double dHol = dMODEL_F;
                if (pd_Val.NosH == 1)
                {
                    dHol = dMODEL_D;
                }

                if (pd_Val.Hol >= dHol || pd_Val.Ver >= dVer)
                {
                    bUpper = true;
                }
            }

            // Only SP_Model of the returned value changes, and only when the chosen column holds
            // non-blank text. Otherwise the diameter comes back with its model unchanged.
            _PipeDia result = p_Pdia;
            if (Utils._dtR_PipeB != null)
            {
                string sModel = "";
                // The Brand preference chooses the column suffix: 0 reads _F, 1 reads _G and any
                // other value reads _X. The _X column has no Up variant.
                int iRowCount = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (this.gi_HrFlag == 1)
                {
                    // In heat-recovery mode an empty discharge diameter selects the SP columns and
                    // a non-empty one selects the SP3 columns. Outside that mode only the SP
                    // columns are used.
                    if (p_Pdia.Dia_Discharge == "")
                    {
                        if (iRowCount == 0)
                        {
                            if (bUpper == true)
                            {
                                sModel = Utils._dtR_PipeB["SP_UpModel_F"].ToString();
                            }
                            else
                            {
                                sModel = Utils._dtR_PipeB["SP_Model_F"].ToString();
                            }
                        }
                        else if (iRowCount == 1)
                        {
                            if (bUpper == true)
                            {
                                sModel = Utils._dtR_PipeB["SP_UpModel_G"].ToString();
                            }
                            else
                            {
                                sModel = Utils._dtR_PipeB["SP_Model_G"].ToString();
                            }
                        }
                        else
                        {
                            sModel = Utils._dtR_PipeB["SP_Model_X"].ToString();
                        }
                    }
                    else
                    {
                        if (iRowCount == 0)
                        {
                            if (bUpper == true)
                            {
                                sModel = Utils._dtR_PipeB["SP3_UpModel_F"].ToString();
                            }
                            else
                            {
                                sModel = Utils._dtR_PipeB["SP3_Model_F"].ToString();
                            }
                        }
                        else if (iRowCount == 1)
                        {
                            if (bUpper == true)
                            {
                                sModel = Utils._dtR_PipeB["SP3_UpModel_G"].ToString();
                            }
                            else
                            {
                                sModel = Utils._dtR_PipeB["SP3_Model_G"].ToString();
                            }
                        }
                        else
                        {
                            sModel = Utils._dtR_PipeB["SP3_Model_X"].ToString();
                        }

                    }
                }
                else
                {
                    if (iRowCount == 0)
                    {
                        if (bUpper == true)
                        {
                            sModel = Utils._dtR_PipeB["SP_UpModel_F"].ToString();
                        }
                        else
                        {
                            sModel = Utils._dtR_PipeB["SP_Model_F"].ToString();
                        }
                    }
                    else if (iRowCount == 1)
                    {
                        if (bUpper == true)
                        {
                            sModel = Utils._dtR_PipeB["SP_UpModel_G"].ToString();
                        }
                        else
                        {
                            sModel = Utils._dtR_PipeB["SP_Model_G"].ToString();
                        }
                    }
                    else
                    {
                        sModel = Utils._dtR_PipeB["SP_Model_X"].ToString();
                    }
                }

                if (sModel.Trim() != "")
                {
                    result.SP_Model = sModel;
                }
            }

            return result;
        }

        /// <summary>
        /// Starts from the end-pipe diameter at pi_dan and swaps in a split-kit model through
        /// Change_SPModel only when the outdoor Rer_TC value is at most that dan's horizontal plus
        /// vertical capacity. For example, Rer_TC 200 with Hol 120 and Ver 90 (sum 210) triggers
        /// the swap, while Rer_TC 220 keeps the stored diameter. The threshold test inside
        /// Change_SPModel uses pd_Val, not the dan totals.
        /// </summary>
        private _PipeDia CompareAndChange_SPModel(IndoorPipeUnit p_IndrUnit, int pi_dan, _TtlIndrModelCD pd_Val)
        {
            _PipeDia result = p_IndrUnit.PipeDiameter[pi_dan][(int)PipeSeek.EndPipe];
            double dOutDrCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(gdtRow_Outdoor["Rer_TC"].ToString());
            if (dOutDrCD <= p_IndrUnit.TtlModelCD[pi_dan].Hol + p_IndrUnit.TtlModelCD[pi_dan].Ver)
            {
                result = this.Change_SPModel(result, pd_Val);
            }
            return result;
        }

        /// <summary>
        /// For the first unit only, and only when an RB4 connection is drawn, replaces all three
        /// diameters with the stored B-pipe sizes and sets the pipe type to B. For any other index
        /// the input comes back unchanged.
        /// </summary>
        private _PipeDia Change_PPDia_B_RBallIndoor(int pi_idx, _PipeDia p_PipeDia)
        {
            _PipeDia result = p_PipeDia;
            if (pi_idx == 0 && IsConnectRb4_Draw())
            {
                // A Piping preference of 1 takes the _ft size strings, and any other value takes
                // the default strings.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    result.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                    result.Dia_Gas = Utils.ps_PipeBGas_ft;
                    result.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                }
                else
                {
                    result.Dia_Liquid = Utils.ps_PipeBLiquid;
                    result.Dia_Gas = Utils.ps_PipeBGas;
                    result.Dia_Discharge = Utils.ps_PipeBDsc;
                }
                result.PpType = "B";
            }


            return result;
        }
        /// <summary>
        /// Draws the pressure-sensor kit reducer note, only for unit 0 and only when gb_PSSneed is
        /// set. With a header, it draws the outdoor-branch reducer when there are several outdoor
        /// units or the single-outdoor reducer otherwise. Without a header, and when the pipe in
        /// slot 2 of dan 0 is type B, it may draw both a first-branch reducer and an outdoor
        /// reducer. An empty Set_ReducerData result draws nothing.
        /// </summary>
        public void Draw_PipeDiaDiff_PressSnsrKit(int pi_Idx)
        {
            if (gb_PSSneed == true && pi_Idx == 0)
            {
                string value = "";

                if (IsConnectHeaderatDraw())
                {
                    if (this.gi_OutdrNos > 1)
                    {
                        value = this.Set_ReducerData(Utils._dtR_PipeB["OutdrBrn_Reducer"].ToString());
                        if (value != "")
                        {
                            value = "(" + value + ")";
                            // Example: gi_BiasX 300 and gi_OutDrBiasX2 100 give (int)(300 - 120) +
                            // 2 = 182 for the text's left edge.
                            int xValue = (int)(gi_BiasX - 1.2 * this.gi_OutDrBiasX2) + 2;
                            // This sits two pixels higher than the same label in the no-header
                            // branch, which uses gi_BiasY + gi_PosBias.
                            int yValue = gi_BiasY + gi_PosBias - 2;
                            this._g.DrawString(value, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                            return;
                        }
                    }
                    else
                    {
                        value = this.Set_ReducerData(Utils._dtR_PipeB["Outdr1_Reducer"].ToString());

                        if (value != "")
                        {
                            value = "(" + value + ")";
                            SizeF size = this._g.MeasureString(value, this.g_fntPP);
                            // The text starts 5 pixels to the right of the outdoor unit's right
                            // edge and 4 pixels below the first indoor unit's vertical centre.
                            int xValue = (this.gi_OutDrBiasX + this.gi_OutdrWidth) + 5;
                            int yValue = (this.g_IndrUnit[0].Location.Y + this.g_IndrUnit[0].Height / 2) + 4;
                            this._g.DrawString(value, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                            return;
                        }
                    }
                }
                else
                {
                    // Type B is the type that Change_PPDia_B_RBallIndoor assigns, so this branch
                    // follows a pipe that was switched to B sizes.
                    if (this.g_IndrUnit[pi_Idx].PipeDiameter[0][2].PpType == "B")
                    {
                        // The first-branch reducer needs more than one indoor unit and a split kit
                        // (positive SPInfo) at dan 0. The outdoor reducer below is checked either
                        // way.
                        if (this.g_IndrUnit.Length != 1 && this.g_IndrUnit[pi_Idx].SPInfo[0] > 0)
                        {
                            value = this.Set_ReducerData(Utils._dtR_PipeB["Indr1stBrn_Reducer"].ToString());
                            if (value != "")
                            {
                                value = "(" + value + ")";
                                SizeF size = this._g.MeasureString(value, this.g_fntPP);
                                // The text is right-aligned to the left edge of the split image
                                // centred on gi_BiasX. For example, gi_BiasX 300, image width 40
                                // and text width 50 give x = 300 - 20 - 50 = 230.
                                int xValue = gi_BiasX - g_SPImage.Width / 2 - (int)size.Width;
                                int yValue = gi_BiasY + g_SPImage.Height / 2;
                                this._g.DrawString(value, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                            }
                        }

                        if (this.gi_OutdrNos > 1)
                        {
                            value = this.Set_ReducerData(Utils._dtR_PipeB["OutdrBrn_Reducer"].ToString());
                            if (value != "")
                            {
                                value = "(" + value + ")";
                                int xValue = (int)(gi_BiasX - 1.2 * this.gi_OutDrBiasX2) + 2;
                                int yValue = gi_BiasY + gi_PosBias;
                                this._g.DrawString(value, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                                return;
                            }
                        }
                        else
                        {
                            value = this.Set_ReducerData(Utils._dtR_PipeB["Outdr1_Reducer"].ToString());

                            if (value != "")
                            {
                                value = "(" + value + ")";
                                int xValue = (this.gi_OutDrBiasX + this.gi_OutdrWidth) + 5;
                                int yValue = (this.g_IndrUnit[0].Location.Y + this.g_IndrUnit[0].Height / 2) + 4;
                                this._g.DrawString(value, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Draws a reducer note beside an indoor unit whose connection pipe at its current dan
        /// differs from the model's port sizes (index 0 gas, 1 liquid). Future units and models
        /// without port data are skipped. ML1 and ML3 units with DX kit kind 1 compare only the
        /// liquid side and draw the note, marked x2, at the kit position. Other ML1 and ML3 units
        /// draw nothing, and all remaining types compare both sides.
        /// </summary>
        public void Draw_PipeDiaDiff_Indoor(int pi_Idx)
        {

            // A local DataAccess_Class is made on each call, and at index 0 gdt_Reducer is rebuilt
            // from Make_ReducerDataTable before any comparison.
            DataAccess_Class DA = new DataAccess_Class();
            if (pi_Idx == 0)
            {
                this.gdt_Reducer = DA.Make_ReducerDataTable();
            }
            if (this.g_IndrUnit[pi_Idx].FutureFlag != 1)
            {

                int inCurrentDan = this.g_IndrUnit[pi_Idx].CurrentDan;

                string[] strIndrPipe = DA.Get_Indoor_PipeDis(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[pi_Idx].INDR_Model));

                // An empty gas port entry means the model has no port data, so the method returns
                // without comparing.
                if (strIndrPipe[0].ToString().Trim() == "")
                {
                    return;
                }
                string[] strTmp = new string[2];									// 인덕제품이 옥내기 포트인 경우 (GHP/Water는 PPDIa이 있다고 해도 반드시 s-kit을 통해서 연결,  gas/hr에서 ODU 설치상태에서 옥내기 포트로 설치는 가능하지만 출력시 s-kit을 통해서 연결되는것으로 출력) 
                int inType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_IndrUnit[pi_Idx].INDR_Type);	// 옥내기 모델번호

                if (inType == (int)enm_Type.ML1 || inType == (int)enm_Type.ML3)
                {
                    if (DA.Get_DXKitKind(this.g_IndrUnit[pi_Idx].INDR_Model) == 1)
                    {
                        strTmp[1] = this.g_IndrUnit[pi_Idx].PipeDiameter[inCurrentDan][0].Dia_Liquid;		// 옥내기 connection pipe diameter
                        strTmp[0] = this.g_IndrUnit[pi_Idx].PipeDiameter[inCurrentDan][0].Dia_Gas;			// 옥내기 connection pipe diameter	
                        // The stored diameters pass through ConvertDecimalSeparator_PPDia before
                        // the string comparison. The port strings are compared exactly as the
                        // lookup returned them.
                        strTmp[0] = uc.ConvertDecimalSeparator_PPDia(strTmp[0]);
                        strTmp[1] = uc.ConvertDecimalSeparator_PPDia(strTmp[1]);


                        if (strIndrPipe[1] != strTmp[1])
                        {
                            string str_ReducerData = "(" + this.Set_ReducerData(strTmp[1], strIndrPipe[1]) + ") x2";
                            int x = this.g_DxkPos[pi_Idx].X;
                            SizeF textsize = this._g.MeasureString(str_ReducerData, this.g_fntPP);
                            // y is two measured text heights below the DX kit position, and x is
                            // the kit's own X.
                            int y = this.g_DxkPos[pi_Idx].Y + (int)textsize.Height * 2;
                            this._g.DrawString(str_ReducerData, this.g_fntPP, this.g_RedBrush, x, y);
                            this.Set_ReducerData(strTmp[1], strIndrPipe[1]);
                        }
                        return;
                    }
                }
                else
                {
                    strTmp[1] = this.g_IndrUnit[pi_Idx].PipeDiameter[inCurrentDan][0].Dia_Liquid;		// 옥내기 connection pipe diameter
                    strTmp[0] = this.g_IndrUnit[pi_Idx].PipeDiameter[inCurrentDan][0].Dia_Gas;			// 옥내기 connection pipe diameter	
                    strTmp[0] = uc.ConvertDecimalSeparator_PPDia(strTmp[0]);
                    strTmp[1] = uc.ConvertDecimalSeparator_PPDia(strTmp[1]);

                    // Only the sides that differ appear, liquid first and then gas, joined by the
                    // local group separator. For example, a liquid difference alone gives one
                    // bracketed reducer, and a difference on both sides gives two reducers
                    // separated as the locale requires.
                    if (strIndrPipe[0] != strTmp[0] || strIndrPipe[1] != strTmp[1])
                    {
                        string str_ReducerData = "(";
                        if (strIndrPipe[1] != strTmp[1])
                        {
                            str_ReducerData += this.Set_ReducerData(strTmp[1], strIndrPipe[1]);
                        }
                        if (strIndrPipe[0] != strTmp[0])
                        {
                            if (str_ReducerData == "(")
                            {
                                str_ReducerData += this.Set_ReducerData(strTmp[0], strIndrPipe[0]);
                            }
                            else
                            {
                                str_ReducerData = str_ReducerData + Utils.ConvertLocalGroupSeparator(",") + this.Set_ReducerData(strTmp[0], strIndrPipe[0]);
                            }
                        }
                        str_ReducerData += ")";
                        SizeF textsize = this._g.MeasureString(str_ReducerData, this.g_fntPP);
                        // The text is right-aligned 4 pixels left of the unit and sits 4 pixels
                        // below its vertical centre.
                        int x = (this.g_IndrUnit[pi_Idx].Location.X - (int)textsize.Width) - 4;
                        int y = (this.g_IndrUnit[pi_Idx].Location.Y + this.g_IndrUnit[pi_Idx].Height / 2) + 4;
                        this._g.DrawString(str_ReducerData, this.g_fntPP, this.g_RedBrush, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// When a header is drawn, compares the pipe stored on unit 0 with the header sizes looked
        /// up for unit 0's summed capacity at dan 0 and its HdrInfo. A reducer is listed for each
        /// side where the header size is smaller than the stored pipe. Heat-recovery mode reads dan
        /// 0 and all three sides. Otherwise it reads dan 1, and discharge is held at 0 so it never
        /// produces a reducer.
        /// </summary>
        public void Draw_PipeDiaDiff_Header()
        {
            if (IsConnectHeaderatDraw())
            {
                DataAccess_Class DA = new DataAccess_Class();
                int standardT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
                double dModelCD = this.Calc_SumIndoorModelCD(this.g_IndrUnit[0], 0);
                string[] strIdrPipe = DA.Get_Header_PipeDia(dModelCD, this.g_IndrUnit[0].HdrInfo);

                string[] strRowMaster = new string[3];
                double[] dRowMaster = new double[3];
                double[] dIndrPipe = new double[3];
                if (this.gi_HrFlag == 1)
                {
                    strRowMaster[(int)PipeSizeMark.STD_liquid] = this.g_IndrUnit[0].PipeDiameter[0][2].Dia_Liquid;
                    strRowMaster[(int)PipeSizeMark.STD_discharge] = this.g_IndrUnit[0].PipeDiameter[0][2].Dia_Discharge;
                    strRowMaster[(int)PipeSizeMark.STD_gas] = this.g_IndrUnit[0].PipeDiameter[0][2].Dia_Gas;

                    // A preference value of 1 reads the sizes through fraction2decimal, and any
                    // other value parses them as plain numbers. Either way, the comparisons below
                    // are numeric rather than text comparisons.
                    if (standardT == 1)
                    {
                        dRowMaster[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        dRowMaster[(int)PipeSizeMark.STD_discharge] = this.uc.fraction2decimal(strRowMaster[(int)PipeSizeMark.STD_discharge]);
                        dRowMaster[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strRowMaster[(int)PipeSizeMark.STD_gas]);
                        dIndrPipe[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_liquid]);
                        dIndrPipe[(int)PipeSizeMark.STD_discharge] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_discharge]);
                        dIndrPipe[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_gas]);
                    }
                    else
                    {
                        dRowMaster[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        dRowMaster[(int)PipeSizeMark.STD_discharge] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowMaster[(int)PipeSizeMark.STD_discharge]);
                        dRowMaster[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowMaster[(int)PipeSizeMark.STD_gas]);
                        dIndrPipe[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strIdrPipe[(int)PipeSizeMark.STD_liquid]);
                        dIndrPipe[(int)PipeSizeMark.STD_discharge] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strIdrPipe[(int)PipeSizeMark.STD_discharge]);
                        dIndrPipe[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strIdrPipe[(int)PipeSizeMark.STD_gas]);
                    }

                    if (dIndrPipe[(int)PipeSizeMark.STD_liquid] < dRowMaster[(int)PipeSizeMark.STD_liquid] || dIndrPipe[(int)PipeSizeMark.STD_discharge] < dRowMaster[(int)PipeSizeMark.STD_discharge] || dIndrPipe[(int)PipeSizeMark.STD_gas] < dRowMaster[(int)PipeSizeMark.STD_gas])
                    {
                        // Separators are converted only on the stored sizes that appear in the
                        // text. The looked-up header sizes go into Set_ReducerData as returned.
                        strRowMaster[(int)PipeSizeMark.STD_liquid] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        strRowMaster[(int)PipeSizeMark.STD_discharge] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_discharge]);
                        strRowMaster[(int)PipeSizeMark.STD_gas] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_gas]);

                        string sReducer = "(";

                        // The sides are visited in PipeSizeMark index order, which sets the order
                        // of the reducers inside the brackets.
                        for (int i = 0; i < 3; i++)
                        {
                            if (dIndrPipe[i] < dRowMaster[i])
                            {
                                if (sReducer == "(")
                                {
                                    sReducer += this.Set_ReducerData(strRowMaster[i], strIdrPipe[i]);
                                }
                                else
                                {
                                    sReducer = sReducer + Utils.ConvertLocalGroupSeparator(",") + this.Set_ReducerData(strRowMaster[i], strIdrPipe[i]);
                                }
                            }
                        }
                        sReducer += ")";

                        SizeF textSize = this._g.MeasureString(sReducer, this.g_fntPP);
                        // The note goes 15 pixels to the left of the pipe point stored in slot 2
                        // of dan 0 and one text height plus 5 pixels below it.
                        int xValue = this.g_IndrUnit[0].PipeDiameter[0][2].X - (int)textSize.Width - 15;
                        int yValue = this.g_IndrUnit[0].PipeDiameter[0][2].Y + (int)textSize.Height + 5;
                        this._g.DrawString(sReducer, this.g_fntPP, this.g_RedBrush, (float)xValue, (float)yValue);
                    }
                }
                else
                {
                    strRowMaster[(int)PipeSizeMark.STD_liquid] = this.g_IndrUnit[0].PipeDiameter[1][2].Dia_Liquid;
                    strRowMaster[(int)PipeSizeMark.STD_discharge] = "";
                    strRowMaster[(int)PipeSizeMark.STD_gas] = this.g_IndrUnit[0].PipeDiameter[1][2].Dia_Gas;

                    if (standardT == 1)
                    {
                        dRowMaster[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        // Discharge is 0 on both sides outside heat-recovery mode, so the
                        // less-than test can never fire for it.
                        dRowMaster[(int)PipeSizeMark.STD_discharge] = 0;
                        dRowMaster[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strRowMaster[(int)PipeSizeMark.STD_gas]);
                        dIndrPipe[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_liquid]);
                        dIndrPipe[(int)PipeSizeMark.STD_discharge] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_discharge]);
                        dIndrPipe[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strIdrPipe[(int)PipeSizeMark.STD_gas]);
                    }
                    else
                    {
                        dRowMaster[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        dRowMaster[(int)PipeSizeMark.STD_discharge] = 0;
                        dRowMaster[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowMaster[(int)PipeSizeMark.STD_gas]);
                        dIndrPipe[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strIdrPipe[(int)PipeSizeMark.STD_liquid]);
                        dIndrPipe[(int)PipeSizeMark.STD_discharge] = 0;
                        dIndrPipe[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strIdrPipe[(int)PipeSizeMark.STD_gas]);
                    }
                    if (dIndrPipe[(int)PipeSizeMark.STD_liquid] < dRowMaster[(int)PipeSizeMark.STD_liquid] || dIndrPipe[(int)PipeSizeMark.STD_gas] < dRowMaster[(int)PipeSizeMark.STD_gas])
                    {
                        strRowMaster[(int)PipeSizeMark.STD_liquid] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_liquid]);
                        strRowMaster[(int)PipeSizeMark.STD_discharge] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_discharge]);
                        strRowMaster[(int)PipeSizeMark.STD_gas] = uc.ConvertDecimalSeparator_PPDia(strRowMaster[(int)PipeSizeMark.STD_gas]);

                        string sReducer = "(";
                        if (dIndrPipe[(int)PipeSizeMark.STD_liquid] < dRowMaster[(int)PipeSizeMark.STD_liquid])
                        {
                            sReducer += this.Set_ReducerData(strRowMaster[(int)PipeSizeMark.STD_liquid], strIdrPipe[(int)PipeSizeMark.STD_liquid]);
                        }

                        if (dIndrPipe[(int)PipeSizeMark.STD_gas] < dRowMaster[(int)PipeSizeMark.STD_gas])
                        {
                            if (sReducer == "(")
                            {
                                sReducer += this.Set_ReducerData(strRowMaster[(int)PipeSizeMark.STD_gas], strIdrPipe[(int)PipeSizeMark.STD_gas]);
                            }
                            else
                            {
                                sReducer = sReducer + Utils.ConvertLocalGroupSeparator(",") + this.Set_ReducerData(strRowMaster[(int)PipeSizeMark.STD_gas], strIdrPipe[(int)PipeSizeMark.STD_gas]);
                            }
                        }
                        sReducer += ")";

                        SizeF textSize = this._g.MeasureString(sReducer, this.g_fntPP);
                        int xValue = this.g_IndrUnit[0].PipeDiameter[1][2].X - (int)textSize.Width - 15;
                        int yValue = this.g_IndrUnit[0].PipeDiameter[1][2].Y + (int)textSize.Height + 5;
                        this._g.DrawString(sReducer, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                    }
                }
            }
        }


        /// <summary>
        /// When an RB4 connection is drawn, looks up RB4 pipe sizes for the outdoor type and the
        /// connected capacity of box 0. It lists a reducer for each of the three sides where the
        /// RB4 size is smaller than the box's stored diameter. The note is right-aligned 5 pixels
        /// left of gi_BiasX and sits half a text height below gi_BiasY.
        /// </summary>
        public void Draw_PipeDiaDiff_Rb4()
        {

            if (IsConnectRb4_Draw())
            {
                DataAccess_Class DA = new DataAccess_Class();
                int standardT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
                int iCnnctNos = 0;
                double dHpCnnctd = 0;
                // The capacity connected to box 0 is the default figure for the RB4 size lookup.
                double dHC_CnnctdTotal = this.Sum_eachRbCnnctdModelCD(0, out iCnnctNos, out dHpCnnctd);

                // A box with RBinfo 2 that is jointly connected through unit 1 uses JoinModelCD in
                // place of the single-box sum.
                if (g_RbUnit[0].RBinfo == 2)
                {
                    if (g_RbUnit[0].RB_Mconnect > 0)
                    {
                        if (g_RbUnit[0].RB_Mconnect == 1)
                        {
                            dHC_CnnctdTotal = g_RbUnit[0].JoinModelCD;  // Rb4 연동시는 옥외기가 2대이므로 dHpCnnctd를 그냥 쓰면 옥외기 1대 기준으로 계산되므로
                        }
                    }
                }

                string[] strRow4Pipe = DA.Get_RB4_PipeDia(Utils._dtRowOutdoor["OutDR_Type"].ToString(), dHC_CnnctdTotal);

                string[] strRowPipeData = new string[3];
                double[] dRowMaster = new double[3];
                double[] dIndrPipe = new double[3];

                strRowPipeData[(int)PipeSizeMark.STD_liquid] = this.g_RbUnit[0].PipeDiameter.Dia_Liquid;
                strRowPipeData[(int)PipeSizeMark.STD_discharge] = this.g_RbUnit[0].PipeDiameter.Dia_Discharge;
                strRowPipeData[(int)PipeSizeMark.STD_gas] = this.g_RbUnit[0].PipeDiameter.Dia_Gas;

                // The Inch standard reads the sizes through fraction2decimal, and other standards
                // parse them as plain numbers before comparing.
                if (standardT == (int)enm_StandardOutdr.Inch)
                {
                    dRowMaster[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strRowPipeData[(int)PipeSizeMark.STD_liquid]);
                    dRowMaster[(int)PipeSizeMark.STD_discharge] = this.uc.fraction2decimal(strRowPipeData[(int)PipeSizeMark.STD_discharge]);
                    dRowMaster[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strRowPipeData[(int)PipeSizeMark.STD_gas]);
                    dIndrPipe[(int)PipeSizeMark.STD_liquid] = this.uc.fraction2decimal(strRow4Pipe[(int)PipeSizeMark.STD_liquid]);
                    dIndrPipe[(int)PipeSizeMark.STD_discharge] = this.uc.fraction2decimal(strRow4Pipe[(int)PipeSizeMark.STD_discharge]);
                    dIndrPipe[(int)PipeSizeMark.STD_gas] = this.uc.fraction2decimal(strRow4Pipe[(int)PipeSizeMark.STD_gas]);
                }
                else
                {
                    dRowMaster[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowPipeData[(int)PipeSizeMark.STD_liquid]);
                    dRowMaster[(int)PipeSizeMark.STD_discharge] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowPipeData[(int)PipeSizeMark.STD_discharge]);
                    dRowMaster[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRowPipeData[(int)PipeSizeMark.STD_gas]);
                    dIndrPipe[(int)PipeSizeMark.STD_liquid] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRow4Pipe[(int)PipeSizeMark.STD_liquid]);
                    dIndrPipe[(int)PipeSizeMark.STD_discharge] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRow4Pipe[(int)PipeSizeMark.STD_discharge]);
                    dIndrPipe[(int)PipeSizeMark.STD_gas] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(strRow4Pipe[(int)PipeSizeMark.STD_gas]);
                }

                if (dIndrPipe[(int)PipeSizeMark.STD_liquid] < dRowMaster[(int)PipeSizeMark.STD_liquid] || dIndrPipe[(int)PipeSizeMark.STD_discharge] < dRowMaster[(int)PipeSizeMark.STD_discharge] || dIndrPipe[(int)PipeSizeMark.STD_gas] < dRowMaster[(int)PipeSizeMark.STD_gas])
                {
                    strRowPipeData[(int)PipeSizeMark.STD_liquid] = uc.ConvertDecimalSeparator_PPDia(strRowPipeData[(int)PipeSizeMark.STD_liquid]);
                    strRowPipeData[(int)PipeSizeMark.STD_discharge] = uc.ConvertDecimalSeparator_PPDia(strRowPipeData[(int)PipeSizeMark.STD_discharge]);
                    strRowPipeData[(int)PipeSizeMark.STD_gas] = uc.ConvertDecimalSeparator_PPDia(strRowPipeData[(int)PipeSizeMark.STD_gas]);

                    string sReducer = "(";
                    for (int i = 0; i < 3; i++)
                    {
                        if (dIndrPipe[i] < dRowMaster[i])
                        {
                            if (sReducer == "(")
                            {
                                sReducer += this.Set_ReducerData(strRowPipeData[i], strRow4Pipe[i]);
                            }
                            else
                            {
                                sReducer = sReducer + Utils.ConvertLocalGroupSeparator(",") + this.Set_ReducerData(strRowPipeData[i], strRow4Pipe[i]);
                            }
                        }
                    }

                    sReducer += ")";

                    SizeF textSize = this._g.MeasureString(sReducer, this.g_fntPP);
                    int xValue = this.gi_BiasX - (int)textSize.Width - 5;
                    int yValue = this.gi_BiasY + (int)textSize.Height / 2;
                    this._g.DrawString(sReducer, this.g_fntPP, this.g_RedBrush, xValue, yValue);
                }
            }
        }

        /// <summary>
        /// Replaces gdt_Reducer with a new table through the class-level DA, not a per-call
        /// DataAccess_Class.
        /// </summary>
        public void Clear_ReducerDataTable()
        {
            this.gdt_Reducer = DA.Make_ReducerDataTable();
        }

        /// <summary>
        /// Compares the given pipe diameter with the outdoor model's port sizes (index 0 gas, 1
        /// liquid) and draws a reducer note to the right of the outdoor unit when either side
        /// differs. A model without port data draws nothing.
        /// </summary>
        public void Draw_PipeDiaDiff_Outdoor_SNML(_PipeDia p_ppDia)
        {
            DataAccess_Class DA = new DataAccess_Class();
            int standardT = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());
            // Outdr_Model is read from the shared outdoor row and parsed to an int before the port
            // lookup.
            string[] strOutdrPipe = DA.Get_Outdoor_PipeDia(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString()));

            if (strOutdrPipe[0].ToString().Trim() == "")
            {
                return;
            }

            string[] strOutdrPPDiff = new string[2];
            double[] dTmaster = new double[2];
            double[] dToutdr = new double[2];
            strOutdrPPDiff[1] = p_ppDia.Dia_Liquid;
            strOutdrPPDiff[0] = p_ppDia.Dia_Gas;
            strOutdrPPDiff[0] = uc.ConvertDecimalSeparator_PPDia(strOutdrPPDiff[0]);
            strOutdrPPDiff[1] = uc.ConvertDecimalSeparator_PPDia(strOutdrPPDiff[1]);

            if (strOutdrPipe[0] != strOutdrPPDiff[0] || strOutdrPipe[1] != strOutdrPPDiff[1])
            {
                string str_ReducerData = "(";
                if (strOutdrPipe[1] != strOutdrPPDiff[1])
                {
                    str_ReducerData += this.Set_ReducerData(strOutdrPPDiff[1], strOutdrPipe[1]);
                }
                if (strOutdrPipe[0] != strOutdrPPDiff[0])
                {
                    if (str_ReducerData == "(")
                    {
                        str_ReducerData += this.Set_ReducerData(strOutdrPPDiff[0], strOutdrPipe[0]);
                    }
                    else
                    {
                        str_ReducerData = str_ReducerData + Utils.ConvertLocalGroupSeparator(",") + this.Set_ReducerData(strOutdrPPDiff[0], strOutdrPipe[0]);
                    }
                }
                str_ReducerData += ")";

                SizeF textsize = this._g.MeasureString(str_ReducerData, this.g_fntPP);
                int x = (this.gi_OutDrBiasX + this.gi_OutdrWidth) + 5;
                int y = this.g_IndrUnit[0].Location.Y + this.g_IndrUnit[0].Height / 2 + 4;
                // gs_Series is compared with the enum name text, so the ML layout applies only
                // when the stored series is exactly "ML". That layout centres the note on the
                // outdoor unit instead of on the first indoor unit.
                if (this.gs_Series == enm_Series.ML.ToString())
                {
                    y = gi_OutDrBiasY + gi_Outdrheight / 2;
                }
                this._g.DrawString(str_ReducerData, this.g_fntPP, this.g_RedBrush, (float)x, (float)y);
            }

        }
    }
}

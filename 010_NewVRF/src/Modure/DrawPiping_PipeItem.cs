/*
 * Validation and helper routines for a piping drawing that keeps parallel per-position arrays
 * g_IndrUnit and g_RbUnit, where position i in one is read together with position i in the other.
 * Grouping relies on DanGrNo[dan], which holds one plus the index of a group's first member, so
 * scans start at that first index and compare each unit's DanGrNo with it. Check_Header_RB is the
 * main entry. It first calls Delete_T_UnitErr, then walks header groups and RB units using the
 * counting, summing and port helpers below, and calls Ins_T_UnitErr with a code, a category and an
 * index for each failed rule. The other public methods either mark units as clicked before calling
 * an Engine_* routine, adjust RBinfo from cooling flags, or answer drawing questions from
 * gdt_PPAblTbl and pipe data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns true only when pb_SlmPPFlg is set, Get_M_SlmPP_Cndtn(2) returns at least one
        /// row, and pd_realActPLength does not exceed that first row's Length1. Example: with
        /// Length1 40, a length of 40 gives true and 40.5 gives false. A false flag returns false
        /// without querying the table, and an empty table also returns false.
        /// </summary>
        public bool Check_SlimLmitLength(bool pb_SlmPPFlg, double pd_realActPLength)
        {
            bool lb_Ret = false;
            if (pb_SlmPPFlg)
            {
                DataTable ldt_Cndtn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
                if (ldt_Cndtn.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    double ld_Limit = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_Cndtn.Rows[0]["Length1"].ToString());
                    if (pd_realActPLength <= ld_Limit)
                    {
                        lb_Ret = true;
                    }
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Returns the index member of the first unit, in array order, that has IsClicked set, or
        /// -1 when no unit is clicked. The result comes from the unit's own index field rather than
        /// from the loop counter i.
        /// </summary>
        public int Get_ClickedIndoorUnit()
        {
            int li_Ret = -1;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    li_Ret = g_IndrUnit[i].index;
                    break;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Draws the header image of the group whose first member is pi_idx, at that member's
        /// HeaderPosInfo rectangle. A pi_kind of 1 draws the image taken from g_HdrImageV_alm; any
        /// other value draws HeaderPosInfo.HdrImg. Nothing is drawn when HdrInfo is 0 or negative,
        /// when HdrImg is null, or when pi_idx is not the group's first member.
        /// </summary>
        public void Chnge_SmallHeader_Image(int pi_idx, int pi_kind)
        {
            if (g_IndrUnit[pi_idx].HdrInfo > 0)
            {
                // HdrInfo is 1-based here: HdrInfo 2 selects element 1 of g_HdrImageV_alm. This
                // lookup runs before the HdrImg and first-member tests, so HdrInfo must lie within
                // the array even for units that end up not drawn.
                Image lo_AlmImg = g_HdrImageV_alm[g_IndrUnit[pi_idx].HdrInfo - 1];
                // The DanGrNo test holds only for the group's first member, because group numbers
                // equal that member's index plus one. For example, pi_idx 4 is drawn only if
                // DanGrNo[HeaderDan] is 5.
                if (g_IndrUnit[pi_idx].HdrInfo != 0 && g_IndrUnit[pi_idx].HeaderPosInfo.HdrImg != null
                    && g_IndrUnit[pi_idx].DanGrNo[g_IndrUnit[pi_idx].HeaderDan] == pi_idx + 1)
                {
                    if (pi_kind == 1)
                    {
                        _g.DrawImage(lo_AlmImg, g_IndrUnit[pi_idx].HeaderPosInfo.X, g_IndrUnit[pi_idx].HeaderPosInfo.Y,
                                     g_IndrUnit[pi_idx].HeaderPosInfo.width, g_IndrUnit[pi_idx].HeaderPosInfo.height);
                        // Returning here keeps the HdrImg draw below from painting over the
                        // alternate image.
                        return;
                    }
                    _g.DrawImage(g_IndrUnit[pi_idx].HeaderPosInfo.HdrImg, g_IndrUnit[pi_idx].HeaderPosInfo.X, g_IndrUnit[pi_idx].HeaderPosInfo.Y,
                                 g_IndrUnit[pi_idx].HeaderPosInfo.width, g_IndrUnit[pi_idx].HeaderPosInfo.height);
                }
            }
        }

        /// <summary>
        /// Runs every header and RB rule over the current layout. It returns 0 when nothing failed
        /// and -1 when any rule called Ins_T_UnitErr. It returns 1 when the vacant-port count
        /// exceeds its limit and at least one RB has RBinfo 2 to 4; that result replaces a -1.
        /// li_Ret is shared by all units, so once any unit fails, the later blocks guarded by
        /// li_Ret == 0 are skipped for every unit that follows.
        /// </summary>
        public int Check_Header_RB()
        {
            int li_Ret = 0;
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_UnitErr();
            // li_SovFlag is read once from Utils._dtRowOutdoor and passed to every get_RbMaxCapa
            // and Get_RBMulti_Limit lookup below.
            int li_SovFlag = Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor);
            int[] li_VacantPorts;

            // In the header pass, a group is checked from a unit that has HdrInfo set, a HeaderDan
            // that is not negative, and a getOrderofGroup result of 0. The helpers then treat i as
            // the group's first index.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan >= 0
                    && getOrderofGroup(g_IndrUnit[i], g_IndrUnit[i].HeaderDan) == 0)
                {
                    int li_NotCoolNos, li_CoolNos, li_LstCHFlg, li_RealIndrNos, li_LstFuture;
                    // A negative result means the members' cooling flags differ. In that case code
                    // 1087 is used when the last member's flag is 1; otherwise 615 is used if no
                    // member counted as not cooling.
                    if (CoolingHeatingIndoor_Headr(i, g_IndrUnit[i].HeaderDan, out li_NotCoolNos, out li_CoolNos,
                                                   out li_LstCHFlg, out li_RealIndrNos, out li_LstFuture) < 0)
                    {
                        if (li_LstCHFlg == 1)
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1087, 1, i);
                            li_Ret = -1;
                        }
                        else if (li_NotCoolNos < 1)
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(615, 1, i);
                            li_Ret = -1;
                        }
                    }
                    // These tests run whatever the cooling result was. A last member with
                    // FutureFlag 1 gives 1110; otherwise a group with no member whose FutureFlag
                    // is 0 gives 1107.
                    if (li_LstFuture == 1)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1110, 1, i);
                        li_Ret = -1;
                    }
                    else if (li_RealIndrNos < 1)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1107, 1, i);
                        li_Ret = -1;
                    }
                    // The capacity test is reached only when no member has DX kit kind 2. It sums
                    // INDR_ModelCD over the group and reports 588 when get_HeaderModel returns
                    // "@@@" for HdrInfo and that sum.
                    if (Has_BigDX_Header(i, g_IndrUnit[i].HeaderDan))
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1088, 1, i);
                        li_Ret = -1;
                    }
                    else
                    {
                        double ld_SumCD = Calc_SumModelCD_Header(i, g_IndrUnit[i].HeaderDan);
                        if (CM.get_HeaderModel(g_IndrUnit[i].HdrInfo, ld_SumCD) == "@@@")
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 1, i);
                            li_Ret = -1;
                        }
                    }
                }
            }

            // The RB pass runs only when gi_HrFlag is 1. RBinfo 0 gets the group-capacity check
            // and RBinfo 2 to 4 get the nozzle and port checks; RBinfo 1, -1 and values above 4
            // are skipped.
            if (gi_HrFlag == 1)
            {
                for (int li_Rb = 0; li_Rb < g_RbUnit.Length; li_Rb++)
                {
                    int li_RbInfo = g_RbUnit[li_Rb].RBinfo;
                    if (li_RbInfo == 0)
                    {
                        // For RBinfo 0, a unit passing Is_Independent_Rb needs no check. Otherwise
                        // a cooling-only member gives 1089, and the group's INDR_ModelCD sum is
                        // compared with element 0 of get_RbMaxCapa kind 1. Both sides pass through
                        // formatstdDegitDouble before the comparison, so they are compared in the
                        // same format. Example: a sum of 22.5 against a limit of 22.4 gives 588.
                        if (Is_Independent_Rb(li_Rb))
                        {
                            continue;
                        }
                        if (Is_MixedRb_CoolingOnly(li_Rb))
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1089, 2, li_Rb);
                            li_Ret = -1;
                            continue;
                        }
                        double ld_SingleCD = Calc_SumIndoorModelCD_Single(li_Rb);
                        ld_SingleCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_SingleCD);
                        double[] ld_SingleMax = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 1, li_SovFlag);
                        ld_SingleMax[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_SingleMax[0]);
                        if (ld_SingleCD > ld_SingleMax[0])
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 2, li_Rb);
                            li_Ret = -1;
                        }
                        continue;
                    }
                    if (li_RbInfo < 2 || li_RbInfo > 4)
                    {
                        continue;
                    }

                    // ld_RbCD comes from Sum_RbModelCD and is formatted the same way as the limits
                    // it is compared with.
                    double ld_RbCD = Sum_RbModelCD(li_Rb);
                    ld_RbCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_RbCD);

                    // RBinfo 2 without SupportedPortMerge uses the nozzle-capacity checks.
                    // RB_Mconnect 0 marks an unjoined unit. RB_Mconnect equal to li_Rb + 1 marks
                    // the first unit of a joined pair, whose other unit is found by
                    // serch_ChildIndexOfRbMulchJoin and checked too. Any other RB_Mconnect value
                    // gets no check here.
                    if (g_RbUnit[li_Rb].RBinfo == 2 && !g_RbUnit[li_Rb].SupportedPortMerge)
                    {
                        if (g_RbUnit[li_Rb].RB_Mconnect == 0)
                        {
                            // Kind 1 counts units with FutureFlag 1 and kind 0 counts units with
                            // FutureFlag 0. At least 3 are required: future units when every unit
                            // is future, otherwise units with FutureFlag 0; fewer gives 1116.
                            // Example: 2 units with flag 0 plus 2 with flag 1 fail, because the
                            // future pair does not count toward the 3.
                            int li_FutureNos = Count_SameRbConnect_RealIndoorNos(1, li_Rb);
                            int li_RealNos = Count_SameRbConnect_RealIndoorNos(0, li_Rb);
                            bool lb_AllFuture = Is_AllFutureUnit_RbMulch(li_Rb);
                            if (lb_AllFuture)
                            {
                                if (li_FutureNos < 3)
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 3, li_Rb);
                                    li_Ret = -1;
                                }
                            }
                            else if (li_RealNos < 3)
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 3, li_Rb);
                                li_Ret = -1;
                            }
                            else if (Is_MixedRb_CoolingOnly(li_Rb))
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1089, 3, li_Rb);
                                li_Ret = -1;
                            }

                            if (li_Ret == 0)
                            {
                                // Kind 4 of get_RbMaxCapa supplies two limits: element 0 for
                                // ld_RbCD and element 1 for each nozzle.
                                double[] ld_MaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 4, li_SovFlag);
                                ld_MaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_MaxCapa[0]);
                                ld_MaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_MaxCapa[1]);
                                if (ld_RbCD > ld_MaxCapa[0])
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Rb);
                                    li_Ret = -1;
                                }
                                else
                                {
                                    int li_NzlChk;
                                    // When any unit has FutureFlag 1, the _Future variant is used.
                                    // A result of -1 gives 588 and 1 gives 1090 in category 5. A
                                    // result of 0 still runs check_RealNozzleNos against the unit
                                    // count, unless every unit is future.
                                    if (li_FutureNos > 0)
                                    {
                                        li_NzlChk = Check_Rb4NozzleCapa_Future(li_Rb, ld_MaxCapa[1]);
                                    }
                                    else
                                    {
                                        li_NzlChk = Check_Rb4NozzleCapa(li_Rb, ld_MaxCapa[1]);
                                    }
                                    if (li_NzlChk < 0)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else if (li_NzlChk > 0)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else if (!lb_AllFuture)
                                    {
                                        int li_IndrNos = Count_SameRbConnect_IndoorNos(li_Rb);
                                        if (check_RealNozzleNos(li_Rb, li_IndrNos) == 1)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Rb);
                                            li_Ret = -1;
                                        }
                                    }
                                }
                            }
                        }
                        else if (g_RbUnit[li_Rb].RB_Mconnect == li_Rb + 1)
                        {
                            // For a joined pair, the first unit needs at least 3 units with
                            // FutureFlag 0, and Is_MixedRbComposition_CoolingOnly covers both
                            // units. ld_RbCD is compared once with the kind 4 limit; each unit's
                            // nozzles are then checked separately against the same per-nozzle
                            // limit.
                            int li_FutureNos = Count_SameRbConnect_RealIndoorNos(1, li_Rb);
                            if (Count_SameRbConnect_RealIndoorNos(0, li_Rb) < 3)
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 4, li_Rb);
                                li_Ret = -1;
                            }
                            else if (Is_MixedRbComposition_CoolingOnly(li_Rb))
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1089, 4, li_Rb);
                                li_Ret = -1;
                            }
                            else
                            {
                                double[] ld_MaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 4, li_SovFlag);
                                ld_MaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_MaxCapa[0]);
                                ld_MaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_MaxCapa[1]);
                                if (ld_RbCD > ld_MaxCapa[0])
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 4, li_Rb);
                                    li_Ret = -1;
                                }
                                else
                                {
                                    int li_NzlChk;
                                    if (li_FutureNos > 0)
                                    {
                                        li_NzlChk = Check_Rb4NozzleCapa_Future(li_Rb, ld_MaxCapa[1]);
                                    }
                                    else
                                    {
                                        li_NzlChk = Check_Rb4NozzleCapa(li_Rb, ld_MaxCapa[1]);
                                    }
                                    if (li_NzlChk < 0)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else if (li_NzlChk > 0)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else
                                    {
                                        int li_IndrNos = Count_SameRbConnect_IndoorNos(li_Rb);
                                        if (check_RealNozzleNos(li_Rb, li_IndrNos) == 1)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Rb);
                                            li_Ret = -1;
                                        }
                                    }

                                    // The other unit of the pair gets the same count, nozzle and
                                    // nozzle-count rules. li_FutureNos is recounted for it, so the
                                    // _Future variant is chosen from its own units.
                                    int li_Child = serch_ChildIndexOfRbMulchJoin(li_Rb);
                                    li_FutureNos = Count_SameRbConnect_RealIndoorNos(1, li_Child);
                                    if (Count_SameRbConnect_RealIndoorNos(0, li_Child) < 3)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 4, li_Child);
                                        li_Ret = -1;
                                    }
                                    else
                                    {
                                        if (li_FutureNos > 0)
                                        {
                                            li_NzlChk = Check_Rb4NozzleCapa_Future(li_Child, ld_MaxCapa[1]);
                                        }
                                        else
                                        {
                                            li_NzlChk = Check_Rb4NozzleCapa(li_Child, ld_MaxCapa[1]);
                                        }
                                        if (li_NzlChk < 0)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Child);
                                            li_Ret = -1;
                                        }
                                        else if (li_NzlChk > 0)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Child);
                                            li_Ret = -1;
                                        }
                                        else
                                        {
                                            int li_IndrNos = Count_SameRbConnect_IndoorNos(li_Child);
                                            if (check_RealNozzleNos(li_Child, li_IndrNos) == 1)
                                            {
                                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 5, li_Child);
                                                li_Ret = -1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // RBinfo 3 or 4, or RBinfo 2 with SupportedPortMerge, is checked by ports.
                        // The port count comes from CM.Get_RbMulti_PortNos, per-nozzle counts and
                        // capacities from Get_EachNozzle_ConnectNos, and port overlap from
                        // Check_Occupied_Port.
                        if (Is_MixedRb_CoolingOnly(li_Rb))
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1089, 3, li_Rb);
                            li_Ret = -1;
                        }
                        if (li_Ret == 0)
                        {
                            int li_RealRbNos;
                            double[] ld_NzlCapa;
                            int li_PortNos = CM.Get_RbMulti_PortNos(g_RbUnit[li_Rb].RBinfo);
                            int[] li_ConnectNos = Get_EachNozzle_ConnectNos(li_PortNos, li_Rb, out li_RealRbNos, out ld_NzlCapa);
                            int[] li_FuturePort;
                            // li_Ret is overwritten by the overlap result. This block is entered
                            // only while li_Ret is 0, so no earlier failure is lost. A result of
                            // -1 gives 2480.
                            li_Ret = Check_Occupied_Port(li_PortNos, li_Rb, li_ConnectNos, out li_FuturePort);
                            if (li_Ret == -1)
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(2480, 3, li_Rb);
                                li_Ret = -1;
                            }
                            else if (li_Ret == 0)
                            {
                                // li_FuturePort holds -1 for a free port, 0 for a port taken by a
                                // unit with FutureFlag 0, and 1 for a port held only by future
                                // units. The last port must be taken, and when li_RealRbNos is
                                // above 0 it must not be held only by future units; otherwise 1090
                                // is used. For RBinfo 2, at least 3 ports must hold future units
                                // when li_RealRbNos is 0, or 0-valued ports otherwise. Example: 4
                                // ports [0,0,1,-1] give 1090.
                                if (li_RealRbNos == 0)
                                {
                                    if (li_FuturePort[li_PortNos - 1] == -1)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 3, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else if (g_RbUnit[li_Rb].RBinfo == 2)
                                    {
                                        if (li_FuturePort.Count(x => x > 0) < 3)
                                        {
                                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 3, li_Rb);
                                            li_Ret = -1;
                                        }
                                    }
                                }
                                else if (li_FuturePort[li_PortNos - 1] == -1 || li_FuturePort[li_PortNos - 1] == 1)
                                {
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1090, 3, li_Rb);
                                    li_Ret = -1;
                                }
                                else if (g_RbUnit[li_Rb].RBinfo == 2)
                                {
                                    if (li_FuturePort.Count(x => x == 0) < 3)
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(1116, 3, li_Rb);
                                        li_Ret = -1;
                                    }
                                }

                                if (li_Ret == 0)
                                {
                                    // Get_RBMulti_Limit gives the total limit in element 0 and the
                                    // per-nozzle limit in element 1. Nozzles with capacity 0,
                                    // including those zeroed for multi-port units by
                                    // Get_EachNozzle_ConnectNos, skip the per-nozzle test. Each
                                    // nozzle over the limit calls Ins_T_UnitErr again, so one RB
                                    // can get 588 more than once.
                                    double[] ld_Limit = DA.Get_RBMulti_Limit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), li_PortNos, li_SovFlag);
                                    if (ld_RbCD > ld_Limit[0])
                                    {
                                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Rb);
                                        li_Ret = -1;
                                    }
                                    else
                                    {
                                        for (int k = 0; k < li_PortNos; k++)
                                        {
                                            if (ld_NzlCapa[k] > 0d && ld_NzlCapa[k] > ld_Limit[1])
                                            {
                                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(588, 3, li_Rb);
                                                li_Ret = -1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // After both passes, vacant ports are counted with HowMany_VacantPort_New(-1, ...) and
            // compared with the limit from get_Rb_VcntPort_Nos_MaxLimit, which is also stored in
            // Utils._RbvcntPortLimit. Going over it gives 594 in category 6 for every RB with
            // RBinfo 2 to 4 and sets the result to 1.
            int li_VacantNos = HowMany_VacantPort_New(-1, out li_VacantPorts);
            Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
            if (li_VacantNos > Utils._RbvcntPortLimit)
            {
                for (int k = 0; k < g_RbUnit.Length; k++)
                {
                    if (g_RbUnit[k].RBinfo >= 2 && g_RbUnit[k].RBinfo <= 4)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(594, 6, k);
                        li_Ret = 1;
                    }
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Detects a unit whose occupancy range spans several ports while those ports hold other
        /// connections, returning -1 in that case and 0 otherwise. pi_FuturePort starts all -1. For
        /// each covered port, it takes the unit's FutureFlag while the port is still -1 or 1, so a
        /// 0 stays once set.
        /// </summary>
        private int Check_Occupied_Port(int pi_PortNos, int pi_fstIdx, int[] pi_OccupNos,
                                        out int[] pi_FuturePort)
        {
            int li_Ret = 0;
            pi_FuturePort = new int[pi_PortNos];
            for (int i = 0; i < pi_PortNos; i++)
            {
                pi_FuturePort[i] = -1;
            }
            int li_Dan = g_RbUnit[pi_fstIdx].CurrentDan;
            int li_GrNo = pi_fstIdx + 1;
            // The scan starts at the group's first index, with group number pi_fstIdx + 1. It
            // stops at the first unit that is outside that group, lacks a DanGrNo entry for the
            // dan, or has an RB whose RBinfo is neither -1 nor 2 to 4. Group members must
            // therefore be contiguous.
            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan
                    || g_RbUnit[i].RBinfo != -1 && (g_RbUnit[i].RBinfo < 2 || g_RbUnit[i].RBinfo > 4)
                    || g_IndrUnit[i].DanGrNo[li_Dan] != li_GrNo)
                {
                    break;
                }
                if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo <= pi_PortNos)
                {
                    int li_Nzl = g_RbUnit[i].NozzleNo - 1;
                    // li_Range is an inclusive pair of port indexes from CM.Get_Occupacy_Ports;
                    // equal ends mean a single port, and the overlap test below is skipped.
                    int[] li_Range = CM.Get_Occupacy_Ports(pi_PortNos, li_Nzl, g_IndrUnit[i].INDR_ModelCD,
                                                           Utils._dtRowOutdoor["OutDR_Type"].ToString(),
                                                           Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                    for (int p = li_Range[0]; p <= li_Range[1]; p++)
                    {
                        if (pi_FuturePort[p] == -1 || pi_FuturePort[p] == 1)
                        {
                            pi_FuturePort[p] = g_IndrUnit[i].FutureFlag;
                        }
                        // For a spanning unit, its own nozzle may hold 1 connection (the unit
                        // itself) and every other covered port must hold 0. Example: nozzle index
                        // 1 covering ports 1 to 2 fails if pi_OccupNos[2] is 1. The break leaves
                        // only the port loop, and the next unit is still scanned.
                        if (li_Range[0] != li_Range[1])
                        {
                            int li_Allowed = 0;
                            if (li_Nzl == p)
                            {
                                li_Allowed = 1;
                            }
                            if (pi_OccupNos[p] > li_Allowed)
                            {
                                li_Ret = -1;
                                break;
                            }
                        }
                    }
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Counts units per nozzle and sums their INDR_ModelCD per nozzle for the contiguous group
        /// containing pi_idx, using the same stop rule as Check_Occupied_Port. pi_realRbNos counts
        /// scanned units whose FutureFlag is not 1. NozzleNo is 1-based; values outside 1 to
        /// pi_PortNos are not counted per nozzle but still count toward pi_realRbNos.
        /// </summary>
        private int[] Get_EachNozzle_ConnectNos(int pi_PortNos, int pi_idx, out int pi_realRbNos,
                                                out double[] pd_Capa)
        {
            pi_realRbNos = 0;
            int[] li_ConnectNos = new int[pi_PortNos];
            pd_Capa = new double[pi_PortNos];
            for (int i = 0; i < pi_PortNos; i++)
            {
                pd_Capa[i] = 0d;
            }
            int li_Dan = g_RbUnit[pi_idx].CurrentDan;
            // The group number is read from the unit here, and the scan starts at the group's
            // first member, index li_GrNo - 1.
            int li_GrNo = g_IndrUnit[pi_idx].DanGrNo[li_Dan];
            for (int i = li_GrNo - 1; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= li_Dan
                    || g_RbUnit[i].RBinfo != -1 && (g_RbUnit[i].RBinfo < 2 || g_RbUnit[i].RBinfo > 4)
                    || g_IndrUnit[i].DanGrNo[li_Dan] != li_GrNo)
                {
                    break;
                }
                if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo <= pi_PortNos)
                {
                    int li_Nzl = g_RbUnit[i].NozzleNo - 1;
                    li_ConnectNos[li_Nzl]++;
                    pd_Capa[li_Nzl] += g_IndrUnit[i].INDR_ModelCD;
                    int[] li_Range = CM.Get_Occupacy_Ports(pi_PortNos, li_Nzl, g_IndrUnit[i].INDR_ModelCD,
                                                           Utils._dtRowOutdoor["OutDR_Type"].ToString(),
                                                           Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                    // A nozzle whose unit spans several ports has its capacity reset to 0,
                    // including anything summed there earlier, so the per-nozzle limit in
                    // Check_Header_RB passes over it.
                    if (li_Range[0] != li_Range[1])
                    {
                        pd_Capa[li_Nzl] = 0d;
                    }
                }
                if (g_IndrUnit[i].FutureFlag != 1)
                {
                    pi_realRbNos = pi_realRbNos + 1;
                }
            }
            return li_ConnectNos;
        }

        /// <summary>
        /// Returns 0 when every nozzle capacity from get_RbMulti_eachNozzleCapa is within
        /// pd_NzlMaxCapa. When one exceeds it, it returns 1 if CM.Can_Allocate_Indoors2MultiRb
        /// accepts the list and table filled by that same call, otherwise -1. Check_Header_RB
        /// reports -1 as 588 and 1 as 1090.
        /// </summary>
        private int Check_Rb4NozzleCapa(int pi_idx, double pd_NzlMaxCapa)
        {
            int li_Ret = 0;
            List<double> ll_Capa;
            DataTable ldt_Indr;
            foreach (double ld_Capa in get_RbMulti_eachNozzleCapa(pi_idx, out ll_Capa, out ldt_Indr))
            {
                if (ld_Capa > pd_NzlMaxCapa)
                {
                    li_Ret = -1;
                    break;
                }
            }
            // The && means Can_Allocate_Indoors2MultiRb is called only when some nozzle is over
            // the limit.
            if (li_Ret < 0 && CM.Can_Allocate_Indoors2MultiRb(Utils._Series, gi_OutDR_Type.ToString(), ll_Capa, ldt_Indr,
                                                               Utils.GetRbUnitShutOffValveFlag(gi_Shut_Off_Valve_Kind)))
            {
                li_Ret = 1;
            }
            return li_Ret;
        }

        /// <summary>
        /// Starts like Check_Rb4NozzleCapa. When a nozzle is over the limit, it builds a supply
        /// table with Make_SupplyRealIndoor for 3 nozzles, which may also change ldt_Indr through
        /// ref. It returns 1 if CM.Can_Allocate_FutureUnit2MultiRb accepts, otherwise -1.
        /// </summary>
        private int Check_Rb4NozzleCapa_Future(int pi_idx, double pd_NzlMaxCapa)
        {
            int li_Ret = 0;
            List<double> ll_Capa;
            DataTable ldt_Indr;
            foreach (double ld_Capa in get_RbMulti_eachNozzleCapa(pi_idx, out ll_Capa, out ldt_Indr))
            {
                if (ld_Capa > pd_NzlMaxCapa)
                {
                    li_Ret = -1;
                    break;
                }
            }
            if (li_Ret < 0)
            {
                int li_NzlNos = 3;
                DataTable ldt_Supply = Make_SupplyRealIndoor(ref ldt_Indr, li_NzlNos);
                if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, gi_OutDR_Type.ToString(), ldt_Supply, ldt_Indr, li_NzlNos,
                                                       Utils.GetRbUnitShutOffValveFlag(gi_Shut_Off_Valve_Kind)))
                {
                    li_Ret = 1;
                }
            }
            return li_Ret;
        }

        /// <summary>
        /// Sums INDR_ModelCD over every unit from pi_fstIdx onward whose header group at
        /// pi_HeaderDan has first index pi_fstIdx. Unlike the RB scans, it does not stop at a
        /// non-member, so members need not be contiguous. Example: members of 2.2, 3.6 and 5.6 give
        /// 11.4.
        /// </summary>
        private double Calc_SumModelCD_Header(int pi_fstIdx, int pi_HeaderDan)
        {
            double ld_Sum = 0d;
            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan == pi_HeaderDan
                    && g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan] == pi_fstIdx + 1)
                {
                    ld_Sum += g_IndrUnit[i].INDR_ModelCD;
                }
            }
            return ld_Sum;
        }

        /// <summary>
        /// Classifies a header group's cooling flags, treating CoolingHeating 2 as 0. It returns
        /// the shared flag when every member matches the first unit's flag, or -1 when any member
        /// differs. The outputs give counts of flag-1 and other members, the last member's
        /// normalized flag and FutureFlag, and the count of members with FutureFlag 0. Example:
        /// flags 1, 2, 1 become 1, 0, 1, so the method returns -1 with 2 cooling, 1 other and last
        /// flag 1, which Check_Header_RB reports as 1087.
        /// </summary>
        private int CoolingHeatingIndoor_Headr(int pi_fstIdx, int pi_HeaderDan, out int pi_NotCoolNos,
                                               out int pi_CoolNos, out int pi_LstCHFlg, out int pi_RealIndrNos,
                                               out int pi_LstFuture)
        {
            pi_NotCoolNos = 0;
            pi_CoolNos = 0;
            pi_RealIndrNos = 0;
            pi_LstFuture = 0;
            int li_CHFlg = g_IndrUnit[pi_fstIdx].CoolingHeating;
            if (li_CHFlg == 2)
            {
                li_CHFlg = 0;
            }
            // pi_LstCHFlg starts from pi_fstIdx's flag, so it keeps that value if no unit passes
            // the group test.
            pi_LstCHFlg = li_CHFlg;
            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan == pi_HeaderDan
                    && g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan] == pi_fstIdx + 1)
                {
                    pi_LstCHFlg = g_IndrUnit[i].CoolingHeating;
                    if (pi_LstCHFlg == 2)
                    {
                        pi_LstCHFlg = 0;
                    }
                    if (pi_LstCHFlg == 1)
                    {
                        pi_CoolNos = pi_CoolNos + 1;
                    }
                    else
                    {
                        pi_NotCoolNos = pi_NotCoolNos + 1;
                    }
                    if (li_CHFlg != pi_LstCHFlg)
                    {
                        li_CHFlg = -1;
                    }
                    pi_LstFuture = g_IndrUnit[i].FutureFlag;
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        pi_RealIndrNos = pi_RealIndrNos + 1;
                    }
                }
            }
            return li_CHFlg;
        }

        /// <summary>
        /// True as soon as any header group member has DA.Get_DXKitKind equal to 2 for its
        /// INDR_Model; the break skips further lookups.
        /// </summary>
        private bool Has_BigDX_Header(int pi_fstIdx, int pi_HeaderDan)
        {
            bool lb_Ret = false;
            for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan == pi_HeaderDan
                    && g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan] == pi_fstIdx + 1
                    && DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
                {
                    lb_Ret = true;
                    break;
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Under gi_HrFlag 1, true when any unit from pi_sttIdx to the end of the array is in
        /// pi_sttIdx's group, with each unit's group read at its own RB CurrentDan, and has
        /// CoolingHeating 1. The scan covers the whole tail rather than stopping at the group's
        /// end. When gi_HrFlag is not 1 it returns false.
        /// </summary>
        private bool Is_MixedRb_CoolingOnly(int pi_sttIdx)
        {
            bool lb_Ret = false;
            if (gi_HrFlag == 1)
            {
                int li_GrNo = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (li_GrNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] && g_IndrUnit[i].CoolingHeating == 1)
                    {
                        lb_Ret = true;
                        break;
                    }
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Applies the cooling-only test to both units of a joined pair: first pi_sttIdx, then the
        /// unit from serch_ChildIndexOfRbMulchJoin, which is checked only if the first is clear.
        /// </summary>
        private bool Is_MixedRbComposition_CoolingOnly(int pi_sttIdx)
        {
            bool lb_Ret = false;
            if (gi_HrFlag == 1)
            {
                lb_Ret = Is_MixedRb_CoolingOnly(pi_sttIdx);
                if (!lb_Ret)
                {
                    int li_Child = serch_ChildIndexOfRbMulchJoin(pi_sttIdx);
                    lb_Ret = Is_MixedRb_CoolingOnly(li_Child);
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Sums INDR_ModelCD across pi_sttIdx's group using the same group rule as
        /// Is_MixedRb_CoolingOnly. It returns 0 when gi_HrFlag is not 1, though Check_Header_RB
        /// only calls it inside its gi_HrFlag block.
        /// </summary>
        private double Calc_SumIndoorModelCD_Single(int pi_sttIdx)
        {
            double ld_Sum = 0d;
            if (gi_HrFlag == 1)
            {
                int li_GrNo = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (li_GrNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        ld_Sum += g_IndrUnit[i].INDR_ModelCD;
                    }
                }
            }
            return ld_Sum;
        }

        /// <summary>
        /// Counts every unit in pi_sttIdx's group from pi_sttIdx onward, whatever its FutureFlag;
        /// Check_Header_RB passes the result to check_RealNozzleNos.
        /// </summary>
        public int Count_SameRbConnect_IndoorNos(int pi_sttIdx)
        {
            int li_Cnt = 0;
            if (gi_HrFlag == 1)
            {
                int li_GrNo = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (li_GrNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        li_Cnt++;
                    }
                }
            }
            return li_Cnt;
        }

        /// <summary>
        /// Like Count_SameRbConnect_IndoorNos, but counts only units whose FutureFlag equals
        /// pi_Kind; Check_Header_RB passes 1 and 0. Example: FutureFlag values 0, 1, 0, 0 give 3
        /// for kind 0 and 1 for kind 1.
        /// </summary>
        public int Count_SameRbConnect_RealIndoorNos(int pi_Kind, int pi_sttIdx)
        {
            int li_Cnt = 0;
            if (gi_HrFlag == 1)
            {
                int li_GrNo = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
                for (int i = pi_sttIdx; i < g_IndrUnit.Length; i++)
                {
                    if (li_GrNo == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] && g_IndrUnit[i].FutureFlag == pi_Kind)
                    {
                        li_Cnt++;
                    }
                }
            }
            return li_Cnt;
        }

        /// <summary>
        /// When pi_fstIdx has a header, sets IsClicked on every unit of its header group, found the
        /// same way as in Calc_SumModelCD_Header, and then calls Engine_Release. Nothing happens
        /// when HdrInfo is 0.
        /// </summary>
        public void ForcedReset_Header(int pi_fstIdx)
        {
            if (g_IndrUnit[pi_fstIdx].HdrInfo != 0)
            {
                int li_HeaderDan = g_IndrUnit[pi_fstIdx].HeaderDan;
                for (int i = pi_fstIdx; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].HdrInfo != 0 && g_IndrUnit[i].HeaderDan == li_HeaderDan
                        && g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan] == pi_fstIdx + 1)
                    {
                        g_IndrUnit[i].IsClicked = true;
                    }
                }
                Engine_Release();
            }
        }

        /// <summary>
        /// Marks the RB at pi_fstIdx as clicked and calls Engine_RbRelease only when its RBinfo is
        /// 0 or 2 to 4. Because &amp;&amp; binds tighter than ||, the condition reads as RBinfo 0,
        /// or RBinfo from 2 to 4.
        /// </summary>
        public void ForcedReset_Rb(int pi_fstIdx)
        {
            if (g_RbUnit[pi_fstIdx].RBinfo == 0 || g_RbUnit[pi_fstIdx].RBinfo >= 2 && g_RbUnit[pi_fstIdx].RBinfo <= 4)
            {
                g_RbUnit[pi_fstIdx].IsClicked = true;
                Engine_RbRelease();
            }
        }

        /// <summary>
        /// Acts only for RBinfo 2. When pi_fstIdx is the first of a joined pair, it and the unit
        /// from serch_ChildIndexOfRbMulchJoin are marked clicked and Engine_JoinRbMulti is called.
        /// Any RB_Mconnect above 0 then marks pi_fstIdx and calls Engine_JoinRbMulti. The
        /// first-of-pair case also meets that test, so for it both calls run in turn.
        /// </summary>
        public void ForcedReset_RbConnect(int pi_fstIdx)
        {
            if (g_RbUnit[pi_fstIdx].RBinfo == 2)
            {
                if (g_RbUnit[pi_fstIdx].RB_Mconnect == pi_fstIdx + 1)
                {
                    int li_Child = serch_ChildIndexOfRbMulchJoin(pi_fstIdx);
                    g_RbUnit[pi_fstIdx].IsClicked = true;
                    g_RbUnit[li_Child].IsClicked = true;
                    Engine_JoinRbMulti();
                }
                if (g_RbUnit[pi_fstIdx].RB_Mconnect > 0)
                {
                    g_RbUnit[pi_fstIdx].IsClicked = true;
                    Engine_JoinRbMulti();
                }
            }
        }

        /// <summary>
        /// Under gi_HrFlag 1, keeps RBinfo 1 in step with the cooling flag. An RBinfo 0 unit that
        /// passes Is_Independent_Rb and has CoolingHeating 1 becomes 1, and an RBinfo 1 unit whose
        /// CoolingHeating is not 1 goes back to 0. Other RBinfo values are left alone.
        /// </summary>
        public void Adjustment_Rb()
        {
            if (gi_HrFlag == 1)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        if (Is_Independent_Rb(i) && g_IndrUnit[i].CoolingHeating == 1)
                        {
                            g_RbUnit[i].RBinfo = 1;
                        }
                    }
                    else if (g_RbUnit[i].RBinfo == 1 && g_IndrUnit[i].CoolingHeating != 1)
                    {
                        g_RbUnit[i].RBinfo = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when cooling units account for more than half of total INDR_ModelCD,
        /// tested first without future units and then with them. Example: cooling 6.0 of 10.0 gives
        /// 60 and false, while exactly 5.0 of 10.0 gives 50, which passes. With a zero total, 0 / 0
        /// is NaN and fails the &gt; 50 test, so that step passes.
        /// </summary>
        public bool Check_CoolingOnly()
        {
            bool lb_Ret = true;
            double ld_Total = Sum_TotalModelCD_ExcFuture();
            if (Sum_CoolingModelCD_ExcFuture() / ld_Total * 100d > 50d)
            {
                lb_Ret = false;
            }
            else
            {
                ld_Total = Sum_TotalModelCD();
                if (Sum_CoolingModelCD() / ld_Total * 100d > 50d)
                {
                    lb_Ret = false;
                }
            }
            return lb_Ret;
        }

        /// <summary>
        /// Sets CoolingHeating to 0 on every cooling unit except INDR_Type 30001 and 30002, and
        /// marks that position's RB as clicked. Engine_CoolingOnly is then called once, and only if
        /// at least one unit changed.
        /// </summary>
        public void Reset_AllCoolingRb()
        {
            bool lb_Changed = false;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int li_IndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type);
                if (g_IndrUnit[i].CoolingHeating == 1 && li_IndrType != 30001 && li_IndrType != 30002)
                {
                    g_IndrUnit[i].CoolingHeating = 0;
                    g_RbUnit[i].IsClicked = true;
                    lb_Changed = true;
                }
            }
            if (lb_Changed)
            {
                Engine_CoolingOnly();
            }
        }

        /// <summary>
        /// Adds a (Cnect_Index, Dan) row to gdt_PPAblTbl unless one already exists. Rows.Find with
        /// two values requires the table's primary key to span two columns, and checking first
        /// avoids the constraint error a duplicate Add would raise.
        /// </summary>
        private void Add_PPAblTable(int pi_Cnect_Index, int pi_Dan)
        {
            if (gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) == null)
            {
                DataRow ldr_New = gdt_PPAblTbl.NewRow();
                ldr_New["Cnect_Index"] = pi_Cnect_Index;
                ldr_New["Dan"] = pi_Dan;
                gdt_PPAblTbl.Rows.Add(ldr_New);
            }
        }

        /// <summary>
        /// True when gdt_PPAblTbl has a row for the pair. The default pi_Dan of -1 matches only
        /// rows added with Dan -1.
        /// </summary>
        public bool Is_AvailablePipe(int pi_Cnect_Index, int pi_Dan = -1)
        {
            bool lb_Ret = false;
            if (gdt_PPAblTbl.Rows.Find(new object[] { pi_Cnect_Index, pi_Dan }) != null)
            {
                lb_Ret = true;
            }
            return lb_Ret;
        }

        /// <summary>
        /// Decides whether to draw for pi_idx at dan pi_dan. It returns false when PipeDiameter has
        /// no entry for that dan. Otherwise it returns true when the HR check (gi_HrFlag 1) or the
        /// V2 check returns true for argument 1 or 0; the single | evaluates both calls. When
        /// neither does, the result comes from CM.Preference_Future(gb_ReportVRF).
        /// </summary>
        private bool doDrawSP(int pi_idx, int pi_dan)
        {
            bool lb_Ret = true;
            if (g_IndrUnit[pi_idx].PipeDiameter.Count > pi_dan)
            {
                if (gi_HrFlag == 1)
                {
                    if (HasRealIndoorUnit_HR(pi_idx, pi_dan, 1) | HasRealIndoorUnit_HR(pi_idx, pi_dan, 0))
                    {
                        lb_Ret = true;
                    }
                    else
                    {
                        lb_Ret = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else if (HasRealIndoorUnit_V2(pi_idx, pi_dan, 1) | HasRealIndoorUnit_V2(pi_idx, pi_dan, 0))
                {
                    lb_Ret = true;
                }
                else
                {
                    lb_Ret = CM.Preference_Future(gb_ReportVRF);
                }
            }
            else
            {
                lb_Ret = false;
            }
            return lb_Ret;
        }
    }
}

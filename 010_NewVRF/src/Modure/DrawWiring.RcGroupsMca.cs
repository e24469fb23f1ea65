/*
 * Helpers for the wiring drawing that read and update per-indoor-unit state shared across the
 * partial class. g_IndrUnit, g_RbUnit, g_OptionUnits, gd_Rbcapa and the rows of dtViwIndoor are
 * all indexed by the same indoor position. Some methods gather members of a remote-controller
 * group (RCGr) or network and report counts, first/next positions, or whether the group mixes
 * kinds. Set_RbMultInfo and Set_Rb4MultiIndex write RBMultiInfo, which the RB checks then read.
 * The MCA methods walk indoor units, and RBs priced by get_RbMCAs, in list order, stopping before
 * any total would exceed gd_MaxMCA or gi_LeakPWNos.
 */
using System.Collections.Generic;
using System.Data;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        // ── Helpers ───────────────────────────────────────────
        private int get_onlyRCGrRCNos(int pi_Idx, out int pi_WiredRCGrNos, out int pi_onlyRcNos, out int pi_onlyWdRcNos, out int pi_only2RcNos, out int pi_only3RcNos, out int pi_DesignRC)
        {
            // Counts the unit's filled remote-controller slots, which is the return value. The out
            // counters classify them from the RC type master: wired (LineNos > 0), Only_One codes
            // 1/3 (wired ones also counted separately, code 3 once more), and code 2. Example: a
            // single slot whose type has LineNos 2 and Only_One 3 returns 1 and sets wired, only,
            // onlyWd and only3 to 1 each.
            int ln_RCNos = 0;
            pi_WiredRCGrNos = 0; pi_onlyRcNos = 0; pi_onlyWdRcNos = 0; pi_only2RcNos = 0; pi_only3RcNos = 0; pi_DesignRC = 0;

            for (int i = 0; i < 2; i++)
            {
                // Only slots 0 and 1 exist; a type of zero or less means the slot is empty.
                if (g_IndrUnit[pi_Idx].RcType[i] > 0)
                {
                    ln_RCNos++;
                    DataTable dt_RC = STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[i]);
                    // A slot whose type has no master row still counts in the return value but in
                    // none of the out counters.
                    if (dt_RC.Rows.Count > 0)
                    {
                        int ln_LineNos = STC_GLB.Cnvrt_int(0, dt_RC.Rows[0]["LineNos"].ToString());
                        if (ln_LineNos > 0) pi_WiredRCGrNos++;
                        int ln_Only_One = STC_GLB.Cnvrt_int(0, dt_RC.Rows[0]["Only_One"].ToString());
                        if (ln_Only_One == 1 || ln_Only_One == 3)
                        {
                            pi_onlyRcNos++;
                            if (ln_LineNos > 0) pi_onlyWdRcNos++;
                            if (ln_Only_One == 3) pi_only3RcNos++;
                        }
                        else if (ln_Only_One == 2)
                        {
                            pi_only2RcNos++;
                        }
                        int ln_DsgnRC = STC_GLB.Cnvrt_int(0, dt_RC.Rows[0]["DesignRC"].ToString());
                        // When both slots carry a DesignRC, slot 1 wins. gs_DsgnRCName is only
                        // written here, never cleared, so it keeps an earlier value when no slot
                        // has one.
                        if (ln_DsgnRC > 0)
                        {
                            pi_DesignRC = ln_DsgnRC;
                            gs_DsgnRCName = dt_RC.Rows[0]["RCName_F"].ToString();
                            // Brand preference 1 switches the displayed name from the RCName_F
                            // column to RCName_G.
                            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                                gs_DsgnRCName = dt_RC.Rows[0]["RCName_G"].ToString();
                        }
                    }
                }
            }
            return ln_RCNos;
        }

        private int Get_Option_OnlyOne_Nos(int pi_Idx)
        {
            // Sums the Nos quantity of this indoor's option rows whose option kind has Only_One
            // equal to 1. Returns 0 when the option table is null or no row matches; kinds of zero
            // or less are skipped without a lookup.
            int ln_GetNos = 0;
            if (gdt_IndrOptn != null)
            {
                DataRow[] dr_OptnLines = gdt_IndrOptn.Select(string.Format("INDR_Index = {0}", pi_Idx));
                for (int i = 0; i < dr_OptnLines.Length; i++)
                {
                    int ln_Optn_Kind = STC_GLB.Cnvrt_int(0, dr_OptnLines[i]["Optn_Kind"].ToString());
                    if (ln_Optn_Kind > 0)
                    {
                        DataTable dt_OptnKind = STC_GLB.mgo_Dba.Get_M_OptionKind(ln_Optn_Kind.ToString());
                        if (dt_OptnKind.Rows.Count > 0)
                        {
                            int ln_Only_One = STC_GLB.Cnvrt_int(0, dt_OptnKind.Rows[0]["Only_One"].ToString());
                            if (ln_Only_One == 1)
                                ln_GetNos += STC_GLB.Cnvrt_int(0, dr_OptnLines[i]["Nos"].ToString());
                        }
                    }
                }
            }
            return ln_GetNos;
        }

        private bool Is_RCGr_MultipleKind(int pi_RCGr, out int pi_RC_LineNos)
        {
            // Returns false with a line count of 0 for group 0 or a group with no members.
            // Otherwise only the first member in list order is checked.
            pi_RC_LineNos = 0; bool lb_Multi = false;
            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        // The first member's line row decides for the whole group, hence the
                        // break.
                        lb_Multi = Is_RCGr_MultipleKind_Dttbl(i, out pi_RC_LineNos);
                        break;
                    }
                }
            }
            return lb_Multi;
        }

        private bool IsExist_PressSensorKit_SameGr(int pi_RCGr)
        {
            // True as soon as any member of the group has a pressure sensor kit, looked up by its
            // INDR_Index rather than its list position.
            bool lb_IsExist = false;
            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (DA.IsThere_PressSensorKit(g_IndrUnit[i].INDR_Index))
                        {
                            lb_IsExist = true;
                            break;
                        }
                    }
                }
            }
            return lb_IsExist;
        }

        private bool Is_RCGr_MultipleKind_Dttbl(int pi_Idx, out int pi_RC_LineNos)
        {
            pi_RC_LineNos = 0; bool lb_Multi = false;
            // CnectOrder is matched against the 1-based position, so list index 0 finds CnectOrder
            // 1.
            DataRow[] dr_Lines = gdt_IndoorRcLine.Select(string.Format("CnectOrder = {0}", (pi_Idx + 1)));
            if (dr_Lines.Length > 0)
            {
                // The stored RCGr_LineNos is returned as is, even when negative; a negative value
                // is what marks the group as multiple.
                pi_RC_LineNos = STC_GLB.Cnvrt_int(0, dr_Lines[0]["RCGr_LineNos"].ToString());
                if (STC_GLB.Cnvrt_int(0, dr_Lines[0]["RCGr_LineNos"].ToString()) < 0) lb_Multi = true;
            }
            return lb_Multi;
        }

        private bool Is_RCGr_Connect_DifferentMultipleRb(int pi_RCGr)
        {
            bool lb_Return = false;
            // Collects the RBMultiInfo values used by the group, then reports whether any unit
            // outside the group carries one of them. Values are compared as they are, with no
            // special case for 0 or -1.
            int ln_IntRbInfo = 0; List<int> li_RbMulti = new List<int>(); bool lb_IsStt = false;
            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (!lb_IsStt) { ln_IntRbInfo = g_RbUnit[i].RBMultiInfo; li_RbMulti.Add(ln_IntRbInfo); lb_IsStt = true; }
                        else
                        {
                            // Only a change from the previous member's value is added, so a value
                            // that comes back later is added again. The second pass then just
                            // checks it twice.
                            if (ln_IntRbInfo != g_RbUnit[i].RBMultiInfo)
                            {
                                ln_IntRbInfo = g_RbUnit[i].RBMultiInfo; li_RbMulti.Add(ln_IntRbInfo);
                            }
                        }
                    }
                }
                // Stops at the first outside unit that shares a value; group 0 skips both passes
                // and returns false.
                for (int i = 0; i < li_RbMulti.Count; i++)
                {
                    for (int k = 0; k < dtViwIndoor.Count; k++)
                    {
                        if (g_RbUnit[k].RBMultiInfo == li_RbMulti[i] && g_IndrUnit[k].RCGr != pi_RCGr)
                        {
                            lb_Return = true;
                            break;
                        }
                    }
                    if (lb_Return) break;
                }
            }
            return lb_Return;
        }

        private bool Is_Mixed_OAU(int pi_RCGr)
        {
            // Each member's INDR_Type is reduced to a class: below 30000 becomes 0, otherwise the
            // exact type. The result is true only when every member has the same class. Example:
            // types 20010 and 20500 both map to 0 and give true; 20010 with 30000 gives false. An
            // empty group gives false.
            bool lb_Mixed = false; int ln_IntMixed = -1;
            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (!lb_Mixed)
                        {
                            ln_IntMixed = STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
                            if (ln_IntMixed < 30000) ln_IntMixed = 0;
                            lb_Mixed = true;
                        }
                        else
                        {
                            int ln_IntType = STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString());
                            if (ln_IntType < 30000) ln_IntType = 0;
                            // The first mismatch forces false and ends the scan, so the flag
                            // cannot be set true again.
                            if (ln_IntMixed != ln_IntType) { lb_Mixed = false; break; }
                        }
                    }
                }
            }
            return lb_Mixed;
        }

        private bool Is_SeveralRbMixtured(int pi_RCGr, out int pi_Err, out int pi_RbNos, out int pi_FstIdx)
        {
            // Walks the group in list order, counting distinct RB sets in pi_RbNos and returning
            // the first member in pi_FstIdx (-99 if none). The first member's RBMultiInfo is the
            // current set. On a differing value: -1 mixed with anything sets pi_Err -1, 0 mixed
            // with a positive set gives -2, and a new positive value after a positive set starts
            // another set.
            pi_FstIdx = -99; pi_Err = 0; bool lb_Mixed = false; int ln_RbSets = 0; int ln_IntSet = -1;
            if (pi_RCGr > 0)
            {
                for (int i = 0; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].RCGr == pi_RCGr)
                    {
                        if (ln_RbSets == 0) { pi_FstIdx = i; ln_IntSet = g_RbUnit[i].RBMultiInfo; ln_RbSets++; }
                        else if (ln_IntSet == g_RbUnit[i].RBMultiInfo)
                        {
                            // Repeats of 0 or -1 count again because each such unit stands alone.
                            // Repeats of a positive id share one multi RB and are counted once.
                            // Example: 0,0 gives 2; 3,3,5 gives 2.
                            if (ln_IntSet <= 0) ln_RbSets++;
                        }
                        else
                        {
                            if (ln_IntSet == -1)
                            {
                                // After an error the current set is left unchanged and the scan
                                // continues. A later member can overwrite pi_Err with the other
                                // code.
                                pi_Err = -1; lb_Mixed = true; continue;
                            }
                            if (ln_IntSet == 0)
                            {
                                if (g_RbUnit[i].RBMultiInfo == -1) { pi_Err = -1; lb_Mixed = true; continue; }
                                pi_Err = -2; lb_Mixed = true; continue;
                            }
                            if (g_RbUnit[i].RBMultiInfo == -1) { pi_Err = -1; lb_Mixed = true; continue; }
                            if (g_RbUnit[i].RBMultiInfo == 0) { pi_Err = -2; lb_Mixed = true; continue; }
                            ln_IntSet = g_RbUnit[i].RBMultiInfo; ln_RbSets++;
                        }
                    }
                }
            }
            // pi_RbNos is set even when mixing was found, holding the sets counted before and
            // after the errors.
            pi_RbNos = ln_RbSets;
            return lb_Mixed;
        }

        private void Set_RbMultInfo()
        {
            // First pass: RBinfo 1 becomes -1, and each RB head (RBinfo 0 or 2..4) numbers itself
            // and the -1 units after it via Set_Rb4MultiIndex, addressed by its index field. Units
            // with other RBinfo values are not touched here and keep whatever RBMultiInfo they
            // already had.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 1) g_RbUnit[i].RBMultiInfo = -1;
                else if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                    Set_Rb4MultiIndex(g_RbUnit[i].index);
            }
            // Second pass: a positive id held by a single unit is reset to 0. Afterwards 0 marks a
            // lone RB and a positive id marks units sharing one.
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBMultiInfo > 0 && calc_SameRBMultiInfo(g_RbUnit[i].RBMultiInfo) == 1)
                    g_RbUnit[i].RBMultiInfo = 0;
            }
        }

        /// <summary>
        /// Counts units holding the given id; ids of zero or less always give 0.
        /// </summary>
        private int calc_SameRBMultiInfo(int pi_RBMultiInfo)
        {
            int ln_CalcNos = 0;
            if (pi_RBMultiInfo > 0)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                    if (g_RbUnit[i].RBMultiInfo == pi_RBMultiInfo) ln_CalcNos++;
            }
            return ln_CalcNos;
        }

        private void Set_Rb4MultiIndex(int pi_index)
        {
            if (g_RbUnit[pi_index].RBinfo == 0 || (g_RbUnit[pi_index].RBinfo >= 2 && g_RbUnit[pi_index].RBinfo <= 4))
            {
                // pi_index is used as a position in g_RbUnit. Ids are position+1, so they are
                // always positive and never clash with the 0 and -1 markers.
                int ln_sttIndex = pi_index + 1; int ln_prvNozzle = 0;
                for (int i = pi_index; i < g_RbUnit.Length; i++)
                {
                    if (i == pi_index) { g_RbUnit[i].RBMultiInfo = ln_sttIndex; ln_prvNozzle = g_RbUnit[i].NozzleNo; }
                    else
                    {
                        // Numbering stops at the first following unit whose RBinfo is not -1, i.e.
                        // the next head or other kind.
                        if (g_RbUnit[i].RBinfo != -1) break;
                        if (g_RbUnit[pi_index].RBinfo == 0) g_RbUnit[i].RBMultiInfo = ln_sttIndex;
                        else if (g_RbUnit[pi_index].RBinfo >= 2 && g_RbUnit[pi_index].RBinfo <= 4)
                        {
                            // For multi-port heads a change of NozzleNo starts a new id at that
                            // unit. Example: head at 4 (RBinfo 2, nozzle 1), then 5 nozzle 1, 6
                            // nozzle 2, 7 nozzle 2 gives ids 5,5,5,7,7 for positions 4..7.
                            if (ln_prvNozzle != g_RbUnit[i].NozzleNo) { ln_sttIndex = i + 1; ln_prvNozzle = g_RbUnit[i].NozzleNo; }
                            g_RbUnit[i].RBMultiInfo = ln_sttIndex;
                        }
                    }
                }
            }
        }

        private int serch_Avl_justRb(int pi_idx, int pi_RcGr)
        {
            // Walks group members up to and including pi_idx, keeping the position of the RB that
            // serves the latest member. A head serves itself; a -1 unit with nozzle 0 maps to the
            // group's first indoor; otherwise it maps to the first head with the same nozzle.
            // Other RBinfo values leave the result as it was; -1 means none found.
            int ln_avlIdx = -1;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)) ln_avlIdx = i;
                    else if (g_RbUnit[i].RBinfo == -1)
                    {
                        if (g_RbUnit[i].NozzleNo == 0) ln_avlIdx = getSameRCGrFstIndoorIndex(pi_RcGr);
                        else ln_avlIdx = serch_sameNozzle_FstRb(pi_RcGr, g_RbUnit[i].NozzleNo);
                    }
                    // If pi_idx is not a group member the loop runs to the end and the last
                    // member's result is returned.
                    if (i == pi_idx) break;
                }
            }
            return ln_avlIdx;
        }

        private int serch_sameNozzle_FstRb(int pi_RcGr, int pi_NzlNo)
        {
            // First group member that is an RB head (RBinfo 0 or 2..4) on the given nozzle, or -1.
            int ln_avlIdx = -1;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                        if (g_RbUnit[i].NozzleNo == pi_NzlNo) { ln_avlIdx = i; break; }
                }
            }
            return ln_avlIdx;
        }

        private int getSameRCGrNextIndoorIndex(int pi_Idx)
        {
            // Next position after pi_Idx in the same group, or -1. Group 0 or less always gives
            // -1.
            int ln_return = -1;
            if (g_IndrUnit[pi_Idx].RCGr > 0)
            {
                for (int i = pi_Idx + 1; i < g_dtViwIndr.Count; i++)
                    if (g_IndrUnit[pi_Idx].RCGr == g_IndrUnit[i].RCGr) { ln_return = i; break; }
            }
            return ln_return;
        }

        private int getSameNetworkNextIndoorIndex(int pi_Idx)
        {
            int ln_return = -1;
            // Same search as the group version, but by network index; 0 or less gives -1.
            if (g_IndrUnit[pi_Idx].NetW_Index > 0)
            {
                for (int i = pi_Idx + 1; i < g_dtViwIndr.Count; i++)
                    if (g_IndrUnit[pi_Idx].NetW_Index == g_IndrUnit[i].NetW_Index) { ln_return = i; break; }
            }
            return ln_return;
        }

        private int getSameRCGrFstIndoorIndex(int pi_RCGr)
        {
            // Unlike the next-member search this does not reject group 0, so it returns the first
            // unit whose RCGr equals the argument, whatever its value.
            int ln_return = -1;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
                if (g_IndrUnit[i].RCGr == pi_RCGr) { ln_return = i; break; }
            return ln_return;
        }

        public void Serch_Applicable_FstIndoor()
        {
            // Leaves g_AplFstIndrUnit null when no unit is clicked; otherwise it is the first
            // clicked unit in array order.
            g_AplFstIndrUnit = null;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked) { g_AplFstIndrUnit = g_IndrUnit[i]; break; }
            }
        }

        private int Serch_Applicable_IndoorNos()
        {
            int ln_return = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++)
                if (g_IndrUnit[i].IsClicked) ln_return++;
            return ln_return;
        }

        private int calc_IndoorMCA(int pi_sttIdx, out string ps_MCA)
        {
            // Greedily extends a circuit from pi_sttIdx, adding each eligible indoor while the
            // rounded MCA total stays within gd_MaxMCA and the leak-device count within
            // gi_LeakPWNos. The first unit that would exceed either limit ends the scan. Returns
            // the last unit that fit (0 if none) and its MCA total. Example: max 10 with MCA 4, 4,
            // 3 returns the second unit's position and "8.00".
            int ln_val = 2; ps_MCA = ""; double ld_TotMCA = 0d; int ln_TotNos = 0; int ln_Idx = 0;
            for (int i = pi_sttIdx; i < dtViwIndoor.Count; i++)
            {
                int ln_ChkNos = 0;
                // Future units and INDR_Type 30005 are skipped without ending the scan.
                if (STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["FutureFlag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30005)
                {
                    bool lb_Safety = false;
                    foreach (RcOptionUnit rc in g_OptionUnits[i])
                        if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve) { lb_Safety = true; break; }

                    // An IndrKind 1 unit is counted only when it has an expansion-kit or
                    // shut-valve option, and then only those options' MCA and counts apply.
                    if (lb_Safety || g_IndrUnit[i].IndrKind != 1)
                    {
                        // Type 30000 counts a fixed 2 leak devices; its safety options add MCA but
                        // no extra count.
                        if (STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) == 30000)
                        {
                            ln_ChkNos = 2;
                        }
                        else
                        {
                            if (g_IndrUnit[i].IndrKind != 1)
                                ln_ChkNos = DA.Get_Leakage_Nos(STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Model"].ToString()));
                            foreach (RcOptionUnit rc in g_OptionUnits[i])
                                if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve) ln_ChkNos++;
                        }

                        double ld_IntMCA = 0d;
                        if (g_IndrUnit[i].IndrKind != 1) ld_IntMCA += g_IndrUnit[i].MCA;
                        foreach (RcOptionUnit rc in g_OptionUnits[i])
                            if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve)
                                ld_IntMCA += getMCAValue(rc);

                        bool lb_ChkMCA = false, lb_ChkLeak = false;
                        // Both totals are compared after rounding to 2 decimals, so a sum exactly
                        // equal to the limit still fits.
                        if (Utils.RoundNumber(gd_MaxMCA, ln_val) < Utils.RoundNumber(ld_TotMCA + ld_IntMCA, ln_val)) break;
                        lb_ChkMCA = true;
                        if (gi_LeakPWNos < ln_TotNos + ln_ChkNos) break;
                        lb_ChkLeak = true;
                        // Reaching this line means both checks passed, so the flags are always
                        // true here.
                        if (lb_ChkMCA && lb_ChkLeak) { ln_Idx = i; ld_TotMCA += ld_IntMCA; ln_TotNos += ln_ChkNos; }
                    }
                }
            }
            ps_MCA = ld_TotMCA.ToString("0.00");
            return ln_Idx;
        }

        private int calc_IndoorMCA_Hr(int pi_sttIdx, double[] pd_RbMCA, int pi_prvItem, out string ps_MCA, out int pi_endItem, out int pi_Nos)
        {
            // Works like calc_IndoorMCA, but each position k offers two items in order: the indoor
            // (item 1), then its RB when pd_RbMCA[k] is positive (item 0). pi_endItem reports
            // which kind was last added, pi_Nos the leak total, and the return the position of
            // that last item.
            int ln_val = 2; ps_MCA = ""; double ld_TotMCA = 0d; int ln_TotNos = 0; int ln_Idx = 0; pi_endItem = 0;
            int ln_ChkItem = pi_prvItem; int ln_ChkNos = 0;

            for (int k = pi_sttIdx; k < dtViwIndoor.Count; k++)
            {
                ln_ChkNos = 0;
                // A non-zero pi_prvItem skips only the indoor at the start position, so the scan
                // resumes with that position's RB. ln_ChkItem is cleared right after the first
                // pass.
                if (ln_ChkItem == 0 && STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["FutureFlag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["INDR_Type"].ToString()) != 30005)
                {
                    bool lb_Safety = false;
                    foreach (RcOptionUnit rc in g_OptionUnits[k])
                        if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve) { lb_Safety = true; break; }

                    if (lb_Safety || g_IndrUnit[k].IndrKind != 1)
                    {
                        if (STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["INDR_Type"].ToString()) == 30000)
                        {
                            ln_ChkNos += 2;
                        }
                        else
                        {
                            if (g_IndrUnit[k].IndrKind != 1)
                                ln_ChkNos += DA.Get_Leakage_Nos(STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["INDR_Model"].ToString()));
                            foreach (RcOptionUnit rc in g_OptionUnits[k])
                                if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve) ln_ChkNos++;
                        }

                        double ld_IntMCA = 0d;
                        if (g_IndrUnit[k].IndrKind != 1) ld_IntMCA += g_IndrUnit[k].MCA;
                        foreach (RcOptionUnit rc in g_OptionUnits[k])
                            if (rc.R32SafeType == enm_R32Safe.ExpKit || rc.R32SafeType == enm_R32Safe.ShutValve)
                                ld_IntMCA += getMCAValue(rc);

                        bool lb_ChkMCA = false, lb_ChkLeak = false;
                        if (Utils.RoundNumber(gd_MaxMCA, ln_val) < Utils.RoundNumber(ld_TotMCA + ld_IntMCA, ln_val)) break;
                        lb_ChkMCA = true;
                        if (gi_LeakPWNos < ln_TotNos + ln_ChkNos) break;
                        lb_ChkLeak = true;
                        if (lb_ChkMCA && lb_ChkLeak) { ln_Idx = k; ld_TotMCA += ld_IntMCA; ln_TotNos += ln_ChkNos; pi_endItem = 1; }
                    }
                }
                ln_ChkItem = 0; ln_ChkNos = 0;
                if (pd_RbMCA[k] > 0d)
                {
                    // An RB adds leak devices by its kind: 4, 8 or 12 for RBinfo 2, 3 and 4, else
                    // 1.
                    switch (g_RbUnit[k].RBinfo) { case 2: ln_ChkNos += 4; break; case 3: ln_ChkNos += 8; break; case 4: ln_ChkNos += 12; break; default: ln_ChkNos++; break; }

                    double ld_IntMCA = pd_RbMCA[k];
                    bool lb_ChkMCA = false, lb_ChkLeak = false;
                    // Exceeding either limit on an RB ends the whole scan, just as it does for an
                    // indoor.
                    if (Utils.RoundNumber(gd_MaxMCA, ln_val) < Utils.RoundNumber(ld_TotMCA + ld_IntMCA, ln_val)) break;
                    lb_ChkMCA = true;
                    if (gi_LeakPWNos < ln_TotNos + ln_ChkNos) break;
                    lb_ChkLeak = true;
                    if (lb_ChkMCA && lb_ChkLeak) { ln_Idx = k; ld_TotMCA += ld_IntMCA; ln_TotNos += ln_ChkNos; pi_endItem = 0; }
                }
            }
            ps_MCA = ld_TotMCA.ToString("0.00"); int ln_rtVal = ln_Idx; pi_Nos = ln_TotNos;
            return ln_rtVal;
        }

        private int Search_LastAbrable_Indoor_RB(int pi_SttIdx, int pi_SttItem, double[] pd_RbMCA, out int pi_ablItem)
        {
            // Searches backward for the last item that can end a circuit, returning its position
            // and, in pi_ablItem, 1 for an indoor or 0 for an RB. With pi_SttItem 1 the start
            // indoor itself is taken if it is current and not IndrKind 1; that check does not
            // exclude type 30005.
            int ln_ablIdx = 0; pi_ablItem = 0; bool lb_loopBrk = false; int ln_chkIdx = pi_SttIdx;

            if (pi_SttItem - 1 == 0 && STC_GLB.Cnvrt_int(0, dtViwIndoor[pi_SttIdx]["FutureFlag"].ToString()) == 0 && g_IndrUnit[pi_SttIdx].IndrKind != 1)
            { ln_ablIdx = pi_SttIdx; pi_ablItem = 1; lb_loopBrk = true; }

            if (!lb_loopBrk)
            {
                // Every listed case steps back one position, so the backward scan starts at
                // pi_SttIdx unchanged only for the last row with an item other than 0 or 1.
                if (pi_SttIdx != dtViwIndoor.Count - 1) ln_chkIdx = pi_SttIdx - 1;
                else if (pi_SttItem == 0) ln_chkIdx = pi_SttIdx - 1;
                else if (pi_SttItem == 1) ln_chkIdx = pi_SttIdx - 1;

                // At each position the RB is tried before the indoor. From position 0 the start is
                // -1 and the loop does not run.
                for (int k = ln_chkIdx; k >= 0; k--)
                {
                    if (pd_RbMCA[k] > 0d) { ln_ablIdx = k; pi_ablItem = 0; lb_loopBrk = true; break; }
                    else
                    {
                        if (STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["FutureFlag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["INDR_Type"].ToString()) != 30005 && g_IndrUnit[k].IndrKind != 1)
                        { ln_ablIdx = k; pi_ablItem = 1; lb_loopBrk = true; break; }
                    }
                }
            }
            // With nothing found both results fall back to 0, the same values as a real hit on
            // position 0's RB.
            if (!lb_loopBrk) { ln_ablIdx = 0; pi_ablItem = 0; }
            return ln_ablIdx;
        }

        private int Search_StartAbrable_Indoor_RB(int pi_SttIdx, int pi_SttItem, double[] pd_RbMCA, out int pi_ablItem)
        {
            // Searches forward for the item where the next circuit starts. The item uses the form
            // calc_IndoorMCA_Hr takes as pi_prvItem: 0 means begin with the indoor, 1 means skip
            // it and begin with that position's RB.
            int ln_ablIdx = 0; pi_ablItem = 0; bool lb_loopBrk = false;

            // With pi_SttItem 1 and an RB at the start position, the next circuit begins at that
            // RB.
            if (pi_SttItem - 1 == 0 && pd_RbMCA[pi_SttIdx] > 0d) { ln_ablIdx = pi_SttIdx; pi_ablItem = 1; lb_loopBrk = true; }

            if (!lb_loopBrk)
            {
                // At each later position the current non-IndrKind-1 indoor is preferred over the
                // RB; type 30005 is not excluded here. No hit falls back to position 0, item 0.
                for (int k = pi_SttIdx + 1; k < dtViwIndoor.Count; k++)
                {
                    if (STC_GLB.Cnvrt_int(0, dtViwIndoor[k]["FutureFlag"].ToString()) == 0 && g_IndrUnit[k].IndrKind != 1)
                    { ln_ablIdx = k; pi_ablItem = 0; lb_loopBrk = true; break; }
                    else
                    {
                        if (pd_RbMCA[k] > 0d) { ln_ablIdx = k; pi_ablItem = 1; lb_loopBrk = true; break; }
                    }
                }
            }
            if (!lb_loopBrk) { ln_ablIdx = 0; pi_ablItem = 0; }
            return ln_ablIdx;
        }

        private double[] get_RbMCAs(out string[] ps_Breakers)
        {
            // Builds per-position RB MCA and breaker arrays sized to the indoor list. Only RB
            // heads (RBinfo 0 or 2..4) with RbModel above 0 and a matching master row get values;
            // all others stay 0 and "". That lets callers treat pd_RbMCA[k] > 0 as "an RB sits
            // here".
            double[] ld_RbMCAs = new double[dtViwIndoor.Count]; ps_Breakers = new string[dtViwIndoor.Count];
            double ld_RbMCA = 0d; string ls_Breaker = "";
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                ld_RbMCA = 0; ls_Breaker = "";
                if (g_RbUnit[i].RBinfo == 0 || (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4))
                {
                    if (g_RbUnit[i].RbModel > 0)
                    {
                        int ln_Ports = 1;
                        // Single RBs use 1 port; multi-port heads take the port count for their
                        // RBinfo. The lookup also uses series, outdoor type, the capacity at this
                        // position and the shut-off-valve flag.
                        if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4) ln_Ports = CM.Get_RbMulti_PortNos(g_RbUnit[i].RBinfo);
                        DataTable dt_RbUnit = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), ln_Ports, gd_Rbcapa[i], Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                        if (dt_RbUnit.Rows.Count > 0)
                        {
                            ld_RbMCA = STC_GLB.Cnvrt_Double(dt_RbUnit.Rows[0]["MCA"].ToString());
                            ls_Breaker = dt_RbUnit.Rows[0]["Breaker"].ToString();
                        }
                    }
                }
                ld_RbMCAs[i] = ld_RbMCA; ps_Breakers[i] = ls_Breaker;
            }
            return ld_RbMCAs;
        }

        private double Calc_IndoorSumMCA()
        {
            // Plain sum of every unit's MCA, with none of the future, type or IndrKind filters the
            // circuit methods apply.
            double ld_rtMCA = 0;
            for (int i = 0; i < dtViwIndoor.Count; i++) ld_rtMCA += g_IndrUnit[i].MCA;
            return ld_rtMCA;
        }
    }
}

/*
 * Sorts indoor units into Rb runs and RC groups, and splits a list of indoor units into
 * consecutive spans limited by gd_MaxMCA and gi_LeakPWNos. Set_RbMultInfo fills each g_RbUnit
 * entry's RBMultiInfo by calling Set_Rb4MultiIndex on units with RBinfo 0 or 2, then clears ids
 * that only one unit carries. The search helpers read g_IndrUnit and g_RbUnit side by side at the
 * same index, with RCGr choosing the group. calc_IndoorMCA and calc_IndoorMCA_Hr walk dtViwIndoor
 * rows from a start index and return where a span ends. get_RbMCAs builds the per-row Rb MCA array
 * that calc_IndoorMCA_Hr takes as pd_RbMCA.
 */
using System.Data;
using System.Windows.Forms;

using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Assigns RBMultiInfo in two passes. RBinfo 1 gets -1, RBinfo 0 or 2 starts a run through
        /// Set_Rb4MultiIndex, and RBinfo -1 units are labelled only by the run that comes before
        /// them. The uniqueness pass must come second, because an id can only be known to be single
        /// once every run has been labelled.
        /// </summary>
        private void Set_RbMultInfo()
        {
            for (int ix = 0; ix < g_RbUnit.Length; ix++)
            {
                if (g_RbUnit[ix].RBinfo == 1)
                {
                    g_RbUnit[ix].RBMultiInfo = -1;
                }
                else if (g_RbUnit[ix].RBinfo == 0 || g_RbUnit[ix].RBinfo == 2)
                {
                    // Passes the unit's own index field, so the run is labelled from the position
                    // that field holds.
                    Set_Rb4MultiIndex(g_RbUnit[ix].index);
                }
            }

            for (int ix = 0; ix < g_RbUnit.Length; ix++)
            {
                if (g_RbUnit[ix].RBMultiInfo > 0)
                {
                    // A positive id carried by exactly one unit (a count of 1 is the unit itself)
                    // is reset to 0, so only runs of two or more units keep a shared id.
                    if (calc_SameRBMultiInfo(g_RbUnit[ix].RBMultiInfo) == 1)
                    {
                        g_RbUnit[ix].RBMultiInfo = 0;
                    }
                }
            }

        }

        /// <summary>
        /// Counts units whose RBMultiInfo equals the given id. Ids of zero or below return 0
        /// without scanning.
        /// </summary>
        private int calc_SameRBMultiInfo(int pi_RBMultiInfo)
        {
            int iret = 0;
            if (pi_RBMultiInfo > 0)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBMultiInfo == pi_RBMultiInfo)
                    {
                        iret++;
                    }
                }
            }
            return iret;
        }

        /// <summary>
        /// Labels the unit at pi_index and the consecutive RBinfo -1 units after it, and stops at
        /// the first unit with any other RBinfo. Ids are an index plus 1, so they start at 1 and
        /// never clash with 0 or -1. With RBinfo 0 every follower shares the starting id. With
        /// RBinfo 2 a change of NozzleNo starts a new id at that follower's index plus 1.
        /// </summary>
        private void Set_Rb4MultiIndex(int pi_index)
        {
            if (g_RbUnit[pi_index].RBinfo == 0 || g_RbUnit[pi_index].RBinfo == 2)
            {
                int iRbidx = pi_index + 1;
                int iRbidx_nzl = 0;
                for (int ix = pi_index; ix < g_RbUnit.Length; ix++)
                {
                    if (ix == pi_index)
                    {
                        g_RbUnit[ix].RBMultiInfo = iRbidx;
                        iRbidx_nzl = g_RbUnit[ix].NozzleNo;
                    }
                    else
                    {
                        if (g_RbUnit[ix].RBinfo == -1)
                        {
                            if (g_RbUnit[pi_index].RBinfo == 0)
                            {
                                g_RbUnit[ix].RBMultiInfo = iRbidx;
                            }
                            else if (g_RbUnit[pi_index].RBinfo == 2)
                            {
                                if (iRbidx_nzl != g_RbUnit[ix].NozzleNo)
                                {
                                    // Example: start 3 with RBinfo 2 and nozzle 1, then followers
                                    // 4 (nozzle 1), 5 and 6 (nozzle 2), then unit 7 with RBinfo 0.
                                    // The ids come out as 4, 4, 6, 6, and the walk stops before 7.
                                    iRbidx = ix + 1;
                                    iRbidx_nzl = g_RbUnit[ix].NozzleNo;
                                }
                                g_RbUnit[ix].RBMultiInfo = iRbidx;
                            }
                            continue;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks the units of group pi_RcGr up to and including pi_idx, and returns the Rb unit
        /// that the last of them resolves to. A unit with RBinfo 0 or 2 resolves to itself. A
        /// RBinfo -1 unit with NozzleNo 0 resolves to the group's first unit. Any other RBinfo -1
        /// unit resolves to the group's first unit with the same nozzle. Units with other RBinfo
        /// values keep the previous result, and -1 is returned when nothing resolves.
        /// </summary>
        private int serch_Avl_justRb(int pi_idx, int pi_RcGr)
        {
            int ret = -1;
            for (int idx = 0; idx < dtViwIndoor.Count; idx++)
            {
                if (g_IndrUnit[idx].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[idx].RBinfo == 0
                     || g_RbUnit[idx].RBinfo == 2)
                    {
                        ret = idx;
                    }
                    else if (g_RbUnit[idx].RBinfo == -1)
                    {
                        if (g_RbUnit[idx].NozzleNo == 0)
                        {
                            ret = getSameRCGrFstIndoorIndex(pi_RcGr);
                        }
                        else
                        {
                            ret = serch_sameNozzle_FstRb(pi_RcGr, g_RbUnit[idx].NozzleNo);
                        }


                    }

                    // The stop is checked only inside the group test, so a pi_idx that is not in
                    // the group lets the scan run through every row.
                    if (idx == pi_idx)
                    {
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Returns the first unit in the group whose RBinfo is -1 or 2 and whose NozzleNo matches,
        /// or -1 when there is none.
        /// </summary>
        private int serch_sameNozzle_FstRb(int pi_RcGr, int pi_NzlNo)
        {
            int ret = -1;
            for (int idx = 0; idx < dtViwIndoor.Count; idx++)
            {
                if (g_IndrUnit[idx].RCGr == pi_RcGr)
                {
                    if (g_RbUnit[idx].RBinfo == -1
                        || g_RbUnit[idx].RBinfo == 2)
                    {
                        if (g_RbUnit[idx].NozzleNo == pi_NzlNo)
                        {
                            ret = idx;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the next unit after pi_Idx in the same RC group. It returns -1 when there is
        /// none, or when the unit's RCGr is 0 or below. draw_eachWiring follows these links to
        /// chain a group's units.
        /// </summary>
        private int getSameRCGrNextIndoorIndex(int pi_Idx)
        {
            int iret = -1;
            if (g_IndrUnit[pi_Idx].RCGr > 0)
            {
                for(int idx = pi_Idx + 1; idx < g_dtViwIndr.Count; idx++)
                {
                    if (g_IndrUnit[pi_Idx].RCGr == g_IndrUnit[idx].RCGr)
                    {
                        iret = idx;
                        break;
                    }
                }
            }
            return iret;
        }
        /// <summary>
        /// Returns the first unit whose RCGr matches, or -1. No positive check is applied here, so
        /// 0 matches the first unit whose RCGr is 0.
        /// </summary>
        private int getSameRCGrFstIndoorIndex(int pi_RCGr)
        {
            int iret = -1;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_RCGr)
                {
                    iret = i;
                    break;
                }
            }
            return iret;
        }

        /// <summary>
        /// Leaves g_AplFstIndrUnit null when no unit is clicked; otherwise it holds the first
        /// clicked unit in array order.
        /// </summary>
        public void Serch_Applicable_FstIndoor()
        {
            g_AplFstIndrUnit = null;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked == true)
                {
                    g_AplFstIndrUnit = g_IndrUnit[i];
                    return;
                }
            }
        }

        private int Serch_Applicable_IndoorNos()
        {
            int ret = 0;
            for (int i = 0; i < g_IndrUnit.Length; i++ )
            {
                if (g_IndrUnit[i].IsClicked == true)
                {
                    ret++;
                }
            }
            return ret;
        }

        /// <summary>
        /// Walks from pi_sttIdx over rows whose FutureFlag is 0. Each row adds its unit's MCA and a
        /// point count: 2 for INDR_Type 30000, otherwise DA.Get_Leakage_Nos for the model. Returns
        /// the last index that fits, with the MCA sum formatted into ps_MCA. Rows with a nonzero
        /// FutureFlag are skipped without ending the span.
        /// </summary>
        private int calc_IndoorMCA(int pi_sttIdx, out string ps_MCA)
        {
            int ret;

            int idec = 2;

            ps_MCA = "";

            double dMCA = 0;
            double bdMCA = 0;

            int Pt_Lk = 0;
            int i_bk = 0;
            int i_bk2 = 0;

            int itmp;

            for (int idx = pi_sttIdx; idx < dtViwIndoor.Count; idx++)
            {
                itmp = 1;

                if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["FutureFlag"].ToString()) == 0)
                {
                    i_bk2 = idx;

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["INDR_Type"].ToString()) == 30000)
                    {
                        itmp = 2;
                    }
                    else
                    {
                        itmp = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["INDR_Model"].ToString()));
                    }


                    Pt_Lk += itmp;

                    bdMCA = dMCA;
                    dMCA += g_IndrUnit[idx].MCA;


                    // The limit is compared after rounding to two decimals, so a sum that exceeds
                    // gd_MaxMCA only in the third decimal still fits.
                    if (Utils.RoundNumber(dMCA, idec) > gd_MaxMCA)
                    {
                        i_bk = idx;
                        break;
                    }

                    if (Pt_Lk == gi_LeakPWNos)
                    {
                        i_bk = idx;
                        break;
                    }

                    // Looks ahead one row. If the next unit's points would pass gi_LeakPWNos, the
                    // span closes here, and Pt_Lk is pinned to the limit so the result is treated
                    // as a full span. The lookahead reads the next row whatever its FutureFlag is.
                    if (idx < dtViwIndoor.Count - 1)
                    {
                        int inxt = 0;
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx + 1]["INDR_Type"].ToString()) == 30000)
                        {
                            inxt = 2;
                        }
                        else
                        {
                            inxt = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx + 1]["INDR_Model"].ToString()));
                        }
                        if (Pt_Lk + inxt > gi_LeakPWNos)
                        {
                            Pt_Lk = gi_LeakPWNos;
                            i_bk = idx;
                            break;
                        }
                    }
                }
            }

            // There are three outcomes. If the point limit is reached within the MCA limit, the
            // result is the breaking index and the full sum. If the MCA overflows, the result is
            // the index before the overflowing unit with the sum before it. Otherwise the rows ran
            // out, and the last counted index is returned. Example: gd_MaxMCA is 10, the point
            // limit is not reached, and MCAs from index 5 are 4, 4, 4. The sum hits 12 at index 7,
            // so the result is 6 with "8.00". With no counted row, the result is 0 with "0.00".
            if(Pt_Lk == gi_LeakPWNos && Utils.RoundNumber(dMCA, idec) <= gd_MaxMCA)
            {
                ret = i_bk;
                ps_MCA = dMCA.ToString("0.00");
            }
            else if (Utils.RoundNumber(dMCA, idec) > gd_MaxMCA)
            {
                ret = i_bk;
                ps_MCA = bdMCA.ToString("0.00");
                ret--;
            }
            else
            {
                ret = i_bk2;
                ps_MCA = dMCA.ToString("0.00");
            }
            

            return ret;
        }


        /// <summary>
        /// Works like calc_IndoorMCA, but each index offers two items in order. First comes the
        /// indoor unit, if its FutureFlag is 0, then its Rb entry from pd_RbMCA, if above 0. An
        /// indoor unit adds max(1, Get_Leakage_Nos) points, or 2 for INDR_Type 30000, and each Rb
        /// entry adds one point. pi_Nos counts accepted items. pi_endItem is 1 when the last
        /// accepted item is an indoor unit and 0 when it is an Rb entry.
        /// </summary>
        private int calc_IndoorMCA_Hr(int pi_sttIdx,double[] pd_RbMCA,int pi_prvItem,out string ps_MCA,out int pi_endItem, out int pi_Nos)
        {
            int idec = 2;

            ps_MCA = "";

            double dMCA = 0;
            double bdMCA = 0;

            int cnt = 0;
            int Pt_Lk = 0;
            int i_bk2 = 0;

            pi_endItem = 0;

            // A nonzero pi_prvItem skips only the indoor item at pi_sttIdx, so the walk starts
            // with that index's Rb entry. iLg is cleared after the first index.
            int iLg = pi_prvItem;

            int ip = 0;
            int ip2 = 0;

            for (int idx = pi_sttIdx; idx < dtViwIndoor.Count; idx++)
            {
                if (iLg == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["FutureFlag"].ToString()) == 0)
                {
                    i_bk2 = idx;
                    cnt++;
                    Pt_Lk++;

                    int itmp = 0;

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["INDR_Type"].ToString()) == 30000)
                    {
                        Pt_Lk++;
                    }
                    else
                    {
                        itmp = DA.Get_Leakage_Nos(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[idx]["INDR_Model"].ToString()));
                        itmp--;
                        if (itmp > 0)
                        {
                            Pt_Lk += itmp;
                        }
                    }


                    bdMCA = dMCA;
                    dMCA += g_IndrUnit[idx].MCA;


                    if (Utils.RoundNumber(dMCA, idec) > gd_MaxMCA)
                    {
                        // An indoor unit that overflows MCA, or jumps past the point limit, ends
                        // the span at the previous index. ip2 = 2 marks that this last item must
                        // be dropped from the count and the sum.
                        ip = idx - 1;
                        ip2 = 2;
                        break;
                    }

                    if (Pt_Lk == gi_LeakPWNos)
                    {
                        ip = idx;
                        pi_endItem = 1;
                        ip2 = 1;
                        break;
                    }
                    else if (Pt_Lk > gi_LeakPWNos)
                    {
                        ip = idx - 1;
                        ip2 = 2;
                        break;
                    }

                    pi_endItem = 1;
                }

                iLg = 0;

                if (pd_RbMCA[idx] > 0)
                {
                    i_bk2 = idx;
                    cnt++;
                    Pt_Lk++;

                    bdMCA = dMCA;
                    dMCA += pd_RbMCA[idx];

                    // An overflowing Rb entry sets ip to this same index, which comes after this
                    // index's indoor item in the walk order.
                    if (Utils.RoundNumber(dMCA, idec) > gd_MaxMCA)
                    {
                        ip = idx;
                        ip2 = 2;
                        break;
                    }

                    // No above-limit test is needed here: an Rb entry adds exactly one point, and
                    // the indoor branch has already stopped on anything over the limit.
                    if (Pt_Lk == gi_LeakPWNos)
                    {
                        ip = idx;
                        pi_endItem = 0;
                        ip2 = 1;
                        break;
                    }

                    pi_endItem = 0;
                }


            }

            // The value of ip2 picks the result. 1 means the limit was hit exactly, so the full
            // sum is used. 2 means overflow, so the sum before the last item is used and cnt drops
            // that item. 0 means the rows ran out, and ip becomes the last index that had an
            // accepted item.
            if (ip2 == 1)
            {
                ps_MCA = dMCA.ToString("0.00");
            }
            else if (ip2 == 2)
            {
                ps_MCA = bdMCA.ToString("0.00");
                cnt--;
            }
            else
            {
                ps_MCA = dMCA.ToString("0.00");
                ip = i_bk2;
            }
            
            pi_Nos = cnt;

            return ip;
        }

        /// <summary>
        /// Builds arrays with one slot per dtViwIndoor row. A unit with RBinfo 0 or 2 and a
        /// positive RbModel is looked up in the Rb master by series, outdoor type, icst (1 for
        /// RBinfo 0, 4 for RBinfo 2) and gd_Rbcapa. MCA and Breaker are then taken from the first
        /// row found. Every other index, and any lookup with no rows, gets 0 and an empty string,
        /// which calc_IndoorMCA_Hr skips as no Rb entry.
        /// </summary>
        private double[] get_RbMCAs(out string[] ps_Breakers)
        {
            double[] pd_RbMCA = new double[dtViwIndoor.Count];
            ps_Breakers = new string[dtViwIndoor.Count];

            double tmp_mca = 0;
            string tmp_bkr = "";
            for (int i = 0; i < dtViwIndoor.Count; i++ )
            {
                tmp_mca = 0;
                tmp_bkr = "";
                if (g_RbUnit[i].RBinfo == 0
                 || g_RbUnit[i].RBinfo == 2)
                {
                    if (g_RbUnit[i].RbModel > 0)
                    {
                        int icst = 1;
                        if (g_RbUnit[i].RBinfo == 2)
                        {
                            icst = 4;
                        }
                        DataTable mdt_Rb = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), icst, gd_Rbcapa[i]);
                        if (mdt_Rb.Rows.Count > 0)
                        {
                            tmp_mca = ClsSTC_GLB.STC_GLB.Cnvrt_Double(mdt_Rb.Rows[0]["MCA"].ToString());
                            tmp_bkr = mdt_Rb.Rows[0]["Breaker"].ToString();
                        }
                    }
                }
                pd_RbMCA[i] = tmp_mca;
                ps_Breakers[i] = tmp_bkr;
            }

            return pd_RbMCA;
        }

        /// <summary>
        /// Sums MCA over every row, including rows with a nonzero FutureFlag, which the span
        /// searches skip.
        /// </summary>
        private double Calc_IndoorSumMCA()
        {
            double iret = 0;
            for (int ix = 0; ix < dtViwIndoor.Count; ix++)
            {
                iret += g_IndrUnit[ix].MCA;
            }
            return iret;
        }

    }
}

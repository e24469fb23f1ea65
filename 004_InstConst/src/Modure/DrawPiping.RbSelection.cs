using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;
using TKFP;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        #region HeaderMake
            #region 配管径

            /// <summary>
            /// ヘッダー配管径作成 at 冷/暖/空
            /// </summary>
            /// <param name="pi_idx"></param>
            /// <param name="sumModelCD"></param>
            /// <param name="pd_discCapa"></param>
            /// <returns></returns>
            public _PipeDia Make_Header_PipeDia_Hr(int pi_idx, double sumModelCD, double pd_discCapa)
            {               
                // hrType picks the diameter table (0 for the return-vent branch, 1 for
                // suction-vent). iRegAble is passed to the header model lookup and also steers
                // discharge handling: 3 lets the discharge diameter be looked up again and
                // overridden, and 2 blanks it at the end.
                int iSubPipe, hrType;
                int iRegAble;

                // HdrInfo of the indoor unit at pi_idx is only used as the first argument of
                // CM.get_HeaderModel_Hr.
                iSubPipe = g_IndrUnit[pi_idx].HdrInfo;
                hrType = 0;
                iRegAble = 0;

                // The return-vent branch applies when the header stage lies below the RB's current
                // stage. Its iRegAble comes from Howmany_Piping for that header stage. Otherwise
                // it is fixed at 2, so the discharge diameter always ends up empty.
                if (g_IndrUnit[pi_idx].HeaderDan < g_RbUnit[pi_idx].CurrentDan)
                {   //リターンベント
                    hrType = 0;
                    iRegAble = Howmany_Piping(g_IndrUnit[pi_idx], g_IndrUnit[pi_idx].HeaderDan);
                }
                else
                {   //サクションベント
                    hrType = 1;
                    iRegAble = 2;
                }

                _PipeDia uq_PipeDia;
                uq_PipeDia = new _PipeDia();

                // SP_Model is filled before the table lookup. If the lookup returns no rows, the
                // caller still gets the model with the diameter fields left at their defaults.
                uq_PipeDia.SP_Model = CM.get_HeaderModel_Hr(iSubPipe, sumModelCD, iRegAble);

                //Mcase2017's series
                int iOutdrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());

                // Both tables are keyed by series, summed capacity and outdoor type. Only row 0 is
                // read.
                DataTable dt;
                if (hrType == 0)
                {   //リターンベント
                   dt= ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, sumModelCD, iOutdrType);
                }
                else
                {   //サクションベント
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, sumModelCD, iOutdrType);
                }
                if (dt.Rows.Count > 0)
                {                   
                    // The rounded numeric values serve only for the comparisons against the
                    // Utils.pd_PipeB* limits below. The returned diameters are the raw column
                    // strings. The local decimal separator is normalised before parsing, and
                    // values are rounded to 2 places.
                    double iGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2); 
                    double iLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())),2);
                    double iDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())),2); 
                    string SstrPipeGas  = dt.Rows[0]["PPDia_Gas"].ToString();
                    string SstrPipeLiq  = dt.Rows[0]["PPDia_Liquid"].ToString();
                    string SstrPiepDsc  = dt.Rows[0]["PPDia_Dsc"].ToString();
                    // The *_ft columns hold a second set of diameter strings, used when the Piping
                    // preference is 1.
                    string SstrPipeGasX = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    string SstrPipeLiqX = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    string SstrPiepDscX = dt.Rows[0]["PPDia_Dsc_ft"].ToString();

                    //ヘッダー部には２馬力以上の吐出管を意識する必要ない
                    if (iRegAble == 3 && sumModelCD != pd_discCapa)
                    {
                        // Gas and liquid stay sized by sumModelCD, but the discharge is sized by
                        // pd_discCapa from the C table. If that second lookup is empty, the
                        // discharge from the first row is kept.
                        dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discCapa, iOutdrType);
                        if (dt.Rows.Count > 0)
                        {
                            iDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);
                            SstrPiepDsc = dt.Rows[0]["PPDia_Dsc"].ToString();                                 
                            SstrPiepDscX = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                        }
                    }

                    // Flags are indexed gas, liquid, discharge. A flag is set when the table
                    // diameter exceeds the matching Utils.pd_PipeB* limit, and its Utils.ps_PipeB*
                    // string then replaces it. Example: with limit 22.22 and a table gas of 28.58,
                    // abChanged[0] becomes true.
                    bool[] abChanged = new bool[3];
                    if (Utils.pd_PipeBGas < iGas) abChanged[0] = true;
                    if (Utils.pd_PipeBLiquid < iLiquid) abChanged[1] = true;

                    // The discharge limit only matters in the three-pipe case (iRegAble 3).
                    if (iRegAble == 3 && Utils.pd_PipeBDsc < iDsc) abChanged[2] = true;

                    //2017.03.27 いずれかのCH接続があれば、柔軟対応。（暖房除く）
                    if (IsConnectHeaderatDraw())
                    {
                        // When IsConnectHeaderatDraw is true, the limit strings are used
                        // regardless of the comparisons above. The discharge is still only forced
                        // in the iRegAble 3 case.
                        abChanged[0] = true;
                        abChanged[1] = true;
                        if (iRegAble == 3) abChanged[2] = true;
                    }


                    // The Piping value in row 0 of the preference table chooses the unit set: 1
                    // selects the *_ft columns and ps_*_ft strings, anything else the metric
                    // strings.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    {
                        uq_PipeDia.Dia_Liquid   = SstrPipeLiqX;
                        uq_PipeDia.Dia_Gas      = SstrPipeGasX;
                        uq_PipeDia.Dia_Discharge= SstrPiepDscX;

                        if (abChanged[1]) uq_PipeDia.Dia_Liquid     = Utils.ps_PipeBLiquid_ft;
                        if (abChanged[0]) uq_PipeDia.Dia_Gas        = Utils.ps_PipeBGas_ft;
                        if (abChanged[2]) uq_PipeDia.Dia_Discharge  = Utils.ps_PipeBDsc_ft;

                        // Blanking runs after the overrides, so with iRegAble 2 an overridden
                        // discharge is cleared as well.
                        if (iRegAble == 2) uq_PipeDia.Dia_Discharge = "";
                    }
                    else
                    {
                        // Only the metric strings pass through ConvertLocalDecimalSeparator; the
                        // *_ft strings are assigned as stored.
                        uq_PipeDia.Dia_Liquid   = Utils.ConvertLocalDecimalSeparator(SstrPipeLiq);
                        uq_PipeDia.Dia_Gas      = Utils.ConvertLocalDecimalSeparator(SstrPipeGas);
                        uq_PipeDia.Dia_Discharge= Utils.ConvertLocalDecimalSeparator(SstrPiepDsc);

                        if (abChanged[1]) uq_PipeDia.Dia_Liquid     = Utils.ps_PipeBLiquid;
                        if (abChanged[0]) uq_PipeDia.Dia_Gas        = Utils.ps_PipeBGas;
                        if (abChanged[2]) uq_PipeDia.Dia_Discharge  = Utils.ps_PipeBDsc;

                        if (iRegAble == 2) uq_PipeDia.Dia_Discharge = "";
                    }
                }
 
                return uq_PipeDia;
            }

            #endregion

        #endregion

        #region Serch

            /// <summary>
            /// clear selection list
            /// </summary>
            public void ClearBitmap()
            {
                // Paints the whole g_Bitmap white through _g. Anything drawn on it before is lost.
                _g.FillRectangle(g_WhiteBrush, 0, 0, g_Bitmap.Width, g_Bitmap.Height);
            }
                        
            /// <summary>
            /// With pi_Kind 0, returns true when the stored index of unit pi_idx is below the row
            /// count of g_dtViwIndr. For any other kind, returns true when some earlier unit
            /// (0..pi_idx-1) has a smaller stored index. For pi_idx 0 that loop is empty and the
            /// result is false.
            /// </summary>
            private bool IsExistIndoor(int pi_Kind, int pi_idx)
            {
                bool flg = false;

                if (pi_Kind == 0)
                {
                    if (g_IndrUnit[pi_idx].index < g_dtViwIndr.Count)
                    {
                        flg = true;
                    }
                }
                else
                {
                    for (int i = 0; i < pi_idx; i++)
                    {
                        if (g_IndrUnit[i].index < g_IndrUnit[pi_idx].index)
                        {
                            flg = true;
                            break;
                        }
                    }
                }

                return flg;
            }
            
            

            /// <summary>
            /// current, selected rb nos
            /// </summary>
            /// <param name="pi_invalidRbnos">selectedRB nos include HP_Changer</param>
            /// <returns>HP_Changer以外のRB</returns>
            public int Serch_selected_RbNos(out int pi_invalidRbnos)
            {
                // Counts the run that starts at the first clicked unit. After it, unclicked units
                // with RBinfo < 0 (rows already merged under a preceding RB) join the run and are
                // also counted in pi_invalidRbnos. The walk ends at the first unclicked unit with
                // RBinfo >= 0. Example: clicked 2 and 3, unit 4 unclicked with RBinfo -1, unit 5
                // with RBinfo 0 gives 3 with 1 invalid, and unit 4 as the last.
                int iCount = 0;
                pi_invalidRbnos = 0;

                // A null array returns 0 without touching the g_Apl* fields or gi_AplIndrNos.
                if (g_RbUnit == null) return iCount;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].IsClicked)
                    {
                        // mcase 2276 HP_chnager can be drag-select multi.
                        if (iCount == 0)
                        {
                            // The first member is recorded once. The last member is overwritten by
                            // every counted unit, clicked or not.
                            g_AplFstRbUnit = g_RbUnit[i];
                            g_AplFstIndrUnit = g_IndrUnit[i];
                        }
                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                    }
                    else if (iCount != 0)
                    {
                        if (g_RbUnit[i].RBinfo >= 0) break;

                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                        pi_invalidRbnos++;
                    }
                }

                // gi_AplIndrNos keeps the run length for other methods, including the invalid
                // followers.
                gi_AplIndrNos = iCount;

                return iCount;
            }


            /// <summary>
            /// Current By Current
            /// </summary>
            /// <param name="pi_invalidRbnos">DP,DT,BC... Excluding nos</param>
            /// <returns>All selected Rb nos</returns>
            public int Serch_Applicable_RbNos(out int pi_invalidRbnos)
            {
                // Same run walk as Serch_selected_RbNos, but every clicked unit must share the
                // first one's CurrentDan. Merged followers (RBinfo < 0) are not checked for stage.
                int iCount = 0;
                pi_invalidRbnos = 0;
                if (g_RbUnit == null) return iCount;

                // -1 is only a placeholder. It is replaced by the first clicked unit's stage
                // before any comparison.
                int iCurDan = -1;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].IsClicked)
                    {
                        if (iCount == 0)
                        {
                            g_AplFstRbUnit = g_RbUnit[i];

                            iCurDan = g_RbUnit[i].CurrentDan;
                            g_AplFstIndrUnit = g_IndrUnit[i];
                        }

                        if (iCurDan != g_RbUnit[i].CurrentDan)
                        {
                            // On a stage mismatch the result becomes 0. g_AplFst* and any
                            // pi_invalidRbnos already counted are left as they were, and
                            // gi_AplIndrNos is set to 0.
                            iCount = 0;
                            break;
                        }

                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                    }
                    else if (iCount != 0)
                    {
                        if (g_RbUnit[i].RBinfo >= 0) break;

                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                        pi_invalidRbnos++;
                    }
                }

                gi_AplIndrNos = iCount;

                return iCount;
            }


            /// <summary>
            /// Kind By Kind
            /// </summary>
            /// <param name="pi_Rbkind"></param>
            /// <param name="pi_invalidRbnos"></param>
            /// <returns></returns>
            public int Serch_Applicable_dittoRbNos(int pi_Rbkind, out int pi_invalidRbnos)
            {
                // Adds a kind filter to Serch_Applicable_RbNos. pi_Rbkind 0 accepts RBinfo 0 or 1,
                // 1 accepts only 0, 2 accepts only 1, and any other value accepts only RBinfo 2.
                // The first clicked unit that fails the kind or stage check makes the whole result
                // 0.
                int iCount = 0;
                pi_invalidRbnos = 0;
                if (g_RbUnit == null) return iCount;

                int iCurDan = -1;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].IsClicked)
                    {
                        if (iCount == 0)
                        {
                            g_AplFstRbUnit = g_RbUnit[i];

                            iCurDan = g_RbUnit[i].CurrentDan;
                            g_AplFstIndrUnit = g_IndrUnit[i];
                        }

                        if (pi_Rbkind == 0)
                        {
                            if (!(g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 1))
                            {
                                iCount = 0;
                                break;
                            }
                        }
                        else if (pi_Rbkind == 1)
                        {
                            if (!(g_RbUnit[i].RBinfo == 0))
                            {
                                iCount = 0;
                                break;
                            }
                        }
                        else if (pi_Rbkind == 2)
                        {
                            if (!(g_RbUnit[i].RBinfo == 1))
                            {
                                iCount = 0;
                                break;
                            }
                        }
                        else if (g_RbUnit[i].RBinfo != 2)
                        {
                            iCount = 0;
                            break;
                        }

                        // The stage check runs after the kind check, so a unit failing either one
                        // ends the scan with 0.
                        if (iCurDan != g_RbUnit[i].CurrentDan)
                        {
                            iCount = 0;
                            break;
                        }

                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                    }
                    else if (iCount != 0)
                    {
                        if (g_RbUnit[i].RBinfo >= 0) break;

                        g_AplLastRbUnit = g_RbUnit[i];
                        g_AplLastIndrUnit = g_IndrUnit[i];
                        iCount++;
                        pi_invalidRbnos++;
                    }
                }

                gi_AplIndrNos = iCount;

                return iCount;
            }



            public int Serch_RealIndr_dittoRbNos()
            {
                int iCount = 0;
                if (g_RbUnit == null) return iCount;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].IsClicked)
                    {
                            if (g_IndrUnit[i].FutureFlag == 0)
                            {
                                iCount++;
                            }
                    }
                }

                gi_AplIndrNos = iCount;

                return iCount;
            }


            private int HowMany_CoolingOnly()
            {
                // Counts clicked units with RBinfo 1 across the whole array, not only a contiguous
                // run.
                int iCount = 0;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].IsClicked && g_RbUnit[i].RBinfo == 1)
                    {
                        iCount++;
                        
                    }    
                }

                return iCount;
            }

            public List<int> Serch_Cliceked_SingleRb(int pi_Rbkind)
            {
                // Collects the indices of clicked units that carry their own RB (RBinfo >= 0).
                // Clicked merged rows are skipped. If any such unit fails the kind filter (0
                // accepts RBinfo 0 or 1, 1 only 0, 2 only 1), the list is emptied and returned
                // empty. Any other pi_Rbkind adds nothing.
                List<int> objListIdx = new List<int>();
                if (g_RbUnit == null) return objListIdx;

                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].IsClicked)
                    {
                        if (pi_Rbkind == 0)
                        {
                            if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 1)
                            {
                                objListIdx.Add(i);
                            }
                            else
                            {
                                objListIdx.Clear();
                                break;
                            }
                        }
                        else if (pi_Rbkind == 1)
                        {
                            if (g_RbUnit[i].RBinfo == 0)
                            {
                                objListIdx.Add(i);
                            }
                            else
                            {
                                objListIdx.Clear();
                                break;
                            }
                        }
                        else if (pi_Rbkind == 2)
                        {
                            if (g_RbUnit[i].RBinfo == 1)
                            {
                                objListIdx.Add(i);
                            }
                            else
                            {
                                objListIdx.Clear();
                                break;
                            }
                        }
                    }
                }

                return objListIdx;
            }

            private bool exist_availableRb(int pi_idx, int pi_dan)
            {
                bool flg = false;

                // Scanning starts just after pi_idx and is bounded by the row count of
                // g_dtViwIndr, not the array length.
                int iStrIdx = pi_idx + 1;
                int iRight = g_dtViwIndr.Count;
                // Group numbers are stored as first index + 1, so subtracting 1 gives the
                // zero-based index of the group's first unit for get_SlaveRbMulti.
                int iConGr = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan] - 1;


                int iMasterRb = get_SlaveRbMulti(iConGr);

                for (int i = iStrIdx; i < iRight; i++)
                {
                    // Units whose DanGrNo list has no entry at pi_dan are skipped without ending
                    // the scan. A unit that does have one ends the scan as soon as its group
                    // differs from pi_idx's.
                    if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan && g_IndrUnit[i].DanGrNo.Count > pi_dan)
                    {
                        if (g_IndrUnit[pi_idx].DanGrNo[pi_dan] != g_IndrUnit[i].DanGrNo[pi_dan])
                            break;
                        // The index returned by get_SlaveRbMulti is excluded, so that unit does
                        // not count as another available RB.
                        if (g_RbUnit[i].RBinfo >= 0 && i != iMasterRb)
                        {
                            flg = true;
                            break;
                        }
                    }
                }
                return flg;
            }
            

            private bool isSameRbDan(RBPipeUnit pi_fstRbUnit, int pi_Nos)
            {
                // True when pi_Nos is 1 or less, or when every unit of the run shares the first
                // unit's CurrentDan. The first unit's index field is used as its array position.
                bool bBan = true;

                if (pi_Nos > 1)
                {
                    int nm = pi_fstRbUnit.index;
                    int fm = pi_fstRbUnit.CurrentDan;

                    // The upper bound stops at nm + pi_Nos - 1, so every unit of the run is
                    // compared.
                    for (int i = nm + 1; i < nm + pi_Nos; i++)
                    {
                        if (g_RbUnit[i].CurrentDan != fm)
                        {
                            bBan = false;
                            break;
                        }
                    }
                }
                return bBan;
            }


            /// <summary>
            /// get 現在段-1 圏内 Rb
            /// </summary>
            /// <param name="pi_idx">首RB</param>
            /// <param name="pi_Nos">Rb台数</param>
            /// <param name="po_RbUnit">現在段上限 RB</param>
            /// <returns></returns>
            private bool isSameAblRbDan(int pi_idx, int pi_Nos, out RBPipeUnit po_RbUnit)
            {
                // Only units with their own RB (RBinfo >= 0) are compared. A differing stage
                // clears the result but the loop goes on, so po_RbUnit ends as the first unit
                // holding the highest CurrentDan. Example: stages 2, 3, 3 return false with
                // po_RbUnit as the second unit. For pi_Nos <= 1 the first unit is returned with
                // true.
                bool bBan = true;
                
                int iCurDan = g_RbUnit[pi_idx].CurrentDan;
                po_RbUnit = g_RbUnit[pi_idx]; 

                if (pi_Nos > 1)
                {
                    iCurDan = g_RbUnit[pi_idx].CurrentDan;
                    for (int i = pi_idx + 1; i < pi_idx + pi_Nos; i++)
                    {
                        if (g_RbUnit[i].RBinfo >= 0)
                        {
                            if (g_RbUnit[i].CurrentDan != iCurDan)
                            {
                                bBan = false;
                            }
                            if (g_RbUnit[i].CurrentDan > iCurDan)
                            {
                                iCurDan = g_RbUnit[i].CurrentDan;
                                po_RbUnit = g_RbUnit[i];
                            }
                        }
                    }
                }
                return bBan;
            }

            /// <summary>
            /// DTの現在段Rbが２Rbで現在段のNozzle に違うRB接続
            /// </summary>
            /// <param name="pi_idx"></param>
            /// <param name="pi_Nos"></param>
            /// <param name="po_RbUnit"></param>
            /// <returns></returns>
            private bool isSameAblRbDan2(int pi_idx, int pi_Nos, out RBPipeUnit po_RbUnit)
            {
                // Stricter than isSameAblRbDan: it stops at the first active unit whose stage
                // differs. Each active unit must also hold, one stage above the RB (index
                // CurrentDan - 1), the same group number as the first unit. A DanGrNo list too
                // short for that index also gives false. The first unit's CurrentDan must be at
                // least 1 when pi_Nos > 1.
                bool bBan = true;

                int iCurDan = g_RbUnit[pi_idx].CurrentDan;
                po_RbUnit = g_RbUnit[pi_idx];

                if (pi_Nos > 1)
                {
                    int iDan = g_RbUnit[pi_idx].CurrentDan;
                    int iGr = g_IndrUnit[pi_idx].DanGrNo[iCurDan - 1];

                    for (int i = pi_idx + 1; i < pi_idx + pi_Nos; i++)
                    {
                        if (g_RbUnit[i].RBinfo >= 0)
                        {
                            if (g_RbUnit[i].CurrentDan != iDan)
                            {
                                bBan = false;
                                break;
                            }

                            if (g_IndrUnit[i].DanGrNo.Count > (iDan-1))
                            {
                                if (g_IndrUnit[i].DanGrNo[iCurDan - 1] != iGr)
                                {
                                    bBan = false;
                                    break;
                                }
                            }
                            else
                            {
                                bBan = false;
                                break;
                            }

                            if (g_RbUnit[i].CurrentDan > iDan)
                            {
                                iDan = g_RbUnit[i].CurrentDan;
                                po_RbUnit = g_RbUnit[i];
                            }
                        }
                    }
                }
                return bBan;
            }

            /// <summary>
            /// 前段Indrが全部同一
            /// </summary>
            /// <param name="pi_fstIndrUnit"></param>
            /// <param name="pi_Nos"></param>
            /// <returns></returns>
            private bool isSamePrevDan(IndoorPipeUnit pi_fstIndrUnit, int pi_Nos, int pi_Dan)
            {
                // Stage 0 has no previous stage and always gives false. A single unit gives true.
                // Longer runs delegate to isSameDanGr one stage up.
                bool bBan = true;

                if (pi_Dan == 0)
                {
                    bBan = false;
                }
                else if (pi_Nos > 1)
                {
                    bBan = isSameDanGr(pi_fstIndrUnit, pi_Nos, pi_Dan - 1);
                }

                return bBan;
            }

        #endregion


        #region FixPipe Calculation
            #region Pipe 配管規定

            #region Rb
                /// <summary>
                /// Single connection
                /// </summary>
                /// <param name="pi_kind">RB Kind</param>
                /// <param name="pi_sttIdx">連結1台目</param>
                /// <param name="pi_nos">選択台数</param>
                /// <returns>エラーがあるかないか</returns>
                private bool Rbsingles2Single(int pi_kind, int pi_sttIdx, int pi_nos)
                {
                    // Returns false only on the error-591 path below; every other path returns
                    // true after rewriting the run.
                    bool bOK = true;

                    // Zero-based stage directly above the RB's current stage. iMBatch is the group
                    // the run's head belongs to there.
                    int iCurDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;

                    int iMBatch = g_IndrUnit[pi_sttIdx].DanGrNo[iCurDan]; 
                    IndoorPipeUnit uq_Fst = Get_FstIndoor(iMBatch, iCurDan);
                    IndoorPipeUnit uq_Last = Get_GrLastIndoor(iMBatch, iCurDan);
                    //現在段の共通のIndrの固まりである場合
                    if (uq_Fst.index == pi_sttIdx && uq_Last.index == pi_sttIdx + pi_nos - 1)
                    {
                        //が、DTの設計上、初段にDTを置くケースもありうる。
                        if (iCurDan > 0)
                        {
                            for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                            {
                                g_IndrUnit[i].removeDanGrNo(iCurDan);
                                g_RbUnit[i].CurrentDan--;
                            }
                        }
                        else
                        {
                            // A run that is a whole group at stage 0 has no level to remove. The
                            // error index is set and nothing is rewritten.
                            Utils._errorIndex = 591;
                            return false;
                        }
                    }

                    // The followers give up their own RB (RBinfo -1) and point, at the RB's stage,
                    // to the head's group number. Example: pi_sttIdx 4 stores group 5.
                    for (int i = pi_sttIdx + 1; i < pi_sttIdx + pi_nos; i++)
                    {
                        g_RbUnit[i].RBinfo = -1;
                        
                        g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] = (pi_sttIdx + 1);
                    }


                    //連結すると段が変わる場合
                    iCurDan = g_RbUnit[pi_sttIdx].CurrentDan + 1;

                    bool bCnt = IsNeedAddNewDan(pi_sttIdx, pi_nos, iCurDan);
                    if (bCnt)
                    {
                        // Runs mixing header and non-header indoor units are handled unit by unit.
                        // Runs of one sort get a fresh level inserted for every unit.
                        if (IsMixtureHeader(pi_sttIdx, pi_nos)) 
                        {
                            for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                            {
                                //2016.11.10
                                if (g_IndrUnit[i].HeaderDan > 0)
                                {
                                    // A header unit whose header is directly below the RB gets a
                                    // new level. Otherwise its existing header-stage entry is
                                    // repointed to the head and its SPInfo reset to 0.
                                    if (g_IndrUnit[i].HeaderDan == g_RbUnit[i].CurrentDan + 1)
                                    {
                                        g_IndrUnit[i].InsertNewDanGrNo(iCurDan, pi_sttIdx + 1);
                                        if (g_RbUnit[i].RBinfo != -1)
                                        { g_RbUnit[i].RBinfo = pi_kind; }
                                    }
                                    else
                                    {
                                        g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan - 1] = g_IndrUnit[pi_sttIdx].index + 1;
                                        g_IndrUnit[i].SPInfo[g_IndrUnit[i].HeaderDan - 1] = 0;
                                    }
                                }
                                else if (g_RbUnit[i].CurrentDan == g_IndrUnit[i].CurrentDan)
                                {
                                    g_IndrUnit[i].InsertNewDanGrNo(iCurDan, pi_sttIdx + 1);
                                    if (g_RbUnit[i].RBinfo != -1)
                                    { g_RbUnit[i].RBinfo = pi_kind; }

                                }
                                else
                                {
                                    //オール冷房に 吸い込みのみ接続
                                    g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan] = g_IndrUnit[pi_sttIdx].index + 1;
                                    // Units neither holding a header nor at the RB's stage keep
                                    // their depth and only have the entry at their own stage
                                    // repointed, with SPInfo cleared.
                                    g_IndrUnit[i].SPInfo[g_IndrUnit[i].CurrentDan] = 0;
                                }

                            }
                        }
                        else
                        {
                            for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                            {
                                g_IndrUnit[i].InsertNewDanGrNo(iCurDan, pi_sttIdx + 1);
                                if (g_RbUnit[i].RBinfo != -1)
                                { g_RbUnit[i].RBinfo = pi_kind; }
                            }
                        }
                    }
                    else
                    {
                        // When no new stage is needed, only units not yet that deep get an
                        // inserted level. Deeper units have the entry at iCurDan overwritten and
                        // SPInfo cleared.
                        for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                        {
                            if (g_IndrUnit[i].CurrentDan < iCurDan)
                            {
                                g_IndrUnit[i].InsertNewDanGrNo(iCurDan, g_IndrUnit[pi_sttIdx].index + 1);
                            }
                            else
                            {
                                g_IndrUnit[i].DanGrNo[iCurDan] = (g_IndrUnit[pi_sttIdx].index + 1);
                                g_IndrUnit[i].SPInfo[iCurDan] = 0;
                            }
                            
                            // Followers were set to -1 above and keep it, so pi_kind lands only on
                            // units still carrying an RB, normally the head.
                            if (g_RbUnit[i].RBinfo != -1)
                            { g_RbUnit[i].RBinfo = pi_kind; }
                        }
                    }

                    return bOK;
                }

                private int Rbsingles2multi(int pi_sttIdx, int pi_nos, double pd_Allwcapa, int pi_maxIndrNos)
                {
                    // Returns 0 on success and 1 when the run cannot be laid out on the four
                    // nozzles. iSlaveRb is computed before any change and later decides whether
                    // the head records RB_Mconnect.
                    int iReturn = 0;
                    bool bSuc = true;

                    //冷Location接続 20171102.新潟会議結果..他のマルチ外RBと一緒に接続する場合、ヘッダーを捕まえるとエラーで戻る。
                    int iSlaveRb = IsIncludeRbMultiJoin_Master(pi_sttIdx, pi_nos);                

                    // The even split is tried first. When some nozzle's block exceeds pd_Allwcapa,
                    // the split is redone by capacity and by pi_maxIndrNos.
                    int[] iIndrEach = devide_Indoor_simple(pi_nos);

                    bSuc = check_eachNozzleCapa(pd_Allwcapa, pi_sttIdx, iIndrEach);

                    if (!bSuc)
                    {
                        bSuc = devide_IndoorAtCapa(pd_Allwcapa, pi_maxIndrNos, pi_sttIdx, ref iIndrEach);
                    }

                    if (bSuc)
                    {
                        int iCurDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
                        int iMBatch = g_IndrUnit[pi_sttIdx].DanGrNo[iCurDan];
                        IndoorPipeUnit uq_Fst = Get_FstIndoor(iMBatch, iCurDan);
                        IndoorPipeUnit uq_Last = Get_GrLastIndoor(iMBatch, iCurDan);

                        // As in Rbsingles2Single, a run that is a whole group one stage up has
                        // that level removed. Stage 0 is not rejected here.
                        if (uq_Fst.index == pi_sttIdx && uq_Last.index == pi_sttIdx + pi_nos - 1)
                        {
                            for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                            {
                                g_IndrUnit[i].removeDanGrNo(iCurDan);
                                g_RbUnit[i].CurrentDan--;
                            }
                        }

                        // The head becomes the multi-connection RB. RB_Mconnect holds the head's
                        // index + 1 only when iSlaveRb was found.
                        g_RbUnit[pi_sttIdx].RBinfo = (int)ConstVariable.rbKind.Multiconnect;
                        if (iSlaveRb >= 0)
                        {
                            g_RbUnit[pi_sttIdx].RB_Mconnect = pi_sttIdx +1;
                        }

                        for (int i = pi_sttIdx + 1; i < pi_sttIdx + pi_nos; i++)
                        {
                            g_RbUnit[i].RBinfo = -1;
                            g_RbUnit[i].RB_Mconnect = 0;
                            g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] = (pi_sttIdx + 1);
                        }

                        //select set 圏内のRb 接続Indor Ablation.
                        int iCnt = 0;
                        for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                        {
                            // Every DanGrNo entry deeper than the RB's stage is removed, then the
                            // entry at that stage is set to the head's group. The indoor layout
                            // below the RB is rebuilt from scratch.
                            int iDan = g_RbUnit[i].CurrentDan;
                            for (int j = g_IndrUnit[i].DanGrNo.Count - 1; j > iDan; j--)
                            {
                                if (j <= iDan) break;
                                g_IndrUnit[i].removeDanGrNo(j);
                            }
                            g_IndrUnit[i].DanGrNo[iDan] = (pi_sttIdx + 1);

                            // With more than four units, several units share a nozzle. A nozzle
                            // holding more than one unit gets its own sub-stage keyed by its first
                            // unit, and NozzleNo is its block index + 1. Example: 6 units split
                            // {2,2,1,1}, so offsets 0 and 1 sit on nozzle 1 under sub-group
                            // pi_sttIdx+1, and offset 5 is alone on nozzle 4.
                            if (pi_nos > 4)
                            {
                                int iGrIdx = -1;
                                int iFstIndx = get_fstIndoorIndexForRbMulti(iIndrEach, pi_sttIdx, (i - pi_sttIdx), out iGrIdx);
                                //use 2013 style.
                                if (iGrIdx >= 0 && iGrIdx < 4 && iIndrEach[iGrIdx] > 1)
                                {
                                    g_IndrUnit[i].InsertNewDanGrNo(iDan + 1, iFstIndx + 1);
                                    g_IndrUnit[i].CurrentDan = iDan + 1;
                                    
                                }

                                g_RbUnit[i].NozzleNo = iGrIdx + 1;
                            }
                            else
                            {
                                // Up to four units get nozzles 1, 2, 3, 4 in order. With exactly
                                // three, the last one moves to nozzle 4, giving 1, 2, 4.
                                g_RbUnit[i].NozzleNo = iCnt + 1;

                                if (pi_nos == 3 && i == pi_sttIdx + pi_nos - 1)
                                {
                                    g_RbUnit[i].NozzleNo = 4;
                                }
                            }

                            iCnt++;                          
                        }

                        // The final result depends on which nozzles hold real units, as judged by
                        // check_RealNozzleNos.
                        iReturn = check_RealNozzleNos(pi_sttIdx, pi_nos);
                    }
                    else
                    {
                        iReturn = 1;
                    }
                    return iReturn;
                }

                private int check_RealNozzleNos(int pi_fstIdx, int pi_nos)
                {
                    // Slots 1..4 record each nozzle's FutureFlag and slot 0 stays unused. A slot
                    // is only overwritten while it holds -1 or 1, so once a unit with flag 0 lands
                    // on a nozzle it stays 0. Returns 1 when fewer than three nozzles hold a
                    // flag-0 unit, or when nozzle 4 ends with flag 1. Example: three flag-0 units
                    // on nozzles 1, 2, 4 count 3 real nozzles and return 0.
                    int iReturn = 0;
                    int[] iNzleType = new int[] { -1, -1, -1, -1, -1 };

                    for (int i = 0; i < pi_nos; i++)
                    {
                        int j = g_RbUnit[pi_fstIdx + i].NozzleNo;

                        if (j > 0 && j < iNzleType.Length)
                        {
                            if (iNzleType[j] == -1 || iNzleType[j] == 1)
                            {
                                iNzleType[j] = g_IndrUnit[pi_fstIdx + i].FutureFlag;
                            }
                        }                                                      
                    }

                    int iRealNzle = 0;
                    for (int i = 0; i < iNzleType.Length - 1; i++)
                    {
                        if (iNzleType[i + 1] == 0)//real nozzle
                        {
                            iRealNzle++;
                        }
                    }

                    if (iRealNzle < 3)
                    {
                        iReturn = 1;//Max3台 error
                    }
                    else if (iNzleType[4] == 1)//ffistノズルにしっかり真配置はないから、次ノズル使うなときqっかりエラー
                    {
                        iReturn = 1;
                    }

                    return iReturn;
                }

                private bool check_eachNozzleCapa(double pd_Alwcapa, int pi_fstIdx, int[] pi_indrNos)
                {
                    // Walks the consecutive per-nozzle blocks from pi_fstIdx. Each block's value
                    // from Calc_SumIndoorModelCD is formatted by the capacity preference before
                    // comparison. Returns false at the first block above pd_Alwcapa, true
                    // otherwise. Empty blocks are also evaluated, with a count of 0.
                    bool bOver = true;

                    int iConn = 0;
                    for (int i = 0; i < pi_indrNos.Length; i++)
                    {
                        int iInside = pi_fstIdx + iConn;
                        double dCapa = Calc_SumIndoorModelCD(iInside, pi_indrNos[i]);
                        dCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dCapa);
                        if (dCapa > pd_Alwcapa)
                        {
                            bOver = false;
                            break;
                        }

                        iConn += pi_indrNos[i];
                    }

                    return bOver;
                }


                /// <summary>
                /// 冷暖空、Singleの時は、選択状態の順番で４Nozzle順次に配置するにはこの方式
                /// </summary>
                /// <param name="pi_nos"></param>
                /// <returns></returns>
                private int[] devide_Indoor_simple(int pi_nos)
                {
                    // Spreads pi_nos over four nozzles as evenly as possible, giving the remainder
                    // to the earliest nozzles. Example: 7 becomes {2,2,2,1} and 3 becomes
                    // {1,1,1,0}.
                    int[] iReturn = new int[] { 0, 0, 0, 0 };

                    int iDivNos = pi_nos / iReturn.Length;
                    for (int i = 0; i < iReturn.Length; i++)
                    {
                        iReturn[i] = iDivNos;
                    }

                    int iAmari = pi_nos % iReturn.Length;

                    for (int i = 0; i < iReturn.Length; i++)
                    {
                        if (iAmari <= 0) break;

                        iReturn[i]++;
                        iAmari--;
                    }

                    return iReturn;
                }


                private bool devide_IndoorAtCapa(double pd_Alwcapa, int pi_maxIndrNos, int pi_fstIdx, ref int[] pi_indrNos)
                {
                    bool bSuc = true;

                    // The existing counts are summed to get the total unit count and then cleared,
                    // so the array is rebuilt from scratch.
                    int iCanntInd = 0;
                    for (int i = 0; i < pi_indrNos.Length; i++)
                    {
                        iCanntInd += pi_indrNos[i];
                        pi_indrNos[i] = 0;
                    }

                    int iBan = 0;
                    int iTemp = 0;
                    double sum = 0;
                    // Greedy pass. A block is closed before unit i when adding its capacity would
                    // exceed the limit or the block already holds pi_maxIndrNos units. Unit i then
                    // starts the next block with only its own capacity.
                    for (int i = 0; i < iCanntInd; i++)
                    {
                        int iIndx = i + pi_fstIdx;
                        sum += g_IndrUnit[iIndx].INDR_ModelCD;
                        if (uc.formatstdDegitDouble(enm_Preference.enm_Capacity, sum) > pd_Alwcapa ||
                            (i - iTemp) >= pi_maxIndrNos)
                        {
                            pi_indrNos[iBan] = i - iTemp;
                            iBan++;
                            // Only three closures are allowed, because the fourth block must take
                            // the tail. A fourth closure means more than four nozzles would be
                            // needed and the method fails.
                            if (iBan > 3)
                            {
                                bSuc = false;
                                break;
                            }
                            iTemp = i;
                            sum = g_IndrUnit[iIndx].INDR_ModelCD;
                        }
                    }
                    if (iBan < 4)
                    {
                        pi_indrNos[iBan] = iCanntInd - iTemp;
                    }

                    // With only one block, two units are moved out to nozzles 2 and 3. With two
                    // blocks, nozzle 2 gives one unit to nozzle 3, and if nozzle 2 is left empty
                    // nozzle 1 refills it.
                    if (iBan == 0)
                    {
                        pi_indrNos[0] = pi_indrNos[0] - 2;
                        pi_indrNos[1] = 1;
                        pi_indrNos[2] = 1;
                    }
                    else if (iBan == 1)
                    {
                        pi_indrNos[1] = pi_indrNos[1] - 1;
                        pi_indrNos[2] = 1;
                        if (pi_indrNos[1] == 0)
                        {
                            pi_indrNos[0] = pi_indrNos[0] - 1;
                            pi_indrNos[1] = 1;
                        }
                    }

                    //1と2の間にわざわざ"0"どり
                    if (iCanntInd > 3 && bSuc)
                    {
                        if (pi_indrNos[1] == 0)
                        {
                            pi_indrNos[0] -= 2;
                            pi_indrNos[1] = 2;
                        }

                        if (pi_indrNos[2] == 0)
                        {
                            pi_indrNos[1]--;
                            pi_indrNos[2] = 1;
                        }

                        if (pi_indrNos[3] == 0)
                        {
                            pi_indrNos[2]--;
                            pi_indrNos[3] = 1;
                        }
                    }

                    return bSuc;
                }

                private int get_fstIndoorIndexForRbMulti(int[] pi_indrNos, int pi_fstIndex, int pi_tgtNbr, out int pi_Gridx)
                {
                    // For the unit at offset pi_tgtNbr from pi_fstIndex, returns the absolute
                    // index of the first unit on its nozzle block and outputs that block's index.
                    // Nozzles with a count of 0 are skipped. Setting i to the length ends the
                    // outer loop. Example: counts {2,2,1,1}, start 10 and offset 3 give 12 with
                    // pi_Gridx 1. An offset past the total returns 0 with pi_Gridx -1.
                    int iSttIndx = 0;
                    int iConnNos = 0;
                    int iReturn = 0;
                    pi_Gridx = -1;
                    for (int i = 0; i < pi_indrNos.Length; i++)
                    {
                        for (int j = 0; j < pi_indrNos[i]; j++)
                        {
                            if (j == 0)
                            { iSttIndx = iConnNos; }

                            if (iConnNos == pi_tgtNbr)
                            {
                                pi_Gridx = i;
                                iReturn = pi_fstIndex + iSttIndx; 
                                i = pi_indrNos.Length;
                                break;
                            }

                            iConnNos++;
                        }
                    }
                    return iReturn;
                }

                private int[] Selected_Rbmulti_Nos(out int pi_RbNos)
                {
                    // Returns {-1,-1} when Serch_Applicable_RbNos finds no same-stage run. The
                    // scan covers the same run, starting from the g_AplFstRbUnit that search has
                    // just set.
                    int[] iReturn = new int[] { -1, -1 };

                    pi_RbNos = 0;
                    int Invalid_Rb_Nos = 0;
                    int iConnects = Serch_Applicable_RbNos(out Invalid_Rb_Nos); 

                    pi_RbNos = iConnects;

                    if (iConnects == 0) return iReturn;

                    int iValid_Rb_Nos = iConnects - Invalid_Rb_Nos;
                    int iMaster = 0;
                    for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + iConnects; i++)
                    {
                        if (g_RbUnit[i].RBinfo == (int)ConstVariable.rbKind.Multiconnect)
                        {
                            // Up to two multi-connection heads are recorded. Any active RB with a
                            // kind below Multiconnect makes the result null.
                            if (iMaster < 2)
                            { iReturn[iMaster] = i; }
                            iMaster++;
                        }
                        else
                        {
                            if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].RBinfo < (int)ConstVariable.rbKind.Multiconnect)
                            {
                                iReturn = null;
                                break;
                            }
                        }
                    }
                    // The result is null unless every active unit in the run is a multi-connection
                    // head and there are at most two. With a single head the second slot stays -1.
                    if (iValid_Rb_Nos != iMaster)
                    {
                        iReturn = null;
                    }
                    else if (iMaster > 2)//すでにINT化が実装している
                    {
                        iReturn = null;
                    }
                    return iReturn;
                }

            #endregion

                        public double Get_MinMaxIndoorModelCD(int pi_kind, int pi_idx, int pi_nos)
                        {
                            // pi_kind 0 returns the smallest ModelCD in the run and any other kind
                            // the largest. Each value passes through a string conversion, and the
                            // result is formatted by the capacity preference. With pi_nos 0 the
                            // formatted starting sentinel is returned.
                            double dReturn = 0;

                            if (pi_kind == 0)
                            {
                                dReturn = 9.99999999e+006;
                            }
                            else
                            {
                                dReturn = -9.99999999e+007;
                            }

                            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
                            {
                                double dCapa = STC_GLB.Cnvrt_Double(g_IndrUnit[i].INDR_ModelCD.ToString());
                                if (pi_kind == 0)
                                {
                                    if (dReturn > dCapa)
                                        dReturn = dCapa;
                                }
                                else
                                {
                                    if (dReturn < dCapa)
                                        dReturn = dCapa;
                                }
                            }

                            dReturn = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dReturn);
                            
                            return dReturn;
                        }


            private bool CheckExist_OverOneNozzleCapa(int pi_idx, int pi_nos, double pd_LimVal)
            {
                // Returns true as soon as one unit's formatted capacity exceeds pd_LimVal, so it
                // checks single units, not sums.
                bool bOver = false;

                for (int i = pi_idx; i < pi_idx + pi_nos; i++)
                {
                    double dCapa = STC_GLB.Cnvrt_Double(g_IndrUnit[i].INDR_ModelCD.ToString());

                    dCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dCapa);

                    if (dCapa > pd_LimVal)
                    {
                        bOver = true;
                        break;
                    }
                }

                return bOver;
            }

            /// <summary>
            ///  RBより上位と直結した室内機が既にある
            /// </summary>
            /// <param name="pi_sttIdx"></param>
            /// <param name="pi_nos"></param>
            /// <param name="pi_Dan"></param>
            /// <returns></returns>
            public bool IsNeedAddNewDan(int pi_sttIdx, int pi_nos, int pi_Dan)
            {
                // Starts true. Any unit already at or deeper than pi_Dan clears it. A unit at that
                // depth whose HeaderDan equals pi_Dan forces true and ends the scan, whatever the
                // order of units.
                bool flg = true;

                for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                {
                    if (pi_Dan <= g_IndrUnit[i].CurrentDan)
                    {
                        flg = false;

                        //2016.11.10
                        if (g_IndrUnit[i].HeaderDan == pi_Dan)
                        {
                            flg = true;
                            break;
                        }
                    }
                }

                return flg;
            }



            /// <summary>
            /// ヘッダーありと冷暖房、一緒にしない
            /// </summary>
            /// <param name="pi_sttIdx"></param>
            /// <param name="pi_nos"></param>
            /// <returns></returns>
            public bool IsMixtureHeader(int pi_sttIdx, int pi_nos)
            {
                // True only when the run holds both header units (HeaderDan > 0) and non-header
                // units. A run of one sort, or an empty run, gives false.
                bool bReturn = true;

                bool bHR = false;
                bool bCool = false;

                for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                {
                    if (g_IndrUnit[i].HeaderDan > 0)
                    {
                        bHR = true;
                    }
                    else
                    {
                        bCool = true;
                    }
                }

                if (bHR && bCool)
                { bReturn = true; }
                else
                { bReturn = false; }

                return bReturn;
            }


            /// <summary>
            /// Bcount, Headers, Chは、CH接続でかつ、ヘッダー取るRbになるには、すべてのIndrにヘッダーがある場合しかなれない。
            /// </summary>
            /// <returns></returns>
            private bool Is_AllIndrHasHeader(int pi_idx)
            {
                // Every unit that serch_FstIndxOfRb maps to the same RB head as pi_idx must sit
                // exactly one stage below its RB and have a header. The scan runs to the end of
                // the array, since members are found by that mapping rather than by position. The
                // first failing member returns false.
                bool bRelult = true;

                int iFstIdx = serch_FstIndxOfRb(pi_idx);

                for (int i = iFstIdx; i < g_IndrUnit.Length; i++)
                {
                    if (serch_FstIndxOfRb(i) == iFstIdx)
                    {
                        if (g_IndrUnit[i].CurrentDan == g_RbUnit[i].CurrentDan + 1)
                        {
                            if (g_IndrUnit[i].HeaderDan > 0)
                            {
                            }
                            else
                            {
                                bRelult = false;
                                break;
                            }
                        }
                        else
                        {
                            bRelult = false;
                            break;
                        }
                    }
                }

                return bRelult;
            }

        #endregion

        #endregion


        #region Parallel Cool/Hr Check
            /// <summary>
            /// 冷暖房マルチが一番最下流に配置されているかチェック。
            /// Parallelの一番まだに繁栄されているか
            /// </summary>
            /// <param name="pi_idx"></param>
            /// <returns></returns>
            private bool IsLastEnableRb(int pi_idx)
            {
                // False for a unit without its own RB. Otherwise true only when no later row, up
                // to the row count of g_dtViwIndr, carries an active RB.
                bool bResult = true;

                if (g_RbUnit[pi_idx].RBinfo < 0)
                {
                    bResult = false;
                }
                else
                {
                    for (int i = pi_idx + 1; i < g_dtViwIndr.Count; i++)
                    {
                        if (g_RbUnit[i].RBinfo >= 0)
                        {
                            bResult = false;
                            break;
                        }
                    }
                }


                return bResult;
            }


            private bool IsLastEnableRb2(int pi_idx, int pi_Dan)
            {
                // Only checked when pi_Dan is the stage directly above the RB. For any other stage
                // the result is true.
                bool bResult = true;

                if (pi_Dan != g_RbUnit[pi_idx].CurrentDan - 1) return bResult;

                // The 1-based group number minus 1 gives the head's index for get_SlaveRbMulti.
                // That index is then excluded from the scan.
                int iGr1 = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan] - 1;
                int iMaster = get_SlaveRbMulti(iGr1);

                int iFstIndr = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
                int iGr2 = g_IndrUnit[pi_idx].DanGrNo[pi_Dan];
                IndoorPipeUnit uq_Last = Get_GrLastIndoor(iGr2, pi_Dan);
                // The scan starts at the stored 1-based group number, which is one past the group
                // head's index, and runs to the last member of the pi_Dan group. Any other active
                // RB in that span gives false.
                for (int i = iFstIndr; i <= uq_Last.index; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0 && i != iMaster)
                    {
                        bResult = false;
                        break;
                    }
                }

                return bResult;
            }

            /// <summary>
            /// 1行目の時は、true.
            /// </summary>
            /// <param name="pi_idx"></param>
            /// <returns></returns>
            private bool Exist_Before_Onoter_Rb(int pi_idx)
            {
                // An RB at stage 0 gives false and one at stage 1 gives true. Deeper RBs give true
                // only when the group one stage up begins before the index stored in RB_Mconnect -
                // 1.
                bool bResult = false;

                int iCurDan = g_RbUnit[pi_idx].CurrentDan - 1;
                if (iCurDan < 0)
                {
                    bResult = false;
                }
                else if (iCurDan == 0)
                {
                    bResult = true;
                }
                else
                {
                    int iMaster = g_RbUnit[pi_idx].RB_Mconnect - 1;
                    int iSlave = get_SlaveRbMulti(iMaster);
                    int iGr1 = g_IndrUnit[pi_idx].DanGrNo[iCurDan];

                    IndoorPipeUnit uq_fst = Get_FstIndoor(iGr1, iCurDan);//conGr
                    if (uq_fst.index < iMaster)
                    {
                        bResult = true;
                    }
                }

                return bResult;
            }

            #endregion
    }
}

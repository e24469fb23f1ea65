/*
 * Groups runs of consecutive indoor units under shared refnet branch points, working over the
 * parallel arrays g_RbUnit and g_IndrUnit, which share each position index. Each indoor unit keeps
 * a DanGrNo list with one group number per level, and that number is the 1-based index of the
 * group's first unit. Each RB unit keeps an RBinfo code: negative means no branch at that
 * position, 0 or 1 mark single kinds, and 2 to 4 mark multi kinds. The query methods read clicked
 * state and level alignment. The conversion methods rewrite levels in order: collapse a parent
 * level the run exactly fills, mark the first unit as owner and the rest as -1, then add or
 * overwrite the level below.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns the position of the first clicked unit whose RBinfo is 2, 3 or 4, or -99 when
        /// there is none or g_RbUnit is unset. For example, clicked units at 1 with RBinfo 0 and at
        /// 4 with RBinfo 3 give 4.
        /// </summary>
        private int Get_RbMulti_Idx_Clicked()
        {
            int li_Retidx = -99;
            if (g_RbUnit == null) return li_Retidx;
            for(int i=0; i<g_RbUnit.Length; i++)
            {
                if(!g_RbUnit[i].IsClicked) continue;
                if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)
                {
                   li_Retidx = i;
                   break;
                }
            }
            return li_Retidx;
        }

        /// <summary>
        /// Counts clicked units whose RBinfo is exactly 1. There is no null guard, so g_RbUnit must
        /// already be built.
        /// </summary>
        private int HowMany_CoolingOnly()
        {
            int li_ret = 0;
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (!g_RbUnit[i].IsClicked) continue;
                if (g_RbUnit[i].RBinfo == 1)
                {
                    li_ret++;
                }
            }
            return li_ret;
        }

        /// <summary>
        /// All-or-nothing: every clicked unit with RBinfo of 0 or more must match pi_Rbkind, or the
        /// list is cleared and the scan stops. For example, clicked units with RBinfo 0 then 1 and
        /// pi_Rbkind 1 yield an empty list.
        /// </summary>
        public List<int> Serch_Cliceked_SingleRb(int pi_Rbkind)
        {
            List<int> li_List = new List<int>();
            if (g_RbUnit == null) return li_List;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                // Positions with negative RBinfo hold no branch, so they are ignored even when
                // clicked.
                if (g_RbUnit[i].RBinfo < 0) continue;
                if (!g_RbUnit[i].IsClicked) continue;

                // Kind 0 accepts RBinfo 0 or 1, kind 1 accepts only 0, and kind 2 accepts only 1.
                // Any other pi_Rbkind adds nothing, so the result is empty.
                if (pi_Rbkind == 0)
                {
                    if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 1)
                    {
                        li_List.Add(i);
                    }
                    else
                    {
                        li_List.Clear();
                        break;
                    }
                }
                else if (pi_Rbkind == 1)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        li_List.Add(i);
                    }
                    else
                    {
                        li_List.Clear();
                        break;
                    }
                }
                else if (pi_Rbkind == 2)
                {
                    if (g_RbUnit[i].RBinfo == 1)
                    {
                        li_List.Add(i);
                    }
                    else
                    {
                        li_List.Clear();
                        break;
                    }
                }
            }
            return li_List;
        }

        /// <summary>
        /// Looks forward from pi_idx while later units share pi_idx's group at level pi_dan, and
        /// reports whether any of them holds a branch other than the slave found for pi_idx's
        /// group.
        /// </summary>
        private bool exist_availableRb(int pi_idx, int pi_dan)
        {
            bool ret = false;
            int sttNo = pi_idx + 1;
            int MaxCnt = g_dtViwIndr.Count;
            // The group number at the RB's current level is 1-based, so subtracting 1 gives the
            // array position of the group's first unit for get_SlaveRbMulti.
            int Gr_Index = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan] - 1;
            int Slave_Rb_multi = get_SlaveRbMulti(Gr_Index);
            for (int i = sttNo; i < MaxCnt; i++)
            {
                // Units whose level list is too short for pi_dan are skipped without ending the
                // scan. A differing group ends it at once.
                if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan && g_IndrUnit[i].DanGrNo.Count > pi_dan)
                {
                    if (g_IndrUnit[pi_idx].DanGrNo[pi_dan] != g_IndrUnit[i].DanGrNo[pi_dan]) break;
                    if (g_RbUnit[i].RBinfo >= 0 && i != Slave_Rb_multi)
                    {
                        ret = true;
                        break;
                    }
                }
            }
            return ret;

        }

        /// <summary>
        /// Checks whether the units after pi_fstRbUnit are at its branch level, up to the last
        /// unit of the run.
        /// </summary>
        private bool isSameRbDan(RBPipeUnit  pi_fstRbUnit, int pi_Nos)
        {
            bool    bFlag = true;

            // A run of zero or one unit is trivially aligned. The loop compares positions index+1
            // through index+pi_Nos-1, including positions whose RBinfo is negative.
            if (pi_Nos > 1)
            {
                int idx = pi_fstRbUnit.index;
                int rbDan = pi_fstRbUnit.CurrentDan;
                for (int i = idx + 1; i < idx  + pi_Nos; i++)
                {
                    if (g_RbUnit[i].CurrentDan != rbDan)
                    {
                        bFlag = false;
                        break;
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// Only units that hold a branch are compared. A mismatch clears the flag but the scan goes
        /// on, so po_RbUnit ends as the deepest branch. On ties it is the first one, because the
        /// comparison is strict. For example, levels 2, 3, 3 return false with the unit at
        /// pi_idx+1.
        /// </summary>
        private bool isSameAblRbDan(int pi_idx, int pi_Nos, out RBPipeUnit po_RbUnit)
        {
            bool bFlag = true;
            int  RbDan = g_RbUnit[pi_idx].CurrentDan;
            po_RbUnit = g_RbUnit[pi_idx];
            if (pi_Nos > 1)
            {
                RbDan = g_RbUnit[pi_idx].CurrentDan;
                for (int i = pi_idx + 1; i < pi_idx + pi_Nos; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0)
                    {
                        if (g_RbUnit[i].CurrentDan != RbDan)
                        {
                            bFlag = false;
                        }
                        if (g_RbUnit[i].CurrentDan > RbDan)
                        {
                            RbDan = g_RbUnit[i].CurrentDan;
                            po_RbUnit = g_RbUnit[i];
                        }
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// Stricter form of the check above. Every branch in the run must sit at the first unit's
        /// level and share its group one level up, and the first mismatch returns false at once.
        /// </summary>
        private bool isSameAblRbDan2(int pi_idx, int pi_Nos, out RBPipeUnit po_RbUnit)
        {
            bool bFlag = true;
            int RbDan = g_RbUnit[pi_idx].CurrentDan;
            po_RbUnit = g_RbUnit[pi_idx];
            if (pi_Nos > 1)
            {
                RbDan = g_RbUnit[pi_idx].CurrentDan;
                // The first unit's CurrentDan must be at least 1, because it indexes the parent
                // level RbDan-1.
                int preGr = g_IndrUnit[pi_idx].DanGrNo[RbDan - 1];
                for (int i = pi_idx + 1; i < pi_idx + pi_Nos; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0)
                    {
                        if (g_RbUnit[i].CurrentDan != RbDan)
                        {
                            bFlag = false;
                            break;
                        }
                        // A unit whose level list does not reach the parent level cannot share
                        // that group, so it fails the check.
                        if (g_IndrUnit[i].DanGrNo.Count > RbDan - 1)
                        {
                            if (g_IndrUnit[i].DanGrNo[RbDan - 1] != preGr)
                            {
                                bFlag = false;
                                break;
                            }
                        }
                        else 
                        {
                            bFlag = false;
                            break;
                        }

                        if (g_RbUnit[i].CurrentDan > RbDan)
                        {
                            RbDan = g_RbUnit[i].CurrentDan;
                            po_RbUnit = g_RbUnit[i];
                        }
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// Level 0 has no level above it, so the answer is false there. A single unit is always
        /// true. Otherwise isSameDanGr decides the question one level up.
        /// </summary>
        private bool isSamePrevDan(IndoorPipeUnit pi_fstIndrUnit, int pi_Nos, int pi_Dan)
        {
            bool bFlag = true;
            if (pi_Dan == 0)
            {
                bFlag = false;
            }
            else if (pi_Nos > 1)
            {
                bFlag = isSameDanGr(pi_fstIndrUnit, pi_Nos, pi_Dan - 1);
            }
            return bFlag;
        }

        /// <summary>
        /// Turns the run of pi_nos units from pi_sttIdx into one single branch of kind pi_kind,
        /// owned by the first unit. It returns false only when the run fills a level-0 parent
        /// group.
        /// </summary>
        private bool Rbsingles2Single(int pi_kind, int pi_sttIdx, int pi_nos)
        {
            bool bFlag = true;
            // iCurDan is the parent level, one above the RB. The first unit's CurrentDan must be
            // at least 1, or indexing DanGrNo fails.
            int iCurDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
            int preGr = g_IndrUnit[pi_sttIdx].DanGrNo[iCurDan];
            IndoorPipeUnit  fstIndr = Get_FstIndoor(preGr, iCurDan);
            IndoorPipeUnit  LastIndr = Get_GrLastIndoor(preGr, iCurDan);

            // When the run exactly fills its parent group, that level adds nothing and is removed.
            // For example, a parent group spanning 3..5 with pi_sttIdx 3 and pi_nos 3 collapses,
            // and each RB moves up one level.
            if (fstIndr.index == pi_sttIdx && LastIndr.index == (pi_sttIdx + pi_nos - 1))
            {
                if (iCurDan > 0)
                {
                    for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                    {
                        g_IndrUnit[i].removeDanGrNo(iCurDan);
                        g_RbUnit[i].CurrentDan--;
                    }
                }
                else
                {
                    // At level 0 there is nothing to collapse. The error is reported through
                    // Utils._errorIndex before any unit has been changed.
                    Utils._errorIndex = 591;
                    return false;
                }
            }

            // The first unit keeps its RBinfo. The other units stop being branch positions and
            // join the group keyed by the first unit at the RB's possibly reduced level.
            for (int i = (pi_sttIdx + 1); i < (pi_sttIdx + pi_nos); i++)
            {
                g_RbUnit[i].RBinfo = -1;
                g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] = pi_sttIdx + 1;
            }
            // iCurDan now names the level just below the RB, where the run's shared group goes.
            iCurDan = g_RbUnit[pi_sttIdx].CurrentDan + 1;
            if( IsNeedAddNewDan(pi_sttIdx, pi_nos, iCurDan))
            {
                // When some units have a header and others do not, each unit is handled by where
                // its header or its indoor level sits.
                if(IsMixtureHeader(pi_sttIdx , pi_nos))
                {
                    for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                    {
                        if (g_IndrUnit[i].HeaderDan > 0)
                        {
                            // A header directly below the RB gets a new level inserted. A header
                            // elsewhere has its group at the header level rewritten to the first
                            // unit, with SPInfo at that level reset to 0.
                            if (g_IndrUnit[i].HeaderDan == g_RbUnit[i].CurrentDan + 1)
                            {
                                g_IndrUnit[i].InsertNewDanGrNo(iCurDan, (pi_sttIdx + 1));
                                // Every other unit was set to -1 above, so in effect only the
                                // first unit takes pi_kind.
                                if (g_RbUnit[i].RBinfo != -1)
                                {
                                    g_RbUnit[i].RBinfo = pi_kind;                               
                                }
                            }
                            else
                            {
                                g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan - 1] = g_IndrUnit[pi_sttIdx].index + 1;
                                g_IndrUnit[i].SPInfo[g_IndrUnit[i].HeaderDan - 1] = 0;
                            }
                        }
                        else if (g_RbUnit[i].CurrentDan == g_IndrUnit[i].CurrentDan)
                        {
                            g_IndrUnit[i].InsertNewDanGrNo(iCurDan, (pi_sttIdx + 1));
                            if (g_RbUnit[i].RBinfo != -1)
                            {
                                g_RbUnit[i].RBinfo = pi_kind;
                            }
                        }
                        else
                        {
                            g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan] = g_IndrUnit[pi_sttIdx].index + 1;
                            g_IndrUnit[i].SPInfo[g_IndrUnit[i].CurrentDan] = 0;
                        }
                    }
                }
                else
                {              
                   // With no mix of headers, every unit in the run gets the new level.
                   for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                   {
                       g_IndrUnit[i].InsertNewDanGrNo(iCurDan, (pi_sttIdx + 1));
                       if (g_RbUnit[i].RBinfo != -1)
                       {
                           g_RbUnit[i].RBinfo = pi_kind;
                       }
                   }
               }
            }
            else
            {
                // The level already exists for some units. Shallower units get it inserted, and
                // the rest have that level's group and SPInfo overwritten.
                for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                {
                    if (g_IndrUnit[i].CurrentDan < iCurDan)
                    {
                        g_IndrUnit[i].InsertNewDanGrNo(iCurDan, g_IndrUnit[pi_sttIdx].index + 1);
                    }
                    else
                    {
                        g_IndrUnit[i].DanGrNo[iCurDan] = g_IndrUnit[pi_sttIdx].index + 1;
                        g_IndrUnit[i].SPInfo[iCurDan] = 0;
               
                    }
                    if (g_RbUnit[i].RBinfo != -1)
                    {
                        g_RbUnit[i].RBinfo = pi_kind;
                    }
                }
            }
            return bFlag;
        }

        /// <summary>
        /// Turns the run into one multi branch spread over four nozzles. It returns 1 when no split
        /// fits pd_Allwcapa, and otherwise returns the nozzle check result, where 0 means accepted.
        /// </summary>
        private int Rbsingles2multi(int pi_sttIdx, int pi_nos, double pd_Allwcapa, int pi_maxIndrNos)
        {
            int retVal = 0;
            bool bTmpRet = true;
            // A result of 0 or more makes the first unit record its own 1-based position in
            // RB_Mconnect further down.
            int iBefRbMulti = IsIncludeRbMultiJoin_Master(pi_sttIdx, pi_nos);
            int[]  iIndrNos  = devide_Indoor_simple(pi_nos);    // 노즐기준으로 실내기 나누는것

            // The even split is tried first. Only when one nozzle's slice exceeds the capacity
            // limit does the capacity-driven split replace it, also capped by pi_maxIndrNos units
            // per nozzle.
            bTmpRet = check_eachNozzleCapa(pd_Allwcapa, pi_sttIdx, iIndrNos);

            if (!bTmpRet)
            {
                bTmpRet = devide_IndoorAtCapa(pd_Allwcapa, pi_maxIndrNos, pi_sttIdx, ref iIndrNos);
            }
            if (bTmpRet)
            {
                int iCurDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
                int preGr = g_IndrUnit[pi_sttIdx].DanGrNo[iCurDan];
                IndoorPipeUnit fstIndr = Get_FstIndoor(preGr, iCurDan);
                IndoorPipeUnit LastIndr = Get_GrLastIndoor(preGr, iCurDan);

                // This is the same collapse of a parent level that the run exactly fills, as in
                // the single-branch conversion.
                if (fstIndr.index == pi_sttIdx && LastIndr.index == (pi_sttIdx + pi_nos - 1))
                {
                    for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                    {
                        g_IndrUnit[i].removeDanGrNo(iCurDan);
                        g_RbUnit[i].CurrentDan--;
                    }
                }

                g_RbUnit[pi_sttIdx].RBinfo = 2;

                if (iBefRbMulti >= 0)   //마지막꺼  그룹 만들어주기 위해 
                    g_RbUnit[pi_sttIdx].RB_Mconnect = pi_sttIdx + 1;

                // The other units drop their branch and any multi link, and join the group keyed
                // by the first unit.
                for (int i = (pi_sttIdx + 1); i < (pi_sttIdx + pi_nos); i++)
                {
                    g_RbUnit[i].RBinfo = -1;
                    g_RbUnit[i].RB_Mconnect = 0;
                    g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] = pi_sttIdx + 1;
                }
                int iModI = 0;
                // Each unit first loses every level deeper than its RB, so all units restart at
                // the RB's group before nozzles are assigned.
                for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                {
                    int li_Dan = g_RbUnit[i].CurrentDan;
                    for ( int r = g_IndrUnit[i].DanGrNo.Count -1; r > li_Dan; r--)
                    {
                        if(r <= li_Dan)
                            break;
                        g_IndrUnit[i].removeDanGrNo(r);
                    }
                    g_IndrUnit[i].DanGrNo[li_Dan] = pi_sttIdx + 1;
                    // Above four units, some nozzles hold several units. Those units get an extra
                    // level grouped under the first unit of their nozzle slice. For example, 6
                    // units split {2,2,1,1}, and offset 3 falls in nozzle index 1, whose slice
                    // starts at offset 2.
                    if (pi_nos > 4)     // 5대 이상부터 
                    {
                        int iRealNozzle = -1;
                        // The return value is the first unit position of the slice, and the out
                        // value is the 0-based nozzle index. In this call they land in gridx and
                        // iRealNozzle respectively.
                        int gridx = get_fstIndoorIndexForRbMulti(iIndrNos, pi_sttIdx, i - pi_sttIdx, out iRealNozzle);
                        if (iRealNozzle >= 0 && iRealNozzle < 4 && iIndrNos[iRealNozzle] > 1)
                        {
                            g_IndrUnit[i].InsertNewDanGrNo(li_Dan + 1, gridx + 1);
                            g_IndrUnit[i].CurrentDan = li_Dan + 1;
                        }
                        g_RbUnit[i].NozzleNo = iRealNozzle + 1;
                    }
                    else
                    {
                        g_RbUnit[i].NozzleNo = iModI + 1;
                        if (pi_nos == 3 && i == (pi_sttIdx + pi_nos -1))
                        {
                            g_RbUnit[i].NozzleNo = 4;
                        }
                    }
                    iModI++;
                }
                // The final result comes from the nozzle check, which reads FutureFlag per nozzle.
                retVal = check_RealNozzleNos(pi_sttIdx, pi_nos);
            }
            else
            {
                retVal = 1;
            }
            return retVal;
        }

        /// <summary>
        /// Port-count version of the multi conversion. Units are split evenly over PortNos ports
        /// and the split is not re-done by capacity. It returns 1 on a capacity, FutureFlag or
        /// port-limit failure, and 0 after the units are rewritten.
        /// </summary>
        private int Rbsingles2multi8(int pi_sttIdx, int pi_nos, double pd_Allwcapa, int pi_maxIndrNos, int PortNos , int  pi_vcntPort)
        {
            int retVal = 0;
            int[] iIndrNos = devide_Indoor_simple(pi_nos, PortNos);    // 노즐기준으로 실내기 나누는것
            if (check_eachNozzleCapa(pd_Allwcapa, pi_sttIdx, iIndrNos))
            {
                int eaCnt = 0;
                bool bwithzero;
                // When bwithzero is set, a -1 in the last port's slot rejects the run, and
                // otherwise eaCnt stays 0. When it is not set, the last slot must be 0, and eaCnt
                // counts the non-zero slots.
                int[] FutureFlag = Make_FutureInfo_RbUnit8(pi_sttIdx, iIndrNos, out bwithzero);
                if (bwithzero)
                {
                    if (FutureFlag[PortNos - 1] == -1)   // 마지막 구간이 제로으면 현실기 0대에 현실기 그룹 원천 차단
                        return 1;
                    else
                        eaCnt = 0;
                }
                else
                {
                    if (FutureFlag[PortNos - 1] != 0)   // 마지막 구간이 제로아니면  현실기 8대에 현실기 그룹 원천 차단
                        return 1;
                    else
                    {
                        for (int i = 0; i < FutureFlag.Length; i++)
                        {
                            if (FutureFlag[i] != 0)
                            {
                                eaCnt++;
                            }
                        }
                    }
                }
                //     1조건 Vcnt권소수  + 주관리그룹의 포트수 ~~ 

               Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
            if (pi_vcntPort + eaCnt > Utils._RbvcntPortLimit)
                   return 1;

                int iCurDan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
                int iPrevGr = g_IndrUnit[pi_sttIdx].DanGrNo[iCurDan];
                IndoorPipeUnit fstIndr = Get_FstIndoor(iPrevGr, iCurDan);
                IndoorPipeUnit LastIndr = Get_GrLastIndoor(iPrevGr, iCurDan);

                if (fstIndr.index == pi_sttIdx && LastIndr.index == (pi_sttIdx + pi_nos - 1))
                {
                    for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                    {
                        g_IndrUnit[i].removeDanGrNo(iCurDan);
                        g_RbUnit[i].CurrentDan--;
                    }
                }

                // The owner records the run size. RBinfo is 3 by default, 4 with 12 ports and 2
                // with 4 ports.
                g_RbUnit[pi_sttIdx].ConnectIndrNos = pi_nos;
                g_RbUnit[pi_sttIdx].RBinfo = 3;
                if (PortNos == 12)
                    g_RbUnit[pi_sttIdx].RBinfo = 4;
                if (PortNos == 4)
                    g_RbUnit[pi_sttIdx].RBinfo = 2;


                for (int i = (pi_sttIdx + 1); i < (pi_sttIdx + pi_nos); i++)
                {
                    g_RbUnit[i].RBinfo = -1;
                    g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] = pi_sttIdx + 1;
                }
                for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
                {
                    int li_Dan = g_RbUnit[i].CurrentDan;
                    for (int r = g_IndrUnit[i].DanGrNo.Count - 1; r > li_Dan; r--)
                    {
                        if (r <= li_Dan)
                            break;
                        g_IndrUnit[i].removeDanGrNo(r);
                    }
                    g_IndrUnit[i].DanGrNo[li_Dan] = pi_sttIdx + 1;
                    // The sub-level assignment mirrors the four-nozzle case, bounded by PortNos
                    // instead of 4.
                    if (pi_nos > PortNos)
                    {
                        int iRealNozzle = -1;
                        int gridx = get_fstIndoorIndexForRbMulti(iIndrNos, pi_sttIdx, i - pi_sttIdx, out iRealNozzle);
                        if (iRealNozzle >= 0 && iRealNozzle < PortNos && iIndrNos[iRealNozzle] > 1)
                        {
                            g_IndrUnit[i].InsertNewDanGrNo(li_Dan + 1, gridx + 1);
                            g_IndrUnit[i].CurrentDan = li_Dan + 1;
                        }
                        g_RbUnit[i].NozzleNo = iRealNozzle + 1;
                    }
                    else
                    {
                        for (int j = 0; j < PortNos; j++)
                        {
                            if (iIndrNos[j] > 0)
                            {
                                g_RbUnit[i].NozzleNo = j + 1;
                                iIndrNos[j]--;
                                break;
                            }

                        }
                    }
                    
                }
            }
            else
            {
                retVal = 1;
            }
            return retVal;
        }

        /// <summary>
        /// Collects one FutureFlag per nozzle 1 to 4, using slot 0 as unused, and decides
        /// acceptance, with 0 meaning accepted.
        /// </summary>
        private int check_RealNozzleNos(int pi_fstIdx, int pi_nos)
        {
            int retVal = 0;
            int[] iFlagArr = { -1, -1, -1, -1, -1 };
            for (int i = 0; i < pi_nos; i++)
            {
                int nozzleNo = g_RbUnit[pi_fstIdx + i].NozzleNo;
                if (nozzleNo > 0 && nozzleNo < iFlagArr.Length)
                {
                    // A slot is overwritten while it holds -1 or 1, so once any unit on a nozzle
                    // records 0, that 0 sticks.
                    if (iFlagArr[nozzleNo] == -1 || iFlagArr[nozzleNo] == 1)
                    {
                        iFlagArr[nozzleNo] = g_IndrUnit[pi_fstIdx + i].FutureFlag;
                    }
                }
            }
            int flag0cnt = 0;
            int flag1cnt = 0;
            for (int i = 0; i < 4; i++)
            {
                if (iFlagArr[i + 1] == 0)
                    flag0cnt++;
                else if (iFlagArr[i + 1] == 1)
                    flag1cnt++;
            }
            // All four nozzles flagged 1, or every nozzle in use flagged 1 for small runs,
            // accepts. Otherwise fewer than three 0s rejects, and so does nozzle 4 flagged 1. For
            // example, three units on nozzles 1, 2 and 4 all flagged 1 give flag1cnt 3 = pi_nos,
            // which returns 0.
            if (flag1cnt == 4)
                retVal = 0;
            else if (pi_nos <= 4 && flag1cnt == pi_nos)
                retVal = 0;
            else if (flag0cnt < 3)
                retVal = 1;
            else if (iFlagArr[4] == 1)
                retVal = 1;
            return retVal;
        }

        /// <summary>
        /// Walks the slices in order from pi_fstIdx and keeps a running start offset. It fails on
        /// the first slice whose rounded summed capacity exceeds pd_Alwcapa, while a sum equal to
        /// the limit passes.
        /// </summary>
        private bool check_eachNozzleCapa  (double pd_Alwcapa, int pi_fstIdx, int[] pi_indrNos)
        {
            bool    bRetVal     = true;
            int     iLoopIdx    = 0;

            for (int i = 0; i < pi_indrNos.Length; i++)
            {
                int iIndrIdx = pi_fstIdx + iLoopIdx;
                double capa = Calc_SumIndoorModelCD(iIndrIdx, pi_indrNos[i]);
                capa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, capa);
                if (capa > pd_Alwcapa)
                {
                    bRetVal = false;
                    break;
                }
                iLoopIdx = iLoopIdx + pi_indrNos[i];
            }
            return bRetVal;
        }

        /// <summary>
        /// Splits pi_nos units evenly over four nozzles, giving the remainder to the leading slots.
        /// For example, 6 gives {2,2,1,1} and 3 gives {1,1,1,0}.
        /// </summary>
        private int[] devide_Indoor_simple(int pi_nos)
        {
            int[] retArr = new int[4];
            int iMod = 0;

            for (int i = 0; i < retArr.Length; i++)
            {
                retArr[i] = pi_nos / retArr.Length;
            }

            iMod = pi_nos % retArr.Length;

            for(int i=0; i<retArr.Length; i++)
            {
                if (iMod <= 0)
                    break;
                retArr[i]++;
                iMod--;
            }
            return retArr;
        }

        
         /// <summary>
         /// Same even split over pi_PortNos ports, with lastLoc tracking the last slot that
         /// received a remainder unit.
         /// </summary>
         private int[] devide_Indoor_simple(int pi_nos, int pi_PortNos)  // 4pipe or 9Pipe or 10Pipe or 12Pipe
         {
             int lastLoc = 0;
             int[] retArr = new int[pi_PortNos];
             int iMod = 0;

             for (int i = 0; i < retArr.Length; i++)
             {
                 retArr[i] = pi_nos / retArr.Length;
             }

             iMod = pi_nos % retArr.Length;

             for (int i = 0; i < retArr.Length; i++)
             {
                 if (iMod <= 0)
                     break;
                 retArr[i]++;
                 iMod--;
                 lastLoc = i;
             }

             // With fewer units than ports, the last filled slot's unit moves to the final port.
             // For example, 3 units on 4 ports go {1,1,1,0} → {1,1,0,1}.
             if ( pi_nos < pi_PortNos && retArr[pi_PortNos - 1] == 0)
             {
                 retArr[lastLoc] = 0;
                 retArr[pi_PortNos - 1] = 1;
             }
             return retArr;
         }


        /// <summary>
        /// Re-splits the same total number of units into at most four slices by capacity, writing
        /// the result into pi_indrNos. It returns false when more than four slices would be needed.
        /// </summary>
        private bool devide_IndoorAtCapa(double pd_Alwcapa, int pi_maxIndrNos, int pi_fstIdx, ref int[] pi_indrNos)
        {
            bool bRetVal = true;

            int iLength = 0;
            // The existing slice counts give only the total, and all slots are zeroed for the
            // rebuild.
            for (int i = 0; i < pi_indrNos.Length; i++)
            {
                iLength = iLength + pi_indrNos[i];
                pi_indrNos[i] = 0;
            }

            int iIndoorIdx = 0;
            int iStandardIdx = 0;
            double dSumCapa = 0;

            for (int i = 0; i < iLength; i++)
            {
                int real_idx = i + pi_fstIdx;
                dSumCapa = dSumCapa + g_IndrUnit[real_idx].INDR_ModelCD;
                // A slice closes before the current unit when the rounded running sum passes the
                // limit or pi_maxIndrNos units are already in it. The current unit then starts the
                // next slice. For example, with limit 10 and capacities 6,6,6,6, the result is
                // {1,1,1,1}.
                if (uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dSumCapa) > pd_Alwcapa || (i - iStandardIdx >= pi_maxIndrNos))
                {
                    pi_indrNos[iIndoorIdx] = i - iStandardIdx;
                    iIndoorIdx++;
                    // Closing a fourth slice with units still left means a fifth slice would be
                    // needed, so the split fails.
                    if (iIndoorIdx > 3)
                    {
                        bRetVal = false;
                        break;
                    }
                    iStandardIdx = i;
                    dSumCapa = g_IndrUnit[real_idx].INDR_ModelCD;
                }
            }

            // The remaining units form the final slice, unless four slices were already closed.
            if (iIndoorIdx < 4)
                pi_indrNos[iIndoorIdx] = iLength - iStandardIdx;


            // When everything fits in one or two slices, units are moved out so that at least
            // three nozzles are used. For example, one slice of 5 becomes {3,1,1,0}, and two
            // slices {3,2} become {3,1,1,0}.
            if (iIndoorIdx == 0)
            {
                pi_indrNos[0] = pi_indrNos[0] - 2;
                pi_indrNos[1] = 1;
                pi_indrNos[2] = 1;
            }
            else if (iIndoorIdx == 1)
            {
                pi_indrNos[1] = pi_indrNos[1] - 1;
                pi_indrNos[2] = 1;
                if (pi_indrNos[1] == 0)
                {
                    pi_indrNos[0] = pi_indrNos[0] - 1;
                    pi_indrNos[1] = 1;
                }
            }

            // For more than three units, empty slots are filled from the slot before them in
            // order. This turns {3,1,1,0} into {3,1,0,1}.
            if (iLength > 3 & bRetVal)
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
            return bRetVal;
        }

        /// <summary>
        /// Finds which slice holds the unit at offset pi_tgtNbr. It returns pi_fstIndex plus that
        /// slice's first offset, and the 0-based slice index goes through the out value. For an
        /// offset past the total, the result is 0 and the out value is -1.
        /// </summary>
        private int get_fstIndoorIndexForRbMulti(int[] pi_indrNos, int pi_fstIndex, int pi_tgtNbr , out int pi_Gridx)
        {
            int retVal = 0;
            int index = 0;
            int iPreIdx = 0;
            pi_Gridx = -1;
            for (int i = 0; i < pi_indrNos.Length; i++)
            {
                for (int j = 0; j < pi_indrNos[i]; j++)
                {
                    if (j == 0)
                        iPreIdx = index;

                    if (index == pi_tgtNbr)
                    {
                        pi_Gridx = i;
                        retVal = pi_fstIndex + iPreIdx;
                        // Setting i past the end makes the outer loop stop along with the inner
                        // break.
                        i = pi_indrNos.Length;
                        break;
                    }
                    index++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Over the applicable range starting at g_AplFstRbUnit.index, returns the positions of up
        /// to two multi branches. It returns {-1,-1} when the range is empty, and null when a
        /// single branch appears, when the multi count is not rbNos minus the skip count, or when
        /// there are more than two.
        /// </summary>
        private int [] Selected_Rbmulti_Nos(out int pi_RbNos)
        {
            int[] retArr = { -1, -1 };
            pi_RbNos = 0;
            int li_skipRbNos = 0;
            int rbNos = Serch_Applicable_RbNos(out li_skipRbNos);
            pi_RbNos = rbNos;

            if (rbNos == 0) return retArr;
            int li_ClickRbNos = rbNos - li_skipRbNos;            // Skip 숫자를 제외한 용량만큼의 숫자를 가진 Rb

            int li_CntMulti = 0;
            // For example, rbNos 3 with skip 1 and multis at 10 and 12 yields {10,12}.
            for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + rbNos; i++)
            {
                if (g_RbUnit[i].RBinfo >= 2 && g_RbUnit[i].RBinfo <= 4)
                {
                    if (li_CntMulti < 2)
                        retArr[li_CntMulti] = i;
                    li_CntMulti++;
                }
                else if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].RBinfo < 2)
                {
                    retArr = null;
                    break;
                }
            }
            if (li_ClickRbNos != li_CntMulti)
                retArr = null;
            else if (li_CntMulti > 2)
                retArr = null;

            return retArr;
        }

        /// <summary>
        /// Kind 0 gives the minimum model capacity over the run, and any other kind gives the
        /// maximum. The result is rounded with the capacity preference. An empty run returns the
        /// rounded starting sentinel.
        /// </summary>
        public double Get_MinMaxIndoorModelCD(int pi_kind, int pi_idx, int pi_nos) //0 min 1 max
        {
            double dRetVal = 0;
            if (pi_kind == 0)
                dRetVal = 9999999.99;
            else
                dRetVal = -99999999.9;

            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
            {
                double dTmpVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_IndrUnit[i].INDR_ModelCD.ToString());
                if (pi_kind == 0)
                {
                    if (dRetVal > dTmpVal)
                        dRetVal = dTmpVal;
                }
                else
                {
                    if (dRetVal < dTmpVal)
                        dRetVal = dTmpVal;
                }
            }
            dRetVal = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dRetVal);
            return dRetVal;
        }

        /// <summary>
        /// True as soon as any single unit's rounded capacity exceeds pd_LimVal. An equal value
        /// does not count.
        /// </summary>
        private bool CheckExist_OverOneNozzleCapa(int pi_idx, int pi_nos, double pd_LimVal)
        {
            bool bRetVal = false;
            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
            {
                double dTmpVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_IndrUnit[i].INDR_ModelCD.ToString());
                dTmpVal = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dTmpVal);
                if (dTmpVal > pd_LimVal)
                {
                    bRetVal = true;
                    break;
                }
            }
            return bRetVal;
        }


        /// <summary>
        /// True when no unit already reaches pi_Dan. Once a unit does, the answer is false unless
        /// that unit, or a later one that also reaches pi_Dan, has its header at exactly pi_Dan.
        /// For example, levels {1,3} with pi_Dan 2 and no header give false.
        /// </summary>
        public bool IsNeedAddNewDan(int pi_sttIdx, int pi_nos, int pi_Dan)
        {
            bool bRetVal = true;
            for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
            {
                if (pi_Dan <= g_IndrUnit[i].CurrentDan)
                {
                    bRetVal = false;
                    if (g_IndrUnit[i].HeaderDan == pi_Dan)
                    {
                        bRetVal = true;
                        break;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// True only when the run contains both units with HeaderDan above 0 and units without one.
        /// An empty run gives false.
        /// </summary>
        public bool IsMixtureHeader(int pi_sttIdx, int pi_nos)  //true 헤더도 혼합 등등
        {
            bool bRetVal = true;
            bool bHasHeader = false;
            bool bnoHeader = false;
            for (int i = pi_sttIdx; i < (pi_sttIdx + pi_nos); i++)
            {
                if (g_IndrUnit[i].HeaderDan > 0)
                    bHasHeader = true;
                else
                    bnoHeader = true;   
            }
            if (bRetVal && bHasHeader && bnoHeader)
                bRetVal = true;
            else
                bRetVal = false;
            return bRetVal;
        }

        /// <summary>
        /// Scans every unit from the first unit of pi_idx's branch to the end, checking only units
        /// that map to the same first unit. Each such unit must be exactly one level below its RB
        /// and must have a header.
        /// </summary>
        bool Is_AllIndrHasHeader(int pi_idx)
        {
            bool retBool = true;
            int gttIdx = serch_FstIndxOfRb(pi_idx);
            for (int i = gttIdx; i < g_IndrUnit.Length; i++)
            {
                if (serch_FstIndxOfRb(i) == gttIdx)
                {
                    if (g_IndrUnit[i].CurrentDan == g_RbUnit[i].CurrentDan + 1)   // 아직 처리하지 않은 Sequnce 
                    {
                        if (g_IndrUnit[i].HeaderDan <= 0)   // 없으면
                        {
                            retBool = false;
                            break;
                        }
                    }
                    else
                    {
                        retBool = false;
                        break;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// False when pi_idx holds no branch. Otherwise true only if no later unit, up to the
        /// view's row count, holds a single or multi branch.
        /// </summary>
        private bool IsLastEnableRb(int pi_idx)
        {
            bool retBool = true;
            if (g_RbUnit[pi_idx].RBinfo < 0)    //  해당 구간에 RB 가 없으면
            {
                retBool = false;
            }
            else
            {
                for (int i = (pi_idx + 1); i < g_dtViwIndr.Count; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0)    // 단일이거 멀티 상관없이 뒤에 존재할 경우
                    {
                        retBool = false;
                        break;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// Returns true without checking unless pi_Dan is the level directly above the RB.
        /// Otherwise it scans through the last unit of the pi_Dan group and fails on any branch
        /// other than the slave.
        /// </summary>
        private bool IsLastEnableRb2(int pi_idx , int pi_Dan)
        {
            bool retBool = true;
            if (pi_Dan != g_RbUnit[pi_idx].CurrentDan - 1)
                return retBool;
            int slvRbIndx = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
            slvRbIndx = slvRbIndx - 1;
            int slaveIndr = get_SlaveRbMulti(slvRbIndx);
            int preGr = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
            int curGr = g_IndrUnit[pi_idx].DanGrNo[pi_Dan];
            IndoorPipeUnit lastIndr = Get_GrLastIndoor(curGr, pi_Dan);

            // preGr is the 1-based position of the RB-level group's first unit. Used as a 0-based
            // start, it begins the scan at the unit right after that first unit.
            for (int i = preGr; i <= lastIndr.index; i++)
            {
                if (g_RbUnit[i].RBinfo >= 0 && i != slaveIndr)    // 단일이거 멀티 상관없이 뒤에 존재할 경우
                {
                    retBool = false;
                    break;
                }
            }
            return retBool;
        }

        /// <summary>
        /// Level 0 gives false and level 1 gives true. Deeper than that, the result is true when
        /// the parent group, whose first unit is held in lastIndr, starts before the multi branch
        /// named by RB_Mconnect. For example, a parent group starting at 2 with RB_Mconnect 5 gives
        /// true.
        /// </summary>
        private bool Exist_Before_Onoter_Rb(int pi_idx)
        {
            bool retBool = false;
            int reachIdx = g_RbUnit[pi_idx].CurrentDan - 1;
            if (reachIdx < 0)
            {
                retBool = false;
            }
            else if (reachIdx == 0)
            {
                retBool = true;
            }
            else
            {
                int rbMulti = g_RbUnit[pi_idx].RB_Mconnect - 1;
                int slv = get_SlaveRbMulti(rbMulti);
                int curGr = g_IndrUnit[pi_idx].DanGrNo[reachIdx];
                IndoorPipeUnit lastIndr = Get_FstIndoor(curGr, reachIdx);

                if (lastIndr.index < rbMulti)
                    retBool = true;
            }
            return retBool;
        }


        /// <summary>
        /// Walks from the group's first unit while units share the group at the RB level. It
        /// collects up to four units that either end at that level or open their own group one
        /// level down. Unused slots stay -1.
        /// </summary>
        private int[] get_SameRbMulti_Connect(int pi_idx)
        {
            int[] iret = { -1, -1, -1, -1 };

            int rbDan = g_RbUnit[pi_idx].CurrentDan;
            int gr = g_IndrUnit[pi_idx].DanGrNo[rbDan];
            int index = 0;
            for (int i = gr - 1; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo[rbDan] != gr)
                    break;
                if (g_RbUnit[i].CurrentDan == g_IndrUnit[i].CurrentDan)
                {
                    if (index < 4)
                    {
                        iret[index] = i;
                        index++;

                    }
                }
                else if (g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan + 1] == i + 1)
                {
                    if (index < 4)
                    {
                        iret[index] = i;
                        index++;

                    }
                }
            }
            return iret;
        }

        /// <summary>
        /// Gives pi_idx's 1-based place among the collected units, or 0 when it is absent, and the
        /// last one found is always reported as 4. For example, with {3,5,-1,-1}, position 3 gives
        /// 1 and position 5 gives 4.
        /// </summary>
        private int get_orderofRbMulti(int pi_idx)
        {
            int retVal = 0;
            int lastIdx = -1;
            int[] indexArr = get_SameRbMulti_Connect(pi_idx); // get_SameRbMulti_Connect안에 4개 제한 했으므로 
            for (int i = 0; i < indexArr.Length; i++)
            {
                if (indexArr[i] == pi_idx)
                {
                    retVal = i + 1;
                }
                if (indexArr[i] >= 0)
                    lastIdx = indexArr[i];
            }

            if (lastIdx == pi_idx)
            {
                retVal = 4;
            }

            return retVal;

        }

        /// <summary>
        /// Pushes a new level in at the branch level for the run, grouped under pi_idx. Both levels
        /// and header levels at or below it shift down by one to stay aligned.
        /// </summary>
        private void InsertDan_Before_Rb(int pi_idx, int pi_Nos)
        {
            int rbDan = g_RbUnit[pi_idx].CurrentDan;
            for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
            {
                g_IndrUnit[i].InsertDanGrNo(rbDan, (pi_idx + 1));
                g_IndrUnit[i].CurrentDan++;
                // A header at or below the inserted level moves down with it. For example,
                // HeaderDan 2 with rbDan 2 becomes 3.
                if (g_IndrUnit[i].HeaderDan >= rbDan)
                    g_IndrUnit[i].HeaderDan++;
                // The RB also moves down one level, so each RB keeps the same groups it had before
                // the insertion.
                g_RbUnit[i].CurrentDan++;
            }
        }

        /// <summary>
        /// With no units built, the answer is true. Otherwise it reports whether the first unit
        /// holding a branch (kind 0) or the last one (any other kind) is clicked.
        /// </summary>
        private bool IsClicked_avairable_RbUnit(int pi_kind)    // last은 최종 Rb가 Ea인지 Off인지에 따라...
        {
            bool retBool = false;
            RBPipeUnit first = null;
            RBPipeUnit last = null;

            if (g_RbUnit == null) return true;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if (first == null)
                        first = g_RbUnit[i];
                    last = g_RbUnit[i];
                }
            }

            if (pi_kind == 0)   //first
            {
                retBool = first.IsClicked;
            }
            else    //last
            {
                retBool = last.IsClicked;
            }
            return retBool;
        }

        /// <summary>
        /// True only when the unit at position 0 is clicked (kind other than 1), or when the last
        /// view row's unit is clicked (kind 1).
        /// </summary>
        private bool IsClicked_avairable_IndoorUnit(int pi_kind)
        {
            bool retBool = false;
            int iSTT = 0;
            if (pi_kind == 1)
            {
                iSTT = g_dtViwIndr.Count - 1;
            }

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    if (i == iSTT)
                    {
                        retBool = true;
                        break;
                    }
                }
            }
            return retBool;
        }

        /// <summary>
        /// True when there are no units or the RB sits at level 0. Otherwise the slave branch of
        /// the parent group's last unit must be clicked, and no branch after that group may be
        /// clicked.
        /// </summary>
        private bool IsClicked_avairable_LastRbNos(int pi_idx, int pi_RbNos)    //pi_idx는 rb unit의 idx
        {
            bool bRetVal = false;
            if (g_RbUnit == null) return true;

            int iCurDan = g_RbUnit[pi_idx].CurrentDan - 1;
            if (iCurDan < 0)
                return true;
            int preGr = g_IndrUnit[pi_idx].DanGrNo[iCurDan];
            IndoorPipeUnit LastRbUnit = Get_GrLastIndoor(preGr, iCurDan);

            // The last unit's group number at the RB level, minus 1, gives the position of that
            // sub-group's first unit, which holds the slave branch.
            int iSlaveRb = LastRbUnit.DanGrNo[g_RbUnit[pi_idx].CurrentDan] - 1;

            bRetVal = g_RbUnit[iSlaveRb].IsClicked;
            if (bRetVal)
            {
                for (int i = LastRbUnit.index + 1; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0)
                    {
                        if (g_RbUnit[i].IsClicked)
                        {
                            bRetVal = false;
                            break;
                        }
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Runs only with more than two levels. When the parent group and the grandparent group end
        /// at the same unit, the shared span loses the parent level for units whose RB sits
        /// directly below it. For example, a parent 4..7 under a grandparent 2..7 is trimmed across
        /// 4..7.
        /// </summary>
        private void Remove_Same_DanGr_Rb(int pi_idx)
        {
            if (g_IndrUnit[pi_idx].DanGrNo.Count > 2)
            {
                int curDan = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 1;
                int preGr = g_IndrUnit[pi_idx].DanGrNo[curDan];
                IndoorPipeUnit First = Get_FstIndoor(preGr, curDan);
                IndoorPipeUnit Last = Get_GrLastIndoor(preGr, curDan);

                curDan = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 2;
                preGr = g_IndrUnit[pi_idx].DanGrNo[curDan];
                IndoorPipeUnit First2 = Get_FstIndoor(preGr, curDan);
                IndoorPipeUnit Last2 = Get_GrLastIndoor(preGr, curDan);

                if (Last.index == Last2.index)
                {
                    curDan = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 1;
                    int iFrom = First.index;
                    // The span starts at whichever of the two first units comes later, so only
                    // units inside both groups are changed.
                    if (First.index < First2.index)
                        iFrom = First2.index;
                    {
                        for (int i = iFrom; i <= Last.index; i++)
                        {
                            if (curDan == g_RbUnit[i].CurrentDan - 1)
                            {
                                g_IndrUnit[i].removeDanGrNo(curDan);
                                g_RbUnit[i].CurrentDan--;
                            }
                        }
                    }
                }
            }
        }
    }
}

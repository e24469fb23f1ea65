/*
 * Helpers of the partial DrawPiping class that read and edit the RB unit layout kept in the
 * parallel arrays g_RbUnit and g_IndrUnit, both indexed by indoor position. Each indoor's DanGrNo
 * list gives, per level, the 1-based position of its group's first unit, and
 * g_RbUnit[i].CurrentDan picks the level in use. RBinfo classifies the unit at a position:
 * negative entries are resolved to their group head, and RBinfo 2 units can be joined as master
 * and slave through the 1-based RB_Mconnect link. serch_FstIndxOfRb and its siblings map a
 * position to its owning unit, and the capacity sums and port counters build on that mapping. Port
 * checks mark nozzles plus the spans from CM.Get_Occupacy_Ports for the outdoor row in
 * Utils._dtRowOutdoor, then count what stays free. The remaining methods validate or apply
 * selection and level edits in place, and the scans assume the two arrays have the same length and
 * that a group's members sit in consecutive positions.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        // Make Refrigeant Branch unit
        //▶ RB-Unit 그리기, RB를 그룹에서 삭제/불가로 바꿀 때, 지운 RB 뒤에 있는 RB까지 함께 삭제되는 문제 수정
        private void RemoveRbUpper1Dan(int pi_idx)
        {
            // Takes the unit at pi_idx out of its group on level CurrentDan - 1 and steps its
            // CurrentDan back by one. Only a unit whose CurrentDan is 2 or more is changed; at
            // CurrentDan 0 or 1 nothing is written.
            int ii_dan = g_RbUnit[pi_idx].CurrentDan - 1;
            if (ii_dan < 0) return;

            int ii_grNo = g_IndrUnit[pi_idx].DanGrNo[ii_dan];
            // The group's last index is read before removeDanGrNo runs, so the old extent of the
            // group is still known.
            int ii_lastIdx = Get_GrLastIndoor(ii_grNo, ii_dan).index;
            if (ii_dan > 0)
            {
                g_IndrUnit[pi_idx].removeDanGrNo(ii_dan);
                g_RbUnit[pi_idx].CurrentDan--;

                // The members after pi_idx, up to the old last unit, are renumbered to group
                // pi_idx + 2, which is headed by the next position. Example: the group spans 3..6
                // on level 1 and pi_idx is 3, so units 4..6 get DanGrNo[1] = 5, the 1-based number
                // of position 4.
                if (pi_idx < ii_lastIdx)
                {
                    for (int n = pi_idx + 1; n <= ii_lastIdx; n++)
                    {
                        g_IndrUnit[n].DanGrNo[ii_dan] = pi_idx + 1 + 1; //자신의 위/아래로 같이 움직여야 함.
                    }
                }
            }
        }

        private bool IsincludeRbMulti(int pi_idx, int pi_RbNos)
        {
            // True when any position in [pi_idx, pi_idx + pi_RbNos) has RBinfo 2, or has a
            // negative RBinfo whose owner found by serch_FstIndxOfRb has RBinfo 2. With no
            // g_RbUnit array it returns true.
            bool bl_rt = false;
            if(g_RbUnit == null)
            {
                return true;
            }
            for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
            {
                if (g_RbUnit[i].RBinfo == 2)
                {
                    bl_rt = true;
                    break;
                }
                else if(g_RbUnit[i].RBinfo < 0)
                {
                    int ii_ref = serch_FstIndxOfRb(i);
                    if (g_RbUnit[ii_ref].RBinfo == 2)
                    {
                        bl_rt = true;
                        break;
                    }
                }
            }
            return bl_rt;
        }

        private bool IsincludeRbMulti8(int pi_idx, int pi_RbNos)
        {
            // Same scan as IsincludeRbMulti, but it looks for RBinfo 3 or 4. A negative entry is
            // checked through its owning unit, which for these types is the group head itself.
            bool bl_rt = false; if (g_RbUnit == null) return true;

            for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
            {
                if (g_RbUnit[i].RBinfo == 3 || g_RbUnit[i].RBinfo == 4)
                {
                    bl_rt = true;
                    break;
                }
                else if (g_RbUnit[i].RBinfo < 0)
                {
                    int ii_ref = serch_FstIndxOfRb(i);
                    if (g_RbUnit[ii_ref].RBinfo == 3 || g_RbUnit[ii_ref].RBinfo == 4)
                    {
                        bl_rt = true;
                        break;
                    }
                }
            }
            return bl_rt;
        }

        /// <summary>
        /// 현재 그룹에 Master로서 Rb.Multi가 포함되어 있는지
        /// </summary>
        private int IsIncludeRbMultiJoin_Master(int pi_idx, int pi_RbNos)
        {
            // Returns the first position in the range that has RBinfo 2 and whose RB_Mconnect
            // points at itself (i + 1, 1-based). Returns -1 when there is no such unit or no
            // array.
            int ii_rt = -1;

            if (g_RbUnit == null) return ii_rt;

            for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
            {
                if (g_RbUnit[i].RBinfo == 2)
                {
                    if (g_RbUnit[i].RB_Mconnect == i + 1) // Master //멀티의 Master는 CurrentDan이 본인이라고 가정.
                    {
                        ii_rt = i;
                        break;
                    }
                }
            }
            return ii_rt;
        }

        /// <summary>
        /// 현재 그룹에 Slave로서 Rb.Multi가 포함되어 있는지
        /// </summary>
        private int IsIncludeRbMultiJoin_Slave(int pi_idx, int pi_RbNos, int pi_MstrIdx)
        {
            // Returns the first RBinfo 2 position in the range that is linked to pi_MstrIdx
            // (RB_Mconnect == pi_MstrIdx + 1) and is not the master itself. It is meant to take
            // the index that IsIncludeRbMultiJoin_Master returned.
            int ii_rt = -1;

            if (g_RbUnit == null) return ii_rt;

            for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
            {
                if (g_RbUnit[i].RBinfo == 2)
                {
                    if (g_RbUnit[i].RB_Mconnect == pi_MstrIdx + 1 && i != pi_MstrIdx) // Slave //멀티 제어 기기 Master 정보 저장.
                    {
                        ii_rt = i;
                        break;
                    }
                }
            }
            return ii_rt;
        }

        // 첫아실행기기와 멀티 Master를 찾아낸다.
        private int serch_FstIndxOfRb(int pi_idx)
        {
            // Resolves a position to the unit that owns its branch. A negative RBinfo goes to the
            // head of its group on the current level through Get_FstIndoor, and a head with RBinfo
            // 2 is resolved further to its master. An RBinfo 2 unit resolves to its master, and
            // any other unit resolves to itself.
            int ii_rt = -1;
            if (g_RbUnit[pi_idx].RBinfo < 0) // NoRbUnit
            {
                int ii_dangrNo = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
                ii_rt = Get_FstIndoor(ii_dangrNo, g_RbUnit[pi_idx].CurrentDan).index;
                if (g_RbUnit[ii_rt].RBinfo == 2)
                {
                    ii_rt = serch_FstIndexOfRbMulchJoin(ii_rt);
                }
            }
            else if (g_RbUnit[pi_idx].RBinfo == 2)
            {
                ii_rt = serch_FstIndexOfRbMulchJoin(pi_idx);
            }
            else
            {
                ii_rt = pi_idx;
            }

            return ii_rt;
        }

        public int serch_FstIndexOfRbMulchJoin(int pi_idx)
        {
            // Returns -1 for a negative index or a unit without RBinfo 2. A linked unit returns
            // its master's zero-based index (RB_Mconnect 4 gives 3), and an unlinked one returns
            // itself.
            int ii_rt = -1;
            if (pi_idx >= 0 && g_RbUnit[pi_idx].RBinfo == 2)
            {
                if (g_RbUnit[pi_idx].RB_Mconnect > 0)
                {
                    ii_rt = g_RbUnit[pi_idx].RB_Mconnect - 1;
                }
                else
                {
                    ii_rt = pi_idx;
                }
            }
            return ii_rt;
        }

        private int serch_ChildIndexOfRbMulchJoin(int pi_idx)
        {
            // For a linked RBinfo 2 unit that is its own master, the slave is the first later unit
            // that carries the same RB_Mconnect. A linked non-master returns itself. An unlinked
            // unit, another RBinfo, or a master with no slave returns -1.
            int ii_rt = -1;
            if (pi_idx >= 0 && g_RbUnit[pi_idx].RBinfo == 2)
            {
                if (g_RbUnit[pi_idx].RB_Mconnect > 0)
                {
                    int ii_mCon = g_RbUnit[pi_idx].RB_Mconnect;
                    if (pi_idx == ii_mCon - 1)     //Master index 가 리턴되면
                    {
                        // The scan starts at RB_Mconnect, which equals pi_idx + 1, so the master
                        // is skipped and a slave placed before its master is never found.
                        for (int i = ii_mCon; i < g_RbUnit.Length; i++)
                        {
                            if (g_RbUnit[i].RB_Mconnect == ii_mCon)
                            {
                                ii_rt = i;
                                break;
                            }
                        }
                    }
                    else
                    {
                        ii_rt = pi_idx;
                    }
                }
            }

            return ii_rt;
        }

        private double Sum_RbModelCD(int pi_idx)
        {
            // Only the owning position gets a nonzero total, so calling this for every position
            // counts each group once. For a linked multi, the master position returns its own
            // group's capacity plus the slave's group. For other owners the position returns its
            // own group, and every other position returns 0. A missing slave (-1) adds 0.
            double rt_capa = 0;

            int ii_ref = serch_FstIndxOfRb(pi_idx); 
            if (g_RbUnit[ii_ref].RBinfo == 2 && g_RbUnit[ii_ref].RB_Mconnect > 0)
            {
                int ii_mstr = serch_FstIndexOfRbMulchJoin(ii_ref);
                if (ii_mstr == pi_idx)
                {
                    int ii_slave = serch_ChildIndexOfRbMulchJoin(ii_ref);
                    rt_capa = Sum_eachRbCnnctdModelCD(ii_mstr);
                    rt_capa += Sum_eachRbCnnctdModelCD(ii_slave);
                }
            }
            else
            {
                if (ii_ref == pi_idx)
                {
                    rt_capa = Sum_eachRbCnnctdModelCD(ii_ref);
                }
            }
            return rt_capa;
        }

        private double Sum_eachRbCnnctdModelCD(int pi_Idx)
        {
            // Adds INDR_ModelCD over the run of units from pi_Idx onward whose group number on
            // their own CurrentDan equals pi_Idx + 1. Units that lack that level are skipped. Once
            // something has been added, the first unit of another group ends the scan. Example:
            // pi_Idx 2, units 2..4 in group 3 and unit 5 in group 6 give the sum of 2..4. A
            // negative index gives 0.
            double rt_capa = 0;
            if (pi_Idx >= 0)
            {
                for (int i = pi_Idx; i < g_RbUnit.Length; i++)
                {
                    int ii_dan = g_RbUnit[i].CurrentDan;

                    if (g_IndrUnit[i].DanGrNo.Count > ii_dan)
                    {
                        int ii_dangr = g_IndrUnit[i].DanGrNo[ii_dan];
                        if (ii_dangr == pi_Idx+1)
                        {
                            rt_capa += g_IndrUnit[i].INDR_ModelCD;
                        }
                        else if (rt_capa > 0)
                            break;
                    }
                }
            }
            return rt_capa;
        }

        /// <summary>
        /// 연결된 실내기들의 Sum Capa & Indoor Number & Disc Capa
        /// </summary>
        private double Sum_eachRbCnnctdModelCD(int pi_Idx, out int pi_Nos, out double pd_discCapa)
        {
            // Same run as the single-argument overload. pi_Nos counts the members, and pd_discCapa
            // adds the capacity of the members whose RBinfo is not 1.
            pi_Nos = 0;
            pd_discCapa = 0d;

            double rt_capa = 0;
            if (pi_Idx >= 0)
            {
                for (int i = pi_Idx; i < g_RbUnit.Length; i++)
                {
                    int ii_dan = g_RbUnit[i].CurrentDan;

                    if (g_IndrUnit[i].DanGrNo.Count > ii_dan)
                    {
                        int ii_dangr = g_IndrUnit[i].DanGrNo[ii_dan];
                        if (ii_dangr == pi_Idx + 1)
                        {
                            rt_capa += g_IndrUnit[i].INDR_ModelCD;
                            pi_Nos = pi_Nos + 1;

                            if (g_RbUnit[i].RBinfo != 1)
                            {
                                pd_discCapa = pd_discCapa + g_IndrUnit[i].INDR_ModelCD;
                            }
                        }
                        else if (rt_capa > 0)
                            break;
                    }
                }
            }
            return rt_capa;
        }
        #region Sum Model Capa 
        /// <summary>
       /// 그규로 그려진 실내기들의 Sum Capa
       /// </summary>
       /// <returns></returns>
        private double Sum_TotalModelCD()
        {
            // Sums every indoor. ModelType.IDU_DXKIT and IDU_SUBCOOL units contribute
            // DXkit_RatedTC in place of INDR_ModelCD.
            double rt_capa = 0;

            //SubCool 타입일 경우에는 CondUnit으로 간주.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                double temp = g_IndrUnit[i].INDR_ModelCD;

                if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_DXKIT || STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_SUBCOOL)
                {
                    temp = g_IndrUnit[i].DXkit_RatedTC;
                }

                rt_capa += temp;
            }
            return rt_capa;
        }
        /// <summary>
        /// FutureFlag 가 0이 아닌 실내기 Capacity 제외한 용량 합산
        /// </summary>
        /// <returns></returns>
        private double Sum_TotalModelCD_ExcFuture()
        {
            // Same total as Sum_TotalModelCD, restricted to units with FutureFlag 0.
            double rt_capa = 0;

            //SubCool 타입일 경우에는 CondUnit으로 간주.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    double temp = g_IndrUnit[i].INDR_ModelCD;

                    if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_DXKIT || STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_SUBCOOL)
                    {
                        temp = g_IndrUnit[i].DXkit_RatedTC;
                    }

                    rt_capa += temp;
                }
            }
            return rt_capa;
        }
        /// <summary>
        /// 그규로 그려진 실내기들의 Cooling 일경우 Sum Capa
        /// </summary>
        /// <returns></returns>
        private double Sum_CoolingModelCD()
        {
            // Counts only positions whose RBinfo is 1. g_RbUnit is indexed by g_IndrUnit
            // positions, so both arrays must be the same length. With no g_RbUnit array the result
            // is 0.
            double rt_capa = 0;
            if (g_RbUnit != null)
            {
                //SubCool Type 일경우 CondUnit으로 간주.
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo == 1)
                    {
                        double temp = g_IndrUnit[i].INDR_ModelCD;
                        
                        if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_DXKIT ||  STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_SUBCOOL )
                        {
                            temp = g_IndrUnit[i].DXkit_RatedTC;
                        }
                        rt_capa += temp;
                    }
                }
            }
            return rt_capa;
        }


        /// <summary>
        /// FutureFlag 가 0이 아닌 실내기 Cooling 일경우 Sum Capa 제외
        /// </summary>
        /// <returns></returns>
        private double Sum_CoolingModelCD_ExcFuture()
        {
            // Requires both RBinfo 1 and FutureFlag 0; otherwise the same as Sum_CoolingModelCD.
            double rt_capa = 0;
            if (g_RbUnit != null)
            {
                //SubCool Type 일경우 CondUnit으로 간주.
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo == 1 && g_IndrUnit[i].FutureFlag == 0)
                    {
                        double temp = g_IndrUnit[i].INDR_ModelCD;

                        if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_DXKIT || STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_SUBCOOL)
                        {
                            temp = g_IndrUnit[i].DXkit_RatedTC;
                        }
                        rt_capa += temp;
                    }
                }
            }
            return rt_capa;
        }

        /// <summary>
        /// 지정된 실내기 중 FutureFlag 가 일치하는 실내기 용량 총합
        /// </summary>
        private double Sum_tergetIndoorsModelCD(int pi_FutureFlag, List<int> pl_Indxes)
        {
            // Sums only the listed indices whose FutureFlag equals pi_FutureFlag. An index listed
            // twice is added twice, and an empty list gives 0.
            double rt_capa = 0;

            //SubCool 타입일 경우에는 CondUnit으로 간주.
            foreach (int i in pl_Indxes)
            {
                if (g_IndrUnit[i].FutureFlag == pi_FutureFlag)
                {
                    double temp = g_IndrUnit[i].INDR_ModelCD;

                    if (STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_DXKIT || STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)ModelType.IDU_SUBCOOL)
                    {
                        temp = g_IndrUnit[i].DXkit_RatedTC;
                    }

                    rt_capa += temp;
                }
            }
            return rt_capa;
        }
        #endregion

        public bool IsConnectedHeader(int pi_sttIdx, int pi_endIdx, int pi_Dan)
        {
            // True when any position in the inclusive range has HeaderDan equal to pi_Dan. The
            // loop runs to the end, but the result is the same as stopping at the first hit.
            bool rt_rst = false;

            for (int i = pi_sttIdx; i <= pi_endIdx; i++)
            {
                if (g_IndrUnit[i].HeaderDan == pi_Dan)
                {
                    rt_rst = true;
                }
            }
            return rt_rst;
        }

        public bool IsSameRbConnect(int pi_sttIdx, int pi_nos) //Change Indr Height role
        {
            // Only when gi_HrFlag is 1, every unit in [pi_sttIdx, pi_sttIdx + pi_nos) must share
            // the first unit's group number on its own current level. Any other flag value gives
            // true.
            bool bl_canChange_Height = true;

            if (gi_HrFlag == 1)
            {
                int ii_TheDan = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];

                for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                {
                    if (ii_TheDan != g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
                    {
                        bl_canChange_Height = false;
                        break;
                    }
                }
            }

            return bl_canChange_Height;
        }

        /// <summary>
        /// 영역안의 Vacant 하고 있는 Port수 산출
        /// </summary>
        /// <param name="pi_exiIdx">현재 위치한 실내기의 Index</param>
        /// <returns>가용 Port 개수</returns>
        public int HowMany_VacantPort_New(int pi_exiIdx, out int[] pi_Nos)
        {
            // With gi_HrFlag 1, adds up the vacant nozzles of every unit with RBinfo 2..4, except
            // the one heading pi_exiIdx's group. It does this once per Get_Vacunt_Nozzles case and
            // returns the larger total. pi_Nos keeps both totals. A negative pi_exiIdx leaves
            // ii_danGr at 0, which matches no 1-based group, so nothing is excluded.
            int rt_posi = 0;
            int[] ii_ports = new int[2];
            pi_Nos = new int[2];

            int ii_danGr = 0;
            if (pi_exiIdx >= 0)
            {
                ii_danGr = g_IndrUnit[pi_exiIdx].DanGrNo[g_RbUnit[pi_exiIdx].CurrentDan];
            }

            if (gi_HrFlag == 1)
            {
                // Case 0 lets only installed units (FutureFlag 0) hold ports, and case 1 lets
                // every unit hold ports.
                for (int k = 0; k < 2; k++)
                {
                    rt_posi = 0;
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        if (4 >= g_RbUnit[i].RBinfo && g_RbUnit[i].RBinfo >= 2)
                        {
                            int ii_i = i + 1;
                            // A group number of i + 1 means the unit at i heads pi_exiIdx's own
                            // group, so its ports are not offered.
                            if (ii_danGr == ii_i)
                            {
                                continue;
                            }
                            int ii_PortNos = this.CM.Get_RbMulti_PortNos(g_RbUnit[i].RBinfo);
                            ii_ports[k] = Get_Vacunt_Nozzles(k, ii_PortNos, i);
                            pi_Nos[k] = pi_Nos[k] + ii_ports[k];
                        }
                    }
                }//Port Mode 별 고려

                rt_posi = pi_Nos[0]; //2RB Mode
                if (rt_posi < pi_Nos[1]) rt_posi = pi_Nos[1];  //4RB Mode
            }

            return rt_posi;
        }

        // RB8 용 함수
        public int HowMany_VacantPort_OneRb8(int pi_Idx)
        {
            // For one unit with RBinfo 2..4, computes the vacant nozzles under both cases and
            // returns the larger. If every connected unit is future, case 0 reports 0 and the
            // result comes from case 1. Another RBinfo, or gi_HrFlag other than 1, gives 0.
            int rt_posi = 0;

            if (gi_HrFlag == 1)
            {
                int[] ports = new int[2];

                for (int i = 0; i < 2; i++)
                {
                    rt_posi = 0;

                    if (2 <= g_RbUnit[pi_Idx].RBinfo && g_RbUnit[pi_Idx].RBinfo <= 4)
                    {
                        int ii_PortNos = this.CM.Get_RbMulti_PortNos(g_RbUnit[pi_Idx].RBinfo);

                        ports[i] = Get_Vacunt_Nozzles(i, ii_PortNos, pi_Idx);
                    }
                }

                rt_posi = ports[0]; 
                if (rt_posi < ports[1])
                    rt_posi = ports[1];
            }

            return rt_posi;
        }
        public int HowMany_VacantPort_OneRb4(int pi_Idx)
        {
            // From pi_Idx, finds the first RBinfo 2 unit and tallies installed units (FutureFlag
            // 0) per nozzle for it and the negative-RBinfo units that follow it. Returns how many
            // of the four nozzles have no installed unit, with no port spans applied. Example: the
            // RB on nozzle 1, the next unit on nozzle 2 and a future unit on nozzle 3 give
            // [1,1,0,0], so 2 nozzles are free.
            int rt_posi = 0; bool BL_END = false;

            int[] ii_ports = new int[4];

            if (gi_HrFlag == 1)
            {
                for (int i = pi_Idx; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RBinfo == 2)
                    {
                        // A second RBinfo 2 unit closes the group that was being tallied.
                        if (BL_END == true)
                        {
                            rt_posi = count_vacantPort(ii_ports);
                            BL_END = false;
                            break;
                        }

                        for (int k = 0; k < ii_ports.Length; k++) ii_ports[k] = 0;
                        if (g_IndrUnit[i].FutureFlag == 0)
                        {
                            // NozzleNo is one-based; a nozzle number outside 1..4 is not counted.
                            int ii_j = g_RbUnit[i].NozzleNo - 1;
                            if (ii_j >= 0 && ii_j < ii_ports.Length) ii_ports[ii_j] = ii_ports[ii_j] + 1;
                        }
                        BL_END = true;
                        continue;
                    }
                    else
                    {
                        if (BL_END == true && g_RbUnit[i].RBinfo < 0)
                        {
                            if (g_IndrUnit[i].FutureFlag == 0)
                            {
                                int ii_j = g_RbUnit[i].NozzleNo - 1;
                                if (ii_j >= 0 && ii_j < ii_ports.Length) ii_ports[ii_j] = ii_ports[ii_j] + 1;
                            }
                        }
                        else if (BL_END == true)
                        {
                            // Any other non-negative RBinfo after the group also closes it.
                            rt_posi = count_vacantPort(ii_ports); BL_END = false;
                            break;
                        }
                    }
                }//Port Mode 별 고려

                // A group that runs to the end of the array is counted here.
                if (BL_END == true)
                {
                    rt_posi = count_vacantPort(ii_ports);
                }
            }

            return rt_posi;
        }

        /// <summary>
        /// 한 그룹 이내의 Indoor에서 Check
        /// </summary>
        /// <param name="pi_Case">0 Occupied Port, 1 Vacant Port</param>
        /// <param name="pi_PortNos">Nozzle 개수</param>
        /// <param name="pi_sttIdx"></param>
        /// <returns></returns>
        private int Get_Vacunt_Nozzles(int pi_Case, int pi_PortNos, int pi_sttIdx)
        {
            // Marks ports for the units from pi_sttIdx across Count_SameRbConnect_IndoorNos
            // positions. Each unit marks its nozzle plus the zero-based inclusive span from
            // CM.Get_Occupacy_Ports, and the result is the count of unmarked ports. Example: four
            // ports with units on nozzles 1 and 3, each with a single-port span, give 2.
            bool b_posi = true;
            int[] ii_mark = new int[pi_PortNos];

            int ii_ConnectedNos = pi_sttIdx + Count_SameRbConnect_IndoorNos(pi_sttIdx);
            for (int i = pi_sttIdx; i < ii_ConnectedNos; i++)
            {
                if (pi_Case == 0)
                {
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        int ii_j = g_RbUnit[i].NozzleNo - 1;
                        // In case 0, an out-of-range nozzle still clears b_posi even though it
                        // marks nothing.
                        if (ii_j < 0 || ii_j >= ii_mark.Length) { b_posi = false; continue; }
                        ii_mark[ii_j] = 1;

                        //OffSet개념추가로 인한 Mark 처리
                        int[] ii_occupacy = CM.Get_Occupacy_Ports(
                            pi_PortNos,
                            ii_j,
                            g_IndrUnit[i].INDR_ModelCD
                            , Utils._dtRowOutdoor["OutDR_Type"].ToString()
                            , Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                        for (int j = ii_occupacy[0]; j <= ii_occupacy[1]; j++)
                        {
                            ii_mark[j] = 1;
                        }
                        b_posi = false;
                    }
                }
                else
                {
                    int ii_j = g_RbUnit[i].NozzleNo - 1;
                    if (ii_j < 0 || ii_j >= ii_mark.Length) continue;
                    ii_mark[ii_j] = 1;

                    //OffSet개념추가로 인한 Mark 처리
                    int[] ii_occupacy = CM.Get_Occupacy_Ports(
                        pi_PortNos,
                        ii_j,
                        g_IndrUnit[i].INDR_ModelCD
                        , Utils._dtRowOutdoor["OutDR_Type"].ToString()
                        , Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                    for (int j = ii_occupacy[0]; j <= ii_occupacy[1]; j++)
                    {
                        ii_mark[j] = 1;
                    }
                }
            }

            int ii_ret = count_vacantPort(ii_mark);

            // In case 0, when no installed unit was met (b_posi is still true), the result is
            // forced to 0 rather than reporting every port as free.
            if (pi_Case == 0 & b_posi) ii_ret = 0;

            return ii_ret;
        }
        private int[] Make_FutureInfo_RbUnit8(int pi_PortNos, int pi_sttIdx)
        {
            // Builds one entry per port: -1 where no unit covers the port, otherwise the
            // FutureFlag of a covering unit. It scans from pi_sttIdx through the last unit of that
            // unit's group on its current level.
            int[] rt_infs = new int[pi_PortNos];

            for (int i = 0; i < rt_infs.Length; i++) rt_infs[i] = -1;

            //RbUnit 상하 방향을 고려한 SameInfo paramete
            int ii_danIntinArry1 = g_RbUnit[pi_sttIdx].CurrentDan;
            int ii_danGrIntinArry1 = g_IndrUnit[pi_sttIdx].DanGrNo[ii_danIntinArry1];
            CustomTool.IndoorPipeUnit pu_lastIndoor = Get_GrLastIndoor(ii_danGrIntinArry1, ii_danIntinArry1);

            for (int i = pi_sttIdx; i <= pu_lastIndoor.index; i++)
            {
                //Current Indr-Index 용량을 Port로 변경
                int ii_j = g_RbUnit[i].NozzleNo - 1;

                int[] ii_occupacy = CM.Get_Occupacy_Ports(
                    pi_PortNos,
                    ii_j,
                    g_IndrUnit[i].INDR_ModelCD
                    , Utils._dtRowOutdoor["OutDR_Type"].ToString()
                    , Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                for (int j = ii_occupacy[0]; j <= ii_occupacy[1]; j++)
                {
                    // A port takes a new flag only while it holds -1 or 1, so the first other flag
                    // stays. Example: a future unit (1) and then an installed unit (0) leave 0,
                    // and installed then future also leave 0.
                    if (rt_infs[j] == -1 || rt_infs[j] == 1)
                        rt_infs[j] = g_IndrUnit[i].FutureFlag; //Port Mode:2 FutureFlag
                }
            }

            return rt_infs;
        }
        private int[] Make_FutureInfo_RbUnit8(int pi_sttIdx, int[] pi_PortindrNos, out bool pb_AllFuture)
        {
            // pi_PortindrNos[i] is the number of units on port i, and the units are taken in order
            // from pi_sttIdx, so they must be ordered by port. Example: counts [2,0,1,0] put
            // pi_sttIdx and pi_sttIdx + 1 on port 0 and pi_sttIdx + 2 on port 2. pb_AllFuture is
            // cleared when a unit with FutureFlag 0 covers at least one port.
            pb_AllFuture = true;
            int[] rt_infs = new int[pi_PortindrNos.Length];

            for (int i = 0; i < rt_infs.Length; i++) rt_infs[i] = -1;

            int ii_cur_Idx = pi_sttIdx;

            for (int i = 0; i < pi_PortindrNos.Length; i++)
            {
                if (pi_PortindrNos[i] > 0)
                {
                    for (int k = 0; k < pi_PortindrNos[i]; k++)
                    {
                        int[] ii_occupacy = CM.Get_Occupacy_Ports(
                        pi_PortindrNos.Length,
                        i,
                        g_IndrUnit[ii_cur_Idx].INDR_ModelCD
                        , Utils._dtRowOutdoor["OutDR_Type"].ToString()
                        , Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                        for (int j = ii_occupacy[0]; j <= ii_occupacy[1]; j++)
                        {
                            if (rt_infs[j] == -1 || rt_infs[j] == 1)
                                rt_infs[j] = g_IndrUnit[ii_cur_Idx].FutureFlag; //Port Mode:2 FutureFlag
                            if (g_IndrUnit[ii_cur_Idx].FutureFlag == 0) pb_AllFuture = false;
                        }

                        ii_cur_Idx++;
                    }
                }
            }
            return rt_infs;
        }

        //▶ 일부 150Capa 이상 일 때, 기존 의도와 다른 Port에 배분되는지 확인
        private bool Check_RbConnectedNos_Info(int pi_PortNos, int pi_sttIdx)
        {
            // Walks the group from pi_sttIdx to its last unit. A single-port span adds one to the
            // count at its nozzle, so units may share that port. A span over several ports needs
            // each covered port to be unmarked, or the result is false. The check uses only marks
            // left by earlier units. Example: A on nozzle 1 with a single port sets mark[0] = 1;
            // then B on nozzle 1 spanning 0..1 finds mark[0] set and fails.
            bool b_posi = true;
            int[] ii_mark = new int[pi_PortNos];

            //RbUnit 상하 방향을 고려한 SameInfo paramete
            int ii_danIntinArry1 = g_RbUnit[pi_sttIdx].CurrentDan;
            int ii_danGrIntinArry1 = g_IndrUnit[pi_sttIdx].DanGrNo[ii_danIntinArry1];
            CustomTool.IndoorPipeUnit pu_lastIndoor = Get_GrLastIndoor(ii_danGrIntinArry1, ii_danIntinArry1);

            for (int i = pi_sttIdx; i <= pu_lastIndoor.index; i++)
            {
                int ii_j = g_RbUnit[i].NozzleNo - 1;
                if (ii_j >= 0 && ii_j < ii_mark.Length)
                {
                    int[] ii_occupacy = CM.Get_Occupacy_Ports(
                        pi_PortNos,
                        ii_j,
                        g_IndrUnit[i].INDR_ModelCD
                        , Utils._dtRowOutdoor["OutDR_Type"].ToString()
                        , Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                    if (ii_occupacy[0] == ii_occupacy[1])
                    {
                        ii_mark[ii_j]++;
                    }
                    else
                    {
                        for (int k = ii_occupacy[0]; k <= ii_occupacy[1]; k++)
                        {
                            if (ii_mark[k] == 0)
                            {
                                ii_mark[k] = 1;
                            }
                            else
                            {
                                b_posi = false;
                                break;
                            }
                        }
                    }
                }

                if (!b_posi)
                    break;
            }
            return b_posi;
        }

        private int count_vacantPort(int[] pi_ports)
        {
            // Counts zero entries, so it works for 0/1 mark arrays and for per-nozzle unit counts
            // alike.
            int rt_occup = 0;

            for (int i = 0; i < pi_ports.Length; i++)
            {
                if (pi_ports[i] == 0)
                {
                    rt_occup++;
                }
            }

            return rt_occup;
        }

        private bool Is_AllFutureUnit_RbMulch(int pi_idx)//idx 항상 그룹의 첫번째 Idx.
        {
            // Other RBinfo values read the group number on the current level. If it is positive,
            // the scan walks from the head (group number - 1) while units share that number, and
            // any FutureFlag 0 gives false. A group number of 0 or less gives false.
            bool b_posi = false;

            if (g_RbUnit[pi_idx].RBinfo >= 0 && g_RbUnit[pi_idx].RBinfo <= 1) return b_posi; //Indoor있는 경우 safe

            int ii_dangr = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
            if (ii_dangr > 0)
            {
                b_posi = true;

                for (int i = ii_dangr - 1; i < g_RbUnit.Length; i++)
                {
                    int ii_NextdangrNo = g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan];

                    if (ii_dangr != ii_NextdangrNo) break;
                    if (g_IndrUnit[i].FutureFlag == 0) { b_posi = false; break; }
                }
            }
            return b_posi;
        }

        public bool Is_AllFutureUnit(int pi_idx, int pi_nos)
        {
            // True when no unit in [pi_idx, pi_idx + pi_nos) has FutureFlag 0. A count of 0 gives
            // true.
            bool rt_allPossi = true;
            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
            {
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    rt_allPossi = false;
                    break;
                }
            }
            return rt_allPossi;
        }

        private bool Can_Connect2RbMulti(int pi_stidx, int pi_nos)
        {
            // Returns false when the indoor capacities match one of the NG combinations. Candidate
            // rows come from get_Rb4NG_Capa for the raw capacity sum and the unit count, and each
            // NG_id's capacities come from get_M_MultiRbNG. Both lists go through the same
            // uc.formatstdDegitDouble capacity formatting and are sorted before comparing.
            // Example: 2.8, 5.6, 2.8 against NG 5.6, 2.8, 2.8 both sort to 2.8, 2.8, 5.6, so the
            // result is false.
            bool b_canConnect = true;

            double[] rd_indoorCapas = new double[pi_nos];
            double[] rd_NGcapas = new double[pi_nos];
            int ii_cnt = 0;
            double rd_capaSum = 0;

            for (int i = pi_stidx; i < pi_stidx + pi_nos; i++)
            {
                rd_indoorCapas[ii_cnt] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, g_IndrUnit[i].INDR_ModelCD);

                rd_capaSum += g_IndrUnit[i].INDR_ModelCD;
                ii_cnt++;
            }
            DataTable dt_rt1 = STC_GLB.mgo_Dba.get_Rb4NG_Capa(rd_capaSum, pi_nos);
            if (dt_rt1.Rows.Count > 0)
            {
                foreach (DataRow r in dt_rt1.Rows)
                {
                    DataTable dt_NGs = STC_GLB.mgo_Dba.get_M_MultiRbNG(r["NG_id"].ToString());
                    ii_cnt = 0;
                    if (dt_NGs.Rows.Count > 0)
                    {
                        foreach (DataRow r2 in dt_NGs.Rows)
                        {
                            rd_NGcapas[ii_cnt] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, STC_GLB.Cnvrt_Double(r2["Capacity"].ToString()));
                            ii_cnt++;
                        }
                        Array.Sort(rd_indoorCapas);
                        Array.Sort(rd_NGcapas);
                        // b_NGconnect turns true as soon as one sorted entry differs from this NG
                        // row. Staying false means an exact match, which ends the search.
                        bool b_NGconnect = false;
                        for (int j = 0; j < rd_indoorCapas.Length; j++)
                        {
                            if (rd_indoorCapas[j] != rd_NGcapas[j])
                            {
                                b_NGconnect = true;
                                break;
                            }
                        }
                        if (b_NGconnect == false) b_canConnect = false;
                    }
                    if (b_canConnect == false) break;
                }
            }
            return b_canConnect;
        }

        public int Howmany_Piping(CustomTool.IndoorPipeUnit pu_SttUnit, int pi_dan)
        {
            // Returns 3 when any unit from pu_SttUnit through its group's last unit on pi_dan has
            // RBinfo 0 or ModelType.RBMulti2, otherwise 2. This Get_GrLastIndoor overload takes
            // the level first, then the group number and the start unit.
            CustomTool.IndoorPipeUnit pu_lastIndoor = Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);
            int rt_rst = 2;
            for (int i = pu_SttUnit.index; i <= pu_lastIndoor.index; i++)
            {
                if (g_RbUnit[i].RBinfo==0 || g_RbUnit[i].RBinfo == (int)ModelType.RBMulti2)
                {
                    rt_rst = 3;
                    break;
                }
            }

            return rt_rst;
        }
        private bool Is_Independent_Rb(int pi_idx)
        {
            // An RBinfo 0 or 1 unit is independent unless another indoor has group pi_idx + 1 on
            // pi_idx's current level. Indoors that lack that level are ignored. Any other RBinfo
            // returns false.
            bool b_independent = true;

            if (g_RbUnit[pi_idx].RBinfo == 0 || g_RbUnit[pi_idx].RBinfo == 1)
            {
                int ii_danGrIntinArry1 = g_RbUnit[pi_idx].CurrentDan;
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].DanGrNo.Count > ii_danGrIntinArry1 && g_IndrUnit[i].DanGrNo[ii_danGrIntinArry1] == (pi_idx + 1) && i != pi_idx)
                    {
                        b_independent = false;
                        break;
                    }
                }
            }
            else
            {
                b_independent = false; // R.Branch Slave의 경우 의존.
            }

            return b_independent;
        }

        private void Change_RbMulti_SlaveInfo(int pi_idx, int pi_Nos, int pi_slaveIdx)
        {
            if (pi_slaveIdx >= 0)
            {
                // Only a master hands its link to the slave, which then points at itself as its
                // own master.
                if (g_RbUnit[pi_idx].RBinfo == (int)ModelType.RBMulti2 && g_RbUnit[pi_idx].RB_Mconnect == pi_idx + 1)
                {
                    g_RbUnit[pi_slaveIdx].RB_Mconnect = pi_slaveIdx + 1;
                }

                // When the slave lies inside [pi_idx, pi_idx + pi_Nos), every link in that range,
                // the slave's included, is cleared to 0. This replaces the self-link just given.
                // Example: master 3, pi_Nos 2, slave 4: the slave is first set to 5, then both
                // links become 0.
                bool bl_canChange_Master = false;
                for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
                {
                    if (pi_slaveIdx == i)
                    {
                        bl_canChange_Master = true;
                        break;
                    }
                }
                if (bl_canChange_Master == true)
                {
                    for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
                    {
                        g_RbUnit[i].RB_Mconnect = 0;
                    }
                }
            }
        }

        private void RbMultiJoin_Only(int pi_fstIdx, int pi_LstIdx, bool pb_forced)
        {
            // Decides whether every unit from pi_fstIdx on drops one level. Forced mode asks only
            // that the range covers the whole array. Otherwise a master and a slave must exist,
            // the last position must resolve to that master, the range must cover the whole array,
            // and the slave's link must equal pi_fstIdx + 1, which puts the master at 0.
            bool b_MorSdeleted = false;

            if (pb_forced)
            {
                if (pi_fstIdx == 0 && pi_LstIdx == g_RbUnit.Length - 1)
                {
                    b_MorSdeleted = true;
                }
            }
            else
            {
                int ii_mstrIdx = serch_FstIndexOfRbMulchJoin(pi_fstIdx);  //MasterIndex
                int ii_slvIdx = serch_ChildIndexOfRbMulchJoin(ii_mstrIdx);//SlaveIndex

                //Master+slave의 후순위 index에 따른 Rb삭제 가능성 Inspection
                int ii_alfstIdx = serch_FstIndxOfRb(g_RbUnit.Length - 1);
                if (ii_mstrIdx >= 0 && ii_slvIdx >= 0 && ii_alfstIdx == ii_mstrIdx)
                {
                    if (pi_fstIdx == 0 && pi_LstIdx == g_RbUnit.Length - 1) //Group의 상위 OR 하위 Rb Remove-Com
                    {
                        if (g_RbUnit[ii_slvIdx].RB_Mconnect == pi_fstIdx + 1) //넘버링 고려 slave에 Remove - 추가검색
                        {
                            b_MorSdeleted = true;
                        }
                    }
                }
            }

            if (b_MorSdeleted)
            {
                // The level is read once, before the loop, because the loop also lowers
                // pi_fstIdx's own CurrentDan. Example: CurrentDan 2 makes every unit remove
                // DanGrNo[1] and end at CurrentDan 1.
                int ii_danIntinArry0 = g_RbUnit[pi_fstIdx].CurrentDan - 1;
                for (int j = pi_fstIdx; j < g_RbUnit.Length; j++)
                {
                    g_IndrUnit[j].removeDanGrNo(ii_danIntinArry0);
                    g_RbUnit[j].CurrentDan--;
                }
            }
        }

        public double[] get_RbMulti_eachNozzleCapa(int pi_idx)
        {
            // Totals capacity per nozzle for pi_idx's group on its current level. It starts at the
            // head (group number - 1) and stops at the first unit that lacks the level, has
            // another group, or has RBinfo other than -1 or ModelType.RBMulti2. Example: head on
            // nozzle 1 with 2.8, next on nozzle 1 with 2.2, then nozzle 3 with 5.6 give [5.0, 0,
            // 5.6, 0]. A head that fails the test gives all zeros.
            double[] rt_capa = new double[4];

            int ii_danIntinArry1 = g_RbUnit[pi_idx].CurrentDan;
            int ii_danGrIntinArry1 = g_IndrUnit[pi_idx].DanGrNo[ii_danIntinArry1];

            for (int i = ii_danGrIntinArry1 - 1; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= ii_danIntinArry1
                    || !(g_RbUnit[i].RBinfo == -1 || g_RbUnit[i].RBinfo == (int)ModelType.RBMulti2)
                    || g_IndrUnit[i].DanGrNo[ii_danIntinArry1] != ii_danGrIntinArry1) break;

                if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo < 5)//NozzleNo가 4보다 크게 산출되는 경우가 있어, 배열 Over 방지.
                {
                    rt_capa[g_RbUnit[i].NozzleNo - 1] = rt_capa[g_RbUnit[i].NozzleNo - 1] + g_IndrUnit[i].INDR_ModelCD;
                }
            }
            return rt_capa;
        }

        private double[] get_RbMulti_eachNozzleCapa(int pi_idx, out List<double> pd_Indr_Models, out DataTable pdt_Indoors)
        {
            // Same walk as the single-argument overload. It also lists each counted unit's
            // capacity in visit order and adds one row per counted unit, with Supply 0, to the
            // table from CM.Make_SupplyRb4Indoors. A unit whose nozzle lies outside 1..4 appears
            // in neither.
            pdt_Indoors = CM.Make_SupplyRb4Indoors();
            pd_Indr_Models = new List<double>();
            double[] rt_capa = new double[4];

            int ii_danIntinArry1 = g_RbUnit[pi_idx].CurrentDan;
            int ii_danGrIntinArry1 = g_IndrUnit[pi_idx].DanGrNo[ii_danIntinArry1];

            for (int i = ii_danGrIntinArry1 - 1; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count <= ii_danIntinArry1
                    || !(g_RbUnit[i].RBinfo == -1 || g_RbUnit[i].RBinfo == (int)ModelType.RBMulti2)
                    || g_IndrUnit[i].DanGrNo[ii_danIntinArry1] != ii_danGrIntinArry1) break;

                if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo < 5)//NozzleNo가 4보다 크게 산출되는 경우가 있어, 배열 Over 방지.
                {
                    rt_capa[g_RbUnit[i].NozzleNo - 1] = rt_capa[g_RbUnit[i].NozzleNo - 1] + g_IndrUnit[i].INDR_ModelCD;
                    pd_Indr_Models.Add(g_IndrUnit[i].INDR_ModelCD);

                    DataRow dr = pdt_Indoors.NewRow();
                    dr["INDR_Index"] = STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                    dr["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
                    dr["CHFlag"] = g_IndrUnit[i].CoolingHeating;
                    dr["FutureFlag"] = g_IndrUnit[i].FutureFlag;
                    dr["Supply"] = 0;
                    pdt_Indoors.Rows.Add(dr);
                }
            }
            return rt_capa;
        }
        private bool IsConnectHorzontal(int pi_idx, int pi_Dan, int pi_DanGr) //Horzontal에 직결되어 있는지 확인
        {
            // The length check makes a unit without level pi_Dan return false instead of indexing
            // past its DanGrNo list.
            bool rt_posi = false;

            if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_Dan && pi_DanGr == g_IndrUnit[pi_idx].DanGrNo[pi_Dan])
                rt_posi = true;

            return rt_posi;
        }
        private bool IsJustOneSingleRb(int pi_idx, int pi_Dan, int pi_DanGr)
        {
            // Returns false when the unit's current level is below pi_Dan, or when pi_idx is the
            // last unit of group pi_DanGr on pi_Dan. Otherwise it is true only when pi_idx..last
            // holds exactly one RBinfo 0 and all the rest have RBinfo 1. Examples: [0,1,1] is
            // true, [0,1,0] is false, and [1,1] is false because the count is 0.
            bool b_rt = true;
            if (g_RbUnit[pi_idx].CurrentDan < pi_Dan)
            {
                b_rt = false;
                return b_rt;
            }

            //break point 설정기준내
            CustomTool.IndoorPipeUnit pu_last = Get_GrLastIndoor(pi_DanGr, pi_Dan);
            if (pi_idx == pu_last.index)
            {
                b_rt = false; return b_rt;
            }

            int ii_RbCnting = 0;
            for (int i = pi_idx; i <= pu_last.index; i++)
            {
                if (g_RbUnit[i].RBinfo != 1)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        ii_RbCnting++; continue;
                    }
                    else
                    {
                        b_rt = false;
                        break;
                    }
                }
            }

            if (b_rt && ii_RbCnting != 1)
            {
                b_rt = false;
            }

            return b_rt;
        }

        //▶ 고정형 헤더 체결 후 존재하는 R.B Cooling-Only during Clicked Items
        private bool IsConnectHeaderRb(int pi_idx, int pi_Nos, int pi_Clng)
        {
            // Counts RBinfo 0 into ii_RbClng and RBinfo 1 into ii_RbNomal over the range, and
            // returns false at once for any other RBinfo. Subtracting pi_Clng removes the units
            // being converted. CanBeChangeCoolingRb_Header passes pi_Clng negated when pi_Chenge
            // is 1, so the count grows instead.
            bool b_posi = true;
            int ii_RbClng = 0, ii_RbNomal = 0;

            for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
            {
                if (g_RbUnit[i].RBinfo == 0)//RBSingle
                {
                    ii_RbClng++;
                }
                else if (g_RbUnit[i].RBinfo == 1)//RBCOOL
                {
                    ii_RbNomal++;
                }
                else//좌측에 노랑색으로 변경된 묶음이 하나의 그룹으로 빠져야 함.
                    return false;
            }

            int ii_RowCntOfErr = 1;

            ii_RbClng -= pi_Clng;
            if (ii_RbClng > 0 && ii_RbClng < ii_RowCntOfErr)
            {
                return false;
            }

            // With pi_Clng 0, a range that mixes both kinds and ends on RBinfo 1 is rejected.
            // Example: [0,0,1] is false and [1,0,0] is true.
            if (pi_Clng == 0 && g_RbUnit[pi_idx + pi_Nos - 1].RBinfo == 1 &&
                ii_RbClng != 0 && ii_RbNomal != 0)
            {
                b_posi = false;
            }

            return b_posi;
        }

        private bool CanBeChangeCoolingRb_Header(List<int> wl_RbSnglIdxes, int pi_Chenge)
        {
            // Each selected index with a HeaderDan is turned into its header group's head index
            // (group number - 1) and collected through Utils.set_intListData. Each collected group
            // is then checked, and the first failure returns false.
            bool rt_posi = true;
            List<int> lst_headerDans = new List<int>();

            foreach (int i in wl_RbSnglIdxes)
            {
                if (g_IndrUnit[i].HeaderDan >= 0) //선택된 Header Dan info setting
                {
                    int ii_Dangrno = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].HeaderDan] - 1; //Dan info must be tness in 'DanGrNo'
                    lst_headerDans = Utils.set_intListData(lst_headerDans, ii_Dangrno);
                }
            }

            foreach (int i in lst_headerDans) //Multi R.Branch 기준으로 RbUnit Cooling변경 가능성 판단
            {
                // The group's end is found with the head's own HeaderDan as the level.
                CustomTool.IndoorPipeUnit pu_RbMul_lastIndr = Get_GrLastIndoor(i + 1, g_IndrUnit[i].HeaderDan);

                // ii_coolNos counts the RBHeaderCool units in the group, and bl_sideEnd notes
                // whether the last position is one of them.
                int ii_coolNos = 0; bool bl_sideEnd = false;
                for (int j = i; j <= pu_RbMul_lastIndr.index; j++)
                {
                    if (g_RbUnit[j].RBinfo == (int)ModelType.RBHeaderCool)
                    {
                        ii_coolNos = ii_coolNos + 1;
                        if (j == pu_RbMul_lastIndr.index) bl_sideEnd = true;
                    }
                }
                int ii_plsCvtNos = 0;
                foreach (int j in wl_RbSnglIdxes)
                {
                    if (j >= i && j <= pu_RbMul_lastIndr.index)
                    {
                        ii_plsCvtNos = ii_plsCvtNos + 1;
                    }
                    // Selecting the last position also sets bl_sideEnd. For pi_Chenge 1 that same
                    // branch clears it, even when the last unit was already an RBHeaderCool unit.
                    if (j == pu_RbMul_lastIndr.index) //Click Rb-Unit가 Header Dan Boundary끝까지 가면
                    {
                        bl_sideEnd = true;
                        if (pi_Chenge == 1) //Cooling to Normal이면 수정하지 않아도 된다.
                        {
                            bl_sideEnd = false;
                        }
                    }
                }//제외된 Rb-Header Cool수 검토

                // With pi_Chenge 1, bl_sideEnd stays true only when the last unit is an
                // RBHeaderCool unit that is not selected, and that rejects the change. Otherwise
                // the selected count is negated. For other values, reaching the side end requires
                // the selected and cooled units together to fill the group. Example: group 5..8,
                // nothing cooled, selection {7,8}: 2 + 0 ≠ 4, so false.
                if (pi_Chenge == 1)
                {
                    if (bl_sideEnd)
                    {
                        rt_posi = false;
                        break;
                    }
                    else
                    {
                        ii_plsCvtNos = -ii_plsCvtNos;
                    }
                }
                else
                {
                    if (bl_sideEnd && ii_plsCvtNos + ii_coolNos != pu_RbMul_lastIndr.index - i + 1)
                    {
                        rt_posi = false; break;
                    }
                }

                // A selection that covers the whole group skips IsConnectHeaderRb. Otherwise the
                // group must pass that check with the signed selected count.
                if (Math.Abs(ii_plsCvtNos) != pu_RbMul_lastIndr.index - i + 1 && !IsConnectHeaderRb(i, pu_RbMul_lastIndr.index - i + 1, ii_plsCvtNos))
                {
                    rt_posi = false; break;
                }
            }

            return rt_posi;
        }

        public bool IsContinuasClicked_Rb(out int pi_Nos)
        {
            // Among positions with RBinfo ≥ 0, it is true when the clicked ones form one unbroken
            // run. Negative positions are skipped, so they never break a run. pi_Nos counts the
            // clicked units seen before the scan stops. No array gives false; no click gives true
            // with 0.
            bool bl_rt = true;
            int fstClickIndex = -1, lastClickIndex = -1;
            pi_Nos = 0;
            if (g_RbUnit == null) return false;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if (g_RbUnit[i].IsClicked)
                    {
                        pi_Nos = pi_Nos + 1;
                        if (fstClickIndex == -1) fstClickIndex = i;
                        else if (lastClickIndex != -1)
                        {
                            bl_rt = false;
                            break;
                        }
                    }
                    else
                    {
                        // An unclicked unit after the first click records a gap, and a later click
                        // then fails. Example: [c,c,n,c] returns false with pi_Nos 3.
                        if (fstClickIndex != -1) lastClickIndex = i;
                    }
                }
            }
            return bl_rt;
        }
    }
}

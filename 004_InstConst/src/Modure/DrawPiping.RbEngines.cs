/*
 * Runs the return-pipe editing actions of the piping drawing: combining, releasing, single and
 * multi return pipes, joining multi pipes, and the cooling-only toggle. Each one works on the
 * shared arrays g_IndrUnit and g_RbUnit, which use the same position for an indoor unit and its
 * return pipe, and on the selection bounds g_AplFstIndrUnit, g_AplLastIndrUnit and g_AplFstRbUnit.
 * After its early guards, most engines remove the DX kit units with Delete_DXKitUnit, change
 * levels (CurrentDan) and group numbers (DanGrNo), then put the kits back with Add_DXKitUnit. They
 * then clear the selection with Reset_Applicable_Indoor. A refusal leaves a code in
 * Utils._errorIndex, and most successes call BackUp2Prv(false).
 */
using System.Collections.Generic;
using System.Data;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using static Inst_Const.ClsSTC_GLB;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// 리턴파이프 ▶▶ 합치기
        /// </summary>
        /// <returns></returns>
        public bool Engine_Combine_Rb()
        {
            // Stores code 0 in the shared g_Engine before anything else, and each other engine in
            // this file stores its own value. Engine_IndoorCoolingOnly is the exception, and it
            // reaches code 24 through Engine_CoolingOnly.
            g_Engine = 0;
            bool bl_flag = false;
            // Clears any code left by an earlier action, so that a refusal further down is the
            // only thing that can leave a nonzero Utils._errorIndex.
            Utils._errorIndex = 0;
            int nClicked = 0;
            // When the selection fails this check, the method returns before Delete_DXKitUnit, so
            // there are no kit units to restore and only the selection is reset. The out count
            // nClicked is not read again in this method.
            if (!IsContinuasClicked_Rb(out nClicked))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            //RB
            int Clicked_RbNos_Exc_LastId = 0;
            // The return value is the number of selected return pipes. The out value is subtracted
            // from it in the two-pipe test further down.
            int Clicked_RbNos = Serch_selected_RbNos(out Clicked_RbNos_Exc_LastId);
            // Combining needs at least two selected pipes. With zero or one, bl_flag stays false,
            // no error code is set, and control drops to the tail, which only re-adds the DX kit
            // units.
            if (Clicked_RbNos > 1)
            {
                // A true result here means error 584 from the matching else branch. When
                // IsMore2Dan_Rb then reports units on different levels, nothing changes and no
                // code is set.
                if (!IsClicked_avairable_RbUnit(1))
                {
                    //층이 다른 실내기 확인
                    if (!IsMore2Dan_Rb(0, g_AplFstIndrUnit, Clicked_RbNos))
                    {
                        //Rb개수가 2개이면서 멀티연결실내기(Slave) 선택된 리턴파이프는 멀티연결실내기(Master)일 경우
                        if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == 2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect > 0 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != g_AplFstRbUnit.index + 1)
                        {
                            //설비 유닛 추가
                            Add_DXKitUnit();
                            // Each of the three early refusals for master/slave pipes re-adds the
                            // DX kit units before returning false. This undoes the
                            // Delete_DXKitUnit call above, and no error code is recorded.
                            Reset_Applicable_Indoor();
                            return bl_flag;
                        }
                        else if ((Clicked_RbNos - Clicked_RbNos_Exc_LastId) == 2) //선택된 리턴파이프개수가 2개일 경우 멀티연결실내기 제외
                        {
                            // The branch above has already taken RBinfo 2 with a positive
                            // RB_Mconnect different from index + 1. So a pipe refused here has
                            // RB_Mconnect equal to its own index + 1, or negative.
                            if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == 2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != 0)
                            {
                                //설비 유닛 추가
                                Add_DXKitUnit();
                                Reset_Applicable_Indoor();
                                return bl_flag;

                            }
                            else
                            {
                                // A result of zero or more is treated as a found master index, the
                                // same way Engine_Release_Rb uses it, and the combine is refused
                                // without an error code.
                                if (IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, Clicked_RbNos) >= 0)
                                {
                                    //설비 유닛 추가
                                    Add_DXKitUnit();
                                    Reset_Applicable_Indoor();
                                    return bl_flag;
                                }
                            }
                        }
                        // The array created here is replaced by the out parameter. Only flag [0]
                        // is checked, and when it is true the combine stops with error 585.
                        bool[] Hr_Chk_Flag = new bool[2];
                        Hr_HasHeader(g_AplFstIndrUnit, Clicked_RbNos, out Hr_Chk_Flag);
                        if (!Hr_Chk_Flag[0])
                        {
                            //선택한 리턴배관중 존재하는 멀티배관존재 tartement
                            cliced_RbMulti_Slave();

                            // Filled by isSameAblRbDan. It is read only in the else branch below,
                            // where its CurrentDan and index pick the level and the last unit to
                            // merge.
                            RBPipeUnit LastRbUnitOfSameAbleRbdan = null;
                            //가장 하위 층 실내기 한대 선택한 경우(*배관예외)
                            if (isSameAblRbDan(g_AplFstIndrUnit.index, Clicked_RbNos, out LastRbUnitOfSameAbleRbdan))
                            {
                                // A true result sends the selection to error 584 further down, and
                                // nothing is changed.
                                if (!IsClicked_avairable_LastRbNos(g_AplFstIndrUnit.index, Clicked_RbNos))
                                {
                                    // When the group check passes, a new level is inserted before
                                    // the selection. Otherwise the selected units are merged into
                                    // one group on their current level.
                                    if (isSameDanGr_Rb(g_AplFstIndrUnit.index, Clicked_RbNos))
                                    {
                                        // CurrentDan is used as a 1-based level number, while
                                        // DanGrNo is indexed from zero. A return pipe on level 3
                                        // therefore reads DanGrNo[2].
                                        int nAply_Dan = g_AplFstRbUnit.CurrentDan - 1;
                                        int appliedDanGr = g_AplFstIndrUnit.DanGrNo[nAply_Dan];

                                        // Looks up where the group that holds the first selected
                                        // indoor unit starts and ends on that level.
                                        IndoorPipeUnit firstIndoor = Get_FstIndoor(appliedDanGr, nAply_Dan);
                                        IndoorPipeUnit lastIndoor = Get_GrLastIndoor(nAply_Dan, appliedDanGr, g_AplFstIndrUnit);

                                        // When the selection already covers the whole group from
                                        // its first to its last unit, there is nothing to combine,
                                        // so bl_flag stays false and no error code is set.
                                        if (firstIndoor.index == g_AplFstIndrUnit.index && lastIndoor.index == g_AplLastIndrUnit.index)
                                        {
                                            bl_flag = false;
                                        }
                                        else
                                        {
                                            // Inserts the new level only when the selection is a
                                            // strict part of its group, and then marks the action
                                            // as done.
                                            InsertDan_Before_Rb(g_AplFstIndrUnit.index, Clicked_RbNos);
                                            bl_flag = true;
                                        }
                                    }
                                    else
                                    {
                                        #region 1개의 리턴파이프배관으로 층이 다른 실내기 적용시
                                        //RB
                                        int nAply_Dan = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1;
                                        // The level is taken from the return pipe of the first
                                        // selected unit, but the group number is read from the
                                        // last selected indoor unit.
                                        int appliedDanGr = g_AplLastIndrUnit.DanGrNo[nAply_Dan];

                                        // Runs before the loop below renumbers anything, so it
                                        // finds the end of the group as it was. The two-argument
                                        // overload takes the group first and the level second,
                                        // which is the reverse of the three-argument call above.
                                        IndoorPipeUnit lastIndoor = Get_GrLastIndoor(appliedDanGr, nAply_Dan);

                                        // Gives every selected unit the first unit's group number
                                        // on this level, which merges them into one group.
                                        for (int i = g_AplFstIndrUnit.index; i < g_AplFstIndrUnit.index + Clicked_RbNos; i++)
                                        {
                                            g_IndrUnit[i].DanGrNo[nAply_Dan] = g_AplFstIndrUnit.DanGrNo[nAply_Dan];
                                        }
                                        // When the old group ran past the selection, the remaining
                                        // units get a new group numbered from their own first
                                        // index plus one. For example, a selection of 3 from index
                                        // 4 covers 4 to 6; if the old group ended at 8, units 7
                                        // and 8 get group 8.
                                        if (lastIndoor.index > g_AplFstIndrUnit.index + Clicked_RbNos - 1)
                                        {
                                            int nSidx = g_AplFstIndrUnit.index + Clicked_RbNos;
                                            appliedDanGr = nSidx + 1;
                                            for (int j = nSidx; j <= lastIndoor.index; j++)
                                            {
                                                g_IndrUnit[j].DanGrNo[nAply_Dan] = appliedDanGr;
                                            }
                                        }
                                        bl_flag = true;
                                        #endregion
                                    }
                                }
                                else //멀티배관
                                {
                                    // Error 584 is also used for the multi-pipe case rejected by
                                    // IsClicked_avairable_LastRbNos.
                                    Utils._errorIndex = 584;
                                }
                            }
                            else  //층이 다른 실내기 2대이상을 하나의 리턴배관(층이 다른 실내기 2대이상인데 클릭한 리턴배관1개로만 체크되는 예외처리임)
                            {
                                // There is no else here. When isRbCurrentM1DanGr returns false,
                                // bl_flag stays false and no error code is recorded.
                                if (isRbCurrentM1DanGr(g_AplFstIndrUnit, Clicked_RbNos))
                                {
                                    //ADD,2017.07.31 층이다른 실내기 2대이상을 하나의 리턴파이프로 각하층#Gr병합해줌
                                    int nMaxDanM1 = LastRbUnitOfSameAbleRbdan.CurrentDan;
                                    // A value of 2 means the groups one level below agree and the
                                    // merge happens on level nMaxDanM1. The block below changes it
                                    // to 1 when it merges the level below instead.
                                    int _EaDan = 2;

                                    // Starting group for the merge: the group of the last return
                                    // pipe's indoor unit at the zero-based index nMaxDanM1 - 1.
                                    int m1AppliedDanGr = g_IndrUnit[LastRbUnitOfSameAbleRbdan.index].DanGrNo[nMaxDanM1 - 1];
                                    // The level below exists when nMaxDanM1 is 2 or more,
                                    // because nMaxDanM1 - 2 has to be a valid index of the level
                                    // under it.
                                    if (nMaxDanM1 >= 2)
                                    {
                                        // Compares the first selected unit and the last return
                                        // pipe's unit one level down. For example, with nMaxDanM1
                                        // = 3 it compares DanGrNo[1].
                                        int tmpDan = g_AplFstIndrUnit.DanGrNo[nMaxDanM1 - 2];
                                        int tmpDan_Rb = g_IndrUnit[LastRbUnitOfSameAbleRbdan.index].DanGrNo[nMaxDanM1 - 2];
                                        if (tmpDan != tmpDan_Rb)
                                        {
                                            // The lower groups differ, so the level-nMaxDanM1
                                            // merge is skipped. Instead, that lower level is
                                            // merged from the first return pipe through the end of
                                            // the group numbered by the last return pipe's index +
                                            // 1.
                                            _EaDan = 1;

                                            int Sidx = nMaxDanM1 - 2;
                                            m1AppliedDanGr = g_AplFstIndrUnit.DanGrNo[Sidx];
                                            IndoorPipeUnit tmpLast = Get_GrLastIndoor(LastRbUnitOfSameAbleRbdan.index + 1, Sidx);
                                            for (int i = g_AplFstRbUnit.index; i < tmpLast.index + 1; i++)
                                            {
                                                // Every unit in that range takes the first selected
                                                // unit's group number on the lower level.
                                                g_IndrUnit[i].DanGrNo[Sidx] = m1AppliedDanGr;
                                            }
                                        }
                                    }

                                    // Runs only when the groups one level below matched, or when
                                    // there is no level below.
                                    if (_EaDan == 2)
                                    {
                                        // By default the merge ends at the last selected return
                                        // pipe.
                                        int endIdx_M1 = g_AplFstRbUnit.index + Clicked_RbNos - 1;
                                        // When the selection starts before the last return pipe,
                                        // the end moves to the last unit of the starting group.
                                        // The group number is then replaced by the first return
                                        // pipe's index + 1, and this happens after the lookup,
                                        // which still used the old number.
                                        if (g_AplFstRbUnit.index < LastRbUnitOfSameAbleRbdan.index)
                                        {
                                            IndoorPipeUnit tmpLast = Get_GrLastIndoor(m1AppliedDanGr, nMaxDanM1 - 1);
                                            endIdx_M1 = tmpLast.index;
                                            m1AppliedDanGr = g_AplFstRbUnit.index + 1;
                                        }

                                        // Checks the length before reading DanGrNo[nMaxDanM1 - 1]
                                        // from the end unit. If that unit's group on this level
                                        // reaches further, the merge end is extended to cover the
                                        // whole group.
                                        if (g_IndrUnit[endIdx_M1].DanGrNo.Count > nMaxDanM1 - 1)
                                        {
                                            int tmpLastIdx = Get_GrLastIndoor(g_IndrUnit[endIdx_M1].DanGrNo[nMaxDanM1 - 1], nMaxDanM1 - 1).index;
                                            if (tmpLastIdx > endIdx_M1)
                                            {
                                                endIdx_M1 = tmpLastIdx;
                                            }
                                        }

                                        // For each unit in the range, one whose return pipe is
                                        // below level nMaxDanM1 gets a new DanGrNo entry at
                                        // position CurrentDan. Its indoor and return-pipe levels
                                        // are then raised by one. For example, with nMaxDanM1 = 3,
                                        // a pipe on level 2 gains DanGrNo[2] and moves to level 3.
                                        for (int i = g_AplFstRbUnit.index; i < endIdx_M1 + 1; i++)
                                        {
                                            if (g_RbUnit[i].CurrentDan < nMaxDanM1)//2017.10.23 층이 같은 실내기가 N대(Gr구분 )나올수 있어서 ADD
                                            {
                                                g_IndrUnit[i].InsertDanGrNo(g_RbUnit[i].CurrentDan, m1AppliedDanGr);
                                                g_IndrUnit[i].CurrentDan += 1;
                                                g_RbUnit[i].CurrentDan += 1;
                                                // A positive HeaderDan is raised together with the
                                                // level counts, and zero stays unchanged.
                                                if (g_IndrUnit[i].HeaderDan > 0)
                                                {
                                                    g_IndrUnit[i].HeaderDan += 1;
                                                }
                                            }
                                            // Every unit in the range, raised or not, ends up with
                                            // the same group number on level nMaxDanM1.
                                            g_IndrUnit[i].DanGrNo[nMaxDanM1 - 1] = m1AppliedDanGr;
                                        }
                                    }

                                    // Runs after both merge paths, starting from the first
                                    // selected indoor unit.
                                    Remove_Same_DanGr_Rb(g_AplFstIndrUnit.index);
                                    bl_flag = true;
                                }
                            }
                        }
                        else //Hr존재
                        {
                            Utils._errorIndex = 585;
                        }
                    }
                }
                else
                {
                    Utils._errorIndex = 584;
                }
            }

            // On success, tratRbDanUpper runs before the kit units are re-added and the state is
            // backed up. On failure, the kits deleted at the start are only restored, and no
            // backup is taken.
            if (bl_flag)
            {
                //리턴배관(하) 적용층 설비 처리
                tratRbDanUpper();

                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// ▶▶ 릴리즈
        /// </summary>
        /// <returns></returns>
        public bool Engine_Release()
        {
            // Stores code 1. Unlike the combine and single engines, this method does not clear
            // Utils._errorIndex.
            g_Engine = 1;
            bool bl_flag = false, bl_hr_flag = false;
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            // Starts as a new unit and is replaced by the first selected indoor unit once the
            // level checks pass. Only then can bl_flag become true, so the after-treatment calls
            // always receive the selected unit.
            IndoorPipeUnit Hr_Unit = new IndoorPipeUnit(g_DrawMode);

            // When no indoor unit is selected, every check is skipped and only the DX kit units
            // are re-added.
            int Indoor_ea = Serch_Applicable_IndoorNos();
            if (Indoor_ea > 0)
            {
                //층이 다른 실내기 선택했는지 확인
                if (!IsMore2Dan(g_AplFstIndrUnit, Indoor_ea) && !Has0Dan(g_AplFstIndrUnit, Indoor_ea))
                {
                    Hr_Unit = g_AplFstIndrUnit;
                    // Units without a header release a level through Release_IndrUnit_Dan. Units
                    // with a header release the header group in the else branch.
                    if (!HasHeader(g_AplFstIndrUnit, Indoor_ea)) //헤더유닛 없을경우
                    {
                        // With gi_HrFlag 1 the release is limited by the level conditions below.
                        // In the else branch it runs with no further checks.
                        if (gi_HrFlag == 1)
                        {
                            // Without a multi return pipe, the release needs the getMaxMinDan
                            // result for mode 1, minus one, to be above the return pipe's level.
                            // For example, 4 - 1 = 3 > 2 allows it, while a pipe on level 3 blocks
                            // it.
                            if (!IsincludeRbMulti(g_AplFstIndrUnit.index, Indoor_ea))
                            {
                                if (getMaxMinDan(1, g_AplFstIndrUnit, Indoor_ea) - 1 > g_RbUnit[g_AplFstIndrUnit.index].CurrentDan)
                                {
                                    bl_flag = Release_IndrUnit_Dan(g_AplFstIndrUnit, Indoor_ea);
                                }
                            }
                            else
                            {
                                // With a multi return pipe, the return pipe must sit more than one
                                // level below its indoor unit. For example, an indoor unit on 4
                                // with a pipe on 2 passes, because 2 < 3.
                                if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan < g_IndrUnit[g_AplFstIndrUnit.index].CurrentDan - 1)
                                {
                                    // Scratch unit passed by reference to isSameDan. It is not
                                    // read after the call.
                                    IndoorPipeUnit tgtIndr = new IndoorPipeUnit(g_DrawMode);
                                    if (isSameDan(0, ref tgtIndr) && isSameDanGr(g_AplFstIndrUnit, Indoor_ea, false))
                                    {
                                        bl_flag = Release_IndrUnit_Dan(g_AplFstIndrUnit, Indoor_ea);
                                    }
                                }
                            }
                        }
                        else //ST
                        {
                            bl_flag = Release_IndrUnit_Dan(g_AplFstIndrUnit, Indoor_ea);
                        }
                    }
                    else
                    {
                        bl_hr_flag = true;
                        // The header group number is the last entry in the first unit's DanGrNo
                        // list. Release_Header_Hr or Release_Header is then chosen by gi_HrFlag.
                        int idrNo = g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.DanGrNo.Count - 1];
                        if (gi_HrFlag == 1)
                        {
                            bl_flag = Release_Header_Hr(idrNo);
                        }
                        else
                        {
                            bl_flag = Release_Header(idrNo);
                        }
                    }

                }
            }

            // There are three success paths. With gi_HrFlag 1 and a header, the lower level is
            // treated and the state is backed up. With gi_HrFlag 1 and no header, the
            // after-treatment and treatment calls take over. With any other gi_HrFlag, the plain
            // after-treatment and treatment calls run. In the last two paths this method itself
            // calls neither Add_DXKitUnit nor BackUp2Prv.
            if (bl_flag)
            {
                if (gi_HrFlag == 1)
                {
                    if (bl_hr_flag)
                    {
                        //리턴배관(하) 적용층 설비 처리
                        tratRbDanLower();

                        Add_DXKitUnit();
                        BackUp2Prv(false);
                    }
                    else
                    {
                        //리턴배관(하) 적용층 설비 처리
                        tratRbDanLower_same();

                        // Receives the unit stored from the selection, which the HR treatment call
                        // then follows.
                        Engine_AfterTreatment_Hr(Hr_Unit);

                        Engine_Treatment_Hr(true);
                    }
                }
                else
                {
                    Engine_AfterTreatment(Hr_Unit);

                    Engine_Treatment(true);
                }
            }
            else
            {
                // Failure path: the DX kit units deleted at the start are restored.
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }

        /// <summary>
        /// 리턴파이프 릴리즈 ▶▶
        /// </summary>
        /// <returns></returns>
        public bool Engine_Release_Rb()
        {
            // Stores code 11.
            g_Engine = 11;
            bool bl_flag = false;
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            IndoorPipeUnit Hr_Unit = new IndoorPipeUnit(g_DrawMode);

            int _nexIdr = 0;
            // The out value _nexIdr is subtracted from the count in the master-connection check
            // below.
            int Clicked_Rb_nos = Serch_selected_RbNos(out _nexIdr);
            if (Clicked_Rb_nos > 0)
            {
                // Cleared by at most one of the three precondition checks. Because they form an
                // else-if chain, a pipe with a positive RB_Mconnect is never put through the
                // multi-pipe check.
                bool bl_check = true;
                // A return pipe at level 0 or below has nothing to release. Stopping here also
                // keeps the later read DanGrNo[CurrentDan - 1] from using a negative index.
                if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan <= 0)
                {
                    bl_flag = false;
                    bl_check = false;
                }
                else if (g_RbUnit[g_AplFstIndrUnit.index].RB_Mconnect > 0)
                {
                    // A connected pipe is refused only when the count minus the out value is
                    // exactly 1. Other counts go on to the release.
                    if (Clicked_Rb_nos - _nexIdr == 1)
                    {
                        bl_flag = false;
                        bl_check = false;
                    }
                }
                else if (IsincludeRbMulti(g_AplFstIndrUnit.index, Clicked_Rb_nos))
                {
                    // When a master is found among the selected pipes but
                    // IsIncludeRbMultiJoin_Slave returns a negative result for it, the release is
                    // refused. When no master is found, the release continues.
                    int _MIdx = IsIncludeRbMultiJoin_Master(g_AplFstIndrUnit.index, Clicked_Rb_nos);
                    if (_MIdx >= 0)
                    {
                        if (IsIncludeRbMultiJoin_Slave(g_AplFstIndrUnit.index, Clicked_Rb_nos, _MIdx) < 0)
                        {
                            bl_flag = false;
                            bl_check = false;
                        }
                    }
                }
                if (bl_check)
                {
                    //층이 다른 실내기 선택했는지 확인
                    if (!IsMore2Dan_Rb(0, g_AplFstIndrUnit, Clicked_Rb_nos))
                    {
                        //현재실내기 헤더유닛 없을경우
                        bool[] Hr_Chk_Flag = new bool[2];
                        Hr_HasHeader(g_AplFstIndrUnit, Clicked_Rb_nos, out Hr_Chk_Flag);
                        // Without a header, one level is removed from the selected units and
                        // possibly from a neighbouring block. With a header, the header group is
                        // released through Release_Header_Hr whatever gi_HrFlag holds.
                        if (!Hr_Chk_Flag[0])
                        {
                            #region 릴리즈
                            // The group and the level count are read before RemoveRbUpper1Dan
                            // changes any levels. The block search below needs the values from
                            // before the removal.
                            int appliedDanGr = g_AplFstIndrUnit.DanGrNo[g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1];
                            int nEaDan = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan;
                            int[] idrBlock;

                            // A single selected pipe removes one level from the first indoor unit
                            // only.
                            if (Clicked_Rb_nos == 1)
                            {
                                #region 바로윗 Rb상단(해당층)만 해체 돌림
                                int idx = g_AplFstIndrUnit.index;
                                RemoveRbUpper1Dan(idx);
                                bl_flag = true;
                                #endregion
                            }
                            else
                            {
                                // With more than one pipe, every unit from the first to the last
                                // applicable indoor unit, inclusive, loses one level. The range
                                // comes from g_AplLastIndrUnit rather than from the pipe count.
                                for (int i = g_AplFstIndrUnit.index; i <= g_AplLastIndrUnit.index; i++)
                                {
                                    int idx = i;
                                    RemoveRbUpper1Dan(idx);
                                    bl_flag = true;
                                }
                            }

                            //하의 배관 처리
                            idrBlock = Serch_OtherIndoorBlock(appliedDanGr - 1, g_AplFstIndrUnit.index, nEaDan - 1);
                            // A block start of 0 or below counts as no block. A found block is
                            // processed only when AllIndoor_Header is false over its length; for
                            // example, the block [5, 7] has length 3.
                            if (idrBlock[0] > 0 && !AllIndoor_Header(g_IndrUnit[idrBlock[0]], idrBlock[1] - idrBlock[0] + 1))
                            {
                                // Each unit in the neighbouring block loses one level as well, so
                                // the block stays level with the released selection.
                                for (int j = idrBlock[0]; j <= idrBlock[1]; j++)
                                {
                                    RemoveRbUpper1Dan(j);
                                    bl_flag = true;
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            int idx = g_AplFstIndrUnit.index;
                            // The header group is read at the return pipe's level (CurrentDan -
                            // 1), not at the last DanGrNo entry as in Engine_Release.
                            int idrNo = g_AplFstIndrUnit.DanGrNo[g_RbUnit[idx].CurrentDan - 1];
                            bl_flag = Release_Header_Hr(idrNo);
                        }
                    }
                    else //층이 다른 실내기 선택함
                    {
                        // Error 587 is recorded when the selection spans more than one level.
                        Utils._errorIndex = 587;
                    }
                }
            }

            // After a release, tratRbDanUpper runs before the kits are re-added and the state is
            // backed up.
            if (bl_flag)
            {
                tratRbDanUpper();
                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            
            return bl_flag;
        }
        /// <summary>
        /// 개별관
        /// </summary>
        /// <returns></returns>
        public bool Engine_RbSingle()
        {
            // Stores code 20 and clears the error index in the next step.
            g_Engine = 20;
            bool bl_flag = false;

            Utils._errorIndex = 0;
            int _nClicked = 0;
            // Three guards run before anything is deleted: the selection must pass
            // IsContinuasClicked_Rb, contain no cooling-only units and contain at least one real
            // indoor unit. Each failure returns false without an error code.
            if (!IsContinuasClicked_Rb(out _nClicked))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            if (HowMany_CoolingOnly() > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            if (Serch_RealIndr_RbNos() == 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            // Reads the maximum indoor count for the current series and outdoor type with mode 1.
            // Zero means the action is unavailable, so error 592 is set and the kit units are
            // restored.
            int _maxEa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1);
            if (_maxEa == 0)
            {
                Utils._errorIndex = 592;
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return bl_flag;
            }
            int _exCoolEa = 0;
            // The out value is subtracted from the count to give the number of pipes that are
            // actually checked.
            int _chkEa = Serch_Applicable_dittoRbNos(0, out _exCoolEa);
            // When exactly one pipe is left after the subtraction, the action does nothing and
            // sets no error code.
            if ((_chkEa - _exCoolEa) == 1)
            {
                bl_flag = false;
            }
            else if ((_chkEa - _exCoolEa) > 0 && _chkEa <= _maxEa)
            {
                bool[] Hr_Chk_Flag = new bool[2];
                Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], _chkEa, out Hr_Chk_Flag);
                // With header flag [0] clear, the full checks and the merge run. With it set, the
                // else branch only clears RBinfo when the levels match.
                if (!Hr_Chk_Flag[0])
                {
                    // The return pipes must share a level, and the indoor units must match on the
                    // level before it. Either mismatch gives error 587.
                    if (isSameRbDan(g_AplFstRbUnit, _chkEa))
                    {
                        if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _chkEa, g_AplFstRbUnit.CurrentDan))
                        {
                            // The capacity sum and both database limits are rounded with the same
                            // capacity format, so the comparison uses equal precision.
                            double dblsum = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, _chkEa);
                            dblsum = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dblsum);
                            double[] _getMaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1);
                            _getMaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[0]);
                            _getMaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[1]);

                            // A sum equal to limit [0] is still accepted, while anything above it
                            // gives error 588. Limit [1] is not used in this method.
                            if ((dblsum - _getMaxCapa[0]) <= 0)
                            {
                                #region 단독관은 한개만 처리(무결성때문)
                                int _allOfRb_nos = 0;
                                int _soloRbNos = 0;
                                int _duplRbNos = 0;
                                // Counts all return pipes. Error 810 is set when there are no solo
                                // pipes and the total, minus the selected pipes, plus one, is
                                // below 2. For example, 3 pipes with all 3 selected gives 1 and is
                                // refused, while 5 pipes give 3 and pass.
                                int _all_ea = Count_each_RbNos(out _allOfRb_nos, out _soloRbNos, out _duplRbNos);
                                if ((_soloRbNos == 0) && (_all_ea - (_chkEa- _exCoolEa) + 1) < 2)
                                {
                                    Utils._errorIndex = 810;
                                }
                                #endregion
                                // Still 0 unless the 810 check above fired, because the index was
                                // cleared at the start. The merge result from Rbsingles2Single
                                // decides bl_flag.
                                if (Utils._errorIndex == 0)
                                {
                                    bl_flag = Rbsingles2Single(0, g_AplFstRbUnit.index, _chkEa);
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 588;
                            }
                        }
                        else
                        {
                            Utils._errorIndex = 587;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 587;
                    }
                }
                else if (isSameRbDan(g_AplFstRbUnit, _chkEa))
                {
                    if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _chkEa, g_AplFstRbUnit.CurrentDan))
                    {
                        // Header case: every selected return pipe gets RBinfo 0. Since the count
                        // is above zero here, at least one pipe is changed and bl_flag becomes
                        // true.
                        for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + _chkEa; i++)
                        {
                            g_RbUnit[i].RBinfo = 0;
                            bl_flag = true;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585;
                    }
                }
                else
                {
                    Utils._errorIndex = 585;
                }
            }
            else
            {
                Utils._errorIndex = 619;
            }
            // On success, tratRbDanUpper runs, the return-pipe options are cleared, the kits are
            // re-added and the state is backed up, in that order.
            if (bl_flag)
            {
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// 분류배관
        /// </summary>
        /// <returns></returns>
        public bool Engine_RbMulti()
        {
            // Stores code 21 and clears the error index.
            g_Engine = 21;
            bool bl_flag = false;

            Utils._errorIndex = 0;
            int _nClicked = 0;
            if (!IsContinuasClicked_Rb(out _nClicked))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            // A multi pipe needs at least two selected units. This and the cooling-only guard
            // return before any deletion and set no code.
            if (_nClicked <= 1)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            if (HowMany_CoolingOnly() > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            // Uses mode 4 for the maximum indoor count. Unlike the single engine, a zero result
            // here returns without an error code.
            int _maxEa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);
            if (_maxEa == 0)                
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return bl_flag;
            }
            int _exCoolEa = 0;
            int _chkEa = Serch_Applicable_RbNos(out _exCoolEa);
            if (_chkEa == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }
            #region 분류배관은 실과 대수가 3대 이상으로 같은 조건이 확인되면 진행한다.
            // Even with a large selection, fewer than 3 units counted by Serch_RealIndr_dittoRbNos
            // stops the action without a code.
            int coolCnt = Serch_RealIndr_dittoRbNos();
            if (coolCnt < 3)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }
            #endregion
            // Both mode-4 limits are rounded. Index [0] limits the total capacity, and [1] is
            // passed to CheckExist_OverOneNozzleCapa and Rbsingles2multi. A true result from that
            // check gives error 588.
            double[] _getMaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);
            _getMaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[0]);
            _getMaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[1]);
            if (!CheckExist_OverOneNozzleCapa(g_AplFstRbUnit.index, _chkEa, _getMaxCapa[1]))
            {
                #region 현재 정격설정대수 획득
                // The allowed count is limit [0] divided by the capacity from
                // Get_MinMaxIndoorModelCD, truncated, and capped at four times the maximum. For
                // example, 56.0 / 9.0 = 6.2 gives 6, and a maximum of 1 caps it at 4.
                double _minmaxCap = Get_MinMaxIndoorModelCD(0, g_AplFstRbUnit.index, _chkEa); 
                int _currentEa = (int)(_getMaxCapa[0] / _minmaxCap);
                if (_currentEa > _maxEa * 4)
                {
                    _currentEa = _maxEa * 4;
                }
                #endregion
                // The selection must be between 3 and that allowed count; otherwise error 620 is
                // set.
                if (_chkEa >= 3 && _chkEa <= _currentEa)
                {
                    bool[] Hr_Chk_Flag = new bool[2];
                    Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], _chkEa, out Hr_Chk_Flag);
                    // Both header flags must be clear, where the single engine checks only [0].
                    // Otherwise error 585 is set.
                    if (!Hr_Chk_Flag[0] && !Hr_Chk_Flag[1])
                    {
                        if (isSameRbDan(g_AplFstRbUnit, _chkEa))
                        {
                            if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _chkEa, g_AplFstRbUnit.CurrentDan))
                            {
                                double dblsum = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, _chkEa);
                                dblsum = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dblsum);
                                // The rounded sum may equal limit [0]; anything above it gives
                                // error 588.
                                if ((dblsum - _getMaxCapa[0]) <= 0)
                                {
                                    int VCntPrt = HowMany_VacantPort(g_AplFstRbUnit.index);
                                    // With more than one vacant port, exactly three units are
                                    // refused with error 594. Four or more units go on.
                                    if (VCntPrt > 1 && _chkEa == 3)
                                    {
                                        Utils._errorIndex = 594;
                                        bl_flag = false;
                                    }
                                    else
                                    {
                                        #region 기연결된 분류배관 차후 설정
                                        // A false result from this check gives error 588.
                                        if (Check_Connect2JoinnedRBMulti(g_AplFstRbUnit.index, _chkEa))
                                        {
                                            //적용불가 모델 확인
                                            DataTable dtChkIndr = new DataTable();
                                            int val_Idr_chk = 0;

                                            // Builds the capacity list and also fills dtChkIndr
                                            // and val_Idr_chk. A val_Idr_chk of 0 takes the
                                            // allocation path that runs without the dialog when
                                            // tmpFlag is 0; any other value goes to the path with
                                            // the future-unit supply table.
                                            List<double> indrModelList = Make_IndoorCapacity_List(g_AplFstRbUnit.index, _chkEa, out dtChkIndr, out val_Idr_chk);

                                            if (val_Idr_chk == 0)
                                            {
                                                #region 적용불가 모델이 없을경우
                                                // A false allocation result gives error 593.
                                                if (CM.Can_Allocate_Indoors2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), indrModelList, dtChkIndr))
                                                {
                                                    // The master and child indexes are found before
                                                    // Rbsingles2multi runs, and are later passed to
                                                    // Change_RbMulti_SlaveInfo.
                                                    int MIdx = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, _chkEa);
                                                    int SIdx = serch_ChildIndexOfRbMulchJoin(MIdx);

                                                    //분류 가능 여부 검색
                                                    int tmpFlag = Rbsingles2multi(g_AplFstRbUnit.index, _chkEa, _getMaxCapa[1], _maxEa);
                                                    // A tmpFlag of 0 updates the return-pipe information
                                                    // directly, 1 asks through the dialog, and -1 gives
                                                    // error 591. Any other value leaves bl_flag false
                                                    // with no code.
                                                    if (tmpFlag == 0)   //정상 가능 대수이면 리턴관정보만 수정
                                                    {
                                                        //리턴관 정보 변경
                                                        Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _chkEa, SIdx);
                                                        bl_flag = true;

                                                    }
                                                    else if (tmpFlag == 1)   //정상 가능 범위를 벗어났으나 강제로 가능하다면
                                                    {
                                                        //리턴관 교체 가능 팝업
                                                        RBPipeUnit _rb = g_RbUnit[g_AplFstRbUnit.index];
                                                        // The dialog opens in mode 1 with the shared arrays
                                                        // and the vacant-port count. After OK,
                                                        // changeViewOrder_Hr runs before the slave
                                                        // information is changed. The form's array
                                                        // properties are not copied back here, unlike in
                                                        // Engine_EditRbMulti.
                                                        RB_PipingSetting_Form frm = new RB_PipingSetting_Form(1, _rb, _chkEa);
                                                        frm.IndoorUnits = g_IndrUnit;
                                                        frm.RbUnits = g_RbUnit;
                                                        frm.VcntPort = VCntPrt;
                                                        if (DialogResult.OK == frm.ShowDialog())
                                                        {
                                                            changeViewOrder_Hr();
                                                            //리턴관 정보 변경
                                                            Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _chkEa, SIdx);
                                                            bl_flag = true;

                                                        }
                                                        else
                                                        {
                                                            bl_flag = false;
                                                        }
                                                    }
                                                    else if (tmpFlag == -1) //강제이어도 분류가능 범위를 벗어냄
                                                    {
                                                        Utils._errorIndex = 591;
                                                        bl_flag = false;
                                                    }
                                                }
                                                else
                                                {
                                                    Utils._errorIndex = 593;
                                                    bl_flag = false;
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                #region 적용불가 모델이 있을경우
                                                // The port count passed on is 4 when more than one
                                                // port is vacant, and 3 otherwise. The supply table
                                                // is built from dtChkIndr, which is passed by
                                                // reference.
                                                int tmp_Vcnt = 3;
                                                if (VCntPrt > 1)
                                                {
                                                    tmp_Vcnt = 4;
                                                }
                                                DataTable dt_supply = Make_SupplyRealIndoor(ref dtChkIndr, tmp_Vcnt);

                                                // When allocation with future units succeeds, the
                                                // same confirmation dialog is shown without the
                                                // Rbsingles2multi check.
                                                if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), dt_supply, dtChkIndr, tmp_Vcnt))
                                                {
                                                    int MIdx = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, _chkEa);
                                                    int SIdx = serch_ChildIndexOfRbMulchJoin(MIdx);

                                                    //리턴관 교체 가능 팝업
                                                    RBPipeUnit _rb = g_RbUnit[g_AplFstRbUnit.index];
                                                    RB_PipingSetting_Form frm1 = new RB_PipingSetting_Form(1, _rb, _chkEa);

                                                    frm1.IndoorUnits = g_IndrUnit;
                                                    frm1.RbUnits = g_RbUnit;
                                                    frm1.VcntPort = VCntPrt;
                                                    if (DialogResult.OK == frm1.ShowDialog())
                                                    {
                                                        changeViewOrder_Hr();
                                                        //리턴관 정보 변경
                                                        Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _chkEa, SIdx);
                                                        bl_flag = true;
                                                    }
                                                    else
                                                    {
                                                        bl_flag = false;
                                                    }
                                                }
                                                else
                                                {
                                                    //Vlv 4가 명백하게 보이는데도 Vlv 4 테스트가 안되어 Vlv3으로 대체하여 테스트
                                                    if (tmp_Vcnt == 4)
                                                    {
                                                        // The retry with 3 ports only chooses the error
                                                        // code. Success gives 1168 and failure gives 593,
                                                        // and in both cases bl_flag stays false.
                                                        tmp_Vcnt = 3;
                                                        dt_supply = Make_SupplyRealIndoor(ref dtChkIndr, tmp_Vcnt);
                                                        if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), dt_supply, dtChkIndr, tmp_Vcnt))
                                                        {
                                                            Utils._errorIndex = 1168;
                                                        }
                                                        else
                                                        {
                                                            Utils._errorIndex = 593;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Utils._errorIndex = 593;
                                                    }
                                                    bl_flag = false;
                                                }
                                                #endregion
                                            }
                                        }
                                        else
                                        {
                                            Utils._errorIndex = 588;
                                        }
                                        #endregion
                                    }
                                }
                                else
                                {
                                    Utils._errorIndex = 588;
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 587;
                            }
                        }
                        else
                        {
                            Utils._errorIndex = 587;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 585;
                    }
                }
                else
                {
                    Utils._errorIndex = 620;
                }
            }
            else
            {
                Utils._errorIndex = 588;
            }
            if (bl_flag)
            {
                // Before the usual tail, RbMultiJoin_Only runs over every return pipe from index 0
                // to the last one, with false as its third argument.
                RbMultiJoin_Only(0, g_RbUnit.Length - 1, false);

                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// ▶▶ 분류배관
        /// </summary>
        /// <returns></returns>
        public bool Engine_EditRbMulti()
        {
            // Stores code 22. The error index is not cleared here.
            g_Engine = 22;
            bool bl_flag = false;
            int nClicked = 0;
            if (!IsContinuasClicked_Rb(out nClicked))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            int MutliNos = 0;
            // Goes on only when one multi pipe is found and there is no second one (marked -1).
            // Two found pipes, as used by Engine_JoinRbMulti, are not edited here.
            int[] MutliPairNos = Selected_Rbmulti_Nos(out MutliNos);
            if (MutliPairNos != null && MutliPairNos[0] >= 0 && MutliPairNos[1] == -1)
            {
                RBPipeUnit rb = g_RbUnit[MutliPairNos[0]];
                // Mode 0 opens the form for editing, while the multi engine uses mode 1. The
                // vacant-port count is taken at g_AplFstRbUnit, not at the found pipe.
                RB_PipingSetting_Form frm = new RB_PipingSetting_Form(0, rb, MutliNos);
                frm.IndoorUnits = g_IndrUnit;
                frm.RbUnits = g_RbUnit;
                frm.VcntPort = HowMany_VacantPort(g_AplFstRbUnit.index);

                if (DialogResult.OK == frm.ShowDialog())
                {
                    bl_flag = true;
                    changeViewOrder_Hr();

                    // After OK, the global arrays are replaced by whatever the form's properties
                    // return, so changes the form made become the layout.
                    g_IndrUnit = frm.IndoorUnits;
                    g_RbUnit = frm.RbUnits;
                }
            }
            // The kits are re-added on both outcomes, and a backup is taken only after OK. No
            // tratRbDanUpper or delete_RbOption runs here.
            Add_DXKitUnit();
            if (bl_flag)
            {
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// 분류배관 join
        /// </summary>
        /// <returns></returns>
        public bool Engine_JoinRbMulti()
        {
            // Stores code 23.
            g_Engine = 23;
            bool bl_flag = false;
            int Clicked_nos = 0;
            // The return value is the count of selected pipes. When it is zero, the method returns
            // before any deletion, and here it also skips Reset_Applicable_Indoor.
            int clicked_liking = Serch_selected_RbNos(out Clicked_nos);
            if (clicked_liking == 0)
            {
                return false;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            int iMaster = -1;
            // The loop first looks for a joined master in the selection and releases it, which
            // works as a toggle; iMaster stays -1 when no master comes before a multi pipe, and
            // that pipe is then skipped.
            for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + clicked_liking; i++)
            {
                // A pipe with RBinfo 0 or above counts as a master when its group entry at
                // position CurrentDan equals its own index + 1. This follows the index-plus-one
                // group numbering used elsewhere in this file.
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if(g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] == i + 1)
                    {
                        iMaster = i;
                    }
                    
                }

                if (g_RbUnit[i].RBinfo == 2)
                {
                    if (iMaster >= 0 && g_RbUnit[iMaster].RB_Mconnect > 0)
                    {
                        // Only one connection is released per call, because the loop stops after
                        // the first one.
                        Release_RbMulti_Connection(i);
                        bl_flag = true;
                        break;
                    }
                }
            }


            if (!bl_flag)
            {
                // When nothing was released, the out count is reused for the pair search, and the
                // pair is joined instead.
                Clicked_nos = 0;
                int[] iSelected = Selected_Rbmulti_Nos(out Clicked_nos);

                if (iSelected != null)
                {
                    if (iSelected[0] >= 0 && iSelected[1] >= 0)
                    {
                        // Both pipes must be unconnected, otherwise error 590 is set. An
                        // incomplete pair gives error 589.
                        if (g_RbUnit[iSelected[0]].RB_Mconnect == 0 && g_RbUnit[iSelected[1]].RB_Mconnect == 0)
                        {
                            // The selection start moves to the first pipe of the pair, so the
                            // level and capacity checks start there. g_AplLastRbUnit is not
                            // changed.
                            g_AplFstRbUnit = g_RbUnit[iSelected[0]];
                            if (isSameRbDan(g_AplFstRbUnit, Clicked_nos))
                            {
                                if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], Clicked_nos, g_AplFstRbUnit.CurrentDan))
                                {
                                    double dblsum = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, Clicked_nos);
                                    dblsum = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, dblsum);
                                    double[] _getMaxCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);
                                    _getMaxCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[0]);
                                    _getMaxCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _getMaxCapa[1]);
                                    // The total limit uses mode 4, as in Engine_RbMulti. A sum
                                    // equal to the limit still passes.
                                    if ((dblsum - _getMaxCapa[0]) <= 0)
                                    {
                                        RbMultiJoin_Only(g_AplFstRbUnit.index, g_AplLastRbUnit.index, true);

                                        // Both pipes get the first pipe's index + 1. The master
                                        // therefore matches its own index + 1, which the combine
                                        // engine tests, while the slave does not. For example, the
                                        // pair {3, 6} both get 4.
                                        g_RbUnit[iSelected[0]].RB_Mconnect = g_IndrUnit[iSelected[0]].index + 1;
                                        g_RbUnit[iSelected[1]].RB_Mconnect = g_IndrUnit[iSelected[0]].index + 1;

                                        #region ADD 2거나 3대를 하나의 리턴파이프로 선택했을 경우
                                        Treat_Dan_Daburi_Rb4Linking(g_AplFstIndrUnit.CurrentDan, g_AplFstIndrUnit, g_AplLastIndrUnit);
                                        #endregion

                                        bl_flag = true;
                                    }
                                    else
                                    {
                                        Utils._errorIndex = 588;
                                    }
                                }
                                else
                                {
                                    Utils._errorIndex = 587;
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 587;
                            }

                        }
                        else
                        {
                            Utils._errorIndex = 590;
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 589;
                    }
                }
            }

            if (bl_flag)
            {
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// 배관도면설정  ▶▶ 냉방전용(실내기단위)
        /// </summary>
        /// <returns></returns>
        public bool Engine_IndoorCoolingOnly()
        {
            bool bl_flag = false;
            // Works only when gi_HrFlag is 1. In any other case the method returns false after
            // resetting the selection.
            if (gi_HrFlag == 1)
            {
                // Clears every return-pipe click, so that Engine_CoolingOnly sees only the one set
                // below.
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    g_RbUnit[i].IsClicked = false;
                }   
                int _clickedUnit = Serch_Applicable_IndoorNos();
                if (_clickedUnit == 1)
                {
                    IndoorPipeUnit SelctdIndr = g_AplFstIndrUnit;
                    //실내기가 냉방전용이 아니고 리턴파이프와 연결되었다.
                    //2017.10.12 Mod 미래형Indoor이면 통과시킨다.
                    int Left_idx = SelctdIndr.index;
                    // Indoor types 30001 and 30002 and units with a nonzero FutureFlag are
                    // skipped.
                    if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, SelctdIndr.INDR_Type) != 30001)
                        && (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, SelctdIndr.INDR_Type) != 30002)
                        && SelctdIndr.FutureFlag == 0)  //Mod FTR(미래실내기)
                    {
                        if (Is_Independent_Rb(Left_idx)) //실내기한대와 리턴파이프 유무
                        {
                            // Clicks only the return pipe at the selected unit's index, and then
                            // runs the cooling-only engine on it.
                            g_RbUnit[Left_idx].IsClicked = true;
                            bl_flag = Engine_CoolingOnly();
                        }
                    }
                }
            }
            // On the path through Engine_CoolingOnly, the selection is reset twice, once there and
            // once here.
            Reset_Applicable_Indoor();
            return bl_flag;
        }
        /// <summary>
        /// ▶▶ 배관도면설정  ▶▶ 냉방전용(실내기단위)
        /// </summary>
        /// <returns></returns>
        public bool Engine_CoolingOnly()
        {
            // Stores code 24 and clears the error index.
            g_Engine = 24;
            bool bl_flag = false;

            Utils._errorIndex = 0;
            // Modes 0, 1 and 2 give three separate lists of clicked pipes. Only the mode-0 list is
            // toggled below, while the other two lists drive the checks.
            List<int> singleRb = Serch_Cliceked_SingleRb(0);
            List<int> setCoolRb = Serch_Cliceked_SingleRb(1);
            List<int> unsetCoolRb = Serch_Cliceked_SingleRb(2);

            // When both check lists are empty, error 603 is set before any deletion.
            if (setCoolRb.Count == 0 && unsetCoolRb.Count == 0)
            {
                Utils._errorIndex = 603;
                Reset_Applicable_Indoor();
                return bl_flag;
            }
            //기존 DX설비 Reset
            Delete_DXKitUnit();

            // With an empty mode-0 list nothing is toggled, and only the kit units are re-added.
            if (singleRb.Count > 0)
            {
                if (setCoolRb.Count > 0)
                {
                    double Sum_total = Sum_TotalModelCD_ExcFuture();
                    double Sum_Cool = Sum_CoolingModelCD_ExcFuture();
                    double Sum_TargetIndrs = Sum_tergetIndoorsModelCD(setCoolRb);

                    // The cooling share after the change must not exceed 50 percent. For example,
                    // a total of 100 with 30 already cooling and 25 targeted gives 55 and is
                    // refused, while 20 targeted gives exactly 50 and passes.
                    if (((Sum_Cool + Sum_TargetIndrs) / Sum_total * 100) > 50)
                    {
                        Utils._errorIndex = 604;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return false;
                    }
                    #region 단독관 한개 체킹
                    int _all_nos = 0;
                    int _sol_nos = 0;
                    int _com_nos = 0;
                    // Error 810 is set when there are no solo pipes and the total minus one is
                    // below 2. For example, 2 pipes give 1 and are refused.
                    int _all_ea = Count_each_RbNos(out _all_nos, out _sol_nos, out _com_nos);
                    if ((_sol_nos == 0) && (_all_ea - 1) < 2)
                    {
                        Utils._errorIndex = 810;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return false;
                    }
                    #endregion

                    if (!CanBeChangeCoolingRb_Header(setCoolRb, 0))
                    {
                        Utils._errorIndex = 616;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return bl_flag;
                    }
                }
                else if (unsetCoolRb.Count > 0 && !CanBeChangeCoolingRb_Header(unsetCoolRb, 1))
                {
                    Utils._errorIndex = 617;
                    Add_DXKitUnit();
                    Reset_Applicable_Indoor();
                    return bl_flag;
                }
                // Each independent pipe in the mode-0 list switches RBinfo between 0 and 1. Pipes
                // with other RBinfo values, or that are not independent, stay unchanged.
                foreach (int h in singleRb)
                {
                    if (g_RbUnit[h].RBinfo == 0)
                    {
                        if (Is_Independent_Rb(h))
                        {
                            g_RbUnit[h].RBinfo = 1;

                            bl_flag = true;
                        }
                    }
                    else if (g_RbUnit[h].RBinfo == 1)
                    {
                        if (Is_Independent_Rb(h))
                        {
                            g_RbUnit[h].RBinfo = 0;

                            bl_flag = true;
                        }
                    }
                }
            }

            // On success, the return-pipe options are cleared before the kits are re-added and the
            // state is backed up. tratRbDanUpper is not called here.
            if (bl_flag)
            {
                delete_RbOption();

                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return bl_flag;
        }
    }
}

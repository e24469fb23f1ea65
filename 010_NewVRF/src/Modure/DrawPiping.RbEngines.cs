
/*
 * Carries out the RB-mode piping edit commands on the shared DrawPiping state: combining selected
 * units into one branch group, releasing a tier or header, and converting RB units to RB single or
 * RB multi. Each public engine reads the current selection from g_AplFstIndrUnit,
 * g_AplLastIndrUnit and g_AplFstRbUnit and validates it through helper checks. It then edits the
 * tier data held in g_IndrUnit and g_RbUnit: CurrentDan is used one-based and DanGrNo is indexed
 * zero-based. Failures return false and usually leave a code in Utils._errorIndex. The engines
 * remove DX kit units before editing and call Add_DXKitUnit on most exits; they run a tier
 * treatment and BackUp2Prv only on success, call Reset_Applicable_Indoor before every return, and
 * store a code in g_Engine.
 */
using ClosedXML.Excel;


using NewVRF.ClsSTC_GLB;

using NewVRF.CustomTool;
using NewVRF.Forms;

using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        #region -----< RB모드 Programing > ------------------------
        /// <summary>
        /// Merges the selected RB units into one branch group on a shared tier. It proceeds only
        /// when at least two RB units are selected, IsMore2Dan_Rb returns false, no header is
        /// flagged and the RB multi link tests pass. It then either regroups the selected indoor
        /// units on their current tier or lifts lower units up to the tier of the last RB unit,
        /// returning true only when tier data changed.
        /// </summary>
        public bool Engine_Combine_Rb()  // RB모드 Programing ..........
        {
            // Stores this engine's code in the shared g_Engine and clears the error index, so a
            // code left by an earlier command is not reported for this one.
            g_Engine = 0;
            bool _ret = false;
            Utils._errorIndex = 0;

            int _iCountIndr = 0;
            // The continuity check runs before Delete_DXKitUnit, so this early return has no DX
            // kit units to restore and only clears the selection.
            if (!IsContinuasClicked_Rb(out _iCountIndr))
            {
                Reset_Applicable_Indoor();
                return false;
            }

            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            int _nos_exist4;
            // _RbRow is the number of selected RB units starting at g_AplFstRbUnit; _nos_exist4 is
            // subtracted from it below to get the count that the multi-link test uses.
            int _RbRow = Serch_selected_RbNos(out _nos_exist4);  // 선택된 RB UNIT 검색   

            // Fewer than two selected RB units leaves _ret false with no error code. Otherwise
            // IsClicked_avairable_RbUnit(1) is tested first and records 584 without touching any
            // tier, and when IsMore2Dan_Rb returns true the whole combine is skipped with no error
            // code at all.
            if (_RbRow > 1)
            {
                //  minimum selection error
                if (IsClicked_avairable_RbUnit(1))
                    Utils._errorIndex = 584;
                //  height more than 50m error
                else if (!IsMore2Dan_Rb(0, g_AplFstIndrUnit, _RbRow))
                {
                    //  exist 홀수  dan connect  only
                    if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == 2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect > 0)
                    {
                        // A first RB unit with RBinfo 2 and a positive RB_Mconnect may only
                        // combine when its link value equals its own index plus one; at index 4,
                        // RB_Mconnect 5 passes and RB_Mconnect 3 aborts. The abort restores DX
                        // kits and clears the selection itself because it returns before the
                        // common tail.
                        if (g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != g_AplFstRbUnit.index + 1)
                        {
                            Add_DXKitUnit();
                            Reset_Applicable_Indoor();
                            return _ret;
                        }
                    }
                    // When exactly two selected RB units are not counted in _nos_exist4 (say 3
                    // selected and 1 counted), the combine is refused if the first unit is an
                    // RBinfo 2 unit with any link, or if the range contains an RB multi join
                    // master.
                    if (_RbRow - _nos_exist4 == 2)
                    {
                        if (g_RbUnit[g_AplFstRbUnit.index].RBinfo == 2 && g_RbUnit[g_AplFstRbUnit.index].RB_Mconnect != 0)
                        {
                            Add_DXKitUnit();
                            Reset_Applicable_Indoor();
                            return _ret;
                        }
                        else if (IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, _RbRow) >= 0)
                        {
                            Add_DXKitUnit();
                            Reset_Applicable_Indoor();
                            return _ret;
                        }
                    }

                    // Hr_HasHeader replaces this array through its out parameter; only element 0
                    // decides here, and when it is set the method records error 585 instead of
                    // combining.
                    var _bHeader = new bool[2];
                    Hr_HasHeader(g_AplFstIndrUnit, _RbRow, out _bHeader);
                    // header no exist 
                    if (_bHeader[0] == false)
                    {
                        // Runs before the tier tests below, so it takes effect even when none of
                        // the following branches ends up changing a tier.
                        cliced_RbMulti_Slave();  // RBMulti slaver 설정해제    //

                        RBPipeUnit _AplLastRbUnit;
                        // isSameAblRbDan also outputs _AplLastRbUnit; since C# requires an out
                        // argument to be assigned, it holds a value even when this test fails, and
                        // the else-if branch below relies on it.
                        if (isSameAblRbDan(g_AplFstIndrUnit.index, _RbRow, out _AplLastRbUnit))
                        {
                            //----< UNIT를 대상으로 적용하는 경우 >-----------
                            if (IsClicked_avairable_LastRbNos(g_AplFstIndrUnit.index, _RbRow))
                            {
                                // Applies when the selected RB units share one tier: a range
                                // accepted by IsClicked_avairable_LastRbNos is rejected with this
                                // code and no tier changes.
                                Utils._errorIndex = 584;   // Out Of Range - INDOOR
                            }
                            //----< GROUP를 대상으로 적용하는 경우 >-----------
                            else if (isSameDanGr_Rb(g_AplFstIndrUnit.index, _RbRow))
                            {
                                // CurrentDan is one-based and DanGrNo zero-based, so a first RB
                                // unit on tier 2 reads DanGrNo[1]; the first and last indoor units
                                // of that group are then located on the same tier.
                                int _FstGrIdx = g_AplFstRbUnit.CurrentDan - 1;
                                int _SamGrNo = g_AplFstIndrUnit.DanGrNo[_FstGrIdx];
                                IndoorPipeUnit _FstSameDanIndr = Get_FstIndoor(_SamGrNo, _FstGrIdx);
                                IndoorPipeUnit _LastSameDanIndr = Get_GrLastIndoor(_FstGrIdx, _SamGrNo, g_AplFstIndrUnit);
                                // If the selection already covers exactly that whole group there
                                // is nothing to combine and the method reports false; otherwise
                                // InsertDan_Before_Rb adds a tier for the selected units and the
                                // combine counts as done.
                                if (_FstSameDanIndr.index == g_AplFstIndrUnit.index && _LastSameDanIndr.index == g_AplLastIndrUnit.index)
                                {
                                    _ret = false;
                                }
                                else
                                {
                                    InsertDan_Before_Rb(g_AplFstIndrUnit.index, _RbRow);
                                    _ret = true;
                                }
                            }
                            else
                            {
                                // Here the tier comes from the RB unit at the first indoor index,
                                // and the group number of the last selected indoor unit is read
                                // only to find where its group ends.
                                int _FstGrIdx = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1;
                                int _LastGrNo = g_AplLastIndrUnit.DanGrNo[_FstGrIdx];
                                IndoorPipeUnit _LastSameDanIndr = Get_GrLastIndoor(_LastGrNo, _FstGrIdx);

                                // Every selected indoor unit takes the first unit's group number
                                // on that tier, joining them into one group.
                                for (int ii = g_AplFstIndrUnit.index; ii < g_AplFstIndrUnit.index + _RbRow; ii++)
                                {
                                    g_IndrUnit[ii].DanGrNo[_FstGrIdx] = g_AplFstIndrUnit.DanGrNo[_FstGrIdx];
                                }
                                // If the old group runs past the selection, the leftover units get
                                // a fresh group number of first index plus _RbRow plus one,
                                // reusing _LastGrNo; with first index 2 and 3 units selected the
                                // selection covers 2 to 4, and units from 5 to the old group's end
                                // get group 6.
                                if (_LastSameDanIndr.index > (g_AplFstIndrUnit.index + _RbRow - 1))
                                {
                                    _LastGrNo = g_AplFstIndrUnit.index + _RbRow + 1;
                                    for (int ii = g_AplFstIndrUnit.index + _RbRow; ii <= _LastSameDanIndr.index; ii++)
                                    {
                                        g_IndrUnit[ii].DanGrNo[_FstGrIdx] = _LastGrNo;
                                    }
                                }
                                _ret = true;
                            }
                        } // isSameAblRbDan(g_AplFstIndrUnit.index, _RbRow)
                        else if (isRbCurrentM1DanGr(g_AplFstIndrUnit, _RbRow))
                        {
                            // Taken when the units are not on one tier and isRbCurrentM1DanGr
                            // accepts them. iProcess 2 lifts lower units up to idan, the tier of
                            // the last selected RB unit, under group _Base; iProcess 1 instead
                            // aligns a lower tier whose groups disagree.
                            int iProcess = 2;
                            int idan = _AplLastRbUnit.CurrentDan;
                            int _Base = g_IndrUnit[_AplLastRbUnit.index].DanGrNo[idan - 1];
                            // When idan is 2 or more there is a lower tier at idan - 2 to compare.
                            // The check needs idan >= 2.
                            if (idan >= 2)
                            {
                                // Compares the groups one tier below idan for the first selected
                                // indoor unit and for the last RB unit's indoor unit; the idan >=
                                // 2 guard keeps idan - 2 from going negative.
                                int _mtBase = g_AplFstIndrUnit.DanGrNo[idan - 2];
                                int _bgBase = g_IndrUnit[_AplLastRbUnit.index].DanGrNo[idan - 2];
                                if (_mtBase != _bgBase)
                                {
                                    iProcess = 1;

                                    // 상위단의 막 Branch unit의 Gr Nomber 를
                                    // RB 조합 첫대수기의 하위 단의 Branch Gr Nomber로 변경함
                                    int m_idan = idan - 2;
                                    // The first unit's lower-tier group becomes the target, so the
                                    // units from the first RB unit through the end of the group
                                    // found on that tier are renumbered to it, and no tier is
                                    // lifted in this call.
                                    _Base = g_AplFstIndrUnit.DanGrNo[m_idan];

                                    // The first argument is the last RB unit's index plus one, the
                                    // same index-plus-one form this method uses when it creates
                                    // new group numbers.
                                    IndoorPipeUnit _lastSameranIndr = Get_GrLastIndoor(
                                        (_AplLastRbUnit.index + 1), m_idan);  // 관계 없는 그룹이므로 가능

                                    // 선택한 실내기에 대한 하위 단의 Branch Number를 바꿈
                                    for (int ii = g_AplFstRbUnit.index; ii < (_lastSameranIndr.index + 1); ii++)
                                    {
                                        g_IndrUnit[ii].DanGrNo[m_idan] = _Base;
                                    }
                                }
                            }
                            // By default the lift covers exactly the selected units, from the
                            // first RB index through first index plus _RbRow minus one.
                            if (iProcess == 2)
                            {
                                // 상위단 grint[] 과 선택대수기의 그룹번호 및 데이타 재설정
                                int lstInx = g_AplFstRbUnit.index + _RbRow - 1;
                                // When the last RB unit comes after the first, the range extends
                                // to the end of the _Base group on tier idan, and the merged group
                                // is renamed to the first RB index plus one.
                                if (g_AplFstRbUnit.index < _AplLastRbUnit.index)
                                {
                                    IndoorPipeUnit _lastSameGrination = Get_GrLastIndoor(
                                        _Base, idan - 1);
                                    lstInx = _lastSameGrination.index;
                                    _Base = g_AplFstRbUnit.index + 1;
                                }

                                // The count test keeps the DanGrNo read in range for a unit with
                                // fewer tiers than idan; if that unit's group on the tier reaches
                                // further, the range grows to its end so the tail of that group is
                                // lifted too.
                                if (g_IndrUnit[lstInx].DanGrNo.Count > (idan - 1))
                                {
                                    int otrlastIDX = Get_GrLastIndoor(
                                        g_IndrUnit[lstInx].DanGrNo[idan - 1], idan - 1).index;
                                    if (otrlastIDX > lstInx)
                                        lstInx = otrlastIDX;
                                }
                                for (int ii = g_AplFstRbUnit.index; ii < (lstInx + 1); ii++)
                                {
                                    // A unit below idan gets a group entry inserted at position
                                    // CurrentDan and rises one tier on both its indoor and RB
                                    // records, with a positive HeaderDan moved up with it; a unit
                                    // on tier 2 with idan 3 becomes tier 3. A unit two or more
                                    // tiers below still rises only once per call.
                                    if (g_RbUnit[ii].CurrentDan < idan)
                                    {
                                        g_IndrUnit[ii].InsertDanGrNo(g_RbUnit[ii].CurrentDan, _Base);
                                        g_IndrUnit[ii].CurrentDan++;
                                        g_RbUnit[ii].CurrentDan++;
                                        if (g_IndrUnit[ii].HeaderDan > 0)
                                            g_IndrUnit[ii].HeaderDan++;
                                    }
                                    // Every unit in the range, raised or not, then takes _Base as
                                    // its group number on tier idan.
                                    g_IndrUnit[ii].DanGrNo[idan - 1] = _Base;
                                }
                            }

                            // Called after either process on the first selected indoor index,
                            // before the common success tail.
                            Remove_Same_DanGr_Rb(g_AplFstIndrUnit.index);
                            _ret = true;
                        }
                    } // if (_bHeader[0] == false)
                    else
                        Utils._errorIndex = 585;
                }
            } // if (_RbRow > 1)

            // Only a successful combine normalizes upper tiers and saves a backup with BackUp2Prv;
            // a failure leaves the tier data as it was and only restores the DX kit units.
            if (_ret)
            {
                tratRbDanUpper();// Combine 끝
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
                BackUp2Prv(false);   // 현재상태 Backup
            }
            else
            {
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
            }
            // Runs on every exit path, so the applicable selection does not carry over into the
            // next command.
            Reset_Applicable_Indoor();
            return _ret;
        }
        /// <summary>
        /// Releases the selected indoor units from a tier, or releases a header when one is in the
        /// range. Unlike most of the RB engines it does not clear Utils._errorIndex, and its
        /// follow-up work depends on gi_HrFlag and on whether a header was released.
        /// </summary>
        public bool Engine_Release()
        {
            g_Engine = 1;
            bool _ret = false;
            bool _isHeader = false;
            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            // Gives _FstIndr a value for the paths where the selection check fails; on the main
            // path it is set to g_AplFstIndrUnit before any release runs and is later passed to
            // the after-treatment call.
            IndoorPipeUnit _FstIndr = new IndoorPipeUnit(g_DrawMode, false);
            int _iCountIndr = Serch_Applicable_IndoorNos();
            // The release needs at least one applicable indoor unit, IsMore2Dan false and Has0Dan
            // false; otherwise _ret stays false and only the DX kit units are restored.
            if (_iCountIndr > 0 && !IsMore2Dan(g_AplFstIndrUnit, _iCountIndr) && !Has0Dan(g_AplFstIndrUnit, _iCountIndr))
            {
                _FstIndr = g_AplFstIndrUnit;
                if (!HasHeader(g_AplFstIndrUnit, _iCountIndr))
                {
                    if (gi_HrFlag == 1)
                    {
                        if (!IsincludeRbMulti(g_AplFstIndrUnit.index, _iCountIndr))
                        {
                            // With gi_HrFlag 1 and no RB multi in the range, the release runs only
                            // when the value getMaxMinDan returns for selector 1, minus one, is
                            // still above the RB unit's tier; a value of 4 allows release over an
                            // RB unit on tier 2 but not on tier 3.
                            if (getMaxMinDan(1, g_AplFstIndrUnit, _iCountIndr) - 1 > g_RbUnit[g_AplFstIndrUnit.index].CurrentDan)
                                _ret = Release_IndrUnit_Dan(g_AplFstIndrUnit, _iCountIndr);
                        }
                        else if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan < g_IndrUnit[g_AplFstIndrUnit.index].CurrentDan - 1)
                        {
                            // With an RB multi in the range, the release also needs the RB tier
                            // below the indoor tier minus one and both isSameDan and isSameDanGr
                            // to pass; _SameDanIndr only receives isSameDan's result by ref.
                            IndoorPipeUnit _SameDanIndr = new IndoorPipeUnit(g_DrawMode, false);
                            if (isSameDan(0, ref _SameDanIndr) && isSameDanGr(g_AplFstIndrUnit, _iCountIndr, false))
                                _ret = Release_IndrUnit_Dan(g_AplFstIndrUnit, _iCountIndr);
                        }
                    }
                    else
                        _ret = Release_IndrUnit_Dan(g_AplFstIndrUnit, _iCountIndr);
                }
                else
                {
                    // _isHeader selects the header treatment further down. The header group number
                    // is taken from the last DanGrNo entry, and gi_HrFlag chooses between the two
                    // header release routines.
                    _isHeader = true;
                    int _BsMapNo = g_AplFstIndrUnit.DanGrNo[g_AplFstIndrUnit.DanGrNo.Count - 1];
                    if (gi_HrFlag == 1)
                        _ret = Release_Header_Hr(_BsMapNo);
                    else
                        _ret = Release_Header(_BsMapNo);
                }
            }

            if (_ret)
            {
                // With gi_HrFlag 1, a released header gets the lower-tier treatment, DX kit
                // restore and backup here, while a released tier goes through tratRbDanLower_same
                // and the Hr after-treatment and treatment calls with the saved first unit.
                // Without the flag the plain after-treatment and treatment pair runs; only the
                // header branch calls Add_DXKitUnit and BackUp2Prv in this method.
                if (gi_HrFlag == 1)
                {
                    if (_isHeader)
                    {
                        tratRbDanLower();
                        Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
                        BackUp2Prv(false);   // 현재상태 Backup
                    }
                    else
                    {
                        tratRbDanLower_same();
                        Engine_AfterTreatment_Hr(_FstIndr);
                        Engine_Treatment_Hr(true);
                    }
                }
                else
                {
                    Engine_AfterTreatment(_FstIndr);
                    Engine_Treatment(true);
                }
            }
            else
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가

            Reset_Applicable_Indoor();
            return _ret;
        }
        /// <summary>
        /// Removes one upper tier from the indoor units of the selected RB units, or releases a
        /// header on the RB unit's current tier. It refuses RB units with no tier, linked units
        /// where exactly one is not counted as existing, and RB multi joins whose master has no
        /// slave, all without setting an error code.
        /// </summary>
        public bool Engine_Release_Rb()  // RB모드 Programing22 ------<Release2021-11-10 보완요청 ...........
        {
            g_Engine = 11;
            bool _ret = false;
            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            int _nos_exist;
            int _RbRow = Serch_selected_RbNos(out _nos_exist);  // 선택된 RB UNIT 검색 
            if (_RbRow > 0)
            {
                bool doing = true;

                // A CurrentDan of zero or below means there is no upper tier to remove.
                if (g_RbUnit[g_AplFstIndrUnit.index].CurrentDan <= 0)
                {
                    _ret = false;
                    doing = false;
                }
                else if (g_RbUnit[g_AplFstIndrUnit.index].RB_Mconnect > 0)
                {
                    // For a linked RB unit, 2 selected with 1 counted by _nos_exist gives a
                    // difference of 1 and stops the release.
                    if (_RbRow - _nos_exist == 1)
                    {
                        _ret = false;
                        doing = false;
                    }
                }
                else if (IsincludeRbMulti(g_AplFstIndrUnit.index, _RbRow))
                {
                    // If a join master is found in the range but IsIncludeRbMultiJoin_Slave finds
                    // no slave for it, the release stops; when no master is found the release goes
                    // ahead.
                    int mstIdx = IsIncludeRbMultiJoin_Master(g_AplFstIndrUnit.index, _RbRow);
                    if (mstIdx >= 0)
                    {
                        int slvIdx = IsIncludeRbMultiJoin_Slave(g_AplFstIndrUnit.index, _RbRow, mstIdx);
                        if (slvIdx < 0)
                        {
                            _ret = false;
                            doing = false;
                        }
                    }
                }

                if (doing)
                {
                    if (!IsMore2Dan_Rb(0, g_AplFstIndrUnit, _RbRow))
                    {
                        var _bHeader = new bool[2];
                        Hr_HasHeader(g_AplFstIndrUnit, _RbRow, out _bHeader);
                        // header no exist 
                        if (_bHeader[0] == false)
                        {
                            // _FstGrIdx and _Base are read before RemoveRbUpper1Dan changes the
                            // tiers, so the search for a matching block below still uses the group
                            // as it was when selected.
                            int _FstGrIdx = g_RbUnit[g_AplFstIndrUnit.index].CurrentDan - 1;
                            int _Base = g_AplFstIndrUnit.DanGrNo[_FstGrIdx];

                            // A single RB unit is handled at the first indoor index; a larger
                            // selection walks every indoor index from first to last inclusive,
                            // which follows g_AplLastIndrUnit rather than _RbRow.
                            if (_RbRow == 1)
                            {
                                int idx = g_AplFstIndrUnit.index;
                                RemoveRbUpper1Dan(idx);
                                _ret = true;
                            }
                            else if (_RbRow > 1)
                            {
                                for (int ii = g_AplFstIndrUnit.index; ii <= g_AplLastIndrUnit.index; ii++)
                                {
                                    RemoveRbUpper1Dan(ii);
                                    _ret = true;
                                }
                            }

                            // 선택된 그룹과 유사 상위 브랜치 확인 후 처리
                            int[] _otIdx = Serch_OtherIndoorBlock(_Base - 1, g_AplFstIndrUnit.index, _FstGrIdx);
                            // Serch_OtherIndoorBlock gets the group number minus one and returns a
                            // start and end index. Only a start above zero is acted on, and that
                            // block loses a tier too unless AllIndoor_Header reports it all
                            // headers; its count is end minus start plus one, so 5 to 7 gives 3.
                            if (_otIdx[0] > 0)
                            {
                                if (AllIndoor_Header(g_IndrUnit[_otIdx[0]], _otIdx[1] - _otIdx[0] + 1) == false)
                                {
                                    for (int ii = _otIdx[0]; ii <= _otIdx[1]; ii++)
                                    {
                                        RemoveRbUpper1Dan(ii);
                                        _ret = true;
                                    }
                                }
                            }
                            // 선택된 그룹과 유사 상위 브랜치 확인 후 처리 끝.               
                        } // if (_bHeader[0] == false)
                        else
                        {
                            // With a header present, the group number comes from the RB unit's
                            // current tier rather than from the last DanGrNo entry as in
                            // Engine_Release, and only the Hr header release is used.
                            int idx = g_AplFstIndrUnit.index;
                            int _BsMapNo = g_AplFstIndrUnit.DanGrNo[g_RbUnit[idx].CurrentDan - 1];
                            _ret = Release_Header_Hr(_BsMapNo);
                        }
                        // Success runs the upper-tier treatment, restores DX kits and saves a
                        // backup, so the restore after this block runs only when _ret is false.
                        if (_ret)
                        {
                            tratRbDanUpper();// Combine 끝
                            Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
                            BackUp2Prv(false);             // 현재상태 Backup
                        }
                    }
                    else
                    {
                        // Error 587 is set only when IsMore2Dan_Rb is true; the early refusals
                        // above leave the error index as it was, since this method never clears
                        // it.
                        Utils._errorIndex = 587;   // Out Of Range - INDOOR
                    }
                }
            } // if (_RbRow > 0)


            if (_ret == false)
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가

            Reset_Applicable_Indoor();

            return _ret;
        }      // RB모드 Programing22 ------<Release2021-11-10 보완요청 ...........

        /// <summary>
        /// Converts the selected RB units to RB single mode when their count fits the single-port
        /// maximum from the database, they share a tier and previous group, and the summed indoor
        /// capacity is within the limit. With a header in the range it only resets RBinfo on the
        /// selected RB units.
        /// </summary>
        public bool Engine_RbSingle()  // RB Single Programing ..........
        {
            g_Engine = 20;
            bool _ret = false;
            Utils._errorIndex = 0;

            int _iCountIndr = 0;
            if (!IsContinuasClicked_Rb(out _iCountIndr))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            int _iCoolingOnlyCount = 0;
            // Any unit counted by HowMany_CoolingOnly refuses the whole command before DX kits are
            // removed, so this return needs no restore.
            _iCoolingOnlyCount = HowMany_CoolingOnly();
            if (_iCoolingOnlyCount > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            // 해당선택실내기에 따른 제한 -> 실내기 제공 정보에 의해 수량 요구
            int _MAX_NosOfIndoorUnits_AsRBS = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            if (_MAX_NosOfIndoorUnits_AsRBS == 0)
            {
                Utils._errorIndex = 592;
                Add_DXKitUnit();
                Reset_Applicable_Indoor();

                return _ret;
            }

            int _nos_exist;
            // Counts the applicable RB units from index 0 and those counted as existing. A
            // difference of exactly 1 fails with no error code; otherwise the difference must be
            // positive and the total within the maximum, so with a maximum of 8, nine units or a
            // difference of 0 give error 619.
            int _RbRow = Serch_Applicable_dittoRbNos(0, out _nos_exist);
            if (_RbRow - _nos_exist == 1)
            {
                _ret = false;
            }
            else
            {
                if (_RbRow - _nos_exist > 0 && _RbRow <= _MAX_NosOfIndoorUnits_AsRBS)
                {
                    var _bHeader = new bool[2];
                    Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, out _bHeader);
                    // header no exist 
                    if (_bHeader[0] == false)
                    {
                        if (isSameRbDan(g_AplFstRbUnit, _RbRow))    // 선택 된 RB가 동일한 Ceiling 인지 확인
                        {
                            if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, g_AplFstRbUnit.CurrentDan))    // 선택 된 실내기가 쇄굴 상위 Gr # 인지 확인
                            {
                                // 용량 제한 MaxCapa -> RIS으로부터 수량/용량 제공
                                double _sumIdrModelCD = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, _RbRow);
                                // The capacity sum and both limits are rounded with the same
                                // capacity preference so they are compared at equal precision;
                                // only the first limit is compared here.
                                _sumIdrModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _sumIdrModelCD);
                                double[] _dbl_MAX_CAPA_ofIndoorLoadSide = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 1, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                                _dbl_MAX_CAPA_ofIndoorLoadSide[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _dbl_MAX_CAPA_ofIndoorLoadSide[0]);
                                _dbl_MAX_CAPA_ofIndoorLoadSide[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _dbl_MAX_CAPA_ofIndoorLoadSide[1]);

                                if (_sumIdrModelCD <= _dbl_MAX_CAPA_ofIndoorLoadSide[0])  // 제한 용량인지 확인
                                {
                                    #region validation - unit수량 확인
                                    int cntFuture = 0;
                                    int cntReal = 0;
                                    int maxReal = 0;
                                    // When no real units are counted and the range is not all
                                    // future units, result minus the new units plus one must reach
                                    // 2: result 3 with 3 new units gives 1 and sets error 810,
                                    // while result 4 gives 2 and passes.
                                    int result = Count_each_RbNos(out cntFuture, out cntReal, out maxReal);
                                    if (cntReal == 0)
                                    {
                                        //1306의 경우 1200 single 선택시 실내기 없으면 점선만 생기도록 함
                                        bool chk1306 = Is_AllFutureUnit(g_AplFstRbUnit.index, _RbRow);
                                        if ((chk1306 == false) && result - (_RbRow - _nos_exist) + 1 < 2)
                                            Utils._errorIndex = 810;
                                    }
                                    #endregion

                                    // Checked because the block above may have set error 810; only
                                    // a clear index lets Rbsingles2Single make the change.
                                    if (Utils._errorIndex == 0)
                                    {
                                        _ret = Rbsingles2Single(0, g_AplFstRbUnit.index, _RbRow);
                                    }
                                }
                                else
                                {
                                    Utils._errorIndex = 588;   // Out Of Range - INDOOR
                                }
                            } // if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, g_AplFstRbUnit.CurrentDan)) 
                            else
                            {
                                Utils._errorIndex = 587;   // Out Of Range - INDOOR
                            }
                        } // if (isSameRbDan(g_AplFstRbUnit, _RbRow))
                        else
                        {
                            Utils._errorIndex = 587;   // Out Of Range - INDOOR
                        }
                    } // if (_bHeader[0] == false)
                    else
                    {
                        if (isSameRbDan(g_AplFstRbUnit, _RbRow))    // 선택 된 RB가 동일한 Ceiling 인지 확인
                        {
                            if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, g_AplFstRbUnit.CurrentDan))    // 선택 된 실내기가 쇄굴 상위 Gr # 인지 확인
                            {
                                // header exist 
                                for (int ii = g_AplFstRbUnit.index; ii < g_AplFstRbUnit.index + _RbRow; ii++)
                                {
                                    // In the header case the selected RB units are only marked
                                    // RBinfo 0, with no capacity or count check.
                                    g_RbUnit[ii].RBinfo = 0;
                                    _ret = true;
                                }
                            }
                            else
                            {
                                Utils._errorIndex = 585;   // Out Of Range - INDOOR
                            }
                        }
                        else
                        {
                            Utils._errorIndex = 585;   // Out Of Range - INDOOR
                        }
                    } // if (_bHeader[0] == false) else
                }
                else
                {
                    Utils._errorIndex = 619;   // RBSingle Out Range
                }
            }
            // On success the RB options are deleted after the upper-tier treatment and before the
            // DX kits are restored and the backup is taken.
            if (_ret)
            {
                tratRbDanUpper();// Combine 끝
                delete_RbOption();
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
                BackUp2Prv(false);   // 현재상태 Backup
            }
            else
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
            Reset_Applicable_Indoor();
            return _ret;
        }
        /// <summary>
        /// Builds an RB multi unit with four ports from the selected RB units. After the count,
        /// capacity, header, tier and vacant-port checks it converts them with Rbsingles2multi or
        /// through the port setting dialog, and runs the optional callback on success. Selections
        /// mixing real and future units take a separate allocation path.
        /// </summary>
        public bool Engine_RbMulti(Action method = null)  // RB Multi Programing ..........
        {
            g_Engine = 21;
            bool _ret = false;
            Utils._errorIndex = 0;

            int _iCountIndr = 0;
            if (!IsContinuasClicked_Rb(out _iCountIndr))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            // At least two continuous indoor units are required; this test and the cooling-only
            // test return before DX kits are removed.
            if (_iCountIndr <= 1)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            int _iCoolingOnlyCount = 0;
            _iCoolingOnlyCount = HowMany_CoolingOnly();
            if (_iCoolingOnlyCount > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            // Rb Max Indoor
            int pi_Ports = 4;
            // pi_Ports 4 is used for the maximum indoor count, the capacity limits and the number
            // of ports still to fill.
            int _MAX_NosOfIndoorUnits_AsRBM = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_Ports, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            if (_MAX_NosOfIndoorUnits_AsRBM == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return _ret;
            }

            int _nos_exist;
            int _RbRow = Serch_Applicable_RbNos(out _nos_exist);
            if (_RbRow == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }

            int ii_Rereal;
            // With no real units found the selection needs at least 3 RB units; with real units,
            // at least 3 of those. Both failures return false without an error code.
            int ii_real = Serch_RealIndr_dittoRbNos(pi_Ports, out ii_Rereal);
            if (ii_real == 0)
            {
                if (_RbRow < 3)
                {
                    Add_DXKitUnit();
                    Reset_Applicable_Indoor();
                    return false;
                }
            }
            else
            {
                if (ii_real < 3)
                {
                    Add_DXKitUnit();
                    Reset_Applicable_Indoor();
                    return false;
                }
            }
            // Limit Capa
            double[] _dbl_MAX_CAPA_ofIndoorLoadSide = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_Ports, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            _dbl_MAX_CAPA_ofIndoorLoadSide[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _dbl_MAX_CAPA_ofIndoorLoadSide[0]);
            _dbl_MAX_CAPA_ofIndoorLoadSide[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _dbl_MAX_CAPA_ofIndoorLoadSide[1]);

            // If any unit exceeds the per-nozzle limit in element 1, the command ends with error
            // 588.
            if (!CheckExist_OverOneNozzleCapa(g_AplFstRbUnit.index, _RbRow, _dbl_MAX_CAPA_ofIndoorLoadSide[1]))
            {
                // The allowed count is the total capacity limit divided by the value
                // Get_MinMaxIndoorModelCD returns for selector 0, truncated and capped at four per
                // allowed indoor; 40.0 over 5.6 gives 7, and a maximum of 1 caps it at 4.
                // Selections below 3 or above this count give error 620.
                double _dbl_MinMaxCdValue = Get_MinMaxIndoorModelCD(0, g_AplFstRbUnit.index, _RbRow);
                int _miCountModelCD = (int)(_dbl_MAX_CAPA_ofIndoorLoadSide[0] / _dbl_MinMaxCdValue);
                if (_miCountModelCD > (_MAX_NosOfIndoorUnits_AsRBM * 4))
                    _miCountModelCD = (_MAX_NosOfIndoorUnits_AsRBM * 4);

                if (_RbRow < 3 || _RbRow > _miCountModelCD)
                {
                    Utils._errorIndex = 620;   // combine Out Range
                }
                else
                {
                    // Both header flags must be clear here, unlike the combine and single engines,
                    // which test only the first; otherwise error 585.
                    var _bHeader = new bool[2];
                    Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, out _bHeader);
                    // header no exist 
                    if (_bHeader[0] == false && _bHeader[1] == false)
                    {
                        if (isSameRbDan(g_AplFstRbUnit, _RbRow))    // 선택 된 RB가 동일한 Ceiling 인지 확인
                        {
                            if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, g_AplFstRbUnit.CurrentDan))    // 선택 된 실내기가 쇄굴 상위 Gr # 인지 확인
                            {
                                // 용량 제한 MaxCapa -> RIS으로부터 수량/용량 제공
                                double _sumIdrModelCD = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, _RbRow);
                                _sumIdrModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _sumIdrModelCD);
                                if (_sumIdrModelCD <= _dbl_MAX_CAPA_ofIndoorLoadSide[0])  // 제한 용량인지 확인
                                {
                                    int[] tmpVcnt;
                                    // iNeedAdd counts ports still empty after placing the
                                    // selection, 4 minus _RbRow floored at zero: 3 units leave 1
                                    // and 6 leave 0. The vacant port limit is stored in the shared
                                    // Utils._RbvcntPortLimit.
                                    int iVacnt = HowMany_VacantPort_New(g_AplFstRbUnit.index, out tmpVcnt);
                                    int iNeedAdd = pi_Ports - _RbRow;
                                    if (iNeedAdd < 0)
                                        iNeedAdd = 0;

                                    Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                                    // With real units, vacant ports plus iNeedAdd above the limit
                                    // give error 594; with no real units, exactly 3 selected and
                                    // tmpVcnt[1] above 1 also give 594.
                                    if (ii_real > 0 && iVacnt + iNeedAdd > Utils._RbvcntPortLimit)
                                    {
                                        Utils._errorIndex = 594;
                                        _ret = false;
                                    }
                                    else if (ii_real == 0 && tmpVcnt[1] > 1 && _RbRow == 3)
                                    {
                                        Utils._errorIndex = 594;
                                        _ret = false;
                                    }
                                    else if (Check_Connect2JoinnedRBMulti(g_AplFstRbUnit.index, _RbRow))
                                    {
                                        // Reached only when Check_Connect2JoinnedRBMulti accepts
                                        // the range; otherwise the command ends with error 588.
                                        DataTable oLoadCap = new DataTable();
                                        int iCountNotFuture = 0;
                                        var _iLoadCap = Make_IndoorCapacity_List(g_AplFstRbUnit.index, _RbRow, out oLoadCap, out iCountNotFuture);
                                        // All-future selections, or a single non-future unit when
                                        // no real units were found, are checked with
                                        // Can_Allocate_Indoors2MultiRb; any other mix goes to the
                                        // future-unit allocation path below.
                                        if ((iCountNotFuture == 0) || (ii_real == 0 && iCountNotFuture == 1))
                                        {
                                            if (CM.Can_Allocate_Indoors2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), _iLoadCap, oLoadCap, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor)))
                                            {
                                                // Master and slave indexes are read before
                                                // Rbsingles2multi runs, so Change_RbMulti_SlaveInfo
                                                // gets the slave as it was joined before the
                                                // conversion.
                                                int _mstIdx = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, _RbRow);
                                                int _slvIdx = serch_ChildIndexOfRbMulchJoin(_mstIdx);

                                                int _chk8 = Rbsingles2multi(g_AplFstRbUnit.index, _RbRow, _dbl_MAX_CAPA_ofIndoorLoadSide[1], _MAX_NosOfIndoorUnits_AsRBM);

                                                // Result 0 completes directly; 1 opens
                                                // RB_PipingSetting_Form with the shared unit arrays
                                                // and vacant-port data, and only OK reorders the
                                                // view, updates slave info and runs the callback; -1
                                                // sets error 591; any other value leaves _ret false
                                                // with no code.
                                                if (_chk8 == 0)
                                                {
                                                    Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _RbRow, _slvIdx);
                                                    if (method != null)
                                                        method.Invoke();

                                                    _ret = true;
                                                }
                                                else if (_chk8 == 1)
                                                {
                                                    var _rbUnit = g_RbUnit[g_AplFstRbUnit.index];
                                                    RB_PipingSetting_Form p_form = new RB_PipingSetting_Form(1, _rbUnit, _RbRow);
                                                    p_form.IndoorUnits = g_IndrUnit;
                                                    p_form.RbUnits = g_RbUnit;
                                                    p_form.VcntPort = iVacnt;
                                                    p_form.VctPorts = tmpVcnt;

                                                    if (DialogResult.OK == p_form.ShowDialog())
                                                    {
                                                        changeViewOrder_Hr();
                                                        Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _RbRow, _slvIdx);
                                                        if (method != null)
                                                            method.Invoke();

                                                        _ret = true;
                                                    }
                                                    else
                                                    {
                                                        _ret = false;
                                                    }
                                                }
                                                else if (_chk8 == -1)
                                                {
                                                    Utils._errorIndex = 591;
                                                    _ret = false;
                                                }

                                            }
                                            else
                                            {
                                                Utils._errorIndex = 593;
                                                _ret = false;
                                            }
                                        }
                                        else
                                        {
                                            // Future path: start with 3 ports and switch to 4 once
                                            // the vacant ports reach the limit, so a limit of 2
                                            // with 2 vacant ports gives 4. Make_SupplyRealIndoor
                                            // receives the load table by ref and builds the list
                                            // checked for that port count.
                                            int pi_Port = 3;

                                            //수량제한 값 가져오기
                                            int _RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());

                                            if (iVacnt > _RbvcntPortLimit - 1)
                                                pi_Port = 4;

                                            var oIndoorUnitList = Make_SupplyRealIndoor(ref oLoadCap, pi_Port);

                                            if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), oIndoorUnitList, oLoadCap, pi_Port, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor)))
                                            {
                                                int _mstIdx = IsIncludeRbMultiJoin_Master(g_AplFstRbUnit.index, _RbRow);
                                                int _slvIdx = serch_ChildIndexOfRbMulchJoin(_mstIdx);

                                                var _rbUnit = g_RbUnit[g_AplFstRbUnit.index];
                                                RB_PipingSetting_Form p_form = new RB_PipingSetting_Form(1, _rbUnit, _RbRow);
                                                p_form.IndoorUnits = g_IndrUnit;
                                                p_form.RbUnits = g_RbUnit;
                                                p_form.VcntPort = iVacnt;
                                                p_form.VctPorts = tmpVcnt;

                                                if (DialogResult.OK == p_form.ShowDialog())
                                                {
                                                    changeViewOrder_Hr();
                                                    Change_RbMulti_SlaveInfo(g_AplFstRbUnit.index, _RbRow, _slvIdx);
                                                    if (method != null)
                                                        method.Invoke();

                                                    _ret = true;
                                                }
                                                else
                                                {
                                                    _ret = false;
                                                }
                                            }
                                            else
                                            {
                                                // A failed 4-port check is retried at 3 ports only
                                                // to choose the error: 1168 when 3 ports would fit,
                                                // 593 when not; either way nothing is changed.
                                                if (pi_Port == 4)
                                                {
                                                    pi_Port = 3;

                                                    oIndoorUnitList = Make_SupplyRealIndoor(ref oLoadCap, pi_Port);

                                                    if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), oIndoorUnitList, oLoadCap, pi_Port, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor)))
                                                        Utils._errorIndex = 1168;
                                                    else
                                                        Utils._errorIndex = 593;
                                                    _ret = false;
                                                }
                                                else
                                                {
                                                    _ret = false;
                                                    Utils._errorIndex = 593;
                                                }
                                            }
                                        }
                                    }
                                    else
                                        Utils._errorIndex = 588;
                                }
                                else
                                    Utils._errorIndex = 588;   // Out Of Range - INDOOR
                            }
                            else
                                Utils._errorIndex = 587;   // Out Of Range - INDOOR
                        }
                        else
                            Utils._errorIndex = 587;   // Out Of Range - INDOOR
                    }
                    else
                    {
                        Utils._errorIndex = 585;   // Out Of Range - INDOOR
                    }
                }

            }
            else
            {
                Utils._errorIndex = 588;
            }
            if (_ret)
            {
                // On success the joins are refreshed over every RB unit before the upper-tier
                // treatment, option removal, DX kit restore and backup.
                RbMultiJoin_Only(0, g_RbUnit.Length - 1, false);
                tratRbDanUpper();// Combine 끝
                delete_RbOption();
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가
                BackUp2Prv(false);   // 현재상태 Backup
            }
            else
                Add_DXKitUnit();                // DXKIT 수량만큼 실내기 모델명 추가

            Reset_Applicable_Indoor();

            return _ret;
        }
        /// <summary>
        /// Port-count variant of Engine_RbMulti: the caller supplies the ports, the limits come
        /// from DA.Get_RBMulti_Limit, and the change is applied with Rbsingles2multi8 or
        /// RB_PipingSetting8_Form, followed by treat_RbConnect. It stores the same engine code as
        /// Engine_RbMulti.
        /// </summary>
        public bool Engine_RbMulti8(int pi_PortNos, Action method = null)  // RB Multi Programing ..........
        {
            g_Engine = 21;
            bool _ret = false;
            Utils._errorIndex = 0;

            int _iCountIndr = 0;
            if (!IsContinuasClicked_Rb(out _iCountIndr))
            {
                Reset_Applicable_Indoor();
                return false;
            }
            if (_iCountIndr <= 1)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            int _iCoolingOnlyCount = 0;
            _iCoolingOnlyCount = HowMany_CoolingOnly();
            if (_iCoolingOnlyCount > 0)
            {
                Reset_Applicable_Indoor();
                return false;
            }
            // DXKIT 수량만큼 추가된 실내기는 삭제한다
            Delete_DXKitUnit();

            // 해당선택실내기에 따른 제한 -> 실내기 제공 정보에 의해 수량 요구
            int _MAX_NosOfIndoorUnits_AsRBM = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxIndoor(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            if (_MAX_NosOfIndoorUnits_AsRBM == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return _ret;
            }

            int _nos_exist;
            int _RbRow = Serch_Applicable_RbNos(out _nos_exist);
            if (_RbRow == 0)
            {
                Add_DXKitUnit();
                Reset_Applicable_Indoor();
                return false;
            }

            int ii_Rereal, ii_mReal;
            // With no real units at least 2 RB units are needed. For 4 ports with a positive
            // ii_Rereal at least 3 are needed, counted by ii_Rereal when ii_real is 0 and by
            // ii_mReal otherwise.
            int ii_real = Serch_RealIndr_dittoRbNos(pi_PortNos, out ii_Rereal, out ii_mReal);
            if (ii_real == 0)
            {
                if (_RbRow < 2)
                {
                    Add_DXKitUnit();
                    Reset_Applicable_Indoor();
                    return false;
                }
            }
            if (pi_PortNos == 4 && ii_Rereal > 0)
            {
                if ((ii_real == 0 && ii_Rereal < 3) || (ii_real != 0 && ii_mReal < 3))
                {
                    Add_DXKitUnit();
                    Reset_Applicable_Indoor();
                    return false;
                }
            }
            // Limit Capa
            double[] _dbl_MAX_CAPA_ofIndoorLoadSide = DA.Get_RBMulti_Limit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

            var _bHeader = new bool[2];
            Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, out _bHeader);
            // header no exist 
            if (_bHeader[0] == false && _bHeader[1] == false)
            {
                if (isSameRbDan(g_AplFstRbUnit, _RbRow))    // 선택 된 RB가 동일한 Ceiling 인지 확인
                {
                    if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], _RbRow, g_AplFstRbUnit.CurrentDan))    // 선택 된 실내기가 쇄굴 상위 Gr # 인지 확인
                    {
                        double _sumIdrModelCD = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, _RbRow);
                        _sumIdrModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, _sumIdrModelCD);

                        // Vacant ports are counted from the RB multi returned by
                        // Get_RbMulti_Idx_Clicked when it gives an index, otherwise from the first
                        // selected RB unit.
                        int _idxMst = g_AplFstRbUnit.index;
                        int _getIdxMst = Get_RbMulti_Idx_Clicked();
                        if (_getIdxMst >= 0)
                            _idxMst = _getIdxMst;

                        int[] tmpVcnt;
                        int iVacnt = HowMany_VacantPort_New(_idxMst, out tmpVcnt);
                        // iNeedAdd is the ports left after the real units, zeroed when ii_Rereal
                        // is negative, when there are no real units, or when the result is
                        // negative; 8 ports and 5 real units leave 3.
                        int iNeedAdd = pi_PortNos - ii_Rereal;
                        if (ii_Rereal < 0)
                            iNeedAdd = 0;

                        if (ii_real == 0)
                            iNeedAdd = 0;

                        if (iNeedAdd < 0)
                            iNeedAdd = 0;

                        Utils._RbvcntPortLimit = DA.get_Rb_VcntPort_Nos_MaxLimit(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                        // Exceeding the vacant port limit returns early with error 594, restoring
                        // DX kits and clearing the selection itself.
                        if (iVacnt + iNeedAdd > Utils._RbvcntPortLimit)
                        {
                            Add_DXKitUnit();
                            Reset_Applicable_Indoor();
                            Utils._errorIndex = 594;
                            return _ret;
                        }
                        DataTable oLoadCap = new DataTable();
                        int iCountNotFuture = 0;
                        var _iLoadCap = Make_IndoorCapacity_List(g_AplFstRbUnit.index, _RbRow, out oLoadCap, out iCountNotFuture);

                        // Element 1 of the limit array and the port counts go to Rbsingles2multi8;
                        // 0 is success, 1 opens the port dialog, and any other result ends with
                        // false and no error code.
                        int _chk8 = Rbsingles2multi8(g_AplFstRbUnit.index, _RbRow, _dbl_MAX_CAPA_ofIndoorLoadSide[1], _MAX_NosOfIndoorUnits_AsRBM, pi_PortNos, iVacnt);

                        if (_chk8 == 0)
                        {
                            _ret = true;
                        }
                        else if (_chk8 == 1)
                        {
                            var _rbUnit = g_RbUnit[g_AplFstRbUnit.index];
                            RB_PipingSetting8_Form p_form = new RB_PipingSetting8_Form(1, pi_PortNos, _rbUnit, _RbRow);
                            p_form.IndoorUnits = g_IndrUnit;
                            p_form.RbUnits = g_RbUnit;
                            p_form.VcntPort = iVacnt;
                            p_form.VctPorts = tmpVcnt;

                            // After OK the view order is changed and Delete_DittoOneDan drops the
                            // selection's tier when its group matches it exactly, before the
                            // callback runs.
                            if (DialogResult.OK == p_form.ShowDialog())
                            {
                                changeViewOrder_Hr();
                                Delete_DittoOneDan(g_AplFstRbUnit.index, _RbRow);
                                if (method != null)
                                    method.Invoke();

                                _ret = true;
                            }
                            else
                            {
                                _ret = false;
                            }
                        }
                        // Every success clears, from all RB units, the first link value found in
                        // the selection.
                        if (_ret)
                        {
                            treat_RbConnect(g_AplFstRbUnit.index, _RbRow);
                        }
                    }
                    else
                    {
                        Utils._errorIndex = 587;   // Out Of Range - INDOOR
                    }
                }
                else
                {
                    Utils._errorIndex = 587;   // Out Of Range - INDOOR
                }
            }
            else
            {
                Utils._errorIndex = 585;   // Out Of Range - INDOOR
            }
            if (_ret)
            {
                // This tail does not call RbMultiJoin_Only, unlike the tail of Engine_RbMulti.
                tratRbDanUpper();
                delete_RbOption();
                Add_DXKitUnit();
                BackUp2Prv(false);
            }
            else
                Add_DXKitUnit();

            Reset_Applicable_Indoor();

            return _ret;
        }
        #endregion
        /// <summary>
        /// Finds the first RB_Mconnect above zero among pi_Nos units from pi_idx and sets it to 0
        /// on every RB unit in the array that carries it, including units outside the range; links
        /// 0, 7, 9 clear every 7 and leave the 9s. Nothing changes when no unit in the range is
        /// linked.
        /// </summary>
        private void treat_RbConnect(int pi_idx, int pi_Nos)
        {
            int _getConnect = -1;
            for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
            {
                if (g_RbUnit[i].RB_Mconnect > 0)
                {
                    _getConnect = g_RbUnit[i].RB_Mconnect;
                    break;
                }
            }
            if (_getConnect > 0)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RB_Mconnect == _getConnect)
                    {
                        g_RbUnit[i].RB_Mconnect = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current tier of a range only when the range is exactly one group on that
        /// tier: the group's first indoor unit must be pi_sttIdx and its last pi_sttIdx plus pi_nos
        /// minus one, so start 4 with 3 units means 4 to 6. Each unit loses its group entry there
        /// and its RB CurrentDan drops by one; the indoor CurrentDan is left unchanged here.
        /// </summary>
        private void Delete_DittoOneDan(int pi_sttIdx, int pi_nos)
        {
            int idan = g_RbUnit[pi_sttIdx].CurrentDan - 1;
            int _FstSamDan = g_IndrUnit[pi_sttIdx].DanGrNo[idan];
            IndoorPipeUnit targeUnit = Get_FstIndoor(_FstSamDan, idan);

            IndoorPipeUnit _LastSameDanIndr = Get_GrLastIndoor(_FstSamDan, idan);

            if (targeUnit.index == pi_sttIdx && _LastSameDanIndr.index == (pi_sttIdx + pi_nos - 1))
            {
                for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
                {
                    g_IndrUnit[i].removeDanGrNo(idan);
                    g_RbUnit[i].CurrentDan--;
                }
            }
        }

    }

}

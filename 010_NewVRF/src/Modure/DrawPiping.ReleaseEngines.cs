/*
 * Carries out RB and header edits on a piping layout held in the arrays g_IndrUnit and g_RbUnit,
 * which are indexed together. Each indoor unit's DanGrNo list holds, per level (Dan), the 1-based
 * index of the first unit of its group at that level. The public Engine_ methods check the current
 * selection and report rejections through Utils._errorIndex. They wrap their changes in
 * Delete_DXKitUnit and Add_DXKitUnit, call BackUp2Prv when something changed, and usually finish
 * with Reset_Applicable_Indoor. They depend on selection state set elsewhere (g_AplFstRbUnit,
 * g_AplLastRbUnit, g_AplFstIndrUnit, g_AplLastIndrUnit) and use g_dtViwIndr.Count as the unit
 * count. The private helpers release single RB links, multi-joins and headers, and
 * Engine_AfterTreatment renumbers DanGrNo groups afterwards.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        // DanGrNo、RBinfoの更新(複数接合)
        // Return : 変更があった場合　true
        public bool Engine_EditRbMulti()
        {
            // Opens a port-setting dialog for one selected RB multi unit and, on OK, adopts the
            // dialog's indoor and RB arrays. The method returns true only when the dialog was
            // accepted.
            g_Engine = 22;
            bool IsChanginfInfo = false;
            int rbMultiIndex;
            // This early exit runs before Delete_DXKitUnit, so no Add_DXKitUnit is needed on this
            // path.
            if (IsContinuasClicked_Rb(out rbMultiIndex) == false)
            {
                Reset_Applicable_Indoor();
                return IsChanginfInfo;
            }

            // Paired with Add_DXKitUnit below, which runs on every path past this point whether or
            // not the dialog was accepted.
            Delete_DXKitUnit();

            int selectRbNos;
            // plgRBIdx holds up to two selected RB indices. A null result, or a second entry that
            // is not -1, leaves the layout unchanged and only restores the DX kit units.
            int[] plgRBIdx = Selected_Rbmulti_Nos(out selectRbNos);
            if (plgRBIdx != null)
            {
                if (plgRBIdx[0] >= 0 && plgRBIdx[1] == -1) // 1 unit selection case
                {
                    // Popup
                    RBPipeUnit rbUnit = g_RbUnit[plgRBIdx[0]];
                    // An RBinfo4 unit without SupportedPortMerge gets the fixed dialog. Every
                    // other RBinfo goes to the 8-port dialog, which is given the value
                    // CM.Get_RbMulti_PortNos returns for that RBinfo.
                    if (rbUnit.RBinfo == (int)_RbInfo.RBinfo4 && !rbUnit.SupportedPortMerge)
                    {
                        RB_PipingSetting_Form RB_Setting = new RB_PipingSetting_Form(0, rbUnit, selectRbNos);

                        RB_Setting.IndoorUnits = g_IndrUnit;
                        RB_Setting.RbUnits = g_RbUnit;
                        int[] vctPorts;
                        // Vacant ports are counted from g_AplFstRbUnit.index, not from
                        // plgRBIdx[0]. The count and the port list (through the out array) are
                        // both handed to the dialog.
                        RB_Setting.VcntPort = HowMany_VacantPort_New(g_AplFstRbUnit.index, out vctPorts);
                        RB_Setting.VctPorts = vctPorts;

                        if (DialogResult.OK == RB_Setting.ShowDialog())
                        {
                            IsChanginfInfo = true;
                            // changeViewOrder_Hr runs while g_IndrUnit and g_RbUnit still refer to
                            // the arrays held before the dialog; they are replaced on the next two
                            // lines.
                            changeViewOrder_Hr();
                            // The arrays are taken over as references from the dialog, so the
                            // fields now point to whatever arrays the dialog holds.
                            g_IndrUnit = RB_Setting.IndoorUnits;
                            g_RbUnit = RB_Setting.RbUnits;
                        }
                    }
                    else
                    {
                        int portNos = CM.Get_RbMulti_PortNos(rbUnit.RBinfo);
                        RB_PipingSetting8_Form RB_Setting = new RB_PipingSetting8_Form(0, portNos, rbUnit, selectRbNos);

                        RB_Setting.IndoorUnits = g_IndrUnit;
                        RB_Setting.RbUnits = g_RbUnit;
                        int[] vctPorts;
                        // Same vacant-port setup as the RBinfo4 branch, also counted from
                        // g_AplFstRbUnit.index.
                        RB_Setting.VcntPort = HowMany_VacantPort_New(g_AplFstRbUnit.index, out vctPorts);
                        RB_Setting.VctPorts = vctPorts;

                        if (DialogResult.OK == RB_Setting.ShowDialog())
                        {
                            IsChanginfInfo = true;
                            changeViewOrder_Hr();
                            g_IndrUnit = RB_Setting.IndoorUnits;
                            g_RbUnit = RB_Setting.RbUnits;
                        }
                    }
                }
            }

            Add_DXKitUnit();

            // A snapshot is taken only when the dialog was confirmed, after the DX kit units are
            // back in place.
            if (IsChanginfInfo)
                BackUp2Prv();
            Reset_Applicable_Indoor();
            return IsChanginfInfo;
        }

        
        public bool Engine_JoinRbMulti()
        {
            // Toggles a multi-join between two RBinfo4 units. It first tries to release an
            // existing join inside the selected range; if none was released, it tries to join the
            // two selected units, setting an error index for each failed condition.
            g_Engine = 23;
            bool IsChanginfInfo = false;

            int slctCnt;
            // With no selected RB the method returns at once, skipping both the DX kit calls and
            // Reset_Applicable_Indoor.
            int slctRbCnt = Serch_selected_RbNos(out slctCnt);
            if (slctRbCnt == 0)
                return IsChanginfInfo;

            Delete_DXKitUnit();

            int slaveIdx = -1;
            // Scans slctRbCnt entries starting at g_AplFstRbUnit.index. slaveIdx follows the last
            // group head met so far, meaning an entry with RBinfo at or above RBinfo1 whose
            // DanGrNo at its own CurrentDan equals its 1-based index. For example, entry 3 with
            // DanGrNo[CurrentDan] == 4 is a head.
            for (int i = g_AplFstRbUnit.index; i < (g_AplFstRbUnit.index + slctRbCnt); i++)
            {
                if (g_RbUnit[i].RBinfo >= (int)_RbInfo.RBinfo1)
                {
                    if (g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] == (i + 1))
                    {
                        slaveIdx = i;
                    }
                }
                if (g_RbUnit[i].RBinfo == (int)_RbInfo.RBinfo4)
                {
                    // slaveIdx is still -1 if no group head appeared before an RBinfo4 entry; that
                    // entry is then skipped.
                    if (slaveIdx >= 0 && g_RbUnit[slaveIdx].RB_Mconnect > 0)
                    {
                        // Only the first RBinfo4 entry whose head is joined is released. The break
                        // keeps one call from releasing more than one join.
                        Release_RbMulti_Connection(i);
                        IsChanginfInfo = true;
                        break;
                    }
                }
            }

            // The join path runs only when the release scan changed nothing, so the same command
            // either releases or joins, never both.
            if (!IsChanginfInfo)
            {
                int selectRbNos;
                int[] plgRBIdx = Selected_Rbmulti_Nos(out selectRbNos);
                if (plgRBIdx != null)
                {
                    // Both indices must be valid (two units selected); otherwise error 589. Error
                    // 589 is also set when either unit is not RBinfo4, and 590 when either is
                    // already joined.
                    if (plgRBIdx[0] >= 0 && plgRBIdx[1] >= 0)
                    {
                        if (g_RbUnit[plgRBIdx[0]].RBinfo == (int)_RbInfo.RBinfo4 && g_RbUnit[plgRBIdx[1]].RBinfo == (int)_RbInfo.RBinfo4)
                        {
                            if (g_RbUnit[plgRBIdx[0]].RB_Mconnect == 0 && g_RbUnit[plgRBIdx[1]].RB_Mconnect == 0)
                            {
                                // g_AplFstRbUnit is reassigned to the first selected unit here.
                                // The capacity sum and RbMultiJoin_Only below read its index.
                                g_AplFstRbUnit = g_RbUnit[plgRBIdx[0]];
                                if (isSameRbDan(g_AplFstRbUnit, selectRbNos))
                                {
                                    if (isSamePrevDan(g_IndrUnit[g_AplFstRbUnit.index], selectRbNos, g_AplFstRbUnit.CurrentDan))
                                    {
                                        // The indoor capacity of selectRbNos units, counted from
                                        // the first selected unit, is compared with element 0 of
                                        // the limit array. All three values pass through the same
                                        // enm_Capacity call first. A sum above the limit sets 588.
                                        double totalindrCD = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, selectRbNos);
                                        totalindrCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, totalindrCD);
                                        double[] outLimitCD = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                                        outLimitCD[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, outLimitCD[0]);
                                        outLimitCD[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, outLimitCD[1]);
                                        if (totalindrCD <= outLimitCD[0])
                                        {
                                            // If either unit satisfies Is_AllFutureUnit_RbMulch
                                            // the join is refused with 2445, and the first unit is
                                            // checked before the second.
                                            if (Is_AllFutureUnit_RbMulch(plgRBIdx[0]))
                                                Utils._errorIndex = 2445;
                                            else if (Is_AllFutureUnit_RbMulch(plgRBIdx[1]))
                                                Utils._errorIndex = 2445;
                                            else                                 
                                            {
                                                // Uses g_AplLastRbUnit.index as the range end, which
                                                // comes from selection state set outside this
                                                // method.
                                                RbMultiJoin_Only(g_AplFstRbUnit.index, g_AplLastRbUnit.index, true);
                                                // Both units receive the same RB_Mconnect: the first
                                                // unit's indoor index plus one. get_SlaveRbMulti
                                                // treats the unit whose RB_Mconnect - 1 equals its
                                                // own position as master. For example, with plgRBIdx
                                                // {2,5} and index 2, both get 3, so 2 is master and
                                                // 5 is slave.
                                                g_RbUnit[plgRBIdx[0]].RB_Mconnect = g_IndrUnit[plgRBIdx[0]].index + 1;
                                                g_RbUnit[plgRBIdx[1]].RB_Mconnect = g_IndrUnit[plgRBIdx[0]].index + 1;

                                                Treat_Dan_Daburi_Rb4Linking(g_AplFstIndrUnit.CurrentDan, g_AplFstIndrUnit, g_AplLastIndrUnit);
                                                IsChanginfInfo = true;
                                            }
                                        }
                                        else Utils._errorIndex = 588;
                                    }
                                    else Utils._errorIndex = 587;
                                }
                                else Utils._errorIndex = 587;
                            }
                            else Utils._errorIndex = 590;
                        }
                        else Utils._errorIndex = 589;
                    }
                    else Utils._errorIndex = 589;
                }
            }

            if (IsChanginfInfo)
            {
                // On success the order is tratRbDanUpper, delete_RbOption, Add_DXKitUnit, then
                // BackUp2Prv last, after the DX kit units are re-added.
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv();
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return IsChanginfInfo;
        }

        public bool Engine_IndoorCoolingOnly()
        {
            // Works only with the HR flag checked. It needs exactly one applicable indoor unit
            // that is not one of the two excluded INDR_Type values, and an independent RB at the
            // same index. It then delegates to Engine_CoolingOnly and returns its result.
            bool isIndoorCoolingOnlyChanged = false;
            if (gi_HrFlag == (int)_ChkHrFlg.Checked)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                    g_RbUnit[i].IsClicked = false;

                int Selectedcount = Serch_Applicable_IndoorNos();
                if (Selectedcount == 1)
                {
                    IndoorPipeUnit BaseIndoorUnit = g_AplFstIndrUnit;
                    if((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, BaseIndoorUnit.INDR_Type) != (int)_IndoorType.Lossnay20 
                        &&  ClsSTC_GLB.STC_GLB.Cnvrt_int(0, BaseIndoorUnit.INDR_Type) != (int)_IndoorType.Lossnay40))
                    {
                        // The indoor unit's index is used directly as the RB array position,
                        // relying on the two arrays being indexed together.
                        int Selected_RBIndex = BaseIndoorUnit.index;
                        if(Is_Independent_Rb(Selected_RBIndex))
                        {
                            g_RbUnit[Selected_RBIndex].IsClicked = true;
                            isIndoorCoolingOnlyChanged = Engine_CoolingOnly();
                        }                            
                    }
                }
            }

            // Engine_CoolingOnly has already called Reset_Applicable_Indoor on its own paths; this
            // call also covers the paths where it was never reached.
            Reset_Applicable_Indoor();
            return isIndoorCoolingOnlyChanged;
        }

        //냉방전용 변경 선택시
        public bool Engine_CoolingOnly()
        {
            // Toggles clicked, independent RB units between Cooling and CoolingOnly after
            // capacity-ratio, count and header checks. Each refusal sets an error index and
            // restores the DX kit units before returning false.
            g_Engine = 24;
            bool IsChanginfInfo = false;

            Utils._errorIndex = 0;

            // The back list holds the units being changed. The two front lists decide which
            // direction is checked, and when both are non-empty the CoolingOnly branch wins.
            List<int> selectedBackIndoorIndex = Serch_Cliceked_SingleRb((int)SelectedRbState.Cooling);
            List<int> selectedFrontCoolingOnlyIndoorIndex = Serch_Cliceked_SingleRb((int)SelectedRbState.SelectedCoolingOnly);
            List<int> selectedFrontCoolingIndoorIndex = Serch_Cliceked_SingleRb((int)SelectedRbState.SelectedCooling);

            // This early exit comes before Delete_DXKitUnit, so nothing has to be restored.
            if(selectedFrontCoolingOnlyIndoorIndex.Count == 0 && selectedFrontCoolingIndoorIndex.Count == 0)
            {
                Utils._errorIndex = 603;
                Reset_Applicable_Indoor();
                return IsChanginfInfo;
            }

            Delete_DXKitUnit();

            // With an empty back list no checks run and no unit changes; the method only re-adds
            // the DX kit units.
            if(selectedBackIndoorIndex.Count > 0)
            {
                if (selectedFrontCoolingOnlyIndoorIndex.Count > 0)        //냉방전용 선택 인 경우
                {
                    //계수 50% 초과하는 냉방전용 선택 체크
                    double OutdoorCD = Sum_TotalModelCD_ExcFuture();
                    // First ratio check excludes future units: (cooling CD + selected CD) / total
                    // CD * 100 must not exceed 50. For example, totals 100, 30 and 25 give 55,
                    // which is refused with 604. A zero total makes the double division infinite
                    // for a positive sum, which also fails.
                    double BeforeCoolingOnly_CD = Sum_CoolingModelCD_ExcFuture();
                    double AfterCoolingOnly_CD = Sum_tergetIndoorsModelCD((int)SelectedRbState.Cooling, selectedFrontCoolingOnlyIndoorIndex);
                    if (((BeforeCoolingOnly_CD + AfterCoolingOnly_CD) / OutdoorCD) * 100 > 50)
                    {
                        Utils._errorIndex = 604;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return IsChanginfInfo;
                    }

                    // Second ratio check includes future units, adds the SelectedCoolingOnly-state
                    // sum, and rounds to one decimal before comparing. A ratio that rounds to 50.0
                    // passes, while 50.1 is refused.
                    OutdoorCD = Sum_TotalModelCD();
                    double BeforeCooling_CD = Sum_CoolingModelCD();
                    double AfterCooling_CD = Sum_tergetIndoorsModelCD((int)SelectedRbState.SelectedCoolingOnly, selectedFrontCoolingOnlyIndoorIndex);
                    if (Utils.RoundNumber(((BeforeCooling_CD + AfterCoolingOnly_CD + AfterCooling_CD) / OutdoorCD) * 100, 1) > 50)
                    {
                        Utils._errorIndex = 604;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return IsChanginfInfo;
                    }

                    //냉전 개수가 2개 이상 이면 가능
                    int NohdrCnt;
                    int hdrCnt4;
                    int slaveCnt;
                    // Without an RBinfo4 header, at least three selected RBs are needed. slctRbCnt
                    // 2 gives 1 < 2 and error 810, while 3 passes.
                    int slctRbCnt = Count_each_RbNos(out NohdrCnt, out hdrCnt4, out slaveCnt);
                    if(hdrCnt4 == 0 && (slctRbCnt - 1) < 2)
                    {
                        Utils._errorIndex = 810;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return IsChanginfInfo;
                    }

                    // The CoolingOnly direction checks headers against the Cooling state (616).
                    // The cooling direction below checks against SelectedCoolingOnly (617).
                    if (!CanBeChangeCoolingRb_Header(selectedFrontCoolingOnlyIndoorIndex, (int)SelectedRbState.Cooling))
                    {
                        Utils._errorIndex = 616;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return IsChanginfInfo;
                    }
                }
                else if (selectedFrontCoolingIndoorIndex.Count > 0)    //냉방선택 인 경우
                {
                    if (!CanBeChangeCoolingRb_Header(selectedFrontCoolingIndoorIndex, (int)SelectedRbState.SelectedCoolingOnly))
                    {
                        Utils._errorIndex = 617;
                        Add_DXKitUnit();
                        Reset_Applicable_Indoor();
                        return IsChanginfInfo;
                    }
                }

                // Only Cooling and CoolingOnly entries that pass Is_Independent_Rb are flipped;
                // other RBinfo values stay as they are. If none flips, IsChanginfInfo stays false
                // and no snapshot is taken.
                foreach (int idx in selectedBackIndoorIndex)      //처리된 인덱서 정보를 갖고 있는 dgr, rbinfo 변경
                {
                    if (g_RbUnit[idx].RBinfo == (int)_RbInfo.Cooling)
                    {
                        if (Is_Independent_Rb(idx))
                        {
                            g_RbUnit[idx].RBinfo = (int)_RbInfo.CoolingOnly;
                            IsChanginfInfo = true;
                        }
                    }
                    else if (g_RbUnit[idx].RBinfo == (int)_RbInfo.CoolingOnly)
                    {
                        if (Is_Independent_Rb(idx))
                        {
                            g_RbUnit[idx].RBinfo = (int)_RbInfo.Cooling;
                            IsChanginfInfo = true;
                        }
                    }
                }
            }


            // Unlike the join and release paths, no tratRbDanUpper call is made, because only
            // RBinfo values changed here.
            if (IsChanginfInfo)
            {
                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv();
            }
            else
            {
                Add_DXKitUnit();
            }

            Reset_Applicable_Indoor();
            return IsChanginfInfo;
        }

        //리전 해제
        public bool Engine_RbRelease()
        {
            // Walks the selected RB range, picks a release mode for each entry from its RBinfo and
            // its group head, and releases entries through Relese_Rb_Connection.
            g_Engine = 25;
            bool IsChanginfInfo = false;

            Utils._errorIndex = 0;

            int slctCnt;
            // With no selected RB the method returns before the DX kit calls and before
            // Reset_Applicable_Indoor.
            int slctRbCnt = Serch_selected_RbNos(out slctCnt);
            if (slctRbCnt == 0)
                return IsChanginfInfo;

            Delete_DXKitUnit();

            // idxCase carries over between iterations. An entry whose RBinfo matches none of the
            // branches below reuses the mode chosen for the previous entry.
            int idxCase = 0;
            int slaveIdx = -1;
            int backupRB_info = 0;
            for (int i = g_AplFstRbUnit.index; i < (g_AplFstRbUnit.index + slctRbCnt); i++)
            {                
                // Uses the same group-head test as Engine_JoinRbMulti. backupRB_info is set only
                // together with slaveIdx, so an RBinfo4 backup always has a valid slaveIdx.
                if (g_RbUnit[i].RBinfo >= (int)_RbInfo.RBinfo1)
                {
                    if (g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] == (i + 1))
                    {
                        slaveIdx = i;
                        backupRB_info = g_RbUnit[i].RBinfo;
                    }
                }
                                
                // A Nothing entry takes its mode from its group head: a CoolingOnly head leads to
                // AnotherCoolRange, an RBinfo4 head depends on whether it is joined, and any other
                // head leads to AnotherRbRange.
                if (g_RbUnit[i].RBinfo == (int)_RbInfo.Nothing)
                {
                    if (backupRB_info == (int)_RbInfo.CoolingOnly)
                        idxCase = (int)_RelaseMode.ComfirmAnotherCoolRange;
                    else if (backupRB_info == (int)_RbInfo.RBinfo4)
                    {
                        if (g_RbUnit[slaveIdx].RB_Mconnect > 0)
                            idxCase = (int)_RelaseMode.ComfirmNritherAnotherRange;
                        else
                            idxCase = (int)_RelaseMode.ComfirmRbSlaveUnitIsSingle;
                    }
                    else
                        idxCase = (int)_RelaseMode.ComfirmAnotherRbRange;
                }
                else if(g_RbUnit[i].RBinfo == (int)_RbInfo.Cooling)     //리턴/냉방/냉방전용 장소 선택
                {                    
                    // A Cooling entry looks at the next entry in the range. A next RBinfo below
                    // RBinfo1 means AnotherRbRange. A next entry at or above RBinfo1, or no next
                    // entry in the range, means NritherAnotherRange.
                    if(i + 1 < (g_AplFstRbUnit.index + slctRbCnt))
                    {
                        if(g_RbUnit[i + 1].RBinfo < (int)_RbInfo.RBinfo1)
                            idxCase = (int)_RelaseMode.ComfirmAnotherRbRange;
                        else
                            idxCase = (int)_RelaseMode.ComfirmNritherAnotherRange;
                    }
                    else
                        idxCase = (int)_RelaseMode.ComfirmNritherAnotherRange;
                }
                else if (g_RbUnit[i].RBinfo == (int)_RbInfo.CoolingOnly)     //냉방    
                {
                    if (i + 1 < (g_AplFstRbUnit.index + slctRbCnt))
                    {
                        if (g_RbUnit[i + 1].RBinfo < (int)_RbInfo.RBinfo1)
                            idxCase = (int)_RelaseMode.ComfirmAnotherCoolRange;
                        else
                            idxCase = (int)_RelaseMode.ComfirmNritherAnotherRange;
                    }
                    else
                        idxCase = (int)_RelaseMode.ComfirmNritherAnotherRange;
                }
                else if (g_RbUnit[i].RBinfo == (int)_RbInfo.RBinfo4)
                {
                    // An RBinfo4 entry whose head is joined maps to ComfirmRbSlaveUnit, which the
                    // switch leaves untouched. An unjoined head is released as a single unit.
                    if (g_RbUnit[slaveIdx].RB_Mconnect > 0)
                        idxCase = (int)_RelaseMode.ComfirmRbSlaveUnit;
                    else
                        idxCase = (int)_RelaseMode.ComfirmRbSlaveUnitIsSingle;
                }
                else if (g_RbUnit[i].RBinfo == (int)_RbInfo.RBinfo3 || g_RbUnit[i].RBinfo == (int)_RbInfo.RBinfo5)
                    idxCase = (int)_RelaseMode.ComfirmRbSlaveUnitIsSingle;

                switch (idxCase)
                {
                    // For these two modes the mode's numeric value minus one becomes the new
                    // RBinfo, because Relese_Rb_Connection writes its first argument into RBinfo
                    // when the unit's level is above 0.
                    case (int)_RelaseMode.ComfirmAnotherRbRange:
                    case (int)_RelaseMode.ComfirmAnotherCoolRange:
                        Relese_Rb_Connection((idxCase - 1), i);
                        IsChanginfInfo = true;
                        break;

                    case (int)_RelaseMode.ComfirmRbSlaveUnitIsSingle:
                        // A single slave unit is released with RBinfo 0.
                        Relese_Rb_Connection(0, i);
                        IsChanginfInfo = true;
                        break;

                    case (int)_RelaseMode.ComfirmRbSlaveUnit:
                        break;
                }
                
                // A mode whose value is above ComfirmRbSlaveUnitIsSingle ends the scan after the
                // switch has handled this entry.
                if (idxCase > (int)_RelaseMode.ComfirmRbSlaveUnitIsSingle)
                    break;                
            }

            if (IsChanginfInfo)
            {
                tratRbDanUpper();

                delete_RbOption();

                Add_DXKitUnit();

                BackUp2Prv();
            }
            else
            {
                Add_DXKitUnit();
            }
            Reset_Applicable_Indoor();
            return IsChanginfInfo;
        }

        private bool Release_IndrUnit_Dan(IndoorPipeUnit po_FstIndrUnit, int pi_Nos)
        {
            // Lowers the level of one unit (pi_Nos == 1) or of every unit from the first one
            // through g_AplLastIndrUnit.index, then lowers an adjacent block at the next level up
            // when one is found.
            bool IsChangedInfo = false;

            // With the HR option on, a unit at level 1 or lower cannot be lowered further, because
            // level 1 is where the branch box sits. Without HR the only floor is the check below
            // for level 0 or lower.
            if (gi_HrFlag == (int)_ChkHrFlg.Checked && po_FstIndrUnit.CurrentDan <= 1)
                return IsChangedInfo;

            if (po_FstIndrUnit.CurrentDan <= 0)
                return IsChangedInfo;
            // The group number and level are read before any decrement, because the block search
            // below must look at the layout as it was before lowering.
            int PrevDanGrNo = po_FstIndrUnit.DanGrNo[po_FstIndrUnit.CurrentDan];
            int PrevDan = po_FstIndrUnit.CurrentDan;
            if (pi_Nos == 1)        //하나의 유니트 댄 내림 처리
            {
                po_FstIndrUnit.CurrentDan--;
                tratDanGrNos(po_FstIndrUnit);
                IsChangedInfo = true;
            }
            else                    //선택된 전체 유니트 댄 내림 처리
            {
                // Any pi_Nos other than 1 lowers the whole applicable range, however many units
                // pi_Nos names. tratDanGrNos is applied after each single decrement.
                for (int i = po_FstIndrUnit.index; i <= g_AplLastIndrUnit.index; i++)
                {
                    g_IndrUnit[i].CurrentDan--;
                    tratDanGrNos(g_IndrUnit[i]);
                    IsChangedInfo = true;
                }
            }

            //선택 된 구간에 후행 인도어 댄 하강 처리            
            int[] PostIndoorIndex = Serch_OtherIndoorBlock(PrevDanGrNo - 1, po_FstIndrUnit.index, PrevDan);            
            // The search runs from the head of the unit's former group up to just before the unit,
            // looking for a block grouped one level above the former level. A first element of -1
            // means no such block ends right before the selection.
            if(PostIndoorIndex[0] > 0)
            {      
                // The block is lowered only if AllIndoor_Header is false for it. Its size is last
                // minus first plus one, so {2,4} gives 3 units.
                if (!AllIndoor_Header(g_IndrUnit[PostIndoorIndex[0]], (PostIndoorIndex[1] - PostIndoorIndex[0]) + 1))
                {
                    for (int i = PostIndoorIndex[0]; i <= PostIndoorIndex[1]; i++)
                    {
                        g_IndrUnit[i].CurrentDan--;
                        tratDanGrNos(g_IndrUnit[i]);
                        IsChangedInfo = true;
                    }
                }
            }

            return IsChangedInfo;
        }

        private int[] Serch_OtherIndoorBlock(int pi_FstIdx, int pi_LstIdx, int pi_Dan)
        {
            // Scans from pi_FstIdx up to, but not including, pi_LstIdx. Each unit grouped at level
            // pi_Dan + 1 under a number other than pi_FstIdx + 1 overwrites the result with its
            // group head (number - 1) and its own index, so the last match wins.
            int[] OtherIndoorIndex = { -1, -1 };
            for (int i = pi_FstIdx; i < pi_LstIdx; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count > pi_Dan + 1)
                {
                    if (g_IndrUnit[i].DanGrNo[pi_Dan + 1] != pi_FstIdx + 1)
                    {
                        OtherIndoorIndex[0] = g_IndrUnit[i].DanGrNo[pi_Dan + 1] - 1;
                        OtherIndoorIndex[1] = i;
                    }
                }
            }

            // The block counts only if its last unit sits directly before pi_LstIdx. For example,
            // with first 2 and last 6, matches at 4 and 5 (number 5) give {4,5}, but a lone match
            // at 4 gives first -1.
            if (pi_LstIdx - 1 != OtherIndoorIndex[1])
                OtherIndoorIndex[0] = -1;

            return OtherIndoorIndex;
        }

        private void Relese_Rb_Connection(int pi_Daninfo, int pi_idx)
        {
            // Releases the RB at pi_idx. At level 0 the whole layout is rebuilt into two levels;
            // at a higher level only this unit is cut back to its RB level.
            int curDan = g_RbUnit[pi_idx].CurrentDan;
            
            // The level-0 case ignores pi_Daninfo. Every unit gets level-0 group 1, level-1 group
            // equal to its own index + 1, RB Cooling, NozzleNo 0, RB level 1, and no header.
            if (curDan == 0)        //전체 프로젝트에 리턴(0) Dan만 존재한느 하위 구조인 경우 In(0), Rb(1)로 변경
            {
                for (int x = 0; x < g_IndrUnit.Length; x++)
                {
                    // Removing from the end down to index 2 keeps the remaining indices valid and
                    // leaves at most two entries. For example, {1,1,4} becomes {1,1}, then {1,4}.
                    for (int j = g_IndrUnit[x].DanGrNo.Count - 1; j > 1; j--)
                        g_IndrUnit[x].removeDanGrNo(j);
                    
                    g_IndrUnit[x].CurrentDan = 1;
                    g_IndrUnit[x].HdrInfo = (int)_HeaderInfo.Nothing;
                    g_IndrUnit[x].HeaderDan = -1;
                    g_IndrUnit[x].DanGrNo[0] = 1;
                    if (g_IndrUnit[x].DanGrNo.Count == 1)
                    {
                        // A unit with a single level gets its level-1 entry inserted. CurrentDan
                        // is set again after the insertion so it points at the new entry.
                        g_IndrUnit[x].InsertNewDanGrNo(1, x + 1);
                        g_IndrUnit[x].CurrentDan = 1;
                    }
                    else
                        g_IndrUnit[x].DanGrNo[1] = x + 1;

                    g_RbUnit[x].RBinfo = (int)_RbInfo.Cooling;
                    g_RbUnit[x].NozzleNo = 0;
                    g_RbUnit[x].CurrentDan = 1;
                    g_IndrUnit[x].HeaderPosInfo = new _HeaderPosInfo { HdrImg = null, X = 0f, Y = 0f, width = 0f, height = 0f };
                }
            }
            else                    //해당 유니트의 리턴(0) Dan 보다 높은 후행 Dan 삭제
            {
                // Levels above curDan are removed from the end. The unit becomes head of its own
                // group at curDan, and pi_Daninfo becomes its RBinfo. Other members of its former
                // group are not touched here.
                for (int x = g_IndrUnit[pi_idx].DanGrNo.Count - 1; x > curDan; x--)
                    g_IndrUnit[pi_idx].removeDanGrNo(x);                

                g_IndrUnit[pi_idx].CurrentDan = curDan;
                g_IndrUnit[pi_idx].HdrInfo = (int)_HeaderInfo.Nothing;
                g_IndrUnit[pi_idx].HeaderDan = -1;
                g_IndrUnit[pi_idx].DanGrNo[curDan] = pi_idx + 1;

                g_RbUnit[pi_idx].RBinfo = pi_Daninfo;
                g_RbUnit[pi_idx].NozzleNo = 0;
                g_IndrUnit[pi_idx].HeaderPosInfo = new _HeaderPosInfo { HdrImg = null, X = 0f, Y = 0f, width = 0f, height = 0f };
            }

        }

        private void Release_RbMulti_Connection(int pi_idx)
        {
            // Does nothing for an unjoined RB. The master is RB_Mconnect - 1, and the partner
            // comes from get_SlaveRbMulti, which returns pi_idx itself when pi_idx is the slave.
            if (g_RbUnit[pi_idx].RB_Mconnect > 0)
            {
                int master_idx = g_RbUnit[pi_idx].RB_Mconnect - 1;
                int slave_idx = get_SlaveRbMulti(pi_idx);
                
                bool IsExistSfterRB = false;
                // The join is released only if some RB from the master up to, but not including,
                // the slave has NozzleNo 4. Otherwise 621 is set and both links stay, including
                // when the slave index is not after the master and the range is empty.
                for (int x = master_idx; x < slave_idx; x++)      // master -> 뒷쪽으로 마지막 이전 RB인덱스까지 체크, 4port분기가 전재 확인
                {
                    if (g_RbUnit[x].NozzleNo == 4)
                    {
                        IsExistSfterRB = true;
                        break;
                    }
                }                

                if (IsExistSfterRB)
                {
                    //master 에 이전 RB가 존재하는지 확인
                    if (!Exist_Before_Onoter_Rb(master_idx))
                    {
                        //가장 큰 Dan 값 가져오기
                        int newDan = 0;
                        // newDan adds the member count of the master's group at the master's level
                        // to the count of the slave's group at the slave's level. Groups of 3 and
                        // 2 give 5. The loop uses g_RbUnit.Length to index g_IndrUnit as well.
                        for (int x = 0; x < g_RbUnit.Length; x++)
                        {                            
                            if (g_IndrUnit[x].DanGrNo.Count > g_RbUnit[master_idx].CurrentDan)
                            {
                                if (g_IndrUnit[x].DanGrNo[g_RbUnit[master_idx].CurrentDan] == (master_idx + 1))
                                    newDan++;
                            }
                        }
                        for (int x = 0; x < g_RbUnit.Length; x++)
                        {
                            if (g_IndrUnit[x].DanGrNo.Count > g_RbUnit[slave_idx].CurrentDan)
                            {
                                if (g_IndrUnit[x].DanGrNo[g_RbUnit[slave_idx].CurrentDan] == (slave_idx + 1))
                                    newDan++;
                            }
                        }
                        InsertDan_Before_Rb(master_idx, newDan);     // 보낼 때 댄수는 1~다
                    }
                    // Both links are cleared only after the NozzleNo check passes, whether or not
                    // a level was inserted.
                    g_RbUnit[master_idx].RB_Mconnect = (int)_RbMultiConnect.Nothing;
                    g_RbUnit[slave_idx].RB_Mconnect = (int)_RbMultiConnect.Nothing;
                }
                else
                    Utils._errorIndex = 621;
            }
        }

        private int get_SlaveRbMulti(int pi_idx)
        {
            // Returns -1 unless the RB is RBinfo4 and joined. A slave returns its own index. A
            // master returns the first other RBinfo4 unit with the same RB_Mconnect, or itself if
            // none is found. For example, with units 2 and 5 both at 3, index 2 gives 5 and index
            // 5 gives 5.
            int iSlaveIdx = -1;

            if (g_RbUnit[pi_idx].RBinfo != (int)_RbInfo.RBinfo4)     //RB Select -1 Return 
                return iSlaveIdx;
            if (g_RbUnit[pi_idx].RB_Mconnect == 0)                   //No MasterConnect -1 Return
                return iSlaveIdx;

            int ConectId = g_RbUnit[pi_idx].RB_Mconnect - 1;        //Connect Slave Idx
            iSlaveIdx = pi_idx;
            if (ConectId == pi_idx)                                 //Is Master (Slave Idx Check)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    if (g_RbUnit[i].RB_Mconnect > 0 && g_RbUnit[i].RBinfo == (int)_RbInfo.RBinfo4 && g_RbUnit[i].RB_Mconnect == (ConectId + 1) && ConectId != i)
                    {
                        iSlaveIdx = i;
                        break;
                    }
                }
            }

            return iSlaveIdx;
        }

        private bool Release_Header(int pi_HdrGr)
        {
            // Clears the header of each viewed unit whose last group number equals pi_HdrGr.
            // Whether the header overlaps its parent is decided once, from the first matching
            // unit, and that answer applies to all of them.
            bool IsReleasedInfo = false;
            bool IsConfirmed = false;
            bool IsOverlap = false;
            // The loop runs to the view count g_dtViwIndr.Count, not to the array length.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].DanGrNo[g_IndrUnit[i].DanGrNo.Count - 1] == pi_HdrGr)
                {
                    if (g_IndrUnit[i].HdrInfo != (int)_HeaderInfo.Nothing)
                    {
                        if (!IsConfirmed)
                        {
                            if (Is_OneUnderDan_Same_LastUnit(i, g_IndrUnit[i].HeaderDan))
                                IsOverlap = true;
                            IsConfirmed = true;
                        }

                        g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                        g_IndrUnit[i].HeaderDan = -1;
                        // Only HdrImg is cleared; the stored position and size values are kept.
                        _HeaderPosInfo HeaderPosInfoUnit = g_IndrUnit[i].HeaderPosInfo;
                        HeaderPosInfoUnit.HdrImg = null;
                        g_IndrUnit[i].HeaderPosInfo = HeaderPosInfoUnit;
                        
                        if(IsOverlap)
                        {
                            // For an overlapping header the last level is dropped and CurrentDan
                            // is moved to the new last entry, so it stays within the list.
                            g_IndrUnit[i].DanGrNo.RemoveAt(g_IndrUnit[i].DanGrNo.Count - 1);    //부모와 걸쳐진 헤더인 경우 마자막 다를 삭제
                            g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                        }

                        IsReleasedInfo = true;
                    }
                }
            }
            return IsReleasedInfo;
        }

        private bool Release_Header_Old(int pi_HdrGr)
        {
            // Clears every matching header and always drops the last level, with no overlap test.
            bool IsReleasedInfo = false;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_IndrUnit[i].DanGrNo[g_IndrUnit[i].DanGrNo.Count - 1] == pi_HdrGr)
                {
                    if (g_IndrUnit[i].HdrInfo != (int)_HeaderInfo.Nothing)
                    {
                        g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                        g_IndrUnit[i].DanGrNo.RemoveAt(g_IndrUnit[i].DanGrNo.Count - 1);
                        g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
                        g_IndrUnit[i].HeaderDan = -1;
                        _HeaderPosInfo HeaderPosInfoUnit = g_IndrUnit[i].HeaderPosInfo;
                        HeaderPosInfoUnit.HdrImg = null;
                        g_IndrUnit[i].HeaderPosInfo = HeaderPosInfoUnit;
                        IsReleasedInfo = true;
                    }
                }
            }
            return IsReleasedInfo;
        }

        private bool Release_Header_Hr(int pi_HdrGr)
        {
            // HR variant. When the first unit has HeaderDan 0 and the first RB is at level 1,
            // every viewed unit's header is cleared whatever pi_HdrGr is. Otherwise each unit is
            // matched at a chosen level and released like Release_Header.
            bool IsReleasedInfo = false;
            bool IsConfirmed = false;
            bool IsOverlap = false;
            if (g_IndrUnit[0].HeaderDan == 0 && g_RbUnit[0].CurrentDan == 1)       //Header Release ALL
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {                    
                    g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                    g_IndrUnit[i].HeaderDan = -1;
                    // Only header fields and the level-0 group are reset in the release-all case;
                    // no level is removed.
                    g_IndrUnit[i].DanGrNo[0] = 1;
                }
                IsReleasedInfo = true;
            }
            else
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // The last level is compared unless the RB sits above level 0 and the header
                    // is below the RB, in which case the level just under the RB is used. For
                    // example, RB level 2, header 0 and 4 entries give index 1.
                    int idx = g_IndrUnit[i].DanGrNo.Count - 1;
                    if (g_RbUnit[i].CurrentDan > 0 && g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
                        idx = g_RbUnit[i].CurrentDan - 1;
                    if (g_IndrUnit[i].DanGrNo[idx] == pi_HdrGr)
                    {
                        if (g_IndrUnit[i].HdrInfo != (int)_HeaderInfo.Nothing)
                        {
                            if (!IsConfirmed)
                            {
                                IsConfirmed = true;
                                if (Is_OneUnderDan_Same_LastUnit(i, g_IndrUnit[i].HeaderDan))
                                    IsOverlap = true;
                            }

                            if (IsOverlap)
                            {
                                int dan = g_IndrUnit[i].HeaderDan;

                                // Removing the header's level shifts higher levels down by one.
                                // The RB level is therefore decremented when the removed level was
                                // below it, so HeaderDan 1 with RB level 3 becomes RB level 2.
                                g_IndrUnit[i].removeDanGrNo(dan);

                                g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                                g_IndrUnit[i].HeaderDan = -1;
                                if(dan < g_RbUnit[i].CurrentDan)
                                {
                                    g_RbUnit[i].CurrentDan--;
                                }
                            }
                            else
                            {
                                g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                                g_IndrUnit[i].HeaderDan = -1;
                                _HeaderPosInfo HeaderPosInfoUnit = g_IndrUnit[i].HeaderPosInfo;
                                HeaderPosInfoUnit.HdrImg = null;
                                g_IndrUnit[i].HeaderPosInfo = HeaderPosInfoUnit;
                            }                            
                            IsReleasedInfo = true;
                        }
                    }
                }
            }
            return IsReleasedInfo;
        }

        private bool Release_Header_Hr_Old(int pi_HdrGr)
        {
            // Older HR release. The outcome is decided once, from the RBinfo of the first unit of
            // the RB-level group: an RBinfo4 result only clears headers, while any other result
            // also removes the header's level.
            bool IsReleasedInfo = false;
            int PipingEnd = 0;
            bool IsPipingEndConfirm = false;
            if (g_IndrUnit[0].HeaderDan == 0 && g_RbUnit[0].CurrentDan == 1)       //Header Release ALL
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {                    
                    g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                    g_IndrUnit[i].HeaderDan = -1;
                    g_IndrUnit[i].DanGrNo[0] = 1;
                }
                IsReleasedInfo = true;
            }
            else
            {
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    int idx = g_IndrUnit[i].DanGrNo.Count - 1;
                    if (g_RbUnit[i].CurrentDan > 0 && g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
                        idx = g_RbUnit[i].CurrentDan - 1;
                    if (g_IndrUnit[i].DanGrNo[idx] == pi_HdrGr)
                    {
                        if (g_IndrUnit[i].HdrInfo != (int)_HeaderInfo.Nothing)
                        {
                            if(!IsPipingEndConfirm)
                            {
                                IsPipingEndConfirm = true;
                                int backupPrevIdx = g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan];
                                IndoorPipeUnit BackupGrIndoroUnit = Get_FstIndoor(backupPrevIdx, g_RbUnit[i].CurrentDan);
                                PipingEnd = g_RbUnit[BackupGrIndoroUnit.index].RBinfo;

                                // An RBinfo4 result counts as Cooling unless the RB level is
                                // directly below the matched level. A Cooling or CoolingOnly
                                // result counts as RBinfo4 when it is.
                                if (PipingEnd == (int)_RbInfo.RBinfo4 && g_RbUnit[i].CurrentDan != idx - 1)
                                    PipingEnd = (int)_RbInfo.Cooling;
                                else if (PipingEnd == (int)_RbInfo.CoolingOnly || PipingEnd == (int)_RbInfo.Cooling)
                                {
                                    if (g_RbUnit[i].CurrentDan == idx - 1)
                                        PipingEnd = (int)_RbInfo.RBinfo4;
                                }                                
                            }                            

                            if (PipingEnd == (int)_RbInfo.RBinfo4)
                            {
                                g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                                g_IndrUnit[i].HeaderDan = -1;
                            }
                            else
                            {
                                int dan = g_IndrUnit[i].HeaderDan;

                                g_IndrUnit[i].removeDanGrNo(dan);

                                g_IndrUnit[i].HdrInfo = (int)_HeaderInfo.Nothing;
                                g_IndrUnit[i].HeaderDan = -1;

                                if (dan < g_RbUnit[i].CurrentDan)
                                {
                                    g_RbUnit[i].CurrentDan--;
                                }
                            }                            
                            IsReleasedInfo = true;
                        }
                    }
                }
            }
            return IsReleasedInfo;
        }

        //Header가 부모 와 걸쳐진 헤더 인 경우 체크
        //->1은 해체조건에 사용하지 않는다. (*해체 처리 시 Rb까지 해체가 되는 경우 발생됌)
        private bool Is_OneUnderDan_Same_LastUnit(int pi_idx, int pi_Dan)
        {
            // Reports overlap when the last unit of the group at pi_Dan is also the last unit of
            // its group one level up and no horizontal header connection is recorded at that upper
            // level. Level 0 always gives false.
            bool IsOverlap = false;
            IndoorPipeUnit CurrentGrLastIndoorUnit = Get_GrLastIndoor(g_IndrUnit[pi_idx].DanGrNo[pi_Dan], pi_Dan);
            int howManyRecall = pi_Dan - 1;                     
            if (howManyRecall >= 0)      // 헤더 댄 존재까지 체크
            {
                // ToTable copies the view before filtering. CnectOrder is 1-based, so unit 4 at
                // level 2 is queried as CnectOrder = 5 and Dan = 1.
                if (g_dtViwConnect.ToTable().Select(string.Format("CnectOrder = {0} and Dan = {1} and SPInfo = {2}", pi_idx + 1, howManyRecall, (int)_ConnectInfo.HeaderHoriConnect)).Length == 0)
                {
                    IndoorPipeUnit UpperGrLastIndoorUnit = Get_GrLastIndoor(g_IndrUnit[pi_idx].DanGrNo[howManyRecall], howManyRecall);
                    if (CurrentGrLastIndoorUnit.index == UpperGrLastIndoorUnit.index)
                        IsOverlap = true;
                }
            }            

            return IsOverlap;
        }

        private void DebugPrint()
        {
            // Writes each viewed unit's DanGrNo to the console as comma-separated values, one line
            // per unit.
            for (int n = 0; n < g_dtViwIndr.Count; n++)
            {
                for (int k = g_IndrUnit[n].DanGrNo.Count, j = 0; j < k; j++)
                {
                    Console.Write("{0}, ", g_IndrUnit[n].DanGrNo[j]);
                }

                Console.WriteLine();
            }
        }

        /// <summary>
        /// 최종 처리(초기처리 후)
        /// </summary>
        /// <param name="BaseIndoorUnit"></param>
        private void Engine_AfterTreatment(IndoorPipeUnit BaseIndoorUnit)
        {
            // Trims the base unit's list to the entries 0 through CheckDan + 1. For example,
            // CheckDan 2 with 6 entries drops indices 5 and 4, leaving 4. The trimmed list is then
            // either copied across the bound range or used as the starting point for renumbering.
            int CheckDan = BaseIndoorUnit.CurrentDan;
            List<int> DanGrNo = BaseIndoorUnit.DanGrNo;
            if (DanGrNo.Count > CheckDan + 1)
            {
                for (int x = DanGrNo.Count - 1; x > CheckDan + 1; x--)
                    DanGrNo.RemoveAt(x);
            }

            // The truncated DanGrNo list is assigned to every applicable unit. The DanGrNo setter
            // copies it, so each bound unit keeps its own list.
            if (g_Engine == (int)engine.Bind)
            {
                for (int x = g_AplFstIndrUnit.index; x < g_AplFstIndrUnit.index + gi_AplIndrNos; x++)
                {
                    g_IndrUnit[x].CurrentDan = CheckDan;
                    g_IndrUnit[x].DanGrNo = DanGrNo;
                }
            }

            // Modify mode. For each level from 1 to the header maximum, units are walked in order
            // and Correspondence_DanGrNo is called where the group number changes. Any true result
            // restarts the whole scan, which repeats until a full pass changes nothing.
            if (g_Engine == (int)engine.Modi)
            {
                bool cnsIdxFlg = true;
                while (cnsIdxFlg)
                {
                    cnsIdxFlg = false;
                    int maxMaxDan = getMaxMinDan((int)eSerch_Cliceked_SingleRb.Header, g_IndrUnit[0], g_dtViwIndr.Count);
                    for (int i = 1; i <= maxMaxDan; i++)
                    {
                        int PrevDanGrNo = 0;
                        for (int x = 0; x < g_dtViwIndr.Count; x++)
                        {
                            // A unit without level i resets PrevDanGrNo to 0, so the next unit
                            // that has the level is treated as the start of a new group.
                            if (g_IndrUnit[x].DanGrNo.Count > i)
                            {                                
                                int CurrentDanGrNo = g_IndrUnit[x].DanGrNo[i];
                                if (PrevDanGrNo != CurrentDanGrNo)      //해당댄에 인도어 구성이 바뀐 경우 처리
                                {                                    
                                    cnsIdxFlg = Correspondence_DanGrNo(i, g_IndrUnit[x]);     //최종Dan(DanGrNo) 증가 처리 
                                    if (cnsIdxFlg)
                                        break;
                                }
                                PrevDanGrNo = CurrentDanGrNo;
                            }
                            else
                                PrevDanGrNo = 0;
                        }
                        if (cnsIdxFlg)
                            break;
                    }
                }
            }
            else
            {
                // Other modes renumber the level just above the previous unit's level so each
                // group number equals its first member's 1-based index. Each rewrite restarts the
                // scan from unit 0.
                bool cnsIdxFlg = true;

                while (cnsIdxFlg)
                {
                    cnsIdxFlg = false;
                    int DalRBIdx = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        if (g_IndrUnit[i].CurrentDan - DalRBIdx >= 1)     //헤더 조건 추가 //-1을 하는 이유는 DalRBIdx : Rb에 처리내용이 넘어 가는 것을 방지 //g_IndrUnit[i].CurrentDan > 1
                        {
                            if (g_IndrUnit[i].DanGrNo.Count > DalRBIdx + 1)
                            {
                                int tempValue = g_IndrUnit[i].DanGrNo[DalRBIdx + 1];       //Dan 2/3(-> Rb /Ind)의 번호
                                // When unit i's group number at that level is not i + 1, it and
                                // the following consecutive units with the same old number are set
                                // to i + 1. For example, units 3 and 4 with number 2 become 4.
                                if (tempValue != i + 1)
                                {
                                    for (int j = i; j < g_dtViwIndr.Count; j++)
                                    {
                                        if (g_IndrUnit[j].DanGrNo.Count > DalRBIdx + 1)
                                        {
                                            if (tempValue != g_IndrUnit[j].DanGrNo[DalRBIdx + 1])
                                                break;
                                            else
                                            {
                                                g_IndrUnit[j].DanGrNo[DalRBIdx + 1] = i + 1;
                                                cnsIdxFlg = true;       // change Value
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }                            
                        }

                        // DalRBIdx takes this unit's level whether or not it was processed, so the
                        // next unit is compared one level above it. The first unit is compared
                        // against level 0.
                        DalRBIdx = g_IndrUnit[i].CurrentDan;

                        if (cnsIdxFlg == true)
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 0.8.7 BUG_09_Item255 (냉방상단 쿨링온리 활성화) -> Rb 변경에 의한 댄 위치 하강 예외처리 추가
        /// </summary>
        /// <param name="BaseIndoorUnit"></param>
        private void Engine_AfterTreatment_Hr(IndoorPipeUnit BaseIndoorUnit)
        {
            // Same trimming, bind copy and non-modify renumbering as Engine_AfterTreatment. In
            // modify mode it differs only by skipping levels at or below each unit's RB level.
            int CheckDan = BaseIndoorUnit.CurrentDan;
            List<int> DanGrNo = BaseIndoorUnit.DanGrNo;
            if (DanGrNo.Count > CheckDan + 1)
            {
                for (int x = DanGrNo.Count - 1; x > CheckDan + 1; x--)
                    DanGrNo.RemoveAt(x);
            }

            // The whole range is set in the same way as the non-HR variant; the DanGrNo setter
            // gives each of the gi_AplIndrNos units its own copy of the list.
            if (g_Engine == (int)engine.Bind)
            {
                for (int x = g_AplFstIndrUnit.index; x < g_AplFstIndrUnit.index + gi_AplIndrNos; x++)
                {
                    g_IndrUnit[x].CurrentDan = CheckDan;
                    g_IndrUnit[x].DanGrNo = DanGrNo;
                }
            }

            if (g_Engine == (int)engine.Modi)
            {
                bool cnsIdxFlg = true;
                while (cnsIdxFlg)
                {
                    cnsIdxFlg = false;
                    int maxMaxDan = getMaxMinDan((int)eSerch_Cliceked_SingleRb.Header, g_IndrUnit[0], g_dtViwIndr.Count);
                    for (int i = 1; i <= maxMaxDan; i++)
                    {
                        int PrevDanGrNo = 0;
                        for (int x = 0; x < g_dtViwIndr.Count; x++)
                        {
                            // A unit whose RB sits at or above level i is skipped without
                            // resetting PrevDanGrNo. The group tracking therefore carries across
                            // it to the next unit below the RB.
                            if (i > g_RbUnit[x].CurrentDan)        //Rb 하위 절대 영역(Dan) 
                            {
                                if (g_IndrUnit[x].DanGrNo.Count > i)
                                {
                                    int CurrentDanGrNo = g_IndrUnit[x].DanGrNo[i];
                                    if (PrevDanGrNo != CurrentDanGrNo)      //해당댄에 인도어 구성이 바뀐 경우 처리
                                    {
                                        cnsIdxFlg = Correspondence_DanGrNo(i, g_IndrUnit[x]);     //최종Dan(DanGrNo) 증가 처리 
                                        if (cnsIdxFlg)
                                            break;
                                    }
                                    PrevDanGrNo = CurrentDanGrNo;
                                }
                                else
                                    PrevDanGrNo = 0;
                            }
                        }
                        if (cnsIdxFlg)
                            break;
                    }
                }
            }
            else
            {
                bool cnsIdxFlg = true;

                while (cnsIdxFlg)
                {
                    cnsIdxFlg = false;
                    int DalRBIdx = 0;
                    for (int i = 0; i < g_dtViwIndr.Count; i++)
                    {
                        // Identical to the non-HR renumbering pass: the level above the previous
                        // unit's level is brought in line with each group's first member,
                        // restarting after every rewrite.
                        if (g_IndrUnit[i].CurrentDan - DalRBIdx >= 1)     //헤더 조건 추가 //-1을 하는 이유는 DalRBIdx : Rb에 처리내용이 넘어 가는 것을 방지 //g_IndrUnit[i].CurrentDan > 1
                        {
                            if (g_IndrUnit[i].DanGrNo.Count > DalRBIdx + 1)
                            {
                                int tempValue = g_IndrUnit[i].DanGrNo[DalRBIdx + 1];       //Dan 2/3(-> Rb /Ind)의 번호
                                if (tempValue != i + 1)
                                {
                                    for (int j = i; j < g_dtViwIndr.Count; j++)
                                    {
                                        if (g_IndrUnit[j].DanGrNo.Count > DalRBIdx + 1)
                                        {
                                            if (tempValue != g_IndrUnit[j].DanGrNo[DalRBIdx + 1])
                                                break;
                                            else
                                            {
                                                g_IndrUnit[j].DanGrNo[DalRBIdx + 1] = i + 1;
                                                cnsIdxFlg = true;       // change Value
                                            }
                                        }
                                        else
                                            break;
                                    }
                                }
                            }
                        }

                        // As in the non-HR pass, DalRBIdx follows every unit's CurrentDan,
                        // including units that were not renumbered.
                        DalRBIdx = g_IndrUnit[i].CurrentDan;

                        if (cnsIdxFlg == true)
                            break;
                    }
                }
            }
        }
    }
}

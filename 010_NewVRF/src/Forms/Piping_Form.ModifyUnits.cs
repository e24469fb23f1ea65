/*
 * Handles changes to the unit setup of the selected outdoor system in the piping diagram.
 * Modify_InOutUnits chooses a modal edit dialog from the outdoor status and the type of the first
 * applicable indoor unit. When the dialog returns OK, it runs the pressure-sensor-kit step, then
 * After_Modify_Move_Unit, which calls Ontdoor_ReSelect to rebuild _drawP, the indoor units and the
 * shut-off data from the shared Utils outdoor row, and then redraws. Open_IndoorDelInsert_Form
 * follows a similar path after an indoor delete or insert. State is shared through static Utils
 * fields and form fields such as gi_PSSidx, gb_PSSneed, g_IndrUnit and _drawP, so call order
 * matters: gi_PSSidx must be set before Update_PressSensorKit reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;
using NewVRF.CustomTool;
using ClosedXML.Excel;

namespace NewVRF.Forms
{
    /// <summary>
    /// 配管図作成Form
    /// </summary>
    public partial class Piping_Form : Base_Form
    {
        /// <summary>
        /// 機器構成変更　モジュール部分
        /// </summary>
        private void Modify_InOutUnits()
        {
            // With no current outdoor row there is nothing to edit, so no dialog is opened and
            // nothing is redrawn.
            if (Utils._dtRowOutdoor == null)
            {
                return;
            }
            MakeConnectInfo();

            string idxInfo = "";

            // A detached row with the same schema receives a copy of the shared row's values and
            // is used only to read Outdr_Status.
            DataRow dwOutdr = Utils._dstOutdoor.Tables[0].NewRow();
            dwOutdr.ItemArray = Utils._dtRowOutdoor.ItemArray;

            // iguide selects the dialog: -1 outdoor, 0 indoor, 1 OAU, 2 and 3 DX kit kinds 0 and
            // 1, 4 future unit, 5 AHU. Example: status 0 and a first applicable unit of
            // INDR_Type_DXK_2 give iguide 3, which opens disp_Modify_DX(1). Status 2 forces -1 and
            // skips the indoor search.
            int iguide = 0;
            if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dwOutdr["Outdr_Status"].ToString()) == 2))
            {
                iguide = -1;
            }

            if (iguide >= 0)
            {
                // If no applicable indoor unit is found, iguide falls back to -1 and the outdoor
                // dialog opens instead.
                if (_drawP.Serch_Applicable_IndoorNos() > 0)
                {
                    CustomTool.IndoorPipeUnit IPU = _drawP.FstAplIndrUnit; //最初の室内機ユニットを取得
                    idxInfo = IPU.INDR_Index;
                    set_dtRowIndoorAnd_dtIndrOption(idxInfo);//DBから室内機と室内オプション品を取得する
                                                             //20180725---future
                    switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, IPU.INDR_Type))
                    {
                        case enmExecptionUnit.INDR_Type_AHU:
                            iguide = 1;
                            break;
                        case enmExecptionUnit.INDR_Type_DXK_1:
                            iguide = 2;
                            break;
                        case enmExecptionUnit.INDR_Type_DXK_2:
                            iguide = 3;
                            break;
                        case enmExecptionUnit.INDR_Type_AHU_ex:
                            iguide = 5;
                            break;
                    }

                    // The future flag is consulted only when the type matched none of the special
                    // cases, so a special type with the flag set keeps its own dialog.
                    if ((iguide == 0) && (IPU.FutureFlag == 1))
                    {
                        //20180630---future
                        iguide = 4;
                    }
                }
                else
                {
                    iguide = -1;
                }
            }
            // This snapshot is taken before any dialog runs, so a cancelled outdoor edit can copy
            // these values back into Utils._dtRowOutdoor.
            DataRow dtRow = Utils._dstOutdoor.Tables[0].NewRow();
            dtRow.ItemArray = Utils._dtRowOutdoor.ItemArray;

            // Cancel is the default, so nothing is refreshed unless a dialog returns OK.
            DialogResult dsRlt = DialogResult.Cancel;
            switch (iguide)
            {
                case -1:
                    dsRlt = disp_Modify_Outdoor();
                    break;
                case 0:
                    dsRlt = disp_Modify_Indoor();
                    break;

                case 1:
                    dsRlt = disp_Modify_OAU();
                    break;
                case 2:
                    dsRlt = disp_Modify_DX(0);
                    break;
                case 3:
                    dsRlt = disp_Modify_DX(1);
                    break;
                //20180630---future
                case 4:
                    dsRlt = disp_Modify_Future();
                    break;
                case 5:
                    dsRlt = disp_Modify_AHU();
                    break;
            }
            // Runs after every dialog, whether it was accepted or cancelled.
            _drawP.Reset_Applicable_Indoor();
            // On OK the order is: pressure-sensor index, reload and recalculation, then the final
            // redraw.
            if (dsRlt == DialogResult.OK)
            {
                After_Treat_PressSensorKit();
                After_Modify_Move_Unit();
                DrawPipingForm(false);
            }
            else if (iguide == -1)
            {
                //室外機変更のときの復旧処理
                Utils._dtRowOutdoor.ItemArray = dtRow.ItemArray;
            }


            dtRow = null;
        }

        /// <summary>
        /// 圧力センサーキットの処理　－＞　処置済みのインデックスを獲得
        /// </summary>
        private void After_Treat_PressSensorKit()
        {
            // A search runs only when no index is recorded (-1). An index already set by
            // AfterDel_Treat_PressSensorKit is kept. Passing true also updates gb_PSSneed.
            if (gi_PSSidx == -1)
            {
                //インデックスを獲得
                Serch_PressSensor_Index(true);
            }
        }

        /// <summary>
        /// 圧力センサーキットを削除後 → 処置済みのインデックスを獲得
        /// </summary>
        /// <param name="pi_Outdr_Index">変更された室外機のインデックス</param>
        private void AfterDel_Treat_PressSensorKit(int pi_Outdr_Index)
        {
            // The row is looked up by the (Outdr_Index, Series) key. Its ItemArray is read without
            // a null check, so the row must exist.
            DataRow drtOtdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pi_Outdr_Index, Utils._Series });
            // Values are copied into a detached row, and the kit-necessity check runs on that
            // copy.
            DataRow dwOutdr = Utils._dstOutdoor.Tables[0].NewRow();
            dwOutdr.ItemArray = drtOtdr.ItemArray;

            if (DA.IsNecessary_PressSensorKit(dwOutdr))
            {
                //圧力センサーが必要な機種

                DataRow[] drIndrRowsArray = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", pi_Outdr_Index));
                // If this outdoor unit has no indoor rows, gi_PSSidx is left unchanged.
                if (drIndrRowsArray.Length > 0)
                {
                    // Temp _dstIndoorsを作成
                    DataTable dtblIndoor = Utils._dstIndoor.Tables[0].Clone();
                    // Clone copies only the schema, so the temporary table holds just the indoor
                    // rows of this outdoor unit added below.
                    dtblIndoor.Rows.Clear();

                    //室内機を入れる
                    for (int i = 0; i < drIndrRowsArray.Length; i++)
                    {
                        // Each row is copied by value, because a DataRow cannot belong to two
                        // tables.
                        DataRow dwIndoor = dtblIndoor.NewRow();
                        dwIndoor.ItemArray = drIndrRowsArray[i].ItemArray;
                        dtblIndoor.Rows.Add(dwIndoor);
                    }

                    // 圧力センサーが有るか確認
                    if (!DA.IsThere_PressSensorKit(dtblIndoor))
                    {
                        DA.Put_PressSensorKit_DefaultIndoor(dtblIndoor); //ないなら挿入しておく
                    }
                    // The position is counted within the temporary table, whose rows follow the
                    // order returned by Select.
                    gi_PSSidx = DA.Get_PressSensorKit_PosIdx(dtblIndoor); //挿入した室内機の位置を通知するために獲得しておく
                }

            }
            else
            {
                // When no kit is needed the index becomes -1, which After_Treat_PressSensorKit
                // later treats as a request to search again.
                gi_PSSidx = -1;
            }

        }

        /// <summary>
        /// Reloads the selected outdoor system after an edit. If the reload fails, it shows status
        /// 2, sets groupBox4 visibility and the kit box state, and stops. On success it updates the
        /// list text, sets _ModifyFlg and rebuilds connection info. When checkBox3 is checked, it
        /// also recalculates pipe lengths and then slim piping.
        /// </summary>
        private void After_Modify_Move_Unit()
        {
            // Ontdoor_ReSelect has already re-enabled the form on its failure paths, so this
            // branch only updates the status and the group box.
            if (Ontdoor_ReSelect() == false)
            {
                setStatusOfOutdoorInfo(2);
                groupBox4.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                PressSensorKit_SmilmBoxVisible();
                return;
            }

            // The status shown is taken from the reloaded shared row, not from a fixed value.
            setStatusOfOutdoorInfo((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString())));
            Change_ListViewItemText(Utils._dtRowOutdoor);
            _ModifyFlg = true;
            MakeConnectInfo();
            gb_PLngthChange = true;

            _drawP.initHistory();

            if (checkBox3.Checked)
            {
                checkBox3.Enabled = true;
                gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
                gCF_Piping.Modify_PipeCLength(g_dtViwIndr, g_IndrUnit);
                gb_PLngthChange = true; //PP配管表に内容出力

                //長さが適切のは状態チェックを再度行ない,管内にガスが十分に通過されないときの色変わりと桁手情報を獲得する
                if (PipeLengthCheckStream())//真は正常
                {
                    _ModifyFlg = true;
                    if (Calc_SlimPiping(true))
                    {
                        if (Utils._SlmSuccess)
                        {
                            label8.Visible = true;
                        }
                        else
                        {
                            label8.Visible = false;
                        }
                    }
                    else
                    {
                        label8.Visible = false;
                        Calcurate_After_PipeLemgth(false);
                    }
                }
            }
            // Visibility is first set from the outdoor type and then forced off when a future unit
            // is present. Reversing these steps would let the type rule show the box again.
            groupBox4.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());

            //20180524---future
            if (_drawP.Is_IncludeFutureUnit())
            {
                groupBox4.Visible = false;
            }

            // This can reset SlmPPFlg on the shared row to 0 and disable groupBox4 when a kit is
            // needed.
            PressSensorKit_SmilmBoxVisible();

            // Re-enables the form at the end. Open_IndoorDelInsert_Form disables the form before
            // calling this method.
            this.Enabled = true;

            //配管コントローラーのポート数を超える機種が接続されたときエラーを表示する,追加の可能性も
            Check_RBMulch_NozzleCapa();
        }

        /// <summary>
        /// Builds the node list with the outdoor index first, followed by indoor indexes. Example:
        /// outdoor "3" with units "5" and "6" gives {"3","5","6"}. Indexes come from the indoor
        /// data view when g_IndrUnit is null or the status is 2; otherwise they come from
        /// g_IndrUnit in array order.
        /// </summary>
        private DialogResult disp_Modify_Outdoor()
        {
            DialogResult dreslt = DialogResult.Cancel;
            List<string> ltsTreeViewNodes = new List<string>();

            ltsTreeViewNodes.Add(Utils._dtRowOutdoor["Outdr_Index"].ToString());
            //室内機indexの入力設定
            if (g_IndrUnit == null)
            {
                Set_IndoorAtNoIndrUnit(Utils._dtRowOutdoor["Outdr_Index"].ToString(), ref ltsTreeViewNodes);
            }
            else
            {
                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString())) == 2)
                {
                    Set_IndoorAtNoIndrUnit(Utils._dtRowOutdoor["Outdr_Index"].ToString(), ref ltsTreeViewNodes);
                }
                else
                {
                    //indexのみを入力する

                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        ltsTreeViewNodes.Add(g_IndrUnit[i].INDR_Index);
                    }

                }
            }
            Outdoor_New_Form fnfrm = new Outdoor_New_Form(enmExecptionUnit.NewSet_Modify, enmExecptionUnit.Type_Indoor)
            {
                StartPosition = FormStartPosition.CenterParent,
                treeViewNodesList = ltsTreeViewNodes,
                Owner = this
            };
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed explicitly after the result is read.
            dreslt = fnfrm.ShowDialog(this);
            fnfrm.Dispose();

            return dreslt;
        }

        /// <summary>
        /// 室内機indexの入力設定
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="p_list"></param>
        private void Set_IndoorAtNoIndrUnit(string ps_OtdrIdx, ref List<string> p_list)
        {
            // Indexes are appended in the order of the view returned for this outdoor index.
            DataView dwVwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
            for (int i = 0; i < dwVwIndr.Count; i++)
            {
                p_list.Add(dwVwIndr[i]["INDR_Index"].ToString());
            }
        }


        /// <summary>
        /// The dialog's left edge is placed at panel3 by adding the form, panel2 and panel3
        /// offsets. The OAU, DX, AHU and future dialogs use the same placement and the same
        /// gs_OutdrIdxes and gi_IndrIdxes.
        /// </summary>
        private DialogResult disp_Modify_Indoor()
        {
            DialogResult dreslt = DialogResult.Cancel;

            Indoor_New_Form fnfrm = new Indoor_New_Form(enmExecptionUnit.Modify)
            {
                StartPosition = FormStartPosition.Manual,
                Left = this.Left + panel2.Left + panel3.Left,
                Top = this.Top,
                ModOutdrIndxes = gs_OutdrIdxes,
                ModIndrIndxes = gi_IndrIdxes
            };
            dreslt = fnfrm.ShowDialog(this);

            fnfrm.Dispose();
            return dreslt;
        }

        private DialogResult disp_Modify_OAU()
        {
            DialogResult dreslt = DialogResult.Cancel;

            // Same placement as the indoor dialog, but 10 pixels lower.
            OATNew_Form fnfrm = new OATNew_Form(enmExecptionUnit.Modify)
            {
                StartPosition = FormStartPosition.Manual,
                Left = this.Left + panel2.Left + panel3.Left,
                Top = this.Top + 10,
                ModOutdrIndxes = gs_OutdrIdxes,
                ModIndrIndxes = gi_IndrIdxes
            };
            dreslt = fnfrm.ShowDialog(this);
            fnfrm.Dispose();
            return dreslt;
        }

        private DialogResult disp_Modify_DX(int pi_Kind)
        {
            // Pairs with RestoreIndoorCondition_DXKit right after ShowDialog, so the changed
            // condition lasts only while the dialog is open. pi_Kind is 0 or 1, from iguide 2 or
            // 3.
            Utils.ChangeIndoorCondition_DXKit(); //20180304

            DialogResult dreslt = DialogResult.Cancel;



            DXK_New_Form fnfrm = new DXK_New_Form(pi_Kind, enmExecptionUnit.Modify)
            {
                StartPosition = FormStartPosition.Manual,
                Left = this.Left + panel2.Left + panel3.Left,
                Top = this.Top,
                ModOutdrIndxes = gs_OutdrIdxes,
                ModIndrIndxes = gi_IndrIdxes
            };

            dreslt = fnfrm.ShowDialog(this);
            Utils.RestoreIndoorCondition_DXKit();

            // The status message is cleared after the dialog closes, whatever its result.
            set_stsMessage = string.Empty;


            fnfrm.Dispose();

            return dreslt;
        }

        private DialogResult disp_Modify_AHU()
        {
            DialogResult dreslt = DialogResult.Cancel;

            AHU_New_Form fnfrm = new AHU_New_Form(enmExecptionUnit.Modify)
            {
                StartPosition = FormStartPosition.Manual,
                Left = this.Left + panel2.Left + panel3.Left,
                Top = this.Top,
                ModOutdrIndxes = gs_OutdrIdxes,
                ModIndrIndxes = gi_IndrIdxes
            };
            dreslt = fnfrm.ShowDialog(this);
            set_stsMessage = string.Empty;

            fnfrm.Dispose();
            return dreslt;
        }

        private DialogResult disp_Modify_Future()
        {
            DialogResult dreslt = DialogResult.Cancel;

            // The future-unit dialog also receives panel3's size.
            Future_New_Form fnfrm = new Future_New_Form(enmExecptionUnit.Modify, this.panel3.Size)
            {
                StartPosition = FormStartPosition.Manual,
                Left = this.Left + panel2.Left + panel3.Left,
                Top = this.Top + 10,
                ModOutdrIndxes = gs_OutdrIdxes,
                ModIndrIndxes = gi_IndrIdxes
            };
            dreslt = fnfrm.ShowDialog(this);
            fnfrm.Dispose();
            return dreslt;
        }
        /// <summary>
        /// 室外機が変更したとき、再データロード
        /// </summary>
        /// <returns></returns>
        private bool Ontdoor_ReSelect()
        {
            // The form stays disabled while reloading. DoEvents lets the disabled state paint
            // first. Every return path enables it again.
            this.Enabled = false;
            Application.DoEvents();

            // A new DrawPiping is created on each reload, so drawing state held by the previous
            // _drawP no longer applies. Series and the picture box are set before anything draws.
            _drawP = new Modure.DrawPiping();
            _drawP.Series = Utils._Series;
            _drawP.g_pb = pictureBox1;

            Reset_SilmingFlag();


            CustomTool.ListViewItemEx found = this.evviren_ListView1.selectedItemData;
            g_SelectItem = found == null ? g_SelectItem : found;
            // With no listview selection the previous selection is kept. If neither has a key, the
            // reload stops and the form is enabled again.
            if ((g_SelectItem?.ItemKey ?? string.Empty) == string.Empty)
            {
                this.Enabled = true;
                return false;
            }

            found = this.g_SelectItem;

            // ItemKey is text; its converted value becomes g_Outdr_Index, which every lookup below
            // uses.
            g_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, found.ItemKey);

            //室外機熱回収フラグ
            gi_HrFlag = CM.get_HrFlag_dstOutdoor(g_Outdr_Index.ToString());
            gi_V3Flag = CM.get_V3Flag_dstOutdoor(g_Outdr_Index.ToString());
            _drawP.HeatRecovery = gi_HrFlag;

            // tsBtn3 and tsBtn_CoolOnly are enabled only when gi_HrFlag is 1. checkBox2 and label2
            // are cleared and hidden in both branches.
            tsBtn3.Enabled = false;

            if (gi_HrFlag == 1)
            {
                tsBtn3.Enabled = true;
                checkBox2.Checked = false;

                checkBox2.Enabled = false;
                checkBox2.Visible = false;
                label2.Visible = false;

                tsBtn_CoolOnly.Enabled = true;

            }
            else
            {
                checkBox2.Checked = false;
                checkBox2.Enabled = false;
                checkBox2.Visible = false;
                label2.Visible = false;

                tsBtn_CoolOnly.Enabled = false;

            }

            // gCF_Piping receives the outdoor index and heat-recovery flag before any length
            // calculation uses it.
            gCF_Piping.Outdr_Index = g_Outdr_Index;
            gCF_Piping.HrFlag = gi_HrFlag;

            //室外機情報の入力
            SetOutdoorInfo2_dtRowOutdoor(found.ItemKey, true);

            //室内機ユニットを作成する
            make_IndoorPipeUnit(found.ItemKey, false);

            //160612___最初からある長さを記録
            double dFstLenth = Get_fromOutdoor2SPFirst();
            // Utils._First_Lngth adds the first outdoor unit's own pipe length to the first-split
            // length. Example: 10 + 2.5 gives 12.5.
            _drawP.First_Lngth = dFstLenth;

            Utils._First_Lngth = dFstLenth + get_1StOutdoor_PPLength();

            CM.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), dFstLenth);

            CM.SystemRef(g_Outdr_Index);

            // Shut-off data is placed on the new _drawP before the first DrawPipingForm call.
            initShutOff();

            // If drawing fails, the error flag is set, checkBox3 and the list item are unchecked,
            // editing buttons are disabled, tsBtn4 is turned off even if initShutOff enabled it,
            // and false is returned with the form re-enabled.
            if (!DrawPipingForm(false))
            {
                gb_DrawPipingErr = true;

                checkBox3.Checked = false;
                g_SelectItem.Checked = false;
                checkBox3.Enabled = false;
                tsBtn_Enable(false);
                tsBtn2.Enabled = false;
                button1.Enabled = false;
                button2.Enabled = false;

                this.Enabled = true;

                tsBtn4.Enabled = false;

                return false;
            }

            // Success path: the error flag is cleared and the tool buttons are enabled according
            // to the outdoor status.
            gb_DrawPipingErr = false;
            tsBtn_Enable(true);

            if (checkBox3.Enabled == false)
            {
                checkBox3.Enabled = true;
            }

            button1.Enabled = true;
            button2.Enabled = true;
            tsBtn2.Enabled = true;

            //20180524---future
            if (_drawP.Is_IncludeFutureUnit())
            {
                groupBox4.Visible = false;
            }

            PressSensorKit_SmilmBoxVisible();


            // This can set status 3 and gb_RbNosErr; it reads g_RbUnit as it stands after the
            // draw.
            Check_RbPortNos();
            gb_DrawPipingErr = false;
            // A full collection and finalizer wait run after a reload that replaced _drawP.
            GC.Collect();
            GC.WaitForPendingFinalizers();

            this.Enabled = true;

            return true;
        }

        /// <summary>
        /// DrawPipingに遮断弁情報を設定
        /// </summary>
        private void initShutOff()
        {
            // Shut-off valves apply only to series V2 with refrigerant R32. For any other
            // combination the button is disabled and _drawP's shut-off fields are left unset.
            if (Utils._Series != enm_Series.V2.ToString() || Utils._Refrigerant != "R32")
            {
                tsBtn4.Enabled = false;
                return;
            }
            _drawP.OutdrIdx = g_Outdr_Index.ToString();
            _drawP.gdt_R32Option = DA.MakeDT_R32Option(g_Outdr_Index);
            _drawP.gdt_ShutOff = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_ShutOff(g_Outdr_Index);
            _drawP.gdt_SOCapa = DIF.Get_ShutOffCapa_MaxMin();
            // shutLR is emptied before the shut-off button is enabled.
            _drawP.shutLR.Clear();

            //遮断弁表示ボタン有効
            tsBtn4.Enabled = true;
        }
        /// <summary>
        /// 遮断弁情報を配管図表示情報に更新する
        /// </summary>
        private void UpdateShutOff()
        {
            // Same V2 and R32 guard as initShutOff. The update runs before the draw so the draw
            // uses current values.
            if (Utils._Series != enm_Series.V2.ToString() || Utils._Refrigerant != "R32")
            {
                return;
            }
            _drawP.Update_ShutOffs();
            _drawP.drawShutOffs();
        }

        /// <summary>
        /// チェックの仕方
        /// </summary>
        private void tsBtn_Enable(bool pb_Enable)
        {
            //1.室内機ユニット - チェックと無関係に押せる
            tsBtn_Unit.Enabled = true;
            //2.室内機削除挿入 - チェックと無関係に押せる
            tsBtn_DelInsrt.Enabled = true;

            // When enabling, Combine, Header, Release and UpDwn are turned on only if the status
            // is not 2; with status 2 they keep their previous state. CoolOnly is enabled only for
            // heat recovery. tsBtn is enabled in both branches.
            if (pb_Enable == true)
            {


                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString())) != 2)
                {
                    tsBtn_Combine.Enabled = true;
                    tsBtn_Header.Enabled = true;
                    tsBtn_Release.Enabled = true;
                    tsBtn_UpDwn.Enabled = true;

                    tsBtn_CoolOnly.Enabled = false;

                    if (gi_HrFlag == 1)
                    {
                        tsBtn_CoolOnly.Enabled = true;
                    }
                }
                tsBtn.Enabled = true;
            }
            else
            {
                tsBtn_Combine.Enabled = false;
                tsBtn_Header.Enabled = false;
                tsBtn_Release.Enabled = false;
                tsBtn_UpDwn.Enabled = false;

                tsBtn_CoolOnly.Enabled = false;
                tsBtn.Enabled = true;
            }
        }

        /// <summary>
        /// 室内機ユニットのイメージを再作成する
        /// </summary>
        private void Setting_IndoorImagel_Again()
        {
            // g_IndrUnit must be non-null here; each unit rebuilds its own image.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {

                g_IndrUnit[i].Get_Imageing();
            }
        }

        /// <summary>
        /// 室内機ユニットの削除挿入
        /// </summary>
        private void Open_IndoorDelInsert_Form()
        {
            // Delete/insert is blocked while the selected list item is checked.
            if (g_SelectItem.Checked == true)
            {
                return;
            }
            this.MakeConnectInfo();
            CustomTool.ListViewItemEx found = this.evviren_ListView1.selectedItemData;
            if (found == null)
            {
                return;
            }

            // Stays -1 when no applicable unit exists. The value is passed to the dialog and later
            // to Delete_ShutOffIn.
            int iFstAIndr = -1;
            int outdr_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, found.ItemKey);

            if (_drawP.Serch_Applicable_IndoorNos() > 0)
            {
                //最初の室内機ユニットを取得
                iFstAIndr = _drawP.FstAplIndrUnit.index;
            }

            Point point = Cursor.Position;
            Indoor_DelInsrt_Form indir_DelInsert_Form = new Indoor_DelInsrt_Form(iFstAIndr)
            { Left = point.X - 240, Top = point.Y + 10, StartPosition = FormStartPosition.Manual, OutdoorIndex = outdr_index };

            // Outdr_Status is compared as text with "2". Any other status forces InEdt mode;
            // status 2 keeps the dialog's default mode.
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() != 2.ToString())
            {
                //修正のみ
                indir_DelInsert_Form.Mode = enmExecptionUnit.InEdt;
            }
            if (indir_DelInsert_Form.ShowDialog(this) == DialogResult.OK)
            {
                this.Enabled = false;
                // Mode is read before Dispose, because the form is not used afterwards.
                int iMode = indir_DelInsert_Form.Mode;
                indir_DelInsert_Form.Dispose();
                //室内機ユニットの全削除の場合
                if (iMode == enmExecptionUnit.InDel)
                {
                    // After a full delete, the shared outdoor row is reloaded from the dataset.
                    // Other modes recalculate capacity without pipe lengths.
                    Set_Backup2UtilOutdoor(this.g_Outdr_Index);
                }
                else
                {
                    CalcurateOutdoor_noPPLength();
                }

                //室内機のコントロールモード判定
                Check_DrawMode();

                //室内機ユニット削除後の圧力センサーキットの処理
                AfterDel_Treat_PressSensorKit(g_Outdr_Index);

                // Draw mode and pressure-sensor handling run before the reload, so the reload sees
                // both.
                After_Modify_Move_Unit();

                //選択した室内機の遮断弁を削除
                if (iMode == enmExecptionUnit.Modify)
                {
                    // This runs after the reload, so it acts on the DrawPiping that
                    // Ontdoor_ReSelect rebuilt.
                    _drawP.Delete_ShutOffIn(iFstAIndr);
                }

                this.Enabled = true;
            }
            else
            {
                indir_DelInsert_Form.Dispose();
            }
        }

        /// <summary>
        /// PEのボタンを押して、DXキット又は全削除後の管機器PipeINの処理
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        private void Set_Backup2UtilOutdoor(int pi_Outdr_Index)
        {
            // Copies the dataset row into Utils._dtRowOutdoor and syncs checkBox3 with PipeInFlg
            // and checkBox4 with SlmPPFlg, where 1 means checked. If no row matches, nothing
            // changes.
            DataRow drOtdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pi_Outdr_Index, Utils._Series });
            if (drOtdr != null)
            {
                gb_CheckBox4Enable = false;
                Utils._dtRowOutdoor.ItemArray = drOtdr.ItemArray;

                //20180727---管機器PipeIN
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
                {
                    if (this.checkBox3.Checked == false)
                    {

                        checkBox3.Checked = true;
                    }
                }
                else
                {
                    if (checkBox3.Checked == true)
                    {
                        checkBox3.Checked = false;
                    }
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString()) == 1)
                {
                    if (this.checkBox4.Checked == false)
                    {
                        checkBox4.Checked = true;
                    }
                }
                else
                {
                    if (checkBox4.Checked == true)
                    {
                        checkBox4.Checked = false;
                    }
                }

                // gb_JustChange_checkBox3 is cleared once both checkboxes are synced, and
                // gb_CheckBox4Enable is cleared again.
                gb_JustChange_checkBox3 = false;
                gb_CheckBox4Enable = false;
            }
        }
        /// <summary>
        /// PP配管長さなしで運転能力計算　現在　室内機削除挿入のみ
        /// </summary>
        private void CalcurateOutdoor_noPPLength()
        {
            //室内機が冷房専用未完成したら，モードを計算しなおす,bk0_8
            int iPRet = Check_CoolingOnlyPersent();

            // 0 from the cooling-only check means the capacity calculation must run, and it
            // updates the shared row by ref. Example: a check value of 1 gives -1, so the
            // calculation is skipped and the unit is marked incomplete.
            if (iPRet == 0) //計算必要
            {
                iPRet = gCF_Piping.CalcurateOutdoorCapa_noPPLength(ref Utils._dtRowOutdoor);
            }

            //能力未完成チェック
            if (iPRet < 0)
            {
                // A negative result turns the length label red, shows language message 1033, and
                // sets status 2 on both the shared row and the display.
                lbl_ActPLengthAct.ForeColor = Color.Red;
                string subErr1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1033);

                set_stsMessage = subErr1; //能力未完成
                Utils._dtRowOutdoor["Outdr_Status"] = 2;
                setStatusOfOutdoorInfo(2);
            }
        }
        /// <summary>
        /// 冷房専用％　判定する
        /// </summary>
        /// <returns></returns>
        private int Check_CoolingOnlyPersent()
        {
            int iPRet = 0;

            DataView dwVwIndr = CM.MakeDtView_Indoor(Utils._dtRowOutdoor["Outdr_Index"].ToString());

            //冷房専用計算値を請求
            int iCoolOnlyPerCheck = CM.Check_CoolingOnly_Percent(dwVwIndr.ToTable());

            // The check value is negated, so a positive check becomes a negative result that
            // callers treat as a failure.
            iPRet = -iCoolOnlyPerCheck;

            return iPRet;
        }

        /// <summary>
        /// R2TypeのときLinkField1を設定する,リターン機変わってしたとき・・・能力計算必要
        /// </summary>
        private void Check_Rb4Linking_SameDan()
        {
            // Returns early when there is no selection, when heat recovery is off, or when no
            // return-bend row has RBInfo = 2 with NozzleNo > 0.
            CustomTool.ListViewItemEx found = this.evviren_ListView1.selectedItemData;
            if (found == null)
            {
                return;
            }
            string sIndex = found.ItemKey;
            int outdr_idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, sIndex);

            int HrFlag = CM.get_HrFlag_dstOutdoor(sIndex);
            if (HrFlag == 0)
            {
                return;
            }
            //20180618---二管配管全開対応
            int iPipeInFlg = 0;

            DataTable dtbl = CM.MakeDtView_Outdoor(sIndex).ToTable();
            if (dtbl.Rows.Count > 0)
            {
                // An empty outdoor view leaves PipeInFlg at 0, so no pipe-length table is passed.
                iPipeInFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtbl.Rows[0]["PipeInFlg"].ToString());
            }

            //室内機とコネクト情報を獲得
            DataView dtview_Indoor = CM.MakeDtView_Indoor(sIndex);
            DataView dtview_Connect = CM.MakeDtView_Connect(sIndex);
            DataView dtview_RbConect = CM.MakeDtView_RbConnect(sIndex);
            //リターンベンドの機種が設定されているかチェック
            if (dtview_RbConect.ToTable().Select("RBInfo = 2 And NozzleNo > 0").Length == 0)
            {
                return;
            }

            //20180618---配管長さを二管でも送る必要ありそ
            //配管長さ 
            DataView dtview_PPLength = CM.MakeDtView_PPLengthOntr(sIndex);

            Indoor_Delete_Class IDC = new Indoor_Delete_Class();

            IDC.OutdoorIndex = outdr_idx;
            IDC.HeatReconery = HrFlag;

            IDC.Dtbl_Indoor = dtview_Indoor.ToTable();
            IDC.Dtbl_Connect = dtview_Connect.ToTable();
            // The pipe-length table is passed only when PipeInFlg is 1; otherwise the property is
            // set to null.
            if (iPipeInFlg == 1) //20180711---管外機PIPEIn
            {
                IDC.Dtbl_PpLength = dtview_PPLength.ToTable();
            }
            else
            {
                IDC.Dtbl_PpLength = null;
            }
            IDC.Dtbl_RbConnect = dtview_RbConect.ToTable();
            // After Check_DanGroupe, the connect and return-bend tables are read back from the
            // object and written through the two update calls.
            IDC.Check_DanGroupe();

            DataTable dtblCNT = IDC.Dtbl_Connect;
            //リターンベンド
            DataTable dtblRB = IDC.Dtbl_RbConnect;
            //更新（冷媒回路数，リターンベンド）

            CM.Update_ConnectInf(outdr_idx, dtblCNT);
            CM.Update_RbConnect(outdr_idx, dtblRB, HrFlag);
        }

        /*-------------      ツールボタンのイベント処理     -----------------------*/

        #region "ツールボタンのイベント"

        /// <summary>
        /// 管の描画モード
        /// </summary>
        private void Check_DrawMode()
        {
            // checkBox1 and checkBox2 together select the mode: both give UpAndDwn, only 1 gives
            // UpOnly, only 2 gives DwnOnly, and neither gives Combin.
            if (checkBox1.Checked == true)
            {
                if (checkBox2.Checked == true)
                {
                    g_DrawMode = (int)enmExecptionUnit.DEF_UpAndDwn;
                }
                else
                {
                    g_DrawMode = (int)enmExecptionUnit.DEF_UpOnly;
                }
            }
            else
            {
                if (checkBox2.Checked == true)
                {
                    g_DrawMode = (int)enmExecptionUnit.DEF_DwnOnly;
                }
                else
                {
                    g_DrawMode = (int)enmExecptionUnit.DEF_Combin;
                }
            }
        }

        #endregion

        /// <summary>
        /// 圧力センサーキットのキット類表示
        /// </summary>
        private void PressSensorKit_SmilmBoxVisible()
        {
            //圧力センサー--省配関係ふき出しで必要
            Modure.DataAccess_Class modureDA = new Modure.DataAccess_Class();
            // When a kit is needed, SlmPPFlg on the shared row is forced to 0 and groupBox4 is
            // disabled; otherwise the box is enabled.
            if (modureDA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor))
            {
                Utils._dtRowOutdoor["SlmPPFlg"] = 0;
                groupBox4.Enabled = false;
            }
            else
            {
                groupBox4.Enabled = true;
            }


        }
        /// <summary>
        ///  圧力センサーの位置を獲得,室内機削除挿入の場合は設定しない
        /// </summary>
        private void Serch_PressSensor_Index(bool pb_set)
        {
            // Reset to -1 first, so it stays -1 when there is no selection, no row, no need for a
            // kit, or no kit found.
            gi_PSSidx = -1;
            if (this.evviren_ListView1.selectedItemData != null)
            {
                int idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.evviren_ListView1.selectedItemData.ItemKey);
                DataRow dr_target = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { idx, Utils._Series });
                if (dr_target != null)
                {
                    //圧力センサーキットが必要な機種か
                    bool b_IsNecessary = DA.IsNecessary_PressSensorKit(dr_target);
                    if (b_IsNecessary)
                    {

                        DataView dr_ViewIndr = CM.MakeDtView_Indoor(idx.ToString());
                        // The index is the position of the first matching row in the indoor view.
                        // Example: a kit on the third row gives 2.
                        for (int i = 0; i < dr_ViewIndr.Count; i++)
                        {
                            if (DA.IsThere_PressSensorKit(dr_ViewIndr[i]["INDR_Index"].ToString()))
                            {
                                //圧力センサーキットが有るか確認
                                gi_PSSidx = i;
                                break;
                            }
                        }
                    }
                    // With false, gb_PSSneed keeps its previous value.
                    if (pb_set) //室内機削除挿入時は設置しない
                    {
                        gb_PSSneed = b_IsNecessary;
                    }

                }


            }
        }
        /// <summary>
        /// 圧力センサーキットを用いて、キット室内機を更新
        /// </summary>
        /// <param name="pdtIndr"></param>
        private void Update_PressSensorKit(DataTable pdtIndr)
        {
            //処置するキット室内機idxが0以上,配管器具options数以下なら
            if ((gb_PSSneed) && (gi_PSSidx >= 0) && (gi_PSSidx < g_IndrUnit.Length))
            {
                // gi_PSSidx, a position taken from the indoor view, indexes g_IndrUnit. The guard
                // above keeps it in range. Removal from pdtIndr runs before insertion for that
                // unit's index.
                string indr_Index = g_IndrUnit[gi_PSSidx].INDR_Index;
                DA.Remove_PressSensorKit(pdtIndr);
                DA.Insert_PressSensorKit(indr_Index);
            }
        }
        /// <summary>
        /// 配管立ち上げ情報ダイアログ
        /// </summary>
        private void Disp_Rise_Information()
        {
            // Utils._RiseFlag is passed to the check and then set to 1 after the dialog has been
            // shown.
            if (CM.DoesDisp_RiseInfo(Utils._RiseFlag, Utils._dtRowOutdoor))
            {
                Modeless_Form.PipingRise_Form fm = new Modeless_Form.PipingRise_Form();
                fm.ShowDialog();
                Utils._RiseFlag = 1; //フラグ更新
            }

        }

        /// <summary>
        /// 配管コントローラー　ポート数エラー
        /// </summary>
        private void Check_RbPortNos()
        {
            // The error flag is reset first, so it remains false when no return-bend rows exist.
            gb_RbNosErr = false;

            DataView dt_View = CM.MakeDtView_RbConnect(g_Outdr_Index.ToString());
            if ((dt_View != null) && (dt_View.Count > 0))
            {
                DataTable dtbl = dt_View.ToTable();
                // ToTable returns a new table, so clearing it keeps the column schema without
                // touching the source view.
                dtbl.Rows.Clear();

                if (g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        DataRow dr = dtbl.NewRow();
                        dr["Outdr_Index"] = g_Outdr_Index;
                        dr["Series"] = Utils._Series;
                        // Unit indexes are 0-based and CnectOrder is 1-based. Example: index 0 is
                        // stored as 1.
                        dr["CnectOrder"] = g_RbUnit[i].index + 1;
                        dr["RBInfo"] = g_RbUnit[i].RBinfo;
                        dr["NozzleNo"] = g_RbUnit[i].NozzleNo;
                        dr["RB_Mconnect"] = g_RbUnit[i].RB_Mconnect;

                        dtbl.Rows.Add(dr);
                    }
                }
                int outPort, totalPort;
                // If g_RbUnit is null, an empty table is checked. On failure, status 3 is set and
                // message 1779 is formatted with totalPort as {0} and outPort as {1}.
                if (!CM.Check_RbPortNos(Utils._dtRowOutdoor, dtbl, out outPort, out totalPort))
                {
                    setStatusOfOutdoorInfo(3);
                    string errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1779);
                    errMsg = String.Format(errMsg, totalPort, outPort);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, errMsg);

                    gb_RbNosErr = true;
                }
            }


        }
        /// <summary>
        /// 室外機を再選択したとき　室外機に赤色がある場合は解除
        /// </summary>
        private void Reset_Outdoor_IconColor()
        {
            // The icon status is cleared only when neither a drawing error nor a port-count error
            // is recorded.
            if ((gb_DrawPipingErr == false) && (gb_RbNosErr == false))
            {
                setStatusOfOutdoorInfo(0);
            }
        }
        /// <summary>
        /// 1つ目の室外機ユニットの配管長さを獲得する
        /// </summary>
        /// <returns></returns>
        private double get_1StOutdoor_PPLength()
        {

            // The array must have at least one element.
            string[] sLeng = _drawP.OutdrPLength;
            double dlen = 0;
            if (sLeng[0] != null)
            {
                dlen = UC.CnvertStdLemgth(sLeng[0]);
            }
            // Only a six-element array adds element 4 to element 0. Example: converted values 10
            // and 3 give 13. A null entry adds nothing.
            if (sLeng.Length == 6) //最初の室外機（後面）＋最初の縦長さ
            {
                if (sLeng[4] != null)
                {
                    dlen += UC.CnvertStdLemgth(sLeng[4]);
                }
            }

            return dlen;
        }
        /// <summary>
        /// 配管図上の遮断弁（室外機内遮断弁）状態を変更するとき呼ぶ,室外機内遮断弁でない場合は何もしません
        /// </summary>
        /// <param name="pb_err">遮断弁警告状態になったらTrue</param>
        private void draw_ErrSO_BuildinOU(bool pb_err)
        {
            // Does nothing unless the built-in outdoor-unit shut-off usage is Enabled.
            enm_SovUsageState sovUsage = _drawP.SovUsageState(enm_SovImplementation.BuiltInOutdoorUnit);
            if(sovUsage != enm_SovUsageState.Enabled)
            {
                return;
            }
            // Draws only when gi_UnitIndex is -1, but the picture box is refreshed whenever the
            // usage check passes.
            if (gi_UnitIndex == -1)
            {
                _drawP.draw_ShutOff_BuildinOU(pb_err);
            }
                pictureBox1.Refresh();

        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

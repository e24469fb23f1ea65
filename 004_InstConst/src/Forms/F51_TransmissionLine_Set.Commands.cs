/*
 * Drives the commands of the SA setup form: it builds the VRF list grid, reacts to hovering over
 * segment rows and to SA comment edits, adds and removes SA rows from the toolbar, opens the popup
 * and divide dialogs, and on OK writes the edited tables back through mgo_Dba. The methods share
 * form state rather than passing values: g_selectedVRFIndex and g_selectedSegment, the working
 * table gdt_VRFsystem_Work, the static Utils tables, and the segmentUnits array of 40 segment
 * controls. The toolbar and the dialogs change the in-memory tables, and OKbtn_Click persists
 * them. initSignalAmpSegmentUnitSetting must run before any method that indexes segmentUnits. In
 * OKbtn_Click, Refresh_D_SA_Node must rebuild the node table from the segment tree views before
 * that table is written.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Modure;
using Inst_Const.Forms;
using Inst_Const.Resources;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const;

namespace Inst_Const.Forms
{
    public partial class F51_TransmissionLine_Set : Form
    {
        // "VRF" セット部作成
        private void Format_DGV_VRFList()
        {
            // Clearing first lets this method run again without adding the columns twice. The rows
            // go first: .NET drops them with the columns, Mono's Columns.Clear fails while they remain.
            dtg_VRF_List.Rows.Clear();
            dtg_VRF_List.Columns.Clear();
            // RowTemplate only affects rows added later, so the grid must be cleared and rebuilt
            // for a new height to show on every row.
            dtg_VRF_List.RowTemplate.Height = 40;
            dtg_VRF_List.AllowUserToResizeColumns = false; // マウスドラッグによるカラム幅調整を抑止
            dtg_VRF_List.AllowUserToResizeRows = false;     // マウスドラッグによる行幅調整を抑止

            // 画像表示用のカラムを定義
            DataGridViewImageColumn imgColumn = new DataGridViewImageColumn();
            // Each DataPropertyName ties its column to the same-named column of a bound data
            // source, here "xPicture" for the status image.
            imgColumn.DataPropertyName = "xPicture";
            imgColumn.Name = "Image";
            // With the Normal layout the image is drawn at its own size, so anything wider than
            // the 36-pixel column is clipped rather than scaled down.
            imgColumn.Width = 36;
            // False makes the cells treat their values as Image objects, not Icon objects.
            imgColumn.ValuesAreIcons = false;
            imgColumn.ImageLayout = DataGridViewImageCellLayout.Normal;	// 画像の配置を補正無しに設定
            imgColumn.HeaderText = "";
            imgColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定

            // DataGridView.Columnsコレクションにカラム(DataGridViewImageColumn)を追加
            dtg_VRF_List.Columns.Add(imgColumn);

            // SystemName描画カラム
            DataGridViewTextBoxColumn txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xName";
            txtColumn.Name = "SystemName";
            txtColumn.HeaderText = "";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtColumn.ReadOnly = true;
            // Wrapping lets long names break onto a second line within the 40-pixel row height set
            // above.
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 50;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定
            dtg_VRF_List.Columns.Add(txtColumn);

            // min描画カラム
            txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xMin";
            txtColumn.Name = "min";
            txtColumn.HeaderText = "min";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定
            txtColumn.ReadOnly = true;
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 40;
            dtg_VRF_List.Columns.Add(txtColumn);

            // count描画カラム
            txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xCount";
            txtColumn.Name = "count";
            txtColumn.HeaderText = "count";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtColumn.ReadOnly = true;
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 40;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定
            dtg_VRF_List.Columns.Add(txtColumn);

            // maxSA描画カラム
            txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xMaxSA";
            txtColumn.Name = "maxSA";
            txtColumn.HeaderText = "maxSA";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            txtColumn.ReadOnly = true;
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            txtColumn.Width = 50;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定
            dtg_VRF_List.Columns.Add(txtColumn);

            // maxSF描画カラム
            txtColumn = new DataGridViewTextBoxColumn();
            txtColumn.DataPropertyName = "xMaxSF";
            txtColumn.Name = "maxSF";
            txtColumn.HeaderText = "maxSF";
            txtColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft; // 文字寄せ
            txtColumn.ReadOnly = true;                                                        // 読み込み専用にする
            txtColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;                  // セルの折り返し設定
            txtColumn.Width = 50;
            txtColumn.SortMode = DataGridViewColumnSortMode.NotSortable;    // ソート不可に設定
            dtg_VRF_List.Columns.Add(txtColumn);
        }

        // segment欄にマウスが入った時
        private void dtg_Segment_List_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Resets the status strip first; the StsStrp_NG call at the end then shows whatever
            // g_ErrorMessage holds after this handler has run.
            STC_GLB.initStsStrp(stsStrip);

            // メッセージをクリア
            setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);

            // Index -1 means a header cell, so hovering over the column header or the row header
            // changes neither the selection nor the stored indices.
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {
                // MouseEnterされたCellを持つ行全体を反転して描画
                DataGridView dgv = (DataGridView)sender;

                // 一旦、選択行をリセット
                for (int row = 0; row < dgv.RowCount; row++)
                {
                    // Deselects every row first so that only the hovered row is highlighted.
                    dgv.Rows[row].Selected = false;
                }

                // 現在位置の選択行へ
                dgv.Rows[e.RowIndex].Selected = true;

                // 選択された情報を格納
                g_selectedSAIndex = e.RowIndex;
                // g_selectedSegment is one-based while g_selectedSAIndex stays zero-based:
                // hovering grid row 0 selects segment 1.
                g_selectedSegment = e.RowIndex + 1;

                setSignalAmpListRowSelect(e.RowIndex);

                // The selected VRF's amplifier row of the hovered segment: its divide 0 comes first.
                DataRow dr = SignalAmpUtilsEx.GetSaInfoSegment(g_selectedVRFIndex, g_selectedSegment)[0];
                // The label text column comes from the first preferences row's Brand value: 0
                // picks CtrName_F, 1 picks CtrName_G, and any other number picks CtrName_X.
                int iBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (iBrand == 0) {
                    lbl_SA_Name.Text = dr["CtrName_F"].ToString();
                } else if (iBrand == 1) {
                    lbl_SA_Name.Text = dr["CtrName_G"].ToString();
                } else {
                    lbl_SA_Name.Text = dr["CtrName_X"].ToString();
                }

                // dgv_SelectedDisp returns at once while g_InitFlag is set, so hovering during
                // initialisation skips the ladder refresh.
                dgv_SelectedDisp();
            }

            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
        }

        // SAコメントが変更された時
        private void dtg_SAList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // コメント欄
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                // 対象行を取得
                DataGridViewRow dataGridViewRow = dtg_SAList.Rows[e.RowIndex];

                // SAの名称
                string strSaName = dataGridViewRow.Cells[1].Value.ToString();

                // SAのコメント
                string strSaComment = (dataGridViewRow.Cells[2].Value ?? string.Empty).ToString();

                // SAのコメント最大表示
                string maxSaComment = SignalAmpUtilsEx.CutSaCommentMaxLength(strSaComment);

                // 最大長を超えた場合は切り詰めた値をセルに戻す
                if (maxSaComment.Length < strSaComment.Length)
                {
                    // Detaching the handler keeps the write-back below from raising
                    // CellValueChanged again and running this method on its own output.
                    dtg_SAList.CellValueChanged -= dtg_SAList_CellValueChanged;
                    // The cell now shows the shortened text, so what the user sees matches the
                    // comment saved by UpdateSaInfoComment.
                    dataGridViewRow.Cells[2].Value = maxSaComment;
                    // Re-attaching restores normal handling for later edits; the handler is
                    // attached at most once more than before, never twice.
                    dtg_SAList.CellValueChanged += dtg_SAList_CellValueChanged;
                }

                // SAのコメントを更新
                SignalAmpUtilsEx.UpdateSaInfoComment(g_selectedVRFIndex, strSaName, maxSaComment);
            }
        }

        // 機能アイコン設定
        private void MenuStrip_Image()
        {
            // 背景画像
            tsBtn.BackgroundImage = ResourceGif.base_toolbar;
            // Tile repeats the toolbar image across the whole strip instead of stretching it.
            tsBtn.BackgroundImageLayout = ImageLayout.Tile;

            // 関数アイコン追加
            tsBtn_Add.Image = ResourceGif.outdoor_add;
            tsBtn_Add.ImageScaling = ToolStripItemImageScaling.None;
            // Tooltips come from the language table by numeric id, 150 for add and 154 for delete,
            // so they follow the current language.
            tsBtn_Add.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(150);

            // 関数アイコン削除
            tsBtn_Del.Image = ResourceGif.trash;
            tsBtn_Del.ImageScaling = ToolStripItemImageScaling.None;
            tsBtn_Del.ToolTipText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(154);
        }

        // 機能ボタンクリック時
        private void tsBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Clears the status strip before the counts are checked, so a message from an earlier
            // click does not remain.
            STC_GLB.initStsStrp(stsStrip);

            // メッセージをクリア
            setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);

            // Both toolbar buttons share this handler, and the button's Name, "tsBtn_Add" or
            // "tsBtn_Del", picks the branch below.
            ToolStripButton tsBtn = (ToolStripButton)sender;

            // 現在のSA数(データベースから)
            DataView saInfoView = new DataView(Utils._dtbl_D_SA_Info);
            // Only SA_Divide 0 rows are counted, so saCnt counts each SA of the selected VRF and
            // series once, not once for each of its divides.
            string strFilter = string.Format("VRF_Index = {0} AND Series = '{1}' AND SA_Divide = 0", g_selectedVRFIndex, Utils._Series);
            saInfoView.RowFilter = strFilter;
            int saCnt = saInfoView.Count;

            // SAタイプ
            int saType = int.Parse(saInfoView[0]["SA_Type"].ToString());

            // For SA_Type 1 one counted row is taken off before any limit check: 5 matching rows
            // give saCnt 4.
            if (saType == 1)
            {
                // 自動アドレスの場合、制御ユニットするため、台数から減らす
                saCnt -= 1;
            }

            // 追加する場合
            if (tsBtn.Name == "tsBtn_Add")
            {
                // Type 3 allows up to 32 SAs and every other type up to 8. For example, type 1
                // with 9 rows gives saCnt 8, so the add is refused.
                int max_count = (saType == 3) ? 32 : 8;
                if (saCnt >= max_count)
                {
                    // エラーメッセージ。SAの台数が最大値を満たしているためSAを追加することができません
                    setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.NotAddSA, max_count);
                }
                else
                {
                    // 左テーブルにSAを追加(DBに反映なし)
                    DataRow saDataRow = SignalAmpUtilsEx.AddSaInfo(saType, g_selectedVRFIndex, 0);

                    // 左テーブルにSAを追加(DataGridViewに反映)
                    SignalAmpUtilsEx.AddSignalAmpDataGridRow(dtg_SAList, saDataRow, true);

                    // SA構成にSAを追加(一枚目の表示のみ)
                    dispSegmentUnit(saDataRow);
                }
            }
            // 削除する場合
            else if (tsBtn.Name == "tsBtn_Del")
            {
                // Deletion acts on the row holding dtg_SAList's current cell, not on the row under
                // the mouse.
                DataGridView dgv = dtg_SAList;
                if (dgv.RowCount == 0)
                {
                    // This early return also skips the VRF list redraw and the status strip update
                    // at the end of the method.
                    return;// 0件の場合、特に何もなし
                }

                // getSaMin makes the same type-1 adjustment, so both numbers are on the same
                // basis: SA_Segment_Sum 3 with type 1 gives min 2, and saCnt 2 is refused.
                int min = getSaMin();
                if (saCnt <= min)
                {
                    // エラーメッセージ。SAが全ての配線上にある場合、SAの台数を減らすことができません
                    setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.NotDeleteSA);
                }
                else
                {
                    // 現在のdtg_SAListの行を取得
                    int idx = dgv.CurrentCell.RowIndex;

                    // SA名称からSAの配置位置を取得
                    int segment = SignalAmpUtilsEx.GetSaSegment(dgv.Rows[idx].Cells[1].Value.ToString(), g_selectedVRFIndex);

                    // SAを削除
                    SignalAmpUtilsEx.DelSaInfo(g_selectedVRFIndex, segment);

                    // E4-SC-E4-SC-Eのような表示が無い場合はSAを削除
                    SignalAmpUtilsEx.RefreshSaNode(g_selectedVRFIndex, segment);

                    // ステータスを更新。
                    errorMsgID = SignalAmpUtilsEx.UpdateStatus(g_selectedVRFIndex, ref segmentErrorMsgID);

                    // エラーメッセージをクリア
                    setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);

                    // Segment欄描画
                    dispSegmentList();

                    // SA一覧欄描画
                    dispSignalAmpList();

                    // segment部　クリア("-")
                    dispUnsetUnit(0);
                }
            }

            // Runs after every branch, including refused adds and deletes, so the VRF list always
            // reflects the current in-memory status.
            disp_VRFDataView(g_selectedVRFIndex, false);
            // Shows g_ErrorMessage, which holds either the refusal text set above or the cleared
            // message.
            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
        }

        // SAリスト表示
        private void dtg_SA_Info_Disp(int row, System.Data.DataRow wdtRow, string SA_Name, string SA_Comment)
        {
            DataGridViewEx _dgv = dtg_SAList;
            ImageClass _imgCls = new ImageClass();
            System.Drawing.Bitmap img;
            int iStatus;

            // SA_Status picks the icon: 0 is normal, 2 is error, and any other number, such as 1,
            // is the alarm icon. int.Parse needs a numeric string.
            iStatus = int.Parse(wdtRow["SA_Status"].ToString());
            if (iStatus == 0)
            {
                // SA正常
                img = _imgCls.get_SignalAmpIcon(enm_ImageIcon.Normal);
            }
            else if (iStatus == 2)
            {
                // SAエラー
                img = _imgCls.get_SignalAmpIcon(enm_ImageIcon.Error);
            }
            else
            {
                // SA注意
                img = _imgCls.get_SignalAmpIcon(enm_ImageIcon.Alarm);
            }
            // The cell order is image, name, comment, which is why the comment handler reads
            // Cells[1] as the name and Cells[2] as the comment.
            _dgv.Rows.Add(new object[] { img, SA_Name, SA_Comment });
        }

        // OK:ボタンクリック
        private void OKbtn_Click(object sender, EventArgs e)
        {
            // VRFsystemのstatusが2以上がないかチェック
            if (CheckVRFsystem()) return;

            // The message flag lives in the first row of the first table of the SA set data set.
            DataRow dr = Utils._dstD_SA_Set.Tables[0].Rows[0];
            // The flag is 1 when "show again" is checked. The same value later decides whether the
            // confirm dialog opens.
            int iMsgFlag = (checkBoxConfirm.Checked == true) ? 1 : 0;  // 変更したらMessageFlag登録
            dr["SA_Msg_Flag"] = iMsgFlag;
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_SA_Set(Utils._dstD_SA_Set);

            // 送信系統の設定情報の更新
            setVRFReference();

            Modure.XMLFileAccess.SetSASegment(0, true);

            // D_SA_Node を更新して KC_SA_Node へ保存
            Refresh_D_SA_Node(g_selectedVRFIndex);

            // KC_SA_Info を更新する
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Info, 1, 0);

            // The node table written here is the one Refresh_D_SA_Node just rebuilt from the
            // segment trees.
            ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_VRF_Table(Utils._dtbl_D_SA_Node, 1, 0);     // KC_SA_Node を更新する

            // Copies each working row's SA_Segment_Sum into the VRF system row with the same
            // VRF_Index. A working row with no match is skipped, and only the first match is
            // updated.
            foreach (DataRow dr2 in gdt_VRFsystem_Work.Rows)
            {
                DataRow[] fCol = Utils._dstVRFsystem.Tables[0].Select(string.Format("VRF_Index = {0}", dr2["VRF_Index"]));

                if (fCol.Length != 0)
                {
                    fCol[0]["SA_Segment_Sum"] = dr2["SA_Segment_Sum"]; //保持しているSAの配線数をVRFSystemに保存
                }
            }
            // The VRF system table is written only after the loop, so it is saved with every
            // copied sum.
            ClsSTC_GLB.STC_GLB.mgo_Dba.UpInsert_D_VRF_System(Utils._dstVRFsystem);  // KC_VRF_SYSTEM

            // 自動配線確認フラグ情報の更新
            ClsSTC_GLB.STC_GLB.mgo_Dba.UPD_D_Outdoor_WiredAuto(Utils._CD_WiredAuto);    // KC_Outdoor_WiredAuto

            // 確認メッセージフラグが 0 の場合、メッセージを表示
            if (iMsgFlag == 0)  // メッセージ表示のチェックなし
            {
                // The confirm dialog opens only after all tables are saved, so closing it cannot
                // undo any write.
                Disp_SA_Confirm();
            }


            // Setting DialogResult before Close lets the caller of ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        // SA配線一覧情報を作成しDB更新
        private void Refresh_D_SA_Node(int pi_VRFIndex)
        {
            // Works on a copy, and the finished copy replaces Utils._dtbl_D_SA_Node only at the
            // end, so the shared table never holds a half-rebuilt state.
            System.Data.DataTable p_dtbl = Utils._dtbl_D_SA_Node.Copy();

            DataRow[] dr;

            // 指定した VRFIndex の内、SA_Segment が 0 より大きいものを一旦クリア
            dr = p_dtbl.Select(string.Format("VRF_Index={0} AND SA_Segment>0", pi_VRFIndex));

            // Walks the matched rows from the end and skips rows already marked deleted, since
            // Delete cannot be called on those.
            for (int ii = dr.Length - 1; ii >= 0; ii--)
            {
                // 削除されてない行の場合
                if (dr[ii].RowState != DataRowState.Deleted)
                {
                    dr[ii].Delete();
                }
            }

            p_dtbl.AcceptChanges();     // ※ Delete しただけでは実テーブル上では削除されておらず、ここで実テーブルから削除を行う（でないと、下記でエラーとなる）

            // The index starts at 1 and grows by the count each insert returns: inserts returning
            // 3 and then 2 give the next tree a start index of 6.
            int iNodeIdx = 1;      // Node一覧情報の Index (連番となるよう全ての VRFIndex を加味して算出)
            // 各 SA_Segment 情報へ正規化
            for (int ii = 0; ii < segmentUnits.Length; ii++)
            {
                SignalAmpSegmentUnitEx m = segmentUnits[ii];
                // Hidden segment units and empty trees add nothing, so only visible segments with
                // nodes take up index numbers.
                if (m.Visible)
                {
                    MultiSelectTreeviewSeg _tree = m.treeViewSegment;   // SegmentのVRF構成を見る
                    if (_tree.Nodes.Count != 0)
                    {
                        //SegmentNoとSA_Divideを取得
                        string[] strSaseg = _tree.Tag.ToString().Split('-');
                        // The tree Tag holds "segment-divide", so a Tag "3-1" gives segment 3 and
                        // divide 1. A Tag with no '-' or with non-numeric parts makes this line
                        // throw.
                        int iRow = SignalAmpUtilsEx.insert_D_SA_Node(p_dtbl, g_selectedVRFIndex, iNodeIdx, Convert.ToInt32(strSaseg[0]), Convert.ToInt32(strSaseg[1]), _tree,
                            dView_D_ConnectRBInfo, dView_D_Indoor);
                        iNodeIdx += iRow;
                    }
                }
            }

            //データテーブルに反映
            Utils._dtbl_D_SA_Node = p_dtbl.Copy();
        }

        // VRFsystem情報のチェック
        private bool CheckVRFsystem()
        {
            // Returns true when any working VRF row has status 2. OKbtn_Click then stops before
            // writing anything.
            bool bRlt = false;

            for (int index = 0; index < gdt_VRFsystem_Work.Rows.Count; index++)
            {
                if (Convert.ToInt32(gdt_VRFsystem_Work.Rows[index]["VRF_Status"]) == 2)    // 2:エラーが返ってきた
                {
                    bRlt = true;
                    // Stops at the first row with status 2, so the error box below appears only
                    // once however many rows fail.
                    break;
                }
            }

            if (bRlt)
            {
                MessageBox.Show(SignalAmpUtilsEx.GetMessageString(SignalAmpUtilsEx.SignalAmpMsgID.SignalAmpError), Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return bRlt;
        }

        // SAの配線は500m未満か？
        private void Disp_SA_Confirm()
        {
            // 確認画面
            F12_SA_Confirm_Form _confirmForm = new F12_SA_Confirm_Form();
            // The message and checkbox state go into shared Utils fields before the dialog opens.
            Utils._SA_Confirm_Msg = "Is the wiring length of each Signal Amplifier less 500m?\nIf not so, you must add Signal Amplifier.";   // メッセージ情報
            Utils._SA_Confirm_checkbox = false;

            _confirmForm.StartPosition = FormStartPosition.CenterScreen;        // 画面中央表示

            // The dialog is modal, and it is disposed as soon as it closes.
            _confirmForm.ShowDialog();
            _confirmForm.Dispose();
        }

        // キャンセルボタンクリック時
        private void Cancelbtn_Click(object sender, EventArgs e)
        {
            STC_GLB.initStsStrp(stsStrip);
            DataSetRestore();  // データセットを戻す
            // Setting DialogResult to Cancel before Close reports the cancel to the caller of
            // ShowDialog.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // SA構成情報リストア
        private void DataSetRestore()
        {
        }

        // 選択状態をラダー表示に反映する
        private void dgv_SelectedDisp()
        {
            // Does nothing while the form is still initialising, which keeps early hover events
            // from selecting rows.
            if (g_InitFlag) return;

            STC_GLB.initStsStrp(stsStrip);

            DataGridViewEx _dgv = dtg_VRF_List;

            // The returned row is treated as one-based, so row 1 selects grid row 0.
            int iRow = getVrfRowIndex(g_selectedVRFIndex);

            // 選択中のVRF行を選択に設定
            _dgv.Rows[iRow - 1].Selected = true;

            // 部屋一覧情報の選択状態をラダー図表示に反映
            refreshContent(-1);
        }

        // SA最低台数取得
        private int getSaMin()
        {
            // Stays 0 when the selected VRF is not in the working table, and the type-1 decrement
            // then does not apply either.
            int row = 0;

            String filter = string.Format("VRF_Index = {0}", g_selectedVRFIndex);
            DataRow[] dr = gdt_VRFsystem_Work.Select(filter);
            if (dr.Length != 0)
            {
                // SA_Segment_Sum is the number of segments, and it must parse as an integer.
                row = int.Parse(dr[0]["SA_Segment_Sum"].ToString());
                if (SignalAmpUtilsEx.GetSaType(g_selectedVRFIndex) == 1)
                {
                    // 制御ユニットするため台数から１引く
                    row--;
                }
            }

            return row;
        }

        // SA配線位置からポップアップを表示
        private void showPopUpForm(int sa_segment, int sa_divide)
        {
            // treeViewSegment更新
            SignalAmpUtilsEx.update_D_SA_Node(segmentUnits[sa_segment - 1].treeViewSegment, g_selectedVRFIndex, dView_D_ConnectRBInfo, dView_D_Indoor);

            // sa_segment is one-based: segment 1 refreshes the tree of segmentUnits[0] before the
            // popup opens.
            F33_SA_PopUp_Form _SA_Form = new F33_SA_PopUp_Form();
            _SA_Form.SelectedSegment = sa_segment;       // 選択されたSegment番号
            _SA_Form.SelectedDivide = sa_divide;         // 選択されたDivide番号

            // 直列並列の判定
            _SA_Form.bSerial = RadioBtn_Serial.Checked;

            // 番地重複を許すか
            _SA_Form.bNotAdd = radioButton_Not.Checked;

            // 交互配線対応
            _SA_Form.bTransDivide = true;

            // The popup gets this form's image list, so its tree icons match the segment trees.
            _SA_Form.imageList1 = this.imageList1;
            _SA_Form.StartPosition = FormStartPosition.CenterScreen;        // 画面中央表示

            // Modal: the code after this line runs only once the popup has closed.
            _SA_Form.ShowDialog();
            _SA_Form.Dispose();
        }

        // SA配線位置からポップアップを表示
        private void showDivideForm(int sa_segment)
        {
            // treeViewSegment更新
            SignalAmpUtilsEx.update_D_SA_Node(segmentUnits[sa_segment - 1].treeViewSegment, g_selectedVRFIndex, dView_D_ConnectRBInfo, dView_D_Indoor);

            // Like showPopUpForm, but the divide form also gets the current error ids and is given
            // bTransDivide false.
            F34_SA_Divide_Form _Divide_Form = new F34_SA_Divide_Form();
            _Divide_Form.SelectSegment = sa_segment;       // 選択されたSegment番号

            // エラー判定
            _Divide_Form.ErrorMsgID = errorMsgID;
            // errorMsgID and segmentErrorMsgID are the values last returned by UpdateStatus, for
            // example after a delete.
            _Divide_Form.SegmentErrorMsgID = segmentErrorMsgID;

            // 直列並列の判定
            _Divide_Form.bSerial = RadioBtn_Serial.Checked;

            // 番地重複を許すか
            _Divide_Form.bNotAdd = radioButton_Not.Checked;

            // 交互配線対応
            _Divide_Form.bTransDivide = false;

            _Divide_Form.imageList1 = this.imageList1;
            _Divide_Form.StartPosition = FormStartPosition.CenterScreen;        // 画面中央表示

            // After the form closes, a Result of 1 means the wiring was cleared, and only that
            // case resets the message and the status strip.
            _Divide_Form.ShowDialog();

            // 配線情報クリア時
            if (_Divide_Form.Result == 1)
            {
                // メッセージをクリア
                setErrorMessage(SignalAmpUtilsEx.SignalAmpMsgID.Normal);
                STC_GLB.initStsStrp(stsStrip);
                // The status strip is redrawn with the message just cleared.
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, g_ErrorMessage);
            }

            // Disposed only after Result has been read.
            _Divide_Form.Dispose();
        }

        // VRF参照情報を設定
        private void setVRFReference()
        {
            int value;
            string refText = string.Empty;

            // 交互配線時の挙動
            value = (RadioBtn_Parallel.Checked) ? 1 : 0;
            // The parallel radio button is stored as 1 and serial as 0.
            setVRFReferenceValue(enum_VRF_RefKey.SignalAmpAutoAddress, value, refText);

            // 配線ごとの番地重複
            value = (radioButton_Not.Checked) ? 0 : 1;
            // The value is inverted here: radioButton_Not checked stores 0 and unchecked stores 1.
            setVRFReferenceValue(enum_VRF_RefKey.SignalAmpNotAdd, value, refText);

            // 次回以降も確認メッセージを表示
            value = (checkBoxConfirm.Checked) ? 1 : 0;
            // Each key is written with an empty refText and the remark that getVRFReferenceRemarks
            // gives it.
            setVRFReferenceValue(enum_VRF_RefKey.SignalAmpMsgFlag, value, refText);
        }

        // VRF参照情報の値を取得
        private int getVRFReferenceValue(enum_VRF_RefKey key, int defaultValue = 0)
        {
            int result = defaultValue;

            // The filter stays set on the shared dView_D_VRF_Ref after this returns, so any later
            // reader of that view sees only this key's rows.
            this.dView_D_VRF_Ref.RowFilter = $"RefNo = {(int)key}";
            if (this.dView_D_VRF_Ref.Count > 0)
            {
                // When several rows match the key, the first row's RefValue is used. With none,
                // defaultValue is returned.
                result = Convert.ToInt32(this.dView_D_VRF_Ref[0]["RefValue"]);
            }

            return result;
        }

        // VRF参照情報の値を設定
        private void setVRFReferenceValue(enum_VRF_RefKey key, int value, string refText)
        {
            string remarks = getVRFReferenceRemarks(key);
            // The key's integer value is the RefNo passed to the database update.
            STC_GLB.mgo_Dba.UPD_D_VRF_Reference((int)key, value, refText, remarks);
        }

        // VRF参照情報の備考を取得
        private string getVRFReferenceRemarks(enum_VRF_RefKey key)
        {
            string remarks = string.Empty;

            // Keys without a case here get an empty remark.
            if (key == enum_VRF_RefKey.SignalAmpMsgFlag)
            {
                remarks = "Signal Amplifier Msg Flag";
            }
            else if (key == enum_VRF_RefKey.SignalAmpSortMode)
            {
                remarks = "Signal Amplifier Sort Mode";
            }
            else if (key == enum_VRF_RefKey.SignalAmpAutoAddress)
            {
                remarks = "Signal Amplifier Auto Address";
            }
            else if (key == enum_VRF_RefKey.SignalAmpNotAdd)
            {
                remarks = "Signal Amplifier Add Mode";
            }

            return remarks;
        }

        private void initSignalAmpSegmentUnitSetting() {
            // Runs only once: a second call returns before the event handlers are attached again,
            // so each handler never fires twice per event.
            if (segmentUnits != null) {
                return;
            }

            // The fixed order maps index i to segment i + 1, which matches the sa_segment - 1
            // lookups in the dialog methods.
            segmentUnits = new SignalAmpSegmentUnitEx[]
{
    signalAmpSegmentUnitEx1,
    signalAmpSegmentUnitEx2,
    signalAmpSegmentUnitEx3,
    signalAmpSegmentUnitEx4,
    signalAmpSegmentUnitEx5,
    signalAmpSegmentUnitEx6,
    signalAmpSegmentUnitEx7,
    signalAmpSegmentUnitEx8,
    signalAmpSegmentUnitEx9,
    signalAmpSegmentUnitEx10,
    signalAmpSegmentUnitEx11,
    signalAmpSegmentUnitEx12,
    signalAmpSegmentUnitEx13,
    signalAmpSegmentUnitEx14,
    signalAmpSegmentUnitEx15,
    signalAmpSegmentUnitEx16,
    signalAmpSegmentUnitEx17,
    signalAmpSegmentUnitEx18,
    signalAmpSegmentUnitEx19,
    signalAmpSegmentUnitEx20,
    signalAmpSegmentUnitEx21,
    signalAmpSegmentUnitEx22,
    signalAmpSegmentUnitEx23,
    signalAmpSegmentUnitEx24,
    signalAmpSegmentUnitEx25,
    signalAmpSegmentUnitEx26,
    signalAmpSegmentUnitEx27,
    signalAmpSegmentUnitEx28,
    signalAmpSegmentUnitEx29,
    signalAmpSegmentUnitEx30,
    signalAmpSegmentUnitEx31,
    signalAmpSegmentUnitEx32,
    signalAmpSegmentUnitEx33,
    signalAmpSegmentUnitEx34,
    signalAmpSegmentUnitEx35,
    signalAmpSegmentUnitEx36,
    signalAmpSegmentUnitEx37,
    signalAmpSegmentUnitEx38,
    signalAmpSegmentUnitEx39,
    signalAmpSegmentUnitEx40
};

            // セグメントの初期設定 for 分割あり
            for (int i = 0; i < segmentUnits.Length; i++) {
                // Each unit shows its divide and order buttons and shares this form's image list
                // and handlers.
                SignalAmpSegmentUnitEx u = segmentUnits[i];

                u.IsDivideVisible = true;
                u.IsOrderVisible = true;
                u.bTransDivide = true;

                u.treeViewSegment.ImageList = this.imageList1;
                u.treeViewSegment.MouseClick += SegmentUnit_MouseClick;
                u.TreeViewSegment_DragDrop += SegmentUnit_TreeViewSegment_DragDrop;
                u.DivideButtonClicked += SegmentUnit_DivideButtonClicked;
                u.OrderButtonClicked += SegmentUnit_OrderButtonClicked;
            }
        }

        // セグメントの初期化 for 配線情報クリア
        private void resetSignalAmpSegmentUnitSetting()
        {
            // セグメントの初期化 for 配線情報クリア
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                // Reapplies the flags after a wiring clear but attaches no handlers, so
                // segmentUnits must already be filled by initSignalAmpSegmentUnitSetting.
                SignalAmpSegmentUnitEx u = segmentUnits[i];
                u.IsDivideVisible = true;
                u.IsOrderVisible = true;
                // bSerial and bNotAdd follow the current radio buttons, unlike in init, which
                // leaves them unset.
                u.bSerial = RadioBtn_Serial.Checked;
                u.bNotAdd = radioButton_Not.Checked;
                u.bTransDivide = true;
            }

            // The extra tree multiSelectTreeview1 gets the same serial and bTransDivide flags.
            multiSelectTreeview1.bSerial = RadioBtn_Serial.Checked;
            multiSelectTreeview1.bTransDivide = true;
        }


        // セグメント情報をクリックした時のイベント
        private void SegmentUnit_MouseClick(object sender, System.EventArgs e)
        {
            // クリックしたセグメントのタグ情報を取得
            string myTag = ((MultiSelectTreeviewSeg)sender).Tag.ToString();

            // 他のセグメントのタグ情報を確認
            for (int i = 0; i < segmentUnits.Length; i++)
            {
                // Each segment tree is compared with the clicked one by its Tag.
                MultiSelectTreeviewSeg TreeifewSegment = segmentUnits[i].treeViewSegment;
                
                // Empty trees are skipped, so only trees that hold nodes are cleared and redrawn.
                if (TreeifewSegment.Nodes.Count != 0)
                {
                    if (myTag != TreeifewSegment.Tag.ToString())
                    {
                        // Setting NodesClear and calling Refresh clears the other trees'
                        // selection, so only the clicked segment stays selected.
                        TreeifewSegment.NodesClear = true;
                        TreeifewSegment.Refresh();
                    }
                }
            }

            // カレントのセグメントが選択状態だったらクリアする
            if (myTag != multiSelectTreeview1.Tag.ToString())
            {
                // multiSelectTreeview1 is cleared the same way unless it was the tree clicked.
                multiSelectTreeview1.NodesClear = true;
                multiSelectTreeview1.Refresh();
            }
        }

        // 各セグメントのTreeViewSegmentのスクロールをトップに移動
        private void setSegmentTopPosition()
        {
            for (int ii = 0; ii < segmentUnits.Length; ii++)
            {
                MultiSelectTreeviewSeg ms = segmentUnits[ii].treeViewSegment;
                if (ms.Nodes.Count != 0)
                {
                    // Scrolls each non-empty tree so that its first node is visible. Empty trees
                    // are left alone, since Nodes[0] would not exist.
                    ms.Nodes[0].EnsureVisible();	// 先頭にスクロール
                }
            }
        }

    }
}

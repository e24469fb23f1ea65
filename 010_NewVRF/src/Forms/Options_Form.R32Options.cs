/*
 * Checks the R32 safety options chosen for indoor and outdoor units and reports any conflicts on
 * the form's two grids. Check_R32Options totals option counts per floor and room from gd_RoomInOut
 * and turns each room's totals into enm_R32SafeErr flags. It then gives each grid row error text,
 * and disp_R32Messeges shows or hides the tbx_R32 panel depending on whether any flag remains.
 * Lookup helpers map option IDs to option kinds, and kinds to R32 safety categories or external
 * power supply flags. get_R32Messages and get_R32Message turn flags into language-table text,
 * while the per-unit checks look at gd_IndrOptionMod and room safety zones.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using Ionic.Zip;
using Microsoft.Win32;
using NewVRF.CustomTool;
using NewVRF.Modure;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    public partial class Options_Form : Form
    {
        #region 配管接続により、選択済オプション情報を確認を行う
        /// <summary>
        /// 選択済オプション情報の確認(配管接続：別途部材Ver.)
        /// </summary>
        private void Check_R32Options()
        {
            // FloorIndex,RoomIndexのユニークリストを作る
            //-----------------------------------------------
            DataView dv = new DataView(gd_RoomInOut);
            // ToTable with distinct set to true keeps one row per FloorIndex and RoomIndex pair,
            // so each room is judged once however many units it holds.
            DataTable dtRoom = dv.ToTable(true, new string[] { "FloorIndex", "RoomIndex" });
            // The added columns are created with only a name, so they take the string type; every
            // value read back from them is parsed again through Cnvrt_int.
            dtRoom.Columns.Add("ExpKit");
            dtRoom.Columns.Add("LeakSensor");
            dtRoom.Columns.Add("LeakSensorU");
            dtRoom.Columns.Add("ShutValveIn");
            dtRoom.Columns.Add("Err");

            // RoomInOut管理で、それぞれの廻室ごとにR32オプションがいくつついているかを取得
            foreach (DataRow dr in dtRoom.Rows)
            {
                // The values are inserted without quotes, so this filter treats FloorIndex and
                // RoomIndex as numbers.
                string sel_text = string.Format("FloorIndex = {0} AND RoomIndex = {1}", dr["FloorIndex"], dr["RoomIndex"]);

                // Compute totals the column over every row of this room; the total is stored as
                // text in the string column.
                dr["ExpKit"] = gd_RoomInOut.Compute("SUM(ExpKit)", sel_text);
                dr["LeakSensor"] = gd_RoomInOut.Compute("SUM(LeakSensor)", sel_text);
                dr["LeakSensorU"] = gd_RoomInOut.Compute("SUM(LeakSensorU)", sel_text);
                dr["ShutValveIn"] = gd_RoomInOut.Compute("SUM(ShutValveIn)", sel_text);

                // 廻室のオプション選択状況をチェックする
                enm_R32SafeErr err = enm_R32SafeErr.No;
                // A room may hold at most one expansion valve kit; a total of 2 sets ExpKit.
                if (STC_GLB.Cnvrt_int(0, dr["ExpKit"].ToString()) > 1)
                    err |= enm_R32SafeErr.ExpKit;           // 膨張弁キット
                // Ignition-source-free leak detection is likewise limited to one unit per room.
                if (STC_GLB.Cnvrt_int(0, dr["LeakSensorU"].ToString()) > 1)
                    err |= enm_R32SafeErr.LeakSensorU;      // 着火源のない冷媒漏洩検知システム
                // The LeakSensor flag means both sensor kinds are present in the same room, for
                // example 1 and 1; a LeakSensor count on its own is allowed.
                if (STC_GLB.Cnvrt_int(0, dr["LeakSensor"].ToString()) > 0 && STC_GLB.Cnvrt_int(0, dr["LeakSensorU"].ToString()) > 0)
                    err |= enm_R32SafeErr.LeakSensor;       // 冷媒漏洩検知システム
                if (STC_GLB.Cnvrt_int(0, dr["ShutValveIn"].ToString()) > 1)
                    err |= enm_R32SafeErr.ShutValveIn;      // 止め弁(設置室内機)
                // When the room has any indoor shut valve, every row of the same room is scanned
                // for a ShutValveOut value equal to "True", which is what true.ToString() gives.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["ShutValveIn"].ToString()) != 0)
                {
                    Boolean blnCheck = false;
                    foreach (DataRow dr_All in gd_RoomInOut.Rows)
                    {
                        if ((dr_All["FloorIndex"].ToString() == dr["FloorIndex"].ToString()
                        && dr_All["RoomIndex"].ToString() == dr["RoomIndex"].ToString())
                        && dr_All["ShutValveOut"].ToString() == true.ToString())
                        {
                            // The scan does not stop at the first match; one match is enough to
                            // set ShutValveOut.
                            blnCheck = true;
                        }
                    }
                    if (blnCheck)
                    {
                        err |= enm_R32SafeErr.ShutValveOut;
                    }
                }

                // The flags are stored as an integer so that the grid passes below can mask them
                // bit by bit.
                dr["Err"] = (int)err;
            }

            // R32オプションの設置に色を付ける
            enm_R32SafeErr esErr = enm_R32SafeErr.No;
            // Each indoor grid row is matched to its gd_RoomInOut rows through the INDR_Index
            // cell; rows with no match keep their current error text.
            foreach (DataGridViewRow dr in dtGV_Indoor.Rows)
            {
                int indrIndex = STC_GLB.Cnvrt_int(0, dr.Cells["INDR_Index"].Value.ToString());
                // rows[0] holds this unit's own option counts; the other returned rows are used
                // only for their floor and room.
                DataRow[] rows = gd_RoomInOut.Select(string.Format("INDR_Index = {0}", indrIndex));
                if (rows.Length == 0)
                    continue;
                enm_R32SafeErr cellErr = enm_R32SafeErr.No;

                // 最大エラー種類
                if (STC_GLB.Cnvrt_int(0, rows[0]["ExpKit"].ToString()) > 0) cellErr |= enm_R32SafeErr.ExpKit;
                if (STC_GLB.Cnvrt_int(0, rows[0]["LeakSensorU"].ToString()) > 0) cellErr |= enm_R32SafeErr.LeakSensorU;
                if (STC_GLB.Cnvrt_int(0, rows[0]["LeakSensor"].ToString()) > 0 || STC_GLB.Cnvrt_int(0, rows[0]["LeakSensorU"].ToString()) > 0) cellErr |= enm_R32SafeErr.LeakSensor;
                if (STC_GLB.Cnvrt_int(0, rows[0]["ShutValveIn"].ToString()) > 0) cellErr |= enm_R32SafeErr.ShutValveIn;

                // A room error counts against this unit only when the room total differs from the
                // unit's own count. For example, a room ExpKit total of 2 against a unit count of
                // 1 is flagged, but a total of 2 held entirely by this unit is not.
                enm_R32SafeErr maxErr = enm_R32SafeErr.No;
                foreach (DataRow rowsItems in rows)
                {
                    foreach (DataRow drow in dtRoom.Rows)
                    {
                        if (drow["FloorIndex"].ToString() == rowsItems["FloorIndex"].ToString()
                            && drow["RoomIndex"].ToString() == rowsItems["RoomIndex"].ToString())
                        {
                            int roomErr = STC_GLB.Cnvrt_int(0, drow["Err"].ToString());
                            if ((roomErr & (int)enm_R32SafeErr.ExpKit) == (int)enm_R32SafeErr.ExpKit
                                && (drow["ExpKit"].ToString() != rows[0]["ExpKit"].ToString()))
                                maxErr |= enm_R32SafeErr.ExpKit;
                            if ((roomErr & (int)enm_R32SafeErr.LeakSensorU) == (int)enm_R32SafeErr.LeakSensorU
                                && (drow["LeakSensorU"].ToString() != rows[0]["LeakSensorU"].ToString()))
                                maxErr |= enm_R32SafeErr.LeakSensorU;
                            // The mixed-sensor error takes no count comparison, so every unit in
                            // such a room is flagged, subject to the cellErr mask.
                            if ((roomErr & (int)enm_R32SafeErr.LeakSensor) == (int)enm_R32SafeErr.LeakSensor)
                                maxErr |= enm_R32SafeErr.LeakSensor;
                            if ((roomErr & (int)enm_R32SafeErr.ShutValveIn) == (int)enm_R32SafeErr.ShutValveIn
                                && (drow["ShutValveIn"].ToString() != rows[0]["ShutValveIn"].ToString()))
                                maxErr |= enm_R32SafeErr.ShutValveIn;
                        }
                    }
                }
                // エラーは最大エラーを参照すること
                maxErr &= cellErr;
                if (maxErr == enm_R32SafeErr.No)
                {
                    dr.Cells["Index"].ErrorText = string.Empty;
                }
                else
                {
                    // A non-empty ErrorText makes the DataGridView draw an error icon in the Index
                    // cell; the same text is later copied into tbx_R32.
                    dr.Cells["Index"].ErrorText = get_R32Messages(maxErr);
                }
                // esErr gathers the shown errors from both grids and decides whether the message
                // panel is visible.
                esErr |= maxErr;
            }

            // R32オプションの設置に色を付ける
            foreach (DataGridViewRow dr in dtGV_Outdoor.Rows)
            {
                int index = STC_GLB.Cnvrt_int(0, dr.Cells["Index"].Value.ToString());
                // Rows are selected with the form's gs_OtdrIdx, which is the same for every grid
                // row; the row's own Index is used only in the bit test below.
                int outdrIdx = STC_GLB.Cnvrt_int(0, gs_OtdrIdx);
                DataRow[] rows = gd_RoomInOut.Select(string.Format("Outdr_Index = {0}", outdrIdx));
                if (rows.Length == 0)
                {
                    continue;
                }

                enm_R32SafeErr maxErr = enm_R32SafeErr.No;
                foreach (DataRow rowsItems in rows)
                {
                    foreach (DataRow drow in dtRoom.Rows)
                    {
                        if (drow["FloorIndex"].ToString() == rowsItems["FloorIndex"].ToString()
                                && drow["RoomIndex"].ToString() == rowsItems["RoomIndex"].ToString())
                        {
                            // Errors from all rooms connected to this outdoor unit are merged
                            // before masking.
                            maxErr |= (enm_R32SafeErr)STC_GLB.Cnvrt_int(0, drow["Err"].ToString());
                        }
                    }
                }
                // エラーは最大エラーを参照すること
                maxErr &= enm_R32SafeErr.ShutValveOut;
                // Here ShutValveOut is read as a bit mask, with bit Index−1 for this row; Index 3
                // tests mask 4. get_R32Messages returns an empty string for No, so both branches
                // clear the text when there is no error.
                if (maxErr == enm_R32SafeErr.No && (STC_GLB.Cnvrt_int(0, rows[0]["ShutValveOut"].ToString()) & 1 << (index - 1)) > 0)
                {
                    dr.Cells["Index"].ErrorText = string.Empty;
                }
                else
                {
                    dr.Cells["Index"].ErrorText = get_R32Messages(maxErr);
                }
                esErr |= maxErr;
            }

            // The text box shows the current row's error from whichever tab is selected; if that
            // row has none, message 3152 is shown instead.
            if (esErr != enm_R32SafeErr.No)
            {
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        tbx_R32.Text = dtGV_Indoor.CurrentRow.Cells["Index"].ErrorText;
                        break;
                    case 1:
                        tbx_R32.Text = dtGV_Outdoor.CurrentRow.Cells["Index"].ErrorText;
                        break;
                    default:
                        tbx_R32.Text = string.Empty;
                        break;
                }
                if (tbx_R32.Text == string.Empty)
                    tbx_R32.Text = STC_GLB.mgo_Dba.Get_Language(3152); // IDM_VRF_OK_MSG_0239(3152)
            }
            // Any set flag makes esErr greater than No and shows the panel; otherwise the panel is
            // hidden.
            disp_R32Messeges((esErr > enm_R32SafeErr.No));

            // Refresh redraws the grids so that changed ErrorText icons appear at once.
            dtGV_Indoor.Refresh();
            dtGV_Outdoor.Refresh();

        }
        #endregion

        #region オプション情報の参照
        /// <summary>
        /// オプション区分テーブルから、オプション区分情報を取得する
        /// </summary>
        /// <param name="pi_OptKind">オプション区分情報</param>
        /// <returns>R32安全区分</returns>
        private enm_R32Safe get_R32OptionKind(int pi_OptKind)
        {
            // An unmatched kind leaves 0, and a value that is not defined returns default; either
            // way the caller gets the enum's zero value.
            int kind = 0;
            if (gd_OptionKinds == null || gd_OptionKinds.Rows.Count == 0)
            {
                return default(enm_R32Safe);
            }
            foreach (DataRow dr in gd_OptionKinds.Rows)
            {
                // The first row whose Optn_Kind matches wins.
                if (STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString()) == pi_OptKind)
                {
                    kind = STC_GLB.Cnvrt_int(0, dr["R32Safe"].ToString());
                    break;
                }
            }
            // IsDefined keeps a stored R32Safe value that has no enum member from being cast
            // through.
            if (!Enum.IsDefined(typeof(enm_R32Safe), kind))
            {
                return default(enm_R32Safe);
            }
            return (enm_R32Safe)Enum.ToObject(typeof(enm_R32Safe), kind);
        }

        /// <summary>
        /// オプション区分テーブルから、オプション区分情報を取得する
        /// </summary>
        /// <param name="pi_OptKind">オプション区分情報</param>
        /// <returns>
        /// true :外部電源ユニット対象
        /// false:外部電源ユニット対象外
        /// </returns>
        private bool is_ExtPSUOption(int pi_OptKind)
        {
            if (gd_OptionKinds == null || gd_OptionKinds.Rows.Count == 0)
            {
                return false;
            }
            foreach (DataRow dr in gd_OptionKinds.Rows)
            {
                // Unlike get_R32OptionKind, this check keeps scanning, so any matching row with
                // ExtPSU above 0 makes the result true.
                if (STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString()) == pi_OptKind)
                {
                    if (STC_GLB.Cnvrt_int(0, dr["ExtPSU"].ToString()) > 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region オプション情報の情報から、オプション区分の情報を取得する
        /// <summary>
        /// オプション情報から、オプション区分の情報を取得する
        /// </summary>
        /// <param name="pi_OptID">オプション情報(オプション部材C/C)</param>
        /// <returns>オプション区分</returns>
        private int get_OptionKind(int pi_OptID)
        {
            // 0 is returned both for an empty table and for an Optn_ID that is not listed.
            int kind = 0;
            if (gd_Options == null || gd_Options.Rows.Count == 0)
            {
                return kind;
            }
            foreach (DataRow dr in gd_Options.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, dr["Optn_ID"].ToString()) == pi_OptID)
                {
                    kind = STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString());
                    break;
                }
            }
            return kind;
        }
        #endregion

        #region 現状のエラー状態から、そのエラーのメッセージを返す


        #region 配管接続によるエラーメッセージ
        /// <summary>
        /// 現状のエラー状態から、そのエラーのメッセージを返す
        /// </summary>
        /// <param name="pe_Err">エラー状態</param>
        /// <returns>エラーメッセージ</returns>
        private string get_R32Messages(enm_R32SafeErr pe_Err)
        {
            string lis_msg = string.Empty;
            // Each flag adds a new line beginning "- "; TrimStart then removes the leading CR LF
            // but keeps the dash. ExpKit plus ShutValveIn gives "- text1\r\n- text2".
            string warp = "\r\n- ";

            // Flags are listed in a fixed order whatever order they were set in.
            if ((pe_Err & enm_R32SafeErr.ExpKit) == enm_R32SafeErr.ExpKit)
            {
                lis_msg += warp + STC_GLB.mgo_Dba.Get_Language(3153); // IDM_VRF_OK_MSG_0240(3153)
            }
            if ((pe_Err & enm_R32SafeErr.LeakSensorU) == enm_R32SafeErr.LeakSensorU)
            {
                lis_msg += warp + STC_GLB.mgo_Dba.Get_Language(3154); // IDM_VRF_OK_MSG_0241(3154)
            }
            if ((pe_Err & enm_R32SafeErr.LeakSensor) == enm_R32SafeErr.LeakSensor)
            {
                lis_msg += warp + STC_GLB.mgo_Dba.Get_Language(3155); // IDM_VRF_OK_MSG_0242(3155)
            }
            if ((pe_Err & enm_R32SafeErr.ShutValveIn) == enm_R32SafeErr.ShutValveIn)
            {
                lis_msg += warp + STC_GLB.mgo_Dba.Get_Language(3156); // IDM_VRF_OK_MSG_0243(3156)
            }
            if ((pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut)
            {
                lis_msg += warp + STC_GLB.mgo_Dba.Get_Language(3157); // IDM_VRF_OK_MSG_0244(3157)
            }

            return (lis_msg == string.Empty) ? lis_msg : lis_msg.TrimStart();
        }
        #endregion

        #region 配管接続なしのソリューションによるエラーメッセージ
        /// <summary>
        /// 現状のエラー状態から、そのエラーのメッセージを返す
        /// </summary>
        /// <param name="pe_Err">エラー状態</param>
        /// <returns>エラーメッセージ</returns>
        private string get_R32Message(enm_R32SafeErr pe_Err)
        {
            // Each later check overwrites msg, so the last matching rule decides the single
            // message that is returned.
            string msg = string.Empty;

            // An outdoor shut valve error with neither leak sensor flag gives message 3098.
            if ((pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut &&
                (pe_Err & (enm_R32SafeErr.LeakSensor | enm_R32SafeErr.LeakSensorU)) == 0)      // 冷媒漏洩検知システム
            {
                msg = STC_GLB.mgo_Dba.Get_Language(3098);   // 止め弁(1) の必須化されている
            }

            // Shut valve placement check.
            if ((pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut &&
                (pe_Err & enm_R32SafeErr.ShutValveOutOver) == enm_R32SafeErr.ShutValveOutOver)
            {
                msg = STC_GLB.mgo_Dba.Get_Language(3442);
            }

            if ((pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut)
            {
                // A null g_RbUnit becomes an empty array, so the index list is empty as well and
                // every RB unit position, if any, is checked.
                RBPipeUnit[] shut_off_valve_rb_units = g_RbUnit ?? new RBPipeUnit[] { };
                var check_result = CM.Check_ShutValvePlacement(
                    Utils.GetInt(Utils._dtRowOutdoor, "Shut_Off_Valve_Kind", 0),
                    DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString()),
                    Enumerable.Range(0, shut_off_valve_rb_units.Length).ToList(),
                    shut_off_valve_rb_units);
                // A non-zero placement result is turned into its own message by CM and replaces
                // the earlier text.
                if (check_result != 0)
                {
                    msg = CM.get_R32OptnErrMessage(check_result);
                }
            }

            // When gb_SONG is set, message 3196 takes priority over all the outdoor texts above.
            if (gb_SONG && (pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut)
            {
                msg = STC_GLB.mgo_Dba.Get_Language(3196);
            }
            
            // 配管使用の場合は室内ソリューションはメッセージしない
            if ((gd_RoomInOut != null
                && gd_RoomInOut.Select(String.Format("System = {0}", (int)enm_System.R32)).Length != 0))
            {
                return msg;
            }

            // The raw flag value 32 is tested directly here.
            if ((pe_Err & (enm_R32SafeErr)32) == (enm_R32SafeErr)32)
            {
                msg = STC_GLB.mgo_Dba.Get_Language(3157);    // 止め弁(2) の必須化されている
            }

            // Indoor and outdoor shut valves together give the same text, 3157.
            if ((pe_Err & enm_R32SafeErr.ShutValveIn) == enm_R32SafeErr.ShutValveIn &&
                (pe_Err & enm_R32SafeErr.ShutValveOut) == enm_R32SafeErr.ShutValveOut)
            {
                msg = STC_GLB.mgo_Dba.Get_Language(3157);    // 止め弁(2) の必須化されている
            }
            return msg;
        }
        #endregion
        #endregion
        #region R32オプション使用数 をクリア
        /// <summary>
        /// R32オプション使用数 をクリア
        /// </summary>
        /// <param name="pdt_dt">センサー等の一覧</param>
        private void initR32OptCnt(DataTable pdt_dt)
        {
            // A null table is ignored.
            if (pdt_dt == null)
            {
                return;
            }
            // The catch wraps the whole loop, so a missing column in any row stops the reset for
            // every row after it, and the error is only written to the console.
            try
            {
                foreach (DataRow dr in pdt_dt.Rows)
                {
                    dr["ExpKit"] = 0;
                    dr["LeakSensor"] = 0;
                    dr["LeakSensorU"] = 0;
                    dr["ShutValveIn"] = 0;
                    // ShutValveOut is reset to false, unlike the counters, which are reset to 0.
                    dr["ShutValveOut"] = false;
                }
            }
            catch (ArgumentException ex)
            {
                Console.WriteLine(string.Format("Init R32 options failed: {0}", ex.Message));
            }
        }

        #endregion
        /// <summary>
        /// The panel layout is switched only when visibility actually changes, so each switch adds
        /// or removes AnchorStyles.Bottom exactly once.
        /// </summary>
        private void disp_R32Messeges(bool pb_visible)
        {
            if (tbx_R32.Visible == pb_visible)
                return;

            if (pb_visible == true)
            {
                // When messages are shown, the panel returns to its default height and stops
                // stretching downward, and the text box is placed 1 pixel below it.
                panel1.Height = ci_panel1_defaultH;
                panel1.Anchor -= AnchorStyles.Bottom;

                tbx_R32.Top = panel1.Bottom + 1;
            }
            else
            {
                // When messages are hidden, the panel fills the form height minus the status strip
                // and ci_panel1_underH, and it stretches as the form resizes.
                panel1.Height = this.Height - stsStrip.Height - ci_panel1_underH;
                panel1.Anchor |= AnchorStyles.Bottom;
            }

            tbx_R32.Visible = pb_visible;
        }

        /// <summary>
        /// R32対象オプションが使われているか
        /// </summary>
        /// <param name="pi_Indr">INDR_Index</param>
        /// <returns>1: Over 1 R32対象オプションが使用されている場合、戻り値は理由数になります。</returns>
        private int Check_R32Option(int pi_Indr)
        {
            int iResult = 0;
            if (gd_IndrOptionMod == null || gd_IndrOptionMod.Rows.Count == 0)
            {
                return iResult;
            }

            // A result from CM.Check_R32Option takes priority; the shut valve placement count is
            // used only when that result is empty.
            var check_result = CM.Check_R32Option(gd_IndrOptionMod, gs_Ref,
                get_INDR_Model_IndoorDttbl(pi_Indr), STC_GLB.Cnvrt_int(-1, get_INDR_Model_Key_IndoorDttbl(pi_Indr)));

            var shutvalvein_count = 0;

            // Check shut valve placement in No-pipe option.
            if ((chkR32Opts(pi_Indr) & enm_R32SafeErr.ShutValveIn) == enm_R32SafeErr.ShutValveIn)
            {
                // Index of the new row for the indoor.
                var indr_idx = CM.MakeDtView_Indoor(gs_OtdrIdx).ToTable().
                    AsEnumerable().
                    Select((row, idx) => new { row, idx }).
                    Where(x => Utils.GetInt(x.row, "INDR_Index", 0) == pi_Indr).
                    Select(x => x.idx).DefaultIfEmpty(-1).First();
                if (indr_idx >= 0)
                {
                    // Placement is checked for this single position only.
                    shutvalvein_count = CM.Check_ShutValvePlacement(
                        Utils.GetInt(Utils._dtRowOutdoor, "Shut_Off_Valve_Kind", 0),
                        DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString()),
                        new List<int>() { indr_idx }, g_RbUnit);
                }
            }


            iResult = check_result.Count > 0 ? check_result.First() : shutvalvein_count;

            return iResult;
        }

        /// <summary>
        /// R32対象オプションが使われているか（PSUの利用許可あり)
        /// </summary>
        /// <param name="pi_Indr">INDR_Index</param>
        /// <returns>
        /// true:  対象オプションが使われている(R32対象オプション使用OK)
        /// false: 対象オプションが使われていない 
        ///     or 対象オプションが使われているがR32対象オプションではない</returns>
        private bool hasR32Option(int pi_Indr)
        {
            bool bRtnOption = false;
            bool bRtnPSU = false;
            if (gd_IndrOptionMod == null || gd_IndrOptionMod.Rows.Count == 0)
            {
                return false;
            }
            // Every option row of this unit is examined, because both conditions can come from
            // different rows.
            foreach (DataRow dr in gd_IndrOptionMod.Rows)
            {
                if (pi_Indr.ToString().Equals(dr["INDR_Index"].ToString()))
                {
                    var optn_kind = dr["Optn_Kind"].ToString();
                    // Options that allow an external power supply unit with R32 only set bRtnPSU
                    // and are never counted as R32 options.
                    if (STC_GLB.mgo_Dba.CanUseExternalPowerSupplyUnitWithR32(optn_kind))
                    {
                        bRtnPSU = true;
                        continue;
                    }
                    int iKind = STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString());
                    // Only ExpKit, LeakSensor and ShutValve kinds count; any other kind skips the
                    // row.
                    switch (DA.get_R32OptionKind(iKind))
                    {
                        case enm_R32Safe.ExpKit:
                            break;
                        case enm_R32Safe.LeakSensor:
                            break;
                        case enm_R32Safe.ShutValve:
                            break;
                        default:
                            continue;
                    }
                    bRtnOption = true;
                }
            }
            // Both an allowed PSU option and a real R32 option must be present; either one alone
            // returns false.
            return (bRtnOption && bRtnPSU);
        }

        /// <summary>
        /// R32対応エリアかを確認
        /// </summary>
        /// <param name="pi_Indr">INDR_Index</param>
        /// <returns>true:R32対応エリア false: R32未対応エリア</returns>
        private bool checkR32Room(int pi_Indr)
        {
            // The room is treated as suitable unless a PSU-capable option is present and a safety
            // zone rules it out.
            bool chkR32Room = true;

            bool bRtnPSU = false;
            if (gd_IndrOptionMod == null || gd_IndrOptionMod.Rows.Count == 0)
            {
                return chkR32Room;
            }

            bRtnPSU = gd_IndrOptionMod.AsEnumerable()
                .Any(dr => pi_Indr.ToString().Equals(dr["INDR_Index"].ToString()) &&
                STC_GLB.mgo_Dba.CanUseExternalPowerSupplyUnitWithR32(dr["Optn_Kind"].ToString()));

            if (bRtnPSU)
            {
                // Zones come from the R32 room-to-indoor-model data for the current series and
                // this unit.
                DataTable dt = STC_GLB.mgo_Dba.get_D_RoomIndoorModel(Utils._Series, "R32", pi_Indr);

                foreach (DataRow dr in dt.Rows)
                {
                    // Empty, NoSafety and LFL_Z1 zones are allowed; any other value gives false. A
                    // DBNull value equals none of these strings, so it also gives false.
                    if (!"".Equals(dr["SafetyZone"]))
                    {
                        if (!enum_IEC.NoSafety.ToString().Equals(dr["SafetyZone"]))
                        {
                            if (!enum_IEC.LFL_Z1.ToString().Equals(dr["SafetyZone"]))
                            {
                                chkR32Room = false;
                                break;
                            }
                        }
                    }
                }
            }
            return chkR32Room;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, before the
            // base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

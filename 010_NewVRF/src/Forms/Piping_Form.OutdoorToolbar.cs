/*
 * Part of the piping form that handles the outdoor-unit list, the pipe-length panel and the
 * toolbar edits, all working on the shared `Utils._dtRowOutdoor` row and the `Utils._dstOutdoor`
 * tables. The list view is filled from the outdoor table, and choosing a unit copies its stored
 * row into `Utils._dtRowOutdoor`, which then sets the pipe-length check boxes and labels. Toolbar
 * buttons ask `_drawP` to change the drawing, then redraw. When `checkBox3` is checked they also
 * recalculate pipe length and slim piping; otherwise they recheck relay ports. `MakeConnectInfo`
 * writes the edited connection state back into the dataset, and only while `_ModifyFlg` is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
using System.Linq;
using GalraTra;
using System.Drawing.Drawing2D;
using ClosedXML.Excel;
using System.Xml.Serialization;

namespace NewVRF.Forms
{
    public partial class Piping_Form : Base_Form
    {
        #region 1Dan
        /// <summary>
        /// Places the relay-unit (`g_RbUnit`) and indoor-unit (`g_IndrUnit`) controls on the
        /// drawing, using the origin and step sizes held by `_drawP`. `pi_Dan[0]` and `pi_Dan[1]`
        /// are step counts along the layout axis. Both loops run to `g_IndrUnit.Length` and index
        /// `g_RbUnit` with the same counter, so `g_RbUnit` must have at least as many entries.
        /// </summary>
        private void Disp_HrIndoorUnit(int[] pi_Dan)
        {
            int baseX = _drawP.BiasX;
            int baseY = _drawP.BiasY;
            int Dstns = _drawP.PHeight;
            int Dstew = _drawP.Pwidth;
            int XP = 0;
            int YP = 0;

            // Modes 1 and 3 lay units out in columns along X, with relay units on one row and
            // indoor units on a lower row. Every other mode lays them out in rows along Y, with
            // relay units in one column and indoor units in a column to the right.
            int indrMode = g_DrawMode;
            if (indrMode == 1 || indrMode == 3)
            {
                //室外部
                YP = (baseY + (Dstns * (pi_Dan[0])));

                for (int lpc = 0; lpc < g_IndrUnit.Length; lpc++)
                {
                    // Each control is centred on its column. For example, `BiasX` 20, `Pwidth` 60,
                    // `lpc` 2 and `Width` 40 give X = 20 + 120 − 20 = 120.
                    XP = (baseX + (Dstew * lpc) - g_RbUnit[lpc].Width / 2);
                    g_RbUnit[lpc].Location = new Point(XP, YP);
                }

                //室内部
                YP = (baseY + (Dstns * (pi_Dan[0] + pi_Dan[1] + 1)));

                for (int lpc = 0; lpc < g_IndrUnit.Length; lpc++)
                {
                    XP = (baseX + (Dstew * lpc) - g_IndrUnit[lpc].Width / 2);
                    g_IndrUnit[lpc].Location = new Point(XP, YP);
                }
            }
            else
            {
                // In the row layout all relay units share one X, `pi_Dan[0]` steps from the
                // origin; only Y changes per unit.
                XP = (baseX + (Dstew * (pi_Dan[0])));

                for (int lpc = 0; lpc < g_IndrUnit.Length; lpc++)
                {
                    // A relay unit with `RBinfo` 2 and no port merge is raised by an eighth of its
                    // height. For example, a height of 80 raises it 80/4/2 = 10 px above the row
                    // line.
                    if (g_RbUnit[lpc].RBinfo == 2
                        && !g_RbUnit[lpc].SupportedPortMerge)
                    {
                        YP = (baseY + (Dstns * (lpc)) - g_RbUnit[lpc].Height / 4 / 2);
                    }
                    else if (g_RbUnit[lpc].RBinfo >= 2
                        && g_RbUnit[lpc].RBinfo <= 4)
                    {
                        // `RBinfo` 2 with port merge, 3 or 4 uses a fixed 10 px lift, reduced to 6
                        // px in mode 2.
                        YP = (baseY + (Dstns * (lpc)) - 10);

                        if (g_DrawMode == 2)
                        {
                            YP = (baseY + (Dstns * (lpc)) - 6);
                        }
                    }
                    else
                    {
                        // Any other relay unit is centred on its row line, then moved down 1 px.
                        YP = (baseY + (Dstns * (lpc)) - g_RbUnit[lpc].Height / 2 + 1);
                    }

                    g_RbUnit[lpc].Location = new Point(XP, YP);
                }

                int Rbwidth = _drawP.Rbwidth;
                // The indoor column sits `pi_Dan[0]` + `pi_Dan[1]` + 1 steps right of the origin,
                // plus `Rbwidth`, so it clears the relay column.
                XP = (baseX + (Dstew * (pi_Dan[0] + pi_Dan[1] + 1)) + Rbwidth);

                for (int lpc = 0; lpc < g_IndrUnit.Length; lpc++)
                {
                    YP = (baseY + (Dstns * (lpc)) - g_IndrUnit[lpc].Height / 2);
                    g_IndrUnit[lpc].Location = new Point(XP, YP);

                    //管径最大の室内機の径を表示
                    if (g_DrawMode == 0)
                    {
                        // In mode 0 the pipe-diameter difference is drawn for each indoor unit as
                        // it is placed.
                        _drawP.Draw_PipeDiaDiff_Indoor(lpc);
                    }
                }

                //管径最大の室内機の径のヘッダー部の配管径を引く
                if (g_DrawMode == 0)
                {
                    // The header and Rb4 diameter marks are drawn once, only after every indoor
                    // unit has its final position.
                    _drawP.Draw_PipeDiaDiff_Header();
                    _drawP.Draw_PipeDiaDiff_Rb4();
                }
            }

        }
        #endregion

        #region PipingForm描画関数
        /// <summary>
        /// Looks up the connection row for one connect order and one step (`Dan`) in
        /// `g_dtViwConnect`. `pi_HdrInfo` returns that row's `HdrInfo`. The method returns its
        /// `DanInfo` only when `HdrInfo` is positive, and 0 otherwise. With no matching row both
        /// results are 0, and with several matches only the first is read.
        /// </summary>
        private int getHeaderGr(int pi_CnectOrder, int pi_CrntDan, out int pi_HdrInfo)
        {
            pi_HdrInfo = 0;
            int Dan = 0;
            // `ToTable` copies the rows visible through the view, so the `Select` below sees only
            // what the view currently shows.
            DataTable Connect = g_dtViwConnect.ToTable();

            if (Connect != null)
            {
                // Both values are integers written straight into the filter text, e.g. "CnectOrder
                // = 3 And Dan = 1".
                DataRow[] dr = Connect.Select(string.Format("CnectOrder = {0} And Dan = {1}", pi_CnectOrder, pi_CrntDan));

                if (dr.Length > 0)
                {
                    pi_HdrInfo = STC_GLB.Cnvrt_int(0, dr[0]["HdrInfo"].ToString());

                    if (pi_HdrInfo > 0)
                    {
                        Dan = STC_GLB.Cnvrt_int(0, dr[0]["DanInfo"].ToString());
                    }
                }
            }

            return Dan;
        }

        /// <summary>
        /// DispOrder順に室外機をListViewに表示
        /// </summary>
        private void setOutdoor2ListView()
        {
            // With no outdoor rows nothing is added, and `gi_iniSelectItem` keeps its previous
            // value.
            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;

            int selCrntOutdr = 0;
            int wCrnt = 0;

            // Items are added in `DispOrder` order, so `wCrnt` counts positions in that sorted
            // order, not table row order.
            DataView dtView = new DataView(Utils._dstOutdoor.Tables[0]);
            dtView.Sort = "DispOrder";       //sort

            foreach (DataRowView drv in dtView)
            {
                DataRow dr = drv.Row;
                ListViewItemEx lvi = new ListViewItemEx();
                string s_Model = "";

                // The display name is the unit name followed by the model name looked up for the
                // brand chosen in preferences.
                s_Model = STC_GLB.mgo_Dba.Get_OutdoorModelName(dr["OutDR_Model"].ToString()
                    , STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                lvi.Text = dr["Outdr_UName"].ToString() + " " + s_Model;
                // A non-zero stored status is used as is. For status 0: a discontinued model
                // (result −1) shows image 4. Otherwise `MA_Flag` is used, unless `PercialFlg` is
                // non-zero or `PermissionRate` is positive, which gives 5. Example: status 0, not
                // discontinued, `MA_Flag` 1, `PermissionRate` 0.5 gives 5.
                int statusNo = STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());
                if (statusNo == 0)
                {
                    if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, dr["Outdr_Index"].ToString()) == -1)
                    {
                        statusNo = 4;     //製造中止表示
                    }
                    else
                    {
                        statusNo = STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                        if (STC_GLB.Cnvrt_int(0, dr["PercialFlg"].ToString()) != 0 || STC_GLB.Cnvrt_Double(dr["PermissionRate"].ToString()) > 0)
                        {
                            statusNo = 5;
                        }
                    }
                }
                // The tag joins the protect flag and the status as text, e.g. "1" and 4 give "14".
                lvi.Tag = dr["PrtectFlag"].ToString() + statusNo.ToString();

                // The same number picks both the item image and the state image, so the image
                // lists must have an entry at every status value used.
                lvi.ImageIndex = statusNo;
                lvi.StateImageIndex = statusNo;
                lvi.ItemKey = dr["Outdr_Index"].ToString();

                evviren_ListView1.AddItem(lvi);
                // Records the sorted position of the currently loaded outdoor unit. If none
                // matches, the first item (0) is selected.
                if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == dr["Outdr_Index"].ToString())
                {
                    selCrntOutdr = wCrnt;
                }
                wCrnt++;
            }

            evviren_ListView1.AddcheckBox = true;
            // Only the position is stored here; the selection itself is applied from
            // `gi_iniSelectItem` elsewhere.
            gi_iniSelectItem = selCrntOutdr;
        }

        /// <summary>
        /// A shorter list builder that shows only outdoor units with at least one indoor row, in
        /// table row order. Items carry the unit name only, a tag prefixed with "0", and no
        /// discontinuation check. It does not set `gi_iniSelectItem`.
        /// </summary>
        private void setOutdoor2ListView_Good()
        {

            if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
                return;

            List<string> out_index = new List<string>();

            foreach (DataRow dr in Utils._dstOutdoor.Tables[0].Rows)
            {
                out_index.Add(dr["Outdr_Index"].ToString());
            }

            for (int i = 0; i < out_index.Count; i++)
            {
                // Outdoor units with no matching indoor row are blanked here and removed in the
                // next step.
                if (Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + out_index[i]).Length == 0)
                {
                    out_index[i] = "";
                }
            }


            // Each pass removes the first "" and restarts, until a pass finds none. For example,
            // ["3","","5",""] needs two removing passes and a final clean pass.
            bool ib_flag = true;

            while (ib_flag)
            {
                ib_flag = false;

                for (int j = 0; j < out_index.Count; j++)
                {
                    if (out_index[j] == "")
                    {
                        out_index.Remove("");
                        ib_flag = true;

                        break;
                    }
                }
            }

            if (out_index.Count > 0)
            {

                for (int k = 0; k < out_index.Count; k++)
                {
                    // `Find` uses the table's primary key of outdoor index and series, so that key
                    // must be defined on `Tables[0]`. Indexes with no row for the current series
                    // are skipped.
                    DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { out_index[k], Utils._Series });

                    if (dr != null)
                    {
                        ListViewItemEx lvi = new ListViewItemEx();

                        lvi.Text = dr["Outdr_UName"].ToString();

                        // Status is the stored `Outdr_Status`, falling back to `MA_Flag` when that
                        // is 0.
                        int status = STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString());
                        if (status == 0)
                        {
                            status = STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString());
                        }
                        lvi.Tag = "0" + status.ToString();
                        lvi.ImageIndex = status;
                        lvi.StateImageIndex = status;
                        lvi.ItemKey = dr["Outdr_Index"].ToString();

                        evviren_ListView1.AddItem(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// ListViewにある該当の室外機を選択
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="pb_InFlgCntrol"></param>
        private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx, bool pb_InFlgCntrol)
        {
            // `int.Parse` throws if the key is not a whole number. The key is looked up together
            // with the current series.
            int index = int.Parse(ps_OtdrIdx);
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { index, Utils._Series });
            //配管長入力
            if (dr != null)
            {
                // Cleared while the check boxes are set from stored flags. This makes
                // `checkBox4_CheckedChanged` do nothing, and makes `checkBox3_CheckedChanged` skip
                // its slim-piping and `_ModifyFlg` steps. It is set back to true only when the row
                // was found.
                gb_CheckBox4Enable = false;

                // Copies values into the existing shared row rather than replacing it, so every
                // holder of `Utils._dtRowOutdoor` sees the new unit.
                Utils._dtRowOutdoor.ItemArray = dr.ItemArray;

                if (pb_InFlgCntrol)
                {
                    if (Utils._dtRowOutdoor["PipeInFlg"].ToString() == "1")
                    {
                        // Unchecking under `gb_forced_checkBox3` lets the handler hide the panel
                        // without resetting status, real length or pipe lengths.
                        // `g_PipeLengthFormFlg` = false makes the re-check hide the pipe-length
                        // form instead of opening it. The uncheck raises an event only if the box
                        // was checked.
                        gb_forced_checkBox3 = true;
                        checkBox3.Checked = false;
                        gb_forced_checkBox3 = false;

                        g_PipeLengthFormFlg = false;

                        checkBox3.Checked = true;

                        // After the re-check, the list icon is updated from the unit's stored
                        // status.
                        changeWorning2ListView(STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()));
                    }
                    else
                    {
                        // True here means a later manual check opens the pipe-length form.
                        // Unchecking runs the full reset path of the handler.
                        g_PipeLengthFormFlg = true;

                        checkBox3.Checked = false;
                    }
                }

                if (Utils._dtRowOutdoor["SlmPPFlg"].ToString() == "1")
                {
                    // Because `gb_CheckBox4Enable` is false at this point, setting this box only
                    // shows the stored `SlmPPFlg` and writes nothing back.
                    checkBox4.Checked = true;
                }
                else
                {
                    checkBox4.Checked = false;
                }

                // These cached strings are what `dispTotalPipeLength` shows later, so they must be
                // refreshed whenever the current row changes.
                gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
                gs_HeightDiff = Utils._dtRowOutdoor["HeightDiff"].ToString();
                gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();

                string ws_Leng = "";
                // Unit suffix for lengths, chosen by the Length preference.
                string ws_Units = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
                // In metric mode the height difference is formatted with `CnvertActLemgth`. In
                // feet mode the stored `_ft` text is shown as is.
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == GLB.LGTH_M_MODE.ToString())
                {
                    ws_Leng = Utils._dtRowOutdoor["ActPLength"].ToString();
                    lbl_HeightDiff.Text = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString()), false) + ws_Units;
                }
                else
                {
                    ws_Leng = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                    lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + ws_Units;
                }

                lbl_ActPLength.ForeColor = Color.Blue;
                lbl_ActPLength.Text = ws_Leng + ws_Units;

                lbl_ActPLengthAct.Text = "";
                // Clears the slim-pipe success flag, so `label8` stays hidden until a new
                // slim-pipe calculation succeeds.
                Utils._SlmSuccess = false;

                gb_CheckBox4Enable = true;
            }

            // Runs even when no row was found, so the totals are refreshed from whatever values
            // are already cached.
            dispTotalPipeLength();
        }
        /// <summary>
        /// 現在の室外機の配管長情報を表示
        /// </summary>
        private void SetOutdoorInfo2_dtRowOutdoor()
        {
            gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
            gs_HeightDiff = Utils._dtRowOutdoor["HeightDiff"].ToString();
            gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
            gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();

            string ws_Leng = "";
            string ws_Units = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == GLB.LGTH_M_MODE.ToString())
            {
                ws_Leng = Utils._dtRowOutdoor["ActPLength"].ToString();
                lbl_HeightDiff.Text = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString()), false) + ws_Units;
            }
            else
            {
                ws_Leng = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + ws_Units;
            }

            lbl_ActPLength.ForeColor = Color.Blue;
            lbl_ActPLength.Text = ws_Leng + ws_Units;

            lbl_ActPLengthAct.Text = "";

            gb_CheckBox4Enable = true;

            dispTotalPipeLength();
        }

        /// <summary>
        /// 総配管長・実配管長・高低差・冷媒量の表示
        /// </summary>
        private void dispTotalPipeLength()
        {
            // Nothing is updated while the pipe-length panel is hidden, so the caches must be
            // current when `checkBox3` shows it again.
            if (!(groupBox3.Visible)) return;

            string ws_Units = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

            // The total pipe length always comes from `gd_TtlPPLength`.
            lbl_TtalPLength.Text = UC.CnvertActLemgth(gd_TtlPPLength, false) + ws_Units;

            Color color = Color.Blue;
            set_stsMessage = "";

            // Needs a valid longest-run indoor index and at least one outdoor segment; otherwise
            // the actual-length label is blanked.
            if (gi_MaxPlengthIndrIdx >= 0 && g_IndrPipeLength.Count > gi_MaxPlengthIndrIdx && g_OutdrPipeLength.Count > 0)
            {
                if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == GLB.LGTH_M_MODE.ToString())
                {
                    lbl_ActPLength.Text = gs_ActPLength + ws_Units;
                }
                else
                {
                    lbl_ActPLength.Text = gs_ActPLength_ft + ws_Units;
                }

                // The actual length is the longest indoor run plus outdoor segment 0. The
                // `POS_DanJIUP` segment is added when the list reaches it, and `POS_PlnghtL_JIMX`
                // only when the list has exactly 7 entries. Example: 30.2 + 5 + 2.5 = 37.7.
                double d_ActPLength = g_IndrPipeLength[gi_MaxPlengthIndrIdx] + g_OutdrPipeLength[0];

                if (g_OutdrPipeLength.Count > (int)GLB.PIPIG_PARTS_FORM.POS_DanJIUP)
                {
                    d_ActPLength += g_OutdrPipeLength[(int)GLB.PIPIG_PARTS_FORM.POS_DanJIUP];
                }
                if (g_OutdrPipeLength.Count == 7)
                {
                    d_ActPLength += g_OutdrPipeLength[(int)GLB.PIPIG_PARTS_FORM.POS_PlnghtL_JIMX];
                }

                // The unrounded sum is kept for display and the rounded one is stored. In the
                // example, 37.7 is shown and `round_Baselength(37.7)` is passed on.
                double dd_baseActPLength = d_ActPLength;
                d_ActPLength = UC.round_Baselength(d_ActPLength);

                // The rounded length is stored only when the form's outdoor unit is the one shown
                // in the picture box.
                if (g_Outdr_Index == g_PbxOutdr_Index)
                {
                    set_realActPLength(d_ActPLength);
                }

                lbl_ActPLengthAct.Text = UC.CnvertActLemgth(dd_baseActPLength, false) + ws_Units;
                color = Color.Blue;
                set_stsMessage = "";
            }
            else
            {
                lbl_ActPLengthAct.Text = "";
            }

            // Both length labels are set back to blue and right-aligned on every refresh.
            lbl_ActPLength.ForeColor = color;
            lbl_ActPLength.TextAlign = ContentAlignment.MiddleRight;
            lbl_ActPLengthAct.ForeColor = color;
            lbl_ActPLengthAct.TextAlign = ContentAlignment.MiddleRight;


            // ---------------------- 高低差の表示
            if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == GLB.LGTH_M_MODE.ToString())
            {
                lbl_HeightDiff.Text = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(gs_HeightDiff), false) + ws_Units;
            }
            else
            {
                lbl_HeightDiff.Text = gs_HeightDiff_ft + ws_Units;
            }

            // ---------------------- 総冷媒量及び概算総冷媒量の表示
            ws_Units = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
            // When a check base is present, the refrigerant labels show the amounts with the check
            // values and the text for language entry 123 in parentheses. The mass label adds
            // `gd_fuctRefg` to the total. Otherwise only the total is shown and the mass label is
            // cleared.
            if (dg_CheckRefgBase > 0)
            {
                string ls_wordTop = STC_GLB.mgo_Dba.Get_Language(123);
                lbl_Refrigirant.Text = UC.CnvertActWeight(gd_TotalRefg) + "  " + ws_Units + "( " + UC.CnvertActWeight(dg_CheckRefg) + " " + ls_wordTop + " )";
                lbl_RefrigirantMass.Text = UC.CnvertActWeight(gd_TotalRefg + gd_fuctRefg) + "  " + ws_Units +
                   "( " + UC.CnvertActWeight(dg_CheckRefgBase) + " " + ls_wordTop + " )";
            }
            else
            {
                lbl_Refrigirant.Text = UC.CnvertActWeight(gd_TotalRefg) + ws_Units + "  ";
                lbl_RefrigirantMass.Text = "";
            }

        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            set_stsMessage = "";
            // With status 2 and a drawing error the change is ignored, and the panel and buttons
            // keep their previous visibility.
            if (STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 2
                && gb_DrawPipingErr)
            {
                return;
            }

            // Lets other code change the check state without any side effects.
            if (gb_JustChange_checkBox3)
            {
                return;
            }


            // The stored outdoor row is updated together with the shared current row, so both keep
            // the same `PipeInFlg`.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { g_Outdr_Index, Utils._Series });

            // The pipe-length panel and both buttons follow the check state.
            groupBox3.Visible = checkBox3.Checked;
            button1.Visible = checkBox3.Checked;
            button2.Visible = checkBox3.Checked;

            if (checkBox3.Checked)
            {
                gb_PLngthChange = true;

                Utils._dtRowOutdoor["PipeInFlg"] = 1;
                if (dr != null)
                {
                    dr["PipeInFlg"] = 1;
                }

                Disp_Rise_Information();

                // The pipe-length form is handled only when not already open. Other overlays are
                // cleared and `_drawP` is put in pipe-length mode first. `g_PipeLengthFormFlg`
                // then decides whether the form is shown or hidden.
                if ((_PLfrm.FormStatus == false))
                {
                    checkBox1.Checked = false;
                    checkBox2.Checked = false;

                    _drawP.PlngthMode = true;     //配管長入力画面用

                    PipeLengthFormControl(g_PipeLengthFormFlg);
                }

                // The slim-pipe group depends on the outdoor type, but is always hidden when the
                // drawing includes a future unit.
                groupBox4.Visible = CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString());

                //室外機内蔵室内機接続分の室内機を表示
                if (_drawP.Is_IncludeFutureUnit())
                {
                    groupBox4.Visible = false;
                }

                PressSensorKit_SmilmBoxVisible();
            }
            else
            {
                // Unchecking leaves pipe-length mode: the error panel is closed and the
                // pipe-length form is hidden.
                gCF_Piping.ErrorPanelCntrol(false);

                _drawP.PlngthMode = false;           //配管長入力画面用
                PipeLengthFormControl(false);

                // Pending error pipes are redrawn with a 3 px blue pen, and the unit kind is
                // cleared.
                if (gi_UnitKind > 0)
                {
                    Pen p = new Pen(Brushes.Blue, 3);
                    drow_ErrPipe(p);

                    gi_UnitKind = 0;
                }

                // Skipped during a forced uncheck, so the stored real length survives an uncheck
                // and re-check cycle.
                if (!(gb_forced_checkBox3))
                {
                    set_realActPLength(0);
                }

                Utils._dtRowOutdoor["PipeInFlg"] = 0;
                if (dr != null)
                {
                    dr["PipeInFlg"] = 0;
                    // `SlmAppFlg` is cleared only on a user change, not while
                    // `SetOutdoorInfo2_dtRowOutdoor` is loading a unit.
                    if (gb_CheckBox4Enable)
                    {
                        dr["SlmAppFlg"] = 0;
                    }
                }

                if (!(gb_forced_checkBox3))
                {
                    // A user uncheck resets the outdoor status to 0 and recalculates pipe lengths.
                    // A forced uncheck keeps both.
                    Utils._dtRowOutdoor["Outdr_Status"] = 0;

                    setStatusOfOutdoorInfo(0);
                }

                if (!(gb_forced_checkBox3))
                {
                    PipeLengthChange(false);     //配管長計算
                }

                // For `gi_V3Flag` 1, slim piping is released, but only on a user change.
                if (gi_V3Flag == 1)
                {
                    if (gb_CheckBox4Enable)
                    {
                        Releace_SlimPiping(false);
                    }

                    if (!(gb_forced_checkBox3))
                    {
                        set_realActPLength(0);
                    }
                }

                // These control variants re-run outdoor-unit selection after leaving pipe-length
                // mode.
                if (gi_V3Flag == GLB.f_V3Control2_JPN_Bottom_UP || gi_V3Flag == GLB.f_V3Control5_NA_V1
                    || gi_V3Flag == GLB.f_V3Control6_NA_V1_1 || gi_V3Flag == GLB.f_V3Control7_NA_V2
                    || gi_V3Flag == GLB.f_V3Control8_Singapor || gi_V3Flag == GLB.f_V3Control9_FVPJ_AZ
                    )
                {
                    Ontdoor_ReSelect();
                }

                if (gb_CheckBox4Enable)
                {
                    _ModifyFlg = true;
                }
            }

            // These steps run after either branch: redraw shut-off valves, update the toolbar
            // state and the small check box.
            _drawP.drawShutOffs();
            _drawP.draw_ShutOff_BuildinOU(false);

            tsBtn_UpDown_Cntrol();

            Small_CheckBox();

            // Restored to true after every change, so the next manual check opens the pipe-length
            // form again.
            g_PipeLengthFormFlg = true;

            pictureBox1.Refresh();
        }
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            // Ignored while `gb_CheckBox4Enable` is false, i.e. while a unit's stored flags are
            // being loaded.
            if (gb_CheckBox4Enable)
            {
                // The form is disabled during the recalculation so no other input arrives before
                // the row is saved.
                this.Enabled = false;

                if (checkBox4.Checked)
                {
                    // Turning slim piping on sets the flag, and recalculates only when pipe-length
                    // input mode is on.
                    Utils._dtRowOutdoor["SlmPPFlg"] = 1;

                    if (checkBox3.Checked)
                    {
                        Calcurate_After_PipeLemgth(false);
                    }
                }
                else
                {
                    // Turning it off clears both slim-pipe flags and releases the slim-piping
                    // calculation.
                    Utils._dtRowOutdoor["SlmPPFlg"] = 0;
                    Utils._dtRowOutdoor["SlmAppFlg"] = 0;

                    Releace_SlimPiping(false);
                }

                // The updated shared row is saved with `CM.Set_Outdoor2Memori` before the form is
                // enabled again.
                CM.Set_Outdoor2Memori(Utils._dtRowOutdoor);

                this.Enabled = true;
                tsBtn_UpDown_Cntrol();
            }
        }

        private void PipeLengthFormControl(bool pb_Flg)
        {
            // `FormStatus` is set first. While it is true, both toolbar click handlers return at
            // once.
            _PLfrm.FormStatus = pb_Flg;

            if (pb_Flg)
            {
                // Sends this form's position to the pipe-length form before it is set up and
                // shown.
                ThisTopLeft();

                _PLfrm.init_others(3);
                _PLfrm.PressSensorKit = gb_PSSneed;
                _PLfrm.Show();
                _PLfrm.Focus();
            }
            else
            {
                _PLfrm.Hide();
            }
        }

        private void ThisTopLeft()
        {
            // The on-screen top-left of this form, passed to the pipe-length form for placing
            // itself.
            int[] pi_TopLeft = CM.getDisplayLeftTop(this);     //Base_Form.cs
            _PLfrm.ParentsTopLeft = pi_TopLeft;
        }
        #endregion

        #region スタートアップ
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Paints the cached drawing bitmap at its own size at the top-left; nothing is painted
            // until the bitmap exists.
            if (_bmp != null)
            {
                e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
            }
        }
        #endregion

        #region ToolStrip
        /// <summary>
        /// Runs the drawing command named by the clicked toolbar button. When `Utils._whichClicked`
        /// is 1, the relay-unit (`_Rb`) version of an engine call is used. A successful engine call
        /// redraws and sets `f_Drawn`, which then triggers a recalculation below. The dialog
        /// buttons leave `f_Drawn` false.
        /// </summary>
        private void tsBtn_Click(object sender, EventArgs e)
        {
            // Ignored while the pipe-length form is open.
            if (_PLfrm.FormStatus) return;

            int selInIndex = -1;
            bool f_Drawn = false;
            int updown = 0;
            bool up_or_Down = false;

            // Resets the error index so `show_piping_error` starts from the first error.
            Utils._errorIndex = 0;




            ToolStripButton b = (ToolStripButton)sender;
            if (b.Name == "tsBtn_Combine")
            {
                if (Utils._whichClicked == 1)
                {
                    if (_drawP.Engine_Combine_Rb() == true)
                    {
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }
                else
                {
                    if (_drawP.Engine_Combine() == true)
                    {
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            else if (b.Name == "tsBtn_Header")
            {
                if (Utils._whichClicked == 1)
                {
                    if (_drawP.Engine_Header_Rb() == true)
                    {
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }
                else
                {
                    if (_drawP.Engine_Header() == true)
                    {
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            else if (b.Name == "tsBtn_Release")
            {
                if (Utils._whichClicked == 1)
                {
                    if (_drawP.Engine_Release_Rb() == true)
                    {
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }
                else
                {
                    if (_drawP.Engine_Release() == true)
                    {
                        // Only the non-relay release resets the pending action before redrawing.
                        resetAction();
                        DrawPipingForm(false);

                        _ModifyFlg = true;
                        f_Drawn = true;
                    }
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            else if (b.Name == "tsBtn_CoolOnly")
            {
                if (_drawP.Engine_IndoorCoolingOnly() == true)
                {
                    DrawPipingForm(false);

                    _ModifyFlg = true;
                    f_Drawn = true;
                    // Cooling-only is the only button that takes the second recalculation path
                    // below.
                    updown = 1;
                    up_or_Down = true;
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            else if (b.Name == "tsBtn_UpDwn")
            {
                Open_IndoorMove_Form();
            }
            else if (b.Name == "tsBtn_Unit")
            {
                Modify_InOutUnits();
            }
            else if (b.Name == "tsBtn_DelInsrt")
            {
                Open_IndoorDelInsert_Form();
            }
            else if (b.Name == "tsBtn4_CombineS")
            {
                // The shut-off commands act on the indoor units that `_drawP` finds applicable.
                // They redraw on success but do not set `_ModifyFlg`.
                if (_drawP.Engine_ShutOff(_drawP.Search_Applicable_Indoors(), true) == true)
                {
                    DrawPipingForm(false);
                    f_Drawn = true;
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            else if (b.Name == "tsBtn4_ReleaseS")
            {
                if (_drawP.Release_ShutOff(_drawP.Search_Applicable_Indoors()) == true)
                {
                    DrawPipingForm(false);
                    f_Drawn = true;
                }

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }


            // In pipe-length mode after a redraw, the pipe lengths are rebuilt. Outside that mode
            // only relay port numbers and outdoor icon colours are refreshed.
            if (this.checkBox3.Checked & f_Drawn)
            {
                //配管長再計算
                if (updown != 1)
                {
                    // The pipe-length data is rebuilt from the current drawing and indoor units
                    // before the check, so the check sees the edited layout.
                    this.gCF_Piping.MakePipeLengthInfo(this._drawP, this.g_dtViwIndr, this.g_IndrUnit);
                    this.gCF_Piping.Modify_PipeCLength(this.g_dtViwIndr, this.g_IndrUnit);
                    this.gb_PLngthChange = true;
                    if (this.PipeLengthCheckStream())
                    {
                        this._ModifyFlg = true;
                        // `label8` is shown only when the slim-pipe calculation ran and reported
                        // success.
                        if (this.Calc_SlimPiping(true))     //gb_SmallOnAndOff でスリム管施工キット算定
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
                            // When no slim-pipe calculation is made, the follow-up calculation
                            // runs directly.
                            Calcurate_After_PipeLemgth(false);
                            if (selInIndex >= 0)
                            {
                                g_IndrUnit[selInIndex].IsClicked = true;
                            }
                        }
                    }
                }
                else
                {
                    gb_PLngthChange = true;
                    // The check result is taken before `PipeLengthChange` runs, and it decides
                    // whether the follow-up calculation runs.
                    bool check = PipeLengthCheckStream();
                    if (up_or_Down == true)
                        PipeLengthChange(false);
                    if (check)
                    {
                        Calcurate_After_PipeLemgth(false);
                    }
                }
            }
            else if (f_Drawn)
            {
                Check_RbPortNos();
                Reset_Outdoor_IconColor();
            }
        }

        /// <summary>
        /// Handles undo, redo and reset. `_ModifyFlg` is set before the button is identified, so
        /// any click outside pipe-length input marks the data changed.
        /// </summary>
        private void tsBtn2_Click(object sender, EventArgs e)
        {
            if (this._PLfrm.FormStatus)
            {
                return;
            }
            int inIndex = -1;
            bool f_Drawn = false;
            this._ModifyFlg = true;
            ToolStripButton clickedBtn = (ToolStripButton)sender;
            if (clickedBtn.Name == "tsBtn_Undo")
            {
                this.Do_Undo(-1);
                f_Drawn = true;
                // The clicked indoor unit is remembered after undo or redo, so its selection can
                // be restored if no slim-pipe calculation is made.
                inIndex = this._drawP.Get_ClickedIndoorUnit();
            }
            else if (clickedBtn.Name == "tsBtn_Do")
            {
                this.Do_Undo(1);
                f_Drawn = true;
                inIndex = this._drawP.Get_ClickedIndoorUnit();
            }
            else if (clickedBtn.Name == "tsBtn_Reset")
            {
                this.Reset_Narabi();
                // Reset restores the saved connect orders and then resets `_drawP` from its
                // backup.
                this._drawP.BackUp2Prv(false);
                f_Drawn = true;
                Utils._errorIndex = 0;

                //2020/7/3全国対策案件 配管図エラーチェック最新表示
                show_piping_error();
            }
            if (this.checkBox3.Checked & f_Drawn)
            {
                this.gb_PLngthChange = true;
                // Here the check result is not used; `PipeLengthChange` decides whether the
                // slim-pipe step runs.
                this.PipeLengthCheckStream();
                if (this.PipeLengthChange(false))
                {
                    this._ModifyFlg = true;
                    if (this.Calc_SlimPiping(true))     //gb_SmallOnAndOff でスリム管施工キット算定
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
                        if (inIndex >= 0)
                        {
                            g_IndrUnit[inIndex].IsClicked = true;
                        }
                        label8.Visible = false;
                    }
                }
                else
                {
                    // `label8` is hidden whenever the pipe-length change fails.
                    label8.Visible = false;
                }
            }
            else if (f_Drawn)
            {
                Check_RbPortNos();
                Reset_Outdoor_IconColor();
            }
        }

        private void Do_Undo(int pi_Kind)
        {
            // `pi_Kind` is −1 for undo and +1 for redo. The outdoor row is read after the pointer
            // moves, copied into the shared row, and the view order is updated before the redraw.
            this._drawP.HistPointer += pi_Kind;
            DataRow dr = this._drawP.dtRowOutdoor;
            Utils._dtRowOutdoor.ItemArray = dr.ItemArray;
            this._drawP.changeViewOrder();
            this.DrawPipingForm(false);
        }

        /// <summary>
        /// Restores each indoor unit's connect order from the `gdt_Indoor` snapshot. It then
        /// deletes all connection and relay-connection view rows, and the indoor pipe rows above
        /// step 0. Step 1 rows are kept only for the `FNC_HR_TYPE` type. The drawing is rebuilt
        /// only when a list item is selected.
        /// </summary>
        private void Reset_Narabi()
        {
            if (gdt_Indoor == null)
            {
                return;
            }

            foreach (DataRow dr in gdt_Indoor.Rows)
            {
                string index = dr["INDR_Index"].ToString();

                DataRow r = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { index, Utils._Series });
                r["CnectOrder"] = STC_GLB.Cnvrt_int(0, dr["CnectOrder"].ToString());
            }

            if (g_dtViwConnect.Count > 0)
            {
                // Deleted rows drop out of the view, so deleting from the last index down keeps
                // the remaining indexes valid.
                for (int i = g_dtViwConnect.Count - 1; i >= 0; i--)
                {
                    g_dtViwConnect.Delete(i);
                }
            }

            if (g_dtViwRbConnect != null)
            {
                for (int i = g_dtViwRbConnect.Count - 1; i >= 0; i--)
                {
                    g_dtViwRbConnect.Delete(i);
                }
            }

            if (g_dtViwIndrPP.Count > 0)
            {
                for (int i = g_dtViwIndrPP.Count - 1; i >= 0; i--)
                {
                    // Step 0 rows are always kept, and step 1 rows only for the `FNC_HR_TYPE`
                    // type.
                    int n_Danry = STC_GLB.Cnvrt_int(0, g_dtViwIndrPP[i]["Dan"].ToString());
                    if (n_Danry > 1)
                    {
                        g_dtViwIndrPP.Delete(i);
                    }
                    else if (n_Danry == 1 && gi_HrFlag != GLB.FNC_HR_TYPE)
                    {
                        g_dtViwIndrPP.Delete(i);
                    }
                }
            }

            if (g_SelectItem != null)
            {
                // The slimming flag is reset before the pipe units are rebuilt for the selected
                // outdoor unit.
                Reset_SilmingFlag();

                make_IndoorPipeUnit(g_SelectItem.ItemKey, false);

                // Cooling settings on relay units are reset when the drawing does not pass the
                // cooling-only check.
                if (!(_drawP.Check_CoolingOnly()))
                {
                    _drawP.Reset_AllCoolingRb();
                }

                DrawPipingForm(false);
            }
        }

        private void MakeConnectInfo()
        {
            // Runs only after a change, and clears `_ModifyFlg` at the end, so a second call
            // without new edits does nothing.
            if (!_ModifyFlg)
            {
                return;
            }

            if (g_dtViwIndr == null)
            {
                return;
            }

            // Old connect-order, relay-unit and `RyInfo` option rows for this outdoor unit are
            // deleted before being rewritten. This keeps each written row unique per unit and
            // step.
            foreach (DataRow r2 in Utils._dstOutdoor.Tables[GLB.f_DtOutdr_CnectOrder].Select("Outdr_Index = " + g_Outdr_Index))
            {
                r2.Delete();
            }

            if (Utils._dstOutdoor.Tables.Count > GLB.f_DtOutdr_RBUnit)
            {
                foreach (DataRow r2 in Utils._dstOutdoor.Tables[GLB.f_DtOutdr_RBUnit].Select("Outdr_Index = " + g_Outdr_Index))
                {
                    r2.Delete();
                }
            }

            foreach (DataRow r2 in Utils._dtOutdrOption.Select(string.Format("Outdr_Index = {0} And Kind = {1}", g_Outdr_Index, GLB.f_OptNo_RyInfo)))
            {
                r2.Delete();
            }

            // Connection rows take the heat-recovery flag stored for this outdoor unit, while the
            // relay-unit table below uses `gi_HrFlag`.
            int hrFlg = CM.get_HrFlag_dstOutdoor(g_Outdr_Index.ToString());

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {

                // One row is written per step of each indoor unit. For example, a unit with three
                // `DanGrNo` entries gets rows with `Dan` 0, 1 and 2.
                for (int j = 0; j < g_IndrUnit[i].DanGrNo.Count; j++)
                {
                    DataRow dr = Utils._dstOutdoor.Tables[GLB.f_DtOutdr_CnectOrder].NewRow();
                    dr["Outdr_Index"] = g_Outdr_Index;
                    dr["Series"] = Utils._Series;
                    // Connect order is stored 1-based from the unit's 0-based index.
                    dr["CnectOrder"] = g_IndrUnit[i].index + 1;
                    dr["Dan"] = j;
                    dr["DanInfo"] = g_IndrUnit[i].DanGrNo[j];

                    // `HdrInfo` is written only on the unit's header step; every other step gets
                    // 0.
                    if (g_IndrUnit[i].HeaderDan == j)
                    {
                        dr["HdrInfo"] = g_IndrUnit[i].HdrInfo;
                    }
                    else
                    {
                        dr["HdrInfo"] = 0;
                    }

                    if (j < g_IndrUnit[i].SPInfo.Count)
                    {
                        dr["SPInfo"] = g_IndrUnit[i].SPInfo[j];
                    }
                    else
                    {
                        dr["SPInfo"] = 0;
                    }

                    #region コネクトタイプの室内機の分岐数が合わないものを書き込み(弊社コード SPInfo=100)
                    // The overrides are checked in order, at most one applies, and each needs the
                    // current step. First connect-type indoor units get `f_IndrPP_Connect`, then
                    // EV-kit models `f_IndrPP_EVKit`, then a heat-recovery relay unit whose
                    // current step is `j` `f_IndrPP_savedRb`. Otherwise the value from `SPInfo` or
                    // 0 stays.
                    if ((STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)GLB.REFRIGERANT.TYPE_INDOOR_CONNECT
                        || STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)GLB.REFRIGERANT.TYPE_INDOOR_SLIMCONNECT)
                        && j == g_IndrUnit[i].CurrentDan)
                    {
                        dr["SPInfo"] = GLB.f_IndrPP_Connect;
                    }
                    #endregion

                    #region PRC/EVKIT (弊社コード SPInfo=200)
                    else if (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model)
                        && j == g_IndrUnit[i].CurrentDan)
                    {
                        dr["SPInfo"] = GLB.f_IndrPP_EVKit;
                    }
                    #endregion

                    #region RB Unit 選択からの場合のCrntDan書きこみ（弊社コード SPInfo=10）
                    else if (hrFlg == GLB.FNC_HR_TYPE
                        && g_RbUnit != null
                        && g_RbUnit.Length > i
                        && g_RbUnit[i].CurrentDan == j)
                    {
                        dr["SPInfo"] = GLB.f_IndrPP_savedRb;
                    }
                    #endregion

                    #region コネクト配管画面作成情報のComboBox情報登録
                    // Step totals for the combo boxes are written when present, and as 0
                    // otherwise.
                    if (j < g_IndrUnit[i].TtlModelCD.Count)
                    {
                        dr["Sum_INDR_ModelCD_Hor"] = g_IndrUnit[i].TtlModelCD[j].Hol;
                        dr["Sum_INDR_ModelCD_Ver"] = g_IndrUnit[i].TtlModelCD[j].Ver;
                    }
                    else
                    {
                        dr["Sum_INDR_ModelCD_Hor"] = 0;
                        dr["Sum_INDR_ModelCD_Ver"] = 0;
                    }
                    #endregion

                    Utils._dstOutdoor.Tables[GLB.f_DtOutdr_CnectOrder].Rows.Add(dr);
                }

                //ヒートリカバリユニットのDBの書き込み
                if (gi_HrFlag == GLB.FNC_HR_TYPE
                    && g_RbUnit != null)
                {
                    // One relay-unit row is written per indoor position `i`, so `g_RbUnit` must be
                    // at least as long as the indoor view.
                    DataRow dr = Utils._dstOutdoor.Tables[GLB.f_DtOutdr_RBUnit].NewRow();
                    dr["Outdr_Index"] = g_Outdr_Index;
                    dr["Series"] = Utils._Series;
                    dr["CnectOrder"] = g_RbUnit[i].index + 1;
                    dr["RBInfo"] = g_RbUnit[i].RBinfo;
                    dr["NozzleNo"] = g_RbUnit[i].NozzleNo;
                    dr["RB_Mconnect"] = g_RbUnit[i].RB_Mconnect;

                    Utils._dstOutdoor.Tables[GLB.f_DtOutdr_RBUnit].Rows.Add(dr);

                    int chflag = 0;         //ch運転の表示をさせる。利便性の考えと書き込みチェック体制に抜けがあるため。

                    // Only `RBinfo` 1 sets the indoor unit's `CHFlag` to 1; every other value
                    // writes 0.
                    if (g_RbUnit[i].RBinfo == 1)
                    {
                        chflag = 1;
                    }

                    set_CHFlag2Indoor(g_RbUnit[i].index + 1, chflag);
                }
            }
            if (gi_HrFlag == GLB.FNC_HR_TYPE)
            {
                // Relay options are taken from `_drawP` and added as new rows, after the `RyInfo`
                // rows were deleted above.
                gdt_RbOption = _drawP.RbOptiont;
                if (gdt_RbOption != null)
                {
                    foreach (DataRow dr in gdt_RbOption.Rows)
                    {
                        DataRow newRow = Utils._dtOutdrOption.NewRow();
                        newRow.ItemArray = dr.ItemArray;

                        Utils._dtOutdrOption.Rows.Add(newRow);
                    }
                }
            }

            // When pipe-length input is off, this unit's stored pipe-length and pipe-size-error
            // rows are deleted.
            if (!(checkBox3.Checked))       //配管図から形成を中止すると配管長チェックを抹消できるので場合書き直し
            {
                if (Utils._dstOutdoor.Tables.Count > GLB.f_DtOutdr_PipeLength)
                {
                    foreach (DataRow d in Utils._dstOutdoor.Tables[GLB.f_DtOutdr_PipeLength].Select("Outdr_Index = " + g_Outdr_Index))
                    {
                        d.Delete();
                    }
                }

                if (Utils._dstOutdoor.Tables.Count > GLB.f_DtOutdr_PipeSizeErr)
                {
                    foreach (DataRow d in Utils._dstOutdoor.Tables[GLB.f_DtOutdr_PipeSizeErr].Select("Outdr_Index = " + g_Outdr_Index))
                    {
                        d.Delete();
                    }
                }
            }

            // The pressure-sensor kit is updated from a copy of the indoor view after all
            // connection rows are written.
            Update_PressSensorKit(g_dtViwIndr.ToTable());

            _ModifyFlg = false;
        }

        /// <summary>
        /// Sets `CHFlag` on the first indoor view row with the given connect order, then stops. DX
        /// kit types are left unchanged, and nothing happens if no row matches.
        /// </summary>
        private void set_CHFlag2Indoor(int pi_CnectOrder, int pi_CHFlag)
        {
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["CnectOrder"].ToString()) == pi_CnectOrder)
                {
                    if (CM.Is_DxKit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()))
                    {
                        break;
                    }
                    else
                    {
                        g_dtViwIndr[i]["CHFlag"] = pi_CHFlag;
                    }
                    break;
                }
            }
        }

        #endregion
    }
}

/*
 * Handles the piping diagram's user actions for one partial of Piping_Form: picture-box clicks
 * that set pipe and shut-off lengths, check boxes that switch the draw mode, buttons that open,
 * reset or extend the pipe-length work, the error grid that highlights faulty pipes, and toolbar
 * commands that rebuild multi-RB layouts. Most actions follow the same chain: change the data held
 * by the drawer or the outdoor row, rebuild connection info and indoor pipe units, redraw, and
 * rerun PipeLengthCheckStream when checkBox3 is on. Shared state is kept in form fields such as
 * g_DrawMode, gi_UnitKind/gi_UnitIndex/gi_ErrKind and the change flags, so handlers depend on
 * values that earlier handlers left behind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public partial class Piping_Form : Base_Form
    {
        #region [Form Events]
        private void Piping_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The pipe-length form is closed before the undo backup is cleared.
            if (_PLfrm.FormStatus)
            {
                _PLfrm.Hide();
                _PLfrm.Close();
            }

            CM.Clear_UndoBackUpFile();
        }
        public void FormClosingProsess(bool pb_Dispose)
        {
            // The order matters: the protect flag is set on the list view, connection info is
            // rebuilt, and only then is the slim result written to the outdoor row, so the slim
            // step sees the final connections.
            CM.OutdoorProtectFlag(evviren_ListView1);

            MakeConnectInfo();
            CM.Set_SlimSuccess(Utils._dtRowOutdoor);

            if (pb_Dispose)
            {
                Object_GCDispose();
            }
        }
        private void Object_GCDispose()
        {
            // Each unit array is disposed element by element. The drawer and bitmap references are
            // dropped and the picture image is cleared before the forced collection, so those
            // objects can be reclaimed in the same pass.
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    g_IndrUnit[i].Dispose();
                }
            }
            if (g_RbUnit != null)
            {
                for (int i = 0; i < g_RbUnit.Length; i++)
                {
                    g_RbUnit[i].Dispose();
                }
            }
            _drawP = null;
            _bmp = null;

            pictureBox1.Image = null;
            // WaitForPendingFinalizers blocks until finalizers queued by this collection have run.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            indrUnit_sizeChange();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The small-mode flag reaches the drawer even when the change is rejected below, and
            // the rejecting uncheck fires this handler again, which resets the flag.
            if (_drawP != null)
            {
                _drawP.gb_SmallMode = checkBox1.Checked;
            }

            // gb_CheckBox1disable guards against re-entry. Setting checkBox1.Checked = false below
            // raises this handler again; that nested call sees the guard set, skips the resize,
            // and clears the guard. Small mode is refused while checkBox3 is on.
            if (gb_CheckBox1disable == false)
            {
                if (checkBox1.Checked == true && checkBox3.Checked == true)
                {
                    gb_CheckBox1disable = true;
                    checkBox1.Checked = false;
                    return;
                }

                indrUnit_sizeChange();
            }

            gb_CheckBox1disable = false;
        }

        private void indrUnit_sizeChange()
        {
            // An outdoor unit with status 2 (the failure status set by PipeLengthChange) is not
            // redrawn.
            if (STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 2)
            {
                return;
            }

            // The two boxes give the draw mode: box1 and box2 give 3, box1 alone gives 2, box2
            // alone gives 1, neither gives 0. Only mode 0 lets CalcClickArea resolve clicks.
            if (checkBox1.Checked == true)
            {
                // Small mode is refused while the pipe-length form is open. Unchecking raises
                // checkBox1_CheckedChanged, which calls this method again with the box cleared.
                if (_PLfrm.FormStatus)
                {
                    checkBox1.Checked = false;
                    return;
                }
                else if (checkBox2.Checked == true) g_DrawMode = 3;
                else g_DrawMode = 2;
            }
            else if (checkBox2.Checked == true) g_DrawMode = 1;
            else g_DrawMode = 0;

            // The diagram is rebuilt only when the picture box shows the outdoor unit that is
            // currently selected.
            if (g_PbxOutdr_Index == g_Outdr_Index)
            {
                ConvertIndoorUnit();
                DrawPipingForm(false);
                // The length check reruns only in full-size mode 0 with checkBox3 on, because that
                // is the layout the length clicks are mapped to.
                if (checkBox3.Checked == true && g_DrawMode == 0)
                {
                    this.gb_PLngthChange = true;
                    PipeLengthCheckStream();
                }
            }
            // Reselects the current item so the list view stays in step with the redrawn diagram.
            evviren_ListView1.selectItem = g_SelectItem.Index;
        }
        #endregion

        #region [PictureBox Events]
        
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // A double-click also raises MouseUp. pictureBox1_DoubleClick sets this flag, so the
            // MouseUp that follows the double-click is swallowed once.
            if (this.wb_Dblclick == true)
            {
                this.wb_Dblclick = false;
                return;
            }

            if (_PLfrm.FormStatus == false) return;

            if (checkBox3.Checked == true)
            {
                int ClickArea = 0;
                int pi_Idx = 0;
                int dan = 0;

                // The click area is computed before the shut-off test. Besides returning the hit,
                // the calculation updates gi_rmMaxDan (and gi_MaxDan in the non-HR path) as a side
                // effect.
                if (this.gi_HrFlag == 1)
                    ClickArea = CalcClickArea_Hr(e, out pi_Idx, out dan);
                else
                    ClickArea = CalcClickArea(e, out pi_Idx, out dan);

                // A click on a shut-off length label takes priority over a pipe segment. The
                // length typed in the pipe-length form is clamped to at least 0, stored in the
                // drawer, shown in the label rectangle, and saved for this outdoor index, and the
                // method returns.
                ShutOffLenR? determinedLenShutOff = _drawP.deterShutOffLen(e.Location);
                if (determinedLenShutOff != null)
                {
                    double res = UC.CnvertStdLemgth(_PLfrm.txt_Length);

                    if (res < 0) res = 0;

                    _drawP.Update_ShutOffLen(determinedLenShutOff.Value.id, res);
                    _drawP.disp_LenShutOff(determinedLenShutOff.Value.rct, res.ToString());
                    STC_GLB.mgo_Dba.Ins_D_ShutOff(_drawP.gdt_ShutOff, STC_GLB.Cnvrt_int(0, _drawP.OutdrIdx));

                    return;
                }

                if (ClickArea < 0) return;

                _drawP.Set_PipeLength_V2(ClickArea, pi_Idx, dan, _PLfrm.txt_Length, e.X, e.Y);
                // ClickArea 1 means an indoor row. That row index is kept as gi_PSSidx when a PSS
                // kit is needed and its box is ticked.
                if (gb_PSSneed && ClickArea > 0 && _PLfrm.PssKitCkBox.Checked == true)
                { gi_PSSidx = pi_Idx; }
                // gb_Plengthchange and gb_PLngthChange are separate fields that differ only in
                // case, and both are set.
                this.gb_Plengthchange = true;
                pictureBox1.Refresh();

                this.gb_PLngthChange = true;
            }
        }
        /// <summary>
        /// Maps a mouse position in the non-HR diagram to an area code (0 outdoor, 1 indoor, -1
        /// none), a unit index and a dan level. It resolves only when g_DrawMode is 0; in any other
        /// mode the result stays -1.
        /// </summary>
        private int CalcClickArea(MouseEventArgs e, out int pi_Idx, out int pi_dan)
        {
            int ret = -1;
            pi_Idx = 0;
            pi_dan = 0;
            int biasx = _drawP.BiasX;
            int biasy = _drawP.BiasY;

            int pwidth = _drawP.Pwidth; // 실내기 I/O 상단 Width(Length)
            int pheight = _drawP.PHeight;   //실내기별 H/V 필드간 Heigth(Width)
            int obias = _drawP.OutDrBiasY;
            int owidth = _drawP.OutdrWidth;
            int obtwn = _drawP.OutrBitwn;
            int owidthharf = owidth / 2;
            int mbars = _drawP.OutDrBiasX2;
            Point first = _drawP.FstSpPt;
            Point secon = _drawP.SndSpPt;

            int outSptNos = _drawP.OutdrNos;
            // The drawer reports the deepest dan level, and a header adds one more. The
            // incremented value is stored in gi_MaxDan on exit, while gi_rmMaxDan keeps the value
            // before the increment.
            int maxdan = _drawP.getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
            gi_rmMaxDan = maxdan;
            if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
                maxdan++;

            if (g_DrawMode == 0)
            {
                #region 실외기영역
                // Anything left of the first indoor column (biasx - pwidth) is the outdoor area.
                if (e.X < (biasx - pwidth))
                {
                    ret = 0;

                    // With fewer than four outdoor splits the Y bands work like this. For
                    // obias=100, owidth=40 (half 20) and obtwn=60: Y<=120 gives index 1 dan 0,
                    // 120<Y<160 gives index 2 dan 1, 160<Y<=180 gives index 2 dan 0, 180<Y<=240
                    // gives index 3 dan 0, and anything else gives -1.
                    if (outSptNos < 4)
                    {
                        if (e.Y <= (obias + owidthharf))
                        {
                            pi_Idx = 1;
                            pi_dan = 0;
                        }
                        else if ((obias + owidthharf) < e.Y && e.Y < (obias + owidthharf + (obtwn - owidthharf)))
                        {
                            pi_Idx = 2;
                            pi_dan = 1;
                        }
                        else if ((obias + owidthharf + (obtwn - owidthharf)) < e.Y && e.Y <= (obias + owidthharf + obtwn))
                        {
                            pi_Idx = 2;
                            pi_dan = 0;
                        }
                        else if ((obias + owidthharf + obtwn) < e.Y && e.Y <= (obias + owidthharf + (obtwn * 2)))
                        {
                            pi_Idx = 3;
                            pi_dan = 0;
                        }
                        else
                        {
                            pi_Idx = -1;
                            pi_dan = -1;
                            ret = -1;
                        }
                    }
                    else
                    {
                        // With four or more splits the area is split on X by the first and second
                        // split points. Left of the first, four Y bands give indexes 1 to 4 at dan
                        // 0. Between the first and second, only indexes 1 and 3 at dan 2 are
                        // recognised. Right of the second gives nothing.
                        if (e.X < first.X)
                        {
                            if (e.Y <= (obias + owidthharf))
                            {
                                pi_Idx = 1;
                                pi_dan = 0;
                            }
                            else if ((obias + owidthharf + (obtwn - owidthharf)) < e.Y && e.Y <= (obias + owidthharf + obtwn))
                            {
                                pi_Idx = 2;
                                pi_dan = 0;
                            }
                            else if ((obias + owidthharf + obtwn) < e.Y && e.Y <= (obias + owidthharf + (obtwn * 2)))
                            {
                                pi_Idx = 3;
                                pi_dan = 0;
                            }
                            else if ((obias + owidthharf + (obtwn * 2)) < e.Y && e.Y <= (obias + owidthharf + (obtwn * 3)))
                            {
                                pi_Idx = 4;
                                pi_dan = 0;
                            }
                            else
                            {
                                pi_Idx = -1;
                                pi_dan = -1;
                                ret = -1;
                            }
                        }
                        else if (e.X < secon.X)
                        {
                            // A Y that falls between these two bands keeps index 0, dan 0 and area
                            // 0.
                            if (e.Y <= (obias + owidthharf))
                            {
                                pi_Idx = 1;
                                pi_dan = 2;
                            }
                            else if (e.Y > (obias + obtwn) && e.Y <= (obias + (obtwn * 2)))
                            {
                                pi_Idx = 3;
                                pi_dan = 2;
                            }
                        }
                        else
                        {
                            pi_Idx = -1;
                            pi_dan = -1;
                            ret = -1;
                        }
                    }
                }
                #endregion 실외기영역
                #region 실내기영역
                else
                {
                    ret = 1;
                    // Turns Y into a 0-based row. With biasy=200 and pheight=50, Y=230 gives
                    // ceil(80/50)=2, and minus 1 that is row 1. Y in (150,200] gives row 0.
                    pi_Idx = (int)Math.Ceiling((double)(e.Y - (biasy - pheight)) / pheight);
                    pi_Idx = pi_Idx - 1;
                    // Rows 0 to g_dtViwIndr.Count are accepted, so one row past the last indoor
                    // unit still counts as a hit.
                    if (pi_Idx < 0 || pi_Idx >= g_dtViwIndr.Count + 1)
                    {
                        pi_Idx = -1;
                        ret = -1;
                    }
                }
                #endregion 실내기영역
            }

            gi_MaxDan = maxdan;
            return ret;
        }

        /// <summary>
        /// The HR counterpart of CalcClickArea. The dan depth is the sum of the left and right
        /// counts from Hr_getMaxDan, and one is added for each side that has a header. Any
        /// exception makes the result -1.
        /// </summary>
        private int CalcClickArea_Hr(MouseEventArgs e, out int pi_Idx, out int pi_dan)
        {
            int ret = -1;
            pi_Idx = 0;
            pi_dan = 0;
            int biasx = _drawP.BiasX;
            int biasy = _drawP.BiasY;

            int pwidth = _drawP.Pwidth;
            int pheight = _drawP.PHeight;
            int rbwidth = _drawP.Rbwidth;
            int obias = _drawP.OutDrBiasY;
            int owidth = _drawP.OutdrWidth;
            int obtwn = _drawP.OutrBitwn;
            int owidthharf = owidth / 2;

            try
            {
                int maxdan = 0;
                int[] dans = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
                maxdan = dans[0] + dans[1];
                // gi_rmMaxDan receives the sum before the header increments. Unlike CalcClickArea,
                // this path does not set gi_MaxDan.
                gi_rmMaxDan = maxdan;
                int[] wmaxdan = new int[] { dans[0], dans[1] };
                int lmaxdan = dans[0];
                int rmaxdan = dans[1];
                bool[] hasHdr = new bool[2];
                if (_drawP.Hr_HasHeader(g_IndrUnit[0], g_dtViwIndr.Count, out hasHdr))
                {
                    if (hasHdr[0]) dans[0]++;
                    if (hasHdr[1]) dans[1]++;
                    maxdan = dans[0] + dans[1];
                }

                if (g_DrawMode == 0)
                {
                    #region 실외기영역
                    if (e.X < (biasx - pwidth))
                    {
                        ret = 0;

                        // These are the same outdoor Y bands as the fewer-than-four-splits case in
                        // CalcClickArea.
                        if (e.Y <= (obias + owidthharf))
                        {
                            pi_Idx = 1;
                            pi_dan = 0;
                        }
                        else if ((obias + owidthharf) < e.Y && e.Y < (obias + owidthharf + (obtwn - owidthharf)))
                        {
                            pi_Idx = 2;
                            pi_dan = 1;
                        }
                        else if ((obias + owidthharf + (obtwn - owidthharf)) < e.Y && e.Y <= (obias + owidthharf + obtwn))
                        {
                            pi_Idx = 2;
                            pi_dan = 0;
                        }
                        else if ((obias + owidthharf + obtwn) < e.Y && e.Y <= (obias + owidthharf + (obtwn * 2)))
                        {
                            pi_Idx = 3;
                            pi_dan = 0;
                        }
                        else
                        {
                            pi_Idx = -1;
                            pi_dan = -1;
                            ret = -1;
                        }
                    }
                    #endregion 실외기영역
                    #region 실내기영역
                    else
                    {
                        ret = 1;
                        pi_Idx = (int)Math.Ceiling((double)(e.Y - (biasy - pheight)) / pheight);
                        pi_Idx = pi_Idx - 1;
                        // The row range is checked only when the left side has dan levels. When
                        // dans[0] is 0, any computed row, including a negative one, is returned
                        // with area 1.
                        if (dans[0] != 0)
                        {
                            if (pi_Idx < 0 || pi_Idx >= g_dtViwIndr.Count)
                            {
                                pi_Idx = -1;
                                ret = -1;
                            }
                        }
                    }
                    #endregion 실내기영역
                }
            }
            catch
            {
                ret = -1;
            }
            return ret;
        }
        #endregion

        #region [Button Events]
        private void button1_Click(object sender, EventArgs e)
        {
            // Both draw-mode boxes are cleared first so indrUnit_sizeChange returns to mode 0, the
            // only mode CalcClickArea maps, before the pipe-length form opens.
            checkBox1.Checked = false;
            checkBox2.Checked = false;

            PipeLengthFormControl(true);
        }

        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            // A checked list item blocks opening the pipe-length form by double-click.
            if (g_SelectItem.Checked == true) return;

            if (checkBox3.Checked == true && _PLfrm.FormStatus == false)
            {
                this.wb_Dblclick = true;

                checkBox1.Checked = false;
                checkBox2.Checked = false;

                PipeLengthFormControl(true);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The reset runs only after the user confirms the dialog.
            if (Utils.ShowYesDialog(MessageType.ResetPipeLength) == DialogResult.Yes)
            {
                Rest_PipeLength();
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Disp_SlimPipe_Form();
        }

        private void Rest_PipeLength()
        {
            if (g_dtViwIndrPP.Count > 0)
            {
                // Rows are deleted from the last to the first so the indexes still to be visited
                // stay valid while the view shrinks.
                for (int i = g_dtViwIndrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwIndrPP.Delete(i);
                }
            }

            if (g_dtViwOutdrPP.Count > 0)
            {
                for (int i = g_dtViwOutdrPP.Count - 1; i >= 0; i--)
                {
                    g_dtViwOutdrPP.Delete(i);
                }
            }

            // The actual pipe length is set back to zero on the outdoor row, on the matching
            // outdoor unit and in the drawer.
            set_realActPLength(0);
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // Each unit rereads its lengths from the now-empty pipe view using its 1-based
                // position (i + 1).
                g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);

                if (CM.Is_External_DxKit_Type(g_IndrUnit[i].INDR_Type))
                {
                    List<string> extDxKitL = g_IndrUnit[i].PipeDXLength;

                    // The list's entries are blanked in place and the list is assigned back, so
                    // the unit's setter receives the cleared values.
                    if (extDxKitL.Count > 0)
                    {
                        for (int ii = 0; ii < extDxKitL.Count; ii++)
                            extDxKitL[ii] = "";

                        g_IndrUnit[i].PipeDXLength = extDxKitL;
                    }
                }
            }
            _drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);

            // Redrawn with true, unlike the false used elsewhere in this file, and then the length
            // check is rerun on the cleared data.
            DrawPipingForm(true);

            this.gb_PLngthChange = true;
            PipeLengthCheckStream();
        }

        /// <summary>
        /// Reloads pipe-length errors and returns how many there are. With errors, the grid is
        /// filled and bound and the panel is toggled off then on. With none, the panel is hidden
        /// and any highlighted pipe is redrawn in blue, with gi_UnitKind reset to 0.
        /// </summary>
        private int disp_PPErrorGrid()
        {
            gdt_PPError = STC_GLB.mgo_Dba.get_PipeLengthError();
            int piCnt = gdt_PPError.Rows.Count;

            if (piCnt > 0)
            {
                gCF_Piping.Set_PPErrorGrid(gdt_PPError, this.g_IndrUnit, this.g_RbUnit);
                dg_Error.DataSource = gdt_PPError;
                gCF_Piping.ErrorPanelCntrol(false);

                gCF_Piping.ErrorPanelCntrol(true);
            }
            else
            {
                gCF_Piping.ErrorPanelCntrol(false);

                if (gi_UnitKind > 0)
                {
                    Pen penA = new Pen(Color.Blue, 3);
                    drow_ErrPipe(penA);
                    gi_UnitKind = 0;
                }
            }

            return piCnt;
        }

        private void dg_Error_SelectionChanged(object sender, EventArgs e)
        {
            // Selection changes are ignored while checkBox2 is on.
            if (checkBox2.Checked) return;

            // The highlight left by the previous selection is undone first. Kinds 20 and 40 redraw
            // shut-offs without the error mark, kind 30 clears DispError on every RB unit, and any
            // other positive kind redraws the pipe in blue.
            if (gi_UnitKind == 20)
            {
                draw_ErrSO(false);
            }
            else if (gi_UnitKind == 30)
            {
                foreach (RBPipeUnit item in g_RbUnit) { item.DispError = false; }
            }
            else if (gi_UnitKind == 40)
            {
                draw_ErrSO_BuildinOU(false);
            }
            else if (gi_UnitKind > 0)
            {
                Pen penA = new Pen(Color.Blue, 3);
                drow_ErrPipe(penA);
                gi_UnitKind = 0;
            }

            if (dg_Error.SelectedRows.Count > 0)
            {
                // Kind, index and error code are read from the selected row into fields that
                // drow_ErrPipe and draw_ErrSO read afterwards.
                gi_UnitKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitKind"].Value.ToString());
                gi_UnitIndex = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["UnitIndex"].Value.ToString());
                gi_ErrKind = STC_GLB.Cnvrt_int(0, dg_Error.SelectedRows[0].Cells["ErrKind"].Value.ToString());

                if (gi_UnitKind == 20)
                {
                    draw_ErrSO(true);
                }
                else if (gi_UnitKind == 30)
                {
                    // The RB unit's current dan picks the indoor unit's group number, which is
                    // 1-based. For example, DanGrNo[dan] = 3 flags g_RbUnit[2]. The method then
                    // returns without a repaint.
                    int dan = g_RbUnit[gi_UnitIndex].CurrentDan;
                    int sptIdx = g_IndrUnit[gi_UnitIndex].DanGrNo[dan] - 1;
                    g_RbUnit[sptIdx].DispError = true;
                    return;
                }
                else
                {
                    if (gi_UnitKind == 40)
                        draw_ErrSO_BuildinOU(true);
                    else
                    {
                        // A negative unit index has no pipe to highlight.
                        if (gi_UnitIndex < 0) return;
                        Pen penA = new Pen(Color.Orange, 3);
                        drow_ErrPipe(penA);
                    }
                }
            }

        }

        /// <summary>
        /// Draws the pipe tied to the current error fields with the given pen: orange to highlight,
        /// blue to clear. Kinds 20 and 40 are left to the shut-off drawers.
        /// </summary>
        private void drow_ErrPipe(Pen p_pen)
        {
            int _position = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int _splitCount = DA.Get_Outdoor_CompositionNumber(Utils._dtRowOutdoor["Outdr_Model"].ToString());

            if (gi_UnitKind == 20) return;
            else if (gi_UnitKind == 40) return;
            else if (gi_UnitKind == 2)
            {
                // For error kind 5 the unit index becomes a negative segment code: 1 gives -1, 2
                // gives -2 on a three-split outdoor unit and 1 otherwise, 3 gives -3, and any
                // other index gives -4 only on a four-split unit.
                if (gi_ErrKind == 5)
                {
                    if (gi_UnitIndex == 1)
                        _drawP.Draw_EachOutdoorPiping(p_pen, -1, _position);
                    else if (gi_UnitIndex == 2)
                    {
                        if (_splitCount == 3)
                            _drawP.Draw_EachOutdoorPiping(p_pen, -2, _position);
                        else
                            _drawP.Draw_EachOutdoorPiping(p_pen, 1, _position);
                    }
                    else if (gi_UnitIndex == 3)
                        _drawP.Draw_EachOutdoorPiping(p_pen, -3, _position);
                    else
                    {
                        if (_splitCount == 4)
                            _drawP.Draw_EachOutdoorPiping(p_pen, -4, _position);
                    }
                }
                else
                {
                    // Other outdoor errors draw segment unitIndex - 1 only when the index is
                    // within the split count. For example, error 6 on a four-split unit with index
                    // 2 draws segments 1 and -50, and with index 1 it draws -1 and -50 instead of
                    // 0.
                    if (_splitCount >= gi_UnitIndex)
                    {
                        if (gi_ErrKind == 6 && _splitCount == 4 && gi_UnitIndex == 1)
                        {
                            _drawP.Draw_EachOutdoorPiping(p_pen, -1, _position);
                            _drawP.Draw_EachOutdoorPiping(p_pen, -50, _position);
                        }
                        else
                        {
                            _drawP.Draw_EachOutdoorPiping(p_pen, gi_UnitIndex - 1, _position);
                            if (gi_ErrKind == 6 && _splitCount == 4 && gi_UnitIndex == 2)
                                _drawP.Draw_EachOutdoorPiping(p_pen, -50, _position);
                        }
                    }
                }
            }
            else
            {
                // Indoor errors use the HR or the V2 drawer depending on gi_HrFlag. Their out
                // values are not used here.
                if (gi_HrFlag == 1)
                {
                    int[] combDrawInfo;
                    _drawP.Draw_EachIndoorPiping_Hr(p_pen, gi_UnitIndex, true, false, out combDrawInfo);
                }
                else
                {
                    double idPos = 0;
                    double odPos = 0;
                    _drawP.Draw_EachIndoorPiping_V2(p_pen, gi_UnitIndex, true, false, out idPos, out odPos);
                }

                // Error kinds 3 and 8 also redraw outdoor segment 0.
                if (gi_ErrKind == 3 || gi_ErrKind == 8)
                    _drawP.Draw_EachOutdoorPiping(p_pen, 0, _position);
            }

            pictureBox1.Refresh();
        }

        /// <summary>
        /// Marks or clears the shut-off valve tied to gi_UnitIndex. Index 0 is the outdoor
        /// shut-off. Other indexes are looked up in the drawer's R32 option rows by INDR_Index, and
        /// only the first row that can be drawn is used.
        /// </summary>
        private void draw_ErrSO(bool pb_err)
        {
            if (_drawP.gdt_R32Option.Rows == null) return;

            if (gi_UnitIndex == 0)
                _drawP.draw_ShutOffO(pb_err);
            else
            {
                for (int i = 0; i < _drawP.gdt_R32Option.Rows.Count; i++)
                {
                    if (_drawP.gdt_R32Option.Rows[i]["INDR_Index"].ToString() == gi_UnitIndex.ToString())
                    {
                        int rw = STC_GLB.Cnvrt_int(0, _drawP.gdt_R32Option.Rows[i]["ro"].ToString());
                        int cl = STC_GLB.Cnvrt_int(0, _drawP.gdt_R32Option.Rows[i]["co"].ToString());

                        // A stored position of (0,0) means no position is stored, so the drawer is
                        // asked for one. A row it cannot place is skipped.
                        if (rw == 0 && cl == 0)
                        {
                            if (_drawP.GetShutOffD(gi_UnitIndex.ToString(), out rw, out cl) == false) continue;
                        }

                        // Header cells and non-vertical cells get a horizontal valve. When the row
                        // lacks a stored ro or co and the diagram has a header, the column is
                        // shifted by one to count the header column.
                        if (_drawP.isHeader(rw, cl) == true || _drawP.IsVer(rw, cl) == false)
                        {
                            if (!(_drawP.gdt_R32Option.Rows[i]["ro"].ToString() != string.Empty && _drawP.gdt_R32Option.Rows[i]["co"].ToString() != string.Empty))
                            {
                                if (_drawP.HasHeader(g_IndrUnit[0], g_dtViwIndr.Count))
                                    cl++;
                            }

                            // The last argument is the inverse of pb_err, so marking the error and
                            // clearing it take opposite flags.
                            _drawP.draw_ShutOffH(cl, rw, true, (!pb_err));
                            break;
                        }
                        else
                        {
                            _drawP.draw_ShutOffV(cl, rw, true, (!pb_err));
                            break;
                        }
                    }
                }
            }

            pictureBox1.Refresh();
        }

        private void DebugPrint()
        {
            // Writes each indoor unit's DanGrNo list to the console, one line per unit.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                for (int j = 0, max = g_IndrUnit[i].DanGrNo.Count; j < max; j++)
                {
                    Console.Write("{0}, ", g_IndrUnit[i].DanGrNo[j]);
                }
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Stores the maximum actual length in three places: the outdoor row, the outdoor unit
        /// found by Outdr_Index, and the drawer.
        /// </summary>
        private void set_realActPLength(double pd_MxLngth)
        {
            Utils._dtRowOutdoor["realActPLength"] = pd_MxLngth;
            CM.set_realActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(), pd_MxLngth);
            gCF_Piping.set_drawP_ActPLength(_drawP);
        }
        #endregion

        #region [Focal Method]
        /// <summary>
        /// Applies a changed actual pipe length. This happens only when an error table is loaded,
        /// it has no rows and checkBox3 is on. Returns true when the outdoor unit accepts the
        /// length, and on refusal marks the outdoor unit with status 2.
        /// </summary>
        private bool PipeLengthChange(bool same_data = false)
        {
            bool ret = false;
            if (gdt_PPError != null)
            {
                if (gdt_PPError.Rows.Count == 0 && checkBox3.Checked)
                {
                    if (gCF_Piping.ActualPipeLengthModified_Unit(0, ref Utils._dtRowOutdoor) >= 0)
                    {
                        lbl_ActPLengthAct.ForeColor = Color.Blue;
                        this.set_stsMessage = "";
                        gs_ActPLength = Utils._dtRowOutdoor["realActPLength"].ToString();

                        ret = true;
                        // 2nd OutdrPipeDia
                        double length2nd = Get_fromOutdoor2SP();
                        CM.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(),
                            length2nd);
                        bool isPipeDiaChanged = STC_GLB.mgo_Dba.Ischange_PipeDiaSize_B(Utils._Series,
                            STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString()));
                        if (isPipeDiaChanged)
                        {
                            evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
                        }
                        else if (gi_V3Flag == 2)
                        {
                            evviren_ListView1_AfterItemeSelectd(evviren_ListView1, null);
                        }

                        _ModifyFlg = true;
                        // Connection info is rebuilt before the indoor pipe units, because
                        // make_IndoorPipeUnit builds the units for the current outdoor index.
                        MakeConnectInfo();
                        make_IndoorPipeUnit(g_Outdr_Index.ToString(), same_data);
                        DrawPipingForm(false);

                        this.gb_PLngthChange = true;
                        // The status is set back to 0 only when the length check passes. The RB
                        // port and icon checks run either way.
                        if (PipeLengthCheckStream())
                        {
                            Utils._dtRowOutdoor["Outdr_Status"] = 0;
                            setStatusOfOutdoorInfo(0);
                        }

                        Check_RbPortNos();
                        Reset_Outdoor_IconColor();
                    }
                    else
                    {
                        lbl_ActPLengthAct.ForeColor = Color.Red;
                        this.set_stsMessage = STC_GLB.mgo_Dba.Get_Language(1033);
                        // Status 2 blocks later work on this outdoor unit: indrUnit_sizeChange
                        // returns early, and Edit and unit move require status "0".
                        Utils._dtRowOutdoor["Outdr_Status"] = 2;
                        setStatusOfOutdoorInfo(2);
                    }
                }
            }
            return ret;
        }
        #endregion

        #region [Multi RB]
        /// <summary>
        /// Shared rebuild after an RB change: marks the data modified, rebuilds connection info,
        /// and rebuilds the indoor pipe units without same_data.
        /// </summary>
        private void resetAction()
        {
            _ModifyFlg = true;
            MakeConnectInfo();
            // 인덱스 출력 방식에 따른 idx 셋팅
            make_IndoorPipeUnit(g_Outdr_Index.ToString(), false);
        }

        private void tsBtn3_Click(object sender, EventArgs e)
        {
            // Toolbar actions are ignored while the pipe-length form is open.
            if (_PLfrm.FormStatus) return;

            bool isDoPipeLengthChange = false;
            bool isJobSuccess = false;

            // The error index is cleared so show_piping_error reports only errors raised by this
            // action.
            Utils._errorIndex = 0;

            switch (((ToolStripButton)sender).Name)
            {
                case "tsBtn3_RB1":
                    if (_drawP.Engine_RbSingle()) { DrawPipingForm(false); _ModifyFlg = true; isJobSuccess = true; }
                    break;

                case "tsBtn3_RB4":
                    #region
                    RadioButton_Form rbForm = new RadioButton_Form(0);
                    rbForm.DrawPiping = _drawP;

                    if (DialogResult.OK == rbForm.ShowDialog())
                    {
                        // Four ports without merge support use Engine_RbMulti. Four, eight or
                        // twelve ports otherwise use Engine_RbMulti8. Any other port count changes
                        // nothing.
                        int mergingPortNos = rbForm.PortNos;

                        if (mergingPortNos == 4 && rbForm.SupportedPortMerge == false)
                        {
                            if (_drawP.Engine_RbMulti(null))
                            {
                                // 인덱스 출력 방식에 따른 idx 셋팅
                                Setting_IndoorImagel_Again();
                                resetAction();

                                DrawPipingForm(false);
                                _ModifyFlg = true; isJobSuccess = true;
                            }
                        }
                        else if (mergingPortNos == 4 || mergingPortNos == 8 || mergingPortNos == 12)
                        {
                            if (_drawP.Engine_RbMulti8(mergingPortNos, null))
                            {
                                // 인덱스 출력 방식에 따른 idx 셋팅
                                Setting_IndoorImagel_Again();
                                resetAction();

                                DrawPipingForm(false);
                                _ModifyFlg = true; isJobSuccess = true;
                            }
                        }
                    }
                    #endregion
                    break;

                case "tsBtn3_Edit":
                    if (Utils._dtRowOutdoor["Outdr_Status"].ToString() != "0") return;
                    if (_drawP.Engine_EditRbMulti())
                    {
                        // After an edit the drawer's indoor unit array replaces the form's, before
                        // images and pipe units are rebuilt from it.
                        g_IndrUnit = _drawP.IndoorUnits;

                        // 인덱스 출력 방식에 따른 idx 셋팅
                        Setting_IndoorImagel_Again();
                        resetAction();

                        DrawPipingForm(false);
                        _ModifyFlg = true; isJobSuccess = true;
                    }
                    break;

                case "tsBtn3_Joint":
                    if (_drawP.Engine_JoinRbMulti()) { DrawPipingForm(false); _ModifyFlg = true; isJobSuccess = true; }
                    break;

                case "tsBtn3_Release":
                    if (_drawP.Engine_RbRelease())
                    {
                        // 인덱스 출력 방식에 따른 idx 셋팅
                        resetAction();

                        DrawPipingForm(false);
                        _ModifyFlg = true; isJobSuccess = true;
                    }
                    break;
            }

            this.show_piping_error();
            // & evaluates both operands. The length check and the follow-up calculation run only
            // for a successful action with checkBox3 on.
            if (checkBox3.Checked & isJobSuccess)
            {
                this.gb_PLngthChange = true;
                bool isLengCalled = this.PipeLengthCheckStream();
                if (isDoPipeLengthChange)
                    PipeLengthChange();
                if (isLengCalled)
                    Calcurate_After_PipeLemgth(true);
            }

            // Port and icon checks run after every action that passes the early returns, whether
            // it succeeded or not.
            Check_RbPortNos();
            Reset_Outdoor_IconColor();
        }

        /// <summary>
        /// Reports whether the connection layout still has its initial shape. A null unit array
        /// counts as initial. Without HR, each unit needs exactly one group number equal to 1. With
        /// HR, each unit needs two entries with the first equal to 1, and any RB unit needs RBinfo
        /// 0.
        /// </summary>
        private bool IsInitialiStatusofConnectInfo()
        {
            if (g_IndrUnit == null) return true;

            bool ret = true;
            if (gi_HrFlag == 1) // tree, area
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].DanGrNo.Count != 2)
                    { ret = false; break; }

                    if (g_IndrUnit[i].DanGrNo[0] != 1)
                    { ret = false; break; }

                    // The second HR entry fails only when all three hold: it differs from i + 1,
                    // the unit's current dan is not 1, and an RB unit exists whose current dan is
                    // not 1. For example, unit i=2 with [1,3] passes.
                    if (g_IndrUnit[i].DanGrNo[1] != i + 1 && g_IndrUnit[i].CurrentDan != 1 && g_RbUnit != null && g_RbUnit[i].CurrentDan != 1)
                    { ret = false; break; }

                    if (g_RbUnit != null && g_RbUnit[i].RBinfo != 0)
                    { ret = false; break; }
                }
            }
            else
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].DanGrNo.Count != 1)
                    { ret = false; break; }

                    if (g_IndrUnit[i].DanGrNo[0] != 1)
                    { ret = false; break; }
                }
            }

            return ret;
        }

        /// <summary>
        /// Checks four-nozzle multi-RB units that have RBinfo 2 and no port merge. It returns -1
        /// when none is flagged, -9999 when the indoor units cannot be allocated, or the index of a
        /// unit whose nozzle capacity is over the limit. Later units overwrite earlier results, so
        /// the value comes from the last unit that set one.
        /// </summary>
        private int Rb4NozzleCapaCheck(string ps_Outdr_Type, int pi_Shut_Off_Valve_Flag)
        {
            int pi_Ret = -1;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i].RBinfo == 2 && !g_RbUnit[i].SupportedPortMerge)
                {
                    DataTable tmpforboth;
                    List<double> capaListAdd = _drawP.Make_IndoorCapacity_List(g_IndrUnit[i], g_RbUnit[i].CurrentDan, out tmpforboth);
                    int indoorboth_cnt = CM.Count_MultiRb_RealIndoorNos(this.gi_HrFlag, 1, tmpforboth);
                    bool confirmCondition = false;
                    // Mixed tables, where some but not all rows count as real indoor units, are
                    // checked as a three-port allocation with future units.
                    if (indoorboth_cnt > 0 && indoorboth_cnt != tmpforboth.Rows.Count)
                        confirmCondition = true;

                    bool return_val = false;
                    if (confirmCondition)
                    {
                        int portNos = 3;
                        DataTable TempRbTableOnly = _drawP.Make_SupplyRealIndoor(ref tmpforboth, portNos);
                        return_val = CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, ps_Outdr_Type
                            , TempRbTableOnly, tmpforboth, portNos, pi_Shut_Off_Valve_Flag);
                    }
                    else
                        return_val = CM.Can_Allocate_Indoors2MultiRb(Utils._Series, ps_Outdr_Type, capaListAdd, tmpforboth, pi_Shut_Off_Valve_Flag);

                    if (return_val)
                    {
                        double[] nozzleCapa = _drawP.get_RbMulti_eachNozzleCapa(i);
                        double[] maxCapa_45 = STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4, pi_Shut_Off_Valve_Flag);

                        maxCapa_45[0] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, maxCapa_45[0]);
                        maxCapa_45[1] = UC.formatstdDegitDouble(enm_Preference.enm_Capacity, maxCapa_45[1]);

                        // Each of the four nozzle capacities is compared with the second formatted
                        // maximum. The first one above it marks the RB unit clicked and stops that
                        // unit's loop.
                        for (int j = 0; j < 4; j++)
                        {
                            if (nozzleCapa[j] > maxCapa_45[1])
                            {
                                g_RbUnit[i].IsClicked = true;
                                pi_Ret = i;
                                break;
                            }
                        }
                    }
                    else
                        pi_Ret = -9999;
                }
            }

            return pi_Ret;
        }

        private void show_piping_error()
        {
            string _Text = "";
            // An index of 0 yields an empty message, which clears the status text. Message 594 is
            // formatted with the RB port limit.
            if (Utils._errorIndex > 0)
            {
                _Text = STC_GLB.mgo_Dba.Get_Language(Utils._errorIndex);
                if (Utils._errorIndex == 594) _Text = string.Format(_Text, Utils._RbvcntPortLimit);
            }
            this.set_stsMessage = _Text;
        }
        #endregion

        #region [Slim Type]
        private void Disp_SlimPipe_Form()
        {
            if (gdt_Indoor == null) return;

            SlimPipe_Form frm = new SlimPipe_Form();
            // The dialog gets a detached row holding the outdoor values and a copy of the indoor
            // table, so it works on copies and not on the form's row and table.
            DataRow in_row = Utils._dtRowOutdoor.Table.NewRow();
            in_row.ItemArray = Utils._dtRowOutdoor.ItemArray;
            frm.dtRowOutoor = in_row;
            frm.dtIndoor = gdt_Indoor.Copy();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
        }
        #endregion

        #region[Header Method]
        private void Check_Header_Rb_Capacity()
        {
            _ModifyFlg = true;
            // Connection info is rebuilt first so the indoor table handed to the capacity change
            // reflects the current connections.
            MakeConnectInfo();
            DataTable indrUnit = g_dtViwIndr.ToTable();
            UnitCapaChange_Piping ucClass = new UnitCapaChange_Piping();
            ucClass.dtRowOutoor = Utils._dtRowOutdoor;
            ucClass.dtIndoor = indrUnit;
            ucClass.Get_ConnectionIndoor();

            // The diagram is rebuilt and rechecked only when the capacity change altered
            // something. The nozzle capacity check runs in either case.
            if (ucClass.Do_UnitCapaChange_Piping())
            {
                make_IndoorPipeUnit(g_Outdr_Index.ToString());
                DrawPipingForm(false);
                this.gb_PLngthChange = true;
                PipeLengthCheckStream();
            }

            Check_RBMulch_NozzleCapa();
        }
        #endregion Header Method _ END

        #region 냉매량 Error 체크
        private bool Is_Only_RefrigentErr()
        {
            bool ret = false;
            DataTable dtErr = STC_GLB.mgo_Dba.get_PipeLengthError();
            // True only when exactly one error row exists and its ErrKind is 7.
            if (dtErr.Rows.Count == 1)
            {
                if (STC_GLB.Cnvrt_int(0, dtErr.Rows[0]["ErrKind"].ToString()) == 7)
                {
                    ret = true;
                }
            }
            return ret;
        }
        #endregion 냉매량 Error 체크

        #region [Unit Move Method]
        private void Open_IndoorMove_Form()
        {
            // Units can be moved only while the outdoor status is "0".
            if (Utils._dtRowOutdoor["Outdr_Status"].ToString() != "0") return;

            // Connection info is saved before the move form opens, so it sees the current
            // connections.
            MakeConnectInfo();
            ListViewItemEx sItem = evviren_ListView1.selectedItemData;
            if (sItem == null) return;

            int outdr_Index = STC_GLB.Cnvrt_int(0, sItem.ItemKey);
            IndoorMove_Form frm = new IndoorMove_Form();
            frm.OutdoorIndex = outdr_Index;
            frm.StartPosition = FormStartPosition.CenterParent;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // On OK the form and the diagram image are released and a collection is forced
                // before the press-sensor-kit cleanup and the post-move rebuild for the current
                // outdoor index.
                frm.Dispose();

                pictureBox1.Image = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();

                AfterDel_Treat_PressSensorKit(g_Outdr_Index);
                After_Modify_Move_Unit();
            }
            else frm.Dispose();
        }
        #endregion
    }
}

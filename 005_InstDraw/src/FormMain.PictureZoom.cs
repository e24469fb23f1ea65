/*
 * Builds a stack of picture boxes, one per category tab, sized from the paper size, orientation
 * and resolution chosen in the preference radio buttons, then scaled by the zoom factor. Zoom can
 * change from the up and down buttons, the zoom combo box (selection, Enter key or validation) or
 * Ctrl plus the mouse wheel; each path stores the new factor in Common.gd_Zoom, and most of them
 * redraw. A background image, or a single-page PDF converted to an image, is drawn into the shared
 * layer bitmap Common._bmp_Layer and shown on the chosen layer's picture box. The floating
 * navigation window is refreshed whenever the panel scrolls, resizes or gets new content. The
 * close handler disposes the child forms, writes drawing data and preferences back, and finally
 * runs the design simulator.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using ClosedXML.Excel;
using Ionic.Zip;

using GalraTra;
using iTextSharp;

using Inst_Draw.Module;
using Pdf2Image;

using static Inst_Draw.Module.Utils;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw
{
    public partial class FormMain : Form
    {
        #region 描画部品
        /// <summary>
        ///   ピクチャーボックス初期化
        /// </summary>
        private void initializePicturebox(bool bNew)
        {
             // With bNew the array gets one slot per tab page; without it the existing boxes are
             // only resized, so a call with false needs an earlier call with true.
             if (bNew) pictureBoxDraw = new PictureBox[this.tabControl_Category.TabPages.Count];
            int iPW, iPH;
            // The size comes from the radio buttons, not from the Common preference values, so
            // setPreferenceRadioButton must have run first.
            getPreferencePicture(out iPW, out iPH);
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            // Paper pixels times zoom, e.g. 2339 px at zoom 0.5 gives Convert.ToInt32(1169.5),
            // which rounds to the even value 1170.
            pictureBox1.Width = Convert.ToInt32(iPW * Common.gd_Zoom);
            pictureBox1.Height = Convert.ToInt32(iPH * Common.gd_Zoom);
            PictureBox PIC = null;
            for (int iPic = 0; iPic < this.tabControl_Category.TabPages.Count; iPic++)
            {
                if (bNew)
                {
                    // Layer 0 is the designer's pictureBox1; every further layer is created here
                    // and parented to the previous layer, so the transparent boxes sit nested at
                    // the same origin and the lower layers show through.
                    if (iPic == 0) PIC = pictureBox1;
                    else
                    {
                        PIC = new System.Windows.Forms.PictureBox();
                        PIC.Name = string.Format("pictureBox{0}", iPic + 1);
                        PIC.BackColor = System.Drawing.Color.Transparent;
                        PIC.Location = new System.Drawing.Point(0, 0);
                        PIC.Size = this.pictureBox1.Size;
                        PIC.SizeMode = this.pictureBox1.SizeMode;
                        // The parent is the box stored in the previous pass of the loop, so layers
                        // must be built in index order.
                        PIC.Parent = pictureBoxDraw[iPic - 1];
                    }
                    PIC.AllowDrop = true;
                    // The tag carries the layer index so the shared handlers can tell which layer
                    // raised an event.
                    PIC.Tag = iPic;
                    pictureBoxDraw[iPic] = PIC;
                    // Handlers are attached only in the creation branch, so the resize branch does
                    // not add them again.
                    PIC.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseClick);
                    PIC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
                    PIC.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
                    PIC.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDoubleClick);
                    PIC.MouseUp += new MouseEventHandler(pictbox_MouseUp);
                    PIC.MouseLeave += new System.EventHandler(this.pictbox_MouseLeave);
                    PIC.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBox_DragEnter);
                    PIC.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBox_DragDrop);
                    PIC.Paint += new System.Windows.Forms.PaintEventHandler(this.pictbox_Paint);
                }
                else
                {
                    pictureBoxDraw[iPic].Size = pictureBox1.Size;
                }
            }
            Common.pictBox = this.pictureBox1;
            // The cached width, height and base box all refer to layer 0, which has the same size
            // as every other layer.
            gi_pictureBox_Width = pictureBoxDraw[0].Width;
            gi_pictureBox_Height = pictureBoxDraw[0].Height;
            pictureBoxBase = pictureBoxDraw[0];

            // A fresh layer bitmap matches the resized box; the forced full collection and
            // finalizer wait that follow reclaim memory held by bitmaps that are no longer
            // referenced.
            Common._bmp_Layer = new Bitmap(pictureBox1.Width, pictureBox1.Height); // 描画レイヤー
            GC.Collect(System.GC.MaxGeneration);
            GC.WaitForPendingFinalizers();
        }
        private void pictbox_MouseLeave(object sender, EventArgs e)
        {
            // Puts back the default cursor when the pointer leaves a picture box, in case a mouse
            // handler changed it.
            this.Cursor = Cursors.Default;
        }

        // Preference変更情報を表示する
        private void setPreferenceRadioButton()
        {
            // Stored codes map to buttons as size 0 for A3 and anything else for A4, direction 0
            // for portrait and anything else for landscape, resolution 0 fine, 1 normal and
            // anything else basic.
            if (Common.gi_Pict_Size == 0) this.radioButton_A3.Checked = true;
            else this.radioButton_A4.Checked = true;

            if (Common.gi_Pict_Direction == 0) this.radioButton_Port.Checked = true;
            else this.radioButton_Land.Checked = true;

            if (Common.gi_Pict_Resolution == 0) this.radioButton_Fine.Checked = true;
            else if (Common.gi_Pict_Resolution == 1) this.radioButton_Normal.Checked = true;
            else this.radioButton_Basic.Checked = true;

            // Preference変更情報
            int messageCount = 14;
            // The language table holds text 14 for A3 and 15 for A4 in the same section (1, 2).
            if (this.radioButton_A3.Checked == true) messageCount = 14;
            else messageCount = 15; //A4
            String state = STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, messageCount) + " - ";

            // Texts 17 and 18 are the portrait and landscape labels.
            if (this.radioButton_Port.Checked == true) messageCount = 17;
            else messageCount = 18; //Landscape
            state += STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, messageCount) + " - ";

            string[] keys = dictResolution.Keys.ToArray();
            // The dpi values are indexed by resoItem, so the dictionary entries are read in the
            // order Fine, Normal, Basic.
            double[] values = dictResolution.Values.ToArray();
            int resoItem = 0;// Information Resolution index for Dictionary
            if (this.radioButton_Fine.Checked == true) resoItem = 0;
            else resoItem = 1;
            if (resoItem > 0)
            {
                if (this.radioButton_Normal.Checked == true) resoItem = 1;
                else resoItem = 2;
            }
            // The resolution label number is 20 + 2 × resoItem, giving 20, 22 or 24 for fine,
            // normal or basic.
            state += STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 1, 2, 20 + resoItem * 2);

            if (Common.g_angle != 0)
            {
                // A non-zero angle is appended with one decimal, e.g. 12.5 becomes " (12.5°)".
                state += string.Format(" ({0:0.0}°)", Common.g_angle);
            }

            ss_Mode.Text = state;
            // The width and height shown are the zoomed box size in pixels, next to the dpi of the
            // chosen resolution.
            ss_Info.Text = string.Format("W:{0} / H:{1} ({2}dpi)", this.pictureBox1.Width, this.pictureBox1.Height, values[resoItem]);
        }


        //  - 印刷イメージサイズ調整（ widthとHeight )
        private void getPreferencePicture(out int iWidth, out int iHeight)
        {
            iWidth = 0;
            iHeight = 0;
            // The indexes 0 or 1 for size and orientation, and 0 to 2 for resolution, follow the
            // same button rules as setPreferenceRadioButton.
            int picsize = this.radioButton_A3.Checked == true ? 0 : 1;
            int pichori = this.radioButton_Port.Checked == true ? 0 : 1;
            double[] values = dictResolution.Values.ToArray();
            int picreso = this.radioButton_Fine.Checked == true ? 0 : 1;
            if (picreso > 0) picreso = this.radioButton_Normal.Checked == true ? 1 : 2;

            // PictSizeDirect is indexed by paper, orientation and axis (0 width, 1 height) and
            // holds millimetres, which are rounded up and converted at 25.4 mm per inch, e.g. 297
            // mm at 200 dpi gives 297 × 200 / 25.4 ≈ 2338.6, so 2339 px.
            iWidth = Convert.ToInt32(Math.Ceiling(PictSizeDirect[picsize, pichori, 0]) * values[picreso] / 25.4);
            iHeight = Convert.ToInt32(Math.Ceiling(PictSizeDirect[picsize, pichori, 1]) * values[picreso] / 25.4);
        }

        #endregion
        #region イベント処理
        /// <summary>
        ///   図面前のサイズ変更した場合
        /// </summary>               
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Close if (Form Minimize) 
            if (this.WindowState == FormWindowState.Minimized) f_Navigation.Hide();
        }

        /// <summary>
        ///     画面がクローズする前の処理
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The child forms are disposed first, and then the floor and room data, preferences
            // and drawing tables are written back.
            f_Category.Dispose();
            f_Navigation.Dispose();
            f_Refrigerant.Dispose();
            f_Option.Dispose();
            f_Legend.Dispose();
            f_Piping.Dispose();
            f_Wiring.Dispose();
            f_Powerline.Dispose();

            _DrawD.update_Floor_Room();
            STC_GLB.mgo_Dba.Ins_D_Preference();

            STC_GLB.mgo_Dba.Ins_D_FloorDraw();
            STC_GLB.mgo_Dba.Ins_D_RoomDraw();
            // The filter picks Mat-layer rows whose Delete flag is 1; those rows get Delete set to
            // 0 in the item and text tables before the tables are written.
            string filter = string.Format("Layer={0} AND Delete={1}", (int)Common.stLayer.Mat, 1);
            _DrawD.UpdateValSelectRows(_dt_D_DrawItem, "Delete", 0, filter);
            _DrawD.UpdateValSelectRows(_dt_D_DrawText, "Delete", 0, filter);
            // Each of the four drawing tables is written back with the same mode argument 1.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_D_DrawItem, 1);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_D_DrawText, 1);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_D_DrawImage, 1);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(_dt_D_DrawPolygon, 1);


            _DrawD.Save_Inst_Draw();
            _DrawD.update_VRF_MDB();

            // The two check boxes are stored as their enum codes and then saved to the ini file
            // with the other preferences.
            Common.gi_Model_Info = checkBox_Model.Checked == true ? (int)Common.Model_Info.Draw : (int)Common.Model_Info.Not_Draw;
            Common.gi_Actual_Size= checkBox_Actual.Checked == true ? (int)Common.Actual_Size.Draw : (int)Common.Actual_Size.Not_Draw;
            Common.setIniFilePreference();

            // The simulator runs only after every save above has finished.
            _DrawD.exec_DesignSimulator();
        }

        /// <summary>
        ///     画面パーツ用紙比率(拡大)
        /// </summary>
        private void btn_ZoomUp_Click(object sender, EventArgs e)
        {
            // 現在のインデックスを取得
            int idx = GetZoomIndex();

            // インデックスを加算
            if (idx + 1 < comboBoxZoom.Items.Count)
            {
                // Going up means the user picked the zoom, so the fit-to-panel mode used by
                // drawImageFile is turned off.
                gb_DefaultImage = false;
                idx++;
                // Setting SelectedIndex raises comboBoxZoom_SelectedIndexChanged, which redraws,
                // e.g. items 50, 75, 100 with text "75": index 1 becomes 2 and the zoom becomes
                // 1.0.
                comboBoxZoom.SelectedIndex = idx;
                comboBoxZoom.Text = comboBoxZoom.Items[idx].ToString();
                Common.gd_Zoom = double.Parse(this.comboBoxZoom.Text) / 100;
            }
        }

        /// <summary>
        ///     画面パーツ用紙比率(縮小)
        /// </summary>
        private void btn_ZoomDown_Click(object sender, EventArgs e)
        {
            // 現在のインデックスを取得
            int idx = GetZoomIndex();

            // インデックスを減算
            if (idx > 0)
            {
                // Turning off fit-to-panel mode here matches the zoom-up path.
                gb_DefaultImage = false;
                idx--;
                // The index change triggers the selection handler, which updates the text the next
                // line parses.
                comboBoxZoom.SelectedIndex = idx;
                Common.gd_Zoom = double.Parse(comboBoxZoom.Text) / 100;
            }
        }
        /// <summary>
        ///     画面パーツ用紙比率（コンボボックス）
        /// </summary>
        private void comboBoxZoom_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //----------
            // Zoom変更処理
            //----------
            gb_DefaultImage = false;
            // The old factor is read before gd_Zoom is overwritten further down, because the ratio
            // of new to old rescales the text box that is open for editing.
            double dBeforeZoom = Common.gd_Zoom;
            double dAfterZoom = Double.Parse(comboBoxZoom.Text) / 100;

            // テキストボックスの文字入力時の表示を変更する
            if (textBoxString.Visible == true)
            {
                // TextBoxのサイズを再設定する
                int textBoxLeft = (int)(textBoxString.Left * (dAfterZoom / dBeforeZoom));
                // Example: going from 1.0 to 1.5 moves a top of 100 to 150 and widens a 200 px box
                // to 300 px.
                int textBoxTop = (int)(textBoxString.Top * (dAfterZoom / dBeforeZoom));
                int textBoxWidth = (int)(textBoxString.Width * (dAfterZoom / dBeforeZoom));
                int textBoxHeight = (int)(textBoxString.Height * (dAfterZoom / dBeforeZoom));

                //引数で指定したTextBoxのサイズと座標を設定する
                //Win7以降の以下2OSでスクロールが入り、文字入力時の座標関係が保持が上手くできないため、倍率調整し保持する
                //Win7(x64)、WinVista(x64)
                float fTextBoxFontSize = (float)(textBoxString.Font.Size * (dAfterZoom / dBeforeZoom));


                //TextBox設定位置での距離の設定(Point値を利用しているため)
                int locationStartX = 0;
                int locationStartY = 0;

                // The start offset returned here is subtracted from the scaled position, so the
                // box stays aligned with the point where typing began.
                get_textBoxStringLocation(out locationStartX, out locationStartY);

                textBoxString.Left = textBoxLeft - locationStartX;
                textBoxString.Top = textBoxTop - locationStartY;
                textBoxString.Width = textBoxWidth;
                textBoxString.Height = textBoxHeight;

                // The font size scales by the same ratio so the typed text keeps its size relative
                // to the drawing.
                textBoxString.Font = new Font(textBoxString.Font.Name, fTextBoxFontSize, textBoxString.Font.Style);

                //配置始点を算出
                Point point = _rectPoints[0];
                // Only the first and fourth rectangle points are rescaled; they mark the placement
                // start used while text is entered.
                point.X = (int)(point.X * (dAfterZoom / dBeforeZoom));
                point.Y = (int)(point.Y * (dAfterZoom / dBeforeZoom));
                _rectPoints[0] = point;

                Point point_t = _rectPoints[3];
                point_t.X = (int)(point_t.X * (dAfterZoom / dBeforeZoom));
                point_t.Y = (int)(point_t.Y * (dAfterZoom / dBeforeZoom));
                _rectPoints[3] = point_t;

                //再描画
                ((Control)sender).Invalidate();
            }

            // The combo text holds a percentage, so "150" becomes a factor of 1.5.
            Common.gd_Zoom = Double.Parse(this.comboBoxZoom.Text) / 100;

            // The new factor is also recorded for the current floor row.
            _DrawD.setFloorZoom(FloorIndex2Row(), Common.gd_Zoom);

            // A minimized navigation window is restored so it can follow the new view.
            if (this.f_Navigation.WindowState == FormWindowState.Minimized) this.f_Navigation.WindowState = FormWindowState.Normal;

            RedrawAll(false);
            // The text-box status is cleared after the redraw.
            Common.gb_TextBox_Status = 0;

            this.Show();
        }

        /// <summary>
        ///      画面パーツ用紙比率(テキストボックス)
        /// </summary>
        private void comboBoxZoom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Enter applies a typed zoom; text that does not parse as a number is ignored
            // with no change.
            if (e.KeyCode == Keys.Return)
            {
                gb_DefaultImage = false;
                double comboBoxVal;
                if (!double.TryParse(comboBoxZoom.Text, out comboBoxVal)) return;
                double comboBoxMin = Convert.ToDouble(comboBoxZoom.Items[0].ToString());
                // The bounds are the first and last items, so the list is read as ascending; a
                // value outside it resets to 100, e.g. 300 with items 25 to 200 becomes 100 %.
                double comboBoxMax = Convert.ToDouble(comboBoxZoom.Items[comboBoxZoom.Items.Count - 1].ToString());

                if (comboBoxVal < comboBoxMin || comboBoxMax < comboBoxVal) this.comboBoxZoom.Text = "100";
                Common.gd_Zoom = Double.Parse(this.comboBoxZoom.Text) / 100;
                RedrawAll(false);
            }
        }

        private void comboBoxZoom_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string comboBoxVal = comboBoxZoom.Text;

            // Cancelling keeps focus in the combo box until it holds a number inside the item
            // range.
            if (!STC_GLB.Is_NumericTextBoxValue(comboBoxVal))
            {
                e.Cancel = true;
                return;
            }

            double ival = Convert.ToDouble(comboBoxVal);
            double comboBoxMin = Convert.ToDouble(comboBoxZoom.Items[0].ToString());
            double comboBoxMax = Convert.ToDouble(comboBoxZoom.Items[comboBoxZoom.Items.Count - 1].ToString());

            if (ival < comboBoxMin || comboBoxMax < ival) e.Cancel = true;
        }

        private void comboBoxZoom_Validated(object sender, System.EventArgs e)
        {
            // This runs each time focus leaves with valid text, so it redraws even when the value
            // did not change.
            Common.gd_Zoom = Double.Parse(this.comboBoxZoom.Text) / 100;
            RedrawAll(false);
        }

        /// <summary>
        ///      画面パーツ用紙比率（コンボボックス Index）
        /// </summary>
        private int GetZoomIndex()
        {
            // The result is the index i whose item is ≤ the text and below item i + 1; values at
            // or above the last item give the last index, e.g. text "80" with items 75 and 100
            // gives the index of 75.
            int idx = 0;
            // Text that is not numeric throws a FormatException here.
            double range = double.Parse(comboBoxZoom.Text);
            for (int i = 0; i < comboBoxZoom.Items.Count; i++)
            {
                if (i < comboBoxZoom.Items.Count - 1)
                {
                    if (range >= double.Parse(comboBoxZoom.Items[i].ToString()) && range < double.Parse(comboBoxZoom.Items[i + 1].ToString()))
                    {
                        idx = i;
                        break;
                    }
                }
                else
                {
                    idx = i;
                    break;
                }
            }
            return idx;
        }
        private void btn_Fullscreen_Click(object sender, System.EventArgs e)
        {
            // calcZoomRatio sets the factor for the full view, and the redraw applies it.
            calcZoomRatio();
            RedrawAll(false);
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        ///      メニューの保存（Ctrl+S)
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Create Save As dialog  
                SaveFileDialog sfDlg = new SaveFileDialog();
                // Specify initial file name  
                sfDlg.FileName = "*.xlsx";
                // Specify initial directory  
                sfDlg.InitialDirectory = Common.gs_Pre_Excel_Dir;
                // Defining save dialog filter  
                sfDlg.Filter = "Excelファイル(*.xlsxl;*.xls)|*.xlsx;*.xls|すべてのファイル(*.*)|*.*";
                sfDlg.FilterIndex = 1;
                sfDlg.Title = "保存先のファイルを選択してください";
                sfDlg.RestoreDirectory = true;
                sfDlg.OverwritePrompt = true;
                sfDlg.CheckPathExists = true;

                if (sfDlg.ShowDialog() == DialogResult.OK)
                {
                    Image img = null;
                    int iSelectedLayer = -1;
                    // The dialog's path is split so its folder can be stored and the PNG placed
                    // beside it.
                    string ps_filePath = Path.GetDirectoryName(sfDlg.FileName);
                    string ps_fileName = Path.GetFileName(sfDlg.FileName);
                    string pictureFull = ps_filePath + "\\" + ps_fileName;
                    string pictureName = ps_fileName;
                    int pos = ps_fileName.IndexOf(".");
                    // The PNG name stops at the first dot, e.g. "plan.v2.xlsx" gives "plan.png".
                    if (pos > 0) pictureName = ps_fileName.Substring(0, pos);
                    string EXT = System.IO.Path.GetExtension(sfDlg.FileName);

                    // Write path Excel_FILE
                    string lpIniFile = System.AppDomain.CurrentDomain.BaseDirectory + Common.gs_iniFileName;
                    // The chosen folder is stored under section PATH, key Excel_FILE, in the ini
                    // file next to the executable, so the next dialog can start there.
                    Common.WritePrivateProfileString("PATH", "Excel_FILE", ps_filePath + "\\", lpIniFile);

                    string file_new = ps_filePath + "\\" + pictureName + ".png";
                    // File.Delete does nothing when the file is missing, so saving again replaces
                    // an older PNG.
                    File.Delete(file_new);
                    // A clone is saved and disposed, so the image still shown in pictureBox1 is
                    // untouched.
                    img = pictureBox1.Image == null ? null : (Image)pictureBox1.Image.Clone();
                    if (img == null)
                    {
                        // With no image loaded, a language-table warning is shown and nothing is
                        // written.
                        MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 3, 1, 3), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        img.Save(file_new, System.Drawing.Imaging.ImageFormat.Png);
                        img.Dispose();
                        img = null;
                    }

                    if (iSelectedLayer != -1)
                    {
                        Image img2 = pictureBoxDraw[iSelectedLayer].Image;
                        if (img2 != null) img2.Dispose();
                        pictureBoxDraw[iSelectedLayer].Image = img;
                    }
                }
            }
            catch (Exception e2)
            {
                // Any failure in the dialog or save is reported in a message box instead of being
                // passed on.
                MessageBox.Show(string.Format("save ToolStripMenuItem error [{0}]", e2.Message));
            }
        }

        /// <summary>
        ///     メニューの名前をつけて保存
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("[プロジェクト保存]がクリックされました！！");
        }

        /// <summary>
        ///     メニューの終了
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        ///     画像ファイルを読む
        /// </summary>
        /// <param name="ps_ImageFilePath">画像ファイルパス名</param>
        public void readLayerImageFile(int LayerIdx, string ps_ImageFilePath)
        {
            try
            {
                // Write path File in init 
                string ps_filePath = Path.GetDirectoryName(ps_ImageFilePath);
                string ps_fileName = Path.GetFileName(ps_ImageFilePath);
                string lpIniFile = System.AppDomain.CurrentDomain.BaseDirectory + Common.gs_iniFileName;
                // The image folder is stored under PATH, IMAGE_FILE, like the Excel folder in the
                // save handler.
                Common.WritePrivateProfileString("PATH", "IMAGE_FILE", ps_filePath + "\\", lpIniFile);

                string EXT = Path.GetExtension(ps_ImageFilePath);
                // Only the exact extensions ".PDF" and ".pdf" are treated as PDF.
                if (EXT == ".PDF" || EXT == ".pdf")
                {
                    webBrowser1.Navigate(ps_ImageFilePath);
                    /* png jpg */
                    RenderClass.Pdf2Image(ps_ImageFilePath, ref Common.ImagePath_List,-1);
                    if (Common.ImagePath_List.Count > 0)
                    {
                        if (Common.ImagePath_List.Count > 1)
                        {
                            // background image {0}, please select 1 file...
                            MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 3, 1, 4), "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            // Get first item       
                            Common.gs_ImageFilePath[LayerIdx] = Common.ImagePath_List[0];
                        }
                    }
                }
                else
                {
                    // Non-PDF files are used directly as the layer's image path.
                    Common.gs_ImageFilePath[LayerIdx] = ps_ImageFilePath;
                }

                // When the PDF gives no pages, the layer keeps its previous path, and that path is
                // what is checked here.
                if (checkSelectFile(Common.gs_ImageFilePath[LayerIdx]) == false) return;
                // The file copied is the path that was passed in (the PDF itself for a PDF), not
                // the converted image.
                copyBaseFile(ps_ImageFilePath);
                // The base-draw button handler is invoked directly with null arguments to draw the
                // new base.
                Click_Button_Base_Draw(null, null);
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("Image file read error [{0}]", e.Message));
            }
        }

        private void drawImageFile(string ps_Image_File_Path, int LayerIdx)
        {
            // Check File Name or File Exist
            if (ps_Image_File_Path == "") return;
            // An empty or missing path returns without any message.
            if (!File.Exists(ps_Image_File_Path)) return;

            // create Image
            Image img = DrawClass.CreateImage(ps_Image_File_Path);
            if (img == null) return;
            // The loaded image is shared through Common.g_img for the rotation bitmaps and the
            // navigation drawing below.
            Common.g_img = img;

            // Draw image on picturebox
            int X = 0;
            int Y = 0;
            double dZoomValue = Common.gd_Zoom;

            if (gb_DefaultImage)
            {
                // The whole picture should be applied to paper size.
                double dZoomRateW = (double)(this.PanelPicture.Width - 20) / (double)Common.g_img.Width;
                double dZoomRateH = (double)(this.PanelPicture.Height - 20) / (double)Common.g_img.Height;
                dZoomValue = dZoomRateW <= dZoomRateH ? dZoomRateW : dZoomRateH;
                // Rounding to three decimals before ×100 limits the text to one decimal of a
                // percent, e.g. 0.4567 shows as 45.7.
                comboBoxZoom.Text = (Math.Round(dZoomValue, 3, MidpointRounding.AwayFromZero) * 100).ToString();
                Common.gd_Zoom = double.Parse(comboBoxZoom.Text) / 100;
                Common.gd_DefaultZoom = Common.gd_Zoom;
                // In fit mode the layer bitmap keeps the image's full pixel size, even though the
                // image is drawn scaled into it.
                Common._bmp_Layer = new Bitmap(Common.g_img.Width, Common.g_img.Height);
            }
            else
            {
                dZoomValue = Double.Parse(comboBoxZoom.Text.ToString()) / 100;
                double dWidth = Math.Round(Common.g_img.Width * dZoomValue);
                double dHeight = Math.Round(Common.g_img.Height * dZoomValue);
                // The bitmap is never smaller than pictureBox1, so the drawing area covers at
                // least the paper.
                if (dWidth < pictureBox1.Width) dWidth = pictureBox1.Width;
                if (dHeight < pictureBox1.Height) dHeight = pictureBox1.Height;
                // Math.Round leaves whole numbers, so their text parses as int.
                int width = int.Parse(dWidth.ToString());
                int height = int.Parse(dHeight.ToString());
                Common.gd_Zoom = dZoomValue;
                Common._bmp_Layer = new Bitmap(width, height);
            }
            Common._g_GraphicLayer = Graphics.FromImage(Common._bmp_Layer);
            // The image is drawn at the origin, scaled by the zoom factor.
            Common._g_GraphicLayer.DrawImage(Common.g_img, X, Y, Common.g_img.Width * (float)dZoomValue, Common.g_img.Height * (float)dZoomValue);

            Image img2 = pictureBoxDraw[LayerIdx].Image;
            // The previous image of the layer is disposed before the new layer bitmap takes its
            // place.
            if (img2 != null) img2.Dispose();
            pictureBoxDraw[LayerIdx].Image = Common._bmp_Layer; // 描画レイヤー
            // Two unscaled copies of the image are kept, each with its own Graphics, as the
            // sources for rotation.
            Common.Rotate_bmp_90 = new Bitmap(Common.g_img.Width, Common.g_img.Height);
            Common.Rotate_bmp_org_90 = new Bitmap(Common.g_img.Width, Common.g_img.Height);
            Common.g_rotate_Graphics = Graphics.FromImage(Common.Rotate_bmp_90);
            Common.g_rotate_Graphics.DrawImage(Common.g_img, X, Y, Common.g_img.Width, Common.g_img.Height);
            Common.g_rotate_Graphics_org = Graphics.FromImage(Common.Rotate_bmp_org_90);
            Common.g_rotate_Graphics_org.DrawImage(Common.g_img, X, Y, Common.g_img.Width, Common.g_img.Height);

            // DrawNavi
            DrawNavi();
            img2 = pictureBoxNavi.Image;
            if (img2 != null) img2.Dispose();
            // The navigation picture gets Common.bmp_Nabi after the old navigation image is
            // disposed.
            pictureBoxNavi.Image = Common.bmp_Nabi;
        }

        private void DrawNavi()
        {
            // Navigation is skipped until a base file and an image exist.
            if (gs_BaseFile == string.Empty) return;
            if (pictureBox1.Image == null) return;
            if (!naviStripMenuItem.Checked)
            {
                this.f_Navigation.Hide();
                return;
            }

            // With neither scroll bar visible the whole picture fits in the panel, so the
            // navigation window is hidden.
            if (PanelPicture.HorizontalScroll.Visible == false && PanelPicture.VerticalScroll.Visible == false)
            {
                this.f_Navigation.Hide();
                return;
            }

            // The window gets the current image and panel so it can draw the visible part.
            this.f_Navigation.prop_Image = pictureBox1.Image;
            this.f_Navigation.prop_Panel = PanelPicture;
            this.f_Navigation.Show();
            this.f_Navigation.DrawNavigation();
        }

        private void PanelPicture_Scroll(object sender, ScrollEventArgs e)
        {
            DrawNavi();
        }

        private void PanelPicture_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Only the sign of the product matters: a negative delta (wheel toward the user)
                // moves to the next item while the zoom is below 200;
                // SystemInformation.MouseWheelScrollLines is -1 when Windows is set to scroll one
                // screen at a time, and then the direction is reversed.
                if (e.Delta * SystemInformation.MouseWheelScrollLines < 0)
                {
                    // Changing SelectedIndex raises the selection handler, which applies the zoom
                    // and redraws.
                    if (float.Parse(comboBoxZoom.Text) < 200) comboBoxZoom.SelectedIndex++;
                }
                else
                {
                    if (comboBoxZoom.SelectedIndex > 0) comboBoxZoom.SelectedIndex--;
                }
            }
            else
            {
                // Without Ctrl the wheel scrolls the panel, so the navigation view is refreshed.
                DrawNavi();
            }
        }

        private void PanelPicture_Resize(object sender, EventArgs e)
        {
            // A resize can show or hide the scroll bars, which decides whether navigation is
            // shown.
            DrawNavi();
        }

        #endregion
    }
}

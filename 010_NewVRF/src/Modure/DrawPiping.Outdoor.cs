/*
 * Draws the outdoor-unit part of the piping diagram to the shared Graphics _g, and in most layouts
 * also writes matching DXF entities. draw_Outdoor reads the selected outdoor row from
 * Utils._dtRowOutdoor and copies its index, model, type and shut-off valve kind into shared
 * fields. It loads the combined component rows for that model and must get a shut-off check
 * parameter and a maximum refrigerant value, or it throws. Layout modes 1 and 3 place the unit
 * pictures side by side; any other mode stacks them vertically with DXF output. It then draws a
 * label box and one counter box per unit. For mode 1 or lower in the vertical layout it also draws
 * a pipe-notation legend and stacked illustrations through helpers that each return the next free
 * Y, and it stores the final cursor in gp_PSSCmntPos for Draw_PressSensor_Comment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// 配管図描画クラス
    /// </summary>
    /// <remarks></remarks>
    public partial class DrawPiping
    {
        #region Outdr配管図の描画

        /// --------------------------------
        /// <summary>
        ///     Outdr配管図の描画 </summary>
        /// <remarks></remarks>
        /// --------------------------------
        public void draw_Outdoor()
        {
            // Four picture-name slots, filled below in Conpo_No order with one entry per combined
            // component row.
            string[] imgFileName = new string[] { "", "", "", "" };
            // Resets these shared fields to zero before drawing starts.
            gi_idxi = 0;
            gi_kind = 0;
            gi_IndrOrdr = 0;

            Image outPict;
            string ls_oIndex;
            string ls_Model;

            // The index and model are copied into shared fields, so other drawing methods can read
            // the current outdoor unit.
            ls_oIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = ls_oIndex;
            ls_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = ls_Model;

            // gi_OutDR_Type is the key passed to GetShutOffCheckParameter below.
            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            gi_Shut_Off_Valve_Kind = Utils.GetInt(Utils._dtRowOutdoor, "Shut_Off_Valve_Kind", 0);

            // 選択室外機情報を取得
            System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ls_Model);
            // The shared fields above are already set even when this returns early.
            int nRows = dt.Rows.Count;
            if (nRows == 0)
            {
                // No component rows for the model: nothing is drawn and no exception is raised.
                return;
            }

            // 現場ver2.0　check parameter設定
            double di_RefCoefIU = 0;
            int    chkOnIndr = 0;
            // On false, or when the maximum below is 0, drawing stops with an exception before
            // anything is drawn.
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.GetShutOffCheckParameter(gi_OutDR_Type, 0.0858, out di_RefCoefIU, out chkOnIndr))
            {
                gd_RefCoefIU         = di_RefCoefIU;
                // A stored value of 1 enables the on-indoor shut-off check; any other value
                // disables it.
                gd_CheckShutOffOnIndr = (chkOnIndr == 1 ? true : false);

                // 最大冷媒量の取得
                double di_RefMax = 0;
                // Only the first row of the unsorted table is read, with 5.24 when the column
                // gives no value.
                di_RefMax = Utils.GetDouble(dt.Rows[0], "Max_RefLeakQuantity", 5.24);
                // Three cases: 0 throws, -1 becomes 5.24, and any other value is kept, so a stored
                // 3.0 gives gd_RefMax = 3.0.
                if (di_RefMax != 0)
                {
                    if (di_RefMax != (double)-1)
                        gd_RefMax = di_RefMax;
                    else
                        gd_RefMax = 5.24;
                }
                else
                {
                    throw new Exception("Cannot get Check Parameter.");
                }
            }
            else
            {
                throw new Exception("Cannot get Check Parameter.");
            }

            Utils.WriteLog(string.Format("室内機冷媒漏洩係数 = {0}", gd_RefCoefIU), false);
            Utils.WriteLog(string.Format("最大漏洩冷媒量 = {0}", gd_RefMax), false);

            // Sorting by Conpo_No makes index li1 follow component order, both here and in the
            // drawing loops below.
            System.Data.DataView dtView = new System.Data.DataView(dt);
            dtView.Sort = "Conpo_No";
            for (int li1 = 0; li1 < nRows; li1++)
            {
                imgFileName[li1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(dtView[li1]["OutDR_SubModel"].ToString());
            }
            // gi_OutdrNos keeps the unit count for other drawing code.
            gi_OutdrNos = nRows;


            int li_Position;
            int ax;
            // Position 0 is bottom, 2 is top, and anything else is treated as center, as the
            // branches below show.
            li_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            ax = 0;
            gi_Position = li_Position;
            // DXF_Size runs before any of the bias arithmetic below.
            DXF_Size();
            switch (g_DrawMode)
            {
                case 1:
                case 3:
                    // Side-by-side layout: units are spaced gi_OutrBitwn apart, and each picture
                    // is centred on its slot. With BiasX 100, spacing 80 and width 60, unit 0
                    // starts at x 150 and unit 1 at 230. gi_OutDrBiasY is left unchanged in this
                    // branch.
                    gi_OutDrBiasX = gi_BiasX + gi_OutrBitwn - (gi_OutdrWidth / 2);
                    break;
                default:
                    if (li_Position == 0)                   // Bottom
                    {
                        // Bottom puts the first unit four gi_PosBias steps above gi_BiasY, center
                        // three and top two. With BiasY 500 and PosBias 20, bottom gives 420 with
                        // ax 480, and top gives 460 with ax 520.
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 4);
                        ax = gi_BiasY - gi_PosBias;
                    }
                    else if (li_Position == 2)              // Top
                    {
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 2);
                        ax = gi_BiasY + gi_PosBias;
                    }
                    else                                    //  Center
                    {
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 3);
                        ax = gi_BiasY;
                    }
                    break;
            }
            for (int li1 = 0; li1 < nRows; li1++)
            {
                // A null picture only skips the image; the pipes for that unit are still drawn.
                outPict = CM.get_OutdoorPictureImage(imgFileName[li1]);
                if (g_DrawMode == 1 || g_DrawMode == 3)
                {
                    if (outPict != null)
                    {
                        // In the horizontal layout every picture sits at y 0.
                        _g.DrawImage(outPict, (float)(gi_OutDrBiasX + gi_OutrBitwn * li1), 0, gi_OutdrWidth, gi_Outdrheight);
                    }

                    // dt is passed unsorted, while li1 follows the sorted view.
                    DrawOuterPipe_Hori(li1, Bluepen[2], li_Position, dt);
                }
                else
                {
                    if (outPict != null)
                    {
                        // The +5 vertical offset is repeated in the DXF calls below, so screen and
                        // DXF output stay aligned per unit.
                        _g.DrawImage(outPict, gi_OutDrBiasX, (float)(gi_OutDrBiasY + gi_OutrBitwn * li1 + 5), gi_OutdrWidth, gi_Outdrheight);
                    }
                    DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * li1 + 5, gi_OutdrWidth, gi_Outdrheight);

                    // 2019/01/30 SOV
                    DXF_MLTEXT((li1 + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + 2, gi_OutDrBiasY + (gi_OutrBitwn * li1) + (gi_Outdrheight / 2), 7);

                    // 室外機記号

                    String Model = DA.get_OutdoorTypeFromModel(Utils._Series, dtView[li1]["OutDR_SubModel"].ToString());
                    DataTable sqlTable = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, Model);
                    // The DXF symbol Y is negated, and shifted one unit further than the picture
                    // offset.
                    DXF_InOutRdUnit(sqlTable, gi_OutDrBiasX + 15, -(gi_OutDrBiasY + gi_OutrBitwn * li1 + 5 + 1));


                    // ax, chosen by position above, is the vertical reference used for this unit's
                    // pipe.
                    DrawOuterPipe_Vert(li1, Bluepen[2], ax, li_Position, dt);
                }
            }

            int ldY, l, lminiWidth, ssng, boxX;
            string numberName;
            SizeF strsize;
            // Horizontal layout: the label panel sits 40 to the right of the last unit slot. Its
            // width is 100 plus 130 per unit, so two units give 360.
            if (g_DrawMode == 1 || g_DrawMode == 3)
            {
                ssng = gi_OutDrBiasY + 10;
                lminiWidth = 130;
                ldY = (gi_BiasX + (gi_OutrBitwn * nRows)) + 40;
                // rectangle 寸法
                _g.DrawRectangle(Bluepen[0], ldY, ssng, 100 + (lminiWidth * nRows), 48);

                // 機種名
                l = ssng + 2;
                // The name is drawn in g_fntX1 but measured in g_fntX, so the line step uses the
                // g_fntX height.
                numberName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(numberName, g_fntX1, g_Brush, ldY + 2, l);
                strsize = _g.MeasureString(numberName, g_fntX);
                // 機種名
                numberName = Utils._dtRowOutdoor["xModelName"].ToString();
                // Each text line starts 4 below the measured height of the line above it.
                l += Convert.ToInt32(strsize.Height) + 4;
                _g.DrawString(numberName, g_fntX, g_Brush, ldY + 2, l);
                strsize = _g.MeasureString(numberName, g_fntX);
                // コメント
                numberName = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                l += Convert.ToInt32(strsize.Height) + 4;
                _g.DrawString(numberName, g_fntX, g_Brush, ldY + 2, l);
                // counter box
                ldY = ldY + 92;


                // A fresh view with the same sort keeps box order identical to picture order.
                dtView = new System.Data.DataView(dt);
                dtView.Sort = "Conpo_No";
                for (int li1 = 0; li1 < nRows; li1++)
                {
                    // Boxes are 124 wide on a 130 pitch; with ldY 500, box 1 starts at x 640.
                    boxX = ldY + 10 + (li1 * lminiWidth);
                    l = ssng + 5;
                    _g.DrawRectangle(Bluepen[0], boxX, l, lminiWidth - 6, 38);
                    _g.DrawString((li1 + 1).ToString(), g_fntX2, g_Brush, boxX + 2, l + 14);
                    // The Brand preference picks the name column: 0 uses F, 1 uses G, and any
                    // other value uses X.
                    int ii = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (ii == 0)
                    {
                        numberName = dtView[li1]["OutDR_Name_F"].ToString();
                    }
                    else if (ii == 1)
                    {
                        numberName = dtView[li1]["OutDR_Name_G"].ToString();
                    }
                    else
                    {
                        numberName = dtView[li1]["OutDR_Name_X"].ToString();
                    }
                    _g.DrawString(numberName, g_fntX, g_Brush, boxX + 15, l + 5);
                    strsize = _g.MeasureString(numberName, g_fntX);
                    // A single unit gets a blank role line. Otherwise the first unit in Conpo_No
                    // order gets text 171, and each later unit gets text 172 followed by its
                    // zero-based index, so 1, 2 and so on.
                    if (nRows == 1)
                    {
                        // 機種名
                        numberName = " ";
                    }
                    else if (li1 == 0)
                    {
                        numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);          // "親機";
                    }
                    else
                    {
                        numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + li1.ToString();       // "子機"
                    }
                    _g.DrawString(numberName, g_fntX, g_Brush, boxX + 15, l + Convert.ToInt32(strsize.Height) + 4);
                }
                // Returning here means the legend, illustrations, PSS position and gi_DCFnoMove
                // reset all belong to the vertical layout only.
                return;
            }
            else
            {
                // gi_DCFnoMove is held at 1 while the vertical label panel is drawn, and is set
                // back to 0 at the end.
                gi_DCFnoMove = 1;

                // rectangle 寸法
                ldY = gi_OutDrBiasX + 10;
                ssng = gi_OutDrBiasY + (gi_OutrBitwn * nRows) + 5;
                // The height grows by 40 per unit so each counter box fits; two units give 155.
                _g.DrawRectangle(Bluepen[0], ldY, ssng, gi_OutdrBox_Width, 75 + (40 * nRows));
                DXF_Rectangle(gi_OutDrBiasX, ssng, gi_OutdrBox_Width, 75 + (40 * nRows), 5);
                ssng += 10;

                // 機種名
                numberName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(numberName, g_fntX1, g_Brush, ldY + 2, ssng);
                DXF_MLTEXT(numberName, g_fntX1, g_Brush, gi_OutDrBiasX + 2, ssng, 7);
                strsize = _g.MeasureString(numberName, g_fntX);
                // 機種名
                numberName = Utils._dtRowOutdoor["xModelName"].ToString();
                ssng += Convert.ToInt32(strsize.Height) + 4;
                _g.DrawString(numberName, g_fntX, g_Brush, ldY + 2, ssng);
                DXF_MLTEXT(numberName, g_fntX, g_Brush, gi_OutDrBiasX + 2, ssng, 7);
                strsize = _g.MeasureString(numberName, g_fntX);
                // コメント
                numberName = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                ssng += Convert.ToInt32(strsize.Height) + 4;
                _g.DrawString(numberName, g_fntX, g_Brush, ldY + 2, ssng);
                DXF_MLTEXT(numberName, g_fntX, g_Brush, gi_OutDrBiasX + 2, ssng, 7);

                // counter box
                ssng = gi_OutDrBiasY + (gi_OutrBitwn * nRows) + 75;

                dtView = new System.Data.DataView(dt);
                dtView.Sort = "Conpo_No";
                for (int li1 = 0; li1 < nRows; li1++)
                {
                    // toStop_Outdoor returns flags for unit li1 built from the model and the
                    // stopNos text; the first flag adds an X mark at the box's right edge.
                    bool[] destination = CM.toStop_Outdoor(
                        Utils._dtRowOutdoor["Outdr_Model"].ToString(),
                        Utils._dtRowOutdoor["stopNos"].ToString(), li1);

                    l = ssng + (li1 * 40);
                    _g.DrawRectangle(Bluepen[0], ldY + 4, l, gi_OutdrBox_Width - 7, 37);
                    DXF_Rectangle(gi_OutDrBiasX + 4, l, gi_OutdrBox_Width - 7, 37, 6);

                    if (destination[0])
                    {
                        draw_XMark_OFF(ldY + gi_OutdrBox_Width, l + 15);
                    }

                    _g.DrawString((li1 + 1).ToString(), g_fntX2, g_Brush, ldY + 5, l + 14);
                    DXF_MLTEXT((li1 + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + 8, l + 14, 7);
                    int ii = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (ii == 0)
                    {
                        numberName = dtView[li1]["OutDR_Name_F"].ToString();
                    }
                    else if (ii == 1)
                    {
                        numberName = dtView[li1]["OutDR_Name_G"].ToString();
                    }
                    else
                    {
                        numberName = dtView[li1]["OutDR_Name_X"].ToString();
                    }
                    _g.DrawString(numberName, g_fntX, g_Brush, ldY + 18, l + 5);
                    DXF_MLTEXT(numberName, g_fntX, g_Brush, gi_OutDrBiasX + 18, l + 5, 7);
                    strsize = _g.MeasureString(numberName, g_fntX);
                    if (nRows == 1)
                    {
                        // For a single unit the blank role is not drawn on screen, but DXF_MLTEXT
                        // below still writes the blank text.
                        numberName = " ";
                    }
                    else
                    {
                        if (li1 == 0)
                        {
                            numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);          // "親機";
                        }
                        else
                        {
                            numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + li1.ToString();       // "子機"
                        }
                        _g.DrawString(numberName, g_fntX, g_Brush, ldY + 18, l + Convert.ToInt32(strsize.Height) + 4);
                    }
                    DXF_MLTEXT(numberName, g_fntX, g_Brush, gi_OutDrBiasX + 18, l + Convert.ToInt32(strsize.Height) + 4, 7);
                }

                // Vertical modes above 1 stop here, after the counter boxes.
                if (g_DrawMode > 1) return;

                // 2019/01/30 SOV
                System.Drawing.Pen pen;
                pen = Bluepen[2];
                ldY = gi_OutDrBiasX + 10;
                // lminiWidth is reused as a Y cursor starting below the counter boxes. With BiasY
                // 400, spacing 80 and two units, it starts at 400 + 240 + 90 = 730.
                lminiWidth = gi_OutDrBiasY + ((gi_OutrBitwn + 40) * nRows) + 90;
                // buff marks where SOExplain draws. X is 100 by default and 120 in the HR branch,
                // and Y is set to the first legend line.
                Point buff = new Point(100, 0);
                // gi_HrFlag 1 draws a three-dimension notation legend and the Rb illustrations.
                // Any other value draws two-dimension and one-dimension legends with the EV kit
                // only.
                if (gi_HrFlag == 1)
                {
                    numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970);
                    _g.DrawString(numberName, g_fntX1, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntX1, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    // strsize is measured once in g_fntX1 and reused as the line step for the
                    // smaller g_fntPP lines that follow.
                    strsize = _g.MeasureString(numberName, g_fntX1);

                    lminiWidth = lminiWidth + (int)strsize.Height + 2;
                    numberName = "aa x bb x cc";
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    // The sample line is 60 long on screen but 20 long in the DXF pipe.
                    _g.DrawLine(pen, ldY, lminiWidth, ldY + 60, lminiWidth);
                    DXF_Pipe(ldY, lminiWidth, ldY + 20, lminiWidth, false, "5");

                    buff.X = 120;
                    buff.Y = lminiWidth;

                    lminiWidth = lminiWidth + 5;
                    numberName = ("aa") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    numberName = ("bb") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(976);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    numberName = ("cc") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(977);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);

                    lminiWidth = lminiWidth + (int)strsize.Height + 3;
                    numberName = "aa x bb";
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth = lminiWidth + (int)strsize.Height;
                    _g.DrawLine(pen, ldY, lminiWidth, ldY + 60, lminiWidth);
                    DXF_Pipe(ldY, lminiWidth, ldY + 20, lminiWidth, false, "5");

                    lminiWidth = lminiWidth + 5;
                    numberName = ("aa") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    numberName = ("bb") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);

                    // 2019/01/30 SOV
                    int addHeight = 0;
                    // Each helper returns the next free Y, so the illustrations stack in call
                    // order. The addHeight outputs are not used here.
                    lminiWidth = Draw_RbSingle_Illustration(ldY, lminiWidth);

                    // With the flag true, the noise illustration is always drawn and adds 105 to
                    // the cursor.
                    lminiWidth = Draw_RbNoize_Illustration(true, ldY, lminiWidth, out addHeight);

                    lminiWidth = Draw_RbMulti_Illustration(true, ldY, lminiWidth, out addHeight);

                    lminiWidth = Draw_EVKit_Illustration(true, ldY, lminiWidth, out addHeight);
                }
                else
                {
                    numberName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970);
                    _g.DrawString(numberName, g_fntX1, g_Brush, ldY + 2, lminiWidth);            // 平標準配管図
                    DXF_MLTEXT(numberName, g_fntX1, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    strsize = _g.MeasureString(numberName, g_fntX1);

                    lminiWidth = lminiWidth + (int)strsize.Height + 2;
                    numberName = "aa x bb";
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    _g.DrawLine(pen, ldY, lminiWidth, ldY + 60, lminiWidth);
                    DXF_Pipe(ldY, lminiWidth, ldY + 20, lminiWidth, false, "5");

                    buff.Y = lminiWidth;

                    lminiWidth = lminiWidth + 5;
                    numberName = "aa" + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    numberName = "bb" + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);

                    lminiWidth = lminiWidth + (int)strsize.Height + 3;
                    numberName = ("aa");
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);
                    lminiWidth += (int)strsize.Height;
                    _g.DrawLine(pen, ldY, lminiWidth, ldY + 60, lminiWidth);
                    DXF_Pipe(ldY, lminiWidth, ldY + 20, lminiWidth, false, "5");

                    lminiWidth = lminiWidth + 5;
                    numberName = ("aa") + ":" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(numberName, g_fntPP, g_Brush, ldY + 2, lminiWidth);
                    DXF_MLTEXT(numberName, g_fntPP, g_Brush, gi_OutDrBiasX + 2, lminiWidth, 7);

                    // 2019/01/30 SOV
                    int addHeight = 0;
                    // Only the EV kit illustration follows the two-dimension legend, and it is
                    // skipped when no EV kit is present.
                    lminiWidth = Draw_EVKit_Illustration(true, ldY, lminiWidth, out addHeight);
                }

                // 2019/01/30 SOV
                bool SOVBuild = (SovUsageState(enm_SovImplementation.BuiltInOutdoorUnit) == enm_SovUsageState.Enabled);
                SOExplain(buff, SOVBuild);

                // Draw_PressSensor_Comment places its block 20 below this point, so it relies on
                // this method having run first.
                gp_PSSCmntPos.X = ldY;
                gp_PSSCmntPos.Y = lminiWidth;
            }
            gi_DCFnoMove = 0;
        }
        #endregion
        #region Disp_Tentative  : 未確定品名/Tentative Type の表示

        /// <summary>
        /// Draws the text for language entry 1778 in red at the top-left corner when the model's
        /// type flag is 5 or 8.
        /// </summary>
        private void Disp_Tentative(string ps_OutDR_Model)
        {
            Font fontStyles = g_fntX2;
            Brush brushes = g_RedBrush;

            // The model string is converted to an int, which together with the series selects the
            // type flag.
            int typeFlagMdl = DA.Get_V3TypeFlag_Model(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Model), Utils._Series);
            if (typeFlagMdl == 5 || typeFlagMdl == 8)
            {
                string constTentative = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1778);
                _g.DrawString(constTentative, fontStyles, brushes, 2, 0);
                // This DXF text uses 1 as its last argument, where the other DXF text calls in
                // this file use 7.
                DXF_MLTEXT(constTentative, fontStyles, brushes, 2, 0, 1);

            }
        }
        #endregion

        /// --------------------------------
        /// <summary>
        ///     Rb Single画像の描画 </summary>
        /// <param name="pi_xPos">描画X開始位置</param>
        /// <param name="pi_yPos">描画Y開始位置</param>
        /// <returns>次の描画Y開始位置</returns>
        /// <remarks></remarks>
        /// --------------------------------
        private int Draw_RbSingle_Illustration(int pi_xPos, int pi_yPos)
        {
            // With no Rb single unit among the indoor rows, the Y position is returned unchanged
            // and nothing is drawn.
            int ret = pi_yPos;

            if (HasRbSingle(0, g_dtViwIndr.Count))
            {
                int l_yPos = pi_yPos + 20;
                const int l_Height = 120;
                // The image is a 120 square, 20 below the incoming Y.
                _g.DrawImage(g_RbSnImage, pi_xPos, l_yPos, l_Height, l_Height);

                string loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2448) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2449);
                // Integer division gives 120 / 100 = 1, so the text sits 15 right and 80 down
                // within the image. The "\n\r" puts the second text, indented, on a new line.
                _g.DrawString(loadText, g_fntPP, g_Brush
                    , pi_xPos + l_Height / 100 * 15, l_yPos + l_Height / 100 * 80);

                // The next Y is 140 below the incoming Y.
                ret = l_yPos + l_Height;
            }
            return ret;
        }

        /// --------------------------------
        /// <summary>
        ///     Rb Multi画像描画 </summary>
        /// <param name="pb_drawFlg">描画フラグ</param>
        /// <param name="pi_xPos">描画X開始位置</param>
        /// <param name="pi_yPos">描画Y開始位置</param>
        /// <param name="pi_AddHeught">追加Y座標</param>
        /// <returns>次の描画Y開始位置</returns>
        /// <remarks></remarks>
        /// --------------------------------
        public int Draw_RbMulti_Illustration(bool pb_drawFlg, int pi_xPos, int pi_yPos, out int pi_AddHeught)
        {
            // When RbType is 0 or above 3, the height stays 0.
            pi_AddHeught = 0;
            int ret = pi_yPos;
            // Occupancy 1 selects the 2-port image, 2 the 4-port image and 3 both, stacked.
            int RbType = Get_RbMulti8_Occupacy();

            if (RbType > 0)
            {
                int l_yPos = pi_yPos + 10;
                const int l_Height = 120;

                switch (RbType)
                {
                    case 1:
                        // The height is worked out whether or not anything is drawn: 130 for one
                        // image and 250 for two. With pb_drawFlg false the return value is only
                        // pi_yPos + 10.
                        pi_AddHeught = l_yPos - pi_yPos + l_Height;
                        if (pb_drawFlg)
                            l_yPos = Draw_RbMultiPort2_Illustration(pi_xPos, l_yPos, l_Height);
                        break;
                    case 2:
                        pi_AddHeught = l_yPos - pi_yPos +  l_Height;
                        if (pb_drawFlg)
                            l_yPos = Draw_RbMultiPort4_Illustration(pi_xPos, l_yPos, l_Height);
                        break;
                    case 3:
                        pi_AddHeught = l_yPos - pi_yPos + l_Height * 2; ;
                        if (pb_drawFlg)
                        {
                            l_yPos = Draw_RbMultiPort2_Illustration(pi_xPos, l_yPos, l_Height);
                            l_yPos = Draw_RbMultiPort4_Illustration(pi_xPos, l_yPos, l_Height);
                        }
                        break;
                }
                ret = l_yPos;
            }
            return ret;
        }

        /// <summary>
        /// Rb Multiポート2系統画像描画処理
        /// </summary>
        /// <param name="pi_xPos">描画X開始座標</param>
        /// <param name="pi_yPos">描画Y開始座標</param>
        /// <param name="pi_Height">上下Yのいずれか</param>
        /// <returns>次の描画Y開始座標</returns>
        private int Draw_RbMultiPort2_Illustration(int pi_xPos, int pi_yPos, int pi_Height)
        {
            // The image comes from the resource manager under "_2port_marge".
            Image LD_2port = (Image)this._rm.GetObject("_2port_marge");

            int l_yPos = pi_yPos;
            int l_Height = pi_Height;
            _g.DrawImage(LD_2port, pi_xPos, l_yPos, l_Height, l_Height);

            // インドア
            string loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1529);
            // With a height of 120, integer division places the green label 20 right and 15 down;
            // the lower label below sits 90 down.
            _g.DrawString(loadText, g_fntPP, g_GreenBrush
            , pi_xPos + pi_Height / 100 * 20, l_yPos + pi_Height / 100 * 15);

            // アウトドア
            loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1530) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1531);
            _g.DrawString(loadText, g_fntPP, g_Brush
                , pi_xPos + pi_Height / 100 * 20, l_yPos + pi_Height / 100 * 90);

            // The next Y is directly below the image, with no gap.
            return l_yPos + l_Height;
        }

        /// <summary>
        /// Rb Multiポート4系統画像描画処理
        /// </summary>
        /// <param name="pi_xPos">描画X開始座標</param>
        /// <param name="pi_yPos">描画Y開始座標</param>
        /// <param name="pi_Height">上下Yのいずれか</param>
        /// <returns>次の描画Y開始座標</returns>
        private int Draw_RbMultiPort4_Illustration(int pi_xPos, int pi_yPos, int pi_Height)
        {
            // The same sizing as the 2-port helper, using the "_4port_marge" resource; the lower
            // label sits 85 down instead of 90.
            Image LD_2port = (Image)this._rm.GetObject("_4port_marge");

            int l_yPos = pi_yPos;
            int l_Height = pi_Height;
            _g.DrawImage(LD_2port, pi_xPos, l_yPos, l_Height, l_Height);

            // インドア
            string loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1532) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1533);
            _g.DrawString(loadText, g_fntPP, g_GreenBrush
            , pi_xPos + pi_Height / 100 * 20, l_yPos + pi_Height / 100 * 15);

            // アウトドア
            loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1534) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1535);
            _g.DrawString(loadText, g_fntPP, g_Brush
                , pi_xPos + pi_Height / 100 * 20, l_yPos + pi_Height / 100 * 85);

            // This method returns the Y directly below the image.
            return l_yPos + l_Height;
        }

        /// <summary>
        /// 室内８連機構成画像描画処理
        /// </summary>
        /// <param name="pb_drawFlg">描画フラグ</param>
        /// <param name="pi_xPos">描画X開始座標</param>
        /// <param name="pi_yPos">描画Y開始座標</param>
        /// <param name="pi_AddHeught">追加Y座標</param>
        /// <returns>次の描画Y開始座標</returns>
        /// <remarks></remarks>
        public int Draw_RbNoize_Illustration(bool pb_drawFlg, int pi_xPos, int pi_yPos, out int pi_AddHeught)
        {
            pi_AddHeught = 0;
            int retYpos = pi_yPos;

            // The Y and height below are computed even when pb_drawFlg is false, so callers always
            // get 105 as the added height.
            int l_yPos = pi_yPos + 10;
            const int Width = 170;
            const int Height = 95;
            if (pb_drawFlg)
            {
                Image LD_10spp_rb = (Image)_rm.GetObject("rb_noise");
                // The image is 170 by 95, and the label starts 30 above its bottom edge.
                _g.DrawImage(LD_10spp_rb, pi_xPos, l_yPos, Width, Height);

                // アウトドア
                string loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1527) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1528);
                _g.DrawString(loadText, g_fntPP, g_Brush
                    , pi_xPos + 10, l_yPos + Height - 30);
            }
            retYpos = l_yPos + Height;
            pi_AddHeught = retYpos - pi_yPos;
            return retYpos;
        }

        /// --------------------------------
        /// <summary>
        ///     EVKit画像描画 </summary>
        /// <param name="pb_drawFlg">描画フラグ</param>
        /// <param name="pi_xPos">描画X開始位置</param>
        /// <param name="pi_yPos">描画Y開始位置</param>
        /// <returns>次の描画Y開始位置</returns>
        /// <remarks></remarks>
        /// --------------------------------
        public int Draw_EVKit_Illustration(bool pb_drawFlg, int pi_xPos, int pi_yPos, out int pi_AddHeught)
        {
            pi_AddHeught = 0;
            int ret = pi_yPos;

            // EVkit?
            if (HasEVKit(0, g_dtViwIndr.Count))
            {
                int l_yPos = pi_yPos + 10;
                const int Height = 120;
                // With pb_drawFlg false nothing is drawn, but the 130 height is still reported.
                if (pb_drawFlg)
                {
                    Image LD_EVKit = (Image)_rm.GetObject("EV3");
                    _g.DrawImage(LD_EVKit, pi_xPos, l_yPos, Height, Height);

                    // アウトドア
                    string loadText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1536) + "\n\r    " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1537);
                    _g.DrawString(loadText, g_fntPP, g_Brush
                        , pi_xPos + Height / 100 * 15, l_yPos + Height / 100 * 80);
                }
                ret = l_yPos + Height;
                pi_AddHeught = ret - pi_yPos;
            }
            return ret;
        }

        /// --------------------------------
        /// <summary>
        ///     圧力センサーキットの説明書き出し </summary>
        /// <remarks></remarks>
        /// --------------------------------
        private void Draw_PressSensor_Comment()
        {
            // Nothing is drawn unless gb_PSSneed is set and an indoor unit needing the pressure
            // sensor kit is found.
            if (gb_PSSneed)
            {
                DataAccessIF_Class daIf = new DataAccessIF_Class();
                IndoorPipeUnit PSSIndrUnit = Search_PrssSensorKit_IndoorUnit();
                if (PSSIndrUnit == null)
                {
                    return;
                }
                
                // The block starts 20 below the cursor that draw_Outdoor stored.
                int l_x = gp_PSSCmntPos.X;
                int l_y = gp_PSSCmntPos.Y + 20;
                // gi_SPwidth serves both as the image height and as the x step to the text column.
                _g.DrawImage(g_PrsKit, l_x, l_y, gi_PsKit_width, gi_SPwidth);
                DXF_EVDX_Kit(l_x, l_y, gi_PsKit_width, gi_SPwidth, "3");
                l_x += gi_SPwidth + 2;

                string compName;
                // The out name is drawn first, followed by the returned string.
                string comp = daIf.Get_PressSensorKit_Name(out compName);

                // 圧力センサーキット
                string l_line = compName;
                _g.DrawString(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y);
                DXF_MLTEXT(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y, 7);
                // The size is measured once in g_fntX and used as the line step for every line
                // below.
                SizeF size = _g.MeasureString(l_line, g_fntX);
                l_y = l_y + (int)size.Height;

                l_line = comp;
                _g.DrawString(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y);
                DXF_MLTEXT(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y, 7);
                l_y = l_y + (int)size.Height;

                // "適用室内機 : ";
                l_line = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1891);
                _g.DrawString(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y);
                DXF_MLTEXT(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y, 7);

                // CurrentDan selects which PipeDiameter and SPInfo entry is read.
                int l_dpos = PSSIndrUnit.CurrentDan;
                l_y = l_y + (int)size.Height;

                // When CurrentDan is past the end of PipeDiameter, the liquid diameter line is
                // omitted.
                if (PSSIndrUnit.PipeDiameter.Count > l_dpos)
                {
                    // 1台でSPInfoが100又は200、つまりSPだけの機種もありえる
                    if (g_IndrUnit.Length == 1 && (g_IndrUnit[0].SPInfo[l_dpos] == 100 || g_IndrUnit[0].SPInfo[l_dpos] == 200))
                    {
                        // This case reads the third entry of the found unit, while the test itself
                        // checks the first element of g_IndrUnit.
                        l_line = PSSIndrUnit.PipeDiameter[l_dpos][2].Dia_Liquid;
                    }
                    else
                    {
                        l_line = PSSIndrUnit.PipeDiameter[l_dpos][0].Dia_Liquid;
                    }

                    // The line is text 163, then " : ", the liquid diameter and the display unit
                    // from uc.
                    l_line = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(163) + " : " + l_line + " " + uc.get_dspUnitDia();
                    _g.DrawString(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y);
                    DXF_MLTEXT(l_line, g_fntPP, g_RedBrush, l_x + 2, l_y, 7);
                }
            }
        }
    }
}

/*
 * Lays out the outdoor-unit part of a piping drawing and the indoor pictures of an ML system,
 * drawing most images, numbers and caption boxes twice: once through the DrawImage/DrawString
 * calls and once through the DXF_ helpers. The three outdoor methods each read the current row
 * from Utils._dtRowOutdoor and store its index, model and type in shared fields. They then call
 * DXF_Size and place the unit from the shared bias fields, g_DrawMode and the row's Position.
 * draw_Outdoor stores the end of its pipe-size legend in gp_PSSCmntPos, and
 * Draw_PressSensor_Comment starts its block from that point, so it relies on draw_Outdoor having
 * reached that branch first. draw_IndoorPicture_ML walks g_dtViwIndr and the p_IndrInfo list in
 * step, calling drawPipe_ML once per row and drowHiLowInho once at the end.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox;
using _IndrInfo = NewVRF._IndrInfo;

namespace Inst_Draw.Module
{
    public partial class DrawPiping
    {
        /// <summary>
        /// 3.3.1 Draw outdoor devices
        /// </summary>
        public void draw_Outdoor()
        {
            // One file-name slot per combined outdoor module. The loop below writes slot k for
            // each combination row, so this layout holds up to three modules.
            string[] getOutFileName = { "", "", "" };
            Image ImageOut;

            // These shared fields are written before the empty-result return below, so they change
            // even when nothing is drawn.
            string strOutIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = strOutIdx;
            string gs_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            this.gs_OutDR_Model = gs_OutDR_Model;
            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            // Each returned row is one module of the combined outdoor model for the current
            // series. With no rows the method leaves before DXF_Size and before any drawing.
            DataTable dtOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName_S(gs_OutDR_Model, Utils._Series);
            int nOutCnt = dtOutdr.Rows.Count;
            if (nOutCnt == 0)
                return;

            // Sorting by Conpo_No makes index k follow component order. The label loops below
            // rebuild the same sorted view so that number k+1 names the same module as image k.
            // The pipe helpers still receive the unsorted dtOutdr.
            DataView dvOutdr = new DataView(dtOutdr);
            dvOutdr.Sort = "Conpo_No";
            for (int k = 0; k < nOutCnt; k++)
            {
                getOutFileName[k] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName_S(dvOutdr[k]["OutDR_SubModel"].ToString(), Utils._Series);
            }

            // gi_OutdrNos holds the module count for other drawing steps in this class.
            gi_OutdrNos = nOutCnt;
            // Any Position value other than 0 or 2 falls through to the centre branch.
            int giOutDrPos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int giOutRBasextP = 0;

            // DXF_Size runs before any bias is computed and before the first DXF_ drawing call.
            DXF_Size();
            switch (g_DrawMode)
            {
                // Modes 1 and 3 lay the modules out horizontally. Only the X bias is set here;
                // gi_OutDrBiasY keeps whatever value it already had.
                case 1:
                case 3:
                    // 楳充, 楳充窃素惟, 薩猿奐紗析
                    gi_OutDrBiasX = gi_BiasX + gi_OutrBitwn - (gi_OutdrWidth / 2);
                    break;
                // Other modes stack the modules vertically. Only the Y bias and the pipe base
                // giOutRBasextP are set; gi_OutDrBiasX keeps its existing value.
                default:
                    if (giOutDrPos == 0)
                    { // painting left (0: left, 1: center, 2: right)
                        // Example with gi_BiasY 500 and gi_PosBias 20: left gives top 420 and base
                        // 480, right gives top 460 and base 520, centre gives top 440 and base
                        // 500.
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 4);
                        giOutRBasextP = gi_BiasY - gi_PosBias;
                    }
                    else if (giOutDrPos == 2)
                    {
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 2);
                        giOutRBasextP = gi_BiasY + gi_PosBias;
                    }
                    else
                    {
                        gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 3);
                        giOutRBasextP = gi_BiasY;
                    }
                    break;
            }

            // 室紗
            for (int k = 0; k < nOutCnt; k++)
            {
                ImageOut = null;
                ImageOut = CM.get_OutdoorPictureImage(getOutFileName[k]);
                // The mode test is repeated for every module, so pipes are drawn whether or not
                // the picture was found.
                if ((g_DrawMode == 1) || (g_DrawMode == 3))
                {
                    // 長籾塘惟喘薩
                    if (ImageOut != null)
                    {
                        // In the horizontal layout the modules sit at y 0, one gi_OutrBitwn apart.
                        // This branch makes no DXF_ call for the picture.
                        _g.DrawImage(ImageOut, gi_OutDrBiasX + (gi_OutrBitwn * k), 0, gi_OutdrWidth, gi_Outdrheight);
                    }

                    DrawOuterPipe_Hori(k, Bluepen[2], giOutDrPos, dtOutdr);
                }
                else
                {
                    // In the vertical layout each module is 5 below its slot of gi_OutrBitwn. The
                    // DXF outline and the number are emitted even when no picture was found.
                    if (ImageOut != null)
                        _g.DrawImage(ImageOut, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * k) + 5, gi_OutdrWidth, gi_Outdrheight);
                    // DXF
                    DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * k) + 5, gi_OutdrWidth, gi_Outdrheight);
                    // The number's Y adds half the width, not half the height, to the module's
                    // top.
                    DXF_MLTEXT((k + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + (gi_OutdrWidth / 2) - 2, gi_OutDrBiasY + (gi_OutrBitwn * k) + (gi_OutdrWidth / 2));

                    // giOutRBasextP, which depends on Position, is handed to the vertical pipe
                    // routine for every module.
                    DrawOuterPipe_Vert(k, Bluepen[2], giOutRBasextP, giOutDrPos, dtOutdr);
                }
            }
            // Caption area for modes 1 and 3, placed 40 to the right of the last module slot. Only
            // raster calls are made here, with no DXF copies.
            if ((g_DrawMode == 1) || (g_DrawMode == 3))
            {
                // 長籾塘惟, 楳充窃素惟
                int Ycmnt = gi_OutDrBiasY + 10;
                int cmntWIDTH = 130;
                int Xcmnt = gi_BiasX + (gi_OutrBitwn * nOutCnt) + 40;

                // n DXF
                _g.DrawRectangle(Bluepen[0], Xcmnt, Ycmnt, 100 + (cmntWIDTH * nOutCnt), 48);

                // Name, model name and comment are stacked, each line moving down by the measured
                // height of the text just drawn plus 4.
                int Ycmmn = Ycmnt + 2;
                string strTemp = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + 2, Ycmmn);
                SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["xModelName"].ToString();
                Ycmmn = Ycmmn + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmmn);
                size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                Ycmmn = Ycmmn + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmmn);

                // Per-module boxes start 92 + 10 right of the caption origin and are 130 apart.
                // Example: module 1 is at Xcmnt + 232, 124 wide and 38 tall.
                Xcmnt = Xcmnt + 92;
                dvOutdr = new DataView(dtOutdr);
                dvOutdr.Sort = "Conpo_No";
                for (int k = 0; k < nOutCnt; k++)
                {
                    int Xout = Xcmnt + 10 + (k * cmntWIDTH);
                    Ycmmn = Ycmnt + 5;
                    // n DXF
                    _g.DrawRectangle(Bluepen[0], Xout, Ycmmn, cmntWIDTH - 6, 38);
                    _g.DrawString((k + 1).ToString(), g_fntX2, g_Brush, Xout + 2, Ycmmn + 14);
                    // PICKET
                    int tmpBr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (tmpBr == 0)
                        strTemp = dvOutdr[k]["OutDR_Name_F"].ToString();
                    else if (tmpBr == 1)
                        strTemp = dvOutdr[k]["OutDR_Name_G"].ToString();
                    else
                        strTemp = dvOutdr[k]["OutDR_Name_X"].ToString();
                    _g.DrawString(strTemp, g_fntX, g_Brush, Xout + 15, Ycmmn + 5);
                    size_XO = _g.MeasureString(strTemp, g_fntX);
                    // A single module gets a blank second line. With several modules the first
                    // gets language text 171 and each later one gets text 172 followed by k, so
                    // the second module ends in 1.
                    if (nOutCnt == 1)
                        strTemp = " ";
                    else
                    {
                        if (k == 0)
                        {
                            strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);    //PICSIDE  1 妥薦煽
                        }
                        else
                        {
                            strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + (k).ToString();
                        }
                    }
                    _g.DrawString(strTemp, g_fntX, g_Brush, Xout + 15, Ycmmn + Convert.ToInt32(size_XO.Height) + 4);


                }
                // Modes 1 and 3 end here without touching gp_PSSCmntPos.
                return;
            }
            else
            {   // 憲粥憲

                // Vertical layout: the caption box starts 5 below the last module slot and is 125
                // wide and 75 + 40 per module tall. Example: three modules give a height of 195.
                // The DXF copies use gi_OutDrBiasX as origin, which is 10 left of the raster
                // Xcmnt.
                int Xcmnt = gi_OutDrBiasX + 10;
                int cmntWIDTH = 125;
                int Ycmnt = gi_OutDrBiasY + (gi_OutrBitwn * nOutCnt) + 5;

                // n DXF
                _g.DrawRectangle(Bluepen[0], Xcmnt, Ycmnt, cmntWIDTH, 75 + (40 * nOutCnt));
                DXF_Rectangle(gi_OutDrBiasX, Ycmnt, cmntWIDTH, 75 + (40 * nOutCnt));

                Ycmnt = Ycmnt + 10;
                string strTemp = Utils._dtRowOutdoor["Outdr_UName"].ToString();

                _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["xModelName"].ToString();
                Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                // Per-module boxes restart 75 below the end of the module stack and step 40 down
                // each. Example: module 2 is at +80, 118 wide and 37 tall.
                Ycmnt = gi_OutDrBiasY + (gi_OutrBitwn * nOutCnt) + 75;
                dvOutdr = new DataView(dtOutdr);
                dvOutdr.Sort = "Conpo_No";

                for (int k = 0; k < nOutCnt; k++)
                {
                    int realYcnt = Ycmnt + (k * 40);
                    _g.DrawRectangle(Bluepen[0], Xcmnt + 4, realYcnt, cmntWIDTH - 7, 37);// n DXF
                    DXF_Rectangle(gi_OutDrBiasX + 4, realYcnt, cmntWIDTH - 7, 37);
                    _g.DrawString((k + 1).ToString(), g_fntX2, g_Brush, Xcmnt + 5, realYcnt + 14);
                    DXF_MLTEXT((k + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + 8, realYcnt + 14);
                    int tmpBr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (tmpBr == 0)
                        strTemp = dvOutdr[k]["OutDR_Name_F"].ToString();
                    else if (tmpBr == 1)
                        strTemp = dvOutdr[k]["OutDR_Name_G"].ToString();
                    else
                        strTemp = dvOutdr[k]["OutDR_Name_X"].ToString();
                    _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 18, realYcnt + 5);
                    DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 18, realYcnt + 5);
                    size_XO = _g.MeasureString(strTemp, g_fntX);
                    // For a single module the raster second line is skipped, but the DXF_MLTEXT
                    // after the branch still emits the blank string.
                    if (nOutCnt == 1)
                    {
                        strTemp = " ";
                    }
                    else
                    {
                        if (k == 0)
                        {
                            strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);    //PICSIDE  1 妥薦煽
                        }
                        else
                        {
                            strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + (k).ToString();
                        }
                        _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 18, realYcnt + Convert.ToInt32(size_XO.Height) + 4);
                    }
                    DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 18, realYcnt + Convert.ToInt32(size_XO.Height) + 4);

                }

                //----------紗析 巷皋

                if ((g_DrawMode > 1))
                {
                    return;
                }
                // 圧再穿 巷皋
                Pen macPen = Bluepen[2];

                Xcmnt = gi_OutDrBiasX + 10;
                // The legend sits below the module boxes, allowing gi_OutrBitwn + 40 per module
                // plus 90. Example: gi_OutrBitwn 150 and two modules give gi_OutDrBiasY + 470.
                Ycmnt = gi_OutDrBiasY + ((gi_OutrBitwn + 40) * nOutCnt) + 90;

                string strCaption;
                // gi_HrFlag 1 draws a three-size sample followed by a two-size sample; any other
                // value draws a two-size sample followed by a one-size sample. Every later step
                // reuses the caption height measured in g_fntX1, although the rows are drawn in
                // g_fntPP.
                if (gi_HrFlag == 1)
                {
                    strCaption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970);   //GUI_MACPIP     巷皋贋刻
                    _g.DrawString(strCaption, g_fntX1, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                    size_XO = _g.MeasureString(strCaption, g_fntX1);
                    Ycmnt = Ycmnt + (int)(size_XO.Height) + 2;
                    // The aa, bb and cc letters are literal keys; the lines under the sample pipe
                    // pair each letter with a language text.
                    strCaption = "aa x bb x cc";
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);

                    // The raster sample line is 60 long while its DXF_Pipe counterpart is 20 long.
                    _g.DrawLine(macPen, Xcmnt, Ycmnt, Xcmnt + 60, Ycmnt);
                    DXF_Pipe(Xcmnt, Ycmnt, Xcmnt + 20, Ycmnt, false);

                    Ycmnt = Ycmnt + 5;
                    strCaption = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);    //GUI_LIQUID      蒸
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);

                    strCaption = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(976);    //GUI_LOWPRS   蒸
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);

                    strCaption = "cc:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(977);    //GUI_HIHPRS       仟
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    // The extra 3 separates the second sample from the first.
                    Ycmnt += (int)(size_XO.Height) + 3;

                    strCaption = "aa x bb";
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);
                    _g.DrawLine(macPen, Xcmnt, Ycmnt, Xcmnt + 60, Ycmnt);
                    DXF_Pipe(Xcmnt, Ycmnt, Xcmnt + 20, Ycmnt, false);

                    Ycmnt = Ycmnt + 5;
                    strCaption = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);    //GUI_LIQUID      蒸
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt = Ycmnt + (int)(size_XO.Height);

                    strCaption = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);    //GUI_GAS     仟
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                }
                else
                {
                    strCaption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970);    //GUI_MACPIP      巷皋贋刻
                    _g.DrawString(strCaption, g_fntX1, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                    size_XO = _g.MeasureString(strCaption, g_fntX1);
                    Ycmnt = Ycmnt + (int)(size_XO.Height) + 2;
                    // The two-size sample pairs aa and bb with texts 971 and 972, matching the
                    // second sample of the other branch.
                    strCaption = "aa x bb";
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);

                    _g.DrawLine(macPen, Xcmnt, Ycmnt, Xcmnt + 60, Ycmnt);
                    DXF_Pipe(Xcmnt, Ycmnt, Xcmnt + 20, Ycmnt, false);

                    Ycmnt = Ycmnt + 5;
                    strCaption = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);    //GUI_LIQUID     蒸
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt = Ycmnt + (int)(size_XO.Height);

                    strCaption = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);    //GUI_GAS     仟
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height) + 3;

                    // The one-size sample carries only the aa key.
                    strCaption = "aa";
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

                    Ycmnt += (int)(size_XO.Height);
                    _g.DrawLine(macPen, Xcmnt, Ycmnt, Xcmnt + 60, Ycmnt);
                    DXF_Pipe(Xcmnt, Ycmnt, Xcmnt + 20, Ycmnt, false);

                    Ycmnt = Ycmnt + 5;
                    strCaption = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);    //GUI_LIQUID      蒸
                    _g.DrawString(strCaption, g_fntPP, g_Brush, Xcmnt + 2, Ycmnt);
                    DXF_MLTEXT(strCaption, g_fntPP, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                }
                // Stores the raster origin and the top of the last legend line.
                // Draw_PressSensor_Comment starts 20 below this point.
                gp_PSSCmntPos.X = Xcmnt;
                gp_PSSCmntPos.Y = Ycmnt;
            }

        }
        /// <summary>
        /// 3.6.16 女保圧再穿+稼始但
        /// </summary>
        private void Draw_PressSensor_Comment()
        {
            // Draws nothing unless gb_PSSneed is set. The kit name comes from a fresh
            // DataAccessIF_Class, while captions use the shared mgo_Dba.
            if (gb_PSSneed)
            {
                DataAccessIF_Class mgo_Dba = new DataAccessIF_Class();
                // Without a matching indoor unit the method returns before anything is drawn.
                CustomTool.IndoorPipeUnit tmpIndrUnit = Search_PrssSensorKit_IndoorUnit();
                if (tmpIndrUnit == null)
                    return;
                int cmtX = gp_PSSCmntPos.X;
                int cmtY = gp_PSSCmntPos.Y + 20;

                // 圧再穿
                _g.DrawImage(g_PrsKit, cmtX, cmtY, gi_SPwidth, gi_SPwidth);
                DXF_SP(cmtX, cmtY, gi_SPwidth, gi_SPwidth);

                // 圧再穿始但
                cmtX = cmtX + gi_SPwidth + 2;
                string strTemp = "";
                // The out value is drawn first and the returned value second, one line apart.
                string strTemp2 = mgo_Dba.Get_PressSensorKit_Name(out strTemp);

                _g.DrawString(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                DXF_MLTEXT(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                // Every later line steps down by this one height, measured in g_fntX although the
                // text is drawn in g_fntPP.
                SizeF size_TP = _g.MeasureString(strTemp, g_fntX);
                cmtY = cmtY + (int)(size_TP.Height);

                _g.DrawString(strTemp2, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                DXF_MLTEXT(strTemp2, g_fntPP, g_RedBrush, cmtX + 2, cmtY);

                cmtY = cmtY + (int)(size_TP.Height);
                strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1891);    //DimensionDetailCaptionSP01   圧再穿乞
                _g.DrawString(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                DXF_MLTEXT(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);

                // CurrentDan selects the PipeDiameter entry. If the list is not longer than that
                // index, the diameter line is left out.
                int diaArrIdx = tmpIndrUnit.CurrentDan;
                cmtY = cmtY + (int)(size_TP.Height);
                if (tmpIndrUnit.PipeDiameter.Count > diaArrIdx)
                {
                    // 圧再穿伺旋侃尖
                    if (g_IndrUnit.Length == 1 && g_IndrUnit[0].SPInfo[diaArrIdx] == 100)
                    {
                        strTemp2 = tmpIndrUnit.PipeDiameter[diaArrIdx][2].Dia_Liquid;
                    }
                    else
                        strTemp2 = tmpIndrUnit.PipeDiameter[diaArrIdx][0].Dia_Liquid;
                    // Example of the composed text: language text 163, then " : ", the liquid
                    // diameter, a space and the unit text from get_dspUnitDia.
                    strTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(163) + " : " +
                        strTemp2 + " " + uc.get_dspUnitDia();

                    _g.DrawString(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                    DXF_MLTEXT(strTemp, g_fntPP, g_RedBrush, cmtX + 2, cmtY);
                }
            }
        }
        /// <summary>
        /// 3.3.2 Outdoor drawing for multi-kit   溺 
        /// </summary>
        public void draw_Outdoor_ML()
        {
            Image ImageOut;
            string strOutIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = strOutIdx;
            string gs_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            this.gs_OutDR_Model = gs_OutDR_Model;
            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            // This layout always shows one outdoor unit, so every count-based offset below uses 1.
            int nOutCnt = 1;
            gi_OutdrNos = nOutCnt;

            DXF_Size();

            switch (g_DrawMode)
            {
                case 1:
                case 3:
                    // 楳充, 楳充窃素惟, 薩猿奐紗析
                    gi_OutDrBiasX = gi_BiasX + gi_OutrBitwn - (gi_OutdrWidth / 2);
                    break;
                default:
                    // Vertical modes lift the unit by an eighth of its height using integer
                    // division. Example: height 80 gives 10; height 90 gives 22 / 2 = 11.
                    gi_outrdNzly = (gi_Outdrheight / 4) / 2;
                    gi_OutDrBiasY = gi_BiasY - gi_outrdNzly;
                    break;
            }
            // Only a null table is checked; Rows[0] below also needs at least one row.
            DataTable dtOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec_S(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutDR_Model), "ML");
            if (dtOutdr != null)
            {
                ImageOut = CM.get_OutdoorPictureImage(dtOutdr.Rows[0]["Pict_FileName"].ToString());
                if (ImageOut != null)
                {
                    if ((g_DrawMode == 1) || (g_DrawMode == 3))
                    {
                        // The horizontal picture sits one spacing right of gi_OutDrBiasX, unlike
                        // the first module in draw_Outdoor, which sits at the bias itself.
                        _g.DrawImage(ImageOut, gi_OutDrBiasX + (gi_OutrBitwn * nOutCnt), gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                    else
                    {
                        // No +5 offset, number label or pipe call is made here, unlike the
                        // vertical branch of draw_Outdoor.
                        _g.DrawImage(ImageOut, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                        // DXF convert
                        DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                }
            }
            if ((g_DrawMode == 1) || (g_DrawMode == 3))
            {
                // 長籾塘惟, 楳充窃素惟
                int cmntWIDTH = 130;
                int Xcmnt = gi_BiasX + (gi_OutrBitwn * (nOutCnt)) + 40;
                // This box uses gi_OutDrBiasY as its top, with no extra 10.
                _g.DrawRectangle(Bluepen[0], Xcmnt, gi_OutDrBiasY, 100 + (cmntWIDTH * nOutCnt), 48);
                int Ycmmn = gi_OutDrBiasY + 2;
                string strTemp = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + 2, Ycmmn);
                SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["xModelName"].ToString();
                Ycmmn = Ycmmn + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmmn);
                size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                Ycmmn = Ycmmn + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmmn);
            }
            else
            {   // 憲粥憲
                // Captions start one spacing plus 10 below the unit and draw at gi_OutDrBiasX + 2
                // in both outputs, with no surrounding box.
                int Ycmnt = gi_OutDrBiasY + (gi_OutrBitwn * (nOutCnt));

                Ycmnt = Ycmnt + 10;
                string strTemp = Utils._dtRowOutdoor["Outdr_UName"].ToString();

                _g.DrawString(strTemp, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["xModelName"].ToString();
                Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                size_XO = _g.MeasureString(strTemp, g_fntX);
                strTemp = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                _g.DrawString(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
                DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
            }
        }
        /// <summary>
        /// 3.3.3 Outdoor drawing for separate sevice joint box
        /// </summary>
        public void draw_Outdoor_SN()
        {
            string getOutFileName = "";
            Image ImageOut;
            string strOutIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = strOutIdx;
            string gs_OutDR_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            this.gs_OutDR_Model = gs_OutDR_Model;
            gi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());

            // Only row 0 of the SN spec is drawn, but the row count still scales the caption box.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec_S(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutDR_Model), "SN");
            int nOutCnt = dt.Rows.Count;
            // An empty result returns before DXF_Size and before any drawing.
            if (nOutCnt == 0)
                return;

            getOutFileName = dt.Rows[0]["Pict_FileName"].ToString();
            gi_OutdrNos = nOutCnt;
            int giOutDrPos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int giOutRBasextP = 0;

            DXF_Size();

            // Position mapping is mirrored from draw_Outdoor. Example with gi_BiasY 500 and
            // gi_PosBias 20: left gives top 460 and base 520, right gives 420 and 480. There is no
            // g_DrawMode check, so the layout is always vertical and gi_OutDrBiasX keeps its
            // existing value.
            if (giOutDrPos == 0)
            { // painting left (0: left, 1: center, 2: right)
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 2);
                giOutRBasextP = gi_BiasY + gi_PosBias;
            }
            else if (giOutDrPos == 2)
            {
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 4);
                giOutRBasextP = gi_BiasY - gi_PosBias;
            }
            else
            {
                gi_OutDrBiasY = gi_BiasY - (gi_PosBias * 3);
                giOutRBasextP = gi_BiasY;
            }

            // USER manual style drawing scheme V1.0  楳充賑楳充写態
            ImageOut = CM.get_OutdoorPictureImage(getOutFileName);
            if (ImageOut != null)
            {
                _g.DrawImage(ImageOut, gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
                // DXF convert
                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
            }
            // The number 1 is emitted only to DXF; no raster number is drawn for the unit.
            DXF_MLTEXT("1", g_fntX2, g_Brush, gi_OutDrBiasX + (gi_OutdrWidth / 2) - 2, gi_OutDrBiasY + (gi_OutdrWidth / 2));
            // 喘薩煽楳
            DrawOuterPipe_Vert(0, Bluepen[2], giOutRBasextP, giOutDrPos, dt);

            // 楳充(End Joint Box) 塘惟
            int Xcmnt = gi_OutDrBiasX + 10;
            int cmntWIDTH = 125;
            int Ycmnt = gi_OutDrBiasY + (gi_OutrBitwn * nOutCnt) + 5;

            // DXF convert
            _g.DrawRectangle(Bluepen[0], Xcmnt, Ycmnt, cmntWIDTH, 75 + (40 * nOutCnt));
            DXF_Rectangle(gi_OutDrBiasX, Ycmnt, cmntWIDTH, 75 + (40 * nOutCnt));
            Ycmnt = Ycmnt + 10;
            string strTemp = Utils._dtRowOutdoor["Outdr_UName"].ToString();

            _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + 2, Ycmnt);
            DXF_MLTEXT(strTemp, g_fntX1, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
            SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
            strTemp = Utils._dtRowOutdoor["xModelName"].ToString();
            Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
            _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmnt);
            DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);
            size_XO = _g.MeasureString(strTemp, g_fntX);
            strTemp = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
            _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 2, Ycmnt);
            DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 2, Ycmnt);

            Ycmnt = gi_OutDrBiasY + (gi_OutrBitwn * nOutCnt) + 75;
            int realYcnt = Ycmnt;
            // DXF convert
            _g.DrawRectangle(Bluepen[0], Xcmnt + 4, realYcnt, cmntWIDTH - 7, 37);
            DXF_Rectangle(gi_OutDrBiasX + 4, realYcnt, cmntWIDTH - 7, 37);
            _g.DrawString(("1").ToString(), g_fntX2, g_Brush, Xcmnt + 5, realYcnt + 14);
            DXF_MLTEXT(("1").ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + 8, realYcnt + 14);
            // Same brand rule as draw_Outdoor: 0 selects _F, 1 selects _G, anything else selects
            // _X, read from the first preferences row.
            int tmpBr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (tmpBr == 0)
                strTemp = dt.Rows[0]["OutDR_Name_F"].ToString();
            else if (tmpBr == 1)
                strTemp = dt.Rows[0]["OutDR_Name_G"].ToString();
            else
                strTemp = dt.Rows[0]["OutDR_Name_X"].ToString();
            _g.DrawString(strTemp, g_fntX, g_Brush, Xcmnt + 18, realYcnt + 5);
            DXF_MLTEXT(strTemp, g_fntX, g_Brush, gi_OutDrBiasX + 18, realYcnt + 5);
            size_XO = _g.MeasureString(strTemp, g_fntX);
        }
        /// <summary>
        /// 3.4.2 Indoor drawing for ML indoor unit in Mix/Dual module
        /// </summary>
        public void draw_IndoorPicture_ML(List<_IndrInfo> p_IndrInfo)
        {
            
            // p_IndrInfo must have at least as many entries as g_dtViwIndr, because entry k is
            // passed for each row.
            for (int k = 0; k < g_dtViwIndr.Count; k++)
            {
                // A null spec only skips the picture and captions; drawPipe_ML still runs for that
                // row.
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec_S(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[k]["INDR_Model"].ToString()), "ML");
                if (dt != null)
                {
                    Image ImageIndr = CM.get_IndoorBigPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
                    // In the picket
                    if (ImageIndr != null)
                    {
                        // Every indoor picture shares one X and is centred vertically on its row
                        // line. Example: gi_PHeight 100, gi_Indrheight 60, k 2 gives Y = gi_BiasY
                        // + 170.
                        int Xcmnt = gi_SmlBiasX + gi_BiasX + gi_Pwidth;  // 徨揮喘薩窒径
                        int Ycmnt = gi_BiasY + (gi_PHeight * k) - (gi_Indrheight / 2);

                        // USER manual style drawing scheme V1.0    喘薩煽楳
                        _g.DrawImage(ImageIndr, Xcmnt, Ycmnt, gi_IndrWidth, gi_Indrheight);
                        // The DXF outline is 10 narrower than the raster picture.
                        DXF_Indoor(Xcmnt, Ycmnt, gi_IndrWidth - 10, gi_Indrheight, false);
                        string strTemp = g_dtViwIndr[k]["INDR_UName"].ToString();
                        SizeF size_XO = _g.MeasureString(strTemp, g_fntX);
                        // Three caption lines start 1.5 line heights plus 4 above the row line and
                        // step down by the line height plus 4. The raster text uses g_fntX1 and
                        // the DXF text uses g_fntX.
                        Ycmnt = gi_BiasY + (gi_PHeight * k);
                        Ycmnt = Ycmnt - Convert.ToInt32(size_XO.Height * 1.5) - 4;
                        _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                        DXF_MLTEXT(strTemp, g_fntX, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                        Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                        strTemp = g_dtViwIndr[k]["xModel"].ToString();
                        _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                        DXF_MLTEXT(strTemp, g_fntX, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                        Ycmnt = Ycmnt + Convert.ToInt32(size_XO.Height) + 4;
                        strTemp = g_dtViwIndr[k]["INDR_Comment"].ToString();
                        _g.DrawString(strTemp, g_fntX1, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                        DXF_MLTEXT(strTemp, g_fntX, g_Brush, Xcmnt + gi_IndrWidth, Ycmnt);
                    }
                }
                drawPipe_ML(k,p_IndrInfo[k]);
            }
            // Runs once after every indoor row and its pipes have been drawn.
            drowHiLowInho();
        }
    }
}

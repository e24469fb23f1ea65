/*
 * Draws the outdoor-unit part of a refrigerant piping diagram on the shared Graphics _g, and
 * repeats most shapes and text into DXF output through the DXF_ helpers. Three entry points read
 * the selected outdoor row in Utils._dtRowOutdoor and draw outdoor artwork plus a label box.
 * draw_Outdoor handles a combination of several sub-units, draw_Outdoor_ML handles one unit for
 * the ML layout, and draw_Outdoor_SN handles one unit from the spec table. They write shared
 * fields (model, index, type, unit count, bias offsets, gi_outrdNzly) that later drawing reads.
 * For the ML layout, draw_IndoorPicture_ML draws each indoor unit and calls drawPipe_ML for it,
 * which may use a branch box from Draw_SmulBranch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;

namespace Inst_Const.Modure
{
    /// <summary>
    /// 외기유니트 - 차량에서 나가는 냉매배관
    /// </summary>
    public partial class DrawPiping
    {
        #region 실외기 아트웍 _ 1대
        /// <summary>
        /// 실외기 아트웍 그림 그리기
        /// </summary>
        public void draw_Outdoor()
        {
            // Holds one picture file name per combined sub-unit; it is resized below to the number
            // of rows from the combination query.
            string[] artWkImg = { "", "", "" };
            Image imgArt;
            // The index, model and type go into shared fields before any query runs, so they are
            // set even when the method returns early on an empty combination.
            string outIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = outIndex;

            string outModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = outModel;

            int outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            gi_OutDR_Type = outType;

            // Each row describes one sub-unit of the combined model, read through OutDR_SubModel.
            // The row count sets every loop, spacing and box size below.
            DataTable dtbl_comb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(outModel);
            int combiCnt = dtbl_comb.Rows.Count;
            // The array is resized to the row count. With zero rows the method returns before
            // anything is drawn and before gi_OutdrNos is updated.
            artWkImg = new string[combiCnt];

            if (combiCnt == 0)
                return;

            // The sort on Conpo_No sets the order of the pictures and of the labels 1..n. The pipe
            // helpers receive dtbl_comb itself, not this view.
            DataView dv_comb = new DataView(dtbl_comb);
            dv_comb.Sort = "Conpo_No";

            for (int i = 0; i < combiCnt; i++)
            {                
                artWkImg[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(dv_comb[i]["OutDR_SubModel"].ToString());               
            }

            gi_OutdrNos = combiCnt;

            /// Position : 0:우측, 1:후방, 2:좌측
            int outPosition = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int outPosition_y = 0;
            DXF_Size();
            // Modes 1 and 3 lay the sub-units out left to right, and only the X bias is set. Every
            // other mode stacks them vertically, and Position picks both the Y bias and the y
            // handed to the vertical pipe routine. For example, with gi_BiasY 300 and gi_PosBias
            // 20, Position 0 gives a bias of 220 and y 280, Position 2 gives 260 and 320, and any
            // other value gives 240 and 300.
            switch (g_DrawMode)
            {
                case 1:            // 실외기가 가로로 배치됨
                case 3:
                    // With gi_BiasX 50, gi_OutrBitwn 120 and gi_OutdrWidth 80, this is 130, and
                    // sub-unit i is drawn at 130 + 120*i. gi_OutDrBiasY is left unchanged on this
                    // path, yet the label box below uses it.
                    gi_OutDrBiasX = (gi_BiasX + gi_OutrBitwn - gi_OutdrWidth / 2);
                    break;
                default:
                    if (outPosition == 0)
                    {
                        gi_OutDrBiasY = gi_BiasY - gi_PosBias * 4;
                        outPosition_y = gi_BiasY - gi_PosBias ;
                    }
                    else if (outPosition == 2)
                    {
                        gi_OutDrBiasY = gi_BiasY - gi_PosBias * 2;
                        outPosition_y = gi_BiasY + gi_PosBias ;
                    }
                    else
                    {
                        gi_OutDrBiasY = gi_BiasY - gi_PosBias * 3;
                        outPosition_y = gi_BiasY ;
                    }
                    break;
            }

            for (int i = 0; i < combiCnt; i++)
            {                
                // When no image is found, the picture is skipped. The pipes are still drawn, and
                // in vertical mode the DXF outline and number are drawn too.
                imgArt = CM.get_OutdoorPictureImage(artWkImg[i]);

                if (g_DrawMode == 1 || g_DrawMode == 3)
                {
                    if (imgArt != null)
                    {
                        // Horizontal sub-units sit at y 0, spaced one gi_OutrBitwn apart.
                        _g.DrawImage(imgArt, gi_OutDrBiasX + gi_OutrBitwn * i, 0, gi_OutdrWidth, gi_Outdrheight);
                    }
                    DrawOuterPipe_Hori(i, Bluepen[2], outPosition, dtbl_comb);
                }
                else
                {
                    if (imgArt != null)
                    {
                        // Vertical sub-units are stacked one gi_OutrBitwn apart, 5 px below the
                        // bias.
                        _g.DrawImage(imgArt, gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * i + 5, gi_OutdrWidth, gi_Outdrheight);
                    }
                    DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn * i + 5, gi_OutdrWidth, gi_Outdrheight);
                    // The sub-unit number goes only to DXF. Its Y offset also uses half the unit
                    // width.
                    DXF_MLTEXT((i + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + gi_OutdrWidth / 2 - 2, gi_OutDrBiasY + gi_OutrBitwn * i + gi_OutdrWidth / 2);
                    DrawOuterPipe_Vert(i, Bluepen[2], outPosition_y, outPosition, dtbl_comb);
                }                
            }             

            if (g_DrawMode == 1 || g_DrawMode == 3)       // 실외기가 가로로 배치됨
            {
                int posY = gi_OutDrBiasY + 10;
                int tx_Width = 130;
                // The label box starts 40 px to the right of the last unit slot. It is 100 px wide
                // plus 130 px per sub-unit, so two units give a box 360 wide and 48 high.
                int posX = gi_BiasX + gi_OutrBitwn * combiCnt + 40;
                _g.DrawRectangle(Bluepen[0], posX, posY, 100 + tx_Width * combiCnt, 48);

                posY += 2;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                // The name is drawn in g_fntX1, but the line step is measured with g_fntX. Each
                // text line moves down by its measured height plus 4.
                _g.DrawString(outxtSend, g_fntX1, g_Brush, posX + 2, (float) posY);
                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);
                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);

                // The sub-unit boxes begin 92 px to the right of the label's left edge, leaving
                // that strip for the three main text lines. Each box is 124 wide and sits 130 px
                // after the previous one.
                posX += 92;
                DataView dv_subInfo = new DataView(dtbl_comb);
                dv_subInfo.Sort = "Conpo_No";
                for (int i = 0; i < combiCnt; i++)
                {
                    int tmp_Opx = posX + 10 + i * tx_Width;
                    posY = gi_OutDrBiasY + 15;
                    _g.DrawRectangle(Bluepen[0], tmp_Opx, posY, tx_Width - 6, 38);
                    _g.DrawString((i + 1).ToString(), g_fntX2, g_Brush, tmp_Opx + 2, posY + 14);
                    // Brand is read from the first preference row for every sub-unit. A value of 0
                    // picks the _F name, 1 picks _G and any other value picks _X.
                    int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (brand == 0)
                        outxtSend = dv_subInfo[i]["OutDR_Name_F"].ToString();
                    else if (brand == 1)
                        outxtSend = dv_subInfo[i]["OutDR_Name_G"].ToString();
                    else
                        outxtSend = dv_subInfo[i]["OutDR_Name_X"].ToString();
                    
                    _g.DrawString(outxtSend, g_fntX, g_Brush, tmp_Opx + 15, posY + 5);
                    sizel = _g.MeasureString(outxtSend, g_fntX);

                    // A single sub-unit gets a blank second line. Otherwise the first gets
                    // language text 171 and each later one gets text 172 followed by its index.
                    // Three units therefore show 171, 172+"1" and 172+"2".
                    if (combiCnt == 1)
                    {
                        outxtSend = " ";
                    }
                    else
                    {                        
                        if (i == 0)
                            outxtSend = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                        else
                            outxtSend = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + i.ToString();
                    }
                    _g.DrawString(outxtSend, g_fntX, g_Brush, tmp_Opx + 15, posY + Convert.ToInt32(sizel.Height) + 4);
                }
            }
            else
            {
                // In the stacked layout the label box sits below the last unit. Screen drawing is
                // shifted 10 px right of gi_OutDrBiasX, while the DXF copies use gi_OutDrBiasX
                // directly, so the DXF text and boxes lie 10 px further left.
                int outdrTxtX = gi_OutDrBiasX + 10;
                int outdrTxt_Width = 125;
                int outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 5;
                // The height is 75 plus 40 per sub-unit, so two units give 155. The sub-unit rows
                // start 70 px below the box top and each takes 40 px.
                _g.DrawRectangle(Bluepen[0], outdrTxtX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);
                DXF_Rectangle(gi_OutDrBiasX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);

                outdrTxtY += 10;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(outxtSend, g_fntX1, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                // Sub outdr position
                outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 75;
                DataView dv_subInfo = new DataView(dtbl_comb);
                dv_subInfo.Sort = "Conpo_No";
                for (int i = 0; i < combiCnt; i++)
                {
                    int tmp_Opy = outdrTxtY + i * 40;
                    _g.DrawRectangle(Bluepen[0], outdrTxtX + 4, tmp_Opy, outdrTxt_Width - 7, 37);
                    DXF_Rectangle(gi_OutDrBiasX + 4, tmp_Opy, outdrTxt_Width - 7, 37);
                    _g.DrawString((i + 1).ToString(), g_fntX2, g_Brush, outdrTxtX + 5, tmp_Opy + 14);
                    DXF_MLTEXT((i + 1).ToString(), g_fntX2, g_Brush, gi_OutDrBiasX + 8, tmp_Opy + 14);

                    int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    if (brand == 0)
                        outxtSend = dv_subInfo[i]["OutDR_Name_F"].ToString();
                    else if (brand == 1)
                        outxtSend = dv_subInfo[i]["OutDR_Name_G"].ToString();
                    else
                        outxtSend = dv_subInfo[i]["OutDR_Name_X"].ToString();

                    _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 18, tmp_Opy + 5);
                    DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 18, tmp_Opy + 5);
                    
                    sizel = _g.MeasureString(outxtSend, g_fntX);

                    // On screen the second line appears only for a combination of several units.
                    // The DXF text is written in both cases, as a single space when there is one
                    // unit.
                    if (combiCnt == 1)
                    {
                        outxtSend = " ";
                    }
                    else
                    {
                        if (i == 0)
                            outxtSend = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                        else
                            outxtSend = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + i.ToString();
                        _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 18, tmp_Opy + Convert.ToInt32(sizel.Height) + 4);
                    }
                    DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 18, tmp_Opy + Convert.ToInt32(sizel.Height) + 4);
                }


                // The legend is drawn only when g_DrawMode is 0 or below. Modes 1 and 3 never
                // enter this branch, and higher modes return here.
                if (g_DrawMode > 1)
                    return;

                Pen blpen = Bluepen[2];
                outdrTxtX = gi_OutDrBiasX + 10;
                // The legend starts below the units and label box. For example, gi_OutDrBiasY 100,
                // gi_OutrBitwn 120 and two units give 100 + 320 + 90 = 510.
                outdrTxtY = gi_OutDrBiasY + (gi_OutrBitwn + 40) * combiCnt + 90;
                // The gi_HrFlag 1 legend has two samples. The first is "aa x bb x cc", keyed to
                // texts 971, 976 and 977. The second is "aa x bb", keyed to 971 and 972. The
                // method returns at the end so the other legend is not drawn as well.
                if (gi_HrFlag == 1)
                {
                    outxtSend = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970));
                    _g.DrawString(outxtSend, g_fntX1, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                    // Every later legend line moves down by this heading height measured in
                    // g_fntX1, although those lines are drawn in g_fntPP.
                    sizel = _g.MeasureString(outxtSend, g_fntX1);
                    outdrTxtY += (int)sizel.Height + 2;

                    outxtSend = "aa x bb x cc";
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height;

                    // The sample pipe line is 60 px long on screen and 20 long in DXF.
                    _g.DrawLine(blpen, outdrTxtX, outdrTxtY, outdrTxtX + 60, outdrTxtY);
                    DXF_Pipe(outdrTxtX, outdrTxtY, outdrTxtX + 20, outdrTxtY, false);
                    outdrTxtY += 5;

                    outxtSend = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height;

                    outxtSend = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(976);
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height;

                    outxtSend = "cc:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(977);
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height + 3;

                    outxtSend = "aa x bb";
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height;

                    _g.DrawLine(blpen, outdrTxtX, outdrTxtY, outdrTxtX + 60, outdrTxtY);
                    DXF_Pipe(outdrTxtX, outdrTxtY, outdrTxtX + 20, outdrTxtY, false);
                    outdrTxtY += 5;

                    outxtSend = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                    outdrTxtY += (int)sizel.Height;

                    outxtSend = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);
                    _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                    DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                    return;
                }

                // The other legend also has two samples: "aa x bb" keyed to 971 and 972, then "aa"
                // keyed to 971.
                outxtSend = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(970));
                _g.DrawString(outxtSend, g_fntX1, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                sizel = _g.MeasureString(outxtSend, g_fntX1);
                outdrTxtY += (int)sizel.Height + 2;

                outxtSend = "aa x bb";
                _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                outdrTxtY += (int)sizel.Height;

                _g.DrawLine(blpen, outdrTxtX, outdrTxtY, outdrTxtX + 60, outdrTxtY);
                DXF_Pipe(outdrTxtX, outdrTxtY, outdrTxtX + 20, outdrTxtY, false);
                outdrTxtY += 5;

                outxtSend = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                outdrTxtY += (int)sizel.Height;

                outxtSend = "bb:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(972);
                _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                outdrTxtY += (int)sizel.Height + 3;

                outxtSend = "aa";
                _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                outdrTxtY += (int)sizel.Height;

                _g.DrawLine(blpen, outdrTxtX, outdrTxtY, outdrTxtX + 60, outdrTxtY);
                DXF_Pipe(outdrTxtX, outdrTxtY, outdrTxtX + 20, outdrTxtY, false);
                outdrTxtY += 5;

                outxtSend = "aa:" + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(971);
                _g.DrawString(outxtSend, g_fntPP, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntPP, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
            }
        }
        #endregion      

        /// <summary>
        /// Draws one outdoor unit and its text for the ML layout, with no combination lookup and no
        /// pipes. In modes other than 1 and 3 it sets gi_outrdNzly, which drawPipe_ML and
        /// Draw_SmulBranch read for pipe spacing, so this has to run first for those values to be
        /// current.
        /// </summary>
        public void draw_Outdoor_ML()   // 온라인 멀티용 실외기 아트웍
        {
            Image imgArt;
            string outIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = outIndex;

            string outModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = outModel;

            int outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            gi_OutDR_Type = outType;            

            int combiCnt = 1;
            gi_OutdrNos = combiCnt;
            DXF_Size();
            switch (g_DrawMode)
            {
                case 1:            // 실외기가 가로로 배치됨
                case 3:
                    gi_OutDrBiasX = (gi_BiasX + gi_OutrBitwn - gi_OutdrWidth / 2);
                    break;
                default:
                    // Integer division gives a height of 100 → 25 → 12. With gi_BiasY 200 the unit
                    // top is 188, and drawPipe_ML starts its pipes at 200, 224, 248 and so on.
                    gi_outrdNzly = gi_Outdrheight / 4 / 2;
                    gi_OutDrBiasY = (gi_BiasY - gi_outrdNzly);
                    int outPosition_y = gi_BiasY;
                    break;
            }

            // Only a null table is checked. Rows[0] is read whenever the table exists.
            DataTable dtbl_subOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outModel));

            if (dtbl_subOutdr != null)
            {
                imgArt = CM.get_OutdoorPictureImage(dtbl_subOutdr.Rows[0]["Pict_FileName"].ToString());
                if (imgArt != null)
                {
                    // In horizontal mode the image is shifted one gi_OutrBitwn to the right and no
                    // DXF outline is written. In other modes the DXF outline is written only when
                    // an image was found.
                    if (g_DrawMode == 1 || g_DrawMode == 3)
                    {
                        _g.DrawImage(imgArt, gi_OutDrBiasX + gi_OutrBitwn, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                    else
                    {
                        _g.DrawImage(imgArt, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                        DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                    }
                }
            }


            if (g_DrawMode == 1 || g_DrawMode == 3)       // 실외기가 가로로 배치됨
            {
                // The box starts at gi_OutDrBiasY itself, with no +10 as in draw_Outdoor. Since
                // combiCnt is 1, it is 230 wide.
                int posY = gi_OutDrBiasY;
                int tx_Width = 130;
                int posX = gi_BiasX + gi_OutrBitwn * combiCnt + 40;
                _g.DrawRectangle(Bluepen[0], posX, posY, 100 + tx_Width * combiCnt, 48);

                posY += 2;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(outxtSend, g_fntX1, g_Brush, posX + 2, (float)posY);
                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);
                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                posY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, posX + 2, (float)posY);
            }
            else
            {
                // The stacked text has no surrounding box. It starts one gi_OutrBitwn plus 10
                // below the unit top, and screen and DXF use the same X.
                int outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt;
                outdrTxtY += 10;
                string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
                _g.DrawString(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
                SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

                sizel = _g.MeasureString(outxtSend, g_fntX);
                outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
                outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
                _g.DrawString(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, (float)outdrTxtY);
                DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);
            }

        }

        /// <summary>
        /// 색코어 실외기 아트웍 그리기
        /// </summary>
        public void draw_Outdoor_SN()
        {
            // Always uses the stacked layout whatever g_DrawMode is. It takes the picture and
            // names from the first spec row and never sets gi_OutDrBiasX, so the current value of
            // that field is used.
            string tmp_MLNAME = "";
            Image imgArt;
            string outIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = outIndex;

            string outModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            gs_OutDR_Model = outModel;

            int outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            gi_OutDR_Type = outType;

            // A zero row count returns after the shared fields are set. Only row 0 is drawn, but
            // the full count still sizes the offsets and the box.
            DataTable dtbl_comb = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outModel));
            int combiCnt = dtbl_comb.Rows.Count;

            if (combiCnt == 0)
                return;

            tmp_MLNAME = dtbl_comb.Rows[0]["Pict_FileName"].ToString();

            gi_OutdrNos = combiCnt;
            int outPosition = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            int outPosition_y = 0;
            DXF_Size();
            // The Position mapping is mirrored from draw_Outdoor. With gi_BiasY 300 and gi_PosBias
            // 20, Position 0 gives a bias of 260 and y 320, Position 2 gives 220 and 280, and any
            // other value gives 240 and 300.
            if (outPosition == 0)
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 2;
                outPosition_y = gi_BiasY + gi_PosBias;
            }
            else if (outPosition == 2)
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 4;
                outPosition_y = gi_BiasY - gi_PosBias;
            }
            else
            {
                gi_OutDrBiasY = gi_BiasY - gi_PosBias * 3;
                outPosition_y = gi_BiasY;
            }

            imgArt = CM.get_OutdoorPictureImage(tmp_MLNAME);
            // Unlike the stacked path of draw_Outdoor, the DXF outline here is written only when
            // the image exists.
            if (imgArt != null)
            {
                _g.DrawImage(imgArt, gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + 5, gi_OutdrWidth, gi_Outdrheight);
            }
            // The number "1" next to the unit goes only to DXF. On screen the "1" appears in the
            // sub-unit box.
            DXF_MLTEXT("1", g_fntX2, g_Brush, gi_OutDrBiasX + gi_OutdrWidth / 2 - 2, gi_OutDrBiasY + gi_OutdrWidth / 2);

            int comb_Post = outPosition;
            // The pipe is drawn as sub-unit 0, and the pipe routine is handed the spec table.
            DrawOuterPipe_Vert(0, Bluepen[2], outPosition_y, comb_Post, dtbl_comb);

            // The label box follows draw_Outdoor's stacked layout, again 10 px further right on
            // screen than in DXF.
            int outdrTxtX = gi_OutDrBiasX + 10;
            int outdrTxt_Width = 125;
            int outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 5;
            _g.DrawRectangle(Bluepen[0], outdrTxtX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);
            DXF_Rectangle(gi_OutDrBiasX, outdrTxtY, outdrTxt_Width, 75 + 40 * combiCnt);

            outdrTxtY += 10;
            string outxtSend = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(outxtSend, g_fntX1, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX1, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            SizeF sizel = _g.MeasureString(outxtSend, g_fntX);
            outxtSend = Utils._dtRowOutdoor["xModelName"].ToString();

            outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            sizel = _g.MeasureString(outxtSend, g_fntX);
            outxtSend = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            outdrTxtY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 2, (float)outdrTxtY);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 2, outdrTxtY);

            // Sub outdr position
            outdrTxtY = gi_OutDrBiasY + gi_OutrBitwn * combiCnt + 75;
            // A single sub-unit box sits at the fixed 75 px offset. No 171/172 line is drawn.
            int tmp_Opy = outdrTxtY;
            _g.DrawRectangle(Bluepen[0], outdrTxtX + 4, tmp_Opy, outdrTxt_Width - 7, 37);
            DXF_Rectangle(gi_OutDrBiasX + 4, tmp_Opy, outdrTxt_Width - 7, 37);

            _g.DrawString("1", g_fntX2, g_Brush, outdrTxtX + 5, tmp_Opy + 14);
            DXF_MLTEXT("1", g_fntX2, g_Brush, gi_OutDrBiasX + 8, tmp_Opy + 14);

            // Brand 0 picks _F, 1 picks _G and any other value picks _X, all from spec row 0.
            int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (brand == 0)
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_F"].ToString();
            else if (brand == 1)
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_G"].ToString();
            else
                outxtSend = dtbl_comb.Rows[0]["OutDR_Name_X"].ToString();

            _g.DrawString(outxtSend, g_fntX, g_Brush, outdrTxtX + 18, tmp_Opy + 5);
            DXF_MLTEXT(outxtSend, g_fntX, g_Brush, gi_OutDrBiasX + 18, tmp_Opy + 5);
            sizel = _g.MeasureString(outxtSend, g_fntX);

        }

        /// <summary>
        /// For each row of g_dtViwIndr it draws the indoor picture and three text lines, then that
        /// row's pipe. p_IndrInfo is indexed by the same i, so it needs at least g_dtViwIndr.Count
        /// entries. The pipe is drawn even when the spec or image is missing. The high/low pressure
        /// marks are added once, after every row.
        /// </summary>
        public void draw_IndoorPicture_ML(List<_IndrInfo> p_IndrInfo)
        {
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // When the spec is null, the picture and text are skipped. Otherwise Rows[0] is
                // read.
                DataTable dtbl_INDR_Spec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Model"].ToString()));
                if (dtbl_INDR_Spec != null)
                {
                    Image imgArt = CM.get_IndoorBigPictureImage(dtbl_INDR_Spec.Rows[0]["Pict_FileName"].ToString());
                    if (imgArt != null)
                    {
                        // The left edge equals the X where drawPipe_ML ends its last pipe segment.
                        // The picture is centred vertically on the row line gi_BiasY +
                        // gi_PHeight*i.
                        int posx = gi_SmlBiasX + gi_BiasX + gi_Pwidth;
                        int posy = gi_BiasY + gi_PHeight * i - gi_Indrheight / 2;

                        _g.DrawImage(imgArt, posx, posy, gi_IndrWidth, gi_Indrheight);
                        // The DXF indoor shape is 10 narrower than the screen image.
                        DXF_Indoor(posx, posy, gi_IndrWidth - 10, gi_Indrheight, false);

                        string tmp_txtView = g_dtViwIndr[i]["INDR_UName"].ToString();
                        // The text height is measured in g_fntX, the DXF font, while screen text
                        // uses g_fntX1.
                        SizeF sizel = _g.MeasureString(tmp_txtView, g_fntX);
                        int appY = gi_BiasY + gi_PHeight * i;
                        // The first line sits 1.5 line heights plus 4 above the row line. For a
                        // row line of 260 and a height of 12, this gives 238, then 254 and 270.
                        appY -= Convert.ToInt32(sizel.Height * 1.5) + 4;
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);

                        appY += Convert.ToInt32(sizel.Height) + 4;
                        tmp_txtView = g_dtViwIndr[i]["xModel"].ToString();
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);

                        appY += Convert.ToInt32(sizel.Height) + 4;
                        tmp_txtView = g_dtViwIndr[i]["INDR_Comment"].ToString();
                        _g.DrawString(tmp_txtView, g_fntX1, g_Brush, posx + gi_IndrWidth, appY);
                        DXF_MLTEXT(tmp_txtView, g_fntX, g_Brush, posx + gi_IndrWidth, appY);
                    }
                }
                drawPipe_ML(i, p_IndrInfo[i]);
            }

            drowHiLowInho();  // 주배관 고,저압 표기
        }

        /// <summary>
        /// Routes one pipe from the outdoor side to indoor row pi_order in three segments and
        /// records that row's diameter position. Rows are addressed by pi_order in both g_IndrUnit
        /// and the screen geometry.
        /// </summary>
        public void drawPipe_ML(int pi_order, _IndrInfo p_info)
        {
            int posXS = 0, posXI = 0, posXE = 0;
            int posYS = 0, posYI = 0, posYE = 0;
            int sml_order = 0;
            // Orders 0 and 1 both get 0; order 3 gets 2. Orders 0 and 1 therefore share the same
            // vertical column.
            if (pi_order >= 2)
                sml_order = pi_order - 1;

            SizeF sizel = _g.MeasureString(p_info.text, g_fntX);
            int appX = 0;
            int appY = 0;

            posXS = gi_SmlBiasX + gi_OutDrBiasX + gi_OutdrWidth + gi_ML_UnitWidth;
            // Each order from 2 onward turns down gi_HNzlX further left, so the vertical runs do
            // not overlap.
            posXE = posXS + gi_OutDrBiasX2 - gi_HNzlX * sml_order;

            // Pipe starts are spaced 2*gi_outrdNzly apart. That value is set by draw_Outdoor_ML.
            posYS = gi_BiasY + gi_outrdNzly * 2 * pi_order;

            // The label is right-aligned, ending 5 px before the start X, and centred on the pipe
            // height.
            appX = posXS - (Convert.ToInt32(sizel.Width) + 5);
            appY = posYS - Convert.ToInt32(sizel.Height) / 2;

            _g.DrawString(p_info.text, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(p_info.text, g_fntX1, g_Brush, appX, appY);


            posXI = posXS;
            posYI = posYS;
            // With flag 2, order 0 draws the branch box and saves its geometry in gi_BBInfo. Order
            // 2 connects from the box's bottom centre. Order 2 therefore depends on order 0 having
            // run earlier in the same pass. Other orders get no link.
            if (gi_SmlMLFlag == 2)
            {
                if (pi_order == 0)
                {
                    gi_BBInfo = Draw_SmulBranch(posXI, posYI);
                }
                else if (pi_order == 2)
                {
                    int posBBX = gi_BBInfo[0] + gi_BBInfo[2] / 2;
                    int posBBY = gi_BBInfo[1] + gi_BBInfo[3];

                    _g.DrawLine(Bluepen[2], posBBX, posBBY, posBBX, posYS);
                    DXF_Pipe(posBBX, posBBY, posBBX, posYS, false);
                    _g.DrawLine(Bluepen[2], posBBX, posYS, posXI, posYS);
                    DXF_Pipe(posBBX, posYS, posXI, posYS, false);
                }
            }
            else
            {
                if (pi_order == 0)
                {
                    // Without the branch box, order 0 gets language text 228 placed 3 px left of
                    // the start and two line heights above it.
                    string str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);

                    sizel = _g.MeasureString(str, g_fntX);
                    appX = posXI - (Convert.ToInt32(sizel.Width) + 3);
                    appY = posYI - Convert.ToInt32(sizel.Height) * 2;
                    _g.DrawString(str, g_fntX1, g_Brush, appX, appY);
                    DXF_MLTEXT(str, g_fntX1, g_Brush, appX, appY);
                }
            }

            // The pipe runs across at the start height to posXE, then vertically to the indoor row
            // line, then across to the indoor picture's left edge.
            _g.DrawLine(Bluepen[2], posXI, posYI, posXE, posYI);
            DXF_Pipe(posXI, posYI, posXE, posYI, false);

            posYE = gi_BiasY + gi_PHeight * pi_order;
            _g.DrawLine(Bluepen[2], posXE, posYI, posXE, posYE);
            DXF_Pipe(posXE, posYI, posXE, posYE, false);
            posXS = gi_SmlBiasX + gi_BiasX + gi_Pwidth;

            _g.DrawLine(Bluepen[2], posXE, posYE, posXS, posYE);
            DXF_Pipe(posXE, posYE, posXS, posYE, false);

            // A new diameter record copies the model and diameters from g_IndrUnit[pi_order], adds
            // the label position, and is stored back before Drow_MLPipeDiaLength reads that unit.
            _PipeDia tmp_Dia = new _PipeDia();
            tmp_Dia.SP_Model = g_IndrUnit[pi_order].CrtPPDiameter.SP_Model;
            tmp_Dia.Dia_Gas = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Gas;
            tmp_Dia.Dia_Liquid = g_IndrUnit[pi_order].CrtPPDiameter.Dia_Liquid;
            tmp_Dia.X = gi_BiasX - gi_OutDrBiasX2;
            tmp_Dia.Y = posYE;
            g_IndrUnit[pi_order].CrtPPDiameter = tmp_Dia;

            Drow_MLPipeDiaLength(pi_order);
        }

        /// <summary>
        /// Draws the branch box left of the given point and its feed pipe and labels. It returns
        /// the box as x, y, width, height, which drawPipe_ML uses for order 2.
        /// </summary>
        private int[] Draw_SmulBranch(int pi_SmlposX, int pi_SmlposY)
        {
            int[] f_Reval = new int[4];
            int appW = 6;
            // The box is square. With gi_outrdNzly 12 the side is 36, its right edge is at the
            // given X, and its top is 6 above the given Y.
            int appSize = (gi_outrdNzly + appW) * 2;
            int appH = appSize;
            int posX = pi_SmlposX - appSize;
            int posY = pi_SmlposY - appW;

            f_Reval[0] = posX;
            f_Reval[1] = posY;
            f_Reval[2] = appSize;
            f_Reval[3] = appH;

            _g.DrawRectangle(BlackPen, posX, posY, appSize, appH);
            DXF_Rectangle(posX, posY, appSize, appH);

            // The feed pipe runs from the box's left edge at mid-height to a point 15 px short of
            // the outdoor unit plus ML unit width, before gi_SmlBiasX is added.
            int appX = gi_OutDrBiasX + gi_OutdrWidth + gi_ML_UnitWidth - 15;
            int appY = posY + appH / 2;

            _g.DrawLine(Bluepen[2], posX, appY, appX, appY);
            DXF_Pipe(posX, appY, appX, appY, false);
            string tmp_txtview = g_SmlMlDia.PpType + uc.get_dspUnitLength();
            SizeF sizel = _g.MeasureString(tmp_txtview, g_fntX);

            // The pipe type and length unit are written above the pipe, 10 px right of its end.
            appX += 10;
            appY -= Convert.ToInt32(sizel.Height) + 2;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            tmp_txtview = g_SmlMlDia.Dia_Liquid + "x" + g_SmlMlDia.Dia_Gas;
            // The liquid x gas diameters go one line lower and 5 px to the left. The SP_Model goes
            // 2 px below the box, at a net 20 px right of the pipe end.
            appX -= 5;
            appY += Convert.ToInt32(sizel.Height) + 4;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            tmp_txtview = g_SmlMlDia.SP_Model;
            appX += 15;
            appY = posY + appH + 2;
            _g.DrawString(tmp_txtview, g_fntX1, g_Brush, appX, appY);
            DXF_MLTEXT(tmp_txtview, g_fntX1, g_Brush, appX, appY);

            return f_Reval;
        }
    }
}

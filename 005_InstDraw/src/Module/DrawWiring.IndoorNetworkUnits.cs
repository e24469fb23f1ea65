/*
 * Lays out and draws the indoor side of a wiring diagram: indoor unit boxes with picture and
 * labels, their remote-controller and option boxes, Fresh Master branch boxes, and network units
 * placed below the indoor rows. Labels are drawn on the GDI+ surface _g with DrawString and then
 * repeated through DXF_MLTEXT. Rectangles are repeated through DXF_Indoor or DXF_Rectangle, so
 * screen and DXF output are built in one pass. The methods share the class's unit arrays
 * (g_IndrUnit, g_RCUnit, g_OptionUnits, g_BranchBox, g_NWUnit, g_NWRCUnit) and write each placed
 * unit's Location back into them. Draw_NetworkUnit_FM and Draw_NetworkUnit_SN take their position
 * from g_IndrUnit Locations, so an indoor drawing method must have set those first.
 */
using Inst_Draw.Module.ClsSTC_GLB;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using Inst_Draw.Module;
using Inst_Draw.CustomTool;
using Inst_Draw.Properties;
using _IndrInfo = NewVRF._IndrInfo;



namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        //--------------------------
        #region Indoor Unit

        //  室内ライン番号
        public void Draw_IndoorUnit_LineNos(int pi_LineMode)
        {
            // Only line mode 0 draws these line-number labels; the file's own comments call mode 0
            // the simultaneous display. Any other mode returns without drawing.
            if (pi_LineMode != 0) { return; }
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            string str_tmp = "";

            // X is the same for every row; only Y changes, one gi_PHeight row per unit index.
            int posX = gi_BiasX + gi_BiasIndrX; 
            int posY = 0;  int wx = 0;  int hx = 0;

            for (int ix = 0; ix < g_IndrUnit.Length; ix++)
            {
                // Row Y comes from the index, not from a stored Location, using the same bias and
                // +2 as Draw_IndoorUnitW_Hr so the label lands inside that box. Example: gi_BiasY
                // 100, gi_PHeight 60 and ix 2 give 222.
                posY = gi_BiasY + gi_PHeight * ix + 2;
                int li_LineNos = g_IndrUnit[ix].LineNos;
                // A LineNos of 0 prints "- W" instead of "0 W".
                str_tmp = li_LineNos.ToString() + " W"; 
                if (li_LineNos == 0){str_tmp = "- W";}
                fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                // hx places the text's top one text height above the box bottom, so the label
                // rests on the bottom edge.
                hx = (int)(g_IndrUnit[ix].Height-fs.Height);
                // wx makes the label end at the box's horizontal middle. Example: Width 120 and a
                // text 30 px wide give 60 - 30 = 30, so it spans 30..60 before the -2 shift left.
                wx = (int)(g_IndrUnit[ix].Width/2 - fs.Width);

                _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx-2, posY+hx);
                DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx-2, posY+hx);

                //  UARTありの場合
                if (g_IndrUnit[ix].Can_Cnnect_UART)
                {
                    str_tmp = "UART";
                    fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                    // UART is raised two text heights from the bottom, one line above the
                    // line-number label, and right-aligned to the box's right edge.
                    hx = (int)(g_IndrUnit[ix].Height - fs.Height*2);
                    wx = (int)(g_IndrUnit[ix].Width - fs.Width);

                    _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx-2, posY + hx);
                    DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx-2, posY + hx);
                }

            }
        }

        public void Draw_IndoorUnitW_Hr(int pi_LineMode)
        {
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            int posX = 0;  int posY = 0; int wx = 0; int hx = 0; int hy = 0;

            posX = gi_BiasX + gi_BiasIndrX;
            for (int ix = 0; ix < g_IndrUnit.Length; ix++)
            {
                // By default the unit is shown with a solid outline; only FutureFlag 1 can change
                // either flag.
                bool pb_Show = true;      //将来機型の場合は、設定に依る
                bool pb_Dash = false;
                // A future unit is hidden when CM.Preference_Future returns false for
                // gb_ReportVRF.
                if (g_IndrUnit[ix].FutureFlag == 1) { pb_Show = CM.Preference_Future(gb_ReportVRF); }

                posY = gi_BiasY + gi_PHeight * ix + 2;
                // Location is stored before the visibility check, so a hidden future unit still
                // has a position for later layout, such as the network units that read g_IndrUnit
                // Locations.
                g_IndrUnit[ix].Location = new Point(posX, posY);

                if (pb_Show)
                {
                    // Bluepen[0] is shared by all rectangles in this class, so its dash style is
                    // set per unit here.
                    Bluepen[0].DashStyle = DashStyle.Solid;
                    if (g_IndrUnit[ix].FutureFlag == 1)
                    {
                        Bluepen[0].DashStyle = DashStyle.Dash;
                        pb_Dash = true;
                    }
                    _g.DrawRectangle(Bluepen[0], posX, posY, g_IndrUnit[ix].Width, g_IndrUnit[ix].Height);

                    //
                    DXF_Indoor(posX, posY, g_IndrUnit[ix].Width, g_IndrUnit[ix].Height, pb_Dash);

                    // Restored right after the rectangle; leaving Dash set would carry the
                    // future-unit style into every later box drawn with this pen.
                    Bluepen[0].DashStyle = DashStyle.Solid;

                    //  室内ユニット絵
                    Size iz0 = g_IndrUnit[ix].IndrImgSize;

                    //形式M
                    Image img = CM.get_IndoorPictureImage_S(g_dtViwIndr[ix]["INDR_Model"].ToString(), Utils._Series);

                    //コントローラ
                    if (CM.Is_DxKit_Type(g_IndrUnit[ix].INDR_Type.ToString()) == true)
                    {
                        // DX-kit units show a controller picture, looked up through DA by model,
                        // instead of the unit picture. This branch takes priority over the
                        // future-unit picture.
                        string ps_IndrModel = g_IndrUnit[ix].INDR_Model;
                        string ps_pictFile = this.DA.Get_Controller_PictFile(ps_IndrModel);

                        img = CM.get_ControllerPictureImage(ps_pictFile); 
                    }
                    else if (g_IndrUnit[ix].FutureFlag == 1)
                    {//将来機型
                        // A future unit uses the first image from Get_FutureUnit_Image(1) only
                        // when that image is non-null; otherwise the model picture chosen above
                        // stays.
                        Image[] aimg_wk = CM.Get_FutureUnit_Image(1);
                        if (aimg_wk[0] != null) { img = aimg_wk[0]; }
                    }
                    
                    // A missing picture is skipped and only the box and labels remain. The picture
                    // is inset by (1,2) and sized by IndrImgSize, not by its own pixel size. It
                    // goes to the screen only; the DXF gets no picture.
                    if(img != null) { _g.DrawImage(img, posX +1, posY +2, iz0.Width, iz0.Height); }

                    //  個別表示 表示対象
                    if (g_IndrUnit[ix].Text.Length > 0)
                    {
                        fs = _g.MeasureString(g_IndrUnit[ix].Text, g_fntX);  // 文字数PIX
                        // hy centres the text vertically, minus 2. Example: Height 60 and text
                        // height 14 give 23 - 2 = 21. The name and address below are stacked
                        // relative to hy.
                        hy = (int)((g_IndrUnit[ix].Height - fs.Height) / 2f) -2;

                        // Screen text starts just right of the picture, while the DXF copy starts
                        // at the fixed posX+5; the two outputs use different x offsets.
                        _g.DrawString(g_IndrUnit[ix].Text, g_fntX, g_Brush, posX + iz0.Width + 2, posY + hy);
                        DXF_MLTEXT(g_IndrUnit[ix].Text, g_fntX, g_Brush, posX+5, posY + hy);
                    }

                    //室内機名のテキスト情報
                    if (g_IndrUnit[ix].IndoorName.Length > 0)
                    {
                        fs = _g.MeasureString(g_IndrUnit[ix].IndoorName, g_fntX);  // 文字数PIX
                        // The name sits one of its own text heights above the centred line: hx =
                        // hy - name height. The +1 when drawing pulls it one pixel toward the
                        // centre line.
                        hx = (int)(hy - fs.Height);

                        _g.DrawString(g_IndrUnit[ix].IndoorName, g_fntX, g_Brush, posX + iz0.Width + 2, posY + hx +1);
                        DXF_MLTEXT(g_IndrUnit[ix].IndoorName, g_fntX, g_Brush, posX + 5, posY + hx + 1);
                    }


                    //棟住所
                    if (g_IndrUnit[ix].Address.Length > 0)
                    {
                        fs = _g.MeasureString(g_IndrUnit[ix].Address, g_fntX);  // 文字数PIX
                        // The address sits one text height below the centred line. The -1 when
                        // drawing pulls it one pixel back toward the centre.
                        hx = (int)(hy + fs.Height);

                        _g.DrawString(g_IndrUnit[ix].Address, g_fntX, g_Brush, posX + iz0.Width + 2, posY + hx - 1);
                        DXF_MLTEXT(g_IndrUnit[ix].Address, g_fntX, g_Brush, posX + 5, posY + hx - 1);
                    }

                    //  室内機ライン
                    //  同時表示Mode0
                    string str_tmp = g_IndrUnit[ix].Y1Y2Y3;
                    // In mode 0, Y1Y2Y3 goes in the top-right corner. Its DXF copy is 3 units
                    // lower than the screen text.
                    if (pi_LineMode == 0)
                    {
                        fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                        hx = 0;
                        wx = (int)(g_IndrUnit[ix].Width - fs.Width);

                        _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                        DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx, posY + hx + 3);
                    }


                    //  室内機x1x2             
                    if (pi_LineMode == 0)
                    {  //同時の場合のみ
                        // gs_x1x2 is one class-level string, the same for every unit. It is placed
                        // at the bottom-left corner.
                        str_tmp = gs_x1x2;
                        fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                        hx = (int)(g_IndrUnit[ix].Height - fs.Height);
                        wx = 0;

                        _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                        DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                    }

                    //  室内機 L.N
                    if (gi_drawType == 0)
                    { //同時のみ
                        // L.N is drawn only when gi_drawType is 0 and the line mode is 1. It goes
                        // in the bottom-right corner, 2 px in from the right edge.
                        if (pi_LineMode == 1)
                        {
                            str_tmp = "L.N";
                            // When Destination in the first preference row converts to 2, the
                            // label becomes "L1,L2".
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                            { str_tmp = "L1,L2"; }

                            fs = _g.MeasureString(str_tmp, g_fntX);  // 文字数PIX
                            hx = (int)(g_IndrUnit[ix].Height - fs.Height);
                            wx = (int)(g_IndrUnit[ix].Width - fs.Width);

                            _g.DrawString(str_tmp, g_fntX, g_Brush, posX + wx  - 2, posY + hx);
                            DXF_MLTEXT(str_tmp, g_fntX, g_Brush, posX + wx - 2, posY + hx);
                        }
                    }

                }
            }
        }
        #endregion
        #region Remocon

        // リモコン描画
        public void Draw_RemoconUnit_W(int pi_OptnposX0)
        {
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            int posX = 0;  int posY = 0; int wx = 0;
            // One remote icon bitmap is made per call and reused for every remote and option box.
            Image img = Resources.img_remocon.ToBitmap();
            int posX0 = pi_OptnposX0;

            // For the V2 series, the caller's option x is replaced by a position right of the
            // second remote slot: bias + Pwidth + gap + slot width + gap. Example: BiasX 20,
            // Pwidth 300, gap 10 and width 80 give 420.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                posX0 = gi_BiasX + gi_Pwidth + gi_xRCBtween + g_RCUnit[0, 0].Width + gi_xRCBtween;
            }

            for (int ix = 0; ix < g_IndrUnit.Length; ix++)
            {

                //-------------------------
                //リモコン１(右足）
                //-------------------------
                #region リモコン（右足）

                posY = gi_BiasY + gi_PHeight * ix + gi_yRCBias;

                // There are two fixed remote slots per indoor unit. A slot whose RCType is None is
                // neither drawn nor given a new Location.
                for (int ij = 0; ij < 2; ij++)//リモコン数だけ繰り返すように対応
                {
                    if(g_RCUnit[ij, ix].RCType != (int)(RemoconType.None))
                    {
                        // Slot 0 is right-aligned to the line x = gi_BiasX + gi_Pwidth, and slot 1
                        // starts gi_xRCBtween to the right of it, so the two slots sit on either
                        // side of that line.
                        if (ij == 0) {
                            posX = gi_BiasX + gi_Pwidth - g_RCUnit[0, ix].Width;
                        } else {
                            posX = gi_BiasX + gi_Pwidth + gi_xRCBtween;
                        }

                        g_RCUnit[ij, ix].Location = new Point(posX, posY);
                        // Both slots use slot 0's width and their own height.
                        _g.DrawRectangle(Bluepen[0], posX, posY, g_RCUnit[0, ix].Width, g_RCUnit[ij, ix].Height);

                        //
                        DXF_Rectangle(posX, posY, g_RCUnit[0, ix].Width, g_RCUnit[ij, ix].Height, false);

                        //  アイコン表示
                        _g.DrawImage(img, posX, posY + 4, img.Width, img.Height);
                        // posX moves past the icon so the count and type name are written to its
                        // right. The DXF copies use an offset of +5 where the screen uses +1.
                        posX = posX + img.Width;

                        //  Num of Remotes
                        if (g_RCUnit[ij, ix].Text.Length > 0)
                        {
                            fs = _g.MeasureString(g_RCUnit[ij, ix].Text, g_fntX);  // 文字数PIX
                            // wx is a vertical offset here. The count rests on the box's bottom
                            // edge, and the type name goes at the top edge.
                            wx = (int)(g_RCUnit[ij, ix].Height - fs.Height);

                            _g.DrawString(g_RCUnit[ij, ix].Text, g_fntX, g_Brush, posX + 1, posY + wx + 1);
                            DXF_MLTEXT(g_RCUnit[ij, ix].Text, g_fntX, g_Brush, posX + 5, posY + wx + 1);
                        }

                        //  個別表示 表示対象
                        if (g_RCUnit[ij, ix].RCTypeName.Length > 0)
                        {
                            fs = _g.MeasureString(g_RCUnit[ij, ix].RCTypeName, g_fntX);  // 文字数PIX
                            _g.DrawString(g_RCUnit[ij, ix].RCTypeName, g_fntX, g_Brush, posX + 1, posY + 0);
                            DXF_MLTEXT(g_RCUnit[ij, ix].RCTypeName, g_fntX, g_Brush, posX + 5, posY + 3);
                        }
                    }
                }

                #endregion リモコン（右足）


                //-------------------------
                //リモコン2(右足）
                //-------------------------
                #region リモコン2（右下）
                // この機番の室内機のオプションリモコン情報を表示する処理
                if (g_OptionUnits[ix].Count > 0)
                {//Countは0より大きいか？
                    for(int ij = 0; ij < g_OptionUnits[ix].Count; ij++)
                    {
                        // Option boxes form one row at the remote row's posY. Each step is the
                        // first unit's slot-0 width plus gi_xRCBtween, whatever each option box's
                        // own width is. Example: width 80, gap 10 and posX0 400 put the third
                        // option (ij 2) at 580.
                        posX = posX0 + (g_RCUnit[0, 0].Width + gi_xRCBtween)*ij;
                        g_OptionUnits[ix][ij].Location = new Point(posX, posY);
                        _g.DrawRectangle(Bluepen[0], posX, posY, g_OptionUnits[ix][ij].Width, g_OptionUnits[ix][ij].Height);

                        //
                        DXF_Rectangle(posX, posY, g_OptionUnits[ix][ij].Width, g_OptionUnits[ix][ij].Height, false);

                        //  アイコン表示
                        _g.DrawImage(img, posX, posY + 4, img.Width, img.Height);
                        // As with the remotes, labels start after the icon's width.
                        posX = posX + img.Width;

                        //  Num of Remotes
                        if (g_OptionUnits[ix][ij].Text.Length > 0)
                        {
                            fs = _g.MeasureString(g_OptionUnits[ix][ij].Text, g_fntX);  // 文字数PIX
                            // Same bottom-edge placement as the remote count: box height minus
                            // text height.
                            wx = (int)(g_OptionUnits[ix][ij].Height - fs.Height);

                            _g.DrawString(g_OptionUnits[ix][ij].Text, g_fntX, g_Brush, posX + 1, posY + wx + 1);
                            DXF_MLTEXT(g_OptionUnits[ix][ij].Text, g_fntX, g_Brush, posX + 5, posY + wx + 1);
                        }

                        //  個別表示 表示対象
                        if (g_OptionUnits[ix][ij].OptnName.Length > 0)
                        {
                            fs = _g.MeasureString(g_OptionUnits[ix][ij].OptnName, g_fntX);  // 文字数PIX
                            _g.DrawString(g_OptionUnits[ix][ij].OptnName, g_fntX, g_Brush, posX + 1, posY + 0);
                            DXF_MLTEXT(g_OptionUnits[ix][ij].OptnName, g_fntX, g_Brush, posX + 5, posY + 3);
                        }
                    }
                }
                #endregion リモコン2（右下）
            }
        }

        #endregion


        //--------------------------
        #region Fresh Master

        public void Draw_IndoorUnitW_FM(int[] pi_BranchType, List<_IndrInfo[]> pl_IndrInfo,
            int pi_OptnposX0)
        {
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            // Working copies of the class's layout properties for this pass.
            int posX = BiasX;
            int posY = BiasY;
            int height = PHeight;
            int iBiasIndrX = BiasIndrX;
            int posOptnX = this.RCBiasX;
            int posOptnY = this.RCBiasY;
            int ypos = this.RCBias_y;
            int betw = RCBtween;

            int bbtw;
            int bhei_b;
            int top = 0;
            int shohei = 0;
            int ssize;


            int bboxtop;
            int indrunittop;
            int remoconlefttop;

            int dx = 0;
            int dy = 0;
            int wx = 0;

            int px = 0;
            int py = 0;
            int unitY = 0;


            Image controller;

            // 2 px between branch boxes, and a 12 px drop from a box's top to its first indoor
            // unit.
            bbtw = 2;
            bhei_b = 12;
            // ssize indexes g_IndrUnit, g_RCUnit and g_OptionUnits, and counts indoor units across
            // all branch boxes; it is never reset per box.
            ssize = 0;
            // Three columns: branch boxes at the bias x, indoor units 50 px right of the first
            // box's width, and remotes 50 px right of the first indoor unit plus
            // Calc_LowerRCLocation(). Example: bias 20, BiasIndrX 10, box width 200, unit width
            // 150 and extra 0 give 30, 280 and 480.
            bboxtop = posX + iBiasIndrX;
            indrunittop = bboxtop + g_BranchBox[0].Width + 50;
            remoconlefttop = (indrunittop + g_IndrUnit[0].Width) + 50;
            remoconlefttop = remoconlefttop + Calc_LowerRCLocation();
            controller = Resources.img_remocon.ToBitmap();


            py = posY;

            // Boxes are handled in array order, and the loop stops at the first null entry, so
            // entries after a gap are neither located nor drawn.
            for (int ikey = 0; ikey < g_BranchBox.Length; ikey++)
            {
                if (g_BranchBox[ikey] == null) { break; }
                // Every non-null box gets a Location, whether or not it is drawn;
                // Draw_NetworkUnit_FM reads these.
                g_BranchBox[ikey].Location = new Point(bboxtop, py);
                //
                int nextIndrY = g_BranchBox[ikey].Height / 18;
                // A branch type of 0 skips the box image, its labels and every indoor unit under
                // it. py still advances at the end of the loop, so an empty band is left.
                if (pi_BranchType[ikey] != 0)
                {
                    Image boxImg = g_BranchBox[ikey].BranchBox_Image;
                    // The box image is stretched to the box's Width and Height.
                    _g.DrawImage(boxImg, bboxtop, py, g_BranchBox[ikey].Width, g_BranchBox[ikey].Height);

                    //
                    DXF_Indoor(bboxtop, py, g_BranchBox[ikey].Width, g_BranchBox[ikey].Height, false);


                    //branch
                    if (g_BranchBox[ikey].Primary_Secondary.Length > 0)
                    {
                        fs = _g.MeasureString(g_BranchBox[ikey].Primary_Secondary, g_fntX);
                        dy = (4);
                        dx = 10;
                        // The primary/secondary label goes 10 px from the left and 4 px from the
                        // top. dx is also the x offset of this box's later left-side labels.
                        _g.DrawString(g_BranchBox[ikey].Primary_Secondary, g_fntX, g_Brush, bboxtop + dx, py + dy);
                        DXF_MLTEXT(g_BranchBox[ikey].Primary_Secondary, g_fntX, g_Brush, bboxtop + dx, py + dy);
                    }
                    //model
                    if (g_BranchBox[ikey].ModelCD.Length > 0)
                    {
                        fs = _g.MeasureString(g_BranchBox[ikey].Primary_Secondary, g_fntX);
                        // dy is dx plus one line height of the Primary_Secondary text, so the
                        // model code sits just under that label.
                        dy = dx + (int)(fs.Height);
                        _g.DrawString(g_BranchBox[ikey].ModelCD, g_fntX, g_Brush, bboxtop + dx, py + dy);
                        DXF_MLTEXT(g_BranchBox[ikey].ModelCD, g_fntX, g_Brush, bboxtop + dx, py + dy);
                    }

                    //OUTDOOR
                    //上部
                    string[] gstrs = g_BranchBox[ikey].OutdoorIn;
                    // Each string array prints one line per entry, spaced by the measured height
                    // of its first entry.
                    if (gstrs.Length > 0)
                    {
                        fs = _g.MeasureString(gstrs[0], g_fntX);
                        for (int ig = 0; ig < gstrs.Length; ig++)
                        {
                            // nextIndrY is Height/18 (integer division), so the face is split into
                            // 18 bands. Outdoor-in lines start at band 4, column 1 at band 8,
                            // column 2 at band 12, and L.N at band 16. Example: Height 180 gives
                            // 40, 80, 120 and 160 px below the top.
                            dy = (nextIndrY * 4) + ((int)(fs.Height) * ig);
                            _g.DrawString(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                            DXF_MLTEXT(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                        }

                    }
                    //1列
                    gstrs = g_BranchBox[ikey].BrnchBxOut1;
                    if (gstrs.Length > 0)
                    {
                        fs = _g.MeasureString(gstrs[0], g_fntX);
                        for (int ig = 0; ig < gstrs.Length; ig++)
                        {
                            dy = (nextIndrY * 8) + ((int)(fs.Height) * ig);
                            _g.DrawString(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                            DXF_MLTEXT(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                        }

                    }
                    //2列
                    gstrs = g_BranchBox[ikey].BrnchBxOut2;
                    if (gstrs.Length > 0)
                    {
                        fs = _g.MeasureString(gstrs[0], g_fntX);
                        for (int ig = 0; ig < gstrs.Length; ig++)
                        {
                            dy = (nextIndrY * 12) + ((int)(fs.Height) * ig);
                            _g.DrawString(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                            DXF_MLTEXT(gstrs[ig], g_fntX, g_Brush, bboxtop + dx, py + dy);
                        }

                    }
                    // L.N


                    gs_LN = "L.N";
                    // gs_LN is a class field rewritten for each drawn box: "L1,L2" when
                    // Destination converts to 2, otherwise "L.N".
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()) == 2)
                    { gs_LN = "L1,L2"; }


                    if (gs_LN.Length > 0)
                    {
                        fs = _g.MeasureString(gs_LN, g_fntX);
                        dy = (nextIndrY * 16);
                        _g.DrawString(gs_LN, g_fntX, g_Brush, bboxtop + dx, py + dy);
                        DXF_MLTEXT(gs_LN, g_fntX, g_Brush, bboxtop + dx, py + dy);
                    }

                    //
                    string poweSupply = g_BranchBox[ikey].PuwerSupply;
                    if (poweSupply.Length > 0)
                    {
                        // The power supply label sits 5 px above the box bottom: Height - text
                        // height - 5.
                        dy = (g_BranchBox[ikey].Height);
                        fs = _g.MeasureString(poweSupply, g_fntX);
                        dy = dy - (int)(fs.Height) - 5;
                        _g.DrawString(poweSupply, g_fntX, g_Brush, bboxtop + dx, py + dy);
                        DXF_MLTEXT(poweSupply, g_fntX, g_Brush, bboxtop + dx, py + dy);
                    }
                    //
                    string[] Puwerln = new string[3]
                    {
                        "1.2.3",
                        "1.2.3",
                        "1.2.3",
                    };
                    // pi_BranchType[ikey] copies of "1.2.3" are drawn, at 45 + 55*im from the box
                    // top and right-aligned 25 px in from the box's right edge. Example: type 2
                    // gives rows at 45 and 100.
                    if (Puwerln.Length >= pi_BranchType[ikey])
                    {
                        dx = g_BranchBox[ikey].Width;
                        fs = _g.MeasureString(Puwerln[ikey], g_fntX);
                        dx = dx - (int)(fs.Width) - 25;
                        for (int im = 0; im < pi_BranchType[ikey]; im++)
                        {
                            dy = 45 + (55 * im);
                            _g.DrawString(Puwerln[im], g_fntX, g_Brush, bboxtop + dx, py + dy);
                            DXF_MLTEXT(Puwerln[im], g_fntX, g_Brush, bboxtop + dx, py + dy);
                        }
                    }

                    //
                    int bunitcnt = 0;
                    // Only entries with index != 0 become indoor units. Each one takes the next
                    // g_IndrUnit slot, so g_IndrUnit must follow the order of the non-zero entries
                    // across all boxes.
                    for (int i = 0; i < pl_IndrInfo[ikey].Length; i++)
                    {
                        if (pl_IndrInfo[ikey][i].index != 0)
                        {

                            #region indoorUnit

                            // Units stack under their box: box top + 12 + one PHeight per unit
                            // already drawn in this box. Example: box top 100, PHeight 60 and
                            // third unit (bunitcnt 2) give 232.
                            unitY = g_BranchBox[ikey].Location.Y + bhei_b + (height * (bunitcnt));
                            _g.DrawRectangle(Bluepen[0], indrunittop, unitY, g_IndrUnit[ssize].Width, g_IndrUnit[ssize].Height);

                            //
                            DXF_Indoor(indrunittop, unitY, g_IndrUnit[ssize].Width, g_IndrUnit[ssize].Height, false);

                            // The stored Location is what the remote row below and the
                            // network-unit layout read.
                            g_IndrUnit[ssize].Location = new Point(indrunittop, unitY);
                            Size pz10 = g_IndrUnit[ssize].IndrImgSize;
                            // The picture is chosen by model only; there is no DX-kit or
                            // future-unit substitution in this layout.
                            Image img = CM.get_IndoorPictureImage_S(g_IndrUnit[ssize].INDR_Model, Utils._Series);

                            if (img != null) { _g.DrawImage(img, indrunittop + 1, unitY + 2, pz10.Width, pz10.Height); }

                            if (g_IndrUnit[ssize].Text.Length > 0)
                            {
                                fs = _g.MeasureString(g_IndrUnit[ssize].Text, g_fntX);
                                // Same centring as Draw_IndoorUnitW_Hr: the text is centred minus
                                // 2, the name sits one line above and the address one line below.
                                top = (int)((g_IndrUnit[ssize].Height - fs.Height) / 2f) - 2;
                                _g.DrawString(g_IndrUnit[ssize].Text, g_fntX, g_Brush, indrunittop + pz10.Width + 2, unitY + top);
                                DXF_MLTEXT(g_IndrUnit[ssize].Text, g_fntX, g_Brush, indrunittop + 5, unitY + top);
                            }

                            // 室内機名称表示
                            if (g_IndrUnit[ssize].IndoorName.Length > 0)
                            {
                                fs = _g.MeasureString(g_IndrUnit[ssize].IndoorName, g_fntX);
                                shohei = (int)(top - fs.Height);
                                _g.DrawString(g_IndrUnit[ssize].IndoorName, g_fntX, g_Brush, indrunittop + pz10.Width + 2, unitY + shohei + 1);
                                DXF_MLTEXT(g_IndrUnit[ssize].IndoorName, g_fntX, g_Brush, indrunittop + 5, unitY + shohei + 1);
                            }

                            if (g_IndrUnit[ssize].Address.Length > 0)
                            {
                                fs = _g.MeasureString(g_IndrUnit[ssize].Address, g_fntX);
                                shohei = (int)(top + fs.Height);
                                _g.DrawString(g_IndrUnit[ssize].Address, g_fntX, g_Brush, indrunittop + pz10.Width + 2, unitY + shohei - 1);
                                DXF_MLTEXT(g_IndrUnit[ssize].Address, g_fntX, g_Brush, indrunittop + 5, unitY + shohei - 1);
                            }
                            //
                            string gstr1 = "1.2.3";
                            // The fixed "1.2.3" label is drawn in the top-right corner and again
                            // in the bottom-left corner.
                            fs = _g.MeasureString(gstr1, g_fntX);

                            shohei = (0);
                            wx = (int)(g_IndrUnit[ssize].Width - fs.Width);

                            _g.DrawString(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei);
                            DXF_MLTEXT(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei + 3);

                            gstr1 = "1.2.3";
                            fs = _g.MeasureString(gstr1, g_fntX);

                            shohei = (int)(g_IndrUnit[ssize].Height - fs.Height);
                            wx = (0);


                            _g.DrawString(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei);
                            DXF_MLTEXT(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei);


                            //  UARTありの場合
                            if (g_IndrUnit[ssize].Can_Cnnect_UART)
                            {
                                gstr1 = "UART";
                                fs = _g.MeasureString(gstr1, g_fntX);  // 文字数PIX
                                // Here UART rests on the bottom edge, not one line up as in
                                // Draw_IndoorUnit_LineNos.
                                shohei = (int)(g_IndrUnit[ssize].Height - fs.Height);
                                wx = (int)(g_IndrUnit[ssize].Width - fs.Width);

                                _g.DrawString(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei);
                                DXF_MLTEXT(gstr1, g_fntX, g_Brush, indrunittop + wx, unitY + shohei);
                            }



                            #endregion

                            //
                            #region remocon
                            px = 0;
                            posY = 0;
                            for (int ij = 0; ij < 2; ij++)
                            {
                                // The remote row's top is the unit's stored Location.Y plus
                                // RCBias_y minus 8, so it follows the unit just placed.
                                posY = g_IndrUnit[ssize].Location.Y + ypos - 8;

                                // The box is drawn when RCType != None, but the labels only when
                                // RCType > None. A value below None gets a box without text.
                                if (g_RCUnit[ij, ssize].RCType != (int)RemoconType.None)
                                {
                                    if (ij == 0)
                                    {
                                        // Slot 0 goes at the remote column, and slot 1 goes one
                                        // slot-0 width plus RCBtween further right. Both use slot
                                        // 0's width.
                                        px = remoconlefttop;
                                    }
                                    else
                                    {
                                        px = remoconlefttop + g_RCUnit[0, ssize].Width + betw;
                                    }
                                    _g.DrawRectangle(Bluepen[0], px, posY,
                                        g_RCUnit[0, ssize].Width, g_RCUnit[ij, ssize].Height);

                                    //
                                    DXF_Rectangle(px, posY, g_RCUnit[0, ssize].Width, g_RCUnit[ij, ssize].Height, false);

                                    // Each drawn slot's Location is written.
                                    g_RCUnit[ij, ssize].Location = new Point(px, posY);
                                }

                                if (g_RCUnit[ij, ssize].RCType > (int)(RemoconType.None))
                                {//リモコンがなしではない

                                    if (g_RCUnit[ij, ssize].Text.Length > 0)
                                    {
                                        fs = _g.MeasureString(g_RCUnit[ij, ssize].Text, g_fntX);  // 文字数PIX
                                        // The count rests on the box's bottom edge, and the type
                                        // name goes at its top edge.
                                        top = (int)(g_RCUnit[ij, ssize].Height - fs.Height);

                                        _g.DrawString(g_RCUnit[ij, ssize].Text, g_fntX, g_Brush,
                                            px + 1, posY + top + 1);


                                        DXF_MLTEXT(g_RCUnit[ij, ssize].Text, g_fntX, g_Brush,
                                            px + 5, posY + top + 1);
                                    }

                                    //  個別表示 表示対象
                                    if (g_RCUnit[ij, ssize].RCTypeName.Length > 0)
                                    {
                                        fs = _g.MeasureString(g_RCUnit[ij, ssize].RCTypeName, g_fntX);  // 文字数PIX
                                        _g.DrawString(g_RCUnit[ij, ssize].RCTypeName, g_fntX, g_Brush, px + 1, posY);
                                        DXF_MLTEXT(g_RCUnit[ij, ssize].RCTypeName, g_fntX, g_Brush, px + 5, posY + 3);
                                    }
                                }
                            }
                            // リモコンオプション系
                            if (g_OptionUnits[ssize].Count > 0)
                            {
                                for(int ij = 0;ij < g_OptionUnits[ssize].Count; ij++)
                                {
                                    // Option boxes start at pi_OptnposX0, not at the remote
                                    // column. They step by slot-0 width plus RCBtween and share
                                    // the remote row's posY. Unlike Draw_RemoconUnit_W, no icon is
                                    // drawn here.
                                    posX = pi_OptnposX0 + (g_RCUnit[0, ssize].Width + betw)*ij;

                                    g_OptionUnits[ssize][ij].Location = new Point(posX, posY);
                                    _g.DrawRectangle(Bluepen[0], posX, posY,
                                    g_OptionUnits[ssize][ij].Width, g_OptionUnits[ssize][ij].Height);

                                    //
                                    DXF_Rectangle(posX, posY,
                                        g_OptionUnits[ssize][ij].Width, g_OptionUnits[ssize][ij].Height, false);


                                    if (g_OptionUnits[ssize][ij].Text.Length > 0)
                                    {

                                        fs = _g.MeasureString(g_OptionUnits[ssize][ij].Text, g_fntX);  // 文字数PIX
                                        top = (int)(g_OptionUnits[ssize][ij].Height - fs.Height);


                                        _g.DrawString(g_OptionUnits[ssize][ij].Text, g_fntX, g_Brush,
                                            posX + 1, posY + top + 1);


                                        DXF_MLTEXT(g_OptionUnits[ssize][ij].Text, g_fntX, g_Brush,
                                            posX + 5, posY + top + 1);
                                    }

                                    //個別表示 表示対象
                                    if (g_OptionUnits[ssize][ij].OptnName.Length > 0)
                                    {
                                        fs = _g.MeasureString(g_OptionUnits[ssize][ij].OptnName, g_fntX);  // 文字数PIX
                                        _g.DrawString(g_OptionUnits[ssize][ij].OptnName, g_fntX, g_Brush, posX + 1, posY);
                                        DXF_MLTEXT(g_OptionUnits[ssize][ij].OptnName, g_fntX, g_Brush, posX + 5, posY + 3);
                                    }
                                }
                            }

                            #endregion
                            // Both counters advance only for drawn units: ssize across the whole
                            // diagram, bunitcnt within this box.
                            ssize++;
                            bunitcnt++;
                        }
                    }
                }
                // Boxes advance by the first box's height plus 2 px, whatever each box's own
                // height is.
                py += g_BranchBox[0].Height + bbtw;
            }
        }

        /// <summary>
        /// Draws one network unit at the Location the caller has already set. Text is centred,
        /// IndoorName goes above it, str_TopLeft top-left, x1x2 bottom-left, Y1Y2Y3 top-right and
        /// str_LN bottom-right. Each empty string is skipped. Unlike the indoor units, the DXF
        /// copies use the same coordinates as the screen text.
        /// </summary>
        private void Draw_NetworkUnit_Body(IndoorWiredUnit p_NWUnit)
        {
            System.Drawing.SizeF fs = new System.Drawing.SizeF();
            int posX = p_NWUnit.Location.X;
            int posY = p_NWUnit.Location.Y;
            int wx = 0;
            int hx = 0;
            int hy = 0;

            _g.DrawRectangle(Bluepen[0], posX, posY, p_NWUnit.Width, p_NWUnit.Height);
            DXF_Indoor(posX, posY, p_NWUnit.Width, p_NWUnit.Height, false);

            //  個別表示 表示対象
            if (p_NWUnit.Text.Length > 0)
            {
                fs = _g.MeasureString(p_NWUnit.Text, g_fntX);  // 文字数PIX
                // Centred plus 6, not minus 2 as for indoor units, so the text sits lower.
                // Example: Height 60 and text height 14 give 23 + 6 = 29.
                hy = (int)((p_NWUnit.Height - fs.Height) / 2f) + 6;

                _g.DrawString(p_NWUnit.Text, g_fntX, g_Brush, posX + 10, posY + hy);
                DXF_MLTEXT(p_NWUnit.Text, g_fntX, g_Brush, posX + 10, posY + hy);
            }

            //室内機名のテキスト情報
            if (p_NWUnit.IndoorName.Length > 0)
            {
                fs = _g.MeasureString(p_NWUnit.IndoorName, g_fntX);  // 文字数PIX
                // The name sits one of its own text heights above the centred line.
                hx = (int)(hy - fs.Height);

                _g.DrawString(p_NWUnit.IndoorName, g_fntX, g_Brush, posX + 10, posY + hx + 1);
                DXF_MLTEXT(p_NWUnit.IndoorName, g_fntX, g_Brush, posX + 10, posY + hx + 1);
            }


            string gs_tmp = p_NWUnit.str_TopLeft;
            if (gs_tmp.Length > 0)
            {
                fs = _g.MeasureString(gs_tmp, g_fntX);  // 文字数PIX
                hx = (0);
                wx = (1);

                _g.DrawString(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                DXF_MLTEXT(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
            }


            //  室機 x1x2             
            gs_tmp = p_NWUnit.x1x2;
            if (gs_tmp.Length > 0)
            {
                fs = _g.MeasureString(gs_tmp, g_fntX);  // 文字数PIX
                hx = (int)(p_NWUnit.Height - fs.Height);
                wx = (1);

                _g.DrawString(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                DXF_MLTEXT(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
            }

            //  室機ライン
            gs_tmp = p_NWUnit.Y1Y2Y3;
            if (gs_tmp.Length > 0)
            {

                fs = _g.MeasureString(gs_tmp, g_fntX);  // 文字数PIX
                hx = (0);
                wx = (int)(p_NWUnit.Width - fs.Width);

                _g.DrawString(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                DXF_MLTEXT(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
            }


            //  室機 L.N
            gs_tmp = p_NWUnit.str_LN;

            if (gs_tmp.Length > 0)
            {
                fs = _g.MeasureString(gs_tmp, g_fntX);  // 文字数PIX
                hx = (int)(p_NWUnit.Height - fs.Height);
                wx = (int)(p_NWUnit.Width - fs.Width);

                _g.DrawString(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
                DXF_MLTEXT(gs_tmp, g_fntX, g_Brush, posX + wx, posY + hx);
            }
        }
        #endregion



        //--------------------------
        #region SN


        public void Draw_NetworkUnit_FM()
        {
            // A NetworkNos of 0 means there are no network units; nothing is placed or drawn.
            if (NetworkNos == 0) { return; }

            System.Drawing.SizeF fs = new System.Drawing.SizeF();

            int height = PHeight;
            // Network units line up with the first indoor unit's stored x, so an indoor drawing
            // pass must have set that Location.
            int widthUnit = g_IndrUnit[0].Location.X;
            // The default y is one row plus 5 px below the last indoor unit's top. The branch-box
            // loop below replaces it when branch boxes exist.
            int heigthUnit = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + height + 5;

            // The remote column is 50 px right of the first network unit, plus
            // Calc_LowerRCLocation().
            int width2 = widthUnit + g_NWUnit[0].Width + 50;
            width2 = width2 + Calc_LowerRCLocation();

            // Only the first three branch-box entries are checked, so g_BranchBox needs at least
            // three. The last non-null one sets y to its bottom + PHeight + 5.
            for (int im = 0; im < 3; im++)
            {
                if (g_BranchBox[im] != null)
                {
                    heigthUnit = g_BranchBox[im].Location.Y + g_BranchBox[im].Height + height + 5;
                }
            }
            //
            for (int im = 0; im < g_NWUnit.Length; im++)
            {

                int posX = widthUnit;
                // The offset is im - 1, so the first network unit sits one PHeight above
                // heigthUnit. Example: heigthUnit 500 and PHeight 60 give 440, 500 and 560.
                int posY = heigthUnit + (height * (im - 1));


                g_NWUnit[im].Location = new Point(posX, posY);
                Draw_NetworkUnit_Body(g_NWUnit[im]);

                //Remote Control Property 
                int ya = posY;
                // Slot 0 aligns with the network unit's top, and slot 1 goes directly below it, 1
                // px apart. Both Locations are set before Draw_NetworkRC_Body draws them.
                g_NWRCUnit[0, im].Location = new Point(width2, ya);

                ya = posY + g_NWRCUnit[0, im].Height + 1;
                g_NWRCUnit[1, im].Location = new Point(width2, ya);

                for (int ij = 0; ij < 2; ij++)//リモコン数だけ繰り返すように対応
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[ij, im]);
                }
            }



        }


        public void Draw_NetworkUnit_ML()
        {
            if (NetworkNos == 0) { return; }

            int iBiasX = BiasX;
            int iBiasY = BiasY;
            int iBoxWidth = IndoorBoxWidth;
            int iPBH = PHeight;
            int iPWI = Pwidth;
            int iUnit = IndoorBoxSpace;
            int iposOptnX = RCBiasX;
            int iposOptnY = RCBiasY;

            // All network units are right-aligned to x = SmlBiasX + BiasX + Pwidth +
            // IndoorBoxWidth, using the first unit's width.
            int posx = SmlBiasX + iBiasX + iPWI + iBoxWidth - g_NWUnit[0].Width;
            // Rows continue straight after the indoor rows: BiasY + PHeight times the indoor
            // count, with no stored Location read. Example: BiasY 40, PHeight 60 and 5 units give
            // 340.
            int posy = iBiasY + iPBH * g_IndrUnit.Length;

            // The remote column is 50 px right of the network units, plus Calc_LowerRCLocation().
            int width2 = posx + g_NWUnit[0].Width + 50;

            System.Drawing.SizeF fs = new System.Drawing.SizeF();

            width2 = width2 + Calc_LowerRCLocation();



            for (int im = 0; im < g_NWUnit.Length; im++)
            {
                // Each network unit takes one more PHeight row, starting at offset 0.
                int posYnw = posy + iPBH * im;

                g_NWUnit[im].Location = new Point(posx, posYnw);
                Draw_NetworkUnit_Body(g_NWUnit[im]);

                //Remote Control Property 
                int ya = posYnw;
                // Same slot stacking as Draw_NetworkUnit_FM: slot 0 level with the unit, slot 1
                // one slot height plus 1 px below.
                g_NWRCUnit[0, im].Location = new Point(width2, ya);

                ya = posYnw + g_NWRCUnit[0, im].Height + 1;
                g_NWRCUnit[1, im].Location = new Point(width2, ya);

                for (int ij = 0; ij < 2; ij++)//リモコン数だけ繰り返すように対応
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[ij, im]);
                }
            }
        }

        public void Draw_NetworkUnit_SN()
        {
            if (NetworkNos == 0) { return; }

            int height = PHeight;
            int widthUnit = g_IndrUnit[0].Location.X;
            // The first network unit starts 120 px below the last indoor unit's stored top, taking
            // x from the first indoor unit.
            int heigthUnit = g_IndrUnit[g_IndrUnit.Length - 1].Location.Y + 120;

            int width2 = widthUnit + g_NWUnit[0].Width + 50;
            width2 = width2 + Calc_LowerRCLocation();

            System.Drawing.SizeF fs = new System.Drawing.SizeF();

            //
            for (int im = 0; im < g_NWUnit.Length; im++)
            {

                int posX = widthUnit;
                // Rows step by PHeight from offset im, unlike the im - 1 used by
                // Draw_NetworkUnit_FM.
                int posY = heigthUnit + (height * (im));


                g_NWUnit[im].Location = new Point(posX, posY);
                Draw_NetworkUnit_Body(g_NWUnit[im]);


                //Remote Control Property
                int ya = posY;
                // Slot 0 aligns with the network unit's top, and slot 1 sits its height plus 1 px
                // lower, in the remote column.
                g_NWRCUnit[0, im].Location = new Point(width2, ya);

                ya = posY + g_NWRCUnit[0, im].Height + 1;
                g_NWRCUnit[1, im].Location = new Point(width2, ya);



                for (int ij = 0; ij < 2; ij++)//リモコン数だけ繰り返すように対応
                {
                    Draw_NetworkRC_Body(g_NWRCUnit[ij, im]);
                }
            }
        }
        #endregion
    }




}

/*
 * Renders the outdoor unit and the indoor units of a wiring diagram. Every shape and string goes
 * to the GDI+ surface _g and also to the DXF output through the matching DXF_* call.
 * draw_Outdoor_SN draws the outdoor picture with its info box, and draw_Outdoor2Indoor draws the
 * run from the outdoor unit to the indoor column plus the links between indoor rows. On the ML
 * path, draw_Outdoor_ML draws the outdoor box with its power, MCA/MFA and cable labels and stores
 * one anchor point per indoor row in gp_Nzl. draw_IndoorPicture_ML then reads gp_Nzl by row index,
 * so draw_Outdoor_ML must run first for the same g_dtViwIndr. Layout comes from shared fields such
 * as gi_OutDrBiasX, gi_BiasY and gi_PHeight.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ClosedXML.Excel;
using Inst_Draw.Module.ClsSTC_GLB;
using System.Data;
using System.Windows.Forms;
using _IndrInfo = NewVRF._IndrInfo;

namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        #region ::::: Draw Facility Picture ::::::
        #region :: Draw OutDr PictureSN->Automatic until the two title
        /// <summary>
        /// Draws the outdoor picture and, below it, an info box that grows with the number of spec
        /// rows found for the model. As side effects it sets gs_OutdrIdx, gs_OutDR_Model,
        /// gi_OutdrNos and the draw type, which the other drawing methods read afterwards.
        /// </summary>
        public void draw_Outdoor_SN()
        {
            string fileName = "";
            System.Drawing.Image wImage;
            string wstrMdlIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = wstrMdlIdx;

            string wstrMdl = Utils._dtRowOutdoor["Outdr_Model"].ToString();

            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());

            gs_OutDR_Model = wstrMdl;
            // Each spec row returned for the model counts as one outdoor unit. The count sizes the
            // info box below, and Dt.Rows[0] is read unconditionally, so the query must return at
            // least one row.
            System.Data.DataTable Dt = STC_GLB.mgo_Dba.Get_OutdoorSpec_S(STC_GLB.Cnvrt_int(0, wstrMdl), Utils._Series);

            int wint_OutNos = Dt.Rows.Count;
            gi_OutdrNos = wint_OutNos; 
            // The picture file is looked up from the first spec row's model, not from wstrMdl
            // directly.
            fileName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName_S(Dt.Rows[0]["OutDR_Model"].ToString(), Utils._Series);
            // DXF_Size runs before the first DXF_* call of this drawing.
            DXF_Size();
            string str;
            SizeF size = new SizeF();

            wImage = CM.get_OutdoorPictureImage(fileName);
            // The picture is drawn only when it could be loaded, but the frame around it is drawn
            // in every case.
            if (wImage != null)
            {
                _g.DrawImage(wImage, gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY, gi_OutdrWidth, gi_Outdrheight);
            }
            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY - 4, gi_OutdrWidth, gi_Outdrheight + 4);
            DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + gi_OutrBitwn - 4, gi_OutdrWidth, gi_Outdrheight + 4);

            int iPieceWidth;
            int iPieceHeight;
            int iStartX;
            int iStartY;

            // 여기부터 중요 첫번째가 끝자리    
            iStartY = gi_OutDrBiasY + (gi_OutrBitwn * wint_OutNos);
            iStartX = gi_OutDrBiasX;
            // The info box starts gi_OutrBitwn per unit below the outdoor origin and is 125 wide.
            // Its height is a 75-pixel header plus 60 per unit, so two units give 75 + 2 × 60 =
            // 195.
            iPieceWidth = 125;
            iPieceHeight = 60;


            _g.DrawRectangle(Bluepen[0], iStartX, iStartY, iPieceWidth, 75 + (iPieceHeight * wint_OutNos));
            DXF_Rectangle(iStartX, iStartY, iPieceWidth, 75 + (iPieceHeight * wint_OutNos));



            // The header holds three lines: name, model and comment. Each line moves down by the
            // measured height of the previous text plus 4.
            iStartY = iStartY + 10;
            str = Utils._dtRowOutdoor["Outdr_UName"].ToString();

            _g.DrawString(str, g_fntX, g_Brush, iStartX + 2, iStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, iStartX + 2, iStartY);
            size = _g.MeasureString(str, g_fntX);
            str = Utils._dtRowOutdoor["xModelName"].ToString();
            iStartY = iStartY + Convert.ToInt32(size.Height) + 4;

            _g.DrawString(str, g_fntX, g_Brush, iStartX + 2, iStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, iStartX + 2, iStartY);
            size = _g.MeasureString(str, g_fntX);
            str = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            iStartY = iStartY + Convert.ToInt32(size.Height) + 4;

            _g.DrawString(str, g_fntX, g_Brush, iStartX + 2, iStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, iStartX + 2, iStartY);

            // 여기부터 중요 두번째 시작
            iStartY = gi_OutDrBiasY + (gi_OutrBitwn * wint_OutNos) + 75;

            int i;
            // The second section starts 75 below the box top, just under the header, and holds a
            // numbered inner rectangle 118 × 57 labelled "1".
            i = iStartY;
            _g.DrawRectangle(Bluepen[0], iStartX + 4, i, iPieceWidth - 7, iPieceHeight - 3);
            DXF_Rectangle(iStartX + 4, i, iPieceWidth - 7, iPieceHeight - 3);
            _g.DrawString("1", g_fntX2, g_Brush, iStartX + 5, i + 14); // , 3
            DXF_MLTEXT("1", g_fntX2, g_Brush, iStartX + 8, i + 14);
            // The Brand preference picks the name column: 0 reads OutDR_Name_F, 1 reads
            // OutDR_Name_G, and any other value reads OutDR_Name_X.
            int pi_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            if (pi_Brand == 0)
            {
                str = Dt.Rows[0]["OutDR_Name_F"].ToString();
            }
            else if (pi_Brand == 1)
            {
                str = Dt.Rows[0]["OutDR_Name_G"].ToString();
            }
            else
            {
                str = Dt.Rows[0]["OutDR_Name_X"].ToString();
            }
            _g.DrawString(str, g_fntX, g_Brush, iStartX + 18, i + 2); // , 3
            DXF_MLTEXT(str, g_fntX, g_Brush, iStartX + 18, i + 2); // , 3
            size = _g.MeasureString(str, g_fntX);
        }
        #endregion

        #region :: Draw Outdr->Indrect Line
        /// <summary>
        /// Draws a three-segment path from the outdoor left edge at the centre of unit pi_idx up to
        /// the centre of unit pi_idx − 1. It goes diagonally out to pi_PosX, straight up, then
        /// diagonally back.
        /// </summary>
        private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX, Pen wPen)
        {

            // Right Down Outdoor->Point
            int wYEnd = gi_OutDrBiasY + gi_OutrBitwn * pi_idx + gi_Outdrheight / 2;
            // The three segments rise gi_LnBiasY, gi_OutrBitwn − 2·gi_LnBiasY and gi_LnBiasY, one
            // full unit pitch in total. With bias Y 0, pitch 100, height 40, line bias 10 and
            // pi_idx 1: 120 → 110 → 30 → 20, which is unit 0's centre.
            int wYStart = wYEnd - gi_LnBiasY;
            _g.DrawLine(wPen, gi_OutDrBiasX, wYEnd, pi_PosX, wYStart);
            DXF_SignalLine(gi_OutDrBiasX, wYEnd, pi_PosX, wYStart);



            // Up
            wYEnd = wYStart - (gi_OutrBitwn - (gi_LnBiasY * 2));
            _g.DrawLine(wPen, pi_PosX, wYStart, pi_PosX, wYEnd);
            DXF_SignalLine(pi_PosX, wYStart, pi_PosX, wYEnd);
            wYStart = wYEnd - gi_LnBiasY;

            // Left Down
            _g.DrawLine(wPen, pi_PosX, wYEnd, gi_OutDrBiasX, wYStart);
            DXF_SignalLine(pi_PosX, wYEnd, gi_OutDrBiasX, wYStart);
        }


        /// <summary>
        /// Right-aligns "H1,H2" so the text ends at pi_PosX, with its top at the vertical centre of
        /// unit pi_idx.
        /// </summary>
        private void draw_Outdr_H1H2(int pi_idx, int pi_PosX)
        {
            int pw_YPos = gi_OutDrBiasY + gi_OutrBitwn * pi_idx + gi_Outdrheight / 2;
            string str = "H1,H2";
            SizeF size = _g.MeasureString(str, g_fntX);
            int iStr = (int)(pi_PosX - size.Width);
            _g.DrawString(str, g_fntX, g_Brush, (float)iStr, (float)pw_YPos);
            DXF_MLTEXT(str, g_fntX, g_Brush, iStr, pw_YPos);
        }

        /// <summary>
        /// Draws the connection from the outdoor unit to the indoor column and the auto-address
        /// line. For draw type 0 it also draws the zigzag links that join each indoor row to the
        /// row above it.
        /// </summary>
        private void draw_Outdoor2Indoor(Pen p_Pen)
        {
            SizeF SzMSG;
            SzMSG = new SizeF();
            int iScrlX, iScrlY, iDestX, iDestY;

            //위의 히며리일경우 Outdoor 에서 Indoor까지 직선 그리기
            iScrlX = gi_OutDrBiasX + (int)(gi_OutdrWidth);
            // The indoor column sits at gi_BiasX + gi_BiasIndrX. The horizontal run starts at the
            // outdoor unit's right edge, at half its height.
            iDestX = gi_BiasX + gi_BiasIndrX;
            iScrlY = gi_OutDrBiasY + gi_Outdrheight / 2 + 0;

            // version 1.8.3 Add Case for L1L2L3
            if (gi_drawType == 0)
            {
                // When the first indoor unit has FutureFlag 1, the run stops gi_LnBiasX short and
                // ends in the side lane instead of at the column.
                if (g_IndrUnit[0].FutureFlag == 1) // Version 1.8.3 if My future indoor is Ment Future Fug Moving to Port of else backward
                {
                    iDestX -= gi_LnBiasX;
                }
                // Version 1.8.3 END Add Code
                _g.DrawLine(p_Pen, iScrlX, iScrlY, iDestX, iScrlY);
                DXF_SignalLine(iScrlX, iScrlY, iDestX, iScrlY);

                // The gs_LN label sits one text height above the run. The DXF copy is placed 4
                // lower than the screen text.
                iScrlX = gi_OutDrBiasX + (int)(gi_OutdrWidth);
                iScrlY = gi_OutDrBiasY + gi_Outdrheight / 2;
                string wstrTxt = gs_LN;
                SzMSG = _g.MeasureString(wstrTxt, g_fntX);
                iScrlY -= (int)SzMSG.Height;
                _g.DrawString(wstrTxt, g_fntX, g_Brush, (iScrlX + 2), (iScrlY));
                DXF_MLTEXT(wstrTxt, g_fntX, g_Brush, iScrlX + 2, iScrlY + 4);
            }

            // Auto Address
            iScrlX = gi_OutDrBiasX + (int)(gi_OutdrWidth) + gi_AutoPosx;
            iDestX = iScrlX;
            iScrlY = gi_OutDrBiasY + (gi_Outdrheight * 3 / 4);
            iDestY = gi_OutDrBiasY + 500;

            if (gi_drawType == 0)
            {
                _g.DrawLine(Greenpen[1], iScrlX, iScrlY, iDestX, iDestY);
                DXF_SignalLine(iScrlX, iScrlY, iDestX, iDestY);
            }

            // gi_WiredAuto is read for every draw type, even though drawAutoAdressLine is called
            // only for type 0.
            gi_WiredAuto = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());



            if (gi_drawType == 0)
            {
                drawAutoAdressLine(gi_WiredAuto);
                //아우터 유닛의 중앙에서 시작하여 라인이 제일 처음 실내기에 연결된다.

                int wiStartY = gi_OutDrBiasY + gi_Outdrheight / 2;

                int wiScrollX = gi_BiasX + gi_BiasIndrX;

                // wiScrollX is the indoor column, and iScrlX is a side lane gi_LnBiasX to its left
                // where the links between rows run.
                iScrlX = wiScrollX - gi_LnBiasX;

                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    iDestY = gi_BiasY + (gi_PHeight * i);

                    if (gi_HrFlag != 1)
                    {

                        // A link is drawn only when gi_HrFlag is not 1, for rows after the first,
                        // and only if HasRealIndoor_AfterMe(i) holds for that row.
                        if ((i != 0) && HasRealIndoor_AfterMe(i))
                        {
                            // Each link climbs exactly gi_PHeight: gi_LnBiasY, then gi_PHeight −
                            // 2·gi_LnBiasY, then gi_LnBiasY. With start Y 300, pitch 100 and lane
                            // bias 10, row 1 goes 400 → 390 → 310 → 300, ending on row 0.
                            iDestY = wiStartY + (gi_PHeight * i);
                            //Destination Ment Point
                            iScrlY = iDestY - gi_LnBiasY;

                            // modify v 1.8.3 Fug Move to port for troble
                            if (g_IndrUnit[i].FutureFlag == 1)
                            {
                                // A row with FutureFlag 1 gets a vertical step inside the lane
                                // rather than a diagonal from the column, so the line never
                                // touches that unit's port.
                                _g.DrawLine(p_Pen, iScrlX, iDestY, iScrlX, iScrlY);
                                DXF_SignalLine(iScrlX, iDestY, iScrlX, iScrlY);
                            }
                            else
                            {
                                _g.DrawLine(p_Pen, wiScrollX, iDestY, iScrlX, iScrlY);
                                DXF_SignalLine(wiScrollX, iDestY, iScrlX, iScrlY);
                            }

                            // This is the straight climb in the lane between the two diagonal
                            // ends.
                            iDestY = iScrlY - (gi_PHeight - gi_LnBiasY * 2);
                            _g.DrawLine(p_Pen, iScrlX, iScrlY, iScrlX, iDestY);
                            DXF_SignalLine(iScrlX, iScrlY, iScrlX, iDestY);


                            iScrlY = iDestY - gi_LnBiasY;

                            // modify v 1.8.3 Fug Move to port for troble
                            if (g_IndrUnit[i - 1].FutureFlag == 1)
                            {
                                // The upper end of the link uses the previous row's FutureFlag,
                                // because that end belongs to row i − 1.
                                _g.DrawLine(p_Pen, iScrlX, iDestY, iScrlX, iScrlY);
                                DXF_SignalLine(iScrlX, iDestY, iScrlX, iScrlY);
                            }
                            else
                            {
                                _g.DrawLine(p_Pen, iScrlX, iDestY, wiScrollX, iScrlY);
                                DXF_SignalLine(iScrlX, iDestY, wiScrollX, iScrlY);
                            }
                        }
                    }
                }
            }
        }
        #endregion Draw Outdr->Indrect Line
   
        #region :: Draw Outdoor 2 Line
        /// <summary>
        /// Draws the outdoor box for the ML layout. The box holds name, model, comment, picture,
        /// power/MCA/MFA/cable labels and one right-aligned entry per indoor row from p_IndrInfo.
        /// It rebuilds gp_Nzl with each row's anchor on the box's right edge, for
        /// draw_IndoorPicture_ML.
        /// </summary>
        public void draw_Outdoor_ML(System.Collections.Generic.List<_IndrInfo> p_IndrInfo)
        {
            // gp_Nzl is cleared first so its index i again matches indoor row i after this call.
            gp_Nzl.Clear();
            // Outdoor Picture
            System.Drawing.Image _wImage; 
            string wstrMdlIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx = wstrMdlIdx;
            string wstrMdl = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());

            gs_OutDR_Model = wstrMdl;
            // The ML layout always treats the model as a single outdoor unit, whatever the spec
            // table holds.
            int wint_OutNos = 1;     // Ment Model as One Ont
            gi_OutdrNos = wint_OutNos;

            DXF_Size();     // Initialize DXF Model Size
            
            string str;
            SizeF size = new SizeF();
            int wStartX;
            int wStartY;

            // Outdoor Model And Name Write

            wStartX = gi_OutDrBiasX + 2;
            wStartY = gi_OutDrBiasY + 2;

            // The name, model and comment lines stack with their measured height plus 2. A 5-pixel
            // gap follows before the picture.
            str = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);

            size = _g.MeasureString(str, g_fntX);
            str = Utils._dtRowOutdoor["xModelName"].ToString();
            wStartY = wStartY + Convert.ToInt32(size.Height) + 2;

            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);


            size = _g.MeasureString(str, g_fntX);
            str = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            wStartY = wStartY + Convert.ToInt32(size.Height) + 2;

            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);

            size = _g.MeasureString(str, g_fntX);
            wStartY = wStartY + Convert.ToInt32(size.Height) + 5;

            // Outdoor Picture Setting
            wStartX = gi_OutDrBiasX + 5;
            string _ss = "";
            double _walster = 0;
            string _caSize = "";
            string _mfa = "";
            System.Data.DataTable _dtMode = STC_GLB.mgo_Dba.Get_OutdoorSpec_S(STC_GLB.Cnvrt_int(0, wstrMdl), Utils._Series);
            // Only a null table is checked. Rows[0] is then read unconditionally, so a returned
            // table must have at least one row.
            if (_dtMode != null)
            {
                _wImage = CM.get_OutdoorPictureImage(_dtMode.Rows[0]["Pict_FileName"].ToString());

                if (_wImage != null)
                {
                    _g.DrawImage(_wImage, wStartX, wStartY, gi_OutdrWidth, gi_Outdrheight);
                    DXF_Outdoor(wStartX, wStartY + 5, gi_OutdrWidth - 10, gi_Outdrheight);
                }

                // Version 1.8.7 Add MCA .. MFA Print OutDR
                if (gLst_WrngOutrs.Count != 0)
                {
                    // PS, MCA, Cable_Size and MFA come from the first wiring row. When the list is
                    // empty or its first entry is null, they keep their defaults of "" and 0.
                    if (gLst_WrngOutrs[0] != null)
                    {
                        _ss = gLst_WrngOutrs[0]["PS"].ToString();
                        _walster = STC_GLB.Cnvrt_Double(gLst_WrngOutrs[0]["MCA"].ToString());
                        _caSize = gLst_WrngOutrs[0]["Cable_Size"].ToString();
                        _mfa = gLst_WrngOutrs[0]["MFA"].ToString();
                    }
                }
            }

            size = _g.MeasureString(str, g_fntX);

            int _ScrlX, _ScrlY;
            // Draw Box
            int _iDrawBoxWidth = gi_BiasX - ((gi_HNzlX * (gi_MxIndooNos - 1)) + gi_BiasIndrX) - gi_OutDrBiasX;
            // The height grows by gi_HNzlY per possible indoor unit, leaving room for every
            // duty-point entry.
            int _iDrawBoxHeight = gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX + gi_HNzlY * gi_MxIndooNos;
            // 새끼 하나당 피스
            _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY, _iDrawBoxWidth, _iDrawBoxHeight);
            DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY, _iDrawBoxWidth, _iDrawBoxHeight);

            // Version 1.8.7 Insert Power MCA , MFA Info -[Start]- in OutDR draw
            str = _ss;
            size = _g.MeasureString(str, g_fntX);
            wStartX = gi_OutDrBiasX + 2;
            wStartY = gi_OutDrBiasY + _iDrawBoxHeight - (Convert.ToInt32(size.Height) + 4);
            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);

            // method->RCMasterData
            if ((gi_SmlMLFlag == 2) && (g_dtViwIndr.Count > 0))
            {
                // var -->>string[] ssotxt
                string[] ssotxt = DA.Get_Series_Para(gs_Series, g_dtViwIndr[0]["INDR_Type"].ToString());
                // In simul mode with at least one indoor unit, gs_L1L2L3N is overwritten globally
                // with the first entry of the series parameters for the first unit's type.
                gs_L1L2L3N = ssotxt[0];
            }
            str = gs_L1L2L3N;
            size = _g.MeasureString(str, g_fntX);
            wStartX = gi_OutDrBiasX + 2;
            // The L1L2L3N text goes one line above the PS text, and its Y also becomes the top of
            // the dashed leader drawn next.
            wStartY = wStartY - Convert.ToInt32(size.Height) - 2;
            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);


            /////////////////////////////////////////
            // Draw Line Version  1.8.7  MAC. MCA
            wStartX = 10;
            _g.DrawLine(dashBluPen, wStartX, wStartY, gi_OutDrBiasX, wStartY);
            DXF_DashLine(wStartX, wStartY, gi_OutDrBiasX, wStartY);

            int T_wStartY;
            T_wStartY = wStartY + 60;
            _g.DrawLine(dashBluPen, wStartX, wStartY, wStartX, T_wStartY);
            DXF_DashLine(wStartX, wStartY, wStartX, T_wStartY);

            int T_wStartX;
            T_wStartX = wStartX + _iDrawBoxWidth;
            _g.DrawLine(dashBluPen, wStartX, T_wStartY, T_wStartX, T_wStartY);
            DXF_DashLine(wStartX, T_wStartY, T_wStartX, T_wStartY);

            double _SysMca;
            // The system MCA is the indoor MCA sum plus the outdoor MCA taken from the wiring row.
            _SysMca = Calc_IndoorSumMCA();
            _SysMca = _SysMca + _walster;

            // When dsp_Breaker is nonzero, the label shows the MCA only, and only if dsp_MCA is 0.
            // Otherwise it shows "MFA A/MCA A", or just "MFA A" when dsp_MCA is nonzero, with the
            // enum name A as the unit, so an MFA of "20" starts the label with "20A".
            if (STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) != 0)  // MCA, MFA Print Noticus
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    str = Utils.RoundNumber(_SysMca, 2).ToString() + eum_Amp.A.ToString();
                }
                else
                {
                    str = "";
                }
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                {
                    str = _mfa + eum_Amp.A.ToString() + "/" + Utils.RoundNumber(_SysMca, 2).ToString()
                        + eum_Amp.A.ToString();
                }
                else
                {
                    str = _mfa + eum_Amp.A.ToString();
                }
            }

            size = _g.MeasureString(str, g_fntX);
            wStartX = wStartX + 5;
            // The amps label sits just above the bottom leader, 15 from the left. The cable size
            // goes 2 below it, at 25.
            wStartY = T_wStartY - (Convert.ToInt32(size.Height) + 2);
            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);


            // Version 1.8.7 Cable -[End]-
            str = "";
            // The cable size is shown only when the dsp_Cable project flag converts to 0.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
            {
                str = _caSize;
            }

            size = _g.MeasureString(str, g_fntX);
            wStartX = wStartX + 10;
            wStartY = T_wStartY + 2;
            _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
            DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);


            /////////////////////////////////////////
            // Version 1.8.7 Insert Power MCA , MFA Info -[End]-   in OutDR draw

            // Draw Indr->Duty Point and Name
            // Version 181 RC-Q-ChangeLanguageForSimul
            str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(228);  // "[Multi Air conditioner indoor unit duty point]";
            size = _g.MeasureString(str, g_fntX);
            // The heading is right-aligned 8 inside the box and sits 1.5 text heights above the
            // first duty-point row.
            wStartX = gi_OutDrBiasX + _iDrawBoxWidth - (Convert.ToInt32(size.Width) + 8);
            wStartY = gi_BiasY + gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX - (Convert.ToInt32(size.Height * 1.5)) - 2;

            // Simul mode, gi_SmlMLFlag 2, draws no heading.
            if (gi_SmlMLFlag != 2)
            {
                _g.DrawString(str, g_fntX, g_Brush, wStartX, wStartY);
                DXF_MLTEXT(str, g_fntX, g_Brush, wStartX, wStartY);
            }

            // This base Y is the shared row origin. Row i's entry and anchor lie gi_HNzlY·i below
            // it.
            wStartY = gi_BiasY + gi_PHeight - gi_IndoorBoxSpace - gi_LnBiasX;

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // p_IndrInfo is indexed by indoor row, so it needs at least g_dtViwIndr.Count
                // entries.
                str = p_IndrInfo[i].text;
                size = _g.MeasureString(str, g_fntX);

                // Each entry is right-aligned 5 inside the box and centred vertically on its row
                // line.
                _ScrlX = gi_OutDrBiasX + _iDrawBoxWidth - (Convert.ToInt32(size.Width) + 5);
                _ScrlY = wStartY + (gi_HNzlY * i) - Convert.ToInt32(size.Height / 2d);

                // Entries after the fifth are raised 5 pixels.
                if (i > 4)
                {
                    _ScrlY = _ScrlY - 5;
                }
                _g.DrawString(str, g_fntX, g_Brush, _ScrlX, _ScrlY);
                DXF_MLTEXT(str, g_fntX, g_Brush, _ScrlX, _ScrlY);

                Point p;
                p = new Point();
                // The anchor point is the box's right edge on the row line. draw_IndoorPicture_ML
                // starts its dashed line for the same row here.
                p.X = gi_OutDrBiasX + _iDrawBoxWidth;
                p.Y = wStartY + (gi_HNzlY * i);
                gp_Nzl.Add(p);
            }

            Power_TotalLine_explanation(300, false);
        }

        #endregion :: Draw Outdoor 2 Line

        #region :: Draw Indoor/c Picture And Indr->Point->Name->Size
        /// <summary>
        /// Draws each indoor picture row for the ML layout: box, power and UART labels, name, model
        /// and comment. It also draws the dashed route from the row's gp_Nzl anchor to the box,
        /// plus the cable, MCA and x1x2 labels. In simul mode it adds terminal blocks and one
        /// shared branch box.
        /// </summary>
        public void draw_IndoorPicture_ML()
        {
            Make_WiringRcInfo_Datatable();
            // gi_WrngErr is reset to −1 at the start of every drawing pass.
            gi_WrngErr = -1;

            #region ::  Add  Version 181 RC-Q-ChangeLanguageForSimul
            // x1/y1 keep the first row's terminal point and x2/y2 the last row's, and they span
            // the simul branch box. They stay 0 when no row is drawn in simul mode.
            int x1, y1, x2, y2;
            x1 = 0; y1 = 0;
            x2 = 0; y2 = 0;

            #endregion

            int iScrlX;
            int iScrlY;
            int _ScrlY;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // When the picture cannot be loaded, the whole row drawing is skipped.
                // draw_eachRCWire_ML still runs for that index after this block.
                System.Drawing.Image wImage = CM.get_IndoorPictureImage_S(g_dtViwIndr[i]["INDR_Model"].ToString(), Utils._Series);
                if (wImage != null)
                {
                    int iPseudoHeight, _iDrawBoxX, _iDrawBoxY;

                    iPseudoHeight = gi_PHeight - gi_IndoorBoxSpace;
                    // Indoor boxes share one X, gi_SmlBiasX + gi_BiasX + gi_Pwidth. Each row is
                    // gi_PHeight tall, of which gi_PHeight − gi_IndoorBoxSpace is box and the rest
                    // is spacing.
                    _iDrawBoxX = gi_SmlBiasX + gi_BiasX + gi_Pwidth;

                    iScrlX = _iDrawBoxX;
                    // iScrlY is the row's box centre, and the picture is centred on it vertically.
                    iScrlY = gi_BiasY + (gi_PHeight * i) + iPseudoHeight / 2;
                    _ScrlY = iScrlY - gi_Indrheight / 2;

                    _g.DrawImage(wImage, iScrlX, _ScrlY, gi_IndrWidth, gi_Indrheight);
                    // The DXF outline is inset by 10 horizontally and 15 vertically on each side
                    // of the screen picture.
                    DXF_Indoor(iScrlX + 10, _ScrlY + 15, gi_IndrWidth - 20, gi_Indrheight - 30, false);
                    iPseudoHeight = gi_PHeight - gi_IndoorBoxSpace;
                    _ScrlY = gi_BiasY + (gi_PHeight * i);
                    _g.DrawRectangle(Bluepen[0], iScrlX, _ScrlY, gi_IndrBoxWidth, iPseudoHeight);
                    DXF_Rectangle(iScrlX, _ScrlY, gi_IndrBoxWidth, iPseudoHeight);

                    //Draw Power
                    string str;

                    // Y1Y2Y3 is right-aligned 10 inside the box's top edge.
                    str = g_IndrUnit[i].Y1Y2Y3;
                    SizeF size = _g.MeasureString(str, g_fntX);
                    _iDrawBoxX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(size.Width) - 10;
                    _iDrawBoxY = gi_BiasY + (gi_PHeight * i) + 2;
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);


                    // Observing UART 
                    if (g_IndrUnit[i].Can_Cnnect_UART)
                    {
                        // "UART" is right-aligned at the box's bottom edge, only for units that
                        // report Can_Cnnect_UART.
                        str = "UART";
                        size = _g.MeasureString(str, g_fntX);
                        _iDrawBoxX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(size.Width) - 10;
                        _iDrawBoxY = gi_BiasY + (gi_PHeight * i) + iPseudoHeight - Convert.ToInt32(size.Height);
                        _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                        DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    }

                    //Draw Indr_Uname, Model Name,Comment 
                    str = g_dtViwIndr[i]["INDR_UName"].ToString();
                    size = _g.MeasureString(str, g_fntX);
                    _iDrawBoxX = iScrlX + gi_IndrWidth + 4;
                    // The name starts 1.5 text heights above the box centre, just right of the
                    // picture.
                    _iDrawBoxY = iScrlY - Convert.ToInt32(size.Height * 1.5);
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);


                    // DrawModel
                    _iDrawBoxY = _iDrawBoxY + Convert.ToInt32(size.Height) + 2;

                    // The model and comment lines both step by the name's measured height plus 2,
                    // because size is not re-measured for them.
                    str = g_dtViwIndr[i]["xModel"].ToString();
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);

                    // Draow Comment
                    _iDrawBoxY = _iDrawBoxY + Convert.ToInt32(size.Height) + 2;
                    str = g_dtViwIndr[i]["INDR_Comment"].ToString();
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);


                    // Draw Point base Line
                    int _iScrlX, _iScrlY;
                    _iScrlX = iScrlX;


                    // The base line runs gi_LnBiasY above the gap that separates this row from the
                    // next one.
                    _iScrlY = gi_BiasY + (gi_PHeight * (i + 1)) - gi_IndoorBoxSpace - gi_LnBiasY;

                    int _iDashLineWidth = 0;
                    // The dashed horizontal length is gi_HNzlX·(gi_MxIndooNos − 1) in simul mode
                    // and for row 0, otherwise gi_HNzlX·(gi_MxIndooNos − i). With 5 units, rows
                    // 0–4 get 4, 4, 3, 2 and 1 steps.
                    if (gi_SmlMLFlag == 2)
                    {
                        _iDashLineWidth = gi_HNzlX * (gi_MxIndooNos - 1);
                    }
                    else
                    {
                        if (i == 0)
                        {
                            _iDashLineWidth = gi_HNzlX * (gi_MxIndooNos - 1);
                        }
                        else
                        {
                            _iDashLineWidth = gi_HNzlX * (gi_MxIndooNos - i);
                        }
                    }

                    // Short cut Version 181 RC-Q-ChangeLanguageForSimul
                    if (gi_SmlMLFlag != 2)
                    {
                        // Outside simul mode the route leaves the anchor horizontally, then drops
                        // vertically to the base line at the end of that length.
                        _g.DrawLine(dashBluPen, gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + _iDashLineWidth, gp_Nzl[i].Y);
                        DXF_DashLine(gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + _iDashLineWidth, gp_Nzl[i].Y);
                    }


                    // Sub line to Power LN print

                    str = gs_LN;
                    size = _g.MeasureString(str, g_fntX);
                    _iDrawBoxX = gp_Nzl[i].X + 2;
                    _iDrawBoxY = gp_Nzl[i].Y - Convert.ToInt32(size.Height) - 2;

                    if (gi_SmlMLFlag != 2)
                    {
                        // Labels for rows after the fifth shift 30 left and 20 down, the same rows
                        // whose duty-point entries were raised.
                        if (i > 4)
                        {
                            _iDrawBoxX = _iDrawBoxX - 30;
                            _iDrawBoxY = _iDrawBoxY + 20;
                        }

                        _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                        DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                        // Shor cut line
                        _g.DrawLine(dashBluPen, gp_Nzl[i].X + _iDashLineWidth, gp_Nzl[i].Y, gp_Nzl[i].X + _iDashLineWidth, _iScrlY);
                        DXF_DashLine(gp_Nzl[i].X + _iDashLineWidth, gp_Nzl[i].Y, gp_Nzl[i].X + _iDashLineWidth, _iScrlY);
                    }

                    ///////////////////////////////////////////

                    // Second Point line
                    int T_iScrlX, T_iScrlY;

                    // The route's turning point on the base line, shifted by gi_SmlBiasX, is where
                    // the simul terminal block attaches.
                    T_iScrlX = gi_SmlBiasX + gp_Nzl[i].X + _iDashLineWidth;
                    T_iScrlY = _iScrlY;

                    //////////////////////////
                    _g.DrawLine(dashBluPen, gi_SmlBiasX + gp_Nzl[i].X + _iDashLineWidth, _iScrlY, _iScrlX, _iScrlY);
                    // This last dashed segment runs along the base line to the box's left edge in
                    // both modes.
                    DXF_DashLine(gi_SmlBiasX + gp_Nzl[i].X + _iDashLineWidth, _iScrlY, _iScrlX, _iScrlY);

                    // Write MCA Values Version 181 RC-Q-ChangeLanguageForSimul

                    if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
                    {
                        str = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        str = "";
                    }

                    size = _g.MeasureString(str, g_fntX);

                    // Cable and MCA labels share a fixed column from row 0's anchor plus four
                    // nozzle steps, so they line up across rows. The cable goes below the base
                    // line and the MCA above.
                    _iDrawBoxX = gi_SmlBiasX + gp_Nzl[0].X + (gi_HNzlX * 4) + 5;
                    _iDrawBoxY = _iScrlY + 2;
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);

                    // Ver 180 RC-5
                    if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
                    {

                        // An MCA whose text is "0" prints "-" instead of a zero amperage.
                        if (g_IndrUnit[i].MCA.ToString() == "0")
                        {
                            str = "-";
                        }
                        else
                        {
                            str = g_IndrUnit[i].MCA.ToString() + eum_Amp.A.ToString();
                        }
                    }
                    else
                    {
                        str = "";
                    }

                    size = _g.MeasureString(str, g_fntX); //(m_Width*font)
                    _iDrawBoxX = gi_SmlBiasX + gp_Nzl[0].X + (gi_HNzlX * 4) + 5;
                    _iDrawBoxY = _iScrlY - Convert.ToInt32(size.Height) - 2;
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    /////////////////////////////////////////////////

                    str = gs_x1x2;
                    // In simul mode every row after the first shows "1,2" instead of gs_x1x2.
                    if ((gi_SmlMLFlag == 2) && (i > 0))
                    {
                        str = "1,2";
                    }

                    size = _g.MeasureString(str, g_fntX);
                    _iDrawBoxX = iScrlX - Convert.ToInt32(size.Width) - 2;

                    _iDrawBoxY = _iScrlY + 2;
                    _g.DrawString(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);
                    DXF_MLTEXT(str, g_fntX, g_Brush, _iDrawBoxX, _iDrawBoxY);


                    //Draw Branch line and text in simul ml
                    // Ver 180 RC-5
                    if (gi_SmlMLFlag == 2)
                    {
                        // Each simul row gets a terminal block at its turning point.
                        Draw_SimulML_BranchBox_Tanshi_Right(i, T_iScrlX, T_iScrlY);
                        if (i == 0)
                        {
                            x1 = T_iScrlX;
                            y1 = T_iScrlY;
                        }

                        x2 = T_iScrlX;
                        y2 = T_iScrlY;
                    }
                }

                // version 1.8.3 Add Simul Multi Line
                draw_eachRCWire_ML(i, Bluepen[1]);

            }

            // ver 1.8.3 Add Simul Multi 
            // Ver 180 RC-5
            if (gi_SmlMLFlag == 2)
            {
                // The branch box is drawn once, after all rows, spanning the first and last
                // terminal points.
                Draw_SimulML_BranchBox(x1, y1, x2, y2);
            }
        }


        /// <summary>
        /// Draws the numbered terminal cells ending 8 pixels left of the point. Row 0 gets three
        /// cells centred on the line. Later rows get two cells whose shared edge sits on the line.
        /// </summary>
        private void Draw_SimulML_BranchBox_Tanshi_Right(int pi_idx, int pi_posX, int pi_posY)
        {
            String s = "9";
            SizeF size = _g.MeasureString(s, g_fntX);
            int margin = 4;


            int _w, _h, _x, _y;
            int __i;
            // Cells are square, as tall as the text "9" plus a 4-pixel margin.
            _h = (int)size.Height + margin;
            _w = _h;

            _x = pi_posX - _w - (margin * 2); // t_posY - a - _a
            // With a cell height of 18, row 0 starts at posY − 27, so its three cells cover posY ±
            // 27. Later rows start at posY − 18.
            if (pi_idx == 0)
            {
                __i = 3;
                _y = (pi_posY - ((_h / 2) + _h));
            }
            else
            {
                __i = 2;
                _x = pi_posX - _w - (margin * 2); // t_posY - a - _a
                _y = pi_posY - _h;
            }


            for (int i = 0; i < __i; i++)
            {
                _g.DrawRectangle(BlackPen1, _x, _y + (_h * i), _w, _h);
                DXF_Rectangle(_x, _y + (_h * i), _w, _h);

                s = (i + 1).ToString(); 
                int A, B;
                A = _x + 1;
                B = (_y + (_h * i)) + 3;
                _g.DrawString(s, g_fntX, g_Brush, A, B);
                DXF_MLTEXT(s, g_fntX, g_Brush, A, B);
            }
        }
        /// <summary>
        /// Draws three numbered terminal cells starting 8 pixels right of the point, centred
        /// vertically on it the same way as row 0's block.
        /// </summary>
        private void Draw_SimulML_BranchBox_Tanshi_Left(int pi_posX, int pi_posY)
        {
            String s = "9";
            SizeF size = _g.MeasureString(s, g_fntX);

            int margin = 4;

            int _w, _h, _x, _y;
            int __i;
            _h = (int)size.Height + margin;
            _w = _h;

            __i = 3;

            _x = pi_posX + (margin * 2); // t_posY - a - _a
            _y = (pi_posY - ((_h / 2) + _h));

            for (int i = 0; i < __i; i++)
            {
                _g.DrawRectangle(BlackPen1, _x, _y + (_h * i), _w, _h);
                DXF_Rectangle(_x, _y + (_h * i), _w, _h);

                s = (i + 1).ToString();
                int A, B;
                A = _x + 1;
                B = (_y + (_h * i)) + 3;

                _g.DrawString(s, g_fntX, g_Brush, A, B);
                DXF_MLTEXT(s, g_fntX, g_Brush, A, B);
            }
        }
        // Ver 180 RC-5
        private void Draw_SimulML_BranchBox(int pi_posXf, int pi_posYf, int pi_posXe, int pi_posYe)
        {

            // Draws an 80-wide dashed rectangle ending at the first terminal X. It reaches 30
            // above the first terminal point and 30 below the last. Two localized captions go
            // under it, and a dashed line leads from its mid-height back to the outdoor box.
            int mx = 30;

            // 1 draw rectange
            // 2 FirstDrawPointt
            // Second Point
            int _b = 80;
            int _xd, _yd, _wd, _hd;

            // With y1 200 and y2 400, the box starts at 170 and is 400 − 200 + 60 = 260 tall.
            _hd = pi_posYe - pi_posYf + mx * 2;
            _wd = _b;
            _xd = pi_posXf - _b;
            _yd = pi_posYf - mx;
            _g.DrawRectangle(dashGreenPen, _xd, _yd, _wd, _hd);
            DXF_Rectangle(_xd, _yd, _wd, _hd);

            String str;
            str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1314);
            SizeF size = _g.MeasureString(str, g_fntX);

            int _Ax, _Ay;
            _Ax = _xd - 20;
            _Ay = (_yd + _hd + 20);

            _g.DrawString(str, g_fntX, g_Brush, _Ax, _Ay);
            DXF_MLTEXT(str, g_fntX, g_Brush, _Ax, _Ay);
            str = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1315);
            size = _g.MeasureString(str, g_fntX);
            _Ax = _xd - 20;
            _Ay = (_Ay + (int)size.Height);

            _g.DrawString(str, g_fntX, g_Brush, _Ax, (_Ay));
            DXF_MLTEXT(str, g_fntX, g_Brush, _Ax, (_Ay));


            // Point One

            int _iDashLineWidth;
            int _xs, _ys, _xe, _ye;

            _xs = _xd;
            // The line starts on the box's left edge at its vertical middle.
            _ys = _yd + (_hd / 2);

            // The same width formula as the outdoor box in draw_Outdoor_ML, so the line ends on
            // that box's right edge.
            _iDashLineWidth = gi_BiasX - ((gi_HNzlX * (gi_MxIndooNos - 1)) + gi_BiasIndrX) - gi_OutDrBiasX;

            _xe = gi_OutDrBiasX + _iDashLineWidth; // 가로의 시작점과 타점은 같음.
            _ye = _ys;

            _g.DrawLine(dashBluPen, _xs, _ys, _xe, _ye);
            DXF_DashLine(_xs, _ys, _xe, _ye);

            // The three-cell terminal block is placed just inside the left edge where the line
            // meets it.
            Draw_SimulML_BranchBox_Tanshi_Left(_xs, _ys);

            str = gs_LN;
            size = _g.MeasureString(str, g_fntX);
            _Ax = _xe + 2;
            _Ay = _ys - ((int)size.Height + 2);

            _g.DrawString(str, g_fntX, g_Brush, _Ax, _Ay);
            DXF_MLTEXT(str, g_fntX, g_Brush, _Ax, _Ay);

            // The cable size shown here is always the first indoor unit's, and only when dsp_Cable
            // is "0".
            if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
            {
                str = g_IndrUnit[0].CableSize;
            }
            else
            {
                str = "";
            }

            size = _g.MeasureString(str, g_fntX);

            _Ax = _xe + 4;
            _Ay = _ys + 2;
            _g.DrawString(str, g_fntX, g_Brush, _Ax, (_Ay));
            DXF_MLTEXT(str, g_fntX, g_Brush, _Ax, (_Ay));
        }
        #endregion :: Draw Indoor/c Picture And Indr->Point->Name->Size
        
        #endregion Method END
    }
}

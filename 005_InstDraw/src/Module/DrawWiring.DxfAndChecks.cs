/*
 * Draws remote-controller boxes, option boxes and a pressure-sensor-kit symbol onto the shared
 * Graphics _g. When gb_DXFMode is set, each drawn shape or label is also written as one DXF record
 * through Ins_T_DXF. The DXF helpers share the scratch arrays gd_PosX, gd_PosY and gs_Data, which
 * init_DXFPara resets before every record, and each record takes the next number from
 * get_DXFSeqNo, so the record order follows the drawing order. Screen Y is negated because DXF Y
 * grows upward. Lookup helpers scan g_IndrUnit and g_RbUnit forward from an index for units with
 * FutureFlag 0. Builder methods produce DataTables that tie indoor units to remote-controller
 * group and line numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using ClosedXML.Excel;
using Inst_Draw.CustomTool;
using GalraTra;
using System.Windows.Forms;
using RcOptionUnit = NewVRF.CustomTool.RcOptionUnit;
using RemoconUnit = NewVRF.CustomTool.RemoconUnit;
using WireGroup = NewVRF.Modure.WireGroup;

namespace Inst_Draw.Module
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Draws one remote-controller box at its stored Location, and only when RCType is nonzero.
        /// It draws the rectangle, then the icon 4 units below the top, then Text aligned to the
        /// bottom and RCTypeName aligned to the top, both to the right of the icon. Each piece is
        /// mirrored to DXF.
        /// </summary>
        private void Draw_NetworkRC_Body(RemoconUnit p_NWRCUnit)
        {
            Image _img_RC = Properties.Resources.img_remocon.ToBitmap();

            if (p_NWRCUnit.RCType != 0)
            {
                SizeF _temp = new SizeF(0, 0);
                int _itop = 0;
                int _iX = p_NWRCUnit.Location.X;
                int _iY = p_NWRCUnit.Location.Y;
                _g.DrawRectangle(Bluepen[0], _iX, _iY, p_NWRCUnit.Width, p_NWRCUnit.Height);
                DXF_Rectangle(_iX, _iY, p_NWRCUnit.Width, p_NWRCUnit.Height, false);
                _g.DrawImage(_img_RC, _iX, _iY + 4, _img_RC.Width, _img_RC.Height);
                // Labels start after the icon width so they never overlap the icon.
                _iX += _img_RC.Width;
                if (p_NWRCUnit.Text.Length > 0)
                {   //도식내 배관지름
                    _temp = _g.MeasureString(p_NWRCUnit.Text, g_fntX);
                    // Puts the text's bottom on the box's bottom edge; e.g. height 30 and measured
                    // text height 12 give a top offset of 18, drawn at 19 after the +1.
                    _itop = (int)(p_NWRCUnit.Height - _temp.Height);
                    _g.DrawString(p_NWRCUnit.Text, g_fntX, g_Brush, (float)(_iX + 1), (float)(_iY + _itop + 1));
                    //DXF
                    DXF_MLTEXT(p_NWRCUnit.Text, g_fntX, g_Brush, _iX + 5, _iY + _itop + 1);
                }
                if (p_NWRCUnit.RCTypeName.Length > 0)
                {   //도식내 리모콘명
                    _temp = _g.MeasureString(p_NWRCUnit.RCTypeName, g_fntX);
                    _g.DrawString(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, (float)(_iX + 1), (float)_iY);
                    //DXF
                    DXF_MLTEXT(p_NWRCUnit.RCTypeName, g_fntX, g_Brush, _iX + 5, _iY + 3);

                }
            }
        }

        #region 신리모콘 도식그림
        //pi_OptnposX0 = OPTN표시 X좌표 0순위
        public void Draw_RCUnitW_ML(int pi_OptnposX0)
        {
            // Positions both remote-controller slots and every option box of each indoor row, then
            // draws them in a second pass, then draws the control wiring. g_RCUnit's second
            // dimension and g_OptionUnits must hold at least g_IndrUnit.Length entries.
            Image _img_RC = Properties.Resources.img_remocon.ToBitmap();

            int _iBiasX = gi_BiasX;
            int _iBiasY = gi_BiasY;
            int _iWidth = gi_IndrBoxWidth;
            int _iHeight = gi_PHeight;
            int _iPwidth = gi_Pwidth;
            int _ispace = gi_IndoorBoxSpace;

            int _BiasX = gi_RCBiasX;
            int _iDalseY = gi_RCBiasX;
            int _ibtween = RCBtween;

            // The column X is the sum of the indoor-row biases and widths plus the RC bias,
            // shifted right by 8 for each network beyond two (see Calc_LowerRCLocation).
            int _iX = gi_SmlBiasX + _iBiasX + _iPwidth + _iWidth + _BiasX;
            _iX += Calc_LowerRCLocation();  //5월 7일(7주차) 추가

            // This is the usable height of one indoor row. The RC box is centred vertically inside
            // it.
            int _iList_Hi = _iHeight - _ispace;
            int _iY = 0;
            int _iSmlY = 0;
            SizeF _temp = new SizeF(0, 0);

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Example: BiasY 50, row height 60, space 10 and RC height 20 give, for row i=2,
                // 50 + 120 + (25 - 10) = 185.
                _iY = _iBiasY + (_iHeight * i) + ((_iList_Hi / 2) - (g_RCUnit[0, i].Height / 2));
                g_RCUnit[0, i].Location = new Point(_iX, _iY);
                // The second slot sits to the right of the first, at the first slot's width plus
                // RCBtween, on the same Y.
                int _hCen = _iX + g_RCUnit[0, i].Width + _ibtween;
                g_RCUnit[1, i].Location = new Point(_hCen, _iY);

                // 옵션 이동
                if (g_OptionUnits[i].Count > 0)
                {
                    for (int j = 0; j < g_OptionUnits[i].Count; j++)
                    {
                        // The step uses the width of the row's first option for every option; e.g.
                        // x0 400, width 50 and gap 10 give 400, 460, 520.
                        int _ix = pi_OptnposX0 + (g_OptionUnits[i][0].Width + _ibtween) * j;
                        g_OptionUnits[i][j].Location = new Point(_ix, _iY);

                    }
                }
            }
            // Drawing happens only after every location in every row has been set by the loop
            // above.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (g_RCUnit[j, i].RCType != 0)
                    {
                        _iX = g_RCUnit[j, i].Location.X;
                        _iY = g_RCUnit[j, i].Location.Y;
                        // Both slots are drawn with slot 0's width but with their own height.
                        _g.DrawRectangle(Bluepen[0], _iX, _iY, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height);
                        DXF_Rectangle(_iX, _iY, g_RCUnit[0, i].Width, g_RCUnit[j, i].Height, false);
                        _g.DrawImage(_img_RC, _iX, _iY + 4, _img_RC.Width, _img_RC.Height);
                        _iX += _img_RC.Width;
                        if (g_RCUnit[j, i].Text.Length > 0)
                        {   //도식내 배관지름
                            _temp = _g.MeasureString(g_RCUnit[j, i].Text, g_fntX);
                            _iSmlY = (int)(g_RCUnit[j, i].Height - _temp.Height);
                            _g.DrawString(g_RCUnit[j, i].Text, g_fntX, g_Brush, (float)(_iX + 1), (float)(_iY + _iSmlY + 1));
                            //DXF
                            DXF_MLTEXT(g_RCUnit[j, i].Text, g_fntX, g_Brush, _iX + 5, _iY + _iSmlY + 1);

                        }
                        if (g_RCUnit[j, i].RCTypeName.Length > 0)
                        {   //도식내 리모콘명
                            _temp = _g.MeasureString(g_RCUnit[j, i].RCTypeName, g_fntX);
                            _g.DrawString(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, (float)(_iX + 1), (float)_iY);
                            //DXF
                            DXF_MLTEXT(g_RCUnit[j, i].RCTypeName, g_fntX, g_Brush, _iX + 5, _iY + 3);
                        }
                    }
                }
                // Option boxes get OptnName at the top and Text at the bottom, like the RC boxes
                // but without the icon.
                if (g_OptionUnits[i].Count > 0)
                {
                    for (int j = 0; j < g_OptionUnits[i].Count; j++)
                    {
                        _iX = g_OptionUnits[i][j].Location.X;
                        _iY = g_OptionUnits[i][j].Location.Y;
                        _g.DrawRectangle(Bluepen[0], _iX, _iY, g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height);
                        DXF_Rectangle(_iX, _iY, g_OptionUnits[i][j].Width, g_OptionUnits[i][j].Height, false);
                        if (g_OptionUnits[i][j].Text.Length > 0)
                        {   //도식내 배관지름
                            _temp = _g.MeasureString(g_OptionUnits[i][j].Text, g_fntX);
                            _iSmlY = (int)(g_OptionUnits[i][j].Height - _temp.Height);
                            _g.DrawString(g_OptionUnits[i][j].Text, g_fntX, g_Brush, (float)(_iX + 1), (float)(_iY + _iSmlY + 1));
                            //DXF
                            DXF_MLTEXT(g_OptionUnits[i][j].Text, g_fntX, g_Brush, _iX + 5, _iY + _iSmlY + 1);

                        }
                        if (g_OptionUnits[i][j].OptnName.Length > 0)
                        {
                            _temp = _g.MeasureString(g_OptionUnits[i][j].OptnName, g_fntX);
                            _g.DrawString(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, (float)(_iX + 1), (float)_iY);
                            //DXF
                            DXF_MLTEXT(g_OptionUnits[i][j].OptnName, g_fntX, g_Brush, _iX + 5, _iY + 3);
                        }
                    }
                }
            }

            //제어배선
            draw_eachWiring_SmlML(new Pen(Color.Blue, 2), true);
        }
        #endregion

        /// <summary>
        /// Pre-increments the shared counter, so a counter at 0 yields 1. Every DXF record gets the
        /// next number in call order.
        /// </summary>
        private long get_DXFSeqNo()
        {
            gl_DXFSeqNo++;
            return gl_DXFSeqNo;
        }
        /// <summary>
        /// Clears the first four slots of the position and data arrays. Any slot a record does not
        /// fill goes out as 0 or "" rather than holding the previous record's values.
        /// </summary>
        private void init_DXFPara()
        {
            for (int i = 0; i < 4; i++)
            {
                gd_PosX[i] = 0;
                gd_PosY[i] = 0;
                gs_Data[i] = "";
            }
        }

        /// <summary>
        /// Writes the four corners clockwise from the top-left: (x,y), (x+w,y), (x+w,y+h), (x,y+h).
        /// E.g. y 20 and h 40 give Y values -20, -20, -60, -60 after negation. Outside DXF mode it
        /// does nothing.
        /// </summary>
        private void DXF_Outdoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]실외기
                좌측 상단 X,Y 좌표
                (오른쪽 상단  )
                (우측 하단     )
                (좌측 하단     )*/

                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int i = 0; i < 4; i++)
                {
                    // Flips screen Y, which grows downward, to DXF Y, which grows upward.
                    gd_PosY[i] = -gd_PosY[i];
                }
                // The record is keyed by outdoor index, series, wiring kind and sequence number,
                // and is tagged with the OUTDOOR kind.
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.OUTDOOR, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Writes a thick line: the two endpoints fill slots 0 and 1, and slots 2 and 3 stay zero
        /// from init_DXFPara.
        /// </summary>
        private void DXF_Wiring(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]배선_굵은선
                시작 X,Y 좌표
                (종료 X,Y 좌표*/

                init_DXFPara();
                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                for (int i = 0; i < 2; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.LINE_THICK, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Same endpoint layout as DXF_Wiring, tagged LINE_SIGNAL.
        /// </summary>
        private void DXF_SignalLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]배선_파랑점선
                시작 X,Y 좌표
                (종료 X,Y 좌표*/

                init_DXFPara();
                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                for (int i = 0; i < 2; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.LINE_SIGNAL, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Same endpoint layout as DXF_Wiring, tagged LINE_DASH.
        /// </summary>
        private void DXF_DashLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]배선_노란점선
                시작 X,Y 좌표
                (종료 X,Y 좌표*/

                init_DXFPara();
                gd_PosX[0] = pi_PosX1;
                gd_PosY[0] = pi_PosY1;

                gd_PosX[1] = pi_PosX2;
                gd_PosY[1] = pi_PosY2;

                for (int i = 0; i < 2; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.LINE_DASH, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Uses the same corner order as DXF_Outdoor. pb_Dash picks RECTANGLE_DASH and otherwise
        /// RECTANGLE_GREY. The early return keeps each call to a single record.
        /// </summary>
        private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]박스_회색
                좌측 상단 X,Y 좌표
                (오른쪽 상단  )
                (우측 하단     )
                (좌측 하단     )*/
                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int i = 0; i < 4; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }

                if (pb_Dash)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.RECTANGLE_DASH, gd_PosX, gd_PosY, gs_Data);
                    return;
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.RECTANGLE_GREY, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Uses the same geometry as DXF_Rectangle, but the non-dashed case is tagged
        /// RECTANGLE_BLUE.
        /// </summary>
        private void DXF_Indoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash)
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]실내기
                좌측 상단 X,Y 좌표
                (오른쪽 상단  )
                (우측 하단     )
                (좌측 하단     )*/
                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;

                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];

                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;

                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];

                for (int i = 0; i < 4; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                if (pb_Dash)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.RECTANGLE_DASH, gd_PosX, gd_PosY, gs_Data);
                    return;
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.RECTANGLE_BLUE, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Text that is empty after trimming produces no record, and this check runs before the
        /// DXF-mode test.
        /// </summary>
        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY)
        {
            if (ps_Text.Trim() == "")
            {
                return;
            }
            if (gb_DXFMode)
            {
                /*
                [DEF]문자_일반
                좌측 상단 X,Y 좌표
                텍스트의 높이/2(문자2개의 높이가 좌표가 되므로 1/2배로 생성) 
                */
                init_DXFPara();
                gs_Data[0] = ps_Text;
                SizeF _temp = _g.MeasureString(ps_Text, p_font);
                // Slot 1 holds half the measured text height, rounded to two decimals, as a
                // string; e.g. a height of 14.7 gives "7.35".
                gs_Data[1] = Utils.RoundNumber(_temp.Height / 2d, 2).ToString();//(문자2개의 높이가 좌표가 되므로 1/2배로 생성)
                gd_PosX[0] = pi_PosX;
                // Only position slot 0 is used. Y is rounded to two decimals and negated, while X
                // stays an integer.
                gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2);

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.MLTEXT, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// Records the bitmap's width and height in slot 0 without negation, tagged DRAW_SIZE.
        /// </summary>
        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                /*
                [DEF]도식크기
                넓이
                높이
                */
                init_DXFPara();
                gd_PosX[0] = g_Bitmap.Width;
                gd_PosY[0] = g_Bitmap.Height;

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), (int)DXFKind.DRAW_SIZE, gd_PosX, gd_PosY, gs_Data);
            }
        }

        /// <summary>
        /// True only when the group covers a single indoor index (FstIdx equals LstIdx) and that
        /// unit's INDR_Type is 30001 or 30002.
        /// </summary>
        private bool Is_RCGrDXKOne(WireGroup p_RG)
        {
            bool _ret = false;
            if (p_RG.FstIdx == p_RG.LstIdx)
            {
                if (g_IndrUnit[p_RG.FstIdx].INDR_Type == 30001 || g_IndrUnit[p_RG.FstIdx].INDR_Type == 30002)
                {
                    _ret = true;
                }
            }
            return _ret;
        }

        /// <summary>
        /// Scans from pi_idx inclusive to the end of dtViwIndoor and returns true at the first unit
        /// with FutureFlag 0. A start index at or past the end returns false.
        /// </summary>
        private bool HasRealIndoor_AfterMe(int pi_idx)
        {
            bool _ret = false;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    _ret = true;
                    break;
                }
            }
            return _ret;
        }

        /// <summary>
        /// Scans indices strictly after pi_idx. It returns true for the first one whose RBinfo is
        /// non-negative and whose group HasRealIndoor_SameRb reports as holding a FutureFlag 0
        /// unit. The last index always returns false.
        /// </summary>
        private bool HasRealIndoorRb_AfterMe(int pi_idx)
        {
            bool _ret = false;
            int _lRbNo = pi_idx + 1;
            if (dtViwIndoor.Count > _lRbNo)
            {
                for (int i = _lRbNo; i < dtViwIndoor.Count; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0 && HasRealIndoor_SameRb(i))
                    {
                        _ret = true;
                        break;
                    }
                }
            }
            return _ret;
        }

        /// <summary>
        /// Returns the RBinfo of the first unit after pi_idx with FutureFlag 0, or -1 when there is
        /// none. An RBinfo that is itself -1 cannot be told apart from that.
        /// </summary>
        private int What_RealUnit_NextRb(int pi_idx)
        {
            int _ret = -1;
            int _lRbNo = pi_idx + 1;
            if (dtViwIndoor.Count > _lRbNo)
            {
                for (int i = _lRbNo; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        _ret = g_RbUnit[i].RBinfo;
                        break;
                    }
                }
            }
            return _ret;
        }

        /// <summary>
        /// Matches entries from pi_idx onward, including pi_idx itself, that have the same
        /// CurrentDan and RbDanInfo as entry pi_idx. Non-matching entries are skipped rather than
        /// ending the scan, so matches need not be adjacent.
        /// </summary>
        private bool HasRealIndoor_SameRb(int pi_idx)
        {
            bool _ret = false;
            int _liInfo = g_RbUnit[pi_idx].CurrentDan;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].CurrentDan == _liInfo && g_RbUnit[i].RbDanInfo == g_RbUnit[pi_idx].RbDanInfo)
                {
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        _ret = true;
                        break;
                    }
                }
            }
            return _ret;
        }

        /// <summary>
        /// Unlike HasRealIndoor_SameRb, the scan stops at the first different NozzleNo, so only the
        /// adjacent run counts. E.g. nozzles 2, 2, 3 with flags 1, 1, 0, starting at 0, give false.
        /// </summary>
        private bool HasRealIndoor_SameRb4Nozzle(int pi_idx)
        {
            bool _ret = false;
            int _liInfo = g_RbUnit[pi_idx].NozzleNo;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].NozzleNo != _liInfo)
                {
                    break;
                }
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    _ret = true;
                    break;
                }
            }
            return _ret;
        }

        /// <summary>
        /// Builds the group table and the indoor RC table, and derives gdt_IndoorRcLine from the
        /// indoor table and gdt_IndrOptn. It then passes the group table and gdt_IndoorRcLine to
        /// Make_IndoorGrpLineInfo, so gdt_IndoorRcLine must be assigned first. Finally it copies
        /// each row's Indoor_LineNos into g_IndrUnit.
        /// </summary>
        public void Make_WiringRcInfo_Datatable()
        {
            DataTable _dtGr = Make_WiringGrInfo();
            DataTable _dtIndr = Make_IndoorRCInfo();

            gdt_IndoorRcLine = DA.Make_IndoorGrLineInfo(_dtIndr, gdt_IndrOptn);

            DA.Make_IndoorGrpLineInfo(_dtGr, gdt_IndoorRcLine);
            for (int i = 0; i < gdt_IndoorRcLine.Rows.Count; i++)
            {
                // CnectOrder is 1-based. After the decrement, rows whose order falls outside
                // 1..g_IndrUnit.Length are skipped.
                int _iOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorRcLine.Rows[i]["CnectOrder"].ToString());
                _iOrder--;
                if (_iOrder >= 0 && _iOrder < g_IndrUnit.Length)
                {
                    g_IndrUnit[_iOrder].LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorRcLine.Rows[i]["Indoor_LineNos"].ToString());
                }
            }
        }

        private DataTable Make_WiringGrInfo()
        {
            // Clone copies only the schema of table 4, so the result holds one new row per viewed
            // indoor unit.
            DataTable _dt = Utils._dstOutdoor.Tables[4].Clone();

            //실외기 원본 지우기
            _dt.Clear();
            string _Index = Utils._dtRowOutdoor["Outdr_Index"].ToString();
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataRow _dr = _dt.NewRow();
                _dr["Outdr_Index"] = _Index;
                _dr["Series"] = Utils._Series;
                // Connection order is the 1-based row position. RCGrNo passes through
                // Whatch_ZeroGrNo.
                _dr["CnectOrder"] = (i + 1);
                _dr["RCGrNo"] = Whatch_ZeroGrNo(i, g_IndrUnit[i].RCGr);
                _dt.Rows.Add(_dr);
            }

            return _dt;
        }
        /// <summary>
        /// Returns 0 when the group number equals the unit's own 1-based position and
        /// getSameRcGrNos returns at most 1 for it. E.g. index 2 with group 3 and a result of 1
        /// gives 0, while a result of 2 keeps 3.
        /// </summary>
        private int Whatch_ZeroGrNo(int pi_idx, int pi_Gr)
        {
            int _ret = pi_Gr;
            if(pi_Gr == pi_idx + 1 && getSameRcGrNos(pi_Gr) <= 1)
            {
                _ret = 0;
            }
            return _ret;
        }

        /// <summary>
        /// Copies the view rows and overwrites RC1_Type and RC2_Type from g_IndrUnit by position,
        /// so row i is taken to be g_IndrUnit[i].
        /// </summary>
        private DataTable Make_IndoorRCInfo()
        {
            DataTable _dt = g_dtViwIndr.ToTable().Copy();
           
            for (int i = 0; i < _dt.Rows.Count; i++)
            {
                _dt.Rows[i]["RC1_Type"] = g_IndrUnit[i].RcType[0];
                _dt.Rows[i]["RC2_Type"] = g_IndrUnit[i].RcType[1];
            }
            return _dt;
        }

        /// <summary>
        /// Returns 0 on every call.
        /// </summary>
        private int Check_RcOption_Nos()
        {
            int _iret = 0;

            return _iret;
        }

        private void Draw_PressSensorKit(int pi_OutdrNos)
        {
            if (gb_PSSneed)
            {
                Pen _pen = Greenpen[1];
                // Row count: 4 by default, 6 for two outdoor units, 9 for three. E.g. BiasY 50,
                // PHeight 60 and two outdoor units put the box top at 50 + 360 = 410.
                int _icnt = 4;
                if (pi_OutdrNos == 2)
                {
                    _icnt = 6;
                }
                else if (pi_OutdrNos == 3)
                {
                    _icnt = 9;
                }

                int _i2ndLineX = 20;
                int _ipntX = gi_OutDrBiasX;
                int _ipntY = gi_OutDrBiasY + gi_Outdrheight / 2;

                int _endX = _i2ndLineX;
                _g.DrawLine(_pen, _ipntX, _ipntY, _endX, _ipntY);
                DXF_SignalLine(_ipntX, _ipntY, _endX, _ipntY);
                _ipntX = _endX;
                int _iBiasY = BiasY + PHeight * _icnt;
                _g.DrawLine(_pen, _ipntX, _ipntY, _ipntX, _iBiasY);
                DXF_SignalLine(_ipntX, _ipntY, _ipntX, _iBiasY);

                //압력센서 Kit
                int _ipoint = 24;
                // Centres the 24-unit box on the vertical line: 20 - 12 = 8.
                int _box_x = _ipntX - _ipoint / 2;
                int _box_y = _iBiasY;
                _g.FillRectangle(Brushes.Orange, _box_x, _box_y, _ipoint, _ipoint);
                // The screen shows a filled orange box, while the DXF record is a dashed
                // rectangle.
                DXF_Rectangle(_box_x, _box_y, _ipoint, _ipoint, true);

                string _stmp = "";
                // The out value is drawn first, and the returned name goes one measured text
                // height below it.
                string _text = DIF.Get_PressSensorKit_Name(out _stmp);
                _box_x = _box_x + _ipoint + 2;
                _box_y += 2;

                string _text1 = _stmp;
                _g.DrawString(_text1, g_fntX, g_RedBrush, _box_x, _box_y);
                //DXF
                DXF_MLTEXT(_text1, g_fntX, g_RedBrush, _box_x, _box_y);

                SizeF _tempSize = _g.MeasureString(_text1, g_fntX);
                _box_y += (int)_tempSize.Height;
                string _text2 = _text;
                _g.DrawString(_text2, g_fntX, g_RedBrush, _box_x, _box_y);
                //DXF
                DXF_MLTEXT(_text2, g_fntX, g_RedBrush, _box_x, _box_y);

                // The blue line starts at the box's bottom edge and runs 30 units down.
                _ipntY = _iBiasY + _ipoint;
                _iBiasY = _ipntY + 30;
                _g.DrawLine(Bluepen[1], _ipntX, _ipntY, _ipntX, _iBiasY);
                DXF_SignalLine(_ipntX, _ipntY, _ipntX, _iBiasY);

                _ipntX = _endX;
                _endX = _ipntX + 10;
                _ipntY = _iBiasY;
                _g.DrawLine(Bluepen[1], _ipntX, _ipntY, _endX, _ipntY);
                DXF_SignalLine(_ipntX, _ipntY, _endX, _ipntY);

                //압력제어실내기 기호 기입
                _box_x = _endX + 2;
                _text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1892) + " " + Get_PressSenorKit_IndoorName();
                _tempSize = _g.MeasureString(_text, g_fntX);
                // Centres the label vertically on the stub: its top is the stub Y minus half the
                // text height.
                _box_y = _ipntY - (int)_tempSize.Height / 2;
                _g.DrawString(_text, g_fntX, g_Brush, _box_x, _box_y);
                //DXF
                DXF_MLTEXT(_text, g_fntX, g_Brush, _box_x, _box_y);
            }
        }

        /// <summary>
        /// Keeps overwriting the result, so the last matching indoor unit's name wins. With no
        /// match it returns "".
        /// </summary>
        private string Get_PressSenorKit_IndoorName()
        {
            string _ret = "";
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (DA.IsThere_PressSensorKit(dtViwIndoor[i]["INDR_Index"].ToString()))
                {
                    _ret = dtViwIndoor[i]["INDR_UName"].ToString();
                }
            }
            return _ret;

        }
        #region 도식 리모콘 하단이동
        /// <summary>
        /// Adds 8 units for each network entry beyond two; null or at most two entries give 0, and
        /// 5 entries give 24.
        /// </summary>
        public int Calc_LowerRCLocation()
        {
            int _iw = 0;
            if (gLst_Network != null && gLst_Network.Count > 2)
            {
                _iw = 8 * (gLst_Network.Count - 2);
            }
            return _iw;
        }
        #endregion
        /// <summary>
        /// Returns the longest inner list's count, or 0 for an empty outer list.
        /// </summary>
        public int Calc_OptionUnits_MaxNos(List<List<RcOptionUnit>> p_OptionUnits)
        {
            int _iDr = 0;
            foreach (List<RcOptionUnit> _lst in p_OptionUnits)
            {
                if (_lst.Count > _iDr)
                {
                    _iDr = _lst.Count;
                }
            }
            return _iDr;
        }
    }
}

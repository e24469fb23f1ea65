/*
 * Turns the piping diagram's shapes into rows of a DXF table, and holds the rule checks used while
 * that diagram is built. The DXF writers act only while gb_DXFMode is set; the unit-shape and
 * slanted-line helpers leave that check to their callers. Each writer calls init_DXFPara, fills
 * the shared buffers gd_PosX, gd_PosY, gs_Data and gi_Param, and passes them to Ins_T_DXF with the
 * outdoor index, the series, a number from get_DXFSeqNo and an enm_DxfKind value. Screen shapes
 * have their Y values negated; the table-driven unit shapes, the size row and the parameter row
 * keep theirs as given. Further down, gdt_RbOption rows are renumbered, padded with placeholders
 * and stripped again. DX-kit units have their last group set aside and restored around a
 * recalculation (Delete_DXKitUnit before Add_DXKitUnit), an RB group's summed indoor capacity is
 * checked against a permitted maximum, and slim-piping eligibility is decided from outdoor-row
 * flags and length limits read through Get_M_SlmPP_Cndtn.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// DrawPipingワークス化検討
    ///  1.Screen画面作成Program内のInitializeMake_Piping関数を移行
    /// </summary>
    public partial class DrawPiping
    {
        #region funcons
        
        #region ScreenPicture DXF
        /// <summary>
        /// 室内機の枠線
        /// </summary>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="pi_Width"></param>
        /// <param name="pi_Height"></param>
        /// <param name="pb_Dash"></param>
        /// <param name="pi_param"></param>
        private void DXF_Indoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // Corners go clockwise from the top-left. With PosX 10, PosY 20, Width 30 and
                // Height 5 they are (10,20), (40,20), (40,25) and (10,25), and the loop below
                // turns the Y values into -20, -20, -25 and -25.
                gd_PosX[0] = pi_PosX; gd_PosY[0] = pi_PosY;
                gd_PosX[1] = gd_PosX[0] + pi_Width; gd_PosY[1] = gd_PosY[0];
                gd_PosX[2] = gd_PosX[1]; gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0]; gd_PosY[3] = gd_PosY[2];
                for (int t = 0; t < 4; t++) { gd_PosY[t] = -gd_PosY[t]; }
                // pi_param needs at least three entries; they fill gi_Param slots 0 to 2, while
                // slot 3 carries gi_DCFnoMove.
                gi_Param[0] = pi_param[0];
                gi_Param[1] = pi_param[1];
                gi_Param[2] = pi_param[2];
                gi_Param[3] = gi_DCFnoMove;
                // The geometry is the same either way; pb_Dash only selects whether the row is
                // stored as IndorTableDash or IndorTableLine.
                if (pb_Dash)    //室内機
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.IndorTableDash, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.IndorTableLine, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }

            }
        }
        /// <summary>
        /// シュノーケルの枠線
        /// </summary>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="pi_Width"></param>
        /// <param name="pi_Height"></param>
        private void DXF_SP(float pi_PosX, float pi_PosY, float pi_Width, float pi_Height)
        {
            //呼出し元の引数がfloatなので、warning回避
            if (gb_DXFMode)
            {
                init_DXFPara();
                // Only three points are stored: the left edge at mid-height, then the right edge's
                // top and bottom. With PosX 0, PosY 10, Width 8 and Height 5 they are (0,12.5),
                // (8,10) and (8,15); after the flip the Y values are -12.5, -10 and -15.
                gd_PosX[0] = pi_PosX; gd_PosY[0] = Utils.RoundNumber(pi_PosY + (pi_Height / 2.0), 2);//キャストする時に小数点以下が余計についてしまう
                gd_PosX[1] = pi_PosX + pi_Width; gd_PosY[1] = pi_PosY;
                gd_PosX[2] = gd_PosX[1]; gd_PosY[2] = gd_PosY[1] + pi_Height;
                // Only the three Y slots in use are negated; slot 3 is left as init_DXFPara left
                // it.
                for (int t = 0; t < 3; t++) { gd_PosY[t] = -gd_PosY[t]; }
                gi_Param[3] = gi_DCFnoMove;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Snorkeru, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// Records a four-corner box whose right side is 2 units short of pi_Width, with the colour
        /// string in gs_Data[0]. Example: PosX 5, PosY 0, Width 20 and Height 4 give (5,0), (23,0),
        /// (23,4) and (5,4) before the Y values are negated.
        /// </summary>
        private void DXF_EVDX_Kit(float pi_PosX, float pi_PosY, float pi_Width, float pi_Height, string ps_Color)
        {
            //呼出し元の引数がfloatなので、warning回避
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = pi_PosX; gd_PosY[0] = pi_PosY;
                gd_PosX[1] = pi_PosX + pi_Width - 2; gd_PosY[1] = pi_PosY;// 余白分を引く 
                gd_PosX[2] = gd_PosX[1]; gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0]; gd_PosY[3] = gd_PosY[2];
                for (int t = 0; t < 4; t++) { gd_PosY[t] = -gd_PosY[t]; }
                gi_Param[3] = gi_DCFnoMove;
                gs_Data[0] = ps_Color;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.EVDXKit, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// Uses the same three-point layout as DXF_SP (left mid-height point, right top, right
        /// bottom), but stores it under the EVDXKit kind and puts no colour in gs_Data.
        /// </summary>
        private void DXF_EVKit(float pi_PosX, float pi_PosY, float pi_Width, float pi_Height)
        {
            //呼出し元の引数がfloatなので、warning回避
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = pi_PosX; gd_PosY[0] = Utils.RoundNumber(pi_PosY + (pi_Height / 2.0), 2);//キャストする時に小数点以下が余計についてしまう
                gd_PosX[1] = pi_PosX + pi_Width; gd_PosY[1] = pi_PosY;
                gd_PosX[2] = gd_PosX[1]; gd_PosY[2] = gd_PosY[1] + pi_Height;
                for (int t = 0; t < 3; t++) { gd_PosY[t] = -gd_PosY[t]; }
                gi_Param[3] = gi_DCFnoMove;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.EVDXKit, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// ヘッダーの枠線
        /// </summary>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="pi_Width"></param>
        /// <param name="pi_Height"></param>
        private void DXF_Header(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // Uses the same corner order and Y flip as DXF_Indoor; gi_Param slots 0 to 2 are
                // not written here, so only slot 3 is set explicitly.
                gd_PosX[0] = pi_PosX; gd_PosY[0] = pi_PosY;
                gd_PosX[1] = gd_PosX[0] + pi_Width; gd_PosY[1] = gd_PosY[0];
                gd_PosX[2] = gd_PosX[1]; gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0]; gd_PosY[3] = gd_PosY[2];
                for (int t = 0; t < 4; t++) { gd_PosY[t] = -gd_PosY[t]; }
                gi_Param[3] = gi_DCFnoMove;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Header, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// _MLTEXT用DXF ※色指定が180゚回転等を加味して、手続き内にて、適切化をかけられないため、4桁のみ
        /// </summary>
        /// <param name="ps_Text"></param>
        /// <param name="p_font"></param>
        /// <param name="p_brush"></param>
        /// <param name="pi_PosX"></param>
        /// <param name="pf_PosY"></param>
        /// <param name="pi_Color"></param>
        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY, int pi_Color = 7)
        {
            // Null or whitespace-only text returns before anything else, so no row is written for
            // it even in DXF mode.
            if (ps_Text == null) { return; }
            if (ps_Text.Trim() == "") { return; }//混合エラー対応
            if (gb_DXFMode)
            {
                // Only the exact sequence "\n\r" (newline, then carriage return) splits rows; text
                // broken with "\r\n" or a lone "\n" is written as a single row. Each piece becomes
                // its own Mltext row.
                string[] words = { "\n\r" };
                string[] ls_Text = ps_Text.Split(words, StringSplitOptions.None);
                int i_lineCnt = ls_Text.Length;
                double d_Srf = 0;
                // d_Srf holds the flipped Y of the current row, starting at -PosY rounded to two
                // decimals.
                d_Srf = -Utils.RoundNumber(pf_PosY, 2);
                for (int t = 0; t < i_lineCnt; t++)
                {
                    init_DXFPara();
                    gs_Data[0] = ls_Text[t];
                    // gs_Data[1] receives half the measured row height, rounded to two decimals; a
                    // row measured at 15.333 high gives 7.67.
                    SizeF sstz = _g.MeasureString(ls_Text[t], p_font);//DXFで文字列の大きさ情報が必要なので取得
                    gs_Data[1] = Utils.RoundNumber(sstz.Height / 2.0, 2).ToString();
                    gs_Data[3] = pi_Color.ToString();
                    gd_PosX[0] = pi_PosX; gd_PosY[0] = d_Srf;
                    // gi_Param[0] carries gi_Comment by default; for the ML series, slots 0 to 2
                    // are replaced with gi_kind, gi_idxi and gi_IndrOrdr.
                    gi_Param[0] = gi_Comment;
                    gi_Param[3] = gi_DCFnoMove;
                    if (Utils._Series == enm_Series.ML.ToString())
                    {
                        gi_Param[0] = gi_kind;
                        gi_Param[1] = gi_idxi;
                        gi_Param[2] = gi_IndrOrdr;
                    }
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Mltext, gd_PosX, gd_PosY, gs_Data, gi_Param);
                    Console.WriteLine(ls_Text[t]);
                    //次の段への文字列を出力出来る位置を求める
                    SizeF sstz2 = _g.MeasureString(ls_Text[t], p_font);
                    d_Srf -= sstz2.Height;
                    d_Srf = Utils.RoundNumber(d_Srf, 2);
                }
            }

        }
        /// <summary>
        /// 円を描く。
        /// </summary>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="pi_radius"></param>
        private void DXF_Circle(int pi_PosX, int pi_PosY, int pi_radius)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // Only the centre's Y is negated; the radius goes in gd_PosX[1], and gd_PosY[1] is
                // not set.
                gd_PosX[0] = pi_PosX; gd_PosY[0] = -pi_PosY;
                gd_PosX[1] = pi_radius;
                gs_Data[0] = "7";//白
                gi_Param[3] = gi_DCFnoMove;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Circle, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// 図を作成する領域の大きさを指定※回転処理を考慮し、生成したBitmapのサイズを使用する。
        /// ※大きさの基準は図左下
        /// </summary>
        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // The bitmap's width and height are stored in slot 0 as they are, without
                // negation.
                gd_PosX[0] = g_Bitmap.Width;
                gd_PosY[0] = g_Bitmap.Height;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Size, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// 斜線を描く
        /// </summary>
        /// <param name="points"></param>
        /// <param name="pi_PosX"></param>
        /// <param name="pi_PosY"></param>
        /// <param name="pi_Color"></param>
        private void DXF_SO(Point[] points, float pi_PosX = 0, float pi_PosY = 0, int pi_Color = 7)
        {
            if (gb_DXFMode)
            {
                // points needs at least four entries. If points[1] and points[2] share a Y, point1
                // is points[3] and point2 is points[1]; otherwise it is the other way round.
                // Example: (0,0), (10,0), (10,10), (0,10) has different Ys there, so point1 =
                // (10,0) and point2 = (0,10).
                int j = points[1].Y == points[2].Y ? 1 : 0;
                Point point1 = j == 1 ? points[3] : points[1];
                Point point2 = j == 1 ? points[1] : points[3];

                // Two slanted rows are written, one starting from points[0] and one from
                // points[2], each using the other neighbour for its midpoint. For the square above
                // they are (0,0), (10,0) with midpoint (0,5), and (10,10), (0,10) with midpoint
                // (10,5).
                WriteDXF_SO(points[0], point1, point2, pi_Color);
                WriteDXF_SO(points[2], point2, point1, pi_Color);
                //       □　←ここの描画で点は触れ続けており、線がつながったものでは無い。
            }
        }
        /// <summary>
        /// 斜線描画
        /// </summary>
        /// <param name="point0"></param>
        /// <param name="point1"></param>
        /// <param name="point2"></param>
        /// <param name="pi_Color"></param>
        private void WriteDXF_SO(Point point0, Point point1, Point point2, int pi_Color = 7)
        {
            init_DXFPara();
            // Stores point0, point1 and the midpoint of point0 and point2.
            gd_PosX[0] = point0.X; gd_PosY[0] = point0.Y;
            gd_PosX[1] = point1.X; gd_PosY[1] = point1.Y;
            // The division is done in double so that odd sums keep their half: (0+5)/2.0 is 2.5,
            // not 2.
            gd_PosX[2] = (point0.X + point2.X) / 2.0d; gd_PosY[2] = (point0.Y + point2.Y) / 2.0d;
            gs_Data[3] = pi_Color.ToString();
            gi_Param[3] = gi_DCFnoMove;
            // All three Y values, the midpoint's included, are negated only after the midpoint has
            // been computed.
            for (int t = 0; t < 3; t++) { gd_PosY[t] = -gd_PosY[t]; }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.SlantingLine, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }
        /// <summary>
        /// 線を描く。
        /// </summary>
        /// <param name="pi_PosX1"></param>
        /// <param name="pi_PosY1"></param>
        /// <param name="pi_PosX2"></param>
        /// <param name="pi_PosY2"></param>
        private void DXF_Line(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, string ps_Color = "5")
        {
            if (gb_DXFMode)
            {
                // Stores two endpoints and the colour string in gs_Data[3] (default "5"); only
                // those two Y values are negated.
                init_DXFPara();
                gd_PosX[0] = pi_PosX1; gd_PosY[0] = pi_PosY1;
                gd_PosX[1] = pi_PosX2; gd_PosY[1] = pi_PosY2;
                gs_Data[3] = ps_Color;
                gi_Param[3] = gi_DCFnoMove;
                for (int t = 0; t < 2; t++) { gd_PosY[t] = -gd_PosY[t]; }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Line, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        /// <summary>
        /// paramの領域を使用しての、様々な設定項目の受渡し用。 ※outdrWidth、OutdrHeightは長場は判断しない。
        /// </summary>
        public void Set_DXF_Param()
        {
            if (gb_DXFMode)
            {
                // Packs layout values rather than a shape. gi_OutdrWidth, gi_Outdrheight, the bias
                // pairs, gi_Pwidth, gi_PHeight and gi_OutrBitwn go into the position arrays, and
                // three more values go into gs_Data as text. Nothing is negated here, and every
                // gi_Param slot is set to zero explicitly.
                init_DXFPara();
                gd_PosX[0] = gi_OutdrWidth;               gd_PosY[0] = gi_Outdrheight;
                gd_PosX[1] = gi_BiasX;        gd_PosY[1] = gi_BiasY;
                gd_PosX[2] = gi_Pwidth;       gd_PosY[2] = gi_PHeight;
                gd_PosX[3] = gi_OutDrBiasX;   gd_PosY[3] = gi_OutrBitwn;                
                gs_Data[0] = gi_OutDrBiasX2.ToString();
                gs_Data[1] = gi_Rbwidth.ToString();
                gs_Data[2] = gi_OutdrBox_Width.ToString();
                gs_Data[3] = "";//存在させるだけさせておく
                gi_Param[0] = 0;
                gi_Param[1] = 0;
                gi_Param[2] = 0;
                gi_Param[3] = 0;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, -1, -1, -1,//DXFの図の処理と混成を防ぐためにそれぞれ-1を割り当て
                    gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        private void DXF_InOutRdUnit(DataTable pdt_DXFIndr, int pi_BiasX, int pi_BiasY)
        {//Rb・Out用へテーブル格納
            if (gb_DXFMode)
            {
                // Each row's "Devision" value picks the writer: Line, Rectangle or Circle from
                // enm_StuctDevisionId. Rows with any other value are skipped. The bias shifts
                // every shape's points.
                for (int i = 0; i < pdt_DXFIndr.Rows.Count; i++)
                {
                    switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_DXFIndr.Rows[i]["Devision"].ToString()))
                    {
                        case (int)enm_StuctDevisionId.Line:
                            DXF_Unit_Line(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                        case (int)enm_StuctDevisionId.Rectangle:
                            DXF_Unit_Rectangle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                        case (int)enm_StuctDevisionId.Circle:
                            DXF_Unit_Circle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Rb外部ユニットのラインをDBに格納する
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <param name="pi_BiasX"></param>
        /// <param name="pi_BiasY"></param>
        private void DXF_Unit_Line(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            // Coordinates come from the row plus the bias and are not negated, unlike the
            // screen-shape writers. gi_Param is not filled, and the DXF-mode check is left to
            // DXF_InOutRdUnit.
            init_DXFPara();
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX; gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX; gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.UnitLine, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }
        /// <summary>
        /// Rb外部ユニットの矩形をDBに格納する
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <param name="pi_BiasX"></param>
        /// <param name="pi_BiasY"></param>
        private void DXF_Unit_Rectangle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            // The four corners are taken in the order the row lists them (PosX_1 to PosX_4, PosY_1
            // to PosY_4), each shifted by the bias; no order is imposed here.
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX; 
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX; 
            gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gd_PosX[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_3"].ToString()) + pi_BiasX; 
            gd_PosY[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_3"].ToString()) + pi_BiasY;
            gd_PosX[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_4"].ToString()) + pi_BiasX; 
            gd_PosY[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_4"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.UnitRectangle, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }
        /// <summary>
        /// Rb外部ユニットの円をDBに格納する
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <param name="pi_BiasX"></param>
        /// <param name="pi_BiasY"></param>
        private void DXF_Unit_Circle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX; gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            // PosX_2 is read as the radius and, unlike the centre, gets no bias.
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString());
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.UnitCircle, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }
        /// <summary>
        /// 室内機セットできないマーク、Outdoor形状（ラインにもOutdoor値（一部値がない））
        /// </summary>
        /// <param name="pi_CntrX"></param>
        /// <param name="pi_CntrY"></param>
        /// <param name="pi_Bias"></param>
        private void DXF_XMARK(int pi_CntrX, int pi_CntrY, int pi_Bias)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // Points 0 and 1 are opposite corners of a square of half-size pi_Bias around the
                // centre, as are points 2 and 3. With centre (50,40) and bias 5 they are (45,35),
                // (55,45), (45,45) and (55,35) before the Y values are negated. gi_Param[3] is not
                // set to gi_DCFnoMove here.
                gd_PosX[0] = pi_CntrX - pi_Bias; gd_PosY[0] = pi_CntrY - pi_Bias;
                gd_PosX[1] = pi_CntrX + pi_Bias; gd_PosY[1] = pi_CntrY + pi_Bias;
               
                gd_PosX[2] = pi_CntrX - pi_Bias; gd_PosY[2] = pi_CntrY + pi_Bias;
                gd_PosX[3] = pi_CntrX + pi_Bias; gd_PosY[3] = pi_CntrY - pi_Bias;
                for (int t = 0; t < 4; t++) { gd_PosY[t] = -gd_PosY[t]; }
                gs_Data[0] = "1";//赤色
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, 0, get_DXFSeqNo(), (int)enm_DxfKind.Xmark, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }
        #endregion
        #region Rb Option
        /// <summary>
        /// Swaps two SeqNo values in gdt_RbOption: rows at pi_SeqNo move to pi_SeqNo + pi_UpDown,
        /// and rows already there move back. With SeqNo 3 and UpDown -1, rows at 3 become 2 and
        /// rows at 2 become 3. The else-if tests each row's value before changing it, so no row is
        /// moved twice; with UpDown 0 nothing changes. A null table is ignored.
        /// </summary>
        private void Incriment_RBOption(int pi_SeqNo, int pi_UpDown)
        {
            if (gdt_RbOption != null)
            {
                int i_seq = pi_SeqNo + pi_UpDown;
                for (int i = 0; i < gdt_RbOption.Rows.Count; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbOption.Rows[i]["SeqNo"].ToString()) == pi_SeqNo)
                    {
                        gdt_RbOption.Rows[i]["SeqNo"] = i_seq;
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbOption.Rows[i]["SeqNo"].ToString()) == i_seq)
                    {
                        gdt_RbOption.Rows[i]["SeqNo"] = pi_SeqNo;
                    }
                }
                
            }
        }
        /// <summary>
        /// Removes the placeholder rows, marked by Nos 0, that RbOption_SetDummy adds. The loop
        /// walks backwards so that rows dropped by Delete do not shift indexes still to be visited.
        /// </summary>
        private void RbOptiont_Remove_Dummy()
        {
            if (gdt_RbOption == null) { return; }
            for (int i = gdt_RbOption.Rows.Count - 1; i >= 0; i--)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbOption.Rows[i]["Nos"].ToString()) == 0)
                {
                    gdt_RbOption.Rows[i].Delete();
                }
            }
        }
        /// <summary>
        /// Makes sure every SeqNo from 1 to g_dtViwIndr.Count has a row, adding a placeholder with
        /// Optn_ID "999" and Nos 0 where none exists. With three entries and only SeqNo 2 present,
        /// rows for 1 and 3 are added. gdt_RbOption must not be null here, unlike in the
        /// neighbouring helpers.
        /// </summary>
        private void RbOption_SetDummy()
        {
            for (int j = 0; j < g_dtViwIndr.Count; j++)
            {
                bool b_add = false;
                for (int i = 0; i < gdt_RbOption.Rows.Count; i++)
                {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_RbOption.Rows[i]["SeqNo"].ToString()) == j + 1)
                        {
                            b_add = true;
                            break;
                        }
                }
                if (b_add == false)
                {
                    DataRow ldr = gdt_RbOption.NewRow();
                    ldr["Series"] = Utils._Series;
                    ldr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx);
                    ldr["Kind"] = enm_MaterialKind.RbUnit;
                    ldr["SeqNo"] = j + 1;
                    ldr["Optn_ID"] = "999";
                    ldr["Nos"] = 0;
                    gdt_RbOption.Rows.Add(ldr);
                }
            }
        }
        /// <summary>
        /// delete
        /// </summary>
        private void delete_RbOption() { if (gdt_RbOption != null) { gdt_RbOption.Clear(); } }
        #endregion
        #region DX キット
        /// <summary>
        /// DX対応室内機を接続して、DX再を実行する際の一時的な対処。
        /// 削除処理
        /// </summary>
        private void Delete_DXKitUnit()//INDR_Type = 30001 or 30002
        {
            // Nothing is set aside in move mode. Otherwise, each indoor unit of type DX or
            // DXExternal, or whose model passes DA.Is_Connect_EVKit, has its last group entry set
            // aside through BackUpDeleteLastDanGr.
            if (gb_MoveMode) { return; } 
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)enm_ArrType.DX || //* 【条件判断】対象室内機がDX・DXExternal・EVDX、not配管使用室内機なら退避
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)enm_ArrType.DXExternal ||
                    (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model))))
                {
                    // gb_doneDel is set after the loop even when no unit matched; that flag is
                    // what lets Add_DXKitUnit run its restore pass.
                    g_IndrUnit[i].BackUpDeleteLastDanGr();//*g_IndexUnit退避
                }
            }
            //DXキット削除フラグ 
            gb_doneDel = true;
        }
        /// <summary>
        /// DX対応室内機を接続して、DX再を実行した後、元に戻す為の一時的な対処。
        /// 復元処理
        /// </summary>
        private void Add_DXKitUnit()//INDR_Type = 30001 or 30002
        {
            // The restore pass runs only while gb_doneDel is set and passes the one-based unit
            // number i + 1. The flag is then cleared, so a second call restores nothing. In move
            // mode the method returns before the flag is cleared.
            if (gb_MoveMode) { return; }
            if (gb_doneDel)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)enm_ArrType.DX || //* 【条件判断】対象室内機がDX・DXExternal,EVDXなら退避
                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == (int)enm_ArrType.DXExternal ||
                            (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model)))
                    {
                        g_IndrUnit[i].ReturnBupDanGr(i + 1);//*g_IndexUnit復元)
                    }
                }
            }
            gb_doneDel = false;
        }
        /// <summary>
        /// RB（複数system接続）の表示接続判断を行う
        /// </summary>
        /// <param name="pi_fstIdx">実表示で最初の接続indexを渡す</param>
        /// <param name="pi_RbNos"></param>
        /// <returns></returns>
        private bool Check_Connect2JoinnedRBMulti(int pi_fstIdx, int pi_RbNos)
        {
            // The result stays true unless the displayed RB units, from pi_fstIdx to pi_fstIdx +
            // pi_RbNos - 1, carry a positive RB_Mconnect group number (the first one found is
            // used) and that group's summed indoor capacity exceeds the permitted maximum.
            bool b_chck = true;
            int i_MgrpNo = 0;
            for (int i = pi_fstIdx; i < (pi_fstIdx + pi_RbNos); i++) 
            {
                i_MgrpNo = g_RbUnit[i].RB_Mconnect;//同一排他判定
                if (i_MgrpNo > 0) { break; }
            }
            if (i_MgrpNo > 0)
            {
                int[] li_idxRng = {-1,-1};
                int li_EndIdx = 0;
                // Scans every RB unit to find the first and last index that carry the same group
                // number.
                for (int i = 0; i < g_RbUnit.Length ; i++) 
                {
                    if (g_RbUnit[i].RB_Mconnect == i_MgrpNo)
                    {
                        //排他の先頭の利いてくる室内機Index
                        if (li_idxRng[0] < 0) { li_idxRng[0] = i; }
                        //排他のLastになる室内機Index
                        //↓のLastではなく保持しているIndexに格納しているのは、排他グループの配管使用室内機を配管接続している室内機が
                        //一つの条件とてしているためです。
                        //　RBで先から使用されている条件が台数差分とパイプ使用室内機の分の条件がある為、
                        //　多いほうを有効としています。
                        li_idxRng[1] = i;
                    }
                }

                //*↓1時暫定的に開始位置基準で判断します。
                //PRの提供可能なアウトドア（室内機の単体情報が必要なため、先に出しておきます）
                double[] oa_RBPermit;
                // A group held by a single RB unit (first index equals last) skips the capacity
                // check, and the result stays true.
                if (li_idxRng[0] < li_idxRng[1])
                {
                    //最小のIndex
                    //最大のIndex
                    int li_CurDan = g_RbUnit[li_idxRng[1]].CurrentDan;
                    
                    // Looks from the group's last RB onward for indoor units whose group number at
                    // that RB's CurrentDan equals the RB's one-based index; the last match becomes
                    // li_EndIdx. The loop bound comes from g_RbUnit while g_IndrUnit is indexed,
                    // so both arrays must be at least that long.
                    for (int i = li_idxRng[1]; i < g_RbUnit.Length; i++)
                    {
                        if (g_IndrUnit[i].DanGrNo.Count > li_CurDan)
                        {
                            if (g_IndrUnit[i].DanGrNo[li_CurDan] == (li_idxRng[1] + 1))
                            {
                                li_EndIdx = i;//last
                            }
                        }
                    }

                    //先頭Idxか最小か最大を比較して、大きいほうが、start indexとする
                    int li_fstIdx = pi_fstIdx;//ひとまず、先頭を比較しやすくするために、設定しておく
                    // The checked range is widened to cover both the group and the displayed RBs.
                    // Example: pi_fstIdx 2, pi_RbNos 3, group start 1 and li_EndIdx 6 give start 1
                    // and end max(6, 4) = 6, so six units are summed. With no match, li_EndIdx is
                    // 0 and the end becomes 4.
                    if (li_idxRng[0] < pi_fstIdx) { li_fstIdx = li_idxRng[0]; }
                    if (li_EndIdx < (pi_fstIdx + pi_RbNos - 1)) { li_EndIdx = pi_fstIdx + pi_RbNos - 1; }//最終値を比較

                    //共通項目数値取得 PR4の為4を指定
                    double ld_SumModelCD = Calc_SumIndoorModelCD(li_fstIdx, li_EndIdx - li_fstIdx + 1);
                    ld_SumModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_SumModelCD);
                    // The sum and the PR_ and PRcapa limits all pass through
                    // uc.formatstdDegitDouble with the capacity preference before the comparison;
                    // only PR_ is compared.
                    oa_RBPermit = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor[DO_.OutDR_Type.ToString()].ToString(),
                        CZ_OTYPE.PRNos_, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
                    oa_RBPermit[(int)ClsRBConst.PermitRB_.e.PR_] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                        oa_RBPermit[(int)ClsRBConst.PermitRB_.e.PR_]);
                    oa_RBPermit[(int)ClsRBConst.PermitRB_.e.PRcapa] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                        oa_RBPermit[(int)ClsRBConst.PermitRB_.e.PRcapa]);

                    // Only a strictly greater sum fails; a sum equal to the limit passes.
                    if (ld_SumModelCD > oa_RBPermit[(int)ClsRBConst.PermitRB_.e.PR_])
                    {
                        //最大の台数容量以下
                        b_chck = false;
                    }
                }

            }
            return b_chck;
        }
        #endregion

        #region DXキット関係
        /// <summary>
        /// DXKitSys.を接続可能なアウトドアが存在するかを判定する
        /// </summary>
        /// <returns></returns>
        private bool IncludeDXKitSystem()
        {
            // True as soon as one indoor unit's INDR_Type passes CM.Is_DxKit_Type; an empty
            // g_IndrUnit gives false.
            bool b_rc = false;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (CM.Is_DxKit_Type(g_IndrUnit[i].INDR_Type))
                {
                    b_rc = true;
                    break;
                }
            }
            return b_rc;
        }
        /// <summary>
        /// DXKitSys.を接続している室内機すべてがヘッダーのみを通過するかどうかを確認する
        /// </summary>
        /// <returns></returns>
        private bool Is_IncludeDXKAllHeader()
        {
            //DXキットを使用しているかを確認する。
            //既存メソッド存在せず、新規メソッド作成、ただし、RbOptionFunc.csのみのロジックを流用しこの関数を作成。

            //DXキットを接続している室内機すべてがヘッダーのみを通過するかどうかを確認する

            //DXキットがどこのヘッダーにも所属しているかを確認する。
            bool b_rc = true;
            // i_dan is both the required HeaderDan value and the DanGrNo position that is checked.
            const int i_dan = 1;
            // Without any DX-kit unit the answer is false. Otherwise every indoor unit, not only
            // the DX-kit ones, must have HeaderDan 1, CurrentDan 1 (2 for types passing
            // CM.Is_External_DxKit_Type) and DanGrNo[1] equal to 1. A DanGrNo list of one entry or
            // fewer fails, and the first failure stops the scan.
            if (IncludeDXKitSystem())
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].HeaderDan != i_dan)
                    {
                        b_rc = false;
                        break;
                    }
                    else
                    {
                        int j = 1;
                        if (CM.Is_External_DxKit_Type(g_IndrUnit[i].INDR_Type))
                        {
                            //DXKitExternalType場合
                            j = 2;
                        }
                        if (g_IndrUnit[i].CurrentDan != j)
                        {
                            b_rc = false;
                            break;
                        }
                        else
                        {
                            if (g_IndrUnit[i].DanGrNo.Count > i_dan)
                            {
                                if (g_IndrUnit[i].DanGrNo[i_dan] != 1)
                                {
                                    b_rc = false;
                                    break;
                                }
                            }
                            else { b_rc = false; break; }
                        }
                    }
                }
            }
            else { b_rc = false; }//DXキットを含んでいない
            return b_rc;
        }

        /// <summary>
        /// EachDan系(MPLSTRANSFORM)室内機対象物の2段目以降(Dan > 0)
        /// ダブり処理を結合処理
        /// </summary>
        /// <param name="pi_Dan"></param>
        /// <param name="p_sttUnit"></param>
        private void Treat_EachDan_Daburi_Combine(int pi_Dan, IndoorPipeUnit p_sttUnit)
        {
            // pi_Dan must be at least 1 because the level above is read, and p_sttUnit.DanGrNo
            // needs pi_Dan + 1 entries.
            int i_FstGrBox = p_sttUnit.DanGrNo[pi_Dan];
            IndoorPipeUnit FstGrBuyIndr = Get_FstIndoor(i_FstGrBox, pi_Dan);//Idexは室内機の通し番号を格納
            IndoorPipeUnit LstGrBuyIndr = Get_GrLastIndoor(pi_Dan, i_FstGrBox, p_sttUnit);
            //同一排気か生可能用にGrNoを取得
            int i_UppDnGrBox = p_sttUnit.DanGrNo[pi_Dan - 1];
            IndoorPipeUnit UppDanLastIndr = Get_GrLastIndoor(pi_Dan - 1, i_UppDnGrBox, p_sttUnit);

            // Units merge upward only when this group and the upper level's group end at the same
            // indoor unit. Each unit from the group's first index to its last then drops one
            // level: CurrentDan goes down by one, its DanGrNo entry at pi_Dan is removed (later
            // entries shift down), its SPInfo entry is removed when present, HeaderDan is lowered
            // if it lies deeper, and tratDanGrNos is applied.
            if (LstGrBuyIndr.index == UppDanLastIndr.index)
            {//上段も最終が同一GrNoの場合のみ
                //Grの左上の始まりから、Grに属している最後の室内機のindexまで消しておく
                for (int i = FstGrBuyIndr.index; i <= LstGrBuyIndr.index; i++)
                {
                    //前の段に所属処理
                    g_IndrUnit[i].CurrentDan -= 1;
                    g_IndrUnit[i].DanGrNo.RemoveAt(pi_Dan);
                    if (g_IndrUnit[i].SPInfo.Count > pi_Dan) { g_IndrUnit[i].SPInfo.RemoveAt(pi_Dan); }//段数は、Countで判定できるため
                    if (g_IndrUnit[i].HeaderDan > pi_Dan) { g_IndrUnit[i].HeaderDan -= 1; }
                    tratDanGrNos(g_IndrUnit[i]);//段数繰り下げ処理
                }
            }
        }
        /// <summary>
        /// EachDan系(MPLSTRANSFORM)室内機対象物の2段目以降(Dan > 0)
        /// ダブり処理を結合処理
        /// </summary>
        /// <param name="pi_Dan"></param>
        /// <param name="p_sttUnit"></param>
        /// <param name="p_LstUnit"></param>
        private void Treat_Dan_Daburi_Rb4Linking(int pi_Dan, IndoorPipeUnit p_sttUnit, IndoorPipeUnit p_LstUnit)
        {
            // DanGrNo[pi_Dan] is read before the level-0 return, so the list needs pi_Dan + 1
            // entries even then.
            int i_FstGrBox = p_sttUnit.DanGrNo[pi_Dan];//1つ目を同一Grの判断の基準にする
            if (pi_Dan == 0) { return; }//1段目は処理しない
            int i_UppDnGrBox = p_sttUnit.DanGrNo[pi_Dan - 1];
            IndoorPipeUnit UppDanLastIndr = Get_GrLastIndoor(pi_Dan - 1, i_UppDnGrBox, p_sttUnit);
            // Units move up only when p_LstUnit is also the last unit of the upper group and both
            // levels carry the same group number. Unlike Treat_EachDan_Daburi_Combine, the DanGrNo
            // and SPInfo entries removed are those at pi_Dan - 1. The matching g_RbUnit entry's
            // CurrentDan is lowered too, so g_RbUnit must cover the same index range.
            if (p_LstUnit.index == UppDanLastIndr.index && i_FstGrBox == i_UppDnGrBox)
            {//上段も最終が同一GrNoの場合のみ
                //移動前の段に移動
                int i_MoveDan = pi_Dan - 1;
                //Grの左上の始まりから、Grに属している最後の室内機のindexまで消しておく
                for (int i = p_sttUnit.index; i <= p_LstUnit.index; i++)
                {
                    //前の段に所属
                    g_IndrUnit[i].CurrentDan -= 1;
                    g_IndrUnit[i].DanGrNo.RemoveAt(i_MoveDan);
                    if (g_IndrUnit[i].SPInfo.Count > i_MoveDan) { g_IndrUnit[i].SPInfo.RemoveAt(i_MoveDan); }//段数は、Countで判定できるため
                    if (g_IndrUnit[i].HeaderDan > i_MoveDan) { g_IndrUnit[i].HeaderDan -= 1; }
                    g_RbUnit[i].CurrentDan -= 1;
                    tratDanGrNos(g_IndrUnit[i]);//段数繰り下げ処理
                }
            }
        }

        #endregion

        #region スリム配管対応
        /// <summary>
        /// スリム配管を使用するかどうかの情報を取得する。
        /// </summary>
        /// <param name="pdtRowOutr">アウトドアの情報</param>
        /// <param name="ps_INDR_Model">室内機の形式。</param>
        /// <param name="pd_PPLentg_D">室内機入口部と最も離れた室内機までのメイン配管管の長さ</param>
        /// <param name="pb_SlmPPFlg">必須：initial化、室内機パイプラインあり追加</param>
        /// <param name="pd_realActPLength">全配管実長＝MAX配管実長＋全室内機配管実長＋室内機垂直配管実長＋LL配管実長</param>
        /// <param name="pd_FstSP2Indoor">第一セレ〜室内機入口部までの配管実長</param>
        /// <returns></returns>
        public bool Check_Enable_SlimPiping_D(DataRow pdtRowOutr, string ps_INDR_Model, string pd_PPLentg_D,
            bool pb_SlmPPFlg, double pd_realActPLength, double pd_FstSP2Indoor)
        {
            //スリム配管判定②※室内機とのスリム配管判定

            bool b_flgSlmPP = false;

            //スリム配管適用条件取得（取得先テーブル:M_SlmPPCndtn）
            if (!CM.SlimPipeGrBox_Visible(pdtRowOutr[DO_.Outdr_Type.ToString()].ToString())) { return false; }

            // Past the visibility check, the outdoor row must have PipeInFlg 1 and Outdr_Status
            // None, and pb_SlmPPFlg must be set; otherwise the result is false.
            if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr[DO_.PipeInFlg.ToString()].ToString()) == 1 &&
              ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr[DO_.Outdr_Status.ToString()].ToString()) ==(int)enm_OutdoorType.None ))
            {
                if (pb_SlmPPFlg)
                {
                    // pd_PPLentg_D arrives as text and is converted here. The limits come from the
                    // first IndoorAttappenedPepe condition row; without such a row the result is
                    // false.
                    double ld_JussiIndPL = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_PPLentg_D); //室内機配管本数
                    DataTable lgo_Dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enm_SlimPipeCondition.IndoorAttappenedPepe);
                    if (lgo_Dt.Rows.Count > 0)
                    {
                        // Length1 bounds pd_realActPLength, Length2 bounds pd_FstSP2Indoor, and
                        // Length3 bounds ld_JussiIndPL; every comparison is inclusive.
                        double ld_ActPipingMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length1"].ToString());
                        double ld_ActPipingOutIndrMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length2"].ToString());
                        double ld_YuukouHaikan = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length3"].ToString());

                        //配管実長がMaxまで届いており室内機までの配管長さが末端値以下の場合、判断へ
                        if (pd_realActPLength <= ld_ActPipingMax && pd_FstSP2Indoor <= ld_ActPipingOutIndrMax)
                        {
                            //室内機スペックを取得
                            DataTable Dt_SlimConf = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));

                            // A model with no spec row gives false. If SlmConFlg has the
                            // OCenablePD bit set, ld_JussiIndPL must also be within Length3;
                            // without that bit, the unit qualifies on the two length checks alone.
                            // Example: with limits 100, 40 and 15, lengths 90 and 30 pass;
                            // ld_JussiIndPL 20 then fails with the bit set but passes without it.
                            if (Dt_SlimConf.Rows.Count > 0)
                            {
                                //対象の室内機がスリム配管接続可能な形式なら↓
                                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Dt_SlimConf.Rows[0]["SlmConFlg"].ToString()) & (int)enm_SlimPipingConnectable.OCenablePD) == (int)enm_SlimPipingConnectable.OCenablePD)
                                {
                                    //室内機入口部から1番遠い室内機までの配管長さが最大値以下の場合
                                    if (ld_JussiIndPL <= ld_YuukouHaikan)
                                    {
                                        b_flgSlmPP = true;
                                    }
                                }
                                else
                                {//スリム配管接続可能なら
                                    b_flgSlmPP = true;
                                }
                            }
                        }
                    }
                }
            }
            return b_flgSlmPP;
        }

        /// <summary>
        /// スリム配管表示の条件（FTKXT1J7対応のみ）の情報を取得する。
        /// </summary>
        /// <param name="pdtRow_Outdoor"></param>
        /// <returns></returns>
        public bool EnableCondution_PipeSliming(DataRow pdtRow_Outdoor)
        {
            // All four outdoor-row conditions must hold: the type passes CM.SlimPipeGrBox_Visible,
            // PipeInFlg is 1, Outdr_Status is None and SlmPPFlg is 1. The first three match the
            // gate in Check_Enable_SlimPiping_D, which takes the slim flag as an argument instead.
            bool blendEnable = false;
            if (CM.SlimPipeGrBox_Visible(pdtRow_Outdoor[DO_.Outdr_Type.ToString()].ToString()))
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor[DO_.PipeInFlg.ToString()].ToString()) == 1)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor[DO_.Outdr_Status.ToString()].ToString()) == (int)enm_OutdoorType.None)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor[DO_.SlmPPFlg.ToString()].ToString()) == 1)
                        {
                            blendEnable = true;
                        }
                    }
                }
            }
            return blendEnable;
        }

        /// <summary>
        /// スリム配管使用可能か
        /// </summary>
        /// <param name="pb_SlmPPFlg"></param>
        /// <param name="pi_Pos"></param>
        /// <param name="pd_Height"></param>
        /// <returns></returns>
        public bool Check_Enable_SlimPiping_Liquid(bool pb_SlmPPFlg, int pi_Pos, double pd_Height)
        {
            //位置指定の液管に対する、スリム配管判定③
            //高さチェックが必要の為、関数化する
            bool b_flgSlmPP = false;
            //スリム配管適用可能か
            //室内機パイプラインあり追加
            if (pb_SlmPPFlg)
            {
                // The result starts as true once the flag is set. Only a liquid-pipe position can
                // turn it off, and only when pd_Height exceeds Length1 of the Height condition
                // row: with Length1 30, a height of 30 stays true and 30.5 gives false. A missing
                // row leaves the result true, whereas in the length checks below a missing row
                // gives false.
                b_flgSlmPP = true;
                if (pi_Pos == (int)enm_Piping.Lquid)//pi_Pos == 2 →　液管
                { //判定④へ進む
                    DataTable lgo_Dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enm_SlimPipeCondition.Height);
                    if (lgo_Dt.Rows.Count > 0)
                    {
                        double ld_Prm1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length1"].ToString());
                        if (pd_Height > ld_Prm1)
                        {
                            b_flgSlmPP = false;
                        }
                    }
                }
            }
            return b_flgSlmPP;
        }
        /// <summary>
        /// スリム配管判定①　→　適用条件判定
        /// </summary>
        /// <param name="pb_SlmPPFlg"></param>
        /// <param name="pd_realActPLength"></param>
        /// <returns></returns>
        public bool Check_Enable_SlimPiping_AB(bool pb_SlmPPFlg, double pd_realActPLength)
        {
            //スリム配管判定①「スリム配管の適用条件」の判定
            bool b_flgSlmPP = false;
            //スリム配管適用条件取得（取得先テーブル:M_SlmPPCndtn）//室内機パイプラインあり追加
            if (pb_SlmPPFlg)
            {
                // Inclusive check against Length1 of the MainPipingTotatal condition row: with a
                // limit of 100, a length of 100 passes and 100.5 fails.
                DataTable lgo_Dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enm_SlimPipeCondition.MainPipingTotatal);
                if (lgo_Dt.Rows.Count > 0)
                {
                    double ld_ActPipingMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length1"].ToString());

                    //配管実長がMaxまで届いている場合、判断へ
                    if (pd_realActPLength <= ld_ActPipingMax)
                    {
                        b_flgSlmPP = true;
                    }
                }

            }

            return b_flgSlmPP;

        }
        /// <summary>
        /// スリム配管パターンCの判定
        /// </summary>
        /// <param name="pb_SlmPPFlg"></param>
        /// <param name="pd_realActPLength"></param>
        /// <param name="pd_FstSP2Indoor"></param>
        /// <returns></returns>
        public bool Check_Enable_SlimPiping_C(bool pb_SlmPPFlg, double pd_realActPLength, double pd_FstSP2Indoor)
        {
            //スリム配管判定 Pattern C②※セレクタ以降配管長さ判定
            //スリム配管適用条件取得（取得先テーブル:M_SlmPPCndtn）//室内機パイプラインあり追加

            bool b_flgSlmPP = false;
            if (pb_SlmPPFlg)
            {
                // Both limits of the JussiGoIndrMultiJyrayu row must hold, inclusively:
                // pd_realActPLength within Length1 and pd_FstSP2Indoor within Length2.
                DataTable lgo_Dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enm_SlimPipeCondition.JussiGoIndrMultiJyrayu);
                if (lgo_Dt.Rows.Count > 0)
                {
                    double ld_ActPipingMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length1"].ToString());
                    double ld_ActPipingOutIndrMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lgo_Dt.Rows[0]["Length2"].ToString());

                    //配管実長がMaxまで届いており室内機までの配管長さが末端値以下の場合、判断へ
                    if (pd_realActPLength <= ld_ActPipingMax && pd_FstSP2Indoor <= ld_ActPipingOutIndrMax)
                    {
                        b_flgSlmPP = true;
                    }
                }
            }

            return b_flgSlmPP;
        }
        #endregion


        #endregion
    }
}

/*
 * Draws parts of a wiring diagram onto the shared Graphics object _g and through the DXF_ drawing
 * helpers: the box for one indoor unit with its labels, picture and optional marker, the connector
 * lines between neighbouring outdoor units, and the box for one controller. The two box methods
 * lay out a grid of cells, so each position is a base coordinate plus whole multiples of
 * gi_SpltHeight1 and a column width from the gi_ fields. Text and layout choices depend on the
 * series string in Utils._Series and on the Brand value in the preference table. The methods also
 * overwrite the RowFilter of shared DataViews, and later readers of those views see the last
 * filter set here. draw_Indoor_Body raises gi_Draw_PosY_Max and resets the dash style of
 * Bluepen[0].
 */
namespace Inst_Output.Modure
{
    using Inst_Output.CustomTool;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public partial class DrawWiringNew
    {
        /// <summary>
        /// Draws the box for indoor unit i with its top-left corner at (posX, posY). i indexes
        /// g_IndrUnit, the rows of an edited wdtView_Indoor when one is passed, and ws_AddressList,
        /// so each of these must hold at least i+1 entries wherever it is read. Non-ML series get
        /// four rows of gi_SpltHeight1 and ML gets three, and cells are one gi_Indr_SpltWidth1
        /// apart. A non-empty ps_Indr_Uname replaces the unit name, and pi_HrFlag and mca choose
        /// label texts as traced below.
        /// </summary>
        public void draw_Indoor_Body(int i, int posX, int posY, bool wb_DxfDshFlg, List<string> ws_AddressList, string ps_Indr_Uname = "", DataView wdtView_Indoor = null, int pi_HrFlag = 0, double mca = 0)
        {
            // A new data access object, used below only to look up the controller picture file for
            // DxKit-type units.
            DataAccess_Class mgo_Dba = new DataAccess_Class();
            // タテ線
            DXF_Indoor(posX, posY, gi_Indr_Width, gi_Indr_Height, wb_DxfDshFlg);
            // Tracks the lowest box edge drawn so far. For example, posY 300 with gi_Indr_Height
            // 80 raises a smaller maximum to 380, and a larger maximum is left unchanged.
            if (posY + gi_Indr_Height > gi_Draw_PosY_Max)
            {
                gi_Draw_PosY_Max = posY + gi_Indr_Height; // 図面描画の最大Y座標値を保存。
            }
            Bluepen[0].DashStyle = DashStyle.Solid;       // きっちり線を引いてからは線スタイルを直線にしておく。
            // ヨコ線
            DXF_Indoor(posX, posY, gi_Indr_Width, gi_SpltHeight1, wb_DxfDshFlg);
            // Each call outlines one full-width row that is gi_SpltHeight1 tall, at posY,
            // posY+gi_SpltHeight1 and posY+2*gi_SpltHeight1.
            DXF_Indoor(posX, posY + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, wb_DxfDshFlg);
            DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, wb_DxfDshFlg);
            // ML boxes keep three rows and split only the third row into two cells of
            // gi_Indr_SpltWidth1. The picture later fills the cell to the right of those two.
            if (Utils._Series == enm_Series.ML.ToString())
            {
                DXF_Indoor(posX, posY + gi_SpltHeight1 * 2, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
                DXF_Indoor(posX + gi_Indr_SpltWidth1, posY + gi_SpltHeight1 * 2, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            }
            else
            {
                // Other series add a fourth row and split both the first and the fourth rows into
                // cells of gi_Indr_SpltWidth1.
                DXF_Indoor(posX, posY + gi_SpltHeight1 * 3, gi_Indr_Width, gi_SpltHeight1, wb_DxfDshFlg);
                DXF_Indoor(posX, posY, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
                // V4.4  2016/3/1 Fine粉 FineMini L字タイプ
                if (Utils._Series != enm_Series.FM.ToString())
                {
                    // FM leaves out the second top cell. For FM, the top row later gets only
                    // gs_x1x2 and no address text.
                    DXF_Indoor(posX + gi_Indr_SpltWidth1, posY, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
                }

                DXF_Indoor(posX, posY + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
                DXF_Indoor(posX + gi_Indr_SpltWidth1, posY + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1, wb_DxfDshFlg);
            }


            // 室内機名
            string ls_Str;

            // 形名取得
            string ls_ImgIndrModelNameMl;  // 室内機のモデル名称（CUnt_Model）

            // Overwrites the shared view's filter with the current series and this unit's
            // INDR_Index. The first matching row feeds both the model name and the air handling
            // check.
            dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(Utils._Series), g_IndrUnit[i].INDR_Index);

            // With no matching row, the model name stays empty and the unit counts as not an air
            // handling unit.
            ls_ImgIndrModelNameMl = (dView_D_Indoor.Count == 0 ? string.Empty : dView_D_Indoor[0]["CUnt_Model"].ToString());
            bool is_AirHandlingUnit = (dView_D_Indoor.Count == 0 ? false : IsAirHandlingUnit(dView_D_Indoor[0]));
            string ls_Model = "";   // 室内機（詳細）のモデルを入れておく
            if (i < g_IndrUnit.Length)
            {
                Size img_Size = g_IndrUnit[i].IndrImgSize;
                ls_Model = "";
                // An edited view that has rows supplies the model from its row i. A null or empty
                // view falls back to the unit's own INDR_Model.
                if (wdtView_Indoor != null && wdtView_Indoor.Count > 0)
                {
                    // エクセルで編集指示のあった室内機
                    ls_Model = wdtView_Indoor[i]["INDR_Model"].ToString(); // モデル
                }
                else
                {
                    ls_Model = g_IndrUnit[i].INDR_Model;                    // モデル
                }
                Image img = CM.get_IndoorPictureImage(ls_Model);            // 画像データ読込み

                // DxKit-type units replace the model picture with a controller picture. Otherwise,
                // a FutureFlag of 1 replaces it with the first future-unit image, but only when
                // that image is not null.
                if(CM.Is_DxKit_Type(g_IndrUnit[i].INDR_Type.ToString()))
                {
                    img = CM.get_ControllerPictureImage(mgo_Dba.Get_Controller_PictFile(g_IndrUnit[i].INDR_Model));
                }
                else if (g_IndrUnit[i].FutureFlag == 1)
                {
                    // V4.4 2016/3/1 近未来対応 ここから
                    Image[] img_Lst = CM.Get_FutureUnit_Image(1);
                    if (img_Lst[0] != null)
                    {
                        img = img_Lst[0];
                    }

                }
                // V4.4 2016/3/1 近未来対応 ここまで
                if (img != null)
                {
                    // The picture fills the third column of the last row: row 2 for ML, row 3 for
                    // other series. It is one gi_Indr_SpltWidth1 wide and one gi_SpltHeight1 tall.
                    if (Utils._Series == enm_Series.ML.ToString())
                    {
                        _g.DrawImage(img, posX + (gi_Indr_SpltWidth1 * 2), posY + (gi_SpltHeight1 * 2), gi_Indr_SpltWidth1, gi_SpltHeight1);

                    }
                    else
                    {
                        // V4.4 2016/3/1 Fine粉ここから
                        _g.DrawImage(img, posX + (gi_Indr_SpltWidth1 * 2), posY + (gi_SpltHeight1 * 3), gi_Indr_SpltWidth1, gi_SpltHeight1);
                        // V4.4 2016/3/1 Fine粉ここまで
                    }
                }
            }
            // V4.4 2016/3/1 Fine粉ここから
            ls_Str = "";
            // The top-left label is drawn only outside ML. Outside FM, it starts as L.N and is
            // cleared for air handling units.
            if (Utils._Series != enm_Series.ML.ToString())
            {
                if (Utils._Series != enm_Series.FM.ToString())
                {
                    // V4.4 2015/12/09 air.handlingunitの場合は表示しない
                    // V4.4 2016/01/29 Series追加
                    ls_Str = "L.N";
                    if (is_AirHandlingUnit)
                    {
                        ls_Str = "";
                    }
                    // SN overrides whatever the air handling check produced. For example, mca 2.5
                    // gives 1,2, and mca 0 gives an empty label.
                    if (Utils._Series == enm_Series.SN.ToString())
                    {
                        if (mca > 0)
                        {
                            ls_Str = "1,2";
                        }
                        else
                        {
                            ls_Str = "";
                        }
                    }
                    DXF_MLTEXT_COLOR(ls_Str, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, 4);
                    // アドレス
                    DXF_MLTEXT("Address", g_fntX, g_Brush, posX + gi_Indr_SpltWidth1 + gi_offsetX, posY + gi_offsetY, true);
                    // The address for unit i goes in the third top cell. An empty list skips it,
                    // but a non-empty list must reach index i.
                    if (ws_AddressList.Count > 0)
                    {
                        DXF_MLTEXT(ws_AddressList[i].ToString(), g_fntX, g_Brush, posX + (gi_Indr_SpltWidth1 * 2) + gi_offsetX, posY + gi_offsetY, true);
                    }
                }
                else
                {
                    // FINE粉だけ異なるx1x2を持っている
                    ls_Str = gs_x1x2;
                    DXF_MLTEXT_COLOR(ls_Str, g_fntX, g_Brush, posX + gi_offsetX, posY + gi_offsetY, 5);
                }
                // V4.4 2016/3/1 Fine粉ここまで
            }
            // 室内機名　// V4.4 2016/1/30
            ls_Str = "";

            // The name comes from the ps_Indr_Uname argument first, then from the unit's
            // IndoorName when no edited view is passed, then from INDR_UName in row i of the view.
            // Unlike the model lookup, a non-null view is read here even when it has no rows.
            if (ps_Indr_Uname != "")
            {
                // 室外型名(カスおを室内機名として引数に渡した場合
                ls_Str = ps_Indr_Uname;
            }
            else
            if (wdtView_Indoor == null)
            {
                ls_Str = g_IndrUnit[i].IndoorName;  //そのまま室内機名を表示
            }
            else
            {
                // 編集指示のあった
                ls_Str = wdtView_Indoor[i]["INDR_UName"].ToString();
            }
            if (ls_Str.Length > 0)
            {
                SizeF labelsizefl = this._g.MeasureString(ls_Str, g_fntX);
                int fl_Y = 0;
                // The name goes in row 0 for ML and row 1 for other series, whose row 0 already
                // holds the L.N and address labels.
                if (Utils._Series != enm_Series.ML.ToString())
                {
                    fl_Y = gi_SpltHeight1;
                }
                DXF_MLTEXT(ls_Str, g_fntX, g_Brush, posX + gi_offsetX, posY + fl_Y + gi_offsetY, true);
            }
            ls_Str = "";
            // 室内機形式名
            if (wdtView_Indoor == null)
            {
                // そのまま型名表示
                ls_Str = g_IndrUnit[i].Text;
            }
            else
            {
                // 型名変更指示のあった
                // V4.4 2016/1/30 知多G対応
                int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());  // 知多F,G変更フラグ
                // Brand 0 reads xINDR_Name_F and 1 reads xINDR_Name_G. Any other value leaves the
                // type name empty, so nothing is drawn unless the unit is an air handling unit.
                switch (li_Brand)
                {
                    // V4.4 2016/1/30 知多G対応 ここから
                    case 0:
                        ls_Str = wdtView_Indoor[i]["xINDR_Name_F"].ToString();
                        break;
                    case 1:
                        ls_Str = wdtView_Indoor[i]["xINDR_Name_G"].ToString();
                        break;
                        // V4.4 2016/1/30 知多G対応 ここまで
                }
            }
            // V4.4 2015/12/09 air.handlingunitの場合はモデル名を表示
            if (is_AirHandlingUnit)
            {
                // Air handling units show CUnt_Model from the filtered row instead, whichever
                // source set the type name above.
                ls_Str = ls_ImgIndrModelNameMl;
            }
            if (ls_Str.Length > 0)
            {
                SizeF labelsizefa = this._g.MeasureString(ls_Str, g_fntX);
                int ii_posy = 0;
                // The type name sits one row below the unit name: row 1 for ML, row 2 otherwise.
                // ii_posy stays 0, so the text starts at the left edge plus gi_offsetX.
                if (Utils._Series == enm_Series.ML.ToString())
                {
                    // V4.4 2016/1/30 知多G対応で表示位置変更
                    DXF_MLTEXT(ls_Str, g_fntX, g_Brush, posX + ii_posy + gi_offsetX, posY + gi_SpltHeight1 + gi_offsetY, true);
                }
                else
                {
                    DXF_MLTEXT(ls_Str, g_fntX, g_Brush, posX + ii_posy + gi_offsetX, posY + gi_SpltHeight1 * 2 + gi_offsetY, true);
                }
            }

            // V4.4 2016/3/1 Fine粉ここから
            // limitations on pipework length
            ls_Str = "";
            // The pipework label is skipped for FM, whose gs_x1x2 was already drawn in the
            // top-left cell. With pi_HrFlag 2, unit 0 gets 1,2,3 and every other unit gets 1,2;
            // any other flag uses gs_x1x2. The label goes in the left cell of row 2 for ML or row
            // 3 otherwise.
            if (Utils._Series != enm_Series.FM.ToString())
            {
                if (pi_HrFlag == 2)
                {
                    ls_Str = (i == 0 ? "1,2,3" : "1,2");
                }
                else
                {
                    ls_Str = gs_x1x2;
                }
                // グレーの文字に変更
                SizeF labelsizefl = this._g.MeasureString(ls_Str, g_fntX);
                if (Utils._Series == enm_Series.ML.ToString()) //もしSeriesがMLだったら
                {
                    DXF_MLTEXT_COLOR(ls_Str, g_fntX, g_Brush, posX + gi_offsetX, posY + (gi_SpltHeight1 * 2) + gi_offsetY, 5);
                }
                else
                {
                    DXF_MLTEXT_COLOR(ls_Str, g_fntX, g_Brush, posX + gi_offsetX, posY + (gi_SpltHeight1 * 3) + gi_offsetY, 5);
                }
            }
            // V4.4 2016/3/1 Fine粉ここまで

            // ML10K 4P or 5Pの配管長制限を表示
            string ls_Y1Y2Y3 = this.gs_Y1Y2Y3;
            // Throws FormatException if the model is not a plain integer. With an edited view, row
            // i is read, so that view must hold at least i+1 rows, as in the model lookup above.
            int li_IndrModelName = (wdtView_Indoor == null ?
                                    int.Parse(g_IndrUnit[i].INDR_Model) : int.Parse(wdtView_Indoor[i]["INDR_Model"].ToString()));
            // The spec lookup can override the default gs_Y1Y2Y3, but only when the first row has
            // a non-empty y1y2y3. No rows, or an empty value, keep the default.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(li_IndrModelName);

            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["y1y2y3"].ToString() != String.Empty)
                {
                    ls_Y1Y2Y3 = dt.Rows[0]["y1y2y3"].ToString();
                }
            }
            SizeF labelsizefx1 = this._g.MeasureString(ls_Y1Y2Y3, g_fntX);

            // Y1Y2Y3 goes in the second cell of the picture row. ML returns here, so only other
            // series reach the marker step below.
            if (Utils._Series == enm_Series.ML.ToString()) //もしSeriesがMLだったら
            {
                //MLのY1Y2Y3の挿絵位置は右で表示
                DXF_MLTEXT_COLOR(ls_Y1Y2Y3, g_fntX, g_Brush, posX + gi_Indr_SpltWidth1 + gi_offsetX, posY + (gi_SpltHeight1 * 2) + gi_offsetY, 3);
                return;
            }
            else
            {
                //ML以外のY1Y2Y3の挿絵位置は左で表示
                DXF_MLTEXT_COLOR(ls_Y1Y2Y3, g_fntX, g_Brush, posX + gi_Indr_SpltWidth1 + gi_offsetX, posY + (gi_SpltHeight1 * 3) + gi_offsetY, 3);
            }

            // V4.4 2016/1/6 ハーフⅡ対応　超効率対応室内機の場合は星印を追加「配管屈曲率低減対応」
            int ll_IndoorIndex = int.Parse(g_IndrUnit[i].INDR_Index);
            // bret becomes true only for V2, and only when one position ii holds both this unit's
            // INDR_Index and its IndoorName. indoor_Index and indoor_Name are read at the same
            // position, so they are treated as parallel lists.
            bool bret = false;
            //V4.5 2016/03/18 V2対応
            if (Utils._Series == enm_Series.V2.ToString() && gc_pskInfo.indoor_Index.Count > 0)
            {
                for (int ii = 0; ii < gc_pskInfo.indoor_Index.Count; ii++)
                {
                    if (gc_pskInfo.indoor_Index[ii] == ll_IndoorIndex &&
                        gc_pskInfo.indoor_Name[ii].Equals(g_IndrUnit[i].IndoorName))
                    {
                        bret = true;
                        break;
                    }
                }
            }

            // On a match, a marker is drawn for each selected output. Bit 8 of Utils._Output_Media
            // sends a circle of diameter 5 through DXF_Circle, and bit 2 or 4 paints a filled red
            // 10x10 ellipse straight onto _g. Both can happen in one call.
            if (bret)
            {
                // 星を追加するのは基本左の室内機の右側に描く
                if ((Utils._Output_Media & 8) != 0)
                {
                    // Both markers sit four rows below posY, just right of the first column. For
                    // example, posX 100, gi_Indr_SpltWidth1 40 and gi_offsetX 2 put the circle at
                    // x 148 and the filled ellipse at x 145.
                    int ix = posX + gi_Indr_SpltWidth1 + gi_offsetX + 6;                       //X座標描画位置調整値
                    int iy = posY + (gi_SpltHeight1 * 4) + gi_offsetY + 6;  //Y座標描画位置調整値
                    int il = 5;                                                //直径

                    DXF_Circle(Redepen[2], ix, iy, il, 1, 3, false);
                }

                if ((Utils._Output_Media & 2) != 0 ||
                    (Utils._Output_Media & 4) != 0)
                {
                    // Draw the ellipse.
                    int ix1 = posX + gi_Indr_SpltWidth1 + gi_offsetX + 3;                       //X座標描画位置調整値
                    int iy1 = posY + (gi_SpltHeight1 * 4) + gi_offsetY + 2;  //Y座標描画位置調整値

                    this._g.FillEllipse(g_RedBrush, ix1, iy1, 10, 10);
                }
            }
        }

        /// <summary>
        /// 20151224 V4.4 V4、R2、X2で対応
        /// </summary>
        /// <param name="pi_HrFlag"></param>
        public void draw_OutdoorModuleLink(int pi_HrFlag)
        {
            int iX0 = 0;                                              // 始点のＸ座標の計算値
            int iY0 = 0;                                              // 始点のＹ座標の計算値
            int iX1 = 0;                                              // 終点のＸ座標の計算値
            int iY1 = 0;                                              // 終点のＹ座標の計算値

            // Links each outdoor unit to the next with three wide segments through DXF_WideLine.
            // With zero or one unit nothing is drawn, and n units get n-1 links.
            if (gi_OutdrNos > 1)
            {
                for (int OutDrCnt = 0; OutDrCnt < gi_OutdrNos; OutDrCnt++)
                {
                    // The last unit has no neighbour to its right, so its pass draws nothing.
                    if (OutDrCnt < gi_OutdrNos - 1)
                    {
                        // Worked example: gi_OutDrBiasX 100, gi_OutrBitwnX 200, gi_OutModuleLinkX
                        // 50, gi_TrnsX 10, gi_OutDrBiasY 40 and gi_OutdrHeight 60 for unit 0. The
                        // first segment drops from (150,100) to (160,110), a 45-degree line
                        // because gi_TrnsX serves as both offsets. The second runs flat to
                        // (340,110), and the third rises to (350,100), the link point of unit 1.
                        iX0 = gi_OutDrBiasX + (gi_OutrBitwnX * OutDrCnt) + gi_OutModuleLinkX;                 // 計算結果を格納
                        iY0 = gi_OutDrBiasY + gi_OutdrHeight;
                        iX1 = iX0 + gi_TrnsX;
                        iY1 = iY0 + gi_TrnsX;

                        DXF_WideLine(iX0, iY0, iX1, iY1, 8, 1, false);

                        iX0 = iX1;
                        iY0 = iY1;
                        iX1 = gi_OutDrBiasX + (gi_OutrBitwnX * (OutDrCnt + 1)) + gi_OutModuleLinkX - gi_TrnsX;
                        iY1 = iY0;

                        DXF_WideLine(iX0, iY0, iX1, iY1, 8, 1, false);

                        iX0 = iX1;
                        iY0 = iY1;
                        iX1 = iX0 + gi_TrnsX;
                        iY1 = gi_OutDrBiasY + gi_OutdrHeight;

                        DXF_WideLine(iX0, iY0, iX1, iY1, 8, 1, false);
                    }
                }
            }
        }


        /// <summary>
        /// コントローラー描画
        /// </summary>
        /// <param name="pi_DrawIndex">図面アドレス番号。コントローラーは右に寄せて描く為　</param>
        /// <param name="dRow_D_SA_Node"></param>
        /// <param name="iFileNo"></param>
        /// <param name="iHrFlag"></param>
        /// <returns></returns>
        public System.Drawing.Point Draw_Controller(int pi_DrawIndex, DataRow dRow_D_SA_Node, int iFileNo, int iHrFlag)
        {
            // 配置座標値の算出
            int iPosX = gi_OutDrBiasX + (pi_DrawIndex % gi_IndrDrawMax * gi_IndrBitwn_X);  // X座標設定。
            // Row pitch is gi_IndrBitwn_Y when iHrFlag is 0 and gi_RB_Bitwn_Y otherwise. The X
            // line above wraps after gi_IndrDrawMax columns, so index 7 with gi_IndrDrawMax 5
            // lands in column 2 of row 1.
            int ipi_RB_BiasY = iHrFlag == 0 ? gi_IndrBitwn_Y : gi_RB_Bitwn_Y;
            // The extra gi_SpltHeight1 moves the top edge down by one row, while the box is drawn
            // one row shorter. As a result, its bottom edge sits at gi_RB_BiasY plus the row
            // offset plus gi_Indr_Height.
            int iPosY = gi_RB_BiasY + (pi_DrawIndex / gi_IndrDrawMax * ipi_RB_BiasY) + gi_SpltHeight1;

            // The returned point is the lower-left corner of the controller box.
            System.Drawing.Point cntrlXYw = new System.Drawing.Point();
            cntrlXYw.X = iPosX;
            cntrlXYw.Y = iPosY + gi_Indr_Height - gi_SpltHeight1;

            // タテ線
            DXF_Indoor(iPosX, iPosY, gi_Indr_Width, gi_Indr_Height - gi_SpltHeight1, false);

            Bluepen[0].DashStyle = DashStyle.Solid;       // きっちり線を引いてからは線スタイルを直線にしておく。

            // ヨコ線
            DXF_Indoor(iPosX, iPosY, gi_Indr_Width, gi_SpltHeight1, false);
            DXF_Indoor(iPosX, iPosY + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, false);
            DXF_Indoor(iPosX, iPosY + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, false);
            // DXF_Outdoor draws the first column as one cell two rows tall, plus the top cell of
            // the second column. Both are gi_RB_SpltWidth1 wide.
            DXF_Outdoor(iPosX, iPosY, gi_RB_SpltWidth1, gi_SpltHeight1 * 2, true);
            DXF_Outdoor(iPosX + gi_RB_SpltWidth1, iPosY, gi_RB_SpltWidth1, gi_SpltHeight1, true);

            DXF_MLTEXT_COLOR("L.N", g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_offsetY, 4);
            // アドレス
            DXF_MLTEXT("Address", g_fntX, g_Brush, iPosX + gi_RB_SpltWidth1 + gi_offsetX, iPosY + gi_offsetY, true);
            // 伝送名称、伝送名
            string ls_NodeUname = dRow_D_SA_Node["Node_Uname"].ToString();
            // A node of kind SA uses Node_Uname unchanged. Any other kind joins its kind text with
            // the last character of Node_Uname, so kind mdbs and name X3 give mdbs3. That path
            // needs a non-empty Node_Uname, or Substring throws ArgumentOutOfRangeException. The
            // kind is compared here untrimmed, unlike the trimmed value used below.
            string ls_CtrlUname = dRow_D_SA_Node["Node_Kind"].ToString() == "SA" ? ls_NodeUname : dRow_D_SA_Node["Node_Kind"].ToString() + ls_NodeUname.Substring(ls_NodeUname.Length - 1, 1);
            // アドレス
            dView_D_VRF_Address.RowFilter = string.Format("Name={0}", Utils.StringAdd(ls_CtrlUname));
            // The address shows as - when no row of dView_D_VRF_Address has that Name. The shared
            // view keeps this filter afterwards.
            string strAddress = (dView_D_VRF_Address.Count == 0 ? "-" : dView_D_VRF_Address[0]["Address1"].ToString());
            DXF_MLTEXT(strAddress, g_fntX, g_Brush, iPosX + (gi_RB_SpltWidth1 * 2) + gi_offsetX, iPosY + gi_offsetY, true);
            DXF_MLTEXT(ls_CtrlUname, g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_SpltHeight1 + gi_offsetY, true);

            // 2014/07/05 知多F,G切り替え変更。
            int iBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());  // 知多F,G変更フラグ
            // Brand 0 picks Node_Name_F, and every other value picks Node_Name_G.
            string ls_ctrName = (iBrand == 0
                                ? dRow_D_SA_Node["Node_Name_F"].ToString()
                                : dRow_D_SA_Node["Node_Name_G"].ToString());
            DXF_MLTEXT(ls_ctrName, g_fntX, g_Brush, iPosX + gi_RB_SpltWidth1 + gi_offsetX, iPosY + gi_SpltHeight1 + gi_offsetY, true);

            string strCOntrolType = dRow_D_SA_Node["Node_Kind"].ToString().Trim();
            string strControlName;
            // 基板追加対応
            int ctrlIndex = CtrlId2ImageIndex(strCOntrolType, out strControlName);
            DXF_MLTEXT(strControlName, g_fntX, g_RedBrush, iPosX + gi_offsetX, iPosY + (gi_SpltHeight1 * 2) + gi_offsetY, true);
            _g.DrawImage(imageCtrl.Images[ctrlIndex], iPosX + (gi_RB_SpltWidth1 * 2) + gi_offsetX + 4, iPosY + (gi_SpltHeight1 * 2) + 1, gi_RB_SpltWidth1 - 6, gi_SpltHeight1 - 2);

            int iX0, iY0, iX1, iY1;
            // MDBS、バーチャルドアは、ＢＭＳ（外線コント）の標記を追加。
            if (strCOntrolType == "mdbs" || strCOntrolType == "bach" || strCOntrolType == "knx")// knx追加
            {
                DXF_MLTEXT("Connector", g_fntX, g_Brush, iPosX + gi_RB_SpltWidth1, iPosY + (gi_SpltHeight1 * 2) + gi_offsetY, true);

                // Draws a bend that starts three rows below iPosY. It goes down gi_SpltHeight1/2
                // (integer division) while moving gi_TrnsX to the right, then runs flat for half a
                // gi_RB_SpltWidth1. To BMS is written 2 pixels past the end of the line and 6
                // pixels above it.
                iX0 = iPosX + gi_RB_SpltWidth1 + gi_offsetX + 12;   // 始点のＸ座標の計算値
                iX1 = iX0 + gi_TrnsX;// 終点のＸ座標の計算値
                iY0 = iPosY + (gi_SpltHeight1 * 3);                  // 始点のＹ座標の計算値
                iY1 = iY0 + (gi_SpltHeight1 / 2);                    // 終点のＹ座標の計算値
                DXF_WideLine(iX0, iY0, iX1, iY1, 6, 3, false);       // 幅太線を表示
                iX0 = iX1;                                           // 始点X値に終点X値を渡す
                iX1 = iX1 + (gi_RB_SpltWidth1 / 2);                  // 終点X値にオフセット値を足す
                iY0 = iY1;                                           // 始点Yに終点Y値を渡す
                DXF_WideLine(iX0, iY0, iX1, iY1, 6, 3, false);       
                DXF_MLTEXT("To BMS", g_fntX, g_BlackBrush, iX1 + 2, iY1 - 6, true);
            }

            // File numbers 52 and 53 also get a vertical wide line at gi_PW_BiasX from the box's
            // left edge. It starts gi_PW_RbBiasY above the box top and is gi_PW_RbHeight long.
            if (iFileNo == 52 ||
                iFileNo == 53)
            {
                iX0 = iPosX + gi_PW_BiasX;                     // 始点のＸ座標の計算値
                iY0 = iPosY - gi_PW_RbBiasY;                    // 始点のＹ座標の計算値
                iX1 = iX0;                                     // 終点のＸ座標の計算値
                iY1 = iY0 + gi_PW_RbHeight;                    // 終点のＹ座標の計算値
                DXF_WideLine(iX0, iY0, iX1, iY1, 4, 3, true);  // 幅太線を表示
            }

            return cntrlXYw;
        }
    }
}

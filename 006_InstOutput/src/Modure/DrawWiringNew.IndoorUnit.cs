/*
 * Draws one indoor unit into the wiring or piping drawing. It draws the unit's framed box with its
 * picture and text labels. It can also draw remote-controller boxes with transmission lines that
 * join units of the same RC group, and a power line with current and cable/voltage text. The
 * unit's slot comes from the draw index: the column is the index modulo gi_IndrDrawMax and the row
 * is the index divided by it. The method changes the RowFilter and Sort of shared DataViews and
 * the dash style of Bluepen[0]. Later reads of those views see the changed state.
 * addjustCnectOrder turns a connect order into a drawing slot number so that group lines can reach
 * the right column and row.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region Draw Function

        /// <summary>
        /// pi_DrawIndex is the zero-based slot. For example, with gi_IndrDrawMax = 10, index 13
        /// lands in column 3 of row 1. When iHrFlag is 0, rows are spaced from gi_RB_BiasY by
        /// gi_IndrBitwn_Y; otherwise they are spaced from gi_Indr_BiasY by gi_RB_Bitwn_Y. iFileNo
        /// chooses whether the RC section, the power-line section, or both are drawn.
        /// </summary>
        public Point Draw_IndoorUnit(int pi_DrawIndex, DataRow dRow_D_SA_Node, int iFileNo, int iHrFlag)
        {
            //画图开始位置的座标x
            int ll_X = gi_OutDrBiasX + pi_DrawIndex % gi_IndrDrawMax * gi_IndrBitwn_X + 0;
            //iHrFlag为0时需要发出配管画图开始位置加上设定的差值间距
            int ll_Y = iHrFlag == 0 ? gi_RB_BiasY + pi_DrawIndex / gi_IndrDrawMax * gi_IndrBitwn_Y : gi_Indr_BiasY + pi_DrawIndex / gi_IndrDrawMax * gi_RB_Bitwn_Y;
            // The returned point is the unit's left edge at its bottom (top plus gi_Indr_Height).
            // The caller uses it as the start of the piping.
            Point Relative_PipingStartPoint = new Point();
            Relative_PipingStartPoint.X = ll_X;
            Relative_PipingStartPoint.Y = ll_Y + gi_Indr_Height;
            // These are shared scratch coordinates. Most line segments below start where the
            // previous one ended, so the order of the assignments matters.
            int ll_FrmX = 0;
            int ll_FrmY = 0;
            int ll_ToX1 = 0;
            int ll_ToY1 = 0;


            //ls_Series和Outdr_Index和CnectOrder
            dView_D_Indoor.RowFilter =
                string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                 Utils.StringAdd(dRow_D_SA_Node["Series"].ToString()),
                 Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]),
                 Convert.ToInt32(dRow_D_SA_Node["CnectOrder"]));

            SizeF TextMeasure;
            #region 室內機
            // Every dView_D_Indoor[0] read below expects the filter above to have matched at least
            // one indoor row for this node's series, outdoor index and connect order.
            bool isFutureUnit = false;
            // The pen is shared state, so it is set back to solid before the future-unit check and
            // again after the outer frame is drawn.
            Bluepen[0].DashStyle = DashStyle.Solid;
            if (Convert.ToInt32(dView_D_Indoor[0]["FutureFlag"]) == (int)eumFutureFlag.Future)
            {
                Bluepen[0].DashStyle = DashStyle.Dash;
                isFutureUnit = true;
            }
            //外框線
            int x = ll_X;
            int y = ll_Y;

            // This is the outer frame. The calls after it split the box into four rows, each
            // gi_SpltHeight1 tall: L.N and address, unit name, model name, and then the terminal
            // labels with the picture.
            DXF_Indoor(x, y, gi_Indr_Width, gi_Indr_Height, isFutureUnit);

            Bluepen[0].DashStyle = DashStyle.Solid;

            #region 室內機軌跡線

            //画一个小框框
            //室内机能力序号
            DXF_Indoor(x, y, gi_Indr_Width, gi_SpltHeight1, isFutureUnit);

            /*控制可以使第二行不在线中*/
            // 萤幕的区域
            DXF_Indoor(x, y + gi_SpltHeight1, gi_Indr_Width, gi_SpltHeight1, isFutureUnit);

            /*控制可以使第三行不在线中*/
            //IP    IP说明标签
            DXF_Indoor(x, y + gi_SpltHeight1 * 2, gi_Indr_Width, gi_SpltHeight1, isFutureUnit);

            //Model No.
            DXF_Indoor(x, y + gi_SpltHeight1 * 3, gi_Indr_Width, gi_SpltHeight1, isFutureUnit);

            // The first and fourth rows are further split into cells gi_Indr_SpltWidth1 wide. The
            // picture goes into the third cell of the fourth row.
            DXF_Indoor(x, y, gi_Indr_SpltWidth1, gi_SpltHeight1, isFutureUnit);
            DXF_Indoor(x + gi_Indr_SpltWidth1, y, gi_Indr_SpltWidth1, gi_SpltHeight1, isFutureUnit);
            DXF_Indoor(x, y + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1, isFutureUnit);

            //Pic
            Image tmpImgIndoor = CM.get_IndoorPictureImage(dView_D_Indoor[0]["INDR_Model"].ToString());

            // isController changes both the picture that is shown and the way the model name is
            // looked up later.
            bool isController = false;
            //181031 總控情報内容變更
            if (CM.Is_DxKit_Type(dView_D_Indoor[0]["INDR_Type"].ToString()))
            {
                // For a DX kit type, the indoor picture is replaced by the controller picture file
                // for the model.
                tmpImgIndoor = CM.get_ControllerPictureImage(DA.Get_Controller_PictFile(dView_D_Indoor[0]["INDR_Model"].ToString()));
                isController = true;
            }
            //190813 
            else if (Convert.ToInt32(dView_D_Indoor[0]["FutureFlag"]) == (int)eumFutureFlag.Future)
            {
                // A future unit takes the first image from Get_FutureUnit_Image(1) only when that
                // image is not null; otherwise it keeps the model picture.
                Image[] tmpImgfuture = CM.Get_FutureUnit_Image(1);
                if (tmpImgfuture[0] != null)
                {
                    tmpImgIndoor = tmpImgfuture[0];
                }
            }

            // With no image, the picture cell is left empty.
            if (tmpImgIndoor != null)
                _g.DrawImage(tmpImgIndoor, x + gi_Indr_SpltWidth1 * 2, y + gi_SpltHeight1 * 3, gi_Indr_SpltWidth1, gi_SpltHeight1);


            DXF_MLTEXT_COLOR("L.N", g_fntX, g_Brush, x + gi_offsetX, y + gi_offsetY, 4);

            DXF_MLTEXT("Address", g_fntX, g_Brush, x + gi_Indr_SpltWidth1 + gi_offsetX, y + gi_offsetY, true);


            // The address lookup is limited to the indoor class for this unit's outdoor index and
            // INDR_Index within the node's series.
            dView_D_VRF_Address.RowFilter =
            string.Format("Class={0} AND OutdoorIndex={1} AND OutIn_Index={2} AND Series={3}",
                (int)enmVRFAddress.Indoor, Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]),
                 Convert.ToInt32(dView_D_Indoor[0]["INDR_Index"]),
                Utils.StringAdd(dRow_D_SA_Node["Series"].ToString()));

            // -1 is the "no address" marker.
            int address1 = -1;              //室內機位址Address1
            int address2 = -1;              //室內機位址Address2
            //190823 : 執行是異常。原本是只有V2機種才會有Address
            //也許是因界面寫法不同 這邊換種寫法避才會有異常
            //因為本來就是要判斷系列後才做事串值
            if (dRow_D_SA_Node["Series"].ToString() == enm_Series.V2.ToString())
            {
                // Addresses are read only for the V2 series. An empty view or an empty cell keeps
                // the value at -1.
                address1 = dView_D_VRF_Address.Count == 0 ? -1 :
                    dView_D_VRF_Address[0]["Address1"].ToString() == string.Empty ? -1 : Convert.ToInt32(dView_D_VRF_Address[0]["Address1"]);

                address2 = dView_D_VRF_Address.Count == 0 ? -1 :
                    dView_D_VRF_Address[0]["Address2"].ToString() == string.Empty ? -1 : Convert.ToInt32(dView_D_VRF_Address[0]["Address2"]);
            }
            // Both parts must be present. For example, 3 and 12 give "03-12", and a missing part
            // gives "-".
            string str_Texts = (address1 < 0 || address2 < 0) ? "-" : address1.ToString("00") + "-" + address2.ToString("00");

            // The x offset here uses gi_RB_SpltWidth1 rather than the indoor split width.
            DXF_MLTEXT(str_Texts, g_fntX, g_Brush, x + gi_RB_SpltWidth1 * 2 + gi_offsetX, y + gi_offsetY, true);


            string str_IndrName = dView_D_Indoor[0]["INDR_UName"].ToString();
            DXF_MLTEXT(str_IndrName, g_fntX, g_Brush, x + gi_offsetX, y + gi_SpltHeight1 + gi_offsetY, true);


            // The model name stays empty when no lookup finds a row.
            string str_ModelName = string.Empty;
            if (!isController)
            {
                //INDR_Model,Outdr_type
                int int_Model = Convert.ToInt32(dView_D_Indoor[0]["INDR_Model"]);
                // Only the first spec row for the model number is used.
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(int_Model);
                if (dt.Rows.Count > 0)
                {
                    str_ModelName = dt.Rows[0]["INDR_Name_F"].ToString();
                }
            }
            else
            {
                int int_CtrType = Convert.ToInt32(dView_D_Indoor[0]["INDR_Type"]);
                // Only DualKit and MiniKit controllers get a name, taken from the V2 controller
                // row with CntrllrID 4001. Other controller types print an empty name.
                if ((int_CtrType == (int)enmIdU.DualKit) || (int_CtrType == (int)enmIdU.MiniKit))
                {
                    dView_M_Controller.RowFilter = string.Format("Series={0} AND CntrllrID=4001", Utils.StringAdd(enm_Series.V2.ToString()));
                    str_ModelName = dView_M_Controller.Count == 0 ? string.Empty : dView_M_Controller[0]["CtrName_F"].ToString();
                }
            }
            DXF_MLTEXT(str_ModelName, g_fntX, g_Brush, x + gi_offsetX, y + gi_SpltHeight1 * 2 + gi_offsetY, true);

            //DA/RC score
            string str_Texts1 = gs_x1x2;
            TextMeasure = _g.MeasureString(str_Texts1, g_fntX);

            /*控制可以X1    X2*/
            DXF_MLTEXT_COLOR(str_Texts1, g_fntX, g_Brush, x + gi_offsetX, y + gi_SpltHeight1 * 3 + gi_offsetY, 5);

            // The default terminal text gs_Y1Y2Y3 is replaced when the indoor spec gives a
            // non-empty y1y2y3 value.
            string str_Texts2 = gs_Y1Y2Y3;
            Int32 indrModel = Convert.ToInt32(dView_D_Indoor[0]["INDR_Model"]);
            DataTable dt1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(indrModel);
            if (dt1.Rows.Count > 0 && dt1.Rows[0]["y1y2y3"].ToString() != string.Empty)
            {
                str_Texts2 = dt1.Rows[0]["y1y2y3"].ToString();
            }
            //20180808 描画文字設定
            DXF_MLTEXT_COLOR(str_Texts2, g_fntX, g_Brush, x + gi_Indr_SpltWidth1 + gi_offsetX, y + gi_SpltHeight1 * 3 + gi_offsetY, 3);
            /*控制可以 Y1 Y2 Y3*/
            #endregion 室內機軌跡線
            #endregion 室內機

            #region DrawRC
            //PrintIndoorRC
            //對應機種有線控時，印RC盒
            //有外氣處理機(Outlet)時，印RC盒

            if (iFileNo == (int)eumFileNo.PIPING || iFileNo == (int)eumFileNo.BOTH)
            {
                // There are two passes. Pass 0 handles RC1_Type, and pass 1 handles RC2_Type, with
                // its box shifted right by gi_RC_Bitwn. The group wiring below is drawn only on
                // pass 0.
                for (int f_ii = 0; f_ii < 2; f_ii++)
                {
                    int int_RCType = f_ii == 0 ? Convert.ToInt32(dView_D_Indoor[0]["RC1_Type"]) : Convert.ToInt32(dView_D_Indoor[0]["RC2_Type"]);
                    int lin_CongrpNo;   //RC群組
                    int lin_CnectOrder; //RC順序中的室內機
                    // An RC type of 0 or less means there is no controller box for that pass.
                    if (int_RCType > 0)
                    {
                        ll_FrmX = f_ii == 0 ? x + gi_RC_Indr_OffsetX : x + gi_RC_Indr_OffsetX + gi_RC_Bitwn;
                        ll_FrmY = y + gi_Indr_Height + gi_RC_Indr_OffsetY;
                        DXF_Rectangle(Bluepen[0], ll_FrmX, ll_FrmY, gi_RC_Width, gi_RC_Height, false);

                        //RC
                        string ls_Texts = "RC";
                        DXF_MLTEXT(ls_Texts, g_fntX, g_Brush, ll_FrmX + 4, ll_FrmY + 1, true);

                        ls_Texts = int_RCType.ToString();
                        // The type number is placed near the box centre, nudged 4 to the left.
                        int klen = gi_RC_Width / 2;
                        int klenY = gi_RC_Height / 2;
                        DXF_MLTEXT(ls_Texts, g_fntX, g_Brush, ll_FrmX + klen - 4, ll_FrmY + klenY, true);

                        //畫線條  DrawLine from times
                        //190803 : 判斷RC不為0才畫線
                        DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RCType(int_RCType);
                        // The leader line is drawn only when the RC type's LineNos, converted
                        // through Cnvrt_int, is positive.
                        if (dt.Rows.Count > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[0]["LineNos"].ToString()) > 0)
                        {
                            // The leader runs straight down from the unit bottom at gi_RC_TrnsX to
                            // the box's mid-height, then goes right to the box's left edge at
                            // gi_RC_Indr_OffsetX.
                            ll_FrmX = x + gi_RC_TrnsX;
                            ll_FrmY = y + gi_Indr_Height;
                            ll_ToX1 = ll_FrmX;
                            ll_ToY1 = y + gi_Indr_Height + gi_RC_Indr_OffsetY + gi_RC_Height / 2;
                            DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);

                            ll_FrmX = ll_ToX1;
                            ll_FrmY = ll_ToY1;
                            ll_ToX1 = ll_FrmX + (gi_RC_Indr_OffsetX - gi_RC_TrnsX);
                            ll_ToY1 = ll_FrmY;
                            DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);
                        }
                    }

                    //判断如果此机种，需要color cable
                    dView_D_Wired.RowFilter = string.Format("Outdr_Index={0} AND CnectOrder={1}", Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]), Convert.ToInt32(dView_D_Indoor[0]["CnectOrder"]));
                    // If no wiring row matches this unit, the group number becomes 0 and no group
                    // line is drawn.
                    lin_CongrpNo = dView_D_Wired.Count == 0 ? 0 : Convert.ToInt32(dView_D_Wired[0]["RCGrNo"]);
                    lin_CnectOrder = dView_D_Wired.Count == 0 ? 0 : Convert.ToInt32(dView_D_Wired[0]["CnectOrder"]);

                    if (lin_CongrpNo != 0)
                    {

                        //Get group and save max...
                        dView_D_Wired.RowFilter = string.Format("Outdr_Index={0} AND CnectOrder>={1} AND RCGrNo={2}", Convert.ToInt32(dView_D_Indoor[0]["Outdr_Index"]), lin_CnectOrder, lin_CongrpNo);
                        // With this sort, row [0] is this unit (the lowest order that is at least
                        // its own) and row [1] is the next unit in the same RC group.
                        dView_D_Wired.Sort = "CnectOrder";
                        // A group line is drawn only on the first pass and only when a later group
                        // member exists.
                        if (f_ii == 0 && dView_D_Wired.Count > 1)
                        {
                            //調整目前rb順序與須連接的rb順序
                            //目前的號碼
                            int li_Now_No = addjustCnectOrder(dRow_D_SA_Node, Convert.ToInt32(dView_D_Wired[0]["CnectOrder"]));
                            //連接的號碼
                            int li_NextNo = addjustCnectOrder(dRow_D_SA_Node, Convert.ToInt32(dView_D_Wired[1]["CnectOrder"]));

                            //20180808 20連的話，再進一位
                            if ((li_NextNo % gi_IndrDrawMax) == 0)
                            {
                                dView_D_ConnectRBInfo.RowFilter =
                                string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                                 Utils.StringAdd(dRow_D_SA_Node["Series"].ToString()),
                                 Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]),
                                 li_NextNo);

                                if (dView_D_ConnectRBInfo.Count > 0 && Convert.ToInt32(dView_D_ConnectRBInfo[0]["RBInfo"]) > 2)
                                {
                                    li_NextNo = li_NextNo + 1; // 191.1
                                }
                            }

                            // The first diagonal leaves the unit bottom at gi_RC_TrnsX and moves
                            // by the RB angle offsets.
                            ll_FrmX = x + gi_RC_TrnsX;
                            ll_FrmY = y + gi_Indr_Height;
                            ll_ToX1 = ll_FrmX + gi_RB_angleX;
                            ll_ToY1 = ll_FrmY + gi_RB_angleY;
                            DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);

                            // li_Start becomes this unit's own one-based draw slot whenever that
                            // differs from its computed slot.
                            int li_Start = li_Now_No;
                            if (pi_DrawIndex + 1 != li_Now_No)
                            {
                                li_Start = pi_DrawIndex + 1;
                            }
                            // li_Difference shifts both slots so that the start row equals this
                            // unit's drawn row. For example, with index 4, li_Now_No 7, li_NextNo
                            // 12 and 10 per row, the difference is -2, the start row is (7-1-2)/10
                            // = 0 and the end row is (12-1-2)/10 = 0.
                            int li_Difference = pi_DrawIndex + 1 - li_Now_No;
                            int li_LineNoStartRow = (li_Now_No - 1 + li_Difference) / gi_IndrDrawMax;
                            int li_LineNoEndRow = (li_NextNo - 1 + li_Difference) / gi_IndrDrawMax;
                            if (li_LineNoStartRow == li_LineNoEndRow)
                            {
                                ll_FrmX = ll_ToX1;
                                ll_FrmY = ll_ToY1;
                                // On the same row, the horizontal run ends gi_RB_angleX before
                                // gi_RC_TrnsX of the column li_Start % gi_IndrDrawMax.
                                ll_ToX1 = gi_OutDrBiasX + li_Start % gi_IndrDrawMax * gi_IndrBitwn_X + gi_RC_TrnsX - gi_RB_angleX;
                                ll_ToY1 = ll_FrmY;
                                DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);

                                // Each slot between the two group members adds one more unit
                                // spacing. For example, slots 7 and 10 give 2 extra spans.
                                int k_End = li_NextNo - li_Now_No - 1;
                                if (k_End > 0)
                                {
                                    ll_FrmX = ll_ToX1;
                                    ll_FrmY = ll_ToY1;
                                    ll_ToX1 = ll_FrmX + k_End * gi_IndrBitwn_X;
                                    ll_ToY1 = ll_FrmY;
                                    DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);
                                }

                                ll_FrmX = ll_ToX1;
                                ll_FrmY = ll_ToY1;
                                // The closing diagonal drops back to this row's unit bottom, at
                                // the same height the line started from.
                                ll_ToX1 = ll_FrmX + gi_RB_angleX;
                                ll_ToY1 = y + gi_Indr_Height;
                                DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);
                            }
                            else
                            {
                                // Across rows, the line runs to gi_Transmission_Max_X. It then
                                // restarts from gi_PanelOutdrX on the target row, just below that
                                // row's units.
                                ll_FrmX = ll_ToX1;
                                ll_FrmY = ll_ToY1;
                                ll_ToX1 = gi_Transmission_Max_X;
                                ll_ToY1 = ll_FrmY;
                                DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);

                                // The target row's top is computed like ll_Y, but from li_NextNo
                                // without the difference shift.
                                int y_Low = iHrFlag == 0 ? gi_RB_BiasY + li_NextNo / gi_IndrDrawMax * gi_IndrBitwn_Y : gi_Indr_BiasY + li_NextNo / gi_IndrDrawMax * gi_RB_Bitwn_Y;
                                ll_FrmX = gi_PanelOutdrX;
                                ll_FrmY = y_Low + gi_Indr_Height + gi_RB_angleY;
                                ll_ToX1 = gi_OutDrBiasX + gi_RC_TrnsX - gi_RB_angleX;
                                ll_ToY1 = ll_FrmY;
                                DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);

                                // This counts spans from the first column to the target column.
                                // For example, li_NextNo 13 with 10 per row gives 2.
                                int k_End = (li_NextNo - 1) % gi_IndrDrawMax;
                                if (k_End > 0)
                                {
                                    ll_FrmX = ll_ToX1;
                                    ll_FrmY = ll_ToY1;
                                    ll_ToX1 = ll_FrmX + k_End * gi_IndrBitwn_X;
                                    ll_ToY1 = ll_FrmY;
                                    DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);
                                }

                                ll_FrmX = ll_ToX1;
                                ll_FrmY = ll_ToY1;
                                // This diagonal ends at the bottom of the target row's units.
                                ll_ToX1 = ll_FrmX + gi_RB_angleX;
                                ll_ToY1 = y_Low + gi_Indr_Height;
                                DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 3, 1, false);
                            }

                        }

                    }
                }
            }
            #endregion DrawRC

            #region DrawPowerLine
            //for PowerLine
            //外機為型號為主
            if (iFileNo == (int)eumFileNo.WIRING || iFileNo == (int)eumFileNo.BOTH)
            {
                // Future units get no power line.
                if (Convert.ToInt32(dView_D_Indoor[0]["FutureFlag"]) != (int)eumFutureFlag.Future) //191.1               
                {
                    //移動後左側垂直線的起始座標
                    ll_FrmX = x + gi_PW_BiasX;
                    // With iHrFlag 0, the line starts 20 lower and is 20 shorter, so its lower end
                    // is y - gi_PW_IndrBiasY + gi_PW_IndrHeight in both modes.
                    ll_FrmY = iHrFlag == 0 ? y - gi_PW_IndrBiasY + 20 : y - gi_PW_IndrBiasY;
                    ll_ToX1 = ll_FrmX;
                    ll_ToY1 = iHrFlag == 0 ? ll_FrmY + gi_PW_IndrHeight - 20 : ll_FrmY + gi_PW_IndrHeight;
                    DXF_WideLine(ll_FrmX, ll_FrmY, ll_ToX1, ll_ToY1, 4, 3, true);

                    // The current is shown with two decimals and the amp suffix, for example 1.5
                    // gives "1.50A". An empty view gives 0.
                    double ldbl_MCA = dView_D_Indoor.Count == 0 ? 0 : Convert.ToDouble(dView_D_Indoor[0]["MCA"]); //匯流排電流 此電流指本機之使用電流
                    str_Texts = ldbl_MCA.ToString("0.00") + eum_Amp.A.ToString();
                    TextMeasure = _g.MeasureString(str_Texts, g_fntX);

                    int xx = ll_FrmX;
                    // The current text sits one text height above the top of the line.
                    int yy = ll_FrmY - (int)TextMeasure.Height;
                    // This replaces the indoor filter with one based on Utils._Series and
                    // INDR_Index, so the [0] reads after it come from this new filter. For an air
                    // handling unit, the current text is blanked.
                    dView_D_Indoor.RowFilter = string.Format("Series={0} AND INDR_Index={1}", Utils.StringAdd(Utils._Series), dView_D_Indoor[0]["INDR_Index"]);
                    if (dView_D_Indoor.Count > 0 && IsAirHandlingUnit(dView_D_Indoor[0]))
                        str_Texts = "";

                    DXF_MLTEXT_COLOR(str_Texts, g_fntX, g_Brush, xx, yy, 4);

                    //Cable Size
                    DataRow dRow = CFW.get_Wiring_Project_Power((int)eumControlerType.Indoor, Utils._Series, dView_D_Indoor[0]["INDR_Type"].ToString(),
                        dView_D_Indoor[0]["INDR_Model"].ToString());
                    // Both texts stay empty when no project power row is found.
                    string ls_Cable_Size = string.Empty;
                    string ls_Voltage = string.Empty;

                    if (dRow != null)
                    {
                        ls_Cable_Size = dRow["Cable_Size"].ToString();
                        ls_Voltage = dRow["PS"].ToString();
                    }

                    //190823 : ModelType設定 電線連接線 選擇
                    //S0 S1 和 T0的館別 使用的電壓不同
                    //drawing_project 的內容有設定 by room
                    str_Texts = "";
                    // Project options come from the first row of Utils._dtProject, and a value of
                    // 0 turns a part on. With WiringPline 0, only the cable size may show.
                    // Otherwise dsp_Voltage and dsp_Cable choose between "PS/Cable_Size", PS
                    // alone, the cable size alone, or nothing.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["WiringPline"].ToString()) == 0)
                    {
                        //collabo Pline
                        str_Texts = "";
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                            str_Texts = ls_Cable_Size;
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Voltage"].ToString()) == 0)
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                str_Texts = ls_Voltage + "/" + ls_Cable_Size;
                            else
                                str_Texts = ls_Voltage;
                        }
                        else
                        {
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                                str_Texts = ls_Cable_Size;
                            else
                                str_Texts = "";
                        }
                    }

                    yy = ll_FrmY + 2;
                    TextMeasure = _g.MeasureString(str_Texts, g_fntX);
                    // The cable text is moved right from the line by its own measured width minus
                    // 2 and placed one text height above the line top.
                    xx = xx + (int)TextMeasure.Width - 2;
                    yy = ll_FrmY - (int)TextMeasure.Height;

                    DXF_MLTEXT_COLOR(str_Texts, g_fntX, g_Brush, xx, yy, 4);
                }
            }
            #endregion DrawPowerLine

            return Relative_PipingStartPoint;
        }
        /// <summary>
        /// Returns the drawing slot for a connect order. It adds the number of SA-divide positions
        /// that belong to this outdoor unit and the number of indoor-type nodes with a lower order.
        /// A non-indoor node with that exact order must exist, because its first row is read
        /// without a count check.
        /// </summary>
        private int addjustCnectOrder(DataRow dRow_D_SA_Node, int pi_CnectOrder)
        {
            // A private view over dTbl_D_SA_Node keeps the shared views' filters unchanged.
            DataView dv_3co = new DataView(dTbl_D_SA_Node);
            int li_AddIndoor = 0;

            dv_3co.RowFilter =
                string.Format("VRF_Index={0} AND Outdr_Index={1} AND Outdr_Type>{2} AND CnectOrder={3}",
                Convert.ToInt32(dRow_D_SA_Node["VRF_Index"]),
                Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]),
                (int)eumOutdType.Indr, pi_CnectOrder); //Outdr_Type >{2}-> 20190911

            int li_DivideNo = Convert.ToInt32(dv_3co[0]["SA_Divide"]);

            // Past the first outdoor unit, the divide count is taken relative to the highest-order
            // non-indoor node of the previous outdoor index. For example, 5 against 2 gives 5 - 2
            // - 1 = 2 added slots, and a divide value of 0 adds none.
            if (Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]) > 1)
            {
                dv_3co.RowFilter =
                    string.Format("VRF_Index={0} AND Outdr_Index={1} AND Outdr_Type>{2}",
                    Convert.ToInt32(dRow_D_SA_Node["VRF_Index"]),
                    Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]) - 1,
                    (int)eumOutdType.Indr); //Outdr_Type >{2}-> 20190911
                dv_3co.Sort = "CnectOrder DESC";

                int li_DivideNo_Previous = dv_3co.Count == 0 ? 0 :
                    Convert.ToInt32(dv_3co[0]["SA_Divide"]);

                //BEAM管 大小SA之間 需要配置一根 基於壓力損失  SA才會是與發包機的前一個有差
                if (li_DivideNo == 0)
                {
                    li_AddIndoor = 0;
                }
                else
                {
                    li_AddIndoor = li_DivideNo - li_DivideNo_Previous - 1;
                }
            }
            else
            {
                // For outdoor index 1 or lower, the whole divide value is added.
                li_AddIndoor = li_DivideNo;
            }
            // This counts the indoor-type nodes of the same VRF and outdoor index that come before
            // the order. For example, order 6 with 2 added slots and 3 earlier indoor nodes
            // returns 11.
            dv_3co.RowFilter =
                    string.Format("VRF_Index={0} AND Outdr_Index={1} AND Outdr_Type={2} AND CnectOrder<{3}",
                    Convert.ToInt32(dRow_D_SA_Node["VRF_Index"]),
                    Convert.ToInt32(dRow_D_SA_Node["Outdr_Index"]),
                    (int)eumOutdType.Indr, pi_CnectOrder);
            //CnectOrder + addINDR , addSA所有在其之前的SA個數
            return pi_CnectOrder + li_AddIndoor + dv_3co.Count;
        }
        #endregion Draw Function
    }
}

/*
 * Fills and controls the indoor-unit rows of the outdoor form. It rebuilds each row's indoor model
 * list from the chosen outdoor model and cabinet type, and first stages the allowed indoor codes
 * or combination numbers in the T_MLConnect table. It shows, hides and defaults each row, and in
 * simulation modes (gi_SmMLFlag 2 or 3) copies row 1's type and height to the other rows. Indoor
 * specs supply the pictures and pipe diameters, and the pipe lengths are summed into the total
 * length and additional refrigerant labels. Controls are reached by number through accessor
 * methods, and from the sixth row on the length text-box index shifts by one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using ClsSTC_GLB = NewVRF.ClsSTC_GLB;

namespace VRF_ML
{
    public partial class ML_Outdoor_New_Form :Form
    {
        #region キャビネット室内機のコンボﾎﾞｯｸｽを作成 
        /// <summary>
        /// Reads the outdoor model from combModel and takes the row number from cbox.Name through
        /// Utils.getNumeric, so combo names must carry their row number. Returns at once when no
        /// outdoor model is selected. Simulation modes filter the list by series, outdoor model,
        /// cabinet type and a column name, while other modes filter by series and type only. The
        /// capacity reset and the row 1 follow-up run on every path past the first guard, even when
        /// the row has no type.
        /// </summary>
        private void make_IndoorModel_Comb(ComboBox cbox)
        {
            //室内機のセット
            if (combModel.SelectedIndex < 0) return;

            int wi_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(cbox.Name));   // 配置番号（1 〜　8）
            int wi_OutDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());

            // Modes 2 and 3 take the simulation branch; every other gi_SmMLFlag value takes the ML
            // branch below.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {   //Vシミュ

                //キャビネット種類をセット
                ComboBox cboType = IndrTypecombBox(wi_Idx);
                // With no cabinet type chosen in this row, the model list keeps its current items.
                if (cboType.SelectedItem != null)
                {
                    NewVRF.Modure.DataAccessIF_Class DA = new NewVRF.Modure.DataAccessIF_Class();

                    string ps_TypeCD = ((DataRowView)cboType.SelectedItem)["ValueMember"].ToString();

                    string ps_IndrCD = "INDR_ModelCD_R";

                    // Outside the gi_V3Flag 10 branch the filter column stays INDR_ModelCD_R1,
                    // whatever the row number.
                    ps_IndrCD = ps_IndrCD + "1";  // 文字列の結合

                    if (gi_V3Flag == 10) // SM排除 V3
                    {
                        // For gi_V3Flag 10, T_MLConnect is refilled with the outdoor model's
                        // combination numbers rather than indoor model codes, and the column
                        // follows this row, e.g. row 3 gives INDR_ModelCD_R3.
                        List<decimal> Cls = get_Combination_Numbers(wi_OutDR_Model.ToString());
                        Set_CombinationNo2MLConnectTmptable(Cls);

                        ps_IndrCD = "INDR_ModelCD_R" + Utils.getNumeric(cbox.Name);  // 文字列の結合

                        string[] select = { Utils._Series, wi_OutDR_Model.ToString(), ps_TypeCD, ps_IndrCD };
                        DA.Make_CombBox_DidtZone(cbox, (int)NewVRF.Modure.DataAccessIF_Class.eFactry.CabalIndoorModeList2, select);
                    }
                    else
                    {
                        string[] select = { Utils._Series, wi_OutDR_Model.ToString(), ps_TypeCD, ps_IndrCD };
                        DA.Make_CombBox_DidtZone(cbox, (int)NewVRF.Modure.DataAccessIF_Class.eFactry.CabalIndoorModeList5, select);
                    }
                    // A cabinet type code of -1 hides the row and clears its picture, diameter and
                    // check box. Any other code shows the row and updates its cooling simulation
                    // labels.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_TypeCD) == -1)
                    {
                        Lock_disp_indoor(wi_Idx, false);
                    }
                    else
                    {
                        Lock_disp_indoor(wi_Idx, true);
                        Control_Visible_SimulationLabel_Cooling(wi_Idx);
                    }
                }
            }
            else
            {
                // The models already chosen in the other rows are collected first, so T_MLConnect
                // is rebuilt for them before the combo is refilled from CabalIndoorModeList1.
                List<decimal> Cls = get_Other_INDR_ModelCD(wi_Idx);
                set_MLConnectTmptable(wi_OutDR_Model, Cls);

                ComboBox cboType = IndrTypecombBox(wi_Idx);
                if (cboType.SelectedItem != null)
                {
                    NewVRF.Modure.DataAccessIF_Class DA = new NewVRF.Modure.DataAccessIF_Class();

                    string ps_TypeCD = ((DataRowView)cboType.SelectedItem)["ValueMember"].ToString();

                    string[] select = { Utils._Series, ps_TypeCD };
                    DA.Make_CombBox_DidtZone(cbox, (int)NewVRF.Modure.DataAccessIF_Class.eFactry.CabalIndoorModeList1, select);

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_TypeCD) == -1)
                    {
                        Lock_disp_indoor(wi_Idx, false);
                    }
                    else
                    {
                        Lock_disp_indoor(wi_Idx, true);
                        Control_Visible_SimulationLabel_Cooling(wi_Idx);
                    }
                }
            }

            reset_AllSimCapa();

            // Only a change in row 1 triggers the lock and the height copy, because those methods
            // spread row 1's values to the later rows.
            if (wi_Idx == 1) // HBG_BMS対応 ｺﾝﾎﾞをﾛｯｸする前に比較へ移動
            {
                //ｺﾝﾎﾞをﾛｯｸ
                Lock_SimulMultiIndoor();
                //高さをｺﾋﾟｰ
                Copy_SimulHeight();
            }
        }
        #endregion

        #region 未選択の室内機の項目を非表示にする
        /// <summary>
        /// pi_idx is one-based. The row's length and height boxes are 6 + 2*(row-1) and 7 +
        /// 2*(row-1), plus one from row 6 on, e.g. row 3 uses 10 and 11 and row 6 uses 17 and 18.
        /// Index 16 is thereby left free for the outdoor pipe length box. pb_flg true shows the row
        /// and false hides it.
        /// </summary>
        private void Lock_disp_indoor(int pi_idx, bool pb_flg)
        {
            int wi_nexBoadr = 0;
            if (pi_idx - 1 > 4)
            {
                wi_nexBoadr = 1;
            }
            // Shown rows get a fixed light tint, and hidden rows take panel1's background so they
            // blend in.
            Color clr = Color.FromArgb(233, 240, 248);    //背景色
            if (!pb_flg)
            {
                // Hiding also drops the picture, the pipe diameter text and the row's check mark.
                clr = this.panel1.BackColor;
                pictrBox(pi_idx).Image = null;
                Label_Dia(pi_idx + 100).Text = "";   // 配管径
                chkBox(pi_idx).Checked = false;
            }
            Grbox(pi_idx + 10).BackColor = clr;
            NumericTextBox(6 + 2 * (pi_idx - 1) + wi_nexBoadr).Visible = pb_flg;   // 室内機長
            NumericTextBox(7 + 2 * (pi_idx - 1) + wi_nexBoadr).Visible = pb_flg;   // 室内高低差
            // Rows 1 to 5 use height groups 6 to 10. Later rows use pi_idx + 11, e.g. row 6 uses
            // group 17.
            if (pi_idx < 6)
            {
                Grbox(pi_idx + 5).Visible = pb_flg;     // 室内高低差：ラジオボタン
            }
            else
            {
                Grbox(pi_idx + 11).Visible = pb_flg;
            }
            chkBox(pi_idx).Visible = pb_flg;        // チェックボックスｂｙ数量
            chkBox(pi_idx).Checked = pb_flg;        // チェック
            tblPanel(pi_idx).Visible = pb_flg;
            pictrBoxLine(pi_idx).Visible = pb_flg;

            UnitLabel_lng(100 + pi_idx).Visible = pb_flg;    // 単位ラベル
            Label_Capa(pi_idx + 100).Visible = pb_flg;

            // In simulation modes, rows up to gi_SmMLMxIndooNos keep the capacity label and the
            // ratio label 17 + 8*(row-1) hidden, whatever pb_flg is.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {   // Vｼﾐｭ
                if (pi_idx <= gi_SmMLMxIndooNos)
                {   // 最下段室内機のみの表示
                    Label_Capa(pi_idx + 100).Visible = false;

                    // シミュレーション時　ML連結率
                    LalObj(17 + (pi_idx - 1) * 8).Visible = false;
                }
            }
            else
            {   // ML
                // In ML mode the ratio label follows pb_flg. It is numbered 17 + 8*(row-1) for
                // rows 1 to 5 and 30 + 8*(row-1) from row 6, e.g. row 2 uses 25 and row 6 uses 70.
                if ((pi_idx - 1) > 4)
                {
                    LalObj(30 + (pi_idx - 1) * 8).Visible = pb_flg;
                }
                else
                {
                    LalObj(17 + (pi_idx - 1) * 8).Visible = pb_flg;
                }
            }
            if (pb_flg)
            {
                // redisp_unlockIndoor takes a zero-based index, hence the minus one. It fills only
                // the fields that are still empty.
                redisp_unlockIndoor(pi_idx - 1);
            }

            disp_totalPipelength();
            RoomButtn(pi_idx + 3).Enabled = pb_flg;     // 室内機追加ボタン

            // Recalculation runs last, after visibility, totals and the add button have been
            // updated.
            Cntrol_PipingItem(); //再計算
        }
        #endregion

        #region SmlMLのとき、室内機の設定をロック
        private void Lock_SimulMultiIndoor()
        {
            // Rows 2 to gi_connectNos take row 1's cabinet type and get disabled type and model
            // combos. Every connected row, row 1 included, gets a disabled height group and a
            // forced, disabled check box. Mode 4 only forces the check boxes, and other modes
            // change nothing.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {   //VX、VS

                //最初の室内機の選択値を次以降に設定して、非選択状態にロック
                string typeidx1 = "0";

                if (IndrTypecombBox(1).SelectedItem != null)
                {
                    typeidx1 = ((DataRowView)IndrTypecombBox(1).SelectedItem)["ValueMember"].ToString();
                }

                for (int i = 0; i < gi_connectNos; i++)
                {
                    if (i > 0)
                    {   //2台め以降

                        IndrTypecombBox(i + 1).Enabled = false;
                        IndrModelcombBox(i + 1).Enabled = false;

                        // The row's previous type is kept before it is overwritten. If it already
                        // equals row 1's type, assigning SelectedValue leaves the index unchanged
                        // and WinForms raises no SelectedIndexChanged.
                        string tmp = "";

                        if (IndrTypecombBox(i + 1).SelectedItem != null)
                        {
                            tmp = ((DataRowView)IndrTypecombBox(i + 1).SelectedItem)["ValueMember"].ToString();
                        }

                        IndrTypecombBox(i + 1).SelectedValue = typeidx1;


                        // During an import (gi_ImportMode not 0) outside initialisation, the type
                        // handler is called directly for an unchanged type, so the row's model
                        // list is still rebuilt.
                        if ((gi_ImportMode != 0) && !g_initFlg)
                        {
                            if (tmp == typeidx1)
                            {
                                comboBox_type_in_SelectedIndexChanged(IndrTypecombBox(i + 1), null);
                            }
                        }

                    }
                    Grbox(i + 6).Enabled = false; // 水位差
                    chkBox(i + 1).Checked = true;
                    chkBox(i + 1).Enabled = false;

                }

            }
            else if (gi_SmMLFlag == 4)
            {
                //HBG_BMS対応
                for (int i = 0; i < gi_connectNos; i++)
                {
                    chkBox(i + 1).Checked = true;
                    chkBox(i + 1).Enabled = false;
                }

            }

        }
        #endregion

        #region SML追加：高さをロック
        /// <summary>
        /// Only modes 2 and 3 act. Row 1's checked height radio (1 to 3) and its height text box 7
        /// are copied to each later connected row. Each row owns three radios, so zero-based row i
        /// gets radio wi_SmHeight + 3*i and box 7 + 2*i. For example, radio 2 on row 1 gives radio
        /// 8 and box 11 for i = 2.
        /// </summary>
        private void Copy_SimulHeight()
        {
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {  // VX
                int wi_SmHeight = 0;
                string ls_Hight = "";
                //高さをセット
                for (int i = 0; i < gi_connectNos; i++)
                {
                    if (i == 0)
                    {  //1つめの高さと室内機の長さを記憶

                        for (int j = 1; j <= 3; j++)
                        {    //高さを取得

                            if (RadioButton(j).Checked)
                            {
                                wi_SmHeight = j;
                                break;
                            }
                        }
                        ls_Hight = NumericTextBox(7).Text;   //室内機の高低差


                    }
                    else
                    {  //2つめ以降に値を設定
                        RadioButton((wi_SmHeight + 3 * i)).Checked = true;
                        NumericTextBox((7 + 2 * i)).Text = ls_Hight;     //室内機の高低差

                    }

                }

            }

        }
        #endregion

        #region 追加した室内機のディフォルト値を表示する
        /// <summary>
        /// 追加した室内機のディフォルト値を表示する
        /// </summary>
        /// <param name="idx"></param>
        /// <remarks></remarks>
        private void redisp_unlockIndoor(int idx)
        {
            // idx is zero-based and follows the same text-box shift from the sixth row on.
            // Defaults come from get_IndrDefaultByOutrType, and nothing below its block runs when
            // that returns false except the name default.
            string ps_def_dp = "";
            int wi_Def_Hight = 1;
            string ls_Hight = "";
            string ls_PP = "";
            int wi_nexBoadr = 0;
            if (idx > 4)
            {
                wi_nexBoadr = 1;
            }
            if (get_IndrDefaultByOutrType(out ps_def_dp, out ls_Hight, out wi_Def_Hight, out ls_PP))
            {
                // Only empty boxes get defaults, so values already typed survive when a row is
                // hidden and shown again.
                if (NumericTextBox(6 + 2 * idx + wi_nexBoadr).Text == "")
                    NumericTextBox(6 + 2 * idx + wi_nexBoadr).Text = ps_def_dp;   //室内機接続配管長
                if (NumericTextBox(7 + 2 * idx + wi_nexBoadr).Text == "")
                {
                    NumericTextBox(7 + 2 * idx + wi_nexBoadr).Text = ls_Hight;     //室内機の高低差
                    NumericTextBox(7 + 2 * idx + wi_nexBoadr).Visible = true;

                    // Default height kind 1 checks the row's first radio and 3 checks its third.
                    // Any other kind checks the middle radio and forces a disabled difference of
                    // 0. For example, idx 2 picks radio 7, 9 or 8.
                    if (wi_Def_Hight == 1)
                    {   //高さを取得

                        RadioButton((1 + 3 * idx)).Checked = true;
                    }
                    else if (wi_Def_Hight == 3)
                    {
                        RadioButton((3 + 3 * idx)).Checked = true;
                    }
                    else
                    {
                        RadioButton((2 + 3 * idx)).Checked = true;

                        NumericTextBox(7 + 2 * idx + wi_nexBoadr).Text = "0";
                        NumericTextBox(7 + 2 * idx + wi_nexBoadr).Enabled = false;  //最大高低差、最小高低差が０

                    }


                }
                // Simulation modes show outdoor pipe box 16, its labels, button10 and group 18,
                // and fill box 16 with ls_PP only when it is empty. The connecting-pipe fields are
                // shown only from four connected units. Other modes clear and hide all of these.
                if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                {

                    if (NumericTextBox(16).Text == "")
                    {
                        NumericTextBox(16).Text = ls_PP;
                    }

                    NumericTextBox(16).Visible = true;
                    lbl_OutdrPP.Visible = true;
                    lbl_OutdrName.Visible = true;
                    UnitLabel(8).Visible = true;
                    button10.Visible = true;

                    //室外機配管の項目を表示する。
                    Grbox(18).Visible = true;
                    CombPipe_Visible();

                    if (gi_connectNos < 4)
                    {
                        OutdoorPP_Visible(false, "");

                    }
                    else
                    {
                        OutdoorPP_Visible(true, ls_PP);
                    }
                }
                else
                {
                    NumericTextBox(16).Text = "";
                    NumericTextBox(16).Visible = false;
                    lbl_OutdrPP.Visible = false;
                    lbl_OutdrName.Visible = false;
                    UnitLabel(8).Visible = false;
                    button10.Visible = false;

                    //室外機配管の項目を表示しない
                    Grbox(18).Visible = false;
                    OutdoorPP_Visible(false, "");
                }


                //HBG_BMS対応
                if (gi_SmMLFlag == 6)
                {
                    Grbox(19).Visible = true;

                }
                else
                {
                    Grbox(19).Visible = false;
                }
            }


            // An empty name gets the IndoorName preference plus the one-based row number, e.g. the
            // prefix followed by "3" for idx 2.
            if (textBox_Name(idx + 1).Text == "")
            {
                textBox_Name(idx + 1).Text = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() +
                                              (idx + 1).ToString();
            }
        }
        #endregion

        #region シミュレーション使用しない室内機のModel_CDをロードする。
        /// <summary>
        /// Returns the CombinationNo of every row that get_ML_Combination returns for the outdoor
        /// model with -1 as its second argument, in the returned order. The V3 path loads this list
        /// into T_MLConnect.
        /// </summary>
        private List<decimal> get_Combination_Numbers(string ps_OutDR_Model)
        {
            List<decimal> Cls = new List<decimal>();
            foreach (DataRow dr in ClsSTC_GLB.STC_GLB.mgo_Dba.get_ML_Combination(ps_OutDR_Model, -1).Rows)
            {
                decimal CombiNo = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dr["CombinationNo"].ToString());
                Cls.Add(CombiNo);
            }
            return Cls;
        }
        #endregion


        #region 使用しない室内機のIndoor Model CDをロードする。
        /// <summary>
        /// wi_Idx is one-based and marks the row to leave out. Rows with no model selected or no
        /// spec row add nothing, so the list can be shorter than gi_connectNos - 1.
        /// </summary>
        private List<decimal> get_Other_INDR_ModelCD(int wi_Idx)
        {

            List<decimal> Cls = new List<decimal>();
            //'ML時は画面上に表示された室内機のModealCDを取得する
            for (int i = 0; i < gi_connectNos; i++)
            {
                if (i + 1 != wi_Idx)
                {
                    set_modelLits(i, Cls);
                }
            }
            return Cls;
        }

        /// <summary>
        /// Walks all gi_MxIndooNos rows, not only the connected ones. With pb_flg true, only rows
        /// whose check box is set contribute.
        /// </summary>
        private List<decimal> get_simulating_Indr_ModelCD(bool pb_flg)
        {
            //'画面上に表示された室内機のModealCDを取得する
            List<decimal> Cls = new List<decimal>();
            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                if (pb_flg)
                {
                    if (chkBox(i + 1).Checked)  // 使用する室内機
                    {
                        set_modelLits(i, Cls);
                    }
                }
                else
                {
                    set_modelLits(i, Cls);
                }

            }

            return Cls;
        }

        /// <summary>
        /// idx is zero-based. The local combModel hides the form's outdoor combModel inside this
        /// method. The first spec row's INDR_ModelCD is appended, and nothing is appended without a
        /// selection or a spec row.
        /// </summary>
        private void set_modelLits(int idx, List<decimal> pd_List)
        {
            ComboBox combModel = IndrModelcombBox(idx + 1);
            if (combModel.SelectedItem != null)
            {
                string ps_indrModel = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                int wi_indrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_indrModel);  // モデル名
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_indrModel);
                if (dt.Rows.Count > 0)
                {
                    decimal indr_ModelCD = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dt.Rows[0]["INDR_ModelCD"].ToString());
                    pd_List.Add(indr_ModelCD);

                }
            }
        }
        #endregion

        #region 選択した室内機のBTU classか形式を取得
        /// <summary>
        /// pi_kind 0 returns the INDR_ModelCD, and any other value returns C_Capa passed through
        /// uc.CnvertActCapacity. Returns -999 when no model is selected or no spec row exists, so
        /// callers can test for that value.
        /// </summary>
        private decimal get_BTUClass(ComboBox modelComb, int pi_kind)
        {
            decimal result = new Decimal(-999);

            if (modelComb.SelectedItem != null)
            {
                string ps_indrModel = ((DataRowView)modelComb.SelectedItem)["ValueMember"].ToString();
                int wi_indrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_indrModel);  // モデル名
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_indrModel);
                if (dt.Rows.Count > 0)
                {
                    if (pi_kind == 0)
                    {
                        result = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dt.Rows[0]["INDR_ModelCD"].ToString());
                    }
                    else
                    {
                        result = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dt.Rows[0]["C_Capa"].ToString());
                        result = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(uc.CnvertActCapacity((Double)result));
                    }

                }
            }
            return result;
        }
        #endregion

        #region T_MLConnectに室内機のIndoor Modelを順番にInsert。（ML時）
        /// <summary>
        ///   室外機の形式(　|　進)と機種(Model　|　進　|　分岐)から組合せ可能な室内機の個数を返す。
        /// </summary>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="ps_cls"></param>
        /// <remarks></remarks>
        private void set_MLConnectTmptable(int pi_OutDR_Model, List<decimal> ps_cls)
        {
            // Rebuilds T_MLConnect with the indoor codes that could fill one more position of a
            // connection pattern for this outdoor model. The chosen codes are sorted ascending and
            // laid into wd_cls, with unused positions left at 0, so on-screen row order does not
            // change the queries.
            int wi_CLN = ps_cls.Count;   // 配列数
            decimal[] wd_cls = new decimal[gi_MxIndooNos];
            for (int wi_idx = 0; wi_idx < gi_MxIndooNos; wi_idx++)
            {
                wd_cls[wi_idx] = 0;   // 配列のクリア
            }

            decimal[] wd_ClnList = new decimal[wi_CLN];
            string wk_qry;
            string wk_wher;

            ps_cls.CopyTo(wd_ClnList);
            Array.Sort(wd_ClnList);

            for (int wi_idx = 0; wi_idx < wi_CLN; wi_idx++)
            {
                wd_cls[wi_idx] = wd_ClnList[wi_idx];
            }

            // The table is emptied first, so it holds only the result of this call.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_MLConnect();
            if (wi_CLN == 0)
            {
                // With nothing chosen yet, the candidates are the R1 codes of patterns whose R2 to
                // R5 columns are all 0.
                wk_qry = "Select INDR_ModelCD_R1 As Rmx";
                wk_wher = String.Format(" From M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R2 = 0  And INDR_ModelCD_R3 = 0 And INDR_ModelCD_R4 = 0 And INDR_ModelCD_R5 = 0",
                                        pi_OutDR_Model);
                string wks = wk_qry + wk_wher;
                DataTable dt = null;
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.executeSelectQuery(wks, ref dt) > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        decimal indrCD = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dr["Rmx"].ToString());  // Ss.Rmx
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MLConnect(indrCD);
                    }
                }
            }
            else
            {
                // '下段に配置されている室内機のIDを取得する
                // '位置の(-N before)と(+N after)に配置されているIndoorIDを取得する
                for (int wj_idx = (wi_CLN + 1), wi_idx = 0; wi_idx < wj_idx; wi_idx++)
                {
                    // Each free position p from 1 to count + 1 is tried. The query selects column
                    // R{p}, and every other column must match wd_cls with indexes past p shifted
                    // down one. For example, chosen {40, 25} with 8 positions gives wd_cls {25,
                    // 40, 0, ...}. For p = 2 the query selects R2 where R1 = 25, R3 = 40 and R4 to
                    // R8 = 0.
                    wk_qry = "Select INDR_ModelCD_R{0} As Rmx";
                    wk_qry = string.Format(wk_qry, wi_idx + 1);

                    wk_wher = String.Format(" From M_Connectin_Pattern Where OutDR_Model = {0}", pi_OutDR_Model);


                    for (int wi_idx2 = 0; wi_idx2 < gi_MxIndooNos; wi_idx2++)
                    {

                        if (wi_idx != wi_idx2)
                        {
                            int wiCons = wi_idx2;
                            if (wi_idx < wi_idx2)
                            {
                                wiCons--;
                            }
                            string wks = String.Format(" And INDR_ModelCD_R{0} = ", wi_idx2 + 1) + wd_cls[wiCons];
                            wk_wher += wks;
                        }
                    }
                    string wkss = wk_qry + wk_wher;
                    DataTable dt = null;
                    if (ClsSTC_GLB.STC_GLB.mgo_Dba.executeSelectQuery(wkss, ref dt) > 0)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            decimal indrCD = ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(dr["Rmx"].ToString());  // Ss.Rmx

                            // A zero code marks an empty pattern position and is not staged. The
                            // same code can be inserted once for each position where it fits.
                            if (indrCD != Decimal.Zero)
                            {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MLConnect(indrCD);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region T_MLConnectに室内機のコンビネーションNoを順番にInsert。（SML時）
        /// <summary>
        /// Clears T_MLConnect and inserts each combination number in list order. An empty list
        /// leaves the table empty.
        /// </summary>
        private void Set_CombinationNo2MLConnectTmptable(List<decimal> ps_CombiNo)
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_MLConnect();


            for (int i = 0; i < ps_CombiNo.Count; i++)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_MLConnect(ps_CombiNo[i]);
            }
        }
        #endregion




        #region ML（Sim-ML）時 室外機スペックをセットする
        /// <summary>
        /// ML（Sim-ML）時 室外機スペックをセットする
        /// </summary>
        /// <param name="pi_OutDR_Model"></param>
        /// <remarks></remarks>
        private void disp_outdoorSpec(int pi_OutDR_Model)
        {

            // g_dtOutrMS is kept for disp_totalPipelength and Calc_AddRefrg_Simul_ML, which read
            // its first row's limit columns. Without a spec row, the part label shows "---",
            // Kind_Capa stays 0 and the empty table is still stored.
            gi_Outdoor_KindCapa = 0;
            g_dtOutrMS = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(pi_OutDR_Model);

            if (g_dtOutrMS.Rows.Count > 0)
            {
                //室外機の画像
                pictureBox_out.Image = CM.get_OutdoorPictureImage(g_dtOutrMS.Rows[0]["Pict_FileName"].ToString());
                // Zoom is applied only when an image came back.
                if (pictureBox_out.Image != null)
                {
                    pictureBox_out.SizeMode = PictureBoxSizeMode.Zoom;
                }
                //室外機の品番
                lbl_PS.Text = g_dtOutrMS.Rows[0]["PS"].ToString();
                //設置種別
                gi_Outdoor_KindCapa = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtOutrMS.Rows[0]["Kind_Capa"].ToString());
            }
            else
            {
                lbl_PS.Text = "---";
            }
        }
        #endregion

        #region 室内機スペックをセットする
        /// <summary>
        /// 室内機スペックをセットする
        /// </summary>
        /// <param name="cmb"></param>
        /// <remarks></remarks>
        private void dispIndoorSpec(ComboBox cmb)
        {

            // The row comes from the digits in the combo's name. Once a model is selected, pipe
            // sizes for all rows are refreshed even when no spec row is found.
            if (cmb.SelectedItem != null)
            {
                int wi_Idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(cmb.Name));  //改名対策
                string ps_indrModel = ((DataRowView)cmb.SelectedItem)["ValueMember"].ToString();
                int wi_indrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_indrModel);  // モデル名
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_indrModel);
                if (dt.Rows.Count > 0)
                {
                    PictureBox pictrboxx = pictrBox(wi_Idx);  // 画像
                    pictrboxx.Image = CM.get_IndoorBigPictureImage(dt.Rows[0]["Pict_FileName"].ToString());
                    if (pictrboxx.Image != null)
                    {
                        pictrboxx.SizeMode = PictureBoxSizeMode.Zoom;
                    }
                }
                Disp_AllIndoor_PipeSize();
            }
        }
        #endregion

        #region 室内機配管径をセットする。
        /// <summary>
        /// 室内機配管径をセットする。
        /// </summary>
        /// <remarks></remarks>
        private void Disp_AllIndoor_PipeSize()
        {
            // Outdoor type and model fall back to 0 when nothing is selected. The combination
            // number is computed once and shared by every row. Only rows whose group box i + 11 is
            // visible are looked up.
            int wi_OutDR_Type = 0;
            int wi_Outdr_Model = 0;
            if (combType.SelectedItem != null)
            {
                wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
            }
            if (combModel.SelectedItem != null)
            {
                wi_Outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());
            }

            int wi_CombinationNo = AllIndor_simulation();  // コンビネーションNo

            //一つでも室内機が決定したら配管径を参照する            
            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                if (Grbox(i + 11).Visible)
                {
                    Disp_PipeDia(i, wi_OutDR_Type, wi_Outdr_Model, wi_CombinationNo);
                }
            }
        }
        #endregion

        #region 指定した室内機の配管径を表示する。
        private void Disp_PipeDia(int pi_Idx, int pi_OutDR_Type, int pi_Outdr_Model, int pi_CombinationNo)
        {
            // pi_Idx is zero-based. The visibility test is repeated so the method can also be
            // called on its own. Label pi_Idx + 101 is the same label Lock_disp_indoor clears as
            // row + 100.
            if (Grbox(pi_Idx + 11).Visible)
            {

                NewVRF.Modure.DataAccessIF_Class DA = new NewVRF.Modure.DataAccessIF_Class();

                ComboBox combModel = IndrModelcombBox(pi_Idx + 1);
                if (combModel.SelectedItem != null)
                {
                    Double wd_indrModel_CD = 0;
                    string ps_indrModel = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
                    int wi_indrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_indrModel);  // モデル名
                    DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(wi_indrModel);
                    if (dt.Rows.Count > 0)
                    {
                        wd_indrModel_CD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_ModelCD"].ToString());

                        DataTable dt2 = new DataTable();
                        dt2 = DA.Get_M_PipeSize_DML(Utils._Series, pi_OutDR_Type, pi_Outdr_Model, pi_CombinationNo, wd_indrModel_CD);
                        if (dt2.Rows.Count > 0)
                        {
                            Label lbl = Label_Dia(pi_Idx + 101);  // 配管径
                            // A Piping preference of 1 shows the feet columns. Any other value
                            // shows the metric columns with the local decimal separator, as
                            // "liquid x gas". When no pipe row is found, the label keeps its old
                            // text.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                            {
                                lbl.Text = dt2.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dt2.Rows[0]["PPDia_Gas_ft"].ToString();
                            }
                            else
                            {
                                lbl.Text = Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Liquid"].ToString()) + "x" + Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Gas"].ToString());
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 全配管長を求める
        private double totalPipelength()
        {
            // Only rows with a selected model are summed, using the same text-box shift from the
            // sixth row on. gd_ActualPPLength keeps the longest single row length, e.g. converted
            // lengths 10, 15 and 5 give a sum of 30 and a longest length of 15.
            gd_ActualPPLength = 0;
            double dt = 0;  // 室内ユニット配管条件のチェック
            for (int wi_idx = 0; wi_idx < gi_MxIndooNos; wi_idx++)
            {
                int wi_Idx = 0;
                if (wi_idx > 4)
                {
                    wi_Idx = 1;
                }
                ComboBox combModel = IndrModelcombBox(wi_idx + 1);
                if (combModel.SelectedItem != null)
                {
                    string ps_indrModel = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();

                    double value = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * wi_idx + wi_Idx).Text);
                    dt += value;

                    if (gd_ActualPPLength < value)
                    {
                        gd_ActualPPLength = value;
                    }
                }
            }

            // Simulation modes also add box 16, and from four connected units they add boxes 19
            // and 20. The last outdoor-side value read, box 16 below four units and box 20
            // otherwise, then also competes for gd_ActualPPLength.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {

                //室外機配管 
                double value2 = uc.CnvertStdLemgth(NumericTextBox(16).Text);
                dt += value2;

                //SimMLである場合、室外機から最も離れている室内機から分岐管までの配管長+最短の運動管長をトータル配管長とする。
                // SIM時は分岐管の手前の配管長をトータル配管長とする。 '＋運動管長はユーザに負担させない方針にて計算式から削除
                //室外機配管が接続される時（4台以上の時）
                if (gi_connectNos >= 4)
                {
                    value2 = uc.CnvertStdLemgth(NumericTextBox(19).Text);
                    dt += value2;
                    value2 = uc.CnvertStdLemgth(NumericTextBox(20).Text);
                    dt += value2;
                }

                // 室内機配管の最大値を記憶
                if (gd_ActualPPLength < value2)
                {
                    gd_ActualPPLength = value2; //計算式から運動管長の制限距離が削除される
                }
            }
            return dt;
        }
        #endregion

        #region 全配管長を表示する
        /// <summary>
        /// Returns early until disp_outdoorSpec has stored g_dtOutrMS. gd_TtlPPLength is set before
        /// either refrigerant calculation, because both use it.
        /// </summary>
        private void disp_totalPipelength()
        {
            //総配管長、追加冷媒量の計算はC-Capaに変更前のModelを渡している
            if (g_dtOutrMS == null) return;

            gd_TtlPPLength = totalPipelength();

            if (combType.SelectedItem != null)
            {
                int wi_CombinationNo = 0;
                string ps_OutDR_Type = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
                string ps_OutDR_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();  //機種名

                // ML mode always looks up the combination number. Simulation modes look it up only
                // for gi_V3Flag 10, and otherwise leave it at 0 for the maximum refrigerant query.
                if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)    //Vシミュレーション
                {
                    if (gi_V3Flag == 10)
                    {// SM排除 V3
                        wi_CombinationNo = Get_ConbinationNo();
                    }

                    gd_addRefg = Calc_AddRefrg_Simul_ML();
                }
                else
                {
                    wi_CombinationNo = Get_ConbinationNo();
                    gd_addRefg = ClsSTC_GLB.STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(Utils._Series, ps_OutDR_Type, ps_OutDR_Model, gs_Refrigerant, gd_TtlPPLength, wi_CombinationNo);
                }

                // Both labels read "value unit (caption limit unit)", using language text 123 as
                // the caption. The length limit comes from Get_PipeLength_Limit(0) in simulation
                // modes and from Lmt_PipeLength_Total otherwise.
                string name = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(123);  // "制限値
                string unit = Utils.getUnitDescription(3, Int32.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));

                string ss_disp = uc.CnvertActLemgth(gd_TtlPPLength);
                ss_disp = ss_disp + " " + unit;
                ss_disp = ss_disp + " (" + name;
                if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                {

                    ss_disp = ss_disp + uc.CnvertActLemgth(Get_PipeLength_Limit(0));
                }
                else
                {
                    ss_disp = ss_disp + uc.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_Total"].ToString()));
                }

                ss_disp = ss_disp + " " + unit + ")";
                lbl_TtalPLength.Text = ss_disp;

                unit = Utils.getUnitDescription(8, Int32.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
                string mweit = uc.CnvertActWeight(ClsSTC_GLB.STC_GLB.mgo_Dba.get_MaxRefrigerant_ML(Utils._Series, ps_OutDR_Type, ps_OutDR_Model, gs_Refrigerant, wi_CombinationNo));
                ss_disp = uc.CnvertActWeight(gd_addRefg);
                ss_disp = ss_disp + " " + unit;
                ss_disp = ss_disp + " (" + name;
                ss_disp = ss_disp + mweit;
                ss_disp = ss_disp + " " + unit + ")";
                lbl_Refrigirant.Text = ss_disp;

            }

        }
        #endregion


        #region V3の追加冷媒量を求める
        /// <summary>
        /// Returns 0 unless the converted total length exceeds the limit. The limit is
        /// Lmt_PipeLength_b, or Get_PipeLength_Limit(1) in simulation modes. Above it, outdoor-side
        /// pipe, indoor pipe and standard terms are summed, clamped at 0 and converted.
        /// </summary>
        private double Calc_AddRefrg_Simul_ML()
        {
            double Result = 0;

            int pi_outdidType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
            double aLimitLen = uc.CnvertStd2mLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_b"].ToString()));  // 室外機分岐管から一番遠い室内機までの配管長さ
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                aLimitLen = uc.CnvertStd2mLemgth(Get_PipeLength_Limit(1));
            }
            if (uc.CnvertStd2mLemgth(gd_TtlPPLength) > aLimitLen)
            {
                // Below four units, only box 16 counts on the outdoor side, multiplied by
                // Get_PipeLength_Limit(2).
                if (gi_connectNos < 4)
                {   //室外機分岐管総延長（室外側からの配管長）
                    double mpi = uc.CnvertStdLemgth(NumericTextBox(16).Text);

                    mpi = uc.CnvertStd2mLemgth(mpi);

                    Result = mpi * Get_PipeLength_Limit(2);  // ×液管径 kg/m

                }
                else
                {
                    //----追加冷媒量計算　室外機連絡管の追加冷媒量 ----
                    //------１：液側の連絡管の追加冷媒量
                    decimal PP_ModelCD;
                    double iPipeLengh;
                    PP_ModelCD = 0;
                    iPipeLengh = 0;  // 共通ヘッダ配管

                    // Two connecting pipes are sized from Calc_Total_Indoor_ModelCD_SmlML4(0) and
                    // (1). Their lengths, box 16 and then box 19, are multiplied by
                    // Th_PPDia_Liquid, and a pipe with no size row adds nothing.
                    for (int iCnt = 0; iCnt < 2; iCnt++)
                    {
                        PP_ModelCD = Calc_Total_Indoor_ModelCD_SmlML4(iCnt); // C_Capaの合計値

                        DataTable dt_Pipe = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, (Double)PP_ModelCD, pi_outdidType);

                        if (dt_Pipe.Rows.Count > 0)
                        {
                            //室外機連絡管の配管長を取得
                            if (iCnt == 0)
                            {
                                iPipeLengh = uc.CnvertStdLemgth(NumericTextBox(16).Text);

                            }
                            else if (iCnt == 1)
                            {
                                iPipeLengh = uc.CnvertStdLemgth(NumericTextBox(19).Text);

                            }
                            iPipeLengh = uc.CnvertStd2mLemgth(iPipeLengh);
                            double refg_Coef = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_Pipe.Rows[0]["Th_PPDia_Liquid"].ToString());
                            Result = Result + (iPipeLengh * refg_Coef);


                        }
                    }

                    //-------共通ヘッダから制限距離を超える室内機までの追加冷媒量-----------------
                    iPipeLengh = uc.CnvertStdLemgth(NumericTextBox(20).Text);
                    iPipeLengh = uc.CnvertStd2mLemgth(iPipeLengh);
                    Result = Result + (iPipeLengh * Get_PipeLength_Limit(2));

                }
                //-------室外分岐Ｂから最も遠い室内機までの共通ヘッダ配管の処理-------
                //-------２：各室内機の追加冷媒量 (室内機配管長＊管径追加冷媒量)
                for (int iCnt = 0; iCnt < gi_connectNos; iCnt++)
                {
                    int idx = 0;
                    if (iCnt > 4)
                    {
                        idx = 1;
                    }
                    if (IndrModelcombBox(iCnt + 1).SelectedItem != null)
                    {
                        Double wd_indrModel_CD = DA.Get_INDR_ModelCD(((DataRowView)IndrModelcombBox(iCnt + 1).SelectedItem)["ValueMember"].ToString());
                        double Lengh = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * iCnt + idx).Text);
                        Lengh = uc.CnvertStd2mLemgth(Lengh);
                        //室内機の配管長を管サイズで係数
                        double refg_Coef = Get_Refrigent_Coeff(wd_indrModel_CD);
                        Result = Result + (Lengh * refg_Coef);
                    }
                }
                //-- 室外機 標準接続追加冷媒量の算出
                double wd_OutDr_Refg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_dtOutrMS.Rows[0]["Lmt_PipeLength_a"].ToString());
                Result = Result + wd_OutDr_Refg;
                if (Result < 0)
                {
                    Result = 0;
                }

                // The clamped sum is divided by 1000 before conversion, e.g. 1500 becomes 1.5.
                Result = uc.CnvertKg2StdWeight(Result / 1000);
            }

            return Result;
        }
        #endregion

        #region 管サイズで係数
        /// <summary>
        /// 室内機の配管径に応じた追加冷媒量の係数を取得
        /// </summary>
        /// <param name="pd_INDR_ModelCD"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private double Get_Refrigent_Coeff(double pd_INDR_ModelCD)
        {


            // Reads Refg_Coeff from the same pipe-size lookup Disp_PipeDia uses, for the current
            // outdoor type, model and combination, and returns 0 when no row matches.
            // AllIndor_simulation runs again on each call, once per row from
            // Calc_AddRefrg_Simul_ML.
            double result = 0;
            NewVRF.Modure.DataAccessIF_Class DA = new NewVRF.Modure.DataAccessIF_Class();

            int wi_CombinationNo = AllIndor_simulation();

            int wi_OutDR_Type = 0;
            int wi_Outdr_Model = 0;
            DataTable dt2 = new DataTable();

            if (combType.SelectedItem != null)
            {
                wi_OutDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combType.SelectedItem)["ValueMember"].ToString());
            }
            if (combModel.SelectedItem != null)
            {
                wi_Outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString());
            }


            dt2 = DA.Get_M_PipeSize_DML(Utils._Series, wi_OutDR_Type, wi_Outdr_Model, wi_CombinationNo, pd_INDR_ModelCD);
            if (dt2.Rows.Count > 0)
            {
                result = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt2.Rows[0]["Refg_Coeff"].ToString());
            }
            return result;
        }
        #endregion

    }
}

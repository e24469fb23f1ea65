/*
 * Computes the actual cooling, sensible and heating capacity of the outdoor unit and of each
 * checked indoor slot on this form. It writes the outdoor totals into the shared row
 * Utils._dtRowOutdoor and shows the values in per-slot labels. Both simulation methods first get a
 * combination number from the sorted indoor model codes. They then call Get_Outdoor_Capa, which
 * stores the outdoor capacities in that shared row, read them back, and give each slot a share of
 * them, scaled by a pipe-length coefficient. Slot controls are found by name through
 * Controls.Find, with slot index i mapped to name suffixes such as i+1, 101+i and 201+i. Editing a
 * numeric input clears every computed value, so a simulation has to run again afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using NewVRF;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace VRF_ML
{
    public partial class ML_Outdoor_New_Form : System.Windows.Forms.Form
    {
        //-----Actual Capacity
        // 230のClac_SimCapaにて算出
        private int System_Simuration()
        {
            // Starts at the neutral factor 1 and is overwritten by each slot's cooling coefficient
            // as slots are computed.
            double pd_PC_coeff = (double)1;             // 配管長補正：Ⅰ型の場合、フロントエンド側から呼び出しに変更(2010/6/4)
            double pd_PH_coeff = (double)1;             // 配管長補正：Ⅲの場合、フロントエンド側から呼び出しに変更(2010/6/4)

            // The wait cursor is restored on both return paths below, including the early return
            // for an empty pattern table.
            Cursor.Current = Utils.WaitCursol(true);    // カーソルを砂時計に（2014/8/12）
            // Fresh arrays on every run, so no value from an earlier simulation survives; their
            // length matches the slot loop below.
            gd_Act_IndoorTC = new double[gi_MxIndooNos];    // 室内機実能力　冷房実能力(2013/10/6)
            gd_Act_IndoorSC = new double[gi_MxIndooNos];    // 室内機実能力　感熱実能力(2014/8/12)
            gd_Act_IndoorHC = new double[gi_MxIndooNos];    // 室内機実能力　暖房実能力(2013/10/6)

            // Sorting makes the list order independent of slot order. Example: codes 36, 18, 24
            // become 18, 24, 36, so a slot whose class label reads "36" later resolves to position
            // 3 and column TC_Capa_R3.
            List<decimal> g_List = get_simulating_Indr_ModelCD(true);                           // 室内機コードを取得
            g_List.Sort();

            String wstr_STD = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            String wstr_OutDR_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();   // Outdoorモデル
            // A copy of the list is passed. A result of 0 or less means no combination exists, and
            // every slot is then reset to "--".
            int w_int = Get_CombinationNo(new List<decimal>(g_List));
            if (w_int > 0)
            {   // -- 組み合わせが見つかった場合の処理 (2013/7/31 OutDR_Model→wstr_OutDR_Model)
                // Cooling (0) and heating (1) pattern numbers both come from the same table of
                // checked indoor slots. The cooling number selects the TC table and the heating
                // number selects the HC table below.
                DataTable w_ChkIDX = Get_Checked_Indoor4PatterNo();
                int wi_PatterNo1 = DA.Get_PatternNo_ML(0, wstr_OutDR_Model, w_ChkIDX);          // 室内機パターンに対する冷房能力パターンNOを取得
                int wi_PatterNo2 = DA.Get_PatternNo_ML(1, wstr_OutDR_Model, w_ChkIDX);          // 室内機パターンに対する暖房能力パターンNOを取得
                // Kind 0 makes Get_Outdoor_Capa write ActCapa_C, ActCapa_H and ActCapa_SC into the
                // shared row, so this call must come before the three reads below; its returned
                // condition array is not needed here.
                Get_Outdoor_Capa(0, w_int);

                double pd_fANC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
                double pd_fANH = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_H"].ToString());
                double pd_act_sc = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_SC"].ToString());      // 2014/3/7 実能力感熱入力項目追加

                // Only the first row of each table is read; it holds one capacity column per
                // pattern position, TC_Capa_R1, TC_Capa_R2 and so on.
                DataTable w_dtbl_T = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(wstr_OutDR_Model, w_int, wi_PatterNo1);
                DataTable w_dtbl_H = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(wstr_OutDR_Model, w_int, wi_PatterNo2);
                // Calc_Total_Capa returns -99 for a table with no rows, which the check below
                // catches.
                double w_F_TotalTCA = Calc_Total_Capa(0, w_dtbl_T);                             // 冷暖房の室内計算合算を行う
                double w_F_TotalHCA = Calc_Total_Capa(1, w_dtbl_H);

                // With either table empty, the method stops here. It returns the positive
                // combination number, while every slot keeps the zeros of the new arrays and the
                // labels are not touched.
                if (w_F_TotalTCA < 0 || w_F_TotalHCA < 0)
                {
                    Cursor.Current = Utils.WaitCursol(false);   //カーソルを戻す（2014/8/12）
                    return w_int;
                }

                // Each slot is zeroed first, so unchecked slots and slots whose class is not in
                // the list end with 0 stored.
                for (int i = 0; i < gi_MxIndooNos; i++)
                {
                    this.gd_Act_IndoorTC[i] = 0.0;   // 冷房実能力項目の値(2013/10/6)
                    this.gd_Act_IndoorSC[i] = 0.0;   // 感熱実能力項目の値(2014/8/12)
                    this.gd_Act_IndoorHC[i] = 0.0;   // 暖房実能力項目の値(2013/10/6)
                    if (chkBox(i + 1).Checked == true)
                    {
                        double d_Total = 0, pd_OUT_H = 0, pd_OUT_S = 0;   //室外機冷暖房能力(2013/10/6)
                        // The 1-based position of this slot's class in the sorted list. A result
                        // of 0 means no match, and the slot then keeps zero without its labels
                        // being updated.
                        int wiIndex = get_whatListOrder(g_List, Label_BTUClass(200 + 1 + i).Text);
                        if (wiIndex > 0)
                        {
                            // ------ Cooling
                            string w_rstr = "TC_Capa_R" + wiIndex.ToString();            // 室内機パターンn.の冷房能力(2014/3/7 SM-ML対応)
                            // Parsed through Cnvrt_Double from the cell's text, so the column name
                            // built above must exist in the table.
                            double d1 = STC_GLB.Cnvrt_Double(w_dtbl_T.Rows[0][w_rstr].ToString());
                            if (w_F_TotalTCA != 0)
                            {
                                // The outdoor capacity is split by the slot's share of the pattern
                                // total. Example: outdoor cooling 10.0, slot column 2.5, total 5.0
                                // gives 5.0. Sensible capacity uses the same cooling share, and a
                                // zero total leaves both at 0.
                                d_Total = pd_fANC * d1 / w_F_TotalTCA;        // 室外機冷暖房能力配分(冷房SC能力とも)
                                pd_OUT_S = pd_act_sc * d1 / w_F_TotalTCA;    // 感熱能力
                            }

                            // ------ Heating
                            w_rstr = "HC_Capa_R" + wiIndex.ToString();
                            // Heating uses the same list position, but looks it up in the heating
                            // pattern table.
                            d1 = STC_GLB.Cnvrt_Double(w_dtbl_H.Rows[0][w_rstr].ToString());
                            if (w_F_TotalHCA != 0)
                                pd_OUT_H = pd_fANH * d1 / w_F_TotalHCA;

                            // 冷房、暖房に対して長さ係数を計算する
                            double coeff_C = 0; double coeff_H = 0;
                            // Kind 0 asks for the cooling coefficient of slot i; the heating
                            // coefficient is fetched separately below with Kind 1.
                            coeff_C = Get_PipeLength_Coeff(0, i, wstr_OutDR_Model);

                            d_Total = d_Total * coeff_C;      // 冷房能力配管補正
                            pd_OUT_S = pd_OUT_S * coeff_C;    // 感熱能力配管補正
                            // After the loop, this holds the coefficient of the last computed
                            // slot; it is only written to the shared row in the flag 2 or 3 branch
                            // below.
                            pd_PC_coeff = coeff_C;

                            coeff_H = Get_PipeLength_Coeff(1, i, wstr_OutDR_Model);

                            pd_OUT_H = pd_OUT_H * coeff_H;    // 暖房能力配管補正
                            pd_PH_coeff = coeff_H;

                            // Applied after the pipe correction, so for flags 3, 5 and 6 both the
                            // stored array and the heating label end up showing 0.
                            if (gi_SmMLFlag == 3 || gi_SmMLFlag == 5 || gi_SmMLFlag == 6)
                            {
                                pd_OUT_H = 0.0;  // 冷房専用
                            }

                            // データベースに格納したデータを室内機の冷房暖房に表示。実能力テーブルに保存(2013/10/06)
                            gd_Act_IndoorTC[i] = d_Total;           // 冷房実能力項目保存
                            // The arrays keep the unconverted values, while the labels show them
                            // converted through uc.CnvertActCapacity.
                            gd_Act_IndoorSC[i] = pd_OUT_S;          // 感熱実能力項目保存
                            gd_Act_IndoorHC[i] = pd_OUT_H;          // 暖房実能力項目保存
                            // Label names are lbl_TC_, lbl_SC_ and lbl_HC_ followed by 101 + i, so
                            // slot 0 maps to lbl_TC_101.
                            Label_IndrTC(100 + 1 + i).Text = uc.CnvertActCapacity(d_Total).ToString();  // 冷房実能力表示
                            Label_IndrSC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_S).ToString(); // 感神実能力表示(2014/8/12)
                            Label_IndrHC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_H).ToString(); // 暖房実能力表示

                            // 保存用(2014/8/12感熱追加分)
                            if ((gi_SmMLFlag == 2 || gi_SmMLFlag == 3) && i == 0)
                            {
                                // This overwrites the raw value read into pd_fANC earlier. Later
                                // slots in this same run still use the unscaled local copy.
                                Utils._dtRowOutdoor["ActCapa_C"] = pd_fANC * coeff_C;
                                Utils._dtRowOutdoor["ActCapa_H"] = pd_fANH * coeff_H;
                                Utils._dtRowOutdoor["ActCapa_SC"] = pd_act_sc * coeff_C;
                                Utils._dtRowOutdoor["xActCapa_C"] = uc.CnvertActCapacity(pd_fANC * coeff_C);
                                Utils._dtRowOutdoor["xActCapa_H"] = uc.CnvertActCapacity(pd_fANH * coeff_H);
                                // 部品別性能でコンボボックスに接続している室内機がある時、配管長補正係数を使用して計算する。(2013/8/31)
                                Utils._dtRowOutdoor["PC_Coeff"] = pd_PC_coeff;
                                Utils._dtRowOutdoor["PH_Coeff"] = pd_PH_coeff;

                                lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
                                lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();
                            }
                        }
                    }
                    else
                    {
                        // An unchecked slot shows "--", and outside flags 2 and 3 its input
                        // controls are re-enabled.
                        reset_SimCapa(i);
                    }
                }
                // Runs only when a combination was found; the no-combination branch clears the
                // slots instead.
                DispActualOutdoorData();    // 実能力をフォームに表示
            }
            else
            {
                // -- 組み合わせが見つからない場合の処理
                reset_AllSimCapa();
            }
            Cursor.Current = Utils.WaitCursol(false);
            return w_int;
        }

        /// <summary>
        /// First gives each selected slot its own capacity from a per-model lookup, corrected by
        /// Get_THCoeff_MLPz, and adds these up. Then it compares cooling and heating separately
        /// with the outdoor capacity. If the outdoor value is negative or at least the indoor sum,
        /// the indoor sum becomes the outdoor value. Otherwise the outdoor value is split across
        /// slots by pattern share, as in System_Simuration. pi_KindCapa 2 passes the combination
        /// number to Get_Outdoor_Capa; any other value passes w_iIndoorSum with Kind 1.
        /// </summary>
        private int System_Simuration_56Room(int pi_KindCapa = 0)
        {
            double pd_PC_coeff = (double)1;             // 配管長補正：Ⅰ型の場合、フロントエンド側から呼び出しに変更(2010/6/4)
            double pd_PH_coeff = (double)1;             // 配管長補正：Ⅲの場合、フロントエンド側から呼び出しに変更(2010/6/4)

            Cursor.Current = Utils.WaitCursol(true);    // カーソルを砂時計に（2014/8/12）
            gd_Act_IndoorTC = new double[gi_MxIndooNos];    // 室内機実能力　冷房実能力(2013/10/6)
            gd_Act_IndoorSC = new double[gi_MxIndooNos];    // 室内機実能力　感熱実能力(2014/8/12)
            gd_Act_IndoorHC = new double[gi_MxIndooNos];    // 室内機実能力　暖房実能力(2013/10/6)

            List<decimal> g_List = get_simulating_Indr_ModelCD(true);                           // 室内機コードを取得
            g_List.Sort();

            ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            String wstr_OutDR_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();   // Outdoorモデル
            int w_int = Get_CombinationNo(new List<decimal>(g_List));
            // Unlike System_Simuration, the pattern numbers are looked up before the combination
            // check, so they are fetched even when no combination is found.
            DataTable w_ChkIDX = Get_Checked_Indoor4PatterNo();
            int wi_PatterNo1 = DA.Get_PatternNo_ML(0, wstr_OutDR_Model, w_ChkIDX);          // 室内機パターンに対する冷房能力パターンNOを取得
            int wi_PatterNo2 = DA.Get_PatternNo_ML(1, wstr_OutDR_Model, w_ChkIDX);          // 室内機パターンに対する暖房能力パターンNOを取得

            if (w_int > 0)
            {   // -- 組み合わせが見つかった場合の処理 (2013/7/31 OutDR_Model→wstr_OutDR_Model)
                // Each code in g_List is parsed as an int and added to the total. Example: codes
                // 18 and 24 give 42. With pi_KindCapa other than 2, this sum is what
                // Get_Outdoor_Capa receives in place of the combination number.
                int w_iIndoorSum = 0;
                foreach (Decimal dix in g_List)
                {
                    // 室内機台数を計算する
                    w_iIndoorSum += NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dix.ToString());
                }

                // Holds the four conditions Get_Outdoor_Capa returns: cooling outdoor temperature,
                // cooling indoor wet bulb, heating outdoor temperature and heating indoor
                // temperature. They feed the per-model lookups below.
                double[] w_KantenDaisu;
                if (pi_KindCapa == 2)
                {
                    w_KantenDaisu = Get_Outdoor_Capa(pi_KindCapa, w_int);
                }
                else
                {
                    w_KantenDaisu = Get_Outdoor_Capa(1, w_iIndoorSum);

                }
                // Read after Get_Outdoor_Capa has written them. They are compared with the indoor
                // sums and reused as the amount to split in the redistribution branches.
                double pd_fANC = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_C"].ToString());
                double pd_fANH = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_H"].ToString());
                double pd_act_sc = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActCapa_SC"].ToString());      // 2014/3/7 実能力感熱入力項目追加

                // Running totals of the corrected per-slot capacities, built in the first loop.
                double sum_idr_cooling = 0.0;
                double sum_idr_sc = 0.0;
                double sum_idr_heating = 0.0;

                for (int i = 0; i < gi_MxIndooNos; i++)
                {
                    // 室内機の機種によって異なるパタンに変わるので配列0で初期化する
                    this.gd_Act_IndoorTC[i] = 0.0;   // 冷房実能力項目の値(2013/10/6)
                    this.gd_Act_IndoorSC[i] = 0.0;   // 感熱実能力項目の値(2014/8/12)
                    this.gd_Act_IndoorHC[i] = 0.0;   // 暖房実能力項目の値(2013/10/6)

                    if (chkBox(i + 1).Checked == true)
                    {
                        double d_Total = 0;
                        double pd_OUT_H = 0;
                        double pd_OUT_S = 0;   //室内機冷暖房能力(2013/10/6)

                        // 室内機のコンボボックスで選択されているモデルコードから情報を取得する。
                        System.Windows.Forms.ComboBox indrModelCombo = IndrModelcombBox(i + 1);
                        // A checked slot with no model selected keeps zero, adds nothing to the
                        // sums and leaves its labels unchanged.
                        if (indrModelCombo.SelectedItem != null )
                        {
                            // 接続室内機の実能量を取得
                            string w_iIndoorModel = ((DataRowView)indrModelCombo.SelectedItem)["ValueMember"].ToString();

                            // The cooling lookup fills both total and sensible capacity through
                            // out parameters, using the cooling conditions at indexes 0 and 1; the
                            // heating lookup uses indexes 2 and 3.
                            STC_GLB.mgo_Dba.Get_IndoorCoolingActCapacity_MCML(wstr_OutDR_Model, w_iIndoorModel, w_KantenDaisu[0], w_KantenDaisu[1], out d_Total, out pd_OUT_S);           // 室内実能力
                            STC_GLB.mgo_Dba.Get_IndoorHeatingActCapacity_MCML(wstr_OutDR_Model, w_iIndoorModel, w_KantenDaisu[2], w_KantenDaisu[3], out pd_OUT_H);           // 室内実能力
                            
                            // Here heating is zeroed before the pipe correction; multiplying zero
                            // leaves it zero, so the result matches the later order.
                            if (gi_SmMLFlag == 3 || gi_SmMLFlag == 5 || gi_SmMLFlag == 6)
                            {
                                pd_OUT_H = 0.0;  // 冷房専用
                            }

                            // Element 0 scales cooling and sensible capacity, and element 1 scales
                            // heating.
                            double[] d_pipe_coeff = DA.Get_THCoeff_MLPz(Utils._Series, w_iIndoorModel, gi_connectNos, pi_KindCapa);

                            d_Total = d_Total * d_pipe_coeff[0];        // 冷房能力配管補正
                            pd_OUT_S = pd_OUT_S * d_pipe_coeff[0];
                            pd_OUT_H = pd_OUT_H * d_pipe_coeff[1];

                            // データベースに格納したデータを室内機の冷房暖房に表示。実能力テーブルに保存(2013/10/06)
                            gd_Act_IndoorTC[i] = d_Total;           // 冷房実能力項目保存
                            gd_Act_IndoorSC[i] = pd_OUT_S;          // 感熱実能力項目保存
                            gd_Act_IndoorHC[i] = pd_OUT_H;          // 暖房実能力項目保存
                            Label_IndrTC(100 + 1 + i).Text = uc.CnvertActCapacity(d_Total).ToString();  // 冷房実能力表示
                            Label_IndrSC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_S).ToString(); // 感神実能力表示(2014/8/12)
                            Label_IndrHC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_H).ToString(); // 暖房実能力表示

                            // These sums decide below whether the indoor side or the outdoor side
                            // sets the outdoor actual capacity.
                            sum_idr_cooling += d_Total;
                            sum_idr_sc += pd_OUT_S;
                            sum_idr_heating += pd_OUT_H;
                        }
                    }
                    else
                    {
                        reset_SimCapa(i);
                    }

               }
                // 室外機の実能力の計算
                bool canused = true;       // 台数が少なすぎる場合には、組み合わせで求めた値を使用する
                // Example: outdoor cooling 10 and indoor sum 8 give canused false, so the outdoor
                // row takes 8 and the per-slot values from the first loop stay. Outdoor 10 and
                // indoor sum 12 give canused true, so the 10 is split across slots by pattern
                // share.
                if( pd_fANC < (double)0 )
                {
                    // catalogの冷房能力を取っていない場合のアレルギー防止
                    canused = false;
                }
                else if (pd_fANC >= sum_idr_cooling ) 
                { 
                    canused = false; 
                }

                if (canused==false)
                {
                    // The outdoor cooling and sensible values are replaced by the indoor sums; the
                    // display string is converted through uc.CnvertActCapacity.
                    Utils._dtRowOutdoor["ActCapa_C"] = sum_idr_cooling;
                    Utils._dtRowOutdoor["ActCapa_SC"] = sum_idr_sc;
                    Utils._dtRowOutdoor["xActCapa_C"] = uc.CnvertActCapacity(sum_idr_cooling);
                }
                else
                {
                    sum_idr_cooling = 0.0;
                    // If this table has no rows, both sums stay 0 and 0 is stored as the outdoor
                    // cooling capacity.
                    DataTable w_dtbl_T = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(wstr_OutDR_Model, w_int, wi_PatterNo1);

                    if (w_dtbl_T.Rows.Count > 0)
                    {
                        sum_idr_cooling = 0.0;   // 室内機TC容量
                        sum_idr_sc = 0.0;        // 感熱能力

                        // This total covers every pattern column, checked or not, and divides each
                        // slot's share below.
                        double w_F_TotalTCA = Calc_Total_Capa(0, w_dtbl_T);                             // 冷暖房の室内計算合算を行う

                        for (int i = 0; i < gi_MxIndooNos; i++)
                        {
                            if (chkBox(i + 1).Checked == true)
                            {
                                double[] pipe_coeff = new[] { 1.0, 1.0 };
                                System.Windows.Forms.ComboBox indrModelCombo = IndrModelcombBox(i + 1);
                                if (indrModelCombo.SelectedItem != null)
                                {
                                    // 接続室内機の実能量を取得
                                    string w_iIndoorModel = ((DataRowView)indrModelCombo.SelectedItem)["ValueMember"].ToString();
                                    pipe_coeff = DA.Get_THCoeff_MLPz(Utils._Series, w_iIndoorModel, gi_connectNos, pi_KindCapa);
                                }

                                double d_Total = 0.0;
                                double pd_OUT_S = 0.0;
                                string w_rstr = string.Empty;

                                int wiIndex = get_whatListOrder(g_List, Label_BTUClass(200 + 1 + i).Text);
                                if (wiIndex > 0)
                                {
                                    // ------ Cooling
                                    w_rstr = "TC_Capa_R" + wiIndex.ToString();            // 室内機パターンn.の冷房能力
                                    double d1 = STC_GLB.Cnvrt_Double(w_dtbl_T.Rows[0][w_rstr].ToString());

                                    if (w_F_TotalTCA != 0)
                                    {
                                        d_Total = pd_fANC * d1 / w_F_TotalTCA;        // 室外機冷暖房能力配分(2013/7/28修正 Total→w_F_TotalTCA)
                                        // Keeps the sensible-to-total ratio from the first loop.
                                        // Example: first-loop values TC 4.0 and SC 3.0 with a new
                                        // total of 5.0 give SC 3.75. This must come before the
                                        // array is overwritten below, and a slot whose first-loop
                                        // total was 0 gets 0.
                                        if (gd_Act_IndoorTC[i] != 0)
                                        {
                                            pd_OUT_S = gd_Act_IndoorSC[i] * d_Total / gd_Act_IndoorTC[i];    // 2014/3/7 SM-ML参照式
                                        }
                                    }

                                    // 室内機パターンnの接続管長さ係数を求める
                                    double coeff_C = Get_PipeLength_Coeff(0, i, wstr_OutDR_Model);

                                    d_Total = d_Total * coeff_C;        // 冷房能力配管補正
                                    pd_OUT_S = pd_OUT_S * coeff_C;
                                    pd_PC_coeff = coeff_C;

                                    // データベースに格納したデータを室内機の冷房暖房に表示。実能力テーブルに保存(2013/10/06)
                                    gd_Act_IndoorTC[i] = d_Total;           // 冷房実能力項目保存
                                    gd_Act_IndoorSC[i] = pd_OUT_S;          // 感熱実能力項目保存
                                    Label_IndrTC(100 + 1 + i).Text = uc.CnvertActCapacity(d_Total).ToString();  // 冷房実能力表示
                                    Label_IndrSC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_S).ToString(); // 感神実能力表示(2014/8/12)

                                    // The sums are rebuilt from the redistributed values and
                                    // stored as the outdoor cooling and sensible capacity.
                                    sum_idr_cooling += d_Total;
                                    sum_idr_sc += pd_OUT_S;
                                }
                            }
                        }
                    }
                    // 保存用(2014/8/12感熱追加分)
                    Utils._dtRowOutdoor["ActCapa_C"] = sum_idr_cooling;
                    Utils._dtRowOutdoor["ActCapa_SC"] = sum_idr_sc;
                    Utils._dtRowOutdoor["xActCapa_C"] = uc.CnvertActCapacity(sum_idr_cooling);

                }

                // Heating is decided separately, so cooling and heating can take different
                // branches in the same run.
                canused = true;
                // 暖房能力の計算
                if (pd_fANH < (double)0)
                {
                    // catalogの暖房能力を取っていない場合のアレルギー防止
                    canused = false;
                }
                else if (pd_fANH >= sum_idr_heating)
                {
                    canused = false;
                }

                if (canused == false)
                {
                    Utils._dtRowOutdoor["ActCapa_H"] = sum_idr_heating;
                    Utils._dtRowOutdoor["xActCapa_H"] = uc.CnvertActCapacity(sum_idr_heating);

                }
                else
                {
                    sum_idr_heating = 0.0;

                    // Uses the heating pattern number; if the table has no rows, the outdoor
                    // heating capacity is stored as 0.
                    DataTable w_dtbl_H = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(wstr_OutDR_Model, w_int, wi_PatterNo2);

                    if (w_dtbl_H.Rows.Count > 0)
                    {
                        sum_idr_heating = 0.0;
                        double w_F_TotalHCA = Calc_Total_Capa(1, w_dtbl_H);

                        for (int i = 0; i < gi_MxIndooNos; i++)
                        {
                            if (chkBox(i + 1).Checked == true)
                            {
                                double pd_OUT_H = 0;
                                int wiIndex = get_whatListOrder(g_List, Label_BTUClass(200 + 1 + i).Text);
                                if (wiIndex > 0)
                                {
                                    // ------ Heating
                                    string w_rstr = "HC_Capa_R" + wiIndex.ToString();
                                    double d1 = STC_GLB.Cnvrt_Double(w_dtbl_H.Rows[0][w_rstr].ToString());

                                    // The same share split as for cooling, guarded so that a zero
                                    // total leaves this slot at 0.
                                    if (w_F_TotalHCA != 0)
                                        pd_OUT_H = pd_fANH * d1 / w_F_TotalHCA;

                                    // 室内機情報の取得
                                    double[] pipe_coeff = new[] { 1.0, 1.0 };

                                    System.Windows.Forms.ComboBox indrModelCombo = IndrModelcombBox(i + 1);

                                    if (indrModelCombo.SelectedItem != null)
                                    {
                                        // 接続室内機の実能量を取得
                                        string w_iIndoorModel = ((DataRowView)indrModelCombo.SelectedItem)["ValueMember"].ToString();

                                        pipe_coeff = DA.Get_THCoeff_MLPz(Utils._Series, w_iIndoorModel, gi_connectNos, pi_KindCapa);
                                    }



                                    // 室内機パターンnの接続管長さ係数を求める
                                    double coeff_H = Get_PipeLength_Coeff(1, i, wstr_OutDR_Model);

                                    pd_OUT_H = pd_OUT_H * coeff_H;        // 暖房能力配管補正
                                    // For flags 3, 5 and 6, the value is zeroed after the
                                    // correction, so both the array and the label show 0.
                                    if (gi_SmMLFlag == 3 || gi_SmMLFlag == 5 || gi_SmMLFlag == 6)
                                    {
                                        pd_OUT_H = 0.0;  // 冷房専用
                                    }

                                    // Slots without a matching list position keep the heating
                                    // value from the first loop.
                                    gd_Act_IndoorHC[i] = pd_OUT_H;          // 暖房実能力項目保存
                                    pd_PH_coeff = coeff_H;

                                    Label_IndrHC(100 + 1 + i).Text = uc.CnvertActCapacity(pd_OUT_H).ToString(); // 暖房実能力表示

                                    sum_idr_heating += pd_OUT_H;
                                }
                            }
                        }
                    }

                    // xActCapa_H holds the converted display form of the same sum.
                    Utils._dtRowOutdoor["ActCapa_H"] = sum_idr_heating;
                    Utils._dtRowOutdoor["xActCapa_H"] = uc.CnvertActCapacity(sum_idr_heating);

                    // 部品別性能でコンボボックスに接続している室内機がある時、配管長補正係数を使用して計算する。(2013/8/31)
                    Utils._dtRowOutdoor["PC_Coeff"] = pd_PC_coeff;
                    Utils._dtRowOutdoor["PH_Coeff"] = pd_PH_coeff;
                }

                // Shows the outdoor values from the shared row on the form.
                DispActualOutdoorData();    // 実能力をフォームに表示
            }
            else
            {
                // -- 組み合わせが見つからない場合の処理
                reset_AllSimCapa();
            }
            // The cursor is restored on both the found and not-found paths.
            Cursor.Current = Utils.WaitCursol(false);

            return w_int;
        }


        // 配管補正係数を求める
        private double Get_PipeLength_Coeff(int pi_Kind, int pi_idx, string ps_OutDR_Model)
        {
            // Whatever the database call puts in the out parameter is returned; it starts at 0.
            double retd = 0.0;

            double d_PLength_C = (double)1;
            // Radio buttons are numbered 3 + 3 × slot, so slot 0 uses radioButton3 and slot 1 uses
            // radioButton6. When that radio is checked, the connecting length is treated as
            // negative.
            if (RadioButton(3 + (pi_idx * 3)).Checked == true)
            {
                d_PLength_C = (double)(-1);        // 落差方向通常側
            }
            // 画面表示と倍率をオフセット整合
            int wiOffset = 0;
            // Slots 5 and above skip one textbox number. Example: slot 4 reads nmTextBox15 and
            // nmTextBox14, while slot 5 reads nmTextBox18 and nmTextBox17.
            if (pi_idx > 4)
                wiOffset = 1;
            // Outdoorとの間の連絡配管の長さ
            double d_PS_Length_A = uc.CnvertStdLemgth(NumericTextBox(7 + (pi_idx * 2) + wiOffset).Text);

            // TotalPipingLength
            double d_TtlPPLength = uc.CnvertStdLemgth(NumericTextBox(6 + (pi_idx * 2) + wiOffset).Text);
            // For flags 2 and 3, the total pipe length comes from gd_TtlPPLength rather than from
            // the slot's textbox.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                d_TtlPPLength = gd_TtlPPLength;
            }
            // The signed length is the value passed to the coefficient lookup, together with the
            // total length.
            double d_PPLength = d_PLength_C * d_PS_Length_A;
            if (pi_Kind == 0)
            {   // 冷房
                // "C" selects the cooling coefficient and "H" selects heating; the slot's class
                // label text identifies the indoor class.
                STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(Utils._Series, ps_OutDR_Model, Label_BTUClass(200 + 1 + pi_idx).Text, "C", d_PPLength, d_TtlPPLength, out retd);
            }
            else
            {   // 暖房(2011/8/24 Bugfix)
                STC_GLB.mgo_Dba.Get_PLengthCoeff_ML(Utils._Series, ps_OutDR_Model, Label_BTUClass(200 + 1 + pi_idx).Text, "H", d_PPLength, d_TtlPPLength, out retd);
            }

            return retd;
        }

                        // --- 室内機の冷房暖房の計算合算の処理(2013/10/6)
        private double Calc_Total_Capa(int Kind, DataTable wdt_Indoor_THCCapa)
        {
            // -99 marks a table with no rows, and callers treat a negative total as "no data".
            double w_Total = -99.0;
            if (wdt_Indoor_THCCapa.Rows.Count > 0)
            {
                w_Total = 0.0;
                // Adds columns R1 to R(gi_MxIndooNos) of the first row whatever the checkboxes
                // say. Example: columns 2.5, 2.5 and 0 give 5.0.
                for (int i = 0; i < gi_MxIndooNos; i++)
                {
                    string w_rstr = "TC_Capa_R";
                    if (Kind == 1)
                        w_rstr = "HC_Capa_R";
                    w_rstr = w_rstr + (i + 1).ToString();
                    w_Total = w_Total + STC_GLB.Cnvrt_Double(wdt_Indoor_THCCapa.Rows[0][w_rstr].ToString());        // 室内機冷暖房能力配分
                }
            }
            return w_Total;
        }

        private int Get_CombinationNo(List<decimal> pd_List)
        {
            // One entry per slot, filled either from the sorted code list or from each slot's
            // model combo, and then passed to the combination lookup.
            decimal[] d = new decimal[gi_MxIndooNos];        // 最大N台の室内機能力

            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
                {
                    // With flags 2 or 3 and V3 flag 10, each slot's entry is its selected model
                    // value parsed as an int, or 0 when nothing is selected; the list is not used.
                    if (gi_V3Flag == 10)
                    {
                        //---------------------------
                        // SM-MLでV3室外機の場合は、室内機で実能力を直接選択するので、別カウントとする
                        //---------------------------
                        System.Windows.Forms.ComboBox indrModelCombo = IndrModelcombBox(i + 1);
                        if (indrModelCombo.SelectedItem != null)
                        {
                            string wstr_Indr_Model = ((DataRowView)indrModelCombo.SelectedItem)["ValueMember"].ToString();
                            int wi_Indr_Model = STC_GLB.Cnvrt_int(0, wstr_Indr_Model);
                             
                            d[i] = (decimal)wi_Indr_Model;
                        }
                        else
                        {
                            d[i] = 0;
                        }
                        continue;
                    }
                }

                // The sorted list is padded with zeros. Example: list 18, 36 with four slots gives
                // 18, 36, 0, 0.
                if (i < pd_List.Count)
                {
                    d[i] = pd_List[i];
                }
                else
                {
                    d[i] = 0;
                }
            }

            ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
            String wstr_OutDR_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();   // Outdoorモデル
            int w_int = 0;
            // For flags 2 or 3 without V3 flag 10, there is no lookup. The first indoor combo's
            // selected value is taken directly as the combination number, or 0 when it has no
            // selection.
            if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
            {
                if (gi_V3Flag == 10)
                {
                    w_int = STC_GLB.mgo_Dba.get_ML_CombinationNo(wstr_OutDR_Model, d);
                }
                else
                {
                    if (IndrModelcombBox(1).SelectedItem != null)
                    {
                        w_int = STC_GLB.Cnvrt_int(0,((DataRowView)IndrModelcombBox(1).SelectedItem)["ValueMember"].ToString());
                    }
                }
            }
            else
            {
                w_int = STC_GLB.mgo_Dba.get_ML_CombinationNo(wstr_OutDR_Model, d);      // Add Bug 2009.05.25 4個対応
            }
            return w_int;
        }

        private int Get_ConbinationNo()
        {
            int w_int = 0;
            List<decimal> g_List = get_simulating_Indr_ModelCD(true);       // 室内機コードを取得
            // An empty code list returns 0 without querying, which callers treat as no
            // combination.
            if (g_List.Count > 0)
            {
                g_List.Sort();
                w_int = Get_CombinationNo(new List<decimal>(g_List));
            }
            return w_int;
        }

        // Outdoor Capacityの取得(2013/3/18 GetdtRowOutdoor)
        private double[] Get_Outdoor_Capa(int Kind, int pi_combiNo)
        {
            // Returns cooling outdoor temperature, cooling indoor wet bulb, heating outdoor
            // temperature and heating indoor temperature, in that order. It also writes all six
            // capacity fields of the shared row and updates the two outdoor labels.
            double[] rtn_arr = new double[4];

            String wstr_OutDR_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();   // Outdoorモデル
            // Cooling Cap
            double d_TC_OT = uc.CnvertStdTemperature(NumericTextBox(1).Text);           // 冷房外気温度
            double pd_T_WB = 0.0;
            double d_TC_IN_DB = 0.0;
            // Boxes 3 and 4 give both a wet bulb and a dry bulb; only the wet bulb is used for the
            // cooling lookups.
            uc.CnvertStdIndrCondition(NumericTextBox(3).Text, NumericTextBox(4).Text, out pd_T_WB, out d_TC_IN_DB);        // Condition uc.CnvertStdTemperature
            double d_TC_IN_WB = pd_T_WB;

            rtn_arr[0] = d_TC_OT;
            rtn_arr[1] = d_TC_IN_WB;

            int OutdoorKantenMCNo = 0;

            // A nonzero number is only taken when combMCA has items, is visible, and the flag is
            // 6.
            if (0 < combMCA.Items.Count && combMCA.Visible == true)
            {
                if(gi_SmMLFlag == 6 )
                {
                    OutdoorKantenMCNo = STC_GLB.Cnvrt_int(0, ((DataRowView)combMCA.SelectedItem)["ValueMember"].ToString());
                }
            }

            // The number is added in tens to Kind. Example: Kind 1 with number 2 sends 21. The
            // second argument picks the value: 0 for cooling, 2 for sensible and 1 for heating.
            // The heating call below sends Kind without the tens offset.
            double pd_TC = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind + (OutdoorKantenMCNo * 10),0, wstr_OutDR_Model, pi_combiNo, d_TC_OT, d_TC_IN_WB);

            // 感熱能力追加(2014/3/7)==========
            double pd_SC = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind + (OutdoorKantenMCNo * 10), 2, wstr_OutDR_Model, pi_combiNo, d_TC_OT, d_TC_IN_WB);

            //=================================

            // Heating Cap
            d_TC_OT = uc.CnvertStdTemperature(NumericTextBox(2).Text);       // 暖房外気温度
            d_TC_IN_WB = uc.CnvertStdTemperature(NumericTextBox(5).Text);        // indr_DB

            rtn_arr[2] = d_TC_OT;
            rtn_arr[3] = d_TC_IN_WB;
            double pd_HC = STC_GLB.mgo_Dba.get_Outdoor_TCHCCapa_ML(Kind, 1, wstr_OutDR_Model, pi_combiNo, d_TC_OT, d_TC_IN_WB);

            // Results below -990 are treated as not found and stored as 0.
            if (pd_TC < -990) pd_TC = 0;
            if (pd_HC < -990) pd_HC = 0;
            if (pd_SC < -990) pd_SC = 0;

            Utils._dtRowOutdoor["ActCapa_C"] = pd_TC;
            Utils._dtRowOutdoor["ActCapa_H"] = pd_HC;
            Utils._dtRowOutdoor["ActCapa_SC"] = pd_SC;
            Utils._dtRowOutdoor["xActCapa_C"] = uc.CnvertActCapacity(pd_TC);
            Utils._dtRowOutdoor["xActCapa_H"] = uc.CnvertActCapacity(pd_HC);
            Utils._dtRowOutdoor["xActCapa_SC"] = uc.CnvertActCapacity(pd_SC);
            // Only the cooling and heating outdoor labels are refreshed here; the sensible display
            // string is stored but not shown.
            lbl_ACapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString();
            lbl_ACapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString();


            return rtn_arr;
        }

       
        // 部品別性能でシミュレーション実行時にクリア(2013/8/31)
        private void reset_AllSimCapa()
        {
            // Clears every slot through reset_SimCapa, with the same per-slot enabling rules.
            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                reset_SimCapa(i);
            }
        }
        // 単位でクリア(2013/8/31)
        private void reset_SimCapa(int pi)
        {
            // The per-slot labels show "--" to mark that no simulated value is current.
            Label_IndrTC(100 + 1 + pi).Text = "--";
            Label_IndrSC(100 + 1 + pi).Text = "--";
            Label_IndrHC(100 + 1 + pi).Text = "--";

            // 【SM-ML】は出力パターンがなく、室内機がコンボ選択のため以下は実行しない
            if (gi_SmMLFlag != 2 && gi_SmMLFlag != 3)
            {
                // 【ML-ML】、【SM-MC-ML】はその他の機能はリリブしない
                if (gi_SmMLFlag == 4)
                {
                    // Outside flags 2 and 3, the checkbox is disabled for flag 4 and enabled for
                    // every other flag.
                    chkBox(pi + 1).Enabled = false;
                }
                else
                {
                    chkBox(pi + 1).Enabled = true;
                }

                // groupBox numbers start at 6 for slot 0.
                Grbox(pi + 6).Enabled = true;
                    // 室内機化スタムの量表示のリブロック(2014/8/12感熱能力物件依存)=======
                int wiOffset = 0;
                if (pi > 4)
                    wiOffset = 1;
                // Radio pi × 3 + 2 decides whether the slot's height textbox is editable. The
                // textbox number follows the same 7 + 2 × slot + offset mapping as in
                // Get_PipeLength_Coeff.
                if (RadioButton(pi * 3 + 2).Checked == true)
                {
                    NumericTextBox(7 + (pi * 2) + wiOffset).Enabled = false;
                }
                else
                {
                    NumericTextBox(7 + (pi * 2) + wiOffset).Enabled = true;
                }
                IndrTypecombBox(pi + 1).Enabled = true;
                IndrModelcombBox(pi + 1).Enabled = true;
            }
        }

        private int get_whatListOrder(List<decimal> pd_List, string ps_val)
        {
            // Returns the 1-based position of the first element whose text equals ps_val, or 0
            // when none does. Duplicate codes therefore all map to the first position. The match
            // is by exact text, so a decimal that prints with trailing zeros does not match a
            // label without them.
            int w_ret = 0;
            for (int i = 0; i < pd_List.Count; i++)
            {
                if (pd_List[i].ToString() == ps_val)
                {
                    w_ret = i + 1;
                    break;
                }
            }
            return w_ret;
        }

        // コントロール取得--------------
        Label LalObj(int index)
        {
            // Find returns an empty array when no control has that name, so the indexer throws.
            // The catch turns that, or a failed cast, into null.
            try
            {
                return (Label)this.Controls.Find(string.Format("label{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_Capa(int index)
        {
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_class_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_Dia(int index)
        {
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_dia{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_BTUClass(int index)
        {
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_btu{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_IndrTC(int index)
        {
            // 室内実能力冷房表示
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_TC_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_IndrHC(int index)
        {
            // 室内実能力暖房表示
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_HC_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        Label Label_IndrSC(int index)
        {
            // 室内実能力感熱表示(2014/8/12)
            try
            {
                return (Label)this.Controls.Find(string.Format("lbl_SC_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        UnitLabel UnitLabel(int index)
        {
            try
            {
                return (UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        UnitLabel UnitLabel_lng(int index)
        {
            try
            {
                return (UnitLabel)this.Controls.Find(string.Format("ulb_lng_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }

        UnitLabel UnitLabel_Hi(int index)
        {
            try
            {
                return (UnitLabel)this.Controls.Find(string.Format("ulb_hi_{0}", index), true)[0];
            }
            catch
            {
                return null;
            }
        }


        // コントロール取得--------------
        private NmTextBox NumericTextBox(int index)
        {
            // There is no catch in these finders, so a missing control throws to the caller
            // instead of returning null.
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        private RadioButton RadioButton(int index)
        {
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }
        private GroupBox Grbox(int index)
        {
            return (GroupBox)this.Controls.Find(string.Format("groupBox{0}", index), true)[0];
        }
        private ComboBox IndrTypecombBox(int index)
        {
            return (ComboBox)this.Controls.Find(string.Format("comboBox_type_in{0}", index), true)[0];
        }
        private ComboBox IndrModelcombBox(int index)
        {
            return (ComboBox)this.Controls.Find(string.Format("comboBox_model_in{0}", index), true)[0];
        }
        private TableLayoutPanel tblPanel(int index)
        {
            return (TableLayoutPanel)this.Controls.Find(string.Format("tableLayoutPanel_in{0}", index), true)[0];
        }
        private CheckBox chkBox(int index)
        {
            return (CheckBox)this.Controls.Find(string.Format("checkBox{0}", index), true)[0];
        }
        private PictureBox pictrBox(int index)
        {
            return (PictureBox)this.Controls.Find(string.Format("pictureBox_in{0}", index), true)[0];
        }
        // 線画像
        private PictureBox pictrBoxLine(int index)
        {
            return (PictureBox)this.Controls.Find(string.Format("pictureBox{0}", index), true)[0];
        }
        private TextBox textBox_Name(int index)
        {
            return (TextBox)this.Controls.Find(string.Format("textBox_name_in{0}", index), true)[0];
        }
        private TextBox textBox_comment(int index)
        {
            return (TextBox)this.Controls.Find(string.Format("textBox_comment_in{0}", index), true)[0];
        }
        private Button RoomButtn(int index)
        {
            return (Button)this.Controls.Find(string.Format("button{0}", index), true)[0];
        }

        /// <summary>
        /// 入力後の処理
        /// </summary>
        private void txt_AfterInput(object sender, EventArgs e)
        {
            // Runs after a numeric textbox is edited. Whatever the outcome, it clears all
            // simulated capacities, because the shown values no longer match the inputs.
            NmTextBox mTb = (NmTextBox)sender;
            // 室外機
            if (mTb.Name == "nmTextBox3" && Utils._errorMessage == "")
            {
                // For box 3 with no pending error, box 4 is filled with a default derived from box
                // 3 and then locked. The DryWet parameters are set just for this call and reset
                // right after.
                CF_Indoor_New clf_Ind = new CF_Indoor_New();
                CM.set_DryWet_Para(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), "C");
                NumericTextBox(4).Text = clf_Ind.get_DafaultValue_TempAndRH(NumericTextBox(3).Text);
                CM.reset_DryWet_Para();
                NumericTextBox(4).Enabled = false;
            }

            // 2012/02/24 ER135 FCPI読込のエラーメッセージ対応
            if (gi_ImportMode == 0)
                ((ML_Outdoor_Form)this.Owner).set_stsMessage = Utils._errorMessage;

            // Utils._errorMessage decides the status bar: empty resets it, and otherwise the
            // message is shown as an error.
            if (Utils._errorMessage == "")
            {
                if (mTb.isModified == true)
                {
                    // The number in the control's name is compared with 5 and 7, following the
                    // nmTextBox numbering. Boxes above 5 are pipe-length inputs, so their total is
                    // recomputed, and box 7 also copies the height.
                    int i = STC_GLB.Cnvrt_int(0, Utils.getNumeric(mTb.Name));
                    if (i > 5)
                    {
                        disp_totalPipelength();
                        if (i == 7)
                        {
                            Copy_SimulHeight();
                        }
                    }
                }

                NewVRF.ClsSTC_GLB.STC_GLB.initStsStrp(this.stsStrip);
            }
            else
            {
                NewVRF.ClsSTC_GLB.STC_GLB.StsStrp_NG(this.stsStrip, Utils._errorMessage);
            }
            //'------------------
            //' Allクリアする
            //'------------------
            reset_AllSimCapa();
            //'------------------
            //' 期間中にエラーフォーカス
            //'------------------
            if (gi_errNumericTextBox != 0)
            {
                // A nonzero error box number triggers the focus move, and the stored number is
                // replaced by what setForcusForCheck returns.
                gi_errNumericTextBox = setForcusForCheck();
            }

        }

        private void Outdoor_New_Form_Load(object sender, EventArgs e)
        {
            // Used only to fill combType with the zones of the current series.
            DataAccessIF_Class cls_dacf = new DataAccessIF_Class();
            // 初期化処理
            g_initFlg = true;
            // g_initFlg stays true across all the setup calls below and is cleared only after the
            // outdoor data is shown.
            init_Controles();     // 外形データ表示
            disp_Controls_Caption();
            UnitLabel();
            UnitLabel_Lngth();
            NumericTextBoxFormat();
            Control_DisplayItem();
            cls_dacf.Make_CombBox_DidtZone(combType, 4, new string[]{ NewVRF.Utils._Series });

            // Newの場合
            if (gi_Mode == 0) //当コントロール（ML_Outdoor_New_Form)を直接外部から使われる場合のコード---- 
            {
                // gi_Mode 0 builds a new outdoor unit. Any other mode shows an existing one, first
                // copying g_SysList[0] into the shared row when gi_ImportMode is 0.
                disp_NewOutdoor(gi_Mode);   // New出力時はEditとNewNameに Modelで良い
                SetOurdoorInfo();
            }
            // Modifyの場合
            else
            {
                //----室外機情報をカレントオクレットに渡した上でフォームを表示します
                if (gi_ImportMode == 0)
                {
                    SetOutdoorInfo2_dtRowOutdoor(g_SysList[0]);
                }
                disp_NewOutdoor(gi_Mode);
            }

            // 各配管長さの合計字をdispする
            disp_totalPipelength();
            // 室外機の容量は編集不可
            NumericTextBox(4).Enabled = false;

            // Cleared after the pipe total is shown and box 4 is locked, so those steps still run
            // in the initializing state.
            g_initFlg = false;

            // スレーブ室外機のStepParamの表示
            treat_Outdoor_Discon();

            // ステップ制御特殊フラグを取得する
            gi_LdOutdr_Type = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
        }
    }
}

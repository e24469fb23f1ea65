/*
 * Reads material master lists, interpolated coefficients and estimate rows from the program's
 * database tables into DataTables and strings. The list readers build a SELECT string, run it with
 * executeSelectQuery into a temporary table, return a copy and hand the temporary back through
 * releaseDataTable. Errors are reported through SubMessageOut with code 1 rather than thrown. The
 * lookup helpers map a series and a general model code to another model column;
 * Cnvert_D_Estination_Key calls them while turning one material row into an eight-field key.
 * Get_OutdrRPSmaxInputCoeff interpolates two coefficients from a grid table, and the D_Estination
 * readers filter and group the estimate rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        //==================================================//
        //** データベース更新用プロシージャー**//
        //==================================================//
        #region ●● データベース（CCA_EST.mdb & INST_DATA.mdb & USER_DATA.mdb & PROVIDER_DATA.mdb）Material List ●●
        //-----------------------------------------------------------------//
        // 仕    様：室外機機種一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Outdoor()
        {
            // Joins M_Outdoor to M_Outdr_Select on the outdoor model so each outdoor row also
            // carries its Series; DISTINCT removes rows repeated by the join. If anything throws,
            // the message goes to SubMessageOut and p_dt is still null when returned.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT DISTINCT M_Outdoor.*, M_Outdr_Select.Series AS Series FROM M_Outdoor INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model";
                executeSelectQuery(sqlQuery, ref dtTmp);

                // The caller gets its own copy; dtTmp is passed to releaseDataTable straight
                // afterwards, so only the copy may be handed out.
                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);

            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Outdoor: " + ex.Message.ToString()); }
            return p_dt;
        }

        //-----------------------------------------------------------------//
        // 仕    様：室内機機種一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Indoor()
        {
            // Indoor models reach M_IndrType through M_Indr_Select, matching on both INDR_Type and
            // Series, and then M_Language by Msg_No. Each row gains a Series, an INDR_Type and a
            // display Message, and the inner joins drop any model missing from one of the joined
            // tables.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT distinct M_Indoor.*, M_Indr_Select.Series, M_Language.Message, M_Indr_Select.INDR_Type FROM ((M_Indoor " +
                            "INNER JOIN M_Indr_Select ON M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) INNER JOIN M_IndrType " +
                            "ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series)) " +
                            "INNER JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Indoor: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：リモートコントローラ機種一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_RC()
        {
            // Remote controller types are joined to their series rows and their Message text; the
            // WHERE clause leaves out RC_Type 0.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT DISTINCT M_RCType.*, M_RCTypeCntrl.Series, M_Language.Message " +
                            "FROM (M_RCType INNER JOIN M_RCTypeCntrl ON M_RCType.RC_Type = M_RCTypeCntrl.RC_Type) " +
                            "INNER JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No WHERE M_RCType.RC_Type <> 0";

                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_RC: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：冷媒配管径種類情報を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Pipe()
        {
            // Reads the whole M_PipeDiaUnit table with no filter or join.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = " SELECT * FROM M_PipeDiaUnit";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Pipe : " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：接続配管情報（LGC機種）を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_SP_PipeC()
        {
            // Only the six model columns are read, and DISTINCT gives one row per distinct
            // combination of the F, G and X models and their SP3 counterparts.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X FROM M_PipeSize_C;";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_SC_PipeC: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：内部隠蔽ダクト形　室内機器用接続配管情報（内蔵形）を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_SP_PipeEHr()
        {
            // Unlike the other readers, this one starts from an empty DataTable, not null, and
            // queries only when exist_MDB_Table reports M_PipeSize_E_Hr present. A database
            // without that table therefore yields an empty table with no columns and no error
            // message.
            DataTable p_dt = new DataTable();
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                if (exist_MDB_Table("M_PipeSize_E_Hr"))
                {
                    sqlQuery = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_E_Hr;";
                    executeSelectQuery(sqlQuery, ref dtTmp);

                    p_dt = dtTmp.Copy();
                    releaseDataTable(ref dtTmp);
                }
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_SC_PipeEHr: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：接続配管情報（室外機用と単体用）を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_SP_Outdoor()
        {
            // Returns the distinct F, G and X model triples of M_PipeSize_A.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT distinct SP_Model_F, SP_Model_G, SP_Model_X FROM M_PipeSize_A;";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：ヘッダ情報を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Header(bool pb_flg, string ps_Series)
        {
            // pb_flg picks the filter. True keeps only headers of ps_Series; false keeps every
            // other series. For example, false with series S returns the headers of all series
            // except S.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT distinct Series, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X FROM M_Header";

                if (pb_flg)
                { sqlQuery += " WHERE Series = {0}"; }
                else
                { sqlQuery += " WHERE Series <> {0}"; }

                // The series text goes through StringAdd before it fills the {0} placeholder added
                // by the branch above.
                sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series));

                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_SP_Outdoor: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：室内機オプション一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_IndrItem()
        {
            // Indoor option items are joined to their Message by Msg_No; there is no DISTINCT, so
            // every joined row is kept.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT M_IndrItem.*, M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_IndrItem: " + ex.Message.ToString()); }
            return p_dt;
        }



        //-----------------------------------------------------------------//
        // 仕    様：オプション部材一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Option()
        {
            // The Message comes from the option kind, not the option itself, so all options of one
            // Optn_Kind share the same Message text.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {

                sqlQuery = "SELECT distinct M_Option.*, M_Language.Message FROM (M_Option INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) " +
                            "INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Option: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：冷媒一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Refrigent()
        {
            // DISTINCT together with GROUP BY gives one row per refrigerant kind and no other
            // column.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT DISTINCT Refg_Kind FROM M_Refrigent Group by Refg_Kind";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Refrigent: " + ex.Message.ToString()); }
            return p_dt;
        }


        //-----------------------------------------------------------------//
        // 仕    様：コントローラ部材一覧を取得し，内部領域に格納する
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Controller(int pi_SubID)
        {
            // pi_SubID is formatted straight into the WHERE clause as an integer, with no
            // StringAdd.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = " SELECT Distinct M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where SubID = {0}";

                sqlQuery = String.Format(sqlQuery, pi_SubID);
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Controller: " + ex.Message.ToString()); }
            return p_dt;
        }

        //-----------------------------------------------------------------//
        // 仕    様：Ｒｂ部材一覧
        // 引    数：
        // 戻 り 値：
        //-----------------------------------------------------------------//
        public DataTable get_MaterialList_Rb()
        {
            // Returns the distinct series and Rb model F, G and X combinations of M_RbUnit.
            DataTable p_dt = null;
            DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT DISTINCT Series, Rb_Model_F, Rb_Model_G, Rb_Model_X FROM M_RbUnit";
                executeSelectQuery(sqlQuery, ref dtTmp);

                p_dt = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_MaterialList_Rb: " + ex.Message.ToString()); }
            return p_dt;
        }


        //------------------------------------------------------------------//
        // 仕  様：１対ＭＵＬＴＩで最大接続率を超えた場合の係数を求める
        // 引  数：
        // 戻り値：
        //------------------------------------------------------------------//
        public bool Get_OutdrRPSmaxInputCoeff(int pi_OutDR_Model, String ps_HC_Kind, double pd_Pct, double pd_OutDR_Dbt, double pd_INDR_Wbt,
                                                out double[] pd_Coeff)
        {
            // Finds two coefficients for one outdoor model and HC kind by interpolating
            // M_RPSMAX_InputCoeff over connection percent, indoor WB and outdoor DB. pd_Coeff[0]
            // comes from the PRSMAX0 column and pd_Coeff[1] from ez_Coeff. p_bOK turns false when
            // a bracketing row is missing or an exception occurs, and then the final step that
            // fills pd_Coeff is skipped, so it stays {0, 0}.
            bool p_bOK = true;
            System.Data.DataTable dtData = null;
            string sqlQuery = "";
            // The four-element arrays hold the four corner rows in one fixed order. Slot 0 has WB
            // and DB at or below the target, 1 has WB at or above and DB at or below, 2 has WB at
            // or below and DB at or above, and 3 has both at or above.
            double[] pd_PRSMAX = new double[4] { 0, 0, 0, 0 };
            double[] pdWb = new double[4] { 0, 0, 0, 0 };
            double[] pdDb = new double[4] { 0, 0, 0, 0 };
            double[] pd_ez_Coeff = new double[4] { 0, 0, 0, 0 };
            // ps_Pct keeps the two bracketing Connect_Pct values as text, lower in slot 0 and
            // upper in slot 1; pd_PRSMAX2 and pd_ez_Coeff2 hold the WB/DB result for each of them.
            String[] ps_Pct = new String[2] { "", "" };
            double[] pd_PRSMAX2 = new double[2] { 0, 0 };
            double[] pd_ez_Coeff2 = new double[2] { 0, 0 };

            pd_Coeff = new double[2] { 0, 0 };

            try
            {
                // Pass 0 takes the highest Connect_Pct not above pd_Pct and pass 1 the lowest not
                // below it. With stored rows at 90 and 100, pd_Pct 95 gives 90 and 100, while
                // pd_Pct 100 gives 100 in both slots. A percent outside the stored range finds no
                // row on one side, and the method fails.
                for (int p_iPct = 0; p_iPct < 2; p_iPct++)
                {
                    //「％％」を０方向で最も近い２つを取得する
                    sqlQuery = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1}";

                    switch (p_iPct)
                    {
                        case 0:
                            sqlQuery += " And Connect_Pct <= {2} Order By Connect_Pct desc";
                            break;
                        case 1:
                            sqlQuery += " And Connect_Pct >= {2} Order By Connect_Pct";
                            break;
                    }

                    // The doubles pass through Utils.ConvertDecimalSeparator before they go into
                    // the SQL text, while the integer model number is placed directly. HC_Kind
                    // goes through StringAdd.
                    String p_sqlQuery = String.Format(sqlQuery, pi_OutDR_Model, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_Pct));

                    // Only the first row is read; the ORDER BY in each case puts the nearest
                    // Connect_Pct first.
                    if (executeSelectQuery(p_sqlQuery, ref dtData) > 0)
                    { ps_Pct[p_iPct] = dtData.Rows[0]["Connect_Pct"].ToString(); }
                    else
                    { p_bOK = false; break; }
                }

                //「％％」の値ごとに、室内ＷＢ、室外ＤＢをもとに、定格サイズ前後の係数を求める
                for (int k = 0; k < 2; k++)
                {
                    // For each bracketing percent, four queries find the nearest grid point in
                    // each quadrant around the point (pd_INDR_Wbt, pd_OutDR_Dbt). A failed
                    // quadrant breaks this inner loop, and p_bOK stays false for the remaining
                    // passes.
                    for (int j = 0; j < 4; j++)
                    {
                        sqlQuery = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1} And Connect_Pct = {2}";

                        switch (j)
                        {
                            case 0:
                                sqlQuery += " And INDR_Wbt <= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt desc, OutDR_Dbt desc";
                                break;
                            case 1:
                                sqlQuery += " And INDR_Wbt >= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt, OutDR_Dbt desc";
                                break;
                            case 2:
                                sqlQuery += " And INDR_Wbt <= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt desc, OutDR_Dbt";
                                break;
                            case 3:
                                sqlQuery += " And INDR_Wbt >= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt, OutDR_Dbt";
                                break;
                        }

                        // ps_Pct[k] is inserted unquoted, exactly as it was read back from
                        // Connect_Pct, so it is compared against the stored value.
                        String p_sqlQuery = String.Format(sqlQuery, pi_OutDR_Model, StringAdd(ps_HC_Kind), ps_Pct[k],
                            Utils.ConvertDecimalSeparator(pd_INDR_Wbt), Utils.ConvertDecimalSeparator(pd_OutDR_Dbt));

                        if (executeSelectQuery(p_sqlQuery, ref dtData) > 0)
                        {
                            // Each matching row gives its own WB and DB, which become the
                            // interpolation end points, together with the two values to
                            // interpolate.
                            pdWb[j] = STC_GLB.Cnvrt_Double(dtData.Rows[0]["INDR_Wbt"].ToString());
                            pdDb[j] = STC_GLB.Cnvrt_Double(dtData.Rows[0]["OutDR_Dbt"].ToString());
                            pd_PRSMAX[j] = STC_GLB.Cnvrt_Double(dtData.Rows[0]["PRSMAX0"].ToString());
                            pd_ez_Coeff[j] = STC_GLB.Cnvrt_Double(dtData.Rows[0]["ez_Coeff"].ToString());
                        }
                        else
                        { p_bOK = false; break; }
                    }

                    // The query table is released once per percent, after all four quadrant
                    // lookups for it.
                    releaseDataTable(ref dtData);

                    // Interpolation runs along WB first, at the lower and the upper DB level, and
                    // then along DB between those two results.
                    if (p_bOK)
                    {
                        //室外Db２個の値で室内Wbで補間する
                        double A, B;
                        // A comes from corners 0 and 1 (lower DB) and B from corners 2 and 3
                        // (upper DB), both across the WB span pdWb[0]..pdWb[1]. They are then
                        // combined across pdDb[0]..pdDb[2]. For a target of WB 19 and DB 35 with
                        // grid points at WB 18/20 and DB 30/40, the corners are (18,30), (20,30),
                        // (18,40) and (20,40).
                        A = STC_GLB.LineApproximation(pdWb[0], pdWb[1], pd_PRSMAX[0], pd_PRSMAX[1], pd_INDR_Wbt);
                        B = STC_GLB.LineApproximation(pdWb[0], pdWb[1], pd_PRSMAX[2], pd_PRSMAX[3], pd_INDR_Wbt);
                        pd_PRSMAX2[k] = STC_GLB.LineApproximation(pdDb[0], pdDb[2], A, B, pd_OutDR_Dbt);

                        // The same two-stage scheme is repeated for the ez_Coeff values of the
                        // same four corners.
                        A = STC_GLB.LineApproximation(pdWb[0], pdWb[1], pd_ez_Coeff[0], pd_ez_Coeff[1], pd_INDR_Wbt);
                        B = STC_GLB.LineApproximation(pdWb[0], pdWb[1], pd_ez_Coeff[2], pd_ez_Coeff[3], pd_INDR_Wbt);
                        pd_ez_Coeff2[k] = STC_GLB.LineApproximation(pdDb[0], pdDb[2], A, B, pd_OutDR_Dbt);
                    }
                }
                //２個の「％％」ごとにの値で「％％」で補間する
                if (p_bOK)
                {
                    // The last step interpolates across the two bracketing percents, parsing their
                    // text back with Cnvrt_Double. When both brackets hold the same percent, both
                    // end values come from the same set of grid rows.
                    pd_Coeff[0] = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(ps_Pct[0]), STC_GLB.Cnvrt_Double(ps_Pct[1]), pd_PRSMAX2[0], pd_PRSMAX2[1], pd_Pct);
                    pd_Coeff[1] = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(ps_Pct[0]), STC_GLB.Cnvrt_Double(ps_Pct[1]), pd_ez_Coeff2[0], pd_ez_Coeff2[1], pd_Pct);
                }
            }
            catch (System.Exception ex) { SubMessageOut(1, "Get_OutdrRPSmaxInputCoeff: " + ex.Message.ToString()); p_bOK = false; }
            return p_bOK;
        }

        /// <summary>
        /// ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_SP_Model_G"></param>
        /// <returns></returns>
        #region ●● ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理 ●●
        public String Convert_SP_General2Pelvitia(String ps_Series, String ps_SP_Model_G)
        {
            // Looks up Series and SP_Model_G in M_PipeSize_C and returns the matching SP_Model_F.
            // If no row matches, it tries the SP3 columns instead. The result is an empty string
            // when neither matches or an error occurs.
            String modelF = "";
            System.Data.DataTable dtData = null;
            string sqlQuery;

            try
            {
                //配管継ぎ手ＭＤＢから品名を探す
                sqlQuery = " SELECT SP_Model_F AS Model FROM M_PipeSize_C WHERE Series = {0} And SP_Model_G = {1}";

                String p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                Int32 readcnt = executeSelectQuery(p_sqlQuery, ref dtData);

                if (readcnt == 0)   //SP3
                {
                    // Both queries alias their result column as Model, so the single read below
                    // works for either one.
                    sqlQuery = " SELECT SP3_Model_F As Model FROM M_PipeSize_C WHERE Series = {0} And SP3_Model_G = {1}";
                    p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                    readcnt = executeSelectQuery(p_sqlQuery, ref dtData);
                }

                if (readcnt > 0)
                {
                    // Only the first matching row is used, even if several rows share the series
                    // and code.
                    modelF = dtData.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dtData);
            }
            catch (System.Exception ex) { SubMessageOut(1, "Convert_SP_General2Pelvitia: " + ex.Message.ToString()); }
            return modelF;
        }

        /// <summary>
        /// ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_SP_Model_G"></param>
        /// <returns></returns>
        public String Convert_OutdoorSP_General2Pelvitia(String ps_Series, String ps_SP_Model_G)
        {
            // Single lookup in M_PipeSize_A with no second try; an unmatched code returns an empty
            // string.
            String modelF = "";
            System.Data.DataTable dtData = null;
            string sqlQuery;

            try
            {
                //接続配管用ＭＤＢから品名を探す
                sqlQuery = " SELECT SP_Model_F AS Model FROM M_PipeSize_A WHERE Series = {0} And SP_Model_G = {1}";

                String p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                if (executeSelectQuery(p_sqlQuery, ref dtData) > 0)
                {
                    modelF = dtData.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dtData);
            }
            catch (System.Exception ex) { SubMessageOut(1, "Convert_OutdoorSP_General2Pelvitia: " + ex.Message.ToString()); }
            return modelF;
        }

        /// <summary>
        /// ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理（ヘッダ）
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_SP_Model_G"></param>
        /// <returns></returns>
        public String Convert_Hdr_Rb_General2Pelvitia(String ps_Series, String ps_SP_Model_G)
        {
            // Looks up the header model first, then the Hdr3 columns if no row matches.
            // Cnvert_D_Estination_Key uses it for material kinds 8 and 13.
            String modelF = "";
            System.Data.DataTable dtData = null;
            string sqlQuery;

            try
            {
                //ファイル検索
                sqlQuery = " SELECT Hdr_Model_F AS Model FROM M_Header WHERE Series = {0} And Hdr_Model_G = {1}";

                String p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                int readcnt = executeSelectQuery(p_sqlQuery, ref dtData);

                if (readcnt == 0)
                {
                    sqlQuery = " SELECT Hdr3_Model_F As Model FROM M_Header WHERE Series = {0} And Hdr3_Model_G = {1}";
                    p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                    readcnt = executeSelectQuery(p_sqlQuery, ref dtData);
                }

                if (readcnt > 0)
                {
                    modelF = dtData.Rows[0]["Model"].ToString();
                }

                releaseDataTable(ref dtData);
            }
            catch (System.Exception ex) { SubMessageOut(1, "Convert_Hdr_Rb_General2Pelvitia: " + ex.Message.ToString()); }
            return modelF;
        }

        /// <summary>
        /// ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理（オプション）
        /// </summary>
        /// <param name="pi_Brand"></param>
        /// <param name="ps_Model"></param>
        /// <returns></returns>
        public string Convert_Option_Model2ID(Int32 pi_Brand, string ps_Model)
        {
            // pi_Brand 1 matches the code against OPnName_G; any other value matches it against
            // OPnName_F. The matching Optn_ID is returned as text, or an empty string if nothing
            // matches.
            String modelF = "";
            System.Data.DataTable dtData = null;
            string sqlQuery;

            try
            {
                //ファイル検索
                sqlQuery = " SELECT Optn_ID FROM M_Option";
                if (pi_Brand == 1)
                { sqlQuery += " WHERE OPnName_G = {0}"; }                                 //GL
                else
                { sqlQuery += " WHERE OPnName_F = {0}"; }                                 //F

                String p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Model));

                if (executeSelectQuery(p_sqlQuery, ref dtData) > 0)
                {
                    modelF = dtData.Rows[0]["Optn_ID"].ToString();
                }
                releaseDataTable(ref dtData);
            }
            catch (System.Exception ex) { SubMessageOut(1, "Convert_Option_Model2ID: " + ex.Message.ToString()); }
            return modelF;
        }

        /// <summary>
        /// ﾏﾙﾁｱｯﾌﾟの材料IDからMDBを検索するための変換処理
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_SP_Model_G"></param>
        /// <returns></returns>
        public String Convert_Rb_General2Pelvitia(String ps_Series, String ps_SP_Model_G)
        {
            // Looks up Rb_Model_G within the series in M_RbUnit and returns Rb_Model_F, or an
            // empty string.
            String modelF = "";
            System.Data.DataTable dtData = null;
            string sqlQuery;

            try
            {
                //型番を探す
                sqlQuery = " SELECT Rb_Model_F AS Model FROM M_RbUnit WHERE Series = {0} And Rb_Model_G = {1}";

                String p_sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));

                if (executeSelectQuery(p_sqlQuery, ref dtData) > 0)
                {
                    modelF = dtData.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dtData);
            }
            catch (System.Exception ex) { SubMessageOut(1, "Convert_Rb_General2Pelvitia: " + ex.Message.ToString()); }
            return modelF;
        }

        #endregion

        //==================================================//
        //** データベース ( PROVIDER_DATA.mdb ） Material List ●● 
        //==================================================//
        #region ●●データベース（PROVIDER_DATA.mdb）Material List ●●＊＊＊

        /// <summary>
        /// オプション一覧を取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable get_T_Option()
        {
            // Returns a copy of the whole T_Option table.
            System.Data.DataTable dtData = null;
            System.Data.DataTable dtTmp = null;
            string sqlQuery = "";

            try
            {
                sqlQuery = "SELECT * FROM T_Option";
                executeSelectQuery(sqlQuery, ref dtTmp);

                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_T_Option: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion


        //==================================================//
        //** Ｄ－ＥｓｔｉｍａｔｉｏｎのＭａｔｅｒｉａｌ ●● 
        //==================================================//
        #region ●● Ｄ－ＥｓｔｉｍａｔｉｏｎのＭＤＢ情報に変換 ●●

        /// <summary>
        /// Ｄ_Ｅｓｔｉｍａｔｉｏｎ形式に変換
        /// </summary>
        /// <param name="pi_Kind"></param>
        /// <param name="p_dtRow"></param>
        /// <returns></returns>
        public string[] Cnvert_D_Estination_Key(Int32 pi_Kind, DataRow p_dtRow)
        {
            // Turns one material row into an eight-slot string key. pi_Kind picks how the fields
            // are read: 3 for option rows, 2 for outdoor SP rows, 1 for RC rows, and any other
            // value for the general rows. A null row, or a row whose quantity is not positive,
            // returns all slots empty.
            UnitConversion p_Cls = new UnitConversion();
            // Slot order: 0 outdoor index, 1 series, 2 MDB kind, 3 indoor index, 4 material kind,
            // 5 unit ID, 6 quantity, 7 model number.
            String[] sKey = { "", "", "", "", "", "", "", "" };

            if (p_dtRow == null)
                return sKey;

            try
            {
                int Outdr_Index = 0;
                String Series = p_dtRow["Series"].ToString();
                // The MDB kind is derived from the series through Utils.Get_MDBKindOfSeries. Every
                // kind reads the Series column, so a row without it throws and ends in the catch.
                int MDB_Kind = Utils.Get_MDBKindOfSeries(Series);
                int Index = 0;
                int Material_Kind = 0;
                string Unit_ID = "";
                double dblQty = 0;
                string Model_No = "";

                // オプション(M90)
                if (pi_Kind == 3)
                {
                    // Option rows get Material_Kind 100, and their unit ID is "@" followed by four
                    // numbers, each left-padded with zeros to five digits. For example, 12, 3, 45
                    // and 7 give "@00012000030004500007". The indoor index stays 0.
                    Outdr_Index = STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    Material_Kind = 100;        //オプション(M90)をオプション部材に変更
                    dblQty = STC_GLB.Cnvrt_Double(p_dtRow["Nos"].ToString());
                    Unit_ID = "@";
                    Unit_ID += p_dtRow["Uoption_LNo"].ToString().PadLeft(5, '0');
                    Unit_ID += p_dtRow["Uoption_MNo"].ToString().PadLeft(5, '0');
                    Unit_ID += p_dtRow["Uoption_SNo"].ToString().PadLeft(5, '0');
                    Unit_ID += p_dtRow["Uoption_No"].ToString().PadLeft(5, '0');
                }
                // ＳＰ配管（室外機用）
                else if (pi_Kind == 2)
                {
                    // Outdoor SP rows use the outdoor model as the unit ID, with kind 1 and a
                    // fixed quantity of 1, so they always produce a filled key.
                    Outdr_Index = STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    Unit_ID = p_dtRow["Outdr_Model"].ToString();
                    Material_Kind = 1;
                    dblQty = 1;
                }
                // ＲＣ
                else if (pi_Kind == 1)
                {
                    // RC rows leave both the outdoor and indoor index at 0 and take their kind and
                    // quantity from the row.
                    Unit_ID = p_dtRow["UnitCD"].ToString();
                    Material_Kind = STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                    dblQty = STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                }
                // 室外・室内・配管（PAC用）
                else
                {
                    Outdr_Index = STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    Index = STC_GLB.Cnvrt_int(0, p_dtRow["INDR_Index"].ToString());

                    Model_No = p_dtRow["ModelCD"].ToString();
                    // An INDR_Index of 9999 is written to the key as 0.
                    if (Index == 9999) Index = 0;   //室内機（接続ヘッダ）下駄履き対応

                    dblQty = STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                    // With a zero or negative quantity, Material_Kind and Unit_ID keep their
                    // defaults, and the key stays empty anyway.
                    if (dblQty > 0)
                    {
                        Model_No = p_dtRow["ModelCD"].ToString();
                        Material_Kind = STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                        if (Material_Kind == 2 || Material_Kind == 4)   //２：室外機　４：室内機
                        {
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else if (Material_Kind == 9)//９：ＳＰ３分岐
                        {
                            Unit_ID = p_dtRow["TypeNo"].ToString();
                        }
                        else if (Material_Kind == 5)    //５：配管
                        {
                            // Pipe unit IDs are converted by UnitConversion: a Piping preference
                            // of "1" picks the inch variant, any other value the default.
                            // Utils._dtPrefernce must hold at least one row, or the read throws
                            // and the catch clears the key.
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                            if (Utils._dtPrefernce.Rows[0]["Piping"].ToString() == "1")
                            {Unit_ID = p_Cls.Make_EstmPipe_UnitID_frm_Inch(Unit_ID); } 
                            else
                            {Unit_ID = p_Cls.Make_EstmPipe_UnitID(Unit_ID);}
                        }
                        else if (Material_Kind == 11)    //11：特記事項 ex.追加配管部材
                        {
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else if (Material_Kind == 16)    //16：RC
                        {
                            // RC codes are left-padded to five digits: "42" becomes "00042", and a
                            // longer code is left unchanged.
                            Unit_ID = p_dtRow["UnitCD"].ToString().PadLeft(5,'0');
                        }
                        else
                        {
                            // When the Brand preference is "1", kinds 6, 7, 8, 10, 13 and 14 are
                            // replaced by table lookups. A failed lookup gives an empty unit ID
                            // while the quantity stays positive, so slot 5 of the key can be
                            // empty. Any other kind keeps UnitCD.
                            Unit_ID = p_dtRow["UnitCD"].ToString();
                            // 室外機の場合はＭＤＢ情報を変換する
                            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")  //J9Multi
                            {
                                // Kinds 8 and 13 share the header lookup, and kind 14 uses the
                                // M_RbUnit lookup.
                                switch (Material_Kind)
                                {
                                    case 6:   //材料種別６：ＳＰ継ぎ手の型番取得
                                        Unit_ID = Convert_SP_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                    case 7: //材料種別７：外配管配管
                                        Unit_ID = Convert_OutdoorSP_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                    case 8:  //材料種別８：ヘッダー
                                    case 13:                     //材料種別13: Rb
                                        Unit_ID = Convert_Hdr_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                    case 10: //材料種別１０：オプション部材
                                        Unit_ID = Convert_Option_Model2ID(1, Unit_ID);
                                        break;
                                    case 14: //材料種別１４：冷媒
                                        Unit_ID = Convert_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), Unit_ID);
                                        break;
                                }
                            }
                            else
                            {
                                //オプションはＭＤＢの構成を変えるため変換処理を行う
                                if (Material_Kind == 10) //材料種別１０：オプション部材
                                {
                                    // For other brands only kind 10 is converted, with flag 0
                                    // matching against OPnName_F.
                                    Unit_ID = Convert_Option_Model2ID(0, Unit_ID);
                                }
                            }
                        }
                    }
                }

                // The key is filled only here, and only for a positive quantity, so every earlier
                // branch feeds these eight slots.
                if (dblQty > 0)
                {
                    sKey[0] = Outdr_Index.ToString();
                    sKey[1] = Series;
                    sKey[2] = MDB_Kind.ToString();
                    sKey[3] = Index.ToString();
                    sKey[4] = Material_Kind.ToString();
                    sKey[5] = Unit_ID;
                    sKey[6] = dblQty.ToString();
                    sKey[7] = Model_No;
                }
            }
            catch (System.Exception ex) { SubMessageOut(1, "Cnvert_D_Estination_Key: " + ex.Message.ToString()); sKey[0] = ""; }
            // After an exception, slot 0 is set to empty, so callers can check that slot to see
            // whether the key is usable.
            return sKey;
        }
        #endregion

        #region ●● Ｄ－Ｅｓｔｉｍａｔｉｏｎ変換 ●●

        /// <summary>
        /// T_MaterialList の外部設定情報一覧を取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        #region ●● 見積依頼書のMaterialListを取得 ＊★３ ●●
        public DataTable get_Estmt_MaterialList()
        {
            // Returns the T_MaterialList rows whose Material_Kind is 3 or 12.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM T_MaterialList Where (Material_Kind = 3 or Material_Kind = 12)";
                executeSelectQuery(sqlQuery, ref dtTmp);

                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);

            }
            catch (System.Exception ex)
            { SubMessageOut(1, "get_Estmt_MaterialList: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion

        #region ●● 見積依頼の室外機情報を見積もり依頼の領域に読み込む ●●

        /// <summary>
        /// 見積依頼の室外機情報を見積もり依頼の領域に読み込む
        /// </summary>
        /// <param name="pi_Mode">１：コンポ値を室外機の型番で検索</param>
        /// <returns></returns>
        #region ●● 見積依頼の室外機情報を見積もり依頼の領域に読み込む  ＊＊＊＊ ●●
        public DataTable get_Est_T_Outdoor(Int32 pi_Mode)
        {
            // Reads the base outdoor rows (Conpo_No 0). When pi_Mode is not 0, each base row is
            // merged with its component rows that have the same Outdr_Index and Series. With mode
            // 0 the base rows are returned unchanged.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM T_Outdoor Where Conpo_No = 0";
                executeSelectQuery(sqlQuery, ref dtTmp);

                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);

                if (pi_Mode != 0)
                {
                    // Extra component rows are collected in dtTmp2 first and added only after the
                    // loop. The loop bound reads dtData.Rows.Count on every pass, so rows added
                    // inside the loop would be visited and queried as base rows.
                    DataTable dtTmp2 = new DataTable();

                    dtTmp2.Columns.Add("Outdr_Index", typeof(int));
                    dtTmp2.Columns.Add("Series");
                    dtTmp2.Columns.Add("Outdr_Model", typeof(int));
                    dtTmp2.Columns.Add("Conpo_No", typeof(int));

                    for (Int32 I = 0; I < dtData.Rows.Count; I++)
                    {
                        //指定された装置一台分に関するデータが対象
                        sqlQuery = "SELECT Outdr_Index, Series, Outdr_Model, Conpo_No FROM T_Outdoor WHERE Outdr_Index = {0} AND Series = {1} AND Conpo_No <> 0";
                        sqlQuery = String.Format(sqlQuery, dtData.Rows[I]["Outdr_Index"].ToString(), StringAdd(dtData.Rows[I]["Series"].ToString()));
                        executeSelectQuery(sqlQuery, ref dtTmp);

                        for (Int32 J = 0; J < dtTmp.Rows.Count; J++)
                        {
                            // The first component row overwrites the base row's model and
                            // Conpo_No, and each later one becomes a new row. For example, a base
                            // row with components 2 and 3 becomes component 2, and component 3 is
                            // added as a new row; a base row with no components is left as it is.
                            if (J == 0)
                            {
                                dtData.Rows[I]["Outdr_Model"] = dtTmp.Rows[J]["Outdr_Model"];
                                dtData.Rows[I]["Conpo_No"] = dtTmp.Rows[J]["Conpo_No"];

                            }
                            else
                            {
                                DataRow drTmp2 = dtTmp2.NewRow();
                                drTmp2["Outdr_Index"] = dtTmp.Rows[J]["Outdr_Index"];
                                drTmp2["Series"] = dtTmp.Rows[J]["Series"];
                                drTmp2["Outdr_Model"] = dtTmp.Rows[J]["Outdr_Model"];
                                drTmp2["Conpo_No"] = dtTmp.Rows[J]["Conpo_No"];
                                dtTmp2.Rows.Add(drTmp2);
                            }
                        }
                    }

                    // Added rows set only the four columns copied here; every other column of
                    // dtData stays at its default.
                    foreach (DataRow dataROw2 in dtTmp2.Rows)
                    {
                        DataRow drTmp2 = dtData.NewRow();
                        drTmp2["Outdr_Index"] = dataROw2["Outdr_Index"];
                        drTmp2["Series"] = dataROw2["Series"];
                        drTmp2["Outdr_Model"] = dataROw2["Outdr_Model"];
                        drTmp2["Conpo_No"] = dataROw2["Conpo_No"];
                        dtData.Rows.Add(drTmp2);
                    }
                }

            }
            catch (System.Exception ex) { SubMessageOut(1, "get_Est_T_Outdoor: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion

        #endregion

        #region ●● 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得 ＊★３ ●●

        /// <summary>
        /// 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        #region ●● 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得 ＊★３ ●●
        public DataTable get_D_Estination()
        {
            // Returns every D_Estination row and renames the copy to "D_Estimation", so code that
            // finds the table by TableName must use that spelling.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM D_Estination";
                executeSelectQuery(sqlQuery, ref dtTmp);

                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
                //CCA ex.
                dtData.TableName = "D_Estimation";

            }
            catch (System.Exception ex)
            { SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString()); }
            return dtData;
        }

          #region ●● 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得 ＊★３ ●●
        /// <summary>
        /// 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        public DataTable get_D_Estination(String ps_Series, String ps_MDB_Kind, String ps_Material_Kind, String ps_Unit_ID)
        {
            // Series and Unit_ID go through StringAdd, while the MDB kind and material kind
            // strings are inserted unquoted and must hold numeric text. Results are ordered by
            // Outdr_Index.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM D_Estination Where Series = {0} And MDB_Kind = {1} And Material_Kind = {2} And Unit_ID = {3} Order By Outdr_Index";
                sqlQuery = String.Format(sqlQuery, StringAdd(ps_Series), ps_MDB_Kind, ps_Material_Kind, StringAdd(ps_Unit_ID));
                executeSelectQuery(sqlQuery, ref dtTmp);
                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString()); }
            return dtData;
        }

        /// <summary>
        /// 見積依頼のＤ－Ｅｓｔｉｍａｔｉｏｎを取得（指定室外機を除く）
        /// </summary>
        /// <returns></returns>
        public DataTable get_D_Estination_Exc(Int32 pi_excOutr)
        {
            // Leaves out the rows of one outdoor index and keeps only rows with a positive
            // Material_Kind.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM D_Estination Where Outdr_Index <> {0} And Material_Kind > 0";
                sqlQuery = String.Format(sqlQuery, pi_excOutr);
                executeSelectQuery(sqlQuery, ref dtTmp);
                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_D_Estination_Exc: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion

        #endregion

        #region ●● 特定したＭａｔｅｒｉａｌ＆対象項目でＧｒｏｕｐｉｎｇ化したＤ－Ｅｓｔｉｍａｔｉｏｎの見積依頼情報を取得 ＊★３ ●●
        /// <summary>
        /// 特定したＭａｔｅｒｉａｌ＆対象項目でＧｒｏｕｐｉｎｇ化したＤ－Ｅｓｔｉｍａｔｉｏｎの見積依頼情報を取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        #region ●● 特定したＭａｔｅｒｉａｌ＆対象項目でＧｒｏｕｐｉｎｇ化したＤ－Ｅｓｔｉｍａｔｉｏｎの見積依頼情報を取得 ＊★３ ●●
        public DataTable get_D_Estination_Material_Material1()
        {
            // Groups the rows with a positive outdoor index and a positive kind by material
            // identity and text columns, and sums quantity, price and discount amount. Rows that
            // differ in Unit_Price or Discount_Rate stay apart. disp_Series is empty when Series
            // equals the literal "@@@" and repeats Series otherwise.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                    sqlQuery = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, " +
                               "Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, " +
                               "iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate " +
                               "FROM D_Estination " +
                               "Where Outdr_Index > 0 And Material_Kind > 0 " +
                               "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";

                // "@@@" goes through StringAdd the same way as a series value before filling the
                // iif comparison.
                sqlQuery = String.Format(sqlQuery, StringAdd("@@@"));

                executeSelectQuery(sqlQuery, ref dtTmp);
                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString()); }
            return dtData;
        }

        /// <summary>
        /// Same grouping as get_D_Estination_Material_Material1 but for Outdr_Index at or below 0,
        /// so together the two methods split the positive-kind rows by the sign of the outdoor
        /// index. A row with a null index satisfies neither filter.
        /// </summary>
        public DataTable get_D_Estination_Material_Material2()
        {
            UnitConversion p_Cls = new UnitConversion();
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, " +
                           "Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, " +
                           "iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate " +
                           "FROM D_Estination " +
                           "Where Outdr_Index <= 0 And Material_Kind > 0 " +
                           "GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";

                sqlQuery = String.Format(sqlQuery, StringAdd("@@@"));

                executeSelectQuery(sqlQuery, ref dtTmp);
                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion
        #endregion

        #region ● 特定したＭａｔｅｒｉａｌ＆対象項目でＧｒｏｕｐｉｎｇ化したＤ－Ｅｓｔｉｍａｔｉｏｎの見積依頼情報(出力タグ情報)を取得 ＊★３ ●●
        /// <summary>
        /// 特定したＭａｔｅｒｉａｌ＆対象項目でＧｒｏｕｐｉｎｇ化したＤ－Ｅｓｔｉｍａｔｉｏｎの見積依頼情報(出力タグ情報)を取得し，内部領域に格納する
        /// </summary>
        /// <returns></returns>
        public DataTable get_D_Estination_tag3()
        {
            // Keeps the rows whose Material_Kind lies strictly between -3 and 0; for whole-number
            // kinds these are -1 and -2, which the positive-kind readers leave out.
            DataTable dtData = null;
            DataTable dtTmp = null;
            string sqlQuery;

            try
            {
                sqlQuery = "SELECT * FROM D_Estination Where Material_Kind < 0 And Material_Kind > -3";
                executeSelectQuery(sqlQuery, ref dtTmp);
                dtData = dtTmp.Copy();
                releaseDataTable(ref dtTmp);
            }
            catch (System.Exception ex) { SubMessageOut(1, "get_D_Estination_tag3: " + ex.Message.ToString()); }
            return dtData;
        }
        #endregion

        #endregion

        #endregion

        #endregion
    }
}

/*
 * Reads estimate master and working tables from the MDB through executeSelectQuery and turns their
 * rows into tables, model codes, coefficients and estimate keys. Most getters build a SELECT
 * string with string.Format, run it into a scratch DataTable, return a Copy and pass the scratch
 * table to releaseDataTable. On an exception they report the method name and message through
 * SubMessageOut and return null, "" or a default number. Get_OutdrRPSmaxInputCoeff and
 * Get_SML_INDR_SHC_Ratio find the table rows on each side of the requested conditions and pass
 * them to LineApproximation. Cnvert_D_Estination_Key turns a row into the eight D_Estination key
 * strings, calling the General2Pelvitia and Option lookups when the Brand preference is "1". The
 * material getters then regroup D_Estination rows by Outdr_Index.
 */
using NewVRF.Modure;
using System;
using System.Data;

namespace NewVRF
{
    public partial class MDB_Access
    {
        //  get_MaterialList_Controller
        public DataTable get_MaterialList_Controller(int pi_SubID)
        {
            // Returns the controller rows for one SubID, each joined with its M_Language message
            // through Msg_No. pi_SubID is an int, so it goes into the query without StringAdd.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                // Distinct works on the whole joined row. Two rows collapse only when every
                // controller column and the message are equal.
                strQuery = " SELECT Distinct M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where SubID = {0}";
                strQuery = string.Format(strQuery, pi_SubID);
                executeSelectQuery(strQuery, ref dt);
                // Copy gives the caller its own table, so the scratch dt can be released. If dt is
                // still null at this point, Copy throws and the catch leaves dtRet null.
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Controller: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_MaterialList_Rb
        public DataTable get_MaterialList_Rb()
        {
            // Lists each distinct combination of Series and the three Rb_Model columns in
            // M_RbUnit. No filter is applied.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT DISTINCT Series, Rb_Model_F, Rb_Model_G, Rb_Model_X FROM M_RbUnit";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialList_Rb: " + ex.Message.ToString());
            }

            return dtRet;
        }

        /// <summary>
        /// Sets pd_Coeff[0] from the PRSMAX0 column of M_RPSMAX_InputCoeff and pd_Coeff[1] from
        /// ez_Coeff, for one outdoor model and HC_Kind. It brackets three inputs against the table:
        /// connection percentage, indoor Wbt and outdoor Dbt. It returns false when a bracket finds
        /// no row or an exception occurs. pd_Coeff is created at the start, so it is never null,
        /// but its values are set only after every lookup has found a row.
        /// </summary>
        public bool Get_OutdrRPSmaxInputCoeff(int pi_OutDR_Model, string ps_HC_Kind, double pd_Pct, double pd_OutDR_Dbt, double pd_INDR_Wbt, out double[] pd_Coeff)
        {
            bool blRet = true;
            DataTable dt = null;
            string strQuery = "";
            // The four slots hold the row found by each corner query of the inner loop. Slot 0 is
            // Wbt below and Dbt below, 1 is Wbt above and Dbt below, 2 is Wbt below and Dbt above,
            // and 3 is Wbt above and Dbt above.
            double[] pRPSMAX0 = new double[4];
            double[] pEz_Coeff = new double[4];
            double[] pINDR_Wbt = new double[4];
            double[] pOutDR_Dbt = new double[4];
            // Holds the two bracketing Connect_Pct values as the text that was read. The inner
            // queries reuse that text directly, and Cnvrt_Double converts it at the final step.
            string[] pConnect_Pct = new string[2] { "", "" };
            // One interpolated PRSMAX0 and one ez_Coeff result for each Connect_Pct bracket,
            // indexed the same way as pConnect_Pct.
            double[] pRet_RPSMAX0 = new double[2];
            double[] pRet_Ez_Coeff = new double[2];

            pd_Coeff = new double[2];

            try
            {
                // Pass 0 takes the largest Connect_Pct not above pd_Pct and pass 1 the smallest
                // not below it. Example: with table values 100, 110 and 120 and pd_Pct 105, the
                // brackets are 100 and 110; with pd_Pct 110 both are 110. A pd_Pct outside the
                // table range leaves one pass empty, so the method returns false.
                for (int nLoop = 0; nLoop < 2; nLoop++)
                {
                    strQuery = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1}";
                    switch (nLoop)
                    {
                        case 0: //  Pct以下の最大値
                            strQuery += " And Connect_Pct <= {2} Order By Connect_Pct desc";
                            break;
                        case 1: //  Pct以上の最小値
                            strQuery += " And Connect_Pct >= {2} Order By Connect_Pct";
                            break;
                    }
                    // The model is formatted as a plain number, HC_Kind goes through StringAdd,
                    // and pd_Pct goes through Utils.ConvertDecimalSeparator before entering the
                    // query.
                    string strWork = string.Format(strQuery, pi_OutDR_Model, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_Pct));

                    // Only the first row is read, so each query's Order By must put the nearest
                    // value first.
                    if (executeSelectQuery(strWork, ref dt) > 0)
                    {
                        pConnect_Pct[nLoop] = dt.Rows[0]["Connect_Pct"].ToString();
                    }
                    else
                    {
                        blRet = false;
                        break;
                    }
                }

                // For each Connect_Pct bracket, four corner queries find the nearest table point
                // on each side of pd_INDR_Wbt and pd_OutDR_Dbt. A corner with no row sets blRet to
                // false and ends that bracket's queries.
                for (int nLoop1 = 0; nLoop1 < 2; nLoop1++)
                {
                    for (int nLoop2 = 0; nLoop2 < 4; nLoop2++)
                    {
                        strQuery = "SELECT * From M_RPSMAX_InputCoeff WHERE OutDR_Model = {0} And HC_Kind = {1} And Connect_Pct = {2}";
                        switch (nLoop2)
                        {
                            case 0: //  WbtとDbtが以下の最大値
                                strQuery += " And INDR_Wbt <= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt desc, OutDR_Dbt desc";
                                break;
                            case 1: //  Wbtが以上の最小値、Dbtが以下の最大値
                                strQuery += " And INDR_Wbt >= {3} And OutDR_Dbt <= {4} Order By INDR_Wbt, OutDR_Dbt desc";
                                break;
                            case 2: //  Wbtが以下の最大値、Dbtが以上の最小値
                                strQuery += " And INDR_Wbt <= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt desc, OutDR_Dbt";
                                break;
                            case 3: //  WbtとDbtが以上の最小値
                                strQuery += " And INDR_Wbt >= {3} And OutDR_Dbt >= {4} Order By INDR_Wbt, OutDR_Dbt";
                                break;
                        }
                        // pConnect_Pct[nLoop1] is inserted as the text read in the first pass, so
                        // the query compares against the exact stored value.
                        string strWork = string.Format(strQuery, pi_OutDR_Model, StringAdd(ps_HC_Kind), pConnect_Pct[nLoop1], Utils.ConvertDecimalSeparator(pd_INDR_Wbt), Utils.ConvertDecimalSeparator(pd_OutDR_Dbt));

                        if (executeSelectQuery(strWork, ref dt) > 0)
                        {
                            // Each corner keeps its own INDR_Wbt and OutDR_Dbt as read. Those
                            // values become the end points passed to LineApproximation.
                            pINDR_Wbt[nLoop2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Wbt"].ToString());
                            pOutDR_Dbt[nLoop2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Dbt"].ToString());
                            pRPSMAX0[nLoop2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                            pEz_Coeff[nLoop2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ez_Coeff"].ToString());
                        }
                        else
                        {
                            blRet = false;
                            break;
                        }
                    }
                    releaseDataTable(ref dt);

                    if (blRet == true)
                    {
                        // The corners combine in three calls. workA comes from corners 0 and 1
                        // along Wbt, and workB from corners 2 and 3 on the same Wbt end points.
                        // The Dbt of corners 0 and 2 then joins workA and workB. Only the Wbt of
                        // corners 0 and 1 and the Dbt of corners 0 and 2 serve as end points.
                        double workA = ClsSTC_GLB.STC_GLB.LineApproximation(pINDR_Wbt[0], pINDR_Wbt[1], pRPSMAX0[0], pRPSMAX0[1], pd_INDR_Wbt);
                        double workB = ClsSTC_GLB.STC_GLB.LineApproximation(pINDR_Wbt[0], pINDR_Wbt[1], pRPSMAX0[2], pRPSMAX0[3], pd_INDR_Wbt);
                        pRet_RPSMAX0[nLoop1] = ClsSTC_GLB.STC_GLB.LineApproximation(pOutDR_Dbt[0], pOutDR_Dbt[2], workA, workB, pd_OutDR_Dbt);

                        // ez_Coeff goes through the same three calls with the same end points, so
                        // both coefficients share one bracketing.
                        workA = ClsSTC_GLB.STC_GLB.LineApproximation(pINDR_Wbt[0], pINDR_Wbt[1], pEz_Coeff[0], pEz_Coeff[1], pd_INDR_Wbt);
                        workB = ClsSTC_GLB.STC_GLB.LineApproximation(pINDR_Wbt[0], pINDR_Wbt[1], pEz_Coeff[2], pEz_Coeff[3], pd_INDR_Wbt);
                        pRet_Ez_Coeff[nLoop1] = ClsSTC_GLB.STC_GLB.LineApproximation(pOutDR_Dbt[0], pOutDR_Dbt[2], workA, workB, pd_OutDR_Dbt);
                    }
                }

                if (blRet == true)
                {
                    // The last step works across Connect_Pct. The two per-bracket results go to
                    // LineApproximation with the bracket percentages and pd_Pct. When pd_Pct
                    // equals a table value, both end points hold that same value.
                    pd_Coeff[0] = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pConnect_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pConnect_Pct[1]), pRet_RPSMAX0[0], pRet_RPSMAX0[1], pd_Pct);
                    pd_Coeff[1] = ClsSTC_GLB.STC_GLB.LineApproximation(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pConnect_Pct[0]), ClsSTC_GLB.STC_GLB.Cnvrt_Double(pConnect_Pct[1]), pRet_Ez_Coeff[0], pRet_Ez_Coeff[1], pd_Pct);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdrRPSmaxInputCoeff: " + ex.Message.ToString());
                blRet = false;
            }

            return blRet;
        }

        ///  Convert_SP_General2Pelvitia
        public string Convert_SP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            // Maps a General SP model code to the Pelvitia code for a series. Returns "" when
            // neither column set matches or on error.
            string strRet = "";
            DataTable dt = null;
            string strQuery = "";

            try
            {
                // The SP_Model_G column is tried first. The SP3 column pair is queried only when
                // that finds no row. Both queries alias the result as Model, so one read serves
                // either.
                strQuery = " SELECT SP_Model_F AS Model FROM M_PipeSize_C WHERE Series = {0} And SP_Model_G = {1}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                int nRet = executeSelectQuery(strQuery, ref dt);
                if (nRet == 0)
                {
                    strQuery = " SELECT SP3_Model_F As Model FROM M_PipeSize_C WHERE Series = {0} And SP3_Model_G = {1}";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                    nRet = executeSelectQuery(strQuery, ref dt);
                }
                if (nRet > 0)
                {
                    strRet = dt.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Convert_SP_General2Pelvitia: " + ex.Message.ToString());
            }

            return strRet;
        }

        ///  Convert_OutdoorSP_General2Pelvitia
        public string Convert_OutdoorSP_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            // Maps a General SP model to SP_Model_F through M_PipeSize_A for one series. It uses a
            // single query with no SP3 fallback, takes the first matching row, and returns "" when
            // none matches or on an exception.
            string strRet = "";
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = " SELECT SP_Model_F AS Model FROM M_PipeSize_A WHERE Series = {0} And SP_Model_G = {1}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    strRet = dt.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Convert_OutdoorSP_General2Pelvitia: " + ex.Message.ToString());
            }

            return strRet;
        }

        ///  Convert_Hdr_Rb_General2Pelvitia
        public string Convert_Hdr_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            // Works like Convert_SP_General2Pelvitia but on M_Header: Hdr_Model_G first, then
            // Hdr3_Model_G only when nothing matched. Cnvert_D_Estination_Key passes both Header
            // and RBUnit codes through this method.
            string strRet = "";
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = " SELECT Hdr_Model_F AS Model FROM M_Header WHERE Series = {0} And Hdr_Model_G = {1}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                int nRet = executeSelectQuery(strQuery, ref dt);
                if (nRet == 0)
                {
                    strQuery = " SELECT Hdr3_Model_F As Model FROM M_Header WHERE Series = {0} And Hdr3_Model_G = {1}";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                    nRet = executeSelectQuery(strQuery, ref dt);
                }
                if (nRet > 0)
                {
                    strRet = dt.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Convert_Hdr_Rb_General2Pelvitia: " + ex.Message.ToString());
            }

            return strRet;
        }

        ///  Convert_Option_Model2ID
        public string Convert_Option_Model2ID(int pi_Brand, string ps_Model)
        {
            // Looks up Optn_ID by option name. OPnName_G is searched when pi_Brand equals
            // enmBrandID.GeneralXPUMY, and OPnName_F for any other value. The callers in this
            // document pass BrandKind values, which are compared here as integers. It returns ""
            // when no name matches.
            string strRet = "";
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = " SELECT Optn_ID FROM M_Option";
                if (pi_Brand == (int)Utils.enmBrandID.GeneralXPUMY)
                {
                    strQuery += " WHERE OPnName_G = {0}";
                }
                else
                {
                    strQuery += " WHERE OPnName_F = {0}";
                }
                strQuery = string.Format(strQuery, StringAdd(ps_Model));
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    strRet = dt.Rows[0]["Optn_ID"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Convert_Option_Model2ID: " + ex.Message.ToString());
            }

            return strRet;
        }

        ///  Convert_Rb_General2Pelvitia
        public string Convert_Rb_General2Pelvitia(string ps_Series, string ps_SP_Model_G)
        {
            // Maps Rb_Model_G to Rb_Model_F in M_RbUnit for the series. It uses a single query,
            // takes the first match, and returns "" when none is found.
            string strRet = "";
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = " SELECT Rb_Model_F AS Model FROM M_RbUnit WHERE Series = {0} And Rb_Model_G = {1}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_SP_Model_G));
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    strRet = dt.Rows[0]["Model"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Convert_Rb_General2Pelvitia: " + ex.Message.ToString());
            }

            return strRet;
        }

        //  get_T_Option
        public DataTable get_T_Option()
        {
            // Returns all of T_Option as a copy, or null on an exception.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM T_Option";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_T_Option: " + ex.Message.ToString());
            }

            return dtRet;
        }

        ///  Cnvert_D_Estination_Key
        public string[] Cnvert_D_Estination_Key(int pi_Kind, DataRow p_dtRow)
        {
            //  pi_Kind 0:DB用  1:編集用  2:編集用(明細出力)  3:管材ｺｰﾄﾞ(100番代)
            UnitConversion clsUnit = new UnitConversion();
            // All eight slots start as "" and are filled only when the final quantity is above
            // zero. So a null row, or a zero or negative quantity, returns an all-empty array.
            // pi_Kind selects which columns of p_dtRow are read, and each branch expects its own
            // column set.
            string[] psRet = new string[8] { "", "", "", "", "", "", "", "" };   //  0:Outdr_Index 1:Series 2:MDB_Kind 3:INDR_Index 4:Material_Kind 5:Unit_ID 6:Quantity 7:ModelCD

            //  パラメーターチェック
            if (p_dtRow == null)
            {
                // A null row returns the all-empty array without touching the database.
                return psRet;
            }

            try
            {
                int nOutdr_Index = 0;
                // Series is read before pi_Kind is checked, so rows of every kind need a Series
                // column. MDB_Kind is derived from that Series in every case.
                string sSeries = p_dtRow["Series"].ToString();                      //  Seriesは半角のまま
                int nMDB_Kind = Utils.Get_MDBKindOfSeries(sSeries);                 //  (Utils.enmMDB_Kind)
                int nINDR_Index = 0;
                int nMaterial_Kind = 0;
                string sUnit_ID = "";
                double dQuantity = 0;
                string strModelCD = "";

                // MaterialCode rows fix Material_Kind at 100. Unit_ID is "@" followed by the four
                // Uoption numbers, each left-padded with '0' to enmPadLen.UnitCode characters.
                // With a padding length of 3, the numbers 1, 2, 3 and 4 would give
                // "@001002003004".
                if (pi_Kind == (int)Utils.EnmEstimateKind.MaterialCode)
                {
                    nOutdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    nMaterial_Kind = 100;
                    dQuantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Nos"].ToString());
                    sUnit_ID = "@";
                    sUnit_ID += p_dtRow["Uoption_LNo"].ToString().PadLeft((int)Utils.enmPadLen.UnitCode, '0');
                    sUnit_ID += p_dtRow["Uoption_MNo"].ToString().PadLeft((int)Utils.enmPadLen.UnitCode, '0');
                    sUnit_ID += p_dtRow["Uoption_SNo"].ToString().PadLeft((int)Utils.enmPadLen.UnitCode, '0');
                    sUnit_ID += p_dtRow["Uoption_No"].ToString().PadLeft((int)Utils.enmPadLen.UnitCode, '0');
                }
                else if (pi_Kind == (int)Utils.EnmEstimateKind.OutdoorUnit)
                {
                    // Outdoor unit rows always count as quantity 1 with Material_Kind 1, and
                    // Outdr_Model becomes Unit_ID. INDR_Index stays 0.
                    nOutdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    sUnit_ID = p_dtRow["Outdr_Model"].ToString();
                    nMaterial_Kind = 1;
                    dQuantity = 1;
                }
                else if (pi_Kind == (int)Utils.EnmEstimateKind.Controller)
                {
                    // Controller rows take Material_Kind and Quantity from the row and leave both
                    // indexes at 0. Their Unit_ID is UnitCD, unchanged.
                    sUnit_ID = p_dtRow["UnitCD"].ToString();
                    nMaterial_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                    dQuantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                }
                else
                {
                    // Any other pi_Kind reads both indexes, ModelCD and Quantity. The
                    // material-specific Unit_ID logic below runs only when the quantity is
                    // positive.
                    nOutdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Outdr_Index"].ToString());
                    nINDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["INDR_Index"].ToString());

                    strModelCD = p_dtRow["ModelCD"].ToString();
                    if (nINDR_Index == 9999)      //  9999はDBには0でセットする
                    {
                        nINDR_Index = 0;
                    }
                    //  一括登録の場合でも、その行に室内機が設定されていなければスキップ
                    dQuantity = ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dtRow["Quantity"].ToString());
                    if (dQuantity > 0)
                    {
                        strModelCD = p_dtRow["ModelCD"].ToString();
                        nMaterial_Kind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_dtRow["Material_Kind"].ToString());
                        // The source column for Unit_ID depends on Material_Kind. TypeNo is used
                        // for OutdoorOption. UnitCD is used for MultiAdd, DECAnchor,
                        // OutdoorTubeModel and every other kind, with some kinds converted
                        // afterwards.
                        if (nMaterial_Kind == (int)Utils.EnmMaterialID.MultiAddD
                         || nMaterial_Kind == (int)Utils.EnmMaterialID.MultiAddP
                         )
                        {   //  MultiAdd
                            sUnit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else if (nMaterial_Kind == (int)Utils.EnmMaterialID.OutdoorOption)
                        {   //  オプション接続用
                            sUnit_ID = p_dtRow["TypeNo"].ToString();
                        }
                        else if (nMaterial_Kind == (int)Utils.EnmMaterialID.Refrig)
                        {   //  冷媒配管
                            sUnit_ID = p_dtRow["UnitCD"].ToString();
                            // Only row 0 of Utils._dtPrefernce is consulted. A Piping value of "1"
                            // sends UnitCD to Make_EstmPipe_UnitID_frm_Inch; any other value,
                            // including an empty one, sends it to Make_EstmPipe_UnitID.
                            if (Utils._dtPrefernce.Rows[0]["Piping"].ToString() == "1")
                            {   //  インチの場合は、インチからインチID変換
                                sUnit_ID = clsUnit.Make_EstmPipe_UnitID_frm_Inch(sUnit_ID);
                            }
                            else
                            {   //  ミリの場合は、ミリからインチID変換
                                sUnit_ID = clsUnit.Make_EstmPipe_UnitID(sUnit_ID);
                            }
                        }
                        else if (nMaterial_Kind == (int)Utils.EnmMaterialID.DECAnchor)
                        {   //  配管固定
                            sUnit_ID = p_dtRow["UnitCD"].ToString();
                        }
                        else if (nMaterial_Kind == (int)Utils.EnmMaterialID.OutdoorTubeModel)
                        {   //  配管固定アンカー
                            // Left-pads with '0' to five characters, so "123" becomes "00123".
                            // Codes of five or more characters are unchanged.
                            sUnit_ID = p_dtRow["UnitCD"].ToString().PadLeft(5, '0');
                        }
                        else
                        {   //  その他
                            sUnit_ID = p_dtRow["UnitCD"].ToString();
                            // With Brand "1", codes are translated through the General-to-Pelvitia
                            // lookups. A failed lookup leaves "" as Unit_ID rather than the code
                            // that was read.
                            if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1")
                            {
                                // Material kinds not listed in this switch keep UnitCD as read.
                                switch (nMaterial_Kind)
                                {
                                    case (int)Utils.EnmMaterialID.Unit:
                                        sUnit_ID = Convert_SP_General2Pelvitia(p_dtRow["Series"].ToString(), sUnit_ID);
                                        break;

                                    case (int)Utils.EnmMaterialID.OutdoorUnit:
                                        sUnit_ID = Convert_OutdoorSP_General2Pelvitia(p_dtRow["Series"].ToString(), sUnit_ID);
                                        break;

                                    case (int)Utils.EnmMaterialID.Header:
                                    case (int)Utils.EnmMaterialID.RBUnit:
                                        sUnit_ID = Convert_Hdr_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), sUnit_ID);
                                        break;

                                    case (int)Utils.EnmMaterialID.Option:
                                        // Option codes are converted to Optn_ID here with
                                        // BrandKind.Pelvitia. The other Brand path uses
                                        // BrandKind.XP, so the same code can resolve to a
                                        // different ID depending on the preference.
                                        sUnit_ID = Convert_Option_Model2ID((int)Utils.BrandKind.Pelvitia, sUnit_ID);
                                        break;

                                    case (int)Utils.EnmMaterialID.RBOption:
                                        sUnit_ID = Convert_Rb_General2Pelvitia(p_dtRow["Series"].ToString(), sUnit_ID);
                                        break;
                                }
                            }
                            else
                            {
                                // Outside Brand "1", only Option codes are converted. Every other
                                // kind keeps UnitCD.
                                if (nMaterial_Kind == (int)Utils.EnmMaterialID.Option)
                                {   //  オプション品
                                    sUnit_ID = Convert_Option_Model2ID((int)Utils.BrandKind.XP, sUnit_ID);
                                }
                            }
                        }
                    }
                }

                // This test gates all output. A row with a zero quantity returns all-empty strings
                // even though its indexes were parsed. The quantity is written with
                // double.ToString, so 2 becomes "2", and a fractional value uses the current
                // culture's decimal separator.
                if (dQuantity > 0)
                {
                    psRet[0] = nOutdr_Index.ToString();
                    psRet[1] = sSeries;
                    psRet[2] = nMDB_Kind.ToString();
                    psRet[3] = nINDR_Index.ToString();
                    psRet[4] = nMaterial_Kind.ToString();
                    psRet[5] = sUnit_ID;
                    psRet[6] = dQuantity.ToString();
                    psRet[7] = strModelCD;
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Cnvert_D_Estination_Key: " + ex.Message.ToString());
                // Only slot 0 is cleared here. An empty slot 0 is therefore common to the
                // null-row, zero-quantity and exception results.
                psRet[0] = "";
            }

            return psRet;
        }

        //  get_Estmt_MaterialList
        public DataTable get_Estmt_MaterialList()
        {
            // Returns the T_MaterialList rows whose Material_Kind is 3 or 12.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM T_MaterialList Where (Material_Kind = 3 or Material_Kind = 12)";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Estmt_MaterialList: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_Est_T_Outdoor
        public DataTable get_Est_T_Outdoor(int pi_Mode)
        {
            //  Mode 0 : 本来の室外機のみ 1:合体型親機
            DataTable dtRet = null;
            // Mode 0 returns only T_Outdoor rows with Conpo_No 0. Any other mode then searches,
            // for each of those rows, for rows with the same Outdr_Index and Series and a nonzero
            // Conpo_No. The first match overwrites that row's Outdr_Model and Conpo_No, and each
            // further match is appended as a new row.
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM T_Outdoor Where Conpo_No = 0";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);

                if (pi_Mode != 0)
                {   //  合体型親機
                    // Extra matches wait in dtConpo and are appended after the loop. The loop
                    // rereads dtRet.Rows.Count on each pass, so rows added during it would be
                    // looked up too.
                    DataTable dtConpo = new DataTable();
                    dtConpo.Columns.Add("Outdr_Index", typeof(Int32));
                    dtConpo.Columns.Add("Series", typeof(string));
                    dtConpo.Columns.Add("Outdr_Model", typeof(Int32));
                    dtConpo.Columns.Add("Conpo_No", typeof(Int32));

                    for (int i = 0; i < dtRet.Rows.Count; i++)
                    {
                        strQuery = "SELECT Outdr_Index, Series, Outdr_Model, Conpo_No FROM T_Outdoor WHERE Outdr_Index = {0} AND Series = {1} AND Conpo_No <> 0";
                        strQuery = string.Format(strQuery, dtRet.Rows[i]["Outdr_Index"].ToString(), StringAdd(dtRet.Rows[i]["Series"].ToString()));
                        executeSelectQuery(strQuery, ref dt);

                        // The query has no Order By, so the database's return order decides which
                        // component replaces the main row's model.
                        for (int j = 0; j < dt.Rows.Count; j++)
                        {
                            if (j == 0)
                            {
                                dtRet.Rows[i]["Outdr_Model"] = dt.Rows[j]["Outdr_Model"];
                                dtRet.Rows[i]["Conpo_No"] = dt.Rows[j]["Conpo_No"];
                            }
                            else
                            {
                                DataRow dr1 = dtConpo.NewRow();
                                dr1["Outdr_Index"] = dt.Rows[j]["Outdr_Index"];
                                dr1["Series"] = dt.Rows[j]["Series"];
                                dr1["Outdr_Model"] = dt.Rows[j]["Outdr_Model"];
                                dr1["Conpo_No"] = dt.Rows[j]["Conpo_No"];
                                dtConpo.Rows.Add(dr1);
                            }
                        }
                    }

                    foreach (DataRow dr in dtConpo.Rows)
                    {
                        // Appended rows set only these four columns. The other columns copied from
                        // T_Outdoor hold their defaults, which is DBNull unless the schema gives a
                        // default value.
                        DataRow dr1 = dtRet.NewRow();
                        dr1["Outdr_Index"] = dr["Outdr_Index"];
                        dr1["Series"] = dr["Series"];
                        dr1["Outdr_Model"] = dr["Outdr_Model"];
                        dr1["Conpo_No"] = dr["Conpo_No"];
                        dtRet.Rows.Add(dr1);
                    }
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Est_T_Outdoor: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_D_Estination
        public DataTable get_D_Estination()
        {
            // Returns the whole D_Estination table. The copy is renamed "D_Estimation", so code
            // that looks the table up by name must use that spelling.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM D_Estination";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
                dtRet.TableName = "D_Estimation";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_D_Estination
        public DataTable get_D_Estination(string ps_Series, string ps_MDB_Kind, string ps_Material_Kind, string ps_Unit_ID)
        {
            // Returns the D_Estination rows for one Series, MDB_Kind, Material_Kind and Unit_ID,
            // ordered by Outdr_Index. Series and Unit_ID pass through StringAdd, while the two
            // kind strings are inserted as given. get_D_Estination_Material_Refrg_Material1 calls
            // this once per grouped row.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM D_Estination Where Series = {0} And MDB_Kind = {1} And Material_Kind = {2} And Unit_ID = {3} Order By Outdr_Index";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), ps_MDB_Kind, ps_Material_Kind, StringAdd(ps_Unit_ID));
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_D_Estination_Exc
        public DataTable get_D_Estination_Exc(int pi_excOutr)
        {
            // Returns every D_Estination row with a positive Material_Kind except those whose
            // Outdr_Index equals pi_excOutr.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM D_Estination Where Outdr_Index <> {0} And Material_Kind > 0";
                strQuery = string.Format(strQuery, pi_excOutr);
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination_Exc: " + ex.Message.ToString());
            }

            return dtRet;
        }

        ///  get_D_Estination_Material
        public DataTable get_D_Estination_Material_Material1()
        {
            // Sums Quantity, Price and Discount_amount over rows with Outdr_Index above 0 and a
            // positive Material_Kind. The grouping covers the descriptive and price columns too,
            // so rows differing only in Remarks or Unit_Price stay separate. Two equal rows with
            // quantities 2 and 3 give one row with Sum_Quantity 5. disp_Series is "" where Series
            // equals "@@@" after StringAdd, and Series otherwise.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate FROM D_Estination Where Outdr_Index > 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";
                strQuery = string.Format(strQuery, StringAdd("@@@"));
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
            }

            return dtRet;
        }
        public DataTable get_D_Estination_Material_Material2()
        {
            UnitConversion clsUnit = new UnitConversion();

            // Uses the same grouping as get_D_Estination_Material_Material1 but over rows with
            // Outdr_Index 0 or below. The two methods split the positive-Material_Kind rows
            // between them with no overlap, and both report errors as get_D_Estination_Material.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, iif( Series = {0}, '', Series) AS disp_Series, Unit_Price, Discount_Rate FROM D_Estination Where Outdr_Index <= 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate";
                strQuery = string.Format(strQuery, StringAdd("@@@"));
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_D_Estination_tag3
        public DataTable get_D_Estination_tag3()
        {
            // Returns rows whose Material_Kind lies strictly between -3 and 0, which for whole
            // numbers means -1 and -2.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM D_Estination Where Material_Kind < 0 And Material_Kind > -3";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination_tag3: " + ex.Message.ToString());
            }

            return dtRet;
        }

        ///  get_D_Estination_Material_Refrg_Material1
        public DataTable get_D_Estination_Material_Refrg_Material1()
        {
            // Groups rows with any Outdr_Index except 0 and a positive Material_Kind by key and
            // names only. Rows with different Remarks or prices therefore fold together.
            // Unit_Price and Discount_Rate come back as 0.0, and Custun_Code, Family_Name and
            // Remarks start empty.
            DataTable dtRet = null;
            DataTable dt = null;
            DataTable dt2 = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT Series, MDB_Kind, Material_Kind, Unit_ID, Sum(Quantity) AS Sum_Quantity, Sum(Price) AS Sum_Price, Sum(Discount_amount) As Sum_Discount_amount, Model_Name, Type_Name, '' AS Custun_Code, '' AS Family_Name, '' AS Remarks, iif( Series = {0}, '', Series) AS disp_Series, 0.0 As Unit_Price, 0.0 As Discount_Rate FROM D_Estination Where Outdr_Index <> 0 And Material_Kind > 0 GROUP BY Series, MDB_Kind, Material_Kind, Unit_ID, Model_Name, Type_Name";
                strQuery = string.Format(strQuery, StringAdd("@@@"));
                executeSelectQuery(strQuery, ref dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each group takes Custun_Code, Family_Name and Remarks from the first row
                    // get_D_Estination returns for its key, which is the row with the lowest
                    // Outdr_Index. An empty result leaves the fields blank. This issues one extra
                    // query per group.
                    dt2 = get_D_Estination(dr["Series"].ToString(), dr["MDB_Kind"].ToString(), dr["Material_Kind"].ToString(), dr["Unit_ID"].ToString());
                    if (dt2.Rows.Count > 0)
                    {
                        dr["Custun_Code"] = dt2.Rows[0]["Custun_Code"].ToString();
                        dr["Family_Name"] = dt2.Rows[0]["Family_Name"].ToString();
                        dr["Remarks"] = dt2.Rows[0]["Remarks"].ToString();
                    }
                }

                dtRet = dt.Copy();

                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Estination_Material: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //  get_D_Est_Header_Footer
        public DataTable get_D_Est_Header_Footer()
        {
            // Returns D_Est_Header_Footer with the copy renamed Est_Header_Footer.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM D_Est_Header_Footer";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();

                releaseDataTable(ref dt);
                dtRet.TableName = "Est_Header_Footer";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_Est_Header_Footer: " + ex.Message.ToString());
            }

            return dtRet;
        }

        //　Get_SML_INDR_SHC_Ratio
        public double Get_SML_INDR_SHC_Ratio(int pi_INDR_Model, double pd_INDR_Dbt)
        {
            // Brackets pd_INDR_Dbt between the nearest M_SML_INDR_SC rows at or below it and at or
            // above it for the indoor model, then passes their Dbt and SHC_Ratio to
            // LineApproximation. Rows at Dbt 20 and 25 with pd_INDR_Dbt 22 give end points 20 and
            // 25; at exactly 25 both sides are the 25 row.
            DataTable dt = null;
            string strQuery = "";
            double[] pSHC_Ratio = new double[2];
            double[] pINDR_Dbt = new double[2];
            // 1 is the result whenever either side has no row or an exception occurs.
            double dRet = 1;

            try
            {
                strQuery = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt <= {1} Order By INDR_Dbt desc";
                strQuery = string.Format(strQuery, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    pINDR_Dbt[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Dbt"].ToString());
                    pSHC_Ratio[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["SHC_Ratio"].ToString());
                }
                else
                {
                    return dRet;
                }

                strQuery = " SELECT * FROM M_SML_INDR_SC WHERE INDR_Model = {0} And INDR_Dbt >= {1} Order By INDR_Dbt";
                strQuery = string.Format(strQuery, pi_INDR_Model, Utils.ConvertDecimalSeparator(pd_INDR_Dbt));
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    pINDR_Dbt[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Dbt"].ToString());
                    pSHC_Ratio[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["SHC_Ratio"].ToString());
                }
                else
                {
                    return dRet;
                }
                releaseDataTable(ref dt);

                dRet = ClsSTC_GLB.STC_GLB.LineApproximation(pINDR_Dbt[0], pINDR_Dbt[1], pSHC_Ratio[0], pSHC_Ratio[1], pd_INDR_Dbt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_SML_INDR_SHC_Ratio: " + ex.Message.ToString());
            }

            return dRet;
        }

        //  get_M_ExcptEstimate
        public DataTable get_M_ExcptEstimate()
        {
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM M_ExcptEstimate";
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ExcptEstimate: " + ex.Message.ToString());
            }

            return dtRet;
        }

        public double get_M_ConnectRestrictPct(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict, out double pd_Outdr_TmpHiLmt_C)
        {
            // Returns Connect from the first M_ConnectRestrict row matching all four keys, and
            // Outdr_TmpHiLmt_C through the out parameter. Both start at 9000 and stay there when
            // no row matches or an exception occurs. A stored 0 is also replaced by 9000, so a
            // zero in the table and a missing row give the same value.
            double dRet = 9000;
            pd_Outdr_TmpHiLmt_C = 9000;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                if (executeSelectQuery(strQuery, ref dt) > 0)
                {
                    dRet = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    if (dRet == 0)
                    {
                        dRet = 9000;
                    }
                    pd_Outdr_TmpHiLmt_C = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_TmpHiLmt_C"].ToString());
                    if (pd_Outdr_TmpHiLmt_C == 0)
                    {
                        pd_Outdr_TmpHiLmt_C = 9000;
                    }
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
            }

            return dRet;
        }

        public DataTable get_M_ConnectRestrict(string ps_Series, int pi_Outdr_Type, int pi_Cnect_Restrct, int pi_Mixed_Restrict)
        {
            // Returns every row matching the same four keys that get_M_ConnectRestrictPct reads,
            // as a copy. Errors are reported as get_M_ConnectRestrictPct.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery = "SELECT * FROM M_ConnectRestrict Where Series = {0} And Outdr_Type = {1} And Cnect_Restrct = {2} And Mixed_Restrict = {3}";
                strQuery = string.Format(strQuery, StringAdd(ps_Series), pi_Outdr_Type, pi_Cnect_Restrct, pi_Mixed_Restrict);
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ConnectRestrictPct: " + ex.Message.ToString());
            }

            return dtRet;
        }
        
        //  Get_FM_Option4BranchBox
        public DataTable Get_FM_Option4BranchBox(string ps_Series)
        {
            // Returns M_Option rows for a series, each with its option kind's M_Language message,
            // limited to M_OPtionCntrl entries whose INDR_Model is -1. The WHERE conditions on
            // M_OPtionCntrl drop options with no control row despite the LEFT JOINs. An option
            // with several matching control rows appears once per row, since there is no Distinct.
            DataTable dtRet = null;
            DataTable dt = null;
            string strQuery = "";

            try
            {
                strQuery =  " SELECT M_Option.*, M_Language.Message";
                strQuery += " FROM ((M_Option LEFT JOIN M_OPtionCntrl ON M_Option.Optn_ID = M_OPtionCntrl.Optn_ID)";
                strQuery += " LEFT JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind)";
                strQuery += " LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No";
                strQuery += " WHERE M_OPtionCntrl.Series = {0} AND M_OPtionCntrl.INDR_Model = -1 ";
                strQuery = string.Format(strQuery, StringAdd(ps_Series));
                executeSelectQuery(strQuery, ref dt);
                dtRet = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_FM_Option4BranchBox: " + ex.Message.ToString());
            }

            return dtRet;
        }
     }
}

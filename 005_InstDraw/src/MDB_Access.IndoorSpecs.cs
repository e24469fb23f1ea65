/*
 * Builds SQL SELECT statements for the indoor unit, outdoor unit and capacity grid tables, runs
 * them, and returns DataTables, single values or computed capacities. Every query is put together
 * with string.Format and passed to executeSelectQuery, which fills a temporary DataTable by ref;
 * that table is then handed to releaseDataTable. List lookups return a Copy taken before the
 * release, and single-value lookups read only row 0. Capacity methods query a grid four times to
 * find the bracketing rows around a requested indoor and outdoor temperature, then combine them
 * through STC_GLB.LineApproximation. No method lets an exception escape its try: each one logs
 * through SubMessageOut with a first argument of 1 and returns its default result.
 */
using System;

using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

/// **************************************************************************
/// <summary>
///   SQL文作成関数集クラス
/// </summary>
/// **************************************************************************
namespace Inst_Draw
{
    public partial class MDB_Access
    {
        /// <summary>
        /// Returns the indoor models for one series and type that can still be selected, with all
        /// M_Indoor columns plus Select_Order, sorted by Select_Order. A model is left out when its
        /// Discon_Flg is neither 0 nor Null, or when it has no name for the brand set in the
        /// preference table.
        /// </summary>
        public System.Data.DataTable Get_IndoorSpecs(string ps_Series, string ps_INDR_Type)
        {
            // _dtRtnTemp is filled by executeSelectQuery through ref and given back to
            // releaseDataTable. _dtResult is what the caller gets, and it stays null if anything
            // in the try throws.
            System.Data.DataTable _dtRtnTemp = null;
            System.Data.DataTable _dtResult = null;
            string sqlWhere = "";

            // Reading Utils._dtPrefernce.Rows[0] is inside the try. If the preference table has no
            // rows, the method logs the exception and returns null instead of throwing.
            try
            {
                // シリーズ、室内機型式より室内機型式名称、室内機型式で該当するレコードセットを作成

                string _sColumn = "M_Indoor.INDR_Name_F";
                // The brand decides which name column must be filled in. The exact string "1"
                // selects INDR_Name_G. Any other value that Cnvrt_int turns into a nonzero number
                // selects INDR_Name_X. Everything else keeps INDR_Name_F.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") _sColumn = "M_Indoor.INDR_Name_G";
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0) _sColumn = "M_Indoor.INDR_Name_X";

                // {2} appears twice in the text, and string.Format fills both places with the same
                // column name, so a row must have a name that is neither empty nor Null in that
                // column. Discon_Flg counts as current when it is 0 or Null.
                sqlWhere = " SELECT M_Indoor.*, M_Indr_Select.Select_Order FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model" +
                           " WHERE(((M_Indr_Select.Series) = {0}) AND((M_Indr_Select.INDR_Type) = {1}) AND((M_Indoor.Discon_Flg) = 0 Or(M_Indoor.Discon_Flg) Is Null)) AND ({2} <> '' And {2} Is Not Null) Order By M_Indr_Select.Select_Order";

                // Only the series goes through StringAdd. ps_INDR_Type is inserted exactly as the
                // caller passes it, so it must already be in the form its position in the WHERE
                // clause needs.
                sqlWhere = string.Format(sqlWhere, StringAdd(ps_Series), ps_INDR_Type, _sColumn);

                // The row count returned here is not checked; whatever table executeSelectQuery
                // leaves in _dtRtnTemp is copied. The copy must be taken before releaseDataTable,
                // which receives the temporary table by ref.
                this.executeSelectQuery(sqlWhere, ref _dtRtnTemp);

                //テーブルのコピーを作成
                _dtResult = _dtRtnTemp.Copy();

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorSpec: " + Ex.Message.ToString());
            }
            finally
            {

            }

            // Null after a logged exception, otherwise the copied table.
            return _dtResult;
        }

        /// <summary>
        /// Returns every M_Indoor row whose CntrllrID matches. ps_CntrllrID is inserted as given,
        /// without StringAdd, so the caller supplies it in the form the comparison needs. Returns
        /// null after a logged exception.
        /// </summary>
        public System.Data.DataTable Get_IndoorSpec_ControllerID(string ps_CntrllrID)
        {
            System.Data.DataTable _dtRtnTemp = null;
            System.Data.DataTable _dtResult = null;
            string sqlWhere = "";

            try
            {
                // コントローラIDより型式仕様情報を作成

                sqlWhere = " SELECT * FROM M_Indoor WHERE CntrllrID = {0}";
                // {0} is the only placeholder, so the controller ID makes up the whole condition.
                sqlWhere = string.Format(sqlWhere, ps_CntrllrID);
                this.executeSelectQuery(sqlWhere, ref _dtRtnTemp);

                //テーブルのコピーを作成
                _dtResult = _dtRtnTemp.Copy();

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorSpec_ControllerID: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _dtResult;
        }

        /// <summary>
        /// Finds full M_Indoor rows by display name, comparing against the name column of the brand
        /// stored in the preference table.
        /// </summary>
        public System.Data.DataTable Get_IndoorSpec_Model(string ps_INDR_Name)
        {
            System.Data.DataTable _dtRtnTemp = null;
            System.Data.DataTable _dtResult = null;
            string sqlWhere = "";

            try
            {
                // 室内機型式より型式仕様情報を作成
                switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    // The brand is converted once with Cnvrt_int. 0 matches on INDR_Name_F, 1 on
                    // INDR_Name_G, and every other result, negative numbers included, on
                    // INDR_Name_X.
                    case 0:
                        sqlWhere = " SELECT * FROM M_Indoor WHERE INDR_Name_F = {0}";
                        break;
                    case 1:
                        sqlWhere = " SELECT * FROM M_Indoor WHERE INDR_Name_G = {0}";
                        break;
                    default:
                        sqlWhere = " SELECT * FROM M_Indoor WHERE INDR_Name_X = {0}";
                        break;
                }

                // The name is passed through StringAdd, as the series is in the other list
                // lookups.
                sqlWhere = string.Format(sqlWhere, StringAdd(ps_INDR_Name));
                this.executeSelectQuery(sqlWhere, ref _dtRtnTemp);

                //テーブルのコピーを作成
                _dtResult = _dtRtnTemp.Copy();

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorSpec_Model: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _dtResult;
        }

        /// <summary>
        /// Turns an INDR_Model code into a display name for the brand given in pi_Brand, not the
        /// brand in the stored preference. Returns an empty string when no row matches or an
        /// exception is logged. When several rows match, only the first is read.
        /// </summary>
        public string Get_IndoorModelName(string ps_INDR_Model, int pi_Brand)
        {
            System.Data.DataTable _dtRtnTemp = null;
            string _sResult = "";
            string sqlWhere = "";

            try
            {
                // 室内機型式コードより型式名称を作成

                sqlWhere = " SELECT INDR_Name_F, INDR_Name_G, INDR_Name_X FROM M_Indoor WHERE INDR_Model = {0}";
                sqlWhere = string.Format(sqlWhere, ps_INDR_Model);
                // The name columns are read only when executeSelectQuery reports more than zero
                // rows. A Null name becomes an empty string through DBNull's ToString.
                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    // pi_Brand 0 reads INDR_Name_F, 1 reads INDR_Name_G, and any other value reads
                    // INDR_Name_X. This matches the switch in Get_IndoorSpec_Model.
                    if (pi_Brand == 0)
                    {
                        _sResult = _dtRtnTemp.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else if (pi_Brand == 1)
                    {
                        _sResult = _dtRtnTemp.Rows[0]["INDR_Name_G"].ToString();
                    }
                    else
                    {
                        _sResult = _dtRtnTemp.Rows[0]["INDR_Name_X"].ToString();
                    }
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorModelName: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _sResult;
        }

        /// <summary>
        /// Returns INDR_ModelCD as a double. The result is 0 both when no row matches and when an
        /// exception is logged, so a caller cannot tell a stored zero apart from a miss.
        /// </summary>
        public double Get_IndoorModelCD(string ps_INDR_Model)
        {
            double _dResult = 0;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";

            try
            {
                // 室内機型式より型式CD値を取得

                sqlWhere = " SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = {0}";
                sqlWhere = string.Format(sqlWhere, ps_INDR_Model);
                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    // The value goes through ToString and then Cnvrt_Double, so the column type in
                    // the database does not matter here.
                    _dResult = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_ModelCD"].ToString());
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorModelCD: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _dResult;
        }

        /// <summary>
        /// Computes the TC_Capa and SC_Capa of an indoor model at the requested indoor and outdoor
        /// temperatures, from the grid table named in ps_TblName. Returns true with both outputs
        /// set, or false with both left at 0.0.
        /// </summary>
        public bool Get_IndoorCoolingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            bool _bRetu = true;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";

            // Slot i holds the row found by query i. Slot 0 is indoor at or below and outdoor at
            // or below the request. Slot 1 is indoor at or above and outdoor at or below. Slot 2
            // is indoor at or below and outdoor at or above. Slot 3 is indoor at or above and
            // outdoor at or above.
            double[] _dbTC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbSC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbINDR_Temps = new double[] { 0, 0, 0, 0 };
            double[] _dbOutDR_Temps = new double[] { 0, 0, 0, 0 };

            // The out parameters are set before the try, so a caller sees 0.0 on every false
            // return.
            TC_Capa = 0.0;
            SC_Capa = 0.0;

            try
            {
                // 冷房能力を取得

                // 室内温度、室外温度が範囲内の場合、または上側・下側を超えるか同状態の場合はそのまま表示

                for (int i = 0; i < 4; i++)
                {
                    // Each WHERE clause picks one quadrant around the request, and the ORDER BY
                    // puts the nearest grid row first, because only Rows[0] is read. For example,
                    // with a grid of indoor 26 and 27 and outdoor 30 and 35, a request for indoor
                    // 26.5 and outdoor 33 gives (26,30), (27,30), (26,35) and (27,35) for queries
                    // 0 to 3.
                    sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            // The sort is on INDR_Tmp first. The indoor value nearest the request
                            // wins, and then the nearest outdoor value within that indoor value.
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }

                    // {1} gets pd_InTmp and {2} gets pd_OutTmp, even though the parameter list
                    // puts OutTmp first. Both temperatures pass through
                    // Utils.ConvertDecimalSeparator. The table name and the model are inserted as
                    // given.
                    sqlWhere = string.Format(sqlWhere, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);

                    // When the request falls exactly on a grid value, both the "at or below" and
                    // "at or above" queries return that value, so the pair holds equal
                    // temperatures. If any quadrant has no row, for example for an indoor
                    // temperature above the highest one in the grid, the loop stops.
                    if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                    {
                        _dbINDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_Tmp"].ToString());
                        _dbOutDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["OutDR_Tmp"].ToString());
                        _dbTC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["TC_Capa"].ToString());
                        _dbSC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // After the break, the remaining slots stay at zero and _bRetu is false,
                        // so the calculation below is skipped.
                        _bRetu = false;
                        break;
                    }

                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);

                // The first stage gives LineApproximation two indoor temperatures, two capacities
                // and pd_InTmp. It runs once with the capacities from slots 0 and 1, and once with
                // those from slots 2 and 3.
                if (_bRetu)
                {
                    //給気温度（上側）の比例計算
                    double Tc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbTC_Caps[0], _dbTC_Caps[1], pd_InTmp);
                    double Sc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbSC_Caps[0], _dbSC_Caps[1], pd_InTmp);

                    //給気温度（下側）の比例計算
                    double Tc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbTC_Caps[2], _dbTC_Caps[3], pd_InTmp);
                    double Sc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbSC_Caps[2], _dbSC_Caps[3], pd_InTmp);

                    // The second stage works along outdoor temperature, between slots 0 and 2, at
                    // pd_OutTmp. In the example above those are 30 and 35, evaluated at 33.
                    TC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Tc1, Tc2, pd_OutTmp);
                    SC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Sc1, Sc2, pd_OutTmp);
                }

            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity: " + Ex.Message.ToString());
                // An exception also reports false. The outputs keep 0.0 unless the exception
                // happened after they were assigned.
                _bRetu = false;
            }
            finally
            {

            }

            return _bRetu;
        }

        /// <summary>
        /// The same calculation as Get_IndoorCoolingActCapacity, but it reads the fixed table
        /// M_Indoor_TCCapa_MCML, whose rows are also keyed by OutDR_Model.
        /// </summary>
        public bool Get_IndoorCoolingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            bool _bRetu = true;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";

            double[] _dbTC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbSC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbINDR_Temps = new double[] { 0, 0, 0, 0 };
            double[] _dbOutDR_Temps = new double[] { 0, 0, 0, 0 };

            string _sTbl = "M_Indoor_TCCapa_MCML";

            // Starts as the caller's outdoor model, and is replaced with "0" when the probe below
            // finds nothing.
            string _sOutDR_Model = ps_OutDR_Model;

            TC_Capa = 0.0;
            SC_Capa = 0.0;

            try
            {
                //MCMLの室外機型式に該当しない場合は、親型式
                sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                sqlWhere = string.Format(sqlWhere, _sTbl, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model, ps_OutDR_Model);

                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) == 0)
                {
                    // After the fallback, all four quadrant queries look for OutDR_Model "0". If
                    // those rows do not exist either, the method returns false.
                    _sOutDR_Model = "0";
                }

                // 冷房能力を取得

                // 室内温度、室外温度が範囲内の場合、または上側・下側を超えるか同状態の場合はそのまま表示
                for (int i = 0; i < 4; i++)
                {
                    sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }

                    // {4} is _sOutDR_Model as left by the probe, not ps_OutDR_Model.
                    sqlWhere = string.Format(sqlWhere, _sTbl, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model, _sOutDR_Model);

                    // The rules are the same as for the plain cooling grid: only Rows[0] is read,
                    // and an empty quadrant stops the loop with false.
                    if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                    {
                        _dbINDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_Tmp"].ToString());
                        _dbOutDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["OutDR_Tmp"].ToString());
                        _dbTC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["TC_Capa"].ToString());
                        _dbSC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        _bRetu = false;
                        break;
                    }

                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);

                // The evaluation order is the same as in Get_IndoorCoolingActCapacity: first along
                // indoor temperature for the two capacity pairs, then along outdoor temperature
                // between slots 0 and 2.
                if (_bRetu)
                {
                    //給気温度（上側）の比例計算
                    double Tc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbTC_Caps[0], _dbTC_Caps[1], pd_InTmp);
                    double Sc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbSC_Caps[0], _dbSC_Caps[1], pd_InTmp);

                    //給気温度（下側）の比例計算
                    double Tc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbTC_Caps[2], _dbTC_Caps[3], pd_InTmp);
                    double Sc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbSC_Caps[2], _dbSC_Caps[3], pd_InTmp);

                    TC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Tc1, Tc2, pd_OutTmp);
                    SC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Sc1, Sc2, pd_OutTmp);
                }

            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity_MCML: " + Ex.Message.ToString());
                // Any exception, including one from the probe, reports false and leaves the
                // outputs at their current values.
                _bRetu = false;
            }
            finally
            {

            }

            return _bRetu;
        }

        /// <summary>
        /// Computes HC_Capa from the grid table named in ps_TblName, using the same four quadrant
        /// queries and the same two-stage evaluation as the cooling method. Returns false with
        /// HC_Capa at 0.0 when a quadrant is empty or an exception is logged.
        /// </summary>
        public bool Get_IndoorHeatingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            bool _bRetu = true;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";

            double[] _dbHC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbINDR_Temps = new double[] { 0, 0, 0, 0 };
            double[] _dbOutDR_Temps = new double[] { 0, 0, 0, 0 };

            HC_Capa = 0.0;

            try
            {
                // 暖房能力を取得

                // 室内温度、室外温度が範囲内の場合、または上側・下側を超えるか同状態の場合はそのまま表示

                for (int i = 0; i < 4; i++)
                {

                    // Only HC_Capa is selected, so each slot holds one capacity instead of two.
                    sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }

                    sqlWhere = string.Format(sqlWhere, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);

                    // Rows[0] is the nearest grid row in the quadrant because of the ORDER BY. An
                    // empty quadrant breaks out of the loop.
                    if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                    {
                        _dbINDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_Tmp"].ToString());
                        _dbOutDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["OutDR_Tmp"].ToString());
                        _dbHC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        _bRetu = false;
                        break;
                    }

                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);

                // 室内温度、室外温度が範囲内の場合、または上側・下側を超えるか同状態の場合はそのまま表示
                if (_bRetu)
                {
                    //給気温度（上側）の比例計算
                    double Hc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbHC_Caps[0], _dbHC_Caps[1], pd_InTmp);

                    //給気温度（下側）の比例計算
                    double Hc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbHC_Caps[2], _dbHC_Caps[3], pd_InTmp);

                    // The outdoor temperatures from slots 0 and 2 bound the final step, evaluated
                    // at pd_OutTmp.
                    HC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Hc1, Hc2, pd_OutTmp);
                }
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity: " + Ex.Message.ToString());
                _bRetu = false;
            }
            finally
            {

            }

            return _bRetu;
        }

        /// <summary>
        /// The heating version of the two-table fallback. It reads M_Indoor_HCCapa_MCML and uses
        /// OutDR_Model "0" when the caller's outdoor model has no row at or below both requested
        /// temperatures.
        /// </summary>
        public bool Get_IndoorHeatingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            bool _bRetu = true;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";

            double[] _dbHC_Caps = new double[] { 0, 0, 0, 0 };
            double[] _dbINDR_Temps = new double[] { 0, 0, 0, 0 };
            double[] _dbOutDR_Temps = new double[] { 0, 0, 0, 0 };

            string _sTbl = "M_Indoor_HCCapa_MCML";

            string _sOutDR_Model = ps_OutDR_Model;

            HC_Capa = 0.0;

            try
            {
                //MCMLの室外機型式に該当しない場合は、親型式
                sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4}";
                sqlWhere = string.Format(sqlWhere, _sTbl, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model, _sOutDR_Model);

                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) == 0)
                {
                    // From here on, every quadrant query uses "0" in place of the caller's model.
                    _sOutDR_Model = "0";
                }

                // 暖房能力を取得

                for (int i = 0; i < 4; i++)
                {

                    sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            sqlWhere = sqlWhere + " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }

                    // {4} carries the outdoor model chosen after the probe.
                    sqlWhere = string.Format(sqlWhere, _sTbl, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model, _sOutDR_Model);

                    if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                    {
                        _dbINDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_Tmp"].ToString());
                        _dbOutDR_Temps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["OutDR_Tmp"].ToString());
                        _dbHC_Caps[i] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        _bRetu = false;
                        break;
                    }

                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);

                // 室内温度、室外温度が範囲内の場合、または上側・下側を超えるか同状態の場合はそのまま表示
                if (_bRetu)
                {
                    //給気温度（上側）の比例計算
                    double Hc1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbHC_Caps[0], _dbHC_Caps[1], pd_InTmp);

                    //給気温度（下側）の比例計算
                    double Hc2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbHC_Caps[2], _dbHC_Caps[3], pd_InTmp);

                    // HC_Capa is assigned only when all four quadrants were found, and stays 0.0
                    // otherwise.
                    HC_Capa = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], Hc1, Hc2, pd_OutTmp);
                }
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity_MCML: " + Ex.Message.ToString());
                _bRetu = false;
            }
            finally
            {

            }

            return _bRetu;
        }

        /// <summary>
        /// Computes an outdoor unit's capacity at load percentage pd_Pct and the requested
        /// temperatures. It finds the two ABL_Pct rows that bracket pd_Pct, evaluates the
        /// temperature grid at each, and combines the two results along the percentage. pi_Kind 0
        /// reads TC_Capa, and any other value reads HC_Capa.
        /// </summary>
        public bool Get_OutdoorActCapacity(string ps_TblName, string ps_OutDR_Model, int pi_Kind, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            bool _bRetu = true;
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";
            double[] _dbCapas = new double[] { 0, 0, 0, 0 };
            double[] _dbINDR_Temps = new double[] { 0, 0, 0, 0 };
            double[] _dbOutDR_Temps = new double[] { 0, 0, 0, 0 };

            string[] _sPcts = new string[] { "", "" };

            double[] _dbPct_Capa = new double[] { 0, 0 };

            // Example: pd_Pct 72.4 gives 72 and 73, and a whole value such as 70 gives 70 twice.
            // These conversions run before the try, so pd_Pct must fit in an int and must not be
            // NaN.
            int[] _dbPcts = new int[] { 0, 0 };
            // pct floor
            _dbPcts[0] = Convert.ToInt32(System.Math.Floor(pd_Pct));

            // pct ceiling
            _dbPcts[1] = Convert.ToInt32(System.Math.Ceiling(pd_Pct));

            // The output is set before the try, so it is 0.0 on every false return.
            pd_Capa = 0.0;

            try
            {
                string _sStdbName;

                // 上限下限のPctを取得
                for (int i = 0; i < 2; i++)
                {
                    // Query 0 finds the largest ABL_Pct at or below the floor, and query 1 the
                    // smallest at or above the ceiling, for this outdoor model. For example, if
                    // the table holds 50, 75 and 100, a pd_Pct of 72.4 gives 50 and 75.
                    sqlWhere = "SELECT ABL_Pct From {0}";
                    switch (i)
                    {
                        case 0:
                            sqlWhere = sqlWhere + " WHERE ABL_Pct <= {1} And OutDR_Model = {2} Order By ABL_Pct desc";
                            break;
                        case 1:
                            sqlWhere = sqlWhere + " WHERE ABL_Pct >= {1} And OutDR_Model = {2} Order By ABL_Pct";
                            break;
                    }

                    // The whole-number percentages are inserted directly, without
                    // ConvertDecimalSeparator.
                    sqlWhere = string.Format(sqlWhere, ps_TblName, _dbPcts[i], ps_OutDR_Model);

                    if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                    {
                        // Kept as a string so the exact stored value can be put back into {3}
                        // below, and parsed with Cnvrt_Double only at the end.
                        _sPcts[i] = _dtRtnTemp.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // This returns from inside the try. It happens when pd_Pct is above the
                        // largest or below the smallest ABL_Pct for the model.
                        _bRetu = false;
                        return _bRetu;
                    }

                }

                // Aliasing the chosen column as Capacity lets the read below use one name for both
                // kinds.
                _sStdbName = "TC_Capa As Capacity";
                if (pi_Kind != 0) _sStdbName = "HC_Capa As Capacity";

                // 各pctにおける室温比例計算 

                for (int i = 0; i < 2; i++)
                {

                    // The four slot arrays are shared by both percentages. The values for i = 0
                    // are used to fill _dbPct_Capa[0] before i = 1 overwrites them.
                    for (int j = 0; j < 4; j++)
                    {
                        sqlWhere = " SELECT INDR_Tmp, OutDR_Tmp," + _sStdbName + " FROM {0} Where ABL_Pct = {3}";
                        switch (j)
                        {
                            case 0:
                                sqlWhere = sqlWhere + " And INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                                break;
                            case 1:
                                sqlWhere = sqlWhere + " And INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                                break;
                            case 2:
                                sqlWhere = sqlWhere + " And INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                                break;
                            case 3:
                                sqlWhere = sqlWhere + " And INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                                break;
                        }

                        // {3} is the ABL_Pct string for this pass, and {4} is the outdoor model.
                        // The temperatures fill {1} and {2} as in the indoor methods.
                        sqlWhere = string.Format(sqlWhere, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), _sPcts[i], ps_OutDR_Model);

                        if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                        {
                            _dbINDR_Temps[j] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["INDR_Tmp"].ToString());
                            _dbOutDR_Temps[j] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["OutDR_Tmp"].ToString());
                            _dbCapas[j] = STC_GLB.Cnvrt_Double(_dtRtnTemp.Rows[0]["Capacity"].ToString());
                        }
                        else
                        {
                            // The break ends only the inner loop. The second percentage is still
                            // queried, but nothing sets _bRetu back to true, so both later
                            // calculations are skipped and pd_Capa stays 0.0.
                            _bRetu = false;
                            break;
                        }

                    }

                    //テーブルのメモリを解放
                    this.releaseDataTable(ref _dtRtnTemp);

                    if (_bRetu)
                    {
                        //給気温度（上側）の比例計算
                        double cap1 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbCapas[0], _dbCapas[1], pd_InTmp);

                        //給気温度（下側）の比例計算
                        double cap2 = STC_GLB.LineApproximation(_dbINDR_Temps[0], _dbINDR_Temps[1], _dbCapas[2], _dbCapas[3], pd_InTmp);

                        // _dbPct_Capa[i] is the capacity at the requested temperatures for ABL_Pct
                        // _sPcts[i]. In the example, those are the values at 50 and at 75.
                        _dbPct_Capa[i] = STC_GLB.LineApproximation(_dbOutDR_Temps[0], _dbOutDR_Temps[2], cap1, cap2, pd_OutTmp);
                    }
                }


                // The last step gives LineApproximation the two ABL_Pct values, their two
                // capacities and pd_Pct. When pd_Pct lands on a stored percentage, for example
                // exactly 75, both ends are the same row.
                if (_bRetu)
                {
                    // Pctの比例計算 
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(_sPcts[0]), STC_GLB.Cnvrt_Double(_sPcts[1]), _dbPct_Capa[0], _dbPct_Capa[1], pd_Pct);
                }

            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorHeatingStdCapa: " + Ex.Message.ToString());
                _bRetu = false;
            }
            finally
            {

            }

            return _bRetu;
        }

        /// <summary>
        /// Returns a message text for an indoor type within a series. pi_Kind 1 follows
        /// Summary_Msg_No, and any other value follows Msg_No. Because of the LEFT JOIN, a type
        /// with no matching message still returns a row, and its Null Message becomes an empty
        /// string. The result is also empty when the type is not found or an exception is logged.
        /// </summary>
        public string Get_IndoorTypeDescription(int pi_Kind, string ps_Series, int INDR_Type)
        {
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";
            string _sResult = "";

            try
            {
                // シリーズ、室内機型式より説明文を取得
                if (pi_Kind == 1)
                {
                    sqlWhere = " SELECT M_Language.Message FROM M_IndrType LEFT JOIN M_Language ON M_IndrType.Summary_Msg_No = M_Language.Msg_No WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }
                else
                {
                    sqlWhere = " SELECT M_Language.Message FROM M_IndrType LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }
                // Here the type number fills {0} and the series, through StringAdd, fills {1}.
                sqlWhere = string.Format(sqlWhere, INDR_Type, StringAdd(ps_Series));

                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    _sResult = _dtRtnTemp.Rows[0]["Message"].ToString();
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorTypeDescription: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _sResult;
        }

        /// <summary>
        /// Reads a name column, not a separate description field. Brand 0 gives INDR_Name_F and
        /// every other brand gives INDR_Name_G. INDR_Name_X is not selected here. The model is
        /// taken as an int and inserted directly.
        /// </summary>
        public string Get_IndoorModelDescription(int INDR_Model, int pi_brand)
        {
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";
            string _sResult = "";

            try
            {
                // 室内機型式より説明文を取得
                sqlWhere = " SELECT INDR_Name_F, INDR_Name_G FROM M_Indoor WHERE INDR_Model = {0}";
                sqlWhere = string.Format(sqlWhere, INDR_Model);
                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    if (pi_brand == 0)
                    {
                        _sResult = _dtRtnTemp.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else
                    {
                        _sResult = _dtRtnTemp.Rows[0]["INDR_Name_G"].ToString();
                    }
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorModelDescription: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _sResult;
        }

        /// <summary>
        /// Returns Pict_FileName of the first matching M_Indoor row. It returns an empty string
        /// when there is no match, the column is Null, or an exception is logged. The model is
        /// inserted without StringAdd.
        /// </summary>
        public string Get_IndoorPict_FileName(string INDR_Model)
        {
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";
            string _sResult = "";

            try
            {
                // 室内機ファイル名称を取得
                sqlWhere = " SELECT Pict_FileName FROM M_Indoor WHERE INDR_Model = {0}";
                sqlWhere = string.Format(sqlWhere, INDR_Model);
                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    _sResult = _dtRtnTemp.Rows[0]["Pict_FileName"].ToString();
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorPict_FileName: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _sResult;
        }

        /// <summary>
        /// The outdoor version of the picture lookup, reading M_Outdoor by OutDR_Model, with the
        /// same empty-string results.
        /// </summary>
        public string Get_OutdoorPict_FileName(string OutDR_Model)
        {
            System.Data.DataTable _dtRtnTemp = null;
            string sqlWhere = "";
            string _sResult = "";

            try
            {
                // 室外機ファイル名称を取得
                sqlWhere = " SELECT Pict_FileName FROM M_Outdoor WHERE OutDR_Model = {0}";
                sqlWhere = string.Format(sqlWhere, OutDR_Model);
                if (this.executeSelectQuery(sqlWhere, ref _dtRtnTemp) > 0)
                {
                    _sResult = _dtRtnTemp.Rows[0]["Pict_FileName"].ToString();
                }

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {
                //エラーログ書き込み
                this.SubMessageOut(1, "Get_OutdoorPict_FileName: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _sResult;
        }

        /// <summary>
        /// Like Get_IndoorSpecs, but it also joins M_IndrType on type and series. The type must
        /// therefore have a row for the series, and that row must not be discontinued. The type is
        /// an int here, and Select_Order comes before the M_Indoor columns.
        /// </summary>
        public System.Data.DataTable Get_IndoorSpecInfoOrderBy(string ps_Series, int pi_INDR_Type)
        {
            System.Data.DataTable _dtRtnTemp = null;
            System.Data.DataTable _dtResult = null;
            string sqlWhere = "";

            try
            {
                // シリーズ、室内機型式より室内機型式名称、室内機型式で該当するレコードセットを作成
                string _sColumn = "M_Indoor.INDR_Name_F";
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") _sColumn = "M_Indoor.INDR_Name_G";
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0) _sColumn = "M_Indoor.INDR_Name_X";

                sqlWhere = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series)" +
                           " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) AND ({2} <> '' And {2} Is Not Null) ORDER BY M_Indr_Select.Select_Order";
                // The brand column fills both {2} places. The series goes through StringAdd and
                // the type number is inserted directly.
                sqlWhere = string.Format(sqlWhere, StringAdd(ps_Series), pi_INDR_Type, _sColumn);

                this.executeSelectQuery(sqlWhere, ref _dtRtnTemp);

                //テーブルのコピーを作成
                _dtResult = _dtRtnTemp.Copy();

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorInfoOrderBy: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _dtResult;
        }

        /// <summary>
        /// Returns the models at one Select_Order position, with the same joins and filters as
        /// Get_IndoorSpecInfoOrderBy. There is no ORDER BY, so when several rows share that
        /// position their order is whatever the query returns.
        /// </summary>
        public System.Data.DataTable Get_IndoorSpecInfoByOrder(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            System.Data.DataTable _dtRtnTemp = null;
            System.Data.DataTable _dtResult = null;
            string sqlWhere = "";

            try
            {
                // シリーズ、室内機型式より室内機型式名称、室内機型式で該当するレコードセットを作成
                string _sColumn = "M_Indoor.INDR_Name_F";
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") _sColumn = "M_Indoor.INDR_Name_G";
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) != 0) _sColumn = "M_Indoor.INDR_Name_X";

                sqlWhere = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series)" +
                           " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} And M_Indr_Select.Select_Order = {2} AND ({3} <> '' And {3} Is Not Null) AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null)";
                // The placeholders are the series, type, order and then the brand column, which
                // fills both {3} places. Returns null after a logged exception.
                sqlWhere = string.Format(sqlWhere, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, _sColumn);

                this.executeSelectQuery(sqlWhere, ref _dtRtnTemp);

                //テーブルのコピーを作成
                _dtResult = _dtRtnTemp.Copy();

                //テーブルのメモリを解放
                this.releaseDataTable(ref _dtRtnTemp);
            }
            catch (System.Exception Ex)
            {

                //エラーログ書き込み
                this.SubMessageOut(1, "Get_IndoorSpecInfoByOrder: " + Ex.Message.ToString());
            }
            finally
            {

            }

            return _dtResult;
        }
    }
}

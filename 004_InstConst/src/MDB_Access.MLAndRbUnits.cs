/*
 * Builds SQL text with string.Format, runs it through executeSelectQuery and turns the result into
 * a DataTable, a single number or an interpolated coefficient for outdoor units, indoor units,
 * pipe lengths and RB units. Methods that return tables copy the query's DataTable, release the
 * original through releaseDataTable and hand back the copy. Scalar lookups read only the first row
 * and keep a default (0, an all-zero array, or a sentinel) when nothing matches. Three coefficient
 * lookups find table rows that bracket the input, retrying with OutDR_Model 0 when the given model
 * has none, and feed the bracketing values to STC_GLB.LineApproximation. Exceptions raised inside
 * each try block are logged through SubMessageOut with the method name and become null, false or a
 * default value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const
{
    public partial class MDB_Access
    {
        /// <summary>
        /// <para>M_PLengthCoeff_MLテーブルから【Outdr_Index】場合分け補正値を求める</para>
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_OutDR_Model">ベースの室外機型番</param>
        /// <param name="ps_INDR_ModelCD">基本の室内機機種CD</param>
        /// <param name="ps_HC_Kind">冷房暖房</param>
        /// <param name="pd_Height">高低差</param>
        /// <param name="pd_Length">配管長</param>
        /// <param name="PCoeff"></param>
        /// <returns></returns>
        public bool Get_PLengthCoeff_ML(string ps_Series, string ps_OutDR_Model, string ps_INDR_ModelCD, string ps_HC_Kind,
                                        double pd_Height, double pd_Length, out double PCoeff)
        {
            // result starts true and only the catch block sets it false; the early returns below
            // report failure on their own.
            bool result = true;
            DataTable myTable = null;
            string Query;
            int count;

            // The arrays hold four corner rows of the coefficient grid. Indexes 0 and 1 share the
            // lower height and 2 and 3 the upper height; 0 and 2 hold the length at or below
            // pd_Length, 1 and 3 the length at or above it.
            double[] coefficient = new double[4];       // 補正値係数
            double[] height = new double[4];			// 高低差
            double[] length = new double[4];			// 配管長
    
            // PCoeff starts at 1, so every false return, early or from the catch, leaves the
            // caller with 1 rather than an unassigned value.
            PCoeff = (double) 1;						// 冷媒配管長補正値(分岐間、往き、戻り)
            try
            {
                // Corner 0: with both bounds applied and PHeight then PLength sorted descending,
                // the first row has the largest height not above pd_Height and, at that height,
                // the largest length not above pd_Length. Example: with grid heights 0 and 10,
                // lengths 20 and 40, and input height 5 and length 30, corner 0 is (0, 20).
                Query =	" SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
                // Height and length pass through Utils.ConvertDecimalSeparator before entering the
                // SQL text. Series and HC_Kind go through StringAdd, while the model values are
                // inserted as they are.
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                // The returned count decides the next step: zero triggers the retry below, and
                // anything above zero lets the first row be read.
                count = executeSelectQuery(Query, ref myTable);
                // When the given outdoor model has no matching row, the same search is repeated
                // with OutDR_Model 0. The same retry follows each of the four corner searches.
                if (count == 0)
                {
                    Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight desc, PLength desc";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    count = executeSelectQuery(Query, ref myTable);
                }
                if (count > 0)
                {
                    // Only the first row is read, so the ORDER BY of the query is what picks the
                    // corner.
                    height[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PHeight"].ToString());
                    length[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PLength"].ToString());
                    coefficient[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // No lower corner exists when the inputs lie below every stored height or
                    // length for these keys. The method then returns false with PCoeff still 1.
                    return false;
                }

                // Corner 1 keeps corner 0's exact height and takes the smallest length at or above
                // pd_Length, which is (0, 40) in the example. If pd_Length is longer than every
                // length stored at that height, no row matches and the method fails.
                Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                count = executeSelectQuery(Query, ref myTable);
                if (count == 0)
                {
                    Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    count = executeSelectQuery(Query, ref myTable);
                }
                if (count > 0)
                {
                    height[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PHeight"].ToString());
                    length[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PLength"].ToString());
                    coefficient[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 2 mirrors corner 0 on the upper side. Ascending PHeight gives the
                // smallest height at or above pd_Height, and descending PLength the largest length
                // not above pd_Length at that height: (10, 20) in the example. When pd_Height
                // equals a stored height, corners 0 and 2 share that height.
                Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                count = executeSelectQuery(Query, ref myTable);
                if (count == 0)
                {
                    Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PHeight, PLength desc";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    count = executeSelectQuery(Query, ref myTable);
                }
                if (count > 0)
                {
                    height[2] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PHeight"].ToString());
                    length[2] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PLength"].ToString());
                    coefficient[2] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 3 keeps corner 2's height and takes the smallest length at or above
                // pd_Length, (10, 40) in the example. This completes the rectangle of rows around
                // the input point.
                Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), ps_OutDR_Model, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                count = executeSelectQuery(Query, ref myTable);
                if (count == 0)
                {
                    Query = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff_ML WHERE HC_Kind = {5} And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Model = {3} And INDR_ModelCD = {4} Order By PLength";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0, ps_INDR_ModelCD, StringAdd(ps_HC_Kind));
                    count = executeSelectQuery(Query, ref myTable);
                }
                if (count > 0)
                {
                    height[3] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PHeight"].ToString());
                    length[3] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PLength"].ToString());
                    coefficient[3] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref myTable);

                if (result)
                {
                    // Interpolation runs along length first, once on each height, and then along
                    // height between those two results. In the example, (0,20)-(0,40) feed
                    // CorretCoef1 at length 30 and (10,20)-(10,40) feed CorretCoef2. The last call
                    // then works between heights 0 and 10 at height 5.
                    double CorretCoef1 = STC_GLB.LineApproximation(length[0], length[1], coefficient[0], coefficient[1], pd_Length);
                    double CorretCoef2 = STC_GLB.LineApproximation(length[2], length[3], coefficient[2], coefficient[3], pd_Length);
                    PCoeff = STC_GLB.LineApproximation(height[0], height[2], CorretCoef1, CorretCoef2, pd_Height);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the method name and turns the result into false.
                // PCoeff is only assigned by the final call, so it stays 1 here.
                SubMessageOut(1, "Get_PLengthCoeff_ML: " + ex.Message.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// <para>室外機indexから接続室内機を取得</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <param name="ps_Outdr_Index">対象の室外機機種CD</param>
        /// <returns></returns>
        public DataTable Get_M_IndoorByOutdrIndex(string ps_Series, string ps_Outdr_Index)
        {
            // dt1 receives the query result and dt2 the copy returned to the caller. dt2 stays
            // null if anything in the try block throws.
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // The inner join on INDR_Model attaches M_Indoor master data to each D_Indoor
                // connection row, so indoor units whose model has no M_Indoor row drop out.
                // Sorting by CnectOrder returns the units in connection order.
                Query = " SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.Outdr_Index = {1} ORDER BY D_Indoor.CnectOrder";
                Query = string.Format(Query, StringAdd(ps_Series), ps_Outdr_Index);
                executeSelectQuery(Query, ref dt1);
                // The copy is the table that outlives releaseDataTable, so the caller gets a table
                // separate from the one just released.
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_IndoorByOutdrIndex: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>室内機indexから室内機接続情報を取得</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <param name="ps_INDR_Index">対象の室内機機種CD-Index</param>
        /// <returns></returns>
        public DataTable Get_M_IndoorByIndrIndex(string ps_Series, string ps_INDR_Index)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // Same join as Get_M_IndoorByOutdrIndex, but filtered on the indoor index. Each
                // row carries the Outdr_Index and CnectOrder recorded for that indoor unit.
                Query = " SELECT D_Indoor.Outdr_Index As Outdr_Index, D_Indoor.CnectOrder As CnectOrder, D_Indoor.INDR_Index As INDR_Index, M_Indoor.* FROM D_Indoor INNER JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model WHERE D_Indoor.Series = {0} And D_Indoor.INDR_Index = {1} ORDER BY D_Indoor.CnectOrder";
                Query = string.Format(Query, StringAdd(ps_Series), ps_INDR_Index);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_IndoorByIndrIndex: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>T_PipeLengthテーブルの合計配管長を戻す</para>
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機index</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_Pipe_Kind">配管 (0:冷媒配管長, 1:電気配線長, 2:ドレン配管長) </param>
        /// <returns></returns>
        public double get_totalPipelength_TPipeLength(string ps_Outdr_Index, string ps_Series, int pi_Pipe_Kind)
        {
            DataTable myTable = null;
            string Query = "";
            // Stays 0 when the query returns no row or throws.
            double val1 = (double)0;

            try
            {
                // An empty index sums the lengths of every outdoor unit in the series for the
                // given pipe kind. A null index does not equal "" and takes the filtered branch.
                if (ps_Outdr_Index == "")
                {
                    // T_PipeLengthの配管長を戻す
                    Query = "SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE Series = {0} AND Pipe_Kind = {1}";
                    Query = string.Format(Query, StringAdd(ps_Series), pi_Pipe_Kind);
                }
                else
                {
                    // T_PipeLengthの配管長を戻す
                    Query = "SELECT Sum(Plength) AS ttlPlength FROM T_PipeLength WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = {2}";
                    Query = string.Format(Query, ps_Outdr_Index, StringAdd(ps_Series), pi_Pipe_Kind);
                }

                // Sum yields a single row, so only the first row's ttlPlength is read.
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    val1 = STC_GLB.Cnvrt_Double(myTable.Rows[0]["ttlPlength"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                SubMessageOut(1, "get_totalPipelength_TPipeLength: " + ex.Message.ToString());
            }
            return val1;
        }

        /// <summary>
        /// <para>M_Connectin_NGテーブルから取得</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <param name="ps_OutDR_Model">対象の室外機機種CD</param>
        /// <param name="pi_CombinationNo">組合せNo(指定なし=-1)</param>
        /// <returns></returns>
        public DataTable get_M_Connectin_NG(string ps_Series, string ps_OutDR_Model, int pi_CombinationNo)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // pi_CombinationNo goes straight into the filter. A value of -1 therefore matches
                // only rows stored with CombinationNo -1 and does not widen the search.
                Query = "SELECT * FROM M_Connectin_NG Where Series = {0} And OutDR_Model = {1} And CombinationNo = {2}";
                Query = string.Format(Query, StringAdd(ps_Series), ps_OutDR_Model, pi_CombinationNo);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_Connectin_NG: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>型式表示用のシミュレーションデータ取得</para>
        /// </summary>
        /// <param name="ps_OutDR_Model">対象の室外機機種CD</param>
        /// <returns></returns>
        public DataTable get_M_Connectin_Simulation(string ps_OutDR_Model)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // Rows come back in SeqNo order. OutDR_Model is inserted without StringAdd.
                Query = "SELECT * FROM M_Connectin_Simulation Where OutDR_Model = {0} Order By SeqNo";
                Query = string.Format(Query, ps_OutDR_Model);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_Connectin_Simulation: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>室外機Typeから、HR対応機か否かを戻す</para>
        /// </summary>
        /// <param name="ps_OutDR_Type">室外機Type</param>
        /// <returns></returns>
        public int get_Outdoor_HrFlag_OutdrType(string ps_OutDR_Type)
        {
            DataTable myTable = null;
            string Query = "";
            // 0 is returned both when no row matches and when an error occurs, so callers cannot
            // tell either case from a stored flag of 0.
            int val1 = 0;

            try
            {
                // Direct lookup by type in M_OutdrType. The two methods below reach the same
                // HrFlag from an outdoor index or from a model.
                Query = "SELECT HrFlag FROM M_OutdrType WHERE OutDR_Type = {0}";
                Query = string.Format(Query, ps_OutDR_Type);
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    val1 = STC_GLB.Cnvrt_int(0, myTable.Rows[0]["HrFlag"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                SubMessageOut(1, "get_Outdoor_HrFlag_OutdrType: " + ex.Message.ToString());
            }
            return val1;
        }

        /// <summary>
        /// <para>室外機indexから、HR対応機か否かを戻す</para>
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機index</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns></returns>
        public int get_Outdoor_HrFlag_OutdrIndex(string ps_Outdr_Index, string ps_Series)
        {
            DataTable myTable = null;
            string Query = "";
            int val1 = 0;

            try
            {
                // D_Outdoor supplies the outdoor unit's type for the index and series, and the
                // join reads that type's HrFlag from M_OutdrType. Only the first joined row is
                // used.
                Query = "SELECT M_OutdrType.HrFlag As HrFlag FROM D_Outdoor INNER JOIN M_OutdrType ON D_Outdoor.Outdr_Type = M_OutdrType.OutDR_Type WHERE D_Outdoor.Outdr_Index = {0} And D_Outdoor.Series = {1}";
                Query = string.Format(Query, ps_Outdr_Index, StringAdd(ps_Series));
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    val1 = STC_GLB.Cnvrt_int(0, myTable.Rows[0]["HrFlag"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                SubMessageOut(1, "get_Outdoor_HrFlag_OutdrIndex: " + ex.Message.ToString());
            }
            return val1;
        }

        /// <summary>
        /// <para>室外機model_cdから、HR対応機か否かを戻す</para>
        /// </summary>
        /// <param name="pi_OutDR_Model">室外機model</param>
        /// <param name="ps_Series">シリーズ</param>
        /// <returns></returns>
        public int get_Outdoor_HrFlag_OutDR_Model(int pi_OutDR_Model, string ps_Series)
        {
            DataTable myTable = null;
            string Query = "";
            int val1 = 0;

            try
            {
                // M_Outdr_Select maps the series and model to an OutDR_Type, and the join returns
                // that type's HrFlag.
                Query = "SELECT M_OutdrType.HrFlag As HrFlag FROM M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model = {1}";
                Query = string.Format(Query, StringAdd(ps_Series), pi_OutDR_Model);
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    val1 = STC_GLB.Cnvrt_int(0, myTable.Rows[0]["HrFlag"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                SubMessageOut(1, "get_Outdoor_HrFlag_OutDR_Model: " + ex.Message.ToString());
            }
            return val1;
        }

        /// <summary>
        /// <para>室外機の並び順を取得する</para>
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Type"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <returns></returns>
        public int get_Outdoor_Select_Order(string ps_Series, int pi_OutDR_Type, int pi_OutDR_Model)
        {
            DataTable myTable = null;
            string Query = "";
            int val1 = 0;

            try
            {
                // The order is read from M_Outdr_Select, keyed on series, type and model. It is 0
                // when no row matches or on error.
                Query = "SELECT Select_Order FROM M_Outdr_Select WHERE Series = {0} AND OutDR_Type = {1} AND OutDR_Model = {2}";
                Query = string.Format(Query, StringAdd(ps_Series), pi_OutDR_Type, pi_OutDR_Model);
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    val1 = STC_GLB.Cnvrt_int(0, myTable.Rows[0]["Select_Order"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                // エラーメッセージ表示
                SubMessageOut(1, "get_Outdoor_Select_Order: " + ex.Message.ToString());
            }
            return val1;
        }

        /// <summary>
        /// <para>D_ConnectRBInfoテーブルを取得する</para>
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_RbConnectInfo(string ps_Series)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // An empty series returns the whole D_ConnectRBInfo table without filtering.
                if (ps_Series == "")
                {
                    Query = " SELECT *  FROM D_ConnectRBInfo";
                }
                else
                {
                    Query = " SELECT *  FROM D_ConnectRBInfo WHERE Series = {0}";
                    Query = string.Format(Query, StringAdd(ps_Series));
                }
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
                // The returned table is named D_RbConnectInfo, spelled differently from the source
                // D_ConnectRBInfo. The rename runs only after the query and copy succeed.
                dt2.TableName = "D_RbConnectInfo";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_RbConnectInfo: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>D_IndoorRBPipeテーブルを取得する</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <returns></returns>
        public DataTable get_IndoorRbPipe(string ps_Series)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // An empty series returns every D_IndoorRBPipe row without filtering.
                if (ps_Series == "")
                {
                    Query = " SELECT *  FROM D_IndoorRBPipe";
                }
                else
                {
                    Query = " SELECT *  FROM D_IndoorRBPipe WHERE Series = {0}";
                    Query = string.Format(Query, StringAdd(ps_Series));
                }
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
                // The returned table is named D_IndoorRbPipe, spelled differently from the source
                // D_IndoorRBPipe. As above, the rename runs only after a successful copy.
                dt2.TableName = "D_IndoorRbPipe";
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_IndoorRbPipe: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>RBユニットの最大Indoor台数を取得する</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <param name="ps_OutDR_Type">対象の室外機機種CD (Type)</param>
        /// <param name="pi_NozzleNos"></param>
        /// <returns></returns>
        public int get_RbMaxIndoor(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos)
        {
            int myval = 0;
            DataTable myTable = null;
            string Query;

            try
            {
                // Max over all RB unit rows for the series, type and nozzle count gives the
                // largest Max_IndrNos among them. myval stays 0 when nothing is read or on error.
                Query = " SELECT Max(Max_IndrNos) As Max_Nos FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2}";
                Query = string.Format(Query, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos);
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    myval = STC_GLB.Cnvrt_int(0, myTable.Rows[0]["Max_Nos"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_RbMaxIndoor: " + ex.Message.ToString());
            }
            return myval;
        }

        /// <summary>
        /// <para>RBユニットの最大能力を取得する</para>
        /// </summary>
        /// <param name="ps_Series">ベース室外機機種CD</param>
        /// <param name="ps_OutDR_Type">対象の室外機機種CD (Type)</param>
        /// <param name="pi_NozzleNos"></param>
        /// <returns></returns>
        public double[] get_RbMaxCapa(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos)
        {
            // Element 0 receives Max_Capa and element 1 Max_Nozzle_Capa; both stay 0 when no row
            // matches or on error.
            double[] myval = new double[2];
            DataTable myTable = null;
            string Query;

            try
            {
                // Sorting by Max_Capa descending puts the highest-capacity unit first, and only
                // that row is read.
                Query = " SELECT * FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2} Order By Max_Capa Desc";
                Query = string.Format(Query, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos);
                if (executeSelectQuery(Query, ref myTable) > 0)
                {
                    myval[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Max_Capa"].ToString());
                    myval[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Max_Nozzle_Capa"].ToString());
                }
                releaseDataTable(ref myTable);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_RbMaxCapa: " + ex.Message.ToString());
            }
            return myval;
        }

        /// <summary>
        /// <para>Master_RBUnitを取得する</para>
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="pi_NozzleNos"></param>
        /// <param name="pd_capa"></param>
        /// <returns></returns>
        public DataTable get_M_RbUnit(string ps_Series, string ps_OutDR_Type, int pi_NozzleNos, double pd_capa)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;
            UnitConversion uc = new UnitConversion();
            int dd = uc.stddecimalDegit(enm_Preference.enm_Capacity);       // 標準単位の最大小数字桁数
            // The capacity is formatted with the standard digit setting for capacity, then passed
            // through ConvertDecimalSeparator. This runs before the try block, so an exception
            // here reaches the caller.
            string val1 = Utils.ConvertDecimalSeparator(uc.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_capa));

            try
            {
                // Rows whose Max_Capa is at least the requested capacity come back smallest first,
                // so the first row is the smallest unit that covers the request. Example: units of
                // 11.2, 14.0 and 22.4 with a request of 12.5 return 14.0 and then 22.4.
                Query = " SELECT * FROM M_RbUnit WHERE Series = {0} And OutDR_Type = {1} And NozzleNos = {2} And Max_Capa >= {3} Order By Max_Capa";
                Query = string.Format(Query, StringAdd(ps_Series), ps_OutDR_Type, pi_NozzleNos, val1);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_RbUnit: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>RBNGを取得する</para>
        /// </summary>
        /// <param name="ps_capa"></param>
        /// <param name="pi_nos"></param>
        /// <returns></returns>
        public DataTable get_Rb4NG_Capa(double ps_capa, int pi_nos)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;
            UnitConversion uc = new UnitConversion();
            // dd is the digit count later used in ROUND, the same setting the requested capacity
            // is formatted with.
            int dd = uc.stddecimalDegit(enm_Preference.enm_Capacity);       // 標準単位の最大小数字桁数
            string val1 = Utils.ConvertDecimalSeparator(uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ps_capa));

            try
            {
                // An NG_id group qualifies when its Capacity values, summed and rounded to dd
                // digits, equal the requested total and the group has exactly pi_nos rows.
                // Example: with dd 1, a group of 2.8 and 3.6 sums to 6.4 and matches a request of
                // 6.4 with pi_nos 2, but not with pi_nos 3.
                Query = "SELECT NG_id FROM M_MultiRbNG GROUP BY NG_id Having ROUND(Sum(Capacity),{0}) = {1} And Count(SerNo) = {2}";
                Query = string.Format(Query, dd, val1, pi_nos);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Rb4NG_Capa: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>M_MultiRBNGを取得</para>
        /// </summary>
        /// <param name="ps_id"></param>
        /// <returns></returns>
        public DataTable get_M_MultiRbNG(string ps_id)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // Returns the rows of one NG_id group in capacity order. ps_id is inserted without
                // StringAdd.
                Query = "SELECT * FROM M_MultiRbNG Where NG_id = {0} Order by Capacity";
                Query = string.Format(Query, ps_id);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_MultiRbNG: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>M_RPSMAX_PctからPrSmaxを計算する</para>
        /// </summary>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="HC_Kind"></param>
        /// <param name="pd_pct"></param>
        /// <returns></returns>
        public double Get_M_RPSMAX_Pct(int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            double ret = (double)0;
            DataTable myTable = null;
            string Query;
            // param1 holds the two bracketing Connect_Pct values and param2 the PRSMAX0 values
            // read at them.
            double[] param1 = new double[2];
            double[] param2 = new double[2];

            try
            {
                // Lower bracket: the largest Connect_Pct not above pd_pct. When the model has no
                // such row, the search retries with OutDR_Model 0.
                Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                int ret1 = executeSelectQuery(Query, ref myTable);
                if (ret1 == 0)
                {
                    Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    ret1 = executeSelectQuery(Query, ref myTable);
                }
                // A missing bracket returns -9999, distinct from the -999 of the catch. pd_pct
                // below the smallest stored percentage fails here.
                if (ret1 > 0)
                {
                    param1[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Connect_Pct"].ToString());
                    param2[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PRSMAX0"].ToString());
                }
                else
                    return (double)-9999;

                // Upper bracket: the smallest Connect_Pct at or above pd_pct, with the same retry.
                // Rows at 100 and 110 with pd_pct 105 give brackets 100 and 110. pd_pct 100 gives
                // 100 for both, so both points passed on come from the same row.
                Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                ret1 = executeSelectQuery(Query, ref myTable);
                if (ret1 == 0)
                {
                    Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    ret1 = executeSelectQuery(Query, ref myTable);
                }
                // pd_pct above the largest stored percentage finds no upper bracket and returns
                // -9999.
                if (ret1 > 0)
                {
                    param1[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Connect_Pct"].ToString());
                    param2[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["PRSMAX0"].ToString());
                }
                else
                    return (double)-9999;
                releaseDataTable(ref myTable);

                // Both bracketing points and pd_pct go to LineApproximation, whose value is the
                // result.
                ret = STC_GLB.LineApproximation(param1[0], param1[1], param2[0], param2[1], pd_pct);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RPSMAX_Pct: " + ex.Message.ToString());
                // -999 marks an exception, separate from the -9999 of a missing bracket, so
                // callers can tell the two apart.
                ret = (double)-999;
            }
            return ret;
        }

        /// <summary>
        /// <para>M_RbUnitテーブルからModel名を取得する</para>
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_AllRb_Modelname(string ps_Series)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // The Brand value in the first preference row picks the model-name column: 0 reads
                // Rb_Model_F, 1 reads Rb_Model_G and any other value reads Rb_Model_X.
                switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        // Each variant is aliased ModelCD, so callers read one column name
                        // whatever the brand. GROUP BY collapses repeated names into one row each.
                        Query = "SELECT Rb_Model_F As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_F ORDER BY Rb_Model_F";
                        break;
                    case 1:
                        Query = "SELECT Rb_Model_G As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_G ORDER BY Rb_Model_G";
                        break;
                    default:
                        Query = "SELECT Rb_Model_X As ModelCD FROM M_RbUnit Where Rb_Model_F <> {0} And Series = {1} GROUP BY Rb_Model_X ORDER BY Rb_Model_X";
                        break;
                }
                // The exclusion always compares Rb_Model_F with "@@@" passed through StringAdd,
                // even when the G or X column is listed.
                Query = string.Format(Query, StringAdd("@@@"), StringAdd(ps_Series));
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllRb_Modelname: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>M_RPSMAX_Pctから容冷量と同能力を戻す</para>
        /// </summary>
        /// <param name="ps_Item"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="HC_Kind"></param>
        /// <param name="pd_pct"></param>
        /// <returns></returns>
        public double Get_M_RPSMAX_bzez_Coeff(string ps_Item, int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            // Works like Get_M_RPSMAX_Pct, except that ps_Item names the column read at each
            // bracket. If ps_Item is not a column of M_RPSMAX_Pct, the row indexer throws and the
            // catch returns -999.
            double ret = (double)0;
            DataTable myTable = null;
            string Query;
            double[] param1 = new double[2];
            double[] param2 = new double[2];

            try
            {
                // Lower bracket: the largest Connect_Pct not above pd_pct, retried with
                // OutDR_Model 0. Finding no row returns -9999.
                Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                int ret1 = executeSelectQuery(Query, ref myTable);
                if (ret1 == 0)
                {
                    Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct desc";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    ret1 = executeSelectQuery(Query, ref myTable);
                }
                if (ret1 > 0)
                {
                    param1[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Connect_Pct"].ToString());
                    param2[0] = STC_GLB.Cnvrt_Double(myTable.Rows[0][ps_Item].ToString());
                }
                else
                    return (double)-9999;

                // Upper bracket: the smallest Connect_Pct at or above pd_pct, retried the same
                // way. An exact match makes both brackets the same row.
                Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind));
                ret1 = executeSelectQuery(Query, ref myTable);
                if (ret1 == 0)
                {
                    Query = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} Order By Connect_Pct";
                    Query = string.Format(Query, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind));
                    ret1 = executeSelectQuery(Query, ref myTable);
                }
                if (ret1 > 0)
                {
                    param1[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0]["Connect_Pct"].ToString());
                    param2[1] = STC_GLB.Cnvrt_Double(myTable.Rows[0][ps_Item].ToString());
                }
                else
                    return (double)-9999;
                releaseDataTable(ref myTable);

                ret = STC_GLB.LineApproximation(param1[0], param1[1], param2[0], param2[1], pd_pct);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RPSMAX_bzez_Coeff: " + ex.Message.ToString());
                ret = (double)-999;
            }
            return ret;
        }

        /// <summary>
        /// <para>D_BasicInfoテーブルから表示データ取得</para>
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        public DataTable get_D_BasicInfo(int pi_idx)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // A negative index returns every row; zero or above filters on xIndex.
                if (pi_idx < 0)
                {
                    Query = "SELECT * FROM D_BasicInfo";
                }
                else
                {
                    Query = "SELECT * FROM D_BasicInfo Where xIndex = {0}";
                    Query = string.Format(Query, pi_idx);
                }
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
                // The key on xIndex is set on the copy so callers can look rows up with Rows.Find.
                // If the copy held duplicate xIndex values, setting the key would throw. dt2 is
                // already assigned by then, so the catch returns the copy without a key or the new
                // TableName.
                dt2.PrimaryKey = new DataColumn[] { dt2.Columns["xIndex"] };
                // The table name comes from Utils._BasicInfo instead of the source table name.
                dt2.TableName = Utils._BasicInfo;
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_D_BasicInfo: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>M_OutdrTypeテーブルから表示データ取得</para>
        /// </summary>
        /// <param name="ps_OutDR_Type"></param>
        /// <returns></returns>
        public DataTable get_M_OutdrType(string ps_OutDR_Type)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // OutDR_Type is inserted without StringAdd, and every column of the matching type
                // rows is returned.
                Query = "SELECT * FROM M_OutdrType WHERE OutDR_Type = {0}";
                Query = string.Format(Query, ps_OutDR_Type);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_OutdrType: " + ex.Message.ToString());
            }
            return dt2;
        }

        /// <summary>
        /// <para>M_OutdrTypeテーブルから表示データ取得</para>
        /// </summary>
        /// <returns></returns>
        public DataTable get_M_OutdrType()
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            string Query;

            try
            {
                // The inner join keeps only types that also appear in Q_OutdrTypeGr. The left join
                // adds message text as TypeMsg, which is null where Msg_No has no match. Only
                // types whose Discon_Flg is 0 or null are kept, sorted by DispOrder.
                Query = " SELECT M_OutdrType.*, M_Language.Message As TypeMsg FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No WHERE (M_OutdrType.Discon_Flg = 0 or M_OutdrType.Discon_Flg Is Null) ORDER BY M_OutdrType.DispOrder";
                // The query holds no placeholders, so string.Format returns it unchanged.
                Query = string.Format(Query);
                executeSelectQuery(Query, ref dt1);
                dt2 = dt1.Copy();
                releaseDataTable(ref dt1);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_OutdrType: " + ex.Message.ToString());
            }
            return dt2;
        }
    }
}

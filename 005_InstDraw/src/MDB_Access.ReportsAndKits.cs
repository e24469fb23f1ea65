/*
 * Reads controller, update-date, pipe-error, unit-count, refrigerant, option and branch-kit data
 * for reports by building SQL text and running it through executeSelectQuery. Most methods share
 * one pattern: fill a working DataTable, copy it, pass the working table to releaseDataTable, and
 * return the copy. Some methods add computed columns to that copy afterwards. Text filter values
 * go through StringAdd before being formatted into the SQL, while outdoor-unit indexes go through
 * SqlNumericLiteral. Every method catches its own exceptions, reports them through SubMessageOut
 * with the method name, and returns whatever was produced before the failure: null tables, zero
 * counts or empty strings.
 */
using Inst_Draw.Module;
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw
{
    public partial class MDB_Access
    {
        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　Controller
        　処理引数　：
        　戻　　値　：　Dtatabale:Controller
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable Get_D_Controllers()
        {
            // Working table that executeSelectQuery fills by reference; it is released once its
            // contents have been copied.
            DataTable dbWkTbl = null;
            // Stays null if anything in the try block throws, so callers must handle a null
            // return.
            DataTable _dt = null;

            var strQuery = " SELECT * FROM D_Controllers";
            try
            {
                // Reads every controller row with no filter.
                executeSelectQuery(strQuery, ref dbWkTbl);

                // Callers get the copy, so the working table can be released on the next line. If
                // dbWkTbl is still null here, Copy throws and the catch leaves _dt null.
                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }

            // Only this overload names the table; the filtered overloads below leave the default
            // name. The null check keeps a failed read from throwing outside the catch.
            if (_dt != null) _dt.TableName = "Controllers";
            return _dt;
        }

        /// <summary>
        /// Narrows controllers to a single series and controller ID. The ID is an int, so it is
        /// formatted directly; only the series passes through StringAdd.
        /// </summary>
        public DataTable Get_D_Controllers(int pi_CntrllrID, string ps_Series)
        {
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            var strQuery = " SELECT * FROM D_Controllers WHERE Series ={0} And CntrllrID = {1}";

            try
            {
                strQuery = string.Format(strQuery, StringAdd(ps_Series), pi_CntrllrID);
                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }

            return _dt;
        }

        /// <summary>
        /// Same read as above, filtered by series alone, so it can return several controllers.
        /// </summary>
        public DataTable Get_D_Controllers(string ps_Series)
        {
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            var strQuery = " SELECT * FROM D_Controllers WHERE Series ={0}";
            try
            {
                strQuery = string.Format(strQuery, StringAdd(ps_Series));
                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Controllers: " + ex.Message.ToString());
            }

            return _dt;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　D_Update：各テーブル更新日付
        　処理引数　：
        　戻　　値　：　Datataable
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable Get_D_Update()
        {
            // Returns the whole D_Update table, which holds per-table update dates, with its table
            // name set to "D_Update" so it can be identified by name.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            var strQuery = " SELECT * FROM D_Update";
            try
            {
                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_D_Update: " + ex.Message.ToString());
            }

            // As in Get_D_Controllers, the name is set only when the read succeeded.
            if (_dt != null) _dt.TableName = "D_Update";

            return _dt;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　外部接続配管エラー抽出
        　処理引数　：　
        　戻　　値　：　DataTable：外部接続配管エラー
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable get_PipeLengthError()
        {
            // Returns the rows of the Q_PipeLngthErr query with an added image column, so each
            // error row can be shown with an icon.
            DataTable _dt = null;
            DataTable dbWkTbl = null;
            var strQuery = "";
            // Created before the try block, so it exists for the whole row loop below.
            ImageClass cImg = new ImageClass();

            try
            {
                strQuery = " SELECT * FROM Q_PipeLngthErr";

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);

                // The column is added to the copy, not to the database result. Its type is Bitmap
                // so a grid can show the image directly.
                _dt.Columns.Add("xImage", typeof(System.Drawing.Bitmap));
                // Every row gets the same icon from get_ErrIcon. With zero error rows the column
                // still exists but no icon is fetched.
                for (int wcnt = 0; wcnt < _dt.Rows.Count; wcnt++)
                {
                    _dt.Rows[wcnt]["xImage"] = cImg.get_ErrIcon();

                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_PipeLengthError: " + ex.Message.ToString());
            }

            return _dt;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　室内機台数取得
        　処理引数　：　string アイテム：システム番号
        　　　　　　　　string アイテム：室外機INDEX
        　戻　　値　：　System.Int32：室内機台数
        ■■■--------------------------------------------------------------------------■■■*/
        public int get_AllIndoorNos(string ps_Series, string ws_Outdr_Index)
        {
            // Stays 0 if the query returns no rows or throws.
            int iAllIndoorNos = 0;
            DataTable dbWkTbl = null;

            var strQuery = "";
            try
            {
                // An empty series counts indoor units across all series. Because this branch is
                // checked first, any outdoor index passed with an empty series is ignored.
                if (ps_Series == "")
                {
                    // The join to D_Outdoor lets outdoor units with Outdr_Status 2 be excluded,
                    // together with their indoor units.
                    strQuery = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else if(ws_Outdr_Index == "")
                {
                    // Same count limited to one series.
                    strQuery = " SELECT Count(D_Indoor.INDR_Index) AS IndoorNos FROM D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series));
                }
                else
                {
                    // A single outdoor unit is counted directly from D_Indoor with no join, so the
                    // Outdr_Status 2 exclusion does not apply here. A non-integer index becomes
                    // NULL through SqlNumericLiteral, and under SQL comparison rules no row
                    // matches, so the count is 0.
                    strQuery = " SELECT Count(INDR_Index) AS IndoorNos FROM D_Indoor WHERE Series ={0} AND Outdr_Index = {1}";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series), SqlNumericLiteral(ws_Outdr_Index));
                }

                // A COUNT query returns one row even when nothing matches, so this check mainly
                // guards a failed read. The count is read from the IndoorNos alias.
                if (executeSelectQuery(strQuery, ref dbWkTbl) > 0)
                {
                    iAllIndoorNos = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)(0), dbWkTbl.Rows[0]["IndoorNos"].ToString());
                }

                releaseDataTable(ref dbWkTbl);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllIndoorNos: " + ex.Message.ToString());
            }

            return iAllIndoorNos;

        }
        /// <summary>
        /// Counts indoor units by wiring state. Unlike the overload above, the result is the value
        /// returned by executeSelectQuery for a query that selects one row per indoor unit, not a
        /// COUNT column.
        /// </summary>
        public int get_AllIndoorNos(int pi_Flg, string ps_Series)
        {
            int iAllIndoorNos = 0;
            DataTable dbWkTbl = null;

            var strQuery = "";
            try
            {
                // pi_Flg 0 selects indoor units whose outdoor unit appears in Q_NoWiredOutr.
                if (pi_Flg == 0)
                {
                    if (ps_Series == "")
                    {
                        strQuery = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series)";
                    }
                    else
                    {
                        strQuery = " SELECT D_Indoor.INDR_Index FROM Q_NoWiredOutr INNER JOIN D_Indoor ON (Q_NoWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) AND (Q_NoWiredOutr.Series = D_Indoor.Series) WHERE Q_NoWiredOutr.Series = {0}";
                        strQuery = string.Format(strQuery, StringAdd(ps_Series));
                    }
                }
                else if (pi_Flg == 2)
                {
                    if (ps_Series == "")                {
                        // The WHERE test on a D_Wired column drops rows where the LEFT JOIN found
                        // no wiring, because NULL never equals anything.
                        strQuery = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Outdoor.Outdr_Status <> 2";
                    }
                    else
                    {
                        strQuery = " SELECT D_Indoor.INDR_Index FROM (D_Outdoor INNER JOIN D_Indoor ON (D_Outdoor.Series = D_Indoor.Series)  AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index))  LEFT JOIN D_Wired ON (D_Indoor.Series = D_Wired.Series)  AND (D_Indoor.CnectOrder = D_Wired.CnectOrder)  AND (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) WHERE D_Wired.RCGrNo = [D_Wired.CnectOrder] AND D_Indoor.Series ={0} AND D_Outdoor.Outdr_Status <> 2";
                        strQuery = string.Format(strQuery, StringAdd(ps_Series));
                    }
                }
                else
                {
                    if (ps_Series == "")
                    {
                        strQuery = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null))";
                    }
                    else
                    {
                        strQuery = " SELECT D_Indoor.INDR_Index FROM Q_PartWiredOutr INNER JOIN (D_Indoor LEFT JOIN D_Wired ON (D_Indoor.Outdr_Index = D_Wired.Outdr_Index) AND (D_Indoor.CnectOrder = D_Wired.CnectOrder) AND (D_Indoor.Series = D_Wired.Series)) ON (Q_PartWiredOutr.Series = D_Indoor.Series) AND (Q_PartWiredOutr.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_Wired.RCGrNo)=0 Or (D_Wired.RCGrNo) Is Null) AND ((D_Indoor.Series)={0}))";
                        strQuery = string.Format(strQuery, StringAdd(ps_Series));
                    }
                }

                // The return value of executeSelectQuery becomes the count directly. For example,
                // 5 matching indoor rows give 5.
                iAllIndoorNos = executeSelectQuery(strQuery, ref dbWkTbl);
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_WiredIndoorNos: " + ex.Message.ToString());
            }

            return iAllIndoorNos;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　室外機台数取得
        　処理引数　：　string アイテム：システム番号
        　戻　　値　：　int：室外機台数
        ■■■--------------------------------------------------------------------------■■■*/
        public int get_AllOutdoorNos(string ps_Series)
        {
            // Returns the number of outdoor units whose Outdr_Status is not 2, either for one
            // series or, when ps_Series is empty, across all series.
            int iAllOutdoorNos = 0;
            DataTable dbWkTbl = null;

            var strQuery = "";
            try
            {
                if (ps_Series == "")
                {
                    // An empty series means no series filter.
                    strQuery = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Outdr_Status <> 2";
                }
                else
                {
                    strQuery = " SELECT Count(Outdr_Index) AS OutdoorNos FROM D_Outdoor WHERE Series = {0} And Outdr_Status <> 2";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series));
                }

                // Reads the single COUNT row through the OutdoorNos alias. The value stays 0 if
                // nothing is returned.
                if (executeSelectQuery(strQuery, ref dbWkTbl) > 0)
                {
                    iAllOutdoorNos = ClsSTC_GLB.STC_GLB.Cnvrt_int((int)(0), dbWkTbl.Rows[0]["OutdoorNos"].ToString());
                }

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorNos: " + ex.Message.ToString());
            }

            return iAllOutdoorNos;

        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　室外機使用部材正味台数取得
        　処理引数　：　string アイテム：システム番号
        　戻　　値　：　int：室外機使用部材正味台数
        ■■■--------------------------------------------------------------------------■■■*/
        public int get_AllOutdoorDetailNos(string ps_Series)
        {
            // Counts component rows rather than outdoor units. Each outdoor unit adds one row for
            // every M_Outdr_Comb entry of its model, so a model with 3 combination components
            // counts 3. Units whose model has no row in M_Outdoor or M_Outdr_Comb drop out of the
            // inner joins and add 0.
            int iAllOutdoorNos = 0;
            DataTable dbWkTbl = null;

            var strQuery = "";
            try
            {
                // An empty series covers all series. Outdoor units with Outdr_Status 2 are
                // excluded in both branches.
                if (ps_Series == "")
                {
                    strQuery = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Outdr_Status <> 2";
                }
                else
                {
                    strQuery = " SELECT M_Outdr_Comb.Conpo_No FROM (D_Outdoor INNER JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model) INNER JOIN M_Outdr_Comb ON M_Outdoor.OutDR_Model = M_Outdr_Comb.OutDR_Model WHERE D_Outdoor.Series = {0} And D_Outdoor.Outdr_Status <> 2";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series));
                }

                // The row count reported by executeSelectQuery is the result; the selected
                // Conpo_No values themselves are not read.
                iAllOutdoorNos = executeSelectQuery(strQuery, ref dbWkTbl);
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_AllOutdoorDetailNos: " + ex.Message.ToString());
            }

            return iAllOutdoorNos;

        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　機材リストメッセージ取得
        　処理引数　：　int アイテム：機材種別
        　　　　　　　　out string アイテム：アイテム名
        　戻　　値　：　string：機材名
        ■■■--------------------------------------------------------------------------■■■*/
        public string get_MaterialListMsg(int Material_Kind, out string ps_Item)
        {
            // The out parameter must be assigned on every path, so it starts empty and stays empty
            // if no row matches or the read throws.
            ps_Item = "";
            string ReturnValue = "";

            DataTable dbWkTbl = null;
            var strQuery = "";

            try
            {
                // Two LEFT JOINs to M_Language under different aliases resolve the model message
                // and the item message from the same table. A material kind with no message rows
                // still returns its row, with null texts.
                strQuery = " SELECT M_MaterialList.Msg_No, M_Language.Message AS Model, M_Language_1.Message AS Item FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.ItemMsg_No = M_Language_1.Msg_No WHERE M_MaterialList.Material_Kind = {0}";
                strQuery = string.Format(strQuery, Material_Kind);

                if (executeSelectQuery(strQuery, ref dbWkTbl) > 0)
                {
                    // A Msg_No of "0" means the model name is left empty, while the item text is
                    // still returned. Only the first row is used if several match.
                    if (dbWkTbl.Rows[0]["Msg_No"].ToString() != "0")
                    {
                        ReturnValue = dbWkTbl.Rows[0]["Model"].ToString();
                    }

                    ps_Item = dbWkTbl.Rows[0]["Item"].ToString();
                }

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_MaterialListMsg: " + ex.Message.ToString());
            }

            return ReturnValue;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　室外機種別報告メッセージ取得
        　処理引数　：　int アイテム：室外機種別
        　戻　　値　：　string：メッセージ報告
        ■■■--------------------------------------------------------------------------■■■*/
        public string get_OutdrTypeRptMsg(int pi_OutDR_Type)
        {
            // Looks up the report message for an outdoor type by joining RptMsg_No to M_Language.
            // It returns an empty string when the type has no message or the read fails.
            string ReturnValue = "";

            DataTable dbWkTbl = null;
            var strQuery = "";

            try
            {
                strQuery = " SELECT M_Language.Message FROM M_OutdrType INNER JOIN M_Language ON M_OutdrType.RptMsg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0}";
                strQuery = string.Format(strQuery, pi_OutDR_Type);

                if (executeSelectQuery(strQuery, ref dbWkTbl) > 0)
                {
                    // Only the first matching message is used.
                    ReturnValue = dbWkTbl.Rows[0]["Message"].ToString();
                }

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_OutdrTypeRptMsg: " + ex.Message.ToString());
            }

            return ReturnValue;
        }

        /// <summary>
        /// Returns the total added refrigerant for a series and refrigerant kind: the sum of pipe
        /// length times Refrg_Add per unit length over Pipe_Kind 2 pipes. Pipe diameter is matched
        /// to the liquid diameter column PPDia_Liquid. For example, 10 × 0.05 plus 5 × 0.1 gives
        /// 1.0.
        /// </summary>
        public double Calc_Amount_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            DataTable dbWkTbl = null;
            string strQuery = "";
            double dReturnValue = 0;

            try
            {
                // An empty outdoor index totals the whole series; otherwise only that outdoor
                // unit's pipes are summed.
                if (ps_Outdr_Index == "")
                {
                    strQuery = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1}";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    strQuery = "SELECT Sum(Plength*Refrg_Add) AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2}";
                    // The outdoor index goes through SqlNumericLiteral, so text that is not an
                    // integer yields NULL and, by SQL comparison rules, no matching pipes.
                    strQuery = string.Format(strQuery, SqlNumericLiteral(ps_Outdr_Index), StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }

                // A SUM query returns one row even when no pipe matches; in that case the sum is
                // NULL in SQL and its text is handed to Cnvrt_Double.
                if (executeSelectQuery(strQuery, ref dbWkTbl) > 0)
                {
                    dReturnValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dbWkTbl.Rows[0]["Refgrnt"].ToString());
                }

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Amount_Refrigerant: " + ex.Message.ToString());
            }

            return dReturnValue;
        }

        /// <summary>
        /// Row-by-row version of Calc_Amount_Refrigerant. It returns each matching liquid pipe with
        /// its length, Refrg_Add and their product Refgrnt instead of one total, so a report can
        /// list the contribution of each pipe.
        /// </summary>
        public DataTable Calc_Each_Refrigerant(string ps_Outdr_Index, string ps_Series, string ps_Refrigerant)
        {
            DataTable dbWkTbl = null;

            DataTable _dt = null;

            string strQuery = "";

            try
            {
                if (ps_Outdr_Index == "")
                {
                    // Val converts the diameter text to a number for sorting, so "9.52" comes
                    // before "12.7"; plain text ordering would reverse them. The series-wide form
                    // also groups rows by outdoor index first.
                    strQuery = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Series = {0} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {1} ORDER BY T_PipeLength.Outdr_Index, Val(T_PipeLength.PipeDia)";
                    strQuery = string.Format(strQuery, StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }
                else
                {
                    // With one outdoor unit selected, the rows are ordered by numeric diameter
                    // only.
                    strQuery = "SELECT T_PipeLength.Outdr_Index, T_PipeLength.Series, T_PipeLength.Pipe_Kind, T_PipeLength.PipeDia, T_PipeLength.Plength, M_Refrigent.Refrg_Add, M_Refrigent.Refg_Kind, Plength * Refrg_Add  AS Refgrnt FROM T_PipeLength INNER JOIN M_Refrigent ON (T_PipeLength.Series = M_Refrigent.Series) AND (T_PipeLength.xPipeDia = M_Refrigent.PPDia_Liquid) WHERE T_PipeLength.Outdr_Index = {0} AND T_PipeLength.Series = {1} AND T_PipeLength.Pipe_Kind = 2 AND M_Refrigent.Refg_Kind = {2} ORDER BY Val(T_PipeLength.PipeDia)";
                    strQuery = string.Format(strQuery, SqlNumericLiteral(ps_Outdr_Index), StringAdd(ps_Series), StringAdd(ps_Refrigerant));
                }

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();
                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Calc_Each_Refrigerant: " + ex.Message.ToString());
            }

            return _dt;

        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　オプション一式取得
        　処理引数　： 
        　戻　　値　：　DataTable Q_IndrOption
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable get_ValidIndoorOption()
        {
            // Returns every indoor option row from Q_IndrOption, joined to Q_OptionCtrl on indoor
            // model, option kind and series so each row carries its option ID and three name
            // columns. There is no series filter.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = "";

            try
            {
                strQuery = "SELECT Q_IndrOption.Outdr_Index, Q_IndrOption.INDR_Index, Q_IndrOption.Series, Q_IndrOption.Optn_Kind, Q_IndrOption.Nos, Q_OptionCtrl.Optn_ID, Q_OptionCtrl.OPnName_F, Q_OptionCtrl.OPnName_G, Q_OptionCtrl.OPnName_X FROM Q_IndrOption INNER JOIN Q_OptionCtrl ON (Q_IndrOption.INDR_Model = Q_OptionCtrl.INDR_Model) AND (Q_IndrOption.Optn_Kind = Q_OptionCtrl.Optn_Kind) AND (Q_IndrOption.Series = Q_OptionCtrl.Series)";

                // The inner join drops options that have no matching Q_OptionCtrl row.
                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ValidIndoorOption: " + ex.Message.ToString());
            }

            return _dt;
        }

        public DataTable get_ValidIndoorOption_Report(string ps_Series)
        {
            // Same joined option list as get_ValidIndoorOption, but it reads from Q_IndrOption_Ave
            // and is limited to one series.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = "";

            try
            {
                strQuery = "SELECT Q_IndrOption_Ave.Outdr_Index, Q_IndrOption_Ave.INDR_Index, Q_IndrOption_Ave.Series, Q_IndrOption_Ave.Optn_Kind, Q_IndrOption_Ave.Nos, Q_OptionCtrl.Optn_ID, Q_OptionCtrl.OPnName_F, Q_OptionCtrl.OPnName_G, Q_OptionCtrl.OPnName_X FROM Q_IndrOption_Ave INNER JOIN Q_OptionCtrl ON (Q_IndrOption_Ave.INDR_Model = Q_OptionCtrl.INDR_Model) AND (Q_IndrOption_Ave.Optn_Kind = Q_OptionCtrl.Optn_Kind) AND (Q_IndrOption_Ave.Series = Q_OptionCtrl.Series) Where Q_IndrOption_Ave.Series = {0}";

                strQuery = string.Format(strQuery, StringAdd(ps_Series));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_ValidIndoorOption_Report: " + ex.Message.ToString());
            }

            return _dt;
        }

        public DataTable get_SumMaterialDetail(string ps_Series)
        {
            // Totals T_MaterialDetail quantities for one series. Rows that share material kind,
            // unit code, model code, type number and sort key are combined into one row with
            // Sum_Quantity.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = "";

            try
            {
                // For example, two rows of the same model with quantities 2 and 3 become one row
                // with Sum_Quantity 5.
                strQuery = "SELECT Material_Kind, UnitCD, ModelCD, Sum(Quantity) AS Sum_Quantity, TypeNo, SortSingle FROM T_MaterialDetail Where Series = {0} GROUP BY Material_Kind, UnitCD, ModelCD, TypeNo, SortSingle";
                strQuery = string.Format(strQuery, StringAdd(ps_Series));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_SumMaterialDetail: " + ex.Message.ToString());
            }

            return _dt;

        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　Report機材集計表
        　処理引数　： 
        　戻　　値　：　DataTable　T_MaterialList
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable get_Report_MaterialList()
        {
            // Returns the material summary for the report, ordered first by the master display
            // order of the material kind, then by the row's own display order, then by model code.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = string.Empty;

            try
            {
                // The master DispOrder is aliased M_Order because T_MaterialList.* already
                // contains a DispOrder column. The inner join drops material kinds with no master
                // row.
                strQuery = "SELECT T_MaterialList.*, M_MaterialList.DispOrder As M_Order FROM T_MaterialList INNER JOIN M_MaterialList ON T_MaterialList.Material_Kind = M_MaterialList.Material_Kind ORDER BY M_MaterialList.DispOrder, T_MaterialList.DispOrder, T_MaterialList.ModelCD";

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);

                // Runs on the returned copy after the working table has been released. If it
                // throws, the catch still returns _dt as far as it was filled.
                AddxQrtyinMarerialList(_dt);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Report_MaterialList: " + ex.Message.ToString());
            }

            return _dt;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　Report機材集計表　
        　処理引数　： 
        　戻　　値　：　DataTable　T_Option　
        ■■■--------------------------------------------------------------------------■■■*/
        public DataTable get_Report_Option1()
        {
            // Returns T_Option rows whose Material_Kind is above 2, each with the master display
            // order. It is passed through the same AddxQrtyinMarerialList step as the material
            // list.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = string.Empty;

            try
            {
                // The LEFT JOIN keeps options whose kind has no master row; their DispOrder is
                // null.
                strQuery = "SELECT T_Option.*, M_MaterialList.DispOrder FROM T_Option LEFT JOIN M_MaterialList ON T_Option.Material_Kind = M_MaterialList.Material_Kind WHERE T_Option.Material_Kind > 2";

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);

                AddxQrtyinMarerialList(_dt);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Report_Option1: " + ex.Message.ToString());
            }

            return _dt;
        }

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　Report　製品添付　
        　処理引数　： 
        　戻　　値　：　DataTable　T_Option　
        ■■■--------------------------------------------------------------------------■■■*/
        #region Get data output to Report(製品添付)
        public DataTable get_BranchiKitKinds(int pi_Kind, string ws_Series)
        {
            // Returns the distinct model codes of one kit group for a series; pi_Kind chooses the
            // material kinds. For kind 2 it also adds a numeric pipe diameter column for sorting.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = string.Empty;
            // Used only for kind 2, to convert fractional model codes into decimals.
            UnitConversion cLen = new UnitConversion();

            try
            {
                // Only kinds 0, 1, 2, 3 and 6 set a query. Any other value leaves strQuery empty,
                // and it is still formatted and run.
                switch (pi_Kind)
                {
                    case 0:
                        // Kind 0 treats Material_Kind 6 and 7 as one group, listing each model
                        // code once.
                        strQuery = "SELECT ModelCD FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} GROUP BY ModelCD ORDER by ModelCD";
                        break;

                    case 1:
                        strQuery = "SELECT ModelCD FROM T_Option WHERE Material_Kind = 8 And Series = {0} GROUP BY ModelCD ORDER BY ModelCD";
                        break;

                    case 2:
                        strQuery = "SELECT Material_Kind, ModelCD FROM T_Option WHERE Material_Kind = 5 And Series = {0} GROUP BY Material_Kind, T_Option.ModelCD Order BY Material_Kind, T_Option.ModelCD";
                        break;

                    case 3:
                        strQuery = "SELECT ModelCD FROM T_Option WHERE Material_Kind = 13 And Series = {0} GROUP BY T_Option.ModelCD Order BY T_Option.ModelCD";
                        break;

                    case 6:
                        strQuery = "SELECT Material_Kind, ModelCD FROM T_Option WHERE Material_Kind = 11 And Series = {0} GROUP BY Material_Kind, T_Option.ModelCD Order BY Material_Kind, T_Option.ModelCD";
                        break;

                }

                // Every query has exactly one placeholder, for the series.
                strQuery = string.Format(strQuery, StringAdd(ws_Series));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);

                // Kind 2 rows get xModelCD, a copy of the model code, and xPpDia, a number parsed
                // from it, so pipe sizes can be ordered numerically.
                if (pi_Kind == 2)
                {
                    double dPipe = 0;

                    _dt.Columns.Add("xModelCD", typeof(System.String));
                    _dt.Columns.Add("xPpDia", typeof(System.Double));
                    for (var wcnt = (int)(0); wcnt < _dt.Rows.Count; wcnt++)
                    {
                        _dt.Rows[wcnt]["xModelCD"] = _dt.Rows[wcnt]["ModelCD"];
                        // Material_Kind is compared as text, so only the exact text "5" takes the
                        // diameter branch.
                        if (_dt.Rows[wcnt]["Material_Kind"].ToString() == "5")
                        {
                            // A non-zero Piping preference means model codes are fractional sizes,
                            // converted with fraction2decimal. Zero means plain decimal text. The
                            // preference table must have at least one row, or the indexer throws
                            // and the catch returns the rows converted so far.
                            if ((ClsSTC_GLB.STC_GLB.Cnvrt_int((int)(0), Utils._dtPrefernce.Rows[0]["Piping"].ToString()) != 0))
                            {
                                _dt.Rows[wcnt]["xPpDia"] = cLen.fraction2decimal(_dt.Rows[wcnt]["ModelCD"].ToString());
                            }
                            else
                            {
                                // TryParse uses the current culture. A code that fails to parse
                                // leaves xPpDia as DBNull instead of throwing.
                                if (double.TryParse(_dt.Rows[wcnt]["ModelCD"].ToString(), out dPipe))
                                {
                                    _dt.Rows[wcnt]["xPpDia"] = dPipe;
                                }
                            }
                        }
                        else
                        {
                            // Rows of any other kind get a very large diameter, which places them
                            // after every real pipe size when sorted by xPpDia.
                            _dt.Rows[wcnt]["xPpDia"] = (double)(100000);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_BranchiKitKinds: " + ex.Message.ToString());
            }

            return _dt;

        }
        public DataTable get_HasBranchiKitOuter(int pi_Kind, string ws_Series)
        {
            // Returns outdoor units for one series, selected by pi_Kind. Kinds 0 and 1 give each
            // outdoor unit that has branch kits of that group. Kind 10 gives every outdoor unit
            // whose status is not 2, with its names. Kind 11 gives each outdoor unit found in
            // T_PipeLength_Nml, with its names.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = string.Empty;

            try
            {
                switch (pi_Kind)
                {
                    case 0:
                        strQuery = "SELECT Series, Outdr_Index FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0} GROUP BY Series, Outdr_Index ORDER BY Series, Outdr_Index";
                        break;

                    case 1:
                        strQuery = "SELECT Series, Outdr_Index FROM T_Option WHERE Material_Kind = 8 And Series = {0} GROUP BY Series, Outdr_Index ORDER BY Series, Outdr_Index";
                        break;

                    case 10:
                        // The LEFT JOIN keeps outdoor units whose model is missing from M_Outdoor;
                        // their name columns are null.
                        strQuery = "SELECT D_Outdoor.Outdr_Index, D_Outdoor.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X FROM D_Outdoor LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model Where D_Outdoor.Series = {0} And D_Outdoor.Outdr_Status <> 2 Order By D_Outdoor.Series, D_Outdoor.Outdr_Index";
                        break;
                    case 11:
                        // GROUP BY reduces the pipe rows to one row per outdoor unit. The series
                        // filter sits in HAVING, which works here because Series is a grouped
                        // column.
                        strQuery = "SELECT T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X FROM (T_PipeLength_Nml LEFT JOIN D_Outdoor ON (T_PipeLength_Nml.Series = D_Outdoor.Series) AND (T_PipeLength_Nml.Outdr_Index = D_Outdoor.Outdr_Index)) LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model GROUP BY T_PipeLength_Nml.Outdr_Index, T_PipeLength_Nml.Series, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X HAVING T_PipeLength_Nml.Series = {0} ORDER BY T_PipeLength_Nml.Outdr_Index";
                        break;
                }

                strQuery = string.Format(strQuery, StringAdd(ws_Series));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + ex.Message.ToString());
            }

            return _dt;
        }
        public DataTable get_Output_BranchiKit(int pi_Kind, string ws_Series)
        {
            // Returns the raw T_Option rows, with outdoor index, model code and quantity, for one
            // kit group in a series; pi_Kind chooses the material kinds. Kinds 0, 1 and 6 use the
            // same material kinds as get_BranchiKitKinds and get_HasBranchiKitOuter. Kinds 2, 3, 4
            // and 5 select different material kinds from those in get_BranchiKitKinds, so a caller
            // pairing the methods must map the kinds itself. Any other value leaves the query
            // empty.
            DataTable dbWkTbl = null;
            DataTable _dt = null;

            string strQuery = string.Empty;

            try
            {
                switch (pi_Kind)
                {
                    case 0:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE (Material_Kind = 6 Or Material_Kind = 7) And Series = {0}";
                        break;

                    case 1:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 8 And Series = {0}";
                        break;

                    case 2:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 5 And Series = {0}";
                        break;

                    case 3:
                        // Kind 3 is the only one with a fixed order, first by material kind, then
                        // by model code.
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE (Material_Kind = 4 Or Material_Kind = 9 Or Material_Kind = 10) And Series = {0} Order By Material_Kind, ModelCD";
                        break;
                    case 4:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 13 And Series = {0}";
                        break;
                    case 5:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 14 And Series = {0}";
                        break;
                    case 6:
                        strQuery = "SELECT Outdr_Index, Series, ModelCD, Quantity FROM T_Option WHERE Material_Kind = 11 And Series = {0}";
                        break;

                }

                strQuery = string.Format(strQuery, StringAdd(ws_Series));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);

            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_HasBranchiKitOuter: " + ex.Message.ToString());
            }

            return _dt;
        }
        public DataTable get_Output_Option(string ws_Series, string ps_Outdr_Index)
        {
            // Returns, for one outdoor unit in a series, the option quantities of each indoor unit
            // for Material_Kind 4, 9 and 10. It sums rows that share indoor index, kind, model and
            // type, and adds the indoor unit's name.
            DataTable dbWkTbl = null;
            DataTable _dt = null;
            var strQuery = "";

            try
            {
                // The inner join drops options whose indoor unit has no D_Indoor row in the same
                // series. The kind filter is in HAVING, applied after grouping.
                strQuery = "SELECT T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, Sum(T_Option.Quantity) AS Sum_Quantity, T_Option.Type, D_Indoor.INDR_UName FROM T_Option INNER JOIN D_Indoor ON (T_Option.INDR_Index = D_Indoor.INDR_Index) AND (T_Option.Series = D_Indoor.Series) WHERE T_Option.Series = {0} AND T_Option.Outdr_Index ={1} GROUP BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD, T_Option.Type, D_Indoor.INDR_UName HAVING ((T_Option.Material_Kind) = 4 Or (T_Option.Material_Kind) = 9 Or (T_Option.Material_Kind) = 10) ORDER BY T_Option.INDR_Index, T_Option.Material_Kind, T_Option.ModelCD";

                // The outdoor index goes through SqlNumericLiteral, so text that is not an integer
                // becomes NULL and, by SQL comparison rules, no row matches.
                strQuery = string.Format(strQuery, StringAdd(ws_Series), SqlNumericLiteral(ps_Outdr_Index));

                executeSelectQuery(strQuery, ref dbWkTbl);

                _dt = dbWkTbl.Copy();

                releaseDataTable(ref dbWkTbl);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_Output_Option: " + ex.Message.ToString());
            }

            return _dt;
        }
        #endregion

        /*■■■--------------------------------------------------------------------------■■■
        　処理概要　：　数値項目をSQLリテラルに変換（数値以外はNULL）
        　処理引数　：　string アイテム：値
        　戻　　値　：　string：SQLリテラル
        ■■■--------------------------------------------------------------------------■■■*/
        private static string SqlNumericLiteral(string ps_Value)
        {
            // Builds the SQL text for a numeric value. Null input, and text that does not parse as
            // a whole number after trimming, becomes the keyword NULL, so the returned text is
            // always either digits with an optional minus sign or NULL.
            long lValue;
            // NumberStyles.Integer accepts surrounding white space and a leading sign, and the
            // invariant culture keeps parsing independent of regional settings. For example, " 12
            // " becomes "12", "+7" becomes "7", and "1.5" and "" both become NULL.
            if (ps_Value != null && long.TryParse(ps_Value.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue))
            {
                // Formats the parsed value again instead of returning the input, so the SQL gets
                // the canonical digits.
                return lValue.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }


    }
}

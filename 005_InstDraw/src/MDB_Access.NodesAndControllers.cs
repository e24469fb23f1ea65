/*
 * Reads and rewrites the Access tables behind the drawing tool: supply-air nodes, VRF systems,
 * remote-control units, controllers, VRF node trees and reference parameters. Each reader builds
 * SQL text, runs it through executeSelectQuery, copies the result, releases the working table and
 * renames the copy, returning null if any step throws. Each writer either clears a table and
 * re-inserts rows from a DataSet, DataTable or DataView, or runs an update-or-insert keyed on an
 * existing row. Errors are logged through SubMessageOut and not rethrown, so callers learn of
 * failure only from a null table, a -1 result or unchanged data.
 */
using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GalraTra;
using System.Data.OleDb;
using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;
using System.Security.Policy;
using System.Reflection;
using static Inst_Draw.Module.Utils;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;


namespace Inst_Draw
{
    public partial class MDB_Access
    {
        #region PC_Membership : 共通
        //Q_TableAccess::GetDstSA_REF
        public DataTable get_SA_NodeData(string ps_Series)
        {
            // dTable is the working result from executeSelectQuery. dtbl is the detached copy that
            // is returned after dTable has been released.
            DataTable dTable=null;
            DataTable dtbl=null;
            string sSQL = "";

            // An empty ps_Series reads every node. Any other value limits the rows to that series.
            // Either way the rows are ordered by segment, then by sequence number.
            try
            {
                // (ポイントNo、系統、部屋、フロア)TmpSA_REFテーブル作成のため、D_SA_NODEの全値取得
                if (ps_Series == "")
                    sSQL = " SELECT DISTINCT D_SA_Node.* "
                         + " FROM   D_SA_Node"
                         + " ORDER BY D_SA_Node.SA_Segment, D_SA_Node.SA_Seqno";
                else
                {
                    sSQL = " SELECT DISTINCT D_SA_Node.* "
                         + " FROM   D_SA_Node"
                         + " WHERE  D_SA_Node.Series = {0} "
                         + " ORDER BY D_SA_Node.SA_Segment, D_SA_Node.SA_Seqno";
                    // The series text goes through StringAdd before it is placed into the {0} slot
                    // of the WHERE clause.
                    sSQL = String.Format(sSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(sSQL, ref dTable);
                // If the query left dTable null, Copy throws here. The catch logs it and the
                // method returns null, so callers must check for null.
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                // The copy is renamed so callers can find it by name "D_SA_Node" inside a DataSet.
                dtbl.TableName = "D_SA_Node";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_SA_NodeData: " + exc.Message.ToString());
            }
            return dtbl;
        }
        /// <summary>
        /// Same query pattern as get_SA_NodeData, run against Q_VRF_Controller with no ordering.
        /// The returned table is named "Q_VRF_Controller".
        /// </summary>
        public DataTable get_Q_VRF_Controller(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                // Each call replaces the shared Utils._dstQ_VRF_Controller with a fresh empty
                // DataSet, so anything held there before is dropped, even if the query below then
                // fails.
                Module.Utils._dstQ_VRF_Controller = new DataSet("Q_VRF_Controller");

                if (ps_Series == "")
                    sSQL = " SELECT DISTINCT * "
                         + " FROM   Q_VRF_Controller";
                else
                {
                    sSQL = " SELECT DISTINCT * "
                         + " FROM   Q_VRF_Controller "
                         + " WHERE  Series = {0}";
                    sSQL = String.Format(sSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "Q_VRF_Controller";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_Q_VRF_Controller: " + exc.Message.ToString());
            }
            return dtbl;
        }
        // Q_TableAccess::SetDtbluD_VRF_System
        public int UpInsert_D_VRF_System(DataSet p_dtbl)
        {
            // Deletes the whole D_VRF_System table and re-inserts every row of the first table in
            // p_dtbl.
            string sSQL = "";
            int iResult = 0;
            DataTable dTable = null;
            if (p_dtbl == null)
            {
                // A null set returns 0 without touching the table. That is the same value an empty
                // first table gives, since iResult starts at 0 and only inserts change it.
                return 0;
            }
            try
            {
                sSQL = "Delete * From D_VRF_System";
                // The DELETE is sent through executeSelectQuery rather than executeQuery, so its
                // result is not put into iResult.
                executeSelectQuery(sSQL, ref dTable);

                foreach (DataRow _row in p_dtbl.Tables[0].Rows)
                {
                    sSQL = "Insert Into D_VRF_System "
                         + " (  VRF_Index, "
                         + " Series, "
                         + " VRF_Name, "
                         + " VRF_Comment, "
                         + " Lon, "
                         + " VRF_Status, "
                         + " PrtectFlag, "
                         + " NetConv_Sum, "
                         + " SA_Segment_Sum "
                         + " ) Values ( "
                         + " {0}, "
                         + " {1}, "
                         + " {2}, "
                         + " {3}, "
                         + " {4}, "
                         + " {5}, "
                         + " {6}, "
                         + " {7}, "
                         + " {8})";
                    // Index, Lon, status, flag and the two sums are written as raw ToString text.
                    // Series, name and comment pass through StringAdd. The placeholders follow the
                    // column order listed in the INSERT.
                    sSQL = String.Format(sSQL,
                                         _row["VRF_Index"].ToString(),
                                         StringAdd(_row["Series"].ToString()),
                                         StringAdd(_row["VRF_Name"].ToString()),
                                         StringAdd(_row["VRF_Comment"].ToString()),
                                         _row["Lon"].ToString(),
                                         _row["VRF_Status"].ToString(),
                                         _row["PrtectFlag"].ToString(),
                                         _row["NetConv_Sum"].ToString(),
                                         _row["SA_Segment_Sum"].ToString()
                                        );
                    // iResult keeps only the result of the last insert, so the return value
                    // reflects that row alone.
                    iResult = executeQuery(sSQL);
                }
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UpInsert_D_VRF_System: " + exc.Message.ToString());
                // If a row fails, the rows inserted before it stay in the table. The delete is
                // also not undone.
                iResult = -1;
            }
            return iResult;
        }
        // Q_TableAccess::SetDtbluD_SA_Info_Node
        public void DEL_INS_D_SA_Info_Node(DataTable pDataTable, int piVRF_Index, int piColumns)
        {
            // Clears pDataTable.TableName, either whole or for one VRF_Index, then inserts
            // matching rows positionally using the first piColumns columns.
            int i, iCol;
            string sSQL = "";
            string sWrk = "";

            try
            {
                //シリーズ削除
                sSQL = "DELETE *  FROM " + pDataTable.TableName;
                // A positive piVRF_Index limits the delete to that system. Zero or a negative
                // value empties the whole table.
                if (piVRF_Index > 0)
                    sSQL += " WHERE VRF_Index = " + piVRF_Index.ToString();
                executeQuery(sSQL);

                for(i=0; i < pDataTable.Rows.Count; ++i)
                {
                    DataRow _row = pDataTable.Rows[i];

                    // With piVRF_Index <= 0, the short-circuit skips reading VRF_Index, so that
                    // column is only needed when filtering. Otherwise only rows of that system are
                    // re-inserted, matching what was deleted.
                    if (piVRF_Index <= 0 || Convert.ToInt32(_row["VRF_Index"]) == piVRF_Index)
                    {
                        // VALUES has no column list, so the DataTable's column order must match
                        // the database table. piColumns must not exceed Columns.Count, or the
                        // index throws and the catch stops the remaining rows.
                        sSQL = "INSERT INTO " + pDataTable.TableName + " VALUES (";

                        for (iCol = 0; iCol < piColumns; iCol++)
                        {
                            if (pDataTable.Columns[iCol].DataType == typeof(string))
                            {
                                sWrk = _row[iCol].ToString();
                                sSQL += StringAdd(sWrk);
                            }
                            else if (pDataTable.Columns[iCol].DataType == typeof(Int32))
                            {
                                // For numeric columns, DBNull becomes 0. Example: three columns of
                                // types string, Int32 and double holding ("A", DBNull, 1.5)
                                // produce VALUES(StringAdd("A"),0,1.5).
                                int iNum = DBNull.Value.Equals(_row[iCol]) ? 0 : Convert.ToInt32(_row[iCol]);
                                sSQL += iNum.ToString();
                            }
                            else if (pDataTable.Columns[iCol].DataType == typeof(Int64))
                            {
                                long iLon = DBNull.Value.Equals(_row[iCol]) ? 0 : Convert.ToInt64(_row[iCol]);
                                sSQL += iLon.ToString();
                            }
                            else if (pDataTable.Columns[iCol].DataType == typeof(float) || pDataTable.Columns[iCol].DataType == typeof(double))
                            {
                                double dDbl = DBNull.Value.Equals(_row[iCol]) ? 0 : Convert.ToDouble(_row[iCol]);
                                sSQL += dDbl.ToString();
                            }
                            else
                            {
                                // Any other column type goes through Convert.ToInt32. A Boolean
                                // true becomes 1. A type Convert cannot turn into an int, such as
                                // DateTime, throws, and the catch ends the whole loop.
                                int iNum = DBNull.Value.Equals(_row[iCol]) ? 0 : Convert.ToInt32(_row[iCol]);
                                sSQL += iNum.ToString();
                            }

                            // A comma is added after every value except the one at index piColumns
                            // - 1, so the list has exactly piColumns entries.
                            if (iCol < piColumns - 1)
                                sSQL += ",";
                        }

                        sSQL += ")";
                        executeQuery(sSQL);
                    }
                }
            }
            catch (Exception exc)
            {
                // The table name is put before the exception text so the log shows which table
                // failed.
                SubMessageOut(1, "DEL_INS_D_SA_Info_Node: " + pDataTable.TableName + exc.Message.ToString());
            }
        }
        // UPD_D_SA_Info
        public void UPD_D_SA_Info(string psSet, string sWhere)
        {
            // psSet is appended right after "UPDATE D_SA_Info ", so it must begin with the SET
            // clause. sWhere must carry its own WHERE keyword.
            string sSQL = "";
            try
            {
                sSQL = "UPDATE D_SA_Info " + psSet;
                if (sWhere != "")
                    sSQL += " " + sWhere;
                // String.Format with no arguments still parses braces. A stray "{0}" in psSet or
                // sWhere throws FormatException and nothing runs. Literal braces must be written
                // as "{{" and "}}".
                sSQL = String.Format(sSQL);
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_SA_Info: " + exc.Message.ToString());
            }
        }
        // UPD_D_SA_Node
        public void UPD_D_SA_Node(string psSet, string sWhere)
        {
            // Same contract as UPD_D_SA_Info, applied to D_SA_Node: psSet starts with SET, and
            // sWhere is optional and includes WHERE.
            string sSQL = "";
            try
            {
                sSQL = "UPDATE D_SA_Node " + psSet;
                if (sWhere != "")
                    sSQL += " " + sWhere;
                sSQL = String.Format(sSQL);
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_SA_Node: " + exc.Message.ToString());
            }
        }
        #endregion

        #region 【機種マスタ】リモコン情報
        /// <summary>
        /// Returns remote-control unit master rows, optionally limited to one series. Rows are
        /// ordered by outdoor type, nozzle count, then model. The copy is named "M_RbUnit".
        /// </summary>
        public DataTable get_M_RbUnitData(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                if (ps_Series == "")
                    sSQL = "SELECT M_RbUnit.* "
                         + "FROM M_RbUnit "
                         + "ORDER BY OutDR_Type, NozzleNos, Rb_Model";
                else
                {
                    sSQL = "SELECT M_RbUnit.* "
                         + "FROM M_RbUnit "
                         + "WHERE M_RbUnit.Series = {0} "
                         + "ORDER BY OutDR_Type, NozzleNos, Rb_Model";
                    sSQL = String.Format(sSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "M_RbUnit";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_M_RbUnitData: " + exc.Message.ToString());
            }
            return dtbl;
        }
        #endregion

        #region 【ユーザー】室内機連動情報
        /// <summary>
        /// Returns indoor connection rows ordered by outdoor index and connection order, optionally
        /// limited to one series. The copy is named "D_ConnectRBInfo".
        /// </summary>
        public DataTable get_D_ConnectRBInfoData(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                if (ps_Series == "")
                    sSQL = "SELECT D_ConnectRBInfo.* "
                         + "FROM D_ConnectRBInfo "
                         + "ORDER BY Outdr_Index, CnectOrder";
                else
                {
                    sSQL = "SELECT D_ConnectRBInfo.* "
                         + "FROM D_ConnectRBInfo "
                         + "WHERE D_ConnectRBInfo.Series = {0} "
                         + "ORDER BY Outdr_Index, CnectOrder";
                    sSQL = String.Format(sSQL, StringAdd(ps_Series));
                }
                                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_ConnectRBInfo";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_D_ConnectRBInfoData: " + exc.Message.ToString());
            }
            return dtbl;
        }
        #endregion

        #region 【出力方式】送風口出力情報
        //DstD_SA_Set
        public int UpInsert_D_SA_Set(DataSet p_dtbl)
        {
            // Replaces the whole D_SA_Set table with the rows of p_dtbl's first table.
            string sSQL = "";
            int iResult = 0;

            if (p_dtbl == null)
            {
                // A null set returns 0 and leaves the existing rows in place.
                return 0;
            }

            try
            {
                //削除
                sSQL = "DELETE * from D_SA_Set";
                // iResult holds the DELETE result. Ins_D_SA_Set's return value is not used, and it
                // catches its own errors, so a failed insert still leaves this method returning
                // the delete's result.
                iResult = executeQuery(sSQL);

                //登録
                Ins_D_SA_Set(p_dtbl);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UpInsert_D_SA_Set: " + exc.Message.ToString());
                iResult = -1;
            }
            return iResult;
        }
        /// <summary>
        /// Inserts each row of the first table as (xIndex, SA_Msg_Flag, SA_Sort_Mode), using raw
        /// ToString values. It returns the last insert's result, 0 for an empty table, or -1 when
        /// any row throws. Rows after the failing one are not inserted.
        /// </summary>
        public int Ins_D_SA_Set(DataSet p_dtbl)
        {
            string sWrk;
            int iResult = 0;

            try
            {
                foreach (DataRow _row in p_dtbl.Tables[0].Rows)
                {
                    sWrk = "Insert Into D_SA_Set "
                         + " (  xIndex, "
                         + " SA_Msg_Flag, "
                         + " SA_Sort_Mode "
                         + " ) Values ( "
                         + " {0}, "
                         + " {1}, "
                         + " {2})";
                    sWrk = String.Format(sWrk,
                                            _row["xIndex"].ToString(),
                                            _row["SA_Msg_Flag"].ToString(),
                                            _row["SA_Sort_Mode"].ToString()
                                        );
                    iResult = executeQuery(sWrk);
                }
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "Ins_D_SA_Set: " + exc.Message.ToString());
                iResult = -1;
            }

            return iResult;
        }
        #endregion

        #region 【設定】帳票情報
        // _dstD_VRF_Preferece
        public DataTable get_M_PrefereceData(string ps_Series)
        {
            // ps_Series is not used, so every M_Preference row is returned, ordered by Dev_Index.
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                sSQL = "SELECT M_Preference.* "
                     + "FROM M_Preference "
                     + "ORDER BY Dev_Index";
                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                // The returned copy is named "M_Preferece". Callers that look it up by name must
                // use that spelling, not the database table name.
                dtbl.TableName = "M_Preferece";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_M_PrefereceData: " + exc.Message.ToString());
            }
            return dtbl;
        }
        #endregion

        #region 【D_VRF_Reference】各種パラメーター
        /// <summary>
        /// D_VRF_Reference テーブルにある全データを返す
        /// </summary>
        /// <returns>D_VRF_Reference テーブル</returns>
        public DataTable SEL_D_VRF_Reference()
        {
            // Reads the whole parameter table ordered by RefNo.
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                // D_VRF_Reference テーブルのデータを全て読み出し
                sSQL = "SELECT *  FROM D_VRF_Reference ORDER BY RefNo";
                // With no braces in the text and no arguments, this Format returns the string
                // unchanged.
                sSQL = String.Format(sSQL);

                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_VRF_Reference";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "SEL_D_VRF_Reference: " + exc.Message.ToString());
            }
            return dtbl;
        }
        /// <summary>
        /// D_VRF_Reference テーブルのデータを更新
        /// </summary>
        /// <param name="iRefNo">参照番号</param>
        /// <param name="iRefValue">参照値</param>
        /// <param name="sRefText">テキスト</param>
        /// <param name="sRemarks">備考</param>
        public void UPD_D_VRF_Reference(int iRefNo, int iRefValue, string sRefText, string sRemarks)
        {
            // Update-or-insert keyed on RefNo: an existing row gets all three value columns
            // overwritten, and a missing one is inserted.
            DataTable dTable = null;            //  レコードセット
            string sSQL = "";
            try
            {
                // 該当データがあるか確認
                sSQL = "SELECT * FROM D_VRF_Reference WHERE RefNo = " + iRefNo;
                sSQL = String.Format(sSQL);

                // A positive return from executeSelectQuery is taken to mean a row with this RefNo
                // already exists.
                if (executeSelectQuery(sSQL, ref dTable) > 0)
                {
                    // 更新
                    sSQL = "UPDATE D_VRF_Reference "
                         + "  SET RefValue = " + iRefValue
                         + "     , RefText = '" + EscapeSqlText(sRefText) + "'"
                         + "     , Remarks = '" + EscapeSqlText(sRemarks) + "'"
                         + " WHERE RefNo = " + iRefNo;
                }
                else
                {
                    // 挿入
                    sSQL = "INSERT INTO D_VRF_Reference VALUES(" + iRefNo + "," + iRefValue + ",'" + EscapeSqlText(sRefText) + "','" + EscapeSqlText(sRemarks) + "')";
                }
                // This runs after the user text has been joined in, so braces in sRefText or
                // sRemarks are parsed as format items. Text "{0}" throws FormatException, the
                // catch logs it, and nothing is written.
                sSQL = String.Format(sSQL);
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_VRF_Reference: " + exc.Message.ToString());
            }
        }
        #endregion

        #region クエリーJoin用
        // NeckLayout::layoutData//angle select
        public DataTable get_DrawItem_TextData()
        {
            // Inner join on FloorIndex, ItemIndex and Kind together. An item with no text row, or
            // a text row with no item, is left out.
            DataTable dTable = null;
            DataTable dtbl = null;

            try
            {
                // SELECT * returns the columns of both tables. Rows are ordered by floor, then by
                // outdoor index of the item.
                string sSQL = "SELECT * "
                    + "FROM D_DrawItem "
                    + "INNER JOIN D_DrawText "
                    + "ON D_DrawItem.FloorIndex = D_DrawText.FloorIndex "
                    + "AND D_DrawItem.ItemIndex = D_DrawText.ItemIndex "
                    + "AND D_DrawItem.Kind = D_DrawText.Kind "
                    + "ORDER BY D_DrawItem.FloorIndex, D_DrawItem.Outdoor_Index";
                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_DrawItem and D_DrawText";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_DrawItem_TextData: " + exc.Message.ToString());
            }
            return dtbl;
        }
        #endregion

        #region D_VRF_Outdoor_Indoor
        /// <summary>
        /// D_VRF_Outdoor_Indoorから室外機、室内機情報を取得する
        /// </summary>
        public DataTable Get_VRF_Outdoor_Indoor()
        {
            // Builds one list of outdoor and indoor units across series, choosing the model-name
            // columns by brand.
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                // Reads Brand from the first row of _dtPrefernce. An empty preference table
                // throws, which makes the method return null. Brand 0 picks the _F name columns,
                // and any other value picks the _G columns.
                int iBrand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _dtPrefernce.Rows[0]["Brand"].ToString());

                // The first branch takes the current series (Utils._Series) from
                // Q_VRF_Outdoor_Indoor. The second takes every other series from
                // Q_VRF_Outdoor_Indoor_Mlt. Both SELECTs must keep the same columns in the same
                // order for the UNION to work.
                sSQL = "SELECT VRF_Index AS VRF_System,Series,Outdr_Index AS O_No,Outdr_UName AS Outdoor"
                        + (iBrand == 0 ? ",OutDR_Name_F AS OutdoorModel" : ",OutDR_Name_G AS OutdoorModel")  //親機名称
                        + ",INDR_Index AS I_No,INDR_UName AS Indoor"
                        + (iBrand == 0 ? ",INDR_Name_F AS IndoorModel" : ",INDR_Name_G AS IndoorModel")  //子機名称
                        + ",FloorName AS Floor,RoomName AS Room,INDR_Comment AS Comment,VRF_Name,VRF_Status,Node_Index,Node_Kind,Level_H"
                                + ",NetConv_Index,Convertor_Name,Outdr_Model"
                                + ",CnectOrder,IIF(RCGrNo IS NULL, 0, RCGrNo) AS RCGrNo"
                        + " FROM Q_VRF_Outdoor_Indoor"
                        + " WHERE Series = '" + EscapeSqlText(Inst_Draw.Module.Utils._Series) + "'"
                        + " UNION"
                        + " SELECT VRF_Index AS VRF_System,Series,Outdr_Index AS O_No,Outdr_UName AS Outdoor"
                        + (iBrand == 0 ? ",OutDR_Name_F AS OutdoorModel" : ",OutDR_Name_G AS OutdoorModel")  //親機名称
                        + ",INDR_Index AS I_No,INDR_UName AS Indoor"
                        + (iBrand == 0 ? ",INDR_Name_F AS IndoorModel" : ",INDR_Name_G AS IndoorModel")  //子機名称
                        + ",FloorName AS Floor,RoomName AS Room,INDR_Comment AS Comment,VRF_Name,VRF_Status,Node_Index,Node_Kind,Level_H"
                                + ",NetConv_Index,Convertor_Name,Outdr_Model"
                                + ",CnectOrder,IIF(RCGrNo IS NULL, 0, RCGrNo) AS RCGrNo"
                        + " FROM Q_VRF_Outdoor_Indoor_Mlt"
                        + " WHERE Series <> '" + EscapeSqlText(Inst_Draw.Module.Utils._Series) + "'";
                sSQL = String.Format(sSQL);

                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_VRF_Outdoor_Indoor";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "Get_VRF_Outdoor_Indoor: " + exc.Message.ToString());
            }
            return dtbl;
        }
        #endregion

        #region D_VRF_Controller
        /// <summary>
        /// D_VRF_ControllerからコントローラーID情報を取得
        /// </summary>
        /// <param name="piFormIndex">帳票番号</param>
        /// <param name="piCtrlID">コントローラーID</param>
        /// <returns>コントローラー情報</returns>
        public DataTable Get_D_VRF_Controller(int piFormIndex, int piCtrlID)
        {
            // The LEFT JOIN keeps controllers with no matching node on VRF, outdoor and level-1
            // index. Their node columns come back null.
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                sSQL = "SELECT D_VRF_Controller.*, D_VRF_Node.Node_Index, D_VRF_Node.Node_Kind, D_VRF_Node.Node_Status, D_VRF_Node.Level_H, D_VRF_Node.NetConv_Index "
                        + " FROM D_VRF_Controller"
                        + " LEFT JOIN D_VRF_Node"
                        + "    ON (D_VRF_Controller.VRF_Index = D_VRF_Node.VRF_Index)"
                        + "   AND (D_VRF_Controller.OutdoorIndex = D_VRF_Node.Outdr_Index)"
                        + "   AND (D_VRF_Controller.Level1Index = D_VRF_Node.NetConv_Index)";
                // piFormIndex 0 returns every form and ignores piCtrlID. Example: (3, 0) gives all
                // controllers of form 3, (3, 5) gives only ID 5 on form 3, and (0, 5) gives
                // everything.
                if (piFormIndex != 0)
                {
                    sSQL += " WHERE D_VRF_Controller.FormIndex = " + piFormIndex;
                    if (piCtrlID != 0)
                    {
                        sSQL += "   AND D_VRF_Controller.ControllerID = " + piCtrlID;
                    }
                }
                // The sort puts rows in form and controller order first, then position, then the
                // system and level hierarchy.
                sSQL += " ORDER BY "
                + " D_VRF_Controller.FormIndex, "
                + " D_VRF_Controller.ControllerNo, "
                + " D_VRF_Controller.ControllerX, "
                + " D_VRF_Controller.CtrlX_Sub, "
                + " D_VRF_Controller.VRF_Index, D_VRF_Controller.Level1Index, D_VRF_Controller.OutdoorIndex, D_VRF_Controller.Level2Index, D_VRF_Controller.Level3Index";
                sSQL = String.Format(sSQL);

                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_VRF_Controller";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "Get_D_VRF_Controller: " + exc.Message.ToString());
            }
            return dtbl;
        }
        /// <summary>
        /// D_VRF_Controller、指定情報を削除
        /// </summary>
        /// <param name="piCtrlID">コントローラーID</param>
        public void DEL_D_VRF_Controller(int piCtrlID)
        {
            string sSQL = "";

            try
            {
                // Deletes every row with this ControllerID, whatever its FormIndex.
                sSQL = "DELETE *  FROM D_VRF_Controller WHERE ControllerID = " + piCtrlID;
                sSQL = String.Format(sSQL);

                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "DEL_D_VRF_Controller: " + exc.Message.ToString());
            }
        }
        /// <summary>
        /// D_VRF_Controller、情報を挿入
        /// </summary>
        /// <param name="pDataView">情報</param>
        public void INS_D_VRF_Controller(DataView pDataView)
        {
            // Inserts each DataView row positionally as 18 values. The order of the concatenation
            // must match the D_VRF_Controller column order.
            string sSQL = "";
            int i=0;

            for (i = 0; i < pDataView.Count; i++)
            {
                // Each row has its own try, so one failing row is logged and the loop moves on to
                // the next row.
                try
                {
                    // Numeric fields are joined as the object's ToString text. Text fields are
                    // quoted and have their single quotes doubled by EscapeSqlText.
                    sSQL = "INSERT INTO D_VRF_Controller VALUES("
                        + pDataView[i]["FormIndex"] + ","
                        + pDataView[i]["ControllerNo"] + ","
                        + pDataView[i]["ControllerID"] + ","
                        + pDataView[i]["ControllerX"] + ","
                        + pDataView[i]["CtrlX_Sub"] + ",'"
                        + EscapeSqlText(pDataView[i]["Comment"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["Accessory"].ToString()) + "',"
                        + pDataView[i]["VRF_No"] + ",'"
                        + EscapeSqlText(pDataView[i]["VRF_Name"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["Series"].ToString()) + "',"
                        + pDataView[i]["OutdoorIndex"] + ","
                        + pDataView[i]["Level1Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Level1Name"].ToString()) + "',"
                        + pDataView[i]["Level2Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Level2Name"].ToString()) + "',"
                        + pDataView[i]["Level3Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Level3Name"].ToString()) + "',"
                        + pDataView[i]["IsCheck"] + ")";
                    // As in the other writers, a brace in Comment, Accessory or a name text makes
                    // this Format throw, and that row is skipped.
                    sSQL = String.Format(sSQL);

                    executeQuery(sSQL);
                }
                catch (Exception exc)
                {
                    SubMessageOut(1, "INS_D_VRF_Controller: " + exc.Message.ToString());
                }
            }
        }
        #endregion

        #region DstD_Controllers
        /// <summary>
        /// D_ControllersにコントローラーID情報を挿入
        /// </summary>
        /// <param name="psSeries">機種</param>
        /// <param name="piCtrlID">コントローラーID</param>
        /// <param name="piCtrlNos">コントロール</param>
        public void UPD_D_Controllers(string psSeries, int piCtrlID, int piCtrlNos)
        {
            // Update-or-insert keyed on Series plus CntrllrID. Both paths set PrtctFlag to 1.
            DataTable dTable = null;
            string sSQL = "";

            try
            {
                // データがあるか確認
                sSQL = "SELECT * FROM D_Controllers WHERE Series = '" + EscapeSqlText(psSeries) + "'"
                        + "   AND CntrllrID = " + piCtrlID;
                sSQL = String.Format(sSQL);
                
                // A positive return from executeSelectQuery means the pair exists, so only
                // CntrllrNos and PrtctFlag are changed.
                if (executeSelectQuery(sSQL, ref dTable) > 0)
                {
                    // 更新
                    sSQL = "UPDATE D_Controllers SET CntrllrNos = " + piCtrlNos + ",PrtctFlag = 1 WHERE Series = '" + EscapeSqlText(psSeries) + "'"
                         + "   AND CntrllrID = " + piCtrlID;
                }
                else
                {
                    // 挿入
                    sSQL = "INSERT INTO D_Controllers VALUES('" + EscapeSqlText(psSeries) + "'," + piCtrlID + "," + piCtrlNos + ", 1)";
                }
                sSQL = String.Format(sSQL);

                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_Controllers: " + exc.Message.ToString());
            }
        }
        #endregion

        //DstD_VRF_Node
        /// <summary>
        /// D_VRF_Node:VRF系統ツリー情報を登録する
        /// </summary>
        /// <param name="pDataView">D_VRF_Nodeデータビュー</param>
        public void DEL_INS_D_VRF_Node(DataView pDataView)
        {
            // Replaces the VRF system tree in D_VRF_Node with the rows of pDataView.
            int i;
            string sSQL = "";

            try
            {
                //D_VRF_Nodeテーブルを削除する
                sSQL = "DELETE * FROM D_VRF_Node";
                sSQL = String.Format(sSQL);

                // The delete has its own try, so the insert loop below still runs if it fails.
                // Rows could then be added beside the old ones.
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "DEL_INS_D_VRF_Node: " + exc.Message.ToString());
            }

            //D_VRF_Nodeテーブルに挿入する
            for (i = 0; i < pDataView.Count; i++)
            {
                // Each row is inserted separately as 14 positional values. A failing row is logged
                // and the loop continues.
                try
                {
                    sSQL = "INSERT INTO D_VRF_Node VALUES("
                        + pDataView[i]["VRF_Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Series"].ToString()) + "',"
                        + pDataView[i]["Node_Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Node_Kind"].ToString()) + "',"
                        + pDataView[i]["Node_Status"] + ","
                        + pDataView[i]["Level_H"] + ","
                        + pDataView[i]["Outdr_Index"] + ","
                        + pDataView[i]["NetConv_Index"] + ",'"
                        + EscapeSqlText(pDataView[i]["Outdr_Model"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["Outdr_UName"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["OutDR_Name_F"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["OutDR_Name_G"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["OutDR_Name_X"].ToString()) + "','"
                        + EscapeSqlText(pDataView[i]["Convertor_Name"].ToString()) + "')";
                    sSQL = String.Format(sSQL);

                    executeQuery(sSQL);
                }
                catch (Exception exc)
                {
                    SubMessageOut(1, "DEL_INS_D_VRF_Node: " + exc.Message.ToString());
                }
            }
        }

        /// <summary>
        /// ネットコンバーターの接続台数を調べる
        /// </summary>
        /// <param name="dView_D_Network">D_NETWORKのデータビュー</param>
        /// <param name="dView_D_NwDetail">D_NWDETAILのデータビュー</param>
        /// <param name="pDataRow">D_VRF_Outdoor_Indoorの行データ</param>
        /// <returns>真：成功、偽：失敗</returns>
        public bool checkNetworkIndoor(DataView dView_D_Network, DataView dView_D_NwDetail, DataRowView pDataRow)
        {
            //ネットコンバーター接続のみ
            if (Convert.ToInt32(pDataRow["NetConv_Index"]) == 0)
                return true;

            // Returns false only when the unit's net converter is found in the network view but
            // the indoor unit I_No is missing from that network's detail rows. Example:
            // NetConv_Index 2 matches NetW_Index 7, and no detail row for index 7 with this I_No
            // gives false.
            string strWrk = pDataRow["Series"].ToString();
            // RowFilter is left set on both views after the method returns, so callers that reuse
            // the views see the filtered rows.
            dView_D_Network.RowFilter = string.Format("Series={0} AND NetW_ExtnNo={1}"
                                                        , Utils.StringAdd(strWrk)
                                                        , pDataRow["NetConv_Index"].ToString());  //ネットコンバーターの情報を取り出す
            // A converter with no network row for this series counts as a success rather than a
            // failure.
            if (dView_D_Network.Count == 0)
                return true;

            //室内機台数の取得
            string strNetW_Index = dView_D_Network[0]["NetW_Index"].ToString();
            dView_D_NwDetail.RowFilter = string.Format("Series={0} AND NetW_Index={1} AND InOutDr_Index={2}"
                                                        , Utils.StringAdd(strWrk)
                                                        , strNetW_Index
                                                        , pDataRow["I_No"].ToString());
            if (dView_D_NwDetail.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        /// <param name="psText">文字列</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSqlText(string psText)
        {
            // Null becomes an empty string, so callers get '' in the SQL. Each single quote is
            // doubled: it's becomes it''s.
            if (psText == null)
                return "";
            return psText.Replace("'", "''");
        }

    }
}

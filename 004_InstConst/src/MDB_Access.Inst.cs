using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const
{
    /// <summary>
    /// Catalogue and project queries this program calls that its MDB_Access files do not hold (own copy, from the design and installation drawing programs MDB_Access).
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        // 機能 : M_FtCnvrtMテーブルからm換算値を取得
        // 引数 : ps_strFt : ユーザー入力した長さ[ft]
        // 備考 : なし
        /// </summary>
        public double Convert_Length_Ft2m(string ps_strFt)
        {
            DataTable dt = null;

            string query = "";
            double ld_m = 0.0;
            try
            {
                query = " SELECT Unit_m  From M_FtCnvrtM  WHERE Unit_Ft = {0}";

                query = string.Format(query, StringAdd(ps_strFt));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    ld_m = STC_GLB.Cnvrt_Double(dt.Rows[0]["Unit_m"].ToString());
                }
                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Convert_Length_Ft2m: " + e.Message.ToString()); }
            return ld_m;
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
                // This removes every row with this controller ID, across all forms.
                sSQL = "DELETE *  FROM D_VRF_Controller WHERE ControllerID = " + piCtrlID;
                sSQL = String.Format(sSQL);

                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "DEL_D_VRF_Controller: " + exc.Message.ToString());
            }
        }

        // Q_TableAccess::SetDtbluD_SA_Info_Node
        public void DEL_INS_D_SA_Info_Node(DataTable pDataTable, int piVRF_Index, int piColumns)
        {
            int i, iCol;
            string sSQL = "";
            string sWrk = "";

            try
            {
                //シリーズ削除
                sSQL = "DELETE *  FROM " + pDataTable.TableName;
                // A positive VRF_Index replaces only that system's rows. Zero or a negative value
                // clears and rewrites the whole table.
                if (piVRF_Index > 0)
                    sSQL += " WHERE VRF_Index = " + piVRF_Index.ToString();
                executeQuery(sSQL);

                for(i=0; i < pDataTable.Rows.Count; ++i)
                {
                    DataRow _row = pDataTable.Rows[i];

                    // The same index test as the delete applies, so rows of other systems in
                    // pDataTable are skipped and never duplicated.
                    if (piVRF_Index <= 0 || Convert.ToInt32(_row["VRF_Index"]) == piVRF_Index)
                    {
                        // VALUES is positional: the first piColumns columns of pDataTable must
                        // match the database table's column order and count.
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
                                // DBNull numeric values are written as 0, never as NULL.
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
                                // Any other column type, such as bool, is converted to Int32. A
                                // true value is written as 1, and a value that cannot convert
                                // throws and ends the loop.
                                int iNum = DBNull.Value.Equals(_row[iCol]) ? 0 : Convert.ToInt32(_row[iCol]);
                                sSQL += iNum.ToString();
                            }

                            // Example: three columns ("A", 3, DBNull double) give VALUES
                            // (<StringAdd of A>,3,0).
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
                // On failure the rows written so far stay in the table, and nothing tells the
                // caller beyond the message.
                SubMessageOut(1, "DEL_INS_D_SA_Info_Node: " + pDataTable.TableName + exc.Message.ToString());
            }
        }

        //DstD_VRF_Node
        /// <summary>
        /// D_VRF_Node:VRF系統ツリー情報を登録する
        /// </summary>
        /// <param name="pDataView">D_VRF_Nodeデータビュー</param>
        public void DEL_INS_D_VRF_Node(DataView pDataView)
        {
            int i;
            string sSQL = "";

            try
            {
                //D_VRF_Nodeテーブルを削除する
                sSQL = "DELETE * FROM D_VRF_Node";
                sSQL = String.Format(sSQL);

                // If the delete fails, the message is shown but the inserts below still run on top
                // of the old rows.
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "DEL_INS_D_VRF_Node: " + exc.Message.ToString());
            }

            //D_VRF_Nodeテーブルに挿入する
            for (i = 0; i < pDataView.Count; i++)
            {
                try
                {
                    // Positional insert; the order must match D_VRF_Node's columns. Each row is
                    // tried on its own.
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
        // 機能 : 風量形態[0:不要 1:同一形態 2:入替可能 3: 風量指定]を返す true : 必要／false : 不要
        // 引数 : pi_INDR_Type : 冷媒種類
        // 引数 : ps_Series : 系列
        // 備考 : なし
        // 作成 : 2021.04.28
        /// </summary>
        public int Get_AirFlowFlag(int pi_INDR_Type, string ps_Series)
        {
            DataTable dt = null;

            string query = "";
            int li_FlowFlag = 0;
            try
            {
                query = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                query = string.Format(query, pi_INDR_Type, StringAdd(ps_Series));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    li_FlowFlag = STC_GLB.Cnvrt_int(0, dt.Rows[0][0].ToString());
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e) { SubMessageOut(1, "Get_AirFlowFlag: " + e.Message.ToString()); }
            return li_FlowFlag;
        }

        /// <summary>
        /// 기종 리스트 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_All_Series()
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Order By DispOrder";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_All_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// Interpolates the branch pipe ChngRate for one indoor model code between the nearest
        /// lengths below and above. There is no type fallback. If either side is missing, the
        /// method returns false with PCoeff left at 1.
        /// </summary>
        public bool Get_BrnchPPLengthCoeff(string HC_Kind, string ps_INDR_ModelCD, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                szSql = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength <= {2} Order By PipeLength desc";
                // ps_INDR_ModelCD is inserted without StringAdd, so it must already be in the form
                // the query expects.
                szSql = string.Format(szSql, ps_INDR_ModelCD, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                szSql = " SELECT * FROM M_BrcPPChange_FM WHERE INDR_ModelCD = {0} And HC_Kind = {1} And PipeLength >= {2} Order By PipeLength";
                szSql = string.Format(szSql, ps_INDR_ModelCD, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    PCoeff = STC_GLB.LineApproximation(Length[0], Length[1], NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_BrnchPPLengthCoeff: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 室外機の冷暖房能力算出係数の取得
		/// </summary>
        /// <param name="ps_HC"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pd_Pct"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="pd_Capa"></param>
        /// <returns></returns>
        public bool Get_CmpHCCoeff(string ps_HC, string ps_Series, int pi_OutDR_Model
                                 , double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // ps_HC が C 以外は暖房とみなす
            string wsTB = "M_CmpHCoeff";
            string wsINDR = "INDR_Dbt";
            string wsOutDR = "OutDR_Wbt";

            if (ps_HC == "C")
            {
                wsTB = "M_CmpCCoeff";
                wsINDR = "INDR_Wbt";
                wsOutDR = "OutDR_Dbt";
            }

            bool bRt = true;

            DataTable dtWrk = null;
            string wsSQL = "";

            double[] dCptbl = new double[4];
            double[] dINtbl = new double[4];
            double[] dOUtbl = new double[4];
            string[] sApctbl = { "", "" };

            double[] dWEIGTBL = new double[2];

            int[] iABLpctTbl = new int[2];
            // pd_Pct is bracketed by whole percents. For example, 72.4 gives 72 and 73. The two
            // queries below then find the nearest stored ABL_Pct at or below 72 and at or above
            // 73, so the table steps need not be one percent apart.
            iABLpctTbl[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            iABLpctTbl[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            // pd_Capa keeps 1.0 when a lookup fails or a query throws. The result is only valid
            // when the method returns true.
            pd_Capa = 1.0;

            try
            {
                // ABL％値を検索（上下）
                for (int ii = 0; ii < 2; ii++)
                {
                    wsSQL = "SELECT ABL_Pct From {0}";

                    // 基本検索条件    (ABL_Pct / Series / OutDR_Model)
                    switch (ii)
                    {
                        case 0:
                            wsSQL += " WHERE ABL_Pct <= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct desc";
                            break;
                        case 1:
                            wsSQL += " WHERE ABL_Pct >= {1} And Series = {2} And OutDR_Model = {3} Order By ABL_Pct";
                            break;
                    }

                    wsSQL = string.Format(wsSQL, wsTB, iABLpctTbl[ii], StringAdd(ps_Series), pi_OutDR_Model);

                    if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                    {
                        sApctbl[ii] = dtWrk.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        bRt = false;
                        break;
                    }

                }

                if (!bRt) { return bRt; }

                // For each ABL bracket, four corner rows around (pd_InTmp, pd_OutTmp) are fetched.
                // The ORDER BY puts the nearest row first in each case, and only Rows[0] is used.
                for (int ii = 0; ii < 2; ii++)
                {
                    for (int jj = 0; jj < 4; jj++)
                    {
                        // This query has no Series filter, unlike the ABL bracket search, so
                        // corners come only from ABL_Pct and OutDR_Model.
                        wsSQL = " SELECT * FROM {0} Where ABL_Pct = {3} And OutDR_Model = {4}";

                        // 基本検索条件       (ABLpct / INDR_醇 / OutDR_醇 / OutDR_Model)
                        switch (jj)
                        {
                            case 0:
                                wsSQL += " And {5} <= {1} And {6} <= {2} Order By {5} desc, {6} desc";
                                break;
                            case 1:
                                wsSQL += " And {5} >= {1} And {6} <= {2} Order By {5}, {6} desc";
                                break;
                            case 2:
                                wsSQL += " And {5} <= {1} And {6} >= {2} Order By {5} desc, {6}";
                                break;
                            case 3:
                                wsSQL += " And {5} >= {1} And {6} >= {2} Order By {5}, {6}";
                                break;
                        }

                        // Temperatures go through ConvertDecimalSeparator before being placed in
                        // the SQL text, so a fractional value is written as a numeric literal. Raw
                        // double.ToString() would not be used here.
                        wsSQL = string.Format(wsSQL, wsTB, Utils.ConvertDecimalSeparator(pd_InTmp),
                                                            Utils.ConvertDecimalSeparator(pd_OutTmp),
                                                            sApctbl[ii], pi_OutDR_Model, wsINDR, wsOutDR);

                        if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                        {
                            dINtbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0][wsINDR].ToString());
                            dOUtbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0][wsOutDR].ToString());
                            dCptbl[jj] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Coeff"].ToString());
                        }
                        else
                        {
                            bRt = false;
                            break;
                        }
                    }
                    // This releases the last query result of this ABL bracket. The arrays are
                    // overwritten on the next bracket, so their values must be consumed within
                    // this iteration.
                    releaseDataTable(ref dtWrk);
                    if (bRt)
                    {
                        // 内外平衡係数
                        double d1 = STC_GLB.LineApproximation(dINtbl[0], dINtbl[1], dCptbl[0], dCptbl[1], pd_InTmp);
                        double d2 = STC_GLB.LineApproximation(dINtbl[0], dINtbl[1], dCptbl[2], dCptbl[3], pd_InTmp);

                        // ABLpct毎の重み付け内外平衡係数
                        dWEIGTBL[ii] = STC_GLB.LineApproximation(dOUtbl[0], dOUtbl[2], d1, d2, pd_OutTmp);
                    }
                }

                // The final step interpolates between the two per-ABL results at the stored
                // ABL_Pct values, not at the floor and ceiling integers. For example, rows at 70
                // and 80 with pd_Pct 72.4 weight toward the 70 result.
                if (bRt)
                {
                    // ABL毎の重み付け係数
                    pd_Capa = STC_GLB.LineApproximation(STC_GLB.Cnvrt_Double(sApctbl[0]), STC_GLB.Cnvrt_Double(sApctbl[1]),
                                                        dWEIGTBL[0], dWEIGTBL[1], pd_Pct);
                }

            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_CmpHCoeff: " + er.Message.ToString());
                bRt = false;
            }

            return bRt;
        }

        public DataTable Get_ConnectedOutdrData(string ps_Series)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} AND Outdr_Status <> 2 Order By Outdr_Index";
                execSql = string.Format(execSql, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ConnectedOutdrData: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 리스트 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <returns></returns>
        public DataTable Get_ControllerMS(string ps_Series)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where DispOrder > 0 Order By DispOrder";
                }
                else
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE Series = {0} And DispOrder > 0 Order By DispOrder";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ControllerMS: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 리스트 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="pi_CntrllrID">ID</param>
        /// <returns></returns>
        public DataTable Get_ControllerMS(string ps_Series, int pi_CntrllrID)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2";
                    execSql += " FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No) "; 
                    execSql += " LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No";
                    execSql += " WHERE CntrllrID = {0}";

                    execSql = string.Format(execSql, pi_CntrllrID);
                }
                else
                {
                    execSql = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2";
                    execSql += " FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No) ";
                    execSql += " LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No";
                    execSql += " WHERE Series = {0} And CntrllrID = {1}";

                    execSql = string.Format(execSql, StringAdd(ps_Series), pi_CntrllrID);
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ControllerMS: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 리모컨 모델셋 정보 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="pi_CntrllrID">ID</param>
        /// <returns></returns>
        public DataTable Get_Controller_Spec(string ps_Series, int pi_CntrllrID)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT M_Language.Message ";
                execSql += " FROM M_Controller_Spec INNER JOIN M_Language ON M_Controller_Spec.Msg_No = M_Language.Msg_No ";
                execSql += " WHERE M_Controller_Spec.CntrllrID = {0} And M_Controller_Spec.Series = {1} ";
                execSql += " ORDER BY M_Controller_Spec.DispOrder";

                execSql = string.Format(execSql, pi_CntrllrID, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_Controller_Spec: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// Gives the cooling pipe correction coefficient by interpolating over length and then
        /// height, across four corner rows. On any failure PCoeff stays 1.
        /// </summary>
        public bool Get_CoolingPipeLengthCoeff_Plus(string ps_Series, int pi_OutDR_Type, double pd_Height, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[4];
            double[] Height = new double[4];
            double[] Length = new double[4];

            PCoeff = 1;

            try
            {
                // Corner 0 is the nearest height and length at or below the target.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                int val = executeSelectQuery(szSql, ref TempDataTable);
                // When the outdoor type has no rows, each lookup is retried with OutDR_Type 0 as
                // the shared table.
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight <= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight desc, PLength desc";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    // Returning early leaves PCoeff at 1. The method gives false with no message.
                    return false;
                }

                // Corner 1 stays on corner 0's height and takes the next length at or above the
                // target.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[0]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 2 is the nearest height at or above the target, with a length at or below
                // it.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight >= {0} And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PHeight, PLength desc";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(pd_Height), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[2] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[2] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[2] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Corner 3 stays on corner 2's height and takes the next length at or above the
                // target.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = 'C' And PHeight = {0} And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, Utils.ConvertDecimalSeparator(Height[2]), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Height[3] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PHeight"].ToString());
                    Length[3] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[3] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    // For example, height 5 and length 37 with table heights 0 and 10 and lengths
                    // 30 and 40 use the corners (0,30), (0,40), (10,30) and (10,40). The method
                    // interpolates to 37 m at each height and then to 5 m between the heights.
                    double dTC1 = STC_GLB.LineApproximation(Length[0], Length[1],
                          NTC[0], NTC[1], pd_Length);
                    double dTC2 = STC_GLB.LineApproximation(Length[2], Length[3],
                                                                  NTC[2], NTC[3], pd_Length);
                    PCoeff = STC_GLB.LineApproximation(Height[0], Height[2],
                                              dTC1, dTC2, pd_Height);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_CoolingPipeLengthCoeff_Plus: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Dry_WetTempマスターテーブルのWBT取得
        /// </summary>
        /// <param name="ps_HC_Kind">冷暖房区分　C=冷房、H=暖房</param>
        /// <param name="pd_DBT">DBT値</param>
        /// <returns>計算結果</returns>
        public double Get_DBTempDafaultWBT(string ps_HC_Kind, double pd_DBT)
        {
            // Three error codes are kept apart: -99 means not yet found, -9999 means a bracketing
            // row is missing, and -999 means an exception occurred.
            Inst_Const.Modure.DataAccessIF_Class clsDA = new Inst_Const.Modure.DataAccessIF_Class();
            double dd_Rtn = -99;

            DataTable dt = null;
            string ls_SQL = "";
            string ls_SQL_Base = "";
            double[] WBT_Point = new double[2];
            double[] DBT_Point = new double[2];

            try
            {
                // The SN and ML series in cooling mode with a chosen outdoor model first try a
                // value specific to that model's group. A negative group number leaves the
                // sentinel at -99, so the table lookup below runs instead.
                if (Utils._DW_Series == "SN" || Utils._DW_Series == "ML")
                {
                    if (Utils._DW_OutDR_Model != "" && Utils._DW_HC_Kind == "C")
                    {
                        int li_GroupNO = clsDA.Get_GroupNO_M_DWC_SP(Utils._DW_Series, Utils._DW_OutDR_Model);
                        if (li_GroupNO < 0)
                        { dd_Rtn = -99; }
                        else
                        {
                            dd_Rtn = clsDA.Get_DBTempDafaultWBT_SP(Utils._DW_HC_Kind, pd_DBT, li_GroupNO);
                        }
                    }
                }
                // Any negative result, including one from the model-specific path, falls through
                // to interpolation in the general M_Dry_WetTemp table.
                if (dd_Rtn < 0)
                {
                    //2013/12/16 RAC 20132_1301総合評価 PRG-1501
                    ls_SQL_Base = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp <= {1} And Series = {2} Order By DBTemp desc";

                    // This is the lower bracket. It takes the row with the largest DBTemp that is
                    // not above the requested value, so row 0 is the nearest point at or below it.
                    ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                    if (executeSelectQuery(ls_SQL, ref dt) > 0)
                    {
                        WBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        DBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        // If the current series has no lower row, rows of series "V2" are used
                        // instead. Both brackets use this fallback independently, so the two
                        // points can come from different series.
                        ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                        if (executeSelectQuery(ls_SQL, ref dt) > 0)
                        {
                            WBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                            DBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                        }
                        else
                        {
                            return -9999; //無接続
                        }
                    }

                    // This is the upper bracket. It takes the row with the smallest DBTemp at or
                    // above the requested value. If the value equals a table entry, both brackets
                    // return the same row.
                    ls_SQL_Base = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And DBTemp >= {1} And Series = {2} Order By DBTemp";
                    ls_SQL = string.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd(Utils._Series));
                    if (executeSelectQuery(ls_SQL, ref dt) > 0)
                    {
                        WBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                        DBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                    }
                    else
                    {
                        ls_SQL = String.Format(ls_SQL_Base, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_DBT), StringAdd("V2"));
                        if (executeSelectQuery(ls_SQL, ref dt) > 0)
                        {
                            WBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                            DBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                        }
                        else
                        {
                            return -9999; //無接続
                        }
                    }

                    releaseDataTable(ref dt);
                    // The points are passed as (x0, x1, y0, y1, x), with DBT on x and WBT on y.
                    // For example, rows (25, 18) and (30, 22) with DBT 27 give 18 + 4 × 2/5 = 19.6
                    // on a straight line.
                    dd_Rtn = STC_GLB.LineApproximation(DBT_Point[0], DBT_Point[1], WBT_Point[0], WBT_Point[1], pd_DBT);
                }
            }
            catch (Exception ex)
            {
                // The message names a different method than this one, so searches of the log must
                // use that text.
                SubMessageOut(1, "Get_DBTempDafaultHumidity: " + ex.Message.ToString());
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// 限界熱交換流量値(全熱交換)の取得
        /// </summary>
        /// <param name="ps_HCKind"></param>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <param name="ps_Capa"></param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_HCKind, string ps_SnglMix, int pi_TempDBT, double ps_Capa)
        {
            // -10.0 is returned when no outdoor unit matches or the query throws. Callers must
            // tell this apart from a real limit.
            double dbRt = -10.0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Any ps_HCKind other than "H" searches on cooling capacity.
                string wsSearchField = "C_Capa";

                if (ps_HCKind == "H") { wsSearchField = "H_Capa"; }

                // This matches outdoor units whose capacity field lies between ps_Capa and twice
                // ps_Capa. For example, ps_Capa 28 accepts C_Capa from 28 to 56. The largest
                // HtExchng_Max among them comes first.
                wsSQL = "SELECT M_HtExchngVolm.HtExchng_Max FROM M_Outdoor INNER JOIN M_HtExchngVolm ON " +
                        "M_Outdoor.OutDR_Model = M_HtExchngVolm.OutDR_Model " +
                        "WHERE ({0}>= {1} AND {0}/2 <= {1} " +
                        "AND M_HtExchngVolm.Tmp_DBT = {2} AND M_HtExchngVolm.SnglMixd = {3}) " +
                        "ORDER BY M_HtExchngVolm.HtExchng_Max DESC";

                wsSQL = string.Format(wsSQL, wsSearchField, Utils.ConvertDecimalSeparator(ps_Capa), pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dbRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["HtExchng_Max"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_Lmt: " + er.Message.ToString());
            }

            return dbRt;
        }

        /// <summary>
        /// 限界熱交換流量値(全熱交換)の取得
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public double Get_DXK_ExchgVlm_Lmt(string ps_SnglMix, int pi_TempDBT)
        {
            // 0 is returned when no row is read or the query throws.
            double dbRt = 0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // This takes the smallest limit across all outdoor models for the given
                // temperature and single/mixed setting.
                wsSQL = "SELECT MIN(HtExchng_Max) As LmtVal FROM M_HtExchngVolm WHERE Tmp_DBT = {0} AND SnglMixd = {1}";

                wsSQL = string.Format(wsSQL, pi_TempDBT, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dbRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["LmtVal"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_Lmt: " + er.Message.ToString());
            }

            return dbRt;
        }

        /// <summary>
        /// 単流切替別の全熱交換流量の最低温度を取得
        /// </summary>
        /// <returns></returns>
        public int Get_DXK_ExchgVlm_MinTemp(string ps_SnglMix)
        {
            // 0 is returned on no row or error. It cannot be told apart from a real minimum of 0.
            int iRt = 0;

            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                wsSQL = "SELECT Min(Tmp_DBT) AS Min_Tmp_DBT FROM M_HtExchngVolm WHERE SnglMixd = {0}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_SnglMix));

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    iRt = STC_GLB.Cnvrt_int(0, dtWrk.Rows[0]["Min_Tmp_DBT"].ToString());
                }

                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_DXK_ExchgVlm_MinTemp: " + er.Message.ToString());
            }

            return iRt;
        }

        /// <summary>
        /// D_DXK_CnctUntテーブル情報を取得(機種選択結果参照)
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Index"></param>
        /// <returns></returns>
        public DataTable Get_D_DXK_CnctUnt(string ps_Series, string ps_INDR_Index)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // An empty ps_INDR_Index returns every connection unit of the series. Null is not
                // treated as empty.
                if (ps_INDR_Index == "")
                {
                    wsSQL = " SELECT * FROM D_DXK_CnctUnt WHERE Series = {0}";
                    wsSQL = string.Format(wsSQL, StringAdd(ps_Series));
                }
                else
                {
                    wsSQL = " SELECT * FROM D_DXK_CnctUnt WHERE INDR_Index = {0} AND Series = {1}";
                    wsSQL = string.Format(wsSQL, ps_INDR_Index, StringAdd(ps_Series));
                }

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_D_DXK_CnctUnt: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// D_IndoorPipe_DXテーブル情報を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable Get_D_IndoorPipe_DX(string ps_Series)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // An empty ps_Series returns all series.
                if (ps_Series == "")
                {
                    wsSQL = "SELECT * FROM D_IndoorPipe_DX";
                }
                else
                {
                    wsSQL = "SELECT * FROM D_IndoorPipe_DX WHERE Series = {0}";
                    wsSQL = string.Format(wsSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                // The returned table is renamed. Code that looks it up by name must use
                // "IndoorPipe_DX".
                dtrt.TableName = "IndoorPipe_DX";
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_D_IndoorPipe_DX: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// D_VRF_ControllerからコントローラーID情報を取得
        /// </summary>
        /// <param name="piFormIndex">帳票番号</param>
        /// <param name="piCtrlID">コントローラーID</param>
        /// <returns>コントローラー情報</returns>
        public DataTable Get_D_VRF_Controller(int piFormIndex, int piCtrlID)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                // The left join keeps controllers that have no matching node. Their node columns
                // come back as DBNull.
                sSQL = "SELECT D_VRF_Controller.*, D_VRF_Node.Node_Index, D_VRF_Node.Node_Kind, D_VRF_Node.Node_Status, D_VRF_Node.Level_H, D_VRF_Node.NetConv_Index "
                        + " FROM D_VRF_Controller"
                        + " LEFT JOIN D_VRF_Node"
                        + "    ON (D_VRF_Controller.VRF_Index = D_VRF_Node.VRF_Index)"
                        + "   AND (D_VRF_Controller.OutdoorIndex = D_VRF_Node.Outdr_Index)"
                        + "   AND (D_VRF_Controller.Level1Index = D_VRF_Node.NetConv_Index)";
                // FormIndex 0 returns every controller of every form. A controller ID is applied
                // only together with a non-zero form index.
                if (piFormIndex != 0)
                {
                    sSQL += " WHERE D_VRF_Controller.FormIndex = " + piFormIndex;
                    if (piCtrlID != 0)
                    {
                        sSQL += "   AND D_VRF_Controller.ControllerID = " + piCtrlID;
                    }
                }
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
        // 機能 : MD_Digitテーブルからデータ取得
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable()
        {
            DataTable dt = null, dt_source = null;

            string query = "";

            try
            {
                query = " SELECT PrefKind,  Unit_CD, xLength, DecimalDigit From M_Digit";

                executeSelectQuery(query, ref dt);
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        /// <summary>
        // 機能 : MD_Digitテーブルからデータ取得
        // 引数 : pm_prf, pi_Unit_CD : PrefKind = pm_prf and Unit_CD = pi_Unit_CD
        // 備考 : なし
        /// </summary>
        public System.Data.DataRow Get_DigitTable(enm_Preference pm_prf, int pi_Unit_CD)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            DataRow dr = null;
            int li_Prefkind = (int)pm_prf;
            try
            {
                query = "SELECT xLength, DecimalDigit FROM M_Digit WHERE PrefKind = {0} And Unit_CD = {1}";
                query = string.Format(query, li_Prefkind, pi_Unit_CD);

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    dt_source = dt.Copy();

                    dr = dt_source.NewRow();
                    dr.ItemArray = dt_source.Rows[0].ItemArray;
                }
                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dr;
        }

        /// <summary>
        // 機能 : MD_Digit_MaxMinテーブルからデータ取得
        // 引数 : pi_DispNo : 欄外計算の達成度用表示
        // 引数 : pi_GroupNO : 単位変換の段数
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            try
            {
                query = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1}";

                query = string.Format(query, pi_DispNo, pi_GroupNO);

                executeSelectQuery(query, ref dt);
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        /// <summary>
        // 機能 : MD_Digit_MaxMinテーブルからデータ取得
        // 引数 : pi_DispNo : 欄外計算の達成度用表示
        // 引数 : pi_GroupNO : 単位変換の段数
        // 引数 : pi_xIndex : 1:Min／2:Max
        // 引数 : pi_Unit_CD : 現在値（変換後の単位）
        // 引数 : pi_SubUnit_CD : 現在値（変換前の単位）
        // 備考 : なし
        /// </summary>
        public System.Data.DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO, int pi_xIndex, int pi_Unit_CD, int pi_SubUnit_CD)
        {
            DataTable dt = null, dt_source = null;

            string query = "";
            try
            {
                query = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1} And xIndex = {2} And Unit_CD = {3} And SubUnit_CD = {4}";

                query = string.Format(query, new object[] { pi_DispNo, pi_GroupNO, pi_xIndex, pi_Unit_CD, pi_SubUnit_CD });

                executeSelectQuery(query, ref dt);
                dt_source = dt.Copy();

                releaseDataTable(ref dt);

            }
            catch (Exception e) { SubMessageOut(1, "Get_DigitTable: " + e.Message.ToString()); }
            return dt_source;
        }

        // 팬 성능 정보 조회
        public DataTable Get_FanSpecInfoByOrder(string TableName, string ps_Pa, int pi_Oder)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                szSql = " SELECT * FROM {0}";

                // With a pi_Oder of 1, row 0 is the nearest pressure at or below ps_Pa. Any other
                // value makes row 0 the nearest at or above.
                if (pi_Oder == 1) //내림차순
                {
                    szSql = szSql + " WHERE StcPress <= {1} ORDER BY StcPress DESC";
                }
                else //오름차순
                {
                    szSql = szSql + " WHERE StcPress >= {1} ORDER BY StcPress";
                }

                szSql = string.Format(szSql, TableName, (ps_Pa ?? "").Replace(Utils.DecimalSeparator(), "."));
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        /// <summary>
        /// Same bracket search on M_FanPfm, limited to one series and Fun_ID.
        /// </summary>
        public DataTable Get_FanSpecInfoByOrder(string ps_Series, string ps_Fun_ID, string ps_Pa, int pi_Oder)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                szSql = " SELECT * FROM M_FanPfm Where Series = {0} And Fun_ID = {1}";

                if (pi_Oder == 1) //내림차순
                {
                    szSql = szSql + " And StcPress <= {2} ORDER BY StcPress DESC";
                }
                else //오름차순
                {
                    szSql = szSql + " And StcPress >= {2} ORDER BY StcPress";
                }

                // A null ps_Pa becomes empty. The culture's decimal separator is replaced by "."
                // so that, for example, "12,5" is written as 12.5.
                szSql = string.Format(szSql, StringAdd(ps_Series), StringAdd(ps_Fun_ID), (ps_Pa ?? "").Replace(Utils.DecimalSeparator(), "."));
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_FanSpecInfoByOrder: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        /// <summary>
        /// Length-only coefficient for the given HC_Kind, read from rows with PHeight 0. It falls
        /// back to OutDR_Type 0 like the cooling version. On failure PCoeff stays 1.
        /// </summary>
        public bool Get_HeatingPipeLengthCoeff_Minus(string ps_Series, int pi_OutDR_Type, string HC_Kind, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                // Row 0 gives the nearest length at or below the target.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                int val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength <= {1} And Series = {2} And OutDR_Type = {3} Order By PLength desc";
                    szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }
                if (val > 0)
                {
                    Length[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }

                // Row 0 gives the nearest length at or above the target. An exact match makes both
                // bounds the same row.
                szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), pi_OutDR_Type);
                val = executeSelectQuery(szSql, ref TempDataTable);
                if (val == 0)
                {
                    szSql = " SELECT PHeight, PLength, PCoeff FROM M_PLengthCoeff WHERE HC_Kind = {0} And PHeight = 0 And PLength >= {1} And Series = {2} And OutDR_Type = {3} Order By PLength";
                    szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length), StringAdd(ps_Series), 0);
                    val = executeSelectQuery(szSql, ref TempDataTable);
                }

                if (val > 0)
                {
                    Length[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PLength"].ToString());
                    NTC[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PCoeff"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    PCoeff = STC_GLB.LineApproximation(Length[0], Length[1],
                          NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_HeatingPipeLengthCoeff_Minus: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 냉방 실동능력 계산을 위한 표준실동능력 값 추출
        /// </summary>
        /// <param name="ps_TblName"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="TC_Capa"></param>
        /// <param name="SC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            // The result starts as true and is cleared by a missing quadrant or by any exception.
            // On false, TC_Capa and SC_Capa are 0.
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dTCCapa = new double[4];
            double[] dSCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // Each pass finds the nearest table point in one quadrant around (pd_InTmp,
                // pd_OutTmp). Case 0 is lower indoor and lower outdoor, case 1 is upper indoor and
                // lower outdoor, case 2 is lower indoor and upper outdoor, and case 3 is upper
                // both. The Order By puts the closest point first, so only Rows[0] is read. For
                // example, on a grid with indoor 18/20 and outdoor 33/37, a request for indoor 19
                // and outdoor 35 picks (18,33), (20,33), (18,37) and (20,37) in that order.
                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            // The comparisons are inclusive. A value that lies exactly on a grid
                            // line is matched from both sides, so both corners on that line can be
                            // the same point.
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    // Temperatures go into the SQL text through Utils.ConvertDecimalSeparator and
                    // the model key through NumericLiteral. The table name is placed in the query
                    // as it is given, so ps_TblName must name a table that has INDR_Tmp,
                    // OutDR_Tmp, TC_Capa and SC_Capa columns.
                    strQry = string.Format(strQry, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dTCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["TC_Capa"].ToString());
                        dSCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        // If any quadrant has no row, the point lies outside the table for this
                        // model. No extrapolation is tried: the method returns false and the out
                        // values stay 0.
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // The four corners form a grid cell around the requested point. This first
                    // pass interpolates along indoor temperature at the lower outdoor row (corners
                    // 0 and 1) and at the upper outdoor row (corners 2 and 3). Both passes take
                    // their x values from corners 0 and 1, so the table must have the same indoor
                    // temperatures at both outdoor rows.
                    double dTC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[0], dTCCapa[1], pd_InTmp);
                    double dSC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[0], dSCCapa[1], pd_InTmp);
                    double dTC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[2], dTCCapa[3], pd_InTmp);
                    double dSC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[2], dSCCapa[3], pd_InTmp);
                    // This second pass interpolates along outdoor temperature between the two
                    // results above, using the outdoor temperatures of corners 0 and 2.
                    TC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dTC1, dTC2, pd_OutTmp);
                    SC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dSC1, dSC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        // 2013.02.28 : S/N Indoor
        /// <summary>
        /// 지정한 조건에 맞는 냉방능력 자료를 M_Indoor_TCCapa_SN 테이블에서 추출하여 보간법에 이용합니다.
        /// </summary>
        /// <param name="ps_OutDR_Model">Model Name of outdoor part</param>
        /// <param name="ps_INDR_Model">Model Name of indoor part</param>
        /// <param name="pd_OutTmp">Tmp. of Outdoor parts</param>
        /// <param name="pd_InTmp">Tmp. of indoor parts</param>
        /// <param name="TC_Capa">Total cooling capacity</param>
        /// <param name="SC_Capa">Sensible cooling capacity</param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            // Returns false when any of the four corner rows cannot be found or a query throws;
            // the out capacities then stay 0.
            bool vb_result = true;

            DataTable vdt_Select = null;
            string vs_SqlSelect = "", vs_SqlSelect_temp = "";
            double[] vd_TCCapa = new double[4];
            double[] vd_SCCapa = new double[4];
            double[] vd_InTmp = new double[4];
            double[] vd_OutTmp = new double[4];
            int vi_Result = 0;

            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // Each pass fetches one corner of the rating grid around the requested point: 0 is
                // indoor and outdoor at or below, 1 is indoor at or above with outdoor at or
                // below, 2 is indoor at or below with outdoor at or above, and 3 is both at or
                // above. The sort order puts the nearest row first, so only Rows[0] is read.
                for (int i = 0; i < 4; i++)
                {
                    #region ..Step: SQL 문장 조립

                    vs_SqlSelect_temp = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_SN";


                    switch (i)
                    {
                        case 0:
                            // The descending sorts make Rows[0] the largest temperatures still at
                            // or below the request, which is the nearest lower corner.
                            vs_SqlSelect_temp += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            // The temperatures go through ConvertDecimalSeparator before they
                            // enter the SQL text, so a comma decimal separator from the current
                            // culture cannot split a number in the statement.
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            // If this outdoor model has no matching rows, the query is rebuilt
                            // with OutDR_Model = 0, so rows stored under model 0 serve every
                            // outdoor model that lacks its own data.
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 1:
                            vs_SqlSelect_temp += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 2:
                            vs_SqlSelect_temp += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 3:
                            vs_SqlSelect_temp += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlSelect_temp, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlSelect_temp, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        default: break;
                    }

                    #endregion

                    // A missing corner stops the loop at once. The values are read only from the
                    // first row, so the ORDER BY clauses above must keep the nearest corner first.
                    if (vi_Result > 0)
                    {
                        vd_InTmp[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["INDR_Tmp"].ToString());
                        vd_OutTmp[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["OutDR_Tmp"].ToString());
                        vd_TCCapa[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["TC_Capa"].ToString());
                        vd_SCCapa[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        vb_result = false;
                        break;
                    }
                }
                releaseDataTable(ref vdt_Select);

                if (vb_result)
                {
                    // The first interpolation runs along indoor temperature at the lower outdoor
                    // row (corners 0 and 1) and at the upper outdoor row (corners 2 and 3). For
                    // example, indoor points 18 and 20 with capacities 10 and 12 on a straight
                    // line give 11 at an indoor temperature of 19.
                    double vd_temp1 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_TCCapa[0], vd_TCCapa[1], pd_InTmp);
                    double vd_temp2 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_SCCapa[0], vd_SCCapa[1], pd_InTmp);
                    double vd_temp3 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_TCCapa[2], vd_TCCapa[3], pd_InTmp);
                    double vd_temp4 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_SCCapa[2], vd_SCCapa[3], pd_InTmp);

                    // The second interpolation runs along outdoor temperature between the lower
                    // outdoor value (corner 0) and the upper one (corner 2). Together the two
                    // steps make a bilinear estimate of total and sensible capacity.
                    TC_Capa = STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp1, vd_temp3, pd_OutTmp);
                    SC_Capa = STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp2, vd_temp4, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorCoolingActCapacity_SN: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }

        /// <summary>
        /// 난방 실동능력 계산을 위한 표준실동능력 값 추출
        /// </summary>
        /// <param name="ps_TblName"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="HC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity(string ps_TblName, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            // On false, HC_Capa is 0.
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dHCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            HC_Capa = 0;

            try
            {
                // This is the same four-quadrant corner search as the cooling case, but only
                // HC_Capa is read.
                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    strQry = string.Format(strQry, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dHCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // The first two calls interpolate along indoor temperature at the lower and
                    // upper outdoor rows. The last call interpolates along outdoor temperature
                    // between them.
                    double dHC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[0], dHCCapa[1], pd_InTmp);
                    double dHC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[2], dHCCapa[3], pd_InTmp);
                    HC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dHC1, dHC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 지정한 조건에 맞는 난방능력 자료를 M_Indoor_HCCapa_SN 테이블에서 추출하여 보간법에 이용합니다.
        /// </summary>
        /// <param name="ps_OutDR_Model">Model Name of outdoor part</param>
        /// <param name="ps_INDR_Model">Model Name of indoor part</param>
        /// <param name="pd_OutTmp">Tmp. of Outdoor parts</param>
        /// <param name="pd_InTmp">Tmp. of indoor parts</param>
        /// <param name="HC_Capa">Heating capacity</param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity_SN(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            bool vb_result = true;

            DataTable vdt_Select = null;
            string vs_SqlText = "";
            string vs_SqlSelect = "";
            double[] vd_HCCapa = new double[4];
            double[] vd_InTmp = new double[4];
            double[] vd_OutTmp = new double[4];
            int vi_Result = 0;

            HC_Capa = 0;

            try
            {
                // The heating table is searched for the same four corners as in cooling, with the
                // same fallback to OutDR_Model = 0 rows.
                for (int i = 0; i < 4; i++)
                {
                    #region ..Step: SQL 문장

                    vs_SqlText = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_SN";

                    switch (i)
                    {
                        case 0:
                            vs_SqlText += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            // When nothing matches this outdoor model, the query is rebuilt for
                            // OutDR_Model = 0.
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 1:
                            vs_SqlText += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp desc";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 2:
                            vs_SqlText += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp desc, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        case 3:
                            vs_SqlText += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {0} Order By INDR_Tmp, OutDR_Tmp";
                            vs_SqlSelect = string.Format(vs_SqlText, ps_OutDR_Model, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            if (vi_Result == 0)
                            {
                                vs_SqlSelect = string.Format(vs_SqlText, 0, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_INDR_Model);
                            }
                            vi_Result = executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                            break;
                        default: break;
                    }

                    #endregion

                    if (vi_Result > 0)
                    {
                        vd_InTmp[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["INDR_Tmp"].ToString());
                        vd_OutTmp[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["OutDR_Tmp"].ToString());
                        vd_HCCapa[i] = STC_GLB.Cnvrt_Double(vdt_Select.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        vb_result = false;
                        break;
                    }
                }
                releaseDataTable(ref vdt_Select);

                if (vb_result)
                {
                    // Heating capacity is first interpolated along indoor temperature for the
                    // lower outdoor pair (corners 0 and 1) and the upper pair (corners 2 and 3),
                    // then along outdoor temperature.
                    double vd_temp1 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_HCCapa[0], vd_HCCapa[1], pd_InTmp);
                    double vd_temp2 = STC_GLB.LineApproximation(vd_InTmp[0], vd_InTmp[1], vd_HCCapa[2], vd_HCCapa[3], pd_InTmp);

                    HC_Capa = STC_GLB.LineApproximation(vd_OutTmp[0], vd_OutTmp[2], vd_temp1, vd_temp2, pd_OutTmp);
                }
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_IndoorHeatingActCapacity_SN: " + ex.Message.ToString());
                vb_result = false;
            }

            return vb_result;
        }

        /// <summary>
        /// Indoor CD:
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_IndoorModelCD(string ps_INDR_Model)
        {
            DataTable tempdt = null;

            double dCD = 0;
            string strQry = "";
            try
            {
                strQry = " SELECT INDR_ModelCD FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model));
                // If the model is not found, the method returns 0.
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    dCD = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_ModelCD"].ToString());
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelCD: " + ex.Message.ToString());
            }
            return dCD;
        }

        // 실내기 모델 표시명 반환
        public string Get_IndoorModelDescription(int INDR_Model, int pi_brand)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string Description = "";

            try
            {
                szSql = " SELECT INDR_Name_F, INDR_Name_G FROM M_Indoor WHERE INDR_Model = {0}";
                szSql = string.Format(szSql, INDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    if (pi_brand == 0)
                    {
                        Description = TempDataTable.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else
                    {
                        Description = TempDataTable.Rows[0]["INDR_Name_G"].ToString();
                    }
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorModelDescription: " + except.Message.ToString());
            }

            return Description;
        }

        /// <summary>
        /// Indoor Model Name:
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public string Get_IndoorModelName(string ps_INDR_Model, int pi_Brand)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                strQry = " SELECT INDR_Name_F, INDR_Name_G, INDR_Name_X FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Model));
                // If the model is not found, the method returns an empty string.
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    // The brand here is a raw int: 0 gives F, 1 gives G, and anything else gives
                    // X.
                    if (pi_Brand == 0)
                    {
                        strName = tempdt.Rows[0]["INDR_Name_F"].ToString();
                    }
                    else if (pi_Brand == 1)
                    {
                        strName = tempdt.Rows[0]["INDR_Name_G"].ToString();
                    }
                    else
                    {
                        strName = tempdt.Rows[0]["INDR_Name_X"].ToString();
                    }
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorModelName: " + ex.Message.ToString());
            }
            return strName;
        }

        // 실내기 모델 PictureBox 이미지 파일명 반환
        public string Get_IndoorPict_FileName(string INDR_Model)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string sPict_FileName = "";

            try
            {
                szSql = " SELECT Pict_FileName FROM M_Indoor WHERE INDR_Model = {0}";
                szSql = string.Format(szSql, INDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    sPict_FileName = TempDataTable.Rows[0]["Pict_FileName"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorPict_FileName: " + except.Message.ToString());
            }

            return sPict_FileName;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="pi_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpec(int pi_INDR_Model)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // The int model number is formatted straight into the SQL.
                strQry = " SELECT * FROM M_Indoor WHERE INDR_Model = {0}";
                strQry = string.Format(strQry, pi_INDR_Model);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Same filters as Get_IndoorSpecInfoOrderBy, but only from pi_Select_Order onward. The
        /// discontinued check on the type is written out here rather than taken from CondDiscon,
        /// and no InternalUpdate is applied. Returns null on an exception.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                        "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                        "WHERE M_Indr_Select.Series = {0} " +
                        "AND M_Indr_Select.INDR_Type = {1} " +
                        "And M_Indr_Select.Select_Order >= {2} " +
                        "AND ({3} <> '' And {3} Is Not Null) " +
                        "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) " +
                        "AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) " +
                        "Order By M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        /// <summary>
        /// Like Get_IndoorSpecInfoOrderBy, but also drops models with a nonzero Cnect_Restrct. This
        /// query has no ORDER BY, so the row order is not defined.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall(string ps_Series, int pi_INDR_Type)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                    "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                    "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                    "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND " + CondDiscon("M_IndrType") + " " +
                    "AND ({2} <> '' And {2} Is Not Null) AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null)";
                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + except.Message.ToString());
            }

            resultDataTable = InternalUpdate(resultDataTable, true);
            return resultDataTable;
        }

        /// <summary>
        /// The ordered variant of the connection-restricted filter, starting at pi_Select_Order. No
        /// InternalUpdate is applied, and it returns null on an exception.
        /// </summary>
        public DataTable Get_IndoorSpecInfoByOrder_ExceptSmall(string ps_Series, int pi_INDR_Type, int pi_Select_Order)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                       "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                       "WHERE M_Indr_Select.Series = {0} " +
                       "AND M_Indr_Select.INDR_Type = {1} " +
                       "And M_Indr_Select.Select_Order >= {2} " +
                       "AND ({3} <> '' And {3} Is Not Null) " +
                       "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) " +
                       "AND (M_IndrType.Discon_Flg = 0 Or M_IndrType.Discon_Flg Is Null) " +
                       "AND (M_Indoor.Cnect_Restrct = 0 Or M_Indoor.Cnect_Restrct Is Null) " +
                       "Order By M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, pi_Select_Order, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorSpecInfoByOrder_ExceptSmall: " + except.Message.ToString());
            }

            return resultDataTable;
        }

        // 실내기 종류에 해당하는 모델 정보 반환
        public DataTable Get_IndoorSpecInfoOrderBy(string ps_Series, int pi_INDR_Type)
        {
            DataTable localDataTable = null;
            DataTable resultDataTable = null;
            string szSql = "";

            try
            {
                string szIndrName = "M_Indoor.INDR_Name_F";

                // A preference Brand of "1" checks INDR_Name_G for a name, and any other value
                // checks INDR_Name_F. Only models with a non-empty name in that column are
                // returned.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "1") szIndrName = "M_Indoor.INDR_Name_G";

                szSql = " SELECT M_Indr_Select.Select_Order, M_Indoor.* FROM (M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) " +
                        "INNER JOIN M_IndrType ON (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type) AND (M_Indr_Select.Series = M_IndrType.Series) " +
                        "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} " +
                        "AND (M_Indoor.Discon_Flg = 0 Or M_Indoor.Discon_Flg Is Null) AND " + CondDiscon("M_IndrType") + " " +
                        "AND ({2} <> '' And {2} Is Not Null) " +
                        "ORDER BY M_Indr_Select.Select_Order";

                szSql = string.Format(szSql, StringAdd(ps_Series), pi_INDR_Type, szIndrName);
                executeSelectQuery(szSql, ref localDataTable);

                // The result is a copy, so the table handed back is not the one releaseDataTable
                // releases.
                resultDataTable = localDataTable.Copy();
                releaseDataTable(ref localDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorInfoOrderBy: " + except.Message.ToString());
            }
            // InternalUpdate runs even after an exception, when resultDataTable is still null.
            resultDataTable = InternalUpdate(resultDataTable, true);
            return resultDataTable;
        }

        /// <summary>
        /// Indoor Spec:
        /// </summary>
        /// <param name="ps_CntrllrID"></param>
        /// <returns></returns>
        public DataTable Get_IndoorSpec_ControllerID(string ps_CntrllrID)
        {
            DataTable dt = null;
            DataTable tempdt = null;

            string strQry = "";
            try
            {
                // The controller ID must be numeric. Any other text makes NumericLiteral throw,
                // which is logged, and the method returns null.
                strQry = " SELECT * FROM M_Indoor WHERE CntrllrID = {0}";
                strQry = string.Format(strQry, NumericLiteral(ps_CntrllrID));
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorSpec_ControllerID: " + ex.Message.ToString());
            }
            return dt;
        }

        // 실내기 종류 표시명 반환
        public string Get_IndoorTypeDescription(int pi_Kind, string ps_Series, int INDR_Type)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string Description = "";

            try
            {
                // A pi_Kind of 1 shows the message linked through Summary_Msg_No. Any other value
                // uses Msg_No. With the left join, a type that has no message row gives an empty
                // description.
                if (pi_Kind == 1)
                {
                    szSql = " SELECT M_Language.Message FROM M_IndrType " +
                                      "LEFT JOIN M_Language ON M_IndrType.Summary_Msg_No = M_Language.Msg_No " +
                                      "WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }
                else
                {
                    szSql = " SELECT M_Language.Message FROM M_IndrType " +
                                      "LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No " +
                                      "WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                }

                szSql = string.Format(szSql, INDR_Type, StringAdd(ps_Series));
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Description = TempDataTable.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorTypeDescription: " + except.Message.ToString());
            }

            return Description;
        }

        /// <summary>
        /// Indoor Type Name:
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_INDR_Type"></param>
        /// <returns></returns>
        public string Get_IndoorTypeName(string ps_Series, string ps_INDR_Type)
        {
            DataTable tempdt = null;

            string strName = "";
            string strQry = "";
            try
            {
                strQry = " SELECT M_IndrType.INDR_Type, M_Language.Message FROM M_IndrType LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                strQry = string.Format(strQry, NumericLiteral(ps_INDR_Type), StringAdd(ps_Series));
                // The name comes from a LEFT join. A type with no message gives an empty string,
                // and so does a type that is not found.
                if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                {
                    strName = tempdt.Rows[0]["Message"].ToString();
                }
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorTypeName: " + ex.Message.ToString());
            }
            return strName;
        }

        /// <summary>
        /// 風量係数のテーブルを返す
        /// </summary>
        /// <param name="ps_INDR_Model">INDR_Model</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_AirFlow_Coeff(string ps_INDR_Model, string ps_Level_ID)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                if (STC_GLB.Cnvrt_int(0, ps_Level_ID) < 0)
                {
                    gst_SQL = "SELECT * FROM M_AirFlow_Coeff WHERE INDR_Model = {0}";
                    gst_SQL = string.Format(gst_SQL, ps_INDR_Model);
                }
                else
                {
                    gst_SQL = "SELECT * FROM M_AirFlow_Coeff WHERE INDR_Model = {0} And Level_ID = {1}";
                    gst_SQL = string.Format(gst_SQL, ps_INDR_Model, ps_Level_ID);
                }

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 風量係数のテーブルを返す
        /// </summary>
        /// <param name="ps_INDR_Model">INDR_Model</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_AirFlow_Coeff(string ps_INDR_Model)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                gst_SQL = "SELECT M_AirFlow_Coeff.* FROM M_AirFlow_Coeff INNER JOIN M_AirFlow_Level ON M_AirFlow_Coeff.Level_ID = M_AirFlow_Level.Level_ID "
                        + "WHERE M_AirFlow_Coeff.INDR_Model = {0} ORDER BY M_AirFlow_Level.DispOrder DESC";
                gst_SQL = string.Format(gst_SQL, ps_INDR_Model);

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// シリーズとタイプを条件に風量係数のテーブルを返す
        /// </summary>
        /// <param name="ps_Series">ps_Series</param>
        /// <param name="pi_INDR_Type">INDR_Type</param>
        /// <param name="pi_Level_ID">Level_ID : -1指定でスルーする</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_AirFlow_Coeff_Type(string ps_Series, int pi_INDR_Type, int pi_Level_ID)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                if (pi_Level_ID < 0)
                {
                    gst_SQL = "SELECT M_AirFlow_Coeff.* FROM M_Indr_Select LEFT "
                            + "JOIN M_AirFlow_Coeff ON M_Indr_Select.INDR_Model = M_AirFlow_Coeff.INDR_Model "
                            + "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1}";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), pi_INDR_Type);

                }
                else
                {
                    gst_SQL = "SELECT M_AirFlow_Coeff.* FROM M_Indr_Select LEFT "
                            + "JOIN M_AirFlow_Coeff ON M_Indr_Select.INDR_Model = M_AirFlow_Coeff.INDR_Model "
                            + "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} AND M_AirFlow_Coeff.Level_ID = {2}";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), pi_INDR_Type, pi_Level_ID);
                }

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_AirFlow_Coeff_Type: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 風リストを返す
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable Get_M_AirFlow_Level()
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";
            try
            {
                gst_SQL = "SELECT * FROM M_AirFlow_Level";
                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_AirFlow_Level: " + err.Message.ToString());
            }

            return pro_Table;
        }

        /// <summary>
        /// 風リストを返す
        /// </summary>
        /// <param name="pi_Level_ID">Level_ID</param>
        /// <returns>名称</returns>
        public string Get_M_AirFlow_Level(int pi_Level_ID)
        {
            string str = "";
            DataTable mbl_Table = null;
            string gst_SQL = "";
            try
            {
                gst_SQL = "SELECT M_Language.Message As Message FROM M_AirFlow_Level INNER JOIN M_Language ON M_AirFlow_Level.Msg_No = M_Language.Msg_No Where Level_ID = {0}";
                gst_SQL = string.Format(gst_SQL, pi_Level_ID);
                if (this.executeSelectQuery(gst_SQL, ref mbl_Table) > 0)
                {
                    str = mbl_Table.Rows[0]["Message"].ToString();
                }
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_AirFlow_Level: " + err.Message.ToString());
            }

            return str;
        }

        /// <summary>
        /// M_CultureInfoテーブル情報を取得
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_CultureInfo()
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                // Rows come back in display order.
                wsSQL = "SELECT * FROM M_CultureInfo Order BY DispOrder";

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_CultureInfo: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// M_DXK_PictureFileテーブル情報を取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Type"></param>
        /// <param name="pi_PictureID"></param>
        /// <returns></returns>
        public DataTable Get_M_DXK_PictureFile(string ps_Series, int pi_INDR_Type, int pi_PictureID)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT * FROM M_DXK_PictureFile WHERE Series = {0} And INDR_Type = {1} And PictureID = {2}";

                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), pi_INDR_Type, pi_PictureID);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_DXK_PictureFile: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 除霜係数マスターテーブルのWBT基準の除湿係数取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pd_WBT">WBT値</param>
        /// <returns>計算結果</returns>
        public double Get_M_Defrosting_Coefficient(string ps_Series, int pi_OutDR_Type, double pd_WBT)
        {
            // This method reads the dedicated M_Defrosting_Coefficient table, which also has an
            // outdoor-type key, and it orders by WBTemp itself.
            double dd_Rtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            double[] WBT_Point = new double[2];
            double[] Dfrost_Point = new double[2];

            try
            {
                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);
                int iRtn = executeSelectQuery(ls_SQL, ref dt);
                // When no row exists for this outdoor type, rows stored under OutDR_Type 0 are
                // taken as the generic set for the series.
                if (iRtn == 0)
                {
                    ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp <= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp desc";
                    ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);
                    iRtn = executeSelectQuery(ls_SQL, ref dt);
                }
                if (iRtn > 0)
                {
                    WBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";
                ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), pi_OutDR_Type);
                iRtn = executeSelectQuery(ls_SQL, ref dt);
                // The upper bracket applies the same type-0 fallback on its own, so the lower and
                // upper points may come from different type sets.
                if (iRtn == 0)
                {
                    ls_SQL = " SELECT  WBTemp, Defrost_Coeff FROM M_Defrosting_Coefficient WHERE HC_Kind = 'H' And WBTemp >= {0} And Series = {1} And OutDR_Type = {2} Order By WBTemp";
                    ls_SQL = string.Format(ls_SQL, Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(ps_Series), 0);
                    iRtn = executeSelectQuery(ls_SQL, ref dt);
                }
                if (iRtn > 0)
                {
                    WBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    Dfrost_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Defrost_Coeff"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                releaseDataTable(ref dt);
                // The result is the coefficient interpolated on WBT. For example, (−5, 0.8) and
                // (0, 0.9) at WBT −2 give 0.86 on a straight line.
                dd_Rtn = STC_GLB.LineApproximation(WBT_Point[0], WBT_Point[1], Dfrost_Point[0], Dfrost_Point[1], pd_WBT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_Defrosting_Coefficient: " + ex.Message.ToString());
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// 헤더 정보 가져오기
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="HdrInfo">타입</param>
        /// <returns></returns>
        public DataTable Get_M_Header(string ps_Series, double INDR_ModelCD, int HdrInfo)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM M_Header ";
                execSql += " WHERE Series = {0} And INDR_ModelCD < {1} And HdrInfo = {2} ";
                execSql += " Order By INDR_ModelCD Desc ";

                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), HdrInfo);

                this.executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Header: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// M_HtExchngVolmテーブル情報を取得(室外機・温度条件・全熱交換・単流切替)
        /// </summary>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pi_TempDBT"></param>
        /// <returns></returns>
        public DataTable Get_M_HtExchngVolm(string ps_SnglMix, int pi_OutDR_Model, int pi_TempDBT)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT * FROM M_HtExchngVolm WHERE OutDR_Model = {0} AND SnglMixd = {1} AND Tmp_DBT = {2}";
                wsSQL = string.Format(wsSQL, pi_OutDR_Model, StringAdd(ps_SnglMix), pi_TempDBT);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_HtExchngVolm: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 室内機単体運転の可否 （M_Indr_OneUnitAllow）
        /// </summary>
        /// <param name="ps_series">シリーズ名</param>
        /// <param name="ps_INDR_Model">室内機基本型式</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_Indr_OneUnitAllow(string ps_series, string ps_INDR_Model)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                gst_SQL = " SELECT * FROM M_Indr_OneUnitAllow Where Series = {0} And INDR_Model = {1}";
                gst_SQL = string.Format(gst_SQL, StringAdd(ps_series), ps_INDR_Model);

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_Indr_OneUnitAllow: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 号機単数用 機器情報の取得
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Type"></param>
        /// <param name="ps_INDR_Model"></param>
        public DataTable Get_M_OutdrType_OneAllow(string ps_Series, string ps_OutDR_Type, string ps_INDR_Model)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                wsSQL = " SELECT * FROM M_OutdrType_OneAllow WHERE Series = {0} And OutDR_Type = {1} And INDR_Model = {2}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), ps_OutDR_Type, ps_INDR_Model);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_OutdrType_OneAllow: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 管サイズ_B　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_HP">室外機馬力</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pi_ActPLength">実配管長</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_B(int pi_TblKind, string ps_Series, int pi_HP, int pi_OutDR_Type, double pd_ActPLength)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                string tblName = "M_PipeSize_B";
                // Kind 1 selects the separate "_up" table. The table name is placed as {4} in the
                // SQL text because it cannot be a value parameter.
                if (pi_TblKind == 1)	//ﾊｲｳｫｰﾙ
                { tblName = "M_PipeSize_B_up"; }
                string tempLength = Utils.ConvertDecimalSeparator(pd_ActPLength);

                // HP and actual pipe length both step down to the nearest table entry not above
                // them. Ordering by HP first means the largest fitting HP decides before length
                // does.
                ls_SQL = " SELECT * FROM {4} WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} And ActPLength <= {3} Order By HP Desc, ActPLength Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, pi_OutDR_Type, tempLength, tblName);
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT * FROM {3} WHERE Series = {0} And HP <= {1} And OutDR_Type = 0 And ActPLength <= {2} Order By HP Desc, ActPLength Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_HP, tempLength, tblName);
                    executeSelectQuery(ls_SQL, ref dt);
                }

                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_B: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_C　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pd_TtlINDR_ModelCD">室内機容量合計</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_C(string ps_Series, double pd_TtlINDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                // The total capacity is rounded to one decimal before comparison, so a value just
                // below a table step can round up onto it.
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), pi_OutDR_Type);
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_C: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_D　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <param name="pi_Kind">管種別　0：液、1：ガス</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type, int pi_Kind)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // Empty SP_Model_F, G and X columns are added for callers to fill in. Each
                // fallback keeps them, so the shape of the result never changes.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} Order By INDR_ModelCD Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type, pi_Kind);
                // There are three levels of fallback: the exact outdoor type, then type 0, and
                // then any type for the series and pipe kind. Kind 0 is liquid and kind 1 is gas.
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} Order By INDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0, pi_Kind);
                    if (executeSelectQuery(ls_SQL, ref dt) == 0)
                    {
                        // Without a type filter, the row used is whichever type has the nearest
                        // capacity at or below the value, since the order is by capacity alone.
                        ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And Kind = {2} Order By INDR_ModelCD Desc";
                        ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_Kind);
                        executeSelectQuery(ls_SQL, ref dt);
                    }
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// M_PipeSize_DXテーブル情報を取得(室内Model情報)
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_DX(string ps_INDR_Model)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT * FROM M_PipeSize_DX WHERE INDR_Model = {0}";

                wsSQL = string.Format(wsSQL, ps_INDR_Model);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_M_PipeSize_DX: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 管サイズ_D_Hr　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            try
            {
                // This method has no pipe-kind key and falls back only to type 0, unlike
                // Get_M_PipeSize_D.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);
                if (executeSelectQuery(ls_SQL, ref dt) == 0)
                {
                    ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D_Hr: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 管サイズ_D（SN専用）　マスターテーブルの情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Refg_Kind">冷媒タイプ</param>
        /// <param name="INDR_ModelCD">Q_選択型名内のINDR_ModelCD</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_M_PipeSize_D_SN(string ps_Series, string ps_Refg_Kind, double INDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtTo = null;
            string ls_SQL = "";
            string ls_SQL0 = "";
            try
            {
                // The template is kept in ls_SQL and formatted into ls_SQL0, so the fallback can
                // reuse it with type 0. The refrigerant kind is kept in both queries.
                ls_SQL = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_SN WHERE Series = {0} And Refg_Kind = {1} And INDR_ModelCD <= {2} And OutDR_Type = {3} Order By INDR_ModelCD Desc";
                ls_SQL0 = String.Format(ls_SQL, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);
                if (executeSelectQuery(ls_SQL0, ref dt) == 0)
                {
                    ls_SQL0 = String.Format(ls_SQL, StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(ls_SQL0, ref dt);
                }
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_PipeSize_D_SN: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 액체관 배관 마스터 조회(Series, Capacity)
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="pi_OutDR_Type">히트펌프류 여부</param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_E_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X ";
                execSql += " FROM M_PipeSize_E_Hr ";
                execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} ";
                execSql += " Order By INDR_ModelCD Desc ";

                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X ";
                    execSql += " FROM M_PipeSize_E_Hr ";
                    execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} ";
                    execSql += " Order By INDR_ModelCD Desc ";

                    execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);

                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_PipeSize_E_Hr: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 가스관 배관 마스터 조회(Series, Capacity)
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="INDR_ModelCD">용량</param>
        /// <param name="pi_OutDR_Type">히트펌프류 여부</param>
        /// <param name="pi_Kind">위치</param>
        /// <returns></returns>
        public DataTable Get_M_PipeSize_F_Hr(string ps_Series, double INDR_ModelCD, int pi_OutDR_Type, int pi_Kind)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X ";
                execSql += " FROM M_PipeSize_F_Hr ";
                execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} ";
                execSql += " Order By INDR_ModelCD Desc ";

                execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type, pi_Kind);

                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X ";
                    execSql += " FROM M_PipeSize_F_Hr ";
                    execSql += " WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} And Kind = {3} ";
                    execSql += " Order By INDR_ModelCD Desc ";

                    execSql = string.Format(execSql, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0, pi_Kind);

                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_PipeSize_F_Hr: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 配管サイズ情報 （M_PipeSize_A or B or C）
        /// </summary>
        /// <param name="ps_Pipe">A or B or C</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_PipeSize_X(string ps_Pipe)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";
            string pipeAorBorC = "M_PipeSize_" + ps_Pipe.ToUpper();

            try
            {
                gst_SQL = " SELECT * FROM {0}";
                gst_SQL = string.Format(gst_SQL, pipeAorBorC);

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_PipeSize_X: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 기종 리스트 조회
        /// </summary>
        /// <returns></returns>
        public DataTable Get_M_Series()
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Where Outdr_Type = 0 Order By DispOrder";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.TableName = "M_Series";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 기종 정보 조회
        /// </summary>
        /// <param name="ps_Series">기종</param>
        /// <param name="ps_Outdr_Type">Outdr_Type</param>
        /// <returns></returns>
        public DataTable Get_M_Series(string ps_Series, string ps_Outdr_Type)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                execSql = string.Format(execSql, StringAdd(ps_Series), ps_Outdr_Type);
                if (this.executeSelectQuery(execSql, ref SelectDT) == 0)
                {
                    execSql = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                    execSql = string.Format(execSql, StringAdd(ps_Series), "0");
                    this.executeSelectQuery(execSql, ref SelectDT);
                }

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.TableName = "M_Series";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Series: " + e.Message.ToString());
            }
            return returnDt;
        }

        /// <summary>
        /// 同時稼働の複数組合せルールのテーブルを返す
        /// </summary>
        /// <param name="pi_Idex">Index</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_SlmPP_Cndtn(int pi_Idex)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                gst_SQL = " SELECT * FROM M_SlmPP_Cndtn Where [Index] = {0}";
                gst_SQL = string.Format(gst_SQL, pi_Idex);

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_SlmPP_Cndtn: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// Interpolates the main pipe ChngRate for HC_Kind between the nearest lengths below and
        /// above. A length outside the table returns false with PCoeff left at 1.
        /// </summary>
        public bool Get_MainPPLengthCoeff(string HC_Kind, double pd_Length, out double PCoeff)
        {
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[2];
            double[] Length = new double[2];

            PCoeff = 1;

            try
            {
                szSql = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength <= {1} Order By PipeLength desc";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[0] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }

                szSql = " SELECT * FROM M_MPPChange_FM WHERE HC_Kind = {0} And PipeLength >= {1} Order By PipeLength";
                szSql = string.Format(szSql, StringAdd(HC_Kind), Utils.ConvertDecimalSeparator(pd_Length));

                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    Length[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["PipeLength"].ToString());
                    NTC[1] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["ChngRate"].ToString());
                }
                else
                {
                    return false;
                }
                releaseDataTable(ref TempDataTable);

                if (ret)
                {
                    PCoeff = STC_GLB.LineApproximation(Length[0], Length[1], NTC[0], NTC[1], pd_Length);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_MainPPLengthCoeff: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 換気ユニット用 係数の取得
        /// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <returns></returns>
        public double Get_OAU_CapaCoeff(string ps_HC_Kind, string ps_INDR_Model)
        {
            // 1.0 is returned when no row matches or a query throws, so the coefficient then
            // leaves the capacity unchanged.
            double dRt = 1.0;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                // Only the first matching row's Coeff is used if several exist.
                wsSQL = " SELECT * FROM M_OAU_CapaCoeff WHERE HC_Kind = {0} And INDR_Model = {1}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_HC_Kind), ps_INDR_Model);

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    dRt = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Coeff"].ToString());
                }

                releaseDataTable(ref dtWrk);

            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_OAU_CapaCoeff: " + er.Message.ToString());
            }
            return dRt;
        }

        /// <summary>
        /// 室外温度・絶対湿度からﾊﾞｲﾊﾟｽﾀﾞﾝﾊﾟ開度DMP%とエンタルピーを取得
        /// </summary>
        /// <param name="DBT_degC">室外ドライバルブ温度℃</param>
        /// <param name="WBT_degC">室外ウェットバルブ温度℃</param>
        /// <param name="pi_InsideIdx">外調機のファン機外静圧ﾚﾍﾞﾙ</param>
        /// <param name="pi_Nos">外調機台数</param>
        /// <param name="pd_OutEnthalpy">外調出口エンタルピー</param>
        /// <param name="pd_InEnthalpy">外調入口エンタルピー</param>
        /// <param name="pd_InHmdty">外調入口絶対湿度</param>
        /// <param name="pd_AbsHmdty">外調出口絶対湿度</param>
        public bool Get_OAU_InOutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, int pi_InsideIdx,
            int pi_Nos, out double pd_OutEnthalpy, out double pd_InEnthalpy, out double pd_InHmdty, out double pd_AbsHmdty)
        {
            bool trueFlg = true;
            DataTable pro_Table = null;
            string gst_SQL = "";
            double[] xd_Enthalpy = new double[4];
            double[] xd_DBT = new double[4];
            double[] xd_WBT = new double[4];
            int[] xi_ZoneNo = new int[4];
            double[] xd_Abs_Humidity = new double[4];
            double[] xd_RHumidity = new double[4];
            double[] xd_OAU_InEntpy = new double[4];
            string ls_TableName = "M_OAU_OutsEntpy";

            pd_OutEnthalpy = 0;
            pd_InEnthalpy = 0;
            pd_InHmdty = 0;
            pd_AbsHmdty = 0;

            try
            {
                for (int i = 0; i < 4; i++)
                {
                    #region テーブル取得文生成
                    gst_SQL = " SELECT * FROM {0}";
                    switch (i)
                    {
                        case 0:
                            gst_SQL += " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc";
                            break;

                        case 1:
                            gst_SQL += " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc";
                            break;

                        case 2:
                            gst_SQL += " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC";
                            break;

                        case 3:
                            gst_SQL += " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC";
                            break;
                              
                        default:
                            break;
                    }
                    gst_SQL = string.Format(gst_SQL, ls_TableName, Utils.ConvertDecimalSeparator(DBT_degC), Utils.ConvertDecimalSeparator(WBT_degC));
                    #endregion
                   
                    #region テーブル取得
                    if (this.executeSelectQuery(gst_SQL, ref pro_Table) > 0)
                    {
                        xd_DBT[i] = STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["DBT_degC"].ToString());
                        xd_WBT[i] = STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["WBT_degC"].ToString());
                        xd_Enthalpy[i] = STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["Enthalpy"].ToString());
                        xi_ZoneNo[i] = STC_GLB.Cnvrt_int(0, pro_Table.Rows[0]["ZoneNo"].ToString());
                        xd_Abs_Humidity[i] = STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["Abs_Humidity"].ToString());
                    }
                    else
                    {
                        trueFlg = false;
                        break;
                    }
                    #endregion
                }

                #region 外調機台数があれば最大ゾーンを含んだｴﾘｱにくくる。
                this.releaseDataTable(ref pro_Table);
                if (pi_Nos != 0)
                {
                    bool sameFlg = true;
                    int MaxZoneNo = xi_ZoneNo[0];
                    int MixZoneNo = xi_ZoneNo[0];
                    for (int i = 0; i < xi_ZoneNo.Length; i++)
                    {
                        if (MaxZoneNo < xi_ZoneNo[i])
                        {
                            MaxZoneNo = xi_ZoneNo[i];
                        }
                        if (MixZoneNo != xi_ZoneNo[i])
                        {
                            sameFlg = false;
                        }
                    }
                    if (sameFlg)
                    {
                        MaxZoneNo++;
                    }
                    for (int i = 0; i < xi_ZoneNo.Length; i++)
                    {
                        xi_ZoneNo[i] = MaxZoneNo;
                    }
                }
                #endregion

                #region ﾊﾞｲﾊﾟｽﾀﾞﾝﾊﾟ開度DMP% から外調機入口ｴﾝﾀﾙﾋﾟｰ出口ｴﾝﾀﾙﾋﾟｰを求める
                for (int i = 0; i < xi_ZoneNo.Length; i++)
                {
                    #region テーブル取得  M_OAU_DiscEntpy 外調ﾊﾞｲﾊﾟｽﾀﾞﾝﾊﾟ開度DMP%-ｴﾝﾀﾙﾋﾟｰ
                    DataTable pro_Table2 = Get_M_OAU_DiscEntpy(pi_InsideIdx, xi_ZoneNo[i]);
                    if (pro_Table2.Rows.Count > 0)
                    {
                        xd_RHumidity[i] = STC_GLB.Cnvrt_Double(pro_Table2.Rows[0]["RHumidity"].ToString());
                        xd_OAU_InEntpy[i] = STC_GLB.Cnvrt_Double(pro_Table2.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        trueFlg = false;
                        break;
                    }
                    #endregion
                }
                #endregion

                if (trueFlg)	//	テーブルデータ取得可
                {
                    #region ｴﾝﾀﾙﾋﾟｰ･絶対湿度 直線補間計算
                    //	＜エンタルピー＞
                    double xd_EntpyUp = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Enthalpy[0], xd_Enthalpy[1], DBT_degC);
                    double xd_EntpyDn = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Enthalpy[2], xd_Enthalpy[3], DBT_degC);
                    
                    pd_OutEnthalpy = STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_EntpyUp, xd_EntpyDn, WBT_degC);

                    //	＜絶対湿度＞
                    double xd_HmdtyUp = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Abs_Humidity[0], xd_Abs_Humidity[1], DBT_degC);
                    double xd_HmdtyDn = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Abs_Humidity[2], xd_Abs_Humidity[3], DBT_degC);

                    pd_AbsHmdty = STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_HmdtyUp, xd_HmdtyDn, WBT_degC);

                    //	＜外調入口エンタルピー＞
                    double xd_OAU_EntpyUp = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_OAU_InEntpy[0], xd_OAU_InEntpy[1], DBT_degC);
                    double xd_OAU_EntpyDn = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_OAU_InEntpy[2], xd_OAU_InEntpy[3], DBT_degC);

                    pd_InEnthalpy = STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_OAU_EntpyUp, xd_OAU_EntpyDn, WBT_degC);

                    //	＜外調入口ＲＨ⇒絶対湿度＞
                    double xd_OAU_HumiUp = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_RHumidity[0], xd_RHumidity[1], DBT_degC);
                    double xd_OAU_HumiDn = STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_RHumidity[2], xd_RHumidity[3], DBT_degC);

                    pd_InHmdty = STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_OAU_HumiUp, xd_OAU_HumiDn, WBT_degC);

                    #endregion
                }
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_OAU_OutsideBlw_Enthalpy: " + err.Message.ToString());
                trueFlg = false;
            }
            return trueFlg;
        }

        /// <summary>
        /// 換気ユニット用 室内吹エンタルピーの取得
		/// </summary>
        /// <param name="ps_HC_Kind"></param>
        /// <param name="pi_InsideIdx"></param>
        /// <returns></returns>
        public DataTable Get_OAU_InsideBlow_Enthalpy(string ps_HC_Kind, int pi_InsideIdx)
        {
            DataTable dtrt = null;
            DataTable dtWrk = null;
            string wsSQL = "";

            try
            {
                wsSQL = " SELECT * FROM M_OAU_InsEntpy WHERE HC_Kind = {0} And Idx = {1}";
                wsSQL = string.Format(wsSQL, StringAdd(ps_HC_Kind), pi_InsideIdx);

                executeSelectQuery(wsSQL, ref dtWrk);

                dtrt = dtWrk.Copy();
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_OAU_InsideBlow_Entropy: " + er.Message.ToString());
            }

            return dtrt;
        }

        /// <summary>
        /// 換気ユニット用 屋外吹出しエンタルピーの取得
        /// </summary>
        /// <param name="DBT_degC"></param>
        /// <param name="WBT_degC"></param>
        /// <param name="pd_Enthalpy"></param>
        /// <returns></returns>
        public bool Get_OAU_OutsideBlw_Enthalpy(double DBT_degC, double WBT_degC, out double pd_Enthalpy)
        {

            bool bRt = true;

            DataTable dtWrk = null;
            string wsSQL = "";

            //  変数に抽出テーブルの値を格納
            double[] dEntbl = new double[4];
            double[] dWetbl = new double[4];
            double[] dDrtbl = new double[4];
            string TB = "M_OAU_OutsEntpy";

            pd_Enthalpy = 0.0;

            try
            {
                // 温湿度検索
                for (int ii = 0; ii < 4; ii++)
                {
                    wsSQL = " SELECT DBT_degC, WBT_degC, Enthalpy FROM {0}";

                    // 基本検索条件       (DBT / WBT)
                    switch (ii)
                    {
                        case 0:
                            wsSQL += " WHERE DBT_degC <= {1} And WBT_degC <= {2} Order By DBT_degC desc, WBT_degC desc";
                            break;
                        case 1:
                            wsSQL += " WHERE DBT_degC >= {1} And WBT_degC <= {2} Order By DBT_degC, WBT_degC desc";
                            break;
                        case 2:
                            wsSQL += " WHERE DBT_degC <= {1} And WBT_degC >= {2} Order By DBT_degC desc, WBT_degC";
                            break;
                        case 3:
                            wsSQL += " WHERE DBT_degC >= {1} And WBT_degC >= {2} Order By DBT_degC, WBT_degC";
                            break;
                    }

                    wsSQL = string.Format(wsSQL, TB, Utils.ConvertDecimalSeparator(DBT_degC),
                                                 Utils.ConvertDecimalSeparator(WBT_degC));

                    if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                    {
                        dDrtbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["DBT_degC"].ToString());
                        dWetbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["WBT_degC"].ToString());
                        dEntbl[ii] = STC_GLB.Cnvrt_Double(dtWrk.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        bRt = false;
                        break;
                    }
                }

                releaseDataTable(ref dtWrk);

                if (bRt)
                {
                    // 補間計算 (DBT_degC)
                    double d1 = STC_GLB.LineApproximation(dDrtbl[0], dDrtbl[1], dEntbl[0], dEntbl[1], DBT_degC);
                    double d2 = STC_GLB.LineApproximation(dDrtbl[0], dDrtbl[1], dEntbl[2], dEntbl[3], DBT_degC);

                    // 補間計算 (WBT_degC)
                    pd_Enthalpy = STC_GLB.LineApproximation(dWetbl[0], dWetbl[2], d1, d2, WBT_degC);
                }
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_OAU_OutsideBlw_Enthalpy: " + er.Message.ToString());
                bRt = false;
            }
            return bRt;
        }

        // 실외기 실능력 계산
        public bool Get_OutdoorActCapacity(string ps_TblName, string ps_OutDR_Model, int pi_Kind, double pd_Pct, double pd_OutTmp, double pd_InTmp, out double pd_Capa)
        {
            // Returns the outdoor unit's capacity at a given load percent and indoor and outdoor
            // temperatures, by interpolating the performance table in three steps. Returns false
            // with pd_Capa left at 0 when any bracketing row is missing.
            bool ret = true;
            DataTable TempDataTable = null;
            string szSql = "";
            double[] NTC = new double[4];
            double[] IntmpArry = new double[4];
            double[] OuttmpArry = new double[4];
            string[] AblPctArry = { "", "" };
            double[] Capacity = new double[2];
            int[] Abl_Pct = new int[2];

            // The load percent is bracketed by its floor and ceiling. For example, 72.4 gives 72
            // and 73, and table rows at 70 and 80 then become the two ABL_Pct levels used. For a
            // whole-number percent both levels can be the same row.
            Abl_Pct[0] = Convert.ToInt32(Math.Floor(pd_Pct));
            Abl_Pct[1] = Convert.ToInt32(Math.Ceiling(pd_Pct));
            pd_Capa = 0;

            try
            {
                // Pass 0 looks for the nearest table level at or below the floor, and pass 1 for
                // the nearest at or above the ceiling. The sort order puts that nearest level in
                // row 0.
                for (int j = 0; j < 2; j++)
                {
                    szSql = "SELECT ABL_Pct From {0}";
                    switch (j)
                    {
                        case 0:
                            szSql = szSql + " WHERE ABL_Pct <= {1} And OutDR_Model = {2} Order By ABL_Pct desc";
                            break;
                        case 1:
                            szSql = szSql + " WHERE ABL_Pct >= {1} And OutDR_Model = {2} Order By ABL_Pct";
                            break;
                    }
                    szSql = string.Format(szSql, ps_TblName, Abl_Pct[j], ps_OutDR_Model);
                    if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                    {
                        AblPctArry[j] = TempDataTable.Rows[0]["ABL_Pct"].ToString();
                    }
                    else
                    {
                        // A percent outside the table's range has no bracket on one side, so no
                        // capacity is computed.
                        ret = false;
                        return ret;
                    }
                }

                // A pi_Kind of 0 reads TC_Capa. Any other value reads HC_Capa.
                string szColumn = "TC_Capa As Capacity";
                if (pi_Kind != 0) szColumn = "HC_Capa As Capacity";

                // For each of the two load levels, four corner rows are fetched around the
                // requested indoor and outdoor temperatures.
                for (int j = 0; j < 2; j++)
                {
                    // Corner 0 has indoor and outdoor both at or below the target. Corner 1 has
                    // indoor above and outdoor below. Corner 2 has indoor below and outdoor above.
                    // Corner 3 has both above. Each ordering puts the nearest corner in row 0.
                    for (int i = 0; i < 4; i++)
                    {
                        szSql = " SELECT INDR_Tmp, OutDR_Tmp," + szColumn + " FROM {0} Where ABL_Pct = {3}";
                        switch (i)
                        {
                            case 0:
                                szSql = szSql + " And INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                                break;
                            case 1:
                                szSql = szSql + " And INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                                break;
                            case 2:
                                szSql = szSql + " And INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                                break;
                            case 3:
                                szSql = szSql + " And INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                                break;
                        }
                        // The temperatures go through ConvertDecimalSeparator so the numbers are
                        // written into the query text in one form whatever the current culture is.
                        szSql = string.Format(szSql, ps_TblName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), AblPctArry[j], ps_OutDR_Model);
                        if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                        {
                            IntmpArry[i] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["INDR_Tmp"].ToString());
                            OuttmpArry[i] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["OutDR_Tmp"].ToString());
                            NTC[i] = STC_GLB.Cnvrt_Double(TempDataTable.Rows[0]["Capacity"].ToString());
                        }
                        else
                        {
                            ret = false;
                            // Once a corner is missing, ret stays false for the rest of the
                            // method, and no interpolation runs for either load level.
                            break;
                        }
                    }
                    releaseDataTable(ref TempDataTable);

                    if (ret)
                    {
                        // The first step interpolates over indoor temperature at the lower outdoor
                        // row, and then at the upper one. Both steps use the indoor bounds of
                        // corners 0 and 1. This relies on the table having the same indoor
                        // temperatures at both outdoor temperatures.
                        double dTC1 = STC_GLB.LineApproximation(IntmpArry[0], IntmpArry[1],
                              NTC[0], NTC[1], pd_InTmp);
                        double dTC2 = STC_GLB.LineApproximation(IntmpArry[0], IntmpArry[1],
                                                                  NTC[2], NTC[3], pd_InTmp);
                        // The second step interpolates over outdoor temperature, between the
                        // outdoor values of corners 0 and 2.
                        Capacity[j] = STC_GLB.LineApproximation(OuttmpArry[0], OuttmpArry[2],
                                                  dTC1, dTC2, pd_OutTmp);
                    }
                }

                if (ret)
                {
                    // The last step interpolates between the two load levels, using the table's
                    // actual ABL_Pct values and not the floor and ceiling of pd_Pct.
                    pd_Capa = STC_GLB.LineApproximation(
                        STC_GLB.Cnvrt_Double(AblPctArry[0]),
                        STC_GLB.Cnvrt_Double(AblPctArry[1]),
                        Capacity[0], Capacity[1], pd_Pct);
                }
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_IndoorHeatingStdCapa: " + except.Message.ToString());
                ret = false;
            }

            return ret;
        }

        // 실외기 능력 데이터 존재 여부 체크
        public bool Get_OutdoorActCapacity(string ps_TblName, string ps_OutDR_Model)
        {
            DataTable TempDataTable = null;
            bool ret = false;
            string szSql = "";

            try
            {
                szSql = "SELECT * From {0} WHERE OutDR_Model = {1} And ABL_Pct >= 100";
                szSql = string.Format(szSql, ps_TblName, ps_OutDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    ret = true;
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_OutdoorActCapacity: " + except.Message.ToString());
            }

            return ret;
        }

        /// <summary>
        /// 室外機組合せ型名マスターテーブルの室外機情報取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorCombSpec(string ps_OutDR_Model)
        {
            // The rows are component outdoor units of a combination model, in Conpo_No order. The
            // INNER JOIN drops sub-models missing from M_Outdoor.
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT M_Outdoor.* FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} ORDER BY M_Outdr_Comb.Conpo_No";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorCombSpec: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機組合せ型名マスターテーブルの組合せ構成情報取得
        /// </summary>
        /// <param name="ps_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorCombineName(string ps_OutDR_Model)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // The LEFT JOIN keeps combination rows whose sub-model is missing from M_Outdoor,
                // with null spec columns, so the row count always equals the number of components.
                ls_SQL = " SELECT M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No, M_Outdr_Comb.OutDR_SubModel, M_Outdoor.HP, M_Outdoor.MCA, M_Outdoor.MFA, M_Outdoor.PS, M_Outdoor.Cable_Size, M_Outdoor.Breaker, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X , M_Outdoor.Max_RefLeakQuantity FROM M_Outdr_Comb LEFT JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} Order By M_Outdr_Comb.Conpo_No";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorCombineName: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// This returns the model name for brand 0 (F), 1 (G) or any other value (X). It returns an
        /// empty string when the model is absent or the query fails. The model code is inserted
        /// unquoted.
        /// </summary>
        public string Get_OutdoorModelName(string ps_OutDR_Model, int pi_Brand)
        {
            DataTable dt = null;
            string ls_SQL = "";
            string strTemp = "";
            try
            {
                ls_SQL = " SELECT OutDR_Name_F, OutDR_Name_G, OutDR_Name_X FROM M_Outdoor WHERE OutDR_Model = {0}";
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Model);
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    if (pi_Brand == 0)
                    { strTemp = dt.Rows[0]["OutDR_Name_F"].ToString(); }
                    else if (pi_Brand == 1)
                    { strTemp = dt.Rows[0]["OutDR_Name_G"].ToString(); }
                    else
                    { strTemp = dt.Rows[0]["OutDR_Name_X"].ToString(); }
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorModelName: " + ex.Message.ToString());
            }
            return strTemp;
        }

        // 실외기 모델 PictureBox 이미지 파일명 반환
        public string Get_OutdoorPict_FileName(string OutDR_Model)
        {
            DataTable TempDataTable = null;
            string szSql = "";
            string sPict_FileName = "";

            try
            {
                szSql = " SELECT Pict_FileName FROM M_Outdoor WHERE OutDR_Model = {0}";
                szSql = string.Format(szSql, OutDR_Model);
                if (executeSelectQuery(szSql, ref TempDataTable) > 0)
                {
                    sPict_FileName = TempDataTable.Rows[0]["Pict_FileName"].ToString();
                }
                releaseDataTable(ref TempDataTable);
            }
            catch (Exception except)
            {
                SubMessageOut(1, "Get_OutdoorPict_FileName: " + except.Message.ToString());
            }

            return sPict_FileName;
        }

        /// <summary>
        /// 室外機Specマスターテーブルの室外機仕様情報取得
        /// </summary>
        /// <param name="pi_OutDR_Model">室外機型名</param>
        /// <returns>取得データテーブル</returns>
        public DataTable Get_OutdoorSpec(int pi_OutDR_Model)
        {
            // This returns null when the query throws. Otherwise it returns a copy that outlives
            // the released query table, and that copy may have zero rows.
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                ls_SQL = " SELECT * FROM M_Outdoor WHERE OutDR_Model = {0}";
                ls_SQL = String.Format(ls_SQL, pi_OutDR_Model);
                executeSelectQuery(ls_SQL, ref dt);
                // The copy is taken before releaseDataTable so that callers never hold the table
                // being released.
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorSpec: " + ex.Message.ToString());
            }
            return dtTo;
        }

        /// <summary>
        /// 室外機Spec,室外機選択関連ならびに室外機種別情報の室外機情報取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="pi_OutDR_Type">室外機種別</param>
        /// <returns>取得データテーブル</returns>
        /// <remarks>内蔵しているデータを差し替える場合は comboBtnOutSort_Click内の内蔵データ更新も必要</remarks>
        public DataTable Get_OutdoorSpecInfoOrderBy(string ps_Series, int pi_OutDR_Type)
        {
            DataTable dtTo = null;
            DataTable dt = null;
            string ls_SQL = "";
            try
            {
                // The sort column is used as a column name in {2} to drop models with no name for
                // the current brand: brand 0 uses F, 1 uses G and any other value X, as
                // Get_OutdoorModelName names the model.
                int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                string SortColumn = "M_Outdoor.OutDR_Name_F";
                if (li_Brand == 1)
                {
                    SortColumn = "M_Outdoor.OutDR_Name_G";
                }
                else if (li_Brand != 0)
                {
                    SortColumn = "M_Outdoor.OutDR_Name_X";
                }
                // Discontinued models and types are excluded, and the list follows Select_Order.
                // CondDiscon supplies the type-level discontinued condition.
                ls_SQL = "SELECT M_Outdr_Select.Select_Order, M_Outdoor.* FROM (M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model) INNER JOIN M_OutdrType ON (M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.Discon_Flg = 0 Or M_Outdoor.Discon_Flg Is Null) AND " + CondDiscon("M_OutdrType") + " AND ({2} <> '' And {2} Is Not Null) ORDER BY M_Outdr_Select.Select_Order";
                ls_SQL = String.Format(ls_SQL, StringAdd(ps_Series), pi_OutDR_Type, SortColumn);
                executeSelectQuery(ls_SQL, ref dt);
                dtTo = dt.Copy();
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorSpecInfoOrderBy: " + ex.Message.ToString());
            }
            // This runs even after an exception, when dtTo may still be null. Any built-in data
            // replaced here must also be updated in comboBtnOutSort_Click.
            dtTo = InternalUpdate(dtTo, true);

            return dtTo;
        }

        /// <summary>
        /// 室外機種別マスターテーブルの種別名称取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_OutDR_Type">室外機種別</param>
        /// <returns>種別名称</returns>
        public string Get_OutdoorTypeName(string ps_Series, string ps_OutDR_Type)
        {
            // This returns an empty string when nothing matches or when an exception occurs.
            DataTable dt = null;
            string ls_SQL = "";
            string strTemp = "";
            try
            {
                // The LEFT JOIN to M_Language keeps types that have no message row. Message is
                // then DBNull, and ToString turns it into an empty string.
                ls_SQL = " SELECT M_Language.Message FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0} AND Q_OutdrTypeGr.Series = {1}";
                // The outdoor type is inserted without quoting, so the caller must pass numeric
                // text.
                ls_SQL = String.Format(ls_SQL, ps_OutDR_Type, StringAdd(ps_Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    strTemp = dt.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref dt);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_OutdoorTypeName: " + ex.Message.ToString());
            }
            return strTemp;
        }

        /// <summary>
        /// 프로젝트 정보 가져오기
        /// </summary>
        /// <returns></returns>
        public DataTable Get_ProjectInfo()
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM D_Project Where xIndex = 1";

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_ProjectInfo: " + e.Message.ToString());
            }

            if (returnDt != null) returnDt.TableName = "Project";
            return returnDt;
        }

        /// <summary>
        /// RC type name
        /// </summary>
        /// <param name="pi_RC_Type"></param>
        /// <returns></returns>
        public DataTable Get_RCTypeName(int pi_RC_Type)
        {
            DataTable tempdt = null;
            DataTable dt = null;

            string strQry = "";
            try
            {
                // Both language joins are LEFT joins. A remote-controller type with no message
                // still returns its row, with a null RCTypeName or RCTypeStName.
                strQry = " SELECT M_RCType.RCName_F, M_RCType.RCName_G, M_RCType.RCName_X, M_Language.Message As RCTypeName, M_Language_1.Message As RCTypeStName "
                       + "FROM (M_RCType LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_RCType.StMsg_No = M_Language_1.Msg_No "
                       + "WHERE M_RCType.RC_Type = {0}";
                strQry = string.Format(strQry, pi_RC_Type);
                this.executeSelectQuery(strQry, ref tempdt);
                dt = tempdt.Copy();
                this.releaseDataTable(ref tempdt);
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_RCTypeName: " + ex.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// D_VRF_Outdoor_Indoorから室外機、室内機情報を取得する
        /// </summary>
        public DataTable Get_VRF_Outdoor_Indoor()
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                // This needs at least one row in Utils._dtPrefernce. Brand 0 selects the _F model names,
                // and any other value selects the _G names.
                int iBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                // The current series is read from Q_VRF_Outdoor_Indoor and all other series from
                // Q_VRF_Outdoor_Indoor_Mlt. Both halves must list the same columns in the same
                // order for the UNION.
                sSQL = "SELECT VRF_Index AS VRF_System,Series,Outdr_Index AS O_No,Outdr_UName AS Outdoor"
                        + (iBrand == 0 ? ",OutDR_Name_F AS OutdoorModel" : ",OutDR_Name_G AS OutdoorModel")  //親機名称
                        + ",INDR_Index AS I_No,INDR_UName AS Indoor"
                        + (iBrand == 0 ? ",INDR_Name_F AS IndoorModel" : ",INDR_Name_G AS IndoorModel")  //子機名称
                        + ",FloorName AS Floor,RoomName AS Room,INDR_Comment AS Comment,VRF_Name,VRF_Status,Node_Index,Node_Kind,Level_H"
                                + ",NetConv_Index,Convertor_Name,Outdr_Model"
                                + ",CnectOrder,IIF(RCGrNo IS NULL, 0, RCGrNo) AS RCGrNo"
                        + " FROM Q_VRF_Outdoor_Indoor"
                        + " WHERE Series = '" + EscapeSqlText(Utils._Series) + "'"
                        + " UNION"
                        + " SELECT VRF_Index AS VRF_System,Series,Outdr_Index AS O_No,Outdr_UName AS Outdoor"
                        + (iBrand == 0 ? ",OutDR_Name_F AS OutdoorModel" : ",OutDR_Name_G AS OutdoorModel")  //親機名称
                        + ",INDR_Index AS I_No,INDR_UName AS Indoor"
                        + (iBrand == 0 ? ",INDR_Name_F AS IndoorModel" : ",INDR_Name_G AS IndoorModel")  //子機名称
                        + ",FloorName AS Floor,RoomName AS Room,INDR_Comment AS Comment,VRF_Name,VRF_Status,Node_Index,Node_Kind,Level_H"
                                + ",NetConv_Index,Convertor_Name,Outdr_Model"
                                + ",CnectOrder,IIF(RCGrNo IS NULL, 0, RCGrNo) AS RCGrNo"
                        + " FROM Q_VRF_Outdoor_Indoor_Mlt"
                        + " WHERE Series <> '" + EscapeSqlText(Utils._Series) + "'";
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

        /// <summary>
        /// D_VRF_Controller、情報を挿入
        /// </summary>
        /// <param name="pDataView">情報</param>
        public void INS_D_VRF_Controller(DataView pDataView)
        {
            string sSQL = "";
            int i=0;

            // Each row has its own try, so a failing row is reported and the remaining rows are
            // still inserted.
            for (i = 0; i < pDataView.Count; i++)
            {
                try
                {
                    // The values are positional and must follow the table's column order. Numeric
                    // fields are concatenated as raw text, so a DBNull leaves an empty slot and
                    // that row's insert fails.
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
                    sSQL = String.Format(sSQL);

                    executeQuery(sSQL);
                }
                catch (Exception exc)
                {
                    SubMessageOut(1, "INS_D_VRF_Controller: " + exc.Message.ToString());
                }
            }
        }

        /// <summary>
        /// M_Outdr_CalcCoeff に「室外機全体の計算」のレコードが存在するか？
        /// </summary>
        /// <returns>しない=0/する＝1/エラー＝-1</returns>
		public int IsNeed2Calc_afterOutdrCapaCalc(int pi_OutDR_Model, string ps_HC_Kind)
        {
            int Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1}";
                qry = string.Format(qry, pi_OutDR_Model, StringAdd(ps_HC_Kind));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    Return = STC_GLB.Cnvrt_int(0, dt.Rows[0]["After_Eqatn"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "IsNeed2Calc_afterOutdrCapaCalc: " + e.Message.ToString());
                Return = -1;
            }
            return Return;
        }

        /// <summary>
        /// M_C1OuterCapaRevice に「出力補正する計算」のレコードが存在するか？
        /// </summary>
        /// <returns>しない=-100/する＝Pw_Consumption/エラー＝-100</returns>
        public double IsNeed_OutdooeCapaCompensation(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_Pw_Consumption)
        {
            double Return = -100;
            DataTable dt = null;
            string qry = "";
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT * FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    double tempPw_Consumption = STC_GLB.Cnvrt_Double(dt.Rows[0]["Pw_Consumption"].ToString());
                    if (tempPw_Consumption < pd_Pw_Consumption)
                    {
                        Return = tempPw_Consumption;
                    }
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "IsNeed_OutdooeCapaCompensation: " + e.Message.ToString());
                Return = -100;
            }
            return Return;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Is_Conectable_IndrModel
        /// </summary>
		public bool Is_Conectable_IndrModel(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type, int pi_INDR_Model)
        {
            bool bl_Return = true;
            DataTable dt = null;
            string qry = "";
            Utils._tmpIntVal = 0;
            try
            {
                Utils._tmpIntVal = -1;
                qry = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, pi_INDR_Model);
                int no = this.executeSelectQuery(qry, ref dt);
                if (no == 0)
                {
                    Utils._tmpIntVal = -2;
                    qry = "SELECT * FROM M_Indr_NoCnct_Outdr Where Series = {0} And OutDR_Type = {1} And INDR_Type = {2} And INDR_Model = {3}";
                    qry = string.Format(qry, StringAdd(ps_Series), pi_OutDR_Type, pi_INDR_Type, 0);
                    no = this.executeSelectQuery(qry, ref dt);
                }
                if (no > 0)
                {
                    bl_Return = false;
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Is_Conectable_IndrModel: " + e.Message.ToString());
            }
            
            //2012/02/20 継承アップデート
            if (bl_Return && ps_Series == enm_Series.V2.ToString())
            {
                return Is_Conectable_IndrType(ps_Series, pi_OutDR_Type, pi_INDR_Type);
            }
                        
            return bl_Return;
         
        }

        /// <summary>
        // 機能 : 風量が必要かどうか返す true : 必要／false : 不要
        // 引数 : pi_INDR_Type : 冷媒種類
        // 引数 : ps_Series : 系列
        // 備考 : なし
        /// </summary>
        public bool Is_dispAirFlow(int pi_INDR_Type, string ps_Series)
        {
            DataTable dt = null;

            string query = "";
            bool ret = false;
            try
            {
                query = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                query = string.Format(query, pi_INDR_Type, StringAdd(ps_Series));

                if (executeSelectQuery(query, ref dt) > 0)
                {
                    ret = STC_GLB.Cnvrt_int(0, dt.Rows[0][0].ToString()) == 0 ? false : true;
                }
                releaseDataTable(ref dt);
            }
            catch (Exception e) { SubMessageOut(1, "Is_dispAirFlow: " + e.Message.ToString()); }
            return ret;
        }

        /// <summary>
        /// D_VRF_Reference テーブルにある全データを返す
        /// </summary>
        /// <returns>D_VRF_Reference テーブル</returns>
        public DataTable SEL_D_VRF_Reference()
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";

            try
            {
                // D_VRF_Reference テーブルのデータを全て読み出し
                sSQL = "SELECT *  FROM D_VRF_Reference ORDER BY RefNo";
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
        /// D_ControllersにコントローラーID情報を挿入
        /// </summary>
        /// <param name="psSeries">機種</param>
        /// <param name="piCtrlID">コントローラーID</param>
        /// <param name="piCtrlNos">コントロール</param>
        public void UPD_D_Controllers(string psSeries, int piCtrlID, int piCtrlNos)
        {
            DataTable dTable = null;
            string sSQL = "";

            try
            {
                // データがあるか確認
                sSQL = "SELECT * FROM D_Controllers WHERE Series = '" + EscapeSqlText(psSeries) + "'"
                        + "   AND CntrllrID = " + piCtrlID;
                sSQL = String.Format(sSQL);
                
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

        // UPD_D_SA_Info
        public void UPD_D_SA_Info(string psSet, string sWhere)
        {
            string sSQL = "";
            try
            {
                // psSet must carry the SET keyword itself, and sWhere its own WHERE. An empty
                // sWhere updates every row.
                sSQL = "UPDATE D_SA_Info " + psSet;
                if (sWhere != "")
                    sSQL += " " + sWhere;
                // Format with no arguments still parses braces, so a brace in psSet or sWhere
                // raises here and only the message is shown.
                sSQL = String.Format(sSQL);
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_SA_Info: " + exc.Message.ToString());
            }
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
            DataTable dTable = null;            //  レコードセット
            string sSQL = "";
            try
            {
                // 該当データがあるか確認
                sSQL = "SELECT * FROM D_VRF_Reference WHERE RefNo = " + iRefNo;
                sSQL = String.Format(sSQL);

                // This works as an upsert: an existing RefNo is updated, otherwise a row is added.
                // Only one row per RefNo is written here.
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
                sSQL = String.Format(sSQL);
                executeQuery(sSQL);
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UPD_D_VRF_Reference: " + exc.Message.ToString());
            }
        }

        public int UpInsert_D_Estination(int pi_way, int pi_kind, DataTable p_dttbl)
        {
            int ires = 0;
            string qry = "";
            DataTable rdt = null;

            if (p_dttbl == null)
            {
                return 0;
            }


            try
            {
                if (pi_way == 1) // delta
                {
                    // Delete
                    DataTable tmpdtt = p_dttbl.GetChanges(DataRowState.Deleted);
                    if (tmpdtt != null)
                    {
                        tmpdtt.RejectChanges();
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Delete_D_Estination(dtRow);
                        }
                    }

                    // Modified
                    tmpdtt = p_dttbl.GetChanges(DataRowState.Modified);
                    if (tmpdtt != null)
                    {
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Update_D_Estination(pi_kind, dtRow);
                        }
                    }

                    // Added
                    tmpdtt = p_dttbl.GetChanges(DataRowState.Added);
                    if (tmpdtt != null)
                    {
                        foreach (DataRow dtRow in tmpdtt.Rows)
                        {
                            Ins_D_Estination(pi_kind, dtRow);
                        }
                    }

                }
                else
                {
                    foreach (DataRow dtRow in p_dttbl.Rows)
                    {
                        if (dtRow.RowState != DataRowState.Deleted)
                        {
                            // exist data checking
                            qry =
                                " SELECT * FROM D_Estination" +
                                " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                                " And Unit_ID = {4}";
                            qry = string.Format(qry, dtRow["Outdr_Index"].ToString(), StringAdd(dtRow["Series"].ToString()), dtRow["MDB_Kind"].ToString(), dtRow["Material_Kind"].ToString(), StringAdd(dtRow["Unit_ID"].ToString()));
                            int idt = executeSelectQuery(qry, ref rdt);
                            releaseDataTable(ref rdt);

                            if (idt > 0)
                            {
                                // Update
                                Update_D_Estination(pi_kind, dtRow);
                            }
                            else
                            {
                                // Insert
                                Ins_D_Estination(pi_kind, dtRow);
                            }

                        }
                    }
                }

            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_D_Est_UnitPrice: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;


        }

        //DstD_SA_Set
        public int UpInsert_D_SA_Set(DataSet p_dtbl)
        {
            string sSQL = "";
            int iResult = 0;

            if (p_dtbl == null)
            {
                return 0;
            }

            try
            {
                //削除
                sSQL = "DELETE * from D_SA_Set";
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

        // Q_TableAccess::SetDtbluD_VRF_System
        public int UpInsert_D_VRF_System(DataSet p_dtbl)
        {
            string sSQL = "";
            int iResult = 0;
            DataTable dTable = null;
            // A null DataSet leaves the table untouched and returns 0.
            if (p_dtbl == null)
            {
                return 0;
            }
            try
            {
                // The whole table is cleared before the inserts, so the table ends up holding only
                // the rows of p_dtbl.Tables[0]. An empty source table leaves it empty and returns
                // 0.
                sSQL = "Delete * From D_VRF_System";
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
                    // Numeric columns go in as their raw text and text columns through StringAdd.
                    // A row with a DBNull numeric value yields an empty slot in VALUES.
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
                    // Only the result of the last insert is returned. If an insert throws, the
                    // rows written before it stay and -1 is returned.
                    iResult = executeQuery(sSQL);
                }
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "UpInsert_D_VRF_System: " + exc.Message.ToString());
                iResult = -1;
            }
            return iResult;
        }

        public void Update_M_FloorItem_Visible(DataTable p_dtbl)
        {
            string qry = "";

            try
            {
                foreach (DataRow dtRow in p_dtbl.Rows)
                {
                    bool blv_gut = true;
                    int li_ItemIndex = STC_GLB.Cnvrt_int(0, dtRow["Item_Index"].ToString());
                    int li_MsgNo = STC_GLB.Cnvrt_int(0, dtRow["Msg_No"].ToString());
                    int li_Pref = STC_GLB.Cnvrt_int(0, dtRow["PreferenceNo"].ToString());

                    if ((li_ItemIndex == 1) || (li_ItemIndex == 2))
                    {
                        blv_gut = false;
                    }
                    else
                    {
                        blv_gut = true;
                    }

                    // exist data check
                    if (get_M_FloorItem_Visible(li_ItemIndex).Rows.Count > 0)
                    {
                        if ((li_MsgNo == -1) && (li_Pref == -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Name = {0}, Item_Unit = {1}, Item_Visible = {2} Where Item_Index = {3}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Name"].ToString()), StringAdd(dtRow["Item_Unit"].ToString()),
                                                     STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);

                        }
                        else if ((li_MsgNo == -1) && (li_Pref != -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Name = {0}, Item_Visible = {1} Where Item_Index = {2}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Name"].ToString()), STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                        else if ((li_MsgNo != -1) && (li_Pref == -1))
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Unit = {0}, Item_Visible = {1} Where Item_Index = {2}";
                            qry = string.Format(qry, StringAdd(dtRow["Item_Unit"].ToString()), STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                        else
                        {
                            qry = @"UPDATE M_FloorItem_Visible Set Item_Visible = {0} Where Item_Index = {1}";
                            qry = string.Format(qry, STC_GLB.Cnvrt_int(0, dtRow["Item_Visible"].ToString()), li_ItemIndex);
                        }
                    }

                    if (blv_gut)
                    {
                        executeQuery(qry);
                    }
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_M_FloorItem_Visible: " + exp.Message.ToString());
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

            string strWrk = pDataRow["Series"].ToString();
            // The RowFilter stays set on the caller's views after return.
            dView_D_Network.RowFilter = string.Format("Series={0} AND NetW_ExtnNo={1}"
                                                        , Utils.StringAdd(strWrk)
                                                        , pDataRow["NetConv_Index"].ToString());  //ネットコンバーターの情報を取り出す
            // A converter missing from D_NETWORK is not treated as an error.
            if (dView_D_Network.Count == 0)
                return true;

            //室内機台数の取得
            string strNetW_Index = dView_D_Network[0]["NetW_Index"].ToString();
            dView_D_NwDetail.RowFilter = string.Format("Series={0} AND NetW_Index={1} AND InOutDr_Index={2}"
                                                        , Utils.StringAdd(strWrk)
                                                        , strNetW_Index
                                                        , pDataRow["I_No"].ToString());
            // False is returned only when the converter exists but this indoor unit is not listed
            // in its details.
            if (dView_D_NwDetail.Count == 0)
                return false;

            return true;
        }

        public DataTable get_D_ConnectRBInfoData(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                // Rows come sorted by outdoor unit and then by connection order, so each unit's
                // indoor links appear in sequence.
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

        /// <summary>
        /// 실외기 선정 결과
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_D_Outdoor(string ps_Outdr_Index, string ps_Series)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Outdr_Index = {0} And Series = {1}";
                execSql = string.Format(execSql, ps_Outdr_Index, StringAdd(ps_Series));

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_D_Outdoor: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실내기선정결과
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pb_Rptflg"></param>
        /// <returns></returns>
        public DataTable get_IndoorData(string ps_Series, bool pb_Rptflg)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index)";
                }
                else
                {
                    execSql = "SELECT D_Indoor.*, D_Outdoor.Outdr_UName As xOutdoor From D_Indoor LEFT JOIN D_Outdoor ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index) Where D_Indoor.Series = {0} Order By D_Indoor.INDR_Index";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                DataView noOutdr = new DataView(returnDt);
                noOutdr.RowFilter = "Isnull(xOutdoor, 'EVVIREN_JALNEMEX_Null_Column') = 'EVVIREN_JALNEMEX_Null_Column'";

                for (int i = 0; i < noOutdr.Count; i++)
                {
                    noOutdr[i]["Outdr_Index"] = 0;
                }
                

                returnDt.Columns.Add("xImage", typeof(Bitmap));
                returnDt.Columns.Add("xModel", typeof(String));
                returnDt.Columns.Add("xTempC", typeof(String));
                returnDt.Columns.Add("xTmp_C", typeof(String));
                returnDt.Columns.Add("xRH_TmH", typeof(String));
                returnDt.Columns.Add("xTempH", typeof(String));
                returnDt.Columns.Add("xRqTC", typeof(String));
                returnDt.Columns.Add("xTC", typeof(String));
                returnDt.Columns.Add("xRqSC", typeof(String));
                returnDt.Columns.Add("xSC", typeof(String));
                returnDt.Columns.Add("xRqHC", typeof(String));
                returnDt.Columns.Add("xHC", typeof(String));

                returnDt.Columns.Add("xCapaC", typeof(String));
                returnDt.Columns.Add("xCapaH", typeof(String));

                returnDt.Columns.Add("xAirFlow", typeof(String));
                returnDt.Columns.Add("xPressure", typeof(String));
                returnDt.Columns.Add("Select_Order", typeof(int));
                returnDt.Columns.Add("xFlow", typeof(String));
                returnDt.Columns.Add("xInsideTmp_C", typeof(String));
                returnDt.Columns.Add("xInsideTmp_H", typeof(String));
                returnDt.Columns.Add("xDXK_HtExchng", typeof(String));
                returnDt.Columns.Add("xDXKit", typeof(String));

                returnDt.Columns.Add("xxTempC", typeof(String));
                returnDt.Columns.Add("xxTempH", typeof(String));
                returnDt.Columns.Add("xxRqTC", typeof(String));
                returnDt.Columns.Add("xxTC", typeof(String));
                returnDt.Columns.Add("xxRqSC", typeof(String));
                returnDt.Columns.Add("xxSC", typeof(String));
                returnDt.Columns.Add("xxRqHC", typeof(String));
                returnDt.Columns.Add("xxHC", typeof(String));

                returnDt.Columns.Add("xxCapaC", typeof(String));
                returnDt.Columns.Add("xxCapaH", typeof(String));
                returnDt.Columns.Add("PipeDia", typeof(String));

                if (pb_Rptflg)
                {
                    returnDt.Columns.Add("xPicture", typeof(Image));
                    returnDt.Columns.Add("xSp", typeof(String));
                    returnDt.Columns.Add("xSound", typeof(String));
                    returnDt.Columns.Add("xMCA", typeof(String));
                    returnDt.Columns.Add("xWHD", typeof(String));
                    returnDt.Columns.Add("xWeight", typeof(String));
                }

                returnDt.TableName = "D_Indoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorData: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실내기 옵션 정보
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorOption(int pi_Idx, string ps_Series)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption";
                }
                else if (pi_Idx == 0)
                {
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE Series = {0}";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }
                else
                {
                    execSql = " SELECT '' As Name, '' As Model, INDR_Index, Series, Optn_Kind, Nos FROM D_IndrOption WHERE INDR_Index = {0} And Series = {1}";
                    execSql = string.Format(execSql, pi_Idx, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.TableName = "D_IndrOption";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorOption: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// 실내기 옵션 정보
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_IndoorOption(string ps_Series, string ps_INDR_Index, string ps_Optn_Kind)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT * FROM D_IndrOption WHERE INDR_Index = {0} And Series = {1} And Optn_Kind = {2}";
                execSql = string.Format(execSql, ps_INDR_Index, StringAdd(ps_Series), ps_Optn_Kind);

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_IndoorOption: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　get_ML_Combination_IndrModel
        /// </summary>
		public DataTable get_ML_Combination_IndrModel(string ps_OutDR_Model, string ps_INDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And INDR_ModelCD_R1 = {1}";
                qry = string.Format(qry, ps_OutDR_Model, ps_INDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Combination_IndrModel: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　get_ML_Combination_IndrModel
        /// </summary>
		public DataTable get_ML_Combination_IndrModel(string ps_OutDR_Model, string ps_INDR_Model, string ps_INDR_Model_Rm)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} And {2} = {1}";
                qry = string.Format(qry, ps_OutDR_Model, ps_INDR_Model, ps_INDR_Model_Rm);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Combination_IndrModel: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// 現場用平面図アイテムの所属ファイル、表示フラグテーブルの取得
        /// </summary>
        /// <returns>FloorItem</returns>
        public DataTable get_M_FloorItem_Visible(int pi_Item_Index)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";

            try
            {
                if (pi_Item_Index > 0)
                {
                    gst_SQL = " SELECT * FROM M_FloorItem_Visible Where Item_Index = {0}";
                    gst_SQL = string.Format(gst_SQL, pi_Item_Index);
                }
                else if(pi_Item_Index == -1)
                {
                    gst_SQL = " SELECT * FROM M_FloorItem_Visible Where Item_Index > 2 Order By Item_Index";
                }
                else
                {
                    gst_SQL = " SELECT * FROM M_FloorItem_Visible";
                }
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                pro_Table.TableName = "FloorItem";
                this.releaseDataTable(ref pro_TableWrk);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_M_FloorItem_Visible: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Header_change　取得
        /// </summary>
        public DataTable get_M_Header_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Header_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Header_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Header_change　取得
        /// </summary>
        public DataTable get_M_Header_change(string ps_Series, string ps_INDR_ModelCD, string ps_HdrInfo)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Header_change Where Series = {0} And INDR_ModelCD = {1} And HdrInfo = {2}";
                qry = string.Format(qry, StringAdd(ps_Series), ps_INDR_ModelCD, ps_HdrInfo);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Header_change2: " + e.Message.ToString());
            }
            return dt;
        }

		public DataTable get_M_Indoor_HCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo, int pi_PatternNo)
		{
			DataTable matindr_mbl = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Indoor_HCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1} And PatternNo = {2}";
				queryString = string.Format(queryString, ps_OutDR_Model, pi_CombinationNo, pi_PatternNo);

				executeSelectQuery(queryString, ref dt);
				matindr_mbl = dt.Copy();
				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Indoor_HCCapa_ML: " + ex.Message.ToString());
			}
			return matindr_mbl;
		}

		public DataTable get_M_Indoor_TCCapa_ML(string ps_OutDR_Model, int pi_CombinationNo, int pi_PatternNo)
		{
			DataTable matindr_mbl = null ;
			DataTable dt = null ;
			string queryString = "" ;

			try
			{
				queryString = "SELECT * FROM M_Indoor_TCCapa_ML Where OutDR_Model = {0} And CombinationNo = {1} And PatternNo = {2}";
				queryString = string.Format(queryString, ps_OutDR_Model, pi_CombinationNo, pi_PatternNo);

				executeSelectQuery(queryString, ref dt);

				matindr_mbl = dt.Copy();

				releaseDataTable(ref dt);
			}
			catch (Exception ex)
			{
				SubMessageOut(1, "get_M_Indoor_TCCapa_ML: " + ex.Message.ToString());
			}
			return matindr_mbl;
		}

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Indoor_change　取得
        /// </summary>
        public DataTable get_M_Indoor_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Indoor_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Indoor_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Indoor_change　取得
        /// </summary>
        public DataTable get_M_Indoor_change(string ps_INDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Indoor_change Where INDR_Model = {0}";
                qry = string.Format(qry, ps_INDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Indoor_change(Model): " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Outdoor_change　取得
        /// </summary>
        public DataTable get_M_Outdoor_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Outdoor_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Outdoor_change　取得
        /// </summary>
        public DataTable get_M_Outdoor_change(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Outdoor_change Where OutDR_Model = {0}";
                qry = string.Format(qry, ps_OutDR_Model);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Outdoor_change: " + e.Message.ToString());
            }
            return dt;
        }

        // _dstD_VRF_Preferece
        public DataTable get_M_PrefereceData(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                // ps_Series is not used; every preference row is returned.
                sSQL = "SELECT M_Preference.* "
                     + "FROM M_Preference "
                     + "ORDER BY Dev_Index";
                executeSelectQuery(sSQL, ref dTable);
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                // The returned table is named "M_Preferece" rather than after the database table,
                // and lookups by name must use this spelling.
                dtbl.TableName = "M_Preferece";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_M_PrefereceData: " + exc.Message.ToString());
            }
            return dtbl;
        }

        public DataTable get_M_RbUnitData(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                // An empty series reads every remote-controller model. The order groups rows by
                // outdoor type, then nozzle count, then model.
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

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Series_change　取得
        /// </summary>
        public DataTable get_M_Series_change(int pi_voltage)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Series_change Where voltage = {0}";
                qry = string.Format(qry, pi_voltage);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Series_change: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　M_Series_change　取得
        /// </summary>
        public DataTable get_M_Series_change(string ps_Series, string ps_ps_Outdr_Type)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Series_change Where Series = {0} And Outdr_Type = {1}";
                qry = string.Format(qry, StringAdd(ps_Series), ps_ps_Outdr_Type);
                this.executeSelectQuery(qry, ref dtLoad);
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_M_Series_change2: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>
        /// 실외기 선정 결과
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <returns></returns>
        public DataTable get_OutdoorData(string ps_Series)
        {
            DataTable returnDt = null;
            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                if (ps_Series == "")
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor";
                }
                else
                {
                    execSql = "SELECT D_Outdoor.* FROM D_Outdoor WHERE Series = {0} ORDER BY Outdr_Index";
                    execSql = string.Format(execSql, StringAdd(ps_Series));
                }

                executeSelectQuery(execSql, ref SelectDT);

                returnDt = SelectDT.Copy();
                this.releaseDataTable(ref SelectDT);

                returnDt.Columns.Add("xTemp_C", typeof(String));
                returnDt.Columns.Add("xTemp_H", typeof(String));
                returnDt.Columns.Add("xActCapa_C", typeof(String));
                returnDt.Columns.Add("xActCapa_H", typeof(String));
                returnDt.Columns.Add("xActCapa_SC", typeof(String));
                returnDt.Columns.Add("xRer_TC", typeof(String));
                returnDt.Columns.Add("xRer_SC", typeof(String));
                returnDt.Columns.Add("xRer_HC", typeof(String));
                returnDt.Columns.Add("xIndrTemp_C", typeof(String));
                returnDt.Columns.Add("xIndrTemp_H", typeof(String));
                returnDt.Columns.Add("xAct_IndrTC", typeof(String));
                returnDt.Columns.Add("xAct_IndrSC", typeof(String));
                returnDt.Columns.Add("xAct_IndrHC", typeof(String));
                returnDt.Columns.Add("xModelName", typeof(String));

                returnDt.Columns.Add("Rated_CMCA", typeof(String));
                returnDt.Columns.Add("Rated_HMCA", typeof(String));

                returnDt.Columns.Add("xActPLength", typeof(String));
                returnDt.Columns.Add("xHeightDiff", typeof(String));
                returnDt.TableName = "D_Outdoor";
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OutdoorData: " + e.Message.ToString());
            }

            return returnDt;
        }

        /// <summary>
        /// OutDRﾀｲﾌﾟの室外機情報
        /// </summary>
        /// <param name="pi_OutDR_Model">室外機専用基本型式</param>
        /// <param name="ps_Series">シリーズ名</param>
        public DataTable get_Outdoor_Type_OutDR_Model(int pi_OutDR_Model, string ps_Series)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";

            try
            {
                gst_SQL = "SELECT M_OutdrType.* FROM M_Outdr_Select INNER JOIN M_OutdrType ON M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Model = {1}";
                gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), pi_OutDR_Model);

                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_Outdoor_Type_OutDR_Model: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// M_C1OuterCapaRevice　Coeff_C1
        /// </summary>
        /// <returns>しない=1/する＝Coeff_C1/エラー＝1</returns>
        public double get_OuterCapaRevice_C1Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C)
        {
            double pd_Return = 1;
            DataTable dt = null;
            string qry = "";
            double[] tempC1 = new double[2];
            double[] tempTemp = new double[2];
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    tempTemp[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                    tempC1[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    return pd_Return;
                }
                ///////////////////////////////////////////////
                //外気温度以下の温度条件のもの
                qry = " SELECT Coeff_C1, Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C <= {1} Order By Outdr_Temp_C Desc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    tempTemp[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                    tempC1[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C1"].ToString());
                }
                else
                {
                    return pd_Return;
                }
                this.releaseDataTable(ref dt);
                pd_Return = STC_GLB.LineApproximation(tempTemp[0], tempTemp[1], tempC1[0], tempC1[1], pd_Outdr_Temp_C);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OuterCapaRevice_C1Coeff: " + e.Message.ToString());
                pd_Return = 1;
            }
            return pd_Return;
        }

        /// <summary>
        /// M_C2OuterCapaRevice　Coeff_C2
        /// </summary>
        /// <returns>しない=1/する＝Coeff_C2/エラー＝1</returns>
        public double get_OuterCapaRevice_C2Coeff(int pi_OutDR_Model, double pd_Outdr_Temp_C, double pd_cnctPct)
        {
            double Return = 1;
            DataTable dt = null;
            string qry = "";
            double[] tempC2 = new double[2];
            double[] tempCnct = new double[2];
            double tempDb = 0;
            try
            {
                ///////////////////////////////////////////////
                //外気温度以上の温度条件のもの
                qry = " SELECT Outdr_Temp_C FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C >= {1} Order By Outdr_Temp_C Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(pd_Outdr_Temp_C));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    tempDb = STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                }
                else
                {
                    return Return;
                }

                //対象データ取得 2016/5/8
                qry = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect >= {2} Order By Connect Asc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(tempDb), Utils.ConvertDecimalSeparator(pd_cnctPct));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    tempCnct[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    tempC2[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return Return;
                }

                //対象データ取得 2016/5/8
                qry = " SELECT Connect, Coeff_C2 FROM M_C2OuterCapaRevice WHERE OutDR_Model = {0} And Outdr_Temp_C = {1} And Connect <= {2} Order By Connect Desc";
                qry = string.Format(qry, pi_OutDR_Model, Utils.ConvertDecimalSeparator(tempDb), Utils.ConvertDecimalSeparator(pd_cnctPct));
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    tempCnct[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect"].ToString());
                    tempC2[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Coeff_C2"].ToString());
                }
                else
                {
                    return Return;
                }
                this.releaseDataTable(ref dt);
                Return = STC_GLB.LineApproximation(tempCnct[0], tempCnct[1], tempC2[0], tempC2[1], pd_cnctPct);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_OuterCapaRevice_C2Coeff: " + e.Message.ToString());
                Return = 1;
            }
            return Return;
        }

        public DataTable get_Q_VRF_Controller(string ps_Series)
        {
            DataTable dTable = null;
            DataTable dtbl = null;
            string sSQL = "";
            try
            {
                // The shared controller DataSet is replaced with an empty one on every call, even
                // if the query that follows fails.
                Utils._dstQ_VRF_Controller = new DataSet("Q_VRF_Controller");

                // An empty series reads every controller row; otherwise only that series. DISTINCT
                // drops identical rows.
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

        //Q_TableAccess::GetDstSA_REF
        public DataTable get_SA_NodeData(string ps_Series)
        {
            // Returns null when the query or copy throws; callers get no empty table in that case.
            DataTable dTable=null;
            DataTable dtbl=null;
            string sSQL = "";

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
                    sSQL = String.Format(sSQL, StringAdd(ps_Series));
                }
                executeSelectQuery(sSQL, ref dTable);
                // The copy is taken before the working table is released, so the caller keeps its
                // rows afterwards.
                dtbl = dTable.Copy();
                releaseDataTable(ref dTable);
                dtbl.TableName = "D_SA_Node";
            }
            catch (Exception exc)
            {
                SubMessageOut(1, "get_SA_NodeData: " + exc.Message.ToString());
            }
            return dtbl;
        }

        /// <summary>
        /// M_C1OuterCapaRevice　specialTempzone の外気温度
        /// </summary>
        /// <returns>なし=-100/あり＝Outdr_Temp_C/エラー＝-100</returns>
        public double get_SpecialTempZone(int pi_OutDR_Model)
        {
            double Return = -100;
            DataTable dt = null;
            string qry = "";
            try
            {
                ///////////////////////////////////////////////
                //specialTempzoneが１のもの（DBから対象データ取得）
                qry = " SELECT Outdr_Temp_C FROM M_C1OuterCapaRevice WHERE OutDR_Model = {0} And specialTempzone = 1";
                qry = string.Format(qry, pi_OutDR_Model);
                if (this.executeSelectQuery(qry, ref dt) > 0)
                {
                    Return = STC_GLB.Cnvrt_Double(dt.Rows[0]["Outdr_Temp_C"].ToString());
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_SpecialTempZone: " + e.Message.ToString());
            }
            return Return;
        }

        public void set_OutdoorOption(DataTable pdt_tbl)
        {
            if (pdt_tbl == null)
            {
                return;
            }

            try
            {
                foreach (DataRow dtRow in pdt_tbl.Rows)
                {
                    int li_Kind = STC_GLB.Cnvrt_int(0, dtRow["Kind"].ToString());
                    int li_SeqNo = STC_GLB.Cnvrt_int(0, dtRow["SeqNo"].ToString());
                    int li_Optn_ID = STC_GLB.Cnvrt_int(0, dtRow["Optn_ID"].ToString());
                    int li_Nos = STC_GLB.Cnvrt_int(0, dtRow["Nos"].ToString());

                    UpInsert_OutdoorOption(dtRow["Series"].ToString(), dtRow["Outdr_Index"].ToString(), li_Kind, li_SeqNo, li_Optn_ID, li_Nos);

                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "set_OutdoorOption: " + exp.Message.ToString());
            }

        }

        public void set_OutdoorOption(DataRow pdt_Row)
        {
            if (pdt_Row == null)
            {
                return;
            }

            try
            {
                int li_Kind = STC_GLB.Cnvrt_int(0, pdt_Row["Kind"].ToString());
                int li_SeqNo = STC_GLB.Cnvrt_int(0, pdt_Row["SeqNo"].ToString());
                int li_Optn_ID = STC_GLB.Cnvrt_int(0, pdt_Row["Optn_ID"].ToString());
                int li_Nos = STC_GLB.Cnvrt_int(0, pdt_Row["Nos"].ToString());

                UpInsert_OutdoorOption(pdt_Row["Series"].ToString(), pdt_Row["Outdr_Index"].ToString(), li_Kind, li_SeqNo, li_Optn_ID, li_Nos);

            }
            catch (Exception exp)
            {
                SubMessageOut(1, "set_OutdoorOption: " + exp.Message.ToString());
            }

        }

        /// <summary>
        /// SQL文字列リテラル用に単一引用符をエスケープする
        /// </summary>
        /// <param name="psText">文字列</param>
        /// <returns>エスケープ済み文字列</returns>
        private static string EscapeSqlText(string psText)
        {
            // A null is turned into an empty literal instead of raising.
            if (psText == null)
                return "";
            // Doubling the quote keeps it inside the literal: "it's" becomes "it''s".
            return psText.Replace("'", "''");
        }

        /// <summary>
        /// 外調ﾊﾞｲﾊﾟｽﾀﾞﾝﾊﾟ開度DMP%-ｴﾝﾀﾙﾋﾟｰ　
        /// </summary>
        /// <param name="pi_InIndex">外調機のファン機外静圧ﾚﾍﾞﾙ</param>
        /// <param name="pi_ZoneNo">ゾーンNo</param>
        public DataTable Get_M_OAU_DiscEntpy(int pi_InIndex, int pi_ZoneNo)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;

            string gst_SQL = "";
            try
            {
                gst_SQL = " SELECT * FROM M_OAU_DiscEntpy Where Idx = {0} And ZoneNo = {1}";
                gst_SQL = string.Format(gst_SQL, pi_InIndex, pi_ZoneNo);
                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_OAU_DiscEntpy: " + err.Message.ToString());
            }
            return pro_Table;
        }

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

		/// <summary>
		/// 数値列の条件値を数値リテラルに整形する
		/// </summary>
		private static string ToNumericLiteral(string ps_Val)
		{
			// Parses with the invariant culture, so "1,200.5" is read as 1200.5 whatever the
			// machine locale is, and null, empty or non-numeric text throws ArgumentException. The
			// result is written back in invariant form without quotes, so "1,200.50" becomes
			// "1200.50" and only a plain number reaches the query text. Callers' catch blocks turn
			// the exception into a logged message.
			decimal Ld_Val;
			if(!decimal.TryParse(ps_Val, NumberStyles.Number, CultureInfo.InvariantCulture, out Ld_Val))
			{
				throw new ArgumentException("Invalid numeric value: " + ps_Val);
			}
			return Ld_Val.ToString(CultureInfo.InvariantCulture);
		}

        public int UpInsert_OutdoorOption(string ps_Series, string ps_Outdr_Index, int pi_Kind, int pi_SeqNo, int pi_Optn_ID, int pi_Nos)
        {
            string qry = "";
            int ires = 0;

            try
            {
                // exist data checking
                if (Get_D_OutdrOption(ps_Series, ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID).Rows.Count > 0)
                {
                    // Update
                    qry = @"Update D_OutdrOption 
                            Set Nos = {5}
                            Where Series = {0} And Outdr_Index = {1} And Kind = {2}
                            And SeqNo = {3} And Optn_ID = {4}";

                    qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID, pi_Nos);
                    ires = executeQuery(qry);
                }
                else
                {
                    // Insert

                    qry = @"
Insert Into D_OutdrOption 
(
  Series, Outdr_Index, Kind, SeqNo, Optn_ID, Nos
) Values 
(
   {0}, {1}, {2}, {3}, {4}, {5}
)";

                    qry = string.Format(qry, StringAdd(ps_Series), ps_Outdr_Index, pi_Kind, pi_SeqNo, pi_Optn_ID, pi_Nos);
                    ires = executeQuery(qry);
                }
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "UpInsert_OutdoorOption: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;

        }

        /// <summary>
        ///  Update D_Estination
        /// </summary>
        /// <param name="pi_kind"></param>
        /// <param name="pdtRow"></param>
        /// <returns></returns>
        public int Update_D_Estination(int pi_kind, DataRow pdtRow)
        {
            int ires = 0;
            string qry = "";

            if (pdtRow == null)
            {
                return 0;
            }

            string sDiscount = "Discount_amount";
            string sQty = "Quantity";
            string sPrice = "Price";

            if (pi_kind == 1)
            {
                sDiscount = "Sum_Discount_amount";
                sQty = "Sum_Quantity";
                sPrice = "Sum_Price";
            }


            try
            {
                qry =
                    " UPDATE D_Estination SET Model_Name = {5},  Type_Name = {6},  Custun_Code = {7},  Family_Name = {8}, " +
                    " Remarks = {9},  Unit_Price = {10}, Discount_Rate = {11}, Discount_amount = {12}, Quantity = {13}, " +
                    "Price = {14}, Tax = {15}, disp_Series = {16} " +
                    " WHERE Outdr_Index = {0} And Series = {1} And MDB_Kind = {2} And Material_Kind = {3}" +
                    " And Unit_ID = {4}";
                qry = string.Format(qry, pdtRow["Outdr_Index"].ToString(), StringAdd(pdtRow["Series"].ToString()), pdtRow["MDB_Kind"].ToString(), pdtRow["Material_Kind"].ToString(), StringAdd(pdtRow["Unit_ID"].ToString())
                                        , StringAdd(pdtRow["Model_Name"].ToString()), StringAdd(pdtRow["Type_Name"].ToString()), StringAdd(pdtRow["Custun_Code"].ToString()), StringAdd(pdtRow["Family_Name"].ToString()), StringAdd(pdtRow["Remarks"].ToString())
                                        , Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Unit_Price"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Discount_Rate"].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sDiscount].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sQty].ToString()))
                                        , Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow[sPrice].ToString())), Utils.ConvertDecimalSeparator(STC_GLB.Cnvrt_Double(pdtRow["Tax"].ToString())), StringAdd(pdtRow["disp_Series"].ToString())
                                    );
                ires = executeQuery(qry);
            }
            catch (Exception exp)
            {
                SubMessageOut(1, "Update_D_Estination: " + exp.Message.ToString());
                ires = -1;
            }
            return ires;
        }

        /// <summary>
        /// With no internal releases, only rows whose Discon_Flg is 0 or null pass. With releases,
        /// discontinued rows that carry an InternalUpdates tag are fetched too. InternalUpdate then
        /// decides whether each of them stays.
        /// </summary>
        private string CondDiscon(string ps_table)
        {
            string s_cond = String.Format("({0}.Discon_Flg = 0 or {0}.Discon_Flg Is Null)", ps_table);
            if (InternalReleases == null || InternalReleases.Length == 0) { return s_cond; }

            // Any table passed here must have Discon_Flg and InternalUpdates columns once releases
            // are present, or the query fails.
            return String.Format("((({0}.Discon_Flg <> 0 and {0}.Discon_Flg Is Not Null) and {0}.InternalUpdates Is Not Null) Or {1})", ps_table, s_cond);
        }

        /// <summary>
        /// Each InternalReleases entry is a pair: [0] is a destination and [1] is an
        /// InternalUpdates tag. Rows whose tag matches a pair for the current Destination get
        /// Discon_Flg cleared. With pb_del true, rows still flagged are then removed. With pb_del
        /// false, they stay in the table for the caller.
        /// </summary>
        private DataTable InternalUpdate(DataTable _dt, bool pb_del = true)
        {
            if (InternalReleases == null || InternalReleases.Length == 0) { return _dt; }
            if (_dt == null || !_dt.Columns.Contains("InternalUpdates")) { return _dt; }

            string ps_key = Utils._dtPrefernce.Rows[0]["Destination"].ToString();
            // 禁則解除
            DataRow[] _rs = _dt.Select("InternalUpdates Is Not Null");
            foreach (string[] vk in InternalReleases)
            {
                foreach (DataRow dr in _rs)
                {
                    if (vk[0] == ps_key && vk[1] == dr["InternalUpdates"].ToString())
                    {
                        dr["Discon_Flg"] = DBNull.Value;
                    }
                }
            }
            if (!pb_del) { return _dt; }
            // 禁則外物削除
            _rs = _dt.Select("Discon_Flg <> 0 and Discon_Flg Is Not Null");
            foreach (DataRow dr in _rs)
            {
                _dt.Rows.Remove(dr);
            }
            return _dt;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Is_Conectable_IndrType
        /// </summary>
        public bool Is_Conectable_IndrType(string ps_Series, int pi_OutDR_Type, int pi_INDR_Type)
        {
            bool bl_Return = false;
            DataTable dt = null;
            string qry = "";
            string Refg_Kind = "";
            try
            {
                //室外機の冷媒種類
                qry = "SELECT OutDR_Type, Refg_Kind FROM M_OutdrType Where OutDR_Type = {0}";
                qry = string.Format(qry, pi_OutDR_Type);
                if (this.executeSelectQuery(qry, ref dt) == 0)
                {
                    return bl_Return;
                }

                Refg_Kind = dt.Rows[0]["Refg_Kind"].ToString();

                //室内機の冷媒種類
                qry = "SELECT M_IndrType.INDR_Type, M_IndrType.Refg_Kind FROM M_IndrType Where Series = {0} And INDR_Type = {1}";

                switch (Refg_Kind)
                {
                    case "R32":
                        qry += string.Format(" And Refg_Kind Like '%{0}%'", "R32");
                        break;
                    case "R410A":
                    case "":
                        qry += string.Format(" And (Refg_Kind Like '%{0}%' Or Refg_Kind Is Null)", "R410A");
                        break;
                    default:
                        return bl_Return;
                }

                qry = string.Format(qry, StringAdd(ps_Series), pi_INDR_Type, Refg_Kind);

                //件数が存在したら、接続できると判断。
                if (this.executeSelectQuery(qry, ref dt) != 0)
                {
                    bl_Return = true;
                }
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Is_Conectable_IndrType: " + e.Message.ToString());
            }
            finally
            {
                this.releaseDataTable(ref dt);
            }

            return bl_Return;
        }

        /// <summary>
        /// Numeric key value as an invariant SQL numeric literal.
        /// </summary>
        private static string NumericLiteral(string ps_Value)
        {
            // For example, " 1,234.50 " parses under NumberStyles.Number (whitespace and thousands
            // separators allowed) and is written as "1234.50".
            return decimal.Parse(ps_Value, NumberStyles.Number, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        public string[][] InternalReleases;

        /// <summary>
        /// 原材料種類の取得(SN)
        /// </summary>
        /// <returns></returns>
        public string Get_Material_Kind_SN(string ps_Series, string ps_Optn_ID)
        {
            string wsRt = "";

            DataTable dtWrk = null;

            string wsSQL = "";

            try
            {
                wsSQL = "SELECT Material_Kind FROM M_OPtionCntrl_excIndr " +
                        "WHERE Series = {0} AND Optn_ID = {1} " +
                        "GROUP BY Material_Kind";
                wsSQL = string.Format(wsSQL, StringAdd(ps_Series), ps_Optn_ID);

                if (executeSelectQuery(wsSQL, ref dtWrk) > 0)
                {
                    // The first Material_Kind is returned. An empty string means no match or an
                    // error.
                    wsRt = dtWrk.Rows[0]["Material_Kind"].ToString();
                }
                releaseDataTable(ref dtWrk);
            }
            catch (Exception er)
            {
                SubMessageOut((int)AplException.appErr, "Get_Material_Kind_SN: " + er.Message.ToString());
            }

            return wsRt;
        }

        /// <summary>
        /// Dry_WetTempマスターテーブルのDBT取得
        /// </summary>
        /// <param name="ps_HC_Kind">冷暖房区分　C=冷房、H=暖房</param>
        /// <param name="pd_DBT">DBT値</param>
        /// <returns>計算結果</returns>
        public double Get_WBTempDafaultDBT(string ps_HC_Kind, double pd_WBT)
        {
            // Unlike the DBT-to-WBT lookup, this one has no model-specific path and no "V2"
            // fallback. A missing bracket returns -9999 at once.
            double dd_Rtn = 0;
            DataTable dt = null;
            string ls_SQL = "";
            double[] WBT_Point = new double[2];
            double[] DBT_Point = new double[2];

            try
            {
                //2013/12/16 RAC 20132_1301総合評価 PRG-1501
                ls_SQL = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp <= {1} And Series = {2} Order By DBTemp desc";
                ls_SQL = string.Format(ls_SQL, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    DBT_Point[0] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                ls_SQL = " SELECT HC_Kind, DBTemp, WBTemp FROM M_Dry_WetTemp WHERE HC_Kind = {0} And WBTemp >= {1} And Series = {2} Order By DBTemp";
                ls_SQL = string.Format(ls_SQL, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_WBT), StringAdd(Utils._Series));
                if (executeSelectQuery(ls_SQL, ref dt) > 0)
                {
                    WBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["WBTemp"].ToString());
                    DBT_Point[1] = STC_GLB.Cnvrt_Double(dt.Rows[0]["DBTemp"].ToString());
                }
                else
                {
                    return -9999; //無接続
                }

                releaseDataTable(ref dt);
                // The roles are swapped from the method above: WBT is x and DBT is y, so the
                // result is a DBT for the given WBT.
                dd_Rtn = STC_GLB.LineApproximation(WBT_Point[0], WBT_Point[1], DBT_Point[0], DBT_Point[1], pd_WBT);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_WBTempDafaultDBT: " + ex.Message.ToString());
                dd_Rtn = -999;
            }
            return dd_Rtn;
        }

        /// <summary>
        /// M_Connectin_NG 테이블에서 조회조건에 맞는 자료를 조회한다.
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_INDR_Models"></param>
        /// <returns></returns>
        public DataTable get_M_ConnectinNG_FM(string ps_Series, int[] pi_INDR_Models)
        {
            DataTable vdt_Select = null;
            DataTable vdt_Return = null;

            string vs_SqlSelect = "";

            try
            {
                vs_SqlSelect = "SELECT * FROM M_Connectin_NG " +
                    "WHERE Series = {0} And INDR_Model_R1 = {1} And INDR_Model_R2 = {2} And INDR_Model_R3 = {3}";

                // Only the first three entries of pi_INDR_Models are used, so the array must hold
                // at least three. The series goes through StringAdd, but the model numbers go into
                // the SQL text as they are.
                vs_SqlSelect = string.Format(vs_SqlSelect, StringAdd(ps_Series), pi_INDR_Models[0], pi_INDR_Models[1], pi_INDR_Models[2]);

                executeSelectQuery(vs_SqlSelect, ref vdt_Select);
                // The result is copied before releaseDataTable frees the query table. If an
                // exception is thrown, null is returned instead of an empty table.
                vdt_Return = vdt_Select.Copy();

                releaseDataTable(ref vdt_Select);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "get_M_ConnectinNG_FM: " + ex.Message.ToString());
            }

            return vdt_Return;
        }

        /// <summary>
        /// 냉방 실동능력 계산을 위한 표준실동능력 값 추출.(mcml전용)
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="TC_Capa"></param>
        /// <param name="SC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorCoolingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double TC_Capa, out double SC_Capa)
        {
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dTCCapa = new double[4];
            double[] dSCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";
            string strTable = "M_Indoor_TCCapa_MCML";
            string strOutdrModel = ps_OutDR_Model;
            TC_Capa = 0;
            SC_Capa = 0;

            try
            {
                // This probe checks whether this outdoor model has its own rows in the lower-lower
                // quadrant. If it has none, every corner query below uses OutDR_Model 0 instead,
                // which serves as the shared table for all outdoor models. Only the row count
                // matters here.
                strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(ps_OutDR_Model));
                // The probe checks only one quadrant. An outdoor model whose rows start above the
                // requested point therefore falls back to model 0 as a whole set; the two sets are
                // never mixed corner by corner.
                if(this.executeSelectQuery(strQry, ref tempdt) == 0)
                {
                    strOutdrModel = "0";
                }

                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    // strOutdrModel holds either the caller's model or "0" from the fallback
                    // above. It goes through NumericLiteral like the model key.
                    strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dTCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["TC_Capa"].ToString());
                        dSCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["SC_Capa"].ToString());
                    }
                    else
                    {
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // This uses the same two-pass grid interpolation as the non-MCML method, and
                    // it depends on the same rectangular grid.
                    double dTC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[0], dTCCapa[1], pd_InTmp);
                    double dSC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[0], dSCCapa[1], pd_InTmp);
                    double dTC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dTCCapa[2], dTCCapa[3], pd_InTmp);
                    double dSC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dSCCapa[2], dSCCapa[3], pd_InTmp);
                    TC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dTC1, dTC2, pd_OutTmp);
                    SC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dSC1, dSC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorCoolingActCapacity_MCML: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 난방 실동능력 계산을 위한 표준실동능력 값 추출.(mcml전용)
        /// </summary>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="pd_OutTmp"></param>
        /// <param name="pd_InTmp"></param>
        /// <param name="HC_Capa"></param>
        /// <returns></returns>
        public bool Get_IndoorHeatingActCapacity_MCML(string ps_OutDR_Model, string ps_INDR_Model, double pd_OutTmp, double pd_InTmp, out double HC_Capa)
        {
            // On false, HC_Capa is 0.
            bool bRtn = true;

            DataTable tempdt = null;
            double[] dHCCapa = new double[4];
            double[] dInTmp = new double[4];
            double[] dOutTmp = new double[4];
            string strQry = "";            
            string strTable = "M_Indoor_HCCapa_MCML";
            string strOutdrModel = ps_OutDR_Model;
            HC_Capa = 0;

            try
            {
                // This probe has no Order By because only the row count decides whether to fall
                // back to OutDR_Model 0.
                strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0} WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4}";
                strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                // With no rows for this outdoor model in the lower-lower quadrant, the corner
                // queries below use OutDR_Model 0.
                if (this.executeSelectQuery(strQry, ref tempdt) == 0)
                {
                    strOutdrModel = "0";
                }

                for (int i = 0; i < 4; i++)
                {
                    strQry = " SELECT INDR_Tmp, OutDR_Tmp, HC_Capa FROM {0}";
                    switch (i)
                    {
                        case 0:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp desc";
                            break;
                        case 1:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp <= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp desc";
                            break;
                        case 2:
                            strQry += " WHERE INDR_Tmp <= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp desc, OutDR_Tmp";
                            break;
                        case 3:
                            strQry += " WHERE INDR_Tmp >= {1} And OutDR_Tmp >= {2} And INDR_Model = {3} And OutDR_Model = {4} Order By INDR_Tmp, OutDR_Tmp";
                            break;
                    }
                    strQry = string.Format(strQry, strTable, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), NumericLiteral(ps_INDR_Model), NumericLiteral(strOutdrModel));
                    if (this.executeSelectQuery(strQry, ref tempdt) > 0)
                    {
                        dInTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["INDR_Tmp"].ToString());
                        dOutTmp[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["OutDR_Tmp"].ToString());
                        dHCCapa[i] = STC_GLB.Cnvrt_Double(tempdt.Rows[0]["HC_Capa"].ToString());
                    }
                    else
                    {
                        bRtn = false;
                        break;
                    }
                }
                this.releaseDataTable(ref tempdt);
                if (bRtn == true)
                {
                    // This is the same two-pass interpolation as the non-MCML heating method.
                    double dHC1 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[0], dHCCapa[1], pd_InTmp);
                    double dHC2 = STC_GLB.LineApproximation(dInTmp[0], dInTmp[1], dHCCapa[2], dHCCapa[3], pd_InTmp);
                    HC_Capa = STC_GLB.LineApproximation(dOutTmp[0], dOutTmp[2], dHC1, dHC2, pd_OutTmp);
                }
            }
            catch (System.Exception ex)
            {
                this.SubMessageOut(1, "Get_IndoorHeatingActCapacity_MCML: " + ex.Message.ToString());
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// 실내기 모델의 정적압/풍량 조회
        /// </summary>
        /// <param name="ps_Series">기종 정보</param>
        /// <param name="ps_INDR_Type">실내기 정보</param>
        /// <param name="Rer_StcPress">External Static Pressure</param>
        /// <param name="Rer_AirFlow">풍량</param>
        /// <returns></returns>
        public int Get_IndrType_RerAirFlow(string ps_Series, string ps_INDR_Type, out string Rer_StcPress, out string Rer_AirFlow)
        {
            Rer_StcPress = "0";
            Rer_AirFlow = "0";
            int result = 0;

            DataTable SelectDT = null;
            string execSql = "";

            try
            {
                execSql = " SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type, M_Indoor.Rer_StcPress, M_Indoor.Rer_AirFlow ";
                execSql += " FROM (Q_IndrMinModel INNER JOIN M_Indoor ON Q_IndrMinModel.Min_INDR_ModelCD = M_Indoor.INDR_ModelCD) INNER JOIN M_Indr_Select ";
                execSql += " ON (M_Indr_Select.INDR_Type = Q_IndrMinModel.INDR_Type) AND (M_Indr_Select.Series = Q_IndrMinModel.Series) ";
                execSql += " AND (M_Indoor.INDR_Model = M_Indr_Select.INDR_Model) ";
                execSql += " WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ";

                execSql = string.Format(execSql, StringAdd(ps_Series), ps_INDR_Type);

                result = this.executeSelectQuery(execSql, ref SelectDT);

                if (SelectDT.Rows.Count > 0)
                {
                    Rer_StcPress = SelectDT.Rows[0]["Rer_StcPress"].ToString();
                    Rer_AirFlow = SelectDT.Rows[0]["Rer_AirFlow"].ToString();
                }

                this.releaseDataTable(ref SelectDT);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_D_Update: " + e.Message.ToString());
            }
            return result;
        }

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　ML_Connectin_No
        /// </summary>
		public int get_ML_Connectin_Nos(string ps_OutDR_Model)
        {
            int pi_Return = 0;
            DataTable dt = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Connectin_Pattern Where OutDR_Model = {0} Order By INDR_ModelCD_R6, INDR_ModelCD_R5, INDR_ModelCD_R4, INDR_ModelCD_R3, INDR_ModelCD_R2";
                qry = string.Format(qry, ps_OutDR_Model);
                int i = this.executeSelectQuery(qry, ref dt);
                if (i > 0)
                {
                    for (int j = 0; j < 6; j++)
                    {
                        string k = ("INDR_ModelCD_R" + (j + 1).ToString());
                        if (dt.Rows[i - 1][k].ToString() != "0")
                        {
                            pi_Return++;
                        }
                    }
                }
                this.releaseDataTable(ref dt);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "get_ML_Connectin_Nos: " + e.Message.ToString());
            }
            return pi_Return;
        }

		public double get_Outdoor_TCHCCapa_ML(int pi_ML_Kind, int pi_Kind, string ps_OutDR_Model, int pi_CombinationNo, double pd_OutTmp, double pd_InTmp)
		{
			double result = 0 ;
			DataTable dt = null ;
			string queryString = "" ;
			double[] pdblCapacityKindML = new double[4];
			double[] pdblIndrTmpKindML = new double[4];
			double[] pdblOutdrTmpKindML = new double[4];

			try
			{
				string ls_TableName = "M_Outdoor_TCCapa_ML";
				string ls_Capa = " TC_Capa As Capacity";

				if (pi_Kind == 1)
				{
					ls_Capa = " HC_Capa As Capacity";
					ls_TableName = "M_Outdoor_HCCapa_ML";
				}
				else if (pi_Kind == 2)
				{
					ls_Capa = " SC_Capa As Capacity";
				}

				for (int i = 0; i < 4; i++)
				{
					queryString = " SELECT INDR_Tmp, OutDR_Tmp," + ls_Capa + " FROM {0}";

					switch(i)
					{
						case 0:
							queryString = queryString + " Where INDR_Tmp <= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp desc";
							break;
						case 1:
							queryString = queryString + " Where INDR_Tmp >= {1} And OutDR_Tmp <= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp desc";
							break;
						case 2:
							queryString = queryString + " Where INDR_Tmp <= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp desc, OutDR_Tmp";
							break;
						case 3:
							queryString = queryString + " Where INDR_Tmp >= {1} And OutDR_Tmp >= {2} And OutDR_Model = {3} And CombinationNo = {4} And ML_Kind = {5} Order By INDR_Tmp, OutDR_Tmp";
							break;
					}					
					queryString = string.Format(queryString, ls_TableName, Utils.ConvertDecimalSeparator(pd_InTmp), Utils.ConvertDecimalSeparator(pd_OutTmp), ps_OutDR_Model, pi_CombinationNo, pi_ML_Kind);

					if (executeSelectQuery(queryString, ref dt) > 0)					
					{
						pdblIndrTmpKindML[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["INDR_Tmp"].ToString());
						pdblOutdrTmpKindML[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["OutDR_Tmp"].ToString());
						pdblCapacityKindML[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Capacity"].ToString());
					}
					else
					{
						result = -999;
						break;
					}
				}
				releaseDataTable(ref dt);
				if ( result == 0 )
				{
					double lA = STC_GLB.LineApproximation(pdblIndrTmpKindML[0], pdblIndrTmpKindML[1], pdblCapacityKindML[0], pdblCapacityKindML[1], pd_InTmp);
					double lB = STC_GLB.LineApproximation(pdblIndrTmpKindML[0], pdblIndrTmpKindML[1], pdblCapacityKindML[2], pdblCapacityKindML[3], pd_InTmp);
					result = STC_GLB.LineApproximation(pdblOutdrTmpKindML[0], pdblOutdrTmpKindML[2], lA, lB, pd_OutTmp);
				}
			}
			catch(Exception ex)
			{
				SubMessageOut(1, "get_Outdoor_TCHCCapa_ML: " + ex.Message.ToString());
				result = -999;
			}
			return result;
		}

        /// <summary>
        /// DB検索（MS_PERF.mdb）-　Get_M_Outdr_CalcCoeff
        /// </summary>
		public DataTable Get_M_Outdr_CalcCoeff( int pi_OutDR_Model, string ps_HC_Kind, double pd_TIn)
        {
            DataTable dt = null;
            DataTable dtLoad = null;
            string qry = "";
            try
            {
                qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1} And TiWet <= {2} Order By TiWet Desc";
                qry = string.Format(qry, pi_OutDR_Model, StringAdd(ps_HC_Kind),  Utils.ConvertDecimalSeparator(pd_TIn));
                if (executeSelectQuery(qry, ref dtLoad) == 0)
                {
                    qry = "SELECT * FROM M_Outdr_CalcCoeff Where OutDR_Model = {0} And HC_Kind = {1} And TiWet <= {2} Order By TiWet Desc";
                    qry = string.Format(qry, 0, StringAdd(ps_HC_Kind), Utils.ConvertDecimalSeparator(pd_TIn));
                    executeSelectQuery(qry, ref dtLoad);
                }
                dt = dtLoad.Copy();
                this.releaseDataTable(ref dtLoad);
            }
            catch (Exception e)
            {
                this.SubMessageOut(1, "Get_M_Outdr_CalcCoeff: " + e.Message.ToString());
            }
            return dt;
        }

        // 受熱不足率から加算倍率を取得
        public double Get_M_RPSMAX_Pct(int pi_OutDR_Model, string HC_Kind, double pd_pct, int pi_TI_Class)
        {
            double kousu = 0.0;
            DataTable Wrk = null;
            string SQL = "";

            // 現在の接続率の上下幅を取得
            double[] DblCnct = { 0.0, 0.0 };
            double[] DblPRSMAX = { 0.0, 0.0 };

            try
            {
                // Sorting Connect_Pct descending puts the nearest row at or below pd_pct in
                // Rows[0].
                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct desc";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind), pi_TI_Class);
                int lRecords = executeSelectQuery(SQL, ref Wrk);
                // When the specific outdoor model has no rows, OutDR_Model = 0 is queried as a
                // shared fallback. Each bound falls back on its own, so the lower and upper rows
                // can come from different models.
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct <= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct desc";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind), pi_TI_Class);
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[0] = STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    DblPRSMAX[0] = STC_GLB.Cnvrt_Double(Wrk.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // -9999 tells the caller that pd_pct is below the smallest Connect_Pct in the
                    // table. It is kept apart from the -999.0 that signals an exception.
                    return -9999;
                }

                // Sorting ascending puts the nearest row at or above pd_pct first. When pd_pct
                // equals a table value exactly, both bounds are the same row.
                SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct";
                SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), pi_OutDR_Model, StringAdd(HC_Kind), pi_TI_Class);
                lRecords = executeSelectQuery(SQL, ref Wrk);
                if (lRecords == 0)
                {
                    SQL = " SELECT * FROM M_RPSMAX_Pct WHERE Connect_Pct >= {0} And OutDR_Model = {1} And HC_Kind = {2} And TI_Class = {3} Order By Connect_Pct";
                    SQL = String.Format(SQL, Utils.ConvertDecimalSeparator(pd_pct), 0, StringAdd(HC_Kind), pi_TI_Class);
                    lRecords = executeSelectQuery(SQL, ref Wrk);
                }

                if (lRecords > 0)
                {
                    DblCnct[1] = STC_GLB.Cnvrt_Double(Wrk.Rows[0]["Connect_Pct"].ToString());
                    DblPRSMAX[1] = STC_GLB.Cnvrt_Double(Wrk.Rows[0]["PRSMAX0"].ToString());
                }
                else
                {
                    // -9999 here means pd_pct is above the largest Connect_Pct in the table.
                    return -9999;
                }

                releaseDataTable(ref Wrk);

                // For example, rows at 100 and 110 holding 1.0 and 1.2, with pd_pct = 105, give
                // the points (100, 1.0) and (110, 1.2) for the approximation.
                kousu = STC_GLB.LineApproximation(DblCnct[0], DblCnct[1], DblPRSMAX[0], DblPRSMAX[1], pd_pct);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "Get_M_RPSMAX_Pct: " + e.Message.ToString());
                kousu = -999.0;
            }

            return kousu;
        }

    }
}

/*
 * Reads master and drawing tables through executeSelectQuery. Most methods build SQL with
 * string.Format, run it into a working table, return a Copy and release the working table with
 * releaseDataTable. An exception is logged through SubMessageOut, and whatever was assigned,
 * usually null, is returned. Get_OAU_InOutsideBlw_Enthalpy finds the four rows that bracket an
 * outdoor dry and wet bulb pair, may merge their zones, reads one damper row per zone through
 * Get_M_OAU_DiscEntpy and interpolates. get_D_Floor can write a default floor back through
 * UpInsert_D_Floor.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace NewVRF
{
    public partial class MDB_Access
    {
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
            // Result flag, set false when any corner or damper row is missing or an exception
            // occurs. The out values are only filled while it stays true.
            bool trueFlg = true;
            DataTable pro_Table = null;
            string gst_SQL = "";
            // Each array holds one value per bracketing corner. Index 0 has dry and wet bulb at or
            // below the input; 1 has dry at or above and wet at or below; 2 has dry at or below
            // and wet at or above; 3 has both at or above. With table rows at dry bulb 33 and 34
            // and wet bulb 27 and 28, an input of 33.5/27.4 gives corners (33,27), (34,27),
            // (33,28) and (34,28).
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
                    // Each case's ORDER BY sorts toward the input point. The first row returned is
                    // therefore the nearest on the dry bulb axis and, among those, the nearest on
                    // the wet bulb axis.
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
                    // The table name fills {0}, and both temperatures pass through
                    // Utils.ConvertDecimalSeparator before being placed into the SQL text.
                    gst_SQL = string.Format(gst_SQL, ls_TableName, Utils.ConvertDecimalSeparator(DBT_degC), Utils.ConvertDecimalSeparator(WBT_degC));
                    #endregion
                   
                    #region テーブル取得
                    // Only the first row is used. When a corner query returns nothing, as for an
                    // input outside the table's range, the flag turns false and the remaining
                    // corners are not read.
                    if (this.executeSelectQuery(gst_SQL, ref pro_Table) > 0)
                    {
                        xd_DBT[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["DBT_degC"].ToString());
                        xd_WBT[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["WBT_degC"].ToString());
                        xd_Enthalpy[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["Enthalpy"].ToString());
                        xi_ZoneNo[i] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pro_Table.Rows[0]["ZoneNo"].ToString());
                        xd_Abs_Humidity[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table.Rows[0]["Abs_Humidity"].ToString());
                    }
                    else
                    {
                        trueFlg = false;
                        break;
                    }
                    #endregion
                }

                #region 外調機台数があれば最大ゾーンを含んだｴﾘｱにくくる。
                // pro_Table was reused by all four corner queries and is released once here.
                this.releaseDataTable(ref pro_Table);
                // With a non-zero unit count, all four corners are forced onto one zone: the
                // highest of the four, or one above it when all four already agree. Zones 2, 2, 3,
                // 3 become 3, 3, 3, 3; zones 2, 2, 2, 2 become 3, 3, 3, 3.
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
                        // Every zone is compared with the first one, so one difference anywhere
                        // clears sameFlg.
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
                // This loop runs even when a corner lookup failed. The flag is not reset, so the
                // outputs still stay zero in that case.
                for (int i = 0; i < xi_ZoneNo.Length; i++)
                {
                    #region テーブル取得  M_OAU_DiscEntpy 外調ﾊﾞｲﾊﾟｽﾀﾞﾝﾊﾟ開度DMP%-ｴﾝﾀﾙﾋﾟｰ
                    // Keyed by the fan static pressure index and the corner's zone; only the first
                    // row's RHumidity and Enthalpy are used. A null table from a failed lookup
                    // throws on Rows and ends in the catch, which also returns false.
                    DataTable pro_Table2 = Get_M_OAU_DiscEntpy(pi_InsideIdx, xi_ZoneNo[i]);
                    if (pro_Table2.Rows.Count > 0)
                    {
                        xd_RHumidity[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table2.Rows[0]["RHumidity"].ToString());
                        xd_OAU_InEntpy[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pro_Table2.Rows[0]["Enthalpy"].ToString());
                    }
                    else
                    {
                        trueFlg = false;
                        break;
                    }
                    #endregion
                }
                #endregion

                // All four outputs use the same two-stage scheme. First each is interpolated along
                // dry bulb between corners 0 and 1 and between corners 2 and 3, then along wet
                // bulb between those two results, using the wet bulbs of corners 0 and 2.
                if (trueFlg)	//	テーブルデータ取得可
                {
                    #region ｴﾝﾀﾙﾋﾟｰ･絶対湿度 直線補間計算
                    //	＜エンタルピー＞
                    double xd_EntpyUp = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Enthalpy[0], xd_Enthalpy[1], DBT_degC);
                    // This pair reuses the dry bulbs of corners 0 and 1. That holds only while the
                    // four rows lie on one rectangular grid, where corners 2 and 3 share those dry
                    // bulbs.
                    double xd_EntpyDn = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Enthalpy[2], xd_Enthalpy[3], DBT_degC);
                    
                    // Worked example: at dry bulb 33.5, halfway between 33 and 34, enthalpies 80
                    // and 82 on the lower wet bulb row give 81, and 84 and 86 on the upper row
                    // give 85. At wet bulb 27.25, a quarter of the way from 27 to 28, the result
                    // is 82.
                    pd_OutEnthalpy = ClsSTC_GLB.STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_EntpyUp, xd_EntpyDn, WBT_degC);

                    //	＜絶対湿度＞
                    double xd_HmdtyUp = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Abs_Humidity[0], xd_Abs_Humidity[1], DBT_degC);
                    double xd_HmdtyDn = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_Abs_Humidity[2], xd_Abs_Humidity[3], DBT_degC);

                    // Absolute humidity from the outdoor table is interpolated the same way and
                    // returned as the outlet humidity.
                    pd_AbsHmdty = ClsSTC_GLB.STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_HmdtyUp, xd_HmdtyDn, WBT_degC);

                    //	＜外調入口エンタルピー＞
                    double xd_OAU_EntpyUp = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_OAU_InEntpy[0], xd_OAU_InEntpy[1], DBT_degC);
                    double xd_OAU_EntpyDn = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_OAU_InEntpy[2], xd_OAU_InEntpy[3], DBT_degC);

                    // The damper table's Enthalpy, read per corner zone, gives the inlet enthalpy
                    // with the same weights. After zone merging all four corners hold the same
                    // damper row, so the result equals that row's value.
                    pd_InEnthalpy = ClsSTC_GLB.STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_OAU_EntpyUp, xd_OAU_EntpyDn, WBT_degC);

                    //	＜外調入口ＲＨ⇒絶対湿度＞
                    double xd_OAU_HumiUp = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_RHumidity[0], xd_RHumidity[1], DBT_degC);
                    double xd_OAU_HumiDn = ClsSTC_GLB.STC_GLB.LineApproximation(xd_DBT[0], xd_DBT[1],
                                                 xd_RHumidity[2], xd_RHumidity[3], DBT_degC);

                    // The damper table's RHumidity column is interpolated directly and returned as
                    // pd_InHmdty.
                    pd_InHmdty = ClsSTC_GLB.STC_GLB.LineApproximation(xd_WBT[0], xd_WBT[2], xd_OAU_HumiUp, xd_OAU_HumiDn, WBT_degC);

                    #endregion
                }
            }
            catch (Exception err)
            {
                // The outputs keep whatever was assigned before the failure, or zero if it came
                // before interpolation.
                SubMessageOut(1, "Get_OAU_OutsideBlw_Enthalpy: " + err.Message.ToString());
                trueFlg = false;
            }
            return trueFlg;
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
                // Both keys are integers, so they are formatted straight into the query.
                gst_SQL = " SELECT * FROM M_OAU_DiscEntpy Where Idx = {0} And ZoneNo = {1}";
                gst_SQL = string.Format(gst_SQL, pi_InIndex, pi_ZoneNo);
                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                // The caller gets a copy, independent of the working table handed to
                // releaseDataTable. If the query left no table, Copy throws and null is returned
                // after logging.
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_M_OAU_DiscEntpy: " + err.Message.ToString());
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
                // Returns every level row, unfiltered and unordered.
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
            // Stays empty when no level matches or the query fails, so callers get an empty name
            // rather than null.
            string str = "";
            DataTable mbl_Table = null;
            string gst_SQL = "";
            try
            {
                // The level's Msg_No is joined to M_Language, and the first matching Message is
                // returned as the level's display name.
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
                // A Level_ID that Cnvrt_int turns into a negative number drops the level filter
                // and returns every coefficient row of the model.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Level_ID) < 0)
                {
                    gst_SQL = "SELECT * FROM M_AirFlow_Coeff WHERE INDR_Model = {0}";
                    // ps_INDR_Model and ps_Level_ID go into the SQL unchanged, unlike series
                    // values elsewhere, which pass through StringAdd. They must already be in the
                    // form the query expects.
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
                // The inner join keeps only coefficient rows whose Level_ID exists in
                // M_AirFlow_Level and sorts them by that level's DispOrder, highest first.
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
                // Any negative level, such as the documented -1, skips the level filter.
                if (pi_Level_ID < 0)
                {
                    // Through the left join, an indoor model with no coefficient rows still yields
                    // one row whose coefficient columns are null.
                    gst_SQL = "SELECT M_AirFlow_Coeff.* FROM M_Indr_Select LEFT "
                            + "JOIN M_AirFlow_Coeff ON M_Indr_Select.INDR_Model = M_AirFlow_Coeff.INDR_Model "
                            + "WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1}";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), pi_INDR_Type);

                }
                else
                {
                    // The Level_ID test in WHERE sits on the right side of the left join. Models
                    // without a matching coefficient row are therefore dropped here, unlike in the
                    // unfiltered query.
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
                // Series goes through StringAdd; the model is inserted as given.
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
        /// 配管サイズ情報 （M_PipeSize_A or B or C）
        /// </summary>
        /// <param name="ps_Pipe">A or B or C</param>
        /// <returns>DataTable</returns>
        public DataTable Get_M_PipeSize_X(string ps_Pipe)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";
            // The table name is built from the argument in upper case, so "b" reads M_PipeSize_B.
            // This runs before the try, so a null ps_Pipe throws to the caller without being
            // logged.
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
                // Index is a reserved word in SQL, so the column name is bracketed.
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
        /// 室外機系の冷媒管長を取得
        /// </summary>
        /// <param name="ps_Outdr_Index">ps_Outdr_Index</param>
        /// <param name="ps_Series">ps_Series</param>
        public DataTable Get_Sum_T_PipeLength(string ps_Outdr_Index, string ps_Series)
        {
            DataTable pro_Table = null;
            DataTable mbl_Table = null;
            string gst_SQL = "";

            try
            {
                // Lengths are summed per PipeDia text and ordered by Val(PipeDia), the numeric
                // value of its leading digits. "9.52" therefore sorts before "12.7", which a plain
                // text sort would reverse. The text column stays in GROUP BY so PipeDia can be
                // selected.
                gst_SQL = "SELECT PipeDia, Sum(T_PipeLength.Plength) AS Sum_Plength FROM T_PipeLength "
                      + "Where Outdr_Index = {0} And Series = {1} GROUP BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia "
                      + "ORDER BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia";
                // ps_Outdr_Index is inserted as given; only the series goes through StringAdd.
                gst_SQL = string.Format(gst_SQL, ps_Outdr_Index, StringAdd(ps_Series));

                this.executeSelectQuery(gst_SQL, ref mbl_Table);
                pro_Table = mbl_Table.Copy();
                this.releaseDataTable(ref mbl_Table);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_Sum_T_PipeLength: " + err.Message.ToString());
            }
            return pro_Table;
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
                // Finds the outdoor model's OutDR_Type in M_Outdr_Select for the series and
                // returns only the matching M_OutdrType rows.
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
        /// 外調機手動入力最大・最小テーブルデータ取得
        /// </summary>
        public DataTable Get_DigitSevereTable(int pi_DispNo, int pi_GroupNO, int pi_xIndex, int pi_Unit_CD, int pi_SubUnit_CD, int pi_intKey1, int pi_intKey2)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // All seven integer keys must match exactly; there is no wildcard value for any of
                // them.
                gst_SQL = " SELECT * From M_Digit_MaxMin_Severe Where DispNo = {0} And GroupNO = {1} And xIndex = {2} And Unit_CD = {3} And SubUnit_CD = {4} And intKey1 = {5} And intKey2 = {6}";
                gst_SQL = string.Format(gst_SQL, pi_DispNo, pi_GroupNO, pi_xIndex, pi_Unit_CD, pi_SubUnit_CD, pi_intKey1, pi_intKey2);

                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "Get_DigitSevereTable: " + err.Message.ToString());
            }
            return pro_Table;
        }

        public DataTable get_NmlPipeKinds(string ps_Series)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // Grouping on all three selected columns gives each Pipe_Kind, PipeDia and
                // xPipeDia combination of the series once.
                gst_SQL = " SELECT Pipe_Kind, PipeDia, xPipeDia FROM T_PipeLength_Nml WHERE Series = {0} GROUP BY Pipe_Kind, PipeDia, xPipeDia";
                gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series));

                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_NmlPipeKinds: " + err.Message.ToString());
            }
            return pro_Table;
        }

        public DataTable get_T_PipeLength_Nml(string ps_Series)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // Returns every T_PipeLength_Nml row of the series, unordered.
                gst_SQL = " SELECT * FROM T_PipeLength_Nml WHERE Series = {0}";
                gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series));

                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_T_PipeLength_Nml: " + err.Message.ToString());
            }
            return pro_Table;
        }

        #region ■CVT_D_Database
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
                // A positive index selects that item, -1 selects items above 2 in index order, and
                // 0 or any other negative returns every row unordered.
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
                // The copy is named FloorItem whichever branch ran.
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
        /// 現場用平面図データ（フロアー）
        /// </summary>
        public DataTable get_D_Floor(int pi_FloorIndex)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // A positive index selects one floor; anything else returns all floors in index
                // order.
                if (pi_FloorIndex > 0)
                {
                    gst_SQL = " SELECT * FROM D_Floor Where FloorIndex = {0}";
                    gst_SQL = string.Format(gst_SQL, pi_FloorIndex);
                }
                else
                {
                    gst_SQL = " SELECT * FROM D_Floor Order By FloorIndex";
                }
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                // Only the -1 call creates a default when there are no floors: floor 1, named by
                // message 1002 followed by "1", is written through UpInsert_D_Floor and returned.
                // A call with 0 on an empty table returns it empty.
                if (pi_FloorIndex == -1 && pro_Table.Rows.Count == 0)
                {
                    DataRow xdr_Row = pro_Table.NewRow();
                    xdr_Row["FloorIndex"] = 1;
                    xdr_Row["FloorName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1002) + "1";
                    pro_Table.Rows.Add(xdr_Row);
                    this.UpInsert_D_Floor(pro_Table);
                }
                // The copy is named FloorData only after any default row has been added and
                // written.
                pro_Table.TableName = "FloorData";
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_Floor: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 現場用平面図データ（ルーム）
        /// </summary>
        public DataTable get_D_Room(int pi_FloorIndex, int pi_RoomIndex)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // Positive floor and room select one room, and a positive floor alone lists its
                // rooms by RoomIndex. A positive room alone returns that room number on every
                // floor, ordered by floor; otherwise all rooms are returned. For example, (0, 5)
                // gives room 5 of each floor.
                if (pi_FloorIndex > 0)
                {
                    if (pi_RoomIndex > 0)
                    {
                        // The inner join to D_Floor adds FloorName and leaves out rooms whose
                        // floor is missing from D_Floor.
                        gst_SQL = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where D_Room.FloorIndex = {0} And RoomIndex = {1}";
                        gst_SQL = string.Format(gst_SQL, pi_FloorIndex, pi_RoomIndex);
                    }
                    else
                    {
                        gst_SQL = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where D_Room.FloorIndex = {0} Order by RoomIndex";
                        gst_SQL = string.Format(gst_SQL, pi_FloorIndex);
                    }
                }
                else if (pi_RoomIndex > 0)
                {
                    gst_SQL = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex Where RoomIndex = {0} Order By D_Room.FloorIndex";
                    gst_SQL = string.Format(gst_SQL, pi_RoomIndex);
                }
                else
                {
                    gst_SQL = " SELECT D_Floor.FloorName, D_Room.* FROM D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex";
                }
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                //DBに無い場合に追加される項目
                if (!pro_Table.Columns.Contains("Delflg")) { pro_Table.Columns.Add("Delflg", typeof(int)); }
                pro_Table.TableName = "RoomData";
                this.releaseDataTable(ref pro_TableWrk);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_Room: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 現場用平面図データ（ルーム全て）
        /// </summary>
        public DataTable get_D_Room()
        {
            DataTable xdt_Temp = null;
            DataTable xdt_Table = null;
            string xs_Sql = "";
            try
            {
                // There is no join here, so rooms are returned even when their floor is missing,
                // and FloorName is not included.
                xs_Sql = " SELECT * FROM D_Room";
                this.executeSelectQuery(xs_Sql, ref xdt_Temp);
                xdt_Table = xdt_Temp.Copy();
                xdt_Table.TableName = "RoomData";
                this.releaseDataTable(ref xdt_Temp);
            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_Room: " + err.Message.ToString());
            }
            return xdt_Table;
        }

        /// <summary>
        /// 現場用平面図データ（室内機）
        /// </summary>
        public DataTable get_D_RoomIndoor(int pi_FloorIndex, int pi_RoomIndex, string ps_Series, int pi_INDR_Index = 0)
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            // The arguments, and below them the final SQL, are written through Utils.WriteLog.
            Utils.WriteLog(string.Format("pi_FloorIndex = {0}, pi_RoomIndex = {1}, ps_Series = {2}, pi_INDR_Index = {3}",pi_FloorIndex, pi_RoomIndex, ps_Series, pi_INDR_Index), false);
            try
            {
                // The branches need exact combinations. All rows need a negative floor and room,
                // an empty series and unit 0. One unit needs floor and room 0, a series and a
                // positive unit. A whole series needs floor and room 0 with unit 0. Every other
                // mix, such as (0, 0, "", 0) or a positive unit with a non-zero floor, falls to
                // the floor and room query, which ignores series and unit.
                if (pi_FloorIndex < 0 && pi_RoomIndex < 0 && ps_Series == "" && pi_INDR_Index == 0)
                {
                    gst_SQL = " SELECT * FROM D_RoomIndoor";
                }
                else if (pi_FloorIndex == 0 && pi_RoomIndex == 0 && ps_Series != "" && pi_INDR_Index > 0)
                {
                    gst_SQL = " SELECT * FROM D_RoomIndoor Where INDR_Index = {0} And Series = {1}";
                    gst_SQL = string.Format(gst_SQL, pi_INDR_Index, StringAdd(ps_Series));
                }
                else if (pi_FloorIndex == 0 && pi_RoomIndex == 0 && ps_Series != "" && pi_INDR_Index == 0)
                {
                    gst_SQL = " SELECT * FROM D_RoomIndoor Where Series = {0} ORDER BY FloorIndex, RoomIndex;";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series));
                }
                else
                {
                    gst_SQL = " SELECT * FROM D_RoomIndoor Where FloorIndex = {0} And RoomIndex = {1} Order By Series, INDR_Index";
                    gst_SQL = string.Format(gst_SQL, pi_FloorIndex, pi_RoomIndex);
                }
                Utils.WriteLog(string.Format("SQL = {0}", gst_SQL), false);
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                pro_Table.TableName = "RoomIndoor";
                this.releaseDataTable(ref pro_TableWrk);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_RoomIndoor: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 現場用平面図データ（室内機全て）
        /// </summary>
        public DataTable get_D_RoomIndoor()
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";

            try
            {
                // Room, floor, room-indoor link and indoor unit are chained with inner joins, so
                // only units placed in an existing room on an existing floor appear. The left join
                // to M_Indoor keeps units whose model has no master row, with null names.
                // INDR_Name is always an empty string in the result.
                gst_SQL = " SELECT D_Room.FloorIndex As FloorIndex, D_Room.RoomIndex As RoomIndex, D_Floor.FloorName As FloorName, D_Room.RoomName As RoomName, D_RoomIndoor.Series As Series,"
                        + " D_Indoor.INDR_Model As INDR_Model, D_Indoor.INDR_UName As INDR_UName, M_Indoor.INDR_Name_F As INDR_Name_F,"
                        + " M_Indoor.INDR_Name_G As INDR_Name_G, D_Indoor.INDR_Index As INDR_Index, '' As INDR_Name"
                        + " FROM (((D_Room INNER JOIN D_Floor ON D_Room.FloorIndex = D_Floor.FloorIndex)"
                        + " INNER JOIN D_RoomIndoor ON (D_Room.FloorIndex = D_RoomIndoor.FloorIndex) AND (D_Room.RoomIndex = D_RoomIndoor.RoomIndex))"
                        + " INNER JOIN D_Indoor ON (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index) AND (D_RoomIndoor.Series = D_Indoor.Series))"
                        + " LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model";

                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                pro_Table.TableName = "RoomIndoor";
                this.releaseDataTable(ref pro_TableWrk);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_RoomIndoor: " + err.Message.ToString());
            }
            return pro_Table;
        }

        /// <summary>
        /// 現場用平面図データ（室外機）
        /// </summary>
        public DataTable get_D_RoomOutdoor(string ps_Series, int pi_FloorIdx = 0, int pi_RoomIdx = 0, string ps_Ref = "")
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // With no series, no refrigerant and either index 0, every placed unit is returned
                // with its outdoor unit; with no series but a refrigerant, only units of that
                // refrigerant. Otherwise series and refrigerant filter, plus floor and room when
                // both indexes are non-zero. A call such as ("", 3, 4, "") therefore reaches the
                // four-condition query with empty series and refrigerant values.
                if (ps_Series == string.Empty && ps_Ref == string.Empty && (pi_FloorIdx == 0 || pi_RoomIdx == 0))
                {
                    // DISTINCT returns each selected combination once.
                    gst_SQL = "SELECT DISTINCT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Outdoor.Refrigerant, D_Indoor.INDR_Index, D_Indoor.Outdr_Index, D_Outdoor.Outdr_Status, D_Outdoor.PipeInFlg FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index)";
                }
                else if (ps_Series == string.Empty && (pi_FloorIdx == 0 || pi_RoomIdx == 0))
                {
                    gst_SQL = "SELECT DISTINCT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Outdoor.Refrigerant, D_Indoor.INDR_Index, D_Indoor.Outdr_Index, D_Outdoor.Outdr_Status, D_Outdoor.PipeInFlg FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE((D_Outdoor.Refrigerant) = {0})";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Ref));
                }
                else
                {
                    if (pi_FloorIdx == 0 || pi_RoomIdx == 0)
                    {
                        gst_SQL = "SELECT DISTINCT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Outdoor.Refrigerant, D_Indoor.INDR_Index, D_Indoor.Outdr_Index, D_Outdoor.Outdr_Status, D_Outdoor.PipeInFlg FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE(((D_RoomIndoor.Series) = {0}) AND ((D_Outdoor.Refrigerant) = {1}))";
                        gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), StringAdd(ps_Ref));
                    }
                    else
                    {
                        gst_SQL = "SELECT DISTINCT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Outdoor.Refrigerant, D_Indoor.INDR_Index, D_Indoor.Outdr_Index, D_Outdoor.Outdr_Status, D_Outdoor.PipeInFlg FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE (((D_RoomIndoor.FloorIndex) = {0}) AND ((D_RoomIndoor.RoomIndex) = {1}) AND ((D_RoomIndoor.Series) = {2}) AND ((D_Outdoor.Refrigerant) = {3}))";
                        gst_SQL = string.Format(gst_SQL, pi_FloorIdx.ToString(), pi_RoomIdx.ToString(), StringAdd(ps_Series), StringAdd(ps_Ref));
                    }
                }
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                // The copy is named RoomOutdoor in every branch.
                pro_Table.TableName = "RoomOutdoor";
                this.releaseDataTable(ref pro_TableWrk);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_RoomOutdoor: " + err.Message.ToString());
            }
            return pro_Table;
        }


        /// <summary>
        /// レイアウト図双方向ボタン表示
        /// </summary>
        /// <param name="ps_Series">ps_Series</param>
        /// <param name="pi_FloorIdx">pi_FloorIdx</param>
        /// <param name="pi_RoomIdx">pi_RoomIdx</param>
        /// <param name="ps_Ref">冷媒種類</param>
        public DataTable get_D_RoomInOut(string ps_Series, int pi_FloorIdx = 0, int pi_RoomIdx = 0, string ps_Ref = "R32")
        {
            DataTable pro_TableWrk = null;
            DataTable pro_Table = null;
            string gst_SQL = "";
            try
            {
                // With either index 0, only series and refrigerant filter, and the location
                // columns are returned too. With both non-zero, floor and room also filter, but
                // only INDR_Index and Outdr_Index are returned. Without ps_Ref the refrigerant
                // filter is R32 rather than skipped.
                if (pi_FloorIdx == 0 || pi_RoomIdx == 0)
                {
                    // Unlike get_D_RoomOutdoor there is no DISTINCT, so every joined row is
                    // returned.
                    gst_SQL = "SELECT D_RoomIndoor.FloorIndex, D_RoomIndoor.RoomIndex, D_RoomIndoor.Series, D_Outdoor.Refrigerant, D_Indoor.INDR_Index, D_Indoor.Outdr_Index "
                            + "FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) "
                            +"ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) WHERE((D_RoomIndoor.Series) = {0}) AND ((D_Outdoor.Refrigerant) = {1})";
                    gst_SQL = string.Format(gst_SQL, StringAdd(ps_Series), StringAdd(ps_Ref));
                }
                else
                {
                    gst_SQL = "SELECT D_Indoor.INDR_Index, D_Indoor.Outdr_Index "
                            + "FROM D_Outdoor INNER JOIN (D_RoomIndoor INNER JOIN D_Indoor ON (D_RoomIndoor.Series = D_Indoor.Series) AND (D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)) "
                            + "ON (D_Indoor.Series = D_Outdoor.Series) AND (D_Outdoor.Outdr_Index = D_Indoor.Outdr_Index) "
                            + "WHERE(((D_RoomIndoor.FloorIndex) = {0}) AND ((D_RoomIndoor.RoomIndex) = {1}) AND ((D_RoomIndoor.Series) = {2}) AND ((D_Outdoor.Refrigerant) = {3}))";
                    gst_SQL = string.Format(gst_SQL, pi_FloorIdx.ToString(), pi_RoomIdx.ToString(), StringAdd(ps_Series), StringAdd(ps_Ref));
                }
                this.executeSelectQuery(gst_SQL, ref pro_TableWrk);
                pro_Table = pro_TableWrk.Copy();
                pro_Table.TableName = "RoomInOut";
                this.releaseDataTable(ref pro_TableWrk);

            }
            catch (Exception err)
            {
                SubMessageOut(1, "get_D_RoomInOut: " + err.Message.ToString());
            }
            return pro_Table;
        }
        #endregion

    }
}

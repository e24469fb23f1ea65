/*
 * Supplies outdoor-unit selection with lookups from the MDB database. These cover outdoor type
 * names, unit specs, combined units built from sub-models, pipe sizes keyed by HP, pipe length or
 * indoor model code, and headers. Most readers format a SELECT, let executeSelectQuery fill a
 * temporary table and return a count, hand back a Copy, release the temporary table and log
 * exceptions through SubMessageOut. Several pipe-size readers retry with OutDR_Type 0 when the
 * requested type has no rows, and range lookups sort descending so the first row is the nearest
 * entry at or below the input.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Inst_Draw.Module;
using CLOSEXML = ClosedXML.Excel;
using MDB = Inst_Draw.Module.MDB;
using RALMEFEN_CLSS = Inst_Draw.Module.ClsSTC_GLB;
namespace Inst_Draw
{
    public partial class MDB_Access
    {
        #region Get_OutdoorTypeName

        /// <summary>
        /// Returns the language text for an outdoor type as used in a series. It gives an empty
        /// string when no row matches or the query throws. The join with Q_OutdrTypeGr keeps only
        /// types linked to ps_Series, and ps_OutDR_Type is inserted without StringAdd.
        /// </summary>
        public string Get_OutdoorTypeName(string ps_Series, string ps_OutDR_Type)
        {
            DataTable dtTbl = null;
            string strQR;
            string rtnCodeName = "";

            try
            {
                strQR = " SELECT M_Language.Message FROM (M_OutdrType INNER JOIN Q_OutdrTypeGr ON M_OutdrType.OutDR_Type = Q_OutdrTypeGr.OutDR_Type) LEFT JOIN M_Language ON M_OutdrType.Msg_No = M_Language.Msg_No WHERE M_OutdrType.OutDR_Type = {0} AND Q_OutdrTypeGr.Series = {1}";
                strQR = string.Format(strQR, ps_OutDR_Type, StringAdd(ps_Series));

                if (executeSelectQuery(strQR, ref dtTbl) > 0)
                {
                    // If several rows match, only the first row's Message is used.
                    rtnCodeName = dtTbl.Rows[0]["Message"].ToString();
                }

                releaseDataTable(ref dtTbl);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorTypeName" + ": " + e.Message.ToString());
            }

            return rtnCodeName;
        }

        #endregion Get_OutdoorTypeName

        #region Get_OutdoorSpec

        /// <summary>
        /// Returns the M_Outdoor row or rows for one model number; the integer is formatted
        /// directly into the SQL.
        /// </summary>
        public DataTable Get_OutdoorSpec(Int32 pi_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT * FROM M_Outdoor WHERE OutDR_Model = {0}";
                strQR = string.Format(strQR, pi_OutDR_Model);

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorSpec" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Looks up outdoor specs by display name. The name column is chosen from the Brand value
        /// in the first row of Utils._dtPrefernce, read through STC_GLB.Cnvrt_int.
        /// </summary>
        public DataTable Get_OutdoorSpec_Model(string ps_OutDR_Name)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Brand 0 searches OutDR_Name_F and 1 searches OutDR_Name_G. Any other value, such
                // as 2, falls to the default and searches OutDR_Name_X.
                switch (RALMEFEN_CLSS.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                {
                    case 0:
                        strQR = " SELECT * FROM M_Outdoor WHERE OutDR_Name_F = {0}";
                        break;
                    case 1:
                        strQR = " SELECT * FROM M_Outdoor WHERE OutDR_Name_G = {0}";
                        break;
                    default:
                        strQR = " SELECT * FROM M_Outdoor WHERE OutDR_Name_X = {0}";
                        break;
                }
                strQR = string.Format(strQR, StringAdd(ps_OutDR_Name));
                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_IndoorSpec_Model" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Returns the M_Outdoor rows of each sub-model that makes up a combined outdoor model,
        /// ordered by Conpo_No. The INNER JOIN leaves out sub-models with no M_Outdoor row, and
        /// ps_OutDR_Model is inserted without StringAdd.
        /// </summary>
        public DataTable Get_OutdoorCombSpec(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT M_Outdoor.* FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} ORDER BY M_Outdr_Comb.Conpo_No";
                strQR = string.Format(strQR, ps_OutDR_Model);

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorCombSpec" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_OutdoorSpec

        #region Get_OutdoorSpecHP

        /// <summary>get M_Outdoor.*</summary>
        /// <param name="pi_OutDR_Type">select m_Outdr_select</param>
        /// <param name="pi_HP">M_Outdoor,HP</param>
        public DataTable Get_OutdoorSpecHP(string ps_Series, Int32 pi_OutDR_Type, Int32 pi_HP)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Only models listed in M_Outdr_Select for the series and type are considered. HP
                // must match exactly, whereas the pipe-size lookups below treat HP as an upper
                // bound.
                strQR = " SELECT M_Outdoor.* FROM M_Outdoor INNER JOIN M_Outdr_Select ON M_Outdoor.OutDR_Model = M_Outdr_Select.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND M_Outdoor.HP = {2}";
                strQR = string.Format(strQR, new object[] { StringAdd(ps_Series), pi_OutDR_Type, pi_HP });

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorSpecHP" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_OutdoorSpecHP

        #region Get_OutdoorSpecInfoOrderBy

        /// <summary>
        /// Lists selectable outdoor models for a series and type in Select_Order. Models or types
        /// whose Discon_Flg is anything other than 0 or null are dropped.
        /// </summary>
        public DataTable Get_OutdoorSpecInfoOrderBy(string ps_Series, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Brand 0 filters on _F, 1 on _G and any other value on _X, as in
                // Get_OutdoorSpec_Model.
                int brand = RALMEFEN_CLSS.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                string colNm = "M_Outdoor.OutDR_Name_F";
                if (brand == 1)
                    colNm = "M_Outdoor.OutDR_Name_G";
                else if (brand != 0)
                    colNm = "M_Outdoor.OutDR_Name_X";

                // {2} is a column name, not a value. It appears twice so that rows whose brand
                // name column is empty or null are excluded.
                strQR = "SELECT M_Outdr_Select.Select_Order, M_Outdoor.* FROM (M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model) INNER JOIN M_OutdrType ON (M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.Discon_Flg = 0 Or M_Outdoor.Discon_Flg Is Null) AND (M_OutdrType.Discon_Flg = 0 Or M_OutdrType.Discon_Flg Is Null) AND ({2} <> '' And {2} Is Not Null) ORDER BY M_Outdr_Select.Select_Order";
                strQR = string.Format(strQR, new object[] { StringAdd(ps_Series), pi_OutDR_Type, colNm });

                executeSelectQuery(strQR, ref dtNew);
                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorSpecInfoOrderBy" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Uses the same joins and discontinued-flag filters as Get_OutdoorSpecInfoOrderBy but
        /// sorts by Select_Order descending. It has no test on a brand name column.
        /// </summary>
        public DataTable Get_OutdoorSpecInfoOrderByDesc(string ps_Series, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = "SELECT M_Outdr_Select.Select_Order, M_Outdoor.* FROM (M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model) INNER JOIN M_OutdrType ON (M_Outdr_Select.OutDR_Type = M_OutdrType.OutDR_Type) WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.Discon_Flg = 0 Or M_Outdoor.Discon_Flg Is Null) AND (M_OutdrType.Discon_Flg = 0 Or M_OutdrType.Discon_Flg Is Null) ORDER BY M_Outdr_Select.Select_Order Desc";
                strQR = string.Format(strQR, new object[] { StringAdd(ps_Series), pi_OutDR_Type });

                executeSelectQuery(strQR, ref dtNew);
                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorSpecInfoOrderByDesc" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_OutdoorSpecInfoOrderBy

        #region Get_OutdoorModelName,Get_OutdoorCombineName, get_Outdoor_SumMCA

        /// <summary>
        /// Returns one of the three name columns for a model. Here the brand comes from pi_Brand,
        /// not from the preference table: 0 gives _F, 1 gives _G and any other value gives _X. An
        /// unknown model or a query error yields an empty string.
        /// </summary>
        public string Get_OutdoorModelName(string ps_OutDR_Model, int pi_Brand)
        {
            DataTable dtTbl = null;
            string strQR;
            string rtnCodeName = "";

            try
            {
                strQR = " SELECT OutDR_Name_F, OutDR_Name_G, OutDR_Name_X FROM M_Outdoor WHERE OutDR_Model = {0}";
                strQR = string.Format(strQR, ps_OutDR_Model);

                // Only the first row is read; the name stays empty when the count is zero.
                if (executeSelectQuery(strQR, ref dtTbl) > 0)
                {
                    if (pi_Brand == 0)
                    {
                        rtnCodeName = dtTbl.Rows[0]["OutDR_Name_F"].ToString();
                    }
                    else if (pi_Brand == 1)
                    {
                        rtnCodeName = dtTbl.Rows[0]["OutDR_Name_G"].ToString();
                    }
                    else
                    {
                        rtnCodeName = dtTbl.Rows[0]["OutDR_Name_X"].ToString();
                    }
                }

                releaseDataTable(ref dtTbl);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorModelName" + ": " + e.Message.ToString());
            }

            return rtnCodeName;
        }

        /// <summary>
        /// Lists each component of a combined model with its HP, electrical columns and three
        /// names, ordered by Conpo_No. The LEFT JOIN keeps a component row even when its sub-model
        /// is absent from M_Outdoor; its M_Outdoor columns are then null.
        /// </summary>
        public DataTable Get_OutdoorCombineName(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No, M_Outdr_Comb.OutDR_SubModel, M_Outdoor.HP, M_Outdoor.MCA, M_Outdoor.MFA, M_Outdoor.PS, M_Outdoor.Cable_Size, M_Outdoor.Breaker, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G, M_Outdoor.OutDR_Name_X FROM M_Outdr_Comb LEFT JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0} Order By M_Outdr_Comb.Conpo_No";
                strQR = string.Format(strQR, ps_OutDR_Model);

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorCombineName" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Returns the number of M_Outdr_Comb rows for the model as counted by executeSelectQuery.
        /// The result is 0 when there are none and -1 when an exception is caught.
        /// </summary>
        public int Get_OutdoorCombineNos(string ps_OutDR_Model)
        {
            int ret = 0;
            DataTable dt = null;
            string strQR;

            try
            {
                strQR = " SELECT OutDR_Model FROM M_Outdr_Comb WHERE OutDR_Model = {0}";
                strQR = string.Format(strQR, ps_OutDR_Model);

                ret = executeSelectQuery(strQR, ref dt);

                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                // -1 lets a caller tell a failed query apart from a model that has no components.
                ret = -1;
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_OutdoorCombineName" + ": " + e.Message.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Produces one aggregate row with the summed Weight, MCA and Refrg_Fuct of a combination's
        /// sub-models. The INNER JOIN means sub-models absent from M_Outdoor add nothing to the
        /// sums.
        /// </summary>
        public DataTable get_Outdoor_SumMCA(string ps_OutDR_Model)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = "SELECT Sum(M_Outdoor.Weight) AS Sum_Weight, Sum(M_Outdoor.MCA) AS Sum_MCA, Sum(M_Outdoor.Refrg_Fuct) AS Sum_Refrg_Fuct FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model WHERE M_Outdr_Comb.OutDR_Model = {0}";
                strQR = string.Format(strQR, ps_OutDR_Model);

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "get_Outdoor_SumMCA" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_OutdoorModelName,Get_OutdoorCombineName, get_Outdoor_SumMCA

        #region Get_M_PipeSize_A(Outdr Select), Get_M_PipeSize_B(Outdr Select), Get_M_PipeSize_C(Outdr Select), Get_M_PipeSize_D(Outdr Select)

        /// <summary>
        /// Picks pipe sizes for a series and type, using HP as an upper bound. Rows at or below
        /// pi_HP come back largest first, so Rows[0] is the closest match. Example: with table HPs
        /// 8, 10 and 14 and pi_HP 12, the result is 10 then 8.
        /// </summary>
        public DataTable Get_M_PipeSize_A(string ps_Series, Int32 pi_HP, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT * FROM M_PipeSize_A WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} Order By HP Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), pi_HP, pi_OutDR_Type);

                // When the requested type has no row, the same query runs again with OutDR_Type 0.
                // dtNew is passed by ref again and receives the second result.
                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT * FROM M_PipeSize_A WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} Order By HP Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), pi_HP, 0);
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_A" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Looks up by HP and actual pipe length, each as an upper bound. pi_TblKind 1 reads
        /// M_PipeSize_B_up and any other value reads M_PipeSize_B.
        /// </summary>
        public DataTable Get_M_PipeSize_B(Int32 pi_TblKind, string ps_Series, Int32 pi_HP, Int32 pi_OutDR_Type, Double pd_ActPLength)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                string tblNm = "M_PipeSize_B";
                if (pi_TblKind == 1)
                    tblNm = "M_PipeSize_B_up";
                // The length is passed through Utils.ConvertDecimalSeparator and inserted as text
                // into the SQL.
                string cnvrtActPLength = Inst_Draw.Module.Utils.ConvertDecimalSeparator(pd_ActPLength);

                // {4} is the table name chosen above. Sorting by HP Desc then ActPLength Desc puts
                // first the largest HP at or below pi_HP and, within it, the longest length at or
                // below pd_ActPLength. Example: HP 10 and length 35, with rows at lengths 20, 30
                // and 40, gives 30 first.
                strQR = " SELECT * FROM {4} WHERE Series = {0} And HP <= {1} And OutDR_Type = {2} And ActPLength <= {3} Order By HP Desc, ActPLength Desc";
                strQR = string.Format(strQR, new object[] { StringAdd(ps_Series), pi_HP, pi_OutDR_Type, cnvrtActPLength, tblNm});

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    // The fallback writes OutDR_Type = 0 straight into the SQL, so the
                    // placeholders shift: {2} is now the length and {3} the table name.
                    strQR = " SELECT * FROM {3} WHERE Series = {0} And HP <= {1} And OutDR_Type = 0 And ActPLength <= {2} Order By HP Desc, ActPLength Desc";
                    strQR = string.Format(strQR, new object[] { StringAdd(ps_Series), pi_HP, cnvrtActPLength, tblNm });
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_B" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Picks pipe sizes by total indoor model code as an upper bound. The value goes through
        /// Utils.RoundNumber with 1 and then ConvertDecimalSeparator before it is used. The type-0
        /// fallback follows the same pattern as Get_M_PipeSize_A.
        /// </summary>
        public DataTable Get_M_PipeSize_C(string ps_Series, Double pd_TtlINDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), pi_OutDR_Type);

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT * FROM M_PipeSize_C WHERE Series = {0} And TtlINDR_ModelCD <= {1} And OutDR_Type = {2} Order By TtlINDR_ModelCD Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_TtlINDR_ModelCD, 1)), 0);
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_C" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Indoor-side pipe size lookup with three tiers: the requested type, then OutDR_Type 0,
        /// then any type for the series. Every query also returns three columns of empty strings
        /// named SP_Model_F, SP_Model_G and SP_Model_X.
        /// </summary>
        public DataTable Get_M_PipeSize_D(string ps_Series, Double INDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);

                    // Reached only when the type-0 retry is also empty; the last query drops the
                    // OutDR_Type condition entirely.
                    if (executeSelectQuery(strQR, ref dtNew) == 0)
                    {
                        strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D WHERE Series = {0} And INDR_ModelCD <= {1} Order By INDR_ModelCD Desc";
                        strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)));
                        executeSelectQuery(strQR, ref dtNew);
                    }
                }
                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_D" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>get M_PipeSize_D_Hr(Heat recovery)</summary>
        public DataTable Get_M_PipeSize_D_Hr(string ps_Series, Double INDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Heat-recovery variant of Get_M_PipeSize_D that reads M_PipeSize_D_Hr. It has
                // only the type-0 fallback, not the third any-type query.
                strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_D" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Adds a Refg_Kind match to the indoor-side lookup, with Refg_Kind passed through
        /// StringAdd like the series.
        /// </summary>
        public DataTable Get_M_PipeSize_D_SN(string ps_Series, string ps_Refg_Kind, Double INDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string stmtTmp;
            string strQR;

            try
            {
                stmtTmp = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_D_SN WHERE Series = {0} And Refg_Kind = {1} And INDR_ModelCD <= {2} And OutDR_Type = {3} Order By INDR_ModelCD Desc";
                // stmtTmp keeps the unformatted template, so the fallback can format it again with
                // type 0 in the fourth slot.
                strQR = string.Format(stmtTmp, new object[] { StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type });

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = string.Format(stmtTmp, new object[] { StringAdd(ps_Series), StringAdd(ps_Refg_Kind), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0 });
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_D_SN" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>get M_PipeSize_E_Hr(Heat recovery)</summary>
        public DataTable Get_M_PipeSize_E_Hr(string ps_Series, Double INDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // This table's extra empty columns are named SP3_Model_F, SP3_Model_G and
                // SP3_Model_X, not SP_Model_*.
                strQR = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X FROM M_PipeSize_E_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT *, '' As SP3_Model_F, '' As SP3_Model_G, '' As SP3_Model_X FROM M_PipeSize_E_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_F_Hr" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>get M_PipeSize_F_Hr(Heat recovery)</summary>
        public DataTable Get_M_PipeSize_F_Hr(string ps_Series, Double INDR_ModelCD, Int32 pi_OutDR_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Same shape as Get_M_PipeSize_D_Hr but reads M_PipeSize_F_Hr, with the single
                // type-0 fallback.
                strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_F_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), pi_OutDR_Type);

                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = " SELECT *, '' As SP_Model_F, '' As SP_Model_G, '' As SP_Model_X FROM M_PipeSize_F_Hr WHERE Series = {0} And INDR_ModelCD <= {1} And OutDR_Type = {2} Order By INDR_ModelCD Desc";
                    strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), 0);
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_PipeSize_F_Hr" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Converts a pipe diameter between units through M_PipeDiaUnit. pi_Kind 1 matches
        /// PPDia_inch and returns PPDia_mm; any other value matches PPDia_mm and returns
        /// PPDia_inch. The diameter is passed through StringAdd. No match or an exception gives an
        /// empty string.
        /// </summary>
        public string ChangePipeDiaUnit(Int32 pi_Kind, string ps_PPDia)
        {
            string ret = "";
            DataTable dt = null;
            string strQR;

            try
            {
                strQR = " SELECT * FROM M_PipeDiaUnit";

                if (pi_Kind == 1)
                {
                    strQR = strQR + " WHERE PPDia_inch = {0}";
                }
                else
                {
                    strQR = strQR + " WHERE PPDia_mm = {0}";
                }

                strQR = string.Format(strQR, StringAdd(ps_PPDia));
                executeSelectQuery(strQR, ref dt);

                // When several rows match, the first one supplies the converted value.
                if (dt.Rows.Count > 0)
                {
                    if (pi_Kind == 1)
                    {
                        ret = dt.Rows[0]["PPDia_mm"].ToString();
                    }
                    else
                    {
                        ret = dt.Rows[0]["PPDia_inch"].ToString();
                    }
                }

                releaseDataTable(ref dt);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "ChangePipeDiaUnit : " + e.Message.ToString());
            }

            return ret;
        }

        #endregion Get_M_PipeSize_A(Outdr Select), Get_M_PipeSize_B(Outdr Select), Get_M_PipeSize_C(Outdr Select), Get_M_PipeSize_D(Outdr Select)

        #region Get_M_Header(Outdr Select)

        /// <summary>
        /// Header lookup by series, header kind and indoor model code, rounded as in the pipe-size
        /// readers, with no fallback query. The comparison is strictly less than, not the &lt;=
        /// used for pipe sizes. Example: with rows at 10, 20 and 30 and an input of 20, the first
        /// row returned is 10.
        /// </summary>
        public DataTable Get_M_Header(string ps_Series, Double INDR_ModelCD, Int32 HdrInfo)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT * FROM M_Header WHERE Series = {0} And INDR_ModelCD < {1} And HdrInfo = {2} Order By INDR_ModelCD Desc";
                strQR = string.Format(strQR, StringAdd(ps_Series), Utils.ConvertDecimalSeparator(Utils.RoundNumber(INDR_ModelCD, 1)), HdrInfo);

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_Header" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_M_Header(Outdr Select)

    }
}

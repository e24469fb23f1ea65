/*
 * Reads series, controller, controller-spec and brand-control master data from the MDB database as
 * DataTables. Each method builds a SELECT with string.Format and passes it to executeSelectQuery,
 * which fills a temporary table. The method then returns a Copy of that table and hands the
 * temporary one to releaseDataTable. Series text goes through StringAdd before it is inserted,
 * while numeric IDs are formatted directly. Any exception is logged through SubMessageOut with the
 * method name, and the method returns whatever dt holds, which is null if the failure came before
 * the copy.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using MDB = Inst_Draw.Module.MDB;

namespace Inst_Draw
{
    /// <summary>MDB Access</summary>
    public partial class MDB_Access
    {
        #region Get_M_Series

        /// <summary>Get Series name</summary>
        /// <returns>DataTable</returns>
        public DataTable Get_M_Series()
        {
            // Stays null unless the copy below succeeds, so a caller gets null when the query or
            // the copy throws.
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // Only Outdr_Type 0 rows are returned, ordered by DispOrder; Get_All_Series drops
                // this filter.
                strQR = "SELECT * FROM M_Series Where Outdr_Type = 0 Order By DispOrder";

                executeSelectQuery(strQR, ref dtNew);
                // The caller gets a copy so that the temporary table filled by executeSelectQuery
                // can be released on the next line.
                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);

                // Only the two Get_M_Series overloads rename their result to M_Series; the other
                // readers in this file leave the copied table's name as it comes back.
                dt.TableName = "M_Series";
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_Series" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Looks up one series for a given outdoor type and falls back to the type-0 row. Example:
        /// series X with type 2 and no matching row runs a second query with Outdr_Type = 0.
        /// ps_Outdr_Type is inserted as-is, without StringAdd.
        /// </summary>
        public DataTable Get_M_Series(string ps_Series, string ps_Outdr_Type)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                strQR = string.Format(strQR, StringAdd(ps_Series), ps_Outdr_Type);

                // The return value of executeSelectQuery is used as the row count, and zero
                // triggers the fallback. The second call takes dtNew by ref again, so its result
                // replaces the empty one.
                if (executeSelectQuery(strQR, ref dtNew) == 0)
                {
                    strQR = "SELECT * FROM M_Series Where Series = {0} And Outdr_Type = {1}";
                    strQR = string.Format(strQR, StringAdd(ps_Series), "0");
                    executeSelectQuery(strQR, ref dtNew);
                }

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);

                dt.TableName = "M_Series";
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_Series" + ": " + e.Message.ToString());
            }

            return dt;
        }
        /// <summary>Get Series name LENGUAGE</summary>
        /// <returns>DataTable</returns>
        public DataTable Get_M_Series_Name()
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // The LEFT JOIN keeps series that have no M_Language entry; their Message column
                // is null.
                strQR = "SELECT M_Series.*, M_Language.Message FROM M_Series LEFT JOIN M_Language ON M_Series.MsgNo = M_Language.Msg_No Where Outdr_Type = 0 Order By M_Series.DispOrder";

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_Series_Name" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>Get Series name Only</summary>
        /// <returns>DataTable</returns>
        public DataTable Get_All_Series()
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // There is no Outdr_Type filter, so rows for every outdoor type are returned.
                strQR = "SELECT * FROM M_Series Order By DispOrder";

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_All_Series" + ": " + e.Message.ToString());
            }

            return dt;
        }
        #endregion Get_M_Series

        #region Get_ControllerMS

        /// <summary> Get_ControllerMS </summary>
        public DataTable Get_ControllerMS(string ps_Series)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // An empty series string lists the controllers of all series. In either branch
                // only rows with DispOrder above 0 come back, and the INNER JOIN drops controllers
                // that have no M_Language message.
                if (ps_Series == "")
                {
                    strQR = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No Where DispOrder > 0 Order By DispOrder";
                }
                else
                {
                    strQR = " SELECT M_Controller.*, M_Language.Message FROM M_Controller INNER JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No WHERE Series = {0} And DispOrder > 0 Order By DispOrder";
                    strQR = string.Format(strQR, StringAdd(ps_Series));
                }

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_ControllerMS" + ": " + e.Message.ToString());
            }

            return dt;
        }

        /// <summary>
        /// Fetches one controller by CntrllrID, restricted to a series only when ps_Series is not
        /// empty. M_Language is joined twice: Message1 comes from Msg_No and Message2 from
        /// btnMsg_No. Both joins are LEFT, so a missing text leaves a null column and the row is
        /// kept.
        /// </summary>
        public DataTable Get_ControllerMS(string ps_Series, Int32 pi_CntrllrID)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                if (ps_Series == "")
                {
                    strQR = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2 FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No)  LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No WHERE CntrllrID = {0}";
                    strQR = string.Format(strQR, pi_CntrllrID);
                }
                else
                {
                    strQR = " SELECT M_Controller.*, M_Language.Message As Message1, M_Language_1.Message As Message2 FROM (M_Controller LEFT JOIN M_Language ON M_Controller.Msg_No = M_Language.Msg_No)  LEFT JOIN M_Language AS M_Language_1 ON M_Controller.btnMsg_No = M_Language_1.Msg_No WHERE Series = {0} And CntrllrID = {1}";
                    strQR = string.Format(strQR, StringAdd(ps_Series), pi_CntrllrID);
                }
                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_ControllerMS" + ": " + e.Message.ToString());
            }

            return dt;
        }
        #endregion Get_ControllerMS

        #region Get_Controller_Spec

        /// <summary>
        /// Returns only the Message texts of a controller's spec lines for one series, in the spec
        /// table's DispOrder. Note the format order: {0} is the controller ID and {1} is the
        /// series. The INNER JOIN leaves out spec lines with no M_Language row.
        /// </summary>
        public DataTable Get_Controller_Spec(string ps_Series, Int32 pi_CntrllrID)
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                strQR = " SELECT M_Language.Message FROM M_Controller_Spec INNER JOIN M_Language ON M_Controller_Spec.Msg_No = M_Language.Msg_No WHERE M_Controller_Spec.CntrllrID = {0} And M_Controller_Spec.Series = {1} ORDER BY M_Controller_Spec.DispOrder";
                strQR = string.Format(strQR, pi_CntrllrID, StringAdd(ps_Series));

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_Controller_Spec" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_Controller_Spec

        #region Get_M_BrandControl

        /// <summary>Get manufacturer name,id</summary>
        /// <returns>Brand,Msg_No</returns>
        public DataTable Get_M_BrandControl()
        {
            DataTable dt = null;
            DataTable dtNew = null;
            string strQR;

            try
            {
                // The whole table is read with no filter or ordering.
                strQR = " SELECT * FROM M_BrandControl";

                executeSelectQuery(strQR, ref dtNew);

                dt = dtNew.Copy();
                releaseDataTable(ref dtNew);
            }
            catch (System.Exception e)
            {
                SubMessageOut((int)MDB.clsLogKind.LOG_KIND_ERR, "Get_M_BrandControl" + ": " + e.Message.ToString());
            }

            return dt;
        }

        #endregion Get_M_BrandControl
    }
}

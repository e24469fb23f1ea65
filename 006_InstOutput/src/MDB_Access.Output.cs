using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inst_Output
{
    /// <summary>
    /// More of the output program's MDB_Access: the reads and deletes its drawing, recalculation and
    /// output code call. Values go to the SQL as ?
    /// parameters (through NewVRF's MDB_Access selectRows / executeQuery); an empty Series or index argument puts no
    /// condition on that column. Each returns an empty table (or -1) after logging a failure.
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>
        /// Reads ps_Table, narrowed by each column whose value is not "" and sorted by ps_Order
        /// (when not ""), as a table named after ps_Table.
        /// </summary>
        private DataTable selectTable(string ps_Table, string ps_Order, string[] ps_Columns, params object[] po_Values)
        {
            DataTable rdt = new DataTable(ps_Table);
            string s_SQL = "SELECT * FROM " + ps_Table;
            List<object> lo_Values = new List<object>();

            try
            {
                for (int i = 0; i < ps_Columns.Length && i < po_Values.Length; i++)
                {
                    if (po_Values[i] == null || po_Values[i].ToString() == "")
                    {
                        continue;
                    }
                    s_SQL += (lo_Values.Count == 0 ? " WHERE " : " And ") + ps_Columns[i] + " = ?";
                    lo_Values.Add(po_Values[i]);
                }
                if (ps_Order != null && ps_Order != "")
                {
                    s_SQL += " ORDER BY " + ps_Order;
                }

                rdt = selectRows(s_SQL, ps_Table, lo_Values.ToArray());
            }
            catch (Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "selectTable(" + ps_Table + "): " + exp.Message.ToString());
            }
            return rdt;
        }

        /// <summary>ps_Table の全件を ps_Order 順で取得</summary>
        public DataTable SEL_InstTable_ByParam(string ps_Table, string ps_Order)
        {
            return selectTable(ps_Table, ps_Order, new string[0]);
        }

        /// <summary>
        /// Replaces the rows of the table pdt is named after by the rows of pdt (its columns by
        /// name, those the table stores: D_SA_Info's CntrllrNos is not); an empty pdt empties the table.
        /// </summary>
        public int DEL_INS_D_VRF_Table(DataTable pdt)
        {
            int li_Ret = executeQuery("DELETE FROM " + pdt.TableName);
            List<string> ls_Stored = new List<string>();
            foreach (DataRow lRow in selectRows("PRAGMA table_info(" + pdt.TableName + ")", pdt.TableName).Rows)
            {
                ls_Stored.Add(lRow["name"].ToString());
            }
            List<DataColumn> lCols = pdt.Columns.Cast<DataColumn>().Where(c => ls_Stored.Contains(c.ColumnName)).ToList();
            List<string> ls_Cols = lCols.ConvertAll(c => "[" + c.ColumnName + "]");
            string s_SQL = "INSERT INTO " + pdt.TableName + " (" + string.Join(", ", ls_Cols) + ") VALUES ("
                + string.Join(", ", ls_Cols.ConvertAll(c => "?")) + ")";
            foreach (DataRow lRow in pdt.Rows)
            {
                if (executeQuery(s_SQL, lCols.ConvertAll(c => lRow[c]).ToArray()) < 0) li_Ret = -1;
            }
            return li_Ret;
        }

        public DataTable Get_D_Outdoor()
        {
            return selectTable("D_Outdoor", "Series, Outdr_Index", new string[0]);
        }

        public DataTable Get_D_Indoor()
        {
            return selectTable("D_Indoor", "Series, Outdr_Index, CnectOrder", new string[0]);
        }

        /// <summary>D_Indoor の全件削除 (Room_MultiSet_Form writes the units anew).</summary>
        public int Delete_D_Indoor()
        {
            return executeQuery("DELETE FROM D_Indoor");
        }

        /// <summary>D_Outdoor の全件削除</summary>
        public int Delete_D_Outdoor()
        {
            return executeQuery("DELETE FROM D_Outdoor");
        }

        /// <summary>VRF の参照値 (RefNo, RefValue)</summary>
        public DataTable SEL_D_VRF_Reference()
        {
            return selectTable("D_VRF_Reference", "RefNo", new string[0]);
        }

        /// <summary>VRF システム (VRF_Index, Series, ...) of ps_Series, all series for "".</summary>
        public DataTable get_VRF_SystemData(string ps_Series)
        {
            return selectTable("D_VRF_System", "Series, VRF_Index", new[] { "Series" }, ps_Series);
        }

        /// <summary>VRF ノード (VRF_Index, Series, Node_Index, Outdr_Index, ...) of ps_Series.</summary>
        public DataTable get_VRF_NodeData(string ps_Series)
        {
            return selectTable("D_VRF_Node", "Series, VRF_Index, Node_Index", new[] { "Series" }, ps_Series);
        }

        public DataTable Get_D_VRF_Address()
        {
            return selectTable("D_VRF_Address", "", new string[0]);
        }

        /// <summary>
        /// Options excluded from the VRF network of ps_Series (Optn_ID), narrowed to one option
        /// when ps_Optn_ID is given.
        /// </summary>
        public DataTable D_VRF_Excluded(string ps_Series, string ps_Optn_ID = "")
        {
            return selectTable("D_VRF_Excluded", "", new[] { "Series", "Optn_ID" }, ps_Series, ps_Optn_ID);
        }

        /// <summary>ネットワーク (D_Network) of one network index.</summary>
        public DataTable Get_Network(string ps_Series, string ps_NetW_Index)
        {
            return selectTable("D_Network", "NetW_Index", new[] { "Series", "NetW_Index" }, ps_Series, ps_NetW_Index);
        }

        /// <summary>The network (NetW_Index) whose detail connects the controller ps_ControllerX.</summary>
        public DataTable Get_NetworkIndex(string ps_Series, string ps_ControllerID, string ps_ControllerX)
        {
            return selectTable("D_NetworkDetail", "NetW_Index", new[] { "Series", "InOutDr_Index" }, ps_Series, ps_ControllerX);
        }

        /// <summary>The ML outdoor model's specification (M_Outdoor_Mlt).</summary>
        public DataTable Get_OutdoorMlt_Spec(int pi_OutDR_Model)
        {
            return selectTable("M_Outdoor_Mlt", "", new[] { "OutDR_Model" }, pi_OutDR_Model);
        }

        /// <summary>The picture file of the ML outdoor model ("" if it has none).</summary>
        public string Get_OutdoorMlt_Pict_FileName(string ps_OutDR_Model)
        {
            DataTable dt = selectTable("M_Outdoor_Mlt", "", new[] { "OutDR_Model" }, ps_OutDR_Model);
            return dt.Rows.Count > 0 ? dt.Rows[0]["Pict_FileName"].ToString() : "";
        }

        /// <summary>The capacity code (ModelCD) of the indoor model, 0 if it has none.</summary>
        public double Get_IndoorMlt_ModelCD(string ps_INDR_Model)
        {
            DataTable dt = selectTable("M_Indoor", "", new[] { "INDR_Model" }, ps_INDR_Model);
            return dt.Rows.Count > 0 ? ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["ModelCD"].ToString()) : 0;
        }

        /// <summary>The SN indoor connection terminals (y1y2y3, LN, param1) of the outdoor type.</summary>
        public DataTable Get_M_Indr_Connect_SN(string ps_Series, string ps_Outdr_Type)
        {
            return selectTable("M_Indr_Connect_SN", "Select_Order", new[] { "Series", "OutDR_Type" }, ps_Series, ps_Outdr_Type);
        }

        /// <summary>リモコン種別の一覧 (M_RCType in display order)</summary>
        public DataTable Get_RCTypeNameList()
        {
            return selectTable("M_RCType", "DispOrder", new string[0]);
        }

        /// <summary>The indoor units of one type under one outdoor unit.</summary>
        public DataTable get_D_Indoor_Type(string ps_Series, string ps_Outdr_Index, string ps_INDR_Type)
        {
            return selectTable("D_Indoor", "CnectOrder", new[] { "Series", "Outdr_Index", "INDR_Type" }, ps_Series, ps_Outdr_Index, ps_INDR_Type);
        }

        /// <summary>Signal amplifier settings (D_SA_Info) of ps_Series.</summary>
        public DataTable get_D_SA_InfoData(string ps_Series)
        {
            return selectTable("D_SA_Info", "VRF_Index, SA_Segment", new[] { "Series" }, ps_Series);
        }

        /// <summary>
        /// The indoor units of ps_Series with their outdoor unit (Series, Outdr_Index, INDR_Index,
        /// ...). pb_FutureFlg false leaves the future units out; ps_Sql_option is a further
        /// condition of the caller's own, "" for none.
        /// </summary>
        public DataTable get_IndoorMlt_Data(string ps_Series, bool pb_FutureFlg, string ps_Sql_option)
        {
            DataTable rdt = new DataTable("D_Indoor");
            try
            {
                string s_SQL = "SELECT * FROM D_Indoor WHERE Series = ?";
                if (!pb_FutureFlg)
                {
                    s_SQL += " And FutureFlag = 0";
                }
                if (ps_Sql_option != "")
                {
                    s_SQL += " And " + ps_Sql_option;
                }
                s_SQL += " ORDER BY Outdr_Index, CnectOrder";
                rdt = selectRows(s_SQL, "D_Indoor", ps_Series);
            }
            catch (Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "get_IndoorMlt_Data: " + exp.Message.ToString());
            }
            return rdt;
        }

        /// <summary>The option icon (Abbreviation, ...) of one icon number.</summary>
        public DataTable get_M_Option_Icon(string ps_Icon_No)
        {
            return selectTable("M_Option_Icon", "", new[] { "Icon_No" }, ps_Icon_No);
        }

        /// <summary>
        /// The drawing images (Image_File) of a controller for a unit: by series, controller,
        /// unit type, model and heat recovery flag ("0" where the caller does not narrow).
        /// </summary>
        public DataTable get_M_SW_Image(string ps_Series, string ps_ControllerID, string ps_Type, string ps_Model, string ps_HrFlag)
        {
            return selectTable("M_SW_Image", "", new[] { "Series", "ControllerID", "Unit_Type", "Unit_Model", "HrFlag" },
                ps_Series, ps_ControllerID, ps_Type, ps_Model, ps_HrFlag);
        }

        /// <summary>
        /// The controllers of a VRF system placed at one unit (ControllerX, Level2Index,
        /// Level3Index, ...): by series, VRF, outdoor unit, unit index and controller.
        /// </summary>
        public DataTable get_M_VRF_Controller(string ps_Series, string ps_VRF_Index, string ps_Outdr_Index, string ps_Index, string ps_ControllerID)
        {
            return selectTable("M_VRF_Controller", "ControllerNo",
                new[] { "Series", "VRF_Index", "OutdoorIndex", "Level3Index", "ControllerID" },
                ps_Series, ps_VRF_Index, ps_Outdr_Index, ps_Index, ps_ControllerID);
        }

        /// <summary>The network converters of one VRF system.</summary>
        public DataTable get_NetConv_VRF_Controller(string ps_VRF_Index, string ps_NetConv_Index, string ps_Series)
        {
            return selectTable("D_NetConv_VRF", "Connect_Index", new[] { "VRF_Index", "NetConv_Index", "Series" }, ps_VRF_Index, ps_NetConv_Index, ps_Series);
        }

        /// <summary>オプション (M_Option) of one option ID.</summary>
        public DataTable get_OptionData(int pi_Optn_ID)
        {
            return selectTable("M_Option", "", new[] { "Optn_ID" }, pi_Optn_ID);
        }

        /// <summary>The controllers of ps_Series (Q_VRF_Controller), of one outdoor unit when given.</summary>
        public DataTable get_Q_VRF_Controller(string ps_Series, string ps_Outdr_Index)
        {
            return selectTable("Q_VRF_Controller", "VRF_Index, ControllerNo", new[] { "Series", "OutdoorIndex" }, ps_Series, ps_Outdr_Index);
        }

        /// <summary>The controller kinds (ControllerID) in use, of one outdoor unit when given.</summary>
        public DataTable get_Q_VRF_Controller_ControllerID(string ps_Series, string ps_Outdr_Index)
        {
            DataTable dt = get_Q_VRF_Controller(ps_Series, ps_Outdr_Index);
            return new DataView(dt).ToTable(true, "ControllerID");
        }

        /// <summary>The T_DXF records of one item kind of an outdoor unit's drawing.</summary>
        public DataTable get_T_DXF_Item(string ps_Outdr_Index, string ps_Series, int pi_DXFKind, int pi_ItemKind)
        {
            return selectTable("T_DXF", "SeqNo", new[] { "Outdr_Index", "Series", "DXFKind", "ItemKind" },
                ps_Outdr_Index, ps_Series, pi_DXFKind, pi_ItemKind);
        }

        /// <summary>
        /// Adds one drawing item to T_DXF as the output program's drawing records it: four points
        /// and four data strings, no parameters (Param1..4 are 0).
        /// </summary>
        public int Ins_T_DXF(string ps_Outdr_Index, string ps_Series, int pi_DXFKind, long pi_SeqNo, int pi_ItemKind,
                             double[] pd_PosX, double[] pd_PosY, string[] ps_Data)
        {
            return Ins_T_DXF(ps_Outdr_Index, ps_Series, pi_DXFKind, pi_SeqNo, pi_ItemKind, pd_PosX, pd_PosY, ps_Data, new int[4]);
        }

        /// <summary>
        /// ML の追加冷媒量 of the general combination (CombinationNo 0, the rows the suite's
        /// calculation falls back on when a system has no combination of its own).
        /// </summary>
        public double Calc_additionalRefrigerant_ML(string ps_Series, string ps_OutDR_Type, string ps_OutDR_Model, string ps_Refrigerant, double p_Plength)
        {
            return Calc_additionalRefrigerant_ML(ps_Series, ps_OutDR_Type, ps_OutDR_Model, ps_Refrigerant, p_Plength, 0);
        }

        /// <summary>T_DXF の全件削除 (every drawing kind, before the drawings are made anew).</summary>
        public int Delete_T_DXF()
        {
            return executeQuery("DELETE FROM T_DXF");
        }

        /// <summary>
        /// The outdoor units (Outdr_Index, Series) that have T_DXF records of one drawing kind in
        /// ps_Series, narrowed to one outdoor unit when ps_Outdr_Index is given.
        /// </summary>
        public DataTable get_T_DXFGroup(int pi_DXFKind, string ps_Series, string ps_Outdr_Index)
        {
            DataTable dt = selectTable("T_DXF", "Outdr_Index, Series", new[] { "DXFKind", "Series", "Outdr_Index" }, pi_DXFKind, ps_Series, ps_Outdr_Index);
            return new DataView(dt).ToTable(true, "Outdr_Index", "Series");
        }

        /// <summary>
        /// The indoor units of the outdoor unit that carry the PSK option (option 100 of the
        /// drawing), as parallel lists of outdoor index, indoor index and indoor name.
        /// </summary>
        public void Get_PskInfo_DB(string ps_Series, string ps_Outdr_Index, out List<int> po_outdoor_Index, out List<int> po_indoor_Index, out List<string> po_indoor_Name)
        {
            po_outdoor_Index = new List<int>();
            po_indoor_Index = new List<int>();
            po_indoor_Name = new List<string>();

            DataTable dt = null;
            try
            {
                string s_SQL = "SELECT D_Indoor.Outdr_Index, D_Indoor.INDR_Index, D_Indoor.INDR_UName FROM D_Indoor INNER JOIN D_IndrOption"
                    + " ON D_Indoor.Series = D_IndrOption.Series And D_Indoor.INDR_Index = D_IndrOption.INDR_Index"
                    + " WHERE D_Indoor.Series = ? And D_IndrOption.Optn_ID = ?";
                List<object> lo_Values = new List<object> { ps_Series, 100 };
                if (ps_Outdr_Index != "")
                {
                    s_SQL += " And D_Indoor.Outdr_Index = ?";
                    lo_Values.Add(ps_Outdr_Index);
                }
                dt = selectRows(s_SQL + " ORDER BY D_Indoor.Outdr_Index, D_Indoor.CnectOrder", "D_Indoor", lo_Values.ToArray());
                for (int i = 0; dt != null && i < dt.Rows.Count; i++)
                {
                    po_outdoor_Index.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["Outdr_Index"].ToString()));
                    po_indoor_Index.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["INDR_Index"].ToString()));
                    po_indoor_Name.Add(dt.Rows[i]["INDR_UName"].ToString());
                }
                releaseDataTable(ref dt);
            }
            catch (Exception exp)
            {
                SubMessageOut((int)enmMsgKind.MK_Err, "Get_PskInfo_DB: " + exp.Message.ToString());
            }
        }

        /// <summary>
        /// Log記録: appends logMessage (after the date and time when isAppendDateTime) to path, or
        /// to Inst_Output.log beside the program when path is null.
        /// </summary>
        public static void WriteToLogFile(string logMessage, string path, bool isAppendDateTime)
        {
            if (string.IsNullOrEmpty(path))
            {
                path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Inst_Output.log");
            }
            if (isAppendDateTime)
            {
                logMessage = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.f") + "\t" + logMessage;
            }
            try
            {
                System.IO.File.AppendAllText(path, logMessage + Environment.NewLine);
            }
            catch (Exception)
            {
                // the log is the last resort of the error handler; a failed write is dropped
            }
        }
    }
}

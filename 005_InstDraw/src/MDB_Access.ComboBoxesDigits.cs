/*
 * Builds data sources for combo boxes and looks up values from the master tables, as part of the
 * partial class MDB_Access. Each method formats SQL text with string.Format and runs it through
 * executeSelectQuery. The combo box builders then turn the rows into ValueMember/DisplayMember
 * pairs and pass them to ConbBoxData. The lookup methods either copy the result table or read its
 * first row, then call releaseDataTable. Display text comes from joined M_Language messages,
 * Get_Language numbers, UnitLabel text and UnitConversion. Each method keeps its query work in a
 * try block and reports failures through SubMessageOut with code 1.
 */
using enm_Brand = NewVRF.enm_Brand;
using enm_Preference = NewVRF.enm_Preference;
using ClsSTC_GLB = Inst_Draw.Module.ClsSTC_GLB;
using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
using UnitConversion = NewVRF.Modure.UnitConversion;
using UnitLabel = NewVRF.CustomTool.UnitLabel;
using enm_Temperature = NewVRF.enm_Temperature;
namespace Inst_Draw
{
    using Inst_Draw.Module;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class MDB_Access
    {
        /// <summary>
        /// Fills cmb with one entry per M_CultureInfo row whose DispOrder is zero or more, in
        /// DispOrder order. The value is the LCID and the text is the currency symbol from
        /// CommonModule.get_CurrencySymbol. With pb_Add false, the row whose LCID is -1 is dropped;
        /// with true, it stays with empty text.
        /// </summary>
        public void Make_CurrencyCombBox(ComboBox cmb, bool pb_Add)
        {
            CommonModule module = new CommonModule();
            DataTable pdt_Source = null;
            string selectSQL = "";
            try
            {
                string currencySymbol;
                // DisplayMember starts as an empty literal column so the loop below can write a
                // symbol into each row before binding.
                selectSQL = "SELECT LCID As ValueMember, '' As DisplayMember FROM M_CultureInfo Where DispOrder >= 0 ORDER BY DispOrder";
                if (executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    for (int i = 0; i < pdt_Source.Rows.Count; i++)
                    {
                        int lcid = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[i]["ValueMember"].ToString());
                        currencySymbol = "";
                        // An LCID of -1 never reaches get_CurrencySymbol, so its row keeps empty
                        // text.
                        if (lcid != -1)
                        {
                            currencySymbol = module.get_CurrencySymbol(lcid);
                        }
                        pdt_Source.Rows[i]["DisplayMember"] = currencySymbol;
                    }
                    if (!pb_Add)
                    {
                        // Rows.Find only works on a keyed table, so ValueMember becomes the
                        // primary key first. If two rows shared an LCID, setting the key would
                        // throw, the catch would run and cmb would not be bound.
                        pdt_Source.PrimaryKey = new DataColumn[] { pdt_Source.Columns["ValueMember"] };
                        // Only the row keyed -1 is looked up. When there is no such row, nothing
                        // is removed.
                        DataRow row = pdt_Source.Rows.Find(-1);
                        if (row != null)
                        {
                            pdt_Source.Rows.Remove(row);
                        }
                    }
                    // Binding comes last, after the symbols are filled and the -1 row is handled.
                    this.ConbBoxData(cmb, pdt_Source);
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_RCCombBox: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Lists materials whose Est_Enable is positive, ordered by Material_Kind. Returns the
        /// table given to cmb, so callers can read the Item, Type and Est_Enable columns behind
        /// each entry. The return is whatever executeSelectQuery left in pdt_Source, including when
        /// its count was not positive.
        /// </summary>
        public DataTable Make_MaterialCombBox(ComboBox cmb, bool pb_add)
        {
            CommonModule module = new CommonModule();
            DataTable pdt_Source = null;
            string selectSQL = "";
            try
            {
                // Both joins to M_Language are LEFT joins, so a material with no message still
                // appears, with a null Item or Type.
                selectSQL = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, Est_Enable, M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.Msg_No = M_Language_1.Msg_No Where Est_Enable > 0 Order By M_MaterialList.Material_Kind";
                if (executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    for (int i = 0; i < pdt_Source.Rows.Count; i++)
                    {
                        int materialKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[i]["ValueMember"].ToString());
                        // Kinds 6 to 8 show the item with its type in brackets: Item "Pipe" and
                        // Type "Copper" give "Pipe (Copper)". Every other kind shows the item
                        // alone. A null Type becomes empty text here, which gives "Pipe ()".
                        if ((materialKind >= 6) && (materialKind <= 8))
                        {
                            pdt_Source.Rows[i]["DisplayMember"] = pdt_Source.Rows[i]["Item"].ToString() + " (" + pdt_Source.Rows[i]["Type"].ToString() + ")";
                        }
                        else
                        {
                            // The raw Item value is stored, so a null message stays null instead
                            // of turning into empty text.
                            pdt_Source.Rows[i]["DisplayMember"] = pdt_Source.Rows[i]["Item"];
                        }
                    }
                    // pb_add wraps the list: value 0 with message 720 goes first, and value 100
                    // with message 433 goes after all material rows.
                    if (pb_add)
                    {
                        DataRow row = pdt_Source.NewRow();
                        row["ValueMember"] = 0;
                        row["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(720);
                        pdt_Source.Rows.InsertAt(row, 0);
                        row = pdt_Source.NewRow();
                        row["ValueMember"] = 100;
                        row["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(433);
                        pdt_Source.Rows.Add(row);
                    }
                    this.ConbBoxData(cmb, pdt_Source);
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_MaterialCombBox: " + exception.Message.ToString());
            }
            // This also runs after the catch, so a failure partway through returns the partly
            // filled table.
            return pdt_Source;
        }

        /// <summary>
        /// Lists only the material kinds named in ps_Para, in Material_Kind order, with the same
        /// text rule as the other overload. It always puts a value-0 entry with message 720 at the
        /// top. Unlike the other overload, it adds no value-100 entry and returns nothing.
        /// </summary>
        public void Make_MaterialCombBox(ComboBox cmb, string[] ps_Para)
        {
            CommonModule module = new CommonModule();
            DataTable pdt_Source = null;
            string selectSQL = "";
            try
            {
                string kindList = "";
                // Each entry goes through Cnvrt_int before joining, so the IN list holds integer
                // text only. For example, {"3", "7"} becomes "3,7" and the condition reads In (
                // 3,7 ).
                for (int i = 0; i < ps_Para.Length; i++)
                {
                    if (i == 0)
                    {
                        kindList = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Para[0]).ToString();
                    }
                    else
                    {
                        kindList = kindList + "," + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Para[i]).ToString();
                    }
                }
                // An empty ps_Para leaves kindList empty, which produces "In (  )". The resulting
                // error goes to the catch, and the combo box is not bound.
                selectSQL = "SELECT M_MaterialList.Material_Kind As ValueMember, '' As DisplayMember, M_Language.Message As Item, M_Language_1.Message As Type FROM (M_MaterialList LEFT JOIN M_Language ON M_MaterialList.ItemMsg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_MaterialList.Msg_No = M_Language_1.Msg_No Where Material_Kind In ( {0} ) Order By M_MaterialList.Material_Kind";
                selectSQL = string.Format(selectSQL, kindList);
                if (executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    for (int j = 0; j < pdt_Source.Rows.Count; j++)
                    {
                        int materialKind = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[j]["ValueMember"].ToString());
                        // Kinds 6 to 8 get "Item (Type)" text and the rest get the bare item, as
                        // in the other overload.
                        if ((materialKind >= 6) && (materialKind <= 8))
                        {
                            pdt_Source.Rows[j]["DisplayMember"] = pdt_Source.Rows[j]["Item"].ToString() + " (" + pdt_Source.Rows[j]["Type"].ToString() + ")";
                        }
                        else
                        {
                            pdt_Source.Rows[j]["DisplayMember"] = pdt_Source.Rows[j]["Item"];
                        }
                    }
                    // The value-0 row is added only after a positive count, so an IN list that
                    // matches nothing leaves cmb unbound.
                    DataRow row = pdt_Source.NewRow();
                    row["ValueMember"] = 0;
                    row["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(720);
                    pdt_Source.Rows.InsertAt(row, 0);
                    this.ConbBoxData(cmb, pdt_Source);
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_MaterialCombBox: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Builds the outdoor unit list from D_Outdoor and keeps only rows whose series passes
        /// eachButtonEnable. Returns the filtered table given to cmb, or null if the query count
        /// was not positive or the filter table was never made.
        /// </summary>
        public DataTable Make_OutrRefgCombBox(ComboBox cmb)
        {
            DataAccess_Class dataAccess = new DataAccess_Class();
            CommonModule module = new CommonModule();
            DataTable table = null;
            DataTable table2 = null;
            string selectSQL = "";
            try
            {
                // MDB_Kind, ValueMember and DisplayMember start as placeholder literal columns and
                // are filled per row below.
                selectSQL = "SELECT Series, Outdr_Index, Outdr_UName, 0 As MDB_Kind, '' As ValueMember, '' As DisplayMember FROM D_Outdoor";
                if (executeSelectQuery(selectSQL, ref table) > 0)
                {
                    int rowIndex;
                    for (rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                    {
                        // The text is the series and the unit name, separated by two spaces.
                        table.Rows[rowIndex]["DisplayMember"] = table.Rows[rowIndex]["Series"].ToString() + "  " + table.Rows[rowIndex]["Outdr_UName"].ToString();
                        // The value is a fixed-width key: the series padded right with spaces to
                        // five characters, then the index padded left with zeros to five digits.
                        // Series "AB" with index 12 gives "AB   00012". Longer parts are not cut,
                        // so the width holds only for short values.
                        table.Rows[rowIndex]["ValueMember"] = table.Rows[rowIndex]["Series"].ToString().PadRight(5, ' ') + table.Rows[rowIndex]["Outdr_Index"].ToString().PadLeft(5, '0');
                        table.Rows[rowIndex]["MDB_Kind"] = Utils.Get_MDBKindOfSeries(table.Rows[rowIndex]["Series"].ToString());
                    }
                    // Clone copies only the columns, so table2 starts empty and receives just the
                    // rows that pass the check.
                    table2 = table.Clone();
                    // Select with a null filter takes every row, sorted by MDB_Kind, then Series,
                    // then Outdr_Index. This sets the order shown in cmb.
                    foreach (DataRow row in table.Select(null, "MDB_Kind, Series, Outdr_Index"))
                    {
                        // Enum.Parse throws when Series is not an enm_Series name or number. The
                        // catch then leaves cmb unbound, and the partly filled table2 is returned.
                        int seriesNo = (int)Enum.Parse(typeof(enm_Series), row["Series"].ToString());
                        if (dataAccess.eachButtonEnable(seriesNo + 1))
                        {
                            table2.ImportRow(row);
                        }
                    }
                    this.ConbBoxData(cmb, table2);
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_MaterialCombBox: " + exception.Message.ToString());
            }
            return table2;
        }

        /// <summary>
        /// Lists indoor air temperature choices for the HC_Kind in ps_Para[0], showing dry-bulb
        /// values in the unit chosen by ps_Para[1]. A value of 1 selects the Fahrenheit columns and
        /// any other value selects Celsius. ps_Para needs at least two entries, or the index error
        /// goes to the catch.
        /// </summary>
        public void Make_OAUInsTmpCombBox(ComboBox cmb, string[] ps_Para, params int[] pi_param)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            int defaultValue = 0;
            try
            {
                string dbtColumn = "DBT_";
                string wbtColumn = "WBT_";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Para[1]) == 1)
                {
                    dbtColumn = dbtColumn + enm_Temperature.F.ToString();
                    wbtColumn = wbtColumn + enm_Temperature.F.ToString();
                }
                else
                {
                    dbtColumn = dbtColumn + enm_Temperature.C.ToString();
                    wbtColumn = wbtColumn + enm_Temperature.C.ToString();
                }
                // All four temperature columns are selected, and dbtColumn chooses at run time which
                // one is displayed.
                selectSQL = "SELECT Idx As ValueMember, '' As DisplayMember, DBT_C, WBT_C, DBT_F, WBT_F, Default FROM M_OAU_InsEntpy WHERE HC_Kind = {0} ORDER BY DispOrder";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Para[0]));
                if (executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    string displayText = "";
                    for (int i = 0; i < pdt_Source.Rows.Count; i++)
                    {
                        // When several rows have a positive Default, the last one in DispOrder
                        // wins, because each match overwrites defaultValue.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[i]["Default"].ToString()) > 0)
                        {
                            defaultValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[i]["ValueMember"].ToString());
                        }
                        // The text is the chosen dry-bulb value followed by the unit in brackets.
                        // The unit comes from Utils._Unit_temp, indexed by the converted
                        // ps_Para[1].
                        displayText = pdt_Source.Rows[i][dbtColumn].ToString() + " (" + Utils._Unit_temp[ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Para[1])] + ")";
                        pdt_Source.Rows[i]["DisplayMember"] = displayText;
                    }
                    // pi_param is a params array, so a call that passes nothing gives a
                    // zero-length array. The Length check keeps pi_param[0] from failing. A first
                    // value of 1 adds a -1 entry with message 270 at the top.
                    if ((pi_param.Length != 0) && (pi_param[0] == 1))
                    {
                        DataRow row = pdt_Source.NewRow();
                        row["ValueMember"] = -1;
                        row["DisplayMember"] = this.Get_Language(270);
                        pdt_Source.Rows.InsertAt(row, 0);
                    }
                    this.ConbBoxData(cmb, pdt_Source);
                    // The default is set after ConbBoxData so the entries already exist. An Idx of
                    // 0 or below is never preselected.
                    if (defaultValue > 0)
                    {
                        cmb.SelectedValue = defaultValue;
                    }
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_OAUInsTmpCombBox: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Lists the indoor models of series ps_Series with INDR_Type 30000, in Select_Order. Each
        /// shows its low fan airflow and its static pressure, each followed by a unit label. A
        /// first pi_param of 1 adds a -1 entry with message 270 at the top.
        /// </summary>
        public void Make_OAUFlwPressCombBox(ComboBox cmb, string ps_Series, params int[] pi_param)
        {
            UnitConversion conversion = new UnitConversion();
            DataTable pdt_Source = null;
            string selectSQL = "";
            UnitLabel label = new UnitLabel();
            try
            {
                selectSQL = "SELECT M_Indoor.INDR_Model As ValueMember, '' As DisplayMember, M_Indoor.FanAirFlow_L, M_Indoor.Sp FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Type = {1} ORDER BY M_Indr_Select.Select_Order";
                // The indoor type is the fixed number 30000, formatted into the query text.
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), 30000);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    string displayText = "";
                    for (int i = 0; i < pdt_Source.Rows.Count; i++)
                    {
                        // Airflow goes through CnvertActFlow before display, while Sp below is
                        // shown as stored.
                        double d = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Source.Rows[i]["FanAirFlow_L"].ToString());
                        displayText = conversion.CnvertActFlow(d);
                        // One UnitLabel is reused. Preference, messageSubIndex and reflesh are set
                        // before each read of Text, so it gives the airflow label here and the
                        // pressure label next. Each row reads: converted flow, its label, a space,
                        // Sp, then the pressure label.
                        label.Preference = enm_Preference.enm_Airflow;
                        label.reflesh = 1;
                        label.messageSubIndex = 0;
                        displayText = displayText + label.Text;
                        displayText += " ";
                        displayText = displayText + pdt_Source.Rows[i]["Sp"].ToString();
                        label.Preference = enm_Preference.enm_Press;
                        label.messageSubIndex = 0;
                        label.reflesh = 1;
                        displayText += label.Text;
                        pdt_Source.Rows[i]["DisplayMember"] = displayText;
                    }
                    if ((pi_param.Length != 0) && (pi_param[0] == 1))
                    {
                        DataRow row = pdt_Source.NewRow();
                        row["ValueMember"] = -1;
                        row["DisplayMember"] = this.Get_Language(270);
                        pdt_Source.Rows.InsertAt(row, 0);
                    }
                    this.ConbBoxData(cmb, pdt_Source);
                }
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_OAUFlwPressCombBox: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Lists DX kit models for one indoor type, sorted by model name, with value 0 and message
        /// 549 at the top.
        /// </summary>
        public void Make_DXKitCombBox(ComboBox cmb, int pi_INDR_Type)
        {
            UnitConversion conversion = new UnitConversion();
            DataTable pdt_Source = null;
            string selectSQL = "";
            UnitLabel label = new UnitLabel();
            try
            {
                selectSQL = "SELECT IndexID As ValueMember, DXK_ModelName As DisplayMember FROM M_DXK_CnctUnt WHERE INDR_Type = {0} ORDER BY DXK_ModelName";
                selectSQL = string.Format(selectSQL, pi_INDR_Type);
                // The count is not checked, so the first entry is added even when the returned
                // table is empty; the list then holds only that entry.
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                DataRow row = pdt_Source.NewRow();
                row["ValueMember"] = 0;
                row["DisplayMember"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(549);
                pdt_Source.Rows.InsertAt(row, 0);
                this.ConbBoxData(cmb, pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Make_DXKitCombBox: " + exception.Message.ToString());
            }
        }

        /// <summary>
        /// Returns true when the M_IndrType row for this type and series has a FlowFlag that
        /// Cnvrt_int turns into a nonzero integer. Returns false when no row matches or on error.
        /// Only the first row is read.
        /// </summary>
        public bool Is_dispAirFlow(int pi_INDR_Type, string ps_Series)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            bool airFlow = false;
            try
            {
                selectSQL = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                selectSQL = string.Format(selectSQL, pi_INDR_Type, this.StringAdd(ps_Series));
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    airFlow = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[0][0].ToString()) != 0;
                }
                // releaseDataTable sits inside the try, so an exception before it skips the
                // release.
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Is_dispAirFlow: " + exception.Message.ToString());
            }
            return airFlow;
        }

        /// <summary>
        /// Runs the same query as Is_dispAirFlow but returns the FlowFlag number itself. Returns 0
        /// when no row matches or on error.
        /// </summary>
        public int Get_AirFlowFlag(int pi_INDR_Type, string ps_Series)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            int flowFlag = 0;
            try
            {
                selectSQL = "SELECT FlowFlag FROM M_IndrType WHERE INDR_Type = {0} And Series = {1}";
                selectSQL = string.Format(selectSQL, pi_INDR_Type, this.StringAdd(ps_Series));
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    flowFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Source.Rows[0][0].ToString());
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_AirFlowFlag: " + exception.Message.ToString());
            }
            return flowFlag;
        }

        /// <summary>
        /// Finds FlowFlag through the indoor type that M_Indr_Select assigns to the model, rather
        /// than from a type number passed in.
        /// </summary>
        public bool Is_AirFlowModel(string ps_Series, string ps_INDR_Model)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            bool airFlow = false;
            try
            {
                selectSQL = "SELECT M_IndrType.FlowFlag FROM M_IndrType INNER JOIN M_Indr_Select ON (M_IndrType.Series = M_Indr_Select.Series) AND (M_IndrType.INDR_Type = M_Indr_Select.INDR_Type) WHERE M_Indr_Select.Series = {0} AND M_Indr_Select.INDR_Model = {1}";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    // The test compares text, not a converted number. Anything other than exactly
                    // "0", including a null flag (empty text), counts as true; Is_dispAirFlow
                    // converts through Cnvrt_int instead.
                    airFlow = pdt_Source.Rows[0]["FlowFlag"].ToString() != "0";
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Is_AirFlowModel: " + exception.Message.ToString());
            }
            return airFlow;
        }

        /// <summary>
        /// Returns every PrefKind, Unit_CD, xLength and DecimalDigit row from M_Digit, or null on
        /// failure.
        /// </summary>
        public DataTable Get_DigitTable()
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT PrefKind,  Unit_CD, xLength, DecimalDigit From M_Digit";
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                // Copy takes both the schema and the rows, so the returned table survives
                // releaseDataTable on the source.
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_DigitTable: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Looks up the length and decimal digits for one preference and unit code. The result is a
        /// detached row, made with NewRow on the copied table and filled from its first row.
        /// Returns null when nothing matches.
        /// </summary>
        public DataRow Get_DigitTable(enm_Preference pm_prf, int pi_Unit_CD)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            DataRow row = null;
            // The enum's underlying integer is the value compared with PrefKind.
            int prefKind = (int)pm_prf;
            try
            {
                selectSQL = "SELECT xLength, DecimalDigit FROM M_Digit WHERE PrefKind = {0} And Unit_CD = {1}";
                selectSQL = string.Format(selectSQL, prefKind, pi_Unit_CD);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    table = pdt_Source.Copy();
                    row = table.NewRow();
                    // ItemArray copies the values into the new row, which is never added to the
                    // table's rows.
                    row.ItemArray = table.Rows[0].ItemArray;
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_DigitTable: " + exception.Message.ToString());
            }
            return row;
        }

        /// <summary>
        /// Returns the MaxValue and MinValue rows in M_Digit_MaxMin for every index and unit of one
        /// display and group.
        /// </summary>
        public DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1}";
                selectSQL = string.Format(selectSQL, pi_DispNo, pi_GroupNO);
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_DigitTable: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Narrows the range lookup to one index, unit and sub-unit. The result is still a table,
        /// not a single row.
        /// </summary>
        public DataTable Get_DigitTable(int pi_DispNo, int pi_GroupNO, int pi_xIndex, int pi_Unit_CD, int pi_SubUnit_CD)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue From M_Digit_MaxMin Where DispNo = {0} And GroupNO = {1} And xIndex = {2} And Unit_CD = {3} And SubUnit_CD = {4}";
                // Five arguments are passed as an object array to the params overload of
                // string.Format.
                selectSQL = string.Format(selectSQL, new object[] { pi_DispNo, pi_GroupNO, pi_xIndex, pi_Unit_CD, pi_SubUnit_CD });
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_DigitTable: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Converts a feet value to meters by an exact match of its text in M_FtCnvrtM, not by
        /// arithmetic. A value with no entry returns 0.0, the same as a failed query.
        /// </summary>
        public double Convert_Length_Ft2m(string ps_strFt)
        {
            string selectSQL = "";
            DataTable pdt_Source = null;
            double meters = 0.0;
            try
            {
                selectSQL = " SELECT Unit_m  From M_FtCnvrtM  WHERE Unit_Ft = {0}";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_strFt));
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    meters = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_Source.Rows[0]["Unit_m"].ToString());
                }
                this.releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Convert_Length_Ft2m: " + exception.Message.ToString());
            }
            return meters;
        }

        /// <summary>
        /// Finds the feet text for a meters range. Both bounds are rounded to four decimals and
        /// passed through ConvertDecimalSeparator before going into the SQL text.
        /// </summary>
        public string Convert_Length_m2Ft(double pd_M1, double pd_M2)
        {
            string selectSQL = "";
            DataTable pdt_Source = null;
            string feetValue = "";
            try
            {
                string lowerMeters = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M1, 4));
                string upperMeters = Utils.ConvertDecimalSeparator(Utils.RoundNumber(pd_M2, 4));
                selectSQL = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m Between {0} And {1}";
                selectSQL = string.Format(selectSQL, lowerMeters, upperMeters);
                // First try: a row whose Unit_m is within the inclusive range. There is no ORDER
                // BY, so with several matches, row 0 is whichever the database returns first.
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    feetValue = pdt_Source.Rows[0]["Unit_Ft"].ToString();
                }
                else
                {
                    // Fallback: the entry with the smallest Unit_m strictly above the upper bound.
                    // For 2.0 to 2.1 with entries only at 1.9 and 2.5, the first query finds
                    // nothing and this returns the feet of the 2.5 entry. Above all entries, the
                    // result stays empty text.
                    selectSQL = " SELECT Unit_Ft  From M_FtCnvrtM  WHERE Unit_m > {0} Order By Unit_m";
                    selectSQL = string.Format(selectSQL, upperMeters);
                    // pdt_Source is passed by ref again, so the second result replaces the first
                    // before the single release below.
                    if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                    {
                        feetValue = pdt_Source.Rows[0]["Unit_Ft"].ToString();
                    }
                }
                this.releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Convert_Length_m2Ft: " + exception.Message.ToString());
            }
            return feetValue;
        }

        /// <summary>
        /// Lists the option kinds that Q_OptionKindGr links to a series, skipping kinds whose
        /// DispOrder is 0 or below, ordered by DispOrder. The LEFT JOIN keeps kinds with no
        /// message, with a null Message.
        /// </summary>
        public DataTable Get_OptionDataTable(string ps_Series)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT M_OptionKind.Optn_Kind, M_Language.Message FROM (M_OptionKind LEFT JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No) INNER JOIN Q_OptionKindGr ON M_OptionKind.Optn_Kind = Q_OptionKindGr.Optn_Kind WHERE Q_OptionKindGr.Series = {0} And M_OptionKind.DispOrder > 0 ORDER BY M_OptionKind.DispOrder";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series));
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_OptionDataTable: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Lists the option kinds, with messages, that M_OPtionCntrl links to indoor models of a
        /// series. A nonzero pi_INDR_Model limits this to that model. A zero model filters by the
        /// indoor type in ps_INDR_Type instead.
        /// </summary>
        public DataTable Get_OptionDataTable(string ps_Series, string ps_INDR_Type, int pi_INDR_Model)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                // Every join is inner, so kinds with no message are left out. DISTINCT shows each
                // kind and message pair once, even though the grouping also includes Optn_ID.
                selectSQL = "SELECT distinct M_OptionKind.Optn_Kind, M_Language.Message FROM (((M_Indr_Select INNER JOIN M_OPtionCntrl ON (M_Indr_Select.INDR_Model = M_OPtionCntrl.INDR_Model) AND (M_Indr_Select.Series = M_OPtionCntrl.Series)) INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID) INNER JOIN M_OptionKind ON M_Option.Optn_Kind = M_OptionKind.Optn_Kind) INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_Indr_Select.Series = {0}";
                if (pi_INDR_Model != 0)
                {
                    selectSQL = selectSQL + " AND M_Indr_Select.INDR_Model = {1} GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), pi_INDR_Model);
                }
                else
                {
                    selectSQL = selectSQL + " AND M_Indr_Select.INDR_Type = {1} GROUP BY M_OPtionCntrl.Optn_ID, M_OptionKind.Optn_Kind, M_Language.Message";
                    selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type));
                }
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_OptionDataTable: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Returns the message for an option kind, or empty text when the kind has no row or no
        /// message.
        /// </summary>
        public string Get_OptionKindName(int pi_Optn_Kind)
        {
            string pstrOptionKindName = "";
            DataTable pdt_Source = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT M_Language.Message FROM M_OptionKind INNER JOIN M_Language ON M_OptionKind.Msg_No = M_Language.Msg_No WHERE M_OptionKind.Optn_Kind = {0}";
                selectSQL = string.Format(selectSQL, pi_Optn_Kind);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    pstrOptionKindName = pdt_Source.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_OptionKindName: " + exception.Message.ToString());
            }
            return pstrOptionKindName;
        }

        /// <summary>
        /// Returns the RCName_F, RCName_G and RCName_X columns plus the type name and the StMsg_No
        /// name for one RC type. Both names come through LEFT joins and may be null.
        /// </summary>
        public DataTable Get_RCTypeName(int pi_RC_Type)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT M_RCType.RCName_F, M_RCType.RCName_G, M_RCType.RCName_X, M_Language.Message As RCTypeName, M_Language_1.Message As RCTypeStName FROM (M_RCType LEFT JOIN M_Language ON M_RCType.Msg_No = M_Language.Msg_No) LEFT JOIN M_Language AS M_Language_1 ON M_RCType.StMsg_No = M_Language_1.Msg_No WHERE M_RCType.RC_Type = {0}";
                selectSQL = string.Format(selectSQL, pi_RC_Type);
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_RCTypeName: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Lists the items that M_IndrItemCntrl links to an indoor model and RC type, with their
        /// name columns and message. ps_INDR_Model goes through Cnvrt_int before entering the SQL,
        /// and the inner join drops items with no message.
        /// </summary>
        public DataTable Get_IndrRequiredItem(string ps_INDR_Model, int pi_RC_Type)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT M_IndrItem.ItemNO, M_IndrItem.ItemName_F, M_IndrItem.ItemName_G, M_IndrItem.ItemName_X, M_Language.Message FROM (M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No) INNER JOIN M_IndrItemCntrl ON M_IndrItem.ItemNO = M_IndrItemCntrl.ItemNO WHERE M_IndrItemCntrl.INDR_Model = {0} AND M_IndrItemCntrl.RC_Type = {1}";
                selectSQL = string.Format(selectSQL, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model), pi_RC_Type);
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndrRequiredItem: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Returns the message for one item number, or empty text when there is none.
        /// </summary>
        public string Get_IndrRequiredItemTypeName(int pi_ItemNO)
        {
            string pstrIndrRequiredItemTypeName = "";
            DataTable pdt_Source = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT M_Language.Message FROM M_IndrItem INNER JOIN M_Language ON M_IndrItem.Msg_No = M_Language.Msg_No WHERE M_IndrItem.ItemNO = {0}";
                selectSQL = string.Format(selectSQL, pi_ItemNO);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    pstrIndrRequiredItemTypeName = pdt_Source.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndrRequiredItemTypeName: " + exception.Message.ToString());
            }
            return pstrIndrRequiredItemTypeName;
        }

        /// <summary>
        /// Only the PELVITIA and General brands have a name column. Any other brand returns an
        /// empty string, and so does a query with no rows.
        /// </summary>
        public string Get_IndoorOptionName(string ps_Series, int pi_INDR_Model, int pi_Optn_Kind, enm_Brand emb)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            string optionName = "";
            try
            {
                // When several options of this kind match the model, only the first row returned
                // is used.
                selectSQL = " SELECT OPnName_F, OPnName_G FROM M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID WHERE M_OPtionCntrl.Series = {0} AND M_OPtionCntrl.INDR_Model = {1} AND M_Option.Optn_Kind = {2}";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), pi_INDR_Model, pi_Optn_Kind);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    if (emb == enm_Brand.Pelvitia)
                    {
                        optionName = pdt_Source.Rows[0]["OPnName_F"].ToString();
                    }
                    else if (emb == enm_Brand.General)
                    {
                        optionName = pdt_Source.Rows[0]["OPnName_G"].ToString();
                    }
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndoorOptionName: " + exception.Message.ToString());
            }
            return optionName;
        }

        /// <summary>
        /// Returns one summary row per type message and picture set: the message, three picture
        /// file names, and the min and max of capacity, fan airflow, sound and power over the
        /// type's models in the series.
        /// </summary>
        public DataTable Get_IndoorTypeSpec(string ps_Series, int pi_INDR_Type)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                // The RIGHT JOIN would keep types with no models, but the WHERE test on
                // M_Indr_Select.Series removes those null rows, so such a type yields no row.
                selectSQL = " SELECT M_Language.Message, M_IndrType.Pict1_FileName, M_IndrType.Pict2_FileName, M_IndrType.Pict3_FileName, Min(M_Indoor.C_Capa) AS Min_C_Capa, Max(M_Indoor.C_Capa) AS Max_C_Capa, Min(M_Indoor.H_Capa) AS Min_H_Capa, Max(M_Indoor.H_Capa) AS Max_H_Capa,  Max(M_Indoor.FanAirFlow_H) AS Max_FanAirFlow_H, Min(M_Indoor.FanAirFlow_L) AS Min_FanAirFlow_L, Max(M_Indoor.Sound_H) AS Max_Sound_H, Min(M_Indoor.Sound_L) AS Min_Sound_L, Max(M_Indoor.Power) AS Max_Power, Min(M_Indoor.Power) AS Min_Power FROM ((M_Indr_Select LEFT JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model) RIGHT JOIN M_IndrType ON (M_Indr_Select.Series = M_IndrType.Series) AND (M_Indr_Select.INDR_Type = M_IndrType.INDR_Type)) LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_Indr_Select.Series = {0} AND M_IndrType.INDR_Type = {1} GROUP BY M_Language.Message, M_IndrType.Pict1_FileName, M_IndrType.Pict2_FileName, M_IndrType.Pict3_FileName";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), pi_INDR_Type);
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndoorTypeSpec: " + exception.Message.ToString());
            }
            return table;
        }

        /// <summary>
        /// Returns the message for an indoor type in a series, or empty text. ps_INDR_Type is
        /// converted with Cnvrt_int before use.
        /// </summary>
        public string Get_IndoorTypeName(string ps_Series, string ps_INDR_Type)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            string typeName = "";
            try
            {
                selectSQL = " SELECT M_IndrType.INDR_Type, M_Language.Message FROM M_IndrType LEFT JOIN M_Language ON M_IndrType.Msg_No = M_Language.Msg_No WHERE M_IndrType.INDR_Type = {0} AND M_IndrType.Series = {1}";
                selectSQL = string.Format(selectSQL, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type), this.StringAdd(ps_Series));
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    typeName = pdt_Source.Rows[0]["Message"].ToString();
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndoorTypeName: " + exception.Message.ToString());
            }
            return typeName;
        }

        /// <summary>
        /// Returns the INDR_Type of a model in a series as text, or empty text when M_Indr_Select
        /// has no such pair.
        /// </summary>
        public string Get_IndoorModelType(string ps_Series, int pi_INDR_Model)
        {
            DataTable pdt_Source = null;
            string selectSQL = "";
            string indoorType = "";
            try
            {
                selectSQL = " SELECT INDR_Type FROM M_Indr_Select WHERE Series = {0} AND INDR_Model = {1}";
                selectSQL = string.Format(selectSQL, this.StringAdd(ps_Series), pi_INDR_Model);
                if (this.executeSelectQuery(selectSQL, ref pdt_Source) > 0)
                {
                    indoorType = pdt_Source.Rows[0]["INDR_Type"].ToString();
                }
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndoorModelType: " + exception.Message.ToString());
            }
            return indoorType;
        }

        /// <summary>
        /// Returns every M_Indoor column for one model as a copied table. SELECT * means the
        /// columns follow the table itself, so callers should read them by name.
        /// </summary>
        public DataTable Get_IndoorSpec(int pi_INDR_Model)
        {
            DataTable pdt_Source = null;
            DataTable table = null;
            string selectSQL = "";
            try
            {
                selectSQL = " SELECT * FROM M_Indoor WHERE INDR_Model = {0}";
                selectSQL = string.Format(selectSQL, pi_INDR_Model);
                this.executeSelectQuery(selectSQL, ref pdt_Source);
                table = pdt_Source.Copy();
                releaseDataTable(ref pdt_Source);
            }
            catch (Exception exception)
            {
                this.SubMessageOut(1, "Get_IndoorSpec: " + exception.Message.ToString());
            }
            return table;
        }
    }
}

/*
 * Fills the form's grid tables from the project's source tables Utils._dstIndoor and
 * Utils._dstOutdoor, and appends imported rows to those grid tables. Each Load_ method except
 * Load_DXK_CnctUntData raises gb_dtReading, builds a table, copies the source rows that pass a
 * filter, numbers them and resets their flags, binds a view made by Make_display_Dataview to a
 * grid, and then clears gb_dtReading. Most of these tables start from a schema returned by
 * STC_GLB.mgo_Dba with its rows cleared, so they keep that schema's columns but hold none of its
 * rows. The Add_ methods append rows from a parsed table. Each new row gets an index above
 * Get_MaxIndoorIndex and an AddFlg one higher than the table's current maximum.
 * Make_Datatable_Position and Make_Datatable_FlowLevel build small Display/Value lookup tables.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF.CustomTool;
using System.Linq;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        #region Table Load
        /// <summary>
        /// Builds a fixed three-row Display/Value lookup in gdt_Position, each text coming from
        /// Get_Language.
        /// </summary>
        private void Make_Datatable_Position()
        {
            gdt_Position = new DataTable();
            gdt_Position.Columns.Add("Display", typeof(string));
            gdt_Position.Columns.Add("Value", typeof(int));

            // Values 0, 1 and 2 follow row order, so the row at position n carries value n.
            gdt_Position.Rows.Add(STC_GLB.mgo_Dba.Get_Language(137), 0);
            gdt_Position.Rows.Add(STC_GLB.mgo_Dba.Get_Language(138), 1);
            gdt_Position.Rows.Add(STC_GLB.mgo_Dba.Get_Language(139), 2);
        }
        /// <summary>
        /// Builds gdt_FlowLevel by copying the DisplayMember/ValueMember pairs that Make_CombBox
        /// produces for the current series into Display/Value columns.
        /// </summary>
        private void Make_Datatable_FlowLevel()
        {
            gdt_FlowLevel = new DataTable();
            gdt_FlowLevel.Columns.Add("Display", typeof(string));
            gdt_FlowLevel.Columns.Add("Value", typeof(int));

            // The ComboBox is never shown; it exists only so Make_CombBox can fill its DataSource,
            // which is then cast back to a DataTable. The cast throws if the DataSource is some
            // other type.
            ComboBox cbx = new ComboBox();
            STC_GLB.mgo_Dba.Make_CombBox(cbx, 16, new string[] { Utils._Series });
            DataTable dt_flo = (DataTable)cbx.DataSource;
            for (int i = 0; i < dt_flo.Rows.Count; i++)
            {
                DataRow dr_flo = gdt_FlowLevel.NewRow();
                dr_flo["Display"] = dt_flo.Rows[i]["DisplayMember"].ToString();
                // ValueMember is stored as text in the source, so it is converted to int to match
                // the Value column's type.
                dr_flo["Value"] = STC_GLB.Cnvrt_int(0, dt_flo.Rows[i]["ValueMember"].ToString());
                gdt_FlowLevel.Rows.Add(dr_flo);
            }
        }

        /// <summary>
        /// Builds gdt_Single with one row per kept outdoor unit, joined to the first indoor row
        /// whose Outdr_Index matches, and binds it to dtg_MLSN.
        /// </summary>
        private void Load_SingleData()
        {

            Excel_Class mgo_Excel = new Excel_Class();
            DataAccessIF_Class DIF = new DataAccessIF_Class();

            // Stays true while gdt_Single is being filled and is set back to false only after the
            // grid is bound.
            gb_dtReading = true;
            gdt_Single = mgo_Excel.Make_Single_DgvData();
            
            DataTable dt_ource_outdoor = Utils._dstOutdoor.Tables[0];

            for (int i = 0; i < dt_ource_outdoor.Rows.Count; i++)
            {
                // Rows with PrtectFlag 1 are left out, as are outdoor types that
                // Is_InverterChiller_OutdoorType accepts.
                if (STC_GLB.Cnvrt_int(0, dt_ource_outdoor.Rows[i]["PrtectFlag"].ToString()) != 1)
                {
                    if (!DIF.Is_InverterChiller_OutdoorType(dt_ource_outdoor.Rows[i]["Series"].ToString(), dt_ource_outdoor.Rows[i]["Outdr_Type"].ToString()))
                    {
                        DataRow dr = gdt_Single.NewRow();
                        // SerNo is the source row position plus one, not a count of kept rows, so
                        // skipped rows leave gaps. For example, if source row i=1 is skipped, the
                        // serials read 1, 3, 4.
                        dr["SerNo"] = i + 1;
                        dr["Series"] = dt_ource_outdoor.Rows[i]["Series"].ToString();
                        dr["Outdr_Index"] = dt_ource_outdoor.Rows[i]["Outdr_Index"].ToString();
                        dr["Refrigerant"] = dt_ource_outdoor.Rows[i]["Refrigerant"].ToString();
                        dr["Outdr_Type"] = dt_ource_outdoor.Rows[i]["Outdr_Type"].ToString();
                        dr["Outdr_Model"] = dt_ource_outdoor.Rows[i]["Outdr_Model"].ToString();
                            
                        dr["xOutdr_Type"] = DA.Get_Outdoor_TypeName_SN(dt_ource_outdoor.Rows[i]["Outdr_Type"].ToString());
                        // The model name depends on the Brand value in the first row of
                        // Utils._dtPrefernce, so that table must have at least one row.
                        dr["xOutdr_Model"] = STC_GLB.mgo_Dba.Get_OutdoorModelName(dt_ource_outdoor.Rows[i]["OutDR_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

                        dr["xTemp_C"] = dt_ource_outdoor.Rows[i]["xTemp_C"].ToString();
                        dr["xTemp_H"] = dt_ource_outdoor.Rows[i]["xTemp_H"].ToString();

                        dr["Outdr_UName"] = dt_ource_outdoor.Rows[i]["Outdr_UName"].ToString();
                        dr["Outdr_Comment"] = dt_ource_outdoor.Rows[i]["Outdr_Comment"].ToString();
                        // Lengths are rounded with round_Baselength before conversion here, while
                        // Load_OutdoorData converts them without rounding.
                        dr["xActPLength"] = UC.CnvertActLemgth(UC.round_Baselength(STC_GLB.Cnvrt_Double(dt_ource_outdoor.Rows[i]["ActPLength"].ToString())), false);
                        dr["Position"] = dt_ource_outdoor.Rows[i]["Position"].ToString();
                        dr["xHeightDiff"] = UC.CnvertActLemgth(UC.round_Baselength(STC_GLB.Cnvrt_Double(dt_ource_outdoor.Rows[i]["HeightDiff"].ToString())), false);
                        dr["MA_Flag"] = dt_ource_outdoor.Rows[i]["MA_Flag"].ToString();

                        // Outdr_Index is placed into the filter without quotes, so the comparison
                        // is a plain expression match. When several indoor rows share the index,
                        // only dr_indoor[0] is used.
                        DataRow[] dr_indoor = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", dt_ource_outdoor.Rows[i]["Outdr_Index"].ToString()));
                        if (dr_indoor.Length != 0)
                        {
                            // Every indoor column in this branch is read from the same first
                            // match.
                            dr["INDR_Index"] = dr_indoor[0]["INDR_Index"].ToString();
                            dr["INDR_UName"] = dr_indoor[0]["INDR_UName"].ToString();
                            dr["INDR_Comment"] = dr_indoor[0]["INDR_Comment"].ToString();
                            dr["INDR_Type"] = dr_indoor[0]["INDR_Type"].ToString();
                            dr["INDR_Model"] = dr_indoor[0]["INDR_Model"].ToString();
                            dr["xINDR_Type"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(dt_ource_outdoor.Rows[i]["Series"].ToString(), dr_indoor[0]["INDR_Type"].ToString());
                            dr["xINDR_Model"] = DA.Get_IndoorModelName(dr_indoor[0]["INDR_Model"].ToString());

                            dr["xRqTC"] = dr_indoor[0]["xRqTC"].ToString();
                            dr["xRqSC"] = dr_indoor[0]["xRqSC"].ToString();
                            dr["xRqHC"] = dr_indoor[0]["xRqHC"].ToString();
                            dr["xTmp_C"] = dr_indoor[0]["xTmp_C"].ToString();
                            dr["xRH_TmH"] = dr_indoor[0]["xRH_TmH"].ToString();
                            dr["xTempH"] = dr_indoor[0]["xTempH"].ToString();
                            dr["xAirFlow"] = dr_indoor[0]["xAirFlow"].ToString();
                            dr["xPressure"] = dr_indoor[0]["xPressure"].ToString();
                            int i_RC1Type = STC_GLB.Cnvrt_int(0, dr_indoor[0]["RC1_Type"].ToString());
                            string str;
                            CM.get_RCNemeAndType(i_RC1Type, out str);
                            dr["xRC1"] = str;
                            // RC1_Type is stored as the converted int, and its display name comes
                            // back through the out parameter of get_RCNemeAndType.
                            dr["RC1_Type"] = i_RC1Type;

                            dr["Aperture_Ratio"] = dr_indoor[0]["Aperture_Ratio"].ToString();

                        }
                        else
                        {
                            // With no linked indoor row, the indoor columns are filled with empty
                            // strings.
                            dr["INDR_Index"] = "";
                            dr["INDR_UName"] = "";
                            dr["INDR_Comment"] = "";
                            dr["INDR_Type"] = "";
                            dr["INDR_Model"] = "";
                            dr["xINDR_Type"] = "";
                            dr["xINDR_Model"] = "";

                            dr["xRqTC"] = "";
                            dr["xRqSC"] = "";
                            dr["xRqHC"] = "";
                            dr["xTmp_C"] = "";
                            dr["xTempH"] = "";
                            dr["xAirFlow"] = "";
                            dr["xPressure"] = "";

                            dr["Aperture_Ratio"] = "";
                        }
                            
                        // Rows built here start with RfgSysNo 0, while the other loaders clear
                        // RfgSysNo to DBNull.
                        dr["RfgSysNo"] = 0;
                        dr["AddFlg"] = 0;
                        dr["ModFlg"] = 0;
                        gdt_Single.Rows.Add(dr);
                    }
                }
            }
            // The grid is bound only after every row has been added.
            dtg_MLSN.DataSource = Make_display_Dataview(gdt_Single);

            gb_dtReading = false;


        }

        /// <summary>
        /// Copies indoor rows with INDR_Type below 30000 into gdt_Indoor, keeping only rows with
        /// FutureFlag 0 whose connected outdoor is not protected, then binds the table to
        /// dtg_Indoor.
        /// </summary>
        private void Load_IndoorData()
        {
            Excel_Class mgo_Excel = new Excel_Class();
            gb_dtReading = true;
            // Only the schema is wanted here; the rows that get_IndoorData returns are cleared on
            // the next line.
            gdt_Indoor = STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, false);
            gdt_Indoor.Rows.Clear();
            
            DataTable dt_ource_Indoor = Utils._dstIndoor.Tables[0];

            // get Indoor 
            for (int i = 0; i < dt_ource_Indoor.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, dt_ource_Indoor.Rows[i]["INDR_Type"].ToString()) < 30000 &&
                    STC_GLB.Cnvrt_int(0, dt_ource_Indoor.Rows[i]["FutureFlag"].ToString()) == 0 &&
                    !CM.Is_Protected_ConnectedOutdoor(dt_ource_Indoor.Rows[i]["Outdr_Index"].ToString()))
                {
                    DataRow dr = gdt_Indoor.NewRow();
                    // ItemArray copies values by column position, so the source and target columns
                    // must line up. Setting it with more values than the target has columns throws
                    // ArgumentException.
                    dr.ItemArray = dt_ource_Indoor.Rows[i].ItemArray;
                    // When both MA_Flag and INDR_Model read as 0, the model text is replaced with
                    // language entry 191.
                    if (STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) == 0 &&
                        STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) == 0)
                    {
                        dr["xModel"] = STC_GLB.mgo_Dba.Get_Language(191);
                    }

                    gdt_Indoor.Rows.Add(dr);
                }
            }

            // Runs between the copy loop and the per-row pass, so the pass below works on the
            // table this call leaves behind.
            mgo_Excel.Add_Column_Unit_DgvData(ref gdt_Indoor);

            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                // SerNo counts kept rows only, so here it runs 1..n with no gaps, unlike
                // Load_SingleData.
                gdt_Indoor.Rows[i]["SerNo"] = i + 1;
                // Every loaded row starts with a null RfgSysNo, AddFlg 0 and ModFlg 0. Because of
                // the zero AddFlg, the first Add_IndoorData batch gets AddFlg 1.
                gdt_Indoor.Rows[i]["RfgSysNo"] = DBNull.Value;
                gdt_Indoor.Rows[i]["AddFlg"] = 0;
                gdt_Indoor.Rows[i]["ModFlg"] = 0;
                gdt_Indoor.Rows[i]["xTypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, gdt_Indoor.Rows[i]["INDR_Type"].ToString());

                int i_RC1Type = STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["RC1_Type"].ToString());
                string str;
                CM.get_RCNemeAndType(i_RC1Type, out str);
                gdt_Indoor.Rows[i]["xRC1"] = str;

                // Fills xTempH and xRqHC only where they are blank.
                Add_TempH_atNull(gdt_Indoor.Rows[i]);

            }
            dtg_Indoor.DataSource = Make_display_Dataview(gdt_Indoor);

            gb_dtReading = false;
        }
        /// <summary>
        /// Fills xTempH from Temp_H and xRqHC from Req_HC through CnvertActTemperature, but only
        /// when the current value reads as an empty string. DBNull.ToString() also gives an empty
        /// string, so null cells are filled too.
        /// </summary>
        private void Add_TempH_atNull(DataRow pdtR)
        {
            if (pdtR["xTempH"].ToString() == "")
            {
                pdtR["xTempH"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdtR["Temp_H"].ToString()));
            }
            if (pdtR["xRqHC"].ToString() == "")
            {
                pdtR["xRqHC"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdtR["Req_HC"].ToString()));
            }
        }
        /// <summary>
        /// Does the same as Load_IndoorData but keeps only INDR_Type 30001. It takes its schema
        /// from get_IndoorData with true, names the table D_DxKIndoor and binds it to dtg_DXKit_In.
        /// </summary>
        private void Load_DXKit_IndoorData()
        {
            Excel_Class mgo_Excel = new Excel_Class();

            gb_dtReading = true;
            gdt_DXKit_In = STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, true);
            gdt_DXKit_In.Rows.Clear();
            gdt_DXKit_In.TableName = "D_DxKIndoor";

            // Despite the variable name, the rows come from the indoor source table.
            DataTable dt_ource_Outdoor = Utils._dstIndoor.Tables[0];
            // get Indoor 
            for (int i = 0; i < dt_ource_Outdoor.Rows.Count; i++)
            {

                if (STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["INDR_Type"].ToString()) == 30001 &&
                        STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["FutureFlag"].ToString()) == 0 &&
                        !CM.Is_Protected_ConnectedOutdoor(dt_ource_Outdoor.Rows[i]["Outdr_Index"].ToString()))
                {
                    DataRow dr = gdt_DXKit_In.NewRow();
                    dr.ItemArray = dt_ource_Outdoor.Rows[i].ItemArray;
                    if (STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) == 0 &&
                        STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) == 0)
                    {
                        dr["xModel"] = STC_GLB.mgo_Dba.Get_Language(191);
                    }

                    gdt_DXKit_In.Rows.Add(dr);
                }
            }

            mgo_Excel.Add_Column_Unit_DgvData(ref gdt_DXKit_In);

            for (int i = 0; i < gdt_DXKit_In.Rows.Count; i++)
            {
                gdt_DXKit_In.Rows[i]["SerNo"] = i + 1;
                gdt_DXKit_In.Rows[i]["RfgSysNo"] = DBNull.Value;
                gdt_DXKit_In.Rows[i]["AddFlg"] = 0;
                gdt_DXKit_In.Rows[i]["ModFlg"] = 0;
                gdt_DXKit_In.Rows[i]["xTypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, gdt_DXKit_In.Rows[i]["INDR_Type"].ToString());
                int i_RC1Type = STC_GLB.Cnvrt_int(0, gdt_DXKit_In.Rows[i]["RC1_Type"].ToString());
                string str;
                CM.get_RCNemeAndType(i_RC1Type, out str);
                gdt_DXKit_In.Rows[i]["xRC1"] = str;
                // Blanks are filled before the CHFlag step, so flag 1 or 2 still empties the
                // chosen columns. For example, with CHFlag 1 and an empty xTempH, the value is
                // first filled from Temp_H and then set back to an empty string.
                Add_TempH_atNull(gdt_DXKit_In.Rows[i]);

                int i_CHFlag = STC_GLB.Cnvrt_int(0, gdt_DXKit_In.Rows[i]["CHFlag"].ToString());
                // CHFlag 1 empties xRqHC and xTempH, CHFlag 2 empties xRqTC, xTmp_C and xRH_TmH,
                // and any other value keeps them all.
                if (i_CHFlag == 1)
                {
                    gdt_DXKit_In.Rows[i]["xRqHC"] = "";
                    gdt_DXKit_In.Rows[i]["xTempH"] = "";
                }
                else if (i_CHFlag == 2)
                {
                    gdt_DXKit_In.Rows[i]["xRqTC"] = "";
                    gdt_DXKit_In.Rows[i]["xTmp_C"] = "";
                    gdt_DXKit_In.Rows[i]["xRH_TmH"] = "";
                }
            }

            dtg_DXKit_In.DataSource = Make_display_Dataview(gdt_DXKit_In);

            gb_dtReading = false;

        }
        /// <summary>
        /// Copies indoor rows with INDR_Type 30002 into gdt_DXKit_Out, converting their three Discg
        /// temperatures, names the table D_DxKOAU and binds it to dtg_DXKit_Out.
        /// </summary>
        private void Load_DXKit_OutdoorData()
        {

            Excel_Class mgo_Excel = new Excel_Class();

            gb_dtReading = true;
            gdt_DXKit_Out = STC_GLB.mgo_Dba.get_IndoorData(Utils._Series, true);
            gdt_DXKit_Out.Rows.Clear();
            // The extra columns are added before any row is created from this table, so the NewRow
            // calls below carry them.
            mgo_Excel.Add_Column_DxKit(ref gdt_DXKit_Out);
            gdt_DXKit_Out.TableName = "D_DxKOAU";

            DataTable dt_ource_Outdoor = Utils._dstIndoor.Tables[0];
           
            for (int i = 0; i < dt_ource_Outdoor.Rows.Count; i++)
            {

                if (STC_GLB.Cnvrt_int(0,dt_ource_Outdoor.Rows[i]["INDR_Type"].ToString()) == 30002 &&
                        STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["FutureFlag"].ToString()) == 0 &&
                        !CM.Is_Protected_ConnectedOutdoor(dt_ource_Outdoor.Rows[i]["Outdr_Index"].ToString()))
                {
                    DataRow dr = gdt_DXKit_Out.NewRow();
                    dr.ItemArray = dt_ource_Outdoor.Rows[i].ItemArray;

                    if (STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString()) == 0)
                    {
                        dr["xModel"] = STC_GLB.mgo_Dba.Get_Language(191);
                    }

                    // The converted values are computed from the raw Discg columns that ItemArray
                    // has just copied, so this must come after the copy.
                    dr["xDiscg_DBT_C"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(dr["Discg_DBT_C"].ToString()));
                    dr["xDiscg_WBT_C"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(dr["Discg_WBT_C"].ToString()));
                    dr["xDiscg_DBT_H"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(dr["Discg_DBT_H"].ToString()));

                    gdt_DXKit_Out.Rows.Add(dr);
                }
            }

            mgo_Excel.Add_Column_Unit_DgvData(ref gdt_DXKit_Out);

            for (int i = 0; i < gdt_DXKit_Out.Rows.Count; i++)
            {
                gdt_DXKit_Out.Rows[i]["SerNo"] = i + 1;
                gdt_DXKit_Out.Rows[i]["RfgSysNo"] = DBNull.Value;
                gdt_DXKit_Out.Rows[i]["AddFlg"] = 0;
                gdt_DXKit_Out.Rows[i]["ModFlg"] = 0;
                gdt_DXKit_Out.Rows[i]["xTypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, gdt_DXKit_Out.Rows[i]["INDR_Type"].ToString());

                int i_RC1Type = STC_GLB.Cnvrt_int(0, gdt_DXKit_Out.Rows[i]["RC1_Type"].ToString());
                string str;
                CM.get_RCNemeAndType(i_RC1Type, out str);
                gdt_DXKit_Out.Rows[i]["xRC1"] = str;

                int i_CHFlag = STC_GLB.Cnvrt_int(0, gdt_DXKit_Out.Rows[i]["CHFlag"].ToString());
                // As in the DX kit indoor loader, the blank-filling happens before the CHFlag
                // step, which can then empty what it filled.
                Add_TempH_atNull(gdt_DXKit_Out.Rows[i]);
                // CHFlag 1 empties xRqHC, xDiscg_DBT_H and xTempH. CHFlag 2 empties xRqTC, both
                // cooling Discg columns, xTmp_C and xRH_TmH.
                if (i_CHFlag == 1)
                {
                    gdt_DXKit_Out.Rows[i]["xRqHC"] = "";
                    gdt_DXKit_Out.Rows[i]["xDiscg_DBT_H"] = "";
                    gdt_DXKit_Out.Rows[i]["xTempH"] = "";

                }
                else if (i_CHFlag == 2)
                {
                    gdt_DXKit_Out.Rows[i]["xRqTC"] = "";
                    gdt_DXKit_Out.Rows[i]["xDiscg_DBT_C"] = "";
                    gdt_DXKit_Out.Rows[i]["xDiscg_WBT_C"] = "";
                    gdt_DXKit_Out.Rows[i]["xTmp_C"] = "";
                    gdt_DXKit_Out.Rows[i]["xRH_TmH"] = "";
                }
            }

            dtg_DXKit_Out.DataSource = Make_display_Dataview(gdt_DXKit_Out);

            gb_dtReading = false;
        }
        /// <summary>
        /// Fetches the connection unit table for the current series with an empty second argument
        /// and names it D_DxKCnctUnt. It neither binds a grid nor touches gb_dtReading.
        /// </summary>
        private void Load_DXK_CnctUntData()
        {
            gdt_DXK_CnctUnt = STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, "");
            gdt_DXK_CnctUnt.TableName = "D_DxKCnctUnt";
        }

        /// <summary>
        /// Copies every outdoor row whose PrtectFlag is not 1 into gdt_Outdoor, converts its
        /// lengths and partial values, and binds the table to dtg_Outdoor.
        /// </summary>
        private void Load_OutdoorData()
        {
            Excel_Class mgo_Excel = new Excel_Class();
            gb_dtReading = true;
            gdt_Outdoor = STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series);
            gdt_Outdoor.Rows.Clear();
            DataTable dt_ource_Outdoor = Utils._dstOutdoor.Tables[0];

            for (int i = 0; i < dt_ource_Outdoor.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["PrtectFlag"].ToString()) != 1)
                {
                    DataRow dr = gdt_Outdoor.NewRow();

                    dr.ItemArray = dt_ource_Outdoor.Rows[i].ItemArray;
                    // These converted lengths are kept only when the Length preference is not 1;
                    // otherwise the next block overwrites them.
                    dr["xActPLength"] = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dt_ource_Outdoor.Rows[i]["ActPLength"].ToString()), false);
                    dr["xHeightDiff"] = UC.CnvertActLemgth(STC_GLB.Cnvrt_Double(dt_ource_Outdoor.Rows[i]["HeightDiff"].ToString()), false);

                    // With Length 1 in the first row of Utils._dtPrefernce, the stored _ft columns
                    // are shown as text instead of converting ActPLength and HeightDiff.
                    if (STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                    {
                        dr["xActPLength"] = dt_ource_Outdoor.Rows[i]["ActPLength_ft"].ToString();
                        dr["xHeightDiff"] = dt_ource_Outdoor.Rows[i]["HeightDiff_ft"].ToString();
                    }

                    if (STC_GLB.Cnvrt_int(0, dr["MA_Flag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dr["Outdr_Model"].ToString()) == 0)
                    {
                        dr["xModelName"] = STC_GLB.mgo_Dba.Get_Language(191);
                    }
                    dr["PercialFlg"] = STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["PercialFlg"].ToString());
                    dr["Parcial_C"] = STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["Parcial_C"].ToString());
                    // A Parcial_C of 0 is stored as DBNull, so a zero shows as an empty cell;
                    // Parcial_H on the following lines is handled the same way.
                    if (STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["Parcial_C"].ToString()) == 0)
                    {
                        dr["Parcial_C"] = DBNull.Value;
                    }
                    dr["Parcial_H"] = STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["Parcial_H"].ToString());
                    if (STC_GLB.Cnvrt_int(0, dt_ource_Outdoor.Rows[i]["Parcial_H"].ToString()) == 0)
                    {
                        dr["Parcial_H"] = DBNull.Value;
                    }

                    gdt_Outdoor.Rows.Add(dr);
                }
            }

            mgo_Excel.Add_Column_Unit_DgvData(ref gdt_Outdoor);

            for (int i = 0; i < gdt_Outdoor.Rows.Count; i++)
            {
                gdt_Outdoor.Rows[i]["SerNo"] = i + 1;
                gdt_Outdoor.Rows[i]["RfgSysNo"] = DBNull.Value;
                gdt_Outdoor.Rows[i]["AddFlg"] = 0;
                gdt_Outdoor.Rows[i]["ModFlg"] = 0;
                // Outdoor rows get their type name from Get_OutdoorTypeName and an empty xRC1.
                gdt_Outdoor.Rows[i]["xTypeName"] = STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, gdt_Outdoor.Rows[i]["Outdr_Type"].ToString());
                gdt_Outdoor.Rows[i]["xRC1"] = "";

            }
            dtg_Outdoor.DataSource = Make_display_Dataview(gdt_Outdoor);

            gb_dtReading = false;

        }
        #endregion

        #region  Make Table

        /// <summary>
        /// Appends every row of pdt_tbl to gdt_Indoor as a new indoor unit, marking the whole batch
        /// with one AddFlg and setting ModFlg to 1.
        /// </summary>
        private void Add_IndoorData(DataTable pdt_tbl)
        {
            gb_dtReading = true;

            int i1_newAdd = 1;
            // DataTable.Select accepts the MAX aggregate, so this returns the rows holding the
            // highest AddFlg. On an empty table it returns none and the batch number stays 1; if
            // the current maximum is 2, the new rows get 3.
            DataRow[] drs = gdt_Indoor.Select("AddFlg = MAX(AddFlg)");
            if (drs.Length != 0)
            {
                i1_newAdd = STC_GLB.Cnvrt_int(0, drs[0]["AddFlg"].ToString()) + 1;
            }

            // New indexes continue from Get_MaxIndoorIndex. For example, with a maximum of 15 and
            // three input rows, the new rows get 16, 17 and 18.
            int i_RfgSysNo = Get_MaxIndoorIndex();
            // SerNo continues from the current row count, so a table of 10 rows numbers the new
            // ones 11, 12 and so on.
            int row_idx = gdt_Indoor.Rows.Count;
            foreach (DataRow dr in pdt_tbl.Rows)
            {
                DataRow dr_idr = gdt_Indoor.NewRow();

                // set_IndoorModel is called on the input row before its fields are read, so the
                // values copied below are the ones after that call.
                set_IndoorModel(dr);
                row_idx = row_idx + 1;
                dr_idr["SerNo"] = row_idx;

                dr_idr["Series"] = dr["Series"].ToString();
                i_RfgSysNo = i_RfgSysNo + 1;
                dr_idr["INDR_Index"] = i_RfgSysNo;
                dr_idr["INDR_UName"] = dr["INDR_UName"].ToString();
                dr_idr["INDR_Comment"] = dr["INDR_Comment"].ToString();
                dr_idr["INDR_Type"] = dr["INDR_Type"].ToString();
                dr_idr["INDR_Model"] = dr["INDR_Model"].ToString();
                dr_idr["xTypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(dr["Series"].ToString(), dr["INDR_Type"].ToString());
                dr_idr["xModel"] = DA.Get_IndoorModelName(dr["INDR_Model"].ToString());

                dr_idr["Level_ID"] = dr["Level_ID"].ToString();

                dr_idr["xTmp_C"] = dr["xTmp_C"].ToString();
                dr_idr["xRH_TmH"] = dr["xRH_TmH"].ToString();
                dr_idr["xTempH"] = dr["xTempH"].ToString();
                dr_idr["xRqTC"] = dr["xRqTC"].ToString();
                dr_idr["xRqSC"] = dr["xRqSC"].ToString();
                dr_idr["xRqHC"] = dr["xRqHC"].ToString();
                dr_idr["xAirFlow"] = dr["xAirFlow"].ToString();
                dr_idr["xPressure"] = dr["xPressure"].ToString();
                // RfgSysNo is copied from the input row as text, whereas loaded rows have it
                // cleared to DBNull.
                dr_idr["RfgSysNo"] = dr["RfgSysNo"].ToString();
                dr_idr["MA_Flag"] = dr["MA_Flag"].ToString();
                dr_idr["CHFlag"] = dr["CHFlag"].ToString();
                dr_idr["FutureFlag"] = dr["FutureFlag"].ToString();
                dr_idr["PercialFlg"] = dr["PercialFlg"].ToString();
                dr_idr["RC1_Type"] = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());

                dr_idr["AddFlg"] = i1_newAdd;
                // ModFlg 1 sets imported rows apart from loaded ones, which start at 0.
                dr_idr["ModFlg"] = 1;
                // This check reads the values just copied into dr_idr, and when it matches it
                // overrides the xModel name looked up above.
                if (STC_GLB.Cnvrt_int(0, dr_idr["MA_Flag"].ToString()) == 0 && STC_GLB.Cnvrt_int(0, dr_idr["INDR_Model"].ToString()) == 0)
                {
                    dr_idr["xModel"] = STC_GLB.mgo_Dba.Get_Language(191);
                }

                // Defaults are applied after every copied field is in place and before the row
                // joins the table.
                set_DefaultValu_Indoor(dr_idr);
                gdt_Indoor.Rows.Add(dr_idr);

            }

            gb_dtReading = false;
        }
        /// <summary>
        /// Appends DX kit indoor rows to gdt_DXKit_In in the same way as Add_IndoorData, and passes
        /// each row's old and new index to set_DxKit_DXKCnctUnitData along with pdt_DXKCnctUnit.
        /// </summary>
        private void Add_DxKit_Indoor(DataTable pdtbl_DxKIn, DataTable pdt_DXKCnctUnit)
        {
            gb_dtReading = true;

            int i1_newAdd = 1;
            DataRow[] drs = gdt_DXKit_In.Select("AddFlg = MAX(AddFlg)");
            if (drs.Length != 0)
            {
                i1_newAdd = STC_GLB.Cnvrt_int(0, drs[0]["AddFlg"].ToString()) + 1;
            }

            // The new indexes come from the same Get_MaxIndoorIndex used by Add_IndoorData.
            int i_RfgSysNo = Get_MaxIndoorIndex();
            int row_idx = gdt_DXKit_In.Rows.Count;

            foreach (DataRow dr in pdtbl_DxKIn.Rows)
            {
                DataRow dr_idr = gdt_DXKit_In.NewRow();

                set_DxKIndoorModel(dr);
                row_idx = row_idx + 1;
                dr_idr["SerNo"] = row_idx;

                dr_idr["Series"] = dr["Series"].ToString();
                // The input row's original INDR_Index is saved before the row is given a new one,
                // because set_DxKit_DXKCnctUnitData needs both.
                int i_OldIndrIndex = STC_GLB.Cnvrt_int(0,dr["INDR_Index"].ToString());
                i_RfgSysNo = i_RfgSysNo + 1;
                dr_idr["INDR_Index"] = i_RfgSysNo;
                dr_idr["INDR_UName"] = dr["INDR_UName"].ToString();
                dr_idr["INDR_Comment"] = dr["INDR_Comment"].ToString();
                dr_idr["INDR_Type"] = dr["INDR_Type"].ToString();
                dr_idr["INDR_Model"] = dr["INDR_Model"].ToString();
                dr_idr["CUnt_Model"] = dr["CUnt_Model"].ToString();

                dr_idr["xTypeName"] = STC_GLB.mgo_Dba.Get_IndoorTypeName(dr["Series"].ToString(), dr["INDR_Type"].ToString());
                // xModel is the CUnt_Model text as given, and unlike Add_IndoorData there is no
                // MA_Flag override here.
                dr_idr["xModel"] = dr["CUnt_Model"].ToString();

                dr_idr["xTmp_C"] = dr["xTmp_C"].ToString();
                dr_idr["xRH_TmH"] = dr["xRH_TmH"].ToString();
                dr_idr["xTempH"] = dr["xTempH"].ToString();
                dr_idr["xRqTC"] = dr["xRqTC"].ToString();
                dr_idr["xRqSC"] = dr["xRqSC"].ToString();
                dr_idr["xRqHC"] = dr["xRqHC"].ToString();
                dr_idr["xDXK_HtExchng"] = dr["xDXK_HtExchng"].ToString();
                dr_idr["xAirFlow"] = dr["xAirFlow"].ToString();
                dr_idr["xPressure"] = dr["xPressure"].ToString();
                dr_idr["CUnt_PictNo"] = dr["CUnt_PictNo"].ToString();
                dr_idr["RfgSysNo"] = dr["RfgSysNo"].ToString();
                dr_idr["MA_Flag"] = dr["MA_Flag"].ToString();
                dr_idr["CHFlag"] = dr["CHFlag"].ToString();
                dr_idr["FutureFlag"] = dr["FutureFlag"].ToString();

                dr_idr["PercialFlg"] = dr["PercialFlg"].ToString();
                dr_idr["RC1_Type"] = STC_GLB.Cnvrt_int(0, dr["RC1_Type"].ToString());
                dr_idr["xDxKit"] = dr["xDxKit"].ToString();
                dr_idr["AddFlg"] = i1_newAdd;
                dr_idr["ModFlg"] = 1;

                // Defaults are applied before the row is added, and the row joins the table before
                // the connection unit data is updated.
                set_DefaultValu_DxKitIndoor(dr_idr);
                gdt_DXKit_In.Rows.Add(dr_idr);
                // Called after i_RfgSysNo is advanced, so it receives the new index for this row
                // together with the old index i_OldIndrIndex.
                set_DxKit_DXKCnctUnitData(0, i_OldIndrIndex, i_RfgSysNo, pdt_DXKCnctUnit);

            }

            gb_dtReading = false;
        }


        #endregion
    }
}

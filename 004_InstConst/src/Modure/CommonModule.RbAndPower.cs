/*
 * Helpers for one part of CommonModule. Most of them read or rewrite tables held in shared static
 * state (Utils._dtUserDefault, Utils._dstOutdoor, Utils._dtIndrPipeDX, Utils._dtRowOutdoor and the
 * Utils pipe-B fields), so each result depends on what earlier screens loaded there. Power-line
 * tables are collapsed to one voltage column set, and a voltage change is written through two
 * database connections before the project power tables are reloaded. Per-outdoor rows in the
 * shared outdoor tables are replaced by deleting that outdoor's rows and adding new ones.
 * Add_IndoorIndex2DxPP and Add_IndoorIndex2RcGr fill INDR_Index, and Update_DxPPLength and
 * Update_RmConGr then look indoor rows up by that column. The remaining members handle currency
 * numbers, a two-bit option flag, screen sizing, the pipe-B diameter lookup, and file version and
 * lock checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using TKFP;
using System.Diagnostics;

using static Inst_Const.ClsSTC_GLB;
using System.IO;


namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        UnitConversion UC = new UnitConversion();

        string gs_pathImage = "Image";
        
        // ----------------
        // public methods
        // ----------------
        #region ■□■  Copy User Default Datatable ■□■
        /// <summary>
        /// Copy PowerLine Data
        /// </summary>
        /// <returns></returns>
        public DataTable Copy_Userdefault_PowerLine()
        {
            DataTable dt = new DataTable();

            //Get PowerLine DataTable
            dt = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
            
            //check voltage
            if (STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[Consts.ROW_0]["voltage"].ToString()) == 2)
            {
                // The flag 2 selects the alternate set: each row's "...2" column values are copied
                // over the primary columns, so callers read the same column names whichever
                // voltage is active. Utils._dtUserDefault must already hold at least one row, or
                // the index above throws.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["Cable_Size"] = dt.Rows[i]["Cable_Size2"];
                    dt.Rows[i]["MFA"] = dt.Rows[i]["MFA2"];
                    dt.Rows[i]["PS"] = dt.Rows[i]["PS2"];
                    dt.Rows[i]["MCA"] = dt.Rows[i]["MCA2"];
                }
            }

            // The alternate columns are dropped whether or not they were copied, so the returned
            // table has only the primary set. DataColumnCollection.Remove(string) throws
            // ArgumentException if the query result lacks any of these columns.
            dt.Columns.Remove("Cable_Size2");
            dt.Columns.Remove("MFA2");
            dt.Columns.Remove("PS2");
            dt.Columns.Remove("MCA2");

            return dt;
        }

        /// <summary>
        /// Copy TotalPower DataTable
        /// </summary>
        /// <returns></returns>
        public DataTable Copy_Userdefault_TtlPower()
        {
            DataTable dt = new DataTable();

            //Get TotalPower DataTable
            dt = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);

            //check voltage
            if (STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[Consts.ROW_0]["voltage"].ToString()) == 2)
            {
                // Same pattern as Copy_Userdefault_PowerLine, over six column pairs. Cable_Size1
                // and Cable_Size2 take their alternates from Cable_Size1_2 and Cable_Size2_2, not
                // from a column that only adds a 2 to the name.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["tp_Voltage"]      = dt.Rows[i]["tp_Voltage2"];
                    dt.Rows[i]["tp_Breaker"]      = dt.Rows[i]["tp_Breaker2"];
                    dt.Rows[i]["tp_MaxMCA"]       = dt.Rows[i]["tp_MaxMCA2"];
                    dt.Rows[i]["tp_Current_Leakage"] = dt.Rows[i]["tp_Current_Leakage2"];
                    dt.Rows[i]["Cable_Size1"]     = dt.Rows[i]["Cable_Size1_2"];
                    dt.Rows[i]["Cable_Size2"]     = dt.Rows[i]["Cable_Size2_2"];
                }
            }

            // Alternate columns are removed on both voltage paths, so the caller always gets a
            // table with one set of total-power columns.
            dt.Columns.Remove("tp_Voltage2");
            dt.Columns.Remove("tp_Breaker2");
            dt.Columns.Remove("tp_MaxMCA2");
            dt.Columns.Remove("tp_Current_Leakage2");
            dt.Columns.Remove("Cable_Size1_2");
            dt.Columns.Remove("Cable_Size2_2");

            return dt;
        }

        #endregion

        #region ■□■  Voltage Change ■□■
        /// <summary>
        /// Voltage Change
        /// </summary>
        /// <param name="pi_prvVoltage"></param>
        public void Voltage_Change(int pi_prvVoltage)
        {
            // Get DB Config
            string[] _gs_stcConfig = STC_GLB.mgo_Dba.Get_DBConfig(4);

            //Check working voltage
            if (STC_GLB.Cnvrt_int(0, _gs_stcConfig[Consts.ZERO]) == 1)
            {
                //When the previous voltage is different,it is corrected
                int _VoltageFlag = STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[Consts.ROW_0]["voltage"].ToString());

                // Work happens only when config 4's first value converts to 1 and the stored
                // user-default voltage differs from the caller's previous value. If the voltage
                // did not change, nothing is written or reloaded.
                if (pi_prvVoltage != _VoltageFlag)
                {
                    // The current connection kind is saved first, because the updates below switch
                    // to connections 0 and 1 in turn. It is restored afterwards so that later
                    // queries, including the rebuild and reload below, run against the connection
                    // that was active on entry.
                    int actDB = Get_ConnectMDBKind();
                    ChangeConnectMDB(0);

                    // A negative result counts as failure: the message is shown and connection 1
                    // is not updated at all. The second database is therefore only changed after
                    // the first one succeeded.
                    if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(_VoltageFlag) < Consts.ZERO)
                    {
                        MessageBox.Show("Error!! Working voltage ");
                    }
                    else
                    {
                        // Both connections get the same voltage flag. Whatever the outcome, the
                        // code falls through to restore actDB, rebuild the vacant project power
                        // data and reload both project tables.
                        ChangeConnectMDB(1);

                        if (STC_GLB.mgo_Dba.Update_voltage_RelatedTable(_VoltageFlag) < Consts.ZERO)
                        {
                            MessageBox.Show("Error!! Working voltage ");
                        }
                    }

                    //Original DB Connection
                    ChangeConnectMDB(actDB);

                    //Create VacantProject_Power Data
                    make_VacantProject_PowerData();

                    //再取得
                    Utils._dtProject_Power   = STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
                    // Both project power tables are reloaded with argument 1, unlike the copies
                    // above that use 0. Utils._dtProject_Power and Utils._dtProject_TtlPower then
                    // reflect the updated voltage-related tables.
                    Utils._dtProject_TtlPower = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
                }

            }

        }

        #endregion

        /// <summary>
        /// start program
        /// </summary>
        public void Start_Program(string ws_Program, string[] ps_arg)
        {
            // A missing executable makes the method return quietly, with no message and no process
            // started.
            if (File.Exists(ws_Program) == false)
            {
                return;
            }

            // Non-empty arguments are joined, each followed by one space, and empty strings are
            // skipped. Example: {"a", "", "b"} becomes "a b " with a trailing space. No quoting is
            // added, so an argument containing spaces reaches the program as separate words.
            string ls_endarg = "";
            for (int i = 0; i < ps_arg.Length; i++)
            {
                if (ps_arg[i] != "")
                {
                    ls_endarg = ls_endarg + ps_arg[i] + " ";
                }
            }

            Process pc = Process.Start(ws_Program, ls_endarg);
            // The caller is blocked until the started program exits. The handle is then closed and
            // disposed.
            pc.WaitForExit();
            pc.Close();
            pc.Dispose();
        }


        #region ■□■  Display the currency ■□■

        /// <summary>
        /// Display the currency.
        /// </summary>
        /// <param name="pl_Currency"></param>
        /// <param name="pdtRow"></param>
        public void Disp_Current_Currency_(Label pl_Currency, DataRow pdtRow)
        {
            // A null row leaves the label's current text unchanged.
            if (pdtRow != null)
            {
                int _currencyNo = STC_GLB.Cnvrt_int(0, pdtRow["LCID"].ToString());

                // The LCID column, converted to an int, is passed to get_CurrencySymbol, and its
                // result replaces the label text.
                pl_Currency.Text = get_CurrencySymbol(_currencyNo);
            }
        }
        
        /// <summary>
        /// Get the currency number
        /// </summary>
        /// <param name="pdtRow"></param>
        /// <returns></returns>
        public int Get_Current_Currency_No(DataRow pdtRow)
        {
            // This reads the Currency_No column, not the LCID column used by
            // Disp_Current_Currency_.
            int _currencyNo = STC_GLB.Cnvrt_int(0, pdtRow["Currency_No"].ToString());

            // Only 12 passes through unchanged, and every other value, including unparsable text,
            // becomes 11. Example: 5 returns 11 and 12 returns 12, so the method has just two
            // possible results.
            if (_currencyNo != 12)
            {
                _currencyNo = 11;
            }

            // Return macro
            return _currencyNo;
        }

        #endregion


        #region ■□■  Catching of simultanity coefficient and continuous cooling ■□■
        
        /// <summary>
        /// Catching of simultanity coefficient and continuous cooling
        /// </summary>
        /// <param name="ps_PercialFlg"></param>
        /// <returns></returns>
        public int[] Separate_ParcialFlag(string ps_PercialFlg)
        {
            // Initialize
            int[] _piData = new int[2];

            //To Long type
            int result = STC_GLB.Cnvrt_int(0, ps_PercialFlg);

            //Continuous cooling
            if ((result & 1) != Consts.ZERO)
            {
                // Bit 1 of the stored value maps to slot 0. Example: "3" gives {ON, ON}, "2" gives
                // {0, ON} and "1" gives {ON, 0}. Slots whose bit is clear keep the array default
                // 0.
                _piData[Consts.ZERO] = Consts.ON;
            }

            //Simultaneity coefficient
            if ((result & 2) != Consts.ZERO)
            {
                // Bit 2 maps to slot 1. Higher bits are ignored, so "6" decodes the same as "2".
                _piData[Consts.ONE] = Consts.ON;
            }

            // Return values
            return _piData;
        }

        /// <summary>
        /// To Binary
        /// </summary>
        /// <param name="ps_Coolig"></param>
        /// <param name="ps_Heating"></param>
        /// <returns></returns>
        public int BCD_ParcialFlag(string ps_Coolig, string ps_Heating)
        {
            // Initialize
            int _result = Consts.ZERO;

            //Continuous cooling
            if (STC_GLB.Cnvrt_int(0, ps_Coolig) == Consts.ON)
            {
                // This is the inverse of Separate_ParcialFlag: the cooling flag contributes bit 1
                // and the second flag bit 2. Example: both ON gives 3, which Separate_ParcialFlag
                // decodes back to {ON, ON}. A value that is not exactly ON contributes nothing.
                _result = 1;
            }

            //Simultaneity coefficient
            if (STC_GLB.Cnvrt_int(0, ps_Heating) == Consts.ON)
            {
                // Addition works as a bitwise OR here because the two contributions never overlap.
                _result = _result + 2;
            }

            // Return values
            return _result;
        }

        #endregion

        #region ■□■  Indoor Index set to datatable ■□■
        /// <summary>
        /// Indoor Index set to datatable PP length
        /// </summary>
        /// <param name="pdt_PPDxLength"></param>
        /// <param name="pdt_Indoor"></param>
        public void Add_IndoorIndex2DxPP(ref DataTable pdt_PPDxLength, DataTable pdt_Indoor)
        {
            // An empty table returns before the column is added, so callers cannot rely on
            // INDR_Index existing when there are no rows.
            if (pdt_PPDxLength.Rows.Count == Consts.ZERO)
            {
                return;
            }
            // The Int32 column is added only once. On repeated calls, rows without a match keep
            // their earlier value rather than being reset to DBNull.
            if (pdt_PPDxLength.Columns.Contains("INDR_Index") == false)
            {
                pdt_PPDxLength.Columns.Add("INDR_Index", typeof(System.Int32));
            }

            // Rows are matched to indoor units by CnectOrder, and the first matching indoor row's
            // INDR_Index is copied. Update_DxPPLength later uses this column to find the owning
            // indoor unit again.
            for (int i = 0; i < pdt_PPDxLength.Rows.Count; i++)
            {
                DataRow[] _srow = pdt_Indoor.Select(string.Format("CnectOrder = {0}", 
                                                           pdt_PPDxLength.Rows[i]["CnectOrder"].ToString()));
                // A PP row whose CnectOrder has no indoor row is left as is, so its INDR_Index
                // stays DBNull on a newly added column.
                if (_srow.Length == Consts.ZERO)
                {
                    continue;
                }

                pdt_PPDxLength.Rows[i]["INDR_Index"] 
                    = STC_GLB.Cnvrt_int(0, _srow[Consts.ZERO]["INDR_Index"].ToString());

            }

        }

        /// <summary>
        /// Indoor Index set to datatable Remote control group
        /// </summary>
        /// <param name="pdt_RcGr"></param>
        /// <param name="pdt_Indoor"></param>
        public void Add_IndoorIndex2RcGr(ref DataTable pdt_RcGr, DataTable pdt_Indoor)
        {
            // Same early return as Add_IndoorIndex2DxPP: no rows means no INDR_Index column is
            // added.
            if (pdt_RcGr.Rows.Count == Consts.ZERO)
            {
                return;
            }
            if (pdt_RcGr.Columns.Contains("INDR_Index") == false)
            {
                pdt_RcGr.Columns.Add("INDR_Index", typeof(System.Int32));
            }

            // Each remote-group row receives the INDR_Index of the indoor row with the same
            // CnectOrder. Update_RmConGr and Get_YoungestOrder look up indoor rows by this value.
            for (int i = 0; i < pdt_RcGr.Rows.Count; i++)
            {
                DataRow[] _srow = pdt_Indoor.Select(string.Format("CnectOrder = {0}", 
                                                           pdt_RcGr.Rows[i]["CnectOrder"].ToString()));
                if (_srow.Length == Consts.ZERO)
                {
                    continue;
                }

                // Only the first match is used. If several indoor rows share a CnectOrder, the
                // others are ignored.
                pdt_RcGr.Rows[i]["INDR_Index"] 
                    = STC_GLB.Cnvrt_int(0, _srow[Consts.ZERO]["INDR_Index"].ToString());
            }

        }

        #endregion

        #region ■□■  Update the datatable ■□■
        
        /// <summary>
        /// Update the datatable 
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_ConnectInfo"></param>
        public void Update_ConnectInf(int pi_Outdr_Index, DataTable pdt_ConnectInfo)
        {
            DataRow[] _srows;
            int       i;

            // Delete the same Outdr_Index
            _srows = Utils._dstOutdoor.Tables[Consts.ONE].Select(
                           string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            // Rows.Remove detaches rows outright instead of marking them Deleted, so this
            // outdoor's old connection rows leave the table immediately.
            foreach (DataRow _srow in _srows)
            {
                Utils._dstOutdoor.Tables[Consts.ONE].Rows.Remove(_srow);
            }

            // Add a new record
            for (i = 0; i < pdt_ConnectInfo.Rows.Count; i++)
            {
                // Every source row is added without checking its Outdr_Index. The caller's table
                // is expected to hold only this outdoor's rows.
                DataRow _nRow = Utils._dstOutdoor.Tables[Consts.ONE].NewRow();
                
                // ItemArray copies values by position, so the source table needs the same column
                // order as the target. Setting more values than the target has columns throws.
                _nRow.ItemArray = pdt_ConnectInfo.Rows[i].ItemArray;

                Utils._dstOutdoor.Tables[Consts.ONE].Rows.Add(_nRow);
            }
            
        }

        
        /// <summary>
        /// Update the datatable 
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_ConnectRBInfo"></param>
        /// <param name="pi_HrFlag"></param>
        public void Update_RbConnect(int pi_Outdr_Index, DataTable pdt_ConnectRBInfo,
                                     int pi_HrFlag)
        {
            // Table 5 only exists when the DataSet holds at least six tables. With fewer, the
            // method returns before touching anything.
            if (Utils._dstOutdoor.Tables.Count <= 5)
            {
                return;
            }
            DataRow[] _srows;
            int       i;

            // Delete the same Outdr_Index
            _srows = Utils._dstOutdoor.Tables[5].Select(
                           string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            // Old rows are removed before the flag is checked. When pi_HrFlag is not ON, the
            // outdoor simply ends up with no rows in table 5.
            foreach (DataRow _srow in _srows)
            {
                Utils._dstOutdoor.Tables[5].Rows.Remove(_srow);
            }

            // Add a new record
            if (pi_HrFlag == Consts.ON)
            {
                // Rows are copied position by position through ItemArray, as in Update_ConnectInf.
                for (i = 0; i < pdt_ConnectRBInfo.Rows.Count; i++)
                {
                    DataRow _nRow = Utils._dstOutdoor.Tables[5].NewRow();
                
                    _nRow.ItemArray = pdt_ConnectRBInfo.Rows[i].ItemArray;

                    Utils._dstOutdoor.Tables[5].Rows.Add(_nRow);
                }
            }
            
        }

        /// <summary>
        /// Update the datatable of PP length
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_IndrPipe"></param>
        public void Update_PPLength(int pi_Outdr_Index, DataTable pdt_IndrPipe, DataRow pdtRow)
        {
            // The guard keeps index 3 in range. With three or fewer tables nothing is removed or
            // added.
            if (Utils._dstOutdoor.Tables.Count <= 3)
            {
                return;
            }
            DataRow[] _srows;
            int       i;

            // Delete the same Outdr_Index
            _srows = Utils._dstOutdoor.Tables[3].Select(
                           string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            foreach (DataRow _srow in _srows)
            {
                Utils._dstOutdoor.Tables[3].Rows.Remove(_srow);
            }

            // Add a new record
            if (STC_GLB.Cnvrt_int(0, pdtRow["PipeInFlg"].ToString()) == Consts.ON)
            {
                // New pipe rows are added only when the outdoor row's PipeInFlg is ON. Otherwise
                // the removal above leaves this outdoor with no indoor pipe rows.
                for (i = 0; i < pdt_IndrPipe.Rows.Count; i++)
                {
                    DataRow _nRow = Utils._dstOutdoor.Tables[3].NewRow();

                    _nRow.ItemArray = pdt_IndrPipe.Rows[i].ItemArray;

                    Utils._dstOutdoor.Tables[3].Rows.Add(_nRow);
                }
            }
            
        }

        /// <summary>
        /// Update the datatable of Outdoor PP length
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_OutdoorPP"></param>
        /// <param name="pdtRow"></param>
        public void Update_OutdoorPPLength(int pi_Outdr_Index, DataTable pdt_OutdoorPP, DataRow pdtRow)
        {
            // Same replace pattern as Update_PPLength, applied to table 2 and also gated by the
            // outdoor row's PipeInFlg.
            if (Utils._dstOutdoor.Tables.Count <= 2)
            {
                return;
            }
            DataRow[] _srows;
            int       i;

            // Delete the same Outdr_Index
            _srows = Utils._dstOutdoor.Tables[2].Select(
                           string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            foreach (DataRow _srow in _srows)
            {
                Utils._dstOutdoor.Tables[2].Rows.Remove(_srow);
            }

            // Add a new record
            if (STC_GLB.Cnvrt_int(0, pdtRow["PipeInFlg"].ToString()) == Consts.ON)
            {
                // Rows are copied by position and must match table 2's column layout.
                for (i = 0; i < pdt_OutdoorPP.Rows.Count; i++)
                {
                    DataRow _nRow = Utils._dstOutdoor.Tables[2].NewRow();

                    _nRow.ItemArray = pdt_OutdoorPP.Rows[i].ItemArray;

                    Utils._dstOutdoor.Tables[2].Rows.Add(_nRow);
                }
            }
            
        }

        /// <summary>
        /// Update the datatable of PP length
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_PPDxLength"></param>
        /// <param name="pdt_Indoor"></param>
        public void Update_DxPPLength(int pi_Outdr_Index, DataTable pdt_PPDxLength, 
                                      DataTable pdt_Indoor)
        {
            // Until the DX pipe table has been created, the call does nothing.
            if(Utils._dtIndrPipeDX == null)
            {
                return;
            }
            DataRow[] _srows;
            int       i;

            // Delete the Outdr_Index of row which is a entry.
            _srows = Utils._dtIndrPipeDX.Select(string.Format("Outdr_Index = {0}", pi_Outdr_Index));
            // Rows for this outdoor are detached before re-adding, so calling the method twice
            // does not duplicate entries.
            foreach (DataRow _srow in _srows)
            {
                Utils._dtIndrPipeDX.Rows.Remove(_srow);
            }

            // Add a new record
            for (i = 0; i < pdt_PPDxLength.Rows.Count; i++)
            {
                // INDR_Index must already have been filled by Add_IndoorIndex2DxPP. A DBNull value
                // converts through Cnvrt_int and is then looked up like any other number.
                int _iindr_idx = STC_GLB.Cnvrt_int(0, 
                                                    pdt_PPDxLength.Rows[i]["INDR_Index"].ToString());

                // The indoor row is looked up again to confirm ownership and to read its current
                // connection order.
                DataRow[] _ssrow = pdt_Indoor.Select(string.Format("INDR_Index = {0}", _iindr_idx));

                if (_ssrow.Length == Consts.ZERO)
                {
                    continue;
                }
                // Rows whose indoor unit belongs to another outdoor are skipped. Example: if
                // INDR_Index 7 belongs to outdoor 2 with CnectOrder 4, a call for outdoor 2 adds a
                // row with CnectOrder 4, and a call for outdoor 3 skips it.
                if (STC_GLB.Cnvrt_int(0, 
                    _ssrow[Consts.ZERO]["Outdr_Index"].ToString()) != pi_Outdr_Index)
                {
                    continue;
                }

                // CnectOrder comes from the indoor table, not from the PP row, so the stored order
                // follows the indoor unit's current position.
                int _iCnOrder = STC_GLB.Cnvrt_int(0, 
                    _ssrow[Consts.ZERO]["CnectOrder"].ToString());

                DataRow _nRow = Utils._dtIndrPipeDX.NewRow();

                // Unlike the ItemArray copies above, columns are set by name here. The PP table's
                // layout may therefore differ, as long as it has Series and Plength_1 to
                // Plength_4.
                _nRow["Outdr_Index"]   = pi_Outdr_Index;
                _nRow["Series"]        = pdt_PPDxLength.Rows[i]["Series"].ToString();
                _nRow["CnectOrder"]    = _iCnOrder;
                _nRow["Plength_1"]     = STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_1"].ToString());
                _nRow["Plength_2"]     = STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_2"].ToString());
                _nRow["Plength_3"]     = STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_3"].ToString());
                _nRow["Plength_4"]     = STC_GLB.Cnvrt_Double(pdt_PPDxLength.Rows[i]["Plength_4"].ToString());

                Utils._dtIndrPipeDX.Rows.Add(_nRow);

            }

        }

        /// <summary>
        /// Update the datatable of Remote Controller Group
        /// </summary>
        /// <param name="pi_Outdr_Index"></param>
        /// <param name="pdt_RcGr"></param>
        /// <param name="pdt_Indoor"></param>
        public void Update_RmConGr(int pi_Outdr_Index, DataTable pdt_RcGr, 
                                   DataTable pdt_Indoor)
        {
            // Table 4 needs at least five tables in the DataSet. Otherwise nothing changes.
            if (Utils._dstOutdoor.Tables.Count <= 4)
            {
                return;
            }

            // Delete the same Outdr_Index
            foreach (DataRow _srow in Utils._dstOutdoor.Tables[4].Select(
                           string.Format("Outdr_Index = {0}", pi_Outdr_Index)))
            {
                // Delete marks the rows as Deleted instead of detaching them. They stay in the
                // table until changes are accepted, but Select's default filter of current rows no
                // longer returns them.
                _srow.Delete();
            }

            // Multiple Remocon
            List<int> RCGrNoList = new List<int>();
            // Group numbers of zero or less mark rows with no remote group, and such rows are
            // never written back.
            for (int i = Consts.ZERO; i < pdt_RcGr.Rows.Count; i++)
            {
                int _iRcGrNo = STC_GLB.Cnvrt_int(0, pdt_RcGr.Rows[i]["RCGrNo"].ToString());
                if (_iRcGrNo <= Consts.ZERO)
                {
                    continue;
                }

                // Distinct group numbers are collected in first-seen order, so each group is
                // written once.
                Add_RCGrNoList(ref RCGrNoList, _iRcGrNo);
            }

            // 複数リモコンを同じレコードに登録
            foreach (int RcGrNo in RCGrNoList)
            {
                // Every row sharing the group number is written in one pass. All of them receive
                // the same stored group value.
                DataRow[] _srows = pdt_RcGr.Select(string.Format("RCGrNo = {0}", RcGrNo));
                
                // The stored group number becomes the lowest CnectOrder among the group's indoor
                // units. Example: group 3 covering indoor units at CnectOrder 5 and 2 is stored
                // with RCGrNo 2 on both rows.
                int _iTmp_Order = Get_YoungestOrder(pdt_Indoor, _srows);

                foreach (DataRow _srow in _srows)
                {
                    int _iINDR_Idx = STC_GLB.Cnvrt_int(0, _srow["INDR_Index"].ToString());
                    DataRow[] _ssrows = pdt_Indoor.Select(string.Format("INDR_Index = {0}", _iINDR_Idx));
                    
                    if (_ssrows.Length == Consts.ZERO)
                    {
                        continue;
                    }
                    DataRow _nRow = Utils._dstOutdoor.Tables[4].NewRow();
                    // Outdr_Index is taken from the group row, not from pi_Outdr_Index, so the
                    // caller's rows must carry the right outdoor index.
                    _nRow["Outdr_Index"] 
                        = STC_GLB.Cnvrt_int(0, _srow["Outdr_Index"].ToString());
                    _nRow["Series"]      = _srow["Series"].ToString();
                    _nRow["CnectOrder"]  
                        = STC_GLB.Cnvrt_int(0, _ssrows[Consts.ZERO]["CnectOrder"].ToString());
                    // Get_YoungestOrder returns 9999 only when none of the group's rows find an
                    // indoor row. In that case the inner loop skips every row, so that value is
                    // never written.
                    _nRow["RCGrNo"] 
                        = _iTmp_Order;
                    Utils._dstOutdoor.Tables[4].Rows.Add(_nRow);
                }
            }
            
        }
        /// <summary>
        /// The number is appended only if it is not already present, which keeps the list free of
        /// duplicates and in insertion order.
        /// </summary>
        private void Add_RCGrNoList(ref List<int> p_RCGrNoList, int pi_RCGrNo)
        {

            bool _bFlg = false;
            foreach (int _iRCGrNo in p_RCGrNoList)
            {
                if (_iRCGrNo == pi_RCGrNo)
                {
                    _bFlg = true;
                    break;
                }
            }
            if (!_bFlg)
                p_RCGrNoList.Add(pi_RCGrNo);
        }
        /// <summary>
        /// Returns the smallest CnectOrder among the indoor rows matched by INDR_Index for the
        /// given rows.
        /// </summary>
        private int Get_YoungestOrder(DataTable pdt_Indoor, DataRow[] pdtRows)
        {
            // This starting value is returned unchanged when no indoor row matches. Any real order
            // below it replaces it.
            int _ret_lowest = 9999;

            foreach (DataRow _row in pdtRows)
            {
                int _iINDR_Idx = STC_GLB.Cnvrt_int(0, _row["INDR_Index"].ToString());
                DataRow[] _srows = pdt_Indoor.Select(string.Format("INDR_Index = {0}", _iINDR_Idx));
                foreach (DataRow _srow in _srows)
                {
                    int _iCnectOrder = STC_GLB.Cnvrt_int(0, _srow["CnectOrder"].ToString());
                    if (_ret_lowest > _iCnectOrder)
                    {
                        _ret_lowest = _iCnectOrder;
                    }
                }
            }
            return _ret_lowest;
        }
        #endregion

        /// <summary>
        /// Reset all cooling indoors
        /// </summary>
        /// <param name="gdt_Indoor"></param>
        /// <param name="gdt_RBInfo"></param>
        public void Reset_AllCoolingIndoor(ref DataTable gdt_Indoor, ref DataTable gdt_RBInfo)
        {
            // Only indoor rows whose CHFlag is ON and whose type is neither VAL_IDX_30001 nor
            // VAL_IDX_30002 are reset. Rows of those two types keep their flag.
            for (int i = Consts.ZERO; i < gdt_Indoor.Rows.Count; i++)
            {
                int _iTp = STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["INDR_Type"].ToString());

                if (STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CHFlag"].ToString())
                        == Consts.ON && _iTp != Consts.VAL_IDX_30001
                                     && _iTp != Consts.VAL_IDX_30002)
                {
                    // The indoor flag is switched off first, then the matching RB row is updated.
                    // Only the first RB row with the same CnectOrder changes, and an indoor unit
                    // with no RB row just loses its flag.
                    gdt_Indoor.Rows[i]["CHFlag"] = Consts.OFF;

                    //Indoor CNOrder
                    int _iCnOrder = STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CnectOrder"].ToString());

                    // Renew the rbinformation
                    DataRow[] _dr = gdt_RBInfo.Select(string.Format("CnectOrder = {0}", _iCnOrder));
                    if (_dr.Length > Consts.ZERO)
                    {
                        _dr[Consts.ZERO]["RbInfo"] = Consts.OFF;
                    }
                }
            }
        }

        /// <summary>
        /// Flag whether it is the one where all indoors connect to HR-I are;interlock.
        /// </summary>
        /// <param name="pdt_RbConnect"></param>
        /// <returns></returns>
        public bool Is_AllIndoor_Rb4Multi_Linking(DataTable pdt_RbConnect)
        {
            //Initialize
            bool _ret_flg = false;

            // A missing table counts as not linked.
            if (pdt_RbConnect == null)
            {
                return _ret_flg;
            }

            // The total row count is the baseline: every row must be either a counted RB row or an
            // unlinked one for the result to be true.
            int _cnct_All = pdt_RbConnect.Rows.Count;

            //First indoor conection flag
            DataRow[] _dRw = pdt_RbConnect.Select("CnectOrder = 1");
            
            // Check the connection
            if (_dRw.Length == Consts.ONE)
            {
                // Exactly one row must have CnectOrder 1. In the first case it has RBInfo 2 with
                // RB_Mconnect ON, and the table must then contain exactly two rows with RBInfo 2
                // and RB_Mconnect 1.
                if (STC_GLB.Cnvrt_int(0, _dRw[Consts.ZERO]["RBInfo"].ToString()) == 2
                 && STC_GLB.Cnvrt_int(0, _dRw[Consts.ZERO]["RB_Mconnect"].ToString()) == Consts.ON)
                {
                    _dRw = pdt_RbConnect.Select("RBInfo = 2 And RB_Mconnect = 1");

                    //Check number of CN-RBs(2)
                    if (_dRw.Length == Consts.TWO)
                    {
                        // All other rows must have RBInfo -1 and RB_Mconnect 0. Example: with five
                        // rows, two (2, 1) rows and three (-1, 0) rows give 5 - 2 = 3, so the
                        // result is true. Any other mix is false.
                        _dRw = pdt_RbConnect.Select("RBInfo = -1 And RB_Mconnect = 0");

                        // Same number as All Indoor
                        if (_dRw.Length == _cnct_All - Consts.TWO)
                        {
                            _ret_flg = true;
                        }
                    }
                }
                else if (STC_GLB.Cnvrt_int(0, _dRw[Consts.ZERO]["RBInfo"].ToString()) == 2
                 && STC_GLB.Cnvrt_int(0, _dRw[Consts.ZERO]["RB_Mconnect"].ToString()) == Consts.OFF)
                {
                    // no multinavi

                    _dRw = pdt_RbConnect.Select("RBInfo = -1 And RB_Mconnect = 0");
                    
                    // Same number as All Indoor
                    if (_dRw.Length == _cnct_All - Consts.ONE)
                    {
                        // In this second case the first row has RBInfo 2 with RB_Mconnect OFF, and
                        // every remaining row must be (-1, 0). Example: four rows, the first (2,
                        // 0) and three (-1, 0), give true. Any other combination on the first row
                        // leaves the result false.
                        _ret_flg = true;
                    }
                }
            }

            return _ret_flg;
        }

        #region ■□■  Get the size of display ■□■
        /// <summary>
        /// Get all display size and return macro
        /// </summary>
        /// <returns></returns>
        public int[] Get_PrimaryDisplayWorkingAreaSize()
        {
            // The working area excludes areas reserved by the taskbar or docked windows. The
            // result is {width, height} of the primary screen only.
            int[] _resultSize = new int[]{
                Screen.PrimaryScreen.WorkingArea.Width,
                Screen.PrimaryScreen.WorkingArea.Height
            };
            return _resultSize;
        }

        /// <summary>
        /// Get display size and return macro
        /// </summary>
        /// <param name="p_Form"></param>
        /// <returns></returns>
        public int[] Get_DisplayWorkingAreaSize(Form p_Form)
        {
            //Initialized
            int[] _Ret_Size = new int[2];

            // Access to the display panel where the Form belongs
            Screen _s = Screen.FromControl(p_Form);
            
            // Size setting 
            _Ret_Size[Consts.ZERO] = _s.WorkingArea.Width;
            // Screen.FromControl picks the display holding the largest part of the form, so a form
            // spanning two monitors is measured against the one showing most of it.
            _Ret_Size[Consts.ONE] = _s.WorkingArea.Height;
            return _Ret_Size;
            
        }

        /// <summary>
        /// Compare both sizes 
        /// </summary>
        /// <param name="p_Form"></param>
        /// <param name="p_Pos"></param>
        /// <returns></returns>
        public bool Get_DisplaySize(Form p_Form, out int[] p_Pos)
        {
            //Initialized
            bool _Ret_bFlg = false;
            // The out array is created before any check, so the caller always receives two values.
            p_Pos = new int[2];

            // Access to the display panel where the Form belongs
            int[] _iDispSize;
            // The shared Utils._frmWidth and Utils._frmHeight are clamped in place, and later
            // readers see the reduced size. The return value is true if either dimension was
            // reduced.
            _iDispSize = Get_DisplayWorkingAreaSize(p_Form);

            //Check the width and height
            if (Utils._frmWidth > _iDispSize[Consts.ZERO])
            {
                Utils._frmWidth = _iDispSize[Consts.ZERO];
                _Ret_bFlg = true;
            }
            if (Utils._frmHeight > _iDispSize[Consts.ONE])
            {
                Utils._frmHeight = _iDispSize[Consts.ONE];
                _Ret_bFlg = true;
            }

            //Set the central origin
            p_Pos[Consts.ZERO] = (_iDispSize[Consts.ZERO] - Utils._frmWidth) / Consts.TWO;
            // The offsets centre the form inside the working area's size and use integer division.
            // Example: area 1920x1040 and form 1000x800 give (460, 120) and false. A 2000-wide
            // form is clamped to 1920, giving x 0 and true. The screen's own origin is not added.
            p_Pos[Consts.ONE] = (_iDispSize[Consts.ONE] - Utils._frmHeight) / Consts.TWO;
            
            return _Ret_bFlg;
            
        }

        /// <summary>
        /// get display left top coordinates
        /// </summary>
        /// <param name="p_Form"></param>
        /// <returns></returns>
        public int[] getDisplayLeftTop(Form p_Form)
        {
            // Bounds covers the whole display, including the taskbar. For a secondary monitor X or
            // Y can be non-zero or negative.
            int[] _Ret_pos = new int[2];

            // Access to the display panel where the Form belongs
            Screen _s = Screen.FromControl(p_Form);
            
            // Position setting 
            _Ret_pos[0] = _s.Bounds.X;
            // The result is {left, top} of the display holding most of the form.
            _Ret_pos[1] = _s.Bounds.Y;

            return _Ret_pos;
        }
        #endregion

        #region ■□■  Calculate Total Indoor ModelCD ■□■
        /// <summary>
        /// Calculate Total Indoor ModelCD
        /// </summary>
        /// <param name="wdtView"></param>
        /// <returns></returns>
        public double Calc_TotalIndoor_ModelCD(DataView wdtView)
        {
            // An empty view returns 0. Rows hidden by the view's filter are not counted.
            double dTtl = Consts.ZERO;
            for (int i = 0; i < wdtView.Count; i++)
            {
                // Each row's INDR_Model is looked up separately and the per-model values are
                // summed. Duplicate models are counted once per row.
                dTtl = dTtl + STC_GLB.mgo_Dba.Get_IndoorModelCD(wdtView[i]["INDR_Model"].ToString());
            }

            return dTtl;
        }


        #endregion

        #region ■□■  Check pipe change 3 ■□■
        /// <summary>
        /// Verify that pipe change 3 ios correct
        /// </summary>
        /// <param name="ps_INDR_Model"></param>
        /// <param name="ps_PDLngth"></param>
        /// <returns></returns>
        public bool DoesChangeJ3L_PipeDiaD(string ps_INDR_Model, string ps_PDLngth)
        {
            // The result is true only when every check holds. The outdoor row must have PipeInFlg
            // ON and a V3 type flag of 2, the indoor model's SLM flag must have bit 2 set, and
            // condition set 5 must have a row. Finally the converted pipe length must be at least
            // that row's Length1.
            DataAccess_Class DA = new DataAccess_Class();

            // Correct or not
            bool _bRet = false;
            
            // Convert to mm
            UnitConversion UC = new UnitConversion();

            // Check == IndoorPipeLength
            if (STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == Consts.ON)
            {
                // Check == V3 Type
                if (DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 2)
                {
                    // Check the pipe change of indoor unit
                    if ((DA.Get_Indoor_SlmConFlg(ps_INDR_Model) & 2) == 2)
                    {
                        // get SLM Pipe Condition(user Large Button)
                        DataTable _dtTmp_CHG = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(5);
                        // With no condition row there is no threshold, so the answer stays false.
                        if (_dtTmp_CHG.Rows.Count > Consts.ZERO)
                        {
                            // Length of Pipe(Convert Inch to mm)
                            double gs_PD = UC.CnvertStdLemgth(ps_PDLngth);

                            // Length of Threshold
                            double gs_ThringStd = STC_GLB.Cnvrt_Double(_dtTmp_CHG.Rows[Consts.ZERO]["Length1"].ToString());

                            // Over Th Length?
                            if (gs_PD >= gs_ThringStd)
                            {
                                _bRet = true;
                            }
                        }
                    }
                }
            }

            // Return 
            return _bRet;
        }


        /// <summary>
        /// Verify that pipe change 3 ios correct
        /// </summary>
        /// <param name="pd_PLngth"></param>
        /// <returns></returns>
        public bool DoesChangeJ3L_PipeDiaB(double pd_PLngth)
        {
            // Unlike DoesChangeJ3L_PipeDiaD, neither PipeInFlg nor an indoor flag is checked: only
            // the outdoor type's V3 flag and condition set 6 matter. pd_PLngth is compared as
            // given, without unit conversion.
            DataAccess_Class DA = new DataAccess_Class();
            // Convert to mm
            UnitConversion UC = new UnitConversion();

            // Correct or not
            bool _bRet = false;
            
            // Check the Outdr_Type
            if (DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 2)
            {
                // get SLM Pipe Condition(user Large Button)
                DataTable _dtTmp_CHG = STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(6);
                if (_dtTmp_CHG.Rows.Count > Consts.ZERO)
                {
                    // Length of Threshold
                    double gs_ThringStd = STC_GLB.Cnvrt_Double(_dtTmp_CHG.Rows[Consts.ZERO]["Length1"].ToString());

                    // Either threshold alone is enough. Example: with Length1 100 and Length2 130,
                    // a length of 80 still gives true if ActConnect is 135, and false if it is
                    // 120.
                    if (pd_PLngth >= gs_ThringStd)
                    {
                        _bRet = true;
                    }
                    else
                    {
                        // Actual connection
                        double gs_ActConnct = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActConnect"].ToString());

                        // Lenght of Threshold
                        double gs_ThrInStd = STC_GLB.Cnvrt_Double(_dtTmp_CHG.Rows[Consts.ZERO]["Length2"].ToString());
                        // ActConnect is read from the current outdoor row, so Utils._dtRowOutdoor
                        // must be set before this call.
                        if (gs_ActConnct >= gs_ThrInStd)
                        {
                            _bRet = true;
                        }
                    }
                }
            }
            
            // Return 
            return _bRet;
        }

        #endregion

        /// <summary>
        /// get pipe dia of PipeB
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ps_OutDR_Model"></param>
        /// <param name="pd_PLngth"></param>
        public void get_PipeDiaOfPipeB(string ps_Series, string ps_OutDR_Model, double pd_PLngth)
        {
            // The results are written to the Utils pipe-B fields instead of being returned.
            // Callers read Utils.pd_PipeBGas and the related fields afterwards.
            DataAccess_Class DA = new DataAccess_Class();
            int _iTotalHP = Consts.ZERO;

            // Outdoor Model(at Cooling and Heat recovery)
            DataTable _dt_Tmp = STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);
            // An unknown model sets only the gas diameter to 999.9 and returns. The other pipe-B
            // fields and Utils._dtR_PipeB keep their earlier values.
            if (_dt_Tmp.Rows.Count == Consts.ZERO)
            {
                Utils.pd_PipeBGas = 999.9;
                return;
            }

            // Calc HP
            for (int j = Consts.ZERO; j < _dt_Tmp.Rows.Count; j++)
            {
                // Total HP is the sum over all combination modules. Example: modules of 8 and 10
                // HP give 18, and that total selects the size row.
                _iTotalHP = _iTotalHP + STC_GLB.Cnvrt_int(0, _dt_Tmp.Rows[j]["HP"].ToString());
            }

            // Get the length of the pipe and surround it with ft.
            double _ActPLngth = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
            // The real pipe length is preferred. When it is zero or unparsable, the method falls
            // back to ActPLength.
            if (_ActPLngth == Consts.ZERO)
            {
                _ActPLngth = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
            }
            
            // Get diameter of the pipe on the Outdoor side
            DataTable _dt_MPipe = STC_GLB.mgo_Dba.Get_M_PipeSize_B(ps_Series, _iTotalHP,
                                                                   STC_GLB.Cnvrt_int(0,
                                                                   Utils._dtRowOutdoor["OutDR_Type"].ToString()),
                                                                   _ActPLngth);
            // Without a matching size row, all pipe-B fields keep their previous values.
            if (_dt_MPipe.Rows.Count > Consts.ZERO)
            {
                // The numeric fields are rounded to two places after the decimal separator has
                // been converted. The string fields keep the converted text, and the _ft strings
                // are copied without conversion.
                Utils.pd_PipeBGas = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Gas"].ToString())), 2);
                Utils.pd_PipeBLiquid = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Liquid"].ToString())), 2);
                Utils.pd_PipeBDsc = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Dsc"].ToString())), 2);
                Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Liquid"].ToString());
                Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Gas"].ToString());
                Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["PPDia_Dsc"].ToString());
                Utils.ps_PipeBLiquid_ft = _dt_MPipe.Rows[Consts.ZERO]["PPDia_Liquid_ft"].ToString();
                Utils.ps_PipeBGas_ft = _dt_MPipe.Rows[Consts.ZERO]["PPDia_Gas_ft"].ToString();
                Utils.ps_PipeBDsc_ft = _dt_MPipe.Rows[Consts.ZERO]["PPDia_Dsc_ft"].ToString();

                // If the threshold check passes, every diameter from the ordinary columns is
                // replaced by its Th_ column counterpart. pd_PLngth is used only for this check,
                // not for the size lookup.
                if (DoesChangeJ3L_PipeDiaB(pd_PLngth))
                {
                    Utils.pd_PipeBGas = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Gas"].ToString())), 2);
                    Utils.pd_PipeBLiquid = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Liquid"].ToString())), 2);
                    Utils.pd_PipeBDsc = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Dsc"].ToString())), 2);
                    Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Liquid"].ToString());
                    Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Gas"].ToString());
                    Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(_dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Dsc"].ToString());
                    Utils.ps_PipeBLiquid_ft = _dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Liquid_ft"].ToString();
                    Utils.ps_PipeBGas_ft = _dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Gas_ft"].ToString();
                    Utils.ps_PipeBDsc_ft = _dt_MPipe.Rows[Consts.ZERO]["Th_PPDia_Dsc_ft"].ToString();
                }

                // NewRow gives a detached row with the query table's schema. The first row's
                // values are copied into it, so Utils._dtR_PipeB stays usable after the query
                // table is gone.
                Utils._dtR_PipeB = _dt_MPipe.NewRow();
                Utils._dtR_PipeB.ItemArray = _dt_MPipe.Rows[Consts.ZERO].ItemArray;
            }

        }

        /// <summary>
        /// Get Application Version
        /// </summary>
        /// <param name="pi_kind"></param>
        /// <param name="ps_filename"></param>
        /// <returns></returns>
        public string Get_FileVersion(int pi_kind, string ps_filename)
        {
            // A missing file, or a kind other than 0 or 1, returns an empty string.
            string ls_ver = "";
            if (File.Exists(ps_filename))
            {
                FileVersionInfo ver = FileVersionInfo.GetVersionInfo(ps_filename);
                switch (pi_kind)
                {
                    case 0:
                        // FileVersionInfo returns null for this property when the file has no
                        // version resource, so the result can be null.
                        ls_ver = ver.FileVersion;
                        break;
                    case 1:
                        ls_ver = ver.ProductVersion;
                        break;
                }
            }
            return ls_ver;
        }
        
        /// <summary>
        /// Check whether the file is locked
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool IsFileLocked(string path)
        {
            FileStream file = null;

            try
            {
                // The file is opened for read and write with no sharing, so the open fails
                // whenever any other handle on the file exists.
                file = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                // Every exception counts as locked, so a missing file, a bad path or denied access
                // also returns true.
                return true;
            }

            finally
            {
                // The finally block runs on both paths. A successful test handle is closed before
                // returning, so the check itself leaves no lock behind.
                if (file != null)
                    file.Close();
            }

            return false;
        }

    }
}

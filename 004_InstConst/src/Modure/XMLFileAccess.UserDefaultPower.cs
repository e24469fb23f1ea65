/*
 * Keeps the two user-default XML tables in step with the master databases: series totals keyed by
 * Series and Outdr_Type, and per-model power lines keyed by material kind, series, database index,
 * type and model. Each read method loads its file if present and adds any missing secondary ("2")
 * columns. Otherwise it starts from an empty copy of the database schema. It then calls the
 * matching Update method and always writes the table back. Update methods create missing rows,
 * refresh existing ones only when asked, and in pair mode fill unset secondary values from the
 * primary ones and apply the change tables. The power-line path switches the shared database
 * connection per pass and sets gb_PowerDvd, which must be set before the update runs.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    /// <summary>
    /// XMLファイル読込、書込クラス
    /// </summary>
    public partial class XMLFileAccess
    {
        /// <summary>
        /// 合計ユーザ既定値ファイル読込
        /// </summary>
        private DataTable readUserDefaultTotalPower()
        {
            DataTable pwt_usrTtlPwr = null;
            // The returned path is for the totals file, which is separate from the per-model
            // power-line file.
            string defaultPass = Utils.getDefaultTotalPowerPass();
            try
            {
                // ReadXml infers the schema from the file, and only the first table in it is used.
                // Any further tables in the file are ignored.
                DataSet ds = new DataSet();
                if (File.Exists(defaultPass))
                {
                    ds.ReadXml(defaultPass);
                    // Copy gives a table that no longer belongs to the DataSet, so it can be
                    // keyed, changed and returned on its own.
                    pwt_usrTtlPwr = ds.Tables[0].Copy();
                    // Files written before secondary-side support have no "2" columns. They are
                    // added here with the same "not set" markers a new row gets, so the
                    // copy-from-primary step can fill them.
                    if (!pwt_usrTtlPwr.Columns.Contains("tp_Voltage2"))
                    {
                        // The column types match what the update methods write: text for voltage
                        // and cable sizes, double for breaker and MCA, and int for leakage.
                        pwt_usrTtlPwr.Columns.Add("tp_Voltage2", typeof(string));
                        pwt_usrTtlPwr.Columns.Add("tp_Breaker2", typeof(double));
                        pwt_usrTtlPwr.Columns.Add("tp_MaxMCA2", typeof(double));
                        pwt_usrTtlPwr.Columns.Add("tp_Current_Leakage2", typeof(int));
                        pwt_usrTtlPwr.Columns.Add("Cable_Size1_2", typeof(string));
                        pwt_usrTtlPwr.Columns.Add("Cable_Size2_2", typeof(string));

                        // Leakage is seeded with -1 rather than 0 because the pair step tests
                        // tp_Current_Leakage2 against -1, while breaker and MCA are tested against
                        // 0.0.
                        for (int i = 0; i < pwt_usrTtlPwr.Rows.Count; i++)
                        {
                            pwt_usrTtlPwr.Rows[i]["tp_Voltage2"] = "_";
                            pwt_usrTtlPwr.Rows[i]["tp_Breaker2"] = 0.0;
                            pwt_usrTtlPwr.Rows[i]["tp_MaxMCA2"] = 0.0;
                            pwt_usrTtlPwr.Rows[i]["tp_Current_Leakage2"] = -1;
                            pwt_usrTtlPwr.Rows[i]["Cable_Size1_2"] = "_";
                            pwt_usrTtlPwr.Rows[i]["Cable_Size2_2"] = "_";
                        }
                    }
                    // With pw_update false, rows already in the file keep their values, including
                    // user edits. Only series that are new in the database get filled from it.
                    UpdateUserDefaultTotalPower(false, ref pwt_usrTtlPwr);
                }
                else
                {
                    //既定値ファイル作成
                    pwt_usrTtlPwr = STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(0);
                    // Clear drops the fetched rows but keeps the column schema. The update with
                    // pw_update true then adds one row per series from Get_All_Series.
                    pwt_usrTtlPwr.Clear();
                    UpdateUserDefaultTotalPower(true, ref pwt_usrTtlPwr);
                }
                // The table is always written back, so an older file is saved again with the added
                // secondary columns and any new series.
                Utils.WriteUserDefaultTotalPower(pwt_usrTtlPwr);
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the method returns what was built so far.
                // That can be null, or a table that is only partly updated.
                Utils.ShowExceptionMessage(ex);
            }
            return pwt_usrTtlPwr;
        }
        /// <summary>
        /// ユーザデフォルト値読取り
        /// </summary>
        private DataTable readUserDefaultPower()
        {
            // The flag is reset on every read, so the per-model overrides run for existing rows
            // only during the one read that widens an old file. UpdateUserDefaultPower below reads
            // it through make_PowerLineItem_Unit, so it must be set before that call.
            gb_PowerDvd = false;
            DataTable pwt_PowerLine = null;
            // This path is for the per-model power-line file, which is separate from the totals
            // file written by readUserDefaultTotalPower.
            string defaultPass = Utils.getDefaultPowerPass();
            try
            {
                DataSet ds = new DataSet();
                if (File.Exists(defaultPass))
                {
                    ds.ReadXml(defaultPass);
                    // Copy detaches the first table from the DataSet so it can take a primary key
                    // and be returned.
                    pwt_PowerLine = ds.Tables[0].Copy();
                    // An absent Cable_Size2 marks an older file without secondary columns. All
                    // four secondary columns are added together and seeded with "_" or 0.0
                    // markers.
                    if (!pwt_PowerLine.Columns.Contains("Cable_Size2"))
                    {
                        // This flag tells make_PowerLineItem_Unit to apply the per-model
                        // primary/secondary overrides to every row. That only happens once, while
                        // the old file is being widened.
                        gb_PowerDvd = true;
                        // Only four secondary columns exist here, one for each primary column the
                        // update fills: Cable_Size, MFA, PS and MCA.
                        pwt_PowerLine.Columns.Add("Cable_Size2", typeof(string));
                        pwt_PowerLine.Columns.Add("MFA2", typeof(double));
                        pwt_PowerLine.Columns.Add("PS2", typeof(string));
                        pwt_PowerLine.Columns.Add("MCA2", typeof(double));

                        for (int i = 0; i < pwt_PowerLine.Rows.Count; i++)
                        {
                            pwt_PowerLine.Rows[i]["Cable_Size2"] = "_";
                            pwt_PowerLine.Rows[i]["MFA2"] = 0.0;
                            pwt_PowerLine.Rows[i]["PS2"] = "_";
                            pwt_PowerLine.Rows[i]["MCA2"] = 0.0;
                        }
                    }
                    // When gb_PowerDvd was just set to true, this pass applies the change-table
                    // overrides to every row. Otherwise they reach only rows added now.
                    UpdateUserDefaultPower(false, ref pwt_PowerLine);
                }
                else
                {
                    //電力線既定値
                    pwt_PowerLine = STC_GLB.mgo_Dba.Get_PowerLineInfo(0);
                    // The rows are cleared but the schema is kept. The update then builds every
                    // row from the unit lists of both databases.
                    pwt_PowerLine.Clear();
                    // gb_PowerDvd stays false on this path, but every row is new, so LnwFlg alone
                    // triggers the override lookups for each one.
                    UpdateUserDefaultPower(true, ref pwt_PowerLine);
                }
                Utils.WriteUserDefaultPower(pwt_PowerLine);
            }
            catch (Exception ex)
            {
                // On failure the message is shown and the table built so far is returned. That can
                // be null or partly updated, and gb_PowerDvd may still be true.
                Utils.ShowExceptionMessage(ex);
            }
            return pwt_PowerLine;
        }
        /// <summary>
        /// UserDefault合計既存値ファイルの更新・作成
        /// </summary>
        public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr)
        {
            DataRow usrRow;
            bool LnwFlg;
            string pskSeries;
            string pskOutdr_Type;
            string pskBreaker;
            double pwDBreaker;

            //主キー
            pwt_usrTtlPwr.PrimaryKey = new DataColumn[] {
                                                    pwt_usrTtlPwr.Columns["Series"],
                                                    pwt_usrTtlPwr.Columns["Outdr_Type"]};

            // The key set just above makes Rows.Find return at most one user row per database
            // series. Setting it throws if the stored table already holds a duplicate Series and
            // Outdr_Type pair. User rows whose series is no longer in Get_All_Series are never
            // visited, so they are neither changed nor removed.
            foreach (DataRow dr in STC_GLB.mgo_Dba.Get_All_Series().Rows)
            {
                LnwFlg = false;
                pskSeries = dr["Series"].ToString();
                pskOutdr_Type = dr["Outdr_Type"].ToString();
                // The key values must be given in the same order as the key columns: Series first,
                // then Outdr_Type.
                usrRow = pwt_usrTtlPwr.Rows.Find(new object[] { pskSeries, pskOutdr_Type });
                if (usrRow == null)
                {
                    LnwFlg = true;
                    // NewRow gives a detached row with the table's schema. It joins the table only
                    // at the end of the loop body, after every column below has been set.
                    usrRow = pwt_usrTtlPwr.NewRow();
                    usrRow["Series"] = pskSeries;
                    usrRow["Outdr_Type"] = pskOutdr_Type;
                }

                // The non-short-circuit | is harmless here because both sides are plain bools.
                // Existing rows are refreshed only when pw_update is true, and new rows are always
                // filled.
                if (pw_update | LnwFlg)
                {
                    //update
                    pskBreaker = dr["Breaker"].ToString();
                    // The breaker rating may carry a trailing "A". For example, "20A" becomes "20"
                    // and then 20.0 before rounding with Length0.
                    pskBreaker = pskBreaker.Replace("A", "");
                    pwDBreaker = STC_GLB.Cnvrt_Double(pskBreaker);

                    usrRow["tp_Breaker"] = Utils.RoundNumber(pwDBreaker, (int)Utils.enumDBRoundType.Length0);
                    usrRow["tp_MaxMCA"] = dr["MaxMCA"];
                    // The leakage default comes from the first row of the leakage table, or 30
                    // when that table is empty.
                    usrRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();
                    // tp_Voltage takes the series PS2 value. PS1 is used only as Cable_Size1 for J
                    // and SN.
                    usrRow["tp_Voltage"] = dr["PS2"];

                    // FM takes its cable sizes from the branch-box header defaults. J and SN take
                    // PS1 as Cable_Size1. Every other series leaves both sizes empty.
                    if (pskSeries == enm_Series.FM.ToString())
                    {
                        // Each call switches the connection to the option database and back, so an
                        // FM row switches it twice here.
                        usrRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
                        usrRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
                    }
                    else if (pskSeries == enm_Series.J.ToString())
                    {
                        usrRow["Cable_Size1"] = dr["PS1"];
                        usrRow["Cable_Size2"] = "";
                    }
                    else if (pskSeries == enm_Series.SN.ToString())
                    {
                        usrRow["Cable_Size1"] = dr["PS1"];
                        usrRow["Cable_Size2"] = "";
                    }
                    else
                    {
                        usrRow["Cable_Size1"] = "";
                        usrRow["Cable_Size2"] = "";
                    }
                    //２次側　初期値設定
                    if (LnwFlg)
                    {
                        // Markers are written only for rows created now. On existing rows a
                        // pw_update refresh replaces the primary values but keeps the stored
                        // secondary ones.
                        usrRow["tp_Voltage2"] = "_";
                        usrRow["Cable_Size1_2"] = "_";
                        usrRow["Cable_Size2_2"] = "_";
                        usrRow["tp_Breaker2"] = 0.0;
                        usrRow["tp_MaxMCA2"] = 0.0;
                        usrRow["tp_Current_Leakage2"] = -1;
                    }
                }
                //ペア決めの場合は１次側の値に初期化
                if ((STC_GLB.mgo_Dba.Get_DBConfig(4)[0]) == "1")
                {
                    
                    // This block runs for every row, found or new, whatever pw_update is. It is
                    // what replaces the markers that the read method seeded into a widened old
                    // file.
                    if ((usrRow["tp_Voltage2"].ToString()) == ("_"))
                    {
                        // tp_Voltage2 gets its value from the primary voltage just set or loaded
                        // above.
                        usrRow["tp_Voltage2"] = usrRow["tp_Voltage"];
                    }
                    // Any value that converts to 0.0 counts as unset, so a stored "0" is replaced
                    // by tp_Breaker just like the seeded 0.0.
                    if (STC_GLB.Cnvrt_Double(usrRow["tp_Breaker2"].ToString()) == 0.0)
                    {
                        usrRow["tp_Breaker2"] = usrRow["tp_Breaker"];
                    }
                    if (STC_GLB.Cnvrt_Double(usrRow["tp_MaxMCA2"].ToString()) == 0.0)
                    {
                        usrRow["tp_MaxMCA2"] = usrRow["tp_MaxMCA"];
                    }
                    // Only a value of exactly -1 is replaced here. A stored 0 or any real rating
                    // is kept.
                    if (STC_GLB.Cnvrt_Double(usrRow["tp_Current_Leakage2"].ToString()) == -1)
                    {
                        usrRow["tp_Current_Leakage2"] = usrRow["tp_Current_Leakage"];
                    }
                    if (usrRow["Cable_Size1_2"].ToString() == "_")
                    {
                        usrRow["Cable_Size1_2"] = usrRow["Cable_Size1"];
                    }
                    if (usrRow["Cable_Size2_2"].ToString() == "_")
                    {
                        usrRow["Cable_Size2_2"] = usrRow["Cable_Size2"];
                    }
                    // The override tables are read only for rows that were just refreshed from the
                    // database, so user-edited rows keep their values unless pw_update forces a
                    // refresh. J and SN take cable sizes from them; all other series take
                    // voltages.
                    if (pw_update | LnwFlg)
                    {
                        string[] psOutZMCA;
                        //室外機
                        string[] psRSPS = DA.Get_M_SeriesChange(pskSeries, pskOutdr_Type, out psOutZMCA);
                        if (pskSeries == enm_Series.J.ToString() || pskSeries == enm_Series.SN.ToString())
                        {
                            // These overrides run after the copy above, so a primary override at
                            // index 0 does not carry into Cable_Size1_2. Only index 1 changes the
                            // secondary column. Cable_Size2 and Cable_Size2_2 are never overridden
                            // here.
                            if (psOutZMCA[0] != "")
                            {
                                usrRow["Cable_Size1"] = psOutZMCA[0];
                            }
                            if (psOutZMCA[1] != "")
                            {
                                usrRow["Cable_Size1_2"] = psOutZMCA[1];
                            }
                        }
                        else
                        {
                            // Non-J/SN series take voltage overrides instead. After the copy
                            // above, tp_Voltage2 changes only through index 1.
                            if (psRSPS[0] != "")
                            {
                                usrRow["tp_Voltage"] = psRSPS[0];
                            }
                            if (psRSPS[1] != "")
                            {
                                usrRow["tp_Voltage2"] = psRSPS[1];
                            }
                        }
                    }
                }
                if (LnwFlg)
                {
                    // Only rows created in this pass are added. Found rows were changed in place.
                    pwt_usrTtlPwr.Rows.Add(usrRow);
                }
            }
        }

        /// <summary>
        /// UserDefault合計既存値ファイルの更新・作成
        /// </summary>
        public void UpdateUserDefaultTotalPower(bool pw_update, ref DataTable pwt_usrTtlPwr,int Pi_voltage)
        {
            DataRow usrRow;
            bool LnwFlg;
            string pskSeries;
            string pskOutdr_Type;
            string pskBreaker;
            double pwDBreaker;

            //主キー
            pwt_usrTtlPwr.PrimaryKey = new DataColumn[] {
                                                    pwt_usrTtlPwr.Columns["Series"],
                                                    pwt_usrTtlPwr.Columns["Outdr_Type"]};

            // The loop matches the overload above but has no pair step and no marker seeding. A
            // new row therefore gets only the side picked by Pi_voltage, and the other side's
            // columns stay DBNull until something else sets them.
            foreach (DataRow dr in STC_GLB.mgo_Dba.Get_All_Series().Rows)
            {
                LnwFlg = false;
                pskSeries = dr["Series"].ToString();
                pskOutdr_Type = dr["Outdr_Type"].ToString();
                usrRow = pwt_usrTtlPwr.Rows.Find(new object[] { pskSeries, pskOutdr_Type });
                if (usrRow == null)
                {
                    LnwFlg = true;
                    usrRow = pwt_usrTtlPwr.NewRow();
                    usrRow["Series"] = pskSeries;
                    usrRow["Outdr_Type"] = pskOutdr_Type;
                }

                if (pw_update | LnwFlg)
                {
                    //update
                    pskBreaker = dr["Breaker"].ToString();
                    // A trailing "A" is removed before conversion, so "30A" becomes "30" and then
                    // 30.0.
                    pskBreaker = pskBreaker.Replace("A", "");
                    pwDBreaker = STC_GLB.Cnvrt_Double(pskBreaker);

                    // A Pi_voltage of 2 refreshes only the secondary columns. Any other value
                    // refreshes only the primary ones, and the other side is left unchanged.
                    if (Pi_voltage == 2)
                    {
                        // The secondary side is filled from the same database sources as the
                        // primary side (Breaker, MaxMCA, PS2 and PS1), so refreshing either side
                        // loads the same defaults.
                        usrRow["tp_Breaker2"] = Utils.RoundNumber(pwDBreaker, (int)Utils.enumDBRoundType.Length0);
                        usrRow["tp_MaxMCA2"] = dr["MaxMCA"];
                        usrRow["tp_Voltage2"] = dr["PS2"];
                        usrRow["tp_Current_Leakage2"] = get_Dafault_LeakageBreaker();

                        if (pskSeries == enm_Series.FM.ToString())
                        {
                            // FM secondary cable sizes come from the same header diameters as the
                            // primary ones: inlet for Cable_Size1_2 and first outlet for
                            // Cable_Size2_2.
                            usrRow["Cable_Size1_2"] = get_Dafault_BranchBox_CableSize(0);
                            usrRow["Cable_Size2_2"] = get_Dafault_BranchBox_CableSize(1);
                        }
                        else if (pskSeries == enm_Series.J.ToString())
                        {
                            usrRow["Cable_Size1_2"] = dr["PS1"];
                            usrRow["Cable_Size2_2"] = "";
                        }
                        else if (pskSeries == enm_Series.SN.ToString())
                        {
                            usrRow["Cable_Size1_2"] = dr["PS1"];
                            usrRow["Cable_Size2_2"] = "";
                        }
                        else
                        {
                            usrRow["Cable_Size1_2"] = "";
                            usrRow["Cable_Size2_2"] = "";
                        }
                    }
                    else
                    {
                        // Any Pi_voltage other than 2, such as 0 or 1, lands here and refreshes
                        // the primary columns.
                        usrRow["tp_Breaker"] = Utils.RoundNumber(pwDBreaker, (int)Utils.enumDBRoundType.Length0);
                        usrRow["tp_MaxMCA"] = dr["MaxMCA"];
                        usrRow["tp_Voltage"] = dr["PS2"];
                        usrRow["tp_Current_Leakage"] = get_Dafault_LeakageBreaker();

                        if (pskSeries == enm_Series.FM.ToString())
                        {
                            usrRow["Cable_Size1"] = get_Dafault_BranchBox_CableSize(0);
                            usrRow["Cable_Size2"] = get_Dafault_BranchBox_CableSize(1);
                        }
                        else if (pskSeries == enm_Series.J.ToString())
                        {
                            usrRow["Cable_Size1"] = dr["PS1"];
                            usrRow["Cable_Size2"] = "";
                        }
                        else if (pskSeries == enm_Series.SN.ToString())
                        {
                            usrRow["Cable_Size1"] = dr["PS1"];
                            usrRow["Cable_Size2"] = "";
                        }
                        else
                        {
                            usrRow["Cable_Size1"] = "";
                            usrRow["Cable_Size2"] = "";
                        }
                    }
                }
                if (LnwFlg)
                {
                    // Found rows were changed in place, so only rows created in this pass are
                    // added.
                    pwt_usrTtlPwr.Rows.Add(usrRow);
                }
            }
        }

        /// <summary>
        /// UserDefault電力線既存値ファイルの更新・作成
        /// </summary>
        public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr)
        {
            // The connection kind active on entry is saved so it can be restored after both passes
            // switch it.
            int ConnMDBKind;
            CommonModule cmCM = new CommonModule();
            //現在の接続DBを残す
            ConnMDBKind = cmCM.Get_ConnectMDBKind();

            //主キー
            pwt_usrPwr.PrimaryKey = new DataColumn[] {
                        pwt_usrPwr.Columns["Material_Kind"],
                        pwt_usrPwr.Columns["Series"],
                        pwt_usrPwr.Columns["MDB_Kind"],
                        pwt_usrPwr.Columns["Type_No"],
                        pwt_usrPwr.Columns["Model_No"]};

            // Each pass switches the shared database connection. Every make_PowerLineItem_Unit
            // call inside reads from whichever database is selected for that pass.
            for (int i = 0; i < 2; i++)
            {
                // The loop index is used both as the connection to select and as pi_MDB_Kind. That
                // keeps each row's MDB_Kind equal to the database its unit data came from, so the
                // same model in both databases gives two separate rows.
                cmCM.ChangeConnectMDB(i);
                // New rows are appended in call order: outdoor, indoor, branch box, valve set,
                // then the SN and through-line lists.
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Outdoor, i, pw_update, ref pwt_usrPwr);
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Indoor, i, pw_update, ref pwt_usrPwr);

                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Branch_Box, i, pw_update, ref pwt_usrPwr);
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Valve_Set, i, pw_update, ref pwt_usrPwr);
                // SN-specific models are read only while the second database (index 1) is
                // connected.
                if (i == 1)
                {
                    // A first argument of 1 makes make_PowerLineItem_Unit read
                    // get_PowerLine_Units_SN instead of get_PowerLine_Units.
                    make_PowerLineItem_Unit(1, (int)Utils.enumMaterial_Kind_CC.Outdoor, i, pw_update, ref pwt_usrPwr);
                    make_PowerLineItem_Unit(1, (int)Utils.enumMaterial_Kind_CC.Indoor, i, pw_update, ref pwt_usrPwr);
                }
                //スルー線
                if (i == 0 && cmCM.IsAvailable_DXKonSystem())
                {
                    // Through lines are built only from database 0, and only when
                    // IsAvailable_DXKonSystem is true. Otherwise any through-line rows already
                    // stored are left as they are.
                    make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Through_Line, i, pw_update, ref pwt_usrPwr);
                }
            }
            //切替えた分を戻す
            cmCM.ChangeConnectMDB(ConnMDBKind);
        }

        /// <summary>
        /// UserDefault電力線既存値ファイルの更新・作成
        /// </summary>
        public void UpdateUserDefaultPower(bool pw_update, ref DataTable pwt_usrPwr,int Pi_voltage)
        {
            int ConnMDBKind;
            CommonModule cmCM = new CommonModule();
            //現在の接続DBを残す
            ConnMDBKind = cmCM.Get_ConnectMDBKind();

            //主キー
            pwt_usrPwr.PrimaryKey = new DataColumn[] {
                        pwt_usrPwr.Columns["Material_Kind"],
                        pwt_usrPwr.Columns["Series"],
                        pwt_usrPwr.Columns["MDB_Kind"],
                        pwt_usrPwr.Columns["Type_No"],
                        pwt_usrPwr.Columns["Model_No"]};

            for (int i = 0; i < 2; i++)
            {
                // The passes are the same as in the overload without Pi_voltage. Each call writes
                // only the side picked by Pi_voltage and skips the pair and change-table step.
                cmCM.ChangeConnectMDB(i);
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Outdoor, i, pw_update, ref pwt_usrPwr,Pi_voltage);
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Indoor, i, pw_update, ref pwt_usrPwr,Pi_voltage);

                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Branch_Box, i, pw_update, ref pwt_usrPwr,Pi_voltage);
                make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Valve_Set, i, pw_update, ref pwt_usrPwr,Pi_voltage);
                if (i == 1)
                {
                    make_PowerLineItem_Unit(1, (int)Utils.enumMaterial_Kind_CC.Outdoor, i, pw_update, ref pwt_usrPwr, Pi_voltage);
                    make_PowerLineItem_Unit(1, (int)Utils.enumMaterial_Kind_CC.Indoor, i, pw_update, ref pwt_usrPwr, Pi_voltage);
                }
                //スルー線
                if (i == 0 && cmCM.IsAvailable_DXKonSystem())
                {
                    make_PowerLineItem_Unit(0, (int)Utils.enumMaterial_Kind_CC.Through_Line, i, pw_update, ref pwt_usrPwr, Pi_voltage);
                }
            }
            //切替えた分を戻す
            cmCM.ChangeConnectMDB(ConnMDBKind);
        }

        /// <summary>
        /// 機種ごとの電力線既定値行を作成・更新
        /// </summary>
        /// <param name="pi_SNGFlg">1：SN機種</param>
        private void make_PowerLineItem_Unit(Int32 pi_SNGFlg, Int32 pi_Material_Kind, Int32 pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr)
        {
            DataTable dt = null;
            string psBREAKER;
            double pwDMCA;
            double pwDBREAKER;

            // Only a value of exactly 1 selects the SN unit list. Any other value reads the normal
            // list for the material kind.
            if (pi_SNGFlg == 1)
            {
                dt = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }
            bool LnwFlg;
            DataRow usrRow;
            string pskSeries;
            string pskType_No;
            string pskModel_No;

            // Rows are visited in the order the unit query returns them. A unit that appears twice
            // under the same key updates the row it already created in this loop, because Rows.Add
            // has run by then.
            foreach (DataRow dr in dt.Rows)
            {
                LnwFlg = false;
                pskSeries = dr["Series"].ToString();
                pskType_No = dr["Type_No"].ToString();
                pskModel_No = dr["Model_No"].ToString();

                // The lookup key matches the key set by UpdateUserDefaultPower: material kind,
                // series, database index, type number and model number.
                usrRow = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, pskSeries, pi_MDB_Kind, pskType_No, pskModel_No });
                if (usrRow == null)
                {
                    LnwFlg = true;
                    // The detached row is filled below and added only at the end of the loop body,
                    // so a Find during this same iteration cannot see it.
                    usrRow = pwt_usrPwr.NewRow();
                    usrRow["Material_Kind"] = pi_Material_Kind;
                    usrRow["Series"] = pskSeries;
                    usrRow["MDB_Kind"] = pi_MDB_Kind;
                    usrRow["Type_No"] = pskType_No;
                    usrRow["Model_No"] = pskModel_No;
                }
                // Discon_Flg and Model_Name are refreshed on every row, whether or not pw_update
                // is set.
                usrRow["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dr["Discon_Flg"].ToString());

                // Brand 0 selects Model_Name_F, brand 1 selects Model_Name_G, and any other value
                // selects Model_Name_X. Only the first preference row is read.
                int psiBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                if (psiBrand == 0) usrRow["Model_Name"] = dr["Model_Name_F"];
                else if (psiBrand == 1) usrRow["Model_Name"] = dr["Model_Name_G"];
                else usrRow["Model_Name"] = dr["Model_Name_X"];

                if (pw_update | LnwFlg)
                {
                    pwDMCA = STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                    // MCA is rounded with Length2, unlike the Length0 rounding of totals breakers.
                    usrRow["MCA"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);

                    psBREAKER = dr["MFA"].ToString();
                    psBREAKER = psBREAKER.Replace("A", "");
                    // The MFA text loses any "A" before conversion, so "15A" becomes 15.0 before
                    // rounding.
                    pwDBREAKER = STC_GLB.Cnvrt_Double(psBREAKER);

                    usrRow["MFA"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);
                    // The unit's own PS and Cable_Size are stored first. Indoor, valve-set and
                    // through-line rows may replace them just below.
                    usrRow["PS"] = dr["PS"];
                    usrRow["Cable_Size"] = dr["Cable_Size"];

                    // Indoor and valve-set units replace the unit's own cable size and supply with
                    // the series-level PS1 and PS2 when the series row exists.
                    if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor || pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Valve_Set)
                    {
                        DataTable dt1 = STC_GLB.mgo_Dba.Get_M_Series(pskSeries, "0");
                        if (dt1.Rows.Count > 0)
                        {
                            // The names cross over: series PS1 is stored as the unit's Cable_Size,
                            // and series PS2 as its PS. The series row is looked up with outdoor
                            // type "0".
                            usrRow["Cable_Size"] = dt1.Rows[0]["PS1"].ToString();
                            usrRow["PS"] = dt1.Rows[0]["PS2"].ToString();
                        }
                        if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor)
                        {
                            // SN indoor units then take their cable size from param2 of the SN
                            // outdoor model, which overrides the series value set just above.
                            if (pi_SNGFlg == 1)
                            {
                                // The lookup uses the unit's own model number within the series.
                                // When it returns no rows, the series cable size set above stays.
                                DataTable dt2 = STC_GLB.mgo_Dba.Get_OutDRModel_SN(pskSeries, pskModel_No);
                                if (dt2.Rows.Count > 0)
                                {
                                    string psZSI = dt2.Rows[0]["param2"].ToString();
                                    usrRow["Cable_Size"] = psZSI;
                                }
                            }
                        } 
                    }
                    else if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Through_Line)
                    {
                        // Through lines replace the unit-row MCA and MFA with the values from
                        // Get_IndoorSpec_ControllerID for the model, such as a Breaker of "20A"
                        // becoming 20.0. The series PS values are applied only when that spec row
                        // exists.
                        DataTable dt3 = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(pskModel_No);
                        if (dt3.Rows.Count > 0)
                        {
                            pwDMCA = STC_GLB.Cnvrt_Double(dt3.Rows[0]["MCA"].ToString());
                            usrRow["MCA"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);

                            psBREAKER = dt3.Rows[0]["Breaker"].ToString();
                            psBREAKER = psBREAKER.Replace("A", "");
                            pwDBREAKER = STC_GLB.Cnvrt_Double(psBREAKER);

                            usrRow["MFA"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);

                            DataTable dt3_1 = STC_GLB.mgo_Dba.Get_M_Series(pskSeries, "0");
                            if (dt3_1.Rows.Count > 0)
                            {
                                usrRow["Cable_Size"] = dt3_1.Rows[0]["PS1"].ToString();
                                usrRow["PS"] = dt3_1.Rows[0]["PS2"].ToString();
                            }
                        }
                    }
                    // New rows start with secondary markers so the pair-decision step below can
                    // copy the primary values into them.
                    if (LnwFlg)
                    {
                        // Existing rows are not reseeded, so a pw_update refresh keeps their
                        // stored secondary values.
                        usrRow["Cable_Size2"] = "_";
                        usrRow["MFA2"] = 0.0;
                        usrRow["PS2"] = "_";
                        usrRow["MCA2"] = 0.0;
                    }
                }
                //ペア決めの場合は１次側の値に初期化
                if ((STC_GLB.mgo_Dba.Get_DBConfig(4)[0]) == "1")
                {
                    // As in the totals table, this runs for every row whatever pw_update is. Any
                    // MFA2 or MCA2 that converts to 0.0 counts as unset.
                    if (usrRow["Cable_Size2"].ToString() == "_")
                    {
                        usrRow["Cable_Size2"] = usrRow["Cable_Size"];
                    }
                    if (STC_GLB.Cnvrt_Double(usrRow["MFA2"].ToString()) == 0.0)
                    {
                        usrRow["MFA2"] = usrRow["MFA"];
                    }
                    if (usrRow["PS2"].ToString() == "_")
                    {
                        usrRow["PS2"] = usrRow["PS"];
                    }
                    if (STC_GLB.Cnvrt_Double(usrRow["MCA2"].ToString()) == 0.0)
                    {
                        usrRow["MCA2"] = usrRow["MCA"];
                    }
                    //1次側と2次側
                    if (gb_PowerDvd | LnwFlg)
                    {
                        string[] psOutdZ;
                        double[] pwZChMCA;
                        double[] pwZChBreakr;
                        if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Outdoor)
                        {
                            // The model's MCA and supply overrides are looked up for this database
                            // index. Index 0 sets a primary column and index 1 a secondary one,
                            // after the copy above, so a primary override does not reach the
                            // secondary column.
                            pwZChMCA = DA.Get_M_OutdoorChange(pi_MDB_Kind, pskModel_No, out psOutdZ);
                            // A negative entry from the change lookup means "no override", and an
                            // empty string does the same for text values. Only non-negative or
                            // non-empty results replace what is stored.
                            if (pwZChMCA[0] >= 0.0) usrRow["MCA"] = pwZChMCA[0];
                            if (psOutdZ[0] != "") usrRow["PS"] = psOutdZ[0];
                            if (pwZChMCA[1] >= 0.0) usrRow["MCA2"] = pwZChMCA[1];
                            if (psOutdZ[1] != "") usrRow["PS2"] = psOutdZ[1];

                        }
                        else if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor)
                        {
                            // Indoor units take only MCA overrides here, using the same rule: a
                            // negative value leaves the column unchanged.
                            pwZChBreakr = DA.Get_M_IndoorChange(pi_MDB_Kind, pskModel_No);
                            if (pwZChBreakr[0] >= 0.0) usrRow["MCA"] = pwZChBreakr[0];
                            if (pwZChBreakr[1] >= 0.0) usrRow["MCA2"] = pwZChBreakr[1];
                        }
                        // This is a separate if, not else-if, so indoor rows also receive the
                        // series overrides below, after their MCA overrides.
                        if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor
                         || pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Valve_Set
                         || pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Through_Line)
                        {
                            string[] psSerZ;
                            // The series change lookup uses outdoor type "0", the same as the
                            // Get_M_Series calls above. psSerZ holds cable sizes and psRSPS holds
                            // supplies.
                            string[] psRSPS = DA.Get_M_SeriesChange(pskSeries, "0", out psSerZ);
                            if (psSerZ[0] != "") usrRow["Cable_Size"] = psSerZ[0];
                            if (psSerZ[1] != "") usrRow["Cable_Size2"] = psSerZ[1];
                            if (psRSPS[0] != "") usrRow["PS"] = psRSPS[0];
                            if (psRSPS[1] != "") usrRow["PS2"] = psRSPS[1];

                        }
                        else if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Branch_Box)
                        {
                            string[] psZmca;
                            // Branch boxes look up supply and MCA overrides per header model
                            // rather than per series.
                            string[] psRSPS = DA.Get_M_HeaderChange(pskSeries, "0", pskModel_No, out psZmca);
                            // The MCA overrides arrive as strings and are stored straight into the
                            // MCA columns when not empty.
                            if (psRSPS[0] != "") usrRow["PS"] = psRSPS[0];
                            if (psRSPS[1] != "") usrRow["PS2"] = psRSPS[1];
                            if (psZmca[0] != "") usrRow["MCA"] = psZmca[0];
                            if (psZmca[1] != "") usrRow["MCA2"] = psZmca[1];
                        }
                    }
                }
                if (LnwFlg)
                {
                    pwt_usrPwr.Rows.Add(usrRow);
                }
            }
        }

        /// <summary>
        /// 機種ごとの電力線既定値行を作成・更新（1次側/2次側指定）
        /// </summary>
        /// <param name="pi_SNGFlg">1：SN機種</param>
        private void make_PowerLineItem_Unit(Int32 pi_SNGFlg, Int32 pi_Material_Kind, Int32 pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr,int Pi_voltage)
        {
            DataTable dt = null;
            string psBREAKER;
            double pwDMCA;
            double pwDBREAKER;

            if (pi_SNGFlg == 1)
            {
                dt = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dt = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }
            bool LnwFlg;
            DataRow usrRow;
            string pskSeries;
            string pskType_No;
            string pskModel_No;

            foreach (DataRow dr in dt.Rows)
            {
                LnwFlg = false;
                pskSeries = dr["Series"].ToString();
                pskType_No = dr["Type_No"].ToString();
                pskModel_No = dr["Model_No"].ToString();

                usrRow = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, pskSeries, pi_MDB_Kind, pskType_No, pskModel_No });
                if (usrRow == null)
                {
                    LnwFlg = true;
                    usrRow = pwt_usrPwr.NewRow();
                    usrRow["Material_Kind"] = pi_Material_Kind;
                    usrRow["Series"] = pskSeries;
                    usrRow["MDB_Kind"] = pi_MDB_Kind;
                    usrRow["Type_No"] = pskType_No;
                    usrRow["Model_No"] = pskModel_No;
                }
                usrRow["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dr["Discon_Flg"].ToString());

                int psiBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                if (psiBrand == 0) usrRow["Model_Name"] = dr["Model_Name_F"];
                else if (psiBrand == 1) usrRow["Model_Name"] = dr["Model_Name_G"];
                else usrRow["Model_Name"] = dr["Model_Name_X"];
               

                // This overload has no pair step and no marker seeding. A new row gets only the
                // side picked by Pi_voltage, and the other side stays DBNull.
                if (pw_update | LnwFlg)
                {

                    // MFA is parsed once here and written to whichever side Pi_voltage picks.
                    psBREAKER = dr["MFA"].ToString();
                    psBREAKER = psBREAKER.Replace("A", "");
                    pwDBREAKER = STC_GLB.Cnvrt_Double(psBREAKER);

                    // Only one side is written per call, chosen by Pi_voltage, and 2 means
                    // secondary. The series, SN and through-line overrides below follow the same
                    // choice.
                    if (Pi_voltage == 2)
                    {
                        usrRow["MFA2"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);
                        pwDMCA = STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                        usrRow["MCA2"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);
                        usrRow["PS2"] = dr["PS"];
                        usrRow["Cable_Size2"] = dr["Cable_Size"];
                    }
                    else
                    {
                        usrRow["MFA"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);
                        pwDMCA = STC_GLB.Cnvrt_Double(dr["MCA"].ToString());
                        usrRow["MCA"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);
                        usrRow["PS"] = dr["PS"];
                        usrRow["Cable_Size"] = dr["Cable_Size"];
                    }

                    // Indoor and valve-set rows take the series PS1 and PS2 into the chosen side,
                    // crossed over as in the overload above: PS1 becomes the cable size and PS2
                    // the supply.
                    if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor || pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Valve_Set)
                    {
                        DataTable dt1 = STC_GLB.mgo_Dba.Get_M_Series(pskSeries, "0");
                        if (dt1.Rows.Count > 0)
                        {
                            if (Pi_voltage == 2)
                            {
                                usrRow["Cable_Size2"] = dt1.Rows[0]["PS1"].ToString();
                                usrRow["PS2"] = dt1.Rows[0]["PS2"].ToString();
                            }
                            else
                            {
                                usrRow["Cable_Size"] = dt1.Rows[0]["PS1"].ToString();
                                usrRow["PS"] = dt1.Rows[0]["PS2"].ToString();
                            }
                        }
                        if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Indoor)
                        {
                            if (pi_SNGFlg == 1)
                            {
                                DataTable dt2 = STC_GLB.mgo_Dba.Get_OutDRModel_SN(pskSeries, pskModel_No);
                                if (dt2.Rows.Count > 0)
                                {
                                    string psZSI = dt2.Rows[0]["param2"].ToString();
                                    // The SN model's param2 replaces the series cable size just
                                    // set, and only on the chosen side.
                                    if (Pi_voltage == 2)
                                    {
                                        usrRow["Cable_Size2"] = psZSI;
                                    }
                                    else
                                    {
                                        usrRow["Cable_Size"] = psZSI;
                                    }
                                }
                            }
                        } 
                    }
                    else if (pi_Material_Kind == (int)Utils.enumMaterial_Kind_CC.Through_Line)
                    {
                        // Through lines reparse the breaker from the spec row, replacing the
                        // unit-row MFA on the chosen side. The series values apply only when the
                        // spec row exists.
                        DataTable dt3 = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(pskModel_No);
                        if (dt3.Rows.Count > 0)
                        {
                            psBREAKER = dt3.Rows[0]["Breaker"].ToString();
                            psBREAKER = psBREAKER.Replace("A", "");
                            pwDBREAKER = STC_GLB.Cnvrt_Double(psBREAKER);

                            if (Pi_voltage == 2)
                            {
                                usrRow["MFA2"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);
                                pwDMCA = STC_GLB.Cnvrt_Double(dt3.Rows[0]["MCA"].ToString());
                                usrRow["MCA2"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);

                            }
                            else
                            {
                                usrRow["MFA"] = Utils.RoundNumber(pwDBREAKER, (int)Utils.enumDBRoundType.Length2);
                                pwDMCA = STC_GLB.Cnvrt_Double(dt3.Rows[0]["MCA"].ToString());
                                usrRow["MCA"] = Utils.RoundNumber(pwDMCA, (int)Utils.enumDBRoundType.Length2);
                            }

                            DataTable dt3_1 = STC_GLB.mgo_Dba.Get_M_Series(pskSeries, "0");
                            if (dt3_1.Rows.Count > 0)
                            {
                                if (Pi_voltage == 2)
                                {
                                    usrRow["Cable_Size2"] = dt3_1.Rows[0]["PS1"].ToString();
                                    usrRow["PS2"] = dt3_1.Rows[0]["PS2"].ToString();

                                }
                                else
                                {
                                    usrRow["Cable_Size"] = dt3_1.Rows[0]["PS1"].ToString();
                                    usrRow["PS"] = dt3_1.Rows[0]["PS2"].ToString();
                                }

                            }
                        }
                    }
                }
                if (LnwFlg)
                {
                    pwt_usrPwr.Rows.Add(usrRow);
                }
            }
        }
        /// <summary>
        /// 電力線のデフォルト値取得
        /// </summary>
        public String[] get_Default_PowerLine(string ps_Series, string ps_Outdr_Type)
        {
            // The result is always four entries: breaker with "A" removed, MaxMCA, PS2 and PS1.
            // All four are empty when the series row is not found.
            string[] psPWRLINE = { "", "", "", "" };
            // Only the first matching series row is read, and values are returned as stored,
            // without rounding. Only the breaker has its "A" removed, so "20A" becomes "20".
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Series(ps_Series, ps_Outdr_Type);
            if (dt.Rows.Count > 0)
            {
                psPWRLINE[0] = dt.Rows[0]["Breaker"].ToString();
                psPWRLINE[0] = psPWRLINE[0].Replace("A", "");
                psPWRLINE[1] = dt.Rows[0]["MaxMCA"].ToString();
                psPWRLINE[2] = dt.Rows[0]["PS2"].ToString();
                psPWRLINE[3] = dt.Rows[0]["PS1"].ToString();

            }
            return psPWRLINE;
        }
        /// <summary>
        /// 漏電ブレーカ初期値（コンボボックス：Sort順の一番最初の値）
        /// </summary>
        public int get_Dafault_LeakageBreaker()
        {
            // 30 is used when the leakage table has no rows. It is also passed as the fallback for
            // Cnvrt_int if the first DisplayMember cannot be converted.
            int piI = 30;
            // Only row 0 is read, so the result depends on the row order Get_Current_Leakage
            // returns. A first DisplayMember of "15" gives 15.
            DataTable dt = STC_GLB.mgo_Dba.Get_Current_Leakage();
            if (dt.Rows.Count > 0)
            {
                piI = STC_GLB.Cnvrt_int(piI, dt.Rows[0]["DisplayMember"].ToString());
            }
            return piI;
        }
        /// <summary>
        /// 分岐器のデフォルト値
        /// </summary>
        public string get_Dafault_BranchBox_CableSize(int pi_kind)
        {
            //電力線既定値
            CommonModule cmCM = new CommonModule();
            // The active connection is saved because the header lookup needs the option database.
            // It is restored before returning, so callers such as UpdateUserDefaultTotalPower
            // carry on with their own connection.
            int ConnMDBKind;
            //現在の接続DBを残す
            ConnMDBKind = cmCM.Get_ConnectMDBKind();
            //ヘッダーオプション用
            cmCM.ChangeConnectMDB((int)Utils.enumMDB_Kind_CC.Option);
            string psDia = "";
            // The lookup is always for the FM series, whichever series the caller is filling.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1,(int)Utils.enumOption.Mini);
            // The Mini header option is tried first, and Std is used only when Mini gives no rows.
            if (dt.Rows.Count == 0) dt = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1, (int)Utils.enumOption.Std);
            if (dt.Rows.Count > 0)
            {
                // A pi_kind of 0 gives the inlet diameter and 1 gives the first outlet diameter.
                // Any other value, or no header row, returns "".
                if (pi_kind == 0) psDia = dt.Rows[0]["Dia_IN"].ToString();
                else if (pi_kind == 1) psDia = dt.Rows[0]["Dia_Out1"].ToString();
            }
            //切替えた分を戻す
            cmCM.ChangeConnectMDB(ConnMDBKind);
            // The result is a diameter string such as the header stores it, or "" when pi_kind is
            // not 0 or 1 or no header row exists.
            return psDia;
        }
        /// <summary>
        /// ユーザーオプション値取得し
        /// </summary>
        private void Set_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            DataTable[] pwt_UserOption;

            // Each slot matches the file name at the same index. A slot stays null when the file
            // is missing or the XML holds no table.
            pwt_UserOption = new DataTable[ps_Files.Length];

            // Every file is read before any database call, so an exception from ReadXml stops the
            // method before any table is inserted.
            for (int i = 0; i < ps_Files.Length; i++)
            {
                // Each file name is combined with ps_path. A name that is already absolute
                // replaces the path, as Path.Combine does.
                string psFilePass = Path.Combine(ps_path, ps_Files[i]);
                if (File.Exists(psFilePass))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(psFilePass);
                    if (ds.Tables.Count > 0)
                    {
                        // Copy detaches the first table from its DataSet before it is handed on.
                        // Any other tables in the file are ignored.
                        pwt_UserOption[i] = ds.Tables[0].Copy();
                    }
                    else
                    {
                        pwt_UserOption[i] = null;
                    }
                }
                else
                {
                    pwt_UserOption[i] = null;
                }
            }

            // The arrays line up by index, so pwt_UserOption[i] is always the table read from
            // ps_Files[i].
            for (int i = 0; i < ps_Files.Length; i++)
            {
                // Files are routed by exact name match against gs_UoptnF. A name matching none of
                // the three is read but never inserted, and a null table is still passed on for
                // known names.
                if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.middle])
                {
                    // Each insert receives true as its second argument, and a null slot is passed
                    // through unchanged.
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Middle(pwt_UserOption[i], true);
                }
                else if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.small])
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Small(pwt_UserOption[i], true);
                }
                else if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.compact])
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption(pwt_UserOption[i], true);
                }
            }
        }
        /// <summary>
        /// ユーザーオプション値取得し
        /// </summary>
        private void UpInsert_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            DataTable[] pwt_UserOption;

            pwt_UserOption = new DataTable[ps_Files.Length];

            // Reading works exactly as in Set_MUserOptionMDB: one slot per file, null when the
            // file is missing or holds no table.
            for (int i = 0; i < ps_Files.Length; i++)
            {
                string psFilePass = Path.Combine(ps_path, ps_Files[i]);
                if (File.Exists(psFilePass))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(psFilePass);
                    if (ds.Tables.Count > 0)
                    {
                        pwt_UserOption[i] = ds.Tables[0].Copy();
                    }
                    else
                    {
                        pwt_UserOption[i] = null;
                    }
                }
                else
                {
                    pwt_UserOption[i] = null;
                }
            }

            // Routing is again by exact file-name match. A name outside the three known ones is
            // read but never sent to the database.
            for (int i = 0; i < ps_Files.Length; i++)
            {
                // Same routing as Set_MUserOptionMDB, but the tables go to the UpInsert methods
                // instead of the insert calls with true.
                if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.middle])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Middle(pwt_UserOption[i]);
                }
                else if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.small])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Small(pwt_UserOption[i]);
                }
                else if (ps_Files[i] == gs_UoptnF[(int)enm_UoptnF.compact])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption(pwt_UserOption[i]);
                }
            }
        }
    }
}

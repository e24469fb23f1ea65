/*
 * Fills and refreshes a power-line table with one row per unit that the shared database lists for
 * a material kind, merging current, supply and cable values from several lookup tables. Small
 * lookups give default breaker, leakage-breaker and branch-box values. Other methods import
 * user-option XML files into the database, rewrite indoor-unit rows, drop remote-control wiring
 * rows for some series, compare project and application versions, and load or initialise the
 * basic-info XML and its LCID. All database work goes through the shared STC_GLB.mgo_Dba object.
 * Several methods switch its connection with CommonModule, so the connection in use after a call
 * depends on the last switch made.
 */
using System;
using System.IO;
using NewVRF.ClsSTC_GLB;
using System.Data;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    public partial class XMLFileAccess
    {
        #region 電源線の作成
        //!--------------------------------
        //!電源線詳細の作成
        //!------------------------------------------------
        private void make_PowerLineItem_Unit(int pi_SNGFlg, int pi_Material_Kind, int pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr)
        {
            // Builds or refreshes one row in pwt_usrPwr for each unit listed for pi_Material_Kind,
            // using the SN unit list when pi_SNGFlg is 1 and the standard list otherwise. Existing
            // rows always get Discon_Flg and Model_Name refreshed. Their currents, supplies and
            // cable sizes are rewritten only when pw_update is true, while new rows always get
            // them. A new row is added to the table only at the end of its loop pass.
            DataTable dt_Units = null;
            if (pi_SNGFlg == 1)
            {
                dt_Units = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dt_Units = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }

            foreach (DataRow dt_UnitRow in dt_Units.Rows)
            {
                bool wb_new = false;

                string ws_series = dt_UnitRow["Series"].ToString();
                string ws_Type = dt_UnitRow["Type_No"].ToString();
                string ws_Model = dt_UnitRow["Model_No"].ToString();
                // Rows.Find needs pwt_usrPwr to have a primary key of exactly these five columns
                // in this order, or it throws. A key not yet present gets a detached new row that
                // is filled below and added last.
                DataRow usrPwr = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, ws_series, pi_MDB_Kind, ws_Type, ws_Model });
                if (usrPwr == null)
                {
                    wb_new = true;
                    usrPwr = pwt_usrPwr.NewRow();
                    usrPwr["Material_Kind"] = pi_Material_Kind;     //材料区分
                    usrPwr["Series"] = ws_series;       //シリーズ
                    usrPwr["MDB_Kind"] = pi_MDB_Kind;        //DB
                    usrPwr["Type_No"] = ws_Type;    //タイプ
                    usrPwr["Model_No"] = ws_Model;   //形式							
                }
                //*スイッチ有りを表示する仕組み---ここから--------
                usrPwr["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dt_UnitRow["Discon_Flg"].ToString());
                // The brand code comes from the first preferences row and picks the displayed
                // model name. 0 takes Model_Name_F, 1 takes Model_Name_G, and any other value
                // takes Model_Name_X.
                int wi_BrandCode = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (wi_BrandCode == 0)
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_F"];
                }
                else if (wi_BrandCode == 1)
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_G"];
                }
                else
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_X"];
                }
                //*スイッチ有りを表示する仕組み---ここまで--------

                if (pw_update | wb_new)
                {
                    //電流
                    usrPwr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_UnitRow["MCA"].ToString()), 2);
                    // Every letter A is removed from the MFA text before conversion, so "20A"
                    // becomes 20. MCA and MFA both pass through RoundNumber with 2 as its second
                    // argument.
                    string StrMFA = dt_UnitRow["MFA"].ToString().Replace("A", "");
                    usrPwr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                    usrPwr["PS"] = dt_UnitRow["PS"];
                    usrPwr["Cable_Size"] = dt_UnitRow["Cable_Size"];

                    // Outdoor and sub units take cable size and supply from the first M_Series row
                    // instead of the unit list: PS1 goes to Cable_Size and PS2 goes to PS. The
                    // type key is "0" for all of them except ML outdoor units, which use their own
                    // Type_No.
                    if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR || pi_Material_Kind == (int)enm_MaterialKind.MDS_SUB)
                    {
                        string ws_OutdrType = "0";
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR)
                        {
                            if (ws_series == enm_Series.ML.ToString())
                            {
                                ws_OutdrType = ws_Type;
                            }
                        }
                        DataTable dt_MSeries_PS = STC_GLB.mgo_Dba.Get_M_Series(ws_series, ws_OutdrType);
                        if (dt_MSeries_PS.Rows.Count > 0)
                        {
                            usrPwr["Cable_Size"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                            usrPwr["PS"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                        }
                        //2013 09/25 SN対応OutdrModelのparam2にケーブルサイズが入っているので、上書きする
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR && pi_SNGFlg == 1)
                        {
                            // For SN outdoor units, param2 of the first matching outdoor-model row
                            // replaces the cable size set just above. This lookup must therefore
                            // stay after the M_Series one.
                            DataTable dt_Outdrmodel = STC_GLB.mgo_Dba.Get_OutDRModel_SN(ws_series, ws_Model);
                            if (dt_Outdrmodel.Rows.Count > 0)
                            {
                                usrPwr["Cable_Size"] = dt_Outdrmodel.Rows[0]["param2"].ToString();
                            }
                        }
                    }
                    else if (pi_Material_Kind == (int)enm_MaterialKind.MDS_INDR)
                    {
                        // Indoor units take MCA and MFA from the first indoor-spec row matched by
                        // model, using the breaker text with its A removed. Only when such a row
                        // exists do cable size and supply also come from M_Series with type "0".
                        // With no row, the unit-list values written above stay.
                        DataTable dt_IndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(ws_Model);
                        if (dt_IndoorSpec.Rows.Count > 0)
                        {
                            //電流
                            usrPwr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_IndoorSpec.Rows[0]["MCA"].ToString()), 2);
                            StrMFA = dt_IndoorSpec.Rows[0]["Breaker"].ToString().Replace("A", "");
                            usrPwr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                            //画面に表示されているシリーズではなく、対象のシリーズに対する、幹線サイズを表示する
                            //例えばFM（１P）だが、対象のシリーズの初期選択のファンコイルは、J（５Ｐ）だと、そのケーブルサイズを表示する
                            DataTable dt_MSeries_PS = STC_GLB.mgo_Dba.Get_M_Series(ws_series, "0");　//20140623 12K用に追加
                            if (dt_MSeries_PS.Rows.Count > 0)
                            {
                                usrPwr["Cable_Size"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                                usrPwr["PS"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                            }
                        }
                    }

                    // Only new rows get the second-set placeholders: "_" for text and 0.0 for
                    // numbers. The config step below treats exactly these values as empty, so
                    // changing them would stop that copy.
                    if (wb_new)
                    {
                        //Dualに値があるが要素がないので、初期値をセットしておく
                        usrPwr["Cable_Size2"] = "_";
                        usrPwr["MFA2"] = 0.0;
                        usrPwr["PS2"] = "_";
                        usrPwr["MCA2"] = 0.0;
                    }
                }
                //**計算書切り替えの変更に伴う塗替え------20110308新設
                if (STC_GLB.mgo_Dba.Get_DBConfig(4)[0] == "1")
                {
                    // This step runs when the first value of DB config 4 is "1", whether or not
                    // pw_update is set. Each second-set column still holding its placeholder is
                    // copied from its first-set twin. For example, a new row with Cable_Size "3.5"
                    // and Cable_Size2 "_" ends with both set to "3.5". An MCA2 that really is 0.0
                    // counts as empty and is overwritten too.
                    if (usrPwr["Cable_Size2"].ToString() == "_")
                    {
                        usrPwr["Cable_Size2"] = usrPwr["Cable_Size"];
                    }
                    if (STC_GLB.Cnvrt_Double(usrPwr["MFA2"].ToString()) == 0.0)
                    {
                        usrPwr["MFA2"] = usrPwr["MFA"];
                    }
                    if (usrPwr["PS2"].ToString() == "_")
                    {
                        usrPwr["PS2"] = usrPwr["PS"];
                    }
                    if (STC_GLB.Cnvrt_Double(usrPwr["MCA2"].ToString()) == 0.0)
                    {
                        usrPwr["MCA2"] = usrPwr["MCA"];
                    }

                    //--20110422ここから----新規もしくは更新時のみ値を判断する
                    if (gb_PowerDvd | wb_new)
                    {
                        //Outdr
                        double[] PowerLines;
                        string[] PSs;
                        // Reached only for new rows or when the field gb_PowerDvd is true. Each
                        // change lookup returns a value for the first set and one for the second.
                        // A negative number or an empty string means no override, so the value
                        // already in the row stays.
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR)
                        {
                            // For outdoor units, PowerLines[0] and [1] override MCA and MCA2, and
                            // PSs[0] and [1] override PS and PS2, each on its own. For example,
                            // PowerLines {-1, 12.5} leaves MCA as it was and sets MCA2 to 12.5.
                            PowerLines = DA.Get_M_OutdoorChange(pi_MDB_Kind, ws_Model, out PSs);
                            if (PowerLines[0] >= 0.0)
                            {
                                usrPwr["MCA"] = PowerLines[0];
                            }
                            if (PSs[0] != "")
                            {
                                usrPwr["PS"] = PSs[0];
                            }
                            if (PowerLines[1] >= 0.0)
                            {
                                usrPwr["MCA2"] = PowerLines[1];
                            }
                            if (PSs[1] != "")
                            {
                                usrPwr["PS2"] = PSs[1];
                            }
                        }
                        else if (pi_Material_Kind == (int)enm_MaterialKind.MDS_INDR)
                        {
                            // Indoor units get only the two currents overridden here; their
                            // supplies are left to the cable-size step below.
                            PowerLines = DA.Get_M_IndoorChange(pi_MDB_Kind, ws_Model);
                            if (PowerLines[0] >= 0.0)
                            {
                                usrPwr["MCA"] = PowerLines[0];
                            }
                            if (PowerLines[1] >= 0.0)
                            {
                                usrPwr["MCA2"] = PowerLines[1];
                            }                            
                        }

                        //**SN対応Outdrの幹線サイズをM_Series参照に変更した
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR || pi_Material_Kind == (int)enm_MaterialKind.MDS_SUB || pi_Material_Kind == (int)enm_MaterialKind.MDS_INDR)
                        {
                            // Outdoor, sub and indoor units all use the M_Series change lookup
                            // with type "0". The out array CableSizes fills Cable_Size and
                            // Cable_Size2, and the returned array CableSize fills PS and PS2. An
                            // empty entry leaves its column unchanged.
                            string[] CableSizes;
                            string[] CableSize = DA.Get_M_SeriesChange(ws_series, "0", out CableSizes);
                            if (CableSizes[0] != "")
                            {
                                usrPwr["Cable_Size"] = CableSizes[0];
                            }
                            if (CableSizes[1] != "")
                            {
                                usrPwr["Cable_Size2"] = CableSizes[1];
                            }
                            if (CableSize[0] != "")
                            {
                                usrPwr["PS"] = CableSize[0];
                            }
                            if (CableSize[1] != "")
                            {
                                usrPwr["PS2"] = CableSize[1];
                            }

                        }
                        //--20110422ここまで

                        //Dual対応ヘッダー・ドレン追加
                        else if (pi_Material_Kind == (int)enm_MaterialKind.MDS_HEADER)
                        {
                            // Header units reach this branch only because they are none of the
                            // three kinds above. Supply and current come from the header change
                            // lookup, keyed by series, type "0" and model. Cable size is left
                            // untouched.
                            string[] MCAs;
                            string[] HeaderPSs = DA.Get_M_HeaderChange(ws_series, "0", ws_Model, out MCAs);
                            if (HeaderPSs[0] != "")
                            {
                                usrPwr["PS"] = HeaderPSs[0];
                            }
                            if (HeaderPSs[1] != "")
                            {
                                usrPwr["PS2"] = HeaderPSs[1];
                            }

                            if (MCAs[0] != "")
                            {
                                usrPwr["MCA"] = MCAs[0];
                            }
                            if (MCAs[1] != "")
                            {
                                usrPwr["MCA2"] = MCAs[1];
                            }
                        }
                    }
                    //--20110422ここまで
                }

                // Existing rows were edited in place and need no add. A new row enters the table
                // only after all its fields have been set.
                if (wb_new)
                {
                        pwt_usrPwr.Rows.Add(usrPwr);
                }

            }
        }

        /// <summary>
        /// Same as the overload above, but it writes into one voltage set. When Pi_voltage is 2,
        /// the unit-list, M_Series, SN outdoor-model and indoor-spec values go to MFA2, MCA2, PS2
        /// and Cable_Size2; any other value writes the first-set columns. It has no DB config copy,
        /// no change-lookup overrides and no placeholders, so on a new row the other set keeps what
        /// NewRow gave it. Row matching, Discon_Flg, Model_Name and the final add work as above.
        /// </summary>
        private void make_PowerLineItem_Unit(int pi_SNGFlg, int pi_Material_Kind, int pi_MDB_Kind, bool pw_update, ref DataTable pwt_usrPwr, int Pi_voltage)
        {
            DataTable dt_Units = null;
            if (pi_SNGFlg == 1)
            {
                dt_Units = STC_GLB.mgo_Dba.get_PowerLine_Units_SN(pi_Material_Kind);
            }
            else
            {
                dt_Units = STC_GLB.mgo_Dba.get_PowerLine_Units(pi_Material_Kind);
            }
            foreach (DataRow dt_UnitRow in dt_Units.Rows)
            {
                bool wb_new = false;

                string ws_series = dt_UnitRow["Series"].ToString();
                string ws_Type = dt_UnitRow["Type_No"].ToString();
                string ws_Model = dt_UnitRow["Model_No"].ToString();
                DataRow usrPwr = pwt_usrPwr.Rows.Find(new object[] { pi_Material_Kind, ws_series, pi_MDB_Kind, ws_Type, ws_Model });
                if (usrPwr == null)
                {
                    wb_new = true;
                    usrPwr = pwt_usrPwr.NewRow();
                    usrPwr["Material_Kind"] = pi_Material_Kind;     //材料区分
                    usrPwr["Series"] = ws_series;       //シリーズ
                    usrPwr["MDB_Kind"] = pi_MDB_Kind;        //DB
                    usrPwr["Type_No"] = ws_Type;    //タイプ
                    usrPwr["Model_No"] = ws_Model;   //形式							
                }
                //*スイッチ有りを表示する仕組み---ここから--------
                usrPwr["Discon_Flg"] = STC_GLB.Cnvrt_int(0, dt_UnitRow["Discon_Flg"].ToString());
                // Same brand rule as the first overload: 0 and 1 pick the F and G names, and any
                // other value picks X.
                int wi_BrandCode = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                if (wi_BrandCode == 0)
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_F"];
                }
                else if (wi_BrandCode == 1)
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_G"];
                }
                else
                {
                    usrPwr["Model_Name"] = dt_UnitRow["Model_Name_X"];
                }
                //*スイッチ有りを表示する仕組み---ここまで--------

                if (pw_update | wb_new)
                {
                    string StrMFA = dt_UnitRow["MFA"].ToString().Replace("A", "");
                    // For example, with Pi_voltage 2 a unit-list MFA of "16A" is stored as 16 in
                    // MFA2, and MFA keeps its old value.
                    if (Pi_voltage == 2)
                    {
                        usrPwr["MFA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                        //電流
                        usrPwr["MCA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_UnitRow["MCA"].ToString()), 2);
                        usrPwr["PS2"] = dt_UnitRow["PS"];
                        usrPwr["Cable_Size2"] = dt_UnitRow["Cable_Size"];
                    }
                    else
                    {
                        usrPwr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                        //電流
                        usrPwr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_UnitRow["MCA"].ToString()), 2);
                        usrPwr["PS"] = dt_UnitRow["PS"];
                        usrPwr["Cable_Size"] = dt_UnitRow["Cable_Size"];
                    }

                    if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR || pi_Material_Kind == (int)enm_MaterialKind.MDS_SUB)
                    {
                        // The outdoor type key for M_Series is chosen in order. It is "0" by
                        // default, Type_No for the ML series, and the model number for the SN
                        // series. The SN check runs second, so it would win if both matched.
                        string ws_OutdrType = "0";
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR)
                        {
                            if (ws_series == enm_Series.ML.ToString())
                            {
                                ws_OutdrType = ws_Type;
                            }
                        }
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR)
                        {
                            if (ws_series == enm_Series.SN.ToString())
                            {
                                ws_OutdrType = ws_Model;
                            }
                        }
                        // Only the first M_Series row is used. With no row, the unit-list cable
                        // size and supply written above remain.
                        DataTable dt_MSeries_PS = STC_GLB.mgo_Dba.Get_M_Series(ws_series, ws_OutdrType);
                        if (dt_MSeries_PS.Rows.Count > 0)
                        {
                            if (Pi_voltage == 2)
                            {
                                usrPwr["Cable_Size2"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                                usrPwr["PS2"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                            }
                            else
                            {
                                usrPwr["Cable_Size"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                                usrPwr["PS"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                            }
                        }
                        //2013 09/25 SN対応OutdrModelのparam2にケーブルサイズが入っているので、上書きする
                        if (pi_Material_Kind == (int)enm_MaterialKind.MDS_OUTDR && pi_SNGFlg == 1)
                        {
                            // For SN outdoor units, param2 of the outdoor-model row overrides the
                            // cable size of whichever set Pi_voltage selects. It must follow the
                            // M_Series step to take effect.
                            DataTable dt_Outdrmodel = STC_GLB.mgo_Dba.Get_OutDRModel_SN(ws_series, ws_Model);
                            if (dt_Outdrmodel.Rows.Count > 0)
                            {
                                if (Pi_voltage == 2)
                                {
                                    usrPwr["Cable_Size2"] = dt_Outdrmodel.Rows[0]["param2"].ToString();
                                }
                                else
                                {
                                    usrPwr["Cable_Size"] = dt_Outdrmodel.Rows[0]["param2"].ToString();
                                }
                            }
                        }
                    }
                    else if (pi_Material_Kind == (int)enm_MaterialKind.MDS_INDR)
                    {
                        // Indoor values replace the unit-list ones only when an indoor-spec row
                        // exists. The breaker text, with its A removed, is stored as MFA.
                        DataTable dt_IndoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec_ControllerID(ws_Model);
                        if (dt_IndoorSpec.Rows.Count > 0)
                        {

                            //画面に表示されているシリーズではなく、対象のシリーズに対する、幹線サイズを表示する
                            //例えばFM（１P）だが、対象のシリーズの初期選択のファンコイルは、J（５Ｐ）だと、そのケーブルサイズを表示する
                            StrMFA = dt_IndoorSpec.Rows[0]["Breaker"].ToString().Replace("A", "");
                            if (Pi_voltage == 2)
                            {
                                usrPwr["MFA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                                //電流
                                usrPwr["MCA2"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_IndoorSpec.Rows[0]["MCA"].ToString()), 2);
                            }
                            else
                            {
                                usrPwr["MFA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(StrMFA), 2);
                                //電流
                                usrPwr["MCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(dt_IndoorSpec.Rows[0]["MCA"].ToString()), 2);
                            }
                            // The M_Series lookup uses type "0" for every indoor unit and writes
                            // cable size and supply into the set chosen by Pi_voltage.
                            DataTable dt_MSeries_PS = STC_GLB.mgo_Dba.Get_M_Series(ws_series, "0");//20140623 12K用に追加
                            if (dt_MSeries_PS.Rows.Count > 0)
                            {
                                if (Pi_voltage == 2)
                                {
                                    usrPwr["Cable_Size2"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                                    usrPwr["PS2"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                                }
                                else
                                {
                                    usrPwr["Cable_Size"] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
                                    usrPwr["PS"] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                                }
                            }
                        }
                    }
                }

                if (wb_new)
                {
                    pwt_usrPwr.Rows.Add(usrPwr);
                }

            }
        }
        #endregion

        #region プロジェクト編集の詳細ページからの電源線情報を取得する
        /// <summary>
        /// Returns four strings from the first M_Series row for the given series and type, in this
        /// order: breaker without its A letters, MaxMCA, PS2 and PS1. For example, a breaker of
        /// "15A" gives ret[0] "15". With no row, all four stay empty.
        /// </summary>
        public string[] get_Default_PowerLine(string ps_Series, string ps_Outdr_Type)
        {
            string[] ret = new string[] { "", "", "", "" };

            DataTable dt_MSeries_PS = STC_GLB.mgo_Dba.Get_M_Series(ps_Series, ps_Outdr_Type);
            if (dt_MSeries_PS.Rows.Count > 0)
            {
                ret[0] = dt_MSeries_PS.Rows[0]["Breaker"].ToString();
                ret[0] = ret[0].Replace("A", "");
                ret[1] = dt_MSeries_PS.Rows[0]["MaxMCA"].ToString();
                ret[2] = dt_MSeries_PS.Rows[0]["PS2"].ToString();
                ret[3] = dt_MSeries_PS.Rows[0]["PS1"].ToString();
            }

            return ret;
        }
        /// <summary>
        /// 漏電遮断器現在の有効リストに表示されている値から、30mAを抽出していたのをＣＳＶのなかに30mAのものがあったら、そこから取る
        /// </summary>
        /// <returns></returns>
        public int get_Dafault_LeakageBreaker()
        {
            // The result starts at 30 and is replaced by the first leakage row's DisplayMember,
            // which goes to Cnvrt_int with 30 as the first argument. With no rows, 30 is returned.
            int ret = 30;

            DataTable dt = STC_GLB.mgo_Dba.Get_Current_Leakage();
            if (dt.Rows.Count > 0)
            {
                ret = STC_GLB.Cnvrt_int(ret, dt.Rows[0]["DisplayMember"].ToString());
            }

            return ret;
        }

        public string get_Dafault_BranchBox_CableSize(int pi_kind)
        {
            // The current connect kind is saved before switching to kind 1 and restored before
            // returning. The database object is shared, so other callers still see their own
            // connection afterwards.
            CommonModule cm = new CommonModule();
            int di = cm.Get_ConnectMDBKind();               //現在のコネクトDBを念のために退避していおく
            cm.ChangeConnectMDB(1);

            string ret = "";

            // The two-outlet FM box with 1.0 is tried first, and the three-outlet box only if that
            // gives no rows. pi_kind 0 returns the first row's Dia_IN and 1 returns Dia_Out1. Any
            // other pi_kind, or no row at all, returns an empty string.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1.0, 2);      //２口ボックス
            if (dt.Rows.Count == 0)
            {
                dt = STC_GLB.mgo_Dba.Get_M_Header(enm_Series.FM.ToString(), 1.0, 3);            //３口ボックス
            }
            if (dt.Rows.Count > 0)
            {
                if (pi_kind == 0)               //接続側
                {
                    ret = dt.Rows[0]["Dia_IN"].ToString();
                }
                else if (pi_kind == 1)          //合流側
                {
                    ret = dt.Rows[0]["Dia_Out1"].ToString();
                }
            }

            cm.ChangeConnectMDB(di);

            return ret;
        }
        #endregion

        #region ユーザーオプション設定のインポート処理
        private void Set_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            // Each named file under ps_path is loaded into a copy of its first XML table. A
            // missing file, or one with no tables, leaves a null slot, and that null is still
            // passed to the insert call below.
            DataTable[] dta_Files = new DataTable[ps_Files.Length];

            for (int sir = 0; sir < ps_Files.Length; sir++)
            {
                string ws_Path = System.IO.Path.Combine(ps_path, ps_Files[sir]);
                if (File.Exists(ws_Path))
                {
                    DataSet wds_Optn = new DataSet();
                    wds_Optn.ReadXml(ws_Path);
                    if (wds_Optn.Tables.Count > 0)
                    {
                        dta_Files[sir] = wds_Optn.Tables[0].Copy();
                    }
                    else
                    {
                        dta_Files[sir] = null;
                    }
                }
                else
                {
                    dta_Files[sir] = null;
                }
            }

            // Each file name is compared with the three names in gs_UoptnF to choose the middle,
            // small or main option insert, each called with true. A name matching none of them is
            // read but ignored, and a name listed twice is inserted twice.
            for (int lir = 0; lir < ps_Files.Length; lir++)
            {
                if (ps_Files[lir] == gs_UoptnF[0])
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Middle(dta_Files[lir], true);
                }
                else if (ps_Files[lir] == gs_UoptnF[1])
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption_Small(dta_Files[lir], true);
                }
                else if (ps_Files[lir] == gs_UoptnF[2])
                {
                    STC_GLB.mgo_Dba.Ins_M_Uoption(dta_Files[lir], true);
                }
            }
        }

        private void UpInsert_MUserOptionMDB(string ps_path, string[] ps_Files)
        {
            // Loads the files the same way as Set_MUserOptionMDB, but hands the tables to the
            // UpInsert calls below instead of the insert calls.
            DataTable[] dta_Files = new DataTable[ps_Files.Length];

            for (int sir = 0; sir < ps_Files.Length; sir++)
            {
                string ws_Path = System.IO.Path.Combine(ps_path, ps_Files[sir]);
                if (File.Exists(ws_Path))
                {
                    DataSet wds_Optn = new DataSet();
                    wds_Optn.ReadXml(ws_Path);
                    if (wds_Optn.Tables.Count > 0)
                    {
                        dta_Files[sir] = wds_Optn.Tables[0].Copy();
                    }
                    else
                    {
                        dta_Files[sir] = null;
                    }
                }
                else
                {
                    dta_Files[sir] = null;
                }
            }

            for (int lir = 0; lir < ps_Files.Length; lir++)
            {
                if (ps_Files[lir] == gs_UoptnF[0])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Middle(dta_Files[lir]);
                }
                else if (ps_Files[lir] == gs_UoptnF[1])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption_Small(dta_Files[lir]);
                }
                else if (ps_Files[lir] == gs_UoptnF[2])
                {
                    STC_GLB.mgo_Dba.UpInsert_M_Uoption(dta_Files[lir]);
                }
            }
        }
        #endregion

        #region 新ＶＲＦシリーズ対応
        //ｼﾘｰｽﾞ名がＪの場合のみ機種番号の変換を行います。
        private void Change_JSiries_IndoorModel(DataTable pdt_Indoor)
        {
            // Walks each indoor row. J-series models with three digits get 900 added, so 112
            // becomes 1012, while 99 or 1012 stay as they are. For any series but ML, both
            // remote-control types are checked against the unit, passed through ReplaceRC and
            // written back. RC1 is then replaced by a required remote control where needed. This
            // must follow the write-back, because Add_Indispensable_Remocn reads RC1_Type from the
            // row. A null table does nothing.
            CommonModule cm = new CommonModule();

            if (pdt_Indoor != null)
            {
                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    if (pdt_Indoor.Rows[i]["Series"].ToString() == enm_Series.J.ToString())
                    {
                        int wi_Model = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString());
                        if (wi_Model >= 100 && wi_Model < 1000)          //3桁の値が対象
                        {
                            pdt_Indoor.Rows[i]["INDR_Model"] = wi_Model + 900;
                        }
                    }

                    // The connection is switched to the row's series on every pass, because
                    // Add_Indispensable_Remocn and IsWired move it to other databases during the
                    // loop.
                    cm.ChangeConnectMDBfromSeries(pdt_Indoor.Rows[i]["Series"].ToString());
                    if (pdt_Indoor.Rows[i]["Series"].ToString() != enm_Series.ML.ToString())
                    {
                        string ws_RCType1 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC1_Type"].ToString());
                        //RC2はnullの場合あり。
                        string ws_RCType2 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC2_Type"].ToString());

                        //リプレース
                        cm.ReplaceRC(ref ws_RCType1, ref ws_RCType2);

                        pdt_Indoor.Rows[i]["RC1_Type"] = ws_RCType1;
                        pdt_Indoor.Rows[i]["RC2_Type"] = ws_RCType2;

                        // Add_Indispensable_Remocn returns an int, so RC1_Type ends up holding
                        // that number, not the string returned by ReplaceRC.
                        pdt_Indoor.Rows[i]["RC1_Type"] = Add_Indispensable_Remocn(pdt_Indoor.Rows[i]);
                    }
                }
            }
        }

        private int Add_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            CommonModule cm = new CommonModule();

            // Returns the row's RC1 as an int. It is replaced by the series' required
            // remote-control type only when all of these hold: INDR_Type is above 0, a
            // required-type row exists, RC1 converts to 0, and the unit is not wired. For example,
            // RC1 "0", a required row with RC_Type "5" and no wiring give 5. The connection is
            // left on the series database, or on kind 0 if IsWired ran.
            int ret_RCType = STC_GLB.Cnvrt_int(0, pdt_IndrRow["RC1_Type"].ToString());

            //配管選択するとＤＢの接続先が変わるので、変更したｼﾘｰｽﾞのDBに変更する
            int wi_IndrType = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());
            if (wi_IndrType > 0)
            {
                cm.ChangeConnectMDBfromSeries(pdt_IndrRow["Series"].ToString());

                DataTable dt_Indispensa = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), wi_IndrType);      //必須リモコンタイプを取得する
                if ((dt_Indispensa.Rows.Count > 0) && (ret_RCType == 0))    //チェック対象リモコンが選択されていない場合
                {
                    if (IsWired(pdt_IndrRow) == false)                      //結線されていないことを確認する
                    {
                        ret_RCType = STC_GLB.Cnvrt_int(0, dt_Indispensa.Rows[0]["RC_Type"].ToString());       //チェック対象リモコンで置き換える。                   
                    }
                }
            }
            return ret_RCType;
        }

        private bool IsWired(DataRow pdt_IndrRow)
        {
            CommonModule cm = new CommonModule();
            // Switches to connect kind 0 and looks up the unit's wiring by series, outdoor index
            // and connection order. Only the first row counts: the unit is wired when its RCGrNo
            // is anything but "0", and no rows means not wired.
            bool ret_Wired = false;

            cm.ChangeConnectMDB(0);
            DataTable dt = STC_GLB.mgo_Dba.get_DWired(pdt_IndrRow["Series"].ToString(), pdt_IndrRow["Outdr_Index"].ToString(), pdt_IndrRow["CnectOrder"].ToString());
            if ((dt.Rows.Count > 0) && (dt.Rows[0]["RCGrNo"].ToString() != "0"))     //リモコンに結線されているか確認する
            {
                ret_Wired = true;
            }
            return ret_Wired;
        }

        //ﾘﾓｺﾝ結線出来ないSeries
        private void Prohibit_WiringGr(DataTable pdt_Wired)
        {
            // A null table is left alone. For every M_Series row with RCGrdsFlg 1, all rows of
            // pdt_Wired for that series are deleted. Rows that were only added are removed
            // outright, and others are marked deleted until changes are accepted.
            if (pdt_Wired == null)
            {
                return;
            }
            //リモコン結線を行わないシリーズのみ抽出する
            DataTable dt_Series = STC_GLB.mgo_Dba.Get_M_Series();      //M_Seriesから配管用を取得する
            for (int i = 0; i < dt_Series.Rows.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, dt_Series.Rows[i]["RCGrdsFlg"].ToString()) == 1)
                {
                    string ws_Series = dt_Series.Rows[i]["Series"].ToString();

                    // The series value passes through StringAdd before being placed in the filter.
                    // Select skips rows already marked deleted, so a series listed twice deletes
                    // nothing more.
                    DataRow[] dr_RCGrdData = pdt_Wired.Select(string.Format("Series = {0}", STC_GLB.mgo_Dba.StringAdd(ws_Series)));
                    foreach(DataRow dr_del in dr_RCGrdData)
                    {
                        dr_del.Delete();
                    }
                }
            }
        }
        #endregion

        #region アップデート
        /// <summary>
        /// True when no project is loaded, or when the data's version is higher than the app's, compared
        /// part by part as numbers, e.g. "1.2.4" against "1.2.3". A missing SysVersion column or an
        /// empty table gives false.
        /// </summary>
        private bool IsNewVersionData()
        {
            bool ret = false;

            if(Utils._dtProject == null)
            {
                return true;
            }

            if (Utils._dtProject.Columns.Contains("SysVersion") == true && Utils._dtProject.Rows.Count > 0)
            {
                // The raw version text is kept in Utils._DataVersion even when it later fails to
                // parse.
                string ws_DataVer = Utils._dtProject.Rows[0]["SysVersion"].ToString();
                //デバッグ用に保存しておく
                Utils._DataVersion = ws_DataVer;

                //アプリのバージョンが低ければtrue(.区切りの各部分を数値として比較する)
                Version wv_Data, wv_Apl;
                // Version.TryParse needs two to four numeric parts, so "1" or "1.2a" gives false.
                // Parts compare as numbers, so data "1.10" is newer than app "1.9". An omitted
                // part counts as lower than zero, so data "1.2" is not newer than app "1.2.0".
                if (Version.TryParse(ws_DataVer, out wv_Data) && Version.TryParse(Utils.getAplVersion(), out wv_Apl) && wv_Data > wv_Apl)
                {
                    ret = true;
                }
            }

            return ret;
        }

        private void AddSystemVersion()
        {
            // SysVersion is added only when absent, and then the first project row is stamped with
            // the app version. A project that already has the column keeps its stored version.
            // Utils._dtProject must not be null here.
            if (Utils._dtProject.Columns.Contains("SysVersion") == false)
            {
                Utils._dtProject.Columns.Add("SysVersion", Type.GetType("System.String"));
                if (Utils._dtProject.Rows.Count > 0)
                {
                    Utils._dtProject.Rows[0]["SysVersion"] = Utils.getAplVersion();
                }
            }
        }
        #endregion

        #region 基本情報を取り込む
        public void ReadXML_BasicInfo()
        {
            // Basic-info records 1, 11 and 12 are removed from the database before reloading, so
            // it holds only what is upserted below. The XML is read, any columns it lacks are
            // added with defaults on the first row, and the file is rewritten when needed.
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(1);
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(11);
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(12);
            gb_XmlErr = false;

            //XMLから取得
            string wstr_Path = Utils.getBasicInfoPath();

            DataSet wds_BasicInfo = new DataSet();
            // When the file is missing or yields no table, this empty table named Utils._BasicInfo
            // goes to make_initBasicInfo. That method builds the columns and the default row and
            // writes the file.
            DataTable wdttbl_bInfo = new DataTable(Utils._BasicInfo);

            if (File.Exists(wstr_Path))
            {
                wds_BasicInfo.ReadXml(wstr_Path);
                if (wds_BasicInfo.Tables.Count > 0)
                {
                    wdttbl_bInfo = wds_BasicInfo.Tables[0].Copy();
                    bool wb_WriteFlag = false;
                    // Logo_Path, Discount_Limit, Discount_Limit_Lock and OutdrSepaName share one
                    // flag and a single write. Currency_No and Remarks2 below each rewrite the
                    // file themselves.
                    if (wdttbl_bInfo.Columns.Contains("Logo_Path") == false)
                    {
                        wb_WriteFlag = true;
                        wdttbl_bInfo.Columns.Add("Logo_Path", Type.GetType("System.String"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["Logo_Path"] = "";
                        }
                    }

                    //割引制限値　追加
                    //ＸＭＬを書き込んでいるので、ＤＢに読み込む前に処理しなければならない
                    if (wdttbl_bInfo.Columns.Contains("Discount_Limit") == false)
                    {
                        wb_WriteFlag = true;
                        // An older file gets a Discount_Limit of 0.0 here, while a newly created
                        // file gets 100.0 from make_initBasicInfo.
                        wdttbl_bInfo.Columns.Add("Discount_Limit", Type.GetType("System.Double"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["Discount_Limit"] = 0.0;
                        }
                    }

                    //割引のロック
                    if (wdttbl_bInfo.Columns.Contains("Discount_Limit_Lock") == false)
                    {
                        wb_WriteFlag = true;
                        wdttbl_bInfo.Columns.Add("Discount_Limit_Lock", Type.GetType("System.Int32"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["Discount_Limit_Lock"] = 0;
                        }
                    }

                    if (wdttbl_bInfo.Columns.Contains("OutdrSepaName") == false)
                    {
                        wb_WriteFlag = true;
                        wdttbl_bInfo.Columns.Add("OutdrSepaName", Type.GetType("System.Int32"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["OutdrSepaName"] = 0;
                        }
                    }

                    if (wb_WriteFlag == true)
                    {
                        wdttbl_bInfo.WriteXml(wstr_Path);
                    }

                    //#############通貨対応
                    if (wdttbl_bInfo.Columns.Contains("Currency_No") == false)
                    {
                        wdttbl_bInfo.Columns.Add("Currency_No", Type.GetType("System.Int32"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["Currency_No"] = 0;
                        }
                        wdttbl_bInfo.WriteXml(wstr_Path);
                    }

                    // Remarks3 is added only together with Remarks2, under the check for Remarks2
                    // alone.
                    if (wdttbl_bInfo.Columns.Contains("Remarks2") == false)
                    {
                        wdttbl_bInfo.Columns.Add("Remarks2", Type.GetType("System.String"));
                        wdttbl_bInfo.Columns.Add("Remarks3", Type.GetType("System.String"));
                        if (wdttbl_bInfo.Rows.Count > 0)
                        {
                            wdttbl_bInfo.Rows[0]["Remarks2"] = "";
                            wdttbl_bInfo.Rows[0]["Remarks3"] = "";
                        }
                        wdttbl_bInfo.WriteXml(wstr_Path);
                    }
                }
                else
                {
                    //何かの理由でテーブル作成失敗
                    make_initBasicInfo(ref wdttbl_bInfo);
                }
            }
            else
            {
                make_initBasicInfo(ref wdttbl_bInfo);
            }

            // The loaded row is upserted first. If record 11 still does not exist, the first row's
            // xIndex is set to 11 in memory and upserted again, so record 11 starts as a copy of
            // that row. The XML file is not rewritten with this change.
            STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wdttbl_bInfo);
            //11がないときは、基本情報の11を作る
            DataTable dt_BasicInfo = STC_GLB.mgo_Dba.get_D_BasicInfo(11);
            if (dt_BasicInfo.Rows.Count == 0)
            {
                wdttbl_bInfo.Rows[0]["xIndex"] = 11;
                STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wdttbl_bInfo);
            }
        }

        /// <summary>
        /// Adds the full basic-info schema when xIndex is absent, and assumes a table that has
        /// xIndex already has every other column. It always appends one default row: xIndex 1,
        /// empty texts, zero flags, LCID 2057 and a discount limit of 100.0. It then writes the
        /// whole table to the basic-info path, so a table that already has rows gains another.
        /// </summary>
        public void make_initBasicInfo(ref DataTable wdttbl)
        {
            //プロジェクトが作られていないと、データテーブルでの値を持っていないのでここで作成
            if (wdttbl.Columns.Contains("xIndex") == false)
            {
                wdttbl.Columns.Add("xIndex", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Master_Info", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Use_OtherCmpny_Data", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Use_OtherCmpny_Sim", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Tax_Div", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Delivery_Pos", Type.GetType("System.String"));
                wdttbl.Columns.Add("Delivery_date", Type.GetType("System.String"));
                wdttbl.Columns.Add("Payment_Condition", Type.GetType("System.String"));
                wdttbl.Columns.Add("Expiry_Date", Type.GetType("System.String"));
                wdttbl.Columns.Add("Remarks", Type.GetType("System.String"));
                wdttbl.Columns.Add("Tax_rate", Type.GetType("System.Double"));
                wdttbl.Columns.Add("Rounding", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("LCID", Type.GetType("System.Int32"));
                //基本情報に小数表示を追加(20120323）
                wdttbl.Columns.Add("Decimal_PointNumber", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Inputformat", Type.GetType("System.Int32"));
                //基本情報に小数表示を追加(20120323) ここまで
                wdttbl.Columns.Add("cmp_Name", Type.GetType("System.String"));
                wdttbl.Columns.Add("cmp_ZipCode", Type.GetType("System.String"));
                wdttbl.Columns.Add("cmp_Address", Type.GetType("System.String"));
                wdttbl.Columns.Add("cmp_Phone", Type.GetType("System.String"));
                wdttbl.Columns.Add("cmp_Fax", Type.GetType("System.String"));
                wdttbl.Columns.Add("cmp_url", Type.GetType("System.String"));
                wdttbl.Columns.Add("Logo_Path", Type.GetType("System.String"));
                wdttbl.Columns.Add("Discount_Limit", Type.GetType("System.Double"));
                wdttbl.Columns.Add("Discount_Limit_Lock", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("OutdrSepaName", Type.GetType("System.Int32"));
                //通貨対応
                wdttbl.Columns.Add("Currency_No", Type.GetType("System.Int32"));
                wdttbl.Columns.Add("Remarks2", Type.GetType("System.String"));
                wdttbl.Columns.Add("Remarks3", Type.GetType("System.String"));
            }
            DataRow wdtr = wdttbl.NewRow();
            wdtr["xIndex"] = 1;
            wdtr["Master_Info"] = 0;
            wdtr["Use_OtherCmpny_Data"] = 0;
            wdtr["Use_OtherCmpny_Sim"] = 0;
            wdtr["Tax_Div"] = 0;
            wdtr["Delivery_Pos"] = "";
            wdtr["Delivery_date"] = "";
            wdtr["Payment_Condition"] = "";
            wdtr["Expiry_Date"] = "";
            wdtr["Remarks"] = "";
            wdtr["Tax_rate"] = 0.0;
            wdtr["Rounding"] = 0;
            wdtr["LCID"] = 2057;
            //基本情報に小数表示を追加(20120323）
            wdtr["Decimal_PointNumber"] = 0;
            wdtr["Inputformat"] = 0;
            //基本情報に小数表示を追加(20120323) ここまで
            wdtr["cmp_Name"] = "";
            wdtr["cmp_ZipCode"] = "";
            wdtr["cmp_Address"] = "";
            wdtr["cmp_Phone"] = "";
            wdtr["cmp_Fax"] = "";
            wdtr["cmp_url"] = "";
            wdtr["Logo_Path"] = "";
            wdtr["Discount_Limit"] = 100.0;
            wdtr["Discount_Limit_Lock"] = 0;    //割引のロック
            wdtr["OutdrSepaName"] = 0;         //室外分離表記

            //通貨対応
            wdtr["Currency_No"] = 0;
            wdtr["Remarks2"] = "";
            wdtr["Remarks3"] = "";
            wdttbl.Rows.Add(wdtr);
            string wstr_Path = Utils.getBasicInfoPath();
            wdttbl.WriteXml(wstr_Path);
        }
        #endregion

        #region 言語設定
        /// <summary>
        /// 中国法人の場合、XMLに保存したLCIDと更新したデフォルトのLCIDが異なる場合でも
        /// 切り替えを行わないように設定してある為
        /// 切り替えを行えるように初回起動時に一度だけ切り替えを行う
        /// </summary>
        public void Change_LCID()
        {
            // The LCID is read from the first row of the basic-info XML. With no file or no table,
            // it stays 0 and the table has no rows.
            string wstr_Path = Utils.getBasicInfoPath();

            DataSet wds_BasicInfo = new DataSet();
            DataTable wdttbl_bInfo = new DataTable(Utils._BasicInfo);
            int wi_LCID = 0;


            if (File.Exists(wstr_Path))
            {
                wds_BasicInfo.ReadXml(wstr_Path);
                if (wds_BasicInfo.Tables.Count > 0)
                {
                    wdttbl_bInfo = wds_BasicInfo.Tables[0].Copy();
                    wi_LCID = STC_GLB.Cnvrt_int(0, wdttbl_bInfo.Rows[0]["LCID"].ToString());
                }
            }

            // Setting the primary key lets Rows.Find look up the stored LCID, and it requires the
            // LCID values in that table to be unique. When the LCID is not listed, the first
            // culture row's LCID is written to the XML and upserted into the database. A later
            // call then finds it and writes nothing. Without a file there is no row, so nothing is
            // written.
            DataTable dt_M_CultureInfo = STC_GLB.mgo_Dba.Get_M_CultureInfo();
            //インストールされているカルチャの値がない場合は先頭の値（文化圏によって違うもの）に変更して１度だけXMLをアップデートする。
            dt_M_CultureInfo.PrimaryKey = new[] { dt_M_CultureInfo.Columns["LCID"] };
            if (dt_M_CultureInfo.Rows.Find(wi_LCID) == null)
            {
                if (wdttbl_bInfo.Rows.Count > 0)
                {
                    wdttbl_bInfo.Rows[0]["LCID"] = STC_GLB.Cnvrt_int(0, dt_M_CultureInfo.Rows[0]["LCID"].ToString());

                    wdttbl_bInfo.WriteXml(wstr_Path);
                    STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wdttbl_bInfo);
                }
            }
        }
        #endregion
    }
}

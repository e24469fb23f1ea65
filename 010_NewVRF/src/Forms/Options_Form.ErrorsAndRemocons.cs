/*
 * Turns option-editing error codes into localized status-strip messages and checks
 * remote-controller, network and R32 safety options for indoor and outdoor units, all on fields
 * shared across the form. Show_ErrorMessageNo maps fixed negative codes to sentence keys for
 * Get_Language. Other codes run the R32 check first: Check_R32OptionErr calls Check_R32Option,
 * which calls chkR32Opts and chkR32OptsO, which call chkR32Opt and chkR32OptOut. For each unit the
 * R32 code reads the table being edited, then already-modified options, then saved or snapshot
 * data, and skips deleted units. RoomMate builds the room table and snapshots that
 * Check_R32OptionsA later fills with counters, once gb_ready is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NewVRF
{
    namespace Forms
    {
        public partial class Options_Form
        {
            #region エラーメッセージ番号表示
            /// <summary>
            /// Each fixed negative code picks a sentence key, and any other code is first tested as
            /// an R32 safety error. li_Sentense doubles as a "message found" flag: when it is 0
            /// after the switch, a network error or a cleared strip is shown instead. Otherwise the
            /// text, with an optional unit-number prefix, goes to the status strip and, without the
            /// prefix, to the owning form.
            /// </summary>
            private void Show_ErrorMessageNo(int pi_ErrNo, int pi_RcMaxNos, int pi_RCOptn_No, int pi_no)
            {
                // Holds the sentence key passed to Get_Language, and after the switch it is read
                // only as zero or non-zero.
                int li_Sentense = 0;
                string ls_Sentense = string.Empty;
                switch (pi_ErrNo)
                {
                    case -99:           // エラー99：リモコン台数
                        li_Sentense = 610;  //: リモコン台数
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        // Setting the parameter to 0 suppresses the numbered "[...NN]" prefix
                        // built after the switch, so this message shows without a unit number.
                        pi_no = 0;
                        break;

                    case -98:           // エラー98：個別指定(連動・個別電源)
                        li_Sentense = 611;  //: 個別指定(連動・個別電源)
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -97:           // エラー97：リモコンライン数
                        li_Sentense = 1863;
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        // The sentence is a format string: {0} takes pi_RCOptn_No and {1} takes
                        // pi_RcMaxNos, so option 3 with a maximum of 4 yields the text with 3 and
                        // 4 filled in.
                        ls_Sentense = string.Format(ls_Sentense, pi_RCOptn_No, pi_RcMaxNos);
                        pi_no = 0;
                        break;

                    case -96:           // エラー96：個別電源&個別管停止
                        li_Sentense = 1494; //個別電源&個別管停止
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -95:           // エラー95：リモコン回路選定(連動リモコン)
                        li_Sentense = 1495; //: リモコン回路選定(連動リモコン)
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -94:           // エラー94：操作回路ライン数
                        li_Sentense = 1496; //: 操作回路ライン数
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -93:       //: エラー93：増設スイッチボックス(入力ユニット)(非連動リモコン)
                        li_Sentense = 1864;
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -92:       //: エラー92：RAワイヤードアダプター接続台数    
                        li_Sentense = 2450;
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;
                    case -91:       //: エラー91：WiFiアダプター：アドレス未設定
                        li_Sentense = 1278; 
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        // gs_WifiADPName is the adapter name that Check_hasWifiAdp_And_Network
                        // stores when the unit has an assigned network.
                        ls_Sentense = string.Format(ls_Sentense, gs_WifiADPName);
                        break;

                    case -90:       //: エラー90：ネットワークアダプター：アドレス未設定 
                        li_Sentense = 1549;
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        break;

                    case -89:       //: エラー89：デザインパネルRC回路選定(連動)       
                        li_Sentense = 1553;
                        ls_Sentense = (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense));
                        // The sentence gets the design-panel name as {0} and the literal 2 as {1}.
                        // The prefix is also suppressed for this code.
                        ls_Sentense = string.Format(ls_Sentense, gs_DsgnRCName, 2);
                        pi_no = 0;
                        break;

                    case -102:  // リモコンライン数不足(M-NET WiFi Adapterに接続するライン数)
                    case -101:  // エラー101: M-NET WiFi Adapter未設置
                        // Both codes share one sentence, fetched by key directly.
                        ls_Sentense = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3440);
                        // 1 is only a "found" marker here and is not a sentence key.
                        li_Sentense = 1;
                        break;
                    default:
                        // R32 safety errors take precedence over the code-specific text from CM.
                        // Check_R32OptionErr also disables button2 whenever it returns text.
                        ls_Sentense = Check_R32OptionErr();
                        if (ls_Sentense == string.Empty)
                        {
                            ls_Sentense = CM.get_R32OptnErrMessage(pi_ErrNo);
                        }
                        // Only a non-empty message counts as found. An empty one falls into the
                        // network-error branch below.
                        li_Sentense = ls_Sentense != string.Empty ? 1 : 0;
                        break;
                }

                // With no message, gi_NetwrkErr chooses the strip text: -1 and -3 share key 1278,
                // -2 uses 1578, and any other value resets the strip. In the reset branch
                // ls_Sentense is still empty, so the owner's message is cleared as well.
                if (li_Sentense == 0)
                {
                    if (gi_NetwrkErr == -1)
                    {
                        li_Sentense = 1278;
                        ls_Sentense = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense);
                        ls_Sentense = string.Format(ls_Sentense, gs_WifiADPName);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_Sentense);
                    }
                    else if (gi_NetwrkErr == -2)
                    {
                        li_Sentense = 1578;
                        ls_Sentense = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense);
                        ls_Sentense = string.Format(ls_Sentense, gs_WifiADPName);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_Sentense);
                    }
                    else if (gi_NetwrkErr == -3)
                    {
                        li_Sentense = 1278;
                        ls_Sentense = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_Sentense);
                        ls_Sentense = string.Format(ls_Sentense, gs_WifiADPName);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_Sentense);
                    }
                    else
                    {
                        ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
                    }
                    disp_Owner_errMsg(ls_Sentense);
                    return;
                }

                string ls_No = string.Empty;
                // Example: pi_no 7 gives "[" plus the key-3151 text plus "07]". D2 pads to two
                // digits, while 123 stays "123".
                if (pi_no != 0)
                {
                    ls_No = string.Format("[{0}{1}]",
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3151),
                                string.Format("{0:D2}", pi_no));
                }
                // Only the strip gets the number prefix. disp_Owner_errMsg receives the bare
                // sentence.
                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, ls_No + ls_Sentense);
                disp_Owner_errMsg(ls_Sentense);
            }
            /// <summary>
            /// Returns 2 or 4 and reports the line count through pi_RCGr_LineNos. A non-negative
            /// RCGr_LineNos on the option row is used as is, and gives 4 only when it is 2. A
            /// negative value triggers a search of gdt_IndoorRcLine, which gives 4 when the found
            /// count is 2 or nothing positive is found.
            /// </summary>
            private int Get_RCMaxNos(DataRow p_DtR_Optn, out int pi_RCGr_LineNos)
            {
                int li_RcMaxNos = 2;    //ﾘﾓｺﾝ台数MAX
                
                pi_RCGr_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_DtR_Optn["RCGr_LineNos"].ToString());
                if (pi_RCGr_LineNos >= 0)
                {
                    if (pi_RCGr_LineNos == 2)
                    {
                        li_RcMaxNos = 4;
                    }
                }
                else
                {
                    // Resets the negative value so the three searches below can test for "still
                    // not found" with 0.
                    pi_RCGr_LineNos = 0;
                    DataRow[] dr;
                    int li_INDR_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_DtR_Optn["INDR_Index"].ToString());
                    int li_RCGrNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_DtR_Optn["RCGrNo"].ToString());
                    
                    // RCGrNo 0 means the unit belongs to no group, so only its own rows are read.
                    // Otherwise every row of the group is read, and the first matching row
                    // decides.
                    if (li_RCGrNo == 0)
                    {

                        dr = gdt_IndoorRcLine.Select(string.Format("INDR_Index = {0}", li_INDR_Index));
                    }
                    else
                    {
                        dr = gdt_IndoorRcLine.Select(string.Format("RCGrNo = {0}", li_RCGrNo));
                    }

                    for (int li_lp = 0; li_lp < dr.Length; li_lp++)
                    {
                        int li_INDR_OwnLineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[li_lp]["INDR_OwnLineNos"].ToString());
                        if (li_INDR_OwnLineNos > 0)
                        {
                            pi_RCGr_LineNos = li_INDR_OwnLineNos;
                            break;
                        }
                    }

                    // Fallback order is INDR_OwnLineNos, then RC_LineNos, then Option_LineNos.
                    // Each search takes the first positive value and runs only if the earlier ones
                    // found none.
                    if (pi_RCGr_LineNos == 0)
                    {
                        for (int li_lp = 0; li_lp < dr.Length; li_lp++)
                        {
                            int li_RC_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[li_lp]["RC_LineNos"].ToString());
                            if (li_RC_LineNos > 0)
                            {
                                pi_RCGr_LineNos = li_RC_LineNos;
                                break;
                            }
                        }

                    }
                    if (pi_RCGr_LineNos == 0)
                    {
                        for (int li_lp = 0; li_lp < dr.Length; li_lp++)
                        {
                            int li_Option_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[li_lp]["Option_LineNos"].ToString());
                            if (li_Option_LineNos > 0)
                            {
                                pi_RCGr_LineNos = li_Option_LineNos;
                                break;
                            }
                        }

                    }
                    // Example: all three searches find nothing, so the count is 0 and the maximum
                    // becomes 4. A found count of 1 keeps 2. The non-negative branch above treats
                    // 0 differently and keeps 2.
                    if ((pi_RCGr_LineNos == 2) || (pi_RCGr_LineNos == 0))
                    {
                        li_RcMaxNos = 4;
                    }
                }

                return li_RcMaxNos;
            }

            /// <summary>
            /// Applies only the direct-value rule of Get_RCMaxNos to a string: "2" gives 4, and
            /// every other value, negatives included, gives 2.
            /// </summary>
            private int Get_RCMaxNos_Old(string ps_RCGr_LineNos)
            {
                int li_RcMaxNos = 2;    //ﾘﾓｺﾝ台数MAX

                int li_RCGr_LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RCGr_LineNos);
                if (li_RCGr_LineNos >= 0)
                {
                    if (li_RCGr_LineNos == 2)
                    {
                        li_RcMaxNos = 4;
                    }
                }
                return li_RcMaxNos;
            }

            /// <summary>
            /// Only an owner whose Name is "Wiring_Form" receives the message. Other owners get
            /// nothing.
            /// </summary>
            private void disp_Owner_errMsg(string ps_Msg)
            {
                if (Owner.Name == "Wiring_Form")
                {
                    ((Wiring_Form)Owner).set_stsMessage = ps_Msg;
                }
            }
            #endregion

            #region RC設定
            /// <summary>
            /// When groupBox1 is shown, both RC combo boxes are disabled if the current indoor unit
            /// gi_INDR_Index has any network-detail rows for the active series. Otherwise they are
            /// enabled. When the box is hidden they are left untouched.
            /// </summary>
            private void RC_CombBoxEnableControl()
            {
                NewVRF.Modure.DataAccessIF_Class oCls_DA = new NewVRF.Modure.DataAccessIF_Class();
                if (groupBox1.Visible)
                {
                    bool bl_mode = true;
                    if (oCls_DA.Get_NetworkDetailByIndoor(Utils._Series, gi_INDR_Index.ToString()).Rows.Count > 0)
                    {
                        bl_mode = false;
                    }
                    combRC1.Enabled = bl_mode;
                    combRC2.Enabled = bl_mode;
                }
            }
            /// <summary>
            /// Returns true when the given unit has network-detail rows. This is the reverse of the
            /// enable flag in the overload above. A hidden groupBox1 always gives false.
            /// </summary>
            private bool RC_CombBoxEnableControl(int pi_INDR_Index)
            {
                bool bl_mode = false;
                NewVRF.Modure.DataAccessIF_Class oCls_DA = new NewVRF.Modure.DataAccessIF_Class();
                if (groupBox1.Visible)
                {
                    if (oCls_DA.Get_NetworkDetailByIndoor(Utils._Series, pi_INDR_Index.ToString()).Rows.Count > 0)
                    {
                        bl_mode = true;
                    }
                }
                return bl_mode;
            }
            /// <summary>
            /// Returns true when CM reports a positive Wi-Fi adapter count for the unit in
            /// gd_IndrOptionMod. The network index is reported separately, and it does not affect
            /// the return value. The count from the first call is passed on to look up
            /// gs_WifiADPName.
            /// </summary>
            private bool Check_hasWifiAdp_And_Network(int pi_idx, out int pi_NetW_Index)
            {
                pi_NetW_Index = 0;

                bool bl_Err = false;
                int li_Nos = 0;

                if (CM.Get_Option_WiFiADP_Nos(pi_idx, 1, gd_IndrOptionMod, out li_Nos) > 0)
                {
                    bl_Err = true;
                }

                if (Check_NetwokAssign(pi_idx, out pi_NetW_Index))
                {
                    gs_WifiADPName = CM.Get_WiadapterName(gd_IndrOptionMod, pi_idx.ToString() , li_Nos);
                }

                return bl_Err;
            }

            /// <summary>
            /// Returns true with that row's NetW_Index when CM finds a network assignment for the
            /// unit in gdt_NetworkDetail. Otherwise it returns false with 0.
            /// </summary>
            private bool Check_NetwokAssign(int pi_idx, out int pi_NetW_Index)
            {
                pi_NetW_Index = 0;
                bool bl_Err = false;
                DataRow dr = CM.Get_Assigned_Network_InDrIndex(pi_idx,gdt_NetworkDetail);
                if (dr != null)
                {
                    pi_NetW_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["NetW_Index"].ToString());
                    bl_Err = true;
                }
                return bl_Err;
            }
            #endregion

            /// <summary>ネットワーク配管決定用オプション再作成</summary>
            /// <remarks>オプション編集で使用</remarks>
            void set_IndrOption_Load()
            {
                // 接続されてる室内機へネットワーク配管に属する室内機外のINDR_Indexをリストに格納
                List<string> lst_IndrIdx = new List<string>();
                Set_OptionInfo();

                // An empty table with the same columns for gdt_NetWrkOption; gdt_Option keeps
                // its rows.
                gdt_NetWrkOption = gdt_Option.Clone();

                // For each indoor unit with an assigned network, every indoor index connected to
                // that network is collected, including units outside the current indoor table.
                // set_ListIndrInx keeps the list free of duplicates.
                foreach (DataRow dr in g_IndoorDttbl.Rows)
                {
                    int li_NetwokID = CM.Get_Assigned_Network(dr["INDR_Index"].ToString(), gdt_NetworkDetail);
                    if (li_NetwokID > 0)
                    {
                        DataView dv = new DataView(gdt_NetworkDetail);
                        // Cnct_Kind 1 is the same network-connect type used in Is_Connect_Network.
                        dv.RowFilter = string.Format("NetW_Index = {0} And Cnct_Kind = 1", li_NetwokID);

                        for (int li_Lp = 0; li_Lp < dv.Count; li_Lp++)
                        {
                            set_ListIndrInx(dv[li_Lp]["InOutDr_Index"].ToString(), ref lst_IndrIdx);
                        }
                    }
                }

                // 室内機外のINDR_Indexリストから対象のオプションをコピー
                for (int li_Lp = 0; li_Lp < lst_IndrIdx.Count; li_Lp++)
                {

                    // Options are copied from the saved indoor dataset, not from the edit tables.
                    // Only six columns are filled, Series is forced to the current series, and any
                    // other columns keep their defaults.
                    DataRow[] dr_IndrOptn = Utils._dstIndoor.Tables[1].Select(string.Format("INDR_Index = {0}", lst_IndrIdx[li_Lp]));
                    for (int li_IndrCnt = 0; li_IndrCnt < dr_IndrOptn.Length; li_IndrCnt++)
                    {
                        DataRow dr = gdt_NetWrkOption.NewRow();
                        dr["INDR_Index"] = dr_IndrOptn[li_IndrCnt]["INDR_Index"];
                        dr["Series"] = Utils._Series ;
                        dr["Optn_Kind"] = dr_IndrOptn[li_IndrCnt]["Optn_Kind"];
                        dr["Nos"] = dr_IndrOptn[li_IndrCnt]["Nos"];
                        dr["Name"] = dr_IndrOptn[li_IndrCnt]["Name"];
                        dr["Model"] = dr_IndrOptn[li_IndrCnt]["Model"];

                        gdt_NetWrkOption.Rows.Add(dr);
                    }
                }
            }
            /// <summary>
            /// Appends the index only if an equal string is not already present, using a linear
            /// scan. The comparison is textual, so "5" and "05" count as different.
            /// </summary>
            void set_ListIndrInx(string ps_IndrIdx, ref List<string> pi_IndrIdx)
            {
                bool bl_Find = false;

                for (int li_lp = 0; li_lp < pi_IndrIdx.Count; li_lp++)
                {
                    // 既に同じ室内機INDR_Indexが格納してるかどうか
                    if (pi_IndrIdx[li_lp] == ps_IndrIdx)
                    {
                        bl_Find = true;
                        break;
                    }
                }

                if (!bl_Find)
                {
                    pi_IndrIdx.Add(ps_IndrIdx);
                }
            }

            /// <summary>
            /// Replaces the current unit's rows in gdt_NetWrkOption with its edited rows from
            /// gd_IndrOptionMod. AcceptChanges removes deleted rows from Rows and commits every
            /// other pending change in the table. The ItemArray copy needs both tables to have the
            /// same columns in the same order.
            /// </summary>
            void replace_NetwkOptn()
            {
                DataRow[] dr = gdt_NetWrkOption.Select(string.Format("INDR_Index = {0}",gi_INDR_Index ));
                foreach (DataRow dr1 in dr) { dr1.Delete(); }
                    gdt_NetWrkOption.AcceptChanges();

                for (int li_lp = 0; li_lp < gd_IndrOptionMod.Rows.Count; li_lp++)
                {
                    // Indexes are compared as integers, so textual differences in the stored value
                    // do not matter.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gd_IndrOptionMod.Rows[li_lp]["INDR_Index"].ToString()) == gi_INDR_Index)
                    {
                        DataRow drnew = gdt_NetWrkOption.NewRow();
                        drnew.ItemArray = gd_IndrOptionMod.Rows[li_lp].ItemArray;
                        gdt_NetWrkOption.Rows.Add(drnew);
                    }
                }
            }

            /// <summary>
            /// Reports an error, with the option name, only when an RC group connection exists and
            /// DA finds a central-RC option for outdoor unit gs_OtdrIdx. Otherwise the name is "".
            /// </summary>
            private bool Check_CentralRC(out string ps_OPnName)
            {
                bool bl_Err = false;
                ps_OPnName = "";
                if (Is_Connect_RCGr())
                {
                    string ls_Option = "";
                    if (DA.Has_CentralRC_OutdoorOption(gs_OtdrIdx, gdt_OutrOption, out ls_Option))
                    {
                        ps_OPnName = ls_Option;
                        bl_Err = true;
                    }
                }

                return bl_Err;
            }

            /// <summary>
            /// For the ML series, outdoor types 2 and 3 from get_HrFlag_M_OutdrType always count as
            /// unconnected. Otherwise any gdt_IndoorRcLine row with RCGrNo above 0 means connected.
            /// </summary>
            private bool Is_Connect_RCGr()
            {
                bool isConnect = false;
                if (Utils._Series == enm_Series.ML.ToString())
                {
                    int kind = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["OutDR_Type"].ToString());
                    if (kind == 2 || kind == 3)
                    {
                        return isConnect;
                    }
                }

                if (gdt_IndoorRcLine.Select("RCGrNo > 0").Length != 0)
                {
                    isConnect = true;
                }

                return isConnect;
            }

            /// <summary>
            /// True as soon as any indoor unit in g_IndoorDttbl appears as InOutDr_Index with
            /// Cnct_Kind 1 in gdt_NetworkDetail. A null indoor table or no match gives false.
            /// </summary>
            private bool Is_Connect_Network()
            {
                string NetworkType = "1";//ネットワークConnect    
                bool isConnect = false;

                if (g_IndoorDttbl != null) {
                    for (int li_Lp = 0; li_Lp < g_IndoorDttbl.Rows.Count; li_Lp++)
                    {
                        int li_InDr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndoorDttbl.Rows[li_Lp]["INDR_Index"].ToString());
                        DataRow[] dr_Find = gdt_NetworkDetail.Select(string.Format("Cnct_Kind = {0} And InOutDr_Index = {1}", NetworkType, li_InDr));
                        if (dr_Find.Length > 0)
                        {
                            isConnect = true;
                            break;
                        }
                    }
                }
                
                return isConnect;
            }
            /// <summary>
            /// Builds the V2 room/indoor table with added columns. Each row gets its outdoor index
            /// and refrigerant, then System is set: 1 for units on gs_OtdrIdx, 2 for other units in
            /// a floor and room that holds a System 1 unit, and 0 otherwise. It also snapshots the
            /// shared indoor and outdoor tables that Check_R32OptionsA reads later.
            /// </summary>
            private DataTable RoomMate()
            {
                MDB_Access mgo_Dba;
                mgo_Dba = ClsSTC_GLB.STC_GLB.mgo_Dba;
                int by = 0; int db = 0; DataTable dt_Delete;
                dt_Delete = mgo_Dba.get_D_RoomIndoor(by, db, enm_Series.V2.ToString(), 0);
                // Columns are added only when missing, so running this again on a table that
                // already has them does not fail.
                if (!dt_Delete.Columns.Contains("System"))
                {
                    dt_Delete.Columns.Add("System", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("Outdr_Index"))
                {
                    dt_Delete.Columns.Add("Outdr_Index", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("Refrigerant"))
                {
                    dt_Delete.Columns.Add("Refrigerant", typeof(string));
                }
                // DataTable.Copy() takes both schema and rows, so later edits to the shared
                // datasets do not change these snapshots.
                gd_InA = Utils._dstIndoor.Tables[0].Copy();
                gd_OutA = Utils._dstOutdoor.Tables[0].Copy();
                gd_InOptA = Utils._dstIndoor.Tables[1].Copy();
                gd_OutOptA = Utils._dtOutdrOption.Copy();

                foreach (DataRow drD in dt_Delete.Rows)
                {
                    foreach (DataRow drDA in gd_InA.Rows)
                    {
                        // Scans every indoor snapshot row, so if an index appears twice the last
                        // match wins.
                        if (drD["INDR_Index"].ToString() == drDA["INDR_Index"].ToString())
                        {
                            drD["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drDA["Outdr_Index"].ToString());
                        }
                    }
                    foreach (DataRow drD2A in gd_OutA.Rows)
                    {
                        if (drD["Outdr_Index"].ToString() == drD2A["Outdr_Index"].ToString())
                        {
                            drD["Refrigerant"] = drD2A["Refrigerant"].ToString();
                        }
                    }
                    if (drD["Outdr_Index"].ToString() == gs_OtdrIdx)
                    {
                        drD["System"] = 1;
                    }
                    else
                    {
                        drD["System"] = 0;
                    }
                }
                // Example: floor 1, room 3 holds unit A with System 1 and unit B with System 0. B
                // becomes 2. Units in rooms without a System 1 unit stay 0.
                foreach (DataRow dr in dt_Delete.Select(string.Format("System = {0}", 1)))
                {
                    foreach (DataRow dr2 in dt_Delete.Rows)
                    {
                        if (dr2["FloorIndex"].ToString() == dr["FloorIndex"].ToString() && dr2["RoomIndex"].ToString() == dr["RoomIndex"].ToString() &&
                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr2["System"].ToString()) == 0)
                        {
                            dr2["System"] = 2;
                        }
                    }
                }
                // These counter columns are filled later by cntR32Opt and cntR32OptOut through
                // Check_R32OptionsA.
                if (!dt_Delete.Columns.Contains("ExpKit"))
                {
                    dt_Delete.Columns.Add("ExpKit", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("LeakSensor"))
                {
                    dt_Delete.Columns.Add("LeakSensor", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("LeakSensorU"))
                {
                    dt_Delete.Columns.Add("LeakSensorU", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("ShutValveIn"))
                {
                    dt_Delete.Columns.Add("ShutValveIn", typeof(int));
                }
                if (!dt_Delete.Columns.Contains("ShutValveOut"))
                {
                    dt_Delete.Columns.Add("ShutValveOut", typeof(bool));
                }
                return dt_Delete;
            }
            /// <summary>
            /// Runs only after one call with pb_first true has set gb_ready, only when both option
            /// tables exist, and only for the V2 series. It resets the counters in gd_RoomInOut,
            /// then fills them for every row whose System is non-zero. Check_R32Options then reads
            /// the filled counters.
            /// </summary>
            private void Check_R32OptionsA(bool pb_first = false)
            {
                if (pb_first)
                {
                    gb_ready = true;
                }
                if (!gb_ready) { return; }
                if (gdt_Option == null || gdt_OutrOption == null)
                {
                    return;
                }
                if (Utils._Series != enm_Series.V2.ToString())
                {
                    return;
                }

                initR32OptCnt(gd_RoomInOut);

                foreach (DataRow dr in gd_RoomInOut.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["System"].ToString()) == 0)
                    {
                        continue;
                    }

                    // cntR32Opt returns true whenever the table has any rows for the unit, so the
                    // first table with rows wins. The order is edited, then modified, then
                    // snapshot.
                    if (cntR32Opt(dr, gd_IndrOptionMod)) { continue; }
                    if (cntR32Opt(dr, gdt_Option)) { continue; }
                    // Without edited or modified rows, the unit selected in the indoor grid never
                    // falls back to snapshot options.
                    if (dtGV_Indoor.CurrentRow.Cells["INDR_Index"].Value.ToString() == dr["INDR_Index"].ToString()) { continue; }
                    bool bl_delIndr = false;

                    foreach (int li_del in glst_DeletedIndr)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString()) == li_del)
                        {
                            bl_delIndr = true;
                        }
                    }

                    if (bl_delIndr)
                    { continue; }
                    cntR32Opt(dr, gd_InOptA);
                }

                foreach (DataRow dr_h in gd_RoomInOut.Rows)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_h["System"].ToString()) == 0)
                    {
                        continue;
                    }

                    // With the default index, cntR32OptOut reads rows for SeqNo gi_OutDR_Index,
                    // and the modified table is used only if the edit table had none.
                    if (!cntR32OptOut(dr_h, gd_OutdrOptionMod))
                    {
                        cntR32OptOut(dr_h, gdt_OutrOption);
                    }
                    foreach (DataGridViewRow dgr in dtGV_Outdoor.Rows)
                    {
                        bool b_delOut = false;
                        int li_No = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dgr.Cells["Index"].Value.ToString());
                        foreach (_ArgumentInfo li_delO in glst_DeletedOutdr)
                        {
                            if (li_delO.ArgNo == li_No)
                            {
                                b_delOut = true;
                            }
                        }

                        if (b_delOut)
                        { continue; }
                        // Sets one ShutValveOut bit per listed outdoor unit that is not deleted.
                        // cntR32OptOut returns at once for gi_OutDR_Index, so the current outdoor
                        // unit is not read again from the snapshot.
                        cntR32OptOut(dr_h, gd_OutOptA, li_No);
                    }
                }

                Check_R32Options();

            }

            /// <summary>
            /// OR-combines the safety flags of every indoor unit in g_IndoorDttbl and every outdoor
            /// unit in g_OutdoorDttbl. LeakSensor is also added when GetIndoorWithGasSensorCount
            /// returns non-zero for the listed models. A missing option table or a non-V2 series
            /// gives No.
            /// </summary>
            enm_R32SafeErr Check_R32Option()
            {
                enm_R32SafeErr err = enm_R32SafeErr.No;
                List<string> ls_model;
                if (gdt_Option == null || gdt_OutrOption == null)
                {
                    return err;
                }

                if (Utils._Series != enm_Series.V2.ToString())
                {
                    return err;
                }
                ls_model = new List<string>();
                // R32オプションの処理
                foreach (DataRow dr in g_IndoorDttbl.Rows)
                {
                    err |= chkR32Opts(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString()));
                    ls_model.Add((string.Format("{0}", dr["INDR_Model"])));
                }
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.GetIndoorWithGasSensorCount(ls_model) != 0)
                {
                    err |= enm_R32SafeErr.LeakSensor;
                }
                foreach (DataRow Odr in g_OutdoorDttbl.Rows)
                {
                    err |= chkR32OptsO(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Odr["Index"].ToString()));
                }
                return err;
            }
            /// <summary>
            /// Source priority: the unit being edited reads gd_IndrOptionMod, a unit with rows in
            /// gdt_Option reads those, a deleted unit gives No, and the rest read the saved indoor
            /// options. The modified check runs before the deleted check.
            /// </summary>
            enm_R32SafeErr chkR32Opts(int pi_Index)
            {
                if (pi_Index == gi_INDR_Index)
                {
                    return chkR32Opt(gd_IndrOptionMod, pi_Index);
                }
                if (OptModed(pi_Index))
                {
                    return chkR32Opt(gdt_Option, pi_Index);
                }
                foreach (int li_del in glst_DeletedIndr)
                {
                    if (li_del == pi_Index)
                    {
                        return enm_R32SafeErr.No;
                    }
                }
                return chkR32Opt(Utils._dstIndoor.Tables[1], pi_Index);
            }
            /// <summary>
            /// Same priority for outdoor units keyed by SeqNo, using gd_OutdrOptionMod,
            /// gdt_OutrOption, glst_DeletedOutdr and the saved outdoor options.
            /// </summary>
            enm_R32SafeErr chkR32OptsO(int pi_Index)
            {
                if (pi_Index == gi_OutDR_Index)
                {
                    return chkR32OptOut(gd_OutdrOptionMod, pi_Index);
                }
                if (OptModedO(pi_Index))
                {
                    return chkR32OptOut(gdt_OutrOption, pi_Index);
                }
                foreach (_ArgumentInfo li_del in glst_DeletedOutdr)
                {
                    if (li_del.ArgNo == pi_Index)
                    {
                        return enm_R32SafeErr.No;
                    }
                }
                return chkR32OptOut(Utils._dtOutdrOption, pi_Index);
            }
            /// <summary>
            /// Writes ExpKit and ShutValveIn as 0 or 1 from Nos &gt; 0. The leak-sensor result goes
            /// to LeakSensor when ExpKit is set and to LeakSensorU otherwise. With several rows of
            /// one kind, the last row wins. Returns false only when the table has no rows for the
            /// unit.
            /// </summary>
            bool cntR32Opt(DataRow pdr_r, DataTable pdt_r)
            {
                DataRow[] dr = pdt_r.Select(string.Format("INDR_Index = {0}", ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_r["INDR_Index"].ToString())));
                if (dr.Length == 0) { return false; }
                int li_Lks = 0;
                foreach (DataRow dr1 in dr)
                {
                    switch (get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Optn_Kind"].ToString())))
                    {
                        case enm_R32Safe.ExpKit:
                            pdr_r["ExpKit"] = 0 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString()) ? 1 : 0;
                            break;
                        case enm_R32Safe.LeakSensor:
                            li_Lks = 0 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString()) ? 1 : 0;
                            break;
                        case enm_R32Safe.ShutValve:
                            pdr_r["ShutValveIn"] = 0 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString()) ? 1 : 0;
                            break;
                        default:
                            break;
                    }
                }

                // A zero leak-sensor count writes neither leak column, so the values set by
                // initR32OptCnt remain.
                if (li_Lks == 0) { return true; }
                // ExpKit is read after the loop, so an expansion-kit row after the leak-sensor row
                // still decides the column. Example: ExpKit Nos 1 and LeakSensor Nos 2 give ExpKit
                // 1 and LeakSensor 1.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_r["ExpKit"].ToString()) == 0)
                {
                    pdr_r["LeakSensorU"] = li_Lks;
                }
                else
                {
                    pdr_r["LeakSensor"] = li_Lks;
                }
                return true;
            }
            /// <summary>
            /// A grid model with a built-in gas sensor sets LeakSensor first. Option rows with
            /// non-zero Nos then add ExpKit and ShutValveIn, and a leak-sensor row marks a sensor.
            /// When a sensor is present, LeakSensor is added with an expansion kit and LeakSensorU
            /// without. Example: a built-in-sensor model with rows but no kit gives LeakSensor and
            /// LeakSensorU. The same model with no rows returns LeakSensor alone.
            /// </summary>
            enm_R32SafeErr chkR32Opt(DataTable pdt_r, int pi_idx)
            {
                bool bl_Gs = false;
                enm_R32SafeErr err = enm_R32SafeErr.No;
                for (int li_lp = 0; li_lp < dtGV_Indoor.Rows.Count; li_lp++)
                {
                    if (pi_idx.ToString().Equals(string.Format("{0}", dtGV_Indoor.Rows[li_lp].Cells["INDR_Index"].Value)))
                    {
                        // Only an exact count of 1 counts here, while Check_R32Option accepts any
                        // non-zero count.
                        if (1 == ClsSTC_GLB.STC_GLB.mgo_Dba.GetIndoorWithGasSensorCount(new List<string> { string.Format("{0}", dtGV_Indoor.Rows[li_lp].Cells["INDR_Model"].Value) }))
                        {
                            err = enm_R32SafeErr.LeakSensor;
                            bl_Gs = true;
                            break;
                        }
                    }
                }
                DataRow[] dr = pdt_r.Select(string.Format("INDR_Index = {0}", pi_idx));
                if (dr.Length == 0)
                {
                    return err;
                }
                bool bl_Exp = false;
                foreach (DataRow dr1 in dr)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString()) == 0) { continue; }
                    switch (get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Optn_Kind"].ToString())))
                    {
                        case enm_R32Safe.ExpKit:
                            err |= enm_R32SafeErr.ExpKit;
                            bl_Exp = true;
                            break;
                        case enm_R32Safe.LeakSensor:
                            bl_Gs = true;
                            break;
                        case enm_R32Safe.ShutValve:
                            err |= enm_R32SafeErr.ShutValveIn;
                            break;
                        default:
                            break;
                    }
                }
                if (!bl_Gs) { return err; }
                if (!bl_Exp)
                {
                    err |= enm_R32SafeErr.LeakSensorU;
                }
                else
                {
                    err |= enm_R32SafeErr.LeakSensor;
                }
                return err;

            }
            /// <summary>
            /// Sets bit (li_Index - 1) of ShutValveOut for each shut-valve row with positive Nos.
            /// Subtraction binds tighter than &lt;&lt;, so index 3 sets 1 &lt;&lt; 2 = 4, and an
            /// existing 1 becomes 5. The option kind comes from Optn_ID through get_OptionKind.
            /// Returns false when the index equals gi_OutDR_Index or when no rows match.
            /// </summary>
            bool cntR32OptOut(DataRow pdr_r, DataTable pdt_r, int pi_Index = 0)
            {
                if (pi_Index == gi_OutDR_Index)
                {
                    return false;
                }
                // The default 0 means the current outdoor unit, gi_OutDR_Index.
                int li_Index = pi_Index == 0 ? gi_OutDR_Index : pi_Index;
                DataRow[] dr = pdt_r.Select(string.Format("Outdr_Index = {0} AND SeqNo = {1}"
                    , ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_r["Outdr_Index"].ToString()), li_Index));
                if (dr.Length == 0) { return false; }
                foreach (DataRow dr1 in dr)
                {
                    enm_R32Safe eR = get_R32OptionKind(get_OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Optn_ID"].ToString())));
                    if (eR == enm_R32Safe.ShutValve && 0 < ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString()))
                    {
                        pdr_r["ShutValveOut"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdr_r["ShutValveOut"].ToString()) | (1 << li_Index - 1);
                    }
                }

                return true;
            }
            /// <summary>
            /// Reads rows for outdoor gs_OtdrIdx and the given SeqNo. Every shut-valve row with
            /// non-zero Nos adds ShutValveOut, and a Nos above 1 adds ShutValveOut2. Example: two
            /// rows with Nos 1 give ShutValveOut and ShutValveOutOver. One row with Nos 2 gives
            /// ShutValveOut and ShutValveOut2.
            /// </summary>
            enm_R32SafeErr chkR32OptOut(DataTable pdt_r, int pi_idx)
            {
                enm_R32SafeErr err = enm_R32SafeErr.No;
                DataRow[] dr = pdt_r.Select(string.Format("Outdr_Index = {0} AND SeqNo = {1}", gs_OtdrIdx, pi_idx));
                if (dr.Length == 0) { return err; }
                int li_C = 0;
                foreach (DataRow dr1 in dr)
                {
                    int li_Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Nos"].ToString());

                    if (li_Nos != 0)
                    {
                        enm_R32Safe eR = get_R32OptionKind(get_OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr1["Optn_ID"].ToString())));
                        if (eR == enm_R32Safe.ShutValve)
                        {
                            err |= enm_R32SafeErr.ShutValveOut;
                            if (1 < li_Nos)
                            {
                                err |= enm_R32SafeErr.ShutValveOut2;
                            }
                            ++li_C;
                        }
                    }
                }
                if (1 < li_C)
                {
                    err |= enm_R32SafeErr.ShutValveOutOver;
                }
                return err;
            }

            /// <summary>
            /// True when gdt_Option holds any row for the indoor index, which chkR32Opts treats as
            /// modified.
            /// </summary>
            bool OptModed(int pi_Index)
            {
                if (gdt_Option.Select(string.Format("INDR_Index = {0}", pi_Index)).Length != 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Matches on SeqNo alone and ignores Outdr_Index.
            /// </summary>
            bool OptModedO(int pi_Index)
            {
                if (gdt_OutrOption.Select(string.Format("SeqNo = {0}", pi_Index)).Length != 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Converts the combined flags to text with get_R32Message. Non-empty text disables
            /// button2, and this method never re-enables it.
            /// </summary>
            private string Check_R32OptionErr()
            {
                string rs = get_R32Message(Check_R32Option());

                if (rs != string.Empty)
                {
                    button2.Enabled = false;
                }
                return rs;
            }
        }
    }
}

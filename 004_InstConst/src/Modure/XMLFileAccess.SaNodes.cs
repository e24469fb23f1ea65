/*
 * Loads lookup and project tables from the database accessor into static Utils fields, then lays
 * out SA nodes for each VRF system from them. initStaticValue fills the indoor and outdoor
 * DataSets in a fixed table order and sets primary keys, so later code can read tables by index
 * and use Rows.Find. CalcSASegment clears a system's D_SA_Info and D_SA_Node rows, reads two
 * device prefixes and hands off to an ordering method. OrderOutdoorInIndoor builds a keyed list of
 * outdoor, indoor, network and controller entries with unit counts and packs them into segments of
 * at most 64 units. For each entry it writes node rows through setOutIn2SA_Node and
 * setIndoor2SA_Node, which share one running sequence number passed by ref, and insert_D_SA_Info
 * then adds one info row per segment.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Windows.Forms;

using Inst_Const.Forms;

namespace Inst_Const.Modure
{
    public partial class XMLFileAccess
    {
        /// <summary>
        /// Merges the default power-line rows, loaded with flag 0, into the given project table.
        /// Only rows whose five-column key is not already present are added, so existing project
        /// rows keep their values. The rows are added to the table passed in.
        /// </summary>
        private void Insert_Project_Power_Userdefault_Power(ref DataTable Pdt_PjPwrLine)
        {
            // The composite key lets Rows.Find look rows up below, so the existing rows must be
            // unique across these five columns when the key is set.
            Pdt_PjPwrLine.PrimaryKey = new DataColumn[]
            {
                Pdt_PjPwrLine.Columns["Material_Kind"],
                Pdt_PjPwrLine.Columns["Series"],
                Pdt_PjPwrLine.Columns["MDB_Kind"],
                Pdt_PjPwrLine.Columns["Type_No"],
                Pdt_PjPwrLine.Columns["Model_No"]
            };
            Utils._dtUserdefault_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(0);

            foreach (DataRow row in Utils._dtUserdefault_Power.Rows)
            {
                // Find returns null only when no row has this key. A default row that matches a
                // project row is skipped, and a repeated default key is skipped as well, because
                // the first copy is already in the table by the time the second is checked.
                if (Pdt_PjPwrLine.Rows.Find(new object[]
                {
                    row["Material_Kind"].ToString(),
                    row["Series"].ToString(),
                    row["MDB_Kind"].ToString(),
                    row["Type_No"].ToString(),
                    row["Model_No"].ToString()
                }) == null)
                {
                    DataRow row2 = Pdt_PjPwrLine.NewRow();
                    row2["Material_Kind"] = row["Material_Kind"];
                    row2["Series"] = row["Series"];
                    row2["MDB_Kind"] = row["MDB_Kind"];
                    row2["Type_No"] = row["Type_No"];
                    row2["Model_No"] = row["Model_No"];
                    row2["Model_Name"] = row["Model_Name"];
                    row2["Cable_Size"] = row["Cable_Size"];
                    row2["MCA"] = row["MCA"];
                    row2["MFA"] = row["MFA"];
                    row2["PS"] = row["PS"];
                    row2["Discon_Flg"] = row["Discon_Flg"];
                    // Rows merged in from the defaults always start with UseFlg 0.
                    row2["UseFlg"] = 0;
                    // Needs at least one row in Utils._dtUserDefault. When its voltage value
                    // converts to 2, the second set of columns overwrites the cable size, MFA, PS
                    // and MCA copied just above.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtUserDefault.Rows[0]["voltage"].ToString()) == 2)
                    {
                        row2["Cable_Size"] = row["Cable_Size2"];
                        row2["MFA"] = row["MFA2"];
                        row2["PS"] = row["PS2"];
                        row2["MCA"] = row["MCA2"];
                    }
                    Pdt_PjPwrLine.Rows.Add(row2);
                 }
            }
        }

        /// <summary>
        /// Rebuilds the shared indoor and outdoor DataSets while a topmost progress form advances.
        /// Tables are added in a fixed order because other code reads them by index. When
        /// pb_utCnvrt is true, unit conversion runs right after the indoor and outdoor main tables
        /// are loaded and before their companion tables are added, which adds extra progress steps.
        /// </summary>
        public void initStaticValue(bool pb_utCnvrt)
        {
            ProgressBar_Form form = new ProgressBar_Form();
            form.Title = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(195);
            form.TopMost = true;
            form.Show();

            Utils._dstOutdoor = new DataSet("Outdoor");
            Utils._dstIndoor = new DataSet("Indoor");
            // _dtProject is null on the first call. Later calls clear the old rows before the
            // table is replaced.
            if(Utils._dtProject != null)
            Utils._dtProject.Clear();

            form.IncreasePGB();
            UnitConversion unitConversion = new UnitConversion();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();
            form.IncreasePGB();

            // Seven display flags. Index 0 starts at 0 and the rest start at 1.
            Utils._displayStatus = new int[7]
            {
                0, 1, 1, 1, 1, 1, 1
            };
            Utils._dtProject = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_ProjectInfo();
            if (Utils._dtProject.Rows.Count > 0)
            {
                // NewPrjct is normalised so that any value other than 1 becomes 0; for example "2"
                // or an empty value both end up as 0. With no project rows, the previous value is
                // left unchanged.
                Utils._NewPrjct = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["NewPrjct"].ToString());
                if(Utils._NewPrjct != 1)
                {
                    Utils._NewPrjct = 0;
                }
            }

            form.IncreasePGB();
            // The project power lines use flag 1, while Insert_Project_Power_Userdefault_Power
            // loads its defaults with flag 0.
            Utils._dtProject_Power = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_PowerLineInfo(1);
            form.IncreasePGB();
            Utils._dtProject_TtlPower = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_TotalPowerLineInfo(1);
            form.IncreasePGB();

            
            // The indoor data becomes Tables[0], keyed by INDR_Index and Series. NewRow only
            // creates a detached row with the same columns, so _dtRowIndoor is not added to the
            // table.
            Utils._dstIndoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(Utils._Series,false));
            Utils._dstIndoor.Tables[0].PrimaryKey = new DataColumn[]
            {
                Utils._dstIndoor.Tables[0].Columns["INDR_Index"],
                Utils._dstIndoor.Tables[0].Columns["Series"]
            };
            Utils._dtRowIndoor = Utils._dstIndoor.Tables[0].NewRow();
            form.IncreasePGB();


            if (pb_utCnvrt)
            {
                unitConversion.indoorDatatableUnitChange();
                form.IncreasePGB();
            }

            if (Utils._dstIndoor.Tables[0].Rows.Count > 0)
            {
                Utils._displayStatus[2] = 1;
            }
            Utils._dstIndoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorOption(0, Utils._Series));
            // _dtIndrOption gets the columns of the indoor option table, Tables[1], with no rows.
            Utils._dtIndrOption = Utils._dstIndoor.Tables[1].Clone();
            Utils._dtIndrOption.Rows.Clear();
            form.IncreasePGB();

            // The outdoor set is filled in this order: Tables[0] outdoor data, [1] Dan info, [2]
            // outdoor pipe, [3] indoor pipe and [4] DWired. The index-based key assignments below
            // depend on that order.
            Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series));
            Utils._dstOutdoor.Tables[0].PrimaryKey = new DataColumn[]
            {
                Utils._dstOutdoor.Tables[0].Columns["Outdr_Index"],
                Utils._dstOutdoor.Tables[0].Columns["Series"]
            };
            Utils._dtRowOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
            form.IncreasePGB();

            if (pb_utCnvrt)
            {
                unitConversion.OutdoorDatatableUnitChange();
                form.IncreasePGB();
            }

            Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DanInfo(Utils._Series));
            Utils._dstOutdoor.Tables[1].PrimaryKey = new DataColumn[]
            {
                Utils._dstOutdoor.Tables[1].Columns["Outdr_Index"],
                Utils._dstOutdoor.Tables[1].Columns["Series"],
                Utils._dstOutdoor.Tables[1].Columns["CnectOrder"],
                Utils._dstOutdoor.Tables[1].Columns["Dan"]
            };
            form.IncreasePGB();

            ConnectionClass connectionClass = new ConnectionClass();
            connectionClass.ConnectionControl();
            form.IncreasePGB();

            Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorPipe(Utils._Series));

            Utils._dstOutdoor.Tables[2].PrimaryKey = new DataColumn[]
            {
                Utils._dstOutdoor.Tables[2].Columns["Outdr_Index"],
                Utils._dstOutdoor.Tables[2].Columns["Series"],
                Utils._dstOutdoor.Tables[2].Columns["CnectOrder"]
            };
            form.IncreasePGB();

            Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series));
            Utils._dstOutdoor.Tables[3].PrimaryKey = new DataColumn[]
            {
                Utils._dstOutdoor.Tables[3].Columns["Outdr_Index"],
                Utils._dstOutdoor.Tables[3].Columns["Series"],
                Utils._dstOutdoor.Tables[3].Columns["CnectOrder"],
                Utils._dstOutdoor.Tables[3].Columns["Dan"]
            };
            form.IncreasePGB();

            Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_DWired(Utils._Series));
            Utils._dstOutdoor.Tables[4].PrimaryKey = new DataColumn[]
            {
                Utils._dstOutdoor.Tables[4].Columns["Outdr_Index"],
                Utils._dstOutdoor.Tables[4].Columns["Series"],
                Utils._dstOutdoor.Tables[4].Columns["CnectOrder"]
            };
            form.IncreasePGB();


            // Only the V2 series gets Tables[5], so code that reads Tables[5] of the outdoor set
            // has a table to read only for that series.
            if (Utils._Series == enm_Series.V2.ToString())
            {
                Utils._dstOutdoor.Tables.Add(ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbConnectInfo(Utils._Series));
                Utils._dstOutdoor.Tables[5].PrimaryKey = new DataColumn[]
               {
                    Utils._dstOutdoor.Tables[5].Columns["Outdr_Index"],
                    Utils._dstOutdoor.Tables[5].Columns["Series"],
                    Utils._dstOutdoor.Tables[5].Columns["CnectOrder"],
                    Utils._dstOutdoor.Tables[5].Columns["Dan"]
               };

                form.IncreasePGB();
            }
            
            Utils._dtControllers = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Controllers(Utils._Series);
            form.IncreasePGB();
            Utils._dtUserOption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_UserOption();
            form.IncreasePGB();
            Utils._dtOutdrOption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "");
            form.IncreasePGB();

            Utils._dtIndrPipeDX = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_IndoorPipe_DX(Utils._Series);

            // The progress form is closed and disposed only after every load has finished.
            form.Close();
            form.Dispose();
        }

        //D_SA_Node Pre-Configuration before assigning SA unit
        public static void D_SA_Node_Init(DataSet SA_Nod_Table, int pi_VRF_Index = 0)
        {
            int iVRFIndex;
            // A pi_VRF_Index of 0 selects every system in _dstVRFsystem; any other value selects
            // just the matching system. For each selected system, its D_SA_Node rows have
            // SA_Segment, SA_Divide and Node_Index reset to 0. Rows whose VRF_Index has no system
            // row are not touched.
            foreach (DataRow row in Utils._dstVRFsystem.Tables[0].Rows)
            {
                iVRFIndex = int.Parse(row["VRF_Index"].ToString());
                if ((pi_VRF_Index != 0 && iVRFIndex == pi_VRF_Index) || pi_VRF_Index == 0)
                {
                    DataRow[] foundRows;
                    // The filter is built from a parsed integer, so the value needs no quoting.
                    foundRows = Utils._dtbl_D_SA_Node.Select("VRF_Index = " + iVRFIndex.ToString());
                    foreach (DataRow item in foundRows)
                    {
                        item["SA_Segment"] = 0;
                        item["SA_Divide"] = 0;
                        item["Node_Index"] = 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// Renumbers one system's nodes to 0..n-1, keeping the order of their current Node_Index.
        /// For example, values 3, 7 and 9 become 0, 1 and 2, which closes any gaps.
        /// </summary>
        public static void RenumberNodeIndex(int VRF_Index)
        {
            DataRow[] rows = Utils._dstVRFNode.Tables[0].Select(string.Format("VRF_Index = {0}", VRF_Index), "Node_Index");
            int iIndex = 0;
            foreach (var i in rows)
            {
                i["Node_Index"] = iIndex;
                iIndex++;
            }
        }

        /// <summary>
        /// 배선 규격 판단 메소드
        /// </summary>
        /// <param name="vrfIndex">VRF Index</param>
        /// <returns>배선 규격(1 : 기존 배선, 2 : Auto Address 배선)</returns>
        /// <returns>배선 규격(3 : 통합형 배선)</returns>
        public static int GetWireType(int vrfIndex, bool isAutoAdrress = false)
        {
            // Worked cases: with 320 indoor units the result is NewWire or LegacyWire, depending
            // only on isAutoAdrress. With 321 units and at least one heat-recovery outdoor unit
            // the result is UniversalWire. With 321 units and none, it falls back to the same
            // NewWire or LegacyWire choice.
            int wireType;
            // 실내기 개수로 배선 규격 판단
            if(getIndoorCount(vrfIndex) <= 320)
                wireType = isAutoAdrress ? (int)enm_SAConfig.NewWire : (int)enm_SAConfig.LegacyWire;

            // 히트리커버리 puhr 포함되어 있을 경우
            else wireType = getHRFlag(vrfIndex) ? (int)enm_SAConfig.UniversalWire : isAutoAdrress ? (int)enm_SAConfig.NewWire : (int)enm_SAConfig.LegacyWire;

            return wireType;
        }

        /// <summary>
        /// 실외기에 연결된 실내기 개수
        /// </summary>
        /// <param name="vrfIndex">VRF Index</param>
        /// <returns>실내기 개수</returns>
        private static int getIndoorCount(int vrfIndex)
        {
            // Adds up, for every outdoor node of the system in the current series, the Count of
            // the view that CM.MakeDtView_Indoor returns for that node's Outdr_Index.
            var roomCount = 0;
            DataView dView = new DataView(Utils._dstVRFNode.Tables[0]);
            dView.RowFilter = string.Format("VRF_Index = {0} AND Series = '{1}'", vrfIndex, Utils._Series);
            dView.Sort = "Node_Index ASC";

            for (var i = 0; i < dView.Count; i++)
            {
                if (dView[i]["Node_Kind"].ToString() == enm_NodeKind.Outdoor.ToString())
                {
                    var dViewIndoor = CM.MakeDtView_Indoor(dView[i]["Outdr_Index"].ToString());
                    roomCount += dViewIndoor.Count;
                }
            }
            return roomCount;
        }

        /// <summary>
        /// HRF 포함 여부 반환
        /// </summary>
        /// <param name="vrfIndex">VRF Index</param>
        /// <returns>true : HRF 포함, false : HRF 미포함</returns>
        private static bool getHRFlag(int vrfIndex)
        {
            var isHrf = false;
            DataView dView = new DataView(Utils._dstVRFNode.Tables[0]);
            // This filter has no Series condition, unlike getIndoorCount, so outdoor nodes of any
            // series in the system are checked.
            dView.RowFilter = string.Format("VRF_Index = {0}", vrfIndex);
            dView.Sort = "Node_Index ASC";

            for (var i = 0; i < dView.Count; i++)
            {
                if (dView[i]["Node_Kind"].ToString() == enm_NodeKind.Outdoor.ToString())
                {
                    var outdrType = int.Parse(dView[i]["Outdr_Type"].ToString());
                    // An outdoor type with no row in _dstM_OutdrType counts as not heat recovery.
                    // The loop stops at the first outdoor unit whose HrFlag is non-zero.
                    DataRow[] foundRows = Utils._dstM_OutdrType.Tables[0].Select(string.Format("OutDR_Type = {0}", outdrType));

                    // 히트리커버리 적용 실외기일 경우
                    if (foundRows.Length > 0 && int.Parse(foundRows[0]["HrFlag"].ToString()) != 0)
                    {
                        isHrf = true;
                        break;
                    }
                }
            }
            return isHrf;
        }

        //SA 세그먼트 계산
        public static int CalcSASegment(int pi_UnitOrderMode, int pi_Wire_Type, int pi_VRF_Index, bool isNotUpdateSA = false)
        {
            // Any earlier SA layout for this system is removed first, so the ordering methods
            // always build the layout again from scratch.
            int iReturn = 0;
            DataRow[] foundRows = Utils._dtbl_D_SA_Info.Select(string.Format("VRF_Index={0}", pi_VRF_Index));
            // The loop works on the array that Select returned, so deleting rows cannot shift the
            // rows still left to visit. Rows that are already Deleted are skipped.
            for (int i = foundRows.Length - 1; i >= 0; i--)
            {
                if (foundRows[i].RowState != DataRowState.Deleted)
                {
                    foundRows[i].Delete();
                }
            }
            // AcceptChanges permanently removes the Deleted rows. It also commits any other
            // pending changes in the table.
            Utils._dtbl_D_SA_Info.AcceptChanges();

            DataRow[] foundRows1 = Utils._dtbl_D_SA_Node.Select(string.Format("VRF_Index={0}", pi_VRF_Index));
            for (int i = foundRows1.Length - 1; i >= 0; i--)
            {
                if (foundRows1[i].RowState != DataRowState.Deleted)
                {
                    foundRows1[i].Delete();
                }
            }
            Utils._dtbl_D_SA_Node.AcceptChanges();

            string SA_Prefix = "";
            string SF_Prefix = "";
            // Dev_Index 12 supplies the SA prefix and 13 the SF prefix. If either row is missing,
            // that prefix stays empty.
            foreach (DataRow row in Utils._dstM_Preference.Tables[0].Rows)
            {
                if (int.Parse(row["Dev_Index"].ToString()) == 12)
                {
                    SA_Prefix = row["Dev_Prefix"].ToString();
                }
                else if (int.Parse(row["Dev_Index"].ToString()) == 13)
                {
                    SF_Prefix = row["Dev_Prefix"].ToString();
                }
            }

            // Mode 1 lays out each outdoor unit together with its indoor units. Any other value
            // goes to OrderOutdoorAfterIndoor.
            if (pi_UnitOrderMode == 1)
            {
                iReturn = OrderOutdoorInIndoor(SA_Prefix, SF_Prefix, pi_Wire_Type, pi_VRF_Index, isNotUpdateSA);
            }
            else
            {
                iReturn = OrderOutdoorAfterIndoor(SA_Prefix, SF_Prefix, pi_Wire_Type, pi_VRF_Index, isNotUpdateSA);
            }

            return iReturn;
        }
        public static int OrderOutdoorInIndoor(string SA_Prifix, string SF_Prifix, int pi_Wire_Type, int pi_VRF_Index, bool isNotUpdateSA)
        {
            int iReturn = 0;
            
            // With index 0, each system is built by its own recursive call, with its own wire list
            // and segment count, and the result of the last call is returned.
            if (pi_VRF_Index == 0)
            {
                foreach (DataRow sysRow in Utils._dstVRFsystem.Tables[0].Rows)
                {
                    iReturn = OrderOutdoorInIndoor(SA_Prifix, SF_Prifix, pi_Wire_Type, int.Parse(sysRow["VRF_Index"].ToString()), isNotUpdateSA);
                }
                return iReturn;
            }

            DataRow dRow_VRFsystem = null;
            // The controller, outdoor and indoor tables are fetched fresh from the database
            // accessor on each call. The RB connection view is built on the shared Utils table.
            DataView dView_ControllerTable = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.get_Q_VRF_Controller(""));
            DataView dView_OutdoorTable = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor());
            DataView dView_IndoorTable = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());
            DataView dView_ConnectRBInfo = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
            int iVRF_Index = pi_VRF_Index;
            // Keys have the form KIND-VRF-code and values hold unit counts. An outdoor code is
            // Outdr_Index*10 plus a link digit, where 0 is the outdoor row and 1 is its indoor
            // group; for example, outdoor 3 of system 5 gives OUTR-5-30 and INDR-5-31. The packing
            // loop below places entries in the order they were added.
            Dictionary<string, int> dic_WireList = new Dictionary<string, int>();
            string strKey = string.Empty;

            // D_VRFNode 정보로 Node 입력
            DataView dView_VRFNode = new DataView(Utils._dstVRFNode.Tables[0]);

            // The wire type is resolved once, before the loop, for the system being built. When
            // pi_VRF_Index is 0, each system is built by its own call above.
            int wireType = pi_Wire_Type == 0 ? GetWireType(iVRF_Index) : pi_Wire_Type;

            foreach (DataRow row in Utils._dstVRFsystem.Tables[0].Rows)
            {
                if (pi_VRF_Index == 0)
                {
                    iVRF_Index = int.Parse(row["VRF_Index"].ToString());
                    dRow_VRFsystem = row;
                }
                else
                {
                    // Throws if no system row has this index. Because pi_VRF_Index is non-zero
                    // here, every pass of the loop builds the same keys, and the ContainsKey
                    // checks keep just one copy of each.
                    dRow_VRFsystem = Utils._dstVRFsystem.Tables[0].Select("VRF_Index = " + pi_VRF_Index.ToString())[0];
                }
                // The system's setting row of this order (sort mode 1), as OrderOutdoorAfterIndoor adds its own.
                addSaSetRow(iVRF_Index, 0, 1);
                
                // Nodes are always read for the V2 series, while controllers further down are
                // filtered by Utils._Series.
                dView_VRFNode.RowFilter = string.Format("VRF_Index={0} AND Series={1}", iVRF_Index, Utils.StringAdd(enm_Series.V2.ToString()));
                dView_VRFNode.Sort = "Node_Index";

                int iUnitCount = 0;
                for (int i = 0; i < dView_VRFNode.Count; i++)
                {
                    if (dView_VRFNode[i]["Node_Kind"].ToString() == enm_NodeKind.Outdoor.ToString())
                    {
                        int iOUTDR_Index = Convert.ToInt32(dView_VRFNode[i]["Outdr_Index"]);

                        // With legacy wiring, the outdoor unit counts 1 and its indoor group is a
                        // separate entry. For example, 12 units give OUTR=1 and INDR=12. Other
                        // wire types give one combined entry instead, OUTR=13.
                        if (wireType == (int)enm_SAConfig.LegacyWire)
                        {
                            strKey = string.Format("OUTR-{0}-{1}", iVRF_Index, iOUTDR_Index * 10);
                            if (!dic_WireList.ContainsKey(strKey))
                            {
                                dic_WireList.Add(strKey, 1);
                            }

                            iUnitCount = getUnitCountOfOutdoor(iOUTDR_Index, dView_ConnectRBInfo, dView_IndoorTable);
                            strKey = string.Format("INDR-{0}-{1}", iVRF_Index, iOUTDR_Index * 10 + 1);
                            if (!dic_WireList.ContainsKey(strKey))
                            {
                                dic_WireList.Add(strKey, iUnitCount);
                            }
                        }
                        else
                        {
                            iUnitCount = getUnitCountOfOutdoor(iOUTDR_Index, dView_ConnectRBInfo, dView_IndoorTable);
                            strKey = string.Format("OUTR-{0}-{1}", iVRF_Index, iOUTDR_Index * 10);
                            if (!dic_WireList.ContainsKey(strKey))
                            {
                                dic_WireList.Add(strKey, 1 + iUnitCount);
                            }
                        }
                    }
                    else
                    {
                        // Every node that is not an outdoor unit is treated as a network converter
                        // worth 1 unit, keyed by its NetConv_Index.
                        int iNetConv_Index = Convert.ToInt32(dView_VRFNode[i]["NetConv_Index"]);
                        strKey = string.Format("NETW-{0}-{1}", iVRF_Index, iNetConv_Index);
                        if (!dic_WireList.ContainsKey(strKey))
                        {
                            dic_WireList.Add(strKey, 1);
                        }
                    }
                }

                // A system whose Lon value is above 0 gets one extra controller entry, coded as
                // Utils.ID_Lon_Convertor*10+1.
                if (Convert.ToInt32(dRow_VRFsystem["Lon"]) > 0)
                {
                    strKey = string.Format("CTRL-{0}-{1}", iVRF_Index, Utils.ID_Lon_Convertor * 10 + 1);
                    if (!dic_WireList.ContainsKey(strKey))
                    {
                        dic_WireList.Add(strKey, 1);
                    }
                }

                dView_ControllerTable.RowFilter = string.Format("VRF_Index={0} AND Series={1}", iVRF_Index, Utils.StringAdd(Utils._Series));
                for (int i = 0; i < dView_ControllerTable.Count; i++)
                {
                    int iControllerID = Convert.ToInt32(dView_ControllerTable[i]["ControllerID"]);
                    int iControllerX = Convert.ToInt32(dView_ControllerTable[i]["ControllerX"]);
                    // The controller code is ControllerID*10+ControllerX. Codes stay distinct only
                    // while ControllerX is 0 through 9.
                    strKey = string.Format("CTRL-{0}-{1}", iVRF_Index, iControllerID * 10 + iControllerX);
                    if (!dic_WireList.ContainsKey(strKey))
                    {
                        dic_WireList.Add(strKey, 1);
                    }
                }
            }

            // Packs the entries into segments of 64 units. Segment numbers and sequence numbers
            // both start at 1.
            int iSum = 0;
            int iSENO_Order = 1;
            int iSegNo = 1;
            bool isSectionOneOrMore = false;

            foreach (KeyValuePair<string, int> item in dic_WireList)
            {
                string[] strValues = item.Key.Split('-');
                // The running total can only go over 64 after an entry larger than 64 has been
                // placed, in the non-legacy case below. The next entry then starts a new segment.
                if(64 - iSum< 0)
                {
                    iSum = 0;
                    iSegNo++;
                }
                else
                {
                    // If an entry does not fit in the space left, a new segment starts. Legacy
                    // wiring always moves to the next number. Other wire types move on only after
                    // an entry has already been placed, so a first entry worth 70 stays in segment
                    // 1. Example with legacy wiring: values 1, 40 and 30 give running totals of 1
                    // and 41; since 30 is more than the 23 left, the 30 goes to segment 2.
                    if (item.Value > 64 - iSum)
                    {
                        iSum = 0;
                        iSegNo = wireType == (int)enm_SAConfig.LegacyWire ? iSegNo + 1 : !isSectionOneOrMore ? iSegNo : iSegNo + 1;
                    }
                }
                
                isSectionOneOrMore = true;
                // Each writer advances iSENO_Order by ref, so SA_Seqno keeps counting across all
                // of the system's entries.
                switch (strValues[0])
                {
                    case "OUTR":
                    case "INDR":
                        setOutIn2SA_Node(item, dView_OutdoorTable, dView_ConnectRBInfo, dView_IndoorTable
                                         , ref iSENO_Order, iSegNo);
                        break;

                    case "NETW":
                        setNetwork2SA_Node(item, dView_VRFNode, ref iSENO_Order, iSegNo);
                        break;

                    case "CTRL":
                        setCtrl2SA_Node(item, dView_ControllerTable
                                        , ref iSENO_Order, iSegNo);
                        break;

                }

                // The entry's count is added even if its writer returned without adding any rows.
                iSum += item.Value;
            }

            //SA_Info Setting
            insert_D_SA_Info(iVRF_Index, wireType, iSegNo, isNotUpdateSA);

            // This commits the new D_SA_Info rows. The D_SA_Node rows added in this call are not
            // committed here.
            Utils._dtbl_D_SA_Info.AcceptChanges();

            return iReturn;
        }

        public static void insert_D_SA_Info(int iVRF_Index, int wireType, int iSegNo, bool isNotUpdateSA)
        {
            // For segments 1..iSegNo, the master SA info row matching the segment and wire type is
            // looked up. For example, iSegNo 2 with LegacyWire looks up segments 1 and 2. A
            // segment with no master row gets no info row, and when isNotUpdateSA is true no rows
            // are added at all.
            DataView dView_SA_Info_Value = new DataView(Utils._dstM_SA_Info.Tables[0]);

            for (int i = 0; i < iSegNo; i++)
            {
                if (!isNotUpdateSA)
                {
                    int ii = i + 1;
                    dView_SA_Info_Value.RowFilter = string.Format("SA_Segment={0} AND SA_Type={1}", ii, wireType);

                    if (dView_SA_Info_Value.Count > 0)
                    {
                        DataRow dRow_SA_Info = Utils._dtbl_D_SA_Info.NewRow();

                        dRow_SA_Info["VRF_Index"] = iVRF_Index;
                        dRow_SA_Info["Series"] = dView_SA_Info_Value[0]["Series"];
                        dRow_SA_Info["SA_Segment"] = i + 1;
                        dRow_SA_Info["SA_Divide"] = 0;
                        dRow_SA_Info["SA_Type"] = wireType;
                        dRow_SA_Info["CntrllrID"] = dView_SA_Info_Value[0]["CntrllrID"];
                        dRow_SA_Info["SA_Uname"] = dView_SA_Info_Value[0]["SA_Uname"];
                        dRow_SA_Info["CtrName_F"] = dView_SA_Info_Value[0]["CtrName_F"];
                        dRow_SA_Info["CtrName_G"] = dView_SA_Info_Value[0]["CtrName_G"];
                        dRow_SA_Info["CtrName_X"] = dView_SA_Info_Value[0]["CtrName_X"];
                        dRow_SA_Info["CntrllrNos"] = 0;
                        dRow_SA_Info["SA_Comment"] = "";
                        dRow_SA_Info["SA_Status"] = 0;

                        Utils._dtbl_D_SA_Info.Rows.Add(dRow_SA_Info);
                    }
                }
            }
        }

        public static int getUnitCountOfOutdoor(int iOutdr_Index, DataView dView_ConnectRBInfo, DataView dView_IndoorTable)
        {
            // When RB connection rows exist for the outdoor unit, RBInfo values 0 and 1 each count
            // 1 and a value n above 1 counts (n-1)*RBUnitID. For example, 0, 1 and 3 count 2 +
            // 2*RBUnitID. Without such rows, the indoor rows of the outdoor unit are counted. The
            // filters are set on the caller's views and stay set after the call.
            int iReturn = 0;

            dView_ConnectRBInfo.RowFilter = string.Format("Series={0} AND OutDR_Index={1}", Utils.StringAdd(Utils._Series), iOutdr_Index);
            if (dView_ConnectRBInfo.Count > 0)
            {
                for (int i = 0; i < dView_ConnectRBInfo.Count; i++)
                {
                    int iRBInfo = Convert.ToInt32(dView_ConnectRBInfo[i]["RBInfo"]);
                    if (iRBInfo == 0) iReturn ++;
                    if (iRBInfo == 1) iReturn ++;
                    if (iRBInfo > 1) iReturn += (iRBInfo - 1) * (int)enm_ID.RBUnitID;
                }
            }
            else
            {
                dView_IndoorTable.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOutdr_Index);
                iReturn = dView_IndoorTable.Count;
            }

            return iReturn;
        }

        public static void setOutIn2SA_Node(KeyValuePair<string, int> KeyVal,
                                            DataView dView_OutdoorTable, DataView dView_ConnectRBInfo, DataView dView_IndoorTable,
                                            ref int iSeqNo, int iSegNo)
        {
            // Decodes the key: INDR-5-31 gives system 5, outdoor 3 and link 1. If the outdoor unit
            // is not found in the current series, nothing is written.
            string[] strValues = KeyVal.Key.Split('-');
            int iVRF_Index = Convert.ToInt32(strValues[1]);
            int iOUTDR_Index = Convert.ToInt32(strValues[2]) / 10;
            int iLink = Convert.ToInt32(strValues[2]) % 10;
            
            dView_OutdoorTable.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOUTDR_Index);
            if (dView_OutdoorTable.Count == 0) return;

            // This separate view on the same indoor table lets single units be looked up without
            // changing the filter the loop below walks.
            DataView dView_IndoorUnit = new DataView(dView_IndoorTable.Table);

            // An OUTR entry writes the outdoor node, where Node_Index equals its SA_Seqno. A value
            // of 1 means the indoor units are not part of this entry, either because they have
            // their own legacy INDR entry or because there are none. Larger values go on to write
            // the indoor nodes under this outdoor node.
            if (strValues[0] == "OUTR")
            {
                DataRow dRow_SA_Node = Utils._dtbl_D_SA_Node.NewRow();

                dRow_SA_Node["VRF_Index"] = iVRF_Index;
                dRow_SA_Node["SA_Seqno"] = iSeqNo++;
                dRow_SA_Node["SA_Segment"] = iSegNo;
                dRow_SA_Node["SA_Divide"] = 0;
                dRow_SA_Node["Series"] = Utils._Series;
                dRow_SA_Node["CntrllrID"] = (int)enm_ID.OutdoorID;
                dRow_SA_Node["Outdr_Index"] = iOUTDR_Index;
                dRow_SA_Node["Outdr_Type"] = dView_OutdoorTable.Count == 0 ? 0 : dView_OutdoorTable[0]["Outdr_Type"];
                dRow_SA_Node["CnectOrder"] = 0;
                dRow_SA_Node["Node_Index"] = iSeqNo - 1;
                dRow_SA_Node["Node_Kind"] = enm_NodeKind.Outdoor.ToString();
                dRow_SA_Node["Node_Uname"] = dView_OutdoorTable[0]["Outdr_UName"];
                dRow_SA_Node["Parent_Node_Uname"] = dView_OutdoorTable[0]["Outdr_UName"];
                dRow_SA_Node["Node_Name_F"] = dView_OutdoorTable[0]["OutDR_Name_F"];
                dRow_SA_Node["Node_Name_G"] = dView_OutdoorTable[0]["OutDR_Name_G"];
                dRow_SA_Node["Node_Name_X"] = dView_OutdoorTable[0]["OutDR_Name_X"];
                dRow_SA_Node["Unit_Count"] = 1;
                dRow_SA_Node["Node_Status"] = 0;

                Utils._dtbl_D_SA_Node.Rows.Add(dRow_SA_Node);

                if (KeyVal.Value == 1) return;
            }

            dView_ConnectRBInfo.RowFilter = string.Format("Series={0} AND OutDR_Index={1} AND (RBInfo=0 OR RBInfo>1)", Utils.StringAdd(Utils._Series), iOUTDR_Index);
            // Without heat recovery, each indoor unit becomes one node with Unit_Count 1, written
            // in CnectOrder order.
            if (Convert.ToInt32(dView_OutdoorTable[0]["HrFlag"]) == 0)
            {
                dView_IndoorTable.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOUTDR_Index);
                dView_IndoorTable.Sort = "CnectOrder";

                for (int i = 0; i < dView_IndoorTable.Count; i++)
                {
                    setIndoor2SA_Node(iVRF_Index, dView_OutdoorTable[0], dView_IndoorTable[i], ref iSeqNo, iSegNo, 1);
                }
            }
            else
            {
                DataRow dRow_M_RbUnit = Utils._dstM_SA_Info.Tables[0].Rows[0];
                DataView dView_SA_Model = new DataView(Utils._dstM_RbUnit.Tables[0]);
                dView_IndoorTable.RowFilter = string.Format("Series={0} AND Outdr_Index={1}", Utils.StringAdd(Utils._Series), iOUTDR_Index);
                dView_IndoorTable.Sort = "CnectOrder";
                for (int i = 0; i < dView_IndoorTable.Count; i++)
                {
                    dView_ConnectRBInfo.RowFilter = string.Format("OutDR_Index={0} AND CnectOrder = {1}",
                                                                        iOUTDR_Index,
                                                                        Convert.ToInt32(dView_IndoorTable[i]["CnectOrder"]));
                    // A value of -1 means the indoor unit has no RB connection row at its
                    // CnectOrder.
                    int iRBUnitType = dView_ConnectRBInfo.Count > 0? Convert.ToInt32(dView_ConnectRBInfo[0]["RBInfo"]) : -1;

                    // RBInfo 0 or above 1 first writes an RB node named R plus its unit count. For
                    // example, RBInfo 3 gives (3-1)*RBUnitID. The indoor node then follows with
                    // Unit_Count 0, so its units are counted only on the RB node.
                    if (iRBUnitType == 0 || iRBUnitType > 1)
                    {
                        DataRow dRow_SA_Node = Utils._dtbl_D_SA_Node.NewRow();

                        dRow_SA_Node["VRF_Index"] = iVRF_Index;
                        dRow_SA_Node["SA_Seqno"] = iSeqNo++;
                        dRow_SA_Node["SA_Segment"] = iSegNo;
                        dRow_SA_Node["SA_Divide"] = 0;
                        dRow_SA_Node["Series"] = Utils._Series;
                        dRow_SA_Node["CntrllrID"] = (int)enm_ID.OutdoorID;
                        dRow_SA_Node["Outdr_Index"] = iOUTDR_Index;
                        dRow_SA_Node["Outdr_Type"] = dView_OutdoorTable.Count == 0 ? 0 : dView_OutdoorTable[0]["Outdr_Type"];
                        dRow_SA_Node["CnectOrder"] = Convert.ToInt32(dView_ConnectRBInfo[0]["CnectOrder"]);
                        dRow_SA_Node["Node_Index"] = iSeqNo - 1;
                        int iUnitCount = iRBUnitType == 0 ? 1 : (iRBUnitType - 1) * (int)enm_ID.RBUnitID;
                        dRow_SA_Node["Node_Kind"] = string.Format("R{0}", iUnitCount);
                        dRow_SA_Node["Node_Uname"] = string.Format("RB_{0}", Convert.ToInt32(dView_ConnectRBInfo[0]["CnectOrder"]));
                        dRow_SA_Node["Parent_Node_Uname"] = dView_OutdoorTable[0]["Outdr_UName"];

                        dView_SA_Model.RowFilter = string.Format("Series={0} AND OutDR_Type={1}", Utils.StringAdd(Utils._Series), Convert.ToInt32(dView_OutdoorTable[0]["Outdr_Type"]));
                        // The name columns come from the first RB model for this outdoor type
                        // whose NozzleNos equals the unit count. If none matches, they are left
                        // unset.
                        for (int j = 0; j < dView_SA_Model.Count; j++)
                        {
                            if (Convert.ToInt32(dView_SA_Model[j]["NozzleNos"]) == iUnitCount)
                            {
                                dRow_SA_Node["Node_Name_F"] = dView_SA_Model[j]["Rb_Model_F"].ToString();
                                dRow_SA_Node["Node_Name_G"] = dView_SA_Model[j]["Rb_Model_G"].ToString();
                                dRow_SA_Node["Node_Name_X"] = dView_SA_Model[j]["Rb_Model_X"].ToString();
                                break;
                            }
                        }
                        dRow_SA_Node["Unit_Count"] = iUnitCount;
                        dRow_SA_Node["Node_Status"] = 0;

                        Utils._dtbl_D_SA_Node.Rows.Add(dRow_SA_Node);

                        setIndoor2SA_Node(iVRF_Index, dView_OutdoorTable[0], dView_IndoorTable[i], ref iSeqNo, iSegNo, 0);
                    }
                    else if (iRBUnitType == -1)
                    {
                        dView_IndoorUnit.RowFilter = 
                            string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                                            Utils.StringAdd(Utils._Series),
                                            iOUTDR_Index,
                                            Convert.ToInt32(dView_IndoorTable[i]["CnectOrder"]));
                        
                        // With no RB row, the indoor unit is found again by CnectOrder and written
                        // with Unit_Count 0.
                        if (dView_IndoorUnit.Count > 0)
                        {
                            setIndoor2SA_Node(iVRF_Index, dView_OutdoorTable[0], dView_IndoorUnit[0], ref iSeqNo, iSegNo, 0);
                        }
                    }
                    else if (iRBUnitType == 1)
                    {
                        dView_IndoorUnit.RowFilter =
                            string.Format("Series={0} AND Outdr_Index={1} AND CnectOrder={2}",
                                            Utils.StringAdd(Utils._Series),
                                            iOUTDR_Index,
                                            Convert.ToInt32(dView_IndoorTable[i]["CnectOrder"]));
                        // RBInfo 1 writes the indoor unit with Unit_Count 1 and no RB node in
                        // front of it.
                        if (dView_IndoorUnit.Count > 0)
                        {
                            setIndoor2SA_Node(iVRF_Index, dView_OutdoorTable[0], dView_IndoorUnit[0], ref iSeqNo, iSegNo, 1);
                        }
                    }
                }
            }
        }

        public static void setIndoor2SA_Node(int iVRF_Index, DataRowView dRow_OutdoorTable, DataRowView dRow_IndoorTable,
                                             ref int iSeqNo, int iSegNo, int iUnutCount)
        {
            // Writes one indoor node under the given outdoor node. SA_Seqno and Node_Index take
            // the same value, and the shared sequence number is advanced for the caller. CntrllrID
            // is set to the same OutdoorID value that outdoor nodes get.
            DataRow dRow_SA_Node = Utils._dtbl_D_SA_Node.NewRow();

            dRow_SA_Node["VRF_Index"] = iVRF_Index;
            dRow_SA_Node["SA_Seqno"] = iSeqNo++;
            dRow_SA_Node["SA_Segment"] = iSegNo;
            dRow_SA_Node["SA_Divide"] = 0;
            dRow_SA_Node["Series"] = Utils._Series;
            dRow_SA_Node["CntrllrID"] = (int)enm_ID.OutdoorID;
            dRow_SA_Node["Outdr_Index"] = dRow_OutdoorTable["Outdr_Index"];
            dRow_SA_Node["Outdr_Type"] = dRow_OutdoorTable["Outdr_Type"];
            dRow_SA_Node["CnectOrder"] = dRow_IndoorTable["CnectOrder"];
            dRow_SA_Node["Node_Index"] = iSeqNo - 1;
            dRow_SA_Node["Node_Kind"] = enm_NodeKind.Indoor.ToString();
            dRow_SA_Node["Node_Uname"] = dRow_IndoorTable["INDR_UName"];
            dRow_SA_Node["Parent_Node_Uname"] = dRow_OutdoorTable["Outdr_UName"];

            int iIndrType = Convert.ToInt32(dRow_IndoorTable["INDR_Type"]);

            // When INDR_Type is RBUnit, all three name columns take CUnt_Model; otherwise they
            // take the indoor unit's own F, G and X names.
            dRow_SA_Node["Node_Name_F"] = iIndrType != (int)enm_IndoorType.RBUnit ? dRow_IndoorTable["INDR_Name_F"] : dRow_IndoorTable["CUnt_Model"].ToString();
            dRow_SA_Node["Node_Name_G"] = iIndrType != (int)enm_IndoorType.RBUnit ? dRow_IndoorTable["INDR_Name_G"] : dRow_IndoorTable["CUnt_Model"].ToString();
            dRow_SA_Node["Node_Name_X"] = iIndrType != (int)enm_IndoorType.RBUnit ? dRow_IndoorTable["INDR_Name_X"] : dRow_IndoorTable["CUnt_Model"].ToString();

            // The caller's count is written as given: 1 for a unit counted by itself, 0 for a unit
            // whose units are already counted on an RB node.
            dRow_SA_Node["Unit_Count"] = iUnutCount;
            dRow_SA_Node["Node_Status"] = 0;

            Utils._dtbl_D_SA_Node.Rows.Add(dRow_SA_Node);
        }        
    }
}

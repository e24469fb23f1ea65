/*
 * Draws the list tables of a wiring drawing: a paged table of the units assigned to each VRF
 * controller, a two-column grid of controller boxes for one outdoor index, the outdoor combination
 * list, and the SN outdoor model list. All drawing goes through the shared DXF_Outdoor and
 * DXF_MLTEXT helpers onto the class's _bmp/_g surfaces. Positions come from the shared gi_List_*
 * layout fields. The two data views dView_D_VRF_Controller and dView_D_VRF_Address are re-filtered
 * in place on every lookup, so each filter is set right before it is read. Draw_VRF_Controller
 * returns a resume key: an empty key means everything fit, and otherwise the caller passes the key
 * back as sCheckKey to continue on a new bitmap. The draw_*_List methods take a starting Y and
 * return a bottom Y so callers can stack sections. For the SN and ML series, controller data is
 * read through connection 0 via CM.ChangeConnectMDB, and connection 1 is set again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using System.Drawing;
using Inst_Output.CustomTool;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Collects one key per distinct controller of the VRF from the Q_VRF_Controller rows. On a
        /// fresh list bitmap, it draws for each controller a header block, then a numbered 5-column
        /// table of the outdoor and indoor unit names checked (IsCheck&gt;0) for it. It stops at
        /// the first controller whose block would run past the bitmap height and returns that
        /// controller's key, or an empty string once every controller is drawn.
        /// </summary>
        public string Draw_VRF_Controller(int pi_VRF_Index, DataView dView_D_Outdoor, DataView dView_D_Indoor, string sCheckKey, ImageList imgCtrl)
        {
            string sResultKey = string.Empty;

            // Five equal columns, 900 wide in total. The header and list code also hard-code 180
            // (c * 180) and a 60 split inside each column, so changing a width here alone
            // misaligns text and dividers.
            int[] nColWidth = new int[5] { 180, 180, 180, 180, 180 };

            // Maps "VRF-No-ID-X" to the OutdoorIndex of the first row seen with that key. Later
            // rows with the same key are skipped, so each controller is drawn once, however many
            // outdoor units it serves.
            Dictionary<string, int> dicKey = new Dictionary<string, int>();
            DataView dView_Section = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.SEL_InstTable_ByParam("Q_VRF_Controller", string.Empty));
            dView_Section.RowFilter = string.Format(@"VRF_Index={0}", pi_VRF_Index);
            // The sort makes keys enter the dictionary in controller order, and that order is the
            // order of drawing and of page resumption.
            dView_Section.Sort = @"VRF_Index, ControllerNo, ControllerID, ControllerX, OutdoorIndex";
            for (int i = 0; i < dView_Section.Count; i++)
            {
                // For example, VRF_Index 1, ControllerNo 2, ControllerID 5 and ControllerX 3 give
                // "1-2-5-3". The split on '-' further down expects exactly four non-negative
                // parts.
                string sKeyValue = string.Format(@"{0}-{1}-{2}-{3}",
                    Convert.ToInt32(dView_Section[i]["VRF_Index"]),
                    Convert.ToInt32(dView_Section[i]["ControllerNo"]),
                    Convert.ToInt32(dView_Section[i]["ControllerID"]),
                    Convert.ToInt32(dView_Section[i]["ControllerX"]));

                if (dicKey.ContainsKey(sKeyValue) == false)
                    dicKey.Add(sKeyValue, Convert.ToInt32(dView_Section[i]["OutdoorIndex"]));
            }

            // Assigns a new _bmp for each call, so every page starts empty, and the fit check
            // below measures against this bitmap's height.
            make_List_bmp(out _bmp, 3, "1", "1");

            int _x = gi_List_Cntr_BiasX;
            int _y = 20;

            bool bCheckKeyValue = false;
            // An empty sCheckKey marks the first page: the section title is drawn and drawing
            // starts at the first key. A non-empty key skips the title and waits for the matching
            // controller.
            if (sCheckKey == string.Empty)
            {
                string sText = "2.2 " + string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1999), pi_VRF_Index, false);
                DXF_MLTEXT(sText, g_fntX1, g_BlackBrush, 4, 4, false);
                bCheckKeyValue = true;
            }

            List<string> sList = new List<string>();

            foreach (KeyValuePair<string, int> kvp in dicKey)
            {
                // While resuming, keys before sCheckKey are skipped. The matching key itself is
                // drawn, so the controller that did not fit on the previous page heads this page.
                // If no key matches, nothing is drawn and an empty string is returned.
                if (bCheckKeyValue == false)
                {
                    if (sCheckKey != kvp.Key)
                        continue;

                    bCheckKeyValue = true;
                }

                string sVRF_Index = string.Empty;
                string sControllerNo = string.Empty;
                string sControllerID = string.Empty;
                string sControllerX = string.Empty;

                string[] argsKey = kvp.Key.Split('-');
                sVRF_Index = argsKey[0];
                sControllerNo = argsKey[1];
                sControllerID = argsKey[2];
                sControllerX = argsKey[3];

                // Narrowing dView_Section to this controller's rows also decides what
                // dView_Section[0] holds when the header cells are filled below.
                dView_Section.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3}",
                    sVRF_Index, sControllerNo, sControllerID, sControllerX);
                dView_Section.Sort = @"Level1Index, OutdoorIndex";

                for (int o = 0; o < dView_Section.Count; o++)
                {
                    int OutdoorIndex = Convert.ToInt32(dView_Section[o]["OutdoorIndex"]);
                    int Level1Index = Convert.ToInt32(dView_Section[o]["Level1Index"]);

                    // Only outdoor/Level1 pairs that have a checked row for this controller add
                    // names. The first matching row supplies the Series and Level1Name.
                    dView_D_VRF_Controller.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3} AND OutdoorIndex={4} AND Level1Index={5} AND IsCheck>0",
                        sVRF_Index, sControllerNo, sControllerID, sControllerX, OutdoorIndex, Level1Index);
                    if (dView_D_VRF_Controller.Count == 0)
                        continue;

                    string sSeries = dView_D_VRF_Controller[0]["Series"].ToString();
                    string sLevel1Name = dView_D_VRF_Controller[0]["Level1Name"].ToString();

                    // With a real OutdoorIndex, the outdoor unit's name is listed first. It is
                    // followed by the indoor units of that outdoor, in CnectOrder, whose
                    // INDR_Index appears as a checked Level2Index.
                    if (OutdoorIndex > 0)
                    {
                        dView_D_Outdoor.RowFilter = string.Format(@"Outdr_Index={0} AND Series={1}", OutdoorIndex, Utils.StringAdd(sSeries));
                        if (dView_D_Outdoor.Count == 0)
                            continue;

                        dView_D_VRF_Controller.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3} AND OutdoorIndex={4} AND Level1Index={5} AND IsCheck>0",
                            sVRF_Index, sControllerNo, sControllerID, sControllerX, OutdoorIndex, Level1Index);
                        if (dView_D_VRF_Controller.Count > 0)
                            sList.Add(dView_D_Outdoor[0]["Outdr_UName"].ToString());

                        dView_D_Indoor.RowFilter = string.Format(@"Series={0} AND Outdr_Index={1}", Utils.StringAdd(sSeries), OutdoorIndex);
                        dView_D_Indoor.Sort = @"CnectOrder";
                        if (dView_D_Indoor.Count == 0)
                            continue;

                        for (int d = 0; d < dView_D_Indoor.Count; d++)
                        {
                            dView_D_VRF_Controller.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3} AND OutdoorIndex={4} AND Level2Index={5} AND IsCheck>0",
                                sVRF_Index, sControllerNo, sControllerID, sControllerX,
                                OutdoorIndex, Convert.ToInt32(dView_D_Indoor[d]["INDR_Index"]));

                            if (dView_D_VRF_Controller.Count > 0)
                                sList.Add(dView_D_Indoor[d]["INDR_UName"].ToString());
                        }
                    }
                    else
                    {
                        // With OutdoorIndex 0, Level2Index serves as the outdoor unit index, and
                        // indoor units are matched against Level3Index instead of Level2Index.
                        int Level2Index = Convert.ToInt32(dView_D_VRF_Controller[0]["Level2Index"]);
                        int Level3Index = Convert.ToInt32(dView_D_VRF_Controller[0]["Level3Index"]);

                        dView_D_Outdoor.RowFilter = string.Format(@"Outdr_Index={0} AND Series={1}", Level2Index, Utils.StringAdd(sSeries));
                        if (dView_D_Outdoor.Count == 0)
                            continue;

                        dView_D_VRF_Controller.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3} AND OutdoorIndex={4}  AND Level1Index={5}  AND Level2Index={6} AND IsCheck>0",
                            sVRF_Index, sControllerNo, sControllerID, sControllerX,
                            OutdoorIndex, Level1Index, Level2Index);
                        if (dView_D_VRF_Controller.Count > 0)
                        {
                            // Takes the text between the first and second space of Level1Name; for
                            // example, "A B" gives "B". A name with no space throws
                            // IndexOutOfRangeException here.
                            string[] Level1Name = sLevel1Name.Split(' ');

                            sList.Add(Level1Name[1]);
                            sList.Add(dView_D_Outdoor[0]["Outdr_UName"].ToString());
                        }

                        dView_D_Indoor.RowFilter = string.Format(@"Series={0} AND Outdr_Index={1}", Utils.StringAdd(sSeries), Level2Index);
                        dView_D_Indoor.Sort = @"CnectOrder";
                        if (dView_D_Indoor.Count == 0)
                            continue;

                        for (int d = 0; d < dView_D_Indoor.Count; d++)
                        {
                            dView_D_VRF_Controller.RowFilter = string.Format(@"VRF_Index={0} AND ControllerNo={1} AND ControllerID={2} AND ControllerX={3} AND OutdoorIndex={4} AND Level2Index={5} AND Level3Index={6} AND IsCheck>0",
                                sVRF_Index, sControllerNo, sControllerID, sControllerX,
                                OutdoorIndex, Level2Index, Convert.ToInt32(dView_D_Indoor[d]["INDR_Index"]));

                            if (dView_D_VRF_Controller.Count > 0)
                                sList.Add(dView_D_Indoor[d]["INDR_UName"].ToString());
                        }
                    }
                }

                // Pagination check: the block needs the header row, the column title row and the
                // data rows; if that would run past the bitmap height, the list is
                // dropped and this controller's key is returned so the caller can start the next
                // page from it.
                int nRows = (sList.Count % 25 == 0) ? (sList.Count / 25) * 5 : ((sList.Count / 25) + 1) * 5;
                if (_y + gi_List_SpltHeight + 12 + (nRows + 1) * gi_List_SpltHeight > _bmp.Height)
                {
                    sList.Clear();
                    sResultKey = kvp.Key;
                    break;
                }

                // Runs once and draws the header frame over the full 900 width, 4 units taller
                // than a list row.
                for (int d = 0; d < 1; d++)
                    DXF_Outdoor(_x, _y + (gi_List_SpltHeight * d), nColWidth.Sum(), gi_List_SpltHeight + 4, false);

                #region [Header List]
                #region -----header List-----
                int _xPos = _x;
                int _yPos = _y;
                string sLeft = string.Empty;
                for (int c = 0; c < nColWidth.Length; c++)
                {
                    // No divider is drawn at c == 1, so columns 0 and 1 form one wide cell that
                    // holds the icon and the controller name.
                    if (c != 1)
                        DXF_Outdoor(_xPos + c * 180, _y, 1, (gi_List_SpltHeight + 4), false);

                    switch (c)
                    {
                        case 0:
                            string sConnect;
                            // The icon image comes from the four-character prefix mapping below.
                            // The icon is 40 wide at +12, which is why column 0's text starts at
                            // +60.
                            int controlIndex = CtrlId2ImageIndex(dView_Section[0]["Prefix"].ToString(), out sConnect);
                            _g.DrawImage(imgCtrl.Images[controlIndex], _xPos + 12, _yPos + 2, 40, gi_List_SpltHeight);

                            sLeft = string.Format(@"{0}({1}{2})",
                                dView_Section[0]["ControllerName"].ToString(),
                                dView_Section[0]["Prefix"].ToString(),
                                dView_Section[0]["ControllerX"]);
                            break;
                        case 1:
                            sLeft = string.Empty;
                            break;
                        case 2:
                            // The column name contains a literal dot, so it must match the name in
                            // the table returned by SEL_InstTable_ByParam.
                            sLeft = string.Format(@"{0}", dView_Section[0]["M_Controller.CtrName_F"].ToString());
                            break;
                        case 3:
                            sLeft = "Address";
                            break;
                        case 4:
                            // The address lookup key is Prefix followed by ControllerX; for
                            // example, "SC" and 2 give "SC2". When no address row has that Name,
                            // "-" is shown.
                            sLeft = string.Format(@"{0}{1}",
                                dView_Section[0]["Prefix"].ToString(),
                                dView_Section[0]["ControllerX"]);

                            dView_D_VRF_Address.RowFilter = string.Format(@"Name={0}", Utils.StringAdd(sLeft));

                            sLeft = (dView_D_VRF_Address.Count == 0) ? @"-" : dView_D_VRF_Address[0]["Address1"].ToString();
                            break;
                        default:
                            sLeft = string.Empty;
                            break;
                    }
                    DXF_MLTEXT(sLeft, g_fntT2, g_Brush, _xPos + 10 + (c == 0 ? 60 : (c * 180)), _y + 6, false);
                }
                #endregion
                #endregion

                #region [main List]

                // The table starts below the header frame plus a 12-unit gap.
                _y += gi_List_SpltHeight + 12;

                // Gives rows per column as the name count divided by 25, rounded up, times 5,
                // since 5 columns of 5 rows hold 25 names. For example, 30 names give 10 rows,
                // which is 50 numbered slots, and 0 names give 0 rows, leaving only the title row.
                int height = (sList.Count % 25 == 0) ? (sList.Count / 25) * 5 : ((sList.Count / 25) + 1) * 5;

                // The extra row is the No./Name title row.
                for (int d = 0; d < height + 1; d++)
                    DXF_Outdoor(_x, _y + (gi_List_SpltHeight * d), nColWidth.Sum(), gi_List_SpltHeight, false);

                #region -----header List-----
                _xPos = _x;
                for (int c = 0; c < nColWidth.Length; c++)
                {
                    // Each column gets a left divider and a second divider 60 further right, which
                    // splits it into a No. part and a Name part. Both span the title row and all
                    // data rows.
                    DXF_Outdoor(_xPos, _y, 1, (height + 1) * gi_List_SpltHeight, false);
                    DXF_Outdoor(_xPos + 60, _y, 1, (height + 1) * gi_List_SpltHeight, false);

                    DXF_MLTEXT("No.", g_fntT2, g_Brush, _xPos + 10, _y + 4, false);
                    DXF_MLTEXT("Name", g_fntT2, g_Brush, _xPos + 70, _y + 4, false);

                    _xPos += nColWidth[c];
                }

                _xPos = _x;
                // The first data row sits one row below the title row, plus 4.
                int _yPos1 = _y + gi_List_SpltHeight + 4;
                for (int c = 0; c < nColWidth.Length; c++)
                {
                    for (int d = 0; d < height; d++)
                    {
                        // Numbering runs down each column before moving right. With 10 rows,
                        // column 0 holds 1–10 and column 1 holds 11–20.
                        int nListCount = (c * height) + d + 1;
                        DXF_MLTEXT(nListCount.ToString(), g_fntT2, g_BlackBrush, _xPos + 10, _yPos1 + gi_List_SpltHeight * d, false);

                        // Every slot gets its number, but a name is written only while the list
                        // lasts, so trailing slots stay numbered and blank.
                        if (nListCount - 1 < sList.Count)
                            DXF_MLTEXT(sList[nListCount - 1], g_fntT2, g_BlackBrush, _xPos + 70, _yPos1 + gi_List_SpltHeight * d, false);
                    }
                    _xPos += nColWidth[c];
                }
                #endregion

                // Moves below the title row and the data rows, plus a 20-unit gap, so the next
                // controller's block stacks underneath.
                _y += (gi_List_SpltHeight * height) + gi_List_SpltHeight + 8 + 12;
                #endregion

                // The list is emptied so the next controller starts with no names.
                sList.Clear();
            }
            dicKey.Clear();
            // An empty result tells the caller that every remaining controller fit on this page.
            return sResultKey;
        }

        /// <summary>
        /// Maps a controller prefix to an image index in the controller ImageList. It also returns
        /// the connection text, "X1,X2" unless the case sets it otherwise. The prefix is made
        /// exactly four characters: padded with spaces, then cut, so "SC" becomes "SC  " and
        /// "scnz9" becomes "scnz". Matching is case-sensitive. Any prefix not listed gives 0, the
        /// same index as "Outd".
        /// </summary>
        private int CtrlId2ImageIndex(string sPrefix, out string sConnect)
        {
            int val = 0;
            sConnect = @"X1,X2";
            #region -----CrtlId to ImageIndex-----
            sPrefix = sPrefix.PadRight(4);
            if (sPrefix.Length > 4)
                sPrefix = sPrefix.Substring(0, 4);

            switch (sPrefix)
            {
                case @"Outd":
                    val = 0;
                    break;
                case @"Indo":
                    val = 2;
                    break;
                case @"Netw":
                case @"Lon ":
                    val = 8;
                    break;
                case @"SA  ":
                    val = 10;
                    break;
                case @"SC  ":
                case @"scn ":
                case @"scnz":
                    val = 12;
                    sConnect = @"USB Adapter";
                    break;
                case @"SL  ":
                case @"scnl":
                    val = 14;
                    sConnect = @"USB Adapter";
                    break;
                case @"GR  ":
                case @"grp ":
                case @"GRU ":
                case @"grpu":
                    val = 16;
                    break;
                case @"TP  ":
                case @"tch ":
                case @"tchz":
                    val = 18;
                    break;
                case @"CR  ":
                case @"ctrl":
                    val = 20;
                    break;
                case @"R1  ":
                    val = 4;
                    break;
                case @"R4  ":
                case @"R8  ":
                case @"R12 ":
                    val = 6;
                    break;
                case @"mdbs":
                    val = 22;  // BMS
                    break;
                case @"bac ":   // BACnet - U.S.B
                case @"bacz":
                    val = 24;
                    sConnect = @"USB Adapter";
                    break;
                case @"bach":  // BACnet - Half Duplex
                    val = 22;
                    sConnect = @"A,B,SGND";
                    break;
                case @"knx ":
                    val = 22;
                    break;
            }
            #endregion
            return val;
        }

        /// <summary>
        /// Draws one box per controller row found for the given VRF, series and outdoor index, laid
        /// out two per grid row. Each box has a header of name, kind and address. With a non-zero
        /// outdoor index, the box lists the names of indoor units assigned to the controller. With
        /// outdoor index 0, it shows the controller's network converter index. Returns the lowest
        /// bottom edge drawn, and at least pi_posY_End.
        /// </summary>
        public int draw_Controller_List(string ps_Series, string ps_VRF_Index, string ps_Outdr_Index, int pi_posY_End)
        {
            #region -----Controller List -----
            int posY_Ret = pi_posY_End;

            string series = ps_Series;

            // SN and ML read their controller data through connection 0, under the V2 series name.
            // The switch back to connection 1 must come only after the queries that rely on it.
            if ((ps_Series.ToString() == enm_Series.SN.ToString()) || (ps_Series.ToString() == enm_Series.ML.ToString()))
            {
                CM.ChangeConnectMDB(0);
                series = enm_Series.V2.ToString();
            }


            DataView dv = new DataView(Utils._dstSA_Node.Tables[0]);
            // This view filters indoor nodes with CntrllrID=5 by the original series name, not the
            // V2 substitute. Its row count bounds the g_IndrUnit scan below, so g_IndrUnit must
            // have at least that many entries.
            dv.RowFilter = @"VRF_Index=" + ps_VRF_Index + " AND Series='" + ps_Series.ToString() + "' AND Outdr_Index=" +
                ps_Outdr_Index.ToString() + @" AND Node_Kind='Indoor' AND  CntrllrID=5";

            dv.Sort = "SA_Segment, Node_Index, SA_Seqno ASC";

            /// 마스터 컨트롤러 정보 테이블 불러오기
            ClsSTC_GLB.STC_GLB.mgo_Dba.get_Q_VRF_Controller_ControllerID(series, @"");
            DataTable dtControllerTable = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Q_VRF_Controller(series, @"");

            if ((ps_Series.ToString() == enm_Series.SN.ToString()) || (ps_Series.ToString() == enm_Series.ML.ToString()))
                CM.ChangeConnectMDB(1);

            int nFirstCount = 0;
            DataView dv2 = new DataView(dtControllerTable);
            if (dv2.Count > 0)
            {
                // Holds the rows of this outdoor index. Each pass of the while loop handles all
                // rows that share one ControllerID.
                dv2.RowFilter = @"VRF_Index=" + ps_VRF_Index.ToString() + " AND Series='" + series + "' AND OutdoorIndex=" + ps_Outdr_Index;
                int nControllerInfoCount = dv2.Count;
                int nrow = 0;

                while (nrow < nControllerInfoCount)
                {
                    DataView dvmaster = new DataView(dtControllerTable);
                    // This filter always includes dv2[nrow] itself, so dvmaster.Count is at least
                    // 1 and nrow always advances. Advancing by the group size skips the rest of
                    // that ControllerID, provided its rows are adjacent in dv2.
                    dvmaster.RowFilter = @"VRF_Index=" + ps_VRF_Index.ToString() + " AND Series='" + series + "' AND OutdoorIndex=" + ps_Outdr_Index +
                        @" AND ControllerID = " + dv2[nrow]["ControllerID"].ToString();
                    if (dvmaster.Count != 0)
                    {
                        /// 마스터 컨트롤러당 1개 추가된 리스트 만큼 반복
                        for (int j = 0; j < dvmaster.Count; j++)
                        {
                            DataRow dr = dvmaster[j].Row;
                            string sControllerId = dr["ControllerID"].ToString();
                            string sControllerName = dr["Prefix"].ToString() + dr["ControllerX"].ToString();
                            string sControllerKind = "";

                            int nControllerId = Convert.ToInt32(dr["ControllerID"]);
                            bool bRS485RequiredFlag = false;

                            // The Brand preference picks the kind text: 0 gives CtrName_F, 1 gives
                            // CtrName_G, and any other value gives CtrName_X.
                            int val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                            if (val == 0)
                                sControllerKind = dr["CtrName_F"].ToString();
                            else if (val == 1)
                                sControllerKind = dr["CtrName_G"].ToString();
                            else
                                sControllerKind = dr["CtrName_X"].ToString();

                            List<string> AddressList = new List<string>();
                            // Only the first returned address is shown. An empty list leaves the
                            // header's address cell blank.
                            get_AddressList(ps_Series, ps_Outdr_Index, 5, out AddressList);

                            string sControllerAddress = "";
                            if (AddressList.Count > 0)
                                sControllerAddress = AddressList[0];

                            DataView ixD = CM.MakeDtView_Indoor(ps_Outdr_Index.ToString());
                            int IndoorSum = 0;

                            #region outdoorindex != 0 
                            if (ps_Outdr_Index != "0")
                            {
                                int nIndoorIndex = 0;

                                DataView indrMap = null;
                                // Stops at the first indoor unit that has mapping rows for this
                                // controller. If none has rows, nIndoorIndex keeps the last index
                                // tried.
                                for (int k = 0; k < dv.Count; k++)
                                {
                                    nIndoorIndex = int.Parse(g_IndrUnit[k].INDR_Index);
                                    indrMap = new DataView(STC_GLB.mgo_Dba.get_M_VRF_Controller(ps_Series, ps_VRF_Index,
                                        ps_Outdr_Index, nIndoorIndex.ToString(), sControllerId));

                                    if (indrMap.Count > 0)
                                        break;
                                }

                                // Skips this controller without drawing a box and without
                                // advancing nFirstCount. This covers the empty-view case, where
                                // indrMap is still null and must not be read.
                                if (nIndoorIndex == 0)
                                    continue;

                                int x = 0;

                                if (indrMap.Count > 0)
                                {
                                    if (int.Parse(indrMap[x]["Level3Index"].ToString()) != 0)
                                    {
                                        int OutdoorIndex1;
                                        OutdoorIndex1 = int.Parse(indrMap[x]["ControllerX"].ToString());
                                    }
                                    else
                                    {
                                        int OutdoorIndex1;
                                        OutdoorIndex1 = int.Parse(indrMap[x]["ControllerX"].ToString());
                                    }
                                }

                                // Even counts go in the left column and odd counts in the right
                                // column. The grid row is nFirstCount / 2; for example, count 3 is
                                // the right box of row 1, at y = (BiasY + Height) * 1 +
                                // SpltHeight.
                                int _xPos = gi_List_Cntr_BiasX;
                                if ((nFirstCount % 2) != 0)
                                    _xPos += gi_List_Cntr_Width + gi_List_SpltWidth;

                                int nCount = nFirstCount / 2;

                                int _yPos = (gi_List_Cntr_BiasY + gi_List_Cntr_Height) * nCount + gi_List_SpltHeight;
                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_Width, gi_List_Cntr_Height, true);
                                // posY_Ret keeps the maximum bottom edge over all boxes, so the
                                // caller can place the next section below the lowest one.
                                if (_yPos + gi_List_Cntr_Height > posY_Ret)
                                    posY_Ret = _yPos + gi_List_Cntr_Height;

                                #region -----header 제작-----
                                // Draws the header strip, then its cells: a width1 cell, two
                                // width2 cells for the name and kind, and two width3 cells for the
                                // "Address" label and the address value.
                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_Width, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_SpltWidth1, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1, _yPos, gi_List_Cntr_SpltWidth2, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + gi_List_Cntr_SpltWidth2, _yPos, gi_List_Cntr_SpltWidth2, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2), _yPos, gi_List_Cntr_SpltWidth3, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_List_Cntr_SpltWidth3, _yPos, gi_List_Cntr_SpltWidth3, gi_List_SpltHeight, true);

                                DXF_MLTEXT_COLOR(sControllerName, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR(sControllerKind, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + gi_List_Cntr_SpltWidth2 + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR("Address", g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR(sControllerAddress, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_List_Cntr_SpltWidth3 + gi_offsetX, _yPos + gi_offsetY, 7);
                                #endregion

                                // The box body is split into four sub-columns of 16 rows each. For
                                // example, the 18th name (IndoorSum 17) goes to sub-column 1, row
                                // 1, below the header row.
                                int nSplitCnt = gi_List_Cntr_Width / 4;

                                IndoorSum = 0;

                                DataView dv_query_Sa = new DataView(dtControllerTable);
                                dv_query_Sa.RowFilter = @"OutdoorIndex=" + ps_Outdr_Index;
                                if (dv_query_Sa.Count > 0)
                                {
                                    for (int k = 0; k < ixD.Count; k++)
                                    {
                                        int indoorIndex = int.Parse(ixD[k]["INDR_Index"].ToString());
                                        DataTable dmaster = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_VRF_Controller(ps_Series, ps_VRF_Index,
                                            ps_Outdr_Index, indoorIndex.ToString(), sControllerId);

                                        if (dmaster.Rows.Count > 0)
                                        {
                                            DataView ix_yy = new DataView(dmaster);
                                            int Level2Index = 0;
                                            x = 0;

                                            // A non-zero Level3Index takes precedence over
                                            // Level2Index as the indoor index the mapping refers
                                            // to. A name is listed only when that index is this
                                            // indoor unit.
                                            if (int.Parse(ix_yy[x]["Level3Index"].ToString()) != 0)
                                                Level2Index = int.Parse(ix_yy[x]["Level3Index"].ToString());
                                            else
                                                Level2Index = int.Parse(ix_yy[x]["Level2Index"].ToString());

                                            if (indoorIndex == Level2Index)
                                            {
                                                string sAddress = ixD[k]["INDR_UName"].ToString();

                                                int xx = _xPos + (IndoorSum / 16) * nSplitCnt;
                                                int yy = _yPos + (IndoorSum % 16) * gi_List_SpltHeight + gi_List_SpltHeight;

                                                DXF_MLTEXT_COLOR(sAddress, g_fntX, g_Brush, xx + gi_offsetX, yy + gi_offsetY, 7);
                                                IndoorSum += 1;
                                            }

                                            // The flag is set once any indoor unit with
                                            // controller rows is an air-handling unit.
                                            if (IsAirHandlingUnit(ixD[k]))
                                                bRS485RequiredFlag = true;
                                        }
                                    }
                                }
                                // Only a box that was actually drawn takes a grid slot.
                                nFirstCount += 1;
                            }
                            #endregion

                            #region Outdoorindex == 0
                            else
                            {
                                string sVRF_Where = @"VRF_Index=" + ps_VRF_Index.ToString() + " AND Series='" + series + @"' AND Node_Kind='Network'";

                                DataView dv_query_Node = new DataView(Utils._dstVRFNode.Tables[0]);
                                dv_query_Node.RowFilter = sVRF_Where;

                                // Network-level controllers (outdoor index 0) use the same grid
                                // slot and header layout as the branch above.
                                int _xPos = gi_List_Cntr_BiasX;
                                if ((nFirstCount % 2) != 0)
                                    _xPos += gi_List_Cntr_Width + gi_List_SpltWidth;

                                int nCount = nFirstCount / 2;

                                int _yPos = (gi_List_Cntr_BiasY + gi_List_Cntr_Height) * nCount + gi_List_SpltHeight;

                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_Width, gi_List_Cntr_Height, true);
                                if (_yPos + gi_List_Cntr_Height > posY_Ret)
                                    posY_Ret = _yPos + gi_List_Cntr_Height;

                                #region -----header 제작-----
                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_Width, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos, _yPos, gi_List_Cntr_SpltWidth1, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1, _yPos, gi_List_Cntr_SpltWidth2, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + gi_List_Cntr_SpltWidth2, _yPos, gi_List_Cntr_SpltWidth2, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2), _yPos, gi_List_Cntr_SpltWidth3, gi_List_SpltHeight, true);
                                DXF_Outdoor(_xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_List_Cntr_SpltWidth3, _yPos, gi_List_Cntr_SpltWidth3, gi_List_SpltHeight, true);
                                DXF_MLTEXT_COLOR(sControllerName, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR(sControllerKind, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + gi_List_Cntr_SpltWidth2 + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR("Address", g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_offsetX, _yPos + gi_offsetY, 7);
                                DXF_MLTEXT_COLOR(sControllerAddress, g_fntX, this.g_Brush, _xPos + gi_List_Cntr_SpltWidth1 + (gi_List_Cntr_SpltWidth2 * 2) + gi_List_Cntr_SpltWidth3 + gi_offsetX, _yPos + gi_offsetY, 7);
                                #endregion

                                #region [Nwtwork index select]

                                if ((ps_Series.ToString() == enm_Series.SN.ToString()) || (ps_Series.ToString() == enm_Series.ML.ToString()))
                                    CM.ChangeConnectMDB(0);

                                // The network index lookup also goes through connection 0 for SN
                                // and ML. The switch back follows once the label is drawn.
                                string sCheck_ControllerX = dr["ControllerX"].ToString();
                                DataView dv_check_Node_Index = new DataView(STC_GLB.mgo_Dba.Get_NetworkIndex(ps_Series, sControllerId, sCheck_ControllerX));
                                string sControllerKind2 = "";

                                if (dv_check_Node_Index.Count > 0)
                                    sControllerKind2 = "NetConv" + dv_check_Node_Index[0]["NetW_Index"].ToString();

                                int _xPos2 = _xPos;
                                int _yPos2 = _yPos + gi_List_SpltHeight;

                                DXF_MLTEXT_COLOR(sControllerKind2, g_fntX, this.g_Brush, _xPos2 + gi_offsetX, _yPos2 + gi_offsetY, 7);
                                if ((ps_Series.ToString() == enm_Series.SN.ToString()) || (ps_Series.ToString() == enm_Series.ML.ToString()))
                                {
                                    CM.ChangeConnectMDB(1);
                                }
                                #endregion
                                nFirstCount += 1;
                            }
                            #endregion

                            // Applies only to ControllerID 1 or 16 with the flag set. The note has
                            // a fixed position, 17.5 rows below gi_List_Cntr_BiasY in the left
                            // column, independent of the box grid, so every matching controller
                            // writes at the same spot.
                            if (((nControllerId == 1) || (nControllerId == 16)) && (bRS485RequiredFlag == true))
                            {
                                // RS-485 어댑터 has to be used to connect AHU with System controller.
                                int _xPos = gi_List_Cntr_BiasX;
                                int _yPos = gi_List_Cntr_BiasY + (gi_List_SpltHeight * 17) + (gi_List_SpltHeight / 2);

                                string sText = "RS-485 adapter is needed to connect AHU with System controller.";
                                DXF_MLTEXT_COLOR(sText, g_fntX, this.g_Brush, _xPos + gi_offsetX, _yPos + gi_offsetY, 7);
                            }
                        }
                        nrow = nrow + dvmaster.Count;
                    }
                }
            }

            return posY_Ret;
            #endregion
        }

        /// <summary>
        /// Returns true exactly when INDR_Type equals 30005. Convert.ToInt32 throws if the field is
        /// DBNull or not numeric.
        /// </summary>
        public bool IsAirHandlingUnit(DataRowView dRow_D_Indoor)
        {
            if (Convert.ToInt32(dRow_D_Indoor["INDR_Type"]) != 30005)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Draws the "Outdoor list" title and frame, then one row per combination component of the
        /// current outdoor model in Utils._dtRowOutdoor. Each row has the brand-specific component
        /// name, a right-aligned position number and a role label. Returns the frame's bottom edge.
        /// </summary>
        public int draw_Outdoor_List(string ws_Series, string ws_VRF_Index, string ws_Outdr_Index, int pi_posY_End)
        {
            int posY_Ret = pi_posY_End;

            // XY position 설정
            // CONTRLLER LIST와 X축 같음.
            int _xPos = this.gi_List_Cntr_BiasX;
            // Leaves one row above for the title, then the frame starts one row lower.
            int _yPos = posY_Ret + gi_List_SpltHeight;      // header 1줄 포함.

            DXF_MLTEXT(@"Outdoor list", g_fntX, this.g_Brush, gi_offsetX, _yPos + gi_offsetY, true);
            _yPos = _yPos + gi_List_SpltHeight;      // header 1줄 포함.

            DXF_Outdoor(_xPos, _yPos, gi_List_Outdr_Width, gi_List_Outdr_Height, true);
            posY_Ret = _yPos + gi_List_Outdr_Height;
            if ((_yPos + gi_List_Outdr_Height) > posY_Ret)
                posY_Ret = (_yPos + gi_List_Outdr_Height);


            // header
            DXF_Outdoor(_xPos + gi_List_Outdr_SpltWidth1, _yPos + gi_List_SpltHeight, gi_List_Outdr_SpltWidth2 + gi_List_Outdr_SpltWidth3 + gi_List_Outdr_SpltWidth4, gi_List_SpltHeight, true);
            // These strips and the cells below form the rows of the component table to the right
            // of the width1 column.
            DXF_Outdoor(_xPos + gi_List_Outdr_SpltWidth1, _yPos + (gi_List_SpltHeight * 2), gi_List_Outdr_SpltWidth2 + gi_List_Outdr_SpltWidth3 + gi_List_Outdr_SpltWidth4, gi_List_SpltHeight, true);
            // 왼쪽 병합칸 선 생성.
            DXF_Outdoor(_xPos + gi_List_Outdr_SpltWidth1, _yPos + gi_List_SpltHeight, gi_List_Cntr_SpltWidth2, gi_List_SpltHeight * 3, true);
            // 중간 칸 선 생성.
            DXF_Outdoor(_xPos + gi_List_Outdr_SpltWidth1 + gi_List_Outdr_SpltWidth2, _yPos + gi_List_SpltHeight, gi_List_Outdr_SpltWidth3, gi_List_SpltHeight * 3, true);

            string sOut_Name = Utils._dtRowOutdoor["Outdr_UName"].ToString();

            string sOut_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // The heading shows xModelName, while the combination lookup uses Outdr_Model.
            sOut_Name = Utils._dtRowOutdoor["xModelName"].ToString();

            int val = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            DataTable dtCombinData = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(sOut_Model);

            DataView dtCombinV = new DataView(dtCombinData);
            dtCombinV.Sort = @"Conpo_No";

            #region [Main Commbine Outdoor]
            DXF_MLTEXT("1. " + sOut_Name, g_fntX, this.g_Brush, _xPos + gi_List_SpltWidth, _yPos + gi_offsetY, true);

            int nOutdoorQuantity = dtCombinData.Rows.Count;
            string sOutdoor = "";

            SizeF sf = new SizeF();
            // Loops over the combination rows in Conpo_No order, one row each, starting one row
            // below the frame top.
            for (int i = 0; i < nOutdoorQuantity; i++)
            {
                // Same brand rule as the controller kind: 0 gives the _F name, 1 gives _G, and
                // anything else gives _X.
                if (val == 0)
                    sOutdoor = dtCombinV[i]["OutDR_Name_F"].ToString();
                else if (val == 1)
                    sOutdoor = dtCombinV[i]["OutDR_Name_G"].ToString();
                else
                    sOutdoor = dtCombinV[i]["OutDR_Name_X"].ToString();

                int yOut = _yPos + (gi_List_SpltHeight * (i + 1)) + gi_offsetY;

                DXF_MLTEXT(sOutdoor, g_fntX, this.g_Brush, _xPos + gi_List_Outdr_SpltWidth1 + gi_offsetX, yOut, true);

                string sP = (i + 1).ToString();
                // Measuring the number lets it end flush against the width3 boundary, so numbers
                // of different widths line up on the right.
                sf = this._g.MeasureString(sP, this.g_fntX);
                DXF_MLTEXT(sP.ToString(), g_fntX, this.g_Brush,
                    _xPos + gi_List_Outdr_SpltWidth1 + gi_List_Outdr_SpltWidth2 + gi_List_Outdr_SpltWidth3 - (int)sf.Width,
                    yOut, true);
                // A single component gets no role label. With several, the first gets language
                // text 171 and each later one gets text 172 followed by its position. For example,
                // three components give text 171, text 172 + "1" and text 172 + "2".
                if (nOutdoorQuantity == 1)
                    sOutdoor = " ";
                else if (i == 0)
                    sOutdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                else
                    sOutdoor = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + i.ToString();

                DXF_MLTEXT(sOutdoor, g_fntX, this.g_Brush, _xPos + gi_List_Outdr_SpltWidth1 + gi_List_Outdr_SpltWidth2 + gi_List_Outdr_SpltWidth3
                    + gi_offsetX, yOut, true);
            }
            #endregion

            return posY_Ret;
        }

        /// <summary>
        /// Lists the outdoor model names of a VRF and series, optionally restricted to one
        /// NetConv_Index, in columns of 60 rows each inside a box. It returns that box's bottom
        /// edge.
        /// </summary>
        public int draw_Outdoor_List_SN(string ws_Series, string ws_VRF_Index, string ps_NetConv_Index, List<string> ws_OutdrList, int pi_posY_End)
        {
            int posY_Ret = pi_posY_End;

            int _xPos = this.gi_List_Outdr_BiasX_SN;
            int _yPos = posY_Ret + gi_List_SpltHeight;      // header 1줄 포함.

            DXF_MLTEXT(@"SN", g_fntX, this.g_Brush, gi_offsetX, _yPos + gi_offsetY, true);
            DXF_MLTEXT(@"Outdoor", g_fntX, this.g_Brush, _xPos + gi_offsetX, _yPos + gi_offsetY, true);

            DXF_Outdoor(_xPos, _yPos, gi_List_Outdr_Width_SN, gi_List_Outdr_Height_SN, true);

            // header
            DXF_Outdoor(_xPos, _yPos, gi_List_Outdr_Width_SN, gi_List_SpltHeight, true);

            posY_Ret = _yPos + gi_List_Outdr_Height_SN;
            if ((_yPos + gi_List_Outdr_Height_SN) > posY_Ret)
                posY_Ret = (_yPos + gi_List_Outdr_Height_SN);

            // One column's width. Names move to the next column every 60 entries.
            int nOutPos = gi_List_Outdr_SpltWidth1_SN + gi_List_Outdr_SpltWidth2_SN;        // 한 컬럼 최대 폭.
            List<string> sOutdoorList = new List<string>();

            DataView dView = new DataView(Utils._dstVRFNode.Tables[0]);
            // An empty NetConv index lists every outdoor node of the VRF and series.
            if (ps_NetConv_Index != "")
                dView.RowFilter = @"VRF_Index=" + ws_VRF_Index + " AND Series='" + ws_Series + "' AND NetConv_Index=" + ps_NetConv_Index + @" AND Node_Kind ='Outdoor'";
            else
                dView.RowFilter = @"VRF_Index=" + ws_VRF_Index + " AND Series='" + ws_Series + "' AND Node_Kind ='Outdoor'";

            // Model names are read through connection 1.
            CM.ChangeConnectMDB(1);

            for (int i = 0; i < dView.Count; i++)
            {
                // The brand preference is passed to the model name lookup, which picks the
                // brand-specific name.
                string sOutdoor = STC_GLB.mgo_Dba.Get_OutdoorModelName(
                    dView[i]["Outdr_Model"].ToString(),
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));

                sOutdoorList.Add(sOutdoor);
            }

            // Names start one row below the header strip.
            _yPos = _yPos + gi_List_SpltHeight;

            for (int i = 0; i < sOutdoorList.Count; i++)
            {
                // For example, entry 61 (i = 61) goes to column 1, row 1.
                int xx = _xPos + (i / 60) * nOutPos;
                int yy = _yPos + (i % 60) * gi_List_SpltHeight;

                DXF_MLTEXT_COLOR(sOutdoorList[i], g_fntX, this.g_Brush, xx + gi_offsetX, yy + gi_offsetY, 7);
            }

            return posY_Ret;
        }
    }
}

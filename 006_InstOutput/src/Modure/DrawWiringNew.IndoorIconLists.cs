/*
 * Draws the equipment lists of a wiring drawing as DXF text and table grids: outdoor models,
 * indoor models in plain, SN and ML layouts, RB units with quantities, and RC and option icon
 * lists. Each method starts one row height (gi_List_SpltHeight) below the y it is given, prints a
 * title, draws a frame and row boxes through DXF_Outdoor, and places text with DXF_MLTEXT or
 * DXF_MLTEXT_COLOR. Outdoor, indoor and RB names are looked up here, either from the master tables
 * or from Utils._dstVRFNode. Master reads switch the connection with CM.ChangeConnectMDB first.
 * The RC and option lists print strings the caller supplies. Every method returns a y below its
 * table in the same form as its pi_posY_End argument, so the lists can be stacked by feeding that
 * value to the next call.
 */
using ClosedXML.Excel;
using Inst_Output.CustomTool;
using GalraTra;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        #region Draw Outdoor List

        /// <summary>
        /// Lists outdoor model names in a two-column table (No., Model Name). The table grows by
        /// one row per name. The returned y is the table top plus the fixed gi_List_Outdr_Height,
        /// so it does not depend on how many names were found.
        /// </summary>
        public int draw_Outdoor_List_ML(
            string ws_Series,
            string ws_VRF_Index,
            string ps_NetConv_Index,
            List<string> ws_OutdrList,
            int pi_posY_End)
        {
            // Starts at the caller's bottom edge and is replaced once the table top is known.
            int li_posY_Next = pi_posY_End;

            int li_Width, li_Height;

            SizeF str_Size = new SizeF();

            string[] wsa_ListTitle = new String[] { "No.", "Model Name" };

            int li_posY_Start;
            int li_posX_Start = gi_List_Cntr_BiasX;

            // The title row sits one row height below the previous content. The table itself
            // starts one more row lower.
            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //Outdoor List Title Print Start
            DXF_MLTEXT("Outdoor list", g_fntX, g_Brush,
                gi_List_Cntr_BiasX + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Outdoor List Title Print Finish

            List<string> Array_List = new List<string>();

            // VRF index 0 takes names from the master outdoor table, keeping those whose index
            // appears in ws_OutdrList. Any other index reads outdoor nodes from the project node
            // table. int.Parse throws a FormatException on non-numeric text.
            if (int.Parse(ws_VRF_Index) == 0)
            {
                // The master table is read on connection 0, and connection 1 is set afterwards,
                // whichever connection was active before.
                CM.ChangeConnectMDB(0);
                // The lookup uses Utils._Series, not the ws_Series argument.
                DataTable tempOutdoorModel = ClsSTC_GLB.STC_GLB.mgo_Dba.get_OutdoorData(Utils._Series.ToString());
                CM.ChangeConnectMDB(1);

                string[] Temp;
                DataView Outdr_Data = new DataView(tempOutdoorModel);

                // The outer loop runs over master rows and the inner loop over requested indexes,
                // so names come out in master-table order. For example, a list {"5","2"} with
                // master rows 2 then 5 yields the name for 2 first. An index listed twice adds its
                // name twice.
                for (int i = 0; i < Outdr_Data.Count; i++)
                {
                    Temp = null;

                    for (int j = 0; j < ws_OutdrList.Count; j++)
                    {
                        // Both sides are compared as integers, so "05" in the list matches index
                        // 5.
                        if (int.Parse(Outdr_Data[i]["Outdr_Index"].ToString()) == int.Parse(ws_OutdrList[j]))
                        {
                            Temp = new string[] {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(
                                    Outdr_Data[i]["Outdr_Model"].ToString(),
                                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                                };
                            Array_List.Add(Temp[0]);
                        }
                    }
                }
            }
            else
            {
                // Table 0 of Utils._dstVRFNode holds the project's nodes. The filter below keeps
                // the outdoor nodes of one VRF system and series.
                DataView tempOutdr_Data = new DataView(Utils._dstVRFNode.Tables[0]);

                // An empty ps_NetConv_Index drops the NetConv_Index term, so outdoor nodes under
                // every network converter of that VRF and series are listed.
                if (ps_NetConv_Index != "")
                {
                    // The values are pasted into the filter text. VRF_Index and NetConv_Index are
                    // unquoted, so they must be numeric text. Series is quoted.
                    tempOutdr_Data.RowFilter = "VRF_Index=" +
                        ws_VRF_Index + " AND Series='" + ws_Series + "' AND NetConv_Index=" +
                        ps_NetConv_Index + " AND Node_Kind ='Outdoor'";
                }
                else
                {
                    tempOutdr_Data.RowFilter = "VRF_Index=" +
                        ws_VRF_Index + " AND Series='" + ws_Series + "' AND Node_Kind ='Outdoor'";
                }

                // Adds one name per outdoor node, in the order the view yields them.
                for (int i = 0; i < tempOutdr_Data.Count; i++)
                {
                    string[] Array = new string[] {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(
                            tempOutdr_Data[i]["Outdr_Model"].ToString(),
                            ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()))
                    };

                    Array_List.Add(Array[0]);
                }
            }


            // Moves from the title row down to the table top.
            li_posY_Start += gi_List_SpltHeight;

            li_Width = gi_List_Outdr_Width_ML;
            // One header row plus one row per name. For example, three names with a row height of
            // 20 give 80.
            li_Height = gi_List_SpltHeight * (Array_List.Count + 1);

            DXF_Outdoor(li_posX_Start, li_posY_Start, li_Width, li_Height, true);

            // The returned bottom is measured from the table top with the fixed outdoor height,
            // not with li_Height.
            li_posY_Next = li_posY_Start + gi_List_Outdr_Height;
            if ((li_posY_Start + gi_List_Outdr_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_Outdr_Height;


            // 세로 선.
            for (int iRow = 0; iRow < Array_List.Count + 1; iRow++)
            {
                // Each of the count+1 rows gets a full-width box and then a No.-column box at the
                // same origin. Together these give the row lines and the column divider.
                DXF_Outdoor(
                    li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Outdr_Width_ML, gi_List_SpltHeight, true);

                DXF_Outdoor(li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Outdr_SpltWidth1_ML, gi_List_SpltHeight, true);
            }

            // Outdoor Title
            //Index number
            DXF_MLTEXT(wsa_ListTitle[0], g_fntX, g_Brush,
              li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Model Name
            DXF_MLTEXT(wsa_ListTitle[1], g_fntX, g_Brush,
                li_posX_Start + gi_List_Outdr_SpltWidth1_ML + gi_offsetX, li_posY_Start + gi_offsetY, true);

            // Data rows begin one row below the header row.
            li_posY_Start += gi_List_SpltHeight;

            for (int iRow_Count = 0; iRow_Count < Array_List.Count; iRow_Count++)
            {
                int posx_point = li_posX_Start;
                int posy_point = li_posY_Start + (iRow_Count * gi_List_SpltHeight);

                //Index number
                string str_print = (iRow_Count + 1).ToString();
                // The measured text width right-aligns the number against the No. column's right
                // edge. For a width of 14 the text starts at left + gi_List_Outdr_SpltWidth1_ML -
                // 14.
                str_Size = _g.MeasureString(str_print, g_fntX);
                DXF_MLTEXT_COLOR(str_print,
                    g_fntX, g_Brush,
                    (li_posX_Start + gi_List_Outdr_SpltWidth1_ML) - (int)str_Size.Width,
                    li_posY_Start + (iRow_Count * gi_List_SpltHeight) + gi_offsetY,
                    7);
                //Model Name
                DXF_MLTEXT_COLOR(Array_List[iRow_Count],
                    g_fntX, g_Brush,
                    posx_point + gi_List_Outdr_SpltWidth1_ML + gi_offsetX,
                    posy_point + gi_offsetY,
                    7);
            }

            return li_posY_Next;
        }

        #endregion

        #region 새로만들기

        #region Draw Indoor List

        /// <summary>
        /// Draws a fixed 64-slot indoor table split into two 32-row halves side by side. Numbers 1
        /// to 64 are always printed. Names are filled from the indoor view for ws_Outdr_Index. The
        /// returned y is the table top plus gi_List_Indr_Height.
        /// </summary>
        public int draw_Indoor_List(
            string ws_Series,
            string ws_VRF_Index,
            string ws_Outdr_Index,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;
            string[] wsa_ListTitle = new String[] { "No.", "Model Name", "Qty" };

            SizeF str_Size = new SizeF();

            int li_posY_Start;
            int li_posX_Start = gi_List_Cntr_BiasX;

            // The title x uses gi_offsetX alone, so it does not follow gi_List_Cntr_BiasX.
            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //Indoor List Title Print Start
            DXF_MLTEXT("Indoor list", g_fntX, g_Brush,
                gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Indoor List Title Print Finish

            li_posY_Start += gi_List_SpltHeight;

            // Indoor Table 그리기
            DXF_Outdoor(li_posX_Start, li_posY_Start, gi_List_Indr_Width, gi_List_Indr_Height, true);

            // The bottom edge is fixed by gi_List_Indr_Height, whatever the number of indoor rows.
            li_posY_Next = li_posY_Start + gi_List_Indr_Height;
            if ((li_posY_Start + gi_List_Indr_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_Indr_Height;


            // 세로 선.
            for (int iRow = 0; iRow < 33; iRow++)
            {
                // The 33 rows are one header plus 32 slots. Each row gets a full-width box, a No.
                // box, a model box from x + W1, and a second No. box from x + W1 + W2 for the
                // right half.
                DXF_Outdoor(
                    li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_Width, gi_List_SpltHeight, true);

                DXF_Outdoor(li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_SpltWidth1, gi_List_SpltHeight, true);
                DXF_Outdoor(li_posX_Start + gi_List_Indr_SpltWidth1,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_SpltWidth2, gi_List_SpltHeight, true);
                DXF_Outdoor(li_posX_Start + gi_List_Indr_SpltWidth1 + gi_List_Indr_SpltWidth2,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_SpltWidth1, gi_List_SpltHeight, true);
            }

            // Indoor Title
            int iInstall_Cul_Check = gi_List_Indr_SpltWidth1 + gi_List_Indr_SpltWidth2;
            // The No. and Model Name headers are drawn twice. The second pair is shifted by W1 +
            // W2 to head the right half.
            for (int i = 0; i < 2; i++)
            {
                //Index number
                DXF_MLTEXT(wsa_ListTitle[0],
                    g_fntX, g_Brush,
                    li_posX_Start + (i * iInstall_Cul_Check) + gi_offsetX,
                    li_posY_Start + gi_offsetY, true);
                //Model Name
                DXF_MLTEXT(wsa_ListTitle[1],
                    g_fntX, g_Brush,
                    li_posX_Start + gi_List_Indr_SpltWidth1 + (i * iInstall_Cul_Check) + gi_offsetX,
                    li_posY_Start + gi_offsetY, true);
            }


            // The order of the rows in this view decides which number each indoor name sits
            // beside.
            DataView Dataview = CM.MakeDtView_Indoor(ws_Outdr_Index.ToString());

            // The brand comes from the first row of Utils._dtPrefernce, so that table needs at
            // least one row.
            int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            // Indoor List의 No
            for (int iRow_Count = 0; iRow_Count < 64; iRow_Count++)
            {
                // Slot i goes to block i / 32 and row i % 32, and the added row height skips the
                // header. For example, i = 40 lands in block 1 at x = left + (W1 + W2), row 8, y =
                // top + 9 × gi_List_SpltHeight.
                int posx_point = li_posX_Start + ((iRow_Count / 32) * iInstall_Cul_Check);
                int posy_point = li_posY_Start + ((iRow_Count % 32) * gi_List_SpltHeight) + gi_List_SpltHeight;

                //Index number
                string str_print = (iRow_Count + 1).ToString();
                str_Size = _g.MeasureString(str_print, g_fntX);
                DXF_MLTEXT_COLOR(str_print,
                    g_fntX, g_Brush,
                    posx_point + gi_List_Indr_SpltWidth1 - (int)str_Size.Width,
                    posy_point + gi_offsetY,
                    7);
            }

            // Names use the same slot mapping, so the name of row k sits beside number k + 1. Rows
            // from index 64 onward map to block 2 and later, which the grid drawn above does not
            // cover.
            for (int iRow_Count = 0; iRow_Count < Dataview.Count; iRow_Count++)
            {
                int posx_point = li_posX_Start + ((iRow_Count / 32) * iInstall_Cul_Check);
                int posy_point = li_posY_Start + ((iRow_Count % 32) * gi_List_SpltHeight) + gi_List_SpltHeight;

                // Model Name
                string str_type = "";
                // Brand 0 reads the _F name column and brand 1 the _G column. Any other brand
                // leaves the name empty unless the next check applies.
                if (li_Brand == 0) { str_type = Dataview[iRow_Count]["xINDR_Name_F"].ToString(); }
                else if (li_Brand == 1) { str_type = Dataview[iRow_Count]["xINDR_Name_G"].ToString(); }
                // Air handling units always show CUnt_Model. This check runs after the brand
                // choice, so it overrides it.
                if (IsAirHandlingUnit(Dataview[iRow_Count])) { str_type = Dataview[iRow_Count]["CUnt_Model"].ToString(); }


                DXF_MLTEXT_COLOR(str_type,
                    g_fntX, g_Brush,
                    posx_point + gi_List_Indr_SpltWidth1 + gi_offsetX,
                    posy_point + gi_offsetY,
                    7);
            }


            return li_posY_Next;
        }

        #endregion

        #region Draw Indoor List - SN

        /// <summary>
        /// Prints indoor names in one text column per block, wrapping every 60 names into a new
        /// block one W1_SN + W2_SN width to the right. The frame has a fixed size, and the returned
        /// y is the table top plus gi_List_Outdr_Height_SN.
        /// </summary>
        public int draw_Indoor_List_SN(
            string ws_Series,
            string ws_VRF_Index,
            string ps_NetConv_Index,
            List<string> ws_OutdrList,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posX_Start = gi_List_Indr_BiasX_SN;

            int li_posY_Start;

            // The title and the top header box share this first row.
            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //Indoor List Title Print Start
            DXF_MLTEXT("Indoor", g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Indoor List Title Print Finish

            DXF_Outdoor(li_posX_Start, li_posY_Start,
                gi_List_Indr_Width_SN, gi_List_Outdr_Height_SN, true);

            // A one-row box across the full width marks off the title row inside the frame.
            DXF_Outdoor(li_posX_Start, li_posY_Start,
                gi_List_Indr_Width_SN, gi_List_SpltHeight, true);

            li_posY_Next = li_posY_Start + gi_List_Outdr_Height_SN;
            if ((li_posY_Start + gi_List_Outdr_Height_SN) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_Outdr_Height_SN;

            // Horizontal step between 60-name blocks.
            int li_Cut_Check = gi_List_Indr_SpltWidth1_SN + gi_List_Indr_SpltWidth2_SN;

            #region Query

            List<string> Array_list = new List<string>();

            // Same outdoor-node filter as in draw_Outdoor_List_ML, including the optional
            // NetConv_Index term.
            DataView tempOutdr_Data = new DataView(Utils._dstVRFNode.Tables[0]);

            if (ps_NetConv_Index != "")
            {
                tempOutdr_Data.RowFilter = "VRF_Index=" + ws_VRF_Index + " AND Series='" +
                    ws_Series + "' AND NetConv_Index=" + ps_NetConv_Index + " AND Node_Kind ='Outdoor'";
            }
            else
            {
                tempOutdr_Data.RowFilter = "VRF_Index=" + ws_VRF_Index + " AND Series='" +
                    ws_Series + "' AND Node_Kind ='Outdoor'";
            }

            for (int i = 0; i < tempOutdr_Data.Count; i++)
            {
                string[] Arrays;

                // Each outdoor node's index selects the indoor units attached to it. Names are
                // grouped by outdoor node, in view order.
                int iOutdrIndex = int.Parse(tempOutdr_Data[i]["Outdr_Index"].ToString());
                // The master indoor table is read again for every outdoor node, on connection 0,
                // and connection 1 is set afterwards.
                CM.ChangeConnectMDB(0);

                DataTable tempIndoorModel = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(ws_Series, false);

                CM.ChangeConnectMDB(1);

                DataView Indr_Data = new DataView(tempIndoorModel);
                // Keeps indoor rows of this series belonging to this outdoor unit. The index is
                // formatted from a parsed int, so the filter text stays numeric.
                Indr_Data.RowFilter = "Series='" + ws_Series + "' AND Outdr_Index=" + iOutdrIndex.ToString();

                if (Indr_Data.Count > 0)
                {
                    for (int j = 0; j < Indr_Data.Count; j++)
                    {
                        // Here the brand is read with int.Parse, which throws on non-numeric text,
                        // while other lists use Cnvrt_int.
                        Arrays = new string[] {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(
                                    Indr_Data[j]["INDR_Model"].ToString(),
                                    int.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()) ) };

                        Array_list.Add(Arrays[0]);
                    }
                }
            }
            #endregion

            // Names start one row below the title row. No number column is printed in this layout.
            li_posY_Start += gi_List_SpltHeight;

            for (int iRow_Count = 0; iRow_Count < Array_list.Count; iRow_Count++)
            {
                // Name i goes to block i / 60 and row i % 60. For example, i = 65 gives block 1, x
                // = left + (W1_SN + W2_SN), y = start + 5 × gi_List_SpltHeight.
                int posx_point = li_posX_Start + ((iRow_Count / 60) * li_Cut_Check);
                int posy_point = li_posY_Start + ((iRow_Count % 60) * gi_List_SpltHeight);

                DXF_MLTEXT_COLOR(Array_list[iRow_Count],
                    g_fntX, g_Brush,
                    posx_point + gi_offsetX,
                    posy_point + gi_offsetY,
                    7);
            }

            return li_posY_Next;
        }

        #endregion

        #region Draw Indoor List - ML

        /// <summary>
        /// Lists indoor names in a two-column table (No., Model Name) that grows with the number of
        /// names. Unlike the outdoor ML list, the returned y follows that grown height.
        /// </summary>
        public int draw_Indoor_List_ML(
            string ws_Series,
            string ws_VRF_Index,
            string ps_NetConv_Index,
            List<string> ws_OutdrList,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posY_Start;
            int li_Width, li_Height;
            int li_posX_Start = gi_List_Indr_BiasX_ML;

            string[] wsa_ListTitle = new String[] { "No.", "Model Name" };

            SizeF str_Size = new SizeF();

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //Indoor List Title Print Start
            DXF_MLTEXT("Indoor", g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Indoor List Title Print Finish

            #region Query

            List<string> Array_List = new List<string>();

            // VRF index 0 takes outdoor indexes straight from ws_OutdrList. Otherwise they come
            // from outdoor nodes in the project node table.
            if (int.Parse(ws_VRF_Index) == 0)
            {
                // The current connection kind is saved so it can be restored after the master read
                // on connection 0, rather than forcing connection 1.
                int DBkind = CM.Get_ConnectMDBKind();

                CM.ChangeConnectMDB(0);
                // The master indoor table is read once here and then filtered for each outdoor
                // index.
                DataTable tempIndoorModel = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(ws_Series, false);

                CM.ChangeConnectMDB(DBkind);

                // Names are grouped in ws_OutdrList order. An index listed twice repeats its
                // indoor units.
                for (int i = 0; i < ws_OutdrList.Count; i++)
                {
                    DataView Indr_Data = new DataView(tempIndoorModel);
                    // List entries are pasted unquoted into the filter, so they must be numeric
                    // text.
                    Indr_Data.RowFilter = "Series='" + ws_Series + "' AND Outdr_Index=" + ws_OutdrList[i].ToString();

                    if (Indr_Data.Count > 0)
                    {
                        for (int j = 0; j < Indr_Data.Count; j++)
                        {
                            string[] Arrays = new string[] {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(
                                    Indr_Data[j]["INDR_Model"].ToString(),
                                    int.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()) ) };

                            Array_List.Add(Arrays[0]);
                        }//for
                    }//if
                }//for
            }
            else
            {
                DataView tempOutdr_Data = new DataView(Utils._dstVRFNode.Tables[0]);

                if (ps_NetConv_Index != "")
                {
                    tempOutdr_Data.RowFilter = "VRF_Index=" + ws_VRF_Index + " AND Series='" +
                        ws_Series + "' AND NetConv_Index=" + ps_NetConv_Index + " AND Node_Kind ='Outdoor'";
                }
                else
                {
                    tempOutdr_Data.RowFilter = "VRF_Index=" + ws_VRF_Index + " AND Series='" +
                        ws_Series + "' AND Node_Kind ='Outdoor'";
                }

                // Same as the SN query: the master table is re-read for every outdoor node, and
                // connection 1 is set after each read.
                for (int i = 0; i < tempOutdr_Data.Count; i++)
                {
                    int iOutdrIndex = int.Parse(tempOutdr_Data[i]["Outdr_Index"].ToString());
                    CM.ChangeConnectMDB(0);
                    DataTable tempIndoorModel = ClsSTC_GLB.STC_GLB.mgo_Dba.get_IndoorData(ws_Series, false);

                    CM.ChangeConnectMDB(1);

                    DataView Indr_Data = new DataView(tempIndoorModel);
                    Indr_Data.RowFilter = "Series='" + ws_Series + "' AND Outdr_Index=" + iOutdrIndex.ToString();
                    if (Indr_Data.Count > 0)
                    {
                        for (int j = 0; j < Indr_Data.Count; j++)
                        {
                            string[] Arrays = new string[] {
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(
                                    Indr_Data[j]["INDR_Model"].ToString(),
                                    int.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()) ) };

                            Array_List.Add(Arrays[0]);
                        }//for
                    }//if
                }//for
            }

            #endregion

            li_posY_Start += gi_List_SpltHeight;

            li_Width = gi_List_Indr_Width_ML;
            // One header row plus one row per indoor name.
            li_Height = gi_List_SpltHeight * (Array_List.Count + 1);

            DXF_Outdoor(li_posX_Start, li_posY_Start, li_Width, li_Height, true);

            // 세로 선.
            for (int iRow = 0; iRow < Array_List.Count + 1; iRow++)
            {
                // Each row gets a full-width box and then a No.-column box using the _ML widths.
                DXF_Outdoor(
                    li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_Width_ML, gi_List_SpltHeight, true);

                DXF_Outdoor(li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_Indr_SpltWidth1_ML, gi_List_SpltHeight, true);
            }

            // Indoor Title
            //Index number
            DXF_MLTEXT(wsa_ListTitle[0], g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Model Name
            DXF_MLTEXT(wsa_ListTitle[1], g_fntX, g_Brush,
                li_posX_Start + gi_List_Indr_SpltWidth1_ML + gi_offsetX, li_posY_Start + gi_offsetY, true);

            // Set while li_posY_Start still points at the table top, before it moves to the first
            // data row. For example, four names with a row height of 20 return top + 100.
            li_posY_Next = li_posY_Start + li_Height;
            if ((li_posY_Start + li_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + li_Height;


            li_posY_Start += gi_List_SpltHeight;

            for (int iRow_Count = 0; iRow_Count < Array_List.Count; iRow_Count++)
            {
                int posx_point = li_posX_Start;
                int posy_point = li_posY_Start + (iRow_Count * gi_List_SpltHeight);

                //Index number
                string str_print = (iRow_Count + 1).ToString();
                // The number is right-aligned against x + gi_List_Indr_SpltWidth1, while the grid
                // divider uses gi_List_Indr_SpltWidth1_ML.
                str_Size = _g.MeasureString(str_print, g_fntX);
                DXF_MLTEXT_COLOR(str_print,
                    g_fntX, g_Brush,
                    (posx_point + gi_List_Indr_SpltWidth1) - (int)str_Size.Width,
                    posy_point + gi_offsetY,
                    7);
                //Model Name
                DXF_MLTEXT_COLOR(Array_List[iRow_Count],
                    g_fntX, g_Brush,
                    posx_point + gi_List_Indr_SpltWidth1_ML + gi_offsetX,
                    posy_point + gi_offsetY,
                    7);
            }

            return li_posY_Next;

        }

        #endregion

        #region Draw RB unit List

        /// <summary>
        /// Draws a fixed six-row RB unit table of model names for the current outdoor type and
        /// series. Each row has a quantity counted from g_RbUnit. The returned y is the table top
        /// plus gi_List_RB_Height.
        /// </summary>
        public int draw_RBunit_List(
            string ws_Series,
            string ws_VRF_Index,
            string ws_Outdr_Index,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            string[] wsa_ListTitle = new String[] { "No.", "Model Name", "Qty" };

            SizeF str_Size = new SizeF();

            int li_posY_Start;
            int li_posX_Start = gi_List_Cntr_BiasX;

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //RB Unit List Title Print Start
            DXF_MLTEXT("RB Unit list", g_fntX, g_Brush,
                gi_offsetX, li_posY_Start + gi_offsetY, true);
            //RB Unit List Title Print Finish

            li_posY_Start += gi_List_SpltHeight;

            // RB Unit Table 그리기
            DXF_Outdoor(li_posX_Start, li_posY_Start, gi_List_RB_Width, gi_List_RB_Height, true);

            li_posY_Next = li_posY_Start + gi_List_RB_Height;
            if ((li_posY_Start + gi_List_RB_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_RB_Height;


            #region Draw Table

            // The grid and numbers are fixed at six data rows, however many RB models match.
            int li_RowCount = 6;

            // 세로 선.
            for (int iRow = 0; iRow < li_RowCount + 1; iRow++)
            {
                // Each row gets a full-width box, a No. box of width RB_SpltWidth1, and a name box
                // of width RB_SpltWidth2. The rest of the width is left for Qty.
                DXF_Outdoor(
                    li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_RB_Width, gi_List_SpltHeight, true);

                DXF_Outdoor(li_posX_Start,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_RB_SpltWidth1, gi_List_SpltHeight, true);

                DXF_Outdoor(li_posX_Start + gi_List_RB_SpltWidth1,
                    (li_posY_Start + (gi_List_SpltHeight * (iRow))),
                    gi_List_RB_SpltWidth2, gi_List_SpltHeight, true);
            }

            // RB Unit Title
            // Index number
            DXF_MLTEXT(wsa_ListTitle[0], g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            // Model Name
            DXF_MLTEXT(wsa_ListTitle[1], g_fntX, g_Brush,
                li_posX_Start + gi_List_Indr_SpltWidth1 + gi_offsetX, li_posY_Start + gi_offsetY, true);
            // Model Count
            DXF_MLTEXT(wsa_ListTitle[2], g_fntX, g_Brush,
                li_posX_Start + gi_List_Indr_SpltWidth1 +
                    gi_List_RB_SpltWidth2 + gi_offsetX, li_posY_Start + gi_offsetY, true);

            CM.MakeDtView_Indoor(ws_Outdr_Index.ToString());

            int li_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            // RB unit List의 No
            for (int iRow_Count = 0; iRow_Count < li_RowCount; iRow_Count++)
            {
                int posx_point = li_posX_Start;
                // The added row height skips the header, so number 1 sits in the first data row.
                int posy_point = li_posY_Start + (iRow_Count * gi_List_SpltHeight) + gi_List_SpltHeight;

                //Index number
                string str_print = (iRow_Count + 1).ToString();
                str_Size = _g.MeasureString(str_print, g_fntX);
                DXF_MLTEXT_COLOR(str_print,
                    g_fntX, g_Brush,
                    posx_point + gi_List_Indr_SpltWidth1 - (int)str_Size.Width,
                    posy_point + gi_offsetY,
                    7);
            }
            #endregion

            #region Table Data
            string str_OutdrType = "";
            // The outdoor type comes from the shared row Utils._dtRowOutdoor. It is used unquoted
            // in the filters, so it must be numeric text.
            str_OutdrType = Utils._dtRowOutdoor["Outdr_Type"].ToString();

            //Outdr_Type에 대한 RB unit을 가져온다.

            DataRow[] drR = Utils._dstM_RbUnit.Tables[0].Select(
                "OutDR_Type=" + str_OutdrType + " AND Series='" + ws_Series + "'");

            // drR holds live rows of the shared RB master table, so the RBCount values written
            // below stay in that table after the call.
            if (drR.Length != 0)
            {
                for (int i = 0; i < drR.Length; i++)
                {
                    // Counts are reset to zero before counting, so repeated calls do not add on
                    // top of earlier totals.
                    drR[i]["RBCount"] = 0;
                }

                // The loop is bounded by g_IndrUnit but indexes g_RbUnit. It stops once g_RbUnit
                // is null or runs out.
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_RbUnit == null || i >= g_RbUnit.Length)
                    {
                        break;
                    }

                    // Entries with a negative RBinfo or an RBinfo of 1 are not counted.
                    if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].RBinfo != 1)
                    {
                        int RbModel = g_RbUnit[i].RbModel;
                        // The nozzle count compared with NozzleNos is 1 when RBinfo is 0, and
                        // (RBinfo - 1) × 4 otherwise. For example, 2 gives 4, 3 gives 8 and 5
                        // gives 16.
                        int Capacity = g_RbUnit[i].RBinfo == 0 ? 1 : (g_RbUnit[i].RBinfo - 1) * 4;

                        for (int j = 0; j < drR.Length; j++)
                        {
                            // A matching unit increments every drR row with the same model and
                            // nozzle count. Two identical master rows would each be counted.
                            if (int.Parse(drR[j]["Rb_Model"].ToString()) == RbModel &&
                                Convert.ToInt32(drR[j]["NozzleNos"]) == Capacity)
                            {
                                int iRbCHPCount = int.Parse(drR[j]["RBCount"].ToString());
                                iRbCHPCount++;
                                drR[j]["RBCount"] = iRbCHPCount;
                            }
                        }
                    }
                }
            }

            // Names come from a separate view with the same filter. Each quantity lines up with
            // its name only when this view and drR list the rows in the same order.
            DataView Dataview = new DataView(Utils._dstM_RbUnit.Tables[0]);
            Dataview.RowFilter = "OutDR_Type=" + str_OutdrType + " AND Series='" + ws_Series + "'";

            for (int iRow_Count = 0; iRow_Count < Dataview.Count; iRow_Count++)
            {
                int posx_point = li_posX_Start;
                int posy_point = li_posY_Start + (iRow_Count * gi_List_SpltHeight) + gi_List_SpltHeight;

                // Model Name
                string str_type = "";
                // Brand 0 shows Rb_Model_F and brand 1 shows Rb_Model_G. Any other brand leaves
                // the name empty.
                if (li_Brand == 0) { str_type = Dataview[iRow_Count]["Rb_Model_F"].ToString(); }
                else if (li_Brand == 1) { str_type = Dataview[iRow_Count]["Rb_Model_G"].ToString(); }

                DXF_MLTEXT_COLOR(str_type,
                    g_fntX, g_Brush,
                    posx_point + gi_List_RB_SpltWidth1 + gi_offsetX,
                    posy_point + gi_offsetY,
                    7);
            }
            #endregion

            #region Count
            // Quantities are printed in drR order, one per matched row. A zero shows for models
            // with no matching unit.
            for (int iRow_Count = 0; iRow_Count < drR.Length; iRow_Count++)
            {
                int posx_point = li_posX_Start;
                int posy_point = li_posY_Start + (iRow_Count * gi_List_SpltHeight) + gi_List_SpltHeight;

                string Qty = drR[iRow_Count]["RBCount"].ToString();

                str_Size = _g.MeasureString(Qty, g_fntX);
                // The quantity is right-aligned against x = left + 2 × RB_SpltWidth1 +
                // RB_SpltWidth2.
                DXF_MLTEXT_COLOR(Qty,
                    g_fntX, g_Brush,
                    (posx_point + (gi_List_RB_SpltWidth1 * 2) + gi_List_RB_SpltWidth2) - (int)str_Size.Width,
                    posy_point + gi_offsetY,
                    7);
            }
            #endregion

            return li_posY_Next;
        }

        #endregion

        #region Draw RC icon List

        /// <summary>
        /// Prints three caller-supplied parallel lists (number, kind, model) as rows inside a fixed
        /// frame, without any lookup. The returned y is the table top plus gi_List_RC_Height.
        /// </summary>
        public int draw_RCicon_List(
            List<string> strNoList,
            List<string> strKindList,
            List<string> strModelList,
            string ws_Series,
            string ws_VRF_Index,
            string ws_Outdr_Index,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posY_Start;
            int li_posX_Start = gi_List_RC_BiasX;

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //RC icon List Title Print Start
            DXF_MLTEXT("RC icon", g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //RC icon List Title Print Finish

            li_posY_Start += gi_List_SpltHeight;

            // RC icon Table 그리기
            DXF_Outdoor(li_posX_Start, li_posY_Start, gi_List_RC_Width, gi_List_RC_Height, true);

            // The bottom edge is fixed by gi_List_RC_Height, however many rows are printed.
            li_posY_Next = li_posY_Start + gi_List_RC_Height;
            if ((li_posY_Start + gi_List_RC_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_RC_Height;

            string str_print = "";

            // 주소점 문자열 그리기
            for (int i = 0; i < strNoList.Count; i++)
            {
                // Row i starts at the table top plus i rows, with no header row skipped.
                // strKindList and strModelList are indexed by strNoList's positions, so a shorter
                // list throws ArgumentOutOfRangeException.
                int posy_point = li_posY_Start + (gi_List_SpltHeight * i) + gi_offsetY;

                str_print = strNoList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_offsetX,
                    posy_point, true);

                str_print = strKindList[i];
                // The kind and model columns are nudged 2 units right of their dividers.
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1 + gi_offsetX + 2,
                    posy_point, true);

                str_print = strModelList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1 + gi_List_RC_SpltWidth2 + gi_offsetX + 2,
                    posy_point, true);
            }

            return li_posY_Next;
        }

        #endregion

        #region Draw RC icon List - SN

        /// <summary>
        /// Same rows as draw_RCicon_List but with no title. The frame follows one row gap below
        /// pi_posY_End and uses the _SN widths, with no 2-unit nudge.
        /// </summary>
        public int draw_RCicon_List_SN(
            List<string> strNoList,
            List<string> strKindList,
            List<string> strModelList,
            string ws_Series,
            string ws_VRF_Index,
            List<string> ws_OutdrList,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posX_Start = gi_List_RC_BiasX_SN;

            int li_posY_Start;

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            DXF_Outdoor(li_posX_Start, li_posY_Start,
                gi_List_RC_Width_SN, gi_List_RC_Height_SN, true);

            li_posY_Next = li_posY_Start + gi_List_RC_Height_SN;
            if ((li_posY_Start + gi_List_RC_Height_SN) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_RC_Height_SN;

            string str_print = "";

            // The same parallel-list rule holds: the kind and model lists must be at least as long
            // as strNoList.
            for (int i = 0; i < strNoList.Count; i++)
            {
                int posy_point = li_posY_Start + (gi_List_SpltHeight * i) + gi_offsetY;

                str_print = strNoList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_offsetX,
                    posy_point, true);

                str_print = strKindList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1_SN + gi_offsetX,
                    posy_point, true);

                str_print = strModelList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1_SN + gi_List_RC_SpltWidth2_SN + gi_offsetX,
                    posy_point, true);
            }

            return li_posY_Next;
        }

        #endregion

        #region Draw RC icon List - ML

        /// <summary>
        /// Same rows as draw_RCicon_List, with the title and x position from gi_List_RC_BiasX_ML
        /// and a frame height of gi_List_RC_Height_ML.
        /// </summary>
        public int draw_RCicon_List_ML(
            List<string> strNoList,
            List<string> strKindList,
            List<string> strModelList,
            string ws_Series,
            string ws_VRF_Index,
            List<string> ws_OutdrList,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posX_Start = gi_List_RC_BiasX_ML;

            int li_posY_Start;

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //RC icon List Title Print Start
            DXF_MLTEXT("RC icon", g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //RC icon List Title Print Finish

            li_posY_Start += gi_List_SpltHeight;

            // RC icon Table 그리기
            DXF_Outdoor(li_posX_Start, li_posY_Start, gi_List_RC_Width, gi_List_RC_Height_ML, true);

            // The returned bottom is the larger of top + gi_List_RC_Height_SN and top +
            // gi_List_RC_Height.
            li_posY_Next = li_posY_Start + gi_List_RC_Height_SN;
            if ((li_posY_Start + gi_List_RC_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_RC_Height;

            string str_print = "";

            // 주소점 문자열 그리기
            for (int i = 0; i < strNoList.Count; i++)
            {
                int posy_point = li_posY_Start + (gi_List_SpltHeight * i) + gi_offsetY;

                str_print = strNoList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_offsetX,
                    posy_point, true);

                str_print = strKindList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1 + gi_offsetX,
                    posy_point, true);

                str_print = strModelList[i];
                DXF_MLTEXT(str_print, g_fntX, g_Brush,
                    li_posX_Start + gi_List_RC_SpltWidth1 + gi_List_RC_SpltWidth2 + gi_offsetX,
                    posy_point, true);
            }

            return li_posY_Next;


        }

        #endregion

        #region Draw Option icon List

        /// <summary>
        /// Prints number, kind and model lists as rows in a fixed option table. Each list is
        /// checked separately, so shorter kind or model lists leave blank cells instead of
        /// throwing.
        /// </summary>
        public int draw_Optionicon_List(
            List<string> strNoList,
            List<string> strKindList,
            List<string> strModelList,
            string ws_Series,
            string ws_VRF_Index,
            string ws_Outdr_Index,
            int pi_posY_End)
        {
            int li_posY_Next = pi_posY_End;

            int li_posY_Start;
            int li_posX_Start = gi_List_OPT_BiasX;

            // The V2 series uses the option list's own x bias. Every other series places the table
            // at the RC ML list's x.
            if (ws_Series != enm_Series.V2.ToString())
            {
                li_posX_Start = gi_List_RC_BiasX_ML;
            }

            li_posY_Start = li_posY_Next + gi_List_SpltHeight;

            //Option icon List Title Print Start
            DXF_MLTEXT("Option icon", g_fntX, g_Brush,
                li_posX_Start + gi_offsetX, li_posY_Start + gi_offsetY, true);
            //Option icon List Title Print Finish

            li_posY_Start += gi_List_SpltHeight;

            // Option icon Table 그리기
            DXF_Outdoor(li_posX_Start, li_posY_Start, gi_List_OPT_Width, gi_List_OPT_Height, true);

            // The bottom edge is fixed by gi_List_OPT_Height, however many rows are printed.
            li_posY_Next = li_posY_Start + gi_List_OPT_Height;
            if ((li_posY_Start + gi_List_OPT_Height) > li_posY_Next)
                li_posY_Next = li_posY_Start + gi_List_OPT_Height;

            string str_print = "";

            // 주소점 문자열 그리기
            for (int i = 0; i < strNoList.Count; i++)
            {
                int posy_point = li_posY_Start + (gi_List_SpltHeight * i) + gi_offsetY;

                if (i < strNoList.Count)
                {
                    str_print = strNoList[i];
                    DXF_MLTEXT(str_print, g_fntX, g_Brush,
                        li_posX_Start + gi_offsetX,
                        posy_point, true);
                }

                // A kind list shorter than strNoList leaves the later kind cells empty. The model
                // list is handled the same way below.
                if (i < strKindList.Count)
                {
                    str_print = strKindList[i];
                    DXF_MLTEXT(str_print, g_fntX, g_Brush,
                        li_posX_Start + gi_List_OPT_SpltWidth1 + gi_offsetX + 2,
                        posy_point, true);
                }

                if (i < strModelList.Count)
                {
                    str_print = strModelList[i];
                    DXF_MLTEXT(str_print, g_fntX, g_Brush,
                        li_posX_Start + gi_List_OPT_SpltWidth1 + gi_List_OPT_SpltWidth2 + gi_offsetX + 2,
                        posy_point, true);
                }
            }

            return li_posY_Next;
        }

        #endregion

        #endregion
    }
}

/*
 * Draws unit-list sheets as DXF text and boxes. For one VRF it works out which outdoor units
 * apply, then draws the outdoor, indoor, RB-unit, RC-icon and option-icon lists. It can also draw
 * a unit-name table with an address legend below it. Draw_Unit_List resolves the VRF index and the
 * outdoor indexes from the shared VRF node table and global fields. It then passes them to
 * per-series draw helpers, and each helper returns a Y position for the next block. Around
 * database reads the code switches the connection with CM.ChangeConnectMDB: icon rows are read
 * under kind 0 and option data under kind 1. Draw_NameListAddress chains draw_UnitNameList and
 * draw_AddressLegend, feeding the first table's returned Y into the second.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data;
using System.Windows.Forms;
using ClsSTC_GLB;

namespace Inst_Output.Modure {
    public partial class DrawWiringNew {

        /// <summary>
        /// Builds one RC list sheet; ps_VRF_Index overrides the VRF lookup, and ps_NetConv_Index,
        /// when not empty, narrows the outdoor nodes of the SN, ML and FM series to one network
        /// converter.
        /// </summary>
        public void Draw_Unit_List(string ps_VRF_Index, string ps_NetConv_Index = "") {
            String ls_Series = Utils._Series.ToString();
            String ls_Outdr_Idx = gs_OutdrIdx;
            // For SN, ML and FM the outdoor index starts as the network converter index rather
            // than gs_OutdrIdx.
            if (ls_Series == enm_Series.SN.ToString() || ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) ls_Outdr_Idx = gs_NetConv_Index;
            String ls_VRF_Index = "1";
            // A global VRF index of "0" forces "0". Otherwise an empty parameter takes the
            // VRF_Index of the first outdoor node for this series and gs_OutdrIdx, keeping "1"
            // when no node matches.
            if (gs_VRF_Index == "0") ls_VRF_Index = "0";
            else if (ps_VRF_Index == "") {
                DataView ldv_VRF = new DataView(Utils._dstVRFNode.Tables[0]);
                ldv_VRF.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor' AND Outdr_Index=" + gs_OutdrIdx;
                if (ldv_VRF.Count > 0) ls_VRF_Index = ldv_VRF[0]["VRF_Index"].ToString();
            } else ls_VRF_Index = ps_VRF_Index;

            // lli_VRFs collects the outdoor indexes handed to the SN, ML and FM list helpers;
            // lb_NOTSupport_Outdr later switches on the option-icon block.
            List<String> lli_VRFs = new List<String>();
            Boolean lb_NOTSupport_Outdr = false;
            if (ls_Series == enm_Series.SN.ToString() || ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) {
                int li_Mode = 0;
                if (gs_VRF_Index == "0") {
                    // Saves the current connection kind, reads outdoor options under kind 0, and
                    // restores the saved kind afterwards.
                    li_Mode = CM.Get_ConnectMDBKind();
                    CM.ChangeConnectMDB(0);
                    DataTable dt_Outdr = STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, "", 0, 0, 0);
                    foreach (DataRow dr in dt_Outdr.Rows) {
                        String ls_Option_Id = dr["Optn_ID"].ToString();
                        // Any option that has rows in the VRF exclusion table adds its outdoor
                        // index to the list and marks the outdoor as not supported.
                        DataTable dt_Overlap = STC_GLB.mgo_Dba.D_VRF_Excluded(Utils._Series, ls_Option_Id);
                        if (dt_Overlap.Rows.Count > 0) {
                            lli_VRFs.Add(dr["Outdr_Index"].ToString());
                            lb_NOTSupport_Outdr = true;
                        }
                    }
                    CM.ChangeConnectMDB(li_Mode);
                } else {
                    DataView ldv_VRF = new DataView(Utils._dstVRFNode.Tables[0]);
                    if (ps_NetConv_Index != "") ldv_VRF.RowFilter = "VRF_Index=" + ls_VRF_Index + " AND Series='" + ls_Series + "' AND NetConv_Index=" + ps_NetConv_Index + " AND Node_Kind ='Outdoor'";
                    else ldv_VRF.RowFilter = "VRF_Index=" + ls_VRF_Index + " AND Series ='" + ls_Series + "' AND Node_Kind ='Outdoor'";
                    // Only the first matching outdoor node is used; if the filter matches nothing,
                    // the method returns before any bitmap or text is drawn.
                    ls_Outdr_Idx = "";
                    for (int li_NetConv = 0; li_NetConv < ldv_VRF.Count; li_NetConv++) {
                        ls_Outdr_Idx = ldv_VRF[li_NetConv]["Outdr_Index"].ToString();
                        break;
                    }
                    if (ls_Outdr_Idx == "") return;

                }
            } else {
                // Other series work on the single global outdoor index.
                lli_VRFs.Add(gs_OutdrIdx);
                DataView ldv_2 = new DataView(Utils._dstVRFNode.Tables[0]);
                ldv_2.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor' AND Outdr_Index=" + gs_OutdrIdx;
            }

            // Prepares the list bitmap in _bmp before any DXF text is written.
            make_List_bmp(out _bmp, 3, ls_VRF_Index, ls_Outdr_Idx);
            // For a non-zero VRF index, the SN, ML and FM series add every outdoor index in the
            // filtered view to lli_VRFs. ls_VRF_Index and ls_Outdr_Idx end up holding the last
            // row's values, and those values are what later calls receive.
            if (gs_VRF_Index != "0") {
                DataRow[] ldr_2 = STC_GLB.mgo_Dba.get_OutdoorData_Report(Utils._Series).Select("Outdr_Index =" + ls_Outdr_Idx + " AND Series='" + ls_Series + "'");
                if (ls_Series == enm_Series.SN.ToString() || ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) {
                    DataView ldv_VRF = new DataView(Utils._dstVRFNode.Tables[0]);
                    if (ps_NetConv_Index != "") ldv_VRF.RowFilter = "VRF_Index=" + ls_VRF_Index + " AND Series ='" + ls_Series + "' AND NetConv_Index=" + ps_NetConv_Index + " AND Node_Kind ='Outdoor'";
                    else ldv_VRF.RowFilter = "VRF_Index=" + ls_VRF_Index + " AND Series ='" + ls_Series + "' AND Node_Kind ='Outdoor'";
                    for (int li_VRF = 0; li_VRF < ldv_VRF.Count; li_VRF++) {
                        ls_VRF_Index = ldv_VRF[li_VRF]["VRF_Index"].ToString();
                        ls_Outdr_Idx = ldv_VRF[li_VRF]["Outdr_Index"].ToString();
                        lli_VRFs.Add(ls_Outdr_Idx);
                    }
                }
            }
            int li_PosX = 10;
            gi_DXF_Differ = gi_Draw_PosY_Max - li_PosX + 20;
            // The DXF offset used for this sheet is fixed at 1400.
            gi_DXF_Differ = 1400;

            DXF_MLTEXT(String.Format("1.{0}-2 RC List", gi_TitleIndex), g_fntT2, g_BlackBrush, 4, 16, true);
            // Language text 1995 is used as a format string with gs_VRF_Index as its argument.
            DXF_MLTEXT(String.Format(STC_GLB.mgo_Dba.Get_Language(1995), gs_VRF_Index), g_fntX1, g_BlackBrush, 4, 32, true);

            int li_PosY = 40;
            int li_PosY_ReDraw = li_PosY;
            // V2 draws the outdoor list for one outdoor index, while SN, ML and FM receive the
            // collected list; each call returns the Y below its list.
            if (ls_Series == enm_Series.V2.ToString()) li_PosY_ReDraw = draw_Outdoor_List(ls_Series, ls_VRF_Index, ls_Outdr_Idx, li_PosY);
            else if (ls_Series == enm_Series.SN.ToString()) li_PosY_ReDraw = draw_Outdoor_List_SN(ls_Series, ls_VRF_Index, ps_NetConv_Index, lli_VRFs, li_PosY);
            else if (ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) li_PosY_ReDraw = draw_Outdoor_List_ML(ls_Series, ls_VRF_Index, ps_NetConv_Index, lli_VRFs, li_PosY);
            int li_PosY_Indoor = li_PosY_ReDraw;

            // The V2 indoor list starts below the outdoor list, whereas SN, ML and FM pass the
            // original li_PosY of 40.
            if (ls_Series == enm_Series.V2.ToString()) li_PosY_Indoor = draw_Indoor_List(ls_Series, ls_VRF_Index, ls_Outdr_Idx, li_PosY_ReDraw);
            else if (ls_Series == enm_Series.SN.ToString()) li_PosY_Indoor = draw_Indoor_List_SN(ls_Series, ls_VRF_Index, ps_NetConv_Index, lli_VRFs, li_PosY);
            else if (ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) li_PosY_Indoor = draw_Indoor_List_ML(ls_Series, ls_VRF_Index, ps_NetConv_Index, lli_VRFs, li_PosY);

            // The RB-unit list is drawn under the indoor list only when at least one RB unit
            // exists.
            if (get_RB_UnitCount() > 0) draw_RBunit_List(ls_Series, ls_VRF_Index, ls_Outdr_Idx, li_PosY_Indoor);

            int li_SubIndex = 0;
            DataTable dt = STC_GLB.mgo_Dba.Get_RCTypeNameList();
            List<String> lls_RCCodes = new List<String>();
            List<String> lls_RCRemarks = new List<String>();
            List<String> lls_RCNames = new List<String>();
            // The Brand preference chooses the name column: 0 reads the F column, 1 reads the G
            // column, and any other value reads the X column.
            int li_TextL = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            String ls_RCCode;
            String ls_RCName;
            String ls_RCRemark;
            foreach (DataRow dr in dt.Rows) {
                // Codes are prefixed with "RC ", so an RC_Type of 5 becomes "RC 5". The three
                // lists are filled in step, so index i of each describes the same RC type.
                ls_RCCode = "RC " + dr["RC_Type"].ToString();
                lls_RCCodes.Add(ls_RCCode);
                ls_RCRemark = dr["Remarks"].ToString();
                lls_RCRemarks.Add(ls_RCRemark);
                if (li_TextL == 0) ls_RCName = dr["RCName_F"].ToString();
                else if (li_TextL == 1) ls_RCName = dr["RCName_G"].ToString();
                else ls_RCName = dr["RCName_X"].ToString();
                lls_RCNames.Add(ls_RCName);
            }

            // li_SubIndex returned by the RC icon list is later passed to the option icon list;
            // for series not handled here it stays 0.
            if (ls_Series == enm_Series.V2.ToString()) {
                li_SubIndex = draw_RCicon_List(lls_RCCodes, lls_RCRemarks, lls_RCNames, ls_Series, ls_VRF_Index, ls_Outdr_Idx, li_PosY);
            } else if (ls_Series == enm_Series.SN.ToString()) {
                li_SubIndex = draw_RCicon_List_SN(lls_RCCodes, lls_RCRemarks, lls_RCNames, ls_Series, ls_VRF_Index, lli_VRFs, li_PosY);
            }

            if (ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) {
                li_SubIndex = draw_RCicon_List_ML(lls_RCCodes, lls_RCRemarks, lls_RCNames, ls_Series, ls_VRF_Index, lli_VRFs, li_PosY);
            }

            // V2, or an outdoor flagged as not supported, reuses the three lists to describe
            // option icons instead of RC types.
            if (ls_Series == enm_Series.V2.ToString() || lb_NOTSupport_Outdr) {
                lls_RCCodes = new List<String>();
                lls_RCRemarks = new List<String>();
                lls_RCNames = new List<String>();
                // gi_CRC_Optn_ID of -1 skips the CRC option entirely; the icon abbreviation is
                // read under connection kind 0 and the option data under kind 1.
                if (gi_CRC_Optn_ID != -1) {
                    CM.ChangeConnectMDB(0);
                    DataView ldv_Unit_Icon = new DataView(STC_GLB.mgo_Dba.get_M_Option_Icon(gi_CRC_Icon_No.ToString()));
                    if (ldv_Unit_Icon.Count > 0) {
                        DataRow ldr = ldv_Unit_Icon[0].Row;
                        lls_RCCodes.Add(ldr["Abbreviation"].ToString());
                    }
                    CM.ChangeConnectMDB(1);
                }
                String ls_Kind_Str = "";
                int li_OPtn_Kind = 0;
                if (gi_CRC_Optn_ID != -1) {
                    dt = STC_GLB.mgo_Dba.get_OptionData(gi_CRC_Optn_ID);
                    DataView ldv_Option = new DataView(dt);
                    if (ldv_Option.Count > 0) {
                        // Optn_Kind is parsed as an int and turned into a display name that
                        // becomes the remark, and the option name follows the same Brand column
                        // choice as the RC names.
                        li_OPtn_Kind = int.Parse(dt.Rows[0]["Optn_Kind"].ToString());
                        ls_Kind_Str = STC_GLB.mgo_Dba.Get_OptionKindName(li_OPtn_Kind);
                        lls_RCRemarks.Add(ls_Kind_Str);
                        String ls_optionName = "";
                        if (li_TextL == 0) ls_optionName = dt.Rows[0]["OPnName_F"].ToString();
                        else if (li_TextL == 1) ls_optionName = dt.Rows[0]["OPnName_G"].ToString();
                        else ls_optionName = dt.Rows[0]["OPnName_X"].ToString();
                        lls_RCNames.Add(ls_optionName);
                    }
                }
                CM.ChangeConnectMDB(0);
                // The PSK option is added for V2 only when ls_Outdr_Idx appears in
                // gc_pskInfo.outdoor_Index; the comparison is done on the string form.
                if (ls_Series == enm_Series.V2.ToString()) {
                    Boolean lb_PSK = false;
                    if (gc_pskInfo.outdoor_Index.Count > 0) {
                        for (int i = 0; i < gc_pskInfo.outdoor_Index.Count; i++) {
                            if (gc_pskInfo.outdoor_Index[i].ToString() == ls_Outdr_Idx) {
                                lb_PSK = true;
                                break;
                            }
                        }
                    }
                    if (lb_PSK) {
                        DataView ldv_Unit_Icon = new DataView(STC_GLB.mgo_Dba.get_M_Option_Icon(gi_PSK_Icon_No.ToString()));
                        if (ldv_Unit_Icon.Count > 0) {
                            DataRow ldr = ldv_Unit_Icon[0].Row;
                            lls_RCCodes.Add(ldr["Abbreviation"].ToString());
                        }
                        CM.ChangeConnectMDB(1);
                        dt = STC_GLB.mgo_Dba.get_OptionData(gi_PSK_Optn_ID);
                        DataView ldv_Option = new DataView(dt);
                        if (ldv_Option.Count > 0) {
                            li_OPtn_Kind = int.Parse(dt.Rows[0]["Optn_Kind"].ToString());
                            ls_Kind_Str = STC_GLB.mgo_Dba.Get_OptionKindName(li_OPtn_Kind);
                            lls_RCRemarks.Add(ls_Kind_Str);
                            String ls_optionName = "";
                            if (li_TextL == 0) ls_optionName = dt.Rows[0]["OPnName_F"].ToString();
                            else if (li_TextL == 1) ls_optionName = dt.Rows[0]["OPnName_G"].ToString();
                            else ls_optionName = dt.Rows[0]["OPnName_X"].ToString();
                            lls_RCNames.Add(ls_optionName);
                        }
                    }
                } else if (ls_Series == enm_Series.SN.ToString() || ls_Series == enm_Series.ML.ToString() || ls_Series == enm_Series.FM.ToString()) CM.ChangeConnectMDB(1);
                // Option icons are drawn only when at least one code was collected, and the
                // connection is set back to kind 0 afterwards.
                if (lls_RCCodes.Count > 0) draw_Optionicon_List(lls_RCCodes, lls_RCRemarks, lls_RCNames, ls_Series, ls_VRF_Index, ls_Outdr_Idx, li_SubIndex);
                CM.ChangeConnectMDB(0);
            }
        }

        /// <summary>
        /// Draws the unit-name table starting at Y 20 and puts the address legend under the Y value
        /// that the table returns; connection kind 0 is set before and after.
        /// </summary>
        public void Draw_NameListAddress(string ps_VRF_Index, string ps_Outdr_Index = "") {
            make_List_bmp(out _bmp, 3, ps_VRF_Index, ps_Outdr_Index);
            int li_PosX = 10;
            gi_DXF_Differ = gi_Draw_PosY_Max - li_PosX + 20;
            CM.ChangeConnectMDB(0);
            int li_PosY_End = draw_UnitNameList(gi_List_Cntr_BiasX, 20);
            draw_AddressLegend(gi_List_Cntr_BiasX, li_PosY_End);
            CM.ChangeConnectMDB(0);
        }

        public int draw_UnitNameList(int pi_ListBox_X, int pi_posY_End) {
            // Column widths total 840, which is also the width of every row box.
            int[] li_Width = { 240, 140, 320, 140 };
            DataTable DT = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_UnitNameList", "[No]");
            int li_X = pi_ListBox_X;
            int li_Y = pi_posY_End;
            // Sets the DXF offset to 2800, which stays in effect for the address legend drawn
            // afterwards.
            gi_DXF_Differ = 2800;
            DXF_MLTEXT(String.Format(STC_GLB.mgo_Dba.Get_Language(1996), gs_VRF_Index), g_fntT2, g_Brush, pi_ListBox_X, li_Y + gi_offsetY, true);
            li_Y += gi_List_SpltHeight + 4;
            // Draws one box for the header plus one for each data row; with 3 data rows it draws 4
            // boxes stacked gi_List_SpltHeight apart.
            for (int row = 0; row < (DT.Rows.Count + 1); row++) {
                DXF_Outdoor(li_X, li_Y + gi_List_SpltHeight * row, li_Width.Sum(), gi_List_SpltHeight, true);
            }
            int li_Bias_X = li_X;
            // Draws a one-unit-wide vertical line at the left edge of each column (x, x+240,
            // x+380, x+700); the row boxes supply the right edge.
            for (int col = 0; col < li_Width.Length; col++) {
                DXF_Outdoor(li_Bias_X, li_Y, 1, gi_List_SpltHeight * (DT.Rows.Count + 1), true);
                li_Bias_X += li_Width[col];
            }
            li_Bias_X = li_X;
            // Column 0 of the table is not printed. Table column col uses width col-1, so the four
            // widths cover table columns 1 to 4.
            for (int col = 1; col < DT.Columns.Count; col++) {
                // Every "2" is removed from header names, so a column named "Name2" prints as
                // "Name".
                String ls_Title_String = DT.Columns[col].ToString().Replace("2", "");
                DXF_MLTEXT(ls_Title_String, g_fntT2, g_Brush, li_Bias_X + 6, li_Y + 4, true);
                li_Bias_X += li_Width[col - 1];
            }
            for (int row = 0; row < DT.Rows.Count; row++) {
                DataRow DR = DT.Rows[row];
                li_Bias_X = li_X;
                for (int col = 1; col < DT.Columns.Count; col++) {
                    String ls_Title_String = DR[col].ToString();
                    // Data row r is written one split height below the row before it, with the
                    // header occupying row position 0.
                    DXF_MLTEXT(ls_Title_String, g_fntT2, g_BlackBrush, li_Bias_X + 6, li_Y + 4 + gi_List_SpltHeight * (row + 1), true);
                    li_Bias_X += li_Width[col - 1];
                }
            }
            // Returns the top of the last data row. With 3 rows and a split height of 20 it
            // returns li_Y+60, and the legend then adds its own 40-unit gap below that.
            return li_Y + gi_List_SpltHeight * DT.Rows.Count;
        }

        public int draw_AddressLegend(int pi_ListBox_X, int pi_posY_End) {
            // These six widths also total 840, so the legend lines up with the unit-name table
            // above it.
            int[] li_Width = { 200, 120, 160, 280, 40, 40 };
            DataTable DT = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("M_VRF_AddressLegend", "[No]");
            int li_X = pi_ListBox_X;
            // The legend title sits 40 units below the Y value passed in.
            int li_Y = pi_posY_End + 40;
            DXF_MLTEXT("Address Legend", g_fntT2, g_Brush, li_X, li_Y + gi_offsetY, true);
            li_Y += gi_List_SpltHeight + 4;
            for (int row = 0; row < (DT.Rows.Count + 1); row++) {
                DXF_Outdoor(li_X, li_Y + gi_List_SpltHeight * row, li_Width.Sum(), gi_List_SpltHeight, true);
            }
            int li_Bias_X = li_X;
            for (int col = 0; col < li_Width.Length; col++) {
                DXF_Outdoor(li_Bias_X, li_Y, 1, gi_List_SpltHeight * (DT.Rows.Count + 1), true);
                li_Bias_X += li_Width[col];
            }
            li_Bias_X = li_X;
            // Skips the first two table columns and the last one; table column col uses width
            // col-2, so the six widths cover table columns 2 to 7.
            for (int col = 2; col < DT.Columns.Count - 1; col++) {
                String ls_Title_String = DT.Columns[col].ToString();
                DXF_MLTEXT(ls_Title_String, g_fntT2, g_Brush, li_Bias_X + 6, li_Y + 4, true);
                li_Bias_X += li_Width[col - 2];
            }
            for (int row = 0; row < DT.Rows.Count; row++) {
                DataRow DR = DT.Rows[row];
                li_Bias_X = li_X;
                for (int col = 2; col < DT.Columns.Count - 1; col++) {
                    String ls_Title_String = DR[col].ToString();
                    DXF_MLTEXT(ls_Title_String, g_fntT2, g_BlackBrush, li_Bias_X + 6, li_Y + 4 + gi_List_SpltHeight * (row + 1), true);
                    li_Bias_X += li_Width[col - 2];
                }
            }
            // Returns the top of the header row, not the bottom of the legend.
            return li_Y;
        }
    }
}

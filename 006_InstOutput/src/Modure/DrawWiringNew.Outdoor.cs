/*
 * Draws one outdoor system onto the wiring sheet and then places the controllers and signal
 * amplifiers wired to it. draw_Outdoor reads the current outdoor row from Utils and loads its
 * component units from the database. It draws a panel with one framed column per unit, holding the
 * unit's picture, name, address and terminal labels. It then calls draw_TopControllers, which
 * looks through the SA node table for connected nodes just before and after this outdoor's node
 * and lays them out in a single header row or in wrapped grid rows. draw_Outdoor and
 * draw_TopControllers share class fields for positions, offsets and counts: gs_OutdrIdx,
 * gi_OutdrNos, gi_Draw_PosY_Max, and the RB and indoor bias and offset values. IsTopOutdoor and
 * IsLastOutdoor run the same kind of before/after search over the SA nodes and return only a
 * yes/no answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;

using ClosedXML.Excel;

using ClsSTC_GLB;

using GalraTra;

namespace Inst_Output.Modure
{
	public partial class DrawWiringNew
	{
		//////#Region "draw_Outdoor関数"

		public void draw_Outdoor(int iFileNo)
		  {
		  	// Starts with three empty slots. The resize below only ever grows the array, so any
		  	// unit without a looked-up file name gets an empty name.
		  	string[] aps_Filenm = new string[] {"", "", ""};
		  	Image img_Image;

		  	string s_Outdr_Index = Utils._dtRowOutdoor["Outdr_Index"].ToString();
		  	string s_Outdr_UName = Utils._dtRowOutdoor["Outdr_UName"].ToString();
		  	// The string and integer copies of the outdoor index are kept in fields, and the
		  	// string one is converted again when draw_TopControllers is called at the end.
		  	gs_OutdrIdx = s_Outdr_Index;
		  	gi_OutdrIdx = System.Convert.ToInt32(gs_OutdrIdx);
		  	string s_Outdr_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
		  	set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());

		  	// The brand value later decides which name column (_F, _G or _X) labels each unit.
		  	int i_Brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
		  	gs_OutDR_Model = s_Outdr_Model;

		  	var dtOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(s_Outdr_Model);

		  	int iOutdrRows = dtOutdr.Rows.Count;
		  	Array.Resize(ref aps_Filenm, Math.Max(aps_Filenm.Length, iOutdrRows));
		  	// The unit count stored here is passed to draw_TopControllers, where it sets how many
		  	// columns the controller positions are shifted by.
		  	gi_OutdrNos = iOutdrRows;

		  	gc_pskInfo = getPskInfo();

		  	{
		  		// 除外パターンの取得：標準と処理をわけるところ
		  		var dtExcluded = ClsSTC_GLB.STC_GLB.mgo_Dba.D_VRF_Excluded(Utils._Series.ToString());
		  		// Only the first exclusion row is read; when there is none, -1 marks the series as
		  		// having no exclusion option.
		  		if (dtExcluded.Rows.Count > 0) {
		  			gi_CRC_Optn_ID = int.Parse(dtExcluded.Rows[0]["Optn_ID"].ToString());
		  		// 複数は来ないため考慮しない
		  		} else {
		  			// 除外情報なし
		  			gi_CRC_Optn_ID = -1;
		  		}
		  	}

			// Both views use the Conpo_No sort, so picture file i and name row i refer to the same
			// component.
			var dvOutdr = new DataView(dtOutdr);
		  	dvOutdr.Sort = "Conpo_No";

		  	for (int i = 0; i <= iOutdrRows - 1; i++) {
		  		aps_Filenm[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(dvOutdr[i]["OutDR_SubModel"].ToString());
		  	}

		  	DXF_Size();

			string ls_Text = "";
		  	int iOutdrBiasX = gi_OutDrBiasX;
		  	int iPanelOutdrX = gi_OutDrBiasX;

		  	var dvOutdr2 = new DataView(dtOutdr);
		  	dvOutdr2.Sort = "Conpo_No";
			
			// 品名欄の作成
		  	DXF_MLTEXT(s_Outdr_UName.ToString(), g_fntX, g_BlackBrush, (gi_PanelOutdrX + gi_offsetX), (gi_PanelOutdrY + gi_offsetY), true);
		  	DXF_MLTEXT(Utils._dtRowOutdoor["xModelName"].ToString(), g_fntX, g_BlackBrush, (gi_PanelOutdrX + gi_offsetX), (gi_PanelOutdrY + gi_TrnsX + gi_offsetY), true);
		  	// With no component rows, one placeholder column is still drawn. Its file name is
		  	// empty and its name is blank, because dvOutdr2 has no rows.
		  	if (iOutdrRows == 0) {
		  		iOutdrRows = 1;
		  	}

			// For example, with gi_OutrBitwnX = 100 and two units, the panel is (100 + 5) * 2 =
			// 210 wide.
			gi_PanelWidth = (gi_OutrBitwnX + 5) * iOutdrRows;
		  	DXF_Outdoor(gi_PanelOutdrX, gi_PanelOutdrY, gi_PanelWidth, gi_PanelHeight);
		  	// Keeps the lowest drawn edge up to date. draw_TopControllers uses gi_Draw_PosY_Max as
		  	// the Y base for nodes that are not outdoor units.
		  	if (gi_PanelOutdrY + gi_PanelHeight > gi_Draw_PosY_Max) gi_Draw_PosY_Max = gi_PanelOutdrY + gi_PanelHeight;
		  	var dvVRFAddress = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_VRF_Address());
		  	if (dvVRFAddress.Count > 0) {
		  		// The filter and sort are applied only when the table has rows. Sorting by
		  		// Address2 makes the i-th remaining row the address of the i-th unit column.
		  		dvVRFAddress.RowFilter = "Series='" + Utils._Series.ToString() + "'" + " AND OutIn_Index=" + gs_OutdrIdx + " AND Class=1";
		  		dvVRFAddress.Sort = "Address2";
		  	}

			for (int i = 0; i <= iOutdrRows - 1; i++)
			{
				// 室外機の枠
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY, gi_OutdrWidth, gi_SpltHeight1, true);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1, gi_OutdrWidth, gi_SpltHeight1, true);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 2, gi_OutdrWidth, gi_SpltHeight2, true);
				// When no image comes back for the file name, the picture cell is left empty.
				img_Image = CM.get_OutdoorPictureImage(aps_Filenm[i]);
				if (img_Image != null) {
					_g.DrawImage(img_Image, gi_OutDrBiasY - gi_OFFSET_Y + gi_OutrBitwnX * i + gi_OutdrWidth / 6, gi_OutDrBiasY + gi_SpltHeight1 * 2, gi_OutdrWidth / 2, gi_SpltHeight2);
				}
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 2 + gi_SpltHeight2, gi_OutdrWidth, gi_SpltHeight1, true);
				_g.DrawRectangle(Blackpen[0], iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2, gi_OutdrWidth, gi_SpltHeight1);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2, gi_OutdrWidth, gi_SpltHeight1, true);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY, gi_OutSpltWidth1, gi_SpltHeight1, true);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 2 + gi_SpltHeight2, gi_OutSpltWidth3, gi_SpltHeight1, true);
				DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i, gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2, gi_OutSpltWidth3, gi_SpltHeight1, true);
				if (i == 0) {
					// Only the first unit gets this extra 30-wide terminal cell, which holds the
					// Z1,Z2 label drawn below at +38.
					DXF_Outdoor(iOutdrBiasX + gi_OutrBitwnX * i + gi_OutSpltWidth3, gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2, 30, gi_SpltHeight1, true);
				}

				///////////////////////////////////////////////////////
				// 室外機品名
				string szMLText;
				// Units are numbered from 1, so the second column shows "2.".
				szMLText = (i + 1).ToString() + ".";
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + 1), gi_OutDrBiasY + gi_offsetY, true);
				var iTxtLength = _g.MeasureString(ls_Text, g_fntX);
				// A single unit gets a blank label. With several units, the first gets language
				// text 171 and each later one gets text 172 followed by its loop index, so the
				// second unit's label ends in 1.
				if (iOutdrRows == 1) {
					ls_Text = " ";

				} else if (i == 0) {
					ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
				} else {
					ls_Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + i;
				}

				szMLText = ls_Text;
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iPanelOutdrX + gi_OutrBitwnX * i + 8), (gi_OutDrBiasY + gi_offsetY), true);
				szMLText = gs_L1L2L3N;
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iPanelOutdrX + gi_OutrBitwnX * i + (gi_OutdrWidth - 50)), (gi_OutDrBiasY + gi_offsetY), true);
				szMLText = "";
				// This guards the placeholder column drawn when there are no component rows.
				if (dvOutdr2.Count > 0) {
					if (i_Brand == 0) {
						szMLText = dvOutdr2[i]["OutDR_Name_F"].ToString();
					} else if (i_Brand == 1) {
						szMLText = dvOutdr2[i]["OutDR_Name_G"].ToString();
					} else {
						szMLText = dvOutdr2[i]["OutDR_Name_X"].ToString();
					}
				}
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + gi_offsetX), (gi_OutDrBiasY + gi_SpltHeight1 + gi_offsetY), true);
				szMLText = "Address";
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + gi_offsetX), (gi_OutDrBiasY + gi_SpltHeight1 * 2 + gi_SpltHeight2 + gi_offsetY), true);
				// An address is written only if the filtered view has a row for this column. For
				// example, parts 1, 2, 3 and 4 print as "1-2-3-4".
				if (dvVRFAddress.Count > i) {
					szMLText = dvVRFAddress[i]["Address1"].ToString() + "-" + dvVRFAddress[i]["Address2"].ToString() + "-" + dvVRFAddress[i]["Address3"].ToString() + "-" + dvVRFAddress[i]["Address4"].ToString();
					DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + gi_OutSpltWidth2 + 4 + gi_offsetX), (gi_OutDrBiasY + gi_SpltHeight1 * 2 + gi_SpltHeight2 + gi_offsetY), true);
				}
				DXF_MLTEXT(gs_x1x2, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + gi_offsetX), (gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2 + gi_offsetY), true);
				if (i == 0) {
					szMLText = "Z1,Z2";
					DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + gi_offsetX) + 38, (gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2 + gi_offsetY), true);
				}

				szMLText = "H1,H2";
				DXF_MLTEXT(szMLText, g_fntX, g_BlackBrush, (iOutdrBiasX + gi_OutrBitwnX * i + (gi_OutdrWidth - 30)), (gi_OutDrBiasY + gi_SpltHeight1 * 3 + gi_SpltHeight2 + gi_offsetY), true);

				// The master outdoor anchor point is recorded once, from the first unit, just
				// below the terminal row, and only for the V2 series when psk indoor entries
				// exist.
				if (Utils._Series == enm_Series.V2.ToString() && gc_pskInfo.indoor_Index.Count > 0 && i == 0) {
					gc_pskInfo.posX_MasterOutdoor = gi_OutDrBiasX + gi_OutdrWidth - 15;
					gc_pskInfo.posY_MasterOutdoor = gi_OutDrBiasY + gi_SpltHeight1 * 4 + gi_SpltHeight2;
				}
			}

			// Both views are replaced by the out parameters of get_SA_data_view. If no node view
			// comes back, the psk link and the controllers are not drawn.
			DataView pdvSA_Node = new DataView(Utils._dstSA_Node.Tables[0]);
		  	DataView pdvSA_Info = new DataView(wd_SA_Info);

			string pszSortFld = "SA_Segment, SA_Divide, CnectOrder ASC";
		  	get_SA_data_view(pszSortFld, out pdvSA_Node, out pdvSA_Info, out _);
		  	if ((pdvSA_Node == null))
		  		return;

			// outdoor_Index and indoor_Name are read as parallel lists. Only the first entry
			// matching this outdoor is drawn.
			if (Utils._Series == enm_Series.V2.ToString() && gc_pskInfo != null && gc_pskInfo.indoor_Index.Count > 0 && gc_pskInfo.indoor_Index.Count > 0) {
		  		for (int i = 0; i <= gc_pskInfo.outdoor_Index.Count - 1; i++) {
		  			if (gc_pskInfo.outdoor_Index[i] == int.Parse(s_Outdr_Index)) {
		  				draw_Psk2Outdoor(gc_pskInfo.indoor_Name[i]);
		  				break;
		  			}
		  		}
		  	}

			if (gb_Serial == true) {
		  		// In serial mode the biases are left as they are, and the controllers are placed
		  		// from the current RB and indoor Y positions.
		  		IsTopOutdoor(System.Convert.ToInt32(gs_OutdrIdx));
		  		draw_TopControllers(System.Convert.ToInt32(gs_OutdrIdx), gi_OutdrNos, iFileNo, true);
		  	} else {
		  		// The biases are temporarily raised by the current offsets before the controllers
		  		// are placed.
		  		gi_RB_BiasY = gi_RB_BiasY - gi_RB_OffsetY;
		  		gi_Indr_BiasY = gi_Indr_BiasY - gi_Indr_OffsetY;

			  	draw_TopControllers(System.Convert.ToInt32(gs_OutdrIdx), gi_OutdrNos, iFileNo, true);

			  	// draw_TopControllers resets the offsets and may set new ones, unless it returns
			  	// early. The add-back therefore uses the new values, so the biases end up moved by
			  	// the new offset minus the old one.
			  	gi_RB_BiasY = gi_RB_BiasY + gi_RB_OffsetY;
		  		gi_Indr_BiasY = gi_Indr_BiasY + gi_Indr_OffsetY;
		  	}
		  }

		//////#EndRegion


		//////#Region "draw_TopControllers関数"

		public bool IsTopOutdoor(int pi_OutdoorIndex)
		  {
		  	// Finds this outdoor's node by taking the first row that is either this outdoor or any
		  	// Network node in the current VRF. It then checks the CnectOrder=0 nodes with a
		  	// smaller SA_Seqno. The result is true only when at least one such node exists and
		  	// none of them is an Outdoor or Network node. No matching node, or no earlier nodes,
		  	// gives false.
		  	bool IsTopOutdoorRet = false;

		  	// 自分自身を判定します。室外機の上に同じ系統の接続機が存在したら、最上位ではありません。
		  	var dvSA_Node = new DataView(dTbl_D_SA_Node);
			dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND ((Outdr_Index={1} AND Node_Kind='Outdoor') OR Node_Kind='Network')", gi_VRF_Index, pi_OutdoorIndex);
		  	if (dvSA_Node.Count == 0) return IsTopOutdoorRet;
		  	int apiSA_Node = System.Convert.ToInt32(dvSA_Node[0]["SA_Seqno"]);
		  	dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1} AND CnectOrder=0", gi_VRF_Index, apiSA_Node);
			dvSA_Node.Sort = "SA_Seqno";
		  	IsTopOutdoorRet = dvSA_Node.Count > 0 ? true : false;

			foreach (DataRowView x in dvSA_Node) {
		  		// 最上位の室外機を探します
		  		if (x["Node_Kind"].ToString() == "Outdoor" || // 同じ系統の室外機
		  		    x["Node_Kind"].ToString() == "Network") {  // 通信機
		  			IsTopOutdoorRet = false;
		  			break;

		  		}
			}
			return IsTopOutdoorRet;

		  }



		/// <summary>
		/// Mirror of IsTopOutdoor that looks at the CnectOrder=0 nodes with a larger SA_Seqno. It
		/// is true only when some exist and none is an Outdoor or Network node.
		/// </summary>
		public bool IsLastOutdoor(int pi_OutdoorIndex)
		  {

		  	bool IsLastOutdoorRet = false;

		  	// 自分自身を判定します。室外機の下に同じ系統の接続機が存在したら、最下位ではありません。
		  	var dvSA_Node = new DataView(dTbl_D_SA_Node);
			dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND ((Outdr_Index={1} AND Node_Kind='Outdoor') OR Node_Kind='Network')", gi_VRF_Index, pi_OutdoorIndex);
		  	if (dvSA_Node.Count == 0) return IsLastOutdoorRet;
		  	int pi_SA_Node = System.Convert.ToInt32(dvSA_Node[0]["SA_Seqno"]);
		  	dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1} AND CnectOrder=0", gi_VRF_Index, pi_SA_Node);
			dvSA_Node.Sort = "SA_Seqno";
		  	IsLastOutdoorRet = dvSA_Node.Count > 0 ? true : false;

			foreach (DataRowView x in dvSA_Node) {
		  		// 最下位の室外機を探します。
		  		if (x["Node_Kind"].ToString() == "Outdoor" || // 同じ系統の室外機
		  		    x["Node_Kind"].ToString() == "Network") {  // 通信機
		  			IsLastOutdoorRet = false;
		  			break;

		  		}
			}
			return IsLastOutdoorRet;

		  }

		/// <summary>
		/// Collects the connected nodes just before (top) and just after (bottom) this outdoor's
		/// node, or the named node when ps_Node_Uname is not "Outdoor", and lays them out. It
		/// returns false when there is no amplifier and no connected node. With bDraw false nothing
		/// is laid out, and it returns true only if bottom nodes exist. Otherwise it draws and
		/// returns true.
		/// </summary>
		private bool draw_TopControllers(int pi_OutdoorIndex, int pi_OutdoorNos, int pi_FileNo, bool bDraw, string ps_Node_Uname = "Outdoor")
		  {
		  	DataRow dr;

		  	// The new row is built from the node table's schema only. It carries the signal
		  	// amplifier's data and names into draw_AddController.
		  	dr = dTbl_D_SA_Node.NewRow();
		  	// The result is used as a count of signal amplifiers: it is compared with zero and
		  	// added to the node counts.
		  	var iSignalAmp = getSignalAmp(pi_OutdoorIndex, dr, true);

		  	// 上位の接続機器
			var dicTopController = new SortedDictionary<int, DataRowView>();
		  	// 下位の接続機器
			var dicBottomController = new SortedDictionary<int, DataRowView>();
		  	var dvSA_Node = new DataView(dTbl_D_SA_Node);
			var dvSA_Node2 = new DataView(dTbl_D_SA_Node);

			if (ps_Node_Uname == "Outdoor")
		  	{
				dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index={1} AND Node_Kind='Outdoor'", gi_VRF_Index, pi_OutdoorIndex);
			}
		  	else
		  	{
				// In named mode the node is matched by Node_Uname among rows whose Outdr_Index is
				// 0.
				dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND Outdr_Index=0 AND Node_Uname={1}", gi_VRF_Index, Utils.StringAdd(ps_Node_Uname));
			}

			int iVrfIndex, iSA_index, iSA_Segment, iSA_Divide;
			int iCount, iNodeX, iNodeY, iNodeX2, iNodeY2;
		  	if (dvSA_Node.Count > 0) {

		  		iVrfIndex = System.Convert.ToInt32(dvSA_Node[0]["VRF_Index"]);
				iSA_index = System.Convert.ToInt32(dvSA_Node[0]["SA_Seqno"]);
		  		iSA_Segment = System.Convert.ToInt32(dvSA_Node[0]["SA_Segment"]);
		  		iSA_Divide = System.Convert.ToInt32(dvSA_Node[0]["SA_Divide"]);

		  		if (ps_Node_Uname == "Outdoor") {
		  			// For an outdoor node the amplifier is looked up again, with the last argument
		  			// depending on whether SA_Divide is 0.
		  			iSignalAmp = getSignalAmp(pi_OutdoorIndex, dr, iSA_Divide == 0);
		  		}

		  		// 上半分を判定
		  		dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno<{1} AND CnectOrder=0", iVrfIndex, iSA_index);
		  		// Scans backward from the nearest earlier node. It stops at a Network node or at a
		  		// node of another outdoor, and skips over rows of this same outdoor.
		  		dvSA_Node.Sort = "VRF_Index, SA_Seqno DESC";
		  		for (int i = 0; i <= dvSA_Node.Count - 1; i++)
		  		{
					if (dvSA_Node[i]["Node_Kind"].ToString() == "Network") break; // 当該室外機データの上に通信機データがあり、かつ
					// In serial mode the scan also stops once the node at the matching earlier
					// sequence number has an Outdr_Type above 0.
					if (gb_Serial && iSA_index > 0)
		  			{
						dvSA_Node2.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno={1}", iVrfIndex, iSA_index - i - 1);
		  				if (System.Convert.ToInt32(dvSA_Node2[0]["Outdr_Type"]) > 0) break; // 当該室外機データが第一系統でない場合、これ以上の室内機はとらない
					}
					if (System.Convert.ToInt32(dvSA_Node[i]["Outdr_Index"]) == 0) { // 室内機
		  				// The dictionaries are keyed by SA_Seqno, so a node can be added only once
		  				// per scan.
		  				dicTopController.Add(System.Convert.ToInt32(dvSA_Node[i]["SA_Seqno"]), dvSA_Node[i]);
						continue;
					}
					if (pi_OutdoorIndex != System.Convert.ToInt32(dvSA_Node[i]["Outdr_Index"])) {
		  				break;

					}
				}

				// 下半分を判定
		  		dvSA_Node.RowFilter = string.Format("VRF_Index={0} AND SA_Seqno>{1} AND CnectOrder=0", iVrfIndex, iSA_index);
		  		// Scans forward. Meeting a Network node or another outdoor's node empties the
		  		// bottom set, so bottom nodes are kept only when the scan runs out with no such
		  		// node after them.
		  		dvSA_Node.Sort = "VRF_Index, SA_Seqno";
		  		for (int i = 0; i <= dvSA_Node.Count - 1; i++)
		  		{
					if (dvSA_Node[i]["Node_Kind"].ToString() == "Network") { // 当該室外機データの下に通信機があったら
		  				dicBottomController.Clear(); // 下半分はクリアする。下半分に入れてしまうと何故か２系統目で内外機線が描かれないまま、内機アドレスが書かれる
		  				break;

					}
					if (System.Convert.ToInt32(dvSA_Node[i]["Outdr_Index"]) == 0) { // 室内機
		  				// In serial mode, bottom indoor nodes are collected only for named nodes
		  				// and never for an outdoor node.
		  				if (gb_Serial) {
		  					// 次系統判定はしない
		  					if (ps_Node_Uname != "Outdoor") dicBottomController.Add(System.Convert.ToInt32(dvSA_Node[i]["SA_Seqno"]), dvSA_Node[i]);
                        } else {
		  					dicBottomController.Add(System.Convert.ToInt32(dvSA_Node[i]["SA_Seqno"]), dvSA_Node[i]);
						}
		  			} else // 室外機
		  				if (pi_OutdoorIndex != System.Convert.ToInt32(dvSA_Node[i]["Outdr_Index"])) {
		  					dicBottomController.Clear();
							break;

						}

		  		}
		  	}

		  	if (iSignalAmp == 0 && dicTopController.Count == 0 && dicBottomController.Count == 0)
		  	{
		  		if (bDraw) {
		  			// Sheet numbers 51 and 53 still get the automatic address line, drawn with
		  			// zero top and bottom counts.
		  			if (pi_FileNo == 51 || pi_FileNo == 53) {
		  				gb_PrevOutdoor = false;
		  				drawAutoAdressLine(1, dicTopController.Count, dicBottomController.Count, ps_Node_Uname);
		  			}
		  		}
		  		return false;
		  	}

		  	if (!bDraw) {
				if (dicBottomController.Count != 0) {
					return true;
				}
	  			return false;
	  		}

		  	// 高さのオフセット値を初期化します
		  	gi_RB_OffsetY = gi_Indr_OffsetY = 0;

		  	// 信号アンプがあったら
		  	if (iSignalAmp > 0)
		  	{
		  		// データベースから信号アンプ名を取得し
		  		DataView dvSA_Info = new DataView(wd_SA_Info);
		  		if (dvSA_Info.Count > 0){
		  			// The amplifier's names come from the first SA info row. With no rows, the
		  			// names in the new row stay unset.
		  			dr["Node_Name_F"] = dvSA_Info[0]["CtrName_F"].ToString();
		  			dr["Node_Name_G"] = dvSA_Info[0]["CtrName_G"].ToString();
		  		}
		  	}

		  	// 上位の接続機器を追加します
		  	dicTopController.OrderByDescending(x => x.Key);
		  	int i2, i3, iMax;
		  	int iLength;
		  	int iTopRows, iBtmRows;
		  	i2 = 0;
		  	iTopRows = 0;
		  	iBtmRows = 0;
		  	iNodeX = 0;
		  	iNodeY = 0;
		  	iNodeX2 = 0;
		  	iNodeY2 = 0;
		  	iMax = 200;
		  	// If the units, amplifier and all nodes together number fewer than 6, everything fits
		  	// in one header row after the unit columns. For example, 1 unit, 2 top nodes, 1
		  	// amplifier and 1 bottom node put the top nodes in columns 1 and 2, the amplifier in
		  	// column 3 and the bottom node in column 4.
		  	if (pi_OutdoorNos + iSignalAmp + dicTopController.Count + dicBottomController.Count < 6)
		  	{
		  	
		  		// 接続機はひとつの高さに収められる
		  		
					i3 = 0;
		  		// Top nodes are placed nearest-first, in descending SA_Seqno order, one column
		  		// each after the unit columns.
		  		foreach (KeyValuePair<int, DataRowView> kvp in dicTopController.OrderByDescending(c => c.Key))
		  		{
		  			if (ps_Node_Uname == "Outdoor")
		  			{
		  				iNodeX = gi_OutDrBiasX + (pi_OutdoorNos + i3) * gi_IndrBitwn_X - 20;
		  				iNodeY = gi_SA_BiasY + gi_SpltHeight1 + 20;
		  				iNodeY2 = gi_OutDrBiasY + gi_OutdrHeight;
		  			}
		  			else
		  			{
		  				iNodeX = gi_NC_BiasX + (pi_OutdoorNos + i3) * gi_IndrBitwn_X + 20;
		  				iNodeY = gi_Draw_PosY_Max + gi_NC_BiasY;
		  				iNodeY2 = gi_NC_BiasY + gi_NC_Height;
		  			}

		  			bool bFirst = iSignalAmp == 0 ? true : false;
		  			draw_AddController(kvp.Value.Row, pi_OutdoorNos, iNodeX, iNodeY, iNodeX, iNodeY2, i3, dicTopController.Count, pi_FileNo, true, bFirst, ps_Node_Uname);

		  			i3++;
		  		}

		  		if (iSignalAmp > 0)
		  		{
		  			if (ps_Node_Uname == "Outdoor")
		  			{
		  				// The amplifier takes the column right after the top nodes. i3 is not
		  				// advanced here, which is why the bottom nodes add iSignalAmp to their
		  				// column.
		  				iNodeX = gi_OutDrBiasX + (pi_OutdoorNos + dicTopController.Count) * gi_IndrBitwn_X - 20;
		  				iNodeY = gi_SA_BiasY + gi_SpltHeight1 + 20;
		  				iNodeY2 = gi_OutDrBiasY + gi_OutdrHeight;
		  			}
		  			else
		  			{
		  				iNodeX = gi_NC_BiasX + (pi_OutdoorNos + dicTopController.Count) * gi_IndrBitwn_X + 20;
		  				iNodeY = gi_Draw_PosY_Max + gi_NC_BiasY;
		  				iNodeY2 = gi_NC_BiasY + gi_NC_Height;
		  			}
		  			draw_AddController(dr, pi_OutdoorNos, iNodeX, iNodeY, iNodeX, iNodeY2, dicTopController.Count, dicTopController.Count + iSignalAmp, pi_FileNo, true, true, ps_Node_Uname);
		  		}

		  		iCount = iSignalAmp + dicTopController.Count;
		  		if (iCount == 0)
		  		{
		  			draw_OutdoorFromLine(pi_OutdoorNos, pi_FileNo, ps_Node_Uname);
		  		}

		  		{
		  			i2 = 0;
		  			// 下位の接続機器を追加します
		  			iLength = iCount == 0 ? 0 : 20;
		  			foreach (var kvp in dicBottomController)
		  			{
              if (ps_Node_Uname == "Outdoor") {
                iNodeX = gi_OutDrBiasX + (pi_OutdoorNos + iSignalAmp + i3) * gi_IndrBitwn_X - iLength;
                iNodeY = gi_SA_BiasY + gi_SpltHeight1 + 20;
                iNodeY2 = gi_OutDrBiasY + gi_OutdrHeight;
              }
              else {
                iNodeX = gi_NC_BiasX + (pi_OutdoorNos + iSignalAmp + i3) * gi_IndrBitwn_X + 20;
                iNodeY = gi_Draw_PosY_Max + gi_NC_BiasY;
                iNodeY2 = gi_NC_BiasY + gi_NC_Height;
              }
              draw_AddController(kvp.Value.Row, pi_OutdoorNos, iNodeX, iNodeY, iNodeX, iNodeY2, i2, dicBottomController.Count + dicTopController.Count + iSignalAmp, pi_FileNo, false, true, ps_Node_Uname);
		  			  i3++;
		  				i2++;
		  			}
		  		}

		  		// ControllerDotLineはiCount>0の時のみ書こうと思ったがiSignalAmp=1の時はiCount=1になりそうだから線は描かれそう
		  	}
		  	else
		  	{

		  		bool bFirst = false;
		  		// 室外機又は通信機器の下に信号ｱﾝﾌﾟを付加したら他の室内機が6台目の場合、
		  		// 他の室内機を折り返さなければならない。
		  		if (pi_OutdoorNos + iSignalAmp + dicTopController.Count < 5)
		  		{
		  			i3 = 0;
		  		  foreach (KeyValuePair<int, DataRowView> kvp in dicTopController.OrderByDescending(c => c.Key)) // iNo * iNodeWidth + 150
		  			{
		  		  	if (ps_Node_Uname == "Outdoor")
		  				{
		  					iNodeX = gi_OutDrBiasX + (pi_OutdoorNos + i3) * gi_IndrBitwn_X - 20;
		  					iNodeY = gi_SA_BiasY + gi_SpltHeight1 + 20;
		  					iNodeY2 = gi_OutDrBiasY + gi_OutdrHeight;
		  				}
		  				else
		  				{
		  					iNodeX = gi_NC_BiasX + (pi_OutdoorNos + i3) * gi_IndrBitwn_X + 20;
		  					iNodeY = gi_Draw_PosY_Max + gi_NC_BiasY;
		  					iNodeY2 = gi_NC_BiasY + gi_NC_Height;
		  				}
		  				bFirst = iSignalAmp == 0 ? true : false;
		  				draw_AddController(kvp.Value.Row, pi_OutdoorNos, iNodeX, iNodeY, iNodeX, iNodeY2, i3, dicTopController.Count, pi_FileNo, true, bFirst, ps_Node_Uname);
		  				i3++;
		  			}

		  			if (iSignalAmp > 0)
		  			{
		  				if (ps_Node_Uname == "Outdoor")
		  				{
		  					iNodeX = gi_OutDrBiasX + (pi_OutdoorNos + dicTopController.Count) * gi_IndrBitwn_X - 20;
		  					iNodeY = gi_SA_BiasY + gi_SpltHeight1 + 20;
		  					iNodeY2 = gi_OutDrBiasY + gi_OutdrHeight;
		  				}
		  				else
		  				{
		  					iNodeX = gi_NC_BiasX + (pi_OutdoorNos + dicTopController.Count) * gi_IndrBitwn_X + 20;
		  					iNodeY = gi_Draw_PosY_Max + gi_NC_BiasY;
		  					iNodeY2 = gi_NC_BiasY + gi_NC_Height;
		  				}
		  				draw_AddController(dr, pi_OutdoorNos, iNodeX, iNodeY, iNodeX, iNodeY2, dicTopController.Count, dicTopController.Count + iSignalAmp, pi_FileNo, true, true, ps_Node_Uname);
		  			}

		  			iCount = iSignalAmp + dicTopController.Count;
		  			if (iCount == 0)
		  			{
		  				draw_OutdoorFromLine(pi_OutdoorNos, pi_FileNo, ps_Node_Uname);
		  			}

		  			{
		  				i2 = 0;
		  				foreach (var kvp in dicBottomController)
		  				{
		  					if (ps_Node_Uname == "Outdoor")
		  					{
		  						// Grid position: the column is i2 modulo gi_IndrDrawMax and the
		  						// row is i2 divided by it. With a maximum of 5, the seventh node
		  						// (i2 = 6) goes to column 1 of row 1.
		  						iNodeX = gi_OutDrBiasX + (i2 % gi_IndrDrawMax) * gi_IndrBitwn_X + gi_Indr_SpltWidth1;
		  						iNodeY = gi_RB_BiasY + (i2 / gi_IndrDrawMax) * gi_IndrBitwn_Y + gi_SpltHeight1;
		  						iNodeX2 = 0;
		  						iNodeY2 = iNodeY + gi_SpltHeight1 * 3;
		  					}
		  					else
		  					{
		  						iNodeX = gi_NC_BiasX + (i2 % gi_IndrDrawMax) * gi_IndrBitwn_X + 20;
		  						iNodeY = gi_Indr_BiasY + gi_IndrBitwn_Y + (i2 / gi_IndrDrawMax) * iMax;
		  						iNodeX2 = 0;
		  						iNodeY2 = iNodeY + gi_SpltHeight1 * 3;
		  					}
		  					draw_AddController(kvp.Value.Row, pi_OutdoorNos + iCount, iNodeX, iNodeY, iNodeX2, iNodeY2, i2, dicBottomController.Count, pi_FileNo, false, true, ps_Node_Uname);
		  					i3++;
		  					i2++;
		  				}
		  			}
		  			// The dotted line starts one column later when a top node or amplifier
		  			// occupies the header.
		  			int iDotStart = iCount == 0 ? 0 : 1;
		  			iCount = iSignalAmp + dicTopController.Count + dicBottomController.Count;
		  			// Row count is rounded up. For example, 7 nodes with a maximum of 5 per row
		  			// give 2 rows.
		  			iTopRows = iCount / gi_IndrDrawMax;
		  			iTopRows = iCount % gi_IndrDrawMax ==
		  			                                 0 ? iTopRows : iTopRows + 1;
		  			draw_ControllerDotLine(pi_OutdoorNos + iDotStart, 0, iTopRows, ps_Node_Uname);
		  		}
		  		else
		  		{
		  			// 信号ｱﾝﾌﾟを付加したら、他の室内機は４台だが、５台目は折り返さなくても良い
		  			i3 = 0;
                // The header is full, so the top nodes and then the amplifier are also placed in
                // the grid, starting from row 0.
                foreach (KeyValuePair<int, DataRowView> kvp in dicTopController.OrderByDescending(c => c.Key)) // iNo * iNodeWidth + 150
                  {
		  				if (ps_Node_Uname == "Outdoor")
		  				{
		  					iNodeX = gi_OutDrBiasX + (i3 % gi_IndrDrawMax) * gi_IndrBitwn_X + gi_Indr_SpltWidth1;
		  					iNodeY = gi_RB_BiasY + (i3 / gi_IndrDrawMax) * gi_IndrBitwn_Y + gi_SpltHeight1;
		  				}
		  				else
		  				{
		  					iNodeX = gi_NC_BiasX + (i3 % gi_IndrDrawMax) * gi_IndrBitwn_X + 20;
		  					iNodeY = gi_Indr_BiasY + gi_IndrBitwn_Y + (i3 / gi_IndrDrawMax) * iMax;
		  				}
		  				bFirst = iSignalAmp == 0 ? true : false;
		  				draw_AddController(kvp.Value.Row, pi_OutdoorNos, iNodeX, iNodeY, 0, iNodeY + gi_SpltHeight1 * 3, i3, dicTopController.Count, pi_FileNo, true, bFirst, ps_Node_Uname);
		  				i3++;
		  			}

		  			if (iSignalAmp > 0)
		  			{
		  				if (ps_Node_Uname == "Outdoor")
		  				{
		  					iNodeX = gi_OutDrBiasX + (dicTopController.Count % gi_IndrDrawMax) * gi_IndrBitwn_X + gi_Indr_SpltWidth1;
		  					iNodeY = gi_RB_BiasY + (dicTopController.Count / gi_IndrDrawMax) * gi_IndrBitwn_Y + gi_SpltHeight1;
		  				}
		  				else
		  				{
		  					iNodeX = gi_NC_BiasX + (dicTopController.Count % gi_IndrDrawMax) * gi_IndrBitwn_X + 20;
		  					iNodeY = gi_Indr_BiasY + gi_IndrBitwn_Y + (dicTopController.Count / gi_IndrDrawMax) * iMax;
		  				}
		  				draw_AddController(dr, pi_OutdoorNos, iNodeX, iNodeY, 0, iNodeY + gi_SpltHeight1 * 3, dicTopController.Count, dicTopController.Count + iSignalAmp, pi_FileNo, true, true, ps_Node_Uname);
		  			}

		  			iCount = iSignalAmp + dicTopController.Count;
		  			iTopRows = iCount / gi_IndrDrawMax;
		  			iTopRows = iCount % gi_IndrDrawMax ==
		  			                                 0 ? iTopRows : iTopRows + 1;
		  			draw_ControllerDotLine(pi_OutdoorNos, 0, iTopRows, ps_Node_Uname);

		  			// Bottom nodes restart at column 0 on the row after the top rows, and iNodeX2
		  			// passes that row's starting Y offset to the dotted line.
		  			i3 = 0;
		  			{
		  				iNodeX2 = 0;
		  				foreach (var kvp in dicBottomController)
		  				{
		  					if (ps_Node_Uname == "Outdoor")
		  					{
		  						iNodeX = gi_OutDrBiasX + (i3 % gi_IndrDrawMax) * gi_IndrBitwn_X + gi_Indr_SpltWidth1;
		  						iNodeY = gi_RB_BiasY + ((i3 / gi_IndrDrawMax) + iTopRows) * gi_IndrBitwn_Y + gi_SpltHeight1;
		  						iNodeX2 = iTopRows * gi_IndrBitwn_Y;
		  					}
		  					else
		  					{
		  						iNodeX = gi_NC_BiasX + (i3 % gi_IndrDrawMax) * gi_IndrBitwn_X + 20;
		  						iNodeY = gi_Indr_BiasY + gi_IndrBitwn_Y + ((i3 / gi_IndrDrawMax) + iTopRows) * iMax;
		  						iNodeX2 = iTopRows * iMax;
					}
		  					draw_AddController(kvp.Value.Row, pi_OutdoorNos + 1, iNodeX, iNodeY, 0, iNodeY + gi_SpltHeight1 * 3, i3, dicBottomController.Count, pi_FileNo, false, true, ps_Node_Uname);
		  					i3++;
		  				}

		  				if (dicBottomController.Count > 0)
		  				{
		  					iCount = dicBottomController.Count;
		  					// For example, 6 bottom nodes with a maximum of 5 per row take 2 rows.
		  					iBtmRows = iCount / gi_IndrDrawMax;
		  					iBtmRows = iCount % gi_IndrDrawMax ==
		  					                                   0 ? iBtmRows : iBtmRows + 1;
		  					draw_ControllerDotLine(pi_OutdoorNos + 1, iNodeX2, iBtmRows, ps_Node_Uname);
		  				}

		  			}
		  		}

		  		// 暖房フラグの場合は、スポット室内機アドレス１の上にＬ１が付きます。
		  		if (gi_HrFlag == 0)
		  		{
		  			// The RB rows are pushed down by all grid rows used. When the flag is set, the
		  			// indoor rows are pushed down too. In the branch where only the bottom nodes
		  			// wrap, iBtmRows stays 0.
		  			gi_RB_OffsetY = gi_IndrBitwn_Y * (iTopRows + iBtmRows);
		  		}
		  		else
		  		{
		  			gi_RB_OffsetY = gi_IndrBitwn_Y * (iTopRows + iBtmRows);
		  			gi_Indr_OffsetY = gi_IndrBitwn_Y * (iTopRows + iBtmRows); // 室内機の方も押し下げます
		  		}
		  	}

		  	if (pi_FileNo == 51 || pi_FileNo == 53) {
		  		drawAutoAdressLine(1, dicTopController.Count, dicBottomController.Count, ps_Node_Uname);
		  	}

		  	return true;

		  }

		//////#EndRegion
	}
}

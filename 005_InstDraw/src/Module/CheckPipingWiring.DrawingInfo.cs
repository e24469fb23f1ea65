/*
 * Helpers for the piping and wiring check, working over drawing rows held in DataTables. They walk
 * depth-first from a start row along connected piping to find an indoor unit judged at ceiling
 * height, write one check result row, recolour the drawing after a check and copy error rows onto
 * Layer 9. Other helpers turn rows into kinds, connected items and message text. They share
 * Machine.itemList, Utils._dt_D_DrawItem, errorItemList, errorConnectList, Check and
 * table_D_DrawCheckItem. ChangeDrawingInfo points Machine.itemList at the drawing table before the
 * connector lookups read it, and it edits rows, removes Layer 9 rows and sorts errorConnectList in
 * place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inst_Draw.Module
{
	/// <summary>
	/// 配管配線チェッククラス
	/// </summary>
	public partial class CheckPipingWiring
	{
		/// <summary>
		/// 天井カセット室内機以降のリレーユニット(KRZ-64M)チェック
		/// </summary>
		/// <param name="startItem"></param>
		/// <param name="item"></param>
		/// <param name="checkedItemList">チェック済の図形</param>
		/// <returns>true:配線の高さが1500mm以下</returns>
		private bool JudgeRelayUnit_AtCeiling(DataRow startItem, DataRow item = null, List<DataRow> checkedItemList = null)
		{
			// The first call passes only startItem, so the walk begins at startItem itself.
			// Recursive calls pass the next row and the same checkedItemList, which is the one
			// visited set for the whole search and keeps the walk from looping back through rows
			// it has passed. The search returns true at the first qualifying indoor unit and false
			// once every reachable row is used up.
			if (item == null) { item = startItem; }
			if (checkedItemList == null) { checkedItemList = new List<DataRow>(); }
			checkedItemList.Add(item);

			//天井カセット室内機チェック
			if (GetKind(item) == enum_Draw_Kind.Indoor)
			{
				// FloorIndex is compared with the starting row, not the previous step, so a unit
				// reached by way of other floors still counts. An indoor unit with a smaller
				// FloorIndex never qualifies, but the walk still continues through it.
				if (Convert.ToInt32(item["FloorIndex"]) > Convert.ToInt32(startItem["FloorIndex"])) { return true; }		//下階へ施工
				if (Convert.ToInt32(item["FloorIndex"]) == Convert.ToInt32(startItem["FloorIndex"]))
				{
					// On the same floor JudgeIndoor_AtCeiling decides; if it returns false the
					// walk does not stop and goes on past this unit.
					if (JudgeIndoor_AtCeiling(item)) { return true; }	//1500mm以下
				}
			}
			//所属系統の接続図形から、系統が続く配管を取得（戻っている含）
			List<DataRow> returnItemList = GetItem_Next(item, target.ItemTo, (row) =>
			{
				// The next steps come from GetItem_Next in the ItemTo direction with this filter
				// on Kind Piping.
				return GetKind(row) == enum_Draw_Kind.Piping;
			});
			//他の階への接続が含まれている場合は、他の階への接続図形を全て対象とする
			if (returnItemList.Any(row => GetKind(row) == enum_Draw_Kind.OtherFloor))
			{
				// One OtherFloor row in the result pulls in every OtherFloor row of
				// Machine.itemList on all floors, so the walk can jump to any floor's connection
				// point. The removal of checked rows below keeps visited ones out.
				returnItemList.AddRange(Machine.itemList.AsEnumerable().Where(row => GetKind(row) == enum_Draw_Kind.OtherFloor).Distinct().ToList());
			}
			//上流に戻っていたら対象から外す
			returnItemList.RemoveAll(row => checkedItemList.Any(r => r == row));

			// Example: start at an indoor unit on floor 1 that JudgeIndoor_AtCeiling rejects,
			// whose piping leads to an indoor unit on floor 2. The call for the pipe recurses to
			// the floor 2 unit, which returns true, and that true is passed straight back up.
			foreach (DataRow targetItem in returnItemList)
			{
				if (JudgeRelayUnit_AtCeiling(startItem, targetItem, checkedItemList)) { return true; }	//1500mm以下
			}
			return false;
		}

		/// <summary>
		/// 系統の始端・終端扱いとなる主な図形
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private static bool IsMainUnit(DataRow item)
		{
			// Sixteen kinds return true. Every other kind returns false, including a null row,
			// which GetKind maps to None.
			switch (GetKind(item))
			{
				case enum_Draw_Kind.Outdoor:
				case enum_Draw_Kind.Indoor:
				case enum_Draw_Kind.AirHandUnit:
				case enum_Draw_Kind.RBunit:
				case enum_Draw_Kind.JunctionBox:
				case enum_Draw_Kind.Separation:
				case enum_Draw_Kind.Separation2P:
				case enum_Draw_Kind.Separation3P:
				case enum_Draw_Kind.ML_Unit:
				case enum_Draw_Kind.FM_BBox:
				case enum_Draw_Kind.Controller:
				case enum_Draw_Kind.Convertor:
				case enum_Draw_Kind.NW_Convertor:
				case enum_Draw_Kind.Header2P:
				case enum_Draw_Kind.Header3P:
				case enum_Draw_Kind.PSK:
					return true;
				default:
					return false;
			}
		}

		#region DataRow Add, Change Value

		/// <summary>
		/// D_DrawCheckItemへの行追加
		/// </summary>
		private void AddRow_D_DrawCheckItem(double calculated, status result, double limit = -1)
		{
			// Appends one result row for the check currently described by Check, tagged with
			// Machine's VRF index and series. The caller supplies the measured value and the
			// status and may override the limit.
			DataRow dRow_D_DrawCheckItem = table_D_DrawCheckItem.NewRow();
			dRow_D_DrawCheckItem["VRF_Index"] = Machine.VRF_Index;
			dRow_D_DrawCheckItem["Series"] = Machine.series;
			// For category 2, Outdr_Index keeps the outdoor index only for kind 1, no 1, and every
			// other category-2 check gets 0. All other categories always get Machine.outdoorIndex.
			if (Check.category == 2)
			{
				if (Check.kind == 1 && Check.no == 1)
				{
					dRow_D_DrawCheckItem["Outdr_Index"] = Machine.outdoorIndex;
				}
				else
				{
					dRow_D_DrawCheckItem["Outdr_Index"] = 0;
				}
			}
			else
			{
				dRow_D_DrawCheckItem["Outdr_Index"] = Machine.outdoorIndex;
			}
			dRow_D_DrawCheckItem["CheckCategory"] = Check.category;
			dRow_D_DrawCheckItem["CheckKind"] = Check.kind;
			dRow_D_DrawCheckItem["CheckNo"] = Check.no;
			// -1 means "no override", so passing exactly -1 as a real limit falls back to
			// Check.limit.
			if (limit != -1)
			{
				dRow_D_DrawCheckItem["Limit"] = limit;
			}
			else
			{
				dRow_D_DrawCheckItem["Limit"] = Check.limit;
			}
			// The number of decimals depends on the check kind: kind 1 rounds to 0, kind 4 to 2
			// and all others to 1. For example 12.3456 is stored as 12 for kind 1, 12.35 for kind
			// 4 and 12.3 otherwise.
			dRow_D_DrawCheckItem["Calculated"] = Math.Round(calculated, (Check.kind == 1 ? 0 : Check.kind == 4 ? 2 : 1));
			dRow_D_DrawCheckItem["Status"] = (int)result;
			// When gi_Temperature is 1, the exact substring "-5°C" in the remark becomes the equal
			// "23°F". Remarks without that substring pass through unchanged.
			if (Common.gi_Temperature == 1)
			{
				dRow_D_DrawCheckItem["CheckItem"] = Check.remarks.Replace("-5°C", "23°F");
			}
			else
			{
				dRow_D_DrawCheckItem["CheckItem"] = Check.remarks;
			}
			table_D_DrawCheckItem.Rows.Add(dRow_D_DrawCheckItem);
		}

		#endregion

		#region わりぃんBQ 図面情報反映系

		/// <summary>
		/// 図面情報への反映（わりぃんBQ専用）
		/// </summary>
		private void ChangeDrawingInfo()
		{
			//---------------------------------
			// 配管・配線色属性の付与
			//---------------------------------
			Common.Remove_RowErrorItem();
			// Machine.itemList must be set first, because GetKind_Connecting, used in the
			// connector recolouring below, searches it. The method then runs four passes in this
			// order: base colours, error recolouring with Layer 9 copies, DrawStatus updates from
			// errorConnectList, and appending errorConnectList rows to Layer 9.
			Machine.itemList = Utils._dt_D_DrawItem;

			foreach (DataRow dRow_D_DrawItem in Utils._dt_D_DrawItem.Rows)
			{
				//配管
				if (GetKind(dRow_D_DrawItem) == enum_Draw_Kind.Piping)
				{
					// Piping gets the future colour, width and style when checkPipingConnectFuture
					// finds a linked row with HrFlag 1; otherwise it gets the normal set from
					// Common.
					bool future = checkPipingConnectFuture(dRow_D_DrawItem);
					dRow_D_DrawItem["LineColorIdx"] = future ? Common.gi_PipingFuture_Color : Common.gi_Piping_Color;
					dRow_D_DrawItem["LineWidthIdx"] = future ? Common.gi_PipingFuture_Width : Common.gi_Piping_Width;
					dRow_D_DrawItem["LineStyleIdx"] = future ? Common.gi_PipingFuture_Style : Common.gi_Piping_Style;
					continue;
				}

				//配線
				if (GetKind(dRow_D_DrawItem) == enum_Draw_Kind.Wiring)
				{
					// UnitInfo1 picks the wire type. Only value 1 uses the future check. The other
					// listed values get a fixed colour index and keep their width and style, and
					// an unlisted value leaves the line attributes untouched.
					switch (Convert.ToInt32(dRow_D_DrawItem["UnitInfo1"]))
					{
						case 1: // 通信線
							bool future = checkPipingConnectFuture(dRow_D_DrawItem);
							dRow_D_DrawItem["LineColorIdx"] = future ? Common.gi_TransmissionFuture_Color : Common.gi_Transmission_Color;
							dRow_D_DrawItem["LineWidthIdx"] = future ? Common.gi_TransmissionFuture_Width : Common.gi_Transmission_Width;
							dRow_D_DrawItem["LineStyleIdx"] = future ? Common.gi_TransmissionFuture_Style : Common.gi_Transmission_Style;
							break;
						case 2: // 電源線
							dRow_D_DrawItem["LineColorIdx"] = 23;
							break;
						case 3: // 接地線
							dRow_D_DrawItem["LineColorIdx"] = 24;
							break;
						case 5: // 200V線
							dRow_D_DrawItem["LineColorIdx"] = 26;
							break;
					}
					continue;
				}

				//付随情報の符号
				if (GetKind(dRow_D_DrawItem) == enum_Draw_Kind.Label)
				{
					// Labels always get this colour index, with no future check.
					dRow_D_DrawItem["LineColorIdx"] = 20;
				}
			}

			//不備部分の図形の色を変える
			foreach (DataRow errorItem in errorItemList)
			{
				// errorItemと同じ階層・部屋・図形番号の図形を取得
				List<DataRow> bItems = new List<DataRow>();     // 戻り値
				// Collects every row whose Layer, FloorIndex, RoomIndex and ItemIndex all equal
				// the error item's. If any of these fields on either row fails Convert.ToInt32,
				// for example a DBNull, the exception is swallowed. That error item is then
				// skipped entirely, including its Layer 9 copy.
				try
				{
					bItems = Utils._dt_D_DrawItem.AsEnumerable().Where(row => Convert.ToInt32(row["Layer"]) == Convert.ToInt32(errorItem["Layer"]) && Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(errorItem["FloorIndex"]) && Convert.ToInt32(row["RoomIndex"]) == Convert.ToInt32(errorItem["RoomIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(errorItem["ItemIndex"])).ToList();
				} catch {
					continue;
				}
				if (bItems.Count > 0)
				{
					// Only the first match is recoloured. Lines and labels are recoloured
					// themselves; any other item passes the colour on to the connectors around it.
					DataRow itemclr = bItems[0];
					//配管・配線・ラベルは色を変える
					if (GetKind(itemclr) == enum_Draw_Kind.Piping || GetKind(itemclr) == enum_Draw_Kind.Wiring)
					{
						itemclr["LineColorIdx"] = 7;
					}
					else if (GetKind(itemclr) == enum_Draw_Kind.Label)
					{
						itemclr["LineColorIdx"] = 7;
					}
					else
					{
						//接続している配管・配線の色を変える
						foreach (DataRow connector in GetItem_Connector(itemclr))
						{
							// Connectors with an ML_Unit at either end are left alone. The rest
							// depend on the item's DrawStatus: a Piping connector is recoloured
							// when it is 4 or 12, a Wiring connector when it is 8 or 12. So 12
							// colours both kinds and any other value colours neither.
							if (GetKind_Connecting(connector, target.ItemFrom) != enum_Draw_Kind.ML_Unit
								&& GetKind_Connecting(connector, target.ItemTo) != enum_Draw_Kind.ML_Unit)
							{
								int draw_state = Convert.ToInt32(itemclr["DrawStatus"]);
								if ((GetKind(connector) == enum_Draw_Kind.Piping && (draw_state == 4 || draw_state == 12)) ||
									(GetKind(connector) == enum_Draw_Kind.Wiring && (draw_state == 8 || draw_state == 12)))
								{
									connector["LineColorIdx"] = 7;
								}
							}
						}
					}

					// 不備図形をLayer=9へ複写する
					if (Utils._dt_D_DrawItem.Select(string.Format(
						"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
						itemclr["Layer"].ToString(), itemclr["FloorIndex"].ToString(), itemclr["ItemIndex"].ToString())).Count() > 0)
					{
						// The existence test uses the matched row's own Layer, but the copy always
						// goes to Layer 9, keyed by the error item's FloorIndex and ItemIndex.
						// Layer 9 rows that already hold that key are removed first, so a repeat
						// replaces the copy instead of stacking duplicates.
						DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format(
							 "Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
							 9,
							 errorItem["FloorIndex"].ToString(), errorItem["ItemIndex"].ToString()));

						if (rows.Length > 0)
						{
							Array.ForEach(rows, row => Utils._dt_D_DrawItem.Rows.Remove(row));
						}

						DataRow dRow_D_DrawItem = Utils._dt_D_DrawItem.NewRow();
						// ItemArray copies every column of the error item, so the Layer 9 row
						// keeps the same ItemIndex and only Layer differs.
						dRow_D_DrawItem.ItemArray = errorItem.ItemArray;
						dRow_D_DrawItem["Layer"] = 9;
						Utils._dt_D_DrawItem.Rows.Add(dRow_D_DrawItem);
					}
				}
			}

			//-------------------------------------------------
			//  配管接続図形の接続状態表示変更
			//-------------------------------------------------
			DataView dv1 = new DataView(Utils._dt_D_DrawItem);

			// dv1 is a live view of the drawing table. Each RowFilter assignment below re-targets
			// it, so a filter must be set right before dv1 is read.
			for (int i = 0; i < errorConnectList.Count; i++)
			{

				DataRow r = errorConnectList[i];
				// Values of sValue2 other than 1 and 2 leave DrawStatus untouched.
				int udpanswer = Convert.ToInt32(r["sValue2"].ToString());
				// 配管結果 1は、full接続
				// 配管結果 2は、片方接続

				if (udpanswer == 1 || udpanswer == 2)
				{
					//Kind=10の場合はDetailのItemIndexを対象とする
					int autoItemIndex = Convert.ToInt32(r["Kind"]) != 10 ? Convert.ToInt32(r["ItemIndex"]) : Convert.ToInt32(r["Detail"]);

					string filterSt = string.Format(
						"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
						Convert.ToInt32(r["Layer"]),
						Convert.ToInt32(r["FloorIndex"]),
						autoItemIndex);

					dv1.RowFilter = filterSt;

					if (dv1.Count > 0)
					{
						// Only the first matching row's status is read; UpdateValSelectRows then
						// gets the same filter string.
						int state = Convert.ToInt32(dv1[0]["DrawStatus"]);

						// full接続は4 , 片方接続は8
						int newState = udpanswer == 1 ? 4 : 8;

						// Worked states: state 0 with result 1 becomes 4. State 4 with result 2
						// differs from 8 and already holds 4, so it becomes 12. State 4 with
						// result 1, or state 12 with any result, writes nothing, so 12 is final.
						if (state != newState && state != 12)
						{
							//既に4か8の時は12にする、それ以外なら片方か全てかにする
							if (state == 4 || state == 8 || state == 12) newState = 12;
							DrawD.UpdateValSelectRows(Utils._dt_D_DrawItem, "DrawStatus", newState, filterSt);
						}
					}
				}

			}
			//-------------------------------------------------

			//設置不可表示
			dv1.RowFilter = string.Format("Layer={0}", 9);
			// Sorting by ItemIndex descending puts the highest existing Layer 9 index first, and
			// new rows are numbered from one past it. For example, existing 3 and 7 give 8, 9 and
			// so on, and an empty layer starts at 1. The filter counts deleted rows and the copies
			// just made in the error pass.
			dv1.Sort = "ItemIndex DESC";
			int iNewItemIndex = dv1.Count == 0 ? 1 : Convert.ToInt32(dv1[0]["ItemIndex"]) + 1;

			// The list ends ordered by UnitInfo1 from the last sort, and that order decides which
			// new ItemIndex each copy gets.
			errorConnectList.Sort((a, b) => Convert.ToInt32(a["FloorIndex"]) - Convert.ToInt32(b["FloorIndex"]));
			errorConnectList.Sort((a, b) => Convert.ToInt32(a["Kind"]) - Convert.ToInt32(b["Kind"]));
			errorConnectList.Sort((a, b) => Convert.ToInt32(a["UnitInfo1"]) - Convert.ToInt32(b["UnitInfo1"]));

			for (int i = 0; i < errorConnectList.Count; i++)
			{
				DataRow r = errorConnectList[i];

				// Each error connection is copied whole onto Layer 9 with a fresh ItemIndex,
				// unlike the error-item copies above, which keep their own.
				DataRow dRow_D_DrawItem = Utils._dt_D_DrawItem.NewRow();
				dRow_D_DrawItem.ItemArray = r.ItemArray;
				dRow_D_DrawItem["Layer"] = 9;
				dRow_D_DrawItem["ItemIndex"] = iNewItemIndex++;
				Utils._dt_D_DrawItem.Rows.Add(dRow_D_DrawItem);

				int kindNum = Convert.ToInt32(r["Kind"]);
				// For Kind 50 or 60, the source row, found by its own Layer, FloorIndex and
				// ItemIndex, is also recoloured to index 7. Other kinds only get the copy.
				if (kindNum == 50 || kindNum == 60)
				{
					//元の図形の色を変える
					string filterSt = string.Format(
						"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
						Convert.ToInt32(r["Layer"]),
						Convert.ToInt32(r["FloorIndex"]),
						Convert.ToInt32(r["ItemIndex"]));

					dv1.RowFilter = filterSt;

					if (dv1.Count > 0)
					{
						DrawD.UpdateValSelectRows(Utils._dt_D_DrawItem, "LineColorIdx", 7, filterSt);
					}
				}
			}
		}

		/// <summary>
		/// 将来配管・配線の確認
		/// </summary>
		/// <param name="dRow_D_DrawItem"></param>
		/// <returns></returns>
		private bool checkPipingConnectFuture(DataRow dRow_D_DrawItem)
		{
			// Returns true when any row linked to this line has HrFlag 1. Lookups stay on the
			// line's own Layer and FloorIndex and skip deleted rows. Any Kind other than 50 or 60
			// returns false without a lookup.
			bool connectFuture = false;
			int kind = Convert.ToInt32(dRow_D_DrawItem["kind"]);
			if (kind == 50)
			{
				// For Kind 50, the From and To ItemIndex values are matched directly against rows
				// of Kind 30 or 40.
				DataRow[] drClose = Utils._dt_D_DrawItem.Select(string.Format(
				"Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND (ItemIndex={4} OR ItemIndex={5}) AND Delete=0",
				dRow_D_DrawItem["Layer"].ToString(),
				dRow_D_DrawItem["FloorIndex"].ToString(),
				30, 40,
				dRow_D_DrawItem["From_ItemIndex"].ToString(),
				dRow_D_DrawItem["To_ItemIndex"].ToString()));

				if (drClose.Length > 0)
				{
					foreach (DataRow drvchip in drClose)
					{
						if (Convert.ToInt32(drvchip["HrFlag"]) == 1)
						{
							connectFuture = true;
							break;
						}
					}
				}
			}
			else if (kind == 60)
			{
				// For Kind 60, the endpoints are first matched against Kind 10 rows. Each such
				// row's Detail then gives the ItemIndex of the Kind 30 or 40 row whose HrFlag is
				// tested, one step of indirection more than for Kind 50.
				DataRow[] drClose = Utils._dt_D_DrawItem.Select(string.Format(
				 "Layer={0} AND FloorIndex={1} AND Kind={2} AND (ItemIndex={3} OR ItemIndex={4}) AND Delete=0",
				 dRow_D_DrawItem["Layer"].ToString(),
				 dRow_D_DrawItem["FloorIndex"].ToString(),
				 10,
				 dRow_D_DrawItem["From_ItemIndex"].ToString(),
				 dRow_D_DrawItem["To_ItemIndex"].ToString()));
				if (drClose.Length > 0)
				{
					foreach (DataRow r in drClose)
					{
						DataRow[] dr_vch = Utils._dt_D_DrawItem.Select(string.Format(
							"Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3}) AND ItemIndex={4} AND Delete=0",
							r["Layer"].ToString(),
							r["FloorIndex"].ToString(),
							30,
							40,
							r["Detail"].ToString()));

						if (dr_vch.Length > 0)
						{
							foreach (DataRow dvch in dr_vch)
							{
								if (Convert.ToInt32(dvch["HrFlag"]) == 1)
								{
									connectFuture = true;
									// This break leaves only the inner loop; the outer loop keeps
									// querying, which cannot change a result that is already true.
									break;
								}
							}
						}
					}

				}
			}

			return connectFuture;
		}

		#endregion

		#region 機能メソッド系

		/// <summary>
		/// 図形情報（図形種類）の変換取得
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private static enum_Draw_Kind GetKind(DataRow item)
		{
			// A null row maps to None. Otherwise the Kind column is cast to the enum without
			// checking that the value is defined.
			return item == null ? enum_Draw_Kind.None : (enum_Draw_Kind)Convert.ToInt32(item["Kind"]);
		}

		/// <summary>
		/// 配管配線の接続先のアイテム情報（図形種類）の変換取得
		/// </summary>
		/// <param name="connector"></param>
		/// <param name="v"></param>
		/// <returns></returns>
		private static enum_Draw_Kind GetKind_Connecting(DataRow connector, target v)
		{
			// The other end is found in Machine.itemList by FloorIndex and ItemIndex alone, with
			// no Layer or Delete filter, and the first match counts. No match gives None.
			List<DataRow> drL;
			if (v == target.ItemFrom)
			{
				drL = Machine.itemList.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["From_FloorIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["From_ItemIndex"])).ToList();
			}
			else
			{
				drL = Machine.itemList.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connector["To_FloorIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connector["To_ItemIndex"])).ToList();
			}

			if (drL.Count > 0) { return GetKind(drL[0]); }

			return enum_Draw_Kind.None;
		}

		/// <summary>
		/// 機器の配管配線接続先情報取得
		/// </summary>
		/// <param name="connecter"></param>
		/// <param name="v"></param>
		/// <returns></returns>
		private static DataRow Get_ConnectingItem(DataRow connecter, target v)
		{
			// Same lookup as GetKind_Connecting, but when nothing matches it returns a new row
			// from Machine.itemList.NewRow() that is not added to the table. So the result is
			// never null, and callers must recognise the blank row themselves.
			List<DataRow> drL;
			if (v == target.ItemFrom)
			{
				drL = Machine.itemList.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connecter["From_FloorIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connecter["From_ItemIndex"])).ToList();
			}
			else
			{
				drL = Machine.itemList.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(connecter["To_FloorIndex"]) && Convert.ToInt32(row["ItemIndex"]) == Convert.ToInt32(connecter["To_ItemIndex"])).ToList();
			}
			DataRow itemR = Machine.itemList.NewRow();      //取得item
			if (drL.Count > 0) { itemR = drL[0]; }
			return itemR;
		}

		/// <summary>
		/// 図面アイテムの情報の取得（マルチ専用）
		/// </summary>
		/// <param name="item">図面アイテム行</param>
		/// <param name="pKindName"></param>
		/// <param name="msgFormat">メッセージ形式で整形するかどうか</param>
		/// <returns></returns>
		private string GetDrawItemInfo(DataRow item, string pKindName = "", bool msgFormat = true)
		{
			// Builds " Outdoor:<Series>-<outdoor name>  Kind:<kind><name>", or only the Outdoor
			// part when msgFormat is false; a null item gives "". The outdoor name always comes
			// from the item's own Series and Outdoor_Index, whatever the branches below resolve.
			if (item == null) { return ""; }

			string name = "";
			string outdrName = GetOutdoorName(item["Series"].ToString(), Convert.ToInt32(item["Outdoor_Index"]));

			enum_Draw_Kind kind = GetKind(item);
			string kindName = kind.ToString();

			if (kind == enum_Draw_Kind.Label ||
				kind == enum_Draw_Kind.ML_Unit)
			{
				//Detail値からIndoor情報を取得する為のitemR
				DataRow itemR = GetItem_FromLabel(item);
				// Labels find their target through GetItem_FromLabel. An ML_Unit prefers the row
				// its Detail points to and keeps the GetItem_FromLabel result only when that
				// lookup finds nothing. Kind and name are then reported for the resolved row, not
				// for the label or unit.
				if (kind == enum_Draw_Kind.ML_Unit) {
					DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format(
						"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
						item["Layer"].ToString(), item["FloorIndex"].ToString(), item["Detail"].ToString()));
					if(rows.Length > 0) {
						itemR = rows[0];
					}
				}

				name = "";
				if (itemR != null)
				{
					if (GetKind(itemR) == enum_Draw_Kind.Outdoor)
					{
						kindName = enum_Draw_Kind.Outdoor.ToString();
						name = "  Name:" + GetOutdoorName(itemR["series"].ToString(), Convert.ToInt32(itemR["Outdoor_Index"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.Indoor)
					{
						kindName = enum_Draw_Kind.Indoor.ToString();
						name = "  Name:" + GetIndoorName(itemR["series"].ToString(), Convert.ToInt32(itemR["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.AirHandUnit)
					{
						// An AirHandUnit is reported under the Indoor kind name and named through
						// GetIndoorName, the same as an indoor unit.
						kindName = enum_Draw_Kind.Indoor.ToString();
						name = "  Name:" + GetIndoorName(itemR["series"].ToString(), Convert.ToInt32(itemR["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.RBunit)
					{
						kindName = enum_Draw_Kind.RBunit.ToString();
						name = "  Name:" + GetRBunitName(itemR["series"].ToString(), Convert.ToInt32(itemR["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					else
					{
						kindName = GetKind(itemR).ToString();
					}
				}
			}
			else if (kind == enum_Draw_Kind.Outdoor)
			{
				name = "  Name:" + GetOutdoorName(item["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()));
			}
			else if (kind == enum_Draw_Kind.Indoor)
			{
				name = "  Name:" + GetIndoorName(item["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
					Convert.ToInt32(item["UnitInfo1"].ToString()));
			}
			else if (kind == enum_Draw_Kind.AirHandUnit)
			{
				name = "  Name:" + GetIndoorName(item["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
					Convert.ToInt32(item["UnitInfo1"].ToString()));
			}
			else if (kind == enum_Draw_Kind.RBunit)
			{
				name = "  Name:" + GetRBunitName(item["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
					Convert.ToInt32(item["UnitInfo1"].ToString()));
			}
			else if (kind == enum_Draw_Kind.Wiring)
			{
				// For wiring, pKindName replaces the Wiring kind name when given. The name is
				// taken from whatever the wire's From end leads to.
				if (pKindName != "")
				{
					kindName = pKindName;
				}
				DataRow[] dr = Utils._dt_D_DrawItem.Select(string.Format(
				"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
				item["Layer"].ToString(),
				item["FloorIndex"].ToString(),
				item["From_ItemIndex"].ToString()));

				if (dr.Length > 0)
				{
					DataRow ritem = dr[0];
					//接続図形取得  label → Outdoor or Indoor 等
					DataRow itemR = GetItem_FromLabel(ritem);
					// When GetItem_FromLabel finds nothing for the From row, its Detail is tried.
					// If that also fails, itemR stays null, GetKind gives None and no name is
					// added.
					if (itemR == null)
					{
						//接続図形取得 Detailから取得
						DataRow[] drachildml = Utils._dt_D_DrawItem.Select(string.Format(
							"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
							Convert.ToInt32(ritem["Layer"]),
							Convert.ToInt32(ritem["FloorIndex"]),
							Convert.ToInt32(ritem["Detail"])));

						if (drachildml.Length > 0)
						{
							itemR = drachildml[0];
						}
					}

					if (GetKind(itemR) == enum_Draw_Kind.Outdoor)
					{
						// Here the outdoor, indoor and RB unit names use the wire's own
						// Outdoor_Index with the connected row's Series. The AirHandUnit branch
						// uses the connected row's Outdoor_Index instead.
						name = "  Name:" + GetOutdoorName(itemR["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.Indoor)
					{
						name = "  Name:" + GetIndoorName(itemR["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.AirHandUnit)
					{
						kindName = enum_Draw_Kind.Indoor.ToString();
						name = "  Name:" + GetIndoorName(itemR["series"].ToString(), Convert.ToInt32(itemR["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					else if (GetKind(itemR) == enum_Draw_Kind.RBunit)
					{
						name = "  Name:" + GetRBunitName(itemR["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
							Convert.ToInt32(itemR["UnitInfo1"].ToString()));
					}
					//信号増幅器を経由して室内機と接続している場合のチェック
					else if (GetKind(itemR) == enum_Draw_Kind.Signal_Amplifire)
					{
						// When the From side is a signal amplifier, the To end's Detail is
						// followed instead, and the row found there is named as an indoor unit.
						DataRow[] dritemR = Utils._dt_D_DrawItem.Select(string.Format(
							"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
							item["Layer"].ToString(),
							item["FloorIndex"].ToString(),
							item["To_ItemIndex"].ToString()));

						if (dritemR.Length > 0)
						{
							DataRow ritemR = dritemR[0];
							DataRow[] drachild = Utils._dt_D_DrawItem.Select(string.Format(
								"Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
								Convert.ToInt32(ritem["Layer"]),
								Convert.ToInt32(ritemR["FloorIndex"]),
								Convert.ToInt32(ritemR["Detail"])));

							if (drachild.Length > 0)
							{
								itemR = drachild[0];
							}

							//室内機の情報を取得    
							name = "  Name:" + GetIndoorName(itemR["series"].ToString(), Convert.ToInt32(item["Outdoor_Index"].ToString()),
								Convert.ToInt32(itemR["UnitInfo1"].ToString()));
						}
					}
				}
			}

			string strMsg = "";
			if (msgFormat)
			{
				strMsg = " Outdoor:" + item["Series"] + "-" + outdrName + "  Kind:" + kindName + name;
			}
			else
			{
				strMsg = " Outdoor:" + item["Series"] + "-" + outdrName;
			}
			return strMsg;
		}

		/// <summary>
		/// valuelistの値を[data1, data2, data3] Count: Sum: Max: Min: の形式にする
		/// </summary>
		/// <param name="valuelist"></param>
		/// <returns></returns>
		private static string GetListValue(List<double> valuelist)
		{
			// Values are written with two decimals. For example, [1.5, 2] gives "[1.50, 2.00]",
			// then a newline and "  Count:2 Sum:3.50 Max:2.00 Min:1.50".
			string ret = "[";
			for (int i = 0; i < valuelist.Count; i++)
			{
				ret += valuelist[i].ToString("F2");
				if (i < valuelist.Count - 1)
				{
					ret += ", ";
				}
			}
			ret += "]\n";
			ret += "  Count:" + valuelist.Count;
			// Sum, Max and Min are added only for a non-empty list, because Max and Min throw on
			// an empty sequence. An empty list gives "[]" and "  Count:0".
			if (valuelist.Count > 0)
			{
				ret += " Sum:" + valuelist.Sum().ToString("F2") + " Max:" + valuelist.Max().ToString("F2") + " Min:" + valuelist.Min().ToString("F2");
			}
			return ret;
		}

		#endregion

	}
}

/*
 * Runs the piping, signal-wiring and power-wiring rule checks for a drawing. Each dispatcher walks
 * the rows of Machine.checkList and switches on each row's CheckMethod code to a check routine.
 * Most piping checks are built from lambdas that choose how lengths or heights are combined, how
 * the result is compared with the limit, and which row kinds count as each end of the run. A
 * routine returns true, false, or null when the code is unhandled or its precondition fails. Each
 * dispatcher counts non-null results and failures, and returns -1 when nothing in the list
 * applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using ClosedXML.Excel;
using GalraTra;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Inst_Draw.Module;

namespace Inst_Draw.Module {
	public partial class CheckPipingWiring {

		/// <summary>
		/// 配管に関するチェック
		/// </summary>
		private int CheckPiping() {
			// total counts failed checks and cnt counts checks that gave a result; weList gathers
			// error rows so errorItemList is extended once, after the loop.
			int total = 0;
			int cnt = 0;
			List<DataRow> weList = new List<DataRow>();

			foreach (DataRow work in Machine.checkList.Rows) {
				bool? ret = null;

				// The shared Machine working collections are replaced for every check row, so each
				// check starts from empty lists.
				Machine.itemListArray = new List<DataRow>[4096];
				Machine.itemListWork = new List<DataRow>();

				int check_method = Convert.ToInt32(work["CheckMethod"]);

				Check.Set(check_method);
				switch (check_method) {
					case 1110:					// 配管の正しい接続チェック
						ret = CheckPiping_ConnectCorrectly();
						break;
					case 1120:				// 配管長さの入力チェック
						ret = CheckPiping_InputAllPipeLength();
						break;
					case 1130:						// 室内機容量チェック
						ret = CheckPiping_Capacity();
						break;

					case 1200:
						// Codes 1200–1203 give only a combiner and a comparison. Example: lengths
						// 10, 15 and 5 with limit 25 give a sum of 30, and 25 >= 30 fails 1200;
						// the same lengths pass 1201, since the maximum is 15. Codes 1202 and 1203
						// turn the limit into a lower bound.
						ret = CheckPiping_Length(list => list.Sum(), (limit, length) => (limit >= length));
						break;
					case 1201:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length));
						break;
					case 1202:
						ret = CheckPiping_Length(list => list.Sum(), (limit, length) => (limit <= length));
						break;
					case 1203:
						ret = CheckPiping_Length(list => list.Min(), (limit, length) => (limit <= length));
						break;

					case 1210:
						// From-rows are outdoor units whose UnitInfo1 is at most 1, and to-rows
						// are indoor units; the longest matching run must not exceed the limit.
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor && Convert.ToInt32(row["UnitInfo1"]) <= 1,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1211:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1212:
						ret = CheckPiping_Length(list => list.Min(), (limit, length) => (limit <= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;

					// 室内⇔分配管(分岐点以外)はみ出し管を除く想定
					case 1220:
						// A third predicate, for outdoor units, is passed here; its role is
						// decided inside CheckPiping_Length.
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Separation2P || GetKind(row) == enum_Draw_Kind.Separation3P,
							row => GetKind(row) == enum_Draw_Kind.Indoor,
							row => GetKind(row) == enum_Draw_Kind.Outdoor);
						break;

					case 1221:
						// The spread between the longest and shortest run is measured. Example:
						// runs of 40 and 25 give 15, which passes when the limit is at least 15.
						// From-rows are limited to Separation2P with ObjectID 4 or Separation3P
						// with ObjectID 2.
						ret = CheckPiping_Length(list => list.Max() - list.Min(), (limit, length) => (limit >= length),
							row => (GetKind(row) == enum_Draw_Kind.Separation2P && Convert.ToInt32(row["ObjectID"]) == 4) || (GetKind(row) == enum_Draw_Kind.Separation3P && Convert.ToInt32(row["ObjectID"]) == 2),
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1230:
						// The three endpoint predicates are null, and the sixth argument instead
						// selects rows whose ItemFrom side connects to an outdoor unit and whose
						// ItemTo side connects to a SeparationOUB.
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length), null, null, null,
							row => GetKind_Connecting(row, target.ItemFrom) == enum_Draw_Kind.Outdoor && GetKind_Connecting(row, target.ItemTo) == enum_Draw_Kind.SeparationOUB);
						break;
					case 1231:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.SeparationOUB && Convert.ToInt32(row["ObjectID"]) == 1);
						break;
					case 1240:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.JunctionBox);
						break;
					case 1250:
						ret = CheckPiping_Length(list => list.Sum(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Separation3P,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1251:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Separation3P,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1252:
						ret = CheckPiping_Length(list => list.Min(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Separation3P,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1260:
						ret = CheckPiping_Length(list => list.Min(), (limit, length) => (limit <= length),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Separation3P);
						break;
					case 1261:
						// Runs only when the drawing has no SeparationOUB unit; otherwise ret
						// stays null and the check is not counted.
						if (CountUnit(enum_Draw_Kind.SeparationOUB) == 0) {
							ret = CheckPiping_Length(list => list.Min(), (limit, length) => (limit <= length),
								row => GetKind(row) == enum_Draw_Kind.Outdoor,
								row => GetKind(row) == enum_Draw_Kind.Separation2P || GetKind(row) == enum_Draw_Kind.Separation3P);
						}
						break;

					case 1270:
						ret = CheckPiping_Length(list => list.Max(), (limit, length) => (limit >= length),
							row => GetKind(row) == enum_Draw_Kind.Separation2P,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1271:
						ret = CheckPiping_Length_BranchDifference();
						break;
					case 1280:
						ret = CheckPiping_Length_DX_Kit(
							row => GetKind(row) == enum_Draw_Kind.DXK_EEV,
							row => GetKind(row) == enum_Draw_Kind.DXK_Indoor);
						break;
					case 1281:
						ret = CheckPiping_Length_DX_Kit(
							row => GetKind(row) == enum_Draw_Kind.DXK_Sep,
							row => GetKind(row) == enum_Draw_Kind.DXK_EEV);
						break;
					case 1282:
						ret = CheckPiping_Length_DX_Kit(
							row => GetKind(row) == enum_Draw_Kind.DXK_EEV,
							row => GetKind(row) == enum_Draw_Kind.DXK_Indoor);
						break;

					case 1300:
						ret = CheckPiping_Height();
						break;
					case 1310:
						// A null height function leaves the height calculation to
						// CheckPiping_Height's own default.
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1311:
						// Takes the highest from-row minus the lowest to-row. Example: outdoor at
						// 10 and indoor units at 2 and 6 give 10 - 2 = 8. Code 1312 reverses the
						// order.
						ret = CheckPiping_Height((list_From, list_To) => list_From.Max() - list_To.Min(),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1312:
						ret = CheckPiping_Height((list_From, list_To) => list_To.Max() - list_From.Min(),
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;
					case 1313:
						// Codes 1313 and 1314 split on Machine.temperature: at exactly -5 only
						// 1313 runs, below -5 only 1314 runs, and the other yields null.
						if (Machine.temperature >= -5) {
							ret = CheckPiping_Height((list_From, list_To) => list_To.Max() - list_From.Min(),
								row => GetKind(row) == enum_Draw_Kind.Outdoor,
								row => GetKind(row) == enum_Draw_Kind.Indoor);
						}
						break;
					case 1314:
						if (Machine.temperature < -5) {
							ret = CheckPiping_Height((list_From, list_To) => list_To.Max() - list_From.Min(),
								row => GetKind(row) == enum_Draw_Kind.Outdoor,
								row => GetKind(row) == enum_Draw_Kind.Indoor);
						}
						break;

					case 1320:
						// The same predicate at both ends, as in 1320, 1330, 1340 and 1370,
						// compares units of one kind with each other.
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.Indoor,
							row => GetKind(row) == enum_Draw_Kind.Indoor);
						break;

					case 1330:
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.Outdoor);
						break;

					case 1340:
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.RBunit,
							row => GetKind(row) == enum_Draw_Kind.RBunit);
						break;

					case 1350:
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.RBunit,
							row => GetKind(row) == enum_Draw_Kind.Indoor,
							true);
						break;

					case 1360:
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.Outdoor,
							row => GetKind(row) == enum_Draw_Kind.SeparationOUB);
						break;

					case 1370:
						ret = CheckPiping_Height(null,
							row => GetKind(row) == enum_Draw_Kind.SeparationOUB,
							row => GetKind(row) == enum_Draw_Kind.SeparationOUB);
						break;

					case 1400:
						ret = CheckRefrigerant();
						break;
					// Unknown codes leave ret null, so they neither count as run nor as failed.
					default:
						break;
				}

				if (ret != null) {
					cnt++;
				}
				if (ret == false) {
					total++;
					// Only failures with codes 1200–1283 mark the rows in Machine.error_itemList:
					// DrawStatus 4, sValue2 set to 0, and sValue3 cleared. Other failures are only
					// counted.
					if (1200 <= check_method && check_method <= 1283) {			// 配管
						if (Machine.error_itemList.Count > 0) {
							foreach (DataRow dr in Machine.error_itemList) {
								dr["DrawStatus"] = 4;
								dr["sValue2"] = 0;
								dr["sValue3"] = "";
								weList.Add(dr);
							}
						}
					}
				}
			}
			errorItemList.AddRange(weList);

			// -1 means no piping check in the list applied; otherwise the count of failed checks.
			return (cnt == 0) ? -1 : total;
		}

		/// <summary>
		/// 配線に関するチェック
		/// </summary>
		private int CheckWiringT() {
			// Every handled code adds to cnt, but only a failure of 2110 adds to total, so length
			// failures never raise the returned count.
			int total = 0;
			int cnt = 0;

			foreach (DataRow work in Machine.checkList.Rows) {
				bool? ret = null;

				int check_method = Convert.ToInt32(work["CheckMethod"]);

				Check.Set(check_method);
				switch (check_method) {
					case 2110:
						ret = CheckWiringT_ConnectCorrectly();
						break;
					case 2121:                           // 型式台数チェック
						ret = CheckWiringT_CountVRF();
						break;
					case 2200:                               // 配線長さチェック
						ret = CheckWiringT_Length(list => list.Sum(), (limit, length) => (limit >= length));
						break;
					case 2210:                  // 配線長さチェック(最長)
						ret = CheckWiringT_Length(list => list.Max(), (limit, length) => (limit >= length));
						break;
					case 2220:                           // 配線長さチェック
						ret = CheckWiringT_Length_EachSegment(list => list.Max(), (limit, length) => (limit >= length));
						break;
					default:
						break;
				}

				if (ret != null) {
					cnt++;
				}
				if (ret == false) {
					if (check_method == 2110) {	// 配線
						total++;
					}
				}
			}

			return (cnt == 0) ? -1 : total;
		}

		/// <summary>
		/// 電源に関するチェック
		/// </summary>
		private int CheckWiringP() {
			// Only code 3110 is handled, so the result is -1, 0 or 1.
			int total = 0;
			int cnt = 0;

			foreach (DataRow work in Machine.checkList.Rows) {
				bool? ret = null;

				int check_method = Convert.ToInt32(work["CheckMethod"]);

				Check.Set(check_method);
				switch (check_method) {
					case 3110:
						ret = CheckWiringP_ConnectCorrectly();
						break;
					default:
						break;
				}

				if (ret != null) {
					cnt++;
				}
				if (ret == false) {
					if (check_method == 3110) {	// 配線
						total++;
					}
				}
			}

			return (cnt == 0) ? -1 : total;
		}

		/// <summary>
		/// 配管の正しい接続チェック
		/// </summary>
		private bool CheckPiping_ConnectCorrectly() {
			// Future-input flags for piping are refreshed before the connection judgement reads
			// the items.
			Check_setFutureFlag(50);

			// dr_item starts as the list returned by Judge_CountUnits. Each Judge_ call hands it
			// back through its out parameter, so the list carries through the loop. Failing inputs
			// are added to it, and the check passes only when it ends empty.
			List<DataRow> dr_item = Judge_CountUnits();
			bool ret = true;
			string errstr = "";
			foreach (DataRow dr_input in Machine.itemList.Rows) {
				// Wiring rows are skipped. Piping rows are judged against the unit list, and every
				// other row is judged on its pipe connections.
				if (GetKind(dr_input) != enum_Draw_Kind.Wiring) {
					if (GetKind(dr_input) == enum_Draw_Kind.Piping) {
						ret = Judge_PipingToCorrectItems(dr_input, dr_item, out dr_item, out errstr);
					} else {
						ret = Judge_CountPipings(dr_input, dr_item, out dr_item, out errstr);
					}
					if (!ret) {
						// Connection failures write sValue2 as the string "1", unlike the 0
						// written for failed length checks, and keep the error text in sValue3.
						dr_input["DrawStatus"] = 4;
						dr_input["sValue2"] = "1";
						dr_input["sValue3"] = errstr;
						dr_item.Add(dr_input);
						errorConnectList.Add(dr_input);
					}
				}
			}
			AddRow_D_DrawCheckItem(-1, (dr_item.Count == 0) ? CheckPipingWiring.status.OK : CheckPipingWiring.status.NG, -1);

			return (dr_item.Count == 0);
		}

		/// <summary>
		/// With p_Kind 50, HrFlag is first cleared on all undeleted Kind 50, 72 and 73 rows of the
		/// shared draw-item table that share the first item's Layer and FloorIndex. Piping flags
		/// are then set again for each indoor or RB unit whose HrFlag is 1. Any other p_Kind skips
		/// the clearing and sets wiring flags instead. Machine.itemList must not be empty, since
		/// Rows[0] is read.
		/// </summary>
		private void Check_setFutureFlag(int p_Kind) {
			if (p_Kind == 50) {
				DataRow upper = Machine.itemList.Rows[0];
				DataRow[] drFlag = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3} OR Kind={4}) AND HrFlag=1 AND Delete=0"
					, Convert.ToInt32(upper["Layer"])
					, Convert.ToInt32(upper["FloorIndex"])
					, 50
					, 72
					, 73
					));
				if (drFlag.Length > 0) {
					foreach (DataRow dr1 in drFlag) {
						dr1["HrFlag"] = 0;
					}
				}
			}

			foreach (DataRow dr_input in Machine.itemList.Rows) {			// Machine.itemListに未来入力があるか
				enum_Draw_Kind kind = GetKind(dr_input);
				if (kind == enum_Draw_Kind.Indoor || kind == enum_Draw_Kind.RBunit) {
					if (Convert.ToInt32(dr_input["HrFlag"]) == 1) {
						if (p_Kind == 50) {
							set_PipingFutureFlag(dr_input);
						} else {
							set_WiringFutureFlag(dr_input);
						}
					}
				}
			}
		}

		/// <summary>
		/// 配管長さの入力チェック
		/// </summary>
		private bool CheckPiping_InputAllPipeLength() {
			bool ret;
			bool all0 = true;

			//０ｍまで入力されてるかチェック
			foreach (DataRow dr_input in Machine.itemList.Rows) {
				// Finds the first floor row with the item's FloorIndex, so that floor must exist
				// in table_D_FloorDraw. An item on a floor whose Floor_Scale is 0 clears all0 and
				// stops the scan.
				if (Convert.ToDouble(table_D_FloorDraw.AsEnumerable().Where(row => Convert.ToInt32(row["FloorIndex"]) == Convert.ToInt32(dr_input["FloorIndex"])).ToList()[0]["Floor_Scale"]) == 0) {
					all0 = false;
					break;
				}
			}

			// all0 stays true only when no item lies on a floor with a zero scale; the typed
			// lengths are then not inspected at all.
			if (all0) {
				ret = true;
			} else {
				int cnt_all = 0;
				int cnt_edit = 0;
				//配管長さが未入力かチェック
				foreach (DataRow dr_input in Machine.itemList.Rows) {
					if (GetKind(dr_input) == enum_Draw_Kind.Piping) {					// piping
						cnt_all++;
						if (Convert.ToDouble(dr_input["fValue1"]) != 0) {
							cnt_edit++;
						}
					}
				}

				// The result is true when no pipe has a length or every pipe has one. Example:
				// three pipes with one non-zero fValue1 give cnt_edit 1 and cnt_all 3, so ret is
				// false.
				if (cnt_edit == 0 || cnt_edit == cnt_all) {						// パイピング線に配管長さが一つも入っていない もしくは パイピング全線に配管長さが入力されている
					ret = true;
				} else {
					ret = false;
				}
			}
			AddRow_D_DrawCheckItem(-1, (ret) ? CheckPipingWiring.status.OK : CheckPipingWiring.status.WARN, -1);
			// The return value is always true, so this check never counts as a failure; a partial
			// entry shows only as a WARN row.
			return true;
		}
	}
}

/*
 * Checks drawn piping and wiring lines by finding the two items each line joins and testing that
 * pair of item kinds against a fixed set of allowed pairs. Both line judges fetch the endpoints
 * through GetItem_Connecting and fail when there are fewer than two of them. On failure they put
 * the floor index and the line's description into sMsg. ML unit pairs are passed to
 * Judge_ML_CorrectItems, which reads Machine.itemList, the indoor spec table and
 * Utils._dt_D_DrawItem to decide whether an indoor item's ML link falls inside an allowed ObjectID
 * window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Inst_Draw.Module
{
	public partial class CheckPipingWiring
	{
		/// <summary>
		/// Returns true when the first endpoint's kind accepts the second endpoint's kind, so the
		/// order matters: Outdoor to JunctionBox passes, but JunctionBox as the first endpoint
		/// never passes. errorItem is handed back as the same list that came in.
		/// </summary>
		private bool Judge_PipingToCorrectItems(DataRow piping, List<DataRow> errorItem_ThisRefri, out List<DataRow> errorItem, out string sMsg)
		{
			errorItem = errorItem_ThisRefri;
			sMsg = "";
			List<DataRow> connectedItems = GetItem_Connecting(piping, null);
			// A pipe with fewer than two endpoints is reported with the same message as a pair
			// that is not allowed.
			if (connectedItems.Count < 2)
			{
				sMsg = string.Format("Error Floor:{0} {1}", piping["FloorIndex"].ToString(), GetDrawItemInfo(piping, "", true));
				return false;
			}
			// The switch chooses the rule set by the first endpoint, and each case tests this
			// second kind against that set.
			enum_Draw_Kind kind = GetKind(connectedItems[1]);
			switch (GetKind(connectedItems[0]))
			{
				case enum_Draw_Kind.Outdoor:
					if (kind == enum_Draw_Kind.JunctionBox || kind == enum_Draw_Kind.FM_BBox || kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header3P || kind == enum_Draw_Kind.SeparationOUB || kind == enum_Draw_Kind.DXK_Sep || kind == enum_Draw_Kind.OtherFloor)
					{
						return true;
					}
					// DXK_EEV passes only when the piping row's HrFlag is 0; any other value drops
					// to the final error.
					if (kind == enum_Draw_Kind.DXK_EEV)
					{
						if (Convert.ToInt32(piping["HrFlag"].ToString()) == 0)
						{
							return true;
						}
					}
					else if (kind == enum_Draw_Kind.Indoor)
					{
						// HrFlag is read here from the outdoor row, not from the piping. V2 and ML
						// series need it to be 0, while SN series accepts indoor units whatever
						// the flag is.
						if (CheckPipingWiring.Machine.series == enm_Series.V2.ToString() && Convert.ToInt32(connectedItems[0]["HrFlag"]) == 0)
						{
							return true;
						}
						if (CheckPipingWiring.Machine.series == enm_Series.ML.ToString() && Convert.ToInt32(connectedItems[0]["HrFlag"]) == 0)
						{
							return true;
						}
						if (CheckPipingWiring.Machine.series == enm_Series.SN.ToString())
						{
							return true;
						}
					}
					else if (kind == enum_Draw_Kind.AirHandUnit)
					{
						return true;
					}
					// This check is separate from the chain above it, so any kind that reaches
					// this point without returning is tested again here.
					if (kind == enum_Draw_Kind.RBunit)
					{
						// A branch unit passes only when its UnitInfo2 is 4 or 1.
						if (Convert.ToInt32(connectedItems[1]["UnitInfo2"]) == 4 || Convert.ToInt32(connectedItems[1]["UnitInfo2"]) == 1)
						{
							return true;
						}
					}
					else if (kind == enum_Draw_Kind.ML_Unit || kind == enum_Draw_Kind.OtherFloor)
					{
						// For ML series piping whose HrFlag is not 2, the pair must pass the ML
						// check with connection kind 50. Other series, or HrFlag 2, accept any ML
						// unit or other-floor link.
						if (piping["Series"].ToString() == enm_Series.ML.ToString() && Convert.ToInt32(piping["HrFlag"].ToString()) != 2)
						{
							if (Judge_ML_CorrectItems(connectedItems[0], 50, kind))
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.Indoor:
					// An indoor first endpoint accepts branch boxes and headers, but not outdoor
					// units or DXK kinds.
					if (kind == enum_Draw_Kind.JunctionBox || kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.FM_BBox || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header3P)
					{
						return true;
					}
					if (kind == enum_Draw_Kind.RBunit)
					{
						if (Convert.ToInt32(connectedItems[1]["UnitInfo2"]) == 4 || Convert.ToInt32(connectedItems[1]["UnitInfo2"]) == 1)
						{
							return true;
						}
					}
					else if (kind == enum_Draw_Kind.ML_Unit || kind == enum_Draw_Kind.OtherFloor)
					{
						// Same ML rule as in the outdoor case, with the indoor row passed as the
						// item to locate.
						if (piping["Series"].ToString() == enm_Series.ML.ToString() && Convert.ToInt32(piping["HrFlag"].ToString()) != 2)
						{
							if (Judge_ML_CorrectItems(connectedItems[0], 50, kind))
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.RBunit:
					// A branch unit may lead to another branch unit, to separations, to headers or
					// off the floor.
					if (kind == enum_Draw_Kind.RBunit || kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Header3P || kind == enum_Draw_Kind.OtherFloor)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.SeparationOUB:
					if (kind == enum_Draw_Kind.SeparationOUB || kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.OtherFloor)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.Separation2P:
					if (kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.FM_BBox || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Header3P || kind == enum_Draw_Kind.OtherFloor || kind == enum_Draw_Kind.PSK || kind == enum_Draw_Kind.DXK_Sep || kind == enum_Draw_Kind.AirHandUnit)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.Separation3P:
					if (kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.FM_BBox || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Header3P || kind == enum_Draw_Kind.OtherFloor || kind == enum_Draw_Kind.PSK || kind == enum_Draw_Kind.DXK_Sep || kind == enum_Draw_Kind.AirHandUnit)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.ML_Unit:
					if (kind == enum_Draw_Kind.ML_Unit || kind == enum_Draw_Kind.OtherFloor)
					{
						// Here the ML unit itself is passed to the ML check, so the check looks
						// for kind 50 lines attached to that unit.
						if (piping["Series"].ToString() == enm_Series.ML.ToString() && Convert.ToInt32(piping["HrFlag"].ToString()) != 2)
						{
							if (Judge_ML_CorrectItems(connectedItems[0], 50, kind))
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				// JunctionBox and PSK as first endpoints have no allowed partner, so they always
				// end at the error below.
				case enum_Draw_Kind.JunctionBox:
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.FM_BBox:
					if (kind == enum_Draw_Kind.FM_BBox)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.Header2P:
					if (kind == enum_Draw_Kind.Header2P)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.Header3P:
					if (kind == enum_Draw_Kind.Header3P)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.OtherFloor:
					if (kind == enum_Draw_Kind.OtherFloor)
					{
						return true;
					}
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				case enum_Draw_Kind.PSK:
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
				// The DXK and AirHandUnit cases do not build the pair string; they only fall
				// through to the error.
				case enum_Draw_Kind.DXK_Indoor:
					if (kind == enum_Draw_Kind.DXK_EEV || kind == enum_Draw_Kind.DXK_Sep)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.DXK_EEV:
					if (kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.DXK_Indoor || kind == enum_Draw_Kind.DXK_Sep || kind == enum_Draw_Kind.RBunit || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Header3P)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.DXK_Sep:
					if (kind == enum_Draw_Kind.SeparationOUB || kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.Separation3P)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.AirHandUnit:
					if (kind == enum_Draw_Kind.Separation2P || kind == enum_Draw_Kind.Separation3P || kind == enum_Draw_Kind.Header2P || kind == enum_Draw_Kind.Header3P)
					{
						return true;
					}
					break;
				default:
					string.Format("[{0}] = [{1}]", GetKind(connectedItems[0]), kind);
					break;
			}
			// Every case that breaks out of the switch ends here with the failure message.
			sMsg = string.Format("Error Floor:{0} {1}", piping["FloorIndex"].ToString(), GetDrawItemInfo(piping, "", true));
			return false;
		}

		/// <summary>
		/// Judges a wiring line. Labels are first resolved to the items they stand for, and the
		/// pair is put into kind order so each combination is written only once.
		/// </summary>
		private bool Judge_WiringToCorrectItems(DataRow wiring, out string sMsg)
		{
			sMsg = "";
			List<DataRow> connectedItems = GetItem_Connecting(wiring, null);
			if (connectedItems.Count < 2)
			{
				sMsg = string.Format("Error Floor:{0} {1}", wiring["FloorIndex"].ToString(), GetDrawItemInfo(wiring, "", true));
				return false;
			}
			List<DataRow> targetItems = new List<DataRow>();
			// When GetItem_FromLabel returns null, the endpoint itself is used, so targetItems
			// always holds two rows that line up with connectedItems.
			targetItems.Add(GetItem_FromLabel(connectedItems[0], -1) ?? connectedItems[0]);
			targetItems.Add(GetItem_FromLabel(connectedItems[1], -1) ?? connectedItems[1]);
			// Both lists are reversed together so index 0 stays the same physical end in each. The
			// lower enum kind then comes first however the wire was drawn.
			if (GetKind(targetItems[0]) > GetKind(targetItems[1]))
			{
				connectedItems.Reverse();
				targetItems.Reverse();
			}
			enum_Draw_Kind kind;
			// Wires between items of the same refrigerant are judged on the raw endpoints, which
			// are labels, ML units or other-floor marks. Other wires are judged on the resolved
			// targets below.
			if (IsEqualRefrigerant(connectedItems[0], connectedItems[1]))
			{
				kind = GetKind(connectedItems[1]);
				switch (GetKind(connectedItems[0]))
				{
					case enum_Draw_Kind.Label:
						// A label pair that joins an indoor unit to an ML unit is checked with
						// connection kind 60. If that check fails, the switch breaks straight to
						// the error, without trying the later label rules.
						if (GetKind(targetItems[0]) == enum_Draw_Kind.Indoor && GetKind(targetItems[1]) == enum_Draw_Kind.ML_Unit)
						{
							if (Judge_ML_CorrectItems(targetItems[0], 60, kind))
							{
								return true;
							}
							break;
						}
						if (GetKind(targetItems[0]) == enum_Draw_Kind.Outdoor && GetKind(targetItems[1]) == enum_Draw_Kind.DXK_Ctrl)
						{
							return true;
						}
						if (GetKind(targetItems[0]) == enum_Draw_Kind.RBunit && GetKind(targetItems[1]) == enum_Draw_Kind.RBunit)
						{
							return true;
						}
						// Any other label pair is accepted when the far end is a label, an ML unit
						// or an other-floor mark.
						if (kind == enum_Draw_Kind.Label || kind == enum_Draw_Kind.ML_Unit || kind == enum_Draw_Kind.OtherFloor)
						{
							return true;
						}
						break;
					case enum_Draw_Kind.ML_Unit:
						if (kind == enum_Draw_Kind.Label || kind == enum_Draw_Kind.OtherFloor)
						{
							return true;
						}
						break;
					case enum_Draw_Kind.OtherFloor:
						if (kind == enum_Draw_Kind.Label || kind == enum_Draw_Kind.ML_Unit)
						{
							return true;
						}
						break;
				}
				sMsg = string.Format("Error Floor:{0} {1}", wiring["FloorIndex"].ToString(), GetDrawItemInfo(wiring, "", true));
				return false;
			}
			// From here on, kinds come from the resolved targets, while label texts still come
			// from the raw endpoints.
			kind = GetKind(targetItems[1]);
			switch (GetKind(targetItems[0]))
			{
				case enum_Draw_Kind.Outdoor:
					// When an outdoor wire starts at label T or T1, an indoor target is rejected
					// and a network convertor is accepted. Label Z is accepted only between two
					// outdoor units whose label texts match.
					if (GetLabelText(connectedItems[0]) == "T" || GetLabelText(connectedItems[0]) == "T1")
					{
						if (kind == enum_Draw_Kind.Indoor)
						{
							break;
						}
						if (kind == enum_Draw_Kind.NW_Convertor)
						{
							return true;
						}
					}
					else if (GetLabelText(connectedItems[0]) == "Z" && kind == enum_Draw_Kind.Outdoor && GetLabelText(connectedItems[0]) == GetLabelText(connectedItems[1]))
					{
						return true;
					}
					// Controllers and signal amplifiers are accepted from an outdoor unit whatever
					// its label text is.
					if (kind == enum_Draw_Kind.Controller || kind == enum_Draw_Kind.Signal_Amplifire)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.Indoor:
				case enum_Draw_Kind.AirHandUnit:
					if (kind == enum_Draw_Kind.Controller || kind == enum_Draw_Kind.Signal_Amplifire || kind == enum_Draw_Kind.NW_Convertor)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.RBunit:
					if (kind == enum_Draw_Kind.Controller || kind == enum_Draw_Kind.Signal_Amplifire || kind == enum_Draw_Kind.NW_Convertor)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.ML_Unit:
					if (kind == enum_Draw_Kind.OtherFloor)
					{
						return true;
					}
					break;
				case enum_Draw_Kind.NW_Convertor:
					// A network convertor as the lower kind accepts any partner.
					return true;
			}
			sMsg = string.Format("Error Floor:{0} {1}", wiring["FloorIndex"].ToString(), GetDrawItemInfo(wiring, "", true));
			return false;
		}

		/// <summary>
		/// Decides whether an ML link attached to IndoorItem is acceptable by comparing the
		/// ObjectID of the item at the far end with a window worked out from how indoor capacities
		/// repeat. pi_Kind is the kind of the connecting line to search for.
		/// </summary>
		private bool Judge_ML_CorrectItems(DataRow IndoorItem, int pi_Kind, enum_Draw_Kind Connect_Kind)
		{
			// ML units are sorted by ObjectID from highest to lowest. Only their count and their
			// ConnectFlag values are used below.
			List<DataRow> mlUnits = CheckPipingWiring.Machine.itemList.AsEnumerable().Where((DataRow row) => GetKind(row) == enum_Draw_Kind.ML_Unit).OrderByDescending((DataRow row) => Convert.ToInt32(row["ObjectID"]))
				.ToList();
			int connectedMlCount = CheckPipingWiring.Machine.itemList.AsEnumerable().Where((DataRow row) => GetKind(row) == enum_Draw_Kind.ML_Unit && Convert.ToInt32(row["ConnectFlag"]) == 1)
				.Count();
			Dictionary<DataRow, double> indoorCapacities = new Dictionary<DataRow, double>();
			List<DataRow> indoors = CheckPipingWiring.Machine.itemList.AsEnumerable().Where((DataRow row) => GetKind(row) == enum_Draw_Kind.Indoor).ToList();
			// More connected ML units than indoor units always fails.
			if (connectedMlCount > indoors.Count)
			{
				return false;
			}
			foreach (DataRow indoor in indoors)
			{
				// Each indoor's Req_TC is taken from the spec row with the same Series and with
				// INDR_Index equal to UnitInfo1. Indexing [0] throws when there is no such row.
				DataRow indoorSpec = table_D_Indoor.AsEnumerable().Where((DataRow row) => row["Series"].ToString() == indoor["Series"].ToString() && Convert.ToInt32(row["INDR_Index"]) == Convert.ToInt32(indoor["UnitInfo1"])).ToList()[0];
				double capacity = Convert.ToDouble(indoorSpec["Req_TC"]);
				indoorCapacities.Add(indoor, capacity);
			}
			// The entries are rebuilt sorted by capacity and then by UnitInfo1, so indoors with
			// equal capacity sit next to each other.
			indoorCapacities = indoorCapacities.OrderBy((KeyValuePair<DataRow, double> pair) => pair.Value).ThenBy((KeyValuePair<DataRow, double> pair) => Convert.ToInt32(pair.Key["UnitInfo1"])).ToDictionary((KeyValuePair<DataRow, double> pair) => pair.Key, (KeyValuePair<DataRow, double> pair) => pair.Value);
			// For an item of Kind 74 when the ML unit count differs from the indoor count, the
			// result depends only on order. For example, with an item of ObjectID 3 and an ML unit
			// of ObjectID 2 whose ConnectFlag is 0, the result is false.
			if (Convert.ToInt32(IndoorItem["Kind"].ToString()) == 74 && mlUnits.Count != indoorCapacities.Count)
			{
				int objectId = Convert.ToInt32(IndoorItem["ObjectID"].ToString());
				foreach (DataRow mlUnit in mlUnits)
				{
					if (Convert.ToInt32(mlUnit["ObjectID"]) < objectId && Convert.ToInt32(mlUnit["ConnectFlag"]) == 0)
					{
						return false;
					}
				}
				return true;
			}
			// Other-floor links skip the capacity window.
			if (Connect_Kind == enum_Draw_Kind.OtherFloor)
			{
				return true;
			}
			// -1 marks an item that is not among the indoors. In that case the window test is
			// skipped and the result is false.
			double indoorCapacity = -1.0;
			foreach (KeyValuePair<DataRow, double> entry in indoorCapacities)
			{
				if (Convert.ToInt32(IndoorItem["ItemIndex"]) == Convert.ToInt32(entry.Key["ItemIndex"]))
				{
					indoorCapacity = entry.Value;
					break;
				}
			}
			int itemIndex = Convert.ToInt32(IndoorItem["ItemIndex"]);
			// For wiring, the line is looked for at the ItemIndex one above the item's own.
			if (pi_Kind == 60)
			{
				itemIndex++;
			}
			// Finds the lines of the requested kind on the same layer and floor, that are not
			// deleted and that touch itemIndex at either end.
			DataRow[] connections = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND KIND={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0", Convert.ToInt32(IndoorItem["Layer"]), Convert.ToInt32(IndoorItem["FloorIndex"]), pi_Kind, itemIndex));
			if (connections.Length == 0)
			{
				return false;
			}
			int connectedItemIndex = -1;
			int connectedObjectId = -1;
			int connectedKind = 0;
			// Only the first matching line is used, and its other end is taken.
			foreach (DataRow connection in connections)
			{
				if (Convert.ToInt32(connection["From_ItemIndex"]) == itemIndex)
				{
					connectedItemIndex = Convert.ToInt32(connection["To_ItemIndex"]);
					break;
				}
				connectedItemIndex = Convert.ToInt32(connection["From_ItemIndex"]);
				break;
			}
			// The first item found at that index supplies the kind and the ObjectID. When no item
			// is found they stay 0 and -1, which then fail the window test unless the window
			// reaches -1.
			DataRow[] connectedItems = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", Convert.ToInt32(IndoorItem["Layer"]), Convert.ToInt32(IndoorItem["FloorIndex"]), connectedItemIndex));
			foreach (DataRow connectedItem in connectedItems)
			{
				connectedKind = Convert.ToInt32(connectedItem["Kind"]);
				connectedObjectId = Convert.ToInt32(connectedItem["ObjectID"]);
				break;
			}
			if (indoorCapacity != -1.0)
			{
				List<DataRow> sameCapacityIndoors = new List<DataRow>();
				foreach (KeyValuePair<DataRow, double> entry in indoorCapacities)
				{
					DataRow key = entry.Key;
					if (entry.Value == indoorCapacity)
					{
						sameCapacityIndoors.Add(key);
					}
				}
				if (sameCapacityIndoors.Count > 0)
				{
					// Example: 5 ML units, 4 indoors, and only this indoor at its capacity give
					// spareCount 1+0 = 1. With iValue1 equal to 4, lowerValue is 3, so ObjectIDs 3
					// and 4 pass.
					int spareCount = mlUnits.Count - indoorCapacities.Count + (sameCapacityIndoors.Count - 1);
					// iValue1 comes from the first indoor in the same-capacity group, not from
					// IndoorItem.
					int upperValue = Convert.ToInt32(sameCapacityIndoors[0]["iValue1"]);
					int lowerValue = upperValue - spareCount;
					// When the far end has Kind 85, the window becomes every ObjectID from 1 up to
					// the ML unit count.
					if (connectedKind == 85)
					{
						lowerValue = 1;
						upperValue = mlUnits.Count;
					}
					for (int k = 0; k < sameCapacityIndoors.Count; k++)
					{
						// The test passes when connectedObjectId lies between the upper value minus
						// the window width and the upper value inclusive. With 5 and width 3,
						// ObjectIDs 2 to 5 pass.
						for (int l = 0; l <= upperValue - lowerValue; l++)
						{
							if (upperValue == connectedObjectId + l)
							{
								return true;
							}
						}
					}
				}
			}
			return false;
		}
	}
}

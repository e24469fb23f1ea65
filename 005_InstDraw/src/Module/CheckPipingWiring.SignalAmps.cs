/*
 * Places signal-amplifier items (TimerAdapter kind, drawn with the Signal_Amplifier image) on
 * wiring runs and links them into the drawing table Utils._dt_D_DrawItem, where almost every
 * lookup is limited to the FLOOR_BASE layer and rows with Delete=0. get_SA_Position and
 * get_FromKind resolve a wiring's endpoints, going through labels to the items their Detail points
 * at. draw_SA uses the same endpoint rules to pick a spot between the two items and either marks a
 * nearby existing amplifier or creates a new one. draw_SA_Wiring then draws a wire from one of the
 * amplifier's labels at ItemIndex+1 or +2 to a unit. check_SA asks whether a wiring already leads
 * from a connected amplifier. The drawing methods share the Common.gi_* settings in slot 3 and
 * change Common.Floor_SelectedIndex for the duration of the draw, setting it back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Inst_Draw;


namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        private void get_SA_Position(DataRow wiringItem, DataRow p_to_item,
            out DataRow From_Item, out DataRow To_Item, out DataRow new_wirinItem)
        {
            DataRow[] drs;
            DataRow to_item;

            // new_wirinItem starts as the input wiring, and only the mode-0 branch below replaces
            // it.
            new_wirinItem = wiringItem;
            From_Item = null;
            To_Item = null;
            if (wiringItem == null) return;


            int layer = Convert.ToInt32(wiringItem["FloorIndex"]);
            // Looks up the wiring's From item by its ItemIndex on the wiring's own floor. The To
            // item is looked up the same way just below.
            DataRow[] drs_From = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["From_ItemIndex"]), "FloorIndex, ItemIndex ASC"));
            if (drs_From.Length == 0) return;
            DataRow from_item = drs_From[0];

            DataRow[] drs_To = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["To_ItemIndex"]), "FloorIndex, ItemIndex ASC"));
            if (drs_To.Length == 0) return;
            // The To row is only checked for existence here. The endpoint used from now on is the
            // caller's p_to_item, unless mode 0 replaces it.
            to_item = p_to_item;

            DataRow core_item = Utils._dt_D_DrawItem.NewRow();
            // If either endpoint is a label whose Detail points at an NW_Convertor, the endpoints
            // come back unchanged and the outdoor-unit remapping below is skipped.
            if (GetKind(from_item) == enum_Draw_Kind.Label)
            {
                drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                    (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(from_item["FloorIndex"]), Convert.ToInt32(from_item["Detail"])));
                if (drs.Length == 0) return;
                if (GetKind(drs[0]) == enum_Draw_Kind.NW_Convertor)
                {
                    From_Item = from_item;
                    To_Item = to_item;
                    return;
                }
            }

            core_item = Utils._dt_D_DrawItem.NewRow();
            if (GetKind(to_item) == enum_Draw_Kind.Label)
            {
                drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                    (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(to_item["FloorIndex"]), Convert.ToInt32(to_item["Detail"])));
                if (drs.Length == 0) return;
                if (GetKind(drs[0]) == enum_Draw_Kind.NW_Convertor)
                {
                    From_Item = from_item;
                    To_Item = to_item;
                    return;
                }
            }
            From_Item = from_item;
            To_Item = to_item;

            // Counts outdoor units in the wiring's series whose UnitInfo1 is 0 or 1. The remapping
            // only runs when there are two or more.
            int outdoorCount = new DataView(Utils._dt_D_DrawItem){RowFilter = string.Format("Layer={0} AND Kind={1} AND Series={2} AND (UnitInfo1=0 OR UnitInfo1=1) AND Delete=0", 
                                                                                             (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor, Utils.StringAdd(wiringItem["Series"].ToString()))}.Count;

            // In mode 0 the caller's p_to_item is dropped and the wiring's own To row is used
            // instead.
            if(Common.RBtn_SA_SelectedIndex == 0)
            {
                drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                    (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["To_ItemIndex"]), "FloorIndex, ItemIndex ASC"));
                if (drs.Length == 0) return;
                to_item = drs[0];

                DataRow tmp_Item = null;
                // Swaps the endpoints so from_item always holds the lower Outdoor_Index.
                if (Convert.ToInt32(from_item["Outdoor_Index"]) > Convert.ToInt32(to_item["Outdoor_Index"]))
                {
                    tmp_Item = to_item;
                    to_item = from_item;
                    from_item = tmp_Item;
                }
                if (outdoorCount > 1)
                {
                    int from_Index = Convert.ToInt32(from_item["Outdoor_Index"]);
                    int to_Index = Convert.ToInt32(to_item["Outdoor_Index"]);

                    // When both ends share an outdoor index, the pair is widened to two
                    // neighbouring units. For example, with 3 units and both indices at 1, to
                    // becomes 2; with both at 3, from becomes 2. With 2 units and both at 2, from
                    // becomes 1.
                    if (from_Index == to_Index)
                    {
                        if (from_Index > 1)
                        {
                            from_Index--;
                        }
                        else if (to_Index < outdoorCount)
                        {
                            to_Index++;
                        }
                    }
                    // Finds the outdoor unit at from_Index, then the labels on its floor whose
                    // Detail is that unit's ItemIndex. At least two labels must exist.
                    DataRow[] drs1 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Series={2} AND Outdoor_Index={3} AND (UnitInfo1=0 OR UnitInfo1=1) AND Delete=0",
                                                                                   (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor, Utils.StringAdd(wiringItem["Series"].ToString()), from_Index), "FloorIndex, ItemIndex ASC");
                    if (drs1.Length == 0) return;
                    DataRow Item_1 = drs1[0];
                    DataRow[] drs2 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0",
                                                                                   (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(Item_1["FloorIndex"]), (int)Common.DRAW_KIND.Label, Convert.ToInt32(Item_1["ItemIndex"])));
                    if (drs2.Length < 2) return;
                    // Takes the second matching label, not the first. A single match returns at
                    // the length check above.
                    from_item = drs2[1];
                    int Source1_Floor = Convert.ToInt32(from_item["FloorIndex"]);

                    // The same steps for to_Index, except that this query does not filter on
                    // UnitInfo1.
                    DataRow[] drs1_1 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1}  AND Series={2} AND Outdoor_Index={3} AND Delete=0",
                                                                                     (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor, Utils.StringAdd(wiringItem["Series"].ToString()), to_Index), "FloorIndex, ItemIndex ASC");
                    if (drs1_1.Length == 0) return;
                    DataRow Item_1_1 = drs1_1[0];
                    DataRow[] drs2_1 = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0", 
                                                                                     (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(Item_1_1["FloorIndex"]), (int)Common.DRAW_KIND.Label, Convert.ToInt32(Item_1_1["ItemIndex"])));
                    if (drs2_1.Length < 2) return;
                    to_item = drs2_1[1];

                    // AND binds tighter than OR in a DataTable filter, so both From/To pairs are
                    // grouped and limited by Layer, Kind and Delete=0.
                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND ((From_ItemIndex={2} AND To_ItemIndex={3}) OR (From_ItemIndex={3} AND To_ItemIndex={2})) AND Delete=0",
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Wiring, Convert.ToInt32(from_item["ItemIndex"]), Convert.ToInt32(to_item["ItemIndex"])));
                    // A wiring that already joins the two chosen labels, in either direction,
                    // becomes the wiring to place the amplifier on.
                    if (drs.Length != 0)
                    {
                        new_wirinItem = drs[0];
                    }
                    else
                    {
                        // Otherwise, looks at every wiring that touches the from label at either
                        // end.
                        drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (From_ItemIndex={2} OR To_ItemIndex={2}) AND Delete=0", 
                                                                            (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Wiring, Convert.ToInt32(from_item["ItemIndex"])));
                        if (drs.Length != 0)
                        {
                            // Keeps the first wiring with an endpoint that is an OutdoorLine item.
                            // If none of them has one, new_wirinItem is left as the last wiring
                            // checked.
                            for(int i=0; i<drs.Length; i++)
                            {
                                new_wirinItem = drs[i];
                                if(Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND (ItemIndex={2} OR ItemIndex={3}) AND Delete=0"
                                                                                                , (int)Common.LOOP_TYPE.FLOOR_BASE
                                                                                                , (int)Common.DRAW_KIND.OutdoorLine
                                                                                                , Convert.ToInt32(new_wirinItem["From_ItemIndex"])
                                                                                                , Convert.ToInt32(new_wirinItem["To_ItemIndex"])
                                                                                              )).Length != 0)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // If no wiring touches the from label, the endpoints go back to the
                            // wiring's own From and To rows, found at the start.
                            from_item = drs_From[0];
                            to_item = drs_To[0];
                        }
                    }
                }
            }
            From_Item = from_item;
            To_Item = to_item;
        }

        /// <summary>
        /// Orders two items along their main axis. When the X gap is at least the Y gap (ties
        /// included), the item with the smaller X_St comes first; otherwise the one with the
        /// smaller Y_St does. Example: from at (300,0) and to at (100,50) give dx=200 and dy=50, so
        /// X decides and the outputs are swapped.
        /// </summary>
        private void get_Item_FromTo(DataRow from_item, DataRow to_item, out DataRow From_Item, out DataRow To_Item)
        {
            int from_x = Convert.ToInt32(from_item["X_St"]);
            int from_y = Convert.ToInt32(from_item["Y_St"]);
            int to_x = Convert.ToInt32(to_item["X_St"]);
            int to_y = Convert.ToInt32(to_item["Y_St"]);
            int p_X_St = Math.Abs(to_x - from_x);
            int p_Y_St = Math.Abs(to_y - from_y);

            From_Item = from_item;
            To_Item = to_item;
            if(p_X_St >= p_Y_St)
            {
                if(from_x > to_x)
                {
                    From_Item = to_item;
                    To_Item = from_item;
                }
            }
            else
            {
                if(from_y > to_y)
                {
                    From_Item = to_item;
                    To_Item = from_item;
                }
            }
        }

        /// <summary>
        /// Returns the Kind of a wiring's From endpoint, following a label to the item its Detail
        /// names. It returns 0 when the endpoint row is missing, or when a label's target is
        /// missing; in that case From_Item stays the label row.
        /// </summary>
        private int get_FromKind(DataRow wiringItem, out DataRow From_Item)
        {
            int kind = 0;
            From_Item = null;
            // Unlike the other lookups in this class, this uses the wiring's own Layer and
            // From_FloorIndex instead of FLOOR_BASE and FloorIndex.
            DataRow[] drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                            Convert.ToInt32(wiringItem["Layer"]), Convert.ToInt32(wiringItem["From_FloorIndex"]), Convert.ToInt32(wiringItem["From_ItemIndex"])));
            if (drs.Length != 0)
            {
                From_Item = drs[0];
                if (Convert.ToInt32(From_Item["kind"]) == (int)Common.DRAW_KIND.Label)
                {
                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                                        Convert.ToInt32(From_Item["Layer"]), Convert.ToInt32(From_Item["FloorIndex"]), Convert.ToInt32(From_Item["Detail"])));
                    if (drs.Length != 0)
                    {
                        DataRow Item1 = drs[0];
                        kind = Convert.ToInt32(Item1["kind"]);
                        From_Item = Item1;
                    }
                }
                else
                {
                    kind = Convert.ToInt32(From_Item["kind"]);
                }
            }
            return kind;
        }

        /// <summary>
        /// Places one amplifier for wiringItem. It picks the endpoint items the same way
        /// get_SA_Position does, then derives a position from their geometry. If an existing
        /// auto-placed amplifier sits within 400 units vertically on the target floor, that one is
        /// marked instead and no new item is drawn.
        /// </summary>
        private void draw_SA(DataRow wiringItem, DataRow p_to_item, out double SA_In_Length, out double SA_Out_Length)
        {
            // Both out lengths start at 0.0, and no path through this method assigns them again.
            SA_In_Length = 0.0;
            SA_Out_Length = 0.0;
            if (wiringItem == null) return;

            DataRow[] drs;
            DataRow to_item;
            // Floor is the floor the amplifier is drawn on. It changes to the from label's floor
            // when mode 0 remaps the endpoints.
            int Floor = Convert.ToInt32(wiringItem["FloorIndex"]);

            drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["From_ItemIndex"]), "FloorIndex, ItemIndex ASC"));
            if (drs.Length == 0) return;
            DataRow from_item = drs[0];

            to_item = p_to_item;

            if (Common.RBtn_SA_SelectedIndex == 0)
            {
                drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                                (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(wiringItem["FloorIndex"]), Convert.ToInt32(wiringItem["To_ItemIndex"]), "FloorIndex, ItemIndex ASC"));
                if (drs.Length == 0) return;
                to_item = drs[0];

                if (Convert.ToInt32(from_item["Outdoor_Index"]) > Convert.ToInt32(to_item["Outdoor_Index"]))
                {
                    DataRow tmp_Item = to_item;
                    to_item = from_item;
                    from_item = tmp_Item;
                }
            }

            // This count covers outdoor units of every series, unlike the series-filtered count in
            // get_SA_Position.
            int outdoorCount = new DataView(Utils._dt_D_DrawItem) { RowFilter = string.Format("Layer={0} AND Kind={1} AND (UnitInfo1=0 OR UnitInfo1=1) AND Delete=0", 
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor) }.Count;
            if(Common.RBtn_SA_SelectedIndex == 0)
            {
                if (outdoorCount > 1)
                {
                    int from_Index = Convert.ToInt32(from_item["Outdoor_Index"]);
                    int to_Index = Convert.ToInt32(to_item["Outdoor_Index"]);

                    if (from_Index == to_Index)
                    {
                        if (from_Index > 1)
                        {
                            from_Index--;
                        }
                        else if (to_Index < outdoorCount)
                        {
                            to_Index++;
                        }
                    }
                    // Picks the first outdoor unit with the adjusted index, then the first label
                    // on any floor whose Detail is that unit's ItemIndex. The amplifier then
                    // follows that label's floor.
                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Outdoor_Index={2} AND Delete=0",
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor, from_Index), "FloorIndex, ItemIndex ASC");
                    if (drs.Length == 0) return;
                    from_item = drs[0];
                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Detail={2} AND Delete=0",
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Label, Convert.ToInt32(from_item["ItemIndex"])));
                    if (drs.Length == 0) return;
                    from_item = drs[0];
                    Floor = Convert.ToInt32(from_item["FloorIndex"]);

                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Outdoor_Index={2} AND Delete=0",
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Outdoor, to_Index), "FloorIndex, ItemIndex ASC");
                    if (drs.Length == 0) return;
                    to_item = drs[0];
                    drs = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND Kind={1} AND Detail={2} AND Delete=0",
                                                                        (int)Common.LOOP_TYPE.FLOOR_BASE, (int)Common.DRAW_KIND.Label, Convert.ToInt32(to_item["ItemIndex"])));
                    if (drs.Length == 0) return;
                    to_item = drs[0];
                }
            }

            // Loads each endpoint as a Common._DrawItem. A label is replaced by its core item
            // through DrawClass.get_LabelCoreItem, so sizes and kinds below come from the real
            // unit.
            Common._DrawItem from_Item = new Common._DrawItem();
            DataView dw_from = new DataView(Utils._dt_D_DrawItem);
            dw_from.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                  (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(from_item["FloorIndex"]), Convert.ToInt32(from_item["ItemIndex"]));
            if (dw_from.Count == 0) return;

            Common._DrawItem dr_from_item = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(dw_from, 0, out dr_from_item);
            if (dr_from_item.Kind == (int)Common.DRAW_KIND.Label) from_Item = DrawClass.get_LabelCoreItem(dr_from_item);
            else from_Item = dr_from_item;


            DataView dw_to = new DataView(Utils._dt_D_DrawItem);
            dw_to.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                (int)Common.LOOP_TYPE.FLOOR_BASE, Convert.ToInt32(to_item["FloorIndex"]), Convert.ToInt32(to_item["ItemIndex"]));
            if (dw_to.Count == 0) return;

            Common._DrawItem dr_to_item = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(dw_to, 0, out dr_to_item);
            Common._DrawItem to_Item = new Common._DrawItem();
            if (dr_to_item.Kind == (int)Common.DRAW_KIND.Label) to_Item = DrawClass.get_LabelCoreItem(dr_to_item);
            else to_Item = dr_to_item;

            Image img_SA = Inst_Draw.Properties.Resources.Signal_Amplifier;

            // The X positions come from the rows themselves, which may be labels, while the Y
            // positions and sizes come from the resolved core items.
            int from_X = Convert.ToInt32(from_item["X_St"]);
            // Outdoor units that share an Outdoor_Index on a floor are treated as a row, and
            // from_X moves to the last of them. Example: 3 units 200 wide add (3-1)*200 = 400.
            if (from_Item.Kind == (int)Common.DRAW_KIND.Outdoor)
            {
                DataView dw_outdoor = new DataView(Utils._dt_D_DrawItem);
                dw_outdoor.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND Outdoor_Index={3} AND Delete=0",
                                                         (int)Common.LOOP_TYPE.FLOOR_BASE, from_Item.FloorIndex, (int)Common.DRAW_KIND.Outdoor, from_Item.Outdoor_Index);
                int outdoorUnits = dw_outdoor.Count;
                from_X += (outdoorUnits - 1) * Convert.ToInt32(from_Item.Width);
            }
            int from_Y = from_Item.Y_St;
            int to_X = Convert.ToInt32(to_item["X_St"]);
            int to_Y = to_Item.Y_St;
            // If no branch below changes them, the amplifier sits at the To item's X and Y.
            int new_x = to_X; int new_y = to_Y;

            // When the X gap is wider than SA_Size, the amplifier goes halfway along X. It drops
            // below the nearer item when the items nearly touch. Example: from_X=1000 and
            // to_X=3000 give new_x=2000.
            if (Math.Abs(to_X - from_X) > SA_Size)
            {
                if (from_Item.X_St < to_Item.X_St)
                {
                    if (Math.Abs(to_X - (from_X + Convert.ToInt32(from_Item.Width))) > SA_Size)
                    {
                        new_x = from_X + ((to_X - from_X) / 2);
                    }
                    else
                    {
                        new_x = from_X + ((to_X - from_X) / 2);
                        new_y = from_Y + Convert.ToInt32(from_Item.Height) + SA_Size/2;
                    }
                }
                else
                {
                    // From lies right of To. On about the same row the midpoint rule is used;
                    // otherwise the amplifier goes halfway up, or to the left of the from item
                    // when the two nearly touch vertically.
                    if (Math.Abs(to_Y - from_Y) < SA_Size)
                    {
                        if (Math.Abs(from_X - (to_X + Convert.ToInt32(to_Item.Width))) > SA_Size)
                        {
                            new_x = to_X + (from_X - to_X) / 2;
                        }
                        else
                        {
                            new_x = to_X + (from_X - to_X) / 2;
                            new_y = to_Y + Convert.ToInt32(to_Item.Height) + SA_Size / 2;
                        }
                    }
                    else
                    {
                        if (Math.Abs(from_Y + Convert.ToInt32(from_Item.Height) - to_Y) > SA_Size)
                        {
                            new_y = to_Y + (from_Y - to_Y) / 2;
                        }
                        else
                        {
                            new_x = from_X - Convert.ToInt32(from_Item.Width) - SA_Size / 2;
                        }
                    }
                }
            }
            else
            {
                // The endpoints are nearly aligned in X. Next to a Key_Box, the amplifier goes
                // midway between the two X_St values and a quarter SA_Size below the from item's
                // bottom edge.
                if (from_Item.Kind == (int)Common.DRAW_KIND.Key_Box || to_Item.Kind == (int)Common.DRAW_KIND.Key_Box)
                {
                    if(from_X < to_X)
                    {
                        new_x = from_Item.X_St + (to_Item.X_St - from_Item.X_St) / 2;
                        new_y = from_Item.Y_Ed + (SA_Size / 4);
                    }
                    else
                    {
                        new_x = to_Item.X_St + (from_Item.X_St - to_Item.X_St) / 2;
                        new_y = from_Item.Y_Ed + (SA_Size / 4);
                    }
                }
                else
                {
                    // A from item near the left edge (X_St under 100 plus its width) puts the
                    // amplifier on its right; other items put it on their left, unless a vertical
                    // midpoint fits.
                    if (from_Item.X_St < (100f + from_Item.Width))
                    {
                        if (Math.Abs(to_Y - (from_Y + Convert.ToInt32(from_Item.Height))) > SA_Size)
                        {
                            new_y = from_Y + ((to_Y - from_Y) / 2);
                        }
                        else
                        {
                            new_x = from_X + Convert.ToInt32(from_Item.Width) + SA_Size / 2;
                        }
                    }
                    else
                    {
                        if (Math.Abs(from_Y + Convert.ToInt32(from_Item.Height) - to_Y) > SA_Size)
                        {
                            new_y = to_Y + (from_Y - to_Y) / 2;
                        }
                        else
                        {
                            new_x = from_X - Convert.ToInt32(from_Item.Width) - SA_Size / 2;
                        }
                    }
                }
            }

            // Looks for an amplifier already placed here, meaning UnitInfo1=1 on this floor with
            // Y_St within 400 of new_y. The first match gets UnitInfo2=1, and the method ends
            // without drawing.
            DataView DV = new DataView(Utils._dt_D_DrawItem);
            DV.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UnitInfo1=1 AND Delete=0", 
                                            (int)Common.LOOP_TYPE.FLOOR_BASE, Floor, (int)Common.DRAW_KIND.TimerAdapter, "FloorIndex, ItemIndex ASC");
            if (DV.Count > 0)
            {
                for (int i=0; i<DV.Count; i++)
                {
                    Common._DrawItem drawItem = new Common._DrawItem();
                    DrawClass.get_ViewDrawItem(DV, i, out drawItem);
                    if(new_y >= drawItem.Y_St - 400 && new_y <= drawItem.Y_St + 400)
                    {
                        drawItem.UnitInfo2 = 1;
                        DrawClass.Set_D_DrawItem(drawItem, true);
                        return;
                    }
                }
            }

            // Slot 3 of the gi_* arrays describes the new item. Floor_SelectedIndex is switched to
            // the target floor here and set back at the end; there is no return in between.
            int combo = 3;
            int oldFloor = Common.Floor_SelectedIndex;
            Common.Floor_SelectedIndex = Floor;
            Common.gi_X_St[combo] = new_x;
            Common.gi_Y_St[combo] = new_y;
            // The item's box is new_x,new_y plus the Signal_Amplifier image's width and height.
            Common.gi_X[combo] = new_x + img_SA.Width;
            Common.gi_Y[combo] = new_y + img_SA.Height;
            Common.gi_X_Ed[combo] = Common.gi_X[3];
            Common.gi_Y_Ed[combo] = Common.gi_Y[3];
            Common.gi_FillStyleIdx = 1;
            Common.gi_DrawKind = (int)Common.DRAW_KIND.TimerAdapter;

            // Called only after slot 3, the floor, the fill style and the draw kind are set; it
            // returns the newly drawn item.
            DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Common._g_GraphicLayer, Common.gi_X[3], Common.gi_Y[3], out Common._DrawItem drawItem_SA);
            // UnitInfo1=1 marks the amplifier as placed here; the nearby search above and check_SA
            // both test this field. The From indices link it back to the wiring.
            drawItem_SA.UnitInfo1 = 1;
            drawItem_SA.UnitInfo2 = 0;
            drawItem_SA.DrawStatus = (int)Common.DRAW_COLOR_KIND.Standard_Color;
            drawItem_SA.From_FloorIndex = Convert.ToInt32(wiringItem["FloorIndex"]);
            drawItem_SA.From_ItemIndex = Convert.ToInt32(wiringItem["ItemIndex"]);
            DrawClass.Set_D_DrawItem(drawItem_SA, true);

            // Labels at the amplifier's ItemIndex+1 and +2 get DrawStatus 0. check_SA and
            // draw_SA_Wiring reach the amplifier's labels by the same offsets.
            DV = new DataView(Utils._dt_D_DrawItem);
            DV.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (ItemIndex={3} OR ItemIndex={4}) AND Delete=0", 
                                            (int)Common.LOOP_TYPE.FLOOR_BASE, drawItem_SA.FloorIndex, (int)Common.DRAW_KIND.Label, drawItem_SA.ItemIndex + 1, drawItem_SA.ItemIndex + 2);
            if (DV.Count > 0)
            {
                for (int i = 0; i < DV.Count; i++)
                {
                    Common._DrawItem drawItem = new Common._DrawItem();
                    DrawClass.get_ViewDrawItem(DV, i, out drawItem);
                    drawItem.DrawStatus = 0;
                    DrawClass.Set_D_DrawItem(drawItem, true);
                }
            }
            Common.Floor_SelectedIndex = oldFloor;
        }

        /// <summary>
        /// Draws a wire between one amplifier label and Unit_DrawItem and returns its length
        /// rounded to one decimal. It returns 0.0 if a needed item is missing or iPos is -1. iPos 1
        /// uses the label at ItemIndex+1 and runs unit to label; any other value uses the label at
        /// ItemIndex+2 and runs label to unit.
        /// </summary>
        private double draw_SA_Wiring(Common._DrawItem SA_DrawItem, int iPos, Common._DrawItem Unit_DrawItem, out Common._DrawItem WiringDrawItem)
        {
            WiringDrawItem = new Common._DrawItem();
            double p_Length = 0.0;
            DataView dataView;
            int unit_ItemIndex = iPos == 1 ? SA_DrawItem.ItemIndex + 1 : SA_DrawItem.ItemIndex + 2;
            dataView = new DataView(Utils._dt_D_DrawItem);
            dataView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", 
                                                  (int)Common.LOOP_TYPE.FLOOR_BASE, SA_DrawItem.FloorIndex, unit_ItemIndex);
            if (dataView.Count == 0) return p_Length;
            Common._DrawItem unit_Item = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(dataView, 0, out unit_Item);
            Common._DrawItem Item_1 = iPos == 1 ? Unit_DrawItem : unit_Item;
            Common._DrawItem Item_2 = iPos == 1 ? unit_Item : Unit_DrawItem;

            int combo = 3;
            Common.gi_DrawKind = (int)Common.DRAW_KIND.Wiring;
            int oldFloor = Common.Floor_SelectedIndex;
            // The wire is drawn on Item_1's floor, with the room selection reset to 0. The
            // previous floor is put back right after drawing, so the later early returns leave it
            // as it was.
            Common.Floor_SelectedIndex = Item_1.FloorIndex;
            Common.Room_SelectedIndex = 0;
            // For iPos -1 the slot-3 box is zeroed; otherwise it is Item_1's box scaled by
            // gd_Zoom. Example: X_St 500 at zoom 1.5 gives 750.
            if(iPos == -1)
            {
                Common.gi_X_St[combo] = 0;  Common.gi_Y_St[combo] = 0;
                Common.gi_X[combo] = 0; Common.gi_Y[combo] = 0;
                Common.gi_X_Ed[combo] = 0; Common.gi_Y_Ed[combo] = 0;
            }
            else
            {
                Common.gi_X_St[combo] = Convert.ToInt32(Convert.ToDouble(Item_1.X_St) * Common.gd_Zoom);
                Common.gi_Y_St[combo] = Convert.ToInt32(Convert.ToDouble(Item_1.Y_St) * Common.gd_Zoom);
                Common.gi_X[combo] = Common.gi_X_St[combo] + Convert.ToInt32(Convert.ToDouble(Item_1.Width) * Common.gd_Zoom);
                Common.gi_Y[combo] = Common.gi_Y_St[combo] + Convert.ToInt32(Convert.ToDouble(Item_1.Height) * Common.gd_Zoom);
                Common.gi_X_Ed[combo] = Common.gi_X[combo];
                Common.gi_Y_Ed[combo] = Common.gi_Y[combo];
            }
            Common.gi_FillStyleIdx = 1;
            Common.gi_WiringKind = 1;
            // Advances the per-floor item counter for slot 3 before the draw call creates the
            // wiring item.
            Common.gi_ItemIndex[combo, Common.Floor_SelectedIndex] += 1;
            DrawClass.pictureBox_MouseDown_End(Common.gi_LayerIdx, Common._g_GraphicLayer, Unit_DrawItem.X_St, Unit_DrawItem.Y_St, out WiringDrawItem);

            Common.Floor_SelectedIndex = oldFloor;

            // Re-reads both endpoints on the amplifier's layer and floor, not Item_1's, to fill in
            // the wiring's From and To indices.
            dataView = new DataView(Utils._dt_D_DrawItem);
            dataView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                   SA_DrawItem.Layer, SA_DrawItem.FloorIndex, Item_1.ItemIndex);
            if (dataView.Count == 0) return p_Length;
            Common._DrawItem from_Item = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(dataView, 0, out from_Item);
            WiringDrawItem.From_FloorIndex = from_Item.FloorIndex;
            WiringDrawItem.From_ItemIndex = from_Item.ItemIndex;

            dataView = new DataView(Utils._dt_D_DrawItem);
            dataView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                                                   SA_DrawItem.Layer, SA_DrawItem.FloorIndex, Item_2.ItemIndex);
            if (dataView.Count == 0) return p_Length;
            Common._DrawItem to_Item = new Common._DrawItem();
            DrawClass.get_ViewDrawItem(dataView, 0, out to_Item);
            WiringDrawItem.To_FloorIndex = to_Item.FloorIndex;
            WiringDrawItem.To_ItemIndex = to_Item.ItemIndex;

            // With iPos -1 the wiring gets its endpoints but is not routed, measured, or passed to
            // Set_D_DrawItem.
            if (iPos == -1) return p_Length;

            List<Common._Zahyo> zahyo = new List<Common._Zahyo>();
            // The auto-routed point list is kept only when drawAutoWiring reports success. The
            // length is still measured either way.
            if(DrawClass.drawAutoWiring(WiringDrawItem, from_Item, to_Item, out zahyo))
            {
                WiringDrawItem._ZahyoList = zahyo;
            }
            bool bLinear;
            bool bFitted;
            bool bExtraction;
            DrawClass.make_PipeLength(WiringDrawItem, out bLinear, out bFitted, out bExtraction, out WiringDrawItem);
            // make_PipeLength leaves the length in fValue1, which is rounded to one decimal:
            // 12.345 becomes 12.3.
            p_Length = Math.Round(Convert.ToDouble(WiringDrawItem.fValue1), 1);

            DrawClass.drawPipingLength(WiringDrawItem, out WiringDrawItem);

            DrawClass.Set_D_DrawItem(WiringDrawItem, true);
            return p_Length;
        }

        /// <summary>
        /// Tells whether wiringItem starts from an amplifier already marked connected in SA_List.
        /// itemIndex is treated as a label index, so its core item is looked for at itemIndex-1 or
        /// itemIndex-2. set_length always returns the given length. The SA indices stay -1 unless
        /// an amplifier match is found below.
        /// </summary>
        private bool check_SA(DataRow wiringItem, List<SignalAmp> SA_List, int itemIndex, target FromTo, double length,
                                    out DataRow core_item, out double set_length, out int SA_FloorIndex, out int SA_ItemIndex)
        {
            SA_FloorIndex = SA_ItemIndex = -1;
            core_item = null;
            bool From_SA = false;
            set_length = length;
            DataRow[] wirings = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND (ItemIndex={2} OR ItemIndex={3}) AND Delete=0", 
                                                wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), itemIndex - 1, itemIndex - 2));
            if (wirings.Length != 0)
            {
                for(int n = 0; n < wirings.Length; n++)
                {
                    // Takes the first of those rows that is an amplifier, outdoor unit, key box or
                    // indoor unit. If there is none, the answer is false.
                    if (Convert.ToInt32(wirings[n]["Kind"]) == (int)Common.DRAW_KIND.TimerAdapter
                        || Convert.ToInt32(wirings[n]["Kind"]) == (int)Common.DRAW_KIND.Outdoor
                        || Convert.ToInt32(wirings[n]["Kind"]) == (int)Common.DRAW_KIND.Key_Box
                        || Convert.ToInt32(wirings[n]["Kind"]) == (int)Common.DRAW_KIND.Indoor)
                    {
                        core_item = wirings[n];
                        break;
                    }
                }
                if (core_item == null) return From_SA;

                bool From_Item = false;
                // An amplifier with DrawStatus 0 whose From indices point back at this wiring (as
                // draw_SA sets them) takes priority as the core item.
                DataRow[] To_Item = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND DrawStatus=0 AND Delete=0", 
                                                                    wiringItem["Layer"].ToString(), wiringItem["FloorIndex"].ToString(), (int)Common.DRAW_KIND.TimerAdapter));
                if (To_Item.Length != 0)
                {
                    for (int n = 0; n < To_Item.Length; n++)
                    {
                        if (Convert.ToInt32(To_Item[n]["From_FloorIndex"]) == Convert.ToInt32(wiringItem["FloorIndex"]) 
                            && Convert.ToInt32(To_Item[n]["From_ItemIndex"]) == Convert.ToInt32(wiringItem["ItemIndex"]))
                        {
                            From_Item = true;
                            core_item = To_Item[n];
                            break;
                        }
                    }
                }

                // Goes on only for an amplifier whose UnitInfo1 is 0 (not one marked by draw_SA)
                // or one linked back to this wiring. Either way, its floor and item index are
                // reported.
                if ((Convert.ToInt32(core_item["Kind"]) == (int)Common.DRAW_KIND.TimerAdapter && Convert.ToInt32(core_item["UnitInfo1"]) == 0) || From_Item)
                {
                    SA_FloorIndex = Convert.ToInt32(core_item["FloorIndex"]);
                    SA_ItemIndex = Convert.ToInt32(core_item["ItemIndex"]);
                    for (int n = 0; n < SA_List.Count; n++)
                    {
                        SignalAmp sItem = SA_List[n];
                        if(sItem.FloorIndex == SA_FloorIndex
                            && sItem.ItemIndex == SA_ItemIndex)
                        {
                            // A matching list entry with Connect set gives true. A linked
                            // amplifier that is not connected gives false at once. Other
                            // non-matches keep scanning.
                            if (sItem.Connect == true)
                            {
                                From_SA = true;
                                return From_SA;
                            }
                            else if (From_Item == true)
                            {
                                From_SA = false;
                                return From_SA;
                            }
                        }
                    }
                }
            }
            // Reached when no core item qualified or no SA_List entry settled the answer; the
            // result is false.
            return From_SA;
        }
    }
}

/*
 * Draws one VRF system's wiring diagram, one page per call. Draw_VRF_Network reads the system's
 * rows from dTbl_D_SA_Node and puts them in wiring order, adding signal-amplifier rows where the
 * segment or divide changes or where getSignalAmp reports one. It then places each node as a box
 * on _bmp, and the last digit of each point key records the box's column. It stops near the bottom
 * of the bitmap and joins the boxes with draw_TransmissionLine, whose path depends on the from and
 * to columns. The returned key goes back in as sCheckKey to draw the next page, and gb_Serial
 * switches between chained and split wiring.
 */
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
        /// <summary>
        /// Returns the key of the last node placed when the page fills up, or an empty string when
        /// no nodes remain. An empty sCheckKey means the first page, which also draws the headings.
        /// </summary>
        public string Draw_VRF_Network(int pi_VRF_Index, DataView dView_D_Outdoor, DataView dView_D_Indoor, string sCheckKey)
        {
            string nextKey = string.Empty;
            Dictionary<int, DataRow> nodes = new Dictionary<int, DataRow>();
            DataView nodeView = new DataView(dTbl_D_SA_Node);
            // Keeps this system's outdoor rows and its Outdr_Type 0 rows; sorting by SA_Seqno
            // gives the wiring order used for the node keys.
            nodeView.RowFilter = string.Format("VRF_Index={0} AND (Node_Kind='Outdoor' OR Outdr_Type=0)", pi_VRF_Index);
            nodeView.Sort = "VRF_Index, SA_Seqno";
            int segment = -1;
            int divide = -1;
            int lastOutdoorIndex = -1;
            // Node keys start at 100, so key 0 stays free for the first signal amplifier, which
            // sorts ahead of every other node when drawing.
            int key = 100;
            bool hasFirstAmp = false;
            int firstKey = key;
            string lastOutdoorName = "";
            // Holds node keys after which the non-serial z-line to the next unit is not drawn;
            // they become splitPoints during drawing.
            List<int> breakKeys = new List<int>();
            string unitName = "";
            int outdoorKey = key;

            for (int row = 0; row < nodeView.Count; row++)
            {
                DataRowView current = nodeView[row];
                // The first row only records the starting segment and divide, so no amplifier is
                // inserted before it.
                if (segment < 0)
                {
                    segment = Convert.ToInt32(current["SA_Segment"]);
                    divide = Convert.ToInt32(current["SA_Divide"]);
                }
                else if (segment != Convert.ToInt32(current["SA_Segment"]) || divide != Convert.ToInt32(current["SA_Divide"]))
                {
                    // In serial mode each segment or divide change inserts one amplifier named
                    // after the previous segment number; for example, moving into segment 3 adds
                    // "Signal Amplifier2".
                    if (gb_Serial)
                    {
                        DataRow amp = dTbl_D_SA_Node.NewRow();
                        amp["VRF_Index"] = Convert.ToInt32(current["VRF_Index"]);
                        amp["SA_Seqno"] = Convert.ToInt32(current["SA_Seqno"]);
                        amp["SA_Segment"] = Convert.ToInt32(current["SA_Segment"]);
                        amp["SA_Divide"] = Convert.ToInt32(current["SA_Divide"]);
                        amp["Outdr_Index"] = Convert.ToInt32(current["Outdr_Index"]);
                        amp["Outdr_Type"] = 0;
                        amp["Node_Uname"] = string.Format("Signal Amplifier{0}", Convert.ToInt32(current["SA_Segment"]) - 1);
                        amp["Node_Kind"] = "SA";
                        nodes.Add(key++, amp);
                    }
                    else if (Convert.ToInt32(current["SA_Divide"]) > 0)
                    {
                        int outdrIndex = current["Node_Kind"].ToString() == "Outdoor" ? 0 : Convert.ToInt32(current["Outdr_Index"]);
                        DataRow amp = dTbl_D_SA_Node.NewRow();
                        amp["VRF_Index"] = Convert.ToInt32(current["VRF_Index"]);
                        amp["SA_Seqno"] = Convert.ToInt32(current["SA_Seqno"]);
                        amp["SA_Segment"] = Convert.ToInt32(current["SA_Segment"]);
                        amp["SA_Divide"] = Convert.ToInt32(current["SA_Divide"]);
                        amp["Outdr_Index"] = outdrIndex;
                        amp["Outdr_Type"] = 0;
                        amp["Node_Uname"] = string.Format("Signal Amplifier{0}-{1}", Convert.ToInt32(current["SA_Segment"]), Convert.ToInt32(current["SA_Divide"]));
                        amp["Node_Kind"] = "SA";
                        nodes.Add(key, amp);
                        string kind = current["Node_Kind"].ToString();
                        unitName = current["Node_UName"].ToString();
                        if (kind == "Outdoor" && unitName != lastOutdoorName)
                        {
                            // Setting lastOutdoorName here makes the outdoor check below false for
                            // this same row.
                            lastOutdoorName = unitName;
                            // Before any first amplifier, ampKey is 0, which never equals firstKey
                            // (100), so the key is always recorded. After that, it is recorded
                            // unless this amplifier took key 100.
                            int ampKey = hasFirstAmp ? key : 0;
                            if (ampKey != firstKey)
                            {
                                breakKeys.Add(key);
                            }
                        }
                        key++;
                    }
                    segment = Convert.ToInt32(current["SA_Segment"]);
                    divide = Convert.ToInt32(current["SA_Divide"]);
                }

                string nodeKind = current["Node_Kind"].ToString();
                unitName = current["Node_UName"].ToString();
                // An outdoor row with a new name may bring its own signal amplifier and the
                // outdoor unit itself.
                if (nodeKind == "Outdoor" && unitName != lastOutdoorName)
                {
                    DataRow signalAmp = dTbl_D_SA_Node.NewRow();
                    // getSignalAmp fills signalAmp for this outdoor index; a positive result means
                    // an amplifier exists.
                    if (getSignalAmp(Convert.ToInt32(current["Outdr_Index"]), signalAmp, true) > 0)
                    {
                        if (!hasFirstAmp)
                        {
                            nodes.Add(0, signalAmp);
                            hasFirstAmp = true;
                        }
                        else
                        {
                            // If the node just added (key - 1) is an outdoor unit, the earlier
                            // outdoor's key becomes a break, so no z-line joins it to this new
                            // amplifier.
                            if (lastOutdoorIndex != Convert.ToInt32(current["Outdr_Index"]) && key > 100)
                            {
                                DataRow previous = null;
                                nodes.TryGetValue(key - 1, out previous);
                                if (previous["Node_Kind"].ToString() == "Outdoor")
                                {
                                    breakKeys.Add(outdoorKey);
                                }
                            }
                            nodes.Add(key++, signalAmp);
                        }
                    }
                    // Adds each outdoor index only once, even when its rows repeat.
                    if (lastOutdoorIndex != Convert.ToInt32(current["Outdr_Index"]))
                    {
                        outdoorKey = key;
                        nodes.Add(key++, current.Row);
                        lastOutdoorIndex = Convert.ToInt32(current["Outdr_Index"]);
                    }
                }
                // Adds every Outdr_Type 0 row after any amplifier or outdoor node inserted for it.
                if (Convert.ToInt32(current["Outdr_Type"]) == 0)
                {
                    nodes.Add(key++, current.Row);
                }
            }

            // Creates the page bitmap in _bmp; its height later limits how many rows fit on the
            // page.
            make_List_bmp(out _bmp, 3, "1", "1");
            int posX = gi_List_Cntr_BiasX + 60;
            int posY = gi_List_Cntr_BiasY + 10;
            bool started = false;
            bool continued = false;
            // First page only: draws the section headings from language entries 1997 and 1998, the
            // second formatted with the VRF index.
            if (sCheckKey == string.Empty)
            {
                string title = string.Format("2 {0}", ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1997));
                DXF_MLTEXT(title, g_fntT2, g_BlackBrush, 4, 4f, false);
                title = "2.1 " + string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1998), pi_VRF_Index);
                DXF_MLTEXT(title, g_fntX1, g_BlackBrush, 4, 24f, false);
                started = true;
            }

            // Point keys are drawn*10+column. Column 1 is an outdoor box and column 4 a network
            // box, both at posX; column 2 is at offset 300 and column 3 at offset 600. For
            // example, the fifth box drawn (drawn 4) in column 2 gets key 42.
            Dictionary<int, Point> unitPoints = new Dictionary<int, Point>();
            Dictionary<int, Point> splitPoints = new Dictionary<int, Point>();
            Dictionary<int, Point> outdoorPoints = new Dictionary<int, Point>();
            Point point = default(Point);
            int lastColumn = 0;
            int rowHeight = 60;
            int drawn = 0;

            foreach (KeyValuePair<int, DataRow> node in nodes.OrderBy(n => n.Key))
            {
                // On later pages, nodes up to and including sCheckKey were drawn already, so
                // drawing starts with the next key.
                if (!started)
                {
                    if (sCheckKey == node.Key.ToString())
                    {
                        started = true;
                    }
                    continue;
                }

                DataRow unit = node.Value;
                // && binds tighter than ||, so a Network node takes this branch whatever its
                // Outdr_Index.
                if (Convert.ToInt32(unit["Outdr_Index"]) > 0 && Convert.ToInt32(unit["Outdr_Type"]) > 0 || unit["Node_Kind"].ToString() == "Network")
                {
                    if (Convert.ToInt32(unit["Outdr_Index"]) > 0)
                    {
                        // After a column-2 box, posY has already moved down, so this box stays on
                        // the current row; otherwise it moves down one row.
                        posY = lastColumn == 2 ? posY : posY + rowHeight;
                        DXF_Outdoor(posX, posY, 200, 60, false);
                        DXF_MLTEXT(unit["Node_Uname"].ToString(), g_fntT2, g_BlackBrush, posX + 10, posY + 6, false);
                        // The x1,x2 terminals are labelled at the top right; the z1,z2 terminals,
                        // used only in non-serial wiring, are labelled lower down.
                        DXF_MLTEXT("x1,x2", g_fntT2, g_Brush, posX + 160, posY + 6, false);
                        if (!gb_Serial)
                        {
                            DXF_MLTEXT("z1,z2", g_fntT2, g_Brush, posX + 160, posY + 42, false);
                        }
                        point = new Point(posX, posY);
                        unitPoints.Add(drawn * 10 + 1, point);
                        outdoorPoints.Add(drawn * 10 + 1, point);
                    }
                    else
                    {
                        posY = lastColumn == 2 ? posY : posY + rowHeight;
                        DXF_Outdoor(posX, posY, 200, 60, false);
                        DXF_MLTEXT(unit["Node_Uname"].ToString(), g_fntT2, g_BlackBrush, posX + 10, posY + 6, false);
                        DXF_MLTEXT("x1,x2", g_fntT2, g_Brush, posX + 160, posY + 6, false);
                        point = new Point(posX, posY);
                        unitPoints.Add(drawn * 10 + 4, point);
                    }
                    lastColumn = 1;
                }
                else
                {
                    string kind = unit["Node_Kind"].ToString().Trim();
                    // Moves any "(" in the unit name onto a new line so long names fit the box.
                    string label = unit["Node_Uname"].ToString().Trim().Replace("(", Environment.NewLine + "(");
                    string imageText;
                    CtrlId2ImageIndex(kind, out imageText);
                    int offsetX;
                    int column;
                    // drawn counts only the boxes on this page but is compared with the total node
                    // count, so the else branch covers the last node of a single-page run.
                    if (drawn < nodes.Count - 1)
                    {
                        if (Convert.ToInt32(unit["Outdr_Index"]) == 0)
                        {
                            offsetX = 300;
                            column = 2;
                            // Example with bias 0: an outdoor box at 70 leaves posY at 130, so a
                            // column-2 unit lands at 130. The next column-2 unit moves down an
                            // extra row, to 250.
                            posY = lastColumn == 2 ? posY + rowHeight : posY;
                        }
                        else
                        {
                            offsetX = 600;
                            column = 3;
                            // A column-3 unit after an outdoor goes back up to the outdoor's row.
                            // For example, outdoor at 70 leaves posY at 130, so the unit lands at
                            // 70.
                            posY = lastColumn == 1 ? posY - rowHeight : posY + rowHeight;
                        }
                        lastColumn = column;
                    }
                    else
                    {
                        // In serial mode the last node takes Outdr_Index from the node at key - 1,
                        // and writes it into the row itself.
                        if (gb_Serial)
                        {
                            DataRow previous = nodes.ContainsKey(node.Key - 1) ? nodes[node.Key - 1] : null;
                            unit["Outdr_Index"] = previous["Outdr_Index"];
                        }
                        offsetX = Convert.ToInt32(unit["Outdr_Index"]) == 0 ? 300 : 600;
                        column = Convert.ToInt32(unit["Outdr_Index"]) == 0 ? 2 : 3;
                        if (lastColumn == 1)
                        {
                            posY = column == 2 ? posY : posY - rowHeight;
                        }
                        else
                        {
                            posY += rowHeight;
                        }
                    }
                    DXF_Outdoor(posX + offsetX, posY, 200, 60, false);
                    DXF_MLTEXT(label, g_fntT2, g_BlackBrush, posX + offsetX + 10, posY + 24, false);
                    DXF_MLTEXT(imageText, g_fntT2, g_Brush, posX + offsetX + 10, posY + 6, false);
                    point = new Point(posX + offsetX, posY);
                    unitPoints.Add(drawn * 10 + column, point);
                }

                // Every node advances posY by one row; the adjustments above offset this when
                // boxes share or skip rows.
                posY += rowHeight;
                // The page is full when fewer than two rows fit below posY. For example, with a
                // bitmap height of 800, drawing stops once posY passes 680.
                if (posY + rowHeight * 2 > _bmp.Height)
                {
                    if (drawn < nodes.Count - 1)
                    {
                        nextKey = node.Key.ToString();
                        continued = true;
                    }
                    // Drawing goes past the limit only while the next key holds a unit with
                    // positive Outdr_Index and Outdr_Type 0, so such units stay on the page with
                    // their outdoor box. If there is no next node, the page ends with an empty
                    // nextKey.
                    DataRow next = nodes.ContainsKey(node.Key + 1) ? nodes[node.Key + 1] : null;
                    if (next == null)
                    {
                        nextKey = string.Empty;
                        continued = false;
                        break;
                    }
                    if (Convert.ToInt32(next["Outdr_Index"]) == 0)
                    {
                        break;
                    }
                    if (Convert.ToInt32(next["Outdr_Type"]) > 0)
                    {
                        break;
                    }
                }
                // Find returns 0 when the key is absent, so key 0 can never mark a split.
                if (breakKeys.Find(x => x == node.Key) != 0)
                {
                    splitPoints.Add(drawn, point);
                }
                drawn++;
            }

            // On a later page, draws a line from the top edge (Y 0) into the first box: down the
            // right gutter (X+220) for column 1 or 4, otherwise down the left gutter (X-20).
            if (sCheckKey != string.Empty && unitPoints.Count > 0)
            {
                KeyValuePair<int, Point> first = unitPoints.ElementAt(0);
                List<Point> line = new List<Point>();
                int firstColumn = first.Key % 10;
                Point firstPoint = first.Value;
                // 12 is the x-line level and 48 the z-line level, six pixels below where the x1,x2
                // and z1,z2 labels are written.
                int lineOffset = gb_Serial ? 12 : 48;
                if (firstColumn == 1 || firstColumn == 4)
                {
                    line.Add(new Point(firstPoint.X + 220, 0));
                    line.Add(new Point(firstPoint.X + 220, firstPoint.Y + lineOffset - 12));
                    line.Add(new Point(firstPoint.X + 200, firstPoint.Y + lineOffset));
                }
                else
                {
                    line.Add(new Point(firstPoint.X - 20, 0));
                    line.Add(new Point(firstPoint.X - 20, firstPoint.Y));
                    line.Add(new Point(firstPoint.X, firstPoint.Y + 12));
                }
                for (int j = 0; j < line.Count - 1; j++)
                {
                    _g.DrawLine(Greenpen[1], line[j].X, line[j].Y, line[j + 1].X, line[j + 1].Y);
                }
                line.Clear();
            }

            // Serial wiring chains each pair of neighbouring units, in the order ElementAt
            // enumerates them, with x-level lines.
            if (gb_Serial)
            {
                for (int j = 0; j < unitPoints.Count - 1; j++)
                {
                    KeyValuePair<int, Point> fromUnit = unitPoints.ElementAt(j);
                    KeyValuePair<int, Point> toUnit = unitPoints.ElementAt(j + 1);
                    draw_TransmissionLine(fromUnit, toUnit, true);
                }
            }
            else
            {
                for (int j = 0; j < unitPoints.Count - 1; j++)
                {
                    KeyValuePair<int, Point> fromUnit = unitPoints.ElementAt(j);
                    KeyValuePair<int, Point> toUnit = unitPoints.ElementAt(j + 1);
                    // No z-line leaves a unit recorded as a split point.
                    if (!splitPoints.ContainsValue(fromUnit.Value))
                    {
                        draw_TransmissionLine(fromUnit, toUnit, false);
                    }
                    // Units on the same row, such as an outdoor box and its column-3 unit, also
                    // get an x-line from the earlier unit to the first later unit that is not in
                    // column 3.
                    if (fromUnit.Value.Y == toUnit.Value.Y)
                    {
                        for (int k = j + 1; k < unitPoints.Count; k++)
                        {
                            KeyValuePair<int, Point> target = unitPoints.ElementAt(k);
                            if (target.Key % 10 != 3)
                            {
                                draw_TransmissionLine(fromUnit, target, true);
                                break;
                            }
                        }
                    }
                }
                // Outdoor boxes are also chained to each other with z-lines.
                for (int j = 0; j < outdoorPoints.Count - 1; j++)
                {
                    KeyValuePair<int, Point> fromUnit = outdoorPoints.ElementAt(j);
                    KeyValuePair<int, Point> toUnit = outdoorPoints.ElementAt(j + 1);
                    draw_TransmissionLine(fromUnit, toUnit, false);
                }
            }

            // When the page continues, draws a line from the last box down to the bitmap's bottom
            // edge.
            if (continued)
            {
                KeyValuePair<int, Point> last = unitPoints.ElementAt(unitPoints.Count - 1);
                List<Point> line = new List<Point>();
                int lastUnitColumn = last.Key % 10;
                Point lastPoint = last.Value;
                switch (lastUnitColumn)
                {
                    case 1:
                    case 4:
                        // Column 1 and 4 boxes sit at posX, so the line leaves through the right
                        // gutter of the outdoor column.
                        lastPoint.X = posX;
                        line.Add(new Point(lastPoint.X + 200, lastPoint.Y + 48));
                        line.Add(new Point(lastPoint.X + 220, lastPoint.Y + 48 + 12));
                        line.Add(new Point(lastPoint.X + 220, _bmp.Height));
                        break;
                    case 2:
                        line.Add(new Point(lastPoint.X, lastPoint.Y + 10));
                        line.Add(new Point(lastPoint.X - 20, lastPoint.Y + 20));
                        line.Add(new Point(lastPoint.X - 20, _bmp.Height));
                        break;
                    case 3:
                        // For a column-3 box, the unit before it decides the side. After an
                        // outdoor, the line drops from the outdoor's right gutter at the shared
                        // row; otherwise it drops from the column-3 box's left gutter. A lone unit
                        // draws no line.
                        if (unitPoints.Count > 1)
                        {
                            lastUnitColumn = unitPoints.ElementAt(unitPoints.Count - 2).Key % 10;
                            if (lastUnitColumn == 1)
                            {
                                lastPoint.X = posX;
                                line.Add(new Point(lastPoint.X + 200, lastPoint.Y + 48));
                                line.Add(new Point(lastPoint.X + 220, lastPoint.Y + 48 + 12));
                                line.Add(new Point(lastPoint.X + 220, _bmp.Height));
                            }
                            else
                            {
                                line.Add(new Point(lastPoint.X, lastPoint.Y + 10));
                                line.Add(new Point(lastPoint.X - 20, lastPoint.Y + 20));
                                line.Add(new Point(lastPoint.X - 20, _bmp.Height));
                            }
                        }
                        break;
                }
                for (int j = 0; j < line.Count - 1; j++)
                {
                    _g.DrawLine(Greenpen[1], line[j].X, line[j].Y, line[j + 1].X, line[j + 1].Y);
                }
                line.Clear();
            }

            // Empties the working collections before returning the resume key.
            nodes.Clear();
            unitPoints.Clear();
            splitPoints.Clear();
            outdoorPoints.Clear();
            breakKeys.Clear();
            return nextKey;
        }

        /// <summary>
        /// Draws a polyline chosen by fromColumn*10+toColumn; keys 11 and 22, for example, give
        /// case 12. Boxes are 200 wide, so X+200 is the right edge, X+220 the right gutter and X-20
        /// the left gutter. bXZ_Flag picks the x level (12) or z level (48), though several cases
        /// force 12. Pairs not listed, such as 23 or 32, leave the list empty and draw nothing.
        /// </summary>
        private void draw_TransmissionLine(KeyValuePair<int, Point> fromUnit, KeyValuePair<int, Point> toUnit, bool bXZ_Flag)
        {
            List<Point> list = new List<Point>();
            Point value = fromUnit.Value;
            Point value2 = toUnit.Value;
            int yOffset = (bXZ_Flag ? 12 : 48);
            switch (checked(fromUnit.Key % 10 * 10 + toUnit.Key % 10))
            {
                // Outdoor to outdoor: out of the right edge, a short diagonal into the right
                // gutter, down it, and back into the target's right edge.
                case 11:
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value.X + 220, value.Y + yOffset + 12));
                    list.Add(new Point(value.X + 220, value2.Y + yOffset - 12));
                    list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    break;
                // Outdoor to column 2: across the row to the target's left gutter, down it, and
                // into the target's left edge.
                case 12:
                    if (bXZ_Flag)
                    {
                        list.Add(new Point(value.X + 200, value.Y + yOffset));
                        list.Add(new Point(value2.X - 20, value.Y + yOffset));
                        list.Add(new Point(value2.X - 20, value2.Y));
                        list.Add(new Point(value2.X, value2.Y + yOffset));
                    }
                    else
                    {
                        list.Add(new Point(value.X + 200, value.Y + yOffset));
                        list.Add(new Point(value2.X - 20, value.Y + yOffset));
                        list.Add(new Point(value2.X - 20, value2.Y));
                        list.Add(new Point(value2.X, value2.Y + yOffset));
                    }
                    break;
                // Outdoor to column 3 at the x level: one straight segment, since these boxes
                // share a row.
                case 13:
                    yOffset = 12;
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value2.X, value2.Y + yOffset));
                    break;
                // Column 2 back to an outdoor: through the left gutter, ending at the outdoor's
                // right edge 20 below its top.
                case 21:
                    list.Add(new Point(value.X, value.Y + 10));
                    list.Add(new Point(value.X - 20, value.Y + 20));
                    list.Add(new Point(value.X - 20, value2.Y + 20));
                    list.Add(new Point(value2.X + 200, value2.Y + 20));
                    break;
                // Column 2 to column 2: down the shared left gutter and into the lower box's left
                // edge.
                case 22:
                    list.Add(new Point(value.X, value.Y + 10));
                    list.Add(new Point(value.X - 20, value.Y + 20));
                    list.Add(new Point(value.X - 20, value2.Y));
                    list.Add(new Point(value2.X, value2.Y + 12));
                    break;
                // Column 2 to a network box: down the left gutter, across to the network box's
                // right gutter, and into its right edge at the x level.
                case 24:
                    yOffset = 12;
                    list.Add(new Point(value.X, value.Y + 10));
                    list.Add(new Point(value.X - 20, value.Y + 20));
                    list.Add(new Point(value.X - 20, value2.Y));
                    list.Add(new Point(value2.X + 220, value2.Y));
                    list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    break;
                // Column 3 to an outdoor is drawn only for x-lines; with the flag false the list
                // stays empty.
                case 31:
                    if (bXZ_Flag)
                    {
                        list.Add(new Point(value.X, value.Y + 12));
                        list.Add(new Point(value.X - 20, value.Y + 22));
                        list.Add(new Point(value.X - 20, value2.Y));
                        list.Add(new Point(value2.X + 220, value2.Y));
                        list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    }
                    break;
                case 33:
                    list.Add(new Point(value.X, value.Y + 12));
                    list.Add(new Point(value.X - 20, value.Y + 22));
                    list.Add(new Point(value.X - 20, value2.Y));
                    list.Add(new Point(value2.X, value2.Y + 12));
                    break;
                // Outdoor to network: leaves at the flag's level but enters the network box at the
                // x level.
                case 14:
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value.X + 220, value.Y + yOffset + 12));
                    yOffset = 12;
                    list.Add(new Point(value.X + 220, value2.Y + yOffset - 12));
                    list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    break;
                case 44:
                    yOffset = 12;
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value.X + 220, value.Y + yOffset + 12));
                    list.Add(new Point(value.X + 220, value2.Y + yOffset - 12));
                    list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    break;
                // Network to outdoor: leaves at the x level and enters at the z level in
                // non-serial mode, whatever the flag.
                case 41:
                    yOffset = 12;
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value.X + 220, value.Y + yOffset + 12));
                    yOffset = ((!gb_Serial) ? 48 : 12);
                    list.Add(new Point(value.X + 220, value2.Y + yOffset - 12));
                    list.Add(new Point(value2.X + 200, value2.Y + yOffset));
                    break;
                // Network to column 2: through the network box's right gutter, across to the
                // target's left gutter, and into its left edge.
                case 42:
                    yOffset = 12;
                    list.Add(new Point(value.X + 200, value.Y + yOffset));
                    list.Add(new Point(value.X + 220, value.Y + yOffset + 12));
                    list.Add(new Point(value2.X - 20, value.Y + yOffset + 12));
                    list.Add(new Point(value2.X - 20, value2.Y));
                    list.Add(new Point(value2.X, value2.Y + 12));
                    break;
            }
            // Joins each pair of neighbouring points with Greenpen[1]; a list with fewer than two
            // points draws nothing.
            for (int i = 0; i < checked(list.Count - 1); i = checked(i + 1))
            {
                _g.DrawLine(Greenpen[1], list[i].X, list[i].Y, list[i + 1].X, list[i + 1].Y);
            }
            list.Clear();
        }
    }
}

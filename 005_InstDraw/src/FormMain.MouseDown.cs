/*
 * Handles a mouse press on the drawing surface by first running a selection and editing phase,
 * then an action phase chosen by the global draw mode (gi_DrawMode). Both phases read and write
 * shared state: per-layer coordinate arrays in Module.Common, the current draw kind and toolbox
 * kind, and the form's _iStat and _iMove fields, which together track whether the user is idle,
 * moving, resizing or placing. Many branches return early once they have handled the press, so the
 * order of checks decides which action wins. In draw mode 1, line kinds are passed to
 * MouseDown_DrawPolygonPoint. That method adds one vertex to a polyline record in the
 * _dt_D_DrawItem table: it creates the record on the first press, ties kinds 50 and 60 to the
 * object under the pointer, then recomputes the bounding box and saves the record. A start
 * coordinate of -1 in gi_X_St and gi_Y_St means no start point is recorded for that layer.
 */
namespace Inst_Draw
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every path reads its coordinates from e.X and e.Y, which are screen pixels; stored
        /// drawing coordinates are those values divided by gd_Zoom.
        /// </summary>
        private void pictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Left maps to 1, Right to 2, and any other value, including a middle button or no
            // button, maps to 3.
            mouseButton = e.Button == System.Windows.Forms.MouseButtons.Left ? 1 : e.Button == System.Windows.Forms.MouseButtons.Right ? 2 : 3;
            // The layer is captured once for indexing the per-layer arrays; only the kind 8 branch
            // below reassigns it, to 0.
            int layer = Module.Common.gi_LayerIdx;
            // This float copy is used only for the move and resize call in modes 2 and 3; every
            // other branch reads Module.Common.gd_Zoom directly.
            float gd_Zoom = (float)Module.Common.gd_Zoom;
            // Mode 18 skips the whole selection phase and goes straight to the scale handling
            // further down.
            if (Module.Common.gi_DrawMode != 18)
            {
                // Mode 21 ignores the press completely and leaves all state unchanged.
                if (Module.Common.gi_DrawMode == 21)
                {
                    return;
                }
                // The raw pixel position becomes the layer's current point before any branch runs,
                // so even presses that return early leave it updated.
                Module.Common.gi_X[layer] = e.X;
                Module.Common.gi_Y[layer] = e.Y;
                bool isSelected;
                // selectIdx stays -1 until get_SelectObject fills it through its out parameter.
                int selectIdx = -1;
                // Set true when a layer 3 toolbox kind is adopted directly. It makes the later
                // selection checks skip, so the press falls through to placement in draw mode 1,
                // even over an existing item.
                bool toolKindSelected = false;
                // Every path inside this right-button branch returns, so a right press never draws
                // or places anything.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // While the EndDrawLine menu item is enabled, a right press does nothing at
                    // all.
                    if (EndDrawLine_ToolStripMenuItem.Enabled)
                    {
                        return;
                    }
                    // For every draw kind except 100, the selection list is replaced with an empty
                    // list; kind 100 keeps its current list.
                    if (Module.Common.gi_DrawKind != 100)
                    {
                        Module.Common._SelectDrawItemList = new System.Collections.Generic.List<Module.Common._DrawItem>();
                    }
                    // getDrawItem returns the index of the item under the pointer or -1 on a miss.
                    // Every call in this file passes the same fixed arguments after the zoom; only
                    // the kind filter list varies.
                    int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                    // Modes 5 and 6 keep their current target. Other modes take the hit index, so
                    // a miss stores -1 and clears the target.
                    if (Module.Common.gi_DrawMode != 5 && Module.Common.gi_DrawMode != 6)
                    {
                        Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = hitIdx;
                    }
                    // The right-press position is kept per layer; left and middle presses reset it
                    // to -1 just below.
                    Module.Common.gi_Right_Button_X[layer] = e.X;
                    Module.Common.gi_Right_Button_Y[layer] = e.Y;
                    // The context menu is enabled only when get_SelectObject reports a selection;
                    // nothing on this path disables it again.
                    isSelected = this.get_SelectObject(sender, e, out selectIdx, true, -1);
                    if (isSelected)
                    {
                        this.contextMenuStrip1.Enabled = true;
                    }
                    return;
                }
                // A value of -1 in these arrays marks that the current press is not a right press.
                Module.Common.gi_Right_Button_X[layer] = -1;
                Module.Common.gi_Right_Button_Y[layer] = -1;
                // These layer 3 rules apply in three cases: the Disposition radio is checked;
                // Piping is checked with any toolbox kind but 50; or either W radio is checked
                // with any toolbox kind but 60. For example, Piping with toolbox kind 50 skips
                // this block, and the generic phase below sets draw kind 50.
                if (Module.Common.gi_LayerIdx == 3 && (this.radioButton_Disposition.Checked || (this.radioButton_Piping.Checked && Module.Common.gi_ToolBoxDrawKind != 50) || ((this.radioButton_W_Trans.Checked || this.radioButton_W_Power.Checked) && Module.Common.gi_ToolBoxDrawKind != 60)))
                {
                    // This branch runs when a context menu command is pending (1), _iStat is 0, 2
                    // or 3, or _iMove is 4. Otherwise only the resize case in the else-if below is
                    // checked.
                    if (Module.Common.gi_ContextMenu == 1 || this._iStat == 0 || this._iStat == 2 || this._iStat == 3 || this._iMove == 4)
                    {
                        // The three alternatives reduce to _iMove 1 together with either a pending
                        // context menu command or _iStat 2. When Mouse_Move_Done reports a
                        // finished move, the target is cleared and the press ends.
                        if ((Module.Common.gi_ContextMenu == 1 && this._iMove == 1) || (Module.Common.gi_ContextMenu == 1 && this._iStat == 2 && this._iMove == 1) || (Module.Common.gi_ContextMenu == 0 && this._iStat == 2 && this._iMove == 1))
                        {
                            if (this.Mouse_Move_Done(sender, e))
                            {
                                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                                return;
                            }
                        }
                        // The listed toolbox kinds for the checked radio are placed directly. The
                        // draw kind is adopted and the hit test below is skipped.
                        if ((this.radioButton_Piping.Checked && (Module.Common.gi_ToolBoxDrawKind == 72 || Module.Common.gi_ToolBoxDrawKind == 73 || Module.Common.gi_ToolBoxDrawKind == 83 || Module.Common.gi_ToolBoxDrawKind == 84 || Module.Common.gi_ToolBoxDrawKind == 85 || Module.Common.gi_ToolBoxDrawKind == 86)) || ((this.radioButton_W_Trans.Checked || this.radioButton_W_Power.Checked) && (Module.Common.gi_ToolBoxDrawKind == 85 || Module.Common.gi_ToolBoxDrawKind == 87)))
                        {
                            Module.Common.gi_DrawKind = Module.Common.gi_ToolBoxDrawKind;
                            toolKindSelected = true;
                        }
                        else
                        {
                            // When no placeable tool kind is active, the press is hit-tested. A
                            // miss falls through to the context menu and move checks after this
                            // block.
                            int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                            if (hitIdx != -1)
                            {
                                // RestoreDeleteObject runs on every hit, before the new target
                                // index is stored.
                                RestoreDeleteObject();
                                if (Module.Common.gi_DrawMode != 5 && Module.Common.gi_DrawMode != 6)
                                {
                                    Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = hitIdx;
                                }
                                if (Module.Common.gi_EraserMode[Module.Common.RBtn_SelectedIndex] == 1)
                                {
                                    Module.Common.gi_Right_Button_X[layer] = e.X;
                                    Module.Common.gi_Right_Button_Y[layer] = e.Y;
                                }
                                isSelected = this.get_SelectObject(sender, e, out selectIdx, true, -1);
                                if (Module.Common.gi_EraserMode[Module.Common.RBtn_SelectedIndex] == 1)
                                {
                                    Module.Common.gi_Right_Button_X[layer] = -1;
                                    Module.Common.gi_Right_Button_Y[layer] = -1;
                                }
                                if (isSelected)
                                {
                                    // The record location comes from g_TargetDrawItem's layer,
                                    // floor and room, combined with hitIdx from this press.
                                    Module.DrawClass.get_DrawItemRec(Module.Common.g_TargetDrawItem.Layer, Module.Common.g_TargetDrawItem.FloorIndex, Module.Common.g_TargetDrawItem.RoomIndex, hitIdx, out Module.Common._DrawItem targetItem, 0);
                                    // Erasing sets _iStat to 1 and repaints before the delete,
                                    // then sets 0 and repaints again, so the surface is drawn in
                                    // both states.
                                    if (Module.Common.gi_EraserMode[Module.Common.RBtn_SelectedIndex] == 1)
                                    {
                                        this._iStat = 1;
                                        ((System.Windows.Forms.Control)sender).Invalidate();
                                        Delete_EraseObject(targetItem);
                                        this._iStat = 0;
                                        ((System.Windows.Forms.Control)sender).Invalidate();
                                        return;
                                    }
                                    // Kinds 0, 50 and 60, and kind 10 with UnitInfo1 equal to 1,
                                    // cannot be picked up for moving. The target is cleared and
                                    // the press ends.
                                    if (targetItem.Kind == 0 || targetItem.Kind == 50 || targetItem.Kind == 60 || (targetItem.Kind == 10 && targetItem.UnitInfo1 == 1))
                                    {
                                        Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                                        return;
                                    }
                                    // Any other selected item enters move state (_iStat 1, _iMove
                                    // 1) with its move label shown. The next press then completes
                                    // the move through Mouse_Move_Done.
                                    this._iStat = 1;
                                    this._iMove = 1;
                                    SetMoveObjectLabel(targetItem, 1);
                                    Module.Common.gi_ContextMenu = 0;
                                }
                                // Every hit ends the press here, whether or not get_SelectObject
                                // selected anything.
                                return;
                            }
                        }
                    }
                    else if (this._iStat == 1 && this._iMove == 2)
                    {
                        Resize_Object();
                        Module.Common.gi_ContextMenu = 0;
                        return;
                    }
                    // For a pending context menu command, SetObjectPos tries to position the
                    // object at the press. The command flag is cleared either way, and the press
                    // ends only if SetObjectPos succeeded.
                    if (!toolKindSelected && Module.Common.gi_ContextMenu == 1)
                    {
                        isSelected = SetObjectPos(sender, e);
                        Module.Common.gi_ContextMenu = 0;
                        if (isSelected)
                        {
                            return;
                        }
                    }
                    // A second chance to finish a move in states 1 or 2. Because &&
                    // short-circuits, Mouse_Move_Done runs only when _iMove is 1.
                    if (!toolKindSelected && (this._iStat == 1 || this._iStat == 2) && (this._iMove == 1 && Mouse_Move_Done(sender, e)))
                    {
                        return;
                    }
                }
                // The generic phase serves every layer; it is skipped only when a toolbox kind was
                // adopted above.
                if (!toolKindSelected)
                {
                    if (this._iStat == 0)
                    {
                        // Layer 3 with Piping checked and toolbox kind 50 sets draw kind 50
                        // without any hit test.
                        if (Module.Common.gi_LayerIdx == 3 && this.radioButton_Piping.Checked && Module.Common.gi_ToolBoxDrawKind == 50)
                        {
                            Module.Common.gi_DrawKind = 50;
                        }
                        else if (Module.Common.gi_TargetIdx[layer] == -1)
                        {
                            isSelected = this.get_SelectObject(sender, e, out selectIdx, true, -1);
                            if (isSelected)
                            {
                                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, selectIdx, out Module.Common._DrawItem selectedItem, 0);
                                // Only selected items of kinds 10, 85, 74 or 60 let the press
                                // continue; selecting any other kind ends it.
                                if (selectedItem.Kind == 10 || selectedItem.Kind == 85 || selectedItem.Kind == 74 || selectedItem.Kind == 60)
                                {
                                    int wiringKind = 0;
                                    this.get_WiringKind(selectIdx, e, out _, out _, out wiringKind);
                                    if (wiringKind != 0)
                                    {
                                        Module.Common.gi_DrawKind = 60;
                                        Module.Common.gi_WiringKind = wiringKind;
                                        Module.Common.gi_DrawMode = 1;
                                    }
                                    Module.Common.gi_DrawKind = Module.Common.gi_ToolBoxDrawKind;
                                }
                                else
                                {
                                    return;
                                }
                            }
                            else if (Module.Common.gi_DrawKind != 50)
                            {
                                int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                                if (hitIdx != -1)
                                {
                                    Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, hitIdx, out Module.Common._DrawItem hitItem, 0);
                                    // Kinds 83 and 84 toggle their DrawStatus: 2 becomes 1 and any
                                    // other value becomes 2. The item is saved and the view
                                    // redrawn.
                                    if (hitItem.Kind == 83 || hitItem.Kind == 84)
                                    {
                                        hitItem.DrawStatus = hitItem.DrawStatus != 2 ? 2 : 1;
                                        Module.DrawClass.Set_D_DrawItem(hitItem, true, -1);
                                        RedrawAll(false);
                                        return;
                                    }
                                    // On any other hit, the press continues only when the current
                                    // draw kind is one of the listed kinds; otherwise clicking on
                                    // an existing item does nothing.
                                    if (Module.Common.gi_DrawKind != 60 && Module.Common.gi_DrawKind != 6 && Module.Common.gi_DrawKind != 5 && Module.Common.gi_DrawKind != 71 && Module.Common.gi_DrawKind != 72 && Module.Common.gi_DrawKind != 73 && Module.Common.gi_DrawKind != 20 && Module.Common.gi_DrawKind != 30 && Module.Common.gi_DrawKind != 40)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A target already exists, so its record is loaded to compare against
                            // the rubber-band rectangle.
                            Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[layer], out Module.Common._DrawItem targetItem, 0);
                            // For kinds 5 and 6, gi_FrameMode is reset to 0;
                            // MouseDown_DrawPolygonPoint switches to polygonFrameMode only when
                            // that value is 1.
                            if (targetItem.Kind == 6 || targetItem.Kind == 5)
                            {
                                Module.Common.gi_FrameMode = 0;
                            }
                            else
                            {
                                // When nothing is selected and _rectPoints shares its start or end
                                // corner with the target, corners 0 and 3 of _rectPoints become
                                // the target's new box. Example: target (10,10)-(50,40) with
                                // _rectPoints[3] at (70,60) gives Width 60 and Height 50.
                                isSelected = this.get_SelectObject(sender, e, out selectIdx, false, -1);
                                if (!isSelected && ((this._rectPoints[0].X == targetItem.X_St && this._rectPoints[0].Y == targetItem.Y_St) || (this._rectPoints[3].X == targetItem.X_Ed && this._rectPoints[3].Y == targetItem.Y_Ed)))
                                {
                                    targetItem.Select = 0;
                                    targetItem.X_St = this._rectPoints[0].X;
                                    targetItem.Y_St = this._rectPoints[0].Y;
                                    targetItem.X_Ed = this._rectPoints[3].X;
                                    targetItem.Y_Ed = this._rectPoints[3].Y;
                                    targetItem.Width = System.Math.Abs(targetItem.X_Ed - targetItem.X_St);
                                    targetItem.Height = System.Math.Abs(targetItem.Y_Ed - targetItem.Y_St);
                                    Module.DrawClass.Set_D_DrawItem(targetItem, true, -1);
                                    // After the resized item is saved, draw info is reset, the
                                    // view redrawn and the target cleared, so the next press
                                    // starts fresh.
                                    initializeDrawInfo();
                                    RedrawAll(false);
                                    Module.Common.gi_TargetIdx[layer] = -1;
                                    return;
                                }
                            }
                        }
                    }
                    else if (this._iStat == 1)
                    {
                        // In state 1 a press only tries to finish a pending move; if that fails,
                        // the press continues to the kind synchronisation below.
                        if (this._iMove == 1 && this.Mouse_Move_Done(sender, e))
                        {
                            return;
                        }
                    }
                    else if (this._iStat == 2)
                    {
                        // State 2 with _iMove 2 is passed on to toolbox_MouseDown unchanged.
                        if (this._iMove == 2)
                        {
                            toolbox_MouseDown(sender, e);
                            return;
                        }
                        // Kinds 50 and 60 with context menu command 2 or 3 enter vertex editing on
                        // the line under the pointer.
                        if (Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60)
                        {
                            if (Module.Common.gi_ContextMenu == 2 || Module.Common.gi_ContextMenu == 3)
                            {
                                // g_editZahyoIndex stays -1 unless a vertex lies within
                                // gi_CorrectValue of the pointer on both axes. Example: with a
                                // value of 4 and a pointer at (100,100), vertex (103,97) matches
                                // but (105,100) does not.
                                Module.Common.g_editZahyoIndex = -1;
                                int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                                if (hitIdx != -1)
                                {
                                    Module.Common.gi_TargetIdx[layer] = hitIdx;
                                    Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, Module.Common.gi_TargetIdx[layer], out Module.Common._DrawItem lineItem, 0);
                                    if (lineItem._ZahyoList != null && lineItem._ZahyoList.Count > 0)
                                    {
                                        // The first matching vertex wins. Stored vertex values are
                                        // compared with raw pointer pixels, with no division by
                                        // zoom.
                                        for (int i = 0; i < lineItem._ZahyoList.Count; i++)
                                        {
                                            if (lineItem._ZahyoList[i].x >= e.X - Module.Common.gi_CorrectValue && lineItem._ZahyoList[i].x <= e.X + Module.Common.gi_CorrectValue && lineItem._ZahyoList[i].y >= e.Y - Module.Common.gi_CorrectValue && lineItem._ZahyoList[i].y <= e.Y + Module.Common.gi_CorrectValue)
                                            {
                                                Module.Common.g_editZahyoIndex = i;
                                                this._iMove = 2;
                                                toolbox_MouseDown(sender, e);
                                                System.Drawing.Point resizePoint = default;
                                                // Every vertex is copied into _rectResize, so
                                                // _rectResize needs at least as many slots as the
                                                // list has vertices or the assignment throws.
                                                for (int j = 0; j < lineItem._ZahyoList.Count; j++)
                                                {
                                                    resizePoint.X = lineItem._ZahyoList[j].x;
                                                    resizePoint.Y = lineItem._ZahyoList[j].y;
                                                    this._rectResize[j] = resizePoint;
                                                }
                                                Module.DrawClass.drawResizePointsPolygon(System.Drawing.Graphics.FromImage(new System.Drawing.Bitmap(pictureBox1.Width, pictureBox1.Height)), lineItem._ZahyoList.Count, this._rectResize, out int resizeCount);
                                                // This enters the vertex resize state (_iStat 1,
                                                // _iMove 2, _resizeP 8). DoEvents lets pending
                                                // window messages run before the handler returns.
                                                this._iStat = 1;
                                                this._iMove = 2;
                                                this._resizeP = 8;
                                                System.Windows.Forms.Application.DoEvents();
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // For other kinds in state 2, the item under the pointer counts as
                            // selectable when its kind is nonzero, it is not deleted, and it is
                            // not a kind 95 item whose image type is 1.
                            int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                            isSelected = false;
                            Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, hitIdx, out Module.Common._DrawItem hitItem, 0);
                            if (hitItem.Kind != 0 && hitItem.Delete == 0 && (hitItem.Kind != 95 || hitItem._ImageInfo.ImageType != 1))
                            {
                                isSelected = true;
                            }
                            // SetObjectPos is tried only when nothing selectable was hit, and the
                            // press ends if it succeeds.
                            if (!isSelected)
                            {
                                isSelected = SetObjectPos(sender, e);
                                if (isSelected)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    else if (this._iStat == 3 && (Module.Common.gi_DrawKind == 83 || Module.Common.gi_DrawKind == 84))
                    {
                        int hitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, e.X, e.Y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1);
                        if (hitIdx != -1)
                        {
                            Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, hitIdx, out Module.Common._DrawItem hitItem, 0);
                            if (hitItem.Kind == 83 || hitItem.Kind == 84)
                            {
                                hitItem.DrawStatus = hitItem.DrawStatus != 2 ? 2 : 1;
                                Module.DrawClass.Set_D_DrawItem(hitItem, true, -1);
                                RedrawAll(false);
                                return;
                            }
                        }
                    }
                    // In states 0 or 2, with neither multi-select nor alignment active (-1), the
                    // draw kind is resynced with the toolbox. This always happens when there is no
                    // context menu command and no move; otherwise only when not moving and the
                    // toolbox kind is 0.
                    if ((this._iStat == 0 || this._iStat == 2) && Module.Common.gi_MultSelect == -1 && Module.Common.gi_Alignment == -1)
                    {
                        if (Module.Common.gi_ContextMenu == 0 && this._iMove == 0)
                        {
                            Module.Common.gi_DrawKind = Module.Common.gi_ToolBoxDrawKind;
                        }
                        else if (this._iMove == 0 && Module.Common.gi_ToolBoxDrawKind == 0)
                        {
                            Module.Common.gi_DrawKind = Module.Common.gi_ToolBoxDrawKind;
                        }
                    }
                }
            }
            // Draw mode 1 places or draws according to gi_DrawKind.
            if (Module.Common.gi_DrawMode == 1)
            {
                // When idle with no start point, the target is cleared so the new press is not
                // treated as an edit of the earlier item.
                if (this._iStat == 0 && Module.Common.gi_X_St[Module.Common.gi_LayerIdx] == -1)
                {
                    Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                }
                // The outdoor series and index are read again on every press, and the HR flag is
                // derived from them. Later steps copy these into new items.
                GetSelectOutdoor(out string series, out int index);
                Module.Common.gs_Series = series;
                Module.Common.gi_OutdoorIndex = index;
                Module.Common.gi_HrFlag = get_HrFlag(series, index);
                switch (Module.Common.gi_DrawKind)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 7:
                    case 95:
                        toolbox_MouseDown(sender, e);
                        Module.Common.gi_X_St[layer] = -1;
                        Module.Common.gi_Y_St[layer] = -1;
                        break;
                    case 100:
                        // For kind 100, a press made while the cursor is SizeAll is ignored.
                        if (this.Cursor == System.Windows.Forms.Cursors.SizeAll)
                        {
                            return;
                        }
                        // When _iMove is 4, multi-select is switched off before the toolbox
                        // handles the press.
                        if (this._iMove == 4)
                        {
                            Set_MultSelect_Off(true);
                        }
                        toolbox_MouseDown(sender, e);
                        Module.Common.gi_X_St[layer] = -1;
                        Module.Common.gi_Y_St[layer] = -1;
                        break;
                    case 5:
                    case 6:
                    case 50:
                    case 60:
                        {
                            // On layer 3, kind 50 needs the Piping radio checked and kind 60 needs
                            // either W radio checked; on other layers there is no radio check.
                            if (Module.Common.gi_DrawKind == 50)
                            {
                                if (Module.Common.gi_LayerIdx == 3 && !this.radioButton_Piping.Checked)
                                {
                                    return;
                                }
                            }
                            else if (Module.Common.gi_DrawKind == 60 && Module.Common.gi_LayerIdx == 3 && !this.radioButton_W_Trans.Checked && !this.radioButton_W_Power.Checked)
                            {
                                return;
                            }
                            MouseDown_DrawPolygonPoint(sender, e, layer, e.X, e.Y);
                            return;
                        }
                    case 8:
                        {
                            toolbox_MouseDown(sender, e);
                            layer = 0;
                            Module.Common.gi_X_St[layer] = -1;
                            Module.Common.gi_Y_St[layer] = -1;
                            break;
                        }
                    case 9:
                        {
                            // Text kind: the zoom control is updated first, and toolbox_MouseDown
                            // runs only while the text box status is 0 or 2.
                            ZoomControlChange(true);
                            if (Module.Common.gb_TextBox_Status == 0 || Module.Common.gb_TextBox_Status == 2)
                            {
                                toolbox_MouseDown(sender, e);
                            }
                            // Pending text is committed. With no target, editMode is 0 and the
                            // index is one below the layer and floor counter; otherwise the target
                            // is edited. Example: counter 12 with no target gives mode 0 and index
                            // 11.
                            if (Module.Common.g_TextInput)
                            {
                                int editMode = Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] == -1 ? 0 : 1;
                                int textItemIdx = Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] == -1 ? Module.Common.gi_ItemIndex[Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex] - 1 : Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx];
                                TextStringFixed(editMode, textItemIdx);
                                Module.Common.g_TextInput = false;
                                Module.Common.gi_X_St[layer] = -1;
                                Module.Common.gi_Y_St[layer] = -1;
                                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
                            }
                            if (Module.Common.gb_TextBox_Status == 0 || Module.Common.gb_TextBox_Status == 2)
                            {
                                int x = e.X;
                                int y = e.Y;
                                if (getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, x, y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, null, -1) == -1 && Module.Common.gb_TextBox_Status == 1)
                                {
                                    return;
                                }
                            }
                            // Status 2 commits the text box rectangle. _rectPoints are screen
                            // pixels divided by zoom and truncated; a corner at x 300 with zoom
                            // 1.5 is stored as 200. The text box is then cleared and hidden, and
                            // status returns to 0.
                            if (Module.Common.gb_TextBox_Status == 2)
                            {
                                Module.Common.gi_X_St[layer] = (int)(this._rectPoints[0].X / Module.Common.gd_Zoom);
                                Module.Common.gi_Y_St[layer] = (int)(this._rectPoints[0].Y / Module.Common.gd_Zoom);
                                Module.Common.gi_X[layer] = (int)(this._rectPoints[3].X / Module.Common.gd_Zoom);
                                Module.Common.gi_Y[layer] = (int)(this._rectPoints[3].Y / Module.Common.gd_Zoom);
                                Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Module.Common.gi_X[layer], Module.Common.gi_Y[layer], out Module.Common._DrawItem textItem);
                                Module.Common.gi_TextItemIndex[layer] = -1;
                                this.textBoxString.Text = "";
                                this.textBoxString.Visible = false;
                                Module.Common.gb_TextBox_Status = 0;
                                Module.Common.gi_X_St[layer] = -1;
                                initializeDrawInfo();
                                RedrawAll(false);
                            }
                            // When nothing is moving, the text box start is reset to -1.
                            if (this._iMove == 0)
                            {
                                Module.Common.g_TextBoxInfo.Text_X_St = -1;
                                Module.Common.g_TextBoxInfo.Text_Y_St = -1;
                            }
                            // With status 0, the raw press becomes the start of the next text box.
                            if (Module.Common.gb_TextBox_Status == 0)
                            {
                                Module.Common.gi_X_St[layer] = e.X;
                                Module.Common.gi_Y_St[layer] = e.Y;
                            }
                            break;
                        }
                    case 71:
                    case 72:
                    case 73:
                        {
                            // At _iMove 0, the item is placed at twice the resource image's size.
                            // Example: a 16x16 image pressed at (200,100) with zoom 2 gives start
                            // (100,50) and end (132,82). Convert.ToInt32 rounds ties to even,
                            // while (int) truncates.
                            System.Drawing.Image image = Properties.Resources.toolbox_SeparationTube;
                            if (this._iMove == 0)
                            {
                                float imageWidth = float.Parse((image.Width * 2).ToString());
                                float imageHeight = float.Parse((image.Height * 2).ToString());
                                int mouseX = e.X;
                                int mouseY = e.Y;
                                Module.Common.gi_X_St[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom);
                                Module.Common.gi_Y_St[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom);
                                Module.Common.gi_X[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom) + (int)imageWidth;
                                Module.Common.gi_Y[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom) + (int)imageHeight;
                                Module.Common.gi_X_Ed[layer] = Module.Common.gi_X[layer];
                                Module.Common.gi_Y_Ed[layer] = Module.Common.gi_Y[layer];
                                Module.Common.gi_FillStyleIdx = 1;
                                Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Module.Common.gi_X[layer], Module.Common.gi_Y[layer], out Module.Common._DrawItem _);
                                RedrawAll(false);
                                this._iStat = 3;
                                Module.Common.gi_X_St[layer] = -1;
                                Module.Common.gi_Y_St[layer] = -1;
                                break;
                            }
                            // When _iMove is 1 and gi_Piping_Draw is 1, the press switches to kind
                            // 50 and adds a line vertex here. A kind 50 line sets gi_Piping_Draw
                            // to 1 when it is started.
                            if (this._iMove == 1)
                            {
                                if (Module.Common.gi_Piping_Draw != 1)
                                {
                                    break;
                                }
                                Module.Common.gi_DrawKind = 50;
                                this._iMove = 0;
                                MouseDown_DrawPolygonPoint(sender, e, layer, e.X, e.Y);
                                return;
                            }
                            else if (this._iMove == 4)
                            {
                                // When _iMove is 4, the press only redraws.
                                RedrawAll(false);
                            }
                            break;
                        }
                    case 83:
                    case 84:
                        {
                            // Kinds 83 and 84 are placed only while the Piping radio is checked.
                            if (!this.radioButton_Piping.Checked)
                            {
                                return;
                            }
                            if (this._iMove == 0)
                            {
                                // The item has a fixed size of 80 by 23 drawing units. Example: a
                                // press at (160,46) with zoom 2 gives start (80,23) and end
                                // (160,46).
                                float itemWidth = 80f;
                                float itemHeight = 23f;
                                int mouseX = e.X;
                                int mouseY = e.Y;
                                Module.Common.gi_DrawKind = Module.Common.gi_DrawKind;
                                Module.Common.gi_X_St[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom);
                                Module.Common.gi_Y_St[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom);
                                Module.Common.gi_X[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom) + (int)itemWidth;
                                Module.Common.gi_Y[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom) + (int)itemHeight;
                                Module.Common.gi_X_Ed[layer] = Module.Common.gi_X[layer];
                                Module.Common.gi_Y_Ed[layer] = Module.Common.gi_Y[layer];
                                Module.Common.gi_FillStyleIdx = 1;
                                Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Module.Common.gi_X[layer], Module.Common.gi_Y[layer], out Module.Common._DrawItem _);
                                RedrawAll(false);
                                this._iStat = 3;
                                Module.Common.gi_X_St[layer] = -1;
                                Module.Common.gi_Y_St[layer] = -1;
                                break;
                            }
                            if (this._iMove == 1)
                            {
                                if (Module.Common.gi_Piping_Draw != 1)
                                {
                                    break;
                                }
                                Module.Common.gi_DrawKind = 50;
                                this._iMove = 0;
                                MouseDown_DrawPolygonPoint(sender, e, layer, e.X, e.Y);
                                return;
                            }
                            else if (this._iMove == 4)
                            {
                                RedrawAll(false);
                            }
                            break;
                        }
                    case 85:
                        {
                            // Kind 85 is accepted under any of the three radios. It uses the
                            // image's own size, not doubled, and fill style -1.
                            if (!this.radioButton_Piping.Checked && !this.radioButton_W_Trans.Checked && !this.radioButton_W_Power.Checked)
                            {
                                return;
                            }
                            if (this._iMove == 0)
                            {
                                int mouseX = e.X;
                                int mouseY = e.Y;
                                System.Drawing.Image image = Properties.Resources.toolbox_OtherFloor;
                                Module.Common.gi_X_St[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom);
                                Module.Common.gi_Y_St[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom);
                                Module.Common.gi_X[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom) + image.Width;
                                Module.Common.gi_Y[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom) + image.Height;
                                Module.Common.gi_X_Ed[layer] = Module.Common.gi_X[layer];
                                Module.Common.gi_Y_Ed[layer] = Module.Common.gi_Y[layer];
                                Module.Common.gi_FillStyleIdx = -1;
                                Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Module.Common.gi_X[layer], Module.Common.gi_Y[layer], out Module.Common._DrawItem markItem);
                                // The new mark takes the current series and outdoor index. Detail
                                // records the checked radio as 1, 2 or 3 and is saved by the
                                // Set_D_DrawItem call below.
                                markItem.Series = Module.Common.gs_Series;
                                markItem.Outdoor_Index = Module.Common.gi_OutdoorIndex;
                                if (this.radioButton_Piping.Checked)
                                {
                                    markItem.Detail = 1;
                                }
                                else if (this.radioButton_W_Trans.Checked)
                                {
                                    markItem.Detail = 2;
                                }
                                else if (this.radioButton_W_Power.Checked)
                                {
                                    markItem.Detail = 3;
                                }
                                Module.DrawClass.Set_D_DrawItem(markItem, true, -1);
                                RedrawAll(false);
                                this._iStat = 3;
                                Module.Common.gi_X_St[layer] = -1;
                                Module.Common.gi_Y_St[layer] = -1;
                                break;
                            }
                            if (this._iMove == 1)
                            {
                                if (Module.Common.gi_Piping_Draw != 1)
                                {
                                    break;
                                }
                                Module.Common.gi_DrawKind = 50;
                                this._iMove = 0;
                                MouseDown_DrawPolygonPoint(sender, e, layer, e.X, e.Y);
                                return;
                            }
                            else if (this._iMove == 4)
                            {
                                RedrawAll(false);
                            }
                            break;
                        }
                    case 86:
                    case 87:
                        {
                            // Kinds 86 and 87 are placed only when _iMove is 0; otherwise the
                            // switch just breaks.
                            if (this._iMove != 0)
                            {
                                break;
                            }
                            int mouseX = e.X;
                            int mouseY = e.Y;
                            // Kind 86 uses one resource image and kind 87 the other. The image
                            // size becomes the item size, starting at the press divided by zoom.
                            System.Drawing.Image image = Module.Common.gi_DrawKind == 86 ? Properties.Resources.toolbox_PressureKit : Properties.Resources.Signal_Amplifier;
                            Module.Common.gi_X_St[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom);
                            Module.Common.gi_Y_St[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom);
                            Module.Common.gi_X[layer] = System.Convert.ToInt32(mouseX / Module.Common.gd_Zoom) + image.Width;
                            Module.Common.gi_Y[layer] = System.Convert.ToInt32(mouseY / Module.Common.gd_Zoom) + image.Height;
                            Module.Common.gi_X_Ed[layer] = Module.Common.gi_X[layer];
                            Module.Common.gi_Y_Ed[layer] = Module.Common.gi_Y[layer];
                            Module.Common.gi_FillStyleIdx = 1;
                            Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer, Module.Common.gi_X[layer], Module.Common.gi_Y[layer], out Module.Common._DrawItem _);
                            RedrawAll(false);
                            this._iStat = 3;
                            Module.Common.gi_X_St[layer] = -1;
                            Module.Common.gi_Y_St[layer] = -1;
                            break;
                        }
                }
                // Any branch that left the start at -1 gets the raw press pixel; the int.Parse of
                // ToString returns the same integer.
                if (Module.Common.gi_X_St[layer] == -1)
                {
                    Module.Common.gi_X_St[layer] = int.Parse(e.X.ToString());
                    Module.Common.gi_Y_St[layer] = int.Parse(e.Y.ToString());
                }
            }
            else if (Module.Common.gi_DrawMode == 2 || Module.Common.gi_DrawMode == 3)
            {
                // Modes 2 and 3 pass the press to the shared move and resize routine with the
                // float zoom, then redraw. Setting X_St to -1 marks the mouse-move item as having
                // no start.
                Module.DrawClass.MouseDown_Move_Resize(layer, this.pictureBoxDraw, sender, e, gd_Zoom);
                RedrawAll(false);
                Module.Common.MouseMove_DrawItem.X_St = -1;
            }
            else if (Module.Common.gi_DrawMode == 9)
            {
                // Mode 9 only redraws and clears the mouse-move item's start.
                RedrawAll(false);
                Module.Common.MouseMove_DrawItem.X_St = -1;
            }
            else if (Module.Common.gi_DrawMode == 18)
            {
                // The first press in mode 18 starts a measuring line through the toolbox, shows a
                // localized status text in blue and sets draw kind 90. Any later press opens the
                // scale dialog.
                if (this._iStat == 0)
                {
                    toolbox_MouseDown(sender, e);
                    Module.Common.gi_X_St[layer] = -1;
                    Module.Common.gi_Y_St[layer] = -1;
                    this.ss_Info.ForeColor = System.Drawing.Color.Blue;
                    this.ss_Info.Text = Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(Module.Utils._Lang_DispNo, 3, 2, 2);
                    Module.Common.gi_DrawKind = 90;
                }
                else
                {
                    FormScale formScale = new FormScale();
                    // The measured line is the larger of the horizontal and vertical extents
                    // between corners 0 and 3, in screen pixels. Example: (10,10) to (260,80)
                    // gives 250.
                    formScale.prop_Line = System.Math.Max(System.Math.Abs(this._rectPoints[0].X - this._rectPoints[3].X), System.Math.Abs(this._rectPoints[0].Y - this._rectPoints[3].Y));
                    if (formScale.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The scale is the entered length times 100, divided by the measured line
                        // in screen pixels, times the current zoom. Example: 5.0 entered for a
                        // 250-pixel line at zoom 2.0 gives 5.0*100/250*2.0 = 4.0. An entered
                        // length of zero or less, or a measured line of zero, stores 0.0 instead of dividing.
                        this.gd_Scale = formScale.prop_Length > 0.0 && formScale.prop_Line > 0 ? formScale.prop_Length * 100.0 / formScale.prop_Line * Module.Common.gd_Zoom : 0.0;
                        // The scale is stored for the current floor row, all length labels are
                        // recomputed and the view redrawn.
                        this._DrawD.setFloorScale(FloorIndex2Row(), this.gd_Scale);
                        bool isUndo = true;
                        Module.DrawClass.Set_All_Length_Label(this.pictureBox1, isUndo);
                        RedrawAll(false);
                    }
                    // The dialog is disposed whether or not OK was pressed.
                    formScale.Dispose();
                    // The scale button of the current tab (0, 1 or 3) is clicked again. Other tab
                    // indexes click nothing, and the room drawing update runs in every case.
                    if (this.tabControl_Category.SelectedIndex == 0)
                    {
                        this.Click_Button_Scale(this.button_Base_Scale, e);
                    }
                    if (this.tabControl_Category.SelectedIndex == 1)
                    {
                        this.Click_Button_Scale(this.button_Room_Scale, e);
                    }
                    if (this.tabControl_Category.SelectedIndex == 3)
                    {
                        this.Click_Button_Scale(this.button_Layout_Scale, e);
                    }
                    this.update_D_RoomDraw_by_Scale();
                }
            }
            else if (Module.Common.gi_DrawMode == 17)
            {
                // In mode 17, an IBeam cursor resets draw info; otherwise state 2 steps back to
                // state 1.
                if (this.Cursor == System.Windows.Forms.Cursors.IBeam)
                {
                    initializeDrawInfo();
                }
                else if (this._iStat == 2)
                {
                    this._iStat = 1;
                }
            }
            else if (Module.Common.gi_DrawMode == 5 || Module.Common.gi_DrawMode == 6)
            {
                // Modes 5 and 6 only record the raw press as the start point.
                Module.Common.gi_X_St[layer] = e.X;
                Module.Common.gi_Y_St[layer] = e.Y;
            }
            else
            {
                // Any remaining draw mode just resets draw info.
                initializeDrawInfo();
            }
        }

        /// <summary>
        /// Resolves which item index the line belongs to. A new line is created with its first
        /// vertex, and kinds 50 and 60 must start on a connectable object. An existing line is
        /// validated, then the point is adjusted and appended before the bounding box is recomputed
        /// and saved. A failed validation ends the line through DoubleClick_Polygon_ContinuousLine.
        /// </summary>
        private void MouseDown_DrawPolygonPoint(object sender, System.Windows.Forms.MouseEventArgs e, int layer, int x, int y)
        {
            // This empty list seeds set_PolygonZahyo when a new line item is created.
            System.Collections.Generic.List<Module.Common._Zahyo> zahyoList = new System.Collections.Generic.List<Module.Common._Zahyo>();
            // Frame mode 1 sends the press to polygonFrameMode and adds no vertex.
            if (Module.Common.gi_FrameMode == 1)
            {
                polygonFrameMode();
                return;
            }
            // For kind 60, the series, outdoor index and HR flag are refreshed from
            // get_WiringKind. The wiring kind is replaced only when the new value is nonzero and
            // differs, the new value is not 5, and the current one is neither 5 nor 6. Example:
            // current 2 and detected 3 gives 3; current 5 stays 5.
            if (Module.Common.gi_DrawKind == 60)
            {
                int wiringKind = 0;
                this.get_WiringKind(-1, e, out string series, out int index, out wiringKind);
                Module.Common.gs_Series = series;
                Module.Common.gi_OutdoorIndex = index;
                Module.Common.gi_HrFlag = get_HrFlag(series, index);
                if (wiringKind != 0 && wiringKind != Module.Common.gi_WiringKind && wiringKind != 5 && Module.Common.gi_WiringKind != 5 && Module.Common.gi_WiringKind != 6)
                {
                    Module.Common.gi_WiringKind = wiringKind;
                }
            }
            // The starting index comes from the per-layer, per-floor counter and is then
            // reconciled with the live rows in the table.
            int itemIndex = Module.Common.gi_ItemIndex[layer, Module.Common.Floor_SelectedIndex];
            // The last element of Select's result is taken as lastIndex; the rows are used in the
            // order Select returns them, with no sort.
            System.Data.DataRow[] rows = Module.Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND Delete=0", (object)layer, (object)Module.Common.Floor_SelectedIndex));
            if (rows.Length != 0)
            {
                int lastIndex = System.Convert.ToInt32(rows[rows.Length - 1]["ItemIndex"]);
                // When no live row has lastIndex and lastIndex + 1 is free, the index becomes
                // lastIndex + 1. Otherwise the larger of lastIndex and the counter is used; for
                // example, counter 7 with last row 9 gives 9. The result is written back to the
                // counter.
                if (Module.Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (object)layer, (object)Module.Common.Floor_SelectedIndex, (object)lastIndex)).Length == 0)
                {
                    if (Module.Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (object)layer, (object)Module.Common.Floor_SelectedIndex, (object)(lastIndex + 1))).Length == 0)
                    {
                        itemIndex = lastIndex + 1;
                    }
                }
                else
                {
                    itemIndex = lastIndex > itemIndex ? lastIndex : itemIndex;
                }
                Module.Common.gi_ItemIndex[layer, Module.Common.Floor_SelectedIndex] = itemIndex;
            }
            // A Count of 0 means no live record has this index yet, so the press starts a new
            // line; otherwise it continues one.
            System.Data.DataView itemView = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
            itemView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (object)layer, (object)Module.Common.Floor_SelectedIndex, (object)itemIndex);
            itemView.Sort = "ItemIndex ASC";
            Module.Common._DrawItem lineItem = default;
            Module.Common._DrawItem linkItem = default;
            if (itemView.Count == 0)
            {
                // The first resize handle is placed at the press and drawn, then set_PolygonZahyo
                // creates the line item with that vertex.
                System.Drawing.Point startPoint = _rectResize[0];
                startPoint.X = x;
                startPoint.Y = y;
                _rectResize[0] = startPoint;
                Module.DrawClass.drawResizePointsSub(Module.Common._g_GraphicLayer, 1, _rectResize, out _resizeP);
                set_PolygonZahyo(layer, zahyoList, itemIndex, x, y, out lineItem);
                // Kinds 50 and 60 must start on an object of a kind listed by
                // set_Connection_Object_List. On a miss, the item just created is removed and draw
                // info reset, so no line is left behind.
                if (Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60)
                {
                    System.Collections.Generic.List<int> connectKinds = new System.Collections.Generic.List<int>();
                    Module.DrawClass.set_Connection_Object_List(Module.Common.gi_DrawKind, out connectKinds);
                    int linkIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, x, y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, connectKinds, -1);
                    if (linkIdx == -1)
                    {
                        remove_DrawItem(lineItem);
                        initializeDrawInfo();
                        return;
                    }
                    System.Data.DataView linkView = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                    linkView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (object)Module.Common.gi_LayerIdx, (object)Module.Common.Floor_SelectedIndex, (object)linkIdx);
                    linkView.Sort = "ItemIndex ASC";
                    if (linkView.Count > 0)
                    {
                        Module.DrawClass.get_ViewDrawItem(linkView, 0, out linkItem);
                        // A linked record of kind 0 aborts the line the same way.
                        if (linkItem.Kind == 0)
                        {
                            remove_DrawItem(lineItem);
                            initializeDrawInfo();
                            return;
                        }
                    }
                    // The link's HR flag is cleared on this copy, and slots 0 and 1 of
                    // _DrawItemList hold the line and the linked object.
                    linkItem.HrFlag = 0;
                    _DrawItemList[0] = lineItem;
                    _DrawItemList[1] = linkItem;
                    // A kind 50 line starting on kind 20, 30 or 31 snaps its first point to the
                    // object's start corner plus gi_Piping_Offset, scaled to screen pixels.
                    // Example: X_St 100, offset 5 and zoom 2 give x 210. set_PolygonZahyo then
                    // runs again with the snapped point.
                    if (Module.Common.gi_DrawKind == 50 && (linkItem.Kind == 20 || linkItem.Kind == 30 || linkItem.Kind == 31))
                    {
                        x = (int)((linkItem.X_St + Module.Common.gi_Piping_Offset) * Module.Common.gd_Zoom);
                        y = (int)((linkItem.Y_St + Module.Common.gi_Piping_Offset) * Module.Common.gd_Zoom);
                        startPoint.X = x;
                        startPoint.Y = y;
                        _rectResize[0] = startPoint;
                        Module.DrawClass.drawResizePointsSub(Module.Common._g_GraphicLayer, 1, _rectResize, out _resizeP);
                        set_PolygonZahyo(layer, zahyoList, itemIndex, x, y, out lineItem);
                    }
                    // A kind 85 link takes the current series and outdoor index and is saved
                    // before the line copies from it.
                    if (linkItem.Kind == 85)
                    {
                        linkItem.Series = Module.Common.gs_Series;
                        linkItem.Outdoor_Index = Module.Common.gi_OutdoorIndex;
                        Module.DrawClass.Set_D_DrawItem(linkItem, true, -1);
                    }
                    // The line inherits the link's series, object ID, outdoor index and HR flag,
                    // and is saved.
                    lineItem.Series = linkItem.Series;
                    lineItem.ObjectID = linkItem.ObjectID;
                    lineItem.Outdoor_Index = linkItem.Outdoor_Index;
                    lineItem.HrFlag = linkItem.HrFlag;
                    Module.DrawClass.Set_D_DrawItem(lineItem, true, -1);
                }
                if (Module.Common.gi_DrawKind == 50)
                {
                    Module.Common.gi_Piping_Draw = 1;
                    lineItem.LineColorIdx = Module.Common.gi_Piping_Color;
                    lineItem.LineWidthIdx = Module.Common.gi_Piping_Width;
                    lineItem.LineStyleIdx = Module.Common.gi_Piping_Style;
                }
                else if (Module.Common.gi_DrawKind == 60)
                {
                    Module.Common.gi_Wiring_Draw = 1;
                    lineItem.LineColorIdx = Module.Common.gi_Wiring_Color;
                    lineItem.LineWidthIdx = Module.Common.gi_Wiring_Width;
                    lineItem.LineStyleIdx = Module.Common.gi_Wiring_Style;
                }
                // The start point is kept in drawing coordinates, rounded with ties to even.
                Module.Common.gi_X_St[layer] = System.Convert.ToInt32(x / Module.Common.gd_Zoom);
                Module.Common.gi_Y_St[layer] = System.Convert.ToInt32(y / Module.Common.gd_Zoom);
            }
            else
            {
                if (Module.Common.gi_DrawKind == 50)
                {
                    // When a kind 50 line continues onto an object of kind 20, 30 or 31, the hit
                    // test is filtered to those kinds.
                    System.Collections.Generic.List<int> unitKinds = new System.Collections.Generic.List<int>();
                    unitKinds.Add(20);
                    unitKinds.Add(30);
                    unitKinds.Add(31);
                    int unitIdx = getDrawItem(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, x, y, (float)Module.Common.gd_Zoom, false, 5, 5, 0, 0, unitKinds, -1);
                    if (unitIdx != -1)
                    {
                        System.Data.DataView unitView = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        unitView.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0", (object)Module.Common.gi_LayerIdx, (object)Module.Common.Floor_SelectedIndex, (object)unitIdx);
                        unitView.Sort = "ItemIndex ASC";
                        if (unitView.Count > 0)
                        {
                            Module.DrawClass.get_ViewDrawItem(unitView, 0, out linkItem);
                            if (linkItem.Kind != 0)
                            {
                                _DrawItemList[0] = lineItem;
                                _DrawItemList[1] = linkItem;
                                if (linkItem.Kind == 20 || linkItem.Kind == 30)
                                {
                                    System.Drawing.Point endPoint = _rectResize[itemView.Count];
                                    x = (int)((linkItem.X_St + Module.Common.gi_Piping_Offset) * Module.Common.gd_Zoom);
                                    y = (int)((linkItem.Y_St + Module.Common.gi_Piping_Offset) * Module.Common.gd_Zoom);
                                    endPoint.X = x;
                                    endPoint.Y = y;
                                    _rectResize[itemView.Count] = endPoint;
                                    Module.DrawClass.drawResizePointsSub(Module.Common._g_GraphicLayer, 1, _rectResize, out _resizeP);
                                }
                            }
                        }
                    }
                }
                // The existing record is reloaded. If its kind differs from the current draw kind,
                // it is marked Delete 3, saved, and the press ends.
                Module.DrawClass.get_DrawItemRec(Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, Module.Common.Room_SelectedIndex, itemIndex, out lineItem, 0);
                if (lineItem.Kind != Module.Common.gi_DrawKind)
                {
                    lineItem.Delete = 3;
                    Module.DrawClass.Set_D_DrawItem(lineItem, true, -1);
                    return;
                }
                // A record with no vertex list is rebuilt from this point. An invalid list ends
                // the line as if it were double-clicked.
                if (lineItem._ZahyoList == null)
                {
                    lineItem = default;
                    set_PolygonZahyo(layer, zahyoList, itemIndex, x, y, out lineItem);
                }
                else if (!Module.DrawClass.CheckZahyoList(lineItem._ZahyoList))
                {
                    DoubleClick_Polygon_ContinuousLine(true, out int closedCount);
                    return;
                }
            }
            // Holding Ctrl lets GetUpdateZahyoCtrl replace the point; kind 60 always passes
            // through GetUpdateZahyoShift. Both read the existing vertex list.
            if ((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control)
            {
                Module.DrawClass.GetUpdateZahyoCtrl(lineItem._ZahyoList, x, y, out x, out y);
            }
            if (Module.Common.gi_DrawKind == 60)
            {
                Module.DrawClass.GetUpdateZahyoShift(lineItem._ZahyoList, x, y, out x, out y);
            }
            // With vertices present, the rubber-band rectangle is set from the point, the state
            // becomes 1 and the toolbox also sees the press.
            if (lineItem._ZahyoList != null && lineItem._ZahyoList.Count > 0)
            {
                setXY2RectPoints(x, y, lineItem._ZahyoList.Count);
                this._iStat = 1;
                toolbox_MouseDown(sender, e);
            }
            bool pipingSet = false;
            // Kind 50 lets SetPipingZahyo handle the step from the last vertex to the pointer,
            // which is divided by zoom and truncated. pipingSet then stops the plain append below.
            if (Module.Common.gi_DrawKind == 50 && lineItem._ZahyoList.Count > 0)
            {
                int lastIdx = lineItem._ZahyoList.Count - 1;
                int xPointerD = (int)(x / Module.Common.gd_Zoom);
                int yPointerD = (int)(y / Module.Common.gd_Zoom);
                Module.DrawClass.SetPipingZahyo(lineItem, lineItem._ZahyoList, lineItem._ZahyoList[lastIdx].x, lineItem._ZahyoList[lastIdx].y, xPointerD, yPointerD, -1, -1);
                pipingSet = true;
            }
            // The list is checked again after the adjustments. A valid list gets the rounded
            // drawing point appended unless SetPipingZahyo already handled it; an invalid one ends
            // the line.
            if (Module.DrawClass.CheckZahyoList(lineItem._ZahyoList))
            {
                if (!pipingSet)
                {
                    Module.Common._Zahyo item = new Module.Common._Zahyo
                    {
                        x = System.Convert.ToInt32(x / Module.Common.gd_Zoom),
                        y = System.Convert.ToInt32(y / Module.Common.gd_Zoom)
                    };
                    lineItem._ZahyoList.Add(item);
                }
            }
            else
            {
                DoubleClick_Polygon_ContinuousLine(true, out int lineCount);
                return;
            }
            // For kind 60, a false result from SetWiringPoint ends the press without saving the
            // new vertex.
            if (Module.Common.gi_DrawKind == 60 && !SetWiringPoint(lineItem))
            {
                return;
            }
            // The box is recomputed from all vertices, with the minimum seeded from the old end
            // corner and the maximum from the old start. Example: old box (10,20)-(30,40) with
            // vertices (10,40) and (30,20) gives (10,20)-(30,40), Width 20 and Height 20.
            if (Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60 || Module.Common.gi_DrawKind == 6 || Module.Common.gi_DrawKind == 5)
            {
                Module.Common._Zahyo minZahyo = new Module.Common._Zahyo
                {
                    x = lineItem.X_Ed,
                    y = lineItem.Y_Ed
                };
                Module.Common._Zahyo maxZahyo = new Module.Common._Zahyo
                {
                    x = lineItem.X_St,
                    y = lineItem.Y_St
                };
                Module.Common._Zahyo zahyo = default;
                if (lineItem._ZahyoList != null && lineItem._ZahyoList.Count > 0)
                {
                    for (int i = 0; i < lineItem._ZahyoList.Count; i++)
                    {
                        zahyo = lineItem._ZahyoList[i];
                        if (zahyo.x < minZahyo.x)
                        {
                            minZahyo.x = zahyo.x;
                        }
                        if (zahyo.y < minZahyo.y)
                        {
                            minZahyo.y = zahyo.y;
                        }
                        if (zahyo.x > maxZahyo.x)
                        {
                            maxZahyo.x = zahyo.x;
                        }
                        if (zahyo.y > maxZahyo.y)
                        {
                            maxZahyo.y = zahyo.y;
                        }
                    }
                }
                lineItem.X_St = minZahyo.x;
                lineItem.Y_St = minZahyo.y;
                lineItem.X_Ed = maxZahyo.x;
                lineItem.Y_Ed = maxZahyo.y;
                lineItem.Width = System.Math.Abs(lineItem.X_Ed - lineItem.X_St);
                lineItem.Height = System.Math.Abs(lineItem.Y_Ed - lineItem.Y_St);
                // The layer's start and current points mirror the new box.
                Module.Common.gi_X_St[layer] = lineItem.X_St;
                Module.Common.gi_Y_St[layer] = lineItem.Y_St;
                Module.Common.gi_X[layer] = lineItem.X_Ed;
                Module.Common.gi_Y[layer] = lineItem.Y_Ed;
            }
            // For kinds 50 and 60, the current series and outdoor index overwrite any values
            // inherited from the linked object.
            if (Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60)
            {
                lineItem.Series = Module.Common.gs_Series;
                lineItem.Outdoor_Index = Module.Common.gi_OutdoorIndex;
            }
            // Detail is reset to 0 before the single save of this vertex.
            lineItem.Detail = 0;
            Module.DrawClass.Set_D_DrawItem(lineItem, true, -1);
            // Only kinds 50 and 60 with vertices trigger a full redraw, and the target is cleared
            // afterwards so the next press does not treat this line as selected.
            if ((Module.Common.gi_DrawKind == 50 || Module.Common.gi_DrawKind == 60) && lineItem._ZahyoList.Count > 0)
            {
                RedrawAll(false);
            }
            Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] = -1;
        }
    }
}

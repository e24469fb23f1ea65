/*
 * Picks the cursor and edit state for the selected drawing item from the pointer position, and
 * repositions its four corner points while it is dragged. setModeCursor scales the pointer by
 * gd_Zoom and tests it against handles built from _rectPoints or _rectResize. It records the
 * result in the shared fields _iMove, _iStat and _lockPt and in the form's Cursor. _iMove 1 goes
 * with SizeAll, 2 with the resize cursors, 3 with Hand at the rotate handle, and 4 with IBeam.
 * setMove2XY places the corners around a point using _rectOffset, then reset_RectPoints_Actual may
 * rebuild them from the item's stored size. get_UpdatePoint snaps a line end to horizontal or
 * vertical, and ObjectDrawConnectPoints flags the first kind 71–73 item under the pointer.
 */
#region Using
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace Inst_Draw
{
	public partial class FormMain : Form
	{
        #region 멤버함수 - 사용자 함수
        /// <summary>
        /// Shows SizeAll when (iX, iY) lies inside the box spanned by _rectResize[0] and
        /// _rectResize[3], and IBeam otherwise. Min/Max make the test work whichever corner is
        /// larger, and all four bounds are inclusive. No zoom is applied, so callers must pass
        /// coordinates in the same space as _rectResize.
        /// </summary>
        void setModeCursorUnit(MouseEventArgs e, int iX, int iY)
        {
            if (Math.Min(_rectResize[0].X, _rectResize[3].X) <= iX)
            {
                if (iX <= Math.Max(_rectResize[0].X, _rectResize[3].X))
                {
                    if (Math.Min(_rectResize[0].Y, _rectResize[3].Y) <= iY)
                    {
                        if (iY <= Math.Max(_rectResize[0].Y, _rectResize[3].Y))
                        {
                            Cursor = Cursors.SizeAll;
                            return;
                        }
                    }
                }
            }
            Cursor = Cursors.IBeam;
        }

        /// <summary>
        /// Looks up the current layer and floor's items in ItemIndex order and finds the first one
        /// that is not deleted, whose bounds contain the mouse point and whose Kind is 71, 72 or
        /// 73. It sets that item's Detail to 1, redraws, and writes the item back.
        /// </summary>
        void ObjectDrawConnectPoints(MouseEventArgs e)
        {
            DataView dataView = new DataView(Module.Utils._dt_D_DrawItem);
            // Builds a filter such as "Layer=2 AND FloorIndex=0" from the current layer index and
            // selected floor, so items on other layers or floors are never hit.
            dataView.RowFilter = string.Format("Layer={0} AND FloorIndex={1}", Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex);
            dataView.Sort = "ItemIndex ASC";
            if (dataView.Count == 0)
            {
                // An empty view means nothing to test, so the method leaves without redrawing.
                return;
            }
            for (int i = 0; i < dataView.Count; i++)
            {
                Module.Common._DrawItem DrawItem;
                Module.DrawClass.get_ViewDrawItem(dataView, i, out DrawItem);
                if (DrawItem.Delete == 0)
                {
                    // Compares the raw mouse coordinates with the stored bounds using inclusive
                    // limits. No zoom is applied here, unlike setModeCursor.
                    if ((e.X >= DrawItem.X_St) && (e.X <= DrawItem.X_Ed) && (e.Y >= DrawItem.Y_St) && (e.Y <= DrawItem.Y_Ed))
                    {
                        if ((DrawItem.Kind >= 71) && (DrawItem.Kind <= 73))
                        {
                            // RedrawAll(false) runs before Set_D_DrawItem saves the changed item.
                            // The break means at most one item, the lowest ItemIndex that matches,
                            // is changed per call.
                            DrawItem.Detail = 1;
                            RedrawAll(false);
                            Module.DrawClass.Set_D_DrawItem(DrawItem, true, -1);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For draw kinds 1 and 7 only, snaps corner 3 toward corner 0 using get_UpdatePoint, so a
        /// nearly level or plumb shape becomes exactly level or plumb. Other kinds leave
        /// _rectPoints untouched.
        /// </summary>
        public void draw_FixedFormObject()
        {
            int gi_DrawKind = Module.Common.gi_DrawKind;
            if (gi_DrawKind == 1 || gi_DrawKind == 7)
            {
                int pi_St_X = _rectPoints[0].X;
                int pi_St_Y = _rectPoints[0].Y;
                int pi_X = _rectPoints[3].X;
                int pi_Y = _rectPoints[3].Y;

                int x;
                int y;
                get_UpdatePoint(pi_St_X, pi_St_Y, pi_X, pi_Y, out x, out y);

                // Copies the stored point, changes X and Y, and writes the whole point back into
                // slot 3.
                Point pt = _rectPoints[3];
                pt.X = x;
                pt.Y = y;
                _rectPoints[3] = pt;
            }
        }

        /// <summary>
        /// Returns (pi_X, pi_Y) unchanged unless the direction from the start point lies within 20
        /// degrees of an axis. Near horizontal, Y is forced to startY; near vertical, X is forced
        /// to startX. Example with start (0,0): end (100,30) gives about 16.7° and returns (100,0).
        /// End (30,100) gives about 73.3° and returns (0,100). End (100,100) gives 45° and is
        /// returned as is.
        /// </summary>
        public void get_UpdatePoint(int pi_St_X, int pi_St_Y, int pi_X, int pi_Y, out int pi_up_X, out int pi_up_Y)
        {
            pi_up_X = pi_X;
            pi_up_Y = pi_Y;
            int startX = pi_St_X;
            int startY = pi_St_Y;
            int deltaX = pi_X - startX;
            double angle = Math.Atan2(pi_Y - startY, deltaX);
            // Multiplies by 180/π to turn the Atan2 result from radians into degrees, in the range
            // -180 to 180. Positive angles mean pi_Y is greater than startY.
            angle *= 57.29577951308232;

            // This band, together with 160..180, -20..0 and -180..-160, covers directions within
            // 20° of the X axis. A point already on startY needs no change. Identical start and
            // end give Atan2(0,0) = 0 and land here unchanged.
            if (angle >= 0.0 && angle <= 20.0)
            {
			    if (pi_Y != startY)
			    {
				    pi_up_Y = startY;
                    return;
			    }
            }
            else
            {
                // Exactly 90° is caught by this test before the 90..110 test below. Both bands set
                // X to startX, so the result is the same either way.
                if (angle >= 70 && angle <= 90)
                {
                    if (pi_X != startX)
                    {
                        pi_up_X = startX;
                        return;
                    }
                }
                else
                {
                    if (angle >= 90 && angle <= 110)
                    {
                        if (pi_X != startX)
                        {
                            pi_up_X = startX;
                            return;
                        }
                    }
                    else
                    {
                        if (angle >= 160.0 && angle <= 180.0)
                        {
                            if (pi_Y != startY)
                            {
                                pi_up_Y = startY;
                                return;
                            }
                        }
                        else if (angle < 0.0 && angle >= -20.0)
                        {
                            if (pi_Y != startY)
                            {
                                pi_up_Y = startY;
                                return;
                            }
                        }
                        else if (angle <= -70.0 && angle >= -90.0)
                        {
                            if (pi_X != startX)
                            {
                                pi_up_X = startX;
                                return;
                            }
                        }
                        else if (angle <= -90.0 && angle >= -110.0)
                        {
                            if (pi_X != startX)
                            {
                                pi_up_X = startX;
                                return;
                            }
                        }
                        else if (angle <= -160.0 && angle >= -180.0)
                        {
                            // This last band has no return, but nothing follows, so the method
                            // still ends here.
                            if (pi_Y != startY)
                            {
                                pi_up_Y = startY;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the cursor and edit state for the pointer at (iX, iY). It has two modes,
        /// selected by _resizeP. When _resizeP is 2, it tests only the centre and corners 0 and 3
        /// of _rectPoints. When _resizeP is 8, it tests the move region, eight resize handles of
        /// _rectResize and the rotate handle at _rotateMove, in that order. Any other _resizeP
        /// returns with nothing changed. Each matched area returns at once, so earlier tests take
        /// priority where handles overlap.
        /// </summary>
        void setModeCursor(MouseEventArgs e, int iX, int iY)
        {
            Module.Common._DrawItem DrawItemTarget;
            // Scales the pointer by the zoom so it can be compared with handle coordinates that
            // are multiplied by scale below.
            iX = (int)(iX * Module.Common.gd_Zoom);
            iY = (int)(iY * Module.Common.gd_Zoom);
            int margin = 4;
            int rdo = 0;
            // With no target on the current layer, DrawItemTarget stays default, so none of the
            // nonzero Kind tests below match.
            DrawItemTarget = default(Module.Common._DrawItem);
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
            {
                Module.DrawClass.get_DrawItemRec(
                    Module.Common.gi_LayerIdx,
					Module.Common.Floor_SelectedIndex,
					Module.Common.Room_SelectedIndex,
                    Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx],
					out DrawItemTarget,
					rdo);
            }
            // Context menu 2 sets resize mode before any hit test. A later branch may still
            // replace it with another value.
            if (Module.Common.gi_ContextMenu == 2)
            {
                _iMove = 2;
            }
            double scale = Module.Common.gd_Zoom;
            // Kind 9 targets keep unscaled handle coordinates while the pointer is still zoomed.
            if (DrawItemTarget.Kind == 9)
            {
                scale = 1.0;
            }
            // In this mode _rectPoints is compared without any scale. The centre box is ±8 units
            // (exclusive), and the two corner boxes are ±margin, which is 4.
            if (_resizeP == 2)
            {
                if (((_rectPoints[0].X + _rectPoints[3].X) / 2 - 8 < iX && iX < (_rectPoints[0].X + _rectPoints[3].X) / 2 + 8) &&
                        ((_rectPoints[0].Y + _rectPoints[3].Y) / 2 - 8 < iY && iY < (_rectPoints[0].Y + _rectPoints[3].Y) / 2 + 8))
                {
                    _iMove = 1;
                    Cursor = Cursors.SizeAll;
                    if ((DrawItemTarget.Kind == 9) | (DrawItemTarget.Kind == 6) | (DrawItemTarget.Kind == 5))
                    {
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                        }
                    }
                }
                else if ((_rectPoints[0].X - margin < iX && iX < _rectPoints[0].X + margin) &&
                     (_rectPoints[0].Y - margin < iY && iY < _rectPoints[0].Y + margin))
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNWSE;
                    if ((DrawItemTarget.Kind == 9) | (DrawItemTarget.Kind == 6) | (DrawItemTarget.Kind == 5))
                    {
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                        }
                    }
                    // Clears all four locks, then locks the opposite corner: grabbing corner 0
                    // anchors corner 3. reset_RectPoints_Actual lays the corners out as 0 =
                    // top-left, 1 = top-right, 2 = bottom-left, 3 = bottom-right, so the handles
                    // below follow the same pattern.
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[3] = 1;
                }
                else if ((_rectPoints[3].X - margin < iX && iX < _rectPoints[3].X + margin) &&
                     (_rectPoints[3].Y - margin < iY && iY < _rectPoints[3].Y + margin))
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNWSE;
                    if ((DrawItemTarget.Kind == 9) | (DrawItemTarget.Kind == 6) | (DrawItemTarget.Kind == 5))
                    {
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                        }
                    }
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[0] = 1;
                }
                else
                {
                    // Outside every handle, the state falls back to 4 with IBeam. Because of the
                    // return that follows, the _resizeP 8 tests never run in this mode.
                    _iMove = 4;
                    Cursor = Cursors.IBeam;
                }
                return;
            }
            // Only _resizeP values 2 and 8 are handled. Any other value leaves the cursor and
            // state as they were.
            if (_resizeP != 8)
            {
                return;
            }
            // While a resize is armed (_iStat 2, _iMove 2), a left button press inside the scaled
            // resize box switches to move mode. Kinds 6, 5 and 50 switch only when context menu 1
            // is active; every other kind switches unconditionally.
            if (_iStat == 2 && _iMove == 2)
            {
                if ((Math.Min((int)(_rectResize[0].X * scale), (int)(_rectResize[3].X * scale)) <= iX) &&
                    (iX <= Math.Max((int)(_rectResize[0].X * scale), (int)(_rectResize[3].X * scale))) &&
                    (Math.Min((int)(_rectResize[0].Y * scale), (int)(_rectResize[3].Y * scale)) <= iY) &&
                    (iY <= Math.Max((int)(_rectResize[0].Y * scale), (int)(_rectResize[3].Y * scale))))
                {
                    if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            if ((DrawItemTarget.Kind == 6) || (DrawItemTarget.Kind == 5 || DrawItemTarget.Kind == 50))
                            {
                                if (Module.Common.gi_ContextMenu == 1)
                                {
                                    _iMove = 1;
                                }
                                if (_iMove == 1 && Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                                {
                                    Cursor = Cursors.SizeAll;
                                    _iStat = 1;
                                    return;
                                }
                            }
                            else
                            {
                                _iMove = 1;
                                Cursor = Cursors.SizeAll;
                                _iStat = 1;
                                return;
                            }
                        }
                    }
                }
            }
            // Tests a region derived from _rectResize[0] and _rectResize[3], offset by 8 units,
            // with mixed gd_Zoom and scale factors exactly as written. It takes effect only when
            // move mode is already set.
            if ((Math.Min((int)(_rectResize[0].X * scale), (int)(_rectResize[3].X + 8.0) * scale) < iX &&
                 iX < Math.Max((int)(_rectResize[0].X * Module.Common.gd_Zoom), (int)(_rectResize[3].X - 8.0) * scale)) &&
                (Math.Min((int)(_rectResize[0].Y * Module.Common.gd_Zoom), (int)(_rectResize[3].Y + 8.0) * scale) < iY &&
                 iY < Math.Max((int)(_rectResize[0].Y * Module.Common.gd_Zoom), (int)(_rectResize[3].Y - 8.0) * scale)))
            {
                if (_iMove == 1)
                {
                    // Under context menu 0 or 1, the method stays in move mode and returns here,
                    // whether or not _iStat changes. Kinds 9, 6, 5 and 50 always set _iStat to 1;
                    // other kinds set it only when _iStat is not 2.
                    if ((Module.Common.gi_ContextMenu == 1) || (Module.Common.gi_ContextMenu == 0))
                    {
                        _iMove = 1;
                        Cursor = Cursors.SizeAll;
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            if ((DrawItemTarget.Kind == 9) || (DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 || DrawItemTarget.Kind == 50))
                            {
                                _iStat = 1;
                                return;
                            }
                            if (_iStat != 2)
                            {
                                _iStat = 1;
                                return;
                            }
                        }
                        return;
                    }
                }
            }
            // Each handle test below is an exclusive ±margin box around a corner or edge midpoint,
            // scaled by scale. Only the first matching handle is used.
            if ((int)((_rectResize[0].X - margin) * scale) < iX && iX < (int)((_rectResize[0].X + margin) * scale) &&
                 (int)((_rectResize[0].Y - margin) * scale) < iY && iY < (int)((_rectResize[0].Y + margin) * scale))
            {
                // For this listed set of kinds, resizing is armed only when context menu 2 is
                // active. Otherwise the method returns with the cursor and _iMove unchanged. Kinds
                // not in the list always arm the resize.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNWSE;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[3] = 1;
                    }
                    // At corner 0 only, _iStat becomes 1 whenever a target exists, even if context
                    // menu 2 is not active. The other handles set _iStat only inside the context
                    // menu 2 branch.
                    if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                    {
                        _iStat = 1;
                        return;
                    }
                    return;
                }
                else
                {
                    // For unlisted kinds, grabbing corner 0 always arms the resize and anchors
                    // corner 3. _iStat is left as it was.
                    _iMove = 2;
                    Cursor = Cursors.SizeNWSE;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[3] = 1;
                    return;
                }
            }
            else if ((int)((_rectResize[3].X - margin) * scale) < iX && iX < (int)((_rectResize[3].X + margin) * scale) &&
                 (int)((_rectResize[3].Y - margin) * scale) < iY && iY < (int)((_rectResize[3].Y + margin) * scale))
            {
                // Corner 3 handle. It anchors corner 0 and uses the SizeNWSE cursor, with the same
                // kind and context menu rules as corner 0, except that _iStat is set only under
                // context menu 2.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNWSE;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[0] = 1;
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNWSE;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[0] = 1;
                    return;
                }
            }
            else if ((int)((_rectResize[1].X - margin) * scale) < iX && iX < (int)((_rectResize[1].X + margin) * scale) &&
                 (int)((_rectResize[1].Y - margin) * scale) < iY && iY < (int)((_rectResize[1].Y + margin) * scale))
            {
                // Corner 1 handle. It anchors corner 2 and shows SizeNESW.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNESW;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[2] = 1;
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNESW;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[2] = 1;
                    return;
                }
            }
            else if ((int)((_rectResize[2].X - margin) * scale) < iX && iX < (int)((_rectResize[2].X + margin) * scale) &&
                 (int)((_rectResize[2].Y - margin) * scale) < iY && iY < (int)((_rectResize[2].Y + margin) * scale))
            {
                // Corner 2 handle. It anchors corner 1 and shows SizeNESW.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNESW;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[1] = 1;
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNESW;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[1] = 1;
                    return;
                }
            }
            else if (((int)(((_rectResize[0].X + _rectResize[1].X) / 2 - margin) * scale) < iX && iX < (int)((_rectResize[0].X + _rectResize[1].X) / 2.0 + margin) * scale) &&
                 ((int)(((_rectResize[0].Y + _rectResize[1].Y) / 2 - margin) * scale) < iY && iY < (int)((_rectResize[0].Y + _rectResize[1].Y) / 2.0 + margin) * scale))
            {
                // Handle at the midpoint of corners 0 and 1 (the top edge). It anchors corners 2
                // and 3, so only vertical resizing follows, and shows SizeNS.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNS;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[2] = (_lockPt[3] = 1);
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNS;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[2] = (_lockPt[3] = 1);
                    return;
                }
            }
            else if (((int)(((_rectResize[0].X + _rectResize[1].X) / 2 - margin) * scale) < iX && iX < (int)((_rectResize[0].X + _rectResize[1].X) / 2.0 + margin) * scale) &&
                 ((int)(((_rectResize[2].Y + _rectResize[3].Y) / 2 - margin) * scale) < iY && iY < (int)((_rectResize[2].Y + _rectResize[3].Y) / 2.0 + margin) * scale))
            {
                // Handle using the X midpoint of corners 0 and 1 and the Y midpoint of corners 2
                // and 3 (the bottom edge). It anchors corners 0 and 1 and shows SizeNS.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeNS;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[0] = (_lockPt[1] = 1);
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeNS;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[0] = (_lockPt[1] = 1);
                    return;
                }
            }
            else if (((int)(((_rectResize[0].X + _rectResize[2].X) / 2 - margin) * scale) < iX && iX < (int)((_rectResize[0].X + _rectResize[2].X) / 2.0 + margin) * scale) &&
                 ((int)((_rectResize[0].Y + _rectResize[2].Y) / 2.0 - margin) * scale < iY && iY < (int)((_rectResize[0].Y + _rectResize[2].Y) / 2.0 + margin) * scale))
            {
                // Handle at the midpoint of corners 0 and 2 (the left edge). It anchors corners 1
                // and 3 and shows SizeWE.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeWE;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[1] = (_lockPt[3] = 1);
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeWE;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[1] = (_lockPt[3] = 1);
                    return;
                }
            }
            else if (((int)(((_rectResize[1].X + _rectResize[3].X) / 2 - margin) * scale) < iX && iX < (int)((_rectResize[1].X + _rectResize[3].X) / 2.0 + margin) * scale) &&
                 ((int)((_rectResize[1].Y + _rectResize[3].Y) / 2.0 - margin) * scale < iY && iY < (int)((_rectResize[1].Y + _rectResize[3].Y) / 2.0 + margin) * scale))
            {
                // Handle at the midpoint of corners 1 and 3 (the right edge). It anchors corners 0
                // and 2 and shows SizeWE.
                if (DrawItemTarget.Kind == 20 || DrawItemTarget.Kind == 30 || DrawItemTarget.Kind == 40 || DrawItemTarget.Kind == 80 ||
                    DrawItemTarget.Kind == 82 || DrawItemTarget.Kind == 66 || DrawItemTarget.Kind == 87 || DrawItemTarget.Kind == 31 ||
                    DrawItemTarget.Kind == 33 || DrawItemTarget.Kind == 9 || DrawItemTarget.Kind == 6 || DrawItemTarget.Kind == 5 ||
                    DrawItemTarget.Kind == 50)
                {
                    if (Module.Common.gi_ContextMenu == 2)
                    {
                        _iMove = 2;
                        Cursor = Cursors.SizeWE;
                        _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                        _lockPt[0] = (_lockPt[2] = 1);
                        if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                        {
                            _iStat = 1;
                            return;
                        }
                    }
                    return;
                }
                else
                {
                    _iMove = 2;
                    Cursor = Cursors.SizeWE;
                    _lockPt[0] = (_lockPt[1] = (_lockPt[2] = (_lockPt[3] = 0)));
                    _lockPt[0] = (_lockPt[2] = 1);
                    return;
                }
            }

            // The rotate handle is a ±16 box around _rotateMove. If the pointer is inside it but
            // the draw kind is not 2, 4, 83 or 84, the else branch is skipped and the method ends
            // with nothing changed.
            if (((int)((_rotateMove.X - 16) * scale) < iX && iX < (int)((_rotateMove.X + 16) * scale)) &&
                ((int)((_rotateMove.Y - 16) * scale) < iY && iY < (int)((_rotateMove.Y + 16) * scale)))
            {
                if ((Module.Common.gi_DrawKind == 2) || (Module.Common.gi_DrawKind == 4) ||
                    (Module.Common.gi_DrawKind == 83) || (Module.Common.gi_DrawKind == 84))
                {
                    _iMove = 3;
                    // Rotation pivots on the integer midpoint of corners 0 and 3. For example,
                    // (10,20) and (31,41) give (20,30).
                    _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
                    _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;
                    Cursor = Cursors.Hand;
                    return;
                }
            }
            else
            {
                // An armed resize with a target drops back to state 4 with IBeam. Without a target
                // it reaches the default at the end.
                if (_iStat == 2 && _iMove == 2)
                {
                    if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1)
                    {
                        _iMove = 4;
                        Cursor = Cursors.IBeam;
                        return;
                    }
                }
                else if (_iMove != 4 && Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] != -1 && 
                    DrawItemTarget.Kind != 6 && DrawItemTarget.Kind != 5 && DrawItemTarget.Kind != 50 && 
                    DrawItemTarget.Kind != 71 && DrawItemTarget.Kind != 72 && DrawItemTarget.Kind != 73 && 
                    DrawItemTarget.Kind == 9)
                {
                    // Reached only when the target's Kind is 9, a target exists and _iMove is not
                    // 4. Text box status 3 puts the form into IBeam with _iStat 1; any other
                    // status starts a move.
                    if (Module.Common.gb_TextBox_Status == 3)
                    {
                        _iMove = 4;
                        _iStat = 1;
                        Cursor = Cursors.IBeam;
                        return;
                    }
                    _iMove = 1;
                    Cursor = Cursors.SizeAll;
                    _iStat = 1;
                    return;
                }
                // Default for any pointer position no branch claimed: state 4 with IBeam.
                _iMove = 4;
                Cursor = Cursors.IBeam;
            }
        }

		/// <summary>
		/// Moves the whole shape by placing each corner at (iX, iY) plus its _rectOffset entry, so
		/// the pointer stays at the same relative spot. With offsets (±50, ±30) and a pointer at
		/// (200,100), the corners land at (150,70), (250,70), (150,130) and (250,130).
		/// </summary>
		void setMove2XY(int iX, int iY)
		{
            for (int i = 0; i < 4; i++)
            {
                int iX2 = (iX + _rectOffset[i].X);
                int iY2 = (iY + _rectOffset[i].Y);
                setXY2RectPoints(iX2, iY2, i);
            }
			// Runs after all four corners are placed, so a fixed-size item is rebuilt from corner
			// 0's new position.
			reset_RectPoints_Actual();
		}

		/// <summary>
		/// When the checkbox_Actual box is ticked, rebuilds the four corners of a kind 20 or 30
		/// target from its stored iValue1 and iValue2 sizes, anchored at _rectPoints[0]. It also
		/// rebuilds _rectOffset so the next setMove2XY centres the box on the pointer. It returns
		/// early with no target, a floor scale of 0, or a zero size, which avoids dividing by zero
		/// and collapsing the box.
		/// </summary>
		void reset_RectPoints_Actual()
		{
			if (!checkBox_Actual.Checked)
			{
				return;
			}
            double floorScale = _DrawD.getFloorScale(FloorIndex2Row());
            if (floorScale == 0.0)
            {
                return;
            }
            if (Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx] == -1)
            {
                return;
            }
            Module.Common._DrawItem DrawItemTarget;
            DrawItemTarget = default(Module.Common._DrawItem);
            Module.DrawClass.get_DrawItemRec(
                Module.Common.gi_LayerIdx,
				Module.Common.Floor_SelectedIndex,
				Module.Common.Room_SelectedIndex,
                Module.Common.gi_TargetIdx[Module.Common.gi_LayerIdx],
				out DrawItemTarget,
				0);
            if (DrawItemTarget.Kind != 20 && DrawItemTarget.Kind != 30)
            {
                return;
            }
            if (DrawItemTarget.iValue1 == 0 || DrawItemTarget.iValue2 == 0)
            {
                return;
            }
            // Converts stored size to screen units. For example, floorScale 0.25 and zoom 2 give
            // 0.5 / 0.25 * 2 = 4, so iValue1 = 50 becomes 200 units wide.
            double ratio = 0.5 / floorScale * Module.Common.gd_Zoom;
            int x0 = _rectPoints[0].X;
            int y0 = _rectPoints[0].Y;
            int x1 = _rectPoints[0].X + Convert.ToInt32(DrawItemTarget.iValue1 * ratio);
            int y1 = _rectPoints[0].Y;
            int x2 = _rectPoints[0].X;
            int y2 = _rectPoints[0].Y + Convert.ToInt32(DrawItemTarget.iValue2 * ratio);
            int x3 = _rectPoints[0].X + Convert.ToInt32(DrawItemTarget.iValue1 * ratio);
            int y3 = _rectPoints[0].Y + Convert.ToInt32(DrawItemTarget.iValue2 * ratio);
            // Lays out the corners as 0 = (x0, y0), 1 = (x0 + w, y0), 2 = (x0, y0 + h) and 3 = (x0
            // + w, y0 + h). Convert.ToInt32 rounds each size to the nearest integer.
            setXY2RectPoints(x0, y0, 0);
            setXY2RectPoints(x1, y1, 1);
            setXY2RectPoints(x2, y2, 2);
            setXY2RectPoints(x3, y3, 3);
            // Half width and half height for the offsets. For example, a 200 by 100 box gives x =
            // 100 and y = 50.
            int x = Convert.ToInt32(DrawItemTarget.iValue1 * ratio / 2.0);
            int y = Convert.ToInt32(DrawItemTarget.iValue2 * ratio / 2.0);
            for (int i = 0; i < 4; i++)
            {
                // Corners 0 and 2 get -x and corners 1 and 3 get +x; corners 0 and 1 get -y and
                // corners 2 and 3 get +y. Together the offsets put the point passed to setMove2XY
                // at the box's centre.
                _rectOffset[i] = new Point
                {
                    X = ((i == 0) || (i == 2)) ? -x : x,
                    Y = ((i == 0) || (i == 1)) ? -y : y
                };
            }
        }
        #endregion
    }
}

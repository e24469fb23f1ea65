/*
 * Creates a partner line for an existing piping or wiring item. Make_ML_PipingWiring switches the
 * shared draw kind between 50 and 60 and seeds the Module.Common cursor state from the source
 * item. It then asks DrawClass to create the new item and passes it to
 * Make_ML_PipingWiring_Connection. That method reads the source's From and To rows from
 * Module.Utils._dt_D_DrawItem, picks an anchor on each end by endpoint kind and by the draw kind
 * set earlier, lays out the path with SetPipingZahyo and finishes through SetPipingInfo.
 * SetPipingInfo corrects the points, connects the endpoints, applies the normal or future line
 * style, stores a size kind and draws the length, saving rows with Set_D_DrawItem along the way.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing;
using System.Timers;
using ClosedXML.Excel;




namespace Inst_Draw
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region Обработка
		#region 設置工配線_システム
		/// <summary>
		/// Builds the partner line for DrawItem through the shared drawing state. out_DrawItem
		/// returns the source item, which carries the new item's index in iValue3 when the
		/// connection succeeds, and the canvas is redrawn in either case.
		/// </summary>
		private void Make_ML_PipingWiring(Module.Common._DrawItem DrawItem, out Module.Common._DrawItem out_DrawItem)
        {
            // An out parameter must be assigned before any return; it is set again at the end,
            // after DrawItem may have changed.
            out_DrawItem = DrawItem;

            // Captured once so all the per-layer arrays below use the same index; the create call
            // further down passes gi_LayerIdx itself.
            int li_layerIdx = Module.Common.gi_LayerIdx;
                        
            // The new item takes the opposite kind of the source: a source of kind 50 yields 60,
            // and any other kind yields 50. The connection step compares gi_DrawKind with
            // enm_BasicFileKind.MulWir to choose between wiring and piping anchors.
            Module.Common.gi_DrawKind = DrawItem.Kind == 50 ? 60 : 50; // 50配管、60配線、
            Module.Common.Room_SelectedIndex = 0;

            // StartPoint
            Module.Common.gi_X_St[li_layerIdx] = (int)(DrawItem._ZahyoList[0].x * Module.Common.gd_Zoom); ;
            // Together with the X line above, this makes the start the source's first stored
            // coordinate scaled by gd_Zoom, so _ZahyoList must hold at least one entry or the
            // indexing throws.
            Module.Common.gi_Y_St[li_layerIdx] = (int)(DrawItem._ZahyoList[0].y * Module.Common.gd_Zoom);

            // EndPoint
            Module.Common.gi_X[li_layerIdx] = DrawItem.X_St + (int)(DrawItem.Width * Module.Common.gd_Zoom);
            // The end point adds the zoomed Width and Height to the unscaled X_St and Y_St; for
            // example, X_St 100, Width 40 and zoom 1.5 give 100 + 60 = 160.
            Module.Common.gi_Y[li_layerIdx] = DrawItem.Y_St + (int)(DrawItem.Height * Module.Common.gd_Zoom);


            // The end slots copy the current point, so the start, current and end slots for this
            // layer describe one segment.
            Module.Common.gi_X_Ed[li_layerIdx] = Module.Common.gi_X[li_layerIdx];
            Module.Common.gi_Y_Ed[li_layerIdx] = Module.Common.gi_Y[li_layerIdx];


            Module.Common.gi_FillStyleIdx = 1;
            Module.Common.gi_WiringKind = 1; // １般線で固定する

            // Advances the item counter for this layer and the selected floor before the create
            // call below, which runs with the updated value.
            Module.Common.gi_ItemIndex[li_layerIdx, Module.Common.Floor_SelectedIndex]++;


            Module.Common._DrawItem _NewDrawItem = new Module.Common._DrawItem();
            // Creates the new item from the shared state set above, anchored at the source's X_St
            // and Y_St; its point list is rebuilt by the connection step.
            Module.DrawClass.pictureBox_MouseDown_End(Module.Common.gi_LayerIdx, Module.Common._g_GraphicLayer
                , DrawItem.X_St, DrawItem.Y_St, out _NewDrawItem);


            // This is 0 when the source's From index is lower than its To index, and 1 otherwise,
            // including when they are equal. For From 12 and To 5 the value is 1, which makes the
            // connection step store each end's anchor in the opposite slot.
            int li_FromTo = DrawItem.From_ItemIndex < DrawItem.To_ItemIndex ? 0 : 1;
            #region 

            // From
            if (Make_ML_PipingWiring_Connection(_NewDrawItem, DrawItem, li_FromTo, out _NewDrawItem))
            {
                // Only on success does the new item inherit the source's series, outdoor index and
                // HrFlag.
                _NewDrawItem.Series = DrawItem.Series;
                _NewDrawItem.Outdoor_Index = DrawItem.Outdoor_Index;
                _NewDrawItem.HrFlag = DrawItem.HrFlag;
                
                if (_NewDrawItem.Kind == 60)
                {
                    _NewDrawItem.fValue2 = 1;
                }

                // iValue3 links the pair both ways: the new item records the source's index here,
                // and the source records the new item's index below.
                _NewDrawItem.iValue3 = DrawItem.ItemIndex;
                Module.DrawClass.Set_D_DrawItem(_NewDrawItem);


                DrawItem.iValue3 = _NewDrawItem.ItemIndex;
                Module.DrawClass.Set_D_DrawItem(DrawItem);
                

                Module.DrawClass.Set_D_DrawItem(_NewDrawItem);

                // Pipe kind 10 is passed for a kind-50 item and 0 otherwise, with lb_Back false;
                // SetPipingInfo passes true instead.
                int li_PipeKind = _NewDrawItem.Kind == 50 ? 10 : 0;
                bool lb_Back = false;
                SetPipingConnectFromTo(_NewDrawItem, _NewDrawItem.Kind, out _NewDrawItem, li_PipeKind,lb_Back);

            }

            // Re-assigned so the caller receives the source with its iValue3 update; on failure it
            // is the source as passed in.
            out_DrawItem = DrawItem;

        #endregion

            // Repaints whether or not the connection step succeeded.
            RedrawAll(false);
        }


	    #endregion
		/// <summary>
	    /// 배관 , 배선 Connect시 처리
	    /// </summary>
	    /// <param name="NewDrawItem"></param>
	    /// <param name="pDrawItem">배선처리가 완료된 아이템 but 배선은 완료가 되지 않는다.</param>
	    /// <param name="out_DrawItem"></param>
	    /// <returns></returns>
	    private bool Make_ML_PipingWiring_Connection(Module.Common._DrawItem NewDrawItem
            , Module.Common._DrawItem pDrawItem, int pi_FromTo, out Module.Common._DrawItem out_DrawItem)
		{
            // Returns false when either endpoint row is missing or deleted, when either endpoint
            // has kind 71, 72, 73, 83 or 84, or when SetPipingInfo fails. Otherwise it returns
            // true with the item as finished by SetPipingInfo and, for wiring, by setWiringInfo.
            bool lb_Result = false;
            
            // Set now so the early returns below hand back the item unchanged.
            out_DrawItem = NewDrawItem;

            // Both lookups match non-deleted rows on the source's layer, floor and From or To
            // index; only the first row of each view is used.
            System.Data.DataView pView_From = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
            pView_From.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                pDrawItem.Layer, pDrawItem.FloorIndex, pDrawItem.From_ItemIndex);
            pView_From.Sort = "ItemIndex ASC";


            System.Data.DataView pView_To = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
            pView_To.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                pDrawItem.Layer, pDrawItem.FloorIndex, pDrawItem.To_ItemIndex);
            pView_To.Sort = "ItemIndex ASC";

            // A missing endpoint on either side ends the method before any row or point list is
            // touched.
            if (pView_From.Count == 0)
            {
                return lb_Result;
            }

            if (pView_To.Count == 0)
            {
                return lb_Result;
            }


            Module.Common._Zahyo _Zahyo_From = new Module.Common._Zahyo();
            Module.Common._Zahyo _Zahyo_To = new Module.Common._Zahyo();

            // The point list is rebuilt from scratch: the From anchor is appended below, and
            // SetPipingZahyo receives both ends.
            NewDrawItem._ZahyoList = new System.Collections.Generic.List<Module.Common._Zahyo>();

            Module.Common._DrawItem _From = new Module.Common._DrawItem();
            Module.Common._DrawItem _To = new Module.Common._DrawItem();

            Module.DrawClass.get_ViewDrawItem(pView_From, 0, out _From);
            Module.DrawClass.get_ViewDrawItem(pView_To, 0, out _To);

            
            // Endpoints of kinds 71, 72, 73, 83 and 84 are rejected on either side before any
            // anchor is computed, so no connection is made to them.
            if (_To.Kind == 71 ||
                _To.Kind == 72 ||
                _To.Kind == 73 ||
                _To.Kind == 83 ||
                _To.Kind == 84)
            {
                return lb_Result;
            }


            if (_From.Kind == 71 ||
                _From.Kind == 72 ||
                _From.Kind == 73 ||
                _From.Kind == 83 ||
                _From.Kind == 84)
            {
                return lb_Result;
            }


            #region 


            // From-side anchor in wiring mode. Kinds 20, 30 and 40 anchor at a kind-10 child, and
            // kinds 74 and 85 anchor on the item itself; any other kind leaves the anchor as
            // constructed.
            if (Module.Common.gi_DrawKind == (int)Module.Common.enm_BasicFileKind.MulWir)
            {
                if (_From.Kind == 20 ||
                    _From.Kind == 30 ||
                    _From.Kind == 40)
                {
                    // Get Minimum ItemIndex
                    System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                    // Children are kind-10 rows whose Detail equals the From item's index, read in
                    // ascending ItemIndex order.
                    pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Detail={2} AND Kind={3} AND Delete=0",
                        _From.Layer, _From.FloorIndex, _From.ItemIndex, 10);
                    pView_Psi.Sort = "ItemIndex ASC";

                    if (pView_Psi.Count > 0)
                    {
                        for (int i = 0; i < pView_Psi.Count; i++)
                        {
                            Module.Common._DrawItem _View_Psi = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_Psi, i, out _View_Psi);


                            // For kind 20, only a child whose text starts with T (ordinal
                            // comparison) qualifies; for kinds 30 and 40 the first child
                            // qualifies. The loop stops at the first match.
                            if (_From.Kind != 20 || _View_Psi._TextInfo.Text.StartsWith("T", System.StringComparison.Ordinal))
                            {
                                // With pi_FromTo 1, the From item's anchor goes into the To slot,
                                // so the path runs in reverse.
                                if (pi_FromTo == 0)
                                {
                                    // The anchor is the child's horizontal centre on its top edge:
                                    // X_St 100 and Width 30 give x 115, with y equal to Y_St. Odd
                                    // widths truncate, so 31 also adds 15.
                                    _Zahyo_From.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_From.y = _View_Psi.Y_St;
                                }
                                else
                                {
                                    _Zahyo_To.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_To.y = _View_Psi.Y_St;
                                }
                                break;
                            }
                        }

                    }
                }
                else if(_From.Kind == 74 ||
                        _From.Kind == 85)
                {
                    if (pi_FromTo == 0)
                    {
                        _Zahyo_From.x = (_From.X_St + (int)(_From.Width / 2));
                        // Kind 74 anchors on the bottom edge and kind 85 on the top edge; for Y_St
                        // 50 and Height 20, the kind-74 y is 70.
                        _Zahyo_From.y = (_From.Kind == 74) ? (_From.Y_St + (int)_From.Height) : _From.Y_St;
                    }
                    else
                    {
                        _Zahyo_To.x = (_From.X_St + (int)(_From.Width / 2));
                        _Zahyo_To.y = (_From.Kind == 74) ? (_From.Y_St + (int)_From.Height) : _From.Y_St;
                    }
                }
            }
            else
            {
                // Piping mode. A kind-10 From item anchors at a nearby kind-74 item when its
                // series is ML and HrFlag is not 2; otherwise it anchors at the item its Detail
                // names.
                if (_From.Kind == 10)
                {
                    bool lb_HPI = false;
                    if (_From.Series == Module.enm_Series.ML.ToString() && _From.HrFlag != 2)
                    {
                        System.Data.DataView pView_HPI = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        // Proximity search for a kind-74 row on the same layer and floor whose
                        // X_St and Y_St both lie within 5 of the From item's. For X_St 200 the
                        // window is 195 to 205 inclusive, and the lowest ItemIndex wins.
                        pView_HPI.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ((X_St >={3} AND X_St <={4}) AND (Y_St >={5} AND Y_St <={6})) AND Delete=0",
                        _From.Layer, _From.FloorIndex, 74, _From.X_St - 5, _From.X_St + 5, _From.Y_St - 5, _From.Y_St + 5);
                        pView_HPI.Sort = "ItemIndex ASC";

                        if (pView_HPI.Count > 0)
                        {
                            Module.Common._DrawItem _View_HPI = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_HPI, 0, out _View_HPI);

                            if (pi_FromTo == 0)
                            {
                                // Piping anchors use the centre on both axes, unlike the edge
                                // anchors used in wiring mode.
                                _Zahyo_From.x = (_View_HPI.X_St + (int)(_View_HPI.Width / 2));
                                _Zahyo_From.y = (_View_HPI.Y_St + (int)(_View_HPI.Height / 2));
                            }
                            else
                            {
                                _Zahyo_To.x = (_View_HPI.X_St + (int)(_View_HPI.Width / 2));
                                _Zahyo_To.y = (_View_HPI.Y_St + (int)(_View_HPI.Height / 2));
                            }

                            lb_HPI = true;

                        }
                    }

                    // Fallback when the series test failed or no kind-74 item was near: Detail is
                    // looked up as an ItemIndex.
                    if (!lb_HPI)
                    {

                        System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            _From.Layer, _From.FloorIndex, _From.Detail);
                        pView_Psi.Sort = "ItemIndex ASC";

                        if (pView_Psi.Count > 0)
                        {
                            Module.Common._DrawItem _View_Psi = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_Psi, 0, out _View_Psi);


                            // Only a parent of kind 20, 30, 40 or 74 supplies an anchor; any other
                            // kind leaves it as constructed.
                            if (_View_Psi.Kind == 20 ||
                _View_Psi.Kind == 30 ||
                                _View_Psi.Kind == 40 ||
                                _View_Psi.Kind == 74)
                            {
                                if (pi_FromTo == 0)
                                {
                                    _Zahyo_From.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_From.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }
                                else
                                {
                                    _Zahyo_To.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_To.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }

                            }

                        }
                    }
                }
                else if (_From.Kind == 74 ||
                        _From.Kind == 85)
                {
                    if (pi_FromTo == 0)
                    {
                        _Zahyo_From.x = (_From.X_St + (int)(_From.Width / 2));
                        _Zahyo_From.y = (_From.Y_St + (int)(_From.Height / 2));
                    }
                    else
                    {
                        _Zahyo_To.x = (_From.X_St + (int)(_From.Width / 2));
                        _Zahyo_To.y = (_From.Y_St + (int)(_From.Height / 2));
                    }

                    // For kind 85, PointCount is set to one more than the MulPip rows that start
                    // or end at the item, then saved; with 2 such rows it becomes 3.
                    if (_From.Kind == 85)
                    {
                        System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                            NewDrawItem.Layer, NewDrawItem.FloorIndex, (int)Module.Common.enm_BasicFileKind.MulPip, _From.ItemIndex);
                        pView_Psi.Sort = "ItemIndex DESC";


                        _From.PointCount = pView_Psi.Count;
                        _From.PointCount += 1;
                        Module.DrawClass.Set_D_DrawItem(_From);
                    }
                }

            }









            // To-side anchor. It mirrors the From side, with pi_FromTo choosing the opposite slot.
            if (Module.Common.gi_DrawKind == (int)Module.Common.enm_BasicFileKind.MulWir)
            {
                //To
                // TO가 실외기, 분기를 경우 처리
                if (_To.Kind == 20 ||
                    _To.Kind == 30 ||
                    _To.Kind == 40)
                {

                    System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                    pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Detail={2} AND Kind={3} AND Delete=0",
                        _To.Layer, _To.FloorIndex, _To.ItemIndex, 10);
                    pView_Psi.Sort = "ItemIndex ASC";

                    if (pView_Psi.Count > 0)
                    {
                        for (int i = 0; i < pView_Psi.Count; i++)
                        {
                            Module.Common._DrawItem _View_Psi = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_Psi, i, out _View_Psi);

                            // This loop has no break, so when several children qualify, the last
                            // one in ItemIndex order sets the anchor. It also uses the child's
                            // centre, not its top edge.
                            if (_To.Kind != 20 || _View_Psi._TextInfo.Text.StartsWith("T", System.StringComparison.Ordinal))
                            {
                                if (pi_FromTo == 0)
                                {
                                    _Zahyo_To.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_To.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }
                                else
                                {
                                    _Zahyo_From.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_From.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }

                            }

                        }
                    }
                }
                else if (_To.Kind == 74 ||
                        _To.Kind == 85)
                {
                    // With pi_FromTo 0, kind 74 anchors on the bottom edge and kind 85 on the top;
                    // with 1, both use the bottom edge.
                    if (pi_FromTo == 0)
                    {
                        _Zahyo_To.x = (_To.X_St + (int)(_To.Width / 2));
                        _Zahyo_To.y = (_To.Kind == 74) ? (_To.Y_St + (int)_To.Height) : _To.Y_St;
                    }
                    else
                    {
                        _Zahyo_From.x = (_To.X_St + (int)(_To.Width / 2));
                        _Zahyo_From.y = (_To.Y_St + (int)_To.Height);
                    }
                }
            }
            else
            {
                // Same nearby kind-74 search and Detail fallback as on the From side, applied to
                // the To item.
                if (_To.Kind == 10)
                {
                    bool lb_HPI = false;
                    if (_To.Series == Module.enm_Series.ML.ToString() && _To.HrFlag != 2)
                    {
                        System.Data.DataView pView_HPI = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        pView_HPI.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND ((X_St >={3} AND X_St <={4}) AND (Y_St >={5} AND Y_St <={6})) AND Delete=0",
                        _To.Layer, _To.FloorIndex, 74, _To.X_St - 5, _To.X_St + 5, _To.Y_St - 5, _To.Y_St + 5);
                        pView_HPI.Sort = "ItemIndex ASC";

                        if (pView_HPI.Count > 0)
                        {
                            Module.Common._DrawItem _View_HPI = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_HPI, 0, out _View_HPI);

                            if (pi_FromTo == 0)
                            {
                                _Zahyo_To.x = (_View_HPI.X_St + (int)(_View_HPI.Width / 2));
                                _Zahyo_To.y = (_View_HPI.Y_St + (int)(_View_HPI.Height / 2));
                            }
                            else
                            {
                                _Zahyo_From.x = (_View_HPI.X_St + (int)(_View_HPI.Width / 2));
                                _Zahyo_From.y = (_View_HPI.Y_St + (int)(_View_HPI.Height / 2));
                            }

                            lb_HPI = true;

                        }
                    }

                    if (!lb_HPI)
                    {
                        System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                            _To.Layer, _To.FloorIndex, _To.Detail);
                        pView_Psi.Sort = "ItemIndex ASC";

                        if (pView_Psi.Count > 0)
                        {
                            Module.Common._DrawItem _View_Psi = new Module.Common._DrawItem();

                            Module.DrawClass.get_ViewDrawItem(pView_Psi, 0, out _View_Psi);

                            if (_View_Psi.Kind == 20 ||
                _View_Psi.Kind == 30 ||
                                _View_Psi.Kind == 40 ||
                                _View_Psi.Kind == 74)
                            {
                                if (pi_FromTo == 0)
                                {
                                    _Zahyo_To.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_To.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }
                                else
                                {
                                    _Zahyo_From.x = (_View_Psi.X_St + (int)(_View_Psi.Width / 2));
                                    _Zahyo_From.y = (_View_Psi.Y_St + (int)(_View_Psi.Height / 2));
                                }
                            }
                        }
                    }

                }
                else if (_To.Kind == 74 ||
                        _To.Kind == 85 ||
                        _To.Kind == 71 ||
                        _To.Kind == 72 ||
                        _To.Kind == 73 ||
                        _To.Kind == 83 ||
                        _To.Kind == 84)
                {
                    if (pi_FromTo == 0)
                    {
                        _Zahyo_To.x = (_To.X_St + (int)(_To.Width / 2));
                        _Zahyo_To.y = (_To.Y_St + (int)(_To.Height / 2));
                    }
                    else
                    {
                        _Zahyo_From.x = (_To.X_St + (int)(_To.Width / 2));
                        _Zahyo_From.y = (_To.Y_St + (int)(_To.Height / 2));
                    }


                    // PointCount refresh for a kind-85 To item, counted and saved as on the From
                    // side.
                    if (_To.Kind == 85)
                    {
                        System.Data.DataView pView_Psi = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                        pView_Psi.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND (From_ItemIndex={3} OR To_ItemIndex={3}) AND Delete=0",
                            NewDrawItem.Layer, NewDrawItem.FloorIndex, (int)Module.Common.enm_BasicFileKind.MulPip, _To.ItemIndex);
                        pView_Psi.Sort = "ItemIndex DESC";


                        _To.PointCount = pView_Psi.Count;
                        _To.PointCount += 1;
                        Module.DrawClass.Set_D_DrawItem(_To);
                    }
                }
            }






            // Only the From anchor is appended here. SetPipingZahyo gets both anchors as integers
            // plus the endpoint indexes, which keep the source's From and To order even when the
            // coordinates were swapped.
            NewDrawItem._ZahyoList.Add(_Zahyo_From);

            Module.DrawClass.SetPipingZahyo(
                 NewDrawItem, NewDrawItem._ZahyoList
                , (int)_Zahyo_From.x, (int)_Zahyo_From.y,
                    (int)_Zahyo_To.x, (int)_Zahyo_To.y
                , _From.ItemIndex, _To.ItemIndex);

            #endregion

            Module.Common._DrawItem _NewDrawItem = new Module.Common._DrawItem();

                        


            // Passing 0 overrides SetPipingInfo's default of -1 for the point correction.
            int li_CorrectValue = 0;

            // On failure, the caller gets the item with its new points but without connection
            // info, and the method returns false.
            if (!SetPipingInfo(NewDrawItem, false, out _NewDrawItem, li_CorrectValue))
            {
                out_DrawItem = NewDrawItem;
                return lb_Result;
            }

            NewDrawItem = _NewDrawItem;

            // Wiring items get a further pass through setWiringInfo after the piping info is set.
            if (NewDrawItem.Kind == (int)Module.Common.enm_BasicFileKind.MulWir)
            {
                // 배선인 경우 AutoCall배선으로 된다.
                setWiringInfo(NewDrawItem, out NewDrawItem);
            }
            
            out_DrawItem = NewDrawItem;

           
            lb_Result = true;

            return lb_Result;
		}


        /// <summary>
        /// 배관 배선 정보를 설정
        /// 배선은 배관 정보 이후 배선으로 보정
        /// </summary>
        /// <param name="DrawItem"></param>
        /// <param name="pIndexUp"></param>
        /// <param name="NewDrawItem"></param>
        /// <returns></returns>
        private bool SetPipingInfo(Module.Common._DrawItem DrawItem, bool pIndexUp
            , out Module.Common._DrawItem NewDrawItem, int pi_CorrectValue = -1)
        {
            // Runs after the path is laid out. It corrects the points, connects the endpoints,
            // applies a line style, stores the size kind in iValue1 and draws the length. It
            // returns false only when SetPipingConnectFromTo fails, which happens before any row
            // is saved here.
            NewDrawItem = new Module.Common._DrawItem();

            // NewDrawItem starts as DrawItem, so CorrectPipingPoint acts on the item being
            // processed.
            NewDrawItem = DrawItem;

            CorrectPipingPoint(NewDrawItem, pi_CorrectValue);


            // Pipe kind is 10 for MulPip items and 0 for any other kind.
            int li_PipeKind = DrawItem.Kind == (int)Module.Common.enm_BasicFileKind.MulPip ? 10 : 0;



            // The connection step receives DrawItem with lb_Back true, and its result replaces
            // NewDrawItem.
            if (!SetPipingConnectFromTo(DrawItem, DrawItem.Kind, out NewDrawItem, li_PipeKind, true))
            {
                return false;
            }

            

            // Set Pipe Color
            if (!checkConnectFuture(NewDrawItem))
            {
                // When checkConnectFuture is false, the normal piping colour, width and style are
                // used; otherwise the future set is used. Each branch also resets its own Draw
                // flag to 0.
                Module.Common.gi_Piping_Draw = 0;
                NewDrawItem.LineColorIdx = Module.Common.gi_Piping_Color;
                NewDrawItem.LineWidthIdx = Module.Common.gi_Piping_Width;
                NewDrawItem.LineStyleIdx = Module.Common.gi_Piping_Style;
            }
            else
            {
                Module.Common.gi_PipingFuture_Draw = 0;
                NewDrawItem.LineColorIdx = Module.Common.gi_PipingFuture_Color;
                NewDrawItem.LineWidthIdx = Module.Common.gi_PipingFuture_Width;
                NewDrawItem.LineStyleIdx = Module.Common.gi_PipingFuture_Style;
            }

            // Saved before the size lookup, so the stored row keeps its style even if an endpoint
            // is not found.
            Module.DrawClass.Set_D_DrawItem(NewDrawItem);

            Module.Common._DrawItem pView_From = new Module.Common._DrawItem();
            Module.Common._DrawItem pView_To = new Module.Common._DrawItem();

            // These lookups use the currently selected layer and floor, not the item's own Layer
            // and FloorIndex. iValue1 is set only when both endpoints are found.
            System.Data.DataView viewDrawitem = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
            viewDrawitem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, NewDrawItem.From_ItemIndex);

            if (viewDrawitem.Count > 0)
            {                
                Module.DrawClass.get_ViewDrawItem(viewDrawitem, 0, out pView_From);


                viewDrawitem = new System.Data.DataView(Module.Utils._dt_D_DrawItem);
                viewDrawitem.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    Module.Common.gi_LayerIdx, Module.Common.Floor_SelectedIndex, NewDrawItem.To_ItemIndex);
                if (viewDrawitem.Count > 0)
                {
                    Module.DrawClass.get_ViewDrawItem(viewDrawitem, 0, out pView_To);

                    // getPipeSizeKind derives the size kind from the two endpoint items.
                    int li_Kind = Module.DrawClass.getPipeSizeKind(pView_From, pView_To);

                    NewDrawItem.iValue1 = li_Kind;
                    Module.DrawClass.Set_D_DrawItem(NewDrawItem);
                }
            }


            Module.Common._DrawItem _NewDrawItem = new Module.Common._DrawItem();

            // drawPipingLength returns the updated item, which replaces NewDrawItem; pIndexUp is
            // passed through unchanged.
            Module.DrawClass.drawPipingLength(NewDrawItem, out _NewDrawItem, pIndexUp);
           
            NewDrawItem = _NewDrawItem;

            // Returns true once the connection succeeded, whether or not the size lookup found
            // both endpoints.
            return true;
        }

		#endregion

	}
}

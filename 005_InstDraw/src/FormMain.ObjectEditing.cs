/*
 * Handles editing of drawing items that already exist: deleting them, checking new wiring,
 * finishing mouse moves and resizes, and computing resize handles. Deletion accepts only certain
 * item kinds, depending on the selected system mode. It can also remove related labels, drain
 * markers and piping links. Most lookups run a DataView over Utils._dt_D_DrawItem, filtered by
 * Layer, FloorIndex and Delete=0. Changed items go back through DrawClass.Set_D_DrawItem, and
 * RedrawAll(false) refreshes the view. The methods share form state: gi_LayerIdx,
 * Floor_SelectedIndex, gi_TargetIdx, gi_DrawKind, gi_ContextMenu, gd_Zoom and the _rectPoints
 * corner list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;
using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;
using static Inst_Draw.Module.Common;
using ClosedXML.Excel;

namespace Inst_Draw
{
    public partial class FormMain
    {
        #region 描画関連メソッド
        /// <summary>
        /// Deletes one item after the user confirms through QuestDeleteItem. RBtn_SelectedIndex
        /// selects a mode, and each mode has its own list of deletable kinds. In construct mode the
        /// cascade also removes piping connections and piping labels, which calc and report modes
        /// skip. Returns true only when DrawItem.Delete equals Remove after the mode branch has
        /// run. In that case the item is written back, Esc_Key_Final(false) runs and the screen is
        /// redrawn.
        /// </summary>
        private bool Delete_EraseObject(_DrawItem DrawItem)
        {
            bool bRet = false;
            // Set to 1 only when the item passes the label test in the construct or calc/report
            // branch. Only one branch runs per call, so the value never carries over between them.
            int outflg = 0;

            // In symbol mode, deleting an item only marks it and updates its labels; this branch
            // removes no related objects or piping links.
            if (RBtn_SelectedIndex == (int)enm_System_Type.symbol)
            {
                // 図形、機器、配管、配線、文字
                if (DrawItem.Kind == (int)enm_DrawKind.equipment || DrawItem.Kind == (int)enm_DrawKind.symbol ||
                    DrawItem.Kind == (int)enm_DrawKind.blockobj || DrawItem.Kind == (int)enm_DrawKind.Caster ||
                    DrawItem.Kind == (int)enm_DrawKind.Stair || DrawItem.Kind == (int)enm_DrawKind.Beam ||
                    DrawItem.Kind == (int)enm_DrawKind.Column_Elevation || DrawItem.Kind == (int)enm_DrawKind.Elevation ||
                    DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring)
                {
                    // If the user declines, the item keeps its Delete value and nothing is written
                    // back.
                    if (this.QuestDeleteItem())
                    {
                        DrawItem.Delete = (int)enm_Delete.Remove;

                        // Passes the item and the Remove status to SetMoveObjectLabel, which
                        // handles the item's labels for the deletion.
                        SetMoveObjectLabel(DrawItem, (int)enm_Delete.Remove);
                    }
                }
            }
            else if (RBtn_SelectedIndex == (int)enm_System_Type.construct)
            {
                // 図形、建材、配管、文字
                if (DrawItem.Kind == (int)enm_DrawKind.WaterPiping || DrawItem.Kind == (int)enm_DrawKind.Caster ||
                    DrawItem.Kind == (int)enm_DrawKind.Stair || DrawItem.Kind == (int)enm_DrawKind.Beam ||
                    DrawItem.Kind == (int)enm_DrawKind.Column_Elevation || DrawItem.Kind == (int)enm_DrawKind.Elevation ||
                    DrawItem.Kind == (int)enm_DrawKind.Label || DrawItem.Kind == (int)enm_DrawKind.Drain ||
                    DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring)
                {
                    // A Label can be deleted here only if it is a PipeBoard label of the ML
                    // series, has no Hr flag, and its text starts with A to F. Every other listed
                    // kind can be deleted directly. For example, text "C2" starts with 'C', which
                    // is in range, so outflg becomes 1. Text "T1" leaves outflg at 0, so nothing
                    // happens.
                    if (DrawItem.Kind == (int)enm_DrawKind.Label)
                    {
                        if (DrawItem.UnitInfo1 == (int)enm_Label.PipeBoard)
                        {
                            if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != (int)enm_HrFlag.Hr)
                            {
                                // Text must hold at least one character, because Substring(0, 1)
                                // needs one. Convert.ToChar turns that one-character string into
                                // the character that is compared.
                                if (Convert.ToChar(DrawItem._TextInfo.Text.Substring(0, 1)) >= 'A' && Convert.ToChar(DrawItem._TextInfo.Text.Substring(0, 1)) <= 'F')
                                {
                                    outflg = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        outflg = 1;
                    }

                    if (outflg == 1)
                    {
                        if (this.QuestDeleteItem())
                        {
                            DrawItem.Delete = (int)enm_Delete.Remove;
                            // Only the construct branch removes the item's piping connections.
                            // This happens before any of the label or drain cascades below.
                            remove_PipingConnectObject(DrawItem);

                            // For WaterPiping, this also removes the labels whose Detail holds the
                            // pipe's ItemIndex.
                            if (DrawItem.Kind == (int)enm_DrawKind.WaterPiping)
                            {
                                // 配管文字情報も削除 //
                                Delete_PipingWiring_Label(DrawItem);
                            }

                            //選択した図形はラベルなら 一緒に置く情報を削除
                            if (DrawItem.Kind == (int)enm_DrawKind.Drain || DrawItem.Kind == (int)enm_DrawKind.Label)
                            {
                                // A Drain and its Label sit at the same start point, so deleting
                                // either one also deletes the other kind at that X_St/Y_St.
                                Delete_RelatingObject(DrawItem);
                            }

                            if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != (int)enm_HrFlag.Hr)
                            {
                                if (DrawItem.Kind == (int)enm_DrawKind.WaterPiping || DrawItem.Kind == (int)enm_DrawKind.GasPiping)
                                {
                                    // For ML-series piping without the Hr flag,
                                    // Remove_ML_PipingWiring runs as an extra cleanup step.
                                    Remove_ML_PipingWiring(DrawItem);
                                }
                            }
                            SetMoveObjectLabel(DrawItem, (int)enm_Delete.Remove);
                        }
                    }
                }
            }
            else if (RBtn_SelectedIndex == (int)enm_System_Type.calc || RBtn_SelectedIndex == (int)enm_System_Type.report)
            {
                // 機器、配線、配管、文字
                if (DrawItem.Kind == (int)enm_DrawKind.GasPiping || DrawItem.Kind == (int)enm_DrawKind.calcWiring ||
                    DrawItem.Kind == (int)enm_DrawKind.Label || DrawItem.Kind == (int)enm_DrawKind.Drain ||
                    DrawItem.Kind == (int)enm_DrawKind.calcText || DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring)
                {
                    // Same label rule as the construct branch. However, this path neither removes
                    // piping connections nor deletes piping labels.
                    if (DrawItem.Kind == (int)enm_DrawKind.Label)
                    {
                        if (DrawItem.UnitInfo1 == (int)enm_Label.PipeBoard)
                        {
                            if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != (int)enm_HrFlag.Hr)
                            {
                                if (Convert.ToChar(DrawItem._TextInfo.Text.Substring(0, 1)) >= 'A' && Convert.ToChar(DrawItem._TextInfo.Text.Substring(0, 1)) <= 'F')
                                {
                                    outflg = 1;
                                }
                            }
                        }
                    }
                    else
                    {
                        outflg = 1;
                    }

                    if (outflg == 1)
                    {
                        if (this.QuestDeleteItem())
                        {
                            DrawItem.Delete = (int)enm_Delete.Remove;

                            //選択した図形はラベルなら 一緒に置く情報を削除
                            if (DrawItem.Kind == (int)enm_DrawKind.Label || DrawItem.Kind == (int)enm_DrawKind.Drain)
                            {
                                Delete_RelatingObject(DrawItem);
                            }

                            if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != (int)enm_HrFlag.Hr)
                            {
                                if (DrawItem.Kind == (int)enm_DrawKind.WaterPiping || DrawItem.Kind == (int)enm_DrawKind.GasPiping)
                                {
                                    Remove_ML_PipingWiring(DrawItem);
                                }
                            }

                            SetMoveObjectLabel(DrawItem, (int)enm_Delete.Remove);
                        }
                    }
                }
            }

            // Runs after every branch. The record is saved, pending edit state is closed through
            // Esc_Key_Final, and the drawing is refreshed before true is returned.
            if (DrawItem.Delete == (int)enm_Delete.Remove)
            {
                DrawClass.Set_D_DrawItem(DrawItem);
                bool flg = false;

                Esc_Key_Final(flg);

                RedrawAll(false);

                bRet = true;
            }

            return bRet;

        }

        /// <summary>
        /// 配管周りの記号(T T1 TP O1)を消去します
        /// </summary>
        /// <param name="DrawItem"></param>
        private void Delete_PipingWiring_Label(_DrawItem DrawItem)
        {
            // Marks as removed every live Label on the piping's layer and floor whose Detail
            // equals the piping's ItemIndex.
            DataView view = new DataView(Utils._dt_D_DrawItem);

            // Detail is used as the ItemIndex of the item a label belongs to. The filter therefore
            // picks only labels owned by this piping.
            string wkstr = string.Format
            ("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0",
            DrawItem.Layer, DrawItem.FloorIndex,
            (int)enm_DrawKind.Label, DrawItem.ItemIndex);
            view.RowFilter = wkstr;
            view.Sort = "ItemIndex ASC";

            if (view.Count > 0)
            {
                int cnt = view.Count;
                // cnt is read before the loop, and each pass reads position 0. This reaches every
                // matching row only if writing a row back as removed makes it drop out of the live
                // view filter.
                for (int j = 0; j < cnt; j++)
                {
                    _DrawItem LabelDrawItem = new _DrawItem();
                    DrawClass.get_ViewDrawItem(view, 0, out LabelDrawItem);
                    LabelDrawItem.Delete = (int)enm_Delete.Remove;
                    DrawClass.Set_D_DrawItem(LabelDrawItem);
                }
            }
        }

        //'-------------------------------------------------
        /// <summary>
        /// 選択した図形はラベルなら 一緒に置く情報を削除
        /// </summary>
        /// <param name="DrawItem"></param>
        private void Delete_RelatingObject(_DrawItem DrawItem)
        {
            // Deletes the partner object placed at the same start point as a Drain or Label that
            // is being removed.
            DataView view = new DataView(Utils._dt_D_DrawItem);
            view = new DataView(Utils._dt_D_DrawItem);

            //図形はラベルなら  選択したラベルはラべルでなく、ドレン、キャスター記号なら 
            int wkKind;
            // A Drain looks for a Label partner, and anything else (a Label) looks for a Drain.
            // For example, deleting a Drain at (120, 80) removes live Labels whose X_St is 120 and
            // Y_St is 80 on the same layer and floor.
            if (DrawItem.Kind == (int)enm_DrawKind.Drain)
            {
                wkKind = (int)enm_DrawKind.Label;
            }
            else
            {
                wkKind = (int)enm_DrawKind.Drain;
            }

            //図形はラベルなら 一緒に置く情報を削除
            string wkstr = string.Format
            ("Layer={0} AND FloorIndex={1} AND Kind={2} AND X_St={3} AND Y_St={4} AND Delete=0",
            DrawItem.Layer, DrawItem.FloorIndex,
            wkKind, DrawItem.X_St, DrawItem.Y_St);

            view.RowFilter = wkstr;
            view.Sort = "ItemIndex ASC";

            if (view.Count > 0)
            {
                // Each matching row is read by its position j, marked Remove and written back
                // through Set_D_DrawItem.
                for (int j = 0; j < view.Count; j++)
                {
                    _DrawItem ChkDrawItem = new _DrawItem();
                    DrawClass.get_ViewDrawItem(view, j, out ChkDrawItem);
                    ChkDrawItem.Delete = (int)enm_Delete.Remove;
                    DrawClass.Set_D_DrawItem(ChkDrawItem);
                }
            }
        }

        /// <summary>
        /// Finds the outdoor unit row for Outdr_Index and Series and reads its Outdr_Type. It then
        /// asks mgo_Dba for the Hr flag of that type and series. Series is quoted with
        /// Utils.StringAdd so the filter compares it as text. If no row matches, type 0 is passed
        /// on.
        /// </summary>
        private int get_HrFlag(string Series, int Outdr_Index)
        {
            DataView viewOutdoor = new DataView(Utils._dstOutdoor.Tables[0]);
            viewOutdoor.RowFilter = string.Format("Outdr_Index={0} AND Series={1}", Outdr_Index, Utils.StringAdd(Series));
            viewOutdoor.Sort = "Outdr_Index ASC";
            int wkOutdr_Index = 0;

            if (viewOutdoor.Count > 0)
            {
                // Only the first row in Outdr_Index order is used. Outdr_Type must hold a numeric
                // value, because it is converted through its string form.
                wkOutdr_Index = Convert.ToInt32(viewOutdoor[0]["Outdr_Type"].ToString());
            }

            return STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType_Series(Series, wkOutdr_Index);
        }


        /// <summary>
        /// 室内機と配管の相性をチェック
        /// </summary>
        /// <param name="PipeDrawItem"></param>
        /// <param name="pi_X"></param>
        /// <param name="pi_Y"></param>
        /// <returns></returns>
        private bool check_Wiring_Connect(_DrawItem PipeDrawItem, int pi_X, int pi_Y)
        {
            bool bRet = true;
            _DrawItem tempPipeDrawItem = new _DrawItem();
            tempPipeDrawItem = PipeDrawItem;

            _Zahyo Zahyo = new _Zahyo();
            // Screen coordinates are converted to drawing units. For example, pi_X 300 at gd_Zoom
            // 1.5 gives 200. Convert.ToInt32 rounds half to even, so 301 / 2.0 = 150.5 becomes
            // 150.
            Zahyo.x = Convert.ToInt32(pi_X / gd_Zoom);
            Zahyo.y = Convert.ToInt32(pi_Y / gd_Zoom);

            tempPipeDrawItem._ZahyoList.Add(Zahyo);
            SetPipingConnectFromTo(tempPipeDrawItem, (int)enm_DrawKind.GasPiping, out tempPipeDrawItem);

            _DrawItem From_DrawItem = new _DrawItem();
            _DrawItem To_DrawItem = new _DrawItem();

            DataView view = new DataView(Utils._dt_D_DrawItem);

            // Both end items are looked up by ItemIndex on the current layer and floor. If either
            // is not found, the method skips all checks and returns true.
            view.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                gi_LayerIdx, Floor_SelectedIndex, tempPipeDrawItem.From_ItemIndex);
            if (view.Count > 0)
            {
                DrawClass.get_ViewDrawItem(view, 0, out From_DrawItem);

                view = new DataView(Utils._dt_D_DrawItem);
                view.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                    gi_LayerIdx, Floor_SelectedIndex, tempPipeDrawItem.To_ItemIndex);
                if (view.Count > 0)
                {
                    DrawClass.get_ViewDrawItem(view, 0, out To_DrawItem);

                    bRet = true;
                    // When either end has no text, the connection is refused only if one end is
                    // EquipPipingWiring and the wiring kind is not SignalNW.
                    if (From_DrawItem._TextInfo.Text == null || To_DrawItem._TextInfo.Text == null)
                    {
                        if ((From_DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring || To_DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring) && gi_WiringKind != (int)enm_Wiring.SignalNW)
                        {
                            bRet = false;
                        }
                    }
                    else if (From_DrawItem._TextInfo.Text != To_DrawItem._TextInfo.Text)
                    {
                        // Different texts are never allowed for SignalWired. For SignalADin they
                        // are allowed only when both texts start with "H".
                        if (gi_WiringKind == (int)enm_Wiring.SignalWired)
                        {
                            bRet = false;
                        }
                        else if (gi_WiringKind == (int)enm_Wiring.SignalADin)
                        {
                            if (From_DrawItem._TextInfo.Text.Substring(0, 1) == "H" && To_DrawItem._TextInfo.Text.Substring(0, 1) == "H")
                            {
                                bRet = true;
                            }
                            else
                            {
                                bRet = false;
                            }
                        }
                        else
                        {
                            //ML機種配管
                            if (From_DrawItem.Series == enm_Series.ML.ToString() &&
                                (From_DrawItem._TextInfo.Text.Substring(0, 1) == "T" && To_DrawItem._TextInfo.Text.Substring(0, 1) == "J" ||
                                   From_DrawItem._TextInfo.Text.Substring(0, 1) == "J" && To_DrawItem._TextInfo.Text.Substring(0, 1) == "T" ||
                                   From_DrawItem._TextInfo.Text.Substring(0, 1) == "T" && Convert.ToChar(To_DrawItem._TextInfo.Text.Substring(0, 1)) >= 'A' && Convert.ToChar(To_DrawItem._TextInfo.Text.Substring(0, 1)) <= 'F' ||
                                   To_DrawItem._TextInfo.Text.Substring(0, 1) == "T" && Convert.ToChar(From_DrawItem._TextInfo.Text.Substring(0, 1)) >= 'A' && Convert.ToChar(From_DrawItem._TextInfo.Text.Substring(0, 1)) <= 'F'))
                            {
                                bRet = true;
                            }
                            else if (From_DrawItem._TextInfo.Text.Length > To_DrawItem._TextInfo.Text.Length)
                            {
                                if (From_DrawItem._TextInfo.Text.Substring(0, 1) != To_DrawItem._TextInfo.Text)
                                {
                                    bRet = false;
                                }
                            }
                            else if (From_DrawItem._TextInfo.Text.Length < To_DrawItem._TextInfo.Text.Length)
                            {
                                if (To_DrawItem._TextInfo.Text.Substring(0, 1) != From_DrawItem._TextInfo.Text)
                                {
                                    bRet = false;
                                }
                            }
                            else
                            {
                                bRet = false;
                            }
                        }
                    }

                    // An extra gate for SignalADin applies even when the texts are equal or null.
                    // For example, two ends both labelled "T" passed above, but both must start
                    // with "H", so the connection is refused here.
                    if (bRet && gi_WiringKind == (int)enm_Wiring.SignalADin)
                    {
                        if (From_DrawItem._TextInfo.Text != null && To_DrawItem._TextInfo.Text != null &&
                            From_DrawItem._TextInfo.Text.Substring(0, 1) == "H" && To_DrawItem._TextInfo.Text.Substring(0, 1) == "H")
                        {
                            bRet = true;
                        }
                        else
                        {
                            bRet = false;
                        }
                    }

                    if (!bRet)
                    {
                        // A refused wiring is physically removed from the DataTable, not marked
                        // deleted. The rows are matched on the wiring's own Layer, FloorIndex,
                        // RoomIndex and ItemIndex.
                        DataRow[] rows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0} AND FloorIndex={1}  AND RoomIndex={2} AND ItemIndex={3}", PipeDrawItem.Layer, PipeDrawItem.FloorIndex, PipeDrawItem.RoomIndex, PipeDrawItem.ItemIndex));
                        if (rows.Length > 0) Array.ForEach(rows, row => Utils._dt_D_DrawItem.Rows.Remove(row));
                        RedrawAll(false);
                        this.initializeDrawInfo();
                        return false;
                    }
                    else
                    {
                        // SetWiringPoint's result does not change what this method returns.
                        SetWiringPoint(PipeDrawItem);
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Finishes a mouse move and always sets _iMove to Move_Done. It then acts on gi_DrawKind.
        /// Placeable kinds call SetObjectPos. Piping kinds call ModifyObject. Polygon kinds switch
        /// to resize-frame mode with the ModifyFrame context menu. Label_Text marks the text box as
        /// new. Returns false for kinds not listed, and for placeable kinds when SetObjectPos
        /// fails.
        /// </summary>
        private bool Mouse_Move_Done(object sender, MouseEventArgs e)
        {
            bool bRet = true;
            _iMove = (int)enm_MoveStatus.Move_Done;

            // construct clears the move status and the context menu, and reports success without
            // touching any item.
            if (gi_DrawKind == (int)enm_DrawKind.construct)
            {
                _iStat = (int)enm_MoveStatus.Move_None;
                gi_ContextMenu = (int)enm_ContextMenu.none;
                return bRet;
            }

            if (gi_DrawKind == (int)enm_DrawKind.equipment || gi_DrawKind == (int)enm_DrawKind.symbol || gi_DrawKind == (int)enm_DrawKind.blockobj
                    || gi_DrawKind == (int)enm_DrawKind.Caster || gi_DrawKind == (int)enm_DrawKind.Stair || gi_DrawKind == (int)enm_DrawKind.Beam
                    || gi_DrawKind == (int)enm_DrawKind.calcText || gi_DrawKind == (int)enm_DrawKind.Room || gi_DrawKind == (int)enm_DrawKind.Column_Elevation
                    || gi_DrawKind == (int)enm_DrawKind.Elevation || gi_DrawKind == (int)enm_DrawKind.Label || gi_DrawKind == (int)enm_DrawKind.EquipPipingWiring
                    || gi_DrawKind == (int)enm_DrawKind.Picture || gi_DrawKind == (int)enm_DrawKind.neon || gi_DrawKind == (int)enm_DrawKind.HWN1_Pattern
                    || gi_DrawKind == (int)enm_DrawKind.HWN2_Pattern || gi_DrawKind == (int)enm_DrawKind.HWN3_Pattern
                    || gi_DrawKind == (int)enm_DrawKind.HWN4_Pattern || gi_DrawKind == (int)enm_DrawKind.HWN5_Pattern
                    || gi_DrawKind == (int)enm_DrawKind.neon)
            {
                // Only a successful SetObjectPos returns true. A failure falls through to the
                // false result at the end.
                if (this.SetObjectPos(sender, e))
                {
                    return bRet;
                }
            }
            else if (gi_DrawKind == (int)enm_DrawKind.WaterPiping || gi_DrawKind == (int)enm_DrawKind.GasPiping)
            {
                this.ModifyObject();
                return bRet;
            }
            else if (gi_DrawKind == (int)enm_DrawKind.DrawPolygon_CHK || gi_DrawKind == (int)enm_DrawKind.DrawPolygon_NUM)
            {
                // This does not edit the polygon here; it only arms frame resizing, which is
                // finished later under the Ctx_ModifyFrame context.
                gi_FrameMode = (int)enm_FrameMode.RESIZE_FLAME;
                gi_ContextMenu = (int)enm_ContextMenu.Ctx_ModifyFrame;

                return bRet;
            }
            else if (gi_DrawKind == (int)enm_DrawKind.Label_Text)
            {
                gb_TextBox_Status = (int)enm_ObjStatus.ef_New;

                return bRet;
            }

            bRet = false;

            return bRet;
        }


        /// <summary>
        /// リサイズ処理
        /// </summary>
        private void Resize_Object()
        {
            // Reads the current target item. For the listed kinds, it passes the original size,
            // the end point and a corner path to Move_Terminal_Label, then resets draw info and
            // redraws. Other kinds are left unchanged.
            _DrawItem DrawItem;
            DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_TargetIdx[gi_LayerIdx], out DrawItem);
            if (DrawItem.Kind == (int)enm_DrawKind.equipment || DrawItem.Kind == (int)enm_DrawKind.symbol || DrawItem.Kind == (int)enm_DrawKind.blockobj || DrawItem.Kind == (int)enm_DrawKind.calcText
                || DrawItem.Kind == (int)enm_DrawKind.Room || DrawItem.Kind == (int)enm_DrawKind.Header || DrawItem.Kind == (int)enm_DrawKind.HWN3_Pattern
                || DrawItem.Kind == (int)enm_DrawKind.HWN1_Pattern || DrawItem.Kind == (int)enm_DrawKind.neon)
            {
                float orgW = DrawItem.Width;
                float orgH = DrawItem.Height;
                int X_Ed = DrawItem.X_Ed;
                int Y_Ed = DrawItem.Y_Ed;

                int selectedPointIndex = 1;
                // Only rows 0 and 3 are filled, with the _rectPoints corners 0 and 3. Rows 1 and 2
                // stay 0.
                double[,] referencePath = new double[4, 2];
                referencePath[0, 0] = Convert.ToDouble(_rectPoints[0].X);
                referencePath[0, 1] = Convert.ToDouble(_rectPoints[0].Y);
                referencePath[3, 0] = Convert.ToDouble(_rectPoints[3].X);
                referencePath[3, 1] = Convert.ToDouble(_rectPoints[3].Y);

                DrawClass.Move_Terminal_Label(DrawItem, referencePath, orgW, orgH ,
                                                                        X_Ed, Y_Ed, selectedPointIndex, false);

                this.initializeDrawInfo();
                RedrawAll(false);
                return;
            }
        }

        /// <summary>
        /// 単純移動の場合に点線を構成する各点も移動するメソッド
        /// </summary>
        /// <param name="DrawItem"></param>
        private void moveZahyoList(_DrawItem DrawItem)
        {
            // Lists with fewer than two points are left unchanged and are not written back.
            if (DrawItem._ZahyoList == null || DrawItem._ZahyoList.Count == 0 || DrawItem._ZahyoList.Count == 1)
            {
                return;
            }

            // Every point moves by the shift of the start point. For example, Pre_X_St 100 to X_St
            // 130 and Pre_Y_St 50 to Y_St 40 gives +30 and -10 for each point.
            int cntX = DrawItem.X_St - DrawItem.Pre_X_St;
            int cntY = DrawItem.Y_St - DrawItem.Pre_Y_St;

            _Zahyo Zahyo = new _Zahyo();
            for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
            {
                // Each element is read, adjusted and then stored back by index, so the list holds
                // the moved values.
                Zahyo = DrawItem._ZahyoList[i];

                Zahyo.x = Zahyo.x + cntX;
                Zahyo.y = Zahyo.y + cntY;

                DrawItem._ZahyoList[i] = Zahyo;
            }

            DrawClass.Set_D_DrawItem(DrawItem);
        }

        /// <summary>
        /// ポリゴンフレームモードにおける動作をまとめたメソッド
        /// </summary>
        private void polygonFrameMode()
        {
            // Ends polygon-frame editing. The item is deselected, and in the ModifyFrame context
            // its frame is either translated or area-corrected. Frame mode, target and draw info
            // are then reset, and the screen is redrawn.
            int layerIdx = gi_LayerIdx;

            _DrawItem DrawItem = new _DrawItem();
            DrawItem = MouseMove_DrawItem;

            // 選択状態を解除する //
            DrawItem.Select = (int)enm_Select.Non;

            //右クリック, 面積補正を実行
            if (gi_ContextMenu == (int)enm_ContextMenu.Ctx_ModifyFrame)
            {
                // The item is written back as New, unselected and Remove before the steps below
                // are decided.
                _DrawItem DrawItem_D = MouseMove_DrawItem;
                DrawItem_D.DrawStatus = (int)enm_DrawStatus.New;
                DrawItem_D.Select = (int)enm_Select.Non;
                DrawItem_D.Delete = (int)enm_Delete.Remove;

                DrawClass.Set_D_DrawItem(DrawItem_D);

                // If the item's kind differs from the active tool, the toolbox, status strip, draw
                // kind, target and text box status are reset, and the method returns without the
                // final steps.
                if (DrawItem.Kind != gi_DrawKind)
                {
                    refresh_ToolStrip_ToolBox(tabControl_Category.SelectedIndex);
                    this.initializeDrawInfo();
                    this.initializeStatusStrip();
                    gi_DrawKind = 0;
                    gi_TargetIdx[gi_LayerIdx] = -1;
                    gb_TextBox_Status = (int)enm_ObjStatus.Status_Non;
                    RedrawAll(false);
                    return;
                }
                else
                {
                    List<Point> _rectPointsOrg = new List<Point>();
                    List<Point> _rectPointsNow = new List<Point>();

                    for (int i = 0; i < 4; i++)
                    {
                        _rectPointsOrg.Add(new Point(-1, -1));
                        _rectPointsNow.Add(new Point(-1, -1));
                    }

                    //移動では無くリサイズならここはスルー（_rectPointsが「-1」で初期化されているため）
                    if (_rectPoints[0].X == -1 && _rectPoints[0].Y == -1)
                    {
                        set_FrameRectPoints(DrawItem, out _rectPointsNow);
                    }
                    else
                    {
                        _rectPointsNow[0] = _rectPoints[0];
                        _rectPointsNow[1] = _rectPoints[1];
                        _rectPointsNow[2] = _rectPoints[2];
                        _rectPointsNow[3] = _rectPoints[3];
                    }


                    // The original frame always comes from the item. The item is revived with
                    // Delete Non and given the next ItemIndex for this layer and floor, and
                    // Renew_ItemIndex then updates the counter.
                    set_FrameRectPoints(DrawItem, out _rectPointsOrg);
                    DrawItem.Delete = (int)enm_Delete.Non;
                    DrawItem.ItemIndex = gi_ItemIndex[layerIdx, Floor_SelectedIndex];
                    DrawClass.Renew_ItemIndex(layerIdx);

                    int cntX = 0;
                    int cntY = 0;

                    if (DrawItem._ZahyoList != null && DrawItem._ZahyoList.Count > 0)
                    {

                        _Zahyo Zahyo = new _Zahyo();
                        // Equal spans between corners 0 and 3 mean a pure move. For example,
                        // original corners (10,10) to (110,60) and current (40,20) to (140,70)
                        // both span 100 by 50, so every point shifts by (30,10).
                        if (Math.Abs(_rectPointsNow[3].X - _rectPointsNow[0].X) == Math.Abs(_rectPointsOrg[3].X - _rectPointsOrg[0].X)
                            && Math.Abs(_rectPointsNow[3].Y - _rectPointsNow[0].Y) == Math.Abs(_rectPointsOrg[3].Y - _rectPointsOrg[0].Y))
                        {
                            cntX = _rectPointsNow[0].X - _rectPointsOrg[0].X;
                            cntY = _rectPointsNow[0].Y - _rectPointsOrg[0].Y;

                            for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
                            {
                                Zahyo = DrawItem._ZahyoList[i];

                                Zahyo.x += cntX;
                                Zahyo.y += cntY;

                                // Negative results are folded to positive values; for example, -5
                                // becomes 5.
                                Zahyo.x = Math.Abs(Zahyo.x);
                                Zahyo.y = Math.Abs(Zahyo.y);

                                DrawItem._ZahyoList[i] = Zahyo;
                            }

                            // The start and end fields are taken from the first and last moved
                            // points.
                            DrawItem.X_St = DrawItem._ZahyoList[0].x;
                            DrawItem.Y_St = DrawItem._ZahyoList[0].y;
                            DrawItem.X_Ed = DrawItem._ZahyoList[DrawItem._ZahyoList.Count - 1].x;
                            DrawItem.Y_Ed = DrawItem._ZahyoList[DrawItem._ZahyoList.Count - 1].y;


                            DrawClass.Set_D_DrawItem(DrawItem);
                        }
                        else
                        {
                            //面積補正を行う
                            Resize_Polygon(_rectPointsOrg, _rectPointsNow, DrawItem_D, DrawItem);
                        }

                    }
                }
            }

            // This runs even when no frame was modified, but only for WaterPiping and GasPiping.
            if (gi_DrawKind == (int)enm_DrawKind.WaterPiping || gi_DrawKind == (int)enm_DrawKind.GasPiping)
            {
                //配線（機器配管）のピン位置修正
                CorrectPipingPoint(DrawItem);
            }

            this.initializeDrawInfo();
            gi_FrameMode = (int)enm_FrameMode.Non_FLAME;
            gi_TargetIdx[layerIdx] = -1;

            RedrawAll(false);
        }

        /// <summary>
        /// 配管の始点または終点に配線の始点または終点が接続したときの処理
        /// </summary>
        /// <param name="WiringDrawItem"></param>
        private bool SetWiringPoint(_DrawItem WiringDrawItem)
        {
            //まずは配管の座標を取り出す
            if (WiringDrawItem._ZahyoList != null && WiringDrawItem._ZahyoList.Count >= 2)
            {
                int tempIndex1 = WiringDrawItem._ZahyoList.Count - 2;
                int tempIndex2 = WiringDrawItem._ZahyoList.Count - 1;
                int WK_X1 = WiringDrawItem._ZahyoList[tempIndex1].x;
                int WK_Y1 = WiringDrawItem._ZahyoList[tempIndex1].y;
                int WK_X2 = WiringDrawItem._ZahyoList[tempIndex2].x;
                int WK_Y2 = WiringDrawItem._ZahyoList[tempIndex2].y;

                _DrawItem Temp_DrawItem_1 = new _DrawItem();
                _DrawItem Temp_DrawItem_2 = new _DrawItem();

                //接続の手間を省くため ↓ [機器配管]と[機器+ラベル設置表]がスタック
                //配線機器配管と
                int chkflg = 0;
                DataView view = new DataView(Utils._dt_D_DrawItem);
                string wkstr = string.Format
                        ("Layer={0} AND FloorIndex={1} AND (Kind={2} OR Kind={3} OR Kind={4}) AND Delete=0",
                        gi_LayerIdx, Floor_SelectedIndex, (int)enm_DrawKind.Label, (int)enm_DrawKind.Drain, (int)enm_DrawKind.EquipPipingWiring);

                view.RowFilter = wkstr;
                view.Sort = "ItemIndex ASC";
                if (view.Count > 0)
                {
                    for (int i = 0; i < view.Count; i++)
                    {
                        _DrawItem ChkDrawItem = new _DrawItem();
                        DrawClass.get_ViewDrawItem(view, i, out ChkDrawItem);

                        // EquipPipingWiring boxes are widened by 10 on the right and bottom, but
                        // Drain and Label boxes are not. For example, X_St 100 and Width 20 give
                        // an x range of 100 to 130 with the margin.
                        int ext = 10;
                        if (ChkDrawItem.Kind == (int)enm_DrawKind.Drain || ChkDrawItem.Kind == (int)enm_DrawKind.Label)
                        {
                            ext = 0;
                        }

                        //始点を確認
                        if (ChkDrawItem.X_St <= WK_X1 && WK_X1 <= ChkDrawItem.X_St + (int)ChkDrawItem.Width + ext
                        && ChkDrawItem.Y_St <= WK_Y1 && WK_Y1 <= ChkDrawItem.Y_St + (int)ChkDrawItem.Height + ext)
                        {
                            Temp_DrawItem_1 = ChkDrawItem;
                            chkflg = chkflg | 1;

                            //終点を確認
                        }
                        else if (ChkDrawItem.X_St <= WK_X2 && WK_X2 <= ChkDrawItem.X_St + (int)ChkDrawItem.Width + ext
                        && ChkDrawItem.Y_St <= WK_Y2 && WK_Y2 <= ChkDrawItem.Y_St + (int)ChkDrawItem.Height + ext)
                        {
                            Temp_DrawItem_2 = ChkDrawItem;
                            // Bit 1 records an end-point hit, so 3 means both ends have been
                            // found.
                            chkflg = chkflg | (1 << 1);
                        }

                        // If either end fails check_LabelObject, chkflg stays 3. Later rows can
                        // then replace one end item, and the pair is checked again.
                        if (chkflg == 3)
                        {
                            List<_Zahyo> _ZahyoList = new List<_Zahyo>();
                            //ラベルのチェック
                            if (check_LabelObject(Temp_DrawItem_1) && check_LabelObject(Temp_DrawItem_2))
                            {
                                if (DrawClass.drawAutoWiring(WiringDrawItem, Temp_DrawItem_1, Temp_DrawItem_2, out _ZahyoList))
                                {
                                    // The routed points replace the wiring's points, and chkflg is
                                    // cleared so that scanning continues for a new pair.
                                    WiringDrawItem._ZahyoList = _ZahyoList;
                                    chkflg = 0;
                                }
                                else
                                {

                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// ラベルに対して、接続ができないようにするメソッド
        /// </summary>
        /// <param name="DrawItem"></param>
        /// <returns></returns>
        private bool check_LabelObject(_DrawItem DrawItem)
        {
            // Returns false for a Label whose owner (the live item whose ItemIndex equals the
            // label's Detail) is a construct, WaterPiping or GasPiping item. Non-label items, and
            // labels whose owner is not found, return true.
            if (DrawItem.Kind == (int)enm_DrawKind.Label)
            {
                int kindid = DrawItem.Detail;

                DataView view = new DataView(Utils._dt_D_DrawItem);
                string wkstr = string.Format
                ("Layer={0} AND FloorIndex={1} AND ItemIndex={2} AND Delete=0",
                gi_LayerIdx, Floor_SelectedIndex, kindid);
                view.RowFilter = wkstr;
                view.Sort = "ItemIndex ASC";
                if (view.Count > 0)
                {
                    for (int i = 0; i < view.Count; i++)
                    {
                        _DrawItem ChkDrawItem = new _DrawItem();
                        // Each pass reads position 0, so only the first matching row decides the
                        // result.
                        DrawClass.get_ViewDrawItem(view, 0, out ChkDrawItem);

                        if (ChkDrawItem.Kind == (int)enm_DrawKind.construct || ChkDrawItem.Kind == (int)enm_DrawKind.WaterPiping || ChkDrawItem.Kind == (int)enm_DrawKind.GasPiping)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 配管継手があるオブジェクトの移動時の挙動
        /// </summary>
        private void ModifyObject()
        {
            // Works only under the Ctx_ModifyPoint context, and only when the target's kind equals
            // gi_DrawKind.
            DataView view;
            _DrawItem WiringDrawItem;

            if (gi_ContextMenu == (int)enm_ContextMenu.Ctx_ModifyPoint)
            {
                //修正対象オブジェクトを取得
                _DrawItem DrawItem;
                DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, gi_TargetIdx[gi_LayerIdx], out DrawItem);
                if (DrawItem.Kind == gi_DrawKind)
                {
                    if (gi_DrawKind == (int)enm_DrawKind.WaterPiping || gi_DrawKind == (int)enm_DrawKind.GasPiping)
                    {
                        //配線（機器配管）のピン位置修正
                        CorrectPipingPoint(DrawItem);
                    }

                    //修正対象に従属するラベルを削除
                    view = new DataView(Utils._dt_D_DrawItem);
                    // Labels owned by the edited item are selected through Detail = ItemIndex, the
                    // same rule Delete_PipingWiring_Label uses.
                    string wkstr = string.Format
                    ("Layer={0} AND FloorIndex={1} AND Kind={2} AND Detail={3} AND Delete=0", gi_LayerIdx, Floor_SelectedIndex, (int)enm_DrawKind.Label, DrawItem.ItemIndex);
                    view.RowFilter = wkstr;
                    view.Sort = "ItemIndex ASC";

                    if (view.Count > 0)
                    {
                        int cnt = view.Count;
                        // Same pattern as Delete_PipingWiring_Label: cnt is fixed beforehand and
                        // position 0 is read on every pass.
                        for (int i = 0; i < cnt; i++)
                        {
                            _DrawItem LabelDrawItem = new _DrawItem();
                            DrawClass.get_ViewDrawItem(view, 0, out LabelDrawItem);
                            LabelDrawItem.Delete = (int)enm_Delete.Remove;
                            DrawClass.Set_D_DrawItem(LabelDrawItem);
                        }
                    }

                    //配管の長さ計算
                    DrawClass.drawPipingLength(DrawItem, out WiringDrawItem, false);
                }
            }
        }

        /// <summary>
        /// 配線の種類の取得メソッド
        /// </summary>
        /// <param name="pi_TargetIdx"></param>
        /// <param name="e"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OutdoorIndex"></param>
        /// <param name="pi_WiringKind"></param>
        private void get_WiringKind(int pi_TargetIdx, MouseEventArgs e, out string ps_Series, out int pi_OutdoorIndex, out int pi_WiringKind)
        {
            // The series and outdoor index default to the global selection, and the wiring kind
            // defaults to 0 when no item is found.
            ps_Series = gs_Series;
            pi_OutdoorIndex = gi_OutdoorIndex;
            int target = -1;

            pi_WiringKind = 0;

            //ホールアラートで設置の場合は、ASで固定
            if (gi_MenuWiringKind == (int)enm_Wiring.SignalADin)
            {
                pi_WiringKind = (int)enm_Wiring.SignalADin;

                return;
            }

            if (pi_TargetIdx != -1)
            {
                target = pi_TargetIdx;
            }
            else
            {
                // With no preset target, an item is looked up at the mouse position at the current
                // zoom. A result of -1 means nothing was hit.
                target = getDrawItem(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex,
                            e.X, e.Y, (float)gd_Zoom, false, 5, 5, 0, 0, null, -1);
            }

            if (target == -1)
            {
                return;
            }
            else
            {
                _DrawItem DrawItem;
                DrawClass.get_DrawItemRec(gi_LayerIdx, Floor_SelectedIndex, Room_SelectedIndex, target, out DrawItem);
                ps_Series = DrawItem.Series;
                pi_OutdoorIndex = DrawItem.Outdoor_Index;

                // A Label whose core item is neon takes its series and outdoor index from
                // GetSelectOutdoor instead of from the label.
                if (DrawItem.Kind == (int)enm_DrawKind.Label && DrawClass.get_LabelCoreItem(DrawItem).Kind == (int)enm_DrawKind.neon)
                {
                    GetSelectOutdoor(out ps_Series, out pi_OutdoorIndex);
                }

                // Only Label, EquipPipingWiring and GasPiping set a kind. Any other hit item keeps
                // 0 but still passes on its series and outdoor index.
                if (DrawItem.Kind == (int)enm_DrawKind.Label || DrawItem.Kind == (int)enm_DrawKind.EquipPipingWiring || DrawItem.Kind == (int)enm_DrawKind.GasPiping)
                {
                    if (DrawItem.Kind == (int)enm_DrawKind.Label)
                    {
                        string printTextKind = DrawItem._TextInfo.Text;
                        // The label text must not be null. Trimming lets padded text such as " T1
                        // " match its case.
                        printTextKind = printTextKind.Trim();
                        switch (printTextKind)
                        {
                            case "T":
                            case "T1":
                            case "TP":
                            case "TA":
                            case "TB":
                                pi_WiringKind = (int)enm_Wiring.SignalNW;
                                break;
                            case "P":
                                pi_WiringKind = (int)enm_Wiring.SignalPP;
                                break;
                            case "H":
                                pi_WiringKind = (int)enm_Wiring.SignalADin;
                                break;
                            case "Z":
                                pi_WiringKind = (int)enm_Wiring.SignalADout;
                                break;
                            case "R1":
                            case "R2":
                                pi_WiringKind = (int)enm_Wiring.SignalWired;
                                break;
                            case "K1":
                                pi_WiringKind = (int)enm_Wiring.SignalSC;
                                break;
                            case "A":
                                pi_WiringKind = (int)enm_Wiring.PowerLow;
                                break;
                            case "B":
                                pi_WiringKind = (int)enm_Wiring.PowerHigh;
                                break;
                            case "C":
                                pi_WiringKind = (int)enm_Wiring.PowerCompe;
                                break;
                            case "D":
                                pi_WiringKind = (int)enm_Wiring.PowerOrig;
                                break;
                            case "E":
                                pi_WiringKind = (int)enm_Wiring.PowerNA;
                                break;
                            case "F":
                                pi_WiringKind = (int)enm_Wiring.PowerField;
                                break;
                            case "P1":
                                pi_WiringKind = (int)enm_Wiring.SignalAdapter;
                                break;
                            case "P2":
                                pi_WiringKind = (int)enm_Wiring.SignalAdapter2;
                                break;
                            case "O1":
                                pi_WiringKind = (int)enm_Wiring.SW;
                                break;
                            case "B1":
                                pi_WiringKind = (int)enm_Wiring.SignalPreWiredAdapter;
                                break;
                            case "B2":
                                pi_WiringKind = (int)enm_Wiring.SignalPreWiredAdapter2;
                                break;
                            case "C1":
                                pi_WiringKind = (int)enm_Wiring.SignalADAdapter;
                                break;
                            case "I1":
                                pi_WiringKind = (int)enm_Wiring.Avotherme_ControlBox_Al;
                                break;
                            case "I2":
                                pi_WiringKind = (int)enm_Wiring.Avotherme_ControlBox_Zn;
                                break;
                            case "I3":
                                pi_WiringKind = (int)enm_Wiring.RotationValuePulse;
                                break;
                            case "J":
                                pi_WiringKind = (int)enm_Wiring.Adapter_Plan;
                                break;
                            case "J1":
                                pi_WiringKind = (int)enm_Wiring.Adapter_Transfer;
                                break;
                            case "J2":
                                pi_WiringKind = (int)enm_Wiring.Shutdown_Valve;
                                break;
                            case "J3":
                                pi_WiringKind = (int)enm_Wiring.DIG_AIGControl;
                                break;
                            case "J4":
                                pi_WiringKind = (int)enm_Wiring.Relay_Box;
                                break;
                            // Any label text not listed falls back to SignalNW, as
                            // EquipPipingWiring and GasPiping items do.
                            default:
                                pi_WiringKind = (int)enm_Wiring.SignalNW;
                                break;
                        }
                    }
                    else
                    {
                        pi_WiringKind = (int)enm_Wiring.SignalNW;
                    }
                }
            }
        }

        /// <summary>
        /// ヘッダーのリサイズ対応
        /// </summary>
        /// <param name="DrawItem"></param>
        private void set_HeaderResizePoints(_DrawItem DrawItem)
        {

            // ZW_Header items are scaled by gf_HeaderExpand on top of the zoom, and other items by
            // the zoom alone.
            float extZW = DrawItem.DrawStatus == (int)enm_DrawStatus.ZW_Header
                ? (float)gd_Zoom * gf_HeaderExpand
                : (float)gd_Zoom; 
            Point _point = new Point();

            // Handle 0 stays at frame corner 0. Handles 1 to 3 extend from it by the scaled width
            // and height, and the (int) casts truncate the results.
            _point.X = _rectPoints[0].X;
            _point.Y = _rectPoints[0].Y;
            _rectResize[0] = _point;

            // For example, with zoom 2, width 50, height 30 and corner 0 at (100, 200) on a plain
            // header, handle 3 lands at (200, 260).
            _point.X = _rectPoints[0].X + (int)(DrawItem.Width * extZW);
            // Handle 1 keeps the y of frame corner 1, not that of corner 0.
            _point.Y = _rectPoints[1].Y; ;
            _rectResize[1] = _point;

            // Handle 2 keeps the x of frame corner 2, while its y comes from the scaled height.
            _point.X = _rectPoints[2].X;
            _point.Y = _rectPoints[0].Y + (int)(DrawItem.Height * extZW);
            _rectResize[2] = _point;

            _point.X = _rectPoints[0].X + (int)(DrawItem.Width * extZW);
            _point.Y = _rectPoints[0].Y + (int)(DrawItem.Height * extZW);
            _rectResize[3] = _point;

        }
        #endregion
    }
}

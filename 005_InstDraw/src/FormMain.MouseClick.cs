/*
 * Handles clicks on the drawing picture box: a hit either starts a move of the clicked drawing
 * unit or, in indoor/outdoor delete mode, toggles that unit's power-line entry.
 * pictureBox_MouseClick hit-tests through _DrawU.ClickDrawUnit and either passes the row to
 * Ins_Del_Powerline or builds a zoomed selection rectangle with a rotation centre.
 * Ins_Del_Powerline edits the shared Utils._dt_D_DrawItem_Work table, adding rows copied from the
 * clicked item or from Utils._dt_D_DrawItem, or deleting matching rows. It then refreshes
 * f_Powerline's breaker grid and pictureBox1.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using Inst_Draw.Module;
using System.Drawing.Imaging;

namespace Inst_Draw {
    public partial class FormMain : Form {
        #region 20220404_mouse_event
        private void pictureBox_MouseClick(object sender, MouseEventArgs e) {
            int iPage = tabControl_Category.SelectedIndex;
            // Clicks count only when tab index 3 is selected, _iStat is 0 and the draw mode is not
            // 20; every other click is ignored.
            if (iPage != 3 || _iStat != 0 || Common.gi_DrawMode == 20) return;
            this.dRow_DrawItem = this._DrawU.ClickDrawUnit(sender, e);
            // A null row means no unit was hit, so the drawing info is reset and everything is
            // redrawn.
            if (dRow_DrawItem == null) {
                this.initializeDrawInfo();
                RedrawAll(false);
                return;
            }
            if (radioButton_Piping.Checked && Common.gi_ToolBoxDrawKind == (int)ToolBoxDrawKind.Powerline) return;   // 회로는 체크하면 return;
            //02.21 Delete Indoor and Outdoor
            if (Common.gi_DrawMode == (int)DrawMode.InOutdoorDelete) {
                // In delete mode the row is only toggled in the power-line table, and no selection
                // box is built.
                Ins_Del_Powerline(this.dRow_DrawItem);
                return;
            }
            else Common.gi_DrawMode = (int)DrawMode.Input;  
            Common.gi_DrawKind = (int)DrawKind.Outdoor;
            //Input 시 
            this._iStat = 2;
            this._iMove = 1;
            // 회전 상자를 생성합니다.
            int iX = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["X_St"]) * Common.gd_Zoom);
            int iY = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["Y_St"]) * Common.gd_Zoom);
            int iX2 = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["X_Ed"]) * Common.gd_Zoom);
            int iY2 = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["Y_Ed"]) * Common.gd_Zoom);
            int iW = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["Width"]) * Common.gd_Zoom);
            int iH = Convert.ToInt32(Convert.ToDouble(dRow_DrawItem["Height"]) * Common.gd_Zoom);
            // Corner 1 is built from the width, corner 2 from the height, and corner 3 from the
            // stored end point.
            setXY2RectPoints(iX, iY, 0);
            setXY2RectPoints(iX + iW, iY, 1);
            setXY2RectPoints(iX, iY + iH, 2);
            setXY2RectPoints(iX2, iY2, 3);
            // The centre is the midpoint of corners 0 and 3 with integer division, so (150,60) and
            // (251,120) give (200,90).
            _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
            _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;
            // Point is a struct, so each offset is edited as a copy and then written back into the
            // array.
            for (int i = 0; i < 4; i++) {
                Point p = _rectOffset[i];
                p.X = _rectPoints[i].X - _rotateCent.X;
                p.Y = _rectPoints[i].Y - _rotateCent.Y;
                _rectOffset[i] = p;
            }
            reset_RectPoints_Actual();
            (sender as Control).Invalidate();
            Cursor = Cursors.SizeAll;
            return;
        }

        private void Ins_Del_Powerline(DataRowView dRow_DrawItem) {
            // Nothing changes while the power-line form is hidden.
            if (!f_Powerline.Visible) return;
            int Kind = Convert.ToInt32(dRow_DrawItem["Kind"]);
            // Only outdoor and indoor unit kinds go on; any other kind returns.
            switch (Kind) {
                case (int)DrawKind.Outdoor:
                case (int)DrawKind.Outdoor_H:
                case (int)DrawKind.IndUnit1:
                case (int)DrawKind.IndUnit2:
                case (int)DrawKind.Outdoor_H_LowTemp:
                    break;
                default:
                    return;
            }
            // The unit must belong to the currently selected series and outdoor index.
            if (Common.gs_Series != dRow_DrawItem["Series"].ToString()
                || Common.gi_OutdoorIndex != Convert.ToInt32(dRow_DrawItem["Outdoor_Index"])) return;
            DataView dvi = new DataView(Utils._dt_D_Powerline); 
            String sFilter = String.Format("Layer={0} AND FloorIndex={1} AND RoomIndex={2} AND ItemIndex={3} AND Kind={4}"
                , (int)DrawLayer.Powerline, Convert.ToInt32(dRow_DrawItem["FloorIndex"]), Convert.ToInt32(dRow_DrawItem["RoomIndex"])
                , Convert.ToInt32(dRow_DrawItem["ItemIndex"]), Kind);
            dvi.RowFilter = sFilter;
            // If the unit already has a power-line record, the board and breaker selected in the
            // list views must match it.
            if(dvi.Count>0) {
                int iBoardIndex = _DrawU.get_SelectedIndexFromListView(listView_Powerboard);
                int iBreakerIndex = _DrawU.get_SelectedIndexFromListView(listView_Breaker);
                if (iBoardIndex != Convert.ToInt32(dvi[0]["BoardIndex"])
                    || iBreakerIndex != Convert.ToInt32(dvi[0]["BreakerIndex"])) return;
            }

            // The first non-Bunch row in the work table sets the series and outdoor index that any
            // later additions must match.
            DataView dv = new DataView(Utils._dt_D_DrawItem_Work);
            dv.RowFilter = String.Format("Kind<>{0}", (int)DrawKind.Bunch); //묶음 제외
            int iOutdoorCnt = dv.Count;
            string sSeries= iOutdoorCnt == 0 ? string.Empty : dv[0]["Series"].ToString();
            int iOutdoorIndex = iOutdoorCnt == 0 ? 0 : Convert.ToInt32(dv[0]["Outdoor_Index"]);
            dv.RowFilter = String.Format("Kind={0}", (int)DrawKind.Outdoor);
            int iOutdoorCntmain = dv.Count; //주실외기 갯수
            dv.RowFilter = String.Format("Kind={0}", (int)DrawKind.Outdoor_H_LowTemp);
            int iOutdoorCntsub = dv.Count; //부실외기 갯수
            // The pack flag decides whether a single item or all of the pack's outdoor power-line
            // rows are handled.
            bool bOutDoorIndoor = _DrawU.IsOutdoorIndoorPack(dRow_DrawItem["Series"].ToString()
                , Convert.ToInt32(dRow_DrawItem["Outdoor_Index"]));

            // The same filter on the work table decides the action: no match adds rows, and a
            // match deletes them.
            dv.RowFilter = sFilter;
            if (dv.Count == 0) { // 전력선(회로 포함) 추가
                if (!bOutDoorIndoor) {
                    // When a main outdoor unit is already present, only indoor units can be added.
                    if (iOutdoorCntmain > 0 && Kind != (int)DrawKind.IndUnit1 && Kind != (int)DrawKind.IndUnit2) return;//실외기있으면 실내기만 추가로 넣기
                    if (Kind == (int)DrawKind.Outdoor && iOutdoorCnt > 0) return; 
                    if (Kind == (int)DrawKind.Outdoor_H) {
                        if(iOutdoorCntsub > 0) return; 
                        if (iOutdoorCnt > 0  && !_DrawU.CheckAddIndoor(dRow_DrawItem)) return;
                    }
                    if (Kind == (int)DrawKind.Outdoor_H_LowTemp && iOutdoorCnt > 0) return; 

                    if (sSeries != string.Empty) {
                        if (sSeries != dRow_DrawItem["Series"].ToString() 
                            || iOutdoorIndex != Convert.ToInt32(dRow_DrawItem["Outdoor_Index"])) return;
                    }
                    DataRow dr = Utils._dt_D_DrawItem_Work.NewRow();
                    // The new row copies every column value from the clicked item's row.
                    dr.ItemArray = dRow_DrawItem.Row.ItemArray;
                    Utils._dt_D_DrawItem_Work.Rows.Add(dr);
                    Utils._dt_D_DrawItem_Work.AcceptChanges();
                }
                else {
                    if (sSeries != string.Empty) {
                        if (sSeries != dRow_DrawItem["Series"].ToString()
                            || iOutdoorIndex != Convert.ToInt32(dRow_DrawItem["Outdoor_Index"])) return;
                    }
                    sSeries= dRow_DrawItem["Series"].ToString();
                    iOutdoorIndex = Convert.ToInt32(dRow_DrawItem["Outdoor_Index"]);
                    // For a pack, every non-deleted Outdoor or Outdoor_H power-line row of the
                    // same series and outdoor index is copied from the full item table.
                    DataView dvp = new DataView(Utils._dt_D_DrawItem); 
                    dvp.RowFilter = String.Format("Layer={0} AND (Kind={1} OR Kind={2}) AND Series={3} AND Outdoor_Index={4} AND Delete=0"
                        , (int)DrawLayer.Powerline, (int)DrawKind.Outdoor, (int)DrawKind.Outdoor_H, Utils.StringAdd(sSeries), iOutdoorIndex);
                    for (int iR = 0; iR < dvp.Count; iR++) {
                        DataRow dr = Utils._dt_D_DrawItem_Work.NewRow();
                        dr.ItemArray = dvp[iR].Row.ItemArray;
                        Utils._dt_D_DrawItem_Work.Rows.Add(dr);
                        Utils._dt_D_DrawItem_Work.AcceptChanges();
                    }
                }
            }
            else {// 전력선(회로 포함) 삭제
                if (!bOutDoorIndoor) {
                    // Outside a pack, only rows matching the clicked unit's filter are deleted.
                    _DrawD.DeleteSelectRows(Utils._dt_D_DrawItem_Work, sFilter);
                }
                else {
                    // For a pack, every Outdoor and Outdoor_H power-line row in the work table is
                    // deleted, whatever its series.
                    sFilter = String.Format("Layer={0} AND (Kind={1} OR Kind={2})", (int)DrawLayer.Powerline, (int)DrawKind.Outdoor, (int)DrawKind.Outdoor_H);
                    _DrawD.DeleteSelectRows(Utils._dt_D_DrawItem_Work, sFilter);
                }
            }
            // The breaker grid is rebuilt from the outdoor, indoor and unit views so that it shows
            // the edited table.
            f_Powerline.UpdateDataGridBreaker(_DrawU.dView_D_Outdoor, _DrawU.dView_D_Indoor, _DrawU.dView_M_RB_Unit);
            pictureBox1.Invalidate();
        }
        #endregion 20220404_mouse_event
    }
}

/*
 * Turns a click on the drawing canvas into a selected drawing item. getDrawItem filters the shared
 * item table to one layer and floor and tests each row against a click box whose shape depends on
 * Kind. It asks check_GetItemFilterKind whether the checked display-mode radio buttons let that
 * row be picked, then chooses one winner by angle, tie and area rules. get_SelectObject finds the
 * item index (or takes the pending multi-select index) and hands it, in stored coordinates, to
 * get_SelectObjectSub. That method copies the item's style into the shared Common state, sets the
 * frame corners, rotation centre and offsets in the form fields, and writes the item back as
 * selected. set_FrameRectPoints and getZahyoIdx serve vertex-list items, and set_TextBoxString
 * places the inline text editor over a text item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Inst_Draw.Module;
using System.Linq;
using System.Data;

namespace Inst_Draw
{
    public partial class FormMain
    {
        // 図形描画 (1～9) ##################################################
        // 入力座標位置を含む図形IDを取得
        int getDrawItem(int pi_LayerIdx, int pi_FloorIdx, int pi_RoomIdx, int pi_X, int pi_Y, float pf_Zoom, bool p_Delete = false, int pi_Distance_X = 5, int pi_Distance_Y = 5, int pi_except_kind = 0, int pi_except_kind2 = 0, List<int> p_ConnectionList = null, int chk_ItemIndex = -1)
        {
            // -1 means no hit; otherwise the result is the ItemIndex column of the chosen row, not
            // its position in the view.
            int ret = -1;
            // The view works over the shared table Utils._dt_D_DrawItem; filtering and sorting are
            // applied to the view, not to the table itself.
            System.Data.DataView dtView = new System.Data.DataView(Utils._dt_D_DrawItem);
            // Up to two kinds can be excluded, and zero means no exclusion; for example
            // pi_except_kind 50 appends " AND KIND <> 50" to the filter below.
            string sel_Kind = (pi_except_kind != 0 ? " AND KIND <> " + pi_except_kind.ToString() : "");
                   sel_Kind += (pi_except_kind2 != 0 ? " AND KIND <> " + pi_except_kind2.ToString() : "");
            // chk_ItemIndex removes one ItemIndex from the search; -1 leaves the clause out.
            string sel_ItemIndex = (chk_ItemIndex != -1 ? " AND ItemIndex<>" + chk_ItemIndex.ToString() : "");
            // Rows flagged as deleted are hidden unless p_Delete is true.
            string sel_Delete = (!p_Delete ? " AND Delete=0" : "");
            // Only Layer and FloorIndex go through the format placeholders; the other clauses are
            // already-built strings of integers concatenated onto the format text.
            dtView.RowFilter = string.Format("Layer={0} AND FloorIndex={1}" + sel_Kind + sel_ItemIndex + sel_Delete, pi_LayerIdx, pi_FloorIdx);
            // Rows with higher ItemIndex are visited first, and because the area test after the
            // loop replaces the winner only when strictly smaller, equal areas keep the higher
            // ItemIndex.
            dtView.Sort = "ItemIndex DESC";
            // An empty view returns -1 before any geometry work.
            if (dtView.Count == 0)
            {
                return ret;
            }
            // Round-trips through a string and yields the same integer; e_X/e_Y are the click in
            // screen pixels, compared below against item coordinates multiplied by the zoom.
            int e_X = int.Parse(pi_X.ToString());
            int e_Y = int.Parse(pi_Y.ToString());
            float St_X = 0;
            float St_Y = 0;
            float Ed_X = 0;
            float Ed_Y = 0;
            float wrk_w = 0;
            float wrk_h = 0;
            // Collects every row that passes its hit box and the mode filter; the winner is chosen
            // only after the loop.
            List<ItemInfo> setItemInfo = new List<ItemInfo>();

            for (int no = 0; no < dtView.Count; no++)
            {
                Common._DrawItem DrawItem = new Common._DrawItem();
                // Each row is read into a _DrawItem by its position in the view; that position is
                // stored as ViewIndex so the row can be re-read when the winner is picked.
                DrawClass.get_ViewDrawItem(dtView, no, out DrawItem);

                // With a connection list, only items whose Kind appears in it are considered; null
                // lets every kind through.
                if (p_ConnectionList != null)
                {
                    bool chkConnec = false;
                    for (int i = 0; i < p_ConnectionList.Count; i++)
                    {
                        if (DrawItem.Kind == p_ConnectionList[i])
                        {
                            chkConnec = true;
                            break;
                        }
                    }
                    if (!chkConnec)
                    {
                        continue;
                    }
                }

                // A fresh ItemInfo per row, added to the candidates only when the row passes its
                // hit box and the filter.
                ItemInfo wrkItemInfo = new ItemInfo();
                // The hit box depends on Kind; a kind with no case here never becomes a candidate.
                switch (DrawItem.Kind)
                {
                    // Two-point items hit when the start or end point is within pi_Distance of the
                    // click, or the midpoint within twice that. Example: click (100,100), distance
                    // 5, start (97,104) hits because 95≤97≤105 and 95≤104≤105.
                    case 1:
                    case 7:
                        //---------------------------------------------
                        // 配線ルートの時
                        //---------------------------------------------
                        St_X = DrawItem.X_St * pf_Zoom;
                        St_Y = DrawItem.Y_St * pf_Zoom;
                        Ed_X = DrawItem.X_Ed * pf_Zoom;
                        Ed_Y = DrawItem.Y_Ed * pf_Zoom;
                        // 描画座標の中間地点を取得
                        // 補正は中間地点より半座標分ずらす
                        float mid_X = Math.Min(St_X, Ed_X) + Math.Abs(Ed_X - St_X) / 2;
                        float mid_Y = Math.Min(St_Y, Ed_Y) + Math.Abs(Ed_Y - St_Y) / 2;
                        // The row is skipped when all three position tests miss, or, whatever the
                        // position, when check_GetItemFilterKind rejects it, because the || binds
                        // looser than the &&s.
                        if (((int)St_X < e_X - pi_Distance_X || (int)St_X > e_X + pi_Distance_X || (int)St_Y < e_Y - pi_Distance_Y || (int)St_Y > e_Y + pi_Distance_Y) &&
                            ((int)Ed_X < e_X - pi_Distance_X || (int)Ed_X > e_X + pi_Distance_X || (int)Ed_Y < e_Y - pi_Distance_Y || (int)Ed_Y > e_Y + pi_Distance_Y) &&
                            ((int)mid_X < e_X - pi_Distance_X * 2 || (int)mid_X > e_X + pi_Distance_X * 2 || (int)mid_Y < e_Y - pi_Distance_Y * 2 || (int)mid_Y > e_Y + pi_Distance_Y * 2) || 
                            !check_GetItemFilterKind(DrawItem))
                        {
                            continue;
                        }

                        // Kind is not assigned for these two kinds, and a purely horizontal or
                        // vertical segment records Width or Height 0, which the area test after
                        // the loop never accepts.
                        wrkItemInfo.ViewIndex = no;
                        wrkItemInfo.X_St = (int)St_X;
                        wrkItemInfo.Y_St = (int)St_Y;
                        wrkItemInfo.X_Ed = (int)Ed_X;
                        wrkItemInfo.Y_Ed = (int)Ed_Y;
                        wrkItemInfo.Width = (int)Math.Abs(Ed_X - St_X);
                        wrkItemInfo.Height = (int)Math.Abs(Ed_Y - St_Y);
                        setItemInfo.Add(wrkItemInfo);
                        break;

                    // Box-shaped items (text, symbols, images and the like): the hit box is the
                    // scaled X_St/Y_St corner plus scaled Width/Height, widened by pi_Distance on
                    // every side. Example: zoom 2, X_St 50, Width 30 give St_X 100 and wrk_w 60,
                    // so e_X from 95 to 165 passes with distance 5.
                    case 2:
                    case 3:
                    case 4:
                    case 9:
                    case 10:
                    case 20:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 40:
                    case 61:
                    case 66:
                    case 71:
                    case 72:
                    case 73:
                    case 74:
                    case 75:
                    case 80:
                    case 81:
                    case 82:
                    case 83:
                    case 84:
                    case 85:
                    case 86:
                    case 87:
                    case 95:
                    case 100:
                        //---------------------------------------------
                        // 文字・記号・画像の時
                        //---------------------------------------------
                        St_X = DrawItem.X_St * pf_Zoom;
                        St_Y = DrawItem.Y_St * pf_Zoom;
                        Ed_X = DrawItem.X_Ed * pf_Zoom;
                        Ed_Y = DrawItem.Y_Ed * pf_Zoom;
                        wrk_w = DrawItem.Width * pf_Zoom;
                        wrk_h = DrawItem.Height * pf_Zoom;
                        // The second vertical range lies inside the first for any non-negative
                        // distance, so in effect e_Y must lie from St_Y - pi_Distance_Y to St_Y +
                        // height + pi_Distance_Y. A kind 10 item with empty text is skipped before
                        // check_GetItemFilterKind runs, keeping that method's first-character test
                        // off an empty string.
                        if ((e_X < (int)St_X - pi_Distance_X ||
                            e_X > (int)St_X + (int)wrk_w + pi_Distance_X ||
                            !(e_Y >= St_Y - pi_Distance_Y && e_Y <= St_Y + (int)wrk_h + pi_Distance_Y) && !(e_Y >= St_Y - pi_Distance_Y && e_Y <= St_Y + (int)wrk_h - pi_Distance_Y)) 
                            || (DrawItem.Kind == 10 && DrawItem._TextInfo.Text == "")
                            || !check_GetItemFilterKind(DrawItem))
                        {
                            continue;
                        }

                        // X_Ed/Y_Ed are recorded, but the hit test above uses start plus width and
                        // height instead.
                        wrkItemInfo.ViewIndex = no;
                        wrkItemInfo.Kind = DrawItem.Kind;
                        wrkItemInfo.X_St = (int)St_X;
                        wrkItemInfo.Y_St = (int)St_Y;
                        wrkItemInfo.X_Ed = (int)Ed_X;
                        wrkItemInfo.Y_Ed = (int)Ed_Y;
                        wrkItemInfo.Width = (int)wrk_w;
                        wrkItemInfo.Height = (int)wrk_h;
                        setItemInfo.Add(wrkItemInfo);
                        break;

                    // Vertex-list items: the hit box is the bounding rectangle of _ZahyoList
                    // rather than the X_St/X_Ed fields.
                    case 5:
                    case 6:
                    case 50:
                    case 60:
                        //---------------------------------------------
                        // 座標リストの範囲で判定する図形の時
                        //---------------------------------------------
                        if (DrawItem.Kind == 50 || DrawItem.Kind == 60)
                        {
                            // 配管レイヤー &  配管モードの 場合
                            if (Common.gi_LayerIdx == 3 && radioButton_Piping.Checked)
                            {
                                // 配管の場合、記号が表示されている場合は配管線の画像を非表示にする
                                if (DrawItem.Kind == 60 && dtView.Count <= 1)
                                {
                                    // On layer 3 in piping mode, a kind 60 row that is the only
                                    // row in the filtered view ends the whole search with -1.
                                    return ret;
                                }
                            }
                            // 配線レイヤー & 配電モードの場合 
                            if (Common.gi_LayerIdx == 3)
                            {
                                // The same rule applies to kind 50 in either wiring mode; both
                                // checks depend on dtView.Count, so kinds excluded through the
                                // filter change whether they fire.
                                if (radioButton_W_Trans.Checked || radioButton_W_Power.Checked)
                                {
                                    // 配線の場合、記号（テキスト）が表示されている場合は配線線の画像を非表示にする
                                    if (DrawItem.Kind == 50 && dtView.Count <= 1)
                                    {
                                        return ret;
                                    }
                                }
                            }
                        }

                        int zahyo_X1 = 0;
                        int zahyo_Y1 = 0;
                        int zahyo_X2 = 0;
                        int zahyo_Y2 = 0;
                        // Min and max over all vertices give the bounding box; a null or empty
                        // list leaves it at (0,0)-(0,0), which only matches clicks within
                        // pi_Distance of the origin.
                        if (DrawItem._ZahyoList != null && DrawItem._ZahyoList.Count > 0)
                        {
                            zahyo_X1 = DrawItem._ZahyoList[0].x;
                            zahyo_Y1 = DrawItem._ZahyoList[0].y;
                            zahyo_X2 = DrawItem._ZahyoList[0].x;
                            zahyo_Y2 = DrawItem._ZahyoList[0].y;
                            for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
                            {
                                zahyo_X1 = Math.Min(zahyo_X1, DrawItem._ZahyoList[i].x);
                                zahyo_Y1 = Math.Min(zahyo_Y1, DrawItem._ZahyoList[i].y);
                                zahyo_X2 = Math.Max(zahyo_X2, DrawItem._ZahyoList[i].x);
                                zahyo_Y2 = Math.Max(zahyo_Y2, DrawItem._ZahyoList[i].y);
                            }
                        }
                        // 初期化 (1:Left,Top、2:Right,Top、3:Left,Bottom、4:Right,Bottom)
                        Point[] _rectPoints = new Point[4];

                        // Xが水平方向、Yが垂直方向
                        _rectPoints[0].X = (int)(zahyo_X1 * Common.gd_Zoom);
                        // This local array shadows the form's _rectPoints field. The vertices are
                        // scaled by Common.gd_Zoom, not pf_Zoom; the callers in this file pass
                        // Common.gd_Zoom as pf_Zoom, so the two agree there.
                        _rectPoints[0].Y = (int)(zahyo_Y1 * Common.gd_Zoom);
                        _rectPoints[1].X = (int)(zahyo_X2 * Common.gd_Zoom);
                        _rectPoints[1].Y = (int)(zahyo_Y1 * Common.gd_Zoom);
                        _rectPoints[2].X = (int)(zahyo_X1 * Common.gd_Zoom);
                        _rectPoints[2].Y = (int)(zahyo_Y2 * Common.gd_Zoom);
                        _rectPoints[3].X = (int)(zahyo_X2 * Common.gd_Zoom);
                        _rectPoints[3].Y = (int)(zahyo_Y2 * Common.gd_Zoom);

                        // Slot 0 is top-left and slot 3 bottom-right, so the width and height
                        // computed here are never negative.
                        St_X = _rectPoints[0].X;
                        St_Y = _rectPoints[0].Y;
                        Ed_X = _rectPoints[3].X;
                        Ed_Y = _rectPoints[3].Y;
                        wrk_w = _rectPoints[3].X - _rectPoints[0].X;
                        wrk_h = _rectPoints[3].Y - _rectPoints[0].Y;
                        // In effect the click must fall inside the bounding box widened by
                        // pi_Distance on each side, and the item must still pass the mode filter.
                        if (e_X >= (int)St_X - pi_Distance_X && e_X <= (int)St_X + (int)wrk_w + pi_Distance_X)
                        {
                            if ((e_Y >= St_Y - pi_Distance_Y && e_Y <= St_Y + (int)wrk_h + pi_Distance_Y) || (e_Y <= St_Y - pi_Distance_Y && e_Y >= St_Y + (int)wrk_h - pi_Distance_Y))
                            {
                                if (check_GetItemFilterKind(DrawItem))
                                {
                                    wrkItemInfo.ViewIndex = no;
                                    wrkItemInfo.Kind = DrawItem.Kind;
                                    wrkItemInfo.X_St = (int)St_X;
                                    wrkItemInfo.Y_St = (int)St_Y;
                                    wrkItemInfo.X_Ed = (int)Ed_X;
                                    wrkItemInfo.Y_Ed = (int)Ed_Y;
                                    wrkItemInfo.Width = (int)wrk_w;
                                    wrkItemInfo.Height = (int)wrk_h;
                                    setItemInfo.Add(wrkItemInfo);
                                }
                            }
                        }
                        break;
                }
            }

            // Winner selection. wrk1/wrk2 hold the width and height of the current best, wrk3 the
            // smallest matching angle, and pass1 marks the first pass, where kind 60 can win only
            // through the angle test.
            if (setItemInfo.Count > 0)
            {
                int wrk_ItemIndex = -1;
                // Starting at 10000 means a candidate needs width×height below 100,000,000 to win
                // by area; a 12000×10000 box never does.
                float wrk1 = 10000;
                float wrk2 = 10000;
                float wrk3 = 360;
                bool pass1 = true;
                while (true)
                {
                    for (int i = 0; i < setItemInfo.Count; i++)
                    {
                        float iswrk1 = setItemInfo[i].Width;
                        float iswrk2 = setItemInfo[i].Height;

                        //  小さい図形を優先するのを回転するときだけ最優先にする
                        if (setItemInfo[i].Kind == 50 || setItemInfo[i].Kind == 60)
                        {
                            if (iswrk1 == 0)
                            {
                                iswrk1 = 1;
                            }
                            if (iswrk2 == 0)
                            {
                                iswrk2 = 1;
                            }
                        }
                        if (setItemInfo[i].Kind == 60)
                        {
                            if (pass1 == true)
                            {
                                // Angle test for kind 60: the direction from the candidate's
                                // top-left corner to the click is compared with the direction of
                                // its box diagonal, both in degrees from Atan2. Example: box
                                // (0,0)-(100,100) gives 45°; a click at (50,52) gives about 46.1°,
                                // inside 43°–47°, so it matches.
                                int x_val = pi_X - setItemInfo[i].X_St;
                                float rad = (float)(Math.Atan2(pi_Y - setItemInfo[i].Y_St, x_val) * 180 / Math.PI) ;
                                int x_val2 = setItemInfo[i].X_Ed - setItemInfo[i].X_St;
                                float rad2 = (float)(Math.Atan2(setItemInfo[i].Y_Ed - setItemInfo[i].Y_St, x_val2) * 180 / Math.PI) ;

                                // Among several matches the smaller click angle wins; wrk3 starts
                                // at 360, above any Atan2 result, so the first match always passes
                                // this check.
                                if (rad2-2 <= rad && rad <= rad2+2 && rad < wrk3)
                                {
                                    wrk3 = rad;
                                    Common._DrawItem DrawItem = new Common._DrawItem();
                                    // The stored ViewIndex re-reads the row to get its ItemIndex,
                                    // which is the value the method returns.
                                    DrawClass.get_ViewDrawItem(dtView, setItemInfo[i].ViewIndex, out DrawItem);
                                    if( DrawItem.Kind != 0)
                                    {
                                        // 一応、回転の場合は図形を小さい図形を優先するロジックにしているが、新規に引いた図形は大体大きいので務まる。
                                        // 比較に外周図形が操作対象になってしまうので工夫が必要
                                        wrk_ItemIndex = DrawItem.ItemIndex;
                                        // continue skips the tie and area tests for this
                                        // candidate, so an angle match leaves wrk1/wrk2 unchanged.
                                        continue;
                                    }
                                }
                            }
                        }
                        // A kind 74 candidate whose width or height equals the current best's
                        // takes the win without changing wrk1/wrk2.
                        if (iswrk1 == wrk1 || iswrk2 == wrk2)
                        {
                            // 記号の場合は丸を優先
                            if (setItemInfo[i].Kind == 74 )
                            {
                                Common._DrawItem DrawItem = new Common._DrawItem();
                                DrawClass.get_ViewDrawItem(dtView, setItemInfo[i].ViewIndex, out DrawItem);
                                wrk_ItemIndex = DrawItem.ItemIndex;
                                continue;
                            }
                        }
                        // Area test: a strictly smaller width×height wins, so the smallest
                        // enclosing item is preferred; a zero width or height (kinds other than
                        // 50/60) never wins here, and in the first pass kind 60 is kept out of
                        // this test.
                        if (iswrk1 != 0 && iswrk2 != 0 && iswrk1*iswrk2 < wrk1 * wrk2)
                        {
                            // 配線・配管　回転条件じゃない場合（座標の左上が基準のため）
                            if (setItemInfo[i].Kind != 60 || (setItemInfo[i].Kind == 60 && pass1 == false) )
                            {
                                // wrk1/wrk2 are updated even when the re-read Kind is 0 and no
                                // index is taken, and these values carry into the second pass.
                                wrk1 = iswrk1;
                                wrk2 = iswrk2;

                                Common._DrawItem DrawItem = new Common._DrawItem();
                                DrawClass.get_ViewDrawItem(dtView, setItemInfo[i].ViewIndex, out DrawItem);
                                // アイテムID
                                if (DrawItem.Kind != 0)
                                {
                                    wrk_ItemIndex = DrawItem.ItemIndex;
                                }
                            }
                        }
                    }
                    // The second pass runs only when the first chose nothing, letting kind 60
                    // compete by area; after it the loop ends whatever the outcome, so it runs at
                    // most twice.
                    if (wrk_ItemIndex == -1 && pass1)
                    {
                        pass1 = false;
                    }
                    else
                    {
                        break;
                    }
                }
                // -1 here means candidates existed but none passed the angle, tie or area rules.
                ret = wrk_ItemIndex;
            }
            return ret;
        }

        // チェック対象オブジェクトの種類
        bool check_GetItemFilterKind(Common._DrawItem DrawItem )
        {
            // チェックStart
            bool ret = false;
            // Layers 0, 1 and 2 accept every kind; the mode rules below apply only to other
            // layers.
            if (DrawItem.Layer == 0 ||
                DrawItem.Layer == 1 ||
                DrawItem.Layer == 2)
            {
                ret = true;
                return ret;
            }
            // Each case sets ret true only when the matching display-mode radio button is checked;
            // a kind without a case returns false.
            switch (DrawItem.Kind)
            {
              case 10:
                    // テキスト
                    switch (DrawItem.UnitInfo1)
                    {
                        // UnitInfo1 1 follows three rules in order: while mouseButton is 2 only
                        // the End Draw Line menu state decides; otherwise ML-series items whose
                        // HrFlag is not 2 pass in piping or either wiring mode; anything else is
                        // judged by the first character of its text. UnitInfo1 values other than 1
                        // to 4 leave ret false.
                        case 1:
                            // 共通
                            // 線描画中は、線描画終了が有効な場合のみ
                            if (mouseButton == 2)
                            {  
                                if (EndDrawLine_ToolStripMenuItem.Enabled)
                                {
                                    ret = true;
                                }
                                else
                                {
                                    ret = false;
                                }
                            }
                            else
                            {
                                if (DrawItem.Series == enm_Series.ML.ToString() && DrawItem.HrFlag != 2)
                                {
                                    // 展開図共通項目
                                    // 配管表示・配線表示
                                    if (radioButton_Piping.Checked || radioButton_W_Trans.Checked || radioButton_W_Power.Checked)
                                    {
                                        ret = true;
                                    }
                                }
                                else
                                {
                                    // Substring(0, 1) needs non-empty text; getDrawItem drops kind
                                    // 10 items with empty text before calling here.
                                    string sInst_No = DrawItem._TextInfo.Text;
                                    // Wiring mode accepts text starting with T, Z, H or J and
                                    // power mode only P; in piping or disposition mode this branch
                                    // returns false.
                                    if ( radioButton_W_Trans.Checked)
                                    {
                                        // 配線表示
                                        if (sInst_No.Substring(0, 1) == "T" ||
                                            sInst_No.Substring(0, 1) == "Z" ||
                                            sInst_No.Substring(0, 1) == "H" ||
                                            sInst_No.Substring(0, 1) == "J")
                                        {
                                            ret = true;
                                        }
                                    }
                                    else if (radioButton_W_Power.Checked)
                                    {
                                        if (sInst_No.Substring(0, 1) == "P")
                                        {
                                            ret = true;
                                        }
                                    }
                                }
                            }
                            break;
                        case 2:
                            // 配管
                            if (radioButton_Piping.Checked)
                            {
                                ret = true;
                            }
                            break;
                        case 3:
                            // 配線
                            if (radioButton_W_Trans.Checked)
                            {
                                ret = true;
                            }
                            break;
                        case 4:
                            // 電源配線
                            if (radioButton_W_Power.Checked)
                            {
                                ret = true;
                            }
                            break;
                    }
                    break;
                // These shapes and symbols pass in every display mode.
                case 20:
                case 30:
                case 31:
                case 32:
                case 33:
                case 34:
                case 35:
                case 40:
                case 74:
                case 75:
                case 82:
                case 85:
                    // 図形
                    ret = true;
                    break;
                // Kind 50 passes only in piping mode, and kinds 60, 61, 80, 81 and 87 only in
                // wiring mode.
                case 50:
                    // 配管
                    if (radioButton_Piping.Checked)
                    {
                        ret = true;
                    }
                    break;
                // Kind 71 passes in disposition or piping mode, provided neither wiring radio
                // button is checked.
                case 71:
                    if (!radioButton_W_Trans.Checked && !radioButton_W_Power.Checked &&
                        (radioButton_Disposition.Checked || radioButton_Piping.Checked))
                    {
                        ret = true;
                    }
                    break;
                case 72:
                case 73:
                case 83:
                case 84:
                case 86:
                    if (radioButton_Piping.Checked || radioButton_Disposition.Checked)
                    {
                        ret = true;
                    }
                    break;
                case 60:
                case 61:
                case 80:
                case 81:
                case 87:
                    // 配線
                    if (radioButton_W_Trans.Checked)
                    {
                        ret = true;
                    }
                    break;
                case 66:
                    // 電源配線
                    if (radioButton_W_Power.Checked)
                    {
                        ret = true;
                    }
                    break;
            }
            return ret;
        }
        
        // 座標位置を含む(pi_Distance_X×pi_Distance_Y)座標IndexNoを返す
        int getZahyoIdx(int pi_LayerIdx, int pi_X, int pi_Y, float pf_Zoom, int pi_Distance_X = 5, int pi_Distance_Y = 5)
        {
            int ret = -1;
            // Returns -1 when the item table is empty; otherwise the result is the index into
            // _ZahyoList of the vertex under the click, or -1.
            if (Utils._dt_D_DrawItem.Rows.Count <= 0)
            {
                return ret;
            }

            // 対象が折れ線・線ルートの場合に検出可能

            int e_X = int.Parse(pi_X.ToString());
            int e_Y = int.Parse(pi_Y.ToString());

            // The item is not found from the click position: it is the one recorded in
            // Common.gi_ItemIndex for the current layer and floor, read through get_DrawItemRec.
            Common._DrawItem DrawItem = new Common._DrawItem();
            DrawClass.get_DrawItemRec(Common.gi_LayerIdx,
                Common.Floor_SelectedIndex,
                Common.Room_SelectedIndex,
                Common.gi_ItemIndex[Common.gi_LayerIdx, Common.Floor_SelectedIndex],
                out DrawItem, 0
            );

            // Only kinds 5 and 6 have their vertices checked; any other kind returns -1.
            switch (DrawItem.Kind)
            {
                case 5:
                case 6:
                    // The click is compared directly with the stored vertex values, and the first
                    // vertex whose ±pi_Distance box holds it wins. Example: vertices (10,10) and
                    // (13,12) with a click at (12,11) and distance 5 both match, and 0 is
                    // returned.
                    for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
                    {
                        // 座標を含む場合、設定
                        if ((e_X >= DrawItem._ZahyoList[i].x - pi_Distance_X && e_X <= DrawItem._ZahyoList[i].x + pi_Distance_X) &&
                          (e_Y >= DrawItem._ZahyoList[i].y - pi_Distance_Y && e_Y <= DrawItem._ZahyoList[i].y + pi_Distance_Y))
                        {
                            ret = i;
                            break;
                        }
                    }
                    break;
            }
            return ret;
        }

        // 指定図形の4辺座標取得
        // setRectPoints[4]・・・(左上,右上,左下,右下)
        void set_FrameRectPoints(Common._DrawItem DrawItem, out List<Point> setRectPoints)
        {
            // The output always holds four points in the order top-left, top-right, bottom-left,
            // bottom-right; (-1,-1) in every slot signals that the item had no vertices.
            List<Point> RectPoints = new List<Point>();
            for (int i = 0; i < 4; i++)
            {
                RectPoints.Add(new Point(-1, -1));
            }
            // The list is handed out before it is filled, so later writes into RectPoints reach
            // the caller. When the caller passes out _rectPoints, as get_SelectObjectSub does,
            // this assignment already replaces that field, and the calls below receive the new
            // list.
            setRectPoints = RectPoints;
            if (DrawItem._ZahyoList == null || DrawItem._ZahyoList.Count == 0)
            {
                return;
            }

            int zahyo_X1 = 0;
            int zahyo_Y1 = 0;
            int zahyo_X2 = 0;
            int zahyo_Y2 = 0;
            if (DrawItem._ZahyoList.Count > 0)
            {
                zahyo_X1 = DrawItem._ZahyoList[0].x;
                zahyo_Y1 = DrawItem._ZahyoList[0].y;
                zahyo_X2 = DrawItem._ZahyoList[0].x;
                zahyo_Y2 = DrawItem._ZahyoList[0].y;
                for (int i = 0; i < DrawItem._ZahyoList.Count; i++)
                {
                    zahyo_X1 = Math.Min(zahyo_X1, DrawItem._ZahyoList[i].x);
                    zahyo_Y1 = Math.Min(zahyo_Y1, DrawItem._ZahyoList[i].y);
                    zahyo_X2 = Math.Max(zahyo_X2, DrawItem._ZahyoList[i].x);
                    zahyo_Y2 = Math.Max(zahyo_Y2, DrawItem._ZahyoList[i].y);
                }
            }
            // Xが水平方向、Yが垂直方向
            int x0 = zahyo_X1;
            // Corners of the vertex bounding box in stored coordinates, without zoom; vertices
            // (30,50) and (10,80) give top-left (10,50) and bottom-right (30,80).
            int y0 = zahyo_Y1;
            int x1 = zahyo_X2;
            int y1 = zahyo_Y1;
            int x2 = zahyo_X1;
            int y2 = zahyo_Y2;
            int x3 = zahyo_X2;
            int y3 = zahyo_Y2;
            // 配管と線は座標から4座標へ変換
            if (DrawItem.Kind == 50 || DrawItem.Kind == 60)
            {
                // A straight pipe or line has a zero-width or zero-height box; only the
                // bottom-right corner moves out by 4, so (10,50)-(10,90) becomes (10,50)-(14,90)
                // while x1 and y2 keep their values.
                if (x0 == x3)
                {
                    x3 = x3 + 4;
                }
                if (y0 == y3)
                {
                    y3 = y3 + 4;
                }
            }

            // Each corner goes to DrawClass.setXY2RectPointsSub with its slot number 0–3 and
            // whatever _angle, _rectResize and _rotateCent hold at this moment.
            DrawClass.setXY2RectPointsSub(x0, y0, 0, _angle, _rectPoints, _rectResize, _rotateCent);
            DrawClass.setXY2RectPointsSub(x1, y1, 1, _angle, _rectPoints, _rectResize, _rotateCent);
            DrawClass.setXY2RectPointsSub(x2, y2, 2, _angle, _rectPoints, _rectResize, _rotateCent);
            DrawClass.setXY2RectPointsSub(x3, y3, 3, _angle, _rectPoints, _rectResize, _rotateCent);
            // The four slots are then copied from _rectPoints into the returned list.
            RectPoints[0] = _rectPoints[0];
            RectPoints[1] = _rectPoints[1];
            RectPoints[2] = _rectPoints[2];
            RectPoints[3] = _rectPoints[3];
            // 描画図形情報を移動図形情報取得
            Common.MouseMove_DrawItem = DrawItem;
            // These shared-state writes happen only when the item had vertices; the early return
            // above leaves them untouched.
            Common.gi_FrameMode = 1;
        }

        // 指定した座標にある図形を選択状態にする(mouseEvent　DoubleClick参照)
        //   処理系に依存
        bool get_SelectObject(object sender, System.Windows.Forms.MouseEventArgs e,out int pi_TargetIdx,bool pb_CommonSet = true,int pi_except_Kind = -1)
        {
            // Returns true only when an item index was found and get_SelectObjectSub accepted it;
            // pi_TargetIdx is -1 when nothing was hit.
            bool ret = false;

            // 指定したレイヤIndexIdxのある、指定座標から指定距離の図形を取得
            //   処理系はMultSelectなどでオブジェクトが残っていることがあるため、未選択に変更
            int i_TargetIdx = -1;
            // A pending multi-select index takes precedence, and the click position is then not
            // used to find the item.
            if (Common.gi_MultSelect != -1)
            {
                i_TargetIdx = Common.gi_MultSelect;
            }
            else if ((Common.gi_LayerIdx == 3 && radioButton_Piping.Checked == false))
            {
                // On layer 3 outside piping mode, kind 50 rows are excluded from the search, with
                // the default 5×5 distance.
                i_TargetIdx = getDrawItem(Common.gi_LayerIdx,
                                            Common.Floor_SelectedIndex,
                                            Common.Room_SelectedIndex,
                                            e.X,
                                            e.Y,
                                            (float)Common.gd_Zoom, false, 5, 5, 50);
            }
            else if ((Common.gi_LayerIdx == 3 && radioButton_W_Trans.Checked == false && radioButton_W_Power.Checked == false))
            {
                // Reached on layer 3 in piping mode; when neither wiring mode is checked, kind 60
                // rows are excluded instead.
                i_TargetIdx = getDrawItem(Common.gi_LayerIdx,
                                            Common.Floor_SelectedIndex,
                                            Common.Room_SelectedIndex,
                                            e.X,
                                            e.Y,
                                            (float)Common.gd_Zoom, false, 5, 5, 60);
            }
            else
            {
                // Any other layer or mode searches every kind.
                i_TargetIdx = getDrawItem(Common.gi_LayerIdx,
                                            Common.Floor_SelectedIndex,
                                            Common.Room_SelectedIndex,
                                            e.X,
                                            e.Y,
                                            (float)Common.gd_Zoom);
            }

            pi_TargetIdx = i_TargetIdx;
            if (i_TargetIdx == -1)
            {
                return ret;
            }

            // Xが水平方向、Yが垂直方向
            int x0 = (int)(e.X / Common.gd_Zoom);
            // The click is converted from screen pixels to stored coordinates by dividing by the
            // zoom; e.X 300 at zoom 1.5 gives 200.
            int y0 = (int)(e.Y / Common.gd_Zoom);

            // The MouseEventArgs is passed on so the sub-method can tell which button was pressed.
            ret = get_SelectObjectSub(x0, y0, i_TargetIdx, pb_CommonSet, e);

            return ret;
        }

        bool get_SelectObjectSub(int e_X, int e_Y, int pi_TargetIdx, bool pb_CommonSet, MouseEventArgs e = null )
        {
            bool ret = false;
            // The layer index is read once and used to index the per-layer arrays below.
            int gi_LayerIdx = Common.gi_LayerIdx;

            // The corners start at the passed point and are overwritten from the item's own start
            // and end coordinates once a non-deleted item is found.
            int x0 = e_X;
            int y0 = e_Y;
            int x1 = e_X;
            int y1 = e_Y;
            int x2 = e_X;
            int y2 = e_Y;
            int x3 = e_X;
            int y3 = e_Y;

            Common._DrawItem DrawItem = new Common._DrawItem();
            // The item is re-read from the table by layer, floor, room and index; a Kind of 0 is
            // treated as no record, and the method returns false.
            DrawClass.get_DrawItemRec(Common.gi_LayerIdx,
                Common.Floor_SelectedIndex,
                Common.Room_SelectedIndex,
                pi_TargetIdx,
                out DrawItem,0
            );
            if (DrawItem.Kind == 0)
            {
                return ret;
            }
            // Left-clicking a kind 9 item is refused, returning false before any menu or shared
            // state changes.
            if(DrawItem.Kind == 9 && e != null && e.Button == MouseButtons.Left)
            {
                return ret;
            }
            // The edit menu items are enabled for every item that gets this far, including deleted
            // ones and the kind 95 items refused just below.
            Cut_ToolStripMenuItem.Enabled = true;
            Copy_ToolStripMenuItem1.Enabled = true;
            Paste_ToolStripMenuItem.Enabled = true;
            Image_toolStripMenuItem.Enabled = true;

            // Everything that changes selection runs only for items whose Delete flag is Non; a
            // deleted item skips it and still ends with multi-select cleared and true returned.
            if (DrawItem.Delete == DrawItemDelete.Non)
            {
                // Kind 95 images of the Inst type are left as they are, and the method returns
                // false.
                if (DrawItem.Kind == 95 && DrawItem._ImageInfo.ImageType == DrawItem_ImageInfo.enm_ImageType.Inst)
                {
                    // 施工番号は操作しない。仮にサイズ変更とかをしても影響はないといえばない。
                    return ret;
                }
                //---------------------------
                // true:共通部の図形情報書き換えなどを行う
                //---------------------------
                if (pb_CommonSet)
                {
                    // 図形矩形のため、位置の特定はしない
                    Common.gi_TargetIdx[gi_LayerIdx] = pi_TargetIdx;
                    // With pb_CommonSet false the method still updates the room grid, rotation
                    // centre, offsets and _angle, but leaves the shared target, style and
                    // selection state alone.
                    Common.g_TargetDrawItem = DrawItem;
                }
                change_dataGridView_Room(DrawItem.RoomIndex);

                //----------------------------------------
                // 文字列ならBOXに反映（BOX表示状態を影響）
                //---------------------------------------- 
                if (pb_CommonSet &&DrawItem.Kind == 9)
                {
                    // For kind 9, text box status 0 hides and clears the edit box and moves to
                    // status 2, status 2 only refreshes the text info, and any other status leaves
                    // both alone.
                    switch (Common.gb_TextBox_Status)
                    {
                    case 0:
                        textBoxString.Text = "";
                        textBoxString.Visible = false;
                        // できれば、ダブルクリックBOX座標に反映
                        if(DrawItem._TextInfo.Text == "")
                        {
                            Common.gb_TextBox_Status = 2;
                            Common.g_TextBoxInfo = DrawItem._TextInfo;
                        }
                        else
                        {
                            Common.gb_TextBox_Status = 2;
                            Common.g_TextBoxInfo = DrawItem._TextInfo;
                        }
                        break;
                    case 2:
                        // 手動操作ならOK
                        Common.g_TextBoxInfo = DrawItem._TextInfo;
                        break;
                    }
                }

               if (pb_CommonSet)
                {
                    // 図形情報編集情報表示
                    Common.gi_DrawKind = DrawItem.Kind;
                    // The item's kind, colours, line and fill styles, transparency, angle and draw
                    // status become the current editing values, and _angle is set to the item's
                    // angle.
                    Common.gi_LineColorIdx = DrawItem.LineColorIdx;
                    Common.gi_LineWidthIdx = DrawItem.LineWidthIdx;
                    Common.gi_LineStyleIdx = DrawItem.LineStyleIdx;
                    Common.gi_FillColorIdx = DrawItem.FillColorIdx;
                    Common.gi_FillStyleIdx = DrawItem.FillStyleIdx;
                    Common.gi_Transparency = DrawItem.Transparency;
                    Common.gf_Angle = DrawItem.Angle;
                    Common.gi_DrawStatus = DrawItem.DrawStatus;
                    _angle = DrawItem.Angle;
                }
                // Screen-space corners in slot order top-left, top-right, bottom-left,
                // bottom-right; with zoom 2, start (10,20) and end (40,60) they are (20,40),
                // (80,40), (20,120), (80,120).
                x0 = (int)(DrawItem.X_St * Common.gd_Zoom);
                y0 = (int)(DrawItem.Y_St * Common.gd_Zoom);
                x1 = (int)(DrawItem.X_Ed * Common.gd_Zoom);
                y1 = (int)(DrawItem.Y_St * Common.gd_Zoom);
                x2 = (int)(DrawItem.X_St * Common.gd_Zoom);
                y2 = (int)(DrawItem.Y_Ed * Common.gd_Zoom);
                x3 = (int)(DrawItem.X_Ed * Common.gd_Zoom);
                y3 = (int)(DrawItem.Y_Ed * Common.gd_Zoom);

                //---------------------------
                // true:共通部の図形情報書き換えなどを行う
                    //---------------------------
                    // 文字・画像・記号
                if (DrawItem.Kind == 20 || 
                        DrawItem.Kind == 30 ||
                        DrawItem.Kind == 40 ||
                        DrawItem.Kind == 72 ||
                        DrawItem.Kind == 73 ||
                        DrawItem.Kind == 71 ||
                        DrawItem.Kind == 95 ||
                        DrawItem.Kind == 85 ||
                        DrawItem.Kind == 61 ||
                        DrawItem.Kind == 83 ||
                        DrawItem.Kind == 84 ||
                        DrawItem.Kind == 86 ||
                        DrawItem.Kind == 87 ||
                        DrawItem.Kind == 66 ||
                        DrawItem.Kind == 31 ||
                        DrawItem.Kind == 32 ||
                        DrawItem.Kind == 33 ||
                        DrawItem.Kind == 34 ||
                        DrawItem.Kind == 35)
                {
                    // Box-shaped items keep an _iMove value of 2 and otherwise reset it to 0, then
                    // place the four zoomed corners through setXY2RectPoints.
                    if (pb_CommonSet)
                    {
                        Common.Pre_Image_DrawItem = DrawItem;
                        _iStat = 2;
                        if (_iMove != 2)
                        {
                            _iMove = 0;
                        }
                        setXY2RectPoints(x0, y0, 0);
                        setXY2RectPoints(x1, y1, 1);
                        setXY2RectPoints(x2, y2, 2);
                        setXY2RectPoints(x3, y3, 3);
                    }
                }
                // 線・配管・配線
                else if (DrawItem.Kind == 6
                      || DrawItem.Kind == 5
                      || DrawItem.Kind == 50
                      || DrawItem.Kind == 60
                          )
                {
                    // 配管・配線は下記のみ
                    // 展開図図化の場合は変更できるようにしておく
                    if (pb_CommonSet && (DrawItem.Kind == 6
                        || DrawItem.Kind == 5
                        || ((DrawItem.Kind == 50 || DrawItem.Kind == 60) && ((Common.gi_LayerIdx == 3 && radioButton_Disposition.Checked == true)
                        || (Common.gi_Right_Button_X[gi_LayerIdx] != -1 && Common.gi_Right_Button_Y[gi_LayerIdx] != -1))))
                        )
                    {
                        //-----------------------
                        // 右ボタン回転の設定値初期化
                        //-----------------------
                        // 図形の移動座標情報取得
                        set_FrameRectPoints(DrawItem, out _rectPoints);
                        // 描画線のスタイル変更
                        _lineStyle = DashStyle.DashDot;
                        // Kinds 5 and 6 always get a frame here; kinds 50 and 60 only on layer 3
                        // in disposition mode or when this layer has a recorded right-button
                        // position (both coordinates not -1). The frame corners come from
                        // set_FrameRectPoints, in stored coordinates without zoom, unlike the
                        // other branches.
                        _iStat = 2;
                        _iMove = 0;
                        Common.gi_FrameMode = 1;
                    }
                }
                else
                {
                    //---------------------------
                    // true:共通部の図形情報書き換えなどを行う
                    //---------------------------                
                    if (pb_CommonSet)
                    {
                        // Remaining kinds, such as 9 and 10, are framed as movable with _iMove 1;
                        // for kind 9, a text box status of 3 gets _iMove 0, and any other status
                        // is set to 2.
                        Common.MouseMove_DrawItem = DrawItem;
                        _iStat = 2;
                        _iMove = 1;
                        if (DrawItem.Kind == 9)
                        {
                            // テキストFrom　（文字列、アンカー矢印）のみ移動は行わない
                            Common.g_TextBoxInfo = DrawItem._TextInfo;
                            if (Common.gb_TextBox_Status == 3)
                            {
                                _iMove = 0;
                            }
                            else
                            {
                                Common.gb_TextBox_Status = 2;
                            }

                        //右クリックはProperty
                        if (e != null && e.Button == MouseButtons.Left )
                        {
                                    DrawItem.DrawStatus = 0;
                                    DrawItem.Select = 0;
                                    // 接続配線の移動はダメなので削除扱い
                                    DrawItem.Delete = DrawItemDelete.Delete_Wiring_Line_Text_Move;
                                    DrawClass.Set_D_DrawItem(DrawItem, true);
                        }
                        }
                        // The corners are placed for every kind in this branch, kind 9 included.
                        setXY2RectPoints(x0, y0, 0);
                        setXY2RectPoints(x1, y1, 1);
                        setXY2RectPoints(x2, y2, 2);
                        setXY2RectPoints(x3, y3, 3);
                    }
                }

                // 回転座標を中央にする(4角に端がある場合移動するため、算出した結果ズレが確認された）
                _rotateCent.X = (_rectPoints[0].X + _rectPoints[3].X) / 2;
                // The rotation centre is the midpoint of the top-left and bottom-right slots;
                // corners (10,20) and (50,60) give (30,40). _rectPoints is refreshed above only
                // under pb_CommonSet (and the frame condition for kinds 50/60); otherwise the
                // centre comes from what an earlier call left.
                _rotateCent.Y = (_rectPoints[0].Y + _rectPoints[3].Y) / 2;

                for (int i = 0; i < 4; i++)
                {
                    // 補正座標にする
                    Point wrk = _rectOffset[i];
                    // Each offset is its corner relative to the centre; in the example above slot
                    // 0 becomes (-20,-20) and slot 3 (20,20).
                    wrk.X = _rectPoints[i].X - _rotateCent.X;
                    wrk.Y = _rectPoints[i].Y - _rotateCent.Y;
                    _rectOffset[i] = wrk;
                }

                // _resizeP is reset to 8 and _angle taken from Common.gf_Angle, which was updated
                // from this item only under pb_CommonSet; calc_RotateRadius then runs on these
                // fields.
                _resizeP = 8;
                _angle = Common.gf_Angle;
                calc_RotateRadius();

                if (pb_CommonSet)
                {
                        // The record is written back marked Selected, becomes the shared selected
                        // item with its ObjectID, and the drawing mode switches to Trim.
                        DrawItem.Select = SelectKind.Selected;
                        DrawClass.Set_D_DrawItem(DrawItem, true);
                        Common.g_SelectDrawItem = DrawItem;
                        Common.gi_ObjectID = DrawItem.ObjectID;
                        // 体裁完了フラグの表示
                        Common.gi_DrawMode = DrawMode.Trim;
                }
            }

            // 複数が未選択
            Set_MultSelect_Off(false);

            // Any item that passed the early checks returns true, a deleted one included, after
            // multi-select has been switched off.
            ret = true;

            return ret;
        }
        void set_TextBoxString(Common._DrawItem DrawItem)
        {
            int i_Width = 0;
            int i_Height = 0;
            // get_textBoxStringLocation supplies an offset that is subtracted from the computed
            // position below.
            get_textBoxStringLocation(out i_Width,out i_Height);

            // The box is inset 5 units from the item's start and shrunk 4 units in size, all
            // scaled by the zoom; with X_St 100, Width 50, zoom 2 and offset 10, Left is 200 and
            // Width 92.
            int i_X = (int)((DrawItem.X_St + 5) * Common.gd_Zoom);
            int i_Y = (int)((DrawItem.Y_St + 5) * Common.gd_Zoom);
            textBoxString.Left = i_X - i_Width;
            textBoxString.Top = i_Y - i_Height;
            textBoxString.Width = (int)((DrawItem.Width - 4) * Common.gd_Zoom);
            textBoxString.Height = (int)((DrawItem.Height - 4) * Common.gd_Zoom);
            textBoxString.BorderStyle = BorderStyle.None;

            // Font and foreground colour are taken from the item's text settings, the colour index
            // going through DrawClass.get_Color.
            textBoxString.Font = DrawItem._TextInfo.Text_Font;
            textBoxString.ForeColor = DrawClass.get_Color(DrawItem._TextInfo.Text_ColorIndex);
        }
    }
}

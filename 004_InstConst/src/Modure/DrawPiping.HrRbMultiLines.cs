/*
 * Draws the multi-outdoor-unit ("VRF, row type") connection pipes of the piping diagram. For one
 * unit index it lays out horizontal and vertical segments from a given start point to the nozzle
 * height of the unit that heads its column (dan), then on to a junction right of the last column.
 * Coordinates come from the shared layout fields gi_BiasX/gi_BiasY, column width gi_Pwidth and row
 * height gi_PHeight, and segments are drawn on _g. Hr_DrowMultiRbLine_VerType also sends every
 * segment to DXF_Pipe with a dash flag. Hr_DrowMultiRbLine_EachVerType repeats the geometry on
 * screen only, can run without drawing, and reports which unit index the line resolves to. Both
 * hand off to Hr_JoinRbMultiLine_VerType when the unit names another unit in RB_Mconnect.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data.SqlClient;

using Inst_Const.CustomTool;
using TKFP;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        #region Real Drawing Functions

        /// <summary>
        /// 라인을 그린다... VRF모델 , row 타입
        /// </summary>
        private void Hr_JoinRbMultiLine_VerType(Pen p_pen, int pi_idx, int pi_RbMaxDan)
        {
            // Draws three solid segments, each on screen and to DXF. The first is a 10-pixel step
            // left from the right-most column edge at row pi_idx. The second is a vertical run to
            // the row of the unit named by RB_Mconnect, which is 1-based. The third is a
            // horizontal run back to the column edge.
            int tx, ty;
            int fx, fy;

            //가장 우측 실외기로 튜브를 이동하는 작업
            fx = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
            tx = fx - 10;
            fy = gi_BiasY + gi_PHeight * pi_idx;
            ty = fy;
            _g.DrawLine(p_pen, fx, fy, tx, ty);
            DXF_Pipe(fx, fy, tx, ty, false);

            //다시 가장 우측에서 벽으로 이동
            int m = g_RbUnit[pi_idx].RB_Mconnect - 1;    //mconnet가 지정되어 있는 실외기
            // A quarter of the target unit's height is the nozzle spacing. With Height 80, ilt is
            // 20, so the vertical run ends 60 pixels below that unit's row top, three nozzles
            // down.
            int ilt = g_RbUnit[m].Height / 4;                       //노즐간격           
            fx = tx;
            fy = gi_BiasY + gi_PHeight * m + ilt * 3;         //실외기 아래쪽
            _g.DrawLine(p_pen, tx, ty, fx, fy);
            DXF_Pipe(tx, ty, fx, fy, false);

            // Going back to the x where the first segment started closes the loop, so the run ends
            // on the column edge at the target unit's lower nozzle.
            tx = gi_BiasX + gi_Pwidth * pi_RbMaxDan;    //처음 위치로
            ty = fy;
            _g.DrawLine(p_pen, fx, fy, tx, ty);          //실외기 아래쪽에서 튜브 연장
            DXF_Pipe(fx, fy, tx, ty, false);
        }


        /// <summary>
        /// 라인을 그린다 : VRF모델이고 row type인 것
        /// </summary>
        private int Hr_DrowMultiRbLine_VerType(Pen p_pen, int pi_idx, int pi_poxX, int pi_posY, int pi_RbMaxDan)
        {
            // Lines are drawn only when the unit's column equals its indoor entry's column, or
            // when the next column's group starts at this unit. DanGrNo holds 1-based indices,
            // hence the +1 comparisons. Otherwise nothing is drawn and 0 is returned.
            bool lb_fstFlg = false;
            int nozIn;
            int tx = 0, ty;
            int fx, fy;

            bool v_con, v_trans;

            int danId = g_RbUnit[pi_idx].CurrentDan;
            if (danId == g_IndrUnit[pi_idx].CurrentDan)
            {
                lb_fstFlg = true;       // 첫번째 실외기연결라인은 디퍼런트노드의 영역인것
            }
            else if (g_IndrUnit[pi_idx].DanGrNo[danId + 1] == pi_idx + 1)
            {
                lb_fstFlg = true;       // 첫번째 실외기연결라인은 디퍼런트노드의 영역인것
            }

            if (lb_fstFlg)
            {
                nozIn = g_RbUnit[pi_idx].NozzleNo;
                // rbIdx turns the 1-based head of this column's group into a 0-based index into
                // g_RbUnit. That unit's row and height fix the nozzle y.
                int rbIdx = g_IndrUnit[pi_idx].DanGrNo[danId] - 1;                //해당 실외기인덱트

                fx = pi_poxX;
                fy = pi_posY;
                ty = fy;

                tx = fx;

                if (nozIn > 2)            //두개이상은 다른라인으로 이동한다...
                {
                    // Nozzles beyond the second shift left in steps of a third of the free width.
                    // For example, gi_Rbwidth 100 and unit width 40 give 60/3 = 20, so nozzle 4
                    // moves 40 pixels left. Integer division truncates the step.
                    tx = fx - (this.gi_Rbwidth - g_RbUnit[rbIdx].Size.Width) / 3 * (nozIn - 2);


                    v_con = true;
                    v_trans = false;

                    p_pen.DashStyle = DashStyle.Solid;

                    // Without a real indoor unit the segment becomes a temporary pipe. It is
                    // dashed, drawn only if CM.Preference_Future allows it, and flagged as dashed
                    // to DXF_Pipe. The same test repeats before each later segment.
                    if (!HasRealIndoorUnit_V2(pi_idx, danId, 0))
                    {
                        p_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        v_con = CM.Preference_Future(gb_ReportVRF);
                        v_trans = true;
                    }

                    if (v_con)
                    {
                        _g.DrawLine(p_pen, fx, fy, tx, ty);
                        DXF_Pipe(fx, fy, tx, ty, v_trans); // 변수명(v_bDash)로 넘어 오는 값이 true라면 임시배관(dash);
                    }
                }

                // The vertical run starts where the left offset ended, or at the start x for
                // nozzles 1 and 2.
                fx = tx;
                int rby = gi_BiasY + gi_PHeight * rbIdx;  // 해당 노드순번의 y좌표..
                int nInter = g_RbUnit[rbIdx].Height / 4;  // 노즐간 간격..
                // With Height 80 the spacing is 20, so nozzle 3 sits 40 pixels below the head
                // unit's row top.
                fy = rby + nInter * (nozIn - 1);          // 해당 노드순번의 값..
                p_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

                v_con = true;
                v_trans = false;


                if (!HasRealIndoorUnit_V2(pi_idx, danId, 0))
                {
                    p_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    v_con = CM.Preference_Future(gb_ReportVRF);
                    v_trans = true;
                }

                if (v_con)
                {
                    _g.DrawLine(p_pen, tx, ty, fx, fy);
                    DXF_Pipe(tx, ty, fx, fy, v_trans);
                }

                // 실외기 다음에 오는 정션 부분..
                ty = fy;
                // The junction sits 5 pixels right of the column edge where
                // Hr_JoinRbMultiLine_VerType begins.
                tx = gi_BiasX + gi_Pwidth * pi_RbMaxDan + 5;

                v_con = true;
                v_trans = false;

                p_pen.DashStyle = DashStyle.Solid;

                if (!HasRealIndoorUnit_V2(pi_idx, danId, 0))
                {
                    p_pen.DashStyle = DashStyle.Dash;
                    v_con = CM.Preference_Future(gb_ReportVRF);
                    v_trans = true;
                }

                if (v_con)
                {
                    _g.DrawLine(p_pen, fx, fy, tx, ty);
                    DXF_Pipe(fx, fy, tx, ty, v_trans);
                }

                // 첫번째 노드에 MCONNECT가 존빈재하는 경우...

                if (g_RbUnit[pi_idx].RB_Mconnect > 0 && g_RbUnit[pi_idx].RB_Mconnect != g_RbUnit[pi_idx].index + 1)
                {
                    // The join path is always solid, so any dash style set for a temporary pipe is
                    // cleared first.
                    p_pen.DashStyle = DashStyle.Solid;
                    Hr_JoinRbMultiLine_VerType(p_pen, pi_idx, pi_RbMaxDan);
                }
                else if (g_IndrUnit[pi_idx].DanGrNo[danId] == pi_idx + 1 && danId < pi_RbMaxDan)
                {      // DN+1 의 첫번째 실내기인 경우..
                    // For a group head that is not in the last column, a line at the start row
                    // runs from the right-most column edge back to the edge of its own column.
                    fy = pi_posY;
                    fx = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
                    ty = fy;
                    tx = gi_BiasX + gi_Pwidth * danId;

                    v_con = true;
                    v_trans = false;

                    p_pen.DashStyle = DashStyle.Solid;

                    if (!HasRealIndoorUnit_V2(pi_idx, danId, 0))
                    {
                        p_pen.DashStyle = DashStyle.Dash;
                        v_con = CM.Preference_Future(gb_ReportVRF);
                        v_trans = true;
                    }

                    if (v_con)
                    {
                        _g.DrawLine(p_pen, fx, fy, tx, ty);
                        DXF_Pipe(fx, fy, tx, ty, v_trans);
                    }
                }
            }

            // p_pen belongs to the caller, so its dash style is restored to solid on every path.
            p_pen.DashStyle = DashStyle.Solid;

            // The returned x depends on the path taken. It is 0 when nothing was drawn, column
            // danId's edge after the group-head branch, and otherwise the junction x.
            return tx;
        }

        /// <summary>
        /// 라인을 그린다 : VRF모델이고 row type인 것
        /// </summary>
        private int Hr_DrowMultiRbLine_EachVerType(bool pb_drwFlg, Pen p_pen, int pi_idx, int pi_poxX, int pi_posY,
                                                   int pi_RbMaxDan, out bool pb_mltJin, out int pi_Rb4Idx)
        {
            // The outputs default to "no multi-connect join" and the input index. The result stays
            // pi_idx unless the first-line test passes.
            pb_mltJin = false;
            pi_Rb4Idx = pi_idx;


            int result = pi_idx;

            bool lb_fstFlg = false;
            int nozIn;

            int tx, ty;
            int fx, fy;

            int rbIdx;

            int danId = g_RbUnit[pi_idx].CurrentDan;
            if (danId == g_IndrUnit[pi_idx].CurrentDan)
            {
                lb_fstFlg = true;       // 첫번째 실외기연결라인은 디퍼런트노드의 영역인것
            }
            else if (g_IndrUnit[pi_idx].DanGrNo[danId + 1] == pi_idx + 1)
            {
                lb_fstFlg = true;       // 첫번째 실외기연결라인은 디퍼런트노드의 영역인것
            }

            if (lb_fstFlg)
            {
                nozIn = g_RbUnit[pi_idx].NozzleNo;
                rbIdx = g_IndrUnit[pi_idx].DanGrNo[danId] - 1;                //해당 실외기인덱트

                fx = pi_poxX;
                fy = pi_posY;
                ty = fy;
                tx = fx;

                if (nozIn > 2)            //두개이상은 다른라인으로 이동한다...
                {
                    tx = fx - (this.gi_Rbwidth - g_RbUnit[rbIdx].Size.Width) / 3 * (nozIn - 2);

                    // The geometry matches Hr_DrowMultiRbLine_VerType but goes to screen only,
                    // with no DXF output and no dash handling. With pb_drwFlg false the method
                    // only computes the returned index and outputs.
                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, fx, fy, tx, ty);
                    }
                }

                fx = tx;
                int rby = gi_BiasY + gi_PHeight * rbIdx;    // 해당 노드순번의 y좌표..
                int height = g_RbUnit[rbIdx].Height;             // 노드 높이값..

                int nInter = height / 4;                    // 노즐간 간격..


                fy = rby + nInter * (nozIn - 1);          // 해당 노드순번의 값..

                if (pb_drwFlg)
                {
                    _g.DrawLine(p_pen, tx, ty, fx, fy);
                }

                // 실외기 다음에 오는 정션 부분..
                ty = fy;
                tx = gi_BiasX + gi_Pwidth * pi_RbMaxDan + 5;

                if (pb_drwFlg)
                {
                    _g.DrawLine(p_pen, fx, fy, tx, ty);
                }


                // A negative RBinfo marks a sub unit. Its index is replaced by the first indoor
                // unit Get_FstIndoor finds for the group head in the same column, and the join and
                // main checks below use that index.
                result = pi_idx;
                // 실외기타입이 서브..
                if (g_RbUnit[result].RBinfo < 0)
                {
                    int v_IdxDan = g_IndrUnit[result].DanGrNo[g_RbUnit[result].CurrentDan];

                    result = Get_FstIndoor(v_IdxDan, g_RbUnit[result].CurrentDan).index;
                }


                // 첫번째 노드에 MCONNECT가 존빈재하는 경우...
                if (g_RbUnit[result].RB_Mconnect > 0 && g_RbUnit[result].RB_Mconnect != g_RbUnit[result].index + 1)
                {
                    // The join is drawn only when pb_drwFlg is set; either way it is reported
                    // through pb_mltJin and pi_Rb4Idx.
                    if (pb_drwFlg)
                    {
                        Hr_JoinRbMultiLine_VerType(p_pen, result, pi_RbMaxDan);
                    }

                    pi_Rb4Idx = result;
                    pb_mltJin = true;
                }
                else if (g_IndrUnit[result].DanGrNo[danId] == result + 1 && danId < pi_RbMaxDan && g_RbUnit[pi_idx].RBinfo == 2)
                {      // DN+1 의 첫번째 실내기인 경우..
                    // Unlike the other method, this branch also requires RBinfo 2 on the original
                    // unit, and it tests the resolved index.
                    fy = pi_posY;
                    fx = gi_BiasX + gi_Pwidth * pi_RbMaxDan;
                    ty = fy;
                    tx = gi_BiasX + gi_Pwidth * danId;

                    if (pb_drwFlg)
                    {
                        _g.DrawLine(p_pen, fx, fy, tx, ty);
                    }
                }

                // 메인 붙이기...
                if (g_RbUnit[result].RBinfo == 2)
                {
                    // For RBinfo 2, the result becomes serch_FstIndxOfRb's index for the resolved
                    // unit, and that index is what the caller receives.
                    result = serch_FstIndxOfRb(result);
                }
            }

            return result;
        }

        #endregion
    }
}

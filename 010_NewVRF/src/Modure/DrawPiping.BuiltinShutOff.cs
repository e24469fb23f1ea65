/*
 * Draws the shut-off valve symbol built into the outdoor unit and decides whether it should appear
 * at all. draw_ShutOff_BuildinOU asks SovUsageState for a usage state, which combines the valve
 * sources found by sovImplementation with the gas-sensor sources found by gasSensorImplementation.
 * It then places a bow-tie mark at the outdoor unit's right edge and fills it through drawPath. In
 * model mode it also adds a text label through disp_ModelShutOff_BuildinOU. Drawing goes to the
 * shared _g surface and is mirrored to DXF output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace NewVRF.Modure
{
    using ClsSTC_GLB;
    using CustomTool;

    public partial class DrawPiping
    {
        public class SafetyHeight
        {
            public bool Exist = false;
            public double Room_H = -1;
            public double Indr_H = -1;
            public double Shutoff_H = -1;
            public double Area = -1;
        }

        /// <summary>
        /// SOvImplementation : enm_S R32옵션확인
        /// </summary>
        /// <param name="pb_red"> true 이면 빨간색/주황색(option) </param>
        public void draw_ShutOff_BuildinOU(bool pb_red = false)
        {
            switch (g_DrawMode)
            {
                case (int)draw_Mode.PIPING:
                case (int)draw_Mode.WIRING:
                    return;             // Draw가 아님.
            }

            var sovState = SovUsageState(enm_SovImplementation.BuiltInOutdoorUnit);
            if (sovState == enm_SovUsageState.None)
                return;

            // The shut-off reference check runs only in piping-length mode with the valve Enabled;
            // it receives a copy of the indoor-unit list, and every other case counts as no error.
            bool pb_err = (gb_PlngthMode && sovState == enm_SovUsageState.Enabled) ? checkShutOffRef("-1", new List<IndoorPipeUnit>(g_IndrUnit)) : false;

            var by = gi_BiasY;
            // Position 0 moves the unit up by gi_PosBias and position 2 moves it down; any other
            // value keeps gi_BiasY. For example, gi_BiasY 100 with gi_PosBias 30 and position 0
            // gives 70.
            switch (Utils.GetInt(Utils._dtRowOutdoor, "Position", 0))
            {
                case 0:    by -= gi_PosBias; break;    //1층
                case 2:    by += gi_PosBias; break;    //3층
            }
            var p = new Point(gi_OutDrBiasX + gi_OutdrWidth, by);
            var x = p.X + 1;
            // The mark is centred vertically on by: with by 70 and gi_SOh 10, its corners run from
            // y 65 to 75.
            var _y = p.Y - gi_SOh / 2;
            var p1 = new Point(x, _y);
            var p2 = new Point(x, _y + gi_SOh);
            var p3 = new Point(x + gi_SOw, _y);
            var p4 = new Point(x + gi_SOw, _y + gi_SOh);

            var enableMark = false;
            // Unavailable shows the mark only on screen and not in DXF output, while Disabled
            // shows nothing; None has already returned above.
            switch (sovState)
            {
                case enm_SovUsageState.Unavailable:
                    enableMark = !gb_DXFMode; 
                    break;              // user가 보기에 차단밸브 설명이 없어야 함
                case enm_SovUsageState.Enabled:
                    enableMark = true;
                    break;
            }

            if (enableMark)
            {
                GraphicsPath gp = new GraphicsPath();
                // Taken in this order the corners cross, so the polygon traces two triangles
                // meeting at the centre, which is the valve's bow-tie shape.
                Point[] points = { p1, p2, p3, p4 };
                gp.AddPolygon(points);
                drawPath(gp, sovState, pb_err, pb_red);
                DXF_SO(points, 0, 0, 7);
            }

            if (g_DrawMode == (int)draw_Mode.MODEL)
            {
                disp_ModelShutOff_BuildinOU(p, sovState);
            }
        }

        private enm_SovImplementation sovImplementation()
        {
            var ret = enm_SovImplementation.None;

            //1. 차단밸브 - 옵션
            if (gdt_R32Option != null)
            {
                // Shut-off valve option rows with a non-zero INDR_Index count as indoor-unit
                // options, and rows with index 0 count as outdoor-unit options; each source adds
                // its own flag with |=.
                var IVs = gdt_R32Option.Select($"R32Safe = {Utils.StringAdd(enm_R32Safe.ShutValve.ToString())} and INDR_Index <> {(0).ToString()}");
                if (IVs.Count() > 0)
                    ret |= enm_SovImplementation.OptionIndoorUnit;

                var OVs = gdt_R32Option.Select($"R32Safe = {Utils.StringAdd(enm_R32Safe.ShutValve.ToString())} and INDR_Index = {(0).ToString()}");
                if (OVs.Count() > 0)
                    ret |= enm_SovImplementation.OptionOutdoorUnit;
            }

            //2. 차단밸브 - RB
            if (g_RbUnit != null)
            {
                int[] invalidRB = { -1, 1 };
                // A branch unit adds the flag only when the valve kind is 1 and at least one unit
                // has an RBinfo other than -1 or 1.
                if (gi_Shut_Off_Valve_Kind == 1 && g_RbUnit.Any(rb => !invalidRB.Contains(rb.RBinfo)))
                    ret |= enm_SovImplementation.BuiltInRbUnit;
            }

            //3. 차단밸브 - 내장
            var dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(Utils.GetInt(gdtRow_Outdoor, "Outdr_Model", 0));
            // A null spec table makes the null-conditional comparison false, so no flag is added.
            if (dt?.Rows.Count > 0
                && Utils.GetInt(dt.Rows[0], "Has_Shut_Off_Valve", 0) == 1)
                ret |= enm_SovImplementation.BuiltInOutdoorUnit;

            return ret;
        }

        private enm_GasSensorImplementation gasSensorImplementation() {
            var ret = enm_GasSensorImplementation.None;

            //1. 가스누설센서 - 옵션
            if (gdt_R32Option != null) {
                var IVs = gdt_R32Option.Select($"R32Safe = {Utils.StringAdd(enm_R32Safe.LeakSensor.ToString())}");
                if (IVs.Count() > 0)
                    ret |= enm_GasSensorImplementation.OptionIndoorUnit;
            }

            //2. 가스누설센서 - 내장
            if (g_IndrUnit != null) {
                // Units with FutureFlag 1 are skipped, and each remaining model is sent once, as
                // an integer string, to the gas-sensor count query.
                var models = g_IndrUnit.Where(iu => iu.FutureFlag != 1).GroupBy(iu => iu.INDR_Model).Select(g => STC_GLB.Cnvrt_int(0, g.Key.ToString()).ToString()).ToList();
                if (STC_GLB.mgo_Dba.GetIndoorWithGasSensorCount(models) > 0)
                    ret |= enm_GasSensorImplementation.BuiltInIndoorUnit;
            }            

            return ret;
        }

        // 등급1 실내기(차단밸브 내장), 차단밸브
        // 등급2 차단밸브 (차단밸브 내장), 가스누설센서
        public enm_SovUsageState SovUsageState(enm_SovImplementation p_sovImp) {
            return sovUsageState(enm_SovImplementation.BuiltInOutdoorUnit, sovImplementation(), gasSensorImplementation());
        }

        /// <summary>
        /// The valve is None when the system lacks it. For the built-in outdoor valve, any other
        /// valve source makes it Disabled; for example, BuiltInOutdoorUnit plus OptionIndoorUnit
        /// gives Disabled. With no gas sensor it is Unavailable, and otherwise Enabled.
        /// </summary>
        private enm_SovUsageState sovUsageState(enm_SovImplementation p_sovImp, enm_SovImplementation p_sysSovImp, enm_GasSensorImplementation p_sysGSImp) {

            if (!p_sysSovImp.HasFlag(p_sovImp))
                return enm_SovUsageState.None;
            if (p_sovImp == enm_SovImplementation.BuiltInOutdoorUnit) {
                if ((p_sysSovImp & ~p_sovImp) != 0)
                    return enm_SovUsageState.Disabled;

                if (p_sysGSImp == enm_GasSensorImplementation.None)
                    return enm_SovUsageState.Unavailable;

                return enm_SovUsageState.Enabled;
            }

            return enm_SovUsageState.Enabled;
        }

        private void disp_ModelShutOff_BuildinOU(Point _p, enm_SovUsageState p_state, bool pb_err = false)
        {
            var smallText = $"({STC_GLB.mgo_Dba.Get_Language(3613)})"; // 안전디바이스 추가 필요
            var sz = _g.MeasureString(smallText, g_fntX);
            _p.X -= 2;      // 조금 왼쪽
            // The label starts 2 pixels below the bottom of the valve mark.
            _p.Y += (gi_SOh / 2) + 2; // 조금 아래
            var rcF = new RectangleF(_p, sz);

            var brush = pb_err ? g_RedBrush : g_BlackBrush;
            // A white box is painted first so the label stays readable over any lines beneath it.
            _g.FillRectangle(g_WhiteBrush, rcF);
            _g.DrawString(smallText, g_fntX, brush, _p.X, _p.Y);
            // The DXF colour follows the brush choice: 1 in the error case, 7 otherwise.
            DXF_MLTEXT(smallText, g_fntX, brush, _p.X + 4, _p.Y, pb_err ? 1 : 7);
        }

        private void drawPath(GraphicsPath p_gp, bool pb_err, bool pb_red)
        {
            drawPath(p_gp, enm_SovUsageState.Enabled, pb_err, pb_red);
        }

        private void drawPath(GraphicsPath p_gp, enm_SovUsageState p_state, bool pb_err = false, bool pb_red = false)
        {
            Pen pen;
            Brush brush;

            // Without an error, Unavailable draws a gray outline on white and other states draw
            // black on gray; errors use orange when pb_red is set and red otherwise.
            if (pb_err == false)
            {
                if (p_state == enm_SovUsageState.Unavailable)
                {
                    pen = new Pen(Color.Gray, 2);
                    brush = g_WhiteBrush;
                }
                else
                {
                    pen = new Pen(Color.Black, 2);
                    brush = g_GrayBrush;
                }
            }
            else
            {
                pen = new Pen(pb_red ? Color.Orange : Color.Red, 2);
                brush = pb_red ? g_OrangeBrush : g_RedBrush;
            }
            // The fill comes before the outline so the outline stays visible on top.
            _g.FillPath(brush, p_gp);
            _g.DrawPath(pen, p_gp);
        }
    }
}

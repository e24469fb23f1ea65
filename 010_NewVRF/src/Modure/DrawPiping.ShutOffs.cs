using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    /// <summary>
    /// More of DrawPiping: members its callers use that no program of the suite held, written
    /// from those callers - mostly the refrigerant shut-off valves. A valve is a ShutValve row of
    /// gdt_R32Option (INDR_Index 0 is the outdoor unit's valve; ro/co its row and column on the
    /// drawing); gdt_ShutOff lists the indoor units each valve (ID) closes, and the valve's own
    /// row (INDR_Index = ID) holds its pipe length.
    /// </summary>
    public partial class DrawPiping
    {
        /// <summary>
        /// Makes the valve table when none was loaded yet.
        /// </summary>
        private void cons_ShutOff()
        {
            if (gdt_ShutOff == null)
            {
                gdt_ShutOff = new DataTable("D_ShutOff");
                gdt_ShutOff.Columns.Add("Outdr_Index", typeof(int));
                gdt_ShutOff.Columns.Add("ID", typeof(int));
                gdt_ShutOff.Columns.Add("INDR_Index", typeof(int));
                gdt_ShutOff.Columns.Add("Plength", typeof(string));
            }
            gb_Donecons = true;
        }

        /// <summary>
        /// The ShutValve row of valve ps_ID (its indoor index, 0 for the outdoor unit), or null.
        /// </summary>
        private DataRow SOInfo(string ps_ID)
        {
            if (gdt_R32Option == null)
            {
                return null;
            }
            DataRow[] drs = gdt_R32Option.Select(string.Format("R32Safe = {0} and INDR_Index = {1}",
                                                 Utils.StringAdd(enm_R32Safe.ShutValve.ToString()), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ID)));
            return drs.Length == 0 ? null : drs[0];
        }

        /// <summary>
        /// The option model of valve ps_ID ("" when there is none).
        /// </summary>
        private string SOModel(string ps_ID)
        {
            DataRow dr = SOInfo(ps_ID);
            return dr == null ? "" : dr["OptnModel"].ToString();
        }

        /// <summary>
        /// The pipe length stored for valve ps_ID (0 when none is stored).
        /// </summary>
        private double ShutOffLen(string ps_ID)
        {
            if (gdt_ShutOff == null)
            {
                return 0d;
            }
            int li_ID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_ID);
            DataRow[] drs = gdt_ShutOff.Select(string.Format("ID = {0} and INDR_Index = {0}", li_ID));
            return drs.Length == 0 ? 0d : ClsSTC_GLB.STC_GLB.Cnvrt_Double(drs[0]["Plength"].ToString());
        }

        /// <summary>
        /// Whether row pi_ro (CnectOrder) at column pi_co (Dan) lies on a vertical run: the unit
        /// joins there a branch that an earlier row starts (DanInfo is not its own CnectOrder).
        /// </summary>
        public bool IsVer(int pi_ro, int pi_co)
        {
            if (g_dtViwConnect == null)
            {
                return false;
            }
            return g_dtViwConnect.ToTable().Select(string.Format("CnectOrder = {0} and Dan = {1} and DanInfo <> CnectOrder", pi_ro, pi_co)).Length != 0;
        }

        /// <summary>
        /// Where the valve of indoor unit ps_idx sits when none is stored: the unit's own row
        /// (1-based) at its current column. False when there is no such unit.
        /// </summary>
        public bool GetShutOffD(string ps_idx, out int pi_rw, out int pi_cl)
        {
            pi_rw = 0;
            pi_cl = 0;
            if (g_IndrUnit == null)
            {
                return false;
            }
            foreach (IndoorPipeUnit indr in g_IndrUnit)
            {
                if (indr.INDR_Index == ps_idx)
                {
                    pi_rw = indr.index + 1;
                    pi_cl = indr.CurrentDan;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the valve for the units of _li (the one among them that has the valve option):
        /// they are registered as closed by it, and it is checked for capacity, leak amount and
        /// number of valves; the valve row's err is set from the result. With pb_Place a valve
        /// without a stored position gets its default one. False when the list has no valve or
        /// a check fails.
        /// </summary>
        public bool Engine_ShutOff(List<IndoorPipeUnit> _li, bool pb_Place)
        {
            if (_li == null || _li.Count == 0 || gdt_R32Option == null)
            {
                return false;
            }
            cons_ShutOff();

            int li_ID = ShutOffID(_li);
            if (li_ID == 0)
            {
                return false;
            }
            string ls_ID = li_ID.ToString();

            Update_ShutOff(_li);

            bool lb_Ok = check_ShutOffCapa(ls_ID) && !checkShutOffRef(ls_ID, _li) && !checkShutOffExp(ls_ID, _li);

            DataRow dr = SOInfo(ls_ID);
            if (dr != null)
            {
                dr["err"] = lb_Ok ? 0 : 1;
                if (pb_Place && (dr["ro"].ToString() == string.Empty || dr["co"].ToString() == string.Empty))
                {
                    int li_rw, li_cl;
                    if (GetShutOffD(ls_ID, out li_rw, out li_cl))
                    {
                        dr["ro"] = li_rw;
                        dr["co"] = li_cl;
                    }
                }
            }
            return lb_Ok;
        }

        /// <summary>
        /// Draws every shut-off valve of this outdoor unit with its model and, in pipe-length
        /// mode, its length (whose label positions are kept in gl_shutLR for clicks).
        /// </summary>
        public void drawShutOffs()
        {
            gl_shutLR.Clear();
            if (gdt_R32Option == null || _g == null)
            {
                return;
            }
            DataRow[] drs = gdt_R32Option.Select(string.Format("R32Safe = {0}", Utils.StringAdd(enm_R32Safe.ShutValve.ToString())));
            foreach (DataRow dr in drs)
            {
                int li_ID = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Index"].ToString());
                bool lb_err = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["err"].ToString()) > 0;
                string ls_model = dr["OptnModel"].ToString();
                string ls_len = gb_PlngthMode ? ShutOffLen(li_ID.ToString()).ToString() : string.Empty;

                if (li_ID == (int)enm_ShutOff.ShutOffO)
                {
                    draw_ShutOffO(gi_Position, ls_model, ls_len, lb_err);
                    continue;
                }

                int li_rw = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["ro"].ToString());
                int li_cl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["co"].ToString());
                if (li_rw == 0 && li_cl == 0)
                {
                    if (!GetShutOffD(li_ID.ToString(), out li_rw, out li_cl))
                    {
                        continue;
                    }
                }

                if (IsVer(li_rw, li_cl))
                {
                    draw_ShutOffV(li_ID, li_cl, li_rw, ls_model, ls_len, lb_err);
                }
                else
                {
                    draw_ShutOffH(li_ID, li_cl, li_rw, ls_model, ls_len, lb_err);
                }
            }
        }

        /// <summary>
        /// The valve model above a horizontal valve.
        /// </summary>
        private void disp_ModelShutOffH(Point _ic, string ps_model, bool pb_err)
        {
            if (ps_model == string.Empty)
            {
                return;
            }
            SizeF sf = _g.MeasureString(ps_model, g_fntPP);
            int li_x = _ic.X - (int)(sf.Width / 2);
            int li_y = _ic.Y - gi_SOh / 2 - (int)sf.Height - 1;
            _g.DrawString(ps_model, g_fntPP, pb_err ? g_RedBrush : g_Brush, li_x, li_y);
            DXF_MLTEXT(ps_model, g_fntPP, pb_err ? g_RedBrush : g_Brush, li_x, li_y);
        }

        /// <summary>
        /// The valve model beside a vertical valve.
        /// </summary>
        private void disp_ModelShutOffV(Point _ic, string ps_model, bool pb_err)
        {
            if (ps_model == string.Empty)
            {
                return;
            }
            SizeF sf = _g.MeasureString(ps_model, g_fntPP);
            int li_x = _ic.X + gi_SOh / 2 + 2;
            int li_y = _ic.Y - (int)(sf.Height / 2);
            _g.DrawString(ps_model, g_fntPP, pb_err ? g_RedBrush : g_Brush, li_x, li_y);
            DXF_MLTEXT(ps_model, g_fntPP, pb_err ? g_RedBrush : g_Brush, li_x, li_y);
        }

        /// <summary>
        /// The length of valve pi_id in the box at the end of a leader under a horizontal valve.
        /// </summary>
        private void disp_LenShutOffH(int pi_id, Point _ic, string ps_len, bool pb_err)
        {
            RectangleF rf = draw_LeadShutOffH(_ic);
            disp_LenShutOff(pi_id, rf, ps_len, pb_err);
        }

        /// <summary>
        /// The length of valve pi_id in the box at the end of a leader beside a vertical valve.
        /// </summary>
        private void disp_LenShutOffV(int pi_id, Point _ic, string ps_len, bool pb_err)
        {
            RectangleF rf = draw_LeadShutOffV(_ic);
            disp_LenShutOff(pi_id, rf, ps_len, pb_err);
        }

        private void disp_LenShutOff(int pi_id, RectangleF p_rf, string ps_len, bool pb_err)
        {
            _g.DrawString(ps_len, g_fntX, pb_err ? g_RedBrush : g_Brush, p_rf, g_strF);
            DXF_MLTEXT(ps_len, g_fntX, pb_err ? g_RedBrush : g_Brush, (int)p_rf.X, p_rf.Y);

            ShutOffLenR lr = new ShutOffLenR();
            lr.id = pi_id;
            lr.rct = Rectangle.Round(p_rf);
            gl_shutLR.Add(lr);
        }

        /// <summary>
        /// Writes a newly entered length into a length box already on the drawing.
        /// </summary>
        public void disp_LenShutOff(Rectangle p_rct, string ps_len)
        {
            _g.FillRectangle(g_WhiteBrush, p_rct);
            _g.DrawString(ps_len, g_fntX, g_Brush, p_rct, g_strF);
        }

        /// <summary>
        /// The valve length box under the point p (a click on the drawing), or null.
        /// </summary>
        public ShutOffLenR? deterShutOffLen(Point p)
        {
            foreach (ShutOffLenR lr in gl_shutLR)
            {
                if (lr.rct.Contains(p))
                {
                    return lr;
                }
            }
            return null;
        }

        /// <summary>
        /// The legend's valve symbol on the legend pipe line at p, when the outdoor unit's
        /// built-in valve is in use.
        /// </summary>
        private void SOExplain(Point p, bool pb_SOVBuild)
        {
            if (!pb_SOVBuild)
            {
                return;
            }
            int _PtX = p.X - gi_SOw / 2;
            int _PtY = p.Y - gi_SOh / 2;
            Point[] pts = { new Point(_PtX, _PtY), new Point(_PtX, _PtY + gi_SOh), new Point(_PtX + gi_SOw, _PtY), new Point(_PtX + gi_SOw, _PtY + gi_SOh) };
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(pts);
            drawPath(path, false, false);
            DXF_SO(pts, 0f, 0f, 7);
        }

        /// <summary>
        /// SN piping of an inverter chiller kit with PP pipe (no insulation): the kit is piped
        /// straight from the outdoor unit like every SN unit, so it is drawn by Draw_Piping_SN.
        /// </summary>
        public int Draw_Piping_SN_InverterChiller_PP()
        {
            return Draw_Piping_SN();
        }

        /// <summary>
        /// The SN outdoor unit. NewVRF's callers also pass the first indoor unit's type; the
        /// outdoor unit is drawn the same for every type.
        /// </summary>
        public void draw_Outdoor_SN(int pi_INDR_Type)
        {
            draw_Outdoor_SN();
        }
    }
}

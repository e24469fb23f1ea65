/*
 * Draws the wiring part of an air-conditioning system diagram twice at once: each shape goes to
 * the GDI+ surface `_g` and to a matching DXF_* call that gets a small int[4] parameter array. The
 * code lays out outdoor-unit power lines with breaker, MCA and cable labels, and draws Rb units,
 * storing their model, cable, breaker and PS values. It also wires indoor units under a branch box
 * to remote controllers and options, and chains indoor units of one network or remote-controller
 * group to each other and to the network converter. All methods share the partial class's fields
 * (g_IndrUnit, g_RbUnit, g_NWUnit, g_RCUnit, pens, gi_WrngErr) and the project row
 * Utils._dtProject.Rows[0], whose dsp_Breaker, dsp_MCA and dsp_Cable flags decide which labels
 * appear. Rule violations are not thrown but recorded as negative codes in gi_WrngErr, which
 * persists across calls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
#pragma warning disable CS0169,CS8632,CS0168
namespace NewVRF.Modure
{
    public partial class DrawWiring
    {
        /// <summary>
        /// Draws one power-line band per combined outdoor component of gs_OutDR_Model, each band 60
        /// pixels (pi_Ywdth) below the last. It starts under the outdoor-unit block. For each band
        /// it draws a breaker/MCA label right-aligned to pi_PosX0, the cable size at x=20, a dashed
        /// line, an optional OFF mark, and the phase and PS texts. It returns the Y coordinate
        /// below this area, so the caller can place the next section there.
        /// </summary>
        private int draw_Outdr_PowerLine_Hr()
        {
            // Scratch parameter arrays for the DXF calls: slot 2 carries the component index, and
            // slots 0 and 1 are set right before each text or line call.
            int[] ti_paramtx = new int[4];
            int[] ti_paramline = new int[4];

            int pi_Ywdth = 60;
            int pi_PosX0 = gi_OutDrBiasX;
            int pi_PosY0 = 0;
   
            DataTable ldt_outDrCmbName = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(gs_OutDR_Model);
            int pi_ConpoMax = ldt_outDrCmbName.Rows.Count;
            // Example: with gi_OutDrBiasY=100, gi_OutrBitwn=50 and two components, the first band
            // starts at 100+100+75=275 and the second at 275+60=335.
            pi_PosY0 = gi_OutDrBiasY + gi_OutrBitwn * pi_ConpoMax + 75;

            DataView ldvoutDrCmbName = new DataView(ldt_outDrCmbName);
            // Sorting by Conpo_No fixes the order in which the MCA values are read. MFA,
            // Cable_Size and PS are read from gLst_WrngOutrs at the same position conpo_idx, so
            // that list must follow the same order and hold at least pi_ConpoMax entries.
            ldvoutDrCmbName.Sort = "Conpo_No";
            for (int conpo_idx = 0; conpo_idx < pi_ConpoMax; conpo_idx++)
            {

                ti_paramline[2] = conpo_idx;
                ti_paramtx[2] = conpo_idx;

                int pi_Posy = pi_PosY0 + conpo_idx * pi_Ywdth;

                // The label starts as the component's MCA plus the amp suffix. `s` is measured
                // from this text and is kept as the row height when the final label ends up empty.
                string ls_txt = ldvoutDrCmbName[conpo_idx]["MCA"].ToString() + eum_Amp.A.ToString();

                SizeF s = _g.MeasureString(ls_txt, g_fntX);

                // Label choice: both flags 0 gives "MFA A/MCA A"; dsp_Breaker 0 with dsp_MCA set
                // gives "MFA A" only; dsp_Breaker set with dsp_MCA 0 keeps the MCA-only text; both
                // set gives an empty label.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                        ls_txt = gLst_WrngOutrs[conpo_idx]["MFA"].ToString() + eum_Amp.A.ToString() + "/" + ls_txt;
         
                    else
                        ls_txt = gLst_WrngOutrs[conpo_idx]["MFA"].ToString() + eum_Amp.A.ToString();
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) != 0)
                    ls_txt = "";


                SizeF s1 = _g.MeasureString(ls_txt, g_fntX);

                // The text is right-aligned so it ends 5 pixels left of pi_PosX0, the point where
                // the dashed line ends.
                int px = pi_PosX0 - (int)s1.Width - 5;
                int py = pi_Posy + 8;
                _g.DrawString(ls_txt, g_fntX, g_Brush, px, py);
                ti_paramtx[0] = 40; ti_paramtx[1] = 1; 
                DXF_MLTEXT(ls_txt, g_fntX, g_Brush, px, py, ti_paramtx);

                // Re-measures only a non-empty label. An empty label keeps the MCA height, so the
                // line and the texts below keep the same spacing.
                if (ls_txt != "")
                    s = _g.MeasureString(ls_txt, g_fntX);

                int hgt = (int)s.Height;

                string wire_Size = "";
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    wire_Size = gLst_WrngOutrs[conpo_idx]["Cable_Size"].ToString();

                int wy = py + hgt;
                int wx = 20;
                // Cable sizes of 7 characters or more are split into two lines: the first 7
                // characters, then the rest one text height lower. For example, "2.0mm2x3" becomes
                // "2.0mm2x" and "3". Exactly 7 characters produces an empty second line.
                if (wire_Size.Length < 7)
                {
                    ls_txt = wire_Size;
                    _g.DrawString(ls_txt, g_fntX, g_Brush, wx, wy);
                    ti_paramtx[0] = 40; ti_paramtx[1] = 2; 
                    DXF_MLTEXT(ls_txt, g_fntX, g_Brush, wx, wy, ti_paramtx);
                }
                else
                {
                    ls_txt = wire_Size.Substring(0, 7);
                    _g.DrawString(ls_txt, g_fntX, g_Brush, wx, wy);
                    ti_paramtx[0] = 40; ti_paramtx[1] = 2; 
                    DXF_MLTEXT(ls_txt, g_fntX, g_Brush, wx, wy, ti_paramtx);
                    ls_txt = wire_Size.Substring(7);
                    wy += hgt;
                    _g.DrawString(ls_txt, g_fntX, g_Brush, wx, wy);
                    ti_paramtx[0] = 40; ti_paramtx[1] = 3; 
                    DXF_MLTEXT(ls_txt, g_fntX, g_Brush, wx, wy, ti_paramtx);
                }

                // The dashed power line runs from x=5 to 5 pixels past pi_PosX0, one pixel above
                // the bottom of the label text.
                px = 5;
                py = py + (int)s.Height - 1;
                _g.DrawLine(dashBluPen, px, py, pi_PosX0 + 5, py);
                ti_paramline[0] = 3;
                DXF_DashLine(px, py, pi_PosX0 + 5, py, ti_paramline); 

                // When the first flag returned by toStop_Outdoor for this component is true, the
                // OFF mark is drawn 12 pixels below the line.
                if (CM.toStop_Outdoor(Utils._dtRowOutdoor["Outdr_Model"].ToString(), Utils._dtRowOutdoor["stopNos"].ToString(), conpo_idx)[0])
                {
                    ti_paramtx[0] = 50; ti_paramtx[1] = 4; 
                    draw_XMark_OFF(px, py + 12, ti_paramtx);
                }
               
                // The phase text and then the PS text sit right of the line end, 18 pixels past
                // pi_PosX0. pi_Posy moves down one text height before each, so they stack below
                // the line.
                ls_txt = gs_L1L2L3N;
                pi_Posy += Convert.ToInt32(s.Height);
                _g.DrawString(ls_txt, g_fnt7, g_Brush, pi_PosX0 + 18, pi_Posy + Convert.ToInt32(s.Height) - 1);
                ti_paramtx[0] = 3; ti_paramtx[1] = 3;
                DXF_MLTEXT(ls_txt, g_fnt7, g_Brush, pi_PosX0 + 18, pi_Posy + Convert.ToInt32(s.Height) - 1, ti_paramtx);

                pi_Posy += Convert.ToInt32(s.Height);
                ls_txt = gLst_WrngOutrs[conpo_idx]["PS"].ToString() ;
                _g.DrawString(ls_txt, g_fnt7, g_Brush, pi_PosX0 + 18, pi_Posy + Convert.ToInt32(s.Height) - 1);
                DXF_MLTEXT(ls_txt, g_fnt7, g_Brush, pi_PosX0 + 18, pi_Posy + Convert.ToInt32(s.Height) - 1,ti_paramtx);

               }

            // The base Y is recomputed from scratch because pi_PosY0 is not changed in the loop.
            // The returned height adds 60 per gi_OutdrNos, not per component row, plus a 20-pixel
            // margin.
            pi_PosY0 = gi_OutDrBiasY + gi_OutrBitwn * pi_ConpoMax + 75;
            pi_PosY0 += pi_Ywdth * gi_OutdrNos + 20;
            return pi_PosY0;


        }
        
        /// <summary>
        /// Writes the localized text with id 1548 in red, 2 pixels right of the given point, to the
        /// screen and the DXF output. The caller's parameter array is passed through unchanged.
        /// </summary>
        private void draw_XMark_OFF(int pi_posX, int pi_posY, int[] pi_paramtx)
        {
            string ls_txt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1548);
            SizeF s = _g.MeasureString(ls_txt, g_fntX1);
            int px = pi_posX + 2;
            int py = pi_posY;
            _g.DrawString(ls_txt, g_fntX1, g_RedBrush, px, py);
            DXF_MLTEXT(ls_txt, g_fntX, g_RedBrush, px, py, pi_paramtx);
        }
        
        /// <summary>
        /// For every indoor slot whose Rb entry has RBinfo 0 or 2 to 4, this draws the Rb unit. It
        /// then looks up its power wiring row and copies Cable_Size, MFA and PS into g_RbUnit.
        /// g_RbUnit is indexed by the same counter as g_IndrUnit, so it must be at least as long.
        /// Other RBinfo values leave the entry untouched.
        /// </summary>
        public void draw_Wiring_Rb()
        {
            for (int ti = 0; ti < g_IndrUnit.Length; ti++)
            {
                if (g_RbUnit[ti].RBinfo == 0 || (g_RbUnit[ti].RBinfo >= 2 && g_RbUnit[ti].RBinfo <= 4))
                {
                    _PipeDia MyDia = new _PipeDia();
                    bool lb_Enable = true;
                    // draw_RbUnit sets RbModel from the database row. A disabled unit (no real
                    // indoor on it) then has its model text cleared and RbModel forced to -1
                    // before the lookup below.
                    MyDia.SP_Model = draw_RbUnit(g_RbUnit[ti].RBinfo, g_RbUnit[ti].SupportedPortMerge, ti, out lb_Enable);
                    if (!lb_Enable) { MyDia.SP_Model = ""; g_RbUnit[ti].RbModel = -1; }
                    g_RbUnit[ti].PipeDiameter = MyDia;

                    // The port count sent to the lookup is "1" for a single Rb, or the multi-port
                    // count derived from RBinfo 2 to 4.
                    string portNos = "1";
                    if (g_RbUnit[ti].RBinfo >= 2 && g_RbUnit[ti].RBinfo <= 4)
                        portNos = (CM.Get_RbMulti_PortNos(g_RbUnit[ti].RBinfo)).ToString();

                    // The first argument 14 and the series select the wiring table. When no row
                    // matches, CableSize, Breaker and PS keep their previous values.
                    DataRow ldr = CFW.get_Wiring_Project_Power(14, Utils._Series, portNos, g_RbUnit[ti].RbModel.ToString());
                    if (ldr != null)
                    {
                        g_RbUnit[ti].CableSize = ldr["Cable_Size"].ToString();
                        g_RbUnit[ti].Breaker = ldr["MFA"].ToString();
                        g_RbUnit[ti].PS = ldr["PS"].ToString();
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the drawn height of an Rb box as a number of stacked slots, each gi_Rbheight
        /// tall with 5-pixel gaps: slots × (h+5) − 5. Indr6or8 without port merge always uses 3
        /// slots (h=40 gives 130). Indr8, Indr10, or merged Indr6or8 use the connected indoor
        /// count, kept as is below 4, set to 4 for 4 to 8, and set to 6 above 8. For example, h=40
        /// with 9 indoors gives 45×6−5=265. Any other RBinfo gives a single slot.
        /// </summary>
        private int get_RbHeight(int pi_idx, int pi_Rbinfo, bool pb_SupportedPortMerge)
        {
            int li_Rbheight = gi_Rbheight;
            if (pi_Rbinfo == (int)enm_SeriesRbInfo.Indr6or8 && !pb_SupportedPortMerge)
                li_Rbheight = (gi_Rbheight + 5) * 3 - 5;
            else if (pi_Rbinfo == (int)enm_SeriesRbInfo.Indr8 ||
                pi_Rbinfo == (int)enm_SeriesRbInfo.Indr10 ||
                pi_Rbinfo == (int)enm_SeriesRbInfo.Indr6or8 && pb_SupportedPortMerge)
            {
                int li_Cnct_IndrNos = Get_Rb_Cnct_IndrNos(pi_idx);

                int li_idx = 4;
                if (li_Cnct_IndrNos < 4)
                    li_idx = li_Cnct_IndrNos;
                else if (li_Cnct_IndrNos > 8)
                    li_idx = 6;
                li_Rbheight = (gi_Rbheight + 5) * li_idx - 5;
            }

            return li_Rbheight;
        }
        
        /// <summary>
        /// Draws one Rb box left of the indoor column, at row pi_Index, with its model name and
        /// picture. It stores the model number in g_RbUnit[pi_Index].RbModel and returns the
        /// displayed model text, which is empty when no database row exists or no real indoor
        /// shares this Rb. pi_Enable is false exactly when no real indoor shares it. That unit is
        /// then drawn dashed, or not at all when Preference_Future is false.
        /// </summary>
        private string draw_RbUnit(int pi_Rbinfo, bool pb_SupportedPortMerge, int pi_Index, out bool pi_Enable)
        {
            int[] ti_paramtx = new int[4];
            int[] ti_paramline = new int[4];
            pi_Enable = true;

            string ls_txt = "";
            bool lb_Draw = true;
            int li_PortNos = 1;

            int RbWidth = gi_Rbwidth;
            int Rbheight = get_RbHeight(pi_Index, pi_Rbinfo, pb_SupportedPortMerge);

            // Only RBinfo values from Indr6or8 to Indr10 are multi-port units; all others query
            // the database with one port.
            if (pi_Rbinfo >= (int)enm_SeriesRbInfo.Indr6or8 && pi_Rbinfo <= (int)enm_SeriesRbInfo.Indr10)
                li_PortNos = CM.Get_RbMulti_PortNos(pi_Rbinfo);
            
            int px = gi_BiasX - RbWidth - 10;
            int py = gi_BiasY + gi_PHeight * pi_Index + 5;
            // The query uses the capacity gd_Rbcapa[pi_Index] and the outdoor unit's shut-off
            // valve flag. Only the first returned row is used.
            DataTable ldt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), li_PortNos, gd_Rbcapa[pi_Index],
                Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            
            if (ldt.Rows.Count > 0)
            {
                string ls_RbMdl = "";
                // The Brand preference picks the model column: 0 uses Rb_Model_F, 1 uses
                // Rb_Model_G, and anything else uses Rb_Model_X.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_F"].ToString();
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_G"].ToString();
                else
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_X"].ToString();
   
                if (!HasRealIndoor_SameRb(pi_Index))
                    ls_RbMdl = "";

                _g.DrawString(ls_RbMdl, g_fntX, g_Brush, px + 2, py + 2);
                DXF_MLTEXT(ls_RbMdl, g_fntX, g_Brush, px + 2, py + 2, ti_paramtx);
                ls_txt = ls_RbMdl;

                int sx = gi_RbImgHeight;
                // The picture is drawn at 4:3. The height is gi_RbImgHeight and the width is
                // height×100/75, so a height of 60 gives a width of 80.
                int sy = sx * 100 / 75;
                Size si = new Size(sy, sx);
                string ls_fnam = ldt.Rows[0]["Pict_FileName"].ToString();
                Image igdn = CM.get_IndoorBigPictureImage(ls_fnam);
                lb_Draw = true;
                // In report mode, a picture for an Rb without a real indoor is drawn only when
                // Preference_Future allows it.
                if (gb_ReportVRF && !HasRealIndoor_SameRb(pi_Index)) lb_Draw = CM.Preference_Future(gb_ReportVRF);
                if (lb_Draw && igdn != null)
                    _g.DrawImage(igdn, px + 2, py + 2, si.Width, si.Height);

                // RbModel must be set here, because draw_Wiring_Rb reads it right after this call
                // for its wiring lookup.
                g_RbUnit[pi_Index].RbModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Rb_model"].ToString());
            }
            lb_Draw = true;
            bool lb_FutrRb = false;
            // Bluepen[0] is a shared pen. Its dash style is switched for future units and set back
            // to solid before returning, so later drawing is not dashed.
            Bluepen[0].DashStyle = DashStyle.Solid;
            if (!HasRealIndoor_SameRb(pi_Index))
            {
                pi_Enable = false;

                Bluepen[0].DashStyle = DashStyle.Dash;
                lb_FutrRb = true;

                if (!CM.Preference_Future(gb_ReportVRF))
                    lb_Draw = false;
            }
            if (lb_Draw)
            {
                ti_paramline[0] = 4; ti_paramline[2] = pi_Index;
                _g.DrawRectangle(Bluepen[0], px, py, RbWidth, Rbheight);

                // lb_FutrRb tells the DXF rectangle that the box is a future unit, matching the
                // dashed on-screen outline.
                DXF_Rectangle(px, py, RbWidth, Rbheight, lb_FutrRb, ti_paramline,
                   enm_R32Safe.None, "", "");
            }

            Bluepen[0].DashStyle = DashStyle.Solid;
            return ls_txt;
        }
        
        /// <summary>
        /// Wires up to three indoor slots of branch box pi_bri, starting at g_IndrUnit[pi_idx]. For
        /// each indoor it draws the power line with cable size, remote-controller 1 and 2 wires,
        /// option-unit wires, and adds the indoor's MCA to a total. It then draws the branch box's
        /// dashed power line with breaker/MCA and cable labels. Slots whose index is 0 are skipped
        /// without using an indoor index. The return value is the next unused indoor index, so
        /// consecutive branch boxes can be chained.
        /// </summary>
        public int draw_eachIndoorWire_FM(int pi_bri, int pi_idx, _IndrInfo[] p_IndrInfo, Size p_BrnchSize, Pen p_pen, int pi_BranchType,
            int pi_OptnposX0)
        {
            string ls_txt = "";
            int[] ti_paramtx = new int[4];
            int[] ti_paramline = new int[4];
            int[] ti_paramBr = new int[4];

            int indr_idx = pi_idx;
            int Wdth = p_BrnchSize.Width;
            int Hght = p_BrnchSize.Height;
            
            int AdjustVal = 12;
            int rc_Lenght = 20;
            Pen lx_pen;


            // posX0 is the right edge of the branch column. Branch rows are Hght+2 pixels apart.
            int posX0 = gi_BiasX + gi_BiasIndrX + Wdth;
            int posY0 = gi_BiasY + ((Hght + 2) * pi_bri);

            int rcBtween = RCBtween;
            int rcBias_y = RCBias_y;
            double pi_MCA = 0;
            int lineOffset0 = posX0 + 50;
            //  each indr Wire Loop
            for (int indr_num = 0; indr_num < 3; indr_num++)
            {
                if (p_IndrInfo[indr_num].index == 0) continue;
                // Indoor slots within a branch are gi_PHeight apart vertically.
                int cPosy = posY0 + AdjustVal + gi_PHeight * indr_num;

                // The power line sits 6 pixels above the bottom of the indoor box and runs 50
                // pixels right to lineOffset0. Its height comes from g_IndrUnit[pi_idx], the
                // branch's first indoor.
                int ly = cPosy + g_IndrUnit[pi_idx].Height - 6;
                _g.DrawLine(p_pen, posX0, ly, lineOffset0, ly);
                DXF_Wiring(posX0, ly, lineOffset0, ly, ti_paramline, "5");
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                    ls_txt = g_IndrUnit[indr_idx].CableSize;
                else
                    ls_txt = "";


                SizeF s = _g.MeasureString(ls_txt, g_fntX);
                int px = posX0 + 5;
                int py = ly - (int)s.Height - 2;
                _g.DrawString(ls_txt, g_fntX, g_Brush, px, py);
                DXF_MLTEXT(ls_txt, g_fntX, g_Brush, px, py, ti_paramtx);

                // Indoors attached to a network converter get no remote-controller wires here;
                // draw_NetworkConverter draws those instead.
                bool lb_NetWork = g_IndrUnit[indr_idx].NetW_Index > 0;
                int xWidth = lineOffset0 + g_IndrUnit[indr_idx].Width;

                // px1 is the x of the vertical drop to remote controller 1: indoor right edge + 50
                // + Calc_LowerRCLocation() + rc_Lenght (20).
                int px1 = xWidth + 50;

                px1 += Calc_LowerRCLocation();

                px1 += rc_Lenght;
                ly = cPosy + g_RCUnit[0, pi_idx].Height / 4;
                //============ remocon1 ==================

                if (g_IndrUnit[indr_idx].RcType[0] != 0)
                {
                    int nRC_lineNos = 0;
                    int nLCRC0_Nos = 0;
                    int nSubRC_Nos = 0;
                    int nNetRC_Nos = 0;

                    int nMainRC_Nos = 0;
                    int nOverlap = 0;

                    // The group counts decide the pen. More than one nLCRC0 unit, or exactly one
                    // together with non-sub lines, records -1495. More than one network RC records
                    // -1496. Either case draws the wire in red.
                    get_onlyRCGrRCNos(indr_idx, out nRC_lineNos, out nLCRC0_Nos, out nSubRC_Nos, out nNetRC_Nos, out nMainRC_Nos, out nOverlap);
                    if (nLCRC0_Nos > 1)
                    {
                        lx_pen = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (nLCRC0_Nos == 1 && nRC_lineNos - nSubRC_Nos > 0)
                    {
                        lx_pen = Redepen[1];
                        gi_WrngErr = -1495;
                    }
                    else if (nNetRC_Nos > 1)
                    {
                        lx_pen = Redepen[1];
                        gi_WrngErr = -1496;
                    }
                    else
                    {
                        lx_pen = p_pen;
                    }

                    // The RC1 wire is drawn only when the controller has lines: across to px1,
                    // then down to 5 pixels above the RC row (cPosy + rcBias_y).
                    if (!lb_NetWork && g_RCUnit[0, indr_idx].LineNos > 0)
                    {
                        _g.DrawLine(lx_pen, xWidth, ly, px1, ly);
                        DXF_Wiring(xWidth, ly, px1, ly, ti_paramline, "5");
                        int ly2 = cPosy + rcBias_y - 5;
                        _g.DrawLine(lx_pen, px1, ly, px1, ly2);
                        DXF_Wiring(px1, ly, px1, ly2, ti_paramline, "5");
                    }
                }
                else
                {
                    // A missing RC1 records -611 unless running without a remote controller is
                    // permitted.
                    if (!gb_NoRc_Permit) gi_WrngErr = -611;
                }

                //============ remocon2 ==================
                if (g_IndrUnit[indr_idx].RcType[1] != 0)
                {
                    // RC2 is drawn red whenever gi_WrngErr holds -1495 or -1496. Because the field
                    // is shared, a code left by an earlier indoor also turns this wire red.
                    lx_pen = p_pen;
                    if (gi_WrngErr == -1495 || gi_WrngErr == -1496)
                        lx_pen = Redepen[1];

                    if (!lb_NetWork)
                    {
                        // RC2's drop point sits one RC1 width plus rcBtween to the right of RC1's
                        // drop point.
                        px1 = px1 + g_RCUnit[0, indr_idx].Width + rcBtween;
                        if (g_RCUnit[1, indr_idx].LineNos > 0)
                        {
                            _g.DrawLine(lx_pen, xWidth, ly, px1, ly);
                            DXF_Wiring(xWidth, ly, px1, ly, ti_paramline, "5");
                            int ly5 = cPosy + rcBias_y - 5;
                            _g.DrawLine(lx_pen, px1, ly, px1, ly5);
                            DXF_Wiring(px1, ly, px1, ly5, ti_paramline, "5");
                        }
                    }
                }

                //============ Option ==================
                int optnNos = g_OptionUnits[indr_idx].Count;
                bool lb_OptnWireStartPointCalc = false;

                if (optnNos > 0)
                {
                    int OptnN0_6 = optnNos;
                    int li_Optnwire0Nos = 0;
                    int li_Nos;

                    lx_pen = p_pen;

                    for (int Optn_idx = 0; Optn_idx < OptnN0_6; Optn_idx++)
                    {
                        // Options with LineNo −1 are counted separately in li_Optnwire0Nos. Only
                        // the remaining optnNos options are wired along the shared RC line ly.
                        if (g_OptionUnits[indr_idx][Optn_idx].LineNo == -1)
                        {
                            lb_OptnWireStartPointCalc = true;
                            optnNos--; li_Optnwire0Nos++;
                        }
                    }
                    // The shared line ends 20 pixels into the last wired option. For example, with
                    // pi_OptnposX0=500, option width 60, gi_xRCBtween=10 and 3 options, it ends at
                    // 500+2×70+20=660.
                    li_Nos = pi_OptnposX0 + (g_RCUnit[1, indr_idx].Width + gi_xRCBtween) * (optnNos - 1) + rc_Lenght;

                    if (optnNos >= 1)
                    {

                        _g.DrawLine(p_pen, xWidth, ly, li_Nos, ly);
                        DXF_Wiring(xWidth, ly, li_Nos, ly, ti_paramline, "5");

                        // Drops are taken from the first optnNos list positions. Only entries with
                        // LineNo > 0 get a vertical line, from ly down to their Location.Y, at
                        // Location.X+20.
                        for (int i = 0; i < optnNos; i++)
                        {
                            if (g_OptionUnits[indr_idx][i].LineNo > 0)
                            {
                                int temp_y = g_OptionUnits[indr_idx][i].Location.Y;
                                int temp_x = g_OptionUnits[indr_idx][i].Location.X + rc_Lenght;
                                _g.DrawLine(p_pen, temp_x, ly, temp_x, temp_y);
                                DXF_Wiring(temp_x, ly, temp_x, temp_y, ti_paramline, "5");
                            }
                        }

                    }

                    if (lb_OptnWireStartPointCalc)
                    {
                        // Each LineNo −1 option gets its own horizontal line near the indoor's
                        // bottom. The first is at −1 and every later one at +4 relative to height
                        // − RC1 height/4. Each ends one option slot past the wired options, then
                        // drops to the bottom of the first option in the list.
                        for (int i = 0; i < li_Optnwire0Nos; i++)
                        {
                            if (i == 0)
                                ly = cPosy + g_IndrUnit[indr_idx].Height -g_RCUnit[0, pi_idx].Height / 4 - 1;
                            else
                                ly = cPosy + g_IndrUnit[indr_idx].Height - g_RCUnit[0, pi_idx].Height / 4 + 4;


                            li_Nos = pi_OptnposX0 + (g_RCUnit[1, indr_idx].Width + gi_xRCBtween) * (g_OptionUnits[indr_idx].Count - li_Optnwire0Nos) + rc_Lenght;
                            _g.DrawLine(p_pen, xWidth, ly, li_Nos, ly);
                            DXF_Wiring(xWidth, ly, li_Nos, ly, ti_paramline, "5");

                            int out_y = g_OptionUnits[indr_idx][0].Location.Y + g_OptionUnits[indr_idx][0].Height;

                            _g.DrawLine(p_pen, li_Nos, ly, li_Nos, out_y);
                            DXF_Wiring(li_Nos, ly, li_Nos, out_y, ti_paramline, "5");
                        }
                    }
                }



                // The indoor's MCA is taken from the database by model and added to the branch
                // total.
                if (p_IndrInfo[indr_num].index != 0)
                    pi_MCA = pi_MCA + ClsSTC_GLB.STC_GLB.mgo_Dba.get_MCA(p_IndrInfo[indr_num].INDR_Model);
                indr_idx++;
            }

            // branch Item
            int tempVal = Hght / 18;
            // The branch power line is a 70-pixel dashed line ending at the indoor column, at
            // 16/18 of the branch height. Integer division applies: Hght=90 gives tempVal 5 and
            // bly=posY0+80.
            posX0 = gi_BiasX + gi_BiasIndrX - 70;
            int bly = posY0 + tempVal * 16;
            _g.DrawLine(dashBluPen, posX0, bly, posX0 + 70, bly);
            DXF_DashLine(posX0, bly, posX0 + 70, bly, ti_paramBr);

            // The branch total includes the branch box's own MCA. The label follows the same
            // dsp_Breaker/dsp_MCA rules as the outdoor labels, except that an MCA-only label uses
            // this computed total.
            pi_MCA = pi_MCA + g_BranchBox[pi_bri].MCA;
            ls_txt = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Breaker"].ToString()) == 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                    ls_txt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString() + "/" + pi_MCA.ToString() + eum_Amp.A.ToString();
                else
                    ls_txt = g_BranchBox[pi_bri].Breaker + eum_Amp.A.ToString();
            }
            else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_MCA"].ToString()) == 0)
                ls_txt = pi_MCA.ToString() + eum_Amp.A.ToString();
            else
                ls_txt = "";

            SizeF sMCA = _g.MeasureString(ls_txt, g_fntX);
            int bpx = posX0;
            int bpy = bly - (int)sMCA.Height;
            _g.DrawString(ls_txt, g_fntX, g_Brush, bpx, bpy);
            DXF_MLTEXT(ls_txt, g_fntX, g_Brush, bpx, bpy, ti_paramtx);


            // Wire Size
            ls_txt = "";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["dsp_Cable"].ToString()) == 0)
                ls_txt = g_BranchBox[pi_bri].CableSize;
            bpy = bly + 2;
            _g.DrawString(ls_txt, g_fntX, g_Brush, bpx + 10, bpy);
            DXF_MLTEXT(ls_txt, g_fntX, g_Brush, bpx + 10, bpy, ti_paramtx);

            return indr_idx;
        }
       
        /// <summary>
        /// Records -611 if any indoor lacks remote controller 1 and that is not permitted. It never
        /// clears an earlier code.
        /// </summary>
        private void Check_Has_Remocon_FM()
        {
            for (int indr_i = 0; indr_i < g_IndrUnit.Length; indr_i++)
            {
                if (g_IndrUnit[indr_i].RcType[0] == 0 && !gb_NoRc_Permit) gi_WrngErr = -611;
            }
        }
        
        /// <summary>
        /// For each network row, this finds the first indoor with that NetW_Index and draws the
        /// whole network from it. That is the indoor-to-converter chain and the converter's RC
        /// lines (ML or standard variant by series), plus its power and transmission stubs. The
        /// break ensures each network is drawn once; a network with no indoor draws nothing. ni+1
        /// gives each network its own horizontal lane.
        /// </summary>
        public void draw_NetworkConverter()
        {
            Pen pen1 = Bluepen[1];
            for (int ni = 0; ni < gLst_Network.Count; ni++)
            {
                int netIndex = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gLst_Network[ni]["NetW_Index"].ToString());
                for (int ii = 0; ii < g_IndrUnit.Length; ii++)
                {
                    if (g_IndrUnit[ii].NetW_Index == netIndex)
                    {
                        if (Utils._Series == enm_Series.ML.ToString())
                        {
                            draw_eachNetworkWiring_ML(ii, netIndex, pen1, ni + 1);
                            draw_eachNWRCLine_ML(netIndex, pen1);
                        }
                        else
                        {
                            draw_eachNetworkWiring(ii, netIndex, pen1, ni + 1);
                            draw_eachNWRCLine(netIndex, pen1);
                        }
                        draw_NWPSLIne(netIndex, dashBluPen);
                        draw_NWTrasmissionLine(netIndex, Greenpen[1]);
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Chains the indoors of one network to the converter. From pi_Idx it follows
        /// getSameNetworkNextIndoorIndex until it returns a negative value. Each hop draws a
        /// bracket: a diagonal out to lane x lx2 dropping gi_LnBiasY, a vertical down, and a
        /// diagonal back ending at the next indoor's RC height. The last indoor gets the same
        /// bracket down to the converter's top.
        /// </summary>
        private void draw_eachNetworkWiring(int pi_Idx, int pi_NetW_Index, Pen p_pen, int pi_WrDan)
        {
            int[] ti_paramline = new int[4] { 10, 0, 0, 0 };
            int lx1 = g_IndrUnit[0].Location.X + g_IndrUnit[0].Width;
            int lx2 = 0;

            int ly1 = 0;
            int ly2 = 0;


            int indr_idx = pi_Idx;

            bool lb_Loop = true;
            while (lb_Loop)
            {
                // The lane x is lx1 + 4 + gi_LnBiasX × lane. For example, gi_LnBiasX=6 in lane 2
                // gives lx1+16, so parallel networks do not overlap.
                lx2 = lx1 + 4 + (gi_LnBiasX* pi_WrDan);
                lb_Loop = false;
                int tempVal = getSameNetworkNextIndoorIndex(indr_idx);
                if (tempVal >= 0)
                {

                    // DXF slot 2 holds the indoor the segment starts from, and slot 1 the indoor
                    // it belongs to. Converter segments use −(converter index+1) in slot 1, so
                    // they never collide with an indoor index ≥ 0.
                    ti_paramline[2] = indr_idx;
                    ly1 = g_IndrUnit[indr_idx].Location.Y + gi_RCBiasY;
                    ly2 = ly1 + gi_LnBiasY;
                    ti_paramline[1] = indr_idx;
                    _g.DrawLine(p_pen, lx1, ly1, lx2, ly2);
                    DXF_Wiring(lx1, ly1, lx2, ly2, ti_paramline, "5");

                    ly1 = g_IndrUnit[tempVal].Location.Y + gi_RCBiasY - gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly2, lx2, ly1);
                    ti_paramline[1] = tempVal;
                    DXF_Wiring(lx2, ly2, lx2, ly1, ti_paramline, "5");

                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly1, lx1, ly2);
                    ti_paramline[1] = tempVal;
                    DXF_Wiring(lx2, ly1, lx1, ly2, ti_paramline, "5");

                    indr_idx = tempVal;
                    lb_Loop = true;

                } else
                {
                    ti_paramline[2] = indr_idx;
                    // ly1 and ly2 are both 0 only when no hop happened; the single indoor then
                    // starts from its own RC height. Otherwise the last bracket's end point ly2
                    // continues the chain.
                    if (ly1 == 0 && ly2 == 0)
                    {
                        ly1 = g_IndrUnit[indr_idx].Location.Y + gi_RCBiasY;
                        ly2 = ly1 + gi_LnBiasY;
                    } else
                    {
                        ly1 = ly2;
                        ly2 = ly1 + gi_LnBiasY;
                    }
                    _g.DrawLine(p_pen, lx1, ly1, lx2, ly2);
                    ti_paramline[1] = indr_idx;
                    DXF_Wiring(lx1, ly1, lx2, ly2, ti_paramline, "5");

                    // serch_NetworkUnit returns position 0 when no converter matches, so the chain
                    // then ends at the first converter.
                    int tempIndex = serch_NetworkUnit(pi_NetW_Index);
                    ly1 = g_NWUnit[tempIndex].Location.Y;
                    _g.DrawLine(p_pen, lx2, ly2, lx2, ly1);
                    ti_paramline[1] = -(tempIndex + 1);
                    DXF_Wiring(lx2, ly2, lx2, ly1, ti_paramline, "5");

                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly1, lx1, ly2);
                    ti_paramline[1] = -(tempIndex + 1);
                    DXF_Wiring(lx2, ly1, lx1, ly2, ti_paramline, "5");
                }
            }

        }
       
        // Series = "ML"
        private void draw_eachNetworkWiring_ML(int pi_Idx, int pi_NetW_Index, Pen p_pen, int pi_WrDan)
        {
            int[] ti_paramline = new int[4] { 10, 0, 0, 0 };
            int posX0 = gi_BiasX;
            int posY0 = gi_BiasY;

            int Wdth = gi_IndrBoxWidth;
            int Hght = gi_PHeight;
            int Pwdth = gi_Pwidth;
            int rcposY0 = gi_RCBiasY;
            
            int lx1 = gi_SmlBiasX + posX0 + Pwdth + Wdth;
            int lx2 = 0;

            int ly1 = 0;
            int ly2 = 0;


            int indr_idx = pi_Idx;

            bool lb_Loop = true;
            while (lb_Loop)
            {
                lx2 = lx1 + 4 + (gi_LnBiasX * pi_WrDan);
                lb_Loop = false;
                int tempVal = getSameNetworkNextIndoorIndex(indr_idx);
                if (tempVal >= 0)
                {
                    ly1 = posY0 + Hght * indr_idx + rcposY0;
                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx1, ly1, lx2, ly2);
                    DXF_Wiring(lx1, ly1, lx2, ly2, ti_paramline, "5");

                    ly1 = posY0 + Hght * tempVal + rcposY0 - gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly2, lx2, ly1);
                    DXF_Wiring(lx2, ly2, lx2, ly1, ti_paramline, "5");

                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly1, lx1, ly2);
                    DXF_Wiring(lx2, ly1, lx1, ly2, ti_paramline, "5");

                    indr_idx = tempVal;
                    lb_Loop = true;
                }
                else
                {

                    if (ly1 == 0 && ly2 == 0)
                    {
                        ly1 = posY0 + Hght * indr_idx + rcposY0;
                        ly2 = ly1 + gi_LnBiasY;
                    }
                    else
                    {
                        ly1 = ly2;
                        ly2 = ly1 + gi_LnBiasY;
                    }
                    _g.DrawLine(p_pen, lx1, ly1, lx2, ly2);
                    DXF_Wiring(lx1, ly1, lx2, ly2, ti_paramline, "5");

                    int tempIndex = serch_NetworkUnit(pi_NetW_Index);
                    ly1 = g_NWUnit[tempIndex].Location.Y;
                    
                    _g.DrawLine(p_pen, lx2, ly2, lx2, ly1);
                    
                    DXF_Wiring(lx2, ly2, lx2, ly1, ti_paramline, "5");

                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly1, lx1, ly2);
                    DXF_Wiring(lx2, ly1, lx1, ly2, ti_paramline, "5");
                }
            }

        }
       
        /// <summary>
        /// Draws the converter's remote-controller wires, starting at its right edge, only when the
        /// converter has RC1. With three RC lines, a line runs at half an RC height above the
        /// converter's bottom to 20 pixels short of lx2, goes up one RC height, then continues to
        /// lx2. A second RC extends the bottom line to lx2. Otherwise a line runs at half an RC
        /// height below the top straight to lx2. A second RC adds a step down one RC height at
        /// lx2−20.
        /// </summary>
        private void draw_eachNWRCLine(int pi_NetW_Index, Pen p_pen)
        {
            int[] ti_paramline = new int[4] { 11, 0, 0, 0 };

            int tempIndex = serch_NetworkUnit(pi_NetW_Index);

            if (g_NWUnit[tempIndex].RcType[0] != 0)
            {
                // The x is the converter's position plus its own width.
                int lx1 = g_NWUnit[tempIndex].Location.X + g_NWUnit[tempIndex].Width;
                // The end x is 50 pixels right of the converter plus the same
                // Calc_LowerRCLocation() offset used for the indoor RC wires.
                int lx2 = lx1 + 50;
                lx2 = lx2 + Calc_LowerRCLocation();

                int ly1 = g_NWUnit[tempIndex].Location.Y;

                if (DA.Get_RC_LineNos(g_NWUnit[tempIndex].RcType[0].ToString(), g_NWUnit[tempIndex].RcType[1].ToString()) == 3)
                {

                    int opxy = ly1 + g_NWUnit[tempIndex].Height - g_NWRCUnit[0, tempIndex].Height / 2;

                    int lposx2 = lx2 - 20;


                    _g.DrawLine(p_pen, lx1, opxy, lposx2, opxy);
                    DXF_Wiring(lx1, opxy, lposx2, opxy, ti_paramline, "5");

                    int lposy1 = opxy - g_NWRCUnit[0, tempIndex].Height;

                    _g.DrawLine(p_pen, lposx2, opxy, lposx2, lposy1);
                    DXF_Wiring(lposx2, opxy, lposx2, lposy1, ti_paramline, "5");

                    _g.DrawLine(p_pen, lposx2, lposy1, lx2, lposy1);
                    DXF_Wiring(lposx2, lposy1, lx2, lposy1, ti_paramline, "5");

                    if (g_NWUnit[tempIndex].RcType[1] != 0)
                    {
                        _g.DrawLine(p_pen, lposx2, opxy, lx2, opxy);
                        DXF_Wiring(lposx2, opxy, lx2, opxy, ti_paramline, "5");

                    }
                } else
                {
                    int py = ly1;
                    int ox = lx1;

                    int my = py + g_NWRCUnit[0, tempIndex].Height / 2;
                    _g.DrawLine(p_pen, ox, my, lx2, my);
                    DXF_Wiring(ox, my, lx2, my, ti_paramline, "5");

                    if (g_NWUnit[tempIndex].RcType[1] != 0)
                    {
                        ox = lx2 - 20;
                        int my2 = my + g_NWRCUnit[0, tempIndex].Height;
                        _g.DrawLine(p_pen, ox, my, ox, my2);
                        DXF_Wiring(ox, my, ox, my2, ti_paramline, "5");
                        _g.DrawLine(p_pen, ox, my2, lx2, my2);
                        DXF_Wiring(ox, my2, lx2, my2, ti_paramline, "5");
                        my = my2;
                    }
                }
            }
        }
       
        /// <summary>
        /// Draws the same shapes and DXF parameters as draw_eachNWRCLine. draw_NetworkConverter
        /// calls this one for the ML series.
        /// </summary>
        private void draw_eachNWRCLine_ML(int pi_NetW_Index, Pen p_pen)
        {
            int[] ti_paramline = new int[4] { 11, 0, 0, 0 };

            int tempIndex = serch_NetworkUnit(pi_NetW_Index);

            if (g_NWUnit[tempIndex].RcType[0] != 0)
            {
                int lx1 = g_NWUnit[tempIndex].Location.X + g_NWUnit[tempIndex].Width;
                int lx2 = lx1 + 50;
                lx2 = lx2 + Calc_LowerRCLocation();

                int ly1 = g_NWUnit[tempIndex].Location.Y;

                if (DA.Get_RC_LineNos(g_NWUnit[tempIndex].RcType[0].ToString(), g_NWUnit[tempIndex].RcType[1].ToString()) == 3)
                {

                    int opxy = ly1 + g_NWUnit[tempIndex].Height - g_NWRCUnit[0, tempIndex].Height / 2;

                    int lposx2 = lx2 - 20;


                    _g.DrawLine(p_pen, lx1, opxy, lposx2, opxy);
                    DXF_Wiring(lx1, opxy, lposx2, opxy, ti_paramline, "5");

                    int lposy1 = opxy - g_NWRCUnit[0, tempIndex].Height;

                    _g.DrawLine(p_pen, lposx2, opxy, lposx2, lposy1);
                    DXF_Wiring(lposx2, opxy, lposx2, lposy1, ti_paramline, "5");

                    _g.DrawLine(p_pen, lposx2, lposy1, lx2, lposy1);
                    DXF_Wiring(lposx2, lposy1, lx2, lposy1, ti_paramline, "5");

                    if (g_NWUnit[tempIndex].RcType[1] != 0)
                    {
                        _g.DrawLine(p_pen, lposx2, opxy, lx2, opxy);
                        DXF_Wiring(lposx2, opxy, lx2, opxy, ti_paramline, "5");

                    }
                }
                else
                {
                    int py = ly1;
                    int ox = lx1;

                    int my = py + g_NWRCUnit[0, tempIndex].Height / 2;
                    _g.DrawLine(p_pen, ox, my, lx2, my);
                    DXF_Wiring(ox, my, lx2, my, ti_paramline, "5");

                    if (g_NWUnit[tempIndex].RcType[1] != 0)
                    {
                        ox = lx2 - 20;
                        int my2 = my + g_NWRCUnit[0, tempIndex].Height;
                        _g.DrawLine(p_pen, ox, my, ox, my2);
                        DXF_Wiring(ox, my, ox, my2, ti_paramline, "5");
                        _g.DrawLine(p_pen, ox, my2, lx2, my2);
                        DXF_Wiring(ox, my2, lx2, my2, ti_paramline, "5");
                        my = my2;
                    }
                }
            }
        }
       
        /// <summary>
        /// Draws a 30-pixel dashed power stub to the left of the converter, 12 pixels below its
        /// top, only when the converter's INDR_Index converts to 22.
        /// </summary>
        private void draw_NWPSLIne(int pi_NetW_Index, Pen p_pen)
        {
            int[] ti_paramline = new int[4] { 10, 0, 0, 0 };

            int tempIndex = serch_NetworkUnit(pi_NetW_Index);

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_NWUnit[tempIndex].INDR_Index) == 22)
            {
                int lx1 = g_NWUnit[tempIndex].Location.X;
                int lx0 = lx1 - 30;
                int ly1 = g_NWUnit[tempIndex].Location.Y + 12;

                
                _g.DrawLine(p_pen, lx1, ly1, lx0, ly1);
                DXF_DashLine(lx1, ly1, lx0, ly1, ti_paramline);
            }
        }
        
        /// <summary>
        /// Draws a 30-pixel transmission stub to the left of the converter, 12 pixels above its
        /// bottom, using the DXF signal-line style.
        /// </summary>
        private void draw_NWTrasmissionLine(int pi_NetW_Index, Pen p_pen)
        {
            int[] ti_paramline = new int[4] { 10, 0, 0, 0 };
            int tempIndex = serch_NetworkUnit(pi_NetW_Index);

            int lx1 = g_NWUnit[tempIndex].Location.X;
            int lx0 = lx1 - 30;
            int ly1 = g_NWUnit[tempIndex].Location.Y + g_NWUnit[tempIndex].Height - 12;

            _g.DrawLine(p_pen, lx1, ly1, lx0, ly1);
            DXF_SignalLine(lx1, ly1, lx0, ly1, ti_paramline);


        }
       
        /// <summary>
        /// Linear search for the first converter with the given NetW_Index. A miss returns 0, the
        /// same as a match at position 0, so callers cannot tell the two apart. An empty g_NWUnit
        /// also returns 0, and the callers' index into it then throws.
        /// </summary>
        private int serch_NetworkUnit(int pi_NetW_Index)
        {
            int tmp = 0;

            for (int nwidx = 0; nwidx < g_NWUnit.Length; nwidx++)
            {
                if (g_NWUnit[nwidx].NetW_Index == pi_NetW_Index)
                {
                    tmp = nwidx;
                    break;
                }
            }
            return tmp;
        }
        
        /// <summary>
        /// Chains the indoors of one remote-controller group with brackets in the lane for
        /// pi_WrDan, optionally drawing each visited indoor's own RC wire first. It follows
        /// getSameRCGrNextIndoorIndex until it returns a negative value. Unlike the network chain,
        /// there is no closing segment after the last indoor.
        /// </summary>
        public void draw_eachWiring(int pi_Idx, Pen p_pen, int pi_WrDan, bool pb_RCLine)
        {
            int[] ti_paramline = new int[4] { 9, 0, 0, 0 };
            int lx1 = gi_BiasX + gi_BiasIndrX + g_IndrUnit[0].Width;

            if (Utils._Series == enm_Series.ML.ToString())
            {
                // ML diagrams start the chain right of the pipe and indoor-box columns instead of
                // the first indoor's width.
                lx1 = gi_BiasX + gi_Pwidth + gi_IndrBoxWidth;
            }
            
            int lx2 = 0;

            int ly1 = gi_BiasY + gi_RCBiasY;
            int ly2 = 0;
            int indr_idx = pi_Idx;

            bool lb_Loop = true;
            while (lb_Loop)
            {
                //remocon wiring
                if (pb_RCLine)
                    if (Utils._Series == enm_Series.ML.ToString())
                    {
                        draw_eachRCWire_ML(indr_idx, p_pen);
                    }
                    else
                    {
                        draw_eachRCWire(indr_idx, p_pen);
                    }

                lx2 = lx1 + 4 + (gi_LnBiasX * pi_WrDan);
                lb_Loop = false;
                int tempVal = getSameRCGrNextIndoorIndex(indr_idx);
                if (tempVal >= 0)
                {

                    ti_paramline[2] = indr_idx;
                    ly1 = gi_BiasY + gi_RCBiasY + gi_PHeight * indr_idx;
                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx1, ly1, lx2, ly2);
                    ti_paramline[1] = indr_idx;
                    DXF_Wiring(lx1, ly1, lx2, ly2, ti_paramline, "5");

                    // The vertical is sized so the return diagonal ends exactly on the next
                    // indoor's row. With gi_BiasY=20, gi_RCBiasY=30, gi_PHeight=100 and
                    // gi_LnBiasY=5, going from indoor 0 to 2 runs 50→55, down to 245, and back to
                    // 250, which is row 2's height.
                    ly1 = ly2 + gi_PHeight * (tempVal - indr_idx) - gi_LnBiasY * 2;
                    _g.DrawLine(p_pen, lx2, ly2, lx2, ly1);
                    ti_paramline[1] = tempVal;
                    DXF_Wiring(lx2, ly2, lx2, ly1, ti_paramline, "5");

                    ly2 = ly1 + gi_LnBiasY;
                    _g.DrawLine(p_pen, lx2, ly1, lx1, ly2);
                    ti_paramline[1] = tempVal;
                    DXF_Wiring(lx2, ly1, lx1, ly2, ti_paramline, "5");

                    indr_idx = tempVal;
                    lb_Loop = true;

                }
            }
        }
    }
}

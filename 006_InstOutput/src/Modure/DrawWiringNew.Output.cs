using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ClsSTC_GLB;

namespace Inst_Output.Modure
{
    /// <summary>
    /// More of DrawWiringNew: the members its callers (the other DrawWiringNew parts and
    /// PipingRecalc_Form) use, drawn with the class's own layout fields and DXF helpers.
    /// </summary>
    public partial class DrawWiringNew
    {
        /// <summary>
        /// The number of RB units of the drawn outdoor unit: the entries of g_RbUnit that head an
        /// RB group (RBinfo 0 or above 1, as Set_Wiring_Rb counts them).
        /// </summary>
        public int get_RB_UnitCount()
        {
            int li_Count = 0;
            if (g_RbUnit == null)
            {
                return 0;
            }
            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                if (g_RbUnit[i] != null && (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo > 1))
                {
                    li_Count++;
                }
            }
            return li_Count;
        }

        /// <summary>
        /// The addresses ("Address1-Address2-...", empty parts left out) of the units of one
        /// address class (enum_AddressSetClass: 1 outdoor, 2 indoor, 4 network converter,
        /// 5 controller) of outdoor unit ps_Outdr_Index - for class 1 the outdoor unit itself - in
        /// OutIn_Index order, from D_VRF_Address.
        /// </summary>
        public void get_AddressList(string ps_Series, string ps_Outdr_Index, int pi_Class, out List<string> po_AddressList)
        {
            po_AddressList = new List<string>();

            DataView ldv_Address = new DataView(STC_GLB.mgo_Dba.Get_D_VRF_Address());
            ldv_Address.RowFilter = string.Format("Series = {0} AND Class = {1} AND {2} = {3}",
                Utils.StringAdd(ps_Series), pi_Class,
                pi_Class == (int)enum_AddressSetClass.Outdoor ? "OutIn_Index" : "OutdoorIndex",
                STC_GLB.Cnvrt_int(0, ps_Outdr_Index));
            ldv_Address.Sort = "OutIn_Index";

            for (int i = 0; i < ldv_Address.Count; i++)
            {
                List<string> lls_Parts = new List<string>();
                for (int j = 1; j <= 4; j++)
                {
                    string ls_Part = ldv_Address[i]["Address" + j].ToString();
                    if (ls_Part != "")
                    {
                        lls_Parts.Add(ls_Part);
                    }
                }
                po_AddressList.Add(string.Join("-", lls_Parts));
            }
        }

        /// <summary>
        /// Widens the column of the indoor boxes (gi_Daishi[0]) to the widest unit plus 20, and
        /// the page (gi_Daishi[1], gi_Pwidth) by the same amount; the layout's own widths stay when
        /// they are wide enough.
        /// </summary>
        public void Calc_DaishiWidth()
        {
            int li_MaxWidth = 0;
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i] != null && g_IndrUnit[i].Width > li_MaxWidth)
                    {
                        li_MaxWidth = g_IndrUnit[i].Width;
                    }
                }
            }

            int li_Need = gi_BiasIndrX + li_MaxWidth + 20;
            if (gi_Daishi[0] < li_Need)
            {
                gi_Daishi[1] += li_Need - gi_Daishi[0];
                gi_Daishi[0] = li_Need;
            }
            gi_Pwidth = gi_Daishi[1];
        }

        /// <summary>
        /// The background of the wiring page: the bitmap in white, then one band in the Daishi
        /// colour per indoor unit row across the page width.
        /// </summary>
        public void draw_Back()
        {
            if (_g == null)
            {
                return;
            }
            _g.Clear(Color.White);
            if (g_dtViwIndr == null || g_DaishiBrush == null)
            {
                return;
            }
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                _g.FillRectangle(g_DaishiBrush, gi_BiasX, gi_BiasY + gi_PHeight * i, gi_Pwidth, gi_PHeight - 4);
            }
        }

        /// <summary>
        /// Rebuilds the remote-controller groups (g_WiredGroup) from the indoor units' RCGr: one
        /// group per RCGr above 0 from its first to its last unit, its line in the lowest lane
        /// (WireDan) that no group over the same rows uses.
        /// </summary>
        public void makeRCGrInfo()
        {
            g_WiredGroup.Clear();
            if (g_IndrUnit == null)
            {
                return;
            }

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int li_Gr = g_IndrUnit[i].RCGr;
                if (li_Gr <= 0 || g_WiredGroup.Exists(w => w.RCGr == li_Gr))
                {
                    continue;
                }

                WireGroup wg = new WireGroup();
                wg.RCGr = li_Gr;
                wg.FstIdx = i;
                wg.LstIdx = i;
                int li_Nos = 0;
                for (int j = i; j < g_IndrUnit.Length; j++)
                {
                    if (g_IndrUnit[j].RCGr == li_Gr)
                    {
                        wg.LstIdx = j;
                        li_Nos++;
                    }
                }
                wg.btweenNos = wg.LstIdx - wg.FstIdx + 1 - li_Nos;

                int li_Dan = 1;
                while (g_WiredGroup.Exists(w => w.WireDan == li_Dan && w.FstIdx <= wg.LstIdx && wg.FstIdx <= w.LstIdx))
                {
                    li_Dan++;
                }
                wg.WireDan = li_Dan;
                g_WiredGroup.Add(wg);
            }
        }

        /// <summary>
        /// The joint of the transmission line to the outdoor unit for automatic addressing: drawn
        /// in green (and into T_DXF) when pi_WiredAuto is 1, painted out in white otherwise. The
        /// caller's controller counts and node name do not move it.
        /// </summary>
        private void drawAutoAdressLine(int pi_WiredAuto, int pi_TopCount = 0, int pi_BottomCount = 0, string ps_Node_Uname = "")
        {
            if (_g == null)
            {
                return;
            }
            int li_X1 = gi_OutDrBiasX + gi_OutdrWidth;
            int li_X2 = li_X1 + gi_AutoPosx;
            int li_Y = gi_OutDrBiasY + gi_OutdrHeight * 3 / 4;

            if (pi_WiredAuto == 1)
            {
                _g.DrawLine(Greenpen[1], li_X1, li_Y, li_X2, li_Y);
                DXF_SignalLine(Greenpen[1], li_X1, li_Y, li_X2, li_Y);
            }
            else
            {
                _g.DrawLine(Whitepen[1], li_X1 + 1, li_Y, li_X2 - 1, li_Y);
            }
        }

        /// <summary>
        /// The names of the outdoor units before and after pi_Outdr_Index in the VRF system of
        /// the drawn unit (Utils._dstVRFNode), "" where there is none, for the serial connection
        /// texts of the page.
        /// </summary>
        private void getPrevNextOutdoor(int pi_Outdr_Index, out string ps_TextFrom, out string ps_TextTo, string ps_Node_Uname)
        {
            ps_TextFrom = "";
            ps_TextTo = "";

            DataView ldv_Node = new DataView(Utils._dstVRFNode.Tables[0]);
            ldv_Node.RowFilter = string.Format("Series = {0} AND VRF_Index = {1} AND Node_Kind = 'Outdoor'",
                Utils.StringAdd(Utils._Series), STC_GLB.Cnvrt_int(0, gs_VRF_Index));
            ldv_Node.Sort = "Node_Index";

            for (int i = 0; i < ldv_Node.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, ldv_Node[i]["Outdr_Index"].ToString()) != pi_Outdr_Index)
                {
                    continue;
                }
                if (i > 0)
                {
                    ps_TextFrom = ldv_Node[i - 1]["Outdr_UName"].ToString();
                }
                if (i < ldv_Node.Count - 1)
                {
                    ps_TextTo = ldv_Node[i + 1]["Outdr_UName"].ToString();
                }
                break;
            }
        }

        /// <summary>The name of the outdoor unit after the drawn one in its VRF system ("" for the last).</summary>
        private string GetNextOutdoor()
        {
            string ls_From, ls_To;
            getPrevNextOutdoor(STC_GLB.Cnvrt_int(0, gs_OutdrIdx), out ls_From, out ls_To, "");
            return ls_To;
        }

        /// <summary>The value of one D_VRF_Reference key, pi_Default when it has no row.</summary>
        private int getVRFReferenceValue(enum_VRF_RefKey p_Key, int pi_Default)
        {
            DataView ldv_Ref = new DataView(STC_GLB.mgo_Dba.SEL_D_VRF_Reference());
            ldv_Ref.RowFilter = string.Format("RefNo = {0}", (int)p_Key);
            return ldv_Ref.Count > 0 ? STC_GLB.Cnvrt_int(pi_Default, ldv_Ref[0]["RefValue"].ToString()) : pi_Default;
        }

        /// <summary>
        /// Whether the signal amplifier nodes of the view are to be drawn in segment order: they
        /// are when they span more than one SA_Segment or SA_Divide.
        /// </summary>
        private bool Check_SA_Node_Order(DataView p_dvSegment)
        {
            if (p_dvSegment == null || p_dvSegment.Count < 2)
            {
                return false;
            }
            for (int i = 1; i < p_dvSegment.Count; i++)
            {
                if (p_dvSegment[i]["SA_Segment"].ToString() != p_dvSegment[0]["SA_Segment"].ToString()
                    || p_dvSegment[i]["SA_Divide"].ToString() != p_dvSegment[0]["SA_Divide"].ToString())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The transmission line of the signal amplifier drawn at column pi_X, row pi_Y: from the
        /// amplifier's top down to the transmission level of the RB row (or of the outdoor unit
        /// when there are no RB units), then along it to the previous output contact.
        /// </summary>
        private void Draw_SA_TransLine(int pi_SA_TransLine, int pi_DrawIndex, int pi_X, int pi_Y, int pi_RBCount, int pi_SACounter)
        {
            int li_X = gi_OutDrBiasX + pi_X * gi_IndrBitwn_X + gi_SA_Width / 2;
            int li_Y = gi_RB_BiasY + pi_Y * gi_RB_Bitwn_Y;
            int li_LineY = li_Y - (pi_RBCount > 0 ? gi_RB_angleY : gi_OutTrnsSAangleY) * pi_SA_TransLine;

            DXF_SignalLine(Greenpen[1], li_X, li_Y, li_X, li_LineY);
            if (pi_SACounter > 0 && pi_X > 0)
            {
                DXF_SignalLine(Greenpen[1], li_X - gi_IndrBitwn_X, li_LineY, li_X, li_LineY);
            }
        }

        /// <summary>
        /// The box of an RB unit node (R1, R4, R8, R12) of the network page at position
        /// pi_DrawIndex, with its kind, name and the model of the RB unit of the same connection
        /// order in p_RbUnits; returns the bottom-left corner for the wiring, or (-1, -1) when the
        /// node has no name to show.
        /// </summary>
        public Point Draw_RB_Unit(int pi_DrawIndex, DataRow dRow_D_SA_Node, int iFileNo, RBPipeUnit[] p_RbUnits)
        {
            string ls_NodeUname = dRow_D_SA_Node["Node_Uname"].ToString();
            if (ls_NodeUname == "")
            {
                return new Point(-1, -1);
            }

            int iPosX = gi_OutDrBiasX + pi_DrawIndex % gi_IndrDrawMax * gi_IndrBitwn_X;
            int iPosY = gi_RB_BiasY + pi_DrawIndex / gi_IndrDrawMax * gi_RB_Bitwn_Y;

            string ls_Model = "";
            int li_CnectOrder = STC_GLB.Cnvrt_int(0, dRow_D_SA_Node["CnectOrder"].ToString());
            for (int i = 0; p_RbUnits != null && i < p_RbUnits.Length; i++)
            {
                if (p_RbUnits[i] != null && p_RbUnits[i].CnectOrder == li_CnectOrder)
                {
                    ls_Model = get_RbModelName(p_RbUnits[i].RbModel);
                    break;
                }
            }

            DXF_Indoor(iPosX, iPosY, gi_Indr_Width, gi_RB_Height, false);
            DXF_Indoor(iPosX, iPosY, gi_Indr_Width, gi_SpltHeight1, false);
            DXF_MLTEXT(dRow_D_SA_Node["Node_Kind"].ToString(), g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_offsetY, true);
            DXF_MLTEXT(ls_NodeUname, g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_SpltHeight1 + gi_offsetY, true);
            DXF_MLTEXT(ls_Model, g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_SpltHeight1 * 2 + gi_offsetY, true);

            return new Point(iPosX, iPosY + gi_RB_Height);
        }

        /// <summary>The name of an RB model (Rb_Model_F, or _G for brand 1) from Utils._dstM_RbUnit, "" if unknown.</summary>
        private string get_RbModelName(int pi_RbModel)
        {
            if (Utils._dstM_RbUnit.Tables.Count == 0 || !Utils._dstM_RbUnit.Tables[0].Columns.Contains("Rb_model"))
            {
                return "";
            }
            DataView ldv_Rb = new DataView(Utils._dstM_RbUnit.Tables[0]);
            ldv_Rb.RowFilter = string.Format("Rb_model = {0}", pi_RbModel);
            if (ldv_Rb.Count == 0)
            {
                return "";
            }
            int iBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            return ldv_Rb[0][iBrand == 0 ? "Rb_Model_F" : "Rb_Model_G"].ToString();
        }

        /// <summary>
        /// Draws the box of the RB unit g_RbUnit[pi_Index] (pi_Rbinfo: 0 a single RB, above 1 an
        /// RB of (pi_Rbinfo - 1) * 4 outlets) in its slot of the RB row and
        /// returns its model name from M_RbUnit (slot: the unit's CnectOrder text plus pi_GoNum); pb_Result is false when the series has no RB model
        /// of that outlet count.
        /// </summary>
        private string draw_RbUnit(int pi_Rbinfo, int pi_Index, string ps_CnectOrder, int pi_GoNum, out bool pb_Result)
        {
            int li_Nozzle = pi_Rbinfo == 0 ? 1 : (pi_Rbinfo - 1) * 4;
            string ls_Model = "";
            pb_Result = false;

            DataView ldv_Rb = new DataView(Utils._dstM_RbUnit.Tables.Count > 0 ? Utils._dstM_RbUnit.Tables[0] : new DataTable());
            if (ldv_Rb.Table.Columns.Contains("NozzleNos"))
            {
                ldv_Rb.RowFilter = string.Format("Series = {0} AND NozzleNos = {1}", Utils.StringAdd(Utils._Series), li_Nozzle);
                if (ldv_Rb.Count > 0)
                {
                    int iBrand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                    ls_Model = ldv_Rb[0][iBrand == 0 ? "Rb_Model_F" : "Rb_Model_G"].ToString();
                    g_RbUnit[pi_Index].RbModel = STC_GLB.Cnvrt_int(0, ldv_Rb[0]["Rb_model"].ToString());
                    pb_Result = true;
                }
            }

            int li_Slot = STC_GLB.Cnvrt_int(0, ps_CnectOrder) + pi_GoNum;
            int iPosX = gi_OutDrBiasX + li_Slot % gi_IndrDrawMax * gi_IndrBitwn_X;
            int iPosY = gi_RB_BiasY + li_Slot / gi_IndrDrawMax * gi_RB_Bitwn_Y;
            DXF_Indoor(iPosX, iPosY, gi_Indr_Width, gi_RB_Height, false);
            DXF_MLTEXT(ls_Model, g_fntX, g_Brush, iPosX + gi_offsetX, iPosY + gi_offsetY, true);

            return ls_Model;
        }
    }
}

/*
 * Records the wiring diagram as DXF entity rows while DXF mode is on, and answers questions about
 * indoor units, remote-control groups and branch units that the drawing code needs. Each DXF_
 * method resets the shared buffers gd_PosX, gd_PosY, gs_Data and gi_Param with init_DXFPara, fills
 * them, then stores one row through mgo_Dba.Ins_T_DXF with an entity type code and the next number
 * from get_DXFSeqNo. Because those buffers are shared fields, each insert must follow its own
 * init_DXFPara call, or values from the previous entity leak into it. Screen drawing on _g and DXF
 * recording run side by side: Draw_PressSensorKit draws each line, box and label and then records
 * the same geometry. Make_WiringRcInfo_Datatable builds group and remote-control tables and writes
 * the resulting line numbers back into g_IndrUnit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.CustomTool;
using System.Data.SqlClient;

namespace NewVRF.Modure
{
	public partial class DrawWiring
    {
        /// <summary>
        /// Loaded once for the type from the embedded resource set and shared by every instance;
        /// GetObject returns null when no resource has this name, and the cast then leaves it null.
        /// </summary>
        private static readonly Image image_ = (Image)new ResourceManager("NewVRF.Resources.ResourceGif", Assembly.GetExecutingAssembly()).GetObject("btn_wir_rc_down");

        /// <summary>
        /// A single 7-point regular font instance shared by all DrawWiring objects.
        /// </summary>
        private static readonly Font font_ = new Font("Arial", 7f, FontStyle.Regular);

        /// <summary>
        /// Corners go in the order (x,y), (x+w,y), (x+w,y+h), (x,y+h), then every Y is negated.
        /// Example: x=10, y=20, w=24, h=24 gives X 10,34,34,10 and Y -20,-20,-44,-44. Nothing is
        /// recorded outside DXF mode, and pi_param needs at least four elements.
        /// </summary>
        private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param, enm_R32Safe r32_option = enm_R32Safe.None, string breaker_mca = "", string fsize = "")
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;
                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];
                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];
                for (int i = 0; i < 4; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                for (int j = 0; j < 4; j++)
                {
                    gi_Param[j] = pi_param[j];
                }

                // With None, gs_Data keeps whatever init_DXFPara left; otherwise slot 3 gets the
                // option name, slot 2 the breaker text and slot 1 the size text.
                if (r32_option != enm_R32Safe.None)
                {
                    gs_Data[3] = r32_option.ToString();
                    gs_Data[2] = breaker_mca;
                    gs_Data[1] = fsize;
                }

                // Dashed outlines use type code 11; solid ones use 6, which keeps rectangles apart
                // from indoor boxes (code 2).
                if (pb_Dash)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 11, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 6, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
            }
        }

        /// <summary>
        /// Same corner layout and Y negation as DXF_Rectangle, but a solid outline is stored as
        /// type 2, and no R32 option data is written.
        /// </summary>
        private void DXF_Indoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param)
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;
                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];
                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];
                for (int i = 0; i < 4; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                for (int j = 0; j < 4; j++)
                {
                    gi_Param[j] = pi_param[j];
                }
                if (pb_Dash)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 11, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
                else
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 2, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
            }
        }

        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY, int[] pi_param)
        {
            // Blank or whitespace-only text is skipped before the mode check, so it is never
            // measured or stored.
            if (ps_Text.Trim() == "")
            {
                return;
            }

			if (gb_DXFMode)
            {
                init_DXFPara();
                gs_Data[0] = ps_Text;
                SizeF sizeF = _g.MeasureString(ps_Text, p_font);
                // The stored height is half the measured text height, rounded to two places; a
                // measured height of 11.3 is stored as "5.65".
                gs_Data[1] = Utils.RoundNumber((double)sizeF.Height/2d,2).ToString();
                gd_PosX[0] = pi_PosX;
                // Only the anchor point is stored; its Y is rounded to two places and negated to
                // match the rectangle convention.
                gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2);
                for (int i = 0; i < 4; i++)
                {
                    gi_Param[i] = pi_param[i];
                }

                // This check and the next together set the flag in gs_Data[3] for any first
                // parameter from 50 to 70 inclusive.
                if (pi_param[0] > 49 && pi_param[0] < 70)
                {
                    gs_Data[3] = "1";
                }

                if(pi_param[0] == 70)
                {
                    gs_Data[3] = "1";
                }

                // Brush has no equality operator, so this is a reference test: only the shared
                // Brushes.Red instance sets the flag, not another red brush.
                if (pi_param[0] == 30 && p_brush != null && p_brush == Brushes.Red)
                {
                    gs_Data[3] = "1";
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 7, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Stores the bitmap size as a type 0 entity; unlike shapes, these values are not negated.
        /// </summary>
        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = g_Bitmap.Width;
                gd_PosY[0] = g_Bitmap.Height;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 0, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Stores the layout constants as a header row. Wiring kind -2, sequence -1 and type -1 are
        /// passed in place of gi_WrngKind and get_DXFSeqNo(), so this row does not consume a
        /// sequence number. The last four integers go in as strings, and all parameters are zero.
        /// </summary>
        public void Set_DXF_Param()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = gi_OutdrWidth;
                gd_PosY[0] = gi_Outdrheight;
                gd_PosX[1] = gi_BiasX;
                gd_PosY[1] = gi_BiasY;
                gd_PosX[2] = gi_Pwidth;
                gd_PosY[2] = gi_PHeight;
                gd_PosX[3] = gi_OutDrBiasX;
                gd_PosY[3] = gi_OutrBitwn;
                gs_Data[0] = gi_BiasIndrX.ToString();
                gs_Data[1] = gi_OutDrBiasY.ToString();
                gs_Data[2] = gi_LnBiasX.ToString();
                gs_Data[3] = gi_LnBiasY.ToString();
                gi_Param[0] = 0;
                gi_Param[1] = 0;
                gi_Param[2] = 0;
                gi_Param[3] = 0;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, -2, -1L, -1, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        private void DXF_InOutRdUnit(DataTable pdt_DXFIndr, int pi_BiasX, int pi_BiasY)
        {
            if (!gb_DXFMode)
            {
                return;
            }
            // The "Devision" column picks the shape: 1 line, 2 rectangle, 3 circle; any other
            // value adds nothing.
            for (int i = 0; i < pdt_DXFIndr.Rows.Count; i++)
            {
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_DXFIndr.Rows[i]["Devision"].ToString()))
                {
                    case 1:
                        DXF_Unit_Line(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                    case 2:
                        DXF_Unit_Rectangle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                    case 3:
                        DXF_Unit_Circle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                }
            }
        }

        /// <summary>
        /// Both end points are offset by the bias but, unlike DXF_Rectangle, Y is not negated here;
        /// stored as type 13 with the row's colour code.
        /// </summary>
        private void DXF_Unit_Line(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 13, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Four corners are read straight from the row with the bias added, without Y negation, and
        /// stored as type 14.
        /// </summary>
        private void DXF_Unit_Rectangle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gd_PosX[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_3"].ToString()) + pi_BiasX;
            gd_PosY[2] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_3"].ToString()) + pi_BiasY;
            gd_PosX[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_4"].ToString()) + pi_BiasX;
            gd_PosY[3] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_4"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 14, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// The first point gets the bias; PosX_2 is copied without it, unlike every coordinate
        /// before it. Stored as type 15.
        /// </summary>
        private void DXF_Unit_Circle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString());
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 15, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// True only when the group starts and ends at the same indoor index and that unit's
        /// INDR_Type is 30001 or 30002.
        /// </summary>
        private bool Is_RCGrDXKOne(WireGroup p_RG)
        {
            bool result = false;
            if (p_RG.FstIdx == p_RG.LstIdx && (g_IndrUnit[p_RG.FstIdx].INDR_Type == 30001 || g_IndrUnit[p_RG.FstIdx].INDR_Type == 30002))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Scans from pi_idx itself to the end; a unit counts as real when FutureFlag is 0. An
        /// index at or past the end gives false.
        /// </summary>
        private bool HasRealIndoor_AfterMe(int pi_idx)
        {
            bool result = false;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Starts one past pi_idx and looks for a unit with a non-negative RBinfo whose branch
        /// still holds a real indoor from that point on.
        /// </summary>
        private bool HasRealIndoorRb_AfterMe(int pi_idx)
        {
            bool result = false;
            int nextIdx = pi_idx + 1;
            if (dtViwIndoor.Count > nextIdx)
            {
                for (int i = nextIdx; i < dtViwIndoor.Count; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0 && HasRealIndoor_SameRb(i))
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the RBinfo of the first real indoor after pi_idx, or -1 when there is none; that
        /// RBinfo may itself be negative.
        /// </summary>
        private int What_RealUnit_NextRb(int pi_idx)
        {
            int result = -1;
            int nextIdx = pi_idx + 1;
            if (dtViwIndoor.Count > nextIdx)
            {
                for (int i = nextIdx; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        result = g_RbUnit[i].RBinfo;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Matches units on both CurrentDan and RbDanInfo of pi_idx. The loop does not stop at the
        /// first mismatch, so a matching real unit anywhere later in the list counts.
        /// </summary>
        private bool HasRealIndoor_SameRb(int pi_idx)
        {
            bool result = false;
            int currentDan = g_RbUnit[pi_idx].CurrentDan;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].CurrentDan == currentDan && g_RbUnit[i].RbDanInfo == g_RbUnit[pi_idx].RbDanInfo && g_IndrUnit[i].FutureFlag == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike HasRealIndoor_SameRb, the scan stops at the first unit with a different NozzleNo,
        /// so only the contiguous run starting at pi_idx is checked.
        /// </summary>
        private bool HasRealIndoor_SameRb4Nozzle(int pi_idx)
        {
            bool result = false;
            int nozzleNo = g_RbUnit[pi_idx].NozzleNo;
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].NozzleNo != nozzleNo)
                {
                    break;
                }
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public void Make_WiringRcInfo_Datatable()
        {
            // Returns without changes when no indoor view is loaded.
            if (g_dtViwIndr == null)
            {
                return;
            }
            DataTable dtWiringGr = Make_WiringGrInfo();
            DataTable dtIndrRC = Make_IndoorRCInfo();
            // gdt_IndoorRcLine must be assigned here before the next call, which reads it together
            // with the group table.
            gdt_IndoorRcLine = DA.Make_IndoorGrLineInfo(dtIndrRC, gdt_IndrOptn);
            DA.Make_IndoorGrpLineInfo(dtWiringGr, gdt_IndoorRcLine);
            // Rows are matched to g_IndrUnit by position, so the line-info table must keep the
            // same row order as the indoor list.
            for (int rowIndex = 0; rowIndex < gdt_IndoorRcLine.Rows.Count; rowIndex++)
            {
                g_IndrUnit[rowIndex].LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorRcLine.Rows[rowIndex]["Indoor_LineNos"].ToString());
            }
        }

		private System.Data.DataTable Make_WiringGrInfo()
		{
			// Clone copies only the schema of the fifth outdoor table, so the result starts with
			// no rows.
			DataTable wiringGr = Utils._dstOutdoor.Tables[4].Clone();
			wiringGr.Clear();
			string outdrIndex = Utils._dtRowOutdoor["Outdr_Index"].ToString();

			// One row per indoor in view order; CnectOrder is 1-based and RCGrNo may be replaced
			// by 0.
			for (int i = 0; i < this.g_dtViwIndr.Count; i++)
			{
				DataRow grRow = wiringGr.NewRow();
				grRow["Outdr_Index"] = outdrIndex;
				grRow["Series"] = Utils._Series;
				grRow["CnectOrder"] = i + 1;
				grRow["RCGrNo"] = Whatch_ZeroGrNo(i, g_IndrUnit[i].RCGr);
				wiringGr.Rows.Add(grRow);
			}

			return wiringGr;
		}

		/// <summary>
		/// A group number equal to the unit's 1-based position is reported as 0 when getSameRcGrNos
		/// gives 1 or less. Example: index 2 with group 3 and one member gives 0; with two members
		/// it stays 3.
		/// </summary>
		private int Whatch_ZeroGrNo(int pi_idx, int pi_Gr)
		{
			int grNo = pi_Gr;
			if (pi_Gr == pi_idx + 1 && getSameRcGrNos(pi_Gr) <= 1)
			{
				grNo = 0;
			}
			return grNo;
		}

		private DataTable Make_IndoorRCInfo()
        {
            // ToTable builds a new table from the view and Copy makes another, so editing these
            // rows leaves the view's source data unchanged.
            DataTable indoorRc = g_dtViwIndr.ToTable().Copy();
            for (int i = 0; i < indoorRc.Rows.Count; i++)
            {
                // Rows align with g_IndrUnit by index, which is how the two remote-control types
                // are matched to their rows.
                indoorRc.Rows[i]["RC1_Type"] = g_IndrUnit[i].RcType[0];
                indoorRc.Rows[i]["RC2_Type"] = g_IndrUnit[i].RcType[1];
            }
            return indoorRc;
        }

        private int Check_RcOption_Nos()
        {
            // Returns 0 in every case.
            return 0;
        }

        private void Draw_PressSensorKit(int pi_OutdrNos)
        {
            // Draws nothing on screen or in DXF unless the press sensor kit is needed.
            if (!gb_PSSneed)
            {
                return;
            }
            int[] pi_param = new int[4];
            int[] pi_param2 = new int[4];
            int[] pi_param3 = new int[4];
            Pen pen = Greenpen[1];
            // The kit's depth is counted in rows of PHeight: 4 by default, 6 for two outdoors, 9
            // for three; any other count keeps 4.
            int kitRow = 4;
            if (pi_OutdrNos == 2)
            {
                kitRow = 6;
            }
            else if (pi_OutdrNos == 3)
            {
                kitRow = 9;
            }
            int kitLineX = 20;
            int lineX1 = gi_OutDrBiasX;
            // The green lead starts at the outdoor's X bias, at half the outdoor height, and runs
            // horizontally to x=20.
            int lineY1 = gi_OutDrBiasY + gi_Outdrheight / 2;
            int lineX2 = kitLineX;
            _g.DrawLine(pen, lineX1, lineY1, lineX2, lineY1);
            DXF_SignalLine(lineX1, lineY1, lineX2, lineY1, pi_param3);
            lineX1 = lineX2;
            // Example: BiasY 50, PHeight 40 and kitRow 6 put the vertical line's end, and the box
            // top, at y=290.
            int lineY2 = BiasY + PHeight * kitRow;
            _g.DrawLine(pen, lineX1, lineY1, lineX1, lineY2);
            DXF_SignalLine(lineX1, lineY1, lineX1, lineY2, pi_param3);
            int boxSize = 24;
            // Centres the box on the vertical line: with the line at x=20 and size 24, the box
            // spans x=8 to 32.
            int pi_PosX = lineX1 - boxSize / 2;
            int textY = lineY2;
            _g.FillRectangle(Brushes.Green, pi_PosX, textY, boxSize, boxSize);
            DXF_Rectangle(pi_PosX, textY, boxSize, boxSize, pb_Dash: true, pi_param2);
            string pout_PressSensorInfo = "";
            // The kit name is returned and the sensor info comes back through the out argument;
            // the info is drawn first, the name on the line below.
            string kitName = DIF.Get_PressSensorKit_Name(out pout_PressSensorInfo);
            pi_PosX = pi_PosX + boxSize + 2;
            textY += 2;
            float textXf = pi_PosX;
            float textYf = textY;
            string label = pout_PressSensorInfo;
            _g.DrawString(label, g_fntX, g_RedBrush, textXf, textYf);
            DXF_MLTEXT(label, g_fntX, g_RedBrush, pi_PosX, textY, pi_param);
            SizeF sizeF = _g.MeasureString(label, g_fntX);
            // Moving down by the measured text height puts the kit name directly under the first
            // label.
            textY += (int)sizeF.Height;
            textXf = pi_PosX;
            textYf = textY;
            label = kitName;
            _g.DrawString(label, g_fntX, g_RedBrush, textXf, textYf);
            DXF_MLTEXT(label, g_fntX, g_RedBrush, pi_PosX, textY, pi_param);
            // The blue lead starts at the box's bottom edge and runs 30 pixels down.
            lineY1 = lineY2 + boxSize;
            lineY2 = lineY1 + 30;
            _g.DrawLine(Bluepen[1], lineX1, lineY1, lineX1, lineY2);
            DXF_SignalLine(lineX1, lineY1, lineX1, lineY2, pi_param3);
            // lineX2 still holds kitLineX here, so the stub runs from x=20 to x=30.
            lineX1 = lineX2;
            lineX2 = lineX1 + 10;
            lineY1 = lineY2;
            _g.DrawLine(Bluepen[1], lineX1, lineY1, lineX2, lineY1);
            DXF_SignalLine(lineX1, lineY1, lineX2, lineY1, pi_param3);
            pi_PosX = lineX2 + 2;
            // Localised text fetched by id is joined by a space to the name of the indoor unit
            // that has the kit.
            label = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1892) + " " + Get_PressSenorKit_IndoorName();
            sizeF = _g.MeasureString(label, g_fntX);
            // The cast happens before the division, so a height of 11.6 becomes 11 and then 5,
            // roughly centring the text on the stub.
            textY = lineY1 - (int)sizeF.Height / 2;
            _g.DrawString(label, g_fntX, g_Brush, pi_PosX, textY);
            DXF_MLTEXT(label, g_fntX, g_Brush, pi_PosX, textY, pi_param);
        }

        private string Get_PressSenorKit_IndoorName()
        {
            string result = "";
            // There is no break, so the name of the last matching indoor wins; the result is empty
            // when none has a kit.
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (DA.IsThere_PressSensorKit(dtViwIndoor[i]["INDR_Index"].ToString()))
                {
                    result = dtViwIndoor[i]["INDR_UName"].ToString();
                }
            }
            return result;
        }

        public int Calc_LowerRCLocation()
        {
            int result = 0;
            // Each network beyond the second adds 8; a null list or two or fewer networks gives 0.
            // Example: 5 networks give 24.
            if (gLst_Network != null && gLst_Network.Count > 2)
            {
                result = 8 * (gLst_Network.Count - 2);
            }
            return result;
        }

        public int Calc_OptionUnits_MaxNos(List<List<RcOptionUnit>> p_OptionUnits)
        {
            int result = 0;
            // Returns the size of the longest inner list; an empty outer list gives 0.
            foreach (List<RcOptionUnit> p_OptionUnit in p_OptionUnits)
            {
                if (p_OptionUnit.Count > result)
                {
                    result = p_OptionUnit.Count;
                }
            }
            return result;
        }

        private int Get_Rb_Cnct_IndrNos(int pi_idx)
        {
            int indrCount = 0;
            int rbDanInfo = g_RbUnit[pi_idx].RbDanInfo;
            // RbDanInfo is used as a 1-based start index; the count covers the run of consecutive
            // units sharing it. Example: RbDanInfo 3 with indices 2, 3 and 4 sharing it gives 3.
            for (int i = rbDanInfo - 1; i < g_dtViwIndr.Count; i++)
            {
                if (g_RbUnit[i].RbDanInfo != rbDanInfo)
                {
                    break;
                }
                indrCount++;
            }
            return indrCount;
        }

        private int get_WhatNumbers_RB8Line(_StEdIndx[] p_NzlIndr)
        {
            int usedNozzles = 0;
            for (int i = 0; i < p_NzlIndr.Length; i++)
            {
                // A nozzle counts as used when its start index is non-negative.
                if (p_NzlIndr[i].strtIdx >= 0)
                {
                    usedNozzles++;
                }
            }
            return usedNozzles;
        }

        private bool Is_Across_Rooms(int pi_RCGr)
        {
            bool result = false;
            // Group 0 is never treated as spanning rooms.
            if (pi_RCGr == 0)
            {
                return result;
            }
            DataTable d_RoomIndoor = ClsSTC_GLB.STC_GLB.mgo_Dba.get_D_RoomIndoor(0, 0, enm_Series.V2.ToString(), 0);
            if (d_RoomIndoor.Rows.Count == 0)
            {
                return result;
            }
            bool roomFound = false;
            bool hasLeakSensor = false;
            string firstRoom = string.Empty;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].RCGr != pi_RCGr)
                {
                    continue;
                }
                string iNDR_Index = g_IndrUnit[i].INDR_Index;
                foreach (DataRow row in d_RoomIndoor.Rows)
                {
                    if (iNDR_Index == row["INDR_Index"].ToString())
                    {
                        if (!roomFound)
                        {
                            // A room key is FloorIndex and RoomIndex joined as text; the first key
                            // found for the group becomes the reference for all later rows.
                            firstRoom = row["FloorIndex"].ToString() + row["RoomIndex"].ToString();
                            roomFound = true;
                        }
                        else if (firstRoom != row["FloorIndex"].ToString() + row["RoomIndex"].ToString())
                        {
                            result = true;
                        }
                    }
                    // Inside the room-row loop, option units belonging to this indoor are checked
                    // for a leak sensor, whether or not the current room row matched.
                    foreach (List<RcOptionUnit> g_OptionUnit in g_OptionUnits)
                    {
                        foreach (RcOptionUnit item in g_OptionUnit)
                        {
                            if (!(item.INDR_Index != iNDR_Index))
                            {
                                switch (DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, item.Optn_Kind.ToString())))
                                {
                                    case enm_R32Safe.LeakSensor:
                                        hasLeakSensor = true;
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            // True only when the group covers more than one room and at least one of its indoors
            // has a leak sensor option.
            return result & hasLeakSensor;
        }

        private bool HasR32OptionP()
        {
            try
            {
                DataTable r32Options = DA.MakeDT_R32Option(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx));
                foreach (DataRow row in r32Options.Rows)
                {
                    // Enum.Parse throws on a name it does not know; the catch below then logs to
                    // the console and the method returns false.
                    enm_R32Safe result = (enm_R32Safe)Enum.Parse(typeof(enm_R32Safe), row["R32Safe"].ToString());
                    // Returns true at the first expansion kit or shut-off valve option.
                    if (result == enm_R32Safe.ExpKit || result == enm_R32Safe.ShutValve)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("HasR32OptionP: {0}", ex);
            }
            return false;
        }


        private bool Is_AllIndoor_AHU()
        {
            bool result = true;
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                // Any indoor whose converted type is not 30005 ends the scan with false; an empty
                // list gives true.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30005)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
    }
}

/*
 * Turns drawing calls into DXF records when gb_DXFMode is set, and builds the indoor wiring
 * tables. Each DXF helper first resets the shared buffers gd_PosX, gd_PosY and gs_Data with
 * init_DXFPara, then passes them to mgo_Dba.Ins_T_DXF with a number from get_DXFSeqNo and a kind
 * code: 0 for size, 2 or 11 for a rectangle, 7 for text. The scan helpers walk indoor units by
 * index, looking for ones whose FutureFlag is 0. The table builders send group numbers and RC
 * types to DA and write the returned line numbers back into g_IndrUnit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Inst_Const.CustomTool;

namespace Inst_Const.Modure
{
    public partial class DrawWiring
    {
        #region DXF
        /// <summary>
        /// Corners go (x,y), (x+w,y), (x+w,y+h), (x,y+h); for example, (10,20) with size 30x40
        /// gives (10,-20), (40,-20), (40,-60), (10,-60) once Y is negated. Dashed outlines use kind
        /// 11, solid ones kind 2.
        /// </summary>
        private void DXF_Indoor(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, Boolean pb_Dash)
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
                // Y is negated so that downward screen offsets become negative DXF coordinates.
                for (int i = 0; i < 4; i++) { gd_PosY[i] *= -1; }

                if (pb_Dash) ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 11, gd_PosX, gd_PosY, gs_Data);
                else ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 2, gd_PosX, gd_PosY, gs_Data);
            }
        }
        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY)
        {
            // Text that is blank after trimming writes no record.
            if (ps_Text.Trim() == "") return;

            if (gb_DXFMode)
            {
                init_DXFPara();
                gs_Data[0] = ps_Text;
                SizeF si = _g.MeasureString(ps_Text, p_font);
                // The record stores half the measured text height, rounded to two decimals; a
                // measured height of 13.7 gives "6.85".
                gs_Data[1] = Utils.RoundNumber((double)si.Height / 2.0, 2).ToString();
                gd_PosX[0] = pi_PosX;
                // The Y value is negated in the same way as the rectangle corners.
                gd_PosY[0] = -Utils.RoundNumber((double)pf_PosY, 2);
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 7, gd_PosX, gd_PosY, gs_Data);
            }
        }
        private void DXF_Size()
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                // The size record takes the bitmap width and height without negating either one.
                gd_PosX[0] = g_Bitmap.Width;
                gd_PosY[0] = g_Bitmap.Height;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 0, gd_PosX, gd_PosY, gs_Data);
            }
        }

        #endregion DXF

        /// <summary>
        /// Returns true only for a group of exactly one unit (FstIdx equals LstIdx) whose INDR_Type
        /// is 30001 or 30002.
        /// </summary>
        private Boolean Is_RCGrDXKOne(WireGroup p_RG)
        {
            Boolean isRCGrDXKOne = false;

            if (p_RG.FstIdx == p_RG.LstIdx)
            {
                if (g_IndrUnit[p_RG.FstIdx].INDR_Type == 30001 ||
                    g_IndrUnit[p_RG.FstIdx].INDR_Type == 30002) isRCGrDXKOne = true;
            }

            return isRCGrDXKOne;
        }
        /// <summary>
        /// The scan includes pi_idx itself and runs to the end of dtViwIndoor.
        /// </summary>
        private Boolean HasRealIndoor_AfterMe(int pi_idx)
        {
            Boolean hasRealIndoor = false;

            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    hasRealIndoor = true;
                    break;
                }
            }
            return hasRealIndoor;
        }
        /// <summary>
        /// The scan starts after pi_idx; each later unit with RBinfo of 0 or more starts a further
        /// scan through HasRealIndoor_SameRb, so the work can grow with the square of the unit
        /// count.
        /// </summary>
        private Boolean HasRealIndoorRb_AfterMe(int pi_idx)
        {
            Boolean hasRealIndoor = false;
            int idxNext = pi_idx + 1;

            if (dtViwIndoor.Count > idxNext)
            {
                for (int i = idxNext; i < dtViwIndoor.Count; i++)
                {
                    if (g_RbUnit[i].RBinfo >= 0 && HasRealIndoor_SameRb(i))
                    {
                        hasRealIndoor = true;
                        break;
                    }
                }
            }
            return hasRealIndoor;
        }
        /// <summary>
        /// Returns the RBinfo of the first unit after pi_idx whose FutureFlag is 0, or -1 if there
        /// is none or pi_idx is the last unit.
        /// </summary>
        private int What_RealUnit_NextRb(int pi_idx)
        {
            int nRBinfo = -1;
            int idxNext = pi_idx + 1;

            if (dtViwIndoor.Count > idxNext)
            {
                for (int i = idxNext; i < dtViwIndoor.Count; i++)
                {
                    if (g_IndrUnit[i].FutureFlag == 0)
                    {
                        nRBinfo = g_RbUnit[i].RBinfo;
                        break;
                    }
                }
            }

            return nRBinfo;
        }

        /// <summary>
        /// The scan does not stop when a unit fails to match, so a matching unit further down the
        /// list still counts.
        /// </summary>
        private Boolean HasRealIndoor_SameRb(int pi_idx)
        {
            Boolean hasRealIndoor = false;
            int dan = g_RbUnit[pi_idx].CurrentDan;

            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].CurrentDan == dan &&
                   (g_RbUnit[i].RbDanInfo == g_RbUnit[pi_idx].RbDanInfo) && g_IndrUnit[i].FutureFlag == 0)
                {
                    hasRealIndoor = true;
                    break;
                }
            }
            return hasRealIndoor;
        }
        /// <summary>
        /// The scan stops at the first change of NozzleNo, so only the unbroken run that starts at
        /// pi_idx is checked.
        /// </summary>
        private Boolean HasRealIndoor_SameRb4Nozzle(int pi_idx)
        {
            Boolean hasRealIndoor = false;
            int nozzle = g_RbUnit[pi_idx].NozzleNo;

            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].NozzleNo != nozzle) break;

                if (g_IndrUnit[i].FutureFlag == 0)
                {
                    hasRealIndoor = true;
                    break;
                }
            }
            return hasRealIndoor;
        }

        /// <summary>
        /// Make_IndoorGrLineInfo must run first, because its result, gdt_IndoorRcLine, is what
        /// Make_IndoorGrpLineInfo fills in.
        /// </summary>
        public void Make_WiringRcInfo_Datatable() // This function will be dataacess layer call for wiringrcinformation
        {
            DataTable dtWiring = Make_WiringGrInfo();
            DataTable dtLine = Make_IndoorRCInfo();

            gdt_IndoorRcLine = DA.Make_IndoorGrLineInfo(dtLine, gdt_IndrOptn);
            DA.Make_IndoorGrpLineInfo(dtWiring, gdt_IndoorRcLine);
            for (int i = 0; i < gdt_IndoorRcLine.Rows.Count; i++)
            {
                // CnectOrder is 1-based and becomes a 0-based index; "3" maps to g_IndrUnit[2].
                // Rows that fall outside the array are skipped.
                int nCnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorRcLine.Rows[i]["CnectOrder"].ToString()) - 1;
                if (nCnectOrder >= 0 && nCnectOrder < g_IndrUnit.Length) g_IndrUnit[nCnectOrder].LineNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_IndoorRcLine.Rows[i]["Indoor_LineNos"].ToString());
            }
        } // Combine wiringrcinformation  

        private DataTable Make_WiringGrInfo()
        {
            // Clone copies only the schema of table 4, so the new table starts with no rows.
            DataTable dt = Utils._dstOutdoor.Tables[4].Clone();
            dt.Clear();
            string outIdx = Utils._dtRowOutdoor["Outdr_Index"].ToString();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataRow row = dt.NewRow();
                row["Outdr_Index"] = outIdx;
                row["Series"] = Utils._Series;
                row["CnectOrder"] = i + 1;
                row["RCGrNo"] = Whatch_ZeroGrNo(i, g_IndrUnit[i].RCGr);
                dt.Rows.Add(row);
            }

            return dt;
        }
        private int Whatch_ZeroGrNo(int pi_idx, int pi_Gr)
        {
            int RCGrNo = pi_Gr;

            // For example, unit index 2 with RCGr 3, where getSameRcGrNos(3) returns 1, gets 0.
            if (pi_Gr == pi_idx + 1 && getSameRcGrNos(pi_Gr) <= 1) RCGrNo = 0;

            return RCGrNo;
        }    // Description: 한 개만 있는 RC Group배선을 그리지 못 하도록 0으로 지워버림
        private DataTable Make_IndoorRCInfo()
        {
            // RC types are filled by row position, which relies on the view rows being in the same
            // order as g_IndrUnit.
            DataTable dt = g_dtViwIndr.ToTable().Copy();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["RC1_Type"] = g_IndrUnit[i].RcType[0];
                dt.Rows[i]["RC2_Type"] = g_IndrUnit[i].RcType[1];
            }

            return dt;
        }
    }
} // namespace

using System;
using System.Data;
using System.Data.OleDb;
using Inst_Draw.Module;
using Inst_Draw.Module.ClsSTC_GLB;

namespace Inst_Draw
{
    /// <summary>
    /// The catalogue and drawing-table reads the drawing's modules call in forms the other parts
    /// hold (NewVRF's get_Outdoor_HrFlag_OutdrType without the series, 004/006's three-argument
    /// Get_M_RPSMAX_Pct, 004's Get_VRF_OutdoorMS) and the room sibling of Ins_D_FloorDraw.
    /// </summary>
    public partial class MDB_Access
    {
        /// <summary>Rows of a query whose values go in as parameters (the ? marks in order).</summary>
        private DataTable SelectByParams(string ps_Sql, params object[] po_Values)
        {
            DataTable dt = new DataTable();
            try
            {
                if (cnnect == null || cnnect.State.ToString() != "Open")
                {
                    if (MDB_Open() != 0) return dt;
                }
                OleDbCommand cmd = new OleDbCommand(ps_Sql, cnnect);
                for (int i = 0; i < po_Values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, po_Values[i]);
                }
                new OleDbDataAdapter(cmd).Fill(dt);
            }
            catch (Exception e)
            {
                SubMessageOut(1, "SelectByParams: " + e.Message.ToString());
            }
            return dt;
        }

        /// <summary>Writes the rooms' drawing settings held in Utils._dt_D_RoomDraw to D_RoomDraw.</summary>
        public int Ins_D_RoomDraw()
        {
            if (Utils._dt_D_RoomDraw == null) return 0;
            if (string.IsNullOrEmpty(Utils._dt_D_RoomDraw.TableName)) Utils._dt_D_RoomDraw.TableName = "D_RoomDraw";
            return DEL_INS_D_DRW_Table(Utils._dt_D_RoomDraw);
        }

        /// <summary>
        /// HrFlag of an outdoor type of a series (M_OutdrType of the types M_Series lists for the
        /// series); a type the series does not list is looked up without the series.
        /// </summary>
        public int get_Outdoor_HrFlag_OutdrType_Series(string ps_Series, int pi_OutDR_Type)
        {
            DataTable dt = SelectByParams("SELECT M_OutdrType.HrFlag AS HrFlag FROM M_OutdrType INNER JOIN M_Series ON M_OutdrType.OutDR_Type = M_Series.Outdr_Type WHERE M_Series.Series = ? AND M_OutdrType.OutDR_Type = ?", ps_Series, pi_OutDR_Type);
            if (dt.Rows.Count > 0) return STC_GLB.Cnvrt_int(0, dt.Rows[0]["HrFlag"].ToString());
            return get_Outdoor_HrFlag_OutdrType(pi_OutDR_Type.ToString());
        }

        /// <summary>
        /// The modules of every combined outdoor model (M_Outdr_Comb): the combined model
        /// (OutDR_Model), the module's place (Conpo_No) and the module's catalogue row (M_Outdoor,
        /// its model as OutDR_SubModel). ps_Where narrows it ("" = all).
        /// </summary>
        public DataTable Get_VRF_OutdoorMS(string ps_Where)
        {
            DataTable dt = null;
            string strQR = "SELECT M_Outdoor.*, M_Outdr_Comb.OutDR_SubModel AS OutDR_SubModel, M_Outdr_Comb.Conpo_No AS Conpo_No, M_Outdr_Comb.OutDR_Model AS OutDR_Model"
                         + " FROM M_Outdr_Comb INNER JOIN M_Outdoor ON M_Outdr_Comb.OutDR_SubModel = M_Outdoor.OutDR_Model";
            if (!string.IsNullOrEmpty(ps_Where)) strQR += " WHERE " + ps_Where;
            strQR += " ORDER BY M_Outdr_Comb.OutDR_Model, M_Outdr_Comb.Conpo_No";
            executeSelectQuery(strQR, ref dt);
            if (dt != null) dt.TableName = "M_OutdoorMS";
            return dt;
        }

        /// <summary>
        /// PRSMAX0 for a connection percentage of any indoor class, interpolated between the
        /// M_RPSMAX_Pct rows at or below and at or above pd_pct (the model's rows, else those of
        /// model 0, each side on its own). -9999 when a side has no row, -999 on failure.
        /// </summary>
        public double Get_M_RPSMAX_Pct(int pi_OutDR_Model, string HC_Kind, double pd_pct)
        {
            try
            {
                double[] dN = new double[2];
                double[] dLen = new double[2];
                string[] sql = {
                    "SELECT Connect_Pct, PRSMAX0 FROM M_RPSMAX_Pct WHERE Connect_Pct <= ? AND OutDR_Model = ? AND HC_Kind = ? ORDER BY Connect_Pct DESC",
                    "SELECT Connect_Pct, PRSMAX0 FROM M_RPSMAX_Pct WHERE Connect_Pct >= ? AND OutDR_Model = ? AND HC_Kind = ? ORDER BY Connect_Pct" };
                for (int i = 0; i < 2; i++)
                {
                    DataTable dt = SelectByParams(sql[i], pd_pct, pi_OutDR_Model, HC_Kind);
                    if (dt.Rows.Count == 0) dt = SelectByParams(sql[i], pd_pct, 0, HC_Kind);
                    if (dt.Rows.Count == 0) return -9999;
                    dN[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["Connect_Pct"].ToString());
                    dLen[i] = STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                }
                return STC_GLB.LineApproximation(dN[0], dN[1], dLen[0], dLen[1], pd_pct);
            }
            catch (Exception ex)
            {
                SubMessageOut(1, "Get_M_RPSMAX_Pct: " + ex.Message.ToString());
                return -999;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Modure
{
    /// <summary>
    /// Capacity and pipe-size change of one piping system (outdoor unit and its connected indoor
    /// units): the callers hand in the outdoor row (dtRowOutoor), the indoor table (dtIndoor) and
    /// the entered pipe lengths, and read back the actual pipe length and the slim-piping states.
    /// </summary>
    public class UnitCapaChange_Piping
    {
        #region 入出力
        /// <summary>The outdoor unit's row.</summary>
        public DataRow dtRowOutoor = null;
        /// <summary>The indoor units (of the screen, or all of the project).</summary>
        public DataTable dtIndoor = null;
        /// <summary>Pipe lengths of the outdoor trunk ([0] first section, [1] second, [5] third).</summary>
        public List<double> OutdrPipeLength = new List<double>();
        /// <summary>Pipe length from the first separation tube to each connected indoor unit.</summary>
        public List<double> IndrPipeLength = new List<double>();
        /// <summary>The connected indoor unit with the longest pipe.</summary>
        public int MaxPlengthIndrIdx = 0;
        /// <summary>Whether the system is piped with slim (thinner) pipes.</summary>
        public bool Slim_Pipe = false;
        /// <summary>Outdoor unit to the farthest indoor unit.</summary>
        public double realActPipeLength = 0;
        /// <summary>First separation tube to the farthest indoor unit.</summary>
        public double FstSP2Indoor = 0;
        public bool Pipe_Slm_Lquid = false;
        public bool Pipe_Slm_AB = false;
        public bool Pipe_Slm_C = false;
        /// <summary>Text of the connection restriction found by the last check.</summary>
        public string ConnectRestrict = "";
        #endregion

        /// <summary>The indoor units connected to dtRowOutoor, in connection order.</summary>
        private DataView gdv_Connect = null;

        /// <summary>How many connected indoor units there are.</summary>
        public int IndoorPipeLengthNos
        {
            get { return gdv_Connect == null ? 0 : gdv_Connect.Count; }
        }

        /// <summary>
        /// Picks the indoor units of dtIndoor that are connected to dtRowOutoor, in connection
        /// order.
        /// </summary>
        public void Get_ConnectionIndoor()
        {
            if (dtRowOutoor == null || dtIndoor == null)
            {
                gdv_Connect = null;
                return;
            }
            gdv_Connect = new DataView(dtIndoor);
            gdv_Connect.RowFilter = string.Format("Outdr_Index = {0}", STC_GLB.Cnvrt_int(0, dtRowOutoor["Outdr_Index"].ToString()));
            if (dtIndoor.Columns.Contains("CnectOrder"))
            {
                gdv_Connect.Sort = "CnectOrder";
            }
        }

        /// <summary>
        /// The actual pipe length: the outdoor trunk (section [0] for one outdoor unit, [0]+[1]
        /// for two or three, [0]+[1]+[5] for four or more, as the piping check adds them) plus the
        /// pipe to the farthest indoor unit; FstSP2Indoor is that indoor pipe alone.
        /// </summary>
        public void Calc_ActualPPLength()
        {
            double ld_Trunk = 0;
            int li_OutdrCount = 1;
            if (dtRowOutoor != null && dtRowOutoor.Table.Columns.Contains("Outdr_Model"))
            {
                li_OutdrCount = Math.Max(1, new CF_Piping().Get_OutdoorNos(dtRowOutoor["Outdr_Model"].ToString()));
            }
            if (OutdrPipeLength.Count > 0)
            {
                ld_Trunk = OutdrPipeLength[0];
                if (li_OutdrCount >= 2 && OutdrPipeLength.Count > 1)
                {
                    ld_Trunk += OutdrPipeLength[1];
                }
                if (li_OutdrCount >= 4 && OutdrPipeLength.Count > 5)
                {
                    ld_Trunk += OutdrPipeLength[5];
                }
            }
            FstSP2Indoor = 0;
            if (MaxPlengthIndrIdx >= 0 && MaxPlengthIndrIdx < IndrPipeLength.Count)
            {
                FstSP2Indoor = IndrPipeLength[MaxPlengthIndrIdx];
            }
            realActPipeLength = ld_Trunk + FstSP2Indoor;
        }

        /// <summary>
        /// Whether the connected indoor units and their own pipes (D_IndoorPipe rows at dan -1 of
        /// the outdoor unit) match one to one, so every indoor unit has a pipe length.
        /// </summary>
        public bool Compare_IndoorNos_PPLength()
        {
            if (dtRowOutoor == null || gdv_Connect == null)
            {
                return false;
            }
            DataTable ldt_Pipe = STC_GLB.mgo_Dba.get_IndoorPipe(Utils._Series, dtRowOutoor["Outdr_Index"].ToString(), -1);
            int li_Nos = ldt_Pipe == null ? 0 : ldt_Pipe.Rows.Count;
            return li_Nos == gdv_Connect.Count;
        }

        /// <summary>
        /// Which parts may take slim pipes, by the slim-piping conditions the drawing checks
        /// (M_SlmPP_Cndtn): the main pipes A/B by the actual length, the pipes after the first
        /// separation tube (C) also by FstSP2Indoor, the liquid pipe by the outdoor unit's height
        /// difference. All are false unless Slim_Pipe is set.
        /// </summary>
        public void Check_Pipe_Sliming_Enable()
        {
            DrawPiping lo_Draw = new DrawPiping();
            double ld_Height = 0;
            if (dtRowOutoor != null && dtRowOutoor.Table.Columns.Contains("HeightDiff"))
            {
                ld_Height = STC_GLB.Cnvrt_Double(dtRowOutoor["HeightDiff"].ToString());
            }
            Pipe_Slm_AB = lo_Draw.Check_Enable_SlimPiping_AB(Slim_Pipe, realActPipeLength);
            Pipe_Slm_C = lo_Draw.Check_Enable_SlimPiping_C(Slim_Pipe, realActPipeLength, FstSP2Indoor);
            Pipe_Slm_Lquid = lo_Draw.Check_Enable_SlimPiping_Liquid(Slim_Pipe, (int)enm_Piping.Lquid, ld_Height);
        }

        /// <summary>
        /// Pipe B of the outdoor unit (Utils.pd_PipeB* / ps_PipeB*, as CommonModule.get_PipeDiaOfPipeB
        /// sets them); where slim piping applies the thin sizes (Th_ columns of M_PipeSize_B) are
        /// taken instead: gas and discharge with pb_Slm_AB, liquid with pb_Slm_Lq.
        /// </summary>
        public void get_SlimPipeDiaOfPipeB(string ps_Series, DataRow pdr_Outdoor, bool pb_Slm_AB, bool pb_Slm_Lq)
        {
            double ld_PLngth = STC_GLB.Cnvrt_Double(pdr_Outdoor["realActPLength"].ToString());
            if (ld_PLngth == 0)
            {
                ld_PLngth = STC_GLB.Cnvrt_Double(pdr_Outdoor["ActPLength"].ToString());
            }
            new CommonModule().get_PipeDiaOfPipeB(ps_Series, pdr_Outdoor["Outdr_Model"].ToString(), ld_PLngth);
            if (!pb_Slm_AB && !pb_Slm_Lq)
            {
                return;
            }

            int li_SumHp = 0;
            DataTable ldt_Comb = STC_GLB.mgo_Dba.Get_OutdoorCombineName(pdr_Outdoor["Outdr_Model"].ToString());
            foreach (DataRow ldr in ldt_Comb.Rows)
            {
                li_SumHp += STC_GLB.Cnvrt_int(0, ldr["HP"].ToString());
            }
            DataTable ldt = STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, ps_Series, li_SumHp, STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), ld_PLngth);
            if (ldt == null || ldt.Rows.Count == 0)
            {
                return;
            }
            DataRow ldr_B = ldt.Rows[0];
            if (pb_Slm_AB && ldt.Columns.Contains("Th_PPDia_Gas") && ldr_B["Th_PPDia_Gas"].ToString() != "")
            {
                Utils.pd_PipeBGas = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Gas"].ToString())), 2);
                Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Gas"].ToString());
                Utils.ps_PipeBGas_ft = ldr_B["Th_PPDia_Gas_ft"].ToString();
                Utils.pd_PipeBDsc = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Dsc"].ToString())), 2);
                Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Dsc"].ToString());
                Utils.ps_PipeBDsc_ft = ldr_B["Th_PPDia_Dsc_ft"].ToString();
            }
            if (pb_Slm_Lq && ldt.Columns.Contains("Th_PPDia_Liquid") && ldr_B["Th_PPDia_Liquid"].ToString() != "")
            {
                Utils.pd_PipeBLiquid = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Liquid"].ToString())), 2);
                Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(ldr_B["Th_PPDia_Liquid"].ToString());
                Utils.ps_PipeBLiquid_ft = ldr_B["Th_PPDia_Liquid_ft"].ToString();
            }
        }
    }
}

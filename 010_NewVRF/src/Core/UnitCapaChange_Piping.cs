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
    }
}

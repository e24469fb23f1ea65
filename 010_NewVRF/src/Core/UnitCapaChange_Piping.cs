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
        /// <summary>The connection ratio of the last capacity calculation ("n %"), as
        /// Outdoor_Capa_Class.ConnectRestrict gives it.</summary>
        public string ConnectRestrict = "";

        /// <summary>The pipes of the system for T_PipeLength: kind (1 gas, 2 liquid), diameter, length.</summary>
        private List<Tuple<int, string, double>> gl_Pipes = new List<Tuple<int, string, double>>();
        #endregion

        /// <summary>The indoor units connected to dtRowOutoor, in connection order.</summary>
        private DataView gdv_Connect = null;

        /// <summary>How many indoor pipe lengths Calc_Pipe_Dia found.</summary>
        public int IndoorPipeLengthNos
        {
            get { return IndrPipeLength.Count; }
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
        /// Whether the connected indoor units and the own pipe lengths Calc_Pipe_Dia found match one
        /// to one, so every indoor unit has a pipe length.
        /// </summary>
        public bool Compare_IndoorNos_PPLength()
        {
            if (dtRowOutoor == null || gdv_Connect == null)
            {
                return false;
            }
            return IndrPipeLength.Count == gdv_Connect.Count;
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

        /// <summary>
        /// Recalculates the capacities of the outdoor unit and its connected indoor units with the
        /// actual pipe length (realActPLength taken as ActPLength), as CF_Piping's
        /// ActualPipeLengthModified_Unit does for the project tables, but on dtRowOutoor / dtIndoor.
        /// The results are taken only when the calculation succeeds (Outdr_Status 0); true when
        /// the outdoor model or an indoor model changed.
        /// </summary>
        public bool Do_UnitCapaChange_Piping()
        {
            if (dtRowOutoor == null || dtIndoor == null || gdv_Connect == null || gdv_Connect.Count == 0)
            {
                return false;
            }
            if (STC_GLB.Cnvrt_Double(dtRowOutoor["realActPLength"].ToString()) == 0)
            {
                return false;
            }
            DataRow ldr_Outer = dtRowOutoor.Table.NewRow();
            ldr_Outer.ItemArray = dtRowOutoor.ItemArray;
            ldr_Outer["ActPLength"] = ldr_Outer["realActPLength"];
            return CalcCapacity(ldr_Outer);
        }

        /// <summary>
        /// Runs the series' capacity calculation on a copy of the connected indoor units and takes
        /// the result back into dtRowOutoor / dtIndoor when it succeeds; true when a model changed.
        /// </summary>
        private bool CalcCapacity(DataRow pdr_Outer)
        {
            DataRow[] ldr_Inners = new DataRow[gdv_Connect.Count];
            DataTable ldt_Indoors = dtIndoor.Clone();
            for (int i = 0; i < gdv_Connect.Count; i++)
            {
                ldr_Inners[i] = gdv_Connect[i].Row;
                ldt_Indoors.Rows.Add(ldr_Inners[i].ItemArray);
            }
            Outdoor_Capa_Class lo_Capa = new Outdoor_Capa_Class();
            if (Utils._Series == enm_Series.FM.ToString())
            {
                lo_Capa.OutdoorSystemizedCalc_FM(pdr_Outer, true, ref ldt_Indoors);
            }
            else
            {
                lo_Capa.OutdoorSystemizedCalc(pdr_Outer, ref ldt_Indoors);
            }
            ConnectRestrict = lo_Capa.ConnectRestrict;
            if (STC_GLB.Cnvrt_int(0, pdr_Outer["Outdr_Status"].ToString()) != 0)
            {
                return false;
            }
            bool lb_Change = dtRowOutoor["Outdr_Model"].ToString() != pdr_Outer["Outdr_Model"].ToString();
            for (int i = 0; i < ldr_Inners.Length && i < ldt_Indoors.Rows.Count; i++)
            {
                if (ldr_Inners[i]["INDR_Model"].ToString() != ldt_Indoors.Rows[i]["INDR_Model"].ToString())
                {
                    lb_Change = true;
                }
                foreach (DataColumn ldc in ldt_Indoors.Columns)
                {
                    if (!ldr_Inners[i].Table.Columns.Contains(ldc.ColumnName))
                    {
                        continue;
                    }
                    if (ldr_Inners[i].Table.Columns[ldc.ColumnName].ReadOnly)
                    {
                        continue;
                    }
                    ldr_Inners[i][ldc.ColumnName] = ldt_Indoors.Rows[i][ldc];
                }
            }
            foreach (DataColumn ldc in pdr_Outer.Table.Columns)
            {
                if (ldc.ColumnName != "ActPLength")
                {
                    dtRowOutoor[ldc.ColumnName] = pdr_Outer[ldc];
                }
            }
            return lb_Change;
        }

        /// <summary>
        /// The connected indoor units of a cooling-only outdoor unit (DataAccessIF_Class.
        /// get_ConnectedOutdoor_CHFlag 1) have no heating: their heating temperature, load and
        /// capacity are cleared, as UnitConversion does for the list.
        /// </summary>
        public void Do_Check_Temp_ConnectIndoor()
        {
            if (dtRowOutoor == null || gdv_Connect == null)
            {
                return;
            }
            DataAccessIF_Class lo_DIF = new DataAccessIF_Class();
            if (lo_DIF.get_ConnectedOutdoor_CHFlag(dtRowOutoor["Series"].ToString(), dtRowOutoor["Outdr_Index"].ToString()) != 1)
            {
                return;
            }
            foreach (DataRowView ldrv in gdv_Connect)
            {
                foreach (string ls_Col in new string[] { "xTempH", "xRqHC", "xHC" })
                {
                    if (ldrv.Row.Table.Columns.Contains(ls_Col))
                    {
                        ldrv.Row[ls_Col] = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The pipes of the system and their lengths: the connected indoor units, their own pipe
        /// lengths (D_IndoorPipe at dan -1, in connection order) and the longest of them, then the
        /// sizes - pipe B (CommonModule.get_PipeDiaOfPipeB) over the outdoor side up to the first
        /// separation tube, pipe C (M_PipeSize_C by the connected units' total capacity code) from
        /// there to the farthest unit's own pipe, and pipe D (M_PipeSize_D by each unit's capacity
        /// code) for each unit's own pipe.
        /// </summary>
        public void Calc_Pipe_Dia()
        {
            Get_ConnectionIndoor();
            IndrPipeLength.Clear();
            gl_Pipes.Clear();
            if (dtRowOutoor == null || gdv_Connect == null)
            {
                return;
            }
            string ls_Series = dtRowOutoor["Series"].ToString();
            string ls_OutdrIdx = dtRowOutoor["Outdr_Index"].ToString();
            int li_OutDR_Type = STC_GLB.Cnvrt_int(0, dtRowOutoor["Outdr_Type"].ToString());

            DataTable ldt_Pipe = STC_GLB.mgo_Dba.get_IndoorPipe(ls_Series, ls_OutdrIdx, -1);
            if (ldt_Pipe == null)
            {
                return;
            }
            DataView ldv_Pipe = new DataView(ldt_Pipe);
            if (ldt_Pipe.Columns.Contains("CnectOrder"))
            {
                ldv_Pipe.Sort = "CnectOrder";
            }
            double ld_Max = -1;
            for (int i = 0; i < ldv_Pipe.Count; i++)
            {
                double ld_Len = STC_GLB.Cnvrt_Double(ldv_Pipe[i]["Plength"].ToString());
                IndrPipeLength.Add(ld_Len);
                if (ld_Len > ld_Max)
                {
                    ld_Max = ld_Len;
                    MaxPlengthIndrIdx = i;
                }
            }

            double ld_Real = STC_GLB.Cnvrt_Double(dtRowOutoor["realActPLength"].ToString());
            if (ld_Real == 0)
            {
                ld_Real = STC_GLB.Cnvrt_Double(dtRowOutoor["ActPLength"].ToString());
            }
            realActPipeLength = ld_Real;
            FstSP2Indoor = ld_Max > 0 ? ld_Max : 0;
            // The outdoor side as one section, so Calc_ActualPPLength gives back the same actual
            // length.
            OutdrPipeLength.Clear();
            OutdrPipeLength.Add(Math.Max(0, ld_Real - FstSP2Indoor));

            // Pipe B: outdoor side, up to the first separation tube.
            new CommonModule().get_PipeDiaOfPipeB(ls_Series, dtRowOutoor["Outdr_Model"].ToString(), ld_Real);
            AddPipes(Utils.ps_PipeBGas, Utils.ps_PipeBLiquid, OutdrPipeLength[0]);

            // Pipe C: from the first separation tube towards the units.
            double ld_Ttl = 0;
            List<DataRow> ll_Sizes = new List<DataRow>();
            foreach (DataRowView ldrv in gdv_Connect)
            {
                DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, ldrv["INDR_Model"].ToString()));
                double ld_CD = ldt_Spec.Rows.Count > 0 ? STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["INDR_ModelCD"].ToString()) : 0;
                ld_Ttl += ld_CD;
                DataTable ldt_D = STC_GLB.mgo_Dba.Get_M_PipeSize_D(ls_Series, ld_CD, li_OutDR_Type, 0);
                ll_Sizes.Add(ldt_D != null && ldt_D.Rows.Count > 0 ? ldt_D.Rows[0] : null);
            }
            DataTable ldt_C = STC_GLB.mgo_Dba.Get_M_PipeSize_C(ls_Series, ld_Ttl, li_OutDR_Type);
            if (ldt_C != null && ldt_C.Rows.Count > 0 && MaxPlengthIndrIdx < IndrPipeLength.Count)
            {
                AddPipes(ldt_C.Rows[0]["PPDia_Gas"].ToString(), ldt_C.Rows[0]["PPDia_Liquid"].ToString(),
                    FstSP2Indoor - IndrPipeLength[MaxPlengthIndrIdx]);
            }

            // Pipe D: each unit's own pipe.
            for (int i = 0; i < ll_Sizes.Count && i < IndrPipeLength.Count; i++)
            {
                if (ll_Sizes[i] != null)
                {
                    AddPipes(ll_Sizes[i]["PPDia_Gas"].ToString(), ll_Sizes[i]["PPDia_Liquid"].ToString(), IndrPipeLength[i]);
                }
            }
        }

        private void AddPipes(string ps_Gas, string ps_Liquid, double pd_Length)
        {
            if (pd_Length <= 0)
            {
                return;
            }
            gl_Pipes.Add(Tuple.Create(1, Utils.ConvertDecimalSeparator(ps_Gas), pd_Length));
            gl_Pipes.Add(Tuple.Create(2, Utils.ConvertDecimalSeparator(ps_Liquid), pd_Length));
        }

        /// <summary>
        /// Writes the pipes of Calc_Pipe_Dia (with the slim sizes after Slim_Piping) into
        /// T_PipeLength for the outdoor unit, replacing its rows (kind 1 gas, 2 liquid).
        /// </summary>
        public void set_PipeDia2TPipeLength()
        {
            if (dtRowOutoor == null)
            {
                return;
            }
            string ls_OutdrIdx = dtRowOutoor["Outdr_Index"].ToString();
            string ls_Series = dtRowOutoor["Series"].ToString();
            STC_GLB.mgo_Dba.Delete_T_PipeLength(ls_OutdrIdx, ls_Series);
            foreach (Tuple<int, string, double> lt in gl_Pipes)
            {
                STC_GLB.mgo_Dba.Ins_T_PipeLength(ls_OutdrIdx, ls_Series, lt.Item1, lt.Item2, lt.Item3);
            }
        }

        /// <summary>
        /// Applies slim piping when Slim_Pipe is set and the slim conditions allow it
        /// (Check_Pipe_Sliming_Enable): the outdoor row is marked (SlmPPFlg, SlmAppFlg,
        /// SlmActPLength), pipe B takes its thin sizes, and the capacities are recalculated with
        /// the actual length. False when slim piping does not apply or the calculation fails.
        /// </summary>
        public bool Slim_Piping()
        {
            if (!Slim_Pipe || dtRowOutoor == null)
            {
                return false;
            }
            if (gdv_Connect == null)
            {
                Get_ConnectionIndoor();
            }
            Check_Pipe_Sliming_Enable();
            if (!Pipe_Slm_AB && !Pipe_Slm_C && !Pipe_Slm_Lquid)
            {
                return false;
            }
            string ls_Series = dtRowOutoor["Series"].ToString();
            if (gl_Pipes.Count >= 2)
            {
                string ls_GasB = gl_Pipes[0].Item2;
                string ls_LiqB = gl_Pipes[1].Item2;
                get_SlimPipeDiaOfPipeB(ls_Series, dtRowOutoor, Pipe_Slm_AB, Pipe_Slm_Lquid);
                gl_Pipes[0] = Tuple.Create(1, Utils.ConvertDecimalSeparator(Utils.ps_PipeBGas), gl_Pipes[0].Item3);
                gl_Pipes[1] = Tuple.Create(2, Utils.ConvertDecimalSeparator(Utils.ps_PipeBLiquid), gl_Pipes[1].Item3);
                gb_SlimChanged = ls_GasB != gl_Pipes[0].Item2 || ls_LiqB != gl_Pipes[1].Item2;
            }
            dtRowOutoor["SlmPPFlg"] = 1;
            dtRowOutoor["SlmAppFlg"] = 1;
            dtRowOutoor["SlmActPLength"] = realActPipeLength;

            DataRow ldr_Outer = dtRowOutoor.Table.NewRow();
            ldr_Outer.ItemArray = dtRowOutoor.ItemArray;
            if (realActPipeLength > 0)
            {
                ldr_Outer["ActPLength"] = realActPipeLength;
            }
            CalcCapacity(ldr_Outer);
            return STC_GLB.Cnvrt_int(0, dtRowOutoor["Outdr_Status"].ToString()) == 0;
        }

        /// <summary>Whether Slim_Piping put a thinner pipe than the standard one.</summary>
        private bool gb_SlimChanged = false;

        /// <summary>
        /// Decides whether slim piping succeeded, i.e. some pipe of the system really became
        /// thinner (Utils._SlmSuccess, as CommonModule.Slim_Success_Flag decides it for the
        /// drawn pipes), and stores it in the outdoor row's SlmSuccess.
        /// </summary>
        public void Slim_Pipe_Length()
        {
            if (gb_SlimChanged)
            {
                Utils._SlmSuccess = true;
            }
            if (dtRowOutoor != null)
            {
                dtRowOutoor["SlmSuccess"] = Utils._SlmSuccess ? 1 : 0;
            }
        }
    }
}

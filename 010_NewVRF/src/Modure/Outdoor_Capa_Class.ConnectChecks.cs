/*
 * Runs the connection checks used when an outdoor unit is validated against its connected indoor
 * units. Database lookups through STC_GLB.mgo_Dba return default outdoor types,
 * connect-restriction rows and banned three-model combinations, and the helpers reduce these to
 * minimum percentages and limits. Check_MultiTenant compares real indoor capacity with the outdoor
 * spec. Depending on how many combination rows the outdoor model has, it retries against one or
 * two module capacities through Calc_RealIndrOutdoor_Capa, which can redistribute indoor capacity.
 * The pipe-length coefficient methods read row 0 of Utils._dtStdUnit, so that table must be loaded
 * before they run.
 */
using ClosedXML.Excel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace NewVRF.Modure
{
    using ClsSTC_GLB;

    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Pairs one outdoor row with the table of indoor units connected to it; g_FMList collects
        /// these pairs.
        /// </summary>
        struct OutrInnrTbl
        {
            public DataRow dtR_Outdoor;
            public DataTable dtbl_Indoor;
        }

        CommonModule CM = new CommonModule();
        DataAccess_Class DA = new DataAccess_Class();
        /// <summary>
        /// Class-wide permission factor, starting at 1.0.
        /// </summary>
        double gd_Permission = 1.0;
        List<OutrInnrTbl> g_FMList = new List<OutrInnrTbl>();

        /// <summary>
        /// Clears the model and MA_Flag when the outdoor type has a nonzero alternative or the
        /// model check returns -1. The type itself is replaced only in the first case, so a
        /// discontinued model keeps its type. The row is changed in place.
        /// </summary>
        private void Set_Alternative_OutdrType (ref DataRow pdr_Outdoor)
        {
            int li_OutDR_Type = CM.get_Alt_OutDR_Type_M_OutdrType(pdr_Outdoor["Outdr_Type"].ToString());
            int li_mdl_discon = CM.Is_M_OutdoorModel_Sales_discon(pdr_Outdoor["Outdr_Model"].ToString());

            if (li_OutDR_Type != 0 || li_mdl_discon == -1)
            {
                pdr_Outdoor["MA_Flag"] = 0;
                pdr_Outdoor["Outdr_Model"] = 0;

                if (li_OutDR_Type != 0)
                {
                    pdr_Outdoor["Outdr_Type"] = li_OutDR_Type;
                }
            }
        }


        /// <summary>
        /// Returns Connect_From from the first default-type row, or 0 when there is none.
        /// Check_MultiTenant treats that 0 as 50.
        /// </summary>
        private double get_MinLimitPct_OuterType(string ps_Series, int pi_OutDR_Type)
        {
            double ld_lmt = 0;

            DataTable ldt_def = STC_GLB.mgo_Dba.Get_Default_Outdoor_Type(ps_Series, pi_OutDR_Type);

            if (ldt_def.Rows.Count > 0)
            {
                ld_lmt = STC_GLB.Cnvrt_Double (ldt_def.Rows[0]["Connect_From"].ToString());
            }

            return ld_lmt;
        }

        /// <summary>
        /// Kind 0 reads Cnect_Restrct and keeps only distinct positive codes. Any other kind reads
        /// Mixed_Restrict and keeps every distinct code, including 0. For example, Cnect_Restrct
        /// values 0, 2, 2, 5 give [2, 5].
        /// </summary>
        private List<int> get_Indoor_GroupGy_Restrict(int pi_kind, DataTable pdt_indoor)
        {
            List<int> ll_ret = new List<int>();
            string Grgy = "Cnect_Restrct";

            if (pi_kind == 1)
            {
                Grgy = "Mixed_Restrict";
            }

            DataView dv = new DataView(pdt_indoor);
            // ToTable with distinct set to true yields one row per distinct value of the chosen
            // column.
            foreach (var item in dv.ToTable("DistinctTable", true, new string[] { Grgy }).Rows)
            {
                int ii = STC_GLB.Cnvrt_int(0, ((DataRow)item)[Grgy].ToString());

                if (pi_kind == 0 && ii > 0)
                {
                    ll_ret.Add(ii);
                }
                else if (pi_kind != 0)
                {
                    ll_ret.Add(ii);
                }
            }
            return ll_ret;

        }

        /// <summary>
        /// Takes the smallest restrict percentage over every pair of connect code and mixed code.
        /// If either list is empty, no lookup runs and the 9000 sentinel is returned. For example,
        /// pairs that yield 120 and 110 return 110.
        /// </summary>
        private double get_ConnectRestrict_MinPct(int pi_Outdr_Type, List<int> pl_Cnect_Restrcts, List<int> pl_Mixed_Restrict)
        {
            double ld_pct = 9000.0;
            double ld_wk;
            double ld_pct2;

            for (int i = 0; i < pl_Cnect_Restrcts.Count; i++)
            {
                for (int j = 0; j < pl_Mixed_Restrict.Count; j++)
                {
                    ld_pct2 = STC_GLB.mgo_Dba.get_M_ConnectRestrictPct(Utils._Series, pi_Outdr_Type, pl_Cnect_Restrcts[i], pl_Mixed_Restrict[j], out ld_wk);

                    if (ld_pct2 < ld_pct)
                    {
                        ld_pct = ld_pct2;
                    }
                }
            }

            return ld_pct;
        }

        /// <summary>
        /// Builds five limits over every code pair, reading only the first row of each lookup.
        /// Index 0 is the minimum Connect, 1 the minimum Outdr_TmpHiLmt_C, 2 the minimum
        /// RoomTempWBTLmt_C, 3 the maximum RoomTempDBTLmt_H and 4 the minimum MixedLimit. Values of
        /// 0 or below are ignored, so a slot with no positive value keeps its 9000 or -9000
        /// sentinel.
        /// </summary>
        private double[] get_ConnectRestrict_MinLimit(int pi_Outdr_Type, List<int> pl_Cnect_Restrcts, List<int> pl_Mixed_Restrict)
        {
            double[] ld_lmt = { 9000.0, 9000.0, 9000.0, -9000.0, 9000.0 };
            double ld_wk;

            for (int i = 0; i < pl_Cnect_Restrcts.Count; i++)
            {
                for (int j = 0; j < pl_Mixed_Restrict.Count; j++)
                {
                    DataTable ldt_Restrict = STC_GLB.mgo_Dba.get_M_ConnectRestrict(Utils._Series, pi_Outdr_Type, pl_Cnect_Restrcts[i], pl_Mixed_Restrict[j]);

                    if (ldt_Restrict.Rows.Count > 0)
                    {
                        ld_wk = STC_GLB.Cnvrt_Double(ldt_Restrict.Rows[0]["Connect"].ToString());

                        if (ld_wk >0 && ld_wk < ld_lmt[0])
                        {
                            ld_lmt[0] = ld_wk;
                        }

                        ld_wk = STC_GLB.Cnvrt_Double(ldt_Restrict.Rows[0]["Outdr_TmpHiLmt_C"].ToString());

                        if (ld_wk > 0 && ld_wk < ld_lmt[1])
                        {
                            ld_lmt[1] = ld_wk;
                        }

                        ld_wk = STC_GLB.Cnvrt_Double(ldt_Restrict.Rows[0]["RoomTempWBTLmt_C"].ToString());

                        if (ld_wk > 0 && ld_wk < ld_lmt[2])
                        {
                            ld_lmt[2] = ld_wk;
                        }

                        ld_wk = STC_GLB.Cnvrt_Double(ldt_Restrict.Rows[0]["RoomTempDBTLmt_H"].ToString());

                        // Unlike the other four slots, this one keeps the largest value, which is
                        // why it starts at -9000.
                        if (ld_wk > 0 && ld_wk > ld_lmt[3])
                        {
                            ld_lmt[3] = ld_wk;
                        }

                        ld_wk = STC_GLB.Cnvrt_Double(ldt_Restrict.Rows[0]["MixedLimit"].ToString());

                        if (ld_wk > 0 && ld_wk < ld_lmt[4])
                        {
                            ld_lmt[4] = ld_wk;
                        }
                    }
                }
            }
            return ld_lmt;
        }

        /// <summary>
        /// Uses the restrict percentage only when it lies strictly between the minimum and the
        /// requested percentage; otherwise the request stands. With request 130 and minimum 50, a
        /// restrict of 110 gives 110, while 140 or 50 gives 130.
        /// </summary>
        private double ConnectRestrictPcnt(double pd_req_Pct0, double pd_MinPct, double pd_RestPct, int pi_V3Flag)
        {
            double ld_Pcnt = pd_req_Pct0;

            if (pd_MinPct < pd_RestPct && pd_RestPct < pd_req_Pct0)
            {
                ld_Pcnt = pd_RestPct;
            }

            return ld_Pcnt;
        }

        /// <summary>
        /// Only exactly three indoor rows are checked; any other count passes. The three model
        /// codes are looked up in every order, and any match in the banned-combination table
        /// returns false.
        /// </summary>
        private bool Check_ConnectNG_FM(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            bool lb_ret = true;

            if (pdt_Indoor.Rows.Count == 3)
            {
                List<int> ll_ModelCD = new List<int>();

                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    ll_ModelCD.Add(STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString()));
                }

                int[] li_wk = new int[3];

                // The six cases are the six orderings of the three codes, so a match does not
                // depend on the order of the indoor rows.
                for (int i = 0; i < 6; i++)
                {
                    switch (i)
                    {
                        case 0:
                            li_wk[0] = ll_ModelCD[0];
                            li_wk[1] = ll_ModelCD[1];
                            li_wk[2] = ll_ModelCD[2];
                            break;
                        case 1:
                            li_wk[0] = ll_ModelCD[0];
                            li_wk[1] = ll_ModelCD[2];
                            li_wk[2] = ll_ModelCD[1];
                            break;
                        case 2:
                            li_wk[0] = ll_ModelCD[1];
                            li_wk[1] = ll_ModelCD[0];
                            li_wk[2] = ll_ModelCD[2];
                            break;
                        case 3:
                            li_wk[0] = ll_ModelCD[1];
                            li_wk[1] = ll_ModelCD[2];
                            li_wk[2] = ll_ModelCD[0];
                            break;
                        case 4:
                            li_wk[0] = ll_ModelCD[2];
                            li_wk[1] = ll_ModelCD[0];
                            li_wk[2] = ll_ModelCD[1];
                            break;
                        case 5:
                            li_wk[0] = ll_ModelCD[2];
                            li_wk[1] = ll_ModelCD[1];
                            li_wk[2] = ll_ModelCD[0];
                            break;
                    }

                    if (STC_GLB.mgo_Dba.get_M_ConnectinNG_FM(Utils._Series, li_wk).Rows.Count > 0)
                    {
                        lb_ret = false;
                        break;
                    }
                }

            }
            return lb_ret;
        }

        /// <summary>
        /// Adds a class tag to the message and forwards it to the shared log. Any exception is
        /// swallowed, so a logging failure never interrupts a check.
        /// </summary>
        private void SubMessageOut(int pi_Level, string ps_Message)
        {
            try
            {
                string ls_Message = "[Outdoor Capa Class]：" + ps_Message;
                ClsSTC_LOG.STC_LOG.SubMessageOut(pi_Level, ls_Message);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Preference column Utils._strPref[5] equal to 1 selects the first formula set; any other
        /// value selects the second. Position 0 adds a height term, and every other position uses
        /// length alone. For example, with the second set, position 1 and length 50, the result is
        /// 1.0105 - 0.07 = 0.9405 before rounding to three places.
        /// </summary>
        public double Calc_CoolingPipeLengthCoeff(int pi_Pos, double pd_Height, double pd_Length)
        {
            double ld_CoeffC = 1.0;

            if (STC_GLB.Cnvrt_int (0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                if (pi_Pos == 0)
                {
                    ld_CoeffC = 1.0105 - 0.0004266991770801584 * pd_Length - 0.00008289576348674184 * pd_Height;
                }
                else
                {
                    ld_CoeffC = 1.0105 - 0.0004266991770801584 * pd_Length;
                }
            }
            else
            {
                if (pi_Pos == 0)
                {
                    ld_CoeffC = 1.0105 - (pd_Length + 0.16267 * pd_Height * 1.0 / 0.83733) * 0.0014;
                }
                else
                {
                    ld_CoeffC = 1.0105 - pd_Length * 0.0014;
                }
            }

            ld_CoeffC = Utils.RoundNumber(ld_CoeffC, 3);

            return ld_CoeffC;
        }

        /// <summary>
        /// The preference column chooses between the two slopes, and the result is rounded to three
        /// places. For example, with the second set and length 100, 1.0019 - 0.04 = 0.9619 rounds
        /// to 0.962.
        /// </summary>
        public double Calc_HeatingPipeLengthCoeff(double pd_Length)
        {
            double ld_CoeffH = 1.0;

            if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                ld_CoeffH = 1.0019 - 0.0004 / 3.281 * pd_Length;
            }
            else
            {
                ld_CoeffH = -0.0004 * pd_Length + 1.0019;
            }

            ld_CoeffH = Utils.RoundNumber(ld_CoeffH, 3);
            return ld_CoeffH;
        }

        /// <summary>
        /// Turns a cooling coefficient back into a length via (1.0105 - coefficient) / 0.0014.
        /// Position 0 subtracts the same height term that Calc_CoolingPipeLengthCoeff adds in the
        /// second set. For example, with the second set, position 1 and coefficient 0.9405, the
        /// result is 0.07 / 0.0014 = 50. A coefficient that was rounded gives back only an
        /// approximate length.
        /// </summary>
        public double Calc_ActualPPlength_Cooling(int pi_Pos, double pd_Height, double pd_CoeffC)
        {
            double ld_PPl = 0;
            if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                if (pi_Pos == 0)
                {
                    ld_PPl = -(0.19427227019215842 * pd_Height) + (1.0105 - pd_CoeffC) / 0.0014 * 3.281;
                }
                else
                {
                    ld_PPl = (1.0105 - pd_CoeffC) / 0.0014 * 3.281;
                }

            }
            else
            {
                if (pi_Pos == 0)
                {
                    ld_PPl = -(0.16267 * pd_Height * 1.0 / 0.83733) + (1.0105 - pd_CoeffC) / 0.0014;
                }
                else
                {
                    ld_PPl = (1.0105 - pd_CoeffC) / 0.0014;
                }

            }

            return ld_PPl;
        }

        /// <summary>
        /// Returns the first row whose FutureFlag is 0, or null when every row is a future unit or
        /// the table is empty.
        /// </summary>
        private DataRow Get_RealIndoor(DataTable pdt_Indoors)
        {
            DataRow ldr_Ret = null;

            foreach (var item in pdt_Indoors.Rows)
            {
                if (STC_GLB.Cnvrt_int(0, ((DataRow)item)["FutureFlag"].ToString()) == 0)
                {
                    ldr_Ret = (DataRow)item;
                    break;
                }
            }

            return ldr_Ret;
        }

        /// <summary>
        /// Keeps the passed permission only for series "V2" and a unit that has an INDR_Type below
        /// 30000 and a FutureFlag other than 1. Every other case returns 1.0.
        /// </summary>
        private double IndoorType_permissionUnit(DataRow pdtR_Indoor, double pd_Permission)
        {
            double ld_Permission = pd_Permission;

            if (Utils._Series == "V2")
            {
                if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["INDR_Type"].ToString()) >= 30000)
                {
                    ld_Permission = 1.0;
                }
                else if (STC_GLB.Cnvrt_int(0, pdtR_Indoor["FutureFlag"].ToString()) == 1)
                {
                    ld_Permission = 1.0;
                }

            }
            else
            {
                ld_Permission = 1.0;
            }

            return ld_Permission;
        }

        /// <summary>
        /// Returns true unless a multi-module outdoor is loaded below the minimum percentage and
        /// cannot pass any of the module retries. pi_ErrMsg receives 1127, 1287 or 1288 on failure.
        /// pi_stpNos receives 1 or 2 when a retry succeeds.
        /// </summary>
        private bool Check_MultiTenant (DataRow pdr_Outdoor, DataTable pdt_Indoor, double PC_Coeff, double PH_Coeff, double pd_req_Pct,out int pi_stpNos, out int pi_ErrMsg)
        {
            pi_ErrMsg = 0;
            pi_stpNos = 0;
            bool lb_ret = true;
            bool lb_rsult = true;

            double ld_Temp_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            //Temp_Less
            DataTable ldt_def = STC_GLB.mgo_Dba.get_M_OutdrType(pdr_Outdoor["OutDR_Type"].ToString());
            // When the outdoor heating temperature is below the type's Temp_Less, the flag is
            // cleared. It is used only later, to fail at once when the load is below the minimum.
            if (ldt_def.Rows.Count > 0 && ldt_def.Rows[0]["Temp_Less"] != System.DBNull.Value)
            {
                double ld_Temp_LH = STC_GLB.Cnvrt_Double(ldt_def.Rows[0]["Temp_Less"].ToString());

                if (ld_Temp_H < ld_Temp_LH)
                {
                    lb_rsult = false;
                }

            }

            DataTable ldt_Spec;
            double ld_sum_indqty = 0 ;
            DataTable ldt_comb;
            int li_modelCD = STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString());

            ldt_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpec(li_modelCD);

            if (ldt_Spec.Rows.Count > 0)
            {
                // Checks run only when the count from Real_IndoorUnit differs from the number of
                // indoor rows. The same call supplies the summed indoor capacity used below.
                if (CM.Real_IndoorUnit(pdt_Indoor, out ld_sum_indqty) != pdt_Indoor.Rows.Count)
                {
                    double ld_MinLimitPct = get_MinLimitPct_OuterType(Utils._Series, STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()));

                    if (ld_MinLimitPct == 0)
                    {
                        ld_MinLimitPct = 50;
                    }

                    double ld_Pct = pd_req_Pct;
                    double ld_ConnectPct = STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["RLConnect_Low"].ToString());

                    // A RLConnect_Low of 0 skips every percentage check, leaving the result true.
                    if (ld_ConnectPct != 0)
                    {
                        ld_ConnectPct = Utils.RoundNumber(ld_ConnectPct, 1);
                        // Load percentage against the full outdoor capacity, rounded to one place.
                        // For example, a sum of 40 on a C_Capa of 100 gives 40.0, which is below a
                        // default minimum of 50.
                        double ld_CurtPct = ld_sum_indqty / STC_GLB.Cnvrt_Double(ldt_Spec.Rows[0]["C_Capa"].ToString())*100;
                        ld_CurtPct = Utils.RoundNumber(ld_CurtPct, 1);

                        if (ld_CurtPct < ld_MinLimitPct)
                        {
                            if (!lb_rsult)
                            {
                                lb_ret = false;
                                pi_ErrMsg = 1127;
                                return lb_ret;
                            }
                            //multi

                            ldt_comb = STC_GLB.mgo_Dba.Get_OutdoorCombSpec(pdr_Outdoor["Outdr_Model"].ToString());

                            // The number of combination rows decides the retries. Case 1 only
                            // compares against RLConnect_Low, case 2 retries on the first module,
                            // case 3 retries on the first module and then on the first two. Any
                            // other count leaves the result true.
                            switch (ldt_comb.Rows.Count)
                            {
                                case 1:
                                    if (ld_CurtPct < ld_ConnectPct)
                                    {
                                        lb_ret = false;
                                        pi_ErrMsg = 1127;
                                    }
                                    break;
                                case 2:
                                    double ld_CurtPct_hwk;

                                    // Load against the first module alone. For example, a sum of
                                    // 40 on a module C_Capa of 50 gives 80.0, which is inside the
                                    // range when RLConnect_Low is 50 and the request is 130.
                                    ld_CurtPct_hwk = ld_sum_indqty / STC_GLB.Cnvrt_Double(ldt_comb.Rows[0]["C_Capa"].ToString()) * 100;
                                    ld_CurtPct_hwk = Utils.RoundNumber(ld_CurtPct_hwk, 1);

                                    if (ld_CurtPct_hwk >= ld_ConnectPct  && ld_CurtPct_hwk <=ld_Pct)
                                    {
                                        lb_ret = Calc_RealIndrOutdoor_Capa(pdr_Outdoor,pdt_Indoor, ld_CurtPct_hwk, PC_Coeff, PH_Coeff,1);

                                        if (lb_ret)
                                        {
                                            pi_stpNos = 1;
                                        }
                                        else
                                        {
                                            pi_ErrMsg = 1287;
                                        }

                                    }
                                    else
                                    {
                                        lb_ret = false;
                                        pi_ErrMsg = 1288;
                                    }


                                    // Whatever code the retry set is replaced by 1127 when the
                                    // full-capacity percentage is also below RLConnect_Low.
                                    if (!lb_ret)
                                    {
                                        if (ld_CurtPct<ld_ConnectPct)
                                        {
                                            lb_ret = false;
                                            pi_ErrMsg = 1127;
                                        }

                                    }
                                    break;
                                case 3:
                                    ld_CurtPct_hwk = ld_sum_indqty / STC_GLB.Cnvrt_Double(ldt_comb.Rows[0]["C_Capa"].ToString()) * 100;
                                    ld_CurtPct_hwk = Utils.RoundNumber(ld_CurtPct_hwk, 1);

                                    if (ld_CurtPct_hwk >= ld_ConnectPct && ld_CurtPct_hwk <= ld_Pct)
                                    {
                                        lb_ret = Calc_RealIndrOutdoor_Capa(pdr_Outdoor,pdt_Indoor, ld_CurtPct_hwk, PC_Coeff, PH_Coeff,1);

                                        if (lb_ret)
                                        {
                                            pi_stpNos = 2;
                                        }
                                        else
                                        {
                                            pi_ErrMsg = 1287;
                                        }

                                    }
                                    else
                                    {
                                        // A first-module result out of range sets no code here,
                                        // because the two-module retry below decides the code.
                                        lb_ret = false;

                                    }

                                    if (!lb_ret)
                                    {
                                        // The two-module load is not rounded. It is checked
                                        // against the type minimum rather than RLConnect_Low, and
                                        // success reports step 1 instead of step 2.
                                        double ld_comp = STC_GLB.Cnvrt_Double(ldt_comb.Rows[0]["C_Capa"].ToString()) + STC_GLB.Cnvrt_Double(ldt_comb.Rows[1]["C_Capa"].ToString());
                                        ld_CurtPct_hwk = ld_sum_indqty / ld_comp * 100;

                                        if (ld_CurtPct_hwk >=ld_MinLimitPct && ld_CurtPct_hwk <= ld_Pct)
                                        {
                                            lb_ret = Calc_RealIndrOutdoor_Capa(pdr_Outdoor, pdt_Indoor, ld_CurtPct_hwk, PC_Coeff, PH_Coeff, 2);
                                            if (lb_ret)
                                            {
                                                pi_stpNos = 1;
                                            }
                                            else
                                            {
                                                pi_ErrMsg = 1287;
                                            }
                                        }
                                        else
                                        {
                                            lb_ret = false;
                                            pi_ErrMsg = 1288;
                                        }

                                    }

                                    if (!lb_ret)
                                    {
                                        if (ld_CurtPct < ld_ConnectPct)
                                        {
                                            lb_ret = false;
                                            pi_ErrMsg = 1127;
                                        }

                                    }

                                    break;
                                default:
                                    break;
                            }

                        }

                    }

                }

            }


            return lb_ret;
        }

        /// <summary>
        /// Recomputes the outdoor capacity at the given connect percentage for the real indoor
        /// units only. It redistributes cooling capacity, then heating capacity, on the original
        /// indoor table when the actual capacity falls short. A nonzero return from either
        /// redistribution makes the result false. With no spec row the result is true.
        /// </summary>
        private bool Calc_RealIndrOutdoor_Capa(DataRow pdr_Outdoor, DataTable pdt_Indoor, double pd_cntPct, double PC_Coeff, double PH_Coeff, int pi_OutdrNos)
        {
            bool lb_ret = true;
            UnitConversion cls_unitcon = new UnitConversion();
            // Copy followed by Clear keeps the column schema with no rows, so that the FutureFlag
            // 0 rows below can be added with matching ItemArrays.
            DataTable ldt_indoortemp = pdt_Indoor.Copy();

            ldt_indoortemp.Clear();

            DataRow[] ldr_wk = pdt_Indoor.Select("FutureFlag = 0");


            for (int i = 0; i < ldr_wk.Length; i++)
            {
                DataRow ldr_new = ldt_indoortemp.NewRow();

                ldr_new.ItemArray = ldr_wk[i].ItemArray;

                ldt_indoortemp.Rows.Add(ldr_new);

            }

            double ld_temp_C = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_C"].ToString());
            double ld_temp_H = STC_GLB.Cnvrt_Double(pdr_Outdoor["Temp_H"].ToString());
            // The heating temperature is converted with getDafaultDBT2WBT under mode "H" before
            // the capacity calculation.
            double ld_tmp_wbt = STC_GLB.Cnvrt_Double(cls_unitcon.getDafaultDBT2WBT("H", ld_temp_H));
            int li_OutDRType = STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString());
            List<double> ll_TotalCapa = CalcTotalCapacity(ldt_indoortemp, li_OutDRType, pdr_Outdoor);
            double ld_pct = pd_cntPct;

            // The clamped percentage, at least 100, and the raw percentage are both passed, so a
            // load of 80 passes 100 and 80.
            if (ld_pct < 100)
            {
                ld_pct = 100;
            }

            DataTable ldt_Spec = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0, pdr_Outdoor["Outdr_Model"].ToString()));
            if (ldt_Spec.Rows.Count > 0)
            {
                double ld_cntQ = 0;
                double ld_cntP = 0;

                CalcOutdoorActualCapa(STC_GLB.Cnvrt_int(0, pdr_Outdoor["OutDR_Type"].ToString()), ldt_Spec.Rows[0], ld_pct, pd_cntPct, ld_temp_C, ld_tmp_wbt, ll_TotalCapa[6],
                                      ll_TotalCapa[7], out ld_cntQ, out ld_cntP, pi_OutdrNos);

                // The pipe-length coefficients scale the actual capacities before they are
                // compared with the indoor totals at index 3 for cooling and index 4 for heating.
                ld_cntQ *= PC_Coeff;
                ld_cntP *= PH_Coeff;

                if (ld_cntQ < ll_TotalCapa[3])
                {

                    if ((IndoorReDistribution(pdt_Indoor, ld_cntQ, ll_TotalCapa[3], ll_TotalCapa[9], ll_TotalCapa[21], 1)) != 0)
                    {
                        lb_ret = false;
                    }
                }

                // Heating is checked only after cooling passes, so a cooling failure skips the
                // heating redistribution.
                if (lb_ret)
                {
                    if (ld_cntP < ll_TotalCapa[4])
                    {
                        if ((IndoorReDistributionHC(pdt_Indoor, ld_cntP, ll_TotalCapa[4], ll_TotalCapa[10], ll_TotalCapa[22])) != 0)
                        {
                            lb_ret = false;
                        }
                    }
                }

            }

            return lb_ret;

        }

        /// <summary>
        /// Returns -1 when the data-access check reports a count above 0, otherwise 0. On failure
        /// it sets Utils._errorIndex to -1550 and formats the language text 1550 with the indoor
        /// type name and that count.
        /// </summary>
        private int Check_Indoor_LimitNos(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            int li_Ret = 0;
            string ls_INDR_Type;

            int li_NG = DA.Check_Indoor_LimitNos(Utils._Series, pdr_Outdoor, pdt_Indoor, out ls_INDR_Type);

            if (li_NG > 0)
            {
                li_Ret = -1;

                Utils._errorIndex = -1550;
                Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(-Utils._errorIndex), STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, ls_INDR_Type), li_NG);

            }

            return li_Ret;
        }

        /// <summary>
        /// Only an outdoor type whose CHFlag is 1 is restricted: it fails if any indoor row has
        /// CHFlag 2. Every other type passes.
        /// </summary>
        private bool Check_HeatingOnly_CoolingOnly_Outdoor(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            bool lb_ret = true;

            int li_OutDR_Type = DA.Get_OutdoorType_CHFlag(pdr_Outdoor["Outdr_Type"].ToString());

            if (li_OutDR_Type == 1)
            {
                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    if (STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["CHFlag"].ToString()) == 2)
                    {
                        lb_ret = false;
                        break;
                    }
                }
            }

            return lb_ret;
        }

    }
}

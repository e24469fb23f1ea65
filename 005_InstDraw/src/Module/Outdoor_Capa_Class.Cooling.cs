/*
 * Estimates the cooling capacity an outdoor unit delivers for a given indoor load and indoor and
 * outdoor temperatures, using coefficients read from one table row for the model. It first picks a
 * ceiling for an operating ratio, either from a built-in formula chosen by the row's param4 or
 * from lookups and RJTC2_V_Cooler. For each trial ratio, an inner bisection finds the capacity
 * that agrees with a capacity polynomial, and a middle bisection finds the power input that agrees
 * with a power polynomial. An outer bisection then moves the ratio until the polynomial input
 * value meets SY1_Coeff. When the flag from DA.Get_V3TypeFlag_Model is 2, a power cap applies and
 * the whole search is retried with the ratio ceiling lowered by 0.0001 each time. The result is
 * the converged capacity or a negative code, and the last computed power is left in the shared
 * gd_Pw_Consumption field.
 */
using System;
using System.Data;
using System.Reflection;
using GalraTra;
using ClosedXML.Excel;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// 냉방 Capa계산
        /// </summary>
        public double RJCapa_Cooler(int pi_OutDR_Model, double pw_CInnerOpe,
                double pd_TIn, double pd_TOut, double pd_C_Capa,
                double pd_CAPC0, double pd_CPI0)
        {
            // Fixed at 7.5; it is used only in the ld_TCl formula, where it becomes the factor
            // ld_as / 10 = 0.75.
            double ld_as = 7.5;
            double ld_TC = 0;
            double ld_TCx = 0;
            double ld_TCy = 0;
            double ld_TCl = 0;
            // Reset and recomputed on every inner capacity step; ld_TCs3 keeps the value from the
            // step that converged, and the power polynomials read that value after the inner loop
            // ends.
            double ld_TCs3 = 0;
            // Holds the capacity from the last converged inner step and is the value returned; it
            // is replaced by -999 if the outer search never converges.
            double cd_capa = 0;
            // Takes YTemp_R on each inner step; after the inner loop it feeds the power
            // polynomials and the SY1_Coeff comparison with the value from the converged step.
            double cd_value = 0;
            // Power of the current middle-loop step: the ratio times the scaled power polynomial.
            double cd_pi = 0;

            // Only roundDegC is used; both temperatures pass through it, and the rounded values
            // drive the polynomials while the raw pd_TOut drives the ratio formulas and power-cap
            // bands.
            UnitConversion UC = new UnitConversion();

            //입실 온도
            double ld_ap = UC.roundDegC(pd_TIn);
            //외기 온도
            double ap_bp = UC.roundDegC(pd_TOut);

            // A value of 1 here, or a flag of 1 or 2 from the next call, selects the wider search
            // settings: 250 capacity steps, the lower ld_H7 threshold, the quadratic ld_TC formula
            // and the looser ratio tolerances.
            int ld_hrauto = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutDR_Model(pi_OutDR_Model, Utils._Series);

            // Value 2 also switches on the power cap gd_importcyz and the retry loop that lowers
            // ld_accls; value 1 only selects the wider settings.
            int ldi_DaHGuBun = DA.Get_V3TypeFlag_Model(pi_OutDR_Model, Utils._Series);

            // Only the first row of this table is read, for every coefficient below: param1 to
            // param4, GRL_Coeff, TC1_Coeff, the two equation selectors, bx_Coeff, ex_Coeff,
            // convergence, SY1_Coeff and PRSMAX0.
            DataTable rdt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "C");
            // This check runs before the input checks, so a model with no coefficient row returns
            // 0 even for a load the checks would reject.
            if (rdt.Rows.Count == 0)
                return 0;

            // Loads above 1.5 times the rated capacity are rejected, with 0.00001 slack: with
            // pd_C_Capa 10 a load of 15.00001 passes and 15.1 returns -999. The same -999 is
            // returned when the outer search fails.
            if (pw_CInnerOpe > 1.5 * pd_C_Capa + 0.00001)
                return -999;
            // A negative load returns -998 and never reaches the searches.
            if (pw_CInnerOpe < 0)
                return -998;

            // Ceiling of the ratio search and also its first trial ratio; the retry loop lowers it
            // by 0.0001 per attempt.
            double ld_accls = 0;
            // Shared by all three searches as their convergence flag, so it is cleared before each
            // search and after each one is consumed.
            bool fg_Cnvrg = false;
            // Set only when the lookup in the PRSMAX0 branch succeeds; the fallback power
            // polynomial then adds p_AccumCapchg[1] to its constant term and divisor.
            bool fg_Cnvrt_OthColInputData = false;

            // Filled by Get_OutdrRPSmaxInputCoeff: element 0 becomes the ratio ceiling, and
            // element 1 is the offset used in the fallback power polynomial.
            double[] p_AccumCapchg = new double[2];
            // Set only by the default branch of the param4 switch, which sends the ceiling through
            // the table lookups.
            bool fg_SM_CCAmtHjModel = false;

            // Values 1 to 14 select a built-in ratio formula; any other result goes to the default
            // branch.
            int li_index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rdt.Rows[0]["param4"].ToString());

            // Most cases use a fixed ratio at or below a temperature threshold and a polynomial in
            // pd_TOut above it. The coefficients are interpolated in load by t = (pw_CInnerOpe /
            // ref - 1.5) / (-0.5), so t is 1 at a load equal to ref and 0 at 1.5 times ref.
            switch (li_index)
            {
                //1.
                case 1:
                    // The band tests use the raw pd_TOut, not the rounded ap_bp used later by the
                    // polynomials.
                    if (pd_TOut <= 43)
                    {
                        // gd_AirDensity is a field shared across the partial class and is used
                        // here as it stands.
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        // At pd_TOut 43 this line gives 1.2 for any load: with t = 0, -0.0366667 ×
                        // 43 + 2.7766667 = 1.2, and with t = 1 the slope is -0.025 and the
                        // intercept 2.275, which also gives 1.2.
                        ld_accls = (-0.0366666667 - -0.011666666700000002 * (pw_CInnerOpe / (12.1) - 1.5) / (-0.5)) * pd_TOut + (2.7766666667 - 0.5016666667000003 * (pw_CInnerOpe / (12.1) - 1.5) / (-0.5)) * 1;
                    }

                    break;
                //2.
                case 2:
                    // Cases 2, 5, 10 and 13 use the literal 1.28 below the threshold, where the
                    // other cases use gd_AirDensity.
                    if (pd_TOut <= 35)
                    {
                        ld_accls = 1.28;
                    }
                    else
                    {
                        // Cubic in pd_TOut, interpolated by the same load factor with a reference
                        // of 14, so t = 1 at a load of 14 and t = 0 at 21.
                        ld_accls = (0.000185335497835 - 0.000192775974026 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.024496753246742 - -0.022711038961037003 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.03209550865761 - 0.880614853896063 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut + (-12.78107954545 - -11.26576704545447 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * 1;
                    }
                    break;
                //3.
                case 3:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        // Same cubic scheme with a reference of 15.5, so t runs from 1 at a load
                        // of 15.5 to 0 at 23.25.
                        ld_accls = (0.000257575757576 - 9.6427104141E-05 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.032545454545458 - -0.011805445761939998 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.32910606060618 - 0.4742850595707859 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut + (-16.494090909093 - -6.2726181166366 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * 1;
                    }
                    break;
                //4.
                case 4:
                    if (pd_TOut <= 43)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        // Linear like case 1 and also equal to 1.2 at 43: with t = 0, -0.1126667 ×
                        // 43 + 6.0446667 = 1.2, and with t = 1 the slope -0.0896667 and intercept
                        // 5.0556667 give the same.
                        ld_accls = (-0.1126666667 - -0.023000000000000007 * (pw_CInnerOpe / (12.1) - 1.5) / (-0.5)) * pd_TOut + (6.0446666667 - 0.9890000000000008 * (pw_CInnerOpe / (12.1) - 1.5) / (-0.5)) * 1;
                    }
                    break;

                //5.
                case 5:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = 1.28;
                    }
                    else
                    {
                        ld_accls = (-0.000371212121212 - 0.00016856060606099994 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.039893939393943 - -0.019196969696979004 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-1.44444696969704 - 0.7167746212125301 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut + (18.8812878787877 - -8.797859848490802 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * 1;
                    }
                    break;

                //6.
                case 6:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        ld_accls = (-0.000212121212121247 - 0.00017424242424246501 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.0211893939393971 - -0.0205454545454599 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-0.715219696969773 - 0.7996893939396171 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut + (9.3703787878789 - -10.291590909094 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * 1;
                    }
                    break;

                //7.
                case 7:
                    // Case 7 uses a strict bound, so exactly 40 takes the linear branch.
                    if (pd_TOut < 40)
                    {
                        ld_accls = 1.21;
                    }
                    else
                    {
                        // At 40 this gives about 1.2082, just under the fixed 1.21 used below 40.
                        ld_accls = -0.0177102 * pd_TOut + 1.91663685;
                    }
                    break;

                //8.
                case 8:
                    if (pd_TOut < 40)
                    {
                        ld_accls = 1.02;
                    }
                    else
                    {
                        // At 40 this gives about 1.0157, close to the fixed 1.02 used below 40.
                        ld_accls = 2.754472271914 - 0.043470483005 * pd_TOut;
                    }
                    break;

                //9.
                case 9:
                    if (pd_TOut <= 43)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        // Here the load factor uses 1.3 and -0.3: t = 1 at a load of 12.1 and t =
                        // 0 at 1.3 × 12.1 = 15.73.
                        ld_accls = (-0.000820196843477672 - -5.229560890995799E-05 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (0.120447234349673 - 0.007537975090440005 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (-5.90943755951566 - -0.36108385581318014 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut + (97.6799691810079 - 5.746756835348108 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004));
                    }

                    break;

                //10.
                case 10:
                    // Cases 10, 11, 13 and 14 have three bands: fixed up to 35, the cubic of cases
                    // 2, 3, 5 or 6 up to 43, and a separate polynomial above 43.
                    if (pd_TOut <= 35)
                    {
                        ld_accls = 1.28;
                    }
                    else if (pd_TOut <= 43)
                    {
                        // Identical to the case 2 cubic, so cases 2 and 10 agree up to 43.
                        ld_accls = (0.000185335497835 - 0.000192775974026 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.024496753246742 - -0.022711038961037003 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.03209550865761 - 0.880614853896063 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut + (-12.78107954545 - -11.26576704545447 * (pw_CInnerOpe / (14) - 1.5) / (-0.5));
                    }
                    else
                    {
                        // Quartic in pd_TOut above 43, with the load factor based on 14 and 1.3.
                        ld_accls = (2.03800445192082E-06 - 5.3265547038716625E-05 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (-0.000806769876932734 - -0.010218175086464493 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (0.0892053530151173 - 0.7341925817549964 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (-3.90861723509431 - -23.41629094031051 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut + (61.2180623354731 - 279.6815463163121 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004));
                    }
                    break;

                //11.
                case 11:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else if (pd_TOut <= 43)
                    {
                        // Same cubic as case 3 for the middle band.
                        ld_accls = (0.000257575757576 - 9.6427104141E-05 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.032545454545458 - -0.011805445761939998 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.32910606060618 - 0.4742850595707859 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut + (-16.494090909093 - -6.2726181166366 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5));
                    }
                    else
                    {
                        // Quartic above 43, with the load factor based on 15.5 and 1.3.
                        ld_accls = (-5.99188100678938E-05 - 2.0660789219029107E-05 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (0.0108291134390557 - -0.0039659272669885 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (-0.728141788968856 - 0.285133843699914 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (21.5387865635186 - -9.0986497223472 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut + (-235.106206516328 - 108.69759576506297 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004));
                    }
                    break;

                //12.
                case 12:
                    if (pd_TOut <= 43)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else
                    {
                        // Cubic like case 9 with different coefficients and the same 12.1 / 1.3
                        // load factor.
                        ld_accls = (-0.000662962962962976 - -0.00031913580246922796 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (0.0976166666666681 - 0.0467574074074195 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (-4.8233944444445 - -2.2771185185190603 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004)) * pd_TOut + (80.6929407407413 - 36.835180246921404 * (pw_CInnerOpe / (12.1) - 1.3) / (-0.30000000000000004));
                    }
                    break;

                //13.
                case 13:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = 1.28;
                    }
                    else if (pd_TOut <= 43)
                    {
                        // Same cubic as case 5 for the middle band.
                        ld_accls = (-0.000371212121212 - 0.00016856060606099994 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.039893939393943 - -0.019196969696979004 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-1.44444696969704 - 0.7167746212125301 * (pw_CInnerOpe / (14) - 1.5) / (-0.5)) * pd_TOut + (18.8812878787877 - -8.797859848490802 * (pw_CInnerOpe / (14) - 1.5) / (-0.5));
                    }
                    else
                    {
                        // Cubic above 43, with the load factor based on 14 and 1.3.
                        ld_accls = (-0.000141448823829493 - -9.405316829236281E-05 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (0.0202061164707988 - 0.013735214023529688 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (-1.00054033355947 - -0.6646625384825711 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004)) * pd_TOut + (17.8055946290697 - 10.638342106591708 * (pw_CInnerOpe / (14) - 1.3) / (-0.30000000000000004));
                    }
                    break;

                //14.
                case 14:
                    if (pd_TOut <= 35)
                    {
                        ld_accls = gd_AirDensity;
                    }
                    else if (pd_TOut <= 43)
                    {
                        // Same cubic as case 6 for the middle band.
                        ld_accls = (-0.000212121212121247 - 0.00017424242424246501 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.0211893939393971 - -0.0205454545454599 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-0.715219696969773 - 0.7996893939396171 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5)) * pd_TOut + (9.3703787878789 - -10.291590909094 * (pw_CInnerOpe / (15.5) - 1.5) / (-0.5));
                    }
                    else
                    {
                        // Quartic above 43, with the load factor based on 15.5 and 1.3.
                        ld_accls = (4.8560377532425E-06 - 2.8895186154676E-05 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (-0.00112457845531733 - -0.00553337467627824 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut * pd_TOut + (0.0955393300471741 - 0.3967580503218071 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut * pd_TOut + (-3.58484760734436 - -12.62239265425572 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004)) * pd_TOut + (51.1715407103062 - 150.2946604856657 * (pw_CInnerOpe / (15.5) - 1.3) / (-0.30000000000000004));
                    }
                    break;

                // Any other param4 value leaves ld_accls at 0 here; the flag below replaces it
                // from the table.
                default:
                    fg_SM_CCAmtHjModel = true;

                    break;
            }


            // PRSMAX0 works as a selector as well as a value: 10000 or more means a lookup with
            // the operating inputs, above 9900 means a percentage table, and anything lower is
            // used directly as the ceiling.
            if (fg_SM_CCAmtHjModel)
            {
                ld_accls = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["PRSMAX0"].ToString());

                if (ld_accls >= 10000)
                {
                    // The lookup receives gd_real_cnctPct and both raw temperatures; on success
                    // its first output becomes the ceiling and its second is kept for the power
                    // polynomial.
                    fg_Cnvrt_OthColInputData = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdrRPSmaxInputCoeff(pi_OutDR_Model, "C", gd_real_cnctPct, pd_TOut, pd_TIn, out p_AccumCapchg);
                    if (fg_Cnvrt_OthColInputData)
                    {
                        ld_accls = p_AccumCapchg[0];
                    }
                    else
                    {
                        // A failed lookup stops the calculation with -994 before any search runs.
                        return -994;
                    }
                }
                else if (ld_accls > 9900)
                {
                    // A result below -900 from this table is replaced by a ceiling of 1.
                    ld_accls = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_RPSMAX_Pct(pi_OutDR_Model, "C", gd_real_cnctPct);
                    if (ld_accls < -900)
                        ld_accls = 1;
                }

                // When the model also has a row of kind "T", RJTC2_V_Cooler is called with the
                // same arguments, and its result replaces the ceiling chosen above. This happens
                // only on the default path.
                if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "T").Rows.Count > 0)
                {
                    ld_accls = RJTC2_V_Cooler(pi_OutDR_Model, pw_CInnerOpe, pd_TIn, pd_TOut, pd_C_Capa, pd_CAPC0, pd_CPI0);
                }
            }

            // One pass of the retry loop unless the flag is 2.
            int cd_cyc = 1;

            // Read for every model but used only when the power cap is computed.
            double ld_C_Hz = DA.Get_Outdoor_Fan1Val(pi_OutDR_Model);
            // Stays 0 when the flag is not 2; the cap test also requires flag 2, so no cap applies
            // then.
            double gd_importcyz = 0;
            if (ldi_DaHGuBun == 2)
            {
                // The value from DA.Get_Outdoor_HP selects one of three cap tables: 14 or 16, 12,
                // or any other value.
                int cd_makeid = DA.Get_Outdoor_HP(pi_OutDR_Model);

                if ((cd_makeid == 14) || (cd_makeid == 16))
                {
                    // Bands by raw outdoor temperature: up to 32, 39, 43, 46, 49, and above 49.
                    if (pd_TOut <= 32)
                        gd_importcyz = 17077.5;
                    else if (pd_TOut <= 39)
                        gd_importcyz = 17077.5;
                    else if (pd_TOut <= 43)
                        gd_importcyz = 9564.3;
                    else if (pd_TOut <= 46)
                        gd_importcyz = 9564.3;
                    else if (pd_TOut <= 49)
                        gd_importcyz = 9564.3;
                    else
                        gd_importcyz = 7141.5;
                }
                else if (cd_makeid == 12)
                {
                    if (pd_TOut <= 32)
                        gd_importcyz = 11612.7;
                    else if (pd_TOut <= 39)
                        gd_importcyz = 11612.7;
                    else if (pd_TOut <= 43)
                        gd_importcyz = 9563.4;
                    else if (pd_TOut <= 46)
                        gd_importcyz = 9563.4;
                    else if (pd_TOut <= 49)
                        gd_importcyz = 9563.4;
                    else
                        gd_importcyz = 5526.9;
                }
                else
                {
                    if (pd_TOut <= 32)
                        gd_importcyz = 8445.6;
                    else if (pd_TOut <= 39)
                        gd_importcyz = 9811.8;
                    else if (pd_TOut <= 43)
                        gd_importcyz = 6831;
                    else if (pd_TOut <= 46)
                        gd_importcyz = 6831;
                    else if (pd_TOut <= 49)
                        gd_importcyz = 6831;
                    else
                        gd_importcyz = 3663.9;
                }
                // Example: makeid 12 at pd_TOut 45 gives 9563.4, which becomes 9.5634 minus
                // ld_C_Hz. This is the limit on cd_pi.
                gd_importcyz = (gd_importcyz / 1000) - ld_C_Hz;
                // Up to 10000 attempts, each starting again from a ceiling 0.0001 lower, so the
                // ceiling can fall by about 1 in total.
                cd_cyc = 10000;
            }

            fg_Cnvrg = false;
            bool fg_show_msg = false;
            // Retry loop. Each pass restarts the ratio search from the current ld_accls and ends
            // early once a pass converges.
            for (int li_Capa = 0; li_Capa < cd_cyc; li_Capa++)
            {
                // Ratio bisection bounds are 0.01 to the ceiling, and the first trial is the
                // ceiling itself.
                double ld_lpTempR1 = 0.01;
                double ld_upTempR1 = ld_accls;
                double l_real_cnctPct = ld_accls;
                fg_Cnvrg = false;

                // At most 200 ratio steps. If these run out without convergence, the pass ends
                // with fg_Cnvrg false, which leads to a retry or to -999.
                for (int li_capaChk = 0; li_capaChk < 200; li_capaChk++)
                {
                    // The power guess starts at one third of the load and is bisected inside 0.001
                    // to 60.
                    double cd_evaT = pw_CInnerOpe / 3;
                    double ld_lpTempE1 = 0.001;
                    double ld_upTempE1 = 20;

                    // The condition only raises the capacity step count to 250; the power upper
                    // bound ends at 60 in every case.
                    int ldi_stepNo = 200;
                    if (ld_hrauto == 1 || ldi_DaHGuBun == 1 || ldi_DaHGuBun == 2)
                    {
                        ld_upTempE1 = 60;
                        ldi_stepNo = 250;
                    }
                    ld_upTempE1 = 60;
                    // At most 50 power steps for each trial ratio.
                    for (int li_CapaTempE = 0; li_CapaTempE < 50; li_CapaTempE++)
                    {
                        // The capacity guess starts at the requested load, with bisection bounds
                        // 0.001 and pd_C_Capa × GRL_Coeff.
                        double ld_CondR = pw_CInnerOpe;
                        double ld_lpTempR2 = 0.001;
                        double ld_upTempR2 = pd_C_Capa * ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["GRL_Coeff"].ToString());

                        // Capacity bisection: each step derives temperatures from the guess,
                        // evaluates the capacity polynomial, and halves the interval toward
                        // agreement.
                        for (int li_GHzSearch = 0; li_GHzSearch < ldi_stepNo; li_GHzSearch++)
                        {
                            // YTemp_R falls linearly as the guess grows relative to the load; at
                            // ld_CondR = pw_CInnerOpe it equals ld_ap minus param1.
                            double YTemp_R = ld_ap - (ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["param1"].ToString()) * ld_CondR / pw_CInnerOpe);

                            // ld_TCy rises with the capacity guess plus the power guess, scaled by
                            // TC1_Coeff / pd_CAPC0, above the rounded outdoor temperature.
                            ld_TCy = ap_bp + (ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["TC1_Coeff"].ToString()) * (ld_CondR + cd_evaT) / pd_CAPC0);
                            ld_TCx = 0;
                            ld_TC = 0;
                            ld_TCl = 0;

                            // Threshold on the rounded outdoor temperature: 20 normally, and 10
                            // under the wider settings.
                            double ld_H7 = 20;
                            if (ld_hrauto == 1 || ldi_DaHGuBun == 1 || ldi_DaHGuBun == 2)
                                ld_H7 = 10;
                            if (ap_bp > ld_H7)
                            {
                                if (ld_hrauto == 1 || ldi_DaHGuBun == 1 || ldi_DaHGuBun == 2)
                                {
                                    // Under the wider settings ld_TC is quadratic in ap_bp plus
                                    // param2.
                                    ld_TC = (0.0098 * ap_bp * ap_bp) - (0.0507 * ap_bp) + ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["param2"].ToString());
                                }
                                else
                                {
                                    // Otherwise it is linear: ap_bp 35 gives 0.66 × 35 + 17.3 =
                                    // 40.4.
                                    ld_TC = 0.66 * ap_bp + 17.3;
                                }
                            }
                            else
                            {
                                // At or below the threshold, param3 is used directly.
                                ld_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["param3"].ToString());
                            }

                            // Lower limit that grows with the trial ratio: ratio 1 gives 27 + 0.75
                            // × (0.5577 + 0.0702 - 0.0026) ≈ 27.469.
                            ld_TCl = 27 + ld_as / 10 * (0.5577 * l_real_cnctPct * l_real_cnctPct + 0.0702 * l_real_cnctPct - 0.0026);

                            // ld_TCx is the larger of ld_TC and ld_TCl.
                            if (ld_TC > ld_TCl)
                                ld_TCx = ld_TC;
                            else
                                ld_TCx = ld_TCl;

                            // ld_TCy is raised to at least ld_TCx, so the temperature fed to the
                            // polynomials never falls below either floor.
                            if (ld_TCy < ld_TCx)
                                ld_TCy = ld_TCx;

                            // ld_TCs3 picks the band and interpolates the polynomial coefficients;
                            // cd_value is the variable the polynomial is evaluated at.
                            ld_TCs3 = ld_TCy;
                            cd_value = YTemp_R;

                            //모델별 냉방용량 산출을 위한 계수산식 CoolingCapa Equation
                            double cd_CoolCapaTy = 0;
                            // Every capacity equation is quadratic in cd_value, with coefficients
                            // interpolated linearly in ld_TCs3 within a band up to 50 and a band
                            // above 50. The sum is divided by 1000 and scaled by pd_C_Capa over a
                            // reference value.
                            double cd_CoolCapaTy1, cd_CoolCapaTy2, cd_CoolCapaTy3, cd_importcyalsd;
                            // Refrige_Capa_Eqatn is compared as text; "1" to "6" pick a set, and
                            // any other value, including an empty one, takes the last block.
                            if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "1")
                            {
                                if (ld_TCs3 <= 50)
                                {
                                    // At ld_TCs3 40.5 the coefficients are 5.1, 490.5 and 14920.
                                    // At 50 they become 5.58, 464.5 and 13495, which equal the
                                    // above-50 block at 50, so the curve is continuous across the
                                    // band edge.
                                    cd_CoolCapaTy1 = (5.1 - -0.4800000000000004 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (490.5 - 26 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                    cd_CoolCapaTy3 = 14920 - 1425 * (ld_TCs3 - 40.5) / 9.5;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (5.58 - -0.6139999999999999 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (464.5 - 36.69 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 13495 - 1352 * (ld_TCs3 - 50) / 10;
                                }


                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;
                                // The result is scaled by pd_C_Capa / 17.501.
                                cd_CoolCapaTy = pd_C_Capa / 17.5010 * cd_CoolCapaTy;
                            }
                            else if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "2")
                            {
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (6.25 - 1.4000000000000004 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (1067.5 - 107 * (ld_TCs3 - 40) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 27610 - 2970 * (ld_TCs3 - 40) / 10;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (4.85 - -0.4500000000000002 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (960.5 - 111.5 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 24640 - 3410 * (ld_TCs3 - 50) / 10;
                                }
                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;
                                // For equations 2 to 4, a zero bx_Coeff skips the scaling and
                                // leaves the value in the table's own units.
                                cd_importcyalsd = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["bx_Coeff"].ToString());
                                if (cd_importcyalsd != 0)
                                {
                                    cd_CoolCapaTy = pd_C_Capa / (cd_importcyalsd) * cd_CoolCapaTy;
                                }
                            }
                            else if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "3")
                            {
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (11.45 - 4.824999999999999 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (1363.5 - 152.25 * (ld_TCs3 - 40) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 34440 - 3380 * (ld_TCs3 - 40) / 10;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (6.625 - 0.7750000000000004 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (1211.25 - 135.75 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 31060 - 4230 * (ld_TCs3 - 50) / 10;
                                }
                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;

                                cd_importcyalsd = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["bx_Coeff"].ToString());

                                if (cd_importcyalsd != 0)
                                {
                                    cd_CoolCapaTy = pd_C_Capa / (cd_importcyalsd) * cd_CoolCapaTy;
                                }
                            }
                            else if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "4")
                            {
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (6.8825 - 1.2134 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (493.59 - 55.02999999999997 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                    cd_CoolCapaTy3 = 13610 - 1628 * (ld_TCs3 - 40.5) / 9.5;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (5.6691 - 0.8116000000000003 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (438.56 - 59.55000000000001 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 11982 - 1774 * (ld_TCs3 - 50) / 10;
                                }
                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;

                                cd_importcyalsd = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["bx_Coeff"].ToString());

                                if (cd_importcyalsd != 0)
                                {
                                    cd_CoolCapaTy = pd_C_Capa / (cd_importcyalsd) * cd_CoolCapaTy;
                                }
                            }
                            else if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "5")
                            {
                                // For equation 5, bx_Coeff is added to the constant term and,
                                // divided by 1000, to the reference 22.198, so the same offset
                                // moves both.
                                cd_importcyalsd = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["bx_Coeff"].ToString());
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (9.625 - 0.5350000000000001 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (743.85 - 79.95000000000005 * (ld_TCs3 - 40) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 19784 + cd_importcyalsd - 2837 * (ld_TCs3 - 40) / 10;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (9.09 - 0.5299999999999994 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (663.9 - 92.60000000000002 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 16947 + cd_importcyalsd - 3123 * (ld_TCs3 - 50) / 10;
                                }
                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;

                                cd_CoolCapaTy = pd_C_Capa / (22.198 + cd_importcyalsd / 1000) * cd_CoolCapaTy;
                            }
                            else if (rdt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "6")
                            {
                                // Equation 6 applies the same offset rule with reference 29.029.
                                cd_importcyalsd = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["bx_Coeff"].ToString());
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (12.587 - 0.6989999999999998 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (972.69 - 104.49000000000001 * (ld_TCs3 - 40) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 25871 + cd_importcyalsd - 3709 * (ld_TCs3 - 40) / 10;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (11.888 - 0.6989999999999998 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (868.2 - 121.1400000000001 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 22162 + cd_importcyalsd - 4084 * (ld_TCs3 - 50) / 10;
                                }

                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;

                                cd_CoolCapaTy = pd_C_Capa / (29.029 + cd_importcyalsd / 1000) * cd_CoolCapaTy;
                            }
                            else
                            {
                                // Fallback capacity equation with fixed reference 26.44 and band
                                // edges 40.5 and 50.
                                if (ld_TCs3 <= 50)
                                {
                                    cd_CoolCapaTy1 = (6.2793928 - 0.9635932 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (839.9390386 - 79.21044270000004 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                    cd_CoolCapaTy3 = 24061.1120749 - 2506.385803199999 * (ld_TCs3 - 40.5) / 9.5;
                                }
                                else
                                {
                                    cd_CoolCapaTy1 = (5.3157996 - -0.24142669999999988 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                    cd_CoolCapaTy2 = (760.7285959 - 72.6658071999999 * (ld_TCs3 - 50) / 10) * cd_value;
                                    cd_CoolCapaTy3 = 21554.7262717 - 2653.8598936000017 * (ld_TCs3 - 50) / 10;
                                }
                                cd_CoolCapaTy = (cd_CoolCapaTy1 + cd_CoolCapaTy2 + cd_CoolCapaTy3) / 1000;
                                cd_CoolCapaTy = pd_C_Capa / 26.44 * cd_CoolCapaTy;
                            }
                            // Capacity at this trial is the polynomial value times the trial
                            // ratio; it is compared with the guess it was derived from.
                            cd_capa = cd_CoolCapaTy * l_real_cnctPct;
                            double ld_ct = ld_CondR - cd_capa;
                            // The guess is accepted when it matches its own derived capacity
                            // within 0.0001.
                            if (Math.Abs(ld_ct) < .0001)
                            {
                                fg_Cnvrg = true;
                                break;
                            }
                            else if (ld_ct > 0)
                            {
                                // If the guess exceeds the derived capacity, it becomes the new
                                // upper bound and the next guess is the midpoint toward the lower
                                // bound.
                                ld_upTempR2 = ld_CondR;
                                ld_CondR = (ld_CondR + ld_lpTempR2) / 2;
                            }
                            else
                            {
                                // Otherwise it becomes the new lower bound and the next guess is
                                // the midpoint toward the upper bound.
                                ld_lpTempR2 = ld_CondR;
                                ld_CondR = (ld_CondR + ld_upTempR2) / 2;
                            }

                        }



                        // If the capacity search runs out of steps at any power or ratio trial,
                        // the whole calculation ends with -997.
                        if (fg_Cnvrg == false)
                            return -997;
                        fg_Cnvrg = false;

                        double ld_TCp = 0;
                        double ld_TCs1 = 0;
                        double ld_TCs2 = 0;
                        // Power equations follow the capacity pattern: quadratic in cd_value,
                        // interpolated in ld_TCs3, divided by 1000, and scaled by pd_CPI0 over a
                        // reference. Power_Consumpt_Eqatn selects the set, with the last block as
                        // fallback.
                        double ld_TotPower = 0;
                        //모델별 냉방소비전력 산출을 위한 계수산식 Consumption Power Equation
                        if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "1")
                        {
                            // Continuous at 50: -0.0061 - 0.3339 = -0.34, 25.862 + 2.638 = 28.5,
                            // and 3843.3 + 736.7 = 4580, matching the above-50 block.
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-0.0061 - 0.33390000000000003 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                ld_TCs1 = (25.862 - -2.6380000000000017 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                ld_TCs2 = 3843.3 - -736.6999999999998 * (ld_TCs3 - 40.5) / 9.5;
                            }
                            else
                            {
                                ld_TCp = (-0.34 - 0.6439999999999999 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (28.5 - -18.491999999999997 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 4580 - -837.1999999999998 * (ld_TCs3 - 50) / 10;
                            }

                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;
                            // The result is scaled by pd_CPI0 / 4.622.
                            ld_TotPower = pd_CPI0 / 4.6220 * ld_TotPower;
                        }
                        else if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "2")
                        {
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-2.325 - 0.22499999999999964 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                ld_TCs1 = (26.25 - -25.25 * (ld_TCs3 - 40) / 10) * cd_value;
                                ld_TCs2 = 7145 - -1385 * (ld_TCs3 - 40) / 10;
                            }
                            else
                            {
                                ld_TCp = (-2.55 - -0.2749999999999999 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (51.5 - -29.75 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 8530 - -1520 * (ld_TCs3 - 50) / 10;
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            // For equations 2 to 4, a zero ex_Coeff skips the scaling.
                            double ld_TotalPowerCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["ex_Coeff"].ToString());
                            if (ld_TotalPowerCoeff != 0)
                            {
                                ld_TotPower = pd_CPI0 / ld_TotalPowerCoeff * ld_TotPower;
                            }
                        }
                        else if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "3")
                        {
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-2.875 - 0.2749999999999999 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                ld_TCs1 = (40.75 - -37.75 * (ld_TCs3 - 40) / 10) * cd_value;
                                ld_TCs2 = 9175 - -1825 * (ld_TCs3 - 40) / 10;
                            }
                            else
                            {
                                ld_TCp = (-3.15 - 0.375 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (78.5 - -38.75 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 11000 - -2070 * (ld_TCs3 - 50) / 10;
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            double ld_TotalPowerCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["ex_Coeff"].ToString());
                            if (ld_TotalPowerCoeff != 0)
                            {
                                ld_TotPower = pd_CPI0 / ld_TotalPowerCoeff * ld_TotPower;
                            }
                        }
                        else if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "4")
                        {
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-0.7699 - -0.18190000000000006 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                ld_TCs1 = (15.266 - -14.290999999999999 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                ld_TCs2 = 3628.4 - -673.0999999999999 * (ld_TCs3 - 40.5) / 9.5;
                            }
                            else
                            {
                                ld_TCp = (-0.588 - -0.13589999999999997 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (29.557 - -16.653000000000002 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 4301.5 - -769.6999999999998 * (ld_TCs3 - 50) / 10;
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            double ld_TotalPowerCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["ex_Coeff"].ToString());
                            if (ld_TotalPowerCoeff != 0)
                            {
                                ld_TotPower = pd_CPI0 / ld_TotalPowerCoeff * ld_TotPower;
                            }
                        }
                        else if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "5")
                        {
                            // For equation 5, ex_Coeff is added to the constant term and, divided
                            // by 1000, to the reference 6.003.
                            double ld_TotalPowerCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["ex_Coeff"].ToString());
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-0.925 - -0.38 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                ld_TCs1 = (0.55 - -8.399999999999999 * (ld_TCs3 - 40) / 10) * cd_value;
                                ld_TCs2 = 4832 + ld_TotalPowerCoeff - -1135 * (ld_TCs3 - 40) / 10;
                            }
                            else
                            {
                                ld_TCp = (-0.545 - -0.37000000000000005 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (8.95 - -4.9 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 5967 + ld_TotalPowerCoeff - -1378 * (ld_TCs3 - 50) / 10;
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            ld_TotPower = pd_CPI0 / (6.0030 + ld_TotalPowerCoeff / 1000) * ld_TotPower;
                        }
                        else if (rdt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "6")
                        {
                            // Equation 6 applies the same offset rule with reference 7.754.
                            double ld_TotalPowerCoeff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["ex_Coeff"].ToString());
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-0.4478 - 0.2611 * (ld_TCs3 - 40) / 10) * cd_value * cd_value;
                                ld_TCs1 = (8.12 - -3.4670000000000005 * (ld_TCs3 - 40) / 10) * cd_value;
                                ld_TCs2 = 6240.6 + ld_TotalPowerCoeff - -1466.3999999999996 * (ld_TCs3 - 40) / 10;
                            }
                            else
                            {
                                ld_TCp = (-0.7089 - -0.4836 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (11.587 - -0.2919999999999998 * (ld_TCs3 - 50) / 10) * cd_value;
                                ld_TCs2 = 7707 + ld_TotalPowerCoeff - -1779.3999999999996 * (ld_TCs3 - 50) / 10;
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            ld_TotPower = pd_CPI0 / (7.7540 + ld_TotalPowerCoeff / 1000) * ld_TotPower;
                        }
                        else
                        {
                            if (ld_TCs3 <= 50)
                            {
                                ld_TCp = (-0.6431211 - -0.0997112 * (ld_TCs3 - 40.5) / 9.5) * cd_value * cd_value;
                                ld_TCs1 = (16.3358672 - -11.228471500000001 * (ld_TCs3 - 40.5) / 9.5) * cd_value;
                                // When the PRSMAX0 lookup succeeded, its second output shifts the
                                // constant term of the fallback equation.
                                if (fg_Cnvrt_OthColInputData)
                                {
                                    ld_TCs2 = 6522.7581665 + p_AccumCapchg[1] - -1134.9637403000006 * (ld_TCs3 - 40.5) / 9.5;
                                }
                                else
                                {
                                    ld_TCs2 = 6522.7581665 - -1134.9637403000006 * (ld_TCs3 - 40.5) / 9.5;
                                }
                            }
                            else
                            {
                                ld_TCp = (-0.5434099 - 0.26095500000000005 * (ld_TCs3 - 50) / 10) * cd_value * cd_value;
                                ld_TCs1 = (27.5643387 - -12.462966799999997 * (ld_TCs3 - 50) / 10) * cd_value;
                                if (fg_Cnvrt_OthColInputData)
                                {
                                    ld_TCs2 = 7657.7219068 + p_AccumCapchg[1] - -1594.376780399999 * (ld_TCs3 - 50) / 10;
                                }
                                else
                                {
                                    ld_TCs2 = 7657.7219068 - -1594.376780399999 * (ld_TCs3 - 50) / 10;
                                }
                            }
                            ld_TotPower = (ld_TCp + ld_TCs1 + ld_TCs2) / 1000;

                            if (fg_Cnvrt_OthColInputData)
                            {
                                // If the shifted reference is exactly zero (offset -8331), the
                                // plain 8.331 is used instead of dividing by zero.
                                if (8.331 + p_AccumCapchg[1] / 1000 == 0)
                                    ld_TotPower = pd_CPI0 / 8.331 * ld_TotPower;
                                else
                                    ld_TotPower = pd_CPI0 / (8.331 + p_AccumCapchg[1] / 1000) * ld_TotPower;
                            }
                            else
                            {
                                ld_TotPower = pd_CPI0 / 8.331 * ld_TotPower;
                            }
                        }

                        // Power at this trial is the scaled polynomial times the trial ratio.
                        cd_pi = l_real_cnctPct * ld_TotPower;
                        fg_show_msg = false;
                        // With flag 2, power above the cap ends the power search unconverged, and
                        // the flag below carries that outcome out of the ratio search.
                        if ((ldi_DaHGuBun == 2 && (cd_pi > gd_importcyz)))
                        {
                            fg_show_msg = true;
                            fg_Cnvrg = false;
                            break;
                        }

                        // gd_Pw_Consumption is written on every power step that passes the cap, so
                        // after any exit it holds the last value computed.
                        gd_Pw_Consumption = cd_pi;
                        double ld_PwDiff = cd_evaT - cd_pi;
                        double ld_ctx = Math.Abs(ld_PwDiff);
                        // The tolerance comes from the row's convergence column, not a fixed
                        // constant.
                        double ld_Convergence = ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["convergence"].ToString());
                        if (ld_ctx < ld_Convergence)
                        {
                            fg_Cnvrg = true;
                            break;
                        }
                        else if (ld_PwDiff > 0)
                        {
                            // If the power is below the guess, the guess becomes the upper bound
                            // and moves halfway toward the lower bound.
                            ld_upTempE1 = cd_pi;
                            cd_evaT = (cd_evaT + ld_lpTempE1) / 2;
                        }
                        else
                        {
                            // Otherwise the guess becomes the lower bound and moves halfway toward
                            // the upper bound.
                            ld_lpTempE1 = cd_pi;
                            cd_evaT = (cd_evaT + ld_upTempE1) / 2;
                        }
                    }

                    // With flag 2, a cap breach leaves the ratio search for the retry loop. A
                    // power search that merely runs out of steps does not return -996 here; it
                    // goes on to the ratio test.
                    if (ldi_DaHGuBun == 2)
                    {
                        if (fg_show_msg)
                            break;
                    }
                    else if (fg_Cnvrg == false)
                    {
                        // Without flag 2, a power search that does not converge ends the
                        // calculation with -996.
                        return -996;
                    }

                    fg_Cnvrg = false;

                    // The ratio is searched until cd_value from the converged capacity step meets
                    // SY1_Coeff.
                    double cd_lstTemp = cd_value - ClsSTC_GLB.STC_GLB.Cnvrt_Double(rdt.Rows[0]["SY1_Coeff"].ToString());
                    double cd_lst = Math.Abs(cd_lstTemp);
                    // Normal tolerances are 0.0001, with a minimum ratio of 0.011; the wider
                    // settings use 0.001 and 0.00011.
                    double cw_deltxlst = 0.0001;
                    double cw_deltalst = 0.0001;
                    double cw_BallTemp = 0.011;

                    if (ld_hrauto == 1 || ldi_DaHGuBun == 1 || ldi_DaHGuBun == 2)
                    {
                        cw_deltxlst = 0.001;
                        cw_deltalst = 0.001;
                        cw_BallTemp = 0.00011;
                    }

                    // The first ratio step still equals the ceiling. If cd_value is already above
                    // the target by more than the tolerance there, the ceiling is accepted without
                    // bisecting.
                    if ((l_real_cnctPct == ld_accls) && cd_lstTemp > cw_deltxlst)
                    {
                        fg_Cnvrg = true;
                    }
                    else if (cd_lst <= cw_deltalst)
                    {
                        // Any later step converges when cd_value lies within the tolerance of
                        // SY1_Coeff.
                        fg_Cnvrg = true;
                    }
                    else if (cd_lstTemp > 0)
                    {
                        // A value above the target raises the lower bound of the ratio.
                        ld_lpTempR1 = l_real_cnctPct;
                    }
                    else
                    {
                        // A value below it lowers the upper bound.
                        ld_upTempR1 = l_real_cnctPct;
                    }
                    if (fg_Cnvrg)
                        break;

                    // Next trial is the midpoint of the ratio bounds. If it falls under the
                    // minimum, the calculation ends with -995.
                    l_real_cnctPct = (ld_lpTempR1 + ld_upTempR1) / 2;
                    if (l_real_cnctPct < cw_BallTemp)
                        return -995;
                }

                if (fg_Cnvrg)
                    break;

                // Reached only when the pass did not converge. With flag 2, the next attempt
                // starts from a ceiling 0.0001 lower; otherwise the loop ends after this single
                // pass.
                ld_accls -= 0.0001;
            }

            // A search that never converges returns -999, the same code used for an overlarge
            // load.
            if (!fg_Cnvrg)
                cd_capa = -999;

            // On success this is the capacity from the last converged capacity step at the
            // accepted ratio.
            return cd_capa;
        }
    }
}

/*
 * Computes outdoor-unit cooling figures for unit selection: pipe-length correction coefficients, a
 * check that three indoor models do not form a forbidden combination in any order, limits folded
 * from restriction tables, and psychrometric conversions between dry bulb, wet bulb and relative
 * humidity. The core is RJCapa_Cooler, which loads a coefficient row for the model and picks a
 * starting capacity ratio, either from a hard-coded curve or from the database. When a "T" row
 * exists it replaces that ratio with RJTC2_V_Cooler's result, then runs nested bisection loops
 * until capacity, compressor input and indoor temperature agree. It reads gd_real_cnctPct, so that
 * field must be set before a call that reaches the database ratio lookups, and it leaves the last
 * computed power in gd_Pw_Consumption. Failed solves are reported as negative sentinel returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// Outdoor unit selection state and helpers as the design program holds them (own copy, only what this program calls).
    /// </summary>
    public partial class Outdoor_Capa_Class
    {
        CommonModule CM = new CommonModule();

        /// <summary>
        /// Returns a cooling correction that falls linearly with pipe length, with an extra height
        /// term only when pi_Pos is 0; the preference value read first picks one of two slope sets,
        /// and the result is rounded to three decimals. Example with the preference not 1 and
        /// pi_Pos 1: length 12 gives 1.0105 - 0.0168 = 0.9937, returned as 0.994.
        /// </summary>
        public double Calc_CoolingPipeLengthCoeff(int pi_Pos, double pd_Height, double pd_Length)
        {
            double ld_CoeffC = 1.0;

            // The standard-unit table's first row is read at the column named by the sixth entry
            // of _strPref; only a converted value of 1 selects the first slope set, anything else
            // falls to the second.
            if (STC_GLB.Cnvrt_int (0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                if (pi_Pos == 0)
                {
                    // Length and height each lower the coefficient with their own slope; for
                    // example length 10 and height 0 give 1.0105 - 0.004267 ≈ 1.006233.
                    ld_CoeffC = 1.0105 - 0.0004266991770801584 * pd_Length - 0.00008289576348674184 * pd_Height;
                }
                else
                {
                    // For any pi_Pos other than 0 the height argument is ignored.
                    ld_CoeffC = 1.0105 - 0.0004266991770801584 * pd_Length;
                }
            }
            else
            {
                if (pi_Pos == 0)
                {
                    // Height is weighted by 0.16267/0.83733 (about 0.194) and added to the length
                    // before the shared 0.0014 slope; length 10 and height 5 give 1.0105 - (10 +
                    // 0.971) * 0.0014 ≈ 0.99514.
                    ld_CoeffC = 1.0105 - (pd_Length + 0.16267 * pd_Height * 1.0 / 0.83733) * 0.0014;
                }
                else
                {
                    ld_CoeffC = 1.0105 - pd_Length * 0.0014;
                }
            }

            // Rounding comes after the branch, so both slope sets return at most three decimals;
            // the 1.0 start is replaced in every branch.
            ld_CoeffC = Utils.RoundNumber(ld_CoeffC, 3);

            return ld_CoeffC;
        }

        /// <summary>
        /// Heating correction depends only on pipe length, uses the same preference value as the
        /// cooling one, and is rounded to three decimals; with the preference not 1, length 12
        /// gives 1.0019 - 0.0048 = 0.9971, returned as 0.997.
        /// </summary>
        public double Calc_HeatingPipeLengthCoeff(double pd_Length)
        {
            double ld_CoeffH = 1.0;

            if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                // Under preference 1 the slope per unit length is 0.0004 divided by 3.281, so the
                // same numeric length lowers the coefficient about 3.3 times less than in the
                // other branch.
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
        /// Returns false when the indoor table holds exactly three rows and some ordering of their
        /// INDR_Model codes is found in the forbidden-combination table for the current series;
        /// with any other row count no query is made and true is returned.
        /// </summary>
        private bool Check_ConnectNG_FM(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            bool lb_ret = true;

            if (pdt_Indoor.Rows.Count == 3)
            {
                // Model codes are collected in row order; the orderings below index this list by
                // 0, 1 and 2, which the three-row check guarantees exist.
                List<int> ll_ModelCD = new List<int>();

                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    ll_ModelCD.Add(STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString()));
                }

                int[] li_wk = new int[3];

                // The six cases are all 3! orderings of the three codes, so a stored combination
                // matches whatever order the indoor rows come in; the first ordering with a hit
                // ends the search.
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

                    // Any returned row counts as a forbidden match; the query runs once per
                    // ordering, so up to six database calls happen when nothing matches.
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
        /// Chooses the percentage to use: pd_RestPct replaces the requested percent only when it
        /// lies strictly between pd_MinPct and the request. Example with request 130 and minimum
        /// 50: restriction 110 gives 110, while restriction 140 or 50 gives 130.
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
        /// Data-access helper that RJCapa_Cooler uses for the model's V3 type flag, fan value and
        /// horsepower.
        /// </summary>
        DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// Returns the first indoor row whose FutureFlag converts to 0, scanning in table order;
        /// when the table is empty or no row has that flag it returns null, which callers have to
        /// check.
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

        //****************************************************************
        /// <summary>
        /// Γ¥½öζ⌐╣í╓╟ëlcdlël╦φ 
        /// </summary>
        public double RJCapa_Cooler(int pi_OutDR_Model, double pw_CInnerOpe, double pd_TIn, double pd_TOut, double pd_C_Capa
            , double pd_CAPC0, double pd_CPI0)
        {
            // Returns cooling capacity PL, or a sentinel: 0 without a "C" coefficient row, -998
            // for negative indoor input, -997, -996, -995 or -994 for failed inner solves or
            // lookups, and -999 for input above 1.5 times capacity or when no outer pass
            // converges. A starting ratio vPRmax comes from the param4 curves or the database; the
            // outer loop lowers it when power limits apply, the l loop bisects the ratio PRmax1
            // against the SY1 target, the k loop bisects compressor input, and the j loop bisects
            // capacity.
            double VL0 = 7.5;
            double PL = 0;
            double TSK = 0;
            double TCr = 0;
            double Tsat = 0;
            double Tck = 0;
            double TEFT = 0;
            double TSKs = 0;

            // Despite its name, PRmax holds the condensing-side temperature computed inside the j
            // loop and copied to Tsat; the ratio being solved is PRmax1, and the starting ratio is
            // vPRmax.
            double PRmax = 0;
            double Pw = 0;

            UnitConversion vUc = new UnitConversion();
            // The rounded temperatures feed the temperature equations in the j loop, while the
            // starting-ratio curves below use the unrounded pd_TIn and pd_TOut.
            double TIn1 = vUc.roundDegC(pd_TIn);
            double TOut1 = vUc.roundDegC(pd_TOut);

            // vHrflag and vV3TypeFlag choose the HR and V3 variants of limits, temperatures and
            // tolerances throughout; param4 cases 15 to 17 overwrite vV3TypeFlag with 1.
            int vHrflag = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutDR_Model(pi_OutDR_Model, Utils._Series);
            int vV3TypeFlag = DA.Get_V3TypeFlag_Model(pi_OutDR_Model, Utils._Series);

            // Destination 2 changes the ratio step, the power-limit tables and when the limit is
            // enforced; destination 3 with V3 type 3 changes the input bracket.
            int iDestination = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());

            // Only row 0 of the returned table is read from here on; the row is chosen by model,
            // mode "C" and indoor temperature.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "C", pd_TIn);
            if (dt.Rows.Count == 0)
            {
                return 0;   //저장 안됨..
            }

            // The 0.00001 margin lets an input equal to 1.5 times capacity pass despite
            // floating-point error; the same -999 is also returned at the end when no pass
            // converges.
            if (pw_CInnerOpe > 1.5 * pd_C_Capa + 0.00001)
                return -999; //실내기 운전대수 입력 오류.
            if (pw_CInnerOpe < 0)
                return -998; //실내기 운전대수 입력 오류 음수

            bool pWaterCheck = false;
            double[] pdParam = new double[2];
            bool vNoDBfound = false;
            double vPRmax = 0;

            // TI_Class is passed only to the percentage lookup on the database path below.
            int iEquation = STC_GLB.Cnvrt_int(0, dt.Rows[0]["TI_Class"].ToString()); //0 일때 EEV

            int param4 = 0;
            // param4 selects one of the hard-coded starting-ratio curves; 0 or any value above 17
            // falls to default and takes the ratio from the database.
            param4 = STC_GLB.Cnvrt_int(0, dt.Rows[0]["param4"].ToString());



            // Most curves are polynomials in pd_TOut whose coefficients are blended linearly by
            // the indoor input, with a constant at or below the temperature threshold. Example for
            // case 7: pd_TOut 40 gives -0.0177102 * 40 + 1.91663685 ≈ 1.2082, close to the 1.21
            // used below 40.
            switch (param4)
            {
                case 1: //SPS
                    if (pd_TOut > 43)
                    {
                        // The blend factor (pw/12.1 - 1.5)/(-0.5) is 1 at input 12.1 and 0 at
                        // 18.15. At input 12.1 the line becomes -0.025 * pd_TOut + 2.275, so
                        // pd_TOut 45 gives 1.15.
                        vPRmax = (-0.0366666667 - (-0.011666666700000002) * (pw_CInnerOpe / 12.1 - 1.5) / (-0.5)) * pd_TOut + (2.7766666667 - 0.5016666667000003 * (pw_CInnerOpe / 12.1 - 1.5) / (-0.5)) * 1;
                    }
                    else
                    {
                        // At or below 43 the class constant gd_AirDensity (1.2) serves as the flat
                        // ratio, as it does in several other cases.
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 2: //SAC09
                    if (pd_TOut > 35)
                    {
                        // Cubic in pd_TOut; the blend factor is 1 at input 14 and 0 at input 21,
                        // so each coefficient moves linearly between its two listed values.
                        vPRmax = (0.000185335497835 - 0.000192775974026 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.024496753246742 - (-0.022711038961037003) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.03209550865761 - 0.880614853896063 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut + (-12.78107954545 - (-11.26576704545447) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * 1;
                    }
                    else
                    {
                        vPRmax = 1.28;
                    }
                    break;
                case 3: //SDM10
                    if (pd_TOut > 35)
                    {
                        // Same cubic form with divisor 15.5: blend factor 1 at input 15.5 and 0 at
                        // 23.25.
                        vPRmax = (0.000257575757576 - 0.000096427104141 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.032545454545458 - (-0.011805445761939998) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.32910606060618 - 0.4742850595707859 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut + (-16.494090909093 - (-6.2726181166366) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 4: //SPS -> SDM12/10/16
                    if (pd_TOut > 43)
                    {
                        // Linear form like case 1 with the 12.1 blend, but with a steeper slope
                        // and a higher intercept.
                        vPRmax = (-0.1126666667 - (-0.023000000000000007) * (pw_CInnerOpe / 12.1 - 1.5) / (-0.5)) * pd_TOut + (6.0446666667 - 0.9890000000000008 * (pw_CInnerOpe / 12.1 - 1.5) / (-0.5)) * 1;
                    }
                    else
                    {
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 5: //SAC09->Gene5
                    if (pd_TOut > 35)
                    {
                        // Cubic with the 14 blend above 35; at or below 35 the flat 1.28 applies.
                        vPRmax = (-0.000371212121212 - 0.00016856060606099994 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.039893939393943 - (-0.019196969696979004) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-1.44444696969704 - 0.7167746212125301 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut + (18.8812878787877 - (-8.797859848490802) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = 1.28;
                    }
                    break;
                case 6: //SAC09->Gene7
                    if (pd_TOut > 35)
                    {
                        vPRmax = (-0.000212121212121247 - 0.00017424242424246501 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.0211893939393971 - (-0.0205454545454599) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-0.715219696969773 - 0.7996893939396171 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut + (9.3703787878789 - (-10.291590909094) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 7: //SPS -> SDM16/13
                    // Unlike most cases the threshold is inclusive, so 40 itself uses the line;
                    // this line does not depend on the indoor input.
                    if (pd_TOut >= 40)
                    {
                        vPRmax = (-0.0177102) * pd_TOut + 1.91663685;
                    }
                    else
                    {
                        vPRmax = 1.21;
                    }
                    break;
                case 8:  // SPS ->SDM10GE ->SDM8GB
                    if (pd_TOut >= 40)
                    {
                        // pd_TOut 40 gives about 1.0157, next to the 1.02 used below 40.
                        vPRmax = -0.043470483005 * pd_TOut + 2.754472271914;
                    }
                    else
                    {
                        vPRmax = 1.02;
                    }
                    break;
                case 9:
                    if (pd_TOut > 43)
                    {
                        // Here the blend factor is (pw/12.1 - 1.3)/(1.0 - 1.3): 1 at input 12.1
                        // and 0 at about 15.73.
                        vPRmax = (-0.000820196843477672 - (-0.00005229560890995799) * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (0.120447234349673 - 0.007537975090440005 * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (-5.90943755951566 - (-0.36108385581318014) * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut + (97.6799691810079 - 5.746756835348108 * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3));
                    }
                    else
                    {
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 10:
                    // Three bands: flat 1.28 up to 35, the case 2 cubic up to 43, and a quartic
                    // with the 1.3-based blend above 43.
                    if (pd_TOut <= 35)
                    {
                        vPRmax = 1.28;
                    }
                    else if (pd_TOut <= 43)
                    {
                        vPRmax = (0.000185335497835 - 0.000192775974026 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.024496753246742 - (-0.022711038961037003) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.03209550865761 - 0.880614853896063 * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5)) * pd_TOut + (-12.78107954545 - (-11.26576704545447) * (pw_CInnerOpe / 14.0 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = (2.03800445192082E-06 - 5.3265547038716625E-05 * (pw_CInnerOpe / 14.0 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (-0.000806769876932734 - (-0.010218175086464493) * (pw_CInnerOpe / 14.0 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (0.0892053530151173 - 0.7341925817549964 * (pw_CInnerOpe / 14.0 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (-3.90861723509431 - (-23.41629094031051) * (pw_CInnerOpe / 14.0 - 1.3) / (1.0 - 1.3)) * pd_TOut + (61.2180623354731 - 279.6815463163121 * (pw_CInnerOpe / 14.0 - 1.3) / (1.0 - 1.3));
                    }
                    break;
                case 11:
                    // Same three-band layout as case 10, with gd_AirDensity up to 35, the case 3
                    // cubic in the middle and a 15.5-based quartic above 43.
                    if (pd_TOut <= 35)
                    {
                        vPRmax = gd_AirDensity;
                    }
                    else if (pd_TOut <= 43)
                    {
                        vPRmax = (0.000257575757576 - 0.000096427104141 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (-0.032545454545458 - (-0.011805445761939998) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (1.32910606060618 - 0.4742850595707859 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut + (-16.494090909093 - (-6.2726181166366) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = (-5.99188100678938E-05 - 2.0660789219029107E-05 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (0.0108291134390557 - (-0.0039659272669885) * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (-0.728141788968856 - 0.285133843699914 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (21.5387865635186 - (-9.0986497223472) * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut + (-235.106206516328 - 108.69759576506297 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3));
                    }
                    break;
                case 12:
                    // Cubic with the 12.1 / 1.3 blend above 43, flat gd_AirDensity otherwise.
                    if (pd_TOut > 43)
                    {
                        vPRmax = (-0.000662962962962976 - (-0.00031913580246922796) * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (0.0976166666666681 - 0.0467574074074195 * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (-4.8233944444445 - (-2.2771185185190603) * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3)) * pd_TOut + (80.6929407407413 - 36.835180246921404 * (pw_CInnerOpe / 12.1 - 1.3) / (1.0 - 1.3));
                    }
                    else
                    {
                        vPRmax = gd_AirDensity;
                    }
                    break;
                case 13:
                    // The middle band reuses the case 5 cubic; above 43 a separate cubic with the
                    // 14 / 1.3 blend applies.
                    if (pd_TOut <= 35)
                    {
                        vPRmax = 1.28;
                    }
                    else if (pd_TOut <= 43)
                    {
                        vPRmax = (-0.000371212121212 - 0.00016856060606099994 * (pw_CInnerOpe / 14 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.039893939393943 - (-0.019196969696979004) * (pw_CInnerOpe / 14 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-1.44444696969704 - 0.7167746212125301 * (pw_CInnerOpe / 14 - 1.5) / (-0.5)) * pd_TOut + (18.8812878787877 - (-8.797859848490802) * (pw_CInnerOpe / 14 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = (-0.000141448823829493 - (-9.405316829236281E-05) * (pw_CInnerOpe / 14 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (0.0202061164707988 - 0.013735214023529688 * (pw_CInnerOpe / 14 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (-1.00054033355947 - (-0.6646625384825711) * (pw_CInnerOpe / 14 - 1.3) / (1.0 - 1.3)) * pd_TOut + (17.8055946290697 - 10.638342106591708 * (pw_CInnerOpe / 14 - 1.3) / (1.0 - 1.3));
                    }
                    break;
                case 14:
                    // The middle band reuses the case 6 cubic; above 43 a quartic with the 15.5 /
                    // 1.3 blend applies.
                    if (pd_TOut <= 35)
                    {
                        vPRmax = gd_AirDensity;
                    }
                    else if (pd_TOut <= 43)
                    {
                        vPRmax = (-0.000212121212121247 - 0.00017424242424246501 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut * pd_TOut + (0.0211893939393971 - (-0.0205454545454599) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut * pd_TOut + (-0.715219696969773 - 0.7996893939396171 * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5)) * pd_TOut + (9.3703787878789 - (-10.291590909094) * (pw_CInnerOpe / 15.5 - 1.5) / (-0.5));
                    }
                    else
                    {
                        vPRmax = (4.8560377532425E-06 - 2.8895186154676E-05 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut * pd_TOut + (-0.00112457845531733 - (-0.00553337467627824) * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut * pd_TOut + (0.0955393300471741 - 0.3967580503218071 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut * pd_TOut + (-3.58484760734436 - (-12.62239265425572) * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3)) * pd_TOut + (51.1715407103062 - 150.2946604856657 * (pw_CInnerOpe / 15.5 - 1.3) / (1.0 - 1.3));
                    }
                    break;
                case 15:
                    // The 0.02 start remains only when pd_TOut is above 46; the other bands
                    // overwrite it.
                    vPRmax = 0.02;
                    if (pd_TOut <= 39)
                    {
                        vPRmax = 1.15;
                    }
                    else if (pd_TOut <= 46)
                    {
                        vPRmax = (-0.015029) * pd_TOut + 1.4721333;
                        // Above indoor 19 the line shifts with (pd_TIn - 19)/4; at pd_TOut 42,
                        // indoor 19 gives about 0.8409 and indoor 23 gives -0.0145797 * 42 +
                        // 1.4349667 ≈ 0.8226.
                        if (pd_TIn > 19)
                        {
                            vPRmax = (-0.015029 - (-0.00044930000000000143) * (pd_TIn - 19) / 4) * pd_TOut + (1.4721333 - 0.03716660000000016 * (pd_TIn - 19) / 4);
                        }
                        // The ratio is capped at 1.15, the same value as the flat band up to 39.
                        if (vPRmax > 1.15)
                        {
                            vPRmax = 1.15;
                        }
                    }
                    // Forcing type 1 makes the rest of the method use the HR-style settings: input
                    // bracket and step count, the 10 degree threshold with quadratic TCr, and the
                    // looser convergence checks.
                    vV3TypeFlag = 1;
                    break;

                case 16:
                    vPRmax = 0.02;
                    if (pd_TOut <= 32)
                    {
                        // At or below 32 the indoor adjustment applies for any pd_TIn, so values
                        // below 19 shift the line the other way.
                        vPRmax = (-0.0328288 - 0.0022333000000000006 * (pd_TIn - 19) / 4) * pd_TOut + (2.0447506 - (-0.05913650000000015) * (pd_TIn - 19) / 4);
                        // Each band of case 16 caps the ratio at 1.
                        if (vPRmax > 1)
                        {
                            vPRmax = 1;
                        }
                    }
                    else if (pd_TOut <= 39)
                    {
                        vPRmax = (-0.0115717) * pd_TOut + 1.422298;
                        if (pd_TIn > 19)
                        {
                            vPRmax = (-0.0115717 - (-0.00008780000000000072) * (pd_TIn - 19) / 4) * pd_TOut + (1.422298 - 0.017575700000000083 * (pd_TIn - 19) / 4);
                        }
                        if (vPRmax > 1)
                        {
                            vPRmax = 1;
                        }
                    }
                    else if (pd_TOut <= 46)
                    {
                        vPRmax = (-0.0083768) * pd_TOut + 1.0307333;
                        if (pd_TIn > 19)
                        {
                            vPRmax = (-0.0083768 - (-0.000050700000000000744) * (pd_TIn - 19) / 4) * pd_TOut + (1.0307333 - 0.010083300000000017 * (pd_TIn - 19) / 4);
                        }
                        if (vPRmax > 1)
                        {
                            vPRmax = 1;
                        }
                    }
                    vV3TypeFlag = 1;
                    break;
                case 17:
                    vPRmax = 0.02;
                    if (pd_TOut <= 39)
                    {
                        vPRmax = 1;
                        if (pd_TIn > 19)
                        {
                            // Only the indoor term is multiplied by pd_TOut here; with indoor 23
                            // and outdoor 30 the value is -0.2646 + 1.3392 ≈ 1.0746, which the cap
                            // then lowers to 1.
                            vPRmax = 0 - 0.0088207 * (pd_TIn - 19) / 4 * pd_TOut + (1 - (-0.3392054) * (pd_TIn - 19) / 4);
                        }
                        if (vPRmax > 1)
                        {
                            vPRmax = 1;
                        }
                    }
                    else if (pd_TOut <= 46)
                    {
                        vPRmax = (-0.0073667) * pd_TOut + 1.1280367;
                        if (pd_TIn > 19)
                        {
                            vPRmax = (-0.0073667 - (-0.000026100000000000255) * (pd_TIn - 19) / 4) * pd_TOut
                                + (1.1280367 - 0.009670000000000067 * (pd_TIn - 19) / 4);
                        }
                        if (vPRmax > 1)
                        {
                            vPRmax = 1;
                        }
                    }
                    vV3TypeFlag = 1;
                    break;
                default:
                    // No hard-coded curve matched, so the ratio is taken from the database row
                    // below.
                    vNoDBfound = true;
                    break;
            }
            if (vNoDBfound)
            {
                // PRSMAX0 is used directly unless it is above 9900: values from 10000 up switch to
                // the input-coefficient lookup, and values above 9900 but below 10000 switch to
                // the percentage lookup.
                vPRmax = STC_GLB.Cnvrt_Double(dt.Rows[0]["PRSMAX0"].ToString());
                if (vPRmax >= 10000)
                {
                    // Both lookups read gd_real_cnctPct; on success pdParam[0] is the ratio and
                    // pdParam[1] later shifts the default power equation, which pWaterCheck
                    // enables.
                    pWaterCheck = STC_GLB.mgo_Dba.Get_OutdrRPSmaxInputCoeff(pi_OutDR_Model, "C", (gd_real_cnctPct), pd_TOut, pd_TIn, out pdParam);
                    if (pWaterCheck)
                    {
                        vPRmax = pdParam[0];
                    }
                    else
                    {
                        // A failed input-coefficient lookup ends the calculation with -994.
                        return -994;
                    }
                }
                else if (vPRmax > 9900)
                {
                    vPRmax = STC_GLB.mgo_Dba.Get_M_RPSMAX_Pct(pi_OutDR_Model, "C", gd_real_cnctPct, iEquation);
                    // A result below -900 from the percentage lookup is replaced by a ratio of 1.
                    if (vPRmax < -900)
                    {
                        vPRmax = 1;
                    }
                }

                // Whenever a "T" coefficient row exists, the ratio chosen above is replaced by
                // RJTC2_V_Cooler's result, which with that row present is its param3, or its
                // param2 when the solve converges at a low enough temperature.
                if (STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "T", pd_TIn).Rows.Count > 0)
                {
                    vPRmax = RJTC2_V_Cooler(pi_OutDR_Model, pw_CInnerOpe, pd_TIn, pd_TOut, pd_C_Capa, pd_CAPC0, pd_CPI0);
                }
            }


              
            int vHowMany = 1; //PRMAX, 팬 무게 최적치를 찾는 while loop 반복 횟수를 결정 
            // The fan value is subtracted from each power limit after that limit is divided by
            // 1000.
            double vFanPw = DA.Get_Outdoor_Fan1Val(pi_OutDR_Model);
            // v_PwLimit stays 0 for V3 types other than 2 and 3, for which no limit check runs.
            double v_PwLimit = 0;
            bool vLimitExit2 = false;

            // Type 2 picks a limit by horsepower, destination and outdoor band, converts it, and
            // allows up to 10000 outer passes so the ratio can be lowered until power fits.
            // Example: 18 HP at pd_TOut 41 gives 17388, so the limit becomes 17.388 minus the fan
            // value.
            if (vV3TypeFlag == 2)
            {
              int mModelHP = DA.Get_Outdoor_HP(pi_OutDR_Model);

              // For 18 HP the first two bands share a value; only the band edges at 43, 46 and 49
              // change it.
              if (mModelHP == 18)
              {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 20927.7;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 20927.7;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 17388;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 9563.4;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 9563.4;
                    }
                    else
                    {
                        v_PwLimit = 7576.2;
                    }
          }
              else if (mModelHP == 14 || mModelHP == 16)
              {
                    // 14 and 16 HP share one table.
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 17077.5;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 17077.5;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 9564.3;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 9564.3;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 9564.3;
                    }
                    else
                    {
                        v_PwLimit = 7141.5;
                    }
          }
              else if (mModelHP == 12)
              {
          // 12 HP uses different tables for destination 2 and for the others.
          if (iDestination != 2)
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 11612.7;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 11612.7;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 9563.4;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 9563.4;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 9563.4;
                    }
                    else
                    {
                        v_PwLimit = 5526.9;
                    }
          }
          else
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 12282.6;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 12282.6;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 8612.8;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 8612.8;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 8612.8;
                    }
                    else
                    {
                        v_PwLimit = 5317.5;
                    }
                }
              }
              else if (mModelHP == 10)
              {
          // For 10 HP outside destination 2 the limit rises between 32 and 39 before dropping.
          if (iDestination != 2)
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 8445.6;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 9811.8;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 6831;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 6831;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 6831;
                    }
                    else
                    {
                        v_PwLimit = 3663.9;
                    }
          }
          else
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 10110.7;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 10110.7;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else
                    {
                        v_PwLimit = 5317.5;
                    }
                }
              }
              else
              {
          // Any horsepower not listed above uses these tables, whose non-destination-2 values
          // match the 10 HP ones.
          if (iDestination != 2)
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 8445.6;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 9811.8;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 6831;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 6831;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 6831;
                    }
                    else
                    {
                        v_PwLimit = 3663.9;
                    }
          }
          else
          {
                    if (pd_TOut <= 32)
                    {
                        v_PwLimit = 9736.2;
                    }
                    else if (pd_TOut <= 39)
                    {
                        v_PwLimit = 9736.2;
                    }
                    else if (pd_TOut <= 43)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else if (pd_TOut <= 46)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else if (pd_TOut <= 49)
                    {
                        v_PwLimit = 8350.7;
                    }
                    else
                    {
                        v_PwLimit = 5317.5;
                    }
                }
              }
              // Example: 6831 with a fan value of 0.3 gives a compressor limit of 6.531.
              v_PwLimit = v_PwLimit / 1000 - vFanPw;
              vHowMany = 10000;
            }
            else if (vV3TypeFlag == 3)
            {
                // Type 3 covers 4, 5 and 6 HP outside destination 2, and 4 or 5 HP for destination
                // 2; any other horsepower leaves the raw limit at 0, so the limit becomes minus
                // the fan value.
                int mModelHP = DA.Get_Outdoor_HP(pi_OutDR_Model);
              if (iDestination != 2)
              {
              if (mModelHP == 4 || mModelHP == 5)
                    {
                        if (pd_TOut <= 39)
                        {
                            v_PwLimit = 5464.8;
                        }
                        else if (pd_TOut <= 43)
                        {
                            v_PwLimit = 5009.4;
                        }
                        else if (pd_TOut <= 46)
                        {
                            v_PwLimit = 5009.4;
                        }
                        else if (pd_TOut <= 49)
                        {
                            v_PwLimit = 4098.6;
                        }
                        else
                        {
                            v_PwLimit = 3870.9;
                        }
                    }
                    else if (mModelHP == 6)
                    {
                        if (pd_TOut <= 39)
                        {
                            v_PwLimit = 5920.2;
                        }
                        else if (pd_TOut <= 43)
                        {
                            v_PwLimit = 5009.4;
                        }
                        else if (pd_TOut <= 46)
                        {
                            v_PwLimit = 5009.4;
                        }
                        else if (pd_TOut <= 49)
                        {
                            v_PwLimit = 4098.6;
                        }
                        else
                        {
                            v_PwLimit = 3870.9;
                        }
                    }
              }
              else
              {
                    if (mModelHP == 4)
                    {
                        if (pd_TOut <= 32)
                        {
                            v_PwLimit = 4780;
                        }
                        else if (pd_TOut <= 39)
                        {
                            v_PwLimit = 4780;
                        }
                        else if (pd_TOut <= 43)
                        {
                            v_PwLimit = 4780;
                        }
                        else if (pd_TOut <= 46)
                        {
                            v_PwLimit = 4780;
                        }
                        else if (pd_TOut <= 49)
                        {
                            v_PwLimit = 4780;
                        }
                        else
                        {
                            v_PwLimit = 4100;
                        }
                    }
                    else if (mModelHP == 5)
                    {
                        if (pd_TOut <= 32)
                        {
                            v_PwLimit = 5460;
                        }
                        else if (pd_TOut <= 39)
                        {
                            v_PwLimit = 5460;
                        }
                        else if (pd_TOut <= 43)
                        {
                            v_PwLimit = 5010;
                        }
                        else if (pd_TOut <= 46)
                        {
                            v_PwLimit = 5010;
                        }
                        else if (pd_TOut <= 49)
                        {
                            v_PwLimit = 5010;
                        }
                        else
                        {
                            v_PwLimit = 4100;
                        }
                    }
            }
            // Same conversion and pass count as type 2.
            v_PwLimit = v_PwLimit / 1000 - vFanPw;
            vHowMany = 10000;
            }

            bool AmbitionSatisfied = false;
            // Each extra outer pass lowers the starting ratio by vDVL; 10000 passes at 0.0001
            // allow a total drop of 1.0, and at 0.001 for destination 2 a drop of 10.
            double vDVL = 0.0001;

            if (iDestination == 2)
                vDVL = 0.001;

            // The step is applied after each pass, so the first pass uses the unmodified starting
            // ratio; later passes occur only after a pass that did not break out.
            for (int i = 0; i < vHowMany; i++, vPRmax -= vDVL)
            {
                
                // PRmax1 is bisected between the lower bound fctPRmax, starting at 0.01, and the
                // upper bound PRmax2, starting at vPRmax, beginning at the upper end.
                double fctPRmax = 0.01;
                double PRmax1 = vPRmax;
                double PRmax2 = vPRmax;

                AmbitionSatisfied = false;

                double maxIterationCnt = 200;

                
                // DC일때, iteration 200회 이상이면 break
                for (int l = 0; l < maxIterationCnt; l++)
                {
                    // Compressor input QCIn starts at a third of the indoor input and is bisected
                    // between QCInLimitTop, the lower bound despite its name, and QCInLimitBottom,
                    // the upper bound.
                    double QCIn = pw_CInnerOpe / 3;
                    double QCInLimitTop = 0.001;
                    double QCInLimitBottom = 20;
                    // vfctGLPa is the number of capacity bisection steps in the j loop: 200, or
                    // 250 for HR and V3 types 1 and 2.
                    int vfctGLPa = 200;

                    if (vHrflag == 1 || vV3TypeFlag == 1 || vV3TypeFlag == 2)
                    {
                        QCInLimitBottom = 60;
                        vfctGLPa = 250;
                    }
                        
                    // for CC model, 50HP has 2 modules: 23.8+23.8
                    QCInLimitBottom = 60;

                    // Ecuador model, for TI 30~39 module 220V
                    if (iDestination == 3 && vV3TypeFlag == 3)
                    {
                        // This 50 bracket and 250 steps come after the general 60 setting, so they
                        // win for this combination.
                        QCInLimitBottom = 50;
                        vfctGLPa = 250;
                    }

                    // Destination 2 with V3 type 4 also lowers the upper bracket to 50.
                    if (iDestination == 2 && vV3TypeFlag == 4)
                        QCInLimitBottom = 50;
                    
                    // Destination 2 with V3 type 3 gets 250 steps but keeps the upper bracket at
                    // 60.
                    if (iDestination == 2 && vV3TypeFlag == 3)
                        vfctGLPa = 250;

                    // 팬출력의 iteration 인 것 같다.
                    for (int k = 0; k < 50; k++)
                    {
                        // Capacity guess GL2 starts at the indoor input and is bisected between
                        // GL1f (0.001) and GL3, the rated capacity times GRL_Coeff.
                        double GL2 = pw_CInnerOpe;

                        double GL1f = 0.001;
                        double GL3 = pd_C_Capa * STC_GLB.Cnvrt_Double(dt.Rows[0]["GRL_Coeff"].ToString());

                        double vc1 = 0, vc2 = 0, vc3 = 0;

                        for (int j = 0; j < vfctGLPa; j++)
                        {
                            // Indoor-side temperature falls linearly with the capacity guess: at
                            // GL2 equal to the indoor input it is TIn1 minus param1.
                            TSKs = TIn1 - STC_GLB.Cnvrt_Double(dt.Rows[0]["param1"].ToString()) * GL2 / pw_CInnerOpe;

                            // Condensing-side temperature rises with capacity plus compressor
                            // input over pd_CAPC0, scaled by TC1_Coeff; it is recomputed on each
                            // step.
                            PRmax = TOut1 + STC_GLB.Cnvrt_Double(dt.Rows[0]["TC1_Coeff"].ToString()) * (GL2 + QCIn) / pd_CAPC0;

                            TCr = 0;
                            TEFT = 0; 
                            Tck = 0;
                            // vc is the outdoor threshold above which TCr follows an
                            // outdoor-temperature formula; at or below it the row's param3 is
                            // used.
                            double vc = 20;
                            if (vHrflag == 1 || vV3TypeFlag == 1 || vV3TypeFlag == 2)
                                vc = 10;

                            if (TOut1 > vc) // vc: 20°
                            {
                                
                                // For HR and V3 types 1 and 2 TCr is quadratic plus param2, so
                                // TOut1 35 gives 12.005 - 1.7745 + param2; other models use 0.66 *
                                // TOut1 + 17.3, which is 40.4 at 35.
                                if (vHrflag == 1 || vV3TypeFlag == 1 || vV3TypeFlag == 2)
                                    TCr = 0.0098 * TOut1 * TOut1 - 0.0507 * TOut1 + STC_GLB.Cnvrt_Double(dt.Rows[0]["param2"].ToString());
                                else
                                    TCr = 0.66 * TOut1 + 17.3;
                            }
                            else
                                TCr = STC_GLB.Cnvrt_Double(dt.Rows[0]["param3"].ToString());

                            // TEFT depends on the current ratio; PRmax1 of 1 gives 27 + 0.75 *
                            // 0.6253 ≈ 27.469.
                            TEFT = 27 + VL0 / 10.0 * (0.5577 * PRmax1 * PRmax1 + 0.0702 * PRmax1 - 0.0026);

                            // The condensing temperature is floored at the larger of TCr and TEFT
                            // before it is used as Tsat.
                            if (TCr > TEFT)
                                Tck = TCr;
                            else
                                Tck = TEFT;

                            if (PRmax < Tck)
                                PRmax = Tck;

                            Tsat = PRmax;
                            TSK = TSKs;
                            double vGP = 0;

                            // Refrige_Capa_Eqatn picks one of eight capacity fits, quadratic in
                            // TSK with coefficients interpolated linearly in Tsat over a band up
                            // to 50 and a band above; any other value uses the last fit. Example
                            // for fit 1 at Tsat 40.5 and TSK 10: 510 + 4905 + 14920 = 20335, so
                            // vGP is 20.335 times pd_C_Capa / 17.501.
                            if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "1")
                            {
                                if (Tsat <= 50)
                                {
                                    vc1 = (5.1 - (-0.4800000000000004) * (Tsat - 40.5) / 9.5) * TSK * TSK; //TSK law
                                    vc2 = (490.5 - 26 * (Tsat - 40.5) / 9.5) * TSK; //TSK law
                                    vc3 = 14920 - 1425 * (Tsat - 40.5) / 9.5; //TSK law
                                }
                                else
                                {
                                    vc1 = (5.58 - (-0.6139999999999999) * (Tsat - 50) / 10) * TSK * TSK; //TSK law
                                    vc2 = (464.5 - 36.69 * (Tsat - 50) / 10) * TSK; //TSK law
                                    vc3 = 13495 - 1352 * (Tsat - 50) / 10; //TSK law
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                vGP = pd_C_Capa / 17.501 * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "2")
                            {
                                if (Tsat <= 50)
                                {
                                    vc1 = (6.25 - 1.4000000000000004 * (Tsat - 40) / 10) * TSK * TSK; //TSK law
                                    vc2 = (1067.5 - 107 * (Tsat - 40) / 10) * TSK; //TSK law
                                    vc3 = 27610 - 2970 * (Tsat - 40) / 10; //TSK law
                                }
                                else
                                {
                                    vc1 = (4.85 - (-0.4500000000000002) * (Tsat - 50) / 10) * TSK * TSK; //TSK law
                                    vc2 = (960.5 - 111.5 * (Tsat - 50) / 10) * TSK; //TSK law
                                    vc3 = 24640 - 3410 * (Tsat - 50) / 10; //TSK law
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                double vTemp = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                // When bx_Coeff is 0 the fit is left unscaled by capacity.
                                if (vTemp != 0)
                                    vGP = pd_C_Capa / vTemp * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "3")
                            {
                                if (Tsat <= 50)
                                {
                                    vc1 = (11.45 - 4.824999999999999 * (Tsat - 40) / 10) * TSK * TSK; //TSK law
                                    vc2 = (1363.5 - 152.25 * (Tsat - 40) / 10) * TSK; //TSK law
                                    vc3 = 34440 - 3380 * (Tsat - 40) / 10; //TSK law
                                }
                                else
                                {
                                    vc1 = (6.625 - 0.7750000000000004 * (Tsat - 50) / 10) * TSK * TSK; //TSK law
                                    vc2 = (1211.25 - 135.75 * (Tsat - 50) / 10) * TSK; //TSK law
                                    vc3 = 31060 - 4230 * (Tsat - 50) / 10; //TSK law
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                double vTemp = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (vTemp != 0)
                                    vGP = pd_C_Capa / vTemp * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "4")
                            {
                                if (Tsat <= 50)
                                {
                                    vc1 = (6.8825 - 1.2134 * (Tsat - 40.5) / 9.5) * TSK * TSK;
                                    vc2 = (493.59 - 55.02999999999997 * (Tsat - 40.5) / 9.5) * TSK;
                                    vc3 = 13610 - 1628 * (Tsat - 40.5) / 9.5;
                                }
                                else
                                {
                                    vc1 = (5.6691 - 0.8116000000000003 * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (438.56 - 59.55000000000001 * (Tsat - 50) / 10) * TSK;
                                    vc3 = 11982 - 1774 * (Tsat - 50) / 10; 
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                double vTemp = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (vTemp != 0)
                                    vGP = pd_C_Capa / vTemp * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "5")
                            {
                                // In fits 5 to 8 bx_Coeff is added to the constant term and,
                                // divided by 1000, to the reference that scales by capacity.
                                double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (Tsat <= 50)
                                {
                                    vc1 = (9.625 - 0.5350000000000001 * (Tsat - 40) / 10) * TSK * TSK;
                                    vc2 = (743.85 - 79.95000000000005 * (Tsat - 40) / 10) * TSK;
                                    vc3 = 19784 + exCoeff - 2837 * (Tsat - 40) / 10;
                                }
                                else
                                {
                                    vc1 = (9.09 - 0.5299999999999994 * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (663.9 - 92.60000000000002 * (Tsat - 50) / 10) * TSK;
                                    vc3 = 16947 + exCoeff - 3123 * (Tsat - 50) / 10;
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                vGP = pd_C_Capa / (22.198 + exCoeff / 1000) * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "6")
                            {
                                double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (Tsat <= 50)
                                {
                                    vc1 = (12.587 - 0.6989999999999998 * (Tsat - 40) / 10) * TSK * TSK;
                                    vc2 = (972.69 - 104.49000000000001 * (Tsat - 40) / 10) * TSK;
                                    vc3 = (25871 + exCoeff - 3709 * (Tsat - 40) / 10);
                                }
                                else
                                {
                                    vc1 = (11.888 - 0.6989999999999998 * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (868.2 - 121.1400000000001 * (Tsat - 50) / 10) * TSK;
                                    vc3 = (22162 + exCoeff - 4084 * (Tsat - 50) / 10);
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                vGP = pd_C_Capa / (29.029 + exCoeff / 1000) * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "7")
                            {
                                double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (Tsat <= 50)
                                {
                                    vc1 = (9.905 - 0.5749999999999993 * (Tsat - 40) / 10) * TSK * TSK;
                                    vc2 = (716.95 - 75.45000000000005 * (Tsat - 40) / 10) * TSK;
                                    vc3 = (19205 + exCoeff - 2761 * (Tsat - 40) / 10);
                                }
                                else
                                {
                                    vc1 = (9.33 - 0.5649999999999995 * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (641.5 - 91.95000000000005 * (Tsat - 50) / 10) * TSK;
                                    vc3 = (16444 + exCoeff - 3026 * (Tsat - 50) / 10);
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                vGP = pd_C_Capa / (21.546 + exCoeff / 1000) * vGP;
                            }
                            else if (dt.Rows[0]["Refrige_Capa_Eqatn"].ToString() == "8")
                            {
                                double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["bx_Coeff"].ToString());
                                if (Tsat <= 50)
                                {
                                    vc1 = (13.01 - 0.7400000000000002 * (Tsat - 40) / 10) * TSK * TSK;
                                    vc2 = (941.6 - 99 * (Tsat - 40) / 10) * TSK;
                                    vc3 = (25224 + exCoeff - 3627 * (Tsat - 40) / 10);
                                }
                                else
                                {
                                    vc1 = (12.27 - 0.75 * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (842.6 - 120.80000000000007 * (Tsat - 50) / 10) * TSK;
                                    vc3 = (21597 + exCoeff - 3974 * (Tsat - 50) / 10);
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;
                                vGP = pd_C_Capa / (28.3 + exCoeff / 1000) * vGP;
                            }
                            else
                            {
                                // Default fit, used for any Refrige_Capa_Eqatn value not matched
                                // above, with reference 26.44.
                                if (Tsat <= 50)
                                {
                                    vc1 = (6.2793928 - 0.9635932 * (Tsat - 40.5) / 9.5) * TSK * TSK;
                                    vc2 = (839.9390386 - 79.21044270000004 * (Tsat - 40.5) / 9.5) * TSK;
                                    vc3 = (24061.1120749 - 2506.385803199999 * (Tsat - 40.5) / 9.5);
                                }
                                else
                                {
                                    vc1 = (5.3157996 - (-0.24142669999999988) * (Tsat - 50) / 10) * TSK * TSK;
                                    vc2 = (760.7285959 - 72.6658071999999 * (Tsat - 50) / 10) * TSK;
                                    vc3 = (21554.7262717 - 2653.8598936000017 * (Tsat - 50) / 10);
                                }
                                vGP = (vc1 + vc2 + vc3) / 1000;                                

                                vGP = pd_C_Capa / 26.44 * vGP;
                            }

                            // Capacity at the current ratio is the fit times PRmax1.
                            PL = vGP * PRmax1;

                            // If the guess GL2 exceeds the computed capacity it becomes the upper
                            // bound and the guess moves halfway toward the lower bound; otherwise
                            // the reverse. A gap below 0.0001 ends the j loop with success.
                            double vResidualGap = GL2 - PL;
                            if (Math.Abs(vResidualGap) < 0.0001)
                            {
                                AmbitionSatisfied = true;
                                break;
                            }
                            if (vResidualGap > 0)
                            {
                                GL3 = GL2;
                                GL2 = (GL2 + GL1f) / 2;
                            }
                            else
                            {
                                GL1f = GL2;
                                GL2 = (GL2 + GL3) / 2;
                            }

                        }// 실내기 압축기 대수 iteration

                        // A j loop that uses all its steps without meeting the tolerance aborts
                        // the whole calculation.
                        if (AmbitionSatisfied == false)
                            return -997;
                        AmbitionSatisfied = false;
                        double vPw2 = 0, vPw3 = 0, vPw4 = 0, vPw5 = 0; 

                        // Power_Consumpt_Eqatn picks one of nine power fits in the same TSK and
                        // Tsat form, scaled by pd_CPI0 over a reference; any other value uses the
                        // last fit.
                        if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "1")
                        {
                            if (Tsat <= 50)
                            {
                                vPw2 = (-0.0061 - 0.33390000000000003 * (Tsat - 40.5) / 9.5) * TSK * TSK;
                                vPw3 = (25.862 - (-2.6380000000000017) * (Tsat - 40.5) / 9.5) * TSK;
                                vPw4 = (3843.3 - (-736.6999999999998) * (Tsat - 40.5) / 9.5);
                            }
                            else
                            {
                                vPw2 = (-0.34 - 0.6439999999999999 * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (28.5 - (-18.491999999999997) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (4580 - (-837.1999999999998) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / 4.622 * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "2")
                        {
                            if (Tsat <= 50)
                            {
                                vPw2 = (-2.325 - 0.22499999999999964 * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (26.25 - (-25.25) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (7145 - (-1385) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-2.55 - (-0.2749999999999999) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (51.5 - (-29.75) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (8530 - (-1520) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            // ex_Coeff of 0 leaves the fit unscaled.
                            if (exCoeff != 0)
                                vPw5 = pd_CPI0 / exCoeff * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "3")
                        {
                            if (Tsat <= 50)
                            {
                                vPw2 = (-2.875 - 0.2749999999999999 * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (40.75 - (-37.75) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (9175 - (-1825) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-3.15 - 0.375 * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (78.5 - (-38.75) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (11000 - (-2070) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (exCoeff != 0)
                                vPw5 = pd_CPI0 / exCoeff * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "4")
                        {
                            if (Tsat <= 50)
                            {
                                vPw2 = (-0.7699 - (-0.18190000000000006) * (Tsat - 40.5) / 9.5) * TSK * TSK;
                                vPw3 = (15.266 - (-14.290999999999999) * (Tsat - 40.5) / 9.5) * TSK;
                                vPw4 = (3628.4 - (-673.0999999999999) * (Tsat - 40.5) / 9.5);
                            }
                            else
                            {
                                vPw2 = (-0.588 - (-0.13589999999999997) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (29.557 - (-16.653000000000002) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (4301.5 - (-769.6999999999998) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (exCoeff != 0)
                                vPw5 = pd_CPI0 / exCoeff * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "5")
                        {
                            // Fits 5 to 9 add ex_Coeff to the constant term and, divided by 1000,
                            // to the scaling reference.
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (Tsat <= 50)
                            {
                                vPw2 = (-0.925 - (-0.38) * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (0.55 - (-8.399999999999999) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (4832 + exCoeff - (-1135) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-0.545 - (-0.37000000000000005) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (8.95 - (-4.9) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (5967 + exCoeff - (-1378) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / (6.003 + exCoeff / 1000) * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "6")
                        {
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (Tsat <= 50)
                            {
                                    vPw2 = (-0.4478 - 0.2611 * (Tsat - 40) / 10) * TSK * TSK;
                                    vPw3 = (8.12 - (-3.4670000000000005) * (Tsat - 40) / 10) * TSK;
                                    vPw4 = (6240.6 + exCoeff - (-1466.3999999999996) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-0.7089 - (-0.4836) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (11.587 - (-0.2919999999999998) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (7707 + exCoeff - (-1779.3999999999996) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / (7.754 + exCoeff / 1000) * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "7")
                        {
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (Tsat <= 50)
                            {
                                vPw2 = (-1.179 - (-0.4780000000000001) * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (0.67 - (-10.790000000000001) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (6172 + exCoeff - (-1450) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-0.701 - (-0.478) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (11.46 - (-6.219999999999999) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (7622 + exCoeff - (-1760) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / (7.668 + exCoeff / 1000) * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "8")
                        {
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (Tsat <= 50)
                            {
                                vPw2 = (-0.85 - (-0.28500000000000003) * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (0.6 - (-8.15) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (4898 + exCoeff - (-1158) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-0.565 - (-0.27999999999999997) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (8.75 - (-5.9) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (6056 + exCoeff - (-1399) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / (6.0897 + exCoeff / 1000) * vPw5;
                        }
                        else if (dt.Rows[0]["Power_Consumpt_Eqatn"].ToString() == "9")
                        {
                            double exCoeff = STC_GLB.Cnvrt_Double(dt.Rows[0]["ex_Coeff"].ToString());
                            if (Tsat <= 50)
                            {
                                vPw2 = (-1.08 - (-0.3550000000000001) * (Tsat - 40) / 10) * TSK * TSK;
                                vPw3 = (0.7 - (-10.450000000000001) * (Tsat - 40) / 10) * TSK;
                                vPw4 = (6237 + exCoeff - (-1475) * (Tsat - 40) / 10);
                            }
                            else
                            {
                                vPw2 = (-0.725 - (-0.355) * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (11.15 - (-7.549999999999999) * (Tsat - 50) / 10) * TSK;
                                vPw4 = (7712 + exCoeff - (-1782) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            vPw5 = pd_CPI0 / (7.7547 + exCoeff / 1000) * vPw5;
                        }
                        else
                        {
                            if (Tsat <= 50)
                            {
                                vPw2 = (-0.6431211 - (-0.0997112) * (Tsat - 40.5) / 9.5) * TSK * TSK;
                                vPw3 = (16.3358672 - (-11.228471500000001) * (Tsat - 40.5) / 9.5) * TSK;
                                // pdParam[1] enters only when the database input-coefficient
                                // lookup succeeded.
                                if (pWaterCheck)
                                    vPw4 = (6522.7581665 + pdParam[1] - (-1134.9637403000006) * (Tsat - 40.5) / 9.5);
                                else
                                    vPw4 = (6522.7581665 - (-1134.9637403000006) * (Tsat - 40.5) / 9.5);
                            }
                            else
                            {
                                vPw2 = (-0.5434099 - 0.26095500000000005 * (Tsat - 50) / 10) * TSK * TSK;
                                vPw3 = (27.5643387 - (-12.462966799999997) * (Tsat - 50) / 10) * TSK;
                                if (pWaterCheck)
                                    vPw4 = (7657.7219068 + pdParam[1] - (-1594.376780399999) * (Tsat - 50) / 10);
                                else
                                    vPw4 = (7657.7219068 - (-1594.376780399999) * (Tsat - 50) / 10);
                            }
                            vPw5 = (vPw2 + vPw3 + vPw4) / 1000;
                            if (pWaterCheck)
                                if ((8.3310 + pdParam[1] / 1000) == 0)
                                    vPw5 = pd_CPI0 / 8.331 * vPw5;
                                else
                                    vPw5 = pd_CPI0 / (8.3310 + pdParam[1] / 1000) * vPw5;
                            else
                                vPw5 = pd_CPI0 / 8.331 * vPw5;
                        }
                        // Compressor power at the current ratio.
                        Pw = PRmax1 * vPw5;

                        if (iDestination != 2)
                        {
                            // Outside destination 2, a power above the limit ends the k loop for
                            // V3 types 2 and 3; the flag then ends the l loop, and the outer loop
                            // retries with a lower starting ratio.
                            if ((vV3TypeFlag == 2 || vV3TypeFlag == 3) && Pw > v_PwLimit)
                            {
                                vLimitExit2 = true;
                                AmbitionSatisfied = false;
                                break;
                            }
                            else
                                vLimitExit2 = false;
                        }
                        else
                            vLimitExit2 = false;

                        // The field keeps the latest power even when the calculation later fails.
                        gd_Pw_Consumption = Pw;

                        double vRes2 = QCIn - Pw;
                        double VRES2A = Math.Abs(vRes2);
                        // The power convergence tolerance comes from the coefficient row.
                        double vConvergence = STC_GLB.Cnvrt_Double(dt.Rows[0]["convergence"].ToString());
                        if (VRES2A < vConvergence)//convergence criteria for input compressor power = calculated power
                        {
                            AmbitionSatisfied = true;
                            break;
                        }
                        // If the assumed input exceeds computed power, the power becomes the upper
                        // bracket and the input moves halfway toward the lower one; otherwise the
                        // power becomes the lower bracket.
                        if (vRes2 > 0)//강제쓰레기통이다.
                        {
                            QCInLimitBottom = Pw;//요넘보다는 키우기
                            QCIn = (QCIn + QCInLimitTop) / 2;//확연히 공격
                        }//강제쓰레기통 끝
                        else
                        {
                            QCInLimitTop = Pw;
                            QCIn = (QCIn + QCInLimitBottom) / 2;
                        }

                    }// 팬출력 iteration 

                    // For V3 types 2 and 3 a k loop that ends without converging and without a
                    // limit exit carries on with its last values instead of returning -996.
                    if (vV3TypeFlag == 2 || vV3TypeFlag == 3)
                    {
                        if (vLimitExit2 == true)
                            break;
                    }
                    else
                    {
                        if (AmbitionSatisfied == false)
                        {
                            return -996;//안습이다.
                        }
                    }

                    AmbitionSatisfied = false;

                    // Signed gap between the final indoor-side temperature and the SY1_Coeff
                    // target; its sign decides which bound of the ratio moves.
                    double v_PRmax1 = TSK - STC_GLB.Cnvrt_Double(dt.Rows[0]["SY1_Coeff"].ToString());

                    double diffPRmax = Math.Abs(v_PRmax1);
                    double chekVPr2 = 0.0001;
                    double chekVPi2 = 0.0001;
                    // Tolerances are loosened for HR and V3 types 1 to 3, and the floor that
                    // triggers -995 drops from 0.011 to 0.00011.
                    double chekPRmax1 = 0.011;

                    if (vHrflag == 1 || vV3TypeFlag == 1 || vV3TypeFlag == 2 || vV3TypeFlag == 3)
                    {
                        chekVPr2 = 0.001;
                        chekVPi2 = 0.001; // for HR/HO model, as the variation of PRmax is too small, we increase the convergence
                        chekPRmax1 = 0.00011;
                    }
                    // If the ratio is still at its start and the temperature stays above the
                    // target, the start is accepted, because the bisection never raises the ratio
                    // above it. Example: start 1.28, TSK 12 and SY1_Coeff 11.5 give a gap of 0.5
                    // and accept 1.28.
                    if (PRmax1 == vPRmax && v_PRmax1 > chekVPr2) //PRmax at its initialized value
                    {
                        AmbitionSatisfied = true;
                    }
                    else if (diffPRmax <= chekVPi2) //if the first PRmax is the optimized
                    {
                        AmbitionSatisfied = true;
                    }
                    else if (v_PRmax1 > 0)
                        fctPRmax = PRmax1;
                    else
                        PRmax2 = PRmax1;

                    if (AmbitionSatisfied == true)//its good everything mets
                    {
                        break;
                    }
                    else
                    {
                        PRmax1 = (fctPRmax + PRmax2) / 2;
                        // A midpoint below the floor ends the calculation with -995.
                        if (PRmax1 < chekPRmax1)
                            return -995;
                    }

                }//for (int l = 0; l < maxIterationCnt; l++)

                // Outside destination 2, success ends the outer loop and failure moves to the next
                // lower starting ratio, which with a single pass simply ends the loop.
                if (iDestination != 2)
                {
                    if (AmbitionSatisfied == false)
                        continue;
                    else
                        break;
                }

                // For destination 2 the power limit is checked only here: a converged result above
                // the limit is discarded and the next lower ratio is tried.
                if (vV3TypeFlag == 2 || vV3TypeFlag == 3)
                {
                    if (AmbitionSatisfied == true)
                    {
                        if (!(Pw > v_PwLimit))
                            break;
                        AmbitionSatisfied = false;
                    }
                }
                else if (AmbitionSatisfied == true)
                    break;
            }

            // PL from a failed pass is replaced by -999, so only a converged pass returns a
            // capacity.
            if(!AmbitionSatisfied) 
            {
                PL = -999;
            }
            return PL;
        }

        /// <summary>
        /// Prefixes the message with the class tag and forwards it with its level to STC_LOG; any
        /// exception is swallowed so a logging failure does not interrupt a calculation.
        /// </summary>
        private void SubMessageOut(int pi_Level, string ps_Message)
        {
            try
            {
                string ls_Message = "[Outdoor Capa Class]：" + ps_Message;
                STC_LOG.SubMessageOut(pi_Level, ls_Message);

            }
            catch
            {
            }
        }

        private double gC_PPCoeff = 0;

        private double gH_PPCoeff = 0;

        private int g_Cntr = 0;

        List<OutrInnrTbl> g_FMList = new List<OutrInnrTbl>();

        /// <summary>
        /// RJCapa_Cooler uses this 1.2 as the flat starting ratio in several param4 curves.
        /// </summary>
        private const double gd_AirDensity = 1.2;

        private const double gd_AirSpHeat = 1.006;

        private double gd_Dbt_Outdr_C = 0;

        private double gd_Dbt_Outdr_H = 0;

        /// <summary>
        /// Written by RJCapa_Cooler on each power step, so it holds the last computed compressor
        /// power.
        /// </summary>
        private double gd_Pw_Consumption = 0;

        private double gd_Pw_Consumption_H = 0;

        private double gd_Wbt_Outdr_H = 0;

        /// <summary>
        /// Read by RJCapa_Cooler when the starting ratio comes from the database; it must be set
        /// before such a call.
        /// </summary>
        private double gd_real_cnctPct = 0;

        private double gd_recPct = 0;

        private DataTable gdt_Called;

        private DataTable gdt_Cmpare;

        /// <summary>
        /// Scans every pair of connect-restriction and mixed-restriction codes for the outdoor type
        /// and series and folds the matching rows into five limits: the smallest positive Connect,
        /// outdoor high limit, cooling WBT limit and mixed limit, and the largest positive heating
        /// DBT limit. Empty lists or no matches leave the 9000 and -9000 defaults. Example: rows
        /// with Connect 130, 0 and 120 give 120.
        /// </summary>
        private double[] get_ConnectRestrict_MinLimit(int pi_Outdr_Type, List<int> pl_Cnect_Restrcts, List<int> pl_Mixed_Restrict)
        {
            // Index order: 0 Connect, 1 Outdr_TmpHiLmt_C, 2 RoomTempWBTLmt_C, 3 RoomTempDBTLmt_H,
            // 4 MixedLimit; index 3 starts low because it keeps a maximum.
            double[] ld_lmt = { 9000.0, 9000.0, 9000.0, -9000.0, 9000.0 };
            double ld_wk;

            for (int i = 0; i < pl_Cnect_Restrcts.Count; i++)
            {
                for (int j = 0; j < pl_Mixed_Restrict.Count; j++)
                {
                    DataTable ldt_Restrict = STC_GLB.mgo_Dba.get_M_ConnectRestrict(Utils._Series, pi_Outdr_Type, pl_Cnect_Restrcts[i], pl_Mixed_Restrict[j]);

                    // Only the first row of each query is read.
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

                        // Unlike the other four, this limit keeps the largest positive value.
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

        private int gi_HrFlag = 0;

        private int gi_OutDR_Type = 0;

        /// <summary>
        /// Solves for the ratio PR at which the indoor-side temperature reaches 7.2 and returns a
        /// multiplier: 1.0 without a "T" row, the row's param2 when the solve converges with
        /// condensing temperature TT at or below param1, and param3 in every other case, including
        /// out-of-range input and failed inner loops. The loops mirror RJCapa_Cooler with fixed
        /// temperature and fit coefficients: PR over 200 steps, compressor input QI over 50 and
        /// capacity PI over 250.
        /// </summary>
        public double RJTC2_V_Cooler(int pi_OutDR_Model, double pw_CInnerOpe, 
            double pd_TIn, double pd_TOut, double pd_C_Capa, double pd_CAPC0, double pd_CPI0)
        {
            double AA = 1.0;
            double B = 1.1;
            double A = 0.0;
            double BZ = 0.0;
            double EZ = 0.0;
            double P00 = 0.0;
            double TT = 0.0;
            double TF = 0.0;

            UnitConversion UC = new UnitConversion();

            //Call the round function
            UC.roundDegC(pd_TIn);
            UC.roundDegC(pd_TOut);

            /* Step 21 : f_Get_M_Outdr_CalcCoeff */
            DataTable ldt_Called = STC_GLB.mgo_Dba.Get_M_Outdr_CalcCoeff(pi_OutDR_Model, "T", pd_TIn);
            if (ldt_Called.Rows.Count > 0)
            {
                // P00 is both the starting ratio and the upper bracket of the PR bisection.
                P00 = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["PRSMAX0"].ToString());
                AA = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param3"].ToString());
                B = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param2"].ToString());
                A = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["param1"].ToString()); //냉방시 최대부하 유지온도           
                BZ = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["bz_Coeff"].ToString()); // 냉난방 공용일때 필요 Parameter
                EZ = STC_GLB.Cnvrt_Double(ldt_Called.Rows[0]["ez_Coeff"].ToString()); // 냉난방 공용일때 필요 Parameter
                STC_GLB.Cnvrt_int(0, ldt_Called.Rows[0]["TI_Class"].ToString());
            }
            else
            {
                return AA;
            }

            // Same 7.5 factor as VL0 in RJCapa_Cooler's TEFT formula.
            double l_Coil_Area = 7.5;   //Coil Size
            double L_FC = pd_C_Capa;
            // Input above 1.5 times capacity, or below 0, returns param3 unchanged; there is no
            // floating-point margin here.
            double LRAT1 = 1.5 * L_FC;

            if (pw_CInnerOpe > LRAT1)
            {
                return AA;
            }

            if (pw_CInnerOpe < 0)
            {
                return AA;
            }

            /* Start of Main Loop */
            double PR = P00;
            // PR is bisected between PMIN 0.01 and PMAX P00.
            double PMIN = 0.01;
            double PMAX = P00;
            bool fl_norun = false;

            for (int kkkk = 0; kkkk < 200; kkkk++)
            {
                // QI starts at a third of the indoor input and is bisected between QMIN 0.001 and
                // QMAX 60.
                double QI = pw_CInnerOpe / 3.0;

                // QI Convergence Loop
                double QMIN = 0.001;
                double QMAX = 60.0;
                for (int j = 0; j < 50; j++)
                {
                    //Calc. PI
                    double PI = pw_CInnerOpe;

                    // PI Convergence Loop
                    double PXMIN = 0.001;
                    // PI is bisected between 0.001 and three times capacity.
                    double PXMAX = L_FC * 3.0;
                    for (int i = 0; i < 250; i++)
                    {
                        double TI = pd_TIn;
                        // The zero checks keep the raw temperatures when the indoor input or
                        // pd_CAPC0 is 0 instead of dividing by zero.
                        if (pw_CInnerOpe != 0)
                        {
                            // A fixed 11.8 drop at full indoor input, where RJCapa_Cooler uses
                            // param1.
                            TI = pd_TIn - 11.8 * PI / pw_CInnerOpe;
                        }
                        double TOO = pd_TOut;
                        if (pd_CAPC0 != 0)
                        {
                            TOO = pd_TOut + 19.0 * (PI + QI) / pd_CAPC0;
                        }

                        double TOMIN = 0.0;
                        double TC = 0.0;
                        double TP = 0.0;

                        // Example: pd_TOut 35 gives 12.005 - 1.7745 + 40.9 = 51.1305.
                        if (pd_TOut > 10.0)
                        {
                            TC = 0.0098 * pd_TOut * pd_TOut - (0.0507 * pd_TOut) + 40.9;
                        }
                        else
                        {
                            TC = 41.373;
                        }
                        TP = 27.0 + l_Coil_Area / 10.0 * (0.5577 * PR * PR + 0.0702 * PR - 0.0026);
                        // TOO is floored at the larger of TC and TP, like Tck in RJCapa_Cooler.
                        if (TC > TP)
                        {
                            TOMIN = TC;
                        }
                        else
                        {
                            TOMIN = TP;
                        }

                        if (TOO < TOMIN)
                        {
                            TOO = TOMIN;
                        }

                        TT = TOO;
                        TF = TI;

                        double FC = 0.0;
                        double ZZ = 0.0;
                        double F = 0.0;

                        // The capacity fit has the same coefficients as RJCapa_Cooler's fit 3,
                        // with BZ added to the constant and to the 38.025 reference.
                        if (TT <= 50.0)
                        {
                            FC = (11.45 - 4.825 * (TT - 40.0) / 10.0) * TF * TF;
                            ZZ = (1363.5 - 152.25 * (TT - 40.0) / 10.0) * TF;
                            F = 34440.0 + BZ - (3380.0) * (TT - 40.0) / 10.0;

                            F = (FC + ZZ + F) / 1000.0;

                            if ((38.025 + BZ / 1000.0) != 0)
                            {
                                F = pd_C_Capa / (38.025 + BZ / 1000.0) * F;
                            }
                        }
                        else
                        {
                            FC = (6.625 - 0.775 * (TT - 50.0) / 10.0) * TF * TF;
                            ZZ = (1211.25 - 135.75 * (TT - 50.0) / 10.0) * TF;
                            F = 31060.0 + BZ - (4230.0) * (TT - 50.0) / 10.0;

                            F = (FC + ZZ + F) / 1000.0;

                            if ((38.025 + BZ / 1000.0) != 0)
                            {
                                F = pd_C_Capa / (38.025 + BZ / 1000.0) * F;
                            }
                        }
                        // fl_norun flags convergence here, set when the PI gap drops below 0.0001;
                        // when PI exceeds W the upper bound moves down to PI.
                        double W = F * PR;
                        double DELP = PI - W;

                        double ZXX = Math.Abs(DELP);
                        if (ZXX < 0.0001)
                        {
                            fl_norun = true;
                            break;
                        }
                        if (DELP > 0.0)
                        {
                            PXMAX = PI;
                            PI = (PI + PXMIN) / 2.0;
                        }
                        else
                        {
                            PXMIN = PI;
                            PI = (PI + PXMAX) / 2.0;
                        }
                    }
                    // A failed PI solve returns param3 and abandons the rest.
                    if (!fl_norun)
                    {
                        return AA;
                    }
                    // Reset so that the QI loop's own convergence is detected.
                    fl_norun = false;

                    double F1 = 0.0;
                    double Z1 = 0.0;
                    double PP = 0.0;
                    // The power fit matches RJCapa_Cooler's power fit 3, with EZ added to the
                    // constant and to the 12.334 reference.
                    if (TT <= 50.0)
                    {
                        F1 = (-2.875 - 0.275 * (TT - 40.0) / 10.0) * TF * TF;

                        Z1 = (40.75 - (-37.75) * (TT - 40.0) / 10.0) * TF;
                        PP = 9175.0 + EZ - (-1825.0) * (TT - 40.0) / 10.0;

                        PP = (F1 + Z1 + PP) / 1000.0;
                        if ((12.334 + EZ / 1000.0) != 0)
                        {
                            PP = pd_CPI0 / (12.334 + EZ / 1000.0) * PP;
                        }
                    }
                    else
                    {
                        F1 = (-3.15 - 0.375 * (TT - 50.0) / 10.0) * TF * TF;

                        Z1 = (78.5 - (-38.75) * (TT - 50.0) / 10.0) * TF;
                        PP = 11000.0 + EZ - (-2070.0) * (TT - 50.0) / 10.0;

                        PP = (F1 + Z1 + PP) / 1000.0;

                        if ((12.334 + EZ / 1000.0) != 0)
                        {
                            PP = pd_CPI0 / (12.334 + EZ / 1000.0) * PP;
                        }
                    }

                    double PW = PR * PP;
                    // QI bisection: an input above computed power lowers the upper bound QMAX to
                    // PW; otherwise PW becomes the lower bound.
                    double DELQ = QI - PW;
                    double ZXXQ = Math.Abs(DELQ);

                    if (ZXXQ < 0.0001)
                    {
                        fl_norun = true;
                        break;
                    }

                    if (DELQ > 0.0)
                    {
                        QMAX = PW;
                        QI = (QI + QMIN) / 2.0;
                    }
                    else
                    {
                        QMIN = PW;
                        QI = (QI + QMAX) / 2.0;
                    }
                }
                // A QI solve that fails within 50 steps returns param3.
                if (!fl_norun)
                {
                    return AA;
                }
                fl_norun = false;

                // The ratio is chosen so the indoor-side temperature TF meets 7.2 within 0.001.
                double DELT = TF - 7.2;
                double ZXT = Math.Abs(DELT);

                // At the starting ratio a TF above 7.2 by more than 0.001 is accepted at once,
                // since PR cannot rise above P00; so this branch can only lower PMAX.
                if (PR == P00)
                {
                    if (DELT > 0.001)
                    {
                        fl_norun = true;
                        break;
                    }
                    if (ZXT <= 0.001)
                    {
                        fl_norun = true;
                        break;
                    }
                    if (DELT > 0.0)
                    {
                        PMIN = PR;
                    }
                    else
                    {
                        PMAX = PR;
                    }
                    PR = (PMIN + PMAX) / 2.0;
                    // A ratio below 0.00011 returns param3.
                    if (PR < 0.00011)
                    {
                        return AA;
                    }
                }
                else
                {
                    // Away from the start, TF above 7.2 raises PMIN and TF below lowers PMAX
                    // before the next midpoint.
                    if (ZXT <= 0.001)
                    {
                        fl_norun = true;
                        break;
                    }

                    if (DELT > 0.0)
                    {
                        PMIN = PR;
                    }
                    else
                    {
                        PMAX = PR;
                    }

                    PR = (PMIN + PMAX) / 2.0;
                    if (PR < 0.00011)
                    {
                        return AA;
                    }
                }
            }

            // Running all 200 PR steps without a break returns param3.
            if (!fl_norun)
            {
                return AA;
            }

            // TT is the condensing-side temperature from the last solve; at or below param1 the
            // method returns param2.
            if (TT <= A)
            {
                return B;
            }
            else
            {
                return AA;
            }
        }

        /// <summary>
        /// calcRelativeHumidity
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_WB"></param>
        /// <param name="pb_former"></param>
        /// <returns></returns>
        public double calcRelativeHumidity(double pd_DB, double pd_WB, bool pb_former = false)
        {
            //Former
            double P, lambda, A, B, vP, vPb, diffTAbs;
            // Relative humidity in percent from dry and wet bulb: saturation pressure at the dry
            // bulb from a Magnus formula, actual pressure as saturation at the wet bulb minus a
            // psychrometer term, then their ratio times 100. pb_former selects base-10 constants
            // with a fixed coefficient; otherwise e-based constants with a wet-bulb-dependent
            // coefficient are used. Equal bulbs give 100, and a larger depression gives less.
            if (pb_former)
            {
                // The psychrometer term is 0.0008 * 1013.25 * |DB - WB|, about 0.81 hPa per degree
                // of depression.
                P = 1013.25;//Atmosphericpressure(hPa)
                lambda = 0.0008;
                A = 7.5;
                B = 237.3;

                diffTAbs = Math.Abs(pd_DB - pd_WB);

                //Formula of Vaporpressure
                vP = 6.11 * Math.Pow(10, ((A * pd_DB) / (B + pd_DB)));

                vPb = 6.11 * Math.Pow(10, ((A * pd_WB) / (B + pd_WB)));
                vPb -= lambda * P * diffTAbs;
                // Zero saturation pressure returns 0 instead of dividing.
                if (vP == 0)
                {
                    return 0;
                }

                //Formula of RelativeHumidity
                return (vPb / vP) * 100;
            }

            //Latter

            double p0 = 1013.23876; //표준대기(기압)
            // The latter coefficient grows with the wet bulb: 0.00066 * 1013.24 * (1 + 0.00115 *
            // WB), about 0.67 hPa per degree at WB 0.
            double LambdaA = 0.00066; //건습구정수1
            double LambdaB = 0.00115; //건습구정수2
            double A_ = 17.67; //Magnus공식상수A
            double B_ = 243.5; //Magnus공식상수B
            // Unlike the former branch the depression is signed, so a wet bulb above the dry bulb
            // adds to the actual pressure.
            double diffT = pd_DB - pd_WB;

            //Formula of Vaporpressure
            double vP_ = 6.112 * Math.Pow(Math.E, (A_ * pd_DB) / (B_ + pd_DB));

            double vPb_ = 6.112 * Math.Pow(Math.E, (A_ * pd_WB) / (B_ + pd_WB));
            vPb_ -= LambdaA * p0 * diffT * (1 + LambdaB * pd_WB);

            if (vP_ == 0)
            {
                return 0;
            }

            //Formula of RelativeHumidity
            return (vPb_ / vP_) * 100;
        }

        /// <summary>
        /// CnvertDB2WBTemp
        /// </summary>
        /// <param name="pd_DB"></param>
        /// <param name="pd_RH"></param>
        /// <param name="pb_former"></param>
        /// <returns></returns>
        public double CnvertDB2WBTemp(double pd_DB, double pd_RH, bool pb_former = false)
        {
            // Inverse of calcRelativeHumidity: finds the wet bulb whose computed actual vapour
            // pressure equals the relative humidity times the dry-bulb saturation pressure, by
            // bisection between -273.15 and the dry bulb. Up to 1000 steps run, stopping when the
            // pressures agree within 1e-7, and the last midpoint is returned either way. pb_former
            // picks the same constant sets as calcRelativeHumidity.
            double P, lambda, A, B;
            double vP;
            double vPb = 0.0;
            double Tb = 0.0;
            double offsetLower = -273.15;
            // The dry bulb is the upper bound because the wet bulb cannot exceed it; both bounds
            // are shared by the two branches.
            double offsetUpper = pd_DB;

            //Former
            if (pb_former)
            {
                P = 1013.25;//Atmosphericpressure(hPa)
                lambda = 0.0008;
                A = 7.5;
                B = 237.3;

                //Formula of Vaporpressure
                vP = 6.11 * Math.Pow(10, ((A * pd_DB) / (B + pd_DB)));
                // Target actual vapour pressure for the requested humidity.
                vP = vP * pd_RH / 100;

                for (int i = 0; i < 1000; i++)
                {
                    Tb = (offsetLower + offsetUpper) / 2;
                    vPb = 6.11 * Math.Pow(10, ((A * Tb) / (B + Tb)));
                    vPb -= lambda * P * (pd_DB - Tb);
                    // Actual pressure grows with the trial wet bulb, so a target above it means
                    // the trial is too low and the lower bound rises.
                    if (vP > vPb)
                    {
                        offsetLower = Tb;
                    }
                    else
                    {
                        offsetUpper = Tb;
                    }

                    if (Math.Abs(vP - vPb) < 0.0000001)
                    {
                        break;
                    }
                }
                // Example: RH 100 makes the target equal to saturation at the dry bulb, so the
                // search closes in on the dry bulb itself.
                return Tb;
            }

            //Latter
            double p0 = 1013.23876; //표준대기(기압)
            double LambdaA = 0.00066; //건습구정수1
            double LambdaB = 0.00115; //건습구정수2
            double A_ = 17.67; //Magnus공식상수A
            double B_ = 243.5; //Magnus공식상수B

            //Formula of Vaporpressure
            double vP_ = 6.112 * Math.Pow(Math.E, (A_ * pd_DB) / (B_ + pd_DB));
            // Same target as the former branch, built from the e-based constants.
            vP_ = vP_ * pd_RH / 100;
            double Tb_ = 0.0;
            double vPb_ = 0.0;
            for (int i = 0; i < 1000; i++)
            {
                Tb_ = (offsetLower + offsetUpper) / 2;
                vPb_ = 6.112 * Math.Pow(Math.E, (A_ * Tb_) / (B_ + Tb_));
                // Same psychrometer term as calcRelativeHumidity's latter branch, evaluated at the
                // trial wet bulb.
                vPb_ -= LambdaA * p0 * (pd_DB - Tb_) * ((1 + LambdaB * Tb_));
                if (vP_ > vPb_)
                {
                    offsetLower = Tb_;
                }
                else
                {
                    offsetUpper = Tb_;
                }

                if (Math.Abs(vP_ - vPb_) < 0.0000001)
                {
                    break;
                }
            }
            // If the tolerance is not met within 1000 steps, the last midpoint is still returned.
            return Tb_;
        }

    }
}

/*
 * Holds shared helpers for a refrigerant system design tool, grouped in one partial class. Several
 * checks validate outdoor dry bulb, wet bulb and relative humidity against limits read through
 * ClsSTC_GLB.STC_GLB.mgo_Dba, and build a localized message giving the allowed range. Other
 * helpers classify indoor rows by INDR_Type and use the result to compute heat exchanger volume
 * ranges and capacity totals. A further group copies edited outdoor and indoor rows into the
 * shared tables on Utils (_dstOutdoor, _dstIndoor, _HtExchCapa, _dtPrefernce, _SlmSuccess), which
 * the caller keeps. The rest detects Word through COM and manages the report work folder and its
 * numbered tmp subfolders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
 

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// Returns true only when the V2 indoor type master query for code 30001 yields at least
        /// one row; Check_Preference_OAUCompatibility runs the same query to decide whether DX_Use
        /// must be cleared.
        /// </summary>
        public bool IsAvailable_DXKonSystem()
        {
            bool rt = false;
            // DXKがシステムで利用可能か
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001).Rows.Count > 0)
            {
                rt = true;
            }

            return rt;
        }

        /// <summary>
        /// Returns 0 when the relative humidity derived from the dry and wet bulb inputs lies
        /// within the stored limits, -1 when above the maximum and -2 when below the minimum. On
        /// failure ps_ErrMsg receives language text 910 filled with the allowed wet bulb range for
        /// the given dry bulb; wi_tmpCD selects the display: 0 rounds in °C, 1 converts to °F,
        /// anything else uses CnvertTempDegC2Act.
        /// </summary>
        public int Check_OutsideTmp_Humidity(int wi_tmpCD, string ps_DBT, string ps_WBT, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            int rt = 0;
            ps_ErrMsg = "";

            double dMaxVal = 0.0d;
            double dMinVal = 0.0d;

            // Group number passed to Get_DigitTable; Check_OutsideTmp_Humidity_HiLow takes the
            // same value from its caller as pi_GrNo.
            int digitNum = 5;
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, digitNum, 2, 0, 0); // 相対湿度の限界値を取得
            // With no limit row both limits stay 0.0, so any positive humidity exceeds the maximum
            // and the method returns -1.
            if (dt.Rows.Count > 0)
            {   //上下限値の内部リミットをDBの値で取得
                dMaxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                dMinVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
            }

            // Inputs arrive in the user's temperature unit and are converted to °C because the
            // psychrometric calculations below work in °C.
            double dDBTol = UC.CnvertTemperatureDegC(ps_DBT);
            double dWBTol = UC.CnvertTemperatureDegC(ps_WBT);
            double dRlt_hum = OC.calcRelativeHumidity(dDBTol, dWBTol, false);

            // Comparisons are strict, so a humidity exactly equal to a limit passes.
            if (dRlt_hum > dMaxVal)
            {    // 相対湿度%リミット以上 
                rt = -1;
            }
            else if (dRlt_hum < dMinVal)
            {    // 相対湿度%リミット以下
                rt = -2;
            }

            if (rt < 0)
            {
                // Turns the humidity limits back into wet bulb temperatures at the same dry bulb,
                // giving the wet bulb span that would have kept humidity inside the limits.
                double dWbt_max = OC.CnvertDB2WBTemp(dDBTol, dMaxVal, false);
                double dWbt_min = OC.CnvertDB2WBTemp(dDBTol, dMinVal, false);
                double dMaxRangeVal = dWbt_max;
                double dMinRangeVal = dWbt_min;

                // A second limit row holds absolute wet bulb bounds; when found it replaces the
                // defaults, which otherwise equal the derived values, so the clamp below does
                // nothing.
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, digitNum, 1, 2, 0); // 限界値を取得
                if (dt.Rows.Count > 0)
                {   //上下限値の内部リミットをDBの値で取得
                    dMaxRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                    dMinRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
                }

                // The clamp only narrows: derived maximum 28.4 with a stored maximum of 26 gives
                // 26, while a stored maximum of 30 leaves 28.4.
                if (dMaxRangeVal < dWbt_max) { dWbt_max = dMaxRangeVal; }
                if (dMinRangeVal > dWbt_min) { dWbt_min = dMinRangeVal; }

                int dgt = UC.decimalDegit(enm_Preference.enm_Temperature, 0);
                // Rounding inward keeps the displayed range inside the permitted one; with one
                // decimal, 23.47 becomes 23.4 and a minimum of 12.31 becomes 12.4.
                dWbt_max = Utils.ToRoundDown(dWbt_max, dgt); // 小数点以下切り捨て
                dWbt_min = Utils.ToRoundUp(dWbt_min, dgt); // 小数点以下切り上げ

                if (wi_tmpCD == 0)
                {
                    ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.roundDegC(dWbt_min), UC.roundDegC(dWbt_max));
                }
                else if (wi_tmpCD == 1)
                {
                    ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.degC2degF(dWbt_min), UC.degC2degF(dWbt_max));
                }
                else
                {
                    ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);
                    ps_ErrMsg = string.Format(ps_ErrMsg, UC.CnvertTempDegC2Act(dWbt_min), UC.CnvertTempDegC2Act(dWbt_max));
                }
            }

            return rt;      // チェック結果を返す(エラーなしなら 0復帰)
        }

        /// <summary>
        /// Same check and message as Check_OutsideTmp_Humidity, but the limit group comes from
        /// pi_GrNo and the range is always shown through CnvertTempDegC2Act.
        /// </summary>
        public int Check_OutsideTmp_Humidity_HiLow(int pi_GrNo, string ps_DBT, string ps_WBT, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            int rt = 0;
            ps_ErrMsg = "";

            double dMaxVal = 0.0d;
            double dMinVal = 0.0d;

            // Returns -1 on any positive humidity when this group has no limit row, since both
            // limits then stay 0.0.
            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0); // 相対湿度の限界値を取得
            if (dt.Rows.Count > 0)
            {   //上下限値の内部リミットをDBの値で取得
                dMaxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                dMinVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
            }

            double dDBTol = UC.CnvertTemperatureDegC(ps_DBT);
            double dWBTol = UC.CnvertTemperatureDegC(ps_WBT);
            double dRlt_hum = OC.calcRelativeHumidity(dDBTol, dWBTol, false);

            if (dRlt_hum > dMaxVal)
            {    // 相対湿度%リミット以上 
                rt = -1;
            }
            else if (dRlt_hum < dMinVal)
            {    // 相対湿度%リミット以下
                rt = -2;
            }

            if (rt < 0)
            {
                double dWbt_max = OC.CnvertDB2WBTemp(dDBTol, dMaxVal, false);
                double dWbt_min = OC.CnvertDB2WBTemp(dDBTol, dMinVal, false);
                double dMaxRangeVal = dWbt_max;
                double dMinRangeVal = dWbt_min;

                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1, 2, 0); // 限界値を取得
                if (dt.Rows.Count > 0)
                {   //上下限値の内部リミットをDBの値で取得
                    dMaxRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                    dMinRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
                }

                if (dMaxRangeVal < dWbt_max) { dWbt_max = dMaxRangeVal; }
                if (dMinRangeVal > dWbt_min) { dWbt_min = dMinRangeVal; }

                int dgt = UC.decimalDegit(enm_Preference.enm_Temperature, 0);
                dWbt_max = Utils.ToRoundDown(dWbt_max, dgt); // 小数点以下切り捨て
                dWbt_min = Utils.ToRoundUp(dWbt_min, dgt); // 小数点以下切り上げ

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(910);
                ps_ErrMsg = string.Format(ps_ErrMsg, UC.CnvertTempDegC2Act(dWbt_min), UC.CnvertTempDegC2Act(dWbt_max));
            }

            return rt;      // チェック結果を返す(エラーなしなら 0復帰)
        }

        /// <summary>
        /// Checks the wet bulb that results from the dry bulb and relative humidity inputs against
        /// the wet bulb limits, returning 0, -1 (above) or -2 (below). On failure it reports, via
        /// language text 911, the relative humidity range that would keep the wet bulb inside the
        /// limits at this dry bulb.
        /// </summary>
        public int Check_OutsideTmp_WBT_HiLow(int pi_GrNo, string ps_DBT, string ps_RH, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            int rt = 0;
            ps_ErrMsg = "";

            double dMaxVal = 0.0d;
            double dMinVal = 0.0d;

            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1, 2, 0); // 限界値を取得
            if (dt.Rows.Count > 0)
            {   //上下限値の内部リミットをDBの値で取得
                dMaxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                dMinVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
            }

            double dDBTol = UC.CnvertTemperatureDegC(ps_DBT);
            // Relative humidity is parsed as a plain number with no unit conversion, unlike the
            // temperature.
            double dRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);
            double dWBTol = OC.CnvertDB2WBTemp(dDBTol, dRate, false);

            if (dWBTol > dMaxVal)
            {    // 相対湿度%リミット以上 
                rt = -1;
            }
            else if (dWBTol < dMinVal)
            {    // 相対湿度%リミット以下
                rt = -2;
            }

            if (rt < 0)
            {
                // Humidity reached at this dry bulb when the wet bulb sits exactly on each limit.
                double dRlt_hum_max = OC.calcRelativeHumidity(dDBTol, dMaxVal, false);
                double dRlt_hum_min = OC.calcRelativeHumidity(dDBTol, dMinVal, false);
                double dMaxRangeVal = dRlt_hum_max;
                double dMinRangeVal = dRlt_hum_min;

                // The humidity limit row for the same group narrows the derived range when
                // present.
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0); // 限界値を取得
                if (dt.Rows.Count > 0)
                {   //上下限値の内部リミットをDBの値で取得
                    dMaxRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                    dMinRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
                }

                if (dMaxRangeVal < dRlt_hum_max) { dRlt_hum_max = dMaxRangeVal; }
                if (dMinRangeVal > dRlt_hum_min) { dRlt_hum_min = dMinRangeVal; }

                // Digit count comes from the indoor condition preference, not the temperature one,
                // since the values are humidity.
                int dgt = UC.decimalDegit(enm_Preference.enm_IndoorCondition, 0);
                dRlt_hum_max = Utils.ToRoundDown(dRlt_hum_max, dgt); // 小数点以下切り捨て
                dRlt_hum_min = Utils.ToRoundUp(dRlt_hum_min, dgt); // 小数点以下切り上げ

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(911);
                // The doubles are formatted with the template's own format, without unit
                // conversion.
                ps_ErrMsg = string.Format(ps_ErrMsg, dRlt_hum_min, dRlt_hum_max);
            }

            return rt;      // チェック結果を返す(エラーなしなら 0復帰)
        }

        /// <summary>
        /// Derives the dry bulb from the wet bulb and relative humidity inputs and checks it
        /// against the temperature limits of group pi_GrNo, returning 0, -1 (above) or -2 (below).
        /// On failure it reports, via text 911, the humidity range that keeps the dry bulb within
        /// limits at this wet bulb.
        /// </summary>
        public int Check_OutsideTmp_DBT_HiLow(int pi_GrNo, string ps_WBT, string ps_RH, out string ps_ErrMsg)
        {
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            int rt = 0;
            ps_ErrMsg = "";

            double dMaxVal = 0.0d;
            double dMinVal = 0.0d;

            DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 1, 0, 0); // 温度の限界値を取得
            if (dt.Rows.Count > 0)
            {   //上下限値の内部リミットをDBの値で取得
                dMaxVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                dMinVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
            }

            double dWBTol = UC.CnvertTemperatureDegC(ps_WBT);
            double dRate = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_RH);
            double dDBTol = OC.CnvertWB2DBTemp(dWBTol, dRate, false);       // 乾球温度 

            if (dDBTol > dMaxVal)
            {    // 相対湿度%リミット以上 
                rt = -1;
            }
            else if (dDBTol < dMinVal)
            {    // 相対湿度%リミット以下
                rt = -2;
            }

            if (rt < 0)
            {
                // Humidity at each dry bulb limit with the entered wet bulb held fixed.
                double dRlt_hum_max = OC.calcRelativeHumidity(dMaxVal, dWBTol, false);
                double dRlt_hum_min = OC.calcRelativeHumidity(dMinVal, dWBTol, false);

                // 大きさが、入れ替わった時は ベースの入れ替え
                if (dRlt_hum_min > dRlt_hum_max)
                {
                    // At a fixed wet bulb, humidity falls as dry bulb rises, so the value from the
                    // upper temperature limit is usually the smaller one; swapping keeps min at or
                    // below max before clamping.
                    double dval;
                    dval = dRlt_hum_max;
                    dRlt_hum_max = dRlt_hum_min;
                    dRlt_hum_min = dval;
                }

                double dMaxRangeVal = dRlt_hum_max;
                double dMinRangeVal = dRlt_hum_min;

                // The stored humidity limits, when present, narrow the range derived above.
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(1, pi_GrNo, 2, 0, 0); // 相対湿度の限界値を取得
                if (dt.Rows.Count > 0)
                {   //上下限値の内部リミットをDBの値で取得
                    dMaxRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxValue"].ToString());
                    dMinRangeVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["MinValue"].ToString());
                }

                if (dMaxRangeVal < dRlt_hum_max) { dRlt_hum_max = dMaxRangeVal; }
                if (dMinRangeVal > dRlt_hum_min) { dRlt_hum_min = dMinRangeVal; }

                int dgt = UC.decimalDegit(enm_Preference.enm_IndoorCondition, 0);
                dRlt_hum_max = Utils.ToRoundDown(dRlt_hum_max, dgt); // 小数点以下切り捨て
                dRlt_hum_min = Utils.ToRoundUp(dRlt_hum_min, dgt); // 小数点以下切り上げ

                ps_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(911);
                ps_ErrMsg = string.Format(ps_ErrMsg, dRlt_hum_min, dRlt_hum_max);
            }

            return rt;      // チェック結果を返す(エラーなしなら 0復帰)
        }

        /// <summary>
        /// V2湿度比較抜き取り
        /// </summary>
        public void Check_Preference_OAUCompatibility()
        {
            //2018.12.27 V2 保留済み　対策
            bool bpDefault = false;

            // エバポ利用出来ないとき
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30000).Rows.Count == 0)
            {
                // When the master query for code 30000 finds no rows, an OAU_Use of 1 is forced
                // back to 0 and marked for saving.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["OAU_Use"].ToString()) == 1)
                {
                    Utils._dtPrefernce.Rows[0]["OAU_Use"] = 0;
                    bpDefault = true;
                }
            }

            // DXK利用出来ないとき
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(enm_Series.V2.ToString(), 30001).Rows.Count == 0)
            {
                // The same reset for DX_Use when the query for code 30001, used by
                // IsAvailable_DXKonSystem, finds nothing.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["DX_Use"].ToString()) == 1)
                {
                    Utils._dtPrefernce.Rows[0]["DX_Use"] = 0;
                    bpDefault = true;
                }
            }

            // Settings are written to both the config file and the database only when one of the
            // flags changed.
            if (bpDefault)
            {
                Utils.WriteConfig();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_Preference();    // 後退トレース表示確認しないのでセッティングを保存しておく
            }
        }

        /// <summary>
        /// Returns the upper heat exchanger volume limit for a single DX kit. Each pass picks a
        /// temperature (the stored minimum for DXK_ASHP, otherwise the rounded input) and looks the
        /// limit up by mode, kind "S", temperature and rated value.
        /// </summary>
        public double Calc_SingleKind_DXKHexgrRange_Max(int pi_INDR_Type, double pd_Temp_C, double pd_Temp_H, double pd_Rated_C, double pd_Rated_H)
        {
            // Both entries start at -10 so a mode not looked up cannot win the comparison over a
            // real value.
            double[] HexMax = { -10, -10 };
            double dHexgrMax = -10;
            int ldTemp = 0;
            string lsSglMix = "S";
            double ldTemp_Rated = 0.0;

            int minTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_MinTemp(lsSglMix);
            string lsCnv_HC = "C";

            // With loopTo 1 the loop runs only for i = 0, so the cooling branch sets HexMax[0] and
            // HexMax[1] keeps its seed of -10.
            for (int loopTo = 1, i = 0; i < loopTo; i++)
            {
                if (i == 1)       // 暖房
                {
                    lsCnv_HC = "H";
                    if (pi_INDR_Type == (int)enm_Indoor_Type.DXK_ASHP)
                    {
                        ldTemp = minTemp;    // 外気ヒートポンプは、最小温度で固定
                    }
                    else
                    {
                        // Rounded to whole degrees before the cast, so 26.6 looks up at 27.
                        ldTemp = (int)Utils.RoundNumber(pd_Temp_H, 0);
                    }

                    ldTemp_Rated = pd_Rated_H;
                }
                else
                {
                    lsCnv_HC = "C";
                    if (pi_INDR_Type == (int)enm_Indoor_Type.DXK_ASHP)
                    {
                        ldTemp = minTemp;    // 外気ヒートポンプは、最小温度で固定
                    }
                    else
                    {
                        ldTemp = (int)Utils.RoundNumber(pd_Temp_C, 0);
                    }

                    ldTemp_Rated = pd_Rated_C;
                }
                HexMax[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(lsCnv_HC, lsSglMix, ldTemp, ldTemp_Rated);
            }

            // 能力比較して大きい方を採用。比較不可の時（片系は負数だった時）は片方採用
            if (HexMax[0] < HexMax[1])
            {
                dHexgrMax = HexMax[1];
            }
            else
            {
                dHexgrMax = HexMax[0];
            }

            if (dHexgrMax < 0)
            {
                // A negative result falls back to the lookup without the rated value, using the
                // temperature left from the last pass.
                dHexgrMax = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(lsSglMix, ldTemp);
            }

            return dHexgrMax;
        }

        /// <summary>
        /// 連結の容量範囲計算
        /// </summary>
        /// <param name="pi_INDR_Type"></param>
        /// <param name="ps_SnglMix"></param>
        /// <param name="pi_OutDR_Model"></param>
        /// <param name="pi_Temp_CH"></param>
        /// <param name="pd_Reted"></param>
        /// <returns></returns>
        public double[] Calc_Cnnect_DXKHexgrRange(int pi_INDR_Type, string ps_SnglMix, int pi_OutDR_Model, int[] pi_Temp_CH, double[] pd_Reted)
        {
            // Returns {maximum, minimum} heat exchanger volume for a connected outdoor unit. The
            // minimum is reduced by the rated capacity of the non-DXK indoor units (pd_Reted)
            // converted to volume, then floored at 0.
            double[] dHexgrMax = new double[2];
            double[] dHexgrMin = new double[2];
            double[] rtn = new double[2];
            int ldTemp = 0;

            // 常温冷凍能力1kW当たり 102cm3
            double workRate = UC.Cnvertcm3toStdVolume(102) / UC.CnvertKW2StdCapacity(1);
            double[] reted_CH = { pd_Reted[0] * workRate, pd_Reted[1] * workRate };

            // Only index 0 (cooling) is filled, so the first branch below is taken and the
            // two-mode combination is not reached while this stays 1.
            int loopTo = 1;     // 冷房のみ
            for (int i = 0; i < loopTo; i++)
            {
                if (i == 1)       // 暖房
                {
                    ldTemp = pi_Temp_CH[1];
                }
                else
                {
                    ldTemp = pi_Temp_CH[0];
                }

                // When no master row matches, both limits stay 0, giving a maximum of 0 and a
                // minimum that the floor below turns into 0.
                DataTable dioMat = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_HtExchngVolm(ps_SnglMix, pi_OutDR_Model, ldTemp);
                if (dioMat.Rows.Count > 0)
                {
                    dHexgrMax[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dioMat.Rows[0]["HtExchng_Max"].ToString());
                    dHexgrMin[i] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dioMat.Rows[0]["HtExchng_Min"].ToString());
                }
            }

            if (loopTo == 1)
            {
                rtn[0] = dHexgrMax[0];
                rtn[1] = dHexgrMin[0] - reted_CH[0];
            }
            else
            {
                // For two modes the result is the overlap: the smaller of the maxima and the
                // larger of the reduced minima.
                if (dHexgrMax[0] > dHexgrMax[1])
                {
                    rtn[0] = dHexgrMax[1];
                }
                else
                {
                    rtn[0] = dHexgrMax[0];
                }

                if (dHexgrMin[0] - reted_CH[0] < dHexgrMin[1] - reted_CH[1])
                {
                    rtn[1] = dHexgrMin[1] - reted_CH[1];   // 下限 は選択した温度の大きな値を採用する
                }
                else
                {
                    rtn[1] = dHexgrMin[0] - reted_CH[0];
                }
            }

            // 連結の平均、混合はReted が含まれるので、At 条件だけで、マイナスは発生しないはずだが
            if (rtn[1] < 0)
            {
                // Example: a stored minimum of 500 with 1020 of rated volume gives -520, reported
                // as 0.
                rtn[1] = 0;
            }

            return rtn;
        }

        /// <summary>
        /// スモールユニット専用最大容量を計算
        /// 交換容量 = 250cm3 / 常温冷凍能力１KW
        /// </summary>
        /// <param name="ps_Rated_TC"></param>
        /// <returns></returns>
        public double Calc_SmallUnit_MaxHeatExchgrCapa(string ps_Rated_TC)
        {
            double dblKW;
            double dbl_250;
            // The rated capacity text is in the user's capacity unit and is turned into kW before
            // scaling.
            dblKW = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_Rated_TC);
            dblKW = UC.CnvertStd2KWCapacity(dblKW);
            // At 250 cm3 per kW, 5.6 kW gives 1400 cm3, which is then converted to the user's
            // volume unit.
            dbl_250 = dblKW * 250;
            return UC.Cnvertcm3toStdVolume(dbl_250);
        }

        /// <summary>
        /// 専用スモール専用接続か判定する
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public int Include_SmallIndoor(DataTable pdt_Indoor)
        {
            // Returns a bit set: 1 when any row has Cnect_Restrct equal to 1, plus 2 when any row
            // is a DX kit type, so a table holding both gives 3 and an empty table gives 0.
            int rtn = 0;
            bool[] blCheck = { false, false };
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                {
                    blCheck[1] = true;    // DXKあり
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Cnect_Restrct"].ToString()) == 1)
                {    // スモール専用
                    blCheck[0] = true;
                }
            }

            if (blCheck[0])         // スモールあり 
            {
                rtn = 1;
            }

            if (blCheck[1])          // DXちるあり
            {
                rtn += 2;

            }

            return rtn;
        }

        /// <summary>
        /// 単一混合運転かどうかを判定して、最小値Index を返す
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public int[] Is_SingleMixture(DataTable pdt_Indoor, out double[] pd_Reted, out int[] pi_Temp, out double pd_DXK_HtExchng)
        {
            // Returns {condition, kind}: condition is 0 with no DX kit rows, 1 when every row is a
            // DX kit and 2 when they are mixed. Kind, set only when a DX kit exists, is 0 for all
            // DXK_ASHP, 1 for all DXK_Ex_ASHP, 3 for all DXK_BC and 2 for a mix. Through the out
            // parameters it also returns the non-DXK rated cooling and heating sums, the highest
            // DX kit cooling and heating temperatures, and the summed DXK_HtExchng.
            int[] rtn = new int[2];
            int dxkCount = 0;       // 特殊DXKの個数
            int[] workType = { 0, 0, 0 };

            pd_Reted = new double[2];
            pd_Reted[0] = 0;        // 冷房：出力量該当分以外の容量
            pd_Reted[1] = 0;        // 暖房：出力量該当分以外の容量

            pi_Temp = new int[2];

            int minTemp = 0;
            // The stored minimum both seeds pi_Temp and replaces DXK_ASHP temperatures, so pi_Temp
            // never falls below it.
            minTemp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_MinTemp("S");

            pi_Temp[0] = minTemp;
            pi_Temp[1] = minTemp;

            pd_DXK_HtExchng = 0;    // DXKの熱交換器分を合計する

            rtn[0] = 0;             // 混合の条件
            rtn[1] = 0;             // DXK混在Index

            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                if (Is_DxKit_Type(dr["INDR_Type"].ToString()))      // DXだけ 
                {
                    dxkCount++;       // 特殊DXKの個数
                    // DXKタイプの数え分け
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)enm_Indoor_Type.DXK_ASHP)
                    {
                        workType[0]++;
                    }
                    else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)enm_Indoor_Type.DXK_BC)
                    {
                        workType[2]++;
                    }
                    else
                    {
                        // Only DXK_Ex_ASHP reaches here, because Is_DxKit_Type accepts just the
                        // three DX kit types.
                        workType[1]++;
                    }

                    int rc, rh;
                    rc = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Temp_C"].ToString());
                    rh = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Temp_H"].ToString());

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)enm_Indoor_Type.DXK_ASHP)
                    {
                        rc = minTemp;   // 外気ヒートポンプの場合は温度5固定
                        rh = minTemp;
                    }

                    // Keeps the highest temperature seen; rows below the minimum leave the seed in
                    // place.
                    if (rc > pi_Temp[0])     // maxの取得？？
                    {
                        pi_Temp[0] = rc;        // 冷房：最高値の温度を取得
                    }

                    if (rh > pi_Temp[1])
                    {
                        pi_Temp[1] = rh;        // 暖房：最高値の温度を取得
                    }

                    pd_DXK_HtExchng += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["DXK_HtExchng"].ToString());     // DXKの熱交換器分を加算して、引いて、引いて、 

                }
                else         // DXKでないとき
                {
                    // Non-DXK rows contribute their rated cooling and heating capacity, which
                    // Calc_Cnnect_DXKHexgrRange later subtracts from the minimum volume.
                    pd_Reted[0] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                    pd_Reted[1] += ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_HC"].ToString());
                }
            }

            if (dxkCount == 0)    // 通常の混合の場合
            {
                rtn[0] = 0;     // 条件：混合
            }
            else
            {
                // Comparing with the row count means every row in the table is a DX kit.
                if (dxkCount == pdt_Indoor.Rows.Count)      // View 配管内の機器すべてがDXKパッケージ
                {
                    rtn[0] = 1;     // 特殊混合
                }
                else
                {
                    rtn[0] = 2;     // 混合
                }

                // Example: two DXK_ASHP and one DXK_BC give a count of 3 that matches no single
                // kind, so the index is 2.
                if (dxkCount == workType[0])
                {
                    rtn[1] = 0;
                }
                else if (dxkCount == workType[1])
                {
                    rtn[1] = 1;
                }
                else if (dxkCount == workType[2])
                {
                    rtn[1] = 3;
                }
                else
                {
                    rtn[1] = 2;
                }

            }

            return rtn;
        }

        /// <summary>
        /// Filters rows through DataTable.Select with the index inserted unquoted, so
        /// ps_Outdr_Index must be non-empty text usable as a literal in the filter expression.
        /// Returns true as soon as one matching row is a DX kit type.
        /// </summary>
        public bool Has_DXKit(DataTable pdt_Indoor, string ps_Outdr_Index)
        {

            bool rtn = false;

            DataRow[] dra_Indr = pdt_Indoor.Select(string.Format("Outdr_Index = {0}", ps_Outdr_Index));

            if (dra_Indr.Length > 0)
            {
                for (int i = 0; i < dra_Indr.Length; i++)
                {
                    // タイプを確認。かつ、冷媒配管径にグレイアウトしていない 
                    if (Is_DxKit_Type(dra_Indr[i]["INDR_Type"].ToString()))
                    {
                        rtn = true;
                        break;
                    }
                }
            }

            return rtn;
        }

        /// <summary>
        /// Same test over every row of the table, without filtering by outdoor unit.
        /// </summary>
        public bool Has_DXKit(DataTable pdt_Indoor)
        {

            bool rtn = false;

            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                // タイプを確認。かつ、冷媒配管径にグレイアウトしていない 
                if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                {
                    rtn = true;
                    break;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Unparseable type text becomes 0 through Cnvrt_int and is reported as not a DX kit.
        /// </summary>
        public bool Is_DxKit_Type(string ps_INDR_Type)
        {
            bool rtn = false;
            int nIndoorType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            switch (nIndoorType)
            {
                case (int)enm_Indoor_Type.DXK_ASHP:
                case (int)enm_Indoor_Type.DXK_BC:
                case (int)enm_Indoor_Type.DXK_Ex_ASHP:
                    rtn = true;
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// Same as Is_DxKit_Type but leaves out DXK_BC.
        /// </summary>
        public bool Is_External_DxKit_Type(string ps_INDR_Type)
        {
            bool rtn = false;
            int nIndoorType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            switch (nIndoorType)
            {
                case (int)enm_Indoor_Type.DXK_ASHP:
                case (int)enm_Indoor_Type.DXK_Ex_ASHP:
                    rtn = true;
                    break;
            }

            return rtn;
        }

        /// <summary>
        /// V4で出力された（Orangeで算定し直す必要があった番号）の熱交換器を取ってくる
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        /// <returns></returns>
        public double[] Get_HeatExchgrCapa_Hold(int pi_OutdrIdx)
        {
            // Returns {HtExchng_Max, HtExchng_Min} of the first held entry for the outdoor index,
            // or {0, 0} when none matches.
            double[] dblCpa = new double[2];

            for (int i = 0; i < Utils._HtExchCapa.Count; i++)
            {
                if (pi_OutdrIdx == Utils._HtExchCapa[i].Outdr_Index)
                {
                    dblCpa[0] = Utils._HtExchCapa[i].HtExchng_Max;
                    dblCpa[1] = Utils._HtExchCapa[i].HtExchng_Min;
                    break;
                }
            }

            return dblCpa;
        }

        /// <summary>
        /// 保持している熱交換器を削除
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        public void Delete_HeatExchgrCapa_Hold(int pi_OutdrIdx)
        {
            // Only the first matching entry is removed; stopping right after Remove also means the
            // loop never reads indexes shifted by the removal.
            for (int i = 0; i < Utils._HtExchCapa.Count; i++)
            {
                if (pi_OutdrIdx == Utils._HtExchCapa[i].Outdr_Index)
                {
                    Utils._HtExchCapa.Remove(Utils._HtExchCapa[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Outdoor を オレンジ返し
        /// 共有管から直結・連結に切り替える時に、旧バージョンの状態なら戻す。
        /// </summary>
        /// <param name="pdt_StsRow"></param>
        public void Change_Outdr_Status_Orange(DataRow pdt_StsRow)
        {
            // Only a row with PipeInFlg 1 and status Blank changes to Update; every other status
            // is left as it was.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_StsRow["PipeInFlg"].ToString()) == 1) 
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_StsRow["Outdr_Status"].ToString()) == (int)Out_status.Blank) 
                {
                    pdt_StsRow["Outdr_Status"] = (int)Out_status.Update;
                }
            }
        }

        /// <summary>
        /// Outdoor を Orangeに返す
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        public void Change_Outdoor2Orange_Directly(string ps_Outdr_Index)
        {
            // Rows.Find needs the table's primary key to be (Outdr_Index, series) in this order; a
            // missing row leaves everything unchanged.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (dr != null)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["PipeInFlg"].ToString()) == 1)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Outdr_Status"].ToString()) == (int)Out_status.Blank)
                    {
                        dr["Outdr_Status"] = (int)Out_status.Update;
                    }
                }
            }
        }

        /// <summary>
        /// スモール配管機能が使えるか
        /// True:使える
        /// </summary>
        /// <param name="ps_Outdr_Type"></param>
        /// <returns></returns>
        public bool SlimPipeGrBox_Visible(string ps_Outdr_Type)
        {
            // True only when slim piping is available and the V3 type flag for this outdoor type
            // equals Confirm; any other flag hides the feature.
            DataAccess_Class DAClass = new DataAccess_Class();
            bool rt = DAClass.Abairable_SlimPipe();
            if (rt)
            {
                // Ver4.4.0 SMMS /SMMSi はスモール配管の対象外
                if(DAClass.Get_V3TypeFlag(ps_Outdr_Type) == (int)V3_Type_Flg.Confirm)
                {
                    rt = true;
                }
                else
                {
                    rt = false;
                }
            }

            return rt;

        }

        /// <summary>
        /// Outdoor と Indoorの情報をメモリに反映させる
        /// </summary>
        /// <param name="pdtR_Outer"></param>
        /// <param name="pdt_Indoor"></param>
        public void Set_OutdoorIndoor2Memori(DataRow pdtR_Outer, DataTable pdt_Indoor)
        {

            // A blank index means the row belongs to no stored outdoor unit, so nothing is copied.
            if (pdtR_Outer["Outdr_Index"].ToString().Trim() == "")
            {
                return;
            }

            // Outdoorの編集
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
            if (dr != null)
            {
                // ItemArray replaces every column at once, so the edited row must have the same
                // column layout as the stored table.
                dr.ItemArray = pdtR_Outer.ItemArray;
            }

            // Indoorの編集
            DataRow[] drsIndoor = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", pdtR_Outer["Outdr_Index"].ToString()));
            // Stored rows are matched by INDR_Index text; edited rows with no stored match are
            // ignored, not added.
            for (int i = 0; i < drsIndoor.Length; i++)
            {
                for (int j = 0; j < pdt_Indoor.Rows.Count; j++)
                {
                    if (drsIndoor[i]["INDR_Index"].ToString() == pdt_Indoor.Rows[j]["INDR_Index"].ToString())
                    {
                        drsIndoor[i].ItemArray = pdt_Indoor.Rows[j].ItemArray;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Outdoor の情報をメモリに反映させる
        /// </summary>
        /// <param name="pdtR_Outer"></param>
        public void Set_Outdoor2Memori(DataRow pdtR_Outer)
        {

            if (pdtR_Outer["Outdr_Index"].ToString().Trim() == "")
            {
                return;
            }

            // A row not found under this index and the current series is silently skipped.
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
            if (dr != null)
            {
                dr.ItemArray = pdtR_Outer.ItemArray;
            }

        }

        /// <summary>
        /// スモール配管 適用ボタン OnかOFFか
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        public void Set_SlimPipeAppFlag(DataRow pdtRowOutdoor)
        {
            DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
            if (dr != null)
            {
                // Copies only SlmAppFlg, leaving other stored columns untouched.
                dr["SlmAppFlg"] = pdtRowOutdoor["SlmAppFlg"];
            }
        }

        /// <summary>
        /// スモール配管 サイズ計算が成功したかどうか
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        public void Set_SlimSuccess(DataRow pdtRowOutdoor)
        {
            // A DBNull index skips the update; otherwise both slim flags are copied.
            if (!pdtRowOutdoor.IsNull("Outdr_Index"))
            {
                DataRow dr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
                if (dr != null)
                {
                    dr["SlmSuccess"] = pdtRowOutdoor["SlmSuccess"];
                    dr["SlmAppFlg"] = pdtRowOutdoor["SlmAppFlg"];
                }
            }
        }

        public void Slim_Success_Flag(string ps_PPKind, DataRow pdt_Row)
        {
            // すでに判定済みであれば、判定処理を実施しない
            if (Utils._SlmSuccess)
            {
                return;
            }
            // 計算したこの値と、Th_Slim_PPDia_XXを比較し
            // 同じでなければ配管が説サイズに見なされているので、配管計算が成功したとみなす
            string dblPP, dblTh;
            // Defaults to the metric gas column; "L" selects liquid and any other kind stays gas,
            // and Piping 1 switches to the ft columns.
            dblPP = "PPDia_Gas";
            dblTh = "Th_PPDia_Gas";

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {   // 配管径を英数系で表示する
                if (ps_PPKind == "L")
                {
                    dblPP = "PPDia_Liquid_ft";
                    dblTh = "Th_PPDia_Liquid_ft";
                }
                else
                {
                    dblPP = "PPDia_Gas_ft";
                    dblTh = "Th_PPDia_Gas_ft";
                }
            }
            else
            {
                if (ps_PPKind == "L")
                {
                    dblPP = "PPDia_Liquid";
                    dblTh = "Th_PPDia_Liquid";
                }
            }

            // Compared as text: a calculated "12.7" against a threshold of "9.52" differs and
            // marks success, while equal text leaves the flag unchanged.
            if (pdt_Row[dblPP].ToString() != pdt_Row[dblTh].ToString())
            {
                Utils._SlmSuccess = true;
            }

        }

        /// <summary>
        /// GridBoxのビットマップを変えるかどうか
        /// </summary>
        /// <param name="pdtRowOutr"></param>
        /// <returns></returns>
        public bool BitMap_SlimSuccess(DataRow pdtRowOutr)
        {
            bool rt = false;
            // V3ユニット判定追加
            if (SlimPipeGrBox_Visible(pdtRowOutr["Outdr_Type"].ToString()))
            {
                // Status defaults to Blank when unparseable, so an empty status counts as Blank;
                // all five conditions must hold.
                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int((int)Out_status.Blank, pdtRowOutr["Outdr_Status"].ToString()) == (int)Out_status.Blank) &&
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["PipeInFlg"].ToString()) == 1) &&
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmPPFlg"].ToString()) == 1) &&
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmAppFlg"].ToString()) == 1) &&
                    (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmSuccess"].ToString()) == 1))       //チェック操作が行われたがどうかを判断？？？
                {
                    rt = true;
                }
            }

            return rt;

        }

        /// <summary>
        /// スモール配管 サイズ計算時の実配管長が設定Valueより小さい事をチェックする
        /// True 問題なし
        /// False サイズ計算が成功していない
        /// </summary>
        /// <param name="ps_realActPLength"></param>
        public bool Check_SlimLmitLength(String ps_realActPLength)
        {
            // Returns false when the master has no length condition row, whatever the input.
            bool rt = false;

            double RPLen = 0.0;
            DataTable dt;

            RPLen = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_realActPLength);

            dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enm_SlmPP_Kind.real_ActualPLength);

            if (dt.Rows.Count > 0)
            {
                double Len1;

                //  実配管長のLength1は 入力値よりも大きい値
                Len1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());

                // Passes when the parsed length is at or below Length1, so equal lengths count as
                // within the limit.
                if (RPLen <= Len1)
                {                    // 計算結果である 実配管長が API Sizeing_ACより　入力した実配管長の最小値よりも小さかったら、
                    rt = true;                 // 実配管長が API より短かった
                }
            }

            return rt;

        }

        /// <summary>
        // Wordの有無
        /// </summary>
        /// <returns></returns>
        public bool IsInstalledWord()
        {
            bool rt = false;

            // GetTypeFromProgID returns null when the ProgID is not registered, so no Word
            // instance is started here.
            Type type = System.Type.GetTypeFromProgID("Word.Application");

            if (type != null)
            {
                rt = true;
            }

            return rt;
        }

        /// <summary>
        /// Wordのバージョンを取得する
        /// 2003, 2007, 2010, 2012
        /// </summary>
        /// <returns></returns>
        public int GetWord_version()
        {
            // Returns -1 when Word is not registered, cannot be started, or any step throws. The
            // version text maps 11.0, 12.0 and 14.0 to 2003, 2007 and 2010; every other value,
            // newer or older, gives 2012.
            int rt = -1;

            try
            {
                Type type = System.Type.GetTypeFromProgID("Word.Application");
                if (type == null) { return -1; }

                // Starts a real Word process through COM, which is why Quit and the release
                // follow.
                object word1 = Activator.CreateInstance(type);
                if (word1 == null) { return -1; }

                string ver = word1.GetType().InvokeMember("Version",
                    System.Reflection.BindingFlags.GetProperty, null, word1, null).ToString();

                if ("11.0".Equals(ver))
                {
                    rt = 2003;
                }
                else if ("12.0".Equals(ver))
                {
                    rt = 2007;
                }
                else if ("14.0".Equals(ver))
                {
                    rt = 2010;
                }
                else
                {
                    rt = 2012;       // 別案件で何らかの理由で 2013 or それ以上になったら 2012として対応
                }

                // Quits the instance started above before releasing its COM reference.
                word1.GetType().InvokeMember("Quit",
                    System.Reflection.BindingFlags.InvokeMethod, null, word1, null);

                FinalReleaseComObjects(word1);
            }
            catch
            {
                rt = -1;
            }
            return rt;
        }

        /// <summary>
        /// Skips nulls and non-COM objects and swallows errors per object, so one failed release
        /// does not stop the rest.
        /// </summary>
        public void FinalReleaseComObjects(params object[] objects)
        {
            foreach (var obj in objects)
            {
                try
                {
                    if (obj == null)
                    {
                        continue;
                    }

                    if (!Marshal.IsComObject(obj))
                    {
                        continue;
                    }

                    Marshal.FinalReleaseComObject(obj);
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }
        private void Kill_WinwordProcess()
        {
            // Ends every process named WinWord, not just instances started by this class.
            foreach (Process p in Process.GetProcessesByName("WinWord"))
            {
                p.Kill();
            }
        }

        /// <summary>
        /// 作業用フォルダ成形
        /// </summary>
        /// <returns></returns>
        public string Make_WorkPath()
        {
            // Returns the work path whether or not it already existed.
            string rt = Utils.Rprt_WorkPath();

            if (!Directory.Exists(rt))
            {
                Directory.CreateDirectory(rt);
            }

            return rt;
        }

        /// <summary>
        /// 使い捨て作業フォルダの削除
        /// </summary>
        public void Delete_WorkPath()
        {
            string sWorkPath = Utils.Rprt_WorkPath();
            if (Directory.Exists(sWorkPath))
            {
                try
                {
                    // Deletes the folder recursively; if that fails, the subfolders are removed
                    // one by one instead and the root stays.
                    Directory.Delete(sWorkPath, true);
                }
                catch
                {
                    // エラー時、削除不可の時は tmpフォルダ削除
                    Make_WorkTmpPath(false);
                }
            }
        }

        /// <summary>
        /// Deletes every subfolder under the work path, ignoring failures, and returns "" when
        /// pb_MkFlg is false. With the flag set it creates the first unused folder from tmp1 to
        /// tmp100 and returns its path.
        /// </summary>
        public string Make_WorkTmpPath(bool pb_MkFlg)
        {
            string rt = "";
            // サブのフォルダも削除
            string spath = Utils.Rprt_WorkPath();
            if (Directory.Exists(spath))
            {
                // サブディレクトリのフルパスを取得し、フォルダ削除
                string[] flist = Directory.GetDirectories(spath, "*", SearchOption.AllDirectories);

                for (int i = 0; i < flist.Length; i++)
                {
                    try
                    {
                        Directory.Delete(flist[i], true);
                    }
                    catch { }
                }

            }

            // 作成する時は一時ディレクトリを削除してから作成
            if (pb_MkFlg)
            {
                spath = Make_WorkPath();
                string stmp = "tmp";

                // After the cleanup tmp1 is normally free; if tmp1 survived, tmp2 is created, and
                // if all 100 exist the path of tmp100 is returned without creating anything.
                for (int i = 0; i < 100; i++)
                {
                    rt = Utils.PathCombine(new string[] { spath, stmp + (i + 1).ToString() });
                    if (!Directory.Exists(rt))
                    {
                        Directory.CreateDirectory(rt);
                        break;
                    }
                }
            }

            return rt;
        }

        /// <summary>
        /// デッタテーブルの 定格能力合計を返す
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_TotalModelCD(DataTable pdt_Indoor)
        {
            double rt = 0;

            // 常時ループ
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                // Non-DXK rows count their rated capacity and DX kit rows their required one; 2.8
                // rated plus a DX kit requiring 5.0 totals 7.8.
                double workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                // DXKは 要求能力を採用
                if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                {
                    workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                }

                rt += workInCD;
            }

            return rt;
        }

        /// <summary>
        /// デッタテーブルの 定格能力合計を返す : 送風量将来を除く
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_TotalModelCD_ExcFuture(DataTable pdt_Indoor)
        {
            double rt = 0;

            // 常時ループ
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                // Only rows with FutureFlag 0 are counted; unparseable flags become 0 and are
                // included.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == 0)
                {
                    double workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                    // DXKは 要求能力を採用
                    if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                    {
                        workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                    }
                    rt += workInCD;
                }
            }

            return rt;
        }

        /// <summary>
        /// デッタテーブルの 定格能力合計を返す 冷房のみ
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_CoolingModelCD(DataTable pdt_Indoor)
        {
            double rt = 0;

            // 常時ループ
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                // Only rows with CHFlag 1 are counted; any other value, including unparseable
                // text, is skipped.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CHFlag"].ToString()) == 1)
                {
                    double workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                    // DXKは 要求能力を採用
                    if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                    {
                        workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                    }
                    rt += workInCD;
                }
            }

            return rt;
        }

        /// <summary>
        /// デッタテーブルの 定格能力合計を返す 冷房のみ : 送風量将来を除く
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_CoolingModelCD_ExcFuture(DataTable pdt_Indoor)
        {
            double rt = 0;

            // 常時ループ
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                // A row counts only when it is not future (FutureFlag 0) and CHFlag is 1.
                if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["FutureFlag"].ToString()) == 0) && (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["CHFlag"].ToString()) == 1))
                {
                    double workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                    // DXKは 要求能力を採用
                    if (Is_DxKit_Type(dr["INDR_Type"].ToString()))
                    {
                        workInCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                    }
                    rt += workInCD;
                }
            }

            return rt;
        }


    }
}

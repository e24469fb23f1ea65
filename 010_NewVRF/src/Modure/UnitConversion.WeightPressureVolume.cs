/*
 * Converts and formats engineering quantities (weight, pressure, length, volume, area, density and
 * altitude) between a stored standard unit and the user's chosen display unit. Each paired method
 * reads two integer unit codes, using the same column name from Utils._strPref, from the first row
 * of Utils._dtStdUnit and of Utils._dtPrefernce. It then branches on code 0 or 1 to either pass
 * the value through or call a fixed-factor helper. "Act" methods go from standard to display and
 * return formatted strings, while "Std" methods take screen input to the standard unit. String
 * helpers parse with STC_GLB.Cnvrt_Double, convert with a matching *Dec method, then format with a
 * string from formatDegit. Both tables need a row 0 before any call.
 */
using System.Data;

namespace NewVRF.Modure
{
    using STC_GLB = ClsSTC_GLB.STC_GLB;

    public partial class UnitConversion
    {

        #region Weight 情報を指定
        #region Weight 情報を指定を標準単位に変換      
        /// <summary>
        /// Weight 情報を指定を標準単位に変換 
        /// </summary>
        /// <param name="ps_Val">画面入力値</param>
        /// <returns>標準単位</returns>
        public double CnvertStdWeight(string ps_Val)
        {
            // ld_Val starts at 0 and is returned unchanged when either unit code is other than 0
            // or 1, since no case assigns it then.
            double ld_Val = 0;
            // Standard and display codes come from the same column, Utils._strPref[10], of the two
            // tables; standard 0 with display 1 runs lbs2kgDec, so code 0 is kilograms and code 1
            // pounds.
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[10]].ToString());
            double ld_Input = STC_GLB.Cnvrt_Double(ps_Val);
            int li_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            // The outer switch picks the standard unit and the inner switch the unit the user
            // typed in, and matching codes pass the number through. Example: standard 0, display
            // 1, input "10" gives 10 × 0.4536 = 4.536.
            switch (li_Std)
            {
                case 0:
                    switch (li_Act)
                    {
                        case 0:
                            ld_Val = ld_Input;
                            break;
                        case 1:
                            ld_Val = lbs2kgDec(ld_Input);
                            break;
                    }
                    break;
                case 1:
                    switch (li_Act)
                    {
                        case 0:
                            // Standard in pounds with input in kilograms, so "10" becomes 22.046.
                            ld_Val = kg2lbsDec(ld_Input);
                            break;
                        case 1:
                            ld_Val = ld_Input;
                            break;
                    }
                    break;
            }
            return ld_Val;
        }
        #endregion

        #region  Weight 情報を指定を画面表示単体変換
        /// <summary>
        /// Weight 情報を指定を画面表示単体変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertKg2ActWeight(double pd_Val)
        {
            // An empty string is returned for a display code other than 0 or 1.
            string ls_Val = "";
            // pd_Val is taken as kilograms, and only the display preference matters here; the
            // standard-unit table is not read.
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            switch (li_DisplayUnit)
            {
                case 0:
                    // Unit 0 keeps the number as it is and only formats it with the weight format
                    // for code 0.
                    string ls_fmt1 = formatDegit(enm_Preference.enm_Weight, li_DisplayUnit);
                    ls_Val = pd_Val.ToString(ls_fmt1);
                    break;
                case 1:
                    // kg2lbs converts and applies the code-1 weight format, so both branches come
                    // back formatted for the active unit.
                    ls_Val = kg2lbs(pd_Val);
                    break;
            }
            return ls_Val;
        }
        #endregion

        #region  Weight 情報を指定を標準単位に変換（KG->標準単位）
        /// <summary>
        /// Weight 情報を指定を標準単位に変換（KG->標準単位）
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double CnvertKg2StdWeight(double pd_Val)
        {
            double ld_val = 0;
            // Only the standard-unit table is read. A standard code of 0 returns pd_Val unchanged,
            // and any code other than 0 or 1 returns 0.
            int li_StdUnit = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[10]].ToString());
            switch (li_StdUnit)
            {
                case 0:
                    ld_val = pd_Val;
                    break;
                case 1:
                    // This treats the value as kilograms and returns pounds. For example, 10
                    // becomes 22.046.
                    ld_val = kg2lbsDec(pd_Val);
                    break;
            }
            return ld_val;
        }
        #endregion

        #region  Weight 情報を指定をLBSをkgに変換
        /// <summary>
        /// Weight 情報を指定をLBSをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string lbs2kg(double pd_Val)
        {
            // Converts pounds to kilograms and formats with the weight format for code 0, whatever
            // the user's display preference is. Example: 10 lb gives 4.536 before formatting.
            double ld_Val = lbs2kgDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 0);
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  Weight 情報を指定をlbをkgに変換
        /// <summary>
        /// Weight 情報を指定をlbをkgに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double lbs2kgDec(double pd_Val)
        {
            // 0.4536 and 2.2046 are not exact inverses: 2.2046 × 0.4536 = 1.00000656, so a
            // kilogram taken to pounds and back grows slightly.
            return pd_Val * 0.4536;
        }
        #endregion

        #region  Weight 情報を指定KGをLBSに変換
        /// <summary>
        /// Weight 情報を指定KGをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string kg2lbs(double pd_Val)
        {
            // Formats with the weight format for code 1, whatever the display preference is.
            double ld_Val = kg2lbsDec(pd_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, 1);
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  Weight 情報を指定kgをlbに変換
        /// <summary>
        /// Weight 情報を指定kgをlbに変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public double kg2lbsDec(double pd_Val)
        {
            // Example: 10 kg × 2.2046 = 22.046 lb.
            return pd_Val * 2.2046;
        }
        #endregion

        /// <summary>
        /// Formats an already converted weight with the display unit's weight format; no unit
        /// conversion happens here.
        /// </summary>
        public string doundWeightDispUnit(double pd_Val)
        {
            int li_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            string ls_fmt = formatDegit(enm_Preference.enm_Weight, li_Act);
            return pd_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// Builds the format from the decimal-digit count in the digit-table row for weight and the
        /// display unit, instead of from formatDegit, and passes pb_sepa through to formatDegit0.
        /// </summary>
        public string doundWeightDispUnit(double pd_Val, bool pb_sepa)
        {
            int li_Act = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            DataRow ldr_Val = STC_GLB.mgo_Dba.Get_DigitTable(enm_Preference.enm_Weight, li_Act);
            // A missing digit-table row means zero decimal digits; otherwise the DecimalDigit
            // column is parsed.
            int li_dgt = ldr_Val == null ? 0 : STC_GLB.Cnvrt_int(0, ldr_Val["DecimalDigit"].ToString());

            string ls_fmt = formatDegit0(pb_sepa, li_dgt);
            return pd_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// Returns the label text for the current weight display unit, looked up with description
        /// group 8.
        /// </summary>
        public string get_dspUnitWeight()
        {
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            return Utils.getUnitDescription(8, li_DisplayUnit);
        }
        #endregion

        #region 標準圧力単位 情報を指定を画面表示単体変換
        /// <summary>
        /// 標準圧力単位 情報を指定を画面表示単体変換
        /// </summary>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        public string CnvertActPressure(double pd_Val)
        {
            // An empty string is returned when either code falls outside 0 or 1.
            string ls_Val = "";
            // Pressure uses column Utils._strPref[12]. Standard 0 with display 1 runs pressPa2WG,
            // so code 0 is pascals and code 1 the water-column unit.
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[12]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[12]].ToString());
            // Matching codes only format the value. Standard 0 with display 1 goes through
            // pressPa2WG, so 500 Pa shows as 2 (500 × 0.004).
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            string ls_fmt1 = formatDegit(enm_Preference.enm_Press, li_DisplayUnit);
                            ls_Val = pd_Val.ToString(ls_fmt1);
                            break;
                        case 1:
                            ls_Val = pressPa2WG(pd_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            // A standard in water column shown in pascals: 2 becomes 500 (2 ×
                            // 250).
                            ls_Val = pressWG2Pa(pd_Val);
                            break;
                        case 1:
                            string ls_fmt2 = formatDegit(enm_Preference.enm_Press, li_DisplayUnit);
                            ls_Val = pd_Val.ToString(ls_fmt2);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        #region 画面入力値を標準単位に変換
        /// <summary>
        /// 画面入力値を標準単位に変換
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public double CnvertStdPressure(string ps_Val)
        {
            // Returns 0 when a code is outside 0 or 1.
            double ld_Val = 0;
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[12]].ToString());
            double ld_Act = STC_GLB.Cnvrt_Double(ps_Val);
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[12]].ToString());
            // Input in the display unit is converted to the standard one, using the reverse
            // helpers of CnvertActPressure. Example: standard 0, display 1, input "2" gives 2 ×
            // 250 = 500.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = ld_Act;
                            break;
                        case 1:
                            ld_Val = pressWG2PaDec(ld_Act);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = pressPa2WGDec(ld_Act);
                            break;
                        case 1:
                            ld_Val = ld_Act;
                            break;
                    }
                    break;
            }
            return ld_Val;
        }
        #endregion

        #region  Pa->WCの変換
        /// <summary>
        /// Pa->WCの変換
        /// </summary>
        /// <param name="pd_Pa">Pa</param>
        /// <returns></returns>
        public string pressPa2WG(double pd_Pa)
        {
            // Uses the same 0.004 factor as pressPa2WGDec, then formats with the pressure format
            // for code 1.
            double ld_Val = pressPa2WGDec(pd_Pa);
            string ls_Fmt = formatDegit(enm_Preference.enm_Press, 1);
            string ls_Val = ld_Val.ToString(ls_Fmt);
            // A custom format such as "#" renders zero as an empty string in .NET, so a zero input
            // is forced to "0" to keep the field showing a value. Only an exact zero input is
            // patched this way.
            if (pd_Pa == 0 && ls_Val == "")
            {
                ls_Val = "0";
            }
            return ls_Val;
        }
        #endregion

        #region  Pa->WCの変換
        /// <summary>
        /// Pa->WCの変換
        /// </summary>
        /// <param name="pd_Pa">Pa</param>
        /// <returns></returns>
        public double pressPa2WGDec(double pd_Pa)
        {
            // 0.004 and 250 are exact inverses (0.004 × 250 = 1), so pressure round-trips between
            // the two helpers without drift.
            return pd_Pa * 0.004;
        }
        #endregion

        #region WC->Paの変換
        /// <summary>
        /// WC->Paの変換
        /// </summary>
        /// <param name="pd_WC">WC</param>
        /// <returns></returns>
        public string pressWG2Pa(double pd_WC)
        {
            double ld_Val = pressWG2PaDec(pd_WC);
            // Formatted with the pressure format for code 0.
            string ls_Fmt = formatDegit(enm_Preference.enm_Press, 0);
            string ls_Val = ld_Val.ToString(ls_Fmt);
            // Same zero-to-"0" guard as in pressPa2WG, for the case where the format prints zero
            // as nothing.
            if (pd_WC == 0 && ls_Val == "")
            {
                ls_Val = "0";
            }
            return ls_Val;
        }
        #endregion

        #region WC->Paの変換
        /// <summary>
        /// WC->Paの変換
        /// </summary>
        /// <param name="pd_WC">WC</param>
        /// <returns></returns>
        public double pressWG2PaDec(double pd_WC)
        {
            return pd_WC * 250;
        }
        #endregion

        /// <summary>
        /// Returns the label for the current pressure display unit, using description group 9.
        /// </summary>
        public string get_dspUnitPress()
        {
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[12]].ToString());
            return Utils.getUnitDescription(9, li_DisplayUnit);
        }

        #region 長さ情報を標準単位を画面表示単体へ変換
        /// <summary>
        /// 長さ情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="ps_Val">長さ</param>
        /// <returns>画面表示単位</returns>
        public string CnvertActDimension(string ps_Val)
        {
            // Length uses column Utils._strPref[7], where code 0 is millimetres and 1 inches, per
            // the helpers chosen. Each branch parses, converts if needed and formats in one call.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[7]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[7]].ToString());
            // Example: standard 0, display 1, "254" becomes 254 / 25.4 = 10, formatted with the
            // inch format.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = format_mm_Dimension(ps_Val);
                            break;
                        case 1:
                            ls_Val = mm2inch_Dimension(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = inch2mm_Dimension(ps_Val);
                            break;
                        case 1:
                            ls_Val = format_inch_Dimension(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        #region 長さ情報を標準単位へ変換
        /// <summary>
        /// 長さ情報を標準単位へ変換
        /// </summary>
        /// <param name="ps_Val">長さ</param>
        /// <returns>標準単位</returns>
        public string CnvertStdDimension(string ps_Val)
        {

            // Unlike most Std methods, this returns a formatted string, not a double, so callers
            // get the value already rounded to the standard unit's digits.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[7]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[7]].ToString());

            // Example: standard 0 (mm), display 1, input "10" gives 10 × 25.4 = 254, formatted
            // with the mm format.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = format_mm_Dimension(ps_Val);
                            break;
                        case 1:
                            ls_Val = inch2mm_Dimension(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = mm2inch_Dimension(ps_Val);
                            break;
                        case 1:
                            ls_Val = format_inch_Dimension(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion


        #region  mmフォーマット
        /// <summary>
        /// mmフォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string format_mm_Dimension(string ps_Val)
        {
            // The text is parsed and only reformatted with the code-0 length format; no conversion
            // happens.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Dimension, 0);
            // A "#" format would print zero as an empty string, so it is replaced by "0"; any
            // other format is kept.
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  inchフォーマット
        /// <summary>
        /// inchフォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string format_inch_Dimension(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // Same as format_mm_Dimension but with the code-1 length format.
            string ls_fmt = formatDegit(enm_Preference.enm_Dimension, 1);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion



        #region  ミリをインチにするObject版
        /// <summary>
        /// ミリをインチにするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string mm2inch_Dimension(string ps_Val)
        {
            // Parses, divides by 25.4 and formats with the code-1 length format, so 254 becomes
            // 10.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = mm2inchDec_Dimension(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Dimension, 1);

            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region ミリをインチにする
        /// <summary>
        /// ミリをインチにする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double mm2inchDec_Dimension(double pd_Val)
        {
            // 25.4 mm per inch is exact, so this and inch2mmDec_Dimension are inverses apart from
            // floating-point rounding.
            double ld_tmp = 25.4;
            return pd_Val / ld_tmp;
        }
        #endregion

        #region  インチをミリにするObject版
        /// <summary>
        /// インチをミリにするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string inch2mm_Dimension(string ps_Val)
        {
            // Parses, multiplies by 25.4 and formats with the code-0 length format, so 10 becomes
            // 254.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = inch2mmDec_Dimension(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Dimension, 0);
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region インチをミリにする
        /// <summary>
        /// インチをミリにする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double inch2mmDec_Dimension(double pd_Val)
        {
            double ld_tmp = 25.4;
            return pd_Val * ld_tmp;
        }
        #endregion

        #region 体積情報を標準単位を画面表示単体へ変換
        /// <summary>
        /// 体積情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="ps_Val">体積</param>
        /// <returns></returns>
        public string CnvertActVolume(string ps_Val)
        {
            // Volume uses column Utils._strPref[19], where code 0 is cubic centimetres and 1 cubic
            // inches, per the helpers. Every branch returns a string formatted for the display
            // unit.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[19]].ToString());
            // Example: standard 0, display 1, "100" gives 100 / 16.387046 ≈ 6.1024 in3.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = cm3tocm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = cm3toin3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = in3tocm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = in3toin3(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        #region 体積情報の画面入力値を標準単位へ変換
        /// <summary>
        /// 体積情報の画面入力値を標準単位へ変換
        /// </summary>
        /// <param name="ps_Val">体積</param>
        /// <returns>体積</returns>
        public string CnvertStdVolume(string ps_Val)
        {
            // Display-to-standard for volume, returning a string; an unmatched code gives "".
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = cm3tocm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = in3tocm3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = cm3toin3(ps_Val);
                            break;
                        case 1:
                            // Both codes are inches here, so the input text comes back exactly as
                            // typed, without parsing or formatting.
                            ls_Val = ps_Val;
                            break;
                    }
                    break;

            }
            return ls_Val;
        }
        #endregion

        #region cm3を標準単位にする
        /// <summary>
        ///cm3を標準単位にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double Cnvertcm3toStdVolume(double pd_Val)
        {
            double ld_Val = 0;
            // Only the standard code is read. The value is in cm3, so code 0 passes it through and
            // code 1 divides it by 16.387046; other codes return 0.
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[19]].ToString());
            switch (li_Std)
            {
                case 0:
                    ld_Val = pd_Val;
                    break;
                case 1:
                    ld_Val = cm3toin3Dec(pd_Val);
                    break;
            }
            return ld_Val;
        }
        #endregion

        #region  cm3をin3にするObject版
        /// <summary>
        /// cm3をin3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string cm3toin3(string ps_Val)
        {
            // Parses, converts to cubic inches and formats with the code-1 volume format.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = cm3toin3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);

            return ld_Val.ToString(ls_fmt);
        }

        #region cm3をin3にする
        /// <summary>
        /// cm3をin3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double cm3toin3Dec(double pd_Val)
        {
            // 16.387046 cm3 per cubic inch, so 100 cm3 gives about 6.1024 in3.
            double ld_tmp = 16.387046;
            return pd_Val / ld_tmp;
        }
        #endregion
        #endregion

        #region  in3をcm3にするObject版
        /// <summary>
        /// in3をcm3にするObject版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string in3tocm3(string ps_Val)
        {
            // Multiplies by 16.387046 and formats as code 0, so 2 in3 gives about 32.774 cm3.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = inch3tocm3Dec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region in3をcm3にする
        /// <summary>
        /// in3をcm3にする
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double inch3tocm3Dec(double pd_Val)
        {
            double ld_tmp = 16.387046;
            return pd_Val * ld_tmp;
        }
        #endregion

        #region  cmフォーマット
        /// <summary>
        /// cm3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string cm3tocm3(string ps_Val)
        {
            // No conversion: the text is parsed and reformatted with the code-0 volume format,
            // with "#" swapped for "0" so zero still shows.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 0);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  in3フォーマット
        /// <summary>
        /// in3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string in3toin3(string ps_Val)
        {
            // Same as cm3tocm3 but with the code-1 volume format.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Volume, 1);
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        /// <summary>
        /// 体積画面表示単位文字を戻す
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitVolume()
        {
            // Returns the label for the current volume display unit, from description group 10.
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[19]].ToString());
            return Utils.getUnitDescription(10, li_DisplayUnit);
        }

        #region 体積情報を標準単位を画面表示単体へ変換(小数点3位単位)
        /// <summary>
        /// 体積情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="ps_Val">体積</param>
        /// <returns></returns>
        public string CnvertActVolumeR(string ps_Val)
        {
            // This variant uses column Utils._strPref[5], the same column read by the area,
            // altitude and density methods, so one preference switches them all. Code 0 is cubic
            // metres and 1 cubic feet, per the helpers.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // Example: standard 0, display 1, "1" gives 1 / 0.0283168466 ≈ 35.3147 ft3.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = m3tom3(ps_Val);
                            break;
                        case 1:
                            ls_Val = m3toft3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = ft3tom3(ps_Val);
                            break;
                        case 1:
                            ls_Val = ft3toft3(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        /// <summary>
        /// 体積情報の画面入力値を標準単位へ変換(小数点3位単位)
        /// </summary>
        /// <param name="pd_Val">体積</param>
        /// <param name="pb_m3">メートル表示設定フラグ</param>
        /// <returns></returns>
        public double CnvertStdVolumeR(double pd_Val, bool pb_m3 = false)
        {
            // Returns 0 when a code is outside 0 or 1.
            double ld_Val = 0;
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // With pb_m3 set, the value is treated as being in the standard unit and converted to
            // code 0.
            if (pb_m3)
            {
                // The conditional always yields li_Std: if the codes differ it picks li_Std, and
                // otherwise the display code already equals it. Example: standard 1 with pb_m3
                // gives display 1 and standard 0, so ft3tom3 runs and 35.3147 becomes about 1.
                li_DisplayUnit = li_DisplayUnit != li_Std ? li_Std : li_DisplayUnit;
                li_Std = 0;
            }
            // Without the flag, input in the display unit is taken to the standard unit. Example:
            // standard 1, display 0, 1 m3 gives about 35.3147 ft3.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = pd_Val;
                            break;
                        case 1:
                            ld_Val = ft3tom3(pd_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = m3toft3(pd_Val);
                            break;
                        case 1:
                            ld_Val = pd_Val;
                            break;
                    }
                    break;
            }
            return ld_Val;
        }

        #region  m3をFT3ObjectBoox版(小数点3位単位)
        /// <summary>
        /// m3をFT3ObjectBoox版
        /// </summary>
        /// <param name="ps_Val">m3数値</param>
        /// <returns>ft3数値</returns>
        public string m3toft3(string ps_Val)
        {
            // Calls the double overload, then formats with formatDegit under the length preference
            // and code 21 from UnitCD_Volume(1).
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = m3toft3(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Volume(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region FT3変換(小数点3位単位)
        /// <summary>
        /// FT3変換
        /// </summary>
        /// <param name="pd_Val">m3数値</param>
        /// <returns>ft3数値</returns>
        public double m3toft3(double pd_Val)
        {
            // 0.0283168466 cubic metres per cubic foot, so dividing turns cubic metres into cubic
            // feet.
            double ld_tmp = 0.0283168466;
            return pd_Val / ld_tmp;
        }
        #endregion

        #region  FT3 m3ObjectBoox版(小数点3位単位)
        /// <summary>
        /// FT3  m3ObjectBoox版
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string ft3tom3(string ps_Val)
        {
            // Multiplies by 0.0283168466, then formats with code 20 from UnitCD_Volume(0) under
            // the length preference.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = ft3tom3(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Volume(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region FT3 m3変換(小数点3位単位)
        /// <summary>
        /// FT3 m3変換
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double ft3tom3(double pd_Val)
        {
            double ld_tmp = 0.0283168466;
            return pd_Val * ld_tmp;
        }
        #endregion

        #region  m3フォーマット(小数点3位単位)
        /// <summary>
        /// m3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string m3tom3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // Volume formats are kept under the length preference, offset by 20 from the length
            // unit code.
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Volume(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  ft3フォーマット(小数点3位単位)
        /// <summary>
        /// ft3フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string ft3toft3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // Uses code 21, the cubic-feet volume format.
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Volume(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        /// <summary>
        /// 体積(小数点3位単位)画面表示単位文字を戻す
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitVolumeR()
        {
            // Label for this volume display unit, from description group 12.
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            return Utils.getUnitDescription(12, li_DisplayUnit);
        }

        /// <summary>
        /// 体積単位CDを設定する
        /// </summary>
        /// <param name="pi_UnitCD_Length">単位CD/10</param>
        /// <returns></returns>
        public int UnitCD_Volume(int pi_UnitCD_Length)
        {
            // Maps a length unit code to its volume format code, so 0 becomes 20 and 1 becomes 21.
            // Area adds 10 and density 30 under the same enm_Length key, so the offsets keep the
            // three apart.
            return pi_UnitCD_Length + 20;
        }

        #region 面情報を標準単位を画面表示単体へ変換(小数点3位単位)
        /// <summary>
        /// 面情報を標準単位を画面表示単体へ変換(小数点3位単位)
        /// </summary>
        /// <param name="ps_Val">面</param>
        /// <returns></returns>
        public string CnvertActAreaR(string ps_Val)
        {
            // Area reads the same column, Utils._strPref[5], as the volume methods above; code 0
            // is square metres and 1 square feet, per the helpers.
            string ls_Val = "";
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // Example: standard 0, display 1, "10" gives 10 / 0.09290304 ≈ 107.639 ft2.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = m2tom2(ps_Val);
                            break;
                        case 1:
                            ls_Val = m2toft2(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ls_Val = ft2tom2(ps_Val);
                            break;
                        case 1:
                            ls_Val = ft2toft2(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        /// <summary>
        /// 面情報の画面入力値を標準単位へ変換(小数点3位単位)
        /// </summary>
        /// <param name="pd_Val">面</param>
        /// <param name="pb_m2">メートル表示設定フラグ</param>
        /// <returns></returns>
        public double CnvertStdAreaR(double pd_Val, bool pb_m2 = false)
        {
            double ld_Val = 0;
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // pb_m2 works like pb_m3 in CnvertStdVolumeR: the value is taken as being in the
            // standard unit and converted to code 0.
            if (pb_m2)
            {
                // As in the volume version, this always yields li_Std.
                li_DisplayUnit = li_DisplayUnit != li_Std ? li_Std : li_DisplayUnit;
                li_Std = 0;
            }
            // Example without the flag: standard 1, display 0, 10 m2 gives about 107.639 ft2.
            switch (li_Std)
            {
                case 0:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = pd_Val;
                            break;
                        case 1:
                            ld_Val = ft2tom2(pd_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnit)
                    {
                        case 0:
                            ld_Val = m2toft2(pd_Val);
                            break;
                        case 1:
                            ld_Val = pd_Val;
                            break;
                    }
                    break;
            }
            return ld_Val;
        }

        #region  m2をFT2ObjectBoox版(小数点3位単位)
        /// <summary>
        /// m2をFT2ObjectBoox版(小数点3位単位)
        /// </summary>
        /// <param name="ps_Val">m2数値</param>
        /// <returns>ft2数値</returns>
        public string m2toft2(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = m2toft2(ld_Val);
            // Format code 11 from UnitCD_Area(1), under the length preference.
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Area(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region FT2変換(小数点3位単位)
        /// <summary>
        /// FT2変換(小数点3位単位)
        /// </summary>
        /// <param name="pd_Val">m2数値</param>
        /// <returns>ft2数値</returns>
        public double m2toft2(double pd_Val)
        {
            // 0.09290304 square metres per square foot, which is 0.3048 squared.
            double ld_tmp = 0.09290304;
            return pd_Val / ld_tmp;
        }
        #endregion

        #region  FT2 m2ObjectBoox版((小数点3位単位))
        /// <summary>
        /// FT2  m2ObjectBoox版(小数点3位単位)
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string ft2tom2(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            ld_Val = ft2tom2(ld_Val);
            // Multiplies by 0.09290304 and formats with code 10.
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Area(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion
        #region FT2 m2変換(小数点3位単位)
        /// <summary>
        /// FT2 m2変換(小数点3位単位)
        /// </summary>
        /// <param name="pd_Val">数値</param>
        /// <returns>数値</returns>
        public double ft2tom2(double pd_Val)
        {
            double ld_tmp = 0.09290304;
            return pd_Val * ld_tmp;
        }
        #endregion
        #region  m2フォーマット(小数点3位単位)
        /// <summary>
        /// m2フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string m2tom2(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // No conversion: code-10 format, with "#" replaced by "0".
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Area(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        #region  ft2フォーマット(小数点3位単位)
        /// <summary>
        /// ft2フォーマット
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>フォーマット</returns>
        public string ft2toft2(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // No conversion: code-11 format, with "#" replaced by "0".
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Area(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        /// <summary>
        /// 面(小数点3位単位)画面表示単位文字を戻す
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitAreaR()
        {
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // Label for the area display unit, from description group 11.
            return Utils.getUnitDescription(11, li_DisplayUnit);
        }

        /// <summary>
        /// 面単位CDを設定する
        /// </summary>
        /// <param name="pi_UnitCD_Length">単位CD/10</param>
        /// <returns></returns>
        public int UnitCD_Area(int pi_UnitCD_Length)
        {
            // Maps length unit code 0 or 1 to area format code 10 or 11.
            return pi_UnitCD_Length + 10;
        }

        #region 密度(画面単位)
        /// <summary>
        /// 密度(画面単位)
        /// </summary>
        /// <param name="ps_Val"></param>
        /// <returns></returns>
        public string CnvertActDensity(string ps_Val)
        {
            // Input is taken as kg/m3 and the standard table is never read, so only the two
            // display preferences decide the output.
            string ls_Val = "";
            // The weight column Utils._strPref[10] picks kg or lb, and the shared column
            // Utils._strPref[5] picks m3 or ft3.
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[10]].ToString());
            int li_DisplayUnitF = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());
            // Example: weight code 1, volume code 1, "1000" gives 1000 × 2.2046 / 35.3147 ≈ 62.43
            // lb/ft3.
            switch (li_DisplayUnit)
            {
                case 0:
                    switch (li_DisplayUnitF)
                    {
                        case 0:
                            ls_Val = kgm3tokgm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = kgm3tokgft3(ps_Val);
                            break;
                    }
                    break;
                case 1:
                    switch (li_DisplayUnitF)
                    {
                        case 0:
                            ls_Val = kgm3tolbm3(ps_Val);
                            break;
                        case 1:
                            ls_Val = kgm3tolbft3(ps_Val);
                            break;
                    }
                    break;
            }
            return ls_Val;
        }
        #endregion

        #region 密度変換Function
        /// <summary>
        /// 密度変換Function
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string kgm3tokgm3(string ps_Val)
        {
            // No conversion: the value is formatted with code 30 from UnitCD_Density(0).
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Density(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// 密度変換Function
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string kgm3tokgft3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // m3toft3(1) is about 35.3147 cubic feet per cubic metre, so dividing by it turns
            // per-m3 into per-ft3: 1000 kg/m3 gives about 28.317 kg/ft3.
            ld_Val /= m3toft3(1);
            // Code 31, the per-ft3 density format.
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Density(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// 密度変換Function
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string kgm3tolbm3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // Weight is converted to pounds while the volume stays per m3, so format code 30 is
            // used; 1000 gives 2204.6.
            ld_Val = kg2lbsDec(ld_Val);
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Density(0));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// 密度変換Function
        /// </summary>
        /// <param name="ps_Val">数値</param>
        /// <returns>数値</returns>
        public string kgm3tolbft3(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            // Both conversions together: pounds first, then per cubic foot.
            ld_Val = kg2lbsDec(ld_Val) / m3toft3(1);
            string ls_fmt = formatDegit(enm_Preference.enm_Length, UnitCD_Density(1));
            if (ls_fmt == "#") { ls_fmt = "0"; }
            return ld_Val.ToString(ls_fmt);
        }
        #endregion
        #region 密度表示Unit
        /// <summary>
        /// 密度表示Unit
        /// </summary>
        /// <returns></returns>
        public string get_dspUnitDensity()
        {
            // Joins the weight and cubic-metre/cubic-foot volume labels with a slash, so the label
            // follows the same two preferences CnvertActDensity uses.
            return get_dspUnitWeight() + "/" + get_dspUnitVolumeR();
        }
        #endregion

        #region 密度Unit_CD
        /// <summary>
        /// 密度単位CDを設定する
        /// </summary>
        /// <param name="pi_UnitCD_Length">単位CD/10</param>
        /// <returns></returns>
        public int UnitCD_Density(int pi_UnitCD_Length)
        {
            // Maps length unit code 0 or 1 to density format code 30 or 31.
            return pi_UnitCD_Length + 30;
        }
        /// <summary>
        /// フォーマットをはめる:Sound
        /// </summary>
        /// <param name="ps_Val">値</param>
        /// <returns></returns>
        public string format_Sound(string ps_Val)
        {
            // Sound, amp and power values are only parsed and formatted with their own preference
            // at code 0; none is converted.
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Sound, 0);
            return ld_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// フォーマットをはめる:Amp
        /// </summary>
        /// <param name="ps_Val">値</param>
        /// <returns></returns>
        public string format_Amp(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Amp, 0);
            return ld_Val.ToString(ls_fmt);
        }
        /// <summary>
        /// フォーマットをはめる:Power
        /// </summary>
        /// <param name="ps_Val">値</param>
        /// <returns></returns>
        public string format_Power(string ps_Val)
        {
            double ld_Val = STC_GLB.Cnvrt_Double(ps_Val);
            string ls_fmt = formatDegit(enm_Preference.eum_Power, 0);
            return ld_Val.ToString(ls_fmt);
        }
        #endregion

        /// <summary>
        /// 高度情報を標準単位を画面表示単体へ変換
        /// </summary>
        /// <param name="pd_Val">高度</param>
        /// <param name="pb_m">高度入力単位フラグ</param>
        /// <returns></returns>
        public string CnvertActAlt(double pd_Val, bool pb_m = false)
        {
            // ld_Val is assigned in every branch below, since the if/else chain covers all cases.
            double ld_Val = 0;

            // Altitude takes its standard code from the shared Utils._strPref[5] column of the
            // standard table.
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());

            // pb_m makes the input count as code 0, whatever the stored standard is.
            if (pb_m)
            {
                li_Std = 0;
            }

            // Equal codes pass through. Otherwise the direction depends only on whether the source
            // code is 0, so a code beyond 0 and 1 still goes through ftDec2mDec.
            if (li_Std == li_DisplayUnit)
            {
                ld_Val = pd_Val;
            }
            else if (li_Std == 0)
            {
                ld_Val = m2ftDec(pd_Val);
            }
            else
            {
                ld_Val = ftDec2mDec(pd_Val);
            }

            // Formatted with the altitude format for the display code, so the result is rounded to
            // that unit's digits.
            string ls_fmt = formatDegit(enm_Preference.enm_Altitude, li_DisplayUnit);
            return ld_Val.ToString(ls_fmt);
        }



        /// <summary>
        /// 高度情報の画面入力値を標準単位へ変換
        /// </summary>
        /// <param name="ps_Val">高度</param>
        /// <param name="pb_m">高度入力単位フラグ</param>
        /// <returns></returns>
        public double CnvertStdAlt(string ps_Val, bool pb_m = false)
        {
            double ld_Val = 0;
            // The text is parsed with Cnvrt_Double before any branching.
            double ld_Act = STC_GLB.Cnvrt_Double(ps_Val);
            int li_Std = STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
            int li_DisplayUnit = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[5]].ToString());

            // With pb_m the input is treated as being in the stored standard unit and converted to
            // code 0, like pb_m3 in CnvertStdVolumeR; a standard of 0 passes through.
            if (pb_m)
            {
                li_DisplayUnit = li_Std;
                li_Std = 0;
            }

            // Example without the flag: standard 0, display 1 picks ftDec2mDec, converting the
            // typed value from the code-1 unit to code 0.
            if (li_Std == li_DisplayUnit)
            {
                ld_Val = ld_Act;
            }
            else if (li_DisplayUnit == 0)
            {
                ld_Val = m2ftDec(ld_Act);
            }
            else
            {
                ld_Val = ftDec2mDec(ld_Act);
            }
            // Unlike CnvertActAlt, no formatting is applied; the raw double is returned.
            return ld_Val;
        }
    }
}

/*
 * Holds two unrelated pieces: an immutable record of one indoor unit, and an expiry-date
 * mechanism. The expiry part writes a date-code XML file through Create_ExpirationConfig, reads
 * its first row back in get_ExpirationDay, and checks the decoded yyyy/MM/dd string with
 * Check_EffectiveDate. A date code is 12 hex characters: a 4-char mixed key, then the month (2),
 * the year (4) and the day (2), each XORed with digits of a random 4-digit number. Crack_Code
 * reverses make_Encryption using only gs_KeyB and the code itself.
 */
using System;
using System.Data;

namespace NewVRF.Modure
{
    /// <summary>
    /// 室內機資料面模組
    /// </summary>
    public class RoomIndrModel
    {
        internal string ModelNameF { get; }
        internal string ModelNameG { get; }
        internal string ModelNameX { get; }
        internal int IndrPosition { get; }
        internal double Area { get; }
        internal int INDR_Index { get; }
        internal bool HasGasSensor { get; }
        internal bool IsFuture { get; }
        internal int Outdr_Index { get; }

        /// <summary>
        /// Takes the gas-sensor flag as an int, and only the value 1 gives true. Every property is
        /// get-only, so after construction a change needs a new instance such as the one DeepCopy
        /// builds.
        /// </summary>
        internal RoomIndrModel(int indr_index, string model_name_f, string model_name_g, string model_name_x, int indr_position, double area, int has_gas_sensor, bool is_future, int outdr_index)
        {
            INDR_Index = indr_index;
            ModelNameF = model_name_f;
            ModelNameG = model_name_g;
            ModelNameX = model_name_x;
            IndrPosition = indr_position;
            Area = area;
            HasGasSensor = has_gas_sensor == 1;
            IsFuture = is_future;
            Outdr_Index = outdr_index;
        }

        /// <summary>
        /// 深層複製
        /// </summary>
        public RoomIndrModel DeepCopy()
        {
            // Maps HasGasSensor back to 1 or 0, so that the constructor's "== 1" test rebuilds the
            // same flag.
            return new RoomIndrModel(this.INDR_Index, this.ModelNameF, this.ModelNameG, this.ModelNameX, this.IndrPosition, this.Area, this.HasGasSensor ? 1 : 0, this.IsFuture, this.Outdr_Index);
        }
    }

    /// <summary>
    /// 驗證埋藏日期
    /// </summary>
    public class Expiration
    {
        XMLFileAccess XML = new XMLFileAccess();
        /// <summary>
        /// Used in both make_Encryption and Crack_Code, so changing it makes every existing code
        /// decode to a different date.
        /// </summary>
        private string gs_KeyB = "7752";

        /// <summary>
        /// 取底層設定檔的Security Code，解出日期
        /// </summary>
        public string get_ExpirationDay(bool pb_create)
        {
            string ls_base_yymmdd = "";
            System.Data.DataTable dt_Layer = XML.ReadXML_ExpirationConfig();
            if (dt_Layer != null)
            {
                if (dt_Layer.Rows.Count > 0)
                {
                    // Only row 0 is decoded, and the other rows written by Create_ExpirationConfig
                    // are never read here. A table with no rows leaves the result empty.
                    string ls_Code = dt_Layer.Rows[0]["Code"].ToString();
                    ls_base_yymmdd = Crack_Code(ls_Code);
                }
            }
            else
            {
                // Recurses only once with false, so a second null read returns an empty string
                // instead of looping.
                if (pb_create)
                {//理論上應該不太會發生
                    Create_ExpirationConfig("");
                    ls_base_yymmdd = get_ExpirationDay(false);
                }
            }
            return ls_base_yymmdd;//yyyy/MM/dd
        }


        /// <summary>
        /// 檢查日期有效性
        /// </summary>
        public int Check_EffectiveDate(string ps_yymmdd)
        {
            int i_return = 0;
            // A null argument throws here. Any string that is not exactly 10 characters, such as
            // one shorter than a full yyyy/MM/dd, is rejected with -1 before parsing.
            if (ps_yymmdd.Length != 10)
                return -1;

            DateTime ldt_if;
            DateTime ldt_now;
            if (DateTime.TryParse(ps_yymmdd, out ldt_if))
            {
                // Reparses today's formatted date, which drops the time of day, so both values are
                // midnight and the span comes in whole days.
                DateTime.TryParse(DateTime.Now.ToString("yyyy/MM/dd"), out ldt_now);
                // An expiry date equal to today is not yet expired: it falls through with a span
                // of 0 and returns 1.
                if (ldt_now > ldt_if)
                {
                    return -2;
                }
                else
                {
                    double lf_timespan = (ldt_if - ldt_now).TotalDays;
                    // Returns 1 as a warning when fewer than 10 days remain. Otherwise 0 means the
                    // date is valid, -2 means expired and -1 means the format was bad.
                    if (lf_timespan < 10)
                        return 1;
                }
            }
            else
                return -1;

            return i_return;
        }

        /// <summary>
        /// 建立底層設定檔
        /// </summary>
        public void Create_ExpirationConfig(string ps_Code)
        {
            string[] ls_Code = new string[3] { "", "", "" };
            // With an empty argument, row 0 gets a code for one month from now. Rows 1 and 2
            // always hold dates 10 and 15 months in the past.
            if (ps_Code != "")
                ls_Code[0] = ps_Code;
            else
                ls_Code[0] = make_DateCode(1);

            ls_Code[1] = make_DateCode(-10);
            ls_Code[2] = make_DateCode(-15);

            DataTable dt_TEProg = make_ExpirationTable();

            dt_TEProg = make_ExpirationTable();
            foreach (string temp in ls_Code)
            {
                DataRow drNew = dt_TEProg.NewRow();
                drNew["Code"] = temp;
                dt_TEProg.Rows.Add(drNew);
            }

            string XML_File_Path = Modure.Utils.ExpirationFilePath();
            // Overwrites the file at that path with a table named "Expiration" and a single Code
            // column.
            dt_TEProg.WriteXml(XML_File_Path);
        }

        private DataTable make_ExpirationTable()
        {
            DataTable dt_Xml = new DataTable("Expiration");
            dt_Xml.Columns.Add("Code", System.Type.GetType("System.String"));

            return dt_Xml;
        }


        /// <summary>
        /// 建立檢查日期防止竄改碼
        /// </summary>
        /// <returns>加密後的日期碼</returns>
        public string make_DateCode(int pi_month)
        {
            string Now_str = DateTime.Now.AddMonths(pi_month).ToString("yyyyMMdd");
            return make_Encryption(Now_str);
        }

        /// <summary>
        /// 加密
        /// </summary>
        public string make_Encryption(string ps_yymmdd)
        {
            string ls_Rdm = Create_RdmString(4);
            int i_Rdm = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Rdm);

            // The year is XORed with the whole 4-digit random number, the month with its first two
            // digits and the day with its last two. Each result fits in the padded hex width
            // because every operand is below 16384.
            int i_year_Cri = (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_yymmdd.Substring(0, 4)) ^ i_Rdm);
            string ls_year_Cri = i_year_Cri.ToString("x").PadLeft(4, '0');

            int i_month_Cri = (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_yymmdd.Substring(4, 2)) ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Rdm.Substring(0, 2)));
            string ls_month_Cri = i_month_Cri.ToString("x").PadLeft(2, '0');

            int i_day_Cri = (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_yymmdd.Substring(6, 2)) ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Rdm.Substring(2, 2)));
            string ls_day_Cri = i_day_Cri.ToString("x").PadLeft(2, '0');

            // The random number is stored only in this masked form, which lets Crack_Code recover
            // it by XORing with gs_KeyB again.
            int i_gs_KeyA = i_Rdm ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_KeyB);
            string ls_KeyA = i_gs_KeyA.ToString("x").PadLeft(4, '0');

            // The order is key, month, year, day. This is not the order of the input, and
            // Crack_Code must slice the code in this same order.
            return ls_KeyA + ls_month_Cri + ls_year_Cri + ls_day_Cri;
        }

        /// <summary>
        /// 驗證碼解密
        /// </summary>
        /// <returns>yyyy/MM/dd</returns>
        public string Crack_Code(string ps_Code)
        {
            string ls_base_yymmdd = "";
            // Codes shorter than 12 characters give an empty string. A non-hex character makes
            // Convert.ToInt32 throw.
            if (ps_Code.Length >= 12)
            {
                string ls_KeyA = ps_Code.Substring(0, 4);
                int i_gs_KeyA = System.Convert.ToInt32((ls_KeyA), 16);
                i_gs_KeyA = i_gs_KeyA ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_KeyB);
                // Rebuilds the random 4-digit string in decimal with its leading zeros, so the
                // substrings taken below match the ones make_Encryption used.
                ls_KeyA = i_gs_KeyA.ToString().PadLeft(4, '0');

                string ls_month_Code = ps_Code.Substring(4, 2);
                int i_month_Code = System.Convert.ToInt32((ls_month_Code), 16);
                i_month_Code = i_month_Code ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_KeyA.Substring(0, 2));
                ls_month_Code = i_month_Code.ToString().PadLeft(2, '0');

                string ls_year_Code = ps_Code.Substring(6, 4);
                int i_year_Code = System.Convert.ToInt32((ls_year_Code), 16);
                i_year_Code = i_year_Code ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_KeyA);
                ls_year_Code = i_year_Code.ToString().PadLeft(4, '0');

                string ls_day_Code = ps_Code.Substring(10, 2);
                int i_day_Code = System.Convert.ToInt32((ls_day_Code), 16);
                i_day_Code = i_day_Code ^ ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_KeyA.Substring(2, 2));
                ls_day_Code = i_day_Code.ToString().PadLeft(2, '0');

                ls_base_yymmdd = ls_year_Code + "/" + ls_month_Code + "/" + ls_day_Code;
            }
            return ls_base_yymmdd;
        }

        /// <summary>
        /// 建立亂數字串
        /// </summary>
        private string Create_RdmString(int pi_Nos)
        {
            string R_String = "";
            Random Rdm = new Random();
            for (int nloop = 0; nloop < pi_Nos; nloop++)
            {
                // Each step adds one digit from 0 to 9, so the result is always exactly pi_Nos
                // digits long and may begin with 0.
                R_String += Rdm.Next(10).ToString();
            }

            R_String = R_String.PadLeft(pi_Nos, '0');
            return R_String;
        }
    }
}

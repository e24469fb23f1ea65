/*
 * Holds application-wide helpers shared through the single ClsSTC_GLB instance: the settings
 * object, the database accessor, a language table, and small conversion, formatting and status-bar
 * routines. The constructor builds ClsIniAccess first, which reads preferences and picks the
 * database file, and then the MDB_Access object. The text-to-number and text-to-date conversions
 * never throw; each returns a fallback (false, 0, an empty string or a caller-supplied value) on
 * empty, null or unparsable input. The status strip routines clear and rebuild a single label and
 * pump the message loop, so the change shows before long work continues.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Inst_Const
{
    public class ClsGlobal
    {
        /// <summary>
        /// Built in the constructor; its own constructor reads preference data and selects the
        /// database file path.
        /// </summary>
        public ClsIniAccess mgo_Ini = null;
        public MDB_Access mgo_Dba = null;
        public Form mgf_mForm = null;

        /// <summary>
        /// Allocated as 8 rows by 50 columns in the constructor.
        /// </summary>
        public string[,] mgs_Lang = null;
        /// <summary>
        /// Index into mgs_ChrSetCD: 0 selects Shift_JIS, and 1 or 2 selects utf-16, so it also
        /// decides how CutLmitLngth counts bytes.
        /// </summary>
        public int mgi_LngKind = 0;

        public string[] mgs_ChrSetCD = {
            "Shift_JIS",
            "utf-16",
            "utf-16"
        };

        public string mgs_LtstAlm = "";

        public ClsGlobal()
        {
            // Created before mgo_Dba. When this runs during ClsSTC_GLB's static setup,
            // ClsSTC_GLB.STC_GLB is still null, so ChangeMDB skips closing the database.
            mgo_Ini = new ClsIniAccess();
            mgo_Dba = new MDB_Access();
            mgs_Lang = new string[8, 50];
        }

        #region 非数チェック
        /// <summary>
        /// Parses with the invariant culture and NumberStyles.Any, so a period is the decimal
        /// separator and signs, thousands separators, parentheses, currency symbols and exponents
        /// are accepted; a null string gives false.
        /// </summary>
        public bool Isnumeric(string strX)
        {
            double dblX;

            return Double.TryParse(strX, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dblX);
        }
        #endregion
        #region 非数チェック:numericTextbox
        /// <summary>
        /// Unlike Isnumeric, this uses the current culture's separators and the default
        /// float-plus-thousands style, matching what a user types in a numeric text box.
        /// </summary>
        public bool Is_NumericTextBoxValue(string strX)
        {
            double dblX;

            return Double.TryParse(strX, out dblX);
        }
        #endregion
        #region 日付チェック
        public bool IsDate(string strX)
        {
            try
            {
                // An empty string is rejected up front; a null string throws on Equals and is
                // caught below, so both give false.
                if (strX.Equals(""))
                {
                    return false;
                }
                else
                {
                    DateTime dtX;
                    // Parses with the current culture; any format failure lands in the catch and
                    // returns false.
                    dtX = DateTime.Parse(strX);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region 画面表示用”現在日時”取得
        public string DispToday()
        {
            string strDateTime;

            try
            {
                // Joins the current culture's short date and short time with one space.
                strDateTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            }
            catch
            {
                strDateTime = "";
            }

            return strDateTime;
        }
        #endregion

        
        #region IEnumerableオブジェクトをキーと値のペアで出力する
        /// <summary>
        /// Each element must be a DictionaryEntry, as yielded by a Hashtable or other IDictionary;
        /// keys are left-aligned in a 25-character column.
        /// </summary>
        public void PrintKeysAndValues(System.Collections.IEnumerable myCol)
        {
            System.Console.WriteLine("Contents of the dtMap:");

            IEnumerator myEnumerator = myCol.GetEnumerator();
            System.Console.WriteLine("   KEY                       VALUE");
            foreach (DictionaryEntry de in myCol)
                System.Console.WriteLine(
                   "   {0,-25} {1}", de.Key, de.Value);
            Console.WriteLine();
        }
        #endregion

        #region 文字数制限機能$20160125
        /// <summary>
        /// Truncates by encoded byte count, not by characters, using the encoding chosen by
        /// mgi_LngKind. Example with utf-16 (2 bytes per character here): "abc" encodes to 6 bytes,
        /// and a limit of 4 copies the first 4 bytes and decodes them back to "ab". Strings already
        /// within the limit are returned unchanged.
        /// </summary>
        public string CutLmitLngth(string ps_Moji, int pi_Length)
        {
            string ls_Moji = ps_Moji;
            byte[] bytelngth = Encoding.GetEncoding(mgs_ChrSetCD[mgi_LngKind]).GetBytes(ps_Moji);
            if (bytelngth.Length > pi_Length)
            {
                byte[] bf = new byte[pi_Length];
                for (int i = 0; i < pi_Length; i++)
                {
                    bf[i] = bytelngth[i];
                }
                ls_Moji = Encoding.GetEncoding(mgs_ChrSetCD[mgi_LngKind]).GetString(bf);
            }
            return ls_Moji;
        }
        #endregion

        #region 値制限機能
        /// <summary>
        /// Caps only the upper side; values below pd_Max, including negatives, pass through.
        /// Example: 12.5 with a max of 10 gives 10.
        /// </summary>
        public double CutMaxVal(double pd_Val, double pd_Max)
        {
            double ld_Val = pd_Val;
            if (pd_Val > pd_Max)
            {
                ld_Val = pd_Max;
            }
            return ld_Val;
        }
        #endregion

        #region 文字列--->数値型(double)変換

        public double Cnvrt_Double(string ps_strX)
        {
            // The input first goes through Utils.Convert_Decial_Separator and is then parsed with
            // the current culture; unparsable text gives 0, so a real 0 cannot be told apart from
            // a failed parse.
            string wk_strX = Utils.Convert_Decial_Separator(ps_strX);

            double dblX = 0;

            try
            {
                if (!double.TryParse(wk_strX, out dblX))
                {
                    dblX = 0;
                }
            }
            catch
            {
                dblX = 0;
            }
            return dblX;
        }

        #endregion

        #region 文字列--->数値型(double)変換

        /// <summary>
        /// Same as Cnvrt_Double, but parses the text as given, with no separator conversion
        /// beforehand.
        /// </summary>
        public double Cnvrt_DoubleReal(string ps_strX)
        {

            double dblX = 0;

            try
            {
                if (!double.TryParse(ps_strX, out dblX))
                {
                    dblX = 0;
                }
            }
            catch
            {
                dblX = 0;
            }
            return dblX;
        }

        #endregion

        #region 文字列--->数値型(decimal)変換

        public decimal Cnvrt_Decimal( string ps_strX )
        {
            // Uses Utils.ConvertLocalDecimalSeparator rather than the helper Cnvrt_Double uses;
            // unparsable text gives 0.
            string wk_strX = Utils.ConvertLocalDecimalSeparator(ps_strX);
            decimal dblX;

            dblX = 0;
            try
            {
                if (!decimal.TryParse(wk_strX, out dblX))
                {
                    dblX = 0;
                }
            }
            catch
            {
                dblX = 0;
            }
            return dblX;
        }
        #endregion

        #region 文字列--->数値型(Integer)変換
        /// <summary>
        /// rtval is returned for an empty string, for text that int.TryParse rejects (including
        /// values outside the int range), and for null, which throws on Equals and is caught.
        /// Example: Cnvrt_int(-1, "abc") returns -1.
        /// </summary>
        public int Cnvrt_int(int rtval, string strX)
        {
            int intX = 0;

            try
            {
                if (strX.Equals(""))
                {
                    intX = rtval;
                }
                else if (!int.TryParse(strX, out intX))
                {
                    intX = rtval;
                }
            }
            catch
            {
                intX = rtval;
            }

            return intX;
        }

        #endregion 数値変換

        #region 文字列--->数値型(long)変換
        /// <summary>
        /// Like Cnvrt_int, but uses long.Parse inside the try, so format and overflow errors both
        /// fall into the catch and return rtval widened to long.
        /// </summary>
        public long Cnvrt_long(int rtval, string strX)
        {
            long lngX = 0;

            try
            {
                if (strX.Equals(""))
                {
                    lngX = rtval;
                }
                else
                {
                    lngX = long.Parse(strX);
                }
            }
            catch
            {
                lngX = rtval;
            }

            return lngX;
        }
        #endregion 数値変換

        #region CSV日付型からの変換
        /// <summary>
        /// Only an 8-character string is reformatted, from YYYYMMDD to YYYY/MM/DD, and its digits
        /// are not checked; any other length, and null via the catch, gives an empty string.
        /// </summary>
        public string Cnvrt_DateType(string strX)
        {
            string strRet = "";

            try
            {
                if (strX.Length == 8)
                {
                    // 2020/11/06
                    strRet = strX.Substring(0, 4) + "/" + strX.Substring(4, 2) + "/" + strX.Substring(6, 2);
                }
            }
            catch
            {
                strRet = "";
            }

            return strRet;
        }
        #endregion

        #region FlexGridCell値丸め保存機能

        /// <summary>
        /// Parses with Cnvrt_Double (unparsable text becomes 0), caps the value at pd_Max with
        /// CutMaxVal, and returns it as current-culture text. Example: "15" with a max of 10
        /// returns "10".
        /// </summary>
        public string FlxgridCell_Maxval(string ps_Val, double pd_Max)
        {
            
            double dVal = 0;

            dVal = Cnvrt_Double( ps_Val );

            return CutMaxVal(dVal, pd_Max).ToString();
        }

        #endregion

        #region 表示変換機能
        /// <summary>
        /// Replaces each two-character sequence of a backslash and n with a real newline character.
        /// ln_Cnt starts at 1 only so the loop is entered. Each pass replaces the first remaining
        /// occurrence and shortens the string by one, so the loop ends once IndexOf returns -1.
        /// </summary>
        public string Cnvrt_Cr(string ps_dat)
        {
            int ln_Cnt = 1;
            string wk_dat = ps_dat;

            try
            {
                while (ln_Cnt >= 0)
                {
                    ln_Cnt = wk_dat.IndexOf("\\n");
                    if (ln_Cnt >= 0)
                    {
                        wk_dat = wk_dat.Substring(0, ln_Cnt) + "\n" + wk_dat.Substring(ln_Cnt + 2);
                    }
                }
            }
            catch
            {
                wk_dat = ps_dat;
            }

            return wk_dat;
        }
        #endregion 

        #region "アプリケーションステータスストリップ初期化"
        /// <summary>
        /// An empty strip is left as is; otherwise every item is removed, and DoEvents lets the
        /// strip repaint at once.
        /// </summary>
        public void initStsStrp(StatusStrip stsStrp)
        {
            if (stsStrp.Items.Count == 0)
            {
                return;
            }

            stsStrp.Items.Clear();
            Application.DoEvents();

        }

        #endregion

        #region "アプリケーションステータスストリップ表示(正常)"
        /// <summary>
        /// A blank or whitespace-only message leaves the strip untouched. Otherwise the strip is
        /// reduced to one bold label that springs to fill the width, shown in blue on light cyan.
        /// </summary>
        public void StsStrp_OK(StatusStrip stsStrp, string ps_msg)
        {
            if (ps_msg.Trim() == "")
            {
                return;
            }

            stsStrp.Items.Clear();

            ToolStripStatusLabel lbl = new ToolStripStatusLabel();
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            lbl.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lbl.Spring = true;
            stsStrp.Items.Add(lbl);
            // Items[0] is the label just added, because the strip was cleared above.
            stsStrp.Items[0].BackColor = Color.FromArgb(192, 255, 255);
            stsStrp.Items[0].ForeColor = Color.Blue;
            stsStrp.Items[0].Text = ps_msg;

            Application.DoEvents();

        }

        #endregion

        #region "アプリケーションステータスストリップ表示(異常)"
        /// <summary>
        /// Same layout as StsStrp_OK, but with red text on yellow for error messages.
        /// </summary>
        public void StsStrp_NG(StatusStrip stsStrp, string ps_msg)
        {
            if (ps_msg.Trim() == "")
            {
                return;
            }

            stsStrp.Items.Clear();

            ToolStripStatusLabel lbl = new ToolStripStatusLabel();
            lbl.TextAlign = ContentAlignment.MiddleLeft;
            lbl.Font = new Font("Arial", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)(0));
            lbl.Spring = true;
            stsStrp.Items.Add(lbl);
            stsStrp.Items[0].BackColor = Color.FromArgb(255, 255, 102);
            stsStrp.Items[0].ForeColor = Color.Red;
            stsStrp.Items[0].Text = ps_msg;

            Application.DoEvents();

        }

        #endregion

        #region "アプリケーションステータスストリップ表示(処理中)"
        /// <summary>
        /// Reuses the label at Items[0], so an earlier StsStrp_OK or StsStrp_NG call must already
        /// have created it. The text comes from the language lookup on the global instance's
        /// database object, not from this instance.
        /// </summary>
        public void StsStrp_Wait(StatusStrip stsStrp)
        {
            stsStrp.Items[0].BackColor = Color.FromArgb(192, 255, 255);
            stsStrp.Items[0].ForeColor = Color.Blue;
            stsStrp.Items[0].Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(99, 98, 1, 1);
            Application.DoEvents();

        }

        #endregion

        #region Function for Adding Columns to DataTable
        /// <summary>
        /// Adds pi_Cnt unnamed columns, which DataTable gives default names such as Column1; a zero
        /// or negative count adds nothing.
        /// </summary>
        public void addColumn_dtTbl(int pi_Cnt, ref DataTable po_dtTbl)
        {
            for (int i = 0; i < pi_Cnt; i++)
            {
                po_dtTbl.Columns.Add();
            }
        }
        #endregion add

        #region 文字列の切り出し
        /// <summary>
        /// Zero-based substring that never runs past the end, and pi_Length 0 means "to the end".
        /// Example with "ABCDE": (1, 2) gives "BC", (1, 10) gives "BCDE", and both (5, 2) and (6,
        /// 2) give "". pi_idx must not be negative.
        /// </summary>
        public string Mid(string ps_Moji, int pi_idx, int pi_Length)
        {
            string ls_Moji = ps_Moji;
            int li_Length = ps_Moji.Length;

            if (li_Length < pi_idx)
            {
                ls_Moji = "";
            }
            else if (pi_Length == 0)
            {
                ls_Moji = ps_Moji.Substring(pi_idx, (li_Length - pi_idx));
            }
            else if ( li_Length < (pi_idx + pi_Length))
            {
                ls_Moji = ps_Moji.Substring(pi_idx, (li_Length - pi_idx));
            }
            else
            {
                ls_Moji = ps_Moji.Substring(pi_idx, pi_Length);
            }

            return ls_Moji;

        }
        #endregion

        /// <summary>
        /// 直線補完演算を行うメソッド
        /// </summary>
        /// <param name="wd_X1">X座標の値（始点）</param>
        /// <param name="wd_X2">X座標の値（終点）</param>
        /// <param name="wd_Y1">Y座標の値（始点）</param>
        /// <param name="wd_Y2">Y座標の値（終点）</param>
        /// <param name="wd_X">補完するX座標の値</param>
        /// <returns>線形補完された値</returns>
        public double LineApproximation(double wd_X1, double wd_X2
                                    , double wd_Y1, double wd_Y2, double wd_X)
        {
            //線形補完
            double wd_Y = wd_Y1;
            // When X1 equals X2 the slope is undefined, so Y1 is returned instead of dividing by
            // zero.
            if (wd_X2 - wd_X1 != 0)
            {
                // Values outside X1..X2 are extrapolated along the same line. Example: X1=0,
                // X2=10, Y1=100, Y2=200 and X=2.5 give 100 + 100 × 2.5 / 10 = 125.
                wd_Y = wd_Y1 + (wd_Y2 - wd_Y1) * (wd_X - wd_X1) / (wd_X2 - wd_X1);  //X[X2-X1]->Y[Y2-Y1]
            }
            return wd_Y;
        }
    }
}

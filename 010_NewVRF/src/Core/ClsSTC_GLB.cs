using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace NewVRF.ClsSTC_GLB
{
    /// <summary>
    /// The design program's global state, read as ClsSTC_GLB.STC_GLB: the database access
    /// (mgo_Dba), the settings (mgo_Ini), the main form, and the text-to-number conversions and
    /// status-strip helpers the code calls on it.
    /// </summary>
    public static class STC_GLB
    {
        public static ClsIniAccess mgo_Ini = null;
        public static MDB_Access mgo_Dba = null;
        public static Form mgf_mForm = null;

        public static string[,] mgs_Lang = null;
        public static int mgi_LngKind = 0;

        /// <summary>
        /// Return value a caller passes to Cnvrt_int to tell "not a number" apart from any real
        /// value (>= 0).
        /// </summary>
        public enum enm_ErrDefine
        {
            Common_Error = -1,
        }

        /// <summary>
        /// Brand numbers as stored in the preference column "Brand".
        /// </summary>
        public enum enmBrand
        {
            Pelvitia = 0,
            Gteca,
        }

        /// <summary>
        /// Indexed by mgi_LngKind.
        /// </summary>
        public static string[] mgs_ChrSetCD = {
            "Shift_JIS",
            "utf-16",
            "utf-16"
        };

        /// <summary>
        /// Runs on the first use of STC_GLB, so the settings are taken from the preference row
        /// that Utils.ReadConfig has loaded before.
        /// </summary>
        static STC_GLB()
        {
            mgo_Ini = new ClsIniAccess();
            mgo_Dba = new MDB_Access();
            mgs_Lang = new string[8, 50];
        }

        #region 非数チェック
        public static bool Isnumeric(string strX)
        {
            double dblX;

            return Double.TryParse(strX, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out dblX);
        }
        #endregion

        #region 非数チェック:numericTextbox
        public static bool Is_NumericTextBoxValue(string strX)
        {
            double dblX;

            return Double.TryParse(strX, out dblX);
        }
        #endregion

        #region 日付チェック
        public static bool IsDate(string strX)
        {
            try
            {
                if (strX.Equals(""))
                {
                    return false;
                }
                else
                {
                    DateTime dtX;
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

        #region 文字数制限機能
        public static string CutLmitLngth(string ps_Moji, int pi_Length)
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

        #region 文字列--->数値型(double)変換
        public static double Cnvrt_Double(string ps_strX)
        {
            // The separator is normalised before parsing in the current culture.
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

        /// <summary>
        /// As Cnvrt_Double, with rtval returned for empty, null or unparsable text.
        /// </summary>
        public static double Cnvrt_Double(double rtval, string ps_strX)
        {
            string wk_strX = Utils.Convert_Decial_Separator(ps_strX);

            double dblX;
            if (string.IsNullOrEmpty(wk_strX) || !double.TryParse(wk_strX, out dblX))
            {
                dblX = rtval;
            }
            return dblX;
        }

        #region 文字列--->数値型(double)変換
        public static double Cnvrt_DoubleReal(string ps_strX)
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
        public static decimal Cnvrt_Decimal(string ps_strX)
        {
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
        /// rtval is returned for empty, null or unparsable text.
        /// </summary>
        public static int Cnvrt_int(int rtval, string strX)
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
        public static long Cnvrt_long(int rtval, string strX)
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

        #region 表示変換機能
        public static string Cnvrt_Cr(string ps_dat)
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
        public static void initStsStrp(StatusStrip stsStrp)
        {
            if (stsStrp.Items.Count == 0)
            {
                return;
            }

            stsStrp.Items.Clear();
            // Not while a mouse button is held: a click that moves the focus clears the strip in
            // the left box's check, and pumping the events there took the button's release before
            // its press, so the click (OK, Update, Simulation, Cancel) was lost.
            if (Control.MouseButtons == MouseButtons.None)
                Application.DoEvents();
        }
        #endregion

        #region "アプリケーションステータスストリップ表示(正常)"
        public static void StsStrp_OK(StatusStrip stsStrp, string ps_msg)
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
            stsStrp.Items[0].BackColor = Color.FromArgb(192, 255, 255);
            stsStrp.Items[0].ForeColor = Color.Blue;
            stsStrp.Items[0].Text = ps_msg;

            Application.DoEvents();
        }
        #endregion

        #region "アプリケーションステータスストリップ表示(異常)"
        public static void StsStrp_NG(StatusStrip stsStrp, string ps_msg)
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

        #region 直線補完
        /// <summary>
        /// 直線補完演算を行うメソッド: the Y on the line through (X1, Y1) and (X2, Y2) at X; Y1
        /// when X1 equals X2.
        /// </summary>
        public static double LineApproximation(double wd_X1, double wd_X2
                                    , double wd_Y1, double wd_Y2, double wd_X)
        {
            double wd_Y = wd_Y1;
            if (wd_X2 - wd_X1 != 0)
            {
                wd_Y = wd_Y1 + (wd_Y2 - wd_Y1) * (wd_X - wd_X1) / (wd_X2 - wd_X1);  //X[X2-X1]->Y[Y2-Y1]
            }
            return wd_Y;
        }
        #endregion
    }
}

using System;
using System.IO;
using System.Windows.Forms;
using NewVRF;
using ClsIniAccess = NewVRF.ClsSTC_GLB.ClsIniAccess;

namespace ClsSTC_GLB
{
    /// <summary>
    /// The output program's global state, read as ClsSTC_GLB.STC_GLB: its own database access
    /// (Inst_Output.MDB_Access), the suite's settings (NewVRF's ClsIniAccess, read from the same
    /// preference row) and the main form, with the text-to-number conversions the code calls on it.
    /// Same roles as Inst_Const's ClsSTC_GLB / ClsGlobal and NewVRF's ClsSTC_GLB.
    /// </summary>
    public static class STC_GLB
    {
        public static ClsIniAccess mgo_Ini;
        public static Inst_Output.MDB_Access mgo_Dba;
        public static Form mgf_mForm = null;

        /// <summary>
        /// Runs on the first use of STC_GLB, so the settings are read from the preference row that
        /// Utils.ReadConfig has loaded before.
        /// </summary>
        static STC_GLB()
        {
            mgo_Ini = new ClsIniAccess();
            mgo_Dba = new Inst_Output.MDB_Access();
        }

        #region 文字列--->数値型(double)変換
        public static double Cnvrt_Double(string ps_strX)
        {
            string wk_strX = Utils.ConvertLocalDecimalSeparator(ps_strX);
            double dblX;
            if (!double.TryParse(wk_strX, out dblX))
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
            if (!decimal.TryParse(wk_strX, out dblX))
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
            int intX;
            if (string.IsNullOrEmpty(strX) || !int.TryParse(strX, out intX))
            {
                intX = rtval;
            }
            return intX;
        }
        #endregion

        /// <summary>
        /// 線形補完: the Y on the line through (X1, Y1) and (X2, Y2) at X; Y1 when X1 equals X2.
        /// </summary>
        public static double LineApproximation(double wd_X1, double wd_X2
                                    , double wd_Y1, double wd_Y2, double wd_X)
        {
            double wd_Y = wd_Y1;
            if (wd_X2 - wd_X1 != 0)
            {
                wd_Y = wd_Y1 + (wd_Y2 - wd_Y1) * (wd_X - wd_X1) / (wd_X2 - wd_X1);
            }
            return wd_Y;
        }
    }
}

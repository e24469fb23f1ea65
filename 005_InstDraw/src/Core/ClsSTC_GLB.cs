using System;
using System.Globalization;

namespace Inst_Draw.Module.ClsSTC_GLB
{
    /// <summary>
    /// Shared globals of Inst_Draw: the database access object, the ini settings and the
    /// value conversions the modules call as STC_GLB.xxx.
    /// </summary>
    public class STC_GLB
    {
        /// <summary>Database access of the installation project (created at start).</summary>
        public static MDB_Access mgo_Dba = new MDB_Access();

        /// <summary>
        /// The database settings (mgs_Access, mgs_Password, ChangeMDB): the design program's
        /// object, shared so that both programs' access classes open the same file.
        /// </summary>
        public static NewVRF.ClsSTC_GLB.ClsIniAccess mgo_Ini
        {
            get { return NewVRF.ClsSTC_GLB.STC_GLB.mgo_Ini; }
        }

        /// <summary>Text to int; empty or unreadable text gives rtval.</summary>
        public static int Cnvrt_int(int rtval, string strX)
        {
            int intX;
            if (string.IsNullOrEmpty(strX)) return rtval;
            if (!int.TryParse(strX, out intX))
            {
                double dblX;
                if (!double.TryParse(Utils.ConvertLocalDecimalSeparator(strX), out dblX)) return rtval;
                intX = (int)dblX;
            }
            return intX;
        }

        /// <summary>Text to double after normalising the decimal separator; unreadable text gives 0.</summary>
        public static double Cnvrt_Double(string ps_strX)
        {
            double dblX;
            if (string.IsNullOrEmpty(ps_strX)) return 0;
            if (!double.TryParse(Utils.ConvertLocalDecimalSeparator(ps_strX), out dblX)) return 0;
            return dblX;
        }

        /// <summary>Linear interpolation through (X1,Y1)-(X2,Y2) at X; equal X gives Y1.</summary>
        public static double LineApproximation(double wd_X1, double wd_X2, double wd_Y1, double wd_Y2, double wd_X)
        {
            double wd_Y = wd_Y1;
            if (wd_X2 - wd_X1 != 0)
            {
                wd_Y = (wd_Y2 - wd_Y1) / (wd_X2 - wd_X1) * (wd_X - wd_X1) + wd_Y1;
            }
            return wd_Y;
        }

        /// <summary>True when the text is a number (in the current or the invariant notation).</summary>
        public static bool Is_NumericTextBoxValue(string ps_Value)
        {
            double dblX;
            return double.TryParse(Utils.ConvertLocalDecimalSeparator(ps_Value), out dblX);
        }
    }
}

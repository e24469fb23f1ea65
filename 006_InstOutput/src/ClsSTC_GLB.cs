using System.Windows.Forms;
using ClsIniAccess = NewVRF.ClsSTC_GLB.ClsIniAccess;

namespace ClsSTC_GLB
{
    /// <summary>
    /// The output program's global state, read as ClsSTC_GLB.STC_GLB: its database access
    /// (Inst_Output.MDB_Access, which extends the suite's MDB_Access), the suite's settings and the
    /// main form, with the text-to-number conversions the code calls on it. The settings and the
    /// database access are the same objects that NewVRF's ClsSTC_GLB.STC_GLB holds, so NewVRF's
    /// classes that the output program uses (CommonModule.ChangeConnectMDB, XMLFileAccess, ...) work
    /// on the same connection.
    /// </summary>
    public static class STC_GLB
    {
        public static ClsIniAccess mgo_Ini;
        public static Inst_Output.MDB_Access mgo_Dba;
        public static Form mgf_mForm = null;

        /// <summary>
        /// Runs on the first use of STC_GLB, after Utils.ReadConfig has loaded the preference row.
        /// </summary>
        static STC_GLB()
        {
            mgo_Ini = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Ini;
            mgo_Dba = new Inst_Output.MDB_Access();
            NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba = mgo_Dba;
        }

        public static double Cnvrt_Double(string ps_strX)
        {
            return NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_strX);
        }

        public static decimal Cnvrt_Decimal(string ps_strX)
        {
            return NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Decimal(ps_strX);
        }

        public static int Cnvrt_int(int rtval, string strX)
        {
            return NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(rtval, strX);
        }

        public static double LineApproximation(double wd_X1, double wd_X2, double wd_Y1, double wd_Y2, double wd_X)
        {
            return NewVRF.ClsSTC_GLB.STC_GLB.LineApproximation(wd_X1, wd_X2, wd_Y1, wd_Y2, wd_X);
        }
    }
}

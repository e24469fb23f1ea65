using System.IO;
using System.Windows.Forms;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Database settings: the path of the .mdb the program reads (mgs_Access) and its password.
    /// Utils.ReadConfig may set the path from the ini file ("Access=").
    /// </summary>
    public class ClsIni
    {
        public string mgs_Access = Path.Combine(Application.StartupPath, Utils._MDBName[0] + ".mdb");
        public string mgs_Password = "";

        /// <summary>Switches to the database of the destination (the multi database of that number).</summary>
        public void ChangeMDB(int pi_Destination)
        {
            string fileName = Common.MltMDBName(pi_Destination);
            string path = Path.Combine(Application.StartupPath, fileName);
            if (Path.GetFileName(mgs_Access) != fileName && File.Exists(path))
            {
                mgs_Access = path;
                ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            }
        }
    }
}

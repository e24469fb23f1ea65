/*
 * Loads the log settings and the database selection from the first row of Utils._dtPrefernce when
 * constructed, and builds the .mdb path in the application folder; when switching files, ChangeMDB
 * also closes and clears the global database object.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Inst_Const
{

    public class ClsIniAccess
    {

        public string mgs_LogPath = null;
        public string mgs_LogFname = null;
        public int mgi_LogKeepDay;
        public int mgi_LogLevel;
        public string mgs_Access = null;
        public string mgs_Password = "PASSWORD_PLACEHOLDER";
        public double mgd_CoeffTC = 0.0001d;

        #region "初期化"
        public ClsIniAccess()
        {

            Read_AppConfig();

        }
        #endregion

        #region 環境設定読み込み
        private void Read_AppConfig()
        {
            try
            {
               if (Utils._dtPrefernce.Rows.Count > 0)
                {
                    // ChangeMDB runs before the log fields are read. Any missing column or
                    // non-numeric value jumps to the catch, which leaves the later fields at their
                    // defaults.
                    int mdbIndex = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                    ChangeMDB(mdbIndex);
                    mgs_LogPath = Utils._dtPrefernce.Rows[0]["Log_Fldr"].ToString();
                    Utils.CreateFoler(mgs_LogPath);
                    mgs_LogFname = Utils._dtPrefernce.Rows[0]["Log_PrFix"].ToString();
                    mgi_LogKeepDay = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Log_KpDays"].ToString());
                    mgi_LogLevel = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Log_Level"].ToString());
                }
 
            }
            catch (Exception ex)
            {
                MessageBox.Show("Config Error : " + ex.Message);
            }
        }

        #endregion

        #region 使用データベースの変更

        public void ChangeMDB(int pi_MDBNo)
        {
            // pi_MDBNo indexes Utils._MDBName, and ".mdb" is appended to the chosen name.
            string filename = Utils._MDBName[pi_MDBNo] + ".mdb";
            mgs_Access = Path.Combine(Application.StartupPath, filename);

            // The global instance is null while it is still being constructed, so the first call
            // only sets the path.
            if (ClsSTC_GLB.STC_GLB != null)
            {
                ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_AllDataTable();
            }
        }

        #endregion

    }
}

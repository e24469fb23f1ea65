using System;
using System.IO;
using System.Windows.Forms;

namespace NewVRF.ClsSTC_GLB
{
    /// <summary>
    /// The settings read through STC_GLB.mgo_Ini: the database file (from the preference
    /// "Destination") and the log folder, prefix, keep days and level, taken from the preference
    /// row (Utils._dtPrefernce) that Utils.ReadConfig loads from the ini file.
    /// </summary>
    public class ClsIniAccess
    {
        public string mgs_LogPath = null;
        public string mgs_LogFname = null;
        public int mgi_LogKeepDay;
        public int mgi_LogLevel;
        public string mgs_Access = null;
        public string mgs_Password = "";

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
                if (Utils._dtPrefernce == null)
                {
                    Utils.ReadConfig();
                }
                if (Utils._dtPrefernce != null && Utils._dtPrefernce.Rows.Count > 0)
                {
                    int mdbIndex = Convert.ToInt32(Utils._dtPrefernce.Rows[0]["Destination"].ToString());
                    ChangeMDB(mdbIndex);
                    mgs_LogPath = Utils._dtPrefernce.Rows[0]["Log_Fldr"].ToString();
                    if (!Path.IsPathRooted(mgs_LogPath))
                    {
                        mgs_LogPath = Path.Combine(Application.StartupPath, mgs_LogPath);
                    }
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
            string filename = Utils._MDBName[pi_MDBNo] + ".mdb";
            mgs_Access = Path.Combine(Application.StartupPath, filename);

            // On a later switch the connection is closed and cached tables are dropped so nothing
            // stale from the previous file is kept. STC_GLB.mgo_Dba is still null while STC_GLB
            // itself is being set up.
            if (STC_GLB.mgo_Dba != null)
            {
                STC_GLB.mgo_Dba.MDB_Close();
            }
        }
        #endregion
    }
}

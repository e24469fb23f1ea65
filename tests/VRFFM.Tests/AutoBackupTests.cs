using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using VRF_FM;
using Utils = NewVRF.Utils;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// The backup timer's save (FM_Base_Form.AutoBackUp, run by the form that holds the timer, here
    /// one that was never shown): the screen shown first gives up its state, as on leaving it, so
    /// OU1 protected on the piping screen is saved protected.
    /// </summary>
    public class AutoBackupTests : FmSampleDatabase
    {
        [Fact]
        public void TheBackupSavesTheStateOfTheShownScreen()
        {
            // The copy under the name the backup connects to (ChangeConnectMDB compares names).
            string db = Path.Combine(Path.GetDirectoryName(STC_GLB.mgo_Ini.mgs_Access), "VRFFM.Tests_" + Guid.NewGuid().ToString("N"), "VRF_EU.mdb");
            Directory.CreateDirectory(Path.GetDirectoryName(db));
            File.Copy(STC_GLB.mgo_Ini.mgs_Access, db);
            STC_GLB.mgo_Ini.mgs_Access = db;
            // The backup also writes the project's installation files beside the program, where
            // the output program's tests read them: they go with the backup.
            string inst = Path.Combine(Application.StartupPath, Utils._InstFldr);
            bool instBefore = Directory.Exists(inst);
            LoadSampleUnits(true);
            FM_Base_Form._DispForm = FM_Base_Form.Piping_Instance;
            using (FM_Piping_Form form = (FM_Piping_Form)FM_Base_Form._DispForm)
            using (FM_Base_Form timerForm = new FM_Base_Form())
            {
                form.Show();
                Evviren_ListView outdoors = (Evviren_ListView)typeof(FM_Piping_Form).GetField("evviren_ListView1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                outdoors.Items[0].Checked = true;
                try
                {
                    typeof(FM_Base_Form).GetMethod("AutoBackUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(timerForm, null);
                }
                finally
                {
                    File.Delete(Path.Combine(Utils.getBackupFolderPath(), Utils._BackUpFile));
                    if (!instBefore && Directory.Exists(inst))
                    {
                        Directory.Delete(inst, true);
                    }
                    STC_GLB.mgo_Dba.MDB_Close();
                    Directory.Delete(Path.GetDirectoryName(db), true);
                }
                Assert.Equal("1", Utils._dstOutdoor.Tables[0].Rows[0]["PrtectFlag"].ToString());
            }
        }
    }
}

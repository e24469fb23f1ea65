// The README example of the J forms library: run beside VRF_J.dll, NewVRF.exe, the sample databases and
// Preference.xml (bin/); opens J_Piping_Form on the sample database and prints what it shows.
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

static class JFormsExample
{
    [STAThread]
    static void Main()
    {
        DataSet pref = new DataSet();
        pref.ReadXml("Preference.xml");
        NewVRF.Utils._dtPrefernce = pref.Tables[0];
        STC_GLB.mgo_Ini.mgs_Access = System.IO.Path.GetFullPath("VRF_EU.mdb");
        NewVRF.Utils._Series = "J";
        new NewVRF.Modure.XMLFileAccess().initStaticValue(false);
        STC_GLB.mgf_mForm = new Form();
        Form f = new VRF_J.Forms.J_Piping_Form();
        NewVRF.Forms.Base_Form._DispForm = f;
        f.Show();
        Application.DoEvents();
        Console.WriteLine(f.Name + " shown: " + f.Visible + ", outdoor units: " + NewVRF.Utils._dstOutdoor.Tables[0].Rows.Count);
        f.Close();
    }
}

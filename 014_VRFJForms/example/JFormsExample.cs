// The README example of the J forms library: run in bin/ (beside VRF_J.dll, NewVRF.exe, the sample
// databases and Preference.xml) with the J sample project file. It reads the project into the database
// as the launcher's Load does, then shows J_Piping_Form and J_Wiring_Form in turn, as a design program
// of series J would host them, and prints what each shows of the project's units.
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;

static class JFormsExample
{
    static T Find<T>(Form f, string name) where T : Control { return (T)f.Controls.Find(name, true)[0]; }

    // As the menu buttons of Base_Form show a screen: titled by the screen's display number.
    static Form Show(Form f, int dispNo)
    {
        NewVRF.Forms.Base_Form._DispForm = f;
        f.Text = STC_GLB.mgo_Dba.Get_Language(dispNo, 0, 1, 1);
        f.Show();
        Application.DoEvents();
        return f;
    }

    [STAThread]
    static void Main(string[] args)
    {
        // The launcher's Load (Opening_Form): the project file through the work folder into the database.
        Utils.ReadConfig();
        Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
        XMLFileAccess xml = new XMLFileAccess();
        xml.read_UserDefaultXML();
        new DataAccess_Class().Set_ProjectFolder(args[0]);
        xml.ReadXML_File(args[0]);
        // The design program's start (Menu_Form), on series J.
        Utils._Series = "J";
        Utils._Refrigerant = "R410A";
        xml.initStaticValue(true);
        STC_GLB.mgf_mForm = new Form();

        Form piping = Show(new VRF_J.Forms.J_Piping_Form(), 3);
        PictureBox drawing = Find<PictureBox>(piping, "pictureBox1");
        Console.WriteLine(piping.Text + ": " + Find<Evviren_ListView>(piping, "evviren_ListView1").selectedItemData.Text + ", actual pipe length "
            + Find<Label>(piping, "lbl_ActPLength").Text + ", indoor units " + string.Join(", ", drawing.Controls.OfType<IndoorPipeUnit>().Select(u => u.IndoorName)));
        // Pipe lengths as a user enters them: the length in the pipe length box, a click on each pipe of the
        // drawing (10 m to each indoor unit, 15 m on the main pipe), then the box's OK.
        Find<CheckBox>(piping, "checkBox3").Checked = true;
        Find<Button>(piping, "button1").PerformClick();
        Form box = Application.OpenForms.OfType<NewVRF.Forms.PipeLength_Form>().First();
        foreach (int[] pipe in new[] { new[] { 330, 40, 10 }, new[] { 330, 90, 10 }, new[] { 200, 40, 15 } })
        {
            Find<TextBox>(box, "nmTextBox1").Text = pipe[2].ToString();
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(drawing, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pipe[0], pipe[1], 0) });
        }
        Find<Button>(box, "button1").PerformClick();
        Console.WriteLine("pipe lengths: total " + Find<Label>(piping, "lbl_TtalPLength").Text + ", additional refrigerant " + Find<Label>(piping, "lbl_Refrigirant").Text);
        Find<CheckBox>(piping, "checkBox1").Checked = true;
        Application.DoEvents();
        Console.WriteLine("small view: " + drawing.Controls.OfType<IndoorPipeUnit>().Count() + " indoor units drawn in " + drawing.Image.Size);
        piping.Close();

        Form wiring = Show(new VRF_J.Forms.J_Wiring_Form(), 4);
        Console.WriteLine(wiring.Text + ": " + string.Join(", ", Find<PictureBox>(wiring, "pictureBox1").Controls.OfType<IndoorWiredUnit>().Select(u => u.IndoorName)));
        Find<RadioButton>(wiring, "radioButton1").Checked = true;
        Application.DoEvents();
        DataRow power = new CF_Wiring().get_Wiring_Outdoors(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString())[0];
        Console.WriteLine("power line: " + Utils._dtRowOutdoor["Outdr_UName"] + " " + power["MFA"] + "A/" + power["MCA"] + "A, cable " + power["Cable_Size"] + ", " + power["PS"]);
        wiring.Close();
    }
}

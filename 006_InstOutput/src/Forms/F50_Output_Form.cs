namespace Inst_Output.Forms
{
    using System.Windows.Forms;

    /// <summary>
    /// The output screen that Menu_Form opens once it has read the project (Menu_Form_Activated)
    /// and that Program closes after an unknown error. No file of the part holds it; it is written
    /// from those callers only: it is created, shown and closed.
    /// </summary>
    public partial class F50_Output_Form : Form
    {
        public F50_Output_Form()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            ClientSize = new System.Drawing.Size(640, 480);
            Name = "F50_Output_Form";
            Text = Properties.Resources.APP_NAME;
            ResumeLayout(false);
        }
    }
}

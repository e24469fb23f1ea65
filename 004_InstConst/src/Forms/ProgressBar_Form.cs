/*
 * Shows a fixed, centred window with a title label and a bar from 0 to 100 in steps of 2, which
 * repeated IncreasePGB calls advance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    /// <summary>
    /// Small window showing the progress of a long read or write: a title and a bar that moves
    /// one step per IncreasePGB call and starts over when it is full.
    /// </summary>
    public class ProgressBar_Form : Form
    {
        private Label lbl_Title;
        private ProgressBar pgb_Progress;

        public ProgressBar_Form()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return lbl_Title.Text; }
            set
            {
                lbl_Title.Text = value;
                this.Text = value;
            }
        }

        public void IncreasePGB()
        {
            // At Value 100 the next step would pass Maximum, so the bar resets to 0 and then steps
            // to 2.
            if (pgb_Progress.Value + pgb_Progress.Step > pgb_Progress.Maximum)
            {
                pgb_Progress.Value = pgb_Progress.Minimum;
            }
            pgb_Progress.PerformStep();
            // Repaints and pumps messages so the bar visibly moves during long work on the UI
            // thread.
            this.Refresh();
            Application.DoEvents();
        }

        private void InitializeComponent()
        {
            this.lbl_Title = new Label();
            this.pgb_Progress = new ProgressBar();
            this.SuspendLayout();
            // 
            // lbl_Title
            // 
            this.lbl_Title.Font = new Font("Arial", 9F);
            this.lbl_Title.Location = new Point(12, 9);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(360, 20);
            // 
            // pgb_Progress
            // 
            this.pgb_Progress.Location = new Point(12, 34);
            this.pgb_Progress.Maximum = 100;
            this.pgb_Progress.Name = "pgb_Progress";
            this.pgb_Progress.Size = new Size(360, 23);
            this.pgb_Progress.Step = 2;
            // 
            // ProgressBar_Form
            // 
            this.ClientSize = new Size(384, 69);
            this.ControlBox = false;
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.pgb_Progress);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "ProgressBar_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    /// <summary>
    /// The frame of the small dialogs: OK and Cancel at the foot. OK
    /// runs Apply; only when it returns true does the dialog close with DialogResult.OK.
    /// </summary>
    public class OKCancel_Form : Form
    {
        protected Button btn_OK = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60156), Size = new Size(86, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Name = "btn_OK" };
        protected Button btn_Cancel = new Button { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60111), Size = new Size(86, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right, DialogResult = DialogResult.Cancel, Name = "btn_Cancel" };

        public OKCancel_Form() : this(new Size(420, 300)) { }

        public OKCancel_Form(Size p_ClientSize)
        {
            ClientSize = p_ClientSize;
            btn_OK.Location = new Point(p_ClientSize.Width - 188, p_ClientSize.Height - 36);
            btn_Cancel.Location = new Point(p_ClientSize.Width - 94, p_ClientSize.Height - 36);
            Controls.Add(btn_OK);
            Controls.Add(btn_Cancel);
            AcceptButton = btn_OK;
            CancelButton = btn_Cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            btn_OK.Click += (s, e) =>
            {
                if (Apply())
                {
                    DialogResult = DialogResult.OK;
                }
            };
        }

        /// <summary>Takes the dialog's input; false keeps the dialog open.</summary>
        protected virtual bool Apply()
        {
            return true;
        }

        /// <summary>
        /// The number typed in the box: its text, which Mono takes into Value only when the box
        /// is left, bounded by the box's limits.
        /// </summary>
        protected static int NumValue(NumericUpDown p_Num)
        {
            decimal ld_Val;
            if (decimal.TryParse(p_Num.Text, out ld_Val))
            {
                p_Num.Value = Math.Max(p_Num.Minimum, Math.Min(p_Num.Maximum, ld_Val));
            }
            return (int)p_Num.Value;
        }

        /// <summary>A label at the given place.</summary>
        protected Label AddLabel(string ps_Text, int x, int y, int pi_Width = 0)
        {
            Label lbl = new Label { Text = ps_Text, Location = new Point(x, y + 3), AutoSize = pi_Width == 0 };
            if (pi_Width > 0)
            {
                lbl.Size = new Size(pi_Width, 18);
            }
            Controls.Add(lbl);
            return lbl;
        }
    }
}

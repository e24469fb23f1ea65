/*
 * Dialog that chooses one of two company blocks and a target file path, then writes that block's
 * user option master through XMLFileAccess.WriteXML_UserOption. Apply returns false without
 * writing when the path is blank; otherwise it returns the writer's result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// ユーザーオプションマスター出力
    /// Writes the user option master of one company block (1: the own systems, 11: the other
    /// company's, as UserOption_Form edits them) to a file that another installation reads in
    /// (XMLFileAccess.WriteXML_UserOption(company, file)).
    /// </summary>
    public class UserOptnMstrOut_Form : OKCancel_Form
    {
        /// <summary>
        /// Checked by default, so Apply always has a block even if the user changes nothing. Both
        /// radio buttons sit directly on the form, so checking one clears the other.
        /// </summary>
        private RadioButton rdo_Own = new RadioButton { Text = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7019), 1), Location = new Point(12, 12), AutoSize = true, Checked = true };
        private RadioButton rdo_Other = new RadioButton { Text = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7019), 2), Location = new Point(200, 12), AutoSize = true };
        private TextBox txt_File = new TextBox { Location = new Point(12, 44), Width = 360 };
        private Button btn_File = new Button { Text = "...", Location = new Point(380, 43), Size = new Size(28, 22) };

        public UserOptnMstrOut_Form() : base(new Size(420, 120))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7024);
            Controls.AddRange(new Control[] { rdo_Own, rdo_Other, txt_File, btn_File });
            btn_File.Click += (s, e) =>
            {
                using (SaveFileDialog dlg = new SaveFileDialog { Filter = "XML|*.xml", FileName = "UserOption.xml" })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an OK result replaces the path; cancelling keeps whatever was typed
                        // before.
                        txt_File.Text = dlg.FileName;
                    }
                }
            };
        }

        protected override bool Apply()
        {
            // A path of only spaces counts as empty.
            if (txt_File.Text.Trim() == "")
            {
                return false;
            }
            // rdo_Own maps to block 1 and anything else maps to 11; the trimmed path is passed.
            return new XMLFileAccess().WriteXML_UserOption(rdo_Own.Checked ? 1 : 11, txt_File.Text.Trim());
        }
    }
}

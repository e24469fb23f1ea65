using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 帳票ヘッダー作成
    /// The header of the printed documents (Header.rtf beside the programs): the brand's header
    /// or the blank one, kept per brand in the header image configuration (ImageKind 0 brand,
    /// 1 blank) as CommonModule reads it. OK stores the kind and makes Header.rtf from it; the
    /// current header is shown below.
    /// </summary>
    public class Make_Header_Form : OKCancel_Form
    {
        private RadioButton rdo_Brand = new RadioButton { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7014), Location = new Point(12, 12), AutoSize = true };
        private RadioButton rdo_Blank = new RadioButton { Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7015), Location = new Point(200, 12), AutoSize = true };
        private RichTextBox rtb_Header = new RichTextBox { Location = new Point(12, 44), Size = new Size(456, 200), ReadOnly = true };
        private CommonModule CM = new CommonModule();
        private int gi_Brand;

        public Make_Header_Form() : base(new Size(480, 300))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7016);
            Controls.AddRange(new Control[] { rdo_Brand, rdo_Blank, rtb_Header });
            gi_Brand = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
            Load += (s, e) =>
            {
                rdo_Blank.Checked = CM.get_BrandHeader_ImageKind(gi_Brand) == 1;
                rdo_Brand.Checked = !rdo_Blank.Checked;
                string ls_Header = Utils.PathCombine(new string[] { Application.StartupPath, Utils._Header_Rtf });
                if (File.Exists(ls_Header))
                {
                    rtb_Header.LoadFile(ls_Header);
                }
            };
        }

        protected override bool Apply()
        {
            CM.set_HeaderImageKind(gi_Brand, rdo_Blank.Checked ? 1 : 0);
            CM.CopyBrandLogo2HeaderLogo(gi_Brand);
            CM.Set_Empty_HeaderFile();
            return true;
        }
    }
}

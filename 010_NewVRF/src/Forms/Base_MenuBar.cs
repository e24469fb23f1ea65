using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using NewVRF.Resources;

namespace NewVRF.Forms
{
    /// <summary>
    /// The design window's menu bar (File, Preferences, Tools, Help, About) as VRF_FM's base window
    /// has it, held by NewVRF's Base_Form and VRF_ML's and VRF_SN's base windows. Its texts are the
    /// language rows (98, 61, ...) that the window's disp_Controls_Caption sets through Language.
    /// New, Load backup, Save, Save as and Power line do nothing and stay disabled; Open, enabled on
    /// the indoor screen only, reads the chosen project as VRF_FM's does and the window shows it
    /// (p_Opened); Exit closes the window as its close box does (the program asks to save). After
    /// Preferences' OK the window redisplays its screen (p_Preference, told whether the language
    /// changed).
    /// </summary>
    public static class Base_MenuBar
    {
        private static readonly string[] gs_UserOptions = { "userOptionBasicStripMenuItem", "userOptionToolStripMenuItem", "userOption2ToolStripMenuItem", "userOptionOutToolStripMenuItem" };

        public static MenuStrip Add(Form p_Form, Func<int> p_DispNo, Action<object, EventArgs, bool> p_Preference, Action p_Opened = null)
        {
            MenuStrip menuBar = new MenuStrip { Name = "menuBar", Font = new Font("Arial", 9.75F) };
            menuBar.Items.AddRange(new ToolStripItem[]
            {
                Item("Menu_File", null, null, Item("newToolStripMenuItem", ResourceGif.Newprj, null), Item("openToolStripMenuItem", ResourceGif.Open, delegate
                    {
                        // 99 format, 98 version (the MDB at _errorIndex), 100 the language row's
                        // message, any other positive value a failure; only 0 reads the project
                        // into the static values; a negative value (cancel) does nothing.
                        XMLFileAccess lo_XML = new XMLFileAccess();
                        int li_Ret = lo_XML.ReadXML_File();
                        if (li_Ret == 99)
                        {
                            Utils.ShowErrorMessage(ErrorMessageType.XMLFileFormatNGMSG);
                        }
                        else if (li_Ret == 98)
                        {
                            Utils.ShowErrorMessage(ErrorMessageType.XMLFileVersionNGMSG, Utils._MDBName[Utils._errorIndex]);
                        }
                        else if (li_Ret == 100)
                        {
                            Utils.ShowErrorMessage(STC_GLB.mgo_Dba.Get_Language(1343));
                        }
                        else if (li_Ret > 0)
                        {
                            Utils.ShowErrorMessage(ErrorMessageType.FailureReadingInXML);
                        }
                        else if (li_Ret == 0)
                        {
                            lo_XML.initStaticValue(true);
                            p_Opened();
                        }
                    }), Item("LoadBackupStripMenuItem", null, null),
                    Item("SaveStripMenuItem", ResourceGif.saveas, null), Item("saveAsToolStripMenuItem", ResourceGif.saveas, null), Item("exitToolStripMenuItem", ResourceGif.Exit, p_Form.Close)),
                Item("Menu_preference", null, null, Item("preferenceToolStripMenuItem", ResourceGif.Pref, delegate
                    {
                        using (Preference_Form lf_Pref = new Preference_Form { StartPosition = FormStartPosition.CenterParent })
                        {
                            // Screens other than the indoor and outdoor ones lock the units.
                            if (p_DispNo() != 1 && p_DispNo() != 2)
                            {
                                lf_Pref.GroupBoxDisaable = 9;
                            }
                            if (lf_Pref.ShowDialog() == DialogResult.OK)
                            {
                                p_Preference(lf_Pref, EventArgs.Empty, lf_Pref.LanguageChange);
                            }
                        }
                    }),
                    Item("defaultConfToolStripMenuItem", ResourceGif.Pref, () => Dialog(new Default_Form())), Item("PwrLineToolStripMenuItem", null, null), Item("userInfoToolStripMenuItem", ResourceGif.Pref, () => Dialog(new UserInfo_Form()))),
                Item("Menu_Tool", null, null, Item("HeaderToolStripMenuItem", ResourceGif.Report_header, () => Dialog(new Make_Header_Form())),
                    Item(gs_UserOptions[0], ResourceGif.useroption, () => Dialog(new UserOptionBasicInfo_Form())), Item(gs_UserOptions[1], ResourceGif.useroption, () => Dialog(new UserOption_Form(1))),
                    Item(gs_UserOptions[2], ResourceGif.useroption2, () => Dialog(new UserOption_Form(2))), Item(gs_UserOptions[3], ResourceGif.useroption, () => Dialog(new UserOptnMstrOut_Form())),
                    Hidden("DummytoolStripMenuItem1"), Hidden("DummytoolStripMenuItem2"), Hidden("ExporttoolStripMenuItem"), Hidden("ImporttoolStripMenuItem")),
                Item("Menu_Help", null, null, Item("HelpToolStripMenuItem", ResourceGif.helpICO, () => Open(Utils.PathCombine(Application.StartupPath, "Help", STC_GLB.mgo_Dba.Get_HelpFile(Utils._Series, p_DispNo())))),
                    Item("fAQToolStripMenuItem", ResourceGif.faq, () => Open(Utils.PathCombine(Application.StartupPath, enm_Function.Faq.ToString(), Utils._FAQ_file)))),
                Item("aboutToolStripMenuItem", ResourceGif.About, () => Dialog(new About_Form()))
            });
            // Mode 1 hides the power line, the user information and screen button 3, and keeps the
            // user option items only where Enable_displayItem(10) allows them.
            p_Form.Load += delegate
            {
                // Open only on the indoor screen, as VRF_FM's screen switch enables it.
                ((ToolStripMenuItem)menuBar.Items[0]).DropDownItems["openToolStripMenuItem"].Enabled = p_DispNo() == 1;
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
                {
                    ToolStripItemCollection lt_Pref = ((ToolStripMenuItem)menuBar.Items[1]).DropDownItems, lt_Tool = ((ToolStripMenuItem)menuBar.Items[2]).DropDownItems;
                    lt_Pref["PwrLineToolStripMenuItem"].Visible = false;
                    lt_Pref["userInfoToolStripMenuItem"].Visible = false;
                    foreach (Control lc_Btn in p_Form.Controls.Find("Mnubtn3", true))
                    {
                        lc_Btn.Visible = false;
                    }
                    foreach (string ls_Name in gs_UserOptions)
                    {
                        lt_Tool[ls_Name].Visible = new SimpleSetting_Class().Enable_displayItem(10);
                    }
                }
            };
            p_Form.Controls.Add(menuBar);
            p_Form.MainMenuStrip = menuBar;
            return menuBar;
        }

        /// <summary>
        /// Top item i reads (98, 61, 1, i+1), item j of its list (98, 61, i+2, j+1).
        /// </summary>
        public static void Language(MenuStrip p_Bar)
        {
            for (int i = 0; i < p_Bar.Items.Count; i++)
            {
                ToolStripMenuItem lt_Item = (ToolStripMenuItem)p_Bar.Items[i];
                lt_Item.Text = STC_GLB.mgo_Dba.Get_Language(98, 61, 1, i + 1);
                for (int j = 0; j < lt_Item.DropDownItems.Count; j++)
                {
                    lt_Item.DropDownItems[j].Text = STC_GLB.mgo_Dba.Get_Language(98, 61, i + 2, j + 1);
                }
            }
        }

        /// <summary>
        /// An item without an action and without a list does nothing and is disabled.
        /// </summary>
        private static ToolStripMenuItem Item(string ps_Name, Icon p_Icon, Action p_Click, params ToolStripItem[] p_Items)
        {
            ToolStripMenuItem lt_Item = new ToolStripMenuItem { Name = ps_Name, Image = p_Icon?.ToBitmap(), Enabled = p_Click != null || p_Items.Length > 0 };
            lt_Item.DropDownItems.AddRange(p_Items);
            if (p_Click != null)
            {
                lt_Item.Click += delegate { p_Click(); };
            }
            return lt_Item;
        }

        private static ToolStripMenuItem Hidden(string ps_Name)
        {
            ToolStripMenuItem lt_Item = Item(ps_Name, null, null);
            lt_Item.Visible = false;
            return lt_Item;
        }

        private static void Dialog(Form p_Dialog)
        {
            using (p_Dialog)
            {
                p_Dialog.StartPosition = FormStartPosition.CenterParent;
                p_Dialog.ShowDialog();
            }
        }

        /// <summary>
        /// The help or FAQ file opens only when it is there; else nothing happens.
        /// </summary>
        private static void Open(string ps_File)
        {
            if (File.Exists(ps_File))
            {
                System.Diagnostics.Process.Start(ps_File);
            }
        }
    }
}

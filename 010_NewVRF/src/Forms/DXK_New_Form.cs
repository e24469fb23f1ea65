/*
 * Runs the DX kit indoor-unit dialog in one of three modes passed to the constructor. New adds
 * units one after another, Model edits the current unit, and Up applies shared connection-unit
 * values to the units listed through ModIndrIndxes and ModOutdrIndxes. Load sets captions, number
 * formats, combo lists and stored values. After that, each input change re-runs Select_DXKit,
 * which looks up the model from the rated capacities, and Calc_HeatExchangeVolRange, which sets
 * the allowed heat exchanger volume in gd_VolRngeLmt. Saving through button3 checks the input,
 * then Button_SaveDXKit writes through the shared gCF_Indoor_New helper and Save_D_DXK_CnctUnt.
 * Owner must be set before Load, because layout and every status message go to the owner form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Modure;
using NewVRF.CustomTool;
using NewVRF.Resources;

namespace NewVRF.Forms
{
    public partial class DXK_New_Form : Form
    {
        /// <summary>
        /// Controller kind. 0 keeps BC_Controller as the indoor type. 1 makes Load switch to
        /// CR_Controller, picks a different default model name and format group, and sets
        /// Room_Setting_Form.tempChkBx to false.
        /// </summary>
        private int gi_Kind;
        /// <summary>
        /// Form mode, compared against enm_NewFormMode. The checks rely on New and Model coming
        /// before Up: "&lt; Up" means New or Model, and "&gt; Model" means Up.
        /// </summary>
        private int gi_Mode;
        /// <summary>
        /// Index of the indoor unit being added or edited, read back from gCF_Indoor_New at Load.
        /// In New mode it moves on by one after each successful save, so the next entry gets a
        /// fresh index.
        /// </summary>
        private int gi_IndrIdx;
        /// <summary>
        /// Running number appended to the DX_Name preference to build the default name shown for
        /// the next new unit.
        /// </summary>
        private int gi_NameIdx;
        /// <summary>
        /// Set by every input handler. In Model mode, a save with this still false only writes the
        /// name back and closes, skipping the model rewrite and the connection updates.
        /// </summary>
        private bool gb_RevalcFlg;
        /// <summary>
        /// Language-table group used for captions and digit formats. Load fixes it at 7, and some
        /// lookups add 1 depending on mode or kind.
        /// </summary>
        private int gi_GroupNo;
        /// <summary>
        /// Model code chosen by Select_DXKit from the rated capacities. It keeps its previous value
        /// when no master row matches, so a save can carry an older code.
        /// </summary>
        private int gi_INDR_Model;
        /// <summary>
        /// 0 for cooling and heating, 1 for cooling only, 2 for heating only. It decides which
        /// capacity side is zeroed in lookups, which groups are shown, and which ratio checks run
        /// on save.
        /// </summary>
        private int gi_HCMode;

        /// <summary>
        /// Shared helper that receives references to this form's controls in init_Controles and
        /// then reads and writes indoor data through them. Its display and save calls therefore
        /// depend on those references being set first.
        /// </summary>
        private CF_Indoor_New gCF_Indoor_New = new CF_Indoor_New();
        private UnitConversion UC = new UnitConversion();
        private CommonModule CM = new CommonModule();
        private DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// The shared indoor table itself, not a copy. Rows.Find on it with (index, series) needs a
        /// primary key made of those two columns.
        /// </summary>
        private DataTable gdt_Indoor = Utils._dstIndoor.Tables[0];
        /// <summary>
        /// Outdoor indexes touched by an Up-mode edit. Set through ModOutdrIndxes and shared with
        /// gCF_Indoor_New.
        /// </summary>
        private List<string> gs_OutdrIdxes = new List<string>();
        /// <summary>
        /// Indoor indexes of an Up-mode edit. gb_Changable follows this list position by position.
        /// </summary>
        private List<int> gi_IndrIdxes = new List<int>();
        /// <summary>
        /// One flag per entry of gi_IndrIdxes, telling whether that unit may take the entered heat
        /// exchanger volume. Rebuilt on every Up-mode save and passed to the writers, which skip
        /// false entries.
        /// </summary>
        private List<bool> gb_Changable = new List<bool>();

        int gi_dispNo = 1;
        int gi_INDR_Type = (int)enm_INDR_Type.BC_Controller;
        /// <summary>
        /// Allowed heat exchanger volume in standard units: [0] is the lower limit and [1] the
        /// upper. Filled by Calc_HeatExchangeVolRange and checked by Button_SaveDXKit in New and
        /// Model modes.
        /// </summary>
        double[] gd_VolRngeLmt = new double[2];

        /// <summary>
        /// While false, combDXkit_SelectedIndexChanged returns at once. DXKit_Master_Confirm clears
        /// it while rebuilding the combo, so refilling the list does not reload or reset the
        /// inputs.
        /// </summary>
        bool gb_DXCmbEnbl = true;

        /// <summary>
        /// Room settings collected from Room_Setting_Form in New mode. They are saved with the new
        /// unit and then emptied, ready for the next one.
        /// </summary>
        private DataTable gdt_RoomIndoor = new DataTable();

        /// <summary>
        /// Stores kind and mode before InitializeComponent and hands the mode to gCF_Indoor_New.
        /// The two capacity boxes and the label hidden next are never made visible again by this
        /// form.
        /// </summary>
        public DXK_New_Form(int pi_Kind, int pi_Mode)
        {
            gi_Kind = pi_Kind;
            gi_Mode = pi_Mode;
            InitializeComponent();
            gCF_Indoor_New.Mode = gi_Mode;
            nmTextBox15.Visible = false;
            nmTextBox13.Visible = false;
            label22.Visible = false;

            this.Load += new System.EventHandler(this.DXK_New_Form_Load);
            this.combDXkit.SelectedIndexChanged += new System.EventHandler(this.combDXkit_SelectedIndexChanged);
            // Five boxes share nmTextBox3_Validated. All of them re-run the model lookup and the
            // range; only boxes 3 and 8 also refresh the rated labels and the default volume.
            this.nmTextBox3.Validated += new EventHandler(this.nmTextBox3_Validated); 
            this.nmTextBox8.Validated += new EventHandler(this.nmTextBox3_Validated); 
            this.nmTextBox1.Validated += new EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox2.Validated += new EventHandler(this.nmTextBox3_Validated);
            this.nmTextBox10.Validated += new EventHandler(this.nmTextBox3_Validated); 
            // Keeps the model name shown in the lower panel in step with the edited name.
            this.textBox1.Validated += new EventHandler(this.textBox1_Validated);

            this.combRC.SelectedIndexChanged += new System.EventHandler(this.combRC_SelectedIndexChanged);
            this.radioButton1.Click += new EventHandler(this.radioButton_Click);
            this.radioButton2.Click += new EventHandler(this.radioButton_Click);

            // A radio button raises CheckedChanged both when it is set and when it is cleared, so
            // one switch of mode can run the handler more than once.
            this.radioButton3.CheckedChanged += new EventHandler(this.radioButtonHC_CheckedChanged);
            this.radioButton4.CheckedChanged += new EventHandler(this.radioButtonHC_CheckedChanged);
            this.radioButton5.CheckedChanged += new EventHandler(this.radioButtonHC_CheckedChanged);

            // All four buttons share button_Click, which dispatches on the button's Name, so
            // renaming a button breaks its action.
            button2.Click += new EventHandler(button_Click);
            button3.Click += new System.EventHandler(this.button_Click);
            this.button4.Click += new System.EventHandler(this.button_Click);
            button1.Click += new EventHandler(this.button_Click);
           
            // Hooks AfterInput on nmTextBox1 up to the count that Utils.GetControlsNos returns.
            // NumericTextBox throws if any number in that range has no control.
            for (int i = 1; i <= Utils.GetControlsNos(this, this.nmTextBox1); i++)
            {
                NumericTextBox(i).AfterInput += new EventHandler(this.NumericText_AfterInput);
            }

            // The room settings group, which holds button1, is hidden in Up mode and shown in the
            // other modes.
            if (gi_Mode == 2) // Up
            {
                groupBox6.Visible = false;
            }
            else
            {
                groupBox6.Visible = true;
            }
        }

        /// <summary>
        /// Reads the radio states instead of the sender, so every call sets gi_HCMode from the
        /// current selection. set_HC_Rdbtn checks one of these buttons during Load, so this handler
        /// runs then too and marks the form for recalculation.
        /// </summary>
        private void radioButtonHC_CheckedChanged(object sender, EventArgs e)
        {
            gb_RevalcFlg = true;
            gi_HCMode = 0;
            if (radioButton4.Checked)
            {
                gi_HCMode = 1;  // Cooling Only
            }
            else if (radioButton5.Checked)
            {
                gi_HCMode = 2;  // Heating Only
            }
            // Select_DXKit must run first, because it refills boxes 6 and 11, which
            // Calc_HeatExchangeVolRange requires to be numeric.
            Select_DXKit();
            Set_HeatExchanger_DafaultValume();
            Calc_HeatExchangeVolRange();
            Display_CoolingHeating();
            Set_Forcus();
        }

        /// <summary>
        /// Puts the cursor in the capacity box that still needs input. Heating only picks the
        /// heating box and cooling only the cooling box. With both sides on, it picks the heating
        /// box while its value converts to 0, otherwise the cooling box.
        /// </summary>
        private void Set_Forcus()
        {
            if (gi_HCMode == 2)
            {
                nmTextBox8.Focus();
            }
            else if (gi_HCMode == 1)
            {
                nmTextBox3.Focus();
            }
            else
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(nmTextBox8.Text) == 0)
                {
                    nmTextBox8.Focus();
                }
                else
                {
                    nmTextBox3.Focus();
                }
            }
        }

        /// <summary>
        /// DXKITモデル①テキスト操作時の２TEXTへのコピー
        /// </summary>
        private void textBox1_Validated(object sender, EventArgs e)
        {
            lbl_ModelName.Text = textBox1.Text;
        }

        /// <summary>
        /// button1 opens the room settings, button2 registers the entry as a master DX kit, button3
        /// validates and saves, and button4 closes.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            switch (((Button)sender).Name)
            {
                case "button1":
                    Room_Setting_Form lo_Form = new Room_Setting_Form();
                    lo_Form.Series = Utils._Series;
                    if (gi_Kind != 0)
                    {
                        lo_Form.tempChkBx = false;
                    }
                    // New mode opens the room dialog at index 0 and keeps its result in
                    // gdt_RoomIndoor until the unit is saved. Other modes pass the current index
                    // and do not keep the returned table here.
                    if (gi_Mode == (int)enm_NewFormMode.New)
                    {
                        lo_Form.IndoorIndex = 0;
                    }
                    else
                    {
                        lo_Form.IndoorIndex = gi_IndrIdx;
                    }

                    lo_Form.RoomIndoor = gdt_RoomIndoor;
                    lo_Form.StartPosition = FormStartPosition.CenterParent;
                    if (lo_Form.ShowDialog() == DialogResult.OK)
                    {
                        if (gi_Mode == (int)enm_NewFormMode.New)
                        {
                            gdt_RoomIndoor = lo_Form.RoomIndoor;
                        }
                        // Only kind 0 copies the room temperature back into the cooling conditions
                        // through gCF_Indoor_New.
                        if (gi_Kind == 0)
                        {
                            gCF_Indoor_New.Set_RoomTemp2Cooling(lo_Form.RoomTemp, 10);
                        }
                    }
                    break;

                case "button2":
                    // MASTERとして登録
                    DXKit_Master_Confirm();
                    break;

                case "button3":
                    // Input checks run only in New and Model modes. Passing an empty message to
                    // disp_Owner_errMsg also clears an earlier status text.
                    if (gi_Mode <= (int)enm_NewFormMode.Model)
                    {
                        string ls_errMsg = gCF_Indoor_New.checkInputData_DXKit(gi_INDR_Type, gi_HCMode);
                        disp_Owner_errMsg(ls_errMsg);
                        if (ls_errMsg != "")
                        {
                            break;
                        }
                    }
                    // Model mode also checks the cooling-only change against the connected outdoor
                    // unit before anything is saved.
                    if (gi_Mode == (int)enm_NewFormMode.Model)
                    {
                        string ls_errMsg = Check_CoolingOnlyMode();
                        disp_Owner_errMsg(ls_errMsg);
                        if (ls_errMsg != "")
                        {
                            break;
                        }
                    }

                    Button_SaveDXKit();
                    // Button_SaveDXKit can leave a code in Utils._errorIndex. -1780 shows the
                    // stored message text, 1127 looks up its text by the code itself, and any
                    // other code is not shown here.
                    if (Utils._errorIndex == -1780)
                    {
                        Utils.ShowErrorMessage(Utils._errorMessage);
                        break;
                    }
                    if (Utils._errorIndex == 1127)
                    {
                        Utils.ShowErrorMessage(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(Utils._errorIndex));
                        break;
                    }
                    break;

                case "button4":
                    // DialogResult is set to Cancel only when the owner is Piping_Form; other
                    // owners just see the form close.
                    if (Owner.Name == "Piping_Form")
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                    this.Close();
                    break;
            }
        }

        /// <summary>
        /// Returns "" when the unit has no outdoor index or get_HrFlag_dstOutdoor does not return
        /// 1. Otherwise the stored CHFlag and the requested mode pick the check. A change to
        /// cooling only uses ChecktoCooling, and a change away from cooling only uses
        /// ChecktoNotCooling. When both the stored and requested modes are cooling only, or neither
        /// is, Check_CoolingOnly_Percent runs.
        /// </summary>
        private string Check_CoolingOnlyMode()
        {
            string ls_errMsg = "";
            // Outdr_Index 0 means the unit is not on an outdoor unit, which skips every check
            // below.
            int li_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString());

            // 現在の<Header>のHeat Pump/Cooling Only対象機種の換算で108%を超えて指定していないか
            if (li_Outdr_Index > 0)
            {
                if (CM.get_HrFlag_dstOutdoor(li_Outdr_Index.ToString()) == 1)
                {
                    //  元が冷房Onlyか否か(CHFlag= 1)
                    int li_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CHFlag"].ToString());

                    if (gi_HCMode == 1)//冷房のみを指定
                    {
                        if (li_CHFlag != 1)//元冷房+暖房を、冷房Onlyに変更
                        {
                            ls_errMsg = ChecktoCooling(li_Outdr_Index.ToString());
                        }
                        else//両方
                            ls_errMsg = Check_CoolingOnly_Percent(li_Outdr_Index.ToString());
                    }
                    else
                    {
                        // 元が冷房Onlyの設定だったか
                        if (li_CHFlag == 1)
                        {
                            //元Onlyで、Onlyじゃない設定に変更
                            ls_errMsg = ChecktoNotCooling(li_Outdr_Index.ToString());
                        }
                        else  //元both
                        {
                            ls_errMsg = Check_CoolingOnly_Percent(li_Outdr_Index.ToString());
                        }
                    }
                }
            }

            return ls_errMsg;
        }

        /// <summary>
        /// 25/32/40の時、冷房のみに変更するかを確認
        /// </summary>
        private string ChecktoCooling(string ps_Outdr_Index)
        {
            // Works on a table copy of the outdoor unit's indoor rows. The tentative CHFlag, model
            // and capacity written below change only the copy used by the checks, not the shared
            // data.
            int li_RetCode = 0;
                                              
            DataTable ldt_Indrs = CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            // Rows.Find needs this key; on a table without a primary key it throws.
            ldt_Indrs.PrimaryKey = new DataColumn[] { 
                    ldt_Indrs.Columns["INDR_Index"], ldt_Indrs.Columns["Series"]};

            DataRow ldr_Indr = null;

            ldr_Indr = ldt_Indrs.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });

            // If the row is not found, the code stays 0 and the code-0 message text is returned.
            if (ldr_Indr != null)
            {
                // Cooling Only or Heat Pumpをしようしてるので
                ldr_Indr["CHFlag"] = gi_HCMode;
                ldr_Indr["INDR_Model"] = gi_INDR_Model;

                double ld_TcValue = 0;
                //文字数が多い時にstringで計算を行うと、狂った結果が出るため
                if (double.TryParse(nmTextBox3.Text, out ld_TcValue))
                {
                    ldr_Indr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
                }

                // 連結台数指定しているものはチェック入れる
                DataView ldv_RbConnect = CM.MakeDtView_RbConnect(ps_Outdr_Index);
                // The connection checks run only when the outdoor unit has RB connection rows.
                // Each later check runs only while the previous one returned 0, so the first
                // failing code is the one reported.
                if (ldv_RbConnect.Count > 0)
                {
                    DataTable ldt_RbConnect = ldv_RbConnect.ToTable();
                    ldt_RbConnect.PrimaryKey = new DataColumn[] { ldt_RbConnect.Columns["Outdr_Index"],
                    ldt_RbConnect.Columns["Series"], ldt_RbConnect.Columns["CnectOrder"]};

                    // ・自分が「連結台数」指定かの確認
                    int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Indr["CnectOrder"].ToString());
                    // The unit's connection order, read from its row, selects the RB connection
                    // that is checked.
                    li_RetCode = CM.Check_Cnnect_RbSingle_Only(ldt_RbConnect, ps_Outdr_Index,
                        Utils._Series, li_CnectOrder);

                    // ２・自分がHE指定かの確認
                    if (li_RetCode == 0)
                    {
                        // パスを含めた全体のデータ取得
                        DataTable ldt_Indoor = CM.MakeDtView_Connect(ps_Outdr_Index).ToTable();

                        li_RetCode = CM.CanBeChangeCoolingOnlyRb_Header(ldt_Indoor, ldt_RbConnect,
                            ps_Outdr_Index, Utils._Series, li_CnectOrder);
                    }
                }

                //チェック完了してたら、Onlyかどうか
                if (li_RetCode == 0)
                {
                    // The capacity percentage check runs last, on the copy that holds the
                    // requested cooling capacity and model.
                    li_RetCode = CM.Check_CoolingOnly_Percent(ldt_Indrs);
                }
            }
            // The code is turned into message text; callers treat an empty text as passing.
            return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_RetCode);
        }

        /// <summary>
        /// Applies the requested flag and model to a table copy of the outdoor unit's indoor rows
        /// and returns the message text for li_RetCode.
        /// </summary>
        private string ChecktoNotCooling(string ps_Outdr_Index)
        {
            int li_RetCode = 0;
            DataTable ldt_Indrs = CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            ldt_Indrs.PrimaryKey = new DataColumn[] { 
                    ldt_Indrs.Columns["INDR_Index"], ldt_Indrs.Columns["Series"]};

            DataRow ldr_Indr = null;

            ldr_Indr = ldt_Indrs.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });

            if (ldr_Indr != null)
            {
                // Cooling Only or Heat Pumpをしようしてるので
                ldr_Indr["CHFlag"] = gi_HCMode;
                ldr_Indr["INDR_Model"] = gi_INDR_Model;

                DataView ldv_RbConnect = CM.MakeDtView_RbConnect(ps_Outdr_Index);
                if (ldv_RbConnect.Count > 0)
                {
                    DataTable ldt_RbConnect = ldv_RbConnect.ToTable();
                    ldt_RbConnect.PrimaryKey = new DataColumn[] { 
                    ldt_RbConnect.Columns["Outdr_Index"], ldt_RbConnect.Columns["Series"], ldt_RbConnect.Columns["CnectOrder"]};
                    int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Indr["CnectOrder"].ToString());

                    DataTable ldt_Indoor = CM.MakeDtView_Connect(ps_Outdr_Index).ToTable();
                }
            }

            return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_RetCode);
        }

        /// <summary>
        /// [%計算]% 25/32/40ｃｌａｓｓの時、
        /// </summary>
        private string Check_CoolingOnly_Percent(string ps_Outdr_Index)
        {
            int li_RetCode = 0;
            // Same copy-and-check pattern as ChecktoCooling, without touching CHFlag or the RB
            // connection rules. Only the model and, when the box parses, the cooling capacity are
            // updated before CM.Check_CoolingOnly_Percent runs over all rows.
            DataTable ldt_Indrs = CM.MakeDtView_Indoor(ps_Outdr_Index).ToTable();

            ldt_Indrs.PrimaryKey = new DataColumn[] { 
                    ldt_Indrs.Columns["INDR_Index"], ldt_Indrs.Columns["Series"]};

            DataRow ldr_Indr = null;

            ldr_Indr = ldt_Indrs.Rows.Find(new object[] { gi_IndrIdx, Utils._Series });

            if (ldr_Indr != null)
            {
                ldr_Indr["INDR_Model"] = gi_INDR_Model;

                double ld_TcValue = 0;
                //文字数が多い時にstringで計算を行うと、狂った結果が出るため
                if (double.TryParse(nmTextBox3.Text, out ld_TcValue))
                {
                    ldr_Indr["Req_TC"] = UC.CnvertStdCapacity(nmTextBox3.Text);
                }
                
                li_RetCode = CM.Check_CoolingOnly_Percent(ldt_Indrs);
                
            }

            return ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(li_RetCode);
        }

        /// <summary>
        /// MAINとして登録
        /// </summary>
        private void Button_SaveDXKit()
        {
            string ls_errMsg = "";

            // New and Model modes check the single unit against gd_VolRngeLmt and the capacity
            // ratios. Up mode instead fills gb_Changable with one flag per listed unit.
            if (gi_Mode < (int)enm_NewFormMode.Up) // New,Model
            {
                // Box 12 holds the volume in display units, but the limits are in standard units,
                // so the entry is converted before comparing.
                double ld_StdVol = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.CnvertStdVolume(NumericTextBox(12).Text));

                // A zero volume fails even when the lower limit is 0. With limits {0, 80}, an
                // entry converting to 0 fails, 50 passes and 81 fails.
                if (gd_VolRngeLmt[1] < ld_StdVol || ld_StdVol < gd_VolRngeLmt[0] || ld_StdVol == 0)
                {
                    ls_errMsg = Utils.get_ErrorMessage(ErrorMessageType.HiLowLimitError, 
                        new string[] { 
                    UC.CnvertActVolume(gd_VolRngeLmt[0].ToString()), UC.CnvertActVolume(gd_VolRngeLmt[1].ToString())});
                    
                    // The limits are converted back to display units for the message, and the
                    // error provider marks box 12 before the save stops.
                    disp_Owner_errMsg(ls_errMsg);
                    NumericTextBox(12).set_errorProvider = ls_errMsg;
                    if (ls_errMsg != "")
                    {
                        return;
                    }
                }

                string ls_Type = "";
                double ld_CoolingCap = UC.CnvertStdCapacity(NumericTextBox(3).Text);
                double ld_MaxCap = UC.CnvertStdCapacity(NumericTextBox(6).Text);

                // Flags a capacity that is at least twice its hidden required capacity. For
                // example, box 6 at 5.0 and a cooling capacity of 10.0 meet 10 >= 10 and give
                // "TC". Each side is skipped when the mode turns it off. The heating check runs
                // second, so "HC" wins when both sides fail.
                if (gi_HCMode != 2 && (ld_CoolingCap >= (ld_MaxCap * 2)))
                {
                    ls_Type = "TC";
                }
                ld_CoolingCap = UC.CnvertStdCapacity(NumericTextBox(8).Text);
                ld_MaxCap = UC.CnvertStdCapacity(NumericTextBox(11).Text);
                if (gi_HCMode != 1 && (ld_CoolingCap >= (ld_MaxCap * 2)))
                {
                    ls_Type = "HC";
                }

                // Earlier error markers on the capacity boxes are cleared before the side that
                // failed is marked again.
                NumericTextBox(3).Clear_ErrProvider = 0;
                NumericTextBox(8).Clear_ErrProvider = 0;
                NumericTextBox(14).Clear_ErrProvider = 0;
                if (ls_Type != "")
                {
                    ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(975);
                    disp_Owner_errMsg(ls_errMsg);

                    if (ls_Type == "TC")
                    {
                        NumericTextBox(3).set_errorProvider = ls_errMsg;
                    }
                    else if (ls_Type == "HC")
                    {
                        NumericTextBox(8).set_errorProvider = ls_errMsg;
                    }
                    else if (ls_Type == "SC")
                    {
                        NumericTextBox(14).set_errorProvider = ls_errMsg;
                    }
                    return;
                }
            }
            else // Pipe
            {
                // Up mode: for each listed unit, one flag in gb_Changable records whether the
                // entered values still fit that unit.
                gb_Changable.Clear();
                foreach (int li_IndrIdx in gi_IndrIdxes)
                {
                    bool lb_Changable = true;
                    double[] ld_VolRange = new double[2];

                    // Every listed index must exist in gdt_Indoor for the current series, because
                    // the row is used without a null check.
                    DataRow ldr_RowIndoor = gdt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                    // Only units without an outdoor unit are checked here. Connected units start
                    // as changeable and are decided later by Check_ConnectedOutdoorDXKits_HtExcgr.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_RowIndoor["Outdr_Index"].ToString()) == 0)
                    {
                        // Each input falls back to the row's stored value when its box is blank or
                        // not numeric, so only the fields the user entered override the unit's
                        // data.
                        double ld_DBT = Calc_CoolingDBT_Temp(ldr_RowIndoor["Temp_C"].ToString(), ldr_RowIndoor["RHumidity"].ToString());
                        double ld_HOT = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_RowIndoor["Temp_H"].ToString());
                        if(ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(10).Text))
                        {
                            ld_HOT = UC.CnvertStdTemperature(NumericTextBox(10).Text);
                        }
                        
                        double ld_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_RowIndoor["Rer_TC"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(3).Text))
                        {
                            ld_TC = UC.CnvertStdCapacity(NumericTextBox(3).Text);
                        }
                        double ld_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_RowIndoor["Rer_HC"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(8).Text))
                        {
                            ld_HC = UC.CnvertStdCapacity(NumericTextBox(8).Text);
                        }

                        ld_VolRange[1] = CM.Calc_SingleKind_DXKHexgrRange_Max(gi_INDR_Type, ld_DBT, ld_HOT, ld_TC, ld_HC);
                        double ld_HStdVolume = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_RowIndoor["DXK_HtExchng"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(12).Text))
                        {
                            ld_HStdVolume = ClsSTC_GLB.STC_GLB.Cnvrt_Double(UC.CnvertStdVolume(NumericTextBox(12).Text));
                        }
                        // The lower bound is still 0 here, so only a negative volume or one above
                        // the computed maximum clears the flag.
                        if (ld_HStdVolume < ld_VolRange[0] || ld_HStdVolume > ld_VolRange[1])
                        {
                            lb_Changable = false;
                        }
                    }
                    else
                    {
                        lb_Changable = true;
                    }

                    gb_Changable.Add(lb_Changable);
                }
                // Connected units are rechecked against their outdoor unit's range, which
                // overwrites their flags.
                Check_ConnectedOutdoorDXKits_HtExcgr();
            }

            // Refreshes gi_INDR_Model from the current capacities, so every mode saves the
            // matching model code.
            Select_DXKit();
            
            // Picture number 1 or 2, from the outline picture radios, saved with the unit.
            int li_CUnt = 1;

            if (radioButton2.Checked == true)
            {
                li_CUnt = 2;
            }
            if (gi_Mode == (int)enm_NewFormMode.New)
            {
                // A model name is required for a new unit; the save stops with a compulsory-item
                // message when it is empty.
                if (textBox1.Text == "")  
                {
                    ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(916);
                    ls_errMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, new string[] { ls_errMsg });
                    disp_Owner_errMsg(ls_errMsg);
                    return;
                }

                // setDXKitData2DBGrid returns 0 on success. Only then is the connection data saved
                // and the counters moved on.
                if (gCF_Indoor_New.setDXKitData2DBGrid(gi_INDR_Type, gi_INDR_Model, li_CUnt, gi_HCMode) == 0)
                {
                    Save_D_DXK_CnctUnt(gi_IndrIdx.ToString());

                    // Keeps the index of the unit just created, so its room settings are saved
                    // under it after gi_IndrIdx has moved on to the next unit.
                    int li_NewIndrIdx = gi_IndrIdx;

                    // The form stays open in New mode. The index, the name counter and the default
                    // name advance for the next unit, and gdt_RoomIndoor is emptied after saving.
                    gi_IndrIdx++;
                    gCF_Indoor_New.IndrIdx = gi_IndrIdx;
                    gi_NameIdx++;
                    gCF_Indoor_New.NameIdx = gi_NameIdx;
                    txt_Name.Text = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString() + gi_NameIdx.ToString();

                    gCF_Indoor_New.Save_RoomIndoor_NewIndoor(Utils._Series, li_NewIndrIdx, gdt_RoomIndoor);
                    gdt_RoomIndoor.Rows.Clear();
                }
                else
                {
                    ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5);
                    ls_errMsg = Utils.get_ErrorMessage(ErrorMessageType.noSelectError, new string[] { ls_errMsg });
                    disp_Owner_errMsg(ls_errMsg);
                    return;
                }
            }
            else
            {
                if (gi_Mode == (int)enm_NewFormMode.Model)
                {
                    // Nothing changed that needs recalculation, so only the name is written back
                    // before the form closes.
                    if (!gb_RevalcFlg)
                    {
                        gCF_Indoor_New.Set_IndoorName2Datatable();
                        if (Owner.Name == "Piping_Form")
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        this.Close();
                    }
                    else
                    {
                        int li_sales_discontinuance = 0;
                        // A unit without an outdoor unit is checked for discontinuance by its own
                        // type and model; a connected unit is checked through its outdoor unit.
                        if (Utils._dtRowIndoor["Outdr_Index"].ToString() == "0")
                        {
                            li_sales_discontinuance = CM.Is_Sales_discontinuance(Utils._Series,
                                Utils._dtRowIndoor["INDR_Type"].ToString(), Utils._dtRowIndoor["INDR_Model"].ToString());
                        }
                        else
                        {
                            li_sales_discontinuance = CM.Is_Outdoor_Sales_discontinuance(Utils._Series,
                                Utils._dtRowIndoor["Outdr_Index"].ToString());
                        }

                        // -1 marks a discontinued item. The user can stop the save here, and
                        // nothing has been written yet.
                        if (li_sales_discontinuance == -1)
                        {
                            if (Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        Cursor.Current = Utils.WaitCursol();
                        // Write order: the indoor row, the connection-unit row, the connected
                        // outdoor data, the RB cooling-only info, and then the unit conversion of
                        // the indoor table.
                        gCF_Indoor_New.setDXKitData2DBGrid(gi_INDR_Type, gi_INDR_Model, li_CUnt, gi_HCMode);
                        Save_D_DXK_CnctUnt(gi_IndrIdx.ToString());

                        string ls_Outdr_Index = Utils._dtRowIndoor["Outdr_Index"].ToString();
                        gCF_Indoor_New.connectedIndoorModified(0, ls_Outdr_Index);

                        int li_Cooling = 0;

                        if (gi_HCMode == 1)
                        {
                            li_Cooling = 1;
                        }
                        // The RB info gets 1 only for cooling only; heating only and both sides
                        // send 0.
                        CM.Change_RBInfo_CoolingOnly(gi_IndrIdx, li_Cooling);

                        UC.indoorDatatableUnitChange();

                        Cursor.Current = Utils.WaitCursol(false);

                        if (Owner.Name == "Piping_Form")
                        {
                            this.DialogResult = DialogResult.OK;
                        }
                        this.Close();
                    }
                }
                else 
                {
                    // Up mode asks once if any listed outdoor unit is discontinued; the loop stops
                    // at the first one found.
                    int li_sales_discontinuance = 0;
                    foreach (string ls_Outdr_Index in gs_OutdrIdxes)
                    {
                        li_sales_discontinuance = CM.Is_Outdoor_Sales_discontinuance(Utils._Series, ls_Outdr_Index);
                        if (li_sales_discontinuance == -1)
                        {
                            break;
                        }
                    }

                    if (li_sales_discontinuance == -1)
                    {
                        if (Utils.ShowYesDialog(MessageType.IndrDisconDoConntinue) == DialogResult.No)
                        {
                            return ;
                        }
                    }

                    Cursor.Current = Utils.WaitCursol();

                    // Both calls take gb_Changable, so units that failed the volume check are
                    // skipped both in the indoor table and in the connection-unit rows.
                    gCF_Indoor_New.SetModDXKitData2gdtIndoor(gb_Changable);

                    // A false return only reports that some units were skipped. The rest are
                    // already saved, and the outdoor updates still run.
                    if (!Save_D_DXK_CnctUnt_SumMod(gb_Changable))
                    {
                        ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(944);
                        disp_Owner_errMsg(ls_errMsg);
                        Utils.ShowErrorMessage(ls_errMsg);
                    }

                    foreach (string ls_Outdr_Index in gs_OutdrIdxes)
                    {
                        gCF_Indoor_New.connectedIndoorModified(0, ls_Outdr_Index);
                    }
                    // The owner reloads its current row from the last unit in the list.
                    if (gi_IndrIdxes.Count > 0)
                    {
                        if (Owner.Name == "Indoor_Form")
                        {
                            ((Indoor_Form)this.Owner).set_dtRowIndoorAnd_dtIndrOption(gi_IndrIdxes[gi_IndrIdxes.Count - 1].ToString());
                        }
                        else if (Owner.Name == "Piping_Form")
                        {
                            ((Piping_Form)this.Owner).set_dtRowIndoorAnd_dtIndrOption(gi_IndrIdxes[gi_IndrIdxes.Count - 1].ToString());
                        }
                    }
                    Cursor.Current = Utils.WaitCursol(false);
                    this.Close();
                }
            }
        }
        /// <summary>
        /// [E]ｴﾗｰ内容の確認
        /// </summary>
        private void Check_ConnectedOutdoorDXKits_HtExcgr()
        {
            // Builds one table per listed outdoor unit with the form's entries applied to the
            // edited units. It then decides each edited unit's gb_Changable entry from its outdoor
            // unit's volume range.
            DataSet lds_CnnctOutdr = new DataSet();

            foreach (string ls_Outdr_Index in gs_OutdrIdxes)
            {
                // Make_Datatable_Indoors returns new rows, so the entries applied below change
                // only these copies.
                DataTable ldt_Indoors = Make_Datatable_Indoors(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Outdr_Index));

                foreach (int li_IndrIdx in gi_IndrIdxes)
                {
                    // Blank or non-numeric boxes keep the row's stored values, as in the
                    // single-unit check in Button_SaveDXKit.
                    DataRow[] ldr_Indoor = ldt_Indoors.Select(string.Format("INDR_Index = {0}", li_IndrIdx));
                    if (ldr_Indoor.Length > 0)
                    {
                        double ld_DBT = Calc_CoolingDBT_Temp(ldr_Indoor[0]["Temp_C"].ToString(), ldr_Indoor[0]["RHumidity"].ToString());
                        double ld_HOT = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Indoor[0]["Temp_H"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(10).Text))
                        {
                            ld_HOT = UC.CnvertStdTemperature(NumericTextBox(10).Text);
                        }

                        double ld_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Indoor[0]["Rer_TC"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(3).Text))
                        {
                            ld_TC = UC.CnvertStdCapacity(NumericTextBox(3).Text);
                        }
                        double ld_HC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Indoor[0]["Rer_HC"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(8).Text))
                        {
                            ld_HC = UC.CnvertStdCapacity(NumericTextBox(8).Text);
                        }

                        ldr_Indoor[0]["Temp_C"] = ld_DBT;
                        ldr_Indoor[0]["Temp_H"] = ld_HOT;
                        ldr_Indoor[0]["Rer_TC"] = ld_TC;
                        ldr_Indoor[0]["Rer_HC"] = ld_HC;
                    }
                }

                // A DataSet needs unique table names, so the outdoor index is appended. Tables are
                // added in the order of gs_OutdrIdxes, so Tables[i] matches gs_OutdrIdxes[i].
                ldt_Indoors.TableName += ls_Outdr_Index;
                lds_CnnctOutdr.Tables.Add(ldt_Indoors);
            }

            // Position in gi_IndrIdxes, used to write the matching entry of gb_Changable.
            int li_Index = 0;
            foreach (int li_IndrIdx in gi_IndrIdxes)
            {
                double ld_HeatExcng = 0;
                
                for (int i = 0; i < gs_OutdrIdxes.Count; i++)
                {
                    double[] ld_VolRange = new double[2];

                    DataTable ldt_Indoor = lds_CnnctOutdr.Tables[i];
                    // A large value, so there is no cap unless a small indoor unit sets one below.
                    double ld_ExchLmtHDef = 9999999;

                    // Clone kept the key of gdt_Indoor, so Find works on the copy; units not on
                    // this outdoor unit are skipped.
                    DataRow lr_IndoorDate = ldt_Indoor.Rows.Find(new object[] { li_IndrIdx, Utils._Series });
                    if (lr_IndoorDate != null)
                    {
                        int li_Outdr_Model = 0;
                        int li_VType_Flag = 0;
                        // When the outdoor row is missing, the model and V-type flag stay 0, which
                        // sends the range lookup to the held range.
                        DataRow ldr_OutdoorData = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 
                            gs_OutdrIdxes[i], Utils._Series });
                        if (ldr_OutdoorData != null)
                        {
                            li_Outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_OutdoorData["OutDR_Model"].ToString());
                            li_VType_Flag = DA.Get_V3TypeFlag(ldr_OutdoorData["Outdr_Type"].ToString());
                        }

                        bool lb_Changable = true;

                        // The volume tested here is the value stored in the row.
                        ld_HeatExcng = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lr_IndoorDate["DXK_HtExchng"].ToString());
                        double ld_RatedTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lr_IndoorDate["Req_TC"].ToString());

                        // Bit 1 of Include_SmallIndoor marks that a small indoor unit is present.
                        // The small-unit cap applies only then, and only when the V-type flag is
                        // neither 1 nor 2.
                        int li_useArea = CM.Include_SmallIndoor(ldt_Indoor);
                        // 最大熱交換容量の小さいのが含まれるか
                        if (((li_useArea & 1) == 1) && (li_VType_Flag != 1) && (li_VType_Flag != 2))
                        {
                            // A volume above the small-unit cap rules the unit out, and the range
                            // work below is skipped.
                            ld_ExchLmtHDef = CM.Calc_SmallUnit_MaxHeatExchgrCapa(ld_RatedTC.ToString());
                            if (ld_ExchLmtHDef < ld_HeatExcng)
                            {
                                lb_Changable = false;
                            }
                        }

                        if (lb_Changable == true)
                        {
                            // 最大最小熱交換容量計算
                            double[] ld_RatedICTC = new double[2];
                            int[] li_RatedMinMaxTC = new int[2];
                            double ld_SumRatedTC = 0;
                            int[] li_SingMixList = CM.Is_SingleMixture(ldt_Indoor, out ld_RatedICTC, out li_RatedMinMaxTC, out ld_SumRatedTC);

                            // The sum of rated capacities minus this unit's volume gives what the
                            // other units on the outdoor unit already take.
                            ld_SumRatedTC -= ld_HeatExcng;

                            int li_Mode = 0;
                            string ls_SingMix = "S";
                            if (li_SingMixList[0] > 0) //　単数機種
                            {
                                if (li_SingMixList[0] == 2) //混合
                                {
                                    ls_SingMix = "M";
                                }

                                if (li_SingMixList[1] == (int)MINMAXTYPE.HIGHCOOL)
                                {
                                    li_Mode = 30001; //高冷
                                }
                                else if (li_SingMixList[1] == (int)MINMAXTYPE.MIDERECOOL)
                                {
                                    li_Mode = 30002; //中冷
                                }
                                else if (li_SingMixList[1] == (int)MINMAXTYPE.MAX_)
                                {
                                    li_Mode = 30005; //MAX
                                }

                                // As in single edit, outdoor model 0 takes the range held for
                                // the outdoor unit.
                                double[] ld_VolRng = li_Outdr_Model == 0
                                    ? CM.Get_HeatExchgrCapa_Hold(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdxes[i]))
                                    : CM.Calc_Cnnect_DXKHexgrRange(li_Mode, ls_SingMix, li_Outdr_Model, li_RatedMinMaxTC, ld_RatedICTC);
                                // Either source returns {max, min}, and the swap gives {min, max}.
                                // When no kind is found, both limits stay 0.
                                ld_VolRange[0] = ld_VolRng[1]; // MIN
                                ld_VolRange[1] = ld_VolRng[0]; // MAX
                            }

                            // From here the range is worked the same way as in
                            // Calc_ConnectedDXK_HeatExcngrCapa, which gives a worked example.
                            if (ld_VolRange[1] > ld_ExchLmtHDef)
                            {
                                ld_VolRange[1] = ld_ExchLmtHDef;
                            }

                            if ((li_useArea & 1) == 1)
                            {
                                ld_VolRange[0] -= ld_SumRatedTC;
                                if (ld_VolRange[0] < 0)
                                {
                                    ld_VolRange[0] = 0;
                                }
                            }
                            else
                            {
                                ld_VolRange[0] -= ld_SumRatedTC;
                                if (ld_VolRange[0] < 0)
                                {
                                    ld_VolRange[0] = 0;
                                }

                                ld_VolRange[1] -= ld_SumRatedTC;
                                if (ld_VolRange[1] < 0)
                                {
                                    ld_VolRange[1] = 0;
                                }
                            }

                            // As in single edit, a 0 to 0 pair takes the small-unit cap or the
                            // master limit as its upper limit.
                            if (ld_VolRange[0] == 0 && ld_VolRange[0] == ld_VolRange[1])
                            {
                                if ((li_useArea & 1) == 1)
                                {
                                    ld_VolRange[1] = ld_ExchLmtHDef;
                                }
                                else
                                {
                                    ld_VolRange[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(ls_SingMix, li_RatedMinMaxTC[1]);
                                }
                            }

                            // A volume outside [min, max] marks the unit as not changeable.
                            if (ld_HeatExcng < ld_VolRange[0] || ld_VolRange[1] < ld_HeatExcng)
                            {
                                lb_Changable = false;
                            }
                        }

                        // Written only for units found on this outdoor unit; other entries keep
                        // the value set in Button_SaveDXKit.
                        gb_Changable[li_Index] = lb_Changable;
                    }
                }

                li_Index++;
            }
        }

        /// <summary>
        /// Writes one row of the connection-unit table for the given indoor index and hands the
        /// whole table to Ins_D_DXK_CnctUnt.
        /// </summary>
        private void Save_D_DXK_CnctUnt(string ps_INDR_Index)
        {
            bool lb_New = false;

            DataTable ldt_D_DXK_CnctUnt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, ps_INDR_Index);
            DataRow ldr_D_DXK_CnctUnt = ldt_D_DXK_CnctUnt.NewRow();
            // New mode always starts a fresh row and drops any rows read for the index. Other
            // modes update the first stored row, or add one with its keys when none exists.
            if (gi_Mode == (int)enm_NewFormMode.New)
            {
                ldt_D_DXK_CnctUnt.Clear();
                ldr_D_DXK_CnctUnt = ldt_D_DXK_CnctUnt.NewRow();
                lb_New = true;
            }
            else
            {
                if (ldt_D_DXK_CnctUnt.Rows.Count > 0)
                {
                    ldr_D_DXK_CnctUnt = ldt_D_DXK_CnctUnt.Rows[0];
                }
                else
                {
                    ldt_D_DXK_CnctUnt.Clear();
                    ldr_D_DXK_CnctUnt = ldt_D_DXK_CnctUnt.NewRow();
                    ldr_D_DXK_CnctUnt["INDR_Index"] = ps_INDR_Index;
                    ldr_D_DXK_CnctUnt["Series"] = Utils._Series;
                    lb_New = true;
                }
            }

            // Up mode writes only fields that have text, so boxes left blank because the units
            // differ keep each unit's own values. Other modes write every field, blank ones
            // included, after conversion to standard units.
            if (gi_Mode > (int)enm_NewFormMode.Model)
            {
                if (NumericTextBox(16).Text != "")
                {
                    ldr_D_DXK_CnctUnt["FanAirFlow_H"] = UC.CnvertStdFlow(NumericTextBox(16).Text);
                }
                if (NumericTextBox(17).Text != "")
                {
                    ldr_D_DXK_CnctUnt["FanAirFlow_L"] = UC.CnvertStdFlow(NumericTextBox(17).Text);
                }
                if (NumericTextBox(19).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Sp_High"] = UC.CnvertStdPressure(NumericTextBox(19).Text);
                }
                if (NumericTextBox(18).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Sp_Low"] = UC.CnvertStdPressure(NumericTextBox(18).Text);
                }
                if (NumericTextBox(21).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Sound_H"] = NumericTextBox(21).Text;
                }
                if (NumericTextBox(20).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Sound_L"] = NumericTextBox(20).Text;
                }
                if (NumericTextBox(22).Text != "")
                {
                    ldr_D_DXK_CnctUnt["MCA"] = NumericTextBox(22).Text;
                }
                if (NumericTextBox(23).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Power"] = NumericTextBox(23).Text;
                }
                if (NumericTextBox(26).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Dimention_L"] = UC.CnvertStdDimension(NumericTextBox(26).Text);
                }
                if (NumericTextBox(24).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Dimention_W"] = UC.CnvertStdDimension(NumericTextBox(24).Text);
                }
                if (NumericTextBox(25).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Dimention_H"] = UC.CnvertStdDimension(NumericTextBox(25).Text);
                }
                if (NumericTextBox(27).Text != "")
                {
                    ldr_D_DXK_CnctUnt["Weight"] = UC.CnvertStdWeight(NumericTextBox(27).Text);
                }
            }
            else
            {
                // Sound, MCA and power are stored as numbers here, but as the raw box text in the
                // Up branch.
                ldr_D_DXK_CnctUnt["INDR_Index"] = ps_INDR_Index;
                ldr_D_DXK_CnctUnt["Series"] = Utils._Series;
                ldr_D_DXK_CnctUnt["FanAirFlow_H"] = UC.CnvertStdFlow(NumericTextBox(16).Text);
                ldr_D_DXK_CnctUnt["FanAirFlow_L"] = UC.CnvertStdFlow(NumericTextBox(17).Text);
                ldr_D_DXK_CnctUnt["Sp_High"] = UC.CnvertStdPressure(NumericTextBox(19).Text);
                ldr_D_DXK_CnctUnt["Sp_Low"] = UC.CnvertStdPressure(NumericTextBox(18).Text);
                ldr_D_DXK_CnctUnt["Sound_H"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(21).Text);
                ldr_D_DXK_CnctUnt["Sound_L"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(20).Text);
                ldr_D_DXK_CnctUnt["MCA"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(22).Text);
                ldr_D_DXK_CnctUnt["Power"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(23).Text);
                ldr_D_DXK_CnctUnt["Dimention_L"] = UC.CnvertStdDimension(NumericTextBox(26).Text);
                ldr_D_DXK_CnctUnt["Dimention_W"] = UC.CnvertStdDimension(NumericTextBox(24).Text);
                ldr_D_DXK_CnctUnt["Dimention_H"] = UC.CnvertStdDimension(NumericTextBox(25).Text);
                ldr_D_DXK_CnctUnt["Weight"] = UC.CnvertStdWeight(NumericTextBox(27).Text);
            }

            // Only a newly made row is added; an edited row is already in the table.
            if (lb_New)
            {
                ldt_D_DXK_CnctUnt.Rows.Add(ldr_D_DXK_CnctUnt);
            }
            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_DXK_CnctUnt(Utils._Series, ldt_D_DXK_CnctUnt);
        }

        /// <summary>
        /// Saves the units in step with gi_IndrIdxes. Returns false when at least one unit was
        /// skipped, after saving the others.
        /// </summary>
        private bool Save_D_DXK_CnctUnt_SumMod(List<bool> pb_Changable)
        {
            bool lb_Ret = true;

            int li_Index = 0;
            foreach (int li_IndrIdx in gi_IndrIdxes)
            {
                if (pb_Changable[li_Index])
                {
                    Save_D_DXK_CnctUnt(li_IndrIdx.ToString());
                }
                else
                {
                    lb_Ret = false;
                }
                li_Index++;
            }

            return lb_Ret;
        }

        /// <summary>
        /// Shows whatever Utils._errorMessage holds after a box's input and marks the form for
        /// recalculation. When the message is empty it resets Utils._errorIndex, so button3 does
        /// not read an older code.
        /// </summary>
        private void NumericText_AfterInput(object sender, System.EventArgs e)
        {
            disp_Owner_errMsg(Utils._errorMessage);
            gb_RevalcFlg = true;
            if (Utils._errorMessage == "")
            {
                Utils._errorIndex = 0;
            }
        }

        /// <summary>
        /// The mode-independent steps run first, because Select_DXKit fills boxes 6 and 11, which
        /// the range calculation needs.
        /// </summary>
        private void nmTextBox3_Validated(object sender, System.EventArgs e)  // TC & HC
        {
            Select_DXKit();
            
            Calc_HeatExchangeVolRange();

            // Only the two capacity boxes update the rated labels and, in New mode, the default
            // volume.
            switch (((NmTextBox)sender).Name)
            {
                case "nmTextBox3":
                    Disp_Rated_TCHC((int)RATEDTHTYPE.COOLING);
                    Set_HeatExchanger_DafaultValume();
                    break;
                case "nmTextBox8":
                    Disp_Rated_TCHC((int)RATEDTHTYPE.HEATING);
                    Set_HeatExchanger_DafaultValume();
                    break;
            }
        }

        #region MASTER登録(入力用画面で確認制に)
        /// <summary>
        /// マスタDXキットとして登録
        /// </summary>
        private void DXKit_Master_Confirm()
        {
            // The rated labels are refreshed from the capacity boxes before the check, so the
            // values checked and shown are the ones entered.
            lbl_ModelName.Text = textBox1.Text;
            Disp_Rated_TCHC((int)RATEDTHTYPE.COOLING);
            Disp_Rated_TCHC((int) RATEDTHTYPE.HEATING);
            if (!Check_SaveData())
            {
                return;
            }
            DXK_MstrCnfrm_Form lo_Mst_frm = new DXK_MstrCnfrm_Form();
            lo_Mst_frm.ModelName = lbl_ModelName.Text;
            lo_Mst_frm.set_DXKind(gi_INDR_Type);
            // Copies label21 to label41, which must all exist; LabelObj throws on a missing
            // number.
            for (int i = 21; i <= 41; i++)
            {
                lo_Mst_frm.set_LabelText(i, LabelObj(i).Text);
            }
            // Box 15 is skipped because its slot, like slot 13, is filled from the rated labels
            // below.
            for (int i = 14; i <= 27; i++)
            {
                if (i != 15)
                {
                    lo_Mst_frm.set_NmriText(i, NumericTextBox(i).Text);
                }
            }
            lo_Mst_frm.set_NmriText(13, lbl_RatedTC.Text);
            lo_Mst_frm.set_NmriText(15, lbl_RatedHC.Text);
            // The side the mode turns off is sent blank.
            if (gi_HCMode == 1)
            {
                lo_Mst_frm.set_NmriText(15, "");
            }
            else if (gi_HCMode == 2)
            {
                lo_Mst_frm.set_NmriText(13, "");
            }
            for (int i = 8; i <= 12; i++)
            {
                lo_Mst_frm.set_UnitLabel(i, UnitLabel(i).Text);
            }
            lo_Mst_frm.set_UnitLabel(15, UnitLabel(15).Text);
            lo_Mst_frm.set_UnitLabel(17, UnitLabel(17).Text);
            for (int i = 20; i <= 22; i++)
            {
                lo_Mst_frm.set_UnitLabel(i, UnitLabel(i).Text);
            }

            // On OK the combo is rebuilt with the change handler muted, and the same index is
            // selected again without reloading the inputs.
            if (lo_Mst_frm.ShowDialog() == DialogResult.OK)
            {
                int li_Selected = combDXkit.SelectedIndex;
                gb_DXCmbEnbl = false;
                ClsSTC_GLB.STC_GLB.mgo_Dba.Make_DXKitCombBox(combDXkit, gi_INDR_Type);
                combDXkit.SelectedIndex = li_Selected;
                gb_DXCmbEnbl = true;
            }
        }

        /// <summary>
        /// Returns false and shows a message when the model name is blank or either rated label is
        /// not numeric; otherwise returns true.
        /// </summary>
        private bool Check_SaveData()
        {
            // A message template whose placeholder is filled by string.Format with the name of the
            // missing item.
            string ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language( 99, 99, 1, 10);
            bool lb_retVal = true;

            if (lbl_ModelName.Text.Trim() == "")
            {
                ls_errMsg = string.Format(ls_errMsg, ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(916));
                disp_Owner_errMsg(ls_errMsg);
                return false;
            }
            string ls_TC_HC = "";
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(lbl_RatedTC.Text))
            {
                ls_TC_HC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(917);
            }
            // When both rated values fail, the heating text is used, because it is assigned last.
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(lbl_RatedHC.Text))
            {
                ls_TC_HC = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(919);
            }
            if (ls_TC_HC != "")
            {
                ls_errMsg = string.Format(ls_errMsg, ls_TC_HC);
                disp_Owner_errMsg(ls_errMsg);
                return false;
            }

            return lb_retVal;
        }
        #endregion MASTER登録(入力用画面で確認制に)

        /// <summary>
        /// Copies the cooling box to lbl_RatedTC or the heating box to lbl_RatedHC; any other kind
        /// changes nothing.
        /// </summary>
        private void Disp_Rated_TCHC(int pi_Kind)
        {
            switch (pi_Kind)
            {
                case (int)RATEDTHTYPE.COOLING:
                    lbl_RatedTC.Text = NumericTextBox(3).Text;
                    break;
                case (int)RATEDTHTYPE.HEATING:
                    lbl_RatedHC.Text = NumericTextBox(8).Text;
                    break;
            }
        }

        /// <summary>
        /// Write-only. The same list object is given to gCF_Indoor_New, so both see later changes
        /// to it. Set it before Load for Up mode.
        /// </summary>
        public List<string> ModOutdrIndxes
        {
            set {
                gs_OutdrIdxes = value;
                gCF_Indoor_New.ModOutdrIndxes = value;
            }
        }

        /// <summary>
        /// The same list is shared with gCF_Indoor_New, and its order defines the positions in
        /// gb_Changable.
        /// </summary>
        public List<int> ModIndrIndxes
        {
            set
            {
                gi_IndrIdxes = value;
                gCF_Indoor_New.ModIndrIndxes = value;
            }
        }
        //*************************************************************************
        // 概　　要	ロードイベント
        // 引　　数	なし
        // 戻 り 値	なし
        //*************************************************************************

        private void DXK_New_Form_Load(object sender, System.EventArgs e)
        {
            // Order matters. Captions come first, because disp_Controls_Caption overwrites control
            // text that CntrolText then adjusts. init_Controles hands the control references to
            // gCF_Indoor_New before disp_NewDXKit runs. Formats are set before values are loaded.
            gi_dispNo = 1;
            gi_GroupNo = 7;
            gi_INDR_Type = (int)enm_INDR_Type.BC_Controller;
            // Kind 1 switches the indoor type used for lookups, pictures, combo lists and the
            // range calculation.
            if (gi_Kind == 1)
            {
                gi_INDR_Type = (int)enm_INDR_Type.CR_Controller;
            }

            disp_Controls_Caption();
            CntrolText();
            init_Controles();
            UnitLabel();
            NumericTextBoxFormat();
            Control_DisplayItem();
            // Clears boxes 13 to 27 and the rated labels before the stored data is loaded.
            Clear_MasterNmericTxt(null);

            // Returns the unit's cooling/heating mode. set_HC_Rdbtn then shows it, which runs
            // radioButtonHC_CheckedChanged.
            gi_HCMode = gCF_Indoor_New.disp_NewDXKit(0, gi_Mode, gi_INDR_Type);
            set_HC_Rdbtn();

            Disp_PrevDXKMaster();

            // Read after disp_NewDXKit, so they reflect what that call set.
            gi_IndrIdx = gCF_Indoor_New.IndrIdx;
            gi_NameIdx = gCF_Indoor_New.NameIdx;
            Disp_Rated_TCHC(1);
            Disp_Rated_TCHC(0);
            
            Select_DXKit();
            Calc_HeatExchangeVolRange();

            // The required-capacity boxes stay hidden; they only feed calculations.
            RequiredItem_Visible(false);

            Disable_Heating();
        }

        /// <summary>
        /// Fills boxes 16 to 27 from stored connection-unit data. Up mode shows only the values
        /// common to all listed units; other modes show the current unit's row.
        /// </summary>
        private void Disp_PrevDXKMaster()
        {
            if (gi_Mode == (int)enm_NewFormMode.Up)
            {
                // Array slots 0 to 11 hold, in order: fan airflow H and L, static pressure high
                // and low, sound H and L, MCA, power, dimension L, W and H, and weight.
                bool lb_First = false;
                string[] ls_DXKValue = new string[12];

                for (int i = 0; i < gi_IndrIdxes.Count; i++)
                {
                    DataTable ldt_DXKUnt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, gi_IndrIdxes[i].ToString());
                    if (ldt_DXKUnt.Rows.Count > 0)
                    {
                        // The first unit that has a row seeds the values, and each later unit
                        // blanks any field that differs. For example, weights of 50, 50 and 55
                        // leave the weight box blank, so Save_D_DXK_CnctUnt keeps each unit's own
                        // weight.
                        if (lb_First == false)
                        {
                            lb_First = true;
                            ls_DXKValue[0] = ldt_DXKUnt.Rows[0]["FanAirFlow_H"].ToString();
                            ls_DXKValue[1] = ldt_DXKUnt.Rows[0]["FanAirFlow_L"].ToString();
                            ls_DXKValue[2] = ldt_DXKUnt.Rows[0]["Sp_High"].ToString();
                            ls_DXKValue[3] = ldt_DXKUnt.Rows[0]["Sp_Low"].ToString();
                            ls_DXKValue[4] = ldt_DXKUnt.Rows[0]["Sound_H"].ToString();
                            ls_DXKValue[5] = ldt_DXKUnt.Rows[0]["Sound_L"].ToString();
                            ls_DXKValue[6] = ldt_DXKUnt.Rows[0]["MCA"].ToString();
                            ls_DXKValue[7] = ldt_DXKUnt.Rows[0]["Power"].ToString();
                            ls_DXKValue[8] = ldt_DXKUnt.Rows[0]["Dimention_L"].ToString();
                            ls_DXKValue[9] = ldt_DXKUnt.Rows[0]["Dimention_W"].ToString();
                            ls_DXKValue[10] = ldt_DXKUnt.Rows[0]["Dimention_H"].ToString();
                            ls_DXKValue[11] = ldt_DXKUnt.Rows[0]["Weight"].ToString();
                        }
                        else
                        {
                            if (ls_DXKValue[0] != ldt_DXKUnt.Rows[0]["FanAirFlow_H"].ToString())
                            {
                                ls_DXKValue[0] = "";
                            }
                            if (ls_DXKValue[1] != ldt_DXKUnt.Rows[0]["FanAirFlow_L"].ToString())
                            {
                                ls_DXKValue[1] = "";
                            }
                            if (ls_DXKValue[2] != ldt_DXKUnt.Rows[0]["Sp_High"].ToString())
                            {
                                ls_DXKValue[2] = "";
                            }
                            if (ls_DXKValue[3] != ldt_DXKUnt.Rows[0]["Sp_Low"].ToString())
                            {
                                ls_DXKValue[3] = "";
                            }
                            if (ls_DXKValue[4] != ldt_DXKUnt.Rows[0]["Sound_H"].ToString())
                            {
                                ls_DXKValue[4] = "";
                            }
                            if (ls_DXKValue[5] != ldt_DXKUnt.Rows[0]["Sound_L"].ToString())
                            {
                                ls_DXKValue[5] = "";
                            }
                            if (ls_DXKValue[6] != ldt_DXKUnt.Rows[0]["MCA"].ToString())
                            {
                                ls_DXKValue[6] = "";
                            }
                            if (ls_DXKValue[7] != ldt_DXKUnt.Rows[0]["Power"].ToString())
                            {
                                ls_DXKValue[7] = "";
                            }
                            if (ls_DXKValue[8] != ldt_DXKUnt.Rows[0]["Dimention_L"].ToString())
                            {
                                ls_DXKValue[8] = "";
                            }
                            if (ls_DXKValue[9] != ldt_DXKUnt.Rows[0]["Dimention_W"].ToString())
                            {
                                ls_DXKValue[9] = "";
                            }
                            if (ls_DXKValue[10] != ldt_DXKUnt.Rows[0]["Dimention_H"].ToString())
                            {
                                ls_DXKValue[10] = "";
                            }
                            if (ls_DXKValue[11] != ldt_DXKUnt.Rows[0]["Weight"].ToString())
                            {
                                ls_DXKValue[11] = "";
                            }
                        }
                    }
                }

                // DXK.Sサイズ
                if (ls_DXKValue[0] == "")
                {
                    NumericTextBox(16).Text = "";
                }
                else
                {
                    NumericTextBox(16).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_DXKValue[0]));
                }
                if (ls_DXKValue[1] == "")
                {
                    NumericTextBox(17).Text = "";
                }
                else
                {
                    NumericTextBox(17).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_DXKValue[1]));
                }
                if (ls_DXKValue[2] == "")
                {
                    NumericTextBox(19).Text = "";
                }
                else
                {
                    NumericTextBox(19).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_DXKValue[2]));
                }
                if (ls_DXKValue[3] == "")
                {
                    NumericTextBox(18).Text = "";
                }
                else
                {
                    NumericTextBox(18).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_DXKValue[3]));
                }
                if (ls_DXKValue[4] == "")
                {
                    NumericTextBox(21).Text = "";
                }
                else
                {
                    NumericTextBox(21).Text = UC.format_Sound(ls_DXKValue[4]);
                }
                if (ls_DXKValue[5] == "")
                {
                    NumericTextBox(20).Text = "";
                }
                else
                {
                    NumericTextBox(20).Text = UC.format_Sound(ls_DXKValue[5]);
                }
                if (ls_DXKValue[6] == "")
                {
                    NumericTextBox(22).Text = "";
                }
                else
                {
                    NumericTextBox(22).Text = UC.format_Amp(ls_DXKValue[6]);
                }
                if (ls_DXKValue[7] == "")
                {
                    NumericTextBox(23).Text = "";
                }
                else
                {
                    NumericTextBox(23).Text = UC.format_Power(ls_DXKValue[7]);
                }
                if (ls_DXKValue[10] == "")
                {
                    NumericTextBox(25).Text = "";
                }
                else
                {
                    NumericTextBox(25).Text = UC.CnvertActDimension(ls_DXKValue[10]);
                }
                if (ls_DXKValue[9] == "")
                {
                    NumericTextBox(24).Text = "";
                }
                else
                {
                    NumericTextBox(24).Text = UC.CnvertActDimension(ls_DXKValue[9]);
                }
                if (ls_DXKValue[8] == "")
                {
                    NumericTextBox(26).Text = "";
                }
                else
                {
                    NumericTextBox(26).Text = UC.CnvertActDimension(ls_DXKValue[8]);
                }
                if (ls_DXKValue[11] == "")
                {
                    NumericTextBox(27).Text = "";
                }
                else
                {
                    NumericTextBox(27).Text = UC.CnvertActWeight(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_DXKValue[11]));
                }
            }
            else
            {
                // A new unit can have no index yet, and then nothing is filled.
                if (Utils._dtRowIndoor["INDR_Index"] != DBNull.Value)
                {
                    // Picture number 2 selects the second outline radio; any other value selects
                    // the first.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["CUnt_PictNo"].ToString()) == 2)
                    {
                        radioButton2.Checked = true;
                    }
                    else
                    {
                        radioButton1.Checked = true;
                    }

                    // The sensible capacity box is filled from the unit row, converted to display
                    // units.
                    NumericTextBox(14).Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowIndoor["Rer_SC"].ToString()));

                    DataTable ldt_D_DXK_CnctUnt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_DXK_CnctUnt(Utils._Series, Utils._dtRowIndoor["INDR_Index"].ToString());
                    if (ldt_D_DXK_CnctUnt.Rows.Count > 0)
                    {
                        NumericTextBox(16).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_D_DXK_CnctUnt.Rows[0]["FanAirFlow_H"].ToString()));
                        NumericTextBox(17).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_D_DXK_CnctUnt.Rows[0]["FanAirFlow_L"].ToString()));
                        NumericTextBox(19).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_D_DXK_CnctUnt.Rows[0]["Sp_High"].ToString()));
                        NumericTextBox(18).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_D_DXK_CnctUnt.Rows[0]["Sp_Low"].ToString()));
                        NumericTextBox(21).Text = UC.format_Sound(ldt_D_DXK_CnctUnt.Rows[0]["Sound_H"].ToString());
                        NumericTextBox(20).Text = UC.format_Sound(ldt_D_DXK_CnctUnt.Rows[0]["Sound_L"].ToString());
                        NumericTextBox(22).Text = UC.format_Amp(ldt_D_DXK_CnctUnt.Rows[0]["MCA"].ToString());
                        NumericTextBox(23).Text = UC.format_Power(ldt_D_DXK_CnctUnt.Rows[0]["Power"].ToString());
                        NumericTextBox(25).Text = UC.CnvertActDimension(ldt_D_DXK_CnctUnt.Rows[0]["Dimention_H"].ToString());
                        NumericTextBox(24).Text = UC.CnvertActDimension(ldt_D_DXK_CnctUnt.Rows[0]["Dimention_W"].ToString());
                        NumericTextBox(26).Text = UC.CnvertActDimension(ldt_D_DXK_CnctUnt.Rows[0]["Dimention_L"].ToString());
                        NumericTextBox(27).Text = UC.CnvertActWeight(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_D_DXK_CnctUnt.Rows[0]["Weight"].ToString()));
                    }
                }
            }
        }

        // 外形図ラジオボタン押下時
        private void radioButton_Click(object sender, EventArgs e)
        {
            // Marks the form for recalculation, so a Model-mode save rewrites the unit.
            gb_RevalcFlg = true;
        }

        /// <summary>
        /// Marks the form for recalculation, so a Model-mode save rewrites the unit.
        /// </summary>
        private void combRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            gb_RevalcFlg = true;
        }

        /// <summary>
        /// Index 0 is manual entry: the inputs are reset to defaults and button2 is enabled for
        /// master registration. A higher index loads that master and disables button2. With no
        /// selection, only the focus moves.
        /// </summary>
        private void combDXkit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!gb_DXCmbEnbl)
            {
                return;
            }
            gb_RevalcFlg = true;
            if (combDXkit.SelectedIndex == 0)
            {
                Clear_MasterNmericTxt(null);
                Default_RatedVal();
                Select_DXKit();
                Display_CoolingHeating();
                Calc_HeatExchangeVolRange();

                button2.Enabled = true;
            }
            else if (combDXkit.SelectedIndex > 0)
            {
                // The master ID comes from the ValueMember column of the selected DataRowView.
                string ls_OwnerID = ((DataRowView)combDXkit.SelectedItem)["ValueMember"].ToString();
                DataTable ldt_MasterData = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DXK_CnctUnt(ls_OwnerID);
                if (ldt_MasterData.Rows.Count > 0)
                {
                    textBox1.Text = ldt_MasterData.Rows[0]["DXK_ModelName"].ToString();
                    lbl_ModelName.Text = ldt_MasterData.Rows[0]["DXK_ModelName"].ToString();
                    NumericTextBox(3).Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_MasterData.Rows[0]["C_Capa"].ToString()));
                    NumericTextBox(8).Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_MasterData.Rows[0]["H_Capa"].ToString()));
                    // Fills the remaining boxes and rated labels from the master row. The rated
                    // labels are then recopied from the capacity boxes set just above.
                    Clear_MasterNmericTxt(ldt_MasterData);
                    Disp_Rated_TCHC(1);
                    Disp_Rated_TCHC(0);
                }
                Select_DXKit();
                Display_CoolingHeating();
                Calc_HeatExchangeVolRange();

                button2.Enabled = false;
            }
            
            Set_Forcus();
        }
        
        /// <summary>
        /// DXKIT型番名を決定する
        /// </summary>
        private void Select_DXKit()
        {
            // Finds the DX kit model that matches the rated capacities and shows its names. The
            // labels are blank when either box is not numeric or no row matches.
            string ls_ModelName = "";
            string ls_INDR_Name = "";
            string ls_DX_Name = "";

            if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(3).Text) &&
                ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(8).Text))
            {
                double ld_Rated_TC = UC.CnvertStdCapacity(NumericTextBox(3).Text);
                double ld_Rated_HC = UC.CnvertStdCapacity(NumericTextBox(8).Text);
                // The side the mode turns off is looked up as 0.
                if (gi_HCMode == 1)     // Cooling Only
                {
                    ld_Rated_HC = 0;
                }
                else if (gi_HCMode == 2)// Heating Only
                {
                    ld_Rated_TC = 0;
                }
                DataTable ldt_DXK = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DXK_Indoor(Utils._Series, ld_Rated_TC, ld_Rated_HC);

                if (ldt_DXK.Rows.Count > 0)
                {
                    // Brand Other uses the _G name columns; every other brand uses the _F columns.
                    if(Utils._dtPrefernce.Rows[0]["Brand"].ToString() == ((int)EnmBrand.Other).ToString())
                    {
                        ls_INDR_Name = ldt_DXK.Rows[0]["INDR_Name_G"].ToString();
                        ls_ModelName = ldt_DXK.Rows[0]["CtrName_G"].ToString();
                    }
                    else
                    {
                        ls_INDR_Name = ldt_DXK.Rows[0]["INDR_Name_F"].ToString();
                        ls_ModelName = ldt_DXK.Rows[0]["CtrName_F"].ToString();
                    }

                    // The third model label shows the indoor name only for rows whose EEV_Nos is
                    // 2; otherwise it stays blank.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_DXK.Rows[0]["EEV_Nos"].ToString()) == 2)
                    {
                        ls_DX_Name = ls_INDR_Name;
                    }
                    gi_INDR_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_DXK.Rows[0]["INDR_Model"].ToString());
                }
            }
            // Runs even without a match, so the hidden required-capacity boxes always follow the
            // inputs.
            DxKit_RequiredCapa();
            lbl_Model.Text = ls_ModelName;
            lbl_DXModel.Text = ls_INDR_Name;
            lbl_DDXModel.Text = ls_DX_Name;
        }

        private void DxKit_Default_RequiredCapa(DataTable pdt_DXKit)
        {
            if (pdt_DXKit.Rows.Count > 0)
            {
                double ld_CoolingCap = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_DXKit.Rows[0]["C_Capa"].ToString());
                nmTextBox6.Text = UC.CnvertActCapacity(ld_CoolingCap);
                ld_CoolingCap = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_DXKit.Rows[0]["SC_Capa"].ToString());
                nmTextBox7.Text = UC.CnvertActCapacity(ld_CoolingCap);
                ld_CoolingCap = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdt_DXKit.Rows[0]["H_Capa"].ToString());
                nmTextBox11.Text = UC.CnvertActCapacity(ld_CoolingCap);
            }
            else
            {
                nmTextBox6.Text = "";
                nmTextBox7.Text = "";
                nmTextBox11.Text = "";
            }
        }

        /// <summary>
        /// Fills the hidden required boxes used by the range and ratio checks. Box 6 takes the
        /// cooling box, or the heating box for heating only. Box 7 takes box 14, or "0" when that
        /// is not numeric. Box 11 takes the heating box.
        /// </summary>
        private void DxKit_RequiredCapa()
        {
            nmTextBox6.Text = nmTextBox3.Text;
            nmTextBox7.Text = nmTextBox14.Text;
            nmTextBox11.Text = nmTextBox8.Text;
            if (gi_HCMode == 2)
            {
                nmTextBox6.Text = nmTextBox8.Text;
            }
            if (!ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(nmTextBox7.Text))
            {
                nmTextBox7.Text = "0";
            }
        }

        /// <summary>
        /// Requered Capacityの表示状態を切り替える。
        /// </summary>
        /// <param name="pb_Flg">True:表示 False:非表示</param>
        private void RequiredItem_Visible(bool pb_Flg)
        {
            //Require Capacity
            //Cooling
            unitLabel4.Visible = pb_Flg;
            // Hidden at Load, because these boxes only carry values copied by DxKit_RequiredCapa.
            nmTextBox6.Visible = pb_Flg;
            nmTextBox7.Visible = pb_Flg;

            //Heating
            unitLabel18.Visible = pb_Flg;
            nmTextBox11.Visible = pb_Flg;
        }

        /// <summary>
        /// Checks the radio that matches gi_HCMode; 0 or any other value selects both sides.
        /// </summary>
        private void set_HC_Rdbtn()
        {
            if (gi_HCMode == 1)
            {
                radioButton4.Checked = true;
            }
            else if (gi_HCMode == 2)
            {
                radioButton5.Checked = true;
            }
            else
            {
                radioButton3.Checked = true;
            }
        }
        private int Get_HCFlg()
        {
            int li_HCMode = 0;
            if (radioButton4.Checked)
            {
                li_HCMode = 1;  // Cooling Only
            }
            else if (radioButton5.Checked)
            {
                li_HCMode = 2;  // Heating Only
            }
            return li_HCMode;
        }
        /// <summary>
        /// モードに応じて冷房側、暖房側のグルーピングボックス、関連項目を表示しない。
        /// </summary>
        private void Display_CoolingHeating()
        {
            // Hides the group for the side the mode turns off, along with its rated label, and
            // resets that side's temperatures to defaults through gCF_Indoor_New. Mode 0 shows
            // everything and resets nothing.
            if (gi_HCMode == 1)
            {
                groupBox3.Visible = false;  
                groupBox2.Visible = true;
                // 暖房側の必要な項目を非表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_Height).Visible = false;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.Unitbl_Height).Visible = false;
                lbl_RatedHC.Visible = false;
                // 冷房側の必要な項目を強制表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_TC).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_TC).Visible = true;
                lbl_RatedTC.Visible = true;
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_SC).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_SC).Visible = true;
                NumericTextBox(14).Visible = true;
                

                gCF_Indoor_New.DxKit_RatedDefault_HeatingTemp(Utils._Series, gi_INDR_Type);
            }
            else if (gi_HCMode == 2)
            {
                groupBox2.Visible = false;
                groupBox3.Visible = true;
                // 暖房側の必要な項目を強制表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_Height).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.Unitbl_Height).Visible = true;
                lbl_RatedHC.Visible = true;
                // 冷房側の必要な項目を非表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_TC).Visible = false;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_TC).Visible = false;
                lbl_RatedTC.Visible = false;
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_SC).Visible = false;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_SC).Visible = false;
                NumericTextBox(14).Visible = false;

                gCF_Indoor_New.DxKit_RatedDefault_CoolingTemp(Utils._Series, gi_INDR_Type);
            }
            else
            {
                groupBox3.Visible = true;
                groupBox2.Visible = true;
                // 暖房側の必要な項目を強制表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_Height).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.Unitbl_Height).Visible = true;
                lbl_RatedHC.Visible = true;
                // 冷房側の必要な項目を強制表示
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_TC).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_TC).Visible = true;
                lbl_RatedTC.Visible = true;
                LabelObj((int)enm_ControlsIndexOf_ReqR.LBL_SC).Visible = true;
                UnitLabel((int)enm_ControlsIndexOf_ReqR.UnitLbl_SC).Visible = true;
                NumericTextBox(14).Visible = true;
            }
        }

        /// <summary>
        /// Sets gd_VolRngeLmt and lbl_Range for a single unit, and posts a status message when the
        /// range is empty or inverted.
        /// </summary>
        private void Calc_HeatExchangeVolRange()
        {
            // 熱交容量方法変更ーー冷媒配管に含まれるINDOOR利用範囲の算出ーー
            lbl_Range.Text = "";

            // Up mode checks volumes per unit on save, so no single range is shown and the old
            // limits stay.
            if (gi_Mode == (int)enm_NewFormMode.Up)
            {
                return;
            }

            gd_VolRngeLmt[0] = 0;
            gd_VolRngeLmt[1] = 0;

            // All five inputs must be numeric; otherwise the limits stay {0, 0} and the
            // empty-range message follows.
            if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(1).Text) && ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(2).Text) &&
                    ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(6).Text) && ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(11).Text) &&
                    ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(10).Text))
            {
                // The unit's outdoor index decides between the single-kind maximum and the
                // connected calculation.
                int li_OutdrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString());
                double ld_DBT = Calc_CoolingDBT_Temp();
                double ld_HOT = UC.CnvertStdTemperature(NumericTextBox(10).Text);
                double ld_TC = UC.CnvertStdCapacity(NumericTextBox(6).Text);
                double ld_HC = UC.CnvertStdCapacity(NumericTextBox(11).Text);

                // An unconnected unit gets only an upper limit; the lower limit stays 0.
                if (li_OutdrIdx == 0)
                {
                    gd_VolRngeLmt[1] = CM.Calc_SingleKind_DXKHexgrRange_Max(gi_INDR_Type, ld_DBT, ld_HOT, ld_TC, ld_HC);
                }
                else
                {
                    gd_VolRngeLmt = Calc_ConnectedDXK_HeatExcngrCapa(li_OutdrIdx, Utils._dtRowIndoor["INDR_Index"].ToString(), 
                        ld_DBT, ld_HOT, ld_TC, ld_HC);
                }
            }

            // The lower limit is shown one above the stored value, added in standard units before
            // conversion. For example, {0, 80} is shown as 1 and 80 before conversion.
            lbl_Range.Text = UC.CnvertActVolume((gd_VolRngeLmt[0] + 1).ToString()) + " - " +
                UC.CnvertActVolume(gd_VolRngeLmt[1].ToString());

            // Inverted limits and a {0, 0} pair each get their own message; otherwise the status
            // is cleared.
            if (gd_VolRngeLmt[0] > gd_VolRngeLmt[1])
            {
                string ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(947);
                disp_Owner_errMsg(ls_errMsg);
            }
            else if (gd_VolRngeLmt[0] == 0 && gd_VolRngeLmt[1] == 0)
            {
                string ls_errMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(969);
                disp_Owner_errMsg(ls_errMsg);
            }
            else
            {
                disp_Owner_errMsg("");
            }
        }

        /// <summary>
        /// Works out this unit's volume range on a connected outdoor unit. The pair from
        /// Get_HeatExchgrCapa_Hold or Calc_Cnnect_DXKHexgrRange is {max, min} and is swapped. For
        /// example, {120, 40} becomes {40, 120}. With a small unit and a cap of 100 this becomes
        /// {40, 100}, and others taking 30 give {10, 100}. Without a small unit there is no cap,
        /// and subtraction gives {10, 90}.
        /// </summary>
        private double[] Calc_ConnectedDXK_HeatExcngrCapa(int pi_OutdrIdx, string ps_INDR_Index, double pd_Temp_C, double pd_Temp_H, double pd_Rated_C, double pd_Rated_H)
        {
            double ld_HeatExcng = 0;
            double[] ld_VolRange = new double[2];

            DataTable ldt_Indoor = Make_Datatable_Indoors(pi_OutdrIdx);

            // No matching row leaves the stored volume at 0, so nothing is taken off the sum.
            DataRow[] ldr_Indoor = ldt_Indoor.Select(string.Format("INDR_Index = {0}", ps_INDR_Index));
            if (ldr_Indoor.Length > 0)
            {
                // The form's temperatures replace this unit's stored ones in the copy before the
                // mixture is examined.
                ldr_Indoor[0]["Temp_C"] = pd_Temp_C;
                ldr_Indoor[0]["Temp_H"] = pd_Temp_H;
                // This unit's current volume is later removed from the sum, so only the other
                // units count.
                ld_HeatExcng = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldr_Indoor[0]["DXK_HtExchng"].ToString());
            }

            int li_Outdr_Model = 0;
            int li_VType_Flag = 0;

            // A missing outdoor row leaves the model at 0, which selects the held range.
            DataRow ldr_OutdoorData = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 
                        pi_OutdrIdx, Utils._Series });
            if (ldr_OutdoorData != null)
            {
                li_Outdr_Model = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_OutdoorData["OutDR_Model"].ToString());
                li_VType_Flag = DA.Get_V3TypeFlag(ldr_OutdoorData["Outdr_Type"].ToString());
            }

            // A large value, so the cap has no effect unless a small unit sets one.
            double ld_ExchLmtHDef = 9999999;
            int li_useArea = CM.Include_SmallIndoor(ldt_Indoor);
            // 最大熱交換容量の小さいのが含まれるか
            if (((li_useArea & 1) == 1) && (li_VType_Flag != 1) && (li_VType_Flag != 2))
            {
                // The cap depends on the rated cooling capacity passed in, not on the stored
                // volume.
                ld_ExchLmtHDef = CM.Calc_SmallUnit_MaxHeatExchgrCapa(pd_Rated_C.ToString());
            }
            
            // 最大最小熱交換容量計算
            double[] ld_RatedICTC = new double[2];
            int[] li_RatedMinMaxTC = new int[2];
            double ld_SumRatedTC = 0;
            int[] li_SingMixList = CM.Is_SingleMixture(ldt_Indoor, out ld_RatedICTC, out li_RatedMinMaxTC, out ld_SumRatedTC);

            ld_SumRatedTC -= ld_HeatExcng;

            int li_Mode = 0;
            string ls_SingMix = "S";
            // When Is_SingleMixture reports no kind, the range stays {0, 0} and the fallback below
            // applies.
            if (li_SingMixList[0] > 0) //　単数機種
            {
                if (li_SingMixList[0] == 2) //混合
                {
                    ls_SingMix = "M";
                }

                if (li_SingMixList[1] == (int)MINMAXTYPE.HIGHCOOL)
                {
                    li_Mode = 30001; //高冷
                }
                else if (li_SingMixList[1] == (int)MINMAXTYPE.MIDERECOOL)
                {
                    li_Mode = 30002; //中冷
                }
                else if (li_SingMixList[1] == (int)MINMAXTYPE.MAX_)
                {
                    li_Mode = 30005; //MAX
                }

                double[] ld_VolRng = new double[2];
                if (li_Outdr_Model == 0)//DXKITのみ
                {
                    ld_VolRng = CM.Get_HeatExchgrCapa_Hold(pi_OutdrIdx);
                }
                else
                {
                    ld_VolRng = CM.Calc_Cnnect_DXKHexgrRange(li_Mode, ls_SingMix, li_Outdr_Model, li_RatedMinMaxTC, ld_RatedICTC);
                }
                
                ld_VolRange[0] = ld_VolRng[1];
                ld_VolRange[1] = ld_VolRng[0];
            }


            if (ld_VolRange[1] > ld_ExchLmtHDef)
            {
                ld_VolRange[1] = ld_ExchLmtHDef;
            }

            // With a small unit, only the lower limit is reduced; otherwise both limits are. Each
            // is floored at 0.
            if ((li_useArea & 1) == 1)
            {
                ld_VolRange[0] -= ld_SumRatedTC;
                if (ld_VolRange[0] < 0)
                {
                    ld_VolRange[0] = 0;
                }
            }

            else
            {
                ld_VolRange[0] -= ld_SumRatedTC;
                if (ld_VolRange[0] < 0)
                {
                    ld_VolRange[0] = 0;
                }

                ld_VolRange[1] -= ld_SumRatedTC;
                if (ld_VolRange[1] < 0)
                {
                    ld_VolRange[1] = 0;
                }
            }

            // A {0, 0} result falls back to the small-unit cap, or to the master limit for
            // ls_SingMix and li_RatedMinMaxTC[1], and leaves the lower limit at 0.
            if (ld_VolRange[0] == 0 && ld_VolRange[0] == ld_VolRange[1])
            {
                if ((li_useArea & 1) == 1)
                {
                    ld_VolRange[1] = ld_ExchLmtHDef;
                }
                else
                {
                    ld_VolRange[1] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_Lmt(ls_SingMix, li_RatedMinMaxTC[1]);
                }
            }
            return ld_VolRange;
        }

        /// <summary>
        /// Returns a new table with the schema and key of gdt_Indoor, two extra restriction
        /// columns, and copies of the rows on the given outdoor unit, so callers can edit the rows
        /// without touching the shared table.
        /// </summary>
        private DataTable Make_Datatable_Indoors(int pi_OutdrIdx)
        {
            DataTable ldt_Indoors = gdt_Indoor.Clone();
            ldt_Indoors.Rows.Clear();
            // The restriction columns are added only if the indoor schema lacks them, so the call
            // works with either schema.
            if (!ldt_Indoors.Columns.Contains("Cnect_Restrct"))
            {
                ldt_Indoors.Columns.Add("Cnect_Restrct", typeof(int));
            }
            if (!ldt_Indoors.Columns.Contains("Mixed_Restrict"))
            {
                ldt_Indoors.Columns.Add("Mixed_Restrict", typeof(int));
            }
            DataRow[] ldr_Indoors = gdt_Indoor.Select(string.Format("Outdr_Index = {0}", pi_OutdrIdx));
            if (ldr_Indoors.Length > 0)
            {
                for (int i = 0; i < ldr_Indoors.Length; i++)
                {
                    DataRow ldr_Row = ldt_Indoors.NewRow();
                    ldr_Row.ItemArray = ldr_Indoors[i].ItemArray;
                    // The restriction values come from the indoor spec for each row's model. Rows
                    // whose model has no spec leave them unset.
                    DataTable lt_T_INDOOR = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Row["INDR_Model"].ToString()));
                    if (lt_T_INDOOR.Rows.Count > 0)
                    {
                        ldr_Row["Cnect_Restrct"] = lt_T_INDOOR.Rows[0]["Cnect_Restrct"];
                        ldr_Row["Mixed_Restrict"] = lt_T_INDOOR.Rows[0]["Mixed_Restrict"];
                    }
                    ldt_Indoors.Rows.Add(ldr_Row);
                }
            }
            return ldt_Indoors;
        }

        /// <summary>
        /// Converts the entered dry-bulb temperature and humidity together and returns only the
        /// dry-bulb value.
        /// </summary>
        private double Calc_CoolingDBT_Temp()
        {
            double ld_Cool_DryTemp = 0;
            double ld_Cool_RH = 0;
            UC.CnvertStdIndrCondition(NumericTextBox(1).Text, NumericTextBox(2).Text, out ld_Cool_DryTemp, out ld_Cool_RH);
            return ld_Cool_DryTemp;
        }

        /// <summary>
        /// If both boxes are empty, the stored value is used as it is. Otherwise the stored pair is
        /// first converted to display units, so a value entered in only one box can be combined
        /// with the other stored value; the pair is then converted back.
        /// </summary>
        private double Calc_CoolingDBT_Temp(string ps_DBT, string ps_RH)
        {
            double ld_Cool_DryTemp = 0;
            double ld_Cool_RH = 0;

            if (NumericTextBox(1).Text == "" && NumericTextBox(2).Text == "")
            {
                ld_Cool_DryTemp = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_DBT);
            }
            else
            {
                string ls_DBT = "";
                string ls_RH = "";

                UC.CnvertActIndrCondition(ps_DBT, ps_RH, out ls_DBT, out ls_RH);

                if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(1).Text))
                {
                    ls_DBT = NumericTextBox(1).Text;
                }
                if (ClsSTC_GLB.STC_GLB.Is_NumericTextBoxValue(NumericTextBox(2).Text))
                {
                    ls_RH = NumericTextBox(2).Text;
                }

                UC.CnvertStdIndrCondition(ls_DBT, ls_RH, out ld_Cool_DryTemp, out ld_Cool_RH);
            }
            return ld_Cool_DryTemp;
        }

        private void Clear_MasterNmericTxt(DataTable p_dttbl)
        {
            // null clears the model name, boxes 13 to 27 and the rated labels. A table fills them
            // from its first row, and an empty table changes nothing.
            if (p_dttbl == null)
            {
                lbl_ModelName.Text = "";
                for (int i = 13; i <= 27; i++)
                {
                    NumericTextBox(i).Text = "";
                }
                lbl_RatedTC.Text = "";
                lbl_RatedHC.Text = "";
            }
            else
            {
                if (p_dttbl.Rows.Count > 0)
                {
                    lbl_RatedTC.Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["C_Capa"].ToString()));
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_SC).Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["SC_Capa"].ToString()));
                    lbl_RatedHC.Text = UC.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["H_Capa"].ToString()));

                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_InnerFanAirflowH).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["FanAirFlow_H"].ToString()));
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_InnerFanAirflowL).Text = UC.CnvertActFlow(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["FanAirFlow_L"].ToString()));
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_ExPressure_Max).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["Sp_Low"].ToString()));
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_ExPressure_Min).Text = UC.CnvertActPressure(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["Sp_High"].ToString()));
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_SoundPressure_Max).Text = UC.format_Sound(p_dttbl.Rows[0]["Sound_L"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_SoundPressure_Min).Text = UC.format_Sound(p_dttbl.Rows[0]["Sound_H"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_MCA).Text = UC.format_Amp(p_dttbl.Rows[0]["MCA"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_InputPower).Text = UC.format_Power(p_dttbl.Rows[0]["Power"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_Width).Text = UC.CnvertActDimension(p_dttbl.Rows[0]["Dimention_W"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_Height).Text = UC.CnvertActDimension(p_dttbl.Rows[0]["Dimention_H"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_Depth).Text = UC.CnvertActDimension(p_dttbl.Rows[0]["Dimention_L"].ToString());
                    NumericTextBox((int)enm_ControlsNoOfRatedData.NmTxt_Weighr).Text = UC.CnvertActWeight(ClsSTC_GLB.STC_GLB.Cnvrt_Double(p_dttbl.Rows[0]["Weight"].ToString()));
                }
            }
        }

        /// <summary>
        /// Resets the manual-entry defaults: a name from the language table chosen by kind, and
        /// both capacity boxes at the minimum set by NumericTextBoxFormat.
        /// </summary>
        private void Default_RatedVal()
        {
            textBox1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(29);
            if (gi_Kind == 1)
            {
                textBox1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(870);
            }
            nmTextBox3.Text = nmTextBox3.MinValue.ToString();
            nmTextBox8.Text = nmTextBox8.MinValue.ToString();
            lbl_RatedTC.Text = nmTextBox3.Text; 
            lbl_RatedHC.Text = nmTextBox8.Text;
        }

        /// <summary>
        /// Owner must be set, because this method reads Owner.Name.
        /// </summary>
        private void init_Controles()
        {
            DataAccessIF_Class lo_DA = new DataAccessIF_Class();
            gb_DXCmbEnbl = true;
            if (gi_Mode == (int)enm_NewFormMode.New)
            {
                this.Icon = ResourceGif.indoor_add_Icon;
            }
            else
            {
                this.Icon = ResourceGif.indoor_update_Icon;
            }
            this.ShowIcon = true;

            // The buttons take the size of their images.
            button4.Image = ResourceGif.btn_cancel;
            button4.Size = ResourceGif.btn_cancel.Size;
            button3.Image = ResourceGif.btn_add;
            button3.Size= ResourceGif.btn_add.Size;
            // These references let gCF_Indoor_New read and fill the inputs. They must be set
            // before any of its display or save calls.
            gCF_Indoor_New.Txt_Name = this.txt_Name;
            gCF_Indoor_New.Txt_Address = this.txt_Address;
            gCF_Indoor_New.CombRC = this.combRC;
            gCF_Indoor_New.NmTextBox1 = this.nmTextBox1;
            gCF_Indoor_New.NmTextBox2 = this.nmTextBox2;
            gCF_Indoor_New.NmTextBox3 = this.nmTextBox3;
            gCF_Indoor_New.NmTextBox4 = this.nmTextBox4;
            gCF_Indoor_New.NmTextBox5 = this.nmTextBox5;
            gCF_Indoor_New.NmTextBox6 = this.nmTextBox6;
            gCF_Indoor_New.NmTextBox7 = this.nmTextBox7;
            gCF_Indoor_New.NmTextBox8 = this.nmTextBox8;
            gCF_Indoor_New.NmTextBox9 = this.nmTextBox9;
            gCF_Indoor_New.NmTextBox10 = this.nmTextBox10;
            gCF_Indoor_New.NmTextBox11 = this.nmTextBox11;
            gCF_Indoor_New.NmTextBox12 = this.nmTextBox12;
            gCF_Indoor_New.NmTextBox14 = this.nmTextBox14;
            gCF_Indoor_New.DxModelName = this.textBox1;
            gCF_Indoor_New.RadioButton1 = this.radioButton1;
            gCF_Indoor_New.RadioButton2 = this.radioButton2;
            
            ClsSTC_GLB.STC_GLB.mgo_Dba.Make_DXKitCombBox(combDXkit, gi_INDR_Type);
            // Series, indoor type and the RB type for indoor units select the entries of the
            // remote controller combo.
            string[] lstr_RBs = new string[] { Utils._Series, gi_INDR_Type.ToString(), ((int)RBtype.being_IU).ToString() };
            lo_DA.Make_RCCombBox_DidtZone(combRC, lstr_RBs, false);

            // Picture 1 and picture 2 match radioButton1 and radioButton2.
            pictureBox1.Image = DA.Get_DXKit_Picture(Utils._Series, 0, gi_INDR_Type, 1);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.Image = DA.Get_DXKit_Picture(Utils._Series, 0, gi_INDR_Type, 2);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;

            //for dual indoor
            if (this.Owner.Name == "Indoor_Form")
            {
                // The form is placed 15 pixels above the Indoor_Form, and never above the top of
                // the screen.
                this.Top = ((Indoor_Form)this.Owner).Top - 15;
                if (Top < 0)
                {
                    Top = 0;
                }
            }
        }

        /// <summary>
        /// Kind 0 hides several temperature items and gives label10 a kind-specific caption. It
        /// must run after disp_Controls_Caption, or that caption would be overwritten.
        /// </summary>
        private void CntrolText()
        {
            if (gi_Kind == 0)
            {
                label9.Visible = false;
                label17.Visible = false;
                label19.Visible = false;
                label5.Visible = false;
                unitLabel5.Visible = false;
                unitLabel6.Visible = false;
                nmTextBox4.Visible = false;
                nmTextBox5.Visible = false;
                label13.Visible = false;
                unitLabel14.Visible = false;
                nmTextBox9.Visible = false;
                label10.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, 70, gi_GroupNo, 10);
            }
        }

        /// <summary>
        /// Applies the digit count, decimals and limits to each numbered box by its quantity. Kind
        /// 1 reads the next group of format settings.
        /// </summary>
        private void NumericTextBoxFormat()
        {
            int li_Index = gi_GroupNo;
            if (gi_Kind == 1)
            {
                li_Index = gi_GroupNo + 1;
            }
            NewVRF.Modure.NmTxtDigit l_NmTxtDigit = new NewVRF.Modure.NmTxtDigit(gi_dispNo, li_Index);
            // Every number from 1 to 27 has a case, and each box takes its format from
            // l_NmTxtDigit after the switch.
            for (int i = 1; i <= Utils.GetControlsNos(this, nmTextBox1); i++)
            {
                switch (i)
                {
                    case 1:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, i);
                        break;
                    case 2:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, i);
                        break;
                    case 3:
                    case 6:
                    case 7:
                    case 8:
                    case 11:
                    case 13:
                    case 14:
                    case 15:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Capacity, 0, i);
                        break;
                    case 4:
                    case 5:
                    case 9:
                    case 10:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
                        break;
                    case 12:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.eum_Volume, 0, i);
                        break;
                    case 16:
                    case 17:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Airflow, -1, i);
                        break;
                    case 18:
                    case 19:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Press, -1, i);
                        break;
                    case 20:
                    case 21:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.eum_Sound, 0, i);
                        break;
                    case 22:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.eum_Amp, 0, i);
                        break;
                    case 23:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.eum_Power, 0, i);
                        break;
                    case 24:
                    case 25:
                    case 26:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Dimension, 0, i);
                        break;
                    case 27:
                        l_NmTxtDigit.Do_DigitFormat(enm_Preference.enm_Weight, 0, i);
                        break;
                }
                NumericTextBox(i).MaxLength = l_NmTxtDigit.MaxLength;
                NumericTextBox(i).DecimalPlace = l_NmTxtDigit.decimalDigit;
                NumericTextBox(i).MaxValue = l_NmTxtDigit.maxVal;
                NumericTextBox(i).MinValue = l_NmTxtDigit.minVal;
                // Negative values are allowed only when the minimum is below zero.
                if (l_NmTxtDigit.minVal < decimal.Zero)
                {
                    NumericTextBox(i).AllowMinus = true;
                }
                NumericTextBox(i).UsedLimit = true;
                // Boxes without decimals check for integers and the others for decimals, all at
                // validating time.
                if (l_NmTxtDigit.decimalDigit == 0)
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Integer;
                }
                else
                {
                    NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal;
                }
                NumericTextBox(i).CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            }
            // Boxes 2 and 4 are hidden after formatting. Box 2 still has to be numeric for the
            // range calculation.
            NumericTextBox(2).Visible = false;
            NumericTextBox(4).Visible = false;
        }

        /// <summary>
        /// Sets the quantity and message sub index for each unitLabel up to the count found, then
        /// refreshes each label. Calls with an index resolve to the UnitLabel(int) lookup below.
        /// </summary>
        private void UnitLabel()
        {
            enm_Preference li_Preference = enm_Preference.enm_IndoorCondition;
            int li_messageSubIndex = 0;
            for (int i = 1; i <= Utils.GetControlsNos(this, unitLabel1); i++)
            {
                switch (i)
                {
                    case 1:
                        li_Preference = enm_Preference.enm_IndoorCondition;
                        li_messageSubIndex = 1;
                        break;
                    case 2:
                    case 5:
                    case 6:
                    case 14:
                    case 16:
                        li_Preference = enm_Preference.enm_Temperature;
                        li_messageSubIndex = 0;
                        break;
                    case 3:
                        li_Preference = enm_Preference.enm_IndoorCondition;
                        li_messageSubIndex = 2;
                        break;
                    case 4:
                    case 8:
                    case 9:
                    case 10:
                    case 13:
                    case 18:
                    case 19:
                        li_Preference = enm_Preference.enm_Capacity;
                        li_messageSubIndex = 0;
                        break;
                    case 7:
                        li_Preference = enm_Preference.eum_Volume;
                        li_messageSubIndex = 0;
                        break;
                    case 11:
                        li_Preference = enm_Preference.enm_Airflow;
                        li_messageSubIndex = 0;
                        break;
                    case 12:
                        li_Preference = enm_Preference.enm_Weight;
                        li_messageSubIndex = 0;
                        break;
                    case 15:
                        li_Preference = enm_Preference.enm_Press;
                        li_messageSubIndex = 0;
                        break;
                    case 21:
                        li_Preference = enm_Preference.eum_Sound;
                        li_messageSubIndex = 0;
                        break;
                    case 17:
                        li_Preference = enm_Preference.eum_Amp;
                        li_messageSubIndex = 0;
                        break;
                    case 20:
                        li_Preference = enm_Preference.eum_Power;
                        li_messageSubIndex = 0;
                        break;
                    case 22:
                        li_Preference = enm_Preference.enm_Dimension;
                        li_messageSubIndex = 0;
                        break;
                }
                UnitLabel(i).Preference = li_Preference;
                UnitLabel(i).messageSubIndex =  li_messageSubIndex;
                UnitLabel(i).reflesh = 1;
            }
            // Hidden after setup.
            UnitLabel(3).Visible = false;
            UnitLabel(5).Visible = false;
            label19.Visible = false;
        }

        /// <summary>
        /// 各コントロールにキャプションを設定する(「Utils.Controls_Caption」）
        /// </summary>
        protected void disp_Controls_Caption()
        {
            // New
            int li_GroupNo = gi_GroupNo;
            // After New, labels take the next language group; other control types keep gi_GroupNo.
            if (gi_Mode > (int)enm_NewFormMode.New)
            {
                li_GroupNo = gi_GroupNo + 1;
            }

            foreach (Control ctl in Utils.GetAllControls(this))
            {
                // Every control type on the form must be a member of enm_Control, or Enum.Parse
                // throws. LinkLabel and types from MMM onward keep their designer text.
                // The language table counts the kind from 1 (Label is 1), as the other forms pass it.
                int li_Ctrl = (int)(enm_Control)System.Enum.Parse(typeof(enm_Control), ctl.GetType().Name);
                if (li_Ctrl < (int)enm_Control.MMM && li_Ctrl != (int)enm_Control.LinkLabel)
                {
                    // The index is the number in the control's name, so label23 looks up entry 23.
                    int li_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(ctl.Name));
                    if (li_Ctrl == (int)enm_Control.Label) 
                    {
                        ctl.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, li_Ctrl + 1, li_GroupNo, li_Index);
                    }
                    else
                    {
                        ctl.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, li_Ctrl + 1, gi_GroupNo, li_Index);
                    }
                }
            }

            // タイトル
            this.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(gi_dispNo, (int)enm_Control.Form, li_GroupNo, gi_Kind + 1);
        }

        #region コントロール操作補助
        /// <summary>
        /// Searches nested controls by name and returns the first match. A missing name throws, and
        /// a control of another type fails the cast.
        /// </summary>
        private Label LabelObj(int index)
        {
            return (Label)(this.Controls.Find(String.Format("label{0}", index), true)[0]);
        }

        /// <summary>
        /// Searches nested controls by name and returns the first match. A missing name throws, and
        /// a control of another type fails the cast.
        /// </summary>
        private UnitLabel UnitLabel(int index)
        {
            return (UnitLabel)(this.Controls.Find(String.Format("unitLabel{0}", index), true)[0]);
        }

        /// <summary>
        /// Searches nested controls by name and returns the first match. A missing name throws, and
        /// a control of another type fails the cast.
        /// </summary>
        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)(this.Controls.Find(String.Format("nmTextBox{0}", index), true)[0]);
        }
        #endregion コントロール操作補助

        /// <summary>
        /// Sends status messages to the owner's status line. Other owners get nothing, and an empty
        /// message clears the line.
        /// </summary>
        private void disp_Owner_errMsg(string ps_Msg)
        {
            if (Owner.Name == "Indoor_Form")
            {
                ((Indoor_Form)this.Owner).set_stsMessage = ps_Msg;
            }
            else if (Owner.Name == "Piping_Form")
            {
                ((Piping_Form)this.Owner).set_stsMessage = ps_Msg;
            }
        }

        //---------------------------------------------
        /// <summary>
        /// 各画面の表示コントロールを調整する
        /// </summary>
        private void Control_DisplayItem()
        {
            // Only the simple setting mode changes the layout; other modes keep the designer
            // layout.
            string ps_Mode = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()).ToString();
            if (ps_Mode == ((int)EnmMode.SimpleMode).ToString())//簡易設定
            {
                //--暖房側非表示
                NewVRF.Modure.SimpleSetting_Class lo_SimleSet = new NewVRF.Modure.SimpleSetting_Class();
                lo_SimleSet.GropBox_Cooling = this.groupBox2;
                lo_SimleSet.GropBox_Heating = this.groupBox3;
                lo_SimleSet.GropBox_Airflow = new GroupBox();
                lo_SimleSet.GropBox_Room = this.groupBox6;
                lo_SimleSet.DXKitType = gi_INDR_Type;

                // Hides items for the SC cooling mode and returns how much the layout shifts.
                // Change_FormHeight turns that into positions and a total height.
                int li_HgtChng = lo_SimleSet.Control_DisplayItem((int)enm_DX_CoolingMode.SC);

                li_HgtChng = Change_FormHeight(li_HgtChng);
                // Adds room for the buttons and a margin to the laid-out height.
                this.Height = li_HgtChng + button2.Height + 60;
                Cntrol_IndooTempItem();
                Cntrol_OutsideTempItem();
                Cntrol_OthersItem();
            }
        }

        /// <summary>
        /// Re-stacks the groups when pi_Height is not 0, and returns the height down to the end of
        /// the laid-out content.
        /// </summary>
        private int Change_FormHeight(int pi_Height)
        {
            int li_Height = panel1.Location.Y;

            if (pi_Height != 0)
            {
                // Point is a struct, so each Location assignment copies it, and reusing location
                // for the next control is fine.
                Point location;
                location = new Point();
                //--「運転条件」       
                int li_X = groupBox2.Location.X;
                int li_Y = groupBox2.Location.Y + pi_Height + 2;
                location.X = li_X;
                location.Y = li_Y;
                groupBox1.Location = location;

                //--「/HC+品番」           
                li_Y = li_Y + groupBox2.Height + 2;
                location.X = li_X + 2;
                location.Y = li_Y;
                label16.Location = location;

                //--DDUモデル選択           
                location.X = li_X + 75;
                location.Y = li_Y;
                combRC.Location = location;

                //--室内BOX情報           
                li_Y = li_Y + combRC.Height + 2;
                location.X = li_X;
                location.Y = li_Y;
                groupBox6.Location = location;

                //-----右側-------------
                li_X = groupBox3.Location.X;
                li_Y = groupBox3.Location.Y + pi_Height + 2;

                //--「運転条件」       
                location.X = li_X;
                location.Y = li_Y;
                groupBox4.Location = location;

                //--「外形」       
                li_Y = li_Y + groupBox4.Height + 2;
                location.X = li_X;
                location.Y = li_Y;
                groupBox5.Location = location;

                // panel1 grows or shrinks so it ends just below groupBox5.
                li_Y = li_Y + groupBox5.Height + 3;
                panel1.Height = li_Y; 
            }

            li_Height += panel1.Height + 2;

            NewVRF.Modure.SimpleSetting_Class lo_SimleSet = new NewVRF.Modure.SimpleSetting_Class();
            // Without the Others item, the second panel, its title and the warning label are
            // hidden; otherwise they are moved under panel1.
            if (!lo_SimleSet.Enable_displayItem((int)enm_SimpleControlItem.Others))  // 室内BOX以外簡易
            {
                label20.Visible = false;
                panel2.Visible = false;
                label14.Visible = false;
            }
            else
            {
                label20.Location = new Point(label20.Location.X, li_Height);
                li_Height += label20.Height + 2;

                panel2.Location = new Point(panel2.Location.X, li_Height);
                li_Height += panel2.Height + 2;

                // label4's height adds spacing below panel2.
                li_Height += label4.Height + 2;
            }

            return li_Height;
        }

        /// <summary>
        /// 室内温度
        /// </summary>
        private void Cntrol_IndooTempItem()
        {
            // Hides the indoor temperature items when simple setting disables them.
            NewVRF.Modure.SimpleSetting_Class lo_SimleSet = new NewVRF.Modure.SimpleSetting_Class();
            if (!lo_SimleSet.Enable_displayItem((int)enm_SimpleControlItem._IndoorTemp))
            {
                label9.Visible = false;
                label17.Visible = false;
                label19.Visible = false;
                unitLabel5.Visible = false;
                unitLabel6.Visible = false;
                nmTextBox4.Visible = false;
                nmTextBox5.Visible = false;
                label13.Visible = false;
                unitLabel14.Visible = false;
                nmTextBox9.Visible = false;
            }
        }

        /// <summary>
        /// 外気温度
        /// </summary>
        private void Cntrol_OutsideTempItem()
        {
            // Hides the outside condition items, but only for indoor type 30002 and only when the
            // Latent item is disabled.
            NewVRF.Modure.SimpleSetting_Class lo_SimleSet = new NewVRF.Modure.SimpleSetting_Class();
            if ((gi_INDR_Type == 30002) && (!lo_SimleSet.Enable_displayItem((int)enm_SimpleControlItem.Latent)))
            {
                label5.Visible = false;
                unitLabel1.Visible = false;
                unitLabel2.Visible = false;
                nmTextBox1.Visible = false;
                unitLabel3.Visible = false;
                nmTextBox2.Visible = false;
                label10.Visible = false;
                unitLabel16.Visible = false;
                nmTextBox10.Visible = false;
            }
        }

        /// <summary>
        /// その他
        /// </summary>
        private void Cntrol_OthersItem()
        {
            // Without the Others item, the master combo and its label are hidden, which leaves
            // manual entry.
            NewVRF.Modure.SimpleSetting_Class lo_SimleSet = new NewVRF.Modure.SimpleSetting_Class();
            if (!lo_SimleSet.Enable_displayItem((int)enm_SimpleControlItem.Others))
            {
                label7.Visible = false;
                combDXkit.Visible = false;
            }
        }

        /// <summary>
        /// In New mode only, fills box 12 with a default volume for the mode and capacities. A
        /// negative result leaves the box unchanged.
        /// </summary>
        private void Set_HeatExchanger_DafaultValume()
        {
            if (gi_Mode == (int)enm_NewFormMode.New)
            {
                string ls_Rtn = DA.Get_HtExchng_Defaultvolume(gi_HCMode, nmTextBox3.Text, nmTextBox8.Text);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(ls_Rtn) >= 0)
                {
                    nmTextBox12.Text = ls_Rtn;
                }
            }
        }

        /// <summary>
        /// 接続室外機の種別に応じて暖房Onlyを選択不可にしておく
        /// </summary>
        private void Disable_Heating()
        {
            // Outside New mode, heating only is disabled when the connected outdoor type has
            // CHFlag 1. An unconnected unit or an unknown type leaves the radio unchanged.
            if (gi_Mode == (int)enm_NewFormMode.New)
            {
                radioButton5.Enabled = true;
            }
            else
            {
                int li_OutdrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["Outdr_Index"].ToString());
                DataRow ldr_OutdoorData = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { 
                        li_OutdrIdx, Utils._Series });
                if (ldr_OutdoorData != null)
                {
                    DataTable ldt_VType = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_OutdrType(ldr_OutdoorData["Outdr_Type"].ToString());

                    if (ldt_VType.Rows.Count > 0)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_VType.Rows[0]["CHFlag"].ToString()) == 1)
                        { 
                            radioButton5.Enabled = false;
                        }
                    }
                }
            }
        }

    }
}

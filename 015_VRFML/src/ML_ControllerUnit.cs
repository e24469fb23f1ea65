/*
 * A WinForms user control that shows one controller item: its model name, picture, specification
 * text and an entry box for its count, plus a second box for an optional accessory count. Setting
 * CntrllrID loads the model row, spec lines and stored counts from STC_GLB.mgo_Dba and caches the
 * accessory ID from that row. When a count is edited, AfterInput saves it back through
 * Ins_ControllerInfo, unless the item's protect flag is non-zero. The Auto button does one of two
 * things. For the two network kinds it opens Network_Form and raises UpdateCntrllrNos. For other
 * kinds it computes a count from indoor, cable-length or refrigerant-system data and saves that.
 * Most queries use Utils._Series, but the remote-controller calculation uses gs_Series, so Series
 * must be set before Auto is used for those kinds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using NewVRF.Forms;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace VRF_ML
{
    public partial class ML_ControllerUnit : UserControl
    {
        #region ===============  Variables  ===============
        // -- Controller Common Class --
        private NewVRF.Modure.CommonModule CM = new NewVRF.Modure.CommonModule();

        /// <summary>
        /// Current controller ID. 0 means none: Disp_ModelNo then returns without touching the
        /// labels.
        /// </summary>
        private int gi_CntrllrID = 0;
        /// <summary>
        /// Accessory ID. Disp_ModelNo(1) overwrites it from the model row's AccessoryID column, so
        /// loading a new CntrllrID replaces any value set through AccessoryID.
        /// </summary>
        private int gi_AccessoryID = 0;

        private int gi_OutdoorNos = 0;
        /// <summary>
        /// Read by the D3NET kit calculation in CalcControllerNos.
        /// </summary>
        private int gi_IndoorNos = 0;
        /// <summary>
        /// Only Calc_Group_Remocon reads this series; every other query here uses Utils._Series.
        /// </summary>
        private string gs_Series = "";

        /// <summary>
        /// Receives the input error message in nmTextBox_AfterInput. It can be replaced, or set to
        /// null, through ML_OwnerForm.
        /// </summary>
        private ML_Base_Form gf_ML_Owner = new ML_Base_Form();

        // Group ControlerNos 변경 이벤트
        public event NetCntllerNosEventHandler UpdateCntrllrNos = (sender) => { };
        #endregion

        #region ======== Contruct =========
        /// <summary>
        /// InitializeComponent must run first, because init_Control sets up the text boxes it
        /// creates. The Enter handler re-enables butnAuto whenever the count box gets focus,
        /// including after Disp_ControllersNos has disabled it.
        /// </summary>
        public ML_ControllerUnit()
        {
            InitializeComponent();
            init_Control();

            nmTextBox1.Enter += NmTextBox1_Enter;           
        }

        private void NmTextBox1_Enter(object sender, EventArgs e)
        {
            butnAuto.Enabled = true;
        }

        #endregion

        #region =========  Property  ==========
        /// <summary>
        /// Disp_ModelNo(1) overwrites lbl_Title with the model row's Message1. A title set here
        /// lasts only until the next controller load.
        /// </summary>
        public string TitleText
        {
            get
            {
                return this.lbl_Title.Text;
            }
            set
            {
                this.lbl_Title.Text = value;               
            }
        }

        /// <summary>
        /// The setter reloads only when the ID actually changes, so assigning the same ID again
        /// refreshes nothing.
        /// </summary>
        public int CntrllrID
        {
            set
            {
                if (gi_CntrllrID != value)
                {
                    gi_CntrllrID = value;

                    // Order matters: Disp_ModelNo(1) stores the new accessory ID, and
                    // Disp_ModelNo(2) and Disp_ControllersNos then read that updated ID.
                    Disp_ModelNo(1);
                    Disp_ModelNo(2);

                    Disp_Specification();

                    Disp_ControllersNos();

                    this.Invalidate();
                }
            }
            get
            {
                return gi_CntrllrID;
            }
        }

        /// <summary>
        /// Visibility of the accessory label and box is updated on every assignment. The model name
        /// reloads only when the ID changes; 0 hides both controls.
        /// </summary>
        public int AccessoryID
        {
            set
            {
                if (value == 0)
                {
                    lbl_ModelName2.Visible = false;
                    nmTextBox2.Visible = false;
                }
                else
                {
                    lbl_ModelName2.Visible = true;
                    nmTextBox2.Visible = true;
                }
                if (gi_AccessoryID != value)
                {
                    
                    gi_AccessoryID = value;                    
                    Disp_ModelNo(2);
                }
            }
            get
            {
                return gi_AccessoryID;
            }
        }

        public bool ButtonVisible
        {
            set
            {
                butnAuto.Visible = value;
            }
        }

        /// <summary>
        /// Parsed from the box's current text, not from the stored database value.
        /// </summary>
        public int ControllerNos
        {
            get
            {
                return STC_GLB.Cnvrt_int(0, nmTextBox1.Text);
            }
        }

        public int AccessoryNos
        {
            get
            {
                return STC_GLB.Cnvrt_int(0, nmTextBox2.Text);
            }
        }
        public ML_Base_Form ML_OwnerForm
        {
            set
            {
                gf_ML_Owner = value;
            }
        }

        public string ModelName1
        {
            get
            {
                return lbl_ModelName1.Text;
            }
            set
            {
                lbl_ModelName1.Text = value;
            }
        }

        public string ModelName2
        {
            get
            {
                return lbl_ModelName2.Text;
            }
            set
            {
                lbl_ModelName2.Text = value;
            }
        }

        public int OutdoorNos
        {
            get
            {
                return gi_OutdoorNos;
            }
            set
            {
                gi_OutdoorNos = value;
            }
        }

        public int IndoorNos
        {
            get
            {
                return gi_IndoorNos;
            }
            set
            {
                gi_IndoorNos = value;
            }
        }

        public string Series
        {
            set
            {
                gs_Series = value;
            }
        }

        /// <summary>
        /// Write-only trigger: assigning true reloads both counts from the database; assigning
        /// false does nothing.
        /// </summary>
        public bool UpdateCntrllerNos
        {
            set
            {                
                if(value)
                {
                    Disp_ControllersNos();
                }
            }
        }
        #endregion

        #region ========= Function ============

        /// <summary>
        /// Unlike the CntrllrID setter, this redisplays model names, spec text and section titles
        /// for the current IDs even when nothing changed. The counts are left as they are.
        /// </summary>
        public void reDispSpec()
        {
            Disp_ModelNo(1);
            Disp_ModelNo(2);

            Disp_Specification();


            lbl_MdlTitl.Text = STC_GLB.mgo_Dba.Get_Language(96);    // Model NO
            lbl_SpecTitl.Text = STC_GLB.mgo_Dba.Get_Language(198);  // Spec
        }

        /// <summary>
        /// These limits (up to 3 digits, 0 to 999, checked on LostFocus) are the defaults.
        /// Disp_ModelNo(1) later replaces nmTextBox1's limits with values from the model row, but
        /// nmTextBox2 keeps them.
        /// </summary>
        private void init_Control()
        {
            lbl_MdlTitl.Text = STC_GLB.mgo_Dba.Get_Language(96);    // Model NO
            lbl_SpecTitl.Text = STC_GLB.mgo_Dba.Get_Language(198);  // Spec

            this.nmTextBox1.MaxLength = 3;
            this.nmTextBox1.MaxValue = 999;
            this.nmTextBox1.MinValue = 0;
            this.nmTextBox1.CheckedKind = NmTextBox.InputCheckedKind.Mod2;
            this.nmTextBox1.CheckedTiming = NmTextBox.InputCheckedTiming.LostFocus;
            this.nmTextBox1.UsedLimit = true;


            this.nmTextBox2.MaxLength = 3;
            this.nmTextBox2.MaxValue = 999;
            this.nmTextBox2.MinValue = 0;
            this.nmTextBox2.CheckedKind = NmTextBox.InputCheckedKind.Mod2;
            this.nmTextBox2.CheckedTiming = NmTextBox.InputCheckedTiming.LostFocus;
            this.nmTextBox2.UsedLimit = true;

            // Both boxes share one handler, and it saves both counts whichever box was edited.
            this.nmTextBox1.AfterInput += new EventHandler(nmTextBox_AfterInput);
            this.nmTextBox2.AfterInput += new EventHandler(nmTextBox_AfterInput);
        }

        /// <summary>
        /// The owner gets Utils._errorMessage on every input, including an empty one. Saving
        /// happens only when that message is empty.
        /// </summary>
        private void nmTextBox_AfterInput(object sender, EventArgs e)
        {
            if (gf_ML_Owner != null)
            {
                gf_ML_Owner.set_stsMessage = Utils._errorMessage;
            }

            // Error Message가 없을 경우
            if (Utils._errorMessage == "")
            {
                bool Is_ChangeNet = false;  // Group I/F Or Switch Function Kit 개수가 바뀌었는지 체크

                DataAccess_Class Dac = new DataAccess_Class();
                // A protect flag of 0 lets the main count be written. Any other value skips the
                // save, the network check and the dialog below.
                int li_ProtectFlag = Dac.Get_ProtectFlag_Controllers(gi_CntrllrID, Utils._Series);

                if (li_ProtectFlag == 0)
                {
                    // Group I/F BIN이나 Switch Function Kit BIN인 경우 BIN이 수정될때 NET의 자동으로 계산해준다.
                    if (gi_CntrllrID == (int)EM_CTR.M_NETWORK_GaIF || gi_CntrllrID == (int)EM_CTR.M_NETWORK_PAIF)
                    {
                        // NET 개수를 체크
                        int li_pretOldNos = STC_GLB.mgo_Dba.get_ControlerNos(gi_CntrllrID, Utils._Series);
                        // Net 개수를 가져옴
                        int li_prevNos = STC_GLB.Cnvrt_int(0, nmTextBox1.Text);

                        // Net 개수가 바뀔경우
                        if (li_pretOldNos > li_prevNos)
                        {    
                            // The stored count is read before Ins_ControllerInfo overwrites it.
                            // For example, stored 3 and typed 1 sets the flag. A rise from 1 to 3
                            // does not set it.
                            Is_ChangeNet = true; // Group I/F Or Switch Function Kit 개수가 바뀌었음 알림.
                        }

                        // Net 개수가 0 보다 크다면 Net 입력을 활성화한다.
                        if (li_prevNos > 0)
                        {
                            // This branch only enables the button; disabling happens in
                            // Disp_ControllersNos.
                            butnAuto.Enabled = true;
                        }
                    }

                    // Controller 수재되면 DB에 Ins_ControllerInfo
                    STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_CntrllrID, STC_GLB.Cnvrt_int(0, nmTextBox1.Text), Utils._Series, li_ProtectFlag);



                    // 위에서 체크한 Group I/F Or Switch Function Kit 개수가 바뀌었다면 Button Click 메서드를 호출
                    // Click 메서드에서 입력을 하도록 유도
                    if (Is_ChangeNet)
                    {
                        // The dialog opens after the new count has been saved, so Network_Form
                        // works with the reduced number.
                        Click_GroupBtn();
                    }
                }

                // 만약 Accessory가 있다면 그 개수도 DB에 Ins_ControllerInfo
                if (gi_AccessoryID > 0)
                {
                    // The accessory count has its own protect flag and is saved independently of
                    // the main controller's flag.
                    li_ProtectFlag = Dac.Get_ProtectFlag_Controllers(gi_AccessoryID, Utils._Series);

                    if (li_ProtectFlag == 0)
                    {
                        STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_AccessoryID, STC_GLB.Cnvrt_int(0, nmTextBox2.Text), Utils._Series, li_ProtectFlag);
                    }
                }
            }
        }

        /// <summary>
        /// pi_LblNo 1 selects the main controller; any other value selects the accessory. If the
        /// query returns no rows, ls_Val stays empty and the label is cleared.
        /// </summary>
        private void Disp_ModelNo(int pi_LblNo)
        {
            string ls_Val = "";

            int li_CtrID = gi_CntrllrID;
            if (pi_LblNo != 1)
            {
                li_CtrID = gi_AccessoryID;
            }

            if (li_CtrID == 0)
            {
                return;
            }

            // Model no를 가져온다.
            DataTable ldt_Tmp = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, li_CtrID);
            if (ldt_Tmp.Rows.Count > 0)
            {
                // The display name column follows the Brand preference in row 0: 0 selects
                // CtrName_F, 1 selects CtrName_G, and any other value selects CtrName_X.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    ls_Val = ldt_Tmp.Rows[0]["CtrName_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    ls_Val = ldt_Tmp.Rows[0]["CtrName_G"].ToString();
                }
                else
                {
                    ls_Val = ldt_Tmp.Rows[0]["CtrName_X"].ToString();
                }


                if (pi_LblNo == 1)
                {
                    lbl_Title.Text = ldt_Tmp.Rows[0]["Message1"].ToString();
                    // The accessory ID is set here, which is why CntrllrID calls Disp_ModelNo(1)
                    // before Disp_ModelNo(2).
                    gi_AccessoryID = STC_GLB.Cnvrt_int(0, ldt_Tmp.Rows[0]["AccessoryID"].ToString());
                    if (gi_AccessoryID == 0)
                    {
                        lbl_ModelName2.Visible = false;
                        nmTextBox2.Visible = false;
                    }
                    else
                    {
                        lbl_ModelName2.Visible = true;
                        nmTextBox2.Visible = true;
                    }
                    // Image 정보를 가져온다.
                    pictureBox1.Image = CM.get_ControllerPictureImage(ldt_Tmp.Rows[0]["Pict_FileName"].ToString());

                    // Zoom is applied only when an image was returned; otherwise the size mode
                    // stays as it was.
                    if (this.pictureBox1.Image != null)
                    {
                        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                    }

                    // Textbox 최대 길이 및 값을 설정해준다.
                    this.nmTextBox1.MaxLength = STC_GLB.Cnvrt_int(0, ldt_Tmp.Rows[0]["xLength"].ToString());
                    // These database limits replace the 0 to 999 defaults from init_Control for
                    // the main box only.
                    this.nmTextBox1.MaxValue = STC_GLB.Cnvrt_int(0, ldt_Tmp.Rows[0]["MaxValue"].ToString());
                    this.nmTextBox1.MinValue = STC_GLB.Cnvrt_int(0, ldt_Tmp.Rows[0]["MinValue"].ToString());

                    pictureBox1.Visible = true;
                }

                // Both calls set the button text. When an accessory row exists it is loaded
                // second, so its Message2 is what the button ends up showing.
                butnAuto.Text = ldt_Tmp.Rows[0]["Message2"].ToString();
            }


            if (pi_LblNo == 1)
            {
                lbl_ModelName1.Text = ls_Val;
            }
            else
            {
                lbl_ModelName2.Text = ls_Val;
            }
        }

        /// <summary>
        /// Joins the Message column of every spec row with CRLF: rows "A" and "B" give "A\r\nB". No
        /// rows leaves the box empty.
        /// </summary>
        private void Disp_Specification()
        {
            string ls_Val = "";

            DataTable ldt_Tmp = STC_GLB.mgo_Dba.Get_Controller_Spec(Utils._Series, gi_CntrllrID);

            for (int i = 0; i < ldt_Tmp.Rows.Count; i++)
            {
                if (ls_Val == "")
                {
                    ls_Val = ldt_Tmp.Rows[i]["Message"].ToString();
                }
                else
                {
                    ls_Val = ls_Val + "\r\n" + ldt_Tmp.Rows[i]["Message"].ToString();
                }
            }

            richTextBox1.Clear();
            richTextBox1.Text = ls_Val;
        }

        /// <summary>
        /// Overwrites both boxes with the stored counts, discarding any unsaved typing.
        /// </summary>
        private void Disp_ControllersNos()
        {
            int li_COntrlNos = STC_GLB.mgo_Dba.get_ControlerNos(gi_CntrllrID, Utils._Series);

            this.nmTextBox1.Text = li_COntrlNos.ToString();
            this.nmTextBox2.Text = STC_GLB.mgo_Dba.get_ControlerNos(gi_AccessoryID, Utils._Series).ToString();

            // Group I/F Kit나 Switch Function Kit일 경우 Net이 0 이라면 버튼을 비활성화한다.
            if (gi_CntrllrID == (int)EM_CTR.M_NETWORK_GaIF || gi_CntrllrID == (int)EM_CTR.M_NETWORK_PAIF)
            {
                // For the two network kinds the Auto button is usable only when the stored count
                // is non-zero.
                if (STC_GLB.Cnvrt_int(0, nmTextBox1.Text) == 0)
                {
                    butnAuto.Enabled = false;
                }
                else
                {
                    butnAuto.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Returns the main count and gives an accessory count through pi_Val. -99 in either means
        /// "nothing to apply". Only the remote-controller kinds set pi_Val. IDs not listed fall
        /// through and return 0, which Click_AutoCalc then writes as the count.
        /// </summary>
        private int CalcControllerNos(out int pi_Val)
        {
            int li_ControllerNos = 0;

            pi_Val = -99;

            switch (gi_CntrllrID)
            {
                case (int)EM_CTR.M_REMOTE_G:
                case (int)EM_CTR.M_REMOTE_W:
                case (int)EM_CTR.SN_REMOTE_W:
                case (int)EM_CTR.FM_REMOTE_W:
                    li_ControllerNos = Calc_Group_Remocon(out pi_Val);
                    break;

                case (int)EM_CTR.M_SIGAMP:
                    li_ControllerNos = Calc_SignalAmp();
                    break;

                case (int)EM_CTR.M_D3NET_KIT:
                    // One kit per started 100 indoor units: 250 gives 3 and 0 gives 0.
                    li_ControllerNos = (int)Math.Ceiling((double)gi_IndoorNos / 100);
                    break;

                case (int)EM_CTR.M_SystemNumber:
                case (int)EM_CTR.SN_SystemNumber:
                case (int)EM_CTR.FM_SystemNumber:
                    li_ControllerNos = STC_GLB.mgo_Dba.Get_RefrigerantSystem_Nos(Utils._Series);
                    break;
            }

            return li_ControllerNos;
        }

        /// <summary>
        /// The two network kinds open the network dialog; every other kind computes its count.
        /// </summary>
        private void butnAuto_Click(object sender, EventArgs e)
        {
            int li_CtrID = gi_CntrllrID;

            if (li_CtrID == (int)EM_CTR.M_NETWORK_GaIF || li_CtrID == (int)EM_CTR.M_NETWORK_PAIF)
            {
                Click_GroupBtn();
            }
            else
            {
                Click_AutoCalc();
            }
        }
        /// <summary>
        /// Returns when the button is hidden, and this also covers the call from
        /// nmTextBox_AfterInput. The event is raised after the modal dialog closes, so a listener
        /// can reload counts, for example through UpdateCntrllerNos.
        /// </summary>
        private void Click_GroupBtn()
        {
            if (!butnAuto.Visible)
            {
                return;
            }
            Network_Form network_form = new Network_Form();
            network_form.ShowDialog();

            // Group I/F Kit나 Switch Function Kit일 경우 이벤트를 발생
            if (gi_CntrllrID == (int)EM_CTR.M_NETWORK_GaIF || gi_CntrllrID == (int)EM_CTR.M_NETWORK_PAIF)
            {
                UpdateCntrllrNos(this);
            }
        }

        /// <summary>
        /// A negative count means the calculation was cancelled (Calc_SignalAmp returns -99), and
        /// nothing changes.
        /// </summary>
        private void Click_AutoCalc()
        {
            int li_Val;

            int li_ControllerNos = CalcControllerNos(out li_Val);

            // The computed count is written to the box first, then saved from the box's text, as
            // long as the protect flag is 0.
            if (li_ControllerNos >= 0)
            {
                DataAccess_Class Dac = new DataAccess_Class();

                this.nmTextBox1.Text = li_ControllerNos.ToString();
                int li_ProtectFlag = Dac.Get_ProtectFlag_Controllers(gi_CntrllrID, Utils._Series);

                if (li_ProtectFlag == 0)
                {
                    STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_CntrllrID, STC_GLB.Cnvrt_int(0, nmTextBox1.Text), Utils._Series, li_ProtectFlag);
                }

                // The accessory count is shown whenever pi_Val is 0 or more, but saved only when
                // an accessory exists and is unprotected.
                if (li_Val >= 0)
                {
                    this.nmTextBox2.Text = li_Val.ToString();

                    if (gi_AccessoryID > 0)
                    {
                        li_ProtectFlag = Dac.Get_ProtectFlag_Controllers(gi_AccessoryID, Utils._Series);
                        if (li_ProtectFlag == 0)
                        {
                            STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_AccessoryID, STC_GLB.Cnvrt_int(0, nmTextBox2.Text), Utils._Series, li_ProtectFlag);
                        }
                    }
                }

                // Focusing the count box also fires its Enter handler, which enables butnAuto.
                nmTextBox1.Focus();
            }
        }

        // Group I/F Kit (Centralized )
        private int Calc_LonControllor()
        {
            // Packs indoor index numbers, taken in outdoor order, into groups of capacity 128 and
            // counts the groups. With values 100, 50 and 30: 100 fits (28 left). 50 does not, so
            // the count becomes 1 and capacity resets to 128. Then 50 fits (78 left) and 30 fits
            // (48 left). With no rows left the last group is counted, giving 2. The table must
            // have DoFlg, INDR_IndexNos and Outdr_Index columns, and DoFlg is changed in place.
            int li_LonNos = 0;
            DataTable ldt_Indoor = STC_GLB.mgo_Dba.get_ConnectIndoorNos(Utils._Series);

            // Indoor Index No Max - 실내기 192대까지 Centralized control system 
            // 실내기 Index No 의 최대 값은 192-0, 184-1, 176-2, 168-3, 160-4, 152-5, 144-6, 136-7 * Outdoor 1Set = 128 임
            int li_rmIndexNosMax = 128;    

            bool bl_Check = true;
            while (bl_Check)
            {
                // Outdoor 순서가 가장 앞선 Indoor를 가져옴
                int li_IndexNos = get_OutdoorOrder_Number(ldt_Indoor, li_rmIndexNosMax);

                if (li_IndexNos >= 0)       // Indoor 적용이 되었을지
                {
                    li_rmIndexNosMax = li_rmIndexNosMax - li_IndexNos;
                }
                else if (li_IndexNos == -1) // 남은 Indoor가 없는 경우
                {
                    // The group still open when the rows run out is counted here.
                    li_LonNos++;
                    bl_Check = false;
                }
                else                        // li_IndexNos == -99
                {
                    // The row that did not fit stays unmarked, so the next pass retries it against
                    // a fresh capacity.
                    li_LonNos++;            // MAX:128가 넘어가면 게이트웨이를 1개 추가해주고 rm_IndexNosMax값을 128로 초기화
                    li_rmIndexNosMax = 128;
                }

            }

            return li_LonNos;
        }

        // 가장 IndexNos가 큰 값중 매션이 잡히는 값을 가져옴
        private int get_LargeNumber(DataTable pdt_Indoor, int pi_rmNos)
        {
            // Returns -1 when no unmarked rows remain, -99 when none fits, or else the largest
            // unmarked index number that fits. For example, 64, 40 and 10 with capacity 50 picks
            // 40. The chosen row is marked through the view, which writes to the underlying table.
            int li_rmIndexNos = -99;

            DataView ldv_Indoor = new DataView(pdt_Indoor);

            ldv_Indoor.RowFilter = "DoFlg = 0";
            ldv_Indoor.Sort = "INDR_IndexNos DESC";

            if (ldv_Indoor.Count == 0)          // 아무것도 없을 시 -1 리턴
            {
                li_rmIndexNos = -1;
            }
            else
            {
                for (int i = 0; i < ldv_Indoor.Count; i++)
                {
                    int li_IndexNos = STC_GLB.Cnvrt_int(0, ldv_Indoor[i]["INDR_IndexNos"].ToString());

                    if (li_IndexNos <= pi_rmNos)
                    {
                        li_rmIndexNos = li_IndexNos;
                        ldv_Indoor[i]["DoFlg"] = 1;
                        break;
                    }
                }
            }

            return li_rmIndexNos;
        }

        // Outdoor의 Order_Number가 작은수의 Indoor를 가져옴
        private int get_OutdoorOrder_Number(DataTable pdt_Indoor, int pi_rmNos)
        {
            // Looks only at the first unmarked row in Outdr_Index order. Returns -1 when none
            // remain, -99 when that row exceeds pi_rmNos, or else its index number.
            int li_rmIndexNos = -99;

            DataView ldv_Indoor = new DataView(pdt_Indoor);

            ldv_Indoor.RowFilter = "DoFlg = 0";
            ldv_Indoor.Sort = "Outdr_Index";

            if (ldv_Indoor.Count == 0)          // 아무것도 없을 시 -1 리턴
            {
                li_rmIndexNos = -1;
            }
            else
            {
                int li_IndexNos = STC_GLB.Cnvrt_int(0, ldv_Indoor[0]["INDR_IndexNos"].ToString());

                if (li_IndexNos <= pi_rmNos)
                {
                    li_rmIndexNos = li_IndexNos;
                    ldv_Indoor[0]["DoFlg"] = 1;
                }
            }

            return li_rmIndexNos;
        }

        // Signal Amplifier (Noise Filter)
        private int Calc_SignalAmp()
        {
            // Reads the cable length from the dialog's lbl_Lmgth control. Returns -99 when the
            // dialog is not confirmed with OK, and Click_AutoCalc then leaves the counts
            // untouched.
            int li_SiRet = 0;

            Input_Form input_Form = new Input_Form();
            input_Form.StartPosition = FormStartPosition.CenterParent;

            input_Form.ShowDialog();

            if (input_Form.DialogResult == DialogResult.OK)
            {
                // 입력된 거리를 가져옴
                double li_Leng = STC_GLB.Cnvrt_Double(input_Form.Controls["lbl_Lmgth"].Text);

                // 단위에 따른 3600, 500을 계산하여 ret에 값을 넣어줌
                double dbl_3600 = (double)3600;
                double dbl_500 = (double)500;

                // A unit preference of 1 switches both limits to their equivalents in feet.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1) //ft(feet)
                {
                    dbl_3600 = (double)11811;
                    dbl_500 = (double)1640;
                }

                // 계산 공식 통신선을 7방향으로 나눌수있는 방식이고 한개당 500m 관리가 가능함
                int ret = (int)Math.Floor(li_Leng / dbl_3600);  // 몫(나머지 절사)
                // For example, 4600 m gives 1 full 3600 span, leaving a remainder of 1000.
                double dbl_1 = li_Leng % dbl_3600;
                int ret2 = (int)Math.Floor(dbl_1 / dbl_500);    // 몫(나머지 절사)
                // An exact multiple of 500, including a remainder of 0, counts one fewer. So 1000
                // gives 1, 1200 gives 2 and 500 gives 0.
                if (dbl_1 % dbl_500 == 0)
                {
                    ret2 = ret2 - 1;
                }

                // Each full 3600 span adds 7: 4600 m gives 7 + 1 = 8, and 3600 m gives 7 − 1 = 6.
                ret2 = ret * 7 + ret2;      // 1개로 커버되는 거리에 따른 증폭기 추가 계산식

                // This comparison with the starting 0 stops negative results. For 0 m the formula
                // gives −1, but the method returns 0.
                if (li_SiRet < ret2)
                {
                    li_SiRet = ret2;
                }
            }
            else
            {
                li_SiRet = -99;
            }

            // The dialog is disposed only after its length value has been read.
            input_Form.Dispose();

            return li_SiRet;
        }

        // Group 리모콘
        private int Calc_Group_Remocon(out int pi_Val)
        {
            // Adds up the indoor counts for kinds 0, 1 and 2 in gs_Series.
            pi_Val = 0;
            int li_AllBefore = STC_GLB.mgo_Dba.get_AllIndoorNos(0, gs_Series);      // Before Indoor
            li_AllBefore += STC_GLB.mgo_Dba.get_AllIndoorNos(1, gs_Series);      // After Indoor
            li_AllBefore += STC_GLB.mgo_Dba.get_AllIndoorNos(2, gs_Series);      // VAM Indoor

            // One controller per started 8 units and one accessory per started 32. For example, 20
            // units give 3 and 1, and 0 units give 0 and 0.
            int li_RetVal = (int)Math.Ceiling((double)li_AllBefore / 8);

            pi_Val = (int)Math.Ceiling((double)li_AllBefore / 32);

            return li_RetVal;
        }
        #endregion
    }
}

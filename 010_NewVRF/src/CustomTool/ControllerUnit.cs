/*
 * Shows one system controller as a card: its model name, picture, specification text and an
 * entered count, plus counts for up to four accessories, all read from the controller master
 * tables through STC_GLB.mgo_Dba. Setting CntrllrID drives the display. Disp_ModelNo(1) loads the
 * controller row and takes its accessory ID, then Disp_ModelNo(2) loads that accessory and, when
 * the CUInfo row has FormatKind 1, up to three more. After that the specification and stored
 * counts are filled in. Edits in any count box, and counts computed by the Auto button, are saved
 * with Ins_ControllerInfo for each ID whose protect flag is 0. Series and CUInfo should be set
 * before CntrllrID, and the network lists and unit counts before Auto is pressed.
 */
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Modure;
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;



namespace NewVRF.CustomTool
{
    public partial class ControllerUnit : UserControl
    {
        /// <summary>
        /// Controller ID that selects the master row; 0 means nothing is loaded, since Disp_ModelNo
        /// returns early for it.
        /// </summary>
        private int gi_CntrllrID;
        /// <summary>
        /// Accessory ID shown in the second row; it is overwritten from the controller's master row
        /// whenever CntrllrID changes.
        /// </summary>
        private int gi_AccessoryID;
        /// <summary>
        /// Series used for the specification and the group remote counts; the other lookups use
        /// Utils._Series instead.
        /// </summary>
        private string gs_Series = "";

        /// <summary>
        /// Unit counts supplied by the host; only gi_IndoorNos is read, by the LM_SIMPLE case of
        /// the auto calculation.
        /// </summary>
        private int gi_OutdoorNos;
        private int gi_IndoorNos;

        /// <summary>
        /// Network groupings supplied by the host; the auto calculation counts the entries of
        /// g_Net400 and g_Net128 and passes g_Net400 to CommonModule.Calc_SignalAmp.
        /// </summary>
        private List<Int32[]> g_Net400;
        private List<Int32[]> g_Net128;
        private List<Int32[]> g_NetR32;
        private List<Int32[]> g_Net64;

        /// <summary>
        /// Form that receives the input error message as its status text; the setter may replace it
        /// with null, which the input handler checks for.
        /// </summary>
        private Base_Form gf_Owner = new Base_Form();

        /// <summary>
        /// Layout kind set through ControllerFormat: 1 shows five rows, 0 keeps only the first two.
        /// </summary>
        private int gi_frmat;
        /// <summary>
        /// Row whose FormatKind and AccessoryID2 to AccessoryID4 columns add accessory rows 3 to 5;
        /// null means only two rows are handled.
        /// </summary>
        private DataRow g_dtRow;

        private CommonModule CM = new CommonModule();


        /// <summary>
        /// Builds the designer controls and then applies the default input limits and handlers, so
        /// the boxes work before any ID is assigned.
        /// </summary>
        public ControllerUnit()
        {
            InitializeComponent();
            init_Control();
        }

        /// <summary>
        /// Panel Name
        /// </summary>
        public string TitleText
        {
            get { return lbl_Title.Text; }
            set { lbl_Title.Text = value; }
        }

        /// <summary>
        /// CntrllrID
        /// </summary>
        public int CntrllrID
        {
            get { return gi_CntrllrID; }
            set
            {
                // Assigning the same ID again does nothing, so the host must call reDispSpec to
                // refresh the display for an unchanged ID.
                if (gi_CntrllrID != value)
                {
                    gi_CntrllrID = value;
                    // Order matters: the first call sets gi_AccessoryID from the master row, and
                    // the second call and Disp_ControllersNos read that new value.
                    Disp_ModelNo(1);
                    Disp_ModelNo(2);

                    Disp_Specification();
                    Disp_ControllersNos();

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// AccessoryID
        /// </summary>
        public int AccessoryID
        {
            get { return gi_AccessoryID; }
            set
            {
                // Visibility of row 2 follows the value on every assignment, even an unchanged
                // one, but the model name is reloaded only when the ID changes.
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
                    // Disp_ModelNo returns at once for ID 0, so clearing the accessory leaves the
                    // old name text in the hidden label.
                    Disp_ModelNo(2);
                }
            }
        }

        /// <summary>
        /// Visible_Button
        /// </summary>
        public bool ButtonVisible
        {
            set { butnAuto.Visible = value; }
        }

        /// <summary>
        ///  ControllerNos
        /// </summary>
        public int ControllerNos
        {
            // Reads the count from the box text, converted by STC_GLB.Cnvrt_int with 0 as the
            // first argument.
            get { return STC_GLB.Cnvrt_int(0, nmTextBox1.Text); }
        }

        /// <summary>
        /// AccessoryNos
        /// </summary>
        public int AccessoryNos
        {
            get { return STC_GLB.Cnvrt_int(0, nmTextBox2.Text); }
        }

        /// <summary>
        /// Set_Owner_Address
        /// </summary>
        public Base_Form OwnerForm
        {
            set { gf_Owner = value; }
        }

        /// <summary>
        /// ModelName_1
        /// </summary>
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

        /// <summary>
        /// ModelName_2
        /// </summary>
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

        /// <summary>
        /// gi_OutdoorNos
        /// </summary>
        public int OutdoorNos
        {
            get { return gi_OutdoorNos; }
            set
            {
                gi_OutdoorNos = value;
            }
        }

        /// <summary>
        /// gi_IndoorNos
        /// </summary>
        public int IndoorNos
        {
            get { return gi_IndoorNos; }
            set
            {
                gi_IndoorNos = value;
            }
        }

        /// <summary>
        /// gs_Series
        /// </summary>
        public string Series
        {
            set
            {
                gs_Series = value;
            }
        }

        /// <summary>
        /// g_Net400
        /// </summary>
        public List<Int32[]> Net400
        {
            set
            {
                g_Net400 = value;
            }
        }

        /// <summary>
        /// g_Net128
        /// </summary>
        public List<Int32[]> Net128
        {
            set
            {
                g_Net128 = value;
            }
        }

        /// <summary>
        /// g_NetR32
        /// </summary>
        public List<Int32[]> NetR32
        {
            set
            {
                g_NetR32 = value;
            }
        }

        /// <summary>
        /// g_Net64
        /// </summary>
        public List<Int32[]> Net64
        {
            set
            {
                g_Net64 = value;
            }
        }

        /// <summary>
        /// Contlrt
        /// </summary>
        public int ControllerFormat
        {
            set
            {
                // Layout is applied at once, so setting this after CntrllrID moves and shows all
                // five rows again, including rows 3 to 5 that Disp_ModelNo(2) had hidden for
                // accessory IDs of 0.
                gi_frmat = value;
                Fornat_Control();
            }
        }

        /// <summary>
        /// DataRow
        /// </summary>
        public DataRow CUInfo
        {
            set { g_dtRow = value; }
        }


        /// <summary>
        /// Reloads names, limits, picture and specification text for the current IDs, along with
        /// the two language titles, but keeps the counts already in the boxes.
        /// </summary>
        public void reDispSpec()
        {
            Disp_ModelNo(1);
            Disp_ModelNo(2);

            Disp_Specification();

            lbl_MdlTitl.Text = STC_GLB.mgo_Dba.Get_Language(96);

            lbl_SpecTitl.Text = STC_GLB.mgo_Dba.Get_Language(198);
        }
        #region private Method

        /// <summary>
        /// Initialized Control
        /// </summary>
        private void init_Control()
        {
            // Titles come from language entries 96 and 198 of the database; reDispSpec repeats
            // this so the titles can be refreshed later.
            lbl_MdlTitl.Text = STC_GLB.mgo_Dba.Get_Language(96);
            lbl_SpecTitl.Text = STC_GLB.mgo_Dba.Get_Language(198);

            // text
            nmTextBox1.MaxLength = 3;
            nmTextBox1.MaxValue = 999;
            nmTextBox1.MinValue = 0;
            nmTextBox1.CheckedKind = NmTextBox.InputCheckedKind.Integer;
            nmTextBox1.CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            nmTextBox1.UsedLimit = true;

            nmTextBox2.MaxLength = 3;
            nmTextBox2.MaxValue = 999;
            nmTextBox2.MinValue = 0;
            nmTextBox2.CheckedKind = NmTextBox.InputCheckedKind.Integer;
            nmTextBox2.CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            nmTextBox2.UsedLimit = true;

            nmTextBox3.MaxLength = 3;
            nmTextBox3.MaxValue = 999;
            nmTextBox3.MinValue = 0;
            nmTextBox3.CheckedKind = NmTextBox.InputCheckedKind.Integer;
            nmTextBox3.CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            nmTextBox3.UsedLimit = true;

            // Rows 3 to 5 start hidden and are shown only by format 1 or by an accessory ID above
            // 0 in CUInfo.
            nmTextBox3.Visible = false;
            lbl_ModelName3.Visible = false;

            nmTextBox4.MaxLength = 3;
            nmTextBox4.MaxValue = 999;
            nmTextBox4.MinValue = 0;
            nmTextBox4.CheckedKind = NmTextBox.InputCheckedKind.Integer;
            nmTextBox4.CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            nmTextBox4.UsedLimit = true;

            nmTextBox4.Visible = false;
            lbl_ModelName4.Visible = false;

            nmTextBox5.MaxLength = 3;
            nmTextBox5.MaxValue = 999;
            nmTextBox5.MinValue = 0;
            nmTextBox5.CheckedKind = NmTextBox.InputCheckedKind.Integer;
            nmTextBox5.CheckedTiming = NmTextBox.InputCheckedTiming.Validating;
            nmTextBox5.UsedLimit = true;

            nmTextBox5.Visible = false;
            lbl_ModelName5.Visible = false;

            // All five boxes share one handler, so any edit saves every row, not only the one that
            // changed.
            nmTextBox1.AfterInput += new EventHandler(nmTextBox_AfterInput);
            nmTextBox2.AfterInput += new EventHandler(nmTextBox_AfterInput);

            nmTextBox3.AfterInput += new EventHandler(nmTextBox_AfterInput);
            nmTextBox4.AfterInput += new EventHandler(nmTextBox_AfterInput);
            nmTextBox5.AfterInput += new EventHandler(nmTextBox_AfterInput);
        }

        /// <summary>
        /// Fornat Control
        /// </summary>
        private void Fornat_Control()
        {
            // Format 1 stacks the five rows 21 pixels apart: labels at y = 18, 39, 60, 81, 102 and
            // boxes 3 pixels higher. It also hides the Auto button. Values other than 0 and 1
            // change nothing.
            if (gi_frmat == 1)
            {
                lbl_MdlTitl.Location = new System.Drawing.Point(95, 4);

                butnAuto.Visible = false;

                for (int i = 1; i <= 5; i++)
                {
                    Label lbl = lbl_ModelNameObj(i);
                    lbl.Location = new System.Drawing.Point(105, 18 + 21 * (i - 1));
                    lbl.Visible = true;

                    NmTextBox tBox = NumericTextBox(i);
                    tBox.Location = new System.Drawing.Point(210, 15 + 21 * (i - 1));
                    tBox.Visible = true;
                }
            }
            else if (gi_frmat == 0)
            {
                // Format 0 only hides rows 3 to 5; it does not move the rows back or show the Auto
                // button again.
                for (int i = 3; i <= 5; i++)
                {
                    lbl_ModelNameObj(i).Visible = false;
                    NumericTextBox(i).Visible = false;
                }
            }
        }

        /// <summary>
        /// After Input
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nmTextBox_AfterInput(object sender, EventArgs e)
        {
            if (gf_Owner != null)
            {
                // The owner's status text is set even when the message is empty, so a valid entry
                // clears an earlier error.
                gf_Owner.set_stsMessage = Utils._errorMessage;
            }

            // Values are saved only when the shared input check left no error message.
            if (Utils._errorMessage == "")
            {
                DataAccess_Class CM_DB = new DataAccess_Class();

                // Controller
                int pi_Value = CM_DB.Get_ProtectFlag_Controllers(gi_CntrllrID, Utils._Series);

                // A protect flag of 0 allows the write, and that same 0 is passed on to
                // Ins_ControllerInfo.
                if (pi_Value == 0)
                {
                    STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_CntrllrID, STC_GLB.Cnvrt_int(0, nmTextBox1.Text), Utils._Series, pi_Value);
                }

                if (gi_AccessoryID > 0)
                {
                    pi_Value = CM_DB.Get_ProtectFlag_Controllers(gi_AccessoryID, Utils._Series);

                    if (pi_Value == 0)
                    {
                        STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_AccessoryID, STC_GLB.Cnvrt_int(0, nmTextBox2.Text), Utils._Series, pi_Value);
                    }
                }

                if (g_dtRow != null && STC_GLB.Cnvrt_int(0, g_dtRow["FormatKind"].ToString()) == 1)
                {
                    // AccessoryID2, AccessoryID3 and AccessoryID4 map to boxes 3, 4 and 5 (i + 1);
                    // columns holding 0 are skipped.
                    for (int i = 2; i <= 4; i++)
                    {
                        string fldName = string.Format("AccessoryID{0}", i);

                        int accId = STC_GLB.Cnvrt_int(0, g_dtRow[fldName].ToString());

                        if (accId > 0)
                        {
                            pi_Value = CM_DB.Get_ProtectFlag_Controllers(accId, Utils._Series);

                            if (pi_Value == 0)
                            {
                                NmTextBox tBox = NumericTextBox(i + 1);

                                STC_GLB.mgo_Dba.Ins_ControllerInfo(accId, STC_GLB.Cnvrt_int(0, tBox.Text), Utils._Series, pi_Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Model_No
        /// </summary>
        /// <param name="pi_LblNo"></param>
        private void Disp_ModelNo(int pi_LblNo)
        {
            string lbl_NM = "";
            // Label 1 uses the controller ID and any other number uses the accessory ID; an ID of
            // 0 leaves the label text, limits and visibility unchanged.
            int id = gi_CntrllrID;
            if (pi_LblNo != 1)
            {
                id = gi_AccessoryID;
            }

            if (id == 0)
                return;

            DataTable dt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, id);
            if (dt.Rows.Count > 0)
            {
                // Brand 0 picks CtrName_F, 1 picks CtrName_G, and any other value picks CtrName_X;
                // the same rule is repeated for the extra accessories below.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                {
                    lbl_NM = dt.Rows[0]["CtrName_F"].ToString();
                }
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                {
                    lbl_NM = dt.Rows[0]["CtrName_G"].ToString();
                }
                else
                {
                    lbl_NM = dt.Rows[0]["CtrName_X"].ToString();
                }

                if (pi_LblNo == 1)
                {
                    lbl_Title.Text = dt.Rows[0]["Message1"].ToString();

                    // Row 2's visibility follows the accessory ID of the controller's master row,
                    // replacing any value set earlier through AccessoryID.
                    gi_AccessoryID = STC_GLB.Cnvrt_int(0, dt.Rows[0]["AccessoryID"].ToString());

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

                    pictureBox1.Image = CM.get_ControllerPictureImage(dt.Rows[0]["Pict_FileName"].ToString());

                    if (pictureBox1.Image != null)
                        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

                    nmTextBox1.MaxLength = STC_GLB.Cnvrt_int(0, dt.Rows[0]["xLength"].ToString());
                    nmTextBox1.MaxValue = STC_GLB.Cnvrt_int(0, dt.Rows[0]["MaxValue"].ToString());
                    nmTextBox1.MinValue = STC_GLB.Cnvrt_int(0, dt.Rows[0]["MinValue"].ToString());

                    // Picture is hidden when CommonModule returns no image for Pict_FileName, and
                    // Zoom is applied only when an image exists.
                    if (pictureBox1.Image == null)
                    {
                        pictureBox1.Visible = false;
                    }
                    else
                    {
                        pictureBox1.Visible = true;
                    }
                }
                else if (pi_LblNo == 2)
                {
                    nmTextBox2.MaxLength = STC_GLB.Cnvrt_int(0, dt.Rows[0]["xLength"].ToString());
                    nmTextBox2.MaxValue = STC_GLB.Cnvrt_int(0, dt.Rows[0]["MaxValue"].ToString());
                    nmTextBox2.MinValue = STC_GLB.Cnvrt_int(0, dt.Rows[0]["MinValue"].ToString());

                    if (g_dtRow != null && STC_GLB.Cnvrt_int(0, g_dtRow["FormatKind"].ToString()) == 1)
                    {
                        for (int i = 2; i <= 4; i++)
                        {
                            // AccessoryID2 to AccessoryID4 fill rows 3 to 5. A row is shown
                            // whenever its ID is above 0, even if the master table has no row for
                            // it, and then its label keeps its old text.
                            NmTextBox tBox = NumericTextBox(i + 1);
                            Label lbl = lbl_ModelNameObj(i + 1);

                            string fldName = string.Format("AccessoryID{0}", i);
                            int accId = STC_GLB.Cnvrt_int(0, g_dtRow[fldName].ToString());

                            if (accId > 0)
                            {
                                DataTable dt_2 = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series, accId);
                                if (dt_2.Rows.Count > 0)
                                {
                                    tBox.MaxLength = STC_GLB.Cnvrt_int(0, dt_2.Rows[0]["xLength"].ToString());
                                    tBox.MaxValue = STC_GLB.Cnvrt_int(0, dt_2.Rows[0]["MaxValue"].ToString());
                                    tBox.MinValue = STC_GLB.Cnvrt_int(0, dt_2.Rows[0]["MinValue"].ToString());

                                    string accName = "";
                                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                                    {
                                        accName = dt_2.Rows[0]["CtrName_F"].ToString();
                                    }
                                    else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                                    {
                                        accName = dt_2.Rows[0]["CtrName_G"].ToString();
                                    }
                                    else
                                    {
                                        accName = dt_2.Rows[0]["CtrName_X"].ToString();
                                    }

                                    lbl.Text = accName;
                                }

                                tBox.Visible = true;
                                lbl.Visible = true;
                            }
                            else
                            {
                                tBox.Visible = false;
                                lbl.Visible = false;
                            }
                        }
                    }
                }

                // Both calls set the button text, so after a CntrllrID change the text comes from
                // the accessory's row when the accessory exists and from the controller's row
                // otherwise.
                butnAuto.Text = dt.Rows[0]["Message2"].ToString();
            }

            // When no master row is found, the label is set to an empty string.
            if (pi_LblNo == 1)
            {
                lbl_ModelName1.Text = lbl_NM;
            }
            else
            {
                lbl_ModelName2.Text = lbl_NM;
            }
        }

        /// <summary>
        /// 仕様
        /// </summary>
        private void Disp_Specification()
        {
            string wk_Spec="";

            // Joins the Message column of each spec row with CRLF, so three rows give three lines
            // and no rows give an empty box.
            DataTable dt = STC_GLB.mgo_Dba.Get_Controller_Spec(gs_Series, gi_CntrllrID);

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (wk_Spec == "")
                    wk_Spec = dt.Rows[i]["Message"].ToString();
                else
                    wk_Spec = wk_Spec + "\r\n" + dt.Rows[i]["Message"].ToString();
            }

            richTextBox1.Clear();
            richTextBox1.Text = wk_Spec;
        }

        /// <summary>
        /// 命令数設定表示
        /// </summary>
        private void Disp_ControllersNos()
        {
            nmTextBox1.Text = STC_GLB.mgo_Dba.get_ControlerNos(gi_CntrllrID, Utils._Series).ToString();
            // Box 2 is filled even when the accessory ID is 0, while boxes 3 to 5 are filled only
            // for accessory IDs above 0.
            nmTextBox2.Text = STC_GLB.mgo_Dba.get_ControlerNos(gi_AccessoryID, Utils._Series).ToString();

            if (g_dtRow != null && STC_GLB.Cnvrt_int(0, g_dtRow["FormatKind"].ToString()) == 1)
            {
                for (int i = 2; i <= 4; i++)
                {
                    string fldName = string.Format("AccessoryID{0}", i);

                    int accId = STC_GLB.Cnvrt_int(0, g_dtRow[fldName].ToString());

                    if (accId > 0)
                    {
                        NmTextBox tBox = NumericTextBox(i + 1);

                        tBox.Text = STC_GLB.mgo_Dba.get_ControlerNos(accId, Utils._Series).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 命令数算出 : Auto Caliculate
        /// </summary>
        private int CalcControllerNos(out int pi_Val)
        {
            int rtn = 0;
            // pi_Val of -99 tells the Auto button that no accessory count was computed; IDs not
            // listed in the switch return 0.
            pi_Val = -99;

            switch (gi_CntrllrID)
            {
                case 1: //GATEWAY
                case 11:
                case 12:
                    // Four network groups share one gateway, so 9 entries give ceil(9 / 4.0) = 3.
                    rtn = (int)Math.Ceiling((g_Net400.Count / 4.0));
                    break;
                case 2: //LON
                case 23:
                    rtn = g_Net400.Count;
                    break;
                case 3: //REMOCON
                    rtn = Calc_Group_Remocon(out pi_Val);
                    break;
                case 7: //REMOCON
                    rtn = Calc_Group_Remocon_J(out pi_Val);
                    break;
                case 5: //SIGAMP
                    rtn = Calc_SignalAmp();
                    break;
                case 10: //Sche_BASIC
                case 20:
                    rtn = g_Net128.Count;
                    break;
                case 13: //LM_SIMPLE
                    // One unit per 100 indoor units, so 250 gives ceil(2.5) = 3.
                    rtn = (int)Math.Ceiling(gi_IndoorNos / 100.0);
                    break;
            }

            return rtn;
        }
        #endregion


        #region Event

        /// <summary>
        /// Auto Calculate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butnAuto_Click(object sender, EventArgs e)
        {
            int pi_Val;
            int rtn = CalcControllerNos(out pi_Val);

            // A negative result, returned when the signal amplifier dialog is cancelled, leaves
            // every box and stored value unchanged.
            if (rtn >= 0)
            {
                DataAccess_Class CM_DB = new DataAccess_Class();

                nmTextBox1.Text = rtn.ToString();

                // Controller
                int pi_Value = CM_DB.Get_ProtectFlag_Controllers(gi_CntrllrID, Utils._Series);

                if (pi_Value == 0)
                {
                    STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_CntrllrID, STC_GLB.Cnvrt_int(0, nmTextBox1.Text), Utils._Series, pi_Value);
                }

                // Only the group remote cases set pi_Val to 0 or more, so for other IDs box 2 is
                // left as it is.
                if (pi_Val >= 0)
                {
                    nmTextBox2.Text = pi_Val.ToString();

                    if (gi_AccessoryID > 0)
                    {
                        pi_Value = CM_DB.Get_ProtectFlag_Controllers(gi_AccessoryID, Utils._Series);

                        if (pi_Value == 0)
                        {
                            STC_GLB.mgo_Dba.Ins_ControllerInfo(gi_AccessoryID, STC_GLB.Cnvrt_int(0, nmTextBox2.Text), Utils._Series, pi_Value);
                        }
                    }
                }

                // Focus goes back to the first box after the automatic fill.
                nmTextBox1.Focus();
            }
        }
        #endregion


        #region 命令数算出式
        /// <summary>
        /// 命令数算出 : Another Calculate
        /// </summary>
        private int Calc_LonControllor()
        {
            // Packs the indoor counts into groups of at most 128 in outdoor order, one group per
            // controller, and marks each row's DoFlg as it is taken.
            int rtn = 0; // LONコントローラ

            DataTable dt_outdr = STC_GLB.mgo_Dba.get_ConnectIndoorNos(Utils._Series);

            const int ln_MaxCount = 128;

            int li_rmNos = ln_MaxCount;

            bool lb_Count = true;

            while (lb_Count)
            {
                // Result is 0 or more when the next row fits, -1 when every row is used, and -99
                // when the next row does not fit. Example with counts 100, 50, 20: 100 fits (28
                // left), 50 does not, so rtn becomes 1 and the capacity resets; 50 and 20 then
                // fit, and the final -1 gives rtn 2.
                int rm_Total = get_OutdoorOrder_Number(dt_outdr, li_rmNos);

                if (rm_Total >= 0)
                {
                    li_rmNos -= rm_Total;
                }
                else if (rm_Total == -1)
                {
                    // Counts the last, partly filled group; an empty table therefore still returns
                    // 1.
                    rtn++;

                    lb_Count = false;
                }
                else
                {
                    rtn++;

                    li_rmNos = ln_MaxCount;
                }
            }

            return rtn;
        }

        /// <summary>
        /// Len connect Indooor number is calucated
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pi_rmNos"></param>
        /// <returns></returns>
        private int get_LargeNumber(DataTable pdt_Indoor, int pi_rmNos)
        {
            // Picks the largest unused INDR_IndexNos that fits pi_rmNos and marks it used; returns
            // -1 when none are left and -99 when none fit.
            int rtn = -99;

            DataView dv = new DataView(pdt_Indoor);
            dv.RowFilter = "DoFlg = 0";
            dv.Sort = "INDR_IndexNos DESC";

            if (dv.Count == 0)
            {
                rtn = -1;
            }
            else
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    int li_rmNos = STC_GLB.Cnvrt_int(0, dv[i]["INDR_IndexNos"].ToString());

                    if (li_rmNos <= pi_rmNos)
                    {
                        rtn = li_rmNos;

                        // Writing through the view changes the underlying table, so later calls
                        // and the filter skip this row.
                        dv[i]["DoFlg"] = 1;

                        break;
                    }
                }
            }

            return rtn;
        }

        private int get_OutdoorOrder_Number(DataTable pdt_Indoor, int pi_rmNos)
        {
            int rtn = -99;

            DataView dv = new DataView(pdt_Indoor);
            dv.RowFilter = "DoFlg = 0";
            dv.Sort = "Outdr_Index";

            if (dv.Count == 0)
            {
                rtn = -1;
            }
            else
            {
                // Only the first unused row in Outdr_Index order is tried, so rows are never
                // reordered to fill a gap.
                int li_rmNos = STC_GLB.Cnvrt_int(0, dv[0]["INDR_IndexNos"].ToString());

                if (li_rmNos <= pi_rmNos)
                {
                    rtn = li_rmNos;

                    dv[0]["DoFlg"] = 1;
                }
            }

            return rtn;
        }

        /// <summary>
        /// 命令数算出 : 信号アンプ
        /// </summary>
        private int Calc_SignalAmp()
        {
            int rtn = 0;
            // パイプ長合計（本配管＋枝管 ）
            Forms.Input_Form frm = new Forms.Input_Form();
            frm.StartPosition = FormStartPosition.CenterParent;
            // The total length is entered in a modal dialog and read back from its lbl_Lmgth label
            // text.
            frm.ShowDialog();

            if (frm.DialogResult == DialogResult.OK)
            {
                double ld_Harfly = STC_GLB.Cnvrt_Double(frm.Controls["lbl_Lmgth"].Text);

                double ld_Hflt = 3600; // ハーフレートリモコン      (SQ=Hf  SB=Mini)
                double ld_Refit = 500;  // リファイドリモコン        (SQ=Rf  SB=Slim)

                // When the standard unit column chosen by Utils._strPref[5] is 1, the alternative
                // pair of limits is used.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
                {
                    ld_Hflt = 11811;
                    ld_Refit = 1640;
                }

                int li_H_int = (int)Math.Floor(ld_Harfly / ld_Hflt);
                double li_H_Mod = ld_Harfly % ld_Hflt;

                int li_R_int = (int)Math.Floor(li_H_Mod / ld_Refit);

                // An exact multiple of the second limit, including a remainder of 0, needs one
                // fewer. With 3600 and 500: 8000 gives 2 and a remainder of 800, so 1, and 2 × 7 +
                // 1 = 15; 7200 gives 2 and a remainder of 0, so -1, and 13.
                if (li_H_Mod % ld_Refit == 0)
                {
                    li_R_int = li_R_int - 1;
                }

                int li_int = li_H_int * 7 + li_R_int;

                rtn = CM.Calc_SignalAmp(g_Net400);

                // Result is the larger of the network-based count from CommonModule and the
                // length-based count.
                if (rtn < li_int)
                {
                    rtn = li_int;
                }
            }
            else
            {
                // Cancelling the dialog returns -99, which makes the Auto button do nothing.
                rtn = -99;
            }

            frm.Dispose();

            return rtn;
        }

        /// <summary>
        /// 命令数算出 : 統括リモコン（旧）
        /// </summary>
        private int Calc_Group_Remocon(out int pi_Val)
        {
            int rtn = 0;
            pi_Val = 0;
            // 最大接続数（室内機）
            List<int> li_outdrList = new List<int>();

            // Each outdoor unit's entry is the sum of its indoor counts for kinds 0, 1 and 2.
            DataTable dt = STC_GLB.mgo_Dba.Get_ConnectedOutdrData(gs_Series);

            foreach (DataRow dr in dt.Rows)
            {
                string wk_outdrIndx = dr["Outdr_Index"].ToString();

                int li_rmNos = STC_GLB.mgo_Dba.get_IndoorNos(0, gs_Series, wk_outdrIndx);
                li_rmNos += STC_GLB.mgo_Dba.get_IndoorNos(1, gs_Series, wk_outdrIndx);
                li_rmNos += STC_GLB.mgo_Dba.get_IndoorNos(2, gs_Series, wk_outdrIndx);
                li_outdrList.Add(li_rmNos);
            }

            while (li_outdrList.Count > 0)
            {
                li_outdrList.Sort();

                int pi_frmNo = li_outdrList[0];

                li_outdrList.RemoveAt(0);

                int pi_endNo = 0;

                // The smallest entry under 32 is paired with the largest; anything above 32 goes
                // back into the list and costs 4, otherwise ceil(sum / 8) is added. Example [10,
                // 40]: 50 leaves 18 (pi_Val 4); 18 alone adds ceil(18 / 8.0) = 3, giving 2 and
                // pi_Val 7.
                if (pi_frmNo < 32 && li_outdrList.Count > 0)
                {
                    int li_Indx = li_outdrList.Count - 1;

                    pi_endNo = li_outdrList[li_Indx];

                    li_outdrList.RemoveAt(li_Indx);
                }

                int li_Tol = pi_endNo + pi_frmNo - 32;

                if (li_Tol > 0)
                {
                    li_outdrList.Add(li_Tol);
                    pi_Val += 4;
                }
                else
                {
                    pi_Val += (int)Math.Ceiling((pi_endNo + pi_frmNo) / 8.0);
                }

                // Each pass counts one controller; an empty table returns 0 with pi_Val 0.
                rtn++;
            }

            return rtn;
        }

        private int Calc_Group_Remocon_Old(out int pi_Val)
        {
            pi_Val = 0;
            // 最大接続数（室内機）
            int li_rmNos = STC_GLB.mgo_Dba.get_AllIndoorNos(0, gs_Series);

            li_rmNos += STC_GLB.mgo_Dba.get_AllIndoorNos(1, gs_Series);
            li_rmNos += STC_GLB.mgo_Dba.get_AllIndoorNos(2, gs_Series);

            // One unit per 8 indoor units and one per 32 for pi_Val, so 70 gives 9 and 3.
            int rtn = (int)Math.Ceiling(li_rmNos / 8.0);

            pi_Val = (int)Math.Ceiling(li_rmNos / 32.0);

            return rtn;
        }

        /// <summary>
        /// 命令数算出 : 統括リモコン（J仕様）
        /// </summary>
        private int Calc_Group_Remocon_J(out int pi_Val)
        {
            int rtn = 0;
            pi_Val = 0;
            // 冷媒系統
            rtn = STC_GLB.mgo_Dba.Get_RefrigerantSystem_Nos(Utils._Series);

            pi_Val = rtn;

            return rtn;
        }
        #endregion
        /// <summary>
        /// Moedl Name Label
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Label lbl_ModelNameObj(int index)
        {
            // Searches child controls too, because the labels sit inside panel1; an index outside
            // 1 to 5 finds nothing, and reading [0] then throws IndexOutOfRangeException.
            return (Label)this.Controls.Find(string.Format("lbl_ModelName{0}", index), true)[0];
        }

        /// <summary>
        /// INput
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private NmTextBox NumericTextBox(int index)
        {
            // Same lookup for the count boxes, so index must also be 1 to 5.
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

    }
}

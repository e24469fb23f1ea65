using System;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_SN
{
    // Members of SN_Outdoor_New_Form that its code calls. Radio buttons 1-2 are the refrigerants, 3, 4 and 10 the outdoor types (10 the
    // inverter chiller), 5-7 the outdoor position high/same/low, 8-9 the airflow/pressure range.
    public partial class SN_Outdoor_New_Form : Form
    {
        // コントロール取得--------------
        private NmTextBox NumericTextBox(int index)
        {
            return (NmTextBox)this.Controls.Find(string.Format("nmTextBox{0}", index), true)[0];
        }

        private RadioButton RdoBtn(int index)
        {
            return (RadioButton)this.Controls.Find(string.Format("radioButton{0}", index), true)[0];
        }

        private NewVRF.CustomTool.UnitLabel UnitLabel(int index)
        {
            return (NewVRF.CustomTool.UnitLabel)this.Controls.Find(string.Format("unitLabel{0}", index), true)[0];
        }

        /// <summary>
        /// 単位ラベルの設定: unitLabel{n} stands beside nmTextBox{n} (15 beside box 13).
        /// </summary>
        private void UnitLabel()
        {
            enm_Preference lenmPreference = enm_Preference.enm_Capacity;
            int li_MessageIndex = 0;
            int li_Idx = Utils.GetControlsNos(this, unitLabel1);
            for (int i = 1; i <= li_Idx; i++)
            {
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                        lenmPreference = enm_Preference.enm_Capacity;
                        li_MessageIndex = 0;
                        break;
                    case 4:
                        lenmPreference = enm_Preference.enm_IndoorCondition;
                        li_MessageIndex = 1;
                        break;
                    case 5:
                        lenmPreference = enm_Preference.enm_IndoorCondition;
                        li_MessageIndex = 2;
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 13:
                    case 14:
                        lenmPreference = enm_Preference.enm_Temperature;
                        li_MessageIndex = 0;
                        break;
                    case 9:
                        lenmPreference = enm_Preference.enm_Airflow;
                        li_MessageIndex = 0;
                        break;
                    case 10:
                        lenmPreference = enm_Preference.enm_Press;
                        li_MessageIndex = 0;
                        break;
                    case 11:
                    case 12:
                        lenmPreference = enm_Preference.enm_Length;
                        li_MessageIndex = 0;
                        break;
                    case 15:
                        lenmPreference = enm_Preference.eum_Pct;
                        li_MessageIndex = 0;
                        break;
                }
                UnitLabel(i).Preference = lenmPreference;
                UnitLabel(i).messageSubIndex = li_MessageIndex;
                UnitLabel(i).reflesh = 1;
            }
        }

        /// <summary>
        /// 入力桁数と上下限の設定 (boxes numbered as their unit labels)
        /// </summary>
        private void NumericTextBoxFormat()
        {
            NmTxtDigit lclsNmTxtD = new NmTxtDigit(33, 2);
            int lenmCounts = Utils.GetControlsNos(this, nmTextBox1);
            for (int i = 1; i <= lenmCounts; i++)
            {
                switch (i)
                {
                    case 1:
                    case 2:
                    case 3:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Capacity, 0, i);
                        break;
                    case 4:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 1, i);
                        break;
                    case 5:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_IndoorCondition, 2, i);
                        break;
                    case 6:
                    case 7:
                    case 8:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i);
                        break;
                    case 9:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Airflow, 0, i);
                        break;
                    case 10:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Press, 0, i);
                        break;
                    case 11:
                    case 12:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.enm_Length, 0, i);
                        // In ft the lengths are fractions ("26-1/4"), as NewVRF's outdoor dialog checks them.
                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                        {
                            NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.ftfraction;
                        }
                        break;
                    case 13:
                        lclsNmTxtD.Do_DigitFormat(enm_Preference.eum_Pct, 0, i);
                        break;
                }
                NumericTextBox(i).MaxLength = lclsNmTxtD.MaxLength;
                NumericTextBox(i).DecimalPlace = lclsNmTxtD.decimalDigit;
                NumericTextBox(i).MaxValue = lclsNmTxtD.maxVal;
                NumericTextBox(i).MinValue = lclsNmTxtD.minVal;
                NumericTextBox(i).UsedLimit = true;
                // A box with decimals takes a sign, as NewVRF's outdoor dialog sets it.
                NumericTextBox(i).AllowMinus = lclsNmTxtD.decimalDigit != 0;
            }
        }

        /// <summary>
        /// 冷媒ラジオボタン: the series' refrigerants (M_Refrigent_SN) on radios 1 and 2.
        /// </summary>
        private void set_rfrigerant_radiobutton()
        {
            DataTable dtb_SN = STC_GLB.mgo_Dba.Get_Refrigent_SN(Utils._Series);
            for (int i = 0; i < 2; i++)
            {
                if (dtb_SN != null && i < dtb_SN.Rows.Count)
                {
                    RdoBtn(i + 1).Text = dtb_SN.Rows[i]["Refg_Kind"].ToString();
                    RdoBtn(i + 1).Visible = true;
                }
                else
                {
                    RdoBtn(i + 1).Visible = false;
                }
            }
        }

        /// <summary>
        /// 室外機種類ラジオボタン: the series' outdoor types in select order on radios 3, 4 and 10;
        /// gs_OutdrTypes keeps their type codes in the same order.
        /// </summary>
        private void set_OutdoorType_radiobutton()
        {
            gdt_OutdrType = STC_GLB.mgo_Dba.Get_OutdoorType_SN(Utils._Series);
            for (int i = 0; i < gs_OutdrTypes.Length; i++)
            {
                int ti_Rdo = i + 3;
                if (i == 2)
                {
                    ti_Rdo = 10;
                }
                if (gdt_OutdrType != null && i < gdt_OutdrType.Rows.Count)
                {
                    gs_OutdrTypes[i] = gdt_OutdrType.Rows[i]["OutDR_Type"].ToString();
                    RdoBtn(ti_Rdo).Text = gdt_OutdrType.Rows[i]["Message"].ToString();
                    RdoBtn(ti_Rdo).Visible = true;
                }
                else
                {
                    gs_OutdrTypes[i] = "";
                    RdoBtn(ti_Rdo).Visible = false;
                }
            }
        }

        /// <summary>
        /// Save waits for a new calculation (button3 enables it again).
        /// </summary>
        private void DisableObject()
        {
            button2.Enabled = false;
        }

        /// <summary>
        /// 冷媒・室外機種類の選択: the checked refrigerant and outdoor type give the indoor type list.
        /// </summary>
        private void radioButton_Click(object sender, EventArgs e)
        {
            for (int i = 1; i <= 2; i++)
            {
                if (RdoBtn(i).Checked)
                {
                    gs_Refg_Kind = RdoBtn(i).Text;
                }
            }
            int[] wi_TypeRdo = new int[] { 3, 4, 10 };
            for (int i = 0; i < wi_TypeRdo.Length; i++)
            {
                if (RdoBtn(wi_TypeRdo[i]).Checked)
                {
                    gs_OutdrType = gs_OutdrTypes[i];
                }
            }
            int wi_No = STC_GLB.Cnvrt_int(0, Utils.getNumeric(((RadioButton)sender).Name));
            if (wi_No == 3 || wi_No == 4 || wi_No == 10)
            {
                OutdoorType_RadioButton_CheckedChanged(sender, e);
            }
            DIF.Make_CombBox_DidtZone(combType, 13, new string[] { Utils._Series, gs_Refg_Kind, gs_OutdrType });
            combType_SelectedIndexChanged(combType, null);
        }

        /// <summary>
        /// 室外機の位置 (5:上 6:同 7:下 = Position 0, 1, 2): the same level has no height difference.
        /// </summary>
        private void radioButton_hiLow_Click(object sender, EventArgs e)
        {
            for (int i = 5; i <= 7; i++)
            {
                if (RdoBtn(i).Checked)
                {
                    gi_pstion = i - 5;
                }
            }
            if (gi_pstion == 1)
            {
                NumericTextBox(12).Text = "0";
                NumericTextBox(12).Enabled = false;
            }
            else
            {
                NumericTextBox(12).Enabled = true;
            }
            draw_InxerterChiller_Pipe();
        }

        /// <summary>
        /// 配管図: the picture of the chosen outdoor position.
        /// </summary>
        private void draw_Pipe()
        {
            switch (gi_pstion)
            {
                case 0:
                    this.pictureBox_Pipe.Image = VRF_SN.Properties.Resources.Pipe_Higher_SN;
                    break;
                case 2:
                    this.pictureBox_Pipe.Image = VRF_SN.Properties.Resources.Pipe_Lower_SN;
                    break;
                default:
                    this.pictureBox_Pipe.Image = VRF_SN.Properties.Resources.Pipe_Same_SN;
                    break;
            }
        }

        /// <summary>
        /// 室内・室外温度の範囲チェック (boxes 4, 6, 7, 8 against the limits NumericTextBoxFormat set)
        /// </summary>
        private bool Check_InOutTemp()
        {
            string ws_Msg;
            int[] wi_Box = new int[] { 4, 6, 7, 8 };
            for (int i = 0; i < wi_Box.Length; i++)
            {
                NmTextBox mTb = NumericTextBox(wi_Box[i]);
                if (mTb.Enabled && !mTb.InputCheck(out ws_Msg))
                {
                    STC_GLB.StsStrp_NG(this.stsStrip, ws_Msg);
                    mTb.set_errorProvider = ws_Msg;
                    mTb.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 機種の選択をやり直す: the indoor and outdoor models are cleared when the type changes.
        /// </summary>
        private void reset_Indr_Outdr_Model()
        {
            gi_INDR_Model = 0;
            gi_OutDR_Model = 0;
            comb_IndrModel.DataSource = null;
            comb_OutdrModel.DataSource = null;
            lbl_IndrModel.Text = "";
            lbl_OutdrModel.Text = "";
        }

        /// <summary>
        /// 入力後の処理: the input check's message goes to the status bar; a changed value is
        /// calculated again, and so is the shown value a refused one gave way to (its restore
        /// disabled Save, nmTextBox_TextChanged). A box left unchanged leaves the status bar as it
        /// is: clearing a message pumps the events (DoEvents) while a click moves the focus, and
        /// that click (OK after a refusal) was lost.
        /// </summary>
        private void nmTextBox_AfterInput(object sender, EventArgs e)
        {
            NmTextBox mTb = (NmTextBox)sender;
            string ws_Msg = Utils._errorMessage;
            if (ws_Msg == "" && mTb.isModified)
            {
                STC_GLB.initStsStrp(this.stsStrip);
            }
            if ((mTb.isModified || ws_Msg != "") && !gb_LoadFlg)
            {
                disp_LabelReqTC();
                button_Click(button3, null);
            }
            if (ws_Msg != "")
            {
                STC_GLB.StsStrp_NG(this.stsStrip, ws_Msg);
            }
        }

        /// <summary>
        /// A changed value waits for a new calculation before it can be saved.
        /// </summary>
        private void nmTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!gb_LoadFlg)
            {
                button2.Enabled = false;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// 外気処理ユニット新規／変更
    /// An outdoor-air unit (INDR_Type 30000) on CF_Indoor_New, as Indoor_New_Form is for a normal
    /// unit: name, comment, model (air flow and static pressure), remote controller, the outside
    /// air of cooling (DBT and humidity) and heating, and the blow-out (inside) temperatures.
    /// A new unit's required capacities are worked out by Outdoor_Capa_Class from the model, the
    /// blow-out index and the outside air, and written with setOutAirData2DBGrid; a change
    /// (pi_Mode 1, 2 for several units) goes through SetModOAUData2gdtIndoor. OK closes with
    /// DialogResult.OK, which the piping screen reads.
    /// </summary>
    public class OATNew_Form : OKCancel_Form
    {
        private const int gci_OAU = 30000;
        private int gi_Mode;
        private CF_Indoor_New gCF_Indoor_New = new CF_Indoor_New();
        private TextBox txt_Name = new TextBox { Location = new Point(130, 12), Width = 200, MaxLength = 50 };
        private TextBox txt_Address = new TextBox { Location = new Point(130, 40), Width = 200, MaxLength = 50 };
        private ComboBox combModel = new ComboBox { Location = new Point(130, 68), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private ComboBox combRC = new ComboBox { Location = new Point(130, 96), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private NmTextBox nmTextBox1 = new NmTextBox { Location = new Point(130, 136), Width = 70, TextAlign = HorizontalAlignment.Right };
        private NmTextBox nmTextBox2 = new NmTextBox { Location = new Point(260, 136), Width = 70, TextAlign = HorizontalAlignment.Right };
        private ComboBox cmbCoolingInside = new ComboBox { Location = new Point(130, 164), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private NmTextBox nmTextBox3 = new NmTextBox { Location = new Point(130, 204), Width = 70, TextAlign = HorizontalAlignment.Right };
        private ComboBox cmbHeatingInside = new ComboBox { Location = new Point(130, 232), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        private Label lbl_Insd_DBT = new Label { Location = new Point(130, 264), AutoSize = true };
        private Label lbl_Insd_WBT = new Label { Location = new Point(260, 264), AutoSize = true };
        private Label lbl_Message = new Label { Location = new Point(12, 292), Size = new Size(330, 32), ForeColor = Color.Red };

        public OATNew_Form(int pi_Mode) : base(new Size(350, 370))
        {
            gi_Mode = pi_Mode;
            gCF_Indoor_New.Mode = pi_Mode;
            gCF_Indoor_New.FutureFlag = 0;
            Text = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString();
            Controls.AddRange(new Control[] { txt_Name, txt_Address, combModel, combRC, nmTextBox1, nmTextBox2, cmbCoolingInside, nmTextBox3, cmbHeatingInside, lbl_Insd_DBT, lbl_Insd_WBT, lbl_Message });
            string ls_Temp = Utils._Unit_temp[STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Temperature"].ToString())];
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9), 12, 12);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(13), 12, 40);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(5), 12, 68);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(60026), 12, 96);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7032), 12, 136);
            AddLabel(ls_Temp, 204, 136);
            AddLabel(Utils.Get_stringUnit(8, STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["IndoorCondition"].ToString()), 2), 334, 136);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7033), 12, 164);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7034), 12, 204);
            AddLabel(ls_Temp, 204, 204);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7035), 12, 232);
            AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7036), 12, 264);
            Load += OATNew_Form_Load;
            cmbCoolingInside.SelectedIndexChanged += (s, e) => Disp_InsideTemp();
            combModel.SelectedIndexChanged += (s, e) => Disp_InsideTemp();
        }

        public List<string> ModOutdrIndxes
        {
            set { gCF_Indoor_New.ModOutdrIndxes = value; }
        }

        public List<int> ModIndrIndxes
        {
            set { gCF_Indoor_New.ModIndrIndxes = value; }
        }

        private void OATNew_Form_Load(object sender, EventArgs e)
        {
            gCF_Indoor_New.Txt_Name = txt_Name;
            gCF_Indoor_New.Txt_Address = txt_Address;
            gCF_Indoor_New.CombModel = combModel;
            gCF_Indoor_New.CombRC = combRC;
            gCF_Indoor_New.NmTextBox1 = nmTextBox1;
            gCF_Indoor_New.NmTextBox2 = nmTextBox2;
            gCF_Indoor_New.NmTextBox3 = nmTextBox3;
            gCF_Indoor_New.CombCoolInside = cmbCoolingInside;
            gCF_Indoor_New.CombHeatInside = cmbHeatingInside;
            gCF_Indoor_New.label_Insd_DBT = lbl_Insd_DBT;
            gCF_Indoor_New.label_Insd_WBT = lbl_Insd_WBT;

            NmTxtDigit lo_Digit = new NmTxtDigit(1, 2);
            NmTextBox[] lo_Boxes = { nmTextBox1, nmTextBox2, nmTextBox3 };
            for (int i = 0; i < lo_Boxes.Length; i++)
            {
                if (i < 2)
                {
                    lo_Digit.Do_DigitFormat(enm_Preference.enm_IndoorCondition, i + 1, i + 1);
                }
                else
                {
                    lo_Digit.Do_DigitFormat(enm_Preference.enm_Temperature, 0, i + 1);
                }
                lo_Boxes[i].MaxLength = lo_Digit.MaxLength;
                lo_Boxes[i].DecimalPlace = lo_Digit.decimalDigit;
                lo_Boxes[i].CheckedKind = lo_Digit.decimalDigit == 0 ? NmTextBox.InputCheckedKind.Integer : NmTextBox.InputCheckedKind.Decimal;
            }

            // The lists first, as disp_NewUAUnit selects the stored or default entries in them.
            int li_Multi = gi_Mode == 2 ? 1 : 0;
            string ls_F = Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString();
            STC_GLB.mgo_Dba.Make_OAUFlwPressCombBox(combModel, Utils._Series, li_Multi);
            STC_GLB.mgo_Dba.Make_CombBox(combRC, 3, new string[] { Utils._Series, gci_OAU.ToString() }, new int[] { li_Multi });
            STC_GLB.mgo_Dba.Make_OAUInsTmpCombBox(cmbCoolingInside, new string[] { "C", ls_F }, li_Multi);
            STC_GLB.mgo_Dba.Make_OAUInsTmpCombBox(cmbHeatingInside, new string[] { "H", ls_F }, li_Multi);
            gCF_Indoor_New.disp_NewUAUnit(gi_Mode, gci_OAU);
            Disp_InsideTemp();
        }

        /// <summary>
        /// The blow-out air of cooling for the chosen model and inside index at the typed outside
        /// air, as the change of a unit works it out (Outdoor_Capa_Class, M_OAU_InsEntpy); the
        /// cooling and sensible capacities (kW) come back.
        /// </summary>
        private double[] Disp_InsideTemp()
        {
            double[] ld_Capa = new double[3];
            lbl_Insd_DBT.Text = "";
            lbl_Insd_WBT.Text = "";
            if (combModel.SelectedItem == null || cmbCoolingInside.SelectedItem == null || !STC_GLB.Isnumeric(nmTextBox1.Text) || !STC_GLB.Isnumeric(nmTextBox2.Text))
            {
                return ld_Capa;
            }
            UnitConversion UC = new UnitConversion();
            Outdoor_Capa_Class OC = new Outdoor_Capa_Class();
            string ls_Model = ((DataRowView)combModel.SelectedItem)["ValueMember"].ToString();
            int li_Idx = STC_GLB.Cnvrt_int(0, ((DataRowView)cmbCoolingInside.SelectedItem)["ValueMember"].ToString());
            double ld_DBT, ld_WBT, ld_Hmdty;
            UC.Cnvert_DBTWBT_IndrCondition(nmTextBox1.Text, nmTextBox2.Text, out ld_DBT, out ld_WBT);
            OC.Calc_OutdoorAirUnitCapa_Cooling(ls_Model, li_Idx, ld_DBT, ld_WBT, out ld_Capa[0], out ld_Hmdty);
            ld_Capa[2] = OC.Calc_OutdoorAirUnitCapa_SC(ls_Model, li_Idx, ld_DBT, ld_WBT);
            DataTable ldt = STC_GLB.mgo_Dba.Get_OAU_InsideBlow_Enthalpy("C", li_Idx);
            if (ldt.Rows.Count > 0)
            {
                double ld_InDBT = STC_GLB.Cnvrt_Double(ldt.Rows[0]["DBT_C"].ToString());
                lbl_Insd_DBT.Text = UC.CnvertTempDegC2Act(ld_InDBT);
                lbl_Insd_WBT.Text = UC.CnvertTempDegC2Act(OC.CnvertDB2WBTemp(ld_InDBT, ld_Hmdty, false));
            }
            if (cmbHeatingInside.SelectedItem != null && STC_GLB.Isnumeric(nmTextBox3.Text))
            {
                ld_Capa[1] = OC.Calc_OutdoorAirUnitCapa_Heating(ls_Model, STC_GLB.Cnvrt_int(0, ((DataRowView)cmbHeatingInside.SelectedItem)["ValueMember"].ToString()), UC.CnvertTemperatureDegC(nmTextBox3.Text));
            }
            return ld_Capa;
        }

        protected override bool Apply()
        {
            UnitConversion UC = new UnitConversion();
            if (gi_Mode <= 1)
            {
                lbl_Message.Text = gCF_Indoor_New.checkInputData_OAU();
                if (lbl_Message.Text != "")
                {
                    return false;
                }
            }
            if (gi_Mode == 0)
            {
                double[] ld_Capa = Disp_InsideTemp();
                if (gCF_Indoor_New.setOutAirData2DBGrid(UC.CnvertKW2ActCapacity(ld_Capa[0]), UC.CnvertKW2ActCapacity(ld_Capa[1]), UC.CnvertKW2ActCapacity(ld_Capa[2])) != 0)
                {
                    lbl_Message.Text = Utils.get_ErrorMessage(ErrorMessageType.noSelectError, STC_GLB.mgo_Dba.Get_Language(5));
                    return false;
                }
            }
            else
            {
                gCF_Indoor_New.SetModOAUData2gdtIndoor();
            }
            return true;
        }
    }
}

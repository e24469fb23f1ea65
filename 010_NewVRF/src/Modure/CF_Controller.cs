/*
 * Fills the ControllerUnit controls on an owner form from the current series' controller table,
 * and refreshes those units on any given form. OwnerForm must be set before InitializeControl
 * runs, because each table row is matched to a unit found by name on that form.
 */
namespace NewVRF.Modure {
    using ClsSTC_GLB;
    using CustomTool;
    using NewVRF;
    using NewVRF.CustomTool;
    using NewVRF.Forms;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public class CF_Controller
    {
        /// <summary>
        /// This default form has no child controls, so every name lookup fails until OwnerForm is
        /// set.
        /// </summary>
        private Form gForm = new Form();

        public Form OwnerForm
        {
            set
            {
                this.gForm = value;
            }
        }

        public void InitializeControl(int pi_Kind)
        {
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
            int allIndoorNos = STC_GLB.mgo_Dba.get_AllIndoorNos(Utils._Series, "");
            CommonModule module = new CommonModule();
            // The four network lists are computed once and shared by every unit filled below.
            List<int[]> net = module.CalcNetworkInfo(0, Utils._Series, 100, 400);
            List<int[]> nettwork128 = module.CalcNetworkInfo(0, Utils._Series, 100, 128);
            List<int[]> netR32 = module.CalcNetworkInfo(1, Utils._Series, 0x20, 128);
            List<int[]> networ64 = module.CalcNetworkInfo(0, Utils._Series, 8, 0x40);
            DataTable table = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
            for (int i = 0; i < table.Rows.Count; i++)
            {
                // DispOrder picks the unit, so a row with DispOrder 3 fills the control named
                // controllerUnit3.
                int index = STC_GLB.Cnvrt_int(0, table.Rows[i]["DispOrder"].ToString());
                ControllerUnit unit = this.ContrlrObj(index);
                unit.CUInfo = table.Rows[i];
                unit.ControllerFormat = STC_GLB.Cnvrt_int(0, table.Rows[i]["FormatKind"].ToString());
                unit.CntrllrID = STC_GLB.Cnvrt_int(0, table.Rows[i]["CntrllrID"].ToString());
                if (pi_Kind == 0)
                {
                    // Only kind 0 links the unit back to its owner, which must then be a
                    // Controller_Form or the cast throws.
                    unit.OwnerForm = (Controller_Form) this.gForm;
                }
                unit.IndoorNos = allIndoorNos + module.Get_NetworkConverterNos();
                unit.Series = Utils._Series;
                unit.Net400 = net;
                unit.Net128 = nettwork128;
                unit.NetR32 = netR32;
                unit.Net64 = networ64;
                // A btnMsg_No of 0 hides the unit's button, and any other value shows it.
                if (STC_GLB.Cnvrt_int(0, table.Rows[i]["btnMsg_No"].ToString()) == 0)
                {
                    unit.ButtonVisible = false;
                }
                else
                {
                    unit.ButtonVisible = true;
                }
                unit.Visible = true;
            }
        }

        private ControllerUnit ContrlrObj(int index)
        {
            // The search includes nested child controls, and if no control has the name, indexing
            // the empty result throws.
            return (ControllerUnit) this.gForm.Controls.Find(string.Format("controllerUnit{0}", index), true)[0];
        }

        public void redispCntrllrID(Form pf_DispForm)
        {
            foreach (Control control in Utils.GetAllControls(pf_DispForm))
            {
                // This matches on the runtime type's simple name, so subclasses of ControllerUnit
                // are skipped.
                if (control.GetType().Name.ToString() == enm_Control.ControllerUnit.ToString())
                {
                    ((ControllerUnit) control).reDispSpec();
                }
            }
        }
    }
}

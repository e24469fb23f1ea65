/*
 * Fills in the controller units on an owner form from the current series' database rows, then lets
 * their displayed specs be refreshed. The owner form has to be set first, because every unit
 * lookup searches that form's controls. InitializeControl saves the series data, reads the
 * indoor-unit count and the controller rows, and writes each row into the unit matching its
 * display order. redispCntrllrID later visits every unit on a form.
 */
using NewVRF;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
namespace VRF_FM //VRF F/M
{
    public class FM_Controller
    {
        /// <summary>
        /// Placeholder form until OwnerForm replaces it; lookups against it find nothing.
        /// </summary>
        private Form gForm = new Form();

        #region    form property
        public Form OwnerForm
        {
            set
            {
                gForm = value;
            }
        }
        #endregion

        #region    public here
        /// <summary>
        /// Units get a back reference to the owner form only for the FM kind; the `as` cast yields
        /// null if gForm is another form type.
        /// </summary>
        public void InitializeControl(int pi_Kind)
        {
            ///여기	Controller DB 미리 저장하게 한다.
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
            int ln = STC_GLB.mgo_Dba.get_AllIndoorNos($"{Utils._Series}", "");
            DataTable Dt = STC_GLB.mgo_Dba.Get_ControllerMS($"{Utils._Series}");      //원격제어기 갯수.. 
            for (int i = 0; i < Dt.Rows.Count; i++)
            {
                // For example, DispOrder 3 targets the control named FM_ControllerUnit3.
                int li_Idx = STC_GLB.Cnvrt_int(0, Dt.Rows[i]["DispOrder"].ToString());
                FM_ControllerUnit loc_Unit = ContrlrObj(li_Idx);
                loc_Unit.CntrllrID = STC_GLB.Cnvrt_int(0, Dt.Rows[i]["CntrllrID"].ToString());
                if (pi_Kind == (int)enmInitKing.FM)
                {
                    loc_Unit.FM_OwnerForm = gForm as FM_Controller_Form;
                }
                loc_Unit.IndoorNos = ln;
                loc_Unit.Series = Utils._Series;
                int _BtnCnt = STC_GLB.Cnvrt_int(0, Dt.Rows[i]["btnMsg_No"].ToString());
                if (_BtnCnt == 0)
                    loc_Unit.ButtonVisible = false;
                else
                    loc_Unit.ButtonVisible = true;
                loc_Unit.Visible = true;
            }
        }

        private FM_ControllerUnit ContrlrObj(int index)
        {
            // Find also searches nested containers; indexing [0] throws IndexOutOfRangeException
            // when no control has that name.
            return gForm.Controls.Find(string.Format("FM_ControllerUnit{0}", index), true)[0] as FM_ControllerUnit;
        }

        public void redispCntrllrID(Form pf_DispForm)
        {
            Control[] loc_Ctl;
            loc_Ctl = Utils.GetAllControls(pf_DispForm);
            foreach (Control el in loc_Ctl)
            {
                // Matches on the runtime type's name, so subclasses of FM_ControllerUnit are
                // skipped.
                if (el.GetType().Name == enm_Control.FM_ControllerUnit.ToString())
                {
                    (el as FM_ControllerUnit).reDispSpec();    //여기하면 에러남		(주의)반드시 DB저장한 후에 실행할 것
                }
            }
        }
        #endregion
    }
}

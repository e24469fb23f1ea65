/*
 * Fills the controller page from controller master rows for the current series. On Load it sets
 * captions, hides every unit control, saves data, reads the indoor count, then binds each row to
 * the unit named by its DispOrder and shows it. Units with ID 21 or 22 subscribe to
 * UpdateCntrllrNos, so a change in one marks every such unit for an update.
 */
using System;
using System.Windows.Forms;
using NewVRF.CustomTool;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NetCntllerNosEventHandler = VRF_ML.NetCntllerNosEventHandler;

namespace VRF_SN
{
    public partial class SN_Controller_Form : SN_Base_Form
    {
        public SN_Controller_Form()
        {
            InitializeComponent();

            // DisplayNo must be set before Load fires, because disp_Label_Caption uses it as the
            // key for the caption lookup.
            this.DisplayNo = enm_MenuNo.SN_Controller;

            Panel_Scroll();

            this.Load += new EventHandler(Controller_Form_Load);
        }
        #region Event

        /// <summary>
        /// Turns on scrolling for panel2 with a 10-pixel margin and a 100 by 100 minimum scroll
        /// area.
        /// </summary>
        private void Panel_Scroll()
        {
            panel2.AutoScroll = true;

            panel2.AutoScrollMargin = new System.Drawing.Size(10, 10);
            panel2.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            panel2.AutoScrollPosition = new System.Drawing.Point(-50, 50);
        }

        /// <summary>
        /// 확장 컨트롤명 Redispaly
        /// </summary>
        public void redispCntrllrID()
        {
            // Only controls whose type name equals the ControllerUnit enum text get reDispSpec.
            foreach (Control ctrl in Utils.GetAllControls(_DispForm))
            {
                if (ctrl.GetType().Name == enm_Control.ControllerUnit.ToString())
                {
                    ((ControllerUnit)ctrl).reDispSpec();
                }
            }
        }


        /// <summary>
        /// 추가실내기 Num 이 변경됨에 따라 그룹제어를 체크하여 액자제어기에 Update한다.
        /// </summary>
        /// <param name="sender"></param>
        private void SN_ControllerUnit_UpdateCntrllrNos(object sender)
        {
            SN_ControllerUnit CntrllerUint = (SN_ControllerUnit)sender;

            // Only IDs 21 and 22 propagate; rows are re-read so every unit holding either ID, the
            // sender included, gets UpdateCntrllerNos set to true.
            if (CntrllerUint.CntrllrID == 21 || CntrllerUint.CntrllrID == 22)
            {
                System.Data.DataTable dt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);

                for (int ai = 0; ai < dt.Rows.Count; ai++)
                {
                    // A row with ID 21 or 22 but a DispOrder that matches no unit name makes
                    // ContrlrObj throw.
                    int aq_CntrllrID = STC_GLB.Cnvrt_int(0, dt.Rows[ai]["CntrllrID"].ToString());

                    if (aq_CntrllrID == 21 || aq_CntrllrID == 22)
                    {
                        //현재 컨트롤 인덱스
                        int disporder = STC_GLB.Cnvrt_int(0, dt.Rows[ai]["DispOrder"].ToString());

                        ((SN_ControllerUnit)ContrlrObj(disporder)).UpdateCntrllerNos = true;
                    }
                }
            }
        }

        #endregion

        #region Function

        private void Controller_Form_Load(object sender, EventArgs e)
        {
            // Captions and the menu button come first, then data binding, and positioning last so
            // it overrides the designer layout.
            disp_Controls_Caption();

            disp_Label_Caption();

            ChangeMenuBtnBackColor((int)enm_MenuNo.SN_Controller);

            InitializeControl();

            Object_Position();
        }

        /// <summary>
        /// These positions replace the designer values (39,15) and (36,40).
        /// </summary>
        private void Object_Position()
        {
            label1.Location = new System.Drawing.Point(35, 3);
            panel3.Location = new System.Drawing.Point(33, 23);

            label1.Visible = true;
            panel3.Visible = true;
        }

        /// <summary>
        /// Labels Captions 표시
        /// </summary>
        private void disp_Label_Caption()
        {
            label1.Text = STC_GLB.mgo_Dba.Get_Language((int)this.DisplayNo, 1, 1, 1);
        }

        private void InitializeControl()
        {
            // Every unit from 1 to cnt starts hidden, so only units that match a row are shown
            // again below.
            int cnt = Utils.GetControlsNos(this, SN_ControllerUnit1);

            // Controller Display 위치 최초 Hide
            for (int i = 0; i < cnt; i++)
            {
                ContrlrObj(i + 1).Visible = false;
            }

            // Save Data to Mdb
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);

            // 실내기 종류별 Num 을 Bit로 합산
            int indoorNos = STC_GLB.mgo_Dba.get_AllIndoorNos(Utils._Series, "");

            // One row per controller; DispOrder 2 binds the row to SN_ControllerUnit2.
            System.Data.DataTable dt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
            for (int ai = 0; ai < dt.Rows.Count; ai++)
            {
                //현재 컨트롤 인덱스
                int disporder = STC_GLB.Cnvrt_int(0, dt.Rows[ai]["DispOrder"].ToString());

                SN_ControllerUnit controllerUnit = ((SN_ControllerUnit)ContrlrObj(disporder));

                //Controller 속성-ID
                controllerUnit.CntrllrID = STC_GLB.Cnvrt_int(0, dt.Rows[ai]["CntrllrID"].ToString());

                controllerUnit.SN_OwnerForm = this;

                controllerUnit.IndoorNos = indoorNos;

                controllerUnit.Series = Utils._Series;

                // Mode 1일 경우 Main, Sub 버튼 숨김
                int btnNo = STC_GLB.Cnvrt_int(0, dt.Rows[ai]["btnMsg_No"].ToString());
                // In Mode 1, IDs 21 and 22 get btnNo 0 whatever btnMsg_No holds; for example ID 21
                // with btnMsg_No 3 ends up with its button hidden.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Mode"].ToString()) == 1)
                {
                    if (controllerUnit.CntrllrID == 21 || controllerUnit.CntrllrID == 22)
                    {
                        btnNo = 0;
                    }
                }

                // Outside that case, btnMsg_No 0 hides the button and any other value shows it.
                if (btnNo == 0)
                {
                    controllerUnit.ButtonVisible = false;
                }
                else
                {
                    controllerUnit.ButtonVisible = true;
                }

                controllerUnit.Visible = true; // Display

                //그룹일때 인원이 바뀔때
                if (controllerUnit.CntrllrID == 21 || controllerUnit.CntrllrID == 22)
                {
                    // Subscribed once per Load for group units, so their number changes reach
                    // SN_ControllerUnit_UpdateCntrllrNos.
                    controllerUnit.UpdateCntrllrNos += new NetCntllerNosEventHandler(SN_ControllerUnit_UpdateCntrllrNos);
                }
            }
        }

        private SN_ControllerUnit ContrlrObj(int index)
        {
            // The search includes nested controls, and names are 1-based; taking the first match
            // throws IndexOutOfRangeException when no control has that name.
            return (SN_ControllerUnit)Controls.Find(String.Format("SN_ControllerUnit{0}", index), true)[0];
        }

        #endregion
    }
}

/*
 * Shows the controller screen: the designer's three ML_ControllerUnit panels sit inside a
 * scrollable panel, and each is bound at load time to one row of the controller master table for
 * the current series. The constructor sets display number 5 and turns on scrolling. The Load
 * handler then fills the captions, hides every unit and shows again only those that a row's
 * DispOrder names. Units with controller ID 21 or 22 raise UpdateCntrllrNos, and the handler flags
 * every 21/22 unit together so both change in step. ContrlrObj finds each unit by name.
 */
using System.Drawing;
using System.Data;
using System;
using System.Windows.Forms;
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;
namespace VRF_ML
{
	//-----------------------------------------------------------------------------------------------
	// Module      : ML_Controller_Form.cs
	// Description : ML_Controller.bmp表示フォーム
	//-----------------------------------------------------------------------------------------------
	public partial class ML_Controller_Form: ML_Base_Form
	{
		//-----------------------------------------------------------------------------------------------
		// コンストラクタ
		//-----------------------------------------------------------------------------------------------
		public ML_Controller_Form()
		{
			// This must run first, because it creates the label, inner panel and units that
			// Panel_Scroll and the Load handler use.
			InitializeComponent();
            // ディスプレイNo設定
            this.DisplayNo = 5;
            // パネルスクロール作成
            this.Panel_Scroll();
            // The data work is deferred to Load, so captions, the master table and positions are
            // read when the form is about to show.
            this.Load += this.Controller_Form_Load;
        }
        //-----------------------------------------------------------------------------------------------
        // 制御回路の名称表示対応
        // パネルスクロールの有効化
        //-----------------------------------------------------------------------------------------------
        private void Panel_Scroll() {
			//マージンと表示位置
			this.panel2.AutoScroll = true;
			// The margin and minimum size decide when panel2 shows scrollbars: once its client
			// area is smaller than 100x100, or a child reaches past it plus the 10-pixel margin.
			this.panel2.AutoScrollMargin = new Size(10, 10);
			this.panel2.AutoScrollMinSize = new Size(100, 100);
			this.panel2.AutoScrollPosition = new Point(- 50, 50);
		}
        //-----------------------------------------------------------------------------------------------
        // 制御回路の名称表示対応に伴い、途中、水冷式に切り替えた場合の対応処理の為の再表示
        // 停止コードがビットステータスの場合には、「水冷式」の表示の有無で表示内容が変わるため
        //-----------------------------------------------------------------------------------------------
        public void redispCntrllrID() {
			// This walks every control under _DispForm, not this form, so it reaches
			// ControllerUnit instances however deeply they are nested.
			foreach (Control ctl in Utils.GetAllControls(_DispForm))
			{
				// The match is on the short type name string, so a control whose class name
				// differs (even a subclass) is skipped.
				if (ctl.GetType().Name == enm_Control.ControllerUnit.ToString())
				{
					((ControllerUnit) ctl).reDispSpec();
				}
			}
        }
        //-----------------------------------------------------------------------------------------------
        // [システム制御回路] ユーザが制御回路台数UPを検知したために、制御回路台数を＋１する
        //-----------------------------------------------------------------------------------------------
        private void ML_ControllerUnit_UpdateCntrllrNos(System.Object sender) {
            // The sender must be an ML_ControllerUnit, or the cast throws InvalidCastException.
            // Only IDs 21 and 22 lead to any update.
            ML_ControllerUnit ml_ControllerUnit = (ML_ControllerUnit)sender;
            if (ml_ControllerUnit.CntrllrID == 21 || ml_ControllerUnit.CntrllrID == 22) {
				// [システム制御回路] ユーザが制御回路台数UPを検知したために、制御回路台数を＋１する
				DataTable dt_ControllerMS = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
				// The master table is read again instead of flagging only the sender, so a change
				// on one system controller flags both. For example, rows (21, DispOrder 2) and
				// (22, DispOrder 3) set UpdateCntrllerNos on ML_ControllerUnit2 and
				// ML_ControllerUnit3.
				for (int intLoop = 0; intLoop < dt_ControllerMS.Rows.Count; intLoop++){
					int tempID = STC_GLB.Cnvrt_int(0, dt_ControllerMS.Rows[intLoop]["CntrllrID"].ToString());
					if (tempID == 21 || tempID == 22) {
						int dispOrder = STC_GLB.Cnvrt_int(0, dt_ControllerMS.Rows[intLoop]["DispOrder"].ToString());
                        ContrlrObj(dispOrder).UpdateCntrllerNos = true;
					}
				}
			}
		}
        //-----------------------------------------------------------------------------------------------
        // フォームLoad時の処理
        // <SPEC>通常メニューリストの「DispOrder」で並び替えた順にControlトグルとして展開して表示する</SPEC>
        // <NOTE>Public Sub Controller_Form_Load()
        //-----------------------------------------------------------------------------------------------
        private void Controller_Form_Load(object sender, System.EventArgs e) {
			// キャプション表示
			this.disp_Controls_Caption();
			// 各コントロールのキャプション表示
			this.disp_Label_Caption();
			// 選択してるメニューボタンの色変更
			this.ChangeMenuBtnBackColor(5);
			//------------------------------------
			// ユーザが分岐選択した時点で、
			// 室内ユニット帯数を設定して、画像表示する(順番保持)
			//------------------------------------
			this.InitializeControl();
			// 画面上の座標を、代入しなおす
			this.Object_Position();
		}
        //-----------------------------------------------------------------------------------------------
        // 画面上の表示座標設定
        // <NOTE>Sub Object_Position()
        //-----------------------------------------------------------------------------------------------
        private void Object_Position() {
			// These replace the designer positions (39,15) and (27,34). Load calls this after
			// InitializeControl, so these values are the final ones.
			label1.Location = new Point(35, 3);
			panel3.Location = new Point(33, 23);
			label1.Visible = true;
			panel3.Visible = true;
		}
        //-----------------------------------------------------------------------------------------------
        // 各コントロールのキャプション表示
        // <NOTE>Sub disp_Label_Caption()
        //-----------------------------------------------------------------------------------------------
        private void disp_Label_Caption() {
			// 制御部 No.5 
			label1.Text = STC_GLB.mgo_Dba.Get_Language(DisplayNo, 1, 1, 1);
		}
		#region Initialize
		//-----------------------------------------------------------------------------------------------
		// ユーザが分岐選択した時点で、
		// 室内ユニット帯数を設定して、画像表示する(順番保持)
		//-----------------------------------------------------------------------------------------------
		private void InitializeControl() {
            Int32 IntLoop;
            // All units are hidden first, so a unit with no master row stays hidden. The loop
            // passes IntLoop+1 because unit names start at 1.
            Int32 ml_Controller_Nos = Utils.GetControlsNos(this, ML_ControllerUnit1);
            for (IntLoop = 0; IntLoop < ml_Controller_Nos; IntLoop++) {
                ContrlrObj(IntLoop + 1).Visible = false;
            }

            Int32 _wkInt;
            DataTable _dt_MS;
            // The save runs before get_AllIndoorNos and Get_ControllerMS read through the same
            // database object.
            STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);
            // Every unit bound below gets this same indoor count.
            _wkInt = STC_GLB.mgo_Dba.get_AllIndoorNos(Utils._Series, "");

            
            _dt_MS = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
			for (IntLoop = 0; IntLoop <= _dt_MS.Rows.Count - 1; IntLoop++) {
                // DispOrder chooses which named unit this row fills. A DispOrder with no matching
                // unit makes ContrlrObj throw.
                var dispOrder = STC_GLB.Cnvrt_int(0, _dt_MS.Rows[IntLoop]["DispOrder"].ToString());
                ML_ControllerUnit ctrlUnit = ContrlrObj(dispOrder);

                ctrlUnit.CntrllrID = STC_GLB.Cnvrt_int(0, _dt_MS.Rows[IntLoop]["CntrllrID"].ToString());
                ctrlUnit.ML_OwnerForm = this;
                ctrlUnit.IndoorNos = _wkInt;
                ctrlUnit.Series = Utils._Series;
                //管理用
                //弊社の管理用にプログラム変更
                //機能番号9　除霜機能
                int btn_Meg_No = STC_GLB.Cnvrt_int(0, _dt_MS.Rows[IntLoop]["btnMsg_No"].ToString());

                //新極低外気条件のため、スマートモードのシステム制御回路6,7台折りたたみ機能
                DataRow pref = Utils._dtPrefernce.Rows[0];
                // In Smart mode, IDs 21 and 22 get btn_Meg_No forced to 0, which hides their
                // button whatever the table holds.
                if (STC_GLB.Cnvrt_int(0, pref["Mode"].ToString()) == (short)PrefMode.Smart)
                {
                    if (ctrlUnit.CntrllrID == 21 || ctrlUnit.CntrllrID == 22)
                    {
                        btn_Meg_No = 0;
                    }
                }

                // 0 hides the unit's button and any other value shows it, so the row value acts
                // only as an on/off switch here.
                if (btn_Meg_No == 0)
                {
                    ctrlUnit.ButtonVisible = false;
                }
                else
                {
                    ctrlUnit.ButtonVisible = true;
                }
                ctrlUnit.Visible = true;
                // InitializeControl runs only from Load, so each 21/22 unit gets one subscription
                // to the count-up handler.
                if (ctrlUnit.CntrllrID == 21 || ctrlUnit.CntrllrID == 22)
                {
                    //システム制御回路　ユーザが台数上げを検知する
                    ctrlUnit.UpdateCntrllrNos += ML_ControllerUnit_UpdateCntrllrNos;
                }
            }
		}
        //-----------------------------------------------------------------------------------------------
        // USERCONTROLオブジェクト取得
        // <SPEC>dispOrder[0..]</SPEC>
        //-----------------------------------------------------------------------------------------------
        private ML_ControllerUnit ContrlrObj(int index) {
			// With true, Find searches all descendants for the exact name; for example, index 2
			// gives "ML_ControllerUnit2". The [0] throws IndexOutOfRangeException when no control
			// has that name.
			return (ML_ControllerUnit) (this.Controls.Find(string.Format("ML_ControllerUnit{0}", index), true)[0]);
		}
		#endregion
	}
}

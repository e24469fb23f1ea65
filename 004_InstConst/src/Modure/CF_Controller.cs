/*
 * Saves the current series' data, then fills each ControllerUnit on the owner form from the
 * controller master rows, pairing each row with its unit through the row's display order. Every
 * unit gets the same indoor-unit count, series and network lists. A second entry point walks all
 * controls of a given form and asks each ControllerUnit to redraw its spec. OwnerForm must be set
 * before InitializeControl, because the unit lookup searches that form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.Forms;
// <summary>
// 画面部品の状態変更
// </summary>
namespace Inst_Const.Modure
{
	public class CF_Controller		
	{
		/// <summary>
		/// Starts as an empty form, so lookups find no units until OwnerForm replaces it.
		/// </summary>
		Form gForm = new Form();

		public Form OwnerForm {set { gForm =value; }}

		//\u30b3\u30f3\u30c8\u30ed\u30fc\u30e9\u30a6\u30a3\u30f3\u30c9\u30a6\u306e\u521d\u671f\u5316
		/************************************************
        * コントローラーウインドウ(CW-LYF, CW-WA)の初期化
        ***********************************************/
		public void InitializeControl(Int32 pi_Kind)
		{
			//\u30c7\u30fc\u30bf\u30d9\u30fc\u30b9\u306e\u66f4\u65b0
			STC_GLB.mgo_Dba.SaveData2MDB(Utils._Series, false);

        int tempCt;
		tempCt = STC_GLB.mgo_Dba.get_AllIndoorNos(Utils._Series, "");

			CommonModule cmnemodure = new CommonModule();
			// Both network lists are built once and the same list objects are handed to every
			// unit.
			List<int[]> KumoNet = cmnemodure.CalcNetworkInfo(Utils._Series, 100, 400);
			List<int[]> Net = cmnemodure.CalcNetworkInfo(Utils._Series, 100, 128);
			//\u8a2d\u5b9a\u3055\u308c\u3066\u3044\u308b\u30b3\u30f3\u30c8\u30ed\u30fc\u30e9\u6570\u3092\u53d6\u5f97
			DataTable tempDt = STC_GLB.mgo_Dba.Get_ControllerMS(Utils._Series);
			for (int i = 0; i < tempDt.Rows.Count; i++)
			{
				// DispOrder chooses the unit by name, e.g. DispOrder 3 maps to controllerUnit3.
				int dispOrder = STC_GLB.Cnvrt_int(0, tempDt.Rows[i]["DispOrder"].ToString());
				ControllerUnit tempCU = ContrlrObj(dispOrder);

                //DB 情報取っておく
                tempCU.CUInfo = tempDt.Rows[i];

				tempCU.ControllerFormat = STC_GLB.Cnvrt_int(0, tempDt.Rows[i]["FormatKind"].ToString());
                tempCU.CntrllrID = STC_GLB.Cnvrt_int(0, tempDt.Rows[i]["CntrllrID"].ToString());
                // Only kind 0 sets the unit's owner, which requires gForm to be a Controller_Form;
                // other kinds leave the unit's owner as it was.
                if (pi_Kind == 0)
                {
                    tempCU.OwnerForm = (Controller_Form)this.gForm;  //OwnerFormとは\u5b50供から見た親のFormのこと
				}

				tempCU.IndoorNos = tempCt;
				tempCU.Series = Utils._Series;
				tempCU.Net400 = KumoNet;
				tempCU.Net128 = Net;
				// A btnMsg_No of 0 hides the button; any other value shows it.
				if (STC_GLB.Cnvrt_int(0, tempDt.Rows[i]["btnMsg_No"].ToString()) == 0)
					tempCU.ButtonVisible = false;
				else
					tempCU.ButtonVisible = true;
				tempCU.Visible = true;
			}
		}
		private ControllerUnit ContrlrObj(int index)
		{
			// Searches nested child controls too and takes the first control with that name.
			return (ControllerUnit)gForm.Controls.Find(String.Format("controllerUnit{0}", index), true)[0];
		}

		/************************************************
         * Controllerのコントロールを取得して、
         * コントロールの再描画処理を行う。
         * *********************************************/
		public void redispCntrllrID(Form pf_DispForm)
		{
			//画面上のコントロールを取得する。
			foreach (Control tempCon in Utils.GetAllControls(pf_DispForm))
			{
				//取得したコントロールの型名が、"ControllerUnit"の場合に
                if (tempCon.GetType().Name == enm_Control.ControllerUnit.ToString())
                {
					//Controllerを再描画する。
					((ControllerUnit)tempCon).reDispSpec();
				}
			}
        }
	}

	
}

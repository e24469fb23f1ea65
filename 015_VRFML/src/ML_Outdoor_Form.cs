/*
 * Fills the detail panels of this form for the selected outdoor unit or indoor unit. It reads the
 * shared Utils rows and the spec tables and formats values with unit suffixes taken from the
 * preference row. disp_OutdoorInfo also writes the catalog or rated capacities back into
 * Utils._dtRowOutdoor before showing them, and sets gi_SmMLFlag. disp_indoor_Spec reads
 * gi_SmMLFlag, so it reflects the outdoor unit shown last. The status strip is set from status
 * codes on the rows. WatchDisplayStatus keeps display flags 3 to 6 in line with whether any piping
 * system exists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF;
using ClsSTC_GLB = NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF_ML.Resources;

namespace VRF_ML
{
	public partial class ML_Outdoor_Form : ML_Base_Form
	{
		/// <summary>
		/// When Outdr_Index is DBNull, only the name and comment are shown and initOutdoorData
		/// takes over, so none of the spec or capacity steps below run.
		/// </summary>
		private void disp_OutdoorInfo()
		{

			NewVRF.Modure.UnitConversion unitConversion = new NewVRF.Modure.UnitConversion();
			lbl_Name.Text = Utils._dtRowOutdoor["Outdr_UName"].ToString();
			lbl_Comment.Text = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
			if (Utils._dtRowOutdoor["Outdr_Index"] == DBNull.Value)
			{
				initOutdoorData();
				return;
			}
			// Reset first so that a model with no spec row leaves the kind at 0 instead of the
			// previous unit's value.
			gi_Outdoor_KindCapa = 0;
			gi_SmMLFlag = dataAccess.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			gi_V3Flag = dataAccess.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			lbl_Refrigerant.Text = Utils._dtRowOutdoor["Refrigerant"].ToString();
			lbl_Type.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString());
			int outdoorModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
			DataTable outdoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(outdoorModel);
			if (outdoorSpec.Rows.Count > 0)
			{
				// Brand 0 selects the F name column and brand 1 the G column; any other value
				// falls through to the X column.
				int brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
				if (brand == 0)
				{
					lbl_Model.Text = outdoorSpec.Rows[0]["OutDR_Name_F"].ToString();
				}
				else if (brand == 1)
				{
					lbl_Model.Text = outdoorSpec.Rows[0]["OutDR_Name_G"].ToString();
				}
				else
				{
					lbl_Model.Text = outdoorSpec.Rows[0]["OutDR_Name_X"].ToString();
				}
				SpecLabel.Text = outdoorSpec.Rows[0]["PS"].ToString();
				Image image = commonModule.get_OutdoorPictureImage(outdoorSpec.Rows[0]["Pict_FileName"].ToString());
				// A missing picture hides the box, so the previous unit's image never stays on
				// screen.
				if (image == null)
				{
					pcbx_Unit.Visible = false;
				}
				else
				{
					pcbx_Unit.BackgroundImage = image;
					pcbx_Unit.BackgroundImageLayout = ImageLayout.Stretch;
					pcbx_Unit.Visible = true;
				}
				lbl_outrName_model.Text = lbl_Name.Text + "  " + lbl_Model.Text;

				// The converted catalog capacities are stored as defaults, and each one is
				// replaced below only when the matching rated value is non-empty. For example, a
				// non-empty cooling entry with an empty heating entry leaves cooling rated and
				// heating from the catalog.
				Utils._dtRowOutdoor["xRer_TC"] = unitConversion.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["C_Capa"].ToString()));
				Utils._dtRowOutdoor["xRer_HC"] = unitConversion.CnvertActCapacity(ClsSTC_GLB.STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["H_Capa"].ToString()));

				DataTable dt_IndoorUnit = dataAccess.Get_Connected_IndoorUnit(1, Utils._dtRowOutdoor["Outdr_Index"].ToString());
				String[] ss_Rated_Capas = dataAccess.Get_Outroor_Rated_Capa_ML(true, Utils._dtRowOutdoor, dt_IndoorUnit);
				if(ss_Rated_Capas[0] != "")
				{
					Utils._dtRowOutdoor["xRer_TC"] = ss_Rated_Capas[0];
				}
				if (ss_Rated_Capas[1] != "")
				{
					Utils._dtRowOutdoor["xRer_HC"] = ss_Rated_Capas[1];
				}


				gi_Outdoor_KindCapa = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, outdoorSpec.Rows[0]["Kind_Capa"].ToString());
			}
			else
			{
				// With no spec row, gi_Outdoor_KindCapa stays 0 and xRer_TC and xRer_HC keep
				// whatever the row already held; those values are still displayed below.
				lbl_Model.Text = "";
				SpecLabel.Text = "";
				pcbx_Unit.Image = null;
				pcbx_Unit.BackgroundImage = null;
			}
			DataRow prefRow = Utils._dtPrefernce.Rows[0];
			String dspUnitCapa = "";
			lbl_Comb_act.Text = Utils._dtRowOutdoor["ActConnect"].ToString() + "%";
			lbl_Comb_Max.Text = Utils._dtRowOutdoor["Connect"].ToString() + "%";
			// Description codes 4, 1 and 3 are used for capacity, temperature and length, each
			// indexed by the preference value. Int32.Parse throws if that preference is not an
			// integer. Capacity gets a space before its suffix, but temperature and length do not.
			dspUnitCapa = Utils.getUnitDescription(4, Int32.Parse(prefRow["Capacity"].ToString()));
			lbl_Capa_C.Text = Utils._dtRowOutdoor["xRer_TC"].ToString() + " " + dspUnitCapa;
			lbl_Capa_H.Text = Utils._dtRowOutdoor["xRer_HC"].ToString() + " " + dspUnitCapa;
			lbl_ActCapa_C.Text = Utils._dtRowOutdoor["xActCapa_C"].ToString() + " " + dspUnitCapa;
			lbl_ActCapa_H.Text = Utils._dtRowOutdoor["xActCapa_H"].ToString() + " " + dspUnitCapa;
			lbl_IndrNos.Text = evviren_TreeView1.selectedChildNos.ToString();
			TotalCapacityLabel.Text = Utils._dtRowOutdoor["xAct_IndrTC"].ToString() + " " + dspUnitCapa;
			HeatingCapacityLabel.Text = Utils._dtRowOutdoor["xAct_IndrHC"].ToString() + " " + dspUnitCapa;
			string dspUnitTemp = Utils.getUnitDescription(1, Int32.Parse(prefRow["Temperature"].ToString()));
			lbl_OutTmp_C.Text = Utils._dtRowOutdoor["xTemp_C"].ToString() + dspUnitTemp;
			lbl_OutTmp_H.Text = Utils._dtRowOutdoor["xTemp_H"].ToString() + dspUnitTemp;
			lbl_InTmp_C.Text = Utils._dtRowOutdoor["xIndrTemp_C"].ToString() + dspUnitTemp;
			lbl_InTmp_H.Text = Utils._dtRowOutdoor["xIndrTemp_H"].ToString() + dspUnitTemp;
			string dspUnitLen = Utils.getUnitDescription(3, Int32.Parse(prefRow["Length"].ToString()));
			// Lengths are rounded in the base unit before conversion, so the displayed value is
			// the converted rounded figure.
			lbl_pLength.Text = unitConversion.CnvertActLemgth(unitConversion.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString())), false) + dspUnitLen;
			lbl_pHeight.Text = unitConversion.CnvertActLemgth(unitConversion.round_Baselength(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())), false) + dspUnitLen;
			// This runs on every path that gets past the DBNull check, before the status strip is
			// set.
			Control_Visible_Cooling();
			string statusMessage = "";
			// Status "2" reports low outdoor temperature when the raw Temp_C is below -5 °C
			// converted to the standard unit, and otherwise reports a different message. Status
			// "3" has its own message, and any other status clears the strip.
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
			{
				if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["Temp_C"].ToString()) < unitConversion.CnvertTempDegC2Std(-5.0))
				{
					statusMessage = Utils.get_ErrorMessage(ErrorMessageType.LowOutdoorTConnected, Array.Empty<string>());
				}
				else
				{
					statusMessage = Utils.get_ErrorMessage(ErrorMessageType.OutdoorTypesConnectedToMaster, Array.Empty<string>());
				}
				ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, statusMessage);
				return;
			}
			else
			{
				if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "3")
				{
					statusMessage = Utils.get_ErrorMessage(ErrorMessageType.AdjustIndoorTemperatureInSMModel, Array.Empty<string>());
					ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, statusMessage);
					return;
				}
				ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
				return;
			}
		}

		/// <summary>
		/// The lookup uses the composite key of index plus the current series, which needs a
		/// primary key on the table. When no row matches, nothing is updated and the labels keep
		/// the previous unit's values.
		/// </summary>
		private void disp_IndoorInfo(string ps_IndrIdx)
		{
			DataRow indoorRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[]
			{
				ps_IndrIdx,
				Utils._Series
			});
			if (indoorRow != null)
			{
				pcbx_Indoor.Image = Resources.ResourceGifML.img_indoor_mark;
				lbl_IndrName.Text = indoorRow["INDR_UName"].ToString();
				lbl_IndrComment.Text = indoorRow["INDR_Comment"].ToString();
				lbl_IndrType.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(indoorRow["Series"].ToString(), indoorRow["INDR_Type"].ToString());
				// The brand preference is parsed with Int32.Parse, so a non-integer value throws
				// here.
				lbl_IndrModel.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelName(indoorRow["INDR_Model"].ToString(), Int32.Parse(Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
				disp_indoor_Spec(indoorRow["INDR_Model"].ToString());
				Image image = commonModule.get_IndoorPictureImage(indoorRow["INDR_Model"].ToString());
				if (image == null)
				{
					pcbx_Unit.Visible = false;
				}
				else
				{
					pcbx_Unit.BackgroundImage = image;
					pcbx_Unit.BackgroundImageLayout = ImageLayout.Stretch;
					pcbx_Unit.Visible = true;
				}
				string errMessage = "";
				// Only status "2" shows an error; every other value clears the strip.
				if (indoorRow["Indr_Status"].ToString() == "2")
				{
					errMessage = Utils.get_ErrorMessage(ErrorMessageType.OutdoorTypesConnectedToIndoorUnits, Array.Empty<string>());
					ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, errMessage);
					return;
				}
				ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
			}
		}

		/// <summary>
		/// The model string is converted to an int to select the spec row; with no row, every label
		/// stays unchanged.
		/// </summary>
		private void disp_indoor_Spec(string ps_INDR_Model)
		{
			NewVRF.Modure.UnitConversion unitConversion = new NewVRF.Modure.UnitConversion();
			DataTable indoorSpec = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));
			if (indoorSpec.Rows.Count > 0)
			{
				double specValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["C_Capa"].ToString());
				string str = unitConversion.CnvertActCapacity(specValue);
				string labelText = str + " " + unitConversion.get_dspUnitCapa() + " " + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(535);
				// With flag 2 or 3 from the last outdoor display, only the bare converted capacity
				// is shown, without the unit or language suffix.
				if (gi_SmMLFlag == 2 || gi_SmMLFlag == 3)
				{
					labelText = str;
				}
				lbl_ReqTC.Text = labelText;
				// Airflow is shown low to high and the sound level the same way, so H is read into
				// str2 and L into str.
				specValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["FanAirFlow_H"].ToString());
				string str2 = unitConversion.CnvertActFlow(specValue);
				specValue = ClsSTC_GLB.STC_GLB.Cnvrt_Double(indoorSpec.Rows[0]["FanAirFlow_L"].ToString());
				str = unitConversion.CnvertActFlow(specValue);
				labelText = str + " - " + str2 + " " + unitConversion.get_dspUnitFlow();
				lbl_ActTC.Text = labelText;
				str2 = indoorSpec.Rows[0]["Sound_H"].ToString();
				str = indoorSpec.Rows[0]["Sound_L"].ToString();
				labelText = str + " - " + str2 + " dB(A)";
				lbl_ReqSC.Text = labelText;
				str2 = indoorSpec.Rows[0]["Power"].ToString();
				labelText = str2 + " W";
				lbl_ReqHC.Text = labelText;
			}
		}

		private void disp_special_Label()
		{
			LalObj(27).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(166);
			LalObj(30).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 30);
			LalObj(31).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 31);
			LalObj(32).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 32);
			LalObj(33).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 17);
			LalObj(50).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 61);
			LalObj(51).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 62);
			// Each indoor slot owns three consecutive labels starting at 35, shifted by 2 after
			// the fifth slot. For example, i=4 gives 47 to 49 and i=5 gives 35+15+2 = 52 to 54,
			// which leaves labels 50 and 51 to the captions set above.
			for (int i = 0; i < gi_MxIndooNos; i++)
			{
				int indexShift = 0;
				if (i > 4)
				{
					indexShift = 2;
				}
				LalObj(35 + i * 3 + indexShift).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 18);
				LalObj(36 + i * 3 + indexShift).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 19);
				LalObj(37 + i * 3 + indexShift).Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 1, 2, 20);
			}
			this.button1.Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(32, 5, 2, 3);
		}

		public void WatchDisplayStatus()
		{
			// When a piping system exists, a flag of 0 in slots 3 to 6 becomes 1 while any
			// non-zero value is kept. Otherwise all four are reset to 0. The menu button colors
			// are then refreshed for index 2.
			if (Utils.IsExistPipingSystem() > 0)
			{
				if (Utils._displayStatus[3] == 0)
				{
					Utils._displayStatus[3] = 1;
				}
				if (Utils._displayStatus[4] == 0)
				{
					Utils._displayStatus[4] = 1;
				}
				if (Utils._displayStatus[5] == 0)
				{
					Utils._displayStatus[5] = 1;
				}
				if (Utils._displayStatus[6] == 0)
				{
					Utils._displayStatus[6] = 1;
				}
			}
			else
			{
				Utils._displayStatus[3] = 0;
				Utils._displayStatus[4] = 0;
				Utils._displayStatus[5] = 0;
				Utils._displayStatus[6] = 0;
			}
			ChangeMenuBtnBackColor(2);
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose, and the base form still runs
			// its own disposal on either path.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

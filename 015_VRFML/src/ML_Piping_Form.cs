/*
 * Lists the project's outdoor units in a custom list view and, when one is selected, copies its
 * row into the shared Utils._dtRowOutdoor, builds one IndoorPipeUnit control per connected indoor
 * unit from filtered data views, and renders a piping diagram into a bitmap painted over a
 * scrolling picture box. The selection path runs SetOutdoorInfo2_dtRowOutdoor,
 * make_IndoorPipeUnit, then DrawPipingForm, and that order matters because each step reads what
 * the previous one stored in Utils._dtRowOutdoor, the g_dtViw* views and g_IndrUnit. Side labels
 * show actual and total pipe length and the additional and total refrigerant, computed either by a
 * library call or, for outdoor types whose HR flag is 2 or 3, by Calc_AddRefrg_Simul_ML. A
 * preference change recomputes those figures in the new units and redraws.
 */
using NewVRF;
using NewVRF.CustomTool;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using VRF_ML.Properties;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace VRF_ML
{
	/// <summary>
	/// panel2, DisplayNo, _ModifyFlg, set_stsMessage, ChangeMenuBtnBackColor and the
	/// Prefarence_Changed event are not declared here and come from ML_Base_Form.
	/// </summary>
	public class ML_Piping_Form : ML_Base_Form
	{
		/// <summary>
		/// Outdoor index of the current list selection, parsed from the item's ItemKey and mirrored
		/// into gCF_Piping.Outdr_Index.
		/// </summary>
		private int g_Outdr_Index;

		/// <summary>
		/// Outdoor index whose indoor units are currently held in g_IndrUnit; indrUnit_sizeChange
		/// rebuilds the controls only while this equals g_Outdr_Index.
		/// </summary>
		private int g_PbxOutdr_Index;

		private DataTable gdt_Indoor;

		private DataTable gdt_Connect;

		/// <summary>
		/// Indoor rows of the selected outdoor unit; row order is the order of g_IndrUnit.
		/// </summary>
		private DataView g_dtViwIndr;

		private DataView g_dtViwConnect;

		private DataView g_dtViwIndrPP;

		/// <summary>
		/// Outdoor-side pipe length rows, read by get_OutdoorPipeLength for _drawP.OutdrPLength.
		/// </summary>
		private DataView g_dtViwOutdrPP;

		/// <summary>
		/// Layout mode 0 to 3 chosen in indrUnit_sizeChange; it is passed to each IndoorPipeUnit
		/// constructor and to _drawP, and it selects the bitmap sizing branch in DrawPipingForm.
		/// </summary>
		private int g_DrawMode;

		/// <summary>
		/// One control per row of g_dtViwIndr, parented to pictureBox1 but kept hidden; the drawer
		/// renders from them into _bmp.
		/// </summary>
		private IndoorPipeUnit[] g_IndrUnit;

		/// <summary>
		/// Target of all drawing by _drawP; pictureBox1_Paint copies it onto the picture box.
		/// </summary>
		private Bitmap _bmp;

		/// <summary>
		/// Total actual pipe length from the ActPLength column, compared against the limit in
		/// Calc_AddRefrg_Simul_ML.
		/// </summary>
		private double gd_TtlPPLength;

		/// <summary>
		/// Additional refrigerant in the display weight unit; the mass label adds the outdoor
		/// unit's own charge to it.
		/// </summary>
		private double gd_TotalRefg;

		/// <summary>
		/// Read and cleared in Piping_Form_Prefarence_Changed to decide whether pipe length info is
		/// rebuilt before redrawing.
		/// </summary>
		private bool gb_Plengthchange;

		/// <summary>
		/// Outdoor-side pipe diameter info for HR flag 2 or 3 units, kept so
		/// Draw_PipeDiaDiff_Outdoor can reuse it on every redraw.
		/// </summary>
		private _PipeDia g_SimulPPInfo;

		private IContainer components;

		private Panel panel3;

		private Evviren_ListView evviren_ListView1;

		private GroupBox groupBox3;

		private Label label7;

		private Label lbl_RefrigirantMass;

		private Label lbl_ActPLengthAct;

		private Label lbl_Refrigirant;

		private Label label6;

		private Label lbl_TtalPLength;

		private Label label5;

		private Label lbl_ActPLength;

		private Label label4;

		private Label lbl_HeightDiff;

		private Label label3;

		private GroupBox groupBox2;

		private CheckBox checkBox3;

		private GroupBox groupBox1;

		private CheckBox checkBox2;

		private CheckBox checkBox1;

		private Label label2;

		private Label label1;

		private Panel panel4;

		private PictureBox pictureBox1;

		private Panel panel5;

		private DataGridViewEx dg_Error;

		/// <summary>
		/// Shared drawing engine; its data, units and bitmap are set before each draw call.
		/// </summary>
		private DrawPiping _drawP = new DrawPiping();

		/// <summary>
		/// Starts as an empty item so the null check in the checked handler passes before any
		/// selection; replaced by the selected list item afterwards.
		/// </summary>
		private ListViewItemEx g_SelectItem = new ListViewItemEx();

		private List<double> g_IndrPipeLength = new List<double>();

		private List<double> g_OutdrPipeLength = new List<double>();

		private List<_PPLength> g_IndrPPList = new List<_PPLength>();

		private string gs_ActPLength = "";

		private string gs_HeightDiff = "";

		private string gs_ActPLength_ft = "";

		private string gs_HeightDiff_ft = "";

		private UnitConversion uc = new UnitConversion();

		private DataAccess_Class DA = new DataAccess_Class();

		private CommonModule CM = new CommonModule();

		/// <summary>
		/// List index to select when the form loads; -1 until setOutdoor2ListView finds the entry
		/// matching the loaded outdoor unit.
		/// </summary>
		private int gi_iniSelectItem = -1;

		private NewVRF.Modure.CF_Piping gCF_Piping = new NewVRF.Modure.CF_Piping();

		/// <summary>
		/// The series is given to _drawP before the controls exist, and InitializeComponent must
		/// run before init_Control because init_Control hands the created controls to gCF_Piping
		/// and subscribes to their events.
		/// </summary>
		public ML_Piping_Form()
		{
			AutoScaleMode = AutoScaleMode.Dpi;
			_drawP.Series = Utils._Series;
			gi_iniSelectItem = -1;
			_ModifyFlg = false;
			InitializeComponent();
			DisplayNo = 3;
			init_Control();
			label1.Visible = false;
			checkBox1.Visible = false;
			checkBox2.Visible = false;
			checkBox3.Visible = false;
			// Three position images, in the order high, same, low, for the drawer to pick from.
			_drawP.Img_ML = new Image[3]
			{
				Properties.Resources.img_position_high,
				Properties.Resources.img_position_same,
				Properties.Resources.img_position_low
			};
		}

		/// <summary>
		/// Hands the list view, error grid and both panels to gCF_Piping, hides the layout options
		/// box, and wires the load, check, select and preference events; the list view allows one
		/// selection and raises item-select events.
		/// </summary>
		private void init_Control()
		{
			groupBox1.Visible = false;
			gCF_Piping.Evviren_ListView = evviren_ListView1;
			gCF_Piping.Dg_Error = dg_Error;
			gCF_Piping.Panel4 = panel4;
			gCF_Piping.Panel5 = panel5;
			evviren_ListView1.DropAvailable = false;
			evviren_ListView1.ItemSelectEvent = true;
			evviren_ListView1.MultiSelect = false;
			gCF_Piping.init_DGidView();
			gCF_Piping.ErrorPanelCntrol(false);
			base.Load += ML_Piping_Form_Load;
			evviren_ListView1.ListViewItemChecked += evviren_ListView1_ListViewItemChecked;
			evviren_ListView1.AfterItemeSelectd += evviren_ListView1_AfterItemeSelectd;
			base.Prefarence_Changed += Piping_Form_Prefarence_Changed;
		}

		/// <summary>
		/// Rebuilds pipe length info only when gb_Plengthchange is set, then re-reads lengths in
		/// the new unit, refreshes the totals labels, renames the indoor models and redraws.
		/// </summary>
		private void Piping_Form_Prefarence_Changed(object sender, EventArgs e)
		{
			if (gb_Plengthchange)
			{
				gCF_Piping.MakePipeLengthInfo(Utils._LngthUnitChange, _drawP.OutdrPLength, g_dtViwIndr, g_IndrUnit);
				gb_Plengthchange = false;
			}
			ChangePPLengthUnit();
			dispTotalPipeLength();
			// g_IndrUnit is null until the first outdoor unit has been selected.
			if (g_IndrUnit != null)
			{
				gCF_Piping.Change_IndoorUnit_ModelName(g_IndrUnit);
			}
			DrawPipingForm();
		}

		/// <summary>
		/// Reacts only when the checked item is the one currently selected; an empty ItemKey, as on
		/// the initial placeholder item, never matches.
		/// </summary>
		private void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (g_SelectItem != null)
			{
				ListViewItemEx listViewItemEx = (ListViewItemEx)(object)e.Item;
				if (g_SelectItem.ItemKey != "" && g_SelectItem.ItemKey == listViewItemEx.ItemKey)
				{
					PipingFormObjectEnable();
				}
			}
		}

		/// <summary>
		/// Unchecks the selected item when no indoor unit controls exist.
		/// </summary>
		private void PipingFormObjectEnable()
		{
			_ = ((ListViewItem)g_SelectItem).Checked;
			if (g_IndrUnit == null || g_IndrUnit.Length == 0)
			{
				((ListViewItem)g_SelectItem).Checked = false;
			}
		}

		/// <summary>
		/// Writes status 3 unless the stored status is 2, and writes status 0 only over a stored 3;
		/// after a reset to 0, a sales-discontinued result of -1 switches the list item's status to
		/// 4.
		/// </summary>
		private void setStatusOfOutdoorInfo(int pi_Status)
		{
			DataView dataView = CM.MakeDtView_Outdoor(g_Outdr_Index.ToString());
			if (dataView.Count <= 0)
			{
				return;
			}
			int val = STC_GLB.Cnvrt_int(0, dataView[0]["Outdr_Status"].ToString());
			if (pi_Status == 3)
			{
				if (val != 2)
				{
					dataView[0]["Outdr_Status"] = pi_Status;
					changeWorning2ListView(pi_Status);
				}
			}
			else if (pi_Status == 0 && val == 3)
			{
				dataView[0]["Outdr_Status"] = pi_Status;
				changeWorning2ListView(pi_Status);
				if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString()) == -1)
				{
					changeWorning2ListView(4);
				}
			}
		}

		/// <summary>
		/// The tag holds the protect flag as its first character followed by the status, so only
		/// the first character is kept; for example "10" with status 3 becomes "13".
		/// </summary>
		private void changeWorning2ListView(int pi_Status)
		{
			string itemTag = ((ListViewItem)g_SelectItem).Tag.ToString();
			((ListViewItem)g_SelectItem).Tag = itemTag.Substring(0, 1) + pi_Status;
			evviren_ListView1.ModifyListviewItem(((ListViewItem)g_SelectItem).Index, g_SelectItem);
		}

		/// <summary>
		/// Clears the figures of the previous selection so stale values are not shown while the new
		/// one loads.
		/// </summary>
		private void init_ActualValue()
		{
			lbl_ActPLength.Text = "";
			lbl_TtalPLength.Text = "";
			lbl_Refrigirant.Text = "";
			lbl_RefrigirantMass.Text = "";
			gd_TotalRefg = 0.0;
			gd_TtlPPLength = 0.0;
		}

		/// <summary>
		/// Clears the picture and labels, shows the wait cursor and pumps messages so the cleared
		/// state repaints before the slower data work starts.
		/// </summary>
		private void evviren_ListView1_AfterItemeSelectd(object sender, EventArgs e)
		{
			CommonModule commonModule = new CommonModule();
			pictureBox1.Image = null;
			init_ActualValue();
			Cursor.Current = Utils.WaitCursol(true);
			set_stsMessage = "";
			Application.DoEvents();
			ListViewItemEx listViewItemEx = evviren_ListView1.selectedItemData;
			if (listViewItemEx == null)
			{
				return;
			}
			g_SelectItem = listViewItemEx;
			g_Outdr_Index = STC_GLB.Cnvrt_int(0, listViewItemEx.ItemKey);
			gCF_Piping.Outdr_Index = g_Outdr_Index;
			// Must come before make_IndoorPipeUnit and DrawPipingForm, which both read the outdoor
			// row copied into Utils._dtRowOutdoor here.
			SetOutdoorInfo2_dtRowOutdoor(listViewItemEx.ItemKey);
			commonModule.get_PipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor["Outdr_Model"].ToString(), 0.0);
			make_IndoorPipeUnit(listViewItemEx.ItemKey);
			// A false result means the outdoor status is 2, so only a blank bitmap was drawn and
			// the item is unchecked; on success the drawer's history is reset and the form is
			// marked unmodified.
			if (!DrawPipingForm())
			{
				((ListViewItem)g_SelectItem).Checked = false;
			}
			else
			{
				_drawP.initHistory();
				PipingFormObjectEnable();
				Cursor.Current = Utils.WaitCursol(false);
				_ModifyFlg = false;
			}
		}

		/// <summary>
		/// Fills the list first so gi_iniSelectItem points at the entry for the outdoor unit
		/// already in Utils._dtRowOutdoor, then selects it.
		/// </summary>
		private void ML_Piping_Form_Load(object sender, EventArgs e)
		{
			disp_Controls_Caption();
			ChangeMenuBtnBackColor(3);
			g_DrawMode = 0;
			setOutdoor2ListView();
			evviren_ListView1.selectItem = gi_iniSelectItem;
		}

		/// <summary>
		/// Disposes the previous controls, then, unless the outdoor status is "2", builds the four
		/// filtered views and one IndoorPipeUnit per indoor row, and finally gives the drawer its
		/// data.
		/// </summary>
		private void make_IndoorPipeUnit(string ps_OtdrIdx)
		{
			g_Outdr_Index = STC_GLB.Cnvrt_int(0, ps_OtdrIdx);
			gCF_Piping.Outdr_Index = g_Outdr_Index;
			if (g_IndrUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					g_IndrUnit[i].Dispose();
				}
			}
			// For status "2" nothing is built, and the disposed controls stay in g_IndrUnit.
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
			{
				return;
			}
			g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
			g_dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
			g_dtViwOutdrPP = CM.MakeDtView_PPLengthOntr(ps_OtdrIdx);
			g_dtViwIndrPP = CM.MakeDtView_PPLengthInner(ps_OtdrIdx);
			double totalCapacity = 0.0;
			double firstTwoCapacity = 0.0;
			double restCapacity = 0.0;
			g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
			for (int j = 0; j < g_dtViwIndr.Count; j++)
			{
				g_IndrUnit[j] = new IndoorPipeUnit(g_DrawMode, true);
				g_IndrUnit[j].Parent = pictureBox1;
				g_IndrUnit[j].ForeColor = Color.Blue;
				g_IndrUnit[j].Text = g_dtViwIndr[j]["xModel"].ToString();
				g_IndrUnit[j].index = j;
				g_IndrUnit[j].Font = new Font(g_IndrUnit[j].Font.Name, 9f);
				g_IndrUnit[j].IndoorName = g_dtViwIndr[j]["INDR_UName"].ToString();
				g_IndrUnit[j].Address = g_dtViwIndr[j]["INDR_Comment"].ToString();
				g_IndrUnit[j].INDR_Index = g_dtViwIndr[j]["INDR_Index"].ToString();
				g_IndrUnit[j].INDR_Model = g_dtViwIndr[j]["INDR_Model"].ToString();
				int unitStatus = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["Indr_Status"].ToString());
				// A stored status of 0 becomes 4 when the model is sales-discontinued (result -1),
				// else 1 when MA_Flag is "1"; any other stored status is used as is for the image.
				if (unitStatus == 0)
				{
					if (CM.Is_Sales_discontinuance(Utils._Series, g_dtViwIndr[j]["INDR_Type"].ToString(), g_dtViwIndr[j]["INDR_Model"].ToString()) == -1)
					{
						unitStatus = 4;
					}
					else if (g_dtViwIndr[j]["MA_Flag"].ToString() == "1")
					{
						unitStatus = 1;
					}
				}
				g_IndrUnit[j].ImageControl = unitStatus;
				int pi_CnectOrder = STC_GLB.Cnvrt_int(0, g_dtViwIndr[j]["CnectOrder"].ToString());
				g_IndrUnit[j].DanGrNo = CM.getDanInfo(ps_OtdrIdx, pi_CnectOrder, g_dtViwConnect, 0, g_dtViwIndr[j]["Rer_TC"].ToString(), g_dtViwIndr[j]["INDR_Type"].ToString(), "0", g_dtViwIndr[j]["INDR_Model"].ToString());
				// Starts each unit on the last entry of its DanGrNo list.
				g_IndrUnit[j].CurrentDan = g_IndrUnit[j].DanGrNo.Count - 1;
				g_IndrUnit[j].HdrInfo = CM.getHeaderInfo(pi_CnectOrder, g_dtViwConnect);
				g_IndrUnit[j].PipeDLngth = gCF_Piping.get_PipeDlength(pi_CnectOrder, g_dtViwIndrPP);
				// The Dan value returned here selects the diameter row in make_pipeDiaInfo on the
				// next line.
				g_IndrUnit[j].PipeCLength = gCF_Piping.get_PipeHeight_ML(pi_CnectOrder, g_dtViwIndrPP, out int Dan);
				g_IndrUnit[j].CrtPPDiameter = gCF_Piping.make_pipeDiaInfo(Dan, g_dtViwIndr[j]["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils._dtRowOutdoor["Outdr_Model"].ToString(), Utils._dtRowOutdoor["Position"].ToString());
				double unitCapacity = STC_GLB.mgo_Dba.Get_IndoorModelCD(g_dtViwIndr[j]["INDR_Model"].ToString());
				totalCapacity += unitCapacity;
				// Model capacities are summed twice: the first two units go into firstTwoCapacity and the rest
				// into restCapacity. These feed the two branch groups used when there are 4 or more units.
				if (j < 2)
				{
					firstTwoCapacity += unitCapacity;
				}
				else
				{
					restCapacity += unitCapacity;
				}
				// Units stay hidden because the diagram is drawn into the bitmap rather than shown
				// as child controls.
				g_IndrUnit[j].Visible = false;
			}
			_drawP.dtRowOutdoor = Utils._dtRowOutdoor;
			_drawP.dtViwIndoor = g_dtViwIndr;
			_drawP.dtViwConnect = g_dtViwConnect;
			_drawP.IndoorUnits = g_IndrUnit;
			_drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
			int position = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			// With fewer than 4 units one branch info from the total capacity is used; otherwise
			// the first two units, the rest and the total each get one, e.g. capacities 2.8, 2.8,
			// 3.6, 3.6, 4.5 give 5.6, 11.7 and 17.3.
			if (position == 2 || position == 3)
			{
				if (g_dtViwIndr.Count < 4)
				{
					_PipeDia pipeDia = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, totalCapacity, 1);
					DA.Change_SimulOutrPP_Info(Utils._dtRowOutdoor, ref pipeDia);
					_drawP.SimulPPInfo = pipeDia;
					g_SimulPPInfo = pipeDia;
				}
				else
				{
					_drawP.SimulPPInfo = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, firstTwoCapacity, 1);
					_drawP.SimulPPInfo_a = DA.get_SimulBranchPP_Info(g_dtViwIndrPP, restCapacity, 3);
					_PipeDia pipeDia2 = DA.get_SimulBranchPP_Info_B(g_dtViwIndrPP, totalCapacity, 1);
					DA.Change_SimulOutrPP_Info(Utils._dtRowOutdoor, ref pipeDia2);
					_drawP.SimulPPInfo_b = pipeDia2;
					g_SimulPPInfo = pipeDia2;
				}
			}
			gdt_Indoor = g_dtViwIndr.ToTable();
			gdt_Connect = g_dtViwConnect.ToTable();
			// Records which outdoor unit the controls belong to, for indrUnit_sizeChange.
			g_PbxOutdr_Index = g_Outdr_Index;
		}

		/// <summary>
		/// Recreates every IndoorPipeUnit because the draw mode is only passed through the
		/// constructor; values are copied out of the old controls, with DanGrNo and PipeCLength
		/// copied into new lists, before each one is disposed.
		/// </summary>
		private void ConvertIndoorUnit()
		{
			List<string> texts = new List<string>();
			List<string> indoorNames = new List<string>();
			List<string> addresses = new List<string>();
			List<string> indrIndexes = new List<string>();
			List<string> indrModels = new List<string>();
			List<int> hdrInfos = new List<int>();
			List<int> imageControls = new List<int>();
			List<List<int>> danGrNos = new List<List<int>>();
			List<string> pipeDLengths = new List<string>();
			List<List<string>> pipeCLengths = new List<List<string>>();
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				texts.Add(g_IndrUnit[i].Text);
				indoorNames.Add(g_IndrUnit[i].IndoorName);
				addresses.Add(g_IndrUnit[i].Address);
				indrIndexes.Add(g_IndrUnit[i].INDR_Index);
				indrModels.Add(g_IndrUnit[i].INDR_Model);
				hdrInfos.Add(g_IndrUnit[i].HdrInfo);
				imageControls.Add(g_IndrUnit[i].ImageControl);
				pipeDLengths.Add(g_IndrUnit[i].PipeDLngth);
				List<int> danGrNo = new List<int>();
				danGrNo.AddRange(g_IndrUnit[i].DanGrNo);
				danGrNos.Add(danGrNo);
				List<string> pipeCLength = new List<string>();
				pipeCLength.AddRange(g_IndrUnit[i].PipeCLength);
				pipeCLengths.Add(pipeCLength);
				g_IndrUnit[i].Dispose();
			}
			g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
			for (int j = 0; j < g_dtViwIndr.Count; j++)
			{
				g_IndrUnit[j] = new IndoorPipeUnit(g_DrawMode, true);
				g_IndrUnit[j].Parent = pictureBox1;
				g_IndrUnit[j].ForeColor = Color.Blue;
				g_IndrUnit[j].Text = texts[j];
				g_IndrUnit[j].index = j;
				g_IndrUnit[j].Font = new Font(g_IndrUnit[j].Font.Name, 9f);
				g_IndrUnit[j].IndoorName = indoorNames[j];
				g_IndrUnit[j].Address = addresses[j];
				g_IndrUnit[j].INDR_Index = indrIndexes[j];
				g_IndrUnit[j].INDR_Model = indrModels[j];
				g_IndrUnit[j].ImageControl = imageControls[j];
				g_IndrUnit[j].DanGrNo = danGrNos[j];
				g_IndrUnit[j].CurrentDan = g_IndrUnit[j].DanGrNo.Count - 1;
				g_IndrUnit[j].HdrInfo = hdrInfos[j];
				g_IndrUnit[j].PipeDLngth = pipeDLengths[j];
				g_IndrUnit[j].PipeCLength = pipeCLengths[j];
			}
			_drawP.dtViwConnect = g_dtViwConnect;
			_drawP.IndoorUnits = g_IndrUnit;
		}

		/// <summary>
		/// Re-reads each unit's lengths so they show in the current length unit, using i + 1 as the
		/// connect order; returns when no outdoor unit has been loaded.
		/// </summary>
		private void ChangePPLengthUnit()
		{
			if (g_dtViwIndr == null)
			{
				return;
			}
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);
				g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);
			}
			_drawP.OutdrPLength = gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
		}

		/// <summary>
		/// Sizes a new bitmap for the draw mode, never smaller than 820 wide (900 in modes 1 and 3
		/// with more than two outdoor units) or the panel height, then draws the outdoor unit,
		/// indoor units and reducer notes into it.
		/// </summary>
		private bool DrawPipingForm()
		{
			int minWidth = 820;
			// Status "2" gets a blank 820-wide bitmap and returns false so the caller unchecks the
			// item.
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString() == "2")
			{
				int blankWidth = minWidth;
				int height = panel4.Height;
				_bmp = new Bitmap(blankWidth, height);
				// The picture box image is 50 pixels taller than _bmp; with AutoSize the box grows
				// to it, letting the scrolling panel reveal the whole drawing.
				pictureBox1.Image = new Bitmap(blankWidth, height + 50);
				return false;
			}
			// num3 is 0, so each size below adds exactly one Pwidth.
			int num3 = 0;
			_drawP.DrawMode = g_DrawMode;
			_drawP.initialize_GraphicBias_ML();
			_drawP.SimulMult = 0;
			if (g_DrawMode == 1 || g_DrawMode == 3)
			{
				string psModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
				if (gCF_Piping.Get_OutdoorNos(psModel) > 2 && minWidth < 900)
				{
					minWidth = 900;
				}
			}
			int bitmapHeight;
			int bitmapWidth;
			switch (g_DrawMode)
			{
			case 1:
			{
				int unitsWidth = 40 + _drawP.Pwidth * g_dtViwIndr.Count + 100;
				if (unitsWidth < minWidth)
				{
					unitsWidth = minWidth;
				}
				bitmapHeight = _drawP.BiasX + _drawP.Pwidth * (num3 + 1) + 100;
				if (bitmapHeight < panel4.Height)
				{
					bitmapHeight = panel4.Height;
				}
				_bmp = new Bitmap(unitsWidth, bitmapHeight);
				pictureBox1.Image = new Bitmap(unitsWidth, bitmapHeight + 50);
				break;
			}
			case 2:
				bitmapHeight = _drawP.PHeight * g_dtViwIndr.Count + 80;
				if (bitmapHeight < panel4.Height)
				{
					bitmapHeight = panel4.Height;
				}
				bitmapWidth = _drawP.BiasX + _drawP.Pwidth * (num3 + 1) + 100;
				if (bitmapWidth < minWidth)
				{
					bitmapWidth = minWidth;
				}
				_bmp = new Bitmap(bitmapWidth, bitmapHeight);
				pictureBox1.Image = new Bitmap(bitmapWidth, bitmapHeight + 50);
				break;
			case 3:
			{
				int unitsWidth = _drawP.Pwidth * g_dtViwIndr.Count + 100;
				if (unitsWidth < minWidth)
				{
					unitsWidth = minWidth;
				}
				bitmapHeight = _drawP.BiasX + _drawP.Pwidth * (num3 + 1) + 100;
				if (bitmapHeight < panel4.Height)
				{
					bitmapHeight = panel4.Height;
				}
				_bmp = new Bitmap(unitsWidth, bitmapHeight);
				pictureBox1.Image = new Bitmap(unitsWidth, bitmapHeight + 50);
				break;
			}
			default:
				// For example, with a PHeight of 60 and 5 indoor units the height is 60 * 5 + 180
				// = 480, which beats a 440-pixel panel; a width under 820 is raised to 820.
				bitmapHeight = _drawP.PHeight * g_dtViwIndr.Count + 180;
				if (bitmapHeight < panel4.Height)
				{
					bitmapHeight = panel4.Height;
				}
				bitmapWidth = _drawP.BiasX + _drawP.Pwidth * (num3 + 1) + 200;
				if (bitmapWidth < minWidth)
				{
					bitmapWidth = minWidth;
				}
				_bmp = new Bitmap(bitmapWidth, bitmapHeight);
				pictureBox1.Image = new Bitmap(bitmapWidth, bitmapHeight + 50);
				break;
			}
			// The bitmap must be assigned before any draw call, which all render into it.
			_drawP.bitMap = _bmp;
			// SimulMult is reset to 0 before sizing and set to the outdoor type's HR flag only
			// now, right before drawing.
			_drawP.SimulMult = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			List<_IndrInfo> iNDR_InfoList = new ML_PipeWireClass
			{
				DataViewIndoor = g_dtViwIndr
			}.get_Nozzle_Unit();
			_drawP.draw_Outdoor_ML();
			_drawP.draw_IndoorPicture_ML(iNDR_InfoList);
			Draw_PipeDiaDiff_Outdoor();
			_drawP.Disp_ReducerComment();
			return true;
		}

		/// <summary>
		/// Clears the reducer table on every draw so entries from the previous drawing are not
		/// listed again, and draws outdoor diameter differences only for HR flag 2 or 3.
		/// </summary>
		private void Draw_PipeDiaDiff_Outdoor()
		{
			_drawP.Clear_ReducerDataTable();
			int hrFlag_M_OutdrType = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			if (hrFlag_M_OutdrType == 2 || hrFlag_M_OutdrType == 3)
			{
				_drawP.Draw_PipeDiaDiff_Outdoor_SNML(g_SimulPPInfo);
			}
		}

		/// <summary>
		/// Draws the indoor pictures in every draw mode except 1 and 3, where nothing is drawn.
		/// </summary>
		private void Disp_MLIndoorUnit(List<_IndrInfo> p_IndrInfo)
		{
			_ = _drawP.BiasX;
			_ = _drawP.BiasY;
			_ = _drawP.PHeight;
			_ = _drawP.Pwidth;
			switch (g_DrawMode)
			{
			case 1:
				break;
			case 3:
				break;
			default:
				_drawP.draw_IndoorPicture_ML(p_IndrInfo);
				break;
			}
		}

		/// <summary>
		/// Linear search comparing each entry's IndoorName with the room number as text; an empty
		/// list gives false.
		/// </summary>
		private bool alreadyUseThisRoom(int rmNo, List<_IndrInfo> pl_IndrList)
		{
			bool result = false;
			for (int i = 0; i < pl_IndrList.Count; i++)
			{
				if (pl_IndrList[i].IndoorName == rmNo.ToString())
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds one entry per indoor row whose spec lookup returns a row, with a 1-based index
		/// and empty text and name; rows without a spec are skipped, so indexes can have gaps.
		/// </summary>
		private List<_IndrInfo> get_INDR_InfoList()
		{
			List<_IndrInfo> indoorInfos = new List<_IndrInfo>();
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				DataTable indoorSpec = STC_GLB.mgo_Dba.Get_IndoorSpec(STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Model"].ToString()));
				if (indoorSpec.Rows.Count > 0)
				{
					_IndrInfo item = default(_IndrInfo);
					item.index = i + 1;
					item.INDR_Model = indoorSpec.Rows[0]["INDR_ModelCD"].ToString();
					item.INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
					item.text = "";
					item.IndoorName = "";
					indoorInfos.Add(item);
				}
			}
			return indoorInfos;
		}

		/// <summary>
		/// Adds one item per outdoor row, labeled with the unit name and brand model name; the tag
		/// is the protect flag followed by the status, which also selects the image.
		/// </summary>
		private void setOutdoor2ListView()
		{
			if (Utils._dstOutdoor.Tables[0].Rows.Count == 0)
			{
				return;
			}
			int loadedItemIndex = 0;
			int itemIndex = 0;
			foreach (DataRow row in Utils._dstOutdoor.Tables[0].Rows)
			{
				ListViewItemEx listViewItemEx = new ListViewItemEx();
				string modelName = STC_GLB.mgo_Dba.Get_OutdoorModelName(row["OutDR_Model"].ToString(), STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
				((ListViewItem)listViewItemEx).Text = row["Outdr_UName"].ToString() + " " + modelName;
				int outdoorStatus = STC_GLB.Cnvrt_int(0, row["Outdr_Status"].ToString());
				// Status 0 becomes 4 for a sales-discontinued outdoor unit, otherwise the MA_Flag
				// value; for example protect flag "0" with a discontinued unit gives tag "04".
				if (outdoorStatus == 0)
				{
					if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, row["Outdr_Index"].ToString()) == -1)
					{
						outdoorStatus = 4;
					}
					else
					{
						outdoorStatus = STC_GLB.Cnvrt_int(0, row["MA_Flag"].ToString());
					}
				}
				((ListViewItem)listViewItemEx).Tag = row["PrtectFlag"].ToString() + outdoorStatus;
				((ListViewItem)listViewItemEx).ImageIndex = outdoorStatus;
				((ListViewItem)listViewItemEx).StateImageIndex = outdoorStatus;
				listViewItemEx.ItemKey = row["Outdr_Index"].ToString();
				evviren_ListView1.AddItem(listViewItemEx);
				// Remembers the position of the outdoor unit already loaded; if none matches, the
				// first item is selected on load.
				if (Utils._dtRowOutdoor["Outdr_Index"].ToString() == row["Outdr_Index"].ToString())
				{
					loadedItemIndex = itemIndex;
				}
				itemIndex++;
			}
			evviren_ListView1.AddcheckBox = true;
			gi_iniSelectItem = loadedItemIndex;
		}

		/// <summary>
		/// Looks the row up by the key pair (outdoor index, series) and copies its values into the
		/// shared Utils._dtRowOutdoor that the rest of the form reads; int.Parse throws on a
		/// non-numeric key.
		/// </summary>
		private void SetOutdoorInfo2_dtRowOutdoor(string ps_OtdrIdx)
		{
			UnitConversion unitConversion = new UnitConversion();
			int key = int.Parse(ps_OtdrIdx);
			DataRow outdoorRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[2]
			{
				key,
				Utils._Series
			});
			if (outdoorRow != null)
			{
				Utils._dtRowOutdoor.ItemArray = outdoorRow.ItemArray;
				gs_ActPLength = Utils._dtRowOutdoor["ActPLength"].ToString();
				gs_HeightDiff = Utils._dtRowOutdoor["HeightDiff"].ToString();
				gs_ActPLength_ft = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
				gs_HeightDiff_ft = Utils._dtRowOutdoor["HeightDiff_ft"].ToString();
				string shownLength = string.Empty;
				string lengthUnit = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
				// Length preference "0" shows ActPLength and converts HeightDiff; any other value
				// shows the stored _ft columns unconverted.
				if (Utils._dtPrefernce.Rows[0]["Length"].ToString() == 0.ToString())
				{
					shownLength = Utils._dtRowOutdoor["ActPLength"].ToString();
					lbl_HeightDiff.Text = unitConversion.CnvertActLemgth(STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString())) + lengthUnit;
				}
				else
				{
					shownLength = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
					lbl_HeightDiff.Text = Utils._dtRowOutdoor["HeightDiff_ft"].ToString() + lengthUnit;
				}
				lbl_ActPLength.ForeColor = Color.Blue;
				lbl_ActPLength.Text = shownLength + lengthUnit;
				lbl_ActPLengthAct.Text = "";
			}
			// Runs even when no row was found, and then shows totals for the outdoor row already
			// held.
			dispTotalPipeLength();
		}

		/// <summary>
		/// Fills the total length, additional refrigerant and total mass labels; each pairs a value
		/// with a limit in the form "value unit (text limit unit)".
		/// </summary>
		private void dispTotalPipeLength()
		{
			int outdoorModel = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
			DataTable outdoorSpec = STC_GLB.mgo_Dba.Get_OutdoorSpec(outdoorModel);
			string pi_OutDR_Type = Utils._dtRowOutdoor["Outdr_Type"].ToString();
			string ps_Refrigerant = DA.Get_OutdoorType_Refrigerant(pi_OutDR_Type);
			gd_TtlPPLength = STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
			int pi_Position = 0;
			int hrFlag_M_OutdrType = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			int v3TypeFlag = DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			// HR flag 2 or 3 uses Calc_AddRefrg_Simul_ML, passing Position only when the V3 type
			// flag is 10; other types use the library calculation with Position.
			if (hrFlag_M_OutdrType == 2 || hrFlag_M_OutdrType == 3)
			{
				if (v3TypeFlag == 10)
				{
					pi_Position = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
				}
				gd_TotalRefg = Calc_AddRefrg_Simul_ML(outdoorSpec);
			}
			else
			{
				pi_Position = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
				gd_TotalRefg = STC_GLB.mgo_Dba.Calc_additionalRefrigerant_ML(Utils._Series, pi_OutDR_Type, outdoorModel.ToString(), ps_Refrigerant, gd_TtlPPLength, pi_Position);
			}
			string arg = STC_GLB.mgo_Dba.Get_Language(123);
			string unitName = Utils.getUnitDescription(3, int.Parse(Utils._dtPrefernce.Rows[0]["Length"].ToString()));
			string labelText = uc.CnvertActLemgth(gd_TtlPPLength);
			labelText = labelText + " " + unitName;
			labelText = labelText + " (" + arg;
			// The limit comes from Get_PipeLength_Limit(0) for HR flag 2 or 3, otherwise from the
			// spec's Lmt_PipeLength_Total.
			labelText = ((hrFlag_M_OutdrType != 2 && hrFlag_M_OutdrType != 3) ? (labelText + uc.CnvertActLemgth(STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["Lmt_PipeLength_Total"].ToString()))) : (labelText + uc.CnvertActLemgth(Get_PipeLength_Limit(0))));
			labelText = labelText + " " + unitName + ")";
			lbl_TtalPLength.Text = labelText;
			unitName = Utils.getUnitDescription(8, int.Parse(Utils._dtPrefernce.Rows[0]["Weight"].ToString()));
			string maxRefrigerant = uc.CnvertActWeight(STC_GLB.mgo_Dba.get_MaxRefrigerant_ML(Utils._Series, pi_OutDR_Type, outdoorModel.ToString(), ps_Refrigerant, pi_Position));
			labelText = uc.CnvertActWeight(gd_TotalRefg);
			labelText = labelText + " " + unitName;
			labelText = labelText + " (" + arg;
			labelText += maxRefrigerant;
			labelText = labelText + " " + unitName + ")";
			lbl_Refrigirant.Text = labelText;
			// The total: the additional refrigerant and the outdoor unit's own charge.
			lbl_RefrigirantMass.Text = uc.CnvertActWeight(gd_TotalRefg + STC_GLB.Cnvrt_Double(outdoorSpec.Rows[0]["Refrg_Fuct"].ToString())) + " " + unitName;
		}

		/// <summary>
		/// Returns 0 unless the total length exceeds the limit; otherwise sums pipe length times
		/// coefficient over the branch pipes and each indoor pipe, adds Lmt_PipeLength_a, floors at
		/// 0, and converts from grams to the display weight.
		/// </summary>
		private double Calc_AddRefrg_Simul_ML(DataTable w_dtOutrMS)
		{
			double addRefrigerant = 0.0;
			int outdoorType = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());
			int hrFlag = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			double lengthLimit = uc.CnvertStd2mLemgth(STC_GLB.Cnvrt_Double(w_dtOutrMS.Rows[0]["Lmt_PipeLength_b"].ToString()));
			if (hrFlag == 2 || hrFlag == 3)
			{
				lengthLimit = uc.CnvertStd2mLemgth(Get_PipeLength_Limit(1));
			}
			if (uc.CnvertStd2mLemgth(gd_TtlPPLength) > lengthLimit)
			{
				DataView dataView = CM.MakeDtView_Indoor(Utils._dtRowOutdoor["Outdr_Index"].ToString());
				DataView dataView2 = CM.MakeDtView_PPLengthInner(Utils._dtRowOutdoor["Outdr_Index"].ToString());
				// Fewer than 4 units: only the main pipe (connect order 1, Dan 1) counts, times
				// Get_PipeLength_Limit(2).
				if (dataView.Count < 4)
				{
					// Each filter runs on its own view over a ToTable copy, so setting RowFilter
					// never narrows dataView2 for later lookups.
					DataView dataView3 = new DataView(dataView2.ToTable());
					dataView3.RowFilter = "CnectOrder = 1 And Dan = 1";
					if (dataView3.Count > 0)
					{
						double mainPipeLength = STC_GLB.Cnvrt_Double(dataView3[0]["Plength"].ToString());
						mainPipeLength = uc.CnvertStd2mLemgth(mainPipeLength);
						addRefrigerant = mainPipeLength * Get_PipeLength_Limit(2);
					}
				}
				else
				{
					double groupModelCD = 0.0;
					double pipeLength = 0.0;
					// Group 0 uses the pipe at connect order 1 and group 1 the one at order 3,
					// each times the liquid coefficient for that group's total capacity; a group
					// without a pipe size row adds nothing.
					for (int i = 0; i < 2; i++)
					{
						groupModelCD = CM.Calc_Total_Indoor_ModelCD_SmlML4(i, dataView);
						DataTable groupPipeSize = STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, groupModelCD, outdoorType);
						if (groupPipeSize.Rows.Count <= 0)
						{
							continue;
						}
						DataView dataView4 = new DataView(dataView2.ToTable());
						if (i == 0)
						{
							dataView4.RowFilter = "CnectOrder = 1 And Dan = 1";
						}
						else if (i == 1)
						{
							dataView4.RowFilter = "CnectOrder = 3 And Dan = 1";
						}
						if (dataView4.Count > 0)
						{
							pipeLength = STC_GLB.Cnvrt_Double(dataView4[0]["Plength"].ToString());
							pipeLength = uc.CnvertStd2mLemgth(pipeLength);
							double liquidCoeff = STC_GLB.Cnvrt_Double(groupPipeSize.Rows[0]["Th_PPDia_Liquid"].ToString());
							addRefrigerant += pipeLength * liquidCoeff;
						}
					}
					DataView dataView5 = new DataView(dataView2.ToTable());
					dataView5.RowFilter = "CnectOrder = 1 And Dan = 2";
					if (dataView5.Count > 0)
					{
						pipeLength = STC_GLB.Cnvrt_Double(dataView5[0]["Plength"].ToString());
						pipeLength = uc.CnvertStd2mLemgth(pipeLength);
						addRefrigerant += pipeLength * Get_PipeLength_Limit(2);
					}
				}
				for (int j = 0; j < dataView.Count; j++)
				{
					double pd_INDR_ModelCD = DA.Get_INDR_ModelCD(dataView[j]["INDR_Model"].ToString());
					int outdrModel = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
					int outdrPosition = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
					DataView dataView6 = new DataView(dataView2.ToTable());
					// Each indoor pipe is the Dan -1 row at connect order j + 1, so row j of the
					// indoor view must match that connect order.
					dataView6.RowFilter = $"CnectOrder = {j + 1} And Dan = -1";
					if (dataView6.Count > 0)
					{
						double indoorPipeLength = STC_GLB.Cnvrt_Double(dataView6[0]["Plength"].ToString());
						indoorPipeLength = uc.CnvertStd2mLemgth(indoorPipeLength);
						double refrigerantCoeff = Get_Refrigent_Coeff(outdoorType, outdrModel, outdrPosition, pd_INDR_ModelCD);
						addRefrigerant += indoorPipeLength * refrigerantCoeff;
					}
				}
				double baseAmount = STC_GLB.Cnvrt_Double(w_dtOutrMS.Rows[0]["Lmt_PipeLength_a"].ToString());
				addRefrigerant += baseAmount;
				if (addRefrigerant < 0.0)
				{
					addRefrigerant = 0.0;
				}
				// For example, main pipe 10 m × 50 = 500, two indoor pipes 5 m × 20 = 200 and a
				// base of -100 give 600, i.e. 0.6 kg before unit conversion.
				addRefrigerant = uc.CnvertKg2StdWeight(addRefrigerant / 1000.0);
			}
			return addRefrigerant;
		}

		/// <summary>
		/// Returns the first row's Refg_Coeff, or 0 when no pipe size row matches, so that indoor
		/// pipe adds no refrigerant.
		/// </summary>
		private double Get_Refrigent_Coeff(int pi_OutDR_Type, int pi_Outdr_Model, int pi_CombinationNo, double pd_INDR_ModelCD)
		{
			double result = 0.0;
			DataTable pipeSizeRows = new DataAccessIF_Class().Get_M_PipeSize_DML(Utils._Series, pi_OutDR_Type, pi_Outdr_Model, pi_CombinationNo, pd_INDR_ModelCD);
			if (pipeSizeRows.Rows.Count > 0)
			{
				result = STC_GLB.Cnvrt_Double(pipeSizeRows.Rows[0]["Refg_Coeff"].ToString());
			}
			return result;
		}

		/// <summary>
		/// Copies the drawing bitmap at its own size onto the picture box; nothing is painted
		/// before the first draw.
		/// </summary>
		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			if (_bmp != null)
			{
				e.Graphics.DrawImage(_bmp, 0, 0, _bmp.Width, _bmp.Height);
			}
		}

		/// <summary>
		/// Public hook that passes the list view, whose item tags begin with the protect flag, to
		/// OutdoorProtectFlag.
		/// </summary>
		public void FormClosingProsess()
		{
			new CommonModule().OutdoorProtectFlag(evviren_ListView1);
		}

		private void checkBox2_CheckedChanged(object sender, EventArgs e)
		{
			indrUnit_sizeChange();
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			indrUnit_sizeChange();
		}

		/// <summary>
		/// checkBox1 alone gives mode 2, checkBox2 alone mode 1, both mode 3, neither mode 0;
		/// controls are rebuilt and redrawn only when they belong to the selected outdoor unit,
		/// then the item is selected again.
		/// </summary>
		private void indrUnit_sizeChange()
		{
			if (checkBox1.Checked)
			{
				if (checkBox2.Checked)
				{
					g_DrawMode = 3;
				}
				else
				{
					g_DrawMode = 2;
				}
			}
			else if (checkBox2.Checked)
			{
				g_DrawMode = 1;
			}
			else
			{
				g_DrawMode = 0;
			}
			if (g_PbxOutdr_Index == g_Outdr_Index)
			{
				ConvertIndoorUnit();
				DrawPipingForm();
			}
			evviren_ListView1.selectItem = ((ListViewItem)g_SelectItem).Index;
		}

		/// <summary>
		/// Returns 0 unless the HR flag is 2 or 3; callers here use kind 0 as the displayed
		/// total-length limit, 1 as the threshold for adding refrigerant and 2 as a per-length
		/// coefficient.
		/// </summary>
		private double Get_PipeLength_Limit(int pi_kind)
		{
			double result = 0.0;
			string pl_Model = "";
			int hrFlag_M_OutdrType = DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
			if (hrFlag_M_OutdrType == 2 || hrFlag_M_OutdrType == 3)
			{
				pl_Model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
				int pi_SiblingFlag = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
				result = DA.Get_PipeLength_Limit(pi_kind, Utils._Series, pl_Model, pi_SiblingFlag);
			}
			return result;
		}

		/// <summary>
		/// Disposes the designer component container before the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts panels 3, 4 and 5 into the inherited panel2; panel4 scrolls the auto-sizing picture
		/// box, whose Paint event is wired here, and several labels start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			panel3 = new System.Windows.Forms.Panel();
			evviren_ListView1 = new NewVRF.CustomTool.Evviren_ListView();
			groupBox3 = new System.Windows.Forms.GroupBox();
			label7 = new System.Windows.Forms.Label();
			lbl_RefrigirantMass = new System.Windows.Forms.Label();
			lbl_ActPLengthAct = new System.Windows.Forms.Label();
			lbl_Refrigirant = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			lbl_TtalPLength = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			lbl_ActPLength = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			lbl_HeightDiff = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			groupBox2 = new System.Windows.Forms.GroupBox();
			checkBox3 = new System.Windows.Forms.CheckBox();
			groupBox1 = new System.Windows.Forms.GroupBox();
			checkBox2 = new System.Windows.Forms.CheckBox();
			checkBox1 = new System.Windows.Forms.CheckBox();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			panel4 = new System.Windows.Forms.Panel();
			pictureBox1 = new System.Windows.Forms.PictureBox();
			panel5 = new System.Windows.Forms.Panel();
			dg_Error = new NewVRF.CustomTool.DataGridViewEx();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox1.SuspendLayout();
			panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
			panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)dg_Error).BeginInit();
			SuspendLayout();
			panel2.Controls.Add(panel5);
			panel2.Controls.Add(panel4);
			panel2.Controls.Add(panel3);
			panel3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			panel3.BackColor = System.Drawing.Color.FromArgb(203, 208, 226);
			panel3.Controls.Add(evviren_ListView1);
			panel3.Controls.Add(groupBox3);
			panel3.Controls.Add(groupBox2);
			panel3.Controls.Add(groupBox1);
			panel3.Location = new System.Drawing.Point(4, 5);
			panel3.Name = "panel3";
			panel3.Size = new System.Drawing.Size(179, 578);
			panel3.TabIndex = 2;
			evviren_ListView1.AddcheckBox = false;
			((System.Windows.Forms.Control)evviren_ListView1).BackColor = System.Drawing.Color.FromArgb(233, 240, 248);
			evviren_ListView1.DataSourse = null;
			evviren_ListView1.ExceptIndoor = 0;
			evviren_ListView1.ItemSelectEvent = false;
			((System.Windows.Forms.Control)evviren_ListView1).Location = new System.Drawing.Point(1, 3);
			evviren_ListView1.MultiSelect = false;
			((System.Windows.Forms.Control)evviren_ListView1).Name = "evviren_ListView1";
			((System.Windows.Forms.Control)evviren_ListView1).Size = new System.Drawing.Size(174, 228);
			((System.Windows.Forms.Control)evviren_ListView1).TabIndex = 0;
			groupBox3.BackColor = System.Drawing.Color.FromArgb(233, 240, 248);
			groupBox3.Controls.Add(label7);
			groupBox3.Controls.Add(lbl_RefrigirantMass);
			groupBox3.Controls.Add(lbl_ActPLengthAct);
			groupBox3.Controls.Add(lbl_Refrigirant);
			groupBox3.Controls.Add(label6);
			groupBox3.Controls.Add(lbl_TtalPLength);
			groupBox3.Controls.Add(label5);
			groupBox3.Controls.Add(lbl_ActPLength);
			groupBox3.Controls.Add(label4);
			groupBox3.Controls.Add(lbl_HeightDiff);
			groupBox3.Controls.Add(label3);
			groupBox3.Location = new System.Drawing.Point(4, 289);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(170, 191);
			groupBox3.TabIndex = 3;
			groupBox3.TabStop = false;
			label7.AutoSize = true;
			label7.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label7.Location = new System.Drawing.Point(5, 156);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(116, 14);
			label7.TabIndex = 21;
			label7.Text = "Actual piping length";
			lbl_RefrigirantMass.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_RefrigirantMass.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
			lbl_RefrigirantMass.Location = new System.Drawing.Point(8, 172);
			lbl_RefrigirantMass.Name = "lbl_RefrigirantMass";
			lbl_RefrigirantMass.Size = new System.Drawing.Size(130, 14);
			lbl_RefrigirantMass.TabIndex = 20;
			lbl_RefrigirantMass.Text = "home";
			lbl_RefrigirantMass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbl_ActPLengthAct.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_ActPLengthAct.ForeColor = System.Drawing.Color.Blue;
			lbl_ActPLengthAct.Location = new System.Drawing.Point(30, 81);
			lbl_ActPLengthAct.Name = "lbl_ActPLengthAct";
			lbl_ActPLengthAct.Size = new System.Drawing.Size(108, 14);
			lbl_ActPLengthAct.TabIndex = 19;
			lbl_ActPLengthAct.Text = "home";
			lbl_ActPLengthAct.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbl_ActPLengthAct.Visible = false;
			lbl_Refrigirant.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_Refrigirant.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
			lbl_Refrigirant.Location = new System.Drawing.Point(9, 140);
			lbl_Refrigirant.Name = "lbl_Refrigirant";
			lbl_Refrigirant.Size = new System.Drawing.Size(130, 14);
			lbl_Refrigirant.TabIndex = 18;
			lbl_Refrigirant.Text = "home";
			lbl_Refrigirant.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			label6.AutoSize = true;
			label6.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label6.Location = new System.Drawing.Point(5, 124);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(116, 14);
			label6.TabIndex = 17;
			label6.Text = "Actual piping length";
			lbl_TtalPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_TtalPLength.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
			lbl_TtalPLength.Location = new System.Drawing.Point(5, 97);
			lbl_TtalPLength.Name = "lbl_TtalPLength";
			lbl_TtalPLength.Size = new System.Drawing.Size(132, 28);
			lbl_TtalPLength.TabIndex = 16;
			lbl_TtalPLength.Text = "home";
			lbl_TtalPLength.TextAlign = System.Drawing.ContentAlignment.TopRight;
			label5.AutoSize = true;
			label5.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label5.Location = new System.Drawing.Point(5, 80);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(116, 14);
			label5.TabIndex = 15;
			label5.Text = "Actual piping length";
			lbl_ActPLength.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_ActPLength.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
			lbl_ActPLength.Location = new System.Drawing.Point(29, 67);
			lbl_ActPLength.Name = "lbl_ActPLength";
			lbl_ActPLength.Size = new System.Drawing.Size(108, 14);
			lbl_ActPLength.TabIndex = 14;
			lbl_ActPLength.Text = "home";
			lbl_ActPLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbl_ActPLength.Visible = false;
			label4.AutoSize = true;
			label4.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label4.Location = new System.Drawing.Point(5, 65);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(116, 14);
			label4.TabIndex = 13;
			label4.Text = "Actual piping length";
			label4.Visible = false;
			lbl_HeightDiff.Font = new System.Drawing.Font("MS UI Gothic", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
			lbl_HeightDiff.ForeColor = System.Drawing.Color.FromArgb(30, 105, 69);
			lbl_HeightDiff.Location = new System.Drawing.Point(29, 51);
			lbl_HeightDiff.Name = "lbl_HeightDiff";
			lbl_HeightDiff.Size = new System.Drawing.Size(108, 14);
			lbl_HeightDiff.TabIndex = 12;
			lbl_HeightDiff.Text = "home";
			lbl_HeightDiff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lbl_HeightDiff.Visible = false;
			label3.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label3.Location = new System.Drawing.Point(3, 7);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(161, 43);
			label3.TabIndex = 8;
			label3.Text = "Height differenc";
			label3.Visible = false;
			groupBox2.BackColor = System.Drawing.Color.FromArgb(233, 240, 248);
			groupBox2.Controls.Add(checkBox3);
			groupBox2.Location = new System.Drawing.Point(4, 481);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(170, 92);
			groupBox2.TabIndex = 3;
			groupBox2.TabStop = false;
			groupBox2.Visible = false;
			checkBox3.AutoSize = true;
			checkBox3.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			checkBox3.Location = new System.Drawing.Point(5, 11);
			checkBox3.Name = "checkBox3";
			checkBox3.Size = new System.Drawing.Size(44, 18);
			checkBox3.TabIndex = 3;
			checkBox3.Text = "ddd";
			checkBox3.UseVisualStyleBackColor = true;
			groupBox1.BackColor = System.Drawing.Color.FromArgb(233, 240, 248);
			groupBox1.Controls.Add(checkBox2);
			groupBox1.Controls.Add(checkBox1);
			groupBox1.Controls.Add(label2);
			groupBox1.Controls.Add(label1);
			groupBox1.Location = new System.Drawing.Point(4, 230);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(170, 59);
			groupBox1.TabIndex = 1;
			groupBox1.TabStop = false;
			groupBox1.Visible = false;
			checkBox2.AutoSize = true;
			checkBox2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			checkBox2.Location = new System.Drawing.Point(79, 35);
			checkBox2.Name = "checkBox2";
			checkBox2.Size = new System.Drawing.Size(74, 18);
			checkBox2.TabIndex = 2;
			checkBox2.Text = "Horizontal";
			checkBox2.UseVisualStyleBackColor = true;
			checkBox1.AutoSize = true;
			checkBox1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			checkBox1.Location = new System.Drawing.Point(79, 13);
			checkBox1.Name = "checkBox1";
			checkBox1.Size = new System.Drawing.Size(51, 18);
			checkBox1.TabIndex = 1;
			checkBox1.Text = "Small";
			checkBox1.UseVisualStyleBackColor = true;
			label2.AutoSize = true;
			label2.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label2.Location = new System.Drawing.Point(4, 36);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(49, 14);
			label2.TabIndex = 8;
			label2.Text = "Ver/Hor";
			label1.AutoSize = true;
			label1.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			label1.Location = new System.Drawing.Point(4, 14);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(39, 14);
			label1.TabIndex = 7;
			label1.Text = "home";
			panel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			panel4.AutoScroll = true;
			panel4.BackColor = System.Drawing.Color.FromArgb(203, 208, 226);
			panel4.Controls.Add(pictureBox1);
			panel4.Location = new System.Drawing.Point(190, 5);
			panel4.Name = "panel4";
			panel4.Size = new System.Drawing.Size(810, 440);
			panel4.TabIndex = 3;
			pictureBox1.BackColor = System.Drawing.Color.White;
			pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			pictureBox1.Location = new System.Drawing.Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new System.Drawing.Size(811, 452);
			pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(pictureBox1_Paint);
			panel5.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			panel5.BackColor = System.Drawing.Color.FromArgb(215, 231, 214);
			panel5.Controls.Add(dg_Error);
			panel5.Location = new System.Drawing.Point(190, 447);
			panel5.Name = "panel5";
			panel5.Size = new System.Drawing.Size(811, 133);
			panel5.TabIndex = 4;
			((System.Windows.Forms.DataGridView)dg_Error).AllowUserToAddRows = false;
			((System.Windows.Forms.DataGridView)dg_Error).AllowUserToDeleteRows = false;
			((System.Windows.Forms.DataGridView)dg_Error).AllowUserToResizeColumns = false;
			((System.Windows.Forms.DataGridView)dg_Error).AllowUserToResizeRows = false;
			dg_Error.AutoFocusOut = true;
			dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle.BackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			((System.Windows.Forms.DataGridView)dg_Error).ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			((System.Windows.Forms.DataGridView)dg_Error).ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			((System.Windows.Forms.Control)dg_Error).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.DataGridView)dg_Error).EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			dg_Error.IsSetColor = true;
			((System.Windows.Forms.Control)dg_Error).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)dg_Error).Name = "dg_Error";
			((System.Windows.Forms.DataGridView)dg_Error).RowHeadersVisible = false;
			((System.Windows.Forms.DataGridView)dg_Error).RowTemplate.Height = 21;
			((System.Windows.Forms.Control)dg_Error).Size = new System.Drawing.Size(811, 133);
			((System.Windows.Forms.Control)dg_Error).TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			base.ClientSize = new System.Drawing.Size(1016, 713);
			base.Name = "ML_Piping_Form";
			this.panel2.ResumeLayout(false);
			panel3.ResumeLayout(false);
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			panel4.ResumeLayout(false);
			panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
			panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)dg_Error).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}

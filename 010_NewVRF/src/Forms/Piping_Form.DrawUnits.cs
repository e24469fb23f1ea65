/*
 * Builds the indoor-unit and RB button controls for one outdoor unit from its data views, hands
 * them and the views to the drawing helper _drawP, sizes the bitmap for the current draw mode,
 * draws the piping and places the buttons on it. make_IndoorPipeUnit must run before
 * DrawPipingForm, because the drawing code reads g_IndrUnit[0] and the views and arrays stored in
 * _drawP. ConvertIndoorUnit replaces the controls in place: it copies their state, disposes them
 * and then recreates them. The form fields g_IndrUnit, g_RbUnit, the g_dtViw* views and _drawP are
 * the state these methods share, and each method rewrites them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
	/// <summary>
	/// <para> 配管作図
	/// Piping_Form
	/// </para>
	/// </summary>
    public partial class Piping_Form : NewVRF.Forms.Base_Form
    {
		#region Piping_Form_Load
		/// <summary>
		/// 画面ロード時のイベントハンドラメソッド
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Piping_Form_Load(object sender, EventArgs e)
		{
			// The view starts in draw mode 0, and Do and Undo stay disabled until
			// tsBtn_DoUndo_Control finds history to step through.
			disp_Controls_Caption();
			ChangeMenuBtnBackColor(3);
			g_DrawMode = 0;
			tsBtn_Do.Enabled = false;
			tsBtn_Undo.Enabled = false;

			setOutdoor2ListView();
			evviren_ListView1.selectItem = gi_iniSelectItem;
        }
		#endregion

		private void Piping_Form_Activated(object sender, EventArgs e)
		{
		}

		#region 作図の大元 make_IndrOutIndrPipeUnit
		/// <summary>
		/// 作図するために室内・室外User Controlの各メモリを確保
		/// </summary>
		private void make_IndoorPipeUnit(string ps_OtdrIdx, bool same_data = false)
		{
			// The per-row RB handling and the hand-off to _drawP below use wdb_hrFlag, read for
			// ps_OtdrIdx. The allocation of g_RbUnit and the RB click wiring use the form field
			// gi_HrFlag.
			int wdb_hrFlag = CM.get_HrFlag_dstOutdoor(ps_OtdrIdx);
			bool[] headerErr = null;
			g_Outdr_Index = ClsSTC_GLB.STC_GLB.
						Cnvrt_int(0, ps_OtdrIdx);
			// gCF_Piping gets the same outdoor index, so its later pipe length lookups work on
			// this outdoor unit.
			gCF_Piping.Outdr_Index = g_Outdr_Index;
			// Each old button is parented to pictureBox1. Disposing it removes it from the picture
			// box before the new set is added.
			if (g_IndrUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					g_IndrUnit[i].Dispose();
				}
			}
			if (g_RbUnit != null)
			{
				if (same_data)
				{
					headerErr = new bool[g_RbUnit.Length];
					for (int i = 0; i < headerErr.Length; i++)
					{
						headerErr[i] = g_RbUnit[i].HasError;
					}
				}
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					g_RbUnit[i].Dispose();
				}
			}
			System.GC.Collect();
			System.GC.WaitForPendingFinalizers();

			// With status "2" the method returns after disposing the old controls, before any view
			// or array is rebuilt. DrawPipingForm checks the same status and then only creates an
			// empty bitmap.
			if (Utils._dtRowOutdoor["Outdr_Status"].ToString()
														== "2")
				return;

			// 圧力センサキットの追加が必要かどうか
			gb_PSSneed = DA.IsNecessary_PressSensorKit(Utils._dtRowOutdoor);

			// 室内機の情報数分配列変数を準備
			g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
			// 室内機配管情報数分コネクトボタン配列を準備
			g_dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);

			// If EVKit_ConnectInfo_Treat returns true, the connection view is rebuilt from the
			// data. It is also handed to _drawP at once, so everything after this reads the
			// updated connections.
			if (CM.EVKit_ConnectInfo_Treat(g_dtViwIndr, g_dtViwConnect))
			{
				g_dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
				_drawP.dtViwConnect = g_dtViwConnect;
			}

			//室外配管長・室内配管長（配置図単位による配管長取得用のデータビュー）
			g_dtViwOutdrPP = CM.MakeDtView_PPLengthOntr(ps_OtdrIdx);
			g_dtViwIndrPP = CM.MakeDtView_PPLengthInner(ps_OtdrIdx);

			// ボタン配列
			g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
			if (gi_HrFlag == 1)
			{
				g_RbUnit = new RBPipeUnit[g_dtViwIndr.Count];
			}			 		
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
                // CnectOrder gets the 1-based position in the view. The same i + 1 is passed as
                // the unit number to getDanInfo, getHeaderInfo, getRBDanInfo and the pipe length
                // lookups.
                g_dtViwIndr[i]["CnectOrder"] = (i + 1);

                // 室内機本体の数分インスタンス生成
                g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
                // 親クラスを指定
                g_IndrUnit[i].Parent = pictureBox1;
                // フォントの色を青に
                g_IndrUnit[i].ForeColor = Color.Blue;
                // ラベルを室内機名に
                g_IndrUnit[i].Text = g_dtViwIndr[i]["xModel"].ToString();
                // 配列の番号を指定
                g_IndrUnit[i].index = i;
                // The font keeps its current family name and is set to size 9.
                g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);

				// 室内機名フィールドをメンバー変数格納
				g_IndrUnit[i].IndoorName = g_dtViwIndr[i]["INDR_UName"].ToString();
				// 拠点名フィールドをメンバー変数格納
				g_IndrUnit[i].Address = g_dtViwIndr[i]["INDR_Comment"].ToString();
                g_IndrUnit[i].INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
				g_IndrUnit[i].INDR_Type = g_dtViwIndr[i]["INDR_Type"].ToString();
				g_IndrUnit[i].CUnt_PictNo = g_dtViwIndr[i]["CUnt_PictNo"].ToString();

				// DXIKT情報
				g_IndrUnit[i].DXkit_RatedTC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(
										g_dtViwIndr[i]["Req_TC"].ToString());

				g_IndrUnit[i].INDR_Model = g_dtViwIndr[i]["INDR_Model"].ToString();
                
                //冷暖フラグ
				g_IndrUnit[i].CoolingHeating = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
							g_dtViwIndr[i]["CHFlag"].ToString());

				// 未来ブランチフラグ
				g_IndrUnit[i].FutureFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
							g_dtViwIndr[i]["FutureFlag"].ToString());
                // 圧力センサキットを追加するか否か
                if (gb_PSSneed)
                {
                    // Only the unit whose index equals gi_PSSidx gets the kit, and only when
                    // gb_PSSneed is true. For example, with five units and gi_PSSidx 2, only
                    // g_IndrUnit[2] is true.
                    if (i == gi_PSSidx)
                    {
                        g_IndrUnit[i].PressSensorKit = true;
                    }
                    else
                    {
                        g_IndrUnit[i].PressSensorKit = false;
                    }
                }
                else
                {
                    g_IndrUnit[i].PressSensorKit = false;
                }

				// 配置図考慮しないそれぞれの室内機の配管群の出て行く方向
				g_IndrUnit[i].OcccPort = 0;

				// 室内機のステータス処理
				int stc = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
					g_dtViwIndr[i]["Indr_Status"].ToString());
				// 非推奨処理
				// 品切れフラグを優先する
				if (stc == 0)
				{
					// Only a status of 0 is changed here. A discontinuation result of -1 gives 4
					// and is checked first. Otherwise MA_Flag "1" gives 1. Any nonzero Indr_Status
					// goes to ImageControl unchanged.
					if (CM.Is_Sales_discontinuance(Utils._Series,
								g_dtViwIndr[i]["INDR_Type"].ToString(),
								g_dtViwIndr[i]["INDR_Model"].ToString()) == -1)
					{
						stc = 4;
					}
					else
					{
						if (g_dtViwIndr[i]["MA_Flag"].ToString() == "1")
						{
							stc = 1;
						}
					}
				}
				g_IndrUnit[i].ImageControl = stc;

				// getDanInfo gets the Rer_TC value, except for DX kit types, which use Req_TC.
				// Req_TC is the same column that fills DXkit_RatedTC.
				string select_big_str = g_dtViwIndr[i]["Rer_TC"].ToString();
				if (CM.Is_DxKit_Type(g_dtViwIndr[i]["INDR_Type"].ToString()))
				{
					select_big_str = g_dtViwIndr[i]["Req_TC"].ToString();
				}

				// ヘッダー台数を取得
				g_IndrUnit[i].DanGrNo = CM.getDanInfo(ps_OtdrIdx, i + 1, g_dtViwConnect, 
					wdb_hrFlag, select_big_str,
					g_dtViwIndr[i]["INDR_Type"].ToString(),
					g_dtViwIndr[i]["CHFlag"].ToString(),
					g_dtViwIndr[i]["INDR_Model"].ToString()
					);
				// CurrentDan starts at the last index of DanGrNo. With three entries it is 2; an
				// empty list gives -1.
				g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
				
				// MSのヘッダー情報を取得する
				int ai = -1;
				// getHeaderInfo returns HdrInfo and writes the header dan into ai through the out
				// parameter. That value becomes HeaderDan.
				g_IndrUnit[i].HdrInfo = CM.getHeaderInfo(i + 1,g_dtViwConnect, out ai);

				// 室内機ボタンにメソッド(HdrInfo)で取った値を代入
				g_IndrUnit[i].HeaderDan = ai;

				// リブの配管情報取得
				if (wdb_hrFlag == 1)
				{
					//リブ配管用データセットを準備
					g_dtViwRbConnect = CM.MakeDtView_RbConnect(ps_OtdrIdx);
					// リブが接続されている室内機の台数分ボタンを作成
					g_RbUnit[i] = new RBPipeUnit(i, g_DrawMode);
					// 親クラスを指定
					g_RbUnit[i].Parent = pictureBox1;
					// headerErr is only non-null when same_data was true and an RB array existed
					// before this call.
					if (same_data && headerErr != null)
					{
						g_RbUnit[i].HasError = headerErr[i];
					}
					// リブが接続されている室内機の台数分接続情報取得
					CM.getRBDanInfo(i + 1, g_dtViwRbConnect, g_dtViwConnect, g_RbUnit[i]);
					g_dtViewRbOption = CM.MakeDtView_MaterialOption(ps_OtdrIdx, 14);
				}
				else
				{
					// Outside HR mode both fields get empty views, so views from a previously
					// drawn outdoor unit are not kept.
					g_dtViwRbConnect = new DataView();
					g_dtViewRbOption = new DataView();
				}
                
                // 液・ガス配管長の設定
				g_IndrUnit[i].PipeDLngth = gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);

				// The DD length stays "0" unless the model connects to an EV kit.
				g_IndrUnit[i].PipeDDLngth = "0";
                if (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model))
                {
                    g_IndrUnit[i].PipeDDLngth = gCF_Piping.get_PipeDDlength( i + 1, g_dtViwIndrPP );
                }

                // C管の配管長の設定
                g_IndrUnit[i].PipeCLength = gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);

				// The DX length is only looked up when the DX kit kind is 2.
				if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
				{
					g_IndrUnit[i].PipeDXLength = gCF_Piping.get_PipeDXLength(g_Outdr_Index, Utils._Series, i + 1);
				}
                
                // イベント追加
                g_IndrUnit[i].Click += new EventHandler(IndoorUnit_Click);
                if (g_RbUnit != null && gi_HrFlag == 1)
                {
                    g_RbUnit[i].Click += new EventHandler(RbUnit_Click);
				}

				// スリム配管が可能な室内機に対しての処理
				if (_drawP.EnableCondution_PipeSliming(Utils._dtRowOutdoor))
				{
					g_IndrUnit[i].SlimPipe_C = gb_PPSlm_C;
					g_IndrUnit[i].SlimPipe_Liquid = gb_PPSlm_Lq;
					if (g_dtViwIndr.Count == 1)
					{
						g_IndrUnit[i].SlimPipe_D = gb_PPSlm_AB;
					}
					else
					{
						g_IndrUnit[i].SlimPipe_D =
						_drawP.Check_Enable_SlimPiping_D(Utils._dtRowOutdoor,
										g_IndrUnit[i].INDR_Model,
										g_IndrUnit[i].PipeDLngth,
										gb_SlmPPFlg,
										gd_realActPLength,
										gd_FstSP2Indoor
										);
					}

				}
				else
				{
					g_IndrUnit[i].SlimPipe_C = false;
					g_IndrUnit[i].SlimPipe_Liquid = false;
					g_IndrUnit[i].SlimPipe_D = false;
				}

			}
			//リブバージョン追加
			_drawP.PressSensorKit = gb_PSSneed;
            // After the loop, _drawP receives the views and the new arrays. DrawPipingForm and
            // Disp_IndoorUnit draw from these references.
            _drawP.dtRowOutdoor = Utils._dtRowOutdoor;
			_drawP.dtViwIndoor = g_dtViwIndr;
			_drawP.dtViwConnect = g_dtViwConnect;
			_drawP.IndoorUnits = g_IndrUnit;
			_drawP.gdv_IndrPP = g_dtViwIndrPP;
			if (wdb_hrFlag == 1)
			{
				_drawP.dtViwRbConnect = g_dtViwRbConnect;
				_drawP.RbUnits = g_RbUnit;
			}

			// The outdoor length is taken with get_OutdoorPipeLength_V2 using the outdoor model.
			// ChangePPLengthUnit uses get_OutdoorPipeLength instead.
			_drawP.OutdrPLength = gCF_Piping
						.get_OutdoorPipeLength_V2(g_dtViwOutdrPP,
						Utils._dtRowOutdoor["Outdr_Model"].ToString());
			
			// DataTableはシリアライズ化しず破棄されないので
			// PipingForm破棄時に破棄する
			gdt_Indoor = g_dtViwIndr.ToTable();
            gdt_Connect = g_dtViwConnect.ToTable();
			if (wdb_hrFlag == 1)
			{
				gdt_RbConnect = g_dtViwRbConnect.ToTable();
				gdt_RbOption = g_dtViewRbOption.ToTable();
				// _drawP gets a Copy of the option table, so changes on either side do not reach
				// the other.
				_drawP.RbOptiont = gdt_RbOption.Copy();
			}
			// g_PbxOutdr_Index is set only at the end of a full build; the status "2" return
			// leaves it as it was.
			g_PbxOutdr_Index = g_Outdr_Index;

		}

		/// <summary>
		/// 室内機本体の変換データのためにインスタンスを作り直す
		/// プロパティ変更で変更内容が反映できないため
		/// </summary>
		private void ConvertIndoorUnit()
		{
			// The parallel lists hold, by unit index, every value this method carries over. They
			// are filled in the first loop and read at the same index in the second. The RB lists
			// are only filled when gi_HrFlag is 1, and the second loop reads them under the same
			// check.
			List<string> Text = new List<string>();
			List<string> IName = new List<string>();
			List<string> Address = new List<string>();
			List<string> INDR_Idx = new List<string>();
			List<string> INDR_Model = new List<string>();
			List<int> HdrInfo = new List<int>();
			List<int> ImgCtrol = new List<int>();
			List<string> PpLength = new List<string>();
			List<int> HdrDan = new List<int>();
			List<List<int>> DgrInfo = new List<List<int>>();
			List<List<string>> CLength = new List<List<string>>();

			List<int> RbCrDan = new List<int>();
			List<int> RbCnInfo = new List<int>();
			List<int> RbnsInfo = new List<int>();
			List<int> RbNzlNo = new List<int>();
			List<int> RbCnMfd = new List<int>();
            List<_PipeDia> PipeDia = new List<_PipeDia>();

			List<List<_PipeDia[]>> idx_PipeDia = new List<List<_PipeDia[]>>();
			List<List<string>> IndrDXPpLength = new List<List<string>>();
			List<List<Point>> DXPosXY = new List<List<Point>>();

			List<string> inds_Type = new List<string>();
			List<string> UnitPictNo = new List<string>();
			List<double> DXRatedTC = new List<double>();
			List<int> CoolingHeating = new List<int>();
			List<int> FutureFlag = new List<int>();
			//
			List<bool> PressSensorKit = new List<bool>();
			List<int> CurDan = new List<int>();
			List<bool> RbErr = new List<bool>();

			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				Text.Add(g_IndrUnit[i].Text);
				IName.Add(g_IndrUnit[i].IndoorName);
				Address.Add(g_IndrUnit[i].Address);
				INDR_Idx.Add(g_IndrUnit[i].INDR_Index);
				INDR_Model.Add(g_IndrUnit[i].INDR_Model);
				HdrInfo.Add(g_IndrUnit[i].HdrInfo);

				ImgCtrol.Add(g_IndrUnit[i].ImageControl);
				PpLength.Add(g_IndrUnit[i].PipeDLngth);
				HdrDan.Add(g_IndrUnit[i].HeaderDan);
				// DanGrNo, PipeCLength, PipeDXLength and DXposXY are copied into new lists, so the
				// rebuilt controls do not hold the list objects of the disposed ones.
				List<int> dgrinfs = new List<int>();
				dgrinfs.AddRange(g_IndrUnit[i].DanGrNo);
				DgrInfo.Add(dgrinfs);
				List<string> clength = new List<string>();
				clength.AddRange(g_IndrUnit[i].PipeCLength);
				CLength.Add(clength);

				if (gi_HrFlag == 1)
				{
					RbCrDan.Add(g_RbUnit[i].CurrentDan);
					RbCnInfo.Add(g_RbUnit[i].ConnectIndrNos);
					RbnsInfo.Add(g_RbUnit[i].RBinfo);
					RbNzlNo.Add(g_RbUnit[i].NozzleNo);
					RbCnMfd.Add(g_RbUnit[i].RB_Mconnect);
					PipeDia.Add(g_RbUnit[i].PipeDiameter);
					RbErr.Add(g_RbUnit[i].HasError);
				}

				List<_PipeDia[]> list_pp_dia = new List<_PipeDia[]>();
				for (int j = 0; j < g_IndrUnit[i].PipeDiameter.Count; j++)
				{
					// Each diameter array is cloned. Any null string field in the clone becomes
					// "", so the rebuilt unit gets no null diameters, types or SP models.
					_PipeDia[] pp_dia = (_PipeDia[])g_IndrUnit[i].PipeDiameter[j].Clone();
					for (int k = 0; k < pp_dia.Length; k++)
					{
						//Nullを""変換
						if (pp_dia[k].Dia_Discharge == null)
						{
							pp_dia[k].Dia_Discharge = "";
						}
						if (pp_dia[k].Dia_Gas == null)
						{
							pp_dia[k].Dia_Gas = "";
						}
						if (pp_dia[k].Dia_Liquid == null)
						{
							pp_dia[k].Dia_Liquid = "";
						}
						if (pp_dia[k].PpType == null)
						{
							pp_dia[k].PpType = "";
						}
						if (pp_dia[k].SP_Model == null)
						{
							pp_dia[k].SP_Model = "";
						}
					}
					list_pp_dia.Add(pp_dia);
				}
				idx_PipeDia.Add(list_pp_dia);

				List<string> ippdxlngth = new List<string>();
				ippdxlngth.AddRange(g_IndrUnit[i].PipeDXLength);
				IndrDXPpLength.Add(ippdxlngth);
				List<Point> pppsxys = new List<Point>();
				pppsxys.AddRange(g_IndrUnit[i].DXposXY);
				DXPosXY.Add(pppsxys);
				//
				inds_Type.Add(g_IndrUnit[i].INDR_Type);
				UnitPictNo.Add(g_IndrUnit[i].CUnt_PictNo);
				DXRatedTC.Add(g_IndrUnit[i].DXkit_RatedTC);
				CoolingHeating.Add(g_IndrUnit[i].CoolingHeating);
				FutureFlag.Add(g_IndrUnit[i].FutureFlag);
				PressSensorKit.Add(g_IndrUnit[i].PressSensorKit);
				CurDan.Add(g_IndrUnit[i].CurrentDan);

				// ボタンのインスタンスを解放する
				g_IndrUnit[i].Dispose();
				if (gi_HrFlag == 1 && g_RbUnit != null)
				{
					g_RbUnit[i].Dispose();
				}
			}

			// 新たにインスタンスを代入する
			g_IndrUnit = new IndoorPipeUnit[g_dtViwIndr.Count];
			if (gi_HrFlag == 1)
			{
				g_RbUnit = new RBPipeUnit[g_dtViwIndr.Count];
			}
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				// 室内機本体の数分インスタンス生成
				g_IndrUnit[i] = new IndoorPipeUnit(g_DrawMode, true);
				// 親クラスを指定
				g_IndrUnit[i].Parent = pictureBox1;
				// フォントの色を青に
				g_IndrUnit[i].ForeColor = Color.Blue;
				// ラベルを室内機名に
				g_IndrUnit[i].Text = Text[i];
				// 配列の番号を指定
				g_IndrUnit[i].index = i;
				g_IndrUnit[i].Font = new Font(g_IndrUnit[i].Font.Name, 9);

				// 室内機名フィールドをメンバー変数格納
				g_IndrUnit[i].IndoorName = IName[i];
				// 拠点名フィールドをメンバー変数格納
				g_IndrUnit[i].Address = Address[i];
				g_IndrUnit[i].INDR_Index = INDR_Idx[i];
				//
				g_IndrUnit[i].INDR_Type = inds_Type[i];
				g_IndrUnit[i].CUnt_PictNo = UnitPictNo[i];
				g_IndrUnit[i].INDR_Model = INDR_Model[i];
				//画像管理
				g_IndrUnit[i].ImageControl = ImgCtrol[i];
				//室内機用
				g_IndrUnit[i].DanGrNo = DgrInfo[i];
				// CurrentDan keeps the value the old control had.
				g_IndrUnit[i].CurrentDan = CurDan[i];
				g_IndrUnit[i].HdrInfo = HdrInfo[i];
				g_IndrUnit[i].HeaderDan = HdrDan[i];
				g_IndrUnit[i].PipeDLngth = PpLength[i];
				g_IndrUnit[i].PipeCLength = CLength[i];

				//リブ用
				if (gi_HrFlag == 1)
				{
					g_RbUnit[i] = new RBPipeUnit(i, g_DrawMode);
					g_RbUnit[i].Parent = pictureBox1;
					g_RbUnit[i].CurrentDan = RbCrDan[i];
					g_RbUnit[i].ConnectIndrNos = RbCnInfo[i];
					g_RbUnit[i].RBinfo = RbnsInfo[i];
					g_RbUnit[i].NozzleNo = RbNzlNo[i];
					g_RbUnit[i].RB_Mconnect = RbCnMfd[i];
					g_RbUnit[i].PipeDiameter = PipeDia[i];
					g_RbUnit[i].HasError = RbErr[i];
				}

				g_IndrUnit[i].PipeDiameter = idx_PipeDia[i];
				g_IndrUnit[i].PipeDXLength = IndrDXPpLength[i];
				g_IndrUnit[i].DXposXY = DXPosXY[i];
				g_IndrUnit[i].DXkit_RatedTC = DXRatedTC[i];
				g_IndrUnit[i].CoolingHeating = CoolingHeating[i];
				g_IndrUnit[i].FutureFlag = FutureFlag[i];
				g_IndrUnit[i].PressSensorKit = PressSensorKit[i];

				g_IndrUnit[i].Click += new EventHandler(IndoorUnit_Click);
				if (g_RbUnit != null && gi_HrFlag == 1)
				{
					g_RbUnit[i].Click += new EventHandler(RbUnit_Click);
				}

				
			}

			// _drawP is given the new arrays. Otherwise it would still point at the disposed
			// controls.
			_drawP.dtViwConnect = g_dtViwConnect;
			_drawP.IndoorUnits = g_IndrUnit;
			if (gi_HrFlag == 1)
			{
				_drawP.dtViwRbConnect = g_dtViwRbConnect;
				_drawP.RbUnits = g_RbUnit;
			}
		}

		/// <summary>
		/// 配置図単位による配管長情報を更新
		/// </summary>
		private void ChangePPLengthUnit()
		{
			// The D and C lengths are read again from the current g_dtViwIndrPP for each unit, and
			// the outdoor length from g_dtViwOutdrPP. The values come from whatever those views
			// hold when this is called.
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				g_IndrUnit[i].PipeDLngth =
					gCF_Piping.get_PipeDlength(i + 1, g_dtViwIndrPP);

				g_IndrUnit[i].PipeCLength =
								gCF_Piping.get_PipeClength(i + 1, g_dtViwIndrPP);
			}

			_drawP.OutdrPLength =
				gCF_Piping.get_OutdoorPipeLength(g_dtViwOutdrPP);
		}

		/// <summary>
		/// 作図のメソッド
		/// </summary>
		private bool DrawPipingForm(bool wb_Done)
		{
			gb_DrawPipingErr = false;
			// xtmp is the minimum image width of 900 pixels that every size branch below applies.
			int xtmp = 900;
			int dan = 0;
			int[] maxdan = new int[2];

			// When wb_Done is false and the status is "2", blank bitmaps 900 wide and the panel
			// height high are made (the picture box image is 50 taller). The method then returns
			// false without drawing.
			if (!wb_Done)
			{
				if(Utils._dtRowOutdoor["Outdr_Status"].ToString() ==
																"2")
				{
					int n_Width = xtmp;
					int m_Height = this.panel4.Height;
					this._bmp = new Bitmap(n_Width, m_Height);
					this.pictureBox1.Image = new Bitmap(n_Width, m_Height + 50);
					return false;
				}
			}

			// In HR mode, dan is the sum of the two values from Hr_getMaxDan, and each one gets +1
			// when its header flag is set. For example, {2, 3} with flags {true, false} gives 3 +
			// 3 = 6. Every path reads g_IndrUnit[0], so at least one indoor unit is needed.
			if(gi_HrFlag == 1)
			{
				maxdan = _drawP.Hr_getMaxDan(g_IndrUnit[0], g_dtViwIndr.Count);
				bool[] flgs = new bool[2];
				if (_drawP.Hr_HasHeader(g_IndrUnit[0], g_dtViwIndr.Count, out flgs))
				{
					if (flgs[0]) maxdan[0]++;
					if (flgs[1]) maxdan[1]++;
				}
				dan = maxdan[0] + maxdan[1];
			}
			else
			{
				dan = _drawP.getMaxMinDan(0, g_IndrUnit[0],
									g_dtViwIndr.Count);
			}


			// ヘッダーがあるなら１段追加
			if (_drawP.HasHeader(g_IndrUnit[0],
								g_dtViwIndr.Count))
				dan++;

			// DKIT2系統ある場合
			bool wb_DXDual = false;
			if (_drawP.HasDXDouble(g_IndrUnit[0],
									g_dtViwIndr.Count))
			{
				wb_DXDual = true;
				dan++;
			}

			_drawP.DrawMode = g_DrawMode;
			// 新規データの場合処理が必要(圧力センサキット)
			_drawP.initialize_GraphicBias();
            if (gCF_Piping.Get_OutdoorNos(Utils._dtRowOutdoor["Outdr_Model"].ToString()) > 3)
            {
                _drawP.Outdoor_BiasX();
            }

			// ---DKIT追加変更によるバグ対策---
			if (wb_DXDual)
			{
				_drawP.modify_GraphicBias_DxDual();
			}

			if (g_DrawMode == 1 || g_DrawMode == 3)
			{
				string wstr_Models = Utils._dtRowOutdoor["Outdr_Model"].ToString();
				if ((gCF_Piping.Get_OutdoorNos(wstr_Models) > 2)
					&& (xtmp < 900))
				{
					xtmp = 900;
				}
			}

			// 必要配管欄に照合結果のメッセージを表示
			string comment_str =
					CM.get_MinNosComment(Utils._dtRowOutdoor,
										g_dtViwIndr.ToTable());
			// 画像のサイズを設定
			switch (g_DrawMode)
			{
				// Mode 1 lays the units out in a row. For example, with Pwidth 60 and 8 units the
				// width is 40 + 480 + 100 = 620, which is raised to 900. With dan 4 and BiasX 50
				// the height is 5 * 60 + 50 + 100 = 450, unless the panel is taller.
				case 1:
					{
						int x = 40 +
							_drawP.Pwidth * g_dtViwIndr.Count + 100;

						double d_td = (dan + 1) * 1.0 * _drawP.Pwidth
							+ _drawP.BiasX;

						int y = (int)d_td + 100;

						if (x < xtmp) x = xtmp;
						if (y < this.panel4.Height) y = this.panel4.Height;

						this._bmp = new Bitmap(x, y);
						this.pictureBox1.Image = new Bitmap(x, y + 50);
					}
					break;
				// The illustration calls are passed false and 0, 0, and only their out text height
				// is used here. Those heights are added to the panel-based floor (panel + 30, plus
				// 130 in HR mode), and the image height grows to at least that sum.
				case 2:
					{
						int imageHeight =
							 ((_drawP.PHeight + 1) * g_dtViwIndr.Count + 100 + 30);

						if(gi_HrFlag == 1)
						{
							if(imageHeight < this.panel4.Height + 30 + 130)
							{
								imageHeight = this.panel4.Height + 30 + 130;
							}
							int _Y = this.panel4.Height + 30 + 130;
							int textHeight = 0;
							_drawP.Draw_RbNoize_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;
							_drawP.Draw_RbMulti_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;
							_drawP.Draw_EVKit_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;

							if (imageHeight < _Y)
							{
								imageHeight = _Y;
							}
						}
						else
						{
							if (imageHeight < this.panel4.Height + 30)
							{
								imageHeight = this.panel4.Height + 30;
							}
							int _Y = this.panel4.Height + 30;

							int textHeight = 0;
							_drawP.Draw_EVKit_Illustration(false, 0, 0, out textHeight);

							_Y += textHeight;

							if (imageHeight < _Y)
							{
								imageHeight = _Y;
							}
						}

						int imagesizeW = _drawP.BiasX + _drawP.Pwidth * (dan + 1) + 100;
						if (imagesizeW < xtmp)
						{
							imagesizeW = xtmp;
						}
						this._bmp = new Bitmap(imagesizeW, imageHeight);
						this.pictureBox1.Image = new Bitmap(imagesizeW, imageHeight + 50);
						break;
					}
				// Mode 3 takes its width from the unit count and its height from dan and BiasX,
				// with the height floored at the panel height.
				case 3:
					{
						int imagesizeW = _drawP.Pwidth * g_dtViwIndr.Count + 100;
						int imagesizeH = _drawP.BiasX + _drawP.Pwidth * (dan + 1) + 100;
						double d_td = imagesizeH;
						if (imagesizeW < xtmp)
							imagesizeW = xtmp;
						if (d_td < this.panel4.Height)
						{
							d_td = this.panel4.Height;
						}
						int imageHeight = (int)d_td;
						this._bmp = new Bitmap(imagesizeW, imageHeight);
						this.pictureBox1.Image = new Bitmap(imagesizeW, imageHeight + 50);
						break;
					}
				// The default column layout starts at PHeight * count + 150, for example 40 * 6 +
				// 150 = 390. It is raised to 680 when the outdoor composition number is above 3.
				// Then it adds 20 for the pressure sensor kit, 30 for a comment, 40 for rising
				// pipes and 40 for a reducer. The width adds Rbwidth in HR mode.
				default:
					{
						int imagesizeH = _drawP.PHeight * g_dtViwIndr.Count + 100 + 50;

						if (DA.Get_Outdoor_CompositionNumber(Utils._dtRowOutdoor["Outdr_Model"].ToString()) > 3
							&&
							imagesizeH < 680)
						{
							imagesizeH = 680; 
						}

						if(gi_HrFlag == 1)
						{
							if(imagesizeH < this.panel4.Height + 30 + 130)
							{
								imagesizeH = this.panel4.Height + 30 + 130;
							}

							int _Y = this.panel4.Height + 30 + 130;
							int textHeight = 0;
							_drawP.Draw_RbNoize_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;
							_drawP.Draw_RbMulti_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;
							_drawP.Draw_EVKit_Illustration(false, 0, 0, out textHeight);
							_Y += textHeight;
							if (imagesizeH < _Y)
							{
								imagesizeH = _Y;
							}
						}
						else
						{
							if (imagesizeH < this.panel4.Height + 30)
							{
								imagesizeH = this.panel4.Height + 30;
							}

							int _Y = this.panel4.Height + 30;
							int textHeight = 0;
							_drawP.Draw_EVKit_Illustration(false, 0, 0, out textHeight);
							//trueだと室外機描画してしまうのでfalseにしています

							_Y += textHeight;
							if (imagesizeH < _Y)
							{
								imagesizeH = _Y;
							}
						}
						if (gb_PSSneed)
						{
							imagesizeH += 20;
						}

						if (comment_str != "")
						{
							imagesizeH = imagesizeH + 30;
						}
						if (DA.NumberOfRisingPipe(Utils._dtRowOutdoor["Outdr_Model"].ToString()) > 0)
						{
							imagesizeH = imagesizeH + 40;
						}
						if (DA.IsNeed_Outdoor_Reducer(Utils._dtRowOutdoor["Outdr_Model"].ToString()))
						{
							imagesizeH = imagesizeH + 40;
						}

						int imagesizeW = _drawP.BiasX + _drawP.Pwidth * (dan + 1) + 200;
						if (gi_HrFlag == 1)
						{
							imagesizeW = _drawP.BiasX + _drawP.Pwidth * (dan + 1) + 200 + _drawP.Rbwidth;
						}
						if (imagesizeW < xtmp)
							imagesizeW = xtmp;

						this._bmp = new Bitmap(imagesizeW, imagesizeH);
						this.pictureBox1.Image = new Bitmap(imagesizeW, imagesizeH + 50);
						break;
					}
			}
			// In every branch the picture box image is 50 pixels taller than _bmp, and _drawP
			// draws into _bmp.
			_drawP.bitMap = this._bmp;

			//リブ対応
			if (gi_HrFlag == 1)
			{
				// The slim flags are set before draw_Outdoor and set again before the piping is
				// drawn. HR mode always draws without slim piping.
				_drawP.Pipe_Slim_Liquid = false;
				_drawP.Pipe_Slim_AB = false;
				_drawP.Pipe_Slim_C = false;
			}
			else
			{
				_drawP.Pipe_Slim_Liquid = gb_PPSlm_Lq;
				_drawP.Pipe_Slim_AB = gb_PPSlm_AB;
				_drawP.Pipe_Slim_C = gb_PPSlm_C;
			}
            // 液・ガス配管ScrewCapのために室外機から第一配管ジョイントまでの距離を求める
            Utils._First_Lngth = Get_fromOutdoor2SPFirst()
                + get_1StOutdoor_PPLength();
			// The reducer table is cleared before the outdoor and piping drawing, so it starts
			// empty on each redraw.
			_drawP.Clear_ReducerDataTable();
			//
			_drawP.draw_Outdoor();
			//ヘッドタンク対応
			_drawP.draw_ShutOff_BuildinOU(false);

			//リブ対応
			if (gi_HrFlag == 1)
			{
				_drawP.Pipe_Slim_Liquid = false;
				_drawP.Pipe_Slim_AB = false;
				_drawP.Pipe_Slim_C = false;
				// The dan values returned by the actual drawing, not the estimates used for
				// sizing, decide where the buttons are placed.
				maxdan = _drawP.Draw_Piping_Hr();
				Disp_HrIndoorUnit(maxdan);
			}
			else
			{
				_drawP.Pipe_Slim_Liquid = gb_PPSlm_Lq;
				_drawP.Pipe_Slim_AB = gb_PPSlm_AB;
				_drawP.Pipe_Slim_C = gb_PPSlm_C;
				dan = _drawP.Draw_Piping(null);
				// 本体ボタンの座標を代入
				Disp_IndoorUnit(dan);
			}

			// 配管径変更注意文
			_drawP.Draw_PipeDiaDiff_Outdoor();
			// リデューサコメント文章作成
			_drawP.Disp_ReducerComment();

			// Do Undo ボタンのコントロールを行うプロシージャー
			tsBtn_DoUndo_Control();
			// シーズン3対策
			tsBtn_UpDown_Cntrol();

			UpdateShutOff();

			return true;
		}

		/// <summary>
		/// 段数対応操作によるイベントコントロール
		/// </summary>
		private void tsBtn_UpDown_Cntrol()
		{
			// When gi_V3Flag is 1 and checkBox4 is checked, Do and Undo are both disabled,
			// whatever the history holds.
			if((gi_V3Flag == 1) && (checkBox4.Checked == true))
			{
				this.tsBtn_Do.Enabled = false;
				this.tsBtn_Undo.Enabled = false;
			}
		}
		#endregion

		/// <summary>
		/// Do Undo ボタンのコントロールを行うプロシージャー
		/// </summary>
		private void tsBtn_DoUndo_Control()
		{
			// Do is enabled while the pointer sits before the last history entry. For example,
			// with 5 entries and pointer 2, 5 - 1 - 2 = 2 > 0; with pointer 4 it is 0 and Do stays
			// off. Undo needs a pointer above 0.
			this.tsBtn_Do.Enabled = false;
			this.tsBtn_Undo.Enabled = false;
			if (_drawP.HistListNos > 0)
			{
				if (_drawP.HistListNos - 1 - _drawP.HistPointer > 0)
				{
					this.tsBtn_Do.Enabled = true;
		}
				if (_drawP.HistPointer > 0)
				{
					this.tsBtn_Undo.Enabled = true;
				}
			}
			if ((gi_V3Flag == 1) && (checkBox4.Checked == true))
			{
				this.tsBtn_Do.Enabled = false;
				this.tsBtn_Undo.Enabled = false;
			}
		}

		#region 各イベントの定義
		/// <summary>
		/// 室内機本体のクリックイベント処理。
		/// 他のボタンがクリック禁じ手になるため、全ボタンのIsClickをここで管理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void IndoorUnit_Click(object sender, EventArgs e)
		{
			// The kind of unit clicked is recorded only when the sender's IsClicked is false.
			if (!((IndoorPipeUnit)sender).IsClicked)
			{
				// 押した場所によってNumberUpDownのメソッドが変わるのでここで監視
				Utils._whichClicked = (int)Base_Const.WHICH_CLICKED.WHICH_UNITS;
			}
		}

		/// <summary>
		/// リブ配管ボタンのクリックイベント処理。
		/// 他のボタンがクリック禁じ手になるため、全ボタンのIsClickをここで管理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void RbUnit_Click(object sender, EventArgs e)
		{
			// The RB button kind is recorded only when the sender's IsClicked is false.
			if (!((RBPipeUnit)sender).IsClicked)
			{
				// 押した場所によってNumberUpDownのメソッドが変わるのでここで監視
				Utils._whichClicked = (int)Base_Const.WHICH_CLICKED.WHICH_RBUNITS;
			}
        }
        #endregion
		#region Disp_IndoorUnit
		/// <summary>
		/// 室内機座標展開プロシージャー
		/// 室内機配管文字座標を代入
		/// </summary>
		private void Disp_IndoorUnit(int pi_Dan)
		{
			// 基点の情報を取得
			int x = _drawP.BiasX;
			// In modes 1 and 3 the buttons sit in one row at y + ph * (dan + 1), each centered on
			// x + pw * i. For example, with BiasX 50, pw 60 and width 40, unit 2 goes to 50 + 120
			// - 20 = 150. Other modes stack them in a column at x + pw * (dan + 1), centered on y
			// + ph * i. Mode 0 also draws the per-unit and header diameter notes.
			int y = _drawP.BiasY;

			// 表示ボタンの縦横の長さを取得
			int ph = _drawP.PHeight;
			int pw = _drawP.Pwidth;
			int unit_x = 0;
			int unit_y = 0;
			switch (g_DrawMode)
			{
				case 1:
				case 3:
					// 室内機本体ボタンの座標
					// はじめに室内ボタンの縦を決定

					unit_y = y + ph * (pi_Dan + 1);
					for (int i = 0; i < g_IndrUnit.Length; i++)
					{
						unit_x = x + pw * i - (g_IndrUnit[i].Width / 2);
						g_IndrUnit[i].Location = new Point(unit_x, unit_y);
					}
					break;
				default:
					// マルチのとき
					// 室内機本体ボタンの座標
					// はじめに室内ボタンの横を決定
					unit_x = x + pw * (pi_Dan + 1);
					for (int i = 0; i < g_IndrUnit.Length; i++)
					{
						unit_y = y + ph * i - (g_IndrUnit[i].Height / 2);
						g_IndrUnit[i].Location = new Point(unit_x, unit_y);
						if (g_DrawMode == 0)
						{
							_drawP.Draw_PipeDiaDiff_Indoor(i);
							// 圧力センサキット

							_drawP.Draw_PipeDiaDiff_PressSnsrKit(i);
						}
					}

					if (g_DrawMode == 0)
					{
						_drawP.Draw_PipeDiaDiff_Header();
					}
					break;
			}
		}
		#endregion
	}
}

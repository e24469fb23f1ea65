/*
 * Validates and adjusts the piping layout held in `g_IndrUnit` and `g_RbUnit`. The two arrays are
 * read as parallel, so index i of each describes the same position. A unit belongs to the group
 * whose first member has index i when its `DanGrNo` entry at that level equals i+1, and the range
 * scans below rely on that 1-based rule. The slim-pipe checks compare lengths against rows from
 * condition tables 1 to 4. `Check_Header_RB` clears the unit error table and then inserts one row
 * per failed rule. The `ForcedReset` methods only set `IsClicked` flags before calling the
 * matching engine routine.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
		#region Adjust_Rb

		// 室内ユニットの下にRB１台繋がり、かつRBを複数台使用しているか調査し、court返す。
		private bool Check_Connect2JoinnedRBMulti(int pi_fstIdx, int pi_RbNos)
		{
			// Returns true unless the linked RB pair used by the block from `pi_fstIdx` to
			// `pi_fstIdx`+`pi_RbNos`-1 carries more capacity than the single-RB limit. It also
			// returns true when no RB in the block has a link number, or when only one RB carries
			// that number.
			bool Chk = true;

			// 接続位置算出
			int ll_ConnectNos = 0;
			// Takes the first non-zero `RB_Mconnect` in the block. If every value is zero,
			// `ll_ConnectNos` stays 0 and the capacity test is skipped.
			for (int ii = pi_fstIdx; ii < (pi_fstIdx + pi_RbNos); ii++)
			{
				ll_ConnectNos = g_RbUnit[ii].RB_Mconnect;
				if (ll_ConnectNos > 0)
				{ 
					break;
				}
			}

			// RB内でまとめられているか調査
			if (ll_ConnectNos > 0)
			{
				int[] li_eachRbNos = { -1, -1 };	// 連結RB２台のArrayIdxを保存
				int ll_lastConnect = 0;

				// Scans the whole array so that slot 0 ends as the lowest and slot 1 as the
				// highest index with this link number. With a single match both slots are equal,
				// and the `<` test below fails.
				for (int ii = 0; ii < g_RbUnit.Length; ii++)
				{
					if (g_RbUnit[ii].RB_Mconnect == ll_ConnectNos)
					{
						if (li_eachRbNos[0] < 0)
						{
							li_eachRbNos[0] = ii;
						}
						li_eachRbNos[1] = ii;
					}
				}

				// ２台繋がっている場合
				if (li_eachRbNos[0] < li_eachRbNos[1])
				{
					// Units under the second RB are recognised at this level by the group number
					// li_eachRbNos[1]+1.
					int ll_dan = g_RbUnit[li_eachRbNos[1]].CurrentDan;	// 単段
					double ld_LmtCapa, ld_sumCapa;
					double[] ld_rbCapa;

					// `ll_lastConnect` ends as the highest index, from the second RB onward, whose
					// group at this level starts at the second RB. It stays 0 when none matches.
					for (int ii = li_eachRbNos[1]; ii < g_RbUnit.Length; ii++)
					{
						if (g_IndrUnit[ii].DanGrNo.Count > ll_dan &&
						g_IndrUnit[ii].DanGrNo[ll_dan] == (li_eachRbNos[1] + 1))     // 同一段のIndexを判定
						{
							ll_lastConnect = ii;						// 段内の最終Idx
						}
					}

					// The summed range runs from min(first linked RB, `pi_fstIdx`) to
					// max(`ll_lastConnect`, block end). For example, with `pi_fstIdx` 3,
					// `pi_RbNos` 2, linked RBs {1,4} and `ll_lastConnect` 6, the range starts at 1
					// and ends at max(6,4)=6, which gives a count of 6.
					ld_LmtCapa = (double)(li_eachRbNos[0] < pi_fstIdx ? li_eachRbNos[0] : pi_fstIdx);
					ld_sumCapa = (double)(ll_lastConnect < (pi_fstIdx + pi_RbNos - 1) ? (pi_fstIdx + pi_RbNos - 1) : ll_lastConnect);

					// 容量合計
					ld_sumCapa = Calc_SumIndoorModelCD((int)ld_LmtCapa, (int)(ld_sumCapa - ld_LmtCapa + 1));
					// The total and the limit are both rounded with the same capacity setting
					// before they are compared.
					ld_sumCapa = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_sumCapa);

					// 単体RB最大容量
					ld_rbCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 4);
					ld_rbCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[0]);
					ld_rbCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[1]);

					// 容量を超えていないか判定
					if (ld_sumCapa > ld_rbCapa[0])
					{
						Chk = false;
					}

				}
			}

			return Chk;
		}

		// DXキットが存在するか
		private bool IncludeDXKitSystem()
		{
			// Stops at the first indoor unit whose type is a DX kit.
			bool b_IncludeDx = false;
			for (int ii = 0; ii < g_IndrUnit.Length; ii++)
			{
				if (CM.Is_DxKit_Type(g_IndrUnit[ii].INDR_Type))
				{
					b_IncludeDx = true;
					break;
				}
			}
			return b_IncludeDx;
		}

		// DXキット+Header系統のみか調査
		private bool Is_IncludeDXKAllHeader()
		{
			// Returns true only when the system has a DX kit and every indoor unit sits under the
			// one header started by unit 0. That means `HeaderDan` is 1, `CurrentDan` is 2 for a
			// DX kit or 1 otherwise, and the group number at level 1 is 1. It returns false when
			// there is no DX kit.
			bool b_IncludeDx = true;
			if (IncludeDXKitSystem())
			{
				int ii_Dan = 1;     // headerが確定する段

				for (int ii = 0; ii < g_IndrUnit.Length; ii++)
				{
					if (g_IndrUnit[ii].HeaderDan != ii_Dan)     // headerがDan:1になっているか
					{
						b_IncludeDx = false;
						break;
					}

					int ii_HdrDan = 1;                                      // Headerの立ち位置Dan
					if (CM.Is_DxKit_Type(g_IndrUnit[ii].INDR_Type))		// DXキット時は1段上
					{
						ii_HdrDan = 2;
					}

					if (g_IndrUnit[ii].CurrentDan != ii_HdrDan)		// DXキット時は２段目、Header系は1段目
					{
						b_IncludeDx = false;
						break;
					}

					// A unit with no level-1 entry also fails, through the two lines after this
					// block.
					if (g_IndrUnit[ii].DanGrNo.Count > ii_Dan)
					{
						if (g_IndrUnit[ii].DanGrNo[ii_Dan] == 1) // DanのGroup値
						{
							continue;
						}
						b_IncludeDx = false;
						break;
					}
					b_IncludeDx = false;
					break;
				}
			} else
			{
				b_IncludeDx = false;
			}
			return b_IncludeDx;
		}

		// 重複表示
		private void Treat_EachDan_Daburi_Combine(int pi_Dan, CustomTool.IndoorPipeUnit p_sttUnit)
		{
			// When the group at `pi_Dan` ends on the same unit as its parent group at `pi_Dan`-1,
			// the lower level is removed from every unit in the group. `CurrentDan` and any
			// `HeaderDan` above it shift down one, and `tratDanGrNos` then runs per unit. `pi_Dan`
			// must be at least 1 because level `pi_Dan`-1 is read.
			int stt_GrNo = p_sttUnit.DanGrNo[pi_Dan];
			CustomTool.IndoorPipeUnit fst_indr = Get_FstIndoor(stt_GrNo, pi_Dan);
			CustomTool.IndoorPipeUnit lst_indr = Get_GrLastIndoor(pi_Dan, stt_GrNo, p_sttUnit);

			// 上段GroupNo取得
			int upp_GrNo = p_sttUnit.DanGrNo[pi_Dan - 1];
			CustomTool.IndoorPipeUnit upp_lst_indr = Get_GrLastIndoor(pi_Dan - 1, upp_GrNo, p_sttUnit);

			// 各段のFstとLstが一致
			if (lst_indr.index == upp_lst_indr.index)
			{
				for (int ii = fst_indr.index; ii <= lst_indr.index; ii++)
				{
					g_IndrUnit[ii].CurrentDan--;
					g_IndrUnit[ii].DanGrNo.RemoveAt(pi_Dan);
					// `SPInfo` can hold fewer levels than `DanGrNo`, so the entry is removed only
					// when it exists.
					if (g_IndrUnit[ii].SPInfo.Count > pi_Dan)
					{
						g_IndrUnit[ii].SPInfo.RemoveAt(pi_Dan);
					}
					// A header above the removed level moves down with it, so it keeps pointing at
					// the same group. A header at or below `pi_Dan` is left as is.
					if (g_IndrUnit[ii].HeaderDan > pi_Dan)
					{
						g_IndrUnit[ii].HeaderDan = g_IndrUnit[ii].HeaderDan - 1;
					}

					tratDanGrNos(g_IndrUnit[ii]);
				}
			}
		}

		// 重複表示　RB独立用
		private void Treat_Dan_Daburi_Rb4Linking(int pi_Dan, CustomTool.IndoorPipeUnit p_sttUnit, CustomTool.IndoorPipeUnit p_LstUnit)
		{
			// The group number is read before the zero check, so `DanGrNo` needs an entry at
			// `pi_Dan` even when `pi_Dan` is 0.
			int stt_GrNo = p_sttUnit.DanGrNo[pi_Dan];
			if (pi_Dan == 0)
			{
				return;
			}

			// 上段GroupNo取得
			int upp_GrNo = p_sttUnit.DanGrNo[pi_Dan - 1];
			CustomTool.IndoorPipeUnit upp_lst_indr = Get_GrLastIndoor(pi_Dan - 1, upp_GrNo, p_sttUnit);

			// 各段のFstとLstが一致
			if (p_LstUnit.index == upp_lst_indr.index && stt_GrNo == upp_GrNo)
			{
				int ll_sttDan = pi_Dan - 1;
				for (int ii = p_sttUnit.index; ii <= p_LstUnit.index; ii++)
				{
					g_IndrUnit[ii].CurrentDan--;
					g_IndrUnit[ii].DanGrNo.RemoveAt(ll_sttDan);
					if (g_IndrUnit[ii].SPInfo.Count > ll_sttDan)
					{
						g_IndrUnit[ii].SPInfo.RemoveAt(ll_sttDan);
					}
					if (g_IndrUnit[ii].HeaderDan > ll_sttDan)
					{
						g_IndrUnit[ii].HeaderDan = g_IndrUnit[ii].HeaderDan - 1;
					}

					g_RbUnit[ii].CurrentDan--;

					tratDanGrNos(g_IndrUnit[ii]);
				}
			}
		}
		#endregion

		#region Check_SlimPiping

		// slim piping (dimention D)使用可能条件 検査
		public bool Check_Enable_SlimPiping_D(DataRow pdtRowOutr, string ps_INDR_Model, string pd_PPLentg_D, bool pb_SlmPPFlg, double pd_realActPLength, double pd_FstSP2Indoor)
		{
			// A row from condition table 3 and an indoor spec row must both exist. The actual
			// length must be within Length1 and the first SP-to-indoor length within Length2. Only
			// when bit 0 of `SlmConFlg` is set must the D length also be within Length3. For
			// example, with Length3 10 and D "12", `SlmConFlg` 3 gives false and `SlmConFlg` 2
			// gives true.
			if (!CM.SlimPipeGrBox_Visible(pdtRowOutr["Outdr_Type"].ToString()))
			{
				return false;
			}

			bool b_Chk = false;

			// The outdoor row must have `PipeInFlg` 1 and `Outdr_Status` 0. Both are parsed from
			// their string form through `Cnvrt_int`.
			if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["PipeInFlg"].ToString()) == 1
					&& ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == 0
			   )
			{
				if (pb_SlmPPFlg == true)
				{
					// The D length arrives as a string and is converted here before the Length3
					// comparison.
					double ld_PPLentg_D = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_PPLentg_D);
					DataTable udt_Table = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(3);
					if (udt_Table.Rows.Count > 0)
					{
						double ld_Length1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length1"].ToString());
						double ld_Length2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length2"].ToString());
						double ld_Length3 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length3"].ToString());
						if (pd_realActPLength <= ld_Length1 && pd_FstSP2Indoor <= ld_Length2)
						{
							DataTable udt_Table2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Model));

							if (udt_Table2.Rows.Count > 0)
							{
								if ((ClsSTC_GLB.STC_GLB.Cnvrt_int(0, udt_Table2.Rows[0]["SlmConFlg"].ToString()) & 1) == 1)
								{
									if (ld_PPLentg_D <= ld_Length3)
									{
										b_Chk = true;
									}
								}
								else
								{
									b_Chk = true;
								}
							}
						}
					}
				}
			}

			return b_Chk;
		}

		// 室外ユニットの条件検査のみ
		public bool EnableCondution_PipeSliming(DataRow pdtRow_Outdoor)
		{
			// Applies the same outdoor gate as the D check, but reads `SlmPPFlg` from the row
			// instead of taking it as a parameter, and applies no length limits.
			bool b_Chk = false;
			if (CM.SlimPipeGrBox_Visible(pdtRow_Outdoor["Outdr_Type"].ToString())              // 表示チェック
				&& ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor["PipeInFlg"].ToString()) == 1
				&& ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor["Outdr_Status"].ToString()) == 0
				&& ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow_Outdoor["SlmPPFlg"].ToString()) == 1
			   )
			{
				b_Chk = true;
			}
			return b_Chk;
		}

		// slim piping (Liquid line)使用可能条件 検査
		public bool Check_Enable_SlimPiping_Liquid(bool pb_SlmPPFlg, int pi_Pos, double pd_Height)
		{
			// Passes whenever the flag is set, except at port position 2. There, a height above
			// Length1 of condition table 4 fails; a missing table row leaves the result true.
			bool b_Chk = false;
			if (pb_SlmPPFlg == true)
			{
				b_Chk = true;
				if (pi_Pos == 2)//Liquid/Sub port<DR2>
				{
					DataTable udt_Table = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(4);
					if (udt_Table.Rows.Count > 0)
					{
						double ld_Length1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length1"].ToString());
						if (pd_Height > ld_Length1)
						{
							b_Chk = false;
						}
					}
				}
			}
			return b_Chk;
		}

		// slim piping (A or B dimention)使用可能条件 検査
		public bool Check_Enable_SlimPiping_AB(bool pb_SlmPPFlg, double pd_realActPLength)
		{
			// Passes only if table 1 has a row and the actual length is within its Length1; a
			// missing row gives false.
			bool b_Chk = false;
			if (pb_SlmPPFlg == true)
			{
				DataTable udt_Table = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(1);
				if (udt_Table.Rows.Count > 0)
				{
					double ld_Length1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length1"].ToString());
					if (pd_realActPLength <= ld_Length1)
					{
						b_Chk = true;
					}
				}
			}
			return b_Chk;
		}

		// slim piping (dimention C)使用可能条件 検査
		public bool Check_Enable_SlimPiping_C(bool pb_SlmPPFlg, double pd_realActPLength, double pd_FstSP2Indoor)
		{
			// Passes only when both the actual length and the first SP-to-indoor length are within
			// the table 2 limits.
			bool b_Chk = false;
			if (pb_SlmPPFlg == true)
			{
				DataTable udt_Table = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
				if (udt_Table.Rows.Count > 0)
				{
					double ld_Length1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length1"].ToString());
					double ld_Length2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length2"].ToString());
					if (pd_realActPLength <= ld_Length1 && pd_FstSP2Indoor <= ld_Length2)
					{
						b_Chk = true;
					}
				}
			}
			return b_Chk;
		}

		// Slim piping 採寸上限値 検査
		public bool Check_SlimLmitLength(bool pb_SlmPPFlg, double pd_realActPLength)
		{
			// Uses the same table 2 Length1 as the C check but skips the second limit, so every
			// pass of the C check also passes here.
			bool b_Chk = false;
			if (pb_SlmPPFlg == true)
			{
				DataTable udt_Table = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
				if (udt_Table.Rows.Count > 0)
				{
					double ld_Length1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(udt_Table.Rows[0]["Length1"].ToString());
					if (pd_realActPLength <= ld_Length1)
					{
						b_Chk = true;
					}
				}
			}
			return b_Chk;
		}

		#endregion

		#region Adjust_Header

		// 室内機が選択されているか
		public int Get_ClickedIndoorUnit()
		{
			// Returns the `index` field of the first clicked unit, not the loop position, or -1
			// when no unit is clicked.
			int li_AryIdx = -1;
			for (int ii = 0; ii < g_IndrUnit.Length; ii++)
			{
				if (g_IndrUnit[ii].IsClicked)
				{
					li_AryIdx = g_IndrUnit[ii].index;
					break;
				}
			}
			return li_AryIdx;
		}

		// Small Header 変更
		public void Chnge_SmallHeader_Image(int pi_idx, int pi_kind)
		{

			// `HdrInfo` is 1-based into `g_HdrImageV_alm`. Only the unit that starts its header
			// group is drawn. `pi_kind` 1 paints that array image over the header rectangle; any
			// other value repaints the stored `HdrImg`.
			if (g_IndrUnit[pi_idx].HdrInfo > 0)
			{
				System.Drawing.Image sml_img = g_HdrImageV_alm[g_IndrUnit[pi_idx].HdrInfo - 1];

				if ((g_IndrUnit[pi_idx].HdrInfo != 0) && (g_IndrUnit[pi_idx].HeaderPosInfo.HdrImg != null) &&
					(g_IndrUnit[pi_idx].DanGrNo[g_IndrUnit[pi_idx].HeaderDan] == pi_idx + 1))
				{
					if (pi_kind == 1)
					{
						_g.DrawImage(sml_img, g_IndrUnit[pi_idx].HeaderPosInfo.X, g_IndrUnit[pi_idx].HeaderPosInfo.Y,
							g_IndrUnit[pi_idx].HeaderPosInfo.width, g_IndrUnit[pi_idx].HeaderPosInfo.height);
					}
					else
					{
						_g.DrawImage(g_IndrUnit[pi_idx].HeaderPosInfo.HdrImg, g_IndrUnit[pi_idx].HeaderPosInfo.X,
										g_IndrUnit[pi_idx].HeaderPosInfo.Y, g_IndrUnit[pi_idx].HeaderPosInfo.width,
										g_IndrUnit[pi_idx].HeaderPosInfo.height);
					}
				}
			}
		}

		// Header設置可否検査
		public int Check_Header_RB()
		{
			// Each failed rule inserts its error number, a kind (1 header, 2 single RB, 3 or 4
			// multi-branch, 5 unbalanced RB, 6 vacant port) and the unit index. The result is -1
			// after any error. The vacant-port pass assigns 1 last, which replaces an earlier -1.
			int li_ret = 0;
			int li_errNo = 0;
			int li_kind = 0;

			// エラー状態書き出し
			ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_UnitErr();

			// Header検査
			for (int ii = 0; ii < g_IndrUnit.Length; ii++)
			{
				// Only the first unit of each header group (`getOrderofGroup` 0) starts a check;
				// the helpers then scan the rest of the group.
				if (g_IndrUnit[ii].HdrInfo != 0 && g_IndrUnit[ii].HeaderDan >= 0 &&
					getOrderofGroup(g_IndrUnit[ii], g_IndrUnit[ii].HeaderDan) == 0)     // 段が設定されているHeader
				{
					int ii_StNotCool = 0, ii_StCool = 0, ii_LstCHFlg = 0, ii_RealIndrNos = 0, ii_FutureFlag = 0;
					// A negative return means mixed cooling modes. That gives 1087 when the last
					// member is cooling-only, otherwise 615 when fewer than three members are not
					// cooling-only.
					if (CoolingHeatingIndoor_Headr(ii, g_IndrUnit[ii].HeaderDan,
									out ii_StNotCool, out ii_StCool, out ii_LstCHFlg, out ii_RealIndrNos, out ii_FutureFlag) < 0)
					{
						if (ii_LstCHFlg == 1)
						{
							li_errNo = 1087;		// 「冷房専用室内機を接続しているヘッダーが、冷暖房兼用室内機を接続しています。（配管図面）」
							li_kind = 1;
							ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
							li_ret = -1;
						} else if (ii_StNotCool < 3)
						{
							li_errNo = 615;   // 「ヘッダー接続台数が不足しています」
							li_kind = 1;
							ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
							li_ret = -1;
						}
					}

					// These tests run whether or not modes are mixed. If the last member is a
					// future unit the error is 1110; otherwise fewer than three real units gives
					// 1107.
					if (ii_FutureFlag == 1)
					{
						li_errNo = 1110;   // 「ヘッダーの片面接続はできません。」
						li_kind = 1;
						ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
						li_ret = -1;
					}
					else if (ii_RealIndrNos < 3)
					{
						li_errNo = 1107;   // 「ヘッダー接続台数が不足しています」
						li_kind = 1;
						ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
						li_ret = -1;
					}

					// A DX kit of kind 2 replaces the capacity test. Otherwise the summed capacity
					// goes to `get_HeaderModel`, and "@@@" is treated as over capacity.
					if (Has_BigDX_Header(ii, g_IndrUnit[ii].HeaderDan))
					{
						li_errNo = 1088;	// 「ヘッダー接続で4.5馬力以上のDXキットはご使用になれません。」
						li_kind = 1;
						ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
						li_ret = -1;
					}
					else
					{
						// 容量合計取得
						double ld_ModelCD_Sum = Calc_SumModelCD_Header(ii, g_IndrUnit[ii].HeaderDan);

						if (CM.get_HeaderModel(g_IndrUnit[ii].HdrInfo, ld_ModelCD_Sum) == "@@@")
						{
							li_errNo = 588;     // 「容量オーバーです。」
							li_kind = 1;
							ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
							li_ret = -1;
						}
					}
				}
			}

			// RB検査
			if (gi_HrFlag == 1)  // ヒートポンプのみ選択可
			{
				// Each RB is tested by `RBinfo`; values other than 0 and 2 fall to default.
				for (int ii = 0; ii < g_RbUnit.Length; ii++)
				{
					int RbInfo = g_RbUnit[ii].RBinfo;
					switch (RbInfo)
					{
						case 0: // 単体RB

							// Independent RBs are skipped. Each failed check records one error and
							// continues to the next RB.
							if (Is_Independent_Rb(ii))	// 独立RBであるか
							{
								continue;
							}

							if (Is_MixedRb_CoolingOnly(ii))	// 混合接続が冷房専用でないか
							{
								li_errNo = 1089;    // 「冷房専用室内機を接続しているRBに、冷暖房兼用室内機を接続しています。（配管図面）」
								li_kind = 2;
								ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
								li_ret = -1;
								continue;
							}

							if (!Is_IncludeRealIndrUnit(ii))		// RB下部に実室内機が接続されているか
							{
								li_errNo = 1108;    // 「RBの下部に室内機が１つも接続されておりません。」
								li_kind = 2;
								ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
								li_ret = -1;
								continue;
							}

							// The group total is compared with the kind-1 single-RB limit.
							double ld_ModelCD_Sum = Calc_SumIndoorModelCD_Single(ii);
							ld_ModelCD_Sum = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_ModelCD_Sum);

							// 使用可能な段?
							double[] ld_rbCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 1);
							ld_rbCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[0]);

							if (ld_ModelCD_Sum > ld_rbCapa[0])
							{
								li_errNo = 588;     // 「容量オーバーです。」				
								li_kind = 2;
								ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
								li_ret = -1;
								continue;
							}

							// Leaves the switch only; the loop goes on with the next RB.
							break;

						case 2: // 多分岐RB

							// `RB_Mconnect` 0 marks an unjoined multi-branch RB, and ii+1 marks
							// the parent of a joined pair. A child with any other value gets no
							// check of its own here; the parent branch checks it.
							double ld_ModelCD_Sum_Multi = Sum_RbModelCD(ii);
							ld_ModelCD_Sum_Multi = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_ModelCD_Sum_Multi);
							if (g_RbUnit[ii].RB_Mconnect == 0)
							{
								// 独立多分岐RBで、未繋がりの場合は未接続ユニットが存在するとき
								int li_rBcNos = Count_SameRbConnect_RealIndoorNos(1, ii);

								// Each `break` in this branch leaves the switch after the first
								// error, so the remaining checks for this RB are skipped.
								if (Count_SameRbConnect_RealIndoorNos(0, ii) < 3)
								{
									li_errNo = 1116;     // 「多分岐RBに接続できる台数が不足しています。」
									li_kind = 3;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}

								if (Is_MixedRb_CoolingOnly(ii))	// 混合接続が冷房専用でないか
								{
									li_errNo = 1089;    // 「冷房専用室内機を接続しているRBに、冷暖房兼用室内機を接続しています。（配管図面）」
									li_kind = 3;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}

								double[] ld_rbCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 4);
								ld_rbCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[0]);
								ld_rbCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[1]);

								if (ld_ModelCD_Sum_Multi > ld_rbCapa[0])
								{
									li_errNo = 588;     // 「容量オーバーです。」
									li_kind = 3;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}
								else
								{
									// Nozzle単位の容量検査
									int li_NzlChk = 0;

									// With future units attached, nozzle capacity is checked
									// through the future variant.
									if (li_rBcNos > 0)  // 接続時は将来機容量も含める
									{
										li_NzlChk = Check_Rb4NozzleCapa_Future(ii, ld_rbCapa[1]);
									}
									else
									{
										li_NzlChk = Check_Rb4NozzleCapa(ii, ld_rbCapa[1]);
									}

									if (li_NzlChk < 0)       // 多分岐nozzle一口の最大容量超過
									{
										li_errNo = 588;     // 「容量オーバーです。」
										li_kind = 3;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
										li_ret = -1;
										break;
									}
									else if (li_NzlChk > 0)
									{
										// A positive nozzle result means the units can be
										// rearranged, and it is recorded as the unbalanced-RB
										// error with kind 5.
										li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
															//   （RBが片寄りますので、許可されておりません）
										li_kind = 5;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
										li_ret = -1;
										break;
									}
									// The unit count of the group is passed to
									// `check_RealNozzleNos`; a return of 1 also gives 1090.
									int li_NzlNos = Count_SameRbConnect_IndoorNos(ii);
									if (check_RealNozzleNos(ii, li_NzlNos) == 1)
									{
										li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
															//   （RBが片寄りますので、許可されておりません）
										li_kind = 5;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
										li_ret = -1;
										break;
									}
									
								}
							}
							else if (g_RbUnit[ii].RB_Mconnect == (ii + 1))
							{
								// 多分岐未繋がりの場合は未接続ユニットが存在するとき
								int li_rBcNos = Count_SameRbConnect_RealIndoorNos(1, ii);

								if (Count_SameRbConnect_RealIndoorNos(0, ii) < 3)
								{
									li_errNo = 1116;     // 「多分岐RBに接続できる台数が不足しています。」
									li_kind = 4;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}
								if (Is_MixedRbComposition_CoolingOnly(ii))	// 混合接続が冷房専用でないか
								{
									li_errNo = 1089;    // 「冷房専用室内機を接続しているRBに、冷暖房兼用室内機を接続しています。（配管図面）」
									li_kind = 4;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}

								double[] ld_rbCapa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_RbMaxCapa(Utils._Series, gi_OutDR_Type.ToString(), 4);
								ld_rbCapa[0] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[0]);
								ld_rbCapa[1] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ld_rbCapa[1]);

								if (ld_ModelCD_Sum_Multi > ld_rbCapa[0])
								{
									li_errNo = 588;     // 「容量オーバーです。」
									li_kind = 4;
									ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
									li_ret = -1;
									break;
								}
								else
								{
									// Nozzle単位の容量検査
									int ll_NzlChk = 0;

									if (li_rBcNos > 0)  // 接続時は将来機容量も含める
									{
										ll_NzlChk = Check_Rb4NozzleCapa_Future(ii, ld_rbCapa[1]);
									}
									else
									{
										ll_NzlChk = Check_Rb4NozzleCapa(ii, ld_rbCapa[1]);
									}

									// Nozzle errors in this block do not break, so the child RB
									// below is still checked. The capacity case is recorded with
									// kind 3.
									if (ll_NzlChk < 0)       // 多分岐nozzle一口の最大容量超過
									{
										li_errNo = 588;     // 「容量オーバーです。」
										li_kind = 3;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
										li_ret = -1;
									}
									else if (ll_NzlChk > 0)
									{
										li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
															//   （RBが片寄りますので、許可されておりません）
										li_kind = 5;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
										li_ret = -1;
									}
									else
									{
										int li_NzlNos = Count_SameRbConnect_IndoorNos(ii);
										if (check_RealNozzleNos(ii, li_NzlNos) == 1)
										{
											li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
																//   （RBが片寄りますので、許可されておりません）
											li_kind = 5;
											ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
											li_ret = -1;
										}
									}



									// The child index comes from the parent. The unit-count and
									// nozzle checks are repeated for it, and its errors are logged
									// under the child index.
									int idx = serch_ChildIndexOfRbMulchJoin(ii);  // 他のRBを調べる	

									 // 多分岐未繋がりの場合は未接続ユニットが存在するとき
									li_rBcNos = Count_SameRbConnect_RealIndoorNos(1, idx);

									if (Count_SameRbConnect_RealIndoorNos(0, idx) < 3)
									{
										li_errNo = 1116;     // 「多分岐RBに接続できる台数が不足しています。」
										li_kind = 4;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, idx);
										li_ret = -1;
										break;
									}

									if (li_rBcNos > 0)  // 接続時は将来機容量も含める
									{
										ll_NzlChk = Check_Rb4NozzleCapa_Future(idx, ld_rbCapa[1]);
									}
									else
									{
										ll_NzlChk = Check_Rb4NozzleCapa(idx, ld_rbCapa[1]);
									}

									if (ll_NzlChk < 0)       // 多分岐nozzle一口の最大容量超過
									{
										li_errNo = 588;     // 「容量オーバーです。」
										li_kind = 3;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, idx);
										li_ret = -1;
										break;
									}
									else if (ll_NzlChk > 0)
									{
										li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
															//   （RBが片寄りますので、許可されておりません）
										li_kind = 5;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, idx);
										li_ret = -1;
										break;
									}

									int li_ChdNzlNos = Count_SameRbConnect_IndoorNos(idx);
									if (check_RealNozzleNos(idx, li_ChdNzlNos) == 1)
									{
										li_errNo = 1090;    // 「他の傾向のRBが接続できない構成となっております。
															//   （RBが片寄りますので、許可されておりません）
										li_kind = 5;
										ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, idx);
										li_ret = -1;
										break;
									}

								}
							}
							break;
						default:
							break;
					}
				}
			}

			// 空きポート検査
			if (HowMany_VacantPort(-1) > 2)
			{
				for (int ii = 0; ii < g_RbUnit.Length; ii++)
				{
					if (g_RbUnit[ii].RBinfo == 2)	// 余って表示可能多分岐RBを表示
					{
						li_errNo = 594;	// 「使用可能な段接続口がありません。「手動で段接続」tabから段設定を行ってください。」
						li_kind = 6;
						ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_T_UnitErr(li_errNo, li_kind, ii);
						li_ret = 1;
					}
				}
			}


			return li_ret;
		}

		// 多分岐接続口別容量検査
		private int Check_Rb4NozzleCapa(int pi_idx, double pd_NzlMaxCapa)
		{
			// Returns 0 when every nozzle capacity is within the maximum. When one exceeds it, the
			// result is -1 unless `Can_Allocate_Indoors2MultiRb` finds an allocation, in which
			// case it is 1.
			int li_ret = 0;
			List<double> lda_CapaList = new List<double>();
			DataTable ldt_Indr = new DataTable();

			foreach (double ld_eachCapa in get_RbMulti_eachNozzleCapa(pi_idx, out lda_CapaList, out ldt_Indr))
			{
				if (ld_eachCapa > pd_NzlMaxCapa)
				{
					li_ret = -1;
					break;
				}
			}

			// 接続台数超過の場合まとめ調査
			if (li_ret < 0)
			{
				if (CM.Can_Allocate_Indoors2MultiRb(Utils._Series, gi_OutDR_Type.ToString(),
												lda_CapaList, ldt_Indr) == true)
				{
					li_ret = 1;
				}
			}

			return li_ret;
		}

		// 都合接続後の多分岐接続口別容量検査
		private int Check_Rb4NozzleCapa_Future(int pi_idx, double pd_NzlMaxCapa)
		{
			// Same outcome codes as `Check_Rb4NozzleCapa`. On overflow, `Make_SupplyRealIndoor`
			// first adds up to three future units to the unit table before
			// `Can_Allocate_FutureUnit2MultiRb` decides.
			int li_ret = 0;
			List<double> lda_CapaList = new List<double>();
			DataTable ldt_Indr = new DataTable();

			foreach (double ld_eachCapa in get_RbMulti_eachNozzleCapa(pi_idx, out lda_CapaList, out ldt_Indr))
			{
				if (ld_eachCapa > pd_NzlMaxCapa)
				{
					li_ret = -1;
					break;
				}
			}

			// 接続台数超過の場合まとめ調査
			if (li_ret < 0)
			{
				int li_IndrNos = 3;		// 最大将来機接続台数
				DataTable ldt_Real = Make_SupplyRealIndoor(ref ldt_Indr, li_IndrNos);
				if (CM.Can_Allocate_FutureUnit2MultiRb(Utils._Series, gi_OutDR_Type.ToString(),
										ldt_Real, ldt_Indr, li_IndrNos) == true)
				{
					li_ret = 1;
				}
			}

			return li_ret;
		}

		// 選択したHeaderの容量合計値を返す
		private double Calc_SumModelCD_Header(int pi_fstIdx, int pi_HeaderDan)
		{
			// Sums `INDR_ModelCD` over units from `pi_fstIdx` onward that have a header at
			// `pi_HeaderDan` whose group number is `pi_fstIdx`+1. For example, with `pi_fstIdx` 4
			// the members carry 5.
			double ld_ModelCD_Sum = 0;

			for (int ii = pi_fstIdx; ii < g_IndrUnit.Length; ii++)
			{
				if ((g_IndrUnit[ii].HdrInfo != 0) && (g_IndrUnit[ii].HeaderDan == pi_HeaderDan) &&
					(g_IndrUnit[ii].DanGrNo[g_IndrUnit[ii].HeaderDan] == (pi_fstIdx + 1)))
				{
					ld_ModelCD_Sum += g_IndrUnit[ii].INDR_ModelCD;
				}
			}
			return ld_ModelCD_Sum;
		}

		// Header 範囲内の室内機 冷暖確認
		private int CoolingHeatingIndoor_Headr(int pi_fstIdx, int pi_HeaderDan, out int pi_NotCoolNos, out int pi_CoolNos, out int pi_LstCHFlg, out int pi_RealIndrNos, out int pi_LstFuture)
		{
			// Mode 1 is cooling-only and 2 counts as 0. The method returns the first unit's mode,
			// or -1 once any member differs. `pi_LstCHFlg` and `pi_LstFuture` end as the last
			// member's values. For example, modes 0,0,1 return -1 with 2 not cooling-only, 1
			// cooling-only and last 1.
			pi_NotCoolNos = 0;
			pi_CoolNos = 0;
			pi_RealIndrNos = 0;
			pi_LstFuture = 0;

			int ii_ret = g_IndrUnit[pi_fstIdx].CoolingHeating;
			if (ii_ret == 2)				// ”未設定”の場合は"暖房専用"として
			{
				ii_ret = 0;
			}
			pi_LstCHFlg = ii_ret;

			for (int ii = pi_fstIdx; ii < g_IndrUnit.Length; ii++)
			{
				if ((g_IndrUnit[ii].HdrInfo != 0) && (g_IndrUnit[ii].HeaderDan == pi_HeaderDan) &&
					(g_IndrUnit[ii].DanGrNo[g_IndrUnit[ii].HeaderDan] == (pi_fstIdx + 1)))
				{
					pi_LstCHFlg = g_IndrUnit[ii].CoolingHeating;		// 最下部の室内機

					if (pi_LstCHFlg == 2)		// ”未設定”の場合は"暖房専用"として
					{
						pi_LstCHFlg = 0;
					}

					if (pi_LstCHFlg == 1)		// 冷房専用
					{
						pi_CoolNos = pi_CoolNos + 1;
					}
					else           // 暖房専用&暖冷
					{
						pi_NotCoolNos = pi_NotCoolNos + 1;
					}

					if (ii_ret != pi_LstCHFlg)		// 冷暖混在
					{
						ii_ret = -1;
					}

					pi_LstFuture = g_IndrUnit[ii].FutureFlag;
					if (g_IndrUnit[ii].FutureFlag == 0)	// 実室内機
					{
						pi_RealIndrNos = pi_RealIndrNos + 1;
					}
				}
			}

			return ii_ret;
		}

		// 4.5馬力以上のDXキット使用時はHeader使用不可
		private bool Has_BigDX_Header(int pi_fstIdx, int pi_HeaderDan)
		{
			// Stops at the first group member whose DX kit kind is 2.
			bool b_dxCheck = false;

			for (int ii = pi_fstIdx; ii < g_IndrUnit.Length; ii++)
			{
				if ((g_IndrUnit[ii].HdrInfo != 0) && (g_IndrUnit[ii].HeaderDan == pi_HeaderDan) &&
					(g_IndrUnit[ii].DanGrNo[g_IndrUnit[ii].HeaderDan] == (pi_fstIdx + 1)))
				{
					if (DA.Get_DXKitKind(g_IndrUnit[ii].INDR_Model) == 2)
					{
						b_dxCheck = true;
						break;
					}
				}
			}

			return b_dxCheck;
		}

		// 混合率調査 ～冷房専用が同一単分RB内にあり、暖冷が取られていないか
		//		pi_sttIdx : 単分RBの最上部ユニットIndex
		private bool Is_MixedRb_CoolingOnly(int pi_sttIdx)
		{
			// Group membership uses each position's RB `CurrentDan`. The method returns true as
			// soon as any unit from `pi_sttIdx` onward in the same group is cooling-only, and
			// false whenever `gi_HrFlag` is not 1.
			bool b_chk = false;

			if (gi_HrFlag == 1)
			{
				int ll_fstDan = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];

				for (int ii = pi_sttIdx; ii < g_IndrUnit.Length; ii++)
				{
					if (ll_fstDan == g_IndrUnit[ii].DanGrNo[g_RbUnit[ii].CurrentDan] &&
						g_IndrUnit[ii].CoolingHeating == 1)
					{
						b_chk = true;
						break;
					}
				}
			}

			return b_chk;
		}

		// 混合率調査 ～冷房専用が同一多分岐RB内にあり、暖冷が取られていないか
		//		pi_sttIdx : 多分岐RBに接続するRBのうち、最上部のRBIdx
		private bool Is_MixedRbComposition_CoolingOnly(int pi_sttIdx)
		{
			// Checks the parent RB's group first and only looks up and checks the child when the
			// parent passes.
			bool b_chk = false;
			if (gi_HrFlag == 1)
			{
				b_chk = Is_MixedRb_CoolingOnly(pi_sttIdx);
				if (!b_chk)
				{
					int li_Idx = serch_ChildIndexOfRbMulchJoin(pi_sttIdx);	// 他のRBを調べる
					b_chk = Is_MixedRb_CoolingOnly(li_Idx);
				}
			}
			return b_chk;
		}


		// 容量合計取得 ～単分RB内の室内機容量
		//		pi_sttIdx : 単分RBの最上部ユニットIndex
		private double Calc_SumIndoorModelCD_Single(int pi_sttIdx)
		{
			// Sums capacity over the same group rule as `Is_MixedRb_CoolingOnly`; it returns 0
			// when `gi_HrFlag` is not 1.
			double ld_ModelCD_Sum = 0;
			if (gi_HrFlag == 1)
			{
				int ll_fstDan = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];

				for (int ii = pi_sttIdx; ii < g_IndrUnit.Length; ii++)
				{
					if (ll_fstDan == g_IndrUnit[ii].DanGrNo[g_RbUnit[ii].CurrentDan])
					{
						ld_ModelCD_Sum += g_IndrUnit[ii].INDR_ModelCD;
					}
				}
			}
			return ld_ModelCD_Sum;
		}

		// 同一多分岐RB内の室内ユニット総数
		//		pi_sttIdx : 多分岐RBの選択中の上部ユニットIndex
		public int Count_SameRbConnect_IndoorNos(int pi_sttIdx)
		{
			// Counts every unit in the group, real or future, and returns 0 when `gi_HrFlag` is
			// not 1.
			int li_IndrNo = 0;
			if (gi_HrFlag == 1)
			{
				int ll_fstDan = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];

				for (int ii = pi_sttIdx; ii < g_IndrUnit.Length; ii++)
				{
					if (ll_fstDan == g_IndrUnit[ii].DanGrNo[g_RbUnit[ii].CurrentDan])
					{
						li_IndrNo++;
					}
				}
			}
			return li_IndrNo;
		}

		// 同一多分岐RB内の実室内ユニット総数
		//		pi_Kind		0:実室内機, 1:将来機
		//		pi_sttIdx	:　多分岐RBの選択中の上部ユニットIndex
		public int Count_SameRbConnect_RealIndoorNos(int pi_Kind, int pi_sttIdx)
		{
			// Counts only the units whose `FutureFlag` equals `pi_Kind`; the real and future
			// counts together give the total from `Count_SameRbConnect_IndoorNos`.
			int li_IndrNo = 0;
			if (gi_HrFlag == 1)
			{
				int ll_fstDan = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];

				for (int ii = pi_sttIdx; ii < g_IndrUnit.Length; ii++)
				{
					if (ll_fstDan == g_IndrUnit[ii].DanGrNo[g_RbUnit[ii].CurrentDan] &&
						g_IndrUnit[ii].FutureFlag == pi_Kind)
					{
						li_IndrNo++;
					}
				}
			}
			return li_IndrNo;
		}

		#endregion

		#region Cancel_Header_RB

		// header強制リセット
		public void ForcedReset_Header(int pi_fstIdx)
		{
			// Marks every member of the header group started at `pi_fstIdx` as clicked, then calls
			// `Engine_Release`. Nothing happens when that unit has no header.
			if (g_IndrUnit[pi_fstIdx].HdrInfo != 0)
			{
				int ii_HdrDan = g_IndrUnit[pi_fstIdx].HeaderDan;

				for (int ii = pi_fstIdx; ii < g_IndrUnit.Length; ii++)
				{
					if ((g_IndrUnit[ii].HdrInfo != 0) && (g_IndrUnit[ii].HeaderDan == ii_HdrDan) &&
						(g_IndrUnit[ii].DanGrNo[g_IndrUnit[ii].HeaderDan] == (pi_fstIdx + 1)))
					{
						g_IndrUnit[ii].IsClicked = true;
					}
				}

				Engine_Release();
			}
		}
		#endregion

		#region Cancel_Join_RB

		// RBと接続されている多分岐を強制リセット
		public void ForcedReset_Rb(int pi_fstIdx)
		{
			// Only `RBinfo` 0 or 2 is marked and released; other values are left untouched.
			if (g_RbUnit[pi_fstIdx].RBinfo == 0 || g_RbUnit[pi_fstIdx].RBinfo == 2)
			{
				g_RbUnit[pi_fstIdx].IsClicked = true;
				Engine_RbRelease();
			}
		}

		// RB２台で多分岐を強制リセット
		public void ForcedReset_RbConnect(int pi_fstIdx)
		{
			// Acts only on the parent of a joined pair. It marks both parent and child as clicked
			// before calling `Engine_JoinRbMulti`.
			if (g_RbUnit[pi_fstIdx].RBinfo == 2 && g_RbUnit[pi_fstIdx].RB_Mconnect == (pi_fstIdx + 1))
			{
				int ll_chdIdx = serch_ChildIndexOfRbMulchJoin(pi_fstIdx);
				g_RbUnit[pi_fstIdx].IsClicked = true;
				g_RbUnit[ll_chdIdx].IsClicked = true;
				Engine_JoinRbMulti();
			}
		}
		#endregion

		#region SpecialCase_RB

		// RB
		public void Adjustment_Rb()
		{
			// Switches a single RB between 0 and 1 from the indoor unit at the same index. An
			// independent RB over a cooling-only unit becomes 1, and an RB at 1 whose unit is no
			// longer cooling-only returns to 0.
			if (gi_HrFlag == 1)  // ヒートポンプのみ選択可
			{
				for (int ii = 0; ii < g_RbUnit.Length; ii++)
				{
					// 冷房専用
					if (g_RbUnit[ii].RBinfo == 0)
					{
						// 単分RB用
						if (Is_Independent_Rb(ii) && g_IndrUnit[ii].CoolingHeating == 1)
						{
							g_RbUnit[ii].RBinfo = 1;
						}
					}
					else if (g_RbUnit[ii].RBinfo == 1 && g_IndrUnit[ii].CoolingHeating != 1
					)
					{
						g_RbUnit[ii].RBinfo = 0;

					}
				}
			}
		}
		#endregion
	}
}

/*
 * Rearranges the DanGrNo lists and CurrentDan counters of the units in g_IndrUnit, and the
 * matching CurrentDan values in g_RbUnit, so that units sharing a group number at a position hold
 * it over one span and surplus positions are dropped. Engine_Treatment and its Hr variant first
 * level each group run with Leveling_DanGrNo. Unless g_Engine is 2, they then repeat the last-unit
 * and per-position Daburi passes until a pass changes nothing, trim each unit, and optionally call
 * Add_DXKitUnit and BackUp2Prv. The tratRb methods remove positions by comparing neighbouring
 * positions over spans bounded by g_RbUnit CurrentDan. The Get_ and isSame helpers scan the shared
 * arrays to find group spans or to test whether a range of units agrees. Every RemoveAt shifts
 * later entries down, so positions read before a removal no longer line up after it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalraTra;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
	public partial class DrawPiping
	{
		#region Engine_Treatment
		/// <summary>
		/// Runs in a fixed order: it levels the group runs at each position, removes duplicated
		/// positions until nothing changes, then trims each unit. The per-unit loops cover
		/// g_dtViwIndr.Count units, not the whole array.
		/// </summary>
		private void Engine_Treatment(bool wb_bkFlg)
		{	
			// Both passes below walk positions 1 through this bound. Position 0 is never leveled
			// or removed here.
			int _Dan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);

			for (int i = 1; i <= _Dan; i++)
			{
				//参合関係の平準化処理
				int _Cur_DanGrNo = 0;
				int _Prv_DanGrNo = 0;
				// _Idx holds the last index of the most recently leveled run and persists across
				// units, so the skip below only ever moves forward.
				int _Idx = 0;

				for (int iIdx = 0; iIdx < g_dtViwIndr.Count; iIdx++)
				{
					if (g_IndrUnit[iIdx].CurrentDan > 0 && g_IndrUnit[iIdx].CurrentDan >= i)
					{
						_Cur_DanGrNo = g_IndrUnit[iIdx].DanGrNo[i];

						// A run starts where a unit has a nonzero group number that differs from
						// the one before it. Leveling_DanGrNo copies the starting unit's numbers
						// to every unit up to the group's last holder and returns that holder's
						// index.
						if (_Cur_DanGrNo > 0 && _Prv_DanGrNo != _Cur_DanGrNo)
							_Idx = Leveling_DanGrNo(i, _Cur_DanGrNo, g_IndrUnit[iIdx]);

					}

					// When a unit does not qualify, _Cur_DanGrNo still holds the previous
					// qualifying value, so the comparison carries across that unit.
					_Prv_DanGrNo = _Cur_DanGrNo;

					// Jumping to the run's last index lets the for-increment resume after the run;
					// e.g. a run over units 0..2 returns 2 and the scan continues at unit 3.
					if (iIdx < _Idx)
					{
						iIdx = _Idx;
					}

				}
			}

			#region 対象エンジン以外は処理を行う

			// When g_Engine is 2 the duplicate passes are skipped and only the trimming below
			// runs.
			if (g_Engine != 2)
			{
				int _Cur_Da, _Prv_Da;
				_Cur_Da = 0;
				_Prv_Da = 0;

				bool _ciTreat = true;

				// Repeats until a whole round makes no change. Any change restarts from the
				// last-unit check, because each removal shifts the positions that later checks
				// read.
				while (_ciTreat)
				{
					_ciTreat = false;
					//最終室内機で判定
					_ciTreat = Treat_Daburi_LastIndr();

					// The per-position scan runs only when the last-unit check changed nothing in
					// this round. Its results are OR-ed, so one change anywhere forces another
					// round.
					if (_ciTreat == false)
					{
						//それぞれの段数で判定
						for (int i = 1; i <= _Dan; i++)
						{
							//参合関係の平準化処理
							_Prv_Da = 0;

							for (int iIdx = 0; iIdx < g_dtViwIndr.Count; iIdx++)
							{
								// Only units whose list reaches position i take part. A shorter
								// list resets _Prv_Da to 0, so the next unit with a value at i is
								// treated as the start of a new run.
								if (g_IndrUnit[iIdx].DanGrNo.Count > i)
								{
									_Cur_Da = g_IndrUnit[iIdx].DanGrNo[i];

									if (_Cur_Da > 0 && _Prv_Da != _Cur_Da)
										_ciTreat |= Treat_EachDan_Daburi(i, g_IndrUnit[iIdx]);

									//前の参合関係
									_Prv_Da = _Cur_Da;
								}
								else
								{
									_Prv_Da = 0;
								}
							}
						}
					}
				}
			}
			#endregion

			// Final trim: SameGrExist is asked whether any viewed unit holds the number found at
			// this unit's top position. When it reports none, the top is lowered by one and
			// tratDanGrNos drops the entries above it.
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				int _iDan = g_IndrUnit[i].CurrentDan;

				if (_iDan > 0)
					if (!SameGrExist(g_IndrUnit[i].DanGrNo[_iDan], _iDan))
					{
						g_IndrUnit[i].CurrentDan--;
						tratDanGrNos(g_IndrUnit[i]);
					}
			}

			//ミックス室内機の追加
			Add_DXKitUnit();
			//一番目を描画charPipeMixに移る前にバックアップする
			if (wb_bkFlg)
				BackUp2Prv(false);

		}
		#endregion

		#region Engine_Treatment（Hr）
		/// <summary>
		/// Follows the same sequence as Engine_Treatment, except that every leveling and Daburi
		/// step is limited to positions above the unit's g_RbUnit CurrentDan. It also uses the _Hr
		/// Daburi methods, and Add_DXKitUnit runs only when wb_bkFlg is set.
		/// </summary>
		private void Engine_Treatment_Hr(bool wb_bkFlg)
		{
			int _Dan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);

			for (int i = 1; i <= _Dan; i++)
			{
				//参合関係の平準化処理
				int _Cur_DanGrNo = 0;
				int _Prv_DanGrNo = 0;
				int _Idx = 0;

				for (int iIdx = 0; iIdx < g_dtViwIndr.Count; iIdx++)
				{
					//室外機番より大き場合
					if (i > g_RbUnit[iIdx].CurrentDan)
					{
						if (g_IndrUnit[iIdx].CurrentDan > 0 && g_IndrUnit[iIdx].CurrentDan >= i)
						{
							_Cur_DanGrNo = g_IndrUnit[iIdx].DanGrNo[i];

							if (_Cur_DanGrNo > 0 && _Prv_DanGrNo != _Cur_DanGrNo)
								_Idx = Leveling_DanGrNo(i, _Cur_DanGrNo, g_IndrUnit[iIdx]);

						}
					}

					// As in Engine_Treatment, a unit skipped by either condition passes the
					// previous value on, so a run is still only detected where the group number
					// changes.
					_Prv_DanGrNo = _Cur_DanGrNo;

					if (iIdx < _Idx)
					{
						iIdx = _Idx;
					}
				}
			}

			#region 対象エンジン以外は処理を行う

			if (g_Engine != 2)
			{
				int _Cur_Da, _Prv_Da;
				_Cur_Da = 0;
				_Prv_Da = 0;

				bool _ciTreat = true;

				while (_ciTreat)
				{
					_ciTreat = false;
					//最終室内機で判定
					_ciTreat = Treat_Daburi_LastIndr_Hr();

					if (_ciTreat == false)
					{
						//それぞれの段数で判定
						for (int i = 1; i <= _Dan; i++)
						{
							//参合関係の平準化処理
							_Prv_Da = 0;

							for (int iIdx = 0; iIdx < g_dtViwIndr.Count; iIdx++)
							{

								// A unit at or below its g_RbUnit CurrentDan for position i leaves
								// _Prv_Da untouched, whereas a short list resets it to 0.
								if (i > g_RbUnit[iIdx].CurrentDan)
								{
									if (g_IndrUnit[iIdx].DanGrNo.Count > i)
									{
										_Cur_Da = g_IndrUnit[iIdx].DanGrNo[i];

										if (_Cur_Da > 0 && _Prv_Da != _Cur_Da)
											_ciTreat |= Treat_EachDan_Daburi_Hr(i, g_IndrUnit[iIdx]);

										//前の参合関係
										_Prv_Da = _Cur_Da;
									}
									else
									{
										_Prv_Da = 0;
									}
								}
							}
						}
					}
				}
			}
			#endregion

			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				int _iDan = g_IndrUnit[i].CurrentDan;

				if (_iDan > 0)
					if (!SameGrExist(g_IndrUnit[i].DanGrNo[_iDan], _iDan))
					{
						g_IndrUnit[i].CurrentDan--;
						tratDanGrNos(g_IndrUnit[i]);
					}
			}

			//一番目を描画charPipeMixに移る前にバックアップする
			if (wb_bkFlg)
			{
				//ミックス室内機の追加
				Add_DXKitUnit();
				BackUp2Prv(false);
			}
		}
		#endregion

		/// <summary>
		/// Returns true at the first viewed unit whose list reaches position Dan and holds BsGrNo
		/// there, and false when no unit does.
		/// </summary>
		private bool SameGrExist(int BsGrNo, int Dan)
		{
			for (int _iUnit = 0; _iUnit < g_dtViwIndr.Count; _iUnit++)
			{
				if ((g_IndrUnit[_iUnit].DanGrNo.Count > Dan))
				{
					//現在の段の群番号は合致したら、OK
					if (BsGrNo == g_IndrUnit[_iUnit].DanGrNo[Dan])
					{
						return true;
					}
				}
			}

			return false;

		}

		#region 重複処理
		/// <summary>
		/// それぞれの段数で重複処理
		/// </summary>
		/// <param name="pi_Dan">取扱いの段数</param>
		/// <param name="p_sttUnit">取扱いの最初室内機</param>
		private bool Treat_EachDan_Daburi(int pi_Dan, IndoorPipeUnit p_sttUnit)
		{
			// Returns true when it changed any unit. pi_Dan must be at least 1, because the
			// multi-unit branch reads position pi_Dan - 1.
			bool _ciTreat = false;

			int _iDanGr = p_sttUnit.DanGrNo[pi_Dan];

			// Get_GrLastIndoor scans back from the last viewed unit to p_sttUnit. _luIdrLast is
			// therefore the farthest unit at or after p_sttUnit holding the same number at pi_Dan,
			// or p_sttUnit itself when no other unit does.
			IndoorPipeUnit _luIdrLast = Get_GrLastIndoor(pi_Dan, _iDanGr, p_sttUnit);

			//現在の室内機と取扱い中の室内機は一緒な場合
			if (p_sttUnit.index == _luIdrLast.index)
			{
				//前の室内機の群番号を比べる
				//現在の段が群番号最後段の段と同じなら、一つ上げる
				bool _ciDo = true;

				// A single-unit group is kept when its Cnvrt_int INDR_Type is 30001 or 30002, or
				// DA.Is_Connect_EVKit reports its model, and pi_Dan already equals its CurrentDan.
				// In every other case CurrentDan drops by one.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_sttUnit.INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, p_sttUnit.INDR_Type) == 30002)
				{
					if (p_sttUnit.CurrentDan == pi_Dan)
					{
						_ciDo = false;
					}
				}
				else if (DA.Is_Connect_EVKit(p_sttUnit.INDR_Model))
				{
					if (p_sttUnit.CurrentDan == pi_Dan)
					{
						_ciDo = false;
					}
				}

				if (_ciDo)
				{
					p_sttUnit.CurrentDan--;

					//余分段を削除する
					tratDanGrNos(p_sttUnit);

					_ciTreat = true;
				}
			}
			//同じ群ではない対処
			else
			{
				//ヘッダ接続してる時は、関係を切ってはいけない
				if (!Is_IncludeDXKAllHeader())
				{

					// Multi-unit group: the span becomes a candidate for losing position pi_Dan
					// when the group at pi_Dan - 1 ends at the same unit as the group at pi_Dan.
					int _iDanGrChk = p_sttUnit.DanGrNo[pi_Dan - 1];

					IndoorPipeUnit _luIdrLast1 = Get_GrLastIndoor(pi_Dan - 1, _iDanGrChk, p_sttUnit);

					//現在段と取扱いの関係が明らかである場合
					if (_luIdrLast.index == _luIdrLast1.index)
					{
						// When pi_Dan is p_sttUnit's last list entry and HdrInfo is nonzero,
						// removal requires IsConnectHeaderOnly_EVKit and DA.Is_Connect_EVKit to
						// both return false, and the last unit to hold equal numbers at pi_Dan - 1
						// and pi_Dan.
						if (pi_Dan == p_sttUnit.DanGrNo.Count - 1 && p_sttUnit.HdrInfo != 0)
						{
							if (!IsConnectHeaderOnly_EVKit() && !DA.Is_Connect_EVKit(p_sttUnit.INDR_Model)
								&& g_IndrUnit[_luIdrLast1.index].DanGrNo[pi_Dan - 1] == g_IndrUnit[_luIdrLast1.index].DanGrNo[pi_Dan])
							{
								// Each unit in the span loses entry pi_Dan, and the entries above
								// it shift down one, so CurrentDan drops by one and so does any
								// HeaderDan at or above pi_Dan. E.g. DanGrNo {a, 4, 4, 7} with
								// CurrentDan 3 and HeaderDan 3 becomes {a, 4, 7}, CurrentDan 2,
								// HeaderDan 2.
								for (int _iUnit = p_sttUnit.index; _iUnit <= _luIdrLast.index; _iUnit++)
								{
									g_IndrUnit[_iUnit].CurrentDan--;
									g_IndrUnit[_iUnit].DanGrNo.RemoveAt(pi_Dan);

									if (g_IndrUnit[_iUnit].SPInfo.Count > pi_Dan)
									{
										g_IndrUnit[_iUnit].SPInfo.RemoveAt(pi_Dan);
									}

									if (g_IndrUnit[_iUnit].HeaderDan >= pi_Dan)
									{
										g_IndrUnit[_iUnit].HeaderDan--;
									}
									tratDanGrNos(g_IndrUnit[_iUnit]);
									_ciTreat = true;

								}
							}
						}
						//到着ヘッダ以外の接続の場合
						else if (_luIdrLast.index != g_IndrUnit.Length - 1)
						{
							// Otherwise, when the span does not end at the final array element,
							// the same removal happens if the last unit holds equal numbers at
							// pi_Dan - 1 and pi_Dan.
							if (g_IndrUnit[_luIdrLast.index].DanGrNo[pi_Dan - 1] == g_IndrUnit[_luIdrLast.index].DanGrNo[pi_Dan])
							{
								for (int _iUnit = p_sttUnit.index; _iUnit <= _luIdrLast.index; _iUnit++)
								{
									g_IndrUnit[_iUnit].CurrentDan--;
									g_IndrUnit[_iUnit].DanGrNo.RemoveAt(pi_Dan);

									if (g_IndrUnit[_iUnit].SPInfo.Count > pi_Dan)
									{
										g_IndrUnit[_iUnit].SPInfo.RemoveAt(pi_Dan);
									}

									//ヘッダの時 常に 前の段多段パイプ
									//前の段パイプ or 多段パイプ
									if (DA.Is_Connect_EVKit(p_sttUnit.INDR_Model))
									{
										// Here a HeaderDan equal to pi_Dan is lowered only when
										// DA.Is_Connect_EVKit reports p_sttUnit's model. In every
										// other case only a HeaderDan above pi_Dan moves down with
										// the shifted entries.
										if (g_IndrUnit[_iUnit].HeaderDan >= pi_Dan)
										{
											g_IndrUnit[_iUnit].HeaderDan--;
										}
									}
									else if (g_IndrUnit[_iUnit].HeaderDan > pi_Dan)
									{
										g_IndrUnit[_iUnit].HeaderDan--;
									}

									tratDanGrNos(g_IndrUnit[_iUnit]);
									_ciTreat = true;
								}
							}
						}
					}
				}
			}

			return _ciTreat;
		}
		#endregion

		#region 重複処理（Hr）
		/// <summary>
		/// それぞれの段数で重複処理( Room unit only have)
		/// </summary>
		/// <param name="pi_Dan">取扱いの段数</param>
		/// <param name="p_sttUnit">取扱いの最初室内機</param>
		private bool Treat_EachDan_Daburi_Hr(int pi_Dan, IndoorPipeUnit p_sttUnit)
		{
			// A single-unit group is always lowered by one, with no type or EVKit exception. A
			// multi-unit span loses position pi_Dan only when pi_Dan - 1 is above p_sttUnit's
			// g_RbUnit CurrentDan, and not when pi_Dan is its last entry with a nonzero HdrInfo.
			// The last unit's numbers are not compared.
			bool _ciTreat = false;

			int _iDanGr = p_sttUnit.DanGrNo[pi_Dan];

			IndoorPipeUnit _luIdrLast = Get_GrLastIndoor(pi_Dan, _iDanGr, p_sttUnit);

			//现在の室内機と取扱い中の室内機は一緒な場合
			if (p_sttUnit.index == _luIdrLast.index)
			{
				//前の室内機の群番号を比べる
				//現在の段が群番号最後段の段と同じなら、一つ上げる

				p_sttUnit.CurrentDan--;

				//余分段を削除する
				tratDanGrNos(p_sttUnit);

				_ciTreat = true;
			}
			//同じ群ではない対処
			else
			{
				int _iDanGrChk = p_sttUnit.DanGrNo[pi_Dan - 1];

				IndoorPipeUnit _luIdrLast1 = Get_GrLastIndoor(pi_Dan - 1, _iDanGrChk, p_sttUnit);

				//現在段と取扱いの関係が明らかである場合
				if (_luIdrLast.index == _luIdrLast1.index)
				{
					if (!(pi_Dan == p_sttUnit.DanGrNo.Count - 1 && p_sttUnit.HdrInfo != 0))
					{
						if (pi_Dan - 1 > g_RbUnit[p_sttUnit.index].CurrentDan)
						{
							for (int _iUnit = p_sttUnit.index; _iUnit <= _luIdrLast.index; _iUnit++)
							{
								g_IndrUnit[_iUnit].CurrentDan--;
								g_IndrUnit[_iUnit].DanGrNo.RemoveAt(pi_Dan);


								if (g_IndrUnit[_iUnit].SPInfo.Count > pi_Dan)
								{
									g_IndrUnit[_iUnit].SPInfo.RemoveAt(pi_Dan);
								}

								// Only a HeaderDan above pi_Dan is lowered, which keeps it on the
								// same entry after the shift.
								if (g_IndrUnit[_iUnit].HeaderDan > pi_Dan)
								{
									g_IndrUnit[_iUnit].HeaderDan--;
								}

								tratDanGrNos(g_IndrUnit[_iUnit]);
								_ciTreat = true;
							}
						}
					}
				}
			}

			return _ciTreat;
		}
		#endregion

		#region 余分段を削除する（現在段以下）
		/// <summary>
		/// 余分段を削除する（現在段以下）
		/// </summary>
		/// <param name="p_IndrUnit">取扱う室内機</param>
		private void tratDanGrNos(IndoorPipeUnit p_IndrUnit)
		{
			// Trims DanGrNo to CurrentDan + 1 entries by removing from the end; e.g. Count 5 with
			// CurrentDan 2 removes indices 4 and 3. Shorter lists and SPInfo are left unchanged.
			int chiDan = p_IndrUnit.DanGrNo.Count;

			if (chiDan > (p_IndrUnit.CurrentDan + 1))
			{
				for (int iDan = chiDan - 1; iDan > p_IndrUnit.CurrentDan; iDan--)
				{
					p_IndrUnit.DanGrNo.RemoveAt(iDan);
				}
			}
		}
		#endregion

		#region 余分段を削除する（上段）
		/// <summary>
		/// 余分段を削除する（上段）
		/// </summary>
		private void tratRbDanUpper()
		{
			// The max-position pass runs once first, then the per-group pass repeats until nothing
			// more is removed.
			tratMaxRbDanUpper();

			tratRbDanUpper_same();
		}

		private void tratRbDanUpper_same()
		{
			// Each round rebuilds its candidate lists from scratch and applies at most one
			// removal, because any removal changes the spans the other candidates were found from.
			bool _ci_Treat = true;

			while (_ci_Treat)
			{
				_ci_Treat = false;

				// The highest g_RbUnit CurrentDan. At 1 or less there is no pair of positions to
				// compare, and the loop ends.
				int _MaxRBdan = -1;

				for (int _iRb = 0; _iRb < g_IndrUnit.Length; _iRb++)
				{
					if (_MaxRBdan < g_RbUnit[_iRb].CurrentDan)
					{
						_MaxRBdan = g_RbUnit[_iRb].CurrentDan;
					}
				}

				if (_MaxRBdan > 1)
				{
					System.Collections.Generic.List<int> _List_Start = new System.Collections.Generic.List<int>();

					System.Collections.Generic.List<int> _List_End = new System.Collections.Generic.List<int>();

					System.Collections.Generic.List<int> _List_Row = new System.Collections.Generic.List<int>();

					int _iStart, _iEnd;

					for (int _iY = _MaxRBdan; _iY > 0; _iY--)
					{
						int _iOld = 0;
						int _iLstIdx = 0;

						for (int _iRb = 0; _iRb < g_RbUnit.Length; _iRb++)
						{
							if (g_RbUnit[_iRb].CurrentDan > _iY)
							{
								// A candidate at row _iY is a unit whose g_RbUnit CurrentDan is
								// above _iY and whose number there equals its own index + 1. That
								// is the numbering Correspondence_DanGrNo and Treat_DanNo give a
								// group's first unit. The span runs to the group's last holder and
								// is skipped when IsConnectedHeader returns true.
								if (g_IndrUnit[_iRb].DanGrNo.Count > _iY && g_IndrUnit[_iRb].DanGrNo[_iY] == _iRb + 1)
								{
									_iOld = _iRb;
									_iLstIdx = Get_GrLastIndoor(_iRb + 1, _iY).index;

									if (!IsConnectedHeader(_iOld, _iLstIdx, _iY))
									{
										_List_Start.Add(_iOld);
										_List_End.Add(_iLstIdx);
										_List_Row.Add(_iY);
									}

								}
							}
						}
					}

					_iStart = 0;
					_iEnd = 0;

					for (int _iCnt = 0; _iCnt < _List_Row.Count; _iCnt++)
					{
						_iStart = _List_Row[_iCnt];
						_iEnd = _iStart - 1;

						_ci_Treat = false;

						// A one-unit span always qualifies. A wider span qualifies only when the
						// group its first unit holds at row _iEnd covers exactly the same units.
						if ((_List_Start[_iCnt] == _List_End[_iCnt]))
						{
							_ci_Treat = true;//ヘッダ分岐管から展開
						}
						else
						{
							int _Chk = g_IndrUnit[_List_Start[_iCnt]].DanGrNo[_iEnd];
							int _GStrIdx = Get_FstIndoor(_Chk, _iEnd).index;
							int _GEndIdx = Get_GrLastIndoor(_Chk, _iEnd).index;

							if (_List_Start[_iCnt] == _GStrIdx && _List_End[_iCnt] == _GEndIdx)
							{
								///同じ室外機
								_ci_Treat = true;//ヘッダ分岐管から展開
							}
						}

						if (_ci_Treat)
						{
							// Removes entry _iStart through removeDanGrNo and lowers g_RbUnit
							// CurrentDan for each unit in the span, then breaks so the while loop
							// rescans. If no candidate qualifies, the last one leaves _ci_Treat
							// false and the loop stops.
							for (int _iIn = _List_Start[_iCnt]; _iIn <= _List_End[_iCnt]; _iIn++)
							{
								g_IndrUnit[_iIn].removeDanGrNo(_iStart);
								g_RbUnit[_iIn].CurrentDan--;
							}

							break;

						}
					}
				}
			}
		}

		private void tratRbDanLower_same()
		{
			// Mirrors tratRbDanUpper_same: the bound is the highest g_IndrUnit CurrentDan, and
			// candidates lie above their g_RbUnit CurrentDan. Each candidate is compared with
			// position _iStart + 1 when its list reaches it. A removal changes only DanGrNo, never
			// any CurrentDan.
			bool _ci_Treat = true;

			while (_ci_Treat)
			{
				_ci_Treat = false;

				int _MaxRBdan = -1;

				for (int _iRb = 0; _iRb < g_IndrUnit.Length; _iRb++)
				{
					if (_MaxRBdan < g_IndrUnit[_iRb].CurrentDan)
					{
						_MaxRBdan = g_IndrUnit[_iRb].CurrentDan;
					}
				}

				if (_MaxRBdan > 1)
				{
					System.Collections.Generic.List<int> _List_Start = new System.Collections.Generic.List<int>();

					System.Collections.Generic.List<int> _List_End = new System.Collections.Generic.List<int>();

					System.Collections.Generic.List<int> _List_Row = new System.Collections.Generic.List<int>();

					int _iStart, _iEnd;

					for (int _iY = _MaxRBdan; _iY > 0; _iY--)
					{
						int _iOld = 0;
						int _iLstIdx = 0;

						for (int _iRb = 0; _iRb < g_RbUnit.Length; _iRb++)
						{
							if (g_RbUnit[_iRb].CurrentDan < _iY)
							{
								if (g_IndrUnit[_iRb].DanGrNo.Count > _iY && g_IndrUnit[_iRb].DanGrNo[_iY] == _iRb + 1)
								{
									_iOld = _iRb;
									_iLstIdx = Get_GrLastIndoor(_iRb + 1, _iY).index;

									if (!IsConnectedHeader(_iOld, _iLstIdx, _iY))
									{
										_List_Start.Add(_iOld);
										_List_End.Add(_iLstIdx);
										_List_Row.Add(_iY);
									}

								}
							}
						}
					}

					_iStart = 0;
					_iEnd = 0;

					for (int _iCnt = 0; _iCnt < _List_Row.Count; _iCnt++)
					{
						_iStart = _List_Row[_iCnt];
						_iEnd = _iStart + 1;

						_ci_Treat = false;

						if ((_List_Start[_iCnt] == _List_End[_iCnt]))
						{
							_ci_Treat = true;//ヘッダ分岐管から展開
						}
						else if (g_IndrUnit[_List_Start[_iCnt]].DanGrNo.Count > _iEnd)
						{
							int _Chk = g_IndrUnit[_List_Start[_iCnt]].DanGrNo[_iEnd];
							int _GStrIdx = Get_FstIndoor(_Chk, _iEnd).index;
							int _GEndIdx = Get_GrLastIndoor(_Chk, _iEnd).index;

							if (_List_Start[_iCnt] == _GStrIdx && _List_End[_iCnt] == _GEndIdx)
							{
								///同じ室外機
								_ci_Treat = true;//ヘッダ分岐管から展開
							}
						}

						if (_ci_Treat)
						{
							for (int _iIn = _List_Start[_iCnt]; _iIn <= _List_End[_iCnt]; _iIn++)
							{
								g_IndrUnit[_iIn].removeDanGrNo(_iStart);
							}

							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// 最大の室外機の段目以上の余分な段を削除する
		/// </summary>
		private void tratMaxRbDanUpper()
		{
			//室外機の最小判定値を求める
			int _MaxRBdan = -1;
			// Finds the highest g_RbUnit CurrentDan, the first index reaching it and the last. A
			// new maximum moves the start, and the equality test right after it also moves the
			// end.
			int _MaxRBsIdx = 0;
			int _MaxRBeIdx = 0;

			for (int _iRb = 0; _iRb < g_IndrUnit.Length; _iRb++)
			{
				if (_MaxRBdan < g_RbUnit[_iRb].CurrentDan)
				{
					_MaxRBdan = g_RbUnit[_iRb].CurrentDan;
					_MaxRBsIdx = _iRb;

				}

				if (_MaxRBdan == g_RbUnit[_iRb].CurrentDan)
				{
					_MaxRBeIdx = _iRb;
				}
			}

			if (_MaxRBdan > 1)
			{
				System.Collections.Generic.List<int> RBsIdxs = new System.Collections.Generic.List<int>();
				System.Collections.Generic.List<int> RBeIdxs = new System.Collections.Generic.List<int>();

				int _Idx = 0;
				int _MaxRBeRowIdx = 0;
				// blIn is true while the scan is outside a run, and the scan collects each maximal
				// run of consecutive units at the maximum. E.g. values {1, 3, 3, 2, 3} give max 3
				// and runs 1..2 and 4..4.
				bool blIn = true;
				int _Start, _End;

				_Idx = _MaxRBsIdx;

				for (int _iRb = _MaxRBsIdx; _iRb <= _MaxRBeIdx; _iRb++)
				{
					if ((g_RbUnit[_iRb].CurrentDan != _MaxRBdan) && blIn == false)
					{
						RBsIdxs.Add(_Idx);
						RBeIdxs.Add(_MaxRBeRowIdx);
						blIn = true;
					}

					if (g_RbUnit[_iRb].CurrentDan == _MaxRBdan)
					{
						_MaxRBeRowIdx = _iRb;

						if (blIn)
						{
							_Idx = _iRb;
						}

						blIn = false;
					}
				}

				// The last run always reaches _MaxRBeIdx, which holds the maximum, so it is closed
				// here.
				if (!blIn)
				{
					RBsIdxs.Add(_Idx);
					RBeIdxs.Add(_MaxRBeRowIdx);
				}

				_Start = _MaxRBdan;
				_End = _MaxRBdan - 1;

				for (int _iCnt = 0; _iCnt < RBsIdxs.Count; _iCnt++)
				{
					// A run drops position max - 1 only if every unit whose list reaches position
					// max holds the same number at max and max - 1. Shorter lists do not block it.
					// Each unit then has its g_RbUnit CurrentDan lowered by one.
					bool _ci_Upper = true;

					for (int _iRbInd = RBsIdxs[_iCnt]; _iRbInd <= RBeIdxs[_iCnt]; _iRbInd++)
					{
						if ((g_IndrUnit[_iRbInd].DanGrNo.Count > _Start))
						{
							if (g_IndrUnit[_iRbInd].DanGrNo[_Start] != g_IndrUnit[_iRbInd].DanGrNo[_End])
							{
								_ci_Upper = false;
								break;
							}
						}
					}

					if (_ci_Upper)
					{
						for (int _iRbInd = RBsIdxs[_iCnt]; _iRbInd <= RBeIdxs[_iCnt]; _iRbInd++)
						{
							{
								g_IndrUnit[_iRbInd].removeDanGrNo(_End);
								g_RbUnit[_iRbInd].CurrentDan--;
							}
						}
					}
				}

			}
		}
		#endregion

		#region 余分段を削除する（下段）
		/// <summary>
		/// 余分段を削除する（下段）
		/// </summary>
		private void tratRbDanLower()
		{
			// For each unit, positions from its CurrentDan down to just above its g_RbUnit
			// CurrentDan are examined. A position whose group has this unit as both its first and
			// last holder is removed through removeDanGrNo.
			for (int _iUnit = 0; _iUnit < g_IndrUnit.Length; _iUnit++)
			{
				for (int _iDan = g_IndrUnit[_iUnit].CurrentDan; _iDan > g_RbUnit[_iUnit].CurrentDan; _iDan--)
				{
					int _iDanGrNo = g_IndrUnit[_iUnit].DanGrNo[_iDan];
					int _iFidx = Get_FstIndoor(_iDanGrNo, _iDan).index;
					int _iLidx = Get_GrLastIndoor(_iDanGrNo, _iDan).index;

					if (_iFidx == _iLidx && _iLidx == _iUnit)
					{
						g_IndrUnit[_iUnit].removeDanGrNo(_iDan);
					}
				}
			}

		}
		#endregion

		#region (Data View) 重複処理__最終室内機
		/// <summary>
		/// 室内機の選択肢数値最終列
		/// </summary>
		private bool Treat_Daburi_LastIndr()
		{
			// Checks only the last viewed unit and returns whether any CurrentDan was lowered.
			bool _ciTreat = false;
			int _iIdx = g_dtViwIndr.Count - 1;

			//最終室内機の段数
			int liDan = g_IndrUnit[_iIdx].CurrentDan;
			// _iGr is read before the liDan > 0 test, so a CurrentDan of 0 still reads entry 0.
			int _iGr = g_IndrUnit[_iIdx].DanGrNo[liDan];

			//一つだけの時
			if (liDan > 0)
			{
				// The scan always finds at least the last unit itself, because its entry at liDan
				// was just read. Lowering needs the first holder to share the last unit's number
				// at liDan - 1 and to have HdrInfo 0.
				IndoorPipeUnit _luIdrStrt = Get_FstIndoor(_iGr, liDan);

				if (_luIdrStrt.DanGrNo[liDan - 1] == g_IndrUnit[_iIdx].DanGrNo[liDan - 1] && _luIdrStrt.HdrInfo == 0)
				{
					bool _ciDo = true;

					// A group held only by the last unit is kept when its INDR_Type converts to
					// 30001 or 30002 or DA.Is_Connect_EVKit reports its model. Otherwise every
					// unit from the first holder to the last unit loses one from CurrentDan and is
					// trimmed.
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[_iIdx].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[_iIdx].INDR_Type) == 30002)
					{
						if (_luIdrStrt.index == _iIdx)
						{
							_ciDo = false;
						}
					}
					else if (DA.Is_Connect_EVKit(g_IndrUnit[_iIdx].INDR_Model))
					{
						if (_luIdrStrt.index == _iIdx)
						{
							_ciDo = false;
						}
					}

					if (_ciDo)
					{
						for (int _iUnit = _luIdrStrt.index; _iUnit <= g_IndrUnit[_iIdx].index; _iUnit++)
						{
							g_IndrUnit[_iUnit].CurrentDan--;
							tratDanGrNos(g_IndrUnit[_iUnit]);

							_ciTreat = true;
						}
					}
				}
			}

			return _ciTreat;
		}

		private bool Treat_Daburi_LastIndr_Hr()
		{
			// Needs liDan and liDan - 1 to both be above the last unit's g_RbUnit CurrentDan, and
			// has no type or EVKit exception.
			bool _ciTreat = false;
			int _iIdx = g_dtViwIndr.Count - 1;

			//最終室内機の段数
			int liDan = g_IndrUnit[_iIdx].CurrentDan;
			int _iGr = g_IndrUnit[_iIdx].DanGrNo[liDan];

			if (liDan > g_RbUnit[_iIdx].CurrentDan && liDan > 0)
			{
				IndoorPipeUnit _luIdrStrt = Get_FstIndoor(_iGr, liDan);

				if (liDan - 1 > g_RbUnit[_iIdx].CurrentDan && _luIdrStrt.DanGrNo[liDan - 1] == g_IndrUnit[_iIdx].DanGrNo[liDan - 1] && _luIdrStrt.HdrInfo == 0)
				{
					for (int _iUnit = _luIdrStrt.index; _iUnit <= g_IndrUnit[_iIdx].index; _iUnit++)
					{
						g_IndrUnit[_iUnit].CurrentDan--;
						tratDanGrNos(g_IndrUnit[_iUnit]);

						_ciTreat = true;
					}
				}
			}

			return _ciTreat;
		}

		private bool Treat_Daburi_LastIndr(int pi_Lstidx)
		{
			// Applies when the unit at pi_Lstidx has a positive CurrentDan and HdrInfo 0. Each
			// unit up to it whose CurrentDan is at least liDan and whose top number matches gets
			// the next entry copied into its top slot, provided it has one. CurrentDan then drops
			// by one, and no entries are removed.
			bool _ciTreat = false;

			//最終室内機の段数
			int liDan = g_IndrUnit[pi_Lstidx].CurrentDan;
			int _iGr = g_IndrUnit[pi_Lstidx].DanGrNo[liDan];

			//ヘッダ接続以外の場合
			//一つだけの時
			if (liDan > 0 && g_IndrUnit[pi_Lstidx].HdrInfo == 0)
				for (int i = 0; i <= pi_Lstidx; i++)
				{
					//現在の段を纏めて、一つ上げる
					//最終室内機の段と合わすとの動的な段数は、余分の段を残らせないと、下の処理する
					//参合の関係を平準化をして、行ったら、一つ上げる処理をさせない

					if (liDan <= g_IndrUnit[i].CurrentDan)
					{
						//重複しているら、一つ上げる
						int iDan = g_IndrUnit[i].CurrentDan;
						int iGr = g_IndrUnit[i].DanGrNo[iDan];

						if (iGr == _iGr)
						{
							if (g_IndrUnit[i].DanGrNo.Count > iDan + 1)
							{
								g_IndrUnit[i].DanGrNo[iDan] = g_IndrUnit[i].DanGrNo[iDan + 1];
								g_IndrUnit[i].CurrentDan--;

								_ciTreat = true;

							}
						}
					}
				}

			return _ciTreat;
		}

		private int Leveling_DanGrNo(int pi_Dan, int pi_DanGr, IndoorPipeUnit p_sttUnit)
		{
			// Makes every unit from p_sttUnit to its group's last holder carry p_sttUnit's numbers
			// up to pi_Dan. It returns that holder's index, which the Engine loops use to skip the
			// run.
			int _iRt;

			IndoorPipeUnit _luIdrLast = Get_GrLastIndoor(pi_Dan, pi_DanGr, p_sttUnit);

			for (int _iIdx = p_sttUnit.index; _iIdx <= _luIdrLast.index; _iIdx++)
			{
				int _CurDan = g_IndrUnit[_iIdx].CurrentDan;

				//現在の段数と取扱い中の室内機
				//段数低い場合、該当群番号を挿入する
				if (_CurDan < pi_Dan)
				{
					// A shorter unit receives p_sttUnit's entry for each missing position through
					// addDanGrNo and is raised to pi_Dan; e.g. CurrentDan 1 with pi_Dan 3 passes
					// entries 2 and 3 and ends at CurrentDan 3.
					for (int _Dan = _CurDan + 1; _Dan <= pi_Dan; _Dan++)
					{
						g_IndrUnit[_iIdx].addDanGrNo = p_sttUnit.DanGrNo[_Dan];
					}
					g_IndrUnit[_iIdx].CurrentDan = pi_Dan;

				}
				else
				{
					//段数同じ場合、上の室内機から群番号を挿入する
					int _iDanGr = p_sttUnit.DanGrNo[pi_Dan];
					// A unit already at or above pi_Dan has only its entry at pi_Dan overwritten.
					// For p_sttUnit itself this writes the same value back.
					g_IndrUnit[_iIdx].DanGrNo[pi_Dan] = _iDanGr;

				}
			}

			_iRt = _luIdrLast.index;

			return _iRt;
		}

		private bool Correspondence_DanGrNo(int pi_Dan, IndoorPipeUnit p_sttUnit)
		{
			// Renumbers the group at pi_Dan to p_sttUnit.index + 1 for every unit from p_sttUnit
			// to the group's last holder; e.g. start index 4 with group 3 ending at unit 6 sets
			// units 4 to 6 to 5. Returns false when the list is too short or the number already
			// matches.
			bool _ciTreat = false;

			if (p_sttUnit.DanGrNo.Count > pi_Dan)
			{
				//現在の段の群番号
				int _CurDanGr = p_sttUnit.DanGrNo[pi_Dan];

				if (_CurDanGr != p_sttUnit.index + 1)
				{
					//群番号は連続して変更する
					IndoorPipeUnit _luIdrLast = Get_GrLastIndoor(pi_Dan, _CurDanGr, p_sttUnit);

					for (int _iDanGrNo = p_sttUnit.index; _iDanGrNo <= _luIdrLast.index; _iDanGrNo++)
					{
						g_IndrUnit[_iDanGrNo].DanGrNo[pi_Dan] = p_sttUnit.index + 1;
					}

					_ciTreat = true;
				}
			}

			return _ciTreat;
		}
		#endregion

		#region (Data View) 前方処理
		/// <summary>
		/// 前の室内機の段を取扱います
		/// </summary>
		/// <param name="FstIndrUnit">始点の室内機</param>
		/// <param name="LstIndrUnit">終点室内機</param>
		private void Treat_DanNo(IndoorPipeUnit FstIndrUnit, IndoorPipeUnit LstIndrUnit)
		{
			// Reads the unit before each one, so FstIndrUnit must not be the first unit. Units
			// with CurrentDan of 1 or less are skipped, and when the previous unit sits higher the
			// position loop does not run.
			for (int _iUnit = FstIndrUnit.index; _iUnit <= LstIndrUnit.index; _iUnit++)
			{
				//前の室内機の段
				int _BfIndoorDan = g_IndrUnit[_iUnit - 1].CurrentDan;
				//現在は室内機の段
				int _CIndoorDan = g_IndrUnit[_iUnit].CurrentDan;

				if (_CIndoorDan > 1)
				{
					// The first position, the previous unit's CurrentDan, takes the previous
					// unit's number unless it already holds index + 1. Each higher position is set
					// to index + 1; e.g. previous at 1 and this unit index 4 at 3 gives position 1
					// the previous number and positions 2 and 3 the value 5.
					for (int _Dan = _BfIndoorDan; _Dan <= _CIndoorDan; _Dan++)
					{
						//始点室内機の場合
						if (_BfIndoorDan >= _Dan)
						{
							//始点の室内機の一つ上の段の群番号
							int _BfIndrGRNo = g_IndrUnit[_iUnit - 1].DanGrNo[_Dan];

							//取扱う室内機と前の室内機を上下の群番号を合わせる
							if (g_IndrUnit[_iUnit].DanGrNo[_Dan] != _iUnit + 1)
							{
								g_IndrUnit[_iUnit].DanGrNo[_Dan] = _BfIndrGRNo;
							}
						}
						else
						{
							g_IndrUnit[_iUnit].DanGrNo[_Dan] = _iUnit + 1;
						}
					}
				}
			}

		}
		#endregion

		#region (Data View) 室内機の共通処理
		/// <summary>
		/// 始点の室内機
		/// </summary>
		IndoorPipeUnit Get_FstIndoor(int pi_DanGrNo, int pi_Dan)
		{
			// Returns the first viewed unit holding pi_DanGrNo at position pi_Dan, or a new
			// IndoorPipeUnit when none does. The arguments are the group first, then the position.
			IndoorPipeUnit FstIndrUnit = new IndoorPipeUnit(g_DrawMode, false);

			for (int _iUnit = 0; _iUnit < g_dtViwIndr.Count; _iUnit++)
			{
				if ((g_IndrUnit[_iUnit].DanGrNo.Count > pi_Dan))
				{
					//現在の段の群番号は合致したら、OK
					if (pi_DanGrNo == g_IndrUnit[_iUnit].DanGrNo[pi_Dan])
					{
						FstIndrUnit = g_IndrUnit[_iUnit];
						break;
					}
				}
			}

			return FstIndrUnit;

		}

		#region 群番号の最終の室内機
		private IndoorPipeUnit Get_GrLastIndoor(int pi_Dan, int pi_DanGr, IndoorPipeUnit p_sttUnit)
		{
			// Arguments are position, group, start unit, unlike the two-argument overload. Only
			// units from p_sttUnit onward are searched. With no match p_sttUnit is returned, and
			// an empty list on p_sttUnit returns the last viewed unit. Units in between need not
			// hold the group.
			IndoorPipeUnit LastIndrUnit = p_sttUnit;
			IndoorPipeUnit EndIndrUnit = g_IndrUnit[g_dtViwIndr.Count - 1];

			if (p_sttUnit.DanGrNo.Count > 0)
			{
				for (int _iUnit = EndIndrUnit.index; _iUnit >= p_sttUnit.index; _iUnit--)
				{
					int iDanGr = 0;

					if (g_IndrUnit[_iUnit].DanGrNo.Count > pi_Dan)
					{
						//現在の段の群番号は合致したら、OK
						iDanGr = g_IndrUnit[_iUnit].DanGrNo[pi_Dan];

						if (pi_DanGr == iDanGr)
						{
							LastIndrUnit = g_IndrUnit[_iUnit];
							break;
						}
					}
				}
			}
			else
			{
				LastIndrUnit = g_IndrUnit[g_dtViwIndr.Count - 1];
			}

			return LastIndrUnit;
		}
		private IndoorPipeUnit Get_GrLastIndoor(int pi_DanGrNo, int pi_Dan)
		{
			// Keeps the last match of a forward scan, so it returns the highest-indexed holder of
			// pi_DanGrNo at pi_Dan, or a new IndoorPipeUnit when there is none.
			IndoorPipeUnit LastIndrUnit = new IndoorPipeUnit(g_DrawMode, false);

			for (int _iUnit = 0; _iUnit < g_dtViwIndr.Count; _iUnit++)
			{
				if ((g_IndrUnit[_iUnit].DanGrNo.Count > pi_Dan))
				{
					//現在の段の群番号は合致したら、OK
					if (pi_DanGrNo == g_IndrUnit[_iUnit].DanGrNo[pi_Dan])
					{
						LastIndrUnit = g_IndrUnit[_iUnit];
					}
				}
			}

			return LastIndrUnit;
		}
		#endregion

		#region 多段パイプの群番号の数
		private int Get_SameDaGrNos(IndoorPipeUnit wu_StrtIndrUnit, int pi_Dan)
		{
			// Counts every viewed unit holding the start unit's number at pi_Dan, the start unit
			// included. Units whose lists do not reach pi_Dan are not counted.
			int RtNum = 0;

			//現在の段の群番号は合致したら、OK
			int iDanGr = wu_StrtIndrUnit.DanGrNo[pi_Dan];

			for (int _iUnit = 0; _iUnit < g_dtViwIndr.Count; _iUnit++)
			{
				if ((g_IndrUnit[_iUnit].DanGrNo.Count > pi_Dan))
				{
					//現在の段の群番号は合致したら、OK
					if (iDanGr == g_IndrUnit[_iUnit].DanGrNo[pi_Dan])
					{
						RtNum = RtNum + 1;
					}
				}
			}

			return RtNum;
		}
		#endregion

		#region 現在段と群番号が一致なる
		private bool isSameDanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos, bool pb_check)
		{
			// True when all pi_UnitNos units from p_sttUnit sit at p_sttUnit's CurrentDan and hold
			// its number there, and, when pb_check is set, isSameNozzle also agrees. An empty list
			// on p_sttUnit gives true without any check.
			bool _ciTreat = true;

			int liCnt = p_sttUnit.CurrentDan;

			if (p_sttUnit.DanGrNo.Count > 0)
			{
				int _iChkDanGr = p_sttUnit.DanGrNo[liCnt];

				for (int _iUnit = p_sttUnit.index; _iUnit <= p_sttUnit.index + pi_UnitNos - 1; _iUnit++)
				{
					if (liCnt == g_IndrUnit[_iUnit].CurrentDan)
					{
						if (_iChkDanGr == g_IndrUnit[_iUnit].DanGrNo[liCnt])
						{
							continue;
						}
						else
						{
							_ciTreat = false;
							break;
						}
					}
					else
					{
						_ciTreat = false;
						break;
					}
				}



				if (_ciTreat)
				{

					if (pb_check)
					{
						_ciTreat = isSameNozzle(p_sttUnit, pi_UnitNos);
					}
				}
			}

			return _ciTreat;
		}

		private bool isSameDanGr_Rb(int pi_idx, int pi_Nos)
		{
			bool _ciTreat = true;

			// Compares position g_RbUnit[pi_idx].CurrentDan - 1. Every unit in the range must
			// share pi_idx's g_RbUnit CurrentDan and its DanGrNo value at that position.
			int liCnt = g_RbUnit[pi_idx].CurrentDan - 1;

			int _iChkDanGr = g_IndrUnit[pi_idx].DanGrNo[liCnt];

			for (int _iRb = pi_idx; _iRb < pi_idx + pi_Nos; _iRb++)
			{
				if (g_RbUnit[pi_idx].CurrentDan == g_RbUnit[_iRb].CurrentDan)
				{
					if (_iChkDanGr == g_IndrUnit[_iRb].DanGrNo[liCnt])
					{
						continue;
					}
					else
					{
						_ciTreat = false;
						break;
					}
				}
				else
				{
					_ciTreat = false;
					break;
				}
			}

			return _ciTreat;
		}

		private bool isSameNozzle(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
		{
			bool _ciTreat = true;

			// Checked only when gi_HrFlag is 1; otherwise any range counts as matching.
			if (gi_HrFlag == 1)
			{
				int liCnt = p_sttUnit.CurrentDan;

				if (p_sttUnit.DanGrNo.Count > 0)
				{
					int _iChkDanGr = p_sttUnit.DanGrNo[liCnt];
					int _iTempNzl = 0;
					int _liCur = 0;
					int _liRb = -1;

					_liCur = g_RbUnit[p_sttUnit.index].CurrentDan;
					// The number p_sttUnit holds at its g_RbUnit CurrentDan, minus one, is used as
					// a g_RbUnit index, which follows the index + 1 group numbering.
					_liRb = p_sttUnit.DanGrNo[_liCur] - 1;

					// When that unit's RBinfo is from 2 to 4, every unit in the range must share
					// p_sttUnit's g_RbUnit NozzleNo, and that NozzleNo must be positive. Otherwise
					// each unit must hold the same number at its own g_RbUnit CurrentDan position.
					if (g_RbUnit[_liRb].RBinfo >= 2 && g_RbUnit[_liRb].RBinfo <= 4)
					{
						_iTempNzl = g_RbUnit[p_sttUnit.index].NozzleNo;

						for (int _iUnit = p_sttUnit.index; _iUnit <= p_sttUnit.index + pi_UnitNos - 1; _iUnit++)
						{
							if (_iTempNzl > 0)
							{
								if (_iTempNzl == g_RbUnit[_iUnit].NozzleNo)
								{
									continue;
								}
								else
								{
									_ciTreat = false;
									break;
								}
							}
							else
							{
								_ciTreat = false;
								break;
							}
						}
					}
					else
					{
						int _iLine = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan];

						for (int _iUnit = p_sttUnit.index; _iUnit <= p_sttUnit.index + pi_UnitNos - 1; _iUnit++)
						{
							if (g_IndrUnit[_iUnit].DanGrNo[g_RbUnit[_iUnit].CurrentDan] != _iLine)
							{
								_ciTreat = false;
								break;
							}
						}
					}
				}

			}
			return _ciTreat;
		}

		private bool isSameDanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos, int pi_dan)
		{

			//ヘッダだけの場合、同群かを判定する

			bool _ciTreat = true;

			// Compares only position pi_dan, with no CurrentDan check. A negative pi_dan or an
			// empty list gives true.
			if (pi_dan >= 0 && p_sttUnit.DanGrNo.Count > 0)
			{
				int _iChkDanGr = p_sttUnit.DanGrNo[pi_dan];

				for (int _iUnit = p_sttUnit.index; _iUnit <= p_sttUnit.index + pi_UnitNos - 1; _iUnit++)
				{
					if (_iChkDanGr == g_IndrUnit[_iUnit].DanGrNo[pi_dan])
					{

					}
					else
					{
						_ciTreat = false;
						break;
					}
				}
			}
			return _ciTreat;
		}
		#endregion

		#region 室内機の全て同段数を判定する
		private bool isSameDan(int pi_Kind, ref IndoorPipeUnit p_IndrUnit)
		{
			// Returns whether all gi_AplIndrNos units from g_AplFstIndrUnit share its CurrentDan.
			// It also sets p_IndrUnit to the first unit with the highest CurrentDan when pi_Kind
			// is 0, and the lowest otherwise.
			bool _ciTreat = true;
			p_IndrUnit = g_AplFstIndrUnit;
			int _iCur = g_AplFstIndrUnit.CurrentDan;

			int _iEnd = g_AplFstIndrUnit.index;

			for (int _iUnit = _iEnd; _iUnit < _iEnd + gi_AplIndrNos; _iUnit++)
			{
				// The test runs before _iCur follows the running extreme, so the first unit that
				// differs from the start always clears the flag; e.g. values {2, 3, 1} with
				// pi_Kind 0 give false and the unit at 3.
				if (g_IndrUnit[_iUnit].CurrentDan != _iCur)
				{
					_ciTreat = false;
				}

				if (pi_Kind == 0)
				{
					if (g_IndrUnit[_iUnit].CurrentDan > _iCur)
					{
						p_IndrUnit = g_IndrUnit[_iUnit];
						_iCur = p_IndrUnit.CurrentDan;
					}
				}
				else
				{
					if (g_IndrUnit[_iUnit].CurrentDan < _iCur)
					{
						p_IndrUnit = g_IndrUnit[_iUnit];
						_iCur = p_IndrUnit.CurrentDan;
					}
				}
			}

			return _ciTreat;
		}
		#endregion

		private bool isSameDanExp_DXKit()
		{
			// Works like isSameDan, except that a unit whose SPInfo at its CurrentDan is 100 or
			// 200 counts one lower, and only the start value is clamped at 0. E.g. a start at 3
			// with SPInfo 100 there counts as 2 and matches a unit at 2 whose entry is neither
			// value.
			bool _ciTreat = true;
			int _iCur;

			_iCur = g_AplFstIndrUnit.CurrentDan;

			if (g_AplFstIndrUnit.SPInfo[g_AplFstIndrUnit.CurrentDan] == 100)
			{
				_iCur -= 1;
			}
			else if (g_AplFstIndrUnit.SPInfo[g_AplFstIndrUnit.CurrentDan] == 200)
			{
				_iCur -= 1;
			}

			if (_iCur < 0)
			{
				_iCur = 0;
			}

			int _iStr = g_AplFstIndrUnit.index;

			for (int _iUnit = _iStr; _iUnit < _iStr + gi_AplIndrNos; _iUnit++)
			{
				int _iMaxLvl = g_IndrUnit[_iUnit].CurrentDan;

				if (g_IndrUnit[_iUnit].SPInfo[g_IndrUnit[_iUnit].CurrentDan] == 100)
				{
					_iMaxLvl -= 1;
				}
				else if (g_IndrUnit[_iUnit].SPInfo[g_IndrUnit[_iUnit].CurrentDan] == 200)
				{
					_iMaxLvl -= 1;
				}

				if (_iMaxLvl != _iCur)
				{
					_ciTreat = false;
				}
			}

			return _ciTreat;
		}
		#endregion
	}
}

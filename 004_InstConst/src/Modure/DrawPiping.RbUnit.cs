/*
 * Keeps the per-level grouping of the parallel arrays g_IndrUnit and g_RbUnit consistent, where
 * the same index names an indoor unit and its RB entry. For each unit, DanGrNo maps a level to a
 * group number, which is the 1-based index of that group's first unit; CurrentDan is the level the
 * unit hangs from. RBinfo sorts entries: -1 marks a follower of the group head before it, while 0,
 * 1 and 2 are head kinds. Multi heads (2) can be joined through RB_Mconnect, which holds the
 * master's 1-based index. Around these rules the methods insert or remove levels, find group
 * heads, sum capacities per group or nozzle, count vacant nozzles, and check that clicked
 * selections are contiguous and allowed.
 */
namespace Inst_Const.Modure
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Inst_Const.CustomTool;

	public partial class DrawPiping
	{
		/// <summary>
		/// Collects up to four indices (unused slots stay -1) from the group that pi_idx belongs to
		/// at its own CurrentDan, scanning from the group head (group number minus 1) until DanGrNo
		/// at that level changes. A unit is taken if its RB level equals its indoor level, or if it
		/// starts its own group one level deeper (DanGrNo[CurrentDan+1] == i+1). Any further
		/// matches after the fourth are dropped.
		/// </summary>
		private int[] get_SameRbMulti_Connect(int pi_idx)
		{
			int[] array = { -1, -1, -1, -1 };
			int num = g_RbUnit[pi_idx].CurrentDan;
			int num2 = g_IndrUnit[pi_idx].DanGrNo[num];
			int num3 = 0;
			for (int i = num2 - 1; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].DanGrNo[num] != num2)
				{
					break;
				}
				if (g_RbUnit[i].CurrentDan == g_IndrUnit[i].CurrentDan)
				{
					if (num3 < 4)
					{
						array[num3] = i;
						num3++;
					}
				}
				else if (g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan + 1] == i + 1 && num3 < 4)
				{
					array[num3] = i;
					num3++;
				}
			}
			return array;
		}

		/// <summary>
		/// Returns the 1-based slot of pi_idx in get_SameRbMulti_Connect, or 4 when pi_idx is the
		/// last filled slot, so the last one always reads as 4. Example: slots {3,4,-1,-1} give 1
		/// for index 3 and 4 for index 4; an index that is absent gives 0.
		/// </summary>
		private int get_orderofRbMulti(int pi_idx)
		{
			int result = 0;
			int num = -1;
			int[] array = this.get_SameRbMulti_Connect(pi_idx);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == pi_idx)
				{
					result = i + 1;
				}
				if (array[i] >= 0)
				{
					num = array[i];
				}
			}
			if (num == pi_idx)
			{
				result = 4;
			}
			return result;
		}

		private void InsertDan_Before_Rb(int pi_idx, int pi_Nos)
		{
			// Read once before the loop, because the first iteration increments
			// g_RbUnit[pi_idx].CurrentDan and every unit in the range must get the new level at
			// the same position.
			int currentDan = g_RbUnit[pi_idx].CurrentDan;
			for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
			{
				// Each of the pi_Nos units gets a new group at the old level, numbered pi_idx+1 so
				// that pi_idx heads it; the existing levels shift one deeper, which is why both
				// CurrentDan values go up.
				g_IndrUnit[i].InsertDanGrNo(currentDan, pi_idx + 1);
				g_IndrUnit[i].CurrentDan++;
				// A header level at or above the inserted one moves down with it; a header below
				// it keeps its number.
				if (g_IndrUnit[i].HeaderDan >= currentDan)
				{
					g_IndrUnit[i].HeaderDan++;
				}
				g_RbUnit[i].CurrentDan++;
			}
		}

		/// <summary>
		/// Reports the click state of the first (pi_kind 0) or last (any other kind) RB entry whose
		/// RBinfo is 0 or more, so followers are ignored. With no RB array at all it returns true.
		/// </summary>
		private bool IsClicked_avairable_RbUnit(int pi_kind)
		{
			RBPipeUnit rbpipeUnit = null;
			RBPipeUnit rbpipeUnit2 = null;
			if (g_RbUnit == null)
			{
				return true;
			}
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				if (g_RbUnit[i].RBinfo >= 0)
				{
					if (rbpipeUnit == null)
					{
						rbpipeUnit = g_RbUnit[i];
					}
					rbpipeUnit2 = g_RbUnit[i];
				}
			}
			if (pi_kind == 0)
			{
				return rbpipeUnit.IsClicked;
			}
			return rbpipeUnit2.IsClicked;
		}

		/// <summary>
		/// Only one index is tested: 0 for pi_kind other than 1, or the last row of g_dtViwIndr for
		/// pi_kind 1. The result is true only if the indoor unit at that index is clicked.
		/// </summary>
		private bool IsClicked_avairable_IndoorUnit(int pi_kind)
		{
			bool result = false;
			int num = 0;
			if (pi_kind == 1)
			{
				num = g_dtViwIndr.Count - 1;
			}
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].IsClicked && i == num)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		private bool IsClicked_avairable_LastRbNos(int pi_idx, int pi_RbNos)
		{
			bool result = false;
			if (g_RbUnit == null)
			{
				return true;
			}
			// Parent level of this unit; a unit already at level 0 has no parent group, and the
			// method then returns true.
			int num = g_RbUnit[pi_idx].CurrentDan - 1;
			if (num < 0)
			{
				return true;
			}
			int num2 = g_IndrUnit[pi_idx].DanGrNo[num];
			IndoorPipeUnit indoorPipeUnit = this.Get_GrLastIndoor(num2, num);
			// The last unit of the parent group gives, at the current level, the group number of
			// the last subgroup; minus 1 is that subgroup's head, whose click state is the
			// starting result.
			int index2 = indoorPipeUnit.DanGrNo[g_RbUnit[pi_idx].CurrentDan] - 1;
			result = g_RbUnit[index2].IsClicked;
			if (result)
			{
				// Even if that head is clicked, the result turns false when any non-follower RB
				// entry after the parent group's end is also clicked.
				for (int i = indoorPipeUnit.index + 1; i < g_RbUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].IsClicked)
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Works only for units with more than two levels. It takes the group at CurrentDan-1 and
		/// the group at CurrentDan-2 of the unit's own RB entry.
		/// </summary>
		private void Remove_Same_DanGr_Rb(int pi_idx)
		{
			if (g_IndrUnit[pi_idx].DanGrNo.Count > 2)
			{
				int num = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 1;
				int num2 = g_IndrUnit[pi_idx].DanGrNo[num];
				IndoorPipeUnit indoorPipeUnit = this.Get_FstIndoor(num2, num);
				IndoorPipeUnit indoorPipeUnit2 = this.Get_GrLastIndoor(num2, num);
				num = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 2;
				num2 = g_IndrUnit[pi_idx].DanGrNo[num];
				IndoorPipeUnit indoorPipeUnit3 = this.Get_FstIndoor(num2, num);
				this.Get_GrLastIndoor(num2, num);
				// When the inner group's last unit is the same unit as the outer group's head, the
				// two groups are tied at one unit. In that case the inner level is removed from
				// every unit in the overlap that sits directly on it.
				if (indoorPipeUnit2.index == indoorPipeUnit3.index)
				{
					num = g_RbUnit[g_IndrUnit[pi_idx].index].CurrentDan - 1;
					int num3 = indoorPipeUnit.index;
					// Start at whichever head comes later, so units before the outer group are
					// untouched.
					if (indoorPipeUnit.index < indoorPipeUnit3.index)
					{
						num3 = indoorPipeUnit3.index;
					}
					for (int i = num3; i <= indoorPipeUnit2.index; i++)
					{
						if (num == g_RbUnit[i].CurrentDan - 1)
						{
							g_IndrUnit[i].removeDanGrNo(num);
							RBPipeUnit[] rbUnit = g_RbUnit;
							int num4 = i;
							rbUnit[num4].CurrentDan--;
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes the unit's parent level and moves its CurrentDan up one, so the unit leaves the
		/// group it was in. Level 0 is never removed; a unit at CurrentDan 0 returns at once.
		/// </summary>
		private void RemoveRbUpper1Dan(int pi_idx)
		{
			int num = g_RbUnit[pi_idx].CurrentDan - 1;
			if (num < 0)
			{
				return;
			}
			int danGr = g_IndrUnit[pi_idx].DanGrNo[num];
			int index = this.Get_GrLastIndoor(danGr, num).index;
			if (num > 0)
			{
				g_IndrUnit[pi_idx].removeDanGrNo(num);
				g_RbUnit[pi_idx].CurrentDan--;
				if (pi_idx < index)
				{
					for (int i = pi_idx + 1; i <= index; i++)
					{
						// The remaining units of the old group are regrouped under the next unit.
						// Example: pi_idx 3 in a group ending at 6 leaves units 4 to 6 with group
						// number 5, which is unit 4 as a 1-based index.
						g_IndrUnit[i].DanGrNo[num] = pi_idx + 1 + 1;
					}
				}
			}
		}

		/// <summary>
		/// True if any of the pi_RbNos entries from pi_idx is a multi head, or is a follower whose
		/// head (found through serch_FstIndxOfRb) is a multi head. With no RB array it returns
		/// true.
		/// </summary>
		private bool IsincludeRbMulti(int pi_idx, int pi_RbNos)
		{
			bool result = false;
			if (g_RbUnit == null)
			{
				return true;
			}
			for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
			{
				if (g_RbUnit[i].RBinfo == 2)
				{
					result = true;
					break;
				}
				if (g_RbUnit[i].RBinfo < 0 && g_RbUnit[this.serch_FstIndxOfRb(i)].RBinfo == 2)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the first joined master in the range, a multi head whose RB_Mconnect points at
		/// itself (i+1). Returns -1 if there is none or no RB array.
		/// </summary>
		private int IsIncludeRbMultiJoin_Master(int pi_idx, int pi_RbNos)
		{
			int result = -1;
			if (g_RbUnit == null)
			{
				return result;
			}
			for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
			{
				if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect == i + 1)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the first multi head in the range that points at pi_MstrIdx but is not the master
		/// itself; returns -1 if none.
		/// </summary>
		private int IsIncludeRbMultiJoin_Slave(int pi_idx, int pi_RbNos, int pi_MstrIdx)
		{
			int result = -1;
			if (g_RbUnit == null)
			{
				return result;
			}
			for (int i = pi_idx; i < pi_idx + pi_RbNos; i++)
			{
				if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect == pi_MstrIdx + 1 && i != pi_MstrIdx)
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves any entry to the index that owns its capacity. A follower goes to the head of
		/// its group at its own level; a multi head, or a follower of one, goes on to its join
		/// master; a plain head returns itself.
		/// </summary>
		private int serch_FstIndxOfRb(int pi_idx)
		{
			int result = -1;
			if (g_RbUnit[pi_idx].RBinfo < 0)
			{
				int num = g_IndrUnit[pi_idx].DanGrNo[g_RbUnit[pi_idx].CurrentDan];
				result = this.Get_FstIndoor(num, g_RbUnit[pi_idx].CurrentDan).index;
				if (g_RbUnit[result].RBinfo == 2)
				{
					result = this.serch_FstIndexOfRbMulchJoin(result);
				}
			}
			else if (g_RbUnit[pi_idx].RBinfo == 2)
			{
				result = this.serch_FstIndexOfRbMulchJoin(pi_idx);
			}
			else
			{
				result = pi_idx;
			}
			return result;
		}

		/// <summary>
		/// Returns RB_Mconnect-1 for a joined multi head (RB_Mconnect 5 gives 4), the index itself
		/// for an unjoined one (RB_Mconnect 0), and -1 for a negative index or a non-multi entry.
		/// </summary>
		public int serch_FstIndexOfRbMulchJoin(int pi_idx)
		{
			int result = -1;
			if (pi_idx >= 0 && g_RbUnit[pi_idx].RBinfo == 2)
			{
				if (g_RbUnit[pi_idx].RB_Mconnect > 0)
				{
					result = g_RbUnit[pi_idx].RB_Mconnect - 1;
				}
				else
				{
					result = pi_idx;
				}
			}
			return result;
		}

		/// <summary>
		/// From a master, returns the first later entry whose RB_Mconnect equals the master's
		/// 1-based index, or -1 if none is found. Any other joined multi head returns itself.
		/// Unjoined or non-multi entries give -1.
		/// </summary>
		private int serch_ChildIndexOfRbMulchJoin(int pi_idx)
		{
			int result = -1;
			if (pi_idx >= 0 && g_RbUnit[pi_idx].RBinfo == 2 && g_RbUnit[pi_idx].RB_Mconnect > 0)
			{
				int num = g_RbUnit[pi_idx].RB_Mconnect;
				if (pi_idx == num - 1)
				{
					for (int i = num; i < g_RbUnit.Length; i++)
					{
						if (g_RbUnit[i].RB_Mconnect == num)
						{
							result = i;
							break;
						}
					}
				}
				else
				{
					result = pi_idx;
				}
			}
			return result;
		}

		/// <summary>
		/// Capacity is reported only at the owning index, so each group is summed once. A joined
		/// pair sums at its master as master group plus child group; a lone head sums its own
		/// group. Every other index returns 0.
		/// </summary>
		private double Sum_RbModelCD(int pi_idx)
		{
			double result = 0.0;
			int num = this.serch_FstIndxOfRb(pi_idx);
			if (g_RbUnit[num].RBinfo == 2 && g_RbUnit[num].RB_Mconnect > 0)
			{
				int num2 = this.serch_FstIndexOfRbMulchJoin(num);
				if (num2 == pi_idx)
				{
					int pi_Idx2 = this.serch_ChildIndexOfRbMulchJoin(num);
					result = this.Sum_eachRbCnnctdModelCD(num2);
					result += this.Sum_eachRbCnnctdModelCD(pi_Idx2);
				}
			}
			else if (num == pi_idx)
			{
				result = this.Sum_eachRbCnnctdModelCD(num);
			}
			return result;
		}

		/// <summary>
		/// Adds INDR_ModelCD of units whose group at their own CurrentDan is pi_Idx+1. Units
		/// without that level are skipped. The scan stops at the first other group only after
		/// something positive was summed. Example: units 2 and 3 in group 3 and unit 4 in group 5
		/// give the sum of units 2 and 3 for pi_Idx 2.
		/// </summary>
		private double Sum_eachRbCnnctdModelCD(int pi_Idx)
		{
			double result = 0.0;
			if (pi_Idx >= 0)
			{
				for (int i = pi_Idx; i < g_RbUnit.Length; i++)
				{
					int num = g_RbUnit[i].CurrentDan;
					if (g_IndrUnit[i].DanGrNo.Count > num)
					{
						if (g_IndrUnit[i].DanGrNo[num] == pi_Idx + 1)
						{
							result += g_IndrUnit[i].INDR_ModelCD;
						}
						else if (result > 0.0)
						{
							break;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same scan as the other overload, and it also returns the number of matched units in
		/// pi_Nos. pd_discCapa gets the part of the capacity whose RBinfo is not 1.
		/// </summary>
		private double Sum_eachRbCnnctdModelCD(int pi_Idx, out int pi_Nos, out double pd_discCapa)
		{
			pi_Nos = 0;
			pd_discCapa = 0.0;
			double result = 0.0;
			if (pi_Idx >= 0)
			{
				for (int i = pi_Idx; i < g_RbUnit.Length; i++)
				{
					int num = g_RbUnit[i].CurrentDan;
					if (g_IndrUnit[i].DanGrNo.Count > num)
					{
						if (g_IndrUnit[i].DanGrNo[num] == pi_Idx + 1)
						{
							result += g_IndrUnit[i].INDR_ModelCD;
							pi_Nos++;
							if (g_RbUnit[i].RBinfo != 1)
							{
								pd_discCapa += g_IndrUnit[i].INDR_ModelCD;
							}
						}
						else if (result > 0.0)
						{
							break;
						}
					}
				}
			}
			return result;
		}

		private double Sum_TotalModelCD()
		{
			double num = 0.0;
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				num += g_IndrUnit[i].INDR_ModelCD;
			}
			return num;
		}

		/// <summary>
		/// Skips units with a nonzero FutureFlag. For INDR_Type 30001 or 30002 it adds
		/// DXkit_RatedTC instead of INDR_ModelCD.
		/// </summary>
		private double Sum_TotalModelCD_ExcFuture()
		{
			double num = 0.0;
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].FutureFlag == 0)
				{
					double num2 = g_IndrUnit[i].INDR_ModelCD;
					if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
					{
						num2 = g_IndrUnit[i].DXkit_RatedTC;
					}
					num += num2;
				}
			}
			return num;
		}

		/// <summary>
		/// Sums only units whose RB entry has RBinfo 1; the loop runs over the indoor array, so
		/// g_RbUnit must be at least as long. With no RB array the sum is 0.
		/// </summary>
		private double Sum_CoolingModelCD()
		{
			double num = 0.0;
			if (g_RbUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo == 1)
					{
						num += g_IndrUnit[i].INDR_ModelCD;
					}
				}
			}
			return num;
		}

		private double Sum_CoolingModelCD_ExcFuture()
		{
			double num = 0.0;
			if (g_RbUnit != null)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo == 1 && g_IndrUnit[i].FutureFlag == 0)
					{
						double num2 = g_IndrUnit[i].INDR_ModelCD;
						if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Type) == 30002)
						{
							num2 = g_IndrUnit[i].DXkit_RatedTC;
						}
						num += num2;
					}
				}
			}
			return num;
		}

		/// <summary>
		/// Uses the same type substitution as Sum_TotalModelCD_ExcFuture but does not filter
		/// FutureFlag; an index listed twice is added twice.
		/// </summary>
		private double Sum_tergetIndoorsModelCD(List<int> pl_Indxes)
		{
			double num = 0.0;
			for (int i = 0; i < pl_Indxes.Count; i++)
			{
				int idx = pl_Indxes[i];
				double num2 = g_IndrUnit[idx].INDR_ModelCD;
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[idx].INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[idx].INDR_Type) == 30002)
				{
					num2 = g_IndrUnit[idx].DXkit_RatedTC;
				}
				num += num2;
			}
			return num;
		}

		/// <summary>
		/// True if any unit in the inclusive range has HeaderDan equal to pi_Dan.
		/// </summary>
		public bool IsConnectedHeader(int pi_sttIdx, int pi_endIdx, int pi_Dan)
		{
			bool result = false;
			for (int i = pi_sttIdx; i <= pi_endIdx; i++)
			{
				if (g_IndrUnit[i].HeaderDan == pi_Dan)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Checked only when gi_HrFlag is 1, otherwise always true. Every unit in the range must
		/// share the first unit's group number, each read at its own CurrentDan.
		/// </summary>
		public bool IsSameRbConnect(int pi_sttIdx, int pi_nos)
		{
			bool result = true;
			if (gi_HrFlag == 1)
			{
				int num = g_IndrUnit[pi_sttIdx].DanGrNo[g_RbUnit[pi_sttIdx].CurrentDan];
				for (int i = pi_sttIdx; i < pi_sttIdx + pi_nos; i++)
				{
					if (num != g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan])
					{
						result = false;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// With gi_HrFlag 1, walks all entries in blocks: a multi head starts a block, followers
		/// extend it, and any other head ends it. Each block counts non-future units per nozzle
		/// 1–4. Blocks whose group equals that of pi_exiIdx are not added; pi_exiIdx below 0 leaves
		/// no group excluded.
		/// </summary>
		public int HowMany_VacantPort(int pi_exiIdx)
		{
			int result = 0;
			int num = 0;
			bool flag = false;
			int[] array = new int[4];
			int num2 = 0;
			if (pi_exiIdx >= 0)
			{
				num2 = g_IndrUnit[pi_exiIdx].DanGrNo[g_RbUnit[pi_exiIdx].CurrentDan];
			}
			if (gi_HrFlag == 1)
			{
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo == 2)
					{
						// A new multi head closes the previous block, so that block is counted
						// before the nozzle tally is reset.
						if (flag && num > 0 && num != num2)
						{
							result += this.count_vacantPort(array);
						}
						for (int j = 0; j < array.Length; j++)
						{
							array[j] = 0;
						}
						if (g_IndrUnit[i].FutureFlag == 0)
						{
							// NozzleNo is taken as 1–4; any other value is not counted.
							int num3 = g_RbUnit[i].NozzleNo - 1;
							if (num3 >= 0 && num3 < array.Length)
							{
								array[num3]++;
							}
						}
						// The block's group is taken from its multi head at that head's
						// CurrentDan.
						num = g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan];
						flag = true;
					}
					else if (flag && g_RbUnit[i].RBinfo < 0)
					{
						if (g_IndrUnit[i].FutureFlag == 0)
						{
							int num6 = g_RbUnit[i].NozzleNo - 1;
							if (num6 >= 0 && num6 < array.Length)
							{
								array[num6]++;
							}
						}
					}
					else
					{
						if (flag && num > 0 && num != num2)
						{
							result += this.count_vacantPort(array);
						}
						flag = false;
					}
				}
				// The last block can run to the end of the array without being closed, so it is
				// counted here.
				if (flag && num > 0 && num != num2)
				{
					result += this.count_vacantPort(array);
				}
			}
			return result;
		}

		/// <summary>
		/// Counts vacant nozzles of just the first multi block at or after pi_Idx; entries before
		/// that head are passed over. The block ends at the next head of any kind. Returns 0 if
		/// gi_HrFlag is not 1 or no multi head follows.
		/// </summary>
		public int HowMany_VacantPort_OneRb4(int pi_Idx)
		{
			int result = 0;
			bool flag = false;
			int[] array = new int[4];
			if (gi_HrFlag == 1)
			{
				for (int i = pi_Idx; i < g_RbUnit.Length; i++)
				{
					if (g_RbUnit[i].RBinfo == 2)
					{
						if (flag)
						{
							result = this.count_vacantPort(array);
							flag = false;
							break;
						}
						for (int j = 0; j < array.Length; j++)
						{
							array[j] = 0;
						}
						if (g_IndrUnit[i].FutureFlag == 0)
						{
							int num = g_RbUnit[i].NozzleNo - 1;
							if (num >= 0 && num < array.Length)
							{
								array[num]++;
							}
						}
						flag = true;
					}
					else if (flag && g_RbUnit[i].RBinfo < 0)
					{
						if (g_IndrUnit[i].FutureFlag == 0)
						{
							int num4 = g_RbUnit[i].NozzleNo - 1;
							if (num4 >= 0 && num4 < array.Length)
							{
								array[num4]++;
							}
						}
					}
					else if (flag)
					{
						result = this.count_vacantPort(array);
						flag = false;
						break;
					}
				}
				if (flag)
				{
					result = this.count_vacantPort(array);
				}
			}
			return result;
		}

		/// <summary>
		/// A nozzle is vacant when its tally is 0. Example: tallies {1,0,2,0} give 2.
		/// </summary>
		private int count_vacantPort(int[] pi_ports)
		{
			int num = 0;
			for (int i = 0; i < pi_ports.Length; i++)
			{
				if (pi_ports[i] == 0)
				{
					num++;
				}
			}
			return num;
		}

		/// <summary>
		/// Returns false when the capacities of the pi_nos units, as a multiset, exactly match a
		/// disallowed combination. Candidates are read by total capacity and count through
		/// get_Rb4NG_Capa.
		/// </summary>
		private bool Can_Connect2RbMulti(int pi_stidx, int pi_nos)
		{
			bool result = true;
			double[] array = new double[pi_nos];
			double[] array2 = new double[pi_nos];
			int num = 0;
			double num2 = 0.0;
			for (int i = pi_stidx; i < pi_stidx + pi_nos; i++)
			{
				// Both this list and the database capacities go through formatstdDegitDouble
				// before the exact != comparison, so they are rounded the same way.
				array[num] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, g_IndrUnit[i].INDR_ModelCD);
				num2 += g_IndrUnit[i].INDR_ModelCD;
				num++;
			}
			DataTable rb4NG_Capa = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Rb4NG_Capa(num2, pi_nos);
			if (rb4NG_Capa.Rows.Count > 0)
			{
				foreach (DataRow dataRow in rb4NG_Capa.Rows)
				{
					DataTable m_MultiRbNG = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_MultiRbNG(dataRow["NG_id"].ToString());
					num = 0;
					if (m_MultiRbNG.Rows.Count > 0)
					{
						foreach (DataRow dataRow2 in m_MultiRbNG.Rows)
						{
							array2[num] = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, ClsSTC_GLB.STC_GLB.Cnvrt_Double(dataRow2["Capacity"].ToString()));
							num++;
						}
						// Sorting both arrays makes the match ignore the order of units and rows.
						Array.Sort<double>(array);
						Array.Sort<double>(array2);
						bool flag = false;
						for (int j = 0; j < array.Length; j++)
						{
							if (array[j] != array2[j])
							{
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							result = false;
						}
					}
					if (!result)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns 3 if any entry from pu_SttUnit to the end of its group at pi_dan has RBinfo 0 or
		/// 2, otherwise 2.
		/// </summary>
		public int Howmany_Piping(IndoorPipeUnit pu_SttUnit, int pi_dan)
		{
			IndoorPipeUnit indoorPipeUnit = this.Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);
			int result = 2;
			for (int i = pu_SttUnit.index; i <= indoorPipeUnit.index; i++)
			{
				if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
				{
					result = 3;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// True only for a head of kind 0 or 1 that heads no other unit at its level, meaning no
		/// other unit has DanGrNo[CurrentDan] equal to pi_idx+1. Multi heads and followers always
		/// give false.
		/// </summary>
		private bool Is_Independent_Rb(int pi_idx)
		{
			bool result = true;
			if (g_RbUnit[pi_idx].RBinfo == 0 || g_RbUnit[pi_idx].RBinfo == 1)
			{
				int currentDan = g_RbUnit[pi_idx].CurrentDan;
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (g_IndrUnit[i].DanGrNo.Count > currentDan && g_IndrUnit[i].DanGrNo[currentDan] == pi_idx + 1 && i != pi_idx)
					{
						result = false;
						break;
					}
				}
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Nothing changes for a negative pi_slaveIdx. If pi_idx is a joined master, the slave
		/// first becomes its own master.
		/// </summary>
		private void Change_RbMulti_SlaveInfo(int pi_idx, int pi_Nos, int pi_slaveIdx)
		{
			if (pi_slaveIdx >= 0)
			{
				if (g_RbUnit[pi_idx].RBinfo == 2 && g_RbUnit[pi_idx].RB_Mconnect == pi_idx + 1)
				{
					g_RbUnit[pi_slaveIdx].RB_Mconnect = pi_slaveIdx + 1;
				}
				bool flag = false;
				for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
				{
					if (pi_slaveIdx == i)
					{
						flag = true;
						break;
					}
				}
				// If the slave lies inside the pi_Nos range, every join in the range is cleared to
				// 0, which also overrides the promotion above.
				if (flag)
				{
					for (int j = pi_idx; j < pi_idx + pi_Nos; j++)
					{
						g_RbUnit[j].RB_Mconnect = 0;
					}
				}
			}
		}

		/// <summary>
		/// Removes the outermost level from every unit when the range spans the whole array
		/// starting at 0. If not forced, it also needs pi_fstIdx to be a joined master whose child
		/// points back at it and which owns the last entry.
		/// </summary>
		private void RbMultiJoin_Only(int pi_fstIdx, int pi_LstIdx, bool pb_forced)
		{
			bool flag = false;
			if (pb_forced)
			{
				if (pi_fstIdx == 0 && pi_LstIdx == g_RbUnit.Length - 1)
				{
					flag = true;
				}
			}
			else
			{
				int num = this.serch_FstIndexOfRbMulchJoin(pi_fstIdx);
				int num2 = this.serch_ChildIndexOfRbMulchJoin(num);
				int num3 = this.serch_FstIndxOfRb(g_RbUnit.Length - 1);
				if (num >= 0 && num2 >= 0 && num3 == num && pi_fstIdx == 0 && pi_LstIdx == g_RbUnit.Length - 1 && g_RbUnit[num2].RB_Mconnect == pi_fstIdx + 1)
				{
					flag = true;
				}
			}
			if (flag)
			{
				// Level to remove is read from the first entry before the loop decrements its
				// CurrentDan.
				int num4 = g_RbUnit[pi_fstIdx].CurrentDan - 1;
				for (int i = pi_fstIdx; i < g_RbUnit.Length; i++)
				{
					g_IndrUnit[i].removeDanGrNo(num4);
					RBPipeUnit[] rbUnit = g_RbUnit;
					int num5 = i;
					rbUnit[num5].CurrentDan--;
				}
			}
		}

		/// <summary>
		/// Sums INDR_ModelCD per nozzle (slot 0 is nozzle 1) over the group of pi_idx at its
		/// CurrentDan, starting from the group head. It stops at the first unit lacking that level,
		/// not a follower or multi head, or in another group. Nozzle numbers outside 1–4 are
		/// skipped.
		/// </summary>
		public double[] get_RbMulti_eachNozzleCapa(int pi_idx)
		{
			double[] array = new double[4];
			int num = g_RbUnit[pi_idx].CurrentDan;
			int num2 = g_IndrUnit[pi_idx].DanGrNo[num];
			for (int i = num2 - 1; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].DanGrNo.Count <= num || ((g_RbUnit[i].RBinfo != -1 && g_RbUnit[i].RBinfo != 2) || g_IndrUnit[i].DanGrNo[num] != num2))
				{
					break;
				}
				if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo < 5)
				{
					array[g_RbUnit[i].NozzleNo - 1] += g_IndrUnit[i].INDR_ModelCD;
				}
			}
			return array;
		}

		/// <summary>
		/// Same scan and sums as the public overload. It also lists each counted unit's capacity
		/// and adds one row per unit to a new table, with Supply set to 0.
		/// </summary>
		private double[] get_RbMulti_eachNozzleCapa(int pi_idx, out List<double> pd_Indr_Models, out DataTable pdt_Indoors)
		{
			pdt_Indoors = this.CM.Make_SupplyRb4Indoors();
			pd_Indr_Models = new List<double>();
			double[] array = new double[4];
			int num = g_RbUnit[pi_idx].CurrentDan;
			int num2 = g_IndrUnit[pi_idx].DanGrNo[num];
			for (int i = num2 - 1; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].DanGrNo.Count <= num || ((g_RbUnit[i].RBinfo != -1 && g_RbUnit[i].RBinfo != 2) || g_IndrUnit[i].DanGrNo[num] != num2))
				{
					break;
				}
				if (g_RbUnit[i].NozzleNo > 0 && g_RbUnit[i].NozzleNo < 5)
				{
					array[g_RbUnit[i].NozzleNo - 1] += g_IndrUnit[i].INDR_ModelCD;
					pd_Indr_Models.Add(g_IndrUnit[i].INDR_ModelCD);
					DataRow dataRow = pdt_Indoors.NewRow();
					dataRow["INDR_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
					dataRow["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
					dataRow["CHFlag"] = g_IndrUnit[i].CoolingHeating;
					dataRow["FutureFlag"] = g_IndrUnit[i].FutureFlag;
					dataRow["Supply"] = 0;
					pdt_Indoors.Rows.Add(dataRow);
				}
			}
			return array;
		}

		/// <summary>
		/// True when the unit has level pi_Dan and its group there is pi_DanGr.
		/// </summary>
		private bool IsConnectHorzontal(int pi_idx, int pi_Dan, int pi_DanGr)
		{
			bool result = false;
			if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_Dan && pi_DanGr == g_IndrUnit[pi_idx].DanGrNo[pi_Dan])
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// True only if the unit reaches level pi_Dan, is not the group's last unit, and from it to
		/// the group end every entry is kind 0 or 1 with exactly one kind 0. Example: kinds {0,1,1}
		/// give true; {0,0,1} or {0,2,1} give false.
		/// </summary>
		private bool IsJustOneSingleRb(int pi_idx, int pi_Dan, int pi_DanGr)
		{
			bool result = true;
			if (g_RbUnit[pi_idx].CurrentDan < pi_Dan)
			{
				result = false;
			}
			else
			{
				IndoorPipeUnit indoorPipeUnit = this.Get_GrLastIndoor(pi_DanGr, pi_Dan);
				if (pi_idx == indoorPipeUnit.index)
				{
					result = false;
				}
				else
				{
					int num = 0;
					for (int i = pi_idx; i <= indoorPipeUnit.index; i++)
					{
						if (g_RbUnit[i].RBinfo != 1)
						{
							if (g_RbUnit[i].RBinfo != 0)
							{
								result = false;
								break;
							}
							num++;
						}
					}
					if (result && num != 1)
					{
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Every entry in the range must be kind 0 or 1, or the result is false. pi_Clng is
		/// subtracted from the kind-0 count, so a negative value adds to it.
		/// </summary>
		private bool IsConnectHeaderRb(int pi_idx, int pi_Nos, int pi_Clng)
		{
			bool result = true;
			int num = 0;
			int num2 = 0;
			for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
			{
				if (g_RbUnit[i].RBinfo == 0)
				{
					num++;
				}
				else
				{
					if (g_RbUnit[i].RBinfo != 1)
					{
						return false;
					}
					num2++;
				}
			}
			int num3 = 3;
			num -= pi_Clng;
			// After the adjustment the kind-0 count must be 0 or at least 3. Example: 4 kind-0
			// entries with pi_Clng 2 leave 2 and fail.
			if (num > 0 && num < num3)
			{
				return false;
			}
			// With no adjustment, a mixed range must not end with a kind-1 entry. Example: kinds
			// {0,0,0,1} fail, {1,0,0,0} pass.
			if (pi_Clng == 0 && g_RbUnit[pi_idx + pi_Nos - 1].RBinfo == 1 && num != 0 && num2 != 0)
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// For each header group reached from the listed units, checks whether changing the listed
		/// units keeps the group valid. pi_Chenge 1 counts them as joining kind 0; any other value
		/// counts them as leaving it.
		/// </summary>
		private bool CanBeChangeCoolingRb_Header(List<int> wl_RbSnglIdxes, int pi_Chenge)
		{
			bool result = true;
			List<int> list = new List<int>();
			foreach (int num in wl_RbSnglIdxes)
			{
				if (g_IndrUnit[num].HeaderDan >= 0)
				{
					// Header group head as a 0-based index, from the group number at the unit's
					// HeaderDan.
					int num2 = g_IndrUnit[num].DanGrNo[g_IndrUnit[num].HeaderDan] - 1;
					list = Utils.set_intListData(list, num2);
				}
			}
			foreach (int num3 in list)
			{
				IndoorPipeUnit indoorPipeUnit = this.Get_GrLastIndoor(num3 + 1, g_IndrUnit[num3].HeaderDan);
				int num4 = 0;
				bool flag = false;
				// num4 counts kind-1 entries in the header group, and flag notes whether the
				// group's last entry is kind 1.
				for (int i = num3; i <= indoorPipeUnit.index; i++)
				{
					if (g_RbUnit[i].RBinfo == 1)
					{
						num4++;
						if (i == indoorPipeUnit.index)
						{
							flag = true;
						}
					}
				}
				int num5 = 0;
				// num5 counts listed units inside the group. A listed last entry sets flag for a
				// change away from kind 0 and clears it for pi_Chenge 1.
				foreach (int num6 in wl_RbSnglIdxes)
				{
					if (num6 >= num3 && num6 <= indoorPipeUnit.index)
					{
						num5++;
					}
					if (num6 == indoorPipeUnit.index)
					{
						flag = true;
						if (pi_Chenge == 1)
						{
							flag = false;
						}
					}
				}
				// For pi_Chenge 1 the group fails while its last entry stays kind 1. Otherwise,
				// once the last entry is or becomes kind 1, every entry must be kind 1 or listed.
				if (pi_Chenge == 1)
				{
					if (flag)
					{
						result = false;
						break;
					}
					num5 = -num5;
				}
				else if (flag && num5 + num4 != indoorPipeUnit.index - num3 + 1)
				{
					result = false;
					break;
				}
				// A group whose every entry is listed skips the header check. Otherwise
				// IsConnectHeaderRb judges the group with num5 as the adjustment, negative for
				// pi_Chenge 1.
				if (Math.Abs(num5) != indoorPipeUnit.index - num3 + 1 && !this.IsConnectHeaderRb(num3, indoorPipeUnit.index - num3 + 1, num5))
				{
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// True if the clicked non-follower entries form one unbroken run; followers are ignored,
		/// so they never break it. An unclicked entry after the first click is remembered, and a
		/// later click then fails. pi_Nos counts clicks only up to that failure; no clicks gives
		/// true and 0.
		/// </summary>
		public bool IsContinuasClicked_Rb(out int pi_Nos)
		{
			bool result = true;
			int num = -1;
			int num2 = -1;
			pi_Nos = 0;
			if (g_RbUnit == null)
			{
				return false;
			}
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				if (g_RbUnit[i].RBinfo >= 0)
				{
					if (g_RbUnit[i].IsClicked)
					{
						pi_Nos++;
						if (num == -1)
						{
							num = i;
						}
						else
						{
							if (num2 != -1)
							{
								result = false;
								break;
							}
						}
					}
					else if (num != -1)
					{
						num2 = i;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same contiguity test over indoor units, with no count. A missing array gives false.
		/// </summary>
		public bool IsContinuasClicked_Indoor()
		{
			bool result = true;
			int num = -1;
			int num2 = -1;
			if (g_IndrUnit == null)
			{
				return false;
			}
			for (int i = 0; i < g_IndrUnit.Length; i++)
			{
				if (g_IndrUnit[i].IsClicked)
				{
					if (num == -1)
					{
						num = i;
					}
					else
					{
						if (num2 != -1)
						{
							result = false;
							break;
						}
					}
				}
				else if (num != -1)
				{
					num2 = i;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the kind-0 count: non-future heads, plus future heads directly followed by a
		/// follower. pi_cooling counts non-future kind-1 heads, pi_multi counts every multi head,
		/// and pi_invalid every other RBinfo value, including -1.
		/// </summary>
		private int Count_each_RbNos(out int pi_cooling, out int pi_multi, out int pi_invalid)
		{
			int result = 0;
			pi_cooling = 0;
			pi_multi = 0;
			pi_invalid = 0;
			if (g_RbUnit == null)
			{
				return result;
			}
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				switch (g_RbUnit[i].RBinfo)
				{
				case 0:
					if (g_IndrUnit[i].FutureFlag == 0)
					{
						result++;
					}
					else if (i + 1 < g_RbUnit.Length && g_RbUnit[i + 1].RBinfo == -1)
					{
						result++;
					}
					break;
				case 1:
					if (g_IndrUnit[i].FutureFlag == 0)
					{
						pi_cooling++;
					}
					break;
				case 2:
					pi_multi++;
					break;
				default:
					pi_invalid++;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Takes the last clicked non-follower entry; if it is a joined master, its child is
		/// clicked as well so both halves of the join are selected together.
		/// </summary>
		private void cliced_RbMulti_Slave()
		{
			if (g_RbUnit == null)
			{
				return;
			}
			RBPipeUnit rbpipeUnit = null;
			for (int i = 0; i < g_RbUnit.Length; i++)
			{
				if (g_RbUnit[i].IsClicked && g_RbUnit[i].RBinfo >= 0)
				{
					rbpipeUnit = g_RbUnit[i];
				}
			}
			if (rbpipeUnit.RBinfo == 2 && rbpipeUnit.RB_Mconnect == rbpipeUnit.index + 1)
			{
				int num = this.serch_ChildIndexOfRbMulchJoin(rbpipeUnit.index);
				if (num > 0 && !g_RbUnit[num].IsClicked)
				{
					g_RbUnit[num].IsClicked = true;
				}
			}
		}

		/// <summary>
		/// True as soon as Get_DXKitKind returns 2 for any of the pi_Nos units starting at
		/// p_FstIndrUnit.index.
		/// </summary>
		public bool HasDXDouble(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
		{
			bool result = false;
			for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
			{
				if (DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model) == 2)
				{
					result = true;
					break;
				}
			}
			return result;
		}
	}
}

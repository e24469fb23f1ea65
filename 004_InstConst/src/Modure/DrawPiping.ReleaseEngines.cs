/*
 * Releases the grouping of indoor units and their Rb units, then tidies the group numbers on each
 * level. Each indoor unit has a DanGrNo list in which entry d holds the 1-based index of the first
 * unit of its group at level d, and CurrentDan marks its top level. g_RbUnit runs parallel to
 * g_IndrUnit by index. Engine_RbRelease walks the selected Rb units, chooses a release kind for
 * each and calls Relese_Rb_Connection, then runs tratRbDanUpper and rebuilds the DX kit units. The
 * header-release methods clear header marks and may drop a level, and the Engine_Treatment and
 * Engine_AfterTreatment methods repeat merge and renumber passes until nothing changes; their _Hr
 * forms leave levels at or below each unit's Rb CurrentDan alone.
 */
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;
using System;
using System.Collections.Generic;

namespace Inst_Const.Modure
{
	public partial class DrawPiping
	{
		/// <summary>
		/// Runs the Rb release over the current selection and returns true if at least one Rb
		/// connection was released. The engine kind goes into g_Engine, and the error index is
		/// cleared so that only errors from this run remain.
		/// </summary>
		public bool Engine_RbRelease()
		{
			g_Engine = 25;
			bool result = false;
			Utils._errorIndex = 0;
			int pi_FstSelIndrUnit = 0;
			// num is the number of selected Rb units starting at g_AplFstRbUnit. Zero means there
			// is nothing to release, so the method returns false before the DX kit units are
			// touched.
			int num = Serch_selected_RbNos(out pi_FstSelIndrUnit);
			if (num == 0)
			{
				return result;
			}
			// The DX kit units are deleted before any group list changes and added back on both
			// exit paths below, so they are rebuilt from the final grouping.
			Delete_DXKitUnit();
			int pi_HdrFlag = 0;
			int num2 = -1;
			int num3 = 0;
			for (int i = g_AplFstRbUnit.index; i < g_AplFstRbUnit.index + num; i++)
			{
				// Unit i counts as a group head when its DanGrNo at its Rb's CurrentDan equals
				// i+1. num2 and num3 keep the latest head and its RBinfo, so the RBinfo -1 members
				// that follow are judged by that head.
				if (g_RbUnit[i].RBinfo >= 0 && g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan] == i + 1)
				{
					num2 = i;
					num3 = g_RbUnit[i].RBinfo;
				}
				// Maps RBinfo to a release kind. Kinds 1 and 2 release with Daninfo 0 and 1, kind
				// 3 releases with Daninfo 0, kind 0 leaves the unit alone, and kind 4 stops the
				// walk. For example, a head with RBinfo 1 followed by a -1 unit gets kind 2 and is
				// released with Daninfo 1, and the -1 unit then also gets kind 2 through num3.
				switch (g_RbUnit[i].RBinfo)
				{
				// A member takes its kind from the last head. Under an RBinfo 1 head it gets 2.
				// Under an RBinfo 2 head it gets 0 or 3, depending on the multi link. Otherwise it
				// gets 1, including when no head has been seen yet, because num3 starts at 0.
				case -1:
					if (num3 == 1)
					{
						pi_HdrFlag = 2;
					}
					else if (num3 == 2)
					{
						if (g_RbUnit[num2].RB_Mconnect > 0)
						{
							pi_HdrFlag = 0;
						}
						else
						{
							pi_HdrFlag = 3;
						}
					}
					else
					{
						pi_HdrFlag = 1;
					}
					break;
				case 0:
					// A unit with RBinfo 0 or 1 is released only when the next selected unit has
					// RBinfo below zero. The bound check keeps i+1 inside the selection.
					pi_HdrFlag = ((i + 1 < g_AplFstRbUnit.index + num && g_RbUnit[i + 1].RBinfo < 0) ? 1 : 0);
					break;
				case 1:
					pi_HdrFlag = ((i + 1 < g_AplFstRbUnit.index + num && g_RbUnit[i + 1].RBinfo < 0) ? 2 : 0);
					break;
				case 2:
					// num2 is the most recent head. If this unit is itself a head, it was recorded
					// at the top of this iteration.
					if (g_RbUnit[num2].RB_Mconnect > 0)
					{
						pi_HdrFlag = 4;
					}
					else
					{
						pi_HdrFlag = 3;
					}
					break;
				}
				switch (pi_HdrFlag)
				{
				case 1:
				case 2:
					Relese_Rb_Connection(pi_HdrFlag - 1, i);
					result = true;
					break;
				case 3:
					Relese_Rb_Connection(0, i);
					result = true;
					break;
				case 4:
					break;
				}
				// Kind 4 ends the walk, so units after a multi-connected RBinfo 2 head are not
				// released in this run.
				if (pi_HdrFlag > 3)
				{
					break;
				}
			}
			// After a release, the Rb levels are tidied before the DX kit units are rebuilt and
			// the state is backed up. With no release, only the DX kit units removed above are
			// restored.
			if (result)
			{
				tratRbDanUpper();
				delete_RbOption();
				Add_DXKitUnit();
				BackUp2Prv(false);
			}
			else
			{
				Add_DXKitUnit();
			}
			Reset_Applicable_Indoor();
			return result;
		}

		/// <summary>
		/// Lowers the top level of the given unit (pi_Nos 1), or of every unit from it through
		/// g_AplLastIndrUnit, trimming DanGrNo to match. It then does the same for a neighbouring
		/// block found by Serch_OtherIndoorBlock. Returns false without changes when the level is
		/// negative, or when it is 1 or lower while gi_HrFlag is 1.
		/// </summary>
		private bool Release_IndrUnit_Dan(IndoorPipeUnit po_FstIndrUnit, int pi_Nos)
		{
			bool result = false;
			if (gi_HrFlag == 1 && po_FstIndrUnit.CurrentDan <= 1)
			{
				return false;
			}
			if (po_FstIndrUnit.CurrentDan < 0)
			{
				return false;
			}
			// The group number and the level are read before the decrement, because the neighbour
			// search needs the group head (num-1) and the old level.
			int num = po_FstIndrUnit.DanGrNo[po_FstIndrUnit.CurrentDan];
			int currentDan = po_FstIndrUnit.CurrentDan;
			if (pi_Nos == 1)
			{
				po_FstIndrUnit.CurrentDan--;
				tratDanGrNos(po_FstIndrUnit);
				result = true;
			}
			else
			{
				for (int i = po_FstIndrUnit.index; i <= g_AplLastIndrUnit.index; i++)
				{
					g_IndrUnit[i].CurrentDan--;
					tratDanGrNos(g_IndrUnit[i]);
					result = true;
				}
			}
			int[] array = Serch_OtherIndoorBlock(num - 1, po_FstIndrUnit.index, currentDan);
			// array[0] > 0 rules out both the not-found value -1 and a block starting at unit 0. A
			// block for which AllIndoor_Header returns true is left alone.
			if (array[0] > 0 && !AllIndoor_Header(g_IndrUnit[array[0]], array[1] - array[0] + 1))
			{
				for (int j = array[0]; j <= array[1]; j++)
				{
					g_IndrUnit[j].CurrentDan--;
					tratDanGrNos(g_IndrUnit[j]);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks between pi_FstIdx and pi_LstIdx for units that, at level pi_Dan+1, belong to a
		/// group other than the one headed by pi_FstIdx. Returns the 0-based head index and the
		/// index of the last such unit, but only if that unit sits right before pi_LstIdx;
		/// otherwise element 0 is -1. Example: pi_FstIdx 2, pi_LstIdx 6, unit 5 in group 4 gives
		/// {3, 5}.
		/// </summary>
		private int[] Serch_OtherIndoorBlock(int pi_FstIdx, int pi_LstIdx, int pi_Dan)
		{
			int[] array = new int[2]
			{
				-1,
				-1
			};
			for (int i = pi_FstIdx; i < pi_LstIdx; i++)
			{
				// Units with no entry at that level are skipped, and later matches overwrite
				// earlier ones.
				if (g_IndrUnit[i].DanGrNo.Count > pi_Dan + 1 && g_IndrUnit[i].DanGrNo[pi_Dan + 1] != pi_FstIdx + 1)
				{
					array[0] = g_IndrUnit[i].DanGrNo[pi_Dan + 1] - 1;
					array[1] = i;
				}
			}
			if (pi_LstIdx - 1 != array[1])
			{
				array[0] = -1;
			}
			return array;
		}

		/// <summary>
		/// Frees unit pi_idx from its Rb grouping at the Rb's CurrentDan. The unit becomes head of
		/// its own group there and loses its higher levels and its header, and its Rb gets RBinfo
		/// pi_Daninfo with nozzle 0. At Rb level 0 the whole layout is reset instead.
		/// </summary>
		private void Relese_Rb_Connection(int pi_Daninfo, int pi_idx)
		{
			int currentDan = g_RbUnit[pi_idx].CurrentDan;
			// Rb level 0 resets every unit to two levels: level 0 in group 1 and level 1 in a
			// group of its own, with RBinfo 0 and Rb CurrentDan 1. For unit 4 the list becomes [1,
			// 5]. g_RbUnit is indexed by the indoor index, so both arrays must be the same length.
			if (currentDan == 0)
			{
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					// Entries above index 1 are removed from the end. A list with only one entry
					// gets the second entry appended rather than overwritten.
					for (int num = g_IndrUnit[i].DanGrNo.Count - 1; num > 1; num--)
					{
						g_IndrUnit[i].removeDanGrNo(num);
					}
					g_IndrUnit[i].CurrentDan = 1;
					g_IndrUnit[i].HdrInfo = 0;
					g_IndrUnit[i].HeaderDan = -1;
					g_IndrUnit[i].DanGrNo[0] = 1;
					if (g_IndrUnit[i].DanGrNo.Count == 1)
					{
						g_IndrUnit[i].addDanGrNo = i + 1;
					}
					else
					{
						g_IndrUnit[i].DanGrNo[1] = i + 1;
					}
					g_RbUnit[i].RBinfo = 0;
					g_RbUnit[i].NozzleNo = 0;
					g_RbUnit[i].CurrentDan = 1;
					// The header image, position and size are all cleared by writing a fresh
					// _HeaderPosInfo value.
					_HeaderPosInfo headerPosInfo = default(_HeaderPosInfo);
					headerPosInfo.HdrImg = null;
					headerPosInfo.X = 0f;
					headerPosInfo.Y = 0f;
					headerPosInfo.width = 0f;
					headerPosInfo.height = 0f;
					g_IndrUnit[i].HeaderPosInfo = headerPosInfo;
				}
			}
			else
			{
				// Levels above the Rb's level are dropped, so index currentDan becomes the top
				// entry and is then set to pi_idx+1. The list must already hold that index.
				for (int num = g_IndrUnit[pi_idx].DanGrNo.Count - 1; num > currentDan; num--)
				{
					g_IndrUnit[pi_idx].removeDanGrNo(num);
				}
				g_IndrUnit[pi_idx].CurrentDan = currentDan;
				g_IndrUnit[pi_idx].HdrInfo = 0;
				g_IndrUnit[pi_idx].HeaderDan = -1;
				g_IndrUnit[pi_idx].DanGrNo[currentDan] = pi_idx + 1;
				g_RbUnit[pi_idx].RBinfo = pi_Daninfo;
				g_RbUnit[pi_idx].NozzleNo = 0;
				_HeaderPosInfo headerPosInfo = default(_HeaderPosInfo);
				headerPosInfo.HdrImg = null;
				headerPosInfo.X = 0f;
				headerPosInfo.Y = 0f;
				headerPosInfo.width = 0f;
				headerPosInfo.height = 0f;
				g_IndrUnit[pi_idx].HeaderPosInfo = headerPosInfo;
			}
		}

		/// <summary>
		/// Breaks the multi link between the master Rb (RB_Mconnect-1) and its slave. It goes ahead
		/// only if some Rb from the master up to, but not including, the slave has nozzle 4;
		/// otherwise it sets error index 621 and keeps the link. When the slave lookup returns -1,
		/// the range is empty and the error is set.
		/// </summary>
		private void Release_RbMulti_Connection(int pi_idx)
		{
			if (g_RbUnit[pi_idx].RB_Mconnect > 0)
			{
				int num = g_RbUnit[pi_idx].RB_Mconnect - 1;
				int slaveRbMulti = get_SlaveRbMulti(pi_idx);
				bool flag = false;
				for (int i = num; i < slaveRbMulti; i++)
				{
					if (g_RbUnit[i].NozzleNo == 4)
					{
						flag = true;
						break;
					}
				}
				if (flag)
				{
					// When no other Rb comes before the master, a level is inserted before it. Its
					// size is the number of units grouped under the master at the master's level
					// plus those under the slave at the slave's level.
					if (!Exist_Before_Onoter_Rb(num))
					{
						int num2 = 0;
						for (int j = 0; j < g_RbUnit.Length; j++)
						{
							if (g_IndrUnit[j].DanGrNo.Count > g_RbUnit[num].CurrentDan && g_IndrUnit[j].DanGrNo[g_RbUnit[num].CurrentDan] == num + 1)
							{
								num2++;
							}
						}
						for (int k = 0; k < g_RbUnit.Length; k++)
						{
							if (g_IndrUnit[k].DanGrNo.Count > g_RbUnit[slaveRbMulti].CurrentDan && g_IndrUnit[k].DanGrNo[g_RbUnit[slaveRbMulti].CurrentDan] == slaveRbMulti + 1)
							{
								num2++;
							}
						}
						InsertDan_Before_Rb(num, num2);
					}
					g_RbUnit[num].RB_Mconnect = 0;
					g_RbUnit[slaveRbMulti].RB_Mconnect = 0;
				}
				else
				{
					Utils._errorIndex = 621;
				}
			}
		}

		/// <summary>
		/// Returns -1 unless pi_idx is an RBinfo 2 Rb with a multi link. A unit whose link points
		/// to another unit is itself the slave and is returned. A unit linked to itself is the
		/// master, so the first other RBinfo 2 Rb linked to it is returned, or pi_idx if none
		/// exists.
		/// </summary>
		private int get_SlaveRbMulti(int pi_idx)
		{
			int result = -1;
			if (g_RbUnit[pi_idx].RBinfo != 2)
			{
				return result;
			}
			if (g_RbUnit[pi_idx].RB_Mconnect == 0)
			{
				return result;
			}
			int num = g_RbUnit[pi_idx].RB_Mconnect - 1;
			result = pi_idx;
			if (num == pi_idx)
			{
				for (int i = 0; i < g_RbUnit.Length; i++)
				{
					if (g_RbUnit[i].RB_Mconnect > 0 && g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect == num + 1 && num != i)
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Clears the header of each displayed unit whose last group number is pi_HdrGr and whose
		/// HdrInfo is set, and returns true if any header was cleared. The first such unit decides,
		/// for all of them, whether the last DanGrNo entry is also dropped and CurrentDan lowered.
		/// That happens when its header level and the level below end on the same unit.
		/// </summary>
		private bool Release_Header(int pi_HdrGr)
		{
			bool result = false;
			bool flag = false;
			bool flag2 = false;
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				if (g_IndrUnit[i].DanGrNo[g_IndrUnit[i].DanGrNo.Count - 1] != pi_HdrGr || g_IndrUnit[i].HdrInfo == 0)
				{
					continue;
				}
				if (!flag)
				{
					if (Is_OneUnderDan_Same_LastUnit(i, g_IndrUnit[i].HeaderDan))
					{
						flag2 = true;
					}
					flag = true;
				}
				g_IndrUnit[i].HdrInfo = 0;
				g_IndrUnit[i].HeaderDan = -1;
				// _HeaderPosInfo is copied out, changed and written back as a whole. Only the
				// image is cleared; the position is kept.
				_HeaderPosInfo headerPosInfo = g_IndrUnit[i].HeaderPosInfo;
				headerPosInfo.HdrImg = null;
				g_IndrUnit[i].HeaderPosInfo = headerPosInfo;
				if (flag2)
				{
					g_IndrUnit[i].DanGrNo.RemoveAt(g_IndrUnit[i].DanGrNo.Count - 1);
					g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
				}
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Selects units the same way as Release_Header, but always drops the last DanGrNo entry
		/// and lowers CurrentDan, without checking the level below.
		/// </summary>
		private bool Release_Header_Old(int pi_HdrGr)
		{
			bool result = false;
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				if (g_IndrUnit[i].DanGrNo[g_IndrUnit[i].DanGrNo.Count - 1] == pi_HdrGr && g_IndrUnit[i].HdrInfo != 0)
				{
					g_IndrUnit[i].HdrInfo = 0;
					g_IndrUnit[i].DanGrNo.RemoveAt(g_IndrUnit[i].DanGrNo.Count - 1);
					g_IndrUnit[i].CurrentDan = g_IndrUnit[i].DanGrNo.Count - 1;
					g_IndrUnit[i].HeaderDan = -1;
					_HeaderPosInfo headerPosInfo = g_IndrUnit[i].HeaderPosInfo;
					headerPosInfo.HdrImg = null;
					g_IndrUnit[i].HeaderPosInfo = headerPosInfo;
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Header release for the Hr layout. When unit 0 has a level-0 header and Rb 0 sits at
		/// level 1, every displayed unit's header is cleared and its level-0 group is set to 1.
		/// Otherwise the group is matched at the last level, or at the level just under the Rb's
		/// when the header lies below it. The first match then decides, for all units, whether the
		/// header level itself is removed.
		/// </summary>
		private bool Release_Header_Hr(int pi_HdrGr)
		{
			bool flag = false;
			bool flag2 = false;
			bool releaseDan = false;
			if (g_IndrUnit[0].HeaderDan == 0 && g_RbUnit[0].CurrentDan == 1)
			{
				for (int i = 0; i < g_dtViwIndr.Count; i++)
				{
					g_IndrUnit[i].HdrInfo = 0;
					g_IndrUnit[i].HeaderDan = -1;
					g_IndrUnit[i].DanGrNo[0] = 1;
				}
				flag = true;
			}
			else
			{
				for (int j = 0; j < g_dtViwIndr.Count; j++)
				{
					int num = g_IndrUnit[j].DanGrNo.Count - 1;
					if (g_RbUnit[j].CurrentDan > 0 && g_IndrUnit[j].HeaderDan < g_RbUnit[j].CurrentDan)
					{
						num = g_RbUnit[j].CurrentDan - 1;
					}
					if (g_IndrUnit[j].DanGrNo[num] != pi_HdrGr || g_IndrUnit[j].HdrInfo == 0)
					{
						continue;
					}
					if (!flag2)
					{
						flag2 = true;
						if (g_RbUnit[j].CurrentDan > g_IndrUnit[j].HeaderDan && Is_OneUnderDan_Same_LastUnit(j, g_IndrUnit[j].HeaderDan))
						{
							releaseDan = true;
						}
					}
					if (releaseDan)
					{
						// Removing an entry below the Rb's level shifts the Rb's entry down by
						// one, so the Rb CurrentDan is lowered to match. For example, with the
						// header at 1 and the Rb at 3, the Rb moves to 2.
						int headerDan2 = g_IndrUnit[j].HeaderDan;
						g_IndrUnit[j].removeDanGrNo(headerDan2);
						g_IndrUnit[j].HdrInfo = 0;
						g_IndrUnit[j].HeaderDan = -1;
						if (headerDan2 < g_RbUnit[j].CurrentDan)
						{
							g_RbUnit[j].CurrentDan--;
						}
					}
					else
					{
						g_IndrUnit[j].HdrInfo = 0;
						g_IndrUnit[j].HeaderDan = -1;
						_HeaderPosInfo headerPosInfo = g_IndrUnit[j].HeaderPosInfo;
						headerPosInfo.HdrImg = null;
						g_IndrUnit[j].HeaderPosInfo = headerPosInfo;
					}
					flag = true;
				}
			}
			return flag;
		}

		/// <summary>
		/// On the first match, takes the RBinfo of the Rb heading the group at the Rb's level and
		/// adjusts it. A 2 becomes 0 unless the Rb level is just below the matched level, and a 0
		/// or 1 becomes 2 when it is. Kind 2 only clears the header; any other kind removes the
		/// header level and shifts the Rb level as in Release_Header_Hr.
		/// </summary>
		private bool Release_Header_Hr_Old(int pi_HdrGr)
		{
			bool result = false;
			int num = 0;
			bool flag = false;
			if (g_IndrUnit[0].HeaderDan == 0 && g_RbUnit[0].CurrentDan == 1)
			{
				for (int i = 0; i < g_dtViwIndr.Count; i++)
				{
					g_IndrUnit[i].HdrInfo = 0;
					g_IndrUnit[i].HeaderDan = -1;
					g_IndrUnit[i].DanGrNo[0] = 1;
				}
				result = true;
			}
			else
			{
				for (int j = 0; j < g_dtViwIndr.Count; j++)
				{
					int num2 = g_IndrUnit[j].DanGrNo.Count - 1;
					if (g_RbUnit[j].CurrentDan > 0 && g_IndrUnit[j].HeaderDan < g_RbUnit[j].CurrentDan)
					{
						num2 = g_RbUnit[j].CurrentDan - 1;
					}
					if (g_IndrUnit[j].DanGrNo[num2] != pi_HdrGr || g_IndrUnit[j].HdrInfo == 0)
					{
						continue;
					}
					if (!flag)
					{
						flag = true;
						int num3 = g_IndrUnit[j].DanGrNo[g_RbUnit[j].CurrentDan];
						IndoorPipeUnit fstIndoor = Get_FstIndoor(num3, g_RbUnit[j].CurrentDan);
						num = g_RbUnit[fstIndoor.index].RBinfo;
						if (num == 2 && g_RbUnit[j].CurrentDan != num2 - 1)
						{
							num = 0;
						}
						else if ((num == 1 || num == 0) && g_RbUnit[j].CurrentDan == num2 - 1)
						{
							num = 2;
						}
					}
					if (num == 2)
					{
						g_IndrUnit[j].HdrInfo = 0;
						g_IndrUnit[j].HeaderDan = -1;
					}
					else
					{
						int headerDan = g_IndrUnit[j].HeaderDan;
						g_IndrUnit[j].removeDanGrNo(headerDan);
						g_IndrUnit[j].HdrInfo = 0;
						g_IndrUnit[j].HeaderDan = -1;
						if (headerDan < g_RbUnit[j].CurrentDan)
						{
							g_RbUnit[j].CurrentDan--;
						}
					}
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true when unit pi_idx's group at pi_Dan and its group at pi_Dan-1 end on the
		/// same unit, according to Get_GrLastIndoor. Level 0 has no level below, so it gives false.
		/// </summary>
		private bool Is_OneUnderDan_Same_LastUnit(int pi_idx, int pi_Dan)
		{
			bool result = false;
			IndoorPipeUnit indoorPipeUnit = Get_GrLastIndoor(g_IndrUnit[pi_idx].DanGrNo[pi_Dan], pi_Dan);
			int num = pi_Dan - 1;
			if (num >= 0)
			{
				IndoorPipeUnit indoorPipeUnit2 = Get_GrLastIndoor(g_IndrUnit[pi_idx].DanGrNo[num], num);
				if (indoorPipeUnit.index == indoorPipeUnit2.index)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes each displayed unit's DanGrNo entries to the console, one line per unit.
		/// </summary>
		private void DebugPrint()
		{
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				int count = g_IndrUnit[i].DanGrNo.Count;
				for (int j = 0; j < count; j++)
				{
					Console.Write("{0}, ", g_IndrUnit[i].DanGrNo[j]);
				}
				Console.WriteLine();
			}
		}

		/// <summary>
		/// Tidies group numbers after an engine step. The base unit keeps entries up to index
		/// CurrentDan+1, and for engine 0 its level and list are then assigned to each applicable
		/// unit. Engine 1 runs Correspondence_DanGrNo passes and returns; every other engine,
		/// including 0, runs the renumbering pass at the end.
		/// </summary>
		private void Engine_AfterTreatment(IndoorPipeUnit BaseIndoorUnit)
		{
			int currentDan = BaseIndoorUnit.CurrentDan;
			List<int> danGrNo = BaseIndoorUnit.DanGrNo;
			if (danGrNo.Count > currentDan + 1)
			{
				for (int num = danGrNo.Count - 1; num > currentDan + 1; num--)
				{
					danGrNo.RemoveAt(num);
				}
			}
			if (g_Engine == 0)
			{
				for (int i = g_AplFstIndrUnit.index; i < g_AplFstIndrUnit.index + gi_AplIndrNos; i++)
				{
					g_IndrUnit[i].CurrentDan = currentDan;
					g_IndrUnit[i].DanGrNo = danGrNo;
				}
			}
			if (g_Engine == 1)
			{
				bool flag = true;
				// Each pass walks levels 1 to getMaxMinDan and the units in order, calling
				// Correspondence_DanGrNo at each new group number. The first call that reports a
				// change restarts everything from the top. A unit without that level resets the
				// previous number, so the next unit is treated as a new group.
				while (flag)
				{
					flag = false;
					int maxMinDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
					for (int num2 = 1; num2 <= maxMinDan; num2++)
					{
						int num3 = 0;
						for (int j = 0; j < g_dtViwIndr.Count; j++)
						{
							if (g_IndrUnit[j].DanGrNo.Count <= num2)
							{
								num3 = 0;
								continue;
							}
							int num4 = g_IndrUnit[j].DanGrNo[num2];
							if (num3 != num4)
							{
								flag = Correspondence_DanGrNo(num2, g_IndrUnit[j]);
								if (flag)
								{
									break;
								}
							}
							num3 = num4;
						}
						if (flag)
						{
							break;
						}
					}
				}
				return;
			}
			bool flag2 = true;
			// num5 is the previous unit's CurrentDan. A unit k with a higher level starts a new
			// group at level num5+1, so that entry must be k+1; if it is not, k and the following
			// units sharing the old number are rewritten and the scan restarts. Example: unit 2 at
			// level 1, then unit 3 at level 2 with 1 at index 2, means 1 becomes 4.
			while (flag2)
			{
				flag2 = false;
				int num5 = 0;
				for (int k = 0; k < g_dtViwIndr.Count; k++)
				{
					if (g_IndrUnit[k].CurrentDan - num5 >= 1 && g_IndrUnit[k].DanGrNo.Count > num5 + 1)
					{
						int num6 = g_IndrUnit[k].DanGrNo[num5 + 1];
						if (num6 != k + 1)
						{
							for (int l = k; l < g_dtViwIndr.Count && g_IndrUnit[l].DanGrNo.Count > num5 + 1 && num6 == g_IndrUnit[l].DanGrNo[num5 + 1]; l++)
							{
								g_IndrUnit[l].DanGrNo[num5 + 1] = k + 1;
								flag2 = true;
							}
						}
					}
					num5 = g_IndrUnit[k].CurrentDan;
					if (g_IndrUnit[k].DanGrNo.Count > num5)
					{
						_ = g_IndrUnit[k].DanGrNo[num5];
					}
					if (flag2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Works like Engine_AfterTreatment, except that in the engine 1 pass a unit is skipped at
		/// levels at or below its Rb's CurrentDan. The previous group number is kept across a
		/// skipped unit.
		/// </summary>
		private void Engine_AfterTreatment_Hr(IndoorPipeUnit BaseIndoorUnit)
		{
			int currentDan = BaseIndoorUnit.CurrentDan;
			List<int> danGrNo = BaseIndoorUnit.DanGrNo;
			if (danGrNo.Count > currentDan + 1)
			{
				for (int num = danGrNo.Count - 1; num > currentDan + 1; num--)
				{
					danGrNo.RemoveAt(num);
				}
			}
			if (g_Engine == 0)
			{
				for (int i = g_AplFstIndrUnit.index; i < g_AplFstIndrUnit.index + gi_AplIndrNos; i++)
				{
					g_IndrUnit[i].CurrentDan = currentDan;
					g_IndrUnit[i].DanGrNo = danGrNo;
				}
			}
			if (g_Engine == 1)
			{
				bool flag = true;
				while (flag)
				{
					flag = false;
					int maxMinDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
					for (int num2 = 1; num2 <= maxMinDan; num2++)
					{
						int num3 = 0;
						for (int j = 0; j < g_dtViwIndr.Count; j++)
						{
							if (num2 <= g_RbUnit[j].CurrentDan)
							{
								continue;
							}
							if (g_IndrUnit[j].DanGrNo.Count <= num2)
							{
								num3 = 0;
								continue;
							}
							int num4 = g_IndrUnit[j].DanGrNo[num2];
							if (num3 != num4)
							{
								flag = Correspondence_DanGrNo(num2, g_IndrUnit[j]);
								if (flag)
								{
									break;
								}
							}
							num3 = num4;
						}
						if (flag)
						{
							break;
						}
					}
				}
				return;
			}
			bool flag2 = true;
			while (flag2)
			{
				flag2 = false;
				int num5 = 0;
				for (int k = 0; k < g_dtViwIndr.Count; k++)
				{
					if (g_IndrUnit[k].CurrentDan - num5 >= 1 && g_IndrUnit[k].DanGrNo.Count > num5 + 1)
					{
						int num6 = g_IndrUnit[k].DanGrNo[num5 + 1];
						if (num6 != k + 1)
						{
							for (int l = k; l < g_dtViwIndr.Count && g_IndrUnit[l].DanGrNo.Count > num5 + 1 && num6 == g_IndrUnit[l].DanGrNo[num5 + 1]; l++)
							{
								g_IndrUnit[l].DanGrNo[num5 + 1] = k + 1;
								flag2 = true;
							}
						}
					}
					num5 = g_IndrUnit[k].CurrentDan;
					if (g_IndrUnit[k].DanGrNo.Count > num5)
					{
						_ = g_IndrUnit[k].DanGrNo[num5];
					}
					if (flag2)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs the grouping engine over the displayed units. It first levels groups with
		/// Leveling_DanGrNo, then, except for engine 2, repeats duplicate-level removal until a
		/// full pass changes nothing. Finally it checks each unit's top group, rebuilds the DX kit
		/// units and, if wb_bkFlg is set, backs up.
		/// </summary>
		private void Engine_Treatment(bool wb_bkFlg)
		{
			int maxMinDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
			for (int i = 1; i <= maxMinDan; i++)
			{
				int num = 0;
				int num2 = 0;
				int num3 = 0;
				for (int j = 0; j < g_dtViwIndr.Count; j++)
				{
					int currentDan = g_IndrUnit[j].CurrentDan;
					if (currentDan > 0 && currentDan >= i)
					{
						num3 = g_IndrUnit[j].DanGrNo[i];
						// Leveling_DanGrNo is called once at each new group number. The scan then
						// jumps to the unit index it returns. num keeps the last group number even
						// across units that are below level i.
						if (num3 > 0 && num != num3)
						{
							num2 = Leveling_DanGrNo(i, num3, g_IndrUnit[j]);
						}
					}
					num = num3;
					if (j < num2)
					{
						j = num2;
					}
				}
			}
			if (g_Engine != 2)
			{
				int pi_GrNo = 0;
				int pi_GrNo2 = 0;
				bool flag = true;
				// Treat_Daburi_LastIndr runs first, and the per-level checks run only when it
				// changes nothing. A change from either one repeats the loop. maxMinDan is not
				// recomputed between passes.
				while (flag)
				{
					flag = false;
					flag = Treat_Daburi_LastIndr();
					if (!flag)
					{
						for (int k = 1; k <= maxMinDan; k++)
						{
							pi_GrNo2 = 0;
							for (int l = 0; l < g_dtViwIndr.Count; l++)
							{
								if (g_IndrUnit[l].DanGrNo.Count <= k)
								{
									pi_GrNo2 = 0;
									continue;
								}
								pi_GrNo = g_IndrUnit[l].DanGrNo[k];
								if (pi_GrNo > 0 && pi_GrNo2 != pi_GrNo)
								{
									flag |= Treat_EachDan_Daburi(k, g_IndrUnit[l]);
								}
								pi_GrNo2 = pi_GrNo;
							}
						}
					}
				}
			}
			for (int m = 0; m < g_dtViwIndr.Count; m++)
			{
				int currentDan2 = g_IndrUnit[m].CurrentDan;
				if (currentDan2 > 0 && !SameGrExist(g_IndrUnit[m].DanGrNo[currentDan2], currentDan2))
				{
					g_IndrUnit[m].CurrentDan--;
					tratDanGrNos(g_IndrUnit[m]);
				}
			}
			Add_DXKitUnit();
			if (wb_bkFlg)
			{
				BackUp2Prv(pi_AddDxkit: false);
			}
		}

		/// <summary>
		/// Hr form of Engine_Treatment. Levels at or below each unit's Rb CurrentDan are skipped
		/// and the _Hr duplicate checks are used. The DX kit units are rebuilt only together with
		/// the backup, when wb_bkFlg is set.
		/// </summary>
		private void Engine_Treatment_Hr(bool wb_bkFlg)
		{
			int maxMinDan = getMaxMinDan(0, g_IndrUnit[0], g_dtViwIndr.Count);
			for (int i = 1; i <= maxMinDan; i++)
			{
				int num = 0;
				int num2 = 0;
				int num3 = 0;
				for (int j = 0; j < g_dtViwIndr.Count; j++)
				{
					if (i > g_RbUnit[j].CurrentDan)
					{
						int currentDan = g_IndrUnit[j].CurrentDan;
						if (currentDan > 0 && currentDan >= i)
						{
							num3 = g_IndrUnit[j].DanGrNo[i];
							if (num3 > 0 && num != num3)
							{
								num2 = Leveling_DanGrNo(i, num3, g_IndrUnit[j]);
							}
						}
					}
					num = num3;
					if (j < num2)
					{
						j = num2;
					}
				}
			}
			if (g_Engine != 2)
			{
				int pi_GrNo = 0;
				int pi_GrNo2 = 0;
				bool flag = true;
				while (flag)
				{
					flag = false;
					flag = Treat_Daburi_LastIndr_Hr();
					if (!flag)
					{
						for (int k = 1; k <= maxMinDan; k++)
						{
							pi_GrNo2 = 0;
							for (int l = 0; l < g_dtViwIndr.Count; l++)
							{
								if (k > g_RbUnit[l].CurrentDan)
								{
									if (g_IndrUnit[l].DanGrNo.Count > k)
									{
										pi_GrNo = g_IndrUnit[l].DanGrNo[k];
										if (pi_GrNo > 0 && pi_GrNo2 != pi_GrNo)
										{
											flag |= Treat_EachDan_Daburi_Hr(k, g_IndrUnit[l]);
										}
										pi_GrNo2 = pi_GrNo;
									}
									else
									{
										pi_GrNo2 = 0;
									}
								}
							}
						}
					}
				}
			}
			for (int m = 0; m < g_dtViwIndr.Count; m++)
			{
				int currentDan2 = g_IndrUnit[m].CurrentDan;
				if (currentDan2 > 0 && !SameGrExist(g_IndrUnit[m].DanGrNo[currentDan2], currentDan2))
				{
					g_IndrUnit[m].CurrentDan--;
					tratDanGrNos(g_IndrUnit[m]);
				}
			}
			if (wb_bkFlg)
			{
				Add_DXKitUnit();
				BackUp2Prv(pi_AddDxkit: false);
			}
		}

		/// <summary>
		/// Returns true if any displayed unit has group BsGrNo at level Dan. Units whose list is
		/// too short are skipped.
		/// </summary>
		private bool SameGrExist(int BsGrNo, int Dan)
		{
			for (int i = 0; i < g_dtViwIndr.Count; i++)
			{
				if (g_IndrUnit[i].DanGrNo.Count > Dan && BsGrNo == g_IndrUnit[i].DanGrNo[Dan])
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes a redundant level for the group that starts at p_sttUnit on level pi_Dan, and
		/// returns true on a change. A one-unit group only lowers this unit's top level, except
		/// when the unit has one of the two listed indoor type codes and that level is its top
		/// level.
		/// </summary>
		private bool Treat_EachDan_Daburi(int pi_Dan, IndoorPipeUnit p_sttUnit)
		{
			bool result = false;
			int num = p_sttUnit.DanGrNo[pi_Dan];
			IndoorPipeUnit indoorPipeUnit = Get_GrLastIndoor(pi_Dan, num, p_sttUnit);
			if (p_sttUnit.index == indoorPipeUnit.index)
			{
				bool flag = true;
				if (STC_GLB.Cnvrt_int(0, p_sttUnit.INDR_Type) == 30001 || STC_GLB.Cnvrt_int(0, p_sttUnit.INDR_Type) == 30002)
				{
					if (p_sttUnit.CurrentDan == pi_Dan)
					{
						flag = false;
					}
				}
				if (flag)
				{
					p_sttUnit.CurrentDan--;
					tratDanGrNos(p_sttUnit);
					result = true;
				}
			}
			else if (!Is_IncludeDXKAllHeader())
			{
				// When Is_IncludeDXKAllHeader is false, a multi-unit group is cut from every unit
				// in it if four things hold. It must end on the same unit as the group one level
				// lower, that last unit must have the same number on both levels, the level must
				// not be the top level of a unit with a header, and the group must not end on the
				// final unit.
				int num2 = p_sttUnit.DanGrNo[pi_Dan - 1];
				IndoorPipeUnit indoorPipeUnit2 = Get_GrLastIndoor(pi_Dan - 1, num2, p_sttUnit);
				if (indoorPipeUnit.index == indoorPipeUnit2.index && (pi_Dan != p_sttUnit.DanGrNo.Count - 1 || p_sttUnit.HdrInfo == 0) && indoorPipeUnit.index != g_IndrUnit.Length - 1 && g_IndrUnit[indoorPipeUnit2.index].DanGrNo[pi_Dan - 1] == g_IndrUnit[indoorPipeUnit2.index].DanGrNo[pi_Dan])
				{
					// Removing index pi_Dan shifts the higher entries down. So a HeaderDan above
					// it is lowered by one, and SPInfo is trimmed in step where it has that entry.
					for (int i = p_sttUnit.index; i <= indoorPipeUnit.index; i++)
					{
						g_IndrUnit[i].CurrentDan--;
						g_IndrUnit[i].DanGrNo.RemoveAt(pi_Dan);
						if (g_IndrUnit[i].SPInfo.Count > pi_Dan)
						{
							g_IndrUnit[i].SPInfo.RemoveAt(pi_Dan);
						}
						if (g_IndrUnit[i].HeaderDan > pi_Dan)
						{
							g_IndrUnit[i].HeaderDan--;
						}
						tratDanGrNos(g_IndrUnit[i]);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Hr form of the check. A one-unit group always lowers the unit. A multi-unit group is cut
		/// when its last unit is the same as the one level lower, it is not a header top level, and
		/// the level below is still above the start unit's Rb level. There is no
		/// Is_IncludeDXKAllHeader check and no same-number check.
		/// </summary>
		private bool Treat_EachDan_Daburi_Hr(int pi_Dan, IndoorPipeUnit p_sttUnit)
		{
			bool result = false;
			int num = p_sttUnit.DanGrNo[pi_Dan];
			IndoorPipeUnit indoorPipeUnit = Get_GrLastIndoor(pi_Dan, num, p_sttUnit);
			if (p_sttUnit.index == indoorPipeUnit.index)
			{
				p_sttUnit.CurrentDan--;
				tratDanGrNos(p_sttUnit);
				result = true;
			}
			else
			{
				int num2 = p_sttUnit.DanGrNo[pi_Dan - 1];
				IndoorPipeUnit indoorPipeUnit2 = Get_GrLastIndoor(pi_Dan - 1, num2, p_sttUnit);
				if (indoorPipeUnit.index == indoorPipeUnit2.index && (pi_Dan != p_sttUnit.DanGrNo.Count - 1 || p_sttUnit.HdrInfo == 0) && pi_Dan - 1 > g_RbUnit[p_sttUnit.index].CurrentDan)
				{
					for (int i = p_sttUnit.index; i <= indoorPipeUnit.index; i++)
					{
						g_IndrUnit[i].CurrentDan--;
						g_IndrUnit[i].DanGrNo.RemoveAt(pi_Dan);
						if (g_IndrUnit[i].SPInfo.Count > pi_Dan)
						{
							g_IndrUnit[i].SPInfo.RemoveAt(pi_Dan);
						}
						if (g_IndrUnit[i].HeaderDan > pi_Dan)
						{
							g_IndrUnit[i].HeaderDan--;
						}
						tratDanGrNos(g_IndrUnit[i]);
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Trims DanGrNo to CurrentDan+1 entries. For example, 5 entries at CurrentDan 2 lose
		/// indices 4 and 3.
		/// </summary>
		private void tratDanGrNos(IndoorPipeUnit p_IndrUnit)
		{
			int count = p_IndrUnit.DanGrNo.Count;
			if (count > p_IndrUnit.CurrentDan + 1)
			{
				for (int num = count - 1; num > p_IndrUnit.CurrentDan; num--)
				{
					p_IndrUnit.DanGrNo.RemoveAt(num);
				}
			}
		}

		/// <summary>
		/// Runs tratMaxRbDanUpper first and then removes Rb levels that repeat the level below.
		/// </summary>
		private void tratRbDanUpper()
		{
			tratMaxRbDanUpper();
			tratRbDanUpper_same();
		}

		/// <summary>
		/// Repeats until nothing changes. It collects groups, from the highest level down, that
		/// start at their head on a level below that unit's Rb level and are not connected headers.
		/// A group is redundant if it has one unit or spans exactly the same units as its group one
		/// level lower. The first redundant group has that level removed from each of its units,
		/// their Rb levels lowered, and the search starts again.
		/// </summary>
		private void tratRbDanUpper_same()
		{
			bool flag2 = true;
			while (flag2)
			{
				flag2 = false;
				int num = -1;
				for (int i = 0; i < g_IndrUnit.Length; i++)
				{
					if (num < g_RbUnit[i].CurrentDan)
					{
						num = g_RbUnit[i].CurrentDan;
					}
				}
				// With the highest Rb level at 1 or below there is nothing to remove. flag2 is
				// still false, so continue ends the loop.
				if (num <= 1)
				{
					continue;
				}
				List<int> list = new List<int>();
				List<int> list2 = new List<int>();
				List<int> list3 = new List<int>();
				for (int num3 = num; num3 > 0; num3--)
				{
					int num4 = 0;
					int num5 = 0;
					for (int j = 0; j < g_RbUnit.Length; j++)
					{
						if (g_RbUnit[j].CurrentDan > num3 && g_IndrUnit[j].DanGrNo.Count > num3 && g_IndrUnit[j].DanGrNo[num3] == j + 1)
						{
							num4 = j;
							num5 = Get_GrLastIndoor(j + 1, num3).index;
							if (!IsConnectedHeader(num4, num5, num3))
							{
								list.Add(num4);
								list2.Add(num5);
								list3.Add(num3);
							}
						}
					}
				}
				int num6 = 0;
				int num7 = 0;
				for (int k = 0; k < list3.Count; k++)
				{
					num6 = list3[k];
					num7 = num6 - 1;
					bool flag = false;
					if (list[k] == list2[k])
					{
						flag = true;
					}
					else
					{
						int num8 = g_IndrUnit[list[k]].DanGrNo[num7];
						int index = Get_FstIndoor(num8, num7).index;
						int index2 = Get_GrLastIndoor(num8, num7).index;
						if (list[k] == index && list2[k] == index2)
						{
							flag = true;
						}
					}
					if (flag)
					{
						for (int l = list[k]; l <= list2[k]; l++)
						{
							g_IndrUnit[l].removeDanGrNo(num6);
							g_RbUnit[l].CurrentDan--;
						}
						flag2 = true;
						break;
					}
				}
			}
		}
	}
}

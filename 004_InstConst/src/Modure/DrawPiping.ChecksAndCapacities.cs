/*
 * These checks and sums read indoor units from the shared array g_IndrUnit and, in step by the
 * same position, the units in g_RbUnit, which must be at least as long wherever both are indexed.
 * Most checks take a first unit and a count and scan positions first.index up to first.index +
 * count - 1, reading CurrentDan, DanGrNo, HdrInfo and RBinfo. Group-based sums and lists instead
 * find their end with Get_GrLastIndoor and add INDR_ModelCD over that span. The view table
 * g_dtViwIndr gets CnectOrder written back from unit order. Make_Header_PipeDia turns a capacity
 * sum into header pipe diameters and uses IsConnectHeaderatDraw to decide a final override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using Inst_Const.CustomTool;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    public partial class DrawPiping
    {
        /// <summary>
        /// Returns true only when the first unit's HeaderDan is the vertical dan, its SPInfo starts
        /// with 0, and every unit has group 1 at that dan and HdrInfo 1 or 2. For example, with
        /// gi_HrFlag 0 the dan is 1, so every unit needs DanGrNo[1] == 1.
        /// </summary>
        public bool IsConnectHeaderatDraw() // 헤더 드로잉 여부 확인
        {
            // With no unit array there is nothing to check, so the answer is false before any
            // element is read.
            if (g_IndrUnit == null) return false;

            bool wb_out = false;
            int wi_danVertical = 0;
            // The vertical dan is 1 when gi_HrFlag is 0 and stays 0 for any other flag value.
            if (gi_HrFlag == 0) wi_danVertical = 1;

            // Header Check
            if (g_IndrUnit[0].HeaderDan == wi_danVertical && g_IndrUnit[0].SPInfo.Count > 0 && g_IndrUnit[0].SPInfo[0] == 0)
            {
                // Starts as true once the first unit passes, and each unit below can turn it
                // false; the first failing unit ends the scan.
                wb_out = true;

                for (int j = 0; j < g_IndrUnit.Length; j++)
                {
                    // Checking the count first keeps the DanGrNo lookup below from reading past
                    // the end of a unit that has fewer dans.
                    if (g_IndrUnit[j].DanGrNo.Count <= wi_danVertical)
                    {
                        wb_out = false;
                        break;
                    }
                    if (g_IndrUnit[j].DanGrNo[wi_danVertical] != 1)
                    {
                        wb_out = false;
                        break;
                    }
                    // HdrInfo 0, which HasHeader counts as having no header, fails here, as does
                    // any value above 2.
                    if (g_IndrUnit[j].HdrInfo < 1 || g_IndrUnit[j].HdrInfo > 2)
                    {
                        wb_out = false;
                        break;
                    }
                }
            } // end of Header Check

            return wb_out;
        }

        /// <summary>
        /// Finds the rows for two INDR_Index values and stores their 0-based orders as 1-based
        /// CnectOrder, so order 0 is written as 1. If both index strings are equal, one row matches
        /// both tests and the second write, pi_Ordr2 + 1, is what remains.
        /// </summary>
        private void changeViewOrder(string ps_IndrIdx1, int pi_Ordr1, string ps_IndrIdx2, int pi_Ordr2)
        {
            int wi_check = 0;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                if (g_dtViwIndr[i]["INDR_Index"].ToString() == ps_IndrIdx1)
                {
                    g_dtViwIndr[i]["CnectOrder"] = pi_Ordr1 + 1;
                    wi_check += 1;
                }
                if (g_dtViwIndr[i]["INDR_Index"].ToString() == ps_IndrIdx2)
                {
                    g_dtViwIndr[i]["CnectOrder"] = pi_Ordr2 + 1;
                    wi_check += 1;
                }

                // Stops once two matches are counted; if either index is absent, the whole table
                // is scanned.
                if (wi_check > 1) break;
            }
        }

        /// <summary>
        /// Writes each unit's array position plus one as CnectOrder, so the view follows the
        /// current order of g_IndrUnit rather than each unit's stored index field.
        /// </summary>
        private void changeViewOrder_Hr()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < g_dtViwIndr.Count; j++)
                {
                    // Only the first row with a matching INDR_Index is updated, because the inner
                    // loop breaks on it.
                    if (g_IndrUnit[i].INDR_Index == g_dtViwIndr[j]["INDR_Index"].ToString())
                    {
                        g_dtViwIndr[j]["CnectOrder"] = i + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike changeViewOrder_Hr, the order written is the unit's own index field plus one, so
        /// it can differ from the array position if the two are out of step.
        /// </summary>
        public void changeViewOrder()
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < g_dtViwIndr.Count; j++)
                {
                    if (g_dtViwIndr[j]["INDR_Index"].ToString() == g_IndrUnit[i].INDR_Index.ToString())
                    {
                        g_dtViwIndr[j]["CnectOrder"] = g_IndrUnit[i].index + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the largest CurrentDan in the range when pi_Kind is 0, and the smallest for any
        /// other value. The seeds are 0 and 100, so a count of 0 returns 0 or 100, and a null unit
        /// array returns 0 for both kinds. For example, dans 1, 3, 2 give 3 for the max and 1 for
        /// the min.
        /// </summary>
        public int getMaxMinDan(int pi_Kind, IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int wi_retn = 0;
            if (g_IndrUnit != null)
            {
                if (pi_Kind != 0) wi_retn = 100;
                for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
                {
                    if (pi_Kind == 0)
                    {
                        if (g_IndrUnit[i].CurrentDan > wi_retn) wi_retn = g_IndrUnit[i].CurrentDan;
                    }
                    else
                    {
                        if (g_IndrUnit[i].CurrentDan < wi_retn) wi_retn = g_IndrUnit[i].CurrentDan;
                    }
                }
            }
            return wi_retn;
        }

        /// <summary>
        /// Slot 0 holds the largest g_RbUnit CurrentDan in the range and slot 1 holds the largest
        /// indoor dan minus its paired g_RbUnit dan. Both start at 0, so negative differences never
        /// show, and a null g_RbUnit gives {0, 0}. For example, indoor dans 3, 2 over g_RbUnit dans
        /// 1, 1 give {1, 2}.
        /// </summary>
        public int[] Hr_getMaxDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int[] wia_retn = new int[2];

            if (g_RbUnit != null)
            {
                for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
                {
                    int wi_rbInDiff = g_IndrUnit[i].CurrentDan - g_RbUnit[i].CurrentDan;
                    if (g_RbUnit[i].CurrentDan > wia_retn[0]) wia_retn[0] = g_RbUnit[i].CurrentDan;
                    if (wi_rbInDiff > wia_retn[1]) wia_retn[1] = wi_rbInDiff;
                }
            }
            
            return wia_retn;
        }

        /// <summary>
        /// Mirror of Hr_getMaxDan with seeds of 999, so an empty range returns {999, 999}. g_RbUnit
        /// is indexed without a null check, so callers need it set. The example above gives {1, 1}.
        /// </summary>
        public int[] Hr_getMinDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int[] wia_retn = new int[] { 999, 999 };

            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                int wi_rbInDiff = g_IndrUnit[i].CurrentDan - g_RbUnit[i].CurrentDan;
                if (g_RbUnit[i].CurrentDan < wia_retn[0]) wia_retn[0] = g_RbUnit[i].CurrentDan;
                if (wi_rbInDiff < wia_retn[1]) wia_retn[1] = wi_rbInDiff;
            }

            return wia_retn;
        }

        /// <summary>
        /// True when any unit in the range has exactly one DanGrNo entry, meaning it has a group
        /// only at dan 0.
        /// </summary>
        private bool Has0Dan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = false;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count == 1)
                {
                    wb_out = true;
                    break;
                }
            }

            return wb_out;
        }

        /// <summary>
        /// Takes a raw start position rather than a unit, and is true if any g_RbUnit in the range
        /// has RBinfo 2.
        /// </summary>
        public bool HasRbMulti(int pi_idx, int pi_Nos)
        {
            bool wb_out = false;
            for (int i = pi_idx; i < pi_idx + pi_Nos; i++)
            {
                if (g_RbUnit[i].RBinfo == 2)
                {
                    wb_out = true;
                    break;
                }
            }

            return wb_out;
        }

        /// <summary>
        /// True as soon as one unit in the range has a non-zero HdrInfo; an empty range gives
        /// false.
        /// </summary>
        public bool HasHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = false;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0)
                {
                    wb_out = true;
                    break;
                }
            }

            return wb_out;
        }

        /// <summary>
        /// True only if no unit in the range has HdrInfo 0, so an empty range returns true.
        /// </summary>
        public bool AllIndoor_Header(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = true;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (g_IndrUnit[i].HdrInfo == 0)
                {
                    wb_out = false;
                    break;
                }
            }

            return wb_out;
        }

        /// <summary>
        /// Returns whether any unit in the range has a header. For each such unit, slot 0 is set
        /// when its HeaderDan lies below its paired g_RbUnit CurrentDan and slot 1 otherwise, so
        /// both slots can be true together.
        /// </summary>
        public bool Hr_HasHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos, out bool[] wb_out)
        {
            bool wb_havHdr = false;
            wb_out = new bool[2];

            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (g_IndrUnit[i].HdrInfo != 0)
                {
                    if (g_IndrUnit[i].HeaderDan < g_RbUnit[i].CurrentDan)
                        wb_out[0] = true;
                    else
                        wb_out[1] = true;

                    wb_havHdr = true;
                }
            }

            return wb_havHdr;
        }

        /// <summary>
        /// Offset of the unit inside its group at pi_Dan, measured from the group's first member
        /// found by Get_FstIndoor. For example, a first member at index 4 and a unit at index 6
        /// give 2.
        /// </summary>
        private int getOrderofGroup(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            IndoorPipeUnit wu_unit = Get_FstIndoor((int)p_IndrUnit.DanGrNo[pi_Dan], pi_Dan);
            return p_IndrUnit.index - wu_unit.index;
        }

        /// <summary>
        /// Compares indexes with the last member returned by the two-argument Get_GrLastIndoor,
        /// which takes the group number first and the dan second.
        /// </summary>
        private bool IslastIndrofOrderofGroup(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            IndoorPipeUnit wu_unit = Get_GrLastIndoor((int)p_IndrUnit.DanGrNo[pi_Dan], pi_Dan);
            if (p_IndrUnit.index == wu_unit.index)
                return true;

            return false;
        }

        /// <summary>
        /// Uses the unit's position in its group, except that the last member of the group is given
        /// 5 for HdrInfo 1 or 7 for HdrInfo 2. Any other HdrInfo keeps the position.
        /// </summary>
        private int get_realHeaderOrder(IndoorPipeUnit p_IndrUnit, int pi_Dan, int pi_HdrInfo)
        {
            int wi_out = getOrderofGroup(p_IndrUnit, pi_Dan);

            if (IslastIndrofOrderofGroup(p_IndrUnit, pi_Dan))
            {
                if (pi_HdrInfo == 1)// Only Liquid Header Diff
                    wi_out = 5;
                else if (pi_HdrInfo == 2) //  Gas and Liquiid Header Diff
                    wi_out = 7;

            }

            return wi_out;
        }

        /// <summary>
        /// Tells whether any unit after the end of this unit's group at pi_Dan still belongs to the
        /// same group one dan up. pi_Dan must be at least 1, because position pi_Dan - 1 is read.
        /// The loop is bounded by the view row count but indexes g_IndrUnit, so both need the same
        /// length.
        /// </summary>
        private bool HasBehindUnit_ThisGr(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            bool wb_out = false;
            IndoorPipeUnit wu_unit = Get_GrLastIndoor(pi_Dan, p_IndrUnit.DanGrNo[pi_Dan], p_IndrUnit);

            if (g_dtViwIndr.Count > wu_unit.index + 1)
            {
                int wg_NextUnit = p_IndrUnit.DanGrNo[pi_Dan - 1];

                for (int i = wu_unit.index + 1; i < g_dtViwIndr.Count; i++)
                {
                    // Units with too few dans are skipped rather than indexed.
                    if (g_IndrUnit[i].DanGrNo.Count > pi_Dan - 1)
                    {
                        if ((int)g_IndrUnit[i].DanGrNo[pi_Dan - 1] == wg_NextUnit)
                        {
                            wb_out = true;
                            break;
                        }
                    }
                }
            }

            return wb_out;
        }

        /// <summary>
        /// True when the deepest and shallowest CurrentDan in the range differ by more than one.
        /// For example, 3 and 1 give true, while 2 and 1 give false.
        /// </summary>
        private bool IsMore2Dan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = false;
            int wi_maxDan = getMaxMinDan(0, p_FstIndrUnit, pi_Nos);
            int wi_minDan = getMaxMinDan(1, p_FstIndrUnit, pi_Nos);

            if (wi_maxDan - wi_minDan > 1) wb_out = true;

            return wb_out;
        }

        /// <summary>
        /// True unless some unit in the range sits at a deeper CurrentDan than the first unit; the
        /// first unit is compared with itself, which never fails.
        /// </summary>
        private bool IsUpperSireamMoreDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = true;
            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                if (p_FstIndrUnit.CurrentDan < g_IndrUnit[i].CurrentDan)
                {
                    wb_out = false;
                    break;
                }
            }

            return wb_out;
        }

        /// <summary>
        /// When every unit is at dan 0 the answer is true at once. Otherwise it takes the deepest
        /// CurrentDan in the range and a reference group: the first unit's group at its own dan, or
        /// one dan up when the first unit is itself the deepest. Units at the deepest dan must
        /// match it at CurrentDan - 1, and the others at their own CurrentDan. For example, a first
        /// unit at deepest dan 2 with DanGrNo[1] = 3 needs every unit to have group 3 at index 1.
        /// </summary>
        private bool isCurrentM1DanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
        {
            bool wb_out = true;
            bool wb_current0 = true;

            for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
            {
                if (g_IndrUnit[i].CurrentDan != 0)
                {
                    wb_current0 = false;
                    break;
                }
            }
            if (wb_current0 == false)
            {
                int wi_curDan = 0, wi_curGr = 0;
                for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
                {
                    if (g_IndrUnit[i].CurrentDan > wi_curDan) wi_curDan = g_IndrUnit[i].CurrentDan;
                }

                wi_curGr = p_sttUnit.DanGrNo[p_sttUnit.CurrentDan];
                if (wi_curDan == p_sttUnit.CurrentDan)
                {
                    wi_curGr = p_sttUnit.DanGrNo[p_sttUnit.CurrentDan - 1];
                }

                for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
                {
                    if (wi_curDan == g_IndrUnit[i].CurrentDan)
                    {
                        if (wi_curGr == g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan - 1])
                            continue;
                        wb_out = false;
                        break;
                    }
                    else
                    {
                        if (wi_curGr != g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan])
                        {
                            wb_out = false;
                            break;
                        }
                    }
                }
            }
            return wb_out;
        }

        /// <summary>
        /// Same test as isCurrentM1DanGr, but dans come from the paired g_RbUnit, the all-equal
        /// baseline is 1 instead of 0, and group lookups sit one position lower (CurrentDan - 1 and
        /// CurrentDan - 2).
        /// </summary>
        private bool isRbCurrentM1DanGr(IndoorPipeUnit p_sttUnit, int pi_UnitNos)
        {
            bool wb_out = true;
            bool wb_current0 = true;

            for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
            {
                if (g_RbUnit[i].CurrentDan != 1)
                {
                    wb_current0 = false;
                    break;
                }
            }
            if (wb_current0 == false)
            {
                int wi_curDan = 0, wi_curGr = 0;
                for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
                {
                    if (g_RbUnit[i].CurrentDan > wi_curDan) wi_curDan = g_RbUnit[i].CurrentDan;
                }

                // The reference group is read from the first unit's DanGrNo at its g_RbUnit dan
                // minus one, so that dan must be at least 1, and at least 2 when the next branch
                // is taken.
                wi_curGr = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan - 1];
                if (wi_curDan == g_RbUnit[p_sttUnit.index].CurrentDan)
                {
                    wi_curGr = p_sttUnit.DanGrNo[g_RbUnit[p_sttUnit.index].CurrentDan - 2];
                }

                for (int i = p_sttUnit.index; i <= p_sttUnit.index + pi_UnitNos - 1; i++)
                {
                    if (wi_curDan == g_RbUnit[i].CurrentDan)
                    {
                        if (wi_curGr == g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan - 2])
                            continue;
                        wb_out = false;
                        break;
                    }
                    else
                    {
                        if (wi_curGr != g_IndrUnit[i].DanGrNo[g_RbUnit[i].CurrentDan - 1])
                        {
                            wb_out = false;
                            break;
                        }
                    }
                }
            }
            return wb_out;
        }

        /// <summary>
        /// With pi_kind 0 it compares the spread of g_RbUnit dans; with any other value it compares
        /// the spread of indoor-minus-g_RbUnit differences. For example, g_RbUnit dans 1 and 3 give
        /// 3 - 1 = 2, which is more than 1.
        /// </summary>
        private bool IsMore2Dan_Rb(int pi_kind, IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool wb_out = false;
            int[] wia_RbMaxDan = Hr_getMaxDan(p_FstIndrUnit, pi_Nos);
            int[] wia_RbMinDan = Hr_getMinDan(p_FstIndrUnit, pi_Nos);

            if (pi_kind == 0)
            {
                if (wia_RbMaxDan[0] - wia_RbMinDan[0] > 1) wb_out = true;
            }
            else
            {
                if (wia_RbMaxDan[1] - wia_RbMinDan[1] > 1) wb_out = true;
            }

            return wb_out;
        }

        /// <summary>
        /// Counts distinct group numbers, each read at the unit's own CurrentDan. For example,
        /// groups 2, 2, 5 count as 2.
        /// </summary>
        private int GrNoKindNos(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            System.Collections.Generic.List<int> wi_Grouplist = new System.Collections.Generic.List<int>();

            for (int i = p_FstIndrUnit.index; i < p_FstIndrUnit.index + pi_Nos; i++)
            {
                int wi_GrNo = g_IndrUnit[i].DanGrNo[g_IndrUnit[i].CurrentDan];
                bool wb_exist = false;

                for (int j = 0; j < wi_Grouplist.Count; j++)
                {
                    if (wi_Grouplist[j] == wi_GrNo)
                    {
                        wb_exist = true;
                        break;
                    }
                }

                if (wb_exist == false)
                    wi_Grouplist.Add(wi_GrNo);
            }

            return wi_Grouplist.Count;
        }

        /// <summary>
        /// Clears the click state on every indoor unit and then every g_RbUnit unit.
        /// Utils._whichClicked is reset only when g_RbUnit exists, because a null g_RbUnit returns
        /// before that line.
        /// </summary>
        public void Reset_Applicable_Indoor()// 개별, 그룹 내 리스트 아이템 선택 해제
        {
            // The guard tests the view table, yet the loop below walks g_IndrUnit, so both must be
            // set together.
            if (g_dtViwIndr == null) return;

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].IsClicked = false;
            }

            if (g_RbUnit == null) return;

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                g_RbUnit[i].IsClicked = false;
            }
            Utils._whichClicked = 0;
        }// end of Reset_Applicable_Indoor()

        /// <summary>
        /// Splits the capacity below the unit at pi_dan into Hol and the remaining upstream
        /// capacity into Ver, each with a piping code. Hol is copied from TtlModelCD when pi_dan is
        /// the unit's last dan, or summed over a sub-group at the next dan. Ver is the sum over the
        /// unit's group span minus Hol. For example, a span of 10, 20, 30 with a sub-group covering
        /// 10 and 20 gives Hol 30 and Ver 60 - 30 = 30.
        /// </summary>
        private _TtlIndrModelCD Calc_TotalIndoorModelCD(int pi_idx, int pi_dan)
        {
            _TtlIndrModelCD wc_TtlCD;
            wc_TtlCD = new _TtlIndrModelCD();

            int wi_ModelCD = 0;
            IndoorPipeUnit wU_LastIndrUnit;

            if (pi_dan == g_IndrUnit[pi_idx].DanGrNo.Count - 1)
            {
                wc_TtlCD.Hol = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol;

                // Hol_piping is copied from the stored value only when gi_HrFlag is 1, and stays 0
                // otherwise.
                wc_TtlCD.Hol_piping = 0;
                if (gi_HrFlag == 1)
                    wc_TtlCD.Hol_piping = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol_piping;
            }
            else if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan + 1)
            {
                // A sub-group is summed only when the group number at the next dan equals pi_idx +
                // 1; otherwise Hol and Hol_piping keep the values of a freshly made
                // _TtlIndrModelCD.
                if (g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1] == pi_idx + 1)
                {
                    wU_LastIndrUnit = Get_GrLastIndoor(pi_dan + 1, g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1], g_IndrUnit[pi_idx]);

                    wc_TtlCD.Hol = 0;
                    // The code starts at 2. With gi_HrFlag 1 it becomes 3 once any unit has RBinfo
                    // 0 or 2 and stays 3; with any other flag it is set to 0 on the first pass.
                    wi_ModelCD = 2;
                    for (int i = g_IndrUnit[pi_idx].index; i <= wU_LastIndrUnit.index; i++)
                    {
                        wc_TtlCD.Hol += g_IndrUnit[i].INDR_ModelCD;

                        if (gi_HrFlag == 1)
                        {
                            if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                                wi_ModelCD = 3;
                        }
                        else
                            wi_ModelCD = 0;
                    }

                    wc_TtlCD.Hol_piping = wi_ModelCD;
                }
            }

            // The upstream span runs from this unit to the last member of its own group at pi_dan,
            // so it includes the sub-group already counted in Hol.
            wU_LastIndrUnit = Get_GrLastIndoor(pi_dan, g_IndrUnit[pi_idx].DanGrNo[pi_dan], g_IndrUnit[pi_idx]);
            wc_TtlCD.Ver = 0;
            // The upstream piping code restarts at 2 and follows the same 2, 3, 0 rule as
            // Hol_piping.
            wi_ModelCD = 2;
            for (int i = g_IndrUnit[pi_idx].index; i <= wU_LastIndrUnit.index; i++)
            {
                wc_TtlCD.Ver += g_IndrUnit[i].INDR_ModelCD;

                // Units for which IsConnectHorzontal returns true, and the unit itself, are added
                // to the capacity but cannot raise the code to 3.
                if (gi_HrFlag == 1)
                {
                    //자신이 아니고 브랜치 이후부터인 것만..
                    if ((pi_idx != i) && (IsConnectHorzontal(i, pi_dan + 1, pi_idx + 1) == false))
                    {
                        if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                            wi_ModelCD = 3;
                    }
                }
                else
                    wi_ModelCD = 0;
            }

            // 상류는 전체값에서 하류부의 정산한 값을 따로 뺀다.
            wc_TtlCD.Ver -= wc_TtlCD.Hol;
            // Ver must be reduced after both sums are complete; taking Hol away any earlier would
            // give a wrong remainder.
            wc_TtlCD.Ver_piping = wi_ModelCD;

            return wc_TtlCD;
        }

        /// <summary>
        /// Same split as Calc_TotalIndoorModelCD, except that units whose g_RbUnit has RBinfo 1 add
        /// nothing to either sum. Both piping codes start at 0 instead of 2, so they stay 0 unless
        /// a counted unit raises them to 3.
        /// </summary>
        private _TtlIndrModelCD Calc_TotalIndoorModelCD_Except_Cooling(int pi_idx, int pi_dan)
        {
            _TtlIndrModelCD wc_TtlCD;
            wc_TtlCD = new _TtlIndrModelCD();

            int wi_ModelCD = 0;
            IndoorPipeUnit wU_LastIndrUnit;

            if (pi_dan == g_IndrUnit[pi_idx].DanGrNo.Count - 1)
            {
                wc_TtlCD.Hol_piping = 0;
                // When this unit itself has RBinfo 1, Hol keeps its default and Hol_piping stays
                // 0.
                if (g_RbUnit[pi_idx].RBinfo != 1)
                {
                    wc_TtlCD.Hol = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol;

                    if (gi_HrFlag == 1)
                        wc_TtlCD.Hol_piping = g_IndrUnit[pi_idx].TtlModelCD[pi_dan].Hol_piping;
                }
            }
            else if (g_IndrUnit[pi_idx].DanGrNo.Count > pi_dan + 1)
            {
                if (g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1] == pi_idx + 1)
                {
                    wU_LastIndrUnit = Get_GrLastIndoor(pi_dan + 1, g_IndrUnit[pi_idx].DanGrNo[pi_dan + 1], g_IndrUnit[pi_idx]);

                    wc_TtlCD.Hol = 0;
                    // Unlike the other split, the code seed here is 0.
                    wi_ModelCD = 0;
                    for (int i = g_IndrUnit[pi_idx].index; i <= wU_LastIndrUnit.index; i++)
                    {
                        if (g_RbUnit[i].RBinfo != 1)
                        {
                            wc_TtlCD.Hol += g_IndrUnit[i].INDR_ModelCD;

                            if (gi_HrFlag == 1)
                            {
                                if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                                    wi_ModelCD = 3;
                            }
                            else
                                wi_ModelCD = 0;
                        }
                    }

                    wc_TtlCD.Hol_piping = wi_ModelCD;
                }
            }

            wU_LastIndrUnit = Get_GrLastIndoor(pi_dan, g_IndrUnit[pi_idx].DanGrNo[pi_dan], g_IndrUnit[pi_idx]);
            wc_TtlCD.Ver = 0;
            wi_ModelCD = 0;
            for (int i = g_IndrUnit[pi_idx].index; i <= wU_LastIndrUnit.index; i++)
            {
                if (g_RbUnit[i].RBinfo != 1)
                {
                    wc_TtlCD.Ver += g_IndrUnit[i].INDR_ModelCD;

                    if (gi_HrFlag == 1)
                    {
                        //자신이 아니고 브랜치 이후부터인 것만.. 
                        if ((pi_idx != i) && (IsConnectHorzontal(i, pi_dan + 1, pi_idx + 1) == false))
                        {
                            if (g_RbUnit[i].RBinfo == 0 || g_RbUnit[i].RBinfo == 2)
                                wi_ModelCD = 3;

                        }
                    }
                    else
                        wi_ModelCD = 0;
                }
            }

            // 상류는 전체값에서 하류부의 정산한 값을 따로 뺀다.
            wc_TtlCD.Ver -= wc_TtlCD.Hol;
            wc_TtlCD.Ver_piping = wi_ModelCD;

            return wc_TtlCD;
        }

        /// <summary>
        /// Sums INDR_ModelCD from the start unit to the last member of its group at pi_dan,
        /// skipping units whose g_RbUnit has RBinfo 1.
        /// </summary>
        public double Calc_SumIndoorCapa_Ecsept_CoolingOnly(IndoorPipeUnit pu_SttUnit, int pi_dan)
        {
            IndoorPipeUnit wu_LstUnit = Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            double wd_out = 0.0;

            for (int i = pu_SttUnit.index; i <= wu_LstUnit.index; i++)
            {
                if (g_RbUnit[i].RBinfo != 1)    //냉방전용 제외
                    wd_out += g_IndrUnit[i].INDR_ModelCD;
            }
            return wd_out;
        }

        /// <summary>
        /// Same span as the overload above, with every unit counted.
        /// </summary>
        public double Calc_SumIndoorModelCD(IndoorPipeUnit pu_SttUnit, int pi_dan)
        {
            IndoorPipeUnit wu_LstUnit = Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            double wd_out = 0.0;

            for (int i = pu_SttUnit.index; i <= wu_LstUnit.index; i++)
            {
                wd_out += g_IndrUnit[i].INDR_ModelCD;
            }
            return wd_out;
        }

        /// <summary>
        /// Sums over a raw position range; a count of 0 returns 0.
        /// </summary>
        public double Calc_SumIndoorModelCD(int pi_idx, int pi_nos)
        {
            double wi_ModelCD = 0;
            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
            {
                wi_ModelCD += g_IndrUnit[i].INDR_ModelCD;
            }

            return wi_ModelCD;
        }

        /// <summary>
        /// Returns capacities in unit order and fills a fresh table from CM.Make_SupplyRb4Indoors
        /// with one row per unit, Supply set to 0. pi_FuturUnit becomes 1 if any unit in the range
        /// has FutureFlag 1.
        /// </summary>
        public System.Collections.Generic.List<double> Make_IndoorCapacity_List(int pi_idx, int pi_nos, out DataTable pdt_Indoors, out int pi_FuturUnit)
        {
            pi_FuturUnit = 0;
            pdt_Indoors = CM.Make_SupplyRb4Indoors();
            System.Collections.Generic.List<double> wia_IndrModelCD = new System.Collections.Generic.List<double>();

            for (int i = pi_idx; i < pi_idx + pi_nos; i++)
            {
                wia_IndrModelCD.Add(g_IndrUnit[i].INDR_ModelCD);

                DataRow wdr_newRow = pdt_Indoors.NewRow();

                wdr_newRow["INDR_Index"] = STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                wdr_newRow["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
                wdr_newRow["CHFlag"] = g_IndrUnit[i].CoolingHeating;
                wdr_newRow["FutureFlag"] = g_IndrUnit[i].FutureFlag;
                if (g_IndrUnit[i].FutureFlag == 1)
                    pi_FuturUnit = 1;
                
                wdr_newRow["Supply"] = 0;

                pdt_Indoors.Rows.Add(wdr_newRow);
            }

            return wia_IndrModelCD;
        }

        /// <summary>
        /// Group-span version of the list above, ending at Get_GrLastIndoor. It does not report
        /// future units.
        /// </summary>
        public System.Collections.Generic.List<double> Make_IndoorCapacity_List(IndoorPipeUnit pu_SttUnit, int pi_dan, out DataTable pdt_Indoors)
        {
            pdt_Indoors = CM.Make_SupplyRb4Indoors();
            IndoorPipeUnit wu_LstUnit = Get_GrLastIndoor(pi_dan, pu_SttUnit.DanGrNo[pi_dan], pu_SttUnit);

            System.Collections.Generic.List<double> wia_IndrModelCD = new System.Collections.Generic.List<double>();

            for (int i = pu_SttUnit.index; i <= wu_LstUnit.index; i++)
            {
                wia_IndrModelCD.Add(g_IndrUnit[i].INDR_ModelCD);

                DataRow wdr_newRow = pdt_Indoors.NewRow();

                wdr_newRow["INDR_Index"] = STC_GLB.Cnvrt_int(0, g_IndrUnit[i].INDR_Index);
                wdr_newRow["INDR_ModelCD"] = g_IndrUnit[i].INDR_ModelCD;
                wdr_newRow["CHFlag"] = g_IndrUnit[i].CoolingHeating;
                wdr_newRow["FutureFlag"] = g_IndrUnit[i].FutureFlag;
                wdr_newRow["Supply"] = 0;

                pdt_Indoors.Rows.Add(wdr_newRow);
            }

            return wia_IndrModelCD;
        }

        /// <summary>
        /// Gets the header model from CM.get_HeaderModel, then looks up pipe sizes by series,
        /// capacity sum and outdoor type. If the lookup has no rows, only SP_Model is set.
        /// Otherwise, diameters come from the row as ft or mm text, and later checks may replace
        /// them with the Utils values.
        /// </summary>
        public _PipeDia Make_Header_PipeDia(int HdrInfo, double sumModelCD)
        {
            // The magnification stays 1 unless the thin-pipe columns are used.
            double wd_PS = 1;
            _PipeDia wc_dia;
            wc_dia = new _PipeDia();

            wc_dia.SP_Model = CM.get_HeaderModel(HdrInfo, sumModelCD);

            DataTable wdt_ppTemp = STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, sumModelCD, STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()));

            if (wdt_ppTemp.Rows.Count > 0)
            {
                // Separators are converted to the local form before parsing, and the values are
                // rounded to two places for the comparisons below.
                double wd_real_DiaG = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["PPDia_Gas"].ToString())), 2);
                double wd_real_DiaL = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["PPDia_Liquid"].ToString())), 2);

                if (gb_PPSlm_C)
                {
                    wd_PS = STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_Magnification"].ToString()));
                    // With gb_PPSlm_C the thin gas column replaces the gas value, and the liquid
                    // value is replaced only when gb_PPSlm_Lq is also set.
                    wd_real_DiaG = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_PPDia_Gas"].ToString())), 2);

                    if (gb_PPSlm_Lq)
                        wd_real_DiaL = Utils.RoundNumber(STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                }

                bool wb_DiaGMore = false, wb_DiaLrMore = false, wb_DiaBigMore = false;

                // These comparisons always use the parsed mm-column values, even when the output
                // below is written from the ft columns.
                if (Utils.pd_PipeBGas < wd_real_DiaG) wb_DiaGMore = true;
                if (Utils.pd_PipeBLiquid < wd_real_DiaL) wb_DiaLrMore = true;
                if (IsConnectHeaderatDraw()) wb_DiaBigMore = true;

                // A Piping preference of 1 selects the ft columns; any other value writes the mm
                // text.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)		//ft 단위로 변환했을 경우
                {
                    wc_dia.Dia_Liquid = wdt_ppTemp.Rows[0]["PPDia_Liquid_ft"].ToString();
                    wc_dia.Dia_Gas = wdt_ppTemp.Rows[0]["PPDia_Gas_ft"].ToString();
                    wc_dia.Dia_Discharge = wdt_ppTemp.Rows[0]["PPDia_Dsc_ft"].ToString();
                    wc_dia.Th_Magnification = wd_PS;

                    if (gb_PPSlm_C)
                    {
                        wc_dia.Dia_Gas = wdt_ppTemp.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                        CM.Slim_Success_Flag("G", wdt_ppTemp.Rows[0]);

                        if (gb_PPSlm_Lq)
                        {
                            wc_dia.Dia_Liquid = wdt_ppTemp.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                            CM.Slim_Success_Flag("L", wdt_ppTemp.Rows[0]);
                        }
                    }

                    // A larger looked-up gas size puts the Utils gas and discharge sizes in place,
                    // takes the magnification from DA.Get_Magnification_Max("C"), and sets
                    // Utils._SlmSuccess.
                    if (wb_DiaGMore == true)
                    {
                        wc_dia.Dia_Gas = Utils.ps_PipeBGas_ft;
                        wc_dia.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                        wc_dia.Th_Magnification = DA.Get_Magnification_Max("C");

                        Utils._SlmSuccess = true;
                    }

                    if (wb_DiaLrMore == true)
                    {
                        wc_dia.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                        Utils._SlmSuccess = true;
                    }

                    // This runs last, so when the header is drawn connected its values replace any
                    // earlier gas or liquid override.
                    if (wb_DiaBigMore == true)
                    {
                        wc_dia.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                        wc_dia.Dia_Gas = Utils.ps_PipeBGas_ft;
                        wc_dia.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                        wc_dia.Th_Magnification = Utils.pd_PipeB_Th_Magnification;

                        Utils._SlmSuccess = true;
                    }
                }
                else		//mm
                {
                    // The mm text is taken from the row with only the separator converted and no
                    // rounding, so it can carry more places than the values compared above.
                    wc_dia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["PPDia_Liquid"].ToString());
                    wc_dia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["PPDia_Gas"].ToString());
                    wc_dia.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["PPDia_Dsc"].ToString());
                    wc_dia.Th_Magnification = wd_PS;

                    if (gb_PPSlm_C)
                    {
                        wc_dia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_PPDia_Gas"].ToString());
                        CM.Slim_Success_Flag("G", wdt_ppTemp.Rows[0]);
                        // In the mm output, the thin-pipe choice also switches discharge to the
                        // Th_PPDia_Dsc column.
                        wc_dia.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_PPDia_Dsc"].ToString());

                        if (gb_PPSlm_Lq)
                        {
                            wc_dia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(wdt_ppTemp.Rows[0]["Th_PPDia_Liquid"].ToString());
                            CM.Slim_Success_Flag("L", wdt_ppTemp.Rows[0]);
                        }
                    }

                    if (wb_DiaGMore == true)
                    {
                        wc_dia.Dia_Gas = Utils.ps_PipeBGas;
                        wc_dia.Dia_Discharge = Utils.ps_PipeBDsc;
                        wc_dia.Th_Magnification = DA.Get_Magnification_Max("C");

                        Utils._SlmSuccess = true;
                    }
                    if (wb_DiaLrMore == true)
                    {
                        wc_dia.Dia_Liquid = Utils.ps_PipeBLiquid;

                        Utils._SlmSuccess = true;
                    }
                    // As in the ft branch, this final override decides all three sizes and the
                    // magnification.
                    if (wb_DiaBigMore == true)
                    {
                        wc_dia.Dia_Liquid = Utils.ps_PipeBLiquid;
                        wc_dia.Dia_Gas = Utils.ps_PipeBGas;
                        wc_dia.Dia_Discharge = Utils.ps_PipeBDsc;
                        wc_dia.Th_Magnification = Utils.pd_PipeB_Th_Magnification;

                        Utils._SlmSuccess = true;
                    }
                }
            }

            return wc_dia;
        }
    }
}

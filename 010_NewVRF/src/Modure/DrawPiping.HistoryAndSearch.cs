/*
 * Keeps an undo history of the piping layout and answers questions about the selected indoor units
 * and their branch levels. BackUp2Prv copies g_IndrUnit, g_RbUnit, gdt_RbOption and gdtRow_Outdoor
 * into four parallel lists that share one position, g_HistPointer. The removal paths take the same
 * position out of each list so the lists stay aligned, and they touch g_RbOptionHist only when
 * gi_HrFlag is 1. DoUndo_Histry copies the entry at g_HistPointer back into the live objects, so
 * the pointer must be set before it is called. Range helpers take a first unit and a count, and
 * they use that unit's index as the array position in g_IndrUnit.
 */
namespace NewVRF.Modure
{
    using NewVRF.CustomTool;
    using System;
    using System.Collections.Generic;
    using System.Data;

    public partial class DrawPiping
    {
        /// <summary>
        /// Records the live layout as a new history entry after the current one. Entries after
        /// g_HistPointer are dropped first, so a backup taken after stepping back replaces the
        /// later entries. Each unit is copied into a new IndoorPipeUnit, and its list fields go
        /// into new lists so later edits to the live lists do not reach the snapshot. With
        /// wb_ClickFlg false, the stored selection is cleared. Nothing is recorded when g_dtViwIndr
        /// is null, and its Count, not g_IndrUnit.Length, sets how many units are copied.
        /// </summary>
        public void BackUp2Prv(bool wb_ClickFlg = false)
        {
            this.DeleteHistry(this.g_HistPointer);
            if (this.g_dtViwIndr != null)
            {
                IndoorPipeUnit[] listIndrUnit = new IndoorPipeUnit[this.g_dtViwIndr.Count];
                RBPipeUnit[] listRbUnit = new RBPipeUnit[this.g_dtViwIndr.Count];
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    listIndrUnit[i] = new IndoorPipeUnit(this.g_DrawMode, false);
                    listIndrUnit[i].Text = this.g_IndrUnit[i].Text;
                    listIndrUnit[i].index = this.g_IndrUnit[i].index;
                    listIndrUnit[i].IndoorName = this.g_IndrUnit[i].IndoorName;
                    listIndrUnit[i].Address = this.g_IndrUnit[i].Address;
                    listIndrUnit[i].INDR_Index = this.g_IndrUnit[i].INDR_Index;
                    listIndrUnit[i].ImageControl = this.g_IndrUnit[i].ImageControl;
                    listIndrUnit[i].INDR_ModelCD = this.g_IndrUnit[i].INDR_ModelCD;
                    if (wb_ClickFlg)
                    {
                        listIndrUnit[i].IsClicked = this.g_IndrUnit[i].IsClicked;
                    }
                    else
                    {
                        listIndrUnit[i].IsClicked = false;
                    }
                    // Pipe lengths are stored only when Utils._Series equals the V2 name; in other
                    // series the snapshot keeps the values a new IndoorPipeUnit starts with.
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        listIndrUnit[i].PipeDLngth = this.g_IndrUnit[i].PipeDLngth;
                        List<string> pipeCLengths = new List<string>();
                        pipeCLengths.AddRange(this.g_IndrUnit[i].PipeCLength);
                        listIndrUnit[i].PipeCLength = pipeCLengths;
                        List<string> pipeDXLengths = new List<string>();
                        pipeDXLengths.AddRange(this.g_IndrUnit[i].PipeDXLength);
                        listIndrUnit[i].PipeDXLength = pipeDXLengths;
                    }
                    List<int> danGrNos = new List<int>();
                    danGrNos.AddRange(this.g_IndrUnit[i].DanGrNo);
                    listIndrUnit[i].DanGrNo = danGrNos;
                    // CurrentDan is not copied but set to the deepest level, the last DanGrNo
                    // position; for DanGrNo [1, 3, 2] it becomes 2.
                    listIndrUnit[i].CurrentDan = listIndrUnit[i].DanGrNo.Count - 1;
                    listIndrUnit[i].HdrInfo = this.g_IndrUnit[i].HdrInfo;
                    listIndrUnit[i].HeaderDan = this.g_IndrUnit[i].HeaderDan;
                    // Relay units are copied only in gi_HrFlag 1 mode with g_RbUnit present;
                    // otherwise the array still goes into g_RbHist, with null elements, so its
                    // positions match g_IndrHist.
                    if ((this.gi_HrFlag == 1) && (this.g_RbUnit != null))
                    {
                        listRbUnit[i] = new RBPipeUnit(i, this.g_DrawMode);
                        listRbUnit[i].ConnectIndrNos = this.g_RbUnit[i].ConnectIndrNos;
                        listRbUnit[i].RBinfo = this.g_RbUnit[i].RBinfo;
                        listRbUnit[i].NozzleNo = this.g_RbUnit[i].NozzleNo;
                        listRbUnit[i].RB_Mconnect = this.g_RbUnit[i].RB_Mconnect;
                        listRbUnit[i].CurrentDan = this.g_RbUnit[i].CurrentDan;
                    }
                }
                // An empty DataTable stands in when no option table is copied, but it is stored
                // only in gi_HrFlag 1 mode.
                DataTable item = new DataTable();
                if ((this.gi_HrFlag == 1) && (this.gdt_RbOption != null))
                {
                    item = this.gdt_RbOption.Copy();
                }
                // The size cap runs before the add, so the oldest entry is dropped first and the
                // new one lands at the end.
                this.LimitHistory();
                this.g_IndrHist.Add(listIndrUnit);
                this.g_RbHist.Add(listRbUnit);
                if (this.gi_HrFlag == 1)
                {
                    this.g_RbOptionHist.Add(item);
                }
                // The outdoor row is cloned into a new detached row of the same table by copying
                // ItemArray, so later edits to gdtRow_Outdoor do not change the snapshot. A null
                // is stored when there is no outdoor row, which keeps gdt_OutdrHist aligned with
                // the other lists.
                DataRow row = null;
                if (this.gdtRow_Outdoor != null)
                {
                    row = this.gdtRow_Outdoor.Table.NewRow();
                    row.ItemArray = this.gdtRow_Outdoor.ItemArray;
                }
                this.gdt_OutdrHist.Add(row);
                this.g_HistPointer = this.g_IndrHist.Count - 1;
            }
        }

        /// <summary>
        /// Rewrites the pipe lengths of the current history entry from the live units without
        /// taking a new snapshot, so lengths set after a backup become part of that entry. Unlike
        /// BackUp2Prv, it does this in every series. It does nothing when g_HistPointer is negative
        /// or past the end of g_IndrHist.
        /// </summary>
        public void Set_HistryPipeLength()
        {
            int g_HistPointer = this.g_HistPointer;
            if ((g_HistPointer >= 0) && (this.g_IndrHist.Count > g_HistPointer))
            {
                for (int i = 0; i < this.g_dtViwIndr.Count; i++)
                {
                    this.g_IndrHist[g_HistPointer][i].PipeDLngth = this.g_IndrUnit[i].PipeDLngth;
                    List<string> pipeCLengths = new List<string>();
                    pipeCLengths.AddRange(this.g_IndrUnit[i].PipeCLength);
                    this.g_IndrHist[g_HistPointer][i].PipeCLength = pipeCLengths;
                    List<string> pipeDXLengths = new List<string>();
                    pipeDXLengths.AddRange(this.g_IndrUnit[i].PipeDXLength);
                    this.g_IndrHist[g_HistPointer][i].PipeDXLength = pipeDXLengths;
                }
            }
        }

        /// <summary>
        /// Caps the history once g_HistPointer is above 50 by dropping the oldest entry from each
        /// parallel list. BackUp2Prv then adds one entry and points at it, so the lists settle at
        /// 52 entries. For example, with 52 entries and pointer 51, one entry is removed and one
        /// added, leaving 52 again.
        /// </summary>
        private void LimitHistory()
        {
            if (this.g_HistPointer > 50)
            {
                this.g_IndrHist.RemoveAt(0);
                this.g_RbHist.RemoveAt(0);
                if (this.gi_HrFlag == 1)
                {
                    this.g_RbOptionHist.RemoveAt(0);
                }
                this.gdt_OutdrHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Starts a fresh history holding only the current layout: the clear sets the pointer to 0
        /// and the single snapshot sits at position 0.
        /// </summary>
        public void initHistory()
        {
            this.DeleteHistry();
            this.BackUp2Prv(false);
        }

        /// <summary>
        /// Drops every entry after pi_Pointer, walking from the end so the positions still to be
        /// removed stay valid. Nothing happens when pi_Pointer is negative or already the last
        /// entry. With 5 entries and pi_Pointer 2, positions 4 and 3 are removed and 3 entries
        /// remain.
        /// </summary>
        public void DeleteHistry(int pi_Pointer)
        {
            if ((pi_Pointer >= 0) && ((this.g_IndrHist.Count - 1) > pi_Pointer))
            {
                for (int i = this.g_IndrHist.Count - 1; i > pi_Pointer; i--)
                {
                    this.g_IndrHist.RemoveAt(i);
                    this.g_RbHist.RemoveAt(i);
                    if (this.gi_HrFlag == 1)
                    {
                        this.g_RbOptionHist.RemoveAt(i);
                    }
                    this.gdt_OutdrHist.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Empties all history lists from the end and resets the pointer to 0. g_RbOptionHist is
        /// checked against its own count because it can hold fewer entries than the other lists.
        /// </summary>
        private void DeleteHistry()
        {
            for (int i = this.g_IndrHist.Count; i > 0; i--)
            {
                this.g_IndrHist.RemoveAt(i - 1);
                this.g_RbHist.RemoveAt(i - 1);
                if ((this.gi_HrFlag == 1) && (this.g_RbOptionHist.Count > (i - 1)))
                {
                    this.g_RbOptionHist.RemoveAt(i - 1);
                }
                this.gdt_OutdrHist.RemoveAt(i - 1);
            }
            this.g_HistPointer = 0;
        }

        /// <summary>
        /// Copies the entry at g_HistPointer onto the existing live unit objects rather than
        /// replacing them, so other references to those units see the restored values. Lists are
        /// copied again so later edits do not change the stored entry. CurrentDan is reset to the
        /// deepest level, as in BackUp2Prv. IsClicked is restored as stored, which is false for
        /// entries taken with wb_ClickFlg false.
        /// </summary>
        private void DoUndo_Histry()
        {
            for (int i = 0; i < this.g_dtViwIndr.Count; i++)
            {
                this.g_IndrUnit[i].Text = this.g_IndrHist[this.g_HistPointer][i].Text;
                this.g_IndrUnit[i].index = this.g_IndrHist[this.g_HistPointer][i].index;
                this.g_IndrUnit[i].IndoorName = this.g_IndrHist[this.g_HistPointer][i].IndoorName;
                this.g_IndrUnit[i].Address = this.g_IndrHist[this.g_HistPointer][i].Address;
                this.g_IndrUnit[i].INDR_Index = this.g_IndrHist[this.g_HistPointer][i].INDR_Index;
                this.g_IndrUnit[i].ImageControl = this.g_IndrHist[this.g_HistPointer][i].ImageControl;
                this.g_IndrUnit[i].INDR_ModelCD = this.g_IndrHist[this.g_HistPointer][i].INDR_ModelCD;
                this.g_IndrUnit[i].IsClicked = this.g_IndrHist[this.g_HistPointer][i].IsClicked;
                // Pipe lengths are restored only under the V2 series, matching what BackUp2Prv
                // stored.
                if (Utils._Series == enm_Series.V2.ToString())
                {
                    this.g_IndrUnit[i].PipeDLngth = this.g_IndrHist[this.g_HistPointer][i].PipeDLngth;
                    List<string> pipeCLengths = new List<string>();
                    pipeCLengths.AddRange(this.g_IndrHist[this.g_HistPointer][i].PipeCLength);
                    this.g_IndrUnit[i].PipeCLength = pipeCLengths;
                    List<string> pipeDXLengths = new List<string>();
                    pipeDXLengths.AddRange(this.g_IndrHist[this.g_HistPointer][i].PipeDXLength);
                    this.g_IndrUnit[i].PipeDXLength = pipeDXLengths;
                }
                List<int> danGrNos = new List<int>();
                danGrNos.AddRange(this.g_IndrHist[this.g_HistPointer][i].DanGrNo);
                this.g_IndrUnit[i].DanGrNo = danGrNos;
                this.g_IndrUnit[i].CurrentDan = this.g_IndrUnit[i].DanGrNo.Count - 1;
                this.g_IndrUnit[i].HdrInfo = this.g_IndrHist[this.g_HistPointer][i].HdrInfo;
                this.g_IndrUnit[i].HeaderDan = this.g_IndrHist[this.g_HistPointer][i].HeaderDan;
                if (this.gi_HrFlag == 1)
                {
                    this.g_RbUnit[i].ConnectIndrNos = this.g_RbHist[this.g_HistPointer][i].ConnectIndrNos;
                    this.g_RbUnit[i].RBinfo = this.g_RbHist[this.g_HistPointer][i].RBinfo;
                    this.g_RbUnit[i].NozzleNo = this.g_RbHist[this.g_HistPointer][i].NozzleNo;
                    this.g_RbUnit[i].RB_Mconnect = this.g_RbHist[this.g_HistPointer][i].RB_Mconnect;
                    this.g_RbUnit[i].CurrentDan = this.g_RbHist[this.g_HistPointer][i].CurrentDan;
                }
            }
            // The option table is replaced by a copy of the stored table, so the history entry
            // itself stays unchanged.
            if (this.gi_HrFlag == 1)
            {
                this.gdt_RbOption = this.g_RbOptionHist[this.g_HistPointer].Copy();
            }
            // The outdoor row object is kept and only takes the stored values through ItemArray.
            this.gdtRow_Outdoor.ItemArray = this.gdt_OutdrHist[this.g_HistPointer].ItemArray;
        }

        /// <summary>
        /// Counts the first unbroken run of clicked units in array order and records its first and
        /// last unit; clicked units after a gap are ignored. For clicked flags F, T, T, F, T the
        /// result is 2, with the units at positions 1 and 2 as first and last. When nothing is
        /// clicked, the result is 0 and g_AplFstIndrUnit and g_AplLastIndrUnit keep their earlier
        /// values. The count is also stored in gi_AplIndrNos.
        /// </summary>
        public int Serch_Applicable_IndoorNos()
        {
            int clickedCount = 0;
            if (this.g_IndrUnit != null)
            {
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    if (this.g_IndrUnit[i].IsClicked)
                    {
                        if (clickedCount == 0)
                        {
                            this.g_AplFstIndrUnit = this.g_IndrUnit[i];
                        }
                        this.g_AplLastIndrUnit = this.g_IndrUnit[i];
                        clickedCount++;
                        continue;
                    }
                    if (clickedCount != 0)
                    {
                        break;
                    }
                }
            }
            this.gi_AplIndrNos = clickedCount;
            return clickedCount;
        }

        /// <summary>
        /// Returns the units of the same first clicked run that Serch_Applicable_IndoorNos counts,
        /// without updating any fields. The list is empty when nothing is clicked or g_IndrUnit is
        /// null.
        /// </summary>
        public List<IndoorPipeUnit> Search_Applicable_Indoors()
        {
            List<IndoorPipeUnit> clickedRun = new List<IndoorPipeUnit>();
            if (this.g_IndrUnit != null)
            {
                foreach (IndoorPipeUnit unit in this.g_IndrUnit)
                {
                    if (unit.IsClicked)
                    {
                        clickedRun.Add(unit);
                        continue;
                    }
                    if (clickedRun.Count != 0)
                    {
                        break;
                    }
                }
            }
            return clickedRun;
        }

        /// <summary>
        /// Collects the first clicked run into p_li and reports whether the selection is a single
        /// unbroken run. Once an unclicked unit follows the run, any later clicked unit makes it
        /// return false, with p_li holding only the first run; flags T, F, T give false with one
        /// unit. A null g_IndrUnit gives false with an empty list, and no clicked unit gives true
        /// with an empty list.
        /// </summary>
        public bool Search_Applicable_Indoors(out List<IndoorPipeUnit> p_li)
        {
            p_li = new List<IndoorPipeUnit>();
            if (this.g_IndrUnit == null)
            {
                return false;
            }
            bool runEnded = false;
            foreach (IndoorPipeUnit unit in this.g_IndrUnit)
            {
                if (unit.IsClicked)
                {
                    if (runEnded)
                    {
                        return false;
                    }
                    p_li.Add(unit);
                    continue;
                }
                if (p_li.Count != 0)
                {
                    runEnded = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Sorts p_li in place by ascending index, so the caller's list is reordered. Any
        /// exception, such as from a null list, is caught and reported as false.
        /// </summary>
        public bool SortIndoors(List<IndoorPipeUnit> p_li)
        {
            try
            {
                p_li.Sort((Comparison<IndoorPipeUnit>)((a, b) => a.index - b.index));
            }
            catch (Exception ex)
            {
                Console.WriteLine("SortIndoors: ", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports whether the units sit at consecutive positions, after sorting p_li in place.
        /// Indexes 5, 3, 4 become 3, 4, 5 and pass. Indexes 3, 5 fail at the second item because 5
        /// is not 4, and a repeated index such as 3, 3 also fails. Null or empty lists give false.
        /// </summary>
        public bool IsContinuous(List<IndoorPipeUnit> p_li)
        {
            if ((p_li == null) || ((p_li.Count == 0) || !this.SortIndoors(p_li)))
            {
                return false;
            }
            int index = p_li[0].index;
            for (int i = 0; i < p_li.Count; i++)
            {
                if (p_li[i].index != (index + i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds up INDR_ModelCD of the given units and passes the total through
        /// uc.formatstdDegitDouble with the capacity preference. A null list returns 0.0 without
        /// that call.
        /// </summary>
        public double SumCapaIndoors(List<IndoorPipeUnit> p_li)
        {
            double capaSum = 0.0;
            if (p_li != null)
            {
                foreach (IndoorPipeUnit unit in p_li)
                {
                    capaSum += unit.INDR_ModelCD;
                }
                capaSum = this.uc.formatstdDegitDouble(enm_Preference.enm_Capacity, capaSum);
            }
            return capaSum;
        }

        /// <summary>
        /// Counts matches between the units and the R32 option rows of the current outdoor unit
        /// whose R32Safe text equals the name of p_r32o. Each matching row counts, so a unit with
        /// two such rows adds 2. Returns 0 for a null list and -1 if the loop throws. The Select
        /// call runs before the try, so an error there reaches the caller.
        /// </summary>
        public int NosOptnIndoors(List<IndoorPipeUnit> p_li, enm_R32Safe p_r32o)
        {
            int optionCount = 0;
            if (p_li == null)
            {
                return optionCount;
            }
            DataRow[] rowArray = this.gdt_R32Option.Select(string.Format("Outdr_Index = {0}", this.gs_OutdrIdx));
            try
            {
                foreach (IndoorPipeUnit unit in p_li)
                {
                    foreach (DataRow row in rowArray)
                    {
                        if ((row["INDR_Index"].ToString() == unit.INDR_Index) && (row["R32Safe"].ToString() == p_r32o.ToString()))
                        {
                            optionCount++;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("NosOptnIndoos: ", exception);
                return -1;
            }
            return optionCount;
        }

        /// <summary>
        /// Returns the INDR_Index, converted by Cnvrt_int with 0 as its first argument, of the
        /// first unit in list order that has a ShutValve row for the current outdoor unit. Returns
        /// 0 for a null list, when no unit matches, or when the loop throws.
        /// </summary>
        public int ShutOffID(List<IndoorPipeUnit> p_li)
        {
            int num = 0;
            if (p_li == null)
            {
                return num;
            }
            DataRow[] rowArray = this.gdt_R32Option.Select(string.Format("Outdr_Index = {0}", this.gs_OutdrIdx));
            try
            {
                foreach (IndoorPipeUnit unit in p_li)
                {
                    foreach (DataRow row in rowArray)
                    {
                        if ((row["INDR_Index"].ToString() == unit.INDR_Index) && (row["R32Safe"].ToString() == enm_R32Safe.ShutValve.ToString()))
                        {
                            return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString());
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("NosOptnIndoos: ", exception);
            }
            return num;
        }

        /// <summary>
        /// Searches gdt_ShutOff rather than the R32 option table and returns the converted ID of
        /// the first row matching a unit. Units are taken in list order and rows in table order,
        /// and rows are not filtered by outdoor unit. Returns 0 for a null list, no match or an
        /// exception.
        /// </summary>
        public int ShutOffID_In(List<IndoorPipeUnit> p_li)
        {
            int num = 0;
            if (p_li == null)
            {
                return num;
            }
            try
            {
                foreach (IndoorPipeUnit unit in p_li)
                {
                    foreach (DataRow row in this.gdt_ShutOff.Rows)
                    {
                        if (row["INDR_Index"].ToString() == unit.INDR_Index)
                        {
                            return ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["ID"].ToString());
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("NosOptnIndoos: ", exception);
            }
            return num;
        }

        /// <summary>
        /// Works like Serch_Applicable_IndoorNos but counts only clicked units whose FutureFlag is
        /// 0, and stores that count in gi_AplIndrNos without setting the first and last unit. The
        /// run ends only at an unclicked unit after a counted unit, so clicked units with a nonzero
        /// FutureFlag do not end the scan. For example, clicked future, unclicked, clicked real
        /// gives 1.
        /// </summary>
        public int Serch_Real_IndoorNos()
        {
            int realCount = 0;
            if (this.g_IndrUnit != null)
            {
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    if (this.g_IndrUnit[i].IsClicked)
                    {
                        if (this.g_IndrUnit[i].FutureFlag == 0)
                        {
                            realCount++;
                        }
                        continue;
                    }
                    if (realCount != 0)
                    {
                        break;
                    }
                }
            }
            this.gi_AplIndrNos = realCount;
            return realCount;
        }

        /// <summary>
        /// Moves the single selected unit by pi_UpDown positions by swapping its data with the unit
        /// at the target position. It does nothing unless exactly one unit is selected and the
        /// target lies between 0 and g_dtViwIndr.Count - 1. The unit objects stay where they are.
        /// Fields not swapped here, such as index, DanGrNo, HdrInfo and pipe lengths, stay with the
        /// position, so the branch layout is unchanged while the unit data moves. IsClicked is
        /// swapped too, so the selection follows the moved unit.
        /// </summary>
        public void changeOrder(int pi_UpDown)
        {
            // This temporary unit only holds the selected unit's values during the three-way swap.
            IndoorPipeUnit unit = new IndoorPipeUnit(this.g_DrawMode, true);
            if (this.Serch_Applicable_IndoorNos() == 1)
            {
                IndoorPipeUnit g_AplFstIndrUnit = this.g_AplFstIndrUnit;
                int index = g_AplFstIndrUnit.index;
                int targetIndex = index + pi_UpDown;
                if ((targetIndex >= 0) && (targetIndex < this.g_dtViwIndr.Count))
                {
                    IndoorPipeUnit targetUnit = this.g_IndrUnit[targetIndex];
                    // The view table gets 1-based orders first. With the selected unit at 2 and
                    // pi_UpDown -1, its row gets CnectOrder 2 and the target unit's row gets 3.
                    this.changeViewOrder(g_AplFstIndrUnit.INDR_Index, targetIndex, targetUnit.INDR_Index, index);
                    unit.Text = g_AplFstIndrUnit.Text;
                    unit.INDR_Index = g_AplFstIndrUnit.INDR_Index;
                    unit.Address = g_AplFstIndrUnit.Address;
                    unit.IndoorName = g_AplFstIndrUnit.IndoorName;
                    unit.INDR_Model = g_AplFstIndrUnit.INDR_Model;
                    unit.ImageControl = g_AplFstIndrUnit.ImageControl;
                    unit.IsClicked = g_AplFstIndrUnit.IsClicked;
                    unit.CoolingHeating = g_AplFstIndrUnit.CoolingHeating;
                    unit.FutureFlag = g_AplFstIndrUnit.FutureFlag;
                    unit.INDR_Type = g_AplFstIndrUnit.INDR_Type;
                    unit.INDR_ModelCD = g_AplFstIndrUnit.INDR_ModelCD;
                    unit.DXkit_RatedTC = g_AplFstIndrUnit.DXkit_RatedTC;
                    g_AplFstIndrUnit.Text = targetUnit.Text;
                    g_AplFstIndrUnit.INDR_Index = targetUnit.INDR_Index;
                    g_AplFstIndrUnit.Address = targetUnit.Address;
                    g_AplFstIndrUnit.IndoorName = targetUnit.IndoorName;
                    g_AplFstIndrUnit.INDR_Model = targetUnit.INDR_Model;
                    g_AplFstIndrUnit.ImageControl = targetUnit.ImageControl;
                    g_AplFstIndrUnit.IsClicked = targetUnit.IsClicked;
                    g_AplFstIndrUnit.CoolingHeating = targetUnit.CoolingHeating;
                    g_AplFstIndrUnit.FutureFlag = targetUnit.FutureFlag;
                    g_AplFstIndrUnit.INDR_Type = targetUnit.INDR_Type;
                    g_AplFstIndrUnit.INDR_ModelCD = targetUnit.INDR_ModelCD;
                    g_AplFstIndrUnit.DXkit_RatedTC = targetUnit.DXkit_RatedTC;
                    targetUnit.Text = unit.Text;
                    targetUnit.INDR_Index = unit.INDR_Index;
                    targetUnit.Address = unit.Address;
                    targetUnit.IndoorName = unit.IndoorName;
                    targetUnit.INDR_Model = unit.INDR_Model;
                    targetUnit.ImageControl = unit.ImageControl;
                    targetUnit.IsClicked = unit.IsClicked;
                    targetUnit.CoolingHeating = unit.CoolingHeating;
                    targetUnit.FutureFlag = unit.FutureFlag;
                    targetUnit.INDR_Type = unit.INDR_Type;
                    targetUnit.INDR_ModelCD = unit.INDR_ModelCD;
                    targetUnit.DXkit_RatedTC = unit.DXkit_RatedTC;
                    // Receives the selected unit's old 1-based position, 3 in the example above,
                    // together with the step.
                    this.Incriment_RBOption(index + 1, pi_UpDown);
                }
            }
        }

        /// <summary>
        /// Runs the header check of AbleAddHeader on each unit in array order; a failed check can
        /// release headers before later units are checked.
        /// </summary>
        private void HeaderCorrespondence()
        {
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                this.AbleAddHeader(this.g_IndrUnit[i]);
            }
        }

        /// <summary>
        /// For a unit on a header, gathers its group at its deepest level and checks whether a
        /// header model exists for that group's total capacity. The scan starts at position
        /// lastGrNo - 1, treating the group number as the 1-based position of the group's first
        /// unit; for DanGrNo [1, 3] it starts at array position 2. It stops at the first unit whose
        /// depth or last group number differs. HeaderDan values above that depth are reduced to it.
        /// The header kind is 1, or 2 for more than 6 units.
        /// </summary>
        private void AbleAddHeader(IndoorPipeUnit p_Indr)
        {
            if (p_Indr.HdrInfo != 0)
            {
                int unitNos = 0;
                int lastDan = p_Indr.DanGrNo.Count - 1;
                int lastGrNo = p_Indr.DanGrNo[lastDan];
                double sumModelCD = 0.0;
                for (int i = lastGrNo - 1; i < this.g_IndrUnit.Length; i++)
                {
                    if ((this.g_IndrUnit[i].DanGrNo.Count - 1) != lastDan)
                    {
                        break;
                    }
                    if (this.g_IndrUnit[i].DanGrNo[this.g_IndrUnit[i].DanGrNo.Count - 1] != lastGrNo)
                    {
                        break;
                    }
                    sumModelCD += this.g_IndrUnit[i].INDR_ModelCD;
                    unitNos++;
                    if (lastDan < this.g_IndrUnit[i].HeaderDan)
                    {
                        this.g_IndrUnit[i].HeaderDan = lastDan;
                    }
                }
                if (sumModelCD > 0.0)
                {
                    int hdrInfo = 1;
                    if (unitNos > 6)
                    {
                        hdrInfo = 2;
                    }
                    // A "@@@" result releases this group's header; then g_Engine is set to 1
                    // before Engine_AfterTreatment and Engine_Treatment(false) run, in that order.
                    if (this.CM.get_HeaderModel(hdrInfo, sumModelCD) == "@@@")
                    {
                        this.Release_Header(lastGrNo);
                        this.g_Engine = 1;
                        this.Engine_AfterTreatment(p_Indr);
                        this.Engine_Treatment(false);
                    }
                }
            }
        }

        /// <summary>
        /// True only when the first unit has a header and every unit has exactly two DanGrNo
        /// entries with group 1 at level 1, so all units hang off one group. g_IndrUnit must be
        /// non-null and non-empty.
        /// </summary>
        public bool IsConnectHeaderOnly()
        {
            bool headerOnly = false;
            if (this.g_IndrUnit[0].HdrInfo != 0)
            {
                headerOnly = true;
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    int lastDan = this.g_IndrUnit[i].DanGrNo.Count - 1;
                    if (lastDan != 1)
                    {
                        headerOnly = false;
                        break;
                    }
                    if (this.g_IndrUnit[i].DanGrNo[lastDan] != 1)
                    {
                        headerOnly = false;
                        break;
                    }
                }
            }
            return headerOnly;
        }

        /// <summary>
        /// Same test, except that units for which DA.Is_Connect_EVKit reports true on INDR_Model
        /// must sit one level deeper. Such a unit needs three DanGrNo entries and a last group
        /// number equal to its 1-based position; a kit unit at position 3 needs DanGrNo[2] equal to
        /// 4.
        /// </summary>
        public bool IsConnectHeaderOnly_EVKit()
        {
            bool headerOnly = false;
            if (this.g_IndrUnit[0].HdrInfo != 0)
            {
                headerOnly = true;
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    int lastDan = this.g_IndrUnit[i].DanGrNo.Count - 1;
                    if (this.DA.Is_Connect_EVKit(this.g_IndrUnit[i].INDR_Model))
                    {
                        if (lastDan != 2)
                        {
                            headerOnly = false;
                            break;
                        }
                        if (this.g_IndrUnit[i].DanGrNo[lastDan] != (i + 1))
                        {
                            headerOnly = false;
                            break;
                        }
                        continue;
                    }
                    if (lastDan != 1)
                    {
                        headerOnly = false;
                        break;
                    }
                    if (this.g_IndrUnit[i].DanGrNo[lastDan] != 1)
                    {
                        headerOnly = false;
                        break;
                    }
                }
            }
            return headerOnly;
        }

        /// <summary>
        /// Checks whether all units share header group 1 at the header level, which is 1 when
        /// gi_HrFlag is 0 and 0 otherwise. The first unit must have HeaderDan equal to that level
        /// and an empty SPInfo. Each unit then needs a DanGrNo entry at that level equal to 1, and
        /// a HdrInfo of 1 or 2.
        /// </summary>
        public bool IsConnectHeaderatDrawBfore()
        {
            if (this.g_IndrUnit == null)
            {
                return false;
            }
            bool headerConnected = false;
            int headerDan = 0;
            if (this.gi_HrFlag == 0)
            {
                headerDan = 1;
            }
            if ((this.g_IndrUnit[0].HeaderDan == headerDan) && (this.g_IndrUnit[0].SPInfo.Count == 0))
            {
                headerConnected = true;
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    if (this.g_IndrUnit[i].DanGrNo.Count <= headerDan)
                    {
                        headerConnected = false;
                        break;
                    }
                    if (this.g_IndrUnit[i].DanGrNo[headerDan] != 1)
                    {
                        headerConnected = false;
                        break;
                    }
                    if ((this.g_IndrUnit[i].HdrInfo < 1) || (this.g_IndrUnit[i].HdrInfo > 2))
                    {
                        headerConnected = false;
                        break;
                    }
                }
            }
            return headerConnected;
        }

        /// <summary>
        /// Same test as IsConnectHeaderatDrawBfore, except that the first unit's SPInfo must be
        /// non-empty with 0 as its first entry.
        /// </summary>
        public bool IsConnectHeaderatDraw()
        {
            if (this.g_IndrUnit == null)
            {
                return false;
            }
            bool headerConnected = false;
            int headerDan = 0;
            if (this.gi_HrFlag == 0)
            {
                headerDan = 1;
            }
            if (((this.g_IndrUnit[0].HeaderDan == headerDan) && (this.g_IndrUnit[0].SPInfo.Count > 0)) && (this.g_IndrUnit[0].SPInfo[0] == 0))
            {
                headerConnected = true;
                for (int i = 0; i < this.g_IndrUnit.Length; i++)
                {
                    if (this.g_IndrUnit[i].DanGrNo.Count <= headerDan)
                    {
                        headerConnected = false;
                        break;
                    }
                    if (this.g_IndrUnit[i].DanGrNo[headerDan] != 1)
                    {
                        headerConnected = false;
                        break;
                    }
                    if ((this.g_IndrUnit[i].HdrInfo < 1) || (this.g_IndrUnit[i].HdrInfo > 2))
                    {
                        headerConnected = false;
                        break;
                    }
                }
            }
            return headerConnected;
        }

        /// <summary>
        /// Writes 1-based CnectOrder values for two indoor units into the view rows: pi_Ordr1 + 1
        /// for ps_IndrIdx1 and pi_Ordr2 + 1 for ps_IndrIdx2. The loop stops after two writes, so
        /// only the first matching rows change. If both indexes are the same, one row takes both
        /// writes in turn, ends with pi_Ordr2 + 1, and the loop stops there.
        /// </summary>
        private void changeViewOrder(string ps_IndrIdx1, int pi_Ordr1, string ps_IndrIdx2, int pi_Ordr2)
        {
            int updatedRows = 0;
            for (int i = 0; i < this.g_dtViwIndr.Count; i++)
            {
                if (this.g_dtViwIndr[i]["INDR_Index"].ToString() == ps_IndrIdx1)
                {
                    this.g_dtViwIndr[i]["CnectOrder"] = pi_Ordr1 + 1;
                    updatedRows++;
                }
                if (this.g_dtViwIndr[i]["INDR_Index"].ToString() == ps_IndrIdx2)
                {
                    this.g_dtViwIndr[i]["CnectOrder"] = pi_Ordr2 + 1;
                    updatedRows++;
                }
                if (updatedRows > 1)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Sets CnectOrder of the view rows to each unit's 1-based position in g_IndrUnit. Only the
        /// first row whose INDR_Index matches is updated, and rows with no matching unit keep their
        /// value.
        /// </summary>
        private void changeViewOrder_Hr()
        {
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < this.g_dtViwIndr.Count; j++)
                {
                    if (this.g_IndrUnit[i].INDR_Index == this.g_dtViwIndr[j]["INDR_Index"].ToString())
                    {
                        this.g_dtViwIndr[j]["CnectOrder"] = i + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Like changeViewOrder_Hr, but takes the order from each unit's index field plus 1 rather
        /// than from its array position, so the two differ when index and position disagree.
        /// </summary>
        public void changeViewOrder()
        {
            for (int i = 0; i < this.g_IndrUnit.Length; i++)
            {
                for (int j = 0; j < this.g_dtViwIndr.Count; j++)
                {
                    if (this.g_dtViwIndr[j]["INDR_Index"].ToString() == this.g_IndrUnit[i].INDR_Index.ToString())
                    {
                        this.g_dtViwIndr[j]["CnectOrder"] = this.g_IndrUnit[i].index + 1;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the largest CurrentDan over pi_Nos units from p_FstIndrUnit.index when pi_Kind
        /// is 0, and the smallest otherwise; levels 2, 4, 3 give 4 and 2. The maximum starts at 0
        /// and the minimum at 100, so pi_Nos 0 gives 0 or 100. A null g_IndrUnit gives 0 for either
        /// kind.
        /// </summary>
        public int getMaxMinDan(int pi_Kind, IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int extremeDan = 0;
            if (this.g_IndrUnit != null)
            {
                if (pi_Kind != 0)
                {
                    extremeDan = 100;
                }
                for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
                {
                    if (pi_Kind == 0)
                    {
                        if (this.g_IndrUnit[i].CurrentDan > extremeDan)
                        {
                            extremeDan = this.g_IndrUnit[i].CurrentDan;
                        }
                        continue;
                    }
                    if (this.g_IndrUnit[i].CurrentDan < extremeDan)
                    {
                        extremeDan = this.g_IndrUnit[i].CurrentDan;
                    }
                }
            }
            return extremeDan;
        }

        /// <summary>
        /// Returns two maxima over the range. Entry 0 is the deepest relay level, and entry 1 is
        /// the largest gap between a unit's CurrentDan and its relay's CurrentDan. Both start at 0,
        /// so negative gaps never show. Indoor levels 3 and 4 with relay levels 1 and 3 give gaps 2
        /// and 1, so the result is [3, 2]. A null g_RbUnit gives [0, 0].
        /// </summary>
        public int[] Hr_getMaxDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int[] maxDans = new int[2];
            if (this.g_RbUnit != null)
            {
                for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
                {
                    int danGap = this.g_IndrUnit[i].CurrentDan - this.g_RbUnit[i].CurrentDan;
                    if (this.g_RbUnit[i].CurrentDan > maxDans[0])
                    {
                        maxDans[0] = this.g_RbUnit[i].CurrentDan;
                    }
                    if (danGap > maxDans[1])
                    {
                        maxDans[1] = danGap;
                    }
                }
            }
            return maxDans;
        }

        /// <summary>
        /// Counterpart of Hr_getMaxDan that returns the smallest relay level and the smallest gap.
        /// Both entries start at the same large value, which remains when pi_Nos is 0. Unlike
        /// Hr_getMaxDan, it needs g_RbUnit to be non-null.
        /// </summary>
        public int[] Hr_getMinDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            int[] minDans = new int[] { 0x3e7, 0x3e7 };
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                int danGap = this.g_IndrUnit[i].CurrentDan - this.g_RbUnit[i].CurrentDan;
                if (this.g_RbUnit[i].CurrentDan < minDans[0])
                {
                    minDans[0] = this.g_RbUnit[i].CurrentDan;
                }
                if (danGap < minDans[1])
                {
                    minDans[1] = danGap;
                }
            }
            return minDans;
        }

        /// <summary>
        /// True when any unit in the range has a single DanGrNo entry, that is, it has only level
        /// 0.
        /// </summary>
        private bool Has0Dan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool matchFound = false;
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                if (this.g_IndrUnit[i].DanGrNo.Count == 1)
                {
                    matchFound = true;
                    break;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// True when any relay unit from position pi_idx over pi_Nos units has RBinfo 2; the range
        /// is given by position, not by a unit.
        /// </summary>
        public bool HasRbMulti(int pi_idx, int pi_Nos)
        {
            bool matchFound = false;
            for (int i = pi_idx; i < (pi_idx + pi_Nos); i++)
            {
                if (this.g_RbUnit[i].RBinfo == 2)
                {
                    matchFound = true;
                    break;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// Same scan as HasRbMulti, looking for RBinfo 0.
        /// </summary>
        public bool HasRbSingle(int pi_idx, int pi_Nos)
        {
            bool matchFound = false;
            for (int i = pi_idx; i < (pi_idx + pi_Nos); i++)
            {
                if (this.g_RbUnit[i].RBinfo == 0)
                {
                    matchFound = true;
                    break;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// True when any unit in the range has a nonzero HdrInfo.
        /// </summary>
        public bool HasHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool matchFound = false;
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                if (this.g_IndrUnit[i].HdrInfo != 0)
                {
                    matchFound = true;
                    break;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// True when every unit in the range has a nonzero HdrInfo; an empty range gives true.
        /// </summary>
        public bool AllIndoor_Header(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool allHeader = true;
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                if (this.g_IndrUnit[i].HdrInfo == 0)
                {
                    allHeader = false;
                    break;
                }
            }
            return allHeader;
        }

        /// <summary>
        /// Reports whether any unit in the range has a header, and sets flags in wb_out by
        /// comparing header and relay levels. Entry 0 is set when a header's HeaderDan is smaller
        /// than its relay's CurrentDan; entry 1 is set otherwise, including equal levels. All units
        /// are checked, so both entries can be true.
        /// </summary>
        public bool Hr_HasHeader(IndoorPipeUnit p_FstIndrUnit, int pi_Nos, out bool[] wb_out)
        {
            bool matchFound = false;
            wb_out = new bool[2];
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                if (this.g_IndrUnit[i].HdrInfo != 0)
                {
                    if (this.g_IndrUnit[i].HeaderDan < this.g_RbUnit[i].CurrentDan)
                    {
                        wb_out[0] = true;
                    }
                    else
                    {
                        wb_out[1] = true;
                    }
                    matchFound = true;
                }
            }
            return matchFound;
        }

        /// <summary>
        /// Gives the unit's offset within its group at level pi_Dan, measured from the group's
        /// first unit; a unit at index 6 in a group starting at 4 gets 2.
        /// </summary>
        private int getOrderofGroup(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            IndoorPipeUnit unit = this.Get_FstIndoor(p_IndrUnit.DanGrNo[pi_Dan], pi_Dan);
            return (p_IndrUnit.index - unit.index);
        }

        /// <summary>
        /// True when the unit is the last one of its group at level pi_Dan, compared by index.
        /// </summary>
        private bool IslastIndrofOrderofGroup(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            IndoorPipeUnit unit = this.Get_GrLastIndoor(p_IndrUnit.DanGrNo[pi_Dan], pi_Dan);
            if (p_IndrUnit.index == unit.index)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the unit's offset in its group, except that the group's last unit gets 5 when
        /// pi_HdrInfo is 1 and 7 when it is 2; any other pi_HdrInfo keeps the offset. A last unit
        /// at offset 2 with pi_HdrInfo 2 gives 7.
        /// </summary>
        private int get_realHeaderOrder(IndoorPipeUnit p_IndrUnit, int pi_Dan, int pi_HdrInfo)
        {
            int orderofGroup = this.getOrderofGroup(p_IndrUnit, pi_Dan);
            if (this.IslastIndrofOrderofGroup(p_IndrUnit, pi_Dan))
            {
                if (pi_HdrInfo == 1)
                {
                    orderofGroup = 5;
                }
                else if (pi_HdrInfo == 2)
                {
                    orderofGroup = 7;
                }
            }
            return orderofGroup;
        }

        /// <summary>
        /// Reports whether some unit after the end of this unit's group at level pi_Dan still
        /// belongs to the same parent group at level pi_Dan - 1, so pi_Dan must be at least 1. The
        /// last unit comes from the Get_GrLastIndoor overload that also takes the unit, with the
        /// level first. Later units too shallow to have a level pi_Dan - 1 entry are skipped.
        /// </summary>
        private bool HasBehindUnit_ThisGr(IndoorPipeUnit p_IndrUnit, int pi_Dan)
        {
            bool matchFound = false;
            IndoorPipeUnit unit = this.Get_GrLastIndoor(pi_Dan, p_IndrUnit.DanGrNo[pi_Dan], p_IndrUnit);
            if (this.g_dtViwIndr.Count > (unit.index + 1))
            {
                int parentGrNo = p_IndrUnit.DanGrNo[pi_Dan - 1];
                for (int i = unit.index + 1; i < this.g_dtViwIndr.Count; i++)
                {
                    if ((this.g_IndrUnit[i].DanGrNo.Count > (pi_Dan - 1)) && (this.g_IndrUnit[i].DanGrNo[pi_Dan - 1] == parentGrNo))
                    {
                        matchFound = true;
                        break;
                    }
                }
            }
            return matchFound;
        }

        /// <summary>
        /// True when the deepest and shallowest CurrentDan in the range differ by more than one
        /// level: levels 1 and 3 give true, 2 and 3 give false.
        /// </summary>
        private bool IsMore2Dan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool spansMore = false;
            int maxDan = this.getMaxMinDan(0, p_FstIndrUnit, pi_Nos);
            int minDan = this.getMaxMinDan(1, p_FstIndrUnit, pi_Nos);
            if ((maxDan - minDan) > 1)
            {
                spansMore = true;
            }
            return spansMore;
        }

        /// <summary>
        /// True when no unit in the range has a larger CurrentDan than the first unit; levels 3, 2,
        /// 3 give true and 2, 3 give false.
        /// </summary>
        private bool IsUpperSireamMoreDan(IndoorPipeUnit p_FstIndrUnit, int pi_Nos)
        {
            bool firstIsDeepest = true;
            for (int i = p_FstIndrUnit.index; i < (p_FstIndrUnit.index + pi_Nos); i++)
            {
                if (p_FstIndrUnit.CurrentDan < this.g_IndrUnit[i].CurrentDan)
                {
                    firstIsDeepest = false;
                    break;
                }
            }
            return firstIsDeepest;
        }
    }
}

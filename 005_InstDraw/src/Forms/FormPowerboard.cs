/*
 * Edits either the list of power boards or the breakers of one board, as chosen by Board_Breaker
 * before the form loads. Both tables are read once in OnLoad into local copies. Add and Remove
 * change only these copies and refresh the list through FillList, and Commit writes both tables
 * back whole.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw.Forms
{
    /// <summary>
    /// The power boards (Board_Breaker PowerBoard) or a board's breakers (PowerBreak) of the power
    /// wiring: numbers are added after the last one or removed (a board with its breakers). OK
    /// writes D_Powerboard and D_Powerbreaker, which the layout page's lists read again.
    /// </summary>
    public class FormPowerboard : DrawDialog_Form
    {
        private const int Group = 37;
        /// <summary>
        /// Set before the form is shown; OnLoad and IsBoard read it to pick board or breaker mode.
        /// </summary>
        public int Board_Breaker;

        private DataTable boards;
        private DataTable breakers;
        private ComboBox combo_Board = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Name = "combo_Board" };
        private ListBox listBox_Items = new ListBox { Width = 200, Height = 160, Name = "listBox_Items" };

        protected override void OnLoad(EventArgs e)
        {
            bool board = Board_Breaker == (int)enmBoard_Breaker.PowerBoard;
            Text = Lang(Group, board ? 1 : 2);
            boards = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerboard", "BoardIndex");
            breakers = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_Powerbreaker", "BoardIndex, BreakerIndex");
            // The tables carry these source names when Commit hands them to DEL_INS_D_DRW_Table.
            boards.TableName = "D_Powerboard";
            breakers.TableName = "D_Powerbreaker";
            if (!board)
            {
                foreach (DataRow row in boards.Rows) combo_Board.Items.Add(Convert.ToInt32(row["BoardIndex"]));
                AddRow(Lang(Group, 3), combo_Board);
                // The handler is attached before the first board is selected, so that selection
                // already fills the breaker list.
                combo_Board.SelectedIndexChanged += (s, ev) => FillList();
                if (combo_Board.Items.Count > 0) combo_Board.SelectedIndex = 0;
            }
            AddRow(Lang(Group, board ? 3 : 4), listBox_Items);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true };
            Button add = new Button { Text = Lang(Group, 5), Name = "button_Add" };
            Button remove = new Button { Text = Lang(Group, 6), Name = "button_Remove" };
            add.Click += (s, ev) => AddItem();
            remove.Click += (s, ev) => RemoveItem();
            buttons.Controls.Add(add);
            buttons.Controls.Add(remove);
            AddRow("", buttons);
            // Fills the list in board mode. In breaker mode with no boards, it leaves the list
            // empty, since SelectedBoard is 0.
            FillList();
            base.OnLoad(e);
        }

        private bool IsBoard { get { return Board_Breaker == (int)enmBoard_Breaker.PowerBoard; } }

        /// <summary>
        /// Combo items are boxed ints added in OnLoad, so the cast holds; 0 means no board is
        /// selected.
        /// </summary>
        private int SelectedBoard { get { return combo_Board.SelectedItem == null ? 0 : (int)combo_Board.SelectedItem; } }

        private void FillList()
        {
            listBox_Items.Items.Clear();
            if (IsBoard)
                foreach (DataRow row in boards.Select("", "BoardIndex")) listBox_Items.Items.Add(Convert.ToInt32(row["BoardIndex"]));
            else
                foreach (DataRow row in breakers.Select("BoardIndex=" + SelectedBoard, "BreakerIndex")) listBox_Items.Items.Add(Convert.ToInt32(row["BreakerIndex"]));
        }

        /// <summary>
        /// Returns one more than the highest number, and at least 1. Numbers 1, 2 and 5 give 6, and
        /// no rows give 1; gaps are not reused.
        /// </summary>
        private static int NextIndex(DataRow[] rows, string column)
        {
            int next = 1;
            foreach (DataRow row in rows) next = Math.Max(next, Convert.ToInt32(row[column]) + 1);
            return next;
        }

        private void AddItem()
        {
            if (IsBoard)
            {
                DataRow row = boards.NewRow();
                row["BoardIndex"] = NextIndex(boards.Select(), "BoardIndex");
                boards.Rows.Add(row);
            }
            else
            {
                // With no board chosen, a breaker has nothing to belong to, so nothing is added.
                if (SelectedBoard == 0) return;
                DataRow row = breakers.NewRow();
                row["BoardIndex"] = SelectedBoard;
                row["BreakerIndex"] = NextIndex(breakers.Select("BoardIndex=" + SelectedBoard), "BreakerIndex");
                breakers.Rows.Add(row);
            }
            FillList();
            // The new number is the highest, and FillList sorts by number, so the last item is the
            // one just added.
            listBox_Items.SelectedIndex = listBox_Items.Items.Count - 1;
        }

        private void RemoveItem()
        {
            if (listBox_Items.SelectedItem == null) return;
            int index = (int)listBox_Items.SelectedItem;
            // In board mode the filter matches all of that board's breakers, which are removed
            // with the board. In breaker mode it matches the one breaker only, and the boards are
            // left alone.
            string filter = IsBoard ? "BoardIndex=" + index : string.Format("BoardIndex={0} AND BreakerIndex={1}", SelectedBoard, index);
            foreach (DataRow row in breakers.Select(filter)) breakers.Rows.Remove(row);
            if (IsBoard) foreach (DataRow row in boards.Select(filter)) boards.Rows.Remove(row);
            FillList();
        }

        protected override bool Commit()
        {
            // Both tables are written in either mode, because removing a board also removes its
            // breakers.
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(boards);
            STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(breakers);
            return true;
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Inst_Draw.Module;
using STC_GLB = Inst_Draw.Module.ClsSTC_GLB.STC_GLB;

namespace Inst_Draw
{
    /// <summary>
    /// The frame of the drawing screen's dialogs: a fixed dialog with its fields in rows of label
    /// and control, OK and Cancel at the bottom. Texts come from the language table
    /// (Get_Language(display, 2, the dialog's group, position)); OK and Cancel from group 29.
    /// OK closes with DialogResult.OK only when Commit takes the entries.
    /// </summary>
    public class DrawDialog_Form : Form
    {
        protected TableLayoutPanel table_Fields = new TableLayoutPanel();
        protected FlowLayoutPanel panel_Buttons = new FlowLayoutPanel();
        protected Button button_OK = new Button();
        protected Button button_Cancel = new Button();
        private TableLayoutPanel table_Root = new TableLayoutPanel();

        protected DrawDialog_Form()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            table_Fields.AutoSize = true;
            table_Fields.ColumnCount = 2;
            panel_Buttons.AutoSize = true;
            panel_Buttons.FlowDirection = FlowDirection.RightToLeft;
            panel_Buttons.Anchor = AnchorStyles.Right;
            table_Root.AutoSize = true;
            table_Root.ColumnCount = 1;
            table_Root.Location = new Point(8, 8);
            button_OK.Name = "button_OK";
            button_OK.Text = Lang(29, 1);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Text = Lang(29, 2);
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_OK.Click += (s, e) => { if (Commit()) { DialogResult = DialogResult.OK; Close(); } };
            panel_Buttons.Controls.Add(button_Cancel);
            panel_Buttons.Controls.Add(button_OK);
            table_Root.Controls.Add(table_Fields);
            table_Root.Controls.Add(panel_Buttons);
            Controls.Add(table_Root);
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
        }

        /// <summary>The dialog fits its fields and buttons (the subclasses add their fields before).</summary>
        protected override void OnLoad(EventArgs e)
        {
            Size size = table_Root.PreferredSize;
            ClientSize = new Size(size.Width + 24, size.Height + 24);
            base.OnLoad(e);
        }

        /// <summary>Takes the entries; false keeps the dialog open.</summary>
        protected virtual bool Commit()
        {
            return true;
        }

        /// <summary>A text of the drawing program's screens (Kind 2) of the group and position.</summary>
        internal static string Lang(int pi_Group, int pi_Pos)
        {
            return STC_GLB.mgo_Dba.Get_Language(Utils._Lang_DispNo, 2, pi_Group, pi_Pos);
        }

        /// <summary>
        /// True with the number of a box that must hold one above 0; else the suite's number box
        /// message for the item, and the box takes the focus.
        /// </summary>
        protected static bool IsPositive(TextBox p_Box, string ps_Item, out double pd_Value)
        {
            if (!double.TryParse(p_Box.Text, out pd_Value))
                Utils.ShowErrorMessage(NewVRF.Utils.get_ErrorMessage(NewVRF.ErrorMessageType.FormatNotCorrect, ps_Item));
            else if (pd_Value <= 0)
                Utils.ShowErrorMessage(NewVRF.Utils.get_ErrorMessage(NewVRF.ErrorMessageType.BiggerThenZero1, ps_Item));
            else
                return true;
            p_Box.Focus();
            return false;
        }

        /// <summary>Adds a row of a label and its control to the fields.</summary>
        protected T AddRow<T>(string ps_Label, T p_Control) where T : Control
        {
            Label label = new Label();
            label.Text = ps_Label;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            p_Control.Anchor = AnchorStyles.Left;
            table_Fields.Controls.Add(label);
            table_Fields.Controls.Add(p_Control);
            return p_Control;
        }

        /// <summary>Adds a control as wide as the dialog below the fields.</summary>
        protected void AddWide(Control p_Control)
        {
            table_Root.Controls.Add(p_Control);
            table_Root.Controls.SetChildIndex(p_Control, table_Root.Controls.Count - 2);
        }

        /// <summary>A list of the drawing's colours (the indexes DrawClass.get_Color knows), the index selected.</summary>
        internal static ComboBox NewColorCombo(int pi_Selected)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            combo.Width = 120;
            for (int i = 0; i <= 28; i++) combo.Items.Add(i);
            combo.DrawItem += (s, e) =>
            {
                e.DrawBackground();
                if (e.Index < 0) return;
                using (SolidBrush brush = new SolidBrush(DrawClass.get_Color(e.Index)))
                {
                    Rectangle r = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Width - 4, e.Bounds.Height - 4);
                    e.Graphics.FillRectangle(brush, r);
                    e.Graphics.DrawRectangle(Pens.Gray, r);
                }
            };
            combo.SelectedIndex = pi_Selected >= 0 && pi_Selected <= 28 ? pi_Selected : 0;
            return combo;
        }

        internal static NumericUpDown NewNumber(decimal pd_Min, decimal pd_Max, decimal pd_Value, int pi_Decimals = 0)
        {
            NumericUpDown num = new NumericUpDown();
            num.Minimum = pd_Min;
            num.Maximum = pd_Max;
            num.DecimalPlaces = pi_Decimals;
            num.Increment = pi_Decimals == 0 ? 1 : 0.1m;
            num.Value = Math.Max(pd_Min, Math.Min(pd_Max, pd_Value));
            return num;
        }

        internal static ComboBox NewList(int pi_Selected, params string[] items)
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // A text the language table lacks is shown by its place, so the choices stay apart.
            for (int i = 0; i < items.Length; i++) combo.Items.Add(items[i] != "" ? items[i] : (i + 1).ToString());
            combo.SelectedIndex = pi_Selected >= 0 && pi_Selected < items.Length ? pi_Selected : 0;
            return combo;
        }
    }

    /// <summary>
    /// The frame of the drawing screen's tool windows (the f_* panels): a small window kept
    /// above the drawing screen; closing it hides it.
    /// </summary>
    public class DrawPanel_Form : Form
    {
        protected DrawPanel_Form()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 260);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && !Modal)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        /// <summary>A read-only grid filling the window.</summary>
        internal static DataGridView NewGrid()
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            return grid;
        }
    }
}

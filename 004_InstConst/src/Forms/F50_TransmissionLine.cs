/*
 * Builds a grid that shows, for each VRF system, how many lines of each controller and converter
 * type are connected and how many are not. Load styles the grid and calls disp_ControllerInfo.
 * That method reads the controller and converter lists and the D_VRF_System and D_VRF_Controller
 * tables, adds one column per type, and records each column's controller ID in pDictCtrlList.
 * setControllerInfo then reads D_SA_Node, fills two rows per VRF system through getCtrlID_Connect,
 * and writes column sums into row 0. The DataViews are shared fields whose RowFilter is rewritten
 * for every count, so counts are computed one at a time.
 */
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    /// <summary>
    /// 伝送線路表示画面
    /// </summary>
    public partial class F50_TransmissionLine : Base_Form
    {

        #region 宣言部
        #region F_Datasetで使用する変数
        /// <summary>
        /// Controller and converter lists loaded once in disp_ControllerInfo. getCtrlID_Connect
        /// later replaces dView_Ctrl's "DispOrder &gt; 0" filter with a per-ID filter, so that view
        /// is only used unfiltered while the columns are built.
        /// </summary>
        private DataTable dTbl_Ctrl;
        private DataView dView_Ctrl;
        private DataTable dTbl_Conv;
        private DataView dView_Conv;
        private DataTable dTbl_D_VRF_System;
        private DataView dView_D_VRF_System;
        private DataTable dTbl_D_VRF_Controller;
        private DataView dView_D_VRF_Controller;
        /// <summary>
        /// A second view over the same table as dView_D_VRF_Controller. getCtrlID_Connect filters
        /// it for lower VRF indexes while the first view stays on the current VRF and controller.
        /// </summary>
        private DataView dView_D_VRF_Controller_Work;
        private DataTable dTbl_D_SA_Node;
        private DataView dView_D_SA_Node;
        #endregion

        #region モジュール
        private readonly Modure.DataAccess_Class DA = new Modure.DataAccess_Class();

        #endregion

        #region 通信関数で使用する変数
        /// <summary>
        /// Maps a grid column index to the CntrllrID counted in that column. setControllerInfo
        /// iterates it to fill every count cell. It is filled in disp_ControllerInfo and never
        /// cleared, so Add would throw on a repeated key if that method ran twice; Load calls it
        /// once.
        /// </summary>
        System.Collections.Generic.Dictionary<int, int> pDictCtrlList = new System.Collections.Generic.Dictionary<int, int>();
        /// <summary>
        /// First controller column and first converter column. Both are overwritten from the column
        /// count in disp_ControllerInfo; the label placement, scroll handler and header painting
        /// use them.
        /// </summary>
        private int gi_CtrlColumn = 2;
        private int gi_ConvColumn = 2;
        #endregion
        #endregion
    

        #region コンストラクタ
        public F50_TransmissionLine()
        {
            InitializeComponent();
            this.HelpDisplayNo = 304;
        }
        #endregion

        #region ロード

        private void F50_TransmissionLine_Load(object sender, EventArgs e)
        {
            // メニューボタンの色替え if 24,BtnNo:4
            ChangeMenuBtnBackColor(4);

            // Doubles the header height so Paint can draw a group caption in the upper half while
            // the column names sit in the lower half through BottomCenter alignment.
            this.dataGridViewEx2.ColumnHeadersHeight = this.dataGridViewEx2.ColumnHeadersHeight * 2;
            this.dataGridViewEx2.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.BottomCenter;
            this.dataGridViewEx2.CellFormatting += this.dataGridViewEx2_CellFormatting;

            this.disp_ControllerInfo();
        }

        #endregion

        /// <summary>
        /// 設定情報より、表示情報を読んで、表示する
        /// </summary>
        private void disp_ControllerInfo()
        {
            //伝送線路選定デフォルトチェック設定
            radioButton_Trans.Checked = true;
            radioButton_Trans.Enabled = false;

            //表示文言取得
            this.radioButton_Trans.Text = STC_GLB.mgo_Dba.Get_Language(1605);
            // The form caption reuses the same language text as the radio button and the button.
            this.buttonTransmission.Text = STC_GLB.mgo_Dba.Get_Language(1605);
            this.Text = this.buttonTransmission.Text;

            string text = STC_GLB.mgo_Dba.Get_Language(1645);//コントローラ情報

            //コントローラ取得
            dTbl_Ctrl = STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(1);
            dView_Ctrl = new DataView(dTbl_Ctrl);
            // Only entries with a positive DispOrder become columns.
            dView_Ctrl.RowFilter = "DispOrder > 0";

            //コンバータ取得
            dTbl_Conv = STC_GLB.mgo_Dba.Get_VRF_Controller_Etc(2);
            dView_Conv = new DataView(dTbl_Conv);
            dView_Conv.RowFilter = "DispOrder > 0";

            //コントローラ情報
            DataTable dTbl_MD_Ctrl = STC_GLB.mgo_Dba.Get_MD_Controller();

            //使用メーカー番号
            int iMaker = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

            //D_VRF_System
            dTbl_D_VRF_System = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_System", "", "");
            dView_D_VRF_System = new DataView(dTbl_D_VRF_System);
            // Sorting by VRF_Index fixes the row order: the i-th system in this view fills grid
            // rows i*2+1 and i*2+2.
            dView_D_VRF_System.Sort = "VRF_Index";

            //D_VRF_Cntrllr
            dTbl_D_VRF_Controller = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_VRF_Controller", "", "");
            dView_D_VRF_Controller = new DataView(dTbl_D_VRF_Controller);
            dView_D_VRF_Controller_Work = new DataView(dTbl_D_VRF_Controller);

            // Removes the designer's placeholder columns; all columns are rebuilt below from the
            // loaded lists.
            this.dataGridViewEx2.Columns.Clear();
            this.dataGridViewEx2.AutoGenerateColumns = true;

            // VRF
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col.HeaderText = "VRF";
            col.Width = 60;
            this.dataGridViewEx2.Columns.Add(col);

            // network system
            col = new DataGridViewTextBoxColumn();
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col.HeaderText = "network system";
            col.Width = 140;
            this.dataGridViewEx2.Columns.Add(col);

            // Sum Column count
            gi_CtrlColumn = this.dataGridViewEx2.Columns.Count;

            // Conbine column
            int icolumn = 0;
            for (icolumn = 0; icolumn < dView_Ctrl.Count; icolumn++)
            {
                DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                col2.HeaderText = dView_Ctrl[icolumn]["Abbreviation"].ToString();
                col2.Width = 72;
                this.dataGridViewEx2.Columns.Add(col2);
                // Column index is gi_CtrlColumn plus the loop position. For example, with 3
                // controllers the keys are 2, 3 and 4.
                pDictCtrlList.Add(this.gi_CtrlColumn + icolumn, Convert.ToInt32(dView_Ctrl[icolumn]["CntrllrID"]));
            }

            // Converter columns start right after the controller columns, for example at 5 when
            // there are 3 controllers.
            gi_ConvColumn = this.dataGridViewEx2.Columns.Count;

            // Conbine column
            icolumn = 0;
            // icolumn counts only added columns, so skipping "SA" leaves no gap in the column
            // keys.
            for (int k = 0; k < dView_Conv.Count; k++)
            {
                string sw_bloc = dView_Conv[k]["Abbreviation"].ToString();
                if (sw_bloc != "SA")  //SAはここで取得しない
                {
                    DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
                    col2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.BottomCenter;
                    col2.HeaderText = sw_bloc;
                    col2.Width = 72;
                    this.dataGridViewEx2.Columns.Add(col2);
                    pDictCtrlList.Add(this.gi_ConvColumn + icolumn, Convert.ToInt32(dView_Conv[k]["CntrllrID"]));
                    icolumn = icolumn + 1;
                }
            }

            // Conbine label
            this.labelCtrl.Top = this.labelConv.Top = dataGridViewEx2.Top + 4;
            // With the fixed widths 60 and 140 this is 260, the left edge of the first controller
            // column plus an offset.
            this.labelCtrl.Left = this.dataGridViewEx2.Columns[0].Width + this.dataGridViewEx2.Columns[1].Width + 60;
            // Moves right by 72 per controller column. For example, with gi_ConvColumn 5 this
            // gives 260 + 3*72 = 476. That exceeds 5*72 + 80 = 440, so the next line hides
            // labelConv.
            this.labelConv.Left = this.labelCtrl.Left + (this.gi_ConvColumn - 2) * 72;
            this.labelConv.Visible = (this.labelConv.Left > (this.gi_ConvColumn * 72) + 80) ? false : true;
            // Freezing column 1 keeps the VRF and network-system columns in place during
            // horizontal scroll.
            this.dataGridViewEx2.Columns[1].Frozen = true;       //数字

            this.dataGridViewEx2.MultiSelect = false;
            this.dataGridViewEx2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewEx2.ReadOnly = true;

            // etc
            icolumn = 0;
            for (icolumn = 0; icolumn < this.dataGridViewEx2.Columns.Count; icolumn++) //ColumnCount
            {
                this.dataGridViewEx2.Columns[icolumn].SortMode = DataGridViewColumnSortMode.NotSortable;
                if (icolumn > 1)
                {
                    this.dataGridViewEx2.Columns[icolumn].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            //配置情報表示
            setControllerInfo();
            // Lets pending messages run so the grid repaints before Load returns.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 配置情報を各セルに表示する
        /// </summary>
        private void setControllerInfo()
        {
            //配線後、接続情報表示
            //Put connection state
            dTbl_D_SA_Node = STC_GLB.mgo_Dba.SEL_InstTable_ByParam("D_SA_Node", "", "");
            dView_D_SA_Node = new DataView(dTbl_D_SA_Node);

            // Rows are rebuilt from scratch on every call, including the refresh after the
            // settings dialog closes.
            dataGridViewEx2.Rows.Clear();

            //Total
            this.dataGridViewEx2.Rows.Add(new object[] { "All VRF", "network systems" });

            //接続数
            //Number of connection
            int pi_Connect = 0;
            int pi_NotConn = 0;

            for (int i = 0; i < this.dView_D_VRF_System.Count; i++)
            {
                int iVRF = Convert.ToInt32(this.dView_D_VRF_System[i]["VRF_Index"]);
                string strVRF = string.Format("VRF{0}", iVRF);

                this.dataGridViewEx2.Rows.Add(new object[] { strVRF, "Connected" });
                this.dataGridViewEx2.Rows.Add(new object[] { "", "Not connected" });

                foreach (var item in pDictCtrlList)
                {
                    // Each call rewrites the shared view filters, so the result must be stored
                    // before the next call.
                    this.getCtrlID_Connect(iVRF, item.Value, out pi_Connect, out pi_NotConn);

                    // The connected count goes in the odd row and the not-connected count in the
                    // following even row. For system i = 0 these are rows 1 and 2.
                    this.dataGridViewEx2[item.Key, (i * 2) + 1].Value = pi_Connect;
                    this.dataGridViewEx2[item.Key, (i * 2) + 2].Value = pi_NotConn;

                }
            }

            //Total set
            for (int i = 2; i < this.dataGridViewEx2.Columns.Count; i++)
            {
                int iCol = 0;

                // Adds both the connected and not-connected rows of every system. Convert.ToInt32
                // turns an empty cell value (null) into 0.
                for (int j = 1; j < this.dataGridViewEx2.RowCount; j++)
                {
                    iCol = iCol + Convert.ToInt32(this.dataGridViewEx2[i, j].Value);
                }

                this.dataGridViewEx2[i, 0].Value = iCol;
            }

        }

        /// <summary>
        /// 機種毎に伝送線路の配置をわけて配置割りおとす
        /// </summary>
        /// <param name="pi_VRF"></param>
        /// <param name="pi_Ctrl"></param>
        /// <param name="iConnect"></param>
        /// <param name="iNotConn"></param>
        private void getCtrlID_Connect(int pi_VRF, int pi_Ctrl, out int iConnect, out int iNotConn)
        {
            iConnect = iNotConn = 0;
            // Controller ID 5 always reports zero connected and zero not connected.
            if (pi_Ctrl == 5)
            {
                return;
            }

            // Keys are distinct ControllerX line numbers, so several placement rows on one line
            // count as one line.
            System.Collections.Generic.Dictionary<int, int> dict_Ctrl = new System.Collections.Generic.Dictionary<int,int>();
            dict_Ctrl.Clear();

            //配線本数
            this.dView_D_VRF_Controller.RowFilter = string.Format("VRF_Index={0} AND ControllerID={1}", pi_VRF, pi_Ctrl);

            //Block情報
            this.dView_Ctrl.RowFilter = string.Format("CntrllrID={0}", pi_Ctrl);
            // PatternNo of the controller, or 0 when the ID is not in the list.
            int ici_Index = dView_Ctrl.Count <= 0 ? 0 : Convert.ToInt32(dView_Ctrl[0]["PatternNo"]);

            for (int i = 0; i < this.dView_D_VRF_Controller.Count; i++)
            {
                int iLine = Convert.ToInt32(dView_D_VRF_Controller[i]["ControllerX"]);

                // For pattern 1, a line already used by the same controller under a lower
                // VRF_Index is skipped. That line is counted only for the first VRF system that
                // uses it.
                if (ici_Index == 1)
                {
                    //窓枠もしくは床置きのみ2系統
                    dView_D_VRF_Controller_Work.RowFilter = string.Format("VRF_Index<{0} AND ControllerID={1} AND ControllerX={2}", pi_VRF, pi_Ctrl, iLine);
                    
                    if (dView_D_VRF_Controller_Work.Count > 0)
                        continue;
                }

                if (!dict_Ctrl.ContainsKey(iLine))
                {
                    dict_Ctrl.Add(iLine, i);
                }
            }

            // With no lines, both counts stay zero and D_SA_Node is not read.
            if (dict_Ctrl.Count == 0)
            {
                return;
            }
            
            //アサインされている情報
            //Information that is assigned
            this.dView_D_SA_Node.RowFilter = string.Format("VRF_Index={0} AND CntrllrID={1}", pi_VRF, pi_Ctrl);
            
            for (int j = 0; j < this.dView_D_SA_Node.Count; j++)
            {
                // Only nodes with a positive SA_Segment count as connected.
                if (Convert.ToInt32(dView_D_SA_Node[j]["SA_Segment"]) > 0)
                {
                    iConnect = iConnect + 1;
                }
            }
            // Lines minus connected nodes. For example, ControllerX values 1, 1, 2 give 2 lines,
            // and one node with a segment gives 1 connected and 1 not connected.
            iNotConn = dict_Ctrl.Count - iConnect;

        }

        /// <summary>
        /// 未接続数が1以上のセルを強調表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewEx2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The totals row and the two label columns keep their default colour.
            if (e.RowIndex == 0)
            {
                return;
            }

            if (e.ColumnIndex < 2)
            {
                return;
            }

            if (e.Value is int)
            {
                int iTotal = (int)e.Value;

                // Even row indexes from 2 upward are the "Not connected" rows. Any positive value
                // there is drawn in dark orange.
                if (e.RowIndex % 2 == 0 && iTotal > 0)
                {

                    e.CellStyle.ForeColor = Color.DarkOrange;
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            F51_TransmissionLine_Set f51mod = new F51_TransmissionLine_Set();
            // ShowDialog blocks until the dialog closes, so the rows below are refilled after any
            // change it made. Only D_SA_Node is read again; the system and controller tables keep
            // the data loaded at Load.
            f51mod.ShowDialog();
            f51mod.Dispose();

            this.setControllerInfo();
        }


        private void dataGridViewEx2_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex > 0)
                return;

            // Drawing is reached only for a column equal to both gi_CtrlColumn and gi_ConvColumn,
            // and only at a row index of 0 or less.
            if (e.ColumnIndex != this.gi_CtrlColumn)
                return;

            if (e.ColumnIndex != this.gi_ConvColumn)
                return;

            if (e.RowIndex == -1)
            {
                e.PaintBackground(e.CellBounds, false);         //セルを描写する
                Rectangle rect = e.CellBounds;
                // The cell content is painted into the lower half of the header cell only, leaving
                // the upper half free for the group caption.
                rect.Y += (e.CellBounds.Height / 2);
                rect.Height = e.CellBounds.Height / 2;
                e.PaintContent(rect);

                e.Handled = true;
            }
        }

        private void dataGridViewEx2_Paint(object sender, PaintEventArgs e)
        {
            string[] bloname = { "Controller", "Convertor" };

            for (int i = 0; i < 2; i++)
            {
                int cob = i == 0 ? this.gi_CtrlColumn : this.gi_ConvColumn;
                // Header rectangle (row -1) of the first controller column and then of the first
                // converter column.
                Rectangle rect = this.dataGridViewEx2.GetCellDisplayRectangle(cob, -1, true);

                //for border line
                rect.X += 1;
                rect.Y += 1;
                // The caption spans two columns, inset by 1 pixel for the borders. For example, a
                // 72-wide cell of height 50 gives a 142 by 23 rectangle in the upper half.
                rect.Width = rect.Width * 2 - 2;
                rect.Height = rect.Height / 2 - 2;

                // Draw the cell in the paint event.
                e.Graphics.FillRectangle(new SolidBrush(this.dataGridViewEx2.ColumnHeadersDefaultCellStyle.BackColor), rect);
                StringFormat format = new StringFormat();

                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(bloname[i], this.dataGridViewEx2.ColumnHeadersDefaultCellStyle.Font, new SolidBrush(this.dataGridViewEx2.ColumnHeadersDefaultCellStyle.ForeColor), rect, format);
            }

        }

        private void dataGridViewEx2_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                int ii_left = labelCtrl.Left; 
                // Moves the label left by the scroll distance. For example, scrolling from 0 to 72
                // shifts both labels 72 pixels left.
                ii_left -= (e.NewValue - e.OldValue);
                labelCtrl.Left = ii_left;

                // Hides the controller label once it moves past the frozen area. With
                // gi_CtrlColumn 2 that limit is 244 pixels.
                labelCtrl.Visible = (labelCtrl.Left < (this.gi_CtrlColumn * 72) + 100) ? false : true;

                ii_left = labelConv.Left;
                ii_left -= (e.NewValue - e.OldValue);
                labelConv.Left = ii_left;

                // Uses the same rule as in disp_ControllerInfo: the converter label is shown only
                // while its Left is at most gi_ConvColumn*72 + 80.
                labelConv.Visible = (labelConv.Left > (this.gi_ConvColumn * 72) + 80) ? false : true;
            }
        }


    }
}

/*
 * Shows an estimate as one of two ActiveReports documents, a material report or a refrigerant
 * report, in a viewer, and exports the chosen one to PDF, Excel or CSV. The caller fills the
 * write-only properties and must make an Estm_Form the Owner, because load, report building and
 * CSV output all cast Owner to it. On load the form translates toolbar and control captions, works
 * out the position and width of four optional detail columns, then checks radioButton1, which
 * builds and shows the material report. Every report build and every export calls
 * make_Report_Datatable again, which flattens the data views into one table and stores it in
 * gdt_Rpt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using GrapeCity.ActiveReports.Export.Pdf.Section;
using GrapeCity.ActiveReports.Export.Excel.Section;

namespace Estimate_VRF
{
    public class RptView_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// 共通関数クラスのインスタンス化
        /// </summary>
        private CommonModule CM = new CommonModule();

        /// <summary>
        /// Array of views set through RptDataViews. Element 0 is replaced by a fresh view over
        /// gdtb_EstRefrg on each table build, element 3 supplies the column schema, so the array
        /// needs at least four elements.
        /// </summary>
        private System.Data.DataView[] gdtViw_Est;
        /// <summary>
        /// Source of view 0. It is filtered by gs_ExcptItem and sorted by series and display order
        /// each time the report table is built.
        /// </summary>
        private System.Data.DataTable gdtb_EstRefrg;

        /// <summary>
        /// Lookup table for get_RefrgentSystemName. While it is null every SystemName comes out
        /// empty.
        /// </summary>
        private System.Data.DataTable gdt_RefgSystm;

        /// <summary>
        /// The handlers are attached after InitializeComponent so the designer's own setup raises
        /// none of them.
        /// </summary>
        public RptView_Form()
        {
            InitializeComponent();

            CM.button_Image(button1, 5);

            //----- ユーザーイベント登録 -----
            this.Load += new EventHandler(RptView_Form_Load);
            // Both radio buttons share one handler. It tells them apart by control name.
            radioButton1.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            radioButton2.CheckedChanged += new EventHandler(radioButton_CheckedChanged);
            button1.Click += new EventHandler(button_Click); // close
        }

        /// <summary>
        /// このアセンブリのselectQuery結果テーブル（配列）
        /// </summary>
        public DataView[] RptDataViews
        {
            // Must be set before the form is shown, because Load checks radioButton1 and that at
            // once builds a report from these views.
            set { gdtViw_Est = value; }
        }

        /// <summary>
        /// このアセンブリのselectQuery結果テーブル
        /// </summary>
        public DataTable RefDataTable
        {
            set { gdtb_EstRefrg = value; }
        }

        private System.Data.DataTable gdt_dispInfo;
        /// <summary>
        /// An empty value means no filter. Otherwise the text is pasted into a "not in (...)"
        /// filter, so "3,7" gives "Material_Kind not in (3,7)" and must be valid DataView filter
        /// syntax.
        /// </summary>
        private String gs_ExcptItem = "";

        /// <summary>
        /// Left position given to the first shown detail column, and the starting point from which
        /// the later columns are laid out.
        /// </summary>
        private double gd_leftBs = 1.023622;
        /// <summary>
        /// Index 0 is the base width of one text column and index 1 the extra base width. Their sum
        /// 1.01656*3+1.793 = 4.84268 is the total width shared among the shown columns.
        /// </summary>
        private double[] gd_widthBs = { 1.01656, 1.793 };
        /// <summary>
        /// Gap subtracted from each computed text-column width.
        /// </summary>
        private double gd_blnk = 0.0324;

        /// <summary>
        /// One slot each for ItemNo 2 to 5. A width of 0 marks a hidden column, both in the reports
        /// and in the CSV header and rows.
        /// </summary>
        double[] gd_left = new double[4];
        double[] gd_width = new double[4];

        /// <summary>帳票印刷用テーブル</summary>
        private System.Data.DataTable gdt_Rpt = null;

        /// <summary>除外商品をセット</summary>
        public string ExcptItem
        {
            set { gs_ExcptItem = value; }
        }

        /// <summary>
        /// 冷媒システム名称の検索テーブル set Property
        /// </summary>
        public DataTable RefrgSystem
        {
            set { gdt_RefgSystm = value; }
        }

        /// <summary>
        /// form_loadイベント
        /// </summary>
        /// <param name="sender">イベント発生起動元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        void RptView_Form_Load(object sender, EventArgs e)
        {
            // DoEvents lets the wait cursor appear before the slower setup below runs.
            Cursor.Current = Utils.WaitCursol(true);
            Application.DoEvents();

            // When the owner's InputType is 1 the refrigerant report cannot be chosen.
            if( ( ( Estm_Form ) Owner).InputType==1 )
            { radioButton2.Enabled = false; }

            // toolBoxbuttonテキスト言語変換
            changeToolBoxText();

            //コントロールキャプション
            disp_Controls_Caption();

            //表示項目位置、サイズ算出
            Item_leftPos_Width();

            //明細表示情報
            gdt_dispInfo = STC_GLB.mgo_Dba.D_Est_DispInfo;

            init_DisplaySize();

            // Setting Checked raises CheckedChanged, which builds and shows the material report.
            // That is why this comes after the column layout and gdt_dispInfo are ready.
            this.radioButton1.Checked = true;

            Cursor.Current = Utils.WaitCursol(false);
        }

        /// <summary>
        /// Only the height is shrunk, to the working-area height in element 1, so the form fits the
        /// screen. The width is kept as it is.
        /// </summary>
        private void init_DisplaySize()
        {
            int[] lai_Size = CM.Get_DisplayWorkingAreaSize(this);
            if (this.Size.Height > lai_Size[1]) this.Size = new Size(this.Size.Width, lai_Size[1]);
        }

        /// <summary>
        /// closeボタン押下
        /// </summary>
        /// <param name="sender">イベント発生起動元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void button_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Checked change event
        /// </summary>
        /// <param name="sender">イベント発生起動元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            GrapeCity.ActiveReports.Document.SectionDocument objRpt;

            RadioButton rbt = (RadioButton)sender;

            // CheckedChanged fires for the button being cleared as well as the one being set. Only
            // the newly checked one rebuilds the document.
            if (rbt.Checked)
            {
                switch (rbt.Name)
                {
                    case "radioButton1":
                        objRpt = veiw_Material_Report();
                        viewer1.Document = objRpt;
                        break;
                    case "radioButton2":
                        objRpt = veiw_Refrigent_Report();
                        viewer1.Document = objRpt;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// viwerコントロールのツールボタン言語設定
        /// </summary>
        private void changeToolBoxText()
        {
            //----- PDF,Excelエクスポートボタン追加 -----
            add_Btn_Toolbar();

            //----- ツールバー言語変換　-----
            for (int li_i = 0; li_i < viewer1.Toolbar.ToolStrip.Items.Count; li_i++)
            {
                // The tooltips are chosen by fixed position in the viewer toolbar. These positions
                // still hold after add_Btn_Toolbar, because it replaces items in place and keeps
                // the count.
                switch (li_i)
                {
                    //帳票印刷、改ページ先頭から、往路へ、次へ、復路へ、先頭ページ、前のページ、次のページ、前のページへ、
                    //最後のページへ、戻る、PDF保存日本語化、Excel保存日本語化、最前表示、最小、閉じるをオリジナルメッセージにする

                    case 0://印刷
                    case 2://往路へ
                    case 6://先頭ページ
                    case 8://前のページ
                    case 9://ページ数テキスト
                    case 10://,次のページ
                    case 15://前のページへ
                    case 16://次のページ へ
                    case 17://最後のページへ
                    case 19://戻る
                    case 20://PDF略
                    case 21://Excel略
                    case 22://PDF保存
                    case 23://Excel保存
                    case 25://最前表示
                    case 26://最小
                        viewer1.Toolbar.ToolStrip.Items[li_i].ToolTipText = STC_GLB.mgo_Dba.Get_Language(41, 84, 10, li_i);
                        break;
                    default:
                        break;
                }
            }

            //----- 不要ボタン非表示 -----
            for (int li_i = 0; li_i < viewer1.Toolbar.ToolStrip.Items.Count; li_i++)
            {
                // Hides toolbar items by the same fixed positions, so any change to the toolbar
                // layout shifts which items these cases hit.
                switch (li_i)
                {
                    case 3://セパレータ
                    case 5://新しいページを開始
                    case 12://区切り文字
                    case 13://新
                    case 28://view wizard
                    case 33://最小化
                    case 34://最大化
                    case 35://isloate
                    case 39://sitemap
                    case 37://isloate
                        viewer1.Toolbar.ToolStrip.Items[li_i].Visible = false;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// コントロールの言語変換関数
        /// </summary>
        protected void disp_Controls_Caption()
        {
            // Each control's type name is parsed as an enm_Control name. A type not in the enum
            // makes Enum.Parse throw, and the catch only logs the type name. Text is replaced only
            // for enum position+1 below 50 and not 2, and only when the number Utils.getNumeric
            // takes from the control name lies between 1 and 99.
            Control[] lc_Subs = Utils.GetAllControls(this);
            foreach (var lc_sub in lc_Subs)
            {
                if ((lc_sub.GetType().Name.Substring(0, 1) != "#"))
                {
                    try
                    {
                        int li_son = (int)Enum.Parse(typeof(enm_Control), lc_sub.GetType().Name) + 1;
                        if (li_son < 50 && li_son != 2)
                        {
                            int li_sono = STC_GLB.Cnvrt_int(0, Utils.getNumeric(lc_sub.Name));
                            if (li_sono > 0 && li_sono < 100)
                            {
                                lc_sub.Text = STC_GLB.mgo_Dba.Get_Language((41), li_son, 10, li_sono);
                            }
                        }
                    }
                    catch
                    {
                        Console.WriteLine("TypeName:{0}", lc_sub.GetType().Name);
                    }
                }
            }
        }

        /// <summary>
        /// Created with the form but disabled until the viewer reports that a document finished
        /// loading.
        /// </summary>
        private ToolStripButton tsbPDF = new ToolStripButton();
        private ToolStripButton tsbExcel = new ToolStripButton();
        private ToolStripButton tsbCSV = new ToolStripButton();

        /// <summary>
        /// viwerコントロールのツールボタンにPDF・Excelエクスポートボタン追加
        /// </summary>
        private void add_Btn_Toolbar()
        {
            // Items 30, 31 and 32 are each removed and replaced at the same index by a custom
            // button. This keeps the item count and every other index unchanged, and needs at
            // least 33 items.
            ToolStrip ts = viewer1.Toolbar.ToolStrip;

            Icon icopdf = Estimate_VRF.Properties.Resources.ExportPDF;
            tsbPDF.Text = STC_GLB.mgo_Dba.Get_Language(774);
            tsbPDF.Name = "PDFBtn";
            tsbPDF.Image = icopdf.ToBitmap();
            tsbPDF.Enabled = false;
            tsbPDF.Click += new EventHandler(this.TsbPrint_Click);
            viewer1.LoadCompleted +=Viewer1_LoadCompleted;
            ts.Items.RemoveAt(30);
            ts.Items.Insert(30, tsbPDF);

            Icon icoEx = Estimate_VRF.Properties.Resources.ExportExcel;
            tsbExcel.Text = STC_GLB.mgo_Dba.Get_Language(775);
            tsbExcel.Name = "ExcelBtn";
            tsbExcel.Image = icoEx.ToBitmap();
            tsbExcel.Enabled = false;
            tsbExcel.Click += new EventHandler(this.TsbPrint_Click);
            viewer1.LoadCompleted += Viewer1_LoadCompleted;
            ts.Items.RemoveAt(31);
            ts.Items.Insert(31, tsbExcel);

            Icon icoCsv = Estimate_VRF.Properties.Resources.ExportCsv;
            tsbCSV.Text = STC_GLB.mgo_Dba.Get_Language(542);
            tsbCSV.Name = "CSVBtn";
            tsbCSV.Image = icoCsv.ToBitmap();
            tsbCSV.Enabled = false;
            tsbCSV.Click += new EventHandler(this.TsbPrint_Click);
            viewer1.LoadCompleted += Viewer1_LoadCompleted;
            ts.Items.RemoveAt(32);
            ts.Items.Insert(32, tsbCSV);
        }

        /// <summary>
        /// Enables all three export buttons once the viewer has loaded a document, so no export
        /// starts before the first report exists.
        /// </summary>
        private void Viewer1_LoadCompleted(object sender, EventArgs e)
        {
            tsbPDF.Enabled = true;
            tsbExcel.Enabled = true;
            tsbCSV.Enabled = true;
        }

        /// <summary>
        /// エクスポートボタンクリック
        /// </summary>
        /// <param name="sender">イベント発生起動元オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void TsbPrint_Click(object sender, System.EventArgs e)
        {
            // Dispatches on the Name values assigned in add_Btn_Toolbar.
            ToolStripButton tsb = (ToolStripButton)sender;

            switch (tsb.Name)
            {
                case "PDFBtn":
                    this.Output_PDF();
                    break;
                case "ExcelBtn":
                    this.Output_Excel();
                    break;
                case "CSVBtn":
                    this.Output_CSV();
                    break;
            }
        }

        /// <summary>
        /// PDF報告書エクスポート保存ダイアログ
        /// </summary>
        private void Output_PDF()
        {
            // The filter's display part comes from language text, and its pattern part limits the
            // dialog to *.pdf.
            string ls_filter = STC_GLB.mgo_Dba.Get_Language(774) + STC_GLB.mgo_Dba.Get_Language(425) + "(*.pdf)|*.pdf";
            string ls_fname = Get_SaveFileName(ls_filter);

            // An empty name means the dialog was cancelled, so nothing is exported.
            if (ls_fname != "")
            {
                GrapeCity.ActiveReports.Document.SectionDocument objRpt;
                PdfExport objpdf = new PdfExport();

                try
                {
                    //----- 帳票ビュー作成処理 -----
                    if (radioButton1.Checked)
                    {
                        // The report is rebuilt for the currently checked option instead of
                        // reusing the viewer's document, which also refreshes gdt_Rpt.
                        objRpt = veiw_Material_Report();
                        objpdf.Export(objRpt, ls_fname);
                    }
                    else
                    {
                        objRpt = veiw_Refrigent_Report();
                        objpdf.Export(objRpt, ls_fname);
                    }
                }
                catch (FileNotFoundException)
                {
                    // A missing file gets the fixed message. Any other exception shows its own
                    // message text.
                    Utils.ShowErrorMessage(ErrorMessageType.PDFエラー, new string[] { });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Excel報告書エクスポート保存ダイアログ
        /// </summary>
        private void Output_Excel()
        {
            string ls_filter = STC_GLB.mgo_Dba.Get_Language(775) + STC_GLB.mgo_Dba.Get_Language(425) + "(*.xls)|*.xls";
            string ls_fname = Get_SaveFileName(ls_filter);

            if (ls_fname != "")
            {
                GrapeCity.ActiveReports.Document.SectionDocument objRpt;
                XlsExport objExcel = new XlsExport();

                try
                {
                    //----- 帳票ビュー作成処理 -----
                    if (radioButton1.Checked)
                    {
                        // Same flow as the PDF export, writing the rebuilt report through
                        // XlsExport.
                        objRpt = veiw_Material_Report();
                        objExcel.Export(objRpt, ls_fname);
                    }
                    else
                    {
                        objRpt = veiw_Refrigent_Report();
                        objExcel.Export(objRpt, ls_fname);
                    }
                }
                catch (FileNotFoundException)
                {
                    Utils.ShowErrorMessage(ErrorMessageType.PDFエラー, new string[] { });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// csv報告書保存ダイアログ
        /// </summary>
        private void Output_CSV()
        {
            string ls_filter = STC_GLB.mgo_Dba.Get_Language(542) + STC_GLB.mgo_Dba.Get_Language(425) + "(*.csv)|*.csv";
            string ls_fname = Get_SaveFileName(ls_filter);

            if (ls_fname != "")
            {
                try
                {
                    // Builds the table and writes the file directly, with no ActiveReports
                    // document in between.
                    Output_CSV_File(ls_fname);
                }
                catch (FileNotFoundException)
                {
                    Utils.ShowErrorMessage(ErrorMessageType.PDFエラー, new string[] { });
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// SaveFileDialogを返します
        /// </summary>
        /// <param name="ps_filter">ファイル作成先メッセージ</param>
        /// <returns></returns>
        private string Get_SaveFileName(string ps_filter)
        {
            // Returns "" when the dialog is not confirmed. Callers treat that as cancel.
            string strFName = "";

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.InitialDirectory = Utils._DataFolder;

            saveFileDialog1.Filter = ps_filter;
            // RestoreDirectory puts the process current directory back after the dialog, and
            // OverwritePrompt asks before replacing an existing file.
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.CheckPathExists = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                strFName = saveFileDialog1.FileName;
            }

            return strFName;
        }

        /// <summary>
        /// 帳票データテーブルをセットします for　csv
        /// </summary>
        /// <param name="pi_rptKind">帳票の種類（材料明細="1"/冷媒明細="0"）</param>
        /// <returns></returns>
        private DataTable make_Report_Datatable(int pi_rptKind)
        {
            // Copies view 3's columns and clears its rows, so the result has that schema with no
            // data. seqNo, grKey and SystemName are then added.
            DataTable ldt_rpt = gdtViw_Est[3].ToTable().Copy();
            ldt_rpt.Clear();

            ldt_rpt.Columns.Add("seqNo", typeof(int));
            ldt_rpt.Columns.Add("grKey", typeof(string));
            ldt_rpt.Columns.Add("SystemName", typeof(string));
            // seqNo is the primary key and counts up from 1, giving each row a unique key in
            // insertion order.
            ldt_rpt.PrimaryKey = new DataColumn[] { ldt_rpt.Columns["seqNo"] };

            //----- 帳票見積データ準備 -----
            gdtViw_Est[0] = new DataView(gdtb_EstRefrg);
            string ls_flter = "";
            if (gs_ExcptItem != "")
            {
                ls_flter = string.Format("Material_Kind not in ({0})", gs_ExcptItem);
            }
            if (ls_flter != "")
                gdtViw_Est[0].RowFilter = ls_flter;

            gdtViw_Est[0].Sort = "Series, DispOrder, Material_Kind";

            int li_seqNo = 0;
            for (int i = 0; i < gdtViw_Est.Length; i++)
            {
                // Kind 1, the material report, skips view 0. Kind 0, the refrigerant report, skips
                // view 1. Any other value keeps every view.
                if (pi_rptKind == 1)
                {
                    if (i == 0) continue;
                }
                else if (pi_rptKind == 0)
                {
                    if (i == 1) continue;
                }

                for (int j = 0; j < gdtViw_Est[i].Count; j++)
                {
                    DataRow ldr_r = ldt_rpt.NewRow();
                    ldr_r["seqNo"] = ++li_seqNo;
                    //最後のライン以外は共通
                    if (i == 1 || i == 2)
                    {
                        ldr_r["Outdr_Index"] = 0;
                        ldr_r["Quantity"] = gdtViw_Est[i][j]["Sum_Quantity"];
                        ldr_r["Price"] = gdtViw_Est[i][j]["Sum_Price"]; //int値
                        ldr_r["Discount_amount"] = gdtViw_Est[i][j]["Sum_Discount_amount"];
                        if (i == 1)
                        {
                            // For view 1 the unit price is kept only when the owner's basic data
                            // has Inputformat 1. Otherwise it is left null.
                            DataRow dr_b = ((Estm_Form)Owner).g_dtRBasic_data;
                            if (STC_GLB.Cnvrt_int(0, dr_b["Inputformat"].ToString()) == 1)
                            { ldr_r["Unit_Price"] = gdtViw_Est[i][j]["Unit_Price"]; }
                            else
                            {
                                ldr_r["Unit_Price"] = DBNull.Value;
                            }
                        }
                        else
                        {
                            ldr_r["Unit_Price"] = gdtViw_Est[i][j]["Unit_Price"];
                        }
                    }
                    else
                    {
                        ldr_r["Outdr_Index"] = gdtViw_Est[i][j]["Outdr_Index"];
                        ldr_r["Quantity"] = gdtViw_Est[i][j]["Quantity"];
                        ldr_r["Price"] = gdtViw_Est[i][j]["Price"]; //int値
                        ldr_r["Discount_amount"] = gdtViw_Est[i][j]["Discount_amount"];
                        ldr_r["Unit_Price"] = gdtViw_Est[i][j]["Unit_Price"];
                    }
                    ldr_r["Series"] = gdtViw_Est[i][j]["Series"];
                    ldr_r["MDB_Kind"] = gdtViw_Est[i][j]["MDB_Kind"];
                    ldr_r["Material_Kind"] = gdtViw_Est[i][j]["Material_Kind"];
                    ldr_r["Unit_ID"] = gdtViw_Est[i][j]["Unit_ID"];
                    ldr_r["Model_Name"] = gdtViw_Est[i][j]["Model_Name"];
                    ldr_r["Type_Name"] = gdtViw_Est[i][j]["Type_Name"];
                    ldr_r["Custun_Code"] = gdtViw_Est[i][j]["Custun_Code"];
                    ldr_r["Family_Name"] = gdtViw_Est[i][j]["Family_Name"];
                    ldr_r["Remarks"] = gdtViw_Est[i][j]["Remarks"];
                    ldr_r["Discount_Rate"] = gdtViw_Est[i][j]["Discount_Rate"];
                    ldr_r["disp_Series"] = gdtViw_Est[i][j]["disp_Series"];

                    // The group prefix is the view index plus one, except for the last view, which
                    // keeps its own index. With four views, view 3 shares prefix "3" with view 2.
                    // Series "AB" and Outdr_Index 7 in view 0 give "1AB 007".
                    int li_idx = i + 1;
                    if (i == gdtViw_Est.Length - 1) li_idx = i;
                    ldr_r["grKey"] = li_idx.ToString()
                        + gdtViw_Est[i][j]["Series"].ToString().PadRight(3, ' ') + gdtViw_Est[i][j]["Outdr_Index"].ToString().PadLeft(3, '0');

                    // The name is looked up by the row's original series and outdoor index, so
                    // total rows from views 1 and 2 use their own Outdr_Index, not the 0 written
                    // above.
                    ldr_r["SystemName"] = get_RefrgentSystemName(
                                                                gdtViw_Est[i][j]["Series"].ToString(),
                                                                gdtViw_Est[i][j]["Outdr_Index"].ToString()
                                                               );

                    ldt_rpt.Rows.Add(ldr_r);
                }
            }

            return ldt_rpt;
        }

        /// <summary>
        /// csvファイル出力ルーチン
        /// </summary>
        /// <param name="ps_faileName">出力ファイル名</param>
        private void Output_CSV_File(string ps_faileName)
        {
            // The delimiter comes from Utils. Csv_Quote receives it so that values containing it
            // get quoted.
            string cnsv_delmtr = Utils.CSV_delimiter();

            if (radioButton1.Checked)
            {
                gdt_Rpt = make_Report_Datatable(1);
            }
            else
            {
                gdt_Rpt = make_Report_Datatable(0);
            }

            //数量有効小数点位置取得
            string ls_decFormat = ((Estm_Form)Owner).treat_Decimal_Point(false, 1);
            string ls_currencyMark = ((Estm_Form)Owner).CurrencyMark;

            string ls_str = "";
            // Append false overwrites the file. Encoding.GetEncoding(0) picks the default code
            // page.
            StreamWriter sw = new StreamWriter(ps_faileName, false, Encoding.GetEncoding(0));
            //ヘッダー
            ls_str = STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (30)) + cnsv_delmtr;
            // The optional header columns follow the same gd_width tests as the row loop, so
            // headers and values stay aligned.
            if (gd_width[0] > 0) ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (31)) + cnsv_delmtr;
            if (gd_width[1] > 0) ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (32)) + cnsv_delmtr;
            if (gd_width[2] > 0) ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (33)) + cnsv_delmtr;
            if (gd_width[3] > 0) ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (34)) + cnsv_delmtr;
            ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (37)) + cnsv_delmtr;
            ls_str = ls_str + STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (35)) + cnsv_delmtr;
            ls_str += STC_GLB.mgo_Dba.Get_Language((41), 1, 11, (36));
            sw.WriteLine(ls_str);

            foreach (DataRow dr in gdt_Rpt.Rows)
            {
                // Text fields go through Csv_Quote. Unit price and price are parsed as double and
                // formatted. Quantity is written as stored.
                ls_str = Csv_Quote(dr["Model_Name"].ToString(), cnsv_delmtr) + cnsv_delmtr;
                if (gd_width[0] > 0) ls_str = ls_str + Csv_Quote(dr["Type_Name"].ToString(), cnsv_delmtr) + cnsv_delmtr;
                if (gd_width[1] > 0) ls_str = ls_str + Csv_Quote(dr["Custun_Code"].ToString(), cnsv_delmtr) + cnsv_delmtr;
                if (gd_width[2] > 0) ls_str = ls_str + Csv_Quote(dr["Family_Name"].ToString(), cnsv_delmtr) + cnsv_delmtr;
                if (gd_width[3] > 0) ls_str = ls_str + Csv_Quote(dr["Remarks"].ToString(), cnsv_delmtr) + cnsv_delmtr;
                ls_str = ls_str + STC_GLB.Cnvrt_Double(dr["Unit_Price"].ToString()).ToString(ls_decFormat) + cnsv_delmtr;
                ls_str = ls_str + dr["Quantity"].ToString() + cnsv_delmtr;
                ls_str += STC_GLB.Cnvrt_Double(dr["Price"].ToString()).ToString(ls_decFormat);
                sw.WriteLine(ls_str);
            }
            sw.Close();
        }

        /// <summary>
        /// Encloses a csv value in quotes when it holds the delimiter, a quote or a line break.
        /// </summary>
        private string Csv_Quote(string ps_val, string ps_delmtr)
        {
            // The length check matters because Contains("") is always true, which would quote
            // every value if the delimiter were empty. A value like 12" pipe becomes "12"" pipe".
            if ((ps_delmtr.Length > 0 && ps_val.Contains(ps_delmtr)) || ps_val.Contains("\"") || ps_val.Contains("\r") || ps_val.Contains("\n"))
            {
                return "\"" + ps_val.Replace("\"", "\"\"") + "\"";
            }
            return ps_val;
        }

        /// <summary>
        /// 材料帳票アクトリポートビューでビューワー作成
        /// </summary>
        /// <returns>GrapeCity.ActiveReports.SectionDocument</returns>
        private GrapeCity.ActiveReports.Document.SectionDocument veiw_Material_Report()
        {
            // Overwrites gdt_Rpt with material rows. The report reads that table as its
            // DataSource.
            gdt_Rpt = make_Report_Datatable(1);

            //数量有効小数点位置取得
            string ls_decFormat = ((Estm_Form)Owner).treat_Decimal_Point(true, 1);
            string ls_currencyMark = ((Estm_Form)Owner).CurrencyMark;

            //----- Open Report -----
            Est_Prdct_ActReport objRpt = new Est_Prdct_ActReport(ls_decFormat, gd_left, gd_width, ls_currencyMark);
            objRpt.DispInfo = gdt_dispInfo;
            objRpt.BasicInfo = ((Estm_Form)Owner).g_dtRBasic;
            objRpt.BasicInfoData = ((Estm_Form)Owner).g_dtRBasic_data;
            objRpt.Footer_Visible();
            objRpt.HeaderFooter = STC_GLB.mgo_Dba.D_Est_Header_Footer;

            objRpt.DataSource = gdt_Rpt;

            // All properties and the DataSource are set before Run, which renders the pages that
            // the returned Document holds.
            objRpt.Run();
            return objRpt.Document;
        }

        /// <summary>
        /// 冷媒帳票アクトリポートビューでビューワー作成
        /// </summary>
        /// <returns>GrapeCity.ActiveReports.SectionDocument</returns>
        private GrapeCity.ActiveReports.Document.SectionDocument veiw_Refrigent_Report()
        {
            // Same steps as the material report, but with kind 0 rows and the refrigerant report
            // class.
            gdt_Rpt = make_Report_Datatable(0);

            //数量有効小数点位置取得
            string ls_decFormat = ((Estm_Form)Owner).treat_Decimal_Point(true, 1);
            string ls_currencyMark = ((Estm_Form)Owner).CurrencyMark;

            //----- Open Report -----
            Est_Refrg_ActReport objRpt = new Est_Refrg_ActReport(ls_decFormat, gd_left, gd_width, ls_currencyMark);
            objRpt.DispInfo = gdt_dispInfo;
            objRpt.BasicInfo = ((Estm_Form)Owner).g_dtRBasic;
            objRpt.BasicInfoData = ((Estm_Form)Owner).g_dtRBasic_data;
            objRpt.Footer_Visible();
            objRpt.HeaderFooter = STC_GLB.mgo_Dba.D_Est_Header_Footer;

            objRpt.DataSource = gdt_Rpt;
            objRpt.Run();

            return objRpt.Document;
        }

        /// <summary>
        /// 見積明細欄タイトルからLeft,Width値を求める関数
        /// </summary>
        private void Item_leftPos_Width()
        {
            // Both arrays are cleared first, so hidden columns end with left and width 0.
            for (int li_k = 0; li_k < gd_width.Length; li_k++)
            {
                gd_left[li_k] = 0;
                gd_width[li_k] = 0;
            }

            int li_strCnt = 0;
            int li_cmtCnt = 0;
            bool lb_first = true;
            //----- item項目左位置、幅取得 -----
            //明細表示情報取得
            DataTable ldt_dispinfo = STC_GLB.mgo_Dba.D_Est_DispInfo;

            foreach (DataRow dr in ldt_dispinfo.Rows)
            {
                int li_noIndex = STC_GLB.Cnvrt_int(0, dr["ItemNo"].ToString());
                // Only ItemNo 2 to 5 are used, mapped to slots 0 to 3.
                if (!(li_noIndex >= 2 && li_noIndex <= 5)) continue;

                int li_idx = li_noIndex - 2;

                int li_itemOut = STC_GLB.Cnvrt_int(0, dr["Estimete_Out"].ToString());
                // The first shown item gets the base left. Later ones get 1000 as a marker, and
                // the layout loop below replaces it with a running position. ItemNo 5 counts as
                // the comment column, the others as text columns.
                if (li_itemOut == 1)
                {
                    if (lb_first)
                    {
                        gd_left[li_idx] = gd_leftBs;
                        lb_first = false;
                    }
                    else
                    {
                        gd_left[li_idx] = 1000;
                    }
                    if (li_noIndex == 5) li_cmtCnt++;
                    else
                        li_strCnt++;
                }
                else
                {
                    gd_left[li_idx] = 0;
                }
            }
            //----- width計算 -----
            double ld_widthPr = 0;
            double ld_widthPrU = 0;
            double ld_widthU = gd_widthBs[0] * 3 + gd_widthBs[1];
            // Text columns share the total width with the comment column in the weight ratio. For
            // 2 text columns and 1 comment column: 1.01656*4.84268/(2*1.01656+1.793) - 0.0324 ≈
            // 1.2543 each, and the comment column gets 4.84268 - 2*1.2543 ≈ 2.3342. A count above
            // 3, which can happen only if an ItemNo repeats, falls to default and leaves both
            // widths 0.
            switch (li_strCnt)
            {
                case 0:
                    ld_widthPr = 0;
                    if (li_cmtCnt == 0)
                    {
                        ld_widthPrU = 0;
                    }
                    else
                    {
                        ld_widthPrU = ld_widthU;
                    }
                    break;
                case 1:
                    if (li_cmtCnt == 0)
                    {
                        ld_widthPr = ld_widthU;
                        ld_widthPrU = 0;
                    }
                    else
                    {
                        ld_widthPr = gd_widthBs[0] * ld_widthU / (gd_widthBs[0] + gd_widthBs[1]) - gd_blnk;
                        ld_widthPrU = ld_widthU - ld_widthPr;
                    }
                    break;
                case 2:
                    if (li_cmtCnt == 0)
                    {
                        ld_widthPr = (ld_widthU / 2) - gd_blnk;
                        ld_widthPrU = 0;
                    }
                    else
                    {
                        ld_widthPr = gd_widthBs[0] * ld_widthU / (gd_widthBs[0] * 2 + gd_widthBs[1]) - gd_blnk;
                        ld_widthPrU = ld_widthU - 2 * ld_widthPr;
                    }
                    break;
                case 3:
                    if (li_cmtCnt == 0)
                    {
                        ld_widthPr = ld_widthU / 3 - gd_blnk;
                        ld_widthPrU = 0;
                    }
                    else
                    {
                        ld_widthPr = gd_widthBs[0] * ld_widthU / (gd_widthBs[0] * 3 + gd_widthBs[1]) - gd_blnk;
                        ld_widthPrU = ld_widthU - 3 * ld_widthPr;
                    }
                    break;
                default:
                    break;
            }
            // Shown slots are placed left to right, each moved on by the text width. With slots 0,
            // 1 and 3 shown in the example above, their lefts are 1.0236, 2.2779 and 3.5322. Slot
            // 3 gets the comment width, the others the text width.
            double ld_leftPos = gd_leftBs;
            for (int li_j = 0; li_j < gd_left.Length; li_j++)
            {
                if (gd_left[li_j] == 0)
                {
                    gd_width[li_j] = 0;
                }
                else
                {
                    if (gd_left[li_j] > 100)
                    {
                        gd_left[li_j] = ld_leftPos;
                    }
                    if (li_j == (gd_left.Length - 1))
                    {
                        gd_width[li_j] = ld_widthPrU;
                    }
                    else
                    {
                        gd_width[li_j] = ld_widthPr;
                    }
                    ld_leftPos = ld_leftPos + ld_widthPr;
                }
            }
        }

        /// <summary>
        /// 冷媒システム名称取得
        /// </summary>
        /// <param name="ps_Series">シリーズ</param>
        /// <param name="ps_Outdr_Index">室外機（見積作成時）番号</param>
        /// <returns></returns>
        private string get_RefrgentSystemName(string ps_Series, string ps_Outdr_Index)
        {
            string ls_SysName = "";
            // Returns "" when there is no lookup table or no matching row. Only the first match is
            // used.
            if (gdt_RefgSystm != null)
            {
                // Outdr_Index is placed in the filter without quotes, so it must be numeric text.
                // The series goes through Utils.StringAdd first.
                string ls_serch = string.Format("Series = {0} And Outdr_Index = {1}", Utils.StringAdd(ps_Series), ps_Outdr_Index);
                DataRow[] dr = gdt_RefgSystm.Select(ls_serch);
                if (dr != null && dr.LongLength > 0)
                {
                    ls_SysName = dr[0]["Outdr_UName"].ToString();
                }
            }
            return ls_SysName;
        }

        /// <summary>
        /// 項目長文字列文字数を求める
        /// </summary>
        /// <param name="ps_str">文字列</param>
        /// <returns></returns>
        private int Calc_strNos_OneLine(string ps_str)
        {
            int li_strs = 0;
            // An empty string gives 0. Otherwise the text is measured in Arial 9pt on a scratch
            // bitmap.
            if (ps_str.Length > 0)
            {
                Font font = new System.Drawing.Font("Arial", 9 /*pt*/, FontStyle.Regular);
                Graphics gra = Graphics.FromImage(new Bitmap(100, 100));
                SizeF sizeF = gra.MeasureString(ps_str, font);
                // The character count times 685, divided by the measured width, goes through
                // Utils.ToRoundDown with 0 digits. For example, 10 characters measuring 60 give
                // 6850/60 ≈ 114.17 before that call.
                li_strs = STC_GLB.Cnvrt_int(0, Utils.ToRoundDown((ps_str.Length * 685) / sizeF.Width, 0).ToString());
            }
            return li_strs;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer's components container, then lets the base form release
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RptView_Form));
            this.panel1 = new System.Windows.Forms.Panel();
            this.viewer1 = new GrapeCity.ActiveReports.Viewer.Win.Viewer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.viewer1);
            this.panel1.Location = new System.Drawing.Point(1, 36);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(870, 641);
            this.panel1.TabIndex = 0;
            // 
            // viewer1
            // 
            this.viewer1.BackColor = System.Drawing.SystemColors.Control;
            this.viewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewer1.Document = new GrapeCity.ActiveReports.Document.SectionDocument("ARNet Document");
            this.viewer1.Font = new System.Drawing.Font("Arial", 9F);
            this.viewer1.Location = new System.Drawing.Point(0, 0);
            this.viewer1.Name = "viewer1";
            // 
            // viewer1.ReportViewer
            // 
            this.viewer1.ReportViewer.CurrentPage = 0;
            this.viewer1.ReportViewer.MultiplePageCols = 3;
            this.viewer1.ReportViewer.MultiplePageRows = 2;
            this.viewer1.ReportViewer.ViewType = GrapeCity.Viewer.Common.Model.ViewType.SinglePage;
            this.viewer1.Size = new System.Drawing.Size(870, 641);
            this.viewer1.TabIndex = 0;
            // 
            // 
            // 
            this.viewer1.TableOfContents.Text = "見出し一覧";
            this.viewer1.TableOfContents.Width = 200;
            this.viewer1.TabTitleLength = 35;
            this.viewer1.Toolbar.Font = new System.Drawing.Font("Arial", 9F);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBox1.Location = new System.Drawing.Point(60, -2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 36);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(199, 15);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(53, 19);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "refrig";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(16, 15);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(68, 19);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Material";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.Gray;
            this.button1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(679, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(144, 31);
            this.button1.TabIndex = 3;
            this.button1.Text = "close";
            this.button1.UseVisualStyleBackColor = false;
            // 
            // RptView_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(226)))));
            this.ClientSize = new System.Drawing.Size(872, 682);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "RptView_Form";
            this.Text = "RptView_Form";
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Hosts the rendered report. Its toolbar items are retitled, hidden and replaced by
        /// position in changeToolBoxText and add_Btn_Toolbar.
        /// </summary>
        private GrapeCity.ActiveReports.Viewer.Win.Viewer viewer1;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its Name is matched as a string in radioButton_CheckedChanged and its number feeds the
        /// caption lookup, so renaming it changes both.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton2;
        /// <summary>
        /// Checked on load to show the material report. Export and CSV output treat any state other
        /// than this one as the refrigerant choice.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button1;
        #endregion
    }
}

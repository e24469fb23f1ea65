// Stand-in for GrapeCity ActiveReports (a report designer and renderer that no package registry serves):
// only the members Estimate_VRF calls. A report renderer is not rebuilt here: SectionReport.Run keeps the
// rows of its data source in its document, the viewer lists them, and the exports write those rows
// (PDF through iTextSharp, Excel through ClosedXML).
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace GrapeCity.ActiveReports.Document
{
    public class SectionDocument
    {
        public SectionDocument(string ps_Name)
        {
            Name = ps_Name;
            Rows = new DataTable(ps_Name);
        }

        public string Name { get; private set; }

        /// <summary>The rows the report was run on.</summary>
        public DataTable Rows { get; set; }
    }
}

namespace GrapeCity.ActiveReports
{
    public class SectionReport
    {
        public object DataSource { get; set; }

        public Document.SectionDocument Document { get; private set; } = new Document.SectionDocument("ARNet Document");

        public void Run()
        {
            // Unlike ActiveReports, which lays the report's sections out into pages, Run here only
            // makes a new document named after the report's type, and a data source that is not a
            // DataTable leaves that document with no rows.
            Document = new Document.SectionDocument(GetType().Name);
            DataTable ldt = DataSource as DataTable;
            if (ldt != null)
            {
                Document.Rows = ldt.Copy();
            }
        }
    }
}

namespace GrapeCity.Viewer.Common.Model
{
    public enum ViewType { SinglePage, Continuous, Multipage }
}

namespace GrapeCity.ActiveReports.Viewer.Win
{
    public class Viewer : UserControl
    {
        public class ToolbarPart
        {
            public ToolStrip ToolStrip { get; } = new ToolStrip();
            public Font Font { get { return ToolStrip.Font; } set { ToolStrip.Font = value; } }
        }

        public class ReportViewerPart
        {
            public int CurrentPage { get; set; }
            public int MultiplePageCols { get; set; }
            public int MultiplePageRows { get; set; }
            public GrapeCity.Viewer.Common.Model.ViewType ViewType { get; set; }
        }

        public class TableOfContentsPart
        {
            public string Text { get; set; }
            public int Width { get; set; }
        }

        private readonly DataGridView grid = new DataGridView();
        private Document.SectionDocument document;

        public Viewer()
        {
            // The real toolbar has 40 items; the form replaces and hides some of them by position.
            for (int i = 0; i < 40; i++)
            {
                Toolbar.ToolStrip.Items.Add(new ToolStripButton("-"));
            }
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
            Controls.Add(Toolbar.ToolStrip);
        }

        public event EventHandler LoadCompleted;

        public ToolbarPart Toolbar { get; } = new ToolbarPart();
        public ReportViewerPart ReportViewer { get; } = new ReportViewerPart();
        public TableOfContentsPart TableOfContents { get; } = new TableOfContentsPart();
        public int TabTitleLength { get; set; }

        public Document.SectionDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                grid.DataSource = value == null ? null : value.Rows;
                LoadCompleted?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Pdf.Section
{
    public class PdfExport
    {
        public void Export(Document.SectionDocument po_Document, string ps_FileName)
        {
            using (FileStream fs = new FileStream(ps_FileName, FileMode.Create))
            {
                iTextSharp.text.Document pdf = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdf, fs);
                pdf.Open();
                pdf.Add(new iTextSharp.text.Paragraph(po_Document.Name));
                foreach (DataRow dr in po_Document.Rows.Rows)
                {
                    // Each row becomes one plain paragraph of its values joined by two spaces,
                    // where ActiveReports would export the rendered pages with the report's own
                    // layout.
                    pdf.Add(new iTextSharp.text.Paragraph(string.Join("  ", dr.ItemArray)));
                }
                pdf.Close();
            }
        }
    }
}

namespace GrapeCity.ActiveReports.Export.Excel.Section
{
    public class XlsExport
    {
        public void Export(Document.SectionDocument po_Document, string ps_FileName)
        {
            using (ClosedXML.Excel.XLWorkbook book = new ClosedXML.Excel.XLWorkbook())
            using (FileStream fs = new FileStream(ps_FileName, FileMode.Create))
            {
                book.Worksheets.Add(po_Document.Rows.Rows.Count > 0 ? po_Document.Rows : new DataTable("Report"), "Report");
                book.SaveAs(fs);
            }
        }
    }
}

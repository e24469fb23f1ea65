/*
 * Builds a small workbook with ClosedXML and drives the import dialog's private steps by
 * reflection, in the dialog's own order. Excel_Class reads the workbook, then indoor rows are
 * added before outdoor rows, then the grid is bound, the list is checked and the data is saved.
 * The constructor opens the sample project and fills the series, refrigerant, preference,
 * default-condition and display tables in Utils that the import and the check read. Check_ListData
 * must enable OK before Save_ImportData runs, as it would in the dialog.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using NewVRF.Modure;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The indoor screen's import from Excel on the V2 catalogue: a workbook's VRF_Indoor rows
    /// read into the dialog's list, Check passes them, and OK puts them into the project's
    /// indoor table.
    /// </summary>
    public class ImportExcelTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a unique workbook path, and Dispose deletes the file.
        /// </summary>
        private readonly string gs_Book = Path.Combine(Path.GetTempPath(), "NewVRF.Tests_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public ImportExcelTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            Utils._Refrigerant = "R410A";
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            // The default conditions a new unit starts from, as the program's start reads them.
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            Utils.initUserDefault();
            XMLFileAccess xml = new XMLFileAccess();
            Utils._dtDispItem = xml.ReadDispItem();
            xml.initStaticValue(false);
        }

        public void Dispose()
        {
            SampleProject.Close();
            File.Delete(gs_Book);
        }

        /// <summary>Rows from 2: A no., B name, C comment, E type, M/N cooling condition, O/P required kW, Q heating DBT, R heating kW.</summary>
        private void WriteBook()
        {
            using (XLWorkbook wb = new XLWorkbook())
            {
                IXLWorksheet s = wb.AddWorksheet("VRF_Indoor");
                s.Cell(1, 1).Value = "No.";
                // Each entry holds the name, the type, the required total and sensible cooling,
                // and the heating kW. The cooling condition (27, 50) and heating DBT 20 are
                // written the same for every row.
                object[][] rows = {
                    new object[] { "Office A", 21, 2.0, 1.5, 2.5 },
                    new object[] { "Office B", 21, 4.0, 3.0, 4.5 },
                    new object[] { "Meeting", 22, 2.2, 1.6, 2.4 } };
                for (int i = 0; i < rows.Length; i++)
                {
                    // Row 1 is the header, so data starts at row 2, and column A numbers the units
                    // 1 to 3.
                    int r = i + 2;
                    s.Cell(r, 1).Value = i + 1;
                    s.Cell(r, 2).Value = (string)rows[i][0];
                    s.Cell(r, 5).Value = (int)rows[i][1];
                    s.Cell(r, 13).Value = 27;
                    s.Cell(r, 14).Value = 50;
                    s.Cell(r, 15).Value = (double)rows[i][2];
                    s.Cell(r, 16).Value = (double)rows[i][3];
                    s.Cell(r, 17).Value = 20;
                    s.Cell(r, 18).Value = (double)rows[i][4];
                }
                // The outdoor sheet holds only its header cell.
                wb.AddWorksheet("VRF_Outdoor").Cell(1, 1).Value = "No.";
                wb.SaveAs(gs_Book);
            }
        }

        private static object Call(ImPortExcel_Form frm, string ps_Method, params object[] args)
        {
            // A misspelt method name makes GetMethod return null, and Invoke then throws
            // NullReferenceException.
            return typeof(ImPortExcel_Form).GetMethod(ps_Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, args);
        }

        [Fact]
        public void ThreeImportedUnitsPassCheckAndOkPutsThemInTheIndoorTable()
        {
            WriteBook();
            using (ImPortExcel_Form frm = new ImPortExcel_Form())
            {
                // Show raises Load, so whatever the form prepares there exists before its private
                // steps and fields are used.
                frm.Show();
                // What the dialog's Import does with the chosen file.
                Excel_Class exl = new Excel_Class();
                // The importer gets the form's own connected-unit table, read from its private
                // field.
                exl.Dttbl_DxKitCnctUnt = (DataTable)typeof(ImPortExcel_Form).GetField("gdt_DXK_CnctUnt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                DataTable ldt_Outdoor, ldt_DxKIn, ldt_DxKOut, ldt_CnctUnt;
                DataTable ldt_Indoor = exl.Import_VRF_Excel(gs_Book, out ldt_Outdoor, out ldt_DxKIn, out ldt_DxKOut, out ldt_CnctUnt);
                Assert.Equal(3, ldt_Indoor.Rows.Count);
                Call(frm, "Add_IndoorData", ldt_Indoor);
                Call(frm, "Add_OutdoorData", ldt_Outdoor);
                Call(frm, "DataGrid_Control_DataSource");

                Call(frm, "Check_ListData");
                Button ok = (Button)typeof(ImPortExcel_Form).GetField("button3", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                // button3 is the OK button. It is enabled only after the three rows pass the
                // check.
                Assert.True(ok.Enabled);

                Call(frm, "Save_ImportData");
            }
            // Save_ImportData writes into Utils._dstIndoor. Sorted by INDR_Index, the rows follow
            // the sheet's order, and the third row's type 22 comes from column E.
            DataRow[] rows = Utils._dstIndoor.Tables[0].Select("Series = 'V2'", "INDR_Index");
            Assert.Equal(new[] { "Office A", "Office B", "Meeting" }, Array.ConvertAll(rows, r => r["INDR_UName"].ToString()));
            Assert.Equal(22, Convert.ToInt32(rows[2]["INDR_Type"]));
        }
    }
}

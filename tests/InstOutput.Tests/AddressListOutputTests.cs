using System;
using System.Data;
using System.IO;
using ClosedXML.Excel;
using Inst_Output.Lib.Modure;
using Xunit;

namespace InstOutput.Tests
{
    /// <summary>
    /// The Excel address list of the output program (OfficeClass.OutputAddressList) written from a
    /// copy of the sample database and read back with ClosedXML.
    /// </summary>
    [Collection("The output program's database")]
    public class AddressListOutputTests : IDisposable
    {
        private readonly string dbPath;
        private readonly string xlsxPath;

        public AddressListOutputTests()
        {
            dbPath = Path.Combine(Path.GetTempPath(), "InstOutputTests_" + Guid.NewGuid().ToString("N") + ".mdb");
            xlsxPath = Path.ChangeExtension(dbPath, ".xlsx");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), dbPath);

            // The preference row the settings are read from (what Utils.ReadConfig loads at start).
            DataTable pref = new DataTable("Preference");
            foreach (string col in new[] { "Destination", "Log_Fldr", "Log_PrFix", "Log_KpDays", "Log_Level", "Brand" })
            {
                pref.Columns.Add(col);
            }
            pref.Rows.Add("0", Path.GetTempPath(), "InstOutputTests", "1", "1", "0");
            NewVRF.Utils._dtPrefernce = pref;

            ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = dbPath;
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
        }

        public void Dispose()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(dbPath);
            File.Delete(xlsxPath);
        }

        [Fact]
        public void AFourPartAddressIsSplitAsTextIntoTheColumnsAfterTheData()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Output_Address ([Item], [Address], [No]) VALUES ('Outdoor', '1-02-3-04', 1)");

            new OfficeClass().OutputAddressList(xlsxPath);

            using (XLWorkbook wb = new XLWorkbook(xlsxPath))
            {
                IXLWorksheet ws = wb.Worksheet("Address List");
                // Row 3 holds the column names of D_Output_Address (No, VRF system, Item ...) and the
                // address legend's part names above the split parts, row 4 the first address row.
                Assert.Equal("No|VRF system|Item|System number", ws.Cell(3, 1).GetString() + "|" + ws.Cell(3, 2).GetString() + "|" + ws.Cell(3, 3).GetString() + "|" + ws.Cell(3, 11).GetString());
                Assert.Equal("Outdoor", ws.Cell(4, 3).GetString());
                // After the 10 data columns of D_Output_Address, the four parts go to columns 11 to 14, kept as text.
                Assert.Equal(new[] { "1", "02", "3", "04" },
                    new[] { ws.Cell(4, 11).GetString(), ws.Cell(4, 12).GetString(), ws.Cell(4, 13).GetString(), ws.Cell(4, 14).GetString() });
                Assert.Equal("@", ws.Cell(4, 12).Style.NumberFormat.Format);
            }
        }

        [Fact]
        public void ATwoPartAddressGoesByItsItemAndABlankItemKeepsTheOneAbove()
        {
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Output_Address ([Item], [Address], [No]) VALUES ('RB', '5-6', 1)");
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Output_Address ([Item], [Address], [No]) VALUES ('', '7-8', 2)");
            ClsSTC_GLB.STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Output_Address ([Item], [Address], [No]) VALUES ('Indoor', '3-4', 3)");

            new OfficeClass().OutputAddressList(xlsxPath);

            using (XLWorkbook wb = new XLWorkbook(xlsxPath))
            {
                IXLWorksheet ws = wb.Worksheet("Address List");
                // An RB item's two parts go to columns 18-19 (10 data columns + 7), also on the row
                // with a blank item below it; any other item's to columns 20-21.
                Assert.Equal("5|6", ws.Cell(4, 18).GetString() + "|" + ws.Cell(4, 19).GetString());
                Assert.Equal("7|8", ws.Cell(5, 18).GetString() + "|" + ws.Cell(5, 19).GetString());
                Assert.Equal("3|4", ws.Cell(6, 20).GetString() + "|" + ws.Cell(6, 21).GetString());
                Assert.Equal("", ws.Cell(6, 18).GetString());
            }
        }
    }
}

using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Xunit;

namespace JetOleDb.Tests
{
    /// <summary>
    /// The suite's own Access SQL (from the MDB_Access classes) run through the Jet OLE DB stand-in
    /// on a copy of the sample database made from data/VRF.sql.
    /// </summary>
    public class JetOleDbTests : IDisposable
    {
        private readonly string path;
        private readonly OleDbConnection cnnect;

        public JetOleDbTests()
        {
            path = Path.Combine(Path.GetTempPath(), "JetOleDbTests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VRF.mdb"), path);
            cnnect = new OleDbConnection();
            cnnect.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + path + ";Jet OLEDB:Database Password=secret;";
            cnnect.Open();
        }

        public void Dispose()
        {
            cnnect.Close();
            File.Delete(path);
        }

        private DataTable Select(string sql)
        {
            DataTable dt = new DataTable();
            new OleDbDataAdapter(new OleDbCommand(sql, cnnect)).Fill(dt);
            return dt;
        }

        [Fact]
        public void OutdoorModelsOfTheSampleSeriesAreListedInSelectOrder()
        {
            // NewVRF MDB_Access.2.cs: the outdoor model list of a series and type.
            string sql = "SELECT M_Outdr_Select.OutDR_Model As ValueMember, M_Outdoor.OutDR_Name_F As DisplayMember FROM M_Outdr_Select INNER JOIN M_Outdoor ON M_Outdr_Select.OutDR_Model = M_Outdoor.OutDR_Model WHERE M_Outdr_Select.Series = {0} AND M_Outdr_Select.OutDR_Type = {1} AND (M_Outdoor.OutDR_Name_F <> '' And M_Outdoor.OutDR_Name_F Is Not Null) AND (M_Outdoor.Discon_Flg = 0 or M_Outdoor.Discon_Flg Is Null) ORDER BY Select_Order";
            DataTable dt = Select(string.Format(sql, "'J'", 1));

            Assert.Equal(new[] { "JV-080", "JV-100", "JV-120" }, new[] { dt.Rows[0]["DisplayMember"], dt.Rows[1]["DisplayMember"], dt.Rows[2]["DisplayMember"] });
            Assert.Equal(101, Convert.ToInt32(dt.Rows[0]["ValueMember"]));
        }

        [Fact]
        public void ReferenceValueIsInsertedThenUpdated()
        {
            // InstDraw MDB_Access.13.cs UPD_D_VRF_Reference: insert when the RefNo is new, else update.
            Assert.Equal(1, new OleDbCommand("INSERT INTO D_VRF_Reference VALUES(7,1,'first','')", cnnect).ExecuteNonQuery());
            Assert.Equal(1, new OleDbCommand("UPDATE D_VRF_Reference   SET RefValue = 2     , RefText = 'second'     , Remarks = '' WHERE RefNo = 7", cnnect).ExecuteNonQuery());

            DataTable dt = Select("SELECT * FROM D_VRF_Reference WHERE RefNo = 7");
            Assert.Single(dt.Rows);
            Assert.Equal(2, Convert.ToInt32(dt.Rows[0]["RefValue"]));
            Assert.Equal("second", dt.Rows[0]["RefText"]);
        }

        [Fact]
        public void PositionalParametersAreBoundInOrder()
        {
            // VRF_FTP MDBHandler: "?" parameters added with AddWithValue.
            OleDbCommand cmd = new OleDbCommand("SELECT * FROM M_MDBDistrict WHERE District = ?", cnnect);
            cmd.Parameters.AddWithValue("?", 0);
            DataTable dt = new DataTable();
            new OleDbDataAdapter(cmd).Fill(dt);

            Assert.Equal("EU", dt.Rows[0]["District_CD"]);
        }

        [Fact]
        public void AccessFormsSqliteLacksRunAsJetRunsThem()
        {
            // Derived table "[SELECT ...]. AS" (NewVRF MDB_Access.15.cs).
            DataTable models = Select("SELECT disttbl.Series As Series, disttbl.OutDR_Type As Type_No, M_Outdoor.OutDR_Model As Model_No FROM [SELECT distinct M_Outdr_Select.Series, M_Outdr_Select.OutDR_Type, M_Outdr_Comb.OutDR_SubModel FROM M_Outdr_Select INNER JOIN M_Outdr_Comb ON M_Outdr_Select.OutDR_Model = M_Outdr_Comb.OutDR_Model]. AS disttbl INNER JOIN M_Outdoor ON disttbl.OutDR_SubModel = M_Outdoor.OutDR_Model");
            Assert.Equal(3, models.Rows.Count);

            // Val() orders pipe sizes as numbers, not as text.
            new OleDbCommand("INSERT INTO T_PipeLength (Outdr_Index, Series, Pipe_Kind, PipeDia, xPipeDia, Plength) VALUES (1, 'J', 2, '12.7', 12.7, 5)", cnnect).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO T_PipeLength (Outdr_Index, Series, Pipe_Kind, PipeDia, xPipeDia, Plength) VALUES (1, 'J', 2, '9.52', 9.52, 10)", cnnect).ExecuteNonQuery();
            DataTable pipes = Select("SELECT PipeDia, Sum(T_PipeLength.Plength) AS Sum_Plength FROM T_PipeLength Where Outdr_Index = 1 And Series = 'J' GROUP BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia ORDER BY Val(T_PipeLength.PipeDia), T_PipeLength.PipeDia");
            Assert.Equal("9.52", pipes.Rows[0]["PipeDia"]);

            // "DELETE * FROM" and "[Default]" column (M_RCTypeCntrl.Default).
            DataTable rc = Select("SELECT RC_Type FROM M_RCTypeCntrl WHERE Series = 'J' And INDR_Type = 1 AND Default = 1");
            Assert.Equal(1, Convert.ToInt32(rc.Rows[0]["RC_Type"]));
            Assert.Equal(2, new OleDbCommand("Delete * From T_PipeLength", cnnect).ExecuteNonQuery());
        }

        [Fact]
        public void UpdateOverAJoinChangesTheJoinedRowsOnly()
        {
            // NewVRF MDB_Access.15.cs: indoor power rows in use.
            new OleDbCommand("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Index, INDR_Model) VALUES (1, 'J', 1, 201)", cnnect).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO D_Project_Power (Material_Kind, Series, Model_No, UseFlg) VALUES (2, 'J', 201, 0)", cnnect).ExecuteNonQuery();
            new OleDbCommand("INSERT INTO D_Project_Power (Material_Kind, Series, Model_No, UseFlg) VALUES (2, 'J', 202, 0)", cnnect).ExecuteNonQuery();

            int n = new OleDbCommand(string.Format("UPDATE D_Project_Power INNER JOIN D_Indoor ON (D_Project_Power.Model_No = D_Indoor.INDR_Model) AND (D_Project_Power.Series = D_Indoor.Series) SET D_Project_Power.UseFlg = 1 WHERE (((D_Project_Power.Material_Kind) = 2) AND ((D_Project_Power.Series) = {0}))", "'J'"), cnnect).ExecuteNonQuery();

            Assert.Equal(1, n);
            Assert.Equal(1, Convert.ToInt32(Select("SELECT UseFlg FROM D_Project_Power WHERE Model_No = 201").Rows[0]["UseFlg"]));
        }

        [Fact]
        public void MissingDatabaseFileFailsToOpen()
        {
            OleDbConnection missing = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source =" + path + ".none;Jet OLEDB:Database Password=;");

            Assert.Throws<FileNotFoundException>(() => missing.Open());
            Assert.NotEqual(ConnectionState.Open, missing.State);
        }
    }
}

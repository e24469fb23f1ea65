using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Forms;
using Xunit;

namespace NewVRF.Tests
{
    /// <summary>
    /// The wiring screen's option list (Option_List_Form) on OU1 with two 4-way cassettes: IU1
    /// (V2-4WC-56) without and IU2 (V2-4WC-28) with the panel (kind 21, column A_21).
    /// </summary>
    public class OptionListTests : System.IDisposable
    {
        private Option_List_Form frm;

        public OptionListTests()
        {
            SampleProject.Open();
            Utils._Series = enm_Series.V2.ToString();
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Outdoor (Outdr_Index, Series, Outdr_UName, Outdr_Status, Outdr_Model, Outdr_Type, WiredAuto) VALUES (1, 'V2', 'OU1', 0, 2501, 11, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_Indoor (Outdr_Index, Series, INDR_Type, INDR_Index, CnectOrder, INDR_UName, INDR_Model, RC1_Type, RC2_Type) VALUES (1, 'V2', 21, 1, 1, 'IU1', 2012, 21, 0), (1, 'V2', 21, 2, 2, 'IU2', 2011, 21, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO D_IndrOption (INDR_Index, Series, Optn_Kind, Nos, Optn_ID) VALUES (2, 'V2', 21, 1, 2301)");
            SampleProject.ReadAsStart();
            SampleProject.LoadDataSets();

            frm = new Option_List_Form();
            frm.Show();
            // As its first activation builds the tables and grids.
            Invoke("Option_List_Form_Activated", frm, EventArgs.Empty);
            // Choosing the unit view and then the type view again binds the type grid.
            ((ComboBox)Field("combIndoor")).SelectedIndex = 1;
            ((ComboBox)Field("combIndoor")).SelectedIndex = 0;
        }

        public void Dispose()
        {
            frm.Dispose();
            // The shown list's pending messages go with it, not into the next test's dialog.
            Application.DoEvents();
            SampleProject.Close();
        }

        private object Field(string name)
        {
            return typeof(Option_List_Form).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
        }

        private void Invoke(string name, params object[] args)
        {
            typeof(Option_List_Form).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, args);
        }

        private int Unit(int row, string column)
        {
            return Convert.ToInt32(((DataTable)Field("gdt_IndrUnit")).Rows[row][column]);
        }

        /// <summary>The type shows the panel as set for some units; leaving that cell unchanged keeps IU2's panel.</summary>
        [Fact]
        public void LeavingAPartialTypeCellUnchangedKeepsTheUnitsOptions()
        {
            DataGridView types = (DataGridView)Field("dtGrdVEx_IndrType");
            int column = types.Columns["A_21"].Index;
            Assert.Equal("2", types[column, 0].Value.ToString());

            Invoke("DtGrdVEx_IndrType_CellValidated", types, new DataGridViewCellEventArgs(column, 0));

            Assert.Equal(0, Unit(0, "A_21"));
            Assert.Equal(1, Unit(1, "A_21"));
        }

        /// <summary>When IU1's model takes another option but no panel, the type shows the panel on, as its one unit that can take it has it.</summary>
        [Fact]
        public void ATypeWhoseApplicableUnitsAllHaveTheOptionShowsItOn()
        {
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO M_OptionKind (Optn_Kind, Msg_No, DispOrder, R32Safe) VALUES (22, 8531, 3, 0)");
            STC_GLB.mgo_Dba.executeQuery("INSERT INTO M_Option (Optn_Kind, Optn_ID, OPnName_F) VALUES (22, 2302, 'V2-X')");
            STC_GLB.mgo_Dba.executeQuery("UPDATE M_OPtionCntrl SET Optn_ID = 2302, Optn_Kind = 22 WHERE INDR_Model = 2012");
            Invoke("init_Controles");

            Assert.Equal(-1, Unit(0, "A_21"));
            Assert.Equal(1, Convert.ToInt32(((DataTable)Field("gdt_IndrType")).Rows[0]["A_21"]));
        }
    }
}

/*
 * Tests of the drawing checks in CheckPipingWiring and CheckPipingWork and of the preference
 * defaults in Common, run on small hand-built item tables. The checker objects are made with
 * FormatterServices.GetUninitializedObject, so no constructor runs and only the private fields a
 * test sets through reflection are filled. Private methods are then invoked directly. Static state
 * (the nested Machine and Check fields, Utils._dt_D_DrawItem, Utils._dtPrefernce and the thread
 * culture) outlives a test, so each test sets every such value it relies on. The test that changes
 * Check.method or the culture puts the value back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Inst_Draw;
using Inst_Draw.Module;
using Xunit;

namespace InstDraw.Tests
{
    /// <summary>The checks of a drawing and the preferences, on the figures a user's drawing gives them.</summary>
    public class InstDrawModuleTests
    {
        /// <summary>
        /// Binding flags for the private instance fields and methods looked up by reflection
        /// throughout.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static DataTable Table(params string[] columns)
        {
            DataTable table = new DataTable();
            // Series and CheckItem are string columns and every other column is double. An integer
            // such as Kind 20 passed to Rows.Add is therefore stored as 20.0, and code reading it
            // through Convert.ToInt32 still gets 20.
            foreach (string column in columns) table.Columns.Add(column, column == "Series" || column == "CheckItem" ? typeof(string) : typeof(double));
            return table;
        }

        private static void SetMachine(string field, object value)
        {
            // Machine is a non-public nested type. A null target in SetValue sets its public
            // static field, which every later test also sees.
            typeof(CheckPipingWiring).GetNestedType("Machine", BindingFlags.NonPublic).GetField(field).SetValue(null, value);
        }

        [Fact]
        public void ThePipeCountsOfTheParallelBranchCheckAddUpEveryRowOfANumber()
        {
            // Two rows of check number 1 of kind 2 (5 OK and 7 NG) for VRF 1's outdoor unit 1.
            DataTable systems = Table("VRF_Index", "Series");
            systems.Rows.Add(1, "J");
            DataTable checks = Table("VRF_Index", "Series", "Outdr_Index", "CheckCategory", "CheckKind", "CheckNo", "Limit", "CheckItem", "Calculated", "Status");
            checks.Rows.Add(1, "J", 1, 1, 2, 1, 10, "N1", 5, 0);
            checks.Rows.Add(1, "J", 1, 1, 2, 1, 10, "N1", 7, 2);
            // No constructor runs, so the checker holds only the two tables set below.
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            typeof(CheckPipingWiring).GetField("table_D_VRF_System", Private).SetValue(check, systems);
            typeof(CheckPipingWiring).GetField("table_D_DrawCheckItem", Private).SetValue(check, checks);
            // The outdoor index and series are set to match the rows' Outdr_Index 1 and Series J.
            SetMachine("outdoorIndex", 1);
            SetMachine("series", "J");

            // The method's int result is taken as the number of failed checks.
            int errors = (int)typeof(CheckPipingWiring).GetMethod("CheckWiringT_VRF_Check", Private).Invoke(check, null);

            // The last row of check number 1 is expected to carry the sum of both rows, 5 + 7 =
            // 12, with the NG status 2 of the second row and one error in all.
            DataRow result = checks.Rows.Cast<DataRow>().Last(row => Convert.ToInt32(row["CheckNo"]) == 1);
            Assert.Equal(12.0, Convert.ToDouble(result["Calculated"]));
            Assert.Equal(2, Convert.ToInt32(result["Status"]));
            Assert.Equal(1, errors);
        }

        [Fact]
        public void APipeRunBetweenTwoUnitsIsMeasuredOnce()
        {
            // Outdoor unit 1 and indoor unit 3 of floor 1, joined by pipe 2 of 12.5 m.
            DataTable items = Table("Kind", "FloorIndex", "ItemIndex", "From_FloorIndex", "From_ItemIndex", "To_FloorIndex", "To_ItemIndex", "fValue1");
            items.Rows.Add(20, 1, 1, 0, 0, 0, 0, 0);
            items.Rows.Add(50, 1, 2, 1, 1, 1, 3, 12.5);
            items.Rows.Add(30, 1, 3, 0, 0, 0, 0, 0);
            SetMachine("itemList", items);
            // A fresh array replaces route lists that an earlier test may have left in the static
            // field.
            SetMachine("itemListArray", new List<DataRow>[4096]);
            typeof(CheckPipingWiring).GetNestedType("Check", BindingFlags.NonPublic).GetField("method").SetValue(null, 0);
            Func<DataRow, bool> piping = row => Convert.ToInt32(row["Kind"]) == 50, outdoor = row => Convert.ToInt32(row["Kind"]) == 20, indoor = row => Convert.ToInt32(row["Kind"]) == 30;
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            // The parameter types select the overload that takes three row predicates: pipes,
            // start units and end units.
            MethodInfo lengths = typeof(CheckPipingWiring).GetMethod("GetLengthList", Private, null, new[] { piping.GetType(), piping.GetType(), piping.GetType() }, null);
            // The single pipe from item 1 to item 3 is expected to appear once, as a 12.5 m
            // length.
            Assert.Equal(new List<double> { 12.5 }, lengths.Invoke(check, new object[] { piping, outdoor, indoor }));
        }

        [Fact]
        public void TheDxKitLengthToAnIndoorUnitTakesThePipeDrawnFromThatUnit()
        {
            // Separation kit 1 with a 3 m pipe to indoor unit 4, and a 4 m pipe drawn from indoor unit 3 to the kit.
            DataTable items = Table("Kind", "FloorIndex", "ItemIndex", "From_FloorIndex", "From_ItemIndex", "To_FloorIndex", "To_ItemIndex", "fValue1");
            DataRow kit = items.Rows.Add(38, 1, 1, 0, 0, 0, 0, 0);
            items.Rows.Add(50, 1, 2, 1, 1, 1, 4, 3.0);
            items.Rows.Add(34, 1, 3, 0, 0, 0, 0, 0);
            items.Rows.Add(34, 1, 4, 0, 0, 0, 0, 0);
            items.Rows.Add(50, 1, 5, 1, 3, 1, 1, 4.0);
            SetMachine("itemList", items);
            FieldInfo method = typeof(CheckPipingWiring).GetNestedType("Check", BindingFlags.NonPublic).GetField("method");
            // Check.method is static, so the finally block resets it to 0 for the other tests.
            method.SetValue(null, CheckCriteriaMethod.I105_DXK_Len);
            Func<DataRow, bool> piping = row => Convert.ToInt32(row["Kind"]) == 50, indoor3 = row => Convert.ToInt32(row["ItemIndex"]) == 3;
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            // The parameter types select the overload whose start is one DataRow, here the kit.
            MethodInfo lengths = typeof(CheckPipingWiring).GetMethod("GetLengthList", Private, null, new[] { piping.GetType(), typeof(DataRow), piping.GetType() }, null);
            try
            {
                // The 4 m pipe drawn from item 3 to the kit plus the kit's 3 m pipe give the
                // expected single length of 7.0.
                Assert.Equal(new List<double> { 7.0 }, lengths.Invoke(check, new object[] { piping, kit, indoor3 }));
            }
            finally
            {
                method.SetValue(null, 0);
            }
        }

        [Fact]
        public void TheRouteToAnIndoorUnitKeepsTheLongestPipeOfEachHeader()
        {
            // Outdoor unit 1, 5 m to header 2; header 2 gives 4 m to header 3 and 2 m to indoor unit 4;
            // header 3 gives 3 m to indoor unit 5 and 1 m to indoor unit 6.
            DataTable items = Table("Kind", "FloorIndex", "ItemIndex", "From_FloorIndex", "From_ItemIndex", "To_FloorIndex", "To_ItemIndex", "fValue1");
            items.Rows.Add(20, 1, 1, 0, 0, 0, 0, 0);
            items.Rows.Add(71, 1, 2, 0, 0, 0, 0, 0);
            items.Rows.Add(71, 1, 3, 0, 0, 0, 0, 0);
            items.Rows.Add(30, 1, 4, 0, 0, 0, 0, 0);
            items.Rows.Add(30, 1, 6, 0, 0, 0, 0, 0);
            items.Rows.Add(30, 1, 5, 0, 0, 0, 0, 0);
            items.Rows.Add(50, 1, 7, 1, 1, 1, 2, 5.0);
            items.Rows.Add(50, 1, 8, 1, 2, 1, 3, 4.0);
            items.Rows.Add(50, 1, 9, 1, 2, 1, 4, 2.0);
            DataRow toUnit5 = items.Rows.Add(50, 1, 10, 1, 3, 1, 5, 3.0);
            items.Rows.Add(50, 1, 11, 1, 3, 1, 6, 1.0);
            SetMachine("itemList", items);
            SetMachine("itemListArray", new List<DataRow>[4096]);
            // The same items are also set as the shared draw-item table.
            Utils._dt_D_DrawItem = items;
            typeof(CheckPipingWiring).GetNestedType("Check", BindingFlags.NonPublic).GetField("method").SetValue(null, 0);
            Func<DataRow, bool> piping = row => Convert.ToInt32(row["Kind"]) == 50, outdoor = row => Convert.ToInt32(row["Kind"]) == 20, indoor = row => Convert.ToInt32(row["Kind"]) == 30;
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            MethodInfo lengths = typeof(CheckPipingWiring).GetMethod("GetLengthList", Private, null, new[] { piping.GetType(), piping.GetType(), piping.GetType() }, null);

            // Lengths follow the indoor rows' order 4, 6, 5. Unit 4 gives 5 + 2 = 7, unit 6 gives
            // 5 + 4 + 1 = 10, and unit 5 gives 5 + 4 + 3 = 12.
            Assert.Equal(new List<double> { 7.0, 10.0, 12.0 }, lengths.Invoke(check, new object[] { piping, outdoor, indoor }));
            List<DataRow>[] routes = (List<DataRow>[])typeof(CheckPipingWiring).GetNestedType("Machine", BindingFlags.NonPublic).GetField("itemListArray").GetValue(null);
            // routes[2] belongs to the third indoor row, unit 5, and its 3 m pipe from header 3 is
            // expected in that route.
            Assert.Contains(toUnit5, routes[2]);
        }

        [Fact]
        public void TheWiringHeightBetweenTheOutdoorFloorAndAnotherFloorIsTheirDifference()
        {
            // Outdoor unit on floor 1 at 3 m, indoor units on floors 1 and 2, the one of floor 2 at 10 m.
            DataTable items = Table("Layer", "Kind", "FloorIndex", "Outdoor_Index", "Delete");
            items.Rows.Add(3, 20, 1, 1, 0);
            items.Rows.Add(3, 21, 1, 1, 0);
            items.Rows.Add(3, 21, 2, 1, 0);
            Utils._dt_D_DrawItem = items;
            SetMachine("OutdrPosition", 0);
            DataRow wiring = items.NewRow();
            wiring["FloorIndex"] = 2;
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            // The arguments are the wiring row on floor 2, the floor numbers 1 and 2, the outdoor
            // height 3.0 and the floor heights 0.0 and 10.0. Floor 2's 10.0 minus the outdoor 3.0
            // gives the expected 7.0.
            object diff = typeof(CheckPipingWiring).GetMethod("get_heightDiff", Private).Invoke(check, new object[] {
                wiring, new List<int> { 1, 2 }, new List<double> { 3.0 }, new List<double> { 0.0, 10.0 } });
            Assert.Equal(7.0, diff);
        }

        [Fact]
        public void AnOutdoorUnitOnTheFloorOfAllItsIndoorUnitsIsLevelWithThem()
        {
            object work = FormatterServices.GetUninitializedObject(typeof(CheckPipingWork));
            MethodInfo position = typeof(CheckPipingWork).GetMethod("OutdoorPosition", Private);
            DataTable items = Table("Kind", "FloorIndex");
            items.Rows.Add(20, 2);
            items.Rows.Add(30, 2);
            items.Rows.Add(30, 2);
            // With the outdoor unit and both indoor units on floor 2, the expected position is 1.
            Assert.Equal(1, position.Invoke(work, new object[] { items }));
            items.Rows.Add(30, 1);
            // Adding one indoor unit on floor 1 is expected to change the position to 0.
            Assert.Equal(0, position.Invoke(work, new object[] { items }));
        }

        [Fact]
        public void AHeaderOfAnMlHeatRecoverySystemGetsTheTwoPipeSeparationTube()
        {
            // Header 5 (kind 71) on floor 1 of a system with heat-recovery flag 2.
            DataTable items = Table("Layer", "FloorIndex", "ItemIndex", "Kind");
            items.Columns.Add("sValue1", typeof(string));
            DataRow header = items.Rows.Add(3, 1, 5, 71, "");
            Utils._dt_D_DrawItem = items;
            TreeView tree = new TreeView();
            // The node keys carry floor, item index and kind, so the child key 1|5|71 matches the
            // header row's FloorIndex 1, ItemIndex 5 and Kind 71.
            tree.Nodes.Add("1|1|20", "OU1").Nodes.Add("1|5|71", "H1");
            // An empty symbol table with only the three columns that are read.
            DataTable symbols = new DataTable();
            symbols.Columns.Add("GroupName"); symbols.Columns.Add("Fld1"); symbols.Columns.Add("Fld2");
            object work = FormatterServices.GetUninitializedObject(typeof(CheckPipingWork));
            typeof(CheckPipingWork).GetField("tvConnect", Private).SetValue(work, tree);
            typeof(CheckPipingWork).GetField("_DrawD", Private).SetValue(work, new DrawData_Class());
            typeof(CheckPipingWork).GetField("dView_M_DRW_Explanatory", Private).SetValue(work, new DataView(symbols));
            typeof(CheckPipingWork).GetField("gi_HrFlag", Private).SetValue(work, 2);

            typeof(CheckPipingWork).GetMethod("set_SeparationTube", Private).Invoke(work, new object[] { new DataView(items) });

            // The header's sValue1, empty before the call, is expected to hold the tube's model
            // name.
            Assert.Equal("UTP-CX567A", header["sValue1"]);
        }

        [Fact]
        public void TheBreakerAndMcaDefaultsStayOnASystemWritingDecimalsWithAComma()
        {
            // No setting saved yet beside the program.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Utils._dtPrefernce = Table("Length");
            Utils._dtPrefernce.Rows.Add(0);
            try
            {
                // de-DE writes decimals with a comma, so the defaults must not come from a parse
                // that expects a point.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Common.getIniFilePreference(false);
                Assert.Equal(20.0, Common.gd_Breaker);
                Assert.Equal(15.0, Common.gd_LimitMCA);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

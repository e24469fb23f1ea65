using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Inst_Draw;
using Inst_Draw.Module;
using Xunit;

namespace InstDraw.Tests
{
    /// <summary>The checks of a drawing and the preferences, on the figures a user's drawing gives them.</summary>
    public class MendsModuleTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static DataTable Table(params string[] columns)
        {
            DataTable table = new DataTable();
            foreach (string column in columns) table.Columns.Add(column, column == "Series" || column == "CheckItem" ? typeof(string) : typeof(double));
            return table;
        }

        private static void SetMachine(string field, object value)
        {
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
            object check = FormatterServices.GetUninitializedObject(typeof(CheckPipingWiring));
            typeof(CheckPipingWiring).GetField("table_D_VRF_System", Private).SetValue(check, systems);
            typeof(CheckPipingWiring).GetField("table_D_DrawCheckItem", Private).SetValue(check, checks);
            SetMachine("outdoorIndex", 1);
            SetMachine("series", "J");

            int errors = (int)typeof(CheckPipingWiring).GetMethod("CheckWiringT_VRF_Check", Private).Invoke(check, null);

            DataRow result = checks.Rows.Cast<DataRow>().Last(row => Convert.ToInt32(row["CheckNo"]) == 1);
            Assert.Equal(12.0, Convert.ToDouble(result["Calculated"]));
            Assert.Equal(2, Convert.ToInt32(result["Status"]));
            Assert.Equal(1, errors);
        }
    }
}

/*
 * Checks the number format Estm_Form builds from the project's decimal places, on a form given
 * only a one-row BasicInfo table. With 2 places, treat_Decimal_Point(true, 1) gives "#,##0.00", so
 * 1234.5 prints as "1,234.50" in the invariant culture. With false the separator is dropped,
 * giving "0.00", and 0 places gives "#,##0".
 */
using System.Data;
using Estimate_VRF;
using Xunit;

namespace EstimateVRF.Tests
{
    public class EstimateTests
    {
        private static Estm_Form FormWithDecimals(int pi_Digits)
        {
            DataTable ldt = new DataTable("BasicInfo");
            ldt.Columns.Add("Decimal_PointNumber", typeof(int));
            ldt.Rows.Add(pi_Digits);
            Estm_Form frm = new Estm_Form(0);
            frm.g_dtRBasic = ldt;
            frm.g_dtRBasic_data = ldt.Rows[0];
            return frm;
        }

        [Fact]
        public void AmountsTakeTheProjectsDecimalPlaces_SeparatorOnlyInReports()
        {
            using (Estm_Form frm = FormWithDecimals(2))
            {
                Assert.Equal("#,##0.00", frm.treat_Decimal_Point(true, 1));
                Assert.Equal("0.00", frm.treat_Decimal_Point(false, 1));
                Assert.Equal("1,234.50", 1234.5.ToString(frm.treat_Decimal_Point(true, 1), System.Globalization.CultureInfo.InvariantCulture));
            }
            using (Estm_Form frm = FormWithDecimals(0))
            {
                Assert.Equal("#,##0", frm.treat_Decimal_Point(true, 1));
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// 既定値設定
    /// The design defaults of the user defaults (Utils._dtUserDefault) that new indoor units, OA
    /// units and outdoor units start from: indoor and outdoor temperatures, OA unit air and the
    /// safety factor. Temperatures are edited in the preference's unit (the *F columns for °F).
    /// OK writes the user default file (Utils.WriteUserDefault).
    /// </summary>
    public class Default_Form : OKCancel_Form
    {
        /// <summary>Label's language row, Celsius column, Fahrenheit column (same as Celsius when not a temperature).</summary>
        private static readonly string[,] gs_Items =
        {
            { "7006", "Indr_Temp_C", "Indr_Temp_CF" },
            { "7007", "Indr_Temp_H", "Indr_Temp_HF" },
            { "7008", "Outdr_Temp_C", "Outdr_Temp_CF" },
            { "7009", "Outdr_Temp_H", "Outdr_Temp_HF" },
            { "7010", "OAU_DBT_C", "OAU_DBT_CF" },
            { "7011", "OAU_RH_C", "OAU_RH_C" },
            { "7012", "OAU_DBT_H", "OAU_DBT_HF" },
            { "7013", "Safety_fuctor", "Safety_fuctor" },
        };
        private TextBox[] txt_Value = new TextBox[gs_Items.GetLength(0)];
        private bool gb_F;

        public Default_Form() : base(new Size(380, 60 + 28 * 8))
        {
            Text = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(7005);
            gb_F = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Temperature"].ToString()) == 1;
            for (int i = 0; i < txt_Value.Length; i++)
            {
                string ls_Unit = gs_Items[i, 1] == gs_Items[i, 2] ? (i == 5 ? "%" : "") : Utils._Unit_temp[gb_F ? 1 : 0];
                AddLabel(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(int.Parse(gs_Items[i, 0])), 12, 12 + i * 28, 190);
                txt_Value[i] = new TextBox { Location = new Point(210, 12 + i * 28), Width = 90, TextAlign = HorizontalAlignment.Right };
                Controls.Add(txt_Value[i]);
                AddLabel(ls_Unit, 306, 12 + i * 28);
            }
            Load += (s, e) =>
            {
                for (int i = 0; i < txt_Value.Length; i++)
                {
                    txt_Value[i].Text = Utils._dtUserDefault.Rows[0][Column(i)].ToString();
                }
            };
        }

        private string Column(int i)
        {
            return gs_Items[i, gb_F ? 2 : 1];
        }

        protected override bool Apply()
        {
            double[] ld_Val = new double[txt_Value.Length];
            for (int i = 0; i < txt_Value.Length; i++)
            {
                if (!double.TryParse(txt_Value[i].Text, out ld_Val[i]))
                {
                    txt_Value[i].Focus();
                    return false;
                }
            }
            for (int i = 0; i < txt_Value.Length; i++)
            {
                Utils._dtUserDefault.Rows[0][Column(i)] = ld_Val[i];
            }
            Utils.WriteUserDefault();
            return true;
        }
    }
}

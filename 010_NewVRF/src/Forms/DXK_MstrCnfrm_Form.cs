/*
 * Builds a confirmation listing of a DX kit's items and, on OK, stores the kit as one new master
 * row. The caller fills items by number through the three setters before the form loads, and the
 * load handler turns them into text lines. Apply then reads the same stored values back, converts
 * them to standard units and inserts them under an IndexID one above the current maximum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    /// <summary>
    /// DXキット マスター登録確認
    /// Lists the kit's items as "label  value unit" lines by item number (labels 21..41, values
    /// 13..27 and units as DXK_New_Form hands them over). OK registers the kit as a master row of
    /// M_DXK_CnctUnt under the next IndexID, the values taken back into the standard units in
    /// the columns DXK_New_Form reads a master row from (Clear_MasterNmericTxt); the caller then
    /// rebuilds its kit list.
    /// </summary>
    public class DXK_MstrCnfrm_Form : OKCancel_Form
    {
        private TextBox textBox1 = new TextBox { Location = new Point(8, 8), Size = new Size(360, 300), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Maps each item number to its label, value and unit text. Being sorted, it makes the
        /// lines appear in item-number order whatever order the setters were called in.
        /// </summary>
        private SortedDictionary<int, string[]> g_Items = new SortedDictionary<int, string[]>();
        private int gi_DXKind;

        public DXK_MstrCnfrm_Form() : base(new Size(376, 350))
        {
            Controls.Add(textBox1);
            this.Load += new EventHandler(this.DXK_MstrCnfrm_Form_Load);
        }

        public string ModelName { get; set; }

        public void set_DXKind(int pi_Kind)
        {
            gi_DXKind = pi_Kind;
        }

        /// <summary>
        /// Creates a blank three-slot entry on first use, so each setter may come first for any
        /// number. A value never set reads as an empty string rather than failing.
        /// </summary>
        private string[] Item(int pi_Idx)
        {
            if (!g_Items.ContainsKey(pi_Idx))
            {
                g_Items[pi_Idx] = new string[] { "", "", "" };
            }
            return g_Items[pi_Idx];
        }

        public void set_LabelText(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[0] = ps_Text;
        }

        public void set_NmriText(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[1] = ps_Text;
        }

        public void set_UnitLabel(int pi_Idx, string ps_Text)
        {
            Item(pi_Idx)[2] = ps_Text;
        }

        private void DXK_MstrCnfrm_Form_Load(object sender, EventArgs e)
        {
            this.Text = ModelName;
            List<string> ll_Lines = new List<string>();
            foreach (KeyValuePair<int, string[]> kv in g_Items)
            {
                // Trim drops the trailing space when the unit is empty. For example, "Weight",
                // "25" and "" give "Weight  25 ", which becomes "Weight  25".
                ll_Lines.Add(string.Format("{0}  {1} {2}", kv.Value[0], kv.Value[1], kv.Value[2]).Trim());
            }
            textBox1.Lines = ll_Lines.ToArray();
        }

        private string Value(enm_ControlsNoOfRatedData pe_No)
        {
            return Item((int)pe_No)[1];
        }

        protected override bool Apply()
        {
            UnitConversion UC = new UnitConversion();
            DataTable ldt_Master = STC_GLB.mgo_Dba.Get_M_DXK_CnctUnt();
            // The new IndexID is one above the highest existing one. IDs 3 and 7 give 8, and an
            // empty master table gives 1.
            int li_Index = 0;
            foreach (DataRow dr in ldt_Master.Rows)
            {
                li_Index = Math.Max(li_Index, STC_GLB.Cnvrt_int(0, dr["IndexID"].ToString()));
            }
            // Clone copies only the columns, not the rows, so the insert receives just the new
            // row.
            DataTable ldt_New = ldt_Master.Clone();
            DataRow ldr = ldt_New.NewRow();
            ldr["IndexID"] = li_Index + 1;
            ldr["DXK_ModelName"] = ModelName;
            ldr["INDR_Type"] = gi_DXKind;
            // These two columns read their items by raw number rather than through the enum.
            ldr["C_Capa"] = UC.CnvertStdCapacity(Item(13)[1]);
            ldr["H_Capa"] = UC.CnvertStdCapacity(Item(15)[1]);
            ldr["SC_Capa"] = UC.CnvertStdCapacity(Value(enm_ControlsNoOfRatedData.NmTxt_SC));
            ldr["FanAirFlow_H"] = UC.CnvertStdFlow(Value(enm_ControlsNoOfRatedData.NmTxt_InnerFanAirflowH));
            ldr["FanAirFlow_L"] = UC.CnvertStdFlow(Value(enm_ControlsNoOfRatedData.NmTxt_InnerFanAirflowL));
            ldr["Sp_Low"] = UC.CnvertStdPressure(Value(enm_ControlsNoOfRatedData.NmTxt_ExPressure_Max));
            ldr["Sp_High"] = UC.CnvertStdPressure(Value(enm_ControlsNoOfRatedData.NmTxt_ExPressure_Min));
            ldr["Sound_L"] = STC_GLB.Cnvrt_Double(Value(enm_ControlsNoOfRatedData.NmTxt_SoundPressure_Max));
            ldr["Sound_H"] = STC_GLB.Cnvrt_Double(Value(enm_ControlsNoOfRatedData.NmTxt_SoundPressure_Min));
            ldr["MCA"] = STC_GLB.Cnvrt_Double(Value(enm_ControlsNoOfRatedData.NmTxt_MCA));
            ldr["Power"] = STC_GLB.Cnvrt_Double(Value(enm_ControlsNoOfRatedData.NmTxt_InputPower));
            ldr["Dimention_W"] = UC.CnvertStdDimension(Value(enm_ControlsNoOfRatedData.NmTxt_Width));
            ldr["Dimention_H"] = UC.CnvertStdDimension(Value(enm_ControlsNoOfRatedData.NmTxt_Height));
            ldr["Dimention_L"] = UC.CnvertStdDimension(Value(enm_ControlsNoOfRatedData.NmTxt_Depth));
            ldr["Weight"] = UC.CnvertStdWeight(Value(enm_ControlsNoOfRatedData.NmTxt_Weighr));
            ldt_New.Rows.Add(ldr);
            // OK counts as successful when the insert result is zero or greater.
            return STC_GLB.mgo_Dba.Ins_M_DXK_CnctUnt(ldt_New) >= 0;
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Estimate_VRF.Properties;
using Utils = NewVRF.Utils;

namespace Estimate_VRF
{
    /// <summary>
    /// 見積画面: reads the project's estimate rows through NewVRF's MDB_Access into the views the
    /// preview needs and opens RptView_Form with itself as Owner.
    /// </summary>
    public class Estm_Form : System.Windows.Forms.Form
    {
        private CommonModule CM = new CommonModule();

        /// <summary>入力方式 (1: the refrigerant report is not offered)</summary>
        public int InputType;

        /// <summary>基本情報テーブル (D_BasicInfo xIndex 1)</summary>
        public DataTable g_dtRBasic;
        /// <summary>基本情報 (its first row)</summary>
        public DataRow g_dtRBasic_data;

        /// <summary>
        /// 0: the refrigerant rows (RptView_Form rebuilds it), 1: the materials of the refrigerant
        /// systems, 2: the other materials, 3: the last lines (and the report's columns).
        /// </summary>
        private DataView[] gdtViw_Est = new DataView[4];
        /// <summary>冷媒明細 (the lines of each refrigerant system)</summary>
        private DataTable gdtb_EstRefrg;
        /// <summary>冷媒システム名称の検索テーブル</summary>
        private DataTable gdt_RefgSystm;

        public Estm_Form(int pi_InputType)
        {
            InputType = pi_InputType;
            this.Text = Resources.APP_NAME;

            //----- ユーザーイベント登録 -----
            this.Load += new EventHandler(Estm_Form_Load);
        }

        void Estm_Form_Load(object sender, EventArgs e)
        {
            read_EstData();
            open_RptView();
            Close();
        }

        /// <summary>
        /// 見積データ読込
        /// </summary>
        public void read_EstData()
        {
            g_dtRBasic = STC_GLB.mgo_Dba.get_D_BasicInfo(1);
            g_dtRBasic_data = g_dtRBasic.Rows[0];

            //明細表示情報、ヘッダー・フッター
            STC_GLB.mgo_Dba.D_Est_DispInfo = STC_GLB.mgo_Dba.get_D_Est_DispInfo();
            STC_GLB.mgo_Dba.D_Est_Header_Footer = STC_GLB.mgo_Dba.get_D_Est_Header_Footer();

            //冷媒システム
            gdt_RefgSystm = STC_GLB.mgo_Dba.get_OutdoorData_Report("");

            //冷媒明細: the lines of the refrigerant systems, in the systems' display order
            gdtb_EstRefrg = STC_GLB.mgo_Dba.get_D_Estination_Exc(0);
            gdtb_EstRefrg.Columns.Add("DispOrder", typeof(int));
            if (gdt_RefgSystm != null)
            {
                foreach (DataRow dr in gdtb_EstRefrg.Rows)
                {
                    DataRow[] ldr_Sys = gdt_RefgSystm.Select(string.Format("Series = {0} And Outdr_Index = {1}", Utils.StringAdd(dr["Series"].ToString()), STC_GLB.Cnvrt_int(0, dr["Outdr_Index"].ToString())));
                    if (ldr_Sys.Length > 0) dr["DispOrder"] = ldr_Sys[0]["DispOrder"];
                }
            }

            gdtViw_Est[0] = new DataView(gdtb_EstRefrg);
            gdtViw_Est[1] = new DataView(add_OutdrIndex(STC_GLB.mgo_Dba.get_D_Estination_Material_Material1()));
            gdtViw_Est[2] = new DataView(add_OutdrIndex(STC_GLB.mgo_Dba.get_D_Estination_Material_Material2()));
            gdtViw_Est[3] = new DataView(STC_GLB.mgo_Dba.get_D_Estination_tag3());
        }

        /// <summary>
        /// The grouped material lines hold no outdoor index: they get Outdr_Index 0 (the report's
        /// group key reads it from every view).
        /// </summary>
        private DataTable add_OutdrIndex(DataTable pdt_Material)
        {
            pdt_Material.Columns.Add("Outdr_Index", typeof(int));
            foreach (DataRow dr in pdt_Material.Rows)
            {
                dr["Outdr_Index"] = 0;
            }
            return pdt_Material;
        }

        /// <summary>
        /// 除外商品: the material kinds whose display item (ItemNo = kind + 1000) is not output,
        /// as a comma-separated list for RowFilter ("" when none).
        /// </summary>
        public string get_ExcptItem()
        {
            string ls_Excpt = "";
            foreach (DataRow dr in STC_GLB.mgo_Dba.D_Est_DispInfo.Rows)
            {
                int li_ItemNo = STC_GLB.Cnvrt_int(0, dr["ItemNo"].ToString());
                if (li_ItemNo > 1000 && STC_GLB.Cnvrt_int(0, dr["Estimete_Out"].ToString()) != 1)
                {
                    ls_Excpt += (ls_Excpt == "" ? "" : ", ") + (li_ItemNo - 1000).ToString();
                }
            }
            return ls_Excpt;
        }

        /// <summary>
        /// 帳票プレビュー画面を開く
        /// </summary>
        private void open_RptView()
        {
            using (RptView_Form frm = new RptView_Form())
            {
                frm.RptDataViews = gdtViw_Est;
                frm.RefDataTable = gdtb_EstRefrg;
                frm.RefrgSystem = gdt_RefgSystm;
                frm.ExcptItem = get_ExcptItem();
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 小数点位置の数値書式
        /// </summary>
        /// <param name="pb_Separator">true: with the thousands separator (reports), false: without (CSV)</param>
        /// <param name="pi_Kind">1: amounts, with the basic information's Decimal_PointNumber digits; else whole numbers</param>
        /// <returns>number format string, e.g. "#,##0.00"</returns>
        public string treat_Decimal_Point(bool pb_Separator, int pi_Kind)
        {
            int li_Digits = 0;
            if (pi_Kind == 1)
            {
                li_Digits = STC_GLB.Cnvrt_int(0, g_dtRBasic_data["Decimal_PointNumber"].ToString());
            }
            string ls_Format = pb_Separator ? "#,##0" : "0";
            if (li_Digits > 0)
            {
                ls_Format += "." + new string('0', li_Digits);
            }
            return ls_Format;
        }

        /// <summary>
        /// 通貨記号 (of the basic information's LCID)
        /// </summary>
        public string CurrencyMark
        {
            get { return CM.get_CurrencySymbol(STC_GLB.Cnvrt_int(0, g_dtRBasic_data["LCID"].ToString())); }
        }
    }
}

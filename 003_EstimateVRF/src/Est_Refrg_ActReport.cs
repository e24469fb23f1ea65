using System;
using System.Data;

namespace Estimate_VRF
{
    /// <summary>
    /// 冷媒明細の見積帳票 (layout on the ActiveReports stand-in: it holds the number format, the item
    /// columns' left positions and widths, the currency mark and the tables it is given; Run keeps
    /// its DataSource rows in its Document).
    /// </summary>
    public class Est_Refrg_ActReport : GrapeCity.ActiveReports.SectionReport
    {
        public Est_Refrg_ActReport(string ps_decFormat, double[] pd_left, double[] pd_width, string ps_currencyMark)
        {
            DecFormat = ps_decFormat;
            ItemLeft = pd_left;
            ItemWidth = pd_width;
            CurrencyMark = ps_currencyMark;
        }

        /// <summary>金額の数値書式</summary>
        public string DecFormat { get; private set; }
        /// <summary>Left positions of ItemNo 2..5 (0: not shown)</summary>
        public double[] ItemLeft { get; private set; }
        /// <summary>Widths of ItemNo 2..5 (0: not shown)</summary>
        public double[] ItemWidth { get; private set; }
        /// <summary>通貨記号</summary>
        public string CurrencyMark { get; private set; }

        /// <summary>明細表示情報</summary>
        public DataTable DispInfo { get; set; }
        /// <summary>基本情報</summary>
        public DataTable BasicInfo { get; set; }
        public DataRow BasicInfoData { get; set; }
        /// <summary>ヘッダー・フッター</summary>
        public DataTable HeaderFooter { get; set; }

        /// <summary>フッター表示</summary>
        public bool FooterVisible { get; private set; }

        /// <summary>
        /// フッター表示設定
        /// </summary>
        public void Footer_Visible()
        {
            FooterVisible = true;
        }
    }
}

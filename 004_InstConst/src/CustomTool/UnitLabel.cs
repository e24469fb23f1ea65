/*
 * Shows, in blue, the display text for one unit preference, for example a temperature or length
 * unit. Setting Preference and messageSubIndex chooses what to show. Assigning any value to
 * reflesh then reads the first row of the shared preference table, takes the column that
 * Utils._strPref names for this preference, and passes its number to Utils.Get_stringUnit to get
 * the text.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Inst_Const.CustomTool
{
    /// <summary>
    /// 単位表示ラベルクラス
    /// </summary>
    public class UnitLabel : Label
    {
        /// <summary>
        /// 単位種別
        /// </summary>
        private enm_Preference _Pref;

        /// <summary>
        /// メッセージサブIndex
        /// </summary>
        private int _msgsubIdx;

        private System.ComponentModel.IContainer components;

        public UnitLabel()
        {
            InitializeComponent();
            this.ForeColor = System.Drawing.Color.Blue;
            this.Text = "";
        }

        /// <summary>
        /// 単位種別
        /// </summary>
        public enm_Preference Preference
        {
            get { return _Pref; }
            set { _Pref = value; }
        }

        /// <summary>
        /// メッセージサブIndex
        /// </summary>
        public int messageSubIndex
        {
            get { return _msgsubIdx; }
            set { _msgsubIdx = value; }
        }

        /// <summary>
        /// 表示文字列再設定
        /// </summary>
        public int reflesh
        {
            // The assigned value is ignored. The assignment only triggers the lookup, so
            // Preference and messageSubIndex must already be set.
            set { get_textLanguage(); }
        }

        /// <summary>
        /// 表示文字列設定
        /// </summary>
        public string set_Text
        {
            set { this.Text = value; }
        }

        /// <summary>
        /// 設定中の単位から表示文字列を取得して表示する
        /// </summary>
        private string get_textLanguage()
        {
            // Requires at least one row in the preference table. An empty table makes indexing
            // Rows[0] throw.
            DataRow prefRow = Utils._dtPrefernce.Rows[0];
            string prefColumn = Utils._strPref[(int)_Pref];
            int prefValue = 0;

            // If the table has no column with this name, prefValue stays 0 and the text for
            // setting 0 is shown.
            if (Utils._dtPrefernce.Columns.Contains(prefColumn))
            {
                prefValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prefRow[prefColumn].ToString());
            }

            string unitText = Utils.Get_stringUnit((int)_Pref, prefValue, _msgsubIdx);
            // The label text is overwritten on every refresh, replacing anything set through
            // set_Text.
            this.Text = unitText;
            return unitText;
        }

        /// <summary>
        /// 廃棄処理
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}

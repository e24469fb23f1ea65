/*
 * A label whose text is either assigned directly through set_Text or rebuilt as a unit name from
 * the user's preferences. Assigning any value to reflesh ignores that value and calls
 * get_textLanguage. That method maps Preference to a preference column name, reads the stored
 * setting from the first preference row, using 0 when the column is missing, and asks
 * Utils.Get_stringUnit for the text, passing messageSubIndex. Preference and messageSubIndex
 * therefore have to be set before reflesh is assigned.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NewVRF.CustomTool
{
	/// <summary>
	/// ユニット名表示Lable(定型化)
	/// </summary>
	/// <remarks>
	/// <item>①wir_x,wir_yはForm_main.desginer.csに記載(外部依存)</item>
    /// <item>②UnitLabel.messageSubIndexは各UnitのForm_main.designer.csに記載(外部依存)　2004/9に副IndexからmessageSubIndexに変更</item>
    /// <item>③UnitLabel.Preferenceは各UnitのForm_main.designer.csに記載(外部依存)</item>
    /// <item>④UnitLabel.set_Text.は各UnitのForm_Main.cs内のwir_InitDrawInform(明細全域の消去・再描画)に記載(外部依存)</item>
    /// <item>⑤UnitLabel.reflesh.は各UnitのForm_Main.cs内のwir_InitDrawInform(明細全域の消去・再描画)に記載(外部依存)</item>
    /// <item>⑥例) "wir_lbl_IU_tot_Unit.set_Text.String.Empty;</item>
    /// <item>⑦例) wir_lbl_Opt_tot_Unit.messageSubIndex = 2;</item>
    /// <item>⑧例) wir_lbl_Opt_tot_Unit.Preference = enm_Preference.pre_RefgLiquid;</item>
    /// </remarks>
	public class UnitLabel : System.Windows.Forms.Label
	{
		private System.ComponentModel.IContainer components;
		
		private enm_Preference _Pref;						// 単位
		private int _msgsubIdx;							// サブメッセージインデックス

		/// <summary>
		/// Unitクラスのデフォルトコンストラクタ
		/// </summary>
		public UnitLabel()
		{
			// この呼び出しは、デザイナ サポートに必要です。
			InitializeComponent();

			this.ForeColor = Color.Blue;
			this.Text = "";
			
		}

		#region プロパティ

		/// <summary>
		/// 表示単位
		/// </summary>
		public enm_Preference Preference
		{
			set{_Pref = value;}
			get{return _Pref;}
		}

		/// <summary>
		/// メッセージSubIndex
		/// </summary>
		public int messageSubIndex
		{
			get{ return _msgsubIdx;}
			set{ _msgsubIdx = value;}
		}

		/// <summary>
		/// 単位Textの再描画
		/// </summary>
		public int reflesh
		{
			// The value is discarded; assignment only triggers the text refresh.
			set{ get_textLanguage();}
		}

		/// <summary>
		/// 表示文字列の設定
		/// </summary>
		public string set_Text
		{
			set
			{
				this.Text = value;
			}
		}

		#endregion

		#region メソッド

        /// <summary>表示条件、単位名及びmessageSubIndexを保持しているユニットにメッセージを表示する関数</summary>
        private string get_textLanguage()
        {

            DataRow dr = Utils._dtPrefernce.Rows[0];

            // The enum value indexes Utils._strPref, so each Preference value must have a matching
            // column name in that array.
            string sPref = Utils._strPref[(int)_Pref];

            int nPrefValue = 0;
            if (Utils._dtPrefernce.Columns.Contains(sPref))
            {
                // Cnvrt_int falls back to 0 for a value it cannot convert, the same as a missing
                // column.
                nPrefValue = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[sPref].ToString());
            }

            string ls_txt = Utils.Get_stringUnit((int)_Pref, nPrefValue, _msgsubIdx);
            this.Text = ls_txt;

            return ls_txt;

        }

		#endregion
		
		#region 使用しているリソースに後始末をする

		/// <summary>
		/// 使用しているリソースに後始末をする
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose(disposing);
		
		}

		#endregion

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}

using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using Inst_Const.Resources;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using Inst_Const.CustomTool;









namespace Inst_Const.Forms
{
    /// <summary>
    /// 設定変更イベントハンドラ
    /// </summary>
    public delegate void PrefarenceEventHandler(object sender, EventArgs e);

    /// <summary>
    /// RB構成図で使用 1屋内機分の情報 ListView関係
    /// </summary>
    public struct RB_IndoorUnit
    {
        /// <summary>
        /// インデックス
        /// </summary>
        public int index;

        /// <summary>
        /// 名称
        /// </summary>
        public string name;

        /// <summary>
        /// 型格
        /// </summary>
        public string model_code;

        /// <summary>
        /// リストビューリスト
        /// </summary>
        public ListView list_in;

        /// <summary>
        /// リストビューアイテム
        /// </summary>
        public ListViewItem item_in;
    }



}

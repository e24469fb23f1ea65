using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Resources;
using Inst_Const.Resources;
using Inst_Const.Modure;
using Inst_Const.Modure.ClassQuery;
using ClsSTC_GLB;
using Inst_Const.Modure.ClsSTC_DB;
using with = Inst_Const.Modure.with;
using Inst_Const.CustomTool;
using Inst_Const.Modure.Xml;

using Inst_Const.Modure.ClsCtrl;
using Inst_Const.Modure.ClsDB_GLB;
using Inst_Const.Modure.ClsDB_INDR;
using Inst_Const.Modure.ClsDB_OutDr;
using Inst_Const.Modure.ClsDB_CTRL;
using Inst_Const.Modure.ClsDB_Batch;

using Inst_Const.Modure.ClsIdMgr;
using Inst_Const.Modure.ClsSetCon;
using Inst_Const.Modure.ClsDB_EquDetail;
using Inst_Const.Modure.ClsDB_Multi_Lng;

using Inst_Const.Modure.ClsDB_Branch;

using Inst_Const.ClsChkInst;
using Inst_Const.Modure.ClsDBGrid;



using Inst_Const.ClsXml;
using Inst_Const.Modure.ClsMultiLng;
using Inst_Const.Modure.ClsBranchBox;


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

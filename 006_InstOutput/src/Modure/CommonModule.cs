/*
 * Exposes shared toolbar icons and images as read-only properties, and gives helpers over the
 * project datasets held in Utils. Most data methods wrap one table in a DataView, filtered by an
 * index string spliced into RowFilter and sorted by CnectOrder and, where present, Dan. Other
 * methods read or write rows through those views: they seed connection and pipe-length rows when
 * none exist, renumber a remote control group before deleting a row from it, and pick RB model
 * numbers from a master lookup. Overloads taking a DataTable apply the same filter and sort to a
 * table the caller supplies instead of the shared one. The data methods work on the shared Utils
 * datasets and the current outdoor row directly, so these must be loaded before any call.
 */
using Inst_Output.CustomTool;
using Inst_Output.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

namespace Inst_Output.Modure
{
    /// <summary>
    /// 公用クラス
    /// </summary>
    public partial class CommonModule
    {
        #region property
        /// <summary>
        /// 新規アイコン
        /// </summary>
        public Icon Newprj_Icon
        {
            // Each icon property returns the matching ResourceGif member on every get; this class
            // keeps no copy of its own.
            get { return ResourceGif.Newprj; }
        }

        /// <summary>
        /// 開くアイコン
        /// </summary>
        public Icon Open_Icon
        {
            get { return ResourceGif.Open; }
        }

        /// <summary>
        /// 名前を付けて保存アイコン
        /// </summary>
        public Icon Save_Icon
        {
            get { return ResourceGif.saveas; }
        }

        /// <summary>
        /// 終了アイコン
        /// </summary>
        public Icon Exit_Icon
        {
            get { return ResourceGif.Exit; }
        }

        /// <summary>
        /// 設定アイコン
        /// </summary>
        public Icon Pref_Icon
        {
            get { return ResourceGif.Pref; }
        }

        /// <summary>
        /// バージョンアイコン
        /// </summary>
        public Icon About_Icon
        {
            get { return ResourceGif.About; }
        }

        /// <summary>
        /// ヘルプアイコン
        /// </summary>
        public Icon Help_Icon
        {
            get { return ResourceGif.helpICO; }
        }

        /// <summary>
        /// レポートアイコン
        /// </summary>
        public Icon Report_Icon
        {
            get { return ResourceGif.Report_header; }
        }

        /// <summary>
        /// ユーザーオプション設定
        /// </summary>
        public Icon UserOptn_Icon
        {
            get { return ResourceGif.useroption; }
        }

        /// <summary>
        /// ユーザーオプション設定2
        /// </summary>
        public Icon UserOptn2_Icon
        {
            get { return ResourceGif.useroption2; }
        }

        /// <summary>
        /// 室内機追加アイコン
        /// </summary>
        public Icon indoor_New
        {
            get { return ResourceGif.indoor_add_Icon; }
        }

        /// <summary>
        /// 室内機変更アイコン
        /// </summary>
        public Icon indoor_Mod
        {
            get { return ResourceGif.indoor_update_Icon; }
        }

        /// <summary>
        /// ツールバー用背景
        /// </summary>
        public Bitmap Base_toolbar_Image
        {
            // The Bitmap and Image properties below follow the same pattern as the icons: each get
            // reads straight from ResourceGif.
            get { return ResourceGif.base_toolbar; }
        }

        /// <summary>
        /// 室外機特記事項追加
        /// </summary>
        public Bitmap Outdoor_add_Image
        {
            get { return ResourceGif.outdoor_add; }
        }

        /// <summary>
        /// 室外機オプション品番変更
        /// </summary>
        public Bitmap Outdoor_update_Image
        {
            get { return ResourceGif.outdoor_update; }
        }

        /// <summary>
        /// 室外機オプション複写
        /// </summary>
        public Bitmap Outdoor_copy_Image
        {
            get { return ResourceGif.outdoor_copy; }
        }

        /// <summary>
        /// ボタン「削除」
        /// </summary>
        public Bitmap Trash_Image
        {
            get { return ResourceGif.trash; }
        }

        /// <summary>
        /// お願い画像
        /// </summary>
        public Image DxkitImage1
        {
            get { return ResourceGif.img_DXK_1; }
        }

        /// <summary>
        /// お願い画像
        /// </summary>
        public Image DxkitImage2
        {
            get { return ResourceGif.img_DXK_2; }
        }

        #endregion

        #region Method

        /// <summary>
        /// ファイルで使用できない文字列を削除する
        /// </summary>
        /// <param name="ps_strX"></param>
        /// <returns></returns>
        public string RemoveFileNoUseChar(string ps_strX)
        {
            // Removes, not replaces, the platform directory separator and each of / : * ? " < > |
            // through chained Replace calls, so "A/B:C" becomes "ABC". An input made only of these
            // characters comes back as an empty string, and a null argument throws on the first
            // Replace.
            return ps_strX.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), string.Empty)
                .Replace("/", string.Empty).Replace(":", string.Empty).Replace("*", string.Empty)
                .Replace("?", string.Empty).Replace("\"", string.Empty).Replace("<", string.Empty)
                .Replace(">", string.Empty).Replace("|", string.Empty);
        }

        /// <summary>
        /// 指定室内機のオプションを更新
        /// </summary>
        /// <param name="ps_IndrIdx"></param>
        public void setModifyIndoorOption(string ps_IndrIdx)
        {
            // Select returns an array of the matching option rows, so calling Delete inside the
            // loop does not disturb the enumeration. The index is spliced into the filter and must
            // be a numeric literal.
            foreach (DataRow dr in Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ps_IndrIdx))
            {
                dr.Delete();
            }
            // Deleting first and then re-importing keeps exactly one set of options for this
            // indoor unit. The string index is converted through Cnvrt_int with 0 as its first
            // argument.
            setIndrIdx2Options(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_IndrIdx));
        }

        /// <summary>
        /// オプションをコントロールごとに設定する
        /// </summary>
        /// <param name="pi_IndrIdx"></param>
        public void setIndrIdx2Options(int pi_IndrIdx)
        {
            ////オプションがあった場合
            for (int i = 0; i < Utils._dtIndrOption.Rows.Count; i++)
            {
                // Writes the target index into the source row of _dtIndrOption itself, so after
                // the loop that table holds the last index it was given.
                Utils._dtIndrOption.Rows[i]["INDR_Index"] = pi_IndrIdx;
                // ImportRow copies the row into Tables[1] as a further row on every call. Without
                // the prior delete in setModifyIndoorOption, calling this twice for one index
                // leaves duplicate options.
                Utils._dstIndoor.Tables[1].ImportRow(Utils._dtIndrOption.Rows[i]);
            }
        }

        /// <summary>
        /// 室外機
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_Outdoor(string ps_OtdrIdx)
        {
            // Tables[0] of the outdoor dataset holds one row per outdoor unit. Callers such as
            // Make_PPLengthInner_SN and OutdoorProtectFlag read or write its first row through
            // dv[0].
            DataView dv = new DataView(Utils._dstOutdoor.Tables[0]);
            // The index is concatenated into the filter expression, so it must be a numeric
            // literal; for example, "3" gives "Outdr_Index = 3", while an empty string makes the
            // expression invalid and the assignment throws.
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            return dv;
        }

        /// <summary>
        /// ネットコンバータグループVRF
        /// </summary>
        /// <param name="ps_VRFIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_VRF_Node(string ps_VRFIdx)
        {
            // Returns the VRF node rows for one VRF index, in table order, because no sort is set.
            DataView dv = new DataView(Utils._dstVRFNode.Tables[0]);
            dv.RowFilter = "VRF_Index = " + ps_VRFIdx;
            return dv;
        }

        /// <summary>
        /// ネットコンバータグループVRF 室外機指定
        /// </summary>
        /// <param name="ps_VRF_Idx"></param>
        /// <param name="ps_NetConvIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_NetConvOutdoor(string ps_VRF_Idx, string ps_NetConvIdx)
        {
            DataView dv = new DataView(Utils._dstVRFNode.Tables[0]);
            // Narrows the VRF node rows to one net converter and leaves out rows whose Outdr_Index
            // is 0.
            dv.RowFilter = "VRF_Index = " + ps_VRF_Idx + " AND NetConv_Index = " + ps_NetConvIdx + " AND Outdr_Index <> 0";
            return dv;
        }

        /// <summary>
        /// ＲＢユニット用カウントマスターテーブル
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_RB_Unit(string ps_OtdrIdx)
        {
            // Reads from _dstD_ConnectRBInfo rather than the outdoor dataset, ordered by
            // CnectOrder so rows follow the connection sequence.
            DataView dv = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室内機
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx)
        {
            // Indoor rows are ordered by CnectOrder so they follow the same sequence as the
            // connection rows of the same outdoor unit.
            DataView dv = new DataView(Utils._dstIndoor.Tables[0]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室内機
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // Same filter and sort as the overload above, applied to a caller-supplied table that
            // needs Outdr_Index and CnectOrder columns.
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室外機接続
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_Connect(string ps_OtdrIdx)
        {
            // Tables[1] holds one row per connection stage. The two-key sort keeps the stages of
            // each connection together, Dan 0 first.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[1]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC, Dan ASC";
            return dv;
        }

        /// <summary>
        /// 室外機接続
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // Same as the overload above, applied to a caller-supplied table with Outdr_Index,
            // CnectOrder and Dan columns.
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC, Dan ASC";
            return dv;
        }

        /// <summary>
        /// 室外機接続
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="ps_Dan"></param>
        /// <returns></returns>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, string ps_Dan)
        {
            // Keeps only one stage number across all connections of the unit, for example Dan = 1
            // gives every stage-1 row ordered by connection.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[1]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And Dan = " + ps_Dan;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室外機接続
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <param name="ps_CnectOrder"></param>
        /// <returns></returns>
        public DataView MakeDtView_CnectOrder(string ps_OtdrIdx, string ps_CnectOrder)
        {
            // The reverse slice of the overload above: one connection with all of its stages,
            // ordered by Dan.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[1]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + ps_CnectOrder;
            dv.Sort = "Dan ASC";
            return dv;
        }

        /// <summary>
        /// 室外機接続RB
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx)
        {
            // Tables[5] holds the RB connection rows. It is only read when the dataset has more
            // than five tables; otherwise the method returns null, and callers must check for it
            // before use.
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                DataView dv = new DataView(Utils._dstOutdoor.Tables[5]);
                dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
                dv.Sort = "CnectOrder ASC";
                return dv;
            }

            return null;
        }

        /// <summary>
        /// 室外機接続RB
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // The table overload does no table-count check, because the caller supplies the table
            // directly.
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室外配管作業データビューＷｅｂリモコン配管長
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx)
        {
            // Tables[2] holds the outdoor pipe lengths; get_OutdoorPipeLengthM reads PlengthA and
            // PlengthB from views like this one.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[2]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室外配管作業データビューＷｅｂリモコン配管長
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室外配管作業データビューＷｅｂリモコン配管長
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx)
        {
            // Tables[3] holds the inner pipe lengths. A row with Dan -1 carries the length shared
            // by all stages, and rows with Dan 0 and above carry per-stage lengths, as read by
            // get_PipeDlengthM and get_PipeClengthM.
            DataView dv = new DataView(Utils._dstOutdoor.Tables[3]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC, Dan ASC";
            return dv;
        }

        /// <summary>
        /// 室外配管作業データビューＷｅｂリモコン配管長
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC, Dan ASC";
            return dv;
        }

        /// <summary>
        /// 室内機_配管長さ Dxk専用
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_PPLength_Dx(string ps_OtdrIdx)
        {
            // Reads the separate _dtIndrPipeDX table. get_PipeDXlengthM reads the same kind of
            // data by Outdr_Index and CnectOrder.
            DataView dv = new DataView(Utils._dtIndrPipeDX);
            dv.RowFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// 室内機おん配管長(DB)データ作成
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public void Make_PPLengthInner_SN(string ps_OtdrIdx)
        {
            // Only proceeds when the outdoor unit row exists, because its ActPLength and
            // ActPLength_ft values are the source of the copy.
            DataView dvOtdrInfo = MakeDtView_Outdoor(ps_OtdrIdx);
            if (dvOtdrInfo.Count > 0)
            {
                DataView dv = MakeDtView_PPLengthInner(ps_OtdrIdx);
                // With no pipe row yet, creates the shared row read by get_PipeDlengthM. For
                // example, unit 4 with ActPLength 12.5 gets a row with Outdr_Index 4, CnectOrder
                // 1, Dan -1 and Plength 12.5.
                if (dv.Count == 0)
                {
                    DataRow PPLRow1 = Utils._dstOutdoor.Tables[3].NewRow();
                    PPLRow1["Outdr_Index"] = ps_OtdrIdx;
                    PPLRow1["Series"] = Utils._Series;
                    PPLRow1["CnectOrder"] = 1;                  //CnectOrder
                    PPLRow1["Dan"] = -1;
                    PPLRow1["Plength"] = dvOtdrInfo[0]["ActPLength"];          //実配管長さ
                    PPLRow1["Plength_ft"] = dvOtdrInfo[0]["ActPLength_ft"];    //実配管長さft
                    Utils._dstOutdoor.Tables[3].Rows.Add(PPLRow1);
                }
                else
                {
                    // Otherwise overwrites the first row of the view, which is the lowest
                    // CnectOrder and then the lowest Dan; a per-stage row could come first when a
                    // Dan -1 row is missing.
                    dv[0]["Plength"] = dvOtdrInfo[0]["ActPLength"];      //実配管長さ
                    dv[0]["Plength_ft"] = dvOtdrInfo[0]["ActPLength_ft"];//実配管長さft
                }
            }
        }

        /// <summary>
        /// リモコングループのデータビュー
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx)
        {
            DataView dv = new DataView(Utils._dstOutdoor.Tables[4]);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        /// リモコングループのデータビュー
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView dv = new DataView(p_Dtb);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            dv.Sort = "CnectOrder ASC";
            return dv;
        }

        /// <summary>
        ///指定リモコングループを削除する（gledShredに合わせて再構成の場合）
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OtdrIdx"></param>
        /// <param name="pi_Order"></param>
        public void Delete_RemoconGr(string ps_Series, int pi_OtdrIdx, int pi_Order)
        {
            // Stays 0 when the deleted row is the only member of its group, so any leftover
            // members would be written RCGrNo 0.
            int sgRcGrNo = 0;

            //削除データ情報取得
            string strFilter = string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}", pi_OtdrIdx, Utils.StringAdd(ps_Series), pi_Order);
            // The series goes through Utils.StringAdd before it is placed in the filter, while the
            // index and order are formatted as numbers.
            DataRow[] delRows = Utils._dstOutdoor.Tables[4].Select(strFilter);

            if (delRows.Length > 0)
            {
                // When the group number is 0 or below, or unreadable, nothing is renumbered and no
                // row is removed.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, delRows[0]["RCGrNo"].ToString()) > 0)    //リモコンセンサ有りの場合は再構成
                {
                    DataView dvOrder = new DataView(Utils._dstOutdoor.Tables[4]);
                    // Gathers every row of the same group for this unit and series, sorted by
                    // CnectOrder, so the first member that is not being deleted has the lowest
                    // remaining order.
                    dvOrder.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And RCGrNo = {2}", pi_OtdrIdx, Utils.StringAdd(ps_Series), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, delRows[0]["RCGrNo"].ToString()));
                    dvOrder.Sort = "CnectOrder";

                    for (int i = 0; i < dvOrder.Count; i++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvOrder[i]["CnectOrder"].ToString()) != pi_Order)
                        {
                            if (sgRcGrNo == 0)
                            {
                                // The new group number is that member's CnectOrder. For example,
                                // deleting order 2 from group 2 with orders 2, 3 and 5 gives
                                // sgRcGrNo 3.
                                sgRcGrNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvOrder[i]["CnectOrder"].ToString());
                                break;
                            }
                        }
                    }

                    // Writing RCGrNo can drop rows out of the filtered view and shift the rows
                    // after them. Walking from the end keeps the indexes still to be visited
                    // valid, so orders 3 and 5 both end up in group 3.
                    for (int i = dvOrder.Count - 1; i >= 0; i--)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dvOrder[i]["CnectOrder"].ToString()) != pi_Order)
                        {
                            dvOrder[i]["RCGrNo"] = sgRcGrNo;
                        }
                    }

                    //指定室内機から削除
                    Utils._dstOutdoor.Tables[4].Rows.Remove(delRows[0]);
                }
            }
        }

        /// <summary>
        /// オプション別に検索
        /// </summary>
        /// <param name="ps_OtdrIdx">室外機インデックス</param>
        /// <param name="pi_MaterialKind">オプション種類</param>
        /// <returns></returns>
        public DataView MakeDtView_MaterialOption(string ps_OtdrIdx, int pi_MaterialKind)
        {
            // Kind picks one option category of the unit, and SeqNo keeps the options in entry
            // order.
            DataView dv = new DataView(Utils._dtOutdrOption);
            dv.RowFilter = string.Format("Outdr_Index = {0} And Kind = {1}", ps_OtdrIdx, pi_MaterialKind);
            dv.Sort = "SeqNo ASC";
            return dv;
        }

        /// <summary>
        /// 全室外機のオプションビュー
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        /// <returns></returns>
        public DataView MakeDtView_AllOutdoorOption(string ps_OtdrIdx)
        {
            // Same as MakeDtView_MaterialOption but with every Kind of the unit.
            DataView dv = new DataView(Utils._dtOutdrOption);
            dv.RowFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            dv.Sort = "SeqNo ASC";
            return dv;
        }

        /// <summary>
        /// 室外機の保護コードー更新
        /// </summary>
        /// <param name="LstView"></param>
        public void OutdoorProtectFlag(Evviren_ListView LstView)
        {
            DataView dv;
            // Each list item's ItemKey is used as the outdoor index. A checked item writes
            // PrtectFlag 1 and an unchecked one writes 0, and keys with no outdoor row are
            // skipped.
            foreach (ListViewItemEx entry in LstView.Items)
            {
                dv = MakeDtView_Outdoor(entry.ItemKey);
                if (dv.Count > 0)
                {
                    if (entry.Checked == true)
                    {
                        dv[0]["PrtectFlag"] = 1;
                    }
                    else
                    {
                        dv[0]["PrtectFlag"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 分岐数を取得
        /// </summary>
        /// <param name="ps_Outdr_Index">室外機インデックス</param>
        /// <param name="pi_Order"></param>
        /// <param name="dtViwConnect"></param>
        /// <param name="pi_HrFlag"></param>
        /// <returns></returns>
        public List<int> getDanInfo(string ps_Outdr_Index, int pi_Order, DataView dtViwConnect, int pi_HrFlag,
            string ps_C_Capa, string ps_INDR_Type, string ps_CHFlag)
        {
            // Converted once here, because it is only compared to 30001 and 30002 in the V2
            // branch.
            int sg_Indr_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            List<int> lstDans = new List<int>();
            // ToTable copies the rows currently visible in the view, so the rows added below to
            // Tables[1] do not appear in dt.
            DataTable dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_Order);
                // Reads the stages already stored for this connection, lowest Dan first.
                DataRow[] dr = dt.Select(strFilter, "Dan ASC");
                if (dr.Length == 0)
                {
                    // With no stages stored yet, the connection is seeded with stage 0, and the
                    // list begins with that stage's DanInfo of 1.
                    lstDans.Add(1);
                    // Stage 0 starts with no header, no SP and zero summed capacities.
                    DataRow ConnectRow = Utils._dstOutdoor.Tables[1].NewRow();
                    ConnectRow["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                    ConnectRow["Series"] = Utils._Series;
                    ConnectRow["CnectOrder"] = pi_Order;
                    ConnectRow["Dan"] = 0;
                    ConnectRow["DanInfo"] = 1;
                    ConnectRow["HdrInfo"] = 0;                     //分岐管情報
                    ConnectRow["SPInfo"] = 0;                      //ＳＰ有無
                    ConnectRow["Sum_INDR_ModelCD_Hor"] = 0;
                    ConnectRow["Sum_INDR_ModelCD_Ver"] = 0;
                    Utils._dstOutdoor.Tables[1].Rows.Add(ConnectRow);

                    //熱量ＳＰカバー品番８～１６は２段取る
                    if (pi_HrFlag == 1)
                    {
                        // The added stage records the connection order itself as DanInfo.
                        // getRBDanInfo and getRbInfo later find this stage through SPInfo 10.
                        lstDans.Add(pi_Order);

                        ConnectRow = Utils._dstOutdoor.Tables[1].NewRow();
                        ConnectRow["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        ConnectRow["Series"] = Utils._Series;
                        ConnectRow["CnectOrder"] = pi_Order;
                        ConnectRow["Dan"] = 1;                     //段数
                        ConnectRow["DanInfo"] = pi_Order;                  //段あり
                        ConnectRow["HdrInfo"] = 0;                         //分岐管情報
                        ConnectRow["SPInfo"] = 10;                         //ＳＰ有無
                        ConnectRow["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);                     //室内機計能力;
                        ConnectRow["Sum_INDR_ModelCD_Ver"] = 0;                     //室内機計能力(ベルト神)
                        Utils._dstOutdoor.Tables[1].Rows.Add(ConnectRow);

                        // Also adds an RB row for the connection to Tables[5], which this path
                        // needs to exist. RBInfo is 1 only when ps_CHFlag converts to 1, and 0
                        // otherwise.
                        ConnectRow = Utils._dstOutdoor.Tables[5].NewRow();
                        ConnectRow["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        ConnectRow["Series"] = Utils._Series;
                        ConnectRow["CnectOrder"] = pi_Order;
                        int intRbflg = 0;
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_CHFlag) == 1)
                            intRbflg = 1;

                        ConnectRow["RBInfo"] = intRbflg;
                        ConnectRow["NozzleNo"] = 0;                     //RBが必要な台数
                        ConnectRow["RB_Mconnect"] = 0;                     //分岐管情報
                        Utils._dstOutdoor.Tables[5].Rows.Add(ConnectRow);
                    }

                    //V2機の場合
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // The V2 stage takes the next free stage number: Dan 1 after stage 0
                        // alone, or Dan 2 when the stage from pi_HrFlag was added.
                        int intDan = 1;
                        if (pi_HrFlag == 1)
                        {
                            intDan = 2;
                        }

                        // Only indoor types 30001 and 30002 get this stage. For example, order 3
                        // with pi_HrFlag 1 on V2 and type 30001 gives the list [1, 3, 3] and rows
                        // with Dan 0, 1 and 2.
                        if (sg_Indr_Type == 30001 || sg_Indr_Type == 30002)
                        {
                            lstDans.Add(pi_Order);

                            ConnectRow = Utils._dstOutdoor.Tables[1].NewRow();
                            ConnectRow["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            ConnectRow["Series"] = Utils._Series;
                            ConnectRow["CnectOrder"] = pi_Order;
                            ConnectRow["Dan"] = intDan;                     //段数
                            ConnectRow["DanInfo"] = pi_Order;                  //段あり
                            ConnectRow["HdrInfo"] = 0;                         //分岐管情報
                            ConnectRow["SPInfo"] = 100;                         //ＳＰ有無
                            ConnectRow["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);                     //室内機計能力;
                            ConnectRow["Sum_INDR_ModelCD_Ver"] = 0;                     //室内機計能力(ベルト神)
                            Utils._dstOutdoor.Tables[1].Rows.Add(ConnectRow);

                        }
                    }
                }
                else
                {
                    // For existing connections nothing is written, and the list holds each stage's
                    // DanInfo in Dan order.
                    for (int i = 0; i < dr.Length; i++)
                    {
                        lstDans.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["DanInfo"].ToString()));
                    }
                }
            }
            return lstDans;
        }

        /// <summary>
        /// ＲＢユニット用段数情報を取得
        /// </summary>
        /// <param name="pi_Order"></param>
        /// <param name="dtRBViwConnect"></param>
        /// <param name="dtViwConnect"></param>
        /// <param name="p_RbUnit"></param>
        public void getRBDanInfo(int pi_Order, DataView dtRBViwConnect, DataView dtViwConnect, RBPipeUnit p_RbUnit)
        {
            // Reads the RB row for this connection order into p_RbUnit. When there is no such row,
            // those properties keep their previous values.
            DataTable dt = dtRBViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_Order);
                DataRow[] dr = dt.Select(strFilter);

                if (dr.Length > 0)
                {
                    p_RbUnit.RBinfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RBInfo"].ToString());
                    p_RbUnit.NozzleNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["NozzleNo"].ToString());
                    p_RbUnit.RB_Mconnect = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["RB_Mconnect"].ToString());
                    p_RbUnit.CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[0]["CnectOrder"].ToString());

                    int intRbinfo = p_RbUnit.RBinfo;
                    int intRbNozzle = 1;
                    // The nozzle count comes from RBInfo: 0 gives 1, and 2, 3 or 4 give (RBInfo -
                    // 1) * 4, that is 4, 8 or 12. Every other value, 1 included, gives 0.
                    if (intRbinfo == 0)                   //１連結
                    {
                        intRbNozzle = 1;
                    }
                    else if (intRbinfo == 2 || intRbinfo == 3 || intRbinfo == 4)    //２～４連結
                    {
                        intRbNozzle = (intRbinfo - 1) * 4;
                    }
                    else
                    {
                        intRbNozzle = 0;
                    }

                    //RB形番
                    p_RbUnit.RBNozzleNos = intRbNozzle;
                    // Looks up the master with capacity 0 and count 0, using Utils._dtRowOutdoor
                    // as the current outdoor unit, which must be set before the call. The first
                    // returned row supplies the model, or 0 when none is returned.
                    DataTable dtRb = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), intRbNozzle, 0, 0);
                    if (dtRb.Rows.Count > 0)
                    {
                        p_RbUnit.RbModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRb.Rows[0]["Rb_model"].ToString());
                    }
                    else
                    {
                        p_RbUnit.RbModel = 0;
                    }
                }
            }

            dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                // Scans the connection stages by ascending Dan and stops at the first one whose
                // SPInfo text is exactly "10", recording its stage number and DanInfo.
                DataRow[] dr = dt.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        if (dr[i]["SPInfo"].ToString() == "10")     //スチームがある場合
                        {
                            p_RbUnit.CurrentDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                            p_RbUnit.RbDanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["DanInfo"].ToString());
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ＲＢ品番の取得
        /// </summary>
        /// <param name="dtRBViwConnect"></param>
        /// <param name="dtViwConnect"></param>
        /// <param name="rbUnitArray"></param>
        /// <param name="rbCapacityArray"></param>
        public void setRbModel(DataView dtRBViwConnect, DataView dtViwConnect, RBPipeUnit[] rbUnitArray, double[] rbCapacityArray)
        {
            // Each RB unit leads a group whose size is counted here. RBInfo 0, 2, 3 or 4 starts a
            // new group at index i with size 1, and each following -1 adds one to the latest
            // leader.
            int[] intCnt = new int[rbUnitArray.Length];
            int intFlw = 0;
            for (int i = 0; i < rbUnitArray.Length; i++)
            {
                switch (rbUnitArray[i].RBinfo)
                {
                    case 0:
                    case 2:
                    case 3:
                    case 4:
                        intFlw = i;
                        intCnt[intFlw] = 1;
                        break;
                    // For example, RBInfo [0, -1, -1, 2, -1] gives counts [3, 0, 0, 2, 0]. Other
                    // values such as 1 neither start nor join a group, and a -1 before any leader
                    // adds to index 0.
                    case -1:
                        intCnt[intFlw]++;
                        break;
                }
            }

            for (int i = 0; i < rbUnitArray.Length; i++)
            {
                DataTable dt = dtRBViwConnect.ToTable();
                if (dt == null)
                {
                    continue;
                }
                // Array index i is matched to CnectOrder i + 1, so rbUnitArray and rbCapacityArray
                // must be in connection order from 1 and be of equal length at least.
                string strFilter = string.Format("CnectOrder = {0}", i + 1);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    int intNos = 1;
                    int intinfo = rbUnitArray[i].RBinfo;
                    // The model is preset to 1. It stays 1 when the loop skips this unit below or
                    // when the master returns no row.
                    rbUnitArray[i].RbModel = 1;
                    // More than one connection gives (RBInfo - 1) * 4 nozzles, so 5 gives 16.
                    // RBInfo 1 and negative values skip the unit, keeping its previous
                    // RBNozzleNos.
                    if (intinfo > 1)
                    {
                        intNos = (intinfo - 1) * 4;
                    }
                    else if (intinfo == 0)
                    {
                        intNos = 1;
                    }
                    else
                    {
                        continue;
                    }

                    rbUnitArray[i].RBNozzleNos = intNos;
                    int intCounts = 0;
                    // Only a single-connection leader passes its group size to the master; the
                    // other units pass 0.
                    if (intinfo == 0)   //１連結
                    {
                        intCounts = intCnt[i];      //ノズル（ノズル１～ノズル３）
                    }

                    // Unlike getRBDanInfo, this lookup passes the unit's own capacity and group
                    // size, so the two methods can choose different models for the same nozzle
                    // count.
                    DataTable dtRb = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), intNos, rbCapacityArray[i], intCounts);
                    if (dtRb.Rows.Count > 0)
                    {
                        rbUnitArray[i].RbModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRb.Rows[0]["Rb_model"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 分岐管情報
        /// </summary>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="dtViwConnect"></param>
        /// <returns></returns>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect)
        {
            int intHdrInfo = 0;
            DataTable dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    // Returns the HdrInfo of the last row for the order in the view's sort order,
                    // or 0 when there is none.
                    intHdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[dr.Length - 1]["HdrInfo"].ToString());
                }
            }
            return intHdrInfo;
        }

        /// <summary>
        /// 分岐管情報
        /// </summary>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="dtViwConnect"></param>
        /// <returns></returns>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            pi_dan = -1;
            int intHdrInfo = 0;
            DataTable dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    // Keeps the last non-zero HdrInfo. pi_dan receives that row's position within
                    // the selected rows, not its Dan column, and stays -1 when no row has a
                    // header.
                    for (int i = 0; i < dr.Length; i++)
                    {
                        int intInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["HdrInfo"].ToString());
                        if (intInfo != 0)
                        {
                            intHdrInfo = intInfo;
                            pi_dan = i;
                        }
                    }
                }
            }
            return intHdrInfo;
        }

        /// <summary>
        /// 分岐管がある場合の段数取得
        /// </summary>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="dtViwConnect"></param>
        /// <returns></returns>
        public int getHeaderDanInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            pi_dan = -1;
            int intHdrInfo = 0;
            DataTable dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    // Uses the same scan as getHeaderInfo, but the result is the DanInfo of the
                    // last stage with a non-zero HdrInfo, or 0 when there is none.
                    for (int i = 0; i < dr.Length; i++)
                    {
                        int intInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["HdrInfo"].ToString());
                        if (intInfo != 0)
                        {
                            intHdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["DanInfo"].ToString());
                            pi_dan = i;
                        }
                    }
                }
            }
            return intHdrInfo;
        }

        /// <summary>
        /// RBがある段数情報
        /// 20160630
        /// </summary>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="dtViwConnect"></param>
        /// <returns></returns>
        public int getRbInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan, out int pi_Nos)
        {
            pi_Nos = 0;
            pi_dan = -1;
            int intHdrInfo = 0;
            DataTable dt = dtViwConnect.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0}", pi_CnectOrder);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    // The last stage with SPInfo 10 wins. Unlike the header methods, pi_dan here
                    // receives that row's Dan column value.
                    for (int i = 0; i < dr.Length; i++)
                    {
                        int intInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["SPInfo"].ToString());
                        if (intInfo == 10)
                        {
                            intHdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["DanInfo"].ToString());
                            pi_dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr[i]["Dan"].ToString());
                        }
                    }
                }

                // When the SP stage belongs to this same connection (DanInfo equal to the order,
                // as getDanInfo writes it), pi_Nos counts the SPInfo 10 rows with that DanInfo
                // anywhere in the view.
                if (intHdrInfo == pi_CnectOrder)
                {
                    dr = dt.Select(string.Format("DanInfo = {0} And SPInfo = 10", intHdrInfo));
                    pi_Nos = dr.Length;
                }
            }
            return intHdrInfo;
        }

        /// <summary>
        /// 全段で共通の配管長さの取得
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="dtViwIndrPP"></param>
        /// <returns></returns>
        public string get_PipeDlengthM(int pi_Idx, DataView dtViwIndrPP)
        {
            string strResult = "";
            DataTable dt = dtViwIndrPP.ToTable();
            if (dt != null)
            {
                // Reads the Dan -1 row that Make_PPLengthInner_SN creates. Without one the result
                // is an empty string.
                string strFilter = string.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    strResult = dr[0]["Plength"].ToString();
                }
            }
            return strResult;
        }

        /// <summary>
        /// 全段で共通の配管長さの取得
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="dtViwIndrPP"></param>
        /// <returns></returns>
        public string get_PipeDlengthM_Old(int pi_Idx, DataView dtViwIndrPP)
        {
            string strResult = "";
            DataTable dt = dtViwIndrPP.ToTable();
            if (dt != null)
            {
                string strFilter = string.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx);
                DataRow[] dr = dt.Select(strFilter);
                if (dr.Length > 0)
                {
                    // The unit choice reads column index 5 of the first preference row, so that
                    // table needs a row: 0 selects Plength (metres) and anything else selects
                    // Plength_ft.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 0)
                    {
                        strResult = dr[0]["Plength"].ToString();
                    }
                    else
                    {
                        strResult = dr[0]["Plength_ft"].ToString();
                    }

                    // The selected text is then passed through UC.CnvertStdLemgth, whose result is
                    // turned back into a string.
                    strResult = UC.CnvertStdLemgth(strResult).ToString();
                }
            }
            return strResult;
        }

        /// <summary>
        /// 英単位のみの取得
        /// </summary>
        /// <param name="pi_Mode"></param>
        /// <returns></returns>
        public string PipeDLength_SN(int pi_Mode)
        {
            string strReturn = "";
            // With the "Length" preference at 1, the stored feet value is used. When it is blank,
            // the value is rebuilt from ActPLength through UC.CnvertActLemgth, the same call the
            // other branch always makes.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                strReturn = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                if (strReturn == "")
                {
                    strReturn = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()));
                }
            }
            else
            {
                strReturn = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()));
            }

            // pi_Mode 1 adds a second pass through UC.CnvertStdLemgth; any other mode returns the
            // text as built above.
            if (pi_Mode == 1)
            {
                strReturn = UC.CnvertStdLemgth(strReturn).ToString();
            }

            return strReturn;
        }

        /// <summary>
        /// 段数ごとの配管長さの取得
        /// </summary>
        /// <param name="pi_Order"></param>
        /// <param name="dtViwIndrPP"></param>
        /// <returns></returns>
        public List<string> get_PipeClengthM(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> lstResult = new List<string>();
            DataTable dt = dtViwIndrPP.ToTable();
            if (dt != null)
            {
                string strResult = "";
                // Dan >= 0 leaves out the shared Dan -1 row, so the list holds only per-stage
                // lengths in stage order, and it is empty when none are stored.
                string strFilter = string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order);
                DataRow[] dr = dt.Select(strFilter, "Dan ASC");
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        strResult = dr[i]["Plength"].ToString();
                        lstResult.Add(strResult);
                    }
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 段数ごとの配管長さの取得
        /// </summary>
        /// <param name="pi_Order"></param>
        /// <param name="dtViwIndrPP"></param>
        /// <returns></returns>
        public List<string> get_PipeClengthM_Old(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> lstResult = new List<string>();
            DataTable dt = dtViwIndrPP.ToTable();
            if (dt != null)
            {
                string strResult = "";
                string strFilter = string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order);
                DataRow[] dr = dt.Select(strFilter, "Dan ASC");
                if (dr.Length > 0)
                {
                    for (int i = 0; i < dr.Length; i++)
                    {
                        // The preference is re-read for every row, so each entry follows the same
                        // column 5 rule as get_PipeDlengthM_Old.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 0)      //単位を米
                        {
                            strResult = dr[i]["Plength"].ToString();
                        }
                        else
                        {
                            strResult = dr[i]["Plength_ft"].ToString();
                        }

                        strResult = UC.CnvertStdLemgth(strResult).ToString();
                        lstResult.Add(strResult);
                    }
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 継手ごとの配管長さを取得
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="pi_CnectOrder"></param>
        /// <param name="pdt_DXPP"></param>
        /// <returns></returns>
        public List<string> get_PipeDXlengthM(string ps_Outdr_Index, int pi_CnectOrder, DataTable pdt_DXPP)
        {
            List<string> lstResult = new List<string>();
            // A null table returns an empty list. Otherwise the list always holds four entries,
            // one per column Plength_1 to Plength_4.
            if (pdt_DXPP != null)
            {
                DataRow[] dr = pdt_DXPP.Select(string.Format("Outdr_Index = {0} And CnectOrder = {1}", ps_Outdr_Index, pi_CnectOrder));
                if (dr.Length > 0)
                {
                    // Only the first matching row is read, and each value is converted through
                    // Cnvrt_Double and then UC.CnvertActLemgth.
                    lstResult.Add(UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Plength_1"].ToString())));
                    lstResult.Add(UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Plength_2"].ToString())));
                    lstResult.Add(UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Plength_3"].ToString())));
                    lstResult.Add(UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr[0]["Plength_4"].ToString())));
                }
                else
                {
                    // Four empty strings keep the list the same size when no row matches, so
                    // callers can index positions 0 to 3 either way.
                    lstResult.Add("");
                    lstResult.Add("");
                    lstResult.Add("");
                    lstResult.Add("");
                }
            }
            return lstResult;
        }

        /// <summary>
        /// 分岐間距離を取得
        /// </summary>
        /// <param name="dtViwOutdrPP"></param>
        /// <returns></returns>
        public string[] get_OutdoorPipeLengthM(DataView dtViwOutdrPP)
        {
            // The four slots hold PlengthA of orders 1 to 3 and then PlengthB of order 3. Slots
            // with no matching row stay empty.
            string[] lstReturn = { "", "", "", "" };
            for (int i = 0; i < dtViwOutdrPP.Count; i++)
            {
                int intOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwOutdrPP[i]["CnectOrder"].ToString());
                // Orders outside 1 to 3 are ignored, and a later row with the same order
                // overwrites an earlier one. For example, rows for orders 1 and 3 give [A1, "",
                // A3, B3].
                if (intOrder > 0 && intOrder <= 3)
                {
                    lstReturn[intOrder - 1] = dtViwOutdrPP[i]["PlengthA"].ToString();
                    if (intOrder == 3)
                    {
                        lstReturn[3] = dtViwOutdrPP[i]["PlengthB"].ToString();
                    }
                }
            }
            return lstReturn;
        }

        #endregion
    }
}

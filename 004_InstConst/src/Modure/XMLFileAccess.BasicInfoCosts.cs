/*
 * Moves settings and master data between XML files and the database layer reached through
 * STC_GLB.mgo_Dba. It also builds and unpacks password-protected zip archives and adjusts
 * indoor-unit and wiring tables before they are used. Most readers follow one pattern: clear the
 * matching database data, load the file into a DataSet, copy its first table, add missing columns
 * or default rows (saving the file back when they do), then pass the table to an upsert or insert
 * call. read_PreChange and make_PreChange hand a single item/data pair across a language change
 * through a small file in the startup folder. Most readers also reset the shared gb_XmlErr flag
 * before they read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Ionic.Zip;
using System.Text;
using System.Management;
using static Inst_Const.ClsSTC_GLB;

namespace Inst_Const.Modure
{
    public partial class XMLFileAccess
    {
        /// <summary>
        /// Static, so every XMLFileAccess instance shares one value; it starts at 1.
        /// </summary>
        public static int g_SA_Sort_Mode = 1;
        private DataAccess_Class DA = new DataAccess_Class();
        private string gs_separator = "<?xml version=\"1.0\" standalone=\"yes\"?>";
        /// <summary>
        /// Open/save dialog filter built from the configured extension; for an extension "abc" it
        /// becomes "ABC File(*.ABC)|*.abc", with the upper-case name in the label and the extension
        /// as given in the pattern.
        /// </summary>
        private string gs_Filter = Utils._FglExtention.ToUpper() + " File(*." + Utils._FglExtention.ToUpper() + ")|*." + Utils._FglExtention;
        /// <summary>
        /// Fixed list of XML part names for project, estimate, installation (Inst_D_) and drawing
        /// (Draw_D_) data, kept in the order written.
        /// </summary>
        private string[] gs_fs = new string[] { "Prefernce.XML", "Outdoor0.XML", "Outdoor1.XML", "Outdoor2.XML", "Outdoor3.XML", "Outdoor4.XML", "Indoor0.XML", "Indoor1.XML", "Project.XML", "Controllers.XML", "Update.XML", "UserOption.XML", "RbCnct.XML", "Est_Header_Footer.XML", "Estimate.XML", "Est_Basic.XML", "OutdrOption.XML", "Project_Power.XML", "Project_TtlPower.XML", "IndoorPipe_DX.XML", "Floor.XML", "Room.XML", "RoomIndoor.XML", "DispItem.XML", "Network.XML", "NetworkDetail.XML", "ShutOff.XML", "OutdrIndrTotal.xml", "Inst_D_Controllers.XML", "Inst_D_NetConv_VRF.XML", "Inst_D_Outdoor_VRF.XML", "Inst_D_Output_Address.XML", "Inst_D_SA_Info.XML", "Inst_D_SA_Node.XML", "Inst_D_SA_Node_Auto.XML", "Inst_D_SA_Set.XML", "Inst_D_VRF_Address.XML", "Inst_D_VRF_Controller.XML", "Inst_D_VRF_Node.XML", "Inst_D_VRF_Reference.XML", "Inst_D_VRF_System.XML", "Inst_D_Wired.XML", "Draw_D_Preference.XML", "Draw_D_FloorDraw.XML", "Draw_D_RoomDraw.XML", "Draw_D_DrawItem.XML", "Draw_D_DrawText.XML", "Draw_D_DrawImage.XML", "Draw_D_DrawPolygon.XML", "Draw_D_BaseImage.XML", "Draw_D_Connect.XML", "Draw_D_Pipe.XML", "Draw_D_Wire.XML" };
        // 2014.03.11 ファイル保存項目追加 Estimate.XML, Est_Basic.XML 
        // ファイルを開く項目追加 2015.09.14 電源配線追加
        private string[] gs_UoptnF = new string[] { "MUoptn_Mid.xml", "MUoptn_Sml.xml", "MUoptn.xml" };
        //ユーザオプションファイル名
        private static CommonModule CM = new CommonModule();

        /// <summary>
        /// シリーズJの場合、mod値100番台から変更された場合に+900を行う
        /// </summary>
        /// <param name="pdt_Indoor">室内機テーブル</param>
        private void Change_JSiries_IndoorModel(DataTable pdt_Indoor)
        {
            // This local instance shadows the static CM field, so the loop below works on its own
            // CommonModule object.
            CommonModule CM = new CommonModule();

            // A null table is left alone; an empty table simply skips the loop.
            if (pdt_Indoor != null)
            {
                for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
                {
                    // Only J-series rows are renumbered. The remote-controller replacement below
                    // runs for every row, whatever its series.
                    if (pdt_Indoor.Rows[i]["Series"].ToString() == enm_Series.J.ToString())
                    {
                        // 機種コードを数値に変換
                        int irw_model = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["INDR_Model"].ToString());

                        // mod値100～999のみではなく4桁ある場合も考慮
                        if (irw_model >= 100 && irw_model < 1000)
                        {
                            // Three-digit codes are moved up by 900, so 150 becomes 1050. Because
                            // 1050 is no longer below 1000, running the method again on the same
                            // table does not add 900 a second time. Four-digit codes are never
                            // changed here.
                            pdt_Indoor.Rows[i]["INDR_Model"] = irw_model + 900;
                        }
                    }

                    // ----------------------------
                    // 用途: RC1_Type、RC2_Typeを当該モデルに付属できるRCに置き換え
                    // ----------------------------
                    CM.ChangeConnectMDBfromSeries(pdt_Indoor.Rows[i]["Series"].ToString());

                    // Both RC slots are checked against the row's series, indoor type and model.
                    // The model read here is the one already renumbered above, so the check sees
                    // the new code.
                    string RC1 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC1_Type"].ToString());
                    string RC2 = STC_GLB.mgo_Dba.IsAttachableRC(pdt_Indoor.Rows[i]["Series"].ToString(), pdt_Indoor.Rows[i]["INDR_Type"].ToString(), pdt_Indoor.Rows[i]["INDR_Model"].ToString(), pdt_Indoor.Rows[i]["RC2_Type"].ToString());
                    // The two candidates are passed together by reference, so ReplaceRC may change
                    // either one based on the other before both are written back.
                    CM.ReplaceRC(ref RC1, ref RC2);
                    pdt_Indoor.Rows[i]["RC1_Type"] = RC1;
                    // RC1_Type must already hold the replaced value at this point, because
                    // Add_Indispensable_Remocn reads RC1_Type from the same row to decide whether
                    // a required RC can be filled in.
                    pdt_Indoor.Rows[i]["RC2_Type"] = RC2;

                    // 必須RCを追加
                    pdt_Indoor.Rows[i]["RC1_Type"] = Add_Indispensable_Remocn(pdt_Indoor.Rows[i]);
                }
            }
        }

        /// <summary>
        /// マスタから必須RCを取得して追加する
        /// </summary>
        /// <param name="pdt_IndrRow">室内機の行</param>
        /// <returns>RC1のRCタイプ</returns>
        private int Add_Indispensable_Remocn(DataRow pdt_IndrRow)
        {
            // ----------------------------
            // 用途: 必須RCを追加するメソッド
            // ----------------------------

            // 変数宣言
            CommonModule CM = new CommonModule();
            // Start from the row's current RC1 value. It is returned unchanged unless every
            // condition below allows a required RC to replace it.
            int irw_Rcn = STC_GLB.Cnvrt_int(0, pdt_IndrRow["RC1_Type"].ToString());

            // 必須RC取得
            int irw_indr = STC_GLB.Cnvrt_int(0, pdt_IndrRow["INDR_Type"].ToString());
            // An indoor type of 0 or below skips the master lookup entirely and returns the
            // current RC1 value.
            if (irw_indr > 0)
            {
                CM.ChangeConnectMDBfromSeries(pdt_IndrRow["Series"].ToString());
                // The connection is switched to the row's series before the lookup, so the
                // required-RC master is read for that series.
                DataTable dtbl_indispensible = STC_GLB.mgo_Dba.Get_Indispensable_RCType(pdt_IndrRow["Series"].ToString(), irw_indr);

                // 必須RCを適用するかどうかの条件判断
                // RCが未設定で、配線と紐づいていない室内機のみ適用
                if (dtbl_indispensible.Rows.Count > 0 && irw_Rcn == 0 && !IsWired(pdt_IndrRow))
                {
                    // Only the first required-RC row is used. Example: RC1_Type 0, a master row
                    // with RC_Type 5, and no RC wiring group gives 5. If RC1_Type is already 3,
                    // the result stays 3.
                    irw_Rcn = STC_GLB.Cnvrt_int(0, dtbl_indispensible.Rows[0]["RC_Type"].ToString());
                }
            }

            return irw_Rcn;
        }

        /// <summary>
        /// RC配線グループと紐づいているか判定
        /// </summary>
        /// <param name="pdt_IndrRow">室内機の行</param>
        /// <returns>紐づいている場合true</returns>
        private bool IsWired(DataRow pdt_IndrRow)
        {
            CommonModule CM = new CommonModule();
            // Defaults to not wired, which is also the result when no wiring row is found.
            bool Isb_Wired = false;

            // Switches to connection 0 before reading the wiring table, so the query does not run
            // against whichever series connection was selected last.
            CM.ChangeConnectMDB(0);

            // RC配線グループを紐づけているか判定
            DataTable dtbl_drnpipe = STC_GLB.mgo_Dba
                .get_DWired(pdt_IndrRow["Series"].ToString(),
                            pdt_IndrRow["Outdr_Index"].ToString(),
                            pdt_IndrRow["CnectOrder"].ToString());

            if (dtbl_drnpipe.Rows.Count > 0)
            {
                // Only the first matching wiring row is checked. The unit counts as wired when its
                // RCGrNo is anything other than the text "0".
                if (dtbl_drnpipe.Rows[0]["RCGrNo"].ToString() != "0")
                {
                    Isb_Wired = true;
                }
            }

            return Isb_Wired;
        }

        // --------------------------------------
        // 2016/11/03 仕様変更
        // 配線でのRCグループ化が禁止されたシリーズの配線データを削除
        // --------------------------------------
        private void Prohibit_WiringGr(DataTable pdt_Wired)
        {
            // Without a wiring table there is nothing to filter; the series master is then never
            // read.
            if (pdt_Wired == null)
            {
                return;
            }

            DataTable dtbl_Series = STC_GLB.mgo_Dba.Get_M_Series();

            // Each series whose RCGrdsFlg converts to 1 has all of its rows removed from the
            // wiring table. Series with any other flag value keep theirs.
            for (int i = 0; i < dtbl_Series.Rows.Count; i++)
            {
                // シリーズの対象チェック
                if (STC_GLB.Cnvrt_int(0, dtbl_Series.Rows[i]["RCGrdsFlg"].ToString()) == 1)
                {
                    // --------------------------
                    // シリーズコードから禁止対象データを取得
                    // --------------------------
                    string sSeries = dtbl_Series.Rows[i]["Series"].ToString();

                    // The series code is run through StringAdd before it goes into the Select
                    // filter expression.
                    DataRow[] wdRow = pdt_Wired.Select(string.Format("Series = {0}", STC_GLB.mgo_Dba.StringAdd(sSeries)));

                    foreach (DataRow d in wdRow)
                    {
                        // DataRow.Delete removes rows that were added but never accepted right
                        // away. Other rows are marked Deleted and stay in the table until
                        // AcceptChanges, so callers see the removal through the row state.
                        d.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// 新しいバージョンで作られたデータがあるかどうか
        /// </summary>
        /// <returns>新しいバージョンのデータの場合true</returns>
        private bool IsNewVersionData()
        {
            // Starts false, so a project table with no SysVersion column or no rows counts as not
            // newer.
            bool Isb_Result = false;

            // プロジェクトテーブルが存在していない場合
            if (Utils._dtProject == null)
            {
                // A missing project table is reported as newer data, so callers treat it the same
                // way as a file from a later version.
                return true;
            }

            //プロジェクトテーブルに、SysVersion列が存在している
            if (Utils._dtProject.Columns.Contains("SysVersion") && Utils._dtProject.Rows.Count > 0)
            {
                //プロジェクトのバージョンの情報を取得
                string SysVersion = Utils._dtProject.Rows[0]["SysVersion"].ToString();
                // Side effect: the data version is stored in Utils._DataVersion whenever the
                // column and a row exist, even when the comparison below ends up false.
                Utils._DataVersion = SysVersion;

                //プロジェクトの情報を基に、バージョン情報を作成(比較は.区切りの各部分を数値として行う)
                SysVersion = SysVersion.Replace(".", "");

                //現在のバージョンと比較するための情報を取得（比較は.区切りの各部分を数値として行う）
                string VersionNow = Utils.getAplVersion();
                VersionNow = VersionNow.Replace(".", "");

                // 2017/01/10 文字型整数検査
                // 現在のバージョンより、大きい場合
                Version wv_Data, wv_Apl;
                // Version compares each dot-separated part as a number, so data version 1.10.0 is
                // newer than application version 1.9.0, where a text comparison would say
                // otherwise. If either string fails to parse, the result stays false.
                if (Version.TryParse(Utils._DataVersion, out wv_Data) && Version.TryParse(Utils.getAplVersion(), out wv_Apl) && wv_Data > wv_Apl)
                {
                    Isb_Result = true;
                }
            }

            // Returns true only for a missing project table or a successfully parsed data version
            // above the application version.
            return Isb_Result;
        }

        /// <summary>
        /// プロジェクトテーブルにシステムバージョンを追加
        /// </summary>
        private void AddSystemVersion()
        {
            //テーブルに、システムバージョンが存在していない場合
            if (!Utils._dtProject.Columns.Contains("SysVersion"))
            {
                //テーブルにシステムバージョン列を追加
                Utils._dtProject.Columns.Add("SysVersion", typeof(string));

                //テーブルにデータが存在している場合
                if (Utils._dtProject.Rows.Count > 0)
                {
                    //システムバージョンを追加
                    Utils._dtProject.Rows[0]["SysVersion"] = Utils.getAplVersion();
                }
            }
        }

        #region "基本情報ファイル操作"

        /// <summary>
        /// 基本情報ファイル読み込み
        /// </summary>
        public void ReadXML_BasicInfo()
        {
            // 基本情報テーブルデータがなければ、規定値でデータ登録
            //不要データ削除
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(1);
            // Entries 1, 11 and 12 are cleared before loading, so the upserts below start from
            // empty slots.
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(11);
            STC_GLB.mgo_Dba.Delete_D_BasicInfo(12);

            gb_XmlErr = false;

            // Path of the basic-info XML file; the same path is used again when added columns are
            // saved back.
            string sPass = Utils.getBasicInfoPath();

            DataSet dst = new DataSet();
            DataTable wDTbl = new DataTable(Utils._BasicInfo);

            // Either branch ends with wDTbl holding data: loaded from the file, or built with
            // defaults by make_initBasicInfo, which also creates the file.
            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                // 読込データがある時
                if (dst.Tables.Count > 0)
                {
                    // Copy takes the table out of the DataSet, so columns can be added without
                    // touching the DataSet's schema.
                    wDTbl = dst.Tables[0].Copy();

                    // 列を追加した場合にファイルを更新するフラグ
                    bool Isb_UpdateBasicInfo = false;

                    // ロゴ
                    if (wDTbl.Columns.Contains("Logo_Path") == false)
                    {
                        // Each missing column sets this flag, so the file is written once after
                        // all four checks instead of once per column.
                        Isb_UpdateBasicInfo = true;

                        wDTbl.Columns.Add("Logo_Path", typeof(string));

                        if (wDTbl.Rows.Count > 0)
                        {
                            // Only the first row gets the default. The file is treated as a
                            // single-row table throughout.
                            wDTbl.Rows[0]["Logo_Path"] = "";
                        }
                    }

                    // 割引上限値入力
                    if (wDTbl.Columns.Contains("Discount_Limit") == false)
                    {
                        Isb_UpdateBasicInfo = true;

                        wDTbl.Columns.Add("Discount_Limit", typeof(double));

                        if (wDTbl.Rows.Count > 0)
                        {
                            // Files missing this column get a limit of 0 here, while a freshly
                            // built table from make_initBasicInfo starts at 100.
                            wDTbl.Rows[0]["Discount_Limit"] = 0;
                        }
                    }

                    // 割引制限フラグ入力
                    if (wDTbl.Columns.Contains("Discount_Limit_Lock") == false)
                    {
                        Isb_UpdateBasicInfo = true;

                        wDTbl.Columns.Add("Discount_Limit_Lock", typeof(int));

                        if (wDTbl.Rows.Count > 0)
                        {
                            wDTbl.Rows[0]["Discount_Limit_Lock"] = 0;
                        }
                    }

                    // OutdrSepaName follows the same pattern as the columns above: add it as int,
                    // default the first row to 0 and mark the file for saving.
                    if (wDTbl.Columns.Contains("OutdrSepaName") == false)
                    {
                        Isb_UpdateBasicInfo = true;

                        wDTbl.Columns.Add("OutdrSepaName", typeof(int));

                        if (wDTbl.Rows.Count > 0)
                        {
                            wDTbl.Rows[0]["OutdrSepaName"] = 0;
                        }
                    }

                    // 列を追加した場合は書き込み
                    if (Isb_UpdateBasicInfo)
                    {
                        // Writes the upgraded table back, so the next start finds the added
                        // columns already in the file.
                        wDTbl.WriteXml(sPass);
                    }

                    // 2016/10/12 通貨機能追加
                    // 通貨Noのカラムが存在しない場合
                    if (wDTbl.Columns.Contains("Currency_No") == false)
                    {
                        // カラム追加
                        wDTbl.Columns.Add("Currency_No", typeof(int));

                        // Currency_No is handled separately and writes the file on its own, even
                        // if the block above has already saved it.
                        if (wDTbl.Rows.Count > 0)
                        {
                            // データ初期化
                            wDTbl.Rows[0]["Currency_No"] = 0;
                        }

                        // 書き込み
                        wDTbl.WriteXml(sPass);
                    }
                }
                else
                {
                    //テーブルカラムの初期化
                    make_initBasicInfo(ref wDTbl);
                }

            }
            else
            {
                //テーブルカラムの初期化
                make_initBasicInfo(ref wDTbl);
            }

            //データ書込み登録
            STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wDTbl);

            // 2016.07.07
            if (STC_GLB.mgo_Dba.get_D_BasicInfo(11).Rows.Count == 0)
            {
                //xIndex=11のデータがなければ同じ内容で登録
                wDTbl.Rows[0]["xIndex"] = 11;
                // When entry 11 is missing, the same row is stored a second time with xIndex
                // switched to 11. Entries 1 and 11 then hold identical settings. This relies on
                // wDTbl having a first row.
                STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wDTbl);
            }
        }

        /// <summary>
        /// 基本情報テーブルを初期化して保存
        /// </summary>
        /// <param name="wdttbl">基本情報テーブル</param>
        public void make_initBasicInfo(ref DataTable wdttbl)
        {
            // カラムを含まない
            if (wdttbl.Columns.Contains("xIndex") == false)
            {
                // カラム追加
                wdttbl.Columns.Add("xIndex", typeof(int));
                // Columns are added only when xIndex is missing. A table that already has xIndex
                // but lacks later columns gets none of them, and the row assignments below then
                // need every column to exist.
                wdttbl.Columns.Add("Master_Info", typeof(int));

                // 260 基本情報ファイル 受け払い見積（０：使わない、１：お互いの見積書を使って見積書作成）
                wdttbl.Columns.Add("Use_OtherCmpny_Data", typeof(int));

                // 261 基本情報ファイル 優先シミュレーション（０：自社のシミュレーション結果を使う、１：相手先のシミュレーション結果を使う）
                wdttbl.Columns.Add("Use_OtherCmpny_Sim", typeof(int));

                // 263 消費税区分(０：正規の税区分で出力、１：指定の消費税率で出力）
                wdttbl.Columns.Add("Tax_Div", typeof(int));

                // 納品場所
                wdttbl.Columns.Add("Delivery_Pos", typeof(string));

                // 納期
                wdttbl.Columns.Add("Delivery_date", typeof(string));

                // 支払い条件
                wdttbl.Columns.Add("Payment_Condition", typeof(string));

                // 266 有効期限
                wdttbl.Columns.Add("Expiry_Date", typeof(string));

                // 備考欄
                wdttbl.Columns.Add("Remarks", typeof(string));

                // 264 指定された消費税値
                wdttbl.Columns.Add("Tax_rate", typeof(double));

                // 265 端数処理　0：切り捨て　1：切り上げ
                wdttbl.Columns.Add("Rounding", typeof(int));

                // 2013.12.26
                // アプリケーションの表示言語 
                wdttbl.Columns.Add("LCID", typeof(int));

                // 見積書小数第何位まで表示(０：そのまま、１：四捨五入、２：切り上げ、３：切り捨て）
                wdttbl.Columns.Add("Decimal_PointNumber", typeof(int));

                // 271	Inputformat	専用シート(送信専用ｼｰﾄ)への自社名表示(0:入れる,1:入れない)
                wdttbl.Columns.Add("Inputformat", typeof(int));

                // 会社名と住所　電話　FAX
                wdttbl.Columns.Add("cmp_Name", typeof(string));
                wdttbl.Columns.Add("cmp_ZipCode", typeof(string));
                wdttbl.Columns.Add("cmp_Address", typeof(string));
                wdttbl.Columns.Add("cmp_Phone", typeof(string));
                wdttbl.Columns.Add("cmp_Fax", typeof(string));
                // URL
                wdttbl.Columns.Add("cmp_url", typeof(string));

                // 2016/10/17 機能改善項目
                // ロゴファイルのパス
                wdttbl.Columns.Add("Logo_Path", typeof(string));

                // 2016/10/17 機能改善項目
                // 割引上限値入力
                wdttbl.Columns.Add("Discount_Limit", typeof(double));

                // 2016/10/17 機能改善項目
                // 割引上限値を超えたときにロックをかけるかどうか
                wdttbl.Columns.Add("Discount_Limit_Lock", typeof(int));

                wdttbl.Columns.Add("OutdrSepaName", typeof(int));

                // 2016/10/12 通貨機能追加
                wdttbl.Columns.Add("Currency_No", typeof(int));
            }

            // One default row is appended with xIndex 1. Callers in this file pass a table with no
            // rows, so the written file holds exactly one row.
            DataRow wdtrows = wdttbl.NewRow();

            wdtrows["xIndex"] = 1;
            wdtrows["Master_Info"] = 0;
            wdtrows["Use_OtherCmpny_Data"] = 0;
            wdtrows["Use_OtherCmpny_Sim"] = 0;
            wdtrows["Tax_Div"] = 0;
            wdtrows["Delivery_Pos"] = "";
            wdtrows["Delivery_date"] = "";
            wdtrows["Payment_Condition"] = "";
            wdtrows["Expiry_Date"] = "";
            wdtrows["Remarks"] = "";
            wdtrows["Tax_rate"] = 0;
            wdtrows["Rounding"] = 0;
            // Default display language code for a new basic-info file.
            wdtrows["LCID"] = 2057;
            wdtrows["Decimal_PointNumber"] = 0;
            wdtrows["Inputformat"] = 0;
            wdtrows["cmp_Name"] = "";
            wdtrows["cmp_ZipCode"] = "";
            wdtrows["cmp_Address"] = "";
            wdtrows["cmp_Phone"] = "";
            wdtrows["cmp_Fax"] = "";
            wdtrows["cmp_url"] = "";
            wdtrows["Logo_Path"] = "";
            // A newly created file allows a discount of up to 100, unlike the 0 given when the
            // column is added to an existing file.
            wdtrows["Discount_Limit"] = 100;
            wdtrows["Discount_Limit_Lock"] = 0;
            wdtrows["OutdrSepaName"] = 0;
            wdtrows["Currency_No"] = 0;

            wdttbl.Rows.Add(wdtrows);

            // The file is written here as a side effect, so calling this method always replaces
            // the basic-info file on disk.
            string sPass = Utils.getBasicInfoPath();

            //INIファイルをXML出力に変更 2013.09.19
            wdttbl.WriteXml(sPass);
        }

        /// <summary>
        /// 基本情報ファイルのLCIDがM_CultureInfoに登録されていない場合、登録済みのLCIDに置き換えるメソッド
        /// </summary>
        public void Change_LCID()
        {
            string wsGPath = Utils.getBasicInfoPath();

            DataSet wDst = new DataSet();
            DataTable wDTbl = new DataTable(Utils._BasicInfo);
            // Stays 0 when the file is missing or has no table. wDTbl then has no rows, so nothing
            // is written.
            int wiLCID = 0;

            //ファイルがある場合
            if (File.Exists(wsGPath))
            {
                //データをテーブルに保管
                wDst.ReadXml(wsGPath);

                //テーブルにデータが保存されていた場合
                if (wDst.Tables.Count > 0)
                {
                    //テーブルのコピー保管
                    wDTbl = wDst.Tables[0].Copy();
                    // Only the first row's LCID is checked, which matches the single-row layout
                    // used by ReadXML_BasicInfo.
                    wiLCID = STC_GLB.Cnvrt_int(0, wDTbl.Rows[0]["LCID"].ToString());
                }
            }

            //M_CultureInfoに登録されているLCIDを取得
            DataTable dt = STC_GLB.mgo_Dba.Get_M_CultureInfo();
            // A primary key on LCID is needed for Rows.Find below. Without a key, Find would
            // throw.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["LCID"] };

            //M_CultureInfoに存在しないLCIDの場合は、
            if (dt.Rows.Find(wiLCID) == null && wDTbl.Rows.Count > 0)
            {
                // An unknown language code is replaced by the first LCID in the culture master
                // table.
                wDTbl.Rows[0]["LCID"] = STC_GLB.Cnvrt_int(0, dt.Rows[0]["LCID"].ToString());  //適当なものをセットする。
                wDTbl.WriteXml(wsGPath);
                // The corrected value goes to both the file and the database, so the two stay the
                // same after the change.
                STC_GLB.mgo_Dba.UpInsert_D_BasicInfo(wDTbl);
            }
        }

        #endregion

        #region "単価ファイル操作"

        /// <summary>
        /// 単価ファイル読み込み
        /// </summary>
        public void ReadXML_UnitCost()
        {
            // These two values make up the key of one fixed row that writeXML_UnitCost always adds
            // to the file; reading removes that row again before the prices reach the database.
            string sCMpNM = "EVVIREN";
            int iCMpVL = -9999;

            //不要データ削除
            STC_GLB.mgo_Dba.Delete_D_Est_UnitPrice();

            gb_XmlErr = false;

            // If the file is missing or holds no table, nothing is inserted, and the price data
            // stays cleared.
            string sPass = Utils.getUnitPricePath();

            DataSet dst = new DataSet();
            DataTable wDTbl = new DataTable();

            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                if (dst.Tables.Count > 0)
                {
                    wDTbl = dst.Tables[0].Copy();
                    DataRow wDRws = null;

                    //テーブルの主キーで社名情報の行を検索する
                    if (!wDTbl.Columns.Contains("Currency_No"))
                    {
                        wDTbl.PrimaryKey = new DataColumn[] { wDTbl.Columns["Material_Kind"], wDTbl.Columns["Series"], wDTbl.Columns["MDB_Kind"], wDTbl.Columns["Unit_ID"] };
                        wDRws = wDTbl.Rows.Find(new object[] { iCMpVL, sCMpNM, iCMpVL, sCMpNM });
                    }
                    else
                    {
                        wDTbl.PrimaryKey = new DataColumn[] { wDTbl.Columns["Currency_No"], wDTbl.Columns["Material_Kind"], wDTbl.Columns["Series"], wDTbl.Columns["MDB_Kind"], wDTbl.Columns["Unit_ID"] };
                        // Five-part lookup: the numeric value for Currency_No, Material_Kind and
                        // MDB_Kind, and the text value for Series and Unit_ID.
                        wDRws = wDTbl.Rows.Find(new object[] { iCMpVL, iCMpVL, sCMpNM, iCMpVL, sCMpNM });
                    }

                    //テーブルから社名情報を削除する
                    if (wDRws != null)
                    {
                        wDTbl.Rows.Remove(wDRws);
                        // AcceptChanges makes the removal final before the table is passed on, so
                        // the upsert does not see a pending deleted row.
                        wDTbl.AcceptChanges();
                    }

                    //データ書込み登録
                    STC_GLB.mgo_Dba.UpInsert_D_Est_UnitPrice(wDTbl);
                }
            }



        }

        /// <summary>
        /// 単価ファイル作成
        /// </summary>
        /// <param name="pdtTbl">単価テーブル</param>
        public void writeXML_UnitCost(DataTable pdtTbl)  //'2012.12.07
        {

            string sCMpName = "EVVIREN";
            int iCMpValue = -9999;
            double dbValue = 0;
            // Rows.Find needs pdtTbl to already have a five-column primary key in the order
            // Currency_No, Material_Kind, Series, MDB_Kind, Unit_ID. Without a key it throws.
            DataRow wDRws = pdtTbl.Rows.Find(new object[] { iCMpValue, iCMpValue, sCMpName, iCMpValue, sCMpName });

            //テーブルに社名情報がない場合
            if (wDRws == null)
            {
                //行情報を追加して・・・
                wDRws = pdtTbl.NewRow();
                wDRws["Currency_No"] = iCMpValue;
                wDRws["Material_Kind"] = iCMpValue;
                wDRws["Series"] = sCMpName;
                wDRws["MDB_Kind"] = iCMpValue;
                wDRws["Unit_ID"] = sCMpName;
                wDRws["Model_Name"] = sCMpName;
                wDRws["Type_Name"] = sCMpName;
                wDRws["Custun_Code"] = sCMpName;
                wDRws["Family_Name"] = sCMpName;
                wDRws["Remarks"] = sCMpName;
                wDRws["Unit_Price0"] = dbValue;
                wDRws["Discount_Rate0"] = dbValue;
                wDRws["Discount_amount0"] = dbValue;
                wDRws["Price0"] = dbValue;
                wDRws["Unit_Price1"] = dbValue;
                wDRws["Discount_Rate1"] = dbValue;
                wDRws["Discount_amount1"] = dbValue;
                wDRws["Price1"] = dbValue;
                wDRws["Unit_Price2"] = dbValue;
                wDRws["Discount_Rate2"] = dbValue;
                wDRws["Discount_amount2"] = dbValue;
                wDRws["Price2"] = dbValue;
                wDRws["Unit_Price3"] = dbValue;
                wDRws["Discount_Rate3"] = dbValue;
                wDRws["Discount_amount3"] = dbValue;
                wDRws["Price3"] = dbValue;
                wDRws["Unit_Price4"] = dbValue;
                wDRws["Discount_Rate4"] = dbValue;
                wDRws["Discount_amount4"] = dbValue;
                wDRws["Price4"] = dbValue;
                wDRws["Unit_Price5"] = dbValue;
                wDRws["Discount_Rate5"] = dbValue;
                wDRws["Discount_amount5"] = dbValue;
                wDRws["Price5"] = dbValue;
                // The fixed numeric value also goes into Discon_Flg, while every price, discount
                // and amount column is set to 0.
                wDRws["Discon_Flg"] = iCMpValue;  //2012.08.30
                pdtTbl.Rows.Add(wDRws);
            }


            // The table is renamed before writing so the file's element name is always UnitPrice,
            // whatever name the caller used.
            pdtTbl.TableName = "UnitPrice";  //(見積ファイル共通)...2012.07.26 
            string sPass = Utils.getUnitPricePath();

            pdtTbl.WriteXml(sPass);
        }

        /// <summary>
        /// 単価ファイルの削除
        /// </summary>
        public void RemoveXML_UnitCost()
        {
            if (File.Exists(Utils.getUnitPricePath()))
            {
                File.Delete(Utils.getUnitPricePath());
            }
        }

        /// <summary>
        /// ユーザーデフォルト情報ファイルの削除
        /// </summary>
        /// <param name="pb_Flg">ユーザーデフォルトファイルも削除する場合true</param>
        public void RemoveXML_UserDefault(bool pb_Flg)
        {
            // The main default file is deleted only when the flag is true. The total-power and
            // power default files below are deleted on every call.
            string fpath = Utils.getDefaultPass();
            // 通常削除処理を禁止にし、特定のメソッドからだけ参照されるようにした
            if (pb_Flg == true)
            {
                File.Delete(fpath);
            }

            // 2014.04.07
            // 合計能力帳票用ユーザーデフォルトファイルを削除 
            fpath = Utils.getDefaultTotalPowerPass();
            // File.Delete does nothing when the file is missing, so calling this repeatedly is
            // harmless as long as the folder exists.
            File.Delete(fpath);

            // 2014.04.14 User Default(Power Summary)
            fpath = Utils.getDefaultPowerPass();
            File.Delete(fpath);
        }
        #endregion

        /// <summary>
        /// オペレーターファイルを読み込むメソッド
        /// </summary>
        public void ReadXML_Operator()
        {
            STC_GLB.mgo_Dba.Delete_D_Operator();    //データ削除

            // The minimum operator data is inserted before the file is read, so the operator table
            // is not empty even when no file exists.
            STC_GLB.mgo_Dba.make_5Operators();      //最低限必要なデータを入れる。

            gb_XmlErr = false;

            string sPass = Utils.getOperatorsPath();

            DataSet dst = new DataSet();
            DataTable wDTbl = new DataTable();

            //ファイルがあればデータを読み込み
            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                //読み込んだデータからオペレーター情報を取得
                if (dst.Tables.Count > 0)
                {
                    wDTbl = dst.Tables[0].Copy();
                    // The file's table is passed to Update_D_Operator only after the seeding, so
                    // the update runs against a table that already has its base rows.
                    STC_GLB.mgo_Dba.Update_D_Operator(wDTbl);

                }

            }
        }

        /// <summary>
        /// 表示項目ファイルの読み込みメソッド
        /// </summary>
        public void ReadXML_EstDispInfo()
        {
            //データ削除
            STC_GLB.mgo_Dba.Delete_D_Est_DispInfo();

            gb_XmlErr = false;

            // When the file exists, its first table is used as it is. When it is missing, a
            // default table is built and saved, so the next run reads it from disk.
            string sPass = Utils.getEstDispInfoPath();

            DataSet dst = new DataSet();
            // If the file exists but yields no table, this empty table is what reaches the insert
            // call.
            DataTable wDTbl = new DataTable();

            //ファイルの読み込み、取得できたらテーブルに情報を保存
            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                if (dst.Tables.Count > 0)
                {
                    wDTbl = dst.Tables[0].Copy();
                }
            }
            //ファイルがない場合
            else
            {
                //テーブルにカラムを追加
                wDTbl.Columns.Add("ItemNo", typeof(int));
                wDTbl.Columns.Add("Mainte_disp", typeof(int));
                wDTbl.Columns.Add("Estimete_disp", typeof(int));
                wDTbl.Columns.Add("Estimete_Out", typeof(int));
                wDTbl.Columns.Add("Remarks", typeof(string));
                wDTbl.Columns.Add("Lock", typeof(int));

                //行情報を上記のカラムを取得したテーブルに追加
                //頭の８行を追加
                for (int i = 1; i <= 8; i++)
                {
                    DataRow r = wDTbl.NewRow();

                    r["ItemNo"] = i;
                    r["Mainte_disp"] = 1;
                    r["Estimete_disp"] = 1;
                    r["Estimete_Out"] = 1;
                    r["Remarks"] = "";
                    r["Lock"] = 0;

                    if (i <= 2)
                    {
                        r["Lock"] = 1;
                    }

                    wDTbl.Rows.Add(r);
                }
                //Utils._ExcptItmsの項目を追加
                for (int i = 0; i < Utils._ExcptItms.Length; i++)
                {
                    DataRow r = wDTbl.NewRow();

                    // Extra item numbers are offset by 1000 so they do not collide with the 1–8
                    // and 101–103 ranges. An entry of 5 becomes item 1005.
                    r["ItemNo"] = Utils._ExcptItms[i] + 1000;
                    r["Mainte_disp"] = 1;
                    r["Estimete_disp"] = 1;
                    r["Estimete_Out"] = 1;
                    r["Remarks"] = "";
                    r["Lock"] = 0;

                    wDTbl.Rows.Add(r);
                }
                //最後に101～103追加
                for (int i = 101; i < 104; i++)
                {
                    DataRow r = wDTbl.NewRow();

                    r["ItemNo"] = i;
                    r["Mainte_disp"] = 1;
                    r["Estimete_disp"] = 1;
                    r["Estimete_Out"] = 1;
                    r["Remarks"] = "";
                    r["Lock"] = 0;

                    wDTbl.Rows.Add(r);
                }


                //保存
                wDTbl.TableName = "DispInfo";

                sPass = Utils.getEstDispInfoPath();

                wDTbl.WriteXml(sPass);
            }

            //情報のインサート
            STC_GLB.mgo_Dba.UpInsert_D_Est_DispInfo(wDTbl);
        }

        /// <summary>
        /// 見積パスワードのデータファイルの読み込み
        /// </summary>
        public void ReadXML_PasswordLock()
        {
            // 2014.04.24 操作パスワードの仕様変更
            STC_GLB.mgo_Dba.Delete_D_Est_Out_PWD();      //削除
            // Both the password data and the lock data are cleared first, so users missing from
            // the files end up with no entries.
            STC_GLB.mgo_Dba.Delete_D_Est_Lock();         //削除

            gb_XmlErr = false;

            string sPass = Utils.getEstPasswordPath();

            DataSet dst = new DataSet();
            DataTable wDTblpwd = new DataTable();

            //パスワードファイルを読み込んでwDTblpwdに格納
            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                if (dst.Tables.Count > 0)
                {
                    wDTblpwd = dst.Tables[0].Copy();
                }
            }

            // The lock file is read into its own table. A missing lock file leaves an empty table
            // with no columns.
            sPass = Utils.getEstLockInfoPath();
            dst = new DataSet();
            DataTable wDTblLock = new DataTable();

            //見積ロックファイルを取得してwDTblLockに格納
            if (File.Exists(sPass))
            {
                dst.ReadXml(sPass);

                if (dst.Tables.Count > 0)
                {
                    wDTblLock = dst.Tables[0].Copy();
                }
            }

            //wDTblpwdの行分繰り返す
            foreach (DataRow wRow in wDTblpwd.Rows)
            {
                //パスワードテーブルに情報をインサート
                STC_GLB.mgo_Dba.Ins_D_Est_Out_PWD(wRow);

                // A fresh view per password row keeps each filter separate; only lock rows for
                // that user are passed on.
                DataView wDVew = new DataView(wDTblLock);
                // The user index is put into the filter without quotes, so User_Index is compared
                // as a number.
                string sFilter = string.Format("User_Index = {0}", wRow["User_Index"].ToString());

                //該当の操作者ロック情報をセットする
                if (wDTblLock.Columns.Contains("User_Index"))
                {
                    wDVew.RowFilter = sFilter;

                    if (wDVew.Count > 0)
                    {
                        // The filtered view is passed as a whole, so every lock row for this user
                        // is inserted in one call.
                        STC_GLB.mgo_Dba.Ins_D_Est_Lock(wDVew);
                    }
                }
            }
        }

        /// <summary>
        /// 言語変更時ファイルの読み込み
        /// </summary>
        /// <param name="ps_redData">ファイルから読み込んだData列の値</param>
        /// <returns>ファイルから読み込んだItem列の値</returns>
        public string read_PreChange(out string ps_redData)
        {
            // Returns an empty item and empty data when no pending file exists.
            string w_Str1 = "";
            string pch_fnm = "PrefChng.xml";
            ps_redData = "";

            //ファイルパス
            string spnm = Utils.PathCombine(System.Windows.Forms.Application.StartupPath, pch_fnm);

            // The file holds one pending item/data pair. After it is read, the file is deleted, so
            // each pair is delivered once.
            if (File.Exists(spnm))
            {
                DataSet dts = new DataSet();

                //ファイル読み込み
                dts.ReadXml(spnm);

                //読み込みに成功した場合
                if (dts.Tables.Count > 0)
                {
                    //Item列を取得
                    w_Str1 = dts.Tables[0].Rows[0]["Item"].ToString();
                    //Data列を取得
                    ps_redData = dts.Tables[0].Rows[0]["Data"].ToString();
                }

                //ファイル削除
                File.Delete(spnm);
            }

            return w_Str1;
        }

        /// <summary>
        /// 言語変更時ファイルの保存
        /// </summary>
        /// <param name="ps_Item">項目名</param>
        /// <param name="ws_Data">データ</param>
        public void make_PreChange(string ps_Item, string ws_Data)
        {
            string pch_fnm = "PrefChng.xml";
            //ファイルパス
            string spnm = Utils.PathCombine(System.Windows.Forms.Application.StartupPath, pch_fnm);

            //ファイルがない場合
            if (File.Exists(spnm) == false)
            {
                // The column names must match the ones read_PreChange reads, Item and Data.
                DataTable dtbl = new DataTable("PrefChng") { Columns = { { "Item", typeof(string) }, { "Data", typeof(string) } } };

                DataRow r = dtbl.NewRow();
                r["Item"] = ps_Item;
                r["Data"] = ws_Data;

                dtbl.Rows.Add(r);

                //ファイルに保存
                dtbl.WriteXml(spnm);
            }

        }

        /// <summary>
        /// 複数のファイルを指定のフォルダに圧縮する
        /// </summary>
        /// <param name="ps_ZipPath">圧縮後の保存先</param>
        /// <param name="ps_FilePath">圧縮するファイル</param>
        /// <param name="ps_Pwd">パスワード</param>
        /// <param name="ps_FlderPath">フォルダを丸ごと圧縮する場合には、フォルダ名を入力する</param>
        /// <returns>成功した場合true</returns>
        public bool make_ZipFile(string ps_ZipPath, string[] ps_FilePath, string ps_Pwd, string ps_FlderPath)
        {
            bool wPass = true;

            try
            {
                // Using を抜けるとデストラクタもしくは Dispose が呼ばれて成果物が出力される。
                using (var zip = new ZipFile(Encoding.GetEncoding("utf-8")))
                {
                    //圧縮率を最大にする
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
                    //パスワード設定
                    zip.Password = ps_Pwd;
                    //zip 展開時のファイル暗号化設定(パスワードがかかります)
                    zip.Encryption = EncryptionAlgorithm.WinZipAes256;

                    // An empty folder name adds each listed file at the archive root. Any other
                    // value adds the directory in the first array element, stored under that
                    // folder name, and ignores the rest of the array.
                    if (ps_FlderPath == "")
                    {
                        //ファイルをルートに追加
                        foreach (string wsFlPth in ps_FilePath)
                        {
                            zip.AddFile(wsFlPth, "");
                        }
                    }
                    //フォルダ丸ごと取込
                    else
                    {
                        zip.AddDirectory(ps_FilePath[0], ps_FlderPath);
                    }

                    //zipファイル名を指定して保管
                    File.Delete(ps_ZipPath);
                    zip.Save(ps_ZipPath);
                }
            }
            //例外発生時のエラーメッセージ表示
            catch (Exception ex)
            {
                // Errors are shown to the user with a localized prefix, and the method returns
                // false instead of throwing.
                System.Windows.Forms.MessageBox.Show(STC_GLB.mgo_Dba.Get_Language(723) + ex.Message);
                wPass = false;
            }

            return wPass;
        }

        /// <summary>
        /// ファイルを解凍して、展開したエントリ名の一覧を返す
        /// </summary>
        /// <param name="ps_ZipPath">zipファイルのパス</param>
        /// <param name="ps_FilePath">展開先</param>
        /// <param name="ps_Pwd">パスワード</param>
        public List<string> UnZipFile(string ps_ZipPath, string ps_FilePath, string ps_Pwd)
        {
            // 展開したエントリ名を保存する
            List<string> dtblsp = new List<string>();

            try
            {
                // 展開先フォルダの絶対パス
                string wsBaseFull = Path.GetFullPath(string.IsNullOrEmpty(ps_FilePath) ? "." : ps_FilePath);
                // Using を抜けるとデストラクタもしくは Dispose が呼ばれて成果物が出力される。
                using (var zip = new Ionic.Zip.ZipFile(ps_ZipPath, Encoding.GetEncoding("utf-8")))
                {
                    //パスワード設定
                    zip.Password = ps_Pwd;

                    //存在するファイルを上書きする可能性ある場合の処理
                    zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;

                    //フォルダ名と同じファイルがある場合はエラーが発生してしまう為の処理
                    foreach (ZipEntry e in zip)
                    {
                        //展開先フォルダの外を指すエントリは展開しない
                        if (!IsInsideFolder(wsBaseFull, Path.Combine(ps_FilePath, e.FileName)))
                        {
                            continue;
                        }

                        //ファイルの拡張子がなければフォルダ
                        if (Path.GetExtension(e.FileName) == "")
                        {
                            //存在する場合のみ
                            if (Directory.Exists(Path.Combine(ps_FilePath, e.FileName)))
                            {
                                Directory.Delete(Path.Combine(ps_FilePath, e.FileName), true);
                            }
                        }
                        else
                        {
                            // Files are deleted before extraction. File.Delete does nothing when
                            // the file does not exist.
                            File.Delete(Path.Combine(ps_FilePath, e.FileName));
                        }

                        e.Extract(ps_FilePath);

                        // Only entries that were actually extracted are listed, in archive order.
                        dtblsp.Add(e.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an error, the message is shown and the names extracted so far are still
                // returned, so the list may be partial.
                System.Windows.Forms.MessageBox.Show("UnZipFile error : " + ex.Message);
            }

            return dtblsp;
        }

        /// <summary>
        /// パスが指定フォルダの配下にあるか判定
        /// </summary>
        /// <param name="ps_BaseFull">フォルダの絶対パス</param>
        /// <param name="ps_Target">判定するパス</param>
        /// <returns>配下にある場合true</returns>
        private static bool IsInsideFolder(string ps_BaseFull, string ps_Target)
        {
            string wsFull = Path.GetFullPath(ps_Target);
            // The base gets exactly one trailing separator, so "C:\work" and "C:\work\" both
            // become "C:\work\". This keeps "C:\workshop\a.xml" from matching.
            string wsBase = ps_BaseFull.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Example: "C:\work\..\x.xml" resolves to "C:\x.xml" and fails the prefix test.
            // "C:\work\a.xml" passes. The folder itself fails the length test. The comparison
            // ignores case.
            return wsFull.Length > wsBase.Length && wsFull.StartsWith(wsBase, StringComparison.OrdinalIgnoreCase);
        }

        // ---------
        // 2017/04/18 DXKitマスタファイルの読み込み
        // ---
        public void ReadXML_DXKitMaster()
        {
            string sPass = Utils.getDXKitMasterPath();

            DataSet dst = new DataSet();
            DataTable wDTbl = new DataTable();

            if (File.Exists(sPass))
            {
                // If the file is missing, the existing kit-unit data is cleared instead, so stale
                // rows do not stay behind.
                dst.ReadXml(sPass);

                if (dst.Tables.Count > 0)
                {
                    // Clone copies only the schema. A column's type can be changed only while the
                    // table holds no rows, so IndexID is made int first and the values are
                    // converted as rows are imported.
                    wDTbl = dst.Tables[0].Clone();
                    wDTbl.Columns["IndexID"].DataType = typeof(int);

                    foreach (DataRow rowTmp in dst.Tables[0].Rows)
                    {
                        // ImportRow keeps each row's values and state while converting them to the
                        // cloned table's column types.
                        wDTbl.ImportRow(rowTmp);
                    }

                    // データベース登録
                    STC_GLB.mgo_Dba.Ins_M_DXK_CnctUnt(wDTbl);
                }
            }
            // ファイルが存在しない場合はデータを削除しておく
            else
            {
                // Called with 0 when there is no master file, so the kit-unit data starts empty.
                STC_GLB.mgo_Dba.Delete_DXK_CnctUnt(0);
            }
        }

        /// <summary>
        /// ブランド変更ファイルの保存　'2012.05.02　2016/10/03 暫定メソッド
        /// </summary>
        /// <param name="pi_Kind">ブランドの種類</param>
        public void make_BrandChangeFile(int pi_Kind)
        {
            // 装置情報ブランドを強制的に書き込み
            if (pi_Kind == 0)
            {
                // 通常
                make_PreChange("Brand", "Rennovia");
            }

            else if (pi_Kind == 1)
            {
                // 仕様
                make_PreChange("Brand", "General");
            }
        }
    }
}

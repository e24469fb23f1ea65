/*
 * Draws wiring diagrams for network convertors, exports them as image-backed documents, and tiles
 * controller images into composite pages. Draw_NetworkConvertor_SN walks the VRF system, node and
 * outdoor tables to find the outdoor and indoor units behind one convertor. It draws them onto a
 * bitmap built by make_List_bmp and then calls DrawWiringClone_WiringLine. That method names the
 * files through the static Utils paths, saves the class's bitMap as a PNG, wraps it in a document,
 * adds the document path to the caller's list and deletes the PNG. Class fields such as
 * gs_VRF_Index, gs_NetConv_Index, gs_OutdrIdx, gi_Draw_PosY_Max and dictNetConv carry state
 * between these steps, so drawing has to finish before output. get_ImageFileList gathers
 * controller image paths, make_ImageFileChain lays them out on pages, and delete_ImageFile removes
 * the page files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.IO;

using ClsSTC_GLB;

using Inst_Output.Lib.Modure;

namespace Inst_Output.Modure
{
    public partial class DrawWiringNew
    {
        /// <summary>
        /// Draws and exports at most one convertor diagram per call, selected by iNetConv_Index and
        /// iFileNo. The _bmp parameter is reassigned locally by make_List_bmp, so the caller's
        /// reference never sees the new bitmap. wl_WordFileList is both read, to decide the legend
        /// flag, and appended to by the output step.
        /// </summary>
        public void Draw_NetworkConvertor_SN(System.Drawing.Bitmap _bmp, int iNetConv_Index, List<string> wl_WordFileList, int iFileNo)
        {

            // Running maximum of gi_Draw_PosY_Max across every drawn indoor row. It is written
            // back to gi_Draw_PosY_Max only at the normal end of the method, and the early returns
            // skip that write-back.
            int iDraw_Y = 0;
            // gs_Series is a field, and later code in the same call relies on it. That includes
            // the outdoor node filter, the outdoor and indoor data filters and the draw_* helpers.
            gs_Series = enm_Series.SN.ToString();

            //V2用の検索変数作る
            string wsSeri = enm_Series.V2.ToString();

            // The full outdoor table is read once and then narrowed with Select and DataView
            // filters on Outdr_Index and Series. This avoids querying again for every node.
            DataTable dtOutdoorData = STC_GLB.mgo_Dba.get_OutdoorData("");

            // Each VRF system row is scanned. The early returns below can end the scan before
            // later systems are reached.
            foreach (DataRow row in Utils._dstVRFsystem.Tables[0].Rows)
            {

                //############## まずはネットワーク変換器が含まれる室外機を取得 #################// 
                DataView VRFNodedv = new DataView(Utils._dstVRFNode.Tables[0]);
                // Only nodes whose Node_Kind is 'Network' are considered, and each one carries the
                // NetConv_Index of a convertor in this system.
                VRFNodedv.RowFilter = "VRF_Index=" + row["VRF_Index"].ToString() + " AND Node_Kind='Network'";
                // gs_VRF_Index is set before any drawing so that set_gs_OutdrIdx and the draw
                // helpers read the current system.
                gs_VRF_Index = row["VRF_Index"].ToString(); //親データのシステム番号

                for (int ii = 0; ii < VRFNodedv.Count; ii++)
                {
                    // int.Parse throws if NetConv_Index is empty or not numeric, and that
                    // exception is not caught in this method.
                    int wfiNetConv_Index = int.Parse(VRFNodedv[ii]["NetConv_Index"].ToString());

                    DataView Outridv = new DataView(Utils._dstVRFNode.Tables[0]);
                    // A convertor is processed only if at least one V2-series node in the same
                    // system shares its NetConv_Index. The units that are actually drawn are
                    // picked later by the SN-series filter.
                    Outridv.RowFilter = "VRF_Index=" + row["VRF_Index"].ToString() + " AND Series='" + wsSeri + "' AND NetConv_Index=" + wfiNetConv_Index.ToString();


                    // gs_NodeIdx holds the Network node's index for the helpers called further
                    // down.
                    gs_NodeIdx = VRFNodedv[ii]["Node_Index"].ToString();

                    //############## この変換器を接続しているV2シリーズの室外機を繰り返して処理 ####### //
                    if (Outridv.Count > 0)
                    {

                        // The Y maximum, the local tracker and gi_DXF_Differ are reset per
                        // convertor, so heights from a previous convertor do not affect this
                        // diagram.
                        gi_Draw_PosY_Max = 0;   // 描画位置Ｙの最大値のクリア
                        iDraw_Y = 0;
                        gi_DXF_Differ = 0;

                        // Counts each indoor row that has been drawn.
                        int wiOrder = 0;

                        //############## V2の室外機を繰り返して処理 ####################// 
                        for (int j = 0; j < Outridv.Count; j++)
                        {
                            //############## 室外機の取得 ####################//

                            gs_NetConv_Index = Outridv[j]["NetConv_Index"].ToString();

                            // Outridv is already filtered by this node's convertor index, so this
                            // test skips every row of any convertor other than the requested one.
                            if (iNetConv_Index != Convert.ToInt32(gs_NetConv_Index))
                            {
                                continue; //まちがってら次
                            }

                            // gs_OutdrIdx is built from the current system and convertor indexes.
                            // It is the key that DrawWiringClone_WiringLine passes to the DXF
                            // group query.
                            gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);


                            //############## 最初に変換器のシンボルと説明図を自分でマスト図から取得して描画する ############## //
                            DataView dtrowVRFNode = new DataView(Utils._dstVRFNode.Tables[0]);
                            // The SN-series outdoor nodes on this convertor are the units placed
                            // in the diagram. When there are none, nothing is drawn and no file is
                            // written for this row.
                            dtrowVRFNode.RowFilter = "VRF_Index=" + row["VRF_Index"].ToString() + " AND Series='" + gs_Series + "' AND NetConv_Index=" + gs_NetConv_Index.ToString() + " AND Node_Kind='Outdoor'";


                            //############## ネットワーク変換器シンボルが出る場合 ############## //
                            if (dtrowVRFNode.Count > 0)
                            {
                                //############## 変換器が複数出ることを防ぐ ############## //
                                string keyNetConv = string.Format("{0}-{1}", iNetConv_Index, iFileNo);
                                // The key joins the convertor index and the file number, so
                                // convertor 3 on file 51 gives "3-51". A repeated key ends the
                                // whole method at once. The key is added before drawing, so a
                                // second matching Outdr row in the same call also returns here.
                                if (dictNetConv.ContainsKey(keyNetConv))
                                {
                                    return; //もう出力してたらリターンする
                                }
                                // Recording the key here, before output, means a later call for
                                // the same convertor and file number draws nothing, even if the
                                // output step fails silently.
                                dictNetConv.Add(keyNetConv, 1);


                                // File number 60 takes its own path. It builds a bitmap of kind 2,
                                // draws the unit list, writes one file from the first outdoor
                                // node's data and returns without drawing any legend or indoor
                                // units.
                                if (iFileNo == 60) //5.8の盤結線図だったら縦出力
                                {
                                    //吊具つく盤とかは横だけどまとめ結線図は縦 今後変化あるかもしれないので５多めが縦にしておく
                                    //ビットマップ新規作成(ページ切り替えしたかったので)　　　　　　
                                    this.make_List_bmp(out _bmp, 2, gs_VRF_Index, gs_NetConv_Index);

                                    // Draw_Unit_List reads the system and convertor indexes that
                                    // were just set in the fields.
                                    Draw_Unit_List(gs_VRF_Index, gs_NetConv_Index);
                                    // Only the first outdoor node of the filtered view is used on
                                    // this path.
                                    int wiOutdr_Index = Convert.ToInt32(dtrowVRFNode[0]["Outdr_Index"]);
                                    // Indexing [0] on the Select result throws when no outdoor row
                                    // matches this Outdr_Index and the Utils._Series value. That
                                    // exception is not caught here.
                                    DataRow row5Box = dtOutdoorData.Select("Outdr_Index=" + wiOutdr_Index.ToString() + " AND Series='" + Utils._Series.ToString() + "'")[0];

                                    //最終的な配線図出力
                                    int wiDocFileNo = iFileNo;

                                    // The output path returned through the out parameter is not
                                    // used by this method.
                                    string wsOutPutWordFilePath = "";

                                    DrawWiringClone_WiringLine(row5Box, gs_OutdrIdx, wiDocFileNo, wl_WordFileList, out wsOutPutWordFilePath);  //WordFile出力　DrawWiringNew.cs

                                    // Returning here skips the write-back of iDraw_Y to
                                    // gi_Draw_PosY_Max at the end of the method.
                                    return;
                                }




                                // Every file number other than 60 gets a bitmap of kind 1. The Y
                                // maximum is cleared again because make_List_bmp starts a new
                                // page.
                                this.make_List_bmp(out _bmp, 1, gs_VRF_Index, gs_NetConv_Index);
                                gi_Draw_PosY_Max = 0;

                                // 変換器が単独の時\
                                bool bFlag;
                                // bFlag is true only when the list is still empty, that is, before
                                // any document has been added in this run. Each output step
                                // appends to the list, so later diagrams get false.
                                if (wl_WordFileList.Count != 0)
                                    bFlag = false;
                                else
                                    bFlag = true;

                                // The legend takes the first outdoor node's Outdr_Index. int
                                // conversion of that column throws if it is not numeric.
                                draw_HeadLegend(bFlag, Convert.ToInt32(dtrowVRFNode[0]["Outdr_Index"])); //凡例
                                // The whole Network view is passed together with ii, so the helper
                                // reads the same node row that selected this convertor.
                                draw_NetworkConvertor(VRFNodedv, ii, iFileNo, false);  //ネットワーク変換器シンボル

                                // The extra indoor transmission drawing is added only for file
                                // numbers 51 and 53.
                                if (iFileNo == 51 || iFileNo == 53)
                                {
                                    draw_NetConv_Indoor_transmission_SN();
                                }

                                // iOutdr_Index keeps the value from the last outdoor node in the
                                // loop. That value chooses the outdoor row used for output after
                                // Draw_Controller.
                                int iOutdr_Index = 0;
                                //V2の室外機と室内機を指定して描画
                                for (int k = 0; k < dtrowVRFNode.Count; k++)
                                {
                                    // Each outdoor node gives the index used to filter both the
                                    // outdoor data and the indoor units attached to it.
                                    iOutdr_Index = int.Parse(dtrowVRFNode[k]["Outdr_Index"].ToString());
                                    // Reassigned on every pass from the same two fields, so the
                                    // value stays the same throughout the loop.
                                    gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);

                                    // An outdoor node with no matching SN row in the outdoor table
                                    // draws nothing for itself or its indoor units.
                                    DataView dv_Out_Row = new DataView(dtOutdoorData);
                                    dv_Out_Row.RowFilter = "Outdr_Index=" + iOutdr_Index.ToString() + " AND Series='" + gs_Series + "'";


                                    //この室外機ユニットを使用する室内機データのビューを作成し描画処理をさせたい
                                    //現在出ているトコロは一台の室外機だが変換器出力は数台対応ができなければならないため、各室内機も数台描画。64*n(PCN数)


                                    if (dv_Out_Row.Count > 0)
                                    {
                                        // The indoor query runs on connection 0 and connection 1
                                        // is restored straight after, because the surrounding code
                                        // reads with connection 1 active.
                                        CM.ChangeConnectMDB(0);
                                        // Every indoor row of the series is returned here and then
                                        // narrowed by the DataView filter on Outdr_Index.
                                        DataTable d_Indr_Indoor = STC_GLB.mgo_Dba.get_IndoorMlt_Data(gs_Series, false, ""); //id_Flagはy_Sql_optionに入ってる
                                        CM.ChangeConnectMDB(1);

                                        DataView dv_Indr_Row = new DataView(d_Indr_Indoor);
                                        // Only indoor rows belonging to this outdoor unit are
                                        // drawn.
                                        dv_Indr_Row.RowFilter = "Series='" + gs_Series + "' AND Outdr_Index=" + iOutdr_Index.ToString();

                                        if (dv_Indr_Row.Count > 0)
                                        {
                                            //PCN台数求める
                                            List<string> wlPCNindex = new List<string>();
                                            get_AddressList(Utils._Series.ToString(), iOutdr_Index.ToString(), 2, out wlPCNindex);

                                            // 室内機描画
                                            for (int t = 0; t < dv_Indr_Row.Count; t++)
                                            {
                                                // 室外機描画部分
                                                draw_Outdoor_SN(k, dv_Out_Row, t, iFileNo);

                                                // 室内機描画部分
                                                bool bdrawCOM = draw_Indoor_SN(k, dv_Indr_Row, t);


                                                // int.Parse throws if INDR_Index is empty or not
                                                // numeric.
                                                int wiIndr_Index = int.Parse(dv_Indr_Row[t]["INDR_Index"].ToString());

                                                // 配管デバイスの表示位置座標の算出
                                                int wSeqY = k % this.gi_IndrDrawMax;
                                                // The slot comes from the outdoor position k, not
                                                // from the indoor row t. With gi_IndrDrawMax = 4 and
                                                // k = 5, wSeqY = 1 and wSeqX = 1, so the unit is
                                                // placed in column 1 of the second band.
                                                int wSeqX = k / this.gi_IndrDrawMax;

                                                // The X offset grows by gi_IndrBitwn_X per column
                                                // slot. With gi_OutDrBiasX = 100, wSeqY = 1 and
                                                // gi_IndrBitwn_X = 300, X = 400.
                                                int wiBasPosX = gi_OutDrBiasX + wSeqY * gi_IndrBitwn_X; //gi_OutDrBiasXは室外機
                                                // The Y offset grows by gi_IndrBitwn_Y per band,
                                                // starting from the indoor bias.
                                                int wiBasPosY = gi_Indr_BiasY + wSeqX * gi_IndrBitwn_Y; //室内機のステータス表示+一段下げる

                                                // The outdoor Y equals gi_OutDrBiasY + wSeqX *
                                                // gi_IndrBitwn_Y. The outdoor row therefore keeps
                                                // the same vertical gap from the indoor row in every
                                                // band.
                                                int wiBasPosY_Outdr = wiBasPosY + (gi_OutDrBiasY - gi_Indr_BiasY);

                                                //描画位置のための数値取得 

                                                //8の絵室内機
                                                draw_Indoor_Outdoor_transmission_SN(k, wiBasPosX, wiBasPosY, wiBasPosY_Outdr, wSeqY, dtrowVRFNode.Count, bdrawCOM, iFileNo); //wSeqYは室外機順


                                                // いちばん大きなg_Draw_PosYをg_Draw_PosY_Maxに保存する                 

                                                if (gi_Draw_PosY_Max > iDraw_Y)
                                                {
                                                    // Keeps the deepest Y reached by any helper, because
                                                    // the helpers overwrite gi_Draw_PosY_Max on each
                                                    // call.
                                                    iDraw_Y = gi_Draw_PosY_Max;
                                                }

                                                wiOrder++;
                                            }
                                        }
                                    }
                                }

                                // The controller is drawn once, after all outdoor and indoor
                                // units, on the same page.
                                Draw_Controller();

                                // The outdoor row is chosen by the last loop's iOutdr_Index. When
                                // no row matches, no file is written, but the convertor key stays
                                // recorded.
                                DataRow[] dr5boxParam = dtOutdoorData.Select("Outdr_Index=" + iOutdr_Index.ToString() + " AND Series='" + Utils._Series.ToString() + "'");

                                if (dr5boxParam.Length > 0)
                                {
                                    DataRow row5Box = dr5boxParam[0];

                                    // gs_OutdrIdx is refreshed just before output because the
                                    // output step passes it to the DXF group query.
                                    gs_OutdrIdx = set_gs_OutdrIdx(gs_VRF_Index, gs_NetConv_Index);


                                    //最終的な配線図出力
                                    int wiDocFileNo = iFileNo;

                                    string wsOutPutWordFilePath = "";

                                    // This writes the diagram that was drawn above. The same
                                    // pattern as the file number 60 path is used, and the returned
                                    // path is again ignored.
                                    DrawWiringClone_WiringLine(row5Box, gs_OutdrIdx, wiDocFileNo, wl_WordFileList, out wsOutPutWordFilePath);  //WordFile出力　DrawWiringNew.cs

                                }
                            }
                        }
                    }
                }
            }

            // This line runs only when no early return happened. It leaves the deepest Y drawn in
            // this call for the following layout code.
            gi_Draw_PosY_Max = iDraw_Y;  // 上を通過したとき　描画位置Ｙの最大
        }

        /// <summary>
        /// Saves the class bitmap once for each accepted DXF group row and turns it into a
        /// document. Rows are accepted by series, DXFKind and unit name. Any exception ends the
        /// method silently, and ps_Output_WordFilePath keeps the last value it was given.
        /// </summary>
        public void DrawWiringClone_WiringLine(DataRow pdtRowOutr,
                                               string ps_OutdrIdx, int pi_DocFileNo, List<string> wl_WordFileList, out string ps_Output_WordFilePath)
        {
            //wl_WordFileList  =結線図選択ページで使うファイルリスト

            ps_Output_WordFilePath = "";

            // The empty catch below absorbs query, save and document errors, so a failed output
            // shows up only as a missing entry in wl_WordFileList.
            try
            {
                // A new helper instance is created for each call, and its wordFileOutput writes
                // the document.
                OfficeClass Office = new OfficeClass();

                //出力場所
                // Utils._Office_Folder_Path(=OABox)がデフォルトのワークフォルダ
                // それをSetting，DestinationフォルダにしたときはDestinationフォルダにWordFileを吐き出す

                int y_Wiring_R = WiringErr;


                //フィルター取得
                DataTable d_Para;
                // V2 queries with argument 1 on the current connection. Other series switch to
                // connection 1 for the query and then back to 0, so the later outdoor-name lookups
                // run on connection 0.
                if (Utils._Series == enm_Series.V2.ToString())
                {
                    d_Para = STC_GLB.mgo_Dba.get_T_DXFGroup(1, Utils._Series.ToString(), ps_OutdrIdx);
                }
                else
                {
                    CM.ChangeConnectMDB(1);
                    d_Para = ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXFGroup(0, Utils._Series.ToString(), ps_OutdrIdx); //これが五台分取れてしまう
                    CM.ChangeConnectMDB(0);
                }




                // Cleared for each row below, so a name found for one row cannot leak into a row
                // that is skipped.
                string wsOutdr_Name = "";


                // For non-V2 series, the out parameter of get_Outdr_UName replaces this value on
                // each row, and the file names use the replaced value.
                string outdr_index = ps_OutdrIdx;

                // Each group row can produce one output. Each one overwrites the shared Utils
                // paths, so after the loop they point at the last file written.
                foreach (DataRow a in d_Para.Rows)
                {
                    // A struct local whose fields are assigned one by one before use. The outdoor
                    // fields come from pdtRowOutr, not from the group row.
                    _PipingBitMap po_PipingBitMap;

                    po_PipingBitMap.Outdr_Index = STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Index"].ToString());
                    po_PipingBitMap.Series = pdtRowOutr["Series"].ToString();
                    po_PipingBitMap.Outdr_UName = pdtRowOutr["Outdr_UName"].ToString();


                    //室外機Index作成
                    //gi_VRFIndex室外機ついてないまま。繋がっているまま。

                    string wsDXF_Key = "";      // duplicate回避用
                    // The group row's Outdr_Index is used as the DXF key for the unit-name lookup.
                    wsDXF_Key = a["Outdr_Index"].ToString(); //DXFにインデックスがくっついているからここでは不要な情報

                    wsOutdr_Name = "";


                    string wsSer = Utils._Series.ToString();


                    // Rows are processed only when IsAbarableSeries accepts the current series;
                    // otherwise they produce no file.
                    if (IsAbarableSeries(wsSer))
                    {

                        if (wsSer == enm_Series.V2.ToString())  //V2の場合はこれまでの通り
                        {
                            wsOutdr_Name = STC_GLB.mgo_Dba.get_OutdoorName(po_PipingBitMap.Outdr_Index.ToString(), Utils._Series);
                        }
                        else  //V2以外の場合
                        {  //結線図母艦図

                            // Mlt 対応
                            int iDXFKind = int.Parse(a["DXFKind"].ToString()); // -1         // (0:表準、1:QuickTake、2:室外機変換器、3:室外機内自動変換器、4:甲、乙詳細）
                            // A row whose DXFKind differs from the current gi_WrngKind is skipped,
                            // so only the diagram type being drawn is exported.
                            if (iDXFKind != gi_WrngKind) // 非表示時は飛ばす
                            { //gi_WrngKind配管種類(0:標準、1:QuickTake、2:室外機変換器、3:室外機内自動変換器 4:甲、乙詳細)
                                continue;
                            }

                            // The caller's ps_OutdrIdx is passed as the non-empty fourth argument,
                            // so get_Outdr_UName skips its parent-unit branch.
                            wsOutdr_Name = get_Outdr_UName(wsSer, iDXFKind, wsDXF_Key, ps_OutdrIdx, out outdr_index); //DXFKindに応じてDataが違う ここでOutdr_indexになってしまう


                            // An empty name means no DXF item matched, and the row produces no
                            // file.
                            if (wsOutdr_Name == "")
                            {
                                continue;
                            }
                        }


                        // The suffix is added to every generated file name in this method.
                        string suffix = "_TR";

                        if (wsSer == enm_Series.V2.ToString()) //V2の場合はこれまでの通り
                        {

                            // Names have the form Wiring_Series_Name_Index_TR_suffix_. With series
                            // V2, name A, index 5, Utils._suffix S and file number 51, the image
                            // is Wiring_V2_A_5_TR_S_51.png.
                            Utils._ImageFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + po_PipingBitMap.Outdr_Index.ToString() + suffix + "_" + Utils._suffix + "_");
                            Utils._ImageFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + po_PipingBitMap.Outdr_Index.ToString() + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".png");
                            Utils._WordFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + po_PipingBitMap.Outdr_Index.ToString() + suffix + "_" + Utils._suffix + "_");
                            Utils._WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + po_PipingBitMap.Outdr_Index.ToString() + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".doc");

                            // The returned path leaves out the document file number, unlike
                            // _WordFilePath, so it names the combined document rather than this
                            // page.
                            ps_Output_WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + po_PipingBitMap.Outdr_Index.ToString() + suffix + "_" + Utils._suffix + ".doc");
                        }
                        else  //V2以外の場合
                        {

                            // Non-V2 names use outdr_index as returned by get_Outdr_UName instead
                            // of the outdoor row's own index.
                            Utils._ImageFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + outdr_index.ToString() + suffix + "_" + Utils._suffix + "_");
                            Utils._ImageFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + outdr_index.ToString() + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".png");
                            Utils._WordFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + outdr_index.ToString() + suffix + "_" + Utils._suffix + "_");
                            Utils._WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + outdr_index.ToString() + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".doc");

                            ps_Output_WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsOutdr_Name + "_" + outdr_index.ToString() + suffix + "_" + Utils._suffix + ".doc");

                        }



                        //ビットマップをイメージファイルにして保存
                        if (STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == 0 && y_Wiring_R == -1) //廃番 と　出力確認マーク==単独
                        {
                            // Reached only when Outdr_Status converts to 0 and WiringErr is -1.
                            // Files are written only when bit 2 or bit 4 of _Output_Media is set,
                            // so a value of 6 or 2 writes and 1 does not.
                            if ((Utils._Output_Media & 2) != 0 || (Utils._Output_Media & 4) != 0)
                            {
                                // The bitmap saved is the bitMap field, not the bitmap passed to
                                // Draw_NetworkConvertor_SN.
                                bitMap.Save(Utils._ImageFilePath, ImageFormat.Png);

                                // With a document version below 2007, the PNG is still saved and
                                // then deleted, but no document is made and the list is left
                                // unchanged.
                                if (CM.GetWord_version() >= 2007) // Wordが2007以降対応  
                                {
                                    List<string> wo_WordFileList = new List<string>();
                                    // The document gets exactly one image page, this diagram.
                                    wo_WordFileList.Add(Utils._ImageFilePath); //運転状況表の画像をWordでページ挿入するため

                                    // Appending here also changes the legend flag for the next
                                    // Draw_NetworkConvertor_SN call, because that flag tests
                                    // whether this list is empty.
                                    wl_WordFileList.Add(Utils._WordFilePath); // ここで結線図選択ページで使うファイルリストをInstOutput_SetDoc.csに

                                    Office.wordFileOutput(wo_WordFileList, Utils._WordFilePath);	// 上で決めたファイルに保存
                                }
                            }




                            // The PNG is a temporary file removed once the document holds it.
                            // File.Delete does not throw when the file was never created.
                            File.Delete(Utils._ImageFilePath);

                        }

                        // Records where this row's image went and the wiring status it was written
                        // under.
                        po_PipingBitMap.FileName = Utils._ImageFilePath;
                        po_PipingBitMap.Status = y_Wiring_R;

                    }

                }
            }
            catch
            {

            }


        }


        /// <summary>
        /// Same file naming and output as DrawWiringClone_WiringLine, but without database lookups
        /// or row filters. The key is built straight from the outdoor index and file number. Unlike
        /// that method, this one has no catch, so save and delete errors reach the caller.
        /// </summary>
        public void DrawWiringClone_WiringLine2(string ps_OutdrIdx, int pi_DocFileNo, List<string> wl_WordFileList, out string ps_Output_WordFilePath)
        {
            //wl_WordFileList  =結線図選択ページで使うファイルリスト

            ps_Output_WordFilePath = "";

            //出力場所
            // Utils._Office_Folder_Path(=OABox)がデフォルトのワークフォルダ
            // それをSetting，DestinationフォルダにしたときはDestinationフォルダにWordFileを吐き出す

            string wsDXF_Key = "";      // duplicate回避用

            string wsSer = Utils._Series.ToString();

            if (wsSer == enm_Series.V2.ToString()) //V2の場合はこれまでの通り
            {
                // With ps_OutdrIdx "12" and file number 51, the key is "12-51".
                wsDXF_Key = string.Format("{0}-{1}", ps_OutdrIdx, pi_DocFileNo);
            }
            else  //V2以外の場合
            {

                wsDXF_Key = string.Format("{0}-{1}", ps_OutdrIdx, pi_DocFileNo);
                if (wsDXF_Key == "")
                {
                    return;
                }
            }


            // The outdoor index appears twice in each name, once in the key and once on its own.
            // For example: Wiring_Series_12-51_12_TR_suffix_51.png.
            string suffix = "_TR";

            if (wsSer == enm_Series.V2.ToString()) //V2の場合はこれまでの通り
            {

                Utils._ImageFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_");
                Utils._ImageFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".png");
                Utils._WordFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_");
                Utils._WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".doc");

                // As in the other output method, the returned path leaves out the trailing file
                // number.
                ps_Output_WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + ".doc");

            }
            else  //V2以外の場合
            {

                Utils._ImageFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_");
                Utils._ImageFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".png");
                Utils._WordFileWork = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_");
                Utils._WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + "_" + pi_DocFileNo.ToString() + ".doc");

                ps_Output_WordFilePath = Path.Combine(Utils._Output_Folder_Path, "Wiring" + "_" + Utils._Series + "_" + wsDXF_Key + "_" + ps_OutdrIdx + suffix + "_" + Utils._suffix + ".doc");

            }

            //ビットマップをイメージファイルにして保存

            if ((Utils._Output_Media & 2) != 0 || (Utils._Output_Media & 4) != 0)
            {
                // Saves the shared bitMap field, so the caller must have drawn the page before
                // calling.
                bitMap.Save(Utils._ImageFilePath, ImageFormat.Png);

                if (CM.GetWord_version() >= 2007) // Wordが2007以降対応  
                {
                    List<string> wo_WordFileList = new List<string>();
                    wo_WordFileList.Add(Utils._ImageFilePath); //運転状況表の画像をWordでページ挿入するため

                    // The document path is appended before the document is written, so it is
                    // listed even if writing fails.
                    wl_WordFileList.Add(Utils._WordFilePath); // ここで結線図選択ページで使うファイルリストをInstOutput_SetDoc.csに

                    Office.wordFileOutput(wo_WordFileList, Utils._WordFilePath);	// 上で決めたファイルに保存
                }
            }

            // The PNG is deleted whether or not it was saved.
            File.Delete(Utils._ImageFilePath);

        }

        /// <summary>
        /// Returns a unit-group name from the DXF item tables and reports through the out parameter
        /// which outdoor index the file names should use. An empty return means no item matched.
        /// For ML, SN and FM series, connection 1 is used for the lookups and connection 0 is
        /// restored at the end.
        /// </summary>
        public string get_Outdr_UName(string ps_Series, int pi_DXFKind, string ps_Outdr_Index, string wps_Outdr_Index, out string out_ps_Outdr_Index)
        {
            //ユニット名取得

            string rsUnitGroup = "";

            // The default out value is the DXF key itself, and it stays that way unless Data2 of a
            // chosen row replaces it.
            out_ps_Outdr_Index = ps_Outdr_Index;

            // The same series test is repeated at the end to switch back, so the two blocks have
            // to stay in step.
            if (ps_Series == enm_Series.ML.ToString() || ps_Series == enm_Series.SN.ToString() || ps_Series == enm_Series.FM.ToString())
            {
                CM.ChangeConnectMDB(1);  //Mltはミドルシリーズ
            }

            DataRow wdrOutData; //FM用の室外機データ

            // The item query with argument 15 is tried first. If it returns rows, the first row's
            // Data1 becomes the name.
            DataTable dtOutdoorID = STC_GLB.mgo_Dba.get_T_DXF_Item(ps_Outdr_Index, ps_Series.ToString(), pi_DXFKind, 15);

            if (dtOutdoorID.Rows.Count > 0)
            {
                rsUnitGroup = dtOutdoorID.Rows[0]["Data1"].ToString();

                // The parent search runs only when the fourth argument is empty.
                // DrawWiringClone_WiringLine passes its ps_OutdrIdx here, so that branch is
                // skipped on that path.
                if (wps_Outdr_Index == "") //表示されている配管図配置的には一台目の室外機とまなまじ結線であれば良い　2013/11/20
                {
                    //親機の室外機取得　VRFindex1　NetConvmIndex>0でやって　親機Outdrを取得する


                    DataView dvParent = new DataView(Utils._dstOutdoorVRF.Tables[0]);

                    // Candidate parent units are the VRF_Index 0 rows of this series in the
                    // outdoor VRF table.
                    dvParent.RowFilter = "VRF_Index=0 AND Series='" + ps_Series.ToString() + "'";

                    int wiParentOutdr_Index = -1;

                    if (dvParent.Count > 0)
                    {
                        for (int i = 0; i < dvParent.Count; i++)
                        {
                            // The first row with NetConv_Index 0 is taken as the parent. If none
                            // exists, wiParentOutdr_Index stays -1.
                            if (int.Parse(dvParent[i]["NetConv_Index"].ToString()) == 0)
                            {
                                wiParentOutdr_Index = int.Parse(dvParent[i]["Outdr_Index"].ToString());

                                break;
                            }
                        }
                    }


                    //配管図は親機を優先して作図
                    DataTable dtOutdr_ID = STC_GLB.mgo_Dba.get_T_DXF_Item(ps_Outdr_Index, ps_Series.ToString(), pi_DXFKind, 19);

                    if (dtOutdr_ID.Rows.Count > 0)
                    {
                        // The parent index is treated as a 1-based row position. With parent 3 and
                        // five rows, Rows[2] is used. With parent 6 and five rows, or no parent,
                        // Rows[0] is used.
                        if (wiParentOutdr_Index > 0 && dtOutdr_ID.Rows.Count >= wiParentOutdr_Index)
                        {
                            wdrOutData = dtOutdr_ID.Rows[wiParentOutdr_Index - 1];
                        }
                        else
                        {
                            wdrOutData = dtOutdr_ID.Rows[0];
                        }

                        rsUnitGroup = wdrOutData["Data1"].ToString();

                        // Data2 of the chosen row replaces the outdoor index reported to the
                        // caller.
                        out_ps_Outdr_Index = wdrOutData["Data2"].ToString();

                    }

                }

            }
            else
            {
                // When the first query is empty, the first row of the argument-19 query with
                // DXFKind 2 supplies both name and index. If no row has DXFKind 2, an empty name
                // is returned.
                DataTable dtOutdr_ID = STC_GLB.mgo_Dba.get_T_DXF_Item(ps_Outdr_Index, ps_Series.ToString(), pi_DXFKind, 19);

                if (dtOutdr_ID.Rows.Count > 0)
                {
                    for (int i = 0; i < dtOutdr_ID.Rows.Count; i++)
                    {
                        wdrOutData = dtOutdr_ID.Rows[i];
                        if (int.Parse(wdrOutData["DXFKind"].ToString()) == 2) //室外機変換器DXFKind:2 (0:表準、1:QuickTake、2:室外機変換器
                        {
                            rsUnitGroup = wdrOutData["Data1"].ToString();

                            out_ps_Outdr_Index = wdrOutData["Data2"].ToString();

                            break;
                        }
                    }
                }
            }

            if (ps_Series == enm_Series.ML.ToString() || ps_Series == enm_Series.SN.ToString() || ps_Series == enm_Series.FM.ToString())
            {
                CM.ChangeConnectMDB(0);  //Mltはミドルシリーズ
            }

            // Returns "" when nothing matched, which tells DrawWiringClone_WiringLine to skip the
            // row.
            return rsUnitGroup;

        }


        /// <summary>
        /// 結線図に使う画像ファイルリスト取得
        /// 
        /// </summary>
        /// <param name="pl_ImageFileList">イメージファイルのリスト</param> 
        /// <param name="pdtRowOutr">室外機</param>
        public void get_ImageFileList(List<string> pl_ImageFileList, DataRow pdtRowOutr)
        {
            //出力場所作成
            int imu_Media = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString());

            // Paths are added in a fixed order: outdoor, wall switch and indoor, controller, the
            // extra SA controller, convertor, and finally the type "10" image. All of them sit
            // under Image\district\Controller below the startup folder. A missing district row
            // leaves the district part empty.
            int iDistrict = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["District"].ToString()); //地域はPrefernceになければ

            DataTable dtDistrict = STC_GLB.mgo_Dba.Get_M_MDBDistrict(iDistrict);

            string wsFolderName_Dist = "";
            if (dtDistrict.Rows.Count > 0)
            {
                wsFolderName_Dist = dtDistrict.Rows[0]["District_CD"].ToString();
            }


            //コントローラとか画像ファイルで分ける
            string ImageFilePath = Application.StartupPath + "\\Image\\" + wsFolderName_Dist + "\\Controller\\";            // 強制的にランチャーフォルダに設定

            // OutDR_Type and gi_HrFlag choose the outdoor images. outdr_index, set from this row,
            // drives every later lookup.
            string OutdoorID = pdtRowOutr["Outdr_Index"].ToString();
            string OutdoorType = pdtRowOutr["OutDR_Type"].ToString();
            string ControllerID = "1";
            DataTable dtImageName;

            //室外機を使わない図面に対応できるように過去のサブプロシジャから室外機番号の値を変更できるように　DrawCommon
            string outdr_index = OutdoorID;
            DataView dvVRFND;
            string wsVRFIndex;

            DataView datav;
            DataView datav2;



            // 室外機Image --------------------->

            dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, OutdoorType, "0", gi_HrFlag.ToString()); // 室外機Image 
            // Every non-empty Image_File is added with the folder prefix. Outdoor images are not
            // checked for duplicates.
            if (dtImageName.Rows.Count > 0)
            {
                {
                    DataView dataDL = new DataView(dtImageName);
                    for (int ii = 0; ii < dataDL.Count; ii++)
                    {
                        if (dataDL[ii]["Image_File"].ToString() != "")
                        {
                            pl_ImageFileList.Add(ImageFilePath + dataDL[ii]["Image_File"].ToString());
                        }
                    }
                }
            }

            // 室内機Image -------------------------------->
            ControllerID = "2";
            // The indoor view decides whether the wall-switch and indoor images are added at all.
            datav = CM.MakeDtView_Indoor(outdr_index); // Indr_Indexによって各テーブルから室内機データView作成

            if (datav.Count > 0)
            {

                // Wall-switch images are added once for the unit, not once per indoor row.
                dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, "0", "0", "0"); // 壁スイッチ画像  
                if (dtImageName.Rows.Count > 0)
                {
                    {
                        DataView dataDL = new DataView(dtImageName);
                        for (int ii = 0; ii < dataDL.Count; ii++)
                        {
                            if (dataDL[ii]["Image_File"].ToString() != "")
                            {
                                pl_ImageFileList.Add(ImageFilePath + dataDL[ii]["Image_File"].ToString());
                            }
                        }
                    }                                               
                }




                // Names already added go into this list, so an image shared by several indoor
                // types is added only once. If two types both map to a.png, the second one is
                // skipped.
                List<string> wlSameIndrImage = new List<string>();

                for (int ik = 0; ik < datav.Count; ik++)
                {
                    //重複できないのでここでy_Indr_ModelはとらないでDLOOP

                    string y_Indr_Type = datav[ik]["INDR_Type"].ToString();



                    // Each INDR_Type is expanded into its type and model rows, and each pair is
                    // looked up separately in the image table.
                    dtImageName = STC_GLB.mgo_Dba.get_D_Indoor_Type(Utils._Series, outdr_index, y_Indr_Type); // 室内機画像 

                    DataView data = new DataView(dtImageName);
                    string s_Devt_Image_Orig_Name = "";
                    for (int j = 0; j < data.Count; j++)
                    {
                        dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, data[j]["INDR_Type"].ToString(), data[j]["INDR_Model"].ToString(), "0"); // 室内機画像 
                        if (dtImageName.Rows.Count > 0)
                        {

                            DataView dataDL = new DataView(dtImageName);
                            for (int ii = 0; ii < dataDL.Count; ii++)
                            {
                                if (dataDL[ii]["Image_File"].ToString() != "")
                                {

                                    //Img追加するんだけど重複するIndrのやつ描画しない
                                    bool bDuplicate = false;
                                    s_Devt_Image_Orig_Name = dataDL[ii]["Image_File"].ToString();

                                    if (wlSameIndrImage.Count > 0)
                                    {
                                        for (int iii = 0; iii < wlSameIndrImage.Count; iii++)
                                        {
                                            if (wlSameIndrImage[iii] == s_Devt_Image_Orig_Name)
                                            {
                                                bDuplicate = true;
                                                break;
                                            }

                                        }
                                    }

                                    if (bDuplicate == false)
                                    {
                                        pl_ImageFileList.Add(ImageFilePath + dataDL[ii]["Image_File"].ToString());
                                        wlSameIndrImage.Add(s_Devt_Image_Orig_Name);

                                    }



                                }
                            }
                        }
                    }
                }
            }

            // PCNImage -------------------------------->
            ControllerID = "3";
            // For SN and ML, the controller query runs on connection 0 under the V2 series name,
            // and connection 1 is restored afterwards. The image lookups below still use
            // Utils._Series.
            string SeriesPCN = Utils._Series.ToString();
            if (SeriesPCN == enm_Series.SN.ToString() || SeriesPCN == enm_Series.ML.ToString())
            {
                CM.ChangeConnectMDB(0);
                SeriesPCN = enm_Series.V2.ToString();
            }

            DataView dataPCN = new DataView(STC_GLB.mgo_Dba.get_Q_VRF_Controller_ControllerID(SeriesPCN, outdr_index));
            if (Utils._Series.ToString() == enm_Series.SN.ToString() || Utils._Series.ToString() == enm_Series.ML.ToString())
            {
                CM.ChangeConnectMDB(1);
            }

            for (int ij = 0; ij < dataPCN.Count; ij++)
            {
                // Each controller row's ControllerID is the type argument for its image lookup.
                string y_Indr_Type = dataPCN[ij].Row["ControllerID"].ToString();
                dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, y_Indr_Type, "0", "0"); // 室内機画像                

                if (dtImageName.Rows.Count > 0)
                {
                    DataView data = new DataView(dtImageName);
                    for (int j = 0; j < data.Count; j++)
                    {
                        if (data[j]["Image_File"].ToString() != "")
                        {
                            pl_ImageFileList.Add(ImageFilePath + data[j]["Image_File"].ToString());
                        }
                    }
                }
            }

            // ControllerImage Sink用
            dvVRFND = new DataView(Utils._dstVRFNode.Tables[0]);
            // The VRF system is found through gs_OutdrIdx, left over from the last drawing step,
            // rather than through this row's index. It falls back to "1" when no node matches.
            dvVRFND.RowFilter = "Series='" + Utils._Series.ToString() + "' AND Node_Kind='Outdoor' AND Outdr_Index=" + gs_OutdrIdx; //gs_OutdrIdxの方が選択

            wsVRFIndex = "1";

            if (dvVRFND.Count > 0) { wsVRFIndex = dvVRFND[0]["VRF_Index"].ToString(); }

            datav2 = new DataView(Utils._dstSA_Node.Tables[0]);

            // The row count is checked before the filter is set. The filter keeps indoor SA nodes
            // with nonzero SA_Segment and CntrllrID 5.
            if (datav2.Count > 0)
            {
                datav2.RowFilter = "VRF_Index=" + wsVRFIndex + " AND Series='" + Utils._Series.ToString() + "' AND Outdr_Index=" + outdr_index.ToString() + " AND SA_Segment <> 0 AND Node_Kind='Indoor' AND  CntrllrID=5";
                datav2.Sort = "Node_Index, CnectOrder ASC";

                if (datav2.Count > 0)
                {

                    // When any such node exists, the image comes from the first row of the
                    // wd_SA_Info field, not from the filtered nodes.
                    DataView datawork = new DataView(wd_SA_Info);
                    if (datawork.Count > 0)
                    {
                        string wd_Set_Dn_Cntral_Address;
                        wd_Set_Dn_Cntral_Address = datawork[0]["CntrllrID"].ToString();

                        dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, wd_Set_Dn_Cntral_Address, "0", "0"); // 室内機画像                       

                        if (dtImageName.Rows.Count > 0)
                        {
                            DataView data2 = new DataView(dtImageName);
                            for (int j = 0; j < data2.Count; j++)
                            {
                                if (data2[j]["Image_File"].ToString() != "")
                                {
                                    pl_ImageFileList.Add(ImageFilePath + data2[j]["Image_File"].ToString());
                                }
                            }
                        }
                    }
                }
            }

            // ネットワーク変換器1(UTY-VTGX) 
            DataView dvOutdrVrf = new DataView(Utils._dstOutdoorVRF.Tables[0]);
            // Each outdoor VRF row of this unit with a nonzero NetConv_Index adds that convertor's
            // images.
            dvOutdrVrf.RowFilter = "Outdr_Index=" + outdr_index + " AND Series='" + Utils._Series.ToString() + "'";

            for (int i = 0; i < dvOutdrVrf.Count; i++)
            {


                if (int.Parse(dvOutdrVrf[i]["NetConv_Index"].ToString()) != 0)
                {
                    int wiConvIndex = int.Parse(dvOutdrVrf[i]["NetConv_Index"].ToString());
                    DataView dvConv = new DataView(Utils._dstNetConvVRF.Tables[0]);
                    dvConv.RowFilter = "NetConv_Index=" + wiConvIndex.ToString() + " AND Series='" + Utils._Series.ToString() + "'";

                    string wsConvName = "";
                    if (dvConv.Count > 0)
                    {
                        wsConvName = dvConv[0]["Convertor_Name"].ToString();

                        // The two convertor names tested here map to model codes 1 and 2. Any
                        // other name maps to 0, and the code is looked up under type "4".
                        if (wsConvName == "UTY-VTGX")
                        {
                            wiConvIndex = 1;
                        }
                        else if (wsConvName == "UTY-VTGXV")
                        {
                            wiConvIndex = 2;
                        }
                        else
                        {
                            wiConvIndex = 0;
                        }


                        //変換器画像
                        dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, "4", wiConvIndex.ToString(), "0");

                        if (dtImageName.Rows.Count > 0)
                        {
                            DataView dataDL = new DataView(dtImageName);
                            for (int ii = 0; ii < dataDL.Count; ii++)
                            {
                                if (dataDL[ii]["Image_File"].ToString() != "")
                                {
                                    pl_ImageFileList.Add(ImageFilePath + dataDL[ii]["Image_File"].ToString()); //Controller
                                }
                            }
                        }

                    }

                }

            }

            DataView dvSeriesVRF = new DataView(Utils._dstVRFsystem.Tables[0]);

            // The system row is found with the same wsVRFIndex chosen above. int.Parse throws if
            // its Lon column is empty.
            dvSeriesVRF.RowFilter = "Series='" + Utils._Series.ToString() + "' AND VRF_Index=" + wsVRFIndex;

            int wiLon = 0;
            if (dvSeriesVRF.Count > 0)
            {
                wiLon = int.Parse(dvSeriesVRF[0]["Lon"].ToString());
            }

            // A nonzero Lon value adds the type "10" images at the end of the list.
            if (wiLon != 0)
            {

                dtImageName = STC_GLB.mgo_Dba.get_M_SW_Image(Utils._Series, ControllerID, "10", "0", "0");

                if (dtImageName.Rows.Count > 0)
                {
                    DataView dataDL = new DataView(dtImageName);
                    for (int ii = 0; ii < dataDL.Count; ii++)
                    {
                        if (dataDL[ii]["Image_File"].ToString() != "")
                        {
                            pl_ImageFileList.Add(ImageFilePath + dataDL[ii]["Image_File"].ToString()); //Controller
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Draws the listed images onto page bitmaps, gi_ImageClmMax per row and gi_ImageRowMax
        /// rows per page, saves each page as a PNG and appends the page paths to
        /// pl_chainImageFileList in reverse order.
        /// </summary>
        public void make_ImageFileChain(List<string> pl_orgImageFileList, List<string> pl_chainImageFileList, string ps_OutputImageFileDir)
        {
            // 分割して複数ページに跨がった配管図の各イメージの左上を丸写しし、一枚の配管図画像を生成

            if (pl_orgImageFileList.Count == 0)
            { return; }

            var output_imageFilePath = new List<string>();


            int i_Pipe_Num = pl_orgImageFileList.Count;

            // Rows are rounded up. Nine images with 4 columns give 3 rows.
            int row_column_max = i_Pipe_Num / gi_ImageClmMax;
            if (i_Pipe_Num % gi_ImageClmMax != 0) { row_column_max++; }

            int xImage_Max = i_Pipe_Num / (gi_ImageClmMax * gi_ImageRowMax);
            if (i_Pipe_Num % (gi_ImageClmMax * gi_ImageRowMax) != 0) { xImage_Max++; }

            // 分割イメージファイルの出力先フォルダ
            string ps_imgFileDir = Path.GetDirectoryName(pl_orgImageFileList[0]);


            // The prefix grows as columns are drawn, so page file names carry a sequence of
            // numbers.
            string cahinFilePrefix   = "CahinImage";
            string chainFilePathBase = "";

            int cirno = 1;
            int xno = 1;
            bool bCreated = false;

            Bitmap _bmp = null;

            // Every page starts as a fresh bitmap of kind 4 from make_List_bmp.
            this.make_List_bmp(out _bmp, 4,
                              "",
                              "");


            // イメージ描画部分
            Graphics g = Graphics.FromImage(_bmp);

            int drawPosY = 0;
            // row_column_max不可欠
            for (int i = 0; i < row_column_max; i++) //row_column_maxは1行の最大数*n(行数) ([4]*11=44) //分割して複数ページに跨がった配管図をクリックごとに一行
            {
                // A page is saved at each multiple of gi_ImageRowMax. With 3 rows per page and 7
                // rows, saves happen at rows 3 and 6, and the last page is saved after the loop.
                if (i > 0 && i % gi_ImageRowMax == 0)
                {
                    // The directory string is joined directly with the prefix, so
                    // ps_OutputImageFileDir needs its trailing separator.
                    chainFilePathBase = ps_OutputImageFileDir + cahinFilePrefix + xno.ToString() + ".png";
                    xno++;

                    _bmp.Save(chainFilePathBase, ImageFormat.Png);

                    output_imageFilePath.Add(chainFilePathBase);

                    bCreated = true;
                    drawPosY = 0;
                    // The Graphics object is disposed before the bitmap is replaced, and a new
                    // Graphics object is bound to the new page.
                    g.Dispose();

                    _bmp = null;

                    this.make_List_bmp(out _bmp, 4,
                          "",
                          "");

                    g = System.Drawing.Graphics.FromImage(_bmp);
                }

                List<string> wl_ChainImageFile = new List<string>();
                for (int j = 0; j < gi_ImageClmMax; j++)
                {

                    // Row i takes the items from i * gi_ImageClmMax up to the next column count.
                    // With 4 columns, row 2 takes items 8 to 11, and indexes past the end are
                    // dropped.
                    int vx = i * gi_ImageClmMax + j;
                    if (vx < pl_orgImageFileList.Count) //割り切れる数でかいてない.vxが上限に達せず終わることとか
                        wl_ChainImageFile.Add(pl_orgImageFileList[vx]);
                }

                if (wl_ChainImageFile.Count == 0) { continue; }

                int drawPosX = 0;



                int imax_height = 0;

                // Reset for every drawn row, so bCreated is true after the loop only when a page
                // was saved and nothing was drawn afterwards.
                bCreated = false;

                for (int j = 0; j < gi_ImageClmMax; j++)
                {
                    // The prefix gets cirno and "_" for each column slot until cirno reaches 20.
                    // After one row of 4 it reads CahinImage1_2_3_4_.
                    if (cirno < 20)
                    {
                        cahinFilePrefix = cahinFilePrefix + cirno.ToString() + "_";
                        cirno++;
                    }

                    if (j < wl_ChainImageFile.Count)
                    {
                        Image img;
                        int image_w;
                        int image_h;

                        // img is a file-backed image from get_ImageProperty, drawn at its natural
                        // size.
                        this.get_ImageProperty(wl_ChainImageFile[j], out img, out image_w, out image_h);

                        g.DrawImage(img, new Point(drawPosX, drawPosY));

                        // The next image starts 20 pixels past the right edge of this one.
                        drawPosX = drawPosX + image_w + 20; // 横に20pixelの余白を空ける
                        if (image_h > imax_height) imax_height = image_h;
                    }
                }
                // The next row starts 20 pixels below the tallest image in this row.
                drawPosY = drawPosY + imax_height + 20;
            }

            // The last page is saved if it is partly filled, or if any rows exist and the last
            // drawn rows were not saved. With 6 rows and 3 per page, the second condition saves
            // page 2.
            if ((row_column_max % gi_ImageRowMax != 0) || (row_column_max > 0 && !bCreated))
            {
                chainFilePathBase = ps_OutputImageFileDir + cahinFilePrefix + xno.ToString() + ".png";

                _bmp.Save(chainFilePathBase, ImageFormat.Png);

                output_imageFilePath.Add(chainFilePathBase);
            }

            // Only the Graphics object is disposed here; the last page bitmap is not.
            g.Dispose(); //bmp消したいだけだから...


            if (output_imageFilePath.Count > 0)
            {
                // Pages are appended last-first, so pages p1, p2, p3 are added as p3, p2, p1.
                for (int i = output_imageFilePath.Count - 1; i >= 0; i--) //@@@len15 plainFile と chainFileが同時に作成されたときにout順が崩れないように修正
                { pl_chainImageFileList.Add(output_imageFilePath[i]); }
            }

        }




        /// <summary>
        /// The size is read from a stream that is closed right away. The returned image is then
        /// opened with Image.FromFile, which keeps the file locked until that image is disposed by
        /// the caller.
        /// </summary>
        public void get_ImageProperty(string ps_ImageFilePath, out Image po_img, out int pi_image_w, out int pi_image_h)
        {
            po_img = null;
            pi_image_w = 0;
            pi_image_h = 0;

            using (FileStream wFS = new FileStream(ps_ImageFilePath, FileMode.Open, FileAccess.Read))
            using (Image wImg = Image.FromStream(wFS))
            {
                pi_image_w = wImg.Width;
                pi_image_h = wImg.Height;
            }
            // This second load is the image the caller draws, separate from the one used for
            // measuring.
            po_img = Image.FromFile(ps_ImageFilePath);
        }

        public void ImageWordFileOutput(List<string> pl_ImageFileList, String ps_ImageWordFilePath)
        {
            // A direct pass-through. Every image in the list becomes a page of the document at the
            // given path.
            Office.wordFileOutput(pl_ImageFileList, ps_ImageWordFilePath);
            return;
        }

        /// <summary>
        /// Deletes each listed file in order. The first failure ends the loop silently, and later
        /// files remain on disk.
        /// </summary>
        public void delete_ImageFile(List<string> pl_chainImageFileList)
        {
            try
            {
                for (int i = 0; i < pl_chainImageFileList.Count; i++)
                {
                    File.Delete(pl_chainImageFileList[i]);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

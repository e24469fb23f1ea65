/*
 * Shared helpers for the drawing module: file timestamp text, the last segment of a path, and
 * filtered, sorted DataViews over the shared datasets held in Utils (_dstVRFNode,
 * _dstD_ConnectRBInfo, _dstOutdoor). getDanInfo_S reads the connection rows for one connect order
 * and returns their DanInfo values. When there are none, it clears tables 1 and 5 of _dstOutdoor
 * and seeds default stage rows there instead. The two image loaders look up a picture file name
 * through STC_GLB.mgo_Dba, then load it from Image/<district>/indoor_big under the startup path.
 * Row filters are built by joining strings, so the index arguments must already be valid literals
 * in a DataView filter expression.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inst_Draw.Module.ClsSTC_GLB;
using DataTable = System.Data.DataTable;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    public partial class CommonModule
    {
        #region 程序内共通处理。
        private string gs_pathImage = "Image";

        // 属性调查用。
        public string[] Get_File_Attribute(int pi_Kind, string ps_FilePathPath)
        {
            // Result slot 0 holds the long date form plus time, and slot 1 holds yyyy/MM/dd plus
            // time. Any pi_Kind other than 1, 2 or 3 returns both slots empty. The "hh" format is
            // a 12-hour clock with no AM/PM marker, so 14:05 and 02:05 both render as "02:05".
            string[] Get_File_Attribute = new string[2] { "", "" };
            FileInfo WFileInfo = new FileInfo(ps_FilePathPath);

            switch (pi_Kind)
            {
                case 1: // 作成日
                    {
                        DateTime cDate = WFileInfo.CreationTime;
                        Get_File_Attribute[0] = cDate.ToLongDateString() + " " + cDate.ToString("hh:mm");
                        Get_File_Attribute[1] = cDate.ToString("yyyy/MM/dd") + " " + cDate.ToString("hh:mm");
                        break;
                    }
                case 2: // 最終アクセス日
                    {
                        DateTime cDate = WFileInfo.LastAccessTime;
                        Get_File_Attribute[0] = cDate.ToLongDateString() + " " + cDate.ToString("hh:mm");
                        Get_File_Attribute[1] = cDate.ToString("yyyy/MM/dd") + " " + cDate.ToString("hh:mm");
                        break;
                    }
                case 3: // 更新日時
                    {
                        DateTime cDate = WFileInfo.LastWriteTime;
                        Get_File_Attribute[0] = cDate.ToLongDateString() + " " + cDate.ToString("hh:mm");
                        Get_File_Attribute[1] = cDate.ToString("yyyy/MM/dd") + " " + cDate.ToString("hh:mm");
                        break;
                    }
            }
            return Get_File_Attribute;
        }

        // 指定パス終端ディレクトのみ返還。
        public string get_LastDirectry(string ps_Path)
        {
            // When there is no separator, LastIndexOf gives -1 and +1 makes it 0, so the whole
            // string comes back. A path ending in a separator returns an empty string. On Windows,
            // "a\b\c" returns "c".
            return ps_Path.Substring(ps_Path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
        }

        #endregion



        #region 室内ユニット表示用テーブル　リターン。----------------------------------------------------

        private UnitConversion UC = new UnitConversion();

        // VRF番号よりノード情報テーブルビュー返還。
        public DataView MakeDtView_VRF_Node(string ps_VRFIdx)
        {
            // The index is pasted into the filter unquoted, so it must be numeric text. An empty
            // string gives an invalid expression, and setting RowFilter then throws.
            return new DataView(Utils._dstVRFNode.Tables[0]) { RowFilter = "VRF_Index = " + ps_VRFIdx };
        }

        // VRFネットワコンテナ序列よりノード情報テーブルビュー返還。
        public DataView MakeDtView_NetConvOutdoor(string ps_VRF_Idx, string ps_NetConvIdx)
        {
            DataView DataView = new DataView(Utils._dstVRFNode.Tables[0]);
            // Keeps the node rows of one VRF and one network converter, leaving out rows whose
            // Outdr_Index is zero.
            DataView.RowFilter = "VRF_Index = " + ps_VRF_Idx + " AND NetConv_Index = " + ps_NetConvIdx + " AND Outdr_Index <> 0";
            return DataView;
        }

        public DataView MakeDtView_RB_Unit(string ps_OtdrIdx)
        {
            // One outdoor unit's RB connection rows, in connect order.
            return new DataView(Utils._dstD_ConnectRBInfo.Tables[0])
            {
                RowFilter = "Outdr_Index = " + ps_OtdrIdx,
                Sort = "CnectOrder ASC"
            };
        }

        // 室内ビュー返還。
        public DataView MakeDtView_Indoor_S(DataView dtViwIndr, string ps_OtdrIdx, string ps_Series)
        {
            // Mutates and returns the caller's own view, so any filter or sort already set on it
            // is replaced. Series goes through Utils.StringAdd before it is placed in the filter.
            dtViwIndr.RowFilter = string.Format("Outdr_Index={0} AND Series={1}", ps_OtdrIdx, Utils.StringAdd(ps_Series));
            dtViwIndr.Sort = "CnectOrder ASC";
            return dtViwIndr;
        }

        // 接続情報ビュー返還。
        public DataView MakeDtView_Connect_S(DataView dtViwConnect, string ps_OtdrIdx, string ps_Series)
        {
            // Same in-place rewrite as MakeDtView_Indoor_S, applied to the connection view.
            dtViwConnect.RowFilter = string.Format("Outdr_Index={0} AND Series={1}", ps_OtdrIdx, Utils.StringAdd(ps_Series));
            dtViwConnect.Sort = "CnectOrder ASC";
            return dtViwConnect;
        }

        // 外部配管長ビュー返還。
        public DataView MakeDtView_PPLengthOntr_S(string ps_OtdrIdx, string ps_Series)
        {
            // Fresh view on table 2 of _dstOutdoor, filtered by outdoor index and series.
            return new DataView(Utils._dstOutdoor.Tables[2])
            {
                RowFilter = string.Format("Outdr_Index={0} AND Series={1}", ps_OtdrIdx, Utils.StringAdd(ps_Series)),
                Sort = "CnectOrder ASC"
            };
        }

        // 内部配管長ビュー返還。
        public DataView MakeDtView_PPLengthInner_S(string ps_OtdrIdx, string ps_Series)
        {
            // Table 3 is also sorted by Dan, so the rows of one connect order come out grouped in
            // stage order.
            return new DataView(Utils._dstOutdoor.Tables[3])
            {
                RowFilter = string.Format("Outdr_Index={0} AND Series={1}", ps_OtdrIdx, Utils.StringAdd(ps_Series)),
                Sort = "CnectOrder ASC, Dan ASC"
            };
        }

        // 段情報リスト取得。
        public List<int> getDanInfo_S(
            string ps_Outdr_Index,
            int pi_Order,
            DataView dtViwConnect,
            int pi_HrFlag,
            string ps_C_Capa,
            string ps_INDR_Type,
            string ps_CHFlag,
            string ps_Series
        )
        {
            int i_INDR_Type = STC_GLB.Cnvrt_int(0, ps_INDR_Type);

            List<int> Get_DanInfo = new List<int>();
            // ToTable copies only the rows the caller's view currently shows, so the view should
            // already be filtered, for example by MakeDtView_Connect_S.
            DataTable dtConnect = dtViwConnect.ToTable();

            if (dtConnect != null)
            {
                // Narrows the rows to one connect order and orders them by Dan, which fixes the
                // order of the returned list.
                DataRow[] dtRowsArrayConnect = dtConnect.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");

                if (dtRowsArrayConnect.Length == 0)
                {
                    // Clearing both tables drops whatever earlier calls seeded, so after this call
                    // they hold only the default rows for this order.
                    Utils._dstOutdoor.Tables[1].Clear();
                    Utils._dstOutdoor.Tables[5].Clear();

                    // The first stage is always Dan 0 with DanInfo 1, and it has zero capacity
                    // sums.
                    Get_DanInfo.Add(1);
                    DataRow dtViewRow = Utils._dstOutdoor.Tables[1].NewRow();
                    dtViewRow["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                    dtViewRow["Series"] = ps_Series;
                    dtViewRow["CnectOrder"] = pi_Order;
                    dtViewRow["Dan"] = 0;
                    dtViewRow["DanInfo"] = 1;
                    dtViewRow["HdrInfo"] = 0;
                    dtViewRow["SPInfo"] = 0;
                    dtViewRow["Sum_INDR_ModelCD_Hor"] = 0;
                    dtViewRow["Sum_INDR_ModelCD_Ver"] = 0;
                    Utils._dstOutdoor.Tables[1].Rows.Add(dtViewRow);

                    // HR case: adds stage Dan 1 with DanInfo set to the order, SPInfo 10 and the
                    // horizontal sum from ps_C_Capa. It also adds one row to table 5, whose RBInfo
                    // is 1 only when ps_CHFlag converts to 1.
                    if (pi_HrFlag == 1)
                    {
                        Get_DanInfo.Add(pi_Order);

                        dtViewRow = Utils._dstOutdoor.Tables[1].NewRow();
                        dtViewRow["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        dtViewRow["Series"] = ps_Series;
                        dtViewRow["CnectOrder"] = pi_Order;
                        dtViewRow["Dan"] = 1;
                        dtViewRow["DanInfo"] = pi_Order;
                        dtViewRow["HdrInfo"] = 0;
                        dtViewRow["SPInfo"] = 10;
                        dtViewRow["Sum_INDR_ModelCD_Hor"] = STC_GLB.Cnvrt_Double(ps_C_Capa);
                        dtViewRow["Sum_INDR_ModelCD_Ver"] = 0;
                        Utils._dstOutdoor.Tables[1].Rows.Add(dtViewRow);

                        DataRow dtViewRowRB = Utils._dstOutdoor.Tables[5].NewRow();
                        dtViewRowRB["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        dtViewRowRB["Series"] = ps_Series;
                        dtViewRowRB["CnectOrder"] = pi_Order;
                        int i_RBInfo = 0;
                        if (STC_GLB.Cnvrt_int(0, ps_CHFlag) == 1)
                        {
                            i_RBInfo = 1;
                        }
                        dtViewRowRB["RBInfo"] = i_RBInfo;
                        dtViewRowRB["NozzleNo"] = 0;
                        dtViewRowRB["RB_Mconnect"] = 0;
                        Utils._dstOutdoor.Tables[5].Rows.Add(dtViewRowRB);
                    }

                    // Checks the global Utils._Series, not the ps_Series argument.
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // The extra V2 stage sits after the HR stage when there is one (Dan 2),
                        // otherwise it takes Dan 1.
                        int i_Dan = 1;
                        if (pi_HrFlag == 1)
                        {
                            i_Dan = 2;
                        }

                        // Example: with pi_HrFlag 1, type 30001 and order 3, the result is [1, 3,
                        // 3], and table 1 gets rows at Dan 0, 1 and 2 with SPInfo 0, 10 and 100.
                        if (i_INDR_Type == 30001 || i_INDR_Type == 30002)
                        {
                            Get_DanInfo.Add(pi_Order);

                            dtViewRow = Utils._dstOutdoor.Tables[1].NewRow();
                            dtViewRow["Outdr_Index"] = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            dtViewRow["Series"] = ps_Series;
                            dtViewRow["CnectOrder"] = pi_Order;
                            dtViewRow["Dan"] = i_Dan;
                            dtViewRow["DanInfo"] = pi_Order;
                            dtViewRow["HdrInfo"] = 0;
                            dtViewRow["SPInfo"] = 100;
                            dtViewRow["Sum_INDR_ModelCD_Hor"] = STC_GLB.Cnvrt_Double(ps_C_Capa);
                            dtViewRow["Sum_INDR_ModelCD_Ver"] = 0;
                            Utils._dstOutdoor.Tables[1].Rows.Add(dtViewRow);
                        }
                    }
                }
                else
                {
                    // 本来処理ここから。
                    for (int i = 0; i < dtRowsArrayConnect.Length; i++)
                    {
                        // Stored stages exist: returns their DanInfo values in Dan order and
                        // leaves the _dstOutdoor tables untouched.
                        Get_DanInfo.Add(STC_GLB.Cnvrt_int(0, dtRowsArrayConnect[i]["DanInfo"].ToString()));
                    }
                }
            }

            return Get_DanInfo;
        }

        // 室内画像返還。
        public Image get_IndoorPictureImage_S(string ps_INDR_Model, string ps_Series)
        {
            // Stays null when the resolved file does not exist.
            Image Get_IndoorPictureImage = null;

            string s_INDR_Model = ps_INDR_Model;
            string s_currentDistrictCD = get_currentDistrictCD();
            string s_pictFileName = STC_GLB.mgo_Dba.Get_IndoorPict_FileName_S(s_INDR_Model, ps_Series);

            // 室内機画像を表示。
            s_pictFileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", s_currentDistrictCD, "indoor_big", s_pictFileName });
            // The caller owns the returned Image. Image.FromFile keeps the file open until the
            // image is disposed.
            if (File.Exists(s_pictFileName))
            {
                Get_IndoorPictureImage = Image.FromFile(s_pictFileName);
            }

            return Get_IndoorPictureImage;
        }

        // 室内画像返還。
        public Image get_AH_UnitPictureImage(DataRowView dtViwIndr)
        {
            Image Get_IndoorPictureImage = null;

            string s_INDR_Model = dtViwIndr["INDR_Model"].ToString();
            string s_currentDistrictCD = get_currentDistrictCD();
            string s_pictFileName = STC_GLB.mgo_Dba.Get_IndoorPict_FileName_S(s_INDR_Model, dtViwIndr["Series"].ToString());

            // No registered picture: falls back to a numbered default, so CUnt_PictNo 5 gives
            // DX_Indoor5.png. A DBNull or non-numeric CUnt_PictNo makes Convert.ToInt32 throw.
            if (s_pictFileName == string.Empty)
            {
                int i_CUnt_PictNo = Convert.ToInt32(dtViwIndr["CUnt_PictNo"]);
                s_pictFileName = string.Format("DX_Indoor{0}.png", i_CUnt_PictNo);
            }

            // 室内機画像を表示。
            s_pictFileName = Utils.PathCombine(new string[] { Application.StartupPath, "Image", s_currentDistrictCD, "indoor_big", s_pictFileName });
            // Same existence check and null result as get_IndoorPictureImage_S.
            if (File.Exists(s_pictFileName))
            {
                Get_IndoorPictureImage = Image.FromFile(s_pictFileName);
            }

            return Get_IndoorPictureImage;
        }

        #endregion

    }
}

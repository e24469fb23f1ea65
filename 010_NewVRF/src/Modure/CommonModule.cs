/*
 * Shared helpers over the global datasets held in Utils: they build filtered, sorted DataViews on
 * the outdoor, indoor, option and pipe tables, and add, edit or remove rows in them. An outdoor
 * index passed as text ties rows together across Tables[0] to Tables[5] of Utils._dstOutdoor. The
 * connect methods create and read rows keyed by CnectOrder and Dan, whose DanInfo, HdrInfo and
 * SPInfo columns, plus RBInfo in the RB table, describe stacked entries. Piping readers return
 * Plength text from such views. Make_PPLengthInner_SN stamps Utils._Series into its row, so it
 * must run after the series is set.
 */
using NewVRF.CustomTool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Resources;

namespace NewVRF.Modure
{
    public partial class CommonModule
    {
        private DataTable dtbCultureInfo;

        // 프로젝트 폴더 아이콘
        #region Make Icon
        public Icon Newprj_Icon { get { return ResourceGif.Newprj; } }
        /// <summary>
        /// Each getter forwards straight to the matching ResourceGif member, so callers get
        /// whatever that resource class returns; nothing is cached or converted in this class.
        /// </summary>
        public Icon Open_Icon { get { return ResourceGif.Open; } }
        public Icon Save_Icon { get { return ResourceGif.saveas; } }
        public Icon Exit_Icon { get { return ResourceGif.Exit; } }
        public Icon Pref_Icon { get { return ResourceGif.Pref; } }
        public Icon About_Icon { get { return ResourceGif.About; } }
        public Icon Help_Icon { get { return ResourceGif.helpICO; } }
        public Icon FAQ_Icon { get { return ResourceGif.faq; } }
        public Icon Report_Icon { get { return ResourceGif.Report_header; } }
        public Icon UserOptn_Icon { get { return ResourceGif.useroption; } }
        public Icon UserOptn2_Icon { get { return ResourceGif.useroption2; } }
        public Icon indoor_New { get { return ResourceGif.indoor_add_Icon; } }
        public Icon indoor_Mod { get { return ResourceGif.indoor_update_Icon; } }

        public Bitmap Base_toolbar_Image { get { return ResourceGif.base_toolbar; } }
        public Bitmap Outdoor_add_Image { get { return ResourceGif.outdoor_add; } }
        public Bitmap Outdoor_update_Image { get { return ResourceGif.outdoor_update; } }
        public Bitmap Outdoor_copy_Image { get { return ResourceGif.outdoor_copy; } }
        public Bitmap Trash_Image { get { return ResourceGif.trash; } }

        public Image DxkitImage1 { get { return ResourceGif.img_DXK_1; } }
        public Image DxkitImage2 { get { return ResourceGif.img_DXK_2; } }
        #endregion

        #region 프로젝트
        /// <summary>
        /// Strips the directory separator, '/', ':', '*', '?', '"', '&lt;', '&gt;' and '|' by
        /// replacing each with nothing and leaves every other character, so "Site:A/B?" becomes
        /// "SiteAB". A null argument throws on the first Replace.
        /// </summary>
        public string RemoveFileNoUseChar(string ps_strX)
        {
            return ps_strX.Replace(Path.DirectorySeparatorChar.ToString(), "").Replace("/", "").Replace(":", "")
                          .Replace("*", "").Replace("?", "").Replace("\"", "")
                          .Replace("<", "").Replace(">", "").Replace("|", "");
        }
        #endregion
        #region TESTDATA - 옵션
        /// <summary>
        /// Replaces the option rows of one indoor unit. Every row in Utils._dstIndoor.Tables[1]
        /// with that INDR_Index is deleted, then setIndrIdx2Options imports a fresh set from the
        /// option template. The index is spliced unquoted into the Select expression, so it must be
        /// numeric text. Cnvrt_int turns that same text into the int passed on.
        /// </summary>
        public void setModifyIndoorOption(string ps_IndrIdx)
        {
            DataRow[] findRow = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ps_IndrIdx);
            foreach (DataRow dtRow in findRow)
            {
                // Delete only marks a row that existed before the last AcceptChanges; a row added
                // since then is removed outright. Iterating the Select result array rather than
                // the Rows collection keeps the loop valid in both cases.
                dtRow.Delete();
            }
            setIndrIdx2Options(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_IndrIdx));
        }

        /// <summary>
        /// Copies every row of the Utils._dtIndrOption template into Utils._dstIndoor.Tables[1]
        /// under the given indoor index. The template rows are overwritten with the index before
        /// each ImportRow, so after the call they carry the last index used. ImportRow copies
        /// values and row state, so later edits to the template do not reach the imported rows. An
        /// empty template adds nothing.
        /// </summary>
        public void setIndrIdx2Options(int pi_IndrIdx)
        {
            int testDataCnt = Utils._dtIndrOption.Rows.Count;    // 실내기 설치위치 갯수
            for (int j = 0; j < testDataCnt; j++)
            {
                Utils._dtIndrOption.Rows[j]["INDR_Index"] = pi_IndrIdx;
                Utils._dstIndoor.Tables[1].ImportRow(Utils._dtIndrOption.Rows[j]);
            }
        }
        #endregion
        #region DataView
        /// <summary>
        /// Returns a view of the rows in Utils._dstOutdoor.Tables[0] whose Outdr_Index matches. The
        /// view stays bound to the live table, so writes through dtView[0][...], as in
        /// OutdoorProtectFlag and set_Outdoor_NewOrder, land in the dataset itself.
        /// </summary>
        public DataView MakeDtView_Outdoor(string ps_OtdrIdx)
        {
            // The index is inserted without quotes, so the filter compares it as a number. Empty
            // or non-numeric text makes the RowFilter expression invalid, and the assignment
            // throws. The same holds for every filter built by concatenation in this class.
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[0]);
            dtView.RowFilter = strFilter;

            return dtView;
        }

        /// <summary>
        /// Looks the outdoor row up through the sorted Outdr_Index key instead of a filter and
        /// returns its Refrigerant as text. FindRows returns an empty array for an unknown index,
        /// and the [0] then throws, so the caller must pass an index that exists in Tables[0].
        /// </summary>
        public string get_RefOfOutdoor(string ps_OtdrIdx)
        {
            DataView dtView = new DataView(Utils._dstOutdoor.Tables[0]);
            dtView.Sort = "Outdr_Index";

            return dtView.FindRows(ps_OtdrIdx)[0]["Refrigerant"].ToString();
        }

        /// <summary>
        /// Returns the indoor rows in Utils._dstIndoor.Tables[0] wired to one outdoor unit, ordered
        /// by CnectOrder so that view index 0 is the first connection.
        /// </summary>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(Utils._dstIndoor.Tables[0]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Uses the same filter and order as the overload above, applied to a caller-supplied table
        /// with the same columns.
        /// </summary>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Returns the rows of the connect table, Utils._dstOutdoor.Tables[1], for one outdoor
        /// unit. They are sorted by CnectOrder and then Dan, so all stacked Dan entries of one
        /// order sit together from the lowest Dan upward.
        /// </summary>
        public DataView MakeDtView_Connect(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC, Dan ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[1]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Uses the same filter and sort as the overload above on a caller-supplied table.
        /// </summary>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC, Dan ASC";

            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Narrows the connect rows to a single Dan level across all connection orders. ps_Dan is
        /// spliced unquoted like the index, so it must also be numeric text.
        /// </summary>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, string ps_Dan)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx + " And Dan = " + ps_Dan;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[1]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Returns the complementary slice: all Dan levels of one connection order, lowest Dan
        /// first.
        /// </summary>
        public DataView MakeDtView_CnectOrder(string ps_OtdrIdx, string ps_CnectOrder)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + ps_CnectOrder;
            string strSort = "Dan ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[1]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Returns the RB rows (RBInfo, NozzleNo, RB_Mconnect) from Tables[5]. It returns null when
        /// the outdoor dataset has no sixth table, so callers must check for null before using the
        /// view.
        /// </summary>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                DataView dtView = new DataView(Utils._dstOutdoor.Tables[5]);
                dtView.RowFilter = strFilter;
                dtView.Sort = strSort;

                return dtView;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// The overload taking a table has no table-count check and always returns a view.
        /// </summary>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";
            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Returns null when Utils._dstIndoor has no table at index 1. Otherwise only a RowFilter
        /// is set, so this method gives callers no particular row order.
        /// </summary>
        public DataView MakeDtView_IndoorOption(string ps_INDR_Index)
        {
            DataView dtView = null;
            if (Utils._dstIndoor.Tables.Count > 1)
            {
                dtView = new DataView(Utils._dstIndoor.Tables[1]);
                dtView.RowFilter = string.Format("INDR_Index = {0}", ps_INDR_Index);
            }

            return dtView;
        }

        /// <summary>
        /// Returns the pipe-length rows of Tables[2] for one outdoor unit, in CnectOrder order.
        /// </summary>
        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[2]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Returns the inner pipe-length rows from Tables[3], sorted by CnectOrder then Dan. The
        /// Dan -1 row that Make_PPLengthInner_SN creates therefore sorts ahead of the Dan 0 and
        /// higher rows of the same order.
        /// </summary>
        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC, Dan ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[3]);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC, Dan ASC";

            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Applies the same per-outdoor filter to Utils._dtIndrPipeDX, a separate table that is not
        /// one of the Utils._dstOutdoor tables.
        /// </summary>
        public DataView MakeDtView_PPLength_Dx(string ps_OtdrIdx)
        {
            string strFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(Utils._dtIndrPipeDX);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// Series 에 따른 Plength 생성 (Series Set 이후에 호출해야 함)
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public void Make_PPLengthInner_SN(string ps_OtdrIdx)
        {
            // Without an outdoor row there is no ActPLength to copy, so nothing happens for an
            // unknown index.
            DataView dtView_Outdr = MakeDtView_Outdoor(ps_OtdrIdx);

            if (dtView_Outdr.Count > 0)
            {
                DataView dtView_Length_Inner = MakeDtView_PPLengthInner(ps_OtdrIdx);
                // On the first call for this outdoor unit, the method creates the inner-length row
                // at CnectOrder 1, Dan -1, holding the outdoor row's ActPLength and ActPLength_ft.
                // get_PipeDlengthM later selects on that Dan -1 value, and get_PipeClengthM
                // excludes it with its Dan >= 0 filter.
                if (dtView_Length_Inner.Count == 0)
                {
                    DataRow dr = Utils._dstOutdoor.Tables[3].NewRow();
                    dr["Outdr_Index"] = ps_OtdrIdx;
                    dr["Series"] = Utils._Series;
                    dr["CnectOrder"] = 1;
                    dr["Dan"] = -1;
                    dr["Plength"] = dtView_Outdr[0]["ActPLength"];
                    dr["Plength_ft"] = dtView_Outdr[0]["ActPLength_ft"];
                    Utils._dstOutdoor.Tables[3].Rows.Add(dr);
                }
                else
                {
                    // On later calls the first row of the view is refreshed instead of a new one
                    // being added. With the sort on CnectOrder then Dan, that is the CnectOrder 1,
                    // Dan -1 row, as long as no lower CnectOrder exists for this outdoor unit.
                    dtView_Length_Inner[0]["Plength"] = dtView_Outdr[0]["ActPLength"];
                    dtView_Length_Inner[0]["Plength_ft"] = dtView_Outdr[0]["ActPLength_ft"];
                }
            }
        }

        /// <summary>
        /// Returns the remote-control group rows from Tables[4] for one outdoor unit, ordered by
        /// CnectOrder. Delete_RemoconGr edits the RCGrNo column of this same table.
        /// </summary>
        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(Utils._dstOutdoor.Tables[4]); //디멘드컨트롤러에 필요한 tables
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            string strFilter = "Outdr_Index = " + ps_OtdrIdx;
            string strSort = "CnectOrder ASC";

            DataView dtView = new DataView(p_Dtb);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        /// <summary>
        /// for. Remocon Priority
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="pi_OtdrIdx"></param>
        /// <param name="pi_Order"></param>
        public void Delete_RemoconGr(string ps_Series, int pi_OtdrIdx, int pi_Order)
        {
            int iGrOrder = 0;

            // Series goes through Utils.StringAdd before entering the filter, unlike the numeric
            // Outdr_Index and CnectOrder values.
            string str_Filter = string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}", pi_OtdrIdx, Utils.StringAdd(ps_Series), pi_Order);

            DataRow[] dt_Drow = Utils._dstOutdoor.Tables[4].Select(str_Filter);

            // Only a row that belongs to a group (RCGrNo above 0) is handled. An ungrouped row, or
            // no matching row, leaves the table untouched, and nothing is removed.
            if (dt_Drow.Length > 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[0]["RCGrNo"].ToString()) > 0)
            {
                // Collects every member of the deleted row's group, sorted by CnectOrder, so the
                // group can be renumbered. Example: group 3 holds orders 3, 5 and 7. Deleting
                // order 3 gives iGrOrder 5, rows 5 and 7 get RCGrNo 5, and row 3 is removed. A
                // group number therefore follows the lowest remaining CnectOrder.
                DataView dtView_Grp = new DataView(Utils._dstOutdoor.Tables[4]);
                dtView_Grp.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And RCGrNo = {2}",
                                                                                                           pi_OtdrIdx,
                                                                                                           Utils.StringAdd(ps_Series),
                                                                                                           ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[0]["RCGrNo"].ToString()));
                dtView_Grp.Sort = "CnectOrder";

                // Picks the lowest CnectOrder other than the one being deleted. If the group has
                // no other member, iGrOrder stays 0, the renumbering loop changes nothing, and
                // only the removal follows.
                for (int ii = 0; ii < dtView_Grp.Count; ii++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView_Grp[ii]["CnectOrder"].ToString()) != pi_Order)
                    {
                        if (iGrOrder == 0)
                        {
                            iGrOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView_Grp[ii]["CnectOrder"].ToString());
                            break;
                        }
                    }
                }
                // Runs from the end of the view. If a row leaves the RCGrNo-filtered view once its
                // group number changes, the indices still to visit are not shifted.
                for (int ii = dtView_Grp.Count - 1; ii >= 0; ii--)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtView_Grp[ii]["CnectOrder"].ToString()) != pi_Order)
                    {
                        dtView_Grp[ii]["RCGrNo"] = iGrOrder;
                    }
                }
                // Rows.Remove acts like Delete followed by AcceptChanges on the row, so the row is
                // gone at once and is not kept as a pending deletion.
                Utils._dstOutdoor.Tables[4].Rows.Remove(dt_Drow[0]);
            }
        }

        /// <summary>
        /// Returns outdoor option rows of one kind from Utils._dtOutdrOption in SeqNo order.
        /// MakeDtView_AllOutdoorOption below drops the Kind condition and returns every kind.
        /// </summary>
        public DataView MakeDtView_MaterialOption(string ps_OtdrIdx, int pi_MaterialKind)
        {
            string strFilter = string.Format("Outdr_Index = {0} And Kind = {1}", ps_OtdrIdx, pi_MaterialKind);
            string strSort = "SeqNo ASC";

            DataView dtView = new DataView(Utils._dtOutdrOption);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }

        public DataView MakeDtView_AllOutdoorOption(string ps_OtdrIdx)
        {
            string strFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            string strSort = "SeqNo ASC";

            DataView dtView = new DataView(Utils._dtOutdrOption);
            dtView.RowFilter = strFilter;
            dtView.Sort = strSort;

            return dtView;
        }
        #endregion
        #region Outdoor List
        /// <summary>
        /// 실외기 프로텍트 플래그
        /// </summary>
        public void OutdoorProtectFlag(Evviren_ListView LstView)
        {
            // Each list item's ItemKey serves as the outdoor index. A checked item sets PrtectFlag
            // to 1 and an unchecked one sets it to 0 on the live outdoor row. Items whose key has
            // no row are skipped.
            foreach (ListViewItemEx item in LstView.Items)
            {
                DataView dtView = MakeDtView_Outdoor(item.ItemKey);
                if (dtView.Count > 0)
                {
                    if (item.Checked == true)
                    {
                        dtView[0]["PrtectFlag"] = 1;
                    }
                    else
                    {
                        dtView[0]["PrtectFlag"] = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers DispOrder from 1 in the order Outdoor_Order yields the keys. The counter
        /// advances only for keys that match an outdoor row, so the numbers stay consecutive: for
        /// keys A, B, C where B has no row, A gets 1 and C gets 2.
        /// </summary>
        public void set_Outdoor_NewOrder(Evviren_TreeView Treeview)
        {
            int prjOutdrCount = 0;

            foreach (string KeyValue in Treeview.Outdoor_Order())
            {
                DataView dtView = MakeDtView_Outdoor(KeyValue);
                if (dtView.Count > 0)
                {
                    prjOutdrCount++;
                    dtView[0]["DispOrder"] = prjOutdrCount;

                }
            }
        
        }
        #endregion
        #region Connect
        /// <summary>
        /// Returns the DanInfo values for one connection order, one per Dan level. When the order
        /// already has rows in dtViwConnect, the list is read from them and nothing is written.
        /// When it has none, the method first creates the rows in the global Tables[1] (and an RB
        /// row in Tables[5] when pi_HrFlag is 1) and returns the values it wrote.
        /// </summary>
        public List<int> getDanInfo(string ps_Outdr_Index, int pi_Order, DataView dtViwConnect, int pi_HrFlag, string ps_C_Capa, string ps_INDR_Type, string ps_CHFlag, string ps_INDR_Model)
        {
            DataAccess_Class Da = new DataAccess_Class();

            int i_INDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);

            List<int> li_list = new List<int>();
            DataTable dt_View = dtViwConnect.ToTable();

            if (dt_View != null)
            {
                //  단배치 변환 시, 기존 CnectOrder 가 없었으면
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");
                // Example of the create path: pi_Order 4, pi_HrFlag 1, series V2, an INDR_Type
                // other than the two listed below and a model Is_Connect_EVKit accepts. This gives
                // rows Dan 0 (DanInfo 1), Dan 1 (DanInfo 4, SPInfo 10) and Dan 2 (DanInfo 4,
                // SPInfo 200), and the list [1, 4, 4].
                if (dt_Drow.Length == 0)
                {
                    // In this path the base row is Dan 0 with DanInfo 1, HdrInfo and SPInfo 0 and
                    // zero capacity sums, whatever the order number.
                    li_list.Add(1);
                    DataRow dr = Utils._dstOutdoor.Tables[1].NewRow();
                    dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                    dr["Series"] = Utils._Series;
                    dr["CnectOrder"] = pi_Order;
                    dr["Dan"] = 0;
                    dr["DanInfo"] = 1;
                    dr["HdrInfo"] = 0;
                    dr["SPInfo"] = 0;
                    dr["Sum_INDR_ModelCD_Hor"] = 0;
                    dr["Sum_INDR_ModelCD_Ver"] = 0;
                    Utils._dstOutdoor.Tables[1].Rows.Add(dr);

                    // CH
                    if (pi_HrFlag == 1)
                    {
                        // For pi_HrFlag 1, a Dan 1 row with SPInfo 10 carries the order's own
                        // number as DanInfo and ps_C_Capa as the horizontal sum. getRBDanInfo and
                        // getRbInfo later find it by that SPInfo value.
                        li_list.Add(pi_Order);
                        dr = Utils._dstOutdoor.Tables[1].NewRow();
                        dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        dr["Series"] = Utils._Series;
                        dr["CnectOrder"] = pi_Order;
                        dr["Dan"] = 1;
                        dr["DanInfo"] = pi_Order;
                        dr["HdrInfo"] = 0;
                        dr["SPInfo"] = 10;
                        dr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);
                        dr["Sum_INDR_ModelCD_Ver"] = 0;
                        Utils._dstOutdoor.Tables[1].Rows.Add(dr);

                        // RB Connect
                        DataRow dr_RB = Utils._dstOutdoor.Tables[5].NewRow();
                        // The matching Tables[5] row starts with NozzleNo and RB_Mconnect at 0.
                        // Its RBInfo is 1 only when ps_CHFlag converts to 1, and 0 otherwise.
                        dr_RB["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        dr_RB["Series"] = Utils._Series;
                        dr_RB["CnectOrder"] = pi_Order;
                        int iRBinfo = 0;
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_CHFlag) == 1)
                        {
                            iRBinfo = 1;  //0:없음, 1:part1, 2:part2, 3:part3, -1은 단배치된 part
                        }
                        dr_RB["RBInfo"] = iRBinfo;
                        dr_RB["NozzleNo"] = 0;
                        dr_RB["RB_Mconnect"] = 0;
                        Utils._dstOutdoor.Tables[5].Rows.Add(dr_RB);
                    }
                    // EVKit

                    //EVKit은 V2 종류만 혼용 가능합니다
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // The next free Dan is 1, or 2 when the SPInfo 10 row took Dan 1, so the
                        // V2 row stacks directly above the rows just added.
                        int iDan = 1;
                        if (pi_HrFlag == 1)
                        {
                            iDan = 2;
                        }
                        // The two listed INDR_Type codes take precedence and get an SPInfo 100
                        // row. Other models get an SPInfo 200 row only when Is_Connect_EVKit
                        // accepts the model name; otherwise no V2 row is added.
                        if (i_INDR_Type == 30001 || i_INDR_Type == 30002)
                        {
                            li_list.Add(pi_Order);
                            dr = Utils._dstOutdoor.Tables[1].NewRow();
                            dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            dr["Series"] = Utils._Series;
                            dr["CnectOrder"] = pi_Order;
                            dr["Dan"] = iDan;
                            dr["DanInfo"] = pi_Order;
                            dr["HdrInfo"] = 0;
                            dr["SPInfo"] = 100;
                            dr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);
                            dr["Sum_INDR_ModelCD_Ver"] = 0;
                            Utils._dstOutdoor.Tables[1].Rows.Add(dr);
                        }
                        else if (Da.Is_Connect_EVKit(ps_INDR_Model))
                        {
                            li_list.Add(pi_Order);
                            dr = Utils._dstOutdoor.Tables[1].NewRow();
                            dr["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            dr["Series"] = Utils._Series;
                            dr["CnectOrder"] = pi_Order;
                            dr["Dan"] = iDan;
                            dr["DanInfo"] = pi_Order;
                            dr["SPInfo"] = 200;
                            dr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);
                            dr["Sum_INDR_ModelCD_Ver"] = 0;
                            Utils._dstOutdoor.Tables[1].Rows.Add(dr);
                        }
                    }
                }
                else
                {
                    // For an existing order, the DanInfo values come from the matched rows sorted
                    // by Dan ascending.
                    for (int dan = 0; dan < dt_Drow.Length; dan++)
                    {
                        li_list.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[dan]["DanInfo"].ToString()));
                    }
                }
            }
            return li_list;
        }

        /// <summary>
        /// Brings the SPInfo 200 rows of a V2 outdoor unit into line with its indoor models and
        /// returns true if it added or removed any row. The series test is made once, on the first
        /// indoor row, and applies to all of them. An empty or null indoor view returns false.
        /// </summary>
        public bool EVKit_ConnectInfo_Treat(DataView p_dtViwIndr, DataView p_dtViwConnect)
        {
            bool bRtn = false;
            DataAccess_Class Da = new DataAccess_Class();
            if (p_dtViwIndr != null && p_dtViwIndr.Count > 0)
            {
                if (p_dtViwIndr[0]["Series"].ToString() == enm_Series.V2.ToString())
                {
                    foreach (DataRowView drIndr in p_dtViwIndr)
                    {
                        int iOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drIndr["CnectOrder"].ToString());
                        // The connect view is copied again for each indoor row. When
                        // p_dtViwConnect is bound to Tables[1], a row added for one order is
                        // therefore visible when the next indoor row is processed.
                        DataTable dt_View = p_dtViwConnect.ToTable();
                        if (dt_View != null)
                        {
                            // Sorting by Dan descending puts the top stacked row first, and only
                            // that row's SPInfo is compared with 200.
                            DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", iOrder), "Dan DESC");
                            if (dt_Drow.Length > 0)
                            {
                                if (Da.Is_Connect_EVKit(drIndr["INDR_Model"].ToString()))
                                {
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[0]["SPInfo"].ToString()) != 200)
                                    {
                                        // Appends a copy of the top row one Dan higher. For an
                                        // order whose rows end at Dan 1, the new row gets Dan 2,
                                        // DanInfo equal to the order, SPInfo 200, the indoor
                                        // unit's Rer_TC as horizontal sum and HdrInfo 0. ItemArray
                                        // carries Outdr_Index, Series and CnectOrder over from the
                                        // copied row.
                                        int iLastDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[0]["Dan"].ToString());
                                        DataRow dr = Utils._dstOutdoor.Tables[1].NewRow();
                                        dr.ItemArray = dt_Drow[0].ItemArray;
                                        dr["Dan"] = (iLastDan + 1);
                                        dr["DanInfo"] = iOrder;
                                        dr["SPInfo"] = 200;
                                        dr["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(drIndr["Rer_TC"].ToString());
                                        dr["Sum_INDR_ModelCD_Ver"] = 0;
                                        dr["HdrInfo"] = 0;
                                        Utils._dstOutdoor.Tables[1].Rows.Add(dr);
                                        bRtn = true;
                                    }
                                }
                                else
                                {
                                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[0]["SPInfo"].ToString()) == 200)
                                    {
                                        // dt_Drow holds rows of a detached copy made by ToTable,
                                        // so removing one of them would not touch the dataset. The
                                        // row is found again in Tables[1] by outdoor, series,
                                        // order and Dan, and removed there.
                                        string strOutdrIndex = dt_Drow[0]["Outdr_Index"].ToString();
                                        string strSer = dt_Drow[0]["Series"].ToString();
                                        string strDan = dt_Drow[0]["Dan"].ToString();
                                        string str_Filter = string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2} And Dan = {3}", strOutdrIndex, Utils.StringAdd(strSer), iOrder, strDan);
                                        DataRow[] dt_Drow2 = Utils._dstOutdoor.Tables[1].Select(str_Filter);
                                        if (dt_Drow2.Length > 0)
                                        {
                                            Utils._dstOutdoor.Tables[1].Rows.Remove(dt_Drow2[0]);
                                            bRtn = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bRtn;
        }

        /// <summary>
        /// Fills p_RbUnit for one connection order from two views. The RB row supplies RBinfo,
        /// NozzleNo, RB_Mconnect and the connected-unit count. The first connect row in Dan order
        /// with SPInfo 10 supplies CurrentDan and RbDanInfo. Properties whose source row is missing
        /// keep the values p_RbUnit already had.
        /// </summary>
        public void getRBDanInfo(int pi_Order, DataView dtRBViwConnect, DataView dtViwConnect, RBPipeUnit p_RbUnit)
        {
            DataTable dt_rb = dtRBViwConnect.ToTable();
            if (dt_rb != null)
            {

                //  단배치 변환 시, 기존 CnectOrder 가 없었으면
                DataRow[] dt_DrowRb = dt_rb.Select(string.Format("CnectOrder = {0}", pi_Order));
                if (dt_DrowRb.Length > 0)
                {
                    // Only the first RB row of the order is used. get_IndrNos_ConnectRb8 receives
                    // the whole RB table so it can count the rows that follow it.
                    p_RbUnit.ConnectIndrNos = get_IndrNos_ConnectRb8(dt_DrowRb[0], dt_rb);
                    p_RbUnit.RBinfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_DrowRb[0]["RBInfo"].ToString());
                    p_RbUnit.NozzleNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_DrowRb[0]["NozzleNo"].ToString());
                    p_RbUnit.RB_Mconnect = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_DrowRb[0]["RB_Mconnect"].ToString());
                }
            }

            DataTable dt_discon = dtViwConnect.ToTable();
            if (dt_discon != null)
            {
                DataRow[] dt_Drowdis = dt_discon.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");

                if (dt_Drowdis.Length > 0)
                {
                    for (int ii = 0; ii < dt_Drowdis.Length; ii++)
                    {
                        // SPInfo is compared as text here, so the stored value must render exactly
                        // as "10" to match.
                        if (dt_Drowdis[ii]["SPInfo"].ToString() == "10")
                        {
                            p_RbUnit.CurrentDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drowdis[ii]["Dan"].ToString());
                            p_RbUnit.RbDanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drowdis[ii]["DanInfo"].ToString());
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts how many connection orders share one RB entry. For RBInfo 2, 3 or 4, it walks the
        /// RB rows by CnectOrder, starts at the row with this order and RBInfo, and adds one for
        /// each directly following row whose RBInfo is -1. It stops at the first other row.
        /// Example: orders 3 (RBInfo 2), 4 (-1), 5 (-1) and 6 (0) give 3 for order 3. Any other
        /// RBInfo returns 1.
        /// </summary>
        private int get_IndrNos_ConnectRb8(DataRow pdtRow, DataTable pdt_Connect)
        {
            int iCount = 1;
            int ibInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RBInfo"].ToString());
            int ibOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["CnectOrder"].ToString());
            if (ibInfo == 2 || ibInfo == 3 || ibInfo == 4)
            {
                bool _isStart = false;
                DataView dtview_iFind = new DataView(pdt_Connect);
                dtview_iFind.Sort = "CnectOrder";
                for (int i = 0; i < dtview_iFind.Count; i++)
                {
                    int _iSelectRBinfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtview_iFind[i]["RBInfo"].ToString());
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtview_iFind[i]["CnectOrder"].ToString()) == ibOrder && _iSelectRBinfo == ibInfo)
                    {
                        // A second row with the same order and RBInfo ends the count instead of
                        // restarting it.
                        if (_isStart)
                            break;
                        _isStart = true;
                        iCount = 1;
                    }
                    else if (_isStart && _iSelectRBinfo == -1) //단배치된 8HP-A
                    {
                        iCount++;
                    }
                    else if (_isStart)
                    {
                        break;
                    }
                }
            }

            return iCount;
        }

        /// <summary>
        /// Returns the HdrInfo of the last row Select yields for the order, or 0 when the order has
        /// no rows.
        /// </summary>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect)
        {
            int iHeaderInfo = 0;
            DataTable dt_View = dtViwConnect.ToTable();
            if (dt_View != null)
            {

                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));
                if (dt_Drow.Length > 0)
                {
                    iHeaderInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[dt_Drow.Length - 1]["HdrInfo"].ToString()); // 기존 5HP or CH 에 연결 됬을때 CnectOrder 뒤에 연결하므로
                }
            }
            return iHeaderInfo;
        }

        /// <summary>
        /// Returns the last non-zero HdrInfo among the order's rows, or 0 if all are zero. pi_dan
        /// gets that row's position within the matched array, not its Dan column, and stays -1 when
        /// no row has a header.
        /// </summary>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            pi_dan = -1;
            int iHeaderInfo = 0;
            DataTable dt_View = dtViwConnect.ToTable();
            if (dt_View != null)
            {
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));
                if (dt_Drow.Length > 0)
                {
                    for (int i = 0; i < dt_Drow.Length; i++)
                    {
                        int ihdInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["HdrInfo"].ToString());
                        if (ihdInfo != 0)
                        {
                            iHeaderInfo = ihdInfo;
                            pi_dan = i;
                        }
                    }
                }
            }
            return iHeaderInfo;
        }


        /// <summary>
        /// Uses the same scan as the getHeaderInfo overload with an out parameter, but returns the
        /// DanInfo of the last row with a non-zero HdrInfo. pi_dan is again the array position, or
        /// -1 if there is none.
        /// </summary>
        public int getHeaderDanInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            pi_dan = -1;
            int iheaderDanInfo = 0;
            DataTable dt_View = dtViwConnect.ToTable();
            if (dt_View != null)
            {
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));
                if (dt_Drow.Length > 0)
                {
                    for (int i = 0; i < dt_Drow.Length; i++)
                    {
                        int ihdInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["HdrInfo"].ToString());
                        if (ihdInfo != 0)
                        {
                            iheaderDanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["DanInfo"].ToString());
                            pi_dan = i;
                        }
                    }
                }
            }
            return iheaderDanInfo;
        }

        /// <summary>
        /// Finds the last row of the order with SPInfo 10 and returns its DanInfo; pi_dan gets that
        /// row's Dan column value. When that DanInfo equals the order itself, pi_Nos counts all
        /// SPInfo 10 rows in the view pointing at it. Example: orders 4, 5 and 6 each have an
        /// SPInfo 10 row with DanInfo 4. Order 4 returns 4 with pi_Nos 3, and order 5 returns 4
        /// with pi_Nos 0.
        /// </summary>
        public int getRbInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan, out int pi_Nos)
        {
            pi_Nos = 0;
            pi_dan = -1;
            int iRBheaderDanInfo = 0;
            DataTable dt_View = dtViwConnect.ToTable();
            if (dt_View != null)
            {
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));
                if (dt_Drow.Length > 0)
                {
                    for (int i = 0; i < dt_Drow.Length; i++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["SPInfo"].ToString()) == 10)
                        {
                            iRBheaderDanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["DanInfo"].ToString());
                            pi_dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt_Drow[i]["Dan"].ToString());
                        }
                    }
                }

                if (iRBheaderDanInfo == pi_CnectOrder)
                {
                    dt_Drow = dt_View.Select(string.Format("DanInfo = {0} And SPInfo = 10", iRBheaderDanInfo));
                    pi_Nos = dt_Drow.Length;
                }
            }
            return iRBheaderDanInfo;
        }
        #endregion
        #region Piping

        /// <summary>
        /// 입력데이터[연결관 길이]를 리턴
        /// </summary>
        /// <param name="pi_Idx">실내기 연결순번</param>
        /// <param name="dtViwIndrPP">연결배관관 Dataview</param>
        /// <returns></returns>
        public string get_PipeDlengthM(int pi_Idx, DataView dtViwIndrPP)
        {
            string strPipeDlenth = "";
            DataTable dt_View = dtViwIndrPP.ToTable();
            if (dt_View != null)
            {
                // Only the Dan -1 row counts, which is the row Make_PPLengthInner_SN creates. With
                // no such row for the order, the empty string is returned.
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx));
                if (dt_Drow.Length > 0)
                {
                    strPipeDlenth = dt_Drow[0]["Plength"].ToString();
                }
            }
            return strPipeDlenth;
        }
        /// <summary>
        /// 입력데이터[연결관 길이]를 리턴 나중에 있는 순번이 리턴
        /// </summary>
        /// <param name="pi_Idx">실내기 연결순번</param>
        /// <param name="dtViwIndrPP">연결배관관 Dataview</param>
        /// <returns></returns>
        public string get_PipeDDlengthM(int pi_Idx, DataView dtViwIndrPP)
        {
            string strPipeDlenth = "";
            DataTable dt_View = dtViwIndrPP.ToTable().Copy();
            if (dt_View != null)
            {
                // Sorting by Dan descending makes the highest Dan the result, including Dan -1
                // when that is the only row. No rows gives the empty string.
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0} ", pi_Idx), " Dan Desc");
                if (dt_Drow.Length > 0)
                {
                    strPipeDlenth = dt_Drow[0]["Plength"].ToString();
                }
            }
            return strPipeDlenth;
        }


        /// <summary>
        /// OUTDOOR 연결관정보를 리턴
        /// </summary>
        /// <param name="pi_Mode">1:표준길이</param>
        /// <returns>OUTDOOR 연결관 길이</returns>
        public string PipeDLength_SN(int pi_Mode)
        {
            string strPipeDlenth = "";
            // The Length column of the first preferences row selects the source. A value of 1
            // takes the stored ActPLength_ft from Utils._dtRowOutdoor and falls back to converting
            // ActPLength with UC.CnvertActLemgth when that text is empty. Any other value converts
            // ActPLength.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1) // ft
            {
                strPipeDlenth = Utils._dtRowOutdoor["ActPLength_ft"].ToString();
                if (strPipeDlenth == "")
                {
                    strPipeDlenth = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()), false);
                }
            }
            else
            {
                strPipeDlenth = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()), false);
            }

            // 입력데이터[연결관 길이]를 리턴
            if (pi_Mode == 1)   // 표준길이
            {
                // Mode 1 passes the text through UC.CnvertStdLemgth. Any other mode returns the
                // length as read or converted above.
                strPipeDlenth = UC.CnvertStdLemgth(strPipeDlenth).ToString();
            }

            return strPipeDlenth;
        }


        /// <summary>
        /// 공통 리턴값은 m 단위
        /// </summary>
        /// <param name="pi_Order">순번</param>
        /// <param name="dtViwIndrPP">길이 데이터 DataView</param>
        /// <returns></returns>
        public List<string> get_PipeClengthM(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> lstPipeLenth = new List<string>();
            DataTable dt_View = dtViwIndrPP.ToTable();
            if (dt_View != null)
            {

                string strLength = "";
                // The Dan >= 0 condition leaves out the Dan -1 row read by get_PipeDlengthM. The
                // list follows Dan ascending, one Plength string per level, and an order without
                // such rows gives an empty list.
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order), "Dan ASC");
                if (dt_Drow.Length > 0)
                {
                    for (int iDan = 0; iDan < dt_Drow.Length; iDan++)
                    {
                        strLength = dt_Drow[iDan]["Plength"].ToString();
                        lstPipeLenth.Add(strLength);
                    }
                }
            }
            return lstPipeLenth;
        }

        /// <summary>
        /// Uses the same selection as get_PipeClengthM, but for each row it picks Plength or
        /// Plength_ft according to the preferences column at position 5 (0 selects Plength). It
        /// then passes the text through UC.CnvertStdLemgth before adding it.
        /// </summary>
        public List<string> get_PipeClengthM_Old(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> lstPipeLenth = new List<string>();
            DataTable dt_View = dtViwIndrPP.ToTable();
            if (dt_View != null)
            {

                string strLength = "";
                DataRow[] dt_Drow = dt_View.Select(string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order), "Dan ASC");
                if (dt_Drow.Length > 0)
                {
                    for (int iDan = 0; iDan < dt_Drow.Length; iDan++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 0)
                        {
                            strLength = dt_Drow[iDan]["Plength"].ToString();
                        }
                        else // ft
                        {
                            strLength = dt_Drow[iDan]["Plength_ft"].ToString();
                        }

                        strLength = UC.CnvertStdLemgth(strLength).ToString();
                        lstPipeLenth.Add(strLength);
                    }
                }
            }
            return lstPipeLenth;
        }
        #endregion
    }
}

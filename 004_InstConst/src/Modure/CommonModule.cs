/*
 * Shared helpers over the project tables held in the static Utils datasets. The resource region
 * hands out icons and bitmaps, strips characters from file names and copies indoor option rows.
 * The DataView region builds live, filtered and sorted views by outdoor index. The remaining
 * methods either seed or read the connection (Dan) rows of one install order, or read pipe lengths
 * and sizes. The table positions in Utils._dstOutdoor are fixed by the code: 0 outdoor units, 1
 * connection rows, 2 and 3 pipe lengths, 4 remote-controller groups, 5 RB connections. Rows that
 * getDanInfo and Make_PPLengthInner_SN write are what the get_ and getHeader/getRb readers later
 * find.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;

namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        #region Resource Image  
        
        /// <summary>
        /// Each accessor in this region returns the named member of Resources.ResourceGif on every
        /// read; this class keeps no copy of its own.
        /// </summary>
        public Icon Newprj_Icon
        {
            get
            {
                return Resources.ResourceGif.Newprj;
            }
        }

        public Icon Open_Icon
        {
            get
            {
                return Resources.ResourceGif.Open;
            }
        }

        public Icon Save_Icon
        {
            get
            {
                return Resources.ResourceGif.saveas;
            }
        }

        public Icon Exit_Icon
        {
            get
            {
                return Resources.ResourceGif.Exit;
            }
        }

        public Icon Pref_Icon
        {
            get
            {
                return Resources.ResourceGif.Pref;
            }
        }

        public Icon About_Icon
        {
            get
            {
                return Resources.ResourceGif.About;
            }
        }

        public Icon Help_Icon
        {
            get
            {
                return Resources.ResourceGif.helpICO;
            }
        }

        public Icon Report_Icon
        {
            get
            {
                return Resources.ResourceGif.Report_header;
            }
        }

        public Icon UserOptn_Icon
        {
            get
            {
                return Resources.ResourceGif.useroption;
            }
        }

        public Icon UserOptn2_Icon
        {
            get
            {
                return Resources.ResourceGif.useroption2;
            }
        }
        
        public Icon indoor_New
        {
            get
            {
                return Resources.ResourceGif.indoor_add_Icon;
            }
        }

        public Icon indoor_Mod
        {
            get
            {
                return Resources.ResourceGif.indoor_update_Icon;
            }
        }

        public Bitmap Base_toolbar_Image
        {
            get
            {
                return Resources.ResourceGif.base_toolbar;
            }
        }

        public Bitmap Outdoor_add_Image
        {
            get
            {
                return Resources.ResourceGif.outdoor_add;
            }
        }

        public Bitmap Outdoor_update_Image
        {
            get
            {
                return Resources.ResourceGif.outdoor_update;
            }
        }

        public Bitmap Outdoor_copy_Image
        {
            get
            {
                return Resources.ResourceGif.outdoor_copy;
            }
        }

        public Bitmap Trash_Image
        {
            get
            {
                return Resources.ResourceGif.trash;
            }
        }

        public Image DxkitImage1
        {
            get
            {
                return Resources.ResourceGif.img_DXK_1;
            }
        }
        
        public Image DxkitImage2
        {
            get
            {
                return Resources.ResourceGif.img_DXK_2;
            }
        }

        /// <summary>
        /// Removes the running platform's directory separator, forward slash and the characters : *
        /// ? " &lt; &gt; | so the text can be used inside a file name. For example "a/b:c?.txt"
        /// becomes "abc.txt". Only these characters are removed, so any others pass through
        /// unchanged.
        /// </summary>
        public string RemoveFileNoUseChar(string ps_strX)
        {
            // Concatenating with "" turns the separator char into a string for the string overload
            // of Replace; on Windows this is the backslash, elsewhere it is '/', which the next
            // Replace also covers.
            var veriFileName = ps_strX
                .Replace("" + Path.DirectorySeparatorChar, string.Empty)
                .Replace("/", string.Empty)
                .Replace(":", string.Empty)
                .Replace("*", string.Empty)
                .Replace("?", string.Empty)
                .Replace("\"", string.Empty)
                .Replace("<", string.Empty)
                .Replace(">", string.Empty)
                .Replace("|", string.Empty);

            return veriFileName;
        }
        #endregion 

        /// <summary>
        /// 실내기 옵션정보 수정화면 형식에 부합되게 Inner램정책을 복사한다.
        /// </summary>
        public void setModifyIndoorOption(string ps_IndrIdx)
        {
            // Clears the option rows of this indoor unit from Tables[1] before the current option
            // set is imported, so the unit ends up with just that one set. The index is
            // concatenated unquoted into the filter, so it must be numeric text. Delete marks
            // existing rows as Deleted instead of dropping them, and deleting inside the loop is
            // allowed because Select returned an array, not a live collection.
            DataRow[] Drow = Utils._dstIndoor.Tables[1].Select("INDR_Index = " + ps_IndrIdx);

            foreach (DataRow Row in Drow)
            {
                Row.Delete();
            }

            // The index string is converted to int with Cnvrt_int before being stamped on the
            // imported rows.
            setIndrIdx2Options(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_IndrIdx));
        }


        /// <summary>
        /// 번들값이 옵션 집합이 설정된 IM램 테이블의 Index값으로 설정 한다.
        /// </summary>
        /// <param name="pi_IndrIdx">Index값</param>
        public void setIndrIdx2Options(int pi_IndrIdx)
        {
            // Stamps every row of Utils._dtIndrOption with the given index, then copies it into
            // Tables[1]. The source table is changed too, so after a call its rows carry the last
            // index used. ImportRow creates a new row in the target with the same values and row
            // state. Example: three option rows and index 7 give Tables[1] three new rows with
            // INDR_Index 7. An empty option table imports nothing, which leaves the unit with no
            // options after setModifyIndoorOption.
            for (int i = 0 ; i < Utils._dtIndrOption.Rows.Count; i++)
            {
                Utils._dtIndrOption.Rows[i]["INDR_Index"] = pi_IndrIdx;
                Utils._dstIndoor.Tables[1].ImportRow(Utils._dtIndrOption.Rows[i]);
            }
        }

        #region DataView
        /// <summary>
        /// 실외기 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Outdoor(string ps_OtdrIdx)
        {
            // Every MakeDtView_ method builds a new DataView over a table each call. The view is
            // live, so later edits to the table show through it, and writes through its rows
            // change the table. This one has no Sort, so rows keep the table's order. The index
            // goes into RowFilter unquoted and must be numeric text.
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[0]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;

            return odivQuery;
        }

        /// <summary>
        /// VRF 노드 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_VRFIdx">VRF Idx</param>
        public DataView MakeDtView_VRF_Node(string ps_VRFIdx)
        {
            // Same pattern over the VRF node table, filtered by VRF_Index instead of the outdoor
            // index.
            DataView odivQuery = new DataView(Utils._dstVRFNode.Tables[0]);
            odivQuery.RowFilter = "VRF_Index = " + ps_VRFIdx;

            return odivQuery;
        }



        /// <summary>
        /// 설정된 VRF_IDX중 연결제접속함 IDX가 해당하는 것 리스트르 구하는 함수
        /// </summary>
        /// <param name="ps_VRF_Idx">VRF Idx</param>
        /// <param name="ps_NetConvIdx">연결제접속함 Idx</param>
        public DataView MakeDtView_NetConvOutdoor(string ps_VRF_Idx, string ps_NetConvIdx)
        {
            DataView odivQuery = new DataView(Utils._dstVRFNode.Tables[0]);
            // Only nodes of the given VRF and connection box are kept, and rows whose Outdr_Index
            // is 0 are left out; both indices go in unquoted.
            odivQuery.RowFilter = "VRF_Index = " + ps_VRF_Idx + " AND NetConv_Index = " + ps_NetConvIdx + " AND Outdr_Index <> 0";

            return odivQuery;
        }



        /// <summary>
        /// DataRB연결유니트 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_RB_Unit(string ps_OtdrIdx)
        {
            // Sorting by CnectOrder returns the RB connection units of one outdoor unit in install
            // order.
            DataView odivQuery = new DataView(Utils._dstD_ConnectRBInfo.Tables[0]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";
            return odivQuery;
        }

        /// <summary>
        /// 실내기 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx)
        {
            // Indoor units of one outdoor unit in ascending install order.
            DataView odivQuery = new DataView(Utils._dstIndoor.Tables[0]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// 실내기 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Indoor(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // Same filter and sort as the overload above but over any table passed in; that table
            // must have Outdr_Index and CnectOrder columns or setting RowFilter or Sort throws.
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// 연관관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Connect(string ps_OtdrIdx)
        {
            // Sorting by CnectOrder and then Dan groups the rows of each install order together in
            // Dan order. getHeaderInfo relies on this when it takes the last matching row as the
            // highest Dan.
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[1]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC, Dan ASC";

            return odivQuery;
        }

        /// <summary>
        /// 연관관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // Overload over a caller-supplied table, with the same filter and two-key sort as
            // MakeDtView_Connect above.
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC, Dan ASC";

            return odivQuery;
        }

        /// <summary>
        /// 연관관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_Connect(string ps_OtdrIdx, string ps_Dan)
        {
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[1]);
            // Narrows the connection rows to one Dan level; the Dan text goes in unquoted, so a
            // value such as "-1" works but non-numeric text makes the filter throw.
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And Dan = " + ps_Dan;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// 실내기 관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_CnectOrder(string ps_OtdrIdx, string ps_CnectOrder)
        {
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[1]);
            // All Dan levels of one install order, returned in ascending Dan order.
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + ps_CnectOrder;
            odivQuery.Sort = "Dan ASC";

            return odivQuery;
        }

        /// <summary>
        /// 연관관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx)
        {
            // Tables[5] may be absent from the dataset, so this overload returns null in that
            // case. A caller must check the result before using it, for example before passing it
            // to getRBDanInfo, which calls ToTable on it.
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[5]);
                odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
                odivQuery.Sort = "CnectOrder ASC";

                return odivQuery;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 연관관계 정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_RbConnect(string ps_OtdrIdx, DataTable p_Dtb)
        {
            // Overload over a caller-supplied table, with no check on the table count.
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// OUT-IN 배관연장정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx)
        {
            // OUT-IN pipe length rows (Tables[2]) of one outdoor unit, in install order.
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[2]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// OUT-IN 배관연장정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_PPLengthOntr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// IN-IN 배관연장정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx)
        {
            // IN-IN pipe length rows (Tables[3]); the Dan -1 row written by Make_PPLengthInner_SN
            // sorts ahead of the Dan 0 and higher rows of the same order.
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[3]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC, Dan ASC";

            return odivQuery;
        }

        /// <summary>
        /// IN-IN 배관연장정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_PPLengthInner(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC, Dan ASC";

            return odivQuery;
        }

        public DataView MakeDtView_PPLength_Dx(string ps_OtdrIdx)
        {
            // Same filter built with string.Format, over Utils._dtIndrPipeDX; the index still goes
            // in unquoted.
            DataView odivQuery = new DataView(Utils._dtIndrPipeDX);
            odivQuery.RowFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }


        /// <summary>
        /// 배관연장정보테이블에 하나의 설치순위에 대하여 내부-내부연장에 ACT배관연장을 만들어준다.
        /// </summary>
        /// <param name="ps_OtdrIdx"></param>
        public void Make_PPLengthInner_SN(string ps_OtdrIdx)
        {
            // Copies the outdoor unit's ActPLength and ActPLength_ft into the IN-IN pipe table. If
            // the unit has no IN-IN rows yet, one row is added with CnectOrder 1 and Dan -1.
            // Otherwise the first row of the sorted view is overwritten, which is the lowest
            // CnectOrder and then the lowest Dan. That is the Dan -1 row of order 1 only when
            // nothing sorts ahead of it.
            DataView dtv_Otdr = MakeDtView_Outdoor(ps_OtdrIdx);

            // If the outdoor unit is not found, nothing is written.
            if (dtv_Otdr.Count > 0)
            {
                DataView dtv_InnrerPipeL = MakeDtView_PPLengthInner(ps_OtdrIdx);

                if (dtv_InnrerPipeL.Count == 0)
                {
                    DataRow Row = Utils._dstOutdoor.Tables[3].NewRow();
                    Row["Outdr_Index"] = ps_OtdrIdx;
                    Row["Series"] = Utils._Series;
                    Row["CnectOrder"] = 1;
                    // Dan -1 marks the row that get_PipeDlengthM reads; get_PipeClengthM reads
                    // only Dan >= 0 rows, so this row stays apart from them.
                    Row["Dan"] = -1;
                    Row["Plength"] = dtv_Otdr[0]["ActPLength"];
                    Row["Plength_ft"] = dtv_Otdr[0]["ActPLength_ft"];
                    Utils._dstOutdoor.Tables[3].Rows.Add(Row);
                }
                else
                {
                    dtv_InnrerPipeL[0]["Plength"] = dtv_Otdr[0]["ActPLength"];
                    dtv_InnrerPipeL[0]["Plength_ft"] = dtv_Otdr[0]["ActPLength_ft"];
                }
            }
        }

        /// <summary>
        /// 리모콘 그룹정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx)
        {
            // Remote-controller group rows (Tables[4]) of one outdoor unit, in install order.
            DataView odivQuery = new DataView(Utils._dstOutdoor.Tables[4]);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// 리모콘 그룹정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_RemoConGr(string ps_OtdrIdx, DataTable p_Dtb)
        {
            DataView odivQuery = new DataView(p_Dtb);
            odivQuery.RowFilter = "Outdr_Index = " + ps_OtdrIdx;
            odivQuery.Sort = "CnectOrder ASC";

            return odivQuery;
        }

        /// <summary>
        /// 리모컨 삭제시 프로젝트에 등록된 정보를 갱신한다.
        /// </summary>
        /// <param name="ps_Series">실외기 시리즈</param>
        /// <param name="pi_OtdrIdx">실외기Index</param>
        /// <param name="pi_Order">설치순서</param>
        public void Delete_RemoconGr(string ps_Series, int pi_OtdrIdx, int pi_Order)
        {
            // Removes one install order from its remote-controller group. The others in the group
            // are renumbered to the lowest remaining CnectOrder. Example: group RCGrNo 3 holds
            // orders 3, 5 and 8; deleting order 3 picks 5, rows 5 and 8 get RCGrNo 5, and row 3 is
            // removed. Deleting 5 instead picks 3 and leaves the numbers as they were. A row alone
            // in its group is just removed. If no row matches or its RCGrNo is not above 0,
            // nothing changes, and the row is not removed.
            int li_Order_Sel = 0;

            // Series passes through Utils.StringAdd before going into the filter, while both
            // indices go in as plain numbers.
            string ls_Filter = string.Format("Outdr_Index = {0} And Series = {1} And CnectOrder = {2}", pi_OtdrIdx, Utils.StringAdd(ps_Series), pi_Order);

            DataRow[] drw_Rem = Utils._dstOutdoor.Tables[4].Select(ls_Filter);

            if (drw_Rem.Length > 0)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw_Rem[0]["RCGrNo"].ToString()) > 0)
                {
                    DataView odiv_Remcon = new System.Data.DataView(Utils._dstOutdoor.Tables[4]);

                    odiv_Remcon.RowFilter = string.Format("Outdr_Index = {0} And Series = {1} And RCGrNo = {2}",
                        pi_OtdrIdx, Utils.StringAdd(ps_Series), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw_Rem[0]["RCGrNo"].ToString()));

                    // Sorting by CnectOrder makes the first loop pick the lowest order other than
                    // the one being deleted.
                    odiv_Remcon.Sort = "CnectOrder";

                    for (int i = 0; i < odiv_Remcon.Count; i++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, odiv_Remcon[i]["CnectOrder"].ToString()) != pi_Order)
                        {
                            if (li_Order_Sel == 0)
                            {
                                li_Order_Sel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, odiv_Remcon[i]["CnectOrder"].ToString());
                                // li_Order_Sel is still 0 on the first hit because the loop breaks
                                // right after setting it, so the first other order always wins.
                                break;
                            }

                        }

                    }

                    // The loop runs backward because changing RCGrNo can make a row fall out of
                    // this live view, whose filter uses RCGrNo. Going from the end keeps the lower
                    // indices still to be visited valid.
                    for (int i = odiv_Remcon.Count - 1; i >= 0; i--)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, odiv_Remcon[i]["CnectOrder"].ToString()) != pi_Order)
                        {
                            odiv_Remcon[i]["RCGrNo"] = li_Order_Sel;

                        }

                    }

                    // Rows.Remove drops the row from the table at once, and only the first row of
                    // the matching set is removed.
                    Utils._dstOutdoor.Tables[4].Rows.Remove(drw_Rem[0]);

                }

            }


        }

        /// <summary>
        /// 재료 옵션정보를 가지고 있는 데이블에서 Filter를 건 DataView를 만드는 함수
        /// 1. 실외기의 재료옵션 목록
        /// 2. 연관관계 재료옵션 목록
        /// 3. RB연결 재료옵션 목록
        /// 3. 리모콘그룹 재료옵션 목록
        /// </summary>
        /// <param name="ps_OtdrIdx">외기 Idx</param>
        public DataView MakeDtView_MaterialOption(string ps_OtdrIdx, int pi_MaterialKind)
        {
            // Kind selects which material option list is returned; rows come in SeqNo order.
            DataView odivQuery = new DataView(Utils._dtOutdrOption);
            odivQuery.RowFilter = string.Format("Outdr_Index = {0} And Kind = {1}", ps_OtdrIdx, pi_MaterialKind);
            odivQuery.Sort = "SeqNo ASC";

            return odivQuery;
        }

        /// <summary>
        /// Same source and SeqNo sort as above but with no Kind filter, so option rows of every
        /// kind for the unit come back together.
        /// </summary>
        public DataView MakeDtView_AllOutdoorOption(string ps_OtdrIdx)
        {
            DataView odivQuery = new DataView(Utils._dtOutdrOption);
            odivQuery.RowFilter = string.Format("Outdr_Index = {0}", ps_OtdrIdx);
            odivQuery.Sort = "SeqNo ASC";

            return odivQuery;
        }

        //거점현장 기본 PROTECT여부 설정
        public void OutdoorProtectFlag(Inst_Const.CustomTool.Evviren_ListView LstView)
        {
            // Each item's ItemKey is used as the outdoor index. A checked item sets PrtectFlag to
            // 1, an unchecked one sets it to 0, and items with no matching outdoor row are
            // skipped. The write goes through the view to the row in Utils._dstOutdoor.Tables[0].
            foreach (Inst_Const.CustomTool.ListViewItemEx item in LstView.Items)
            {
                DataView odivQuery = MakeDtView_Outdoor(item.ItemKey);

                if (odivQuery.Count > 0)
                {
                    if (item.Checked)
                    {
                        odivQuery[0]["PrtectFlag"] = 1;
                    }
                    else
                    {
                        odivQuery[0]["PrtectFlag"] = 0;
                    }
                }
            }
        }
        #endregion

        #region 회로 번지 제어정보 

        /// <summary>
        /// 리스트뷰(트리) 컨트롤에 회로번지 설치에 따른 제어함수
        /// </summary>
        /// <param name="ps_Outdr_Index">실외기 index</param>
        /// <param name="pi_Order">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public List<int> getDanInfo(string ps_Outdr_Index
                                     , int pi_Order
                                     , DataView dtViwConnect
                                     , int pi_HrFlag
                                     , string ps_C_Capa
                                     , string ps_INDR_Type
                                     , string ps_CHFlag)
        {
            // Returns the DanInfo values of one install order, in Dan order. When the order has no
            // connection rows yet, they are seeded into Tables[1] (and Tables[5]) and the values
            // written are returned. Example: order 4, heat recovery, V2 series, indoor type 30001
            // writes Dan 0/DanInfo 1, Dan 1/DanInfo 4/SPInfo 10 and Dan 2/DanInfo 4/SPInfo 100,
            // and returns [1, 4, 4]. Non-V2 without heat recovery returns [1].
            int li_IndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);                      //실내기 타입

            List<int> li_DanInfo = new List<int>();
            // The view is copied with ToTable, so rows added below go into
            // Utils._dstOutdoor.Tables[1] but not into this local copy. A view built with
            // MakeDtView_Connect over that table does show them.
            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] DrowDan = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");

                if (DrowDan.Length == 0)
                {

                    // The first value is 1 for a new order, matching the DanInfo of the Dan 0 row
                    // added next.
                    li_DanInfo.Add(1);

                    DataRow Row = Utils._dstOutdoor.Tables[1].NewRow();

                    Row["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                    Row["Series"] = Utils._Series;
                    Row["CnectOrder"] = pi_Order;
                    Row["Dan"] = 0;
                    Row["DanInfo"] = 1;
                    Row["HdrInfo"] = 0;
                    Row["SPInfo"] = 0;
                    Row["Sum_INDR_ModelCD_Hor"] = 0;
                    Row["Sum_INDR_ModelCD_Ver"] = 0;
                    Utils._dstOutdoor.Tables[1].Rows.Add(Row);

                    if (pi_HrFlag == 1)    //열회수형이면
                    {
                        li_DanInfo.Add(pi_Order);

                        Row = Utils._dstOutdoor.Tables[1].NewRow();

                        Row["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        Row["Series"] = Utils._Series;
                        Row["CnectOrder"] = pi_Order;
                        Row["Dan"] = 1;
                        Row["DanInfo"] = pi_Order;
                        Row["HdrInfo"] = 0;
                        // SPInfo 10 marks the row that getRBDanInfo and getRbInfo later search
                        // for; its DanInfo is the order itself.
                        Row["SPInfo"] = 10;
                        Row["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);
                        Row["Sum_INDR_ModelCD_Ver"] = 0;
                        Utils._dstOutdoor.Tables[1].Rows.Add(Row);

                        // This path writes to Tables[5] without the table-count check used in
                        // MakeDtView_RbConnect, so the dataset must already hold that table here.
                        Row = Utils._dstOutdoor.Tables[5].NewRow();

                        Row["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                        Row["Series"] = Utils._Series;
                        Row["CnectOrder"] = pi_Order;
                        // RBInfo becomes 1 only when CHFlag converts to exactly 1; any other value
                        // stores 0.
                        int li_RBChFlag = 0;
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_CHFlag) == 1)
                        {
                            li_RBChFlag = 1;
                        }
                        Row["RBInfo"] = li_RBChFlag;
                        Row["NozzleNo"] = 0;
                        Row["RB_Mconnect"] = 0;

                        Utils._dstOutdoor.Tables[5].Rows.Add(Row);
                    }


                    //V2형일 경우 
                    if (Utils._Series == enm_Series.V2.ToString())
                    {
                        // li_v puts the extra row right after the existing ones: Dan 1 without
                        // heat recovery, Dan 2 with it, since Dan 1 then already holds the SPInfo
                        // 10 row.
                        int li_v = 1;

                        if (pi_HrFlag == 1)    //열회수형이면
                        {
                            li_v = 2;
                        }

                        // Only indoor type codes 30001 and 30002 get the additional SPInfo 100
                        // row.
                        if (li_IndrType == 30001 || li_IndrType == 30002)
                        {
                            li_DanInfo.Add(pi_Order);

                            Row = Utils._dstOutdoor.Tables[1].NewRow();

                            Row["Outdr_Index"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
                            Row["Series"] = Utils._Series;
                            Row["CnectOrder"] = pi_Order;
                            Row["Dan"] = li_v;
                            Row["DanInfo"] = pi_Order;
                            Row["HdrInfo"] = 0;
                            Row["SPInfo"] = 100;
                            Row["Sum_INDR_ModelCD_Hor"] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_C_Capa);
                            Row["Sum_INDR_ModelCD_Ver"] = 0;
                            Utils._dstOutdoor.Tables[1].Rows.Add(Row);
                        }
                    }
                }
                else
                {
                    // When rows exist, nothing is written; DanInfo is read from each row in
                    // ascending Dan, as sorted by the Select call.
                    for (int i = 0; i < DrowDan.Length; i++)
                    {
                        li_DanInfo.Add(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, DrowDan[i]["DanInfo"].ToString()));
                    }
                }


            }

            return li_DanInfo;
        }

        /// <summary>
        /// Rb연결유니프의 회로번지 설치에 따른 제어함수
        /// </summary>
        /// <param name="pi_Order">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public void getRBDanInfo(int pi_Order
                                , DataView dtRBViwConnect
                                , DataView dtViwConnect
                                , Inst_Const.CustomTool.RBPipeUnit p_RbUnit)
        {
            // Fills p_RbUnit in two steps. RBInfo, NozzleNo and RB_Mconnect come from the first RB
            // connection row of the order. CurrentDan and RbDanInfo come from the first connection
            // row, by Dan, whose SPInfo text is "10". Fields with no match keep their earlier
            // values. dtRBViwConnect must not be null, so a null result from MakeDtView_RbConnect
            // cannot be passed straight in.
            DataTable dtbRBConnect = dtRBViwConnect.ToTable();

            if (dtbRBConnect != null)
            {
                DataRow[] DrowRBC = dtbRBConnect.Select(string.Format("CnectOrder = {0}", pi_Order));

                if (DrowRBC.Length > 0)
                {
                    p_RbUnit.RBinfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, DrowRBC[0]["RBInfo"].ToString());
                    p_RbUnit.NozzleNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, DrowRBC[0]["NozzleNo"].ToString());
                    p_RbUnit.RB_Mconnect = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, DrowRBC[0]["RB_Mconnect"].ToString());
                }
            }

            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] Drow = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_Order), "Dan ASC");

                if (Drow.Length > 0)
                {
                    for (int i = 0; i < Drow.Length; i++)
                    {
                        if (Drow[i]["SPInfo"].ToString() == "10")
                        {
                            p_RbUnit.CurrentDan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["Dan"].ToString());
                            p_RbUnit.RbDanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["DanInfo"].ToString());
                            break;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// 연결 설치순번에 대한 헤더 정보 주소
        /// </summary>
        /// <param name="pi_CnectOrder">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect)
        {
            // Returns the HdrInfo of the last matching row, or 0 when the order has no rows. With
            // a view from MakeDtView_Connect the last row is the highest Dan, because ToTable
            // keeps the view's sort.
            int li_HdrInfo = 0;

            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] Drow = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));

                if (Drow.Length > 0)
                {
                    li_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[Drow.Length - 1]["HdrInfo"].ToString());
                }
            }

            return li_HdrInfo;
        }


        /// <summary>
        /// 연결 설치순번에 대한 헤더 정보 주소
        /// </summary>
        /// <param name="pi_CnectOrder">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public int getHeaderInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            // Scans all rows of the order and keeps the HdrInfo of the last one whose HdrInfo is
            // not 0. pi_dan is that row's position in the match array, not its Dan value. Example:
            // Dan 0/Hdr 0, Dan 1/Hdr 5, Dan 2/Hdr 0 returns 5 with pi_dan 1. With no non-zero
            // header the result is 0 and pi_dan is -1.
            pi_dan = -1;
            int li_HdrInfo = 0;

            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] Drow = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));

                if (Drow.Length > 0)
                {
                    for (int i = 0; i < Drow.Length; i++)
                    {
                        int li_Hdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["HdrInfo"].ToString());

                        if (li_Hdr != 0)
                        {
                            li_HdrInfo = li_Hdr;
                            pi_dan = i;
                        }
                    }
                }
            }

            return li_HdrInfo;
        }
        /// <summary>
        /// 연결 설치순번에 대한 헤더 정보 주소
        /// </summary>
        /// <param name="pi_CnectOrder">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public int getHeaderDanInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan)
        {
            // Same scan as getHeaderInfo with the out parameter, but it returns the DanInfo of the
            // last row with a non-zero HdrInfo. In the example above, with DanInfo 4 on Dan 1, it
            // returns 4 with pi_dan 1.
            pi_dan = -1;
            int li_HdrInfo = 0;

            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] Drow = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));

                if (Drow.Length > 0)
                {
                    for (int i = 0; i < Drow.Length; i++)
                    {
                        int li_Hdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["HdrInfo"].ToString());

                        if (li_Hdr != 0)
                        {
                            li_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["DanInfo"].ToString());
                            pi_dan = i;
                        }
                    }
                }
            }

            return li_HdrInfo;
        }

        /// <summary>
        /// 연결 설치순번에 대한 헤더 정보 주소
        /// </summary>
        /// <param name="pi_CnectOrder">설치순서</param>
        /// <param name="dtViwConnect">거점회로 테이블</param>
        public int getRbInfo(int pi_CnectOrder, DataView dtViwConnect, out int pi_dan, out int pi_Nos)
        {
            // Returns the DanInfo of the last SPInfo 10 row of the order and sets pi_dan to that
            // row's Dan value. pi_Nos is counted only when that DanInfo equals the order itself;
            // it is the number of SPInfo 10 rows anywhere in the view sharing it. Example: orders
            // 4, 5 and 6 each have an SPInfo 10 row with DanInfo 4, so querying 4 gives 4 and
            // pi_Nos 3, while querying 5 gives 4 and pi_Nos 0.
            pi_Nos = 0;
            pi_dan = -1;
            int li_HdrInfo = 0;

            DataTable dtbConnect = dtViwConnect.ToTable();

            if (dtbConnect != null)
            {
                DataRow[] Drow = dtbConnect.Select(string.Format("CnectOrder = {0}", pi_CnectOrder));

                if (Drow.Length > 0)
                {
                    for (int i = 0; i < Drow.Length; i++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["SPInfo"].ToString()) == 10)
                        {
                            li_HdrInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["DanInfo"].ToString());
                            pi_dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Drow[i]["Dan"].ToString());
                        }
                    }
                }

                // With no SPInfo 10 row the result stays 0, so this count runs for that case only
                // when the order queried is 0 itself.
                if (li_HdrInfo == pi_CnectOrder)
                {
                    Drow = dtbConnect.Select(string.Format("DanInfo = {0} And SPInfo = 10", li_HdrInfo));
                    pi_Nos = Drow.Length;
                }


            }

            return li_HdrInfo;
        }

        #endregion

        #region 간위인치 배관길이 선정

        /// <summary>
        /// 배관정책테이블의 오두 배관길이에서 연결 순서에 해당된는 배관길이 리턴
        /// </summary>
        public string get_PipeDlengthM(int pi_Idx, DataView dtViwIndrPP)
        {
            // Returns the Plength text of the Dan -1 row of the order, the value
            // Make_PPLengthInner_SN copies from ActPLength, or "" when no such row exists.
            string ls_DlengthM = "";

            DataTable dtbIndrPP = dtViwIndrPP.ToTable();

            if (dtbIndrPP != null)
            {
                DataRow[] DrowF = dtbIndrPP.Select(string.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx));

                if (DrowF.Length > 0)
                {
                    ls_DlengthM = DrowF[0]["Plength"].ToString();
                }
            }

            return ls_DlengthM;

        }

        /// <summary>
        /// Variant that picks Plength or Plength_ft by column 5 of the first preferences row (0
        /// selects Plength) and passes the text through UC.CnvertStdLemgth. It needs at least one
        /// row in Utils._dtPrefernce.
        /// </summary>
        public string get_PipeDlengthM_Old(int pi_Idx, DataView dtViwIndrPP)
        {
            string ls_DlengthM = "";

            DataTable dtbIndrPP = dtViwIndrPP.ToTable();

            if (dtbIndrPP != null)
            {
                DataRow[] DrowF = dtbIndrPP.Select(string.Format("CnectOrder = {0} And Dan = -1 ", pi_Idx));

                if (DrowF.Length > 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 0)
                    {
                        ls_DlengthM = DrowF[0]["Plength"].ToString();
                    }
                    else
                    {
                        ls_DlengthM = DrowF[0]["Plength_ft"].ToString();
                    }

                    ls_DlengthM = UC.CnvertStdLemgth(ls_DlengthM).ToString();
                }
            }

            return ls_DlengthM;

        }

        /// <summary>
        /// Builds the pipe length text from the current outdoor row Utils._dtRowOutdoor. When the
        /// preferences column Length is 1, ActPLength_ft is used as stored, falling back to
        /// converting ActPLength with UC.CnvertActLemgth when it is empty. Otherwise ActPLength is
        /// converted. Mode 1 also passes the result through UC.CnvertStdLemgth; other modes return
        /// it as is.
        /// </summary>
        public string PipeDLength_SN(int pi_Mode)
        {
            string strDPipeL = "";

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)   //ft
            {
                strDPipeL = Utils._dtRowOutdoor["ActPLength_ft"].ToString();

                if (strDPipeL == "")
                {
                    strDPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()));

                }
            }
            else
            {
                strDPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()));

            }

            if (pi_Mode == 1)
            {
                strDPipeL = UC.CnvertStdLemgth(strDPipeL).ToString();
            }


            return strDPipeL;

        }

        /// <summary>
        /// Collects Plength of every Dan &gt;= 0 row of the order in Dan order; the Dan -1 row read
        /// by get_PipeDlengthM is left out, and no rows gives an empty list.
        /// </summary>
        public List<string> get_PipeClengthM(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> dtCPipeL = new List<string>();

            DataTable dtbIndrPP = dtViwIndrPP.ToTable();

            if (dtbIndrPP != null)
            {
                string ls_CPipeL = "";

                DataRow[] DrowF = dtbIndrPP.Select(string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order), "Dan ASC");

                if (DrowF.Length > 0)
                {
                    for (int i = 0; i < DrowF.Length; i++)
                    {
                        ls_CPipeL = DrowF[i]["Plength"].ToString();
                        dtCPipeL.Add(ls_CPipeL);
                    }
                }
            }

            return dtCPipeL;

        }

        /// <summary>
        /// Variant that chooses Plength or Plength_ft per row from column 5 of the first
        /// preferences row and passes each value through UC.CnvertStdLemgth.
        /// </summary>
        public List<string> get_PipeClengthM_Old(int pi_Order, DataView dtViwIndrPP)
        {
            List<string> dtCPipeL = new List<string>();

            DataTable dtbIndrPP = dtViwIndrPP.ToTable();

            if (dtbIndrPP != null)
            {
                string ls_CPipeL = "";

                DataRow[] DrowF = dtbIndrPP.Select(string.Format("CnectOrder = {0} And Dan >= 0 ", pi_Order), "Dan ASC");

                if (DrowF.Length > 0)
                {
                    for (int i = 0; i < DrowF.Length; i++)
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString()) == 0)
                        {
                            ls_CPipeL = DrowF[i]["Plength"].ToString();
                        }
                        else
                        {
                            ls_CPipeL = DrowF[i]["Plength_ft"].ToString();
                        }

                        ls_CPipeL = UC.CnvertStdLemgth(ls_CPipeL).ToString();
                        dtCPipeL.Add(ls_CPipeL);
                    }
                }
            }

            return dtCPipeL;

        }

        /// <summary>
        /// Returns four lengths, Plength_1 to Plength_4 of the first matching row, each converted
        /// with UC.CnvertActLemgth. With no matching row it returns four empty strings so callers
        /// can still index 0 to 3; with a null table the list is empty.
        /// </summary>
        public List<string> get_PipeDXlengthM(string ps_Outdr_Index, int pi_CnectOrder, DataTable pdt_DXPP)
        {
            List<string> dtCPipeL = new List<string>();

            if (pdt_DXPP != null)
            {

                string ls_CPipeL = "";

                DataRow[] DrowF = pdt_DXPP.Select(string.Format("Outdr_Index = {0} And CnectOrder = {1}", ps_Outdr_Index, pi_CnectOrder));

                if (DrowF.Length > 0)
                {
                    ls_CPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(DrowF[0]["Plength_1"].ToString()));
                    dtCPipeL.Add(ls_CPipeL);

                    ls_CPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(DrowF[0]["Plength_2"].ToString()));
                    dtCPipeL.Add(ls_CPipeL);

                    ls_CPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(DrowF[0]["Plength_3"].ToString()));
                    dtCPipeL.Add(ls_CPipeL);

                    ls_CPipeL = UC.CnvertActLemgth(ClsSTC_GLB.STC_GLB.Cnvrt_Double(DrowF[0]["Plength_4"].ToString()));
                    dtCPipeL.Add(ls_CPipeL);
                }
                else
                {
                    dtCPipeL.Add("");
                    dtCPipeL.Add("");
                    dtCPipeL.Add("");
                    dtCPipeL.Add("");

                }
            }
            return dtCPipeL;
        }

        /// <summary>
        /// Fills a fixed four-slot array in which install orders 1 to 3 write PlengthA into slots 0
        /// to 2. Order 3 also writes PlengthB into slot 3, and other orders are ignored. A later
        /// row with the same order overwrites an earlier one. Example: order 1 A=5 and order 3 A=2,
        /// B=7 give ["5", "", "2", "7"].
        /// </summary>
        public string[] get_OutdoorPipeLengthM(DataView dtViwOutdrPP)
        {


            string[] dtCPipeL = new string[4] { "", "", "", "" };


            for (int i = 0; i < dtViwOutdrPP.Count; i++)
            {
                int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwOutdrPP[i]["CnectOrder"].ToString());

                if (li_CnectOrder > 0 && li_CnectOrder <= 3)
                {
                    dtCPipeL[li_CnectOrder - 1] = dtViwOutdrPP[i]["PlengthA"].ToString();

                    if (li_CnectOrder == 3)
                    {
                        dtCPipeL[3] = dtViwOutdrPP[i]["PlengthB"].ToString();
                    }

                }
            }


            return dtCPipeL;

        }

        /// <summary>
        /// Variant of the slot filling above that reads the _ft columns when column 5 of the first
        /// preferences row is not 0, and passes each value through UC.CnvertStdLemgth.
        /// </summary>
        public string[] get_OutdoorPipeLengthM_Old(DataView dtViwOutdrPP)
        {
            string li_Dlegth = "";

            string[] dtCPipeL = new string[4] { "", "", "", "" };


            for (int i = 0; i < dtViwOutdrPP.Count; i++)
            {
                int li_CnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtViwOutdrPP[i]["CnectOrder"].ToString());

                if (li_CnectOrder > 0 && li_CnectOrder <= 3)
                {
                    int li_Prefer = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][5].ToString());

                    if (li_Prefer == 0)
                    {
                        li_Dlegth = dtViwOutdrPP[i]["PlengthA"].ToString();
                    }
                    else
                    {
                        li_Dlegth = dtViwOutdrPP[i]["PlengthA_ft"].ToString();
                    }

                    li_Dlegth = UC.CnvertStdLemgth(li_Dlegth).ToString();
                    dtCPipeL[li_CnectOrder - 1] = li_Dlegth;

                    if (li_CnectOrder == 3)
                    {
                        if (li_Prefer == 0)
                        {
                            li_Dlegth = dtViwOutdrPP[i]["PlengthB"].ToString();
                        }
                        else
                        {
                            li_Dlegth = dtViwOutdrPP[i]["PlengthB_ft"].ToString();
                        }

                        dtCPipeL[3] = UC.CnvertStdLemgth(li_Dlegth).ToString();
                    }

                }
            }


            return dtCPipeL;

        }

        /// <summary>
        /// 모델/배관구분에 따른 배관정보(Size) 리턴
        /// </summary>
        public _PipeDia getCurrentPipeDia(string ps_Series, double pd_ModelCD, int pi_OutDR_Type)
        {
            // The three sizes start as empty strings, so a caller gets "" rather than null when
            // the lookup returns no rows. Otherwise the first row of Get_M_PipeSize_D supplies
            // them, each passed through Utils.ConvertLocalDecimalSeparator, with Dia_Discharge
            // read from the PPDia_Dsc column.
            _PipeDia Cpd;

            Cpd = default(_PipeDia);
            Cpd.Dia_Gas = "";
            Cpd.Dia_Liquid = "";
            Cpd.Dia_Discharge = "";

            DataTable dtbIndrPP = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(ps_Series, pd_ModelCD, pi_OutDR_Type);

            if (dtbIndrPP.Rows.Count > 0)
            {
                Cpd.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dtbIndrPP.Rows[0]["PPDia_Liquid"].ToString());
                Cpd.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dtbIndrPP.Rows[0]["PPDia_Gas"].ToString());
                Cpd.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dtbIndrPP.Rows[0]["PPDia_Dsc"].ToString());
            }

            return Cpd;
        }

        #endregion

    }
}

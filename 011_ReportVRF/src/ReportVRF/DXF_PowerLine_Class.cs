/*
 * Supplies power-line drawing data for one outdoor unit and series. Inittialize_ClassData loads
 * several DXF tables through STC_GLB.mgo_Dba and caches a few X positions. The other methods then
 * filter those cached tables with DataView row filters and return tables, copied rows or
 * coordinates. The tables and the series and outdoor index are set only in Inittialize_ClassData,
 * so it has to run before anything else. PwerKind has to be set before the two methods that filter
 * on it. The Make_ methods also store their result in one shared field, and each call overwrites
 * it.
 */
using System;
using System.Linq;
using System.Data;
using NewVRF;
using STC_GLB = NewVRF.ClsSTC_GLB.STC_GLB;

namespace ReportVRF
{
    class DXF_PowerLine_Class
    {
        /// <summary>
        /// Power-line rows from get_T_DXF. Most Make_ and Get_ methods filter this table, and
        /// DXFPwr exposes it.
        /// </summary>
        DataTable gdt_DXFPwr;
        /// <summary>
        /// Strict product rows. Used for the cached X positions and for the indoor-unit and
        /// remote-controller Y lookups.
        /// </summary>
        DataTable gdt_TDXFNew;
        /// <summary>
        /// Product-info rows. Used for the total line width and the single/multi check.
        /// </summary>
        DataTable gdt_TDXFNewTra;
        /// <summary>
        /// Holds the last table returned by a Make_ method; each such call replaces it.
        /// </summary>
        DataTable gdt_SelecFPwr;
        
        int gi_HrFlag = 0;

        string gs_OutdrIdx = "";
        string gs_Series = "";
        int gi_PwerKind = 0;
        /// <summary>
        /// Each cached X position stays 0 when its table has no matching row.
        /// </summary>
        int gi_RbNewposXR = 0;
        int gi_OutDrNewposXL = 0;
        int gi_InDrNewposXR = 0;
        /// <summary>
        /// Largest PosX_2 among the matching product-info rows plus 160, or 0 when none match.
        /// </summary>
        int bi_TtlPwrLineX = 0;

        /// <summary>
        /// Used only by Get_OverLapping_SignalLine.
        /// </summary>
        NewVRF.Modure.DataAccessIF_Class DIF = new NewVRF.Modure.DataAccessIF_Class();

        public DataTable DXFPwr
        {
            get { return gdt_DXFPwr; }
        }

        public int PwerKind
        {
            // Write-only. Make_PowerKindLine_DataTable and Make_PowerLine_Comment use it as the
            // Param1 filter value; it defaults to 0.
            set { gi_PwerKind = value; }
        }

        public int RbNewposXR
        {
            get { return gi_RbNewposXR; }
        }

        public int InDrNewposXR
        {
            get { return gi_InDrNewposXR; }
        }
        public int TtlPwrLineX
        {
            get { return bi_TtlPwrLineX; }
        }
        public int OutDrNewposXL
        {
            get { return gi_OutDrNewposXL; }
        }
        public void Inittialize_ClassData(string ps_Series,string ps_OutdrIdx)
        {
            gs_Series = ps_Series;
            gs_OutdrIdx = ps_OutdrIdx;

            gdt_DXFPwr = STC_GLB.mgo_Dba.get_T_DXF(gs_OutdrIdx, gs_Series, (int)Enm_CompType29.Power_Line);

            gdt_TDXFNew = STC_GLB.mgo_Dba.get_T_DXF_New(gs_OutdrIdx, gs_Series, (int)Enm_KindCase.MProductStrict);
            gdt_TDXFNewTra = STC_GLB.mgo_Dba.get_T_DXF_New(gs_OutdrIdx, gs_Series, (int)Enm_KindCase.MProductInfo);

            // One view is reused with three filters. Each read takes only the first matching row,
            // and with no sort set that is the first in table order.
            DataView      ldv_Temp = new DataView(gdt_TDXFNew) ;
            ldv_Temp.RowFilter = "ItemKind = 16";
            if(ldv_Temp.Count > 0)
            {
                gi_HrFlag = 1;
                gi_RbNewposXR = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosX_2"].ToString());
            }
            else
            {
                gi_HrFlag = 0;
            }
            ldv_Temp.RowFilter = "ItemKind = 1";
            if(ldv_Temp.Count >0)
                gi_OutDrNewposXL = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosX_1"].ToString());
            ldv_Temp.RowFilter = "ItemKind = 2";
            if(ldv_Temp.Count >0)
                gi_InDrNewposXR = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosX_2"].ToString());


            #region 배관 테이블 총길이 가져오기
            DataView ldv_Trans = new DataView(gdt_TDXFNewTra);

            ldv_Trans.RowFilter = "ItemKind = 6 And Param1 = 2 ";
            // The descending sort puts the largest PosX_2 in row 0. For example, rows with 400 and
            // 720 give a width of 880.
            ldv_Trans.Sort = "PosX_2 Desc";
            if (ldv_Trans.Count > 0)
            {
                bi_TtlPwrLineX = STC_GLB.Cnvrt_int(0, ldv_Trans[0]["PosX_2"].ToString()) + 160;
            }

            #endregion
        }
        /// <summary>
        /// 전원선 종류별 라인 정보 가져오기
        /// </summary>
        /// <returns></returns>
        public DataTable Make_PowerKindLine_DataTable()
        {
            DataView ldv_PowerLine = new DataView(gdt_DXFPwr);

            ///전원선 관련 배관 정보 참조
            ///ItemKind = 9 해당 키종 라인 548,588

            ldv_PowerLine.RowFilter = string.Format("ItemKind = 9 And Param1 = {0}",gi_PwerKind);
            // ToTable copies the filtered rows into a new table, so later changes to the result
            // leave gdt_DXFPwr unchanged.
            gdt_SelecFPwr = ldv_PowerLine.ToTable();

            return gdt_SelecFPwr;
        }

        /// <summary>
        /// 전원선 하단 우측 정보
        /// </summary>
        /// <returns></returns>
        public DataTable Make_PowerLine_Comment()
        {
            DataView ldv_PowerLine = new DataView(gdt_DXFPwr);

            ldv_PowerLine.RowFilter = string.Format("ItemKind = 7 And Param1 = {0}", gi_PwerKind);
            // Highest PosY_1 first.
            ldv_PowerLine.Sort = "PosY_1 Desc";
            gdt_SelecFPwr = ldv_PowerLine.ToTable();

            return gdt_SelecFPwr;
        }

        public DataTable Make_PowerLine_ExpKitSutoff(Boolean exp)
        {
            // Queries mgo_Dba again with the same arguments used to load gdt_TDXFNewTra instead of
            // filtering the cached table. exp picks which enum member's name Data4 must equal as
            // text.
            DataView dv_TFDXF_OutDR = new DataView(STC_GLB.mgo_Dba.get_T_DXF_New(gs_OutdrIdx, gs_Series, (int)Enm_KindCase.MProductInfo));
            dv_TFDXF_OutDR.RowFilter = string.Format(string.Format("ItemKind = 6 And Data4 = '{0}'", exp ? enm_R32Safe.POWER_SUTOFF.ToString() : enm_R32Safe.POWER_SUTOFF_SINGLE_MKT.ToString()));
            return dv_TFDXF_OutDR.ToTable();
        }

        /// <summary>
        /// 전원선 종류별 라인 중 6,8,9 종류의 라인 정보
        /// </summary>
        /// <returns></returns>
        public DataTable Make_PowerKind689Line_DataTable()
        {
            DataView ldv_PowerLine = new DataView(gdt_DXFPwr);

            ldv_PowerLine.RowFilter = "ItemKind = 9 And ( Param1 = 6 Or Param1 = 8 Or Param1 = 9 )";
            gdt_SelecFPwr = ldv_PowerLine.ToTable();

            return gdt_SelecFPwr;

        }

        /// <summary>
        /// 수직 라인 데이터 만들기
        /// </summary>
        /// <returns></returns>
        public DataTable     Make_PowerKind_VerticalLine_Data()
        {
           DataView ldv_PowerLine = new DataView(gdt_DXFPwr);
           // Param1 from 10 to 14 inclusive, ordered by SeqNo.
           ldv_PowerLine.RowFilter = "ItemKind = 9 And ( Param1 >= 10 And Param1 <= 14 )";
           ldv_PowerLine.Sort = "SeqNo";
           gdt_SelecFPwr = ldv_PowerLine.ToTable();

           return gdt_SelecFPwr;
        }

        /// <summary>
        /// 실외기 테이블 정보 리턴
        /// </summary>
        /// <returns></returns>
        public DataTable    get_Outdoor_NewDatatable()
        {
            DataView ldv_Temp = new DataView(gdt_TDXFNew);
            // The same ItemKind = 1 rows used for gi_OutDrNewposXL, here returned whole with the
            // highest PosY_1 first.
            ldv_Temp.RowFilter = "ItemKind = 1";
            ldv_Temp.Sort = "PosY_1 Desc";

            return ldv_Temp.ToTable();
        }

        /// <summary>
        /// 실내기의 Y 좌표 리턴하기
        /// </summary>
        /// <param name="pi_Kind">1 : 최상단 , 2 : 최 하단 ,3 : 중간 </param>
        /// <param name="pi_OdrIdx"></param>
        /// <returns></returns>
        public int     get_IndoorPosY(int pi_Kind , int pi_OdrIdx)
        {
            // Stays 0 when no row matches, so the caller gets the same value for a missing unit as
            // for a real 0.
            int li_PosY = 0;
            DataView ldv_Temp = new DataView(gdt_TDXFNew);
            ///중복 제어 : 일반 제품 : ItemKind = 2 Param1 = 1 and OrderIdx = ?
            ///                 진료실 : ItemKind = 11 Param1 = 1 and OrderIdx = ?
            ldv_Temp.RowFilter = string.Format("(ItemKind = 2 Or ItemKind = 11 ) And Param1 = 1 And Param3 = {0}", pi_OdrIdx);
            // Only the first matching row is read, even if an indoor unit appears under both item
            // kinds.
            if(ldv_Temp.Count >0)
            {
                int li_topPosY = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosY_1"].ToString());
                int li_botPosY = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosY_3"].ToString());

                if(pi_Kind == 1)
                {
                    li_PosY = li_topPosY;
                }
                else if (pi_Kind == 2)
                {
                    li_PosY = li_botPosY;
                }
                else
                {
                    // Any pi_Kind other than 1 or 2 gives the midpoint. Integer division truncates
                    // toward zero: top 100 and bottom 45 give 72.
                    li_PosY = (li_topPosY + li_botPosY) / 2;
                }
            }

            return li_PosY;
        }

        /// <summary>
        /// 리모콘의 Y 좌표 리턴하기
        /// </summary>
        /// <param name="pi_Kind">1 : 최상단 , 2 : 최 하단 ,3 : 중간 </param>
        /// <param name="pi_OdrIdx"></param>
        /// <returns></returns>
        public int get_RbPosY(int pi_Kind, int pi_OdrIdx)
        {
            // Same top, bottom or midpoint logic as get_IndoorPosY, but for remote-controller
            // rows, with 0 when none match.
            int li_PosY = 0;
            DataView ldv_Temp = new DataView(gdt_TDXFNew);
            ldv_Temp.RowFilter = string.Format("ItemKind = 16 And Param3 = {0}", pi_OdrIdx);
            if (ldv_Temp.Count > 0)
            {
                int li_topPosY = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosY_1"].ToString());
                int li_botPosY = STC_GLB.Cnvrt_int(0, ldv_Temp[0]["PosY_3"].ToString());

                if (pi_Kind == 1)
                {
                    li_PosY = li_topPosY;
                }
                else if (pi_Kind == 2)
                {
                    li_PosY = li_botPosY;
                }
                else
                {
                    // Example: top -40 and bottom -75 give -115 / 2, which truncates to -57.
                    li_PosY = (li_topPosY + li_botPosY) / 2;
                }
            }

            return li_PosY;
        }


        /// <summary>
        /// Param3에 해당 실내기 연결 리모콘의 output 해당하는 라인 데이터
        /// </summary>
        /// <param name="pi_Para1"></param>
        /// <param name="pi_OdrIdx"></param>
        /// <returns></returns>
        public DataRow      Get_IndoorRb_TextData(int pi_Para1 , int pi_OdrIdx)
        {
            DataRow       ldw_Return = null;
            DataView      ldv_DXF = new DataView(gdt_DXFPwr);
            ///Param2 :  1 : Outdoor , 2 : Indoor , 3 : Remote Control
            ///102 : MULTI , 200 : MULTI NEW

            ldv_DXF.RowFilter = string.Format("ItemKind = 7 And Param1 = {0} And Param2 = 3 And Param3 = {1} ",pi_Para1,pi_OdrIdx);
            if(ldv_DXF.Count > 0)
            {
                // NewRow builds a detached row with the table's schema. Copying ItemArray into it
                // returns a copy that is never added to gdt_DXFPwr. The result is null when
                // nothing matches.
                ldw_Return = gdt_DXFPwr.NewRow();
                ldw_Return.ItemArray = ldv_DXF[0].Row.ItemArray;
            }

            return ldw_Return;
        }

        /// <summary>
        /// Same as Get_IndoorRb_TextData, except Param2 comes from pi_UpDn instead of being fixed
        /// at 3.
        /// </summary>
        public DataRow Get_LineDia_TextData(int pi_Para1, int pi_OdrIdx , int pi_UpDn)
        {
            DataRow ldw_Return = null;
            DataView ldv_DXF = new DataView(gdt_DXFPwr);
            ///Param2 :  1 : Outdoor , 2 : Indoor , 3 : Remote Control
            ///102 : MULTI , 200 : MULTI NEW

            ldv_DXF.RowFilter = string.Format("ItemKind = 7 And Param1 = {0} And Param2 = {1} And Param3 = {2} ", pi_Para1, pi_UpDn, pi_OdrIdx);
            if (ldv_DXF.Count > 0)
            {
                ldw_Return = gdt_DXFPwr.NewRow();
                ldw_Return.ItemArray = ldv_DXF[0].Row.ItemArray;
            }

            return ldw_Return;
        }

        public DataRow      Get_Rect_DX_Shutoff(int pi_Para4)
        {
            DataRow ldw_Return = null;
            DataView ldv_DXF = new DataView(gdt_DXFPwr);

            // pi_Para4 is the only variable part of the filter. Returns a detached copy of the
            // first match, or null.
            ldv_DXF.RowFilter = string.Format("ItemKind = 6 And Param1=6 And Param2=0 And Param3=0 And Param4={0}", pi_Para4);
            if (ldv_DXF.Count > 0)
            {
                ldw_Return = gdt_DXFPwr.NewRow();
                ldw_Return.ItemArray = ldv_DXF[0].Row.ItemArray;
            }

            return ldw_Return;
        }
        
        public DataRow[]    Get_TotalAmp_LineData(int pi_OdrIdx)
        {
            // Exactly three slots, filled in ascending Param2 order. Matches beyond the third are
            // ignored and unfilled slots stay null; with two matching rows, index 2 is null.
            DataRow[] ldr_Return = new DataRow[3];
            DataView ldv_DXF = new DataView(gdt_DXFPwr);

            ldv_DXF.RowFilter = string.Format("ItemKind = 7 And Param1 = 60 And Param3 = {0} ", pi_OdrIdx);
            ldv_DXF.Sort = "Param2";

            for (int li_00 = 0; li_00 < ldv_DXF.Count; li_00++)
            {
                if (li_00 < ldr_Return.Length)
                {
                    ldr_Return[li_00] = gdt_DXFPwr.NewRow();
                    ldr_Return[li_00].ItemArray = ldv_DXF[li_00].Row.ItemArray;
                }
                
            }
            return ldr_Return;
        }

        /// <summary>
        /// Usage Guide 가져오기
        /// </summary>
        /// <returns></returns>
        public DataTable get_PowerLine_UsageGuide()
        {
            // Returns an empty table with no columns when nothing matches, never null. The filter
            // checks only Param1, so rows of any ItemKind qualify.
            DataTable   ldt_Temp = new DataTable();
            DataView ldv_DXF = new DataView(gdt_DXFPwr);
            ldv_DXF.RowFilter = "Param1 = 31";
            ldv_DXF.Sort = "PosY_1 Desc";
            if (ldv_DXF.Count > 0)
            {
                ldt_Temp = ldv_DXF.ToTable();
            }
            return ldt_Temp;
        }

        public int      Is_RbSingleMulti(int pi_OdrIdx)
        {
            int li_Return = 0;

            // Single is checked first, so a unit with both single and multi rows counts as SINGLE.
            // With neither, the result is 0.
            DataView ldv_ = new DataView(gdt_TDXFNewTra);
            ldv_.RowFilter = string.Format("ItemKind = 8 And Param1 = {0} And Param3 = {1} ", (int)Enm_ConnectionType39.Single, pi_OdrIdx);

            if (ldv_.Count > 0)
            {
                li_Return = (int)Enm_CntR29Siq.SINGLE ;
            }

            if (li_Return == 0)
            {
                ///MULTI 구분
                ldv_.RowFilter = string.Format("ItemKind = 8 And Param1 = {0} And Param3 = {1} ", (int)Enm_ConnectionType39.Multi, pi_OdrIdx);

                if (ldv_.Count > 0)
                {
                    li_Return = (int)Enm_CntR29Siq.MULTI;
                }
            }

            return li_Return;
        }

        public int      get_MaxY_Coordinate()
        {
            int li_MaxY = 0;

            // For each of PosY_1 to PosY_4, an ascending sort puts that column's smallest value in
            // row 0. li_MaxY keeps the smallest value seen, starting from 0, so only negative
            // values change it. For example, smallest values of -120 and -300 give -300.
            DataView ldv_Pipe = new DataView(STC_GLB.mgo_Dba.get_T_DXF_New(gs_OutdrIdx, gs_Series, (int)Enm_ComNewCase34.ALL_PIPE_NEW));
            for (int li_00 = 1; li_00 <= 4; li_00++)
            {
                string ls_Temp = string.Format("PosY_{0}",li_00);
                ldv_Pipe.Sort = ls_Temp;
                if (ldv_Pipe.Count > 0)
                {
                    int li_PosY = STC_GLB.Cnvrt_int(0, ldv_Pipe[0][ls_Temp].ToString());
                    if (li_MaxY > li_PosY)
                    {
                        li_MaxY = li_PosY;
                    }
                }
            }
            return li_MaxY;
        }

        /// <summary>
        /// 현재 좌표 기준으로 con 라인이 겹치는 좌표 있는지 확인 필요
        /// 맨 윗줄은 우선이니까 여기서는 맨윗줄 통신선 복잡도 검토 안함
        /// </summary>
        /// <param name="pi_PosX1"></param>
        /// <param name="pi_PosY1"></param>
        /// <returns>겹치는 X 좌표 , 겹치는 곳 없으면 -99</returns>
        public int      Get_OverLapping_SignalLine(int pi_PosX1 , int pi_PosY1)
        {
            // -99 means no overlapping signal line was found.
            int    li_Reurn = -99;

            // Only the first returned row is used.
            DataTable ldt_Return = DIF.Get_TDXF_New_Pipe_SignalLine2RbMult(gs_OutdrIdx, gs_Series, pi_PosX1, pi_PosY1, (int)Enm_SignalType27.SYGHAL);
            if (ldt_Return.Rows.Count > 0)
            {
                // A CON_LINE row yields its PosX_1 plus 6; any other row yields its PosX_2 plus 4.
                // For example, PosX_2 = 250 gives 254.
                if ((int)Enm_ComKind15.CON_LINE == STC_GLB.Cnvrt_int(0, ldt_Return.Rows[0]["ItemKind"].ToString()))
                {
                    li_Reurn = STC_GLB.Cnvrt_int(0, ldt_Return.Rows[0]["PosX_1"].ToString()) + 6;
                }
                else
                {
                    li_Reurn = STC_GLB.Cnvrt_int(0, ldt_Return.Rows[0]["PosX_2"].ToString()) + 4;
                }
            }

            return li_Reurn;
        }


        
    }
}

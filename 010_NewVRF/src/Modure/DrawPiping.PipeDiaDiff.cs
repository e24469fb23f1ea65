/*
 * Decides whether refrigerant-branch and supply items qualify for drawing, checks short pipe
 * lengths against a low limit, picks supply (SP) models, and writes reducer labels wherever a
 * unit's pipe diameter differs from the diameter its neighbour needs. The predicates read shared
 * per-unit state in g_IndrUnit and g_RbUnit, the heat-recovery flag gi_HrFlag and the lookup rows
 * in Utils (_dtR_PipeB, _dtPrefernce, _dtRowOutdoor). The SP model methods return an adjusted
 * _PipeDia and do not draw. The Draw_PipeDiaDiff_* methods build a parenthesised label and write
 * it twice, on screen through _g and into DXF output through DXF_MLTEXT, at matching or slightly
 * shifted coordinates. Clear_ReducerDataTable replaces the reducer tables and port strings that
 * the drawing side fills.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using NewVRF.CustomTool;
using System.Drawing;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        #region Re: 단열관,차이관경기능

        /// <summary>
        /// RB냉매분배기 도면그리기 판단여부
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private bool doDrawRb(int pi_idx)
        {
            // Starts as true, so any branch type other than type_X0 is always drawn.
            bool b_DoDraw = true;

            // For type_X0 there are three outcomes: a null SP_Model hides it, an empty SP_Model
            // leaves the choice to the future-unit preference, and any other value keeps it drawn.
            if (g_RbUnit[pi_idx].RBinfo == REFRIGERANT_BRANCH.type_X0)
            {
                //급수정보가 있을떄만
                if (g_RbUnit[pi_idx].PipeDiameter.SP_Model != null)
                {
                    if (g_RbUnit[pi_idx].PipeDiameter.SP_Model == ConstCs.S_Empty)
                    {
                        // An empty supply model is drawn only when CM.Preference_Future returns
                        // true for the current report setting.
                        b_DoDraw = CM.Preference_Future(gb_ReportVRF);
                    }
                }
                else
                {
                    b_DoDraw = false;
                }
            }

            return b_DoDraw;
        }

        /// <summary>
        /// Returns an empty string unless a warning applies, so callers can test the result for
        /// emptiness before showing it.
        /// </summary>
        public string Future_Unit_Message(DataView pdtVew_Indoors)
        {
            string s_MsgOutdr = "";

            // The warning needs both conditions: the indoor view contains a future unit and the
            // future-unit preference is off.
            if (CM.IsInclude_FutureUnit(pdtVew_Indoors) == true && CM.Preference_Future(gb_ReportVRF) == false)
            {
                // Text 1122 comes from the language table, so the wording follows the active
                // language.
                s_MsgOutdr = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1122);
            }

            return s_MsgOutdr;
        }

        /// <summary>
        /// 저온수지구 배관길이 0.5m 이하일때 확인 Method
        /// </summary>
        /// <param name="pi_idx">실내기 INDEX</param>
        /// <param name="pi_Dan">실내기 Dan</param>
        /// <param name="pd_Val">배관길이</param>
        /// <returns>  true: 정책준수  false: 0.5m 이하 </returns>
        public bool Check_LowLimit_PipingLength(int pi_idx, int pi_Dan, double pd_Val)
        {
            // Stays true when the pipe lies outside the checked area; only areas the judge methods
            // accept are compared against the limit.
            bool b_Ck = true;

            // A dan of -1 means the unit's current dan; Judge_LowLimt_CurrentPipe reads CurrentDan
            // itself instead of taking a dan.
            if (pi_Dan == -1)
            {
                //현재 냉매방향에 대해
                if (Judge_LowLimt_CurrentPipe(pi_idx))
                {
                    b_Ck = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }
            else
            {
                // For an explicit dan, the area rules in Judge_LowLimit_PipingArea decide whether
                // the length is checked at all.
                if (Judge_LowLimit_PipingArea(pi_idx, pi_Dan) == true)
                {
                    b_Ck = Check_LowLimit_PipingLength_Value(pd_Val);
                }
            }

            return b_Ck;
        }

        /// <summary>
        /// Returns false when the length is below the limit. The limit is 0.5 by default and 2 when
        /// the unit preference in column _strPref[5] of the first standard-unit row reads 1.
        /// Example: 1.0 passes with limit 0.5 and fails with limit 2.
        /// </summary>
        public bool Check_LowLimit_PipingLength_Value(double pd_Val)
        {
            bool b_Ck = true;

            double d_LowLimit = 0.5;

            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1)
            {
                d_LowLimit = 2;
            }

            // The comparison is strict, so a length equal to the limit (0.5 or 2) still passes.
            if (pd_Val < d_LowLimit)
            {
                b_Ck = false;
            }

            return b_Ck;
        }

        /// <summary>
        /// 저온수지구 판단 및 PE배관 판단
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns>저온수지구</returns>
        private bool Judge_LowLimt_CurrentPipe(int pi_idx)
        {
            // True only when the current dan is a supply point (POINT._SP) and the unit's DX kit
            // kind is LOWER.
            bool b_Do = false;

            // Indexes SPInfo with CurrentDan, so CurrentDan must be a valid position in SPInfo.
            if (g_IndrUnit[pi_idx].SPInfo[g_IndrUnit[pi_idx].CurrentDan] == POINT._SP)
            {
                //DX-KIT형식 판단(저온수)
                if (DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == DXKIT_TYPE.LOWER)
                {
                    b_Do = true;
                }
            }

            return b_Do;
        }

        /// <summary>
        /// 저온수지구 판단 및 PE배관 판단
        /// </summary>
        /// <param name="pi_idx">실내기 INDEX</param>
        /// <param name="pi_Dan">실내기 Dan</param>
        /// <returns>저온수지구</returns>
        private bool Judge_LowLimit_PipingArea(int pi_idx, int pi_Dan)
        {
            // Defaults to false; a dan beyond the SPInfo entries is never checked.
            bool b_Do = false;

            if (g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan)
            {
                int i_SPLoc = g_IndrUnit[pi_idx].SPInfo[pi_Dan];

                // For a positive supply location, the first unit at dan 0 always qualifies and
                // location 1 always qualifies. POINT._SP qualifies only for a LOWER DX kit above
                // dan 0. Any other positive value leaves the result false.
                if (i_SPLoc > 0)
                {
                    if (pi_idx == 0 && pi_Dan == 0)
                    {
                        b_Do = true;
                    }
                    else
                    {
                        if (i_SPLoc == 1)
                        {
                            b_Do = true;
                        }
                        else
                        {
                            if (i_SPLoc == POINT._SP)
                            {
                                //DX-KIT형식 판단(저온수)
                                if (DA.Get_DXKitKind(g_IndrUnit[pi_idx].INDR_Model) == DXKIT_TYPE.LOWER)
                                {
                                    // Dan 0 is excluded in this branch, so a LOWER kit's supply
                                    // point at dan 0 is not checked here.
                                    if (pi_Dan > 0)
                                    {
                                        b_Do = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the location is zero or negative, the area can still qualify through a
                    // type_4 branch (heat-recovery mode only) or through a header on this dan.
                    if (gi_HrFlag == 1)
                    {
                        // Group numbers are one-based: unit k owns group k + 1, so unit 0
                        // qualifies only when DanGrNo for this dan is 1.
                        if (g_RbUnit[pi_idx].CurrentDan == pi_Dan && g_RbUnit[pi_idx].RBinfo == REFRIGERANT_BRANCH.type_4 &&
                            g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1)
                        {
                            if (g_RbUnit[pi_idx].RB_Mconnect == 0 || 
                                g_RbUnit[pi_idx].RB_Mconnect == pi_idx + 1)
                            {
                                b_Do = true;
                            }
                            else
                            {
                                b_Do = true;
                            }
                        }
                    }

                    // Any non-zero HdrInfo counts as a header. This check can only set the result
                    // to true, never reset it.
                    if (g_IndrUnit[pi_idx].HdrInfo != 0)
                    {
                        if (g_IndrUnit[pi_idx].HeaderDan == pi_Dan && g_IndrUnit[pi_idx].DanGrNo[pi_Dan] == pi_idx + 1)
                        {
                            b_Do = true;
                        }
                    }
                }
            }

            return b_Do;
        }

        /// <summary>
        /// 저온수지구 판단 및 PE배관 판단
        /// </summary>
        /// <returns>저온수지구</returns>
        private bool Judge_LowLimit_OutdoorArea()
        {
            //21.09.22 규정에 의해 저온수 지구라인 판단 중지
            return false;
        }


        /// <summary>
        /// DX-KIT가 하나라도 있을때 판단
        /// </summary>
        /// <returns></returns>
        public bool Hr_HasDxKit()
        {
            // Scans every indoor unit and every dan for a supply point, either POINT._SP or
            // POINT._SP_Up.
            bool b_Do = false;

            for (int j = 0; j < g_IndrUnit.Length; j++)
            {
                int i_DanCnt = g_IndrUnit[j].SPInfo.Count;

                for (int i = 0; i < i_DanCnt; i++)
                {
                    if (g_IndrUnit[j].SPInfo[i] == POINT._SP || g_IndrUnit[j].SPInfo[i] == POINT._SP_Up)
                    {
                        b_Do = true;

                        // The break ends only this unit's dan scan. The flag, once set, stays true
                        // through the remaining units.
                        break;
                    }
                }
            }

            return b_Do;
        }

        /// <summary>
        /// Rb에 1개라도 미래기기가 연결되어 있는것 체크
        /// </summary>
        /// <returns></returns>
        private bool Has_FutureUnit_Clicked_Rb()
        {
            bool b_Do = false;

            // A missing branch array means there are no branches, so the answer is false.
            if (g_RbUnit == null) { return false; }

            for (int i = 0; i < g_RbUnit.Length; i++)
            {
                // The branch must be clicked, be of type_X0, and have a matching future unit in
                // its group. The loop stops at the first such branch.
                if (g_RbUnit[i].RBinfo >= 0 && g_RbUnit[i].IsClicked == true && g_RbUnit[i].RBinfo == REFRIGERANT_BRANCH.type_X0 &&
                    HasFutureUnit_SameRb(i, OTPUT_TYPE.Matching_Future) == true)
                {
                    b_Do = true;

                    break;
                }
            }

            return b_Do;
        }


        /// <summary>
        /// RB에 연결된 실내기들 중 미래기기가 있으면 true
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <returns></returns>
        private bool HasFutureUnit_SameRb(int pi_idx, int wi_Kind)
        {
            // With wi_Kind equal to Matching_Future, the method looks for a future unit. With any
            // other kind, it looks for a general unit (FutureFlag 0). Both use the same group
            // test.
            bool b_unit = false;
            // The dan of the branch at pi_idx fixes which dan every later unit is compared on.
            int i_MainDan = g_RbUnit[pi_idx].CurrentDan;

            //현재 실내기보다 아래단 && 현재 실내기보다 현재 Rb를 더 많이 연결한 실내기들 중 제네럴 실내기가 없으면 제네럴 DXKit 표출
            for (int i = pi_idx; i < dtViwIndoor.Count; i++)
            {
                // Scans from pi_idx up to dtViwIndoor.Count - 1, so g_RbUnit and g_IndrUnit must
                // hold at least that many entries. A unit matches when its branch is on the same
                // dan and its group number there is pi_idx + 1.
                if (g_RbUnit[i].CurrentDan == i_MainDan &&
                    g_IndrUnit[i].DanGrNo[i_MainDan] == (pi_idx + 1))
                {
                    if (wi_Kind == OTPUT_TYPE.Matching_Future)
                    {
                        if (g_IndrUnit[i].FutureFlag == OTPUT_TYPE.Matching_Future)
                        {
                            b_unit = true;

                            break;
                        }
                    }
                    else
                    {
                        //제네럴실내기가 없으면 표출
                        if (g_IndrUnit[i].FutureFlag == 0)
                        {
                            b_unit = true;

                            break;
                        }
                    }
                }
            }

            return b_unit;
        }

        /// <summary>
        /// 급수응기 표출 가능한 실내기 시스템 부터 적용
        /// </summary>
        /// <param name="pdt_Indoors"></param>
        /// <param name="pi_SupplyNozzle"></param>
        /// <returns></returns>
        public DataTable Make_SupplyRealIndoor(ref DataTable pdt_Indoors, int pi_SupplyNozzle)
        {
            // p_List holds, for this call only, how many non-future rows have been seen per
            // rounded capacity code. A row is copied when that running count is still within
            // pi_SupplyNozzle. Example: a limit of 2 and three rows with the same capacity copies
            // the first two and skips the third.
            List<RealUnitsNos> p_List = new List<RealUnitsNos>();
            DataTable pdt_Rtn = CM.Make_SupplyRb4Indoors();

            for (int i = 0; i < pdt_Indoors.Rows.Count; i++)
            {
                // Because && short-circuits, future rows are neither copied nor counted against
                // the nozzle limit.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoors.Rows[i]["FutureFlag"].ToString()) == 0 &&
                    SupplyRealIndoors(pdt_Indoors.Rows[i], ref p_List) <= pi_SupplyNozzle)
                {
                    DataRow dr_Row = pdt_Rtn.NewRow();

                    // Values are copied by position, so the table from CM.Make_SupplyRb4Indoors
                    // must line up column for column with the indoor table.
                    dr_Row.ItemArray = pdt_Indoors.Rows[i].ItemArray;

                    pdt_Rtn.Rows.Add(dr_Row);

                    // The change is written into the caller's table, so copied rows are marked
                    // with Supply 0 there as well.
                    pdt_Indoors.Rows[i]["Supply"] = 0;
                }
            }

            return pdt_Rtn;
        }

        /// <summary>
        /// Returns the running count of rows whose capacity code, rounded to capacity precision,
        /// equals this row's. The first occurrence returns 1, the second 2, and so on.
        /// </summary>
        private int SupplyRealIndoors(DataRow wdtRow, ref List<RealUnitsNos> p_List)
        {
            bool b_ModelCD = false;
            int i_UnitsNos = 0;
            // Rounding through formatstdDegitDouble makes codes that differ only beyond display
            // precision share one counter.
            double d_ModelCD = uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                ClsSTC_GLB.STC_GLB.Cnvrt_Double(wdtRow["INDR_ModelCD"].ToString()));
            int i_Size = p_List.Count;

            for (int i = 0; i < i_Size; i++)
            {
                if (uc.formatstdDegitDouble(enm_Preference.enm_Capacity,
                    p_List[i].INDR_ModelCD) == d_ModelCD)
                {
                    // The entry is copied out, incremented and stored back. This is the pattern
                    // needed when RealUnitsNos is a value type.
                    RealUnitsNos p_Tmp = p_List[i];

                    p_Tmp.Nos++;

                    i_UnitsNos = p_Tmp.Nos;
                    p_List[i] = p_Tmp;

                    b_ModelCD = true;

                    break;
                }
            }

            if (!b_ModelCD)
            {
                // A capacity code seen for the first time starts its own entry with a count of 1.
                RealUnitsNos p_Tmp = default(RealUnitsNos);

                p_Tmp.INDR_ModelCD = d_ModelCD;
                p_Tmp.Nos = 1;

                i_UnitsNos = p_Tmp.Nos;
                p_List.Add(p_Tmp);
            }

            return i_UnitsNos;
        }

        #endregion

        /// <summary>
        /// True only in heat-recovery mode when this unit's branch is a type_4 on the given dan and
        /// owns group pi_idx + 1, and RB_Mconnect points to another unit. Example: pi_idx 0 with
        /// RB_Mconnect 3 gives true, while RB_Mconnect 0 or 1 gives false.
        /// </summary>
        public bool IsRb4JointPipeLine(int pi_idx, int pi_Dan)
        {
            //data연결RB4인덱스조인RB4단수

            bool b_redcer_chk = false;

            if (gi_HrFlag == 1)
            {
                if (g_RbUnit[pi_idx].CurrentDan == pi_Dan &&
                                g_RbUnit[pi_idx].RBinfo == REFRIGERANT_BRANCH.type_4 &&
                                g_RbUnit[pi_idx].RbDanInfo == (pi_idx + 1) &&
                                g_RbUnit[pi_idx].RB_Mconnect > 0 &&
                                g_RbUnit[pi_idx].RB_Mconnect != pi_idx + 1)
                {
                    b_redcer_chk = true;
                }
            }

            return b_redcer_chk;
        }

        /// <summary>
        /// Works in two steps. First it decides from the SP_UpModelCD thresholds whether a pump-up
        /// supply model is needed. Then it picks a model column by heat-recovery flag, piping
        /// count, brand and outdoor type flag. SP_Model is replaced only when the chosen column
        /// holds a non-blank value.
        /// </summary>
        private _PipeDia Change_SPModel(_PipeDia p_Pdia, _TtlIndrModelCD pd_Val)
        {
            bool b_Do = false;
            double d_SP = 0;
            double d_SPInch = 0;

            //기준값 이상일 경우 펌프업급수
            if (Utils._dtR_PipeB != null)
            {
                // Only SP_UpModelCD is tested for existence. SP_UpModelCD_D is read under the same
                // guard, so a table with the first column must also carry the second.
                if(Utils._dtR_PipeB.Table.Columns.Contains("SP_UpModelCD") == true)
                {
                    d_SP = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB["SP_UpModelCD"].ToString());
                    d_SPInch = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtR_PipeB["SP_UpModelCD_D"].ToString());
                }

                // Both thresholds must be positive; otherwise the pump-up flag stays false and
                // plain or type-driven columns are chosen.
                if (d_SP > 0 && d_SPInch > 0)
                {
                    double d_HorSP = d_SP;

                    // The thresholds cross over. NosV of 1 switches the horizontal threshold to
                    // the _D value, and NosH of 1 switches the vertical one. Example: SP 10, _D 8,
                    // NosV 1 and NosH 0 give a horizontal threshold of 8 and a vertical one of 10.
                    if (pd_Val.NosV == 1) { d_HorSP = d_SPInch; }

                    double d_VerSP = d_SP;

                    if (pd_Val.NosH == 1) { d_VerSP = d_SPInch; }

                    //냉매배관을 더한 값
                    double d_Hol = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Val.Hol);
                    double d_Ver = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, pd_Val.Ver);

                    // Each sum is tested against the other axis's threshold, using >=. Continuing
                    // the example: Hol 9 fails against 10, but Ver 8 reaches 8, so the pump-up
                    // flag becomes true.
                    if (d_Hol >= d_VerSP || d_Ver >= d_HorSP)
                    {
                        b_Do = true;
                    }
                }
            }

            _PipeDia pdia_Tmp = p_Pdia;
            if (Utils._dtR_PipeB != null)
            {
                string s_SP_Model = "";

                #region 급수정보 

                int i_brand = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());
                int sFlag = DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());

                // Defaults to 3 and becomes 2 when either piping value is 2. Only heat-recovery
                // mode uses it, to choose between the SP_ and SP3_ column families.
                int i_2nd3rd = 3;

                if (pd_Val.Ver_piping == 2 || pd_Val.Hol_piping == 2)
                {
                    i_2nd3rd = 2;
                }

                // Outside heat-recovery mode, the piping count is ignored and the columns match
                // the heat-recovery count-2 case.
                if (gi_HrFlag == 1)
                {
                    if (i_2nd3rd == 2)
                    {
                        // For each of the two named brands, the pump-up flag or outdoor type flag
                        // 6 or 7 selects the UpModel column, and anything else selects the plain
                        // Model column. Other brands always use the _X column, whatever the flag.
                        if (i_brand == ENG.BRAND_LG) //엘지 
                        {
                            if (b_Do) 
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_F"].ToString(); }
                            else if (sFlag==6 || sFlag == 7) 
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_F"].ToString(); }
                            else { s_SP_Model = Utils._dtR_PipeB["SP_Model_F"].ToString(); }

                        }
                        else if (i_brand == ENG.BRAND_GHE) //GHE(대우)
                        {
                            if (b_Do)
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                            else if (sFlag == 6 || sFlag == 7)
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                            else { s_SP_Model = Utils._dtR_PipeB["SP_Model_G"].ToString(); }

                        }
                        else { s_SP_Model = Utils._dtR_PipeB["SP_Model_X"].ToString(); }
                    }
                    else
                    {
                        if (i_brand == ENG.BRAND_LG) //엘지 
                        {
                            // In the count-3 family, outdoor type flag 8 selects SP_UpModel_G for
                            // both named brands, and the non-pump-up default for both reads
                            // SP3_Model_F.
                            if (b_Do)
                            { s_SP_Model = Utils._dtR_PipeB["SP3_UpModel_F"].ToString(); }
                            else if (sFlag == 8)
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                            else { s_SP_Model = Utils._dtR_PipeB["SP3_Model_F"].ToString(); }

                        }
                        else if (i_brand == ENG.BRAND_GHE) //GHE(대우)
                        {
                            if (b_Do)
                            { s_SP_Model = Utils._dtR_PipeB["SP3_UpModel_G"].ToString(); }
                            else if (sFlag == 8)
                            { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                            else { s_SP_Model = Utils._dtR_PipeB["SP3_Model_F"].ToString(); }
                        }
                        else { s_SP_Model = Utils._dtR_PipeB["SP3_Model_X"].ToString(); }
                    }
                }
                else
                {
                    if (i_brand == ENG.BRAND_LG) //엘지 
                    {
                        if (b_Do)
                        { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_F"].ToString(); }
                        else if (sFlag == 6 || sFlag == 7)
                        { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_F"].ToString(); }
                        else { s_SP_Model = Utils._dtR_PipeB["SP_Model_F"].ToString(); }

                    }
                    else if (i_brand == ENG.BRAND_GHE) //GHE(대우)
                    {
                        if (b_Do)
                        { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                        else if (sFlag == 6 || sFlag == 7)
                        { s_SP_Model = Utils._dtR_PipeB["SP_UpModel_G"].ToString(); }
                        else { s_SP_Model = Utils._dtR_PipeB["SP_Model_G"].ToString(); }
                    }
                    else { s_SP_Model = Utils._dtR_PipeB["SP_Model_X"].ToString(); }
                }

                #endregion

                // A blank or whitespace-only column leaves the incoming SP_Model unchanged.
                if (s_SP_Model.Trim() != "")
                {
                    pdia_Tmp.SP_Model = s_SP_Model;
                }
            }

            return pdia_Tmp;
        }

        /// <summary>
        /// TTL이 기준값 이상일 경우 Dan에 해당하는 SP_Model을 비교 및 변경
        /// </summary>
        /// <param name="p_IndrUnit"></param>
        /// <param name="pi_dan"></param>
        /// <param name="pd_Val"></param>
        /// <returns></returns>
        private _PipeDia CompareAndChange_SPModel(IndoorPipeUnit p_IndrUnit, int pi_dan, _TtlIndrModelCD pd_Val)
        {
            // Starts from pipe slot 2 of the given dan and returns it unchanged for outdoor type
            // flags 6, 7 and 8. For other flags, the SP model is reconsidered only when the dan's
            // total Hol + Ver reaches Rer_TC. Example: Rer_TC 100 with Hol 60 and Ver 45 gives
            // 105, which triggers the change.
            _PipeDia rtn_Pdia = p_IndrUnit.PipeDiameter[pi_dan][2];

            int sFlag = DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            if (sFlag != 6 && sFlag != 7 && sFlag != 8)
            {
                double d_vh = 0;
                d_vh = p_IndrUnit.TtlModelCD[pi_dan].Hol + p_IndrUnit.TtlModelCD[pi_dan].Ver;
                // The comparison uses <=, so a total exactly equal to Rer_TC also triggers the SP
                // model change.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(gdtRow_Outdoor["Rer_TC"].ToString()) <= d_vh )
                {
                    // The threshold uses the unit's own TtlModelCD, while the column choice inside
                    // Change_SPModel uses pd_Val.
                    rtn_Pdia = Change_SPModel(rtn_Pdia, pd_Val);
                }
            }

            return rtn_Pdia;
        }

        /// <summary>
        /// RB4 연결시 첫번째 실내기의 B배관경 적용
        /// </summary>
        /// <param name="pi_idx"></param>
        /// <param name="p_PipeDia"></param>
        /// <returns></returns>
        private _PipeDia Change_PPDia_B_RBallIndoor(int pi_idx, _PipeDia p_PipeDia)
        {
            // Only the first unit changes, and only when an RB4 connection is being drawn. Every
            // other call returns the diameters it was given.
            _PipeDia pdia_Tmp = p_PipeDia;

            if (pi_idx == 0 && IsConnectRb4_Draw())
            {
                // A Piping preference of 1 selects the _ft diameter set; any other value selects
                // the plain set.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                {
                    pdia_Tmp.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                    pdia_Tmp.Dia_Gas = Utils.ps_PipeBGas_ft;
                    pdia_Tmp.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                }
                else
                {
                    pdia_Tmp.Dia_Liquid = Utils.ps_PipeBLiquid;
                    pdia_Tmp.Dia_Gas = Utils.ps_PipeBGas;
                    pdia_Tmp.Dia_Discharge = Utils.ps_PipeBDsc;
                }

                // Marks the pipe as type B. Draw_PipeDiaDiff_PressSnsrKit tests this marker before
                // labelling.
                pdia_Tmp.PpType = "B";
            }

            return pdia_Tmp;
        }

        /// <summary>
        /// Acts only for unit 0 and only when gb_PSSneed is set, so calling it for every unit draws
        /// once. With a header, it draws only the outdoor reducer label. Without a header, slot
        /// I_pipe at dan I_dan must be type B; it then may draw an indoor supply label and always
        /// tries the outdoor label.
        /// </summary>
        public void Draw_PipeDiaDiff_PressSnsrKit(int pi_Idx)
        {
            if (gb_PSSneed && pi_Idx == 0)
            {
                //헤더_실내기_단별
                string s_ReducerModel = ConstCs.S_Empty;

                if (this.IsConnectHeaderatDraw())
                {
                    if (gi_OutdrNos > 1)
                    {
                        // Several outdoor units use the branch reducer column, and a single
                        // outdoor unit uses Outdr1_Reducer. An empty result from Set_ReducerData
                        // draws nothing.
                        s_ReducerModel = Set_ReducerData(Utils._dtR_PipeB["OutdrBrn_Reducer"].ToString());

                        if (s_ReducerModel != "")
                        {
                            s_ReducerModel = "(" + s_ReducerModel + ")";
                            // The label starts 1.2 outdoor-bias widths left of gi_BiasX, plus 2,
                            // and sits 2 above the bias row. The non-header branch uses the same x
                            // without the -2 on y.
                            int i_x = ((int)(gi_BiasX - (1.2 * gi_OutDrBiasX2))) + 2;
                            int i_y = gi_BiasY + (gi_PosBias) - 2;

                            // The brush is chosen from the label text itself.
                            System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                            _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                                (float)i_x,
                                (float)i_y);

                            // DXF output receives the same text at the same coordinates as the
                            // screen, so any change to the position must be made in both calls.
                            DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                        }
                    }
                    else
                    {
                        s_ReducerModel = Set_ReducerData(Utils._dtR_PipeB["Outdr1_Reducer"].ToString());

                        if (s_ReducerModel != "")
                        {
                            s_ReducerModel = "(" + s_ReducerModel + ")";

                            SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                            // With one outdoor unit, the label sits 5 right of the outdoor unit's
                            // right edge and 4 below the middle of the first indoor unit.
                            int i_x = gi_OutDrBiasX + gi_OutdrWidth + 5;
                            int i_y = g_IndrUnit[0].Location.Y + (g_IndrUnit[0].Height / 2) + 4;

                            System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                            _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                                (float)i_x,
                                (float)i_y);
                            DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);

                        }
                    }

                }
                else
                {


                    if (g_IndrUnit[pi_Idx].PipeDiameter[ConstCs.I_dan][ConstCs.I_pipe].PpType == "B")

                    {

                        // An indoor supply label needs more than one indoor unit and a positive
                        // supply location at I_dan.
                        if (g_IndrUnit.Length != 0x01 && g_IndrUnit[pi_Idx].SPInfo[ConstCs.I_dan] > 0)
                        {
                            //연결용량이 기준 미만이거나 급수모델이 같을때 급수표시 
                            bool boolConct = false;

                            // Below an ActConnect of 100, the supply label is always shown. At 100
                            // or more, it is shown only when the unit's SP_Model equals the
                            // brand's plain supply model.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActConnect"].ToString()) < 100)
                            {
                                boolConct = true;
                            }
                            else
                            {
                                string sSP = Utils._dtR_PipeB["SP_Model_F"].ToString();
                                // A brand value of 1 switches the reference model from the _F
                                // column to the _G column.
                                int iIsLg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,
                                Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                                //대우 및 기타
                                if (iIsLg == 1)
                                {
                                    sSP = Utils._dtR_PipeB["SP_Model_G"].ToString();
                                }


                                // An empty reference model never matches, which also keeps an
                                // empty SP_Model from counting as equal.
                                if (sSP != "" && sSP == g_IndrUnit[pi_Idx].PipeDiameter[ConstCs.I_dan][ConstCs.I_pipe].SP_Model)
                                {
                                    boolConct = true;
                                }
                            }

                            if (boolConct)
                            {
                                //실내기_급수심볼
                                s_ReducerModel = Set_ReducerData(Utils._dtR_PipeB["Indr1stBrn_Reducer"].ToString());

                                if (s_ReducerModel != "")
                                {
                                    s_ReducerModel = "(" + s_ReducerModel + ")";
                                    SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                                    // Right-aligns the label just left of the supply image, whose
                                    // centre is at gi_BiasX, and places it half the image height
                                    // below the bias row.
                                    int i_x = gi_BiasX - (g_SPImage.Width / 2) - (int)sizeF.Width;
                                    int i_y = gi_BiasY + (g_SPImage.Height / 2);

                                    System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                                    _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                                        (float)i_x,
                                        (float)i_y);
                                    DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);

                                }
                            }
                        }

                        if (gi_OutdrNos > 1)
                        {
                            s_ReducerModel = Set_ReducerData(Utils._dtR_PipeB["OutdrBrn_Reducer"].ToString());

                            if (s_ReducerModel != "")
                            {
                                s_ReducerModel = "(" + s_ReducerModel + ")";
                                int i_x = ((int)(gi_BiasX - (1.2 * gi_OutDrBiasX2))) + 2;
                                int i_y = gi_BiasY + gi_PosBias;

                                System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                                _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                                    (float)i_x,
                                    (float)i_y);


                                DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                            }
                        }
                        else
                        {
                            s_ReducerModel = Set_ReducerData(Utils._dtR_PipeB["Outdr1_Reducer"].ToString());

                            if (s_ReducerModel != "")
                            {
                                s_ReducerModel = "(" + s_ReducerModel + ")";

                                int i_x = gi_OutDrBiasX + gi_OutdrWidth + 5;
                                int i_y = g_IndrUnit[0].Location.Y + (g_IndrUnit[0].Height / 2) + 4;

                                System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                                _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                                    (float)i_x,
                                    (float)i_y);


                                DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Skips future units and units with no stored indoor diameters. s_IndrPP holds the unit's
        /// own gas [0] and liquid [1] diameters, and labels mark where the connected pipe differs.
        /// Types 30001 and 30002 with DX kit kind 1 compare only the liquid line of pipe slots 0
        /// and 2. All types except 30005 compare gas and liquid of slot 0.
        /// </summary>
        public void Draw_PipeDiaDiff_Indoor(int pi_Idx)
        {
            //data 실내기 인덱스

            DataAccess_Class dacc = new DataAccess_Class();

            if (g_IndrUnit[pi_Idx].FutureFlag == OTPUT_TYPE.Matching_Future) { return; }

            int i_dan = g_IndrUnit[pi_Idx].CurrentDan;

            //실내기의 가스라인, 액라인 차이관경

            string[] s_IndrPP = dacc.Get_Indoor_PipeDis(
                ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[pi_Idx].INDR_Model));

            // An empty gas entry means no diameter data for the model, so nothing is labelled.
            if (s_IndrPP[0].ToString().Trim() == ConstCs.S_Empty)
            {
                return;
            }

            string[] s_Pipe = new string[0x02];

            int i_indrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_IndrUnit[pi_Idx].INDR_Type);

            if (i_indrType == 30001 || i_indrType == 30002)
            {
                if (dacc.Get_DXKitKind(g_IndrUnit[pi_Idx].INDR_Model) == 1)
                {
                    //실내기의 현재냉매방향
                    if (g_IndrUnit[pi_Idx].PipeDiameter.Count > i_dan)
                    {
                        s_Pipe[1] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][0].Dia_Liquid;
                        s_Pipe[0] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][0].Dia_Gas;
                    }

                    s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                    s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);


                    // Only the liquid line is compared for these kits, so a gas difference
                    // produces no label here.
                    if (s_IndrPP[1] != s_Pipe[1])
                    {
                        string s_ReducerModel = "(" + Set_ReducerData(s_Pipe[1], s_IndrPP[1]) + ")";

                        //실내기의 액라인 차이관경 표시
                        int i_x = g_DxkPos[pi_Idx].X + 20;
                        SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);
                        // The screen label sits 2 below one text height under the kit position,
                        // and the DXF copy is moved to 8 below.
                        int i_y = g_DxkPos[pi_Idx].Y + (int)sizeF.Height + 2;

                        System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                        _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y);
                        i_y = g_DxkPos[pi_Idx].Y + (int)sizeF.Height + 8;

                        DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                    }

                    //실내기의 현재냉매방향
                    if (g_IndrUnit[pi_Idx].PipeDiameter.Count > i_dan)
                    {
                        s_Pipe[1] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][2].Dia_Liquid;
                        s_Pipe[0] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][2].Dia_Gas;
                    }

                    s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                    s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);

                    if (s_IndrPP[1] != s_Pipe[1])
                    {
                        string s_ReducerModel = "(" + Set_ReducerData(s_Pipe[1], s_IndrPP[1]) + ")";

                        //실내기의 액라인 차이관경 표시
                        int i_x = g_DxkPos[pi_Idx].X - 5;
                        SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);
                        int i_y = g_DxkPos[pi_Idx].Y + (int)sizeF.Height + 2;

                        System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                        _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y);
                        i_y = g_DxkPos[pi_Idx].Y + (int)sizeF.Height + 8;
                        DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                    }

                }
            }
            else
            {
                if (i_indrType != 30005)
                {
                    if (g_IndrUnit[pi_Idx].PipeDiameter.Count > i_dan)
                    {
                        s_Pipe[1] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][0].Dia_Liquid;
                        s_Pipe[0] = g_IndrUnit[pi_Idx].PipeDiameter[i_dan][0].Dia_Gas;
                    }

                    s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                    s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);

                    // A label appears when either line differs, and it holds only the differing
                    // lines.
                    if (s_IndrPP[0] != s_Pipe[0] || s_IndrPP[1] != s_Pipe[1])
                    {
                        string s_ReducerModel = ConstCs.Brace_StLeft;

                        //실내기의 액라인 차이관경 표시
                        if (s_IndrPP[1] != s_Pipe[1])
                        {
                            s_ReducerModel += Set_ReducerData(s_Pipe[1], s_IndrPP[1]);
                        }

                        //실내기의 가스라인 차이관경 표시
                        if (s_IndrPP[0] != s_Pipe[0])
                        {
                            // Liquid comes first. A separator in the local group style is inserted
                            // only when a liquid part is already present, so a lone gas difference
                            // has no leading separator.
                            if (s_ReducerModel == ConstCs.Brace_StLeft)
                            {
                                s_ReducerModel = s_ReducerModel + Set_ReducerData(s_Pipe[0], s_IndrPP[0]);
                            }
                            else
                            {
                                s_ReducerModel = s_ReducerModel + Utils.ConvertLocalGroupSeparator(",") + Set_ReducerData(s_Pipe[0], s_IndrPP[0]);
                            }
                        }

                        s_ReducerModel += ConstCs.Brace_StRit;

                        SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                        // Right-aligns the label 4 left of the indoor unit and 4 below its
                        // vertical middle.
                        int i_x = g_IndrUnit[pi_Idx].Location.X - (int)sizeF.Width - 4;
                        int i_y = g_IndrUnit[pi_Idx].Location.Y + (g_IndrUnit[pi_Idx].Height / 2) + 4;

                        System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                        _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y);
                        DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                    }
                }
            }
        }

        /// <summary>
        /// Runs only when a header is connected. The header diameters come from the first unit's
        /// total capacity on G_RB0 and its HdrInfo. Each line where the header diameter is smaller
        /// than the unit's pipe gets a reducer entry.
        /// </summary>
        public void Draw_PipeDiaDiff_Header()
        {
            if (IsConnectHeaderatDraw())
            {
                DataAccess_Class dacc = new DataAccess_Class();
                // The inch-of-material preference decides whether diameters are parsed as
                // fractions or as decimals.
                int i_InchOfMaterail = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[POINT.P_InchOfMt]].ToString());

                double d_SumOfIndrCost = Calc_SumIndoorModelCD(g_IndrUnit[0], ConstCs.G_RB0);

                string[] s_HeaderPipe = dacc.Get_Header_PipeDia(d_SumOfIndrCost, g_IndrUnit[0].HdrInfo);

                string[] s_Pipe = new string[0x03];
                double[] d_Pipe = new double[0x03];
                double[] d_PPipe = new double[0x03];

                if (gi_HrFlag == 1)
                {
                    // Heat-recovery mode compares liquid, discharge and gas of slot 2 on dan 0.
                    s_Pipe[0] = g_IndrUnit[0].PipeDiameter[0][2].Dia_Liquid;
                    s_Pipe[1] = g_IndrUnit[0].PipeDiameter[0][2].Dia_Discharge;
                    s_Pipe[2] = g_IndrUnit[0].PipeDiameter[0][2].Dia_Gas;

                    // Fraction strings are converted to decimals so the size comparison is numeric
                    // rather than textual.
                    if (i_InchOfMaterail == ENG.Fraction)
                    {
                        d_Pipe[0] = uc.fraction2decimal(s_Pipe[0]);
                        d_Pipe[1] = uc.fraction2decimal(s_Pipe[1]);
                        d_Pipe[2] = uc.fraction2decimal(s_Pipe[2]);

                        d_PPipe[0] = uc.fraction2decimal(s_HeaderPipe[0]);
                        d_PPipe[1] = uc.fraction2decimal(s_HeaderPipe[1]);
                        d_PPipe[2] = uc.fraction2decimal(s_HeaderPipe[2]);
                    }
                    else
                    {
                        d_Pipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[0]);
                        d_Pipe[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[1]);
                        d_Pipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[2]);

                        d_PPipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[0]);
                        d_PPipe[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[1]);
                        d_PPipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[2]);
                    }

                    // Only a header smaller than the unit's pipe needs a reducer. Equal or larger
                    // header sizes produce no label.
                    if (d_PPipe[0] < d_Pipe[0] || d_PPipe[1] < d_Pipe[1] || d_PPipe[2] < d_Pipe[2])
                    {
                        s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                        s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);
                        s_Pipe[2] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[2]);

                        string s_ReducerModel = ConstCs.Brace_StLeft;

                        // Entries follow the order liquid, discharge, gas, with a separator before
                        // every entry except the first.
                        for (int i = 0; i < 3; i++)
                        {
                            if (d_PPipe[i] < d_Pipe[i])
                            {
                                if (s_ReducerModel == ConstCs.Brace_StLeft)
                                {
                                    s_ReducerModel = s_ReducerModel + Set_ReducerData(s_Pipe[i], s_HeaderPipe[i]);
                                }
                                else
                                {
                                    s_ReducerModel = s_ReducerModel + Utils.ConvertLocalGroupSeparator(",") + Set_ReducerData(s_Pipe[i], s_HeaderPipe[i]);
                                }
                            }
                        }

                        s_ReducerModel += ConstCs.Brace_StRit;

                        SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                        // The label sits 15 left of the stored pipe point and one text height plus
                        // 5 below it.
                        int i_x = g_IndrUnit[0].PipeDiameter[0][2].X - (int)sizeF.Width - 15;
                        int i_y = g_IndrUnit[0].PipeDiameter[0][2].Y + (int)sizeF.Height + 5;

                        System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                        _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                            (float)i_x,
                            (float)i_y);
                        DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                    }
                }
                else
                {
                    // Without heat recovery there is no discharge line, so dan 1 slot 2 supplies
                    // only liquid and gas.
                    s_Pipe[0] = g_IndrUnit[0].PipeDiameter[1][2].Dia_Liquid;
                    s_Pipe[1] = ConstCs.S_Empty;
                    s_Pipe[2] = g_IndrUnit[0].PipeDiameter[1][2].Dia_Gas;

                    if (i_InchOfMaterail == ENG.Fraction)
                    {
                        d_Pipe[0] = uc.fraction2decimal(s_Pipe[0]);
                        // The discharge values are zeroed and the comparison below skips index 1,
                        // so the discharge line can never add an entry.
                        d_Pipe[1] = 0;
                        d_Pipe[2] = uc.fraction2decimal(s_Pipe[2]);

                        d_PPipe[0] = uc.fraction2decimal(s_HeaderPipe[0]);
                        d_PPipe[1] = uc.fraction2decimal(s_HeaderPipe[1]);
                        d_PPipe[2] = uc.fraction2decimal(s_HeaderPipe[2]);
                    }
                    else
                    {
                        d_Pipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[0]);
                        d_Pipe[1] = 0;
                        d_Pipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[2]);

                        d_PPipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[0]);
                        d_PPipe[1] = 0;
                        d_PPipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[2]);
                    }

                    if (d_PPipe[0] < d_Pipe[0] || d_PPipe[2] < d_Pipe[2])
                    {
                        s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                        s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);
                        s_Pipe[2] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[2]);

                        string s_ReducerModel = ConstCs.Brace_StLeft;

                        if (d_PPipe[0] < d_Pipe[0])
                        {
                            s_ReducerModel = s_ReducerModel + Set_ReducerData(s_Pipe[0], s_HeaderPipe[0]);
                        }

                        if (d_PPipe[2] < d_Pipe[2])
                        {
                            if (s_ReducerModel == ConstCs.Brace_StLeft)
                            {
                                s_ReducerModel = s_ReducerModel + Set_ReducerData(s_Pipe[2], s_HeaderPipe[2]);
                            }
                            else
                            {
                                s_ReducerModel = s_ReducerModel + Utils.ConvertLocalGroupSeparator(",") + Set_ReducerData(s_Pipe[2], s_HeaderPipe[2]);
                            }
                        }

                        s_ReducerModel += ConstCs.Brace_StRit;

                        SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                        int i_x = g_IndrUnit[0].PipeDiameter[1][2].X - (int)sizeF.Width - 15;
                        int i_y = g_IndrUnit[0].PipeDiameter[1][2].Y + (int)sizeF.Height + 5;

                        System.Drawing.Brush brush_Tmp =Change_Reducer_Brush(s_ReducerModel);

                        _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                            (float)i_x,
                            (float)i_y);
                        DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                    }
                }

            }
        }

        /// <summary>
        /// Mirrors Draw_PipeDiaDiff_Header for the first refrigerant branch. It fetches the RB4
        /// diameters required for the branch's connected capacity and labels every line where the
        /// requirement is smaller than the branch's own pipe.
        /// </summary>
        public void Draw_PipeDiaDiff_Rb4()
        {
            if (IsConnectRb4_Draw())
            {

                DataAccess_Class dacc = new DataAccess_Class();
                int i_InchOfMaterail = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[POINT.P_InchOfMt]].ToString());
                int i_Dan = 0;
                double d_HrRbTTLModelCD = 0;

                // Starts from the total capacity connected to branch 0. The out values are filled
                // by the call but are not read later in this method.
                double d_SumOfMRbIndrCost = Sum_eachRbCnnctdModelCD(0, out i_Dan, out d_HrRbTTLModelCD);

                if (g_RbUnit[0].RBinfo == REFRIGERANT_BRANCH.type_4)
                {
                    if (g_RbUnit[0].RB_Mconnect > 0)
                    {
                        // When a type_4 branch has RB_Mconnect 1, the joined capacity JoinModelCD
                        // replaces the summed capacity in the diameter lookup.
                        if (g_RbUnit[0].RB_Mconnect == 1)
                        {
                            d_SumOfMRbIndrCost = g_RbUnit[0].JoinModelCD;
                        }
                    }
                }

                // The lookup also takes the outdoor type, the branch type and the shut-off valve
                // flag, so the same capacity can map to different diameters.
                string[] s_HeaderPipe =
                    dacc.Get_RB4_PipeDia(Utils._dtRowOutdoor["OutDR_Type"].ToString(),  //대표외부기모델명(냉방)
                    d_SumOfMRbIndrCost, g_RbUnit[0].RBinfo, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                string[] s_Pipe = new string[0x03];
                double[] d_Pipe = new double[0x03];
                double[] d_PPipe = new double[0x03];

                s_Pipe[0] = g_RbUnit[0].PipeDiameter.Dia_Liquid;
                s_Pipe[1] = g_RbUnit[0].PipeDiameter.Dia_Discharge;
                s_Pipe[2] = g_RbUnit[0].PipeDiameter.Dia_Gas;

                if (i_InchOfMaterail == ENG.Fraction)
                {
                    d_Pipe[0] = uc.fraction2decimal(s_Pipe[0]);
                    d_Pipe[1] = uc.fraction2decimal(s_Pipe[1]);
                    d_Pipe[2] = uc.fraction2decimal(s_Pipe[2]);

                    d_PPipe[0] = uc.fraction2decimal(s_HeaderPipe[0]);
                    d_PPipe[1] = uc.fraction2decimal(s_HeaderPipe[1]);
                    d_PPipe[2] = uc.fraction2decimal(s_HeaderPipe[2]);
                }
                else
                {
                    d_Pipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[0]);
                    d_Pipe[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[1]);
                    d_Pipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_Pipe[2]);

                    d_PPipe[0] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[0]);
                    d_PPipe[1] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[1]);
                    d_PPipe[2] = ClsSTC_GLB.STC_GLB.Cnvrt_Double(s_HeaderPipe[2]);
                }

                if (d_PPipe[0] < d_Pipe[0] || d_PPipe[1] < d_Pipe[1] || d_PPipe[2] < d_Pipe[2])
                {
                    s_Pipe[0] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[0]);
                    s_Pipe[1] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[1]);
                    s_Pipe[2] = uc.ConvertDecimalSeparator_PPDia(s_Pipe[2]);

                    string s_ReducerModel = ConstCs.Brace_StLeft;

                    // Entries follow the order liquid, discharge, gas, as in the header label.
                    for (int i = 0; i < 3; i++)
                    {
                        if (d_PPipe[i] < d_Pipe[i])
                        {
                            if (s_ReducerModel == ConstCs.Brace_StLeft)
                            {
                                s_ReducerModel = s_ReducerModel + Set_ReducerData(s_Pipe[i], s_HeaderPipe[i]);
                            }
                            else
                            {
                                s_ReducerModel = s_ReducerModel + Utils.ConvertLocalGroupSeparator(",") + Set_ReducerData(s_Pipe[i], s_HeaderPipe[i]);
                            }
                        }
                    }

                    s_ReducerModel += ConstCs.Brace_StRit;

                    SizeF sizeF = _g.MeasureString(s_ReducerModel, g_fntPP);

                    // Right-aligns the label 5 left of gi_BiasX and half a text height below
                    // gi_BiasY.
                    int i_x = gi_BiasX - (int)sizeF.Width - 5;
                    int i_y = gi_BiasY + ((int)sizeF.Height / 2);
                    System.Drawing.Brush brush_Tmp = Change_Reducer_Brush(s_ReducerModel);

                    _g.DrawString(s_ReducerModel, g_fntPP, brush_Tmp,
                        (float)i_x,
                        (float)i_y);
                    DXF_MLTEXT(s_ReducerModel, g_fntPP, brush_Tmp, i_x, i_y, AngleConst.Zero);
                }
            }
        }

        /// <summary>
        /// Replaces both reducer tables with fresh ones from the data-access classes and blanks the
        /// first two port strings. gs_PortSP must already hold at least two entries.
        /// </summary>
        public void Clear_ReducerDataTable()
        {
            DataAccessIF_Class dacc_IF = new DataAccessIF_Class();

            gdt_Reducer = DA.Make_ReducerDataTable();

            gdt_ReducerKit = dacc_IF.Make_ReducerKitData();

            gs_PortSP[0] = String.Empty;
            gs_PortSP[1] = String.Empty;
        }
    }
}

/*
 * Checks the piping lengths of the current outdoor system against the limits stored for its
 * outdoor model. Each violation is written as a row through Ins_PpLengthErr, after the rows from
 * the previous run are deleted. CheckPipeLengthError is the entry point. It validates the raw
 * input through PipeLengthInput, reads the outdoor spec row, and compares indoor lengths, their
 * spread, the total, outdoor segment sums, and header, RB and DX-kit lengths against every nonzero
 * limit. It also rebuilds the outdoor-to-indoor totals, then runs the refrigerant charge check and
 * the shut-off valve check. The form fields g_IndrPipeLength, g_OutdrPipeLength, g_IndrUnit and
 * g_RbUnit must already be filled in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using NewVRF.Modure;
using NewVRF.CustomTool;
using ClosedXML;
namespace NewVRF.Forms
{
    public partial class Piping_Form : Base_Form
    {
        #region 배관길이 error check
        /// <summary>
        /// 실외기 배관길이 Error Check
        /// </summary>
        /// <returns></returns>
        private bool CheckPipeLengthError()
        {
            // Nothing is rechecked unless the lengths were marked as changed; an unchanged layout
            // counts as valid.
            if (!gb_PLngthChange)
            {
                return true;
            }

            bool tb_rtn = true;
            int ti_BussbarIdx = 0;
            double td_PLngth = 0;
            int ti_i = 0;
            // Old error rows are deleted first, so the table holds only the rows this run inserts.
            ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PpLengthErr();
            int ti_BusIdx;

            // A nonzero result means the raw input itself is invalid, and ti_BusIdx says which
            // kind of input failed.
            ti_BussbarIdx = PipeLengthInput(out ti_BusIdx);

            // Path checks are meaningless when the input is bad, so only one input error row is
            // written before returning.
            if (ti_BussbarIdx != 0)
            {
                tb_rtn = false;
                // 배관길이 입력 검증에서의 오류.
                // 따라서 배관경로의 오류는 검증 할 수 없으므로, Return
                int ti_Value = 0;
                int ti_Code = 0;
                // The sign picks the code. For example, -3 gives code 2 with value 3, and 4 gives
                // code 1 with value 3, because positive results are one-based.
                if (ti_BussbarIdx < 0)
                {
                    ti_Code = 2;
                    ti_Value = -ti_BussbarIdx;
                }
                else
                {
                    ti_Code = 1;
                    ti_Value = ti_BussbarIdx - 1;
                }
                int ti_Ename = 1;
                // A ti_BusIdx of 1 reports error kind 19 instead of kind 1.
                if (ti_BusIdx == 1)
                {
                    ti_Ename = 19;
                }
                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(ti_Ename, ti_Code, ti_Value, "");
                // The flag is cleared even on this error exit, so the same bad input is not
                // checked again until it changes.
                gb_PLngthChange = false;
                return tb_rtn;
            }

            // Key : no.HPC (실외기모델의 조합묶음)
            string tstrModel = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // Each row is one outdoor unit in the model's combination, so the row count below is
            // the outdoor unit count.
            DataTable tdt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(tstrModel);
            // This exit returns false without writing an error row and without clearing
            // gb_PLngthChange.
            if (tdt.Rows.Count == 0) // 3227번 모델자체가 성립할수 없는 경우
            { return false; }
            
            // The outdoor unit count decides which g_OutdrPipeLength segments are summed in the
            // checks below.
            int ti_OutdrCount = tdt.Rows.Count;
            // outdoor pipe length Over Error Check
            double dtemp1 = 0;
            // tdt is reused for the spec row. Int32.Parse throws if the model string is not an
            // integer, and Rows[0] must exist.
            tdt =  ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(Int32.Parse(tstrModel));
            // Each limit column is skipped when its value is 0, which works as "no limit" in every
            // check below.
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_a"].ToString());
            //배관길이(a) : 배관길이(실외기-1번째열-실내기) <= 배관길이(a)
            if (dtemp1 != 0 && g_dtViwIndr.Count > 1)
            {

                // ti_i counts violations per check. Only the first five are inserted, and the
                // sixth stops the loop before its insert.
                ti_i = 0;
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {                                  
                    // When a header is drawn and gi_HrFlag is 0, the header pipe length
                    // (PipeCLength[1] of unit 0) is taken off each indoor length. For example, 40
                    // minus 10 gives 30, which passes a limit of 35.
                    if (_drawP.IsConnectHeaderatDraw() && gi_HrFlag == 0)
                    {
                        // The measured value is rounded down while the limit is only formatted,
                        // both by the length preference. The error row stores the indoor position
                        // i and the limit as text.
                        if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, g_IndrPipeLength[i] - ClsSTC_GLB.STC_GLB.Cnvrt_Double(g_IndrUnit[0].PipeCLength[1])) >
                            UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                        {
                            tb_rtn = false;
                            ti_i++;
                            if (ti_i > 5)
                            {
                                break;
                            } 
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(4, 1, i, dtemp1.ToString());
                        }
                    }
                    else
                    {
                        // Without a header, the whole indoor path length is compared with limit a.
                        if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, g_IndrPipeLength[i]) >
                        UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                        {
                            tb_rtn = false;
                            ti_i++;
                            if (ti_i > 5)
                            {
                                break;
                            }
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(4, 1, i, dtemp1.ToString());
                        }
                    }
                }
            }
            
             // Maximum length difference error check
             // Branch A Error value에 따른 E-Error Index 18
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_Diff"].ToString());
            // The index of the shortest indoor path must be valid and inside g_IndrPipeLength
            // before it is used as the base.
            if (dtemp1 != 0 && gi_MinPlengthIndrIdx >= 0 && g_IndrPipeLength.Count > gi_MinPlengthIndrIdx && g_dtViwIndr.Count > 1)
            {
                ti_i = 0;
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // Each unit is measured against the shortest path. For lengths 20, 55 and 30
                    // with minimum index 0, the differences are 0, 35 and 10, so only unit 1 fails
                    // a limit of 30.
                    double td_dif = g_IndrPipeLength[i] - g_IndrPipeLength[gi_MinPlengthIndrIdx];

                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_dif) >
                        UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                    {
                        tb_rtn = false;
                        ti_i++;
                        if (ti_i > 5)
                        {
                            break;
                        }
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(18, 1, i, dtemp1.ToString());
                    }
                }
            }

            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_Total"].ToString());
            //배관길이의 합 : sum(배관길이(실외기-1,1열-실내기)) <= 배관길이(길이합)
            if (dtemp1 != 0)
            {

                // gd_TtlPPLength is the total piping length, reported once as error kind 2 with
                // value 0.
                if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, gd_TtlPPLength) >
                    UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                {
                    tb_rtn = false;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(2, 1, 0, dtemp1.ToString());
                }
            }

            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_abc"].ToString());
            // 배관길이(a~d+실내기) : 배관길이(실외기-1열-실내기) <= 배관길이(a~d+실내기)
            if (dtemp1 != 0)
            {
                // The outdoor part of the path grows with the unit count. One unit uses segment 0,
                // two or three use 0+1, and four or more use 0+1+5. For example, two units with
                // segments 5 and 3 give 8, and an indoor length of 40 makes 48.
                if (ti_OutdrCount == 1)
                {
                    td_PLngth = g_OutdrPipeLength[0];
                }
                else if (ti_OutdrCount == 2 || ti_OutdrCount == 3)
                {
                    td_PLngth = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                }
                else
                {
                    td_PLngth = g_OutdrPipeLength[0] + g_OutdrPipeLength[1] + g_OutdrPipeLength[5];
                }


                ti_i = 0;
                
                
                // The in-memory totals and the stored rows for this outdoor index are cleared,
                // because the loop rebuilds one entry per indoor unit.
                Utils.OutdrAndIndrDistances_J5L.Clear();
                ClsSTC_GLB.STC_GLB.mgo_Dba.Del_D_OutdtIndrTotal(Utils._dtRowOutdoor["Outdr_Index"].ToString());
                // The unit preference decides how pLgth is stored. A value of 0 treats lengths as
                // metres and derives feet; any other value treats them as feet and derives metres.
                int ti_StdUnit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
                // Unlike the other loops, this one never breaks, so every indoor unit gets its
                // total even after five errors are recorded.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth + g_IndrPipeLength[i]) >
                        UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                    {
                        tb_rtn = false;
                        ti_i++;
                        if (ti_i <= 5)
                        {
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(3, 1, i, dtemp1.ToString());
                        }
                    }

                    double pLgth = td_PLngth + g_IndrPipeLength[i];
                    
                    //outdoor & Indoor total length add
                    Utils.SetTotalLengthOutdrAndIndr(g_IndrUnit[i].INDR_Model, g_IndrUnit[i].INDR_Index, pLgth);


                    double mDec = 0;
                    double ftDec = 0;
                    if (ti_StdUnit == 0)
                    {
                        mDec = pLgth;
                        ftDec = UC.m2ftDec(pLgth);
                    }
                    else
                    {
                        mDec = UC.ftDec2mDec(pLgth);
                        ftDec = pLgth;
                    }

                    // Both metric and imperial forms of the total are stored per indoor unit for
                    // this outdoor index.
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_OutdtIndrTotal(Utils._dtRowOutdoor["Outdr_Index"].ToString(), g_IndrUnit[i].INDR_Index, g_IndrUnit[i].INDR_Model, mDec, ftDec);
                }
                // The height-difference check is measured from the PSS unit when one is needed,
                // otherwise from the unit with the longest path. Neither helper changes tb_rtn,
                // since both return true.
                if (gb_PSSneed == true)
                { tb_rtn &= Check_HiLow_PrssKit(td_PLngth); }
                else
                { tb_rtn &= Check_HighLow_Lngest(td_PLngth); }
            }
          
            // The minimum-length check uses the same outdoor segment sum as the abc check above.
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_Min"].ToString());
            //배관길이(a~d + 실내기) <= : 배관길이(실외기-1열-실내기) >= 배관길이(a~d + 실내기)
            if (dtemp1 != 0)
            {

                if (ti_OutdrCount == 1)
                {
                    td_PLngth = g_OutdrPipeLength[0];
                }
                else if (ti_OutdrCount == 2 || ti_OutdrCount == 3)
                {
                    td_PLngth = g_OutdrPipeLength[0] + g_OutdrPipeLength[1];
                }
                else
                {
                    td_PLngth = g_OutdrPipeLength[0] + g_OutdrPipeLength[1] + g_OutdrPipeLength[5];
                }

                ti_i = 0;
                // The sum is rounded up before the comparison, so a length that only falls short
                // in hidden digits passes. Units with FutureFlag 1 are skipped.
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    // 자관배관일 경우에는 자관길이 체크를 위한 별도로 Error를 발생시키지 않는다.
                    if (g_IndrUnit[i].FutureFlag != 1 && 
                        UC.formatStdDegitRoundUp(enm_Preference.enm_Length, td_PLngth + g_IndrPipeLength[i]) <
                        UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                    {
                        tb_rtn = false;
                        ti_i++;
                        if (ti_i > 5)
                        {
                            break;
                        }
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(8, 1, i, dtemp1.ToString());
                    }
                }
            }  

            // (d) 배관길이 : 배관길이(실외기 - 3열) <= 배관길이(d)
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_cde"].ToString());
            if (dtemp1 != 0)
            {
                int ti_Idx = 0;
                if (ti_OutdrCount == 1)
                {
                    td_PLngth = g_OutdrPipeLength[0];
                    ti_Idx = 1;
                }
                else
                {
                    bool tb_done = false;
                    // Outdoor segments 1 up to the unit count are checked, and only the first one
                    // over limit d is recorded, with its segment index.
                    for (int i = 1; i <= ti_OutdrCount; i++)
                    {
                        if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, g_OutdrPipeLength[i]) >
                            UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                        {
                            tb_rtn = false;
                            tb_done = true;
                            ti_Idx = i;
                            break;
                        }
                    }
                    if (tb_done)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(5, 2, ti_Idx, dtemp1.ToString());  // reference = d
                    }
                }
            }

            // (f) 배관길이 : 배관길이(실외기 - 3열 4열 합) <= 배관길이(f)
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_df"].ToString());
            if(dtemp1 != 0)
            {
                // With three outdoor units, the pairs 2+4 and 3+4 are checked. With four, the
                // pairs 1+5, 2+5, 3+6 and 4+6 are checked. The value argument records which pair
                // failed.
                if (ti_OutdrCount == 3)
                {
                    td_PLngth = g_OutdrPipeLength[2] + g_OutdrPipeLength[4];
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) > dtemp1)
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 2, dtemp1.ToString());  // reference = f
                    }

                    td_PLngth = g_OutdrPipeLength[3] + g_OutdrPipeLength[4];
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) >
                    UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 3, dtemp1.ToString());  // reference = f
                    }
                }
                else if (ti_OutdrCount == 4)
                {
                    td_PLngth = g_OutdrPipeLength[1] + g_OutdrPipeLength[5]; //3열의 배관청축-1
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) > dtemp1)
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 1, dtemp1.ToString());  // reference = f
                    }

                    td_PLngth = g_OutdrPipeLength[2] + g_OutdrPipeLength[5]; //3열의  배관청측-2
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) > dtemp1)
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 2, dtemp1.ToString());  // reference = f
                    }

                    td_PLngth = g_OutdrPipeLength[3] + g_OutdrPipeLength[6]; //4열의 배관청측-1
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) > dtemp1)
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 3, dtemp1.ToString());  // reference = f
                    }

                    td_PLngth = g_OutdrPipeLength[4] + g_OutdrPipeLength[6]; //4열의 배관청측-2
                    if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) > dtemp1)
                    {
                        tb_rtn = false;
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(6, 2, 4, dtemp1.ToString());  // reference = f
                    }
                }
            }
             
            //Header unit 사용시 
            dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(tdt.Rows[0]["Lmt_PipeLength_b"].ToString());
            // This is a minimum, not a maximum. The header length (or outdoor segment 0 when no
            // header is drawn) is rounded up and must not fall below limit b. It is only checked
            // with more than one indoor unit.
            if (dtemp1 != 0 && g_IndrUnit.Length > 1)
            {
                if (_drawP.IsConnectHeaderatDraw())
                {
                    td_PLngth = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[1].ToString());

                }
                else
                {
                    td_PLngth = g_OutdrPipeLength[0];
                }

                if (UC.formatStdDegitRoundUp(enm_Preference.enm_Length, td_PLngth) <
                    UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                {
                    tb_rtn = false;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(9, 2, 1, dtemp1.ToString());
                }

            }

            // This branch applies only when gi_HrFlag is 1. The limit used here comes from the
            // unit preference rather than the spec row.
            if (gi_HrFlag == 1)
            {
                int ti_StdUnit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
                if (ti_StdUnit == 1)
                {
                    dtemp1 = 3.2815;
                }
                else
                {
                    dtemp1 = 1;
                }

                if (dtemp1 != 0)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        // The check applies only to RB units with RBinfo 2 that connect to a
                        // different unit. RB_Mconnect is one-based, so i + 1 is the unit itself.
                        if (g_RbUnit[i].RBinfo == 2 && g_RbUnit[i].RB_Mconnect > 0 && g_RbUnit[i].RB_Mconnect != (i + 1))
                        {

                            // The pipe length is read from the same-indexed indoor unit at the RB
                            // unit's CurrentDan stage.
                            td_PLngth = UC.CnvertStdLemgth(g_IndrUnit[i].PipeCLength[g_RbUnit[i].CurrentDan].ToString());

                            if (UC.formatStdDegitRoundDown(enm_Preference.enm_Length, td_PLngth) >
                                UC.formatstdDegitDouble(enm_Preference.enm_Length, dtemp1))
                            {
                                tb_rtn = false;
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(14, 1, i, dtemp1.ToString());
                                // Only the first RB violation is reported.
                                break;
                            }

                        }
                    }
                }
            }

            double[] dSpecLimit;
            double td_Dxlimit = 0.0;
            
            #region DX kit
            // Indoor units attached through a DX kit, pressure-equalizing kit or EV kit are
            // checked against that kit's own limits. Entry 0 of the kit limits caps each DX
            // segment, and entry 1 caps the connection length.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (CM.Is_External_DxKit_Type(g_IndrUnit[i].INDR_Type) == true)
                {
                    int tiKitKind = DA.Get_DXKitKind(g_IndrUnit[i].INDR_Model);
                    if (tiKitKind == 2) // Means DX kit 
                    {
                        dSpecLimit = DA.Get_DXPipeLimit(g_IndrUnit[i].INDR_Model);
                        td_PLngth = UC.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        List<string> pipeLngth = g_IndrUnit[i].PipeDXLength;

                        // Each DX segment is checked against entry 0. Segments 1 and 3 also have
                        // the kit connection length PipeDLngth added and are checked against entry
                        // 1. The first failure ends this unit's checks.
                        for (int j = 0; j < pipeLngth.Count; j++)
                        {
                            td_Dxlimit = UC.CnvertStdLemgth(pipeLngth[j]);

                            if (dSpecLimit[0] > 0 && dSpecLimit[0] < td_Dxlimit)
                            {
                                tb_rtn = false;
                                dtemp1   = dSpecLimit[0];
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(16, 1, i, dtemp1.ToString());
                                break;
                            }

                            if (j == 1 || j == 3)
                            {
                                td_Dxlimit = td_Dxlimit + td_PLngth;
                                if (dSpecLimit[1] > 0 && dSpecLimit[1] < td_Dxlimit)
                                {
                                    tb_rtn = false;
                                    dtemp1 = dSpecLimit[1];
                                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(15, 1, i, dtemp1.ToString());
                                    break;
                                }
                            }
                        }
                    }
                    else if (tiKitKind == 1) //Means PrssrEquKit
                    {
                        dSpecLimit = DA.Get_DXPipeLimit(g_IndrUnit[i].INDR_Model);
                        td_PLngth = UC.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);
                        
                        // This break leaves the loop over all indoor units, so units after the
                        // first failing kit are not checked.
                        if (dSpecLimit[1] > 0 && dSpecLimit[1] < td_PLngth)
                        {
                            tb_rtn = false;
                            dtemp1 = dSpecLimit[1];
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(15, 1, i, dtemp1.ToString());
                            break;
                        }
                    }
                }
                else if (DA.Is_Connect_EVKit(g_IndrUnit[i].INDR_Model))
                {
                    string indrModel = g_IndrUnit[i].INDR_Model;
                    dSpecLimit = DA.Get_DXPipeLimit(indrModel);
                    // EV-kit units are checked only when FutureFlag is 0. This break also ends the
                    // whole unit loop.
                    if (g_IndrUnit[i].FutureFlag == 0)  //자관배관(자유유로) 일 땐 기본 배관과 연결부가 없기 때문에 에러 체크를 하지 않는다.
                    {
                        td_PLngth = UC.CnvertStdLemgth(g_IndrUnit[i].PipeDLngth);

                        if (dSpecLimit[1] > 0 && dSpecLimit[1] < td_PLngth)
                        {
                            tb_rtn = false;
                            dtemp1 = dSpecLimit[1];
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(15, 1, i, dtemp1.ToString());
                            break;
                        }
                    }
                }
            }
            #endregion

            #region Calc_Warring 냉매추가량 체크
            // The charge check runs even when length errors were found, so the refrigerant totals
            // shown are always refreshed. Its result is combined with tb_rtn.
            tb_rtn &= Calc_Refrigerant_Charge();
            #endregion

            #region Check 밸브
            // CheckShutOffErr returns true when it finds an error, the opposite sense of the other
            // checks.
            if (CheckShutOffErr())
            {
                tb_rtn = false;
            }
            #endregion

            // The flag is cleared so the same layout is not checked again until the lengths
            // change.
            gb_PLngthChange = false;
            return tb_rtn;
        }
         
        /// <summary>
        /// 히피류전일 경우 밸브설치 제조사 배관제한 체크
        /// </summary>
        private bool CheckShutOffErr()
        {
            // tb_rtn here means "an error was found". It stays false unless the series is V2 with
            // R32 refrigerant.
            bool tb_rtn = false;
            


            if (Utils._Series == enm_Series.V2.ToString() && Utils._Refrigerant == enm_Refrigerant.R32.ToString())
            {
                if (gi_HrFlag == 1 && g_RbUnit != null)
                {
                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        var unit = g_RbUnit[i];
                        // Every RB unit's nozzle number and model are logged before the error
                        // scan.
                        Utils.WriteLog(string.Format("unit.NozzleNo={0}, unit.RbModel={1}", unit.NozzleNo, unit.RbModel), false);
                    }

                    for (int i = 0; i < g_RbUnit.Length; i++)
                    {
                        var unit = g_RbUnit[i];
                        // RB units with HasError add an error row when RBinfo is 0 or a nozzle
                        // number is set. These rows do not change the return value.
                        if (g_RbUnit[i].HasError)
                            if (unit.RBinfo == 0 || (unit.RBinfo != 0 && unit.NozzleNo != 0))
                                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(25, 30, i, unit.NozzleNo.ToString());
                    }
                }

                if (_drawP.SovUsageState(enm_SovImplementation.BuiltInOutdoorUnit) == enm_SovUsageState.Enabled)
                {
                    // The indoor units are passed as a new list. A true result means the built-in
                    // shut-off valve check failed, which is recorded and raised on
                    // gb_DrawPipingErr.
                    tb_rtn = _drawP.checkShutOffRef("-1", new List<IndoorPipeUnit>(g_IndrUnit));
                    if (tb_rtn == true)
                    {
                        ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(20, 40, -1, string.Empty);
                        gb_DrawPipingErr = tb_rtn;
                    }
                }

                if (_drawP.gdt_R32Option != null)
                {
                    DataTable tdt_tmp = _drawP.gdt_R32Option;
                    string strFilter = "R32Safe = {0}";
                    // Only option rows for the shut-off valve category are read. The err column is
                    // a flag set, so one row can add several error rows, kinds 20 to 24.
                    foreach (System.Data.DataRow row in tdt_tmp.Select(string.Format(strFilter, Utils.StringAdd(enm_R32Safe.ShutValve.ToString()))))
                    {
                        enm_R32SOErr err = (enm_R32SOErr)ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["err"].ToString());
                        if ((err & enm_R32SOErr.Leak) == enm_R32SOErr.Leak)
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(20, 20, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString()), string.Empty);

                        if ((err & enm_R32SOErr.ExpNos) == enm_R32SOErr.ExpNos)
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(21, 20, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString()), string.Empty);

                        if ((err & enm_R32SOErr.NG) == enm_R32SOErr.NG)
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(22, 20, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString()), string.Empty);

                        if ((err & enm_R32SOErr.Unsupported) == enm_R32SOErr.Unsupported)
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(23, 20, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString()), string.Empty);

                        if ((err & enm_R32SOErr.Conflict) == enm_R32SOErr.Conflict)
                            ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(24, 20, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Index"].ToString()), string.Empty);

                        // Any nonzero flag value, even one outside the five tested, marks the
                        // result as an error.
                        if ((int)err > 0)
                            tb_rtn = true;
                    }
                }
                if (tb_rtn == true)
                {
                    gb_DrawPipingErr = tb_rtn;
                }
            }
            return tb_rtn;
        }

       

        #region check(a~d) 및 (e) 단독pump(parallel connection kit) pipe length difference 체크
        /// <summary>
        /// (e) 배관길이 Error
        /// </summary>
        /// <param name="pd_OutrPP"></param>
        /// <returns></returns>
        private bool Check_HighLow_Lngest(double pd_OutrPP)
        {
            bool tb_PLngthOk = true;
            // The check is skipped when the outdoor unit's Position is 1.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString()) != 1)
            {
                double dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                // If the outdoor segment plus the longest indoor path is shorter than the height
                // difference, error 17 is recorded. The method still returns true.
                if (pd_OutrPP + g_IndrPipeLength[gi_MaxPlengthIndrIdx] < dtemp1)
                {
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(17, 1, gi_MaxPlengthIndrIdx, "");
                }
            }
            return tb_PLngthOk;
        }

        /// <summary>
        /// (e) = 0 이상 로그 입력으로 에러 메시지 별도 출력 하지 않고, 단독max pp length불일치 오류 메시지 출력
        /// </summary>
        /// <param name="pd_OutrPP"></param>
        /// <returns></returns>
        private bool Check_HiLow_PrssKit(double pd_OutrPP)
        {
            bool tb_PLngthOk = true;
            // The same height check is measured from the PSS unit, and only when a PSS index
            // exists. It also always returns true.
            if (gb_PSSneed == true && gi_PSSidx >= 0)
            {
                double dtemp1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                if (pd_OutrPP + g_IndrPipeLength[gi_PSSidx] < dtemp1)
                {
                    // PSS 기준으로  변경 2011-09-26
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(17, 1, gi_PSSidx, ""); // 실외기 배관길이 (e) error
                }
            }
            return tb_PLngthOk;
        }
        #endregion

        #region Calc Refrigerant Charge
        /// <summary>
        /// 냉매충전체크
        /// </summary>
        /// <returns></returns>
        private bool Calc_Refrigerant_Charge()
        {
            bool b_Rtn = true;
            // The pipe-diameter totals are prepared before both charge calculations below.
            set_PipeDia2TPipeLength();
            gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
            // The RB unit addition goes into both the base charge and the plus-fuct charge, so it
            // cancels out of their difference.
            double d_Temp = getRBUnitRefAdd();
            gd_TotalRefg += d_Temp;
            double td_fuctRefg = gCF_Piping.Calc_RefrigerantChargePlusFuct();
            td_fuctRefg += d_Temp;

         


            double dRefChegVal = gCF_Piping.get_RefrgCheckVal_RunningOutdoor(); 
            dg_CheckRefgBase = dRefChegVal;
            // For a base of 10, plus-fuct 12 and RB addition 1: gd_TotalRefg is 11, td_fuctRefg is
            // 13 and gd_fuctRefg is 2. A check value of 15 gives dg_CheckRefg of 13.
            gd_fuctRefg = td_fuctRefg - gd_TotalRefg;
            dg_CheckRefg = dRefChegVal - (td_fuctRefg - gd_TotalRefg);
            
               
            // The limit is only enforced when the running outdoor check value is positive. For a
            // check value of 12 and td_fuctRefg of 13, error 7 is recorded with 12 as the limit.
            if (dg_CheckRefgBase > 0)
            {
                dRefChegVal = UC.formatstdDegitDouble(enm_Preference.enm_Weight, dRefChegVal);
                td_fuctRefg = UC.formatstdDegitDouble(enm_Preference.enm_Weight, td_fuctRefg);

                if (dRefChegVal > 0 && td_fuctRefg > dRefChegVal)
                {
                    b_Rtn = false;
                    ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_PpLengthErr(7, -119, -1, dRefChegVal.ToString());
                }
            }            
            return b_Rtn;
        }
        #endregion

        #endregion
    }
}

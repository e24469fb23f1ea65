/*
 * Draws reducer marks and shut-off valve symbols on the piping diagram, each one to both the
 * screen Graphics `_g` and the DXF output. The reducer routines follow one path: fetch a reducer
 * table through DataAccessIF_Class, filter it by pipe kind and diameter (using the mm or ft
 * column, chosen by the "Piping" preference), turn each matching row's xIndex into text with
 * Set_ReducerData, and join the texts with make_Reducer_Mark. Header reducers read a key table
 * that Make_rmHraderKey creates and set_Header_Keys fills. The shut-off routines work out a centre
 * point from the shared layout fields (gi_BiasX, gi_Pwidth, gi_PHeight and others) and draw a
 * four-point bow-tie polygon. Some of them return that centre, which the caller can pass to the
 * draw_LeadShutOff* routines to draw a lead line and get a text rectangle. The _PipeDia helpers
 * copy, swap and fill gas/liquid/discharge diameter triples taken from the row-indexed g_IndrUnit
 * and g_RbUnit arrays.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        /********* RBM Reducer *******/
        private void Disp_RBMulti_Reducer(int pi_1stIdx, int pi_RbMaxDan)
        {
            // Draws one reducer mark beside each indoor row under the RB multi unit at pi_1stIdx.
            // Rows are scanned forward from pi_1stIdx and the scan stops at the first row whose
            // group number at its current dan is not pi_1stIdx + 1. The reducer table is fetched
            // once for this unit's port count and model; if it has no rows, nothing is drawn.
            DataAccessIF_Class dcf = new DataAccessIF_Class();
            // In this template, {0} is the pipe kind (1 for gas, 2 for liquid in this method) and
            // {1} is the diameter text. When the Piping preference is 1, the PipeDia_ft column is
            // matched instead of PipeDia.
            string filter = "Pipe_Kind = {0} And PipeDia = {1}";
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                filter = "Pipe_Kind = {0} And PipeDia_ft = {1}";

            // The port count from the first unit's RBinfo drives both the reducer lookup and the
            // occupancy-port calculation for every row in the loop.
            int li_RbPortNos = CM.Get_RbMulti_PortNos(g_RbUnit[pi_1stIdx].RBinfo);
            System.Data.DataTable ldt_Rdcer = dcf.Get_RbUnit_Reducer(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), li_RbPortNos, g_RbUnit[pi_1stIdx].RbModel);

            //Display Reducer Mark
            if (ldt_Rdcer.Rows.Count > 0)
            {
                // g_IndrUnit and g_RbUnit are indexed in parallel here, so g_IndrUnit needs at
                // least as many entries as g_RbUnit.
                for (int didx = pi_1stIdx; didx < g_RbUnit.Length; didx++)
                {
                    // The current dan of the RB unit in this row selects both the group number and
                    // the diameter set read below.
                    int li_CrDan = g_RbUnit[didx].CurrentDan;

                    // A row with an empty DanGrNo is skipped without ending the scan; only a row
                    // belonging to a different group ends it, through the break.
                    if (g_IndrUnit[didx].DanGrNo.Count > 0)
                    {
                        if (g_IndrUnit[didx].DanGrNo[li_CrDan] != (pi_1stIdx + 1)) break;

                        // A mark is produced only when the occupancy port comes back as 4; any
                        // other value leaves the row unmarked.
                        int li_Port = CM.Get_Occupacy_Port(li_RbPortNos,
                                                            g_IndrUnit[didx].INDR_ModelCD,
                                                            Utils._dtRowOutdoor["OutDR_Type"].ToString(),
                                                            Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor)
                                                        );

                        //Display
                        if (li_Port == 4)
                        {
                            // Slots are filled crosswise: pass i = 0 (gas, kind 1) writes slot 1,
                            // and pass i = 1 (liquid, kind 2) writes slot 0. The finished mark
                            // therefore lists the liquid reducer before the gas reducer.
                            string[] ls_RdMark = new string[2] { "", "" };
                            // Entry 0 of the row's diameter triple at its current dan is used for
                            // both gas and liquid.
                            NewVRF._PipeDia lt_PipeDia = g_IndrUnit[didx].PipeDiameter[li_CrDan][0];
                            for (int i = 0; i < 2; i++)
                            {
                                int i_temp = 0;
                                if (i == 0) i_temp = 1;

                                int li_Temp = i + 1;
                                string ls_Temp = lt_PipeDia.Dia_Gas;
                                // In mm mode (Piping = 0), the diameter first goes through
                                // ConvertDecimalSeparator_PPDia so that it matches the table text;
                                // in ft mode the raw string is used.
                                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                    ls_Temp = uc.ConvertDecimalSeparator_PPDia(lt_PipeDia.Dia_Gas);

                                // The gas filter is built on every pass and is replaced by the
                                // liquid filter when li_Temp is 2.
                                string ls_filter = string.Format(filter, li_Temp, Utils.StringAdd(ls_Temp));
                                if (li_Temp == 2)
                                {
                                    ls_Temp = lt_PipeDia.Dia_Liquid;
                                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                        ls_Temp = uc.ConvertDecimalSeparator_PPDia(lt_PipeDia.Dia_Liquid);

                                    ls_filter = string.Format(filter, li_Temp, Utils.StringAdd(ls_Temp));
                                }

                                // Only the first matching row is used; if nothing matches, the
                                // slot stays "" and is left out of the mark.
                                System.Data.DataRow[] dr = ldt_Rdcer.Select(ls_filter);
                                if (dr.Length > 0)
                                {
                                    ls_RdMark[i_temp] = Set_ReducerData(dr[0]["xIndex"].ToString());
                                }
                            }//end of for

                            // An empty result means neither gas nor liquid matched, so nothing is
                            // drawn for this row.
                            string _RdMark = make_Reducer_Mark(ls_RdMark);
                            if (_RdMark != "")
                            {
                                // The base point is the right edge of the RB box: the pipe columns
                                // up to pi_RbMaxDan, plus the RB width. The row index sets Y.
                                int _RdiCx = gi_BiasX + gi_Pwidth * pi_RbMaxDan + gi_Rbwidth;
                                int _RdiCy = gi_BiasY + gi_PHeight * didx;

                                int li_Dan = 0;
                                // What_Number_Rbmulti8 gives a zero-based position, made one-based
                                // here, and reports in li_Dan the count used as the spacing
                                // divisor below.
                                int li_RbNo = What_Number_Rbmulti8(didx, out li_Dan) + 1;
                                int _RdX = _RdiCx - 35;
                                // The first unit sits 35 px left of the base. Later units step
                                // left by equal integer gaps. Example: gi_Rbwidth 100, unit width
                                // 20, li_Dan 3, li_RbNo 2 gives (100-20-20)/2*1 = 30, so X =
                                // base-30-10 = base-40, then +5 below.
                                if (li_RbNo != 1)
                                    _RdX = _RdiCx - (gi_Rbwidth - 20 - g_RbUnit[pi_1stIdx].Size.Width) / (li_Dan - 1) * (li_RbNo - 1) - 10;

                                // The +5 nudge applies to both the first-unit and the stepped
                                // positions.
                                _RdX += 5;
                                int _RdY = _RdiCy + 4;

                                // The same text and coordinates go to the screen and to the DXF
                                // multiline text, so both outputs stay aligned.
                                _g.DrawString(_RdMark, g_fntPP, g_RedBrush, (float)_RdX, (float)_RdY);
                                DXF_MLTEXT(_RdMark, g_fntPP, g_RedBrush, _RdX, _RdY, 1);
                            }//end of if
                        }//end of if
                    } //end of if
                } //end of for
            } //end of if
        } //end of function
        /************ end of RBM Reducer **********/

        /******* Header Reducer Mark ************/
        private void Disp_Header_Reducer(int pi_HrFlag, DataTable pdt_HderKeys)
        {
            // For each header key row, looks up the header's table row. Then, for every indoor row
            // from the key's index through the last indoor of its group, it draws a three-slot
            // mark (liquid, discharge, gas).
            DataAccessIF_Class dcf = new DataAccessIF_Class();

            // A fixed 100 px is added to each header's stored X position.
            int _TotalHderX = 100;

            string filter = "Pipe_Kind = {0} And PipeDia = {1}";
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                filter = "Pipe_Kind = {0} And PipeDia_ft = {1}";
            }

            // There is one pass per key row; the column names read here are the ones
            // Make_rmHraderKey defines.
            for (int i = 0; i < pdt_HderKeys.Rows.Count; i++)
            {
                int li_Idx = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["index"].ToString());
                // set_Header_Keys stores the summed model code, so it is read back as a double.
                double ls_SMdlcd = STC_GLB.Cnvrt_Double(pdt_HderKeys.Rows[i]["INDR_ModelCD"].ToString());
                int li_HeaderInfo = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["HdrInfo"].ToString());
                int li_Dan = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["Dan"].ToString());
                int li_DanGrNo = STC_GLB.Cnvrt_int(0, pdt_HderKeys.Rows[i]["Dan_Gr"].ToString());

                // The inner loop covers li_Idx through li_LastIdx inclusive.
                int li_LastIdx = Get_GrLastIndoor(li_Dan, li_DanGrNo, g_IndrUnit[li_Idx]).index;
                // _HrCx is set once per key and is then shifted left inside the inner loop, so the
                // shifts add up across rows.
                int _HrCx = (int)g_IndrUnit[li_Idx].HeaderPosInfo.X + _TotalHderX;

                //For detecting Ref Unit is also the Header Dan Unit
                int li_HdFlag = 0;
                // When pi_HrFlag is 1 and the header dan comes before the RB unit's current dan,
                // the RB unit's diameters are used instead of the indoor row's.
                if (pi_HrFlag == 1 && g_IndrUnit[li_Idx].HeaderDan < g_RbUnit[li_Idx].CurrentDan)
                    li_HdFlag = 1;

                // If the header table has no row for this header info and model code, the whole
                // key is skipped.
                DataRow dr = CM.Get_HeaderTable_KeyIndrModeCD(li_HeaderInfo, ls_SMdlcd);
                if (dr != null)
                {
                    // li_ln counts the rows whose reducer table was not empty, whether or not a
                    // mark was drawn; it controls the leftward shift.
                    int li_ln = 0;
                    for (int idx = li_Idx; idx <= li_LastIdx; idx++)
                    {
                        // The query arguments do not depend on idx, so every inner pass gets the
                        // same table.
                        System.Data.DataTable dt = dcf.Get_Header_Reducer(Utils._Series, dr["INDR_ModelCD"].ToString(), li_HeaderInfo);
                        if (dt.Rows.Count > 0)
                        {
                            // Slot order comes from `counter`: liquid (kind 2) goes to slot 0,
                            // discharge (kind 3) to slot 1, and gas (kind 1) to slot 2.
                            string[] ls_RdMark = new string[3] { "", "", "" };
                            // Diameters are read at the header's dan (li_Dan), not at the row's
                            // current dan.
                            NewVRF._PipeDia lt_PipeDia = g_IndrUnit[idx].PipeDiameter[li_Dan][0];
                            if (li_HdFlag == 1)
                                lt_PipeDia = g_RbUnit[idx].PipeDiameter;

                            for (int j = 0; j < 3; j++)
                            {
                                int li_Temp = j + 1;
                                string ls_Temp = "";
                                string ls_filter = "";
                                int counter = 0;

                                switch (j)
                                {
                                    case 0:  //gas
                                        ls_Temp = lt_PipeDia.Dia_Gas;
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            ls_Temp = uc.ConvertDecimalSeparator_PPDia(lt_PipeDia.Dia_Gas);

                                        ls_filter = string.Format(filter, li_Temp, Utils.StringAdd(ls_Temp));
                                        counter = 2;
                                        break;

                                    case 1: //liquid
                                        ls_Temp = lt_PipeDia.Dia_Liquid;
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            ls_Temp = uc.ConvertDecimalSeparator_PPDia(lt_PipeDia.Dia_Liquid);

                                        ls_filter = string.Format(filter, li_Temp, Utils.StringAdd(ls_Temp));
                                        counter = 0;
                                        break;

                                    case 2: //discharge
                                        ls_Temp = lt_PipeDia.Dia_Discharge;
                                        if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 0)
                                            ls_Temp = uc.ConvertDecimalSeparator_PPDia(lt_PipeDia.Dia_Discharge);

                                        ls_filter = string.Format(filter, li_Temp, Utils.StringAdd(ls_Temp));
                                        counter = 1;
                                        break;
                                }

                                System.Data.DataRow[] row = dt.Select(ls_filter);
                                if (row.Length > 0)
                                {
                                    ls_RdMark[counter] = Set_ReducerData(row[0]["xIndex"].ToString());
                                }

                            }//end of for 1

                            int _HrCy = gi_BiasY + gi_PHeight * idx + 5;
                            // Shifts start at the third counted row and accumulate: with li_ln 2 X
                            // moves 10 left, with li_ln 3 another 15, so the fourth row sits 25 px
                            // left of the first.
                            if (li_ln > 1)  //For expanding length
                                _HrCx -= (li_ln * 5);

                            string _RdMark = make_Reducer_Mark(ls_RdMark);
                            if (_RdMark != "")
                            {
                                _g.DrawString(_RdMark, g_fntPP, g_RedBrush, (float)_HrCx, (float)_HrCy);
                                DXF_MLTEXT(_RdMark, g_fntPP, g_RedBrush, _HrCx, _HrCy, 1);
                            }//end of if (_RdMark != "")
                            // The counter increases even when the mark was empty, so later rows
                            // still get shifted.
                            li_ln++;
                        }
                    }//end of for 2
                }//end of if
            }//end of for 3
        }//end of function
        /******* End of Header Reducer Mark ************/

        /******** For AllUnit Display Case *****/
        private string make_Reducer_Mark(string[] ps_RdMark)
        {
            // Joins the non-empty entries in array order inside parentheses, using the localized
            // group separator. Example: {"", "A", "B"} gives "(A<sep>B)". If every entry is "",
            // the result is "".
            string _RdMark = "";
            bool _Tf = false;
            for (int i = 0; i < ps_RdMark.Length; i++)
            {
                if (ps_RdMark[i] != "")
                {
                    _Tf = true;
                    break;
                }
            }

            // The first loop only decides whether any entry is non-empty; the second builds the
            // text.
            if (_Tf == true)
            {
                string temp = "(";
                for (int i = 0; i < ps_RdMark.Length; i++)
                {
                    if (ps_RdMark[i] != "")
                    {
                        // While temp is still just "(", nothing has been added yet, so no leading
                        // separator is written.
                        if (temp != "(")
                            temp += Utils.ConvertLocalGroupSeparator(",");
                        temp += ps_RdMark[i];
                    }
                }
                _RdMark = temp + ")";
            }
            return _RdMark;
        }

        //***** Make DataTable Structure
        private System.Data.DataTable Make_rmHraderKey()
        {
            //1. make DataTable Format
            System.Data.DataTable dt = new System.Data.DataTable("");
            // The column names and order must match what Disp_Header_Reducer reads: index,
            // INDR_ModelCD, HdrInfo, Dan and Dan_Gr.
            dt.Columns.Add("index", typeof(int));
            dt.Columns.Add("INDR_ModelCD", typeof(string));
            dt.Columns.Add("HdrInfo", typeof(int));
            dt.Columns.Add("Dan", typeof(int));
            dt.Columns.Add("Dan_Gr", typeof(int));

            return dt;
        }

        /// <summary>
        /// Appends one key row for indoor pi_idx: its header info, its header dan, and its group
        /// number at that dan. DanGrNo must therefore have an entry at HeaderDan.
        /// </summary>
        private void set_Header_Keys(int pi_idx, double sumModelCD, DataTable pdt_HderKeys)
        {
            int temp = g_IndrUnit[pi_idx].HdrInfo;

            System.Data.DataRow dr = pdt_HderKeys.NewRow();
            dr["index"] = pi_idx;
            dr["INDR_ModelCD"] = sumModelCD;
            dr["HdrInfo"] = temp;
            int li_HdrDan = g_IndrUnit[pi_idx].HeaderDan;
            dr["Dan"] = li_HdrDan;
            dr["Dan_Gr"] = g_IndrUnit[pi_idx].DanGrNo[li_HdrDan];
            pdt_HderKeys.Rows.Add(dr);
        }

        /////  Pipeline Dia. Difference R407 Part Changed Solution
        ///// Adding Next Piping Information
        private NewVRF._PipeDia get_Next_ReducerPipe(int pi_Idx, int pi_Dan, int pi_DanGrNo)
        {
            //1. Find Nextline g_IndrUnit[][]
            NewVRF._PipeDia rst = new NewVRF._PipeDia();
            // Finds the diameters of the next row after pi_Idx in the same group at pi_Dan. Empty
            // gas and liquid strings mean nothing was found. In that case Dia_Discharge keeps its
            // default.
            rst.Dia_Gas = "";
            rst.Dia_Liquid = "";
            // First pass: take the first later row in the group whose SPInfo at this dan is
            // nonzero, and use entry 2 of its triple.
            for (int i = pi_Idx + 1; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].DanGrNo.Count > pi_Dan && g_IndrUnit[i].SPInfo.Count > pi_Dan &&
                    g_IndrUnit[i].DanGrNo[pi_Dan] == pi_DanGrNo 
                    && g_IndrUnit[i].SPInfo[pi_Dan] != 0)   //Not to compare Current Header Unit & Current Nonheader Unit
                {
                    rst.Dia_Gas = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Gas;
                    rst.Dia_Liquid = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Liquid;
                    rst.Dia_Discharge = g_IndrUnit[i].PipeDiameter[pi_Dan][2].Dia_Discharge;
                    break;
                }
            }

            //2. Header Case
            //When 1Dan Branch Can't Find Next One. 
            if (rst.Dia_Gas == "" && rst.Dia_Liquid == "")
            {
                // Second pass runs only when the first pass found nothing. It looks one dan deeper
                // when the row has a group entry there.
                for (int i = pi_Idx + 1; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].DanGrNo.Count > pi_Dan && g_IndrUnit[i].SPInfo.Count > pi_Dan &&
                        g_IndrUnit[i].DanGrNo[pi_Dan] == pi_DanGrNo)
                    {
                        int _Dan = pi_Dan;
                        if (g_IndrUnit[i].DanGrNo.Count > (pi_Dan + 1))
                            _Dan = pi_Dan + 1;

                        // Rows whose header dan equals the dan being examined are passed over.
                        if (g_IndrUnit[i].HeaderDan != _Dan)
                        {
                            // An SPInfo of 100 takes entry 2 and an SPInfo of 0 takes entry 0. Any
                            // other value skips the row, and the search continues.
                            if (g_IndrUnit[i].SPInfo[_Dan] == 100)
                            {
                                rst.Dia_Gas = g_IndrUnit[i].PipeDiameter[_Dan][2].Dia_Gas;
                                rst.Dia_Liquid = g_IndrUnit[i].PipeDiameter[_Dan][2].Dia_Liquid;
                                rst.Dia_Discharge = g_IndrUnit[i].PipeDiameter[_Dan][2].Dia_Discharge;
                                break;
                            }
                            else if (g_IndrUnit[i].SPInfo[_Dan] == 0) //non Header & find The Same Branch HR
                            {
                                rst.Dia_Gas = g_IndrUnit[i].PipeDiameter[_Dan][0].Dia_Gas;
                                rst.Dia_Liquid = g_IndrUnit[i].PipeDiameter[_Dan][0].Dia_Liquid;
                                rst.Dia_Discharge = g_IndrUnit[i].PipeDiameter[_Dan][0].Dia_Discharge;
                                break;
                            }
                        } //end of if header base;
                    } // end of looking
                } // End of looking
            }
            // Callers can test the result with set_PipeDiasTotalPP, which ignores it unless both
            // gas and liquid are non-empty.
            return rst;
        } //end of func

        private NewVRF._PipeDia get_ReducerPipe(int pi_i, NewVRF._PipeDia[] p_PipeDias)
        {
            // Copies entry pi_i into a new value; the "" assignments are overwritten straight
            // away.
            NewVRF._PipeDia rst = new NewVRF._PipeDia();
            rst.Dia_Gas = "";
            rst.Dia_Liquid = "";
            rst.Dia_Gas = p_PipeDias[pi_i].Dia_Gas;
            rst.Dia_Liquid = p_PipeDias[pi_i].Dia_Liquid;
            rst.Dia_Discharge = p_PipeDias[pi_i].Dia_Discharge;

            return rst;
        } //end of func

        //Copy func.  
        private NewVRF._PipeDia[] set_PipeDias(NewVRF._PipeDia[] p_PipeDias)
        {
            // Copies the first three entries field by field into a new array, so p_PipeDias needs
            // at least three entries.
            NewVRF._PipeDia[] rtrst = new NewVRF._PipeDia[3];
            for (int i = 0; i < rtrst.Length; i++)
            {
                rtrst[i].Dia_Gas = p_PipeDias[i].Dia_Gas;
                rtrst[i].Dia_Liquid = p_PipeDias[i].Dia_Liquid;
                rtrst[i].Dia_Discharge = p_PipeDias[i].Dia_Discharge;
            }

            return rtrst;
        }

        private NewVRF._PipeDia[] set_PipeDias_DXKit(int pi_idx, int pi_Dan)
        {
            // Starts from this dan's triple, and takes the next dan's triple instead when that
            // dan's SPInfo is 100.
            NewVRF._PipeDia[] p_PipeDias = set_PipeDias(g_IndrUnit[pi_idx].PipeDiameter[pi_Dan]);
            if (g_IndrUnit[pi_idx].SPInfo.Count > pi_Dan + 1 && g_IndrUnit[pi_idx].SPInfo[pi_Dan + 1]
                == 100)
                p_PipeDias = set_PipeDias(g_IndrUnit[pi_idx].PipeDiameter[pi_Dan + 1]);

            return p_PipeDias;
        }

        private NewVRF._PipeDia[] change_PipeDias(int pi_frm, int pi_To, NewVRF._PipeDia[] p_PipeDias)
        {
            // Returns a copy with entries pi_frm and pi_To swapped; the input array is not
            // changed. Example: with pi_frm 0 and pi_To 2, result[2] = input[0] and result[0] =
            // input[2]. If the two indices are equal, the copy is unchanged.
            NewVRF._PipeDia temp = new NewVRF._PipeDia();
            temp.Dia_Gas = p_PipeDias[pi_To].Dia_Gas;
            temp.Dia_Liquid = p_PipeDias[pi_To].Dia_Liquid;
            temp.Dia_Discharge = p_PipeDias[pi_To].Dia_Discharge;

            NewVRF._PipeDia[] rtrst = set_PipeDias(p_PipeDias);
            for (int i = 0; i < rtrst.Length; i++)
            {
                if (i == pi_To)
                {
                    rtrst[i].Dia_Gas = p_PipeDias[pi_frm].Dia_Gas;
                    rtrst[i].Dia_Liquid = p_PipeDias[pi_frm].Dia_Liquid;
                    rtrst[i].Dia_Discharge = p_PipeDias[pi_frm].Dia_Discharge;
                    break;
                }
            }

            // The saved pi_To values now fill pi_frm, which completes the swap.
            rtrst[pi_frm].Dia_Gas = temp.Dia_Gas;
            rtrst[pi_frm].Dia_Liquid = temp.Dia_Liquid;
            rtrst[pi_frm].Dia_Discharge = temp.Dia_Discharge;

            return rtrst;
        }

        private void set_PipeDiasTotalPP(NewVRF._PipeDia p_PPDia, NewVRF._PipeDia[] p_PipeDias)
        {
            // Writes into entry 1 of the caller's array in place, and only when both gas and
            // liquid are non-empty, i.e. when get_Next_ReducerPipe found a row.
            if (p_PPDia.Dia_Gas != "" && p_PPDia.Dia_Liquid != "")
            {
                p_PipeDias[1].Dia_Gas = p_PPDia.Dia_Gas;
                p_PipeDias[1].Dia_Liquid = p_PPDia.Dia_Liquid;
                p_PipeDias[1].Dia_Discharge = p_PPDia.Dia_Discharge;
            }
        }
        //************* End of Pipeline Dia. Difference R407 Part Changed Solution

        public void Draw_PipeDiaDiff_Outdoor()
        {
            // Draws a mark beside the outdoor unit that lists each outdoor pipe diameter differing
            // from the default. It returns without drawing unless the series is V2 and the
            // combination lookup has at most one row.
            System.Data.DataTable dt = STC_GLB.mgo_Dba.Get_OutdoorCombineName(Utils._dtRowOutdoor["Outdr_Model"].ToString());
            if (gs_Series != enm_Series.V2.ToString())
                return; //do not display in this case
            if (1 < dt.Rows.Count)
                return; //do not display in this case

            string[] ls_PPDias = STC_GLB.mgo_Dba.OutdrPPDia(Utils._dtRowOutdoor["Outdr_Model"].ToString());
            string[] ls_DftDias = null;
            // Piping 0 selects the mm defaults and 1 the ft defaults. Any other value leaves
            // ls_DftDias null, which ends the method below. The defaults are ordered liquid then
            // gas, and ls_PPDias is compared to them position by position.
            switch (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()))   //메터
            {
                case 0:
                    ls_DftDias = new string[2] { Utils.ps_PipeBLiquid , Utils.ps_PipeBGas};
                    break;
                case 1:
                    ls_DftDias = new string[2] { Utils.ps_PipeBLiquid_ft , Utils.ps_PipeBGas_ft };
                    break;
            }

            // The two arrays are compared index by index, so they must have the same length.
            if (ls_PPDias == null || ls_DftDias == null || ls_PPDias.Length != ls_DftDias.Length)
                return;

            string rstDesc = string.Empty;
            for (int i = 0; i < ls_PPDias.Length; i++)
            {
                string tempDesc = string.Empty;
                // Empty outdoor diameters and diameters equal to the default produce no text.
                if (ls_PPDias[i] != string.Empty && ls_PPDias[i] != ls_DftDias[i])
                {
                    tempDesc = Set_ReducerData(ls_DftDias[i], ls_PPDias[i]);
                }

                if (tempDesc != string.Empty)
                {
                    // Parts are joined with a plain ",", unlike make_Reducer_Mark, which uses the
                    // localized separator.
                    rstDesc += ((rstDesc == string.Empty) ? string.Empty : ",") + tempDesc;
                }
            }

            // Drawing happens only when g_DrawMode is 0.
            if (rstDesc == string.Empty || g_DrawMode != 0)
                return;

            rstDesc = string.Format("({0})", rstDesc);
            SizeF LenText = _g.MeasureString(rstDesc, g_fntPP);

            // The text goes 5 px right of the outdoor box, at its vertical middle plus 2 px.
            int _iCx = gi_OutDrBiasX + gi_OutdrWidth + 5;
            int _iCy = gi_OutDrBiasY + gi_Outdrheight / 2 + 2;   // +2 For Text to RB Line

            _g.DrawString(rstDesc, g_fntPP, g_RedBrush, (float)_iCx, (float)_iCy);
            DXF_MLTEXT(rstDesc, g_fntPP, g_RedBrush, _iCx, _iCy, 1);
        }

        public void draw_ShutOffO(int pi_pos, string ps_model, string ps_len, bool pb_err = false, bool pb_red = false)
        {
            // Centre is one outdoor width plus half a pipe column to the right, at gi_BiasY.
            // Position 0 moves the polygon up by gi_PosBias and position 2 moves it down. The
            // labels use the unshifted centre _ic.
            Point _ic = new Point(gi_OutdrWidth + gi_Pwidth / 2, gi_BiasY);
            int _PtX = _ic.X - gi_SOw / 2;
            int _PtY = _ic.Y - gi_SOh / 2;
            switch (pi_pos)
            {
                case 0:
                    _PtY -= gi_PosBias;
                    break;

                case 2:
                    _PtY += gi_PosBias;
                    break;
            }
            // Joined in order TL, BL, TR, BR, the outline crosses itself: two vertical edges
            // joined by diagonals, forming a bow tie.
            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX, _PtY + gi_SOh);
            Point p3 = new Point(_PtX + gi_SOw, _PtY);
            Point p4 = new Point(_PtX + gi_SOw, _PtY + gi_SOh);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);
            // The model label is always drawn; the length label only when ps_len is not empty, and
            // it is passed id 0.
            disp_ModelShutOffH(_ic, ps_model, pb_err);
            if (ps_len != string.Empty)
            {
                disp_LenShutOffH(0, _ic, ps_len, pb_err);
            }
        }

        public Point draw_ShutOffO(bool pb_err = false, bool pb_red = false)
        {
            // The position comes from gi_Position. The shift is applied to the centre itself, so
            // the returned point includes it, unlike the labeled overload.
            int pi_pos = gi_Position;
            int _PtYbias = 0;
            switch (pi_pos)
            {
                case 0:
                    _PtYbias -= gi_PosBias;
                    break;

                case 2:
                    _PtYbias += gi_PosBias;
                    break;
            }

            //Cx, Cy 가 Shut off Cx, Cy 가 됨.. 
            Point _ic = new Point(gi_OutdrWidth + gi_Pwidth / 2, gi_BiasY + _PtYbias);
            int _PtX = _ic.X - gi_SOw / 2;
            int _PtY = _ic.Y - gi_SOh / 2;
            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX, _PtY + gi_SOh);
            Point p3 = new Point(_PtX + gi_SOw, _PtY);
            Point p4 = new Point(_PtX + gi_SOw, _PtY + gi_SOh);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);

            // Returns the centre of the drawn symbol.
            return _ic;
        }

        //Shut Off Y, Header Shut Off
        public Point draw_ShutOffH(int pi_dan, int pi_gyo, bool pb_err = false, bool pb_red = false)
        {
            // X is the centre of the pipe column that GetDrowCo gives, plus the RB width when the
            // spot lies after an RB unit. Y is row pi_gyo - 1. Example: gi_BiasX 10, gi_Pwidth 40,
            // column 2, no RB gives 10 + 80 - 20 = 70.
            Point _ic = new Point(gi_BiasX + gi_Pwidth * GetDrowCo(pi_dan, pi_gyo) - gi_Pwidth / 2 + (IsAfterRbUnit(pi_dan, pi_gyo) ? gi_Rbwidth : 0), gi_BiasY + gi_PHeight * (pi_gyo - 1));

            int _PtX = _ic.X - gi_SOw / 2;
            int _PtY = _ic.Y - gi_SOh / 2;
            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX, _PtY + gi_SOh);
            Point p3 = new Point(_PtX + gi_SOw, _PtY);
            Point p4 = new Point(_PtX + gi_SOw, _PtY + gi_SOh);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);

            return _ic;
        }

        /// <summary>
        /// Labeled form of draw_ShutOffH: same centre and symbol, then the model label and, when
        /// ps_len is not empty, the length label with pi_id.
        /// </summary>
        public void draw_ShutOffH(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false, bool pb_red = false)
        {
            //Cx, Cy 가 Shut off Cx, Cy 가 됨.. (고정되는 위치)
            Point _ic = new Point(gi_BiasX + gi_Pwidth * GetDrowCo(pi_dan, pi_gyo) - gi_Pwidth / 2 + (IsAfterRbUnit(pi_dan, pi_gyo) ? gi_Rbwidth : 0), gi_BiasY + gi_PHeight * (pi_gyo - 1));

            int _PtX = _ic.X - gi_SOw / 2;
            int _PtY = _ic.Y - gi_SOh / 2;
            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX, _PtY + gi_SOh);
            Point p3 = new Point(_PtX + gi_SOw, _PtY);
            Point p4 = new Point(_PtX + gi_SOw, _PtY + gi_SOh);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);
            disp_ModelShutOffH(_ic, ps_model, pb_err);
            if (ps_len != string.Empty)
            {
                disp_LenShutOffH(pi_id, _ic, ps_len, pb_err);
            }
        }

        //Shut Off X
        public Point draw_ShutOffV(int pi_dan, int pi_gyo, bool pb_err = false, bool pb_red = false)
        {
            // The centre is on the column boundary (no half-width offset), half a row above row
            // pi_gyo - 1.
            Point _ic = new Point(gi_BiasX + gi_Pwidth * GetDrowCo(pi_dan, pi_gyo) + (IsAfterRbUnit(pi_dan, pi_gyo) ? gi_Rbwidth : 0), gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);

            // Width and height are swapped here and the points are taken as TL, BR, BL, TR, so the
            // bow tie has horizontal edges, turned 90° from the H symbol.
            int _PtX = _ic.X - gi_SOh / 2;
            int _PtY = _ic.Y - gi_SOw / 2;

            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX + gi_SOh, _PtY + gi_SOw);
            Point p3 = new Point(_PtX, _PtY + gi_SOw);
            Point p4 = new Point(_PtX + gi_SOh, _PtY);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);

            return _ic;
        }

        //Shut Off X
        //For Multi Outdoor
        public Point draw_ShutOffVS(int pi_dan, int pi_gyo, bool pb_err = false, bool pb_red = false)
        {
            //Cx, Cy 가 Shut off Cx, Cy 가 됨..
            Point _ic = new Point(gi_BiasX + gi_Pwidth * GetDrowCo(pi_dan, pi_gyo) + (IsAfterRbUnit(pi_dan, pi_gyo) ? gi_Rbwidth : 0), gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);

            // Same centre as draw_ShutOffV, but the polygon is the unrotated H-style bow tie.
            int _PtX = _ic.X - gi_SOw / 2;
            int _PtY = _ic.Y - gi_SOh / 2;

            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX, _PtY + gi_SOh);
            Point p3 = new Point(_PtX + gi_SOw, _PtY);
            Point p4 = new Point(_PtX + gi_SOw, _PtY + gi_SOh);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);

            return _ic;
        }

        /// <summary>
        /// ver goes to V, s_ver to VS, and head or any other style to H; each returns the symbol
        /// centre.
        /// </summary>
        public Point draw_ShutOff(int pi_dan, int pi_gyo, bool pb_err = false, bool pb_red = false, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            Point _ic;
            switch (pe_dStyle)
            {
                case enm_SODStyle.ver:
                    _ic = draw_ShutOffV(pi_dan, pi_gyo, pb_err, pb_red);
                    break;

                case enm_SODStyle.s_ver:
                    _ic = draw_ShutOffVS(pi_dan, pi_gyo, pb_err, pb_red);
                    break;

                default: //hor
                case enm_SODStyle.head:
                    _ic = draw_ShutOffH(pi_dan, pi_gyo, pb_err, pb_red);
                    break;
            }

            return _ic;
        }

        public void draw_ShutOffV(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false, bool pb_red = false)
        {
            // X here is gi_BiasX + gi_Pwidth * pi_dan, without GetDrowCo or the RB width, unlike
            // the unlabeled draw_ShutOffV.
            Point _ic = new Point(gi_BiasX + gi_Pwidth * pi_dan, gi_BiasY + gi_PHeight * (pi_gyo - 1) - gi_PHeight / 2);

            int _PtX = _ic.X - gi_SOh / 2;
            int _PtY = _ic.Y - gi_SOw / 2;

            Point p1 = new Point(_PtX, _PtY);
            Point p2 = new Point(_PtX + gi_SOh, _PtY + gi_SOw);
            Point p3 = new Point(_PtX, _PtY + gi_SOw);
            Point p4 = new Point(_PtX + gi_SOh, _PtY);

            GraphicsPath path = new GraphicsPath();
            Point[] pts = { p1, p2, p3, p4 };
            path.AddPolygon(pts);
            drawPath(path, pb_err, pb_red);
            DXF_SO(pts, 0f, 0f, 7);
            disp_ModelShutOffV(_ic, ps_model, pb_err);
            if (ps_len != string.Empty)
            {
                disp_LenShutOffV(pi_id, _ic, ps_len, pb_err);
            }
        }

        /// <summary>
        /// There is no labeled VS form, so s_ver also takes the rotated labeled V path.
        /// </summary>
        public void draw_ShutOff(int pi_id, int pi_dan, int pi_gyo, string ps_model, string ps_len, bool pb_err = false, bool pb_red = false, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            switch (pe_dStyle)
            {
                case enm_SODStyle.ver:
                case enm_SODStyle.s_ver:
                    draw_ShutOffV(pi_id, pi_dan, pi_gyo, ps_model, ps_len, pb_err, pb_red);
                    break;

                default: //hor
                case enm_SODStyle.head:
                    draw_ShutOffH(pi_id, pi_dan, pi_gyo, ps_model, ps_len, pb_err, pb_red);
                    break;
            }
        }

        //Lead Shut Off/Header
        public RectangleF draw_LeadShutOffH(Point _p)
        {
            //Cx, Cy 가 Shut off Cx, Cy 가 됨.. (고정 되는 위치) 

            Point _p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            // Draws a short gray vertical lead, 4 px left of the quarter-column line, from 4 px
            // below the point down to a quarter row plus 2.
            Point _p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, _p1, _p2);
            DXF_Line(_p1.X, _p1.Y, _p2.X, _p2.Y, "9");

            //Redesign For Text Size Small
            SizeF LenText = _g.MeasureString(Utils._ppLngth, g_fntX);
            // The text width is capped at gi_SLn. Example: a measured width of 50 with gi_SLn 40
            // gives width 40 and X = _p2.X - 20 + 4, just below the lead's end.
            LenText.Width = (gi_SLn < LenText.Width) ? gi_SLn : LenText.Width;
            return new RectangleF(new PointF()
            {
                X = _p2.X - (int)(LenText.Width / 2) + 4
                ,
                Y = _p2.Y + 1
            },
                LenText
            );
        }

        public RectangleF draw_LeadShutOffHH(Point _p)
        {
            //Cx, Cy 가 Shut off Cx, Cy 가 됨.. (고정 되는 위치) 

            Point _p1 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + 4);
            // Same lead as draw_LeadShutOffH; only the returned rectangle is placed 4 px left of
            // centre instead of 4 px right.
            Point _p2 = new Point(_p.X + gi_Pwidth / 4 - 4, _p.Y + gi_PHeight / 4 + 2);
            _g.DrawLine(GrayPen, _p1, _p2);
            DXF_Line(_p1.X, _p1.Y, _p2.X, _p2.Y, "9");

            //Redesign For Text Size Small
            SizeF LenText = _g.MeasureString(Utils._ppLngth, g_fntX);
            LenText.Width = (gi_SLn < LenText.Width) ? gi_SLn : LenText.Width;
            return new RectangleF(new PointF()
            {
                X = _p2.X - (int)(LenText.Width / 2) - 4
                ,
                Y = _p2.Y + 1
            },
                LenText
            );
        }

        //Lead Shut Off Y
        public RectangleF draw_LeadShutOffV(Point _p)
        {
            // Draws an L-shaped lead: a horizontal segment at a quarter row down, then up by an
            // eighth row plus 4 px.
            Point _p1 = new Point(_p.X + 4, _p.Y + gi_PHeight / 4);
            Point _p2 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4);
            Point _p3 = new Point(_p.X + gi_Pwidth / 4 + 4, _p.Y + gi_PHeight / 4 - gi_PHeight / 8 - 4);
            _g.DrawLine(GrayPen, _p1, _p2);
            _g.DrawLine(GrayPen, _p2, _p3);
            DXF_Line(_p1.X, _p1.Y, _p2.X, _p2.Y, "9");
            DXF_Line(_p2.X, _p2.Y, _p3.X, _p3.Y, "9");

            SizeF LenText = _g.MeasureString(Utils._ppLngth, g_fntX);
            LenText.Width = (gi_SLn < LenText.Width) ? gi_SLn : LenText.Width;

            // The rectangle is centred on the lead's upper end and sits above it: Y is the end
            // point minus the text height, plus 1.
            return new RectangleF(
                new PointF()
                {
                    X = _p3.X - (int)(LenText.Width / 2)
                    ,
                    Y = _p3.Y - (int)LenText.Height + 1
                },
                LenText
            );
        }

        /// <summary>
        /// ver goes to V, head to HH, and any other style (s_ver included) to H.
        /// </summary>
        public RectangleF draw_LeadShutOff(Point _p, enm_SODStyle pe_dStyle = enm_SODStyle.hor)
        {
            RectangleF ret;
            switch (pe_dStyle)
            {
                case enm_SODStyle.ver:
                    ret = draw_LeadShutOffV(_p);
                    break;

                case enm_SODStyle.head:
                    ret = draw_LeadShutOffHH(_p);
                    break;

                default: //hor
                    ret = draw_LeadShutOffH(_p);
                    break;
            }

            return ret;
        }
    }
}

/*
 * Builds the reducer and reducer-kit labels for a piping diagram, and stacks the warning notes
 * under the indoor units. The labels are counted in the shared tables gdt_Reducer and
 * gdt_ReducerKit: each Set_ReducerData hit adds one to a row's Nos, and IsChange_ReducerKit moves
 * counts from reducer rows to kit rows. Disp_ReducerComment then reads those counts to write the
 * legend. Each note helper takes a Y position and returns the next free one, so the notes stack in
 * call order. Every piece of text goes both to DrawString and to DXF_MLTEXT at the same
 * coordinates. The file also holds checks on RB units and indoor units that validate RB multi-port
 * connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public partial class DrawPiping
    {
        //--- method section
        #region " Drawing Outdoor PP-Com1 Diameter Difference (ex 1/2x1/4)"
        //***********************************************************
        // English : Draw Difference_Diameter of Outdoor_Indoor PP-Com1
        //		You display the difference diameters between outdoor and indoor in case those have different diameter
        //		- In case inlet pipe, you display reducer table
        //			Ex : 1/2x1/4
        //		- In case outlet pipe, you display reducer table
        //			Ex : 1/4x1/2
        //***********************************************************
        public void Draw_PipeDiaDiff_Outdoor_SNML(_PipeDia p_ppDia)
        {
            // A DataAccess_Class is created here for the outdoor pipe lookup only. An empty first
            // entry from that lookup (the gas diameter) means the model has no defined port sizes,
            // so no label is drawn.
            DataAccess_Class DA = new DataAccess_Class();

            int vi_Piping = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[9]].ToString());

            string[] vs_PPDia = DA.Get_Outdoor_PipeDia(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString()));
            if (vs_PPDia[0].ToString().Trim() == "") return;

            //	1. Displays diameter difference when the difference is included in the diameter outdoor pipe and indoor pipe ports.
            string[] vs_Dia = new string[2];
            // Index 1 holds the liquid diameter and index 0 the gas diameter, matching the order
            // of vs_PPDia so the two arrays can be compared slot by slot.
            vs_Dia[1] = p_ppDia.Dia_Liquid;
            vs_Dia[0] = p_ppDia.Dia_Gas;

            // Both diameters are converted to the separator form used by vs_PPDia; without this, a
            // value that differs only in its decimal separator would count as a mismatch.
            vs_Dia[0] = uc.ConvertDecimalSeparator_PPDia(vs_Dia[0]);
            vs_Dia[1] = uc.ConvertDecimalSeparator_PPDia(vs_Dia[1]);

            if (vs_PPDia[0] != vs_Dia[0] || vs_PPDia[1] != vs_Dia[1])
            {
                // The label is built as "(liquid, gas)", with only the mismatched parts included.
                // For example, if only the liquid port differs the label is "(" + Disp_Char + ")".
                // Each Set_ReducerData call also adds one to that reducer's Nos, so calling this
                // method twice for the same unit counts the reducer twice.
                string vs_Comment = "(";

                if (vs_PPDia[1] != vs_Dia[1])
                {
                    vs_Comment += Set_ReducerData(vs_Dia[1], vs_PPDia[1]);
                }

                if (vs_PPDia[0] != vs_Dia[0])
                {
                    // The separator goes in only when a liquid part was already appended, so a
                    // gas-only mismatch does not start with a comma.
                    if (vs_Comment == "(")
                    {
                        vs_Comment += Set_ReducerData(vs_Dia[0], vs_PPDia[0]);
                    }
                    else
                    {
                        vs_Comment += Utils.ConvertLocalGroupSeparator(",") + Set_ReducerData(vs_Dia[0], vs_PPDia[0]);
                    }
                }

                vs_Comment += ")";

                SizeF v_Size = _g.MeasureString(vs_Comment, g_fntPP);
                // X is fixed 5 px right of the outdoor unit box. Y is by default 4 px below the
                // middle of the first indoor unit, so g_IndrUnit must hold at least one unit.
                int v_PosX = gi_OutDrBiasX + gi_OutdrWidth + 5;
                int v_PosY = g_IndrUnit[0].Location.Y + (g_IndrUnit[0].Height / 2) + 4;

                if (gs_Series == enm_Series.ML.ToString())
                {
                    // For the ML series the label sits at the vertical middle of the outdoor unit
                    // instead.
                    v_PosY = gi_OutDrBiasY + (gi_Outdrheight / 2);
                }

                _g.DrawString(vs_Comment, g_fntPP, g_RedBrush, v_PosX, v_PosY);
                DXF_MLTEXT(vs_Comment, g_fntPP, g_RedBrush, v_PosX, v_PosY, 1);
            }
        }
        #endregion


        //***********************************************************
        // Function : Disp_ReducerComment .
        // English : Disp_ReducerComment .
        //***********************************************************
        public void Disp_ReducerComment()
        {
            // gi_Comment is set to 70 for the length of this method and reset to 0 at its end.
            gi_Comment = 70;

            // The notes start 10 px below the middle of the last indoor row. For example, with
            // gi_BiasY 50, gi_PHeight 40 and 3 units, the start is 50 + 120 - 20 + 10 = 160. Each
            // block below replaces vi_PosY with its own end position.
            int vi_PosY = gi_BiasY + gi_PHeight * g_IndrUnit.Length - gi_PHeight / 2 + 10;
            int vi_XBias = 250;

            //Variable to set location of warning temporary messages.
            string _swarning;

            if (g_DrawMode == 0)
            {
                if (gdt_Reducer.Rows.Count > 0)
                {
                    // The reducer legend is written only when indoor-side reducers (xIndex > 0) or
                    // reducer kits have a nonzero count; outdoor-side reducers are listed
                    // separately by Disp_Outdoor_ReducerComment.
                    if (Get_Total_ReducerNos(0) + Get_Total_ReducerKitNos() > 0)
                    {
                        int x = gi_OutDrBiasX + vi_XBias;
                        int y = gi_BiasY + gi_PHeight * g_IndrUnit.Length - gi_PHeight / 2 + 10;
                        string vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(2447);
                        _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x - 5, y);
                        DXF_MLTEXT(vs_Comment, g_fntPP, g_RedBrush, x - 5, y, 1);

                        // One line height, measured from the heading in g_fntX1, is the step used
                        // for every later line in this block.
                        SizeF vo_Size = _g.MeasureString(vs_Comment, g_fntX1);
                        y += Convert.ToInt32(vo_Size.Height);

                        // Kind 1 and kind 2 each get their own sub-heading. Plain reducers are
                        // drawn in red and kit replacements in green.
                        string vs_Line1 = Make_ReduserComment(1);
                        string vs_Line2 = Make_ReduserKitComment(1);

                        if (vs_Line1 != "" || vs_Line2 != "")
                        {
                            vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1387);
                            _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x, y);
                            DXF_MLTEXT(vs_Comment, g_fntX1, g_RedBrush, x, y, 1);

                            y += Convert.ToInt32(vo_Size.Height);

                            if (vs_Line1 != "")
                            {
                                _g.DrawString(vs_Line1, g_fntX1, g_RedBrush, x + 4, y);
                                DXF_MLTEXT(vs_Line1, g_fntX1, g_RedBrush, x + 4, y, 1);

                                // Make_ReduserComment puts "\r\n" before its seventh entry, so a
                                // newline found here means the text wraps onto two lines and needs
                                // double spacing.
                                if (vs_Line1.IndexOf("\n") > 0)
                                {
                                    y += Convert.ToInt32(vo_Size.Height * 2);
                                }
                                else
                                {
                                    y += Convert.ToInt32(vo_Size.Height);
                                }
                            }
                            if (vs_Line2 != "")
                            {
                                _g.DrawString(vs_Line2, g_fntX1, g_GreenBrush, x + 4, y);
                                DXF_MLTEXT(vs_Line2, g_fntX1, g_GreenBrush, x + 4, y, 1);

                                y += Convert.ToInt32(vo_Size.Height);
                            }
                        }

                        // The second group lists kind 2 reducers, with the kit list keyed on
                        // Reducer_B instead of Reducer_A.
                        vs_Line1 = Make_ReduserComment(2);
                        vs_Line2 = Make_ReduserKitComment(2);

                        if (vs_Line1 != "" || vs_Line2 != "")
                        {
                            vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1388);
                            _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x, y);
                            DXF_MLTEXT(vs_Comment, g_fntX1, g_RedBrush, x, y, 1);

                            y += Convert.ToInt32(vo_Size.Height);

                            if (vs_Line1 != "")
                            {
                                _g.DrawString(vs_Line1, g_fntX1, g_RedBrush, x + 4, y);
                                DXF_MLTEXT(vs_Line1, g_fntX1, g_RedBrush, x + 4, y, 1);
                            }

                            if (vs_Line2 != "")
                            {
                                // The double step here depends on a wrap in vs_Line1, because the
                                // kit line is placed directly under the reducer line.
                                if (vs_Line1.IndexOf("\n") > 0)
                                {
                                    y += Convert.ToInt32(vo_Size.Height * 2);
                                }
                                else
                                {
                                    y += Convert.ToInt32(vo_Size.Height);
                                }
                                _g.DrawString(vs_Line2, g_fntX1, g_GreenBrush, x + 4, y);
                                DXF_MLTEXT(vs_Line2, g_fntX1, g_GreenBrush, x + 4, y, 1);
                            }
                        }

                        // 20 px of gap separates the reducer legend from the next note.
                        vi_PosY = y + 20;
                    }
                }

                if (Utils._Series == enm_Series.V2.ToString())
                {
                    // The shut-off valve note is added only for V2 systems with R32 refrigerant,
                    // outside plength mode, when an indoor option of that kind exists for this
                    // outdoor unit.
                    if (gb_PlngthMode == false && CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32")
                    {
                        //Shutoff valve
                        if (ExistShutValve(gs_OutdrIdx))
                        {
                            vi_PosY = noteShutValve(gi_OutDrBiasX + vi_XBias,  vi_PosY);
                        }
                    }
                    if (CM.SystemRef(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32")
                    {
                        //Future Mode
                        foreach (var item in g_IndrUnit)
                        {
                            // Only one future-mode note is written, however many indoor units are
                            // flagged IsFuture.
                            if (item.IsFuture)
                            {
                                vi_PosY = noteFutureMessage(gi_OutDrBiasX + vi_XBias, vi_PosY);
                                break;
                            }
                        }

                        //DX Kit Message
                        bool _bDX = false;
                        foreach (var item in g_IndrUnit)
                        {
                            // Int32.Parse throws a FormatException if INDR_Type is not numeric.
                            // The loop stops at the first unit with type 30001 or 30002, so the DX
                            // kit note appears at most once.
                            int _iIndrType = Int32.Parse(item.INDR_Type);
                            if (_iIndrType == 30001 || _iIndrType == 30002)
                            {
                                vi_PosY = noteDXKitMessage(gi_OutDrBiasX + vi_XBias, vi_PosY);
                                _bDX = true;
                            }

                            if (_bDX) break;
                        }
                    }
                }
            }

            //Optional code for the Model and Cooling Only
            _swarning = CM.get_MinNosComment(Utils._dtRowOutdoor, g_dtViwIndr.ToTable());

            // The warning text comes from CM.get_MinNosComment; an empty string means no note.
            if (_swarning != "")
            {
                int x = gi_OutDrBiasX + vi_XBias;
                int y = vi_PosY;
                _g.DrawString(_swarning, g_fntX1, g_RedBrush, x, y);
                DXF_MLTEXT(_swarning, g_fntX1, g_RedBrush, x, y, 1);

                // The Y advance is 20 px for each "\n\r" found, plus 5 px only when there is at
                // most one. For example, 1 occurrence gives +25, 3 give +60, and 0 gives +5.
                int _iPosCnt = CM.Count_String(_swarning, "\n\r");
                int _ivalue = 5;
                if (_iPosCnt > 1)
                {
                    _ivalue = 0;
                }

                vi_PosY = y + (20 * _iPosCnt) + _ivalue;
            }

            //ERV Install Message
            if (HasEVKit(0, g_IndrUnit.Length))
            {
                // The ERV note is written if any indoor unit in the whole list connects an EV kit,
                // and it takes a fixed 20 px.
                string _swarning1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1526);	//ERV Installation Attention!

                if (_swarning1 != "")
                {
                    int x = gi_OutDrBiasX + vi_XBias;
                    int y = vi_PosY;
                    _g.DrawString(_swarning1, g_fntX1, g_RedBrush, x, y);
                    DXF_MLTEXT(_swarning1, g_fntX1, g_RedBrush, x, y, 1);

                    y = y + 20;

                    vi_PosY = y;
                }
            }
            //...............................................................
            vi_PosY = Disp_Rise_Message(vi_PosY, vi_XBias);
            vi_PosY = Disp_Outdoor_ReducerComment(vi_PosY, vi_XBias);

            // When gi_HrFlag is 1, a port-size line is drawn in green at the top of the page (y =
            // 10). It does not take part in the stacked Y chain. For example, with both ports set,
            // the text reads "<port0>:<opt8> x 1   <port1>:<opt8> x 2, <opt7> x 1".
            if (gi_HrFlag == 1)
            {
                string vs_Comment = "";
                string vs_option8_Rb8 = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 8, 2);
                string vs_option7 = DA.Get_RbMulti_OccPort_SPModel(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), 8, 4);

                if (gs_PortSP[0] != "")
                {
                    vs_Comment = gs_PortSP[0] + ":" + vs_option8_Rb8 + " x 1";
                }
                if (gs_PortSP[1] != "")
                {
                    if (vs_Comment != "")
                    {
                        vs_Comment += "   ";
                    }
                    vs_Comment += gs_PortSP[1] + ":" + vs_option8_Rb8 + " x 2, " + vs_option7 + " x 1";
                }

                if (vs_Comment != "")
                {
                    int x = gi_BiasX;
                    int y = 10;
                    _g.DrawString(vs_Comment, g_fntX1, g_GreenBrush, x, y);
                    DXF_MLTEXT(vs_Comment, g_fntX1, g_GreenBrush, x, y, 1);
                }
            }

            gi_Comment = 0;

        }

        #region	"Comment for R32 Safe Message "
        /// <summary>
        /// Writes up to two localized lines, skipping empty ones, each advanced by its own measured
        /// height, then adds 5 px and returns the next free Y. The DXF copy uses g_fntPP, while the
        /// screen copy uses g_fntX1.
        /// </summary>
        private int noteShutValve(int pi_posX, int pi_posY)
        {
            int[] _isOptns ={ 3177, 3178 };
            for (int ii = 0; ii < _isOptns.Length; ii++)
            {
                string _swarning = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(_isOptns[ii]);

                if (_swarning != string.Empty)
                {
                    _g.DrawString(_swarning, g_fntX1, g_RedBrush, pi_posX, pi_posY);
                    DXF_MLTEXT(_swarning, g_fntPP, g_RedBrush, pi_posX, pi_posY, 1);

                    SizeF vo_Size = _g.MeasureString(_swarning, g_fntX1);
                    pi_posY += Convert.ToInt32(vo_Size.Height);
                }
            }

            return pi_posY + 5;
        }

        /// <summary>
        /// The text is drawn 5 px below the given Y. The return value is the given Y plus the text
        /// height plus 5, so the next note starts right under it.
        /// </summary>
        private int noteFutureMessage(int pi_posX, int pi_posY)
        {
            string _swarning = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3536);

            _g.DrawString(_swarning, g_fntX1, g_RedBrush, pi_posX, pi_posY + 5);
            DXF_MLTEXT(_swarning, g_fntPP, g_RedBrush, pi_posX, pi_posY + 5, 1);

            SizeF vo_Size = _g.MeasureString(_swarning, g_fntX1);
            pi_posY += Convert.ToInt32(vo_Size.Height);

            return pi_posY + 5;
        }

        /// <summary>
        /// Same layout as noteFutureMessage, for a different localized key.
        /// </summary>
        private int noteDXKitMessage(int pi_posX, int pi_posY)
        {
            string _swarning = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3537);

            _g.DrawString(_swarning, g_fntX1, g_RedBrush, pi_posX, pi_posY + 5);
            DXF_MLTEXT(_swarning, g_fntPP, g_RedBrush, pi_posX, pi_posY + 5, 1);

            SizeF vo_Size = _g.MeasureString(_swarning, g_fntX1);
            pi_posY += Convert.ToInt32(vo_Size.Height);

            return pi_posY + 5;
        }

        /// <summary>
        /// Every option row is checked without breaking out early; the result is true when at least
        /// one option of this outdoor unit's indoor units maps to the ShutValve kind.
        /// </summary>
        private bool ExistShutValve(string ws_Outdr_Index)
        {
            bool _found = false;
            DataView dv_indoor = CM.MakeDtView_Indoor(ws_Outdr_Index);

            DataTable m_dtOption;
            m_dtOption = DA.Make_IndoorOptionTable();
            DA.Make_IndoorOptions(dv_indoor.ToTable(), m_dtOption);
            foreach (DataRow dr in m_dtOption.Rows)
            {
                if (DA.get_R32OptionKind(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["Optn_Kind"].ToString())) == enm_R32Safe.ShutValve)
                {
                    _found = true;
                }
            }
            return _found;
        }
        #endregion

        #region "Rising pipe description at outdoor machine's back. And handling option"
        //G) On the back side of the outdoor machine Description when the rising tube installed
        private int Disp_Rise_Message(int poscmtY, int pi_XBias)
        {
            // When the outdoor model has no rising pipe, Y is returned unchanged. Otherwise a
            // first line is always drawn, a second line only if its text is non-empty (both spaced
            // by the first line's height), and 10 px of gap is added.
            int x = gi_OutDrBiasX + pi_XBias;
            int y = poscmtY;

            if (DA.NumberOfRisingPipe(gs_OutDR_Model) > 0)
            {
                string vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1491);

                SizeF vo_Size = _g.MeasureString(vs_Comment, g_fntX1);

                _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x, y);
                DXF_MLTEXT(vs_Comment, g_fntX1, g_RedBrush, x, y, 1);

                y = y + Convert.ToInt32(vo_Size.Height);
                vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1492);

                if (vs_Comment != "")
                {
                    _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x, y);
                    DXF_MLTEXT(vs_Comment, g_fntX1, g_RedBrush, x, y, 1);
                    y = y + Convert.ToInt32(vo_Size.Height);
                }

                y = y + 10;
            }

            return y;
        }

        //	F) Choice of special Reducer. Tube diameter from the pipe, and display the reducer table.
        private int Disp_Outdoor_ReducerComment(int poscmtY, int pi_XBias)
        {
            // The note is written only in draw mode 0 and only when outdoor-side reducers
            // (negative xIndex) have a nonzero total count.
            int x = gi_OutDrBiasX + pi_XBias;
            int y = poscmtY;

            if (g_DrawMode == 0)
            {
                if (gdt_Reducer.Rows.Count > 0)
                {
                    if (Get_Total_ReducerNos(-1) > 0)
                    {
                        //SPR (Single Port Router) Reducer Comment

                        int vi_CmtKey = 1572;

                        // Three consecutive localized keys, from vi_CmtKey to vi_CmtKey + 2, are
                        // tried in order. Empty texts are skipped without using any vertical
                        // space.
                        for (int ii = 0; ii < 3; ii++)
                        {
                            string vs_Comment = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(vi_CmtKey + ii);
                            if (vs_Comment != "")
                            {
                                SizeF vo_Size = _g.MeasureString(vs_Comment, g_fntX1);
                                _g.DrawString(vs_Comment, g_fntX1, g_RedBrush, x, y);
                                DXF_MLTEXT(vs_Comment, g_fntX1, g_RedBrush, x, y, 1);

                                y = y + Convert.ToInt32(vo_Size.Height);
                            }
                        }

                        y = y + 10;
                    }
                }
            }
            return y;
        }
        #endregion

        //-- support function -----------------------------------------
        private int Get_Total_ReducerNos(int pi_Kind)
        {
            // pi_Kind 0 sums Nos over rows with xIndex > 0, and -1 sums rows with xIndex < 0. Rows
            // with xIndex 0 are never counted, and any other pi_Kind returns 0.
            int vi_Nos = 0;
            for (int ii = 0; ii < gdt_Reducer.Rows.Count; ii++)
            {
                if (pi_Kind == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[ii]["xIndex"].ToString()) > 0)
                    {
                        vi_Nos = vi_Nos + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[ii]["Nos"].ToString());
                    }
                }
                else if (pi_Kind == -1)		//For Outdoor
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[ii]["xIndex"].ToString()) < 0)
                    {
                        vi_Nos = vi_Nos + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Reducer.Rows[ii]["Nos"].ToString());
                    }
                }
            }

            return vi_Nos;
        }

        /// <summary>
        /// Sums Nos over every kit row, whatever its option. A result of 0 means no reducer has
        /// been swapped for a kit.
        /// </summary>
        private int Get_Total_ReducerKitNos()
        {
            int vi_Nos = 0;
            for (int ii = 0; ii < gdt_ReducerKit.Rows.Count; ii++)
            {
                vi_Nos = vi_Nos + ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_ReducerKit.Rows[ii]["Nos"].ToString());
            }
            return vi_Nos;
        }

        //***********************************************************
        // Function : Set_ReducerData
        // Parameter : (string ps_PPDia)	- Outdoor Pipe Diameter.
        //				(string ps_UnitDia) - UnitPipe Diameter.
        // Return : (string)	- Reducer display character.
        //***********************************************************
        private string Set_ReducerData(string ps_PPDia, string ps_UnitDia)
        {
            // The reducer table is filled on first use, so the counts it holds carry over between
            // calls until it is rebuilt elsewhere.
            string vs_Return = "";
            if (gdt_Reducer.Rows.Count == 0)
            {
                DataAccess_Class DA = new DataAccess_Class();
                gdt_Reducer = DA.Make_ReducerDataTable();
            }

            DataView vo_dtView = new DataView(gdt_Reducer);

            // When the Piping preference is 1 the match uses the _ft diameter columns; otherwise
            // it uses the plain ones. The strings passed in must be in the same form as the chosen
            // columns.
            string vt_Filter = "Dia_PP = {0} And Dia_Unit = {1}";
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                vt_Filter = "Dia_PP_ft = {0} And Dia_Unit_ft = {1}";
            }
            vo_dtView.RowFilter = string.Format(vt_Filter, Utils.StringAdd(ps_PPDia), Utils.StringAdd(ps_UnitDia));

            if (vo_dtView.Count > 0)
            {
                // Writing through the DataView row changes gdt_Reducer itself, so only the first
                // matching row's count goes up. When nothing matches, the method returns "" and no
                // count changes.
                vo_dtView[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dtView[0]["Nos"].ToString()) + 1;
                vs_Return = vo_dtView[0]["Disp_Char"].ToString();
            }
            return vs_Return;
        }
        /// <summary>
        /// Looks up a reducer by index, adds one to its Nos and returns its Disp_Char. An index of
        /// 0, or text that converts to 0, does nothing and returns "".
        /// </summary>
        private string Set_ReducerData(string ps_RdcrIdx)
        {
            string vs_Return = "";
            if (gdt_Reducer.Rows.Count == 0)
            {
                DataAccess_Class DA = new DataAccess_Class();
                gdt_Reducer = DA.Make_ReducerDataTable();
            }
            int vi_RdcrIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_RdcrIdx);
            if (vi_RdcrIdx > 0)
            {
                DataRow[] vo_dtRow = gdt_Reducer.Select(string.Format("xIndex = {0}", vi_RdcrIdx));
                if (vo_dtRow.Length > 0)
                {
                    vo_dtRow[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dtRow[0]["Nos"].ToString()) + 1;
                    vs_Return = vo_dtRow[0]["Disp_Char"].ToString();
                }
            }
            else if (vi_RdcrIdx < 0)
            {
                // Negative indices are counted but return no display text, so outdoor-side
                // reducers get no label on the drawing.
                DataRow[] vo_dtRow = gdt_Reducer.Select(string.Format("xIndex = {0}", vi_RdcrIdx));
                if (vo_dtRow.Length > 0)
                {
                    vo_dtRow[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dtRow[0]["Nos"].ToString()) + 1;
                    vs_Return = "";
                }
                else
                {
                    // The new row always gets xIndex -1 and Nos 1, whatever negative index was
                    // passed, and the method still returns "".
                    DataRow vo_dr = gdt_Reducer.NewRow();
                    vo_dr["xIndex"] = -1;
                    vo_dr["Nos"] = 1;
                    gdt_Reducer.Rows.Add(vo_dr);
                }
            }

            return vs_Return;
        }
        //***********************************************************
        // Function : Make_ReduserComment
        // Return : (string)	
        //***********************************************************
        private string Make_ReduserComment(int pi_Kind)
        {
            // Lists the reducers of one kind that have a nonzero count, sorted by xIndex. Each
            // entry has the form "Disp_Char:Dia_PP<-Dia_Unit" and entries are joined by the local
            // ", " separator. For example, two rows give "A:x<-y, B:x<-z".
            string vs_Return = "";
            DataView vd_View = new DataView(gdt_Reducer);
            vd_View.RowFilter = string.Format("Kind = {0} And Nos > 0", pi_Kind);

            vd_View.Sort = "xIndex";

            for (int ii = 0; ii < vd_View.Count; ii++)
            {
                if (ii == 0)
                {
                    // When the Piping preference is 1, the _ft columns are used as stored;
                    // otherwise each field has its decimal separator converted to the local one.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    {
                        vs_Return = vd_View[ii]["Disp_Char"].ToString() + ":" + vd_View[ii]["Dia_PP_ft"].ToString() + "<-" + vd_View[ii]["Dia_Unit_ft"].ToString();
                    }
                    else
                    {
                        vs_Return = uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Disp_Char"].ToString()) + ":" + uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Dia_PP"].ToString()) + "<-" + uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Dia_Unit"].ToString());
                    }
                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                    {
                        // A line break is placed before the seventh entry (ii == 6).
                        // Disp_ReducerComment checks for that break to give the text a double line
                        // height. Only one break is ever added, so entries past the seventh stay
                        // on the second line.
                        if (ii == 6)
                        {
                            vs_Return = vs_Return + "\r\n";
                        }
                        vs_Return = vs_Return + Utils.ConvertLocalGroupSeparator(", ") + vd_View[ii]["Disp_Char"].ToString() + ":" + vd_View[ii]["Dia_PP_ft"].ToString() + "<-" + vd_View[ii]["Dia_Unit_ft"].ToString();
                    }
                    else
                    {
                        if (ii == 6)
                        {
                            vs_Return = vs_Return + "\r\n";
                        }
                        vs_Return = vs_Return + Utils.ConvertLocalGroupSeparator(", ") + uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Disp_Char"].ToString()) + ":" + uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Dia_PP"].ToString()) + "<-" + uc.ConvertLocalDecimalSeparator_PPDia(vd_View[ii]["Dia_Unit"].ToString());
                    }
                }
            }

            return vs_Return;
        }

        /// <summary>
        /// Returns "" unless some kit has a nonzero count. Once one does, every kit row with a
        /// non-empty Reducer_A (kind 1) or Reducer_B (kind 2) is listed, regardless of that row's
        /// own Nos.
        /// </summary>
        private string Make_ReduserKitComment(int pi_Kind)
        {
            string vs_Return = "";
            if (Get_Total_ReducerKitNos() > 0)
            {
                DataView vd_View = new DataView(gdt_ReducerKit);
                string vs_SortKey = "Reducer_A";
                if (pi_Kind == 2)
                {
                    vs_SortKey = "Reducer_B";
                }

                vd_View.Sort = vs_SortKey;

                for (int ii = 0; ii < vd_View.Count; ii++)
                {
                    if (vd_View[ii][vs_SortKey].ToString() != "")
                    {
                        string vs_OptName = vd_View[ii]["OPnName_F"].ToString();
                        // The option name comes from OPnName_G when the Brand preference is 1, and
                        // from OPnName_F otherwise.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                        {
                            vs_OptName = vd_View[ii]["OPnName_G"].ToString();
                        }

                        if (vs_Return == "")
                        {
                            vs_Return = vd_View[ii][vs_SortKey].ToString() + " : " + vs_OptName;
                        }
                        else
                        {
                            vs_Return += ", " + vd_View[ii][vs_SortKey].ToString() + " : " + vs_OptName;
                        }
                    }
                }
            }

            return vs_Return;
        }

        //return Brush
        private Brush Change_Reducer_Brush(string ps_RdcrText)
        {
            // Choosing the brush also runs IsChange_ReducerKit, which moves counts from reducers
            // to a kit. Calling this more than once for the same label repeats that transfer.
            Brush vo_Brush = g_RedBrush;
            if (IsChange_ReducerKit(ps_RdcrText))
            {
                vo_Brush = g_GreenBrush;
            }

            return vo_Brush;
        }

        //Check available to change reducer to reducerKit.
        private bool IsChange_ReducerKit(string ps_RdcrText)
        {
            // The kit table is filled on first use, before any count is changed.
            DataAccessIF_Class DAIF = new DataAccessIF_Class();

            if (gdt_ReducerKit.Rows.Count == 0)
            {
                gdt_ReducerKit = DAIF.Make_ReducerKitData();
            }

            bool vb_Return = false;

            string vs_OptnID = "";
            string[] vs_Reducer = { "", "" };
            // A swap to a kit is tried only for the V2 series, and only when the project's
            // ReducerKit setting is 1; otherwise the result is always false.
            if (Utils._Series == enm_Series.V2.ToString() && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtProject.Rows[0]["ReducerKit"].ToString()) == 1)
            {
                string vs_Text = ps_RdcrText.Replace("(", "").Replace(")", "");

                int vi_Pos = vs_Text.IndexOf("x");
                if (vi_Pos > 0)	// ps_RdcrText example -> "(1x,1/2x3/8)", 1 is quantity need to stuff ReducerKit rule.
                {
                    vi_Pos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vs_Text.Substring(vi_Pos, 1));
                }

                // A positive option ID means the comma-separated reducer set matches a kit. Each
                // listed reducer loses one count and that kit gains one, so the legend lists the
                // kit instead of its parts.
                int vi_OptnID = DA.Convert_ReducerKit(vs_Text, out vs_OptnID);
                if (vi_OptnID > 0)
                {
                    vb_Return = true;

                    vs_Reducer = vs_Text.Split(new char[] { ',' });
                    for (int ii = 0; ii < vs_Reducer.Length; ii++)
                    {
                        if (vs_Reducer[ii] != "")
                        {
                            Decrement_ReducerData(vs_Reducer[ii]);
                        }
                    }

                    Increment_ReducerKit(vi_OptnID);
                }
            }

            return vb_Return;
        }

        //Delete ReduserData(Number  of reducer).
        private void Decrement_ReducerData(string ps_Disp_Char)
        {
            // Takes one from the first reducer row whose Disp_Char matches, and never lets Nos go
            // below 0. A label with no matching row changes nothing.
            DataRow[] vo_dr = gdt_Reducer.Select(string.Format("Disp_Char = {0}", Utils.StringAdd(ps_Disp_Char)));
            if (vo_dr.Length > 0)
            {
                vo_dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dr[0]["Nos"].ToString()) - 1;
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dr[0]["Nos"].ToString()) < 0)
                {
                    vo_dr[0]["Nos"] = 0;
                }
            }
        }

        //Increate ReducerKit that change from Reducer.
        private void Increment_ReducerKit(int pi_Optn_ID)
        {
            // Adds one to the kit row with this Optn_ID; an unknown ID changes nothing.
            DataRow[] vo_dr = gdt_ReducerKit.Select(string.Format("Optn_ID = {0}", pi_Optn_ID));
            if (vo_dr.Length > 0)
            {
                vo_dr[0]["Nos"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, vo_dr[0]["Nos"].ToString()) + 1;
            }
        }

        /// <summary>
        /// Overwrites the liquid and gas diameters of the indoor unit's first pipe entry with the
        /// values returned by Change_SimulOutrPP_Info for the current outdoor row.
        /// </summary>
        private void ExChenge_PPDia_SN(int pi_idx)
        {
            _PipeDia vo_PipeDia = new _PipeDia();

            DA.Change_SimulOutrPP_Info(Utils._dtRowOutdoor, ref vo_PipeDia);

            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Liquid = vo_PipeDia.Dia_Liquid;
            g_IndrUnit[pi_idx].PipeDiameter[0][0].Dia_Gas = vo_PipeDia.Dia_Gas;
        }

        /// <summary>
        /// Keeps the flag exclusive: every unit is cleared first, then only pi_idx is set. An index
        /// out of range throws only after all units have already been cleared.
        /// </summary>
        public void Set_PressSensorKit(int pi_idx)
        {
            for(int ii =0; ii < g_IndrUnit.Length; ii ++)
            {
                g_IndrUnit[ii].PressSensorKit = false;
            }

            g_IndrUnit[pi_idx].PressSensorKit = true;
        }

        /// <summary>
        /// Returns null unless gb_PSSneed is set. Otherwise it returns the first unit flagged by
        /// Set_PressSensorKit, or null if none is flagged.
        /// </summary>
        public IndoorPipeUnit Search_PrssSensorKit_IndoorUnit()
        {
            IndoorPipeUnit vo_results = null;
            if (gb_PSSneed)
            {
                for (int ii = 0; ii < g_IndrUnit.Length; ii++)
                {
                    if (g_IndrUnit[ii].PressSensorKit)
                    {
                        vo_results = g_IndrUnit[ii];
                        break;
                    }
                }
            }

            return vo_results;
        }

        #region "Check applicability of Control"
        //Check whether succession indoor unit or not.
        public bool Check_Continuous_Indoor()
        {
            // Returns true only when at least one unit is selected, the free count from
            // IsContinuasClicked_Rb is 2 or more, and no cooling-only unit is present.
            bool vb_Return = true;

            //Only selected indoor unit.
            int vi_FreeNos = 0;
            if (!IsContinuasClicked_Rb(out vi_FreeNos)) return false;		//At least one selected indoor unit.
            if (vi_FreeNos <= 1) return false;			//At least 2(Dual control) indoor units.

            // Count of only ErvOnly+CoolOnly
            if (HowMany_CoolingOnly() > 0) return false;

            return vb_Return;
        }
        #endregion


        //	Check whether 0 capacity units are included for the current screen.
        public bool Include_0Dan_ClickedRb()
        {
            // True when any clicked RB unit with RBinfo >= 0 has CurrentDan equal to 0.
            bool vb_Return = false;
            for (int ii = 0; ii < g_RbUnit.Length; ii++)
            {
                if (g_RbUnit[ii].RBinfo >= 0 && g_RbUnit[ii].IsClicked && g_RbUnit[ii].CurrentDan == 0)
                {
                    vb_Return = true;
                    break;
                }
            }

            return vb_Return;
        }

        //Check whether the clicked RB units have different multi connections.
        public bool diffarent_RbCnect()
        {
            // The first clicked, valid unit with RB_Mconnect > 0 sets the reference value, and any
            // later unit with a different value makes the result true. Units with 0 are ignored.
            // For example, the values 2, 0, 2, 4 give true and 2, 2 give false.
            bool vb_Return = false;
            int vi_RBMcnt = -1;
            for (int ii = 0; ii < g_RbUnit.Length; ii++)
            {
                if (g_RbUnit[ii].RBinfo >= 0 && g_RbUnit[ii].IsClicked && g_RbUnit[ii].RB_Mconnect > 0)
                {
                    if (vi_RBMcnt == -1)
                    {
                        vi_RBMcnt = g_RbUnit[ii].RB_Mconnect;
                    }
                    else
                    {
                        if (vi_RBMcnt > 0)
                        {
                            if (vi_RBMcnt != g_RbUnit[ii].RB_Mconnect)
                            {
                                vb_Return = true;
                                break;
                            }
                        }
                    }
                }
            }

            return vb_Return;
        }

        //Check whether selected port can connect selected indoor unit(indoor capacity nozzle) + indoor unit of diameter satisfied.
        public bool Avalable_Rb8Multi(int pi_PortNos, int pi_RbNos, out bool pb_SupportedPortMerge)
        {
            // With pi_RbNos of 0 or less, both the result and pb_SupportedPortMerge stay false.
            // Every check below uses the indoor unit at g_AplFstRbUnit.index as the start of the
            // group.
            bool vb_Return = false;
            pb_SupportedPortMerge = false;
            if (pi_RbNos > 0)
            {
                bool[] vb_HasHRHoll = new bool[2];

                Hr_HasHeader(g_IndrUnit[g_AplFstRbUnit.index], pi_RbNos, out vb_HasHRHoll);


                // Both header flags must be false for the check to go any further.
                if (vb_HasHRHoll[0] == false && vb_HasHRHoll[1] == false)
                {
                    DataTable vt_IndrModelCD = new DataTable();
                    int vi_ConnCnt = 0;

                    List<double> vo_Capacitys = Make_IndoorCapacity_List(g_AplFstRbUnit.index, pi_RbNos, out vt_IndrModelCD, out vi_ConnCnt);

                    double[] vd_limit = DA.Get_RBMulti_Limit(Utils._Series, Utils._dtRowOutdoor["OutDR_Type"].ToString(), pi_PortNos, Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                    // No single nozzle may exceed vd_limit[4], and at most 64 capacity entries are
                    // allowed.
                    if (!CheckExist_OverOneNozzleCapa(g_AplFstRbUnit.index, pi_RbNos, vd_limit[4]) && vo_Capacitys.Count <= 64)
                    {
                        // The total capacity is rounded to the capacity preference format before
                        // it is compared with the system limit vd_limit[0].
                        double vd_Capacity = Calc_SumIndoorModelCD(g_AplFstRbUnit.index, pi_RbNos);
                        vd_Capacity = uc.formatstdDegitDouble(enm_Preference.enm_Capacity, vd_Capacity);

                        if (vd_Capacity <= vd_limit[0])		//Within the system capacity limit
                        {
                            pb_SupportedPortMerge = CM.IsSupportedPortMerge(vd_limit);

                            // A 4-port box needs more than 2 units, and every unit must fall
                            // within the 0.1 to vd_limit[4] range counted by
                            // Count_Port4Indoor_Nos.
                            if (pi_PortNos == 4)
                            {
                                if (pi_RbNos > 2)
                                {
                                    int vi_Nos = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, 0.1, vd_limit[4]);
                                    if (vo_Capacitys.Count == vi_Nos)
                                    {
                                        vb_Return = true;
                                    }
                                }
                            }
                            else
                            {
                                double[] vd_limit1;
                                int vi_Port8only = 0;	// Port4Port4
                                if (CM.IsSupportedPortMerge(vd_limit, 2, out vd_limit1))
                                {
                                    // Units that need two merged ports and units that need four
                                    // are counted separately; all remaining entries take one port
                                    // each.
                                    vi_Port8only = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, vd_limit1[0], vd_limit1[1]);
                                }

                                int vi_Port4only = 0;	// Port4Port
                                if (CM.IsSupportedPortMerge(vd_limit, 4, out vd_limit1))
                                {
                                    vi_Port4only = Count_Port4Indoor_Nos(g_AplFstRbUnit.index, pi_RbNos, vd_limit1[0], vd_limit1[1]);
                                }

                                int vi_Port1 = vo_Capacitys.Count - (vi_Port8only + vi_Port4only);	// *Port1

                                // This is the number of ports left after the merged units. For
                                // example, with 8 ports, 2 two-port units and 1 four-port unit: 8
                                // - (2*2 + 1*4) = 0.
                                int vi_Port = pi_PortNos - ((vi_Port8only * 2) + (vi_Port4only * 4));	// -> Port : empty Port

                                if (vi_Port > 0)
                                {
                                    if (pi_PortNos != 4 || vi_Port - vi_Port1 <= 1)
                                    {
                                        if (vi_Port8only == 0 && vi_Port4only == 0)
                                        {
                                            // When no ports are merged, the total capacity must
                                            // also fit within vd_limit[1] times the port count.
                                            if (vd_Capacity <= vd_limit[1] * pi_PortNos)
                                            {
                                                vb_Return = true;
                                            }
                                        }
                                        else
                                        {
                                            vb_Return = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // When no ports are left, the result is true only if they are
                                    // used up exactly and no single-port units remain. For
                                    // example, 0 ports left with 1 single-port unit gives false.
                                    if (vi_Port == 0 && vi_Port1 == 0)
                                    {
                                        vb_Return = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The merge flag is reported only when the connection is also accepted.
            pb_SupportedPortMerge = pb_SupportedPortMerge && vb_Return;
            return vb_Return;
        }

        //Return: (-1:Fail), (>=0: Rbm8 index)
        private int What_Number_Rbmulti8(int pi_idx, out int pi_Nos)	//Out parameter : number of connected units
        {
            // Works on the RB group that pi_idx belongs to, and only when the first unit's RBinfo
            // is from 2 to 4; otherwise it returns -1 and pi_Nos is 0.
            int vi_Return = -1;
            int vi_VaildNos = 0;
            pi_Nos = 0;
            int vi_OldValue = -1;

            int _fstIdx = serch_FstIndxOfRb(pi_idx);
            if (g_RbUnit[_fstIdx].RBinfo >= 2 && g_RbUnit[_fstIdx].RBinfo <= 4)
            {
                int vi_ConnectSametNos = Count_SameRbConnect_IndoorNos(_fstIdx);
                for (int ii = _fstIdx; ii < _fstIdx + vi_ConnectSametNos; ii++)
                {
                    // Each change in a nonzero NozzleNo starts a new connection, and units with
                    // NozzleNo 0 are skipped. For example, NozzleNo 1, 1, 2, 0, 3 gives pi_Nos =
                    // 3, and the third unit returns 1 (zero-based). The unit with 0 returns -1.
                    if (g_RbUnit[ii].NozzleNo > 0)			//change to multi connect
                    {
                        if (vi_OldValue != g_RbUnit[ii].NozzleNo)
                        {
                            vi_VaildNos++;
                        }

                        if (ii == pi_idx)
                        {
                            vi_Return = vi_VaildNos - 1;
                        }

                        vi_OldValue = g_RbUnit[ii].NozzleNo;
                    }
                }
                pi_Nos = vi_VaildNos;  //Total number connected
            }

            return vi_Return;
        }

        //Count RB Branch 8 PP.
        public int Get_RbMulti8_Occupacy()
        {
            // Returns a bit set over all indoor rows: 1 when some unit takes more than one port
            // (other than 4), 2 when some unit takes 4 ports, 3 when both happen, and 0 when none
            // do.
            int vi_Return = 0;

            for (int ii = 0; ii < g_dtViwIndr.Count; ii++)
            {
                int _FstIdx = serch_FstIndxOfRb(ii);
                int _PortNos = CM.Get_RbMulti_PortNos(g_RbUnit[_FstIdx].RBinfo);

                if (_PortNos > 1)
                {
                    int vi_OccPort = CM.Get_Occupacy_Port(_PortNos, g_IndrUnit[ii].INDR_ModelCD, Utils._dtRowOutdoor["OutDR_Type"].ToString(), Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));

                    if (vi_OccPort > 1)
                    {
                        // A port count of 4 maps to bit 2; any other count above 1 maps to bit 1.
                        int vi_PP_DivNos = 1;
                        if (vi_OccPort == 4)
                        {
                            vi_PP_DivNos = 2;
                        }


                        // The branch on 0 gives the same result as the OR, so the value is a plain
                        // union of the bits found.
                        if (vi_Return == 0)
                        {
                            vi_Return = vi_PP_DivNos;
                        }
                        else
                        {
                            vi_Return = vi_Return | vi_PP_DivNos;
                        }
                    }
                }
            }

            return vi_Return;
        }

        //Check exist EVKit.
        public bool HasEVKit(int pi_idx, int pi_Nos)
        {
            // Checks indoor units pi_idx through pi_idx + pi_Nos - 1 and stops at the first one
            // that connects an EV kit. A count of 0 returns false.
            bool vb_Return = false;
            for (int ii = pi_idx; ii < pi_idx + pi_Nos; ii++)
            {
                if (DA.Is_Connect_EVKit(g_IndrUnit[ii].INDR_Model))
                {
                    vb_Return = true;
                    break;
                }
            }

            return vb_Return;
        }

        //***********************************************************
        // Function : Draw_SP_Reducer
        //***********************************************************
        private string Draw_SP_Reducer(DataRow pdtR_Outdr, string ps_SPModel, _TtlIndrModelCD p_IndrMCode)
        {
            // The reducer is looked up twice, first with the NosRH/Hol values and then with
            // NosRV/Ver, and only when both lookups return rows is its label used. Set_ReducerData
            // adds one to that reducer's count.
            DataAccessIF_Class DAIF = new DataAccessIF_Class();

            string vs_Return = "";
            DataTable vt_dt = DAIF.get_SP_Reducer(Utils._dtRowOutdoor["Outdr_Type"].ToString(), ps_SPModel,
                                                            Utils._dtRowOutdoor["Rer_TC"].ToString(),
                                                            p_IndrMCode.NosRH,
                                                            p_IndrMCode.Hol);

            if (vt_dt.Rows.Count > 0)
            {
                vt_dt = DAIF.get_SP_Reducer(Utils._dtRowOutdoor["Outdr_Type"].ToString(), ps_SPModel,
                                                            Utils._dtRowOutdoor["Rer_TC"].ToString(),
                                                            p_IndrMCode.NosRV,
                                                            p_IndrMCode.Ver);

                if (vt_dt.Rows.Count > 0)
                {
                    // The first Reducer_ID of the second lookup is wrapped in parentheses. A
                    // negative ID adds a count but yields empty text inside them.
                    vs_Return = "(" + Set_ReducerData(vt_dt.Rows[0]["Reducer_ID"].ToString()) + ")";
                }
            }
            return vs_Return;
        }

        //Draw Reducer between merge header for outdoor unit side(SPR) &
        //Draw Reducer between indoor pipe(dia.) & HR header(dia.) for indoor unit side(SPR).
        private string Draw_SPReducer2(string ps_SPModel, _PipeDia[] p_PipeDia)
        {
            DataAccessIF_Class DAIF = new DataAccessIF_Class();

            string vs_Return = "";

            string vs_DiaOut = "";
            string vs_DiaIn = "";

            // Pass 0 compares gas diameters, pass 1 liquid and pass 2 discharge, each between the
            // first and second pipe entry. Each match adds one count and a label, giving for
            // example "(a, b)" when gas and liquid both need a reducer. With no match the result
            // is "".
            for (int ii = 0; ii < 3; ii++)
            {
                switch(ii)
                {
                    case 0:
                        vs_DiaOut = p_PipeDia[0].Dia_Gas;
                        vs_DiaIn = p_PipeDia[1].Dia_Gas;
                        break;
                    case 1:
                        vs_DiaOut = p_PipeDia[0].Dia_Liquid;
                        vs_DiaIn = p_PipeDia[1].Dia_Liquid;
                        break;
                    case 2:
                        vs_DiaOut = p_PipeDia[0].Dia_Discharge;
                        vs_DiaIn = p_PipeDia[1].Dia_Discharge;
                        break;
                }

                DataTable vt_dt = DAIF.get_SP_Reducer2(ii, ps_SPModel, vs_DiaOut, vs_DiaIn);

                if (vt_dt.Rows.Count > 0)
                {
                    if (vs_Return == "")
                    {
                        vs_Return = "(" + Set_ReducerData(vt_dt.Rows[0]["Reducer_ID"].ToString());
                    }
                    else
                    {
                        vs_Return += ", " + Set_ReducerData(vt_dt.Rows[0]["Reducer_ID"].ToString());
                    }
                }
            }

            if (vs_Return != "")
            {
                vs_Return += ")";
            }

            return vs_Return;
        }

        //***********************************************************
        // Function : Draw_SP_Reducer_Chara
        //***********************************************************
        private void Draw_SP_Reducer_Chara(string ps_Chara, int pi_PosX, int pi_PosY, string ps_SP)
        {
            // Nothing is drawn for empty text. Otherwise the brush comes from
            // Change_Reducer_Brush(ps_SP), which may swap the reducers in ps_SP for a kit and turn
            // the text green. The screen text is placed one g_fntX line (measured on ps_SP) below
            // pi_PosY, while the DXF copy uses fixed offsets of 3 and 12 px.
            if (ps_Chara != "")
            {
                Brush vo_font_Brush = Change_Reducer_Brush(ps_SP);
                SizeF vo_Size = _g.MeasureString(ps_SP, g_fntX);
                int vi_PosY = pi_PosY + (int)vo_Size.Height;

                _g.DrawString(ps_Chara, g_fntPP, vo_font_Brush, pi_PosX, vi_PosY);
                DXF_MLTEXT(ps_Chara, g_fntPP, vo_font_Brush, pi_PosX + 3, pi_PosY + 12, 1);
            }
        }

    }
}

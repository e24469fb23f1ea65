/*
 * Builds the indoor-unit rows and piping rows for one outdoor unit from the numbered controls on
 * this form, and then merges them into the shared datasets in NewVRF.Utils.
 * Set_Indoor2gdt_Indoor_ML rebuilds gdt_Indoor and gdt_IndoorPP slot by slot. set_gdtIndoor2Gloval
 * then copies those rows into _dstIndoor.Tables[0] and _dstOutdoor.Tables[3], so it expects the
 * first method to have run. Existing rows are matched through gdt_IndoorClone by gi_OutdrIdx and
 * CnectOrder. gi_SmMLFlag values 2 and 3, together with gi_connectNos below or at 4, choose the
 * extra branch-pipe rows, the picture layout and the pipe-size labels. Text boxes use one
 * numbering throughout: 1–5 for conditions, pairs from 6 up for each slot's length and height, and
 * 16, 19 and 20 for branch pipes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace VRF_ML
{
    public partial class ML_Outdoor_New_Form
    {
        /// <summary>
        /// Display Indoor Inpormation
        /// </summary>
        private void Set_Indoor2gdt_Indoor_ML()
        {
            // Used only to save or remove the room-indoor records stored under a slot's indoor
            // index.
            NewVRF.Modure.CF_Indoor_New m_objIndoor = new NewVRF.Modure.CF_Indoor_New();

            // The grid is saved to gdt_IndoorBk first because the next steps empty gdt_Indoor and
            // gdt_IndoorPP and refill them entirely from the controls.
            gdt_IndoorBk = gdt_Indoor.Copy();
            // New slots in normal mode take indexes above this maximum: with a maximum of 12, the
            // first new slot gets 13 and the next gets 14.
            int mi_MxIndrIndex = NewVRF.Utils.get_MaxIndrIndex();
            // In import mode this counter is decremented before each use, so new units there get
            // -1, -2 and so on.
            int mi_InstalledIndoorIndex = 0; //DB에 저장되어있는 가장 큰 Indoor index
            int m_iConnNos = 0;


            // Both tables are rebuilt from nothing, so a slot that adds no row here is absent from
            // them afterwards.
            gdt_Indoor.Rows.Clear();
            gdt_IndoorPP.Rows.Clear();

            for (int i = 0; i < gi_MxIndooNos; i++)
            {
                // Slots from the sixth on skip one box number, which leaves box 16 for a branch
                // pipe. Slot 4 uses boxes 14 and 15 (6+2*4, 7+2*4), and slot 5 uses boxes 17 and
                // 18 (6+10+1, 7+10+1).
                int i_M = 0;
                if (i > 4) i_M = 1;

                // This is the stored row for this outdoor unit at connection order i+1. Whether it
                // exists decides if the index and RC types are reused or newly assigned, and if an
                // empty slot triggers removal from the global table.
                DataRow[] m_dr = this.gdt_IndoorClone.Select("Outdr_Index = " + gi_OutdrIdx.ToString() + " And CnectOrder = " + (i + 1).ToString());

                // In import mode 0, only slots whose group box (numbered i+11) is visible are
                // read. Every other import mode reads all gi_MxIndooNos slots.
                bool b_ShowFlag = false;
                if (this.gi_ImportMode == 0)
                {
                    if (this.Grbox(i + 11).Visible)
                        b_ShowFlag = true;
                }
                else
                {
                    b_ShowFlag = true;
                }

                if (b_ShowFlag)
                {
                    // The model's ValueMember is converted with Cnvrt_int, and only a result above
                    // zero counts as a chosen model. A selected model that converts to 0 or less
                    // adds no rows here and removes nothing.
                    var cmb_IndrModel = IndrModelcombBox(i + 1);
                    if (cmb_IndrModel.SelectedItem != null)
                    {
                        int i_Imodel = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ((DataRowView)cmb_IndrModel.SelectedItem)["ValueMember"].ToString());

                        if (i_Imodel > 0)
                        {
                            m_iConnNos++;
                            DataRow row = gdt_Indoor.NewRow();
                            /******************** Indoor Index 결정 Start **********************/
                            // 기존의 Row가 있으면 Index는 그대로 사용함. 기존의 Row는 편집시 삭제하므로.
                            if (m_dr.Length != 0)
                            {
                                // Keeping the stored INDR_Index lets set_gdtIndoor2Gloval find
                                // this unit in the global table by (INDR_Index, Series) and
                                // overwrite it instead of adding a second row.
                                row["INDR_Index"] = m_dr[0]["INDR_Index"];
                            }
                            else
                            {
                                if (this.gi_ImportMode == 0)
                                {
                                    // The incremented maximum becomes this slot's index. The
                                    // slot's room table in gdt_RoomIndoors[i] is saved under that
                                    // index and then cleared, so a later call finds it empty.
                                    mi_MxIndrIndex++;
                                    row["INDR_Index"] = mi_MxIndrIndex;
                                    m_objIndoor.Save_RoomIndoor_NewIndoor(NewVRF.Utils._Series, mi_MxIndrIndex, this.gdt_RoomIndoors[i]); //새로운 룸설정 실내기
                                    this.gdt_RoomIndoors[i].Rows.Clear();
                                }
                                else
                                {
                                    mi_InstalledIndoorIndex--;
                                    row["INDR_Index"] = mi_InstalledIndoorIndex;  // DB에 저장되어있는 Indoor Index 의 Minus 값()
                                }
                            }
                            /******************** Indoor Index 결정 End **********************/
                            row["Series"] = NewVRF.Utils._Series;
                            // Name and comment boxes are numbered from 1, one for each slot.
                            row["INDR_UName"] = textBox_Name(i + 1).Text;
                            row["INDR_Comment"] = textBox_comment(i + 1).Text;
                            row["Indr_Status"] = 0;
                            row["MA_Flag"] = 0;     //실내기 설정모드에서는 정상모드(0)
                            // The type combo's SelectedItem is cast without a null check, so a
                            // slot with a chosen model is expected to have a selected type as
                            // well.
                            row["INDR_Type"] = ((DataRowView)IndrTypecombBox(i + 1).SelectedItem)["ValueMember"].ToString();
                            row["INDR_Model"] = i_Imodel;

                            double m_dTmp_C = 0, m_dTmp_CH = 0;
                            // Boxes 3 and 4 hold one cooling condition shared by all slots. The
                            // converted values go into Temp_C and RHumidity, while the typed text
                            // is kept in the x-prefixed columns.
                            uc.CnvertStdIndrCondition(NumericTextBox(3).Text, NumericTextBox(4).Text, out m_dTmp_C, out m_dTmp_CH);
                            row["Temp_C"] = m_dTmp_C;
                            row["RHumidity"] = m_dTmp_CH;
                            row["xTmp_C"] = NumericTextBox(3).Text;
                            row["xRH_TmH"] = NumericTextBox(4).Text;

                            row["xTempH"] = NumericTextBox(5).Text;
                            // Box 5 holds the shared heating temperature, stored both as typed
                            // text and converted to the standard unit.
                            row["Temp_H"] = uc.CnvertStdTemperature(NumericTextBox(5).Text);

                            row["xModel"] = ((DataRowView)cmb_IndrModel.SelectedItem)["DisplayMember"].ToString();
                            // Required capacities come from the first row of the model's spec
                            // lookup, so that lookup must return at least one row.
                            DataTable dtTmp = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(i_Imodel);
                            row["Req_TC"] = dtTmp.Rows[0]["C_Capa"];
                            row["Req_SC"] = dtTmp.Rows[0]["SC_Capa"];
                            row["Req_HC"] = dtTmp.Rows[0]["H_Capa"];
                            // The stored capacities are turned back into strings, parsed with
                            // Cnvrt_Double and converted with CnvertActCapacity for the display
                            // columns.
                            row["xRqTC"] = uc.CnvertActCapacity(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_TC"].ToString()));
                            row["xRqSC"] = uc.CnvertActCapacity(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_SC"].ToString()));
                            row["xRqHC"] = uc.CnvertActCapacity(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_HC"].ToString()));

                            // Actual capacities are taken from the per-slot arrays at index i, so
                            // those arrays must hold at least gi_MxIndooNos entries.
                            row["Act_TC"] = this.gd_Act_IndoorTC[i];
                            row["Act_SC"] = this.gd_Act_IndoorSC[i];
                            row["Act_HC"] = this.gd_Act_IndoorHC[i];

                            row["Rer_TC"] = 0d;
                            row["Rer_SC"] = 0d;
                            row["Rer_HC"] = 0d;

                            // Outdr_Index and CnectOrder are the keys that later lookups use to
                            // find this slot's row again.
                            row["Outdr_Index"] = gi_OutdrIdx;
                            row["CnectOrder"] = i + 1;
                            if (m_dr.Length != 0)
                            {
                                // A stored unit keeps its RC types exactly as they were.
                                row["RC1_Type"] = m_dr[0]["RC1_Type"];
                                row["RC2_Type"] = m_dr[0]["RC2_Type"];
                            }
                            else
                            {
                                // A new row first has its RC1 and RC2 types checked against its
                                // type and model through Ramain_ExistingRC. The defaults below are
                                // applied after that check.
                                Ramain_ExistingRC(row);

                                // When gi_Mode is 0, RC1 always gets the default for the series
                                // and indoor type, and RC2 is set to 0.
                                if (gi_Mode == 0)
                                {
                                    row["RC1_Type"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(NewVRF.Utils._Series, NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()));
                                    row["RC2_Type"] = 0;
                                }
                                else
                                {
                                    // For gi_SmMLFlag 2 or 3, the checked RC types are left as
                                    // they are. Any other flag fills RC1 with the default only
                                    // when it parses to 0.
                                    if (this.gi_SmMLFlag != 2 && this.gi_SmMLFlag != 3)
                                    {
                                        if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["RC1_Type"].ToString()) == 0)
                                            row["RC1_Type"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(NewVRF.Utils._Series, NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()));
                                    }
                                }
                            }
                            row["AirFlow"] = 0d;
                            row["Pressure"] = 0d;
                            row["FutureFlag"] = 0;
                            gdt_Indoor.Rows.Add(row);

                            // gdt_IndoorPP에 배관 정보 저장.
                            var dtRowPP = gdt_IndoorPP.NewRow();
                            // Each slot's piping is stored as rows keyed by CnectOrder and Dan.
                            // This row, with Dan -1, holds the pipe length from box 6+2i+i_M.
                            dtRowPP["Outdr_Index"] = gi_OutdrIdx;
                            dtRowPP["Series"] = NewVRF.Utils._Series;
                            dtRowPP["CnectOrder"] = i + 1;
                            dtRowPP["Dan"] = -1;
                            dtRowPP["Plength"] = uc.CnvertStdLemgth(NumericTextBox(6 + 2 * i + i_M).Text);

                            // When the Length preference is 1, the typed text goes into Plength_ft
                            // unchanged. Otherwise the text is parsed and passed through m2ft.
                            if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                                dtRowPP["Plength_ft"] = NumericTextBox(6 + 2 * i + i_M).Text;
                            else
                                dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(6 + 2 * i + i_M).Text));
                            gdt_IndoorPP.Rows.Add(dtRowPP);

                            // For gi_SmMLFlag 2 or 3, branch-pipe rows with Dan 1 or 2 are added
                            // and attached to a slot's CnectOrder.
                            if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
                            {
                                // With fewer than 4 connections there is a single branch row. It
                                // has Dan 1, is attached to slot 0 and takes its length from box
                                // 16.
                                if (this.gi_connectNos < 4)
                                {
                                    if (i == 0)
                                    {
                                        dtRowPP = gdt_IndoorPP.NewRow();
                                        dtRowPP["Outdr_Index"] = gi_OutdrIdx;
                                        dtRowPP["Series"] = NewVRF.Utils._Series;
                                        dtRowPP["CnectOrder"] = i + 1;
                                        dtRowPP["Dan"] = 1;
                                        dtRowPP["Plength"] = uc.CnvertStdLemgth(NumericTextBox(16).Text);

                                        if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                                            dtRowPP["Plength_ft"] = NumericTextBox(16).Text;
                                        else
                                            dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(16).Text));
                                        gdt_IndoorPP.Rows.Add(dtRowPP);
                                    }
                                }
                                else
                                {
                                    // With 4 or more connections, Dan 1 rows are added to slot 0
                                    // from box 16 and to slot 2 from box 19.
                                    if (i == 0 || i == 2)//Main UI에서는 O/U 의 경우 실내기 nos가 2개로 선택됨, 4개는 강제로 선택되므로 i==0,2로 처리함
                                    {
                                        dtRowPP = gdt_IndoorPP.NewRow();
                                        dtRowPP["Outdr_Index"] = gi_OutdrIdx;
                                        dtRowPP["Series"] = NewVRF.Utils._Series;
                                        dtRowPP["CnectOrder"] = i + 1;
                                        dtRowPP["Dan"] = 1;
                                        if (i == 0)
                                            dtRowPP["Plength"] = uc.CnvertStdLemgth(NumericTextBox(16).Text);
                                        else if (i == 2)
                                            dtRowPP["Plength"] = uc.CnvertStdLemgth(NumericTextBox(19).Text);

                                        if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                                        {
                                            if (i == 0)
                                                dtRowPP["Plength_ft"] = NumericTextBox(16).Text;
                                            else if (i == 2)
                                                dtRowPP["Plength_ft"] = NumericTextBox(19).Text;
                                        }
                                        else
                                        {
                                            if (i == 0)
                                                dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(16).Text));
                                            else if (i == 2)
                                                dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(19).Text));
                                        }
                                        gdt_IndoorPP.Rows.Add(dtRowPP);
                                    }

                                    // Only slot 0 also gets a Dan 2 row, from box 20. With 4
                                    // connections, slot 0 therefore carries Dan -1, 0, 1 and 2,
                                    // and slot 2 carries Dan -1, 0 and 1.
                                    if (i == 0)  //양출 세컨드
                                    {
                                        dtRowPP = gdt_IndoorPP.NewRow();
                                        dtRowPP["Outdr_Index"] = gi_OutdrIdx;
                                        dtRowPP["Series"] = NewVRF.Utils._Series;
                                        dtRowPP["CnectOrder"] = i + 1;
                                        dtRowPP["Dan"] = 2;
                                        dtRowPP["Plength"] = uc.CnvertStdLemgth(NumericTextBox(20).Text);

                                        if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                                            dtRowPP["Plength_ft"] = NumericTextBox(20).Text;
                                        else
                                            dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(20).Text));
                                        gdt_IndoorPP.Rows.Add(dtRowPP);
                                    }
                                }
                            }

                            // Dan 0 is the height row for the slot.
                            dtRowPP = gdt_IndoorPP.NewRow();
                            dtRowPP["Outdr_Index"] = gi_OutdrIdx;
                            dtRowPP["Series"] = NewVRF.Utils._Series;
                            dtRowPP["CnectOrder"] = i + 1;
                            dtRowPP["Dan"] = 0;
                            // Height comes from box 7+2i+i_M. For slot 2 that is box 11, and for
                            // slot 5 it is box 18.
                            double i_VHeight = uc.CnvertStdLemgth(NumericTextBox(7 + 2 * i + i_M).Text);

                            // Each slot uses the radio buttons numbered 2+3i and 3+3i. For slot 1,
                            // a checked button 5 makes the height negative and a checked button 4
                            // sets it to 0. If neither is checked, the typed value stays positive.
                            if (RadioButton(3 + 3 * i).Checked == true) i_VHeight = -i_VHeight; // 하향일 경우 아래와 같이 (-)로 입력
                            else if (RadioButton(2 + 3 * i).Checked == true) i_VHeight = 0;

                            dtRowPP["Plength"] = i_VHeight;

                            if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                                dtRowPP["Plength_ft"] = NumericTextBox(7 + 2 * i + i_M).Text;
                            else
                                dtRowPP["Plength_ft"] = uc.m2ft(NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_Double(NumericTextBox(7 + 2 * i + i_M).Text));
                            gdt_IndoorPP.Rows.Add(dtRowPP);
                        }
                    }
                    else
                    {
                        /// Indoor가 User 포맷에서 Model Selection이 선택이 되지 않았지만 기존에 저장되어있는 경우가 있음으로 그에 대하여 
                        /// 지워준다.
                        if (m_dr.Length != 0)
                        {
                            // The global table is searched by (INDR_Index, Series). The unit is
                            // removed there, together with its room-indoor data, only when that
                            // search finds a row.
                            DataRow oldSts = NewVRF.Utils._dstIndoor.Tables[0].Rows.Find(new object[] { m_dr[0]["INDR_Index"], NewVRF.Utils._Series });
                            if (oldSts != null)
                            {
                                NewVRF.Utils._dstIndoor.Tables[0].Rows.Remove(oldSts);
                                m_objIndoor.Remove_RoomIndoor(NewVRF.Utils._Series, m_dr[0]["INDR_Index"].ToString());
                            }
                        }
                    }
                }
                else
                {
                    // A slot that is not read (its group box is hidden in import mode 0) also
                    // drops any stored unit, in the same way as an empty model selection.
                    if (m_dr.Length != 0)
                    {
                        DataRow oldSts = NewVRF.Utils._dstIndoor.Tables[0].Rows.Find(new object[] { m_dr[0]["INDR_Index"], NewVRF.Utils._Series });
                        if (oldSts != null)
                        {
                            NewVRF.Utils._dstIndoor.Tables[0].Rows.Remove(oldSts);
                            m_objIndoor.Remove_RoomIndoor(NewVRF.Utils._Series, m_dr[0]["INDR_Index"].ToString());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// gdt_Indoor, gdt_IndoorPP을 전역변수로 복사.
        /// </summary>
        private void set_gdtIndoor2Gloval()
        {

            // Each rebuilt indoor row either overwrites the global row with the same (INDR_Index,
            // Series) or is added as a new global row.
            foreach (DataRow _indoorRow in gdt_Indoor.Rows)
            {
                int i_indexindoorsearch = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, _indoorRow["INDR_Index"].ToString());

                // Rows.Find with two values needs Tables[0] to have a primary key of INDR_Index
                // then Series. Without any primary key, Find throws.
                DataRow OldIndoorRow = NewVRF.Utils._dstIndoor.Tables[0].Rows.Find(new object[] { i_indexindoorsearch, NewVRF.Utils._Series });
                if (OldIndoorRow != null)
                {
                    // Values are copied by position, so gdt_Indoor's columns must line up with the
                    // global table's columns.
                    OldIndoorRow.ItemArray = _indoorRow.ItemArray;
                    OldIndoorRow["xOutdoor"] = txt_Name.Text;
                    // An overwritten row gets its RC types checked against type and model. It gets
                    // xOutdoor from txt_Name, which is not set on rows added below.
                    string s_dum1 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(NewVRF.Utils._Series, OldIndoorRow["INDR_Type"].ToString(), OldIndoorRow["INDR_Model"].ToString(), OldIndoorRow["RC1_Type"].ToString());
                    string s_dum2 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(NewVRF.Utils._Series, OldIndoorRow["INDR_Type"].ToString(), OldIndoorRow["INDR_Model"].ToString(), OldIndoorRow["RC2_Type"].ToString());
                    this.CM.ReplaceRC(ref s_dum1, ref s_dum2);
                    OldIndoorRow["RC1_Type"] = s_dum1;
                    OldIndoorRow["RC2_Type"] = s_dum2;

                    Ramain_ExistingRC(OldIndoorRow);

                    // In mode 0, RC1 is reset to the default here. Unlike new rows in
                    // Set_Indoor2gdt_Indoor_ML, RC2 is not touched.
                    if (this.gi_Mode == 0)
                    {
                        OldIndoorRow["RC1_Type"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(NewVRF.Utils._Series, NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, OldIndoorRow["INDR_Type"].ToString()));
                    }
                    else
                    {
                        if (this.gi_SmMLFlag != 2 && this.gi_SmMLFlag != 3)
                        {
                            if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, OldIndoorRow["RC1_Type"].ToString()) == 0)
                                OldIndoorRow["RC1_Type"] = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(NewVRF.Utils._Series, NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, OldIndoorRow["INDR_Type"].ToString()));
                        }
                    }
                }
                else
                {
                    // A row with no global match is added as a copy, with no RC check.
                    DataRow newIndoorRow = NewVRF.Utils._dstIndoor.Tables[0].NewRow();
                    newIndoorRow.ItemArray = _indoorRow.ItemArray;
                    NewVRF.Utils._dstIndoor.Tables[0].Rows.Add(newIndoorRow);
                }
            }
            // Pipe rows are replaced only when at least one indoor row exists. With an empty
            // gdt_Indoor, the stored pipe rows for this outdoor unit remain.
            if(gdt_Indoor.Rows.Count > 0)
            {
                // Every row built here carries gi_OutdrIdx, so the first row's Outdr_Index
                // identifies the outdoor unit.
                var selectIndoor = NewVRF.Utils._dstOutdoor.Tables[3].Select("Outdr_Index = " + gdt_Indoor.Rows[0]["Outdr_Index"].ToString());
                // Select returns a separate array, so removing rows from the table during the loop
                // does not disturb it.
                for (int i = selectIndoor.Length - 1; i >= 0; i--)
                {
                    NewVRF.Utils._dstOutdoor.Tables[3].Rows.Remove(selectIndoor[i]);
                }

                foreach (DataRow _ppRow in gdt_IndoorPP.Rows)
                {
                    DataRow newPPRow = NewVRF.Utils._dstOutdoor.Tables[3].NewRow();
                    newPPRow.ItemArray = _ppRow.ItemArray;
                    NewVRF.Utils._dstOutdoor.Tables[3].Rows.Add(newPPRow);
                }
            }

            // The remote-controller groups for this outdoor unit are copied, joined with the
            // renumbered indoor list from Get_Rm_D_Indoor through Add_IndoorIndex2RcGr, and
            // written back with the rebuilt gdt_Indoor.
            DataTable m_dtRowCnGr = this.CM.MakeDtView_RemoConGr(gi_OutdrIdx.ToString()).ToTable().Copy();
            DataTable m_RmDtIndoor = this.Get_Rm_D_Indoor(gi_OutdrIdx);
            this.CM.Add_IndoorIndex2RcGr(ref m_dtRowCnGr, m_RmDtIndoor);
            this.CM.Update_RmConGr(gi_OutdrIdx, m_dtRowCnGr, gdt_Indoor);
        }
        /// <summary>
        /// Filters gdt_IndoorCopy to one outdoor unit, orders it by CnectOrder and renumbers it
        /// without gaps before copying it out. Orders 2, 5, 7 become 1, 2, 3, and each new value
        /// keeps the same sort position.
        /// </summary>
        private DataTable Get_Rm_D_Indoor(int pi_OtdrIdx)
        {
            DataView m_DV_Indoor = new DataView(this.gdt_IndoorCopy);
            m_DV_Indoor.RowFilter = string.Format("Outdr_Index = {0}", pi_OtdrIdx);
            m_DV_Indoor.Sort = "CnectOrder ASC";
            for (int i = 0; i < m_DV_Indoor.Count; i++)
            {
                m_DV_Indoor[i]["CnectOrder"] = i + 1;
            }
            return m_DV_Indoor.ToTable();
        }
        /// <summary>
        /// Remain_ExistingRC
        /// </summary>
        /// <param name="pdtRow"></param>
        private void Ramain_ExistingRC(DataRow pdtRow)
        {
            // Both RC types are passed through IsAttachableRC for the row's series, type and
            // model. ReplaceRC may then change either result by reference before both are written
            // back as strings.
            string dum1 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(NewVRF.Utils._Series, pdtRow["INDR_Type"].ToString(), pdtRow["INDR_Model"].ToString(), pdtRow["RC1_Type"].ToString());
            string dum2 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.IsAttachableRC(NewVRF.Utils._Series, pdtRow["INDR_Type"].ToString(), pdtRow["INDR_Model"].ToString(), pdtRow["RC2_Type"].ToString());
            this.CM.ReplaceRC(ref dum1, ref dum2);
            pdtRow["RC1_Type"] = dum1;
            pdtRow["RC2_Type"] = dum2;
        }

        private void NumericTextBoxFormatatTypeChange()
        {
            /******* 숫자 포텟팅 Start ********/
            string PipeType = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
              // Reapplies number formats and limits to the numbered boxes when the pipe type
              // changes, then validates them.
              int i_PipeType = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, PipeType);
            int decimalDigit = 2;
            // One formatter object is reused. The limits read from it in the second block reflect
            // whichever Do_DigitFormat call ran last in the same pass.
            NewVRF.Modure.NmTxtDigit m_objNmTxtDigit = new NewVRF.Modure.NmTxtDigit(32, decimalDigit);
            // GetControlsNos gives the highest box number to visit, and boxes are addressed from 1
            // up to it.
            int m_iControls = NewVRF.Utils.GetControlsNos(this, nmTextBox1);

            for (int i = 1; i <= m_iControls; i++)
            {
                switch (i)
                {
                    // Temperature boxes 1, 2 and 5 are formatted with their own box number.
                    case 1:
                    case 2:
                    case 5:
                        m_objNmTxtDigit.Do_DigitFormat(NewVRF.enm_Preference.enm_Temperature, i_PipeType, i);
                        break;

                    // continue also skips the limit block below, so boxes 3 and 4 keep their
                    // current settings.
                    case 3:
                    case 4:
                        continue;

                    // These groups match the numbering in Set_Indoor2gdt_Indoor_ML: pipe-length
                    // boxes here, height boxes in the next group and branch boxes after that. Each
                    // group passes its own code to Do_DigitFormat.
                    case 6:
                    case 8:
                    case 10:
                    case 12:
                    case 14:
                    case 17:
                        m_objNmTxtDigit.Do_DigitFormat(NewVRF.enm_Preference.enm_Length, i_PipeType, 101);
                        break;
                    case 7:
                    case 9:
                    case 11:
                    case 13:
                    case 15:
                    case 18:
                        m_objNmTxtDigit.Do_DigitFormat(NewVRF.enm_Preference.enm_Length, i_PipeType, 102);
                        break;

                    case 16:
                    case 19:
                    case 20:
                        m_objNmTxtDigit.Do_DigitFormat(NewVRF.enm_Preference.enm_Length, i_PipeType, 103);
                        break;
                }

                // Only boxes 1 and 2 get min and max limits from the temperature format. Box 5 is
                // formatted but receives no limits here.
                if (i == 1 || i == 2)
                {
                    NumericTextBox(i).MaxValue = m_objNmTxtDigit.maxVal;
                    NumericTextBox(i).MinValue = m_objNmTxtDigit.minVal;
                }
                else if (i >= 6 && i <= 20)
                {
                    // When the Length preference is 1, length boxes accept Float input. Otherwise
                    // they take Num input when there are no decimal places, or Decimal input that
                    // also allows a minus sign.
                    if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                    {
                        NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Float; //숫자 & 실수,
                        NumericTextBox(i).MaxLength = m_objNmTxtDigit.MaxLength;
                        NumericTextBox(i).DecimalPlace = m_objNmTxtDigit.decimalDigit;
                        NumericTextBox(i).MaxValue = m_objNmTxtDigit.maxVal;
                        NumericTextBox(i).MinValue = m_objNmTxtDigit.minVal;
                        NumericTextBox(i).UsedLimit = true;
                    }
                    else
                    {
                        NumericTextBox(i).MaxLength = m_objNmTxtDigit.MaxLength;
                        NumericTextBox(i).DecimalPlace = m_objNmTxtDigit.decimalDigit;
                        NumericTextBox(i).MaxValue = m_objNmTxtDigit.maxVal;
                        NumericTextBox(i).MinValue = m_objNmTxtDigit.minVal;
                        NumericTextBox(i).UsedLimit = true;

                        if (m_objNmTxtDigit.decimalDigit == 0)
                            NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Num; //숫자
                        else
                        {
                            NumericTextBox(i).CheckedKind = NmTextBox.InputCheckedKind.Decimal; //숫자 & 실수,
                            NumericTextBox(i).AllowMinus = true; // -도 실수에서 사용됨
                        }
                    }
                }
            }

            // If validation finds no failing box, focus goes to box 6 and panel2 scrolls back to
            // the top.
            gi_errNumericTextBox = setForcusForCheck();
            if (gi_errNumericTextBox == 0)
            {
                this.nmTextBox6.Focus();
                panel2.AutoScrollPosition = new Point(0, 0);
            }
        }
        /// <summary>
        /// Enter 시 Numeric TExtbox에서 발견하는 에러.
        /// </summary>
        /// <returns></returns>
        private int setForcusForCheck()
        {
            int m_iControls = NewVRF.Utils.GetControlsNos(this, nmTextBox1);
            int m_iRetVal = 0;

            for (int i = 1; i <= m_iControls; i++)
            {
                // Checks boxes 1 and 2 and the pipe-length boxes. Box i+1 is each one's partner,
                // such as box 7 for box 6 and box 18 for box 17.
                if (i == 1 || i == 2 || i == 6 || i == 8 || i == 10 || i == 12 || i == 14 || i == 17)
                {
                    if (NumericTextBox(i).Visible)
                    {
                        // Focusing box i and then box i+1 moves focus out of box i. If
                        // _errorMessage is then non-empty, that box number is returned.
                        NumericTextBox(i).Focus();
                        NumericTextBox(i + 1).Focus();
                        if (NewVRF.Utils._errorMessage != "")
                        {
                            m_iRetVal = i;
                            break;
                        }
                        else
                        {
                            // Otherwise the box's own InputCheck runs. On failure, its message is
                            // shown through set_errorProvider and focus returns to the box.
                            NumericTextBox(i).Focus();
                            string err01 = "";
                            if (!NumericTextBox(i).InputCheck(out err01))
                            {
                                NumericTextBox(i).set_errorProvider = err01;
                                NumericTextBox(i).Focus();
                                m_iRetVal = i;
                                break;
                            }
                        }
                    }
                }
            }
            // Returns the first failing box number in the order checked, or 0 when all pass or
            // none is visible.
            return m_iRetVal;
        }
        /// <summary>
        /// SR 인지 ML 인지 구별.
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <param name="pi_INDR_Index"></param>
        /// <returns></returns>
        private int whatisMode(int pi_Idx, out int pi_INDR_Index)
        {
            /// 반환값 = 0 SR이면
            ///        = 1 ML에서 설정하고 온경우
            pi_INDR_Index = 0;
            // Uses the same lookup as Set_Indoor2gdt_Indoor_ML. Slot 0 with a stored row at
            // CnectOrder 1 returns 1 and that row's INDR_Index, and a slot with no stored row
            // returns 0 with index 0.
            int mi_IndrMode = 0;     //SR인지 ML인지 구별

            DataRow[] m_dr = this.gdt_IndoorClone.Select("Outdr_Index = " + gi_OutdrIdx.ToString() + " And CnectOrder = " + (pi_Idx + 1).ToString());
            DataRow row = gdt_Indoor.NewRow();
            if (m_dr.Length != 0)
            {
                mi_IndrMode = 1;
                pi_INDR_Index = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, m_dr[0]["INDR_Index"].ToString());
            }

            return mi_IndrMode;
        }
        private void PicturBoxPosition()
        {
            System.Drawing.Point pt;
            pt = new System.Drawing.Point();
            // For gi_SmMLFlag 2 or 3, the branch boxes are narrowed and the branch picture is
            // shown with its right edge 10 px past the pipe picture's left edge. With the pipe
            // picture at X 300, the branch picture lands at X 215.
            if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
            {
                NumericTextBox(16).Width = 50;
                NumericTextBox(19).Width = 50;
                NumericTextBox(20).Width = 50;
                pictureBox_BB.Width = 95;
                pt.X = this.pictureBox_pipe.Location.X + 10 - this.pictureBox_BB.Width;
                pt.Y = this.pictureBox_pipe.Location.Y;
                this.pictureBox_BB.Location = pt;
                pictureBox_BB.Visible = true;
                pt.X = 0;
                pt.Y = this.pictureBox_pipe.Location.Y - 28;
                this.pictureBox_out.Location = pt;

                // For fewer than 4 connections, only the single branch length box 16 and its label
                // are placed, next to the branch picture.
                if (this.gi_connectNos < 4)
                {
                    System.Drawing.Point pt1 = new System.Drawing.Point();
                    pt1.X = 130;
                    pt1.Y = this.pictureBox_BB.Location.Y;
                    UnitLabel(8).Location = pt1;
                    pt1.X = pt1.X + UnitLabel(8).Width + 2;
                    nmTextBox16.Location = pt1;

                    System.Drawing.Point pt2 = new System.Drawing.Point();
                    pt2.X = 117;
                    pt2.Y = this.pictureBox_BB.Location.Y + 35;
                    this.lbl_OutdrPP.Location = pt2;
                    
                    pt2.X = 150;
                    pt2.Y = this.pictureBox_BB.Location.Y + 55;
                    this.lbl_OutdrName.Location = pt2;
                }
                else
                {
                    // For 4 connections, a second module picture goes at (235, 500). Its name
                    // labels sit 2 px to its right, the second one half the picture's height
                    // lower.
                    System.Drawing.Point pt0 = new System.Drawing.Point();
                    pt0.X = 235;
                    pt0.Y = 500;
                    this.pictureBox8.Location = pt0;
                    pt0.X = pt0.X + this.pictureBox8.Width + 2;
                    pt0.Y = pt0.Y + 2;
                    lbl_OutdrName_b.Location = pt0;
                    pt0.Y = pt0.Y + (this.pictureBox8.Height / 2);
                    lbl_OutdrName.Location = pt0;


                    //OD PP Size (Main)
                    pt0.X = 180;
                    // The main branch label and box 16 go 7 px above the branch picture, with
                    // lbl_OutdrPP under the label.
                    pt0.Y = this.pictureBox_BB.Location.Y - 7;
                    UnitLabel(8).Location = pt0;
                    pt0.X = pt0.X + UnitLabel(8).Width;
                    nmTextBox16.Location = pt0;

                    System.Drawing.Point pt1 = new System.Drawing.Point();
                    pt1.X = 180;
                    pt1.Y = pt0.Y + UnitLabel(8).Height;
                    this.lbl_OutdrPP.Location = pt1;

                    //OD PP Size (Main 2)
                    pt0.X = 180;
                    // The second main branch (box 19) goes 50 px below the first, with
                    // lbl_OutdrPP_a under its label.
                    pt0.Y = pt0.Y + 50;
                    UnitLabel(13).Location = pt0;
                    pt0.X = pt0.X + UnitLabel(13).Width;
                    NumericTextBox(19).Location = pt0;

                    pt1.X = 180;
                    pt1.Y = pt0.Y + UnitLabel(13).Height;
                    this.lbl_OutdrPP_a.Location = pt1;


                    //OD PP Size(Sub)
                    pt0.X = this.pictureBox_BB.Location.X - 25;
                    // The sub branch (box 20) goes 25 px left of the branch picture, with
                    // lbl_OutdrPP_b under its label.
                    pt0.Y = this.pictureBox_BB.Location.Y - 7;
                    pt0.Y = this.pictureBox_BB.Location.Y - 4;
                    UnitLabel(14).Location = pt0;
                    pt0.X = pt0.X + UnitLabel(14).Width;
                    NumericTextBox(20).Location = pt0;

                    pt1.X = this.pictureBox_BB.Location.X - 25;
                    pt1.Y = pt0.Y + UnitLabel(14).Height;
                    this.lbl_OutdrPP_b.Location = pt1;
                }
            }
            else
            {
                // For any other flag, the outdoor picture's right edge sits 15 px past the pipe
                // picture's left edge, and the branch picture is hidden.
                pt.X = this.pictureBox_pipe.Location.X + 15 - this.pictureBox_out.Width;
                pt.Y = this.pictureBox_pipe.Location.Y - 28;
                this.pictureBox_out.Location = pt;
                pictureBox_BB.Visible = false;
            }
        }

        /// <summary>
        /// 실외기 간 배관 표시
        /// </summary>
        private void Disp_OutdooBtwnBranch()
        {
            // Fills the branch labels only for gi_SmMLFlag 2 or 3. A lookup that returns no rows
            // leaves its label text unchanged.
            if (this.gi_SmMLFlag == 2 || this.gi_SmMLFlag == 3)
            {
                var oCom = ((DataRowView)combType.SelectedItem)["ValueMember"].ToString();
                if (this.gi_connectNos <4)
                {
                    // With fewer than 4 connections, the summed value over all connected slots
                    // selects the pipe-size row. The Brand preference "0" then shows SP_Model_F,
                    // and any other value shows SP_Model_G.
                    decimal total_CD = this.Calc_Total_Indoor_ModelCD();
                    DataTable dtTmp = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(NewVRF.Utils._Series, Convert.ToDouble(total_CD), NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oCom));
                    if (dtTmp.Rows.Count > 0)
                    {
                        if (NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            lbl_OutdrName.Text = dtTmp.Rows[0]["SP_Model_F"].ToString();
                        }
                        else
                        {
                            lbl_OutdrName.Text = dtTmp.Rows[0]["SP_Model_G"].ToString();
                        }
                    }
                }
                else
                {
                    // With 4 connections, pass 0 sums slots 0 and 1 into lbl_OutdrPP, and pass 1
                    // sums slots 2 and 3 into lbl_OutdrPP_a.
                    decimal total_CD;
                    for (int i = 0; i < 2; i++)
                    {
                        total_CD = this.Calc_Total_Indoor_ModelCD_SmlML4(i);
                        DataTable dtTmp = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(NewVRF.Utils._Series, Convert.ToDouble(total_CD), NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oCom));
                        if (dtTmp.Rows.Count > 0)
                        {
                            Label lblTmp = lbl_OutdrPP;
                            if (i == 1)
                            {
                                lblTmp = lbl_OutdrPP_a;
                            }
                            
                            // When the Piping preference is 1, the foot columns are shown.
                            // Otherwise the metric diameters are shown with the local decimal
                            // separator, as "liquid x gas".
                            if (NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
                            {
                                lblTmp.Text = dtTmp.Rows[0]["PPDia_Liquid_ft"].ToString() + "x" + dtTmp.Rows[0]["PPDia_Gas_ft"].ToString();
                            }
                            else
                            {
                                lblTmp.Text = NewVRF.Utils.ConvertLocalDecimalSeparator(dtTmp.Rows[0]["PPDia_Liquid"].ToString()) + "x" +
                                    NewVRF.Utils.ConvertLocalDecimalSeparator(dtTmp.Rows[0]["PPDia_Gas"].ToString());
                            }

                            // Pass 0 also writes the model for slots 0–1 into lbl_OutdrName.
                            if (i == 0)
                            {
                                lblTmp = this.lbl_OutdrName; //상부모듈
                                if (NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                                {
                                    lblTmp.Text = dtTmp.Rows[0]["SP_Model_F"].ToString();
                                }
                                else
                                {
                                    lblTmp.Text = dtTmp.Rows[0]["SP_Model_G"].ToString();
                                }
                            }
                        }
                    }
                    // The sum over slots 0–3 selects the model shown in lbl_OutdrName_b, using
                    // Get_M_PipeSize_B instead.
                    total_CD = this.Calc_Total_Indoor_ModelCD_SmlML4(2);
                    DataTable dtTmp1 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, NewVRF.Utils._Series,0, NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oCom), Convert.ToDouble(total_CD));

                    if (dtTmp1.Rows.Count > 0)
                    {
                        if (NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString() == "0")
                        {
                            this.lbl_OutdrName_b.Text = dtTmp1.Rows[0]["SP_Model_F"].ToString();
                        }
                        else
                        {
                            this.lbl_OutdrName_b.Text = dtTmp1.Rows[0]["SP_Model_G"].ToString();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Indoor nos 의 sum을 구한다.
        /// </summary>
        /// <returns></returns>
        private decimal Calc_Total_Indoor_ModelCD()
        {
            // Sums whatever values set_modelLits appends for each connected slot from 0 to
            // gi_connectNos-1. If nothing is appended, the result is 0.
            List<decimal> lstCD = new List<decimal>();
            for (int i = 0; i < this.gi_connectNos; i++)
            {
                this.set_modelLits(i, lstCD);
            }
            decimal model_TotCD = 0;
            for (int j = 0; j < lstCD.Count; j++)
            {
                model_TotCD = model_TotCD + lstCD[j];
            }
            return model_TotCD;
        }
        /// <summary>
        /// Kind 1 covers slots 2–3 and kind 2 covers slots 0–3. Kind 0, and any other value, covers
        /// slots 0–1.
        /// </summary>
        private decimal Calc_Total_Indoor_ModelCD_SmlML4(int pi_Kind)
        {
            List<decimal> lstCD = new List<decimal>();

            int i0 = 0;
            int i1 = 2;
            if(pi_Kind == 1)
            {
                i0 = 2;
                i1 = 4;
            }
            else if(pi_Kind == 2)
            {
                i0 = 0;
                i1 = 4;
            }
            for (int i = i0; i < i1; i++)
            {
                this.set_modelLits(i, lstCD);
            }
            decimal model_TotCD = 0;
            for (int j = 0; j < lstCD.Count; j++)
            {
                model_TotCD = model_TotCD + lstCD[j];
            }
            return model_TotCD;
        }

        /// <summary>
        /// Empties the DataTable bound to each connected slot's model combo. The cast expects every
        /// such combo's DataSource to be a DataTable.
        /// </summary>
        private void Clear_IndrModelCombo()
        {
            for (int i = 0; i < this.gi_connectNos; i++)
            {
                ((DataTable)IndrModelcombBox(i + 1).DataSource).Clear();
            }
        }
    }
}

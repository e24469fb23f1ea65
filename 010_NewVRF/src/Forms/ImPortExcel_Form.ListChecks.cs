/*
 * Validates the rows of the form's grids for indoor units, DX kit indoor and outdoor sides,
 * outdoor units and single type. The Check_ListData_* methods step a field index from the enum's
 * DefaultData value up to, but not including, DataLoop. For each field they fetch a limit array,
 * map the field to a grid column, parse every row's cell and test the value against limit[3] as
 * minimum and limit[2] as maximum. A failing cell is painted LightPink, a language message goes to
 * stsStrip, and the method returns false; all methods except the single-type check also record the
 * cell through Set_Check_ErrorInfo. Check_Relative_Indoor adds required-field, length and
 * fan-table checks for indoor rows, and the outdoor check ends with a duplicate system number
 * test.
 */
#region << Using >>
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClosedXML.Excel;
using NewVRF.Modure;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;

#endregion

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : System.Windows.Forms.Form
    {
#region << Check Data Method >>

        #region 실내기 체크
        /// <summary>
        /// (실내기) 입력값이 적정범위안에 있는지 체크한다.
        /// </summary>
        private bool Check_ListData_Indoor()
        {
            // Replaces gdt_ErrIndoor with the table from Make_Check_ErrTbl before any
            // Set_Check_ErrorInfo call in this method, so errors recorded below land on a table
            // created for this pass.
            gdt_ErrIndoor = Make_Check_ErrTbl();

            // valid starts true and is only ever set to false, so one failing cell anywhere makes
            // the method return false while the remaining cells are still checked and coloured.
            bool valid = true;
            // Finch is true while the current cell's text is usable as a number; the range test
            // below runs only when it is still true.
            bool Finch = true;
            string v_ddlName = "";
            string message = "";
            // i is the exclusive upper bound of the field index loop.
            int i = (int)enm_Ref_Indoor.enm_DataLoop;
            // Called once before the loops, ahead of every StsStrp_NG call this method makes.
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);

            // Holds the row's INDR_Type for the two fields whose limits depend on the unit type.
            int indrtp = 0;

            // The outer loop runs over fields and the inner over rows, so one field is checked on
            // every row before the next field starts.
            for (int j = (int)enm_Ref_Indoor.enm_DefaultData; j < i; j++)
            {
                // Limits for the field are fetched once with type 0; ESPress and AirFl replace
                // them per row with type-specific limits. Index 0 switches the check on, index 3
                // is the minimum and index 2 the maximum.
                double[] limit = get_NumericTextBoxMaxMin_Indoor(j, 0);

                for (int k = 0; k < dtg_Indoor.RowCount; k++)
                {
                    // Reset for each cell so a parse failure on one row does not suppress the
                    // range test on the next.
                    Finch = true;

                    // Maps the field index to the grid column that holds its value.
                    switch (j)
                    {
                        case (int)enm_Ref_Indoor.enm_TrTemp:
                            v_ddlName = "xTmp_C";
                            break;
                        case (int)enm_Ref_Indoor.enm_TrRh:
                            v_ddlName = "xRH_TmH";
                            break;
                        case (int)enm_Ref_Indoor.enm_CoolR10:
                            v_ddlName = "xRqTC";
                            break;
                        case (int)enm_Ref_Indoor.enm_SHR:
                            v_ddlName = "xRqSC";
                            break;
                        case (int)enm_Ref_Indoor.enm_ESPress:
                            // External static pressure limits vary with the row's indoor type, so
                            // they are looked up again for each row using that type.
                            indrtp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[k].Cells["INDR_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_Indoor(j, indrtp);
                            v_ddlName = "xPressure";
                            break;
                        case (int)enm_Ref_Indoor.enm_AirFl:
                            v_ddlName = "xAirFlow";
                            // Airflow limits also vary with the row's indoor type and are looked
                            // up per row, the same way as pressure.
                            indrtp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[k].Cells["INDR_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_Indoor(j, indrtp);
                            break;
                        case (int)enm_Ref_Indoor.enm_HeatR10:
                            v_ddlName = "xRqHC";
                            break;
                        case (int)enm_Ref_Indoor.enm_DefrostSP:
                            v_ddlName = "xTempH";
                            break;
                    }

                    // A limit array whose first element is 0 disables the check for this field:
                    // the cell is not parsed and its colour is left as it was.
                    if (limit[0] != 0)
                    {
                        // value stays 0 when the cell is empty, so an empty cell is still
                        // range-tested as 0; for example, with a minimum of 5 an empty cell fails.
                        double value = 0;
                        string cellText = dtg_Indoor.Rows[k].Cells[v_ddlName].Value.ToString();

                        // Numeric text is converted; empty text falls through with value 0; any
                        // other text is flagged as invalid input.
                        if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                        else if (cellText != "")
                        {
                            // Message 1881 is used for both bad text and out-of-range values in
                            // every range check in this class.
                            dtg_Indoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                            message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                            valid = false;
                            Finch = false;
                            Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, k, v_ddlName);
                        }
                        if (Finch)
                        {
                            // Bounds are inclusive: with limit[3] = 16 and limit[2] = 30, 15.5
                            // fails and both 16 and 30 pass.
                            if (value < limit[3] || value > limit[2])
                            {
                                dtg_Indoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, k, v_ddlName);
                            }
                            else dtg_Indoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.Empty;
                        }
                    }
                }
            }

            // Returns true only when no cell failed in any checked field.
            return valid;
        }

        /// <summary>
        /// (실내기) 입력값이 정상적인지 체크한다.
        /// </summary>
        private bool Check_Relative_Indoor()
        {
            // Reused to build each message before it is sent to the status strip.
            string v_strVldt = "";
            // Starts true and is cleared by any failing check; this method does not rebuild
            // gdt_ErrIndoor, so its errors are recorded without a fresh table.
            bool valid = true;

            // For each row, the checks run in a fixed order: name, comment, cooling capacity, the
            // three temperature fields, then airflow and pressure.
            for (int j = 0; j < dtg_Indoor.RowCount; j++)
            {
                //실내기명
                string v_ddlName = "INDR_UName";
                // The unit name is required: text that is blank after trimming gets message 9
                // wrapped as a compulsory error, and text longer than 50 characters, measured
                // before trimming, gets message 1881.
                string v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                if (v_ddlVal.Trim() == "")
                {
                    dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                    v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9/*필수*/);
                    v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, v_strVldt);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                    valid = false;
                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                }
                else if (v_ddlVal.Length > 50)
                {
                    dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                    v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881/*비교정상입력*/);   
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                    valid = false;
                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                }
                else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;

                //코맨트
                v_ddlName = "INDR_Comment";
                // The comment may be empty; only a length above 50 characters is rejected.
                v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                if (v_ddlVal.Length > 50)
                {
                    dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                    v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881/*비교정상입력*/);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                    valid = false;
                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                }
                else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;

                //냉방능력
                v_ddlName = "xRqTC";
                // The cooling cell's colour is cleared first because the branches below only touch
                // it when cooling is 0; a non-zero cooling value would otherwise keep an old
                // highlight.
                dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                // Cooling 0 is accepted only when heating xRqHC is non-zero. For example, cooling
                // 0 with heating 3.6 passes, while both 0 flags the cooling cell with the capacity
                // compulsory error.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(v_ddlVal) == 0)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtg_Indoor.Rows[j].Cells["xRqHC"].Value.ToString()) == 0)
                    {
                        dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                        v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                        valid = false;
                        Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                    }
                    else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                }

                //온습도 or 취출구온도
                for (int row2 = 0; row2 < 3; row2++)
                {
                    switch (row2)
                    {
                        case 0: v_ddlName = "xTmp_C"; break;
                        case 1: v_ddlName = "xRH_TmH"; break;
                        case 2: v_ddlName = "xTempH"; break;
                    }
                    v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(v_ddlVal) == 0)
                    {
                        dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                        v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45/*온도*/);
                        v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, v_strVldt);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                        valid = false;
                        Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                    }
                    else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                }

                //PI(풍량,선정압)
                int err = 0;
                // The FlowPress preference from row 0 and the row's indoor type are passed to
                // CM.AirFlow_Control, which decides whether airflow and pressure are checked for
                // this row at all.
                int FloP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString());
                int indrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[j].Cells["INDR_Type"].Value.ToString());

                /* 량/정압 노출여부 가져오기 */
                if (CM.AirFlow_Control(FloP, indrType))
                {
                    // Airflow must be non-zero; a failure sets err to -2 and reports message 20 as
                    // an input error.
                    v_ddlName = "xAirFlow";
                    v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(v_ddlVal) == 0)
                    {
                        dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                        v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(20/*풍량*/);
                        v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.noInputError, v_strVldt);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                        err = -2;
                        valid = false;
                        Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                    }
                    else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;

                    // Pressure must be non-zero; a failure sets err to -1 and reports message 21
                    // as an input error.
                    v_ddlName = "xPressure";
                    v_ddlVal = dtg_Indoor.Rows[j].Cells[v_ddlName].Value.ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(v_ddlVal) == 0)
                    {
                        dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                        v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(21/*선정압*/);
                        v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.noInputError, v_strVldt);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                        err = -1;
                        valid = false;
                        Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                    }
                    else dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;

                    /* 정압표 체크 */
                    if (err == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[j].Cells["MA_Flag"].Value.ToString()) == 1)
                    {
                        int model_idx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[j].Cells["INDR_Model"].Value.ToString());
                        
                        // Looks up the spec rows for the row's model index. With no rows or an
                        // empty Fan_Table, err stays 0 and both cells are cleared below.
                        DataTable dt1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(model_idx);
                        if (dt1.Rows.Count > 0)
                        {
                            string fanTbl = dt1.Rows[0]["Fan_Table"].ToString();
                            if (fanTbl != "")
                            {
                                /* 풍량,정압 기준코드로 변환 */
                                double StdARL = UC.CnvertStdFlow(dtg_Indoor.Rows[j].Cells["xAirFlow"].Value.ToString());
                                double StdESP = UC.CnvertStdPressure(dtg_Indoor.Rows[j].Cells["xPressure"].Value.ToString());

                                // Requests rows with order 1 and order 2 for the standard pressure
                                // from the series' fan table; if either lookup returns nothing,
                                // err becomes -1 and the pressure cell is flagged.
                                DataTable dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, fanTbl, StdESP.ToString(), 1);
                                if (dt2.Rows.Count > 0)
                                {
                                    DataTable dt3 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_FanSpecInfoByOrder(Utils._Series, fanTbl, StdESP.ToString(), 2);
                                    if (dt3.Rows.Count > 0)
                                    {
                                        double ESP1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt2.Rows[0]["StcPress"].ToString());
                                        double ARL1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt2.Rows[0]["AirFlow"].ToString());
                                        double ESP2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt3.Rows[0]["StcPress"].ToString());
                                        double ARL2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt3.Rows[0]["AirFlow"].ToString());

                                        // cal is what LineApproximation returns from the two rows'
                                        // pressure and airflow values at StdESP. Airflow at or
                                        // below cal passes; for example, cal 12.0 with StdARL 12.5
                                        // gives -2 and flags airflow.
                                        double cal = ClsSTC_GLB.STC_GLB.LineApproximation(ESP1, ESP2, ARL1, ARL2, StdESP);
                                        if (StdARL <= cal)
                                        {
                                            err = 0;
                                        }
                                        else
                                        {
                                            err = -2; //except a flow
                                        }
                                    }
                                    else
                                    {
                                        err = -1; //except a item;
                                    }
                                }
                                else
                                {
                                    err = -1; //except a item;
                                }
                            }
                        }

                        /* 오류처리 */
                        if (err == -1)
                        {
                            v_ddlName = "xPressure";
                        }
                        else if (err == -2)
                        {
                            v_ddlName = "xAirFlow";
                        }

                        // On success both cells are cleared, including any highlight left from an
                        // earlier run.
                        if (err == 0)
                        {
                            v_ddlName = "xAirFlow";
                            dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                            v_ddlName = "xPressure";
                            dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                        }
                        else
                        {
                            
                            // The same message, 21 as an input error, is reported for both -1 and
                            // -2; only the coloured cell differs.
                            dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                            v_strVldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(21/*선정압*/);
                            v_strVldt = Utils.get_ErrorMessage(ErrorMessageType.noInputError, v_strVldt);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, v_strVldt);
                            valid = false;
                            Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_IdrList, j, v_ddlName);
                        }
                    }
                }
                else
                {
                    // When the fields are not shown for this row, both cells are cleared and
                    // neither is checked.
                    v_ddlName = "xAirFlow";
                    dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                    v_ddlName = "xPressure";
                    dtg_Indoor.Rows[j].Cells[v_ddlName].Style.BackColor = Color.Empty;
                }
            }

            // Returns false if any row failed any of the checks above.
            return valid;
        }
        #endregion

        #region DX키트(실내측) 체크
        /// <summary>
        /// (DX키트(실내측)) 입력값이 적정범위안에 있는지 체크한다.
        /// </summary>
        private bool Check_ListData_DxKitIn()
        {
            // Creates the DX kit indoor error table for this pass before any cell is recorded
            // through Set_Check_ErrorInfo.
            gdt_ErrDxKIn = Make_Check_ErrTbl();

            // Same roles as in the indoor range check: valid collects the overall result and Finch
            // tracks parse success for each cell.
            bool valid = true;
            bool Finch = true;
            string v_ddlName = "";
            string message = "";
            int i = (int)enm_Ref_Chlr.enm_DataLoop;
            // Runs before the loop; the ReadOnly test below reads each cell's state as it stands
            // after this call.
            DataGridview_DxKit_In_CellLock();
            // Walks the enm_Ref_Chlr field range, which the outdoor-side DX kit check also uses.
            for (int j = (int)enm_Ref_Chlr.enm_DefaultData; j < i; j++)
            {
                // Only five fields are checked on the indoor side; every other index in the range
                // is skipped entirely.
                bool CH = false;
                switch (j)
                {
                    case (int)enm_Ref_Chlr.enm_TrTemp:
                    case (int)enm_Ref_Chlr.enm_TrRh:
                    case (int)enm_Ref_Chlr.enm_CoolR10:
                    case (int)enm_Ref_Chlr.enm_HeatR10:
                    case (int)enm_Ref_Chlr.enm_DefrostSP: CH = true; break;
                }
                if (CH)
                {
                    // One limit set per field, always with type 0; unlike indoor units, no per-row
                    // type lookup is made.
                    double[] limit = get_NumericTextBoxMaxMin_DxKIn(j, 0);
                    
                    // Checks this field on every DX kit indoor row in turn.
                    for (int k = 0; k < dtg_DXKit_In.RowCount; k++)
                    {
                        Finch = true;
                        switch (j)
                        {
                            case (int)enm_Ref_Chlr.enm_TrTemp:
                                v_ddlName = "xTmp_C";
                                break;
                            case (int)enm_Ref_Chlr.enm_TrRh:
                                v_ddlName = "xRH_TmH";
                                break;
                            case (int)enm_Ref_Chlr.enm_CoolR10:
                                v_ddlName = "xRqTC";
                                break;
                            case (int)enm_Ref_Chlr.enm_HeatR10:
                                v_ddlName = "xRqHC";
                                break;
                            case (int)enm_Ref_Chlr.enm_DefrostSP:
                                v_ddlName = "xTempH";
                                break;
                        }
                        // Read-only cells are skipped: they keep their colour and can never make
                        // the method return false.
                        if (dtg_DXKit_In.Rows[k].Cells[v_ddlName].ReadOnly)
                        {
                            continue;
                        }

                        // As in the indoor check, a zero first limit disables the test, empty text
                        // counts as 0 and other non-numeric text is flagged.
                        if (limit[0] != 0)
                        {
                            double value = 0;
                            string cellText = dtg_DXKit_In.Rows[k].Cells[v_ddlName].Value.ToString();

                            if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                            else if (cellText != "")
                            {
                                dtg_DXKit_In.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Finch = false;
                                Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_DxKInList, k, v_ddlName);
                            }
                            if (Finch)
                            {
                                // Inclusive bounds from limit[3] to limit[2]; values outside them
                                // are flagged with message 1881.
                                if (value < limit[3] || value > limit[2])
                                {
                                    dtg_DXKit_In.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                    message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                    valid = false;
                                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_DxKInList, k, v_ddlName);
                                }
                                else dtg_DXKit_In.Rows[k].Cells[v_ddlName].Style.BackColor = Color.Empty;
                            }
                        }
                    }
                }
            }

            // Returns true only when every editable, checked cell parsed and lay within its
            // limits.
            return valid;
        }
        #endregion

        #region DX키트(실외측) 체크
        /// <summary>
        /// (DX키트(실외측)) 입력값이 적정범위안에 있는지 체크한다.
        /// </summary>
        private bool Check_ListData_DxKitOut()
        {
            // Creates the DX kit outdoor error table for this pass, before the lock call and the
            // loop.
            gdt_ErrDxKOut = Make_Check_ErrTbl();

            bool valid = true;
            bool Finch = true;
            string v_ddlName = "";
            string message = "";
            int i = (int)enm_Ref_Chlr.enm_DataLoop;
            // Must run before the loop so the ReadOnly skip below sees the cell states this call
            // leaves behind.
            DataGridview_DxKit_Out_CellLock();
            for (int j = (int)enm_Ref_Chlr.enm_DefaultData; j < i; j++)
            {
                // The outdoor side checks eight fields, adding the discharge wet-bulb and dry-bulb
                // temperatures for cooling and heating to the indoor side's set.
                bool CH = false;
                switch (j)
                {
                    case (int)enm_Ref_Chlr.enm_TrTemp:
                    case (int)enm_Ref_Chlr.enm_TrRh:
                    case (int)enm_Ref_Chlr.enm_CoolR10:
                    case (int)enm_Ref_Chlr.enm_DiscgWetBulb:
                    case (int)enm_Ref_Chlr.enm_DiscgDryBulb:
                    case (int)enm_Ref_Chlr.enm_HeatR10:
                    case (int)enm_Ref_Chlr.enm_DischgDryBulbHea:
                    case (int)enm_Ref_Chlr.enm_DefrostSP: CH = true; break;
                    default: break;
                }
                if (CH)
                {
                    // Limits are fetched once per field with type 0 and shared by all rows.
                    double[] limit = get_NumericTextBoxMaxMin_DxKOut(j, 0);

                    // Checks this field on every DX kit outdoor row in turn.
                    for (int k = 0; k < dtg_DXKit_Out.RowCount; k++)
                    {
                        Finch = true;
                        switch (j)
                        {
                            case (int)enm_Ref_Chlr.enm_TrTemp:
                                v_ddlName = "xTmp_C";
                                break;
                            case (int)enm_Ref_Chlr.enm_TrRh:
                                v_ddlName = "xRH_TmH";
                                break;
                            case (int)enm_Ref_Chlr.enm_CoolR10:
                                v_ddlName = "xRqTC";
                                break;
                            case (int)enm_Ref_Chlr.enm_DiscgWetBulb:
                                v_ddlName = "xDiscg_WBT_C";
                                break;
                            case (int)enm_Ref_Chlr.enm_DiscgDryBulb:
                                v_ddlName = "xDiscg_DBT_C";
                                break;
                            case (int)enm_Ref_Chlr.enm_HeatR10:
                                v_ddlName = "xRqHC";
                                break;
                            case (int)enm_Ref_Chlr.enm_DischgDryBulbHea:
                                v_ddlName = "xDiscg_DBT_H";
                                break;
                            case (int)enm_Ref_Chlr.enm_DefrostSP:
                                v_ddlName = "xTempH";
                                break;
                        }
                        // Locked cells are skipped without changing their colour or the result.
                        if (dtg_DXKit_Out.Rows[k].Cells[v_ddlName].ReadOnly)
                        {
                            continue;
                        }

                        // Parsing and the range test follow the same rules as the indoor side,
                        // with errors recorded as enm_DxKOutList.
                        if (limit[0] != 0)
                        {
                            double value = 0;
                            string cellText = dtg_DXKit_Out.Rows[k].Cells[v_ddlName].Value.ToString();

                            if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                            else if (cellText != "")
                            {
                                dtg_DXKit_Out.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Finch = false;
                                Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_DxKOutList, k, v_ddlName);
                            }
                            if (Finch)
                            {
                                // Fails below limit[3] or above limit[2]; equal values pass.
                                if (value < limit[3] || value > limit[2])
                                {
                                    dtg_DXKit_Out.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                    message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                    valid = false;
                                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_DxKOutList, k, v_ddlName);
                                }
                                else dtg_DXKit_Out.Rows[k].Cells[v_ddlName].Style.BackColor = Color.Empty;
                            }
                        }
                    }
                }
            }

            // Returns false if any editable checked cell failed.
            return valid;
        }
        #endregion

        #region 실외기 체크
        /// <summary>
        /// (실외기) 입력값이 적정범위안에 있는지 체크한다.
        /// </summary>
        private bool Check_ListData_Outdoor()
        {
            // Creates the outdoor error table for this pass; errors from both the range checks and
            // the duplicate test are recorded after this point.
            gdt_ErrOutdoor = Make_Check_ErrTbl();

            bool valid = true;
            bool Finch = true;
            string v_ddlName = "";
            string message = "";
            int i = (int)enm_Ref_Outdoor.enm_DataLoop;
            int outType = 0;
            // VAL chooses the parsing path below; only enm_Length values get the feet-and-inches
            // handling. Every case sets it, so the initial value is never the one read.
            enm_Preference VAL = enm_Preference.enm_Capacity;

            for (int j = (int)enm_Ref_Outdoor.enm_DefaultData; j < i; j++)
            {
                // Default limits for the field; DBTemp, PipeLength, HeightDiff and OPERATINGSOUND
                // replace them per row, while DefrostSP keeps these.
                double[] limit = get_NumericTextBoxMaxMin_Outdoor(j);

                for (int k = 0; k < dtg_Outdoor.RowCount; k++)
                {
                    Finch = true;
                    switch (j)
                    {
                        case (int)enm_Ref_Outdoor.enm_DBTemp:
                            v_ddlName = "xTemp_C";
                            VAL = enm_Preference.enm_Temperature;
                            // Dry-bulb limits depend on the row's Outdr_Type.
                            outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[k].Cells["Outdr_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_OutdoorType(outType, VAL, j);
                            break;
                        case (int)enm_Ref_Outdoor.enm_DefrostSP:
                            v_ddlName = "xTemp_H";
                            VAL = enm_Preference.enm_Temperature;
                            break;
                        case (int)enm_Ref_Outdoor.enm_PipeLength:
                            v_ddlName = "xActPLength";
                            VAL = enm_Preference.enm_Length;
                            // Pipe length limits depend on the row's Outdr_Type.
                            outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[k].Cells["Outdr_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_OutdoorType(outType, VAL, j);
                            break;
                        case (int)enm_Ref_Outdoor.enm_HeightDiff:
                            v_ddlName = "xHeightDiff";
                            VAL = enm_Preference.enm_Length;
                            outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[k].Cells["Outdr_Type"].Value.ToString());
                            // Height difference limits depend on both the outdoor type and the
                            // row's Position value.
                            int HLTYN = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[k].Cells["Position"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_HiLow(outType, HLTYN);
                            break;
                        case (int)enm_Ref_Outdoor.enm_OPERATINGSOUND:
                            // The operating sound field is checked on the Connect column, with
                            // limits from get_NumericTextBoxMaxMin_Combination for the row's type.
                            v_ddlName = "Connect";
                            VAL = enm_Preference.eum_Sound;
                            outType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[k].Cells["Outdr_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_Combination(outType);
                            break;
                    }

                    if (limit[0] != 0)
                    {
                        double value = 0;
                        string cellText = dtg_Outdoor.Rows[k].Cells[v_ddlName].Value.ToString();

                        // Length fields read the Length preference from row 0. When it is 1, the
                        // text must pass Utils.IsFtText and is converted with fraction2decimal,
                        // and any text it rejects is flagged, with no separate empty-text branch.
                        // Otherwise the plain numeric rules apply.
                        if (VAL == enm_Preference.enm_Length)
                        {
                            //피트인치 사용시
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                            {
                                if (Utils.IsFtText(cellText)) value = UC.fraction2decimal(cellText);
                                else
                                {
                                    dtg_Outdoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                    message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                    valid = false;
                                    Finch = false;
                                    Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_OutdrList, k, v_ddlName);
                                }
                            }
                            else if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                            else if (cellText != "")
                            {
                                dtg_Outdoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Finch = false;
                                Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_OutdrList, k, v_ddlName);
                            }
                        }
                        else if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                        else if (cellText != "")
                        {
                            dtg_Outdoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                            message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                            valid = false;
                            Finch = false;
                            Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_OutdrList, k, v_ddlName);
                        }
                        if (Finch)
                        {
                            // Inclusive range test on the converted value, in the same way as the
                            // other lists.
                            if (value < limit[3] || value > limit[2])
                            {
                                dtg_Outdoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_OutdrList, k, v_ddlName);
                            }
                            else dtg_Outdoor.Rows[k].Cells[v_ddlName].Style.BackColor = Color.Empty;
                        }
                    }
                }
            }

            //체크 완료후 중복 시스템 체크
            if (valid)
            {
                // Each row is compared only with the rows after it, so each pair of rows is
                // examined once.
                for (int my_Idx = 0; my_Idx < dtg_Outdoor.RowCount; my_Idx++)
                {
                    //같은 시스템중복체크
                    if (!Exist_Same_RfgSysNo(my_Idx)) valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// (실외기) 중복 시스템이 있으면 false 리턴
        /// </summary>
        private bool Exist_Same_RfgSysNo(int pi_frmrow)
        {
            // Returns false when a later row has the same positive RfgSysNo as row pi_frmrow.
            bool v_bRtn = true;

            string v_ddlName = "RfgSysNo";
            // A system number of 0 or less skips the comparison, so rows without a positive number
            // never count as duplicates.
            int sys_num = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[pi_frmrow].Cells[v_ddlName].Value.ToString());
            if (sys_num > 0)
            {
                // For example, with RfgSysNo values 1, 2, 1: the call for row 0 matches row 2,
                // records row 2 and returns false, while the call for row 1 finds no match.
                for (int my_Row = (pi_frmrow+1); my_Row < dtg_Outdoor.RowCount; my_Row++)
                {
                    string checkValue = dtg_Outdoor.Rows[my_Row].Cells[v_ddlName].Value.ToString();
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, checkValue) == sys_num)
                    {
                        string message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                        // The later row is recorded as the error, but its cell colour is not
                        // changed here.
                        Set_Check_ErrorInfo((int)enm_Chk_ErrType.enm_OutdrList, my_Row, v_ddlName);
                        v_bRtn = false;
                        // Stops at the first match, so at most one duplicate is recorded per call.
                        break;
                    }
                }
            }

            return v_bRtn;
        }

        #endregion

        #region 싱글타입 체크
        /// <summary>
        /// (싱글타입) 입력값이 적정범위안에 있는지 체크한다.
        /// </summary>
        private bool Check_ListData_Single()
        {
            // Unlike the other lists, this check rebuilds no error table and calls no
            // Set_Check_ErrorInfo; failures show only as cell colour and a status message.
            bool valid = true;
            bool Finch = true;
            int i = (int)enm_Ref_Mlsn.enm_DataLoop;
            string v_ddlName = "";
            string message = "";
            // Called once before the loops, ahead of every StsStrp_NG call this method makes.
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
            // VAL selects the parsing path below and is set by every listed case.
            enm_Preference VAL = enm_Preference.enm_Capacity;

            for (int j = (int)enm_Ref_Mlsn.enm_DefaultData; j < i; j++)
            {
                // Default limits per field with type 0; airflow and pressure replace them per row
                // using INDR_Type.
                double[] limit = get_NumericTextBoxMaxMin_Singl(j, 0);
                for (int k = 0; k < dtg_MLSN.RowCount; k++)
                {
                    Finch = true;
                    // Reset to 0 for each row; it is read only for the airflow and pressure
                    // fields.
                    int Indrtp = 0;
                    switch (j)
                    {
                        case (int)enm_Ref_Mlsn.enm_CoolR10:
                            v_ddlName = "xRqTC";
                            VAL = enm_Preference.enm_Capacity;
                            break;
                        case (int)enm_Ref_Mlsn.enm_SHR:
                            v_ddlName = "xRqSC";
                            VAL = enm_Preference.enm_Capacity;
                            break;
                        case (int)enm_Ref_Mlsn.enm_HeatR10:
                            v_ddlName = "xRqHC";
                            VAL = enm_Preference.enm_Capacity;
                            break;
                        case (int)enm_Ref_Mlsn.enm_TrTemp:
                            v_ddlName = "xTmp_C";
                            VAL = enm_Preference.enm_IndoorCondition;
                            break;
                        case (int)enm_Ref_Mlsn.enm_TrRh:
                            // The humidity field maps to an empty column name, so the v_ddlName
                            // test below skips it.
                            v_ddlName = "";
                            VAL = enm_Preference.enm_IndoorCondition;
                            break;
                        case (int)enm_Ref_Mlsn.enm_OTemp:
                            v_ddlName = "xTempH";
                            VAL = enm_Preference.enm_Temperature;
                            break;
                        case (int)enm_Ref_Mlsn.enm_DBTemp:
                            v_ddlName = "xTemp_C";
                            VAL = enm_Preference.enm_Temperature;
                            break;
                        case (int)enm_Ref_Mlsn.enm_DefrostSP:
                            v_ddlName = "xTemp_H";
                            VAL = enm_Preference.enm_Temperature;
                            break;
                        case (int)enm_Ref_Mlsn.enm_AirFl:
                            Indrtp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_MLSN.Rows[k].Cells["INDR_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_Singl(j, Indrtp);
                            v_ddlName = "xAirFlow";
                            VAL = enm_Preference.enm_Airflow;
                            break;
                        case (int)enm_Ref_Mlsn.enm_ESPress:
                            Indrtp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_MLSN.Rows[k].Cells["INDR_Type"].Value.ToString());
                            limit = get_NumericTextBoxMaxMin_Singl(j, Indrtp);
                            v_ddlName = "xPressure";
                            VAL = enm_Preference.enm_Press;
                            break;
                        case (int)enm_Ref_Mlsn.enm_PipeLength:
                            v_ddlName = "xActPLength";
                            VAL = enm_Preference.enm_Length;
                            break;
                        case (int)enm_Ref_Mlsn.enm_HeightDiff:
                            v_ddlName = "xHeightDiff";
                            VAL = enm_Preference.enm_Length;
                            break;
                    }
                    // Both a column name and a non-zero first limit are required before the cell
                    // is read.
                    if (v_ddlName != "" && limit[0] != 0)
                    {
                        double value = 0;
                        string cellText = dtg_MLSN.Rows[k].Cells[v_ddlName].Value.ToString();

                        // Fields other than length use the plain numeric rules, where empty text
                        // counts as 0 and other non-numeric text is flagged.
                        if (VAL != enm_Preference.enm_Length)
                        {
                            if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                            else if (cellText != "")
                            {
                                dtg_MLSN.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Finch = false;
                            }
                        }
                        else
                        {
                            // When the Length preference is 1, length text must pass IsFtText and
                            // is converted from its fractional form; any text IsFtText rejects is
                            // flagged.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
                            {
                                if (Utils.IsFtText(cellText)) value = UC.fraction2decimal(cellText);
                                else
                                {
                                    dtg_MLSN.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                    message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                    valid = false;
                                    Finch = false;
                                }
                            }
                            else if (ClsSTC_GLB.STC_GLB.Isnumeric(cellText)) value = ClsSTC_GLB.STC_GLB.Cnvrt_Double(cellText);
                            else if (cellText != "")
                            {
                                dtg_MLSN.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                                Finch = false;
                            }
                        }

                        if (Finch)
                        {
                            // Inclusive bounds from limit[3] to limit[2]; a passing cell has its
                            // colour cleared.
                            if (value < limit[3] || value > limit[2])
                            {
                                dtg_MLSN.Rows[k].Cells[v_ddlName].Style.BackColor = Color.LightPink;
                                message = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                                ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, message);
                                valid = false;
                            }
                            else dtg_MLSN.Rows[k].Cells[v_ddlName].Style.BackColor = Color.Empty;
                        }
                    }
                }
            }

            // Returns false if any single-type cell failed parsing or its range test.
            return valid;
        }
        #endregion



        #endregion
    }
}

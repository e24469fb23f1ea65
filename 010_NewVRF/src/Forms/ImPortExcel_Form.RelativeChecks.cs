/*
 * Validates imported rows in three grids before they are used: DX kit indoor (`dtg_DXKit_In`), DX
 * kit outdoor (`dtg_DXKit_Out`) and outdoor units (`dtg_Outdoor`). Each check method walks every
 * row and never stops at the first failure. It paints each failing cell LightPink and resets
 * passing cells to Color.Empty, writes a localized message to `stsStrip`, and reports the grid
 * number (2, 3 or 1), row and column to `Set_Check_ErrorInfo`. For the DX kit grids, the `CHFlag`
 * value in the matching `DataTable` row decides whether cooling columns, heating columns or both
 * are required. The outdoor check also calls `Check_HiLowLimit_Temp` for each row and writes
 * `PercialFlg` back into the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.ClsSTC_GLB;
using Microsoft.Win32;
using NewVRF.CustomTool;
using NewVRF.Modure;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        /// <summary>   
        /// Dx Kit 유닛명 길이 체크         
        /// </summary> 
        /// <returns></returns> 
        private bool Check_Relative_DxKitIn()
        {
            // 필수 입력 체크    INDR_UName, CUnt_Model, xRqHC, xTempH, xRqTC, xTmp_C, xRH_TmH, INDR_Comment           
            string str_ColUmn = "";
            // Returns true only when every row of `dtg_DXKit_In` passes. Every checked cell is
            // repainted, so stale pink from an earlier run is cleared where the value now passes.
            // Because each failure overwrites the status strip, the message shown afterwards
            // belongs to the last failing cell, not the first.
            string strVlue;
            string strMsg;
            // Starts true and is only ever set to false, so one failure anywhere decides the
            // result while the loop goes on marking the rest.
            bool re_bool = true;

            // The row index `i` is also used to read `gdt_DXKit_In` further down, so grid rows and
            // table rows must stay in the same order.
            for (int i = 0; i < dtg_DXKit_In.RowCount; i++)
            {
                // 실내기 명칭  CUnt_Model
                for (int j = 0; j < 2; j++)
                {
                    // Pass j=0 checks `INDR_UName` and pass j=1 checks `CUnt_Model`; both share
                    // the same blank and 50-character rules and the same message text.
                    str_ColUmn = "INDR_UName";
                    if (j == 1) str_ColUmn = "CUnt_Model";
                    strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                    // The blank test trims, but the length test below does not. For example, 48
                    // characters plus 3 trailing spaces counts as 51 and fails.
                    if (strVlue.Trim() == "")
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                        // Language text 9 is inserted into the compulsory-input template, whereas
                        // the over-length branch shows text 1881 on its own.
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        // Grid number 2 identifies this DX kit indoor grid; the outdoor-unit check
                        // passes 1 and the DX kit outdoor check passes 3.
                        Set_Check_ErrorInfo(2, i, str_ColUmn);
                    }
                    else if (strVlue.Length > 50)
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(2, i, str_ColUmn);
                    }
                    else
                    {
                        // Resetting to Empty restores the grid's default cell colour and removes
                        // pink left by an earlier validation.
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                // 비고
                str_ColUmn = "INDR_Comment";
                // The comment may be empty. Only a value longer than 50 characters fails.
                strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                if (strVlue.Length > 50)
                {
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(2, i, str_ColUmn);
                }
                else
                {
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }

                // Cooling
                int CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_DXKit_In.Rows[i]["CHFlag"].ToString());
                if (CHFlag != 2)
                {
                    // 냉방 온도
                    str_ColUmn = "xRqTC";
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                    // Blank and non-numeric values both fail. `Isnumeric` is only reached when the
                    // trimmed text is not empty.
                    bool bol_DTD = false;
                    if (strVlue.Trim() == "")
                    {
                        bol_DTD = true;
                    }
                    else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        bol_DTD = true;
                    }
                    if (bol_DTD)
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        // The capacity message uses its own template with no inserted text, unlike
                        // the temperature messages below.
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(2, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 냉방 온도 (건구, 습도)
                    for (int j = 0; j < 2; j++)
                    {
                        // The two passes check `xTmp_C` and then `xRH_TmH` under the same
                        // blank-or-non-numeric rule.
                        switch (j)
                        {
                            case 0: str_ColUmn = "xTmp_C"; break;
                            case 1: str_ColUmn = "xRH_TmH"; break;
                        }
                        strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                        bol_DTD = false;
                        if (strVlue.Trim() == "")
                        {
                            bol_DTD = true;
                        }
                        else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                        {
                            bol_DTD = true;
                        }
                        if (bol_DTD)
                        {
                            dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                            // Language text 45 is inserted into the compulsory template for both
                            // temperature columns, so the message does not say which of the two
                            // failed; the pink cell does.
                            strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);   // 온도
                            strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                            re_bool = false;
                            Set_Check_ErrorInfo(2, i, str_ColUmn);
                        }
                        else
                        {
                            dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                        }
                    }

                }
                // Heating
                if (CHFlag != 1)
                {
                    // 난방 온도
                    str_ColUmn = "xRqHC";
                    // Heating capacity `xRqHC` follows the same rule and message as cooling
                    // `xRqTC`.
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                    bool bol_DTD = false;
                    if (strVlue.Trim() == "")
                    {
                        bol_DTD = true;
                    }
                    else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        bol_DTD = true;
                    }
                    if (bol_DTD)
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(2, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 난방 온도
                    str_ColUmn = "xTempH";
                    // `xTempH` is the only heating temperature column in this grid; the outdoor DX
                    // kit grid also requires `xDiscg_DBT_H`.
                    strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                    bol_DTD = false;
                    if (strVlue.Trim() == "")
                    {
                        bol_DTD = true;
                    }
                    else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        bol_DTD = true;
                    }
                    if (bol_DTD)
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);   // 온도
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(2, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                // `xDXK_HtExchng` is required whatever `CHFlag` holds, because it sits outside
                // both the cooling and heating blocks.
                str_ColUmn = "xDXK_HtExchng";
                strVlue = dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Value.ToString();
                bool bol_chk = false;
                if (strVlue.Trim() == "")
                {
                    bol_chk = true;
                }
                else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                {
                    bol_chk = true;
                }
                if (bol_chk)
                {
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(939);   // 열교환기용량
                    strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(2, i, str_ColUmn);
                }
                else
                {
                    dtg_DXKit_In.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }
            }

            // False if any cell in any row failed; each failing cell is already marked pink and
            // reported to `Set_Check_ErrorInfo`.
            return re_bool;
        }
        /// <summary> 
        /// Dx Kit 유닛명 길이 체크         
        /// </summary> 
        /// <returns></returns> 
        private bool Check_Relative_DxKitOut()
        {
            // 필수 입력 체크    INDR_UName, CUnt_Model, xRqHC, xTempH, xRqTC, xTmp_C, xRH_TmH, INDR_Comment, 
            //                   xDiscg_DBT_C, xDiscg_WBT_C, xDiscg_DBT_H
            string str_ColUmn = "";
            // Same flow as `Check_Relative_DxKitIn`, but for `dtg_DXKit_Out` with grid number 3,
            // and with the discharge columns `xDiscg_DBT_C`, `xDiscg_WBT_C` and `xDiscg_DBT_H`
            // added to the required temperatures. The `CHFlag` lookup uses `gdt_DXKit_Out`, so row
            // order there must match the grid.
            string strVlue;
            string strMsg;
            // Accumulates across all rows and columns; it never returns to true once a check has
            // failed.
            bool re_bool = true;

            for (int i = 0; i < dtg_DXKit_Out.RowCount; i++)
            {
                // 실내기 명칭, 모델  INDR_UName
                for (int j = 0; j < 2; j++)
                {
                    str_ColUmn = "INDR_UName";
                    if (j == 1) str_ColUmn = "CUnt_Model";
                    // Name and model must be non-blank and no longer than 50 characters, counted
                    // without trimming.
                    strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                    if (strVlue.Trim() == "")
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(3, i, str_ColUmn);
                    }
                    else if (strVlue.Length > 50)
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(3, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                // 비고
                str_ColUmn = "INDR_Comment";
                strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                // An empty comment is accepted; only the 50-character limit applies.
                if (strVlue.Length > 50)
                {
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(3, i, str_ColUmn);
                }
                else
                {
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }

                // Cooling
                int CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_DXKit_Out.Rows[i]["CHFlag"].ToString());
                if (CHFlag != 2)
                {
                    // 냉방 온도
                    str_ColUmn = "xRqTC";
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                    bool bol_DTD = false;
                    if (strVlue.Trim() == "")
                    {
                        bol_DTD = true;
                    }
                    else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        bol_DTD = true;
                    }
                    if (bol_DTD)
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        // Capacity failures use the capacity template with no inserted text.
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(3, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 냉방 온도 
                    for (int j = 0; j < 4; j++)
                    {
                        // Four passes check the two cooling discharge columns, then `xTmp_C` and
                        // `xRH_TmH`. Each must be non-blank and numeric, and all share the
                        // temperature message built from text 45.
                        switch (j)
                        {
                            case 0: str_ColUmn = "xDiscg_DBT_C"; break;
                            case 1: str_ColUmn = "xDiscg_WBT_C"; break;
                            case 2: str_ColUmn = "xTmp_C"; break;
                            case 3: str_ColUmn = "xRH_TmH"; break;
                        }
                        strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                        bol_DTD = false;
                        if (strVlue.Trim() == "")
                        {
                            bol_DTD = true;
                        }
                        else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                        {
                            bol_DTD = true;
                        }
                        if (bol_DTD)
                        {
                            dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                            strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);   // 온도
                            strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                            re_bool = false;
                            Set_Check_ErrorInfo(3, i, str_ColUmn);
                        }
                        else
                        {
                            dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                        }
                    }
                }
                // Heating
                if (CHFlag != 1)
                {
                    // 난방 온도
                    str_ColUmn = "xRqHC";
                    // Heating capacity `xRqHC` follows the same blank-or-non-numeric rule as
                    // cooling capacity.
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                    bool bol_DTD = false;
                    if (strVlue.Trim() == "")
                    {
                        bol_DTD = true;
                    }
                    else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        bol_DTD = true;
                    }
                    if (bol_DTD)
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CapaCompulsoryError);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(3, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 난방 온도
                    for (int j = 0; j < 2; j++)
                    {
                        // Two passes check `xDiscg_DBT_H` and then `xTempH`, reporting failures
                        // with the same temperature message.
                        switch (j)
                        {
                            case 0: str_ColUmn = "xDiscg_DBT_H"; break;
                            case 1: str_ColUmn = "xTempH"; break;

                        }
                        strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                        bool bol_DTDb = false;
                        if (strVlue.Trim() == "")
                        {
                            bol_DTDb = true;
                        }
                        else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                        {
                            bol_DTDb = true;
                        }
                        if (bol_DTDb)
                        {
                            dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                            strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);   // 온도 
                            strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                            re_bool = false;
                            Set_Check_ErrorInfo(3, i, str_ColUmn);
                        }
                        else
                        {
                            dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                        }
                    }
                }

                // 열교환기 용량
                str_ColUmn = "xDXK_HtExchng";
                // The heat exchanger column is required for every row regardless of `CHFlag`.
                strVlue = dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Value.ToString();
                bool bol_chk = false;
                if (strVlue.Trim() == "")
                {
                    bol_chk = true;
                }
                else if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                {
                    bol_chk = true;
                }
                if (bol_chk)
                {
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(939);   // 열교환기용량
                    strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(3, i, str_ColUmn);
                }
                else
                {
                    dtg_DXKit_Out.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }
            }

            // False when any cell of any row failed.
            return re_bool;
        }

        /// <summary> 
        /// Outdoor 
        /// <para> 길이 , 높이 , 낮은 경우 에러 </para>
        /// </summary> 
        /// <returns></returns> 
        private bool Check_Relative_Outdoor()
        {
            // Both arrays are read once before the loop. Index 0 is the inclusive lower bound and
            // index 1 the inclusive upper bound, used for `Parcial_C` (`Low_rth`) and `Parcial_H`
            // (`Hi_rth`) near the end of each row.
            double[] Low_rth = CM.Get_Purtial_HiLowLimit(0);
            double[] Hi_rth = CM.Get_Purtial_HiLowLimit(1);
            
            string str_ColUmn = "";
            string strVlue;
            string strMsg;
            // Shared by every row, so once one row fails, the value stays false for all later
            // rows.
            bool re_bool = true;
            for (int i = 0; i < dtg_Outdoor.RowCount; i++)
            {
                // 실외기 명칭 Outdr_UName
                str_ColUmn = "Outdr_UName";
                // The outdoor unit name must be non-blank after trimming and at most 50
                // characters, counted without trimming.
                strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                if (strVlue.Trim() == "")
                {
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(9);        
                    strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, str_ColUmn);
                }
                else if (strVlue.Length > 50)
                {
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, str_ColUmn);
                }
                else
                {
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }
                // 비고
                str_ColUmn = "Outdr_Comment";
                strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                // `Outdr_Comment` may be empty and only fails above 50 characters.
                if (strVlue.Length > 50)
                {
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     // 허용길이초과 
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, str_ColUmn);
                }
                else
                {
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }
                for (int j = 0; j < 2; j++)
                {
                    switch (j)
                    {
                        case 0: str_ColUmn = "xTemp_C"; break;  // 최저온도 [℃]
                        case 1: str_ColUmn = "xTemp_H"; break;  // 최고온도 [℃]
                    }
                    strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                    // `xTemp_C` and `xTemp_H` are only checked for being blank here; numeric range
                    // is handled later in `Check_HiLowLimit_Temp`.
                    if (strVlue.Trim() == "")
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(45);       // 온도
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                // 연결배관길이
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1) // ft
                {
                    str_ColUmn = "xActPLength";
                    strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                    if (UC.ft2m(strVlue) <= 0)
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);      // 배관길이
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 고저차 
                    str_ColUmn = "xHeightDiff";
                    strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                    // Zero is allowed for height difference here, unlike pipe length, which must
                    // be above zero.
                    if (UC.ft2m(strVlue) < 0)
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                else
                {
                    // 연결배관길이
                    str_ColUmn = "xActPLength";
                    strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                    // Without the feet preference, any numeric text passes, including 0 or
                    // negative values.
                    if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(129);      // 배관길이
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                    // 고저차 
                    str_ColUmn = "xHeightDiff";
                    strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                    if (!ClsSTC_GLB.STC_GLB.Isnumeric(strVlue))
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(130);
                        strMsg = Utils.get_ErrorMessage(ErrorMessageType.CompulsoryError, strMsg);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    }
                }
                // This runs only while no check so far, in this row or any earlier row, has
                // failed. It then clears both length cells before the cross-checks below may mark
                // them again.
                if (re_bool)
                {
                    str_ColUmn = "xActPLength";
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                    str_ColUmn = "xHeightDiff";
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.Empty;
                }


                // 연결배관길이
                str_ColUmn = "xActPLength";
                strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                // Both lengths are converted with `UC.CnvertStdLemgth` so they can be compared in
                // one unit.
                double ChPL = UC.CnvertStdLemgth(strVlue);
                // 고저차 
                str_ColUmn = "xHeightDiff";
                strVlue = dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString();
                double ChHD = UC.CnvertStdLemgth(strVlue);
                // Pipe length may not be shorter than the height difference. For example, 10
                // against 15 fails and marks `xActPLength` with text 811, while 15 against 15
                // passes.
                if (ChPL < ChHD)
                {
                    str_ColUmn = "xActPLength";
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(811);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, str_ColUmn);
                }

                // 상향 고저차
                str_ColUmn = "Position";
                // Positions 0 and 2 require a height difference above zero. These are the same
                // positions that `Check_HiLowLimit_Temp` treats as limited.
                int po_tion = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[i].Cells[str_ColUmn].Value.ToString());
                if (po_tion == 0 || po_tion == 2)
                {
                    // `ChHD` is the converted value from above. A height of 0 fails here even
                    // though the earlier feet-unit check allowed it.
                    if (ChHD <= 0)
                    {
                        str_ColUmn = "xHeightDiff";
                        dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(845);      // 상향
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, str_ColUmn);
                    }
                }

                // 규격외 체크하기
                if (!Check_HiLowLimit_Temp(i))
                {
                    str_ColUmn = "xHeightDiff";
                    dtg_Outdoor.Rows[i].Cells[str_ColUmn].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);     
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, str_ColUmn);
                }

                // 규정외 설정하기
                string L_rg = "Parcial_C";
                string H_rg = "Parcial_H";
                // Both values are read as integers, so the range tests below compare whole numbers
                // against the double bounds.
                int Low_Parcl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[i].Cells[L_rg].Value.ToString());
                int Hi_Parcl = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[i].Cells[H_rg].Value.ToString());
                // Both zero means no value was entered. The cells are emptied, `PercialFlg` is set
                // to 0 and no error is raised.
                if (Low_Parcl == 0 && Hi_Parcl == 0)
                {
                    // Emptied as DBNull: the bound columns hold whole numbers and take no "".
                    dtg_Outdoor.Rows[i].Cells[L_rg].Value = DBNull.Value;
                    dtg_Outdoor.Rows[i].Cells[H_rg].Value = DBNull.Value;
                    dtg_Outdoor.Rows[i].Cells["PercialFlg"].Value = 0;
                    dtg_Outdoor.Rows[i].Cells[L_rg].Style.BackColor = System.Drawing.Color.Empty;
                    dtg_Outdoor.Rows[i].Cells[H_rg].Style.BackColor = System.Drawing.Color.Empty;
                }
                else if (Low_Parcl > 0 && Hi_Parcl > 0)
                {
                    // The low value is tested first, so when both values are out of range, only
                    // `Parcial_C` is marked. For example, with bounds [10, 20], a low value of 25
                    // marks `Parcial_C` without checking the high one.
                    if (Low_Parcl >= Low_rth[0] && Low_Parcl <= Low_rth[1])
                    {
                        if (Hi_Parcl >= Hi_rth[0] && Hi_Parcl <= Hi_rth[1])
                        {
                            // `PercialFlg` becomes 1 only when both values are positive and each
                            // lies inside its inclusive range.
                            dtg_Outdoor.Rows[i].Cells["PercialFlg"].Value = 1;
                            dtg_Outdoor.Rows[i].Cells[L_rg].Style.BackColor = System.Drawing.Color.Empty;
                            dtg_Outdoor.Rows[i].Cells[H_rg].Style.BackColor = System.Drawing.Color.Empty;
                        }
                        else
                        {
                            dtg_Outdoor.Rows[i].Cells[H_rg].Style.BackColor = System.Drawing.Color.LightPink;
                            strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                            ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                            re_bool = false;
                            Set_Check_ErrorInfo(1, i, H_rg);
                        }
                    }
                    else
                    {
                        dtg_Outdoor.Rows[i].Cells[L_rg].Style.BackColor = System.Drawing.Color.LightPink;
                        strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                        ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                        re_bool = false;
                        Set_Check_ErrorInfo(1, i, L_rg);
                    }
                }
                else
                {
                    // Any other mix fails, such as one zero with the other set, or a negative
                    // value. The low cell is marked when it is zero; otherwise the high cell is
                    // marked. For example, low 0 with high 30 marks `Parcial_C`, and low -5 with
                    // high 30 marks `Parcial_H`.
                    if (Low_Parcl == 0) dtg_Outdoor.Rows[i].Cells[L_rg].Style.BackColor = System.Drawing.Color.LightPink;
                    else dtg_Outdoor.Rows[i].Cells[H_rg].Style.BackColor = System.Drawing.Color.LightPink;
                    strMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(1881);
                    ClsSTC_GLB.STC_GLB.StsStrp_NG(stsStrip, strMsg);
                    re_bool = false;
                    Set_Check_ErrorInfo(1, i, Low_Parcl == 0 ? L_rg : H_rg);
                }

            }
            // False when any row failed any check. `PercialFlg`, `Parcial_C` and `Parcial_H` may
            // already have been rewritten in the grid even then.
            return re_bool;
        }
        /// <summary> 
        /// <para> 규격외 상한/하한 체크</para>
        /// </summary>  
        private bool Check_HiLowLimit_Temp(int pi_row)
        {
            // Checks one outdoor row (`pi_row`) against a limit row from the digit table. It
            // defaults to true, so rows whose Position is not 0 or 2, or which get no table rows
            // back, always pass.
            bool rt_bool = true;
            double db_HghtDffrtne;
            string str_ColUmn;
            // 높이는 0보다 커야한다. 상자-단독의 경우만
            str_ColUmn = "Position";
            int po_tion = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[pi_row].Cells[str_ColUmn].Value.ToString());
            if (po_tion == 0 || po_tion == 2)
            {
                int tp_etype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[pi_row].Cells["Outdr_Type"].Value.ToString());
                // The lookup key is `(Position + 1) * 1000 + Outdr_Type`. For example, Position 2
                // with type 3 gives 3003, and Position 0 with type 1 gives 1001.
                int MdlSeq = (po_tion + 1) * 1000 + tp_etype;   // + 1 인 시스템관련 없음. 테이블 Seq (Odrm_Type, OuType_Order)도 1, 2
                int MainCode = 2;
                int Division = 4;
                // The unit and load digit-place settings come from the first row of
                // `Utils._dtStdUnit`, in the columns named by `Utils._strPref[5]` and
                // `Utils._strPref[3]`. They are passed into the limit lookup.
                int DgtPs_UnitPlace = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString());
                int DgtPs_LoadPlace = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[3]].ToString());
                DataTable dt_chk = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitSevereTable(2, MainCode, Division,
                                               DgtPs_UnitPlace, MdlSeq, DgtPs_LoadPlace, 0);
                // Only the first returned row is used, even when the lookup returns more than one.
                if (dt_chk.Rows.Count > 0)
                {
                    double Max_Tempra = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_chk.Rows[0]["snglPara1"].ToString());
                    double Min_Tempra = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_chk.Rows[0]["snglPara2"].ToString());
                    double Height_LimitM = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt_chk.Rows[0]["MaxValue"].ToString());     // 고저차길이

                    // 상/하한값정보
                    double sel_inLow = UC.CnvertStdTemperature(dtg_Outdoor.Rows[pi_row].Cells["xTemp_C"].Value.ToString());
                    double sel_inhi = UC.CnvertStdTemperature(dtg_Outdoor.Rows[pi_row].Cells["xTemp_H"].Value.ToString());
                    db_HghtDffrtne = UC.CnvertStdLemgth(dtg_Outdoor.Rows[pi_row].Cells["xHeightDiff"].Value.ToString());

                    bool bol_chk = true;
                    // The height limit is skipped only when the low temperature exceeds
                    // `Max_Tempra` and the high temperature exceeds `Min_Tempra`. For example,
                    // with `Max_Tempra` 10 and `Min_Tempra` 20, inputs of 15 and 25 skip the
                    // height test. An input low of 5 keeps it, so a height of 60 against a
                    // `MaxValue` of 50 returns false.
                    if (sel_inLow > Max_Tempra && sel_inhi > Min_Tempra) bol_chk = false;

                    if (bol_chk)
                    {
                        if (db_HghtDffrtne > Height_LimitM) rt_bool = false;

                    }
                }
            }
            // True unless the height limit applied and was exceeded.
            return rt_bool;
        }
    }
}

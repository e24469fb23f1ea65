/*
 * Imports spreadsheet rows into the shared single-row buffers Utils._dtRowIndoor and
 * Utils._dtRowOutdoor and saves them, and supports the import grids. SetIndoorInfo_SN and
 * SetOurdoorInfo_SN fill both buffers first, because SNOutdoorSystemizedCalc, Check_HiLowLimit_SN
 * and set_RererenceData_SN all read model numbers and pipe values from them. save_SNIndrOutDr_Data
 * then copies reference capacities and upserts both rows into Utils._dstOutdoor and
 * Utils._dstIndoor. The rest marks error cells and locks grid cells, gives rows an outdoor index
 * and a connection order from their refrigerant system number using the shared list
 * glst_ModOutdoor, and builds gdt_DIndoor from gdt_Indoor.
 */
using NewVRF.CustomTool;
using NewVRF.Modure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static NewVRF.ClsSTC_GLB.STC_GLB;
using ClosedXML.Excel;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        /// <summary>
        /// Rows.Find with a two-value key needs the indoor table's primary key to be exactly
        /// (INDR_Index, Series) in that order. When a saved row matches, all its values are copied
        /// in first, so any column not overwritten below keeps its saved value. When none matches,
        /// the buffer keeps whatever the previous call left in it.
        /// </summary>
        private void SetIndoorInfo_SN(DataRow pdtRow)
        {

            DataRow pexistRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { pdtRow["INDR_Index"].ToString(), Utils._Series });
            if (pexistRow != null)
            {
                // Whole-row copy through ItemArray needs the buffer and the dataset table to share
                // the same column layout.
                Utils._dtRowIndoor.ItemArray = pexistRow.ItemArray;
            }

            Utils._dtRowIndoor["INDR_Index"] = pdtRow["INDR_Index"].ToString();
            Utils._dtRowIndoor["Name_Index"] = pdtRow["INDR_Index"].ToString();
            Utils._dtRowIndoor["Series"] = Utils._Series;
            Utils._dtRowIndoor["INDR_UName"] = pdtRow["INDR_UName"].ToString();
            Utils._dtRowIndoor["INDR_Comment"] = pdtRow["INDR_Comment"].ToString();
            Utils._dtRowIndoor["Indr_Status"] = 0;
            Utils._dtRowIndoor["INDR_Type"] = pdtRow["INDR_Type"].ToString();
            // Only a MA_Flag that parses to 1 keeps the imported model number. Any other value
            // clears both the flag and INDR_Model to 0.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["MA_Flag"].ToString()) == 1)
            {
                Utils._dtRowIndoor["MA_Flag"] = 1;
                Utils._dtRowIndoor["INDR_Model"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["INDR_Model"].ToString());
            }
            else
            {
                Utils._dtRowIndoor["MA_Flag"] = 0;
                Utils._dtRowIndoor["INDR_Model"] = 0;
            }
            // The display column joins both condition texts, for example "27" and "19" become "27/
            // 19".
            Utils._dtRowIndoor["xTempC"] = pdtRow["xTmp_C"].ToString() + "/ " + pdtRow["xRH_TmH"].ToString();
            Utils._dtRowIndoor["xTmp_C"] = pdtRow["xTmp_C"].ToString();
            Utils._dtRowIndoor["xRH_TmH"] = pdtRow["xRH_TmH"].ToString();
            Utils._dtRowIndoor["xRqTC"] = pdtRow["xRqTC"].ToString();
            Utils._dtRowIndoor["xRqSC"] = pdtRow["xRqSC"].ToString();
            Utils._dtRowIndoor["xTempH"] = pdtRow["xTempH"].ToString();
            Utils._dtRowIndoor["xRqHC"] = pdtRow["xRqHC"].ToString();

            double ldb_RqC = 0;
            // Runs only when the preference column named by Utils._strPref[6] is 2. Each required
            // capacity that converts to a positive number is reformatted with UC.BTU2strBTU;
            // others keep the imported text written just above.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[6]].ToString()) == 2)
            {
                ldb_RqC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["xRqTC"].ToString());
                if (ldb_RqC > 0)
                {
                    Utils._dtRowIndoor["xRqTC"] = UC.BTU2strBTU(ldb_RqC);
                }
                ldb_RqC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["xRqSC"].ToString());
                if (ldb_RqC > 0)
                {
                    Utils._dtRowIndoor["xRqSC"] = UC.BTU2strBTU(ldb_RqC);
                }
                ldb_RqC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["xRqHC"].ToString());
                if (ldb_RqC > 0)
                {
                    Utils._dtRowIndoor["xRqHC"] = UC.BTU2strBTU(ldb_RqC);
                }
            }

            Utils._dtRowIndoor["xAirFlow"] = pdtRow["xAirFlow"].ToString();
            Utils._dtRowIndoor["xPressure"] = pdtRow["xPressure"].ToString();

            // The x-prefixed columns hold the imported display text. The matching unprefixed
            // columns (Temp_H, Temp_C, Req_TC, AirFlow and so on) hold values passed through the
            // UC converters, and later calculation reads these.
            Utils._dtRowIndoor["Temp_H"] = UC.CnvertStdTemperature(pdtRow["xTempH"].ToString());

            double ldb_tmp_C = 0, ldb_RH = 0;
            // One call yields both the cooling temperature and the humidity, because the pair is
            // converted together.
            UC.CnvertStdIndrCondition(pdtRow["xTmp_C"].ToString(), pdtRow["xRH_TmH"].ToString(), out ldb_tmp_C, out ldb_RH);
            Utils._dtRowIndoor["Temp_C"] = ldb_tmp_C;
            Utils._dtRowIndoor["RHumidity"] = ldb_RH;

            Utils._dtRowIndoor["Req_TC"] = UC.CnvertStdCapacity(pdtRow["xRqTC"].ToString());
            Utils._dtRowIndoor["Req_SC"] = UC.CnvertStdCapacity(pdtRow["xRqSC"].ToString());
            Utils._dtRowIndoor["Req_HC"] = UC.CnvertStdCapacity(pdtRow["xRqHC"].ToString());
            Utils._dtRowIndoor["AirFlow"] = UC.CnvertStdFlow(pdtRow["xAirFlow"].ToString());
            Utils._dtRowIndoor["Pressure"] = UC.CnvertStdPressure(pdtRow["xPressure"].ToString());
            // RC1_Type is handled only for rows whose AddFlg is at least 1. A value of 0 is
            // replaced by the default that mgo_Dba.get_DafaultRCType gives for this series and
            // indoor type. Any other value is passed to Check_AtatchedRC with the buffer row.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["AddFlg"].ToString()) >= 1)
            {
                Utils._dtRowIndoor["RC1_Type"] = pdtRow["RC1_Type"].ToString();
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowIndoor["RC1_Type"].ToString()) == 0)
                {
                    Utils._dtRowIndoor["RC1_Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["INDR_Type"].ToString()));
                }
                else
                {
                    Check_AtatchedRC(Utils._dtRowIndoor);
                }
            }
            // Aperture_Ratio is copied as the raw cell value, and only for indoor types where
            // DA.Get_IndrType_PTAC_Flg returns 1.
            if (DA.Get_IndrType_PTAC_Flg(Utils._Series, pdtRow["INDR_Type"].ToString()) == 1)
            {
                Utils._dtRowIndoor["Aperture_Ratio"] = pdtRow["Aperture_Ratio"];
            }
            // CnectOrder is fixed at 1 here because this path pairs the outdoor buffer with just
            // the one indoor row in _dtRowIndoor.
            Utils._dtRowIndoor["Outdr_Index"] = pdtRow["Outdr_Index"].ToString();
            Utils._dtRowIndoor["CnectOrder"] = 1;

        }

        /// <summary>
        /// Needs INDR_Model and OutDR_Model already set in both buffers. With no matching
        /// connection row nothing is written, so earlier Rer_ and xCapa values remain. Only the
        /// first returned row is used. Both buffers get the same raw C_Capa, SC_Capa and H_Capa
        /// values, while xCapaC and xCapaH get display text from UC.CnvertActCapacity.
        /// </summary>
        private void set_RererenceData_SN()
        {
            DataTable ldt_REFN = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Connect_OutDRInfo_SN(Utils._Series, Utils._dtRowIndoor["INDR_Model"].ToString(), Utils._dtRowOutdoor["OutDR_Model"].ToString());
            if (ldt_REFN.Rows.Count > 0)
            {
                double ldb_CAPA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_REFN.Rows[0]["C_Capa"].ToString());
                Utils._dtRowIndoor["xCapaC"] = UC.CnvertActCapacity(ldb_CAPA);

                ldb_CAPA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ldt_REFN.Rows[0]["H_Capa"].ToString());
                Utils._dtRowIndoor["xCapaH"] = UC.CnvertActCapacity(ldb_CAPA);

                Utils._dtRowIndoor["Rer_TC"] = ldt_REFN.Rows[0]["C_Capa"];
                Utils._dtRowIndoor["Rer_SC"] = ldt_REFN.Rows[0]["SC_Capa"];
                Utils._dtRowIndoor["Rer_HC"] = ldt_REFN.Rows[0]["H_Capa"];

                Utils._dtRowOutdoor["Rer_TC"] = ldt_REFN.Rows[0]["C_Capa"];
                Utils._dtRowOutdoor["Rer_SC"] = ldt_REFN.Rows[0]["SC_Capa"];
                Utils._dtRowOutdoor["Rer_HC"] = ldt_REFN.Rows[0]["H_Capa"];
            }
        }
        /// <summary>
        /// Follows the same seeding pattern as SetIndoorInfo_SN, keyed on (Outdr_Index, Series).
        /// </summary>
        private void SetOurdoorInfo_SN(DataRow pdtRow)
        {
            DataRow pexistRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRow["Outdr_Index"].ToString(), Utils._Series });
            if (pexistRow != null)
            {
                Utils._dtRowOutdoor.ItemArray = pexistRow.ItemArray;
            }

            Utils._dtRowOutdoor["Outdr_Index"] = pdtRow["Outdr_Index"].ToString();
            Utils._dtRowOutdoor["Series"] = Utils._Series;
            Utils._dtRowOutdoor["Outdr_UName"] = pdtRow["Outdr_UName"].ToString();
            Utils._dtRowOutdoor["Outdr_Comment"] = pdtRow["Outdr_Comment"].ToString();
            Utils._dtRowOutdoor["Refrigerant"] = pdtRow["Refrigerant"].ToString();
            Utils._dtRowOutdoor["Outdr_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["Outdr_Type"].ToString());
            Utils._dtRowOutdoor["Outdr_Status"] = 2;

            // MA_Flag is stored as the imported text, but Outdr_Model depends on whether that text
            // parses to 1. Any other value forces the model to 0.
            Utils._dtRowOutdoor["MA_Flag"] = pdtRow["MA_Flag"].ToString();
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["MA_Flag"].ToString()) == 1)
            {
                Utils._dtRowOutdoor["Outdr_Model"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["Outdr_Model"].ToString());
            }
            else
            {
                Utils._dtRowOutdoor["Outdr_Model"] = 0;
            }

            Utils._dtRowOutdoor["Connect"] = "100";

            Utils._dtRowOutdoor["xTemp_C"] = pdtRow["xTemp_C"].ToString();
            Utils._dtRowOutdoor["Temp_C"] = UC.CnvertStdTemperature(pdtRow["xTemp_C"].ToString());
            Utils._dtRowOutdoor["xTemp_H"] = pdtRow["xTemp_H"].ToString();
            Utils._dtRowOutdoor["Temp_H"] = UC.CnvertStdTemperature(pdtRow["xTemp_H"].ToString());

            // When the Length preference is 1, the imported texts go into the _ft columns
            // unchanged; otherwise they are first parsed and passed through UC.m2ft. The
            // unprefixed ActPLength and HeightDiff are converted in both cases.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                Utils._dtRowOutdoor["ActPLength_ft"] = pdtRow["xActPLength"].ToString();
                Utils._dtRowOutdoor["HeightDiff_ft"] = pdtRow["xHeightDiff"].ToString();
            }
            else
            {
                Utils._dtRowOutdoor["ActPLength_ft"] = UC.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["xActPLength"].ToString()));
                Utils._dtRowOutdoor["HeightDiff_ft"] = UC.m2ft(ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRow["xHeightDiff"].ToString()));
            }
            Utils._dtRowOutdoor["ActPLength"] = UC.CnvertStdLemgth(pdtRow["xActPLength"].ToString());
            Utils._dtRowOutdoor["HeightDiff"] = UC.CnvertStdLemgth(pdtRow["xHeightDiff"].ToString());

            Utils._dtRowOutdoor["Position"] = pdtRow["Position"].ToString();
            // SlmPPFlg is reset only for added rows. Otherwise it keeps the seeded value, which
            // Get_PipeLength_Limit later passes on when it looks up the maximum pipe length.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["AddFlg"].ToString()) >= 1)
            {
                Utils._dtRowOutdoor["SlmPPFlg"] = 0;
            }

            // Result and display columns are blanked so that values copied from a seeded row don't
            // survive into the new calculation.
            Utils._dtRowOutdoor["xActCapa_C"] = "";
            Utils._dtRowOutdoor["xActCapa_H"] = "";
            Utils._dtRowOutdoor["xActCapa_SC"] = "";

            Utils._dtRowOutdoor["xIndrTemp_C"] = "";
            Utils._dtRowOutdoor["xIndrTemp_H"] = "";

            Utils._dtRowOutdoor["xAct_IndrTC"] = "";
            Utils._dtRowOutdoor["xAct_IndrSC"] = "";
            Utils._dtRowOutdoor["xAct_IndrHC"] = "";

            Utils._dtRowOutdoor["xModelName"] = "";

            Utils._dtRowOutdoor["ActConnect"] = 0;
        }

        /// <summary>
        /// The caller's table is emptied and gets one copy of the indoor buffer, so it must share
        /// the buffer's column layout. The table is passed by ref, so the row is read back from
        /// whatever table pdtIndr refers to after the call. That means at least one row must be
        /// left in it. The limit check runs last, and its return value is not used.
        /// </summary>
        private void SNOutdoorSystemizedCalc(DataTable pdtIndr)
        {
            Outdoor_Capa_Class aOC = new Outdoor_Capa_Class();
            pdtIndr.Clear();
            DataRow pdtRow = pdtIndr.NewRow();
            pdtRow.ItemArray = Utils._dtRowIndoor.ItemArray;
            pdtIndr.Rows.Add(pdtRow);

            aOC.OutdoorSystemizedCalc_SN(Utils._dtRowOutdoor, ref pdtIndr);
            Utils._dtRowIndoor.ItemArray = pdtIndr.Rows[0].ItemArray;

            Check_HiLowLimit_SN();
        }

        /// <summary>
        /// Reference capacities are written first so the upserts in set_UtilData_SN save them with
        /// the rows. CM.Delete_notAttachedOption_SN runs last, for this outdoor index.
        /// </summary>
        private void save_SNIndrOutDr_Data()
        {
            set_RererenceData_SN();
            set_UtilData_SN();
            CM.Delete_notAttachedOption_SN(Utils._dtRowOutdoor["Outdr_Index"].ToString());
        }
        /// <summary>
        /// Copies Act_TC, Act_SC and Act_HC from the indoor buffer, so these must be computed
        /// before this is called. Each buffer is then upserted into its dataset: a new row is added
        /// when (index, series) is not found, otherwise the found row is overwritten in full.
        /// DA.Treat_NoNieworkGroupIndoor runs only for newly added indoor rows.
        /// </summary>
        private void set_UtilData_SN()
        {
            Utils._dtRowOutdoor["PipeInFlg"] = 1;
            Utils._dtRowOutdoor["ActCapa_C"] = Utils._dtRowIndoor["Act_TC"];
            Utils._dtRowOutdoor["ActCapa_SC"] = Utils._dtRowIndoor["Act_SC"];
            Utils._dtRowOutdoor["ActCapa_H"] = Utils._dtRowIndoor["Act_HC"];

            DataRow pexistRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { Utils._dtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
            if (pexistRow == null)
            {
                pexistRow = Utils._dstOutdoor.Tables[0].NewRow();
                pexistRow.ItemArray = Utils._dtRowOutdoor.ItemArray;
                Utils._dstOutdoor.Tables[0].Rows.Add(pexistRow);
            }
            else
            {
                pexistRow.ItemArray = Utils._dtRowOutdoor.ItemArray;
            }

            Utils._dtRowIndoor["FutureFlag"] = 0;
            DataRow pnewRow = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { Utils._dtRowIndoor["INDR_Index"].ToString(), Utils._Series });
            if (pnewRow == null)
            {
                pnewRow = Utils._dstIndoor.Tables[0].NewRow();
                pnewRow.ItemArray = Utils._dtRowIndoor.ItemArray;
                Utils._dstIndoor.Tables[0].Rows.Add(pnewRow);
                DA.Treat_NoNieworkGroupIndoor(pnewRow);
            }
            else
            {
                pnewRow.ItemArray = Utils._dtRowIndoor.ItemArray;
            }

        }
        /// <summary>
        /// With no spec row for the outdoor model, no check runs. Both comparisons round the
        /// measured value toward the limit: down against the maximum, up against the minimum. For
        /// example, if lengths were formatted to one decimal, 30.04 would round down to 30.0 and
        /// not exceed a maximum of 30.0. The minimum check also runs only when the maximum is
        /// positive.
        /// </summary>
        private bool Check_HiLowLimit_SN()
        {
            int li_ModNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Model"].ToString());
            DataTable pdtOTA = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(li_ModNo);
            if (pdtOTA.Rows.Count > 0)
            {
                double pdbActualPipeLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());
                double pdbHeightdifference = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());

                double ldbMaxVal = Get_PipeLength_Limit(0);
                double ldbMinVal = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtOTA.Rows[0]["Lmt_PipeLength_Min"].ToString());
                if (ldbMaxVal > 0 && UC.formatStdDegitRoundDown(enm_Preference.enm_Length, pdbActualPipeLength) > UC.formatstdDegitDouble(enm_Preference.enm_Length, ldbMaxVal))
                {
                    Utils._dtRowOutdoor["Outdr_Status"] = 2;
                }
                if (ldbMaxVal > 0 && UC.formatStdDegitRoundUp(enm_Preference.enm_Length, pdbActualPipeLength) < UC.formatstdDegitDouble(enm_Preference.enm_Length, ldbMinVal))
                {
                    Utils._dtRowOutdoor["Outdr_Status"] = 2;
                }
                double ldbMaxVal2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtOTA.Rows[0]["Lmt_PipeHL"].ToString());
                if (ldbMaxVal2 > 0 && UC.formatStdDegitRoundDown(enm_Preference.enm_Length, pdbHeightdifference) > UC.formatstdDegitDouble(enm_Preference.enm_Length, ldbMaxVal2))
                {
                    Utils._dtRowOutdoor["Outdr_Status"] = 2;
                }

            }
            // Always returns true. Any violation is reported only by setting Outdr_Status to 2.
            return true;
        }
        /// <summary>
        /// pi_kind is passed straight to DA.Get_PipeLength_Limit, together with the series and the
        /// SlmPPFlg and Outdr_Model values in the outdoor buffer. So SetOurdoorInfo_SN must have
        /// filled that buffer first.
        /// </summary>
        private double Get_PipeLength_Limit(int pi_kind)
        {
            int li_slmPP = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmPPFlg"].ToString());
            string ls_ModelNo = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            return DA.Get_PipeLength_Limit(pi_kind, Utils._Series, ls_ModelNo, li_slmPP);
        }

        /// <summary>
        /// True only when mgo_Dba.Is_dispAirFlow accepts this indoor type for the series and the
        /// FlowPress preference is 0. In every other case it returns false.
        /// </summary>
        private bool Chcke_Valid_AirFlow(string ps_INDR_Type)
        {
            bool lb_return = false;
            int li_Indrtype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            if (ClsSTC_GLB.STC_GLB.mgo_Dba.Is_dispAirFlow(li_Indrtype, Utils._Series))
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 0)
                {
                    lb_return = true;
                }
            }
            return lb_return;
        }
        /// <summary>
        /// The type text is parsed to an integer and the answer comes straight from
        /// DA.Does_Disp_FlowLevel_Comb for the current series.
        /// </summary>
        private bool Chcke_Valid_Level(string ps_INDR_Type)
        {
            int li_Indrtype = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            return DA.Does_Disp_FlowLevel_Comb(Utils._Series, li_Indrtype);
        }
        /// <summary>
        /// Schema shared by the error tables: RowIndx is a grid row index and ClmName a grid column
        /// name. Disp_Error_Cell_BackColor uses both to find the cell it paints.
        /// </summary>
        private DataTable Make_Check_ErrTbl()
        {
            DataTable ldt_return = new DataTable()
            {
                Columns = {
                    { "RowIndx", typeof(Int32) },
                    { "ClmName", typeof(string) }
                }
            };
            return ldt_return;
        }
        /// <summary>
        /// Appends one error entry to the table that get_CheckErrorTable returns for pi_Kind.
        /// pi_row must be the row index in the grid that the table belongs to, because that index
        /// is later used to paint the cell.
        /// </summary>
        private void Set_Check_ErrorInfo(int pi_Kind, int pi_row, string ps_ClmName)
        {
            DataGridViewEx ldtv_Control;
            DataTable ldt_data = get_CheckErrorTable(pi_Kind, out ldtv_Control);

            DataRow ldr_NewRow = ldt_data.NewRow();
            ldr_NewRow["RowIndx"] = pi_row;
            ldr_NewRow["ClmName"] = ps_ClmName;
            ldt_data.Rows.Add(ldr_NewRow);
        }

        /// <summary>
        /// For the SN series the indoor error table and dtg_MLSN are used. Otherwise the table and
        /// grid come from gi_selected. Each entry must still name an existing row index and column
        /// name, because the DataGridView indexers throw on an out-of-range row or an unknown
        /// column.
        /// </summary>
        private void Disp_Error_Cell_BackColor()
        {
            DataGridViewEx ldtv_Control;
            DataTable ldt_ErrTBL = null;

            if (Utils._Series == enm_Series.SN.ToString())
            {
                ldt_ErrTBL = gdt_ErrIndoor;
                ldtv_Control = dtg_MLSN;
            }
            else
            {
                ldt_ErrTBL = get_CheckErrorTable(gi_selected, out ldtv_Control);
            }
            if (ldt_ErrTBL != null)
            {
                foreach (DataRow ldr_Err in ldt_ErrTBL.Rows)
                {
                    int pi_row = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Err["RowIndx"].ToString());
                    string ps_ClmName = ldr_Err["ClmName"].ToString();
                    ldtv_Control.Rows[pi_row].Cells[ps_ClmName].Style.BackColor = Color.LightPink;
                }
            }
        }

        private void DataGridview_Indoor_CellLock()
        {
            // Committing first pushes a pending edit in the current cell into its value before the
            // loop reads the cells.
            dtg_Indoor.CommitEdit(DataGridViewDataErrorContexts.Commit);
            for (int i = 0; i < dtg_Indoor.RowCount; i++)
            {
                // Locks RfgSysNo only on rows that were not added (AddFlg 0) and already have a
                // positive outdoor index. This method never unlocks rows.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[i].Cells["AddFlg"].Value.ToString()) == 0
                    && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[i].Cells["Outdr_Index"].Value.ToString()) > 0)
                {
                    dtg_Indoor.Rows[i].Cells["RfgSysNo"].ReadOnly = true;
                    dtg_Indoor.Rows[i].Cells["RfgSysNo"].Style.BackColor = Color.LightGray;
                }
            }
        }
        /// <summary>
        /// Applies the same RfgSysNo lock as the indoor grid. CHFlag 1 locks the heating inputs and
        /// blanks xTempH. CHFlag 2 locks the cooling inputs and blanks xTmp_C. Any other CHFlag
        /// leaves those cells as they are.
        /// </summary>
        private void DataGridview_DxKit_In_CellLock()
        {
            dtg_DXKit_In.CommitEdit(DataGridViewDataErrorContexts.Commit);
            for (int i = 0; i < dtg_DXKit_In.RowCount; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_In.Rows[i].Cells["AddFlg"].Value.ToString()) == 0
                    && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_In.Rows[i].Cells["Outdr_Index"].Value.ToString()) > 0)
                {
                    dtg_DXKit_In.Rows[i].Cells["RfgSysNo"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["RfgSysNo"].Style.BackColor = Color.LightGray;
                }
                int li_Kit_CSflg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_In.Rows[i].Cells["CHFlag"].Value.ToString());
                if (li_Kit_CSflg == 1)
                {// Coling Only
                    dtg_DXKit_In.Rows[i].Cells["xRqHC"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["xRqHC"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_In.Rows[i].Cells["xTempH"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["xTempH"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_In.Rows[i].Cells["xTempH"].Value = "";
                }
                else if (li_Kit_CSflg == 2)
                {// Heating Only
                    dtg_DXKit_In.Rows[i].Cells["xRqTC"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["xRqTC"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_In.Rows[i].Cells["xTmp_C"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["xTmp_C"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_In.Rows[i].Cells["xRH_TmH"].ReadOnly = true;
                    dtg_DXKit_In.Rows[i].Cells["xRH_TmH"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_In.Rows[i].Cells["xTmp_C"].Value = "";
                }
            }
        }
        /// <summary>
        /// Follows the same rules as the DX kit input grid, but also locks the xDiscg discharge
        /// columns, and it clears no cell values.
        /// </summary>
        private void DataGridview_DxKit_Out_CellLock()
        {
            dtg_DXKit_Out.CommitEdit(DataGridViewDataErrorContexts.Commit);
            for (int i = 0; i < dtg_DXKit_Out.RowCount; i++)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_Out.Rows[i].Cells["AddFlg"].Value.ToString()) == 0
                    && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_Out.Rows[i].Cells["Outdr_Index"].Value.ToString()) > 0)
                {
                    dtg_DXKit_Out.Rows[i].Cells["RfgSysNo"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["RfgSysNo"].Style.BackColor = Color.LightGray;
                }
                int li_Kit_CSflg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtg_DXKit_Out.Rows[i].Cells["CHFlag"].Value.ToString());
                if (li_Kit_CSflg == 1)
                {// Coling Only
                    dtg_DXKit_Out.Rows[i].Cells["xRqHC"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xRqHC"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_DBT_H"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_DBT_H"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xTempH"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xTempH"].Style.BackColor = Color.LightGray;
                }
                else if (li_Kit_CSflg == 2)
                {// Heating Only
                    dtg_DXKit_Out.Rows[i].Cells["xRqTC"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xRqTC"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_DBT_C"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_DBT_C"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_WBT_C"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xDiscg_WBT_C"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xTmp_C"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xTmp_C"].Style.BackColor = Color.LightGray;
                    dtg_DXKit_Out.Rows[i].Cells["xRH_TmH"].ReadOnly = true;
                    dtg_DXKit_Out.Rows[i].Cells["xRH_TmH"].Style.BackColor = Color.LightGray;
                }
            }
        }

        /// <summary>
        /// Rebuilds the order list from empty, then walks gdt_Indoor, gdt_DXKit_In and
        /// gdt_DXKit_Out in that order, sharing one list. So connection order keeps counting across
        /// all three tables. For example, two indoor rows and then one DX kit row resolving to
        /// outdoor 5 get CnectOrder 1, 2 and 3.
        /// </summary>
        private void Set_Refrigerant_Outdr_Index()
        {
            glst_ModOutdoor = new List<int[]>();

            DataTable ldt_IORows = gdt_Indoor;
            for (int li_Indr_Kit = 0; li_Indr_Kit < 3; li_Indr_Kit++)
            {
                if (li_Indr_Kit == 1)
                {
                    ldt_IORows = gdt_DXKit_In;
                }
                else if (li_Indr_Kit == 2)
                {
                    ldt_IORows = gdt_DXKit_Out;
                }
                for (int i = 0; i < ldt_IORows.Rows.Count; i++)
                {
                    int li_ModFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_IORows.Rows[i]["ModFlg"].ToString());
                    // Rows with ModFlg -1 are skipped entirely; their Outdr_Index and CnectOrder
                    // are left untouched.
                    if (li_ModFlg != -1)
                    {
                        int li_RfgSysNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt_IORows.Rows[i]["RfgSysNo"].ToString());
                        if (li_RfgSysNo > 0)
                        {
                            int pi_Outdr_Index = Get_Refrigerant_Outdr_Index(li_RfgSysNo);
                            if (pi_Outdr_Index > 0)
                            {
                                ldt_IORows.Rows[i]["Outdr_Index"] = pi_Outdr_Index;
                            }
                            else
                            {
                                // When no outdoor row has this system number, the link is cleared
                                // to DBNull before CnectOrder is derived from it.
                                ldt_IORows.Rows[i]["Outdr_Index"] = DBNull.Value;
                            }
                            ldt_IORows.Rows[i]["CnectOrder"] = Set_ModOutdoor_List(1, ldt_IORows.Rows[i]["Outdr_Index"].ToString());
                        }
                        else if (li_ModFlg > 0)
                        {
                            Set_ModOutdoor_List(-1, ldt_IORows.Rows[i]["Outdr_Index"].ToString());
                        }
                    }
                }
            }
        }

        // 냉매계통번호로 가장 빠른 출력을 가지고 온다.
        private int Get_Refrigerant_Outdr_Index(int pi_RfgSysNo)
        {
            // Filters gdt_Outdoor on the integer system number, ignoring rows with ModFlg -1, and
            // takes the first match in Select order. Returns 0 when nothing matches.
            int li_return = 0;
            string ls_Filter = string.Format("RfgSysNo = {0} And ModFlg <> -1", pi_RfgSysNo);
            DataRow[] ldr_Outdoor = gdt_Outdoor.Select(ls_Filter);
            if (ldr_Outdoor.Length > 0)
            {
                li_return = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldr_Outdoor[0]["Outdr_Index"].ToString());
            }
            return li_return;
        }

        /// <summary>
        /// Each list entry is [outdoor index, indoor count]. Kind 1 increments the count and
        /// returns the new value; a first sighting adds [index, 1] and returns 1. Other kinds only
        /// add [index, 0] when absent and return 0. An index that does not parse to a positive
        /// number leaves the list unchanged and returns 0.
        /// </summary>
        private int Set_ModOutdoor_List(int pi_Kind, string ps_Outdr_Index)
        {
            int li_return = 0;
            int li_Outdr_Index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            if (li_Outdr_Index > 0)
            {
                bool lb_exist = false;
                for (int i = 0; i < glst_ModOutdoor.Count; i++)
                {
                    if (glst_ModOutdoor[i][0] == li_Outdr_Index)
                    {
                        lb_exist = true;
                        if (pi_Kind == 1)
                        {   // Indoor
                            glst_ModOutdoor[i][1] = glst_ModOutdoor[i][1] + 1;
                            li_return = glst_ModOutdoor[i][1];
                        }
                        break;
                    }
                }
                if (!lb_exist)
                {
                    if (pi_Kind == 1)
                    {
                        li_return = 1;  //  Indoor
                    }
                    else
                    {
                        li_return = 0;  // Outdoor
                    }
                    int[] li_OrderCnt = new int[] { li_Outdr_Index, li_return };
                    glst_ModOutdoor.Add(li_OrderCnt);
                }
            }
            return li_return;
        }

        private void Make_DtIndoorTable()
        {
            // Accepting changes first makes the source rows' states final (Unchanged), and rows
            // marked deleted are removed. The copy therefore holds no Deleted rows, whose fields
            // would throw when read below.
            gdt_Indoor.AcceptChanges();
            gdt_DIndoor = gdt_Indoor.Copy();
            // Delete 
            for (int i = gdt_DIndoor.Rows.Count - 1; i >= 0; i--)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_DIndoor.Rows[i]["ModFlg"].ToString()) < 0)
                {
                    gdt_DIndoor.Rows.Remove(gdt_DIndoor.Rows[i]);
                }
            }
            gdt_DIndoor.AcceptChanges();
            // Make Data
            for (int i = 0; i < gdt_DIndoor.Rows.Count; i++)
            {
				// Only rows with positive ModFlg get their converted values recomputed from the
				// display text. Rows with ModFlg 0 keep the values copied from gdt_Indoor.
				if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_DIndoor.Rows[i]["ModFlg"].ToString()) > 0)
                {
                    gdt_DIndoor.Rows[i]["Temp_H"] = UC.CnvertStdTemperature(gdt_DIndoor.Rows[i]["xTempH"].ToString());
                    double ldb_Temp_C = 0, ldb_Humidity = 0;
                    UC.CnvertStdIndrCondition(gdt_DIndoor.Rows[i]["xTmp_C"].ToString(), gdt_DIndoor.Rows[i]["xRH_TmH"].ToString(), out ldb_Temp_C, out ldb_Humidity);
                    gdt_DIndoor.Rows[i]["Temp_C"] = ldb_Temp_C;
                    gdt_DIndoor.Rows[i]["RHumidity"] = ldb_Humidity;
                    gdt_DIndoor.Rows[i]["xTempC"] = gdt_DIndoor.Rows[i]["xTmp_C"].ToString() + "/ " + gdt_DIndoor.Rows[i]["xRH_TmH"].ToString();
                    gdt_DIndoor.Rows[i]["Req_TC"] = UC.CnvertStdCapacity(gdt_DIndoor.Rows[i]["xRqTC"].ToString());
                    gdt_DIndoor.Rows[i]["Req_SC"] = UC.CnvertStdCapacity(gdt_DIndoor.Rows[i]["xRqSC"].ToString());
                    gdt_DIndoor.Rows[i]["Req_HC"] = UC.CnvertStdCapacity(gdt_DIndoor.Rows[i]["xRqHC"].ToString());
                    gdt_DIndoor.Rows[i]["AirFlow"] = UC.CnvertStdFlow(gdt_DIndoor.Rows[i]["xAirFlow"].ToString());
                    gdt_DIndoor.Rows[i]["Pressure"] = UC.CnvertStdPressure(gdt_DIndoor.Rows[i]["xPressure"].ToString());
                }
            }
            // Drops from the copy every column that Excel_Class.Add_Column_Unit_DgvData defines on
            // a fresh table. Each of those names must exist in gdt_DIndoor, because
            // DataColumnCollection.Remove throws for an unknown name.
            Excel_Class EC = new Excel_Class();
            DataTable ldt = new DataTable();
            EC.Add_Column_Unit_DgvData(ref ldt);
            for (int i = 0; i < ldt.Columns.Count; i++)
            {
                gdt_DIndoor.Columns.Remove(ldt.Columns[i].ColumnName);
            }
        }
    }
}

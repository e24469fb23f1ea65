/*
 * Import-grid helpers for this form: they fill blank or non-numeric cells of imported outdoor,
 * single-series and ML rows with defaults taken from the preference table and the settings class.
 * They also copy values picked in the unit selector window into the outdoor, indoor or single
 * grids. Other helpers handle keyboard copy and paste inside one grid column, apply a
 * remote-control choice to selected cells, build the filtered display view, and run the OK-button
 * checks. Every grid edit here sets ModFlg to 1 and disables button3, which Check_ListData enables
 * again only when all of its checks pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NewVRF.Modure;
using System.Resources;
using NewVRF.CustomTool;
using NewVRF.ClsSTC_GLB;

namespace NewVRF.Forms
{
    /// <summary>
    /// 室内ユニットの個別設定 Form class
    /// </summary>
    public partial class ImPortExcel_Form : Form
    {
        #region -"Get Default -
        /// <summary>
        /// 外気条件のデフォールト値を発行する
        /// ＊ML
        /// </summary>
        /// <param name="pdtR"></param>
        private void set_DefaultValu_Outdoor(DataRow pdtR)
        {
            // Fills only the outdoor-row cells that are blank or not numeric, so values already
            // present in the imported row are kept; the only cell whose existing value is changed
            // is Connect, which is rounded.
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();

            // A name made only of spaces counts as blank and is replaced by the preference table's
            // OutdoorName.
            if (pdtR["Outdr_UName"].ToString().Trim() == "")
            {
                pdtR["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
            }
            //
            double[] L1Db_Default = L_SimpleSetting.Get_ML_Outside_DafaultTemp_StdUnit(1);
            if (! STC_GLB.Isnumeric(pdtR["xTemp_C"].ToString()))
            {
                pdtR["xTemp_C"] = L1Db_Default[0];
            }
            if (! STC_GLB.Isnumeric(pdtR["xTemp_H"].ToString()))
            {
                pdtR["xTemp_H"] = L1Db_Default[1];
            }

            // The outdoor type chooses the default pipe length; element 0 of the returned array is
            // the value written to xActPLength.
            int i_Model = STC_GLB.Cnvrt_int(0, pdtR["Outdr_Type"].ToString());
            string[] _str = L_SimpleSetting.get_IndrDefault_ByOutrType(i_Model);

            // When the Length preference is 1, lengths are read with UC.fraction2decimal (the inch
            // path), so an empty cell or one that evaluates to 0 is replaced; otherwise a plain
            // numeric test decides.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                bool a = false;
                // An empty string is checked first, so fraction2decimal is only reached for text
                // that is present.
                if (pdtR["xActPLength"].ToString() == "")
                {
                    a = true;
                }
                else if (UC.fraction2decimal(pdtR["xActPLength"].ToString()) == 0)
                {
                    a = true;
                }
                if (a)
                {
                    pdtR["xActPLength"] = _str[0];
                }
                //inch
                if (STC_GLB.Cnvrt_int(0, pdtR["Position"].ToString()) == 1)
                {
                    pdtR["xHeightDiff"] = 0;
                }
                else if (UC.fraction2decimal(pdtR["xHeightDiff"].ToString()) == 0)
                {
                    pdtR["xHeightDiff"] = 1;
                }
            }
            else
            {
                // Here a length of 0 counts as numeric and is kept, unlike the inch branch, which
                // replaces a 0.
                if (!STC_GLB.Isnumeric(pdtR["xActPLength"].ToString()))
                {
                    pdtR["xActPLength"] = _str[0];
                }
                // Same Position rule as the inch branch, but the height difference is replaced
                // only when it is not numeric.
                if (STC_GLB.Cnvrt_int(0, pdtR["Position"].ToString()) == 1)
                {
                    pdtR["xHeightDiff"] = 0;
                }
                else if (!STC_GLB.Isnumeric(pdtR["xHeightDiff"].ToString()))
                {
                    pdtR["xHeightDiff"] = 1;
                }
            }
            // Connect becomes 100 when it is missing or 0; otherwise it is rounded to the nearest
            // multiple of 10, with halves rounded up, so 47 gives 50, 45 gives 50 and 44 gives 40.
            if (!STC_GLB.Isnumeric(pdtR["Connect"].ToString()))
            {
                pdtR["Connect"] = 100;
            }
            else if (STC_GLB.Cnvrt_Double(pdtR["Connect"].ToString()) == 0)
            {
                pdtR["Connect"] = 100;
            }
            else
            {
                pdtR["Connect"] = Math.Round(STC_GLB.Cnvrt_Double(pdtR["Connect"].ToString()) / 10, MidpointRounding.AwayFromZero) * 10;
            }

            // A system number that converts to 0 is stored as DBNull instead of as 0.
            if (STC_GLB.Cnvrt_int(0, pdtR["RfgSysNo"].ToString()) == 0)
            {
                pdtR["RfgSysNo"] = DBNull.Value;
            }
        }
        /// <summary>
        /// デフォールト値を発行する
        /// ＊Single + Outdoor_Series
        /// </summary>
        /// <param name="pdtR"></param>
        private void set_DefaultValu_SN(DataRow pdtR)
        {
            // Fills defaults for a single-series row: name, outdoor temperatures, pipe length and
            // height, required capacities, indoor temperatures, air flow, remote control type and
            // PTAC settings. Existing numeric values are kept.
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();

            //Name
            if (pdtR["Outdr_UName"].ToString().Trim() == "")
            {
                pdtR["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
            }

            double[] L1Db_Default = L_SimpleSetting.Get_ML_Outside_DafaultTemp_StdUnit(1);
            if (!STC_GLB.Isnumeric(pdtR["xTemp_C"].ToString()))
            {
                pdtR["xTemp_C"] = L1Db_Default[0];
            }
            if (!STC_GLB.Isnumeric(pdtR["xTemp_H"].ToString()))
            {
                pdtR["xTemp_H"] = L1Db_Default[1];
            }


            int i_Model = STC_GLB.Cnvrt_int(0, pdtR["Outdr_Type"].ToString());
            string[] _str = L_SimpleSetting.get_IndrDefault_ByOutrType(i_Model);

            // The length and height rules here are the same as in set_DefaultValu_Outdoor.
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Length"].ToString()) == 1)
            {
                bool a = false;
                if (pdtR["xActPLength"].ToString() == "")
                {
                    a = true;
                }
                else if (UC.fraction2decimal(pdtR["xActPLength"].ToString()) == 0)
                {
                    a = true;
                }
                if (a)
                {
                    pdtR["xActPLength"] = _str[0];
                }
                //inch
                if (STC_GLB.Cnvrt_int(0, pdtR["Position"].ToString()) == 1)
                {
                    pdtR["xHeightDiff"] = 0;
                }
                else if (UC.fraction2decimal(pdtR["xHeightDiff"].ToString()) == 0)
                {
                    pdtR["xHeightDiff"] = 1;
                }
            }
            else
            {
                if (!STC_GLB.Isnumeric(pdtR["xActPLength"].ToString()))
                {
                    pdtR["xActPLength"] = _str[0];
                }
                if (STC_GLB.Cnvrt_int(0, pdtR["Position"].ToString()) == 1)
                {
                    pdtR["xHeightDiff"] = 0;
                }
                else if (!STC_GLB.Isnumeric(pdtR["xHeightDiff"].ToString()))
                {
                    pdtR["xHeightDiff"] = 1;
                }
            }
            //Outside Condition
            string[] s_OutS = L_SimpleSetting.get_Default_RequiredCapa_VRF();
            if (!STC_GLB.Isnumeric(pdtR["xRqTC"].ToString()))
            {
                pdtR["xRqTC"] = s_OutS[0];
            }
            if (!STC_GLB.Isnumeric(pdtR["xRqSC"].ToString()))
            {
                pdtR["xRqSC"] = s_OutS[1];
            }
            // When the outdoor type's HR flag is 3, a missing heating capacity stays empty
            // (DBNull) instead of taking the default.
            if (!STC_GLB.Isnumeric(pdtR["xRqHC"].ToString()))
            {
                if (STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(pdtR["OutDR_Type"].ToString()) == 3)
                {
                    pdtR["xRqHC"] = DBNull.Value;
                }
                else
                {
                    pdtR["xRqHC"] = s_OutS[2];
                }
            }
            CM.set_DryWet_Para(Utils._Series, pdtR["Outdr_Model"].ToString(), "C");


            //indoor Condition -----------------START
            string[] s_indrS = L_SimpleSetting.get_Default_IndoorTemp_VRF();
            if (!STC_GLB.Isnumeric(pdtR["xTmp_C"].ToString()))
            {
                pdtR["xTmp_C"] = s_indrS[0];
                pdtR["xRH_TmH"] = s_indrS[1];
            }
            if (!STC_GLB.Isnumeric(pdtR["xTempH"].ToString()))
            {
                pdtR["xTempH"] = s_indrS[2];
            }
            // Air-flow and pressure defaults come back as display strings; they are "0.0" when the
            // indoor type does not show air flow.
            string[] sAir = Get_AirFlowDefault_Sngle(pdtR["Series"].ToString(), pdtR["Refrigerant"].ToString(),
                                                    pdtR["Outdr_Type"].ToString(), pdtR["INDR_Type"].ToString(),
                                                    pdtR["INDR_Model"].ToString());
            if (!STC_GLB.Isnumeric(pdtR["xAirFlow"].ToString()))
            {
                pdtR["xAirFlow"] = sAir[0];
            }
            if (!STC_GLB.Isnumeric(pdtR["xPressure"].ToString()))
            {
                pdtR["xPressure"] = sAir[1];
            }

            // A remote-control type of 0 is replaced with the database default for the current
            // series and indoor type.
            if (STC_GLB.Cnvrt_int(0, pdtR["RC1_Type"].ToString()) == 0)
            {
                pdtR["RC1_Type"] = STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, STC_GLB.Cnvrt_int(0, pdtR["INDR_Type"].ToString()));
            }
            int i_Type = STC_GLB.Cnvrt_int(0, pdtR["RC1_Type"].ToString());
            string RC_Type = "";
            // xRC1 is written on every call from the final RC1_Type, so the display text follows
            // the type even when the type was already set.
            CM.get_RCNemeAndType(i_Type,out  RC_Type);pdtR["xRC1"] = RC_Type;

            // Only for indoor types whose PTAC flag is 1: the aperture ratio is taken from element
            // 2 of the limits for item 13, and Position 2 is reset to 0.
            if (DA.Get_IndrType_PTAC_Flg(Utils._Series, pdtR["INDR_Type"].ToString()) == 1)
            {
                int hsINDR_Type = STC_GLB.Cnvrt_int(0, pdtR["INDR_Type"].ToString());
                double[] dMaxMinDefa = get_NumericTextBoxMaxMin_Singl(13, hsINDR_Type);
                // The aperture ratio is written only when the first element is 1 and the array has
                // exactly four elements.
                if (dMaxMinDefa[0] == 1 && dMaxMinDefa.Length == 4)
                {
                    pdtR["Aperture_Ratio"] = dMaxMinDefa[2];
                }
                if (STC_GLB.Cnvrt_int(0, pdtR["Position"].ToString()) == 2)//Position property
                {
                    pdtR["Position"] = 0;
                }
            }
        }
        /// <summary>
        /// デフォールト値を発行する  
        /// ＊ML
        /// </summary>
        /// <param name="pdtR"></param>
        private void set_DefaultValu_ML(DataRow pdtR)
        {
            // ML rows get only a name, outdoor temperatures and indoor temperatures; lengths,
            // capacities and air flow are not filled here.
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();
            //Name
            if (pdtR["Outdr_UName"].ToString().Trim() == "")
            {
                pdtR["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
            }

            double[] L1Db_Default = L_SimpleSetting.Get_ML_Outside_DafaultTemp_StdUnit(1);
            if (!STC_GLB.Isnumeric(pdtR["xTemp_C"].ToString()))
            {
                pdtR["xTemp_C"] = L1Db_Default[0];
            }
            if (!STC_GLB.Isnumeric(pdtR["xTemp_H"].ToString()))
            {
                pdtR["xTemp_H"] = L1Db_Default[1];
            }
            //indoor Condition -----------------START
            string[] L1s_Temp_Def = L_SimpleSetting.get_Default_IndoorTemp_VRF();

            // As in the single path, the humidity xRH_TmH is set only together with the indoor
            // cooling temperature.
            if (!STC_GLB.Isnumeric(pdtR["xIndrTemp_C"].ToString()))
            {
                pdtR["xIndrTemp_C"] = L1s_Temp_Def[0];
                pdtR["xRH_TmH"] = L1s_Temp_Def[1];
            }
            if (!STC_GLB.Isnumeric(pdtR["xIndrTemp_H"].ToString()))
            {
                pdtR["xIndrTemp_H"] = L1s_Temp_Def[2];
            }
        }
        /// <summary>
        ///*Single ,ModuleChiller デフォールト値を発行する  
        /// </summary>
        /// <param name="ps_Series"></param>
        /// <param name="ws_Refrigent"></param>
        /// <param name="ps_Outdr_Type"></param>
        /// <param name="ps_IndoorType"></param>
        /// <param name="ps_IndoorModel"></param>
        /// <returns></returns>
        private string[] Get_AirFlowDefault_Sngle(string ps_Series, string ws_Refrigent, string ps_Outdr_Type, string ps_IndoorType, string ps_IndoorModel)
        {
            // Returns a two-element array {air flow, pressure} of display strings, starting as
            // {"0.0", "0.0"}.
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();
            string[] sAir = new string[] { "0.0", "0.0" };
            double L1d_Airflow = 0;
            double L1d_Pressure = 0;
            int L1i_2RU = STC_GLB.Cnvrt_int(0, ps_IndoorType);
            // The database is only queried when the indoor type shows air flow for this series;
            // otherwise the "0.0" pair is returned unchanged.
            if (STC_GLB.mgo_Dba.Is_dispAirFlow(L1i_2RU, ps_Series))
            {
                string sAirflow = "0";
                string sPressre = "0";
                STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow_SN(ps_Series, ws_Refrigent, ps_Outdr_Type, L1i_2RU, out sPressre, out sAirflow);
                // Text that cannot be parsed becomes 0 before conversion, so a bad database value
                // still yields a formatted result rather than an exception.
                if (!Double.TryParse(sAirflow, out L1d_Airflow)) L1d_Airflow = 0;
                if (! double.TryParse(sPressre, out L1d_Pressure)) L1d_Pressure = 0;
                sAir[0] = UC.CnvertActFlow(L1d_Airflow); sAir[1] = UC.CnvertActPressure(L1d_Pressure);
            }
            return sAir;
        }

        #endregion

        #region "Control ーーーーーーーーーーーー"
        /// <summary>
        /// 創面の表示状態によって、
        /// 外部静圧のはカラを返すか設定値を返すか判断する
        /// </summary>
        /// <returns></returns>
        private bool Prefernce_AirFlow_Control()
        {
            // Returns false only when the FlowPress preference converts to 1; any other value
            // returns true.
            bool RetVal = true;
            if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FlowPress"].ToString()) == 1)
            {
                RetVal = false;
            }
            return RetVal;
        }
        /// <summary>
        /// データグリッドのポジジョンのコンボボックスで、セットする値をセットす
        /// </summary>
        private void Set_DataGrv_CombBox()
        {
            // gb_dtReading is held true while the combo cells are written and is cleared after the
            // last row.
            gb_dtReading = true;
            for (int ix = 0; ix < dtg_MLSN.Rows.Count; ix++)
            {
                // Copies the numeric Position cell of each row into the xPosition combo cell; the
                // cell's Value is read with ToString, so it must not be null.
                int iPosition = STC_GLB.Cnvrt_int(0, dtg_MLSN.Rows[ix].Cells["Position"].Value.ToString());
                ((DataGridViewComboBoxCell)dtg_MLSN.Rows[ix].Cells["xPosition"]).Value = iPosition;
            }
            gb_dtReading = false;
        }
        /// <summary>
        /// Grid of level ID
        /// </summary>
        private void Set_DataGrv_LevelCombBox()
        {
            // Same pattern as Set_DataGrv_CombBox, but copies Level_ID into xLevel_ID on the
            // indoor grid.
            gb_dtReading = true;
            for (int ix = 0; ix < dtg_Indoor.Rows.Count; ix++)
            {
                int ilevId = STC_GLB.Cnvrt_int(0, dtg_Indoor.Rows[ix].Cells["Level_ID"].Value.ToString());
                ((DataGridViewComboBoxCell)dtg_Indoor.Rows[ix].Cells["xLevel_ID"]).Value = ilevId;
            }
            gb_dtReading = false;
        }
        /// <summary>
        /// Grid Position
        /// </summary>
        private void Set_DataGrv_PositionCombBox()
        {
            // Same pattern again, copying Position into xPosition on the outdoor grid.
            gb_dtReading = true;
            for (int ix = 0; ix < dtg_Outdoor.Rows.Count; ix++)
            {
                int iPosition = STC_GLB.Cnvrt_int(0, dtg_Outdoor.Rows[ix].Cells["Position"].Value.ToString());
                ((DataGridViewComboBoxCell)dtg_Outdoor.Rows[ix].Cells["xPosition"]).Value = iPosition;
            }
            gb_dtReading = false;
        }
        /// <summary>
        /// 「室内ユニットの一覧」の表示状態によって、表示か非表示かを決める
        /// </summary>
        /// <param name="pb_Flg">false ; false 表示>True</param>
        private void IndrSelectList_FormControl(bool pb_Flg)
        {
            // The selector window is never shown or hidden for the ML series.
            if (Utils._Series != enm_Series.ML.ToString())
            {
                // When showing, the window is hidden first, then given this form as owner and its
                // location, and shown again, so a window that is already open is reattached and
                // moved to the front.
                gfrm_IndrSelct.FormStatus = pb_Flg;
                if (pb_Flg)
                {
                    gfrm_IndrSelct.Hide();
                    gfrm_IndrSelct.Owner = (Form)this;
                    gfrm_IndrSelct.PararentLocation = this.Location;
                    // DataKind is set only for series other than SN: 4 when gi_selected is 1 (the
                    // outdoor grid), otherwise 3.
                    if (Utils._Series != enm_Series.SN.ToString())
                    {
                        if (gi_selected == 1) gfrm_IndrSelct.DataKind = 4;//Outdoor
                        else gfrm_IndrSelct.DataKind = 3;
                    }
                    gfrm_IndrSelct.Show(this);
                    gfrm_IndrSelct.Focus();
                }
                else gfrm_IndrSelct.Hide();
            }
        }
        /// <summary>
        ///  室内ユニットのギリドに、室内ユニットの一覧から室内ユニット名を表示する
        /// </summary>
        /// <param name="pi_row"></param>
        private void Set_IndoorTypw_Indoor(int pi_row)
        {
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();
            // Copies the type picked in the selector into the indoor grid row; this does nothing
            // for the SN series or when the selector has no current cell.
            if (Utils._Series != enm_Series.SN.ToString())
            {
                if (gfrm_IndrSelct.CurrentCell != null)
                {
                    bool cwAutoManual = gfrm_IndrSelct.AutoManual;
                    int cwType = gfrm_IndrSelct.UnitType;
                    int cbModel = gfrm_IndrSelct.UnitModel;
                    int ihsIndrType = STC_GLB.Cnvrt_int(0, dtg_Indoor["INDR_Type", pi_row].Value.ToString());
                    dtg_Indoor["INDR_Type", pi_row].Value = cwType;
                    dtg_Indoor["xTypeName", pi_row].Value = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, cwType.ToString());
                    // In automatic mode the picked model is stored with MA_Flag 1; in manual mode
                    // the model becomes 0 and the model cell shows language text 191.
                    if (cwAutoManual)
                    {
                        dtg_Indoor["MA_Flag", pi_row].Value = 1;
                        dtg_Indoor["INDR_Model", pi_row].Value = cbModel;
                        dtg_Indoor["xModel", pi_row].Value = DA.Get_IndoorModelName(cbModel.ToString());
                    }
                    else
                    {
                        dtg_Indoor["MA_Flag", pi_row].Value = 0;
                        dtg_Indoor["INDR_Model", pi_row].Value = 0;
                        dtg_Indoor["xModel", pi_row].Value = STC_GLB.mgo_Dba.Get_Language(191);
                    }
                    // The row is marked as changed and button3 is disabled, so the data must pass
                    // Check_ListData again before it is enabled.
                    dtg_Indoor["ModFlg", pi_row].Value = 1;
                    button3.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 室内ユニットのギリドに、室内ユニットの一覧から室内ユニット名を表示する
        /// </summary>
        /// <param name="pi_row"></param>
        private void Set_IndoorTypw_Outdoor(int pi_row)
        {
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();
            if (Utils._Series != enm_Series.SN.ToString())
            {
                if (gfrm_IndrSelct.CurrentCell != null)
                {
                    bool cwAutoManual = gfrm_IndrSelct.AutoManual;
                    int cwType = gfrm_IndrSelct.UnitType;
                    int cbModel = gfrm_IndrSelct.UnitModel;
                    int ihsOutdrType = STC_GLB.Cnvrt_int(0, dtg_Outdoor["Outdr_Type", pi_row].Value.ToString());
                    // A row whose AddFlg is 0 keeps its outdoor type; if the picked type differs,
                    // the method returns without changing anything.
                    if (STC_GLB.Cnvrt_int(0, dtg_Outdoor["AddFlg", pi_row].Value.ToString()) == 0 && ihsOutdrType != cwType) return;
                    dtg_Outdoor["Outdr_Type", pi_row].Value = cwType;
                    dtg_Outdoor["xTypeName", pi_row].Value = STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, cwType.ToString());
                    // The refrigerant is set to "R32" when the database lookup for the new type
                    // returns R32; any other result gives "R410A".
                    dtg_Outdoor["Refrigerant", pi_row].Value = (STC_GLB.mgo_Dba.Refg_Kind_OutdrType(dtg_Outdoor["Outdr_Type", pi_row].Value.ToString()) == "R32" ? "R32" : "R410A");
                    if (cwAutoManual)
                    {
                        dtg_Outdoor["MA_Flag", pi_row].Value = 1;
                        dtg_Outdoor["Outdr_Model", pi_row].Value = cbModel;
                        dtg_Outdoor["xModelName", pi_row].Value = DA.Get_Outdoor_ModelName(cbModel.ToString());
                    }
                    else
                    {
                        dtg_Outdoor["MA_Flag", pi_row].Value = 0;
                        dtg_Outdoor["Outdr_Model", pi_row].Value = 0;
                        dtg_Outdoor["xModelName", pi_row].Value = STC_GLB.mgo_Dba.Get_Language(191);
                    }
                    dtg_Outdoor["ModFlg", pi_row].Value = 1;
                    button3.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 室内ユニットのギリドに、室内ユニットの一覧から室内ユニット名を表示する
        /// </summary>
        /// <param name="pi_row"></param>
        private void Set_IndoorTypw_Single(int pi_row)
        {
            SimpleSetting_Class L_SimpleSetting = new SimpleSetting_Class();
            // Unlike the other two setters, this one runs only for the SN series and writes to
            // dtg_MLSN.
            if (Utils._Series == enm_Series.SN.ToString())
            {
                if (gfrm_IndrSelct.CurrentCell != null)
                {
                    bool cwAutoManual = gfrm_IndrSelct.AutoManual;
                    string cs_IndoorKind = gfrm_IndrSelct.Refrigent_Kind;
                    string cs_INDR_UNIT = gfrm_IndrSelct.OutdrType;
                    int ihm_INDoorType = gfrm_IndrSelct.UnitType;
                    int im_INDMoritsl = gfrm_IndrSelct.UnitModel;
                    // The old outdoor type is saved before it is overwritten, so its HR flag can
                    // be compared with the new one below.
                    string sOLD_i_Model = dtg_MLSN["Outdr_Type", pi_row].Value.ToString();
                    dtg_MLSN["Refrigerant", pi_row].Value = cs_IndoorKind;
                    dtg_MLSN["Outdr_Type", pi_row].Value = cs_INDR_UNIT;
                    dtg_MLSN["INDR_Type", pi_row].Value = ihm_INDoorType;
                    dtg_MLSN["INDR_Model", pi_row].Value = im_INDMoritsl;
                    if (cwAutoManual)
                    {
                        dtg_MLSN["MA_Flag", pi_row].Value = 1;
                        // The outdoor model is set only in automatic mode; in manual mode the
                        // previous Outdr_Model value is left in place.
                        dtg_MLSN["Outdr_Model", pi_row].Value = Get_Outdoor_Model_SN(im_INDMoritsl);
                        dtg_MLSN["xINDR_Model", pi_row].Value = DA.Get_IndoorModelName(im_INDMoritsl.ToString());
                    }
                    else
                    {
                        dtg_MLSN["MA_Flag", pi_row].Value = 0;
                        dtg_MLSN["xINDR_Model", pi_row].Value = STC_GLB.mgo_Dba.Get_Language(191);
                    }
                    dtg_MLSN["ModFlg", pi_row].Value = 1;


                    dtg_MLSN["xOutdr_Type", pi_row].Value = DA.Get_Outdoor_TypeName_SN(cs_INDR_UNIT);
                    dtg_MLSN["xINDR_Type", pi_row].Value = STC_GLB.mgo_Dba.Get_IndoorTypeName(Utils._Series, ihm_INDoorType.ToString());
                    // Air flow and pressure are always replaced with the defaults for the new
                    // selection, even when they held user values.
                    string[] sSNAir = Get_AirFlowDefault_Sngle(Utils._Series, cs_IndoorKind, cs_INDR_UNIT, ihm_INDoorType.ToString(), im_INDMoritsl.ToString());
                    dtg_MLSN["xAirFlow", pi_row].Value = sSNAir[0];// Get Default AirFlow
                    dtg_MLSN["xPressure", pi_row].Value = sSNAir[1];// Get Default Pressure
                    int imOld = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(sOLD_i_Model);
                    int im = STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(cs_INDR_UNIT);
                    // xRqHC is touched only when the HR flag changes: a change to flag 3 clears
                    // it, and a change to any other flag fills the default only if the cell is not
                    // numeric.
                    if (im != imOld)
                    {
                        //Get HXRQ
                        if (im == 3)
                        {
                            dtg_MLSN["xRqHC", pi_row].Value = "";
                        }
                        else
                        {
                            if (!STC_GLB.Isnumeric(dtg_MLSN["xRqHC", pi_row].Value.ToString()))
                            {
                                string[] s_OutS = L_SimpleSetting.get_Default_RequiredCapa_VRF();
                                dtg_MLSN["xRqHC", pi_row].Value = s_OutS[2];
                            }
                        }
                    }
                    // For PTAC indoor types Position 2 is not kept: both the stored Position and
                    // the xPosition combo cell are reset to 0.
                    if (DA.Get_IndrType_PTAC_Flg(Utils._Series, ihm_INDoorType.ToString()) == 1
                        && STC_GLB.Cnvrt_int(0, dtg_MLSN["Position", pi_row].Value.ToString()) == 2)
                    {
                        dtg_MLSN["Position", pi_row].Value = 0;
                        dtg_MLSN["xPosition", pi_row].Value = 0;
                    }
                    button3.Enabled = false;
                }
            }
        }
        #endregion


        #region "GridControl --- Keybord Opelation コピペ"

        /// <summary>
        /// Stores the selected cells as the copy source, but clears it when the first cell's column
        /// is read-only or a combo-box column, so those columns can never be pasted from.
        /// </summary>
        private void Copy_SelectedCell()
        {
            // The list is empty when the selection spans more than one column, so copying then
            // leaves nothing to paste.
            gl_CopyCells = Get_SelectedCelsIndex();
            if (gl_CopyCells.Count > 0)
            {
                DataTable dt;
                DataGridViewEx dgv = Get_Current_DataGridViewEx(out dt);
                if(dgv.Columns[gl_CopyCells[0][1]].ReadOnly)
                {
                    gl_CopyCells.Clear();
                    return;
                }
                if(dgv.Columns[gl_CopyCells[0][1]]is DataGridViewComboBoxColumn)
                {
                    gl_CopyCells.Clear();
                }
            }
        }
        /// <summary>
        /// Builds one value per target cell, and pastes only when the target column equals the
        /// column of the first copied cell; a paste into another column does nothing.
        /// </summary>
        private void Paste_Cells()
        {
            if (gl_CopyCells == null) return;
            List<string> sPstValues = new List<string>();
            DataTable dt;
            DataGridViewEx dgv = Get_Current_DataGridViewEx(out dt);
            List<int[]> pstCells = Get_SelectedCelsIndex();

            if (pstCells.Count > 0 && gl_CopyCells.Count > 0)
            {
                if (gl_CopyCells[0][1] == pstCells[0][1])//same Column
                {
                    // One copied cell is repeated into every selected target, so copying row 2 and
                    // selecting rows 5 to 8 writes the same value four times.
                    if (gl_CopyCells.Count == 1)
                    { 
                        string vl = dgv.Rows[gl_CopyCells[0][0]].Cells[gl_CopyCells[0][1]].Value.ToString();
                        for (int i = 0; i < pstCells.Count; i++)
                        {
                            sPstValues.Add(vl);
                        }
                    }
                    else if (gl_CopyCells.Count > 1)
                    {
                        // Values are read in the row order produced by Get_SelectedCelsIndex,
                        // which sorts by row.
                        for (int i = 0; i < gl_CopyCells.Count; i++)
                        {
                            string vl = dgv.Rows[gl_CopyCells[i][0]].Cells[gl_CopyCells[i][1]].Value.ToString();
                            sPstValues.Add(vl);
                        }
                        //pasteCell
                        if (pstCells.Count == 1)
                        {
                            for (int iloop = 1; iloop < gl_CopyCells.Count; iloop++)
                            {
                                int[] adCell = new int[] { pstCells[0][0], pstCells[0][1] }; ;
                                adCell[0] = pstCells[0][0] + (gl_CopyCells[iloop][0] - gl_CopyCells[0][0]);
                                pstCells.Add(adCell);
                            }
                        }
                        else
                        {
                            // When more targets are selected than values were copied, targets are
                            // removed from the end until the counts match, so copying 2 cells onto
                            // 5 selected rows fills only the first 2.
                            if (pstCells.Count > gl_CopyCells.Count)
                            {
                                for (int iPls = gl_CopyCells.Count , iPsCell = pstCells.Count - 1; iPls <= iPsCell; iPsCell-- )
                                {
                                    pstCells.RemoveAt(iPsCell);
                                }
                            }
                        }
                    }
                }
                if (sPstValues.Count > 0)
                {
                    Do_PasteCell(dgv, pstCells, sPstValues);
                }
            }
        }
        /// <summary>
        /// Writes each value to its target cell in order, and stops at the first target whose row
        /// index is past the grid's last row.
        /// </summary>
        private void Do_PasteCell(DataGridViewEx p_dtV, List<int[]> pl_PstCells, List<string> pl_CellValues)
        {
            for (int i = 0; i < pl_PstCells.Count; i++)
            {
                if (pl_PstCells[i][0] >= p_dtV.RowCount) break;
                p_dtV.Rows[pl_PstCells[i][0]].Cells[pl_PstCells[i][1]].Value = pl_CellValues[i];
                // Name and comment columns (see Is_Name_Cell) do not mark the row as changed;
                // every other pasted column sets ModFlg to 1.
                if (!Is_Name_Cell(p_dtV.Columns[pl_PstCells[i][1]].Name))
                {
                    p_dtV.Rows[pl_PstCells[i][0]].Cells["ModFlg"].Value = 1;
                }
            }
        }
        #endregion

        /// <summary>
        /// リモコンを適用する
        /// </summary>
        private void Apply_Remocon()
        {
            // Does nothing when no remote control is selected in the combo box.
            if (combRC.SelectedItem != null)
            {
                int iRC = STC_GLB.Cnvrt_int(0, ((DataRowView)combRC.SelectedItem)["ValueMember"].ToString());
                DataTable dt;
                DataGridViewEx dgv = Get_Current_DataGridViewEx(out dt);
                // Only selected cells in the xRC1 column are changed; selected cells in other
                // columns are ignored.
                for (int i = 0; i < dgv.SelectedCells.Count; i++)
                {
                    int iRow = dgv.SelectedCells[i].RowIndex;
                    int iCol = dgv.SelectedCells[i].ColumnIndex;
                    if (dgv.Columns[iCol].Name == "xRC1")
                    {
                        // The combo's ValueMember goes to RC1_Type and its DisplayMember to xRC1,
                        // and the row is marked changed.
                        dgv.Rows[iRow].Cells["RC1_Type"].Value = iRC;
                        dgv.Rows[iRow].Cells["xRC1"].Value = ((DataRowView)combRC.SelectedItem)["DisplayMember"].ToString();
                        dgv.Rows[iRow].Cells["ModFlg"].Value = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Returns {row, column} pairs for the current grid's selection, but only when every
        /// selected cell is in one column; pairs are sorted by row.
        /// </summary>
        private List<int[]> Get_SelectedCelsIndex()
        {
            DataTable dt;
            DataGridViewEx dgv = Get_Current_DataGridViewEx(out dt);
            List<int[]> SelecCell = new List<int[]>();
            // A single selected cell is returned directly without the range scan.
            if (dgv.SelectedCells.Count == 1) 
            {
                int[] i=new int[2];
                i[0] = dgv.SelectedCells[0].RowIndex;
                i[1] = dgv.SelectedCells[0].ColumnIndex;
                SelecCell.Add(i);
            }
            else
            {
                // The minimum starts at 100000 and the maximum at 0, so with no selected cells the
                // two columns never match and an empty list is returned.
                int[] imax = new int[2];
                int[] imix = new int[] { 100000, 100000 };
                foreach (DataGridViewCell odc in dgv.SelectedCells)
                {
                    if (imax[0] < odc.RowIndex) imax[0] = odc.RowIndex;
                    if (imax[1] < odc.ColumnIndex) imax[1] = odc.ColumnIndex;
                    if (imix[0] > odc.RowIndex) imix[0] = odc.RowIndex;
                    if (imix[1] > odc.ColumnIndex) imix[1] = odc.ColumnIndex;
                }
                // When the smallest and largest column index are equal, the selection is one
                // column; any selection spanning columns yields an empty list.
                if (imix[1] == imax[1])
                {
                    List<int> iRowLst=new List<int>();
                    foreach (DataGridViewCell odc in dgv.SelectedCells)
                    {
                        if (odc.ColumnIndex == imix[1])
                        {
                            iRowLst.Add(odc.RowIndex);
                        }
                    }
                    iRowLst.Sort();
                    foreach (int i in iRowLst) 
                    {
                        int[] cR = new int[2];
                        cR[0] = i;
                        cR[1] = imix[1];
                        SelecCell.Add(cR);
                    }
                }
            }
            return SelecCell;
        }
        /// <summary>
        /// cellの色是を開発
        /// 名のセルは白くなるので、Modelあバらいするセルは灰色描写を拡張
        /// </summary>
        /// <param name="ps_ColunName"></param>
        /// <returns></returns>
        private bool Is_ModelAbarableCell(string ps_ColunName)
        {
            // True for the type and model display columns of the grid in use: four columns for SN,
            // and for the other series a set chosen by gi_selected (1 is the outdoor grid).
            bool bRetuVl = false;
            if (Utils._Series == enm_Series.SN.ToString())
            {
                if (ps_ColunName == "Refrigerant"
                || ps_ColunName == "xOutdr_Type"
                || ps_ColunName == "xINDR_Type"
                || ps_ColunName == "xINDR_Model"
                ) bRetuVl = true;
            }
            else 
            {
                if (gi_selected == 1)//outdoor 
                {
                    if (ps_ColunName == "xTypeName"
                    || ps_ColunName == "xModelName") bRetuVl = true;
                }
                else//Indr
                {
                    if (ps_ColunName == "xTypeName"
                    || ps_ColunName == "xModel") bRetuVl = true;
                }
            }
            return bRetuVl;
        }
        private bool Is_Name_Cell(string ps_ColunName)
        {
            // True for the unit name and comment columns; Do_PasteCell uses this so that pasting
            // names does not set ModFlg.
            bool bRetuVl = false;
            if (Utils._Series == enm_Series.SN.ToString())
            {
                if (ps_ColunName == "INDR_UName"
                || ps_ColunName == "INDR_Comment"
                || ps_ColunName == "Outdr_UName"
                || ps_ColunName == "Outdr_Comment"
                ) bRetuVl = true;
            }
            else
            {
                if (gi_selected == 1)//outdoor 
                {
                    if (ps_ColunName == "Outdr_UName"
                    || ps_ColunName == "Outdr_Comment") bRetuVl = true;
                }
                else//Indr
                {
                    if (ps_ColunName == "INDR_UName"
                    || ps_ColunName == "INDR_Comment") bRetuVl = true;
                }
            }
            return bRetuVl;
        }
        private DataView Make_display_Dataview(DataTable pdt_dtTbl)
        {
            // Rows with ModFlg -1 are hidden from the view, and the view is sorted by DispOrder
            // only when the table has that column.
            DataView odv = new DataView(pdt_dtTbl);
            odv.RowFilter = "ModFlg <> -1";
            if (pdt_dtTbl.Columns.Contains("DispOrder"))
            {
                odv.Sort = "DispOrder";
            }
            return odv;
        }
        /// <summary>
        /// ＯＫボタンを押したら、コントロールする
        /// </summary>
        private void Check_ListData()
        {
            // The wait cursor is shown and the form is disabled during the checks, then both are
            // restored at the end.
            Cursor.Current = Utils.WaitCursol(true);
            this.Enabled = false;
            bool bRes = true;
            if (Utils._Series == enm_Series.SN.ToString())
            {
                // For SN the relative check runs only when the list check passes.
                bRes = Check_ListData_Single();
                if (bRes) bRes = Check_Relative_Single();
            }
            else
            {
                // For the other series every check runs, even after a failure, so all errors can
                // be collected before they are shown.
                bool bIndr = Check_ListData_Indoor();
                bool bOut = Check_ListData_Outdoor();
                bool bIndrRelatve = Check_Relative_Indoor();
                bool bOutdrRelatve = Check_Relative_Outdoor();
                bRes = bIndr & bOut & bIndrRelatve & bOutdrRelatve;
                bool[] bDXres = new bool[4] { true, true, true, true };
                {
                    // The indoor condition is switched for the DX-kit list checks and restored
                    // before the DX-kit relative checks run.
                    Utils.ChangeIndoorCondition_DXKit();
                    bDXres[0] = Check_ListData_DxKitIn();
                    bDXres[1] = Check_ListData_DxKitOut();
                    Utils.RestoreIndoorCondition_DXKit();
                    bDXres[2] = Check_Relative_DxKitIn();
                    bDXres[3] = Check_Relative_DxKitOut();

                    for (int i = 0; i < bDXres.Length; i++)
                    {
                        bRes &= bDXres[i];
                    }
                }

                // Error cell colouring is called only in this branch; the SN branch does not call
                // it here.
                if (!bRes)
                {
                    Disp_Error_Cell_BackColor();
                }
            }
            this.Enabled = true;
            Cursor.Current = Utils.WaitCursol(false);
            // button3 is enabled only when every check passed; any failure leaves it disabled.
            if (bRes)
            {
                button3.Enabled = true;
            }
            else button3.Enabled = false;
        }
    }
}

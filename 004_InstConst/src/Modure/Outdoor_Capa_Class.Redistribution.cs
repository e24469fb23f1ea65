/*
 * Works on the indoor-unit rows connected to one outdoor unit. It reads pipe lengths and models,
 * and rescales each row's actual cooling, heating and sensible capacity to what the outdoor unit
 * delivers. It then compares required against actual per row and, when a row falls short, steps it
 * to the next model in select order or marks it unsatisfied. The int results share one convention:
 * -1 if any row stays unsatisfied, otherwise 1 if any row was upgraded, otherwise 0. Heat
 * exchanger checks report through Utils._errorMessage and Utils._errorIndex and record per-outdoor
 * ranges in Utils._HtExchCapa. CalcTotalCapacity sums row values into a list indexed by
 * Utils.Total_Capacity.
 */
using static Inst_Const.ClsSTC_GLB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Inst_Const.Modure
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>
        /// Returns the combination pipe length for one outdoor index, connection order and Dan
        /// value, read from table 3 of Utils._dstOutdoor. It uses the first matching row and
        /// returns 0 when nothing matches.
        /// </summary>
        private double Get_PipeLength_FM(string ps_OtdrIdx, string ps_CnectOrder, string ps_Dan)
        {
            // An empty connection order would leave an incomplete RowFilter expression, so it
            // returns 0 before any filter is built.
            if (ps_CnectOrder == "")
            {
                return 0;
            }

            UnitConversion UC = new UnitConversion();
            double pd_PipeLength = 0;
            DataView dv = new DataView(Utils._dstOutdoor.Tables[3]);
            // The arguments are pasted unquoted into the filter, so each must be numeric text, for
            // example "3", to compare with the numeric columns.
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + ps_CnectOrder + " And Dan = " + ps_Dan;
            if (dv.Count > 0)
            {
                // The unit preference lives in the first row of Utils._dtStdUnit, in the column
                // named by Utils._strPref[5]. With value 1 the text in Plength_ft goes through
                // fraction2decimal; any other value uses the plain Plength column.
                if (STC_GLB.Cnvrt_int(0, Utils._dtStdUnit.Rows[0][Utils._strPref[5]].ToString()) == 1) // 조합배관길이  1: fOot, else: Meter
                {
                    pd_PipeLength = UC.fraction2decimal(dv[0]["Plength_ft"].ToString());
                }
                else
                {
                    pd_PipeLength = STC_GLB.Cnvrt_Double(dv[0]["Plength"].ToString());
                }
            }
            return pd_PipeLength;
        }

        /// <summary>
        /// Returns INDR_Model of the first indoor row for the given outdoor index and connection
        /// order, or "" when no row matches.
        /// </summary>
        private string get_IndoorModel(string ps_OtdrIdx, DataTable pdt_Indoor, int pi_CnectOrder)
        {
            string retStr = "";
            DataView dv = new DataView(pdt_Indoor);
            dv.RowFilter = "Outdr_Index = " + ps_OtdrIdx + " And CnectOrder = " + pi_CnectOrder.ToString();
            if (dv.Count > 0)
            {
                retStr = dv[0]["INDR_Model"].ToString();
            }
            return retStr;
        }

        /// <summary>
        /// Fills the x-prefixed display columns with converted copies of the stored actual, rated
        /// and temperature values. The source columns stay untouched, so this can run again after
        /// any recalculation. Capacities go through CnvertActCapacity and temperatures through
        /// CnvertActTemperature.
        /// </summary>
        private void CnvertActualData2CurrentUnit(DataRow pdr_Outdoor, DataTable pdt_Indoor)
        {
            UnitConversion UC = new UnitConversion();

            pdr_Outdoor["xActCapa_C"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_C"].ToString()));
            pdr_Outdoor["xActCapa_H"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_H"].ToString()));
            pdr_Outdoor["xActCapa_SC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["ActCapa_SC"].ToString()));

            pdr_Outdoor["xRer_TC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_TC"].ToString()));
            pdr_Outdoor["xRer_SC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_SC"].ToString()));
            pdr_Outdoor["xRer_HC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Rer_HC"].ToString()));

            pdr_Outdoor["xIndrTemp_C"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdr_Outdoor["IndrTemp_C"].ToString()));
            pdr_Outdoor["xIndrTemp_H"] = UC.CnvertActTemperature(STC_GLB.Cnvrt_Double(pdr_Outdoor["IndrTemp_H"].ToString()));

            pdr_Outdoor["xAct_IndrTC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrTC"].ToString()));
            pdr_Outdoor["xAct_IndrSC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrSC"].ToString()));
            pdr_Outdoor["xAct_IndrHC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(pdr_Outdoor["Act_IndrHC"].ToString()));

            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                dr["xTC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString()));
                dr["xSC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString()));
                dr["xHC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString()));

                dr["xCapaC"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString()));
                dr["xCapaH"] = UC.CnvertActCapacity(STC_GLB.Cnvrt_Double(dr["Rer_HC"].ToString()));
                // Each indoor row also gets the outdoor unit's name, so it can be shown without a
                // join.
                dr["xOutdoor"] = pdr_Outdoor["Outdr_UName"].ToString();

                // For DX kit rows, CHFlag 1 clears the heating display value and CHFlag 2 clears
                // both cooling display values. Any other flag keeps all three.
                if ((STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit) || (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU))
                {
                    int ChFlg = STC_GLB.Cnvrt_int(0, dr["CHFlag"].ToString());
                    if (ChFlg == 1)// 냉방전용
                    {
                        dr["xHC"] = null;
                    }
                    else if (ChFlg == 2)// 난방전용
                    {
                        dr["xTC"] = null;
                        dr["xSC"] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Rescales each counted indoor row's Act_TC to the outdoor unit's actual cooling output,
        /// then checks each row against its partial-load share of Req_TC. Rows whose INDR_Type is
        /// 30000 or more are neither rescaled nor checked. If no row is counted, the result is -1.
        /// </summary>
        private int IndoorReDistribution(DataTable wdt_Indoor, double Act_TC, double TtlCapaC, double pd_OAU_Capa, double pd_Parcial_C)
        {
            int retValue = 0;
            double dAct_TC = Act_TC;
            double dTtlCapaC = TtlCapaC;
            // The OAU's partial share is taken out of both the actual total and the capacity
            // total, so the ratio spreads only what remains over the other rows. For example,
            // Act_TC 100, TtlCapaC 120, OAU 20 at 50 % gives 90 and 110.
            if (pd_OAU_Capa > 0) // Include OAU
            {
                dAct_TC -= pd_OAU_Capa * pd_Parcial_C / 100;
                dTtlCapaC -= pd_OAU_Capa * pd_Parcial_C / 100;
            }
            int idx = 0;
            for (int rowIndex = 0; rowIndex < wdt_Indoor.Rows.Count; rowIndex++)
            {
                DataRow dr = wdt_Indoor.Rows[rowIndex];

                // INDR_Type values of 30000 or above are skipped in the rescaling, the comparison
                // and the idx count.
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) < 30000)  // 20191128 False alarm 발생 방지(OAU용  "Required Heating Capacity Not Satisfied" 경고 발생) 
                {
                    idx++;
                    double Temp_Act_TC = STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                    // The scale factor is the adjusted actual total over the adjusted capacity
                    // total. With 90/110, a row at 22 becomes 18. The divisor is expected to be
                    // nonzero after the OAU share is removed.
                    dr["Act_TC"] = dAct_TC / dTtlCapaC * Temp_Act_TC;

                    double Temp_Req_TC = STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                    // Required capacity is reduced to the partial-load percentage, for example 20
                    // at 50 % becomes 10. Act_TC is then read back from the row as just stored.
                    Temp_Req_TC = (Temp_Req_TC * pd_Parcial_C / 100);
                    Temp_Act_TC = STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                    int cmprtn = CompareReqActVal(Temp_Req_TC, Temp_Act_TC, ref dr, 0);
                    // Once the result is -1 it stays -1. A 1 is kept unless a later row yields -1,
                    // and a 0 takes whatever the next row returns.
                    if (retValue == 0) ////전체가 충족(0) -> 혼합제어에서 충족(1)은 문제없음
                    {
                        retValue = cmprtn;
                    }
                    else if (cmprtn == -1) // 설정 체크
                    {
                        retValue = cmprtn;
                    }
                }
            }
            // When every row was skipped, -1 is returned, so the caller does not read an empty
            // loop as all rows being satisfied.
            if (idx == 0)//20191128 False alarm 발생 방지
            {
                retValue = -1;
            }
            return retValue;
        }

        /// <summary>
        /// Heating counterpart of IndoorReDistribution. It uses Act_HC, Req_HC, the OAU heating
        /// capacity and the heating partial percentage, with the same skip rule, combining rule and
        /// idx == 0 result.
        /// </summary>
        private int IndoorReDistributionHC(DataTable wdt_Indoor, double Act_HC, double TtlCapaH, double pd_OAU_HCapa, double pd_Parcial_H)
        {
            int retValue = 0;
            double dAct_HC = Act_HC;
            double dTtlCapaH = TtlCapaH;
            if (pd_OAU_HCapa > 0) // Include OAU
            {
                dAct_HC -= pd_OAU_HCapa * pd_Parcial_H / 100;
                dTtlCapaH -= pd_OAU_HCapa * pd_Parcial_H / 100;
            }
            int idx = 0;
            for (int rowIndex = 0; rowIndex < wdt_Indoor.Rows.Count; rowIndex++)
            {
                DataRow dr = wdt_Indoor.Rows[rowIndex];

                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) < 30000)   // 20191128 False alarm 발생 방지(OAU용  "Required Heating Capacity Not Satisfied" 경고 발생) 
                {
                    idx++;
                    double Temp_Act_HC = STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                    dr["Act_HC"] = dAct_HC / dTtlCapaH * Temp_Act_HC;

                    double Temp_Req_HC = STC_GLB.Cnvrt_Double(dr["Req_HC"].ToString());
                    Temp_Req_HC = (Temp_Req_HC * pd_Parcial_H / 100);
                    Temp_Act_HC = STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                    int cmprtn = CompareReqActVal(Temp_Req_HC, Temp_Act_HC, ref dr, 0);
                    if (retValue == 0) ////전체가 충족(0) -> 혼합제어에서 충족(1)은 문제없음
                    {
                        retValue = cmprtn;
                    }
                    else if (cmprtn == -1) // 설정 체크
                    {
                        retValue = cmprtn;
                    }
                }
            }
            if (idx == 0)//20191128 False alarm 발생 방지
            {
                retValue = -1;
            }
            return retValue;
        }

        /// <summary>
        /// Rescales each counted row's Act_SC by how much its Act_TC changed against a backup copy
        /// of the table, then checks Req_SC against it. It reads the already rescaled Act_TC, so it
        /// belongs after cooling redistribution. An empty table returns 0.
        /// </summary>
        private int IndoorReDistributionSC(DataTable wdt_Indoor, DataTable wdt_Indoor_Back)
        {
            int retValue = 0;

            for (int rowIndex = 0; rowIndex < wdt_Indoor.Rows.Count; rowIndex++)
            {
                DataRow dr = wdt_Indoor.Rows[rowIndex];

                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) < 30000)
                {
                    // Rows.Find needs wdt_Indoor_Back to have a two-column primary key matching
                    // the INDR_Index text and Utils._Series, in that order.
                    DataRow wdr = wdt_Indoor_Back.Rows.Find(new object[] { dr["INDR_Index"].ToString(), Utils._Series });
                    if (wdr != null)
                    {
                        double wTempTC = STC_GLB.Cnvrt_Double(wdr["Act_TC"].ToString());
                        double indrTC = STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                        // A backup Act_TC of 0 would divide by zero, so Act_SC is left as it is
                        // then. Example: backup 20, current 18, Act_SC 15 gives 13.5.
                        if (wTempTC != 0)
                        {
                            double indrSC = STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());
                            dr["Act_SC"] = indrTC / wTempTC * indrSC;
                        }
                    }
                    double Req_SC = STC_GLB.Cnvrt_Double(dr["Req_SC"].ToString());
                    double Act_SC = STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());
                    int cmprtn = CompareReqActVal(Req_SC, Act_SC, ref dr, 0);
                    if (retValue == 0) ////전체가 충족(0) -> 혼합제어에서 충족(1)은 문제없음
                    {
                        retValue = cmprtn;
                    }
                    else if (cmprtn == -1) // 설정 체크
                    {
                        retValue = cmprtn;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Diagnostic-mode variant: instead of scaling by a backup, each counted row's Act_SC is
        /// recomputed from its model's default specification. It then goes through the same
        /// comparison and combining rule.
        /// </summary>
        private int IndoorReDistributionSC(ref DataTable wdt_Indoor)    // 20100919 Added For 진단모드 
        {
            int retValue = 0;

            for (int rowIndex = 0; rowIndex < wdt_Indoor.Rows.Count; rowIndex++)
            {
                DataRow dr = wdt_Indoor.Rows[rowIndex];

                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) < 30000)
                {
                    int indoorModel = STC_GLB.Cnvrt_int(0, dr["INDR_Model"].ToString());
                    DataTable defalutSpecTable = STC_GLB.mgo_Dba.Get_IndoorSpec(indoorModel);
                    // Assumes Get_IndoorSpec returns at least one row for the model. Its first row
                    // is the spec passed to Calc_Indoor_Actual_SC, which updates the row's Act_SC.
                    Calc_Indoor_Actual_SC(defalutSpecTable.Rows[0], ref dr);
                    double Req_SC = STC_GLB.Cnvrt_Double(dr["Req_SC"].ToString());
                    double Act_SC = STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());
                    int cmprtn = CompareReqActVal(Req_SC, Act_SC, ref dr, 0);
                    if (retValue == 0) ////전체가 충족(0) -> 혼합제어에서 충족(1)은 문제없음
                    {
                        retValue = cmprtn;
                    }
                    else if (cmprtn == -1) // 설정 체크
                    {
                        retValue = cmprtn;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns 0 and leaves the row untouched when req_Val is 0 or below, or when actual meets
        /// required. Otherwise it returns 1 if the row could move to the next model, or -1 after
        /// marking the row with Indr_Status 2 and a status icon. pi_ExceptSmall is only passed on
        /// to IndoorOrderOneUp.
        /// </summary>
        private int CompareReqActVal(double req_Val, double Act_Val, ref DataRow wdtRow, int pi_ExceptSmall)
        {
            int retValue = 0;
            ImageClass ic = new ImageClass();
            // Both conditions are needed: a row with no requirement is treated as satisfied even
            // when its actual value is 0.
            if ((req_Val > 0) && (req_Val > Act_Val))
            {
                // Rows whose MA_Flag is "1" are never moved to another model. A shortfall marks
                // them and returns -1 at once, so the caller stops upgrading them.
                if (wdtRow["MA_Flag"].ToString() == "1")
                {
                    wdtRow["Indr_Status"] = 2;
                    int maFg = STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
                    // The generic indoor icon is set first and then replaced for OAU, DX kit and
                    // DX kit OAU types. The FutureFlag check comes last, so a future-load row
                    // always shows the future icon.
                    wdtRow["xImage"] = ic.get_IndrIcon(2, maFg);
                    if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.OAU)
                    {
                        wdtRow["xImage"] = ic.get_OAUIcon(2, maFg);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit)
                    {
                        wdtRow["xImage"] = ic.get_DXKIcon(2, maFg);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU)
                    {
                        wdtRow["xImage"] = ic.get_DXKOAUIcon(2, maFg);
                    }
                    if (STC_GLB.Cnvrt_int(0, wdtRow["FutureFlag"].ToString()) == 1) // 20190523 예약된 미래 부하인 경우, 빨간색으로 표시
                    {
                        wdtRow["xImage"] = ic.get_FtrIndrIcon(2, 0);
                    }
                    retValue = -1; // 수동설정인 경우, 충족되지 않아도 다음 기종으로 변경 불가
                }
                else if (IndoorOrderOneUp(wdtRow, pi_ExceptSmall))
                {
                    // retValue is still 0 here, so a successful step always returns 1. The row's
                    // Act values are not updated by the step.
                    if (retValue == 0)
                    {
                        retValue = 1;
                    }
                }
                else
                {
                    // No connectable model exists at the next order, so the row is marked like a
                    // manually set row and -1 is returned.
                    wdtRow["Indr_Status"] = 2;
                    int maFg = STC_GLB.Cnvrt_int(0, wdtRow["MA_Flag"].ToString());
                    wdtRow["xImage"] = ic.get_IndrIcon(2, maFg);
                    if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.OAU)
                    {
                        wdtRow["xImage"] = ic.get_OAUIcon(2, maFg);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit)
                    {
                        wdtRow["xImage"] = ic.get_DXKIcon(2, maFg);
                    }
                    else if (STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU)
                    {
                        wdtRow["xImage"] = ic.get_DXKOAUIcon(2, maFg);
                    }
                    if (STC_GLB.Cnvrt_int(0, wdtRow["FutureFlag"].ToString()) == 1) // 20190523 예약된 미래 부하인 경우, 빨간색으로 표시
                    {
                        wdtRow["xImage"] = ic.get_FtrIndrIcon(2, maFg);
                    }
                    retValue = -1;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Moves the row one step up the model order for its series and indoor type. It copies the
        /// model, name, order, rated capacities and, when those columns exist, the restriction
        /// flags. It returns false and leaves the row unchanged when no model at that order can
        /// connect to Utils._ArgOutdrType.
        /// </summary>
        private bool IndoorOrderOneUp(DataRow wdtRow, int pi_ExceptSmall)
        {
            bool retValue = false;
            int InDR_Type = STC_GLB.Cnvrt_int(0, wdtRow["INDR_Type"].ToString());
            // Only the order exactly one above the current Select_Order is searched, so a gap in
            // the order sequence ends the upgrade.
            int nextOrder = STC_GLB.Cnvrt_int(0, wdtRow["Select_Order"].ToString()) + 1;
            DataTable otdrSerTable = null;
            // With pi_ExceptSmall 1, the lookup uses the query variant that leaves out small
            // models; any other value uses the full list.
            if (pi_ExceptSmall == 1)
            {
                otdrSerTable = STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder_ExceptSmall(Utils._Series, InDR_Type, nextOrder);
            }
            else
            {
                otdrSerTable = STC_GLB.mgo_Dba.Get_IndoorSpecInfoByOrder(Utils._Series, InDR_Type, nextOrder);
            }
            // Candidates are tried in the order the query returns them, and the first connectable
            // one is taken.
            for (int rowIndex = 0; rowIndex < otdrSerTable.Rows.Count; rowIndex++)
            {
                if (STC_GLB.mgo_Dba.Is_Conectable_IndrModel(Utils._Series, Utils._ArgOutdrType, InDR_Type, STC_GLB.Cnvrt_int(0, otdrSerTable.Rows[rowIndex]["INDR_Model"].ToString())))
                {
                    wdtRow["INDR_Model"] = otdrSerTable.Rows[rowIndex]["INDR_Model"];
                    wdtRow["xModel"] = otdrSerTable.Rows[rowIndex]["INDR_Name_F"];
                    // The display name comes from INDR_Name_F unless the Brand preference equals
                    // Utils.Brand.Gen, in which case INDR_Name_G is used.
                    if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)Utils.Brand.Gen)
                    {
                        wdtRow["xModel"] = otdrSerTable.Rows[rowIndex]["INDR_Name_G"];
                    }
                    wdtRow["Select_Order"] = nextOrder;
                    wdtRow["Rer_TC"] = otdrSerTable.Rows[rowIndex]["C_Capa"];
                    wdtRow["Rer_SC"] = otdrSerTable.Rows[rowIndex]["SC_Capa"];
                    wdtRow["Rer_HC"] = otdrSerTable.Rows[rowIndex]["H_Capa"];
                    // Not every indoor table carries the restriction columns, so each one is
                    // written only when present.
                    if (wdtRow.Table.Columns.Contains("Cnect_Restrct"))
                    {
                        wdtRow["Cnect_Restrct"] = STC_GLB.Cnvrt_int(0, otdrSerTable.Rows[rowIndex]["Cnect_Restrct"].ToString());
                    }
                    if (wdtRow.Table.Columns.Contains("Mixed_Restrict"))
                    {
                        wdtRow["Mixed_Restrict"] = STC_GLB.Cnvrt_int(0, otdrSerTable.Rows[rowIndex]["Mixed_Restrict"].ToString());
                    }
                    retValue = true; // 1개라도 찾았으면 빠져나옴
                    break;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Returns true when no indoor unit is present or all heat exchanger checks pass. On
        /// failure it returns false with Utils._errorMessage and Utils._errorIndex set, first by
        /// the small-unit check, then by the merged-volume range check.
        /// </summary>
        private bool Check_HeatExcngr_Capa(DataTable pdt_Indoor, int pi_OutDR_Model, string ps_Outdr_Index, int pi_V3Flag)
        {
            UnitConversion UC = new UnitConversion();
            bool retValue = true;
            int indoor_info = CM.Include_SmallIndoor(pdt_Indoor);

            // Include_SmallIndoor returns bit flags. Without the Indoor_Exist bit there is nothing
            // to check.
            if ((indoor_info & (int)Utils.MBN_Indoor.Indoor_Exist) != (int)Utils.MBN_Indoor.Indoor_Exist)
            {
                return retValue;
            }

            // The small-unit check runs only when the Small_Exist bit is set and the V3 type is
            // neither INV_Group nor DBT_YET.
            if ((indoor_info & (int)Utils.MBN_Indoor.Small_Exist) == (int)Utils.MBN_Indoor.Small_Exist)
            {
                // INV그룹/DBT, YET: 소용량기종 열교환기용량 체크하지 않음
                if ((pi_V3Flag != (int)Utils.V3_Type.INV_Group) && (pi_V3Flag != (int)Utils.V3_Type.DBT_YET))
                {
                    retValue = Check_Small_HeatExcngrCapa(pdt_Indoor);
                }
            }
            if (retValue)
            {
                double[] wd_MaxMin = new double[2];
                int[] wi_ModelID = new int[2];
                double wd_MergedVol = 0;
                // Is_SingleMixture fills the model IDs, min/max values and merged volume used for
                // the range lookup. mixed_flag[0] gives the combination count, and mixed_flag[1]
                // the kit family.
                int[] mixed_flag = CM.Is_SingleMixture(pdt_Indoor, out wd_MaxMin, out wi_ModelID, out wd_MergedVol);
                int kit_ver = 0;
                string combi_mode = "S";
                // A count of 2 selects combination mode "M", and any other positive count selects
                // "S". mixed_flag[1] of 0 maps to DXKit and 1 to DXKit_OAU; other values leave
                // kit_ver at 0.
                if (mixed_flag[0] > 0) // Single or Two 
                {
                    if (mixed_flag[0] == 2)
                    {
                        combi_mode = "M";
                    }
                    if (mixed_flag[1] == 0) // DBT/YET
                    {
                        kit_ver = (int)Utils.Indoor_Type.DXKit;
                    }
                    else if (mixed_flag[1] == 1) // INV
                    {
                        kit_ver = (int)Utils.Indoor_Type.DXKit_OAU;
                    }
                    double[] heatExchng_Maxlimit = CM.Calc_Cnnect_DXKHexgrRange(kit_ver, combi_mode, pi_OutDR_Model, wi_ModelID, wd_MaxMin);
                    // The range is recorded for this outdoor unit before it is checked, so
                    // Utils._HtExchCapa holds it even when the check fails.
                    HeatExchgrCapa_Hold(ps_Outdr_Index, heatExchng_Maxlimit);
                    // Index 0 of the range is the maximum and index 1 the minimum. With a range of
                    // 10..40, a merged volume of 45 or 8 fails. The message gets the converted
                    // minimum first, then the maximum.
                    if (wd_MergedVol < heatExchng_Maxlimit[1] || wd_MergedVol > heatExchng_Maxlimit[0])
                    {
                        string[] cnvrtStr = new string[2];
                        cnvrtStr[0] = UC.CnvertActVolume(heatExchng_Maxlimit[0].ToString());
                        cnvrtStr[1] = UC.CnvertActVolume(heatExchng_Maxlimit[1].ToString());
                        Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(945), cnvrtStr[1], cnvrtStr[0]); // 20101119 변경
                        Utils._errorIndex = -945;
                        retValue = false;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Keeps one widening min/max heat exchanger range per outdoor index in Utils._HtExchCapa.
        /// pwd_MaxMin[0] is the maximum and [1] the minimum.
        /// </summary>
        private void HeatExchgrCapa_Hold(string ps_Outdr_Index, double[] pwd_MaxMin)
        {
            int outdrIndex = STC_GLB.Cnvrt_int(0, ps_Outdr_Index);
            // Text that does not parse to a positive index is ignored, so no entry is stored for
            // it.
            if (outdrIndex > 0)
            {
                bool exist = false;
                for (int i = 0; i < Utils._HtExchCapa.Count; i++)
                {
                    if (outdrIndex == Utils._HtExchCapa[i].Outdr_Index)
                    {
                        exist = true;
                        _HexCapa HC = Utils._HtExchCapa[i];
                        // The stored range only widens. For example, stored 10..30 with new 15..40
                        // becomes 10..40.
                        if (Utils._HtExchCapa[i].HtExchng_Min > pwd_MaxMin[1])
                        {
                            HC.HtExchng_Min = pwd_MaxMin[1];
                        }
                        if (Utils._HtExchCapa[i].HtExchng_Max < pwd_MaxMin[0])
                        {
                            HC.HtExchng_Max = pwd_MaxMin[0];
                        }
                        // The modified entry is written back into the list at the same position,
                        // and the search stops at the first match.
                        Utils._HtExchCapa[i] = HC;
                        break;
                    }
                }
                // The first range seen for an outdoor index is appended as it is.
                if (!exist)
                {
                    _HexCapa HC = new _HexCapa();
                    HC.Outdr_Index = outdrIndex;
                    HC.HtExchng_Max = pwd_MaxMin[0];
                    HC.HtExchng_Min = pwd_MaxMin[1];
                    Utils._HtExchCapa.Add(HC);
                }
            }
        }

        /// <summary>
        /// For each DX kit row, DXK_HtExchng must not exceed the maximum derived from that row's
        /// Req_TC. The first row that exceeds it sets error 946 and ends the check.
        /// </summary>
        private bool Check_Small_HeatExcngrCapa(DataTable pdt_Indoor)
        {
            bool retValue = true;
            UnitConversion UC = new UnitConversion();
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                if ((STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit) 
                    || (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU))
                {
                    // The limit is computed per row from its own required cooling capacity, not
                    // from a total.
                    double total_capa_max = CM.Calc_SmallUnit_MaxHeatExchgrCapa(dr["Req_TC"].ToString());
                    if (STC_GLB.Cnvrt_Double(dr["DXK_HtExchng"].ToString()) > total_capa_max)
                    {
                        string cnvrtStr = UC.CnvertActVolume(total_capa_max.ToString());
                        Utils._errorMessage = string.Format(STC_GLB.mgo_Dba.Get_Language(946), cnvrtStr);
                        Utils._errorIndex = -946;
                        retValue = false;
                        break;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Builds one list of totals indexed by Utils.Total_Capacity: required, actual, partial and
        /// OAU sums for cooling, heating and sensible. It adds a capacity-weighted wet-bulb cooling
        /// temperature and dry heating temperature, the required load of the largest unit,
        /// connection limits and the cooling and heating partial percentages.
        /// </summary>
        private List<double> CalcTotalCapacity(DataTable pdt_Indoor, int pi_OutdrType, DataRow pdr_Outdoor)
        {
            UnitConversion UC = new UnitConversion();
            List<double> pModelCapa = new List<double>();
            // Every slot up to Total_Capacity.Capa_Index starts at 0, so a sum with no
            // contributing rows stays 0.
            for(int j = 0; j < (int)Utils.Total_Capacity.Capa_Index; j++)
            {
                pModelCapa.Add(0);
            }

            double ld_TC = 0;
            double ld_HC = 0;
            double ld_MaxC = 0;
            double ld_AddLd4MxdMaxC = 0;
            double ld_MaxH = 0;
            double ld_AddLd4MxdMaxH = 0;
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                int[] wi_Parcial = CM.Separate_ParcialFlag(dr["PercialFlg"].ToString());

                // DX kit rows contribute their Req_TC; all other rows contribute their rated
                // Rer_TC. The heating and sensible sums below follow the same pattern.
                double TotalCapaRer = STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit ||
                    STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU)
                {
                    TotalCapaRer = STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                }
                pModelCapa[(int)Utils.Total_Capacity.Req_TC] += TotalCapaRer;

                // Types at or above OAU are also summed separately as OAU required cooling.
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) >= (int)Utils.Indoor_Type.OAU)
                {
                    pModelCapa[(int)Utils.Total_Capacity.TtlOAU_TC] += TotalCapaRer;
                }


                // The dry-bulb Temp_C is converted to °C, turned into a wet-bulb value with
                // RHumidity, and converted back to the standard unit before weighting.
                double DrbTemp = STC_GLB.Cnvrt_Double(dr["Temp_C"].ToString()); // DB(Drb) Temp
                double Humidity = STC_GLB.Cnvrt_Double(dr["RHumidity"].ToString());
                double tp_Db = UC.CnvertTempStd2DegC(DrbTemp);
                double wTeC = CnvertDB2WBTemp(tp_Db, Humidity);

                wTeC = UC.CnvertTempDegC2Std(wTeC); // ℃ 환산이후 WetTemp 반영 20101119
                // ld_TC later becomes a weighted average. For example, 10 at 19 and 30 at 17 give
                // (190 + 510) / 40 = 17.5.
                ld_TC += (TotalCapaRer * wTeC);    // Compare capacity test
                // Only a strictly larger capacity replaces the current maximum, so the first of
                // equal rows wins. The value kept is that row's Req_TC.
                if (ld_MaxC < TotalCapaRer)  // Maximum capa seraching, 20101103
                {
                    ld_MaxC = TotalCapaRer;
                    ld_AddLd4MxdMaxC = STC_GLB.Cnvrt_Double(dr["Req_TC"].ToString());
                }

                double TotalCapaH_Rer = STC_GLB.Cnvrt_Double(dr["Rer_HC"].ToString());
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit ||
                    STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU)
                {
                    TotalCapaH_Rer = STC_GLB.Cnvrt_Double(dr["Req_HC"].ToString());
                }

                pModelCapa[(int)Utils.Total_Capacity.Req_THC] += TotalCapaH_Rer;
                
                // Heating uses Temp_H as stored, without the unit conversion applied to cooling.
                ld_HC += (TotalCapaH_Rer) * STC_GLB.Cnvrt_Double(dr["Temp_H"].ToString());    // Compare capacity test
                if (ld_MaxH < TotalCapaH_Rer)  // Maximum capa seraching, 20101103
                {
                    ld_MaxH = TotalCapaH_Rer;
                    ld_AddLd4MxdMaxH = STC_GLB.Cnvrt_Double(dr["Req_HC"].ToString());
                }

                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit ||
                    STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) == (int)Utils.Indoor_Type.DXKit_OAU)
                {
                    pModelCapa[(int)Utils.Total_Capacity.Req_SC] += STC_GLB.Cnvrt_Double(dr["Req_SC"].ToString());
                }
                else
                {
                    pModelCapa[(int)Utils.Total_Capacity.Req_SC] += STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString());
                }
                pModelCapa[(int)Utils.Total_Capacity.Act_TC] += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                pModelCapa[(int)Utils.Total_Capacity.Act_THC] += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                pModelCapa[(int)Utils.Total_Capacity.Act_SC] += STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());

                // The partial flags come from Separate_ParcialFlag: index 0 for cooling, index 1
                // for heating. Rows with flag 0 add their actual capacity to the partial sums that
                // Req_C_inv and Req_H_inv use later.
                if (wi_Parcial[0] == 0)
                {
                    pModelCapa[(int)Utils.Total_Capacity.Req_PTC] += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                }
                if (wi_Parcial[1] == 0)
                {
                    pModelCapa[(int)Utils.Total_Capacity.Req_PTHC] += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                }

                // OAU-type rows also feed the OA sums, including the partial ones under the same
                // flag rule.
                if (STC_GLB.Cnvrt_int(0, dr["INDR_Type"].ToString()) >= (int)Utils.Indoor_Type.OAU)
                {
                    pModelCapa[(int)Utils.Total_Capacity.OA_TC] += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                    pModelCapa[(int)Utils.Total_Capacity.OA_THC] += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                    pModelCapa[(int)Utils.Total_Capacity.OA_SC] += STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());

                    if (wi_Parcial[0] == 0)
                    {
                        pModelCapa[(int)Utils.Total_Capacity.OA_PTC] += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                    }
                    if (wi_Parcial[1] == 0)
                    {
                        pModelCapa[(int)Utils.Total_Capacity.OA_PTHC] += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                    }
                }
                
            }
            // The averages are computed only when the total is nonzero; otherwise they stay 0.
            if (pModelCapa[(int)Utils.Total_Capacity.Req_TC] != 0)
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_TC_WetTemp] = ld_TC / pModelCapa[(int)Utils.Total_Capacity.Req_TC];
            }
            if (pModelCapa[(int)Utils.Total_Capacity.Req_THC] != 0)
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_THC_DryTemp] = ld_HC / pModelCapa[(int)Utils.Total_Capacity.Req_THC];
            }
            pModelCapa[(int)Utils.Total_Capacity.Req_TC_MaxLd] = ld_AddLd4MxdMaxC; // 최대 부하 추가 부하
            pModelCapa[(int)Utils.Total_Capacity.Req_THC_MaxLd] = ld_AddLd4MxdMaxH; // 최대 부하 추가 부하

            // The limits come from the basic and entire group restrictions. Index 0 and 1 are the
            // cooling and heating cut limits and 4 the PPx limit. Index 2 caps the wet-bulb
            // average from above, and 3 raises the dry-temperature average from below.
            List<int> groupyRestrict_BasicMix = get_Indoor_GroupGy_Restrict((int)Utils.Indoor_Searching.Basic, pdt_Indoor);
            List<int> groupyRestrict_EntireMix = get_Indoor_GroupGy_Restrict((int)Utils.Indoor_Searching.Entire, pdt_Indoor);
            double[] wilimits = get_ConnectRestrict_MinLimit(pi_OutdrType, groupyRestrict_BasicMix, groupyRestrict_EntireMix);
            pModelCapa[(int)Utils.Total_Capacity.Req_TC_CutLimit] = wilimits[0];
            pModelCapa[(int)Utils.Total_Capacity.Req_THC_CutLimit] = wilimits[1];
            pModelCapa[(int)Utils.Total_Capacity.Req_PPx_Limit] = wilimits[4];
            if (pModelCapa[(int)Utils.Total_Capacity.Req_TC_WetTemp] > wilimits[2])
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_TC_WetTemp] = wilimits[2];
            }
            if (pModelCapa[(int)Utils.Total_Capacity.Req_THC_DryTemp] < wilimits[3])
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_THC_DryTemp] = wilimits[3];
            }
            // The outdoor PercialFlg chooses how the cooling and heating partial percentages are
            // set: computed from indoor partial shares, copied from the outdoor row, or 100.
            int ltmpi_ParcialFlag = STC_GLB.Cnvrt_int(0, pdr_Outdoor["PercialFlg"].ToString());
            if (ltmpi_ParcialFlag == (int)Utils.Parcial_Type.ParcialInv)
            {
                double ld_IPartC = STC_GLB.Cnvrt_Double(pdr_Outdoor["IndoorParcial_C"].ToString()) / 100;
                double ld_IPartH = STC_GLB.Cnvrt_Double(pdr_Outdoor["IndoorParcial_H"].ToString()) / 100;
                // Rows with partial flag 0 count only at the indoor partial percentage. For
                // example, Act_TC 100, partial part 40 and IndoorParcial_C 50 give (100 - 40 + 20)
                // / 100 * 100 = 80.
                pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] = (pModelCapa[(int)Utils.Total_Capacity.Act_TC] - pModelCapa[(int)Utils.Total_Capacity.Req_PTC] + pModelCapa[(int)Utils.Total_Capacity.Req_PTC] * ld_IPartC) / pModelCapa[(int)Utils.Total_Capacity.Act_TC] * 100;
                pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] = (pModelCapa[(int)Utils.Total_Capacity.Act_THC] - pModelCapa[(int)Utils.Total_Capacity.Req_PTHC] + pModelCapa[(int)Utils.Total_Capacity.Req_PTHC] * ld_IPartH) / pModelCapa[(int)Utils.Total_Capacity.Act_THC] * 100;
                // The percentages are truncated toward zero, so 79.9 becomes 79.
                pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] = (int)pModelCapa[(int)Utils.Total_Capacity.Req_C_inv];
                pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] = (int)pModelCapa[(int)Utils.Total_Capacity.Req_H_inv];
                double CMinLimit = 50; // default value
                DataTable dt_Infolimit = STC_GLB.mgo_Dba.Get_DigitTable((int)Utils.Digit_Type.Parcial, (int)Utils.MxdDgit_Subkind.General, (int)Utils.InvDgit_Index.CLimit, 0, -1);
                // The digit table's MinValue is applied as a floor only when the table returns a
                // row.
                if (dt_Infolimit.Rows.Count > 0)
                {
                    CMinLimit = STC_GLB.Cnvrt_Double(dt_Infolimit.Rows[0]["MinValue"].ToString());
                    if (pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] < CMinLimit)
                    {
                        pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] = CMinLimit;
                    }
                }
                dt_Infolimit = STC_GLB.mgo_Dba.Get_DigitTable((int)Utils.Digit_Type.Parcial, (int)Utils.MxdDgit_Subkind.General, (int)Utils.InvDgit_Index.HLimit, 0, -1);
                if (dt_Infolimit.Rows.Count > 0)
                {
                    CMinLimit = STC_GLB.Cnvrt_Double(dt_Infolimit.Rows[0]["MinValue"].ToString());
                    if (pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] < CMinLimit)
                    {
                        pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] = CMinLimit;
                    }
                }
            }
            else if (ltmpi_ParcialFlag == (int)Utils.Parcial_Type.Off)
            {
                // The outdoor row's own Parcial_C and Parcial_H are used as they are.
                pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] = STC_GLB.Cnvrt_Double(pdr_Outdoor["Parcial_C"].ToString());
                pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] = STC_GLB.Cnvrt_Double(pdr_Outdoor["Parcial_H"].ToString());
            }
            else
            {
                // Any other partial type runs at full load, 100 % for both.
                pModelCapa[(int)Utils.Total_Capacity.Req_C_inv] = 100;
                pModelCapa[(int)Utils.Total_Capacity.Req_H_inv] = 100;
            }

            return pModelCapa;
        }

        /// <summary>
        /// Simpler totals for the DBT path: it sums rated Rer values for every row, with no DX kit
        /// substitution, OAU split, partial sums or limits. It weights cooling by the raw Temp_C
        /// and heating by Temp_H.
        /// </summary>
        private List<double> CalcTotalCapacity_DBT(DataTable pdt_Indoor)
        {
            List<double> pModelCapa = new List<double>();
            // Only eight slots are created, so every Total_Capacity index used in this method must
            // be below 8.
            for (int j = 0; j < 8; j++)
            {
                pModelCapa.Add(0);
            }
            double ld_TC = 0;
            double ld_HC = 0;
            foreach (DataRow dr in pdt_Indoor.Rows)
            {
                double TotalCapaRer = STC_GLB.Cnvrt_Double(dr["Rer_TC"].ToString());  // Required capacity
                pModelCapa[(int)Utils.Total_Capacity.Req_TC] += TotalCapaRer;
                double DrbTemp = STC_GLB.Cnvrt_Double(dr["Temp_C"].ToString()); // DB(Drb) Temp
                // Unlike CalcTotalCapacity, there is no wet-bulb conversion here, so the cooling
                // average is a dry-bulb average.
                ld_TC += (TotalCapaRer * DrbTemp);    // Compare capacity test

                double TotalCapaH_Rer = STC_GLB.Cnvrt_Double(dr["Rer_HC"].ToString());  // Required capacity
                pModelCapa[(int)Utils.Total_Capacity.Req_THC] += TotalCapaH_Rer;
                ld_HC += (TotalCapaH_Rer * STC_GLB.Cnvrt_Double(dr["Temp_H"].ToString()));    // Compare capacity test

                pModelCapa[(int)Utils.Total_Capacity.Req_SC] += STC_GLB.Cnvrt_Double(dr["Rer_SC"].ToString());

                pModelCapa[(int)Utils.Total_Capacity.Act_TC] += STC_GLB.Cnvrt_Double(dr["Act_TC"].ToString());
                pModelCapa[(int)Utils.Total_Capacity.Act_THC] += STC_GLB.Cnvrt_Double(dr["Act_HC"].ToString());
                pModelCapa[(int)Utils.Total_Capacity.Act_SC] += STC_GLB.Cnvrt_Double(dr["Act_SC"].ToString());
            }
            if (pModelCapa[(int)Utils.Total_Capacity.Req_TC] != 0)
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_TC_WetTemp] = ld_TC / pModelCapa[(int)Utils.Total_Capacity.Req_TC];
            }
            if (pModelCapa[(int)Utils.Total_Capacity.Req_THC] != 0)
            {
                pModelCapa[(int)Utils.Total_Capacity.Req_THC_DryTemp] = ld_HC / pModelCapa[(int)Utils.Total_Capacity.Req_THC];
            }
            return pModelCapa;
        }
    }
}

/*
 * Appends imported rows into the form's working tables for DX-kit outdoor air units, outdoor units
 * and single (paired outdoor/indoor) units. Each Add_ method finds the next batch number as one
 * above the table's highest AddFlg, then continues serial numbers from the table's row count. For
 * each source row it first normalises that row in place with a set_*Model helper, which fills a
 * blank name from the preference table and sets MA_Flag. It then copies the columns into a new row
 * and fills non-numeric fields through a set_DefaultValu_* helper before adding the row. Outdoor
 * and DX-kit rows also get fresh indexes above every index already in use, and DX-kit
 * connected-unit data is re-keyed from the old index to the new one. gb_dtReading is held true
 * while rows are being added.
 */
using ClosedXML.Excel;
using NewVRF.ClsSTC_GLB;
using NewVRF.CustomTool;
using NewVRF;
using NewVRF.Forms;
using NewVRF.Modure;
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace NewVRF.Forms
{
    public partial class ImPortExcel_Form : Form
    {
        /// <summary>
        /// OAU DxKit 모델 추가.
        /// </summary>
        /// <param name="pdtbl_DXKOut"></param>
        /// <param name="pdt_DXKCnctUnit"></param>
        private void Add_DxKit_Outdoor(DataTable pdtbl_DXKOut, DataTable pdt_DXKCnctUnit)
        {
            // Held true for the whole loop and cleared at the end of the method.
            gb_dtReading = true;
            int lb_AddFlg = 1;

            // 현재 딜넘버 재검색
            DataRow[] oDr_ = gdt_DXKit_Out.Select("AddFlg = MAX(AddFlg)");
            // The filter "AddFlg = MAX(AddFlg)" returns the rows carrying the current highest
            // batch number. On an empty table it returns nothing, so the batch stays 1. If the
            // highest AddFlg is 3, every row added by this call gets 4.
            if (oDr_.Length != 0)
            {
                lb_AddFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr_[0]["AddFlg"].ToString()) + 1;
            }
            // The starting index is the largest INDR_Index across the shared source and the
            // indoor, DX-kit in and DX-kit out tables. If that maximum is 12, the imported rows
            // get 13, 14 and so on, so they cannot collide with any of those tables.
            int ii_MaxIndrIdx = Get_MaxIndoorIndex();
            // Serial numbers continue from the row count, not from the largest SerNo. With 5
            // existing rows, the new rows become 6, 7, and so on.
            int ii_SerNo = gdt_DXKit_Out.Rows.Count;
            foreach (DataRow drT in pdtbl_DXKOut.Rows)
            {
                // set_DxKOAUModel changes drT itself (blank name, model lookup, flags). Because of
                // this, the values copied below are the normalised ones, not the raw import.
                DataRow drAdd = gdt_DXKit_Out.NewRow();
                //눈높이 데이터에서 중앙관리 데이터로 호환 시 모델명을 찿습니다.
                set_DxKOAUModel(drT);

                // SerNo 재지정
                ii_SerNo = ii_SerNo + 1;
                drAdd["SerNo"] = ii_SerNo;
                drAdd["Series"] = drT["Series"].ToString();
                ii_MaxIndrIdx = ii_MaxIndrIdx + 1;
                // The source's own index is kept before renumbering. set_DxKit_DXKCnctUnitData
                // needs it to find this unit's connected-unit row in pdt_DXKCnctUnit.
                int iOld_IDXIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drT["INDR_Index"].ToString());
                drAdd["INDR_Index"] = ii_MaxIndrIdx;
                drAdd["INDR_UName"] = drT["INDR_UName"].ToString(); // 사용자 링크 
                drAdd["INDR_Comment"] = drT["INDR_Comment"].ToString(); // 호기 
                drAdd["INDR_Type"] = drT["INDR_Type"].ToString(); // 기종 Type
                drAdd["INDR_Model"] = drT["INDR_Model"].ToString(); // 모델
                drAdd["CUnt_Model"] = drT["CUnt_Model"].ToString(); // 연결CUnt 모델
                // The display type name comes from a database lookup on the row's series and
                // indoor type, not from the import.
                drAdd["xTypeName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(drT["Series"].ToString(), drT["INDR_Type"].ToString());
                drAdd["xModel"] = drT["CUnt_Model"].ToString(); // Dx Kit 이름.
                drAdd["xTmp_C"] = drT["xTmp_C"].ToString(); // 실내건구온도(DBT) 
                drAdd["xRH_TmH"] = drT["xRH_TmH"].ToString(); // 실내 습구 온도(WBT)
                drAdd["xTempH"] = drT["xTempH"].ToString(); // 실내 난방 온도(DBT) 
                drAdd["xRqTC"] = drT["xRqTC"].ToString(); // Required TC(냉방능력) 
                drAdd["xRqSC"] = drT["xRqSC"].ToString(); // Required SC(현열능력) 
                drAdd["xRqHC"] = drT["xRqHC"].ToString(); // Required HC(난방능력) 
                drAdd["xDXK_HtExchng"] = drT["xDXK_HtExchng"].ToString(); // DX KIT HeatExchang.
                drAdd["xAirFlow"] = drT["xAirFlow"].ToString(); // Air Flow(m3/s)
                drAdd["xPressure"] = drT["xPressure"].ToString(); // Pressure 
                drAdd["RfgSysNo"] = drT["RfgSysNo"].ToString(); // 냉매관계통 번호 
                drAdd["CUnt_PictNo"] = drT["CUnt_PictNo"].ToString(); // DX-KIT Picture No 
                drAdd["MA_Flag"] = drT["MA_Flag"].ToString(); // MA 구분 
                drAdd["CHFlag"] = drT["CHFlag"].ToString(); // 냉난방 구분 
                drAdd["FutureFlag"] = drT["FutureFlag"].ToString(); // 장비 출시 공개유무
                drAdd["PercialFlg"] = drT["PercialFlg"].ToString(); //상업용 구분 
                // A missing or non-numeric RC1_Type becomes 0. set_DefaultValu_DxKitOAU then
                // replaces 0 with the series default.
                drAdd["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drT["RC1_Type"].ToString());
                drAdd["xDxKit"] = drT["xDxKit"].ToString(); // Dx Kit 이름.
                drAdd["xDiscg_DBT_C"] = drT["xDiscg_DBT_C"].ToString();
                drAdd["xDiscg_WBT_C"] = drT["xDiscg_WBT_C"].ToString();
                drAdd["xDiscg_DBT_H"] = drT["xDiscg_DBT_H"].ToString();
                // 부가옵션.    
                drAdd["AddFlg"] = lb_AddFlg;
                drAdd["ModFlg"] = 1; // 최초생성 상태 표시  0 : 생성안됨 , 1 : 생성됨, 2 : 변경됨. 
                // Defaults are applied before Rows.Add, so the row already has its filled-in and
                // cooling/heating-cleared values when it joins gdt_DXKit_Out.
                set_DefaultValu_DxKitOAU(drAdd);
                // After the row is added, the connected-unit row of kind 1 that matches the old
                // index is copied under the new index. Rows with no match get no connected-unit
                // data.
                gdt_DXKit_Out.Rows.Add(drAdd);
                // DXK_CUnt 테이블 정보.
                set_DxKit_DXKCnctUnitData(1, iOld_IDXIdx, ii_MaxIndrIdx, pdt_DXKCnctUnit);
            }

            gb_dtReading = false;
        }
        /// <summary>
        /// RAC Outdoor 추가.
        /// </summary>
        /// <param name="pdt_tbl"></param>
        private void Add_OutdoorData(DataTable pdt_tbl)
        {
            gb_dtReading = true;
            int lb_AddFlg = 1;

            // 현재 딜넘버 재검색
            DataRow[] oDr_ = gdt_Outdoor.Select("AddFlg = MAX(AddFlg)");
            if (oDr_.Length != 0)
            {
                lb_AddFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr_[0]["AddFlg"].ToString()) + 1;
            }

            // Same pattern as the indoor case: new Outdr_Index values start one above the larger
            // of the shared maximum and gdt_Outdoor's maximum.
            int ii_MaxOutdrIdx = Get_MaxOutdoorIndex();
            int ii_SerNo = gdt_Outdoor.Rows.Count;
            foreach (DataRow drT in pdt_tbl.Rows)
            {
                // set_OutdoorModel fills a blank Outdr_UName on drT and sets drT's MA_Flag to 1
                // only when Outdr_Model converts to a positive integer.
                DataRow drAdd = gdt_Outdoor.NewRow();

                //눈높이 데이터에서 중앙관리 데이터로 호환 시 모델명을 찿습니다.
                set_OutdoorModel(drT);

                // SerNo 재지정
                ii_SerNo = ii_SerNo + 1;
                drAdd["SerNo"] = ii_SerNo;
                drAdd["Series"] = drT["Series"].ToString();
                drAdd["Refrigerant"] = drT["Refrigerant"].ToString();
                ii_MaxOutdrIdx = ii_MaxOutdrIdx + 1;
                drAdd["Outdr_Index"] = ii_MaxOutdrIdx;
                drAdd["Outdr_UName"] = drT["Outdr_UName"].ToString(); // 사용자 링크 
                drAdd["Outdr_Comment"] = drT["Outdr_Comment"].ToString(); // 호기 
                drAdd["Outdr_Type"] = drT["Outdr_Type"].ToString(); // 기종 Type
                // The refrigerant copied two lines up is overwritten. A lookup on Outdr_Type gives
                // "R32" only when the type maps to R32, and every other result, including an empty
                // one, becomes "R410A".
                drAdd["Refrigerant"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Refg_Kind_OutdrType(drAdd["Outdr_Type"].ToString()) == "R32" ? "R32" : "R410A";
                drAdd["Outdr_Model"] = drT["Outdr_Model"].ToString(); // 모델
                // The type name is looked up with the global Utils._Series rather than the row's
                // own Series.
                drAdd["xTypeName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorTypeName(Utils._Series, drT["Outdr_Type"].ToString());
                drAdd["xModelName"] = DA.Get_Outdoor_ModelName(drT["OutDR_Model"].ToString());
                drAdd["Connect"] = drT["Connect"].ToString(); // 연결 CUnt수 
                drAdd["xTemp_C"] = drT["xTemp_C"].ToString(); // 제습 시 건구온도 C
                drAdd["xTemp_H"] = drT["xTemp_H"].ToString(); // 제습 시 건구온도 H
                drAdd["xActPLength"] = drT["xActPLength"].ToString(); // Actual Piping Length
                drAdd["Position"] = drT["Position"].ToString(); // 실외기불량 위치 
                drAdd["xHeightDiff"] = drT["xHeightDiff"].ToString(); // 실내기와 실외기 간의 높이차 
                drAdd["MA_Flag"] = drT["MA_Flag"].ToString(); // MA 구분 
                drAdd["RfgSysNo"] = drT["RfgSysNo"].ToString(); // 냉매관계통 번호 
                // 실외기로만 단일구매 시 센터제습 , 히터제습 온도 
                drAdd["Parcial_C"] = DBNull.Value;
                drAdd["PercialFlg"] = drT["PercialFlg"].ToString(); //상업용 구분 
                // Both partial-load temperatures start as DBNull and take the source value only
                // when it is present. This keeps a missing value null instead of turning it into
                // the empty string that DBNull.ToString() would produce.
                if (drT["Parcial_C"] != DBNull.Value)
                {
                    drAdd["Parcial_C"] = drT["Parcial_C"].ToString();
                }
                drAdd["Parcial_H"] = DBNull.Value;
                if (drT["Parcial_H"] != DBNull.Value)
                {
                    drAdd["Parcial_H"] = drT["Parcial_H"].ToString();
                }
                // 부가옵션.    
                drAdd["AddFlg"] = lb_AddFlg;
                drAdd["ModFlg"] = 1; // 최초생성 상태 표시  0 : 생성안됨 , 1 : 생성됨, 2 : 변경됨.             
                // Copied as the raw object, so a DBNull in the source stays DBNull.
                drAdd["WiredAuto"] = drT["WiredAuto"];
                drAdd["DispOrder"] = drAdd["Outdr_Index"];
                // When the unit has no model (MA_Flag 0 and Outdr_Model 0), the display model name
                // becomes the language text with id 191 instead of the name looked up above.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drAdd["MA_Flag"].ToString()) == 0 && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drAdd["Outdr_Model"].ToString()) == 0)
                {
                    drAdd["xModelName"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(191);
                }
                // DispOrder ends up equal to the newly assigned Outdr_Index.
                drAdd["DispOrder"] = ii_MaxOutdrIdx;
                // The valve kind is 0 unless Outdr_Type is a positive number and the type's HR
                // flag is 1. In that case it becomes 1 only if the flag list returned for the
                // series and type contains 1.
                int lb_Shut_Off_Valve_Kind = 0;
                string ls_Outdr_Type = drAdd["Outdr_Type"].ToString();
                int ib_Hr_Flag = ClsSTC_GLB.STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ls_Outdr_Type);
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Outdr_Type) > 0 && ib_Hr_Flag == 1)
                {
                    lb_Shut_Off_Valve_Kind = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Shut_Off_Valve_Flags(Utils._Series, ls_Outdr_Type, 1).Contains(1) ? 1 : 0;
                }
                drAdd["Shut_Off_Valve_Kind"] = lb_Shut_Off_Valve_Kind;
                set_DefaultValu_Outdoor(drAdd);
                gdt_Outdoor.Rows.Add(drAdd);
            }
            gb_dtReading = false;
        }
        /// <summary>
        /// Single 데이터 추가.
        /// </summary>
        /// <param name="pdt_tbl"></param>
        private void Add_SingleData(DataTable pdt_tbl)
        {
            gb_dtReading = true;
            int lb_AddFlg = 1;

            // 현재 딜넘버 재검색
            DataRow[] oDr_ = gdt_Single.Select("AddFlg = MAX(AddFlg)");
            if (oDr_.Length != 0)
            {
                lb_AddFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr_[0]["AddFlg"].ToString()) + 1;
            }

            // Unlike the other two Add_ methods, single rows keep the Outdr_Index and INDR_Index
            // from the source. Only SerNo and AddFlg are renumbered.
            int ii_SerNo = gdt_Single.Rows.Count;
            foreach (DataRow drT in pdt_tbl.Rows)
            {
                // set_OutdoorModel_SN may set drT's Outdr_Model and MA_Flag from its indoor model,
                // or reset INDR_Model to 0. These changes happen before the columns are copied.
                DataRow drAdd = gdt_Single.NewRow();

                //눈높이 데이터에서 중앙관리 데이터로 호환 시 모델명을 찿습니다.
                set_OutdoorModel_SN(drT);

                // SerNo 재지정
                ii_SerNo = ii_SerNo + 1;
                drAdd["SerNo"] = ii_SerNo;
                drAdd["Series"] = drT["Series"].ToString();
                drAdd["Outdr_Index"] = drT["Outdr_Index"].ToString();
                drAdd["Refrigerant"] = drT["Refrigerant"].ToString(); // 냉매타입
                drAdd["Outdr_Type"] = drT["Outdr_Type"].ToString(); // 실외기 기종
                drAdd["Outdr_Model"] = drT["Outdr_Model"].ToString(); // 실외기 모델
                drAdd["xOutdr_Type"] = DA.Get_Outdoor_TypeName_SN(drT["Outdr_Type"].ToString());
                // The model name depends on the Brand value in the first preference row, converted
                // to int with 0 as fallback.
                drAdd["xOutdr_Model"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(drT["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
                drAdd["xTemp_C"] = drT["xTemp_C"].ToString(); // 제습 시 건구온도 C
                drAdd["xTemp_H"] = drT["xTemp_H"].ToString(); // 제습 시 건구온도 H
                drAdd["Outdr_UName"] = drT["Outdr_UName"].ToString(); // 실외기명 
                drAdd["Outdr_Comment"] = drT["Outdr_Comment"].ToString(); // 실외기용도 
                drAdd["xActPLength"] = drT["xActPLength"].ToString(); // Actual Piping Length
                drAdd["Position"] = drT["Position"].ToString(); // 실외기불량 위치 
                drAdd["xHeightDiff"] = drT["xHeightDiff"].ToString(); // 실내기와 실외기 간의 높이차 
                drAdd["MA_Flag"] = drT["MA_Flag"].ToString(); // MA 구분 

                drAdd["INDR_Index"] = drT["INDR_Index"].ToString(); // 실내기 INDEX 
                drAdd["INDR_UName"] = drT["INDR_UName"].ToString(); // 실내기명 
                drAdd["INDR_Comment"] = drT["INDR_Comment"].ToString(); // 실내기용도 
                drAdd["INDR_Type"] = drT["INDR_Type"].ToString(); // 실내기 기종 
                drAdd["INDR_Model"] = drT["INDR_Model"].ToString(); // 실내기 모델
                drAdd["xINDR_Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorTypeName(drT["Series"].ToString(), drT["INDR_Type"].ToString());
                // MA_Flag is the value copied from drT. set_OutdoorModel_SN sets it to 1 only when
                // a matching outdoor model was found; otherwise the imported value is kept. A 0
                // here shows the language text 191 instead of a model name.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drAdd["MA_Flag"].ToString()) == 0)
                {
                    drAdd["xINDR_Model"] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(191);
                }
                else
                {
                    drAdd["xINDR_Model"] = DA.Get_IndoorModelName(drT["INDR_Model"].ToString());
                }
                drAdd["xRqTC"] = drT["xRqTC"].ToString(); // Required TC(냉방능력) 
                drAdd["xRqSC"] = drT["xRqSC"].ToString(); // Required SC(현열능력) 
                drAdd["xRqHC"] = drT["xRqHC"].ToString(); // Required HC(난방능력) 
                drAdd["xTmp_C"] = drT["xTmp_C"].ToString(); // 실내건구온도(DBT) 
                drAdd["xTempH"] = drT["xTempH"].ToString(); // 실내 난방 온도(DBT) 
                drAdd["xAirFlow"] = drT["xAirFlow"].ToString(); // Air Flow(m3/s)
                drAdd["xPressure"] = drT["xPressure"].ToString(); // Pressure
                drAdd["RC1_Type"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drT["RC1_Type"].ToString());             
                drAdd["RfgSysNo"] = drT["RfgSysNo"].ToString(); // 냉매관계통 번호

                // 부가옵션.    
                drAdd["AddFlg"] = lb_AddFlg;
                drAdd["ModFlg"] = 1; // 최초생성 상태 표시  0 : 생성안됨 , 1 : 생성됨, 2 : 변경됨. 
                // DispOrder follows the imported Outdr_Index.
                drAdd["DispOrder"] = drAdd["Outdr_Index"];
                // Default값으로 대체.
                set_DefaultValu_SN(drAdd);
                gdt_Single.Rows.Add(drAdd);
            }

            gb_dtReading = false;
        }

        /// <summary>
        /// Normalises an imported indoor row in place. A blank INDR_UName takes the preference
        /// IndoorName. MA_Flag is 1 only when INDR_Model converts to a positive integer, otherwise
        /// 0. CHFlag, FutureFlag and PercialFlg are reset to 0 whatever the import held.
        /// </summary>
        private void set_IndoorModel(DataRow pdtRadd)
        {
            if (pdtRadd["INDR_UName"].ToString().Trim() == "")
            {
                pdtRadd["INDR_UName"] = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString();
            }
            pdtRadd["MA_Flag"] = 0;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRadd["INDR_Model"].ToString()) > 0)
            {
                pdtRadd["MA_Flag"] = 1;
            }
            pdtRadd["CHFlag"] = 0; // 냉난방 구분 ( 0 : 냉방+난방, 1: 냉방 전용, 2: 난방 전용)
            pdtRadd["FutureFlag"] = 0; // 장비 출시 공개유무
            pdtRadd["PercialFlg"] = 0;
        }

        /// <summary>
        /// AHU DX-kit version of the indoor normaliser. A blank name takes the preference DX_Name,
        /// and Excel_Class.get_DxKit_INDR_Model is called with kind 0 to fill the model columns.
        /// MA_Flag is then forced to 1 regardless of what the lookup found.
        /// </summary>
        private void set_DxKIndoorModel(DataRow pdtRadd)
        {
            if (pdtRadd["INDR_UName"].ToString().Trim() == "")
            {
                pdtRadd["INDR_UName"] = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString();
            }
            //눈높이 데이터에서 중앙관리 데이터로 호환 시 모델명을 찿습니다.
            NewVRF.Modure.Excel_Class _mgoXlsCls = new NewVRF.Modure.Excel_Class();
            _mgoXlsCls.get_DxKit_INDR_Model(0, pdtRadd);
            pdtRadd["MA_Flag"] = 1;
            pdtRadd["FutureFlag"] = 0; // 장비 출시 공개유무
            pdtRadd["PercialFlg"] = 0;
        }

        /// <summary>
        /// OAU counterpart of set_DxKIndoorModel. It calls the model lookup with kind 1, which
        /// matches the kind 1 used for connected-unit data in Add_DxKit_Outdoor.
        /// </summary>
        private void set_DxKOAUModel(DataRow pdtRadd)
        {
            if (pdtRadd["INDR_UName"].ToString().Trim() == "")
            {
                pdtRadd["INDR_UName"] = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString();
            }

            //눈높이 데이터에서 중앙관리 데이터로 호환 시 모델명을 찿습니다.
            NewVRF.Modure.Excel_Class _mgoXlsCls = new NewVRF.Modure.Excel_Class();
            _mgoXlsCls.get_DxKit_INDR_Model(1, pdtRadd);
            pdtRadd["MA_Flag"] = 1;
            pdtRadd["FutureFlag"] = 0; // 장비 출시 공개유무
            pdtRadd["PercialFlg"] = 0;     
        }
        /// <summary>
        /// Picks a DX-kit model by required capacity. Kind 0 sets INDR_Type 30001 and kind 1 sets
        /// 30002. Capacities go through UC.CnvertStdCapacity. CHFlag 1 drops the heating capacity
        /// to 0 and CHFlag 2 drops the cooling capacity to 0 before the query. Only the first
        /// returned row is used. When the query returns no rows, only INDR_Type has been changed.
        /// </summary>
        private void get_DxKit_Model(int pi_Kind, DataRow pdtR_DxKitInOut)
        {
            string ls_mdName = "";
            pdtR_DxKitInOut["INDR_Type"] = 30001; // AHU DX-KIT
            if (pi_Kind == 1)
            {
                pdtR_DxKitInOut["INDR_Type"] = 30002; // OAU DX-KIT
            }
            double ld_TC = UC.CnvertStdCapacity(pdtR_DxKitInOut["xRqTC"].ToString());
            double ld_HC = UC.CnvertStdCapacity(pdtR_DxKitInOut["xRqHC"].ToString());
            int ii_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR_DxKitInOut["CHFlag"].ToString());
            if (ii_CHFlag == 1) // 냉방 전용
            {
                ld_HC = 0;
            }
            else if(ii_CHFlag == 2) // 난방 전용
            {
                ld_TC = 0;
            }
            DataTable  dtblReturn = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_DXK_Indoor(Utils._Series, ld_TC, ld_HC);
            if (dtblReturn.Rows.Count > 0)
            {
                // Brand must be exactly the string "1" to use the _G name columns. Any other
                // value, including a blank one, uses the _F columns.
                if (Utils._dtPrefernce.Rows[0]["Brand"].ToString() == 1.ToString())
                {
                    ls_mdName = dtblReturn.Rows[0]["INDR_Name_G"].ToString();
                    string ls_INDR_CtrName = dtblReturn.Rows[0]["CtrName_G"].ToString();
                }
                else
                {
                    ls_mdName = dtblReturn.Rows[0]["INDR_Name_F"].ToString();
                    string ls_INDR_CtrName = dtblReturn.Rows[0]["CtrName_F"].ToString();
                }
                int li_EEV_Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtblReturn.Rows[0]["EEV_Nos"].ToString());
                // -----------------------------------------------//
                pdtR_DxKitInOut["INDR_Model"] = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtblReturn.Rows[0]["INDR_Model"].ToString());
                pdtR_DxKitInOut["xDxKit"] = ls_mdName;
            }
        }

        /// <summary>
        /// Copies one connected-unit row from the imported table into gdt_DXK_CnctUnt, re-keyed to
        /// the new indoor index. The filter matches both the old index and the in/out kind; for
        /// example, old index 4 and kind 1 give "INDR_Index = 4 And DxInOut = 1". Only the first
        /// match is copied, and no match adds nothing. The new row receives only the columns listed
        /// below.
        /// </summary>
        private void set_DxKit_DXKCnctUnitData(int pi_Kind, int pi_OldINDR_Index, int pi_NewIndr_Index, DataTable pdt_DXKCnctUnit)
        {
            string ls_sql;
            ls_sql = string.Format("INDR_Index = {0} And DxInOut = {1}", pi_OldINDR_Index, pi_Kind);
            DataRow[] oDr_ = pdt_DXKCnctUnit.Select(ls_sql);
            if (oDr_.Length != 0)
            {
                DataRow drAdd = gdt_DXK_CnctUnt.NewRow();
                drAdd["INDR_Index"] = pi_NewIndr_Index;
                drAdd["Series"] = oDr_[0]["Series"];
                drAdd["FanAirFlow_H"] = oDr_[0]["FanAirFlow_H"];
                drAdd["FanAirFlow_L"] = oDr_[0]["FanAirFlow_L"];
                drAdd["Sp_High"] = oDr_[0]["Sp_High"];
                drAdd["Sp_Low"] = oDr_[0]["Sp_Low"];
                drAdd["Sound_H"] = oDr_[0]["Sound_H"];
                drAdd["Sound_L"] = oDr_[0]["Sound_L"];
                drAdd["MCA"] = oDr_[0]["MCA"];
                drAdd["Power"] = oDr_[0]["Power"];
                drAdd["Dimention_L"] = oDr_[0]["Dimention_L"];
                drAdd["Dimention_W"] = oDr_[0]["Dimention_W"];
                drAdd["Dimention_H"] = oDr_[0]["Dimention_H"];
                drAdd["Weight"] = oDr_[0]["Weight"];               
                gdt_DXK_CnctUnt.Rows.Add(drAdd);
            }
        }

        /// <summary>
        /// Normalises an outdoor source row in place. A blank Outdr_UName takes the preference
        /// OutdoorName. MA_Flag is set to 0 and raised to 1 only when Outdr_Model converts to a
        /// positive integer.
        /// </summary>
        private void set_OutdoorModel(DataRow pdtRadd)
        {
            if (pdtRadd["Outdr_UName"].ToString().Trim() == "")
            {
                pdtRadd["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString();
            }
            pdtRadd["MA_Flag"] = 0;
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRadd["Outdr_Model"].ToString()) > 0)
            {
                pdtRadd["MA_Flag"] = 1;
            }
        }

        /// <summary>
        /// For single rows, the outdoor model is derived from the indoor model. A positive
        /// INDR_Model found by the lookup sets Outdr_Model and MA_Flag 1. A positive model with no
        /// match is reset to 0. A zero or non-numeric INDR_Model leaves the row's models and
        /// MA_Flag as imported.
        /// </summary>
        private void set_OutdoorModel_SN(DataRow pdtRadd)
        {
            if (pdtRadd["INDR_UName"].ToString().Trim() == "")
            {
                pdtRadd["INDR_UName"] = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString();
            }
            int iIndrModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRadd["INDR_Model"].ToString());
            if(iIndrModel > 0)
            {
                string ls_Outdr_Model = Get_Outdoor_Model_SN(iIndrModel);                    
                if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ls_Outdr_Model) > 0)
                {
                    pdtRadd["MA_Flag"] = 1;
                    pdtRadd["Outdr_Model"] = ls_Outdr_Model;
                }
                else
                {
                    pdtRadd["INDR_Model"] = 0;
                }
            }
        }
        /// <summary>
        /// Reuses the combo-box loader with list code 15, filtered by series and indoor model, on a
        /// throwaway ComboBox. The first row's ValueMember is then read from the DataSource it was
        /// given. An empty result returns "0", which set_OutdoorModel_SN treats as not found.
        /// </summary>
        private string Get_Outdoor_Model_SN(int pi_INDR_Model)
        {
            string ls_Return = "0";
            ComboBox dummyCombobox = new ComboBox();
            DataAccessIF_Class dacIf = new DataAccessIF_Class();
            string[] ls_Cond = new string[] { Utils._Series, pi_INDR_Model.ToString() };
            dacIf.Make_CombBox_DidtZone(dummyCombobox, 15, ls_Cond);
            DataTable dt = (DataTable)dummyCombobox.DataSource;
            if (dt.Rows.Count > 0)
            {
                ls_Return = dt.Rows[0]["ValueMember"].ToString();
            }
            return ls_Return;
        }

        /// <summary>
        /// 추가 Outdoor데이터 중에 Max(OddrIndex)를 찿습니다.
        /// </summary>
        /// <returns></returns>
        private int Get_MaxOutdoorIndex()
        {
            // Starts from the shared maximum and raises it to gdt_Outdoor's maximum Outdr_Index.
            // If the shared maximum is 7 and the table's is 9, the result is 9; on an empty table
            // it stays 7. The MAX filter can return several tied rows, and the loop handles that.
            int ii_MaxOutdrIdx = Utils.get_MaxOutdrIndex();
            int ii_tmpIdx = 0;
            DataRow[] oDr_ = gdt_Outdoor.Select("Outdr_Index = MAX(Outdr_Index)");
            foreach (DataRow oDr in oDr_)
            {
                ii_tmpIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr["Outdr_Index"].ToString());
                if (ii_tmpIdx > ii_MaxOutdrIdx) { ii_MaxOutdrIdx = ii_tmpIdx; }
            }
            return ii_MaxOutdrIdx;
        }
        /// <summary>
        /// 추가되는 Indoor 최대 가져오기.
        /// </summary>
        /// <returns></returns>
        private int Get_MaxIndoorIndex()
        {
            // Combines four sources: the shared maximum and the largest INDR_Index in gdt_Indoor,
            // gdt_DXKit_In and gdt_DXKit_Out. Indoor and DX-kit rows therefore draw from one index
            // range.
            int ii_MaxIndrIdx = Utils.get_MaxIndrIndex();
            int ii_tmpIdx = 0;
            // Indoor 정보 검색
            DataRow[] oDr_ = gdt_Indoor.Select("INDR_Index = MAX(INDR_Index)");
            foreach (DataRow oDr in oDr_)
            {
                ii_tmpIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr["INDR_Index"].ToString());
                if (ii_tmpIdx > ii_MaxIndrIdx) { ii_MaxIndrIdx = ii_tmpIdx; }
            }
            // DXKIT IN 정보 검색
            ii_tmpIdx = 0;
            oDr_ = gdt_DXKit_In.Select("INDR_Index = MAX(INDR_Index)");
            foreach (DataRow oDr in oDr_)
            {
                ii_tmpIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr["INDR_Index"].ToString());
                if (ii_tmpIdx > ii_MaxIndrIdx) { ii_MaxIndrIdx = ii_tmpIdx; }
            }
            // DXKIT Out 정보 검색
            ii_tmpIdx = 0;
            oDr_ = gdt_DXKit_Out.Select("INDR_Index = MAX(INDR_Index)");
            foreach (DataRow oDr in oDr_)
            {
                ii_tmpIdx = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, oDr["INDR_Index"].ToString());
                if (ii_tmpIdx > ii_MaxIndrIdx) { ii_MaxIndrIdx = ii_tmpIdx; }
            }
            return ii_MaxIndrIdx;
        }

        /// <summary>
        /// Fills every non-numeric field of a VRF indoor row with defaults from
        /// SimpleSetting_Class. A numeric imported value is never overwritten.
        /// </summary>
        private void set_DefaultValu_Indoor(DataRow pdtR)
        {
            NewVRF.Modure.SimpleSetting_Class _mgoSS = new NewVRF.Modure.SimpleSetting_Class();
            string[] ls_tmp = _mgoSS.get_Default_IndoorTemp_VRF();

            // Indoor Temperature C
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xTmp_C"].ToString()))
            {
                // A missing cooling temperature replaces the humidity value as well, so the pair
                // always comes from the same default set.
                pdtR["xTmp_C"] = ls_tmp[0];
                pdtR["xRH_TmH"] = ls_tmp[1];
            }
            else
            {
                // A form instance and two NmTextBox controls are created only to reuse
                // set_DafaultValue2nmTextBox2. nmN2 carries the imported cooling temperature in,
                // and nmRh2's Text is read back as the matching humidity value, used only when the
                // import has none.
                CF_Indoor_New dummyNew = new CF_Indoor_New();
                
                NmTextBox nmN2 = new NmTextBox();
                NmTextBox nmRh2 = new NmTextBox();
                nmN2.Text = pdtR["xTmp_C"].ToString();
                dummyNew.set_DafaultValue2nmTextBox2(nmN2, nmRh2);
                if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xRH_TmH"].ToString()))
                {
                    pdtR["xRH_TmH"] = nmRh2.Text;
                }
            }
            // Indoor Temperature H
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xTempH"].ToString()))
            {
                // Heating temperature defaults to the third entry of the same default array.
                pdtR["xTempH"] = ls_tmp[2];
            }
            // Required TC, Required SC, Required HC.
            string[] ls_tmp2 = _mgoSS.get_Default_RequiredCapa_VRF();
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xRqTC"].ToString()))
            {
                pdtR["xRqTC"] = ls_tmp2[0];
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xRqSC"].ToString()))
            {
                pdtR["xRqSC"] = ls_tmp2[1];
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xRqHC"].ToString()))
            {
                pdtR["xRqHC"] = ls_tmp2[2];
            }
            // Air Flow  , Pressure
            double[] ld_tmp3 = _mgoSS.Get_AirFlowDefault_StdUnit(Utils._Series, pdtR["INDR_Type"].ToString());
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xAirFlow"].ToString()))
            {
                // The defaults are given in standard units and pass through UC.CnvertActFlow and
                // UC.CnvertActPressure before being stored.
                pdtR["xAirFlow"] = UC.CnvertActFlow(ld_tmp3[0]);
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtR["xPressure"].ToString()))
            {
                pdtR["xPressure"] = UC.CnvertActPressure(ld_tmp3[1]);
            }
            // RC1
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["RC1_Type"].ToString()) == 0)
            {
                // An RC1_Type of 0 is replaced by the series default for the row's indoor type.
                // xRC1 is then always rebuilt from the final type.
                pdtR["RC1_Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["INDR_Type"].ToString()));
            }
            int li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["RC1_Type"].ToString());
            string ls_rtnRCNm;
            CM.get_RCNemeAndType(li_type, out ls_rtnRCNm);
            pdtR["xRC1"] = ls_rtnRCNm;
            // 냉매관계통
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtR["RfgSysNo"].ToString()) == 0)
            {
                // A refrigerant system number that converts to 0 is stored as DBNull rather than
                // 0.
                pdtR["RfgSysNo"] = DBNull.Value;
            }
        }
        /// <summary>
        /// AHU Indore Defalut 
        /// </summary>
        /// <param name="pdtRow"></param>
        private void set_DefaultValu_DxKitIndoor(DataRow pdtRow)
        {
            // AHU DX-kit defaults. The cooling temperature and humidity are filled as for VRF
            // indoor rows, but a missing humidity alone gets the default humidity directly. No
            // capacity or air-flow defaults are applied.
            NewVRF.Modure.SimpleSetting_Class _mgoSS = new NewVRF.Modure.SimpleSetting_Class();
            string[] ls_tmp = _mgoSS.get_Default_IndoorTemp_VRF();
            // Indoor Temperature C
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xTmp_C"].ToString()))
            {
                pdtRow["xTmp_C"] = ls_tmp[0];
                pdtRow["xRH_TmH"] = ls_tmp[1];
            }
            else if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xRH_TmH"].ToString()))
            {
                pdtRow["xRH_TmH"] = ls_tmp[1];
            }
            else
            {
                CF_Indoor_New dummyNew = new CF_Indoor_New();
                NmTextBox nmN2 = new NmTextBox();
                NmTextBox nmRh2 = new NmTextBox();
                nmN2.Text = pdtRow["xTmp_C"].ToString();
                dummyNew.set_DafaultValue2nmTextBox2(nmN2, nmRh2);
                if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xRH_TmH"].ToString()))
                {
                    pdtRow["xRH_TmH"] = nmRh2.Text;
                }
            }
            // Indoor Temperature H
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xTempH"].ToString()))
            {
                pdtRow["xTempH"] = ls_tmp[2];
            }
            // 냉난구 기능으로 인한 Defalut값 설정.
            int ii_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["CHFlag"].ToString());
            // Runs after the defaults, so a cooling-only row (CHFlag 1) ends with empty heating
            // fields even if a default was just written to them. Heating-only (CHFlag 2) empties
            // the cooling fields instead.
            if (ii_CHFlag == 1)
            {
                pdtRow["xRqHC"] = "";
                pdtRow["xTempH"] = "";
            }
            else if (ii_CHFlag == 2)
            {
                pdtRow["xRqTC"] = "";
                pdtRow["xTmp_C"] = "";
                pdtRow["xRH_TmH"] = "";
            }
            // RC1
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RC1_Type"].ToString()) == 0)
            {
                pdtRow["RC1_Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["INDR_Type"].ToString()));
            }
            int li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RC1_Type"].ToString());
            string ls_rtnRCNm;
            CM.get_RCNemeAndType(li_type, out ls_rtnRCNm);
            pdtRow["xRC1"] = ls_rtnRCNm;
            // 냉매관계통
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RfgSysNo"].ToString()) == 0)
            {
                pdtRow["RfgSysNo"] = DBNull.Value;
            }
        }
        /// <summary>
        /// OAU Indoor 기본값 설정
        /// </summary>
        /// <param name="pdtRow"></param>
        private void set_DefaultValu_DxKitOAU(DataRow pdtRow)
        {
            // OAU DX-kit defaults. It works like the AHU version and additionally fills the three
            // discharge temperatures from Get_DXUnit_Discharge_DafaultTemp.
            NewVRF.Modure.SimpleSetting_Class class_Mgr_SS_Class = new NewVRF.Modure.SimpleSetting_Class();
            string[] ls_tmp = class_Mgr_SS_Class.get_Default_IndoorTemp_VRF();
            // Indoor Temperature C
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xTmp_C"].ToString()))
            {
                pdtRow["xTmp_C"] = ls_tmp[0];
                pdtRow["xRH_TmH"] = ls_tmp[1];
            }
            else if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xRH_TmH"].ToString()))
            {
                pdtRow["xRH_TmH"] = ls_tmp[1];
            }
            else
            {
                CF_Indoor_New dummyNewCF = new CF_Indoor_New();

                NmTextBox nm12 = new NmTextBox();
                NmTextBox nmRh2 = new NmTextBox();
                nm12.Text = pdtRow["xTmp_C"].ToString();
                dummyNewCF.set_DafaultValue2nmTextBox2(nm12, nmRh2);
                if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xRH_TmH"].ToString()))
                {
                    pdtRow["xRH_TmH"] = nmRh2.Text;
                }
            }
            // Indoor Temperature H
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xTempH"].ToString()))
            {
                pdtRow["xTempH"] = ls_tmp[2];
            }

            string[] strArr = class_Mgr_SS_Class.Get_DXUnit_Discharge_DafaultTemp();
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xDiscg_DBT_C"].ToString()))
            {
                pdtRow["xDiscg_DBT_C"] = strArr[0];
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xDiscg_WBT_C"].ToString()))
            {
                pdtRow["xDiscg_WBT_C"] = strArr[1];
            }
            if (!ClsSTC_GLB.STC_GLB.Isnumeric(pdtRow["xDiscg_DBT_H"].ToString()))
            {
                pdtRow["xDiscg_DBT_H"] = strArr[2];
            }

            // 냉난구 기능으로 인한 Defalut값 설정.
            int ii_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["CHFlag"].ToString());
            // As with the AHU version, the cooling-only or heating-only clearing runs after the
            // defaults. It also empties the discharge temperatures that belong to the unused mode.
            if (ii_CHFlag == 1)
            {
                pdtRow["xRqHC"] = "";
                pdtRow["xDiscg_DBT_H"] = "";
                pdtRow["xTempH"] = "";
            }
            else if (ii_CHFlag == 2)
            {
                pdtRow["xRqTC"] = "";
                pdtRow["xDiscg_DBT_C"] = "";            
                pdtRow["xDiscg_WBT_C"] = "";            
                pdtRow["xTmp_C"] = "";
                pdtRow["xRH_TmH"] = "";
            }
            // RC1
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RC1_Type"].ToString()) == 0)
            {
                pdtRow["RC1_Type"] = ClsSTC_GLB.STC_GLB.mgo_Dba.get_DafaultRCType(Utils._Series, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["INDR_Type"].ToString()));
            }
            int li_type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RC1_Type"].ToString());
            string ls_rtnRCNm;
            CM.get_RCNemeAndType(li_type, out ls_rtnRCNm);
            pdtRow["xRC1"] = ls_rtnRCNm;
            // 냉매관계통
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["RfgSysNo"].ToString()) == 0)
            {
                pdtRow["RfgSysNo"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Mirrors capacities for single-mode units. CHFlag 1 copies Req_TC into Req_HC, and CHFlag
        /// 2 copies Req_HC into Req_TC. Any other flag, including 0, leaves both unchanged.
        /// </summary>
        private void set_Cooling_Heating_Only_default(DataRow pdtRow)
        {
            int ii_CHFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRow["CHFlag"].ToString());
            if (ii_CHFlag == 1)
            {
                pdtRow["Req_HC"] = pdtRow["Req_TC"];
            }
            else if (ii_CHFlag == 2)
            {
                pdtRow["Req_TC"] = pdtRow["Req_HC"];
            }
        }
    }

}

-- Sample rows for series SN (VRF_SN.exe): refrigerant R410A, outdoor type 41 (single split heat
-- pump), outdoor unit 4501 (SN-080) and two four-way cassettes (4011 class 28, 4012 class 36)
-- and an AHU kit (4013, indoor type 0x7535, whose selection offers the capacity graph) that
-- connect to it one to one, with their capacities by temperature, refrigerant, controllers.
INSERT INTO M_Language (Msg_No, Message) VALUES (8701, 'SN series'), (8711, 'Split heat pump SN'), (8721, '4-way cassette SN'), (8722, 'AHU kit SN'),
 (8741, 'SN remote controller'), (8742, 'SN central controller');

INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('SN', 8701, 3, 0, 0, 'L.N'), ('SN', 8701, 3, 41, 0, 'L.N');
INSERT INTO M_Available_Series (District, Series, Msg_No, Pict_FileName) VALUES (0, 'SN', 8701, 'SN.png');
INSERT INTO M_Default_Outdoor (Series, Temp_C, Temp_H, Connect) VALUES ('SN', 35, 7, 100);
INSERT INTO M_Default_Indoor (Series, Idx_Inside_C, Idx_Inside_H, OAU_DBT_C, OAU_RH_C, OAU_DBT_H, Temp_C, Temp_H) VALUES ('SN', 0, 0, 33, 60, 0, 27, 20);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('SN', 41, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_ConnectRestrict (Series, Outdr_Type, Cnect_Restrct, Mixed_Restrict, Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit)
  VALUES ('SN', 41, 0, 0, 130, 43, 24, 27, 0);
-- Dry bulb of a cooling wet bulb (the indoor condition WBT/RH, Get_WBTempDafaultDBT, reads the series' own
-- rows only): V2's points, the first and the last line carried out to 0 and 55 °C so that the box's 0 to 40
-- finds its wet bulb or dry bulb.
INSERT INTO M_Dry_WetTemp (HC_Kind, DBTemp, WBTemp, Series, Defrost_Coeff) VALUES
 ('C', 0, -0.7, 'SN', 1), ('C', 14, 9.8, 'SN', 1), ('C', 16, 11.3, 'SN', 1), ('C', 20, 14.3, 'SN', 1), ('C', 24, 17.3, 'SN', 1), ('C', 27, 19.5, 'SN', 1), ('C', 30, 21.8, 'SN', 1), ('C', 32, 23.3, 'SN', 1), ('C', 43, 31.5, 'SN', 1),
 ('C', 55, 40.4, 'SN', 1);

-- Outdoor unit (the selection lists it under its type and under model 0, the "any" row).
INSERT INTO M_OutdrType (OutDR_Type, Msg_No, RptMsg_No, Discon_Flg, BrandFlag, DispOrder, Refg_Kind, OutDR_TypeName_F, OutDR_TypeName_G, InternalUpdates, HrFlag, CHFlag, V3Flag, Table_Flag, Rb_VcntPort_MaxNos, SameGroup)
  VALUES (41, 8711, 8711, 0, 0, 1, 'R410A', 'Split heat pump SN', 'Split heat pump SN', 0, 0, 0, 0, 1, 0, 41);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos) VALUES
 (4501, 'SN-080', 'SN-080G', 'SN-080X', 0, 1, 0, 10, 16, '1~ 220-240V 50Hz', '2.5', 16, 38, 1.1, 3.7, 4.1, 3.7, 4.1, '600x800x300', '23-5/8x31-1/2x11-7/8', 'SN-080.png', 'SN-080.dxf', 3.6, 4.0, 3.6, 4.0, 10, 10, 0, 0, 30, 30, 30, 15, 3, 15, 0, 50, 130, 50, 1, 12.7, 6.35, '1/2', '1/4', 'SN-080.png', 1.0, 1.0, 0.1, 0.1, 1);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order) VALUES ('SN', 4501, 41, 1), ('SN', 0, 41, 0);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (4501, 1, 4501);

-- Indoor units and the outdoor unit each connects to, with the pair's rated capacities.
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg) VALUES
 (41, 'SN', 8721, 8721, 0, 0, '4WC_1.png', '4WC_2.png', '4WC_3.png', 1, 'R410A', 0, '4-way cassette SN', '4-way cassette SN', 1, 41, 0, 0, 0, 1, 0),
 (30005, 'SN', 8722, 8722, 0, 0, '4WC_1.png', '4WC_2.png', '4WC_3.png', 2, 'R410A', 0, 'AHU kit SN', 'AHU kit SN', 1, 41, 0, 0, 0, 1, 0);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para) VALUES
 (4011, 28, 'SN-4WC-28', 'SN-4WC-28G', 'SN-4WC-28X', 0, 0, 0, 2.8, 3.2, 2.1, 2.2, 3.6, 2.5, 4.0, 780, 540, 33, 27, 50, 1, 0.3, 15, 1, 0, 780, 12.7, 6.35, '1/2', '1/4', '4WC-28.png', '4WC-28.dxf', 0, 0, 1, 0.1),
 (4012, 36, 'SN-4WC-36', 'SN-4WC-36G', 'SN-4WC-36X', 0, 0, 0, 3.6, 4.0, 2.7, 2.9, 4.5, 3.2, 5.0, 900, 600, 35, 28, 60, 1, 0.3, 15, 1, 0, 900, 12.7, 6.35, '1/2', '1/4', '4WC-36.png', '4WC-36.dxf', 0, 0, 1, 0.1),
 (4013, 36, 'SN-AHU-36', 'SN-AHU-36G', 'SN-AHU-36X', 0, 0, 0, 3.6, 4.0, 2.7, 2.9, 4.5, 3.2, 5.0, 900, 600, 35, 28, 60, 1, 0.3, 15, 1, 0, 900, 12.7, 6.35, '1/2', '1/4', '4WC-36.png', '4WC-36.dxf', 0, 0, 1, 0.1);
INSERT INTO M_Indr_Select_SN (Series, INDR_Type, INDR_Model, OutDR_Type, Refg_Kind, Select_Order) VALUES ('SN', 41, 4011, 41, 'R410A', 1), ('SN', 41, 4012, 41, 'R410A', 2), ('SN', 30005, 4013, 41, 'R410A', 3);
INSERT INTO M_Indr_Connect_SN (Series, INDR_Model, OutDR_Model, Select_Order, param2, C_Capa, SC_Capa, H_Capa) VALUES
 ('SN', 4011, 4501, 1, 0, 2.8, 2.1, 3.2), ('SN', 4012, 4501, 1, 0, 3.6, 2.7, 4.0), ('SN', 4013, 4501, 1, 0, 3.6, 2.7, 4.0);
INSERT INTO M_AirFlow_Coeff (INDR_Model, Level_ID, AirFlow, Sound, AirFlow_Coeff_C, AirFlow_Coeff_H) VALUES (4011, 0, 780, 33, 1, 1), (4012, 0, 900, 35, 1, 1), (4013, 0, 900, 35, 1, 1);
-- Capacity of each pair by indoor dry bulb and outdoor temperature, from the screen's -25 to 52.
INSERT INTO M_Indoor_TCCapa_SN (INDR_Model, OutDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT c.INDR_Model, c.OutDR_Model, t.i, t.o, ROUND(c.C_Capa * t.k, 2), ROUND(c.SC_Capa * t.k, 2)
 FROM M_Indr_Connect_SN c, (SELECT 10 AS i, -25 AS o, 0.90 AS k UNION ALL SELECT 30, -25, 1.15 UNION ALL SELECT 10, -20, 0.90 UNION ALL SELECT 10, 50, 0.80 UNION ALL SELECT 30, -20, 1.15 UNION ALL SELECT 30, 50, 0.95 UNION ALL SELECT 10, 52, 0.79 UNION ALL SELECT 30, 52, 0.94) t
 WHERE c.Series = 'SN';
-- Cooling's indoor dry bulb is the box's 0 to 40 under DBT/RH and DBT/WBT and, under WBT/RH, the wet bulb's at
-- its humidity (CnvertWB2DBTemp looks up to 20 °C above it): the 10 and 30 °C rows carried out to 0 and 60.
INSERT INTO M_Indoor_TCCapa_SN (INDR_Model, OutDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, OutDR_Model, CASE INDR_Tmp WHEN 10 THEN 0 ELSE 60 END, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_SN;
INSERT INTO M_Indoor_HCCapa_SN (INDR_Model, OutDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT c.INDR_Model, c.OutDR_Model, t.i, t.o, ROUND(c.H_Capa * t.k, 2)
 FROM M_Indr_Connect_SN c, (SELECT 10 AS i, -25 AS o, 0.65 AS k UNION ALL SELECT 30, -25, 0.55 UNION ALL SELECT 10, -20, 0.70 UNION ALL SELECT 10, 50, 1.20 UNION ALL SELECT 30, -20, 0.60 UNION ALL SELECT 30, 50, 1.10 UNION ALL SELECT 10, 52, 1.21 UNION ALL SELECT 30, 52, 1.11) t
 WHERE c.Series = 'SN';
-- Heating's indoor temperature box takes -25 to 52 (33, 2, 6): the 10 and 30 °C rows carried out.
INSERT INTO M_Indoor_HCCapa_SN (INDR_Model, OutDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, OutDR_Model, CASE INDR_Tmp WHEN 10 THEN -25 ELSE 52 END, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_SN;
INSERT INTO M_PLengthCoeff_SN (Series, OutDR_Model, HC_Kind, PHeight, PLength, PCoeff)
 SELECT 'SN', 4501, k.hc, h.h, l.l, ROUND(1 - l.l * 0.002 - ABS(h.h) * 0.002, 3)
 FROM (SELECT 'C' AS hc UNION ALL SELECT 'H') k, (SELECT -15 AS h UNION ALL SELECT 0 UNION ALL SELECT 15) h, (SELECT 0 AS l UNION ALL SELECT 15 UNION ALL SELECT 30) l;
-- The refrigerants the SN screen offers (OutDR_Model 0), then SN-080's additional charge by pipe length.
INSERT INTO M_Refrigent_SN (Refg_Kind, Series, OutDR_Model, DispOrder, Refrg_Add, Plength, xindex) VALUES ('R410A', 'SN', 0, 1, 0, 0, 0),
 ('R410A', 'SN', 4501, 1, 0, 0, 0), ('R410A', 'SN', 4501, 2, 0, 15, 0), ('R410A', 'SN', 4501, 3, 0.3, 30, 0);

-- Controllers
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue) VALUES
 ('SN', 44, 8741, 8741, 'SN-RC-W1', 'SN-RC-W1G', 'SN-RC-W1X', 0, '120x120x20', '4-3/4x4-3/4x3/4', 0, 0, 1, 0, 0, 'RC-W1.png', 3, 999, 0),
 ('SN', 47, 8742, 8742, 'SN-CC-1', 'SN-CC-1G', 'SN-CC-1X', 1, '180x120x25', '7-1/8x4-3/4x1', 1, 0, 2, 0, 0, 'CC-1.png', 3, 999, 0);
INSERT INTO M_RCType (RC_Type, Msg_No, StMsg_No, RCName_F, RCName_G, RCName_X, DispOrder, Discon_Flg, LineNos, no_Group, Only_One, DesignRC, Pict_FileName, IgnrCSVFlag, NoteFlg)
  VALUES (41, 8741, 8741, 'SN-RC-W1', 'SN-RC-W1G', 'SN-RC-W1X', 4, 0, 2, 0, 0, 1, 'RC-W1.png', 0, 0);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('SN', 41, 41, 1), ('SN', 41, 30005, 1);

-- Number limits of the SN selection screen (33, 2): 1..3 capacities (kW, kcal/h, BTU/h in thousands, Ton),
-- 4 indoor temperature, 5 humidity (°C and °F: their sub-unit is the temperature unit; the same limits under each
-- indoor condition, its unit 0 DBT/RH, 1 DBT/WBT, 2 WBT/RH, as ML's boxes 3 and 4: without them box 4 kept box 3's),
-- 6..8 temperatures (°C and °F), 9 airflow, 10 static pressure, 11, 12 lengths (m and ft), 13 percent.
INSERT OR IGNORE INTO M_Digit_MaxMin (DispNo, GroupNO, xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue) VALUES
 (33, 2, 1, 0, -1, 999.9, 0), (33, 2, 2, 0, -1, 999.9, 0), (33, 2, 3, 0, -1, 999.9, 0), (33, 2, 4, 0, 0, 40, 0), (33, 2, 5, 0, 0, 100, 0),
 (33, 2, 6, 0, -1, 52, -25), (33, 2, 7, 0, -1, 52, -25), (33, 2, 8, 0, -1, 52, -25), (33, 2, 9, 0, 0, 99999, 0), (33, 2, 10, 0, 0, 9999, 0),
 (33, 2, 11, 0, -1, 300, 0), (33, 2, 12, 0, -1, 50, 0), (33, 2, 11, 1, -1, 980, 0), (33, 2, 12, 1, -1, 160, 0), (33, 2, 13, 0, -1, 130, 0),
 (33, 2, 1, 1, -1, 999999, 0), (33, 2, 2, 1, -1, 999999, 0), (33, 2, 3, 1, -1, 999999, 0), (33, 2, 1, 2, -1, 3412.6, 0), (33, 2, 2, 2, -1, 3412.6, 0), (33, 2, 3, 2, -1, 3412.6, 0),
 (33, 2, 1, 3, -1, 284.38, 0), (33, 2, 2, 3, -1, 284.38, 0), (33, 2, 3, 3, -1, 284.38, 0),
 (33, 2, 4, 0, 1, 104, 32), (33, 2, 5, 0, 1, 100, 0), (33, 2, 6, 1, -1, 125, -13), (33, 2, 7, 1, -1, 125, -13), (33, 2, 8, 1, -1, 125, -13),
 (33, 2, 4, 1, 0, 40, 0), (33, 2, 4, 1, 1, 104, 32), (33, 2, 4, 2, 0, 40, 0), (33, 2, 4, 2, 1, 104, 32),
 (33, 2, 5, 1, 0, 100, 0), (33, 2, 5, 1, 1, 100, 0), (33, 2, 5, 2, 0, 100, 0), (33, 2, 5, 2, 1, 100, 0);

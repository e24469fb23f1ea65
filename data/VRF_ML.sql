-- Sample rows for series ML (VRF_ML.exe): refrigerant R410A, outdoor type 31 (multi heat pump),
-- one outdoor unit 3501 (ML-050, three ports) and two wall mounted indoor units (3011 class 22,
-- 3012 class 28), the port combinations with their capacity shares, outdoor capacities by
-- temperature, pipe length coefficients, pipe sizes, refrigerant, controllers and number limits.
INSERT INTO M_Language (Msg_No, Message) VALUES (8601, 'ML series'), (8611, 'Multi heat pump ML'), (8621, 'Wall mounted ML'),
 (8641, 'ML remote controller'), (8642, 'ML central controller');

INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('ML', 8601, 2, 0, 0, 'L.N'), ('ML', 8601, 2, 31, 0, 'L.N');
INSERT INTO M_Available_Series (District, Series, Msg_No, Pict_FileName) VALUES (0, 'ML', 8601, 'ML.png');
INSERT INTO M_Default_Outdoor (Series, Temp_C, Temp_H, Connect) VALUES ('ML', 35, 7, 100);
INSERT INTO M_Default_Indoor (Series, Idx_Inside_C, Idx_Inside_H, OAU_DBT_C, OAU_RH_C, OAU_DBT_H, Temp_C, Temp_H) VALUES ('ML', 0, 0, 33, 60, 0, 27, 20);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('ML', 31, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_ConnectRestrict (Series, Outdr_Type, Cnect_Restrct, Mixed_Restrict, Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit)
  VALUES ('ML', 31, 0, 0, 130, 43, 24, 27, 0);
-- Dry bulb of a cooling wet bulb (the indoor condition WBT/RH, Get_WBTempDafaultDBT, reads the series' own
-- rows only): V2's points, the last line carried out to 55 °C so that the box's wet bulb up to 35 finds its dry bulb.
INSERT INTO M_Dry_WetTemp (HC_Kind, DBTemp, WBTemp, Series, Defrost_Coeff) VALUES
 ('C', 14, 9.8, 'ML', 1), ('C', 16, 11.3, 'ML', 1), ('C', 20, 14.3, 'ML', 1), ('C', 24, 17.3, 'ML', 1), ('C', 27, 19.5, 'ML', 1), ('C', 30, 21.8, 'ML', 1), ('C', 32, 23.3, 'ML', 1), ('C', 43, 31.5, 'ML', 1),
 ('C', 55, 40.4, 'ML', 1);

-- Outdoor unit
INSERT INTO M_OutdrType (OutDR_Type, Msg_No, RptMsg_No, Discon_Flg, BrandFlag, DispOrder, Refg_Kind, OutDR_TypeName_F, OutDR_TypeName_G, InternalUpdates, HrFlag, CHFlag, V3Flag, Table_Flag, Rb_VcntPort_MaxNos, SameGroup)
  VALUES (31, 8611, 8611, 0, 0, 1, 'R410A', 'Multi heat pump ML', 'Multi heat pump ML', 0, 0, 0, 0, 0, 0, 31);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos) VALUES
 (3501, 'ML-050', 'ML-050G', 'ML-050X', 0, 2, 0, 13, 16, '1~ 220-240V 50Hz', '2.5', 16, 48, 1.2, 3.6, 4.0, 3.6, 4.0, '735x825x300', '29x32-1/2x11-7/8', 'ML-050.png', 'ML-050.dxf', 5.0, 6.0, 5.0, 6.0, 13, 13, 0, 0, 25, 300, 25, 15, 3, 30, 0, 50, 130, 50, 3, 9.52, 6.35, '3/8', '1/4', 'ML-050.png', 1.4, 1.5, 0.1, 0.1, 3);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order) VALUES ('ML', 3501, 31, 1);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (3501, 1, 3501);

-- Indoor units
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg) VALUES
 (31, 'ML', 8621, 8621, 0, 0, 'WM_1.png', 'WM_2.png', 'WM_3.png', 1, 'R410A', 0, 'Wall mounted ML', 'Wall mounted ML', 1, 31, 0, 0, 0, 2, 0);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para) VALUES
 (3011, 22, 'ML-WM-22', 'ML-WM-22G', 'ML-WM-22X', 0, 0, 0, 2.2, 2.5, 1.7, 1.8, 2.8, 2.0, 3.2, 540, 360, 36, 29, 30, 1, 0.2, 15, 1, 0, 540, 9.52, 6.35, '3/8', '1/4', 'WM-22.png', 'WM-22.dxf', 0, 0, 0, 0.1),
 (3012, 28, 'ML-WM-28', 'ML-WM-28G', 'ML-WM-28X', 0, 0, 0, 2.8, 3.2, 2.1, 2.2, 3.6, 2.5, 4.0, 600, 420, 38, 30, 30, 1, 0.2, 15, 1, 0, 600, 9.52, 6.35, '3/8', '1/4', 'WM-28.png', 'WM-28.dxf', 0, 0, 0, 0.1);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('ML', 31, 3011, 1), ('ML', 31, 3012, 2);
INSERT INTO M_AirFlow_Coeff (INDR_Model, Level_ID, AirFlow, Sound, AirFlow_Coeff_C, AirFlow_Coeff_H) VALUES (3011, 0, 540, 36, 1, 1), (3012, 0, 600, 38, 1, 1);

-- Port combinations of ML-050 (indoor classes in ascending order, unused ports 0), the default
-- (two units on ports A and B) and each combination's capacity shares per port.
INSERT INTO M_Connectin_Pattern (OutDR_Model, CombinationNo, INDR_ModelCD_R1, INDR_ModelCD_R2, INDR_ModelCD_R3, INDR_ModelCD_R4, INDR_ModelCD_R5, INDR_ModelCD_R6,
  Port_R1, Port_R2, Port_R3, Port_R4, Port_R5, Port_R6, EachPipe_Max, EachPipe_Min, TotalPipe_Max, TotalPipe_Min, Combination_NG) VALUES
 (3501, 1, 22, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 2, 28, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 3, 22, 22, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 4, 22, 28, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 5, 28, 28, 0, 0, 0, 0, 1, 2, 0, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 6, 22, 22, 22, 0, 0, 0, 1, 2, 3, 0, 0, 0, 25, 3, 50, 3, ''),
 (3501, 7, 22, 22, 28, 0, 0, 0, 1, 2, 3, 0, 0, 0, 25, 3, 50, 3, '');
INSERT INTO M_Connectin_Default (OutDR_Model, INDR_Model_R1, INDR_Model_R2, INDR_Model_R3, INDR_Model_R4, INDR_Model_R5, INDR_Model_R6) VALUES (3501, 3011, 3012, 0, 0, 0, 0);
INSERT INTO M_Indoor_TCCapa_ML (OutDR_Model, CombinationNo, PatternNo, EER, EER2, Rated_MCA, Rated_Capa, TC_Capa_R1, TC_Capa_R2, TC_Capa_R3, TC_Capa_R4, TC_Capa_R5, TC_Capa_R6) VALUES
 (3501, 1, 0, 3.6, 3.6, 10, 2.2, 2.2, 0, 0, 0, 0, 0), (3501, 2, 0, 3.6, 3.6, 10, 2.8, 2.8, 0, 0, 0, 0, 0),
 (3501, 3, 0, 3.6, 3.6, 12, 4.4, 2.2, 2.2, 0, 0, 0, 0), (3501, 4, 0, 3.6, 3.6, 12, 5.0, 2.2, 2.8, 0, 0, 0, 0),
 (3501, 5, 0, 3.6, 3.6, 13, 5.0, 2.5, 2.5, 0, 0, 0, 0), (3501, 6, 0, 3.6, 3.6, 13, 5.0, 1.67, 1.67, 1.66, 0, 0, 0),
 (3501, 7, 0, 3.6, 3.6, 13, 5.0, 1.52, 1.52, 1.96, 0, 0, 0);
INSERT INTO M_Indoor_HCCapa_ML (OutDR_Model, CombinationNo, PatternNo, COP, COP2, Rated_MCA, Rated_Capa, HC_Capa_R1, HC_Capa_R2, HC_Capa_R3, HC_Capa_R4, HC_Capa_R5, HC_Capa_R6) VALUES
 (3501, 1, 0, 4.0, 4.0, 10, 2.5, 2.5, 0, 0, 0, 0, 0), (3501, 2, 0, 4.0, 4.0, 10, 3.2, 3.2, 0, 0, 0, 0, 0),
 (3501, 3, 0, 4.0, 4.0, 12, 5.0, 2.5, 2.5, 0, 0, 0, 0), (3501, 4, 0, 4.0, 4.0, 12, 5.7, 2.5, 3.2, 0, 0, 0, 0),
 (3501, 5, 0, 4.0, 4.0, 13, 6.0, 3.0, 3.0, 0, 0, 0, 0), (3501, 6, 0, 4.0, 4.0, 13, 6.0, 2.0, 2.0, 2.0, 0, 0, 0),
 (3501, 7, 0, 4.0, 4.0, 13, 6.0, 1.8, 1.8, 2.4, 0, 0, 0);
-- Outdoor capacity of each combination by indoor dry bulb and outdoor temperature, at the corners the
-- program interpolates between, from the screen's -25 to 52.
INSERT INTO M_Outdoor_TCCapa_ML (OutDR_Model, CombinationNo, ML_Kind, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT 3501, CombinationNo, 0, t.i, t.o, ROUND(Rated_Capa * t.k, 2), ROUND(Rated_Capa * t.k * 0.75, 2)
 FROM M_Indoor_TCCapa_ML, (SELECT 10 AS i, -25 AS o, 0.90 AS k UNION ALL SELECT 30, -25, 1.15 UNION ALL SELECT 10, -20, 0.90 UNION ALL SELECT 10, 50, 0.80 UNION ALL SELECT 30, -20, 1.15 UNION ALL SELECT 30, 50, 0.95 UNION ALL SELECT 10, 52, 0.79 UNION ALL SELECT 30, 52, 0.94) t
 WHERE OutDR_Model = 3501;
-- Cooling's indoor dry bulb is the box's under DBT/RH and DBT/WBT and, under WBT/RH, the wet bulb's at the
-- humidity (CnvertWB2DBTemp looks up to 20 °C above it): the 30 °C rows carried out to 55, the box's 35 plus 20.
INSERT INTO M_Outdoor_TCCapa_ML (OutDR_Model, CombinationNo, ML_Kind, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT OutDR_Model, CombinationNo, ML_Kind, 55, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Outdoor_TCCapa_ML WHERE INDR_Tmp = 30;
INSERT INTO M_Outdoor_HCCapa_ML (OutDR_Model, CombinationNo, ML_Kind, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT 3501, CombinationNo, 0, t.i, t.o, ROUND(Rated_Capa * t.k, 2)
 FROM M_Indoor_HCCapa_ML, (SELECT 10 AS i, -25 AS o, 0.65 AS k UNION ALL SELECT 30, -25, 0.55 UNION ALL SELECT 10, -20, 0.70 UNION ALL SELECT 10, 50, 1.20 UNION ALL SELECT 30, -20, 0.60 UNION ALL SELECT 30, 50, 1.10 UNION ALL SELECT 10, 52, 1.21 UNION ALL SELECT 30, 52, 1.11) t
 WHERE OutDR_Model = 3501;
-- Capacity correction by height difference and pipe length (cooling C, heating H).
INSERT INTO M_PLengthCoeff_ML (Series, OutDR_Model, INDR_ModelCD, HC_Kind, PHeight, PLength, PCoeff)
 SELECT 'ML', 3501, c.cd, k.hc, h.h, l.l, ROUND(1 - l.l * 0.002 - ABS(h.h) * 0.002, 3)
 FROM (SELECT 22 AS cd UNION ALL SELECT 28) c, (SELECT 'C' AS hc UNION ALL SELECT 'H') k,
      (SELECT -15 AS h UNION ALL SELECT 0 UNION ALL SELECT 15) h, (SELECT 0 AS l UNION ALL SELECT 25 UNION ALL SELECT 50) l;

-- Piping: the pipe of each port by the unit's class, refrigerant by the piping length.
INSERT INTO M_PipeSize_DML (Series, OutDR_Type, OutDR_Model, CombinationNo, TtlINDR_ModelCD, Refg_Coeff, PPDia_Liquid, PPDia_Gas, PPDia_Liquid_ft, PPDia_Gas_ft)
 SELECT 'ML', 31, 3501, CombinationNo, c.cd, 0.02, 6.35, 9.52, '1/4', '3/8' FROM M_Connectin_Pattern, (SELECT 22 AS cd UNION ALL SELECT 28) c WHERE OutDR_Model = 3501;
INSERT INTO M_Refrigent_ML (Series, Refg_Kind, OutDR_Type, OutDR_Model, CombinationNo, Plength, Refrg_Add)
 SELECT 'ML', 'R410A', 31, 3501, CombinationNo, p.l, p.r FROM M_Connectin_Pattern, (SELECT 0 AS l, 0 AS r UNION ALL SELECT 30, 0 UNION ALL SELECT 300, 5.4) p WHERE OutDR_Model = 3501;

-- Controllers
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue) VALUES
 ('ML', 4, 8641, 8641, 'ML-RC-W1', 'ML-RC-W1G', 'ML-RC-W1X', 0, '120x120x20', '4-3/4x4-3/4x3/4', 0, 0, 1, 0, 0, 'RC-W1.png', 3, 999, 0),
 ('ML', 8, 8642, 8642, 'ML-CC-1', 'ML-CC-1G', 'ML-CC-1X', 1, '180x120x25', '7-1/8x4-3/4x1', 1, 0, 2, 0, 0, 'CC-1.png', 3, 999, 0);
INSERT INTO M_RCType (RC_Type, Msg_No, StMsg_No, RCName_F, RCName_G, RCName_X, DispOrder, Discon_Flg, LineNos, no_Group, Only_One, DesignRC, Pict_FileName, IgnrCSVFlag, NoteFlg)
  VALUES (31, 8641, 8641, 'ML-RC-W1', 'ML-RC-W1G', 'ML-RC-W1X', 3, 0, 2, 0, 0, 1, 'RC-W1.png', 0, 0);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('ML', 31, 31, 1);

-- Number limits of the ML outdoor dialog (32, 2): outdoor temperatures 1, 2 (cooling, heating),
-- indoor dry bulb 3 and relative humidity 4 in cooling, indoor dry bulb 5 in heating, a port's
-- pipe length 101 and height difference 102, the pipe to the branch boxes 103. Boxes 3 and 4, the
-- indoor condition pair, are keyed by the indoor condition unit (0 DBT/RH, 1 DBT/WBT, 2 WBT/RH) and,
-- as sub-unit, the temperature unit (0 °C, 1 °F): box 3 14 to 35 °C, 57.2 to 95 °F; box 4 0 to 100.
INSERT OR IGNORE INTO M_Digit_MaxMin (DispNo, GroupNO, xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue) VALUES
 (32, 2, 1, 0, -1, 52, -25), (32, 2, 1, 1, -1, 125, -13), (32, 2, 2, 0, -1, 52, -25), (32, 2, 2, 1, -1, 125, -13),
 (32, 2, 3, 0, 0, 35, 14), (32, 2, 3, 0, 1, 95, 57.2), (32, 2, 3, 1, 0, 35, 14), (32, 2, 3, 1, 1, 95, 57.2), (32, 2, 3, 2, 0, 35, 14), (32, 2, 3, 2, 1, 95, 57.2),
 (32, 2, 4, 0, 0, 100, 0), (32, 2, 4, 0, 1, 100, 0), (32, 2, 4, 1, 0, 100, 0), (32, 2, 4, 1, 1, 100, 0), (32, 2, 4, 2, 0, 100, 0), (32, 2, 4, 2, 1, 100, 0), (32, 2, 5, 0, -1, 30, 10), (32, 2, 5, 1, -1, 86, 50),
 (32, 2, 101, 0, -1, 25, 0), (32, 2, 101, 1, -1, 82, 0), (32, 2, 102, 0, -1, 15, 0), (32, 2, 102, 1, -1, 49, 0),
 (32, 2, 103, 0, -1, 300, 0), (32, 2, 103, 1, -1, 980, 0);

-- Captions of the ML outdoor dialog (ML_Outdoor_New_Form, display 32 group 2: labels 1..16 and 53..55,
-- the port captions 13..16 that the code copies to the next ports, group boxes, the use check box,
-- the height radio buttons Upper / Level / Lower of each port, buttons: Cancel, OK, Simulation 3,
-- Room 4..9, Pipe length 10) and of the indoor unit on the ML outdoor screen (display 2 group 1,
-- labels 56..63).
INSERT INTO M_Language (Msg_No, Message) VALUES (8651, 'Simulation'), (8652, 'Indoor humidity'), (8653, 'Height');
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES
 (32, 1, 2, 1, 60018, 0, 0),
 (32, 1, 2, 2, 60019, 0, 0),
 (32, 1, 2, 3, 60128, 0, 0),
 (32, 1, 2, 4, 60020, 0, 0),
 (32, 1, 2, 5, 60013, 0, 0),
 (32, 1, 2, 6, 60129, 0, 0),
 (32, 1, 2, 7, 60137, 0, 0),
 (32, 1, 2, 9, 60138, 0, 0),
 (32, 1, 2, 11, 8652, 0, 0),
 (32, 1, 2, 10, 60137, 0, 0),
 (32, 1, 2, 12, 60138, 0, 0),
 (32, 1, 2, 53, 60122, 0, 0),
 (32, 1, 2, 8, 60025, 0, 0),
 (32, 1, 2, 54, 60165, 0, 0),
 (32, 1, 2, 55, 60167, 0, 0),
 (32, 1, 2, 13, 60013, 0, 0),
 (32, 1, 2, 14, 60018, 0, 0),
 (32, 1, 2, 15, 60162, 0, 0),
 (32, 1, 2, 16, 8653, 0, 0),
 (32, 6, 2, 2, 60122, 0, 0),
 (32, 6, 2, 5, 60025, 0, 0),
 (32, 6, 2, 3, 60134, 0, 0),
 (32, 6, 2, 18, 60102, 0, 0),
 (32, 6, 2, 11, 60002, 0, 0),
 (32, 6, 2, 12, 60002, 0, 0),
 (32, 6, 2, 13, 60002, 0, 0),
 (32, 6, 2, 14, 60002, 0, 0),
 (32, 6, 2, 15, 60002, 0, 0),
 (32, 6, 2, 16, 60002, 0, 0),
 (32, 7, 2, 1, 7004, 0, 0),
 (32, 4, 2, 1, 137, 0, 0),
 (32, 4, 2, 2, 60027, 0, 0),
 (32, 4, 2, 3, 139, 0, 0),
 (32, 4, 2, 4, 137, 0, 0),
 (32, 4, 2, 5, 60027, 0, 0),
 (32, 4, 2, 6, 139, 0, 0),
 (32, 4, 2, 7, 137, 0, 0),
 (32, 4, 2, 8, 60027, 0, 0),
 (32, 4, 2, 9, 139, 0, 0),
 (32, 4, 2, 10, 137, 0, 0),
 (32, 4, 2, 11, 60027, 0, 0),
 (32, 4, 2, 12, 139, 0, 0),
 (32, 4, 2, 13, 137, 0, 0),
 (32, 4, 2, 14, 60027, 0, 0),
 (32, 4, 2, 15, 139, 0, 0),
 (32, 4, 2, 16, 137, 0, 0),
 (32, 4, 2, 17, 60027, 0, 0),
 (32, 4, 2, 18, 139, 0, 0),
 (32, 5, 2, 1, 60111, 0, 0),
 (32, 5, 2, 2, 60156, 0, 0),
 (32, 5, 2, 4, 228, 0, 0),
 (32, 5, 2, 5, 228, 0, 0),
 (32, 5, 2, 6, 228, 0, 0),
 (32, 5, 2, 7, 228, 0, 0),
 (32, 5, 2, 8, 228, 0, 0),
 (32, 5, 2, 9, 228, 0, 0),
 (32, 5, 2, 10, 1576, 0, 0),
 (2, 1, 1, 56, 60018, 0, 0),
 (2, 1, 1, 57, 60019, 0, 0),
 (2, 1, 1, 58, 60020, 0, 0),
 (2, 1, 1, 59, 60013, 0, 0),
 (2, 1, 1, 60, 60014, 0, 0),
 (2, 1, 1, 61, 60015, 0, 0),
 (2, 1, 1, 62, 60016, 0, 0),
 (2, 1, 1, 63, 60017, 0, 0);

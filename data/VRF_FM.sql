-- Sample rows for series FM (VRF_FM.exe): refrigerant R410A, outdoor type 51 (multi heat pump with
-- branch boxes), outdoor unit 5501 (FM-040, 4 HP) and two wall mounted indoor units (5011 class
-- 25, 5012 class 35), their capacities by temperature, pipe sizes, branch boxes, refrigerant,
-- pipe length coefficients, controllers. FM-040 takes from 20 % of its class (one wall mounted unit
-- alone, which the indoor rows allow).
INSERT INTO M_Language (Msg_No, Message) VALUES (8801, 'FM series'), (8811, 'Multi heat pump FM'), (8821, 'Wall mounted FM'),
 (8841, 'FM remote controller'), (8842, 'FM central controller');

INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('FM', 8801, 4, 0, 0, 'L.N'), ('FM', 8801, 4, 51, 0, 'L.N');
INSERT INTO M_Available_Series (District, Series, Msg_No, Pict_FileName) VALUES (0, 'FM', 8801, 'FM.png');
INSERT INTO M_Default_Outdoor (Series, Temp_C, Temp_H, Connect) VALUES ('FM', 35, 7, 100);
INSERT INTO M_Default_Indoor (Series, Idx_Inside_C, Idx_Inside_H, OAU_DBT_C, OAU_RH_C, OAU_DBT_H, Temp_C, Temp_H) VALUES ('FM', 0, 0, 33, 60, 0, 27, 20);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('FM', 51, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_ConnectRestrict (Series, Outdr_Type, Cnect_Restrct, Mixed_Restrict, Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit)
  VALUES ('FM', 51, 0, 0, 130, 43, 24, 27, 0);
-- Dry bulb of a cooling wet bulb (the indoor condition WBT/RH, Get_WBTempDafaultDBT, reads the series' own
-- rows only): V2's points, from 0 to 52 degC (wet bulb -2.9 to 40, what the indoor box takes).
INSERT INTO M_Dry_WetTemp (HC_Kind, DBTemp, WBTemp, Series, Defrost_Coeff) VALUES
 ('C', 0, -2.9, 'FM', 1), ('C', 14, 9.8, 'FM', 1), ('C', 16, 11.3, 'FM', 1), ('C', 20, 14.3, 'FM', 1), ('C', 24, 17.3, 'FM', 1), ('C', 27, 19.5, 'FM', 1), ('C', 30, 21.8, 'FM', 1), ('C', 32, 23.3, 'FM', 1), ('C', 43, 31.5, 'FM', 1), ('C', 52, 40, 'FM', 1);

-- Outdoor unit and its capacity by connection ratio, indoor and outdoor temperature, outdoor from the screen's -25 to 52
-- (heating by the outdoor wet bulb, from -26, the wet bulb of -25 degC).
INSERT INTO M_OutdrType (OutDR_Type, Msg_No, RptMsg_No, Discon_Flg, BrandFlag, DispOrder, Refg_Kind, OutDR_TypeName_F, OutDR_TypeName_G, InternalUpdates, HrFlag, CHFlag, V3Flag, Table_Flag, Rb_VcntPort_MaxNos, DXF_No, SameGroup)
  VALUES (51, 8811, 8811, 0, 0, 1, 'R410A', 'Multi heat pump FM', 'Multi heat pump FM', 0, 0, 0, 0, 1, 0, 1, 51);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos, Lmt_PipeLength_Max, Lmt_PipeLength_Max_cde, Lmt_PipeLength_Max_df, Refrg_Add) VALUES
 (5501, 'FM-040', 'FM-040G', 'FM-040X', 0, 4, 0, 16, 20, '1~ 220-240V 50Hz', '4', 20, 100, 3.5, 3.9, 4.2, 3.9, 4.2, '1000x940x360', '39-3/8x37x14-1/8', 'FM-040.png', 'FM-040.dxf', 11.2, 12.5, 11.2, 12.5, 16, 16, 0, 30, 3, 145, 45, 30, 3, 30, 0, 20, 130, 50, 8, 19.05, 9.52, '3/4', '3/8', 'FM-040.png', 2.9, 3.0, 0.1, 0.1, 8, 75, 15, 15, 3.0);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order) VALUES ('FM', 5501, 51, 1);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (5501, 1, 5501);
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT 5501, p.a, t.i, t.o, ROUND(11.2 * p.k * t.k, 2)
 FROM (SELECT 50 AS a, 0.55 AS k UNION ALL SELECT 100, 1.0 UNION ALL SELECT 130, 1.05) p,
      (SELECT 10 AS i, -25 AS o, 0.90 AS k UNION ALL SELECT 30, -25, 1.15 UNION ALL SELECT 10, -20, 0.90 UNION ALL SELECT 10, 50, 0.80 UNION ALL SELECT 30, -20, 1.15 UNION ALL SELECT 30, 50, 0.95 UNION ALL SELECT 10, 52, 0.79 UNION ALL SELECT 30, 52, 0.94) t;
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT 5501, p.a, t.i, t.o, ROUND(12.5 * p.k * t.k, 2)
 FROM (SELECT 50 AS a, 0.55 AS k UNION ALL SELECT 100, 1.0 UNION ALL SELECT 130, 1.05) p,
      (SELECT 10 AS i, -26 AS o, 0.65 AS k UNION ALL SELECT 30, -26, 0.55 UNION ALL SELECT 10, -20, 0.70 UNION ALL SELECT 10, 50, 1.20 UNION ALL SELECT 30, -20, 0.60 UNION ALL SELECT 30, 50, 1.10 UNION ALL SELECT 10, 52, 1.21 UNION ALL SELECT 30, 52, 1.11) t;
-- Defrost factor of the heating capacity by outdoor wet bulb; heating capacity coefficient by
-- connection ratio, indoor dry bulb and outdoor wet bulb.
INSERT INTO M_Defrosting_Coefficient (HC_Kind, WBTemp, Defrost_Coeff, Series, OutDR_Type) VALUES
 ('H', -25, 0.95, 'FM', 51), ('H', -7, 0.9, 'FM', 51), ('H', -1, 0.87, 'FM', 51), ('H', 3, 0.93, 'FM', 51), ('H', 6, 1, 'FM', 51), ('H', 25, 1, 'FM', 51),
 ('H', -26, 0.95, 'FM', 51), ('H', 52, 1, 'FM', 51);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT 'FM', 51, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff FROM (SELECT 50 AS ABL_Pct UNION ALL SELECT 100 UNION ALL SELECT 130) a,
  (SELECT 15 AS INDR_Dbt, -20 AS OutDR_Wbt, 0.60 AS Coeff UNION ALL SELECT 27, -20, 0.56 UNION ALL SELECT 15, 6, 1.0 UNION ALL SELECT 27, 6, 0.95
   UNION ALL SELECT 15, 15, 1.05 UNION ALL SELECT 27, 15, 1.0) c;
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, INDR_Dbt, CASE OutDR_Wbt WHEN -20 THEN -26 ELSE 52 END, Coeff FROM M_HCCapaCoeff WHERE Series = 'FM' AND OutDR_Wbt IN (-20, 15);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, CASE INDR_Dbt WHEN 15 THEN 0 ELSE 40 END, OutDR_Wbt, Coeff FROM M_HCCapaCoeff WHERE Series = 'FM' AND INDR_Dbt IN (15, 27);
INSERT INTO M_Outdoor_TCCapa_FM (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT 5501, p.a, t.i, t.o, ROUND(11.2 * p.k * t.k, 2)
 FROM (SELECT 50 AS a, 0.55 AS k UNION ALL SELECT 130, 1.05) p,
      (SELECT 10 AS i, -25 AS o, 0.90 AS k UNION ALL SELECT 30, -25, 1.15 UNION ALL SELECT 10, -20, 0.90 UNION ALL SELECT 10, 50, 0.80 UNION ALL SELECT 30, -20, 1.15 UNION ALL SELECT 30, 50, 0.95 UNION ALL SELECT 10, 52, 0.79 UNION ALL SELECT 30, 52, 0.94) t;
INSERT INTO M_Outdoor_HCCapa_FM (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT 5501, p.a, t.i, t.o, ROUND(12.5 * p.k * t.k, 2)
 FROM (SELECT 50 AS a, 0.55 AS k UNION ALL SELECT 130, 1.05) p,
      (SELECT 10 AS i, -26 AS o, 0.65 AS k UNION ALL SELECT 30, -26, 0.55 UNION ALL SELECT 10, -20, 0.70 UNION ALL SELECT 10, 50, 1.20 UNION ALL SELECT 30, -20, 0.60 UNION ALL SELECT 30, 50, 1.10 UNION ALL SELECT 10, 52, 1.21 UNION ALL SELECT 30, 52, 1.11) t;

-- Indoor units and their capacity by indoor and outdoor temperature (outdoor as the outdoor unit's).
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg) VALUES
 (51, 'FM', 8821, 8821, 0, 0, 'WM_1.png', 'WM_2.png', 'WM_3.png', 1, 'R410A', 0, 'Wall mounted FM', 'Wall mounted FM', 1, 51, 0, 0, 0, 2, 0);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para) VALUES
 (5011, 25, 'FM-WM-25', 'FM-WM-25G', 'FM-WM-25X', 0, 0, 0, 2.5, 3.2, 1.9, 2.0, 3.2, 2.5, 4.0, 540, 360, 36, 29, 30, 1, 0.2, 15, 1, 0, 540, 12.7, 6.35, '1/2', '1/4', 'WM-25.png', 'WM-25.dxf', 0, 0, 1, 0.1),
 (5012, 35, 'FM-WM-35', 'FM-WM-35G', 'FM-WM-35X', 0, 0, 0, 3.5, 4.2, 2.6, 2.8, 4.4, 3.4, 5.2, 660, 480, 39, 31, 40, 1, 0.3, 15, 1, 0, 660, 12.7, 6.35, '1/2', '1/4', 'WM-35.png', 'WM-35.dxf', 0, 0, 1, 0.1);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('FM', 51, 5011, 1), ('FM', 51, 5012, 2);
INSERT INTO M_AirFlow_Coeff (INDR_Model, Level_ID, AirFlow, Sound, AirFlow_Coeff_C, AirFlow_Coeff_H) VALUES (5011, 0, 540, 36, 1, 1), (5012, 0, 660, 39, 1, 1);
INSERT INTO M_Indoor_TCCapa_FM (INDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, t.i, t.o, ROUND(C_Capa * t.k, 2), ROUND(SC_Capa * t.k, 2) FROM M_Indoor,
  (SELECT 10 AS i, -25 AS o, 0.90 AS k UNION ALL SELECT 30, -25, 1.15 UNION ALL SELECT 10, -20, 0.90 UNION ALL SELECT 10, 50, 0.80 UNION ALL SELECT 30, -20, 1.15 UNION ALL SELECT 30, 50, 0.95 UNION ALL SELECT 10, 52, 0.79 UNION ALL SELECT 30, 52, 0.94) t
 WHERE INDR_Model IN (5011, 5012);
INSERT INTO M_Indoor_HCCapa_FM (INDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, t.i, t.o, ROUND(H_Capa * t.k, 2) FROM M_Indoor,
  (SELECT 10 AS i, -26 AS o, 0.65 AS k UNION ALL SELECT 30, -26, 0.55 UNION ALL SELECT 10, -20, 0.70 UNION ALL SELECT 10, 50, 1.20 UNION ALL SELECT 30, -20, 0.60 UNION ALL SELECT 30, 50, 1.10 UNION ALL SELECT 10, 52, 1.21 UNION ALL SELECT 30, 52, 1.11) t
 WHERE INDR_Model IN (5011, 5012);
-- The indoor axis of each table carried out from 10/30 to what the screens take: the cooling wet bulb to -10/40, the
-- heating dry bulb to 0/40 degC (the rows of 10 and 30).
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 10 THEN -10 ELSE 40 END, OutDR_Tmp, TC_Capa FROM M_Outdoor_TCCapa WHERE OutDR_Model = 5501 AND INDR_Tmp IN (10, 30);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 10 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Outdoor_HCCapa WHERE OutDR_Model = 5501 AND INDR_Tmp IN (10, 30);
INSERT INTO M_Outdoor_TCCapa_FM (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 10 THEN -10 ELSE 40 END, OutDR_Tmp, TC_Capa FROM M_Outdoor_TCCapa_FM WHERE OutDR_Model = 5501 AND INDR_Tmp IN (10, 30);
INSERT INTO M_Outdoor_HCCapa_FM (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 10 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Outdoor_HCCapa_FM WHERE OutDR_Model = 5501 AND INDR_Tmp IN (10, 30);
INSERT INTO M_Indoor_TCCapa_FM (INDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, CASE INDR_Tmp WHEN 10 THEN -10 ELSE 40 END, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_FM WHERE INDR_Model IN (5011, 5012) AND INDR_Tmp IN (10, 30);
INSERT INTO M_Indoor_HCCapa_FM (INDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, CASE INDR_Tmp WHEN 10 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_FM WHERE INDR_Model IN (5011, 5012) AND INDR_Tmp IN (10, 30);

-- Piping: main pipe by HP (A, and B from the actual length on), between the branch box and the
-- outdoor unit by the total indoor class (C; PPDia_Dsc empty: no discharge pipe, which the piping
-- and the report take from an empty size), to each indoor unit by its class (D); branch boxes
-- (header info 2, 3 ports; 102, 103 the master box); capacity change by pipe length (main,
-- branch); refrigerant per metre of liquid pipe.
INSERT INTO M_PipeSize_A (Series, HP, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X) VALUES
 ('FM', 4, 51, 9.52, 15.88, 0, '3/8', '5/8', 0, 'FM-BK-1', 'FM-BK-1G', 'FM-BK-1X');
INSERT INTO M_PipeSize_B (Series, OutDR_Type, ActPLength, HP, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES ('FM', 51, 0, 4, 9.52, 15.88, NULL, '3/8', '5/8', NULL), ('FM', 51, 40, 4, 9.52, 19.05, NULL, '3/8', '3/4', NULL);
INSERT INTO M_PipeSize_C (Series, TtlINDR_ModelCD, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X) VALUES
 ('FM', 0, 51, 9.52, 15.88, NULL, '3/8', '5/8', NULL, 'FM-BK-1', 'FM-BK-1G', 'FM-BK-1X', 'FM-BK3-1', 'FM-BK3-1G', 'FM-BK3-1X'),
 ('FM', 160, 51, 9.52, 19.05, NULL, '3/8', '3/4', NULL, 'FM-BK-2', 'FM-BK-2G', 'FM-BK-2X', 'FM-BK3-2', 'FM-BK3-2G', 'FM-BK3-2X');
INSERT INTO M_PipeSize_D (Series, INDR_ModelCD, OutDR_Type, Kind, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES ('FM', 0, 51, 0, 6.35, 12.7, 0, '1/4', '1/2', 0), ('FM', 50, 51, 0, 9.52, 15.88, 0, '3/8', '5/8', 0);
INSERT INTO M_Header (Series, HdrInfo, INDR_ModelCD, Brand, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X, RCA, Breaker, Dia_LN, PS, DXL_FLName, PPDia_Liquid, PPDia_Gas, PPDia_Dsc) VALUES
 ('FM', 2, 0, 0, 'BB-2', 'BB-2G', 'BB-2X', 'BB-2', 'BB-2G', 'BB-2X', 0.1, 15, '', '1~ 220-240V 50Hz', 'BB-2.dxf', 9.52, 15.88, 0),
 ('FM', 3, 0, 0, 'BB-3', 'BB-3G', 'BB-3X', 'BB-3', 'BB-3G', 'BB-3X', 0.1, 15, '', '1~ 220-240V 50Hz', 'BB-3.dxf', 9.52, 15.88, 0),
 ('FM', 102, 0, 0, 'BB-102', 'BB-102G', 'BB-102X', 'BB-102', 'BB-102G', 'BB-102X', 0.1, 15, '', '1~ 220-240V 50Hz', 'BB-102.dxf', 9.52, 15.88, 0),
 ('FM', 103, 0, 0, 'BB-103', 'BB-103G', 'BB-103X', 'BB-103', 'BB-103G', 'BB-103X', 0.1, 15, '', '1~ 220-240V 50Hz', 'BB-103.dxf', 9.52, 15.88, 0);
INSERT INTO M_MPPChange_FM (HC_Kind, PipeLength, ChngRate) VALUES (0, 0, 1.0), (0, 75, 0.92), (1, 0, 1.0), (1, 75, 0.96);
INSERT INTO M_BrcPPChange_FM (INDR_ModelCD, HC_Kind, PipeLength, ChngRate) VALUES
 (25, 0, 0, 1.0), (25, 0, 15, 0.97), (25, 1, 0, 1.0), (25, 1, 15, 0.98), (35, 0, 0, 1.0), (35, 0, 15, 0.97), (35, 1, 0, 1.0), (35, 1, 15, 0.98);
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'FM', 6.35, 0.022), ('R410A', 'FM', 9.52, 0.059), ('R410A', 'FM', 12.7, 0.12);

-- Controllers
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue) VALUES
 ('FM', 54, 8841, 8841, 'FM-RC-W1', 'FM-RC-W1G', 'FM-RC-W1X', 0, '120x120x20', '4-3/4x4-3/4x3/4', 0, 0, 1, 0, 0, 'RC-W1.png', 3, 999, 0),
 ('FM', 57, 8842, 8842, 'FM-CC-1', 'FM-CC-1G', 'FM-CC-1X', 1, '180x120x25', '7-1/8x4-3/4x1', 1, 0, 2, 0, 0, 'CC-1.png', 3, 999, 0);
INSERT INTO M_RCType (RC_Type, Msg_No, StMsg_No, RCName_F, RCName_G, RCName_X, DispOrder, Discon_Flg, LineNos, no_Group, Only_One, DesignRC, Pict_FileName, IgnrCSVFlag, NoteFlg)
  VALUES (51, 8841, 8841, 'FM-RC-W1', 'FM-RC-W1G', 'FM-RC-W1X', 5, 0, 2, 0, 0, 1, 'RC-W1.png', 0, 0);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('FM', 51, 51, 1);

-- The F/M piping screen's pipe length box (PipeLength_Form as FM_Piping_Form opens it, display 13,
-- group 2, item 1) in metres and in feet.
INSERT OR IGNORE INTO M_Digit_MaxMin (DispNo, GroupNO, xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue) VALUES
 (13, 2, 1, 0, -1, 300, 0), (13, 2, 1, 1, -1, 980, 0);

-- Power line of each unit (kind 1 outdoor, kind 2 indoor: MFA, MCA, cable size, power supply), the user's
-- defaults that a project without its own power rows copies into D_Project_Power.
INSERT INTO M_Userdefault_Power (UseFlg, Material_Kind, Series, MDB_Kind, Type_No, Model_No, Model_Name, Cable_Size, Cable_Size2, MFA, MFA2, PS, PS2, MCA, MCA2, Discon_Flg) VALUES
 (0, 1, 'FM', 1, 51, '5501', 'FM-040', '4', '4', 20, 20, '1~ 220-240V 50Hz', '1~ 220-240V 50Hz', 16, 16, 0),
 (0, 2, 'FM', 1, 51, '5011', 'FM-WM-25', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.2, 0.2, 0),
 (0, 2, 'FM', 1, 51, '5012', 'FM-WM-35', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.3, 0.3, 0);
-- The indoor units' supply (breaker, largest MCA on one breaker, power supply, cable size) by outdoor type.
INSERT INTO M_Userdefault_TtlPower (Series, Outdr_Type, tp_Voltage, tp_Voltage2, tp_Breaker, tp_Breaker2, tp_MaxMCA, tp_MaxMCA2, tp_Current_Leakage, tp_Current_Leakage2, Cable_Size1, Cable_Size1_2, Cable_Size2, Cable_Size2_2) VALUES
 ('FM', 51, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', '16', '16', 16, 16, '30', '30', '2.5', '2.5', '', '');

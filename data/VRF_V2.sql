-- Sample rows for series V2 (the design program NewVRF runs as series V2) and the rows every
-- series shares (district zones, data status, number formats). Loaded after VRF.sql.
-- V2: refrigerant R410A, outdoor type 11 (heat pump), three outdoor units (4, 6, 8 HP),
-- four indoor units of two types (21 four-way cassette, 22 wall mounted), their pipe sizes,
-- branch kits, one option, two controllers and one remote controller type.

-- District 0 zone 0, every brand; project list status (kind 1) and priority (kind 2).
INSERT INTO M_Dst_Zone (District, Dst_Zone, Brand, Msg_No, COP2Flag, LogoFlag, PRT_Limitation) VALUES (0, 0, 0, 1000, 0, 0, 0);
INSERT INTO M_DataStatus (Msg_No, Kind, xNo) VALUES (8590, 1, 0), (8591, 1, 1), (8592, 1, 2), (8593, 2, 0), (8594, 2, 1), (8595, 2, 2);

-- Number formats (PrefKind as enm_Preference: 3 temperature, 4 airflow, 5 length, 6 capacity,
-- 8 indoor condition, 10 weight, 12 pressure, 15 percent) for units 0 and 1 (capacity also 2 BTU/h, 3 Ton); a length in ft is a fraction ("979-15/16").
INSERT INTO M_Digit (PrefKind, Unit_CD, xLength, DecimalDigit) VALUES
 (3, 0, 5, 1), (3, 1, 5, 1), (4, 0, 6, 0), (4, 1, 6, 0), (4, 2, 6, 0), (5, 0, 5, 1), (5, 1, 9, 0), (6, 0, 6, 1), (6, 1, 7, 0), (6, 2, 6, 1), (6, 3, 6, 2),
 (8, 0, 5, 1), (8, 1, 5, 1), (10, 0, 6, 1), (10, 1, 6, 1), (12, 0, 5, 0), (12, 1, 5, 2), (15, 0, 3, 0), (15, 1, 3, 0), (15, 2, 3, 0);
-- The metres of one foot (UnitConversion's m2ftDec / ftDec2mDec read Unit_m of Unit_Ft 1): lengths in ft.
INSERT INTO M_FtCnvrtM (Unit_m, Unit_Ft) VALUES (0.3048, 1);
-- Limits: indoor screen (1, 2): 1 indoor temperature (keyed by the indoor condition unit and, as
-- sub-unit, the temperature unit: 0 °C, 1 °F), 2 humidity / wet bulb, 3, 4 and 7 capacities (kW,
-- kcal/h, BTU/h in thousands, Ton: 999.9 kW, in Ton rounded down to two decimals as SN's 33, 2), 8 heating
-- temperature (the import dialog's check);
-- outdoor screen (2, 2): 1, 2 temperatures, 3, 4 lengths, 5 percent; the relative
-- humidity and temperature limits of the indoor conditions (1, 1..3).
INSERT OR IGNORE INTO M_Digit_MaxMin (DispNo, GroupNO, xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue) VALUES
 (1, 2, 1, 0, -1, 40, 0), (1, 2, 1, 0, 1, 104, 32), (1, 2, 1, 1, -1, 40, 0), (1, 2, 1, 1, 1, 104, 32), (1, 2, 1, 2, 1, 104, 32),
 (1, 2, 2, 0, -1, 100, 0), (1, 2, 2, 1, -1, 100, 0), (1, 2, 2, 2, -1, 100, 0),
 (1, 2, 3, 0, -1, 999.9, 0), (1, 2, 3, 1, -1, 999999, 0), (1, 2, 3, 2, -1, 3412.6, 0), (1, 2, 3, 3, -1, 284.38, 0),
 (1, 2, 4, 0, -1, 999.9, 0), (1, 2, 4, 1, -1, 999999, 0), (1, 2, 4, 2, -1, 3412.6, 0), (1, 2, 4, 3, -1, 284.38, 0),
 (1, 2, 7, 0, -1, 999.9, 0), (1, 2, 7, 1, -1, 999999, 0), (1, 2, 7, 2, -1, 3412.6, 0), (1, 2, 7, 3, -1, 284.38, 0),
 (1, 2, 8, 0, -1, 40, 0), (1, 2, 8, 1, -1, 104, 32),
 (2, 2, 1, 0, -1, 52, -25), (2, 2, 1, 1, -1, 125, -13), (2, 2, 2, 0, -1, 52, -25), (2, 2, 2, 1, -1, 125, -13),
 (2, 2, 3, 0, -1, 1000, 0), (2, 2, 3, 1, -1, 3280, 0), (2, 3, 3, 0, -1, 165, 0), (2, 3, 3, 1, -1, 540, 0), (2, 2, 4, 0, -1, 110, 0), (2, 2, 4, 1, -1, 360, 0), (2, 2, 5, 0, -1, 130, 50),
 (1, 1, 1, 0, 0, 40, 0), (1, 1, 2, 0, 0, 100, 0), (1, 1, 1, 2, 0, 40, 0), (1, 2, 1, 2, 0, 40, 0), (1, 3, 1, 0, 0, 40, 0), (1, 3, 2, 0, 0, 100, 0);

INSERT INTO M_Language (Msg_No, Message) VALUES (8501, 'V2 series'), (8511, 'Heat pump V2'), (8521, '4-way cassette'), (8522, 'Wall mounted'),
 (8531, 'Panel'), (8541, 'Wired remote controller'), (8542, 'Central controller'),
 (8590, 'New'), (8591, 'In progress'), (8592, 'Completed'), (8593, 'Low'), (8594, 'Normal'), (8595, 'High');

-- Series V2 and its outdoor type 11.
INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('V2', 8501, 0, 0, 0, 'L.N'), ('V2', 8501, 0, 11, 0, 'L.N');
INSERT INTO M_Available_Series (District, Series, Msg_No, Pict_FileName) VALUES (0, 'V2', 8501, 'V2.png');
INSERT INTO M_Default_Outdoor (Series, Temp_C, Temp_H, Connect) VALUES ('V2', 35, 7, 100);
INSERT INTO M_Default_Indoor (Series, Idx_Inside_C, Idx_Inside_H, OAU_DBT_C, OAU_RH_C, OAU_DBT_H, Temp_C, Temp_H) VALUES ('V2', 0, 0, 33, 60, 0, 27, 20);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('V2', 11, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_ConnectRestrict (Series, Outdr_Type, Cnect_Restrct, Mixed_Restrict, Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit)
  VALUES ('V2', 11, 0, 0, 130, 43, 24, 27, 0);

-- Outdoor units
INSERT INTO M_OutdrType (OutDR_Type, Msg_No, RptMsg_No, Discon_Flg, BrandFlag, DispOrder, Refg_Kind, OutDR_TypeName_F, OutDR_TypeName_G, InternalUpdates, HrFlag, CHFlag, V3Flag, Table_Flag, Rb_VcntPort_MaxNos, Alt_OutDR_Type, DXF_No, SameGroup)
  VALUES (11, 8511, 8511, 0, 0, 1, 'R410A', 'Heat pump V2', 'Heat pump V2', 0, 0, 0, 0, 1, 0, 0, 1, 11);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos, TC_Coeff, HC_Coeff) VALUES
 (2501, 'V2-040', 'V2-040G', 'V2-040X', 0, 4, 0, 14, 20, '1N~ 220-240V 50Hz', '4', 20, 98, 3.5, 4.1, 4.4, 4.1, 4.4, '1380x950x370', '54-3/8x37-3/8x14-5/8', 'V2-040.png', 'V2-040.dxf', 11.2, 12.5, 11.2, 12.5, 14, 14, 0, 12, 100, 150, 30, 15, 3, 30, 12, 50, 130, 50, 0, 15.88, 9.52, '5/8', '3/8', 'V2-040.png', 2.7, 2.8, 0.1, 0.1, 6, 1, 1),
 (2502, 'V2-060', 'V2-060G', 'V2-060X', 0, 6, 0, 19, 25, '1N~ 220-240V 50Hz', '6', 25, 120, 4.5, 3.9, 4.2, 3.9, 4.2, '1380x950x370', '54-3/8x37-3/8x14-5/8', 'V2-060.png', 'V2-060.dxf', 15.5, 18.0, 15.5, 18.0, 19, 19, 0, 14, 120, 200, 35, 15, 3, 30, 14, 50, 130, 50, 0, 19.05, 9.52, '3/4', '3/8', 'V2-060.png', 4.0, 4.3, 0.15, 0.15, 9, 1, 1),
 (2503, 'V2-080', 'V2-080G', 'V2-080X', 0, 8, 0, 25, 32, '1N~ 220-240V 50Hz', '6', 32, 190, 6.5, 3.9, 4.2, 3.9, 4.2, '1650x1100x390', '65x43-5/16x15-3/8', 'V2-080.png', 'V2-080.dxf', 22.4, 25.0, 22.4, 25.0, 25, 25, 0, 16, 165, 300, 40, 15, 3, 50, 16, 50, 130, 50, 0, 19.05, 9.52, '3/4', '3/8', 'V2-080.png', 5.7, 5.9, 0.2, 0.2, 13, 1, 1);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order) VALUES ('V2', 2501, 11, 1), ('V2', 2502, 11, 2), ('V2', 2503, 11, 3);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (2501, 1, 2501), (2502, 1, 2502), (2503, 1, 2503);
-- Power line of each unit (kind 1 outdoor, kind 2 indoor: MFA, MCA, cable size, power supply), the user's
-- defaults that a project without its own power rows copies into D_Project_Power.
INSERT INTO M_Userdefault_Power (UseFlg, Material_Kind, Series, MDB_Kind, Type_No, Model_No, Model_Name, Cable_Size, Cable_Size2, MFA, MFA2, PS, PS2, MCA, MCA2, Discon_Flg) VALUES
 (0, 1, 'V2', 0, 11, '2501', 'V2-040', '4', '4', 20, 20, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 14, 14, 0),
 (0, 1, 'V2', 0, 11, '2502', 'V2-060', '6', '6', 25, 25, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 19, 19, 0),
 (0, 1, 'V2', 0, 11, '2503', 'V2-080', '6', '6', 32, 32, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 25, 25, 0);
-- Outdoor capacity tables (outdoor type 11 has Table_Flag 1): cooling by connection ratio, indoor
-- wet bulb and outdoor dry bulb; heating by connection ratio, indoor dry bulb and outdoor wet bulb.
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa) VALUES
(2501, 50, 14, -5, 5.62), (2501, 50, 14, 20, 5.56), (2501, 50, 14, 35, 5.30), (2501, 50, 14, 46, 4.50), (2501, 50, 19, -5, 6.53), (2501, 50, 19, 20, 6.47),
(2501, 50, 19, 35, 6.16), (2501, 50, 19, 46, 5.24), (2501, 50, 22, -5, 6.99), (2501, 50, 22, 20, 6.92), (2501, 50, 22, 35, 6.59), (2501, 50, 22, 46, 5.60),
(2501, 100, 14, -5, 10.21), (2501, 100, 14, 20, 10.11), (2501, 100, 14, 35, 9.63), (2501, 100, 14, 46, 8.19), (2501, 100, 19, -5, 11.87), (2501, 100, 19, 20, 11.76),
(2501, 100, 19, 35, 11.20), (2501, 100, 19, 46, 9.52), (2501, 100, 22, -5, 12.70), (2501, 100, 22, 20, 12.58), (2501, 100, 22, 35, 11.98), (2501, 100, 22, 46, 10.19),
(2501, 130, 14, -5, 11.03), (2501, 130, 14, 20, 10.92), (2501, 130, 14, 35, 10.40), (2501, 130, 14, 46, 8.84), (2501, 130, 19, -5, 12.82), (2501, 130, 19, 20, 12.70),
(2501, 130, 19, 35, 12.10), (2501, 130, 19, 46, 10.28), (2501, 130, 22, -5, 13.72), (2501, 130, 22, 20, 13.59), (2501, 130, 22, 35, 12.94), (2501, 130, 22, 46, 11.00),
(2502, 50, 14, -5, 7.77), (2502, 50, 14, 20, 7.70), (2502, 50, 14, 35, 7.33), (2502, 50, 14, 46, 6.23), (2502, 50, 19, -5, 9.04), (2502, 50, 19, 20, 8.95),
(2502, 50, 19, 35, 8.53), (2502, 50, 19, 46, 7.25), (2502, 50, 22, -5, 9.67), (2502, 50, 22, 20, 9.58), (2502, 50, 22, 35, 9.12), (2502, 50, 22, 46, 7.75),
(2502, 100, 14, -5, 14.13), (2502, 100, 14, 20, 14.00), (2502, 100, 14, 35, 13.33), (2502, 100, 14, 46, 11.33), (2502, 100, 19, -5, 16.43), (2502, 100, 19, 20, 16.28),
(2502, 100, 19, 35, 15.50), (2502, 100, 19, 46, 13.17), (2502, 100, 22, -5, 17.58), (2502, 100, 22, 20, 17.41), (2502, 100, 22, 35, 16.59), (2502, 100, 22, 46, 14.10),
(2502, 130, 14, -5, 15.26), (2502, 130, 14, 20, 15.12), (2502, 130, 14, 35, 14.40), (2502, 130, 14, 46, 12.24), (2502, 130, 19, -5, 17.74), (2502, 130, 19, 20, 17.58),
(2502, 130, 19, 35, 16.74), (2502, 130, 19, 46, 14.23), (2502, 130, 22, -5, 18.99), (2502, 130, 22, 20, 18.81), (2502, 130, 22, 35, 17.91), (2502, 130, 22, 46, 15.23),
(2503, 50, 14, -5, 11.23), (2503, 50, 14, 20, 11.12), (2503, 50, 14, 35, 10.60), (2503, 50, 14, 46, 9.01), (2503, 50, 19, -5, 13.06), (2503, 50, 19, 20, 12.94),
(2503, 50, 19, 35, 12.32), (2503, 50, 19, 46, 10.47), (2503, 50, 22, -5, 13.97), (2503, 50, 22, 20, 13.84), (2503, 50, 22, 35, 13.18), (2503, 50, 22, 46, 11.21),
(2503, 100, 14, -5, 20.42), (2503, 100, 14, 20, 20.23), (2503, 100, 14, 35, 19.26), (2503, 100, 14, 46, 16.37), (2503, 100, 19, -5, 23.74), (2503, 100, 19, 20, 23.52),
(2503, 100, 19, 35, 22.40), (2503, 100, 19, 46, 19.04), (2503, 100, 22, -5, 25.41), (2503, 100, 22, 20, 25.17), (2503, 100, 22, 35, 23.97), (2503, 100, 22, 46, 20.37),
(2503, 130, 14, -5, 22.05), (2503, 130, 14, 20, 21.85), (2503, 130, 14, 35, 20.81), (2503, 130, 14, 46, 17.68), (2503, 130, 19, -5, 25.64), (2503, 130, 19, 20, 25.40),
(2503, 130, 19, 35, 24.19), (2503, 130, 19, 46, 20.56), (2503, 130, 22, -5, 27.44), (2503, 130, 22, 20, 27.18), (2503, 130, 22, 35, 25.89), (2503, 130, 22, 46, 22.00);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa) VALUES
(2501, 50, 15, -20, 4.15), (2501, 50, 15, -7, 5.43), (2501, 50, 15, 6, 7.15), (2501, 50, 15, 15, 7.87), (2501, 50, 20, -20, 3.99), (2501, 50, 20, -7, 5.23),
(2501, 50, 20, 6, 6.88), (2501, 50, 20, 15, 7.56), (2501, 50, 27, -20, 3.71), (2501, 50, 27, -7, 4.86), (2501, 50, 27, 6, 6.39), (2501, 50, 27, 15, 7.03),
(2501, 100, 15, -20, 7.54), (2501, 100, 15, -7, 9.88), (2501, 100, 15, 6, 13.00), (2501, 100, 15, 15, 14.30), (2501, 100, 20, -20, 7.25), (2501, 100, 20, -7, 9.50),
(2501, 100, 20, 6, 12.50), (2501, 100, 20, 15, 13.75), (2501, 100, 27, -20, 6.74), (2501, 100, 27, -7, 8.84), (2501, 100, 27, 6, 11.62), (2501, 100, 27, 15, 12.79),
(2501, 130, 15, -20, 8.14), (2501, 130, 15, -7, 10.67), (2501, 130, 15, 6, 14.04), (2501, 130, 15, 15, 15.44), (2501, 130, 20, -20, 7.83), (2501, 130, 20, -7, 10.26),
(2501, 130, 20, 6, 13.50), (2501, 130, 20, 15, 14.85), (2501, 130, 27, -20, 7.28), (2501, 130, 27, -7, 9.54), (2501, 130, 27, 6, 12.56), (2501, 130, 27, 15, 13.81),
(2502, 50, 15, -20, 5.97), (2502, 50, 15, -7, 7.82), (2502, 50, 15, 6, 10.30), (2502, 50, 15, 15, 11.33), (2502, 50, 20, -20, 5.74), (2502, 50, 20, -7, 7.52),
(2502, 50, 20, 6, 9.90), (2502, 50, 20, 15, 10.89), (2502, 50, 27, -20, 5.34), (2502, 50, 27, -7, 7.00), (2502, 50, 27, 6, 9.21), (2502, 50, 27, 15, 10.13),
(2502, 100, 15, -20, 10.86), (2502, 100, 15, -7, 14.23), (2502, 100, 15, 6, 18.72), (2502, 100, 15, 15, 20.59), (2502, 100, 20, -20, 10.44), (2502, 100, 20, -7, 13.68),
(2502, 100, 20, 6, 18.00), (2502, 100, 20, 15, 19.80), (2502, 100, 27, -20, 9.71), (2502, 100, 27, -7, 12.72), (2502, 100, 27, 6, 16.74), (2502, 100, 27, 15, 18.41),
(2502, 130, 15, -20, 11.73), (2502, 130, 15, -7, 15.37), (2502, 130, 15, 6, 20.22), (2502, 130, 15, 15, 22.24), (2502, 130, 20, -20, 11.28), (2502, 130, 20, -7, 14.77),
(2502, 130, 20, 6, 19.44), (2502, 130, 20, 15, 21.38), (2502, 130, 27, -20, 10.49), (2502, 130, 27, -7, 13.74), (2502, 130, 27, 6, 18.08), (2502, 130, 27, 15, 19.89),
(2503, 50, 15, -20, 8.29), (2503, 50, 15, -7, 10.87), (2503, 50, 15, 6, 14.30), (2503, 50, 15, 15, 15.73), (2503, 50, 20, -20, 7.98), (2503, 50, 20, -7, 10.45),
(2503, 50, 20, 6, 13.75), (2503, 50, 20, 15, 15.13), (2503, 50, 27, -20, 7.42), (2503, 50, 27, -7, 9.72), (2503, 50, 27, 6, 12.79), (2503, 50, 27, 15, 14.07),
(2503, 100, 15, -20, 15.08), (2503, 100, 15, -7, 19.76), (2503, 100, 15, 6, 26.00), (2503, 100, 15, 15, 28.60), (2503, 100, 20, -20, 14.50), (2503, 100, 20, -7, 19.00),
(2503, 100, 20, 6, 25.00), (2503, 100, 20, 15, 27.50), (2503, 100, 27, -20, 13.48), (2503, 100, 27, -7, 17.67), (2503, 100, 27, 6, 23.25), (2503, 100, 27, 15, 25.58),
(2503, 130, 15, -20, 16.29), (2503, 130, 15, -7, 21.34), (2503, 130, 15, 6, 28.08), (2503, 130, 15, 15, 30.89), (2503, 130, 20, -20, 15.66), (2503, 130, 20, -7, 20.52),
(2503, 130, 20, 6, 27.00), (2503, 130, 20, 15, 29.70), (2503, 130, 27, -20, 14.56), (2503, 130, 27, -7, 19.08), (2503, 130, 27, 6, 25.11), (2503, 130, 27, 15, 27.62);
-- The temperatures the dialogs take carry the values of the nearest row out to the edges: outdoor
-- -25 and 52 °C for cooling, the outdoor wet bulbs -26 and 40 of -25 and 52 °C (the 'H' rows of
-- M_Dry_WetTemp) for heating; indoor wet bulbs -6 and 40 for cooling (the indoor boxes' 0..40 °C and
-- 0..100 %: 0 °C / 0 % is -5.9 WB), indoor dry bulbs 0 and 40 for heating.
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, INDR_Tmp, CASE OutDR_Tmp WHEN -5 THEN -25 ELSE 52 END, TC_Capa FROM M_Outdoor_TCCapa WHERE OutDR_Model IN (2501, 2502, 2503) AND OutDR_Tmp IN (-5, 46);
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 14 THEN -6 ELSE 40 END, OutDR_Tmp, TC_Capa FROM M_Outdoor_TCCapa WHERE OutDR_Model IN (2501, 2502, 2503) AND INDR_Tmp IN (14, 22);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, INDR_Tmp, CASE OutDR_Tmp WHEN -20 THEN -26 ELSE 40 END, HC_Capa FROM M_Outdoor_HCCapa WHERE OutDR_Model IN (2501, 2502, 2503) AND OutDR_Tmp IN (-20, 15);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 15 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Outdoor_HCCapa WHERE OutDR_Model IN (2501, 2502, 2503) AND INDR_Tmp IN (15, 27);
-- Defrost factor of the heating capacity by outdoor wet bulb.
INSERT INTO M_Defrosting_Coefficient (HC_Kind, WBTemp, Defrost_Coeff, Series, OutDR_Type) VALUES
 ('H', -26, 0.95, 'V2', 11), ('H', -25, 0.95, 'V2', 11), ('H', -7, 0.9, 'V2', 11), ('H', -1, 0.87, 'V2', 11), ('H', 3, 0.93, 'V2', 11), ('H', 6, 1, 'V2', 11), ('H', 25, 1, 'V2', 11), ('H', 40, 1, 'V2', 11);
-- Heating capacity coefficient by connection ratio, indoor dry bulb and outdoor wet bulb.
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff) VALUES
 ('V2', 0, 50, 15, -20, 0.62), ('V2', 0, 50, 27, -20, 0.58), ('V2', 0, 50, 15, 6, 1.0), ('V2', 0, 50, 27, 6, 0.96), ('V2', 0, 50, 15, 15, 1.06), ('V2', 0, 50, 27, 15, 1.02),
 ('V2', 0, 100, 15, -20, 0.60), ('V2', 0, 100, 27, -20, 0.56), ('V2', 0, 100, 15, 6, 1.0), ('V2', 0, 100, 27, 6, 0.95), ('V2', 0, 100, 15, 15, 1.05), ('V2', 0, 100, 27, 15, 1.0),
 ('V2', 0, 130, 15, -20, 0.58), ('V2', 0, 130, 27, -20, 0.54), ('V2', 0, 130, 15, 6, 1.0), ('V2', 0, 130, 27, 6, 0.94), ('V2', 0, 130, 15, 15, 1.04), ('V2', 0, 130, 27, 15, 0.99);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, INDR_Dbt, CASE OutDR_Wbt WHEN -20 THEN -26 ELSE 40 END, Coeff FROM M_HCCapaCoeff WHERE Series = 'V2' AND OutDR_Wbt IN (-20, 15);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, CASE INDR_Dbt WHEN 15 THEN 0 ELSE 40 END, OutDR_Wbt, Coeff FROM M_HCCapaCoeff WHERE Series = 'V2' AND INDR_Dbt IN (15, 27);

-- Indoor units
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg) VALUES
 (21, 'V2', 8521, 8521, 0, 0, '4WC_1.png', '4WC_2.png', '4WC_3.png', 1, 'R410A', 0, '4-way cassette', '4-way cassette', 1, 21, 0, 0, 0, 1, 0),
 (22, 'V2', 8522, 8522, 0, 0, 'WM_1.png', 'WM_2.png', 'WM_3.png', 2, 'R410A', 0, 'Wall mounted', 'Wall mounted', 2, 21, 0, 0, 0, 2, 0);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para) VALUES
 (2011, 28, 'V2-4WC-28', 'V2-4WC-28G', 'V2-4WC-28X', 0, 0, 0, 2.8, 3.2, 2.1, 2.2, 3.6, 2.5, 4.0, 780, 540, 33, 27, 50, 1, 0.3, 15, 1, 0, 780, 12.7, 6.35, '1/2', '1/4', '4WC-28.png', '4WC-28.dxf', 0, 0, 0, 0.1),
 (2012, 56, 'V2-4WC-56', 'V2-4WC-56G', 'V2-4WC-56X', 0, 0, 0, 5.6, 6.3, 4.2, 4.5, 7.1, 5.0, 8.0, 1140, 780, 38, 30, 80, 1, 0.5, 15, 1, 0, 1140, 15.88, 9.52, '5/8', '3/8', '4WC-56.png', '4WC-56.dxf', 0, 0, 0, 0.1),
 (2021, 22, 'V2-WM-22', 'V2-WM-22G', 'V2-WM-22X', 0, 0, 0, 2.2, 2.5, 1.7, 1.8, 2.8, 2.0, 3.2, 540, 360, 36, 29, 30, 1, 0.2, 15, 1, 0, 540, 12.7, 6.35, '1/2', '1/4', 'WM-22.png', 'WM-22.dxf', 0, 0, 0, 0.1),
 (2022, 36, 'V2-WM-36', 'V2-WM-36G', 'V2-WM-36X', 0, 0, 0, 3.6, 4.0, 2.7, 2.9, 4.5, 3.2, 5.0, 720, 480, 40, 31, 40, 1, 0.3, 15, 1, 0, 720, 12.7, 6.35, '1/2', '1/4', 'WM-36.png', 'WM-36.dxf', 0, 0, 0, 0.1);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('V2', 21, 2011, 1), ('V2', 21, 2012, 2), ('V2', 22, 2021, 1), ('V2', 22, 2022, 2);
INSERT INTO M_Userdefault_Power (UseFlg, Material_Kind, Series, MDB_Kind, Type_No, Model_No, Model_Name, Cable_Size, Cable_Size2, MFA, MFA2, PS, PS2, MCA, MCA2, Discon_Flg) VALUES
 (0, 2, 'V2', 0, 21, '2011', 'V2-4WC-28', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.3, 0.3, 0),
 (0, 2, 'V2', 0, 21, '2012', 'V2-4WC-56', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.5, 0.5, 0),
 (0, 2, 'V2', 0, 22, '2021', 'V2-WM-22', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.2, 0.2, 0),
 (0, 2, 'V2', 0, 22, '2022', 'V2-WM-36', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.3, 0.3, 0);
-- The indoor units' supply (breaker, largest MCA on one breaker, power supply, cable size) by outdoor type.
INSERT INTO M_Userdefault_TtlPower (Series, Outdr_Type, tp_Voltage, tp_Voltage2, tp_Breaker, tp_Breaker2, tp_MaxMCA, tp_MaxMCA2, tp_Current_Leakage, tp_Current_Leakage2, Cable_Size1, Cable_Size1_2, Cable_Size2, Cable_Size2_2) VALUES
 ('V2', 11, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', '16', '16', 16, 16, '30', '30', '2.5', '2.5', '', '');
-- Airflow (m3/h) and sound per fan level (level 0: the unit's rated step).
INSERT INTO M_AirFlow_Coeff (INDR_Model, Level_ID, AirFlow, Sound, AirFlow_Coeff_C, AirFlow_Coeff_H) VALUES
 (2011, 0, 780, 33, 1, 1), (2012, 0, 1140, 38, 1, 1), (2021, 0, 540, 36, 1, 1), (2022, 0, 720, 40, 1, 1);
-- The fan level's name that a unit's Air flow reads before its airflow (High / 1140 m3/h): level 0 High
-- (M_Language 920, as the Excel list names level 0).
INSERT INTO M_AirFlow_Level (Msg_No, Level_ID, DispOrder) VALUES (920, 0, 1);

-- Piping: main pipe by outdoor HP (A), size-up length (B), between branches by total indoor code
-- (C), to each indoor unit by its code (D), additional refrigerant per metre of liquid pipe. B and C
-- leave PPDia_Dsc empty: a heat pump has no discharge pipe, which the report takes from an empty size.
INSERT INTO M_PipeSize_A (Series, HP, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X) VALUES
 ('V2', 4, 11, 9.52, 15.88, 0, '3/8', '5/8', 0, 'V2-BK-1', 'V2-BK-1G', 'V2-BK-1X'),
 ('V2', 6, 11, 9.52, 19.05, 0, '3/8', '3/4', 0, 'V2-BK-2', 'V2-BK-2G', 'V2-BK-2X'),
 ('V2', 8, 11, 9.52, 19.05, 0, '3/8', '3/4', 0, 'V2-BK-2', 'V2-BK-2G', 'V2-BK-2X');
INSERT INTO M_PipeSize_B (Series, OutDR_Type, ActPLength, HP, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES
 ('V2', 11, 0, 4, 9.52, 15.88, NULL, '3/8', '5/8', NULL), ('V2', 11, 90, 4, 9.52, 19.05, NULL, '3/8', '3/4', NULL),
 ('V2', 11, 0, 6, 9.52, 19.05, NULL, '3/8', '3/4', NULL), ('V2', 11, 90, 6, 9.52, 22.22, NULL, '3/8', '7/8', NULL);
INSERT INTO M_PipeSize_C (Series, TtlINDR_ModelCD, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X) VALUES
 ('V2', 0, 11, 9.52, 15.88, NULL, '3/8', '5/8', NULL, 'V2-BK-1', 'V2-BK-1G', 'V2-BK-1X', 'V2-BK3-1', 'V2-BK3-1G', 'V2-BK3-1X'),
 ('V2', 160, 11, 9.52, 19.05, NULL, '3/8', '3/4', NULL, 'V2-BK-2', 'V2-BK-2G', 'V2-BK-2X', 'V2-BK3-2', 'V2-BK3-2G', 'V2-BK3-2X'),
 ('V2', 280, 11, 12.7, 25.4, NULL, '1/2', '1', NULL, 'V2-BK-3', 'V2-BK-3G', 'V2-BK-3X', 'V2-BK3-3', 'V2-BK3-3G', 'V2-BK3-3X');
INSERT INTO M_PipeSize_D (Series, INDR_ModelCD, OutDR_Type, Kind, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES ('V2', 0, 11, 0, 6.35, 12.7, 0, '1/4', '1/2', 0), ('V2', 45, 11, 0, 9.52, 15.88, 0, '3/8', '5/8', 0);
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'V2', 6.35, 0.022), ('R410A', 'V2', 9.52, 0.059), ('R410A', 'V2', 12.7, 0.12), ('R410A', 'V2', 15.88, 0.18);
-- Reducers between a pipe and a unit's connection (the drawing marks them with their letter).
INSERT INTO M_Reducer (xIndex, Kind, Dia_PP, Dia_Unit, Dia_PP_ft, Dia_Unit_ft, Disp_Char) VALUES
 (1, 0, '9.52', '6.35', '3/8', '1/4', 'a'), (2, 0, '12.7', '9.52', '1/2', '3/8', 'b'), (3, 0, '15.88', '12.7', '5/8', '1/2', 'c'), (4, 0, '19.05', '15.88', '3/4', '5/8', 'd');
INSERT INTO M_Header (Series, HdrInfo, INDR_ModelCD, Brand, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X, RCA, Breaker, Dia_LN, PS, DXL_FLName, PPDia_Liquid, PPDia_Gas, PPDia_Dsc) VALUES
 ('V2', 1, 0, 0, 'V2-HD-4', 'V2-HD-4G', 'V2-HD-4X', 'V2-HD3-4', 'V2-HD3-4G', 'V2-HD3-4X', 0, 0, 0, 0, 'HD-4.dxf', 9.52, 19.05, 0),
 ('V2', 2, 0, 0, 'V2-HD-8', 'V2-HD-8G', 'V2-HD-8X', 'V2-HD3-8', 'V2-HD3-8G', 'V2-HD3-8X', 0, 0, 0, 0, 'HD-8.dxf', 12.7, 25.4, 0);

-- Options and controllers
INSERT INTO M_OptionKind (Optn_Kind, Msg_No, DispOrder, R32Safe) VALUES (21, 8531, 2, 0);
INSERT INTO M_Option (Optn_Kind, Optn_ID, OPnName_F, OPnName_G, OPnName_X) VALUES (21, 2301, 'V2-PN-1', 'V2-PN-1G', 'V2-PN-1X');
INSERT INTO M_OPtionCntrl (Series, INDR_Model, Optn_ID, Optn_Kind) VALUES ('V2', 2011, 2301, 21), ('V2', 2012, 2301, 21);
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue) VALUES
 ('V2', 1, 8541, 8541, 'V2-RC-W1', 'V2-RC-W1G', 'V2-RC-W1X', 0, '120x120x20', '4-3/4x4-3/4x3/4', 0, 0, 1, 0, 0, 'RC-W1.png', 3, 999, 0),
 ('V2', 2, 8542, 8542, 'V2-CC-1', 'V2-CC-1G', 'V2-CC-1X', 1, '180x120x25', '7-1/8x4-3/4x1', 1, 0, 2, 0, 0, 'CC-1.png', 2, 64, 0);
INSERT INTO M_RCType (RC_Type, Msg_No, StMsg_No, RCName_F, RCName_G, RCName_X, DispOrder, Discon_Flg, LineNos, no_Group, Only_One, DesignRC, Pict_FileName, IgnrCSVFlag, NoteFlg)
  VALUES (21, 8541, 8541, 'V2-RC-W1', 'V2-RC-W1G', 'V2-RC-W1X', 2, 0, 2, 0, 0, 1, 'RC-W1.png', 0, 0);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('V2', 21, 21, 1), ('V2', 21, 22, 1);

-- Wet bulb of a dry bulb (C: the indoor air at about 50 % humidity, from 0 °C to the wet bulb 40 that the
-- indoor boxes take, H: the outdoor air at about 85 %, to the outdoor boxes' 52 °C); a series without rows of its own takes a dry bulb's wet bulb from these (Get_DBTempDafaultWBT), not a wet bulb's dry
-- bulb (Get_WBTempDafaultDBT, the indoor condition WBT/RH): J, ML, SN and FM hold the cooling points under their own series.
INSERT INTO M_Dry_WetTemp (HC_Kind, DBTemp, WBTemp, Series, Defrost_Coeff) VALUES
 ('C', 0, -2.9, 'V2', 1), ('C', 14, 9.8, 'V2', 1), ('C', 16, 11.3, 'V2', 1), ('C', 20, 14.3, 'V2', 1), ('C', 24, 17.3, 'V2', 1), ('C', 27, 19.5, 'V2', 1), ('C', 30, 21.8, 'V2', 1), ('C', 32, 23.3, 'V2', 1), ('C', 43, 31.5, 'V2', 1), ('C', 52, 40, 'V2', 1),
 ('H', -25, -26, 'V2', 1), ('H', -20, -21, 'V2', 1), ('H', -15, -16, 'V2', 1), ('H', -10, -11, 'V2', 1), ('H', -5, -6, 'V2', 0.9), ('H', 0, -1, 'V2', 0.88), ('H', 2, 1, 'V2', 0.9),
 ('H', 7, 6, 'V2', 1), ('H', 10, 8.5, 'V2', 1), ('H', 15, 12, 'V2', 1), ('H', 20, 15.5, 'V2', 1), ('H', 24, 18, 'V2', 1), ('H', 27, 19.5, 'V2', 1), ('H', 52, 40, 'V2', 1);

-- Installation construction (Inst_Const) masters of series V2: the controllers of its controller
-- (FormIndex 1) and other device (FormIndex 2) screens, their models, and the signal amplifier of
-- each transmission line segment by wire type, named by the amplifiers' prefix (M_Preference 12) and the
-- segment number, as Inst_Const numbers the amplifiers it adds.
INSERT INTO M_VRF_Controller (FormIndex, CntrllrID, DispOrder, Abbreviation, PatternNo, Series, ControllerNo, Prefix, ControllerName, VRF_Max, OutdoorMax, IndoorMax, ImageIconNo, CntrllrID_Model) VALUES
 (1, 2, 1, 'CC', 1, 'V2', 1, 'CC', 'Central controller', 4, 0, 64, 5, 2),
 (1, 3, 2, 'TS', 2, 'V2', 2, 'TS', 'Touch screen', 1, 8, 64, 3, 3),
 (1, 1, 3, 'RC', 3, 'V2', 5, 'RC', 'Group remote controller', 1, 8, 16, 6, 1),
 (2, 30, 1, 'SA', 4, 'V2', 3, 'SA', 'Signal amplifier', 1, 8, 64, 7, 30),
 (2, 31, 2, 'BAC', 2, 'V2', 4, 'BAC', 'BACnet gateway', 1, 16, 128, 9, 31);
INSERT INTO M_Controller_Mlt (Series, CntrllrID, CtrName_F, CtrName_G, CtrName_X, Pict_FileName, AccessoryID, AccessoryID2, AccessoryID3, AccessoryID4) VALUES
 ('V2', 1, 'V2-RC-W1', 'V2-RC-W1G', 'V2-RC-W1X', 'RC-W1.png', 0, 0, 0, 0),
 ('V2', 2, 'V2-CC-1', 'V2-CC-1G', 'V2-CC-1X', 'CC-1.png', 0, 0, 0, 0),
 ('V2', 3, 'V2-TS-1', 'V2-TS-1G', 'V2-TS-1X', 'TS-1.png', 0, 0, 0, 0),
 ('V2', 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA-1.png', 0, 0, 0, 0),
 ('V2', 31, 'V2-BAC-1', 'V2-BAC-1G', 'V2-BAC-1X', 'BAC-1.png', 0, 0, 0, 0);
INSERT INTO M_SA_Info (Series, SA_Segment, SA_Type, CntrllrID, CtrName_F, CtrName_G, CtrName_X, SA_Uname) VALUES
 ('V2', 1, 1, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA1'),
 ('V2', 2, 1, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA2'),
 ('V2', 3, 1, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA3'),
 ('V2', 1, 2, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA1'),
 ('V2', 2, 2, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA2'),
 ('V2', 3, 2, 30, 'V2-SA-1', 'V2-SA-1G', 'V2-SA-1X', 'SA3');
-- The construction settings the program writes into the project's installation folder on exit
-- (FileName.XML, ExportFlag) and reads back in update mode (ImportFlag); Inst_Output reads them too.
CREATE TABLE M_VRF_ProjectInst_List (
  [TableName] TEXT COLLATE NOCASE,
  [FileName] TEXT COLLATE NOCASE,
  [Order] TEXT COLLATE NOCASE,
  [ImportFlag] INT,
  [ExportFlag] INT
);
INSERT INTO M_VRF_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES
 ('D_VRF_System', 'Inst_D_VRF_System', 'VRF_Index, Series', 1, 1),
 ('D_VRF_Node', 'Inst_D_VRF_Node', 'VRF_Index, Series, Node_Index', 1, 1),
 ('D_Outdoor_VRF', 'Inst_D_Outdoor_VRF', 'VRF_Index, Series, Outdr_Index', 1, 1),
 ('D_NetConv_VRF', 'Inst_D_NetConv_VRF', 'VRF_Index, Series, Connect_Index', 1, 1),
 ('D_VRF_Controller', 'Inst_D_VRF_Controller', 'FormIndex, ControllerNo', 1, 1),
 ('D_VRF_Address', 'Inst_D_VRF_Address', 'Class, AddressKey', 1, 1),
 ('D_VRF_Reference', 'Inst_D_VRF_Reference', 'RefNo', 1, 1),
 ('D_SA_Set', 'Inst_D_SA_Set', 'xIndex', 1, 1),
 ('D_SA_Info', 'Inst_D_SA_Info', 'VRF_Index, SA_Segment, SA_Divide', 1, 1),
 ('D_SA_Node', 'Inst_D_SA_Node', 'VRF_Index, SA_Seqno', 1, 1),
 ('D_Output_Address', 'Inst_D_Output_Address', '', 1, 1),
 ('D_Wired', 'Inst_D_Wired', 'Series, Outdr_Index, CnectOrder', 1, 1);
-- The remote controller groups start from the loaded project's own (the design program's D_Wired),
-- copied as its units are; the groups F22 makes go on in Inst_D_Wired above.
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (9, 'VRF_', 'D_Wired', 'Series, Outdr_Index, CnectOrder', 'D_Wired');
-- The project's row and power lines, which the project file Inst_Const saves holds as the design program's does.
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES
 (10, 'VRF_', 'D_Project', 'xIndex', 'D_Project'),
 (11, 'VRF_', 'D_Project_Power', 'Material_Kind, Series, Type_No, Model_No', 'D_Project_Power'),
 (12, 'VRF_', 'D_Project_TtlPower', 'Series, Outdr_Type', 'D_Project_TtlPower');
-- The address list's legend: one row per address part, in the order of the list's address columns
-- (K-X: outdoor unit 4 parts, indoor unit 3, RB unit 2, controller 2, signal amplifier, Modbus,
-- network convertor), which the list heads by Unit and Meaning and lists below itself.
INSERT INTO M_VRF_AddressLegend (Head, No, Unit, Example, Part, Meaning, Digits, First, Remarks) VALUES
 (1, 1, 'Outdoor unit', '00-0-0-1', 1, 'System number', 2, '00', ''),
 (1, 2, 'Outdoor unit', '00-0-0-1', 2, 'Unit of the combination', 1, '0', ''),
 (1, 3, 'Outdoor unit', '00-0-0-1', 3, 'Units after the first', 1, '0', ''),
 (1, 4, 'Outdoor unit', '00-0-0-1', 4, 'Units of the combination', 1, '1', ''),
 (1, 5, 'Indoor unit', '00-00-0', 1, 'System number', 2, '00', ''),
 (1, 6, 'Indoor unit', '00-00-0', 2, 'Indoor unit number', 2, '00', ''),
 (1, 7, 'Indoor unit', '00-00-0', 3, 'Remote controller group', 1, '0', ''),
 (1, 8, 'RB unit', '00-00', 1, 'System number', 2, '00', ''),
 (1, 9, 'RB unit', '00-00', 2, 'RB unit number', 2, '00', ''),
 (1, 10, 'Controller', '00-00', 1, 'Controller number', 2, '00', ''),
 (1, 11, 'Controller', '00-00', 2, 'Number under its master', 2, '00', ''),
 (1, 12, 'Signal amplifier', '00', 1, 'Signal amplifier number', 2, '00', ''),
 (1, 13, 'Modbus', '00', 1, 'Modbus number', 2, '00', ''),
 (1, 14, 'Network convertor', '00', 1, 'System number', 2, '00', '');
-- The unit list of each VRF system's wiring document (Inst_Output): the abbreviations the wiring
-- diagrams label the units and controllers with, in two pairs of columns (a '2' ends the second
-- pair's names; the list prints the names without it).
INSERT INTO M_VRF_UnitNameList (No, Unit, Abbreviation, Unit2, Abbreviation2) VALUES
 (1, 'Outdoor unit', 'OU', 'Central controller', 'CC'),
 (2, 'Indoor unit', 'IU', 'Touch screen', 'TS'),
 (3, 'RB unit', 'RB', 'Remote controller', 'RC'),
 (4, 'Signal amplifier', 'SA', 'BACnet gateway', 'BAC'),
 (5, 'Pressure sensor kit', 'PSK', '', '');

-- VRF_Design.sql: rows the design program's report screen reads beside the catalogue of
-- VRF.sql (loaded after it by data/VRF.targets).
-- M_MaterialList: the kinds of the material list (T_MaterialList / T_Option.Material_Kind, as
-- PipingRecalc_Form writes them) in their display order, each named by a language row (ItemMsg_No);
-- the report's material list joins its lines to these kinds.
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (1, 28, 0, 1, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (2, 215, 0, 2, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (3, 60199, 0, 3, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (4, 2401, 0, 4, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (5, 7056, 0, 5, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (6, 7049, 0, 6, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (7, 7050, 0, 7, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (8, 7016, 0, 8, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (9, 38, 0, 9, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (10, 38, 0, 10, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (11, 60167, 0, 11, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (12, 60200, 0, 12, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (13, 7051, 0, 13, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (17, 7052, 0, 17, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (18, 7053, 0, 18, 1);
-- M_Language: the texts of the dialogs written from their callers (OKCancel_Form and the forms on it,
-- the report screen's kinds); texts that other rows already hold are read under those rows' numbers.
INSERT INTO M_Language (Msg_No, Message) VALUES (7001, 'Units');
INSERT INTO M_Language (Msg_No, Message) VALUES (7002, 'Names');
INSERT INTO M_Language (Msg_No, Message) VALUES (7003, 'Language');
INSERT INTO M_Language (Msg_No, Message) VALUES (7004, 'Use');
INSERT INTO M_Language (Msg_No, Message) VALUES (7005, 'Default');
INSERT INTO M_Language (Msg_No, Message) VALUES (7006, 'Indoor cooling temperature');
INSERT INTO M_Language (Msg_No, Message) VALUES (7007, 'Indoor heating temperature');
INSERT INTO M_Language (Msg_No, Message) VALUES (7008, 'Outdoor cooling temperature');
INSERT INTO M_Language (Msg_No, Message) VALUES (7009, 'Outdoor heating temperature');
INSERT INTO M_Language (Msg_No, Message) VALUES (7010, 'OA unit cooling DBT');
INSERT INTO M_Language (Msg_No, Message) VALUES (7011, 'OA unit cooling RH');
INSERT INTO M_Language (Msg_No, Message) VALUES (7012, 'OA unit heating DBT');
INSERT INTO M_Language (Msg_No, Message) VALUES (7013, 'Safety factor');
INSERT INTO M_Language (Msg_No, Message) VALUES (7014, 'Brand header');
INSERT INTO M_Language (Msg_No, Message) VALUES (7015, 'Blank header');
INSERT INTO M_Language (Msg_No, Message) VALUES (7016, 'Header');
INSERT INTO M_Language (Msg_No, Message) VALUES (7017, 'Mandatory');
INSERT INTO M_Language (Msg_No, Message) VALUES (7018, 'Discontinued');
INSERT INTO M_Language (Msg_No, Message) VALUES (7019, 'User option {0}');
INSERT INTO M_Language (Msg_No, Message) VALUES (7020, 'Middle group');
INSERT INTO M_Language (Msg_No, Message) VALUES (7021, 'Small group');
INSERT INTO M_Language (Msg_No, Message) VALUES (7024, 'User option output');
INSERT INTO M_Language (Msg_No, Message) VALUES (7025, 'Lowest underground');
INSERT INTO M_Language (Msg_No, Message) VALUES (7026, 'Floor...');
INSERT INTO M_Language (Msg_No, Message) VALUES (7027, 'Add room');
INSERT INTO M_Language (Msg_No, Message) VALUES (7028, 'Remove room');
INSERT INTO M_Language (Msg_No, Message) VALUES (7029, 'Room temperature to the indoor unit');
INSERT INTO M_Language (Msg_No, Message) VALUES (7030, 'RB');
INSERT INTO M_Language (Msg_No, Message) VALUES (7031, 'Folder');
INSERT INTO M_Language (Msg_No, Message) VALUES (7032, 'Cooling DBT');
INSERT INTO M_Language (Msg_No, Message) VALUES (7033, 'Blow-out (cooling)');
INSERT INTO M_Language (Msg_No, Message) VALUES (7034, 'Heating DBT');
INSERT INTO M_Language (Msg_No, Message) VALUES (7035, 'Blow-out (heating)');
INSERT INTO M_Language (Msg_No, Message) VALUES (7036, 'Blow-out DBT/WBT');
INSERT INTO M_Language (Msg_No, Message) VALUES (7037, 'RB {0} ports');
INSERT INTO M_Language (Msg_No, Message) VALUES (7038, 'Port {0} is taken twice.');
INSERT INTO M_Language (Msg_No, Message) VALUES (7041, 'Material list');
INSERT INTO M_Language (Msg_No, Message) VALUES (7042, 'Controllers');
INSERT INTO M_Language (Msg_No, Message) VALUES (7043, 'User options');
INSERT INTO M_Language (Msg_No, Message) VALUES (7044, 'User options (outdoor unit)');
INSERT INTO M_Language (Msg_No, Message) VALUES (7045, 'Apply');
INSERT INTO M_Language (Msg_No, Message) VALUES (7046, 'DX kit (indoor unit)');
INSERT INTO M_Language (Msg_No, Message) VALUES (7047, 'DX kit (outdoor unit)');
INSERT INTO M_Language (Msg_No, Message) VALUES (7048, 'Import from Excel');
INSERT INTO M_Language (Msg_No, Message) VALUES (7049, 'Branch kit');
INSERT INTO M_Language (Msg_No, Message) VALUES (7050, 'Branch pipe');
INSERT INTO M_Language (Msg_No, Message) VALUES (7051, 'Branch box');
INSERT INTO M_Language (Msg_No, Message) VALUES (7052, 'Reducer');
INSERT INTO M_Language (Msg_No, Message) VALUES (7053, 'Tee');
INSERT INTO M_Language (Msg_No, Message) VALUES (7056, 'Pipe');
-- M_Language_Map: the report screen's title (display 6, kind 0) and its kinds (kind 1, group 1, CF_Report's
-- report numbers).
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 0, 1, 1, 60083, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 1, 7041, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 2, 60188, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 3, 60197, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 4, 60116, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 5, 7042, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 6, 7043, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (6, 1, 1, 7, 7044, 0, 0);
-- The report lists' column headers (display 6, kind 2, group = the report number, xIndex = column;
-- UnitNo1/UnitNo2 the unit kinds of MakeReportUnit): material list, indoor units (21, 22: the V2 OA units'
-- inside temperatures), outdoor units, options, controllers; the lists showed their column names.
INSERT INTO M_Language (Msg_No, Message) VALUES (7060, 'Item'), (7061, 'Remarks 1'), (7062, 'Remarks 2'), (7063, 'EER'),
 (7064, 'EER 2'), (7065, 'COP'), (7066, 'COP 2'), (7067, 'MFA'), (7068, 'Dimensions (WxHxD)'), (7069, 'Weight');
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES
 (6, 2, 1, 1, 7060, 0, 0), (6, 2, 1, 2, 60013, 0, 0), (6, 2, 1, 3, 60078, 0, 0), (6, 2, 1, 4, 60020, 0, 0), (6, 2, 1, 5, 7061, 0, 0),
 (6, 2, 1, 6, 7062, 0, 0),
 (6, 2, 2, 1, 60018, 0, 0), (6, 2, 2, 2, 60011, 0, 0), (6, 2, 2, 3, 60013, 0, 0), (6, 2, 2, 4, 917, 6, 0), (6, 2, 2, 5, 919, 6, 0),
 (6, 2, 2, 6, 60090, 3, 8), (6, 2, 2, 7, 60093, 6, 0), (6, 2, 2, 8, 60094, 6, 0), (6, 2, 2, 9, 60095, 6, 0), (6, 2, 2, 10, 60096, 6, 0),
 (6, 2, 2, 11, 60092, 3, 0), (6, 2, 2, 12, 60097, 6, 0), (6, 2, 2, 13, 60098, 6, 0), (6, 2, 2, 14, 60015, 4, 0), (6, 2, 2, 15, 21, 12, 0),
 (6, 2, 2, 16, 60016, 0, 0), (6, 2, 2, 17, 238, 0, 0), (6, 2, 2, 18, 7068, 7, 0), (6, 2, 2, 19, 7069, 10, 0), (6, 2, 2, 21, 60089, 3, 0),
 (6, 2, 2, 22, 60091, 3, 0),
 (6, 2, 3, 1, 60011, 0, 0), (6, 2, 3, 2, 60013, 0, 0), (6, 2, 3, 3, 60148, 0, 0), (6, 2, 3, 4, 7063, 0, 0), (6, 2, 3, 5, 7064, 0, 0),
 (6, 2, 3, 6, 7065, 0, 0), (6, 2, 3, 7, 7066, 0, 0), (6, 2, 3, 8, 60130, 15, 0), (6, 2, 3, 9, 917, 6, 0), (6, 2, 3, 10, 919, 6, 0),
 (6, 2, 3, 11, 63922, 3, 0), (6, 2, 3, 12, 46, 6, 0), (6, 2, 3, 13, 63923, 3, 0), (6, 2, 3, 14, 237, 6, 0), (6, 2, 3, 15, 238, 0, 0),
 (6, 2, 3, 16, 7067, 0, 0), (6, 2, 3, 17, 7068, 7, 0), (6, 2, 3, 18, 7069, 10, 0), (6, 2, 3, 19, 60128, 10, 0),
 (6, 2, 4, 1, 215, 0, 0), (6, 2, 4, 2, 7060, 0, 0), (6, 2, 4, 3, 60013, 0, 0), (6, 2, 4, 4, 60078, 0, 0), (6, 2, 4, 5, 60020, 0, 0),
 (6, 2, 4, 6, 7061, 0, 0), (6, 2, 4, 7, 7062, 0, 0),
 (6, 2, 5, 1, 7060, 0, 0), (6, 2, 5, 2, 60013, 0, 0), (6, 2, 5, 3, 60078, 0, 0), (6, 2, 5, 4, 60020, 0, 0), (6, 2, 5, 5, 7068, 7, 0),
 (6, 2, 5, 6, 7069, 10, 0);
-- The import dialog (ImPortExcel_Form: display 10, group 8): its title and buttons (kind 5) by the number in their names.
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 0, 8, 1, 7048, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 1, 60109, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 2, 60111, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 3, 60156, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 4, 60275, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 5, 60063, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 8, 60064, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 9, 60002, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 10, 60103, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 11, 7045, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 12, 60274, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 13, 7046, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (10, 5, 8, 14, 7047, 0, 0);
-- M_Digit_MaxMin: the piping screen's pipe length box (PipeLength_Form, display 3, group 2, item 1)
-- in metres and in feet.
INSERT OR IGNORE INTO M_Digit_MaxMin (DispNo, GroupNO, xIndex, Unit_CD, SubUnit_CD, MaxValue, MinValue) VALUES
 (3, 2, 1, 0, -1, 300, 0), (3, 2, 1, 1, -1, 980, 0);
-- The user options of an outdoor system (UserOption_InputForm, kind 2: large number 2): one middle
-- group with two small groups and their options, none mandatory.
INSERT INTO M_Uoption_Middle (Uoption_LNo, Uoption_MNo, Option_MMsg) VALUES (2, 1, 'Installation work');
INSERT INTO M_Uoption_Small (Uoption_LNo, Uoption_MNo, Uoption_SNo, Option_SMsg) VALUES (2, 1, 1, 'Drain'), (2, 1, 2, 'Electrical work');
INSERT INTO M_Uoption (Uoption_LNo, Uoption_MNo, Uoption_SNo, Uoption_No, Mondatory, Discon_Flg, Option_Msg) VALUES
 (2, 1, 1, 1, 0, 0, 'Drain pump kit'), (2, 1, 1, 2, 0, 0, 'Drain hose 5 m'), (2, 1, 2, 1, 0, 0, 'Power supply breaker');
-- Licence_Form kind 3 (CommonModule.Disp_InstIF_Alarm): the installed data differs from the design.
INSERT INTO M_Language (Msg_No, Message) VALUES (7054, 'The installation data differs from this design (an indoor or outdoor unit or an RB connection has changed). The installation data has been deleted: make the installation settings again.');
INSERT INTO M_Language (Msg_No, Message) VALUES (7055, 'Installation data');
-- The update question (Update_Form by kind: 0 the program update, 1 the data download).
INSERT INTO M_Language (Msg_No, Message) VALUES (7081, 'Update the program now? The program closes and the updater starts.'),
 (7082, 'Download the latest data from the update server?');
-- M_FloorItem_Visible: the room grid's items (CF_RoomSetting.disp_DgvHeader: item n heads grid column n + 1,
-- after the number and the tick; 006's room grid column n - 1), named by their language rows (Msg_No -1: the
-- name the user gives, Item_Name) with the unit of their preference (PreferenceNo: 5 length, 6 capacity,
-- 3 temperature) or Item_Unit; item 12 (ASPP) stays hidden.
INSERT INTO M_Language (Msg_No, Message) VALUES (7057, 'Width'), (7058, 'Height'), (7059, 'Relative humidity');
INSERT INTO M_FloorItem_Visible (Item_Index, Item_Name, Item_Unit, Item_Visible, Msg_No, PreferenceNo, seqNo, Sub_CD) VALUES
 (1, '', '', 1, 230, 0, 1, 0), (2, '', '', 1, 121, 0, 2, 0), (3, '', '', 1, 60149, 5, 3, 0), (4, '', '', 1, 7057, 5, 4, 0),
 (5, '', '', 1, 7058, 5, 5, 0), (6, '', '', 1, 24, 6, 6, 0), (7, '', '', 1, 25, 6, 7, 0), (8, '', '', 1, 26, 6, 8, 0),
 (9, '', '', 1, 907, 3, 9, 0), (10, '', '%', 1, 7059, 0, 10, 0), (11, '', '', 1, 908, 3, 11, 0), (12, 'ASPP', '', 0, 0, 0, 12, 0),
 (13, 'Remarks 1', '', 1, -1, 0, 13, 0), (14, 'Remarks 2', '', 1, -1, 0, 14, 0), (15, 'Remarks 3', '', 1, -1, 0, 15, 0),
 (16, 'Remarks 4', '', 1, -1, 0, 16, 0), (17, 'Remarks 5', '', 1, -1, 0, 17, 0), (18, 'Remarks 6', '', 1, -1, 0, 18, 0),
 (19, 'Remarks 7', '', 1, -1, 0, 19, 0), (20, 'Remarks 8', '', 1, -1, 0, 20, 0);
-- User option 1/2 (UserOption_Form): the large group, whose number heads the list beside the middle group (7020),
-- small group (7021) and option (38) numbers.
INSERT INTO M_Language (Msg_No, Message) VALUES (7022, 'Large group');

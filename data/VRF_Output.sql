-- Texts of the installation output screen (006 F50_Output_Form, screen 50 of the language map):
-- its title and the texts of its controls (Kind: control kind, GroupNO 1, xIndex: the number in
-- the control's name), the output items (Kind 0, GroupNO 2, xIndex: the enum_Output_Node value)
-- and the message at the end of a run (Kind 0, GroupNO 3).
INSERT INTO M_Language (Msg_No, Message) VALUES (65001, 'Installation output');
INSERT INTO M_Language (Msg_No, Message) VALUES (65002, 'Output folder');
INSERT INTO M_Language (Msg_No, Message) VALUES (65003, 'Browse...');
INSERT INTO M_Language (Msg_No, Message) VALUES (65004, 'File name suffix');
INSERT INTO M_Language (Msg_No, Message) VALUES (65005, 'Series');
INSERT INTO M_Language (Msg_No, Message) VALUES (65006, 'Media');
INSERT INTO M_Language (Msg_No, Message) VALUES (65007, 'Excel');
INSERT INTO M_Language (Msg_No, Message) VALUES (65008, 'Word');
INSERT INTO M_Language (Msg_No, Message) VALUES (65009, 'PDF');
INSERT INTO M_Language (Msg_No, Message) VALUES (65010, 'Output items');
INSERT INTO M_Language (Msg_No, Message) VALUES (65011, 'Output');
INSERT INTO M_Language (Msg_No, Message) VALUES (65012, 'Menu');
INSERT INTO M_Language (Msg_No, Message) VALUES (65013, 'Address list');
INSERT INTO M_Language (Msg_No, Message) VALUES (65014, 'Wiring diagram');
INSERT INTO M_Language (Msg_No, Message) VALUES (65015, 'Transmission line');
INSERT INTO M_Language (Msg_No, Message) VALUES (65016, 'Power line');
INSERT INTO M_Language (Msg_No, Message) VALUES (65017, 'Transmission and power line');
INSERT INTO M_Language (Msg_No, Message) VALUES (65018, 'Wiring of the VRF system');
INSERT INTO M_Language (Msg_No, Message) VALUES (65019, 'The output is complete.');
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 1, 1, 65001, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 1, 1, 1, 65002, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 5, 1, 1, 65003, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 1, 1, 2, 65004, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 6, 1, 1, 65005, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 6, 1, 2, 65006, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 7, 1, 1, 65007, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 7, 1, 2, 65008, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 7, 1, 3, 65009, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 1, 1, 3, 65010, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 5, 1, 2, 65011, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 5, 1, 3, 65012, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 30, 65013, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 50, 65014, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 51, 65015, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 52, 65016, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 53, 65017, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 2, 54, 65018, 0, 0);
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (50, 0, 3, 1, 65019, 0, 0);

-- VRF_Design.sql: rows the design program's report screen reads beside the catalogue of
-- VRF.sql (loaded after it by data/VRF.targets).
-- M_MaterialList: the kinds of the material list (T_MaterialList / T_Option.Material_Kind, as
-- PipingRecalc_Form writes them) in their display order, each named by a language row (ItemMsg_No);
-- the report's material list joins its lines to these kinds.
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (1, 28, 0, 1, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (2, 215, 0, 2, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (3, 60195, 0, 3, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (4, 2401, 0, 4, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (5, 60104, 0, 5, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (6, 602, 0, 6, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (7, 602, 0, 7, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (8, 602, 0, 8, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (9, 38, 0, 9, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (10, 38, 0, 10, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (11, 60127, 0, 11, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (12, 201, 0, 12, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (13, 602, 0, 13, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (17, 602, 0, 17, 1);
INSERT INTO M_MaterialList (Material_Kind, ItemMsg_No, Msg_No, DispOrder, Est_Enable) VALUES (18, 602, 0, 18, 1);

-- The installation drawing's own tables and the files of <project>/Inst they are kept in
-- (005 XMLFileAccess.Write_ProjectInst_XMl, Program.UpdateMode_InstDraw): table, file, order,
-- read at start, written on save. Draw_D_Wire (the power lines with their boards and breakers)
-- and Draw_D_BaseImage (the floors' base pictures) are read and written by DrawData_Class.
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_Preference', 'Draw_D_Preference', 'xIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_FloorDraw', 'Draw_D_FloorDraw', 'FloorIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_RoomDraw', 'Draw_D_RoomDraw', 'FloorIndex, RoomIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_DrawItem', 'Draw_D_DrawItem', 'Layer, FloorIndex, RoomIndex, ItemIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_DrawText', 'Draw_D_DrawText', 'Layer, FloorIndex, RoomIndex, ItemIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_DrawImage', 'Draw_D_DrawImage', 'Layer, FloorIndex, RoomIndex, ItemIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_DrawPolygon', 'Draw_D_DrawPolygon', 'Layer, FloorIndex, RoomIndex, ItemIndex', 1, 1);
INSERT INTO M_DRW_ProjectInst_List (TableName, FileName, [Order], ImportFlag, ExportFlag) VALUES ('D_Powerline', 'Draw_D_Wire', 'BoardIndex, BreakerIndex', 0, 0);

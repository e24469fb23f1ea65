-- VRF.sql: the database of the VRF design suite, as plain SQL for SQLite.
-- The programs read it through the Jet OLE DB stand-in (stubs/JetOleDb), which opens the SQLite
-- file named by "Data Source" in their Jet connection string (the .mdb path from the ini settings).
-- It holds every table and column that the given SQL and the DataRow reads of query results
-- name, the saved queries (Q_*) as views, and a small sample catalogue. Columns are typed loosely:
-- INT, DOUBLE, TEXT (compared without case, as Jet does) and BIT (Yes/No, read as Boolean).
-- Made into the .mdb-named files by data/VRF.targets (or: sqlite3 bin/VRF.mdb < data/VRF.sql).

CREATE TABLE D_BasicInfo ([xIndex] INT, [Master_Info] INT, [Use_OtherCmpny_Data] INT, [Use_OtherCmpny_Sim] INT, [Tax_Div] INT, [Delivery_Pos] TEXT COLLATE NOCASE, [Delivery_date] TEXT COLLATE NOCASE, [Payment_Condition] TEXT COLLATE NOCASE, [Expiry_Date] TEXT COLLATE NOCASE, [Remarks] TEXT COLLATE NOCASE, [Tax_rate] DOUBLE, [Rounding] INT, [LCID] INT, [Decimal_PointNumber] INT, [Inputformat] INT, [cmp_Name] TEXT COLLATE NOCASE, [cmp_ZipCode] TEXT COLLATE NOCASE, [cmp_Address] TEXT COLLATE NOCASE, [cmp_Phone] TEXT COLLATE NOCASE, [cmp_Fax] TEXT COLLATE NOCASE, [cmp_url] TEXT COLLATE NOCASE, [Logo_Path] TEXT COLLATE NOCASE, [Discount_Limit] DOUBLE, [Discount_Limit_Lock] INT, [OutdrSepaName] INT, [Currency_No] INT, [Remarks2] TEXT COLLATE NOCASE, [Remarks3] TEXT COLLATE NOCASE);
CREATE TABLE D_ConnectInfo (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Sum_INDR_ModelCD_Hor] DOUBLE,
  [CnectOrder] INT,
  [Dan] INT,
  [DanInfo] INT,
  [HdrInfo] INT,
  [SPInfo] INT,
  [Sum_INDR_ModelCD_Ver] DOUBLE
);
CREATE TABLE D_ConnectRBInfo (
  [Outdr_Index] INT,
  [CnectOrder] INT,
  [Series] TEXT COLLATE NOCASE,
  [RBInfo] INT
);
CREATE TABLE D_Controllers (
  [Series] TEXT COLLATE NOCASE,
  [CntrllrID] INT,
  [CntrllrNos] INT,
  [PrtctFlag] INT
);
CREATE TABLE D_CurrentInfo (
  [Item_Kind] INT,
  [Int_Item] INT,
  [Str_Item] TEXT COLLATE NOCASE,
  [Dbl_Item] DOUBLE
);
CREATE TABLE D_DrawCheckItem (
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [CheckCategory] INT,
  [CheckKind] INT,
  [CheckNo] INT,
  [CheckItem] TEXT,
  [Limit] DOUBLE,
  [Calculated] DOUBLE,
  [Status] INT
);
CREATE TABLE D_DrawCheckList (
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Status_P] INT,
  [Status_WT] INT,
  [Status_WP] INT
);
CREATE TABLE D_DrawCheckMaterials (
  [Series] TEXT COLLATE NOCASE,
  [Outdoor_Index] INT,
  [Kind] INT,
  [Nos] INT,
  [Length] DOUBLE
);
CREATE TABLE D_DrawImage (
  [Layer] INT,
  [FloorIndex] INT,
  [RoomIndex] INT,
  [ItemIndex] INT,
  [Kind] INT,
  [Delete] INT,
  [ImageType] INT,
  [X_St] INT,
  [Y_St] INT,
  [Image_File] TEXT COLLATE NOCASE,
  [Image_Ratio] DOUBLE,
  [Org_Width] DOUBLE,
  [Org_Height] DOUBLE,
  [RotateNo] INT,
  [RotateImage_File] TEXT COLLATE NOCASE,
  [Zoom_Ratio] DOUBLE
);
CREATE TABLE D_DrawItem (
  [Layer] INT,
  [FloorIndex] INT,
  [RoomIndex] INT,
  [ItemIndex] INT,
  [UndoLinkIndex] INT,
  [RedoLinkIndex] INT,
  [Kind] INT,
  [ObjectID] INT,
  [DrawStatus] INT,
  [Detail] INT,
  [Delete] INT,
  [Select] INT,
  [X_St] INT,
  [Y_St] INT,
  [X_Ed] INT,
  [Y_Ed] INT,
  [Width] DOUBLE,
  [Height] DOUBLE,
  [LineColorIdx] INT,
  [LineWidthIdx] INT,
  [LineStyleIdx] INT,
  [FillColorIdx] INT,
  [FillStyleIdx] INT,
  [Transparency] INT,
  [Angle] DOUBLE,
  [Pre_X_St] INT,
  [Pre_Y_St] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdoor_Index] INT,
  [UnitInfo1] INT,
  [UnitInfo2] INT,
  [HrFlag] INT,
  [fValue1] DOUBLE,
  [fValue2] DOUBLE,
  [fValue3] DOUBLE,
  [iValue1] INT,
  [iValue2] INT,
  [iValue3] INT,
  [sValue1] TEXT COLLATE NOCASE,
  [sValue2] TEXT COLLATE NOCASE,
  [sValue3] TEXT COLLATE NOCASE,
  [From_FloorIndex] INT,
  [From_ItemIndex] INT,
  [To_FloorIndex] INT,
  [To_ItemIndex] INT,
  [PointCount] INT
);
CREATE TABLE D_DrawPolygon (
  [Layer] INT,
  [FloorIndex] INT,
  [RoomIndex] INT,
  [ItemIndex] INT,
  [Kind] INT,
  [Delete] INT,
  [PointCount] INT,
  [Zahyo] TEXT COLLATE NOCASE
);
CREATE TABLE D_DrawText (
  [Layer] INT,
  [FloorIndex] INT,
  [RoomIndex] INT,
  [ItemIndex] INT,
  [Kind] INT,
  [Delete] INT,
  [Text] TEXT COLLATE NOCASE,
  [Text_X_St] INT,
  [Text_Y_St] INT,
  [Text_Width] DOUBLE,
  [Text_Height] DOUBLE,
  [Text_FrameColor] INT,
  [Text_FrameStyle] INT,
  [Text_ColorIndex] INT,
  [Text_Alignment] INT,
  [Font_Name] TEXT COLLATE NOCASE,
  [Font_Size] DOUBLE,
  [Font_Style] INT
);
CREATE TABLE D_DXK_CnctUnt (
  [INDR_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [FanAirFlow_L] DOUBLE,
  [FanAirFlow_H] DOUBLE,
  [Sp_Low] DOUBLE,
  [Sound_H] DOUBLE,
  [Sound_L] DOUBLE,
  [MCA] DOUBLE,
  [Dimention_W] TEXT COLLATE NOCASE,
  [Dimention_H] TEXT COLLATE NOCASE,
  [Dimention_L] TEXT COLLATE NOCASE,
  [Weight] INT,
  [Sp_High] DOUBLE,
  [Power] DOUBLE
);
CREATE TABLE D_Est_DispInfo ([ItemNo] INT, [Mainte_disp] INT, [Estimete_disp] INT, [Estimete_Out] INT, [Remarks] TEXT COLLATE NOCASE, [Lock] INT);
CREATE TABLE D_Est_Header_Footer (
  xIndex INT
);
CREATE TABLE D_Est_Lock (
  [User_Index] INT
);
CREATE TABLE D_Est_Out_PWD (
  [User_Index] INT
);
CREATE TABLE D_Est_UnitPrice (
  [Currency_No] INT,
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [MDB_Kind] INT,
  [Unit_ID] TEXT COLLATE NOCASE,
  [Model_Name] TEXT COLLATE NOCASE,
  [Type_Name] TEXT COLLATE NOCASE,
  [Custun_Code] TEXT COLLATE NOCASE,
  [Family_Name] TEXT COLLATE NOCASE,
  [Remarks] TEXT COLLATE NOCASE,
  [Unit_Price0] DOUBLE,
  [Discount_Rate0] DOUBLE,
  [Discount_amount0] DOUBLE,
  [Price0] DOUBLE,
  [Unit_Price1] DOUBLE,
  [Discount_Rate1] DOUBLE,
  [Discount_amount1] DOUBLE,
  [Price1] DOUBLE,
  [Unit_Price2] DOUBLE,
  [Discount_Rate2] DOUBLE,
  [Discount_amount2] DOUBLE,
  [Price2] DOUBLE,
  [Unit_Price3] DOUBLE,
  [Discount_Rate3] DOUBLE,
  [Discount_amount3] DOUBLE,
  [Price3] DOUBLE,
  [Unit_Price4] DOUBLE,
  [Discount_Rate4] DOUBLE,
  [Discount_amount4] DOUBLE,
  [Price4] DOUBLE,
  [Unit_Price5] DOUBLE,
  [Discount_Rate5] DOUBLE,
  [Discount_amount5] DOUBLE,
  [Price5] DOUBLE,
  [Discon_Flg] INT,
  [disp_Series] TEXT COLLATE NOCASE,
  [SrchKy1] TEXT COLLATE NOCASE,
  [SrchKy2] TEXT COLLATE NOCASE,
  [SrchKy3] TEXT COLLATE NOCASE
);
CREATE TABLE D_Estination (
  [Series] TEXT COLLATE NOCASE,
  [MDB_Kind] INT,
  [Material_Kind] INT,
  [Unit_ID] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Quantity] DOUBLE,
  [Price] DOUBLE,
  [Discount_amount] DOUBLE,
  [Model_Name] TEXT COLLATE NOCASE,
  [Type_Name] TEXT COLLATE NOCASE,
  [Custun_Code] TEXT COLLATE NOCASE,
  [Family_Name] TEXT COLLATE NOCASE,
  [Remarks] TEXT COLLATE NOCASE,
  [Unit_Price] DOUBLE,
  [Discount_Rate] DOUBLE,
  [Tax] DOUBLE,
  [disp_Series] TEXT COLLATE NOCASE,
  [Piping] INT
);
CREATE TABLE D_Floor (
  [FloorIndex] INT,
  [FloorName] TEXT COLLATE NOCASE,
  [Ceilling_Height] DOUBLE,
  [Floor_Height] DOUBLE,
  [LowestUnder] INT
);
CREATE TABLE D_FloorDraw (
  [FloorIndex] INT,
  [FloorName] TEXT COLLATE NOCASE,
  [FloorImageFile] TEXT COLLATE NOCASE,
  [LabelFileName] TEXT COLLATE NOCASE,
  [Ceiling_Height] DOUBLE,
  [Floor_Height] DOUBLE,
  [Picture_Size] INT,
  [Picture_Direction] INT,
  [Picture_Resolution] INT,
  [Rotate_Angle] INT,
  [Floor_Scale] DOUBLE,
  [Floor_Zoom] DOUBLE
);
CREATE TABLE D_Indoor (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [INDR_Index] INT,
  [CnectOrder] INT,
  [INDR_UName] TEXT COLLATE NOCASE,
  [INDR_Model] INT,
  [FutureFlag] INT,
  [RC1_Type] INT,
  [RC2_Type] INT,
  [CHFlag] INT,
  [CUnt_PictNo] INT,
  [Rer_SC] DOUBLE,
  [Name_Index] INT,
  [INDR_Comment] TEXT COLLATE NOCASE,
  [Indr_Status] INT,
  [MA_Flag] INT,
  [Temp_H] DOUBLE,
  [Temp_C] DOUBLE,
  [RHumidity] DOUBLE,
  [Req_TC] DOUBLE,
  [Req_SC] DOUBLE,
  [Req_HC] DOUBLE,
  [AirFlow] DOUBLE,
  [Pressure] DOUBLE,
  [Aperture_Ratio] DOUBLE,
  [Rer_TC] DOUBLE,
  [Rer_HC] DOUBLE,
  [Act_TC] DOUBLE,
  [Act_SC] DOUBLE,
  [Act_HC] DOUBLE,
  [DXK_HtExchng] DOUBLE,
  [Idx_Inside_H] INT,
  [Discg_DBT_C] DOUBLE,
  [Discg_WBT_C] DOUBLE,
  [Discg_DBT_H] DOUBLE,
  [Idx_Inside_C] INT,
  [Level_ID] INT,
  [CUnt_Model] TEXT COLLATE NOCASE,
  [PercialFlg] INT
);
CREATE TABLE D_IndoorPipe (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Dan] INT,
  [Plength] DOUBLE,
  [CnectOrder] INT,
  [Plength_ft] TEXT COLLATE NOCASE
);
CREATE TABLE D_IndoorPipe_DX (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [CnectOrder] INT,
  [Plength_1] DOUBLE,
  [Plength_2] DOUBLE,
  [Plength_3] DOUBLE,
  [Plength_4] DOUBLE
);
CREATE TABLE D_IndoorRBPipe (
  [Series] TEXT COLLATE NOCASE
);
CREATE TABLE D_IndrOption (
  [INDR_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Optn_Kind] INT,
  [Nos] INT,
  [Optn_ID] INT
);
CREATE TABLE D_NetConv_VRF (
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Connect_Index] INT,
  [NetConv_Index] INT,
  [Convertor_Name] TEXT COLLATE NOCASE,
  [NetConv_Status] INT
);
CREATE TABLE D_Network (
  [Series] TEXT COLLATE NOCASE,
  [NetW_Index] INT,
  [NetW_ExtnNo] INT,
  [CntrllrID] INT,
  [NetW_Status] INT,
  [RC1_Type] INT,
  [RC2_Type] INT,
  [CentralController] DOUBLE,
  [xNetW_Name] TEXT COLLATE NOCASE,
  [xCntrllr_Name] TEXT COLLATE NOCASE
);
CREATE TABLE D_NetworkDetail (
  [Series] TEXT COLLATE NOCASE,
  [NetW_Index] INT,
  [Cnct_Index] INT,
  [InOutDr_Index] INT
);
CREATE TABLE D_Operator (
  [xIndex] INT,
  [Operator] TEXT COLLATE NOCASE,
  [Estimation] DOUBLE
);
CREATE TABLE D_Outdoor (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_UName] TEXT COLLATE NOCASE,
  [Outdr_Status] INT,
  [Outdr_Model] INT,
  [Outdr_Type] INT,
  [Refrigerant] TEXT COLLATE NOCASE,
  [PipeInFlg] INT,
  [DispOrder] INT,
  [ActPLength] DOUBLE,
  [WiredAuto] INT,
  [ActualPipe] DOUBLE,
  [MA_Flag] INT,
  [PercialFlg] INT,
  [Parcial_C] INT,
  [Parcial_H] INT,
  [HeightDiff] DOUBLE,
  [ActPLength_ft] TEXT COLLATE NOCASE,
  [HeightDiff_ft] TEXT COLLATE NOCASE,
  [Position] INT,
  [realActPLength] DOUBLE,
  [SlmPPFlg] INT,
  [DelFlag] INT,
  [Outdr_Comment] TEXT COLLATE NOCASE,
  [SlmSuccess] INT,
  [SlmActPLength] DOUBLE,
  [SlmAppFlg] INT,
  [PermissionRate] DOUBLE,
  [ActConnect] DOUBLE,
  [Connect] DOUBLE,
  [Temp_C] DOUBLE,
  [PrtectFlag] INT,
  [PermissionKind] INT,
  [Temp_H] DOUBLE,
  [OAU_CntPct] TEXT COLLATE NOCASE,
  [Shut_Off_Valve_Kind] INT,
  [IndoorParcial_C] DOUBLE,
  [IndoorParcial_H] DOUBLE,
  [Rer_TC] DOUBLE,
  [Rer_SC] DOUBLE,
  [Rer_HC] DOUBLE,
  [ActCapa_C] DOUBLE,
  [ActCapa_SC] DOUBLE,
  [ActCapa_H] DOUBLE,
  [stopNos] INT,
  [IndrTemp_C] DOUBLE,
  [IndrTemp_H] DOUBLE,
  [Act_IndrTC] DOUBLE,
  [Act_IndrSC] DOUBLE,
  [Act_IndrHC] DOUBLE,
  [PC_Coeff] DOUBLE,
  [PH_Coeff] DOUBLE,
  [Rer_IndrTC] DOUBLE,
  [Rer_IndrSC] DOUBLE,
  [Rer_IndrHC] DOUBLE
);
CREATE TABLE D_Outdoor_VRF (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [NetConv_Index] INT,
  [VRF_Index] INT
);
CREATE TABLE D_OutdoorPipe (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [CnectOrder] INT,
  [PlengthA] DOUBLE,
  [PlengthB] DOUBLE,
  [PlengthA_ft] TEXT COLLATE NOCASE,
  [PlengthB_ft] TEXT COLLATE NOCASE
);
CREATE TABLE D_OutdrOption (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Kind] INT,
  [SeqNo] INT,
  [Optn_ID] INT,
  [Nos] INT
);
CREATE TABLE D_OutdtIndrTotal (
  [Outdr_Index] INT,
  [Indr_Index] INT,
  [Indr_Model] INT,
  [Plength] DOUBLE,
  [Plength_ft] DOUBLE
);
CREATE TABLE D_Output_Address (
  [No] INTEGER PRIMARY KEY,
  [VRF system] INT,
  [Item] TEXT COLLATE NOCASE,
  [Name] TEXT COLLATE NOCASE,
  [Model] TEXT COLLATE NOCASE,
  [Outdoor combination] TEXT COLLATE NOCASE,
  [Floor] TEXT COLLATE NOCASE,
  [Room] TEXT COLLATE NOCASE,
  [Comment] TEXT COLLATE NOCASE,
  [Address] TEXT COLLATE NOCASE
);
CREATE TABLE D_Powerboard (
  [BoardIndex] INT
);
CREATE TABLE D_Powerbreaker (
  [BoardIndex] INT,
  [BreakerIndex] INT
);
CREATE TABLE D_Powerline (
  [Layer] INT,
  [FloorIndex] INT,
  [RoomIndex] INT,
  [ItemIndex] INT,
  [Kind] INT,
  [BoardIndex] INT,
  [BreakerIndex] INT,
  [Series] TEXT COLLATE NOCASE,
  [OutdoorIndex] INT,
  [UnitInfo1] INT,
  [UnitInfo2] INT
);
CREATE TABLE D_Preference (
  [xIndex] INT,
  [Ceiling_Height] TEXT COLLATE NOCASE,
  [Floor_Height] TEXT COLLATE NOCASE,
  [Grid_Use] INT,
  [Grid_Width] INT,
  [Picture_Size] INT,
  [Picture_Direction] INT,
  [Picture_Resolution] INT
);
CREATE TABLE D_Project (
  [xIndex] INT,
  [voltage] INT,
  [NewPrjct] INT,
  [SysVersion] TEXT COLLATE NOCASE,
  [PRJ_Name] TEXT COLLATE NOCASE,
  [ManageNo] TEXT COLLATE NOCASE,
  [DeliveryDate] TEXT COLLATE NOCASE,
  [Remarks] TEXT COLLATE NOCASE,
  [Customer] TEXT COLLATE NOCASE,
  [Consultant] TEXT COLLATE NOCASE,
  [Construct] TEXT COLLATE NOCASE,
  [Installer] TEXT COLLATE NOCASE,
  [QuotationPrice] DOUBLE,
  [Revision] INT,
  [dsp_MCA] INT,
  [dsp_Cable] INT,
  [dsp_Breaker] INT,
  [dsp_Voltage] INT,
  [WiringPline] INT,
  [Altitude] DOUBLE,
  [ReducerKit] INT,
  [EditTime] DOUBLE
);
CREATE TABLE D_Project_Power (
  [UseFlg] INT,
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [MDB_Kind] INT,
  [Type_No] INT,
  [Model_No] TEXT COLLATE NOCASE,
  [Cable_Size] TEXT,
  [Cable_Size2] TEXT,
  [MFA] DOUBLE,
  [MFA2] DOUBLE,
  [PS] TEXT,
  [PS2] TEXT,
  [MCA] DOUBLE,
  [MCA2] DOUBLE,
  [Model_Name] TEXT,
  [Discon_Flg] INT
);
CREATE TABLE D_Room (
  [FloorIndex] INT,
  [RoomIndex] INT,
  [RoomName] TEXT COLLATE NOCASE,
  [Area] DOUBLE,
  [SafetyZone] DOUBLE,
  [Height] DOUBLE,
  [H0] DOUBLE,
  [ShutoffDeviceHeight] DOUBLE,
  [Length] INT,
  [Width] DOUBLE,
  [Temp_C] DOUBLE,
  [Temp_H] DOUBLE,
  [RHumidity] DOUBLE,
  [Volume] DOUBLE,
  [Rq_TC] DOUBLE,
  [Rq_SC] DOUBLE,
  [Rq_HC] DOUBLE,
  [ASPP] DOUBLE
);
CREATE TABLE D_RoomDraw (
  [FloorIndex] INT,
  [RoomIndex] INT,
  [RoomName] TEXT COLLATE NOCASE,
  [Area] DOUBLE,
  [SafetyZone] DOUBLE,
  [Height] DOUBLE,
  [H0] DOUBLE,
  [ShutoffDeviceHeight] DOUBLE,
  [Dimension] DOUBLE,
  [Length] DOUBLE,
  [Width] DOUBLE,
  [Temp_C] DOUBLE,
  [Temp_H] DOUBLE,
  [RHumidity] DOUBLE,
  [Rq_TC] DOUBLE,
  [Rq_SC] DOUBLE,
  [Rq_HC] DOUBLE,
  [ASPP] DOUBLE
);
CREATE TABLE D_RoomIndoor (
  [INDR_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [FloorIndex] INT,
  [RoomIndex] INT
);
CREATE TABLE D_SA_Info (
  [SA_Type] INT,
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [SA_Segment] INT,
  [SA_Divide] INT,
  [CntrllrID] INT,
  [SA_Uname] TEXT COLLATE NOCASE,
  [CtrName_F] TEXT COLLATE NOCASE,
  [CtrName_G] TEXT COLLATE NOCASE,
  [CtrName_X] TEXT COLLATE NOCASE,
  [SA_Comment] TEXT COLLATE NOCASE,
  [SA_Status] INT,
  [CntrllrNos] INT GENERATED ALWAYS AS (0) VIRTUAL
);
CREATE TABLE D_SA_Node (
  [SA_Segment] INT,
  [SA_Seqno] INT,
  [Series] TEXT COLLATE NOCASE,
  [VRF_Index] INT,
  [SA_Divide] INT,
  [CntrllrID] INT,
  [Outdr_Index] INT,
  [Outdr_Type] INT,
  [CnectOrder] INT,
  [Node_Index] INT,
  [Node_Kind] TEXT COLLATE NOCASE,
  [Node_Uname] TEXT COLLATE NOCASE,
  [Parent_Node_Uname] TEXT COLLATE NOCASE,
  [Node_Name_F] TEXT COLLATE NOCASE,
  [Node_Name_G] TEXT COLLATE NOCASE,
  [Node_Name_X] TEXT COLLATE NOCASE,
  [Unit_Count] INT,
  [Node_Status] INT
);
CREATE TABLE D_SA_Set (
  [xIndex] INT,
  [SA_Msg_Flag] INT,
  [SA_Sort_Mode] INT
);
CREATE TABLE D_ShutOff (
  [Outdr_Index] INT
);
CREATE TABLE D_Update (
  xIndex INT
);
CREATE TABLE D_UserOption (
  [Uoption_No] INT,
  [Uoption_SNo] INT,
  [Uoption_MNo] INT,
  [Uoption_LNo] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Nos] INT
);
CREATE TABLE D_VRF_Address (
  [AddressKey] TEXT COLLATE NOCASE,
  [Class] INT,
  [VRF_Index] INT,
  [OutdoorIndex] INT,
  [OutIn_Index] INT,
  [Address1] TEXT COLLATE NOCASE,
  [Address2] TEXT COLLATE NOCASE,
  [Address3] TEXT COLLATE NOCASE,
  [Address4] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [Item] TEXT COLLATE NOCASE,
  [Name] TEXT COLLATE NOCASE,
  [ModelNo] INT,
  [Model] TEXT COLLATE NOCASE,
  [OutdoorMS] TEXT COLLATE NOCASE
);
CREATE TABLE D_VRF_Controller (
  [FormIndex] INT,
  [ControllerNo] INT,
  [ControllerID] INT,
  [ControllerX] INT,
  [CtrlX_Sub] INT,
  [Comment] TEXT COLLATE NOCASE,
  [Accessory] TEXT COLLATE NOCASE,
  [VRF_Index] INT,
  [VRF_Name] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [OutdoorIndex] INT,
  [Level1Index] INT,
  [Level1Name] TEXT COLLATE NOCASE,
  [Level2Index] INT,
  [Level2Name] TEXT COLLATE NOCASE,
  [Level3Index] INT,
  [Level3Name] TEXT COLLATE NOCASE,
  [IsCheck] INT
);
CREATE TABLE D_VRF_Excluded (
  xIndex INT,
  [Series] TEXT COLLATE NOCASE,
  [Optn_ID] INT
);
CREATE TABLE D_VRF_Node (
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Node_Index] INT,
  [Node_Kind] TEXT COLLATE NOCASE,
  [Node_Status] INT,
  [Level_H] INT,
  [Outdr_Index] INT,
  [NetConv_Index] INT,
  [Outdr_Model] INT,
  [Outdr_UName] TEXT COLLATE NOCASE,
  [OutDR_Name_F] TEXT COLLATE NOCASE,
  [OutDR_Name_G] TEXT COLLATE NOCASE,
  [OutDR_Name_X] TEXT COLLATE NOCASE,
  [Convertor_Name] TEXT COLLATE NOCASE
);
CREATE TABLE D_VRF_Reference (
  [RefNo] INT,
  [RefValue] INT,
  [RefText] TEXT COLLATE NOCASE,
  [Remarks] TEXT COLLATE NOCASE
);
CREATE TABLE D_VRF_System (
  [VRF_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [VRF_Name] TEXT COLLATE NOCASE,
  [VRF_Comment] TEXT COLLATE NOCASE,
  [Lon] INT,
  [VRF_Status] INT,
  [PrtectFlag] INT,
  [NetConv_Sum] DOUBLE,
  [SA_Segment_Sum] INT
);
CREATE TABLE D_Wired (
  [Series] TEXT COLLATE NOCASE,
  [CnectOrder] INT,
  [Outdr_Index] INT,
  [RCGrNo] INT
);
CREATE TABLE M_AirFlow_Coeff (
  [INDR_Model] INT,
  [Level_ID] INT,
  [AirFlow] DOUBLE,
  [Sound] DOUBLE,
  [AirFlow_Coeff_C] DOUBLE,
  [AirFlow_Coeff_H] DOUBLE
);
CREATE TABLE M_AirFlow_Level (
  [Msg_No] INT,
  [Level_ID] INT,
  [DispOrder] INT
);
CREATE TABLE M_Altitude (
  [AF] DOUBLE,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [Halt] DOUBLE
);
CREATE TABLE M_AutoSelect_Option (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [Optn_Kind] INT,
  [Selection_Kind] INT,
  [Selection_ID] INT
);
CREATE TABLE M_Available_Series (
  [District] INT,
  [Series] TEXT COLLATE NOCASE,
  [Msg_No] INT,
  [Pict_FileName] TEXT COLLATE NOCASE
);
CREATE TABLE M_BrandControl (
  xIndex INT
);
CREATE TABLE M_BrcPPChange_FM (
  [INDR_ModelCD] DOUBLE,
  [HC_Kind] INT,
  [PipeLength] DOUBLE,
  [ChngRate] DOUBLE
);
CREATE TABLE M_Building (
  [Msg_No] INT,
  [Building_ID] INT,
  [DispOrder] INT
);
CREATE TABLE M_C1OuterCapaRevice (
  [OutDR_Model] INT,
  [Outdr_Temp_C] DOUBLE,
  [Coeff_C1] DOUBLE,
  [specialTempzone] DOUBLE,
  [Pw_Consumption] DOUBLE
);
CREATE TABLE M_C2OuterCapaRevice (
  [Outdr_Temp_C] DOUBLE,
  [OutDR_Model] INT,
  [Connect] DOUBLE,
  [Coeff_C2] DOUBLE
);
CREATE TABLE M_Category (
  [Category] TEXT COLLATE NOCASE,
  [SubCategory] TEXT COLLATE NOCASE,
  [FurtherSubcategory] TEXT COLLATE NOCASE,
  [Code] INT,
  [Value] TEXT COLLATE NOCASE
);
CREATE TABLE M_Config (
  [Config_No] INT,
  [Conf_Val1] TEXT COLLATE NOCASE,
  [Conf_Val2] TEXT COLLATE NOCASE,
  [Conf_Val3] TEXT COLLATE NOCASE
);
CREATE TABLE M_Connect_Low (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [INDR_Type] INT,
  [LowLimit] DOUBLE
);
CREATE TABLE M_Connectin_Default (
  [OutDR_Model] INT,
  [INDR_Model_R1] INT,
  [INDR_Model_R2] INT,
  [INDR_Model_R3] INT,
  [INDR_Model_R4] INT,
  [INDR_Model_R5] INT,
  [INDR_Model_R6] INT
);
CREATE TABLE M_Connectin_NG (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Model_R1] DOUBLE,
  [INDR_Model_R2] DOUBLE,
  [INDR_Model_R3] DOUBLE,
  [OutDR_Model] INT,
  [CombinationNo] INT
);
CREATE TABLE M_Connectin_Pattern (
  [OutDR_Model] INT,
  [INDR_ModelCD_R6] DOUBLE,
  [INDR_ModelCD_R5] DOUBLE,
  [INDR_ModelCD_R4] DOUBLE,
  [INDR_ModelCD_R3] DOUBLE,
  [INDR_ModelCD_R2] DOUBLE,
  [CombinationNo] INT,
  [INDR_ModelCD_R1] DOUBLE,
  [EachPipe_Max] DOUBLE,
  [EachPipe_Min] DOUBLE,
  [TotalPipe_Max] DOUBLE,
  [TotalPipe_Min] DOUBLE,
  [Combination_NG] TEXT COLLATE NOCASE,
  [Port_R1] INT,
  [Port_R2] INT,
  [Port_R3] INT,
  [Port_R4] INT,
  [Port_R5] INT,
  [Port_R6] INT
);
CREATE TABLE M_Connectin_Simulation (
  [OutDR_Model] INT,
  [SeqNo] INT
);
CREATE TABLE M_ConnectRestrict (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Type] INT,
  [Cnect_Restrct] INT,
  [Mixed_Restrict] INT,
  [Connect] DOUBLE,
  [Outdr_TmpHiLmt_C] DOUBLE,
  [RoomTempWBTLmt_C] DOUBLE,
  [RoomTempDBTLmt_H] DOUBLE,
  [MixedLimit] DOUBLE
);
CREATE TABLE M_Controller (
  [Msg_No] INT,
  [btnMsg_No] INT,
  [Series] TEXT COLLATE NOCASE,
  [CntrllrID] INT,
  [CtrName_F] TEXT COLLATE NOCASE,
  [CtrName_G] TEXT COLLATE NOCASE,
  [CtrName_X] TEXT COLLATE NOCASE,
  [SubID] INT,
  [Dimention] TEXT COLLATE NOCASE,
  [Dimention_inch] TEXT COLLATE NOCASE,
  [Weight] INT,
  [AutoCalc] DOUBLE,
  [DispOrder] INT,
  [FormatKind] INT,
  [AccessoryID] INT,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [xLength] INT,
  [MaxValue] DOUBLE,
  [MinValue] DOUBLE
);
CREATE TABLE M_Controller_Mlt (
  [Series] TEXT COLLATE NOCASE,
  [CtrName_F] TEXT COLLATE NOCASE,
  [CntrllrID] INT,
  [CtrName_G] TEXT COLLATE NOCASE,
  [CtrName_X] TEXT COLLATE NOCASE,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [AccessoryID] INT,
  [AccessoryID2] INT,
  [AccessoryID3] INT,
  [AccessoryID4] INT
);
CREATE TABLE M_Controller_Spec (
  [Msg_No] INT,
  [CntrllrID] INT,
  [Series] TEXT COLLATE NOCASE,
  [DispOrder] INT
);
CREATE TABLE M_CultureInfo (
  [DispOrder] INT,
  [LCID] INT,
  [DispCurrency] TEXT COLLATE NOCASE
);
CREATE TABLE M_DataStatus (
  [Msg_No] INT,
  [Kind] INT,
  [xNo] TEXT COLLATE NOCASE
);
CREATE TABLE M_Default_BranchBox (
  [Series] TEXT COLLATE NOCASE,
  [IndoorNos] INT,
  [BranchBox1_Way] INT,
  [BranchBox2_Way] INT,
  [BranchBox3_Way] INT,
  [BranchBox1_IndrNos] INT,
  [BranchBox2_IndrNos] INT,
  [BranchBox3_IndrNos] INT
);
CREATE TABLE M_Default_Indoor (
  [Series] TEXT COLLATE NOCASE,
  [Idx_Inside_C] INT,
  [Idx_Inside_H] INT,
  [OAU_DBT_C] DOUBLE,
  [OAU_RH_C] DOUBLE,
  [OAU_DBT_H] DOUBLE,
  [Temp_C] DOUBLE,
  [Temp_H] DOUBLE
);
CREATE TABLE M_Default_Outdoor (
  [Series] TEXT COLLATE NOCASE,
  [Temp_C] DOUBLE,
  [Temp_H] DOUBLE,
  [Connect] DOUBLE
);
CREATE TABLE M_Default_OutdoorType (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [Connect_From] DOUBLE,
  [Connect_To] DOUBLE,
  [ActPLength] DOUBLE,
  [HeightDiff] DOUBLE,
  [OtBPLength] DOUBLE,
  [Connect_Step] INT
);
CREATE TABLE M_Default_Preference (
  [xIndex] INT,
  [PermissionRate] DOUBLE,
  [Press] INT,
  [Language] INT DEFAULT 0,
  [Destination] INT DEFAULT 0,
  [Brand] INT DEFAULT 0,
  [Temperature] INT DEFAULT 0,
  [Airflow] INT DEFAULT 0,
  [Length] INT DEFAULT 0,
  [Capacity] INT DEFAULT 0,
  [Dimension] INT DEFAULT 0,
  [IndoorCondition] INT DEFAULT 0,
  [Piping] INT DEFAULT 0,
  [Weight] INT DEFAULT 0,
  [FlowPress] INT DEFAULT 0,
  [Sound] INT DEFAULT 0,
  [Amp] INT DEFAULT 0,
  [Pct] INT DEFAULT 0,
  [Nos] INT DEFAULT 0,
  [DWBT] INT DEFAULT 0,
  [Power] INT DEFAULT 0,
  [Volume] INT DEFAULT 0,
  [Altitude] INT DEFAULT 0,
  [AshraeUse] INT DEFAULT 0
);
CREATE TABLE M_Defrosting_Coefficient (
  [WBTemp] DOUBLE,
  [Defrost_Coeff] DOUBLE,
  [HC_Kind] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT
);
CREATE TABLE M_Demand (
  [OutDR_Model] INT,
  [Power_Voltage] DOUBLE,
  [CT_Varietion] DOUBLE,
  [Fan_Cooling] DOUBLE,
  [IP_Cooling] DOUBLE,
  [PF_Cooling] DOUBLE
);
CREATE TABLE M_Digit (
  [PrefKind] INT,
  [Unit_CD] INT,
  [xLength] INT,
  [DecimalDigit] INT
);
CREATE TABLE M_Digit_MaxMin (
  [xIndex] INT,
  [Unit_CD] INT,
  [SubUnit_CD] INT,
  [MaxValue] DOUBLE,
  [MinValue] DOUBLE,
  [DispNo] INT,
  [GroupNO] INT
);
CREATE TABLE M_Digit_MaxMin_Severe (
  [DispNo] INT,
  [GroupNO] INT,
  [xIndex] INT,
  [Unit_CD] TEXT COLLATE NOCASE,
  [SubUnit_CD] TEXT COLLATE NOCASE,
  [intKey1] DOUBLE,
  [intKey2] DOUBLE,
  [snglPara1] DOUBLE,
  [snglPara2] DOUBLE,
  [MaxValue] DOUBLE,
  [MinValue] DOUBLE
);
CREATE TABLE M_DRW_Clear (
  [TableName] TEXT COLLATE NOCASE,
  [TableNo] INT
);
CREATE TABLE M_DRW_Explanatory (
  xIndex INT
);
CREATE TABLE M_DRW_Limit (
  [Series] TEXT COLLATE NOCASE,
  [Type] TEXT COLLATE NOCASE,
  [HrFlag] INT,
  [V3Flag] INT,
  [GroupNo] INT,
  [CheckCategory] INT,
  [CheckKind] INT,
  [CheckNo] INT,
  [CheckMethod] INT,
  [Limit] DOUBLE,
  [CheckItem] TEXT COLLATE NOCASE
);
CREATE TABLE M_DRW_Limit_Exception (
  xIndex INT
);
CREATE TABLE M_DRW_ProjectInst_List (
  [TableName] TEXT COLLATE NOCASE,
  [FileName] TEXT COLLATE NOCASE,
  [Order] TEXT COLLATE NOCASE,
  [ImportFlag] INT,
  [ExportFlag] INT
);
CREATE TABLE M_Dry_WetTemp (
  [HC_Kind] TEXT COLLATE NOCASE,
  [DBTemp] DOUBLE,
  [WBTemp] DOUBLE,
  [Series] TEXT COLLATE NOCASE,
  [Defrost_Coeff] DOUBLE
);
CREATE TABLE M_Dst_Zone (
  [District] INT,
  [Dst_Zone] INT,
  [Brand] INT,
  [Msg_No] INT,
  [COP2Flag] INT,
  [LogoFlag] INT,
  [PRT_Limitation] INT,
  [SN_Ref] TEXT COLLATE NOCASE
);
CREATE TABLE M_DWC_Group (
  [Series] TEXT COLLATE NOCASE,
  [GroupNO] INT,
  [OutDR_Model] INT
);
CREATE TABLE M_DWC_SP (
  [DBTemp] DOUBLE,
  [WBTemp] DOUBLE,
  [GroupNO] INT,
  [HC_Kind] INT
);
CREATE TABLE M_DXFUnit (
  [DXF_No] INT
);
CREATE TABLE M_DXK_CnctUnt (
  [IndexID] INT,
  [DXK_ModelName] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [C_Capa] DOUBLE,
  [H_Capa] DOUBLE,
  [SC_Capa] DOUBLE,
  [FanAirFlow_H] DOUBLE,
  [FanAirFlow_L] DOUBLE,
  [Sp_Low] DOUBLE,
  [Sp_High] DOUBLE,
  [Sound_L] DOUBLE,
  [Sound_H] DOUBLE,
  [MCA] DOUBLE,
  [Power] DOUBLE,
  [Dimention_W] TEXT COLLATE NOCASE,
  [Dimention_H] TEXT COLLATE NOCASE,
  [Dimention_L] TEXT COLLATE NOCASE,
  [Weight] DOUBLE
);
CREATE TABLE M_DXK_PictureFile (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [PictureID] INT,
  [Pict_FileName] TEXT COLLATE NOCASE
);
CREATE TABLE M_EVKit (
  [INDR_Model] INT,
  [ItemName_F] TEXT COLLATE NOCASE,
  [ItemName_G] TEXT COLLATE NOCASE
);
CREATE TABLE M_ExcptEstimate (
  xIndex INT
);
CREATE TABLE M_FanPfm (
  [Series] TEXT COLLATE NOCASE,
  [Fun_ID] INT,
  [StcPress] DOUBLE,
  [AirFlow] DOUBLE,
  [AC_Coeff] DOUBLE,
  [AH_Coeff] DOUBLE,
  [AirFlow_L] DOUBLE
);
CREATE TABLE M_FinalFunction (
  [FuncNbr] INT,
  [File_Name] TEXT COLLATE NOCASE,
  [Create_Day] INT
);
CREATE TABLE M_FloorItem_Visible (
  [Item_Index] INT,
  [Item_Name] TEXT COLLATE NOCASE,
  [Item_Unit] TEXT COLLATE NOCASE,
  [Item_Visible] INT,
  [Msg_No] INT,
  [PreferenceNo] INT,
  [seqNo] INT,
  [Sub_CD] INT
);
CREATE TABLE M_FtCnvrtM (
  [Unit_m] DOUBLE,
  [Unit_Ft] DOUBLE
);
CREATE TABLE M_HCCapaCoeff (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Dbt] DOUBLE,
  [OutDR_Wbt] DOUBLE,
  [Coeff] DOUBLE
);
CREATE TABLE M_HCCapaCoeff2 (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [OutDR_Wbt] DOUBLE,
  [Coeff] DOUBLE
);
CREATE TABLE M_Header (
  [Series] TEXT COLLATE NOCASE,
  [Hdr_Model_F] TEXT COLLATE NOCASE,
  [Hdr_Model_G] TEXT COLLATE NOCASE,
  [Hdr_Model_X] TEXT COLLATE NOCASE,
  [Hdr3_Model_F] TEXT COLLATE NOCASE,
  [Hdr3_Model_G] TEXT COLLATE NOCASE,
  [Hdr3_Model_X] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [HdrInfo] INT,
  [Brand] INT,
  [RCA] DOUBLE,
  [Breaker] DOUBLE,
  [Dia_LN] TEXT COLLATE NOCASE,
  [PS] TEXT COLLATE NOCASE,
  [DXL_FLName] TEXT COLLATE NOCASE,
  [Dia_IN] TEXT COLLATE NOCASE,
  [Dia_Out1] TEXT COLLATE NOCASE,
  [ModelCD] DOUBLE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas] DOUBLE
);
CREATE TABLE M_Header_change (
  [voltage] INT,
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [HdrInfo] INT,
  [PS] TEXT COLLATE NOCASE,
  [RCA] DOUBLE
);
CREATE TABLE M_Header_Reducer (
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [HdrInfo] INT
);
CREATE TABLE M_Help (
  [FileName] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [DispNo] INT,
  [LangKind] INT
);
CREATE TABLE M_HtExchngDefVolm (
  [DefVolume] DOUBLE,
  [CH_Kind] INT,
  [Capa_Min] DOUBLE,
  [Capa_Max] DOUBLE
);
CREATE TABLE M_HtExchngVolm (
  [HtExchng_Max] DOUBLE,
  [OutDR_Model] INT,
  [Tmp_DBT] DOUBLE,
  [SnglMixd] DOUBLE,
  [HtExchng_Min] DOUBLE
);
CREATE TABLE M_Indoor (
  [INDR_Model] INT,
  [Discon_Flg] INT,
  [Cnect_Restrct] INT,
  [FanAirFlow_L] DOUBLE,
  [Sp] DOUBLE,
  [C_Capa] DOUBLE,
  [H_Capa] DOUBLE,
  [FanAirFlow_H] DOUBLE,
  [Sound_H] DOUBLE,
  [Sound_L] DOUBLE,
  [Power] DOUBLE,
  [EEV_Nos] INT,
  [INDR_Name_G] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [INDR_Name_F] TEXT COLLATE NOCASE,
  [INDR_Name_X] TEXT COLLATE NOCASE,
  [MCA] DOUBLE,
  [Breaker] DOUBLE,
  [CntrllrID] INT,
  [Rer_StcPress] DOUBLE,
  [Rer_AirFlow] DOUBLE,
  [Brand] INT,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [DXL_FLName] TEXT COLLATE NOCASE,
  [SC_Capa] DOUBLE,
  [C_Capa_Range_L] DOUBLE,
  [C_Capa_Range_H] DOUBLE,
  [H_Capa_Range_L] DOUBLE,
  [H_Capa_Range_H] DOUBLE,
  [HasGasSensor] DOUBLE,
  [Fan_Table] TEXT COLLATE NOCASE,
  [y1y2y3] TEXT COLLATE NOCASE,
  [Mixed_Restrict] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [OneUnitAllow] DOUBLE,
  [SlmConFlg] INT,
  [BF_Para] DOUBLE,
  [INDR_Kind] INT,
  [Leakage_Anos] INT,
  [LineNos] INT,
  [noNetWGr] INT,
  [DXF_No] INT,
  [DXL_FLName_3D] TEXT COLLATE NOCASE,
  [DXL_FLName_3DG] TEXT COLLATE NOCASE,
  [DXL_FLName_2DG] TEXT COLLATE NOCASE,
  [Dimention] TEXT COLLATE NOCASE,
  [Dimention_inch] TEXT COLLATE NOCASE,
  [Weight] DOUBLE,
  [Rated_MCA] DOUBLE
);
CREATE TABLE M_Indoor_Mlt (
  [INDR_Model] INT,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [Dimention] TEXT COLLATE NOCASE
);
CREATE TABLE M_Indoor_change (
  [voltage] INT,
  [INDR_Model] INT,
  [MCA] DOUBLE
);
CREATE TABLE M_Indoor_HCCapa_FM (
  [INDR_Model] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Indoor_HCCapa_J (
  [INDR_Model] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Indoor_HCCapa_ML (
  [OutDR_Model] INT,
  [CombinationNo] INT,
  [PatternNo] INT,
  [COP] DOUBLE,
  [COP2] DOUBLE,
  [Rated_MCA] DOUBLE,
  [Rated_Capa] DOUBLE,
  [HC_Capa_R1] DOUBLE,
  [HC_Capa_R2] DOUBLE,
  [HC_Capa_R3] DOUBLE,
  [HC_Capa_R4] DOUBLE,
  [HC_Capa_R5] DOUBLE,
  [HC_Capa_R6] DOUBLE
);
CREATE TABLE M_Indoor_HCCapa_SN (
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE,
  [INDR_Model] INT,
  [OutDR_Model] INT
);
CREATE TABLE M_Indoor_LimitNos (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT
);
CREATE TABLE M_Indoor_LimitNos_ML (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [INDR_Type] INT,
  [GroupNO] INT,
  [MAxNos] INT
);
CREATE TABLE M_Indoor_MaxLimitNos (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [Kind] INT
);
CREATE TABLE M_Indoor_TCCapa_FM (
  [INDR_Model] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE,
  [SC_Capa] DOUBLE
);
CREATE TABLE M_Indoor_TCCapa_J (
  [INDR_Model] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE,
  [SC_Capa] DOUBLE
);
CREATE TABLE M_Indoor_TCCapa_ML (
  [OutDR_Model] INT,
  [CombinationNo] INT,
  [PatternNo] INT,
  [EER] DOUBLE,
  [EER2] DOUBLE,
  [Rated_MCA] DOUBLE,
  [Rated_Capa] DOUBLE,
  [TC_Capa_R1] DOUBLE,
  [TC_Capa_R2] DOUBLE,
  [TC_Capa_R3] DOUBLE,
  [TC_Capa_R4] DOUBLE,
  [TC_Capa_R5] DOUBLE,
  [TC_Capa_R6] DOUBLE
);
CREATE TABLE M_Indoor_TCCapa_SN (
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE,
  [SC_Capa] DOUBLE,
  [INDR_Model] INT,
  [OutDR_Model] INT
);
CREATE TABLE M_IndoorCapa_Ptrn_ML (
  [Kind] INT,
  [OutDR_Model] INT,
  [INDR_Type] INT,
  [IndrNos] INT,
  [PatternNo] INT
);
CREATE TABLE M_Indr_Base_Outdr (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [INDR_Type] INT,
  [OutDR_Model] INT
);
CREATE TABLE M_Indr_Connect_SN (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Model] INT,
  [OutDR_Model] INT,
  [Select_Order] INT,
  [param2] INT,
  [C_Capa] DOUBLE,
  [SC_Capa] DOUBLE,
  [H_Capa] DOUBLE
);
CREATE TABLE M_Indr_NoCnct_Outdr (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [INDR_Type] INT,
  [INDR_Model] INT
);
CREATE TABLE M_Indr_OneUnitAllow (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Model] INT,
  [OutDR_Model] INT
);
CREATE TABLE M_Indr_Select (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [INDR_Model] INT,
  [Select_Order] INT
);
CREATE TABLE M_Indr_Select_SN (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [INDR_Model] INT,
  [OutDR_Type] INT,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [Select_Order] INT
);
CREATE TABLE M_IndrItem (
  [Msg_No] INT,
  [ItemNO] INT,
  [ItemName_F] TEXT COLLATE NOCASE,
  [ItemName_G] TEXT COLLATE NOCASE,
  [ItemName_X] TEXT COLLATE NOCASE
);
CREATE TABLE M_IndrItemCntrl (
  [ItemNO] INT,
  [INDR_Model] INT,
  [RC_Type] INT
);
CREATE TABLE M_IndrType (
  [INDR_Type] INT,
  [Series] TEXT COLLATE NOCASE,
  [Msg_No] INT,
  [Discon_Flg] INT,
  [FlowFlag] INT,
  [Pict1_FileName] TEXT COLLATE NOCASE,
  [Pict2_FileName] TEXT COLLATE NOCASE,
  [Pict3_FileName] TEXT COLLATE NOCASE,
  [DispOrder] INT,
  [Summary_Msg_No] INT,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [InternalUpdates] DOUBLE,
  [INDR_TypeName_F] TEXT COLLATE NOCASE,
  [INDR_TypeName_G] TEXT COLLATE NOCASE,
  [INDR_Posion] INT,
  [RC_Type] INT,
  [Alt_INDR_Type] INT,
  [Flow_Level] INT,
  [OptionOnly2] INT,
  [DXF_No] INT,
  [PTAC_Flg] INT
);
CREATE TABLE M_IndrType_Mlt (
  xIndex INT
);
CREATE TABLE M_Language (
  [Message] TEXT COLLATE NOCASE,
  [Msg_No] INT
);
CREATE TABLE M_Language_Map (
  [Msg_No] INT,
  [DispNo] INT,
  [Kind] INT,
  [GroupNO] INT,
  [xIndex] INT,
  [UnitNo1] INT,
  [UnitNo2] INT
);
CREATE TABLE M_LeakageBreaker (
  [Current_Leakage] DOUBLE,
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [CnnctIndr_MaxNos] INT,
  [DisplayMember] TEXT COLLATE NOCASE
);
CREATE TABLE M_LeakPLen (
  [LeakPLen] DOUBLE,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [PPDia] DOUBLE
);
CREATE TABLE M_MaterialList (
  [Material_Kind] INT,
  [ItemMsg_No] INT,
  [Msg_No] INT,
  [DispOrder] INT,
  [Est_Enable] DOUBLE
);
CREATE TABLE M_MCALimit (
  [PercialFlg] INT,
  [MCA] DOUBLE,
  [OutDR_Model] INT
);
CREATE TABLE M_MDBDistrict (
  [District] INT,
  [District_CD] TEXT COLLATE NOCASE,
  [District_MsgNo] INT,
  [Destination] INT,
  [Estinate_Flag] INT,
  [Log_Flag] INT
);
CREATE TABLE M_MenuButton (
  [Btn_Index] INT,
  [Pos_Nbr] INT,
  [Brand] INT,
  [Dst_Zone] INT
);
CREATE TABLE M_MFA_Disable (
  [MFA_Flg] INT,
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE
);
CREATE TABLE M_MPPChange_FM (
  [HC_Kind] INT,
  [PipeLength] DOUBLE,
  [ChngRate] DOUBLE
);
CREATE TABLE M_MultiRbNG (
  [NG_id] INT,
  [Capacity] DOUBLE,
  [SerNo] INT
);
CREATE TABLE M_OAU_CapaCoeff (
  [HC_Kind] INT,
  [INDR_Model] INT,
  [Coeff] DOUBLE
);
CREATE TABLE M_OAU_DiscEntpy (
  [Idx] INT,
  [ZoneNo] INT,
  [RHumidity] DOUBLE,
  [Enthalpy] DOUBLE
);
CREATE TABLE M_OAU_InsEntpy (
  [HC_Kind] INT,
  [Idx] INT,
  [DBT_C] DOUBLE,
  [WBT_C] DOUBLE,
  [DBT_F] DOUBLE,
  [WBT_F] DOUBLE,
  [Default] INT,
  [DispOrder] INT,
  [Enthalpy] DOUBLE
);
CREATE TABLE M_Option (
  [Optn_Kind] INT,
  [Optn_ID] INT,
  [OPnName_F] TEXT COLLATE NOCASE,
  [OPnName_G] TEXT COLLATE NOCASE,
  [OPnName_X] TEXT COLLATE NOCASE,
  [Centrl_RC] INT
);
CREATE TABLE M_OPtionCntrl (
  [INDR_Model] INT,
  [Series] TEXT COLLATE NOCASE,
  [Optn_ID] INT,
  [Optn_Kind] INT
);
CREATE TABLE M_OPtionCntrl_excIndr (
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [Optn_ID] INT,
  [Model_No] TEXT COLLATE NOCASE,
  [Sub_ID] INT,
  [DispOrder] INT
);
CREATE TABLE M_OptionKind (
  [Optn_Kind] INT,
  [Msg_No] INT,
  [DispOrder] INT,
  [R32Safe] INT,
  [Only_One] INT,
  [PressSensor] DOUBLE,
  [LineNos] INT,
  [ExtPSU] INT,
  [WifiAdp] INT,
  [FAK_Flag] INT
);
CREATE TABLE M_OptionType_Est (
  [OptionType] INT,
  [Discon_Flg] INT,
  [Msg_No] INT,
  [DispOrder] INT
);
CREATE TABLE M_Outdoor (
  [OutDR_Model] INT,
  [OutDR_Name_F] TEXT COLLATE NOCASE,
  [OutDR_Name_G] TEXT COLLATE NOCASE,
  [OutDR_Name_X] TEXT COLLATE NOCASE,
  [Brand] INT,
  [HP] INT,
  [Discon_Flg] INT,
  [MCA] DOUBLE,
  [MFA] DOUBLE,
  [PS] TEXT COLLATE NOCASE,
  [Cable_Size] TEXT COLLATE NOCASE,
  [Breaker] DOUBLE,
  [Weight] INT,
  [Refrg_Fuct] DOUBLE,
  [EER] DOUBLE,
  [COP] DOUBLE,
  [Dimention] TEXT COLLATE NOCASE,
  [Dimention_inch] TEXT COLLATE NOCASE,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [DXL_FLName] TEXT COLLATE NOCASE,
  [EER2] DOUBLE,
  [COP2] DOUBLE,
  [C_Capa] DOUBLE,
  [H_Capa] DOUBLE,
  [Max_RefLeakQuantity] DOUBLE,
  [RefgVal] DOUBLE,
  [Lmt_PipeLength_a] DOUBLE,
  [Lmt_PipeLength_Total] DOUBLE,
  [Lmt_PipeLength_abc] DOUBLE,
  [Lmt_PipeLength_Diff] DOUBLE,
  [Lmt_PipeLength_Min] DOUBLE,
  [Lmt_PipeLength_b] DOUBLE,
  [Lmt_PipeLength_cde] DOUBLE,
  [Lmt_PipeLength_df] DOUBLE,
  [Lmt_PipeHL] DOUBLE,
  [Kind_Capa] INT,
  [C_CPI0] DOUBLE,
  [H_CPI0] DOUBLE,
  [H_CAPE0] DOUBLE,
  [RLConnect_Low] DOUBLE,
  [Connect_Low] DOUBLE,
  [Max_RbPrtNos] INT,
  [Connect_Hi] DOUBLE,
  [Rated_CMCA] DOUBLE,
  [Rated_HMCA] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [Fan1] DOUBLE,
  [RptC_Capa] DOUBLE,
  [RptH_Capa] DOUBLE,
  [Graph_FileName] TEXT COLLATE NOCASE,
  [DXL_FLName_3D] TEXT COLLATE NOCASE,
  [DXL_FLName_3DG] TEXT COLLATE NOCASE,
  [Piping] INT,
  [Lmt_IndrNos] INT,
  [TC_Coeff] DOUBLE,
  [HC_Coeff] DOUBLE,
  [Lmt_PipeLength_Max] DOUBLE,
  [Lmt_PipeLength_Max_cde] DOUBLE,
  [Lmt_PipeLength_Max_df] DOUBLE,
  [Refrg_Add] DOUBLE
);
CREATE TABLE M_Outdoor_change (
  [voltage] INT,
  [OutDR_Model] INT,
  [MCA] DOUBLE,
  [PS] TEXT COLLATE NOCASE
);
CREATE TABLE M_Outdoor_HCCapa (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_HCCapa_FM (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_HCCapa_J (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_TCCapa_FM (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_Mlt (
  [OutDR_Model] INT,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [Dimention] TEXT COLLATE NOCASE,
  [Lmt_PipeLength_a] DOUBLE,
  [Lmt_PipeLength_Total] DOUBLE,
  [Lmt_PipeHL] DOUBLE
);
CREATE TABLE M_Outdoor_TCCapa (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_TCCapa_J (
  [OutDR_Model] INT,
  [ABL_Pct] DOUBLE,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_HCCapa_ML (
  [OutDR_Model] INT,
  [CombinationNo] INT,
  [ML_Kind] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [HC_Capa] DOUBLE
);
CREATE TABLE M_Outdoor_TCCapa_ML (
  [OutDR_Model] INT,
  [CombinationNo] INT,
  [ML_Kind] INT,
  [INDR_Tmp] DOUBLE,
  [OutDR_Tmp] DOUBLE,
  [TC_Capa] DOUBLE,
  [SC_Capa] DOUBLE
);
CREATE TABLE M_OutdoorTempLimit_ML (
  [OutDR_Model] INT,
  [Kind] INT
);
CREATE TABLE M_Outdr_CalcCoeff (
  [OutDR_Model] INT,
  [HC_Kind] INT,
  [TiWet] DOUBLE,
  [param4] INT,
  [PRSMAX0] DOUBLE,
  [param3] INT,
  [param2] INT,
  [param1] DOUBLE,
  [bz_Coeff] DOUBLE,
  [ez_Coeff] DOUBLE,
  [TI_Class] INT,
  [After_Eqatn] INT
);
CREATE TABLE M_Outdr_Comb (
  [Conpo_No] INT,
  [OutDR_Model] INT,
  [OutDR_SubModel] INT
);
CREATE TABLE M_Outdr_Reducer (
  [OutDR_Model] INT,
  [Range] DOUBLE,
  [position] INT,
  [xIndex_Liq] TEXT COLLATE NOCASE,
  [xIndex_Gas] TEXT COLLATE NOCASE
);
CREATE TABLE M_Outdr_Select (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [OutDR_Type] INT,
  [Select_Order] INT
);
CREATE TABLE M_Outdr_SP (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [Condition] DOUBLE,
  [HP] INT,
  [IndrSP_Model_F] TEXT COLLATE NOCASE,
  [IndrSP_Model_G] TEXT COLLATE NOCASE
);
CREATE TABLE M_OutdrType (
  [RptMsg_No] INT,
  [OutDR_Type] INT,
  [Msg_No] INT,
  [Discon_Flg] INT,
  [BrandFlag] INT,
  [DispOrder] INT,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [OutDR_TypeName_F] TEXT COLLATE NOCASE,
  [OutDR_TypeName_G] TEXT COLLATE NOCASE,
  [InternalUpdates] DOUBLE,
  [HrFlag] INT,
  [RefCoefIU] DOUBLE,
  [ChkOnIndr] INT,
  [CHFlag] INT,
  [V3Flag] INT,
  [Table_Flag] INT,
  [Rb_VcntPort_MaxNos] INT,
  [Alt_OutDR_Type] INT,
  [DXF_No] INT,
  [SameGroup] INT,
  [Temp_Less] DOUBLE
);
CREATE TABLE M_OutdrType_OneAllow (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [INDR_Model] INT
);
CREATE TABLE M_PipeDiaUnit (
  [PPDia_mm] DOUBLE,
  [PPDia_inch] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_A (
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [SP_Model_X] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [HP] INT,
  [OutDR_Type] INT,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Th_Magnification] DOUBLE,
  [Th_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas] DOUBLE,
  [Th_PPDia_Liquid] DOUBLE,
  [Th_PPDia_Dsc_ft] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_B (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [ActPLength] DOUBLE,
  [HP] INT,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Liquid] DOUBLE,
  [Th_PPDia_Gas] DOUBLE,
  [Th_PPDia_Dsc] DOUBLE,
  [Th_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [SP_UpModelCD] DOUBLE,
  [SP_UpModelCD_D] DOUBLE,
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [SP_Model_X] TEXT COLLATE NOCASE,
  [SP3_Model_F] TEXT COLLATE NOCASE,
  [SP3_Model_G] TEXT COLLATE NOCASE,
  [SP3_Model_X] TEXT COLLATE NOCASE,
  [SP_UpModel_F] TEXT COLLATE NOCASE,
  [SP_UpModel_G] TEXT COLLATE NOCASE,
  [SP3_UpModel_F] TEXT COLLATE NOCASE,
  [SP3_UpModel_G] TEXT COLLATE NOCASE,
  [Indr1stBrn_Reducer] TEXT COLLATE NOCASE,
  [Outdr1_Reducer] TEXT COLLATE NOCASE,
  [OutdrBrn_Reducer] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_B_up (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [ActPLength] DOUBLE,
  [HP] INT
);
CREATE TABLE M_PipeSize_C (
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [SP_Model_X] TEXT COLLATE NOCASE,
  [SP3_Model_F] TEXT COLLATE NOCASE,
  [SP3_Model_G] TEXT COLLATE NOCASE,
  [SP3_Model_X] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [TtlINDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [Th_Magnification] DOUBLE,
  [Th_PPDia_Gas] DOUBLE,
  [Th_PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Liquid] DOUBLE,
  [Exp_PPDia_Gas] DOUBLE,
  [Exp_PPDia_Dsc] DOUBLE,
  [Exp_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_Cndtn1] TEXT COLLATE NOCASE,
  [PPDia_Gas_Cndtn1_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_Cndtn1] TEXT COLLATE NOCASE,
  [PPDia_Liquid_Cndtn1_ft] TEXT COLLATE NOCASE,
  [SP_UpModel_F_Cndtn1] DOUBLE,
  [SP_UpModel_G_Cndtn1] DOUBLE
);
CREATE TABLE M_PipeSize_D (
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [Kind] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [Th_Magnification] DOUBLE,
  [Th_PPDia_Gas] DOUBLE,
  [Th_PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_D_ML (
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [Kind] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [Th_Magnification] DOUBLE,
  [Th_PPDia_Gas] DOUBLE,
  [Th_PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE
);
CREATE TABLE M_PipeSize_D_Hr (
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT
);
CREATE TABLE M_PipeSize_D_SN (
  [Series] TEXT COLLATE NOCASE,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [PPDia_Gas] TEXT COLLATE NOCASE,
  [PPDia_Liquid] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_DML (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [OutDR_Model] INT,
  [CombinationNo] INT,
  [TtlINDR_ModelCD] DOUBLE,
  [Refg_Coeff] DOUBLE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Gas] DOUBLE
);
CREATE TABLE M_PipeSize_DX (
  [INDR_Model] INT,
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Th_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [Th_PPDia_Liquid] DOUBLE,
  [Th_PPDia_Gas] DOUBLE,
  [PPDia_Gas] DOUBLE,
  [Lmt_PipeLength_DXK] DOUBLE,
  [Lmt_PipeLength_df] DOUBLE,
  [SP_Model_X] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_E_Hr (
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [SP_Model_X] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_F_Hr (
  [Series] TEXT COLLATE NOCASE,
  [INDR_ModelCD] DOUBLE,
  [OutDR_Type] INT,
  [PPDia_Gas] DOUBLE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Dsc] DOUBLE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Dsc_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Liquid] DOUBLE,
  [Exp_PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Gas] DOUBLE,
  [Exp_PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [Exp_PPDia_Dsc] DOUBLE,
  [Exp_PPDia_Dsc_ft] TEXT COLLATE NOCASE
);
CREATE TABLE M_PipeSize_L (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [SlmPPFlg] INT,
  [PPDia_Liquid_ft] TEXT COLLATE NOCASE,
  [PPDia_Gas_ft] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [PPDia_Gas] DOUBLE,
  [Lmt_PipeLength_Total] DOUBLE,
  [Lmt_PipeLength_b] DOUBLE,
  [Refg_Coeff] DOUBLE,
  [xindex] INT
);
CREATE TABLE M_PLengthCoeff (
  [PHeight] DOUBLE,
  [PLength] DOUBLE,
  [PCoeff] DOUBLE,
  [HC_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT
);
CREATE TABLE M_PLengthCoeff_ML (
  [PHeight] DOUBLE,
  [PLength] DOUBLE,
  [PCoeff] DOUBLE,
  [HC_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [INDR_ModelCD] DOUBLE
);
CREATE TABLE M_PLengthCoeff_SN (
  [PHeight] DOUBLE,
  [PLength] DOUBLE,
  [PCoeff] DOUBLE,
  [HC_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT
);
CREATE TABLE M_PPSize_Select (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [Shut_Off_Valve_Kind] INT,
  [ValueMember] INT
);
CREATE TABLE M_Preference (
  [Dev_Index] INT,
  [Description] TEXT COLLATE NOCASE,
  [Dev_Prefix] TEXT COLLATE NOCASE
);
CREATE TABLE M_PTAC_CapaDrop (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Model] INT,
  [HC_Kind] INT,
  [Aperture_Ratio] DOUBLE
);
CREATE TABLE M_RbUnit (
  [Series] TEXT COLLATE NOCASE,
  [Rb_Model_F] TEXT COLLATE NOCASE,
  [Rb_Model_G] TEXT COLLATE NOCASE,
  [Rb_Model_X] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [NozzleNos] INT,
  [Rb_Model] INT,
  [MCA] DOUBLE,
  [Breaker] DOUBLE,
  [DXL_FLName] TEXT COLLATE NOCASE,
  [Brand] INT,
  [Max_IndrNos] INT,
  [Shut_Off_Valve_Flag] INT,
  [Max_Capa] DOUBLE,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [ModelCD] DOUBLE,
  [Max_Nozzle_Capa] DOUBLE,
  [Port2_Capa] DOUBLE,
  [Port4_Capa] DOUBLE,
  [Port4_MaxCapa] DOUBLE,
  [SP_Model_G] TEXT COLLATE NOCASE,
  [SP_Model_F] TEXT COLLATE NOCASE,
  [SP4_Model_G] TEXT COLLATE NOCASE,
  [SP4_Model_F] TEXT COLLATE NOCASE
);
CREATE TABLE M_RbUnit_Reducer (
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [PortNos] INT,
  [RbModel] DOUBLE
);
CREATE TABLE M_RCNoCnctType (
  [Series] TEXT COLLATE NOCASE,
  [INDR_Type] INT,
  [INDR_Model] INT,
  [RC_Type] INT
);
CREATE TABLE M_RCType (
  [RC_Type] INT,
  [Msg_No] INT,
  [RCName_F] TEXT COLLATE NOCASE,
  [RCName_G] TEXT COLLATE NOCASE,
  [RCName_X] TEXT COLLATE NOCASE,
  [StMsg_No] INT,
  [DispOrder] INT,
  [Discon_Flg] INT,
  [LineNos] INT,
  [RCTypeStName] TEXT COLLATE NOCASE,
  [no_Group] INT,
  [Only_One] INT,
  [DesignRC] INT,
  [Pict_FileName] TEXT COLLATE NOCASE,
  [IgnrCSVFlag] INT,
  [NoteFlg] INT,
  [Remarks] TEXT COLLATE NOCASE
);
CREATE TABLE M_RCType_Mlt (
  xIndex INT
);
CREATE TABLE M_RCTypeCntrl (
  [Series] TEXT COLLATE NOCASE,
  [RC_Type] INT,
  [INDR_Type] INT,
  [Default] INT
);
CREATE TABLE M_Reducer (
  [xIndex] INT,
  [Kind] INT,
  [Disp_Char] TEXT COLLATE NOCASE,
  [Dia_PP] TEXT COLLATE NOCASE,
  [Dia_Unit] TEXT COLLATE NOCASE,
  [Dia_PP_ft] TEXT COLLATE NOCASE,
  [Dia_Unit_ft] TEXT COLLATE NOCASE,
  [Piping] INT
);
CREATE TABLE M_ReducerKit (
  [Optn_ID] INT,
  [Reducer_Text] TEXT COLLATE NOCASE,
  [OPnName_F] TEXT COLLATE NOCASE,
  [OPnName_G] TEXT COLLATE NOCASE
);
CREATE TABLE M_Refrigent (
  [Refg_Kind] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [PPDia_Liquid] DOUBLE,
  [Refrg_Add] DOUBLE
);
CREATE TABLE M_Refrigent_ML (
  [Refrg_Add] DOUBLE,
  [Plength] DOUBLE,
  [Series] TEXT COLLATE NOCASE,
  [Refg_Kind] TEXT COLLATE NOCASE,
  [OutDR_Type] INT,
  [OutDR_Model] INT,
  [CombinationNo] INT
);
CREATE TABLE M_Refrigent_SN (
  [Refg_Kind] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [OutDR_Model] INT,
  [DispOrder] INT,
  [Refrg_Add] DOUBLE,
  [Plength] DOUBLE,
  [xindex] INT
);
CREATE TABLE M_RPSMAX_InputCoeff (
  [OutDR_Model] INT,
  [HC_Kind] INT,
  [Connect_Pct] DOUBLE,
  [INDR_Wbt] DOUBLE,
  [OutDR_Dbt] DOUBLE,
  [PRSMAX0] DOUBLE,
  [ez_Coeff] DOUBLE
);
CREATE TABLE M_RPSMAX_Pct (
  [Connect_Pct] DOUBLE,
  [OutDR_Model] INT,
  [HC_Kind] INT,
  [TI_Class] INT,
  [PRSMAX0] DOUBLE
);
CREATE TABLE M_SA_Info (
  [Series] TEXT COLLATE NOCASE,
  [SA_Segment] INT,
  [SA_Type] INT,
  [CntrllrID] INT,
  [CtrName_F] TEXT COLLATE NOCASE,
  [CtrName_G] TEXT COLLATE NOCASE,
  [CtrName_X] TEXT COLLATE NOCASE,
  [SA_Uname] TEXT COLLATE NOCASE
);
CREATE TABLE M_Series (
  [Series] TEXT COLLATE NOCASE,
  [MsgNo] INT,
  [DispOrder] INT,
  [Outdr_Type] INT,
  [MDB_Kind] INT,
  [drawType] INT,
  [y1y2y3] TEXT COLLATE NOCASE,
  [x1x2] TEXT COLLATE NOCASE,
  [LN] TEXT COLLATE NOCASE,
  [MaxMCA] DOUBLE,
  [param1] TEXT COLLATE NOCASE,
  [param2] INT,
  [Breaker] DOUBLE,
  [PS1] TEXT COLLATE NOCASE,
  [PS2] TEXT COLLATE NOCASE,
  [RCGrdsFlg] INT,
  [param3] INT,
  [param4] INT
);
CREATE TABLE M_Series_change (
  [voltage] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Type] INT,
  [PS1] TEXT COLLATE NOCASE,
  [PS2] TEXT COLLATE NOCASE
);
CREATE TABLE M_Shut_Off_Valve_Refrigerant (
  [Refrigerant] TEXT COLLATE NOCASE
);
CREATE TABLE M_ShutOffCapa (
  [CapaMin] DOUBLE,
  [CapaMax] DOUBLE
);
CREATE TABLE M_SlmPP_Cndtn (
  [Index] INT,
  [Length1] DOUBLE,
  [Length2] DOUBLE,
  [Length3] DOUBLE
);
CREATE TABLE M_SML_INDR_SC (
  [INDR_Model] INT,
  [INDR_Dbt] DOUBLE,
  [SHC_Ratio] DOUBLE
);
CREATE TABLE M_SP_Reducer (
  [OutDR_Type] INT,
  [SP_Model] DOUBLE,
  [Rer_TC] DOUBLE,
  [Nos] INT,
  [TtlINDR_ModelCD] DOUBLE,
  [Reducer_ID] INT
);
CREATE TABLE M_SP_Reducer2 (
  [PipeKind] INT,
  [SP_Model] DOUBLE,
  [Dia_Out] DOUBLE,
  [Dia_In] DOUBLE,
  [Reducer_ID] INT
);
CREATE TABLE M_THC_Factor (
  [Series] TEXT COLLATE NOCASE,
  [Name] TEXT COLLATE NOCASE,
  [State] DOUBLE,
  [Flow] DOUBLE,
  [AC_Coeff] DOUBLE,
  [AH_Coeff] DOUBLE
);
CREATE TABLE M_TotalizationConv (
  xIndex INT
);
CREATE TABLE M_Tube_Refrigerant (
  [Refrigerant] TEXT COLLATE NOCASE
);
CREATE TABLE M_Unit_Refrigerant (
  [Refrigerant] TEXT COLLATE NOCASE
);
CREATE TABLE M_Uoption (
  [Uoption_LNo] INT,
  [Uoption_MNo] INT,
  [Uoption_SNo] INT,
  [Uoption_No] INT,
  [Mondatory] DOUBLE,
  [Discon_Flg] INT,
  [Option_Msg] TEXT COLLATE NOCASE
);
CREATE TABLE M_Uoption_Large (
  [Uoption_LNo] INT,
  [Msg_No] INT
);
CREATE TABLE M_Uoption_Middle (
  [Uoption_LNo] INT,
  [Uoption_MNo] INT,
  [Option_MMsg] TEXT COLLATE NOCASE
);
CREATE TABLE M_Uoption_Small (
  [Uoption_LNo] INT,
  [Uoption_MNo] INT,
  [Uoption_SNo] INT,
  [Option_SMsg] TEXT COLLATE NOCASE
);
CREATE TABLE M_Userdefault (
  [id] INT,
  [voltage] INT,
  [Staff] TEXT COLLATE NOCASE,
  [Company] TEXT COLLATE NOCASE,
  [your_mail] TEXT COLLATE NOCASE,
  [check_Staff] BIT,
  [check_Company] BIT,
  [check_yourMail] BIT,
  [WiringPline] INT,
  [dsp_Cable] INT,
  [dsp_MCA] INT,
  [dsp_Breaker] INT,
  [dsp_Voltage] INT,
  [Idx_Inside_C] INT,
  [Idx_Inside_H] INT,
  [OAU_DBT_C] DOUBLE,
  [OAU_DBT_CF] DOUBLE,
  [OAU_RH_C] DOUBLE,
  [OAU_DBT_H] DOUBLE,
  [OAU_DBT_HF] DOUBLE,
  [Indr_Temp_C] DOUBLE,
  [Indr_Temp_CF] DOUBLE,
  [Indr_Temp_H] DOUBLE,
  [Indr_Temp_HF] DOUBLE,
  [Indr_Req_TC] DOUBLE,
  [Indr_Req_TC_BTU] DOUBLE,
  [Indr_Req_SC] DOUBLE,
  [Indr_Req_SC_BTU] DOUBLE,
  [Indr_Req_HC] DOUBLE,
  [Indr_Req_HC_BTU] DOUBLE,
  [Outdr_Temp_C] DOUBLE,
  [Outdr_Temp_CF] DOUBLE,
  [Outdr_Temp_H] DOUBLE,
  [Outdr_Temp_HF] DOUBLE,
  [Safety_fuctor] DOUBLE
);
CREATE TABLE M_Userdefault_Power (
  [UseFlg] INT,
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [MDB_Kind] INT,
  [Type_No] INT,
  [Model_No] TEXT COLLATE NOCASE,
  [Cable_Size] TEXT,
  [Cable_Size2] TEXT,
  [MFA] DOUBLE,
  [MFA2] DOUBLE,
  [PS] TEXT,
  [PS2] TEXT,
  [MCA] DOUBLE,
  [MCA2] DOUBLE,
  [Model_Name] TEXT,
  [Discon_Flg] INT
);
CREATE TABLE M_Userdefault_TtlPower (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Type] INT,
  [tp_Voltage] TEXT,
  [tp_Voltage2] TEXT,
  [tp_Breaker] TEXT,
  [tp_Breaker2] TEXT,
  [tp_MaxMCA] DOUBLE,
  [tp_MaxMCA2] DOUBLE,
  [tp_Current_Leakage] TEXT,
  [tp_Current_Leakage2] TEXT,
  [Cable_Size1] TEXT,
  [Cable_Size1_2] TEXT,
  [Cable_Size2] TEXT,
  [Cable_Size2_2] TEXT
);
CREATE TABLE M_User_ModfyPower (
  [UseFlg] INT,
  [Material_Kind] INT,
  [Series] TEXT COLLATE NOCASE,
  [MDB_Kind] INT,
  [Type_No] INT,
  [Model_No] TEXT COLLATE NOCASE,
  [Cable_Size] TEXT,
  [Cable_Size2] TEXT,
  [MFA] DOUBLE,
  [MFA2] DOUBLE,
  [PS] TEXT,
  [PS2] TEXT,
  [MCA] DOUBLE,
  [MCA2] DOUBLE,
  [Model_Name] TEXT,
  [Discon_Flg] INT
);
CREATE TABLE D_Project_TtlPower (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Type] INT,
  [tp_Voltage] TEXT,
  [tp_Voltage2] TEXT,
  [tp_Breaker] TEXT,
  [tp_Breaker2] TEXT,
  [tp_MaxMCA] DOUBLE,
  [tp_MaxMCA2] DOUBLE,
  [tp_Current_Leakage] TEXT,
  [tp_Current_Leakage2] TEXT,
  [Cable_Size1] TEXT,
  [Cable_Size1_2] TEXT,
  [Cable_Size2] TEXT,
  [Cable_Size2_2] TEXT
);
CREATE TABLE M_User_ModfyTtlPower (
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Type] INT,
  [tp_Voltage] TEXT,
  [tp_Voltage2] TEXT,
  [tp_Breaker] TEXT,
  [tp_Breaker2] TEXT,
  [tp_MaxMCA] DOUBLE,
  [tp_MaxMCA2] DOUBLE,
  [tp_Current_Leakage] TEXT,
  [tp_Current_Leakage2] TEXT,
  [Cable_Size1] TEXT,
  [Cable_Size1_2] TEXT,
  [Cable_Size2] TEXT,
  [Cable_Size2_2] TEXT
);
CREATE TABLE M_VRF_AddressLegend (
  [Head] INT,
  [No] INT,
  [Unit] TEXT COLLATE NOCASE,
  [Example] TEXT COLLATE NOCASE,
  [Part] INT,
  [Meaning] TEXT COLLATE NOCASE,
  [Digits] INT,
  [First] TEXT COLLATE NOCASE,
  [Remarks] TEXT COLLATE NOCASE
);
CREATE TABLE M_VRF_Clear (
  [TableName] TEXT COLLATE NOCASE,
  [TableNo] INT
);
CREATE TABLE M_VRF_Controller (
  [FormIndex] INT,
  [CntrllrID] INT,
  [DispOrder] INT,
  [Abbreviation] TEXT COLLATE NOCASE,
  [PatternNo] INT,
  [Series] TEXT COLLATE NOCASE,
  [ControllerNo] INT,
  [Prefix] TEXT COLLATE NOCASE,
  [ControllerName] TEXT COLLATE NOCASE,
  [VRF_Max] INT,
  [OutdoorMax] INT,
  [IndoorMax] INT,
  [ImageIconNo] INT,
  [CntrllrID_Model] INT
);
CREATE TABLE M_VRF_Copy (
  [mdbName] TEXT COLLATE NOCASE,
  [TableName] TEXT COLLATE NOCASE,
  [TableKey] TEXT COLLATE NOCASE,
  [DestTableName] TEXT COLLATE NOCASE,
  [TableNo] INT
);
CREATE TABLE M_VRF_UnitNameList (
  [No] INT,
  [Unit] TEXT COLLATE NOCASE,
  [Abbreviation] TEXT COLLATE NOCASE,
  [Unit2] TEXT COLLATE NOCASE,
  [Abbreviation2] TEXT COLLATE NOCASE
);
CREATE TABLE Preference (
  [Language] INT,
  [Brand] INT,
  [Length] INT,
  [Weight] INT,
  [Mode] INT,
  [Piping] INT,
  [Destination] INT,
  [CSVFldr] TEXT COLLATE NOCASE,
  [DXT1Fldr] TEXT COLLATE NOCASE,
  [DXT2Fldr] TEXT COLLATE NOCASE,
  [District] INT,
  [WordFldr] TEXT COLLATE NOCASE,
  [DataFldr] TEXT COLLATE NOCASE,
  [IndoorName] TEXT COLLATE NOCASE,
  [OutdoorName] TEXT COLLATE NOCASE,
  [OAU_Name] TEXT COLLATE NOCASE,
  [DX_Name] TEXT COLLATE NOCASE,
  [FutureUnit_Name] TEXT COLLATE NOCASE,
  [FutureUnit_Use] INT,
  [FutureUnit_Report] INT,
  [AutoBackup] INT,
  [MDB_VerDate] INT,
  [Parcial_C] INT,
  [Parcial_H] INT,
  [Press] INT,
  [OAU_Use] INT,
  [DX_Use] INT,
  [Dimension] INT,
  [FlowPress] INT,
  [AHU_Use] DOUBLE,
  [AHU_Name] TEXT COLLATE NOCASE,
  [Temperature] INT,
  [PermissionRate] DOUBLE,
  [Capacity] DOUBLE,
  [RootDir] TEXT COLLATE NOCASE,
  [Dst_Zone] INT,
  [Cnsnt_Person] TEXT COLLATE NOCASE,
  [FlowPress_Nrml] INT,
  [FlowPress_Smpl] INT,
  [ReducerKit] INT,
  [IndoorCondition] INT,
  [Log_Fldr] TEXT COLLATE NOCASE,
  [Log_PrFix] TEXT COLLATE NOCASE,
  [Log_KpDays] INT,
  [Log_Level] INT,
  [SpecsFolder] TEXT COLLATE NOCASE,
  [Airflow] DOUBLE,
  [Sound] DOUBLE,
  [Amp] DOUBLE,
  [Pct] DOUBLE,
  [Nos] INT,
  [DWBT] DOUBLE,
  [Power] DOUBLE,
  [Volume] DOUBLE,
  [Altitude] DOUBLE,
  [AshraeUse] DOUBLE
);
CREATE TABLE T_DXF (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [DXFKind] INT,
  [SeqNo] INT,
  [ItemKind] INT,
  [PosX_1] INT,
  [PosX_2] INT,
  [PosX_3] INT,
  [PosX_4] INT,
  [PosY_1] INT,
  [PosY_2] INT,
  [PosY_3] INT,
  [PosY_4] INT,
  [Data1] INT,
  [Data2] TEXT COLLATE NOCASE,
  [Data3] TEXT COLLATE NOCASE,
  [Data4] TEXT COLLATE NOCASE,
  [Param1] DOUBLE,
  [Param2] INT,
  [Param3] INT,
  [Param4] INT
);
CREATE TABLE T_DXF_New (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [DXFKind] INT,
  [PosY_1] INT,
  [PosX_1] INT,
  [PosX_2] INT,
  [SeqNo] INT,
  [ItemKind] INT
);
CREATE TABLE T_HoldData (
  [HoldKind] INT,
  [Data1] TEXT COLLATE NOCASE,
  [Data2] TEXT COLLATE NOCASE,
  [Data3] TEXT COLLATE NOCASE
);
CREATE TABLE T_IndoorInfo (
  [xModel] TEXT COLLATE NOCASE,
  [INDR_Model] INT,
  [CnectOrder] INT
);
CREATE TABLE T_MaterialDetail (
  [Material_Kind] INT,
  [UnitCD] INT,
  [ModelCD] TEXT COLLATE NOCASE,
  [Quantity] DOUBLE,
  [TypeNo] INT,
  [SortSingle] DOUBLE,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [INDR_Index] INT,
  [Sum_Quantity] DOUBLE
);
CREATE TABLE T_MaterialList (
  [Material_Kind] INT,
  [DispOrder] INT,
  [ModelCD] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [UnitCD] INT,
  [Quantity] DOUBLE,
  [Type] TEXT COLLATE NOCASE,
  [TypeNo] INT,
  [Dimention] TEXT COLLATE NOCASE,
  [Weight] INT
);
CREATE TABLE T_MLConnect (
  [INDR_ModelCD] DOUBLE
);
CREATE TABLE T_Option (
  [Material_Kind] INT,
  [ModelCD] TEXT COLLATE NOCASE,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Index] INT,
  [Quantity] DOUBLE,
  [INDR_Index] INT,
  [Type] TEXT COLLATE NOCASE,
  [Indoor] TEXT COLLATE NOCASE,
  [TypeNo] INT,
  [CnectOrder] INT
);
CREATE TABLE T_Outdoor (
  [Conpo_No] INT,
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Outdr_Model] INT,
  [Outdr_UName] TEXT COLLATE NOCASE,
  [Outdr_Status] INT,
  [Outdr_Type] INT,
  [Refrigerant] TEXT COLLATE NOCASE,
  [PipeInFlg] INT,
  [DispOrder] INT,
  [ActPLength] DOUBLE,
  [WiredAuto] INT,
  [ActualPipe] DOUBLE,
  [SerNo] INT,
  [RfgSysNo] INT,
  [AddFlg] INT,
  [ModFlg] INT,
  [xTypeName] TEXT COLLATE NOCASE,
  [xRC1] TEXT COLLATE NOCASE,
  [MA_Flag] INT,
  [PercialFlg] INT,
  [Parcial_C] INT,
  [Parcial_H] INT,
  [HeightDiff] DOUBLE,
  [ActPLength_ft] TEXT COLLATE NOCASE,
  [HeightDiff_ft] TEXT COLLATE NOCASE,
  [Position] INT,
  [realActPLength] DOUBLE,
  [SlmPPFlg] INT,
  [DelFlag] INT,
  [Outdr_Comment] TEXT COLLATE NOCASE,
  [SlmSuccess] INT,
  [SlmActPLength] DOUBLE,
  [SlmAppFlg] INT,
  [PermissionRate] DOUBLE,
  [ActConnect] DOUBLE,
  [Connect] DOUBLE,
  [Temp_C] DOUBLE,
  [PrtectFlag] INT,
  [PermissionKind] INT,
  [Temp_H] DOUBLE,
  [OAU_CntPct] DOUBLE,
  [Shut_Off_Valve_Kind] INT,
  [IndoorParcial_C] DOUBLE,
  [IndoorParcial_H] DOUBLE,
  [Rer_TC] DOUBLE,
  [Rer_SC] DOUBLE,
  [Rer_HC] DOUBLE,
  [ActCapa_C] DOUBLE,
  [ActCapa_SC] DOUBLE,
  [ActCapa_H] DOUBLE,
  [stopNos] INT,
  [IndrTemp_C] DOUBLE,
  [IndrTemp_H] DOUBLE,
  [Act_IndrTC] DOUBLE,
  [Act_IndrSC] DOUBLE,
  [Act_IndrHC] DOUBLE,
  [PC_Coeff] DOUBLE,
  [PH_Coeff] DOUBLE,
  [Rer_IndrTC] DOUBLE,
  [Rer_IndrSC] DOUBLE,
  [Rer_IndrHC] DOUBLE,
  [ModelName] TEXT COLLATE NOCASE,
  [xEER] TEXT COLLATE NOCASE,
  [xCOP] TEXT COLLATE NOCASE,
  [xEER2] TEXT COLLATE NOCASE,
  [xCOP2] TEXT COLLATE NOCASE,
  [xMCA] TEXT COLLATE NOCASE,
  [xMFA] TEXT COLLATE NOCASE,
  [xRefrig] TEXT COLLATE NOCASE,
  [xWHD] TEXT COLLATE NOCASE,
  [xWeight] TEXT COLLATE NOCASE
);
CREATE TABLE T_Outdoor_Parcial (
  xIndex INT
);
CREATE TABLE T_PipeDiaLength (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [CnectOrder] INT,
  [Dan] INT,
  [Pipe_Kind] INT,
  [PipeDia] TEXT COLLATE NOCASE,
  [Plength] DOUBLE
);
CREATE TABLE T_PipeLength (
  [Series] TEXT COLLATE NOCASE,
  [xPipeDia] DOUBLE,
  [Pipe_Kind] INT,
  [Outdr_Index] INT,
  [PipeDia] TEXT COLLATE NOCASE,
  [Plength] DOUBLE,
  [CnectOrder] INT,
  [Dan] INT
);
CREATE TABLE T_PipeLength_Nml (
  [Outdr_Index] INT,
  [Series] TEXT COLLATE NOCASE,
  [Pipe_Kind] INT,
  [PipeDia] TEXT COLLATE NOCASE,
  [xPipeDia] DOUBLE
);
CREATE TABLE T_PpLengthErr (
  [ErrKind] INT,
  [UnitKind] INT,
  [UnitIndex] INT,
  [PPLimit] DOUBLE
);
CREATE TABLE T_TotalizationUnit (
  [OutDay] TEXT COLLATE NOCASE,
  [OutCnt] INT,
  [OutID] INT,
  [brand] INT,
  [Series] TEXT COLLATE NOCASE,
  [Material_kind] INT,
  [model_id] TEXT COLLATE NOCASE,
  [qty] DOUBLE,
  [proinfo] TEXT COLLATE NOCASE,
  [unit] TEXT COLLATE NOCASE
);
CREATE TABLE T_UnitErr (
  [Msg_No] INT,
  [UnitKind] INT,
  [UnitIndex] INT
);

-- Saved queries (Jet "views"), written from what their callers select from them.
CREATE VIEW Q_OutdrTypeGr AS
  SELECT Series, OutDR_Type FROM M_Outdr_Select GROUP BY Series, OutDR_Type;
CREATE VIEW Q_IndrTypeGr AS
  SELECT Series, INDR_Type FROM M_Indr_Select GROUP BY Series, INDR_Type;
CREATE VIEW Q_IndrTypeGr_SN AS
  SELECT Series, INDR_Type, Refg_Kind, OutDR_Type FROM M_Indr_Select_SN GROUP BY Series, INDR_Type, Refg_Kind, OutDR_Type;
CREATE VIEW Q_IndrMinModel AS
  SELECT M_Indr_Select.Series, M_Indr_Select.INDR_Type, Min(M_Indoor.INDR_ModelCD) AS Min_INDR_ModelCD
  FROM M_Indr_Select INNER JOIN M_Indoor ON M_Indr_Select.INDR_Model = M_Indoor.INDR_Model
  GROUP BY M_Indr_Select.Series, M_Indr_Select.INDR_Type;
CREATE VIEW Q_OptionCtrl AS
  SELECT M_OPtionCntrl.Series, M_OPtionCntrl.INDR_Model, M_Option.Optn_Kind, M_Option.Optn_ID, M_Option.OPnName_F, M_Option.OPnName_G, M_Option.OPnName_X
  FROM M_OPtionCntrl INNER JOIN M_Option ON M_OPtionCntrl.Optn_ID = M_Option.Optn_ID;
CREATE VIEW Q_OptionKindGr AS
  SELECT Series, Optn_Kind FROM Q_OptionCtrl GROUP BY Series, Optn_Kind;
CREATE VIEW Q_IndrOption AS
  SELECT D_Indoor.Outdr_Index, D_IndrOption.INDR_Index, D_IndrOption.Series, D_IndrOption.Optn_Kind, D_IndrOption.Nos, D_Indoor.INDR_Model
  FROM D_IndrOption INNER JOIN D_Indoor ON D_IndrOption.INDR_Index = D_Indoor.INDR_Index AND D_IndrOption.Series = D_Indoor.Series;
CREATE VIEW Q_IndrOption_Ave AS
  SELECT D_Indoor.Outdr_Index, D_IndrOption.INDR_Index, D_IndrOption.Series, D_IndrOption.Optn_Kind, D_IndrOption.Nos, D_Indoor.INDR_Model
  FROM D_IndrOption INNER JOIN D_Indoor ON D_IndrOption.INDR_Index = D_Indoor.INDR_Index AND D_IndrOption.Series = D_Indoor.Series
  WHERE D_IndrOption.Nos > 0;
-- Outdoor units none of whose indoor units has a remote controller group, and those with some.
CREATE VIEW Q_NoWiredOutr AS
  SELECT D_Outdoor.Outdr_Index, D_Outdoor.Series FROM D_Outdoor
  WHERE NOT EXISTS (SELECT 1 FROM D_Wired WHERE D_Wired.Series = D_Outdoor.Series AND D_Wired.Outdr_Index = D_Outdoor.Outdr_Index AND D_Wired.RCGrNo > 0);
CREATE VIEW Q_PartWiredOutr AS
  SELECT D_Outdoor.Outdr_Index, D_Outdoor.Series FROM D_Outdoor
  WHERE EXISTS (SELECT 1 FROM D_Wired WHERE D_Wired.Series = D_Outdoor.Series AND D_Wired.Outdr_Index = D_Outdoor.Outdr_Index AND D_Wired.RCGrNo > 0);
-- The pipe length errors that the piping check writes (T_PpLengthErr), each with the text of its
-- kind (message 66000 + ErrKind); the piping screen fills in UnitName.
CREATE VIEW Q_PipeLngthErr AS
  SELECT T_PpLengthErr.ErrKind, T_PpLengthErr.UnitKind, T_PpLengthErr.UnitIndex, T_PpLengthErr.PPLimit, '' AS UnitName, M_Language.Message
  FROM T_PpLengthErr LEFT JOIN M_Language ON M_Language.Msg_No = 66000 + T_PpLengthErr.ErrKind;
CREATE VIEW Q_VRF_Controller AS
  SELECT D_VRF_Controller.*, M_VRF_Controller.Prefix, M_VRF_Controller.ControllerName, M_Controller_Mlt.CtrName_F AS CtrlName,
         M_Controller_Mlt.CtrName_F AS [M_Controller.CtrName_F], M_Controller_Mlt.CtrName_G AS [M_Controller.CtrName_G]
  FROM (D_VRF_Controller LEFT JOIN M_VRF_Controller ON M_VRF_Controller.FormIndex = D_VRF_Controller.FormIndex AND M_VRF_Controller.CntrllrID = D_VRF_Controller.ControllerID)
       LEFT JOIN M_Controller_Mlt ON M_Controller_Mlt.Series = M_VRF_Controller.Series AND M_Controller_Mlt.CntrllrID = M_VRF_Controller.CntrllrID;
CREATE VIEW Q_VRF_Outdoor_Indoor AS
  SELECT D_VRF_Node.VRF_Index, D_Outdoor.Series, D_Outdoor.Outdr_Index, D_Outdoor.Outdr_UName, M_Outdoor.OutDR_Name_F, M_Outdoor.OutDR_Name_G,
         D_Indoor.INDR_Index, D_Indoor.INDR_UName, M_Indoor.INDR_Name_F, M_Indoor.INDR_Name_G, D_Floor.FloorName, D_Room.RoomName, D_Indoor.INDR_Comment,
         D_VRF_System.VRF_Name, D_VRF_System.VRF_Status, D_VRF_Node.Node_Index, D_VRF_Node.Node_Kind, D_VRF_Node.Level_H, D_VRF_Node.NetConv_Index,
         D_NetConv_VRF.Convertor_Name, D_Outdoor.Outdr_Model, D_Indoor.CnectOrder, D_Wired.RCGrNo
  FROM ((((((((D_Outdoor INNER JOIN D_Indoor ON D_Indoor.Series = D_Outdoor.Series AND D_Indoor.Outdr_Index = D_Outdoor.Outdr_Index)
       LEFT JOIN M_Outdoor ON D_Outdoor.Outdr_Model = M_Outdoor.OutDR_Model)
       LEFT JOIN M_Indoor ON D_Indoor.INDR_Model = M_Indoor.INDR_Model)
       LEFT JOIN D_RoomIndoor ON D_RoomIndoor.Series = D_Indoor.Series AND D_RoomIndoor.INDR_Index = D_Indoor.INDR_Index)
       LEFT JOIN D_Floor ON D_Floor.FloorIndex = D_RoomIndoor.FloorIndex)
       LEFT JOIN D_Room ON D_Room.FloorIndex = D_RoomIndoor.FloorIndex AND D_Room.RoomIndex = D_RoomIndoor.RoomIndex)
       INNER JOIN D_VRF_Node ON D_VRF_Node.Series = D_Outdoor.Series AND D_VRF_Node.Outdr_Index = D_Outdoor.Outdr_Index)
       LEFT JOIN D_VRF_System ON D_VRF_System.VRF_Index = D_VRF_Node.VRF_Index)
       LEFT JOIN D_NetConv_VRF ON D_NetConv_VRF.VRF_Index = D_VRF_Node.VRF_Index AND D_NetConv_VRF.NetConv_Index = D_VRF_Node.NetConv_Index
       LEFT JOIN D_Wired ON D_Wired.Series = D_Indoor.Series AND D_Wired.Outdr_Index = D_Indoor.Outdr_Index AND D_Wired.CnectOrder = D_Indoor.CnectOrder;
CREATE VIEW Q_VRF_Outdoor_Indoor_Mlt AS
  SELECT * FROM Q_VRF_Outdoor_Indoor;

-- Sample catalogue: one series ('J', refrigerant R410A, district 0 'EU'), three outdoor and four
-- indoor models, pipes, branch kits, one option, two controllers and the texts they name.
INSERT INTO M_MDBDistrict (District, District_CD, District_MsgNo, Destination, Estinate_Flag, Log_Flag) VALUES (0, 'EU', 1000, 0, 0, 1);
-- Brands (category 0/0/1) as the update log names them.
INSERT INTO M_Category (Category, SubCategory, FurtherSubcategory, Code, Value) VALUES ('0', '0', '1', 0, 'Pelvitia');
INSERT INTO M_Category (Category, SubCategory, FurtherSubcategory, Code, Value) VALUES ('0', '0', '1', 1, 'Gteca');
-- Config 3: the update FTP server (a local server for runs); config 4: Conf_Val1 "1" turns its feature on.
INSERT INTO M_Config (Config_No, Conf_Val1, Conf_Val2, Conf_Val3) VALUES (3, '127.0.0.1', '', '');
INSERT INTO M_Config (Config_No, Conf_Val1, Conf_Val2, Conf_Val3) VALUES (4, '0', '', '');
INSERT INTO M_CultureInfo (DispOrder, LCID, DispCurrency) VALUES (1, 1033, 'EUR');
INSERT INTO M_Preference (Dev_Index, Dev_Prefix) VALUES (1, 'VRF');
-- The signal amplifiers' prefixes (device kinds 12 and 13): Inst_Const names an amplifier by the prefix and its number.
INSERT INTO M_Preference (Dev_Index, Dev_Prefix) VALUES (12, 'SA');
INSERT INTO M_Preference (Dev_Index, Dev_Prefix) VALUES (13, 'SF');
INSERT INTO M_Default_Preference (xIndex, PermissionRate, Press) VALUES (1, 100, 0);
-- The required capacities a new indoor unit starts with (kW, BTU/h in thousands as the programs show it); the SN selection's AHU kit, whose
-- capacity boxes are hidden, is calculated with them.
INSERT INTO M_Userdefault (id, voltage, Staff, Company, your_mail, check_Staff, check_Company, check_yourMail, WiringPline,
  dsp_Cable, dsp_MCA, dsp_Breaker, dsp_Voltage, Idx_Inside_C, Idx_Inside_H,
  OAU_DBT_C, OAU_DBT_CF, OAU_RH_C, OAU_DBT_H, OAU_DBT_HF, Indr_Temp_C, Indr_Temp_CF, Indr_Temp_H, Indr_Temp_HF,
  Indr_Req_TC, Indr_Req_TC_BTU, Indr_Req_SC, Indr_Req_SC_BTU, Indr_Req_HC, Indr_Req_HC_BTU,
  Outdr_Temp_C, Outdr_Temp_CF, Outdr_Temp_H, Outdr_Temp_HF, Safety_fuctor)
  VALUES (1, 0, '', '', '', 0, 0, 0, 0, 1, 1, 1, 1, 0, 0,
  33, 91.4, 60, 0, 32, 27, 80.6, 20, 68,
  2.8, 9.6, 2.0, 6.8, 3.2, 10.9,
  35, 95, 7, 44.6, 1.0);

INSERT INTO M_Language (Msg_No, Message) VALUES (1000, 'Europe');
INSERT INTO M_Language (Msg_No, Message) VALUES (2001, 'J series');
INSERT INTO M_Language (Msg_No, Message) VALUES (2101, 'Heat pump');
INSERT INTO M_Language (Msg_No, Message) VALUES (2201, '4-way cassette');
INSERT INTO M_Language (Msg_No, Message) VALUES (2202, 'Wall mounted');
INSERT INTO M_Language (Msg_No, Message) VALUES (2301, 'Panel');
INSERT INTO M_Language (Msg_No, Message) VALUES (2401, 'Wired remote controller');
INSERT INTO M_Language (Msg_No, Message) VALUES (2402, 'Central controller');
INSERT INTO M_Language_Map (DispNo, Kind, GroupNO, xIndex, Msg_No, UnitNo1, UnitNo2) VALUES (1, 0, 0, 0, 2001, 0, 0);

INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('J', 2001, 1, 0, 0, 'L1.L2.L3.N');
INSERT INTO M_Series (Series, MsgNo, DispOrder, Outdr_Type, RCGrdsFlg, param1) VALUES ('J', 2001, 1, 1, 0, 'L1.L2.L3.N');
INSERT INTO M_Available_Series (District, Series, Msg_No, Pict_FileName) VALUES (0, 'J', 2001, 'J.png');
INSERT INTO M_MenuButton (Btn_Index, Pos_Nbr, Brand, Dst_Zone) VALUES (1, 1, 0, 0);
INSERT INTO M_Default_Outdoor (Series, Temp_C, Temp_H, Connect) VALUES ('J', 35, 7, 100);
INSERT INTO M_Default_Indoor (Series, Idx_Inside_C, Idx_Inside_H, OAU_DBT_C, OAU_RH_C, OAU_DBT_H, Temp_C, Temp_H) VALUES ('J', 0, 0, 33, 60, 0, 27, 20);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('J', 0, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_Default_OutdoorType (Series, OutDR_Type, Connect_From, Connect_To, Connect_Step, ActPLength, HeightDiff, OtBPLength) VALUES ('J', 1, 50, 130, 10, 7.5, 0, 0);
INSERT INTO M_ConnectRestrict (Series, Outdr_Type, Cnect_Restrct, Mixed_Restrict, Connect, Outdr_TmpHiLmt_C, RoomTempWBTLmt_C, RoomTempDBTLmt_H, MixedLimit)
  VALUES ('J', 1, 0, 0, 130, 43, 24, 27, 0);

-- Outdoor units
INSERT INTO M_OutdrType (OutDR_Type, Msg_No, RptMsg_No, Discon_Flg, BrandFlag, DispOrder, Refg_Kind, OutDR_TypeName_F, OutDR_TypeName_G, InternalUpdates, HrFlag, Table_Flag, DXF_No, SameGroup)
  VALUES (1, 2101, 2101, 0, 0, 1, 'R410A', 'Heat pump', 'Heat pump', 0, 0, 1, 1, 1);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos, TC_Coeff, HC_Coeff)
  VALUES (101, 'JV-080', 'JV-080G', 'JV-080X', 0, 8, 0, 25, 32, '3N~ 380-415V 50Hz', '6', 32, 190, 6.5, 3.9, 4.2, 3.9, 4.2, '1650x1100x390', '65x43-5/16x15-3/8', 'JV-080.png', 'JV-080.dxf', 22.4, 25.0, 22.4, 25.0, 25, 25, 0, 16, 165, 300, 40, 15, 3, 50, 0, 50, 130, 50, 0, 19.05, 9.52, '3/4', '3/8', 'JV-080.png', 5.7, 5.9, 0.2, 0.2, 13, 1, 1);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos, TC_Coeff, HC_Coeff)
  VALUES (102, 'JV-100', 'JV-100G', 'JV-100X', 0, 10, 0, 29, 40, '3N~ 380-415V 50Hz', '10', 40, 200, 7.0, 3.6, 4.0, 3.6, 4.0, '1650x1100x390', '65x43-5/16x15-3/8', 'JV-100.png', 'JV-100.dxf', 28.0, 31.5, 28.0, 31.5, 29, 29, 0, 18, 165, 300, 40, 15, 3, 50, 0, 50, 130, 50, 0, 22.2, 9.52, '7/8', '3/8', 'JV-100.png', 7.1, 7.4, 0.25, 0.25, 16, 1, 1);
INSERT INTO M_Outdoor (OutDR_Model, OutDR_Name_F, OutDR_Name_G, OutDR_Name_X, Brand, HP, Discon_Flg, MCA, MFA, PS, Cable_Size, Breaker, Weight, Refrg_Fuct, EER, COP, EER2, COP2, Dimention, Dimention_inch, Pict_FileName, DXL_FLName, C_Capa, H_Capa, RptC_Capa, RptH_Capa, Rated_CMCA, Rated_HMCA, Kind_Capa, Max_RefLeakQuantity, Lmt_PipeLength_a, Lmt_PipeLength_Total, Lmt_PipeLength_abc, Lmt_PipeLength_Diff, Lmt_PipeLength_Min, Lmt_PipeHL, RefgVal, Connect_Low, Connect_Hi, RLConnect_Low, Max_RbPrtNos, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Graph_FileName, C_CPI0, H_CPI0, H_CAPE0, Fan1, Lmt_IndrNos, TC_Coeff, HC_Coeff)
  VALUES (103, 'JV-120', 'JV-120G', 'JV-120X', 0, 12, 0, 33, 40, '3N~ 380-415V 50Hz', '10', 40, 230, 8.0, 3.4, 3.8, 3.4, 3.8, '1650x1350x390', '65x53-1/8x15-3/8', 'JV-120.png', 'JV-120.dxf', 33.5, 37.5, 33.5, 37.5, 33, 33, 0, 20, 165, 300, 40, 15, 3, 50, 0, 50, 130, 50, 0, 25.4, 12.7, '1', '1/2', 'JV-120.png', 8.5, 8.9, 0.3, 0.3, 19, 1, 1);
-- Outdoor capacity tables of J (outdoor type 1 has Table_Flag 1, as V2's type 11): JV-080 as V2-080, JV-100 and
-- JV-120 scaled by their rated capacities; defrost factors, dry/wet bulb pairs and heating coefficients as V2's.
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa) VALUES
(101, 50, 14, -5, 11.23), (101, 50, 14, 20, 11.12), (101, 50, 14, 35, 10.60), (101, 50, 14, 46, 9.01), (101, 50, 19, -5, 13.06), (101, 50, 19, 20, 12.94),
(101, 50, 19, 35, 12.32), (101, 50, 19, 46, 10.47), (101, 50, 22, -5, 13.97), (101, 50, 22, 20, 13.84), (101, 50, 22, 35, 13.18), (101, 50, 22, 46, 11.21),
(101, 100, 14, -5, 20.42), (101, 100, 14, 20, 20.23), (101, 100, 14, 35, 19.26), (101, 100, 14, 46, 16.37), (101, 100, 19, -5, 23.74), (101, 100, 19, 20, 23.52),
(101, 100, 19, 35, 22.40), (101, 100, 19, 46, 19.04), (101, 100, 22, -5, 25.41), (101, 100, 22, 20, 25.17), (101, 100, 22, 35, 23.97), (101, 100, 22, 46, 20.37),
(101, 130, 14, -5, 22.05), (101, 130, 14, 20, 21.85), (101, 130, 14, 35, 20.81), (101, 130, 14, 46, 17.68), (101, 130, 19, -5, 25.64), (101, 130, 19, 20, 25.40),
(101, 130, 19, 35, 24.19), (101, 130, 19, 46, 20.56), (101, 130, 22, -5, 27.44), (101, 130, 22, 20, 27.18), (101, 130, 22, 35, 25.89), (101, 130, 22, 46, 22.00),
(102, 50, 14, -5, 14.04), (102, 50, 14, 20, 13.90), (102, 50, 14, 35, 13.25), (102, 50, 14, 46, 11.26), (102, 50, 19, -5, 16.32), (102, 50, 19, 20, 16.18),
(102, 50, 19, 35, 15.40), (102, 50, 19, 46, 13.09), (102, 50, 22, -5, 17.46), (102, 50, 22, 20, 17.30), (102, 50, 22, 35, 16.48), (102, 50, 22, 46, 14.01),
(102, 100, 14, -5, 25.53), (102, 100, 14, 20, 25.29), (102, 100, 14, 35, 24.08), (102, 100, 14, 46, 20.46), (102, 100, 19, -5, 29.67), (102, 100, 19, 20, 29.40),
(102, 100, 19, 35, 28.00), (102, 100, 19, 46, 23.80), (102, 100, 22, -5, 31.76), (102, 100, 22, 20, 31.46), (102, 100, 22, 35, 29.96), (102, 100, 22, 46, 25.46),
(102, 130, 14, -5, 27.56), (102, 130, 14, 20, 27.31), (102, 130, 14, 35, 26.01), (102, 130, 14, 46, 22.10), (102, 130, 19, -5, 32.05), (102, 130, 19, 20, 31.75),
(102, 130, 19, 35, 30.24), (102, 130, 19, 46, 25.70), (102, 130, 22, -5, 34.30), (102, 130, 22, 20, 33.98), (102, 130, 22, 35, 32.36), (102, 130, 22, 46, 27.50),
(103, 50, 14, -5, 16.79), (103, 50, 14, 20, 16.63), (103, 50, 14, 35, 15.85), (103, 50, 14, 46, 13.47), (103, 50, 19, -5, 19.53), (103, 50, 19, 20, 19.35),
(103, 50, 19, 35, 18.43), (103, 50, 19, 46, 15.66), (103, 50, 22, -5, 20.89), (103, 50, 22, 20, 20.70), (103, 50, 22, 35, 19.71), (103, 50, 22, 46, 16.76),
(103, 100, 14, -5, 30.54), (103, 100, 14, 20, 30.25), (103, 100, 14, 35, 28.80), (103, 100, 14, 46, 24.48), (103, 100, 19, -5, 35.50), (103, 100, 19, 20, 35.18),
(103, 100, 19, 35, 33.50), (103, 100, 19, 46, 28.48), (103, 100, 22, -5, 38.00), (103, 100, 22, 20, 37.64), (103, 100, 22, 35, 35.85), (103, 100, 22, 46, 30.46),
(103, 130, 14, -5, 32.98), (103, 130, 14, 20, 32.68), (103, 130, 14, 35, 31.12), (103, 130, 14, 46, 26.44), (103, 130, 19, -5, 38.35), (103, 130, 19, 20, 37.99),
(103, 130, 19, 35, 36.18), (103, 130, 19, 46, 30.75), (103, 130, 22, -5, 41.04), (103, 130, 22, 20, 40.65), (103, 130, 22, 35, 38.72), (103, 130, 22, 46, 32.90);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa) VALUES
(101, 50, 15, -20, 8.29), (101, 50, 15, -7, 10.87), (101, 50, 15, 6, 14.30), (101, 50, 15, 15, 15.73), (101, 50, 20, -20, 7.98), (101, 50, 20, -7, 10.45),
(101, 50, 20, 6, 13.75), (101, 50, 20, 15, 15.13), (101, 50, 27, -20, 7.42), (101, 50, 27, -7, 9.72), (101, 50, 27, 6, 12.79), (101, 50, 27, 15, 14.07),
(101, 100, 15, -20, 15.08), (101, 100, 15, -7, 19.76), (101, 100, 15, 6, 26.00), (101, 100, 15, 15, 28.60), (101, 100, 20, -20, 14.50), (101, 100, 20, -7, 19.00),
(101, 100, 20, 6, 25.00), (101, 100, 20, 15, 27.50), (101, 100, 27, -20, 13.48), (101, 100, 27, -7, 17.67), (101, 100, 27, 6, 23.25), (101, 100, 27, 15, 25.58),
(101, 130, 15, -20, 16.29), (101, 130, 15, -7, 21.34), (101, 130, 15, 6, 28.08), (101, 130, 15, 15, 30.89), (101, 130, 20, -20, 15.66), (101, 130, 20, -7, 20.52),
(101, 130, 20, 6, 27.00), (101, 130, 20, 15, 29.70), (101, 130, 27, -20, 14.56), (101, 130, 27, -7, 19.08), (101, 130, 27, 6, 25.11), (101, 130, 27, 15, 27.62),
(102, 50, 15, -20, 10.45), (102, 50, 15, -7, 13.70), (102, 50, 15, 6, 18.02), (102, 50, 15, 15, 19.82), (102, 50, 20, -20, 10.05), (102, 50, 20, -7, 13.17),
(102, 50, 20, 6, 17.32), (102, 50, 20, 15, 19.06), (102, 50, 27, -20, 9.35), (102, 50, 27, -7, 12.25), (102, 50, 27, 6, 16.12), (102, 50, 27, 15, 17.73),
(102, 100, 15, -20, 19.00), (102, 100, 15, -7, 24.90), (102, 100, 15, 6, 32.76), (102, 100, 15, 15, 36.04), (102, 100, 20, -20, 18.27), (102, 100, 20, -7, 23.94),
(102, 100, 20, 6, 31.50), (102, 100, 20, 15, 34.65), (102, 100, 27, -20, 16.98), (102, 100, 27, -7, 22.26), (102, 100, 27, 6, 29.30), (102, 100, 27, 15, 32.23),
(102, 130, 15, -20, 20.53), (102, 130, 15, -7, 26.89), (102, 130, 15, 6, 35.38), (102, 130, 15, 15, 38.92), (102, 130, 20, -20, 19.73), (102, 130, 20, -7, 25.86),
(102, 130, 20, 6, 34.02), (102, 130, 20, 15, 37.42), (102, 130, 27, -20, 18.35), (102, 130, 27, -7, 24.04), (102, 130, 27, 6, 31.64), (102, 130, 27, 15, 34.80),
(103, 50, 15, -20, 12.43), (103, 50, 15, -7, 16.30), (103, 50, 15, 6, 21.45), (103, 50, 15, 15, 23.59), (103, 50, 20, -20, 11.97), (103, 50, 20, -7, 15.67),
(103, 50, 20, 6, 20.62), (103, 50, 20, 15, 22.70), (103, 50, 27, -20, 11.13), (103, 50, 27, -7, 14.58), (103, 50, 27, 6, 19.18), (103, 50, 27, 15, 21.11),
(103, 100, 15, -20, 22.62), (103, 100, 15, -7, 29.64), (103, 100, 15, 6, 39.00), (103, 100, 15, 15, 42.90), (103, 100, 20, -20, 21.75), (103, 100, 20, -7, 28.50),
(103, 100, 20, 6, 37.50), (103, 100, 20, 15, 41.25), (103, 100, 27, -20, 20.22), (103, 100, 27, -7, 26.51), (103, 100, 27, 6, 34.88), (103, 100, 27, 15, 38.37),
(103, 130, 15, -20, 24.43), (103, 130, 15, -7, 32.01), (103, 130, 15, 6, 42.12), (103, 130, 15, 15, 46.34), (103, 130, 20, -20, 23.49), (103, 130, 20, -7, 30.78),
(103, 130, 20, 6, 40.50), (103, 130, 20, 15, 44.55), (103, 130, 27, -20, 21.84), (103, 130, 27, -7, 28.62), (103, 130, 27, 6, 37.66), (103, 130, 27, 15, 41.43);
-- The tables carried out at their edges to what the screens take (their values inside as above): cooling from outdoor
-- -5/46 to -25/52 degC and from indoor wet bulb 14/22 to -10/40, heating from outdoor wet bulb -20/15 to -26/52 (the
-- wet bulbs of -25..52 degC by J's 'H' rows below) and from indoor 15/27 to 0/40 degC.
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, INDR_Tmp, CASE OutDR_Tmp WHEN -5 THEN -25 ELSE 52 END, TC_Capa FROM M_Outdoor_TCCapa WHERE OutDR_Model IN (101, 102, 103) AND OutDR_Tmp IN (-5, 46);
INSERT INTO M_Outdoor_TCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, TC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 14 THEN -10 ELSE 40 END, OutDR_Tmp, TC_Capa FROM M_Outdoor_TCCapa WHERE OutDR_Model IN (101, 102, 103) AND INDR_Tmp IN (14, 22);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, INDR_Tmp, CASE OutDR_Tmp WHEN -20 THEN -26 ELSE 52 END, HC_Capa FROM M_Outdoor_HCCapa WHERE OutDR_Model IN (101, 102, 103) AND OutDR_Tmp IN (-20, 15);
INSERT INTO M_Outdoor_HCCapa (OutDR_Model, ABL_Pct, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN 15 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Outdoor_HCCapa WHERE OutDR_Model IN (101, 102, 103) AND INDR_Tmp IN (15, 27);
INSERT INTO M_Defrosting_Coefficient (HC_Kind, WBTemp, Defrost_Coeff, Series, OutDR_Type) VALUES
 ('H', -25, 0.95, 'J', 1), ('H', -7, 0.9, 'J', 1), ('H', -1, 0.87, 'J', 1), ('H', 3, 0.93, 'J', 1), ('H', 6, 1, 'J', 1), ('H', 25, 1, 'J', 1),
 ('H', -26, 0.95, 'J', 1), ('H', 52, 1, 'J', 1);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff) VALUES
 ('J', 0, 50, 15, -20, 0.62), ('J', 0, 50, 27, -20, 0.58), ('J', 0, 50, 15, 6, 1.0), ('J', 0, 50, 27, 6, 0.96), ('J', 0, 50, 15, 15, 1.06), ('J', 0, 50, 27, 15, 1.02),
 ('J', 0, 100, 15, -20, 0.60), ('J', 0, 100, 27, -20, 0.56), ('J', 0, 100, 15, 6, 1.0), ('J', 0, 100, 27, 6, 0.95), ('J', 0, 100, 15, 15, 1.05), ('J', 0, 100, 27, 15, 1.0),
 ('J', 0, 130, 15, -20, 0.58), ('J', 0, 130, 27, -20, 0.54), ('J', 0, 130, 15, 6, 1.0), ('J', 0, 130, 27, 6, 0.94), ('J', 0, 130, 15, 15, 1.04), ('J', 0, 130, 27, 15, 0.99);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, INDR_Dbt, CASE OutDR_Wbt WHEN -20 THEN -26 ELSE 52 END, Coeff FROM M_HCCapaCoeff WHERE Series = 'J' AND OutDR_Wbt IN (-20, 15);
INSERT INTO M_HCCapaCoeff (Series, OutDR_Type, ABL_Pct, INDR_Dbt, OutDR_Wbt, Coeff)
 SELECT Series, OutDR_Type, ABL_Pct, CASE INDR_Dbt WHEN 15 THEN 0 ELSE 40 END, OutDR_Wbt, Coeff FROM M_HCCapaCoeff WHERE Series = 'J' AND INDR_Dbt IN (15, 27);
INSERT INTO M_Dry_WetTemp (HC_Kind, DBTemp, WBTemp, Series, Defrost_Coeff) VALUES
 ('C', 0, -2.9, 'J', 1), ('C', 14, 9.8, 'J', 1), ('C', 16, 11.3, 'J', 1), ('C', 20, 14.3, 'J', 1), ('C', 24, 17.3, 'J', 1), ('C', 27, 19.5, 'J', 1), ('C', 30, 21.8, 'J', 1), ('C', 32, 23.3, 'J', 1), ('C', 43, 31.5, 'J', 1), ('C', 52, 40, 'J', 1),
 ('H', -25, -26, 'J', 1), ('H', -20, -21, 'J', 1), ('H', -15, -16, 'J', 1), ('H', -10, -11, 'J', 1), ('H', -5, -6, 'J', 0.9), ('H', 0, -1, 'J', 0.88), ('H', 2, 1, 'J', 0.9),
 ('H', 7, 6, 'J', 1), ('H', 10, 8.5, 'J', 1), ('H', 15, 12, 'J', 1), ('H', 20, 15.5, 'J', 1), ('H', 24, 18, 'J', 1), ('H', 27, 19.5, 'J', 1), ('H', 52, 40, 'J', 1);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order, Outdr_Type) VALUES ('J', 101, 1, 1, 1);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order, Outdr_Type) VALUES ('J', 102, 1, 2, 1);
INSERT INTO M_Outdr_Select (Series, OutDR_Model, OutDR_Type, Select_Order, Outdr_Type) VALUES ('J', 103, 1, 3, 1);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (101, 1, 101);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (102, 1, 102);
INSERT INTO M_Outdr_Comb (OutDR_Model, Conpo_No, OutDR_SubModel) VALUES (103, 1, 103);
-- Power line of each unit (kind 1 outdoor: MFA, MCA, cable size, power supply; kind 2 indoor), the user's
-- defaults that a project without its own power rows copies into D_Project_Power.
INSERT INTO M_Userdefault_Power (UseFlg, Material_Kind, Series, MDB_Kind, Type_No, Model_No, Model_Name, Cable_Size, Cable_Size2, MFA, MFA2, PS, PS2, MCA, MCA2, Discon_Flg) VALUES
 (0, 1, 'J', 0, 1, '101', 'JV-080', '6', '6', 32, 32, '3N~ 380-415V 50Hz', '3N~ 380-415V 50Hz', 25, 25, 0),
 (0, 1, 'J', 0, 1, '102', 'JV-100', '10', '10', 40, 40, '3N~ 380-415V 50Hz', '3N~ 380-415V 50Hz', 29, 29, 0),
 (0, 1, 'J', 0, 1, '103', 'JV-120', '10', '10', 40, 40, '3N~ 380-415V 50Hz', '3N~ 380-415V 50Hz', 33, 33, 0);

-- Indoor units
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg)
  VALUES (1, 'J', 2201, 2201, 0, 0, '4WC_1.png', '4WC_2.png', '4WC_3.png', 1, 'R410A', 0, '4-way cassette', '4-way cassette', 1, 1, 0, 0, 0, 1, 0);
INSERT INTO M_IndrType (INDR_Type, Series, Msg_No, Summary_Msg_No, Discon_Flg, FlowFlag, Pict1_FileName, Pict2_FileName, Pict3_FileName, DispOrder, Refg_Kind, InternalUpdates,
  INDR_TypeName_F, INDR_TypeName_G, INDR_Posion, RC_Type, Alt_INDR_Type, Flow_Level, OptionOnly2, DXF_No, PTAC_Flg)
  VALUES (2, 'J', 2202, 2202, 0, 0, 'WM_1.png', 'WM_2.png', 'WM_3.png', 2, 'R410A', 0, 'Wall mounted', 'Wall mounted', 2, 1, 0, 0, 0, 2, 0);
-- Airflow in m3/h (the standard unit), power in W; BF_Para, the bypass factor that gives SC_Capa at 27 degC / 49.2 % with FanAirFlow_H.
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para)
  VALUES (1101, 28, '4WC-28', '4WC-28G', '4WC-28X', 0, 0, 0, 2.8, 3.2, 2.1, 2.2, 3.6, 2.5, 4.0, 780, 540, 33, 27, 50, 1, 0.3, 15, 7, 0, 780, 12.7, 6.35, '1/2', '1/4', '4WC-28.png', '4WC-28.dxf', 0, 0, 0, 0.43);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para)
  VALUES (1102, 56, '4WC-56', '4WC-56G', '4WC-56X', 0, 0, 0, 5.6, 6.3, 4.2, 4.5, 7.1, 5.0, 8.0, 1140, 780, 38, 30, 80, 1, 0.5, 15, 7, 0, 1140, 15.88, 9.52, '5/8', '3/8', '4WC-56.png', '4WC-56.dxf', 0, 0, 0, 0.22);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para)
  VALUES (1111, 22, 'WM-22', 'WM-22G', 'WM-22X', 0, 0, 0, 2.2, 2.5, 1.7, 1.8, 2.8, 2.0, 3.2, 540, 360, 36, 29, 30, 1, 0.2, 15, 7, 0, 540, 12.7, 6.35, '1/2', '1/4', 'WM-22.png', 'WM-22.dxf', 0, 0, 0, 0.31);
INSERT INTO M_Indoor (INDR_Model, INDR_ModelCD, INDR_Name_F, INDR_Name_G, INDR_Name_X, Brand, Discon_Flg, Cnect_Restrct, C_Capa, H_Capa, SC_Capa, C_Capa_Range_L, C_Capa_Range_H, H_Capa_Range_L, H_Capa_Range_H, FanAirFlow_H, FanAirFlow_L, Sound_H, Sound_L, Power, EEV_Nos, MCA, Breaker, CntrllrID, Rer_StcPress, Rer_AirFlow, PPDia_Gas, PPDia_Liquid, PPDia_Gas_ft, PPDia_Liquid_ft, Pict_FileName, DXL_FLName, INDR_Kind, Mixed_Restrict, OneUnitAllow, BF_Para)
  VALUES (1112, 36, 'WM-36', 'WM-36G', 'WM-36X', 0, 0, 0, 3.6, 4.0, 2.7, 2.9, 4.5, 3.2, 5.0, 720, 480, 40, 31, 40, 1, 0.3, 15, 7, 0, 720, 12.7, 6.35, '1/2', '1/4', 'WM-36.png', 'WM-36.dxf', 0, 0, 0, 0.2);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('J', 1, 1101, 1);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('J', 1, 1102, 2);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('J', 2, 1111, 1);
INSERT INTO M_Indr_Select (Series, INDR_Type, INDR_Model, Select_Order) VALUES ('J', 2, 1112, 2);
-- The J program's capacity tables (VRF_J's resources, as VRF_FM's name the _FM tables), which its selection
-- reads by the indoor dry bulb and the outdoor dry bulb (heating too): the outdoor units' as above with their edge rows,
-- cooling under the indoor dry bulb of each wet bulb (14/19/22 as 21/27/32 degC, the edges -10/40 as 0/52, the dry bulbs
-- of J's 'C' rows); the indoor units' from their rated capacities, which they give at the rating
-- points (cooling indoor 27 / outdoor 35, heating indoor 20 / outdoor 7 degC).
INSERT INTO M_Outdoor_TCCapa_J SELECT OutDR_Model, ABL_Pct, CASE INDR_Tmp WHEN -10 THEN 0 WHEN 14 THEN 21 WHEN 19 THEN 27 WHEN 22 THEN 32 ELSE 52 END, OutDR_Tmp, TC_Capa
 FROM M_Outdoor_TCCapa WHERE OutDR_Model IN (101, 102, 103);
INSERT INTO M_Outdoor_HCCapa_J SELECT * FROM M_Outdoor_HCCapa WHERE OutDR_Model IN (101, 102, 103);
INSERT INTO M_Indoor_TCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, t.i, t.o, ROUND(C_Capa * t.k, 2), ROUND(SC_Capa * t.k, 2) FROM M_Indoor,
  (SELECT 14 AS i, -5 AS o, 0.85 AS k UNION ALL SELECT 14, 35, 0.80 UNION ALL SELECT 14, 46, 0.70
   UNION ALL SELECT 27, -5, 1.05 UNION ALL SELECT 27, 35, 1.00 UNION ALL SELECT 27, 46, 0.88
   UNION ALL SELECT 32, -5, 1.10 UNION ALL SELECT 32, 35, 1.05 UNION ALL SELECT 32, 46, 0.92) t
 WHERE INDR_Model IN (1101, 1102, 1111, 1112);
INSERT INTO M_Indoor_HCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, t.i, t.o, ROUND(H_Capa * t.k, 2) FROM M_Indoor,
  (SELECT 15 AS i, -20 AS o, 0.65 AS k UNION ALL SELECT 15, 7, 1.04 UNION ALL SELECT 15, 15, 1.10
   UNION ALL SELECT 20, -20, 0.62 UNION ALL SELECT 20, 7, 1.00 UNION ALL SELECT 20, 15, 1.06
   UNION ALL SELECT 27, -20, 0.58 UNION ALL SELECT 27, 7, 0.95 UNION ALL SELECT 27, 15, 1.00) t
 WHERE INDR_Model IN (1101, 1102, 1111, 1112);
-- The indoor units' tables carried out at their edges to what the screens take (their values inside as above):
-- cooling from outdoor -5/46 to -25/52 and indoor 14/32 to 0/52 degC, heating from outdoor -20/15 to -25/52 and indoor 15/27 to 0/40.
INSERT INTO M_Indoor_TCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, INDR_Tmp, CASE OutDR_Tmp WHEN -5 THEN -25 ELSE 52 END, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_J WHERE OutDR_Tmp IN (-5, 46);
INSERT INTO M_Indoor_TCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, TC_Capa, SC_Capa)
 SELECT INDR_Model, CASE INDR_Tmp WHEN 14 THEN 0 ELSE 52 END, OutDR_Tmp, TC_Capa, SC_Capa FROM M_Indoor_TCCapa_J WHERE INDR_Tmp IN (14, 32);
INSERT INTO M_Indoor_HCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, INDR_Tmp, CASE OutDR_Tmp WHEN -20 THEN -25 ELSE 52 END, HC_Capa FROM M_Indoor_HCCapa_J WHERE OutDR_Tmp IN (-20, 15);
INSERT INTO M_Indoor_HCCapa_J (INDR_Model, INDR_Tmp, OutDR_Tmp, HC_Capa)
 SELECT INDR_Model, CASE INDR_Tmp WHEN 15 THEN 0 ELSE 40 END, OutDR_Tmp, HC_Capa FROM M_Indoor_HCCapa_J WHERE INDR_Tmp IN (15, 27);
INSERT INTO M_Userdefault_Power (UseFlg, Material_Kind, Series, MDB_Kind, Type_No, Model_No, Model_Name, Cable_Size, Cable_Size2, MFA, MFA2, PS, PS2, MCA, MCA2, Discon_Flg) VALUES
 (0, 2, 'J', 0, 1, '1101', '4WC-28', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.3, 0.3, 0),
 (0, 2, 'J', 0, 1, '1102', '4WC-56', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.5, 0.5, 0),
 (0, 2, 'J', 0, 2, '1111', 'WM-22', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.2, 0.2, 0),
 (0, 2, 'J', 0, 2, '1112', 'WM-36', '1.5', '1.5', 15, 15, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', 0.3, 0.3, 0);
-- The indoor units' supply (breaker, largest MCA on one breaker, power supply, cable size) by outdoor type.
INSERT INTO M_Userdefault_TtlPower (Series, Outdr_Type, tp_Voltage, tp_Voltage2, tp_Breaker, tp_Breaker2, tp_MaxMCA, tp_MaxMCA2, tp_Current_Leakage, tp_Current_Leakage2, Cable_Size1, Cable_Size1_2, Cable_Size2, Cable_Size2_2) VALUES
 ('J', 1, '1N~ 220-240V 50Hz', '1N~ 220-240V 50Hz', '16', '16', 16, 16, '30', '30', '2.5', '2.5', '', '');

-- Piping: an outdoor unit's own pipe and branch kit by its HP (A), the main pipe by the outdoor HP and the actual
-- pipe length (B, one gas size up from 90 m), between branches by total indoor code (C), to each indoor unit by
-- its code (D), additional refrigerant per metre of liquid pipe.
INSERT INTO M_PipeSize_A (Series, HP, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X) VALUES ('J', 8, 1, 9.52, 19.05, 0, '3/8', '3/4', 0, 'BK-2', 'BK-2G', 'BK-2X');
INSERT INTO M_PipeSize_A (Series, HP, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X) VALUES ('J', 10, 1, 9.52, 22.2, 0, '3/8', '7/8', 0, 'BK-2', 'BK-2G', 'BK-2X');
INSERT INTO M_PipeSize_A (Series, HP, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X) VALUES ('J', 12, 1, 12.7, 25.4, 0, '1/2', '1', 0, 'BK-3', 'BK-3G', 'BK-3X');
INSERT INTO M_PipeSize_B (Series, OutDR_Type, ActPLength, HP, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES
 ('J', 1, 0, 8, 9.52, 19.05, NULL, '3/8', '3/4', NULL), ('J', 1, 90, 8, 9.52, 22.2, NULL, '3/8', '7/8', NULL),
 ('J', 1, 0, 10, 9.52, 22.2, NULL, '3/8', '7/8', NULL), ('J', 1, 90, 10, 9.52, 25.4, NULL, '3/8', '1', NULL),
 ('J', 1, 0, 12, 12.7, 25.4, NULL, '1/2', '1', NULL);
INSERT INTO M_PipeSize_C (Series, TtlINDR_ModelCD, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X) VALUES ('J', 0, 1, 9.52, 15.88, NULL, '3/8', '5/8', NULL, 'BK-1', 'BK-1G', 'BK-1X', 'BK3-1', 'BK3-1G', 'BK3-1X');
INSERT INTO M_PipeSize_C (Series, TtlINDR_ModelCD, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X) VALUES ('J', 160, 1, 9.52, 19.05, NULL, '3/8', '3/4', NULL, 'BK-2', 'BK-2G', 'BK-2X', 'BK3-2', 'BK3-2G', 'BK3-2X');
INSERT INTO M_PipeSize_C (Series, TtlINDR_ModelCD, OutDR_Type, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft, SP_Model_F, SP_Model_G, SP_Model_X, SP3_Model_F, SP3_Model_G, SP3_Model_X) VALUES ('J', 280, 1, 12.7, 25.4, NULL, '1/2', '1', NULL, 'BK-3', 'BK-3G', 'BK-3X', 'BK3-3', 'BK3-3G', 'BK3-3X');
INSERT INTO M_PipeSize_D (Series, INDR_ModelCD, OutDR_Type, Kind, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES ('J', 0, 1, 0, 6.35, 12.7, 0, '1/4', '1/2', 0);
INSERT INTO M_PipeSize_D (Series, INDR_ModelCD, OutDR_Type, Kind, PPDia_Liquid, PPDia_Gas, PPDia_Dsc, PPDia_Liquid_ft, PPDia_Gas_ft, PPDia_Dsc_ft) VALUES ('J', 45, 1, 0, 9.52, 15.88, 0, '3/8', '5/8', 0);
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (6.35, '1/4');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (9.52, '3/8');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (12.7, '1/2');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (15.88, '5/8');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (19.05, '3/4');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (22.2, '7/8');
INSERT INTO M_PipeDiaUnit (PPDia_mm, PPDia_inch) VALUES (25.4, '1');
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'J', 6.35, 0.022);
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'J', 9.52, 0.059);
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'J', 12.7, 0.12);
INSERT INTO M_Refrigent (Refg_Kind, Series, PPDia_Liquid, Refrg_Add) VALUES ('R410A', 'J', 15.88, 0.18);

-- Branch kits and headers
INSERT INTO M_Header (Series, HdrInfo, INDR_ModelCD, Brand, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X, RCA, Breaker, Dia_LN, PS, DXL_FLName, PPDia_Liquid, PPDia_Gas, PPDia_Dsc)
  VALUES ('J', 1, 0, 0, 'HD-4', 'HD-4G', 'HD-4X', 'HD3-4', 'HD3-4G', 'HD3-4X', 0, 0, 0, 0, 'HD-4.dxf', 9.52, 19.05, 0);
INSERT INTO M_Header (Series, HdrInfo, INDR_ModelCD, Brand, Hdr_Model_F, Hdr_Model_G, Hdr_Model_X, Hdr3_Model_F, Hdr3_Model_G, Hdr3_Model_X, RCA, Breaker, Dia_LN, PS, DXL_FLName, PPDia_Liquid, PPDia_Gas, PPDia_Dsc)
  VALUES ('J', 2, 0, 0, 'HD-8', 'HD-8G', 'HD-8X', 'HD3-8', 'HD3-8G', 'HD3-8X', 0, 0, 0, 0, 'HD-8.dxf', 12.7, 25.4, 0);

-- Options and controllers
INSERT INTO M_OptionKind (Optn_Kind, Msg_No, DispOrder, R32Safe) VALUES (1, 2301, 1, 0);
INSERT INTO M_Option (Optn_Kind, Optn_ID, OPnName_F, OPnName_G, OPnName_X) VALUES (1, 301, 'PN-1', 'PN-1G', 'PN-1X');
INSERT INTO M_OPtionCntrl (Series, INDR_Model, Optn_ID) VALUES ('J', 1101, 301);
INSERT INTO M_OPtionCntrl (Series, INDR_Model, Optn_ID) VALUES ('J', 1102, 301);
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue)
  VALUES ('J', 7, 2401, 2401, 'RC-W1', 'RC-W1G', 'RC-W1X', 0, '120x120x20', '4-3/4x4-3/4x3/4', 0, 0, 1, 0, 0, 'RC-W1.png', 3, 999, 0);
INSERT INTO M_Controller (Series, CntrllrID, Msg_No, btnMsg_No, CtrName_F, CtrName_G, CtrName_X, SubID, Dimention, Dimention_inch, Weight, AutoCalc, DispOrder, FormatKind, AccessoryID, Pict_FileName, xLength, MaxValue, MinValue)
  VALUES ('J', 3, 2402, 2402, 'CC-1', 'CC-1G', 'CC-1X', 1, '180x120x25', '7-1/8x4-3/4x1', 1, 0, 2, 0, 0, 'CC-1.png', 3, 999, 0);
INSERT INTO M_RCType (RC_Type, Msg_No, StMsg_No, RCName_F, RCName_G, RCName_X, DispOrder, Discon_Flg, LineNos, no_Group, Only_One, DesignRC, Pict_FileName, IgnrCSVFlag, NoteFlg)
  VALUES (1, 2401, 2401, 'RC-W1', 'RC-W1G', 'RC-W1X', 1, 0, 2, 0, 0, 1, 'RC-W1.png', 0, 0);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('J', 1, 1, 1);
INSERT INTO M_RCTypeCntrl (Series, RC_Type, INDR_Type, [Default]) VALUES ('J', 1, 2, 1);

-- Installation programs: the project tables copied from the VRF database, and those emptied first.
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (1, 'VRF_', 'D_Outdoor', 'Series, Outdr_Index', 'D_Outdoor');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (2, 'VRF_', 'D_Indoor', 'Series, INDR_Index', 'D_Indoor');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (3, 'VRF_', 'D_Floor', 'FloorIndex', 'D_Floor');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (4, 'VRF_', 'D_Room', 'FloorIndex, RoomIndex', 'D_Room');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (5, 'VRF_', 'D_RoomIndoor', 'Series, INDR_Index', 'D_RoomIndoor');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (6, 'VRF_', 'D_ConnectInfo', 'Series, Outdr_Index, CnectOrder', 'D_ConnectInfo');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (7, 'VRF_', 'D_ConnectRBInfo', 'Series, Outdr_Index, CnectOrder', 'D_ConnectRBInfo');
INSERT INTO M_VRF_Copy (TableNo, mdbName, TableName, TableKey, DestTableName) VALUES (8, 'VRF_', 'M_Language', 'Msg_No', 'M_Language');
INSERT INTO M_VRF_Clear (TableNo, TableName) VALUES (1, 'D_VRF_System');
INSERT INTO M_VRF_Clear (TableNo, TableName) VALUES (2, 'D_VRF_Node');
INSERT INTO M_VRF_Clear (TableNo, TableName) VALUES (3, 'D_VRF_Controller');
INSERT INTO M_VRF_Clear (TableNo, TableName) VALUES (4, 'D_Outdoor_VRF');
INSERT INTO D_Est_DispInfo VALUES (1,1,1,1,'',1),(2,1,1,1,'',1),(3,1,1,1,'',0),(4,1,1,1,'',0),(5,1,1,1,'',0),(6,1,1,1,'',0),(7,1,1,1,'',0),(8,1,1,1,'',0),(101,1,1,1,'',0),(102,1,1,1,'',0),(103,1,1,1,'',0);
INSERT INTO D_BasicInfo VALUES (1,0,0,0,0,'','','','','',0,0,2057,0,0,'','','','','','','',100,0,0,0,'','');
INSERT INTO D_Estination (Series, MDB_Kind, Material_Kind, Unit_ID, Outdr_Index, Quantity, Price, Discount_amount, Model_Name, Type_Name, Custun_Code, Family_Name, Remarks, Unit_Price, Discount_Rate, Tax, disp_Series, Piping) VALUES
 ('V2',0,1,'2501',1,1,5000,0,'V2-040','Heat pump V2','','','',5000,0,0,'V2',0),
 ('V2',0,2,'2012',1,2,2400,0,'V2-4WC-56','4-way cassette','','','',1200,0,0,'V2',0),
 ('V2',0,5,'21',0,2,300,0,'V2-RC-W1','Wired remote controller','','','',150,0,0,'V2',0),
 ('V2',0,-1,'TTL',0,1,7700,0,'Total','','','','',0,0,0,'V2',0);

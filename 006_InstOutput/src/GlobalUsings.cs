// The output program uses the design program's core (010_NewVRF) by reference: its shared state
// (Utils), its project file reader (XMLFileAccess), its unit and capacity classes and its controls.
global using NewVRF;
global using NewVRF.CustomTool;
global using XMLFileAccess = NewVRF.Modure.XMLFileAccess;
global using DataAccess_Class = NewVRF.Modure.DataAccess_Class;
global using UnitConversion = NewVRF.Modure.UnitConversion;
global using Outdoor_Capa_Class = NewVRF.Modure.Outdoor_Capa_Class;
global using CF_Piping = NewVRF.Modure.CF_Piping;
global using ClsSTC_LOG = NewVRF.ClsSTC_LOG;
global using DrawPiping = NewVRF.Modure.DrawPiping;
global using structWiredUnit = NewVRF.Modure.structWiredUnit;
global using UnitCapaChange_Piping = NewVRF.Modure.UnitCapaChange_Piping;
global using ML_PipeWireClass = NewVRF.Modure.ML_PipeWireClass;
global using NmTxtDigit = NewVRF.Modure.NmTxtDigit;
global using CF_Outdoor_New = NewVRF.Modure.CF_Outdoor_New;
global using CF_RoomSetting = NewVRF.Modure.CF_RoomSetting;
global using SlimPipe_Form = NewVRF.Forms.SlimPipe_Form;

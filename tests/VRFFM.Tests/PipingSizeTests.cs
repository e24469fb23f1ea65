using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;
using Utils = NewVRF.Utils;
using VRF.Tests;
using Xunit;

namespace VRFFM.Tests
{
    /// <summary>
    /// A copy of the sample catalogue as the project database, with the F/M series and the
    /// preferences beside the tests, and the tables of the F/M sample project.
    /// </summary>
    public abstract class FmSampleDatabase : IDisposable
    {
        private readonly string copy;

        protected FmSampleDatabase()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(dir, "Preference.xml"));
            Utils._dtPrefernce = pref.Tables[0].Copy();
            copy = Path.Combine(Path.GetTempPath(), "VRFFM.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(dir, "VRF_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
            Utils._Series = "FM";
        }

        public void Dispose()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(copy);
        }

        /// <summary>The FM sample project file of the repository.</summary>
        protected static string SampleFile()
        {
            return SampleProject.File("FM_Sample_Project.fgl");
        }

        /// <summary>The sample's units (IU1, IU2) in the project tables, read as VRF_FM's start reads them.</summary>
        protected static void LoadSampleUnits(bool pb_Flag)
        {
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            Utils.initUserDefault();
            XMLFileAccess xml = new XMLFileAccess();
            Utils._dtDispItem = xml.ReadDispItem();
            STC_GLB.mgo_Dba.Ins_Outdoor("", SampleTable("D_Outdoor"));
            STC_GLB.mgo_Dba.Ins_Indoor("", SampleTable("D_Indoor"));
            xml.initStaticValue(pb_Flag);
        }

        /// <summary>The table of the sample project's part.</summary>
        protected static DataTable SampleTable(string name)
        {
            return SampleProject.Table("FM_Sample_Project.fgl", name);
        }
    }

    /// <summary>
    /// The F/M piping of the FM sample project (001_DesignSimulator/sample/FM_Sample_Project.fgl) on the
    /// sample catalogue, as FM_Piping_Form draws it: its connection rows put both wall mounted units
    /// (class 25 and 35) on one master box of two ports (FM_BranchInfo), which is BB-102 on the
    /// 9.52 x 15.88 mm pipe of their total class (DrawPiping.Make_Header_PipeDia, M_Header / M_PipeSize_C).
    /// </summary>
    public class PipingSizeTests : FmSampleDatabase
    {
        [Fact]
        public void TheUnitsHangOnTheMasterBoxOfItsTotalClassPipe()
        {
            DataTable indoor = SampleTable("D_Indoor");
            indoor.Columns.Add("xModel");
            DataView indoors = new DataView(indoor, "", "CnectOrder", DataViewRowState.CurrentRows);
            FM_BranchInfo branch = new FM_BranchInfo();
            branch.dtViwIndoor = indoors;
            branch.dtViwConnect = new DataView(SampleTable("D_ConnectInfo"));
            int[] boxType;
            List<_IndrInfo[]> boxes;

            Assert.Equal(1, branch.Make_FMConectInfo2BranchInfo(out boxType, out boxes));
            Assert.Equal(2, boxType[0]);
            Assert.Equal("2", boxes[0][0].INDR_Index);
            Assert.Equal("1", boxes[0][1].INDR_Index);

            DataTable outdoor = SampleTable("D_Outdoor");
            outdoor.Columns.Add("OutDR_Type");
            outdoor.Rows[0]["OutDR_Type"] = outdoor.Rows[0]["Outdr_Type"];
            Utils._dtRowOutdoor = outdoor.Rows[0];
            // The main pipe's sizes that bound the box pipe, as the piping screen reads them first.
            new CommonModule().get_PipeDiaOfPipeB("FM", outdoor.Rows[0]["Outdr_Model"].ToString(), 0);
            DrawPiping draw = new DrawPiping();
            draw.Series = "FM";
            _PipeDia box = draw.Make_Header_PipeDia(100 + boxType[0], 25 + 35);
            Assert.Equal("BB-102", box.SP_Model);
            Assert.Equal("9.52", box.Dia_Liquid);
            Assert.Equal("15.88", box.Dia_Gas);
        }

        /// <summary>
        /// The outdoor dialog's OK on a changed F/M system clears its connection rows
        /// (CommonModule.Delete_HeatRecoveryInfo); F/M loads no RB connection table (outdoor table
        /// 5, V2 only), which the clearing passes by.
        /// </summary>
        [Fact]
        public void ClearingTheConnectionsOfAnFMSystemPassesTheMissingRBTable()
        {
            Utils._dstOutdoor = new DataSet("Outdoor");
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData("FM"));
            Utils._dstOutdoor.Tables.Add(SampleTable("D_ConnectInfo").Copy());
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorPipe("FM"));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorPipe("FM"));

            new CommonModule().Delete_HeatRecoveryInfo("1");

            Assert.Empty(Utils._dstOutdoor.Tables[1].Select("Outdr_Index = 1"));
        }
    }
}

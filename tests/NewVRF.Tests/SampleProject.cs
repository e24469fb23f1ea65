using System;
using System.Data;
using System.IO;
using NewVRF;
using NewVRF.ClsSTC_GLB;
using NewVRF.Modure;

namespace NewVRF.Tests
{
    /// <summary>
    /// Points NewVRF at a fresh copy of the sample database (VRF_EU.mdb for series J) and the
    /// shipped preference row, both beside the test assembly (under the test host
    /// Application.StartupPath is the host's folder, so the paths are set here).
    /// </summary>
    public static class SampleProject
    {
        public static void Open()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            DataSet pref = new DataSet();
            pref.ReadXml(Path.Combine(dir, "Preference.xml"));
            Utils._dtPrefernce = pref.Tables[0].Copy();

            string copy = Path.Combine(Path.GetTempPath(), "NewVRF.Tests_" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(dir, "VRF_EU.mdb"), copy);
            STC_GLB.mgo_Dba.MDB_Close();
            STC_GLB.mgo_Ini.mgs_Access = copy;
            Utils._Series = enm_Series.J.ToString();
        }

        public static void Close()
        {
            STC_GLB.mgo_Dba.MDB_Close();
            File.Delete(STC_GLB.mgo_Ini.mgs_Access);
        }

        /// <summary>As NewVRF's start (Menu_Form) reads the project.</summary>
        public static void ReadAsStart()
        {
            XMLFileAccess xml = new XMLFileAccess();
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            Utils._dtUserDefault = STC_GLB.mgo_Dba.Get_M_Userdefault();
            Utils._dtDispItem = xml.ReadDispItem();
            xml.Read_IndoorListSort(0);
            xml.initStaticValue(true);
        }

        /// <summary>
        /// The outdoor and indoor data sets with the tables' shapes as XMLFileAccess loads them
        /// from the (empty) project tables: Outdoor 0 units, 1 connections, 2-4 pipes and wiring,
        /// 5 RB connections; Indoor 0 units.
        /// </summary>
        public static void LoadDataSets()
        {
            string s = Utils._Series;
            Utils._dstOutdoor = new DataSet("Outdoor");
            Utils._dstIndoor = new DataSet("Indoor");
            Utils._dstIndoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorData(s, false));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorData(s));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DanInfo(s));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_OutdoorPipe(s));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_IndoorPipe(s));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_DWired(s));
            Utils._dstOutdoor.Tables.Add(STC_GLB.mgo_Dba.get_RbConnectInfo(s));
        }

        public static void AddOutdoor(int index, int model, string refrigerant)
        {
            DataRow dr = Utils._dstOutdoor.Tables[0].NewRow();
            dr["Outdr_Index"] = index;
            dr["Series"] = Utils._Series;
            dr["Outdr_Model"] = model;
            dr["Refrigerant"] = refrigerant;
            Utils._dstOutdoor.Tables[0].Rows.Add(dr);
        }
    }
}

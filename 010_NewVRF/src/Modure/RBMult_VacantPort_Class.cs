/*
 * Checks heat-recovery outdoor units that use multi-port branch boxes, counting the ports left
 * vacant or held only by future units. Each outdoor's RB-connect view is scanned for rows with an
 * RBInfo of 2, 3 or 4. Search_Rb_Multi finds the following rows that belong to the same box, and
 * the two per-box counts are summed per outdoor. The larger sum is compared with
 * DA.get_Rb_VcntPort_Nos_MaxLimit. Check_RbMulti_VacantPort_Nos deletes connection and pipe data
 * for an outdoor over the limit, while Check_RbMulti_PortTreatment only returns false.
 */
using ClosedXML.Excel;
using System;
using System.Data;
using System.Linq;

namespace NewVRF.Modure
{
    using ClsSTC_GLB;

    class RBMult_VacantPort_Class
    {
        CommonModule CM = new CommonModule();
        XMLFileAccess XML = new XMLFileAccess();
        DataAccess_Class DA = new DataAccess_Class();

        /// <summary>
        /// Forces the series to V2, reconnects the database, reinitialises static values and loads
        /// preferences before scanning Utils._dstOutdoor.Tables[0]. The series change stays in
        /// effect globally afterwards.
        /// </summary>
        public void Check_RbMulti_VacantPort_Nos()
        {
            Utils._Series = enm_Series.V2.ToString();
            CM.ChangeConnectMDBfromSeries(Utils._Series);
            XML.initStaticValue(true);
            Utils._dtStdUnit = STC_GLB.mgo_Dba.Get_Default_Preference();
            DataTable ldt_wk;

            ldt_wk = Utils._dstOutdoor.Tables[0];

            for (int i = 0; i < ldt_wk.Rows.Count; i++)
            {
                string ls_OutDRType = ldt_wk.Rows[i]["Outdr_Type"].ToString();
                string ls_OutdrIdx = ldt_wk.Rows[i]["Outdr_Index"].ToString();
                int li_Shut_Off_Valve_Flag = Utils.GetRbUnitShutOffValveFlag(ldt_wk.Rows[i]);

                // Only outdoor types whose heat-recovery flag is 1 are examined; others are left
                // untouched.
                if (STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ls_OutDRType) == 1)
                {
                    DataView ldtV_Indoor = CM.MakeDtView_Indoor(ls_OutdrIdx);
                    DataView ldtV_RbInfo = CM.MakeDtView_RbConnect(ls_OutdrIdx);

                    int[] li_wk = { 0, 0 };
                    int[] li_frmto;

                    for (int j = 0; j < ldtV_RbInfo.Count; j++)
                    {
                        int li_FourBranch = STC_GLB.Cnvrt_int(0, ldtV_RbInfo[j]["RBInfo"].ToString());

                        if (li_FourBranch == 2 || li_FourBranch == 3 || li_FourBranch == 4)
                        {
                            int li_PortNos = CM.Get_RbMulti_PortNos(li_FourBranch);
                            li_frmto = new int[] { j, j };

                            li_frmto[1] = Search_Rb_Multi(j, ldtV_RbInfo);

                            int[] li_Wrk = Calc_vacantPortNos(ldtV_Indoor.ToTable(), ldtV_RbInfo, ls_OutDRType, li_PortNos, li_frmto, li_Shut_Off_Valve_Flag);

                            li_wk[0] += li_Wrk[0];
                            li_wk[1] += li_Wrk[1];
                            // Jumping to the last row of the box lets the loop increment step past
                            // all rows of this box.
                            j = li_frmto[1];
                        }
                    }

                    // The larger of the two summed counts is compared with the limit.
                    int li_tol = li_wk[0];

                    if (li_tol < li_wk[1])
                    {
                        li_tol = li_wk[1];
                    }

                    // Over the limit, both the stored connection and pipe records and the
                    // in-memory heat-recovery info for this outdoor are removed.
                    if (DA.get_Rb_VcntPort_Nos_MaxLimit(ls_OutDRType) < li_tol)
                    {
                        Delete_HrInfo_Database(ls_OutdrIdx);
                        CM.Delete_HeatRecoveryInfo(ls_OutdrIdx);
                    }
                }

            }

        }

        private void Delete_HrInfo_Database(string ps_OutdrIdx)
        {
            STC_GLB.mgo_Dba.Delete_D_ConnectInfo(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_ConnectRBInfo(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_IndoorPipe(Utils._Series, ps_OutdrIdx);
            STC_GLB.mgo_Dba.Delete_D_OutdoorPipe(Utils._Series, ps_OutdrIdx);
        }

        /// <summary>
        /// Rows with RBInfo -1 after the start belong to the same box. Returns the index before the
        /// next row with any other RBInfo, or the last index when none follows. For example, RBInfo
        /// values [3, -1, -1, 2, -1] give 2 from index 0 and 4 from index 3.
        /// </summary>
        private int Search_Rb_Multi(int pi_Oder, DataView pdtV_RbInfo)
        {
            int li_ret = pi_Oder;
            bool lb_Flag = false;

            for (int i = pi_Oder + 1; i < pdtV_RbInfo.Count; i++)
            {
                if (STC_GLB.Cnvrt_int(0, pdtV_RbInfo[i]["RBInfo"].ToString()) != -1)
                {
                    li_ret = i - 1;
                    lb_Flag = true;
                    break;
                }
            }

            if (!lb_Flag)
            {
                li_ret = pdtV_RbInfo.Count - 1;
            }

            return li_ret;
        }

        /// <summary>
        /// Each port starts at -1, meaning unused. The first occupant sets the port's FutureFlag,
        /// and a 0 is never overwritten, so one real unit marks the port real. For 8- and 12-port
        /// boxes, a port with exactly one occupant copies its flag over the port range
        /// Get_Occupacy_Ports returns. The two counts come from HowMany_VacantPortNos.
        /// </summary>
        private int[] Calc_vacantPortNos(DataTable pdt_Indoor, DataView pdtV_RbInfo, string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo, int pi_Shut_Off_Valve_Flag)
        {
            int[] li_FuturePorts = new int[pi_PortNos];
            int[] li_Occup = new int[pi_PortNos];
            double[] ld_CapaInd = new double[pi_PortNos];

            for (int i = 0; i < pi_PortNos; i++)
            {
                li_FuturePorts[i] = -1;
                li_Occup[i] = 0;

            }

            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                int li_NozzleNo = STC_GLB.Cnvrt_int(0, pdtV_RbInfo[i]["NozzleNo"].ToString());

                if (li_NozzleNo > 0 && li_NozzleNo <= pi_PortNos)
                {
                    int li_FutureFlag = STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["FutureFlag"].ToString());
                    double ld_CapaIndr = STC_GLB.mgo_Dba.Get_IndoorModelCD(pdt_Indoor.Rows[i]["INDR_Model"].ToString());

                    if (li_FuturePorts[li_NozzleNo - 1] != 0)
                    {
                        li_FuturePorts[li_NozzleNo - 1] = li_FutureFlag;
                    }

                    li_Occup[li_NozzleNo - 1]++;
                    ld_CapaInd[li_NozzleNo - 1] += ld_CapaIndr;
                }
            }

            if (pi_PortNos == 8 || pi_PortNos == 12)
            {
                for (int i = 0; i < li_Occup.Length; i++)
                {
                    if (li_Occup[i] == 1)
                    {
                        int li_FuturFlag = li_FuturePorts[i];
                        int[] li_Occupcies = CM.Get_Occupacy_Ports(pi_PortNos, i, ld_CapaInd[i], ps_OutDR_Type, pi_Shut_Off_Valve_Flag);

                        if (li_Occupcies[1] > li_Occupcies[0])
                        {
                            for (int j = li_Occupcies[0]; j <= li_Occupcies[1]; j++)
                            {
                                li_FuturePorts[j] = li_FuturFlag;
                            }

                        }
                    }
                }
            }

            int[] li_ret = new int[2];

            for (int i = 0; i < 2; i++)
            {
                li_ret[i] = HowMany_VacantPortNos(i, li_FuturePorts);
            }

            return li_ret;
        }

        /// <summary>
        /// Kind 0 counts ports that are not 0, unused or future-only. It returns 0 when no port
        /// holds a 0. Kind 1 counts ports still at -1. For example, [0, 1, -1, -1] gives 3 and 2,
        /// and [-1, -1, 1, -1] gives 0 and 3.
        /// </summary>
        private int HowMany_VacantPortNos(int pi_Kind, int[] pi_FuturePort)
        {
            int li_ret = 0;
            bool lb_Flag = true;

            for (int i = 0; i < pi_FuturePort.Length; i++)
            {
                if (pi_FuturePort[i] == 0)
                {
                    lb_Flag = false;

                }


                if (pi_Kind == 0)
                {
                    if (pi_FuturePort[i] != 0)
                    {
                        li_ret++;

                    }
                }
                else if (pi_Kind == 1 && pi_FuturePort[i] == -1)
                {
                    li_ret++;
                }

            }

            if (pi_Kind == 0)
            {
                if (lb_Flag)
                {
                    li_ret = 0;
                }
            }
            return li_ret;
        }



        /// <summary>
        /// Same box scan as the vacant-port count, without deleting anything. The result is false
        /// if any box fails its own check, and the limit is compared only when every box passed.
        /// Types without the heat-recovery flag return true.
        /// </summary>
        public bool Check_RbMulti_PortTreatment(DataRow pdtRowOutr)
        {
            bool lb_ret = true;

            string ls_OutDRType = pdtRowOutr["Outdr_Type"].ToString();
            string ls_OutdrIdx = pdtRowOutr["Outdr_Index"].ToString();
            int li_Shut_Off_Valve_Flag = Utils.GetRbUnitShutOffValveFlag(pdtRowOutr);

            if (STC_GLB.mgo_Dba.get_Outdoor_HrFlag_OutdrType(ls_OutDRType) == 1)
            {
                DataView ldtV_Indoor = CM.MakeDtView_Indoor(ls_OutdrIdx);
                DataView ldtV_RbInfo = CM.MakeDtView_RbConnect(ls_OutdrIdx);

                int[] li_wk = { 0, 0 };
                int[] li_wk2;

                for (int i = 0; i < ldtV_RbInfo.Count; i++)
                {
                    int li_FourBranch = STC_GLB.Cnvrt_int(0, ldtV_RbInfo[i]["RBInfo"].ToString());

                    if (li_FourBranch == 2 || li_FourBranch == 3 || li_FourBranch == 4)
                    {
                        int li_PortNos = CM.Get_RbMulti_PortNos(li_FourBranch);
                        int[] li_frmto = { i, i };

                        li_frmto[1] = Search_Rb_Multi(i, ldtV_RbInfo);

                        li_wk2 = new int[2];

                        bool lb_rtnl = Check_RbMulti_VacantPort(ls_OutDRType, li_PortNos, li_frmto, ldtV_Indoor, ldtV_RbInfo, li_Shut_Off_Valve_Flag, out li_wk2);

                        li_wk[0] += li_wk2[0];
                        li_wk[1] += li_wk2[1];

                        if (!lb_rtnl)
                        {
                            lb_ret = false;
                        }

                        i = li_frmto[1];

                    }

                }

                if (lb_ret)
                {
                    int li_t = li_wk[0];

                    if (li_t < li_wk[1])
                    {
                        li_t = li_wk[1];
                    }

                    if (DA.get_Rb_VcntPort_Nos_MaxLimit(ls_OutDRType) < li_t)
                    {
                        lb_ret = false;

                    }

                }

            }
            return lb_ret;
        }

        /// <summary>
        /// Matches each indoor in the box range to its RB row by CnectOrder and turns the 1-based
        /// NozzleNo into a port index. The unit's flag is spread over its whole port range,
        /// overwriting only -1 or 1, so a real unit's 0 sticks. After the multi-port check, a
        /// 4-port box fails when kind 0 exceeds 1, or when kind 0 is 0 and kind 1 exceeds 1.
        /// </summary>
        private bool Check_RbMulti_VacantPort(string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo, DataView pdtV_Indoor, DataView pdtV_RbInfo, int pi_Shut_Off_Valve_Flag, out int[] pi_VcntPorts)
        {
            bool lb_ret = true;
            double[] ld_CapaInd = new double[pi_PortNos];
            int[] li_FuturePorts = new int[pi_PortNos];
            int[] li_OccupNos = new int[pi_PortNos];
            int[] li_MultiPort = new int[pi_PortNos];

            DA.Get_RBMulti_Limit(Utils._Series, ps_OutDR_Type, pi_PortNos, pi_Shut_Off_Valve_Flag);

            pi_VcntPorts = new int[2];

            for (int i = 0; i < pi_PortNos; i++)
            {
                li_OccupNos[i] = 0;
                li_FuturePorts[i] = -1;
                ld_CapaInd[i] = 0.0;
            }

            DataTable ldt_RbInfo = pdtV_RbInfo.ToTable();

            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                int li_Order = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["CnectOrder"].ToString());
                double ld_CapaIndr = DA.Get_INDR_ModelCD(pdtV_Indoor[i]["INDR_Model"].ToString());
                var ldts_RbInfo = ldt_RbInfo.Select(String.Format("CnectOrder = {0}", li_Order));


                if (ldts_RbInfo.Length > 0)
                {

                    int li_NozzleNo = STC_GLB.Cnvrt_int(0, ldts_RbInfo[0]["NozzleNo"].ToString()) - 1;

                    if (li_NozzleNo >= 0 && li_NozzleNo < pi_PortNos)
                    {

                        ld_CapaInd[li_NozzleNo] += ld_CapaIndr;
                        li_OccupNos[li_NozzleNo]++;
                        int li_FutureFlag = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["FutureFlag"].ToString());
                        int[] li_Occups = CM.Get_Occupacy_Ports(pi_PortNos, li_NozzleNo, ld_CapaIndr, ps_OutDR_Type, pi_Shut_Off_Valve_Flag);

                        if (li_Occups[1] > li_Occups[0])
                        {
                            li_MultiPort[li_NozzleNo] = 1;
                        }

                        for (int j = li_Occups[0]; j <= li_Occups[1]; j++)
                        {
                            if (li_FuturePorts[j] == -1 || li_FuturePorts[j] == 1)
                            {
                                li_FuturePorts[j] = li_FutureFlag;

                            }
                        }

                    }
                }
            }


            for (int i = 0; i < 2; i++)
            {
                pi_VcntPorts[i] = HowMany_VacantPortNos(i, li_FuturePorts);
            }

            lb_ret = Check_MultiPortIndoor_RbMulti(ps_OutDR_Type, pi_PortNos, pi_FrmTo, li_OccupNos, pdtV_Indoor, ldt_RbInfo, pi_Shut_Off_Valve_Flag);

            if (lb_ret && pi_PortNos == 4)
            {
                if ((pi_VcntPorts[0] != 0 && pi_VcntPorts[0] > 1) || (pi_VcntPorts[0] == 0 && pi_VcntPorts[1] > 1))
                {
                    lb_ret = false;
                }
            }

            return lb_ret;
        }

        /// <summary>
        /// For each indoor whose port range spans more than one port, its own nozzle may hold one
        /// unit and every other port in the range none. Any extra occupant makes the result false.
        /// The break leaves only the inner loop, but once false the result stays false.
        /// </summary>
        private bool Check_MultiPortIndoor_RbMulti(string ps_OutDR_Type, int pi_PortNos, int[] pi_FrmTo, int[] pi_OccupNos, DataView pdtV_Indoor, DataTable pdt_RbInfo, int pi_Shut_Off_Valve_Flag)
        {
            bool lb_ret = true;

            for (int i = pi_FrmTo[0]; i <= pi_FrmTo[1]; i++)
            {
                int li_Order = STC_GLB.Cnvrt_int(0, pdtV_Indoor[i]["CnectOrder"].ToString());
                var ldts_RbInfo = pdt_RbInfo.Select(String.Format("CnectOrder = {0}", li_Order));

                if (ldts_RbInfo.Length > 0)
                {
                    int li_NozzleNo = STC_GLB.Cnvrt_int(0, ldts_RbInfo[0]["NozzleNo"].ToString()) - 1;
                    double ld_CapaIndr = DA.Get_INDR_ModelCD(pdtV_Indoor[i]["INDR_Model"].ToString());

                    int[] li_Occups = CM.Get_Occupacy_Ports(pi_PortNos, li_NozzleNo, ld_CapaIndr, ps_OutDR_Type, pi_Shut_Off_Valve_Flag);

                    if (li_Occups[1] > li_Occups[0])
                    {
                        for (int j = li_Occups[0]; j <= li_Occups[1]; j++)
                        {
                            int li_Occupaied = 0;

                            if (j == li_NozzleNo)
                            {
                                li_Occupaied = 1;

                            }

                            if (pi_OccupNos[j] > li_Occupaied)
                            {
                                lb_ret = false;
                                break;
                            }

                        }

                    }
                }
            }
            return lb_ret;

        }
    }
}

/*
 * Assigns indoor units to the outdoor model's numbered rooms and ports, and caps how many remote
 * controllers the indoor rows keep. The indoor view must be set through DataViewIndoor before
 * get_Nozzle_Unit runs, because get_INDR_InfoList reads it. That list is matched against the first
 * combination row for the current outdoor model, and alreadyUseThisRoom keeps each room number to
 * one unit. Control_RemoConNos works separately, clearing controller types in a table the caller
 * passes in.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

namespace NewVRF.Modure
{
    public class ML_PipeWireClass
    {
        /// <summary>
        /// Number of room columns read from the combination row, INDR_ModelCD_R1 to R6 and Port_R1
        /// to R6.
        /// </summary>
        int gi_MxIndooNos = 6;
        DataView g_dtViwIndr = null;
        public DataView DataViewIndoor
        {
            set { g_dtViwIndr = value; }
        }

        public List<_IndrInfo> get_Nozzle_Unit()
        {
            List<_IndrInfo> pl_IndrList = get_INDR_InfoList();
            int wi_Position = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());// 1:Standard 2:EHP 3:COOL ONLY

            DataTable wdtM = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ML_Combination(Utils._dtRowOutdoor["Outdr_Model"].ToString(), wi_Position);
            if (wdtM.Rows.Count > 0)
            {
                for (int i = 0; i < pl_IndrList.Count; i++)
                {
                    for (int j = 0; j < gi_MxIndooNos; j++)
                    {
                        string Index_Inm = "INDR_ModelCD_R" + (j + 1).ToString();
                        string Index_Port = "Port_R" + (j + 1).ToString();

                        // Units are matched in list order, so an earlier unit of the same model
                        // claims the lowest free room. A unit with no matching free room keeps an
                        // empty name and text, as does every unit when the combination table has
                        // no rows.
                        if (wdtM.Rows[0][Index_Inm].ToString() == pl_IndrList[i].INDR_Model && 
                            alreadyUseThisRoom(j+1, pl_IndrList) == false)
                        {
                            _IndrInfo rd_Indr = pl_IndrList[i];
                            rd_Indr.IndoorName = (j + 1).ToString();//zone No
                            // The port number plus 64 becomes one ASCII character taken from the
                            // first byte of the int: port 1 gives 65, the letter A, and port 3
                            // gives C.
                            byte[] wbyt = BitConverter.GetBytes(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtM.Rows[0][Index_Port].ToString()) + 64);
                            rd_Indr.text = Encoding.ASCII.GetString(new byte[] { wbyt[0] });
                            pl_IndrList[i] = rd_Indr;
                            break;
                        }
                    }
                }
            }

            return pl_IndrList;
        }

        private List<_IndrInfo> get_INDR_InfoList()
        {
            List<_IndrInfo> pl_IndrList = new List<_IndrInfo>();
            // index is the 1-based position in the view. Rows whose spec lookup returns nothing
            // are skipped, so index values can have gaps.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataTable wdtI = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Model"].ToString()));

                if (wdtI.Rows.Count > 0)
                {
                    _IndrInfo rd_Indr = new _IndrInfo();
                    rd_Indr.index = i + 1;
                    rd_Indr.INDR_Model = wdtI.Rows[0]["INDR_ModelCD"].ToString();
                    rd_Indr.INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                    rd_Indr.text = "";//facility Number
                    rd_Indr.IndoorName = "";//zone No
                    pl_IndrList.Add(rd_Indr);
                }

            }

            return pl_IndrList;
        }

        private bool alreadyUseThisRoom(int rmNo, List<_IndrInfo> pl_IndrList)
        {
            bool IsUsed = false;
            for (int i = 0; i < pl_IndrList.Count; i++)
            {
                if (pl_IndrList[i].IndoorName == rmNo.ToString())
                {
                    IsUsed = true;
                    break;
                }
            }
            return IsUsed;
        }

        /// <summary>
        /// Counts RC1 then RC2 across the rows in order; once the count passes pi_MxNos, the
        /// controller that crossed it and every later one are set to 0. Example with pi_MxNos 2 and
        /// two rows that both have RC1 and RC2 set: the first row reaches 2 and is kept, then the
        /// second row's RC1 makes 3, so both of its types are cleared.
        /// </summary>
        public void Control_RemoConNos(int pi_MxNos, ref DataTable pdt_Indoor)
        {
            int wi_Use = 0;
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                if (wi_Use > pi_MxNos)
                {
                    pdt_Indoor.Rows[i]["RC1_Type"] = 0;
                    pdt_Indoor.Rows[i]["RC2_Type"] = 0;
                }
                else
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["RC1_Type"].ToString()) > 0)
                    {
                        wi_Use += 1;
                    }

                    if (wi_Use > pi_MxNos)
                    {
                        pdt_Indoor.Rows[i]["RC1_Type"] = 0;
                        pdt_Indoor.Rows[i]["RC2_Type"] = 0;
                    }
                    else
                    {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["RC2_Type"].ToString()) > 0)
                        {
                            wi_Use += 1;
                        }

                        if (wi_Use > pi_MxNos)
                        {
                            pdt_Indoor.Rows[i]["RC2_Type"] = 0;
                        }
                    }
                }
            }

        }

    }
}

using System.Collections.Generic;
using System.Data;

namespace NewVRF.Modure
{
    /// <summary>
    /// 배선도 또는 리스트 출력 시 왼쪽으로 Branch Info Display 용 Class
    /// </summary>
    public class FM_BranchInfo
    {
        private DataView g_dtViwIndr;
        /// <summary>
        ///  dtViwIndoor
        /// </summary>
        public DataView dtViwIndoor
        {
            get { return g_dtViwIndr; }
            set { g_dtViwIndr = value; }
        }

        private DataView g_dtViwConnect;
        public DataView dtViwConnect
        {
            get { return g_dtViwConnect; }
            set { g_dtViwConnect = value; }
        }

        private int gi_MaxDan;
        /// <summary>
        /// 이건 Display 때 필요할 수 있다. Step 별 Display 크기 다르게 하고 싶을 때 쓴다.
        /// </summary>
        public int MaxDan
        {
            get { return gi_MaxDan; }
        }

        /// <summary>
        /// Cenvk or FM ConnectInfo 정보를
        /// Branch info 출력에 맞게 변환한다.
        /// </summary>
        /// <param name="pl_IndrInfo"></param>
        /// <returns></returns>
        public int Make_FMConectInfo2BranchInfo(out int[] pi_BranchType, out List<_IndrInfo[]> pl_IndrInfo)
        {
            // At most three branches are collected. Further branch starts end the loop at the
            // length check below.
            pi_BranchType = new int[3];
            pl_IndrInfo = new List<_IndrInfo[]>();

            Clear_AllIndrInfo();

            int i_Mster = 0;

            int i_Idx_CnectInfo = 0;
            int i_idx_Brnch = 0;
            int i_FirstIndr = 0;
            bool b_Mster_Check = false;
            int i_BrnchType = 0;

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                // CnectOrder
                //Indoor Info
                string ws_CnectOrder = g_dtViwIndr[i]["CnectOrder"].ToString();

                b_Mster_Check = false;
                int i_Frst_Idx = FirstIndoor(ws_CnectOrder, out b_Mster_Check, out i_BrnchType);


                // A new branch starts whenever the first-indoor value from FirstIndoor changes
                // between consecutive rows. Rows are therefore expected in branch order.
                if (i_FirstIndr != i_Frst_Idx)
                {
                    if (i_idx_Brnch >= pi_BranchType.Length) break;
                    pi_BranchType[i_idx_Brnch] = i_BrnchType;

                    // The first branch change happens before any rows are stored, so nothing is
                    // pushed for it. Later changes push the finished group and start a fresh array
                    // of eight.
                    if (i_idx_Brnch > 0)
                    {
                        pl_IndrInfo.Add(g_IndrInfo);
                        g_IndrInfo = new _IndrInfo[8];
                    }

                    if (b_Mster_Check == true)
                    {
                        // The master branch is returned 1-based, so 0 means no master branch was
                        // found.
                        i_Mster = i_idx_Brnch + 1;
                    }

                    i_idx_Brnch++;
                    Clear_AllIndrInfo();
                    i_Idx_CnectInfo = 0;
                }
                // Every group array holds eight slots, so a branch with more than eight rows
                // indexes out of range.
                Set_IndrInfo(i_Idx_CnectInfo, g_dtViwIndr[i]);
                i_Idx_CnectInfo++;
                i_FirstIndr = i_Frst_Idx;

            }
            // The last group is pushed after the loop, so the list always ends with the group
            // being filled, even when it is empty.
            pl_IndrInfo.Add(g_IndrInfo);
            return i_Mster;
        }

        /// <summary>
        /// The first array has eight slots, but Clear_AllIndrInfo resets only the first three.
        /// </summary>
        private _IndrInfo[] g_IndrInfo = new _IndrInfo[8];
        private void Set_IndrInfo(int pi_Idx, DataRowView wdtRV)
        {
            g_IndrInfo[pi_Idx].index = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, wdtRV["CnectOrder"].ToString());
            g_IndrInfo[pi_Idx].INDR_Index = wdtRV["INDR_Index"].ToString();
            g_IndrInfo[pi_Idx].text = wdtRV["xModel"].ToString();
            g_IndrInfo[pi_Idx].IndoorName = wdtRV["INDR_UName"].ToString();
            g_IndrInfo[pi_Idx].Commen = wdtRV["INDR_Comment"].ToString();
            g_IndrInfo[pi_Idx].INDR_Model = wdtRV["INDR_Model"].ToString();
        }

        private void Clear_AllIndrInfo()
        {
            for (int i = 0; i < 3; i++)
            {
                Clear_IndoInfo(i);
            }
        }
        private void Clear_IndoInfo(int pi_Idx)
        {
            g_IndrInfo[pi_Idx].index = 0;
            g_IndrInfo[pi_Idx].INDR_Index = "";
            g_IndrInfo[pi_Idx].text = "";
            g_IndrInfo[pi_Idx].IndoorName = "";
            g_IndrInfo[pi_Idx].Commen = "";
            g_IndrInfo[pi_Idx].INDR_Model = "";
        }

        /// <summary>
        /// ws_CnectOrder 의 맨 첫 HdrInfo in ConnectInfo.xml
        /// </summary>
        /// <param name="ws_CnectOrder"></param>
        /// <returns></returns>
        public int FirstIndoor(string ws_CnectOrder, out bool pb_Mster, out int pi_BrnchType)
        {
            pb_Mster = false;
            int ri_Ret = 0;
            pi_BrnchType = 0;


            for (int i = 0; i < g_dtViwConnect.Count; i++)
            {
                if (g_dtViwConnect[i]["CnectOrder"].ToString() == ws_CnectOrder)
                {
                    int i_BrnchType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwConnect[i]["HdrInfo"].ToString());
                    // Rows with HdrInfo 0 are not branch headers, and the search goes on to the
                    // next row with the same CnectOrder.
                    if (i_BrnchType != 0)
                    {
                        pi_BrnchType = i_BrnchType;
                        // A HdrInfo value above 100 marks the master branch. The type is stored
                        // with 100 removed, e.g. 102 gives a master branch of type 2.
                        if (i_BrnchType > 100)
                        {
                            pb_Mster = true;
                            pi_BrnchType = pi_BrnchType - 100;
                        }
                        ri_Ret = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwConnect[i]["DanInfo"].ToString());
                        //최대 단 갱신
                        int i_Max = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwConnect[i]["dan"].ToString());
                        // gi_MaxDan only grows and is never reset, so it holds the maximum over
                        // every call on this instance.
                        if (gi_MaxDan < i_Max)
                        {
                            gi_MaxDan = i_Max;
                        }

                        break;
                    }
                }
            }
            return ri_Ret;
        }

        /// <summary>
        /// Branch 정보를 설정하기 위해 필요한 Branch Unit들의 갯수를 넘겨준다.
        /// </summary>
        /// <returns></returns>
        public int Get_BranchUnitNos(int[] pi_BranchType)
        {
            int ri_Ret = 0;
            for (int i = 0; i < pi_BranchType.Length; i++)
            {
                // Zero slots count as unused branches. Only nonzero branch types are counted.
                if (pi_BranchType[i] != 0)
                {
                    ri_Ret++;
                }
            }
            return ri_Ret;
        }

    }
}

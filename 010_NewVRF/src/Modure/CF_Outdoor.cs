/*
 * Copies one outdoor unit, with its indoor units and related rows, into the shared in-memory
 * tables held on Utils. Copy_OutdoorInfo clones the outdoor row under a caller-chosen index, names
 * it from the preference prefix, and stores its database option rows through mgo_Dba. The other
 * Copy_ methods each clone the rows of one related table that carry the old outdoor index and
 * re-point them at the new one. Copy_IndoorInfo clones listed indoor units under consecutive new
 * indices and per-kind name counters, and takes the outdoor name that Copy_OutdoorInfo returns.
 * notSelectedNode picks an outdoor in the tree when nothing is selected.
 */
using ClosedXML.Excel;
using Ionic.Zip;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public class CF_Outdoor
    {
        /// <summary>
        /// Set through macstreeview; notSelectedNode reads it without a null check, so the setter
        /// must run first.
        /// </summary>
        private Evviren_TreeView g_McsTreeView;
        private DataAccess_Class DA = new DataAccess_Class();

        private CommonModule CM = new CommonModule();
        #region Outdoor 설정 Properties
        /*--------------------
		 *	Outdoor 설정  
		 *-------------------*/
        public Evviren_TreeView macstreeview
        {
            set { g_McsTreeView = value; }
        }
        
        #endregion

        /// <summary>
        /// Acts only when the tree has nodes and none is selected; otherwise the current selection
        /// is left alone.
        /// </summary>
        public void notSelectedNode(int pi_idx)
        {
            if((g_McsTreeView.selectedNode == null) && g_McsTreeView.Nodes_Count > 0)
            {
                g_McsTreeView.OutdoorSelect = pi_idx;
            }
        }

        /**********************************************************/
        /*  Outdoor　Information copy                             */
        /**********************************************************/
        public string Copy_OutdoorInfo(int pi_newOutdrIdx, string ps_Outdr_Index)
        {
            var dr_newOutdoor = Utils._dstOutdoor.Tables[0].NewRow();
            // Rows.Find with two values requires a primary key made of the index and series
            // columns, so the source is looked up within the current Utils._Series.
            var dr_oldOutdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            // ItemArray copies every column, the key columns included; the index is overwritten
            // below before Add, since adding a row with the old key would break the primary key.
            dr_newOutdoor.ItemArray = dr_oldOutdoor.ItemArray;

            dr_newOutdoor["Outdr_Index"] = pi_newOutdrIdx;
            // The display name is the preference prefix followed by the new index, so prefix "X"
            // with index 7 gives "X7".
            dr_newOutdoor["Outdr_UName"] = Utils._dtPrefernce.Rows[0]["OutdoorName"].ToString() + pi_newOutdrIdx.ToString();
            dr_newOutdoor["DispOrder"] = dr_newOutdoor["Outdr_Index"];
            string outdoorName = dr_newOutdoor["Outdr_UName"].ToString();
            Utils._dstOutdoor.Tables[0].Rows.Add(dr_newOutdoor);

            // Option rows come from the database for the old index; each is rebuilt with the new
            // index and saved with set_OutdoorOption. NewRow does not add n_dr to odt_outrOption,
            // so the table being looped over does not grow.
            DataTable odt_outrOption = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_OutdrOption(Utils._Series, ps_Outdr_Index, 0, 0, 0); 
            foreach (DataRow dr in odt_outrOption.Rows)
            {
                DataRow n_dr = odt_outrOption.NewRow();
                n_dr["Series"] = dr["Series"];
                n_dr["Outdr_Index"] = pi_newOutdrIdx;
                n_dr["Kind"] = dr["Kind"];
                n_dr["SeqNo"] = dr["SeqNo"];
                n_dr["Optn_ID"] = dr["Optn_ID"];
                n_dr["Nos"] = dr["Nos"];
                ClsSTC_GLB.STC_GLB.mgo_Dba.set_OutdoorOption(n_dr);
            }

            return outdoorName;
        }

        /// <summary>
        /// The first entry of p_NodeLIst is skipped, and each later entry gets the next index after
        /// pi_newIndrIdx: with entries ["a","5","7"] and pi_newIndrIdx 10, indoor 5 is copied as 11
        /// and indoor 7 as 12.
        /// </summary>
        public void Copy_IndoorInfo(int pi_newOutdrIdx, string ps_Outdr_UName, int pi_newIndrIdx, List<string> p_NodeLIst)
        {
            int i = 0;
            // Five name counters start from the highest name index already in use for each slot.
            // Slot 0 is types below 30000, 1 is 30000, 2 is 30001 and 30002, 3 is future units and
            // 4 is 30005.
            int[] newIndrNameIndex = new int[5];
            for(int iCnt = 0; iCnt < newIndrNameIndex.Length; iCnt++)
            {
                newIndrNameIndex[iCnt] = Utils.get_MaxIndoorNameIndex(iCnt);
            }

            foreach(string ws_indrIdx in p_NodeLIst)
            {
                // i counts every entry, the skipped first one included, so only entries from the
                // second onward are copied.
                if(i != 0)
                {
                    pi_newIndrIdx++;

                    var dr_oldIndoor = Utils._dstIndoor.Tables[0].Rows.Find(new object[] { ws_indrIdx, Utils._Series });

                    var dr_newIndoor = Utils._dstIndoor.Tables[0].NewRow();                    
                    dr_newIndoor.ItemArray = dr_oldIndoor.ItemArray;
                    dr_newIndoor["INDR_Index"] = pi_newIndrIdx;
                    dr_newIndoor["Outdr_Index"] = pi_newOutdrIdx;
                    dr_newIndoor["xOutdoor"] = ps_Outdr_UName;
                    int iFuture_Flg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_newIndoor["FutureFlag"].ToString());
                    int iINDR_Type = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr_newIndoor["INDR_Type"].ToString());
                    // A zero future flag names the copy by type. A type the branches do not match,
                    // such as 30003, keeps the INDR_UName and Name_Index copied from the source
                    // row.
                    if (iFuture_Flg == 0)
                    {                                         
                            if(iINDR_Type < 30000)  //INDR_Type
                            {
                                newIndrNameIndex[0]++;
                                dr_newIndoor["INDR_UName"] = Utils._dtPrefernce.Rows[0]["IndoorName"].ToString() + newIndrNameIndex[0].ToString();
                                dr_newIndoor["Name_Index"] = newIndrNameIndex[0];
                            }
                            else if (iINDR_Type == 30000)
                            {
                                newIndrNameIndex[1]++;
                                dr_newIndoor["INDR_UName"] = Utils._dtPrefernce.Rows[0]["OAU_Name"].ToString()  + newIndrNameIndex[1].ToString();
                                dr_newIndoor["Name_Index"] = newIndrNameIndex[1];
                            }
                            else if (iINDR_Type == 30001 || iINDR_Type == 30002)
                            {
                                newIndrNameIndex[2]++;
                                dr_newIndoor["INDR_UName"] = Utils._dtPrefernce.Rows[0]["DX_Name"].ToString() + newIndrNameIndex[2].ToString();
                                dr_newIndoor["Name_Index"] = newIndrNameIndex[2];
                            }
                            else if (iINDR_Type == 30005)
                            {                                
                                newIndrNameIndex[4]++;
                                dr_newIndoor["INDR_UName"] = Utils._dtPrefernce.Rows[0]["AHU_Name"].ToString() + newIndrNameIndex[4].ToString();
                                dr_newIndoor["Name_Index"] = newIndrNameIndex[4];
                            }            
                    }
                    else
                    {                        
                        // Future units share one counter whatever their INDR_Type.
                        newIndrNameIndex[3]++;
                        dr_newIndoor["INDR_UName"] = Utils._dtPrefernce.Rows[0]["FutureUnit_Name"].ToString() + newIndrNameIndex[3].ToString();
                        dr_newIndoor["Name_Index"] = newIndrNameIndex[3];
                    }

                    
                    Utils._dstIndoor.Tables[0].Rows.Add(dr_newIndoor);


                    // Tables[1] rows of the source indoor are cloned under the new indoor index.
                    // The filter is built by concatenation, so ws_indrIdx must be a numeric
                    // string.
                    DataRow[] dr_oldICnt = Utils._dstIndoor.Tables[1].Select("INDR_Index = "+ ws_indrIdx);
                    for(int y = 0; y < dr_oldICnt.Length; y++)
                    {
                        var dr_newICnt = Utils._dstIndoor.Tables[1].NewRow();
                        dr_newICnt.ItemArray = dr_oldICnt[y].ItemArray;
                        dr_newICnt["INDR_Index"] = pi_newIndrIdx;
                        Utils._dstIndoor.Tables[1].Rows.Add(dr_newICnt);
                    }

                    // For external DX kit types, the connected units are copied through DA from
                    // the old indoor index to the new one.
                    if (CM.Is_External_DxKit_Type(dr_oldIndoor["INDR_Type"].ToString()))
                    {
                        DA.Copy_New_DXK_CnctUnt(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ws_indrIdx), pi_newIndrIdx);
                    }

                }
            i++;
            }
        }

        public void Copy_DanInfo(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Select returns a fixed array, so rows added in the loop are not visited again. Each
            // matching Tables[1] row is cloned with the new outdoor index.
            DataRow[] dr_DXInfo = Utils._dstOutdoor.Tables[1].Select("Outdr_Index = " + ps_Outdr_Index);
            for(int y = 0; y < dr_DXInfo.Length; y++)
            {
                var dr_newDXInfo = Utils._dstOutdoor.Tables[1].NewRow();
                dr_newDXInfo.ItemArray = dr_DXInfo[y].ItemArray;
                dr_newDXInfo["Outdr_Index"] = pi_NewOutdr_Index;
                Utils._dstOutdoor.Tables[1].Rows.Add(dr_newDXInfo);
            }
        }

        public void Copy_OutdoorPipeLength(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Same clone-and-repoint pattern on Tables[2]; with no matching rows nothing is added.
            DataRow[] dr_oldD_OutdrPipe = Utils._dstOutdoor.Tables[2].Select("Outdr_Index = " + ps_Outdr_Index);
            for(int y = 0; y < dr_oldD_OutdrPipe.Length; y++)
            {
                var dr_newD_OutdrPipe = Utils._dstOutdoor.Tables[2].NewRow();
                dr_newD_OutdrPipe.ItemArray = dr_oldD_OutdrPipe[y].ItemArray;
                dr_newD_OutdrPipe["Outdr_Index"] = pi_NewOutdr_Index;
                Utils._dstOutdoor.Tables[2].Rows.Add(dr_newD_OutdrPipe);
            }
        }

        public void Copy_IndoorPipeLength(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Same pattern on Tables[3].
            DataRow[] dr_oldIndrPipe = Utils._dstOutdoor.Tables[3].Select("Outdr_Index = " + ps_Outdr_Index);
            for(int y = 0; y < dr_oldIndrPipe.Length; y++)
            {
                var dr_newIndrPipe = Utils._dstOutdoor.Tables[3].NewRow();
                dr_newIndrPipe.ItemArray = dr_oldIndrPipe[y].ItemArray;
                dr_newIndrPipe["Outdr_Index"] = pi_NewOutdr_Index;
                Utils._dstOutdoor.Tables[3].Rows.Add(dr_newIndrPipe);
            }
        }

        public void Copy_WiringInfo(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Same pattern on Tables[4].
            DataRow[] dr_oldD_Wiring = Utils._dstOutdoor.Tables[4].Select("Outdr_Index = " + ps_Outdr_Index);
            for(int y = 0; y < dr_oldD_Wiring.Length; y++)
            {
                var dr_newD_Wiring = Utils._dstOutdoor.Tables[4].NewRow();
                dr_newD_Wiring.ItemArray = dr_oldD_Wiring[y].ItemArray;
                dr_newD_Wiring["Outdr_Index"] = pi_NewOutdr_Index;
                Utils._dstOutdoor.Tables[4].Rows.Add(dr_newD_Wiring);
            }
        }

        public void Copy_DXPipeLength(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // The pipe table on Utils may be unset, in which case there is nothing to copy.
            if(Utils._dtIndrPipeDX == null)
                return;
          
            DataRow[] dr_oldIdrDXPipe = Utils._dtIndrPipeDX.Select("Outdr_Index = " + ps_Outdr_Index);
            for(int y = 0; y < dr_oldIdrDXPipe.Length; y++)
            {
                var dr_newIdrDXPipe = Utils._dtIndrPipeDX.NewRow();
                dr_newIdrDXPipe.ItemArray = dr_oldIdrDXPipe[y].ItemArray;
                dr_newIdrDXPipe["Outdr_Index"] = pi_NewOutdr_Index;
                Utils._dtIndrPipeDX.Rows.Add(dr_newIdrDXPipe);
            }
        }

        public void Copy_OutdoorOption(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            if(Utils._dtOutdrOption != null)
            {
                // Rows of Utils._dtOutdrOption for the old index are cloned under the new one; a
                // null table is skipped.
                DataRow[] dr_odoorOption = Utils._dtOutdrOption.Select(string.Format("Outdr_Index = {0}", ps_Outdr_Index));
                for(int i = 0; i < dr_odoorOption.Length; i++)  
                {
                    var n_odoorOption = Utils._dtOutdrOption.NewRow();
                    n_odoorOption.ItemArray = dr_odoorOption[i].ItemArray;
                    n_odoorOption["Outdr_Index"] = pi_NewOutdr_Index;
                    Utils._dtOutdrOption.Rows.Add(n_odoorOption);                    
                }
            }
        }

        public void Copy_UserOption(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Rows fetched from the database get their Outdr_Index rewritten in memory and are
            // then inserted as new rows through Ins_D_UserOption; an empty result inserts nothing.
            DataTable dt_UserModelOption =  ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_UserOption(Utils._Series, ps_Outdr_Index);
            if(dt_UserModelOption.Rows.Count > 0)
            {
                for(int iCnt = 0; iCnt < dt_UserModelOption.Rows.Count; iCnt++)
                {
                    dt_UserModelOption.Rows[iCnt]["Outdr_Index"] = pi_NewOutdr_Index;
                }

                ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_UserOption(dt_UserModelOption, false);
            }
        }

        public void Copy_RbInfo(string ps_Outdr_Index, int pi_NewOutdr_Index)
        {
            // Tables[5] is optional in the outdoor dataset and is copied only when present.
            if(Utils._dstOutdoor.Tables.Count > 5)
            {
                DataRow[] dr_oldIdrDXPipe = Utils._dstOutdoor.Tables[5].Select("Outdr_Index = " + ps_Outdr_Index);
                for(int y = 0; y < dr_oldIdrDXPipe.Length; y++)
                {
                    var dr_newIdrDXPipe = Utils._dstOutdoor.Tables[5].NewRow();
                    dr_newIdrDXPipe.ItemArray = dr_oldIdrDXPipe[y].ItemArray;
                    dr_newIdrDXPipe["Outdr_Index"] = pi_NewOutdr_Index;
                    Utils._dstOutdoor.Tables[5].Rows.Add(dr_newIdrDXPipe);
                }
            }
        }
    }
}

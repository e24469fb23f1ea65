/*
 * Helpers for the partial CommonModule class that work on the in-memory outdoor and indoor
 * DataTables held in Utils. Rows whose INDR_Type is 30001 or 30002 are handled as DX kit rows:
 * they are counted, and their Req_TC is used instead of Rer_TC in the capacity sums. Other members
 * check slim branch pipe conditions and outdoor status, check R/B connections by RBInfo and
 * CnectOrder, manage a report work directory, probe Word through COM and build empty schema
 * tables. The update methods find memory rows with Rows.Find on the key (index, Utils._Series) and
 * overwrite them from caller rows. Slim_Success_Flag latches Utils._SlmSuccess, and once it is
 * true later calls return at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing;

using Inst_Const.Modure;

namespace Inst_Const.Modure
{
    public partial class CommonModule
    {
        /// <summary>
        /// 單元混接 判斷
        /// third out parameter : 실내기외부교환기최저온도
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns>0 : 운전&대기, 1 : 운전만, 2 : 혼용, out double[]</returns>
        public int[] Is_SingleMixture( DataTable pdt_Indoor , out double[] pd_Reted, out int[] pi_Temp, out double pd_DXK_HtExchng)
        {
            // li_Result[0] tells whether the table has DX rows: none, all, or mixed. li_Result[1]
            // tells which DX codes appear. Both stay 0 when there are no DX rows at all.
            int[] li_Result = new int[2];

            // Holds the Rer_TC and Rer_HC sums of the non-DX rows only, starting from zero.
            pd_Reted = new double[2];
            pd_Reted[0] = 0;
            pd_Reted[1] = 0;

            pi_Temp = new int[2];
            // The DX minimum exchanger temperature seeds both running maxima, so neither value in
            // pi_Temp can end up below it, even when the table is empty.
            int li_DXTmp = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DXK_ExchgVlm_MinTemp("S");   //dx kit
            pi_Temp[0] = li_DXTmp;
            pi_Temp[1] = li_DXTmp;

            pd_DXK_HtExchng = 0;

            int li_DXRow = 0;
            // liaryConn[0] counts 30001 rows and liaryConn[1] counts 30002 rows. Their totals are
            // compared with li_DXRow below.
            int[] liaryConn = new int[2];
            foreach (DataRow prow in pdt_Indoor.Rows)
            {
                // Each test converts INDR_Type again. A value that will not convert gives the
                // default passed as the first argument, so such a row falls into the non-DX
                // branch.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["INDR_Type"].ToString()) == 30002)
                {
                    // ① DXK
                    li_DXRow++;
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["INDR_Type"].ToString()) == 30001)
                    { liaryConn[0]++; }
                    else
                    { liaryConn[1]++; }
                    // Temp_C and Temp_H are read for every DX row. For 30001 rows they are
                    // overwritten just below, so only 30002 rows can raise the maxima.
                    int li_TmpC = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["Temp_C"].ToString());
                    int li_TmpH = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["Temp_H"].ToString());

                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, prow["INDR_Type"].ToString()) == 30001)
                    {
                        // ② 실내기에서 DXK 있으면 실내기 온도를 외부교환기 최저온도로 바꿔 줌
                        // 뒤에서 이 값으로 최대 최소 구함
                        li_TmpC = li_DXTmp;
                        li_TmpH = li_DXTmp;
                    }

                    // Example: a seed of 10 and one 30002 row with Temp_C 15 and Temp_H 8 gives
                    // pi_Temp {15, 10}. The heating value stays at the seed because 8 is lower.
                    if (li_TmpC > pi_Temp[0]) // ③ 실내기 실내온도 중 가장 높은 온도
                    { pi_Temp[0] = li_TmpC; }

                    if (li_TmpH > pi_Temp[1]) // ③ 실내기 실내온도 중 가장 높은 온도
                    { pi_Temp[1] = li_TmpH; }
                    
                    // The DXK_HtExchng values of all DX rows, of both codes, add up into the out
                    // value. Non-DX rows add nothing to it.
                    pd_DXK_HtExchng = pd_DXK_HtExchng + ClsSTC_GLB.STC_GLB.Cnvrt_Double(prow["DXK_HtExchng"].ToString());
                }
                else
                {
                    // Only non-DX rows reach this branch, so pd_Reted never includes DX capacity.
                    pd_Reted[0] = pd_Reted[0] + ClsSTC_GLB.STC_GLB.Cnvrt_Double(prow["Rer_TC"].ToString());
                    pd_Reted[1] = pd_Reted[1] + ClsSTC_GLB.STC_GLB.Cnvrt_Double(prow["Rer_HC"].ToString());
                }
            }

            if (li_DXRow == 0)
            { li_Result[0] = 0; }
            else
            {
                // Example: 3 rows of which 3 are DX gives 1, and 3 rows of which 1 is DX gives 2.
                if (li_DXRow == pdt_Indoor.Rows.Count)
                {
                    li_Result[0] = 1;
                }
                else
                {
                    li_Result[0] = 2;
                }

                // Every DX row is either 30001 or 30002, so equality with one counter means all DX
                // rows share that code. Example: two 30001 rows and one 30002 row match neither
                // counter, which gives 2.
                if (li_DXRow == liaryConn[0])
                { li_Result[1] = 0; }
                else if (li_DXRow == liaryConn[1])
                { li_Result[1] = 1; }
                else
                { li_Result[1] = 2; }
            }

            return li_Result;
        }


        /// <summary>
        /// DX Kit가 있는지 조회(INDR_Index)
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public bool Has_DXKit(DataTable pdt_Indoor, string ps_Outdr_Index)
        {
            bool lDXFound = false;
            // The index is put into the filter unquoted, so it must be text the DataTable
            // expression parser accepts as a value for the Outdr_Index column. Only rows of that
            // outdoor unit are scanned.
            DataRow[] row = pdt_Indoor.Select(string.Format("Outdr_Index = {0}", ps_Outdr_Index));
            if (row.Length != 0)
            {
                // Stops at the first 30001 or 30002 row. An empty selection returns false.
                for (int i = 0; i < row.Length; i++)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row[i]["INDR_Type"].ToString()) == 30001
                        || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row[i]["INDR_Type"].ToString()) == 30002)
                    {
                        lDXFound = true;
                        break;
                    }
                }
            }
            return lDXFound;
        }


        /// <summary>
        /// DX Kit가 있는지 조회
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public bool Has_DXKit(DataTable pdt_Indoor)
        {
            bool lDXFound = false;
            // Same test as the overload above, but over every row whatever its outdoor unit. An
            // empty table gives false.
            foreach (DataRow drw in pdt_Indoor.Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["INDR_Type"].ToString()) == 30002)
                {
                    lDXFound = true;
                    break;
                }
            }
            return lDXFound;
        }


        /// <summary>
        /// DXKit 여부를 반환
        /// </summary>
        /// <param name="ps_INDR_Type"></param>
        /// <returns></returns>
        public bool Is_DxKit_Type(string ps_INDR_Type)
        {
            bool lFlag = false;
            // Uses the same two INDR_Type codes as the table scans, applied here to a single type
            // string.
            int li_tmp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_INDR_Type);
            if (li_tmp == 30001
                    || li_tmp == 30002)
            {
                lFlag = true;
            }
            return lFlag;
        }


        /// <summary>
        /// 실외기별 외부교환기 최대/최소 용량 반환
        /// </summary>
        public double[] Get_HeatExchgrCapa_Hold(int pi_OutdrIdx)
        {
            // Slot 0 receives HtExchng_Max and slot 1 receives HtExchng_Min from the first entry
            // for this outdoor index. With no match both stay 0.
            double[] liaryRtn = new double[2];
            for (int i = 0; i < Utils._HtExchCapa.Count; i++)
            {
                if (pi_OutdrIdx == Utils._HtExchCapa[i].Outdr_Index)
                {
                    liaryRtn[0] = Utils._HtExchCapa[i].HtExchng_Max;
                    liaryRtn[1] = Utils._HtExchCapa[i].HtExchng_Min;
                    break;
                }
            }

            return liaryRtn;
        }


        /// <summary>
        /// 실외기별 외부교환기 최대/최소 용량 삭제
        /// </summary>
        /// <param name="pi_OutdrIdx"></param>
        public void Delete_HeatExchgrCapa_Hold(int pi_OutdrIdx)
        {
            // Only the first matching entry is removed. The break also keeps the loop from
            // indexing past the removed item after Remove shifts the list.
            for (int i = 0; i < Utils._HtExchCapa.Count; i++)
            {
                if (pi_OutdrIdx == Utils._HtExchCapa[i].Outdr_Index)
                {
                    Utils._HtExchCapa.Remove(Utils._HtExchCapa[i]);
                    break;
                }
            }
        }


        /// <summary>
        /// 작업셋에 슬림분기배관 포함시 배관경로 승인요청 조회를 위해 실외기 상태변경
        /// </summary>
        /// <param name="pdt_StsRow"></param>
        public void Change_Outdr_Status_Orange(DataRow pdt_StsRow)
        {
            // Only a row with PipeInFlg 1 and Outdr_Status 0 moves to status 3. Rows with any
            // other status keep it, so repeated calls change nothing.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_StsRow["PipeInFlg"].ToString()) == 1
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_StsRow["Outdr_Status"].ToString()) == 0)
            {
                pdt_StsRow["Outdr_Status"] = 3;
            }

        }


        /// <summary>
        /// 작업셋에 슬림분기배관 포함시 배관경로 승인요청 조회를 위해 실외기 상태변경 직접실행 메서드
        /// </summary>
        /// <param name="ps_Outdr_Index"></param>
        public void Change_Outdoor2Orange_Directly(string ps_Outdr_Index)
        {
            // The key order must match the outdoor table's primary key: index first, then
            // Utils._Series. A missing row leaves memory unchanged.
            DataRow row_Outdoor = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { ps_Outdr_Index, Utils._Series });
            if (row_Outdoor != null)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row_Outdoor["PipeInFlg"].ToString()) == 1
                    && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row_Outdoor["Outdr_Status"].ToString()) == 0)
                {
                    row_Outdoor["Outdr_Status"] = 3;
                }
            }

        }


        /// <summary>
        /// 슬림탭올림탭기밸브에 대한 산출가능판별처리
        /// </summary>
        /// <param name="ps_Outdr_Type"></param>
        /// <returns></returns>
        public bool SlimPipeGrBox_Visible(string ps_Outdr_Type)
        {
            // A new DataAccess_Class is created on each call. The result is true only when both
            // the slim pipe availability check and the V3 type flag (value 1) pass.
            DataAccess_Class lcls_Da = new DataAccess_Class();
            bool pbln_Visibled = lcls_Da.Abairable_SlimPipe();

            if (pbln_Visibled)
            {
                // This type lookup runs only when slim pipes are available. Otherwise the result
                // is already false.
                if (lcls_Da.Get_V3TypeFlag(ps_Outdr_Type) == 1)
                { pbln_Visibled = true; }
                else
                { pbln_Visibled = false; }
            }

            return pbln_Visibled;
        }


        /// <summary>
        /// 메모리(실외기 및 실내기) 데이터 테이블에 갱신
        /// </summary>
        /// <param name="pdtR_Outer"></param>
        /// <param name="pdt_Indoor"></param>
        public void Set_OutdoorIndoor2Memori(DataRow pdtR_Outer, DataTable pdt_Indoor)
        {
            // A blank outdoor index returns before either table is touched.
            if (pdtR_Outer["Outdr_Index"].ToString().Trim() == "")
            { return; }

            // 실외기 데이터 갱신
            DataRow drw_Outdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
            if (drw_Outdr != null)
            { drw_Outdr.ItemArray = pdtR_Outer.ItemArray; }

            // 실내기 데이터 갱신
            DataRow[] row_Indoor = Utils._dstIndoor.Tables[0].Select(string.Format("Outdr_Index = {0}", pdtR_Outer["Outdr_Index"].ToString()));
            for (int i = 0; i < row_Indoor.Length; i++)
            {
                for (int j = 0; j < pdt_Indoor.Rows.Count; j++)
                {
                    if (row_Indoor[i]["INDR_Index"].ToString() == pdt_Indoor.Rows[j]["INDR_Index"].ToString())
                    {
                        row_Indoor[i].ItemArray = pdt_Indoor.Rows[j].ItemArray;
                        // The break stops at the first caller row with the same INDR_Index, so a
                        // duplicate index in pdt_Indoor is never copied.
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// 메모리(실외기) 데이터 테이블에 갱신
        /// </summary>
        /// <param name="pdtR_Outer"></param>
        public void Set_Outdoor2Memori(DataRow pdtR_Outer)
        {
            // Same outdoor update as Set_OutdoorIndoor2Memori, without touching indoor rows.
            if (pdtR_Outer["Outdr_Index"].ToString().Trim() == "")
            { return; }

            DataRow drw_Outdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtR_Outer["Outdr_Index"].ToString(), Utils._Series });
            if (drw_Outdr != null)
            { drw_Outdr.ItemArray = pdtR_Outer.ItemArray; }
        }


        /// <summary>
        /// 메모리(실외기 데이터 테이블) 슬림분기승인여부 컬럼 데이터 셋팅
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        public void Set_SlimPipeAppFlag(DataRow pdtRowOutdoor)
        {
            // Copies only SlmAppFlg. Every other column of the memory row is left as it is.
            DataRow drw_Outdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
            if (drw_Outdr != null)
            { drw_Outdr["SlmAppFlg"] = pdtRowOutdoor["SlmAppFlg"]; }
        }


        /// <summary>
        /// 메모리(실외기 데이터 테이블) 슬림분기 산출 성공여부컬럼 셋팅
        /// </summary>
        /// <param name="pdtRowOutdoor"></param>
        public void Set_SlimSuccess(DataRow pdtRowOutdoor)
        {
            // A null Outdr_Index skips the lookup. SlmSuccess and SlmAppFlg are then copied
            // together.
            if (pdtRowOutdoor.IsNull("Outdr_Index") == false)
            {
                DataRow drw_Outdr = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { pdtRowOutdoor["Outdr_Index"].ToString(), Utils._Series });
                if (drw_Outdr != null)
                {
                    drw_Outdr["SlmSuccess"] = pdtRowOutdoor["SlmSuccess"];
                    drw_Outdr["SlmAppFlg"] = pdtRowOutdoor["SlmAppFlg"];
                }
            }
        }


        /// <summary>
        /// 슬림분기관 성공여부 처리
        /// </summary>
        /// <param name="ps_PPKind"></param>
        /// <param name="pdt_Row"></param>
        public void Slim_Success_Flag(string ps_PPKind, DataRow pdt_Row)
        {
            // Acts as a latch. Once any pipe row has differed, later rows are not checked at all.
            if (Utils._SlmSuccess == true)
            { return; }

            string ls_ColName = "PPDia_Gas";
            string ls_HColName = "Th_PPDia_Gas";

            // A Piping preference of 1 selects the _ft diameter columns. Otherwise the plain ones
            // are used. A ps_PPKind of "L" picks the liquid pair, and any other value picks the
            // gas pair.
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1)
            {
                //Ft 구경
                if (ps_PPKind == "L")
                {
                    ls_ColName = "PPDia_Liquid_ft";
                    ls_HColName = "Th_PPDia_Liquid_ft";
                }
                else
                {
                    ls_ColName = "PPDia_Gas_ft";
                    ls_HColName = "Th_PPDia_Gas_ft";
                }
            }
            else
            {
                if (ps_PPKind == "L")
                {
                    ls_ColName = "PPDia_Liquid";
                    ls_HColName = "Th_PPDia_Liquid";
                }
            }


            // Compares the current diameter with its Th_ counterpart as text. Example: Piping 0
            // with kind "G" compares PPDia_Gas against Th_PPDia_Gas, and any difference sets the
            // flag.
            if (pdt_Row[ls_ColName].ToString() != pdt_Row[ls_HColName].ToString())
            { Utils._SlmSuccess = true; }
        }


        /// <summary>
        /// 슬림 분기배관 적용 성공여부 반환
        /// </summary>
        /// <param name="pdtRowOutr"></param>
        /// <returns></returns>
        public bool BitMap_SlimSuccess(DataRow pdtRowOutr)
        {
            bool bln_State = false;
            // Every condition must hold: slim pipes available for the outdoor type, Outdr_Status
            // 0, and PipeInFlg, SlmPPFlg, SlmAppFlg and SlmSuccess each equal to 1. If any one
            // fails, the result is false.
            if (SlimPipeGrBox_Visible(pdtRowOutr["Outdr_Type"].ToString()) == true
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["Outdr_Status"].ToString()) == 0
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["PipeInFlg"].ToString()) == 1
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmPPFlg"].ToString()) == 1
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmAppFlg"].ToString()) == 1
                && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutr["SlmSuccess"].ToString()) == 1)
            { bln_State = true; }

            return bln_State;
        }


        /// <summary>
        /// 슬림 분기 배관적용 현재길이 제한 판별
        /// </summary>
        /// <param name="ps_realActPLength"></param>
        /// <returns></returns>
        public bool Check_SlimLmitLength(string ps_realActPLength)
        {
            bool bln_Limit = false;
            double dbl_Len = ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_realActPLength);

            // Reads the slim pipe condition master for set 2 and uses the Length1 of its first row
            // only.
            DataTable lcdt_Tbl = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(2);
            if (lcdt_Tbl.Rows.Count > 0)
            {
                double dbl_Len1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(lcdt_Tbl.Rows[0]["Length1"].ToString());
                // The limit is inclusive. Example: with Length1 30, a length of 30 gives true and
                // 30.5 gives false. With no master rows the result is false.
                if (dbl_Len <= dbl_Len1)
                { bln_Limit = true; }
            }

            return bln_Limit;
        }


        #region MS WORD4.PRINT OR PDF
		public bool IsInstalledWord()
		{
			bool lbln_Yes = false;
			// Only checks that the Word.Application ProgID is registered. It does not start Word.
			Type objClassType = Type.GetTypeFromProgID("Word.Application");
			if(objClassType!= null)
			{
				lbln_Yes = true;
			}
			
			return lbln_Yes;
		}
        
		public int GetWord_version()
		{
			int retVal = -1;
			try
			{
				// Returns -1 when no Word ProgID is registered, when no instance can be created,
				// or when any step throws.
				Type objClassType = Type.GetTypeFromProgID("Word.Application");
				if(objClassType == null)
				{
					//Microsoft word not installed. So doing nothing
					return -1;
				}
                
				//create the object of word
				Object objWord = Activator.CreateInstance(objClassType);
				if(objWord == null)
					return -1;

				//get the version of the MS Word
				string versionNumber = objWord.GetType().InvokeMember("Version",System.Reflection.BindingFlags.GetProperty,null,objWord,null).ToString();

				// Maps the Version string: "11.0" to 2003, "12.0" to 2007 and "14.0" to 2010.
				// Every other string, including newer versions, returns 2012.
				if("11.0".Equals(versionNumber))
				{
					retVal = 2003;
				}
				else if("12.0".Equals(versionNumber))
				{
					retVal = 2007;
				}
				else if("14.0".Equals(versionNumber))  
				{
					retVal = 2010;                 
				}				
				else
				{
					retVal = 2012;
				}
				//quit the word application
				objWord.GetType().InvokeMember("Quit",System.Reflection.BindingFlags.InvokeMethod,null,objWord,null);
				// Releases the runtime wrapper after Quit so the COM reference does not stay
				// alive.
				FinalReleaseComObjects(objWord);
			}
			catch(System.Exception)
			{
				retVal = -1;
			}
			return retVal;
		}
        
		public void FinalReleaseComObjects(params object[] objects)
		{
			// Nulls and non-COM objects are skipped. Errors are swallowed per object, so one
			// failed release does not stop the rest.
			foreach(object obj in objects)
			{
				try
				{
					if(obj == null)
					{
						continue;
					}
					if(!System.Runtime.InteropServices.Marshal.IsComObject(obj))
					{
						continue;
					}

					System.Runtime.InteropServices.Marshal.FinalReleaseComObject(obj);
				}
				catch(System.Exception)
				{
				}
			}
		}
        
		private void Kill_WinwordProcess()
		{
			// Kills every process the system reports under the name WinWord, whichever program
			// started it.
			Process[] process = Process.GetProcessesByName("WinWord");
			foreach (Process p in process)
			{
				p.Kill();
			}
		}
		#endregion

        #region Work Directory
        public string Make_WorkPath()
        {
            // Makes sure the report work directory exists and returns its path.
            string ls_rPath = Utils.Rprt_WorkPath();

            if (!Directory.Exists(ls_rPath))
            {
                Directory.CreateDirectory(ls_rPath);
            }

            return ls_rPath;
        }

        public void Delete_WorkPath()
        {
            string ls_rPath = Utils.Rprt_WorkPath();

            if (Directory.Exists(ls_rPath))
            {
                try
                {
                    // Deletes the whole tree recursively. If any entry cannot be removed, the
                    // fallback below deletes subdirectories one by one and keeps the rest.
                    Directory.Delete(ls_rPath, true);
                }
                catch
                {
                    // Passing false means only the subdirectory cleanup runs and no tmp folder is
                    // created.
                    Make_WorkTmpPath(false);
                }
            }
        }

        public string Make_WorkTmpPath(bool pb_MkFlg)
        {
            string ls_rPath = "";
            string ls_uPath = Utils.Rprt_WorkPath();

            if (Directory.Exists(ls_uPath))
            {
                // AllDirectories lists nested folders too. Once a parent is deleted, its children
                // no longer exist, and the empty catch absorbs the resulting errors. Files
                // directly in the root are kept.
                string[] ls_subPath = Directory.GetDirectories(ls_uPath, "*", SearchOption.AllDirectories);
                for (int i = 0; i < ls_subPath.Length; i++)
                {
                    try
                    {
                        Directory.Delete(ls_subPath[i], true);
                    }
                    catch
                    {
                    }
                }
            }

            // Without the flag the method returns an empty string.
            if (pb_MkFlg)
            {
                ls_uPath = Make_WorkPath();
                string ls_Head = "tmp";
                // Picks the first free name from tmp1 to tmp100. Because subfolders were just
                // cleared, tmp1 is normally chosen unless a deletion failed. If all 100 exist, the
                // tmp100 path is returned without being created.
                for (int i = 0; i < 100; i++)
                {
                    ls_rPath = Utils.PathCombine(ls_uPath, ls_Head + (i + 1).ToString());
                    if (!Directory.Exists(ls_rPath))
                    {
                        Directory.CreateDirectory(ls_rPath);
                        break;
                    }
                }
            }

            return ls_rPath;
        }
        #endregion


        /// <summary>
        /// 메모리에서 냉방 +(-) 난방 합계 용량 산출
        /// </summary>
        /// <param name="pdt_Indoor">메모리 실내기</param>
        /// <returns>double</returns>
        public double Sum_TotalModelCD(DataTable pdt_Indoor)
        {
            double ldbl_SumTCD = 0;
            foreach (DataRow row in pdt_Indoor.Rows)
            {
                // Rer_TC is the default. DX rows use Req_TC instead, the same rule the other
                // capacity sums below follow.
                double ldbl_kacan = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Rer_TC"].ToString());
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30002)
                {
                    ldbl_kacan = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_TC"].ToString());
                }
                ldbl_SumTCD = ldbl_SumTCD + ldbl_kacan;
            }
            return ldbl_SumTCD;
        }


        /// <summary>
        /// 메모리에서 냉방 +(-) 난방 합계 용량 산출(Future 제외)
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_TotalModelCD_ExcFuture(DataTable pdt_Indoor)
        {
            double ldbl_SumTCD = 0;
            foreach (DataRow row in pdt_Indoor.Rows)
            {
                // Only rows with FutureFlag 0 count, so future units add nothing.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["FutureFlag"].ToString()) == 0)
                {
                    double ldbl_kacan = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Rer_TC"].ToString());
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30002)
                    {
                        ldbl_kacan = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_TC"].ToString());
                    }
                    ldbl_SumTCD = ldbl_SumTCD + ldbl_kacan;
                }
            }
            return ldbl_SumTCD;
        }


        /// <summary>
        /// 메모리에서 냉방 용량 합계 용량 산출
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_CoolingModelCD(DataTable pdt_Indoor)
        {
            double ldbl_Sum_CHCD = 0;
            foreach (DataRow row in pdt_Indoor.Rows)
            {
                // Only rows with CHFlag 1 count toward the cooling sum.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["CHFlag"].ToString()) == 1)
                {
                    double ldbl_kiCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Rer_TC"].ToString());
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30001
                        || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30002)
                    {
                        ldbl_kiCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_TC"].ToString());
                    }

                    ldbl_Sum_CHCD = ldbl_Sum_CHCD + ldbl_kiCD;
                }
            }
            return ldbl_Sum_CHCD;
        }


        /// <summary>
        /// 메모리에서 냉방 용량 합계 용량 산출(Future 제외)
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public double Sum_CoolingModelCD_ExcFuture(DataTable pdt_Indoor)
        {
            double ldbl_Sum_CHCD = 0;
            foreach (DataRow row in pdt_Indoor.Rows)
            {
                // Both filters apply: the row must be non-future and have CHFlag 1.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["FutureFlag"].ToString()) == 0
                    && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["CHFlag"].ToString()) == 1)
                {
                    double ldbl_kiCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Rer_TC"].ToString());
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30001
                    || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["INDR_Type"].ToString()) == 30002)
                    {
                        ldbl_kiCD = ClsSTC_GLB.STC_GLB.Cnvrt_Double(row["Req_TC"].ToString());
                    }

                    ldbl_Sum_CHCD = ldbl_Sum_CHCD + ldbl_kiCD;
                }
            }
            return ldbl_Sum_CHCD;
        }


        /// <summary>
        /// 냉방전용으로 기술 판정
        /// </summary>
        /// <returns></returns>
        public int Check_CoolingOnly_Percent(DataTable pdt_Indoor)
        {
            int li_Rslt = 0;

            // Both sums exclude future units, so the ratio compares only real units.
            double ldbl_Total = Sum_TotalModelCD_ExcFuture(pdt_Indoor);
            double ldbl_Cooling = Sum_CoolingModelCD_ExcFuture(pdt_Indoor);

            // The share must be strictly greater than 50 percent. Example: total 200 and cooling
            // 130 gives 65 and returns 604. Cooling 100 gives exactly 50 and returns 0.
            if (Utils.RoundNumber((ldbl_Cooling / ldbl_Total) * 100, 1) > 50)
            {
                li_Rslt = 604;
            }

            return li_Rslt; // 604 : 냉방전용 체크 가능한 상태는 Return 0
        }


        /// <summary>
        /// 냉방전용R/B이 CnectOrder와 단독으로 잘 연결되어 있는지 확인
        /// </summary>
        /// <param name="pdt_RbConnect"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_CnectOrder"></param>
        /// <returns>(1086:냉방전용 R/B 단독 선택은 불가), (0:오류없음)</returns>
        public int Check_Cnnect_RbSingle_Only(DataTable pdt_RbConnect, string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        { 
            // Starts as the error code. It is cleared only when the row at this order has RBInfo 0
            // and the next order either has no row or has an RBInfo other than -1.
            int lRtn = 1086;
            // Key order is (Outdr_Index, Series, CnectOrder), matching the R/B connect table's
            // primary key.
            DataRow row = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, pi_CnectOrder });
            if (row != null && ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["RBInfo"].ToString()) == 0)
            {
                // Looks at the next connection order. A missing row is accepted, while RBInfo -1
                // there keeps 1086.
                DataRow inRow = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, (pi_CnectOrder + 1) });
                if (inRow != null)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, inRow["RBInfo"].ToString()) != -1)
                    {
                        lRtn = 0;
                    }
                }
                else
                { lRtn = 0; }
            }
            
            return lRtn; 
        }


        /// <summary>
        /// 멀티R/B을 냉방전용으로 변경가능한지 헤더배관에 연결여부 확인
        /// </summary>
        /// <param name="pdt_Connect"></param>
        /// <param name="pdt_RbConnect"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_CnectOrder"></param>
        /// <returns>0:이상없음, 616-멀티R/B 사용불가, 617-다른 R/B가 냉방전용R/B에 연결됨</returns>
        public int CanBeChangeCoolingOnlyRb_Header(DataTable pdt_Connect, DataTable pdt_RbConnect
                                            , string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        { 
            int lRtn = 0;
            // Only header rows (HdrInfo > 0) at this outdoor unit and order are selected. With
            // none, the method returns 0.
            string lstrFilter = string.Format("Outdr_Index = {0} And CnectOrder = {1} And HdrInfo > 0", ps_Outdr_Index, pi_CnectOrder);
            DataRow[] rows = pdt_Connect.Select(lstrFilter);
            if (rows.Length != 0)
            {
                int li_Danarea = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows[0]["DanInfo"].ToString());
                // The running highest order starts from the DanInfo value itself, not from the
                // first order found.
                int li_CnectHigh = li_Danarea;
                int li_RB01Rows = 0, li_RBOtherRows = 0;

                // Collects all header rows of the same Dan group to find that group's highest
                // order and count its R/B kinds.
                lstrFilter = string.Format("Outdr_Index = {0} And DanInfo = {1} And HdrInfo > 0", ps_Outdr_Index, li_Danarea);
                DataRow[] rowsD = pdt_Connect.Select(lstrFilter);
                for (int i = 0; i < rowsD.Length; i++)
                {
                    int li_Order = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rowsD[i]["CnectOrder"].ToString());
                    if (li_CnectHigh < li_Order)
                    { li_CnectHigh = li_Order; }

                    // What_RbInfo returns 0 for a missing row, so orders without an R/B row count
                    // in li_RBOtherRows.
                    if (What_RbInfo(pdt_RbConnect, ps_Outdr_Index, ps_Series, li_Order) == 1)
                    {
                        li_RB01Rows++;
                    }
                    else
                    { li_RBOtherRows++; }
                }

                // Example: a Dan 2 group with orders 3, 4 and 5 whose RBInfo values are 2, 0 and
                // 1. Order 5 is the highest, so asking for 5 gives 616. Asking for 3 gives 617
                // because two rows are not RBInfo 1.
                if (pi_CnectOrder == li_CnectHigh)
                { lRtn = 616; }
                else if (li_RBOtherRows <= 3)
                { lRtn = 617; }
            }

            return lRtn;

        }


        /// <summary>
        /// 어떤R/B 인지 확인
        /// </summary>
        /// <param name="pdt_RbConnect"></param>
        /// <param name="ps_Outdr_Index"></param>
        /// <param name="ps_Series"></param>
        /// <param name="pi_CnectOrder"></param>
        /// <returns></returns>
        private int What_RbInfo(DataTable pdt_RbConnect, string ps_Outdr_Index, string ps_Series, int pi_CnectOrder)
        {
            int lRtn = 0;
            // Returns the RBInfo at the (index, series, order) key, or 0 when no row exists.
            DataRow rowR = pdt_RbConnect.Rows.Find(new object[] { ps_Outdr_Index, ps_Series, pi_CnectOrder });
            if (rowR != null)
            {
                lRtn = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rowR["RBInfo"].ToString());
            }

            return lRtn;
        }


        /// <summary>
        /// 각R/B 유형별 갯수 확인
        /// rtn - 1 (multi R/B)
        /// input / output parameters : pi_cooling (COOLING only R/B nos) / pi_multi (multi R/B nos) / pi_invalid (invalid R/B nos)
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <param name="pdt_RbConnect"></param>
        /// <param name="pi_cooling"></param>
        /// <param name="pi_multi"></param>
        /// <param name="pi_invalid"></param>
        /// <returns></returns>
        public int Count_each_RbNos(DataTable pdt_Indoor, DataTable pdt_RbConnect
                        , out int pi_cooling, out int pi_multi, out int pi_invalid)
        { 
            int lRtn = 0;
            // All out counts start at zero, so a null or empty R/B table returns 0 with every
            // count at 0.
            pi_cooling = 0; pi_multi = 0; pi_invalid = 0;
            if (pdt_RbConnect == null)
            { return lRtn; }

            if (pdt_RbConnect.Rows.Count == 0)
            { return lRtn; }

            for (int i = 0; i < pdt_RbConnect.Rows.Count; i++)
            {
                int li_FuFlag = 0;
                int li_cnOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[i]["CnectOrder"].ToString());

                // Matches indoor rows by CnectOrder alone and takes FutureFlag from the first
                // match. With no match, the row is treated as non-future.
                DataRow[] r1 = pdt_Indoor.Select(string.Format("CnectOrder = {0}", li_cnOrder));
                if (r1.Length != 0)
                {
                    li_FuFlag = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, r1[0]["FutureFlag"].ToString());
                }

                // Every case is the last statement of the loop body, so continue and break both
                // just move to the next row.
                switch (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[i]["RBInfo"].ToString()))
                {
                    case 0:
                        // An RBInfo 0 row counts toward the return value when it is non-future. A
                        // future one counts only when the next table row has RBInfo -1. Otherwise
                        // it is counted nowhere.
                        if (li_FuFlag == 0)
                        {
                            lRtn = lRtn + 1; continue;
                        }
                        else
                        {
                            // "Next" means the next row in table order, so the result depends on
                            // how pdt_RbConnect is ordered.
                            if (i + 1 < pdt_RbConnect.Rows.Count)
                            {
                                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_RbConnect.Rows[i + 1]["RBInfo"].ToString()) == -1)
                                {
                                    lRtn = lRtn + 1; continue;
                                }
                            }
                        }
                        break;
                    case 1:
                        // Future RBInfo 1 rows add to no counter.
                        if (li_FuFlag == 0)
                        {
                            pi_cooling = pi_cooling + 1; continue;
                        }
                        break;
                    case 2:
                        // RBInfo 2 rows count whether future or not.
                        pi_multi = pi_multi + 1; continue;
                    default:
                        // Any value other than 0, 1 or 2, including -1, counts as invalid.
                        pi_invalid = pi_invalid + 1;
                        break;
                }
            }

            return lRtn;
        }


        /// <summary>
        /// RBInfo 변경
        /// </summary>
        /// <param name="pi_IndrIdx"></param>
        /// <param name="pi_RBInfo"></param>
        public void Change_RBInfo_CoolingOnly(int pi_IndrIdx, int pi_RBInfo)
        {
            // Needs at least six tables in the outdoor DataSet because the R/B data is read from
            // table index 5. With fewer tables nothing changes.
            if (Utils._dstOutdoor.Tables.Count > 5)
            {
                string lstrFilter = string.Format("INDR_Index = {0}", pi_IndrIdx);
                // Uses the first indoor row with this INDR_Index to learn its outdoor index and
                // connection order.
                DataRow[] rows = Utils._dstIndoor.Tables[0].Select(lstrFilter);
                if (rows.Length != 0)
                {
                    lstrFilter = string.Format("Outdr_Index = {0} And CnectOrder = {1}"
                                                , ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows[0]["Outdr_Index"].ToString())
                                                , ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows[0]["CnectOrder"].ToString()));
                    DataRow[] rows0 = Utils._dstOutdoor.Tables[5].Select(lstrFilter);
                    if (rows0.Length != 0)
                    {
                        int li_Inf = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rows0[0]["RBInfo"].ToString());
                        // Only RBInfo 0 or 1 can be overwritten. Other values, such as 2 or -1,
                        // are left as they are.
                        if (li_Inf == 0 || li_Inf == 1)
                        {
                            rows0[0]["RBInfo"] = pi_RBInfo;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 실내기 용량 및 대수 합계
        /// </summary>
        /// <param name="pdt_Indoor"></param>
        /// <returns></returns>
        public int Real_IndoorUnit(DataTable pdt_Indoor, out double pd_RefTC)
        {
            int li_UnitNo = 0;
            pd_RefTC = 0;
            // Example: non-future rows of Rer_TC 5.6 and 3.6, plus one future row, return 2 with
            // pd_RefTC 9.2.
            foreach (DataRow dwR in pdt_Indoor.Rows)
            {
                // 미래실내기는 제외
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dwR["FutureFlag"].ToString()) == 0)
                {
                    li_UnitNo++;
                    double ldbl_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dwR["Rer_TC"].ToString());
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dwR["INDR_Type"].ToString()) == 30001
                        || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dwR["INDR_Type"].ToString()) == 30002)
                    {
                        ldbl_TC = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dwR["Req_TC"].ToString());
                    }
                    pd_RefTC = pd_RefTC + ldbl_TC;
                }
            }

            return li_UnitNo;
        }


        /// <summary>
        /// 실내기 중 미래실내기 포함여부
        /// </summary>
        /// <param name="pdt_Indoors"></param>
        /// <returns></returns>
        public bool IsInclude_FutureUnit(DataTable pdt_Indoors)
        {
            bool lblnYes = false;
            foreach (DataRow drw in pdt_Indoors.Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["FutureFlag"].ToString()) == 1)
                {
                    lblnYes = true;
                    break;
                }
            }
            return lblnYes;
        }


        /// <summary>
        /// 실내기 중 미래실내기 포함여부
        /// </summary>
        /// <param name="pdtVew_Indoors"></param>
        /// <returns></returns>
        public bool IsInclude_FutureUnit(DataView pdtVew_Indoors)
        {
            bool lblnYes = false;
            foreach (DataRowView drw in pdtVew_Indoors)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["FutureFlag"].ToString()) == 1)
                {
                    lblnYes = true;
                    break;
                }
            }
            return lblnYes;
        }


        /// <summary>
        /// 실내기 중 미래실내기 포함여부
        /// </summary>
        /// <param name="ps_ConnectList"></param>
        /// <param name="pdt_Indoors"></param>
        /// <returns></returns>
        public bool IsInclude_FutureUnit(List<string> ps_ConnectList, DataTable pdt_Indoors)
        {
            bool lblnYes = false;
            // Starts at index 1, so the first list entry is never looked up. Convert.ToInt32
            // throws on entries that are not integers.
            for (int k = 1; k < ps_ConnectList.Count; k++)
            {
                // Indoor rows are keyed by (INDR_Index, Utils._Series). Entries with no row are
                // skipped.
                DataRow drw = pdt_Indoors.Rows.Find(new object[] { Convert.ToInt32(ps_ConnectList[k]), Utils._Series });
                if (drw != null)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drw["FutureFlag"].ToString()) == 1)
                    {
                        lblnYes = true;
                        break;
                    }
                }
            }
            return lblnYes;
        }


        /// <summary>
        /// 미래실내기 이미지 반환
        /// </summary>
        /// <param name="pi_FutureFlag"></param>
        /// <returns></returns>
        public Image[] Get_FutureUnit_Image(int pi_FutureFlag)
        {
            // All three slots stay null unless the flag is 1 and the type master has a row for the
            // future code.
            Image[] liary_UnitImg = new Image[3];
            liary_UnitImg[0] = null;
            liary_UnitImg[1] = null;
            liary_UnitImg[2] = null;

            if (pi_FutureFlag == 1)
            {
                int li_FutureCode = 30010;
                DataTable c_dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_IndrType(Utils._Series, li_FutureCode);

                if (c_dt.Rows.Count > 0)
                {
                    // Slots 0 to 2 are filled from the Pict1_FileName to Pict3_FileName columns of
                    // the first master row.
                    for (int ei = 1; ei <= 3; ei++)
                    {
                        string ls_PictName = "Pict" + ei.ToString() + "_FileName";
                        liary_UnitImg[ei - 1] = get_IndoorSmallPictureImage(c_dt.Rows[0][ls_PictName].ToString());
                    }
                }
            }

            return liary_UnitImg;
        }

        public bool Exist_BackUpFile()
        {
            bool bln_SBackup = false;
            // True only when the backup file name exists in the backup folder.
            if (File.Exists(Path.Combine(Utils.getBackupFolderPath(), Utils._BackUpFile)))
            { bln_SBackup = true; }
            return bln_SBackup;
        }

        #region 함수 : MultiRb related
        /// <summary>
        /// 열공급 R/B개수 기억할 전용 데이터테이블만 만듦
        /// INDR_ModelCD(용량합계로 R/B크기 판단), CHFlag(냉방판단), FutureFlag(미래판단), Supply(열공급갯수기억)
        /// </summary>
        /// <returns></returns>
        public DataTable Make_SupplyRb4Indoors()
        {
            // Returns an empty table with no primary key, so duplicate INDR_Index rows are
            // accepted.
            return new DataTable
            {
                Columns =
                    {
                        {"INDR_Index", typeof(Int32)},
                        {"INDR_ModelCD", typeof(Double)}, {"CHFlag", typeof(int) }
                        , { "FutureFlag", typeof(int)}, {"Supply", typeof(int)}
                    }
            };
        }


        /// <summary>
        /// R/B지정된 개수 기억할 전용 데이터테이블만 만듦
        /// NozzleNbr(N1,N2....), NzExtention(CN:cooling only rb연장, ME:multi rb, NO:normal rb연장, RV출력시 Type참고할 값)
        ///  , INDR_ModelCD(용량합계로 R/B크기 판단), INDR_Index, FutureFlag(미래실내기여부)
        /// </summary>
        /// <returns></returns>
        public DataTable Make_AssignedRb4Indoors()
        {
            // Empty table, also without a key. Every column, NzExtention included, is typed as a
            // number.
            return new DataTable
            {
                Columns =
                    {
                        {"NozzleNbr", typeof(Int32)}, {"NzExtention", typeof(Int32)},
                        {"INDR_ModelCD", typeof(Double)}, {"INDR_Index", typeof(Int32)}
                        , {"FutureFlag", typeof(int)}
                    }
            };
        }


        /// <summary>
        /// NozzleNbr(N1,N2....)
        /// Priority(0-미확인,1-냉방전용,2-냉난방, 3-열공급)
        /// </summary>
        /// <returns></returns>
        public DataTable Make_NozzlePriority()
        {
            DataTable rDt_NozzleStatus = new DataTable();
            rDt_NozzleStatus.Columns.Add("NozzleNbr", typeof(Int32));
            rDt_NozzleStatus.Columns.Add("Priority", typeof(Int32));

            // Pre-fills four rows, NozzleNbr 0 to 3, each with Priority 0.
            for (int i = 0; i < 4; i++)
            {
                DataRow row = rDt_NozzleStatus.NewRow();
                row["NozzleNbr"] = i;
                row["Priority"] = 0;
                rDt_NozzleStatus.Rows.Add(row);
            }

            return rDt_NozzleStatus;
        }


        /// <summary>
        /// 구경에 사용불가능한(DYKit등) Cnect_Index와 Dan을 리턴하기 위한 테이블 만들기
        /// </summary>
        /// <returns></returns>
        public DataTable Make_PipeAvailable_Table()
        {
            DataTable ldt_pipeSlim = new DataTable();
            ldt_pipeSlim.Columns.Add("Cnect_Index", typeof(Int32));
            ldt_pipeSlim.Columns.Add("Dan", typeof(Int32));
            // The composite key makes adding a second row with the same Cnect_Index and Dan throw
            // a ConstraintException.
            ldt_pipeSlim.PrimaryKey = new DataColumn[] { ldt_pipeSlim.Columns["Cnect_Index"], ldt_pipeSlim.Columns["Dan"] };
            return ldt_pipeSlim;
        }


        /// <summary>
        ///  레포트에 미래실내기 반영여부 판단
        /// </summary>
        /// <param name="wb_ReportVRF"></param>
        /// <returns></returns>
        public bool Preference_Future(bool wb_ReportVRF)
        {
            // When wb_ReportVRF is false, the result is always true.
            bool lbln_Future = true;
            if (wb_ReportVRF == true)
            {
                // For VRF reports the result is true only when FutureUnit_Use is 1 and
                // FutureUnit_Report is not 0.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Use"].ToString()) == 1)
                {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["FutureUnit_Report"].ToString()) == 0)
                    {
                        lbln_Future = false;
                    }
                }
                else
                { lbln_Future = false; }
            }

            return lbln_Future; //파라미터의 몇몇 조건을 취합해 판단, 미래실내기 반영여부 return
        }
        /// <summary>
        ///  백업 타이머 설정
        /// </summary>
        /// <param name="p_timr"></param>
        /// <returns></returns>
        public int setting_TimerInterval(System.Windows.Forms.Timer p_timr)
        {
            int li_RtnIntrval = 0;
            // The timer is always stopped first, so a setting of 0 or an out-of-range setting
            // leaves it off.
            p_timr.Stop();
            p_timr.Enabled = false;
            int tmp = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["AutoBackup"].ToString());
            // AutoBackup is an index into Utils._BkupIntrval, and a value outside the array falls
            // back to 0. Example: index 7 with an array of length 4 disables the backup.
            if (Utils._BkupIntrval.Length <= tmp || tmp < 0)
            {
                tmp = 0;
            }

            if (tmp > 0)
            {
                // Returns the chosen array entry to the caller. The timer itself always ticks once
                // a minute (60000 ms).
                li_RtnIntrval = Utils._BkupIntrval[tmp];
                p_timr.Interval = 60000;
                p_timr.Enabled = true;
                p_timr.Start();
            }
            return li_RtnIntrval; //몇몇 파라미터 조건에 따라 인터벌 count return
        }
        /// <summary>
        /// 실내기 수량 많을 때 여러 실내기 용량값 한데 모아 테이블 만듦
        /// </summary>
        private DataTable make_RealIndrTbl(int pi_PrtNos)
        {
            DataTable ldt_RealIndr = new DataTable();
            ldt_RealIndr.Columns.Add("RealCapa1", typeof(double)); // 용량 1
            ldt_RealIndr.Columns.Add("RealCapa2", typeof(double));
            ldt_RealIndr.Columns.Add("RealCapa3", typeof(double));

            // Only 4 gives a fourth column. Any other value gives three. Every column is part of
            // the primary key, so each capacity combination can appear once.
            if (pi_PrtNos == 4)
            {
                ldt_RealIndr.Columns.Add("RealCapa4", typeof(double));
                ldt_RealIndr.PrimaryKey = new DataColumn[]{ ldt_RealIndr.Columns["RealCapa1"], ldt_RealIndr.Columns["RealCapa2"]
                                                          , ldt_RealIndr.Columns["RealCapa3"], ldt_RealIndr.Columns["RealCapa4"]};
            }
            else
            {
                ldt_RealIndr.PrimaryKey = new DataColumn[] { ldt_RealIndr.Columns["RealCapa1"], ldt_RealIndr.Columns["RealCapa2"]
                                                          , ldt_RealIndr.Columns["RealCapa3"]};
            }

            return ldt_RealIndr;
        }


        /// <summary>
        /// 실내기 용량 조합이 이미 기록되었는지 확인하고 없으면 테이블에 추가
        /// </summary>
        private bool Check_DoneRealIndoor(ref DataTable pdtTbl, double[] pd_RealCapa)
        {
            bool lbl_PrintDone = false;
            DataRow lrow = null;

            // The array length must match the table made by make_RealIndrTbl: 4 for a four-column
            // table, otherwise 3.
            if (pd_RealCapa.Length == 4)
            {
                lrow = pdtTbl.Rows.Find(new object[] { pd_RealCapa[0], pd_RealCapa[1], pd_RealCapa[2], pd_RealCapa[3] });
            }
            else
            {
                lrow = pdtTbl.Rows.Find(new object[] { pd_RealCapa[0], pd_RealCapa[1], pd_RealCapa[2] });
            }

            if (lrow != null)
            { lbl_PrintDone = true; }

            // Records a new combination. Example: the first call with {1.5, 2.2, 3.6} adds it and
            // returns false, and a later call with the same values returns true.
            if (lbl_PrintDone == false)
            {
                DataRow row_add = pdtTbl.NewRow();
                for (int i = 0; i < pd_RealCapa.Length; i++)
                {
                    string ls_fieldkey = "RealCapa" + (i + 1).ToString();
                    row_add[ls_fieldkey] = pd_RealCapa[i];
                }
                pdtTbl.Rows.Add(row_add);
            }

            return lbl_PrintDone;
        }

        /// <summary>
        /// 열공급R/B 갯수 세기
        /// </summary>
        /// <param name="pi_HrFlag"></param>
        /// <param name="pi_Kind"></param>
        /// <param name="pdt_Rb4Indoors"></param>
        /// <returns></returns>
        public int Count_MultiRb_RealIndoorNos(int pi_HrFlag, int pi_Kind, DataTable pdt_Rb4Indoors)
        {
            int li_Rtn = 0;
            // Any other pi_HrFlag returns 0 without scanning.
            if (pi_HrFlag == 1)
            {
                for (int j = 0; j < pdt_Rb4Indoors.Rows.Count; j++)
                {
                    // Counts rows whose FutureFlag equals pi_Kind, so pi_Kind 0 counts real units
                    // and 1 counts future ones.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Rb4Indoors.Rows[j]["FutureFlag"].ToString())
                        == pi_Kind)
                    {
                        li_Rtn = li_Rtn + 1;
                    }
                }
            }

            return li_Rtn;
        }
        #endregion

    }
}

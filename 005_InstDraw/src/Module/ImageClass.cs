/*
 * Loads and caches equipment pictures and hands out icon bitmaps by state; finds the digit count,
 * decimal places and min/max limits for number boxes from preference settings; and matches indoor
 * units to multi-split outdoor ports while limiting remote-controller counts. ImageClass fills a
 * path-keyed bitmap cache in its constructor from the outdoor and indoor tables. NmTxtDigit loads
 * two lookup tables once, then each Do_DigitFormat call refreshes the values its properties
 * return. ML_PipeWireClass needs its indoor DataView set before get_Nozzle_Unit is called.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using _IndrInfo = NewVRF._IndrInfo;
using enm_ImageIcon = NewVRF.enm_ImageIcon;
using enm_Preference = NewVRF.enm_Preference;

namespace Inst_Draw.Module
{
    /// <summary>
    /// Gives out equipment icons and picture bitmaps, indexed by icon state or by file path.
    /// </summary>
    public class ImageClass
    {
        Bitmap g_ErrbitMap;
        /// <summary>
        /// Icon arrays are indexed directly by the enm_ImageIcon value or a status code, so a value
        /// at or past the array length (5, 6 or 4 here) throws IndexOutOfRangeException.
        /// </summary>
        Bitmap[] g_IndrbitMap = new Bitmap[5];
        Bitmap[] g_OutdrbitMap = new Bitmap[6];
        Bitmap[] g_OAUbitMap = new Bitmap[5];
        Bitmap[] g_DXKbitMap = new Bitmap[5];
        Bitmap[] g_DXKOAUbitMap = new Bitmap[5];
        Bitmap[] g_FtrbitMap = new Bitmap[5];
        Bitmap[] g_VRFbitMap = new Bitmap[4];
        Bitmap[] g_NetConvbitMap = new Bitmap[4];
        Bitmap[] g_SignalAmpbitMap = new Bitmap[4];
        Bitmap[] g_SignalAmpbitMapSmall = new Bitmap[4];
        Bitmap[] g_SysConbitMap = new Bitmap[4];
        Bitmap[] g_SysConLitebitMap = new Bitmap[4];
        Bitmap[] g_GroupRemotebitMap = new Bitmap[4];
        Bitmap[] g_TouchPanelbitMap = new Bitmap[4];
        Bitmap[] g_CentralConbitMap = new Bitmap[4];
        Bitmap[] g_RBunit1_bitMap = new Bitmap[4];
        Bitmap[] g_RBunit4_bitMap = new Bitmap[4];

        int g_ImageIdx;


        /// <summary>
        /// Picture cache keyed by the full path (directory prefix plus Pict_FileName), filled only
        /// in the constructor.
        /// </summary>
        Dictionary<string, Bitmap> dictImage = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Outdoor pictures are loaded before indoor ones, so if both tables name the same full
        /// path, the outdoor load is the one kept. Missing files and repeated paths are skipped.
        /// Any exception stops loading and is shown to the user, leaving only the bitmaps read so
        /// far in the cache.
        /// </summary>
        public ImageClass()
        {
            try
            {
                DataView dt = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Outdoor());
                DataView dtIndr = new DataView(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_D_Indoor());
                g_ImageIdx = 0;

                if (dt.Count > 0)
                {
                    for (int i = 0; i < dt.Count; i++)
                    {
                        DataRow dr = dt[i].Row;
                        string filepath = Common.gs_Pre_Outdoor_Image_Dir + dr["Pict_FileName"].ToString();
                        if (File.Exists(filepath) && !dictImage.ContainsKey(filepath))
                        {
                            Bitmap map = new Bitmap(filepath);
                            dictImage.Add(filepath, map);
                        }
                    }
                }
                if (dtIndr.Count > 0)
                {
                    for (int i = 0; i < dtIndr.Count; i++)
                    {
                        DataRow dr = dtIndr[i].Row;
                        string filepath = Common.gs_Pre_Indoor_Image_Dir + dr["Pict_FileName"].ToString();
                        if (File.Exists(filepath) && !dictImage.ContainsKey(filepath))
                        {
                            Bitmap map = new Bitmap(filepath);
                            dictImage.Add(filepath, map);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utils.ShowExceptionMessage(ex);
            }
        }
        #region 실내기 Image Icons
        public Bitmap get_IndrIcon(enm_ImageIcon enm)
        {
            return g_IndrbitMap[(int)enm];
        }
        /// <summary>
        /// A status of 0 uses pi_Auto as the index instead. For example, status 0 with auto 3
        /// returns element 3, while status 2 returns element 2 whatever the auto value is.
        /// </summary>
        public Bitmap get_IndrIcon(int pi_Status, int pi_Auto)
        {
            int _pos = pi_Status;
            if (pi_Status == 0) _pos = pi_Auto;
            return g_IndrbitMap[_pos];
        }
        public Bitmap get_FtrIndrIcon(enm_ImageIcon enm)
        {
            return g_FtrbitMap[(int)enm];
        }
        /// <summary>
        /// Uses the same status/auto choice as get_IndrIcon, on the filter icon array.
        /// </summary>
        public Bitmap get_FtrIndrIcon(int pi_Status, int pi_Auto)
        {
            int _pos = pi_Status;
            if (pi_Status == 0) _pos = pi_Auto;
            return g_FtrbitMap[_pos];
        }
        #endregion
        #region Image ID로 가져오기
        /// <summary>
        /// Returns null rather than throwing when the path was not cached. The key must match the
        /// cached string exactly, including its directory prefix.
        /// </summary>
        public Bitmap get_Image(string ps_ImagePath)
        {
            if (!dictImage.ContainsKey(ps_ImagePath)) return null;
            return dictImage[ps_ImagePath];
        }
        #endregion
        public void set_ImageTag(int pi_pos, string ps_ImagePath)
        {
        }

        #region 실외기 Image Icons
        public Bitmap get_OutdrIcon(enm_ImageIcon enm)
        {
            return g_OutdrbitMap[(int)enm];
        }
        #endregion
        #region 오류발생 Icons
        public Bitmap get_ErrIcon()
        {
            return g_ErrbitMap;
        }
        #endregion
        #region 실내기 OAU Image Icon
        public Bitmap get_OAUIcon(enm_ImageIcon enm)
        {
            return g_OAUbitMap[(int)enm];
        }
        /// <summary>
        /// Uses the same status/auto choice as get_IndrIcon, on the OAU icon array.
        /// </summary>
        public Bitmap get_OAUIcon(int pi_Status, int pi_Auto)
        {
            int _pos = pi_Status;
            if (pi_Status == 0) _pos = pi_Auto;
            return g_OAUbitMap[_pos];
        }
        #endregion
        #region 실내기 항온항습 Image Icons
        public Bitmap get_DXKIcon(enm_ImageIcon enm)
        {
            return g_DXKbitMap[(int)enm];
        }
        /// <summary>
        /// Uses the same status/auto choice as get_IndrIcon, on the DXK icon array.
        /// </summary>
        public Bitmap get_DXKIcon(int pi_Status, int pi_Auto)
        {
            int _pos = pi_Status;
            if (pi_Status == 0) _pos = pi_Auto;
            return g_DXKbitMap[_pos];
        }
        #endregion
        public Bitmap get_DXKOAUIcon(enm_ImageIcon enm)
        {
            return g_DXKOAUbitMap[(int)enm];
        }
        /// <summary>
        /// Uses the same status/auto choice as get_IndrIcon, on the DXK OAU icon array.
        /// </summary>
        public Bitmap get_DXKOAUIcon(int pi_Status, int pi_Auto)
        {
            int _pos = pi_Status;
            if (pi_Status == 0) _pos = pi_Auto;
            return g_DXKOAUbitMap[_pos];
        }
        #region VRF Image Icons
        public Bitmap get_VRFIcon(enm_ImageIcon enm)
        {
            return g_VRFbitMap[(int)enm];
        }
        #endregion
        #region NetConv Image Icons
        public Bitmap get_NetConvIcon(enm_ImageIcon enm)
        {
            return g_NetConvbitMap[(int)enm];
        }
        #endregion
        #region SignalAmp Image Icons
        public Bitmap get_SignalAmpIcon(enm_ImageIcon enm)
        {
            return g_SignalAmpbitMap[(int)enm];
        }
        public Bitmap get_SignalAmpIconSmall(enm_ImageIcon enm)
        {
            return g_SignalAmpbitMapSmall[(int)enm];
        }
        #endregion
        #region SysCon Image Icons
        public Bitmap get_SysConIcon(enm_ImageIcon enm)
        {
            return g_SysConbitMap[(int)enm];
        }
        public Bitmap get_SysConLiteIcon(enm_ImageIcon enm)
        {
            return g_SysConLitebitMap[(int)enm];
        }
        #endregion
        #region group Remote Image Icons
        public Bitmap get_GroupRemoteIcon(enm_ImageIcon enm)
        {
            return g_GroupRemotebitMap[(int)enm];
        }
        #endregion
        #region TouchPanel Image Icons
        public Bitmap get_TouchPanelIcon(enm_ImageIcon enm)
        {
            return g_TouchPanelbitMap[(int)enm];
        }
        #endregion
        #region CentralCon Image Icons
        public Bitmap get_CentralConIcon(enm_ImageIcon enm)
        {
            return g_CentralConbitMap[(int)enm];
        }
        public Bitmap get_RBunit1Icon(enm_ImageIcon enm)
        {
            return g_RBunit1_bitMap[(int)enm];
        }
        public Bitmap get_RBunit4Icon(enm_ImageIcon enm)
        {
            return g_RBunit4_bitMap[(int)enm];
        }
        #endregion
    }

    /// <summary>
    /// Holds the input limits (maximum length, decimal places, max and min value) for one numeric
    /// field. It refreshes them through one of the Do_DigitFormat methods and exposes them through
    /// read-only properties.
    /// </summary>
    public class NmTxtDigit
    {
        /// <summary>
        /// These four values are not reset between calls. If a lookup finds no row, the values from
        /// the previous call stay in place, or 0 before any call.
        /// </summary>
        int g_MaxLength;
        int g_decimalDigit;
        DataTable g_dtDigit;
        DataTable g_dtMaxMin;

        decimal g_maxVal;
        decimal g_minVal;

        /// <summary>
        /// The digit table is keyed by (PrefKind, Unit_CD) and the max/min table by (xIndex,
        /// Unit_CD, SubUnit_CD). The Rows.Find calls below rely on these keys.
        /// </summary>
        public NmTxtDigit(int DispNo, int GroupNO)
        {
            g_dtDigit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable();
            g_dtDigit.PrimaryKey = new DataColumn[] { g_dtDigit.Columns["PrefKind"], g_dtDigit.Columns["Unit_CD"] };

            g_dtMaxMin = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_DigitTable(DispNo, GroupNO);
            g_dtMaxMin.PrimaryKey = new DataColumn[] { g_dtMaxMin.Columns["xIndex"], g_dtMaxMin.Columns["Unit_CD"], g_dtMaxMin.Columns["SubUnit_CD"] };
        }
        public void Do_DigitFormat(enm_Preference pm_prf, int pi_Subprf, int pi_Idx)
        {
            /// Product_PAC에 화면에 설정된 자릿수 가져오기
            int prf = (int)pm_prf;                             // 설정사항의 매트릭스 위치
            int Unit_CD = 0;                                   // 전출력제어 화면의 설정값
            // If the preference table has no column for this setting, Unit_CD stays 0. Rows[0]
            // means the preference table must hold at least one row.
            if (Utils._dtPrefernce.Columns.Contains(Utils._strPref[(int)pm_prf]))
                Unit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[(int)pm_prf]].ToString());

            /// Product_PAC에 화면에 설정된 단위 가져오기
            int wiTmp_Unit_CD = Unit_CD;                       // 최대최소치 Unit_CD값
            int SubUnit_CD = -1;                               // 최대최소치 SubUnit_CD값
            if (pm_prf == enm_Preference.enm_Press)            // 압력 (pi_Subprf=압력Unit 1 : kPa, 2 : kgf/cm2, 3 : MPa, 4: psi)
                SubUnit_CD = pi_Subprf;
            else if (pm_prf == enm_Preference.enm_Airflow)     // 풍량 (pi_Subprf=FanType 1: ㎥/h, 2: 1 - CFMm, 3: 1 - CFMx100, 4: l/s, 5: l/m, 6: m3/sec, 7: cfs, 8: cfmx100, 9: cfmm  )
                SubUnit_CD = pi_Subprf;
            else if (pm_prf == enm_Preference.enm_IndoorCondition) // 실내조건 (pi_Subprf=리시버 1, 엔탈피 2 / Pref_Indoor_Condition : 리시버 0, 습도 1, 엔탈피 2, 압력 3)
            {
                // Here the setting is read from preference column ordinal 3, and that value
                // becomes both the digit unit and the sub-unit.
                if (pi_Subprf == 1)
                {
                    prf = 3;
                    Unit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][prf].ToString());
                    SubUnit_CD = Unit_CD;
                }
                else
                {
                    // Example: screen unit 1 and a column-3 value of 2 give prf 3 and Unit_CD 2,
                    // so digits come from row (3, 2) and limits from (pi_Idx, 1, 2). A screen unit
                    // other than 1 uses digit row (prf, 0) instead.
                    SubUnit_CD = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0][Utils._strPref[3]].ToString());
                    if (Unit_CD == 1) { prf = 3; Unit_CD = SubUnit_CD; }
                    else
                        Unit_CD = 0;
                }
            }
            else if (pm_prf == enm_Preference.enm_Length)      // 길이 (pi_Subprf=길이Unit 1 : mm, 2 : m, 3 : inch)
            {
                if (pi_Subprf > 0) SubUnit_CD = pi_Subprf;
            }
            else if (pm_prf == enm_Preference.enm_Temperature) //온도 (pi_Subprf=온도Unit 1 : ℃  2 : ℉)
            {
                if (pi_Subprf > 0) SubUnit_CD = pi_Subprf;
            }
            else if (pm_prf == enm_Preference.eum_Pct)         // 입력전력 (pi_Subprf=단위  W(cal)/H(btu)
            {
                // Only the digit lookup sees this override. The limits still use the screen unit
                // with sub-unit -1.
                if (pi_Subprf > 0) Unit_CD = pi_Subprf;
            }


            // Length and decimal digits come from the possibly redirected (prf, Unit_CD) pair.
            DataRow dr = g_dtDigit.Rows.Find(new object[] { prf, Unit_CD });
            if (dr != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["DecimalDigit"].ToString());
            }

            DataRow dr2 = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wiTmp_Unit_CD, SubUnit_CD });
            if (dr2 != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MinValue"].ToString());
            }
            else
            {
                // When no row matches the exact sub-unit, the row with sub-unit -1 for the same
                // field and unit is used as a fallback.
                dr2 = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wiTmp_Unit_CD, -1 });
                if (dr2 != null)
                {
                    g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MaxValue"].ToString());
                    g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MinValue"].ToString());
                }
            }
        }
        /// <summary>
        /// Always uses unit 0 and sub-unit -1, ignoring the preference screen, for fields that have
        /// no selectable unit.
        /// </summary>
        public void Do_DigitFormat_etc(enm_Preference pm_prf, int pi_Idx)
        {
            /// Product_PAC에 화면에 설정된 자릿수 가져오기
            int prf = (int)pm_prf; // 설정사항의 매트릭스 위치
            int Unit_CD = 0;    // 전출력제어 화면의 설정값
            int wiTmp_Unit_CD = Unit_CD;

            int SubUnit_CD = -1;                               // 최대최소치 SubUnit_CD값

            DataRow dr = g_dtDigit.Rows.Find(new object[] { prf, Unit_CD });
            if (dr != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["DecimalDigit"].ToString());
            }

            DataRow dr2 = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wiTmp_Unit_CD, SubUnit_CD });
            if (dr2 != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MinValue"].ToString());
            }
            else
            {
                dr2 = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wiTmp_Unit_CD, -1 });
                if (dr2 != null)
                {
                    g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MaxValue"].ToString());
                    g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MinValue"].ToString());
                }
            }
        }
        /// <summary>
        /// Uses the unit the caller passes instead of reading preferences. This method has no
        /// sub-unit fallback: limits come only from the (pi_Idx, unit, -1) row.
        /// </summary>
        public void Do_DigitFormatUserDefault(enm_Preference pm_prf, int wi_Unit_CD, int pi_Idx)
        {
            /// Product_PAC에 화면에 설정된 자릿수 가져오기
            int prf = (int)pm_prf; // 설정사항의 매트릭스 위치
            int Unit_CD = wi_Unit_CD;    // 전출력제어 화면의 설정값
            int wiTmp_Unit_CD = Unit_CD;

            int SubUnit_CD = -1;                               // 최대최소치 SubUnit_CD값

            DataRow dr = g_dtDigit.Rows.Find(new object[] { prf, wi_Unit_CD });
            if (dr != null)
            {
                g_MaxLength = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["xLength"].ToString());
                g_decimalDigit = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dr["DecimalDigit"].ToString());
            }
            DataRow dr2 = g_dtMaxMin.Rows.Find(new object[] { pi_Idx, wiTmp_Unit_CD, SubUnit_CD });
            if (dr2 != null)
            {
                g_maxVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MaxValue"].ToString());
                g_minVal = (decimal)ClsSTC_GLB.STC_GLB.Cnvrt_Double(dr2["MinValue"].ToString());
            }
        }
        public int MaxLength
        {
            get { return g_MaxLength; }
        }
        public int decimalDigit
        {
            get { return g_decimalDigit; }
        }
        public decimal maxVal
        {
            get { return g_maxVal; }
        }
        public decimal minVal
        {
            get { return g_minVal; }
        }
    }
    /// <summary>
    /// Assigns multi-split room slots and port letters to indoor units, and caps how many remote
    /// controllers an indoor table may keep.
    /// </summary>
    public class ML_PipeWireClass
    {
        DataView g_dtViwIndr;
        /// <summary>
        /// Number of room-slot column pairs (INDR_ModelCD_R1..R6 and Port_R1..R6) checked in the
        /// combination row.
        /// </summary>
        int gi_MxIndooNos = 6;

        public DataView DataViewIndoor
        {
            set { g_dtViwIndr = value; }
        }

        /// <summary>
        /// Only the first combination row for the current outdoor model and position is used. Each
        /// indoor unit takes the lowest-numbered slot whose model code matches its own and that no
        /// earlier unit has claimed, so two units of the same model get different slots in list
        /// order. Units with no free matching slot keep an empty name and text. If there is no
        /// combination row, the list is returned unchanged.
        /// </summary>
        public List<_IndrInfo> get_Nozzle_Unit()
        {
            List<_IndrInfo> pl_IndrList = get_INDR_InfoList();
            int wi_OdrPos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString());
            DataTable ldt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_ML_Combination(Utils._dtRowOutdoor["Outdr_Model"].ToString(), wi_OdrPos);

            if (ldt.Rows.Count > 0)
            {
                for (int i = 0; i < pl_IndrList.Count; i++)
                {
                    for (int j = 0; j < gi_MxIndooNos; j++)
                    {
                        string INDR_ModelCD = "INDR_ModelCD_R" + (j + 1).ToString();
                        string Port_R = "Port_R" + (j + 1).ToString();

                        if (ldt.Rows[0][INDR_ModelCD].ToString() == pl_IndrList[i].INDR_Model && !alreadyUseThisRoom((j + 1), pl_IndrList))
                        {
                            _IndrInfo lo_IndrInfo = pl_IndrList[i];

                            lo_IndrInfo.IndoorName = (j + 1).ToString();
                            // The port number plus 64 is converted to bytes, and the first byte is
                            // read as ASCII. On a little-endian machine that byte is the low byte,
                            // so port 1 gives 65, which is "A".
                            Byte[] buffer = BitConverter.GetBytes(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ldt.Rows[0][Port_R].ToString()) + 64);
                            lo_IndrInfo.text = System.Text.Encoding.ASCII.GetString(buffer, 0, 1);

                            // The entry was copied into a local and edited there, so it is written
                            // back to make the change stay in the list.
                            pl_IndrList[i] = lo_IndrInfo;

                            break;
                        }
                    }
                }
            }

            return pl_IndrList;
        }
        /// <summary>
        /// Builds one entry for each indoor view row that has an ML spec; rows with no spec are
        /// skipped. index is the view position plus one, so a skipped row leaves a gap in the
        /// numbering. Names and text start empty so that alreadyUseThisRoom treats every slot as
        /// free at first.
        /// </summary>
        private List<_IndrInfo> get_INDR_InfoList()
        {
            List<_IndrInfo> pl_IndrList = new List<_IndrInfo>();

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataTable ldt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorSpec_S(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_dtViwIndr[i]["INDR_Model"].ToString()), "ML");
                if (ldt.Rows.Count > 0)
                {
                    _IndrInfo lo_IndrInfo = default(_IndrInfo);

                    lo_IndrInfo.index = (i + 1);
                    lo_IndrInfo.INDR_Model = ldt.Rows[0]["INDR_ModelCD"].ToString();

                    lo_IndrInfo.INDR_Index = g_dtViwIndr[i]["INDR_Index"].ToString();
                    lo_IndrInfo.text = "";
                    lo_IndrInfo.IndoorName = "";

                    pl_IndrList.Add(lo_IndrInfo);
                }
            }

            return pl_IndrList;
        }

        /// <summary>
        /// A slot counts as used when any entry's IndoorName equals its number as text.
        /// </summary>
        private bool alreadyUseThisRoom(int rmNo, List<_IndrInfo> pl_IndrList)
        {
            bool pb_used = false;

            for (int i = 0; i < pl_IndrList.Count; i++)
            {
                if (pl_IndrList[i].IndoorName == rmNo.ToString())
                {
                    pb_used = true;
                    break;
                }
            }

            return pb_used;
        }
        /// <summary>
        /// Counts set remote controllers in row order, RC1 before RC2, and keeps only the first
        /// pi_MxNos. Example with pi_MxNos 2: a row with RC1 and RC2 set counts 2. If the next
        /// row's RC1 raises the count to 3, both its types are cleared, and every later row is
        /// cleared by the first check. If RC2 is the one that passes the limit, only RC2 is
        /// cleared. The table is edited in place.
        /// </summary>
        public void Control_RemoConNos(int pi_MxNos, ref DataTable pdt_Indoor)
        {
            int wiCnt = 0;
            for (int i = 0; i < pdt_Indoor.Rows.Count; i++)
            {
                if (wiCnt > pi_MxNos)
                {
                    pdt_Indoor.Rows[i]["RC1_Type"] = 0;
                    pdt_Indoor.Rows[i]["RC2_Type"] = 0;

                    continue;
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["RC1_Type"].ToString()) > 0)
                {
                    wiCnt++;
                }

                if (wiCnt > pi_MxNos)
                {
                    pdt_Indoor.Rows[i]["RC1_Type"] = 0;
                    pdt_Indoor.Rows[i]["RC2_Type"] = 0;

                    continue;
                }

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdt_Indoor.Rows[i]["RC2_Type"].ToString()) > 0)
                {
                    wiCnt++;
                }

                if (wiCnt > pi_MxNos)
                {
                    pdt_Indoor.Rows[i]["RC2_Type"] = 0;
                    continue;
                }
            }
        }
    }

}

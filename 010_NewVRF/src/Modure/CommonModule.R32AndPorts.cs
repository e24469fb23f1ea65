/*
 * Shared helpers for a refrigerant piping design tool, covering several jobs: outdoor-unit
 * piping-length checks against master condition rows, pipe-size upgrade lookup, captions for form
 * controls, refrigerant resolution, R32 safety-option validation, altitude limits, leak amount, a
 * release list read from XML, port merge ranges and shut valve placement. Most of them read master
 * data through ClsSTC_GLB.STC_GLB.mgo_Dba and keep cross-call state in static Utils fields.
 * SystemRef writes Utils._Refrigerant, and LeakAmountP reads it, so the leak amount uses whichever
 * refrigerant was resolved last. Error codes from Check_R32Option and Check_ShutValvePlacement
 * become display text through get_R32OptnErrMessage.
 */
using System.Data;
using System.Linq;

namespace NewVRF.Modure
{    
    public partial class CommonModule
    {

        /// <summary>
        /// Unit helper used by Halt for the altitude format and by LeakAmountP for the length
        /// conversion.
        /// </summary>
        private UnitConversion UC = new UnitConversion();
        private DataAccessIF_Class DIF = new DataAccessIF_Class();
        private string gs_pathImage = @"Image";  //イメージファイル格納フォルダ


        #region ***共通関数****

        /// <summary>
        /// Returns -1 when the outdoor type is not AirToWater. Returns 0 when it is AirToWater but
        /// either PipeInFlg is not 1 or no limit is reached. Returns 1 when ActPLength reaches the
        /// SP_Shutoff150 Length1, or when ActPLength minus pd_PPLngth_Outr2SP reaches the
        /// SP_Indr_Max Length1. Example: ActPLength 120 against a first limit of 150 fails, but
        /// with pd_PPLngth_Outr2SP 20 and a second limit of 90, 100 &gt;= 90 gives 1.
        /// </summary>
        public int Indoor_SP_Condition(System.Data.DataRow pdtRowOutdoor, double pd_PPLngth_Outr2SP)
        {
            DataAccess_Class clsDA = new DataAccess_Class();
            UnitConversion Cls_UC = new UnitConversion();

            int iRtn = -1;
            if (clsDA.Get_V3TypeFlag(pdtRowOutdoor["Outdr_Type"].ToString()) == (int)enm_V3TypeFlag.AirToWater)
            {
                iRtn = 0; //適用対象外はHyVでは0を返す。(1=条件を満たしている、-1 = importセクションがない: 差し替え元が -1で判定)
                
                //適用対象の場合は「MasterSelectedPipingCondition」テーブルから参照する
                //それぞれ「ShutValveFlg、 SP_EndLngth」と比較チェック
                //「ShutValveFlg」がTrueの場合と、「SP_EndLngth」が「実管長 - 室外機-HPシャットオフバルブ間管長」が上回った場合に-1
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["PipeInFlg"].ToString()) == 1)
                {

                    // A missing master row for either condition leaves that check unmet rather
                    // than failing.
                    System.Data.DataTable dtType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enmSetPpCondition.SP_Shutoff150);
                    if (dtType.Rows.Count > 0)
                    {
                        double d150hpMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtType.Rows[0]["Length1"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString()) >= d150hpMax)
                        {
                            iRtn = 1;
                        }
                    }
                    // The second condition is evaluated only when the first one did not already
                    // give 1.
                    if (iRtn == 0)
                    {
                        dtType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enmSetPpCondition.SP_Indr_Max);
                        if (dtType.Rows.Count > 0)
                        {
                            double doutdrRealPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtType.Rows[0]["Length1"].ToString());
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString()) - pd_PPLngth_Outr2SP >= doutdrRealPLength)
                            {
                                iRtn = 1;
                            }
                        }
                    }
                }
            }

            return iRtn;
        }

        /// <summary>
        /// Returns -1 unless the outdoor type is AirToWater, CoolOnly or CHSeparate, and 0 for
        /// those types unless PipeInFlg is 1 and the length limit is exceeded, in which case it
        /// returns 1. AirToWater compares against BK150_CoolOnlySetting with &gt;=, while the other
        /// two types compare against BK_IndrMax with a strict &gt;.
        /// </summary>
        public int Outdoor_BK_Condition(System.Data.DataRow pdtRowOutdoor)
        {
            DataAccess_Class clsDA = new DataAccess_Class();
            UnitConversion Cls_UC = new UnitConversion();

            int iRtn = -1;
            int V3TypeFlag = clsDA.Get_V3TypeFlag(pdtRowOutdoor["Outdr_Type"].ToString());
            if (V3TypeFlag == (int)enm_V3TypeFlag.AirToWater || V3TypeFlag == (int)enm_V3TypeFlag.CoolOnly || V3TypeFlag == (int)enm_V3TypeFlag.CHSeparate)
            {
                iRtn = 0; //適用対象外はHyVでは0を返す。(1=条件を満たしている、-1 = import/Bocセクションがない: 差し替え元が -1で判定)

                //適用対象の場合は「MasterSelectedPipingCondition」テーブルから参照する
                //それぞれ「ShutValveFlg、 BK_Length」と比較チェック
                //「ShutValveFlg」がTrueの場合と、「BK_Length」が「実管長」を下回った場合に-1
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, pdtRowOutdoor["PipeInFlg"].ToString()) == 1)
                {
                    System.Data.DataTable dtType;
                    //室外機タイプ別に抽出条件切替
                    if (V3TypeFlag == (int)enm_V3TypeFlag.AirToWater) //Hyper-Tシリーズ
                    {
                        dtType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enmSetPpCondition.BK150_CoolOnlySetting);
                        if (dtType.Rows.Count > 0)
                        {
                            double d150hpMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtType.Rows[0]["Length1"].ToString());
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString()) >= d150hpMax)
                            {
                                iRtn = 1;
                            }
                        }
                    }
                    else
                    {
                        dtType = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn((int)enmSetPpCondition.BK_IndrMax); //冷房専用/CH分離/冷房専用V3
                        if (dtType.Rows.Count > 0)
                        {
                            double doutdrRealPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtType.Rows[0]["Length1"].ToString());
                            // Strictly greater, so an ActPLength exactly equal to Length1 stays 0
                            // here, although the equal case gives 1 in the AirToWater branch.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pdtRowOutdoor["ActPLength"].ToString()) > doutdrRealPLength)
                            {
                                iRtn = 1;
                            }
                        }
                    }


                }
            }

            return iRtn;
        }

        /// <summary>
        /// Takes only the first row of the outdoor view for the given index; with no matching row
        /// the result is 0 and no type lookup is made.
        /// </summary>
        public int get_CHFlag_OutdrMemorry(string ps_OtdrIdx)
        {
            DataAccess_Class clsDA = new DataAccess_Class();
            int iRrv = 0;

            System.Data.DataView dtwOut = MakeDtView_Outdoor(ps_OtdrIdx);
            if (dtwOut.Count > 0)
            {
                iRrv = clsDA.Get_OutdoorType_CHFlag(dtwOut[0]["Outdr_Type"].ToString());
            }
            return iRrv;
        }

        /// <summary>
        /// All out values are reset first, so callers get empty strings and zeros whenever no
        /// upgrade applies. The upgrade applies only for pipe type "C" when Indoor_SP_Condition
        /// returns 1 for the global Utils._dtRowOutdoor, not for a row passed in. The result is
        /// true only when the gas condition column is non-empty; the SP model outs can be set even
        /// when the result is false.
        /// </summary>
        public bool PipeC_SizeUp_atCondition1 (string ps_PpType, System.Data.DataRow PipeSize_C, out string ps_Dia_Gas, out string ps_Dia_Liquid, out double pd_Diamm_Gas, out double pd_Diamm_Liquid, out string ps_SPModel, double pd_PPLngth_Outr2SP){
            bool bRtn = false;

            ps_Dia_Gas = "";
            ps_Dia_Liquid = "";
            pd_Diamm_Gas = 0;
            pd_Diamm_Liquid = 0;
            ps_SPModel = "";

            if (ps_PpType == "C" && Indoor_SP_Condition(Utils._dtRowOutdoor, pd_PPLngth_Outr2SP) == 1)
            {
                if (PipeSize_C["PPDia_Gas_Cndtn1"].ToString() != "")
                {
                    // With the inch preference the display strings come from the _ft columns as
                    // stored; otherwise they come from the mm columns with the local decimal
                    // separator.
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)enmPPdia.inch)
                    {
                        ps_Dia_Gas = PipeSize_C["PPDia_Gas_Cndtn1_ft"].ToString();
                        ps_Dia_Liquid = PipeSize_C["PPDia_Liquid_Cndtn1_ft"].ToString();
                    }
                    else
                    {
                        ps_Dia_Gas = Utils.ConvertLocalDecimalSeparator(PipeSize_C["PPDia_Gas_Cndtn1"].ToString());
                        ps_Dia_Liquid = Utils.ConvertLocalDecimalSeparator(PipeSize_C["PPDia_Liquid_Cndtn1"].ToString());
                    }

                    // The numeric diameters are always taken from the mm columns and rounded to
                    // two places, whatever display unit is chosen above.
                    string ssPipeLquid = Utils.ConvertLocalDecimalSeparator(PipeSize_C["PPDia_Gas_Cndtn1"].ToString());
                    pd_Diamm_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(ssPipeLquid), 2);
                    pd_Diamm_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(PipeSize_C["PPDia_Liquid_Cndtn1"].ToString())), 2);

                    bRtn = true;
                }
                if (PipeSize_C["SP_UpModel_G_Cndtn1"].ToString() != "")
                {
                    ps_SPModel = PipeSize_C["SP_UpModel_G_Cndtn1"].ToString();
                }
                // For this brand a non-empty F-column model replaces the G-column model; an empty
                // F column keeps the G value.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)enmBrand.Pelvitia)
                {
                    if (PipeSize_C["SP_UpModel_F_Cndtn1"].ToString() != "")
                    {
                        ps_SPModel = PipeSize_C["SP_UpModel_F_Cndtn1"].ToString();
                    }
                }
                 
            }

            return bRtn;
        }

        /// <summary>
        /// The passed control first gets the general caption, looked up with control type 0 and
        /// control number 1. Every descendant is then keyed by its runtime class name mapped onto
        /// enm_Control plus one and by a number derived from its own name. Enum.Parse throws when a
        /// class name is not an enm_Control member. A child keeps its text unless its type sorts
        /// before TabPage, is not Unknown, its number is above zero and a caption exists.
        /// </summary>
        public void DispCaps(System.Windows.Forms.Control c, enm_DispNo d)
        {
            int enmControlType = 0;
            int iStandard = 1;
            int iControlNo = 1;
            int iDispNo = (int)d;
            string buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(iDispNo, enmControlType, iStandard, iControlNo);

            //----------- 汎用Caption -------------
            if (buff != string.Empty)
            {
                c.Text = buff;
            }

            //----------- 精密Caption -------------
            //子コントロールへ下りてゆく。
            foreach (System.Windows.Forms.Control childControl in Utils.GetAllControls(c))
            {
                enmControlType = (int)System.Enum.Parse(typeof(NewVRF.enm_Control), childControl.GetType().Name) + 1;
                iControlNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils.getNumeric(childControl.Name));
                buff = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(iDispNo, enmControlType, iStandard, iControlNo);
                if (enmControlType < (int)enm_Control.TabPage && enmControlType != (int)enm_Control.Unknown && iControlNo > 0 && buff != string.Empty)
                {
                    childControl.Text = buff;
                }
            }
        }

        /// <summary>
        /// Looks up the outdoor row by index in a copy of the first outdoor table. With no row, the
        /// current Utils._Refrigerant is returned and left unchanged. Otherwise only "R32" maps to
        /// R32, while empty, "R410A" and any other value map to R410A, and the result is stored
        /// back into Utils._Refrigerant.
        /// </summary>
        public string SystemRef(int pi_Outdr_Index)
        {
            string ls_RefKind = Utils._Refrigerant;
            string ls_WhereOne = string.Format("Outdr_Index = {0}", pi_Outdr_Index);
            System.Data.DataRow[] ldtRow1;
            ldtRow1 = Utils._dstOutdoor.Tables[0].Copy().Select(ls_WhereOne);

            if (ldtRow1.Length == 0)
                return ls_RefKind;
            else
            {
                switch (ldtRow1[0]["Refrigerant"].ToString())
                {
                    case "R32": ls_RefKind = "R32"; break;
                    case "":
                    case "R410A": ls_RefKind = "R410A"; break;
                    default: ls_RefKind = "R410A"; break;
                }
            }

            Utils._Refrigerant = ls_RefKind;
            return ls_RefKind;
        }

        /// <summary>
        /// 使用可否は別途チェック
        /// </summary>
        /// <returns>-88:冷媒R410A
        /// -87:R32で対象外
        /// -86:エキパンが複数
        /// -85:遮断弁が複数
        /// -84:遮断弁にエキパン未設置
        /// -83:センサが複数
        /// -81:センサ個数上限
        /// -80:遮断弁に漏洩警告システム未取付</returns>
        public System.Collections.Generic.List<int> Check_R32Option(System.Data.DataTable pdt_Optn, string ps_Ref, string ps_Model, int indr_model = -1)
        {
            // Collects error codes for the options of one unit. R410A units may not carry ExpKit,
            // LeakSensor or ShutValve rows. Under R32 an option kind barred by
            // CannotUseExtPSUWithR32 is flagged. More than one expansion kit or shut valve is an
            // error, and sensor counts are checked after the loop.
            DataAccess_Class clsDA = new DataAccess_Class();
            System.Collections.Generic.List<int> ret = new System.Collections.Generic.List<int>();
            // Null or empty option tables produce an empty list, so no special check runs at all.
            if (pdt_Optn == null || pdt_Optn.Rows.Count == 0) return ret;
            bool flagClaudeBind = false;
            bool flagLeakWarnning = false;
            bool flagShoutValve = false;
            int totalSensorNumber = 0;

            //R32では、漏洩警告システムが必要（センサ設置が必要）
            foreach (DataRow rowData in pdt_Optn.Rows)
            {
                // The lookup depends only on indr_model, so it gives the same answer on every row;
                // with the default -1 it is queried as the string "-1". A count of exactly 1
                // counts as a built-in leak warning.
                if (1 == ClsSTC_GLB.STC_GLB.mgo_Dba.GetIndoorWithGasSensorCount(new System.Collections.Generic.List<string> { string.Format("{0}", indr_model) }))
                {
                    flagLeakWarnning = true;
                }
                int k = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rowData["Optn_Kind"].ToString());
                int v = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rowData["Nos"].ToString());
                enm_R32Safe enmR32Safe = clsDA.get_R32OptionKind(k);
                // For R410A these kinds are flagged even when Nos is 0, because this check comes
                // before the quantity test.
                if (ps_Ref == "R410A")
                {
                    switch (enmR32Safe)
                    {
                        case enm_R32Safe.ExpKit:
                        case enm_R32Safe.LeakSensor:
                        case enm_R32Safe.ShutValve:
                            ret.Add((int)enmErrorCheckSpecial.Option_Init); break;
                        default: break;
                    }
                }
                //AE200/AE50に対応したR32OPは、R32仕様限定
                if (ps_Ref == "R32" && clsDA.CannotUseExtPSUWithR32(k))
                {
                    ret.Add((int)enmErrorCheckSpecial.AE_Err_NoSupport);
                }

                // Rows with zero quantity add nothing to the kit, valve or sensor state.
                if (0 != v)
                {
                    switch (enmR32Safe)
                    {
                        case enm_R32Safe.ExpKit: //２個以上ならエラー
                            // An error is raised if a second kit row appears or a single row has
                            // Nos above 1; for example, rows with Nos 1 and 1 raise it on the
                            // second row.
                            if (flagClaudeBind || 1 < v) ret.Add((int)enmErrorCheckSpecial.ExpantionValue_Init);
                            flagClaudeBind = true; break;
                        case enm_R32Safe.LeakSensor:
                            // Sensors are summed over all rows, so two rows of 3 give 6, which
                            // later exceeds the limit of 5.
                            totalSensorNumber += v;
                            flagLeakWarnning = true;
                            break;
                        case enm_R32Safe.ShutValve:
                            if (flagShoutValve || 1 < v) ret.Add((int)enmErrorCheckSpecial.ShutValue_Sensor);
                            flagShoutValve = true; break;
                        default: break;
                    }
                }
            }

            /* 特別チェック */
            if (flagShoutValve && !flagLeakWarnning) ret.Add((int)enmErrorCheckSpecial.LeakSensorDependOnBP);
            // Without an expansion kit, any shut valve is an error and more than one sensor is an
            // error. The limit of 5 sensors applies either way, so 6 sensors without a kit give
            // both sensor codes.
            if (!flagClaudeBind)
            {
                if (flagShoutValve) ret.Add((int)enmErrorCheckSpecial.ShutValue_Charger);
                if (1 < totalSensorNumber) ret.Add((int)enmErrorCheckSpecial.MuitipleSensor_1Unit);
            }
            if (5 < totalSensorNumber) ret.Add((int)enmErrorCheckSpecial.OverSensor_All);
            // Per-row checks can add the same code several times, so duplicates are removed before
            // returning.
            return ret.Distinct().ToList();
        }

        /// <summary>
        /// エラーメッセージの作成
        /// </summary>
        public string get_R32OptnErrMessage(int pi_ErrNo)
        {
            // Maps each error code to a language-table display number; unknown codes return an
            // empty string without a lookup. The shut valve placement codes come from
            // Check_ShutValvePlacement and are not produced by Check_R32Option.
            int dispNo = 0;
            string ret = string.Empty;
            switch (pi_ErrNo)
            {
                case (int)enmErrorCheckSpecial.Option_Init: dispNo = 3160; break;
                case (int)enmErrorCheckSpecial.AE_Err_NoSupport: dispNo = 3161; break;
                case (int)enmErrorCheckSpecial.ExpantionValue_Init: dispNo = 3162; break;
                case (int)enmErrorCheckSpecial.ShutValue_Sensor: dispNo = 3163; break;
                case (int)enmErrorCheckSpecial.ShutValue_Charger: dispNo = 3164; break;
                case (int)enmErrorCheckSpecial.MuitipleSensor_1Unit: dispNo = 3165; break;
                case (int)enmErrorCheckSpecial.NoMachineSensor_Unit: dispNo = 3166; break;
                case (int)enmErrorCheckSpecial.OverSensor_All: dispNo = 3167; break;
                case (int)enmErrorCheckSpecial.LeakSensorDependOnBP: dispNo = 3098; break;
                case (int)enmErrorCheckSpecial.ShutValveSetIndr_Init: dispNo = 3446; break;
                case (int)enmErrorCheckSpecial.ShutValveSetMstr_Init: dispNo = 3445; break;
                default: break;
            }
            if (dispNo != 0)
                ret = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(dispNo);
            return ret;
        }

        /// <summary>
        /// 代替外気の有無
        /// </summary>
        public bool ExtAF()
        {
            // True whenever the altitude master table exists and has at least one row.
            bool bRst = false;

            System.Data.DataTable dtResult = null;
            dtResult = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Altitude();
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                bRst = true;
            }

            return bRst;
        }

        /// <summary>
        /// データベースから標高最大値を取得する
        /// </summary>
        public double Halt(double pd_Halt)
        {
            // Returns the input unchanged when the altitude table is empty or missing.
            System.Data.DataTable dtResult = null;
            dtResult = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Altitude();
            if (dtResult == null || dtResult.Rows.Count == 0)
            {
                return pd_Halt;
            }
            string sDis = UC.formatDegit(enm_Preference.enm_Altitude, 0); //桁数

            //標高Max値の取得
            try
            {
                // The Halt column is unboxed as float, so another stored type throws, is logged,
                // and falls through to return the input.
                double dHaltMax = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dtResult.AsEnumerable().Max(row => (float)row["Halt"]).ToString());
                // The input is formatted with the altitude digit format before comparing. If that
                // format drops decimals, an input of 2000.3 against a maximum of 2000 returns
                // 2000.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(pd_Halt.ToString(sDis)) == dHaltMax)
                {
                    //代替外気なしの場合　テーブル内のデフォルト値を使用する
                    return dHaltMax;
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine("Halt: {0}", err.Message.ToString());
            }

            return pd_Halt;
        }

        /// <summary>
        /// Sums liquid, gas and discharge leak factors for the current Utils._Refrigerant, each
        /// multiplied by the same converted length. Example: factors 0.05, 0.1 and 0 over 10
        /// converted units give 1.5.
        /// </summary>
        public double LeakAmountP(_PipeDia ps_PipeDia, double pd_len, int outdr_type)
        {
            /* 単位変換 */
            double l_LeakAmountP = 0;
            l_LeakAmountP += ClsSTC_GLB.STC_GLB.mgo_Dba.LeakPLen(Utils._Refrigerant, ps_PipeDia.Dia_Liquid, outdr_type) * UC.CnvertStd2mLemgth(pd_len);
            l_LeakAmountP += ClsSTC_GLB.STC_GLB.mgo_Dba.LeakPLen(Utils._Refrigerant, ps_PipeDia.Dia_Gas, outdr_type) * UC.CnvertStd2mLemgth(pd_len);
            l_LeakAmountP += ClsSTC_GLB.STC_GLB.mgo_Dba.LeakPLen(Utils._Refrigerant, ps_PipeDia.Dia_Discharge, outdr_type) * UC.CnvertStd2mLemgth(pd_len);
            return l_LeakAmountP;
        }

        public string[][] InterRelVers()
        {
            string[][] ret = null;
            System.Collections.Generic.List<string[]> retlist = new System.Collections.Generic.List<string[]>();

            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            // With no resolver, external entities and DTD references in the file are not fetched.
            xd.XmlResolver = null;
            string strPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "internal.key");
            // Returns null, not an empty array, when internal.key is missing from the startup
            // folder.
            if (!System.IO.File.Exists(strPath))
            {
                return ret;
            }

            try
            {
                xd.Load(strPath);
                System.Xml.XmlNode itemRoot = xd.DocumentElement;
                // A root element with any other name yields null.
                if (itemRoot.Name != "InternalUpdates")
                {
                    return ret;
                }
                // Each Release element becomes a pair of Destination text and Version text.
                foreach (System.Xml.XmlNode infoItemRoot in itemRoot.SelectNodes("Release"))
                {
                    retlist.Add(
                    new string[]{
                        infoItemRoot["Destination"].InnerText,
                        infoItemRoot["Version"].InnerText}
                    );
                }
                // With no Release elements the result stays null.
                if (retlist.Count != 0)
                {
                    ret = retlist.ToArray();
                }
            }
            catch (System.Exception err)
            {
                System.Console.WriteLine("InterRelVer: {0}", err.Message.ToString());
                return ret;
            }

            return ret;
        }

        public static System.Data.DataTable Make_MaxReleasableList_Datatbl()
        {
            // Builds an empty table with twelve typed columns for callers to fill; the refrigerant
            // capacity column is a string, not a number.
            System.Data.DataTable dt = new System.Data.DataTable
            {
                Columns ={
                    {"SeriesSeq", typeof(int)},
                    {"DispOrder", typeof(int)},
                    {"ShutOffCnectOrder", typeof(int)},
                    {"Outdr_Index", typeof(int)},
                    {"Series", typeof(string)},
                    {"Outdr_UName", typeof(string)},
                    {"ShutOffID", typeof(int)},
                    {"OPnName",typeof(string)},
                    {"CnectOrder", typeof(int)},
                    {"INDR_Name", typeof(string)},
                    {"Max_Refrigerant_Capacity", typeof(string)},
                    {"Note", typeof(string)}
                }
            };
            return dt;
        }

        /// <summary>
        /// ポートマージのための、連続したレンジを適用できるか。
        /// </summary>
        public bool IsSupportedPortMerge(double[] pd_Capas)
        {
            // Accepts either a 2-port or a 4-port range and discards the range itself.
            double[] dummy;
            return IsSupportedPortMerge(pd_Capas, 2, out dummy) ||
                IsSupportedPortMerge(pd_Capas, 4, out dummy);
        }

        /// <summary>
        /// The start slot is index 2 for 2 ports and index 3 for 4 ports; any other port count
        /// returns false. The start must be above zero, and the range ends at the first later value
        /// above zero. Example: [0,0,5.6,0,9.0] with 2 ports gives [5.6, 9.0], but with 4 ports
        /// index 3 holds 0, so false. The range array stays {0, 0} whenever the result is false.
        /// </summary>
        public bool IsSupportedPortMerge(double[] pd_Capas, int pi_PortNos, out double[] pd_CapaRange)
        {
            pd_CapaRange = new double[2];
            bool ret = false;
            int iArrayStart = 0;
            switch (pi_PortNos)
            {
                case 2: iArrayStart = 2; break;
                case 4: iArrayStart = 3; break;
                default:
                    return ret;
            }
            if (pd_Capas.Length <= iArrayStart || !(pd_Capas[iArrayStart] > 0)) return ret;
            for (int i = iArrayStart + 1; i < pd_Capas.Length; i++)
            {
                if (pd_Capas[i] > 0)
                {
                    pd_CapaRange[0] = pd_Capas[iArrayStart];
                    pd_CapaRange[1] = pd_Capas[i];
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 遮断弁の設置箇所。
        /// </summary>
        /// <param name="pl_IndoorIndex">子機含む</param>
        public int Check_ShutValvePlacement(
            int pi_Shut_Off_Valve_Kind, int pi_HrFlag,
            System.Collections.Generic.List<int> pl_IndoorIndex, CustomTool.RBPipeUnit[] p_RbUnit)
        {
            // Returns 0 when placement is valid. For the IndrBoard kind, the first listed unit
            // with RBinfo other than 1 and RbModel other than -1 stops the scan with the indoor
            // code; every index must lie within p_RbUnit. For any other kind, the master code is
            // returned only when pi_HrFlag is 1.
            int iErrNo = 0;
            if (pi_Shut_Off_Valve_Kind == (int)enmMaxReleasableCnt.IndrBoard)
            {
                //遮断弁の設置が室内基板の場合
                foreach (int index in pl_IndoorIndex)
                {
                    if (p_RbUnit[index].RBinfo != 1 && p_RbUnit[index].RbModel != -1)
                    {
                        iErrNo = (int)enmErrorCheckSpecial.ShutValveSetIndr_Init;
                        break;
                    }
                }
            }
            else
            {
                //マスターだろうが、設置箇所は子機のみ
                if (pi_HrFlag != 1) return iErrNo;
                iErrNo = (int)enmErrorCheckSpecial.ShutValveSetMstr_Init;
            }
            return iErrNo;
        }

        /// <summary>
        /// Stores the dry/wet selection in static Utils fields, where it stays visible to every
        /// caller until reset_DryWet_Para clears it.
        /// </summary>
        public void set_DryWet_Para(string ps_DW_Series, string ps_DW_OutDR_Model, string _DW_HC_Kind)
        {
            Utils._DW_Series = ps_DW_Series;
            Utils._DW_OutDR_Model = ps_DW_OutDR_Model;
            Utils._DW_HC_Kind = _DW_HC_Kind;
        }
        public void reset_DryWet_Para()
        {
            // Clearing sets empty strings rather than null.
            Utils._DW_Series = "";
            Utils._DW_OutDR_Model = "";
            Utils._DW_HC_Kind = "";
        }
        #endregion
    }
}

/*
 * Decides whether refrigerant pipe sizes must be enlarged, and writes the chosen pipe-B sizes into
 * shared static fields on Utils. It also holds smaller helpers for indoor-unit flags, RB
 * connection checks, model-code totals and form placement on the current display. Most pipe checks
 * read the current outdoor row in Utils._dtRowOutdoor and its type flag from Get_V3TypeFlag. They
 * then load one condition row through Get_M_SlmPP_Cndtn and compare lengths against its Length1
 * and Length2 columns. get_PipeDiaOfPipeB is the main consumer: it loads base sizes, calls
 * DoesChangeJ3L_PipeDiaB and, for one series case, RepPipeSize, then overwrites the Utils fields.
 * Callers must set Utils._dtRowOutdoor (and Utils._dtRowIndoor for RepPipeSize) before calling.
 */
using System;
using System.Data;
using System.Windows.Forms;


using System.Data.OleDb;

namespace NewVRF.Modure
{
    //*************************************
    //Modure（共通モジュール）
    //*************************************
    //
    public partial class CommonModule
    {
        /// <summary>冷房専用でない室内機の冷暖フラグとRB情報をリセットする</summary>
        /// <param name="gdt_Indoor">室内機情報</param>
        /// <param name="gdt_RBInfo">RB接続情報</param>
        public void Reset_AllCoolingIndoor(ref System.Data.DataTable gdt_Indoor, ref System.Data.DataTable gdt_RBInfo)
        {
            // Every indoor row is visited; rows that do not match the test below keep their values
            // unchanged.
            for (int i = 0; i < gdt_Indoor.Rows.Count; i++)
            {
                int iIndrType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["INDR_Type"].ToString());
                // Only rows with CHFlag 1 whose INDR_Type is not a DX-kit type are reset. For
                // example, a row with CHFlag 1 whose type Is_DxKit_Type accepts keeps its flag.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CHFlag"].ToString()) == 1 && !Is_DxKit_Type(iIndrType.ToString()))
                {
                    gdt_Indoor.Rows[i]["CHFlag"] = 0;
                    int iCnectOrder = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, gdt_Indoor.Rows[i]["CnectOrder"].ToString());
                    // The RB row is matched by the indoor row's CnectOrder. If several RB rows
                    // share that order, only the first one returned by Select is changed.
                    System.Data.DataRow[] drRb = gdt_RBInfo.Select(String.Format("CnectOrder = {0}", iCnectOrder));
                    // If no RB row has this CnectOrder, only CHFlag is cleared.
                    if (drRb.Length != 0)
                    {
                        drRb[0]["RbInfo"] = 0;
                    }
                }
            }
        }

        /// <summary>全室内機がRB4マルチ連結か判定する</summary>
        /// <param name="pdt_RbConnect">RB接続情報</param>
        /// <returns>True:全室内機がRB4マルチ連結</returns>
        public bool Is_AllIndoor_Rb4Multi_Linking(System.Data.DataTable pdt_RbConnect)
        {
            bool _isLinking = false;
            // A null table gives false rather than an exception.
            if (pdt_RbConnect == null)
            {
                return _isLinking;
            }

            int iRowCount = pdt_RbConnect.Rows.Count;
            // The check is anchored on the row with CnectOrder 1; zero or several such rows fall
            // through to false.
            System.Data.DataRow[] drRows = pdt_RbConnect.Select("CnectOrder = 1");
            if (drRows.Length == 1)
            {
                // First pattern: the anchor is RBInfo 2 with RB_Mconnect 1. Then exactly two rows
                // must carry 2/1, and every other row must be -1/0. For example, 5 rows with two
                // 2/1 rows and three -1/0 rows gives true. A sixth row with any other pair makes
                // the -1/0 count 3 instead of 4, which gives false.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRows[0]["RBInfo"].ToString()) == 2 &&
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRows[0]["RB_Mconnect"].ToString()) == 1)
                {
                    drRows = pdt_RbConnect.Select("RBInfo = 2 And RB_Mconnect = 1");
                    // This count includes the anchor row itself, so exactly one other row may be
                    // linked with it.
                    if (drRows.Length == 2)
                    {
                        drRows = pdt_RbConnect.Select("RBInfo = -1 And RB_Mconnect = 0");
                        // Comparing with the total minus 2 means no row may hold any
                        // RBInfo/RB_Mconnect pair outside the two patterns counted here.
                        if (drRows.Length == iRowCount - 2)
                        {
                            _isLinking = true;
                        }
                    }
                }
                else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRows[0]["RBInfo"].ToString()) == 2 &&
                         ClsSTC_GLB.STC_GLB.Cnvrt_int(0, drRows[0]["RB_Mconnect"].ToString()) == 0)
                {
                    // Second pattern: the anchor is RBInfo 2 with RB_Mconnect 0. All remaining
                    // rows must then be -1/0. For example, 4 rows need 3 rows of -1/0.
                    drRows = pdt_RbConnect.Select("RBInfo = -1 And RB_Mconnect = 0");
                    if (drRows.Length == iRowCount - 1)
                    {
                        _isLinking = true;
                    }
                }
            }
            return _isLinking;
        }

        /// <summary>プライマリディスプレイの作業領域サイズを取得する</summary>
        /// <returns>[0]:幅、[1]:高さ</returns>
        public int[] Get_PrimaryDisplayWorkingAreaSize()
        {
            // The working area excludes taskbars and docked bars, so it is usually smaller than
            // the screen bounds.
            return new int[] { System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height };
        }

        /// <summary>フォームが表示されているディスプレイの作業領域サイズを取得する</summary>
        /// <param name="p_Form">対象フォーム</param>
        /// <returns>[0]:幅、[1]:高さ</returns>
        public int[] Get_DisplayWorkingAreaSize(System.Windows.Forms.Form p_Form)
        {
            int[] size = new int[2];
            // Screen.FromControl picks the display holding the largest part of the form. The
            // result can therefore differ from the primary display on multi-monitor setups.
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromControl(p_Form);
            size[0] = screen.WorkingArea.Width;
            size[1] = screen.WorkingArea.Height;
            return size;
        }

        /// <summary>フォームサイズを作業領域内に収め、中央配置の位置を取得する</summary>
        /// <param name="p_Form">対象フォーム</param>
        /// <param name="p_Pos">[0]:X位置、[1]:Y位置</param>
        /// <returns>True:サイズを変更した</returns>
        public bool Get_DisplaySize(System.Windows.Forms.Form p_Form, out int[] p_Pos)
        {
            // This method writes to shared static state. Utils._frmWidth and Utils._frmHeight are
            // shrunk in place to fit the display, so later readers see the clamped size.
            bool _isChanged = false;
            p_Pos = new int[2];
            int[] size = Get_DisplayWorkingAreaSize(p_Form);
            // Each dimension is clamped on its own. The return value is true if either one was
            // reduced.
            if (Utils._frmWidth > size[0])
            {
                Utils._frmWidth = size[0];
                _isChanged = true;
            }
            if (Utils._frmHeight > size[1])
            {
                Utils._frmHeight = size[1];
                _isChanged = true;
            }
            // The offsets centre the form within the working area's size and do not include the
            // display's origin. For example, with a 1920x1040 working area and a 1280x1100 form,
            // the height is clamped to 1040 and the offsets become (320, 0).
            p_Pos[0] = (size[0] - Utils._frmWidth) / 2;
            p_Pos[1] = (size[1] - Utils._frmHeight) / 2;
            return _isChanged;
        }

        /// <summary>フォームが表示されているディスプレイの左上座標を取得する</summary>
        /// <param name="p_Form">対象フォーム</param>
        /// <returns>[0]:X、[1]:Y</returns>
        public int[] getDisplayLeftTop(System.Windows.Forms.Form p_Form)
        {
            int[] pos = new int[2];
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromControl(p_Form);
            // This uses Bounds, not WorkingArea, so it gives the display's full top-left corner in
            // virtual-screen coordinates. That corner can be negative for displays left of or
            // above the primary one.
            pos[0] = screen.Bounds.X;
            pos[1] = screen.Bounds.Y;
            return pos;
        }

        /// <summary>室内機CDの合計を計算する</summary>
        /// <param name="wdtView">室内機一覧</param>
        /// <returns>室内機CD合計</returns>
        public double Calc_TotalIndoor_ModelCD(System.Data.DataView wdtView)
        {
            double dbTotal = 0;
            // Rows are summed in the DataView's current order and filter, so only rows visible
            // through the view count. An empty view gives 0.
            for (int i = 0; i < wdtView.Count; i++)
            {
                dbTotal += ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(wdtView[i]["INDR_Model"].ToString());
            }
            return dbTotal;
        }

        /// <summary>室内機CDの合計を種別ごとの範囲で計算する</summary>
        /// <param name="pi_Kind">0:先頭2台、1:3台目以降、2:全台</param>
        /// <param name="wdtView">室内機一覧</param>
        /// <returns>室内機CD合計</returns>
        public double Calc_Total_Indoor_ModelCD_SmlML4(int pi_Kind, System.Data.DataView wdtView)
        {
            double dbTotal = 0;
            int iStart = 0;
            // The default range is the first two rows. For example, with 5 rows, kind 0 sums rows
            // 0 and 1, kind 1 sums rows 2 to 4, and kind 2 sums all five.
            int iEnd = Math.Min(2, wdtView.Count);
            // Any pi_Kind other than 1 or 2 acts like 0, using the first two rows. With fewer than
            // two rows, only the rows present are used.
            if (pi_Kind == 1)
            {
                iStart = 2;
                iEnd = wdtView.Count;
            }
            else if (pi_Kind == 2)
            {
                iStart = 0;
                iEnd = wdtView.Count;
            }
            // With two or fewer rows, kind 1 starts at or past the end, so the loop does not run
            // and the total is 0.
            for (int i = iStart; i < iEnd; i++)
            {
                dbTotal += ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(wdtView[i]["INDR_Model"].ToString());
            }
            return dbTotal;
        }

        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示</summary>
        /// <param name="ps_INDR_Model">室内ユニットモデル</param>
        /// <param name="ps_PDLngth">室内機との配管相当長</param>
        /// <param name="INDR_Index">室内機Index</param>
        /// <param name="method">ログ出力処理</param>
        /// <remarks>J3L配管サイズ変更対象</remarks>
        public bool DoesChangeJ3L_PipeDiaD(string ps_INDR_Model, string ps_PDLngth, string INDR_Index, System.Action method)
        {
            // Returns true when the indoor unit's branch pipe needs a larger size. All checks
            // require PipeInFlg 1 on the outdoor row and an outdoor type flag of 2 or 7. The two
            // flags use different condition rows and different connect-type tests.
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            bool _isExtend = false;

            //分岐管使用の場合
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) == 1)
            {
                int _iV3TypeFlg = cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
                // Any other type flag, or PipeInFlg other than 1, returns false without invoking
                // the logging callback.
                if (_iV3TypeFlg == 2 || _iV3TypeFlg == 7)
                {
                    int _iConnectType = cls_DA.Get_Indoor_SlmConFlg(ps_INDR_Model);
                    // Flag 7 accepts only connect types exactly 4 or 8. The flag 2 branch instead
                    // tests bit 2, so a connect type such as 6 qualifies there.
                    if (_iV3TypeFlg == 7)
                    {
                        if (_iConnectType == 4 || _iConnectType == 8)
                        {
                            //ログに書き込みを行う
                            method?.Invoke();

                            // The callback runs before the condition table is read. It is
                            // therefore invoked even when the table is empty or the distance key
                            // is missing and the result is false.
                            System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(15);
                            if (0 < dt.Rows.Count)
                            {
                                // Distances are keyed as "model:index". An indoor unit with no
                                // recorded outdoor-to-indoor distance is treated as not needing
                                // extension.
                                if (Utils.OutdrAndIndrDistances_J5L.ContainsKey($"{ps_INDR_Model}:{INDR_Index}"))
                                {
                                    double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                                    double dbdistanceBetweenOutdoorAndIndoor_J5L = Utils.OutdrAndIndrDistances_J5L[$"{ps_INDR_Model}:{INDR_Index}"];
                                    int iLang = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString());
                                    string ind_index = Utils._dtRowOutdoor["Outdr_Index"].ToString();
                                    Utils.WriteLog("70m（Length1）= " + dbLength1, false);
                                    Utils.WriteLog("室外機と室内機間の距離（Indr_Model:Indr_Index = " + ps_INDR_Model + ":" + INDR_Index + "） = " + dbdistanceBetweenOutdoorAndIndoor_J5L, false);
                                    // Two conditions must both hold. The outdoor-to-indoor
                                    // distance must be strictly above Length1, and the converted
                                    // branch length must be strictly above Length2. For example,
                                    // with Length1 50, distance 60, Length2 15 and a branch length
                                    // of 18, the result is true; a branch length of 15 gives
                                    // false.
                                    if (dbLength1 < dbdistanceBetweenOutdoorAndIndoor_J5L)
                                    {
                                        //室内機1台につきの配管相当長
                                        double dbPDLngth = cls_UCV.CnvertStdLemgth(ps_PDLngth);
                                        double dbLength2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length2"].ToString());
                                        Utils.WriteLog("20m（Length2）= " + dbLength2, false);
                                        Utils.WriteLog("分岐管と室内機の距離= " + dbPDLngth, false);

                                        // Equality counts as no extension, matching the "<="
                                        // written to the log.
                                        if (dbPDLngth <= dbLength2)
                                        {
                                            Utils.WriteLog("拡張なし " + dbPDLngth + " <= " + dbLength2, false);
                                        }
                                        else
                                        {
                                            Utils.WriteLog("拡張あり " + dbLength2 + " < " + dbPDLngth, false);
                                            _isExtend = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((_iConnectType & 2) == 2)
                    {
                        // The flag 2 path uses condition row 5 and only the branch length. It
                        // ignores the outdoor-to-indoor distance.
                        System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(5);
                        if (dt.Rows.Count > 0)
                        {
                            //室内機1台につきの配管相当長
                            double dbPDLngth = cls_UCV.CnvertStdLemgth(ps_PDLngth);
                            double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                            // The comparison is strict, so a branch length equal to Length1 does
                            // not extend.
                            if (dbPDLngth > dbLength1) { _isExtend = true; }
                        }
                    }
                }
            }
            return _isExtend;
        }

        private int PipeLengthInput(int indr_count)
        {
            return 0;
        }

        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示</summary>
        /// <param name="pd_PLngth">配管長</param>
        /// <param name="pi_HP">HP（室外機能力）</param>
        /// <param name="pi_ppIdx">配管サイズ変更特殊仕様の一覧KEY</param>
        /// <returns>True:拡張、False:拡張なし</returns>
        /// <remarks>J3L配管サイズ変更対象（Vシリーズ本体配管）</remarks>
        public bool DoesChangeJ3L_PipeDiaB(double pd_PLngth, int pi_HP, out int pi_ppIdx)
        {
            // Checks the main pipe-B run of the outdoor system. pi_ppIdx is 0 for a length-based
            // extension and 2 for the height-difference case. get_PipeDiaOfPipeB relies on that
            // value to change only the liquid pipe.
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            pi_ppIdx = 0;
            bool _isExtend = false;

            // Type flag 2 uses condition row 6. Flags 5, 6 and 8 use rows 7 and 8. Any other flag
            // returns false with pi_ppIdx 0.
            int _iV3TypeFlg = cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            if (_iV3TypeFlg == 2)
            {
                System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(6);
                if (dt.Rows.Count > 0)
                {
                    double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                    // For flag 2, the passed length is compared with ">=", so a length equal to
                    // Length1 already extends.
                    if (pd_PLngth >= dbLength1)
                    {
                        _isExtend = true;
                    }
                    else
                    {
                        // When pi_HP is 8, only the length test applies. Otherwise ActConnect at
                        // or above Length2 also extends. get_PipeDiaOfPipeB passes the HP summed
                        // over all outdoor combination rows, so for example 4+4 counts as 8.
                        if (pi_HP != 8)
                        {
                            double dbActConnect = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActConnect"].ToString());
                            double dbLength2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length2"].ToString());
                            if (dbActConnect >= dbLength2)
                            {
                                _isExtend = true;
                            }
                        }
                    }
                }
            }
            else if (_iV3TypeFlg == 5 || _iV3TypeFlg == 6 || _iV3TypeFlg == 8)
            {
                // In this branch, pd_PLngth is not used; the outdoor row's ActPLength is compared
                // instead.
                int iPipeInFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString());
                System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(7);
                if (dt.Rows.Count > 0)
                {
                    // The length test applies only when PipeInFlg is 1. Otherwise the method goes
                    // straight to the height-difference check.
                    if (iPipeInFlg == 1)
                    {
                        double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()) > dbLength1)
                        {
                            _isExtend = true;
                        }
                    }
                }

                // The height check runs only if the length test did not already extend, so
                // pi_ppIdx 2 is never combined with a length-based extension.
                if (!_isExtend)
                {
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(8);
                    if (dt.Rows.Count > 0)
                    {
                        double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        double dbHeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                        // The height rule needs Position 2 and a HeightDiff strictly greater than
                        // Length1 of condition row 8.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString()) == 2 &&
                            dbHeightDiff > dbLength1)
                        {
                            _isExtend = true;
                            pi_ppIdx = 2;
                        }
                    }
                }
            }

            return _isExtend;
        }
        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示する（日本用）</summary>
        /// <param name="pd_PLngth">配管長</param>
        /// <returns>True:拡張、False:拡張なし</returns>
        /// <remarks>J3L配管サイズ変更対象（Vシリーズ本体配管）</remarks>
        public bool DoesChangeJ3L_PipeDiaB_SP(double pd_PLngth)
        {
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            bool _isExtend = false;

            System.Data.DataTable dt = null;

            // This variant returns true only for type flag 2. It needs a length strictly below
            // Length1 of condition row 6 together with ActConnect of at least 100. For example,
            // Length1 90, a length of 60 and ActConnect 105 give true; a length of 90 gives false.
            if (cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 2)
            {
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(6);
                if (dt.Rows.Count > 0)
                {
                    double ldbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                    if (pd_PLngth < ldbLength1 && ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActConnect"].ToString()) >= 100)
                    {
                        _isExtend = true;
                    }
                }
            }

            return _isExtend;
        }

        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示</summary>
        /// <param name="ps_INDR_Model">室内機型名</param>
        /// <param name="ps_PLngth">配管長</param>
        /// <param name="ps_PDLngth">室内機との配管相当長</param>
        /// <param name="pi_ppIdx">配管サイズ変更特殊仕様の一覧KEY</param>
        /// <param name="heat_recovery_pipe_d">リクルーティング配管D期初期指定 true</param>
        /// <returns></returns>
        /// <remarks>VU5配管サイズ変更対象</remarks>
        public bool DoesChangeVU5_PipeD_PipeF_Dia(string ps_INDR_Model, string ps_PLngth, string ps_PDLngth, out int pi_ppIdx, bool heat_recovery_pipe_d = false)
        {
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            pi_ppIdx = 0;
            bool _isExtend = false;

            cls_DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            int _iV3TypeFlg = cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // "&&" binds tighter than "||", so flags 5 and 6 always qualify. Flag 8 qualifies only
            // when heat_recovery_pipe_d is true.
            if (_iV3TypeFlg == 5 || _iV3TypeFlg == 6 || heat_recovery_pipe_d && _iV3TypeFlg == 8)
            {
                int iPipeInFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString());
                double dbActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());

                // Four checks run in order, and the first one that fires ends the chain: rows 9
                // and 10 for the main length, row 11 for the branch, then row 8 for the height
                // difference. Only the last check sets pi_ppIdx to 2.
                System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(9);
                if (dt.Rows.Count > 0)
                {
                    if (iPipeInFlg == 1)
                    {
                        double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        if (dbActPLength > dbLength1)
                        {
                            _isExtend = true;
                        }
                    }
                }

                // Condition row 10 compares the main length left after subtracting this unit's
                // ps_PLngth. For example, ActPLength 120 and ps_PLngth 30 give 90, which must
                // exceed Length1.
                if (!_isExtend)
                {
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(10);
                    if (dt.Rows.Count > 0)
                    {
                        if (iPipeInFlg == 1)
                        {
                            double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                            // ps_PLngth is parsed as a number without passing through
                            // CnvertStdLemgth, unlike ps_PDLngth below.
                            double dbWkPLngthChk = dbActPLength - ClsSTC_GLB.STC_GLB.Cnvrt_Double(ps_PLngth);
                            if (dbWkPLngthChk > dbLength1)
                            {
                                _isExtend = true;
                            }
                        }
                    }
                }

                if (!_isExtend)
                {
                    // The branch check applies only when the indoor model's connect flag has bit 4
                    // set. Like the two main-length checks, it also needs PipeInFlg 1.
                    if ((cls_DA.Get_Indoor_SlmConFlg(ps_INDR_Model) & 4) == 4)
                    {
                        dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(11);
                        if (dt.Rows.Count > 0)
                        {
                            if (iPipeInFlg == 1)
                            {
                                double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                                // The branch length is passed through CnvertStdLemgth before it is
                                // compared with Length1.
                                double dbPDLngthCnvert = cls_UCV.CnvertStdLemgth(ps_PDLngth);
                                if (dbPDLngthCnvert > dbLength1)
                                {
                                    _isExtend = true;
                                }
                            }
                        }
                    }
                }

                if (!_isExtend)
                {
                    // This is the same height-difference rule as in DoesChangeJ3L_PipeDiaB. It
                    // sets pi_ppIdx 2, and it does not depend on PipeInFlg.
                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(8);
                    if (dt.Rows.Count > 0)
                    {
                        double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                        double dbHeightDiff = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["HeightDiff"].ToString());
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Position"].ToString()) == 2 &&
                            dbHeightDiff > dbLength1)
                        {
                            _isExtend = true;
                            pi_ppIdx = 2;
                        }
                    }
                }
            }

            return _isExtend;
        }

        /// <summary>
        /// Reads the current outdoor row, so Utils._dtRowOutdoor must already be set.
        /// </summary>
        internal int GetV3Flag()
        {
            DataAccess_Class cls_DA = new DataAccess_Class();
            return cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
        }
        /// <summary>パイプサイズ変更対象のときにパイピメッセージを表示</summary>
        /// <param name="ps_INDR_Model">室内機種名</param>
        /// <param name="ps_PDLngth">室内機との配管相当長</param>
        /// <param name="INDR_Index">室内機Index</param>
        /// <param name="pi_ppIdx">配管サイズ変更対象</param>
        /// <returns></returns>
        /// <remarks>US_VU_7 配管サイズ変更対象</remarks>
        public bool DoesChange_US_VU_7_PipeD_PipeF_Dia(string ps_INDR_Model, string ps_PDLngth, string INDR_Index, out int pi_ppIdx)
         {
            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();
            pi_ppIdx = 0;

            bool _isExtend = false;
            cls_DA.get_HrFlag_M_OutdrType(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            int _iV3TypeFlg = cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            // Only type flag 8 is handled; any other flag returns false with pi_ppIdx 0. Unlike
            // DoesChangeJ3L_PipeDiaD, this method does not check PipeInFlg.
            if (_iV3TypeFlg == 8)
            {
                int iPipeInFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString());
                double dbActPLength = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString());

                int connectType = cls_DA.Get_Indoor_SlmConFlg(ps_INDR_Model);
                // Connect type must equal 4 or 8 exactly; combined bit values do not match.
                if (connectType == 4 || connectType == 8)
                {
                    if (_iV3TypeFlg == 8)
                    {
                        System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(15);
                        if (0 < dt.Rows.Count)
                        {
                            // A missing "model:index" distance entry means no extension.
                            if (Utils.OutdrAndIndrDistances_J5L.ContainsKey($"{ps_INDR_Model}:{INDR_Index}"))
                            {
                                double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
                                double dbdistanceBetweenOutdoorAndIndoor_J5L = Utils.OutdrAndIndrDistances_J5L[$"{ps_INDR_Model}:{INDR_Index}"];
                                int iLang = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString());
                                string ind_index = Utils._dtRowOutdoor["Outdr_Index"].ToString();
                                Utils.WriteLog("70m（Length1）= " + dbLength1, false);
                                Utils.WriteLog("室外機と室内機間の距離（Indr_Model:Indr_Index = " + ps_INDR_Model + ":" + INDR_Index + "） = " + dbdistanceBetweenOutdoorAndIndoor_J5L, false);
                                // This uses the same two-stage test as the flag 7 path of
                                // DoesChangeJ3L_PipeDiaD. The distance must exceed Length1 and the
                                // converted branch length must exceed Length2, both strictly.
                                if (dbLength1 < dbdistanceBetweenOutdoorAndIndoor_J5L)
                                {
                                    //室内機1台につきの配管相当長
                                    double dbPDLngth = cls_UCV.CnvertStdLemgth(ps_PDLngth);
                                    double dbLength2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length2"].ToString());
                                    Utils.WriteLog("20m（Length2）= " + dbLength2, false);
                                    Utils.WriteLog("分岐管と室内機の距離= " + dbPDLngth, false);

                                    if (dbPDLngth <= dbLength2)
                                    {
                                        Utils.WriteLog("拡張なし " + dbPDLngth + " <= " + dbLength2, false);
                                    }
                                    else
                                    {
                                        Utils.WriteLog("拡張あり " + dbLength2 + " < " + dbPDLngth, false);
                                        _isExtend = true;
                                        // An extension here reports pi_ppIdx 1, whereas that
                                        // method returns no index.
                                        pi_ppIdx = 1;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _isExtend;
        }

        /// <summary>[J-7Sシリーズ] 配管サイズ変更対象のときにパイプDメッセージを表示</summary>
        /// <param name="ps_INDR_Model">室内機種名</param>
        /// <param name="INDR_Index">室内機Index</param>
        /// <param name="pi_ppIdx">配管サイズ変更特殊仕様の一覧KEY</param>
        /// <returns>True:拡張、False:拡張なし</returns>
        /// <remarks>J-7Sシリーズ</remarks>
        public bool DoesChange_J7_PipeD(string ps_INDR_Model, string INDR_Index, out int pi_ppIdx)
        {
            // Each guard returns false with pi_ppIdx 0. An extension needs PipeInFlg 1, type flag
            // 9, connect type exactly 4, a non-empty condition row 16 and a recorded distance for
            // this unit.
            pi_ppIdx = 0;
            bool _isExtend = false;

            DataAccess_Class cls_DA = new DataAccess_Class();
            UnitConversion cls_UCV = new UnitConversion();

            //分岐管使用の場合
            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["PipeInFlg"].ToString()) != 1) { return _isExtend; }

            // 型式指定がJ7Sに変更されていなかったらreturn
            if (cls_DA.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) != 9) { return _isExtend; }

            // 冷媒管接続タイプが「分岐管分配」ではなかったら return
            if (cls_DA.Get_Indoor_SlmConFlg(ps_INDR_Model) != 4) { return _isExtend; }

            System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_SlmPP_Cndtn(16);
            // This method also treats a null table as having no condition.
            if (dt == null || dt.Rows.Count == 0) { return _isExtend; }

            // 室内機-室外機間の直線距離（本管）<==> 室内機-室外機間の相当長（分岐管と室内機間を除く）
            if (!Utils.OutdrAndIndrDistances_J5L.ContainsKey($"{ps_INDR_Model}:{INDR_Index}"))
            {
                return _isExtend;
            }
            double dbdistanceBetweenOutdoorAndIndoor_J5L = Utils.OutdrAndIndrDistances_J5L[$"{ps_INDR_Model}:{INDR_Index}"];
            // The second measure is the shared value Utils._First_Lngth, not a per-unit length, so
            // the same value applies to every indoor unit checked.
            double dbWork2 = Utils._First_Lngth;

            // 直線距離（本管）と相当長（分岐管と室内機間を除く）を持ってくる
            double dbLength1 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length1"].ToString());
            double dbLength2 = ClsSTC_GLB.STC_GLB.Cnvrt_Double(dt.Rows[0]["Length2"].ToString());

            // Both values must strictly exceed their limits. For example, Length1 40, distance 45,
            // Length2 30 and _First_Lngth 30 give false, because 30 is not above 30.
            if (dbdistanceBetweenOutdoorAndIndoor_J5L > dbLength1 && dbWork2 > dbLength2)
            {
                _isExtend = true;
                pi_ppIdx = 1;
            }

            return _isExtend;
        }

        /// <summary>冷媒配管接続サイズを取得する</summary>
        /// <remarks>配管B</remarks>
        public void get_PipeDiaOfPipeB(string ps_Series, string ps_OutDR_Model, double pd_PLngth)
        {
            // Fills the static pipe-B size fields on Utils as rounded numbers and as text in
            // metric and feet forms. It also fills Utils._dtR_PipeB, first from the base table and
            // then from the pressure-sensor table when that applies.
            DataAccess_Class cls_DAC = new DataAccess_Class();
            int iSumHp = 0;

            System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);

            // If the outdoor model has no combination rows, only pd_PipeBGas is set to 999.9 and
            // the method returns. All other pipe-B fields keep their previous values.
            if (dt.Rows.Count == 0)
            {
                Utils.pd_PipeBGas = 999.9;
                return;
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // HP is summed over every combination row, and that total selects the size row.
                iSumHp += ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt.Rows[i]["HP"].ToString());
            }

            int iSeriesFlg = cls_DAC.Get_V3TypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            double dbPLengthA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString());
            // realActPLength takes precedence. ActPLength is used only when the real value parses
            // to exactly 0.
            if (0 == dbPLengthA) { dbPLengthA = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["ActPLength"].ToString()); }
            // The first argument 0 selects the base lookup; the pressure-sensor block below
            // repeats the query with 1.
            System.Data.DataTable dtPipeSizeB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(0, ps_Series, iSumHp, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()), dbPLengthA);
            if (dtPipeSizeB.Rows.Count > 0)
            {

                // Numeric values are rounded to 2 decimals after the decimal separator is
                // converted for parsing.
                Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Gas"].ToString())), 2); //GASm
                Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Liquid"].ToString())), 2); //Liquid
                Utils.pd_PipeBDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Dsc"].ToString())), 2); //Dsc

                // The text forms keep the table's digits with the local decimal separator and are
                // not rounded.
                Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Liquid"].ToString());
                Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Gas"].ToString());
                Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Dsc"].ToString());
                // The feet columns are copied as stored, without separator conversion.
                Utils.ps_PipeBLiquid_ft = dtPipeSizeB.Rows[0]["PPDia_Liquid_ft"].ToString() ;
                Utils.ps_PipeBGas_ft = dtPipeSizeB.Rows[0]["PPDia_Gas_ft"].ToString() ;
                Utils.ps_PipeBDsc_ft = dtPipeSizeB.Rows[0]["PPDia_Dsc_ft"].ToString() ;

                //Vシリーズ用のみ
                if (ps_Series == enm_Series.V2.ToString() && DIF.Get_J7STypeFlag(Utils._dtRowOutdoor["Outdr_Type"].ToString()) == 1)
                {
                    // RepPipeSize runs here with limits of one indoor unit, one outdoor unit and
                    // under 100 percent connection. Any of its changes can still be overwritten by
                    // the Th_ override below, which assigns the same static fields afterwards.
                    RepPipeSize(ps_Series, 100, 1, 1);
                }

                //配管長により配管サイズを変更する
                int iPPI_Index;
                // A length, capacity or height rule can replace the base sizes with the table's
                // Th_ columns from the same row.
                if (DoesChangeJ3L_PipeDiaB(pd_PLngth, iSumHp, out iPPI_Index))
                {

                    //iPPI_Indexが2の時には高低差による特殊仕様なので、液管のみの変更とする
                    if (iPPI_Index == 2)
                    {
                        // Index 2 comes from the height-difference rule, so only the three liquid
                        // fields are replaced. Gas and discharge keep their base sizes.
                        Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Liquid"].ToString())), 2); //Liquid
                        Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Liquid"].ToString());
                        Utils.ps_PipeBLiquid_ft = dtPipeSizeB.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                    }
                    else
                    {
                        // Any other extension replaces gas, liquid and discharge in all three
                        // forms.
                        Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Gas"].ToString())), 2); //GASm
                        Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Liquid"].ToString())), 2); //Liquid
                        Utils.pd_PipeBDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Dsc"].ToString())), 2); //Dsc
                        Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Liquid"].ToString());
                        Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Gas"].ToString());
                        Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["Th_PPDia_Dsc"].ToString());
                        Utils.ps_PipeBLiquid_ft = dtPipeSizeB.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                        Utils.ps_PipeBGas_ft = dtPipeSizeB.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                        Utils.ps_PipeBDsc_ft = dtPipeSizeB.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                    }
                }


                // NewRow creates a row that is not added to the table, and it is filled from the
                // table row's raw values. It therefore holds the unmodified base and Th_ columns,
                // not the overridden Utils fields.
                Utils._dtR_PipeB = dtPipeSizeB.NewRow();
                Utils._dtR_PipeB.ItemArray = dtPipeSizeB.Rows[0].ItemArray;

                // set_dtR_PipeB_SP runs after _dtR_PipeB is filled, so it can rely on that row
                // being present.
                set_dtR_PipeB_SP(ps_Series, iSeriesFlg, iSumHp, pd_PLngth);
            }


            //プレッシャーセンサー接続キットによる配管選定変更
            if (cls_DAC.IsNecessary_PressSensorKit(Utils._dtRowOutdoor))
            {
                // When the kit is needed, all pipe-B fields are overwritten from the lookup with
                // argument 1. This block runs even if the base lookup above found no row. The J3L
                // extension override is not applied on this path.
                dtPipeSizeB = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_B(1, ps_Series, iSumHp, ClsSTC_GLB.STC_GLB.Cnvrt_int(1, Utils._dtRowOutdoor["OutDR_Type"].ToString()), dbPLengthA);
                if (dtPipeSizeB.Rows.Count > 0)
                {
                    Utils.pd_PipeBGas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Gas"].ToString())), 2); //GASm
                    Utils.pd_PipeBLiquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Liquid"].ToString())), 2); //Liquid
                    Utils.pd_PipeBDsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Dsc"].ToString())), 2); //Dsc
                    Utils.ps_PipeBLiquid = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Liquid"].ToString());
                    Utils.ps_PipeBGas = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Gas"].ToString());
                    Utils.ps_PipeBDsc = Utils.ConvertLocalDecimalSeparator(dtPipeSizeB.Rows[0]["PPDia_Dsc"].ToString());
                    Utils.ps_PipeBLiquid_ft = dtPipeSizeB.Rows[0]["PPDia_Liquid_ft"].ToString();
                    Utils.ps_PipeBGas_ft = dtPipeSizeB.Rows[0]["PPDia_Gas_ft"].ToString();
                    Utils.ps_PipeBDsc_ft = dtPipeSizeB.Rows[0]["PPDia_Dsc_ft"].ToString();

                    // Size increases on this path go through PipeB_SizeUP_atCondition1 instead of
                    // DoesChangeJ3L_PipeDiaB. It runs before _dtR_PipeB is refilled from the new
                    // table.
                    PipeB_SizeUP_atCondition1(ps_Series, Utils._dtRowOutdoor, dtPipeSizeB);

                    Utils._dtR_PipeB = dtPipeSizeB.NewRow();
                    Utils._dtR_PipeB.ItemArray = dtPipeSizeB.Rows[0].ItemArray;

                    set_dtR_PipeB_SP(ps_Series, iSeriesFlg, iSumHp, pd_PLngth);

                }
            }
        }

        /// <summary>配管径変更表より新しい配管サイズを取得する</summary>
        /// <param name="ps_Series">シリーズ名</param>
        /// <param name="pd_undCnct">変更条件（室内連結C/比較：繋がれます室内機の能力合計）: 0は決定済</param>
        /// <param name="pi_MaxInNos">変更条件（室内台数）: 0は決定済</param>
        /// <param name="pi_MaxOutNos">変更条件（室外台数）: 0は決定済</param>
        /// <remarks>パイプサイズ変更対象のときに再度選定を行う</remarks>
        public void RepPipeSize(string ps_Series, double pd_undCnct, int pi_MaxInNos, int pi_MaxOutNos)
        {
            double dbTIndoorCD = 0;
            double _dbIndrCnct = 0;

            int iIndrCD = 0;
            int iIndrDstNos = 0;
            bool isSgl = false;

            //室外機、室内機、室外機コンビネーションの情報取得を行う
            int _indexOutdr = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Index"].ToString());
            // Indoor units are taken from the whole table behind Utils._dtRowIndoor, filtered to
            // the current outdoor index. The row itself only serves to reach that table.
            System.Data.DataRow[] drIndoors = Utils._dtRowIndoor.Table.Select(String.Format("Outdr_Index = {0}", _indexOutdr));
            // A zero limit disables its check. For example, pi_MaxInNos 1 stops the method when
            // two indoor units share this outdoor unit. With no indoor units or no combination
            // rows, the method also returns without changing anything.
            System.Data.DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(Utils._dtRowOutdoor["Outdr_Model"].ToString());

            //どれもとれない場合や、指定された数値を超えている場合は処理を行わない
            if ((drIndoors.Length == 0 || dt.Rows.Count == 0)
                || (pi_MaxInNos != 0 && pi_MaxInNos < drIndoors.Length)
                || (pi_MaxOutNos != 0 && pi_MaxOutNos < dt.Rows.Count)) { return; }

            //繋がれます室内機の能力合計を取得
            foreach (System.Data.DataRow drCnct in drIndoors)
            {
                _dbIndrCnct = _dbIndrCnct + ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelRC(drCnct["INDR_Model"].ToString());
            }
            // The connection percentage is the indoor capacity total divided by the outdoor
            // capacity, times 100. For example, 45 over 50 gives 90, which passes a pd_undCnct of
            // 100 but stops at a limit of 90, because the limit must be strictly above the
            // percentage. A nonzero pd_undCnct also stops the method when the outdoor capacity is
            // 0 and the indoor total is above 0, since the double division then gives positive
            // infinity.
            double dbPercent = 100 * _dbIndrCnct / ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelRC(Utils._dtRowOutdoor["Outdr_Model"].ToString());

            //室内連結%が0だったら処理を行わない
            if (_dbIndrCnct == 0 || (pd_undCnct != 0 && pd_undCnct <= dbPercent)) { return; }

            //室内機Comboボックスの室内機CD合計を計算
            foreach (System.Data.DataRow drCD in drIndoors)
            {
                // The model-code total is computed over the same filtered indoor rows as the
                // capacity sum.
                dbTIndoorCD += ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(drCD["INDR_Model"].ToString());
            }

            // A zero code total stops before RepPipeB. Note that iSeriesFlg below is Outdr_Type
            // parsed directly, not the type flag from Get_V3TypeFlag, and iIndrCD is passed as 0.
            if (dbTIndoorCD == 0) { return; }

            //室外機タイプ
            int iSeriesFlg = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Type"].ToString());

            //リクルーティングユニット有無取得
            //Yes->1台以上、No->0台を返却する
            iIndrDstNos = get_HrFlag_dstOutdoor(_indexOutdr.ToString());

            //チェックする室内機台数が1台
            if (drIndoors.Length == 1) { isSgl = true; }

            //配管サイズを変更する
            RepPipeB(ps_Series, iSeriesFlg, dbTIndoorCD, iIndrDstNos, isSgl, iIndrCD);
        }
    }
}

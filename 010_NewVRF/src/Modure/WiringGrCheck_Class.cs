/*
 * For each outdoor unit row whose status converts to 0, the class rebuilds the indoor,
 * remote-control, option and, when gi_HrFlag is 1, RB unit controls from per-outdoor data views
 * and hands them to a DrawWiring instance. It then renders the wiring diagram into an in-memory
 * bitmap and reads the drawer's WiringErr to decide whether group wiring is valid. The unit arrays
 * and data views are fields shared across iterations, disposed and reallocated for each outdoor
 * unit. make_IndoorWiredUnit must run before makeRCGrInfo and DrawWiringForm, which use what it
 * assigns to the drawer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public class WiringGrCheck_Class
    {
        /// <summary>
        /// Flag for the outdoor unit being processed; 1 selects the RB layout and RB drawing paths,
        /// any other value the plain ones.
        /// </summary>
        int gi_HrFlag;
        DrawWiring _drawW = new DrawWiring();          // 그림 그리기
        CF_Wiring gCF_Wiring = new CF_Wiring();
        CommonModule CM = new CommonModule();

        private DataView g_dtViwIndr; // 실내기 Dataview   
        private DataView g_dtViwRcGr; // Rc그룹정보 Dataview
        CustomTool.IndoorWiredUnit[] g_IndrUnit;
        /// <summary>
        /// Two remote-control slots per indoor unit: [0, i] and [1, i] belong to indoor unit i and
        /// are stacked vertically.
        /// </summary>
        CustomTool.RemoconUnit[,] g_RCUnit;
        CustomTool.RBPipeUnit[] g_RbUnit;     // 개별조합기 정보
        /// <summary>
        /// Outer list is indexed by indoor unit; disposal in make_IndoorWiredUnit relies on one
        /// inner list per g_IndrUnit entry.
        /// </summary>
        List<List<CustomTool.RcOptionUnit>> g_OptionUnits = new List<List<CustomTool.RcOptionUnit>>();

        System.Drawing.Bitmap _bmp;

        /// <summary>
        /// V2 datatable Setting
        /// </summary>
        public void Read_V2_DataTables()
        {
            Utils._Series    = Properties.Resources.Series;
            Utils._Refrigerant = Properties.Resources.Refrigerant;
            
            CM.ChangeConnectMDB(Utils._MdbKind[0]);
            Utils._dtStdUnit = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Default_Preference();
            XMLFileAccess _xml = new XMLFileAccess();
            _xml.read_UserDefaultXML();
            _xml.initStaticValue(true);
        }
        
        /// <summary>
        /// Returns true only if every processed outdoor unit draws with WiringErr of -1; the loop
        /// stops at the first failure.
        /// </summary>
        public bool WiringGroup_Cheking() // 
        {
	        string ls_ErrMsg, ls_OtdrIdx;
            bool returnVal = true;

            // Dataset 만큼 루프를 돌면서 Group fault를 체크한다.
            foreach (DataRow row in Utils._dstOutdoor.Tables[0].Rows)
            {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, row["Outdr_Status"].ToString()) == 0)
                {
                    ls_OtdrIdx = row["Outdr_Index"].ToString(); // 실외기 index
                   
                    // HtrcvyFlag is set before the bias initialisation so the drawer starts in the
                    // matching mode.
                    gi_HrFlag = CM.get_HrFlag_dstOutdoor(ls_OtdrIdx);
                    
                    _drawW.HtrcvyFlag = gi_HrFlag;
                    if (gi_HrFlag == 1)
                    {
                        _drawW.initialize_GraphicBias_Hr();
                    }
                    else
                    {
                        _drawW.initialize_GraphicBias();
                    }

                    // Fills Utils._dtRowOutdoor, which the DelFlag check and make_IndoorWiredUnit
                    // read, so it must come first.
                    gCF_Wiring.SetOutdoorInfo2_dtRowOutdoor(ls_OtdrIdx);
                    if (Utils._dtRowOutdoor["DelFlag"].ToString() == "1")
                    {
                        _drawW.NoRcPermit = true;
                    }
                    else
                    {
                        _drawW.NoRcPermit = false;
                    }
                    
                    make_IndoorWiredUnit(ls_OtdrIdx);

                    _drawW.makeRCGrInfo();  // MakeRcGrInfo
                    DrawWiringForm();

                    if(_drawW.WiringErr != -1)
                    {
                        // WiringErr of 0 or more selects message 612 formatted with RCMaxNos; a
                        // value below -1 is negated into a message id, e.g. -700 gives message
                        // 700.
                        if(_drawW.WiringErr >= 0)
                        {
                            int no = _drawW.RCMaxNos;
                            ls_ErrMsg = string.Format(ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(612), no);
                        }
                        else if(_drawW.WiringErr < -1)
                        {
                            ls_ErrMsg = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(-_drawW.WiringErr);
                        }
                        returnVal = false;
                        // Later outdoor rows are not checked once one fails.
                        break;
                    }
                }
            }
            return returnVal;
        }

        /////////////////////////////////////////////////////////////////////////////
        // Draw Wiring Table
        /////////////////////////////////////////////////////////////////////////////
        private void DrawWiringForm()
        {
            // Placeholder bitmap, replaced below once the canvas height is known.
            _drawW.bitMap = new System.Drawing.Bitmap(10, 10);

            int li_Canvas_Wh_Width, li_Canvas_Wh_Height;

            li_Canvas_Wh_Width = 810;
            // Width is fixed; height is one PHeight per indoor row plus 120, e.g. PHeight 40 and 5
            // indoor units give 320 pixels.
            li_Canvas_Wh_Height = (_drawW.PHeight * g_dtViwIndr.Count) + 120;

            _bmp = new System.Drawing.Bitmap(li_Canvas_Wh_Width, li_Canvas_Wh_Height);
            _drawW.bitMap = _bmp;

            _drawW.draw_Back();  // 배경 그림

            _drawW.draw_Outdoor(); // 실외기 그림
            
            if (gi_HrFlag == 1)
            {
                _drawW.draw_Wiring_Rb();
            }

            // Sets control locations ahead of the wiring calls that follow.
            Disp_IndoorUnit();     // 실내기 유닛을 직접 Canvas에 그림

            _drawW.LineMode = 2;

            if (gi_HrFlag == 1)
            {
                _drawW.draw_Wiring_transmission();
            }
            else
            {
                _drawW.draw_Wiring();  // 실내기에서 부터 배선을 그림
            }

            // The drawer's line mode is set to 2 above; the same mode is then applied to every
            // indoor unit control.
            Change_LineMode(2);
        }

        private void Change_LineMode(int pi_mode)
        {
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].LineMode = pi_mode;
            }
        }

        /// <summary>
        /// Calc_DaishiWidth must precede reading the bias and size values. Row i sits at y = BiasY
        /// + PHeight * i + 2, e.g. BiasY 10, PHeight 40, i = 2 gives 92; indoor units share one x.
        /// </summary>
        private void Disp_IndoorUnit()
        {
            _drawW.Calc_DaishiWidth();  // 실내기, RC계, Option 위치 계산

            int li_x = _drawW.BiasX;
            int li_y = _drawW.BiasY;
            int li_height = _drawW.PHeight;
            int li_width = _drawW.Pwidth;
            int li_inBias = _drawW.BiasIndrX;
            int li_RcBias = _drawW.RCBiasX;  // 실외기 우측 오른쪽
            int li_RcBias_UpDown = _drawW.RCBiasY;  // 실내기 상단 높이

            int li_locx = 0, li_locy = 0;
            int li_RcX = 0, li_RcY = 0;

            li_locx = li_x + li_inBias;
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                li_locy = li_y + li_height * i + 2;
                g_IndrUnit[i].Location = new System.Drawing.Point(li_locx, li_locy);  // 위치 조정

                // Remote controls are right-aligned: x = BiasX + Pwidth - RCBiasX - control width.
                li_RcX = li_x + li_width - li_RcBias - g_RCUnit[0, i].Width;

                li_RcY = li_y + li_height * i + 2;
                
                g_RCUnit[0, i].Location = new System.Drawing.Point(li_RcX, li_RcY);

                // The second remote-control slot sits 2 pixels below the first.
                li_RcY = li_RcY + g_RCUnit[0, i].Height + 2;

                g_RCUnit[1, i].Location = new System.Drawing.Point(li_RcX, li_RcY);
            }
        }

        /// <summary>
        /// Rebuilds all unit controls for one outdoor unit and wires the resulting arrays, views
        /// and option table into gCF_Wiring and the drawer.
        /// </summary>
        private void make_IndoorWiredUnit(string ps_OtdrIdx)
        {
            DataAccess_Class _Dac = new DataAccess_Class();
            DataTable dtOption;

            // Controls from the previous outdoor unit are disposed before the arrays are replaced,
            // using the old g_IndrUnit length.
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    g_IndrUnit[i].Dispose();
                    g_RCUnit[0, i].Dispose();
                    g_RCUnit[1, i].Dispose();
                }
            }

            if(g_RbUnit != null)
            {
                for(int i = 0; i < g_RbUnit.Length; i++)
                {
                    g_RbUnit[i].Dispose();
                }
            }

            // option Unit Memory 해제
            if (g_OptionUnits != null)
            {
                // Inner lists are indexed by the old indoor count, so g_OptionUnits must hold at
                // least that many lists.
                if ((g_OptionUnits.Count > 0) && (g_IndrUnit != null))
                {
                    for (int i = 0; i < g_IndrUnit.Length; i++)
                    {
                        for (int j = 0; j < g_OptionUnits[i].Count; j++)
                        {
                            g_OptionUnits[i][j].Dispose();
                        }
                        g_OptionUnits[i].Clear();
                    }
                }
                g_OptionUnits.Clear();
            }

            // indoor DataView Load
            g_dtViwIndr = CM.MakeDtView_Indoor(ps_OtdrIdx);
            g_dtViwRcGr = CM.MakeDtView_RemoConGr(ps_OtdrIdx);

            // Both arrays are sized from the indoor view count, keeping g_RCUnit's second
            // dimension equal to g_IndrUnit.Length as Disp_IndoorUnit assumes.
            g_IndrUnit = new CustomTool.IndoorWiredUnit[g_dtViwIndr.Count];
            g_RCUnit = new CustomTool.RemoconUnit[2, g_dtViwIndr.Count];

            // Arrays are reference types, so gCF_Wiring works on these same arrays when
            // Make_NewIndoorUnit runs below.
            gCF_Wiring.IndoorUnits = g_IndrUnit;
            gCF_Wiring.RCUnits = g_RCUnit;
            gCF_Wiring.DtViewIndr = g_dtViwIndr;
            gCF_Wiring.DtViewRcGr = g_dtViwRcGr;

            // IndoorOption DataTable Setting
            dtOption = _Dac.Make_IndoorOptionTable();
            // A copy of the view's table is passed, so the option builder works on separate rows.
            _Dac.Make_IndoorOptions(g_dtViwIndr.ToTable().Copy(), dtOption);
            _drawW.IndoorOption = dtOption;

            // 당김점별로 Option Control 생성
            g_OptionUnits = gCF_Wiring.Make_New_OptionUnits(g_dtViwIndr, 1);
            gCF_Wiring.OptionUnits = g_OptionUnits;
            
            //from Object(IndoorWiredUnit)
            gCF_Wiring.Make_NewIndoorUnit
                        (
                            true,                       //UnChanged : came from InitializeComponent
                            new System.Drawing.Size(0, 0),   //Translate
                            new System.Drawing.Size(0, 0)    //Resize

                        );

            if (gi_HrFlag == 1)
            {
                DataView _dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
                // When connection data was generated, the view is rebuilt to pick up the new rows.
                if (make_NewConnectInfo(ps_OtdrIdx, gi_HrFlag, _dtViwConnect))  // 배관길이 계산 후 refer
                {
                    _dtViwConnect = CM.MakeDtView_Connect(ps_OtdrIdx);
                }
                DataView _dtRbConnect = CM.MakeDtView_RbConnect(ps_OtdrIdx);

                g_RbUnit = gCF_Wiring.Make_New_RbUnits(_dtViwConnect, _dtRbConnect);
                _drawW.RbUnit = g_RbUnit;

                // Capacity and connected index are derived from the RB count and the connection
                // view.
                _drawW.RbCapacity = gCF_Wiring.get_RbCapa(g_RbUnit.Length, _dtViwConnect);
                _drawW.RbCnnctIdx = gCF_Wiring.get_ConnectRbIdx(g_RbUnit.Length, _dtViwConnect);

                
            }
            else
            {
                // Null here makes the next call skip RB disposal.
                g_RbUnit = null;
            }

            _drawW.OptionUnits = g_OptionUnits; // drawW 객체에 저장한다.
            _drawW.dtRowOutdoor = Utils._dtRowOutdoor;
            
            // Outdoor wiring data is looked up from series, outdoor type and model of the current
            // outdoor row.
            _drawW.WirigOuters = gCF_Wiring.get_Wiring_Outdoors
                                                (
                                                    Utils._Series,
		                                            Utils._dtRowOutdoor["Outdr_Type"].ToString(),
		                                            Utils._dtRowOutdoor["Outdr_Model"].ToString()
                                                );

            _drawW.dtViwIndoor = g_dtViwIndr;
            _drawW.IndoorUnits = g_IndrUnit;   // drawW 객체에 저장한다.
            _drawW.RemoConUnit = g_RCUnit;
        }

        /// <summary>
        /// Generates connection data only when the view is non-null and empty, returning true in
        /// that case and false otherwise. Each indoor row i is passed to getDanInfo with the
        /// 1-based index i + 1.
        /// </summary>
        private Boolean make_NewConnectInfo(string ps_OtdrIdx, int wi_HrFlag, DataView p_dtViwConnect)
        {
            Boolean bReturnVal = false;
            CommonModule _commModule = new CommonModule();
            string ls_TC;
            string ls_IndrType;

            if ((p_dtViwConnect != null) && (p_dtViwConnect.Count == 0))
            {
                bReturnVal = true;
                /*******************************************************
                 * 성능 DATA로 연결 배관 Data를 자동으로 만들어 준다.
                 ******************************************************/
                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    /*
                     * 연결 배관 Data를 만들어 주는 함수로 들어가기 전에 실내기의
                     * TC는 냉방 TC 로 바꿔주어야 한다.
                     *********************************************************/
                    ls_TC = g_dtViwIndr[i]["Rer_TC"].ToString(); // 기본값

                    // Rer_TC is used by default; indoor types 30001 and 30002 switch to Req_TC.
                    if ( (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,g_dtViwIndr[i]["INDR_Type"].ToString()) == 30001)
                      || (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,g_dtViwIndr[i]["INDR_Type"].ToString()) == 30002) )
                    {
                        ls_TC = g_dtViwIndr[i]["Req_TC"].ToString(); // 냉방 TC
                    }

                    ls_IndrType = g_dtViwIndr[i]["INDR_Type"].ToString();

                    _commModule.getDanInfo(ps_OtdrIdx, i + 1, p_dtViwConnect, wi_HrFlag, ls_TC, ls_IndrType, g_dtViwIndr[i]["CHFlag"].ToString(), g_dtViwIndr[i]["INDR_Model"].ToString());
                }
            }

            return bReturnVal;
        }
    }
}

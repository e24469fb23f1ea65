/*
 * Draws a wiring diagram of outdoor units, indoor units, remote controllers and branch boxes onto
 * a bitmap. While gb_DXFMode is true it also writes each line, box and text as a DXF row through
 * STC_GLB.mgo_Dba.Ins_T_DXF, with Y negated. A layout initialiser sets the offsets. The bitMap
 * setter must run before any drawing because it creates the shared Graphics. draw_Outdoor loads
 * series values that draw_Wiring reads later. The grouping methods rewrite each unit's RCGr and
 * makeRCGrInfo turns it into wire lanes. BackUp2Prv keeps undo snapshots in two parallel lists,
 * and the HistPointer setter restores them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Const.CustomTool;
using Inst_Const.Forms;
using Inst_Const.Modure;
using static Inst_Const.ClsSTC_GLB;
using static Inst_Const.ClsSTC_LOG;

namespace Inst_Const.Modure
{
    /// <summary>
    /// State and set-up of the wiring drawing as the design program holds them (own copy, only what this program's wiring code uses).
    /// </summary>
    public partial class DrawWiring
    {
        /// <summary>
        /// Creates the three pen widths (1 to 3) per colour so callers can pick a thickness by
        /// index, the fonts and brushes, and the empty history, as the design program's DrawWiring.
        /// </summary>
        public DrawWiring()
        {
            // Bluepen, Redepen, Greenpen and Whitepen are all created with three slots, so this
            // one loop fills every array. Index 0 gives width 1, index 1 width 2 (the wiring lines
            // below use [1]) and index 2 width 3.
            for (int i = 0; i < Bluepen.Length; i++)
            {
                Bluepen[i] = new Pen(Color.Blue, i + 1);
                Redepen[i] = new Pen(Color.Red, i + 1);
                Greenpen[i] = new Pen(Color.Green, i + 1);
                Whitepen[i] = new Pen(Color.White, i + 1);
            }
            // CyanPen, two pixels wide, draws the nozzle-to-indoor lines of draw_IndoorPicture_ML
            // and the feeder line into the simultaneous branch box.
            CyanPen = new Pen(Color.Cyan, 2);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);
            g_Brush = new SolidBrush(Color.Blue);
            g_RedBrush = new SolidBrush(Color.Red);
            // Light blue fill that draw_Back lays under each indoor row.
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));
            // Both history lists start empty here because DeleteHistry and BackUp2Prv use them
            // without null checks. They are always trimmed and grown together, so index n of one
            // matches index n of the other.
            g_IndrHist = new List<structWiredUnit[]>();
            g_RCHist = new List<structRCUnit[,]>();
        }

        /// <summary>
        /// Horizontal offset from gi_BiasX to the indoor unit column. initialize_GraphicBias sets
        /// 40 (65 for the SN series) and initialize_GraphicBias_Hr sets 80.
        /// </summary>
        public int BiasIndrX
        {
            get
            {
                return gi_BiasIndrX;
            }
        }

        public int BiasX
        {
            get
            {
                return gi_BiasX;
            }
        }

        public int BiasY
        {
            get
            {
                return gi_BiasY;
            }
        }

        private Pen[] Bluepen = new Pen[3];

        private CommonModule CM = new CommonModule();

        private DataAccess_Class DA = new DataAccess_Class();

        private Pen[] Greenpen = new Pen[3];

        /// <summary>
        /// Counts the snapshots in g_IndrHist. g_RCHist always holds the same number, so this count
        /// bounds a valid HistPointer.
        /// </summary>
        public int HistListNos
        {
            get
            {
                return g_IndrHist.Count;
            }
        }

        // *********************003**********
        // *-----------------------------------------
        // * クリックイベントなどで履歴保存処理関係
        // *-----------------------------------------
        // ****************************
        public int HistPointer
        {
            get
            {
                return g_HistPointer;
            }
            // A non-negative value becomes the pointer, and DoUndo_Histry copies the snapshot at
            // that index back at once, so the value must be below HistListNos. A negative value
            // only sets the pointer to 0 and restores nothing.
            set
            {
                if (value >= 0)
                {
                    g_HistPointer = value;
                    DoUndo_Histry();
                }
                else
                {
                    g_HistPointer = 0;
                }
            }
        }

        // **********************************************
        // * ｹｰｽ1:ネットワークが使用する場合
        // * ｹｰｽ2:Master Remoconがない場合
        // **********************************************
        public int HtrcvyFlag
        {
            // A value of 1 makes NoRcPermit redraw through draw_Wiring_transmission, and makes
            // draw_Outdoor2Indoor skip the joints between indoor rows.
            set
            {
                gi_HrFlag = value;
            }
        }

        // 2022/06/18
        public DataTable IndoorOption
        {
            set
            {
                gdt_IndrOptn = value;
            }
        }

        public DataTable IndoorRcLine
        {
            get
            {
                return gdt_IndoorRcLine;
            }
        }

        /// <summary>
        /// The array is shared with the caller, not copied. Grouping, undo and the ML drawing write
        /// IsClicked, RCGr, WireDan and Location into its elements.
        /// </summary>
        public CustomTool.IndoorWiredUnit[] IndoorUnits
        {
            get
            {
                return g_IndrUnit;
            }
            set
            {
                g_IndrUnit = value;
            }
        }

        // 2020/09/10 追加
        public int LineMode
        {
            // Only 2 lets NoRcPermit redraw. With 1, draw_Outdoor puts its information box level
            // with the outdoor units; with any other value it goes 40 px to their left.
            set
            {
                gi_LineMode = value;
            }
        }

        // ******************************
        // * DX_Certify
        // ******************************
        public bool NoRcPermit
        {
            // Work is done only when the value changes. The flag is stored before the redraw
            // because draw_Wiring reads gb_NoRc_Permit when it decides whether a group without
            // remote controllers turns red with error -611. DelFlag on the outdoor row follows the
            // flag as 1 or 0.
            set
            {
                if (gb_NoRc_Permit != value)
                {
                    gb_NoRc_Permit = value;
                    if (gb_NoRc_Permit)
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 1;
                    }
                    else
                    {
                        Utils._dtRowOutdoor["DelFlag"] = 0;
                    }
                    // The immediate redraw happens only on screen (not in DXF mode) and only in
                    // line mode 2. The branch order gives gi_HrFlag 1 priority over the series,
                    // and the FM series resets the error to -1 before its check.
                    if (!gb_DXFMode && gi_LineMode == 2)
                    {
                        if (gi_HrFlag == 1)
                        {
                            draw_Wiring_transmission();

                        }
                        else if (Utils._Series == enm_Series.ML.ToString())
                        {
                            draw_IndoorPicture_ML(false);
                        }
                        else if (Utils._Series == enm_Series.FM.ToString())
                        {
                            gi_WrngErr = -1;
                            Check_Has_Remocon_FM();
                        }
                        else
                        {
                            draw_Wiring();
                        }
                    }
                }
            }
        }

        public int PHeight
        {
            get
            {
                return gi_PHeight;
            }
        }

        public int Pwidth
        {
            get
            {
                return gi_Pwidth;
            }
        }

        public int RCBiasX
        {
            get
            {
                return gi_RCBiasX;
            }
            set
            {
                gi_RCBiasX = value;
            }
        }

        public int RCBiasY
        {
            get
            {
                return gi_RCBiasY;
            }
            set
            {
                gi_RCBiasY = value;
            }
        }

        /// <summary>
        /// Largest number of remote controllers a group may carry. draw_Wiring resets it to 2, or
        /// to 4 for remote kind 2, before checking a group, so afterwards it holds the value from
        /// the last group that reached that check.
        /// </summary>
        public int RCMaxNos
        {
            get
            {
                return gi_RCMaxNos;
            }
        }

        public double[] RbCapacity
        {
            // One capacity per indoor row. draw_RbUnit reads gd_Rbcapa at the box row index, so
            // the array must reach every row that holds a box.
            set
            {
                gd_Rbcapa = value;
            }
        }

        // 2022/06/08
        public int[] RbCnnctIdx
        {
            set
            {
                // Maps each indoor row to the row of the box it hangs on. get_EachNozzle_Indoor
                // stops scanning at the first row mapped elsewhere.
                gi_RbCnnctIdx = value;
            }
        }

        public CustomTool.RBPipeUnit[] RbUnit
        {
            set
            {
                g_RbUnit = value;
                // Set_RbMultInfo runs only for a non-null array, so assigning null just clears the
                // reference.
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();
                }
            }
        }

        private Pen[] Redepen = new Pen[3];

        /// <summary>
        /// Shaped [2, rows]: the first index is the remote slot (0 or 1) of an indoor unit and the
        /// second is its row. BackUp2Prv and DoUndo_Histry walk it in that order.
        /// </summary>
        public CustomTool.RemoconUnit[,] RemoConUnit
        {
            get
            {
                return g_RCUnit;
            }
            set
            {
                g_RCUnit = value;
            }
        }

        public string Series
        {
            set
            {
                gs_Series = value;
            }
        }

        private Pen[] Whitepen = new Pen[3];

        public List<DataRow> WirigOuters
        {
            set
            {
                gLst_WrngOutrs = value;
            }
        }

        /// <summary>
        /// Each draw_Wiring or draw_IndoorPicture_ML call starts it at -1. draw_Wiring sets -610,
        /// -611 or -898 and Engine_Groupine sets -613. A later error overwrites an earlier one, so
        /// only the last one found is reported.
        /// </summary>
        public int WiringErr
        {
            get
            {
                return gi_WrngErr;
            }
        }

        /// <summary>
        /// Graphics for g_Bitmap, created in the bitMap setter. Every drawing method needs it, and
        /// so does DXF_MLTEXT, which measures text, even when only DXF output is wanted.
        /// </summary>
        private Graphics _g;

        //2023/02/10
        public Bitmap bitMap
        {
            get
            {
                return g_Bitmap;
            }
            set
            {
                // Setting the bitmap starts a new page: a Graphics is made for it and the whole
                // surface is painted white. That is why draw_Back only has to fill the row bands.
                g_Bitmap = value;
                _g = Graphics.FromImage(g_Bitmap);
                _g.FillRectangle(Brushes.White, 0, 0, g_Bitmap.Width, g_Bitmap.Height);

                gb_multiPort_Indr = false;
            }
        }

        /// <summary>
        /// Width 1 with the default dash style. draw_Wiring uses it instead of Greenpen[1] for the
        /// outdoor power lines when gi_drawType is 1.
        /// </summary>
        private Pen dashBluPen = new Pen(Color.Blue);

        // 室外機の作図
        public void draw_Outdoor()
        {
            string s_ModelName;
            // Room for four sub-model image names; the loop below fills one per combined-model
            // row.
            string[] s_ImageFile = { "", "", "", "" };

            //#6612 #6631
            int[] draw_DXFAdd = { 0, 0, 0, 0 };

            Image p_OutdImg;
            // gs_OutdrIdx is written into every DXF row as its first key, so it has to be set
            // before any DXF_* call in this drawing.
            string OutDRUnitCode = Utils._dtRowOutdoor["Outdr_Index"].ToString(); //#6780 OutDRUnitCode -> Outdr_Index
            gs_OutdrIdx = OutDRUnitCode;

            s_ModelName = Utils._dtRowOutdoor["Outdr_Model"].ToString();
            // set_drawTypePs fills gi_drawType, gs_LN, gs_x1x2, the MCA limit and the breaker
            // text. draw_Wiring and draw_Outdoor2Indoor read these later, so until this runs they
            // see the field defaults.
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());
            gs_OutDR_Model = s_ModelName; //#6862

            DataTable p_dtOutRw = STC_GLB.mgo_Dba.Get_OutdoorCombineName(s_ModelName);//#6862

            int OutDRCnt = p_dtOutRw.Rows.Count;
            // gi_OutdrNos drives the power line and H1,H2 loop of draw_Wiring. It also selects the
            // longer D line in draw_Outdoor2Indoor when it exceeds 3.
            gi_OutdrNos = OutDRCnt;
            DataView subModelView = new DataView(p_dtOutRw);
            // Sorting by Conpo_No makes image i belong to component i. The name view below is
            // sorted the same way, so names line up too.
            subModelView.Sort = "Conpo_No";

            for (int i = 0; i < OutDRCnt; i++)
            {
                s_ImageFile[i] = STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(subModelView[i]["OutDR_SubModel"].ToString());
            }

            DXF_Size();

            //#6612
            string s_outdrtxt = "";
            SizeF p_msstr;

            int OutDrCount = p_dtOutRw.Rows.Count;

            // Units stack downward gi_OutrBitwn apart. With the defaults (Y bias 20, spacing 70)
            // unit 0 sits at y 20 and unit 1 at y 90. A missing image skips only the picture; the
            // frame and the DXF rows are still written.
            for (Int32 ict = 0; ict < OutDrCount; ict++)
            {
                // 室外機
                p_OutdImg = CM.get_OutdoorPictureImage(s_ImageFile[ict]);
                if (p_OutdImg != null)
                {
                    _g.DrawImage(p_OutdImg, gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict),
                                                     gi_OutdrWidth, gi_Outdrheight);
                }

                DXF_Outdoor(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict),
                                                     gi_OutdrWidth, gi_Outdrheight);

                _g.DrawRectangle(Bluepen[0], gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict), gi_OutdrWidth, gi_Outdrheight);

                //#6612								
                DXF_Rectangle(gi_OutDrBiasX, gi_OutDrBiasY + (gi_OutrBitwn * ict), gi_OutdrWidth, gi_Outdrheight, false, draw_DXFAdd, enm_R32Safe.None);//#6739

                // 室外機情報
                DataTable outDrDt = DA.Get_IndrOutdr_DXFData(Utils._Series, 1, DA.get_OutdoorTypeFromModel(Utils._Series, subModelView[ict]["OutDR_SubModel"].ToString()));
                DXF_InOutRdUnit(outDrDt, gi_OutDrBiasX, -(gi_OutDrBiasY + (gi_OutrBitwn * ict)));
            }

            int[] text_DXFAdd = new int[4] { 0, 0, 0, 0 };
            // The information box starts right below the last unit: with two units and the
            // defaults its top is 20 + 70 × 2 = 160.
            int bOxx /*boxx*/ = 0, bOxy /*boxy*/ = gi_OutDrBiasY + (gi_OutrBitwn * OutDrCount);
            int bOxl /*boxlen*/ = 0;
            if (gi_LineMode == 1) //#6966
            {
                bOxx = gi_OutDrBiasX;
            }
            else
            {
                bOxx = gi_OutDrBiasX - 40; //#6966
            }
            bOxl = 125;
            int bOxs = 60;
            // The height is 75 for the three header lines plus 60 per unit sub-box, so two units
            // give 195.
            _g.DrawRectangle(Bluepen[0], bOxx, bOxy, bOxl, 75 + bOxs * OutDrCount);
            //#6612
            DXF_Rectangle(bOxx, bOxy, bOxl, 75 + bOxs * OutDrCount, false, draw_DXFAdd, enm_R32Safe.None);   //#6739

            // Each header line is measured so the next one starts its text height plus 4 px lower.
            bOxy = bOxy + 10;
            // リファレンス番号
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,    //#6612
                                bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            // シリーズ型式
            s_outdrtxt = Utils._dtRowOutdoor["xModelName"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,  //#6612
                                bOxy, text_DXFAdd);
            p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

            //コメント                
            s_outdrtxt = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            bOxy = bOxy + Convert.ToInt32(p_msstr.Height) + 4;
            _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 2, bOxy);
            DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, bOxx + 2,  //#6612
                                bOxy, text_DXFAdd);

            // The sub-boxes begin 75 px below the box top, under the header. Each one is bOxs (60)
            // high and inset 4 px on the left.
            bOxy = gi_OutDrBiasY + (gi_OutrBitwn * OutDrCount) + 75;

            DataView unitNameView = new DataView(p_dtOutRw);
            unitNameView.Sort = "Conpo_No";
            for (Int32 ic = 0; ic < OutDrCount; ic++)
            {
                Int32 bOxy_Pq = bOxy + (ic * bOxs);
                _g.DrawRectangle(Bluepen[0], bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3);
                //#6612
                DXF_Rectangle(bOxx + 4, bOxy_Pq, bOxl - 7, bOxs - 3, false, draw_DXFAdd, enm_R32Safe.None);//#6112

                // The unit number is written in the bold 11-point font. The DXF copy is placed 3
                // px further right than the screen text.
                _g.DrawString((ic + 1).ToString(), g_fntX2, g_Brush, bOxx + 5, bOxy_Pq + 14);

                DXF_MLTEXT((ic + 1).ToString(), g_fntX2, g_Brush,   //#6612
                                    bOxx + 8, bOxy_Pq + 14, text_DXFAdd);

                // The Brand preference chooses the name column: 0 gives OutDR_Name_F, 1 gives
                // OutDR_Name_G and any other value gives OutDR_Name_X.
                int iLngg = STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());//#6780
                if (iLngg == 0)
                {
                    s_outdrtxt = unitNameView[ic]["OutDR_Name_F"].ToString();
                }
                else if (iLngg == 1)
                {
                    s_outdrtxt = unitNameView[ic]["OutDR_Name_G"].ToString();
                }
                else
                {
                    s_outdrtxt = unitNameView[ic]["OutDR_Name_X"].ToString();
                }

                _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 18, bOxy_Pq + 2);

                DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, //#6612
                                    bOxx + 18, bOxy_Pq + 2, text_DXFAdd);

                p_msstr = _g.MeasureString(s_outdrtxt, g_fntX);

                // The second line depends on the count. A single unit gets a blank, the first of
                // several gets language text 171, and the rest get text 172 followed by the index,
                // so the second unit shows text 172 with 1.
                if (OutDrCount == 1)
                {
                    s_outdrtxt = " ";
                }
                else if (ic == 0)
                {
                    s_outdrtxt = STC_GLB.mgo_Dba.Get_Language(171);
                }
                else
                {
                    s_outdrtxt = STC_GLB.mgo_Dba.Get_Language(172) + ic.ToString();
                }
                _g.DrawString(s_outdrtxt, g_fntX, g_Brush, bOxx + 18, bOxy_Pq + Convert.ToInt32(p_msstr.Height) + 1);

                DXF_MLTEXT(s_outdrtxt, g_fntX, g_Brush, //#6612
                                    bOxx + 18, bOxy_Pq + Convert.ToInt32(p_msstr.Height) + 1, text_DXFAdd);
            }
        }

        // 電源線とインドアのH1、H2を作図する
        private void draw_Outdr_H1H2(int pi_idx, int pi_PosX)
        {
            // The label sits at the vertical middle of outdoor unit pi_idx and ends at pi_PosX,
            // since its measured width is subtracted. draw_Wiring passes gi_OutDrBiasX −
            // gi_LnBiasX and calls this only when there is more than one outdoor unit.
            int iCy = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx)
                                            + (gi_Outdrheight / 2);
            String s_cmnt = "H1,H2";

            SizeF p_msstr = _g.MeasureString(s_cmnt, g_fntX);
            int iCx = (int)(pi_PosX - p_msstr.Width);

            _g.DrawString(s_cmnt, g_fntX, g_Brush, iCx, iCy);

            int[] draw_DXFAdd = { 6, 0, pi_idx, 0 };  //#6630
            DXF_MLTEXT(s_cmnt, g_fntX, g_Brush, iCx, iCy, draw_DXFAdd);//#6630
        }

        public void draw_Wiring_Rb()
        {
            // Runs over the indoor rows but reads g_RbUnit at the same index, so both arrays must
            // have at least g_IndrUnit.Length entries.
            for (int ti = 0; ti < g_IndrUnit.Length; ti++)
            {
                // Only rows whose RBinfo is 0 or 2 to 4 get a box. Rows with 1, a negative value
                // or a value above 4 are skipped and keep their old cable data.
                if (g_RbUnit[ti].RBinfo == 0 || (g_RbUnit[ti].RBinfo >= 2 && g_RbUnit[ti].RBinfo <= 4))
                {
                    _PipeDia MyDia = new _PipeDia();
                    bool lb_Enable = true;
                    MyDia.SP_Model = draw_RbUnit(g_RbUnit[ti].RBinfo, g_RbUnit[ti].SupportedPortMerge, ti, out lb_Enable);
                    // A box without a real indoor unit behind it is drawn dashed or not at all,
                    // and it gets no model. Its model text is cleared and RbModel is set to -1,
                    // which then goes to the cable lookup as "-1".
                    if (!lb_Enable) { MyDia.SP_Model = ""; g_RbUnit[ti].RbModel = -1; }
                    g_RbUnit[ti].PipeDiameter = MyDia;

                    // Single boxes are looked up with one port, multi boxes with the port count
                    // for their RBinfo. Cable size, breaker and PS are only overwritten when a
                    // matching row exists.
                    string portNos = "1";
                    if (g_RbUnit[ti].RBinfo >= 2 && g_RbUnit[ti].RBinfo <= 4)
                        portNos = (CM.Get_RbMulti_PortNos(g_RbUnit[ti].RBinfo)).ToString();

                    DataRow ldr = CFW.get_Wiring_Project_Power(14, Utils._Series, portNos, g_RbUnit[ti].RbModel.ToString());
                    if (ldr != null)
                    {
                        g_RbUnit[ti].CableSize = ldr["Cable_Size"].ToString();
                        g_RbUnit[ti].Breaker = ldr["MFA"].ToString();
                        g_RbUnit[ti].PS = ldr["PS"].ToString();
                    }
                }
            }
        }

        // 電源線の作図
        private void draw_eachOntdr_PwLine(int pi_idx, int pi_PosX,
                                                Pen wPen)
        {
            int[] roop_DXFAdd = { 1, 0, 0, 0 }; //#6630
            int iCy = gi_OutDrBiasY + (gi_OutrBitwn * pi_idx) + (gi_Outdrheight / 2);
            int i_cy = iCy - gi_LnBiasY;
            _g.DrawLine(wPen, gi_OutDrBiasX, iCy, pi_PosX, i_cy);
            DXF_SignalLine(gi_OutDrBiasX, iCy, pi_PosX, i_cy, roop_DXFAdd); //#6630

            iCy = i_cy - (gi_OutrBitwn - (gi_LnBiasY * 2));
            _g.DrawLine(wPen, pi_PosX, i_cy, pi_PosX, iCy);
            DXF_SignalLine(pi_PosX, i_cy, pi_PosX, iCy, roop_DXFAdd); //#6630

            i_cy = iCy - gi_LnBiasY;
            _g.DrawLine(wPen, pi_PosX, iCy, gi_OutDrBiasX, i_cy);
            DXF_SignalLine(pi_PosX, iCy, gi_OutDrBiasX, i_cy, roop_DXFAdd);  //#6630
        }

        public DataRow dtRowOutdoor
        {
            get
            {
                return gdtRow_Outdoor;
            }
            set
            {
                gdtRow_Outdoor = value;
            }
        }

        public DataView dtViwIndoor
        {
            // Its Count is taken as the number of indoor rows everywhere here, so g_IndrUnit,
            // g_RCUnit and g_RbUnit must have at least that many entries.
            get
            {
                return g_dtViwIndr;
            }
            set
            {
                g_dtViwIndr = value;
            }
        }

        // ****************************
        // * パーサ便箋
        // ****************************
        private CustomTool.IndoorWiredUnit g_AplFstIndrUnit;

        private Bitmap g_Bitmap;

        private CustomTool.BranchBox[] g_BranchBox;

        private Brush g_Brush;

        // *********************
        // * Wired Information
        // *********************
        private CustomTool.IndoorWiredUnit[] g_IndrUnit;

        private CustomTool.RemoconUnit[,] g_RCUnit;

        private CustomTool.RBPipeUnit[] g_RbUnit;

        /// <summary>
        /// Rebuilt from scratch by makeRCGrInfo; draw_Wiring draws one wire per entry.
        /// </summary>
        private List<WireGroup> g_WiredGroup = new List<WireGroup>();

        // ************************************************
        // * ステータスやＨＲのためのワイヤードグループ情報
        // ************************************************
        private System.Data.DataView g_dtViwIndr;

        private Font g_fntX;

        private Font g_fntX1;

        // 2017/08/18
        // ***********
        // * for DXF
        // ***********
        private bool gb_DXFMode;

        // 2020/12/25 for DX
        // ***************************
        private bool gb_IncludeDXK;

        // 2020/09/18 for DX
        // *****************************
        private bool gb_NoRc_Permit;

        // 2020/12/25 for DX
        // ***************************
        private bool gb_ReportVRF;

        private double gd_MaxMCA;

        /// <summary>
        /// gd_PosX, gd_PosY, gs_Data and gi_Param are scratch buffers shared by every DXF writer.
        /// Each writer calls init_DXFPara, fills them and hands them to Ins_T_DXF, so one DXF row
        /// must be finished before the next one starts.
        /// </summary>
        private double[] gd_PosX = new double[4];

        private double[] gd_PosY = new double[4];

        private double[] gd_Rbcapa;

        //2022/06/14
        private DataTable gdt_IndoorRcLine;

        private DataTable gdt_IndrOptn;

        private int gi_AutoPosx;

        private int gi_BiasIndrX;

        private int gi_BiasX;

        private int gi_BiasY;

        private int gi_HrFlag = 0;

        private int gi_IndoorBoxSpace;

        private int gi_IndrBoxWidth;

        // ****************************
        // * Simulatenous Multi Mode
        // ****************************
        private int gi_LeakPWNos;

        private int gi_LnBiasX;

        private int gi_LnBiasY;

        private int gi_OutDrBiasX;

        private int gi_OutDrBiasY;

        private int gi_OutdrWidth; // Outdr の横幅

        private int gi_Outdrheight; // Outdrの高さ

        private int gi_PHeight;

        private int gi_Pwidth;

        private int gi_RCBiasX;

        private int gi_RCBiasY;

        // *********************************
        // * RC最大台数
        // *********************************
        private int gi_RCMaxNos = 2;

        private int gi_Rbheight;

        private int gi_Rbwidth;

        private int gi_SmlBiasX;

        //2020/11/12 DX同時マルチ
        private int gi_SmlMLFlag;

        private int gi_WiredAuto;

        private int gi_WrngErr = -1;

        private int gi_WrngKind = 1; // DXF用 1:Col. 2:Row

        // 2018/05/21 for Transmission
        // *****************************
        private int gi_drawType = 0; // 0:ML, 1:共通線トランス 2:専用線トランス 3:SimulMode

        /// <summary>
        /// Counter behind get_DXFSeqNo. Both layout initialisers reset it to 0, so each drawing
        /// numbers its DXF rows from the start.
        /// </summary>
        private long gl_DXFSeqNo;

        private string[] gs_Data = new string[4];

        private string gs_LN = "";

        private string gs_OutDR_Model = "";

        private string gs_OutdrIdx = "";

        private string gs_Series = "";

        private string gs_x1x2 = "";

        /// <summary>
        /// Clears every snapshot and takes a new first one with all selections cleared, so pointer
        /// 0 is the state the user started from. g_dtViwIndr, g_IndrUnit and g_RCUnit must be set
        /// first.
        /// </summary>
        public void initHistory()
        {
            DeleteHistry();
            BackUp2Prv(false);
        }

        public void initialize_GraphicBias()
        {
            // gi_Daishi is reset on each call, which undoes any widening from an earlier
            // Calc_DaishiWidth; gi_Pwidth then follows gi_Daishi[1] (490).
            gi_Daishi[0] = 360;
            gi_Daishi[1] = 490;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 200;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;
            // Only the SN series moves the indoor column further right, 65 px instead of 40.
            if (Utils._Series == enm_Series.SN.ToString())
                gi_BiasIndrX = 65;
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 60;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;
        }

        public void initialize_GraphicBias_Hr()
        {
            // Layout for the branch-box drawing: wider columns (400/530), an indoor column 80 px
            // in, and rows 65 high. It also sets the box sizes that draw_RbUnit and get_RbHeight
            // use.
            gi_Daishi[0] = 400;
            gi_Daishi[1] = 530;
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 80;
            gi_Pwidth = gi_Daishi[1];
            gi_PHeight = 65;
            gi_OutDrBiasX = 80;
            gi_OutDrBiasY = 20;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 10;
            gi_Rbwidth = 80;
            // The box height follows the row height, 65 − 5 = 60, which leaves a 5 px gap between
            // the boxes of consecutive rows.
            gi_Rbheight = gi_PHeight - 5;
            gi_RbImgHeight = 39;
        }

        /// <summary>
        /// Saves the current units and remote controllers as a new snapshot after the pointer.
        /// Example: with snapshots 0 to 3 and the pointer moved back to 1 by undo, snapshots 2 and
        /// 3 are dropped, the new one becomes 2, and the pointer points to it.
        /// </summary>
        public void BackUp2Prv(bool wb_ClickFlg)
        {
            // *********************007**********
            // * Undo後、先と
            // * 変ったら後ろのUndo無効していく
            // *-----------------------------------------
            // * クリックイベントなどで履歴保存処理関係
            // * Undo後、先と変ったら後ろのUndo無効していく
            // *-----------------------------------------
            // ****************************
            // ****************************
            DeleteHistry(g_HistPointer);

            // -------------------------
            // -- バックアップ取得
            // -------------------------
            structWiredUnit[] lo_TempIndrUnit = new structWiredUnit[g_dtViwIndr.Count];
            // g_dtViwIndr.Count sets the size, and only the listed fields are copied. Location,
            // Width, the cable data and the remote controllers' IsClicked are not copied into a
            // snapshot.
            structRCUnit[,] lo_TempRCUnit = new structRCUnit[2, g_dtViwIndr.Count];

            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                lo_TempIndrUnit[i] = new structWiredUnit();
                lo_TempIndrUnit[i].Reset();
                lo_TempIndrUnit[i].Text = g_IndrUnit[i].Text;
                lo_TempIndrUnit[i].index = g_IndrUnit[i].index;
                lo_TempIndrUnit[i].IndoorName = g_IndrUnit[i].IndoorName;
                lo_TempIndrUnit[i].Address = g_IndrUnit[i].Address;
                lo_TempIndrUnit[i].INDR_Index = g_IndrUnit[i].INDR_Index;
                lo_TempIndrUnit[i].ImageControl = g_IndrUnit[i].ImageControl;

                // 初期化でない場合以外、クリック情報を保持する
                if (wb_ClickFlg)
                {
                    lo_TempIndrUnit[i].IsClicked = g_IndrUnit[i].IsClicked;
                }
                else
                {
                    lo_TempIndrUnit[i].IsClicked = false;
                }

                lo_TempIndrUnit[i].RcType[0] = g_IndrUnit[i].RcType[0];
                lo_TempIndrUnit[i].RcType[1] = g_IndrUnit[i].RcType[1];


                lo_TempIndrUnit[i].RCGr = g_IndrUnit[i].RCGr;
                lo_TempIndrUnit[i].WireDan = g_IndrUnit[i].WireDan;

                for (int j = 0; j < 2; j++)
                {
                    lo_TempRCUnit[j, i] = new structRCUnit();
                    lo_TempRCUnit[j, i].Text = g_RCUnit[j, i].Text;
                    lo_TempRCUnit[j, i].index = g_RCUnit[j, i].index;
                    lo_TempRCUnit[j, i].subindex = g_RCUnit[j, i].subindex;
                    lo_TempRCUnit[j, i].RCType = g_RCUnit[j, i].RCType;
                    lo_TempRCUnit[j, i].RCTypeName = g_RCUnit[j, i].RCTypeName;
                }
            }

            // -------------------------
            // -- SavingInfo
            // -------------------------
            LimitHistory();

            // LimitHistory has just run, so the lists never grow past 52 entries; the pointer then
            // moves to the new last entry.
            g_IndrHist.Add(lo_TempIndrUnit);
            g_RCHist.Add(lo_TempRCUnit);
            g_HistPointer = g_IndrHist.Count - 1;
        }

        private CF_Wiring CFW = new CF_Wiring();

        /// <summary>
        /// Each row is dispatched by its "Devision" code: 1 is a line, 2 a rectangle, 3 a circle.
        /// Any other code, including a value STC_GLB.Cnvrt_int turns into 0, is skipped without notice.
        /// </summary>
        private void DXF_InOutRdUnit(DataTable pdt_DXFIndr, int pi_BiasX, int pi_BiasY)
        {
            // Outside DXF mode nothing is written, although the caller has already fetched the
            // table.
            if (!gb_DXFMode)
            {
                return;
            }
            for (int i = 0; i < pdt_DXFIndr.Rows.Count; i++)
            {
                switch (STC_GLB.Cnvrt_int(0, pdt_DXFIndr.Rows[i]["Devision"].ToString()))
                {
                    case 1:
                        DXF_Unit_Line(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                    case 2:
                        DXF_Unit_Rectangle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                    case 3:
                        DXF_Unit_Circle(pdt_DXFIndr.Rows[i], pi_BiasX, pi_BiasY);
                        break;
                }
            }
        }

        /// <summary>
        /// Drops every snapshot above pi_Pointer from both lists. It walks from the end so the
        /// remaining indices stay valid: with 5 snapshots and pointer 2 it removes 4, then 3. A
        /// negative pointer, or one at or above the last index, changes nothing.
        /// </summary>
        public void DeleteHistry(int pi_Pointer)
        {
            if (!(pi_Pointer < 0))
            {
                if (g_IndrHist.Count - 1 > pi_Pointer)
                {
                    for (int i = g_IndrHist.Count - 1; i > pi_Pointer; i--)
                    {
                        g_IndrHist.RemoveAt(i);
                        g_RCHist.RemoveAt(i);
                    }
                }
            }
        }

        // *-----------------------------------------
        // * クリックイベントなどで履歴保存処理関係
        // * Undo後、先と変ったら後ろのUndo無効していく
        // *-----------------------------------------
        // ****************************
        private void DeleteHistry()
        {
            // Empties both lists from the end and puts the pointer back to 0, which initHistory
            // relies on before it takes its first snapshot.
            for (int i = g_IndrHist.Count; i > 0; i -= 1)
            {
                g_IndrHist.RemoveAt(i - 1);
                g_RCHist.RemoveAt(i - 1);
            }
            g_HistPointer = 0;
        }

        /// <summary>
        /// Copies snapshot g_HistPointer back into the live units and remotes, then calls
        /// makeRCGrInfo. That call recomputes WireDan from the restored RCGr, so the restored
        /// WireDan values are replaced by freshly assigned lanes.
        /// </summary>
        private void DoUndo_Histry()
        {
            // The loop runs over g_dtViwIndr.Count, so the view must have the same row count as
            // when the snapshot was taken.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                g_IndrUnit[i].Text = g_IndrHist[g_HistPointer][i].Text;
                g_IndrUnit[i].index = g_IndrHist[g_HistPointer][i].index;
                g_IndrUnit[i].IndoorName = g_IndrHist[g_HistPointer][i].IndoorName;
                g_IndrUnit[i].Address = g_IndrHist[g_HistPointer][i].Address;
                g_IndrUnit[i].INDR_Index = g_IndrHist[g_HistPointer][i].INDR_Index;
                g_IndrUnit[i].ImageControl = g_IndrHist[g_HistPointer][i].ImageControl;
                g_IndrUnit[i].RcType[0] = g_IndrHist[g_HistPointer][i].RcType[0];
                g_IndrUnit[i].RcType[1] = g_IndrHist[g_HistPointer][i].RcType[1];


                g_IndrUnit[i].RCGr = g_IndrHist[g_HistPointer][i].RCGr;
                g_IndrUnit[i].WireDan = g_IndrHist[g_HistPointer][i].WireDan;

                for (int j = 0; j < 2; j++)
                {
                    g_RCUnit[j, i].Text = g_RCHist[g_HistPointer][j, i].Text;
                    g_RCUnit[j, i].index = g_RCHist[g_HistPointer][j, i].index;
                    g_RCUnit[j, i].subindex = g_RCHist[g_HistPointer][j, i].subindex;
                    g_RCUnit[j, i].RCType = g_RCHist[g_HistPointer][j, i].RCType;
                    g_RCUnit[j, i].RCTypeName = g_RCHist[g_HistPointer][j, i].RCTypeName;
                }
                g_IndrUnit[i].IsClicked = g_IndrHist[g_HistPointer][i].IsClicked;
            }
            makeRCGrInfo();
        }

        /// <summary>
        /// With pb_DspFlg true the unit boxes are not drawn on the bitmap, but their positions are
        /// written to Location. Otherwise the boxes are drawn and Location keeps its earlier value.
        /// </summary>
        public void draw_IndoorPicture_ML(bool pb_DspFlg = false)
        {
            Point pt_start = new Point(0, 0);

            // Make_WiringRcInfo_Datatable runs first, and the error is reset to -1 before any row
            // is drawn.
            Make_WiringRcInfo_Datatable();
            gi_WrngErr = -1;

            int[] _Loc = new int[4];
            int[] _LayerName = new int[4];

            int mi_spcl_top = 0;
            int mi_spcl_left = 0;
            int mi_spcl_bottom = 0;
            int mi_spcl_right = 0;
            int[] lin_Name = new int[4];
            // Only rows with an image get a box, texts and nozzle lines; draw_eachRCWire_ML is
            // still called for every row.
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                Image Indr_image = CM.get_IndoorPictureImage(g_dtViwIndr[i]["INDR_Model"].ToString());
                if (Indr_image != null)
                {
                    // mi_fntY is the row height minus the gap kept between rows. mi_biasy, half of
                    // that below the row top, is the row's vertical centre, and the picture is
                    // centred on it.
                    int mi_fntY = gi_PHeight - gi_IndoorBoxSpace;                                           //이미지와 라인간의 여유공간표현
                    int mi_indrPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth;                                       //Power 또는 상위 인도어 박스 깊이                       
                    int mi_PosX = mi_indrPosX;

                    int mi_biasy = gi_BiasY + gi_PHeight * i + mi_fntY / 2;             //Y기준좌표
                    int mi_PosY = mi_biasy - gi_Indrheight / 2;
                    _g.DrawImage(Indr_image, mi_PosX, mi_PosY, gi_IndrWidth, gi_Indrheight);

                    // The DXF outline is looked up by model first; a null result falls back to the
                    // table for the unit type.
                    DataTable _dt = DA.Get_IndrOutdr_Model_DXFData(0, g_IndrUnit[i].INDR_Model);
                    if (_dt == null)
                    {
                        _dt = DA.Get_IndrOutdr_DXFData(Utils._Series, 0, g_IndrUnit[i].INDR_Type.ToString());
                    }

                    DXF_InOutRdUnit(_dt, mi_PosX + 10, -(mi_PosY + 15));                                    //RT 그리기
                    
                    int mi_indrBoxHeigth = gi_PHeight - gi_IndoorBoxSpace;
                    mi_PosY = gi_BiasY + gi_PHeight * i;
                    if (!pb_DspFlg)
                    {
                        _g.DrawRectangle(Bluepen[0], mi_PosX, mi_PosY, gi_IndrBoxWidth, mi_indrBoxHeigth);
                    }
                    
                    _Loc[0] = 1;
                    _Loc[2] = i;

                    DXF_Rectangle(mi_PosX, mi_PosY, gi_IndrBoxWidth, mi_indrBoxHeigth, false, _Loc, enm_R32Safe.None);

                    // Location is recorded only in display mode. The power-note position at the
                    // end reads it in that mode and uses pt_start otherwise.
                    if (pb_DspFlg)
                    {
                        g_IndrUnit[i].Location = new Point(mi_PosX, mi_PosY);
                    }

                    pt_start = new Point(mi_PosX, mi_PosY);
                    //Y1Y2Y3 표시
                    string _str = g_IndrUnit[i].Y1Y2Y3;
                    SizeF _strsize = _g.MeasureString(_str, g_fntX);
                    // The Y1Y2Y3 text is right-aligned 10 px inside the box's right edge at the
                    // row top. UART, when the unit can take it, goes at the same right edge on the
                    // box bottom.
                    int _txtPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(_strsize.Width) - 10;
                    int _txtPosY = gi_BiasY + gi_PHeight * i + 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //UART 연결여부
                    if (g_IndrUnit[i].Can_Cnnect_UART)
                    {
                        _str = "UART";
                        _strsize = _g.MeasureString(_str, g_fntX);
                        _txtPosX = gi_SmlBiasX + gi_BiasX + gi_Pwidth + gi_IndrBoxWidth - Convert.ToInt32(_strsize.Width) - 10;
                        _txtPosY = gi_BiasY + gi_PHeight * i + mi_indrBoxHeigth - Convert.ToInt32(_strsize.Height);
                        _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                        DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);
                    }

                    //rt 이름 표시
                    _str = g_dtViwIndr[i]["INDR_UName"].ToString();
                    _strsize = _g.MeasureString(_str, g_fntX);
                    // The unit name, model and comment stack to the right of the picture. They
                    // start 1.5 text heights above the row centre, and each next line is one text
                    // height plus 2 px lower.
                    _txtPosX = mi_indrPosX + gi_IndrWidth + 4;
                    _txtPosY = mi_biasy - Convert.ToInt32(_strsize.Height * 1.5);
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //rt 모델명 표시
                    _txtPosY = _txtPosY + Convert.ToInt32(_strsize.Height) + 2;
                    _str = g_dtViwIndr[i]["xModel"].ToString();
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //rt 설명 표시
                    _txtPosY = _txtPosY + Convert.ToInt32(_strsize.Height) + 2;
                    _str = g_dtViwIndr[i]["INDR_Comment"].ToString();
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    //선 그리기 
                    int mi_BiasY;
                    // mi_BiasY is the level of this row's power line: the row bottom, minus the
                    // row gap, minus gi_LnBiasY.
                    mi_BiasY = gi_BiasY + gi_PHeight * (i + 1) - gi_IndoorBoxSpace - gi_LnBiasY;
                    int Nzl_Space = 0;

                    // Nzl_Space is how far the nozzle line runs right before turning down. With
                    // gi_MxIndooNos 5 and gi_HNzlX 10, branch modes 2 and 3 give every row 40.
                    // Otherwise rows 0 and 1 get 40, row 2 gets 30 and row 3 gets 20, so each
                    // lower row turns earlier and the verticals do not overlap.
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)//분기갯수 2, 3
                    {
                        Nzl_Space = gi_HNzlX * (gi_MxIndooNos - 1);//실외기가 실내기보다 적을경우 차이만큼의 좌표 더해줌 (정렬)
                    }
                    else
                    {
                        if (i == 0)
                        {
                            Nzl_Space = gi_HNzlX * (gi_MxIndooNos - 1);
                        }
                        else
                        {
                            Nzl_Space = gi_HNzlX * (gi_MxIndooNos - i);
                        }
                    }

                    // Outside branch modes 2 and 3 each row gets its own horizontal from gp_Nzl[i]
                    // and a vertical down to its power level. In the DXF, _LayerName[1] numbers
                    // the segment (0, 1, 2) and [2] holds the row.
                    if (gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)//분기갯수 2, 3
                    {
                        _g.DrawLine(CyanPen, gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y);

                        _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                        _LayerName[1] = 0;
                        _LayerName[2] = i;
                        DXF_DashColorLine(gp_Nzl[i].X, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, _LayerName, "4");
                    }

                    //1,2,3 텍스트 
                    _str = gs_LN; //  1,2,3                    
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = gp_Nzl[i].X + 2;
                    _txtPosY = gp_Nzl[i].Y - Convert.ToInt32(_strsize.Height) - 2;
                    if (gi_SmlMLFlag != 2 && gi_SmlMLFlag != 3)//분기갯수 2, 3
                    {
                        // From the sixth row on, the 1,2,3 label moves 30 px left and 20 px down.
                        if (i > 4)
                        {
                            _txtPosX -= 30;
                            _txtPosY += 20;
                        }

                        _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                        DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                        _g.DrawLine(CyanPen, gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, mi_BiasY);

                        _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                        _LayerName[1] = 1;
                        _LayerName[2] = i;
                        DXF_DashColorLine(gp_Nzl[i].X + Nzl_Space, gp_Nzl[i].Y, gp_Nzl[i].X + Nzl_Space, mi_BiasY, _LayerName, "4");
                    }

                    int NzlX1, NzlY1;
                    NzlX1 = gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space;
                    NzlY1 = mi_BiasY;
                    // The last segment runs to the indoor picture's left edge and starts
                    // gi_SmlBiasX right of the vertical. NzlX1 and NzlY1 keep that start point for
                    // the branch-box ports.
                    _g.DrawLine(CyanPen, gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space, mi_BiasY, mi_indrPosX, mi_BiasY);

                    _LayerName[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
                    _LayerName[1] = 2;
                    _LayerName[2] = i;
                    DXF_DashColorLine(gi_SmlBiasX + gp_Nzl[i].X + Nzl_Space, mi_BiasY, mi_indrPosX, mi_BiasY, _LayerName, "4");

                    //배선사항 각 항목 텍스트 표시 

                    //1)배선 사이즈

                    if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
                    {//배선 사이즈
                        // The cable size is shown only when the project's dsp_Cable is "0";
                        // otherwise the text is empty, which DXF_MLTEXT skips. It goes just below
                        // the power line, at a column fixed from gp_Nzl[0] that is the same for
                        // every row.
                        _str = g_IndrUnit[i].CableSize;
                    }
                    else
                    {
                        _str = "";
                    }
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = gi_SmlBiasX + gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    _txtPosY = mi_BiasY + 2;

                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    // When dsp_MCA is "0", the unit's MCA goes above the line with the amp suffix,
                    // or "-" when MCA is 0.
                    if (Utils._dtProject.Rows[0]["dsp_MCA"].ToString() == "0")
                    {
                        //2)최대사용 MCA
                        if (g_IndrUnit[i].MCA.ToString() == "0")
                        {
                            _str = "-";
                        }
                        else
                        { 
                            _str = g_IndrUnit[i].MCA.ToString() + eum_Amp.A.ToString();
                        }
                    }
                    else
                    {
                        _str = "";
                    }
                   
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = gi_SmlBiasX + gp_Nzl[0].X + gi_HNzlX * 4 + 5;
                    _txtPosY = mi_BiasY - Convert.ToInt32(_strsize.Height) - 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);
                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);

                    // The terminal label ends 2 px left of the indoor picture. In branch modes 2
                    // and 3, rows after the first show "1,2" instead of gs_x1x2.
                    _str = gs_x1x2;
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)//분기갯수 2, 3
                    {
                        if (i > 0)
                        {
                            _str = "1,2";
                        }
                    }
                    _strsize = _g.MeasureString(_str, g_fntX);
                    _txtPosX = mi_indrPosX - Convert.ToInt32(_strsize.Width) - 2;
                    _txtPosY = mi_BiasY + 2;
                    _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

                    lin_Name[0] = 1;                                                    //레이어 처리시 배선 길이 문자열 판단은 제외
                    DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, lin_Name);
                    // lin_Name is shared by every text of the row, so its first entry goes back to
                    // 0 right after this one text.
                    lin_Name[0] = 0;

                    //분기갯수 2, 3
                    if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
                    {
                        // In branch modes 2 and 3 each row gets its port cells at the start of its
                        // last segment. The first row's point and the last row's point frame the
                        // box drawn after the loop.
                        Draw_SimulML_BranchBox_Tanshi_Right(i, NzlX1, NzlY1);

                        if (i == 0)
                        {
                            mi_spcl_left = NzlX1;
                            mi_spcl_top = NzlY1;
                        }
                        mi_spcl_right = NzlX1;
                        mi_spcl_bottom = NzlY1;
                    }
                }

                //통신선 그리기
                draw_eachRCWire_ML(i, Bluepen[1]);
            }

            //동시동작 네트워크마다 분기박스, 과전류차단기 
            if (gi_SmlMLFlag == 2 || gi_SmlMLFlag == 3)
            {
                // The branch box spans only rows that had an image, from the first such row's
                // point to the last.
                Draw_SimulML_BranchBox(mi_spcl_left, mi_spcl_top, mi_spcl_right, mi_spcl_bottom);
            }
            

            //이슈 final layout 조정 로직

            int mi_Posx = gi_BiasX - 80;
            // Position for the power notes, first set 80 px under the last unit's Location. When
            // boxes were drawn (not display mode) it is taken instead from pt_start, the last
            // drawn box top, plus the first unit's height.
            int mi_Posy = g_IndrUnit[dtViwIndoor.Count - 1].Location.Y + g_IndrUnit[dtViwIndoor.Count - 1].Height + 80;

            if (!pb_DspFlg)
            {
                mi_Posy = (pt_start.Y + g_IndrUnit[0].Height + 80);
            }

            // Each network after the first adds one row height; gLst_Network must be set for
            // NetworkNos to be read.
            if (NetworkNos > 1)
            {
                mi_Posy += PHeight * (NetworkNos - 1);
            }

            PowerLine_Comments(mi_Posx, mi_Posy);
        }

        /// <summary>
        /// Draws the box for row pi_Index left of the indoor column and returns the model text it
        /// shows. That text is empty without a matching master row or without a real indoor unit,
        /// and pi_Enable turns false when no real indoor unit shares the box.
        /// </summary>
        private string draw_RbUnit(int pi_Rbinfo, bool pb_SupportedPortMerge, int pi_Index, out bool pi_Enable)
        {
            int[] ti_paramtx = new int[4];
            int[] ti_paramline = new int[4];
            pi_Enable = true;

            string ls_txt = "";
            bool lb_Draw = true;
            int li_PortNos = 1;

            int RbWidth = gi_Rbwidth;
            int Rbheight = get_RbHeight(pi_Index, pi_Rbinfo, pb_SupportedPortMerge);

            // Only RBinfo values from Indr6or8 to Indr10 look up a multi-port count; the others
            // query with one port.
            if (pi_Rbinfo >= (int)enm_SeriesRbInfo.Indr6or8 && pi_Rbinfo <= (int)enm_SeriesRbInfo.Indr10)
                li_PortNos = CM.Get_RbMulti_PortNos(pi_Rbinfo);
            
            // The box sits 10 px left of gi_BiasX and 5 px below the row top. With the _Hr layout,
            // row 2 gives x 300 − 80 − 10 = 210 and y 5 + 65 × 2 + 5 = 140.
            int px = gi_BiasX - RbWidth - 10;
            int py = gi_BiasY + gi_PHeight * pi_Index + 5;
            DataTable ldt = STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, Utils._dtRowOutdoor["Outdr_Type"].ToString(), li_PortNos, gd_Rbcapa[pi_Index],
                Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));
            
            if (ldt.Rows.Count > 0)
            {
                string ls_RbMdl = "";
                // Brand chooses the model column as for the outdoor names: 0 gives _F, 1 gives _G,
                // and any other value gives _X.
                if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0)
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_F"].ToString();
                else if (STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1)
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_G"].ToString();
                else
                    ls_RbMdl = ldt.Rows[0]["Rb_Model_X"].ToString();
   
                if (!HasRealIndoor_SameRb(pi_Index))
                    ls_RbMdl = "";

                _g.DrawString(ls_RbMdl, g_fntX, g_Brush, px + 2, py + 2);
                DXF_MLTEXT(ls_RbMdl, g_fntX, g_Brush, px + 2, py + 2, ti_paramtx);
                ls_txt = ls_RbMdl;

                // The picture is gi_RbImgHeight high and 4/3 as wide in whole pixels: 39 gives a
                // width of 39 × 100 / 75 = 52.
                int sx = gi_RbImgHeight;
                int sy = sx * 100 / 75;
                Size si = new Size(sy, sx);
                string ls_fnam = ldt.Rows[0]["Pict_FileName"].ToString();
                Image igdn = CM.get_IndoorBigPictureImage(ls_fnam);
                lb_Draw = true;
                // When gb_ReportVRF is set and no real indoor unit shares the box, the result of
                // Preference_Future decides whether the picture is drawn. Otherwise the picture is
                // drawn whenever one was found.
                if (gb_ReportVRF && !HasRealIndoor_SameRb(pi_Index)) lb_Draw = CM.Preference_Future(gb_ReportVRF);
                if (lb_Draw && igdn != null)
                    _g.DrawImage(igdn, px + 2, py + 2, si.Width, si.Height);

                // RbModel is set only when a master row exists; draw_Wiring_Rb later overwrites it
                // with -1 for a disabled box.
                g_RbUnit[pi_Index].RbModel = STC_GLB.Cnvrt_int(0, ldt.Rows[0]["Rb_model"].ToString());
            }
            lb_Draw = true;
            bool lb_FutrRb = false;
            // Bluepen[0] is shared by every frame that is drawn. Its dash style is switched to
            // Dash only for a box without a real indoor unit and set back to Solid before
            // returning.
            Bluepen[0].DashStyle = DashStyle.Solid;
            if (!HasRealIndoor_SameRb(pi_Index))
            {
                pi_Enable = false;

                Bluepen[0].DashStyle = DashStyle.Dash;
                lb_FutrRb = true;

                if (!CM.Preference_Future(gb_ReportVRF))
                    lb_Draw = false;
            }
            if (lb_Draw)
            {
                ti_paramline[0] = 4; ti_paramline[2] = pi_Index;
                _g.DrawRectangle(Bluepen[0], px, py, RbWidth, Rbheight);

                // The DXF row takes the dashed flag for a box without a real indoor unit, with 4
                // as first parameter and the row as third.
                DXF_Rectangle(px, py, RbWidth, Rbheight, lb_FutrRb, ti_paramline,
                   enm_R32Safe.None, "", "");
            }

            Bluepen[0].DashStyle = DashStyle.Solid;
            return ls_txt;
        }

        private List<DataRow> gLst_WrngOutrs;

        // 2012/07/20
        // **************************************
        // * Undo Index and Global Status Infos
        // **************************************
        private int g_HistPointer;

        private List<structWiredUnit[]> g_IndrHist;

        private Font g_fntX2;

        //2022/09/29 MultiPort Indoor Unit
        // *****************************
        // * for MultiPort
        // *****************************
        private bool gb_multiPort_Indr;

        // ***********************
        // * DataTable Outdoor
        // ***********************
        private DataRow gdtRow_Outdoor;

        private int[] gi_Daishi = { 360, 490 };

        private int gi_LineMode; // 2:RC接続  3:IC接続

        // ****************************
        // * 室内機结线代码
        // ****************************
        private int gi_OutdrNos;

        private int gi_OutrBitwn;

        //2019/12/17 6番目と10番目に接続されるか調べる
        private int[] gi_RbCnnctIdx;

        private int gi_RbImgHeight;

        // 2020/11/12 DX同時マルチ  レイアウト等を追加記載
        // 2020/12/24 DX Certify  #3823 13DXKの配線設定変更
        private void set_drawTypePs(string ps_Outdr_Type)
        {
            // The series row is looked up with gs_Series, so Series must be set before
            // draw_Outdoor. Without a row, every value keeps its previous setting.
            DataTable dt = STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);
            if (dt.Rows.Count > 0)
            {
                gi_drawType = STC_GLB.Cnvrt_int(0, dt.Rows[0]["drawType"].ToString());
                gs_Y1Y2Y3 = dt.Rows[0]["y1y2y3"].ToString();
                gs_x1x2 = dt.Rows[0]["x1x2"].ToString();
                gs_LN = dt.Rows[0]["LN"].ToString();
                gd_MaxMCA = STC_GLB.Cnvrt_Double(dt.Rows[0]["MaxMCA"].ToString());
                gs_L1L2L3N = dt.Rows[0]["param1"].ToString();
                gi_LeakPWNos = STC_GLB.Cnvrt_int(0, dt.Rows[0]["param2"].ToString());
                Utils.WriteLog($"台数制限 (param2) gi_LeakPWNos = {gi_LeakPWNos} ps_Outdr_Type = {ps_Outdr_Type}", false);
                // A param2 of 0 becomes 10000, the same value Calc_Leakage_Indoor_Nos returns when
                // it finds no limit.
                if (gi_LeakPWNos == 0)
                    gi_LeakPWNos = 10000;

                gs_Braker = dt.Rows[0]["Breaker"].ToString();
                gs_SmlMLCblSize = dt.Rows[0]["PS1"].ToString();
            }
            // A total-power row overrides the MCA limit, the breaker (with the amp suffix), the
            // cable size and the voltage. It also replaces the unit cap with the leakage-breaker
            // limit of the connected indoor types.
            DataRow dtr = CFW.get_Wiring_Project_TtlPower(gs_Series, ps_Outdr_Type);
            if (dtr != null)
            {
                Utils.WriteLog("台数制限  D_Project_TtlPowerにデータがあるため、接続台数上限を再取得する", false);
                gd_MaxMCA = STC_GLB.Cnvrt_Double(dtr["tp_MaxMCA"].ToString());
                gs_Braker = dtr["tp_Breaker"].ToString() + eum_Amp.A.ToString();
                gs_Ps1 = dtr["Cable_Size1"].ToString();
                gs_Ps2 = dtr["tp_Voltage"].ToString();

                int pi_Current_Leackage = STC_GLB.Cnvrt_int(0, dtr["tp_Current_Leakage"].ToString());
                gi_LeakPWNos = Calc_Leakage_Indoor_Nos(pi_Current_Leackage);

                Utils.WriteLog($"台数制限 (M_LeakageBreaker) gi_LeakPWNos = {gi_LeakPWNos} ps_Outdr_Type = {ps_Outdr_Type}", false);

            }
        }

        // 2020/12/24 追加 M_LeakageBreakerを参照し、DBのCnnctIndr_MaxNosを参照する。
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            // Returns the smallest CnnctIndr_MaxNos over the indoor rows that have a leakage row
            // for the given current. Rows with limits 8 and 6 give 6, and no matching row at all
            // gives 10000.
            int min = 10000;
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                DataTable dt = STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[i]["INDR_Type"].ToString());
                if (dt.Rows.Count > 0)
                {
                    int Nos = STC_GLB.Cnvrt_int(0, dt.Rows[0]["CnnctIndr_MaxNos"].ToString());
                    Utils.WriteLog($"台数制限 (Calc_Leakage_Indoor_Nos) wi_LeakPWNos = {Nos} Indr_Type = {g_dtViwIndr[i]["INDR_Type"].ToString()}", false);
                    if (Nos < min)
                        min = Nos;
                }
            }

            return min;
        }

        private Pen CyanPen;

        /// <summary>
        /// ＤＸＦ出力（色付き破線）
        /// </summary>
        private void DXF_DashColorLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param, string ps_Color = "5")
        {
            // Both Y values are negated for DXF. The colour goes in gs_Data[3] ("5" by default;
            // the callers here pass "4") and the row is written with code 20.
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }
            gs_Data[3] = ps_Color;

            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 20, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Offsets the first point by the bias but passes PosX_2 as stored. Y is not negated here;
        /// the caller passes its Y bias already negated. The row is written with code 15 and the
        /// table row's colour.
        /// </summary>
        private void DXF_Unit_Circle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString());
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 15, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// A line from an outline table row: both points are shifted by the bias, the colour comes
        /// from ColourCD, and the row is written with code 13.
        /// </summary>
        private void DXF_Unit_Line(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 13, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Four corners from the table row, each shifted by the bias, written with code 14.
        /// </summary>
        private void DXF_Unit_Rectangle(DataRow pdtRow, int pi_BiasX, int pi_BiasY)
        {
            init_DXFPara();
            gd_PosX[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_1"].ToString()) + pi_BiasX;
            gd_PosY[0] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_1"].ToString()) + pi_BiasY;
            gd_PosX[1] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_2"].ToString()) + pi_BiasX;
            gd_PosY[1] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_2"].ToString()) + pi_BiasY;
            gd_PosX[2] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_3"].ToString()) + pi_BiasX;
            gd_PosY[2] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_3"].ToString()) + pi_BiasY;
            gd_PosX[3] = STC_GLB.Cnvrt_int(0, pdtRow["PosX_4"].ToString()) + pi_BiasX;
            gd_PosY[3] = STC_GLB.Cnvrt_int(0, pdtRow["PosY_4"].ToString()) + pi_BiasY;
            gs_Data[0] = pdtRow["ColourCD"].ToString();
            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 14, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        //최상단 제조사 지정 과전류 차단기 표시 산출
        private void Draw_SimulML_BranchBox(int pi_posXf, int pi_posYf, int pi_posXe, int pi_posYe)
        {
            int[] ilin_Name = new int[4];
            int[] ilin_Box = new int[4];
            int[] _Loc = new int[4];
            int mi_Margin = 30;         //node 경계선 사이즈
            int mi_width = 80;             //박스 너비

            // The box is 80 px wide and sits left of the first row's point, reaching 30 px above
            // the first point and below the last. Points at y 100 and 220 give a box from y 70
            // that is 180 high.
            int mi_height = pi_posYe - pi_posYf + (mi_Margin * 2);
            int mi_posx = pi_posXf - mi_width;
            int mi_posy = pi_posYf - mi_Margin;

            _g.DrawRectangle(dashGreenPen, mi_posx, mi_posy, mi_width, mi_height);

            ilin_Box[0] = 11;
            DXF_Rectangle(mi_posx, mi_posy, mi_width, mi_height, false, ilin_Box, enm_R32Safe.None);

            string _str = STC_GLB.mgo_Dba.Get_Language(1314);

            SizeF _strsize = _g.MeasureString(_str, g_fntX);
            int _txtPosX = mi_posx - 20;
            int _txtPosY = mi_posy + mi_height + 20;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);
            ilin_Name[0] = 11;
            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            _str = STC_GLB.mgo_Dba.Get_Language(1315);
            _strsize = _g.MeasureString(_str, g_fntX);
            _txtPosX = mi_posx - 20;
            // The second label goes one text height under the first label, which goes 20 px
            // under the box.
            _txtPosY = _txtPosY + (int)_strsize.Height;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            ilin_Name[0] = 11;
            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            ilin_Name[0] = 0;
            int NzlX1, NzlY1, NzlX2;
            NzlX1 = mi_posx;
            NzlY1 = mi_posy + mi_height / 2;
            // NzlX2 reduces to gi_BiasX − gi_HNzlX × (gi_MxIndooNos − 1) − gi_BiasIndrX, which is
            // 120 with 200, 10, 5 and 40. The feeder line runs from there to the middle of the
            // box's left edge.
            int Tanzl_space = gi_BiasX - (gi_HNzlX * (gi_MxIndooNos - 1) + gi_BiasIndrX) - gi_OutDrBiasX;
            NzlX2 = gi_OutDrBiasX + Tanzl_space;
            _g.DrawLine(CyanPen, NzlX1, NzlY1, NzlX2, NzlY1);

            _Loc[0] = 20;                                                 //레이어명 네트워크가 많으면 그만큼 증가된다.
            _Loc[2] = 0;
            // The DXF line is written from NzlX2 to the box, the reverse of the screen line, with
            // 20 as first parameter.
            DXF_DashColorLine(NzlX2, NzlY1, NzlX1, NzlY1, _Loc, "4");

            //과전류차단기 상 텍스트 
            Draw_SimulML_BranchBox_Tanshi_Left(NzlX1, NzlY1);

            //1,2,3 텍스트
            _str = gs_LN; //  1,2,3
            _strsize = _g.MeasureString(_str, g_fntX);
            _txtPosX = NzlX2 + 2;
            _txtPosY = NzlY1 - (int)_strsize.Height - 2;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);

            //배선사이즈 
            if (Utils._dtProject.Rows[0]["dsp_Cable"].ToString() == "0")
            {//배선 사이즈
                // The feeder shows the first unit's cable size, under the same dsp_Cable rule as
                // the rows.
                _str = g_IndrUnit[0].CableSize;
            }
            else
            {
                _str = "";
            }
            _strsize = _g.MeasureString(_str, g_fntX);
            _txtPosX = NzlX2 + 4;
            _txtPosY = NzlY1 + 2;
            _g.DrawString(_str, g_fntX, g_Brush, _txtPosX, _txtPosY);

            DXF_MLTEXT(_str, g_fntX, g_Brush, _txtPosX, _txtPosY, ilin_Name);
        }

        //분기기 갯수 2, 3
        //우측 상단 지점에서  듀얼 시간차 3개의 벌렬 분기기 아래쪽을 바라보고 그리기
        private void Draw_SimulML_BranchBox_Tanshi_Right(int pi_idx, int pi_posX, int pi_posY)
        {
            // Cells are sized from the measured height of the text "9" plus 4 px, and the same
            // value is used as width. Row 0 gets three cells with the middle one straddling the
            // line: a text height of 11 gives 15 px cells with the top at posY − (7 + 15). Later
            // rows get two cells whose shared edge lies on the line.
            string _tanshi_distribute_text = "9";
            SizeF _strsize = _g.MeasureString(_tanshi_distribute_text, g_fntX);
            int mi_Margin = 4;
            int mi_height = (int)(_strsize.Height);//font의 높이
            int mi_fntSize = mi_height + mi_Margin; //layout 경계선 의 node사이즈 나  폰트높이 
            int mi_width = mi_height + mi_Margin;              //텍스트의 높이와 폭의 비율
            int mi_loop = 0;
            // The cells end 8 px left of pi_posX, the start of the row's last segment.
            int mi_posx = pi_posX - mi_width - (mi_Margin * 2);
            int mi_posy = 0;

            int[] ilin_Name2 = new int[4];

            int[] _LayerName = new int[] { 0, 0, 0, 0 };
            if (pi_idx == 0)
            {
                mi_loop = 3;
                mi_posy = pi_posY - (mi_fntSize / 2 + mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게
            }
            else
            {
                mi_loop = 2;
                mi_posx = pi_posX - mi_width - (mi_Margin * 2);       //실외기가 붙은 곳에서 분기기 하단가 
                mi_posy = pi_posY - (mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게
            }

            Font _fnt = g_fntX;

            //3개의 벌렬 분기기의 포트
            for (int i = 0; i < mi_loop; i++)
            {
                int mi_sposy = mi_posy + (mi_fntSize * i);
                _g.DrawRectangle(BlackPen1, mi_posx, mi_sposy, mi_width, mi_fntSize);
                DXF_Rectangle(mi_posx, mi_sposy, mi_width, mi_fntSize, false, _LayerName, enm_R32Safe.None);

                _tanshi_distribute_text = (i + 1).ToString();
                int mi_txtPosX = mi_posx + 1;
                int mi_txtPosY = mi_sposy + 3;
                _g.DrawString(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY);

                DXF_MLTEXT(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY, ilin_Name2);
            }

        }

        private void LimitHistory()
        {
            // Once the pointer passes 50, the oldest snapshot of both lists is dropped before each
            // new one is added. BackUp2Prv first trims everything above the pointer, so the lists
            // settle at 52 entries.
            if (g_HistPointer > 50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }

        /// <summary>
        /// Count of gLst_Network, which must already be set. draw_IndoorPicture_ML moves the power
        /// notes down one row per extra network.
        /// </summary>
        public int NetworkNos
        {
            get
            {
                return gLst_Network.Count;
            }
        }

        /// <summary>
        /// On screen the notes are one string joined with line breaks and drawn in red at once. The
        /// DXF needs one row per line, so each line is written separately and moved down by the
        /// measured height of the first line.
        /// </summary>
        private void PowerLine_Comments(int pi_posX, int pi_posY)
        {
            // A first parameter of 70 makes DXF_MLTEXT mark every note row with "1" in gs_Data[3].
            int[] piPointX = { 70, 0, 0, 0 };
            string p_strMsg = STC_GLB.mgo_Dba.Get_Language(1581);//MCA기준
            p_strMsg += "\r\n" + STC_GLB.mgo_Dba.Get_Language(1582);
            // Mode 6 adds a blank line and a starred note; the DXF copy skips the blank line by
            // moving two heights down.
            if (gi_SmlMLFlag == 6)
            {
                p_strMsg += "\r\n";
                p_strMsg += "\r\n" + "*" + STC_GLB.mgo_Dba.Get_Language(2931);
            }

            // The extra note appears only for the V2 series, when SystemRef gives "R32" for the
            // outdoor index and HasR32OptionP finds an ExpKit or ShutValve option.
            bool ls_HasReferR32 = Utils._Series == enm_Series.V2.ToString() && CM.SystemRef(STC_GLB.Cnvrt_int(0, gs_OutdrIdx)) == "R32"
                && HasR32OptionP();
            string ls_ReferR32 = STC_GLB.mgo_Dba.Get_Language(3099);//* OptionP Comn.C. 동봉일 경우 분배기 수량 1.7배 Up해서 선정 (※Option P Comn.C 키트 : type Q)

            if (ls_HasReferR32)
            {
                p_strMsg += "\r\n";
                p_strMsg += "\r\n" + ls_ReferR32;
            }

            _g.DrawString(p_strMsg, g_fntX, g_RedBrush, pi_posX, pi_posY);

            //==========	Excel 글자 출력 ==========
            p_strMsg = STC_GLB.mgo_Dba.Get_Language(1581);
            DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, pi_posY, piPointX);    // MultiLanguage 글자 출력

            SizeF fontSize = _g.MeasureString(p_strMsg, g_fntX);
            int py = pi_posY + (int)fontSize.Height;
            p_strMsg = STC_GLB.mgo_Dba.Get_Language(1582);
            DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력

            if (gi_SmlMLFlag == 6)
            {
                py = py + (int)fontSize.Height * 2;
                p_strMsg = "*" + STC_GLB.mgo_Dba.Get_Language(2931);
                DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력            

            }

            if (ls_HasReferR32)
            {                
                py = py + (int)fontSize.Height * 2;
                p_strMsg = ls_ReferR32;
                DXF_MLTEXT(p_strMsg, g_fntX, g_RedBrush, pi_posX, py, piPointX);    // MultiLanguage 글자 출력
            }

        }

        private List<structRCUnit[,]> g_RCHist;

        /// <summary>
        /// Height of a box in pixels; each extra slot adds a row's box height plus the 5 px gap.
        /// Indr6or8 without port merge takes three slots, so the _Hr layout gives (60 + 5) × 3 − 5
        /// = 190.
        /// </summary>
        private int get_RbHeight(int pi_idx, int pi_Rbinfo, bool pb_SupportedPortMerge)
        {
            int li_Rbheight = gi_Rbheight;
            if (pi_Rbinfo == (int)enm_SeriesRbInfo.Indr6or8 && !pb_SupportedPortMerge)
                li_Rbheight = (gi_Rbheight + 5) * 3 - 5;
            else if (pi_Rbinfo == (int)enm_SeriesRbInfo.Indr8 ||
                pi_Rbinfo == (int)enm_SeriesRbInfo.Indr10 ||
                pi_Rbinfo == (int)enm_SeriesRbInfo.Indr6or8 && pb_SupportedPortMerge)
            {
                // && binds tighter than ||, so the merged case is only Indr6or8 with port merge.
                // The slot count follows the connected unit count: below 4 the count itself, 4 to
                // 8 give 4, and above 8 give 6. Nine units give 65 × 6 − 5 = 385.
                int li_Cnct_IndrNos = Get_Rb_Cnct_IndrNos(pi_idx);

                int li_idx = 4;
                if (li_Cnct_IndrNos < 4)
                    li_idx = li_Cnct_IndrNos;
                else if (li_Cnct_IndrNos > 8)
                    li_idx = 6;
                li_Rbheight = (gi_Rbheight + 5) * li_idx - 5;
            }

            return li_Rbheight;
        }

        private int gi_HNzlX;

        private int gi_IndrWidth; // ML専用 IndoorRのの横幅

        private int gi_Indrheight; // ML専用 Indoorの高さ

        private int gi_MxIndooNos = 5;

        private List<Point> gp_Nzl = new List<Point>();

        private string gs_Braker = "";

        private string gs_L1L2L3N = "";

        private string gs_Ps1 = "";

        private string gs_Ps2 = "";

        private string gs_SmlMLCblSize = "";

        // *********************************
        // * エラーステータス
        // * 0:Normal  1:台数超
        // * 2:室内機Type false
        // * 16:リモコン台数超((過)
        // *********************************
        private string gs_Y1Y2Y3 = "";

        /// <summary>
        /// Width-1 black pen for the branch-box port cells.
        /// </summary>
        private Pen BlackPen1 = new Pen(Color.Black);

        //상단 첫번째 상부 실외기 에서 실내기쪽으로 바라보면서 그리기
        private void Draw_SimulML_BranchBox_Tanshi_Left(int pi_posX, int pi_posY)
        {
            // Mirrors the right-hand cells: three cells starting 8 px right of pi_posX, with the
            // middle one straddling the feeder line, numbered 1 to 3 from the top.
            string _tanshi_distribute_text = "9";
            SizeF _strsize = _g.MeasureString(_tanshi_distribute_text, g_fntX);
            int mi_Margin = 4;
            int mi_height = (int)(_strsize.Height);             //font의 높이
            int mi_fntSize = mi_height + mi_Margin;         //layout 경계선 의 node사이즈 나  폰트높이 
            int mi_width = mi_height + mi_Margin;             //텍스트의 높이와 폭의 비율

            int mi_loop = 3;
            int mi_posx = pi_posX + (mi_Margin * 2);
            int mi_posy = pi_posY - ((mi_fntSize / 2) + mi_fntSize);    //실외기가 붙은 곳에서 분기기 하단이 가게

            int[] ilin_Name2 = new int[4];

            int[] _LayerName = new int[] { 0, 0, 0, 0 };

            Font _fnt = g_fntX;
            //3개의 벌렬 분기기의 포트
            for (int i = 0; i < mi_loop; i++)
            {
                int mi_sposy = mi_posy + (mi_fntSize * i);
                _g.DrawRectangle(BlackPen1, mi_posx, mi_sposy, mi_width, mi_fntSize);
                DXF_Rectangle(mi_posx, mi_sposy, mi_width, mi_fntSize, false, _LayerName, enm_R32Safe.None);

                _tanshi_distribute_text = (i + 1).ToString();
                int mi_txtPosX = mi_posx + 1;
                int mi_txtPosY = mi_sposy + 3;
                _g.DrawString(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY);

                DXF_MLTEXT(_tanshi_distribute_text, _fnt, g_Brush, mi_txtPosX, mi_txtPosY, ilin_Name2);
            }
        }

        /// <summary>
        /// Counts the rows that share this box's RbDanInfo, starting at row RbDanInfo − 1 and
        /// stopping at the first row with another value. If rows 2 to 4 hold 3 and row 5 does not,
        /// the result is 3.
        /// </summary>
        private int Get_Rb_Cnct_IndrNos(int pi_idx)
        {
            int indoorCount = 0;
            int rbDanInfo = g_RbUnit[pi_idx].RbDanInfo;
            for (int i = rbDanInfo - 1; i < g_dtViwIndr.Count; i++)
            {
                if (g_RbUnit[i].RbDanInfo != rbDanInfo)
                {
                    break;
                }
                indoorCount++;
            }
            return indoorCount;
        }

        /// <summary>
        /// Returns true as soon as one R32 option row parses to ExpKit or ShutValve; Enum.Parse
        /// accepts a member name or its number. Any exception, such as an unknown name, is written
        /// to the console and gives false.
        /// </summary>
        private bool HasR32OptionP()
        {
            try
            {
                DataTable r32Options = DA.MakeDT_R32Option(STC_GLB.Cnvrt_int(0, gs_OutdrIdx));
                foreach (DataRow row in r32Options.Rows)
                {
                    enm_R32Safe result = (enm_R32Safe)Enum.Parse(typeof(enm_R32Safe), row["R32Safe"].ToString());
                    if (result == enm_R32Safe.ExpKit || result == enm_R32Safe.ShutValve)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex2)
            {
                Console.WriteLine("HasR32OptionP: {0}", ex2);
            }
            return false;
        }

        private Pen dashGreenPen = new Pen(Color.Green);

        //2022/09/06
        // *****************************
        // * for Network
        // *****************************
        private List<DataRow> gLst_Network;

        private Brush g_RedBrush;

        private int[] gi_Param = new int[4];

        /// <summary>
        /// Text that is empty after trimming is skipped on both paths. The stored height is half
        /// the measured text height rounded to two places, and Y is negated. Measuring uses _g, so
        /// the bitmap must be set.
        /// </summary>
        private void DXF_MLTEXT(string ps_Text, Font p_font, Brush p_brush, int pi_PosX, float pf_PosY, int[] pi_param)
        {
            if (ps_Text.Trim() == "")
            {
                return;
            }

			if (gb_DXFMode)
            {
                init_DXFPara();
                gs_Data[0] = ps_Text;
                SizeF sizeF = _g.MeasureString(ps_Text, p_font);
                gs_Data[1] = Utils.RoundNumber((double)sizeF.Height/2d,2).ToString();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = -Utils.RoundNumber(pf_PosY, 2);
                for (int i = 0; i < 4; i++)
                {
                    gi_Param[i] = pi_param[i];
                }

                // gs_Data[3] becomes "1" when the first parameter is 50 to 69 or 70, or when it is
                // 30 with a brush that is the same object as Brushes.Red. Other text keeps what
                // init_DXFPara left.
                if (pi_param[0] > 49 && pi_param[0] < 70)
                {
                    gs_Data[3] = "1";
                }

                if(pi_param[0] == 70)
                {
                    gs_Data[3] = "1";
                }

                if (pi_param[0] == 30 && p_brush != null && p_brush == Brushes.Red)
                {
                    gs_Data[3] = "1";
                }
                STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 7, gd_PosX, gd_PosY, gs_Data, gi_Param);
            }
        }

        /// <summary>
        /// Corners run from x,y to the right, then down, then back left, before Y is negated. For
        /// example, x 10, y 20, width 30 and height 40 give (10,−20), (40,−20), (40,−60), (10,−60).
        /// </summary>
        private void DXF_Rectangle(int pi_PosX, int pi_PosY, int pi_Width, int pi_Height, bool pb_Dash, int[] pi_param, enm_R32Safe r32_option = enm_R32Safe.None, string breaker_mca = "", string fsize = "")
        {
            if (gb_DXFMode)
            {
                init_DXFPara();
                gd_PosX[0] = pi_PosX;
                gd_PosY[0] = pi_PosY;
                gd_PosX[1] = gd_PosX[0] + pi_Width;
                gd_PosY[1] = gd_PosY[0];
                gd_PosX[2] = gd_PosX[1];
                gd_PosY[2] = gd_PosY[1] + pi_Height;
                gd_PosX[3] = gd_PosX[0];
                gd_PosY[3] = gd_PosY[2];
                for (int i = 0; i < 4; i++)
                {
                    gd_PosY[i] = -gd_PosY[i];
                }
                for (int j = 0; j < 4; j++)
                {
                    gi_Param[j] = pi_param[j];
                }

                // Only an R32 option other than None fills gs_Data 3, 2 and 1 with the option
                // name, the breaker MCA and the size.
                if (r32_option != enm_R32Safe.None)
                {
                    gs_Data[3] = r32_option.ToString();
                    gs_Data[2] = breaker_mca;
                    gs_Data[1] = fsize;
                }

                // Dashed boxes are written with code 11 and solid ones with code 6.
                if (pb_Dash)
                {
                    STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 11, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
                else
                {
                    STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 6, gd_PosX, gd_PosY, gs_Data, gi_Param);
                }
            }
        }

        /// <summary>
        /// ＤＸＦ出力（信号線）
        /// </summary>
        private void DXF_SignalLine(int pi_PosX1, int pi_PosY1, int pi_PosX2, int pi_PosY2, int[] pi_param)
        {
            // Negates both Y values and writes the line with code 8; gs_Data keeps what
            // init_DXFPara set.
            if (!gb_DXFMode) {
                return;
            }

            init_DXFPara();

            gd_PosX[0] = pi_PosX1;
            gd_PosY[0] = pi_PosY1;
            gd_PosX[1] = pi_PosX2;
            gd_PosY[1] = pi_PosY2;

            for (int i = 0; i < 2; i++) {
                gd_PosY[i] = -gd_PosY[i];
            }
            for (int i = 0; i < 4; i++) {
                gi_Param[i] = pi_param[i];
            }

            STC_GLB.mgo_Dba.Ins_T_DXF(gs_OutdrIdx, gs_Series, gi_WrngKind, get_DXFSeqNo(), 8, gd_PosX, gd_PosY, gs_Data, gi_Param);
        }

        /// <summary>
        /// Rebuilds the remote-controller wiring groups (g_WiredGroup) from the units' RCGr.
        /// A group (RCGr above 0) is drawn from unit RCGr - 1; its vertical line runs in lane
        /// WireDan, the lowest lane that no group with overlapping rows uses yet, so the lines of
        /// interleaved groups do not lie on one another. Units of group 0 are wired singly.
        /// </summary>
        public void makeRCGrInfo()
        {
            g_WiredGroup.Clear();
            if (g_IndrUnit == null)
            {
                return;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                // Every WireDan is cleared first, so after the rebuild only the unit at row RCGr −
                // 1 of each group holds a lane and all others hold 0.
                g_IndrUnit[i].WireDan = 0;
            }

            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                int li_Gr = g_IndrUnit[i].RCGr;
                // Ungrouped units and groups already built are skipped. Rows are scanned in order,
                // so i is the first member of a new group.
                if (li_Gr <= 0 || g_WiredGroup.Exists(w => w.RCGr == li_Gr))
                {
                    continue;
                }

                WireGroup wg = new WireGroup();
                wg.RCGr = li_Gr;
                wg.FstIdx = i;
                wg.LstIdx = i;
                int li_Nos = 0;
                for (int j = i; j < g_IndrUnit.Length; j++)
                {
                    if (g_IndrUnit[j].RCGr == li_Gr)
                    {
                        wg.LstIdx = j;
                        li_Nos++;
                    }
                }
                // Units of other groups lying between the first and the last member.
                wg.btweenNos = wg.LstIdx - wg.FstIdx + 1 - li_Nos;

                // A group on rows 0, 1 and 4 gets btweenNos 4 − 0 + 1 − 3 = 2. For lanes, a group
                // on rows 0–3 takes lane 1, one on rows 2–5 overlaps it and takes lane 2, and one
                // on rows 6–7 overlaps neither and takes lane 1 again.
                int li_Dan = 1;
                while (g_WiredGroup.Exists(w => w.WireDan == li_Dan && w.FstIdx <= wg.LstIdx && wg.FstIdx <= w.LstIdx))
                {
                    li_Dan++;
                }
                wg.WireDan = li_Dan;
                g_WiredGroup.Add(wg);

                // The leader row is written only when RCGr − 1 is a valid index.
                if (li_Gr - 1 < g_IndrUnit.Length)
                {
                    g_IndrUnit[li_Gr - 1].WireDan = li_Dan;
                }
            }
        }

        // From 006_InstOutput/src/Modure/DrawWiringNew.PowerExplanations.cs (Inst_Output, DrawWiringNew.draw_Wiring).
        public void draw_Wiring()
        {
            // Column widths must be computed before any line position in this method is derived
            
            Calc_DaishiWidth();

            Make_WiringRcInfo_Datatable();//配線テーブルの作成

            gi_WrngErr = -1;
            Pen piColor1;
            int RcNos;
            int RcKind;

            //Indoor Unit Wireing
            foreach (WireGroup li_WiredGroup in g_WiredGroup)
            {
                // Every group from makeRCGrInfo has a lane of at least 1, so each group is checked
                // and drawn once, from its leader row.
                if (li_WiredGroup.WireDan > 0)
                {
                    RcKind = 0;
                    piColor1 = Bluepen[1];
                    // The OAU check below runs only when gi_WrngErr still equals its value from
                    // before this group.
                    int li_GrWrngErr = gi_WrngErr;
                    RcNos = get_RCGrRCNos(li_WiredGroup.RCGr);
                    // A group with no remote controllers turns red with -611, unless Is_RCGrDXKOne
                    // holds or no-remote wiring is permitted.
                    if (RcNos == 0)
                    {
                        if (!Is_RCGrDXKOne(li_WiredGroup) && gb_NoRc_Permit == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -611;
                        }
                    }
                    // Mixed remote kinds give -610 and skip the count checks. Otherwise the limit
                    // is 2, or 4 for kind 2, and exceeding it only turns the wire red without an
                    // error code.
                    if (Is_RCGr_MultipleKind(li_WiredGroup.RCGr, out RcKind))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }
                    else
                    {
                        gi_RCMaxNos = 2;
                        if (RcKind == 2)
                        {   //6대 이상이 있는 경우 4대까지 허용
                            gi_RCMaxNos = 4;
                        }
                        if (RcNos > gi_RCMaxNos)
                        {
                            piColor1 = Redepen[1];
                        }

                        //OAU는 배선된 RCContrl이 없다. 그러나 매치가 안되는 경우는 없도록 
                        if (gi_WrngErr == li_GrWrngErr && Is_Mixed_OAU(li_WiredGroup.RCGr) == false)
                        {
                            piColor1 = Redepen[1];
                            gi_WrngErr = -898;
                        }
                    }

                    // The group is drawn from its leader row RCGr − 1 in that row's lane, and only
                    // when that row exists.
                    int ji_IdrLogicIdx = li_WiredGroup.RCGr - 1;  
                    if (ji_IdrLogicIdx >= 0 && g_IndrUnit.Length > ji_IdrLogicIdx)
                    {
                        draw_eachWiring(ji_IdrLogicIdx, piColor1, g_IndrUnit[ji_IdrLogicIdx].WireDan, true);
                    }  


                }
            }


            //Individual XK RC배선
            for (int i = 0; i < dtViwIndoor.Count; i++)
            {
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    draw_eachRCWire(i, Bluepen[1]);
                }

                piColor1 = Bluepen[1];
                //RC GROUP이 0이면 개별 XK배선
                if (g_IndrUnit[i].RCGr == 0)
                {
                    // An ungrouped unit with no remote in either slot is error -611. The
                    // exceptions are the two indoor types named here, future units, and the case
                    // where no-remote wiring is permitted.
                    if (g_IndrUnit[i].RcType[0] == 0 && g_IndrUnit[i].RcType[1] == 0
                     & STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30001
                     & STC_GLB.Cnvrt_int(0, dtViwIndoor[i]["INDR_Type"].ToString()) != 30002
                     & g_IndrUnit[i].FutureFlag == 0 && gb_NoRc_Permit == false)
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -611;
                    }
                    // Two remotes with different line counts on one unit give -610, replacing a
                    // -611 set just before.
                    if (Is_RCGr_MultipleKind_OneIndoor(i))
                    {
                        piColor1 = Redepen[1];
                        gi_WrngErr = -610;
                    }


                    draw_eachRCWire(i, piColor1);
                }
            }


            //ODU Power Wire
            int li_INDRMca = gi_OutDrBiasX - gi_LnBiasX;
            Pen ai_pw_pen = Greenpen[1];
            if (gi_drawType == 1)
            {
                ai_pw_pen = dashBluPen;
            }

            // Unit 0 gets no power zigzag, since each zigzag joins a unit to the one above. The
            // H1,H2 labels appear on every unit, but only when there are at least two.
            for (int i = 0; i < gi_OutdrNos; i++)
            {
                if (i != 0)
                {
                    draw_eachOntdr_PwLine(i, li_INDRMca, ai_pw_pen);
                }

                if (gi_OutdrNos != 1)
                {
                    draw_Outdr_H1H2(i, li_INDRMca);
                }
            }

            // 무전압접점 신호선
            draw_Outdoor2Indoor(ai_pw_pen);
        }

        /// <summary>
        /// Background of the wiring table: one band in the Daishi colour per indoor unit row,
        /// across the page width. The bitmap itself was already painted white when it was set.
        /// </summary>
        public void draw_Back()
        {
            // Returns when nothing is ready to draw. Each band is 4 px shorter than the row, so
            // with the defaults row 1 fills y 65 to 121.
            if (_g == null || g_dtViwIndr == null)
            {
                return;
            }
            for (int i = 0; i < g_dtViwIndr.Count; i++)
            {
                _g.FillRectangle(g_DaishiBrush, gi_BiasX, gi_BiasY + gi_PHeight * i, gi_Pwidth, gi_PHeight - 4);
            }
        }

        /// <summary>
        /// Makes the indoor column wide enough for the widest indoor unit box: the power line
        /// column (gi_Daishi[0]) stays at least 20 px right of the box, and the remote column
        /// (gi_Daishi[1], the page width gi_Pwidth) moves with it. The layout's own widths are
        /// kept when they are wide enough, so calling it again changes nothing.
        /// </summary>
        public void Calc_DaishiWidth()
        {
            // Example: a gi_BiasIndrX of 40 and a widest box of 320 need 380. gi_Daishi[0] grows
            // by 20 from 360 to 380, and gi_Daishi[1] grows from 490 to 510, which becomes
            // gi_Pwidth.
            int li_MaxWidth = 0;
            if (g_IndrUnit != null)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i] != null && g_IndrUnit[i].Width > li_MaxWidth)
                    {
                        li_MaxWidth = g_IndrUnit[i].Width;
                    }
                }
            }

            int li_Need = gi_BiasIndrX + li_MaxWidth + 20;
            if (gi_Daishi[0] < li_Need)
            {
                int li_Add = li_Need - gi_Daishi[0];
                gi_Daishi[0] += li_Add;
                gi_Daishi[1] += li_Add;
            }
            gi_Pwidth = gi_Daishi[1];
        }

        /// <summary>
        /// Puts the selected indoor units, with the groups they belong to, into one remote
        /// controller group led by the first of them (RCGr = its row + 1). False, with nothing
        /// changed but the wiring error -613 (a group holds 2 to 16 units), when fewer than two
        /// units are selected or the group would exceed 16 units.
        /// </summary>
        public bool Engine_Groupine()
        {
            bool lb_Ret = false;
            int li_Fst = -1;
            // li_Grs collects each group of the selected units once. RCGr 0 is never added, so
            // ungrouped unselected units are never pulled in.
            List<int> li_Grs = new List<int>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked)
                {
                    if (li_Fst < 0)
                    {
                        li_Fst = i;
                    }
                    if (g_IndrUnit[i].RCGr > 0 && !li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        li_Grs.Add(g_IndrUnit[i].RCGr);
                    }
                }
            }

            int li_Nos = 0;
            // Counts every unit that is selected or in one of those groups, and moves li_Fst up
            // when a group member lies above the first selection. Selecting rows 3 and 5 while
            // rows 1 and 3 form group 2 counts rows 1, 3 and 5, and all three get RCGr 2.
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked || li_Grs.Contains(g_IndrUnit[i].RCGr))
                {
                    li_Nos++;
                    if (i < li_Fst)
                    {
                        li_Fst = i;
                    }
                }
            }

            if (li_Fst >= 0 && li_Nos >= 2 && li_Nos <= 16)
            {
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].IsClicked || li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        g_IndrUnit[i].RCGr = li_Fst + 1;
                    }
                }
                // The new grouping is turned into lanes and saved as an undo step; either way the
                // selection is cleared before returning.
                makeRCGrInfo();
                BackUp2Prv(false);
                lb_Ret = true;
            }
            else
            {
                gi_WrngErr = -613;
            }
            Reset_Applicable_Indoor();
            return lb_Ret;
        }

        /// <summary>
        /// Takes the selected indoor units out of their remote controller groups (RCGr 0). A
        /// group that loses its first unit is led by the first unit left in it.
        /// </summary>
        public bool Engine_GroupingRelease()
        {
            // Example: group 1 holds rows 0, 2 and 4. Releasing row 0 sets it to 0 and renumbers
            // rows 2 and 4 to 3, led by row 2. A group left with one member stays a group of one.
            bool lb_Ret = false;
            List<int> li_Grs = new List<int>();
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].IsClicked && g_IndrUnit[i].RCGr > 0)
                {
                    if (!li_Grs.Contains(g_IndrUnit[i].RCGr))
                    {
                        li_Grs.Add(g_IndrUnit[i].RCGr);
                    }
                    g_IndrUnit[i].RCGr = 0;
                    lb_Ret = true;
                }
            }

            foreach (int li_Gr in li_Grs)
            {
                int li_Fst = -1;
                for (int i = 0; i < g_IndrUnit.Length; i++)
                {
                    if (g_IndrUnit[i].RCGr == li_Gr)
                    {
                        if (li_Fst < 0)
                        {
                            li_Fst = i;
                        }
                        g_IndrUnit[i].RCGr = li_Fst + 1;
                    }
                }
            }

            // Lanes are rebuilt and an undo step is saved only when at least one unit was
            // released; the selection is cleared in both cases.
            if (lb_Ret)
            {
                makeRCGrInfo();
                BackUp2Prv(false);
            }
            Reset_Applicable_Indoor();
            return lb_Ret;
        }

        /// <summary>
        /// Clears the selection of every indoor unit and remote controller.
        /// </summary>
        public void Reset_Applicable_Indoor()
        {
            if (g_IndrUnit == null)
            {
                return;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                g_IndrUnit[i].IsClicked = false;
                // Remote selections are cleared only for rows that exist in the second dimension
                // of g_RCUnit.
                if (g_RCUnit != null && i < g_RCUnit.GetLength(1))
                {
                    for (int j = 0; j < g_RCUnit.GetLength(0); j++)
                    {
                        g_RCUnit[j, i].IsClicked = false;
                    }
                }
            }
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.IsEnableLastRb).
        /// <summary>
        /// Returns true only when no later row holds another box. A later RBinfo above 0, or a
        /// later RBinfo 0 with a real indoor unit, gives false; rows with negative RBinfo are
        /// ignored.
        /// </summary>
        private bool IsEnableLastRb(int pi_idx)
        {
            bool ret = true;
            for (int i = pi_idx + 1; i < dtViwIndoor.Count; i++)
            {
                if (g_RbUnit[i].RBinfo >= 0)
                {
                    if (g_RbUnit[i].RBinfo == 0)
                    {
                        if (HasRealIndoor_SameRb(i)) // SameRb
                        {
                            ret = false;
                            break;
                        }
                    }
                    else
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The joint of the D line to the outdoor unit for automatic addressing: drawn (green,
        /// and into the DXF table) when pi_WiredAuto is 1, painted out in white otherwise, so the
        /// check box can switch it on the drawn table.
        /// </summary>
        private void drawAutoAdressLine(int pi_WiredAuto)
        {
            // Example with the defaults: x runs from 80 + 85 = 165 to 175 and y is 20 + 195 / 4 =
            // 68. The white stroke is 1 px shorter at each end so the lines meeting there are not
            // erased, and it writes nothing to the DXF.
            if (_g == null)
            {
                return;
            }
            int[] draw_DXFAdd = new int[4];
            int li_X1 = gi_OutDrBiasX + gi_OutdrWidth;
            int li_X2 = li_X1 + gi_AutoPosx;
            int li_Y = gi_OutDrBiasY + ((gi_Outdrheight * 3) / 4);

            if (pi_WiredAuto == 1)
            {
                _g.DrawLine(Greenpen[1], li_X1, li_Y, li_X2, li_Y);
                DXF_SignalLine(li_X1, li_Y, li_X2, li_Y, draw_DXFAdd);
            }
            else
            {
                _g.DrawLine(Whitepen[1], li_X1 + 1, li_Y, li_X2 - 1, li_Y);
            }
        }

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.draw_RbMurti_Transmission_Line).
        /// <summary>
        /// 集合Rbの伝送線を描画する
        /// </summary>
        /// <param name="pi_idx">Rb行</param>
        private void draw_RbMurti_Transmission_Line(int pi_idx)
        {
            string[] lst = { "A", "B", "C", "D" };
            string sx;
            SizeF sf;

            int posX = gi_BiasX - 10;

            int posX_Rm1 = gi_BiasX + gi_BiasIndrX;
            int[] posY_Rm1 = new int[4];
            // The four nozzle levels (A to D) start at the box row's line level. They are spaced
            // by a quarter of the difference between get_RbHeight(2) and the base box height.
            int h2 = get_RbHeight(2);
            int h1 = gi_Rbheight;
            int hs = (h2 - h1) / 4;

            posY_Rm1[0] = g_IndrUnit[pi_idx].Location.Y
                + g_IndrUnit[pi_idx].Height - gi_LnBiasX;
            for (int i = 0; i < 4; i++)
            {
                if (i > 0)
                    posY_Rm1[i] = posY_Rm1[i - 1] + hs;
                // Draw "X1,X2"
                sx = "X1,X2";
                // Each nozzle gets "X1,X2" ending at posX, 10 px left of gi_BiasX. Its letter sits
                // one text height higher, two of its own widths left of posX.
                sf = _g.MeasureString(sx, g_fntX);
                float lx1 = (posX - (int)sf.Width);
                float ly1 = (posY_Rm1[i]);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx1, ly1);
                DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - (int)sf.Width), posY_Rm1[i], new int[4]);

                // Draw "A"
                sx = lst[i];
                sf = _g.MeasureString(sx, g_fntX);
                float lx2 = (posX - ((int)sf.Width * 2));
                float ly2 = (posY_Rm1[i] - (int)sf.Height);

                _g.DrawString(sx, g_fntX, g_Brush,
                    lx2, ly2);
                DXF_MLTEXT(sx, g_fntX, g_Brush, posX - ((int)sf.Width * 2), posY_Rm1[i] - ((int)sf.Height), new int[4]);
            }
            // Draw "X1,X2"
            sx = "X1,X2";
            sf = _g.MeasureString(sx, g_fntX);
            // A single "X1,X2" marks the box's own terminal at its left edge, level with nozzle A.
            float lx3 = (posX - gi_Rbwidth + 2);
            float ly3 = (posY_Rm1[0]);

            _g.DrawString(sx, g_fntX, g_Brush,
                lx3, ly3);
            DXF_MLTEXT(sx, g_fntX, g_Brush, (posX - gi_Rbwidth + 2), posY_Rm1[0], new int[4]);

            int posXFrom = 0;
            int posYFrom = 0;
            int posXTo = 0;
            int posYTo = 0;

            // Nozzles without rows keep strtIdx -1 and are skipped, as are nozzles whose first row
            // has no real indoor unit.
            _StEdIndx[] recIdxs = get_EachNozzle_Indoor(pi_idx);
            for (int cnt = 0; cnt < recIdxs.Length; cnt++)
            {
                if (recIdxs[cnt].strtIdx >= 0)
                {
                    if (HasRealIndoor_SameRb4Nozzle(recIdxs[cnt].strtIdx))
                    {
                        if (g_IndrUnit[recIdxs[cnt].strtIdx].FutureFlag == 0)
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            // Each nozzle's lane lies gi_LnBiasX × (4 − nozzle) right of posX.
                            // With 8 px, A turns down at +32, B at +24, C at +16 and D at +8, so
                            // the verticals do not cross.
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posX_Rm1;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        else
                        {
                            // 現ノズル事前ライン
                            posXFrom = posX;
                            posYFrom = posY_Rm1[cnt];
                            posXTo = posXFrom + gi_LnBiasX * (4 - cnt);
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            posXTo = posXFrom;
                            posYTo = g_IndrUnit[recIdxs[cnt].strtIdx].Location.Y
                                + g_IndrUnit[recIdxs[cnt].strtIdx].Height - gi_LnBiasX;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                            posXFrom = posXTo;
                            posYFrom = posYTo;
                            // For a future first unit the feed stops one gi_LnBiasX short of the
                            // indoor column, which is where the chain below starts for a future
                            // unit.
                            posXTo = posX_Rm1 - gi_LnBiasX;
                            posYTo = posYFrom;

                            _g.DrawLine(Greenpen[1],
                                posXFrom, posYFrom,
                                posXTo, posYTo);
                            DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            posXFrom = posXTo;
                            posYFrom = posYTo;
                        }
                        // Links consecutive rows of the nozzle with a step down from this row's
                        // line level to just above the next row's, then into the next unit. It
                        // stops short again when that unit is future, and rows whose next unit is
                        // not real are skipped.
                        for (int cnt1 = recIdxs[cnt].strtIdx; cnt1 < recIdxs[cnt].endIdx; cnt1++)
                        {
                            if (HasRealIndoor_SameRb4Nozzle(cnt1 + 1))
                            {
                                if (g_IndrUnit[cnt1].FutureFlag == 0)
                                {
                                    posXFrom = posX_Rm1;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom - gi_LnBiasX;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXFrom = posX_Rm1 - gi_LnBiasX;
                                    posYFrom = g_IndrUnit[cnt1].Location.Y
                                        + g_IndrUnit[cnt1].Height - gi_LnBiasX;

                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                posXTo = posXFrom;
                                posYTo = g_IndrUnit[cnt1 + 1].Location.Y
                                    + g_IndrUnit[cnt1 + 1].Height
                                    - gi_LnBiasX * 2;

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);

                                posXFrom = posXTo;
                                posYFrom = posYTo;
                                if (g_IndrUnit[cnt1 + 1].FutureFlag == 0)
                                {
                                    posXTo = posX_Rm1;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }
                                else
                                {
                                    posXTo = posXFrom;
                                    posYTo = posYFrom + gi_LnBiasX;
                                }

                                _g.DrawLine(Greenpen[1],
                                    posXFrom, posYFrom,
                                    posXTo, posYTo);
                                DXF_SignalLine(posXFrom, posYFrom, posXTo, posYTo, new int[4]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// How many indoor units belong to remote-controller group pi_Gr.
        /// </summary>
        private int getSameRcGrNos(int pi_Gr)
        {
            // Passing 0 counts the ungrouped units.
            int li_Nos = 0;
            if (g_IndrUnit == null)
            {
                return 0;
            }
            for (int i = 0; i < g_IndrUnit.Length; i++)
            {
                if (g_IndrUnit[i].RCGr == pi_Gr)
                {
                    li_Nos++;
                }
            }
            return li_Nos;
        }

        // From 006_InstOutput/src/Modure/DrawWiringNew.RcGroupsMca.cs (Inst_Output, DrawWiringNew.Is_RCGr_MultipleKind_OneIndoor).
        /// <summary>
        /// 指定したIndoor内RemoconにRemocon間Lineが異なるものがあるかどうか判定
        /// </summary>
        /// <param name="pi_Idx"></param>
        /// <returns></returns>
        private bool Is_RCGr_MultipleKind_OneIndoor(int pi_Idx)
        {
            // Returns true only when both remote slots hold types whose LineNos are positive and
            // different. A slot with type 0, with no master row, or with LineNos 0 does not count.
            int firstLineNos = 0;
            bool res = false;

            for (int jj = 0; jj < 2; jj++)
            {
                if (g_IndrUnit[pi_Idx].RcType[jj] > 0)
                {
                    //M_RemoconTypeの中からLineNos取得
                    DataTable dtMRC = STC_GLB.mgo_Dba.Get_M_RCType(g_IndrUnit[pi_Idx].RcType[jj]);

                    if (dtMRC.Rows.Count > 0)
                    {
                        int lineNos = STC_GLB.Cnvrt_int(0, dtMRC.Rows[0]["LineNos"].ToString());
                        if (lineNos > 0)
                        {
                            if (firstLineNos == 0)
                            {
                                firstLineNos = lineNos;
                            }
                            else if (firstLineNos != lineNos)
                            {
                                res = true;
                                break;
                            }
                        }
                    }
                }
            }
            return res;
        }

        // 室外機→室内機の作図
        private void draw_Outdoor2Indoor(Pen p_Pen)
        {
            int[] draw_DXFAdd = new int[4];     //#6631

            draw_DXFAdd[0] = 3;     //#6631

            SizeF p_Mssg = new SizeF();

            int iOutx = gi_OutDrBiasX + gi_OutdrWidth;

            int iIndx = gi_BiasX + gi_BiasIndrX;

            int p_ptY = gi_OutDrBiasY + (gi_Outdrheight / 2);



            int iMi = 0;
            // Only draw type 0 draws the trunk, the terminal label, the D line and the joints;
            // other types only read the WiredAuto value below.
            if (gi_drawType == 0)
            {

                draw_DXFAdd[2] = 0;     //#6631
                draw_DXFAdd[1] = 400;

                // 天吊Ｌ
                if (g_IndrUnit[0].FutureFlag == 1)
                {
                    // When the first unit is future, the trunk stops one gi_LnBiasX short and the
                    // DXF row carries 300 instead of 400.
                    iIndx -= gi_LnBiasX;
                    draw_DXFAdd[1] = 300;   //#6631
                }
                _g.DrawLine(p_Pen, iOutx, p_ptY, iIndx, p_ptY);
                DXF_SignalLine(iOutx, p_ptY, iIndx, p_ptY, draw_DXFAdd);    //#6631

                // ＬＮ
                iOutx = gi_OutDrBiasX + gi_OutdrWidth;
                p_ptY = gi_OutDrBiasY + (gi_Outdrheight / 2);

                String s_cmnt = gs_LN;

                p_Mssg = _g.MeasureString(s_cmnt, g_fntX);
                // The label sits one text height above the trunk; its DXF copy is 4 px lower than
                // the screen text.
                p_ptY -= (int)p_Mssg.Height;

                _g.DrawString(s_cmnt, g_fntX, g_Brush, iOutx + 2, p_ptY);

                int[] draw_DXFAdd2 = new int[4];    //#6631
                DXF_MLTEXT(s_cmnt, g_fntX, g_Brush, //#6631
                                iOutx + 2, p_ptY + 4, draw_DXFAdd2);
            }

            // D線
            draw_DXFAdd[0] = 0; //#6631
            iOutx = gi_OutDrBiasX + gi_OutdrWidth + gi_AutoPosx;
            iIndx = iOutx;

            p_ptY = gi_OutDrBiasY + ((gi_Outdrheight * 3) / 4);
            // The D line drops from three quarters of the first unit's height to 500 below its Y
            // bias, or 620 with more than three outdoor units. With the default bias of 20 that is
            // 520 or 640.
            iMi = gi_OutDrBiasY + 500;

            if ((gi_OutdrNos > 3) && (iMi < (gi_OutDrBiasY + 620)))
            {
                iMi = gi_OutDrBiasY + 620;
            }
            if (gi_drawType == 0)
            {
                _g.DrawLine(Greenpen[1], iOutx, p_ptY, iIndx, iMi);
                DXF_SignalLine(iOutx, p_ptY, iIndx, iMi, draw_DXFAdd);  //#6631
            }

            // WiredAuto of the outdoor row is stored for every draw type, but the joint is drawn
            // only for type 0.
            gi_WiredAuto = STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["WiredAuto"].ToString());//#6780

            // D線の継ぎ線を描画
            if (gi_drawType == 0)
            {
                drawAutoAdressLine(gi_WiredAuto);

                // 見出し記号
                draw_DXFAdd[0] = 3;     //#6631
                // iHKx holds a Y value: the middle of the first outdoor unit, used as the baseline
                // for each row's joint.
                int iHKx = gi_OutDrBiasY + (gi_Outdrheight / 2);
                int iLDTx = gi_BiasX + gi_BiasIndrX;
                iOutx = iLDTx - gi_LnBiasX;

                for (int i = 0; i < g_dtViwIndr.Count; i++)
                {
                    draw_DXFAdd[2] = i;     //#6631
                    p_ptY = gi_BiasY + (gi_PHeight * i);
                    if (gi_HrFlag != 1)
                    {

                        // Rows after the first are joined to the row above when
                        // HasRealIndoor_AfterMe(i) holds. With the defaults, row 1 goes from y 112
                        // up 8 to 104, runs vertically to 60, and goes up 8 to 52, the level of
                        // row 0, so each joint spans exactly one row height.
                        if ((i != 0) && (HasRealIndoor_AfterMe(i)))
                        {
                            p_ptY = iHKx + (gi_PHeight * i);
                            iMi = p_ptY - gi_LnBiasY;

                            // A future unit is reached by a straight step on the lane and a
                            // present one by a slant from the indoor column, at both ends of the
                            // joint.
                            if (g_IndrUnit[i].FutureFlag == 1)
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;     //#6631
                                DXF_SignalLine(iOutx, p_ptY, iOutx, iMi, draw_DXFAdd);  //#6631
                            }
                            else
                            {
                                _g.DrawLine(p_Pen, iLDTx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;     //#6631
                                DXF_SignalLine(iLDTx, p_ptY, iOutx, iMi, draw_DXFAdd);  //#6631
                            }

                            p_ptY = iMi - (gi_PHeight - (gi_LnBiasY * 2));
                            _g.DrawLine(p_Pen, iOutx, iMi, iOutx, p_ptY);
                            // The vertical run carries 500 plus the row in its DXF parameters; the
                            // short end pieces carry 0.
                            draw_DXFAdd[1] = 500 + i;     //#6631
                            DXF_SignalLine(iOutx, iMi, iOutx, p_ptY, draw_DXFAdd);  //#6631

                            iMi = p_ptY - gi_LnBiasY;

                            if (g_IndrUnit[i - 1].FutureFlag == 1)
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iOutx, iMi);
                                draw_DXFAdd[1] = 0;     //#6631
                                DXF_SignalLine(iOutx, p_ptY, iOutx, iMi, draw_DXFAdd);  //#6631
                            }

                            else
                            {
                                _g.DrawLine(p_Pen, iOutx, p_ptY, iLDTx, iMi);
                                draw_DXFAdd[1] = 0;     //#6631
                                DXF_SignalLine(iOutx, p_ptY, iLDTx, iMi, draw_DXFAdd);  //#6631
                            }
                        }
                    }
                }
            }
        }

        private Brush g_DaishiBrush;

        // From 006_InstOutput/src/Modure/DrawWiring.PowerLineAndRb.cs (Inst_Output, DrawWiring.get_EachNozzle_Indoor).
        /// <summary>
        /// Returns the first and last indoor row of each of the four nozzles of the box at pi_idx.
        /// </summary>
        private _StEdIndx[] get_EachNozzle_Indoor(int pi_idx)
        {
            _StEdIndx[] ret;

            ret = new _StEdIndx[4];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i].strtIdx = -1;
                ret[i].endIdx = -1;
            }

            int capacity = g_RbUnit[pi_idx].CurrentDan;
            // Rows are scanned from the box row for as long as gi_RbCnnctIdx maps them to this
            // box. NozzleNo 1 to 4 records the first and last row of that nozzle; other numbers
            // are ignored.
            for (int i = pi_idx; i < g_IndrUnit.Length; i++)
            {
                if (gi_RbCnnctIdx[i] != pi_idx)
                    break;

                for (int j = 0; j < ret.Length; j++)
                {
                    if (g_RbUnit[i].NozzleNo == (j + 1))
                    {
                        if (ret[j].strtIdx == -1)
                            ret[j].strtIdx = i;
                        ret[j].endIdx = i;
                    }
                }
            }
            return ret;
        }

        // From 006_InstOutput/src/Modure/DrawWiringNew.RcGroupsMca.cs (Inst_Output, DrawWiringNew.get_RCGrRCNos).
        /// <summary>
        ///　指定したRCGrにあるRemocon台数を返すメソッド
        /// </summary>
        /// <param name="pi_RCGr"></param>
        /// <returns></returns>
        private int get_RCGrRCNos(int pi_RCGr)
        {
            // Counts the filled remote slots over the group's units: three units with two, one and
            // no remotes give 3. A group number of 0 or below gives 0.
            int rcNos = 0;
            //RC Grでdata View からIndoorを検索し、合計remocon台数をget
            if (pi_RCGr > 0)
            {
                for (int ii = 0; ii < this.dtViwIndoor.Count; ii++)
                {
                    if (g_IndrUnit[ii].RCGr == pi_RCGr)
                    {
                        for (int jj = 0; jj < 2; jj++)
                        {
                            if (g_IndrUnit[ii].RcType[jj] > 0)
                            {
                                rcNos++;
                            }
                        }
                    }
                }
            }
            return rcNos;
        }

    }
}

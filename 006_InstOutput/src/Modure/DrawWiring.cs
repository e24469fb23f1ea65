/*
 * Draws the outdoor-unit section of a wiring diagram onto a bitmap and repeats each drawing step
 * through DXF_ calls, while holding the layout offsets, pens, fonts and undo history used across
 * the partial class. One of the initialize_GraphicBias methods sets the layout for a series. The
 * bitMap setter creates the Graphics target and clears it. Callers then assign the indoor units,
 * remote-controller units and data views before drawing. draw_Outdoor reads the current outdoor
 * row from Utils, loads series and project power values through set_drawTypePs, and then draws
 * unit pictures and a boxed legend. BackUp2Prv, the HistPointer setter and DoUndo_Histry keep two
 * parallel snapshot lists for undo and redo, and the WiredAuto and NoRcPermit setters write back
 * to the outdoor row and redraw at once unless DXF mode is on.
 */
using System;

using System.Reflection;
using System.Resources;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using System.Drawing;

using Inst_Output.CustomTool;

namespace Inst_Output.Modure{
    public partial class DrawWiring{
        private CommonModule CM=new CommonModule();
        private CF_Wiring CFW=new CF_Wiring();

		/// <summary>
		/// Used only by the constructor, to find the ResourceGif resources inside this assembly.
		/// </summary>
		private Assembly g_asm = System.Reflection.Assembly.GetExecutingAssembly();
		private ResourceManager _rm;
		/// <summary>
		/// Created by the bitMap setter; draw_Outdoor draws through it, so bitMap must be assigned
		/// before any drawing.
		/// </summary>
		private Graphics _g;
		private Bitmap g_Bitmap;
		private int gi_OutdrWidth;
		private int gi_Outdrheight;
		private int gi_IndrWidth;
		private int gi_Indrheight;

		private int gi_BiasX;
		private int gi_BiasY;
		private int gi_BiasIndrX;
		private int gi_Pwidth;
		private int gi_PHeight;

        /// <summary>
        /// Starts at -1, and the FM branch of NoRcPermit resets it to -1 before it checks again;
        /// callers read it through WiringErr.
        /// </summary>
        private int gi_WrngErr=-1;

		private int gi_OutDrBiasX;
		private int gi_OutDrBiasY;
		private int gi_OutrBitwn;
		private int gi_LnBiasX;
		private int gi_LnBiasY;
		private int gi_RCBiasY;

        private int gi_RCBiasX;
        private int gi_AutoPosx;
        private int gi_ML_UnitWidth;
        private int gi_HNzlX;
        private int gi_HNzlY;
        private string gs_OutdrIdx="";
        private string gs_OutDR_Model="";
         
        /// <summary>
        /// The constructor fills each pen array so that indexes 0, 1 and 2 hold widths 1, 2 and 3.
        /// </summary>
        Pen[] Bluepen=new Pen[3] ;
        Pen[] Redepen=new Pen[3] ;
        Pen[] Greenpen=new Pen[3] ;
        Pen[] Whitepen = new Pen[3];

		private Pen LiteBluePen;

        /// <summary>
        /// The constructor replaces this initial pen with a dotted blue pen of width 2.
        /// </summary>
        private Pen dashBluPen=new Pen(Color.Blue);
		private Font g_fnt7;
        private Font g_fntX;
        private Font g_fntX1;
        private Font g_fntX2;
		private Brush g_Brush;
		private Brush g_WhiteBrush;
		private Brush g_DaishiBrush;

        private string gs_Series="";

        private DataRow gdtRow_Outdoor;
        private List<DataRow> gLst_WrngOutrs;
        /// <summary>
        /// Live indoor and remote-controller state: g_RCUnit has two rows, and each column matches
        /// an indoor index. The history methods index all of these up to g_dtViwIndr.Count, so each
        /// array must be at least that long.
        /// </summary>
        private NewVRF.CustomTool.IndoorWiredUnit[] g_IndrUnit;
        private IndoorWiredUnit g_AplFstIndrUnit;
        private DataView g_dtViwIndr;
        private NewVRF.CustomTool.RemoconUnit[,] g_RCUnit;

        private NewVRF.CustomTool.BranchBox[] g_BranchBox;
        /// <summary>
        /// Number of combined outdoor rows found by draw_Outdoor for the current model.
        /// </summary>
        private int gi_OutdrNos=0;

        private int gi_WiredAuto;

       /// <summary>
       /// Entry k of g_IndrHist and entry k of g_RCHist together form one snapshot, and
       /// g_HistPointer marks the snapshot that is shown. Every add and remove touches both lists,
       /// so their indexes stay paired.
       /// </summary>
       private int g_HistPointer=0;
	   private List<structWiredUnit[]> g_IndrHist;
	   private List<structRCUnit[,]> g_RCHist;
       private Boolean gb_DXFMode;
       private long gl_DXFSeqNo=0;
       /// <summary>
       /// Taken from the series table in set_drawTypePs; the WiredAuto setter redraws only when
       /// this is 0.
       /// </summary>
       private int gi_drawType;
       private int gi_WrngKind = 1; //0:結線なし  1:ライン引き  2:形状＋ライン引き

       private double gd_MaxMCA=0;
       private string gs_Y1Y2Y3="";
       private string gs_x1x2="";
       private string gs_LN="";
       private string gs_Ps1="";
       private string gs_Ps2="";
       private string gs_L1L2L3N="";
       private string gs_Braker="";
       private int[] gi_Daishi={360,490};
       /// <summary>
       /// Indoor-count limit from the series or project data; 10000 is used when no limit is found.
       /// </summary>
       private int gi_LeakPWNos=0;
       private int gi_IndrBoxWidth=0;
       private int gi_IndoorBoxSpace=0;
       private int gi_MxIndooNos=5;
       private int gi_HrFlag=0;
       private List<WireGroup> g_WiredGroup = new List<WireGroup>();

       private List<Point> gp_Nzl=new List<Point>();

       private double[] gd_PosX=new double[4];
       private double[] gd_PosY=new double[4];
       private string[] gs_Data=new string[4];
        
       private RBPipeUnit[] g_RbUnit;
       private double[] gd_Rbcapa;
       private int gi_Rbwidth;
       private int gi_Rbheight;
       private int gi_RbImgHeight;
       private int[] gi_RbCnnctIdx;

       private int gi_rmFstidx=-1;
       private int gi_rmLstidx=-1;
       private int gi_rmLstItem=0;
       /// <summary>
       /// The NoRcPermit setter redraws only when this is 2, and draw_Outdoor moves the legend box
       /// left by 40 unless it is 1.
       /// </summary>
       private int gi_LineMode=0;  //接続線描画

       private bool gb_NoRc_Permit = false;

       private Boolean gb_IncludeDXK=false;
       private Boolean gb_ReportVRF=false;

       private int gi_RCMaxNos = 2;


        /// <summary>
        /// Builds the drawing tools once per instance and starts with an empty history at pointer
        /// 0, DXF mode off and wiring kind 1; the layout offsets stay zero until an
        /// initialize_GraphicBias method runs.
        /// </summary>
        public DrawWiring(){
			_rm=new ResourceManager("Inst_Output.Resources.ResourceGif",this.g_asm);

            for (int li_loop = 0; li_loop < Bluepen.Length; li_loop++)
            {
                Bluepen[li_loop] = new Pen(Color.Blue, (float)(li_loop + 1));
                Redepen[li_loop] = new Pen(Color.Red, (float)(li_loop + 1));
                Greenpen[li_loop] = new Pen(Color.Green, (float)(li_loop + 1));
                Whitepen[li_loop] = new Pen(Color.White, (float)(li_loop + 1));
            }

            LiteBluePen = new Pen(Color.LightBlue, 3);

            dashBluPen = new Pen(Color.Blue, 2);
            dashBluPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            g_fnt7 = new Font("Arial", 6, FontStyle.Regular);
            g_fntX = new Font("Arial", 7, FontStyle.Regular);
            g_fntX1 = new Font("Arial", 8, FontStyle.Bold);
            g_fntX2 = new Font("Arial", 11, FontStyle.Bold);

            g_Brush = new SolidBrush(Color.Blue);
            g_WhiteBrush = new SolidBrush(Color.White);
            g_DaishiBrush = new SolidBrush(Color.FromArgb(220, 240, 255));

            g_HistPointer = 0;
            g_IndrHist = new List<structWiredUnit[]>();
            g_RCHist = new List<structRCUnit[,]>();

            gl_DXFSeqNo=0;
            gb_DXFMode=false;
            gi_WrngKind=1;

        }			
		
		 /// <summary>
		 /// Default layout: the panel width comes from the second gi_Daishi entry (490), and the
		 /// DXF sequence counter is reset, so running any initializer also restarts DXF numbering.
		 /// </summary>
		 public void initialize_GraphicBias(){
            gi_OutdrWidth=85;  
            gi_Outdrheight=65; 
			gi_BiasX=200;          
			gi_BiasY=5;
			gi_BiasIndrX=40;

            gi_Pwidth=gi_Daishi[1];
            gi_PHeight=60;

			gi_OutDrBiasX=80       ;
			gi_OutDrBiasY=20   ;
			gi_OutrBitwn=70    ;
			gi_LnBiasX=8       ;
			gi_LnBiasY=8       ;
			gi_RCBiasY=10       ;


			gi_RCBiasX= 4;
            gl_DXFSeqNo=0;
            gi_AutoPosx=10;
        }

        /// <summary>
        /// Same as the default layout but with a wider left bias (300) and taller panels (65). It
        /// also sets the branch-box sizes, so gi_Rbheight works out to 65 - 5 = 60.
        /// </summary>
        public void initialize_GraphicBias_Hr()
        {
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 300;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;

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
            gi_Rbheight = gi_PHeight - 5;
            gi_RbImgHeight = 39; 
        }

        /// <summary>
        /// FM layout: uses a fixed panel width of 350 instead of gi_Daishi, with a smaller outdoor
        /// X offset (40) and panel height 52.
        /// </summary>
        public void initialize_GraphicBias_FM()
        {
            gi_OutdrWidth = 85;
            gi_Outdrheight = 65;
            gi_BiasX = 250;
            gi_BiasY = 5;
            gi_BiasIndrX = 40;

            gi_Pwidth = 350;
            gi_PHeight = 52;

            gi_OutDrBiasX = 40;
            gi_OutDrBiasY = 24;
            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;


            gi_RCBiasX = 4;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;
        }

        /// <summary>
        /// ML layout, with larger outdoor and indoor pictures and an indoor box width and spacing
        /// that only this initializer sets.
        /// </summary>
        public void initialize_GraphicBias_ML()
        {
            gi_OutdrWidth = 120;
            gi_Outdrheight = 90;
            gi_IndrWidth = 100;
            gi_Indrheight = 75;
            gi_Pwidth = 80;

            gi_PHeight = 70;

            gi_OutDrBiasX = 50;
            gi_OutDrBiasY = 10;
            gi_ML_UnitWidth = 20;

            gi_HNzlX = 20;
            gi_HNzlY = 25;

            gi_BiasIndrX = 30;

            // Adds up the widths to the left of the indoor column: 50 + 10 + 120 + 20 + 20*4 + 30
            // = 310. Changing any of those widths moves the indoor column with it.
            gi_BiasX = gi_OutDrBiasX + 10 + gi_OutdrWidth+ gi_ML_UnitWidth + gi_HNzlX*4 + gi_BiasIndrX;
            gi_BiasY = gi_OutDrBiasY;

            gi_IndoorBoxSpace =8;
            gi_IndrBoxWidth = 200;

            gi_OutrBitwn = 70;
            gi_LnBiasX = 8;
            gi_LnBiasY = 8;
            gi_RCBiasY = 10;
            gi_RCBiasX = 50;
            gl_DXFSeqNo = 0;
            gi_AutoPosx = 15;

        }

        /// <summary>
        /// Assigning a bitmap creates a new Graphics for it and fills it with white. The getter
        /// returns the same bitmap, so callers read the finished drawing back through it.
        /// </summary>
        public Bitmap bitMap{
			get{
				return g_Bitmap;
			}

			set{
				g_Bitmap=value;
				// Get a graphics object from the image so we can draw on it.
				this._g=Graphics.FromImage(this.g_Bitmap);
				// Clear the image to white.
				this._g.FillRectangle(Brushes.White,0,0,this.g_Bitmap.Width,this.g_Bitmap.Height);
			}
		}

        public int BiasX{
			get{
				return this.gi_BiasX;
			}
		}

		public int BiasY{
			get{
				return this.gi_BiasY;
			}
		}

        public int BiasIndrX
        {
			get{
				return this.gi_BiasIndrX;
			}
		}

        public int PHeight
        {
			get{
				return this.gi_PHeight;
			}
		}

		public int Pwidth{
			get{
				return gi_Pwidth;
			}
		}
		
        public int OutDrBiasY{
			get{
				return this.gi_OutDrBiasY;
			}
			set{
				this.gi_OutDrBiasY=value;
			}
		}
        public int OutdrWidth
        {
			get{
				return this.gi_OutdrWidth;
			}
			set{
				this.gi_OutdrWidth=value;
			}
		}
        public int OutrBitwn
        {
			get{
				return this.gi_OutrBitwn;
			}
			set{
				this.gi_OutrBitwn=value;
			}
		}
        public string Series
        {
			set{
				gs_Series=value; 
			}
		}

       public int LineMode
       {
           set
           {
               gi_LineMode = value;
           }
       }

        /// <summary>
        /// Each read runs Serch_Applicable_FstIndoor before it returns g_AplFstIndrUnit.
        /// </summary>
        public NewVRF.CustomTool.IndoorWiredUnit FstAplIndrUnit
        {
			get{
                Serch_Applicable_FstIndoor();
				return this.g_AplFstIndrUnit;
			}
		}
        /// <summary>
        /// Computed again on every read; nothing is cached.
        /// </summary>
        public int AplIndrUnitNos
        {
			get{
                return Serch_Applicable_IndoorNos(); 
			}
		}
        public DataRow dtRowOutdoor
        {
			get{
				return gdtRow_Outdoor;
			}
			set{
				gdtRow_Outdoor=value;
			}
		}
        public NewVRF.CustomTool.IndoorWiredUnit[] IndoorUnits
        {
			get{
				return g_IndrUnit;
			}
			set{
				g_IndrUnit=value;
			}
		}
        public NewVRF.CustomTool.RemoconUnit[,] RemoConUnit
        {
			get{
				return g_RCUnit;
			}
			set{
				g_RCUnit=value;
			}
		} 

        public NewVRF.CustomTool.BranchBox[] BranchBoxes
        {
			set{
				g_BranchBox=value;
			}
		} 
        public DataView dtViwIndoor
        {
			get{
                return g_dtViwIndr;
			}
			set{
                g_dtViwIndr = value;
			}
		} 

        /// <summary>
        /// Set_RbMultInfo runs only for a non-null array; assigning null just stores null.
        /// </summary>
        public RBPipeUnit[] RbUnit
        {
            set
            {
                g_RbUnit = value;
                if (g_RbUnit != null)
                {
                    Set_RbMultInfo();
                }
            }
        }
        public double[] RbCapacity
        {
            set
            {
                gd_Rbcapa = value;
            }
        }
        public int[] RbCnnctIdx
        {
            set
            {
                gi_RbCnnctIdx = value;
            }
        }
        

        public List<DataRow> WirigOuters
        {
            set
            {
                gLst_WrngOutrs=value;
            }
        }
        public Boolean ReportVRF
        {
            set
            {
                gb_ReportVRF = value;
            }
        } 
        /// <summary>
        /// A non-negative value moves the pointer and at once copies that snapshot back into the
        /// live units, so it must be below HistListNos. A negative value only resets the pointer to
        /// 0 and restores nothing.
        /// </summary>
        public int HistPointer
        {
            get
            {
                return g_HistPointer;
            }
            set
            {
                if (value>=0){
                    g_HistPointer=value;
                    DoUndo_Histry();
                } else {
                    g_HistPointer=0;
                }
            }
        }
        /// <summary>
        /// Number of stored snapshots; valid HistPointer values run from 0 to this count minus 1.
        /// </summary>
        public int HistListNos
        {
            get
            {
                return this.g_IndrHist.Count;
            }
        } 
        /// <summary>
        /// Does nothing when the value is unchanged. Otherwise it writes the value into the outdoor
        /// row, and redraws the address line only outside DXF mode and when gi_drawType is 0.
        /// </summary>
        public int WiredAuto
        {
            get
            {
                return gi_WiredAuto;   
            }

            set
            {
                if (gi_WiredAuto!=value)
                {
                    gi_WiredAuto=value;
                    Utils._dtRowOutdoor["WiredAuto"]=gi_WiredAuto;
                    if (!gb_DXFMode && gi_drawType==0) drawAutoAdressLine(gi_WiredAuto);
                }

            }
        }
        public int RCBiasX
        {
            get
            {
                return this.gi_RCBiasX;   
            }

            set
            {
                this.gi_RCBiasX=value;   
            }
        }
        public int RCBiasY
        {
            get
            {
                return this.gi_RCBiasY;   
            }

            set
            {
                this.gi_RCBiasY=value;   
            }
        }
        public int WiringErr
        {
            get
            {
                return this.gi_WrngErr;   
            }
        }
        /// <summary>
        /// When true, the WiredAuto and NoRcPermit setters skip their immediate redraw.
        /// </summary>
        public Boolean DXFMode
        {
            set
            {
                gb_DXFMode=value;
            }
        }
        public int DXF_WiringKind
        {
            set
            {
                gi_WrngKind=value;
            }
        }

        public int IndoorBoxWidth
        {
            get
            {
                return gi_IndrBoxWidth;
            }
        }

        public int IndoorBoxSpace
        {
            get
            {
                return gi_IndoorBoxSpace;
            }
        }
        public int HtrcvyFlag
        {
            set
            {
                gi_HrFlag=value;
            }
        }  

        public int RCMaxNos{get{return this.gi_RCMaxNos;}}
        
        /// <summary>
        /// Acts only on a change. It mirrors the flag into the outdoor row's DelFlag as 1 or 0, and
        /// then, outside DXF mode and with line mode 2, redraws with the routine that matches the
        /// heat-recovery flag and the series.
        /// </summary>
        public Boolean NoRcPermit
        {
            set
            {
                if (gb_NoRc_Permit != value)
                {
                    gb_NoRc_Permit = value;

                    if (gb_NoRc_Permit) Utils._dtRowOutdoor["DelFlag"] = 1;
                    else Utils._dtRowOutdoor["DelFlag"] = 0;

                    if (!gb_DXFMode && gi_LineMode == 2)
                    {
                        if (gi_HrFlag == 1)
                        {
                            //熱回収タイプ
                            draw_Wiring_transmission();
                        }
                        else
                        {
                            //結線図
                            if (Utils._Series == enm_Series.ML.ToString())
                                this.draw_IndoorPicture_ML();
                            else if (Utils._Series == enm_Series.FM.ToString())
                            {
                                // Cleared before the check so that an error from an earlier run
                                // does not remain.
                                gi_WrngErr = -1;
                                Check_Has_Remocon_FM();
                            }
                            else
                                this.draw_Wiring();
                        }
                    }

                }
            }
        } 
        /// <summary>
        /// Resets every power and terminal string first, so a series with no matching rows leaves
        /// empty values rather than those of the previous outdoor unit. Project power data, when
        /// present, then overrides the series values.
        /// </summary>
        private void set_drawTypePs(string ps_Outdr_Type)
        {
	        gs_Y1Y2Y3="";
	        gs_x1x2="";
            gs_LN="";
	        gd_MaxMCA=0;
            gs_L1L2L3N="";
            gi_LeakPWNos=0;
	        gs_Braker="";

            DataTable dti;
            

	      // Only the first matching series row is used.
	      dti = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_Series(gs_Series, ps_Outdr_Type);
	      if (dti.Rows.Count > 0){
              gi_drawType=ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dti.Rows[0]["drawType"].ToString());
              gs_Y1Y2Y3=dti.Rows[0]["y1y2y3"].ToString();
              gs_x1x2=dti.Rows[0]["x1x2"].ToString();
              gs_LN=dti.Rows[0]["LN"].ToString();
              gd_MaxMCA=ClsSTC_GLB.STC_GLB.Cnvrt_Double(dti.Rows[0]["MaxMCA"].ToString());
              gs_L1L2L3N=dti.Rows[0]["param1"].ToString();
              gi_LeakPWNos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dti.Rows[0]["param2"].ToString());
              // Turns a missing or zero limit into 10000, the same value Calc_Leakage_Indoor_Nos
              // returns when no indoor type sets a limit.
              if (gi_LeakPWNos==0) gi_LeakPWNos=10000;
              gs_Braker=dti.Rows[0]["Breaker"].ToString();
          }

            DataRow DR_1;
          // A project power row replaces MaxMCA and the breaker value from the series row, and
          // also sets both power-supply strings.
          DR_1=this.CFW.get_Wiring_Project_TtlPower(gs_Series,ps_Outdr_Type);
          if (DR_1!=null){
            gd_MaxMCA=ClsSTC_GLB.STC_GLB.Cnvrt_Double(DR_1["tp_MaxMCA"].ToString());
            // Adds the enum member name as a unit suffix; for example, a tp_Breaker of 20 becomes
            // "20A".
            gs_Braker=DR_1["tp_Breaker"].ToString()+eum_Amp.A.ToString();
            gs_Ps1=DR_1["Cable_Size1"].ToString();
            gs_Ps2=DR_1["tp_Voltage"].ToString();

            int li_Current_Leakage = ClsSTC_GLB.STC_GLB.Cnvrt_int( 0,DR_1["tp_Current_Leakage"].ToString());

            // Recomputes the limit from the indoor units, which overrides the series param2 value.
            gi_LeakPWNos = Calc_Leakage_Indoor_Nos(li_Current_Leakage);

           }
        }

        /// <summary>
        /// Returns the smallest CnnctIndr_MaxNos over all rows of g_dtViwIndr for the given leakage
        /// current, or 10000 when the view is empty or no type has a row. Example: types giving 8
        /// and 5 return 5. g_dtViwIndr must be assigned first.
        /// </summary>
        private int Calc_Leakage_Indoor_Nos(int pi_Current_Leakage)
        {
            int li_Current_Leakage;
            DataTable dt_1;
            int li_return = 10000;

            for (int li_idx = 0; li_idx < g_dtViwIndr.Count; li_idx++)
            {
                dt_1 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Current_Leakage(gs_Series, pi_Current_Leakage, g_dtViwIndr[li_idx]["INDR_Type"].ToString());
                // Indoor types with no matching row are skipped and do not lower the limit.
                if (dt_1.Rows.Count <= 0) continue;

                li_Current_Leakage = ClsSTC_GLB.STC_GLB.Cnvrt_int(0,dt_1.Rows[0]["CnnctIndr_MaxNos"].ToString());
                if (li_Current_Leakage < li_return) li_return = li_Current_Leakage;
            }
            return li_return;
        }


//結線線図=========================================================
		public void  BackUp2Prv(Boolean wb_ClickFlg){
            // Drops every snapshot after the current pointer first, so a new backup throws away
            // any undone steps that could have been redone.
            DeleteHistry(g_HistPointer);
            // Both arrays are sized from g_dtViwIndr.Count, and the remote-controller snapshot
            // always keeps two rows.
            structWiredUnit[] s_IndrU= new structWiredUnit[g_dtViwIndr.Count];
            structRCUnit[,] s_RCU= new structRCUnit[2,g_dtViwIndr.Count];

            for(int i=0;i<g_dtViwIndr.Count;i++){
                s_IndrU[i]= new structWiredUnit();
                s_IndrU[i].Reset();
                s_IndrU[i].Text=g_IndrUnit[i].Text;
                s_IndrU[i].index=g_IndrUnit[i].index;

                s_IndrU[i].IndoorName   = g_IndrUnit[i].IndoorName;
                s_IndrU[i].Address=g_IndrUnit[i].Address;
                s_IndrU[i].INDR_Index=g_IndrUnit[i].INDR_Index;

                s_IndrU[i].ImageControl=g_IndrUnit[i].ImageControl;

                // With false, the saved units are stored as not clicked, so restoring this
                // snapshot clears any selection.
                if (wb_ClickFlg){
                    s_IndrU[i].IsClicked=g_IndrUnit[i].IsClicked;
                }else{
                    s_IndrU[i].IsClicked=false;
                }

                s_IndrU[i].RcType[0]=g_IndrUnit[i].RcType[0];
                s_IndrU[i].RcType[1]=g_IndrUnit[i].RcType[1];
                s_IndrU[i].RCGr=g_IndrUnit[i].RCGr;
                s_IndrU[i].WireDan=g_IndrUnit[i].WireDan;

                for(int li_loop=0;li_loop<2;li_loop++){
                    s_RCU[li_loop,i]=new structRCUnit();
                    s_RCU[li_loop,i].Text=g_RCUnit[li_loop,i].Text;
                    s_RCU[li_loop,i].index=g_RCUnit[li_loop,i].index;
                    s_RCU[li_loop,i].subindex=g_RCUnit[li_loop,i].subindex;
                    s_RCU[li_loop,i].RCType=g_RCUnit[li_loop,i].RCType;
                    s_RCU[li_loop,i].RCTypeName=g_RCUnit[li_loop,i].RCTypeName;
                }
            }
            // Runs after the truncation above, so the list count is g_HistPointer + 1 at this
            // point.
            LimitHistory();

            g_IndrHist.Add(s_IndrU);
            g_RCHist.Add(s_RCU);

            // The pointer always ends on the snapshot just added.
            g_HistPointer=g_IndrHist.Count-1;
        }

        /// <summary>
        /// Removes the oldest snapshot pair when the pointer is above 50. Since the count is
        /// pointer + 1 when BackUp2Prv calls this, a pointer of 51 means 52 entries; one is removed
        /// and one added, so the history stays at 52 entries.
        /// </summary>
        private void LimitHistory()
        {
            if (g_HistPointer>50)
            {
                g_IndrHist.RemoveAt(0);
                g_RCHist.RemoveAt(0);
            }
        }
        /// <summary>
        /// Clears all history and stores the current state as the only snapshot, unclicked, at
        /// pointer 0.
        /// </summary>
        public void initHistory()
        {
            DeleteHistry();
            BackUp2Prv(false);
        }
        /// <summary>
        /// Keeps entries 0 through pi_Pointer in both lists; a negative pointer leaves the history
        /// unchanged.
        /// </summary>
        public void DeleteHistry(int pi_Pointer)
        {
            if (pi_Pointer>=0){
                for(int i=g_IndrHist.Count-1;i>pi_Pointer;i--){
                    g_IndrHist.RemoveAt(i);
                    g_RCHist.RemoveAt(i);
                }
            }
        }

	    /// <summary>
	    /// Empties both lists from the back and resets the pointer to 0.
	    /// </summary>
	    private void DeleteHistry(){
            for(int i=g_IndrHist.Count;i>0;i--){
                g_IndrHist.RemoveAt(i-1);
                g_RCHist.RemoveAt(i-1);
            }
            g_HistPointer=0;
        }

        /// <summary>
        /// Copies the snapshot at g_HistPointer back into the live units; the pointer must already
        /// be a valid index.
        /// </summary>
        private void DoUndo_Histry(){
            for(int i=0;i<g_dtViwIndr.Count;i++){
                g_IndrUnit[i].Text=g_IndrHist[g_HistPointer][i].Text;
                g_IndrUnit[i].index=g_IndrHist[g_HistPointer][i].index;
                g_IndrUnit[i].IndoorName=g_IndrHist[g_HistPointer][i].IndoorName;
                g_IndrUnit[i].Address=g_IndrHist[g_HistPointer][i].Address;
                g_IndrUnit[i].INDR_Index=g_IndrHist[g_HistPointer][i].INDR_Index;
                g_IndrUnit[i].ImageControl=g_IndrHist[g_HistPointer][i].ImageControl;

                g_IndrUnit[i].RcType[0]=g_IndrHist[g_HistPointer][i].RcType[0];
                g_IndrUnit[i].RcType[1]=g_IndrHist[g_HistPointer][i].RcType[1];
                g_IndrUnit[i].RCGr=g_IndrHist[g_HistPointer][i].RCGr;
                g_IndrUnit[i].WireDan=g_IndrHist[g_HistPointer][i].WireDan;

                for(int li_loop=0;li_loop<2;li_loop++){
                    g_RCUnit[li_loop,i].Text=g_RCHist[g_HistPointer][li_loop,i].Text;
                    g_RCUnit[li_loop,i].index=g_RCHist[g_HistPointer][li_loop,i].index;
                    g_RCUnit[li_loop,i].subindex=g_RCHist[g_HistPointer][li_loop,i].subindex;
                    g_RCUnit[li_loop,i].RCType=g_RCHist[g_HistPointer][li_loop,i].RCType;
                    g_RCUnit[li_loop,i].RCTypeName=g_RCHist[g_HistPointer][li_loop,i].RCTypeName;
                }
                this.g_IndrUnit[i].IsClicked=g_IndrHist[g_HistPointer][i].IsClicked;
            }
            // Called only after every unit and remote controller has been restored.
            makeRCGrInfo();
        }

        /// <summary>
        /// Outdoor units are drawn at the left, one under another, and a legend box below them
        /// lists the model texts and one numbered row per unit. Every shape and text is drawn on
        /// the bitmap and then sent to the matching DXF_ call with the same coordinates.
        /// </summary>
        public void draw_Outdoor(){
            String[] bmpFilnm=new String[]{"","",""};
            System.Drawing.Image myBmp ;
            String idx=Utils._dtRowOutdoor["Outdr_Index"].ToString();
            gs_OutdrIdx=idx;
            String ps_OutDR_Model=Utils._dtRowOutdoor["Outdr_Model"].ToString();

            // Must run before drawing, because it loads the power and drawType values from the
            // current series and outdoor type.
            set_drawTypePs(Utils._dtRowOutdoor["Outdr_Type"].ToString());  
  
            gs_OutDR_Model=ps_OutDR_Model;

            DataTable tbl= ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(ps_OutDR_Model);
            // bmpFilnm has three slots, so the combined model may have at most three rows.
            int li_OutdrNos = tbl.Rows.Count;
            gi_OutdrNos=li_OutdrNos;

            DataView dtvw = new DataView(tbl);
            // Sorting by Conpo_No keeps the order of the pictures the same as the order of the
            // numbered legend rows.
            dtvw.Sort = "Conpo_No";

            for (int i = 0; i < li_OutdrNos; i++)
            {
                bmpFilnm[i] = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorPict_FileName(dtvw[i]["OutDR_SubModel"].ToString());
            }

            // Called once before the first DXF_ drawing call.
            DXF_Size();

            String strText="";
            SizeF sF;

            int dBX=gi_OutDrBiasX;
            int yBs=gi_OutDrBiasY;

            for (int li_ln = 0; li_ln < li_OutdrNos; li_ln++)
            {
                myBmp = CM.get_OutdoorPictureImage(bmpFilnm[li_ln]);
                // A missing picture skips only the image; the frame rectangle is still drawn.
                if (myBmp != null)
                {
                    // Units are stacked gi_OutrBitwn apart; with the default offsets, their tops
                    // sit at 20, 90 and 160.
                    this._g.DrawImage(myBmp, dBX, yBs + gi_OutrBitwn * li_ln, gi_OutdrWidth, gi_Outdrheight);
                }
                DXF_Outdoor(dBX, yBs + gi_OutrBitwn * li_ln, gi_OutdrWidth, gi_Outdrheight);
                this._g.DrawRectangle(Bluepen[0], dBX, yBs + gi_OutrBitwn * li_ln, gi_OutdrWidth, gi_Outdrheight);
                DXF_Rectangle(dBX, yBs + gi_OutrBitwn * li_ln, gi_OutdrWidth, gi_Outdrheight, false);

            }


            int x = 0;
            // The legend box starts just below the last unit slot; with two units and default
            // offsets, that is 20 + 70*2 = 160.
            int y = gi_OutDrBiasY + gi_OutrBitwn * li_OutdrNos;
            int w = 0;
            if (gi_LineMode == 1)
            {
                w = gi_OutDrBiasX;
            }
            else
            {
                w = gi_OutDrBiasX - 40;
            }
            
            x = 125;
            int gp = 60;
            // Height is 75 for the text header plus 60 for each unit row; for example, two units
            // give 195.
            this._g.DrawRectangle(Bluepen[0], w, y, x, 75 + gp * li_OutdrNos);
            DXF_Rectangle(w, y, x, 75 + gp * li_OutdrNos, false);

            y += 10;
            strText = Utils._dtRowOutdoor["Outdr_UName"].ToString();
            this._g.DrawString(strText, g_fntX, g_Brush, w + 2, y);
            DXF_MLTEXT(strText, g_fntX, g_Brush, w + 2, y);
            sF = _g.MeasureString(strText, g_fntX);

            strText = Utils._dtRowOutdoor["xModelName"].ToString();
            // Each text line is placed below the measured height of the line above it, plus 4
            // pixels.
            y += Convert.ToInt32(sF.Height) + 4;
            this._g.DrawString(strText, g_fntX, g_Brush, w + 2, y);
            DXF_MLTEXT(strText, g_fntX, g_Brush, w + 2, y);
            sF = _g.MeasureString(strText, g_fntX);

            strText = Utils._dtRowOutdoor["Outdr_Comment"].ToString();
            y += Convert.ToInt32(sF.Height) + 4;
            this._g.DrawString(strText, g_fntX, g_Brush, w + 2, y);
            DXF_MLTEXT(strText, g_fntX, g_Brush, w + 2, y);


            // Unit rows start 75 below the top of the box and are drawn 57 tall in 60-pixel steps,
            // so a gap of 3 pixels separates them.
            y = gi_OutDrBiasY + gi_OutrBitwn * li_OutdrNos + 75;
            DataView d_Wrnging = new DataView(tbl); ;

            d_Wrnging.Sort = "Conpo_No";

            for (int li_ln = 0; li_ln < li_OutdrNos; li_ln++)
            {
                int dy = y + li_ln * gp;
                this._g.DrawRectangle(Bluepen[0], w + 4, dy, x - 7, gp - 3);
                DXF_Rectangle(w + 4, dy, x - 7, gp - 3, false);
                this._g.DrawString((li_ln + 1).ToString(), g_fntX2, g_Brush, w + 5, dy + 14);
                DXF_MLTEXT((li_ln + 1).ToString(), g_fntX2, g_Brush, w + 8, dy + 14);
                // The Brand preference picks the name column: 0 uses OutDR_Name_F, 1 uses
                // OutDR_Name_G, and any other value uses OutDR_Name_X.
                int li_ppHeight = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString());

                if (li_ppHeight == 0)
                {
                    strText = d_Wrnging[li_ln]["OutDR_Name_F"].ToString();

                }
                else if (li_ppHeight == 1)
                {
                    strText = d_Wrnging[li_ln]["OutDR_Name_G"].ToString();

                }
                else
                {
                    strText = d_Wrnging[li_ln]["OutDR_Name_X"].ToString();
                }
                this._g.DrawString(strText, g_fntX, g_Brush, w + 18, dy + 2);
                DXF_MLTEXT(strText, g_fntX, g_Brush, w + 18, dy + 2);
                sF = _g.MeasureString(strText, g_fntX);
                // A single unit gets a blank second line. Otherwise the first row uses text 171
                // and later rows use text 172 followed by the row index, so row 2 shows text 172
                // with the index 1.
                if (li_OutdrNos == 1)
                {
                    strText = " ";
                }
                else if (li_ln == 0)
                {
                    strText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(171);
                }
                else
                {
                    strText = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(172) + li_ln.ToString();
                }
                this._g.DrawString(strText, g_fntX, g_Brush, w + 18, dy + Convert.ToInt32(sF.Height) + 1);
                DXF_MLTEXT(strText, g_fntX, g_Brush, w + 18, dy + Convert.ToInt32(sF.Height) + 1);
            }
        }




	}
}

/*
 * Draws one indoor unit as a toggle-button tile and holds that unit's per-tier ("dan") piping
 * data. The constructor fixes a draw mode, which picks the control size, the background button
 * images and the OnPaint layout (image, name, address, text and a state icon chosen by
 * ImageControl). Five lists (g_SPInfo, g_PipeDia, g_DanList, g_TtlModelCD, g_PCLength) share one
 * tier index; the insert, remove, backup and restore methods shift them together.
 * IndoorTotalModelCode and IndoorTotalModelCode_Hr store a tier's capacity totals and call
 * SeparetionTubeModel or SeparetionTubeModel_Hr. Those methods look up pipe diameters through
 * mgo_Dba and fill g_PipeDia[dan][0..2].
 */
#region TYPE IMPORTS
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using System;
#endregion // TYPE IMPORTS

namespace Inst_Const.CustomTool {
    public class IndoorPipeUnit : Control {
        private IContainer components;
        /// <summary>
        /// Source assembly for the ResourceManager built in the constructor. addImgList reads the
        /// background button images through that manager.
        /// </summary>
        private Assembly g_asm = Assembly.GetExecutingAssembly();
        private Inst_Const.Modure.DataAccess_Class DA = new Inst_Const.Modure.DataAccess_Class();
        private Inst_Const.Modure.CommonModule CM = new Inst_Const.Modure.CommonModule();
        /// <summary>
        /// Five-slot icon sets, indexed by gi_imgCtrl, which ImageControl keeps within 0..4.
        /// LosdIocn fills _Iodricon, Load_DxKit_Icon fills the _OAU, _DXK and _DXA sets, and
        /// Load_Future_Icon fills _Ftricon. The last four sets are filled only when FutureFlag is
        /// assigned.
        /// </summary>
        private Icon[] _Iodricon = new Icon[5];
        private Icon[] _OAUicon = new Icon[5];
        private Icon[] _DXKicon = new Icon[5];
        private Icon[] _DXAicon = new Icon[5];
        private Icon[] _Ftricon = new Icon[5];
        /// <summary>
        /// Background images added as "img1", "img2" and "img3" at indexes 0, 1 and 2. OnPaint
        /// draws index 1 when the tile is not pressed and index 2 when it is pressed.
        /// </summary>
        private ImageList _BkimgLst = new ImageList();
        private ResourceManager _rm = null;
        private string g_Name = "";
        private string g_Address = "";
        private string g_INDR_Index = "";
        private string g_INDR_Model = "";
        private string g_INDR_Type = "";
        private string g_PDLngth = "";

        private int g_index;
        private int gi_imgCtrl;
        private double g_INDR_ModelCD;
        /// <summary>
        /// Tier counter. BackUpDeleteLastDanGr and ReturnBupDanGr treat it as the index of the last
        /// tier; removeDanGrNo and InsertNewDanGrNo move it by one.
        /// </summary>
        private int g_Dan;
        private Point g_posXY;

        /// <summary>
        /// The five per-tier lists must stay index-aligned. Methods that add or remove a tier touch
        /// each of them at the same position, or pad them to g_DanList.Count before use.
        /// </summary>
        private List<int> g_SPInfo = new List<int>();
        /// <summary>
        /// Each tier holds a three-element array indexed like hvt in SeparetionTubeModel: 0 cooling
        /// liquid, 1 heating gas, 2 rear discharge. Set_HeaderModel overwrites element 2 and copies
        /// its X/Y into element 0.
        /// </summary>
        private List<_PipeDia[]> g_PipeDia = new List<_PipeDia[]>();
        private _PipeDia g_CrtPPDia;
        private List<int> g_DanList = new List<int>();
        private List<_TtlIndrModelCD> g_TtlModelCD = new List<_TtlIndrModelCD>();
        /// <summary>
        /// Pipe length text per tier. IndoorTotalModelCode pads it with empty strings up to the
        /// g_DanList count but never trims it.
        /// </summary>
        private List<string> g_PCLength = new List<string>();
        private int g_HdrInfo;

        private _HeaderPosInfo g_HdrPosInfo;
        private bool pressed;

        /// <summary>
        /// Selects both layout and size. Modes 1, 2 and 3 have their own branches in OnPaint, and
        /// every other value uses the last branch. addImgList also uses the value as an index into
        /// g_pictSize, so only 0..3 give a size there.
        /// </summary>
        private int g_DrawMode;
        private int[] g_RcType = new int[2];
        private string gs_Series = "";

        /// <summary>
        /// Control sizes indexed by draw mode. LosdIocn fills them, and only when the constructor
        /// is asked to load images.
        /// </summary>
        private Size[] g_pictSize = new Size[4];

        private Font g_sFont;
        private Font g_fntX;
        private Image g_Indrimg;


        /// <summary>
        /// Unit picture size from calc_ImageSize. It stays zero until then, which is why the
        /// IndrImgSize getter computes it on demand.
        /// </summary>
        private Size gi_IndrImgSize;
        /// <summary>
        /// Tier index of the header; -1 means none. InsertNewDanGrNo and removeDanGrNo shift it as
        /// tiers move.
        /// </summary>
        private int gi_HdrDan = -1;
        /// <summary>
        /// When 1, SeparetionTubeModel_Hr takes differing discharge-side totals from the D_Hr
        /// table; any other value uses the C table.
        /// </summary>
        private int gi_UseDsctbl = 0;

        private int gi_CUnt_PictNo = 0;

        private string gs_Refg_Kind = "";

        /// <summary>
        /// Rated capacity that replaces g_INDR_ModelCD whenever the type code is 30001 or 30002. It
        /// is applied both in the DXkit_RatedTC setter and in Get_Imageing.
        /// </summary>
        private double g_DXkit_RatedTC = 0;
        private List<string> g_DXLength = new List<string>();
        private List<Point> g_DXposXY = new List<Point>();

        /// <summary>
        /// One-tier backup slot. BackUpDeleteLastDanGr fills it from the removed last tier, and
        /// ReturnBupDanGr appends it back.
        /// </summary>
        private int g_SPInfo_Bup;
        private _PipeDia[] g_PipeDia_Bup = new _PipeDia[3];
        private int g_DanList_Bup;
        private _TtlIndrModelCD g_TtlModelCD_Bup;
        private string g_PCLength_Bup = "";

        /// <summary>
        /// Slim sizing switches. gb_SlimC applies to type "C" pipes and gb_SlimD to type "D" pipes.
        /// gb_SlimLqd additionally moves the liquid diameter to the thin-wall column when slim
        /// sizing applies.
        /// </summary>
        private bool gb_SlimC = false;
        private bool gb_SlimD = false;
        private bool gb_SlimLqd = false;
        /// <summary>
        /// Set only through ConnectIndrNos (true for 1). When true, SeparetionTubeModel drops the
        /// DX kit discharge override and forces "B" sizing on certain entries.
        /// </summary>
        private bool gi_CnnctOneIndrNos = false;
#region indeximage_1002
        private int gi_CHFlag = 0;
#endregion indeximage_1002

#region indeximage_1004
        /// <summary>
        /// When 1, OnPaint draws the _Ftricon set, and FutureFlag and Get_Imageing take the unit
        /// picture from the future-unit images.
        /// </summary>
        private int gi_FutureFlag = 0;
#endregion indeximage_1004

        /// <summary>
        /// When true, OnMouseUp returns before toggling and before calling the base method, so the
        /// MouseUp event is not raised either.
        /// </summary>
        private bool gb_MouseUpIgnore = false;

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pi_Mode"></param>
        /// <param name="pb_imgFlg"></param>
        public IndoorPipeUnit(int pi_Mode , bool pb_imgFlg) {
            // g_DrawMode must be set before addImgList runs, because addImgList indexes g_pictSize
            // with it and picks the button images by it.
            InitializeComponent();

            g_DrawMode = pi_Mode;
            g_sFont = new Font("Arial", 7, FontStyle.Regular);
            g_fntX = new Font("Arial", 8, FontStyle.Regular);

            // Resource set "Inst_Const.Resources.ResourceGif" in the executing assembly. It holds
            // the btn_pip_* button images loaded by addImgList.
            _rm = new ResourceManager("Inst_Const.Resources.ResourceGif", g_asm);
            // LosdIocn must run before addImgList, since it fills g_pictSize. Without the flag the
            // image list stays empty, so the background DrawImage in OnPaint throws, its catch
            // returns, and nothing is painted.
            if (pb_imgFlg) {
                this.LosdIocn();
                this.addImgList();
            }
            this.pressed = false;
        }
        #endregion // Constructor

        #region Override Methods
        /// <summary>
        /// [OVERRIDE METHOD] Called when the mouse has been released.
        /// </summary>
        /// <param name="e">MouseEventArgs that contains the event data.</param>
        protected override void OnMouseUp(MouseEventArgs e) {
            if (gb_MouseUpIgnore) {
                return;
            }
            // Each accepted mouse release flips the tile between the unpressed (index 1) and
            // pressed (index 2) background, then schedules a repaint.
            this.pressed = !this.pressed;
            this.Invalidate();

            base.OnMouseUp(e);
        }

        /// <summary>
        /// [OVERRIDE METHOD] Called when the control need repaint.
        /// </summary>
        /// <param name="e">PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e) {
            try {
                #region [4.3.1.0]Indoor_Image_Modify Image
                // Background offset by layout. Mode 1 draws below the unit picture (y = picture
                // height). Modes 2 and 3 draw at the origin. Other modes draw right of the
                // picture: a 52-pixel-wide picture puts the background at x = 54.
                if (this.g_DrawMode == 1) {
                    if (this.pressed == false) {
                        e.Graphics.DrawImage(this._BkimgLst.Images[1], 0, this.gi_IndrImgSize.Height);
                    } else {
                        e.Graphics.DrawImage(this._BkimgLst.Images[2], 0, this.gi_IndrImgSize.Height);
                    }
                } else if (this.g_DrawMode == 2 || this.g_DrawMode == 3) {
                    if (this.pressed == false) {
                        e.Graphics.DrawImage(this._BkimgLst.Images[1], 0, 0);
                    } else {
                        e.Graphics.DrawImage(this._BkimgLst.Images[2], 0, 0);
                    }
                } else { // 일반 연결튜브 길이 용량 적용 상관없이 일단 다 크게한장으로함
                    if (this.pressed == false) {
                        e.Graphics.DrawImage(this._BkimgLst.Images[1], this.gi_IndrImgSize.Width + 2, 0);
                    } else {
                        e.Graphics.DrawImage(this._BkimgLst.Images[2], this.gi_IndrImgSize.Width + 2, 0);
                    }
                }
                #endregion [4.3.1.0]Indoor_Image_Modify Image
            } catch {
                // A failed background draw ends painting here, before the text block and before
                // base.OnPaint, so no Paint event is raised for that pass.
                return;
            }

            try {
                #region [4.3.1.0]Indoor_Image_Modify Text
                if (this.g_DrawMode == 1) {
                    // Centres the picture. For the 85x85 mode-1 size, calc_ImageSize gives 52x39,
                    // so unitPosx = 42 - 26 = 16.
                    int unitPosx = (Width / 2) - (gi_IndrImgSize.Width / 2);
                    if (this.g_Indrimg != null) {
                        e.Graphics.DrawImage(this.g_Indrimg, unitPosx, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                    }

                    int posX1 = 1;
                    int posY1 = (this.gi_IndrImgSize.Height) + 2;
                    // The address is drawn one third of the background height above the bottom. In
                    // mode 1 the image list size is (85, 39), so buttonImgH is 13 and the address
                    // lands at y = 85 - 13 = 72.
                    int buttonImgH = (this._BkimgLst.Images[1].Height / 3);

                    if (this.g_Name.Length > 0) {
                        e.Graphics.DrawString( this.g_Name, g_fntX, new SolidBrush(this.ForeColor), posX1, posY1);
                    }

                    if (this.Text.Length > 0) {
                        SizeF strSize = e.Graphics.MeasureString(this.Text, g_fntX);
                        // The height is measured with g_fntX but the text is drawn with the
                        // smaller g_sFont. The line sits 1.6 measured line heights above the
                        // client bottom.
                        e.Graphics.DrawString(this.Text, this.g_sFont, new SolidBrush(this.ForeColor), posX1, this.ClientSize.Height - (strSize.Height * 1.6f));
                    }

                    if (this.g_Address.Length > 0) {
                        SizeF strSize = e.Graphics.MeasureString(this.g_Address, this.g_fntX);
                        e.Graphics.DrawString(this.g_Address, this.g_fntX, new SolidBrush(this.ForeColor), posX1, this.Height - buttonImgH);
                    }
                } else if (this.g_DrawMode == 2) {
                    #region indeximage_1004
                    // Icon choice for mode 2: the future set when FutureFlag is 1, otherwise the
                    // set picked by the type code. Each draw sits in its own empty catch, so a
                    // failed icon still lets the name below be drawn.
                    if (gi_FutureFlag == 1) {
                        try {
                            e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2);
                        } catch {
                        }
                    } else {
                        #region indeximage
                        try {
                            // Type code 30000 selects _OAUicon, 30001 _DXKicon and 30002 _DXAicon,
                            // each offset by 2 pixels. Any other code uses _Iodricon at the
                            // origin.
                            if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000) {
                                e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 2, 2);
                            } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001) {
                                e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 2, 2);
                            } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002) {
                                e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 2, 2);
                            } else {
                                e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                            }
                        } catch {
                        }
                        #endregion indeximage
                    }

                    #endregion indeximage_1004
                    SizeF tsize = e.Graphics.MeasureString(this.g_Name, this.g_sFont);

                    // The name starts right of the normal icon's width and is centred vertically
                    // in the client area.
                    e.Graphics.DrawString(this.g_Name, this.g_sFont, new SolidBrush(this.ForeColor), this._Iodricon[0].Width, (this.ClientSize.Height - tsize.Height) / 2 + 1);
                } else if (this.g_DrawMode == 3) {
                    #region indeximage
                    // Mode 3 uses the same icon choice as mode 2 with a 3-pixel offset. Unlike
                    // mode 2, these draws have no local catch.
                    if (gi_FutureFlag == 1) {
                        #region indeximage_1004
                        e.Graphics.DrawIcon(_Ftricon[gi_imgCtrl], 2, 2);
                        #endregion indeximage_1004
                    } else {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30000) {
                            e.Graphics.DrawIcon(_OAUicon[gi_imgCtrl], 3, 3);
                        } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30001) {
                            e.Graphics.DrawIcon(_DXKicon[gi_imgCtrl], 3, 3);
                        } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, g_INDR_Type) == 30002) {
                            e.Graphics.DrawIcon(_DXAicon[gi_imgCtrl], 3, 3);
                        } else {
                            e.Graphics.DrawIcon(_Iodricon[gi_imgCtrl], 0, 0);
                        }
                    }
                    #endregion indeximage
                    string s1 = this.g_Name;
                    string s2 = "";
                    if (this.g_Name.Length > 6) {
                        s1 = this.g_Name.Substring(0, 6);
                        s2 = this.g_Name.Substring(6);
                    }
                    SizeF tsize = e.Graphics.MeasureString(s1, this.g_sFont);
                    int replace = -1;
                    // Finds the first prefix g_Name[0..i) wider than the client area. Example: if
                    // the 5-character prefix is the first too wide, replace = 5 and the first line
                    // keeps 4 characters, the longest prefix that fit. The full name is never
                    // measured, because i stops at Length - 1.
                    for (int i = 0; i < this.g_Name.Length; i++) {
                        s1 = this.g_Name.Substring(0, i);
                        tsize = e.Graphics.MeasureString(s1, this.g_sFont);
                        if ((int)tsize.Width > this.ClientSize.Width) {
                            replace = i;
                            break;
                        }
                    }

                    // With no overflow the whole name is one line. replace cannot be 0 because the
                    // empty prefix has zero width, so replace - 1 is never negative.
                    if (replace < 0) {
                        s1 = this.g_Name;
                        s2 = "";
                    } else {
                        s1 = this.g_Name.Substring(0, replace - 1);
                        s2 = this.g_Name.Substring(replace - 1);

                    }

                    // The first line starts below the icon; the second starts one measured line
                    // height lower.
                    e.Graphics.DrawString(s1, this.g_sFont, new SolidBrush(this.ForeColor), 1, this._Iodricon[gi_imgCtrl].Height);

                    tsize = e.Graphics.MeasureString(s1, this.g_sFont);
                    e.Graphics.DrawString(s2, this.g_sFont, new SolidBrush(this.ForeColor), 1, this._Iodricon[gi_imgCtrl].Height + (int)tsize.Height);
                } else { // 일반 연결튜브 길이, 용량
                    // Last layout: the picture at x = 2, with text 4 pixels right of the picture
                    // width. The name is at the top, Text is centred vertically and the address is
                    // near the bottom.
                    if (this.g_Indrimg != null) {
                        e.Graphics.DrawImage(this.g_Indrimg, 2, 0, gi_IndrImgSize.Width, gi_IndrImgSize.Height);
                    }

                    if (this.Text.Length > 0) {
                        SizeF strSize = e.Graphics.MeasureString(this.Text, g_fntX);
                        e.Graphics.DrawString(this.Text, this.g_fntX, new SolidBrush(this.ForeColor), this.gi_IndrImgSize.Width + 4, (ClientSize.Height - strSize.Height) / 2);
                    }

                    if (this.g_Name.Length > 0) {
                        e.Graphics.DrawString(this.g_Name, this.g_fntX, new SolidBrush(this.ForeColor), this.gi_IndrImgSize.Width + 4 , 1);
                    }

                    if (this.g_Address.Length > 0) {
                        SizeF strSize = e.Graphics.MeasureString(this.g_Address, this.g_fntX);
                        // The address is measured with g_fntX but drawn with g_sFont, 1.2 line
                        // heights above the client bottom.
                        e.Graphics.DrawString(this.g_Address, this.g_sFont, new SolidBrush(this.ForeColor), this.gi_IndrImgSize.Width + 4, this.ClientSize.Height - (strSize.Height * 1.2f));
                    }
                }
                #endregion indeximage
            } finally {
                // The finally guarantees the Paint event for the text block even when drawing
                // throws; the exception still propagates afterwards.
                base.OnPaint(e);
            }
        }

        

        /// <summary>
        /// [OVERRIDE METHOD] Release that resources used by the IndoorPipeUnit.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && (components != null)) {
                    components.Dispose();
                }

                // The loop runs over _Iodricon.Length (5) and uses the same index for all five
                // icon arrays, which all have five slots.
                if (this._Iodricon != null) {
                    for (int iIndex = 0; iIndex < this._Iodricon.Length; iIndex++) {
                        if (this._Iodricon[iIndex] != null) {
                            this._Iodricon[iIndex].Dispose();
                        }

                        if (this._OAUicon[iIndex] != null) {
                            this._OAUicon[iIndex].Dispose();
                        }

                        if (this._DXKicon[iIndex] != null) {
                            this._DXKicon[iIndex].Dispose();
                        }

                        if (this._DXAicon[iIndex] != null) {
                            this._DXAicon[iIndex].Dispose();
                        }

                        if (this._Ftricon[iIndex] != null) {
                            this._Ftricon[iIndex].Dispose();
                        }
                    }
                }

                if (this._BkimgLst != null) {
                    this._BkimgLst.Dispose();
                }

                if (this.g_sFont != null) {
                    this.g_sFont.Dispose();
                }
                if (this.g_fntX != null) {
                    this.g_fntX.Dispose();
                }

                if (this.g_Indrimg != null) {
                    this.g_fntX.Dispose();
                }
            } finally {
                // The base dispose runs even if releasing one of the resources above throws.
                base.Dispose(disposing);
            }
        }
        #endregion // Override Methods


        #region Designer generated code
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // IndoorPipeUnit
            // 
            this.ResumeLayout(false);

        }
        #endregion // Designer generated code


        #region Properties
        /// <summary>
        /// Gets or sets the index of this Komponent.
        /// </summary>
        public int index {
            get { return this.g_index; }
            set { this.g_index = value; }
        }

        /// <summary>
        /// Gets or sets the current grid.
        /// </summary>
        public int CurrentDan {
            get { return this.g_Dan; }
            set { this.g_Dan = value; }
        }

        /// <summary>
        /// Gets or sets an image index of this Komponent.
        /// </summary>
        public int ImageControl {
            get { return this.gi_imgCtrl; }
            set {
                // Only 0..4 is accepted, matching the five icon slots; other values are ignored
                // without error. A repaint happens only when the index actually changes.
                if (value >= 0 && value <= 4) {
                    if (this.gi_imgCtrl != value) {
                        this.gi_imgCtrl = value;
                        this.Invalidate();
                    }
                }
            }
        }

        public string INDR_Index {
            get { return this.g_INDR_Index; }
            set { if (this.g_INDR_Index != value) { this.g_INDR_Index = value; } }
        }

        public string INDR_Model {
            get { return this.g_INDR_Model; }
            set {
                if (this.g_INDR_Model != value) {
                    // An empty model clears the model code and picture. Otherwise the code comes
                    // from the indoor model lookup and Get_Imageing reloads the picture. For type
                    // 30001/30002, Get_Imageing then replaces that code with DXkit_RatedTC, so
                    // INDR_Type and DXkit_RatedTC should be set before INDR_Model.
                    if (value == "") {
                        this.g_INDR_Model = "";
                        this.g_INDR_ModelCD = 0;
                        this.g_Indrimg = null;
                    } else {
                        this.g_INDR_Model = value;
                        this.g_INDR_ModelCD = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_IndoorModelCD(this.g_INDR_Model);
                        Get_Imageing();
                    }
                }
            }
        }

        /// <summary>
        /// Setting the name does not repaint; callers use Redisplay or IsClicked to refresh.
        /// </summary>
        public string IndoorName { get { return this.g_Name; }
            set { this.g_Name = value; }
        }

        public string Address {
            get { return this.g_Address; }
            set { this.g_Address = value; }
        }

        public double INDR_ModelCD {
            get { return this.g_INDR_ModelCD; }
            set { this.g_INDR_ModelCD = value; }
        }


        /// <summary>
        /// Changing the mode here does not resize the control or reload the background images; only
        /// the constructor's addImgList does that.
        /// </summary>
        public int DrawMode {
            get { return this.g_DrawMode; }
            set { this.g_DrawMode = value; }
        }

        public bool IsClicked {
            get { return pressed; }
            // Setting this repaints at once, which is how callers select or deselect a tile
            // without a mouse release.
            set { pressed = value; this.Invalidate(); }
        }

        /// <summary>
        /// HEADER 위치
        /// </summary>
        public _HeaderPosInfo HeaderPosInfo {
            get { return this.g_HdrPosInfo; }
            set { this.g_HdrPosInfo = value; }
        }

        /// <summary>
        /// 기타 정보
        /// </summary>
        public int HdrInfo {
            get { return this.g_HdrInfo; }
            set { this.g_HdrInfo = value; }
        }

        /// <summary>
        /// DAN 구분 리스트를 정리하고 리턴 하거나 
        /// DAN 구분 리스트를 셋팅 합니다
        /// </summary>
        public List<int> DanGrNo {
            get { return this.g_DanList; }

            // The setter copies the items into a new list, so later changes to the caller's list
            // do not reach this control. A null value throws from AddRange. The getter returns the
            // live list.
            set {
                List<int> tmp = new List<int>();
                tmp.AddRange(value);
                this.g_DanList = tmp;

            }
        }

        /// <summary>
        /// DAN 구분 리스트 추가
        /// 
        /// </summary>
        public void InsertDanGrNo(int pi_dan, int pi_daninfo) {
            // Inserts into g_DanList only. The other per-tier lists are not shifted;
            // InsertNewDanGrNo keeps them aligned.
            this.g_DanList.Insert(pi_dan, pi_daninfo);
        }

        /// <summary>
        /// DAN 구분 추가
        /// </summary>
        public int addDanGrNo {
            set { this.g_DanList.Add(value); }
        }

        /// <summary>
        /// DAN 구분 삭제
        /// </summary>
        public void removeDanGrNo(int pi_dan) {
            // Removes the tier at pi_dan from each list long enough to hold it. It then lowers
            // g_Dan and gi_HdrDan by one each, without checking whether the header was before or
            // after pi_dan.
            if (this.g_SPInfo.Count > pi_dan) {
                this.g_SPInfo.RemoveAt(pi_dan);
            }

            if (this.g_PipeDia.Count > pi_dan) {
                this.g_PipeDia.RemoveAt(pi_dan);
            }

            if (this.g_DanList.Count > pi_dan) {
                this.g_DanList.RemoveAt(pi_dan);
            }

            if (this.g_TtlModelCD.Count > pi_dan) {
                this.g_TtlModelCD.RemoveAt(pi_dan);
            }

            if (this.g_PCLength.Count > pi_dan) {
                this.g_PCLength.RemoveAt(pi_dan);
            }

            this.g_Dan--;
            this.gi_HdrDan--;
        }

        /// <summary>
        /// DAN 구분 추가(INSERT)
        /// </summary>
        public void InsertNewDanGrNo(int pi_dan, int pi_oder) {
            // Inserts blank entries at pi_dan into all five lists (SP 0, a new three-slot array,
            // an empty total and an empty length). Insert throws when pi_dan exceeds a list's
            // count.
            _PipeDia[] arr_PipeDia = new _PipeDia[3];
            this.g_SPInfo.Insert(pi_dan, 0);
            this.g_PipeDia.Insert(pi_dan, arr_PipeDia);
            this.g_DanList.Insert(pi_dan, pi_oder);
            this.g_TtlModelCD.Insert(pi_dan, new _TtlIndrModelCD());
            this.g_PCLength.Insert(pi_dan, "");

            this.g_Dan++;

            // The header index moves only when the insertion is at or before it. Example: header
            // at 2 and insert at 1 gives 3; insert at 3 leaves 2.
            if (this.gi_HdrDan >= pi_dan) {
                this.gi_HdrDan++;
            }
        }

        public void ReturnBupDanGr(int pi_oder) {
            // Restores the backed-up tier by appending to the end of each list rather than at its
            // old position. This pairs with BackUpDeleteLastDanGr, which removes the last tier.
            this.g_SPInfo.Add(this.g_SPInfo_Bup);

            _PipeDia[] arr_PipeDia = new _PipeDia[3];
            for (int i = 0; i < 3; i++) {
                arr_PipeDia[i] = this.g_PipeDia_Bup[i];
            }
            this.g_PipeDia.Add(arr_PipeDia);
            this.g_DanList.Add(pi_oder);
            // A new total is built and its four fields are copied one by one from the backup
            // value.
            _TtlIndrModelCD ttlINDRModel = new _TtlIndrModelCD();
            ttlINDRModel.Hol = g_TtlModelCD_Bup.Hol;
            ttlINDRModel.Hol_piping = g_TtlModelCD_Bup.Hol_piping;
            ttlINDRModel.Ver = g_TtlModelCD_Bup.Ver;
            ttlINDRModel.Ver_piping = g_TtlModelCD_Bup.Ver_piping;
            this.g_TtlModelCD.Add(ttlINDRModel);
            // The length list may already hold an entry past the restored tier. In that case the
            // entry at g_Dan + 1 is overwritten: with g_Dan = 1 and three lengths, index 2 is
            // replaced. Otherwise the backup is appended.
            if (this.g_PCLength.Count > this.g_Dan + 1) {
                this.g_PCLength[this.g_Dan + 1] = g_PCLength_Bup;
            } else {
                this.g_PCLength.Add(g_PCLength_Bup);
            }
            this.g_Dan++;
        }

        public void ReturnBupDanGrAtMove(int pi_oder ,_DxKitInfo p_DxKitInfo ) {
            // Same append as ReturnBupDanGr, but the values come from a _DxKitInfo, and the length
            // is always appended.
            this.g_SPInfo.Add(p_DxKitInfo.SPInfo);

            _PipeDia[] arr_PipeDia = new _PipeDia[3];
            for (int i = 0; i < 3; i++) {
                arr_PipeDia[i] = p_DxKitInfo.PipeDia[i];
            }
            this.g_PipeDia.Add(arr_PipeDia);
            this.g_DanList.Add(pi_oder);
            _TtlIndrModelCD ttlINDRModel = new _TtlIndrModelCD();
            ttlINDRModel.Hol = p_DxKitInfo.TtlModelCD.Hol;
            ttlINDRModel.Hol_piping = p_DxKitInfo.TtlModelCD.Hol_piping;
            ttlINDRModel.Ver = p_DxKitInfo.TtlModelCD.Ver;
            ttlINDRModel.Ver_piping = p_DxKitInfo.TtlModelCD.Ver_piping;
            this.g_TtlModelCD.Add(ttlINDRModel);
            this.g_PCLength.Add(p_DxKitInfo.PCLength);
            
            this.g_Dan++;
        }

        public void BackUpDeleteLastDanGr() {
            // Uses g_Dan as the last tier's index. Each list that holds that index gives its entry
            // to the matching _Bup field and loses it, and g_Dan then drops by one.
            if (g_SPInfo.Count > g_Dan) {
                g_SPInfo_Bup = g_SPInfo[g_Dan];
                this.g_SPInfo.RemoveAt(g_Dan);
            }

            if (this.g_PipeDia.Count > g_Dan) {
                for (int i = 0; i < 3; i++) {
                    g_PipeDia_Bup[i] = this.g_PipeDia[g_Dan][i];
                }
                this.g_PipeDia.RemoveAt(g_Dan);
            }

            if (this.g_DanList.Count > g_Dan) {
                g_DanList_Bup = g_DanList[g_Dan];
                this.g_DanList.RemoveAt(g_Dan);
            }

            if (this.g_TtlModelCD.Count > g_Dan) {
                g_TtlModelCD_Bup.Hol = this.g_TtlModelCD[g_Dan].Hol;
                g_TtlModelCD_Bup.Hol_piping = this.g_TtlModelCD[g_Dan].Hol_piping;
                g_TtlModelCD_Bup.Ver = this.g_TtlModelCD[g_Dan].Ver;
                g_TtlModelCD_Bup.Ver_piping = this.g_TtlModelCD[g_Dan].Ver_piping;
                this.g_TtlModelCD.RemoveAt(g_Dan);
            }

            if (this.g_PCLength.Count > g_Dan) {
                g_PCLength_Bup = g_PCLength[g_Dan];
                this.g_PCLength.RemoveAt(g_Dan);
            }

            this.g_Dan--;
        }

        /// <summary>
        /// SP INFORMATION을 반환합니다
        /// </summary>
        public List<int> SPInfo {
            get { return g_SPInfo; }
            set {
                // Unlike DanGrNo, the given list is stored as is, so the caller and this control
                // share it.
                g_SPInfo = value;
            }
        }

        /// <summary>
        /// PPDIA 정보를 리턴하거나 
        /// 배관 구경 정보를 셋팅 합니다
        /// </summary>
        public _PipeDia CrtPPDiameter {
            get {
                return this.g_CrtPPDia;
            }
            set {
                this.g_CrtPPDia = value;
            }
        }

        /// <summary>
        /// 배관 구경 정보를 반환합니다.
        /// </summary>
        public List<_PipeDia[]> PipeDiameter {
            get { return g_PipeDia; }
            set {
                this.g_PipeDia = value;
            }
        }

        /// <summary>
        /// 실내기 전체 용량
        /// </summary>
        public List<_TtlIndrModelCD> TtlModelCD {
            // Read-only; IndoorTotalModelCode and IndoorTotalModelCode_Hr resize this list to the
            // g_DanList count before writing.
            get { return this.g_TtlModelCD; }
        }

        /// <summary>
        /// 배관 길이 를 리턴 합니다.
        /// </summary>
        public List<string> PipeCLength {
            get { return g_PCLength; }
            set { this.g_PCLength = value; }
        }

        /// <summary>
        /// 유니트 다이얼로그 원터치 배관길이 "D" 일때만 값을 세팅 함
        /// </summary>
        public string PipeDLngth {
            get { return g_PDLngth; }
            set { g_PDLngth = value; }
        }

        /// <summary>
        /// 배관 길이 ReL 입니다
        /// </summary>
        public Point PipePosXY {
            get { return this.g_posXY; }
            set {
                this.g_posXY = value;
            }
        }

        /// <summary>
        /// 실내기 형식
        /// </summary>
        public string INDR_Type {
            get { return g_INDR_Type; }
            set { g_INDR_Type = value; }
        }

        /// <summary>
        /// 냉방능력 비율
        /// </summary>
        public int[] RcType {
            get { return g_RcType; }
            set { g_RcType = value; }
        }

        /// <summary>
        /// 시리즈
        /// </summary>
        public string Series {
            get { return gs_Series; }
            set { gs_Series = value; }
        }

        public Size IndrImgSize
        {
            get
            {
                // A zero height means calc_ImageSize has not run, so the size is computed on first
                // read.
                if (this.gi_IndrImgSize.Height == 0)
                {
                    calc_ImageSize();
                }
                return this.gi_IndrImgSize;
            }
        }

        public int HeaderDan {
            get {
                return gi_HdrDan;
            } set {
                this.gi_HdrDan = value;
            }
        }

        public int UseDscrgetbl {
            set { this.gi_UseDsctbl = value; }
        }

        #region 추가 부가코드

        /// <summary>
        /// 냉매 종류
        /// </summary>
        public string Refrigerant {
            set { this.gs_Refg_Kind = value; }
        }

        /// <summary>
        /// 이미지  번호
        /// </summary>
        public string CUnt_PictNo {
            get { return this.gi_CUnt_PictNo.ToString(); }
            // The string is converted through Cnvrt_int and read back as its decimal text.
            // Get_Imageing passes the number to the DX kit picture lookup.
            set { this.gi_CUnt_PictNo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, value); }
        }

        /// <summary>
        /// DXKIT용량 저장
        /// </summary>
        public double DXkit_RatedTC {
            get { return this.g_DXkit_RatedTC; }
            set {
                this.g_DXkit_RatedTC = value;
                // For DX kit type codes the new rating becomes the model code at once; other types
                // keep their looked-up code.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30001 || ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30002 /*DX Kit 일반 or 엽낵*/) {
                    g_INDR_ModelCD = this.g_DXkit_RatedTC;
                }
            }
        }

        public List<string> PipeDXLength {
            get {
                return g_DXLength;
            }
            set {
                g_DXLength = value;
            }
        }

        public List<Point> DXposXY {
            get { return g_DXposXY; }
            set {
                g_DXposXY = value;
            }
        }

        public int SPInfo_Bup {
            get { return g_SPInfo_Bup; }
            set { g_SPInfo_Bup = value; }
        }

        public _PipeDia[] PipeDia_Bup {
            get { return g_PipeDia_Bup; }
            set { g_PipeDia_Bup = value; }
        }

        public int DanList_Bup {
            get { return g_DanList_Bup; }
            set { g_DanList_Bup = value; }
        }

        public _TtlIndrModelCD TtlModelCD_Bup {
            get { return g_TtlModelCD_Bup; }
            set { g_TtlModelCD_Bup = value; }
        }

        public string PCLength_Bup {
            get { return g_PCLength_Bup; }
            set { g_PCLength_Bup = value; }
        }

        public bool SlimPipe_C {
            set { gb_SlimC = value; }
        }

        public bool SlimPipe_D {
            set { gb_SlimD = value; }
        }

        public bool SlimPipe_Liquid {
            set { gb_SlimLqd = value; }
        }

        public int ConnectIndrNos {
            set {
                // Only 1 turns the connected-units mode on; every other value turns it off.
                if (value == 1) {
                    //한대의 num에 여러대의 실내기가 연결되있을때 IU 
                    gi_CnnctOneIndrNos = true;
                }else {
                    gi_CnnctOneIndrNos = false;
                }
            }
        }

        /// <summary>
        /// 냉난방 구분
        /// </summary>
        public int CoolingHeating {
            get { return gi_CHFlag; }
            set {
                gi_CHFlag = value;
            }
        }
        #endregion indeximage_1002

        #region indeximage_1004
        /// <summary>
        /// 선행유닛 구분
        /// </summary>
        public int FutureFlag {
            get { return gi_FutureFlag; }
            set {
                gi_FutureFlag = value;
                // Value 1 takes the first future-unit image when it is not null, disposes the OAU
                // and DX kit icons and loads the future icons. Any other value disposes the future
                // icons and loads the OAU and DX kit sets. Neither path repaints.
                if (gi_FutureFlag == 1) {
                    Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                    if (imgs[0] != null) {
                        g_Indrimg = imgs[0];
                    }
                    Image_Dispose_ExcptFu();
                }else {
                    Image_Dispose_Fu();
                }
            }
        }
        #endregion indeximage_1004

        /// <summary>
        /// Lets callers stop mouse releases from toggling the tile.
        /// </summary>
        public bool MouseUpIgnore {
            set { gb_MouseUpIgnore = value; }
        }

        #endregion // Properties

        #region Method
        /// <summary>
        /// 배관라인 재표시
        /// </summary>
        public void Redisplay() {
            // Repaints through Invalidate; all drawing happens in OnPaint.
            this.Invalidate();
        }

        private void calc_ImageSize() {
            int h = this.Height;
            // A control at least as tall as wide gets a fixed picture height of 39; a wider
            // control uses its own height. Width follows the 4:3 ratio with integer division: 39 *
            // 100 / 75 = 52. Both the 163x39 mode-0 size and the 85x85 mode-1 size give 52x39.
            if (this.Width <= this.Height) {
                h = 39;
            }
            int w = (h * 100) / 75;
            this.gi_IndrImgSize = new Size(w, h);
        }

        /// <summary>
        /// SP 정보 초기화
        /// </summary>
        public void initSPInfo() {
            // Copies g_DanList only to get the tier count, then zeroes every entry. g_SPInfo ends
            // as a new list of zeros, one per tier.
            List<int> tmp = new List<int>();
            tmp.AddRange(this.g_DanList);
            this.g_SPInfo = tmp;
            for (int i = 0; i < this.g_SPInfo.Count; i++) {
                this.g_SPInfo[i] = 0;
            }
        }

        /// <summary>
        /// 실내기 전체 용량
        /// </summary>
        public void IndoorTotalModelCode(int dan, _TtlIndrModelCD pd_Val) {
            // Pads the length list with empty strings and resizes the totals list to exactly the
            // g_DanList count. This keeps the index dan valid for the lookups that follow.
            if (this.g_PCLength.Count < this.g_DanList.Count) {
                for (int i = this.g_PCLength.Count; i < this.g_DanList.Count; i++) {
                    this.g_PCLength.Add("");
                }
            }

            if (this.g_TtlModelCD.Count < this.g_DanList.Count) {
                for (int i = this.g_TtlModelCD.Count; i < this.g_DanList.Count; i++) {
                    _TtlIndrModelCD ttldata = new _TtlIndrModelCD();
                    ttldata.Ver = 0;
                    ttldata.Hol = 0;
                    this.g_TtlModelCD.Add(ttldata);
                }
            } else if (this.g_TtlModelCD.Count > this.g_DanList.Count) {
                for (int i = this.g_TtlModelCD.Count - 1; i >= this.g_DanList.Count; i--) {
                    this.g_TtlModelCD.RemoveAt(i);
                }
            }

            // The tier is stored and resized whenever the totals differ, or when they match but
            // are not both zero. Example: stored (5, 0) and new (5, 0) still recalculates. Only an
            // unchanged (0, 0) skips work; an out-of-range dan is ignored.
            if (this.g_TtlModelCD.Count > dan) {
                if (this.g_TtlModelCD[dan].Hol != pd_Val.Hol ||
                        this.g_TtlModelCD[dan].Ver != pd_Val.Ver) {
                    this.g_TtlModelCD[dan] = pd_Val;
                    this.SeparetionTubeModel(dan, pd_Val);
                } else {
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0) {
                        this.g_TtlModelCD[dan] = pd_Val;
                        this.SeparetionTubeModel(dan, pd_Val);
                    }
                }
            }
        }

        public void IndoorTotalModelCode_Hr(int dan, int pi_Rbdan, _TtlIndrModelCD pd_Val, _TtlIndrModelCD pd_discVal) {
            if (this.g_PCLength.Count < this.g_DanList.Count) {
                for (int i = this.g_PCLength.Count; i < this.g_DanList.Count; i++) {
                    this.g_PCLength.Add("");
                }
            }

            if (this.g_TtlModelCD.Count < this.g_DanList.Count) {
                for (int i = this.g_TtlModelCD.Count; i < this.g_DanList.Count; i++) {
                    _TtlIndrModelCD ttldata = new _TtlIndrModelCD();
                    ttldata.Ver = 0;
                    ttldata.Hol = 0;

                    this.g_TtlModelCD.Add(ttldata);
                }
            } else if (this.g_TtlModelCD.Count > this.g_DanList.Count) {
                for (int i = this.g_TtlModelCD.Count - 1; i >= this.g_DanList.Count; i--) {
                    this.g_TtlModelCD.RemoveAt(i);
                }
            }

            if (this.g_TtlModelCD.Count > dan) {
                if (this.g_TtlModelCD[dan].Hol != pd_Val.Hol || this.g_TtlModelCD[dan].Ver != pd_Val.Ver) {
                    this.g_TtlModelCD[dan] = pd_Val;
                    this.SeparetionTubeModel_Hr(dan, pi_Rbdan, pd_Val, pd_discVal);
                } else {
                    if (pd_Val.Hol != 0 || pd_Val.Ver != 0) {
                        this.g_TtlModelCD[dan] = pd_Val;
                        this.SeparetionTubeModel_Hr(dan, pi_Rbdan, pd_Val, pd_discVal);
                    } else {
                        // The _Hr variant differs when an unchanged (0, 0) arrives: it zeroes X
                        // and Y of the tier's three pipe entries instead of leaving them.
                        if (pd_Val.Hol == 0 && pd_Val.Ver == 0 && this.g_PipeDia.Count > dan) {
                            for (int j = 0; j < 3; j++) {
                                this.g_PipeDia[dan][j].X = 0;
                                this.g_PipeDia[dan][j].Y = 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dan"></param>
        /// <param name="ppDia"></param>
        public void Set_HeaderModel(int dan, _PipeDia ppDia) {
            // Stores the header pipe in slot 2 and moves slot 0's position to the header's X/Y.
            // Nothing happens when the tier does not exist.
            if (this.g_PipeDia.Count > dan) {
                this.g_PipeDia[dan][2] = ppDia;
                change_PipeLengthPos(dan, ppDia.X, ppDia.Y);
            }
        }

        /// <summary>
        /// 배관 라인 변경
        /// </summary>
        /// <param name="dan"></param>
        /// <param name="posX"></param>
        /// <param name="posY"></param>
        private void change_PipeLengthPos(int dan, int posX, int posY) {
            if (this.g_PipeDia.Count > dan) {
                this.g_PipeDia[dan][0].X = posX;
                this.g_PipeDia[dan][0].Y = posY;
            }
        }

        /// <summary>
        /// 배관 구경 추출
        /// </summary>
        /// <param name="dan"></param>
        /// <param name="pd_Val"></param>
        private void SeparetionTubeModel(int dan, _TtlIndrModelCD pd_Val) {
            // The outdoor unit type is read from the shared outdoor row and passed to every
            // pipe-size table lookup below.
            int IDnOod = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()); //20150826  ODU타입으로 판단하도록 수정

            // Declared outside the hvt loop, so once set to "C" it stays "C" for later passes. On
            // the last tier, passes 0 and 1 use "D" and pass 2 uses "C"; every other tier uses "C"
            // throughout.
            string tmppsBconst = "D";

            // Resizes g_PipeDia to the g_DanList count, appending empty arrays or trimming from
            // the end.
            if (this.g_PipeDia.Count < this.g_DanList.Count) {
                for (int i = this.g_PipeDia.Count; i < this.g_DanList.Count; i++) {
                    _PipeDia[] ppDiaArr = new _PipeDia[3];

                    this.g_PipeDia.Add(ppDiaArr);
                }
            } else if (this.g_PipeDia.Count > this.g_DanList.Count) {
                for (int i = this.g_PipeDia.Count - 1; i >= this.g_DanList.Count; i--) {
                    this.g_PipeDia.RemoveAt(i);
                }
            }


            if (this.g_PipeDia.Count > dan) {
                for (int hvt = 0; hvt < 3; hvt++) {
                    _PipeDia[] ppDiaArr = new _PipeDia[3];
                    DataTable dt = null;

                    // The last tier sizes liquid and gas from the D table (the SN series adds the
                    // refrigerant kind for liquid) and rear discharge from the C table on Hol +
                    // Ver. Other tiers use the C table for all three.
                    if (this.g_DanList.Count - 1 == dan) {
                        switch (hvt) {
                            case 0: // 냉방 액
                                if (gs_Series == enm_Series.SN.ToString()) {
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_SN(gs_Series, this.gs_Refg_Kind, pd_Val.Hol, IDnOod);
                                } else {
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol, IDnOod);
                                }
                                break;
                            case 1: // 난방 가스
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Ver, IDnOod);
                                break;
                            case 2: // 후면토출
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod);

                                tmppsBconst = "C"; // 후면 토출은 2번조건?
                                break;
                        }
                    } else {
                        tmppsBconst = "C";
                        switch (hvt) {
                            case 0: // 냉방 액
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, IDnOod);
                                break;
                            case 1: // 난방 가스
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, IDnOod);
                                break;
                            case 2: // 후면토출
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod);
                                break;
                        }
                    }

                    // An empty result leaves this slot at its default, except for the blank
                    // Dia_Discharge, and that is stored. The Brand preference picks the SP model
                    // column: 0 the _F column, 1 the _G column, anything else the _X column.
                    if (dt.Rows.Count > 0) {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0) {
                            ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                        } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1) {
                            ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                        } else {
                            ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                        }

                        // Slim sizing applies only when the switch for this pipe type is on ("C"
                        // with gb_SlimC, "D" with gb_SlimD).
                        bool flg = false;
                        if (tmppsBconst == "C" && gb_SlimC ) {
                            flg = true;
                        } else if (tmppsBconst == "D" && gb_SlimD) {
                            flg = true;
                        }
                        // Magnification defaults to 1 and is read from the table only for slim
                        // sizing. The numeric diameters, rounded to two places, are used only for
                        // comparison with the Utils.pd_PipeB thresholds below.
                        double Th_Mg = 1d;
                        double _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);

                        if (flg) {
                            Th_Mg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_Magnification"].ToString()));
                            _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                            if (gb_SlimLqd) {
                                _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                            }
                        }

                        DataTable dt2 = null;

                        // A rear discharge on a tier with SP value 100 and DX kit kind 1 looks up
                        // the D table on Hol + Ver. That row replaces the compared diameters, and
                        // later the displayed ones. g_SPInfo must hold an entry for dan, for
                        // example from initSPInfo.
                        if (hvt == 2 && this.g_SPInfo[dan] == 100 && DA.Get_DXKitKind(g_INDR_Model) == 1)  //DX KIT 후면토출시
                        {
                            dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod); //20150826 ODU타입으로 판단하도록
                            if (dt2.Rows.Count > 0) {
                                _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Gas"].ToString())), 2);
                                _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Liquid"].ToString())), 2);

                                if (flg) {
                                    Th_Mg = ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["Th_Magnification"].ToString()));
                                    _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["Th_PPDia_Gas"].ToString())), 2);
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);

                                    if (gb_SlimLqd) {
                                        _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["Th_PPDia_Liquid"].ToString())), 2);
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }
                        }

                        bool flag_b = false;        //출력구경설정유무
                        bool flag_gBig = false;     //가스출력구경설정유무
                        bool flag_lBig = false;     //액출력구경설정유무

                        #region Flag test
                        // The flags are evaluated only outside the SN series, and ML skips the
                        // size comparisons. flag_gBig and flag_lBig mark diameters above the B
                        // thresholds. flag_b marks the rear discharge of tier 0 on the unit with
                        // index 0.
                        if (Utils._Series != enm_Series.SN.ToString())
                        {
                            if (Utils._Series != enm_Series.ML.ToString())
                            {
                                if (Utils.pd_PipeBGas < _ppDia_Gas)
                                { flag_gBig = true; }

                                if (Utils.pd_PipeBLiquid < _ppDia_Liquid)
                                { flag_lBig = true; }
                            }

                            if (g_index == 0 && tmppsBconst == "C" && hvt == 2 && dan == 0)
                            { flag_b = true; }

                            // In connected-units mode the DX kit row is dropped, so its displayed
                            // diameters are not used. flag_b is set for the DX kit rear discharge
                            // when SP is 100, or for the liquid pass when SP is not 100.
                            if (gi_CnnctOneIndrNos)
                            {
                                dt2 = null;
                                if (this.g_SPInfo[dan] == 100)
                                {
                                    if (hvt == 2 && DA.Get_DXKitKind(g_INDR_Model) == 1)
                                    { flag_b = true; }
                                }
                                else if (hvt == 0)
                                { flag_b = true; }
                            }
                        }
                        #endregion

                        // Only the liquid pass of the last tier on a "D" pipe runs this check. It
                        // takes the model and g_PDLngth, and when it returns true the Exp_ columns
                        // replace the standard diameters.
                        bool flag_exp = false;
                        if (this.g_DanList.Count - 1 == dan && hvt == 0 && tmppsBconst == "D") {
                            flag_exp = CM.DoesChangeJ3L_PipeDiaD(g_INDR_Model, g_PDLngth);
                        }

                        #region 출력구경
                        // Piping preference 1 uses the feet columns; any other value uses the
                        // metric columns converted to the local decimal separator. Later steps
                        // override earlier ones, in order: standard, Exp_, slim, DX kit row, gas
                        // over limit, liquid over limit, then flag_b.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
                            ppDiaArr[hvt].PpType = tmppsBconst;
                            ppDiaArr[hvt].Dia_Liquid = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                            ppDiaArr[hvt].Dia_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                            ppDiaArr[hvt].Dia_Discharge = dt.Rows[0]["PPDia_Dsc_ft"].ToString();

                            if (flag_exp) {
                                ppDiaArr[hvt].Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                                ppDiaArr[hvt].Dia_Gas = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                                ppDiaArr[hvt].Dia_Discharge = dt.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                            }

                            ppDiaArr[hvt].Th_Magnification = Th_Mg;

                            if (flg) {
                                ppDiaArr[hvt].Dia_Gas = dt.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                // The slim success flag is recorded only when FilteringOfSlim
                                // allows it. The slim diameters are assigned either way.
                                if (this.FilteringOfSlim(tmppsBconst, hvt, pd_Val.Hol, pd_Val.Ver)) {
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);
                                }                                

                                ppDiaArr[hvt].Dia_Discharge = dt.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                                if (gb_SlimLqd) {
                                    ppDiaArr[hvt].Dia_Liquid = dt.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                    if (this.FilteringOfSlim(tmppsBconst, hvt, pd_Val.Hol, pd_Val.Ver)) {
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }

                            if (dt2 != null && dt2.Rows.Count > 0)  //DX KIT 후면토출시
                            {
                                ppDiaArr[hvt].Dia_Liquid = dt2.Rows[0]["PPDia_Liquid_ft"].ToString();
                                ppDiaArr[hvt].Dia_Gas = dt2.Rows[0]["PPDia_Gas_ft"].ToString();
                                ppDiaArr[hvt].Dia_Discharge = dt2.Rows[0]["PPDia_Dsc_ft"].ToString();
                                ppDiaArr[hvt].Th_Magnification = Th_Mg;

                                if (flg) {
                                    ppDiaArr[hvt].Dia_Gas = dt2.Rows[0]["Th_PPDia_Gas_ft"].ToString();
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);

                                    ppDiaArr[hvt].Dia_Discharge = dt2.Rows[0]["Th_PPDia_Dsc_ft"].ToString();
                                    if (gb_SlimLqd) {
                                        ppDiaArr[hvt].Dia_Liquid = dt2.Rows[0]["Th_PPDia_Liquid_ft"].ToString();
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }

                            // tmppsBconst is only ever "C" or "D" in this method, so the flag
                            // alone decides. An oversized gas diameter switches to the B gas and
                            // discharge values with the maximum magnification for this pipe type.
                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_gBig) {
                                ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas_ft;
                                ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = DA.Get_Magnification_Max(tmppsBconst);  //15.10.10 냉매충전량
                            }

                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_lBig) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = DA.Get_Magnification_Max(tmppsBconst);  //15.10.10 냉매충전량
                            }


                            // flag_b replaces all three diameters with the B values and takes the
                            // B magnification. This makes it the last and strongest override.
                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_b) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas_ft;
                                ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = Utils.pd_PipeB_Th_Magnification;   

                                if (gb_SlimLqd) {
                                    Utils._SlmSuccess = true;
                                }
                            }
                        } else {
                            // Metric path; same override order as the feet path, with the metric B
                            // strings.
                            ppDiaArr[hvt].PpType = tmppsBconst;
                            ppDiaArr[hvt].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                            ppDiaArr[hvt].Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                            ppDiaArr[hvt].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());

                            if (flag_exp) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                                ppDiaArr[hvt].Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString());
                                ppDiaArr[hvt].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString());
                            }

                            ppDiaArr[hvt].Th_Magnification = Th_Mg;

                            if (flg) {
                                ppDiaArr[hvt].Dia_Gas = dt.Rows[0]["Th_PPDia_Gas"].ToString();
                                if (this.FilteringOfSlim(tmppsBconst, hvt, pd_Val.Hol, pd_Val.Ver)) {
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);
                                }                                

                                ppDiaArr[hvt].Dia_Discharge = dt.Rows[0]["Th_PPDia_Dsc"].ToString();
                                if (gb_SlimLqd) {
                                    ppDiaArr[hvt].Dia_Liquid = dt.Rows[0]["Th_PPDia_Liquid"].ToString();
                                    if (this.FilteringOfSlim(tmppsBconst, hvt, pd_Val.Hol, pd_Val.Ver)) {
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }

                            if (dt2 != null && dt2.Rows.Count > 0) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Liquid"].ToString());
                                ppDiaArr[hvt].Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Gas"].ToString());
                                ppDiaArr[hvt].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Dsc"].ToString());
                                ppDiaArr[hvt].Th_Magnification = Th_Mg;

                                if (flg) {
                                    ppDiaArr[hvt].Dia_Gas = dt2.Rows[0]["Th_PPDia_Gas"].ToString();
                                    CM.Slim_Success_Flag("G", dt.Rows[0]);

                                    ppDiaArr[hvt].Dia_Discharge = dt2.Rows[0]["Th_PPDia_Dsc"].ToString();
                                    if (gb_SlimLqd) {
                                        ppDiaArr[hvt].Dia_Liquid = dt2.Rows[0]["Th_PPDia_Liquid"].ToString();
                                        CM.Slim_Success_Flag("L", dt.Rows[0]);
                                    }
                                }
                            }

                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_gBig) {
                                ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas;
                                ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = DA.Get_Magnification_Max(tmppsBconst);  //15.10.10 냉매충전량
                            }

                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_lBig) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = DA.Get_Magnification_Max(tmppsBconst);  //15.10.10 냉매충전량
                            }


                            if ((tmppsBconst == "C" || tmppsBconst == "D") & flag_b) {
                                ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid;
                                ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas;
                                ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc;
                                ppDiaArr[hvt].PpType = "B";

                                ppDiaArr[hvt].Th_Magnification = Utils.pd_PipeB_Th_Magnification;

                                if (gb_SlimLqd) {
                                    Utils._SlmSuccess = true;
                                }
                            }
                        }
                    }
                    #endregion
                    // Every entry stored by this method carries an empty Dia_Discharge, whatever
                    // was assigned above. The slot index matches hvt, so the three passes fill
                    // slots 0, 1 and 2.
                    ppDiaArr[hvt].Dia_Discharge = "";
                    this.g_PipeDia[dan][hvt] = ppDiaArr[hvt];
                }
            }
        }


        /// <summary>
        /// Returns false only for a "C" rear discharge where Hol or Ver is zero and the unit is
        /// either not a DX kit type or has kit kind below 2. Example: Hol 3.2, Ver 0, type 0 gives
        /// false. Callers use the result only to decide whether to record slim success.
        /// </summary>
        private bool FilteringOfSlim(string ps_PpType, int pi_hvt, double pd_Hol, double pd_Vrt) {
            bool rtn = true;
            if (ps_PpType == "C" && pi_hvt == 2) {
                if (pd_Hol == 0d || pd_Vrt == 0d) {
                    if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30001 ||
                        ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30002) {
                        if (DA.Get_DXKitKind(g_INDR_Model) < 2) {
                            rtn = false;
                        }
                    } else {
                        rtn = false;
                    }
                }
            }
            return rtn;
        }

        /// <summary>
        /// 배관 구경 추출
        /// </summary>
        /// <param name="dan"></param>
        /// <param name="pd_Val"></param>
        private void SeparetionTubeModel_Hr(int dan, int pi_Rbdan, _TtlIndrModelCD pd_Val, _TtlIndrModelCD pd_discVal) {
            // bigDan 3 keeps the discharge diameter and 2 blanks it. tmpDan 3 selects the SP3_
            // model columns. Both are reset on each pass according to the branch taken.
            int bigDan = 3;
            int tmpDan = 0;

            int IDnOod = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString()); //20150826 ODU타입으로 판단하도록 수정

            // Like tmppsBconst in SeparetionTubeModel, this persists across passes. The last tier
            // uses "F" for liquid and gas and "E" for discharge. Other tiers use "E" below the
            // pi_Rbdan tier (dan > pi_Rbdan) and "C" otherwise.
            string tmppsBconst = "F";
            
            if (this.g_PipeDia.Count < this.g_DanList.Count) {
                for (int i = this.g_PipeDia.Count; i < this.g_DanList.Count; i++) {
                    _PipeDia[] ppDiaArr = new _PipeDia[3];

                    this.g_PipeDia.Add(ppDiaArr);
                }
            } else if (this.g_PipeDia.Count > this.g_DanList.Count) {
                for (int i = this.g_PipeDia.Count - 1; i >= this.g_DanList.Count; i--) {
                    this.g_PipeDia.RemoveAt(i);
                }
            }

            if (this.g_PipeDia.Count > dan) {
                for (int hvt = 0; hvt < 3; hvt++) {
                    _PipeDia[] ppDiaArr = new _PipeDia[3];
                    DataTable dt = null;

                    if (this.g_DanList.Count - 1 == dan) {
                        bigDan = 2; //while 32 회로 하단부
                        tmpDan = 2;

                        switch (hvt) {
                            case 0: // 냉방 액
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Hol, IDnOod);
                                break;
                            case 1: // 난방 가스
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Ver, IDnOod);
                                break;
                            case 2: // 후면토출
                                tmppsBconst = "E";
                                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod);
                                break;
                        }

                    } else {
                        bigDan = 3;
                        tmpDan = 3;

                        switch (hvt) {
                            case 0: // 냉방 액
                                if (dan > pi_Rbdan) {
                                    tmppsBconst = "E";
                                    bigDan = 2; //while 32 회로 하단부
                                    tmpDan = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol, IDnOod);
                                } else {
                                    tmppsBconst = "C";
                                    // For "C" liquid and gas, the piping count in the totals sets
                                    // both bigDan and tmpDan, so a count of 3 keeps the discharge
                                    // and uses the SP3_ columns.
                                    bigDan = pd_Val.Hol_piping;
                                    tmpDan = pd_Val.Hol_piping;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol, IDnOod);
                                }

                                break;
                            case 1: // 난방 가스
                                if (dan > pi_Rbdan) {
                                    tmppsBconst = "E";
                                    bigDan = 2; //while 32 회로 하단부
                                    tmpDan = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Ver, IDnOod);
                                } else {
                                    tmppsBconst = "C";
                                    bigDan = pd_Val.Ver_piping;
                                    tmpDan = pd_Val.Ver_piping;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Ver, IDnOod);
                                }
                                break;
                            case 2: // 후면토출
                                if (dan > pi_Rbdan) {
                                    tmppsBconst = "E";
                                    bigDan = 2;
                                    tmpDan = 2;
                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_E_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod);
                                } else {
                                    tmppsBconst = "C";
                                    bigDan = 2;
                                    tmpDan = 3;

                                    // For a "C" discharge, a count of 3 on either side keeps the
                                    // discharge, and a count of 2 on either side uses the plain SP
                                    // columns. Example: Hol_piping 3 and Ver_piping 2 give bigDan
                                    // 3 and tmpDan 2.
                                    if (pd_Val.Ver_piping == 3 || pd_Val.Hol_piping == 3) {
                                        bigDan = 3;
                                    }

                                    if (pd_Val.Ver_piping == 2 || pd_Val.Hol_piping == 2) {
                                        tmpDan = 2;
                                    }

                                    dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod);
                                }
                                break;
                        }
                    }

                    // An empty result stores the default entry for this slot.
                    if (dt.Rows.Count > 0) {
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 0) {
                            if (tmpDan == 3) {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP3_Model_F"].ToString();
                            } else {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_F"].ToString();
                            }
                        } else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == 1) {
                            if (tmpDan == 3) {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP3_Model_G"].ToString();
                            } else {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_G"].ToString();
                            }
                        } else {
                            if (tmpDan == 3) {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP3_Model_X"].ToString();
                            } else {
                                ppDiaArr[hvt].SP_Model = dt.Rows[0]["SP_Model_X"].ToString();
                            }
                        }

                        double _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                        double _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                        double _ppDia_Dsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);

                        // The raw strings are kept apart from the rounded numbers so that the DX
                        // kit row and the discharge lookup can replace the displayed values too.
                        string _tppDia_gas = dt.Rows[0]["PPDia_Gas"].ToString();
                        string _tppDia_Liq = dt.Rows[0]["PPDia_Liquid"].ToString();
                        string _tppDia_Dsc = dt.Rows[0]["PPDia_Dsc"].ToString();
                        string _tppDia_Gas_ft = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                        string _tppDia_Liq_ft = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                        string _tppDia_Dsc_ft = dt.Rows[0]["PPDia_Dsc_ft"].ToString();

                        DataTable dt2 = null;

                        if (hvt == 2 && this.g_SPInfo[dan] == 100 && DA.Get_DXKitKind(g_INDR_Model) == 1)  //DX KIT 후면토출시
                        {
                            dt2 = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_F_Hr(gs_Series, pd_Val.Hol + pd_Val.Ver, IDnOod); //20150826 ODU타입으로 판단하도록
                            if (dt2.Rows.Count > 0) {
                                _ppDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Gas"].ToString())), 2);
                                _ppDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Liquid"].ToString())), 2);
                                _ppDia_Dsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt2.Rows[0]["PPDia_Dsc"].ToString())), 2);

                                _tppDia_gas = dt2.Rows[0]["PPDia_Gas"].ToString();
                                _tppDia_Liq = dt2.Rows[0]["PPDia_Liquid"].ToString();
                                _tppDia_Dsc = dt2.Rows[0]["PPDia_Dsc"].ToString();
                                _tppDia_Gas_ft = dt2.Rows[0]["PPDia_Gas_ft"].ToString();
                                _tppDia_Liq_ft = dt2.Rows[0]["PPDia_Liquid_ft"].ToString();
                                _tppDia_Dsc_ft = dt2.Rows[0]["PPDia_Dsc_ft"].ToString();
                            }
                        }

                        // For a kept "C" discharge, a differing discharge-side total triggers a
                        // lookup on that total. gi_UseDsctbl 1 uses D_Hr, otherwise C. Only the
                        // discharge diameter is replaced.
                        if (bigDan == 3 && tmppsBconst == "C") {
                            DataTable dt_bdisc = null;

                            switch (hvt) {
                                case 0: // 냉방 액
                                    if (pd_discVal.Hol != pd_Val.Hol) {
                                        if (this.gi_UseDsctbl == 1) {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Hol, IDnOod);
                                        } else {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Hol, IDnOod);
                                        }
                                    }
                                    break;
                                case 1: // 난방 가스
                                    if (pd_discVal.Ver != pd_Val.Ver) {
                                        if (this.gi_UseDsctbl == 1) {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Ver, IDnOod);
                                        } else {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Ver, IDnOod);
                                        }
                                    }
                                    break;
                                case 2: // 후면토출
                                    if (pd_discVal.Hol + pd_discVal.Ver != pd_Val.Hol + pd_Val.Ver) {
                                        if (this.gi_UseDsctbl == 1) {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(gs_Series, pd_discVal.Hol + pd_discVal.Ver, IDnOod);
                                        } else {
                                            dt_bdisc = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(gs_Series, pd_discVal.Hol + pd_discVal.Ver, IDnOod);
                                        }
                                    }
                                    break;
                            }

                            if (dt_bdisc != null && dt_bdisc.Rows.Count > 0) {
                                _ppDia_Dsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt_bdisc.Rows[0]["PPDia_Dsc"].ToString())), 2);

                                _tppDia_Dsc = dt_bdisc.Rows[0]["PPDia_Dsc"].ToString();
                                _tppDia_Dsc_ft = dt_bdisc.Rows[0]["PPDia_Dsc_ft"].ToString();
                            }
                        }

                        // Over-limit marks: [0] gas, [1] liquid, [2] discharge. Discharge is
                        // compared only when bigDan is 3.
                        bool[] blArr = new bool[3];

                        if (Utils.pd_PipeBGas < _ppDia_Gas) {
                            blArr[0] = true;
                        }

                        if (Utils.pd_PipeBLiquid < _ppDia_Liquid) {
                            blArr[1] = true;
                        }

                        if (bigDan == 3 && Utils.pd_PipeBDsc < _ppDia_Dsc) {
                            blArr[2] = true;
                        }

                        // On the unit with index 0, a "C" rear discharge on tier 0 forces B gas
                        // and liquid. It also forces B discharge unless tmpDan is 2 or bigDan is
                        // not 3.
                        if (g_index == 0 && tmppsBconst == "C" && hvt == 2 && dan == 0) {
                            blArr[0] = true;
                            blArr[1] = true;

                            if (tmpDan != 2 && bigDan == 3) {
                                blArr[2] = true;
                            }
                        }

                        // The feet path keeps tmppsBconst as the type even when B values are
                        // substituted. Only "C" entries can be substituted here, because this
                        // method never assigns "D".
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == 1) {
                            ppDiaArr[hvt].PpType = tmppsBconst;
                            ppDiaArr[hvt].Dia_Liquid = _tppDia_Liq_ft;
                            ppDiaArr[hvt].Dia_Gas = _tppDia_Gas_ft;
                            ppDiaArr[hvt].Dia_Discharge = _tppDia_Dsc_ft;

                            if (tmppsBconst == "C" || tmppsBconst == "D") {
                                if (blArr[1] == true) {
                                    ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                                }

                                if (blArr[0] == true) {
                                    ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas_ft;
                                }

                                if (blArr[2] == true) {
                                    ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc_ft;
                                }
                            }

                            
                            // A bigDan of 2 blanks the discharge after any substitution.
                            if (bigDan == 2) {
                                ppDiaArr[hvt].Dia_Discharge = "";
                            }
                        } else {
                            ppDiaArr[hvt].PpType = tmppsBconst;
                            ppDiaArr[hvt].Dia_Liquid = Utils.ConvertLocalDecimalSeparator(_tppDia_Liq);
                            ppDiaArr[hvt].Dia_Gas = Utils.ConvertLocalDecimalSeparator(_tppDia_gas);
                            ppDiaArr[hvt].Dia_Discharge = Utils.ConvertLocalDecimalSeparator(_tppDia_Dsc);

                            if (tmppsBconst == "C" || tmppsBconst == "D") {
                                if (blArr[1] == true) {
                                    ppDiaArr[hvt].Dia_Liquid = Utils.ps_PipeBLiquid;
                                }

                                if (blArr[0] == true) {
                                    ppDiaArr[hvt].Dia_Gas = Utils.ps_PipeBGas;
                                }

                                if (blArr[2] == true) {
                                    ppDiaArr[hvt].Dia_Discharge = Utils.ps_PipeBDsc;
                                }

                                // Unlike the feet path, the metric path marks every "C" entry as
                                // type "B", whether or not a value was substituted.
                                ppDiaArr[hvt].PpType = "B";
                            }

                            
                            if (bigDan == 2) {
                                ppDiaArr[hvt].Dia_Discharge = "";
                            }
                        }
                    }                    

                    this.g_PipeDia[dan][hvt] = ppDiaArr[hvt];
                }
            }
        }

        

        private void LosdIocn() {
            try {
                // Loads the normal icon set, one per image-control state 0..4, then the control
                // sizes indexed by draw mode 0..3. If an icon load throws, the sizes stay empty
                // and addImgList later sizes the control to 0x0.
                _Iodricon[0] = Inst_Const.Resources.ResourceGif.Indr_Normal;
                _Iodricon[1] = Inst_Const.Resources.ResourceGif.Indr_Manual;
                _Iodricon[2] = Inst_Const.Resources.ResourceGif.Indr_Err;
                _Iodricon[3] = Inst_Const.Resources.ResourceGif.Indr_Alarm;
                _Iodricon[4] = Inst_Const.Resources.ResourceGif.Indr_Discon;

                g_pictSize[0] = new Size(163, 39);
                g_pictSize[1] = new Size(85, 85);
                g_pictSize[2] = new Size(90, 18);
                g_pictSize[3] = new Size(48, 42);
            } catch ( System.Reflection.TargetInvocationException ex) {
                // Writes only the inner exception's type name to the console; the error is not
                // rethrown.
                Console.Write(ex.InnerException.GetType().Name);
            } catch {
                Console.Write("Error:LosdIocn");
            }
        }

        /// <summary>
        /// load OAU joint(Link Icon)
        /// </summary>
        private void Load_DxKit_Icon() {
            // Slots 0 and 1 share the manual picture and slots 2 and 3 share the error picture, so
            // the five states show three pictures per set.
            _OAUicon[0] = Inst_Const.Resources.ResourceGif.OAU_Manual;
            _OAUicon[1] = Inst_Const.Resources.ResourceGif.OAU_Manual;
            _OAUicon[2] = Inst_Const.Resources.ResourceGif.OAU_Err;
            _OAUicon[3] = Inst_Const.Resources.ResourceGif.OAU_Err;
            _OAUicon[4] = Inst_Const.Resources.ResourceGif.OAU_Discon;

            _DXKicon[0] = Inst_Const.Resources.ResourceGif.DXK_Manual;
            _DXKicon[1] = Inst_Const.Resources.ResourceGif.DXK_Manual;
            _DXKicon[2] = Inst_Const.Resources.ResourceGif.DXK_Err;
            _DXKicon[3] = Inst_Const.Resources.ResourceGif.DXK_Err;
            _DXKicon[4] = Inst_Const.Resources.ResourceGif.DXK_Discon;

            _DXAicon[0] = Inst_Const.Resources.ResourceGif.DXKOAU_Manual;
            _DXAicon[1] = Inst_Const.Resources.ResourceGif.DXKOAU_Manual;
            _DXAicon[2] = Inst_Const.Resources.ResourceGif.DXKOAU_Err;
            _DXAicon[3] = Inst_Const.Resources.ResourceGif.DXKOAU_Err;
            _DXAicon[4] = Inst_Const.Resources.ResourceGif.DXKOAU_Discon;
        }

        /// <summary>
        /// load Future joint(Link Icon)
        /// </summary>
        private void Load_Future_Icon() {
            // Same state mapping as the OAU and DX kit sets: normal twice, error twice, then
            // disconnected.
            _Ftricon[0] = Inst_Const.Resources.ResourceGif.Ftu_Normal;
            _Ftricon[1] = Inst_Const.Resources.ResourceGif.Ftu_Normal;
            _Ftricon[2] = Inst_Const.Resources.ResourceGif.Ftu_Err;
            _Ftricon[3] = Inst_Const.Resources.ResourceGif.Ftu_Err;
            _Ftricon[4] = Inst_Const.Resources.ResourceGif.Ftu_Discon;
        }

        private void addImgList() {
            try {
                // The control is resized before calc_ImageSize runs, so the picture size is
                // computed from the mode's own width and height.
                Size = g_pictSize[g_DrawMode];

                // The three images are added in order, so indexes 1 and 2 become the unpressed and
                // pressed backgrounds used by OnPaint.
                _BkimgLst.Images.Clear();

                Image tmpImg;

                switch (this.g_DrawMode) {
                    // Mode 1 and all other modes share the small "btn_pip_s" images at 85 wide by
                    // the picture height. Modes 2 and 3 use "btn_pip_xs" at the control size. Any
                    // failure is swallowed and can leave the list partly filled.
                    case 1:
                        calc_ImageSize();
                        _BkimgLst.ImageSize = new Size(85, gi_IndrImgSize.Height);

                        tmpImg = (Image)_rm.GetObject("btn_pip_s");
                        _BkimgLst.Images.Add("img1", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_s_down");
                        _BkimgLst.Images.Add("img2", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_s_on");
                        _BkimgLst.Images.Add("img3", tmpImg);
                        break;
                    case 2:
                    case 3:
                        _BkimgLst.ImageSize = Size;

                        tmpImg = (Image)_rm.GetObject("btn_pip_xs");
                        _BkimgLst.Images.Add("img1", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_xs_down");
                        _BkimgLst.Images.Add("img2", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_xs_on");
                        _BkimgLst.Images.Add("img3", tmpImg);
                        break;
                    default:
                        calc_ImageSize();
                        _BkimgLst.ImageSize = new Size(85, gi_IndrImgSize.Height);

                        tmpImg = (Image)_rm.GetObject("btn_pip_s");
                        _BkimgLst.Images.Add("img1", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_s_down");
                        _BkimgLst.Images.Add("img2", tmpImg);
                        tmpImg = (Image)_rm.GetObject("btn_pip_s_on");
                        _BkimgLst.Images.Add("img3", tmpImg);
                        break;
                }

            } catch {

            }
        }

        public void Get_Imageing() {
            // Without the future flag, DX kit type codes take the stored rating as model code and
            // a picture from the DX kit picture lookup. Other types take the picture for the
            // model. With the flag, the first future-unit image is used when it is not null;
            // otherwise the previous picture stays.
            if (this.gi_FutureFlag == 0) {
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30001 ||
                    ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type) == 30002) {
                        g_INDR_ModelCD = this.g_DXkit_RatedTC;      //DX KIT일경우만 저장된 용량으로 교체되도록함
                    g_Indrimg = DA.Get_DXKit_Picture(Utils._Series, 0, ClsSTC_GLB.STC_GLB.Cnvrt_int(0, this.g_INDR_Type), this.gi_CUnt_PictNo);
                } else {
                    g_Indrimg = CM.get_IndoorPictureImage(this.g_INDR_Model);
                }
            } else {
                Image[] imgs = CM.Get_FutureUnit_Image(gi_FutureFlag);
                if (imgs[0] != null) {
                    g_Indrimg = imgs[0];
                }
            }
        }


        /// <summary>
        /// indeximage_1004
        /// </summary>
        private void Image_Dispose_ExcptFu() {
            // Disposes the OAU and DX kit icons over five slots, then loads the future set. The
            // disposed objects stay in their arrays until Image_Dispose_Fu reloads them.
            if (_OAUicon != null) {
                for (int iIndex = 0; iIndex < _Iodricon.Length; iIndex++) {
                    if (_OAUicon[iIndex] != null) {
                        _OAUicon[iIndex].Dispose();
                    }

                    if (_DXKicon[iIndex] != null) {
                        _DXKicon[iIndex].Dispose();
                    }

                    if (_DXAicon[iIndex] != null) {
                        _DXAicon[iIndex].Dispose();
                    }
                }
            }
            Load_Future_Icon();
        }

        /// <summary>
        /// The reverse switch: disposes the future icons, then reloads the OAU and DX kit sets.
        /// </summary>
        private void Image_Dispose_Fu() {
            if (_Ftricon != null) {
                for (int iIndex = 0; iIndex < _Ftricon.Length; iIndex++) {
                    if (_Ftricon[iIndex] != null) {
                        _Ftricon[iIndex].Dispose();
                    }
                }
            }
            Load_DxKit_Icon();
        }
        #endregion // Method
    }
}

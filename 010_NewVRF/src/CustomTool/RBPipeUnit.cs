/*
 * Draws one branch unit of a piping diagram as a single image picked from an image list, and holds
 * piping, wiring-diagram and selection values for the form that hosts it. Setting RBinfo drives
 * most of the setup: it keeps the original kind, looks up port-merge support, promotes half 8-port
 * and merge-capable 4-port kinds to the 8-port kind, then sizes the control, reloads its images
 * and shows or hides it. IndoorTotalModelCode_Hr passes a capacity total to Piping_RbModel_Hr,
 * which reads pipe sizes from the database, applies expanded and B-area overrides, and calls
 * get_RbUnitName for the unit model and added refrigerant. OnPaint picks the image from the alarm,
 * error-display and pressed states, and OnMouseUp toggles the pressed state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NewVRF.Modure;

namespace NewVRF.CustomTool
{

    /// <summary>
    /// Branch RB control
    /// </summary>
    public class RBPipeUnit : System.Windows.Forms.Control
    {
        #region このクラスが使用するメンバー変数の宣言

        // Rb種別
        private enum RbKind
        {
            /// <summary>
            /// These values are stored as plain ints in g_RbInfo and g_orgRbInfo, and addImgList
            /// uses the value directly as an index into g_pictSize, so renumbering a kind changes
            /// which size it gets.
            /// </summary>
            RB1 = 0,            // RB1台ユニット
            NONE = 1,           // RBなし(通し)
            MULTI4 = 2,         // RB-Multi 4
            MULTI8 = 3,         // RB-Multi 8
            MULTI8_HALF = 4,    // RB-Multi 8(半分)
        }

        // 外部から指定する情報
        private int gi_index;			// ユーザーコントロールの識別子
        /// <summary>
        /// The value 2 selects the smaller sizes in init_RBSise and in the 8-port branch of
        /// addImgList; any other value takes the larger sizes.
        /// </summary>
        private int g_DrawMode;			// 描画形態（0:VISIO 1:AutoCAD 2: None)

        private int g_Dan;				// RB設置フロア
        private int g_RbInfo;			// Rb種別
        /// <summary>
        /// Holds the kind exactly as it was set, before any promotion to MULTI8. The RBinfo getter,
        /// get_RbUnitName, SetSupportedPortMerge and OnPaint read this value, while g_RbInfo
        /// decides the control size and the image set.
        /// </summary>
        private int g_orgRbInfo;		// 再設定前のRb種別
        private int g_NozzleNo;			// 接続流路番地
        private int g_RB_Mconnect;		// RB組合せ接続番地
        private bool g_SupportedPortMerge;	//出先ポート混合接続(バランスドポートマージ)可否

        // コア情報以外
        private double g_TtlModelCD;	// 室内機主管情報
        private double g_JoinModelCD;	// 枝管接続室内機
        private _PipeDia g_PipeDia;		// 配管サイズ情報

        private bool gb_enable;
        private bool pressed;


        // クラス内部で使用する変数
        private int g_RBMltInfo;		// RB-Multiエラーインフォ
        /// <summary>
        /// Filled by get_RbUnitName from the chosen unit row, and left unchanged when no row
        /// matches.
        /// </summary>
        private int gi_RbModel;			// RBUnit型式情報取得用

        private bool _alarm = false;	// true:警報 false:通常

        // クリックイベント処理部制御用
        private bool gb_MouseUpIgnore = false;	// false：変更しない　true：変更する

        // 追加番地*****************************
        private int gi_RbDanInfo;		//合流分岐単位の設置階番地(-1:一番上 -2:一番下)
        private int gi_IndrNos;			//合流分岐単位に接続された室内機台数

        /// <summary>
        /// Set by ConnectIndrNos and read by addImgList as the height multiplier for the 8-port
        /// image; it stays 0 until ConnectIndrNos is set.
        /// </summary>
        private int gi_hByas;			//RB8描画の高さ倍率

        //分岐部・合流部に影響する室内機末端長
        private double gd_PPLngth_Outr2SP;

        //合流部選定用パラメータ
        internal double Refrg_Add = 0;
        private string g_CableSize = "";
        //CLRT対応 保安装置
        private string gs_MFA = "";
        private string gs_PS = "";
        // CLRT半分対応 長さリボン記載用
        private string gs_PipeFlength = "";

        // CLRT対応 室内機の機種
        private string gs_INDR_Model = "";

        /// <summary>通信線ポート名</summary>
        internal string PortString = "";

        private System.ComponentModel.IContainer components;

        // 配管入力エラーがある場合はtrue
        private int hasError_ = -1;
        /// <summary>
        /// The backing value starts at -1, so this reads false until a value is assigned; every
        /// read also writes two log lines with the index and the raw value.
        /// </summary>
        internal bool HasError
        {
            get
            {
                Utils.WriteLog("HasError ================>", false);
                Utils.WriteLog(string.Format("index = {0}, HasError = {1}", this.index, this.hasError_), false);
                return this.hasError_ == 1;
            }
            set { hasError_ = value ? 1 : 0; }
        }
        /// <summary>
        /// Four slots filled by init_RBSise. addImgList indexes them by the kind value for every
        /// kind except MULTI8, which computes its own size.
        /// </summary>
        private Size[] g_pictSize = new Size[4];
        // イメージリスト
        private ImageList _RBimgLst = new ImageList();

        //エラーチェック結果の表示を行うかどうか。
        //CheckErrorAllメソッドが呼ばれていなければfalse、呼ばれたらtrueになる
        private bool dispError_ = false;
        /// <summary>
        /// Setting this repaints at once, because OnPaint reads dispError_ to choose between the
        /// error image and the normal image.
        /// </summary>
        internal bool DispError
        {
            get { return dispError_; }
            set
            {
                dispError_ = value;
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pi_idx">ユーザーコントロールの識別子</param>
        /// <param name="pi_DrawMode">描画形態</param>
        public RBPipeUnit(int pi_idx, int pi_DrawMode)
        {
            InitializeComponent();

            gi_index = pi_idx;
            g_DrawMode = pi_DrawMode;
            // This must run after g_DrawMode is assigned, because init_RBSise reads the draw mode
            // to pick the image sizes.
            init_RBSise();

            pressed = false;
            _alarm = false;

            // 背景を透過させる
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.FromArgb(0);
        }

        #region 配管プロパティ

        /// <summary>ユーザコントロールの識別子</summary>
        public int index
        {
            get { return gi_index; }
            set { gi_index = value; }
        }

        /// <summary> RBの設置フロア/// </summary>
        public int CurrentDan
        {
            get { return g_Dan; }
            set { g_Dan = value; }
        }

        /// <summary>RB情報(配管図未使用)</summary>
        public int RBinfo
        {
            get { return g_orgRbInfo; }
            set
            {
                // Both fields first take the raw value. The getter returns g_orgRbInfo, so callers
                // read back what they set even when g_RbInfo is promoted below.
                g_RbInfo = value;

                // g_orgRbInfo has to be assigned before SetSupportedPortMerge runs, because that
                // method switches on it.
                g_orgRbInfo = g_RbInfo;
                //出先ポートマージ接続（バランスドポートマージ）対応RBフラグをセットする
                SetSupportedPortMerge();

                /* 出先ポートマージ接続（バランスドポートマージ）対応がOKならRB-8のクラスに変更する*/
                if (g_RbInfo == (int)RbKind.MULTI8_HALF ||
                   (g_RbInfo == (int)RbKind.MULTI4 && SupportedPortMerge))
                {
                    g_RbInfo = (int)RbKind.MULTI8;
                }

                // A negative kind skips image loading, so the old list stays as it was; the next
                // line hides the control in that case.
                if (g_RbInfo >= 0) addImgList();

                // Any kind of 0 or more makes the control visible, and a negative kind hides it
                // through RB_enable.
                if (g_RbInfo < 0) RB_enable = false; else RB_enable = true;
            }
        }

        /// <summary>RB有効無効</summary>
        public bool RB_enable
        {
            set
            {
                gb_enable = value;
                // Visibility follows the flag directly; there is no getter, so callers cannot read
                // the flag back.
                this.Visible = gb_enable;
            }
        }

        /// <summary>室内機に繋がる配管番地</summary>
        public int NozzleNo
        {
            get { return g_NozzleNo; }
            set { g_NozzleNo = value; }
        }
        /// <summary>Mコネ，4GRタイプOutdoor用(組合せ接続元チェック時に使用)</summary>
        public int RB_Mconnect
        {
            get { return g_RB_Mconnect; }
            set { g_RB_Mconnect = value; }
        }
        /// <summary>Rb配管図のプロパティ、コントロールが押されているかどうか</summary>
        public bool IsClicked
        {
            get
            {
                return pressed;
            }
            set
            {
                pressed = value;
                //ユーザーコントロールを再描画する
                this.Invalidate();
            }
        }

        /// <summary>RB内枝管の室内機合計容量</summary>
        public double TtlModelCD
        {
            get { return g_TtlModelCD; }
            set { g_TtlModelCD = value; }
        }

        /// <summary>RB内枝管の接続されている主配管合計容量</summary>
        public double JoinModelCD
        {
            get { return g_JoinModelCD; }
            set { g_JoinModelCD = value; }
        }

        /// <summary>RB内の配管情報</summary>
        public _PipeDia PipeDiameter
        {
            get { return g_PipeDia; }
            set { g_PipeDia = value; }
        }

        /// <summary>エラー情報</summary>
        public int RBMultiInfo
        {
            get { return g_RBMltInfo; }
            set { g_RBMltInfo = value; }
        }

        /// <summary>最大室内機に対するケーブルサイズ情報</summary>
        public string CableSize
        {
            set { g_CableSize = value; }
            get { return g_CableSize; }
        }
        /// <summary>RB接続情報(RBタイプ格納 0:RB1, 1:RB2, 2:RB4, 3:RB8, 21:RB-Mix,  -1:RBなし</summary>
        public int RbModel
        {
            get { return gi_RbModel; }
            set { gi_RbModel = value; }
        }
        //*************************************************
        // CLRT対応
        //設計は全て半角英数記号の文字列であることが保障されているものとする
        //*************************************************
        /// <summary>
        /// ブレーカー（プロパティ）
        /// </summary>
        public String Breaker
        {
            set { gs_MFA = value; }
            get { return gs_MFA; }
        }
        /// <summary>
        /// 保安装置（プロパティ）
        /// </summary>
        public String PS
        {
            set { gs_PS = value; }
            get { return gs_PS; }
        }

        /// <summary>
        /// RBにアラームなのか？（警報：true　通常：false）
        /// </summary>
        public bool Alarming
        {
            set
            {
                _alarm = value;
                Invalidate();
            }
        }//End of Property RBAlarm

        // MouseUpイベントを処理するかしないか
        /// <summary>
        /// マウスイベントを処理するかしないか（処理する：trur　処理しない：false）
        /// </summary>
        public bool MouseUpIgnore
        {
            set
            {
                gb_MouseUpIgnore = value;
            }
        }//End of Property MouseUpIgnore

        // 追加番地*****************************
        // 合流分岐単位の設置階番地を設定(-1:一番上 -2:一番下)
        /// <summary>
        /// RB配管図のプロパティ、合流分岐ユニットの設置階番地
        /// </summary>
        public int RbDanInfo
        {
            get { return gi_RbDanInfo; }
            set { gi_RbDanInfo = value; }
        }

        // 合流分岐単位に接続されている室内機台数の設定
        /// <summary>
        /// RB配管図のプロパティ、合流分岐ユニットに何台室内機がつながれているかを設定
        /// </summary>
        public int ConnectIndrNos
        {
            get { return gi_IndrNos; }
            set
            {
                gi_IndrNos = value;

                // 接続台数からRB8描画の高さ倍率を決める
                gi_hByas = 4;
                // For example, 3 units give a multiplier of 3, any count from 4 to 8 gives 4, and
                // 9 or more gives 6. In addImgList an 8-port unit with 6 units is then 20 by 240
                // pixels, or 18 by 108 in draw mode 2.
                if (gi_IndrNos < 4)
                {
                    gi_hByas = gi_IndrNos;
                }
                else if (gi_IndrNos > 8)
                {
                    gi_hByas = 6;
                }
            }
        }


        //分岐部・合流部に影響する室内機末端長
        /// <summary>
        /// 室内機最末端長プロパティ
        /// </summary>
        public double PPLength_Outr2SP
        {
            set { gd_PPLngth_Outr2SP = value; }
        }
        // CLRT半分対応 長さリボン記載用 
        public string PipeFLength
        {
            set { gs_PipeFlength = value; }
        }

        // CLRT対応 室内機の機種
        public string INDR_Model
        {
            set { gs_INDR_Model = value; }
        }

        /// <summary>
        /// 出先ポート混合接続可否を設定・参照するプロパティ
        /// </summary>
        public bool SupportedPortMerge
        {
            set { g_SupportedPortMerge = value; }
            get { return g_SupportedPortMerge; }
        }

        // 配線図描画用(Inst_Output)
        private int gi_CnectOrder;
        private int gi_RBNozzleNos;
        private int gi_NozzleNoEx;
        private int gi_NozzleLineDraw;
        private int gi_DrawIndoorCount;
        private int gi_SA_Segment;
        private int gi_SA_Divide;
        private int gi_SA_Draw;
        private int gi_Draw_Order;
        private int gi_Draw_Dan;
        private int gi_RBDrawIndex;
        private string gs_RBNode_UName = "";

        /// <summary>接続順番</summary>
        public int CnectOrder
        {
            get { return gi_CnectOrder; }
            set { gi_CnectOrder = value; }
        }
        /// <summary>RBのノズル数</summary>
        public int RBNozzleNos
        {
            get { return gi_RBNozzleNos; }
            set { gi_RBNozzleNos = value; }
        }
        /// <summary>配線図のノズル番地</summary>
        public int NozzleNoEx
        {
            get { return gi_NozzleNoEx; }
            set { gi_NozzleNoEx = value; }
        }
        /// <summary>ノズル線描画済み(1)</summary>
        public int NozzleLineDraw
        {
            get { return gi_NozzleLineDraw; }
            set { gi_NozzleLineDraw = value; }
        }
        /// <summary>描画した室内機台数</summary>
        public int DrawIndoorCount
        {
            get { return gi_DrawIndoorCount; }
            set { gi_DrawIndoorCount = value; }
        }
        /// <summary>SAセグメント</summary>
        public int SA_Segment
        {
            get { return gi_SA_Segment; }
            set { gi_SA_Segment = value; }
        }
        /// <summary>SA分割</summary>
        public int SA_Divide
        {
            get { return gi_SA_Divide; }
            set { gi_SA_Divide = value; }
        }
        /// <summary>SA描画済み(1)</summary>
        public int SA_Draw
        {
            get { return gi_SA_Draw; }
            set { gi_SA_Draw = value; }
        }
        /// <summary>配線図の描画位置</summary>
        public int Draw_Order
        {
            get { return gi_Draw_Order; }
            set { gi_Draw_Order = value; }
        }
        /// <summary>配線図の描画段</summary>
        public int Draw_Dan
        {
            get { return gi_Draw_Dan; }
            set { gi_Draw_Dan = value; }
        }
        /// <summary>線で描くRBの描画番地(-1:描かない)</summary>
        public int RBDrawIndex
        {
            get { return gi_RBDrawIndex; }
            set { gi_RBDrawIndex = value; }
        }
        /// <summary>RBノード名</summary>
        public string RBNode_UName
        {
            get { return gs_RBNode_UName; }
            set { gs_RBNode_UName = value; }
        }

        #endregion

        #region 配管図座標データの初期値を設定する

        private void init_RBSise()
        {
            // Slot 0 is used by kind 0, slot 1 by kind 1 and slot 2 by kind 2 (the 4-port kind),
            // because addImgList indexes by the kind value. Draw mode 2 shrinks each of these.
            if (g_DrawMode == 2)
            {
                // No drawing
                g_pictSize[0] = new Size(18, 18);	// RB1台ユニット
                g_pictSize[1] = new Size(18, 18);	// RB4台ユニット
                g_pictSize[2] = new Size(18, 50);   // RB8台ユニット
            }
            else
            {
                // VISIO or AutoCAD
                g_pictSize[0] = new Size(20, 20);	// RB1台ユニット
                g_pictSize[1] = new Size(20, 20);	// RB4台ユニット
                g_pictSize[2] = new Size(20, 80);	// RB8台ユニット
            }

            // This slot is the same in every draw mode; addImgList never reaches it, because kind
            // 3 takes the computed 8-port size instead.
            g_pictSize[3] = new Size(20, 20);		// RB-Multi不揃い接続エラー
        }

        #endregion

        #region 与えられた情報からユーザーコントロールのイメージリストを作成

        private void addImgList()
        {
            try
            {
                // The 8-port height grows with gi_hByas, so ConnectIndrNos should be set before
                // RBinfo. While the multiplier is still 0, the height is 0.
                if (g_RbInfo == (int)RbKind.MULTI8)
                {
                    this.Size = new Size(20, 40 * gi_hByas);

                    if (g_DrawMode == 2)
                    {
                        this.Size = new Size(18, 18 * gi_hByas);
                    }
                }
                else
                {
                    // A kind of 4 or higher that was not promoted would be out of range here. The
                    // exception jumps to the catch before Clear runs, so the previous images are
                    // kept.
                    this.Size = g_pictSize[g_RbInfo];
                }

                // imgListのクリア＆設定
                _RBimgLst.Images.Clear();
                _RBimgLst.ImageSize = this.Size;

                System.Drawing.Image curImage;

                // Each set is added in the same order: normal, normal again, selected, alarm and
                // refrigerant error, at indexes 0 to 4. OnPaint uses indexes 1 to 4. The no-RB set
                // has only four images, so it has no index 4.
                switch (g_RbInfo)
                {
                    case (int)RbKind.NONE:
                        curImage = NewVRF.Resources.ResourceGif.img_rb_none_unit;
                        _RBimgLst.Images.Add("img1", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb_none_unit;
                        _RBimgLst.Images.Add("img2", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb_none_unit_selected;
                        _RBimgLst.Images.Add("img3", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb_none_unit_alm;
                        _RBimgLst.Images.Add("img4", curImage);
                        break;
                    case (int)RbKind.MULTI4:
                        curImage = NewVRF.Resources.ResourceGif.img_rb4_unit;
                        _RBimgLst.Images.Add("img1", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb4_unit;
                        _RBimgLst.Images.Add("img2", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb4_unit_selected;
                        _RBimgLst.Images.Add("img3", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb4_unit_alm;
                        _RBimgLst.Images.Add("img4", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb4_unit_refgerror;
                        _RBimgLst.Images.Add("img5", curImage);
                        break;
                    case (int)RbKind.MULTI8:
                        curImage = NewVRF.Resources.ResourceGif.img_rb8_unit;
                        _RBimgLst.Images.Add("img1", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb8_unit;
                        _RBimgLst.Images.Add("img2", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb8_unit_selected;
                        _RBimgLst.Images.Add("img3", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb8_unit_alm;
                        _RBimgLst.Images.Add("img4", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb8_unit_refgerror;
                        _RBimgLst.Images.Add("img5", curImage);
                        break;
                    // Kind 0 (single RB), and any other value that falls through, uses the
                    // single-RB images.
                    default:
                        curImage = NewVRF.Resources.ResourceGif.img_rb1_unit;
                        _RBimgLst.Images.Add("img1", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb1_unit;
                        _RBimgLst.Images.Add("img2", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb1_unit_selected;
                        _RBimgLst.Images.Add("img3", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb1_unit_alm;
                        _RBimgLst.Images.Add("img4", curImage);
                        curImage = NewVRF.Resources.ResourceGif.img_rb1_unit_refgerror;
                        _RBimgLst.Images.Add("img5", curImage);
                        break;
                }
            }
            catch
            {
                //ﾘｿｰｽ情報が無い時
            }
        }
        #endregion

        #region RB配管関連サブプロシージャ

        #region 室内機接続台数 室内機の容量合計の変更通知

        /// <summary>
        /// <p> [室内機FCU,Exting×室内機容量合計]×[接続台数]が引数として渡され、RBの選定を行う。</p>
        /// <p> 例)CD2.8・・・FCU140×20台、Extin200×10台 {(140×20)+(200×10)」×5台とな)</p>
        /// </summary>
        /// <remarks>
        /// <item> 1.室内機容量解析領域(dtRowOutdoor、dtIndrLocal)は全てストア値で構成されている事が前提</item>
        /// <item> 2.室内機情報が1 or more onの場合はpd_Val(室内機容量合計)&ge; 0となっている事が前提</item>
        /// <item> 3.自身が保持する室内機容量合計(TtlModelCD)とpd_Valが一致し、かつ0の場合は配管サイズ取得は行わない</item>
        /// <item> MainFormでRB配管のつなぎ変えが行われる際にコールされる</item>
        /// </remarks>
        /// <param name="pd_Val">容量合計</param>
        /// <param name="pi_sttIdx">ステータス(多数機接続[PI_MT]か?)</param>
        /// <param name="pi_Nos">接続室内機台数(引数はForm_Main_Hr.mdi_fmn_Hvrfで[-1]がｾｯﾄされ)</param>
        /// <param name="pd_discCapa">ディスクリート室内機の実使用率込みの最大CD値</param>
        public void IndoorTotalModelCode_Hr(double pd_Val, int pi_sttIdx, int pi_Nos, double pd_discCapa)
        {
            // Pipe sizes are recomputed unless the new total equals the stored one and both are 0.
            // For example, stored 0 and passed 0 does nothing, while stored 28 and passed 28
            // recomputes, because the connected-unit count may have changed.
            if (g_TtlModelCD != pd_Val)
            {
                // 異なる値を渡された場合
                // 室内機容量に変化があったと判断
                g_TtlModelCD = pd_Val;
                this.Piping_RbModel_Hr(pd_Val, pi_sttIdx, pi_Nos, pd_discCapa);
            }
            else if (pd_Val != 0)
            {
                // 同じ値を渡されたが、容量が０でない場合
                // 接続台数が変化していると判断
                g_TtlModelCD = pd_Val;
                this.Piping_RbModel_Hr(pd_Val, pi_sttIdx, pi_Nos, pd_discCapa);
            }
        }

        /// <summary>DB管理から配管サイズ取得</summary>
        /// <remarks>
        /// <item> STCデータ取得モードに変更 2008/05/04</item>
        /// </remarks>
        /// <param name="pd_Val">接続室内機容量の和</param>
        /// <param name="pi_sttIdx">多数機接続フラグ</param>
        /// <param name="pi_Nos">総接続室内機台数</param>
        /// <param name="pd_discCapa">ディスクリート室内機の実使用率込みの最大CD値</param>
        private void Piping_RbModel_Hr(double pd_Val, int pi_sttIdx, int pi_Nos, double pd_discCapa)
        {
            // The value 3 stands for three pipes; the no-RB kind drops to two pipes, which
            // switches off the discharge B-area check and blanks the discharge size.
            int li_type = 3;	// 配管本数
            bool doesChanged = false;
            int changedIndex = (int)AdditinalPipeSize.DoesNotChange;
            //RBでの配管サイズ拡大対応
            int ODType = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["OutDR_Type"].ToString());
            string PpType = "C";
            _PipeDia g_curPipeDia = new _PipeDia();
            DataTable dt = null;

            // リファクタリングした。2020/11/04
            // 配管サイズ取得
            // RB型式は求めない
            #region 配管サイズ選定
            if (g_RbInfo == (int)RbKind.NONE)
                li_type = 2;

            // Two pipes and multi-unit connections both read the C table. A single connected unit
            // reads the D table and also asks CommonModule whether the indoor model and lengths
            // call for expanded D sizes.
            if (li_type == 2)
            {
                // 無接続と 
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, pd_Val, ODType);
            }
            else if (pi_Nos == 1)
            {
                // 直送
                PpType = "D";
                // こっちがDエリア用
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_D_Hr(Utils._Series, pd_Val, ODType);

                // changedIndex reports whether only the liquid pipe is expanded (LiquidPipe) or
                // all three pipes are, and doesChanged tells whether any expansion applies.
                CommonModule vu5_RT_man = new CommonModule();
                // ＶＵ５対応安価版対応
                doesChanged =
                vu5_RT_man.DoesChangeVU5_PipeD_PipeF_Dia(this.gs_INDR_Model,
                this.gd_PPLngth_Outr2SP.ToString(), this.gs_PipeFlength, out changedIndex, true);

            }
            else
            {
                // 多数機接続の1,2/3,4用選定
                dt = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_M_PipeSize_C(Utils._Series, pd_Val, ODType);
            }

            // When the query returns no rows, g_curPipeDia stays a fresh empty _PipeDia. That
            // empty value still replaces g_PipeDia at the end, so any earlier sizes are cleared.
            if (0 < dt.Rows.Count)
            {
                g_curPipeDia.SP_Model = get_RbUnitName(pd_Val, pi_Nos);

                #region 配管図ウインドウ用

                //单位m
                double PpDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString())), 2);
                double PpDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString())), 2);
                double PpDia_Dsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString())), 2);
                // Expanded sizes apply only to D-type pipes. LiquidPipe swaps in the expanded
                // liquid size alone, and any other change index swaps in all three expanded sizes.
                if (doesChanged && PpType == "D")
                {
                    if (changedIndex == (int)AdditinalPipeSize.LiquidPipe)
                        PpDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                    else
                    {
                        PpDia_Gas = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString())), 2);
                        PpDia_Liquid = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString())), 2);
                        PpDia_Dsc = Utils.RoundNumber(ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString())), 2);
                    }
                }

                // Bエリアサイズチェック
                bool[] PipingBFlag = new bool[3];
                // The limits are compared with the metric sizes rounded to 2 places, even in inch
                // mode. For example, if the gas limit were 19.05 and the row gave 22.22, flag 0 is
                // set and the gas size is replaced by the B-area value.
                if (Utils.pd_PipeBGas < PpDia_Gas)
                    PipingBFlag[0] = true;
                if (Utils.pd_PipeBLiquid < PpDia_Liquid)
                    PipingBFlag[1] = true;
                // The discharge limit only counts for three-pipe units; with two pipes the
                // discharge size is blanked anyway.
                if (li_type == 3 && Utils.pd_PipeBDsc < PpDia_Dsc)
                    PipingBFlag[2] = true;

                // 表示単位で表示する
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Piping"].ToString()) == (int)Utils.PIPING.INCH)
                {
                    // Inch mode fills the _ft columns and B-area _ft strings, but unlike metric
                    // mode it keeps PpType as C or D even after a B-area replacement.
                    g_curPipeDia.PpType = PpType;
                    g_curPipeDia.Dia_Liquid = dt.Rows[0]["PPDia_Liquid_ft"].ToString();
                    g_curPipeDia.Dia_Gas = dt.Rows[0]["PPDia_Gas_ft"].ToString();
                    g_curPipeDia.Dia_Discharge = dt.Rows[0]["PPDia_Dsc_ft"].ToString();
                    if (doesChanged && PpType == "D")
                    {
                        if (changedIndex == (int)AdditinalPipeSize.LiquidPipe)
                            g_curPipeDia.Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                        else
                        {
                            g_curPipeDia.Dia_Liquid = dt.Rows[0]["Exp_PPDia_Liquid_ft"].ToString();
                            g_curPipeDia.Dia_Gas = dt.Rows[0]["Exp_PPDia_Gas_ft"].ToString();
                            g_curPipeDia.Dia_Discharge = dt.Rows[0]["Exp_PPDia_Dsc_ft"].ToString();
                        }
                    }

                    // PpType is always C or D at this point, so the B-area overrides always apply
                    // after the expanded sizes and take precedence over them.
                    if (PpType == "C" || PpType == "D")
                    {
                        if (PipingBFlag[1])
                            g_curPipeDia.Dia_Liquid = Utils.ps_PipeBLiquid_ft;
                        if (PipingBFlag[0])
                            g_curPipeDia.Dia_Gas = Utils.ps_PipeBGas_ft;
                        if (PipingBFlag[2])
                            g_curPipeDia.Dia_Discharge = Utils.ps_PipeBDsc_ft;
                    }
                    // ２管の場合はDischargeを取らない。
                    if (li_type == 2)
                        g_curPipeDia.Dia_Discharge = "";
                }
                else
                {
                    // Metric strings go through ConvertLocalDecimalSeparator so that they show
                    // with the local decimal separator.
                    g_curPipeDia.PpType = PpType;
                    g_curPipeDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Liquid"].ToString());
                    g_curPipeDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Gas"].ToString());
                    g_curPipeDia.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["PPDia_Dsc"].ToString());
                    if (doesChanged && PpType == "D")
                    {
                        if (changedIndex == (int)AdditinalPipeSize.LiquidPipe)
                            g_curPipeDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                        else
                        {
                            g_curPipeDia.Dia_Liquid = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Liquid"].ToString());
                            g_curPipeDia.Dia_Gas = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Gas"].ToString());
                            g_curPipeDia.Dia_Discharge = Utils.ConvertLocalDecimalSeparator(dt.Rows[0]["Exp_PPDia_Dsc"].ToString());
                        }
                    }
                    if (PpType == "C" || PpType == "D")
                    {
                        if (PipingBFlag[1])
                            g_curPipeDia.Dia_Liquid = Utils.ps_PipeBLiquid;
                        if (PipingBFlag[0])
                            g_curPipeDia.Dia_Gas = Utils.ps_PipeBGas;
                        if (PipingBFlag[2])
                            g_curPipeDia.Dia_Discharge = Utils.ps_PipeBDsc;
                        // In metric mode the type becomes B when a size was replaced.
                        if (PipingBFlag[0] || PipingBFlag[1] || PipingBFlag[2])
                            g_curPipeDia.PpType = "B";
                    }
                    // ２管の場合はDischargeを取らない。
                    if (li_type == 2)
                        g_curPipeDia.Dia_Discharge = "";
                }

                #endregion //配管図ウインドウ用

            }
            #endregion

            // The pipe-size information is replaced on every call, whether or not a row was found.
            this.g_PipeDia = g_curPipeDia;	// 配管情報更新
        }

        /// <summary>与えられた情報からRB型式を算出</summary>
        /// <remarks>
        /// <item> ＤＢから当該ﾚｺｰﾄﾞを取得する方式</item>
        /// <item> 2020/11　追加外部コントローラ対応ＲＢ型式取得追加</item>
        /// </remarks>
        /// <param name="pd_capa">接続されている室内機の容量合計</param>
        /// <param name="pi_indrNos">接続台数</param>
        /// <returns>RB型式</returns>
        private string get_RbUnitName(double pd_capa, int pi_indrNos)
        {
            // Chooses the unit model by port count and capacity. As side effects it sets
            // gi_RbModel and Refrg_Add from the same row; both keep their old values when no row
            // matches.
            CommonModule sf = new CommonModule();
            string ls_RbModel = "";
            String ODType = Utils._dtRowOutdoor["OutDR_Type"].ToString();
            int ODShutOffValveFlag = Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor);

            //使用ポート数を取得
            int RbMulti_Nos = 1;
            // The original kind is used here, so a 4-port unit that was promoted for drawing is
            // still looked up with its own port count. Every kind except single RB, including
            // no-RB, asks CommonModule for its port count.
            if (g_orgRbInfo == (int)RbKind.RB1) RbMulti_Nos = 1;
            else RbMulti_Nos = sf.Get_RbMulti_PortNos(g_orgRbInfo);

            // A port count of 0 or less skips the lookup, and the method returns an empty model
            // name.
            if (RbMulti_Nos > 0)
            {
                DataTable dt = ClsSTC_GLB.STC_GLB.mgo_Dba.get_M_RbUnit(Utils._Series, ODType, RbMulti_Nos, pd_capa, ODShutOffValveFlag);

                if (0 < dt.Rows.Count)
                {
                    //*************************************
                    // データビュー取得し、検索、表示
                    DataView rcDv = new DataView(dt);

                    int nArea_INDRNos = pi_indrNos;   //配管エリアでの接続された室内機台数
                    // For example, a 4-port unit with 10 indoor units filters on Max_IndrNos >= 8.
                    // Either 8-port kind filters on >= 0, so the indoor count places no limit on
                    // them.
                    if (g_orgRbInfo == (int)RbKind.MULTI4 && nArea_INDRNos > 8) nArea_INDRNos = 8;
                    else if (g_orgRbInfo == (int)RbKind.MULTI8 || g_orgRbInfo == (int)RbKind.MULTI8_HALF) nArea_INDRNos = 0;

                    rcDv.RowFilter = "Max_IndrNos >= " + nArea_INDRNos;
                    // Sorting ascending by Max_Capa makes row 0 the smallest-capacity unit that
                    // passes the indoor-count filter.
                    rcDv.Sort = "Max_Capa";
                    if (0 < rcDv.Count)
                    {
                        // The brand setting in preferences decides which model-name column is
                        // shown; any brand other than the two tested reads Rb_Model_X.
                        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)Utils.BRAND.BRILANIX)
                            ls_RbModel = rcDv[0]["Rb_Model_F"].ToString();
                        else if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()) == (int)Utils.BRAND.DRARIVIA)
                            ls_RbModel = rcDv[0]["Rb_Model_G"].ToString();
                        else
                            ls_RbModel = rcDv[0]["Rb_Model_X"].ToString();
                        // RB型式の製品コードを設定
                        gi_RbModel = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, rcDv[0]["Rb_model"].ToString());

                        // 追加冷媒量
                        if (dt.Columns.Contains("Refrg_Add"))
                        {
                            // Cnvrt_Double falls back to 0 when the cell cannot be converted.
                            Refrg_Add = ClsSTC_GLB.STC_GLB.Cnvrt_Double(0d, rcDv[0]["Refrg_Add"].ToString());
                        }
                        else
                        {
                            Refrg_Add = 0;
                        }
                    }
                }
            }
            return ls_RbModel;	// Rb型式戻し
        }

        #endregion

        /// <summary>Press状態をｾｯﾄするｲﾍﾞﾝﾄ</summary>
        /// <remarks>状態を反転する</remarks>
        /// <param name="e">マウスイベント</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // When ignored, base.OnMouseUp is skipped as well, so MouseUp handlers on this control
            // are not raised.
            if (gb_MouseUpIgnore)
                return;

            // Each mouse-up toggles the state, so a second click deselects the unit.
            pressed = !pressed;
            Invalidate();	//ユーザーコントロールを再描画する

            base.OnMouseUp(e);
        }

        //エラーチェック結果画面
        /// <summary>ユーザーコントロールにイメージ表示</summary>
        /// <remarks><p> Press状態でｲﾒｰｼﾞをｾｯﾄし直し、再描画する</p></remarks>
        /// <param name="e">PaintEventArgs</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The image indexes follow the order used in addImgList: 1 normal, 2 selected, 3 alarm
            // and 4 refrigerant error. Alarm overrides every other state, including pressed.
            try
            {

                //警告時・・・警告画像に変更
                if (_alarm == true)
                {
                    //警告ｲﾒｰｼﾞの表示
                    e.Graphics.DrawImage(_RBimgLst.Images[3], 0, 0);
                }
                else
                {

                    //チェック結果の表示を行う状態の場合・・・・・・
                    if (dispError_)
                    {
                        //再設定前の配管オブジェクトを使って判断する
                        if (g_orgRbInfo == (int)RbKind.RB1 || g_orgRbInfo == (int)RbKind.MULTI4)
                        {
                            // Only the single-RB and 4-port kinds, judged by the kind before
                            // promotion, show the refrigerant-error image when error display is on
                            // and the unit is not pressed.
                            if (pressed)
                                e.Graphics.DrawImage(_RBimgLst.Images[2], 0, 0);
                            else
                                e.Graphics.DrawImage(_RBimgLst.Images[4], 0, 0);
                        } else
                        {
                            if (pressed)
                                e.Graphics.DrawImage(_RBimgLst.Images[2], 0, 0);
                            else
                                e.Graphics.DrawImage(_RBimgLst.Images[1], 0, 0);

                        }
                    }
                    else
                    {//リボンは表示しないが・・・普通の配管図の表示。
                        // A missing image index or an empty list throws here, and the catch below
                        // swallows it, so the control then paints only its base.
                        if (pressed)
                            e.Graphics.DrawImage(_RBimgLst.Images[2], 0, 0);
                        else
                            e.Graphics.DrawImage(_RBimgLst.Images[1], 0, 0);
                    }
                }
            }
            catch
            {
                //ﾘｿｰｽ情報が無い時
            }
            finally
            {
                base.OnPaint(e);
            }
        }

        /// <summary>ユーザーコントロールで使用しているリソースを破棄</summary>
        /// <param name="disposing">true でマネージ リソースとアンマネージ リソースの両方を破棄する。 false の場合は、アンマネージ リソースだけを破棄する。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The image list is disposed outside the disposing check, so it is released on
                // both paths.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                if (_RBimgLst != null)
                {
                    _RBimgLst.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// 選択されたマルチRB型式が出先ポートマージ接続（バランスドポートマージ）に対応するか設定する
        /// </summary>
        /// <returns>出先ポートマージ接続可否（Yes：True No：False）</returns>
        /// <remarks>出先ポートマージ接続可否をSupportedPortMergeプロパティに格納する</remarks>
        private bool SetSupportedPortMerge()
        {

            // Only the multi-port kinds query the limits table. The result comes from
            // CommonModule.IsSupportedPortMerge applied to the limits for the series, the outdoor
            // type, the port count and the shut-off-valve flag.
            CommonModule cm = new CommonModule();
            DataAccess_Class dac = new DataAccess_Class();

            //接続ポート数限界を取得して判定する

            switch (g_orgRbInfo)
            {
                case (int)RbKind.MULTI4:
                case (int)RbKind.MULTI8:
                case (int)RbKind.MULTI8_HALF:

                    double[] RBLimit = dac.Get_RBMulti_Limit(Utils._Series,
                                                            Utils._dtRowOutdoor["OutDR_Type"].ToString(),
                                                            cm.Get_RbMulti_PortNos(g_orgRbInfo),
                                                            Utils.GetRbUnitShutOffValveFlag(Utils._dtRowOutdoor));


                    //バランスドポートマージ
                    SupportedPortMerge = cm.IsSupportedPortMerge(RBLimit);

                    break;
                // Single-RB and no-RB kinds, and any other value, always report no port-merge
                // support.
                default:
                    //RB1およびTuronはバランスドポートマージの対象外
                    SupportedPortMerge = false;
                    break;
            }

            return SupportedPortMerge;
        }

        #endregion

        #region Component 開発上の空白

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}

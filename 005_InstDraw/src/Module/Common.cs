/*
 * Holds the drawing editor's shared state as mutable static fields, with a few helpers that load
 * and save preferences, switch the Access database file and write a log. Because everything is
 * static, every form reading a field sees the last value any caller wrote, and nothing here guards
 * against concurrent use. getIniFilePreference reads each PREFERENCE key from an ini file through
 * the kernel32 profile API. It then reconciles the stored height unit with the "Length" column of
 * the preference table through get_DS_Preference, converting the ceiling and floor height strings
 * with convert_M2Ft or convert_Ft2M. setIniFilePreference writes the ini-backed values back. Most
 * array fields have 8 slots, matching the eight floor image paths in gs_ImageFilePath.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Inst_Draw.Properties;
using UnitConversion = NewVRF.Modure.UnitConversion;

namespace Inst_Draw.Module
{
    public partial class Common
    {
        #region 構造体
        //--------------
        // iniファイル
        //--------------
        /// <summary>
        /// iniファイル名
        /// </summary>
        public static string gs_iniFileName = Resources.APP_NAME + ".ini";

        public static string gs_iniFilePath = "";

        #region フォント/色をテキストファイルから読む構造体

        /// <summary>
        /// Pairs one colour with a separate pen array for each of five dash styles, so a renderer
        /// can choose a pen by style and then by array position. A default instance holds null
        /// arrays until something fills them, and the Pen objects are shared by reference when the
        /// struct is copied.
        /// </summary>
        public struct _ColorInfo
        {
            public Color color;					        // 色
            public Pen[] Solid_Pen;		// 実線
            public Pen[] Dash_Pen;		// 破線
            public Pen[] Dot_Pen;		// 点線
            public Pen[] DashDot_Pen;	// 一点鎖線
            public Pen[] DashDotDot_Pen;// 二点鎖線
        }
        #endregion

        /// <summary>
        /// テキストファイルのフォント種別を保存する配列
        /// </summary>
        public static string gs_FontListFile = "";

        /// <summary>
        /// テキストファイルのイメージファイル名を保存する配列
        /// </summary>
        public static string gs_ImageListFile = "";
        #endregion

        #region 拡大縮小率
        /// <summary>
        /// プレビュー等のサイズ計算する場合に使用するズーム(1より小さい場合に調整する)
        /// </summary>
        public static double  gd_Zoom = 1;

        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static double gd_DefaultZoom = 1;              //拡大率 初期値

        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static double gd_Rotate_Zoom = 0;              //回転後拡大率 初期値

        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static double gd_SymbolicZoom = 1;              //シンボリック図サイズ拡大率 初期値

        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static double gd_ImageZoom = 0.6;             //シンボリック図 外観図拡大率 初期値

        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static int gi_pic_Width = 0;                  // e.Graphics幅
        /// <summary>
        /// 拡大縮小機能用
        /// </summary>
        public static int gi_pic_Height = 0;                 // e.Graphics高さ
        #endregion

        #region 編集画面用 構造体
        /// <summary>
        /// DrawItems構造体
        /// </summary>
        public struct _DrawItem
        {
            //----------------
            //共通部変数
            //----------------
            public int Layer;               //描画グレード											(1:基本１,2:基本2,3:冷媒1,4:冷媒2,5:配管Ｈ１,6:配管Ｈ２,7:配線）'意匠図
            /// <summary>
            /// FloorIndex, RoomIndex and ItemIndex are all zero-based, so a default-constructed
            /// item points at the first floor, room and item rather than at "none".
            /// </summary>
            public int FloorIndex;          //フロア行番号（0 〜）
            public int RoomIndex;           //室内機列番号（0 〜）
            public int ItemIndex;           //アイテム番号（0 〜）
            /// <summary>
            /// Undo and redo link indices let an item refer to its neighbours in the undo/redo
            /// chain; a new item starts with both at 0.
            /// </summary>
            public int UndoLinkIndex;       //UNDO ReDo用　Undoリンクインデックス
            public int RedoLinkIndex;       //UNDO ReDo用　Redoリンクインデックス
            public int Kind;                //アイテム種別
            public int ObjectID;            //オブジェクトID

            /// <summary>
            /// DrawStatus chooses between normal editing (0) and tree link redraw (1). In mode 1
            /// the From_/To_ fields further down identify the items the link joins.
            /// </summary>
            public int DrawStatus;          //0:通常時　データ編集・修正  1:木リンク線描画時　木リンク線引き直し処理
            public int Detail;              //詳細設定の対象
            public int Delete;              //削除処理用
            public int Select;              //複数選択用

            /// <summary>
            /// Start and end points are ints, while Width, Height and Angle are floats, so code
            /// that mixes them converts between the two types.
            /// </summary>
            public int X_St;                //始点Ｘ座標
            public int Y_St;                //始点Ｙ座標
            public int X_Ed;                //終点Ｘ座標
            public int Y_Ed;                //終点Ｙ座標
            public float Width;            //描画サイズ（円の直径・文字列の枠サイズ）
            public float Height;           //描画サイズ（文字列枠サイズ高さ）

            public int LineColorIdx;        //ラインカラー種別インデックス
            public int LineWidthIdx;        //ラインの太さインデックス
            public int LineStyleIdx;        //ラインの線種インデックス
            public int FillColorIdx;        //塗りカラー種別インデックス
            public int FillStyleIdx;        //塗りパターンインデックス
            public int Transparency;        //塗りカラー種別インデックス
            public float Angle;              //回転角度

            /// <summary>
            /// Keeps an earlier start point beside X_St/Y_St so a moved item can be compared with,
            /// or returned to, where it was.
            /// </summary>
            public int Pre_X_St;
            public int Pre_Y_St;

            //-------------------
            //Indoor TableData 
            //-------------------
            public string Series;           //Indoor機種名
            /// <summary>
            /// Outdoor_Index is zero-based like the other index fields. UnitInfo1 and UnitInfo2
            /// hold the combination for the first and second system when N indoor units are
            /// connected.
            /// </summary>
            public int Outdoor_Index;       //接続室外機列番号(0 〜)
            public int UnitInfo1;           //N個の室内機を接続したときの組合せ　１系統目
            public int UnitInfo2;           //N個の室内機を接続したときの組合せ　２系統目
            public int HrFlag;              //対応系統　0：冷房　1：ヒートポンプ 2:全熱交換器
            
            //--------------
            // 値
            //--------------
            public float fValue1;           //汎用浮動小数点数
            public float fValue2;           //汎用浮動小数点数
            public float fValue3;           //汎用浮動小数点数
           
            public int iValue1;             //汎用整数値1
            public int iValue2;             //汎用整数値2
            public int iValue3;             //汎用整数値3

            public string sValue1;          //汎用文字列1
            public string sValue2;          //汎用文字列2
            public string sValue3;          //汎用文字列3

            //--------------
            // 木リンク線
            //--------------
            public int From_FloorIndex;     //木リンク線引き直し処理用
            public int From_ItemIndex;      //木リンク線引き直し処理用
            public int To_FloorIndex;       //木リンク線引き直し処理用
            public int To_ItemIndex;        //木リンク線引き直し処理用
            /// <summary>
            /// _DrawItem is a struct, so assigning one to another copies this list reference, not
            /// the list. Two copies therefore edit the same connection points, and new _DrawItem()
            /// leaves the field null until a list is assigned.
            /// </summary>
            public List<_Connect> _ConnectPoints;  //線の接続情報
            
            //--------------
            //文字列
            //--------------
            public _TextBox _TextInfo;        //テキスト情報（テキストBLOCKのみ）
            public _ImageInfo _ImageInfo;            //外カン図情報

            //--------------
            //ポリゴン用座標情報
            //--------------
            public int PointCount;          //配管やポリゴンの座標点番号
            /// <summary>
            /// PointCount sits beside this list of polygon or piping vertices. The list is null in
            /// a default item, and Polygon_Point_Max (20) gives the intended vertex limit.
            /// </summary>
            public List<_Zahyo> _ZahyoList;
        };

        /// <summary>
        /// ドラッグ・ドロップ用構造体
        /// </summary>
        public struct _Connect
        {
            /// <summary>
            /// Drag-and-drop connection point: ConnectFlag marks the connection state and X/Y give
            /// the point in integer picture coordinates.
            /// </summary>
            public int ConnectFlag;
            public int X;
            public int Y;
        };

        /// <summary>
        /// 選択線始点終点
        /// </summary>
        public struct _Zahyo
        {
            /// <summary>
            /// Integer vertex used in _ZahyoList. g_editZahyoIndex and _ZahyoIndex select one entry
            /// while a start or end point is being edited.
            /// </summary>
            public int x;
            public int y;
        };
        /// <summary>
        /// UndoItem構造体
        /// </summary>
        public struct _DrawUndo
        {
            /// <summary>
            /// Keeps only the key fields of a _DrawItem (layer, floor, room, item and kind), which
            /// is enough to locate the original item again for undo/redo.
            /// </summary>
            public int Layer;               //描画グレード											(1:基本１,2:基本2,3:冷媒1,4:冷媒2,5:配管Ｈ１,6:配管Ｈ２,7:配線）'意匠図
            public int FloorIndex;          //フロア行番号（0 〜）
            public int RoomIndex;           //室内機列番号（0 〜）
            public int ItemIndex;           //アイテム番号（0 〜）
            public int Kind;                //アイテム種別
        };

        /// <summary>
        /// Links an item kind to an image file name; instances are collected in _ImageFileList.
        /// </summary>
        public struct _ImageFile
        {
            public int Kind;                //アイテム種別
            public string FileName;         //ファイル名
        };

        /// <summary>
        /// 外観図情報
        /// </summary>
        public struct _ImageInfo
        {
            /// <summary>
            /// Images are tracked both in their original form (Image_File, Org_Width, Org_Height)
            /// and after rotation (RotateNo, RotateImage_File). Image_Ratio and Zoom_Ratio sit
            /// beside them as float scale factors.
            /// </summary>
            public int ImageType;           //画像種別
            public int X_St;                //始点Ｘ座標
            public int Y_St;                //始点Ｙ座標
            public string Image_File;       //画像ファイル
            public float Image_Ratio;       //画像比率
            public float Org_Width;         //元画像幅
            public float Org_Height;        //元画像高さ
            public int RotateNo;            //回転番号
            public string RotateImage_File; //回転後画像ファイル
            public float Zoom_Ratio;        //拡大率
        };

        #region 文字列構造体
        /// <summary>
        ///  TextBox情報
        /// </summary>
        public struct _TextBox
        {
            public string Text;             //テキスト内容
            public int Text_X_St;           //始点Ｘ座標
            public int Text_Y_St;           //始点Ｙ座標
            public float Text_Width;        //描画サイズ
            public float Text_Height;       //描画サイズ（文字列枠サイズ高さ）
            public int Text_FrameColor;     //テキスト枠色
            public int Text_FrameStyle;     //テキスト枠線種
            /// <summary>
            /// Font is a disposable reference type, so copies of _TextBox share one Font instance.
            /// Disposing it through one copy affects all of them.
            /// </summary>
            public Font Text_Font;          //テキスト
            public int Text_ColorIndex;     //テキストカラーインデックス
            public int Text_Alignment;      //テキスト整列方法
        };
        #endregion
        #endregion

        #region 編集画面用 PictureBox情報
        /// <summary>
        /// 描画用フォント
        /// </summary>
        public static Font g_Font;
        /// <summary>
        /// 分岐ロジック　回転対応
        /// </summary>
        public static Graphics g_rotate_Graphics = null;
        /// <summary>
        /// Separate Graphics for the rotation view; the _org field pairs with the unedited bitmaps
        /// below.
        /// </summary>
        public static Graphics g_rotate_Graphics_org = null;

        /// <summary>
        /// 描画用 Graphics
        /// </summary>
        public static Graphics g_GraphicLayer1;
        /// <summary>
        /// Static fields are initialised in textual order, and g_GraphicLayer1 is still null when
        /// this line runs, so _g_GraphicLayer starts as null. Later assignments to either field do
        /// not change the other.
        /// </summary>
        public static Graphics _g_GraphicLayer = g_GraphicLayer1;

        /// <summary>
        /// PictureBox イメージ用
        /// </summary>
        public static Bitmap bmp_Layer1 = null;
        /// <summary>
        /// Set the same way as _g_GraphicLayer above: this copies bmp_Layer1 while it is still
        /// null, and the two fields change independently afterwards.
        /// </summary>
        public static Bitmap _bmp_Layer = bmp_Layer1;

        /// <summary>
        /// 各フロア区画ピクチャーボックス
        /// </summary>
        public static PictureBox pictBox = null;
        #endregion

        #region 回転処理画面用 
        /// <summary>
        /// 回転処理画面 編集結果 バックアップ用
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp = null;
        /// <summary>
        /// 回転処理画面 編集前 バックアップ用
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp_org = null;

        /// <summary>
        /// 角度補正用 イメージ
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp_Base = null;
        /// <summary>
        /// 角度補正用 オリジナル
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp_org_Base = null;

        /// <summary>
        /// 90度回転用　編集画面小窓用
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp_90 = null;
        /// <summary>
        /// Pairs with Rotate_bmp_90 in the same way Rotate_bmp_org pairs with Rotate_bmp: one
        /// bitmap holds the rotated result and the other the source before rotation.
        /// </summary>
        public static System.Drawing.Bitmap Rotate_bmp_org_90 = null;

        /// <summary>
        /// Working image and bitmaps for rotation. The _org bitmap holds the source and the other
        /// holds the edited result, and all start null until a rotation screen loads them.
        /// </summary>
        public static System.Drawing.Image g_rotate_image = null;
        public static System.Drawing.Bitmap image_bmp = null;
        public static System.Drawing.Bitmap image_bmp_org = null;

        /// <summary>
        /// 回転処理画面 編集イメージ
        /// </summary>
        public static Image g_img2 = null;

        /// <summary>
        /// 回転処理画面 編集前画像サイズ（View小窓用）
        /// </summary>
        public static int Rotate_bmp_org_Width = 0;
        /// <summary>
        /// Records the source size for the small view. It starts at 0, so any ratio computed from
        /// it before a load would divide by zero.
        /// </summary>
        public static int Rotate_bmp_org_Height = 0;
        #endregion

        #region 配置イメージ用
        /// <summary>
        /// アイテムイメージ用
        /// </summary>
        public static System.Drawing.Bitmap bmp_Item = null;

        /// <summary>
        /// ナビゲーションイメージ用
        /// </summary>
        public static System.Drawing.Bitmap bmp_Nabi = null;

        /// <summary>
        /// イメージをなぞるGraphics
        /// </summary>
        public static Graphics g_Item;

        /// <summary>
        /// ナビゲーション文字列なぞるGraphics
        /// </summary>
        public static Graphics g_Navi = null;
        #endregion

        /// <summary>
        /// シリーズ
        /// </summary>
		public static string gs_Series;

		/// <summary>
		/// Zero-based outdoor unit index that goes with gs_Series and gi_HrFlag when an indoor item
		/// is created.
		/// </summary>
		public static int gi_OutdoorIndex;
        /// <summary>
        /// ヒートポンプ/専冷/専熱
        /// </summary>
        public static int gi_HrFlag;

        /// <summary>
        /// チェックリスト表示用
        /// </summary>
        public static int dgv_Kind;
        /// <summary>
        /// Check-list state: dgv_Kind and dgv_RowIndex record which list and row are active in
        /// CheckList_dgv, which stays null until a form assigns its grid.
        /// </summary>
        public static DataGridView CheckList_dgv;
        public static int dgv_RowIndex;
        
        /// <summary>
        /// 「」フロア画像出力用 イメージファイルパス（8フロア分)
        /// </summary>
		public static string[] gs_ImageFilePath = new string[8] { "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Rotated image path for each of the same 8 floor slots as gs_ImageFilePath. Both arrays
        /// start with empty strings, not nulls, so string calls on an unset slot do not throw.
        /// </summary>
        public static string[] gs_RotateImageFilePath = new string[8] { "", "", "", "", "", "", "", "" };

        #region 編集画面
        /// <summary>
        /// 描画機能向け 画面イメージ描画座標 左端
        /// </summary>
        public static int[] gi_X_St = new int[8];

        /// <summary>
        /// 描画機能向け 画面イメージ描画座標 上端
        /// </summary>
		public static int[] gi_Y_St = new int[8];

        /// <summary>
        /// 描画機能向け 画面マウス座標 
        /// </summary>
        public static int[] gi_X = new int[8];

        /// <summary>
        /// gi_X and gi_Y, like the other int[8] arrays below, hold one value per floor slot (index
        /// 0 to 7). An index of 8 or more throws IndexOutOfRangeException.
        /// </summary>
        public static int[] gi_Y = new int[8];
        
        /// <summary>
        /// 描画機能向け 画面前マウス座標 
        /// </summary>
        public static int[] gi_pre_X = new int[8];

        /// <summary>
        /// Previous mouse Y for each slot, paired with gi_pre_X, so the move delta is current minus
        /// previous.
        /// </summary>
        public static int[] gi_pre_Y = new int[8];

        /// <summary>
        /// Previous size for each slot, kept alongside the previous position so an item's last
        /// rectangle can be restored or compared.
        /// </summary>
        public static int[] gi_pre_Width = new int[8];

        public static int[] gi_pre_Height = new int[8];

        /// <summary>
        /// 領域マウス終点 
        /// </summary>
        public static int[] gi_X_Ed = new int[8];

        /// <summary>
        /// End point of a range drag for each slot, paired with gi_X_Ed. With gi_X/gi_Y as the
        /// start, these two give a selection rectangle.
        /// </summary>
        public static int[] gi_Y_Ed = new int[8];

        /// <summary>
        /// 描画機能向け 描画データのターゲット列
        /// </summary>
        public static int[] gi_TargetIdx = new int[8];

        /// <summary>
        /// 描画機能向け 描画データのターゲットデーブル
        /// </summary>
		public static  _DrawItem g_TargetDrawItem = new _DrawItem();      // 描画項目テーブル レコード

		/// <summary>
		/// 描画機能向け 位置補正移動
		/// </summary>
		//   描画機能向け 画面イメージ描画座標 写真・元々左端
		public static int[] gi_Move_X_St = new int[8];

		/// <summary>
		/// Y half of the original top-left before a correction move, paired with gi_Move_X_St.
		/// </summary>
		public static int[] gi_Move_Y_St = new int[8];

        /// <summary>
        ///  描画機能向け ドラッグ時の座標補正値
        /// </summary>
        public static int[] gi_Move_X = new int[8];

        /// <summary>
        /// Drag offset in Y for each slot, paired with gi_Move_X, that keeps the grab point fixed
        /// relative to the item while dragging.
        /// </summary>
        public static int[] gi_Move_Y = new int[8];

        /// <summary>
        ///  描画機能向け マウス移動前座標
        /// </summary>
        public static int[] gi_Move_pre_X = new int[8];

        /// <summary>
        /// Mouse Y before the last move for each slot, paired with gi_Move_pre_X.
        /// </summary>
        public static int[] gi_Move_pre_Y = new int[8];

        #region 左上点
        /// <summary>
        /// 描画機能向け外観イメージ描画座標 写真・元々左端
        /// </summary>
        public static int[] gi_ItemImage_X_St = new int[8];

        /// <summary>
        /// Y of the top-left corner of the placed appearance image for each slot.
        /// </summary>
        public static int[] gi_ItemImage_Y_St = new int[8];
        #endregion

        #region 右下点
        /// <summary>
        /// 描画機能向け外観イメージ描画座標 写真・元々右端
        /// </summary>
        public static int[] gi_ItemImage_X_Ed = new int[8];

        /// <summary>
        /// Y of the bottom-right corner for each slot. Together with gi_ItemImage_Y_St it gives the
        /// image's vertical extent.
        /// </summary>
        public static int[] gi_ItemImage_Y_Ed = new int[8];
        #endregion

        #region 右クリック線選択時に保持
        /// <summary>
        /// 描画機能向け 右クリック線選択時の除外する座標
        /// </summary>
        public static int[] gi_Right_Button_X = new int[8];

        /// <summary>
        /// Y of the point excluded during right-click line selection, paired with
        /// gi_Right_Button_X.
        /// </summary>
        public static int[] gi_Right_Button_Y = new int[8];
        #endregion

        /// <summary>
        /// 描画機能向け 文字列改行付き出力 編集画面向け
        /// </summary>
		public static int gb_TextBox_Status = 0;

        /// <summary>
        /// 描画機能向け 文字列改行付き出力 編集画面向け
        /// </summary>
        public static string gs_String = "";

        /// <summary>
        /// 描画機能向け 編集画面向け
        /// </summary>
		public static int textBoxString_Left = 0;

        /// <summary>
        /// 描画機能向け 編集画面向け
        /// </summary>
        public static int textBoxString_Top = 0;
        #endregion

        #region 編集
        /// <summary>
        /// 文字入力テキストボックス表示機能
        /// </summary>
		public static bool g_TextInput = false;

		/// <summary>
		/// マウスドラッグ用イメージ
		/// </summary>
		public static Image g_img = null;

		/// <summary>
		/// マウスドラッグ用フラグ
		/// </summary>
		public static bool g_MouseMove = false;

		/// <summary>
		/// 回転処理機能向け for、while文汎用用　マルチユースはしないように注意
		/// </summary>
		public static int gi_RotateNo = 0;

		/// <summary>
		/// 編集画面向け データ更新時 IDを順番に管理
		/// </summary>
		public static int gi_ObjectID = 0;

		/// <summary>
		/// Upper bound kept beside gi_ObjectID, which hands out IDs in order as data is updated.
		/// Both start at 0.
		/// </summary>
		public static int gi_ObjectID_MAX = 0;

        /// <summary>
        /// 編集画面向け データ更新時 画像データ管理　元ファイル
        /// </summary>
        public static string gs_ItemImageFile = "";

        /// <summary>
        /// Rotated image file name paired with gs_ItemImageFile, which holds the source file.
        /// </summary>
        public static string gs_Rotate_ImageFile = "";

        /// <summary>
        /// Loaded item image; it stays null until a file is read into it.
        /// </summary>
        public static Image g_ItemImage = null;        //アイテムイメージ 

        /// <summary>
        /// 描画機能向け 編集エリアの開始座標 
        /// </summary>
		public static int gi_CorrectValue = 10;

		/// <summary>
		/// Sixteen ascending point sizes from 6 to 48, including the non-integer 10.5. A selection
		/// index must stay within 0 to 15.
		/// </summary>
		public static float[] fontSizes = new float[] { 6f, 7f, 8f, 9f, 10.5f, 11f, 12f, 14f, 16f, 20f, 24f, 28f, 32f, 36f, 42f, 48f };

        #region 
        // ※ プレビュー機能向け

        /// <summary>
        /// 再作成時 次の描画を決定
        /// </summary>
        public static int gi_Pre_DrawMode = 100;

        /// <summary>
        /// 再作成時 次の描画を決定
        /// </summary>
        public static int gi_Pre_DrawKind = 1;
        #endregion

        /// <summary>
        /// 図形種別 配置するときの描画対象物 drawMode as int
        /// </summary>
		public static int gi_DrawKind = 0;

        /// <summary>
        /// ドラッグやクリックのどちらか DrawStateit
        /// </summary>
        public static int gi_DrawMode = 1; //編集機能向け

        /// <summary>
        /// コンテキストメニュー
        /// </summary>
        public static int gi_ContextMenu = 1;

        /// <summary>
        /// 図形種別 配置するときの開始座標 DrawToolBar
        /// </summary>
        public static int gi_ToolBoxDrawKind = 0;

        /// <summary>
        /// テキスト垂直方向 線種 horizontall
        /// </summary>
        public static int gi_TextMode = 1;

        #region 配管等の線描画用
        /// <summary>
        /// 配管等の線 線カラー lineColorIndex
        /// </summary>
        public static int gi_LineColorIdx = 20;

        /// <summary>
        /// 配管等の線 線太さ
        /// </summary>
        public static int gi_LineWidthIdx = 0;

        /// <summary>
        /// 配管等の線 線種
        /// </summary>
        public static int gi_LineStyleIdx = 0;

        /// <summary>
        /// 配管等の線 塗りカラー
        /// </summary>
        public static int gi_FillColorIdx = 6;

        /// <summary>
        /// 配管等の線 塗りスタイル
        /// </summary>
        public static int gi_FillStyleIdx = -1;

        /// <summary>
        /// 配管等の線 透明度 
        /// </summary>
        public static int gi_Transparency = 255;
        #endregion

        #region 文字列描画用
        /// <summary>
        /// 文字列塗り色 textColorIndex
        /// </summary>
        public static int gi_TextColor = 20;

        /// <summary>
        /// 文字列枠線 textFrameStyle
        /// </summary>
        public static int gi_TextFrameStyle = 0;

        /// <summary>
        /// 文字列水平方向 text_Alignment
        /// </summary>
        public static int gi_TextAlignment = 0;

        /// <summary>
        /// 文字列角度
        /// </summary>
        public static float gf_Angle = 0;
        #endregion

        /// <summary>
        /// Further editing defaults: gi_ImageType starts at 1 and gf_ImageZoom at 1 (no scaling),
        /// while the remaining mode fields start at 0 or 1.
        /// </summary>
        public static int gi_FrameMode = 0;
        public static int gi_ImageType = 1;
        public static float gf_ImageZoom = 1;
        public static int gi_DrawStatus = 0;
        public static int gi_LabelKind = 1;

        /// <summary>
        /// Starts at -1, unlike most indices here, which start at 0.
        /// </summary>
        public static int gi_MultSelect = -1;

        /// <summary>
        /// Starts at -1 like gi_MultSelect.
        /// </summary>
        public static int gi_Alignment = -1;

        /// <summary>
        /// Check-result switch plus two counters that start at 0 and are meant to be accumulated by
        /// callers.
        /// </summary>
        public static bool checkResultEnable = true;

		/// <summary>
		/// checkRefCount and checkSACount are the counters that go with checkResultEnable.
		/// </summary>
		public static int checkRefCount = 0;
		public static int checkSACount = 0;

		/// <summary>
		/// Layer visibility flags: base, room and drawing layers start visible, while refrigerant,
		/// piping and wiring start hidden.
		/// </summary>
		public static bool gb_check_Base = true;
		public static bool gb_check_Room = true;
		public static bool gb_check_Refrigerant = false;
		public static bool gb_check_Piping = false;
		public static bool gb_check_Wiring = false;
		public static bool gb_check_Drawing = true;

		/// <summary>
		/// One display layer value per floor slot, 8 like the other per-floor arrays.
		/// </summary>
		public static int[] gi_DisplayLayer = new int[8];

		/// <summary>
		/// Local単独時は未使用 使わないように
		/// </summary>
		public static int gi_LayerIdx = 0;

		/// <summary>
		/// Local単独時フロア指定記憶用
		/// </summary>
		public static int Floor_SelectedIndex = 0;

		/// <summary>
		/// Local単独時室内機系統列指定記憶用
		/// </summary>
		public static int Room_SelectedIndex = 0;

		/// <summary>
		/// Local単独時冷房室内機系統列指定記憶用
		/// </summary>
		public static int RBtn_SelectedIndex = 0;

		/// <summary>
		/// Local単独時冷房室内機系統列指定記憶用
		/// </summary>
		public static int RBtn_SA_SelectedIndex = 0;


		/// <summary>
		/// Counts of selectable options. The line/fill/text colour counts are 21, the width count
		/// is 10, and the style count of 6 equals the length of _lineStyleItems. The default
		/// gi_LineColorIdx and gi_TextColor of 20 fall below the colour count.
		/// </summary>
		public static int Fill_Color_Max = 21;
		public static int Line_Color_Max = 21;
		public static int Text_Color_Max = 21;
		public static int Line_Width_Max = 10;
		public static int Line_Style_Max = 6;


		/// <summary>
		/// A polygon may hold up to 20 vertices. Polygon_TagetIdx and gi_MarkIdx start at -1, below
		/// any zero-based position.
		/// </summary>
		public static int Polygon_Point_Max = 20;
		public static int Polygon_TagetIdx = -1;
		public static int gi_MarkIdx = -1;          //ユーザーマーク　選択インデックス

		/// <summary>
		/// Lays out three 25x25 user marks in a row. Static fields initialise in textual order, so
		/// each X below uses the values already set: Mark_2_posX = 10 + 25 + 8 = 43 and Mark_3_posX
		/// = 43 + 25 + 8 = 76, with every Y equal to 10.
		/// </summary>
		public static int MarkCount = 3;
		public static int MarkWidth = 25;
		public static int MarkHeight = 25;
		public static int Mark_1_posX = 10;
		public static int Mark_1_posY = 10;
		public static int Mark_X_Interval = 8;
		public static int Mark_2_posX = Mark_1_posX + MarkWidth + Mark_X_Interval;
		public static int Mark_2_posY = Mark_1_posY;
		public static int Mark_3_posX = Mark_2_posX + MarkWidth + Mark_X_Interval;
		public static int Mark_3_posY = Mark_2_posY;


		/// <summary>
		/// Four eraser mode slots, fewer than the 8 used by the per-floor arrays.
		/// </summary>
		public static int[] gi_EraserMode = new int[4];

		/// <summary>
		/// Room pattern count, the same as the number of floor slots.
		/// </summary>
		public static int RoomPattern_Max = 8;

		/// <summary>
		/// 編集機能向け 画像イメージ用 図形種別 ユーザーマーク 室内機天井パネル
		/// </summary>
		public static List<string> ImagePath_List = new List<string>();

		/// <summary>
		/// 編集機能向け ユーザーマーク イメージファイルパス
		/// </summary>
		public static List<string> MarkImagePath_List = new List<string>();

		/// <summary>
		/// Each line family below has Draw, Color, Width and Style settings. Piping uses width 6
		/// and the other families width 4, and the "Future" variants use style 1 where the current
		/// lines use 0. gi_Piping_Offset (10) is a separate spacing value for piping.
		/// </summary>
		public static int gi_Piping_Offset = 10;
		public static int gi_Piping_Draw = 0;
		public static int gi_Piping_Color = 21;
		public static int gi_Piping_Width = 6;
		public static int gi_Piping_Style = 0;

		/// <summary>
		/// Future piping uses the same width as current piping (6) but style 1 and colour 19.
		/// </summary>
		public static int gi_PipingFuture_Draw = 0;
		public static int gi_PipingFuture_Color = 19;
		public static int gi_PipingFuture_Width = 6;
		public static int gi_PipingFuture_Style = 1;

		/// <summary>
		/// Wiring defaults: colour 4, width 4, style 0.
		/// </summary>
		public static int gi_Wiring_Draw = 0;
		public static int gi_Wiring_Color = 4;
		public static int gi_Wiring_Width = 4;
		public static int gi_Wiring_Style = 0;

		/// <summary>
		/// Transmission line defaults; its future variant below changes only colour (19) and style
		/// (1).
		/// </summary>
		public static int gi_Transmission_Draw = 0;
		public static int gi_Transmission_Color = 22;
		public static int gi_Transmission_Width = 4;
		public static int gi_Transmission_Style = 0;

		/// <summary>
		/// Same colour 19 and style 1 as future piping, so future lines of both kinds share a look
		/// apart from width.
		/// </summary>
		public static int gi_TransmissionFuture_Draw = 0;
		public static int gi_TransmissionFuture_Color = 19;
		public static int gi_TransmissionFuture_Width = 4;
		public static int gi_TransmissionFuture_Style = 1;

		/// <summary>
		/// Power line defaults: colour 23, width 4, style 0.
		/// </summary>
		public static int gi_Power_Draw = 0;
		public static int gi_Power_Color = 23;
		public static int gi_Power_Width = 4;
		public static int gi_Power_Style = 0;

		/// <summary>
		/// Combined transmission and power line defaults: colour 24, width 4, style 0.
		/// </summary>
		public static int gi_TransPower_Draw = 0;
		public static int gi_TransPower_Color = 24;
		public static int gi_TransPower_Width = 4;
		public static int gi_TransPower_Style = 0;

		/// <summary>
		/// RC line defaults: colour 25, width 4, style 0.
		/// </summary>
		public static int gi_RCLine_Draw = 0;
		public static int gi_RCLine_Color = 25;
		public static int gi_RCLine_Width = 4;
		public static int gi_RCLine_Style = 0;

		/// <summary>
		/// Module link line defaults: colour 26, width 4, style 0.
		/// </summary>
		public static int gi_ModuleLink_Draw = 0;
		public static int gi_ModuleLink_Color = 26;
		public static int gi_ModuleLink_Width = 4;
		public static int gi_ModuleLink_Style = 0;

		/// <summary>
		/// Refrigerant lines have colour, width and style settings but no Draw flag.
		/// </summary>
		public static int gi_Refrigerant_Color = 27;
		public static int gi_Refrigerant_Width = 4;
		public static int gi_Refrigerant_Style = 0;

		/// <summary>
		/// Colour for lines leading to another floor or system; it has no width or style settings
		/// of its own.
		/// </summary>
		public static int gi_ToOther_Color = 11;

		#region 描画データ管理
		/// <summary>
		/// 描画機能向け 現在参照中データ数
		/// </summary>
		public static int[,] gi_ItemIndex = new int[8, 50];

		/// <summary>
		/// 描画機能向け 図形情報 Form1.vb[設計]
		/// オブジェクト配列の宣言
		/// </summary>
		public static int[,] gi_UndoItemIndex = new int[8, 50];

		/// <summary>
		/// 描画クラス呼び出し時の情報上書きテーブル　基本的にはこのテーブルを利用する
		/// </summary>
		public static _DrawItem g_SelectDrawItem = new _DrawItem();
        /// <summary>
        /// List of items picked by multiple selection, alongside the single g_SelectDrawItem. Each
        /// entry is a struct copy, so changing one does not update the list.
        /// </summary>
        public static List<_DrawItem> _SelectDrawItemList = new List<_DrawItem>();
		
		/// <summary>
		/// 各フロア区画、各室内機区画 図形情報ID管理用　各段で１桁目は Outdoor Index をいれる
		/// 最後に確定して次へ進むか 選択解除しない限り 有効
		/// </summary>
		public static int[] gi_SelectItemIndex = new int[8];

        /// <summary>
        /// テキスト用IDの始点終点
        /// </summary>
        public static int[] gi_TextItemIndex = new int[8];

        /// <summary>
        /// マウス移動時に指定オブジェクト情報一時管理用 
        /// </summary>
        public static _DrawItem MouseMove_DrawItem = new _DrawItem();

        /// <summary>
        /// 再作成向け 編集対象前の画像データ管理　編集された場合は、消してEns画像データセット
        /// </summary>
        public static _DrawItem Pre_Image_DrawItem = new _DrawItem();
        /// <summary>
        /// Kind-to-file pairs of images used by the drawing, built from _ImageFile entries.
        /// </summary>
        public static List<_ImageFile> _ImageFileList = new List<_ImageFile>();
        #endregion

        #endregion

        /// <summary>
        /// パイプ長さ
        /// </summary>
        public static double gd_PipeLength = 0;

		/// <summary>
		/// 拡大縮小機能
		/// </summary>
		public static bool gb_ScaleChange = false;

		/// <summary>
		/// 編集機能向け
		/// </summary>
        public static _TextBox g_TextBoxInfo = new _TextBox();

        /// <summary>
        /// Positions are 0 Solid, 1 Dot, 2 Dash, 3 DashDot, 4 DashDotDot and 5 Custom (the eraser
        /// entry). This order differs from the field order of _ColorInfo, where Dash comes before
        /// Dot, so a style number cannot be matched to those fields by position.
        /// </summary>
        public static System.Drawing.Drawing2D.DashStyle[] _lineStyleItems = new System.Drawing.Drawing2D.DashStyle []{
                                                                            System.Drawing.Drawing2D.DashStyle.Solid,    //'  実線
                                                                            System.Drawing.Drawing2D.DashStyle.Dot,      //'  点線　
                                                                            System.Drawing.Drawing2D.DashStyle.Dash,     //'  破線　
                                                                            System.Drawing.Drawing2D.DashStyle.DashDot, //'一点鎖線　
                                                                            System.Drawing.Drawing2D.DashStyle.DashDotDot,//'２点鎖線　
                                                                            System.Drawing.Drawing2D.DashStyle.Custom }; //'消しゴム

        /// <summary>
        /// Each group keeps a previous folder (Pre_) next to the current folder and file name, for
        /// general, indoor and outdoor images. All start as empty strings.
        /// </summary>
        public static string gs_Pre_Image_Dir = "";
        public static string gs_Image_Dir = "";
        public static string gs_Image_FileName = "";
        public static string gs_Pre_Indoor_Image_Dir = "";
        public static string gs_Indoor_Image_Dir = "";
        public static string gs_Indoor_Image_FileName = "";
        public static string gs_Pre_Outdoor_Image_Dir = "";
        public static string gs_Outdoor_Image_Dir = "";
        public static string gs_Outdoor_Image_FileName = "";

        /// <summary>
        /// Previous and current Excel output folders, following the same Pre_/current pattern as
        /// the image folders.
        /// </summary>
        public static string gs_Pre_Excel_Dir = "";
        public static string gs_Excel_Dir = "";
       
        #region 環境設定値 管理
        /// <summary>
        /// 単位 0:メートル　1：フィート
        /// </summary>
        public static int gi_Unit_Height = 0;
        /// <summary>
        /// 天井高さ
        /// </summary>
        public static string gs_Ceiling_Height = "2.5";
        /// <summary>
        /// 床下高さ
        /// </summary>
        public static string gs_Floor_Height = "3.0";
        /// <summary>
        /// グリッド 有効化
        /// </summary>
        public static int gi_Grid_OnOff = 0;
        /// <summary>
        /// グリッド 幅
        /// </summary>
        public static int gi_Grid_Width = 25;

        /// <summary>
        /// ブレーカ容量 最小値
        /// </summary>
        public static double gd_Breaker_Min = 0.1;

        /// <summary>
        /// ブレーカ容量 最大値
        /// </summary>
        public static double gd_Breaker_Max = 50;

        /// <summary>
        /// 基本情報表示
        /// </summary>
        public static int gi_Layer = 0;
        /// <summary>
        /// ナビゲーション有効化
        /// </summary>
        public static int gi_Navigation = 0;
        /// <summary>
        /// シンボル画像サイズ
        /// </summary>
        public static int gi_Pict_Size = 0;
        /// <summary>
        /// シンボリック図出力方向
        /// </summary>
        public static int gi_Pict_Direction = 1;

        /// <summary>
        /// 印刷解像度
        /// </summary>
        public static int gi_Pict_Resolution = 1;

        /// <summary>
        /// 機器構成欄印刷 有効化
        /// </summary>
        public static int gi_Model_Info = 0;
        /// <summary>
        /// 実寸表示
        /// </summary>
        public static int gi_Actual_Size = 0;
        /// <summary>
        /// 将来配管
        /// </summary>
        public static int gi_Future = 0;
        /// <summary>
        /// ブレーカ容量 初期始動
        /// </summary>
        public static double gd_Breaker = 20.0;
        /// <summary>
        /// MCA上限 初期始動
        /// </summary>
        public static double gd_LimitMCA = 15.0;
        /// <summary>
        /// 地域区分
        /// </summary>
        public static int gi_District = 0;
        /// <summary>
        /// 設定温度
        /// </summary>
        public static int gi_Temperature = 0;
        /// <summary>
        /// 室内条件
        /// </summary>
        public static int gi_IndoorCondition = 0;
        #endregion
        #region iniファイル
        /// <summary>
        /// Iniファイル内容取得用Win32API
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpDefault,
        StringBuilder lpReturnedString,
        uint nSize,
        string lpFileName);

        /// <summary>
        /// Iniファイルに保存するためのWin32API
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(
        string lpAppName,
        string lpKeyName,
        string lpString,
        string lpFileName);

        /// <summary>
        /// 環境設定値をiniファイルから読み込む
        /// </summary>
        /// <param name="bFlag">単位が変わった場合に高さを換算するかどうか</param>
        public static void getIniFilePreference(bool bFlag)
        {
            // Reads from Application.StartupPath, while setIniFilePreference writes under
            // AppDomain.CurrentDomain.BaseDirectory; both normally point at the program's folder.
            string iniPath = Path.Combine(Application.StartupPath, gs_iniFileName);
            // One 256-character buffer is reused for every key, and its capacity is passed as
            // nSize. Each call overwrites the buffer, and values longer than the buffer come back
            // truncated.
            StringBuilder sb = new StringBuilder(256);

            // The third argument is the default returned when the key or file is missing.
            // Convert.ToInt32 is not guarded, so a non-numeric or empty value throws
            // FormatException to the caller.
            GetPrivateProfileString("PREFERENCE", "UNIT_HEIGHT", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Unit_Height = Convert.ToInt32(sb.ToString());

            //天井高さ
            GetPrivateProfileString("PREFERENCE", "CEILING_HEIGHT", Utils.ConvertLocalDecimalSeparator("2.5"), sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gs_Ceiling_Height = sb.ToString();
            if (gi_Unit_Height == 0)
            {
                gs_Ceiling_Height = Utils.Convert_Decial_Separator(gs_Ceiling_Height);
            }

            //床下高さ
            GetPrivateProfileString("PREFERENCE", "FLOOR_HEIGHT", Utils.ConvertLocalDecimalSeparator("3.0"), sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gs_Floor_Height = sb.ToString();
            if (gi_Unit_Height == 0)
            {
                gs_Floor_Height = Utils.Convert_Decial_Separator(gs_Floor_Height);
            }

            GetPrivateProfileString("PREFERENCE", "GRID_ONOFF", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Grid_OnOff = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "GRID_WIDTH", "25", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Grid_Width = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "LAYER", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Layer = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "NAVIGATION", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Navigation = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "PICT_SIZE", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Pict_Size = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "PICT_DIRECTION", "1", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Pict_Direction = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "PICT_RESOLUTION", "1", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Pict_Resolution = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "MODEL_INFO", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Model_Info = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "ACTUAL_SIZE", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Actual_Size = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "FUTURE", "0", sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gi_Future = Convert.ToInt32(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "BREAKER", Utils.ConvertLocalDecimalSeparator("20.0"), sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gd_Breaker = Convert.ToDouble(sb.ToString());

            GetPrivateProfileString("PREFERENCE", "LIMIT_MCA", Utils.ConvertLocalDecimalSeparator("15.0"), sb, Convert.ToUInt32(sb.Capacity), iniPath);
            gd_LimitMCA = Convert.ToDouble(sb.ToString());

            //単位はDBの設定を優先
            int dbUnit = get_DS_Preference("Length");
            // With bFlag set, a mismatch is converted in either direction and the database unit is
            // adopted. Example: ini unit 0 with heights "2.5"/"3.0" and a database unit of 1 sends
            // both heights through convert_M2Ft and sets gi_Unit_Height to 1.
            if (bFlag)
            {
                if (gi_Unit_Height != dbUnit)
                {
                    if (gi_Unit_Height == 0)
                    {
                        gs_Ceiling_Height = convert_M2Ft(gs_Ceiling_Height, 2.5);
                        gs_Floor_Height = convert_M2Ft(gs_Floor_Height, 3.0);
                    }
                    else
                    {
                        // Going back to metric uses convert_Ft2M, so the heights come back with
                        // four decimals, for example 2.5 becomes "2.5000".
                        gs_Ceiling_Height = convert_Ft2M(gs_Ceiling_Height);
                        gs_Floor_Height = convert_Ft2M(gs_Floor_Height);
                    }
                    gi_Unit_Height = dbUnit;
                }
            }
            else if (dbUnit == 1 && gi_Unit_Height == 0)
            {
                gs_Ceiling_Height = convert_M2Ft(gs_Ceiling_Height, 2.5);
                gs_Floor_Height = convert_M2Ft(gs_Floor_Height, 3.0);
                gi_Unit_Height = dbUnit;
            }

            // These three values are always taken from the preference table, never from the ini,
            // and setIniFilePreference does not write them.
            gi_District = get_DS_Preference("District");
            gi_Temperature = get_DS_Preference("Temperature");
            gi_IndoorCondition = get_DS_Preference("IndoorCondition");
        }

        /// <summary>
        /// 設定テーブルから指定列の値を取得する
        /// </summary>
        /// <param name="ps_Column">列名</param>
        /// <returns>取得できない場合は0</returns>
        public static int get_DS_Preference(string ps_Column)
        {
            // Only the first row of Utils._dtPrefernce is read.
            DataView dv = new DataView(Utils._dtPrefernce);
            if (dv.Count == 0)
            {
                return 0;
            }
            try
            {
                // A missing column (ArgumentException) or a DBNull or non-numeric value (Convert
                // exceptions) is caught, and 0 is returned, the same result as an empty table.
                return Convert.ToInt32(dv[0][ps_Column]);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// メートルからフィートへ換算
        /// </summary>
        public static string convert_M2Ft(string ps_Meter, double dDefault)
        {
            UnitConversion conv = new UnitConversion();
            double meter;
            // TryParse uses the current culture. Text that does not parse, including an empty
            // string, is replaced by dDefault (2.5 for ceiling and 3.0 for floor in
            // getIniFilePreference) before conversion.
            if (!double.TryParse(ps_Meter, out meter))
            {
                meter = dDefault;
            }
            return conv.m2ft(meter);
        }

        /// <summary>
        /// フィートからメートルへ換算
        /// </summary>
        public static string convert_Ft2M(string ps_Feet)
        {
            UnitConversion conv = new UnitConversion();
            // Unlike convert_M2Ft, there is no fallback value here: the text goes straight to
            // UnitConversion.ft2m. The result is formatted with four decimals in the current
            // culture.
            double meter = conv.ft2m(ps_Feet);
            return string.Format("{0:0.0000}", meter);
        }

        /// <summary>
        /// 環境設定値をiniファイルへ保存する
        /// </summary>
        public static void setIniFilePreference()
        {
            // BaseDirectory normally ends with a directory separator, so plain concatenation
            // produces a path inside the program folder.
            string iniPath = AppDomain.CurrentDomain.BaseDirectory + gs_iniFileName;

            // Writes the same keys getIniFilePreference reads, except the values that come from
            // the database. Heights are stored as the strings currently held, in whichever unit
            // gi_Unit_Height names.
            WritePrivateProfileString("PREFERENCE", "UNIT_HEIGHT", gi_Unit_Height.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "CEILING_HEIGHT", gs_Ceiling_Height, iniPath);
            WritePrivateProfileString("PREFERENCE", "FLOOR_HEIGHT", gs_Floor_Height, iniPath);
            WritePrivateProfileString("PREFERENCE", "GRID_ONOFF", gi_Grid_OnOff.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "GRID_WIDTH", gi_Grid_Width.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "LAYER", gi_Layer.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "NAVIGATION", gi_Navigation.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "PICT_SIZE", gi_Pict_Size.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "PICT_DIRECTION", gi_Pict_Direction.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "PICT_RESOLUTION", gi_Pict_Resolution.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "MODEL_INFO", gi_Model_Info.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "ACTUAL_SIZE", gi_Actual_Size.ToString(), iniPath);
            WritePrivateProfileString("PREFERENCE", "FUTURE", gi_Future.ToString(), iniPath);
            // One decimal place, for example 20 becomes "20.0" and 12.34 becomes "12.3", which is
            // what getIniFilePreference parses back.
            WritePrivateProfileString("PREFERENCE", "BREAKER", gd_Breaker.ToString("0.0"), iniPath);
            WritePrivateProfileString("PREFERENCE", "LIMIT_MCA", gd_LimitMCA.ToString("0.0"), iniPath);
        }
        #endregion

        #region DB接続
        /// <summary>
        /// 接続先マルチ
        /// </summary>
        /// <param name="pi_kind">接続先種別</param>
        /// <returns>接続先種別</returns>
        public static int ChangeConnectMDB(int pi_kind)
        {
            // Only the file name part of the current Access path is compared, so the same name in
            // another folder counts as already connected.
            String fileName = Path.GetFileName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access);
            String connefileName = Get_MDBName(pi_kind);

            if (fileName != connefileName)
            {
                // The new path is always placed under Application.StartupPath, and the open
                // connection is closed through MDB_Close so later work uses the new file. The
                // method returns pi_kind whether or not anything changed.
                ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access = Path.Combine(Application.StartupPath, connefileName);
                ClsSTC_GLB.STC_GLB.mgo_Dba.MDB_Close();
            }
            return pi_kind;
        }
        /// <summary>
        /// 接続先MDB名取得
        /// </summary>
        public static string Get_MDBName(int pi_Kind)
        {
            string r_MDBName = "";

            if (pi_Kind == 1)
            {                                      //マルチ
                 // Kind 1 reads "Destination" from the first preference row to choose the multi
                 // database. Unlike get_DS_Preference, this indexes Rows[0] directly, so an empty
                 // table throws here.
                 r_MDBName = MltMDBName(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Destination"].ToString()));

            }
            else if (pi_Kind == 2)
            {                                 //エアコン
                r_MDBName = "";
            }
            else
            {                                                                       //本体間違い
                // Any kind other than 1 or 2 uses the first entry of Utils._MDBName with ".mdb"
                // appended.
                int data = 0;
                r_MDBName = Utils._MDBName[data] + ".mdb";
            }
            return r_MDBName;
        }
        /// <summary>
        /// 単体・マルチの区分判断用
        /// </summary>
        public static int Get_ConnectMDBKind()
        {
            int r_Kind = 0;                                                                                 //単体
            // Kind 1 is reported when the first four characters of the current file name equal
            // Utils._Mltmdb_Prefix. A file name shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException.
            if (Path.GetFileName(ClsSTC_GLB.STC_GLB.mgo_Ini.mgs_Access).Substring(0, 4) == Utils._Mltmdb_Prefix)
            {
                r_Kind = 1;                                                                                 //マルチ
            }
            return r_Kind;
        }
        /// <summary>
        /// マルチ用MDB名取得
        /// </summary>
        /// <param name="pi_mdlNo">機種番号</param>
        /// <returns>MDBファイル名</returns>
        public static string MltMDBName(int pi_mdlNo)
        {
            // Replaces everything up to and including the first underscore with the multi prefix.
            // Example: a base name "AB_01" gives s = "AB_01.mdb" and t = "AB_", and the result is
            // the prefix followed by "01.mdb".
            string s = Utils._MDBName[pi_mdlNo] + ".mdb";
            string t = Utils._MDBName[pi_mdlNo];
            // With no underscore, IndexOf returns -1, t becomes an empty string, and
            // String.Replace then throws ArgumentException. Replace also changes every occurrence
            // of t in s, not only the leading one.
            int vi_fstpos = t.IndexOf("_");
            t = t.Substring(0, vi_fstpos + 1);
            return s.Replace(t, Utils._Mltmdb_Prefix);
        }

        /// <summary>
        /// エラー行（Layer=9）の描画データを削除
        /// </summary>
        public static void Remove_RowErrorItem()
        {
            // Rows are chosen with the filter expression "Layer=9". Select returns a separate
            // array, so removing rows while iterating over it is allowed.
            DataRow[] errorRows = Utils._dt_D_DrawItem.Select(string.Format("Layer={0}", 9));
            if (errorRows.Length != 0)
            {
                // Rows.Remove takes each row out of the table at once instead of marking it
                // Deleted, so no deletion remains in the table's change tracking.
                Array.ForEach(errorRows, row => Utils._dt_D_DrawItem.Rows.Remove(row));
            }
        }
        #endregion

        #region ログ機能
        /// <summary>
        /// Log記録
        /// </summary>
        /// <param name="logMessage">ログメッセージ</param>
        /// <param name="path">ログファイルパス</param>
        /// <param name="isAppendDateTime">日付時刻をプリアンブルに付けるかどうか</param>
        public static void WriteToLogFile(string logMessage, string path = null, bool isAppendDateTime = true)
        {
            // The timestamp is taken once, before any retry, so every attempt uses the same time.
            DateTime dt = DateTime.Now;
            int iRetryCount = 0;

            //フォルダ(ディレクトリ)の指定が無ければ自フォルダへ追加
            if (string.IsNullOrEmpty(path))
            {
                // The default log file goes in the current working directory, which can differ
                // from Application.StartupPath.
                path = Directory.GetCurrentDirectory();
                path = path + "\\Inst_Draw.log";
            }
            do
            {

                try
                {
                    // Opens the file for appending with shift-JIS encoding. The using block closes
                    // the file before the next attempt or the return.
                    using (StreamWriter sw = new StreamWriter(path, true, Encoding.GetEncoding("shift-JIS")))
                    {
                        if (isAppendDateTime)
                        {
                            // In the custom format, '/' is replaced by the current culture's date
                            // separator. A tab separates the timestamp from the message.
                            logMessage = dt.ToString("yyyy/MM/dd HH:mm:ss.f") + "\t" + logMessage;
                        }
                        sw.WriteLine(logMessage);
                    }
                    break;
                }
                catch (Exception)
                {
                    // Up to five attempts are made, with a 100 ms pause after each failure and
                    // "retry:" plus the count appended to the message. After the fifth failure the
                    // loop ends without raising the error.
                    iRetryCount++;
                    Thread.Sleep(100);                                              // ビジー時にリトライするまでの待機時間（ミリ秒）
                    logMessage = logMessage + "retry:" + iRetryCount;
                }
            } while (iRetryCount < 5);
        }
        /// <summary>
        /// Log記録削除処理
        /// 起動時、ストアド起動等の始点での記録と同機能活用
        /// </summary>
        /// <param name="path">ログファイルパス</param>
        public static void DeleteLogFile(string path = null)
        {
            DateTime dt = DateTime.Now;

            if (string.IsNullOrEmpty(path))
            {
                path = Directory.GetCurrentDirectory();
                // The default file name is "Drawing_" plus today's date as yyyyMMdd plus ".log",
                // which is not the Inst_Draw.log that WriteToLogFile writes to by default.
                path = path + "\\Drawing_" + dt.ToString("yyyyMMdd") + ".log";
            }

            try
            {
                // File.Delete does nothing when the file does not exist. Other errors, such as a
                // locked file, are shown in a message box instead of being thrown.
                File.Delete(path);

            }
            catch (Exception ex)
            {
                MessageBox.Show("DeleteLogFile" + ex.Message.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region その他：Fill系描画のドラッグ　編集機能向け マウスイベント
        /// <summary>
        /// -1 means no vertex of the selected line is being edited. g_Center_X/Y hold a centre
        /// point as doubles, used with g_angle for rotation.
        /// </summary>
        public static int g_editZahyoIndex = -1;        //選択線始点終点のインデックス
        public static int _ZahyoIndex;
        public static float g_angle = 0;
        public static double g_Center_X = 0;                              //　描画機能向け 編集エリアの開始座標    
        public static double g_Center_Y = 0;                              //　描画機能向け 編集エリアの開始座標


        #region 消しゴムアイコン
        /// <summary>
        /// 描画窓を消しゴムアイコンへ差し替えするためのイメージ
        /// </summary>
        public static bool gb_EarserEnable = false;
        /// <summary>
        /// Each eraser has an enable flag and a drawing flag: one pair for the point eraser and one
        /// for the rectangle-range eraser.
        /// </summary>
        public static bool gb_EarserDraw = false;
        //矩形選択の範囲消し
        public static bool gb_RangeEarserEnable = false;
        public static bool gb_RangeEarserDraw = false;
        #endregion

        #region 汎用変数
		//回転用
		public static float gf_RotateAngle = 0.0F;                                         // 実際に回転をかける角度        描画機能向け

		/// <summary>
		/// ヘッダー拡張数
		/// </summary>
		public static float gf_HeaderExpand = 3;

		/// <summary>
		/// エクセルイメージ線　Ｘ競合
		/// </summary>
		public static int gi_Erase_Width = 0;

		/// <summary>
		/// エクセルイメージ線　Ｙ競合
		/// </summary>
		public static int gi_Erase_Height = 0;
        #endregion

        #region マウス操作後の離上イベント補填
        /// <summary>
        /// シフトキー押下時の選択線の配管処理
        /// </summary>
        public static bool gb_ContextMenu = false;
        /// <summary>
        /// Kinds chosen from the context menu after a mouse-up, all starting at 0 and kept until
        /// the next choice overwrites them.
        /// </summary>
        public static int gi_SeparationKind = 0;
        public static int gi_MenuWiringKind = 0;
        public static int gi_WiringKind = 0;
        public static int gi_HeaderKind = 0;
        public static int gi_HeaderPipe = 0;
        public static int gi_HeaderBranch = 0;
        #endregion
        #endregion
    }
}

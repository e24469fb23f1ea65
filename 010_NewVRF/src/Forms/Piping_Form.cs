/*
 * Drives the piping screen for one outdoor unit and its indoor units. It hands its list view,
 * error grid and panels to a CF_Piping helper, and it reacts to list-view checks, unit-system
 * changes and the pipe-length sub-form being hidden. After new pipe lengths arrive,
 * Calcurate_After_PipeLemgth runs the check stream (error check, error grid, outdoor status,
 * totals) and then either attempts slim piping through UnitCapaChange_Piping or releases it. State
 * is shared through Utils._dtRowOutdoor, whose Outdr_Status, SlmPPFlg, SlmSuccess and length
 * columns are read and written throughout. The outdoor status is mirrored into the outdoor
 * DataView and into the selected list item's Tag. While busy, the form is disabled with a wait
 * cursor, and each path that disables it restores it before returning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using NewVRF.Resources;
using NewVRF.CustomTool;
using NewVRF.Modure;
using ClosedXML.Excel;

namespace NewVRF.Forms
{
  public partial class Piping_Form : Base_Form
  {
    CommonModule CM = new CommonModule();
    UnitConversion UC = new UnitConversion();
    NewVRF.Modure.DataAccess_Class DA = new NewVRF.Modure.DataAccess_Class();
    NewVRF.Modure.DataAccessIF_Class DIF = new NewVRF.Modure.DataAccessIF_Class();
    DrawPiping _drawP = new DrawPiping();

    /// <summary>
    /// A single sub-form instance is reused; its AfterFormHide event is wired in init_Control and
    /// triggers the recalculation.
    /// </summary>
    PipeLength_Form _PLfrm = new PipeLength_Form();

    /// <summary>
    /// Turned into a string key for CM.MakeDtView_Outdoor, the sales-discontinuance check and
    /// make_IndoorPipeUnit.
    /// </summary>
    int g_Outdr_Index = 0;
    int g_PbxOutdr_Index = 0;
    DataTable gdt_Indoor = null;
    DataTable gdt_Connect = null;
    DataView g_dtViwIndr = null;
    DataView g_dtViwConnect = null;
    ListViewItemEx g_SelectItem = new ListViewItemEx();
    /// <summary>
    /// A single exact zero in this list or in g_OutdrPipeLength makes Is_PipeLength_NotZero fail,
    /// which blocks slim piping.
    /// </summary>
    List<double> g_IndrPipeLength = new List<double>();
    List<double> g_OutdrPipeLength = new List<double>();
    string gs_ActPLength = "";
    string gs_HeightDiff = "";
    string gs_ActPLength_ft = "";
    string gs_HeightDiff_ft = "";
    DataView g_dtViwIndrPP = null;
    DataView g_dtViwOutdrPP = null;
    bool g_PipeLengthFormFlg = false;
    /// <summary>
    /// Set to true just before PipeLengthCheckStream is re-run after slim piping or release, so the
    /// check treats the lengths as changed.
    /// </summary>
    bool gb_PLngthChange = true;
    int gi_iniSelectItem = -1;
    int g_DrawMode = 0;
    NewVRF.Modure.CF_Piping gCF_Piping = new CF_Piping();
    List<string> gs_OutdrIdxes = new List<string>();
    List<int> gi_IndrIdxes = new List<int>();
    int gi_PSSidx = -1;
    /// <summary>
    /// Element 0's PipeCLength gives the outdoor-to-first-branch length in Get_fromOutdoor2SP; a
    /// null or empty array makes PipingFormObjectEnable clear and disable checkBox3.
    /// </summary>
    IndoorPipeUnit[] g_IndrUnit = null;
    Bitmap _bmp;

    double gd_TtlPPLength = 0;
    /// <summary>
    /// Handed to UnitCapaChange_Piping as MaxPlengthIndrIdx when the actual pipe length is
    /// calculated.
    /// </summary>
    int gi_MaxPlengthIndrIdx = 0;
    int gi_MinPlengthIndrIdx = 0;
    /// <summary>
    /// Holds the result of Calc_RefrigerantCharge plus the branch-unit additions from
    /// getRBUnitRefAdd.
    /// </summary>
    double gd_TotalRefg = 0.0;
    double dg_CheckRefgBase = 0;     //室外ｱｯﾌﾟ率が１のときの基本冷媒量
    double dg_CheckRefg = 0; //基本冷媒量
    double gd_fuctRefg = 0.0;    //有効冷媒量
    DataTable gdt_PPError = null;
    int gi_UnitKind = 0;
    int gi_UnitIndex = 0;
    int gi_ErrKind = 0;
    bool gb_forced_checkBox3 = false;
    /// <summary>
    /// When this is set while checkBox3 is checked, the pipe-length info is rebuilt from the
    /// drawing before the checks run, and the flag is then cleared.
    /// </summary>
    bool gb_Plengthchange = false;
    /// <summary>
    /// Value 1 enables the tsBtn3 toolbar, adds branch-unit refrigerant and makes
    /// Get_fromOutdoor2SP read PipeCLength index 0 instead of 1 on header connections.
    /// </summary>
    int gi_HrFlag = -1;
    /// <summary>
    /// Copied from UnitCapaChange_Piping.realActPipeLength, then compared against the slim-piping
    /// length limit.
    /// </summary>
    double gd_realActPLength = 0d;
    double gd_FstSP2Indoor = 0d;

    /// <summary>
    /// These four flags are set by Calc_SlimPiping, pushed onto _drawP before redrawing and cleared
    /// together by Reset_SilmingFlag.
    /// </summary>
    bool gb_SlmPPFlg = false;
    bool gb_PPSlm_Lq = false;
    bool gb_PPSlm_AB = false;
    bool gb_PPSlm_C = false;
    int gi_V3Flag = -1;
    bool gb_CheckBox4Enable = false;
    bool gb_CheckBox1disable = false;
    bool gb_JustChange_checkBox3 = false;
    bool gb_DrawPipingErr = false;

    RBPipeUnit[] g_RbUnit = null;
    DataView g_dtViwRbConnect = null;
    DataTable gdt_RbConnect = null;
    DataView g_dtViewRbOption = null;
    DataTable gdt_RbOption = null;

    bool gb_PSSneed = false;
    int gi_MaxDan = 0;
    int  gi_rmMaxDan = 0;
    /// <summary>
    /// While true, PipeLengthCheckStream and resetOutdoorStatus do not put the outdoor status back
    /// to 0.
    /// </summary>
    bool gb_RbNosErr = false;

    bool wb_Dblclick = false;

    private System.ComponentModel.IContainer components;
    private Panel panel3;
    private GroupBox groupBox1;
    private GroupBox groupBox2;
    private CheckBox checkBox3;
    private CheckBox checkBox2;
    private CheckBox checkBox1;
    private Label label2;
    private Label label1;
    private GroupBox groupBox3;
    private Label label3;
    private Label lbl_TtalPLength;
    private Label label5;
    private Label lbl_ActPLength;
    private Label label4;
    private Label lbl_HeightDiff;
    private Panel panel4;
    private Label lbl_Refrigirant;
    private Label label6;
    private Panel panel5;
    private PictureBox pictureBox1;
    private ToolStrip tsBtn;
    private ToolStripButton tsBtn_Combine;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripButton tsBtn_Header;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripButton tsBtn_Release;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton tsBtn_UpDwn;
    private ToolStrip tsBtn2;
    private ToolStripButton tsBtn_Undo;
    private ToolStripSeparator toolStripSeparator5;
    private ToolStripButton tsBtn_Do;
    private ToolStripSeparator toolStripSeparator6;
    private ToolStripButton tsBtn_Reset;
    private DataGridViewEx dg_Error;
    private Evviren_ListView evviren_ListView1;
    private Button button1;
    private Label lbl_ActPLengthAct;
    private Button button2;
    private Label lbl_RefrigirantMass;
    private Label label7;
    private ToolStrip tsBtn3;
    private ToolStripButton tsBtn3_RB1;
    private ToolStripSeparator toolStripSeparator7;
    private ToolStripButton tsBtn3_RB4;
    private ToolStripSeparator toolStripSeparator8;
    private ToolStripButton tsBtn3_Edit;
    private ToolStripSeparator toolStripSeparator9;
    private ToolStripButton tsBtn3_Joint;
    private ToolStripSeparator toolStripSeparator11;
    private ToolStripButton tsBtn3_Release;
    private GroupBox groupBox4;
    private Label label8;
    private Button button3;
    private CheckBox checkBox4;
    private ToolStripSeparator toolStripSeparator4;
    private ToolStripButton tsBtn_Unit;
    private ToolStripButton tsBtn_CoolOnly;
    private ToolStripSeparator toolStripSeparator10;
    private ToolStripSeparator toolStripSeparator12;
    private ToolStripButton tsBtn_DelInsrt;
    private ToolStrip tsBtn4;
    private ToolStripButton tsBtn4_CombineS;
    private ToolStripSeparator toolStripSeparator13;
    private ToolStripButton tsBtn4_ReleaseS;

    public Piping_Form()
    {
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

      _drawP.Series = Utils._Series;
      gi_iniSelectItem = -1;
      _ModifyFlg = false;
      g_PipeLengthFormFlg = false;
      // InitializeComponent must run before the renderers are assigned and before init_Control,
      // because both use the controls it creates.
      this.InitializeComponent();
      this.tsBtn.Renderer = new NewVRF.Modure.CustomRenderer();
      this.tsBtn2.Renderer = new NewVRF.Modure.CustomRenderer();
      this.tsBtn3.Renderer = new NewVRF.Modure.CustomRenderer();
      this.tsBtn4.Renderer = new NewVRF.Modure.CustomRenderer();
      DisplayNo = 3;
      init_Control();
    }

    private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
    {
      // Subtracting Delta scrolls up on a positive wheel step; the value is clamped, e.g. Value 50
      // with Delta 120 gives -70, below the minimum, so 0 is set.
      if ((panel4.VerticalScroll.Value - e.Delta) < panel4.VerticalScroll.Minimum)
        panel4.VerticalScroll.Value = 0;
      else if ((panel4.VerticalScroll.Value - e.Delta) > panel4.VerticalScroll.Maximum)
        panel4.VerticalScroll.Value = panel4.VerticalScroll.Maximum;
      else
        panel4.VerticalScroll.Value = panel4.VerticalScroll.Value - e.Delta;
    }

    private void PictureBox_MouseEnter(object sender, EventArgs e)
    {
      // Focusing the picture box on mouse enter lets it receive wheel events without a click.
      pictureBox1.Focus();
    }

    private void init_Control()
    {
      MenuStrip_Image();
      this.button1.BackgroundImage = ResourceGif.btn_ok;
      this.button1.BackgroundImageLayout = ImageLayout.Stretch;
      this.button2.BackgroundImage = ResourceGif.btn_cancel;
      this.button2.BackgroundImageLayout = ImageLayout.Stretch;
      this.button3.BackgroundImage = ResourceGif.btn_ok;
      this.button3.BackgroundImageLayout = ImageLayout.Stretch;


      // Passing these controls lets the helper fill the error grid and show or hide the error
      // panel itself.
      gCF_Piping.Evviren_ListView = evviren_ListView1;
      gCF_Piping.Dg_Error = dg_Error;
      gCF_Piping.Panel4 = panel4;
      gCF_Piping.Panel5 = panel5;

      this.evviren_ListView1.DropAvailable = false;
      this.evviren_ListView1.ItemSelectEvent = true;
      this.evviren_ListView1.MultiSelect = false;
      gCF_Piping.init_DGidView();
      gCF_Piping.ErrorPanelCntrol(false);
      // The check and selection events update button enabling; the sub-form hide event starts the
      // pipe-length recalculation.
      this.evviren_ListView1.ListViewItemChecked += new ItemCheckedEventHandler(evviren_ListView1_ListViewItemChecked);
      this.evviren_ListView1.AfterItemeSelectd += new AfterItemSelectHandler(evviren_ListView1_AfterItemeSelectd);
      this._PLfrm.AfterFormHide += new AfterFormHideEventHandler(_PLfrm_AfterFormHide);

      this.Prefarence_Changed += new PrefarenceEventHandler(Piping_Form_Prefarence_Changed);
      this.button3.Click += new EventHandler(button3_Click);
      this.checkBox4.CheckedChanged += new EventHandler(checkBox4_CheckedChanged);
    }

    /// <summary>
    /// 単位系変更処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void Piping_Form_Prefarence_Changed(object sender, EventArgs e)
    {
      //単位系変更
      if (checkBox3.Checked)
      {
        // Pending length edits are rebuilt in the new unit system first, so ChangePPLengthUnit
        // converts up-to-date values.
        if (gb_Plengthchange)
        {
          gCF_Piping.MakePipeLengthInfo(Utils._LngthUnitChange, _drawP.OutdrPLength, g_dtViwIndr, g_IndrUnit);
          gb_Plengthchange = false;
        }
        ChangePPLengthUnit();

        int target = 0;
        PipeLengthInput(out target);
        //換算
        gd_TotalRefg = gCF_Piping.Calc_RefrigerantCharge();
        // Branch-unit refrigerant is added after the base charge, the same order used elsewhere
        // for the total.
        gd_TotalRefg += getRBUnitRefAdd();
        //配管長トータル計算・表示
        dispTotalPipeLength();
      }
      //配管が引かれている時
      gCF_Piping.Change_IndoorUnit_ModelName(g_IndrUnit);
      // The redraw runs whether or not checkBox3 is checked, so model names shown in the drawing
      // follow the new preference.
      this.DrawPipingForm(false);

      //配管長さエラーの表示
      if (checkBox3.Checked && panel5.Visible)
      {
        disp_PPErrorGrid();
        // Calling the selection handler with null arguments re-applies the highlight for the error
        // row selected in the refreshed grid.
        dg_Error_SelectionChanged(dg_Error, null);
      }
    }

    /// <summary>
    /// 分岐器ユニットによる冷媒量加算値の取得
    /// </summary>
    /// <returns></returns>
    double getRBUnitRefAdd()
    {
      // Returns 0 unless gi_HrFlag is 1 and units exist. Only units with a non-empty SP_Model and
      // an RBinfo other than -1 and 1 count; e.g. additions 0.2, 0.3, 0.5 where the third has
      // RBinfo 1 give 0.5.
      double _refAdd = 0d;
      if (gi_HrFlag == 1 && g_RbUnit != null)
      {
        foreach (RBPipeUnit _rbU in g_RbUnit)
        {
          _PipeDia _dia = _rbU.PipeDiameter;
          if (_dia.SP_Model != null && _dia.SP_Model != "" && _rbU.RBinfo != -1 && _rbU.RBinfo != 1)
            _refAdd += _rbU.Refrg_Add;
        }
      }
      return _refAdd;
    }
    #region ﾘｽﾄﾋﾞｭｰイベント処理
    void evviren_ListView1_ListViewItemChecked(object sender, ItemCheckedEventArgs e)
    {
      if (g_SelectItem != null)
      {
        ListViewItemEx _curItem = (ListViewItemEx)e.Item;
        // Reacts only when the checked item is the one currently selected; an empty ItemKey never
        // matches.
        if (g_SelectItem.ItemKey != "" && g_SelectItem.ItemKey == _curItem.ItemKey)
        {
          PipingFormObjectEnable();
        }
      }
    }

    private void PipingFormObjectEnable()
    {
      //簡易配管指定画面表示状態にリンクさせて削除ボタン使用不可にしていたが
      //空調機なしがメンテナンス中は簡易配管指定ボタンを操作不可
      //空調起動指定状態の時は没本体リストはＣＴＲＬなどで指定できないように
      //メインリストに変更
      if (g_SelectItem.Checked)
      {
        this.checkBox3.Enabled = false;
        tsBtn_Enable(false);
        tsBtn_Unit.Enabled = false;
        tsBtn_DelInsrt.Enabled = false;
        tsBtn2.Enabled = false;
        this.button1.Enabled = false;
        this.button2.Enabled = false;
        tsBtn3.Enabled = false;
        checkBox4.Enabled = false;
        tsBtn4.Enabled = false;
      }
      else
      {
        this.checkBox3.Enabled = true;
        tsBtn_Enable(true);
        tsBtn2.Enabled = true;
        this.button1.Enabled = true;
        this.button2.Enabled = true;
        // When unlocking, tsBtn3 follows gi_HrFlag, and tsBtn4 is turned on only for R32.
        if (gi_HrFlag == 1)
          tsBtn3.Enabled = true;
        else
          tsBtn3.Enabled = false;
        if (Utils._Refrigerant == "R32")
          tsBtn4.Enabled = true;
        checkBox4.Enabled = true;
      }
      //屋外ｸﾞﾙｰﾌﾟの場合ﾃﾞｨｽｱｾﾝﾌﾞﾙは使用できない
      if (g_IndrUnit == null || g_IndrUnit.Length == 0)
      {
        checkBox3.Checked = false;
        g_SelectItem.Checked = false;
        checkBox3.Enabled = false;
      }

    }

    private void Small_CheckBox()
    {
      // checkBox1 is enabled only while checkBox3 is unchecked.
      if (checkBox3.Checked)
      {
        checkBox1.Enabled = false;
      }
      else
      {
        checkBox1.Enabled = true;
      }
    }

    /// <summary>
    /// 配管長ﾌｫｰﾑ終了ｲﾍﾞﾝﾄ処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void _PLfrm_AfterFormHide(object sender, EventArgs e)
    {
      // Passes true so that release and redraw can treat the data as unchanged input, then stores
      // the entered lengths as history.
      Calcurate_After_PipeLemgth(true);
      //配管長の入力値保存
      _drawP.Set_HistryPipeLength();
    }

    /// <summary>
    /// 配管長計算
    /// (計算後表示する作り)
    /// </summary>
    private void Calcurate_After_PipeLemgth(bool same_data = false)
    {
      // SlmPPFlg is written before the checks so that they see checkBox4's state; it is written
      // again after slim piping.
      if (checkBox4.Checked)
        Utils._dtRowOutdoor["SlmPPFlg"] = 1;

      // Length info is rebuilt only for changed lengths in checkBox3 mode, but the change flag is
      // cleared in every case.
      if (checkBox3.Checked && gb_Plengthchange)
      {
        gCF_Piping.MakePipeLengthInfo(_drawP, g_dtViwIndr, g_IndrUnit);
      }
      gb_Plengthchange = false;

      Cursor.Current = Utils.WaitCursol(true);
      this.Enabled = false;

      // Errors, grid and status are refreshed before PipeLengthChange decides whether anything
      // changed.
      PipeLengthCheckStream();
      bool _pipeLengthChange = PipeLengthChange(same_data);

      // Unchanged lengths are still treated as changed when slimming is possible and the only
      // error is the refrigerant one: error kind 7 is deleted and the status cleared, so slim
      // piping is retried.
      if (!_pipeLengthChange && _drawP.EnableCondution_PipeSliming(Utils._dtRowOutdoor) && Is_Only_RefrigentErr())
      {
        Utils._dtRowOutdoor["Outdr_Status"] = 0;
        ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PpLengthErr(7);
        _pipeLengthChange = true;
      }

      if (_pipeLengthChange)
      {
        _ModifyFlg = true;

        //簡易配管が設定可能で設定ﾁｪｯｸの場合簡易配管を計算する
        if (Calc_SlimPiping(true))     //簡易配管可能かチェック
        {
          if (Utils._SlmSuccess)
          {
            this.label8.Visible = true;// 簡易配管成功表示
          }
          else
          {
            this.label8.Visible = false;
          }
          // The success flag is stored as 1 or 0 in the outdoor row.
          Utils._dtRowOutdoor["SlmSuccess"] = (Utils._SlmSuccess) ? 1 : 0;
        }
        else
        {
          //--2015/04/13 ﾒｲﾝ画面の工事情報ﾘｽﾄの内容の変更
          Change_ListViewItemText(Utils._dtRowOutdoor);
          label8.Visible = false;
          //簡易配管判定で配管エラーだったときは簡易配管解除
          if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 2)
          {
            Releace_SlimPiping(false);
          }
        }

        if (checkBox4.Checked)
          Utils._dtRowOutdoor["SlmPPFlg"] = 1;
        else
          Utils._dtRowOutdoor["SlmPPFlg"] = 0;

        PipingFormObjectEnable();
      }
      else
      {
        // Without a change, slim piping is released only when the slim option is not shown for
        // this outdoor type.
        if (!CM.SlimPipeGrBox_Visible(Utils._dtRowOutdoor["Outdr_Type"].ToString()))
        {
          Releace_SlimPiping(same_data);
        }
        label8.Visible = false;
        // In status 2, all piping toolbars are locked.
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()) == 2)
        {
          tsBtn_Enable(false);
          tsBtn2.Enabled = false;
          tsBtn3.Enabled = false;
          tsBtn4.Enabled = false;

        }
      }
      // The header and branch-unit capacity check runs on both paths before the form is
      // re-enabled.
      Check_Header_Rb_Capacity();   //2019/08/21
      Cursor.Current = Utils.WaitCursol(false);
      this.Enabled = true;
    }

    /// <summary>
    /// 簡易配管計算
    /// </summary>
    private bool Calc_SlimPiping(bool wb_CalcFlg)
    {
      // The success flag is cleared first, so every early return leaves it false.
      Utils._SlmSuccess = false;
      string model = Utils._dtRowOutdoor["Outdr_Model"].ToString();
      bool RetStatus = false;
      UnitCapaChange_Piping UCP = new UnitCapaChange_Piping();

      // Both early returns happen before the form is disabled, so nothing needs restoring there.
      if (!_drawP.EnableCondution_PipeSliming(Utils._dtRowOutdoor))
        return RetStatus;
      if (!Is_PipeLength_NotZero())     //配管長が０ｍが含ではダメ
        return RetStatus;

      Cursor.Current = Utils.WaitCursol(true);
      this.Enabled = false;

      //簡易判定
      MakeConnectInfo();
      UCP.dtRowOutoor = Utils._dtRowOutdoor;
      UCP.dtIndoor = gdt_Indoor;
      UCP.Get_ConnectionIndoor();

      UCP.OutdrPipeLength = g_OutdrPipeLength;
      UCP.IndrPipeLength = g_IndrPipeLength;
      UCP.MaxPlengthIndrIdx = gi_MaxPlengthIndrIdx;
      UCP.Calc_ActualPPLength();
      gd_realActPLength = UCP.realActPipeLength;
      gd_FstSP2Indoor = UCP.FstSP2Indoor;

      // The slim flag is set before the limit check, so Check_SlimLmitLength judges the length
      // against the slim rules.
      gb_SlmPPFlg = true;
      UCP.Slim_Pipe = gb_SlmPPFlg;
      if ( _drawP.Check_SlimLmitLength(gb_SlmPPFlg,gd_realActPLength) )
      {
        // True runs the real slim-piping calculation; false only evaluates which pipes could be
        // slimmed, to enable controls.
        if (wb_CalcFlg)
        {
          //簡易配管実行
          RetStatus = UCP.Slim_Piping();
          if (RetStatus)
          {
            // On success, the calculator's outdoor row and indoor table replace the form's copies
            // and are stored back.
            Utils._dtRowOutdoor = UCP.dtRowOutoor;
            gdt_Indoor = UCP.dtIndoor;
            CM.Set_OutdoorIndoor2Memori(Utils._dtRowOutdoor, gdt_Indoor);
          }
          else
          {
            //計算不可能 画面表示しない
            Cursor.Current = Utils.WaitCursol(false);
            this.Enabled = true;
            return RetStatus;
          }
        }
        else
        {
          //ObjectEnable用計算
          UCP.Check_Pipe_Sliming_Enable();
        }
        gb_PPSlm_Lq = UCP.Pipe_Slm_Lquid;
        gb_PPSlm_AB = UCP.Pipe_Slm_AB;
        gb_PPSlm_C = UCP.Pipe_Slm_C;

        // Sets the B-pipe diameter for the slim case from the AB and liquid flags just obtained.
        UCP.get_SlimPipeDiaOfPipeB(Utils._Series, Utils._dtRowOutdoor, gb_PPSlm_AB, gb_PPSlm_Lq);

        _drawP.Pipe_Slim_Liquid = gb_PPSlm_Lq;
        _drawP.Pipe_Slim_AB = gb_PPSlm_AB;
        _drawP.Pipe_Slim_C = gb_PPSlm_C;

        //簡易判定配管長の計算
        make_IndoorPipeUnit(g_Outdr_Index.ToString());

        // A failed drawing locks checkBox3 and the toolbars and returns false.
        if (!DrawPipingForm(false))//表示
        {
          this.checkBox3.Enabled = false;
          tsBtn_Enable(false);
          tsBtn2.Enabled = false;
          Cursor.Current = Utils.WaitCursol(false);
          this.Enabled = true;
          return false;
        }
        tsBtn_Enable(true);
        tsBtn2.Enabled = true;
        // When the charge calculation succeeds and slimming still applies, the refrigerant error
        // kind 7 is dropped and the status becomes 3 or 0 from the remaining grid rows.
        if (Calc_Refrigerant_Charge() && _drawP.EnableCondution_PipeSliming(Utils._dtRowOutdoor))
        {
          //冷媒量オーバで簡易配管した場合エラー消す！
          ClsSTC_GLB.STC_GLB.mgo_Dba.Delete_T_PpLengthErr(7);
          if (disp_PPErrorGrid() > 0)
            setStatusOfOutdoorInfo(3);
          else
            setStatusOfOutdoorInfo(0);
        }
        //配管長トータル計算・表示
        dispTotalPipeLength();

        // After a real slim calculation, the check stream is re-run on the slim lengths; a failed
        // check returns false without saving.
        if (wb_CalcFlg)  //20151023 簡易配管ﾁｪｯｸ時簡易配管長に直す
        {
          gb_PLngthChange = true;
          if (!PipeLengthCheckStream())
          {
            Cursor.Current = Utils.WaitCursol(false);
            this.Enabled = true;
            return false;
          }
          // Saves the slim and real actual lengths for this outdoor unit, then the row and indoor
          // table.
          CM.set_SlmActPLength2dstOutdoor(Utils._dtRowOutdoor["Outdr_Index"].ToString(),
                                          ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["SlmActPLength"].ToString()),
                                          ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString()));
          CM.Set_OutdoorIndoor2Memori(Utils._dtRowOutdoor, gdt_Indoor);
          Change_ListViewItemText(Utils._dtRowOutdoor);
        }
        RetStatus = true;
      }
      else
      {
        RetStatus = false;
        Releace_SlimPiping(false);
      }

      Cursor.Current = Utils.WaitCursol(false);
      this.Enabled = true;

      return RetStatus;
    }

    private void Reset_SilmingFlag()
    {
      gb_SlmPPFlg = false;
      gb_PPSlm_Lq = false;
      gb_PPSlm_AB = false;
      gb_PPSlm_C = false;
      this.label8.Visible = false;     //20151012 再製
    }

    /// <summary>
    /// 簡易配管解除
    /// </summary>
    private void Releace_SlimPiping(bool same_data = false)
    {
      Reset_SilmingFlag();

      // Rows with SlmAppFlg 1 but a zero realActPLength take ActPLength as their real length
      // before the actual length is restored.
      if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["SlmAppFlg"].ToString()) == 1
          && ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["realActPLength"].ToString()) == 0)
      {
        Utils._dtRowOutdoor["realActPLength"] = Utils._dtRowOutdoor["ActPLength"];  //旧データ使用のために
      }

      // A negative result skips the whole rebuild; only the flags and the success label are reset.
      if (gCF_Piping.ActualPipeLengthModified_Unit(0, ref Utils._dtRowOutdoor) >= 0)
      {
        SetOutdoorInfo2_dtRowOutdoor();
        _ModifyFlg = true;
        MakeConnectInfo();
        make_IndoorPipeUnit(g_Outdr_Index.ToString(),same_data);
        // The B-pipe diameter is recalculated from the standard-unit length between the outdoor
        // unit and the first branch.
        double targetB = Get_fromOutdoor2SP();
        CM.get_PipeDiaOfPipeB(Utils._Series,Utils._dtRowOutdoor["Outdr_Model"].ToString(), targetB);

        DrawPipingForm(false);//表示
        //簡易配管から測定前に戻ろうとする場合
        //簡易解除が簡易配管状の場合ｴﾗｰを引きずるため計算処理を再行う
        if (checkBox3.Checked && g_DrawMode == 0)
        {
          gb_PLngthChange = true;
          PipeLengthCheckStream();
        }
        //2015/04/23 解除時に冷媒量計算
        Calc_Refrigerant_Charge();
        //配管長トータル計算・表示
        dispTotalPipeLength();
        // The success flag is cleared and the list item's text and warning mark are refreshed from
        // the restored row.
        Utils._dtRowOutdoor["SlmSuccess"] = 0;
        Change_ListViewItemText(Utils._dtRowOutdoor);
        changeWorning2ListView(ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtRowOutdoor["Outdr_Status"].ToString()));
      }
      this.label8.Visible = false;     //20151012 再製
    }

    /// <summary>
    /// 画面表示用 室外からの配管長
    /// </summary>
    /// <returns></returns>
    private double Get_fromOutdoor2SP()
    {
      // Returns 0 unless checkBox3 is checked and indoor units exist. On a header connection it
      // reads index 0 for HR and index 1 otherwise, and index 0 in other cases. A short list also
      // gives 0; e.g. non-HR with a header and lengths [5, 12] returns 12 converted.
      double ret = 0.0;
      if (checkBox3.Checked && g_IndrUnit != null)
      {
        //XB(A)-DのときのB管長
        if ( _drawP.IsConnectHeaderatDraw() )
        {
          if ( gi_HrFlag == 1 )
          {
            if ( g_IndrUnit[0].PipeCLength.Count > 0 )
              ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]);
          }
          else
          {
            if ( g_IndrUnit[0].PipeCLength.Count > 1 )
              ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[1]);
          }
        }
        else
        {
          if (g_IndrUnit[0].PipeCLength.Count > 0)
            ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]);
        }
      }

      return ret;
    }

    private double Get_fromOutdoor2SPFirst()
    {
      // Same selection as Get_fromOutdoor2SP, but the header test is taken from the drawing's
      // earlier header state.
      double ret = 0.0;
      if (checkBox3.Checked && g_IndrUnit != null)
      {
        //XB(A)-DのときのA管長（B管なし）
        if ( _drawP.IsConnectHeaderatDrawBfore() )
        {
          if ( gi_HrFlag == 1 )
          {
            if ( g_IndrUnit[0].PipeCLength.Count > 0 )
              ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]);
          }
          else
          {
            if ( g_IndrUnit[0].PipeCLength.Count > 1 )
              ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[1]);
          }
        }
        else
        {
          if (g_IndrUnit[0].PipeCLength.Count > 0)
            ret = UC.CnvertStdLemgth(g_IndrUnit[0].PipeCLength[0]);
        }
      }

      return ret;
    }

    /// <summary>
    /// 配管長計算している室外機か
    /// </summary>
    /// <returns></returns>
    bool Is_PipeLength_NotZero()
    {
      // Outdoor lengths are checked only with more than one indoor row and not all-header-only;
      // indoor lengths are always checked. Any exact 0 fails, e.g. [3, 0] gives false; empty lists
      // pass.
      bool RetStatus = true;
      //室外からの配管長データ点検
      //AllConnectHeaderは除く
      //室内のみの時は室内の配管長だけをチェック
      //室内機と室外機の間のファン・トラップなどの配管長は考えていない
      if (g_dtViwIndr.Count > 1 && !Is_AllConnectHeaderOnly())
      {
        foreach (double dLen in g_OutdrPipeLength)
        {
          if (dLen == 0)
          {
            RetStatus = false;
            break;
          }
        }
      }
      if (RetStatus)
      {
        foreach (double dLen in g_IndrPipeLength)
        {
          if (dLen == 0)
          {
            RetStatus = false;
            break;
          }
        }
      }

      return RetStatus;
    }

    /// <summary>
    /// 室内室外すべてHeaderOnlyの時の判定
    /// </summary>
    /// <returns></returns>
    bool Is_AllConnectHeaderOnly()
    {
      bool RetStatus = false;
      // True when the first-order connection with HdrInfo 1 or 2 shares its Dan and DanInfo with
      // as many rows as there are indoor units; e.g. 4 indoor units all at Dan 1 gives true. No
      // such row gives false.
      DataTable dtTble = g_dtViwConnect.ToTable();
      //最初の接続情報の取得
      //全て室外か、全て同一DanInfo(Dan)であることが必要
      DataRow[] dtRow = dtTble.Select("CnectOrder = 1 And (HdrInfo = 1 or HdrInfo = 2)");
      if (dtRow.Length != 0)
      {
        int Dan = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRow[0]["Dan"].ToString());
        int DanInfo = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtRow[0]["DanInfo"].ToString());

        dtRow = dtTble.Select(string.Format("Dan = {0} And DanInfo = {1}", Dan, DanInfo));
        if (dtRow.Length == g_dtViwIndr.Count)
        {
          RetStatus = true;
        }
      }
      return RetStatus;
    }

    
    /// <summary>
    /// 配管部エラー取得処理
    /// </summary>
    private bool PipeLengthCheckStream()
    {
      // The returned value is the error check's result; the grid row count only sets the status,
      // to 3 with rows, or to 0 unless a branch-unit error is flagged.
      bool RetStatus = CheckPipeLengthError();

      if (disp_PPErrorGrid() > 0)
        setStatusOfOutdoorInfo(3);
      else if ( !gb_RbNosErr )
        setStatusOfOutdoorInfo(0);

      //配管長トータル計算・表示
      dispTotalPipeLength();
      return RetStatus;
    }

    /// <summary>
    /// 配管エラーの場合の室外ｽﾃｰﾀｽの設定
    /// </summary>
    /// <param name="pi_Status"></param>
    private void setStatusOfOutdoorInfo(int pi_Status)
    {
      // The stored status is copied into the outdoor row first, so the row matches the table even
      // when nothing is written.
      DataView dt = CM.MakeDtView_Outdoor(g_Outdr_Index.ToString());

      if (dt.Count > 0)
      {
        int old_Status = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt[0]["Outdr_Status"].ToString());
        Utils._dtRowOutdoor["Outdr_Status"] = old_Status;

        // Status 3 never overwrites 2, the cannot-draw state.
        if (pi_Status == 3)
        {
          //配管長の作図不可以外の場合
          if (old_Status != 2)
          {
            dt[0]["Outdr_Status"] = pi_Status;
            changeWorning2ListView(pi_Status);
            Utils._dtRowOutdoor["Outdr_Status"] = pi_Status;
          }
        }
        else
        {
          // Status 0 is always written. A discontinued outdoor model still shows warning mark 4 in
          // the list while the data keeps 0, and the status strip is reset.
          if (pi_Status == 0)
          {
            dt[0]["Outdr_Status"] = pi_Status;
            changeWorning2ListView(pi_Status);
            Utils._dtRowOutdoor["Outdr_Status"] = pi_Status;

            //20151228 没室外機分注意表示用
            if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString()) == -1)
            {
              changeWorning2ListView(4);
            }
            ClsSTC_GLB.STC_GLB.initStsStrp(stsStrip);
          }
          else
          {
            // Status 2 is written as well; any other value leaves the data unchanged.
            if (pi_Status == 2)
            {
              dt[0]["Outdr_Status"] = pi_Status;
              changeWorning2ListView(pi_Status);
              Utils._dtRowOutdoor["Outdr_Status"] = pi_Status;
            }
          }
        }
      }
    }

    /// <summary>
    /// エラー復活処理
    /// 室内機なしで復活したときの注意マーク表示
    /// 室内機を引いたが配管未指定の場合状態を変える
    /// </summary>
    private void resetOutdoorStatus()
    {
      // Acts only on status 3 without a branch-unit error. It sets 0, then either marks a
      // discontinued model with 4 or restores 3 if pipe-length errors remain.
      DataView dt = CM.MakeDtView_Outdoor(g_Outdr_Index.ToString());
      if (dt.Count > 0)
      {
        if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dt[0]["Outdr_Status"].ToString()) == 3 && !gb_RbNosErr)
        {
          dt[0]["Outdr_Status"] = 0;
          changeWorning2ListView(0);
          //20151228 没室外機分注意表示用
          if (CM.Is_Outdoor_Sales_discontinuance(Utils._Series, g_Outdr_Index.ToString()) == -1)
          {
            changeWorning2ListView(4);
          }
          else
          {
            gdt_PPError = ClsSTC_GLB.STC_GLB.mgo_Dba.get_PipeLengthError();
            if (gdt_PPError.Rows.Count > 0)
            {
              dt[0]["Outdr_Status"] = 3;
              changeWorning2ListView(3);
            }
          }
        }
      }
    }

    /// <summary>
    /// 空調機情報ﾘｽﾄﾋﾞｭｰにｴﾗｰを表示する
    /// </summary>
    private void changeWorning2ListView(int pi_Status)
    {
      // The Tag keeps its first character, and the rest is replaced by the mark digit, so the Tag
      // must hold at least one character.
      string s = g_SelectItem.Tag.ToString();
      int pt = pi_Status;
      //以下は注意表示
      if (pt == 0)
      {
        if(ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtRowOutdoor["MA_Flag"].ToString()) == 1)
          pt = 1;
        if ( ClsSTC_GLB.STC_GLB.Cnvrt_int(0,Utils._dtRowOutdoor["PercialFlg"].ToString()) != 0 )
           pt = 5;
        //20170131
        if ( ClsSTC_GLB.STC_GLB.Cnvrt_Double(Utils._dtRowOutdoor["PermissionRate"].ToString()) > 0d )
           pt = 5;
      }

      g_SelectItem.Tag = s.Substring(0, 1) + pt.ToString();
      evviren_ListView1.ModifyListviewItem(g_SelectItem.Index, g_SelectItem);
    }

    /// <summary>
    /// 配管長更新時にListViewの表示を変更する
    /// </summary>
    /// <param name="pdtRowOutr"></param>
    private void Change_ListViewItemText(DataRow pdtRowOutr)
    {
      //2019/10/08
      string ss = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorModelName(pdtRowOutr["OutDR_Model"].ToString(), ClsSTC_GLB.STC_GLB.Cnvrt_int(0, Utils._dtPrefernce.Rows[0]["Brand"].ToString()));
      // The list text is the unit name and the brand-specific model name joined by a space; the
      // item is rewritten only when this text differs.
      string ns = pdtRowOutr["Outdr_UName"].ToString() + " " + ss;
      if (ns != g_SelectItem.Text)
      {
        g_SelectItem.Text = ns;
        evviren_ListView1.ModifyListviewItem(g_SelectItem.Index, g_SelectItem);
      }
    }

    #endregion
  }
}

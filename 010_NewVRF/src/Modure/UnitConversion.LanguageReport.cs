/*
 * Keeps the language tables, grid headers and report tables in line with the user's unit and
 * language preferences. Language rows are reloaded from the language XML file into database
 * connection kinds 0 and 1 when the file's write date, the stored language or a probe message
 * changes. Indoor airflow and pressure values, or whole outdoor systems, are recalculated in place
 * in the shared Utils data sets. Unit labels for column headers are built from preference row 0 of
 * Utils._dtPrefernce, which most methods here read. The outdoor report table is rebuilt through
 * the T_Outdoor table and then filled with display columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Data;

using System.IO;
using ClosedXML.Excel;

using NewVRF.ClsSTC_GLB;
using NewVRF.ClsSTC_LOG;

namespace NewVRF.Modure
{
  public partial class UnitConversion
  {
    #region "About Language Change Function"
    /// <summary>
    /// Reads the language XML into a DataSet and inserts its first table through Ins_Language under
    /// connection kinds 0 and 1, then reselects the kind that was active. Returns false only when
    /// an exception is thrown. A missing file or a file with no tables does nothing and still
    /// returns true.
    /// </summary>
    public bool ChangeLangage()
    {
      bool wb_Res = true;

      try
      {
        XMLFileAccess clsXml = new XMLFileAccess();
        string ls_LanguageFileName = clsXml.LanguageXMLFileName();

        if(File.Exists(ls_LanguageFileName) == true)
        {
          DataSet wds_Lang = new DataSet();
          wds_Lang.ReadXml(ls_LanguageFileName);

          if(wds_Lang.Tables.Count > 0)
          {
            CommonModule clsCmn = new CommonModule();

            // The current connection kind is saved so that later database calls go back to the
            // connection that was selected before this method ran.
            int wi_Kind = clsCmn.Get_ConnectMDBKind();

            for(int ii = 0;ii < 2;ii++)
            {
              clsCmn.ChangeConnectMDB(ii);
              STC_GLB.mgo_Dba.Ins_Language(wds_Lang.Tables[0]);
            }

            clsCmn.ChangeConnectMDB(wi_Kind);
          }
        }
      }
      catch
      {
        wb_Res = false;
      }

      return wb_Res;
    }

    /// <summary>
    /// Reloads the language data when the short-date string of the XML file's last write time
    /// differs from the date stored in the preference column "CSVFldr". After reloading it stores
    /// the new date and writes the config file.
    /// </summary>
    public void CompareLanguageXMLDay()
    {
      XMLFileAccess clsXml = new XMLFileAccess();
      string ls_LanguageFileName = clsXml.LanguageXMLFileName();

      if(File.Exists(ls_LanguageFileName) == true)
      {
        // Language ids 29 and 30 act as probes. If both come back empty, the stored date is
        // treated as empty, so a reload is forced even when the file date has not changed.
        string ls_1st = STC_GLB.mgo_Dba.Get_Language(29);
        if(ls_1st == "")
        {
          ls_1st = STC_GLB.mgo_Dba.Get_Language(30);
        }

        DateTime dtTime = File.GetLastWriteTime(ls_LanguageFileName);

        // ToShortDateString follows the current culture, so the stored string only matches when it
        // was written under the same culture.
        string wsTime = dtTime.ToShortDateString();

        string wsCSVFldr = Utils._dtPrefernce.Rows[0]["CSVFldr"].ToString();

        if(ls_1st == "")
        {
          wsCSVFldr = "";
        }

        // The stored date is updated whatever ChangeLangage returns.
        if(wsTime != wsCSVFldr)
        {
          ChangeLangage();

          Utils._dtPrefernce.Rows[0]["CSVFldr"] = wsTime;

          Utils.WriteConfig();
        }
      }
    }
    /// <summary>
    /// Reloads the language rows and then calls Ins_Preference. This happens when the database
    /// preference's Language differs from the config's Language, or when language id 29 is empty.
    /// </summary>
    public void CompareLanguageXML()
    {
      bool wb_Res = false;
      int WiSeiqLang = STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["Language"].ToString());
      DataTable wdt_Pref = STC_GLB.mgo_Dba.Get_Preference();

      // When Get_Preference returns no rows, the language comparison is skipped and only the id 29
      // probe decides.
      if(wdt_Pref.Rows.Count > 0 &&
        wdt_Pref.Rows[0]["Language"].ToString() != Utils._dtPrefernce.Rows[0]["Language"].ToString())
      {
        wb_Res = true;
      }

      if(wb_Res == false)
      {
        if(STC_GLB.mgo_Dba.Get_Language(29) == "")
        {
          wb_Res = true;
        }
      }

      if(wb_Res == true)
      {
        ChangeLangage();

        STC_GLB.mgo_Dba.Ins_Preference();
      }
    }

    #endregion

    #region "共通関数"
    /// <summary>
    /// <para>機能　 ：風量・静圧の再設定</para>
    /// </summary>
    public void ChangeFlowPressEnable(int pi_Val)
    {
      // MinPress and MaxPress start as "0" and are replaced through the out parameters of the
      // lookups.
      int ret = 0;
      string MinPress = "0";
      string MaxPress = "0";

      #region "Dataどり出し"
      // Without an indoor table there is nothing to recalculate.
      if(Utils._dstIndoor.Tables.Count == 0)
      {
        return;
      }
      #endregion

      #region "WindSpeed(Pressure)AirFlowの逆引き"
      //for Fanlevel
      if(pi_Val == 0)
      {
        // With pi_Val 0, each indoor row whose type and series display airflow gets its AirFlow
        // and Pressure reset from the master data. Rows that do not display airflow are left
        // unchanged.
        for(int ii = 0;ii < Utils._dstIndoor.Tables[0].Rows.Count;ii++)
        {
          string wsSeries = Utils._dstIndoor.Tables[0].Rows[ii]["Series"].ToString();
          string wsIndrType = Utils._dstIndoor.Tables[0].Rows[ii]["INDR_Type"].ToString();
          int wiIndrType = STC_GLB.Cnvrt_int(0,wsIndrType);
          string wsIndrModel = Utils._dstIndoor.Tables[0].Rows[ii]["INDR_Model"].ToString();

          if(STC_GLB.mgo_Dba.Is_dispAirFlow(wiIndrType,wsSeries) == true)
          {
            ret = 0;

            // A model that converts to 0 is looked up by indoor type; any other model is looked up
            // by model. Only a positive return value from the lookup overwrites the row.
            if(STC_GLB.Cnvrt_int(0,wsIndrModel) == 0)
            {
              ret = STC_GLB.mgo_Dba.Get_IndrType_RerAirFlow(wsSeries,wsIndrType,out MinPress,out MaxPress);
            }
            else
            {
              ret = STC_GLB.mgo_Dba.Get_IndrModel_RerAirFlow(wsSeries,wsIndrModel,out MinPress,out MaxPress);
            }

            if(ret > 0)
            {
              // AirFlow receives the MaxPress out value and Pressure receives the MinPress out
              // value.
              Utils._dstIndoor.Tables[0].Rows[ii]["AirFlow"] = STC_GLB.Cnvrt_Double(MaxPress);
              Utils._dstIndoor.Tables[0].Rows[ii]["Pressure"] = STC_GLB.Cnvrt_Double(MinPress);
            }
          }
        }
      }
      else
      {
        CommonModule cmn = new CommonModule();
        List<string> LstOutdrIdx = new List<string>();
        bool wb_Ret = false;

        // For any other pi_Val, the indoor rows are not changed directly. Instead, the outdoor
        // indexes they connect to are collected and each outdoor system is recalculated once.
        for(int ii = 0;ii < Utils._dstIndoor.Tables[0].Rows.Count;ii++)
        {
          string wsSeries = Utils._dstIndoor.Tables[0].Rows[ii]["Series"].ToString();
          string wsIndrType = Utils._dstIndoor.Tables[0].Rows[ii]["INDR_Type"].ToString();
          int wiIndrType = STC_GLB.Cnvrt_int(0,wsIndrType);
          string wsIndrModel = Utils._dstIndoor.Tables[0].Rows[ii]["INDR_Model"].ToString();

          if(STC_GLB.mgo_Dba.Is_dispAirFlow(wiIndrType,wsSeries) == true)
          {
            wb_Ret = false;

            string wsOutdrIdx = Utils._dstIndoor.Tables[0].Rows[ii]["Outdr_Index"].ToString();

            System.Data.DataView wdtv;

            // Only numeric outdoor indexes are considered. The outdoor must have a view with at
            // least one row, and its PrtectFlag must not be "1".
            if(STC_GLB.Isnumeric(wsOutdrIdx) == true)
            {
              wdtv = cmn.MakeDtView_Outdoor(wsOutdrIdx);

              if(wdtv != null && wdtv.Count > 0 &&
                 wdtv[0]["PrtectFlag"].ToString() != 1.ToString())
              {
                wb_Ret = true;
              }
            }

            if(wb_Ret == true)
            {
              Set_OutdrIdxes(wsOutdrIdx,ref LstOutdrIdx);
            }
          }
        }

        // Each index appears once in LstOutdrIdx, so an outdoor with several qualifying indoor
        // rows is recalculated only one time.
        if(LstOutdrIdx.Count > 0)
        {
          foreach(string wsOutdrIdx in LstOutdrIdx)
          {
            connectedOutdoorModified(wsOutdrIdx);
          }
        }
      }
      #endregion
    }

    /// <summary>
    /// Adds the index to the list unless it converts to 0 or is already present. The comparison is
    /// by string, so "01" and "1" count as different entries.
    /// </summary>
    private void Set_OutdrIdxes(string ps_OutDR_Index,ref List<string> pLst_OutdrIdxes)
    {
      if(STC_GLB.Cnvrt_int(0,ps_OutDR_Index) == 0)
      {
        return;
      }

      bool wb_Ret = false;

      for(int ii = 0;ii < pLst_OutdrIdxes.Count;ii++)
      {
        if(pLst_OutdrIdxes[ii] == ps_OutDR_Index)
        {
          wb_Ret = true;
          break;
        }
      }

      if(wb_Ret == false)
      {
        pLst_OutdrIdxes.Add(ps_OutDR_Index);
      }
    }

    /// <summary>
    /// Re-runs the outdoor systemization for one outdoor unit. The outdoor row, found by the key
    /// (index, Utils._Series), is copied into the shared Utils._dtRowOutdoor. Its indoor rows are
    /// copied into a cloned table, and the calculation runs on those copies. Afterwards the
    /// outdoor's user options are deleted and the results are copied back into both the outdoor row
    /// and the indoor rows.
    /// </summary>
    private void connectedOutdoorModified(string OutdrIdx)
    {
      Outdoor_Capa_Class clsOutdoorCpa = new Outdoor_Capa_Class();
      CommonModule clsCmn = new CommonModule();

      // An empty index is rejected before any lookup.
      if(OutdrIdx == "")
      {
        return;
      }

      DataRow[] wDRs;

      // Rows.Find needs a primary key of (index, series) on the outdoor table. When no row
      // matches, nothing is changed.
      DataRow findedRow = Utils._dstOutdoor.Tables[0].Rows.Find(new object[] { OutdrIdx, Utils._Series });
      if(findedRow != null)
      {
        Utils._dtRowOutdoor.ItemArray = findedRow.ItemArray;

        // The index is concatenated without quotes, so the filter compares Outdr_Index as a
        // number. Callers pass indexes that have already passed Isnumeric.
        wDRs = Utils._dstIndoor.Tables[0].Select("Outdr_Index = " + OutdrIdx);
        if(wDRs.Length != 0)
        {
          // Clone copies the schema, including the primary key, so the Rows.Find on dtR2Indr below
          // can look rows up by (INDR_Index, Series).
          DataTable dtR2Indr = Utils._dstIndoor.Tables[0].Clone();
          dtR2Indr.Rows.Clear();

          for(int jj = 0;jj < wDRs.Length;jj++)
          {
            DataRow WdtR = dtR2Indr.NewRow();
            WdtR.ItemArray = wDRs[jj].ItemArray;

            dtR2Indr.Rows.Add(WdtR);
          }

          // A non-empty Utils._Indoor_TCCapa selects the table-based calculation; otherwise the
          // plain calculation runs. Both update Utils._dtRowOutdoor and dtR2Indr by reference.
          if(Utils._Indoor_TCCapa != "")//プロジェクト保存有り
          {
            clsOutdoorCpa.OutdoorSystemizedCalc_Table(Utils._dtRowOutdoor,ref dtR2Indr);
          }
          else
          {
            clsOutdoorCpa.OutdoorSystemizedCalc(Utils._dtRowOutdoor,ref dtR2Indr);
          }

          STC_GLB.mgo_Dba.Delete_D_UserOption_Discon(Utils._Series,OutdrIdx);
          clsCmn.Delete_AllOutdoorOption(OutdrIdx);

          // The shared outdoor row holds the calculated values only after the calculation, so this
          // copy-back must come after it.
          findedRow.ItemArray = Utils._dtRowOutdoor.ItemArray;

          // Calculated indoor rows are matched back to the originals by (INDR_Index,
          // Utils._Series). An original without a match keeps its old values.
          for(int jj = 0;jj < wDRs.Length;jj++)
          {
            DataRow WdtR = dtR2Indr.Rows.Find(new object[] { wDRs[jj]["INDR_Index"].ToString(),Utils._Series });
            if(WdtR != null)
            {
              wDRs[jj].ItemArray = WdtR.ItemArray;
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets column header texts from the header definitions for the given display, group and kind.
    /// Each header is the message text, followed by a line break and the unit label when that label
    /// is not empty.
    /// </summary>
    public void Set_dataGrdViewEX_Header(CustomTool.DataGridViewEx p_DgrdVEX,
                                        int pi_DisplayNo,int pi_GrNo,int pi_Kind)
    {
      DataTable wdt = STC_GLB.mgo_Dba.Get_DataGridViewIndoor(pi_DisplayNo,pi_Kind,pi_GrNo);

      if(wdt != null)
      {
        for(int ii = 0;ii < wdt.Rows.Count;ii++)
        {
          // xIndex is 1-based. An xIndex of 0, or one that does not convert, gives -1 and is
          // skipped. Indexes beyond the grid's column count are ignored.
          int wiIndex = STC_GLB.Cnvrt_int(0,wdt.Rows[ii]["xIndex"].ToString()) - 1;

          if(wiIndex >= 0)
          {
            int wiUnit1 = STC_GLB.Cnvrt_int(0,wdt.Rows[ii]["UnitNo1"].ToString());
            int wiUnit2 = STC_GLB.Cnvrt_int(0,wdt.Rows[ii]["UnitNo2"].ToString());

            string wsUnit = MakeReportUnit(wiUnit1,wiUnit2);
            string wsNm = wdt.Rows[ii]["Message"].ToString();

            if(wsUnit != "")
            {
              wsNm += "\n" + wsUnit;
            }

            if(p_DgrdVEX.Columns.Count > wiIndex)
            {
              p_DgrdVEX.Columns[wiIndex].HeaderText = wsNm;
            }
          }
        }
      }
    }

    /// <summary>
    /// Builds the bracketed unit label for a header from one or two unit codes. Which variant of
    /// each unit is used comes from preference row 0. An unlisted unit code returns "", so the
    /// header gets no unit line.
    /// </summary>
    public string MakeReportUnit(int wi_Unit1,int wi_Unit2)
    {
      DataRow drUnit = Utils._dtPrefernce.Rows[0];

      string ls_Unit = "";
      int wiVal = 0;

      switch(wi_Unit1)
      {
        // For heat, the label uses the Temperature preference. A second unit of WetBulb or AbsHmd
        // adds a second part before the outer brackets are applied.
        case (int)enm_Unit.Heat:
          int wi_Val = STC_GLB.Cnvrt_int(0,drUnit["Temperature"].ToString());

          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wi_Val);

          if(wi_Unit2 == (int)enm_Unit.WetBulb)
          {
            int wi_Val1 = STC_GLB.Cnvrt_int(0,drUnit["IndoorCondition"].ToString());
            string wss_Val1 = Utils.Get_stringUnit(wi_Unit2,wi_Val1,2);

            // If the wet-bulb label contains '%', an IndoorCondition of 0 gives "(H/%)" and 2
            // gives "(WBTH/%)", where H is the heat label. Any other value keeps just "(H)".
            if(Utils.fetch_Char(wss_Val1,'%') == true)
            {
              if(wi_Val1 == 0)
              {
                ls_Unit = ls_Unit + "/%";
              }
              else if(wi_Val1 == 2)
              {
                ls_Unit = "WBT" + ls_Unit + "/%";
              }
            }
            else
            {
              // The inner ") (" makes the outer wrap produce "(H) (W)". For example, a heat label
              // H with a wet-bulb label W gives "(H) (W)".
              ls_Unit = ls_Unit + ") (" + wss_Val1;
            }
          }
          else if(wi_Unit2 == (int)enm_Unit.AbsHmd)
          {
            string wsVal = Utils.Get_stringUnit(wi_Unit2,0);
            ls_Unit = ls_Unit + "/" + wsVal;
          }
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Capacity:
          wiVal = STC_GLB.Cnvrt_int(0,drUnit["Capacity"].ToString());
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wiVal);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.AirFlow:
          // The preference column for airflow comes from Utils._strPref, indexed by unit code. A
          // positive second unit reads its own column the same way and adds a second bracket.
          int wi_Val2 = STC_GLB.Cnvrt_int(0,drUnit[Utils._strPref[(int)enm_Unit.AirFlow]].ToString());

          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wi_Val2);

          if(wi_Unit2 > 0)
          {
            wi_Val2 = STC_GLB.Cnvrt_int(0,drUnit[Utils._strPref[wi_Unit2]].ToString());
            string wss_Val2 = Utils.Get_stringUnit(wi_Unit2,wi_Val2);

            ls_Unit = "(" + ls_Unit + ") (" + wss_Val2 + ")";
          }
          else
          {
            ls_Unit = "(" + ls_Unit + ")";
          }

          break;

        case (int)enm_Unit.Press:
          wiVal = STC_GLB.Cnvrt_int(0,drUnit["Press"].ToString());
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wiVal);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case 13:
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,13);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Temperature:
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,(int)enm_Unit.Temperature);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Dimension:
          wiVal = STC_GLB.Cnvrt_int(0,drUnit["Dimension"].ToString());
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wiVal);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Weight:
          wiVal = STC_GLB.Cnvrt_int(0,drUnit["Weight"].ToString());
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wiVal);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Percent:
          ls_Unit = "(%)";
          break;

        case (int)enm_Unit.LongLength:
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,0);
          ls_Unit = "(" + ls_Unit + ")";
          break;

        case (int)enm_Unit.Hexc_Volume:
          wiVal = STC_GLB.Cnvrt_int(0,drUnit["Hexc_Volume"].ToString());
          ls_Unit = Utils.Get_stringUnit(wi_Unit1,wiVal);
          ls_Unit = "(" + ls_Unit + ")";
          break;
      }

      return ls_Unit;
    }
    #endregion

    #region "made function 外線機/ML室内機容量表示"
    /// <summary>
    /// When FutureFlag converts to 1 and pi_MA_Flag is 0, the name is cut after its last character
    /// that converts to a non-negative number when Common_Error is the fallback. If only digits
    /// convert, "AB12X" becomes "AB12". If no character qualifies, the name is returned unchanged.
    /// </summary>
    public String make_Future_ModelName(String ps_ModelName,String FutureFlag,int pi_MA_Flag)
    {
      string ls_model_name = ps_ModelName;

      if(STC_GLB.Cnvrt_int(0,FutureFlag) == 1 &&
        pi_MA_Flag == 0)
      {
        for(int ii = ps_ModelName.Length - 1;ii >= 0;ii--)
        {
          string wss_Val = ps_ModelName.Substring(ii,1);

          if((STC_GLB.Cnvrt_int((int)STC_GLB.enm_ErrDefine.Common_Error,wss_Val)) >= 0)
          {
            ls_model_name = ps_ModelName.Substring(0,ii + 1);
            break;
          }
        }
      }

      return ls_model_name;
    }
    #endregion

    #region "made function 説明配管データ直径接続"
    /// <summary>
    /// Multiplies the millimetre diameter by 100, truncates it to an int and pads it to five
    /// digits. For example, "12.7" becomes 1270 and then "01270", and "12.345" becomes "01234".
    /// </summary>
    public string Make_EstmPipe_UnitID(string ps_PPDia_mm)
    {
      double wd = (STC_GLB.Cnvrt_Double(ps_PPDia_mm) * 100);
      int wi = (int)wd;

      return wi.ToString().PadLeft(5,'0');
    }
    /// <summary>
    /// Pads the CSV code to five characters with leading zeros; longer codes are returned
    /// unchanged.
    /// </summary>
    public string Cnvrt_EstmPipe_UnitID(string ps_csvCD)
    {
      return ps_csvCD.ToString().PadLeft(5,'0');
    }

    /// <summary>
    /// Finds the pipe material row by inch diameter and builds its ID from that row's millimetre
    /// value. "@@@" is returned when no row matches.
    /// </summary>
    public string Make_EstmPipe_UnitID_frm_Inch(string ps_PPDia_Inch)
    {
      string ls_UnitID = "@@@";

      DataTable wdt = STC_GLB.mgo_Dba.get_MaterialList_Pipe();
      DataRow[] wdrA = wdt.Select(string.Format("PPDia_inch = {0}",Utils.StringAdd(ps_PPDia_Inch)));

      if(wdrA.Length > 0)
      {
        ls_UnitID = Make_EstmPipe_UnitID(wdrA[0]["PPDia_mm"].ToString());
      }

      return ls_UnitID;
    }
    #endregion

    #region "made function 空調占有"
    /// <summary>
    /// Converts a stored rate to its display form by subtracting 100, except that 0 is shown as
    /// 100. For example, stored 130 gives "30.0" and stored 0 gives "100.0".
    /// </summary>
    public string Cnvrt_Permission2Disp(string ps_PermissionRaate_Data)
    {
      double wd_Val = STC_GLB.Cnvrt_Double(ps_PermissionRaate_Data);

      if(wd_Val == 0) { wd_Val = 100; }
      else { wd_Val -= 100; }

      return wd_Val.ToString("0.0");
    }
    /// <summary>
    /// Converts a display rate back to stored form by adding 100, so 30 becomes 130.
    /// </summary>
    public double Cnvrt_Permission2Data(string ps_PermissionRaate_Disp)
    {
      return STC_GLB.Cnvrt_Double(ps_PermissionRaate_Disp) + 100;
    }
    #endregion

    #region "For function Connected Outdoor!!"
    /// <summary>
    /// Replaces the series' T_Outdoor rows with pdt_Outr, reads them back and fills the display
    /// columns (names starting with x) for each row. The returned table is the one read from
    /// T_Outdoor, not pdt_Outr.
    /// </summary>
    public DataTable Make_TOutdoorTable(DataTable pdt_Outr,string ps_Series,DataTable pdtInnr)
    {
      DataAccess_Class clsDBAccess = new DataAccess_Class();
      string ls_Model = "";

      STC_GLB.mgo_Dba.Delete_T_Outdoor(ps_Series);
      STC_GLB.mgo_Dba.Ins_T_Outdoor(pdt_Outr,ps_Series);

      DataTable wdt = STC_GLB.mgo_Dba.get_T_Outdoor(ps_Series);

      for(int ii = 0;ii < wdt.Rows.Count;ii++)
      {
        // Computed columns are cleared first, so any value that a later branch does not fill stays
        // empty rather than stale.
        wdt.Rows[ii]["xEER"] = "";
        wdt.Rows[ii]["xCOP"] = "";
        wdt.Rows[ii]["xMCA"] = "";
        wdt.Rows[ii]["xMFA"] = "";
        wdt.Rows[ii]["xRefrig"] = "";

        wdt.Rows[ii]["xEER2"] = "";
        wdt.Rows[ii]["xCOP2"] = "";


        // Brand 0 and 1 select their own name columns; any other brand uses OutDR_Name_X.
        int wi_Brand = STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["Brand"].ToString());

        if(wi_Brand == 0)//FTQ
        {
          ls_Model = wdt.Rows[ii]["OutDR_Name_F"].ToString();
        }
        else if(wi_Brand == 1)//HrM
        {
          ls_Model = wdt.Rows[ii]["OutDR_Name_G"].ToString();
        }
        else//hibrid
        {
          ls_Model = wdt.Rows[ii]["OutDR_Name_X"].ToString();
        }
        wdt.Rows[ii]["ModelName"] = ls_Model;

        // The metric dimension string gets local group separators; the inch string is used as
        // stored.
        if(STC_GLB.Cnvrt_int(0,Utils._dtPrefernce.Rows[0]["Dimension"].ToString()) ==
           (int)Enum_DefOfPref_Of_Unit.Dimension_mm)//Metric
        {
          wdt.Rows[ii]["xWHD"] = Utils.ConvertLocalGroupSeparator(wdt.Rows[ii]["Dimention"].ToString());
        }
        else//Inch
        {
          wdt.Rows[ii]["xWHD"] = wdt.Rows[ii]["Dimention_inch"].ToString();
        }

        double wd_Data = STC_GLB.Cnvrt_Double(wdt.Rows[ii]["Weight"].ToString());
        wdt.Rows[ii]["xWeight"] = CnvertActWeight(wd_Data);

        //ML確認
        string[] wssRatCHMCA = new string[] { "","" };
        // In ML, hr flags 2 and 3 take rated MCA from the indoor table; other outdoors take it by
        // model.
        int memberHrFlag = clsDBAccess.get_HrFlag_M_OutdrType(wdt.Rows[ii], pdt_Outr);
        if(Utils._Series == enm_Series.ML.ToString())
        {
          if(memberHrFlag == 2 || memberHrFlag == 3)
          {
            wssRatCHMCA = clsDBAccess.Get_Outroor_Rated_CHMCA_ML(wdt.Rows[ii], pdtInnr);
          }
          else
          {
            wssRatCHMCA = clsDBAccess.Get_Outroor_Rated_CHMCA(wdt.Rows[ii]["Outdr_Model"].ToString());
          }
        }
        else
        {
          wssRatCHMCA = clsDBAccess.Get_Outroor_Rated_CHMCA(wdt.Rows[ii]["Outdr_Model"].ToString());
        }
        wdt.Rows[ii]["Rated_CMCA"] = wssRatCHMCA[0];
        wdt.Rows[ii]["Rated_HMCA"] = wssRatCHMCA[1];

        string[] ssRptCapa = new string[] { "","" };
        ssRptCapa = clsDBAccess.Get_Outroor_Rated_ReportCapa(wdt.Rows[ii]);
        wdt.Rows[ii]["RptC_Capa"] = ssRptCapa[0];
        wdt.Rows[ii]["RptH_Capa"] = ssRptCapa[1];

        //*** Data per model clearly ***

        wdt.Rows[ii]["xPicture"] = null;

        // wd_Data is reset so weight from the first pass is not reused in the combination branch.
        wd_Data = 0;

        // Conpo_No "0" rows get efficiency, summed MCA/weight/refrigerant, a picture and possibly
        // MFA. Other rows only get MFA, refrigerant and the default picture.
        if(wdt.Rows[ii]["Conpo_No"].ToString() == "0")
        {
          string ls_Picture = "";
          int wiC;

          if(ps_Series == enm_Series.ML.ToString())
          {
            // step-1 combination-No추출
            int wiCombinationNo = get_CombinationNoFromp_OutrML(pdt_Outr,wdt.Rows[ii]);

            // step-2 T패턴-No추출 
            DataTable wdt_Indr = clsDBAccess.Get_Connected_IndoorUnit(0,wdt.Rows[ii]["Outdr_Index"].ToString());
            // Pattern numbers are taken for cooling (kind 0) and heating (kind 1), using the
            // indoor units connected to this outdoor.
            int wiPatternNoTC = clsDBAccess.Get_PatternNo_ML(0,wdt.Rows[ii]["OutDR_Model"].ToString(),wdt_Indr);
            int wiPatternNoHC = clsDBAccess.Get_PatternNo_ML(1,wdt.Rows[ii]["OutDR_Model"].ToString(),wdt_Indr);

            // step-3 EER 추출
            string[] wss_EER = get_EERCOP_ML(0,wdt.Rows[ii]["OutDR_Model"].ToString(),
                              wiCombinationNo,wiPatternNoTC,wiPatternNoHC);

            wdt.Rows[ii]["xEER"] = wss_EER[0];
            wdt.Rows[ii]["xEER2"] = wss_EER[1];

            // step-3 COP 추출
            string[] wss_COP = get_EERCOP_ML(1,wdt.Rows[ii]["OutDR_Model"].ToString(),
                              wiCombinationNo,wiPatternNoTC,wiPatternNoHC);

            wdt.Rows[ii]["xCOP"] = wss_COP[0];
            wdt.Rows[ii]["xCOP2"] = wss_COP[1];
          }
          else
          {
            //EER
            wdt.Rows[ii]["xEER"] = wdt.Rows[ii]["EER"].ToString();
            wdt.Rows[ii]["xEER2"] = wdt.Rows[ii]["EER2"].ToString();

            //COP
            wdt.Rows[ii]["xCOP"] = wdt.Rows[ii]["COP"].ToString();
            wdt.Rows[ii]["xCOP2"] = wdt.Rows[ii]["COP2"].ToString();
          }

          //MCA & 重量 & 冷媒封入量　総和
          if(Utils._Series == enm_Series.SN.ToString())
          {
            // SN reads a single spec row by numeric model; other series read summed totals by
            // model name.
            DataTable wdtC = STC_GLB.mgo_Dba.Get_OutdoorSpec(STC_GLB.Cnvrt_int(0,wdt.Rows[ii]["OutDR_Model"].ToString()));
            if(wdtC.Rows.Count > 0)
            {
              double wd_MCA = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["MCA"].ToString());
              wdt.Rows[ii]["xMCA"] = (Utils.RoundNumber(wd_MCA,1)).ToString();
              wd_Data = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["Weight"].ToString());
              wdt.Rows[ii]["xWeight"] = CnvertActWeight(wd_Data);
              //冷媒量
              wd_MCA = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["Refrg_Fuct"].ToString());
              wdt.Rows[ii]["xRefrig"] = CnvertActWeight(wd_MCA);
            }
          }
          else
          {
            DataTable wdtC = STC_GLB.mgo_Dba.get_Outdoor_SumMCA(wdt.Rows[ii]["OutDR_Model"].ToString());
            if(wdtC.Rows.Count > 0)
            {
              double wd_MCA = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["Sum_MCA"].ToString());
              wdt.Rows[ii]["xMCA"] = (Utils.RoundNumber(wd_MCA,1)).ToString();
              wd_Data = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["Sum_Weight"].ToString());
              wdt.Rows[ii]["xWeight"] = CnvertActWeight(wd_Data);
              //冷媒量
              wd_MCA = STC_GLB.Cnvrt_Double(wdtC.Rows[0]["Sum_Refrg_Fuct"].ToString());
              wdt.Rows[ii]["xRefrig"] = CnvertActWeight(wd_MCA);
            }
          }

          //室外機上限MCA上限
          if(Utils._Series == enm_Series.ML.ToString() && clsDBAccess.get_HrFlag_M_OutdrType(pdt_Outr.Rows[ii]["Outdr_Type"].ToString()) == (int)enm_MemberHrFlag.MD)
          {
            int wiPercialFlg = STC_GLB.Cnvrt_int(0,pdt_Outr.Rows[ii]["PercialFlg"].ToString());
            if(wiPercialFlg > 0)
            {
              DataAccessIF_Class clsIF = new DataAccessIF_Class();
              wdt.Rows[ii]["xMCA"] = Utils.RoundNumber(STC_GLB.Cnvrt_Double(clsIF.Get_MCALimit(wiPercialFlg)),1).ToString();
            }
          }

          // An MCA of zero, or one that does not convert, is shown as empty (DBNull).
          if(STC_GLB.Cnvrt_Double(wdt.Rows[ii]["xMCA"].ToString()) == 0)
          {
            wdt.Rows[ii]["xMCA"] = DBNull.Value;
          }

          //写真パス
          ls_Picture = wdt.Rows[ii]["Pict_FileName"].ToString();

          if(ls_Picture != "")
          {
            CommonModule clsMs_ = new CommonModule();

            wdt.Rows[ii]["xPicture"] = clsMs_.get_OutdoorPictureImage(ls_Picture);
          }

          wiC = STC_GLB.mgo_Dba.Get_OutdoorCombineNos(wdt.Rows[ii]["OutDR_Model"].ToString());

          // MFA is filled only when the combine count is 0 or 1. The project power value overrides
          // the row's MFA when it is not empty.
          if(wiC >= 0 && wiC <= 1)
          {
            wdt.Rows[ii]["xMFA"] = wdt.Rows[ii]["MFA"].ToString();

            string wssMFA = clsDBAccess.Get_PjctPower_MFA(wdt.Rows[ii]["Outdr_Index"].ToString(),
                            wdt.Rows[ii]["Outdr_Model"].ToString(),ps_Series);
            if(wssMFA != "")
            {
              wdt.Rows[ii]["xMFA"] = wssMFA;
            }
          }
        }
        else
        {
          //MFA
          wdt.Rows[ii]["xMFA"] = wdt.Rows[ii]["MFA"].ToString();

          string wssMFA = clsDBAccess.Get_PjctPower_MFA(wdt.Rows[ii]["Outdr_Index"].ToString(),wdt.Rows[ii]["Outdr_Model"].ToString(),ps_Series);
          if(wssMFA != "")
          {
            wdt.Rows[ii]["xMFA"] = wssMFA;
          }

          //冷媒量
          double wd_Refrig = STC_GLB.Cnvrt_Double(wdt.Rows[ii]["Refrg_Fuct"].ToString());
          wdt.Rows[ii]["xRefrig"] = CnvertActWeight(wd_Refrig);

          //写真パス
          CommonModule clsMs = new CommonModule();
          wdt.Rows[ii]["xPicture"] = clsMs.get_OutdoorPictureImage("no_outdoor.png");
        }

        //暖房専用時の案件事故対処
        Clear_HeatingData_CoolingOnlyOutdoor(wdt.Rows[ii],pdt_Outr,ps_Series);
      }

      return wdt;
    }

    /// <summary>
    /// Finds the pdt_Outr row with the same Outdr_Index, using an unquoted numeric filter. If its
    /// outdoor type's CHFlag equals H, the heating capacity, temperature, actual capacity, COP and
    /// rated heating MCA are set to DBNull.
    /// </summary>
    private void Clear_HeatingData_CoolingOnlyOutdoor(DataRow pdtR_TIndr,DataTable pdt_Outr,string ps_Series)
    {
      DataAccess_Class clsDBAccess = new DataAccess_Class();

      DataView wdv = new DataView(pdt_Outr);
      wdv.RowFilter = string.Format("Outdr_Index = {0}",pdtR_TIndr["Outdr_Index"].ToString());

      if(wdv.Count > 0)
      {
        if(clsDBAccess.Get_OutdoorType_CHFlag(wdv[0]["Outdr_Type"].ToString()) ==
          (int)enm_OutdoorCapa_CHFlag.H)
        {
          pdtR_TIndr["RptH_Capa"] = DBNull.Value;
          pdtR_TIndr["Temp_H"] = DBNull.Value;
          pdtR_TIndr["ActCapa_H"] = DBNull.Value;

          //COPが計算される原因は特定不可
          pdtR_TIndr["xCOP"] = DBNull.Value;
          pdtR_TIndr["xCOP2"] = DBNull.Value;

          //室外機が持っているデータは使用しない
          pdtR_TIndr["Rated_HMCA"] = DBNull.Value;
        }
      }
    }

    /// <summary>
    /// Returns the Position of the first pdt_Outr row matching both Outdr_Index and Series, or 0
    /// when none match.
    /// </summary>
    private int get_CombinationNoFromp_OutrML(DataTable pdt_Outr,DataRow pdt_Row)
    {
      int wiCombinationNo = 0;

      foreach(DataRow wdt_R in pdt_Outr.Rows)
      {
        if(wdt_R["Outdr_Index"].ToString() == pdt_Row["Outdr_Index"].ToString() &&
          wdt_R["Series"].ToString() == pdt_Row["Series"].ToString())
        {
          wiCombinationNo = STC_GLB.Cnvrt_int(0,wdt_R["Position"].ToString());
          break;
        }
      }

      return wiCombinationNo;
    }

    /// <summary>
    /// Kind 0 reads EER and EER2 from the cooling table using the cooling pattern number. Any other
    /// kind reads COP and COP2 from the heating table using the heating pattern number. Both values
    /// stay "" when no row is found.
    /// </summary>
    private string[] get_EERCOP_ML(int pi_kind,string ps_OutDR_Model,int pi_CombinationNo,int pi_PatterNoTC,int pi_PatterNoHC)
    {
      string[] wss_Val = new string[] { "","" };
      DataTable wdt;

      switch(pi_kind)
      {
        case 0: //EER
          {
            wdt = STC_GLB.mgo_Dba.get_M_Indoor_TCCapa_ML(ps_OutDR_Model,pi_CombinationNo,pi_PatterNoTC);
            if(wdt != null && wdt.Rows.Count > 0)
            {
              wss_Val[0] = wdt.Rows[0]["EER"].ToString();
              wss_Val[1] = wdt.Rows[0]["EER2"].ToString();
            }
            break;
          }
        default: // COP
          {
            wdt = STC_GLB.mgo_Dba.get_M_Indoor_HCCapa_ML(ps_OutDR_Model,pi_CombinationNo,pi_PatterNoHC);

            if(wdt != null && wdt.Rows.Count > 0)
            {
              wss_Val[0] = wdt.Rows[0]["COP"].ToString();
              wss_Val[1] = wdt.Rows[0]["COP2"].ToString();
            }

            break;
          }
      }

      return wss_Val;
    }
    #endregion

    /// <summary>
    /// Fills a DX kit row's display columns. The type label is language 215, or language 928 for
    /// INDR_Type "30002". Airflow, static pressure and sound are shown as "low-high", and
    /// dimensions as H x W x L, each converted to the preferred units.
    /// </summary>
    public void DXKit_Convertion_Unit(DataRow pdtR)
    {
      pdtR["type"] = STC_GLB.mgo_Dba.Get_Language(215);
      if(pdtR["INDR_Type"].ToString() == "30002")
      {
        pdtR["type"] = STC_GLB.mgo_Dba.Get_Language(928);
      }

      pdtR["xC_Capa"] = CnvertActCapacity(STC_GLB.Cnvrt_Double(pdtR["C_Capa"].ToString()));
      pdtR["xSC_Capa"] = CnvertActCapacity(STC_GLB.Cnvrt_Double(pdtR["SC_Capa"].ToString()));
      pdtR["xH_Capa"] = CnvertActCapacity(STC_GLB.Cnvrt_Double(pdtR["H_Capa"].ToString()));

      string ls_High = CnvertActFlow(STC_GLB.Cnvrt_Double(pdtR["FanAirFlow_H"].ToString()));
      string ls_Low = CnvertActFlow(STC_GLB.Cnvrt_Double(pdtR["FanAirFlow_L"].ToString()));
      pdtR["xFanAirFlow"] = ls_Low + "-" + ls_High;

      ls_High = CnvertActPressure(STC_GLB.Cnvrt_Double(pdtR["Sp_High"].ToString()));
      ls_Low = CnvertActPressure(STC_GLB.Cnvrt_Double(pdtR["Sp_Low"].ToString()));
      pdtR["xSp"] = ls_Low + "-" + ls_High;

      // The sound levels have one unit only, so they are formatted without any conversion.
      ls_High = format_Sound(pdtR["Sound_H"].ToString());
      ls_Low = format_Sound(pdtR["Sound_L"].ToString());
      pdtR["xSound"] = ls_Low + "-" + ls_High;

      string ls_Len = CnvertActDimension(pdtR["Dimention_L"].ToString());
      string ls_Wid = CnvertActDimension(pdtR["Dimention_W"].ToString());
      string ls_Hgt = CnvertActDimension(pdtR["Dimention_H"].ToString());
      pdtR["xDimention"] = ls_Hgt + "x" + ls_Wid + "x" + ls_Len;

      pdtR["xWeight"] = CnvertActWeight(STC_GLB.Cnvrt_Double(pdtR["Weight"].ToString()));
    }

    /// <summary>
    /// Adds a fixed prefix and writes to the log. Any exception from logging is swallowed, so
    /// logging never breaks the caller.
    /// </summary>
    private void SubMessageOut(int pi_Level,string ps_Message)
    {
      try
      {
        string wsString = "[Outdoor Capa Class]：" + ps_Message;
        STC_LOG.SubMessageOut(pi_Level,wsString);
      }
      catch
      {

      }
    }
  }
}

/*
 * Reads coordinates and counts from the layout tables returned by get_T_DXF and get_T_DXF_New, and
 * appends fixed images and note text to an RTF report file. It also builds one specification
 * document. It collects spec files named after each listed material model, copies them into a
 * local work folder, and merges them into a single PDF or Word file. Image output relies on the
 * shared rich text box g_RichTxBox3 and the clipboard, so those methods clear the box first and
 * empty the clipboard after pasting. The merge helpers report per-file progress through a
 * WordClass.del callback.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using iTextSharp.text;
using NewVRF;
using NewVRF.Modure;
using ReportVRF;

namespace ReportVRF
{
	internal partial class WordClass
	{
		/// <summary>
		/// Reads the get_T_DXF table (flag 1) and takes the first row with ItemKind 6 or 11 and
		/// Param1 1. pi_Kind 1 reads PosX_2 and any other value reads PosX_1. Returns 0 when the
		/// table is empty or no row matches.
		/// </summary>
		private int get_WiredIndoor_DXFPosX(int pi_Kind, string ps_Series, string ps_Outdr_Index)
		{
			int result = 0;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 1);
			if (dataTable.Rows.Count > 0)
			{
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = "( ItemKind = 6 Or ItemKind = 11 ) And Param1 = 1";
				if (dataView.Count > 0)
				{
					if (pi_Kind == 1)
					{
						result = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosX_2"].ToString());
					}
					else
					{
						result = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosX_1"].ToString());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Same lookup as get_WiredIndoor_DXFPosX, but for rows with ItemKind 6 and Param1 11. The
		/// no-match default is -99 rather than 0.
		/// </summary>
		private int get_BranchBox_WiringPosX(int pi_Kind, string ps_Series, string ps_Outdr_Index)
		{
			int result = -99;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 1);
			if (dataTable.Rows.Count > 0)
			{
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = "ItemKind = 6 And Param1 = 11";
				if (dataView.Count > 0)
				{
					if (pi_Kind == 1)
					{
						result = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosX_2"].ToString());
					}
					else
					{
						result = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosX_1"].ToString());
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Counts rows with ItemKind 6 and Param1 12 in the get_T_DXF table (flag 0). Returns 0 for
		/// an empty table.
		/// </summary>
		private int get_PipingBranchBox_Nos(string ps_Series, string ps_Outdr_Index)
		{
			int result = 0;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF(ps_Outdr_Index, ps_Series, 0);
			if (dataTable.Rows.Count > 0)
			{
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = "ItemKind = 6 And Param1 = 12";
				result = dataView.Count;
			}
			return result;
		}

		/// <summary>
		/// Uses the first get_T_DXF_New row with ItemKind 2, Param1 10 and Param3 equal to
		/// pi_OdrIdx, and returns 0 when there is none. pi_Kind 1 gives PosY_1, 2 gives PosY_3, and
		/// anything else gives their integer mean.
		/// </summary>
		private int get_NetwrkUnitPosY(int pi_Kind, string ps_Series, string ps_Outdr_Index, int pi_OdrIdx)
		{
			int result = 0;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF_New(ps_Outdr_Index, ps_Series, 0);
			if (dataTable.Rows.Count > 0)
			{
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = string.Format("ItemKind = 2 And Param1 = 10 And Param3 = {0}", pi_OdrIdx);
				if (dataView.Count > 0)
				{
					int num = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosY_1"].ToString());
					int num2 = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[0]["PosY_3"].ToString());
					if (pi_Kind == 1)
					{
						result = num;
					}
					else if (pi_Kind == 2)
					{
						result = num2;
					}
					else
					{
						// Integer division truncates: PosY_1 501 and PosY_3 300 give 400, not
						// 400.5.
						result = (num + num2) / 2;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Snaps pi_PosDnY to the bottom edge of a band from rows with ItemKind 2 or 11 and Param1
		/// 1, walked from the highest PosY_1 down. A value inside a band [PosY_3, PosY_1) returns
		/// that band's PosY_3. A value in the gap above a band and below the previous band's bottom
		/// returns that previous bottom. With bands 1000..800 and 600..400, input 900 gives 800,
		/// 700 gives 800, and 300 matches nothing and gives 0.
		/// </summary>
		private int get_RbMulch_PosDnY(string ps_Series, string ps_Outdr_Index, int pi_PosDnY)
		{
			int result = 0;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF_New(ps_Outdr_Index, ps_Series, 0);
			if (dataTable.Rows.Count > 0)
			{
				// Holds the previous band's bottom; it starts at 0, so the gap test cannot match
				// on the first band for positive inputs.
				int num = 0;
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = " (ItemKind = 2 or ItemKind = 11) And Param1 = 1";
				dataView.Sort = "PosY_1 Desc";
				for (int i = 0; i < dataView.Count; i++)
				{
					int num2 = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["PosY_1"].ToString());
					int num3 = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataView[i]["PosY_3"].ToString());
					if (pi_PosDnY < num2 && pi_PosDnY >= num3)
					{
						result = num3;
						break;
					}
					if (pi_PosDnY > num2 && pi_PosDnY < num)
					{
						result = num;
						break;
					}
					
					// Remember this band's bottom for the gap test against the next, lower band.
					num = num3;
				}
			}
			return result;
		}

		/// <summary>
		/// Counts rows with ItemKind 6 and Param1 1 in the get_T_DXF_New table (flag 1). Returns 0
		/// when the table is empty.
		/// </summary>
		private int get_IndoorNos_DXFNew_ML(string ps_Series, string ps_Outdr_Index)
		{
			int result = 0;
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.get_T_DXF_New(ps_Outdr_Index, ps_Series, 1);
			if (dataTable.Rows.Count > 0)
			{
				DataView dataView = new DataView(dataTable);
				dataView.RowFilter = "ItemKind = 6 And Param1 = 1 ";
				result = dataView.Count;
			}
			return result;
		}

		/// <summary>
		/// Returns the first row with Param1 20, or null. Note the cross-over: Param2 is matched
		/// against pi_ppidx and Param3 against pi_IndrOrdr.
		/// </summary>
		private DataRow get_WiringLine_DXF(DataTable pdt_WiringDXFNew, int pi_IndrOrdr, int pi_ppidx)
		{
			DataView dataView = new DataView(pdt_WiringDXFNew);
			dataView.RowFilter = string.Format("Param1 = 20 And Param2 = {0} And Param3 = {1}", pi_ppidx, pi_IndrOrdr);
			if (dataView.Count > 0)
			{
				return dataView[0].Row;
			}
			return null;
		}

		/// <summary>
		/// Appends the rise note image from StartupPath/Image/&lt;district&gt;/outdoor to the RTF
		/// file ps_FlName. Nothing is written when the image file is absent. Failures are reported
		/// through SubMessageOut instead of being thrown.
		/// </summary>
		private void Output_RiseInformation_rtf(string ps_FlName)
		{
			string filename = "VRF_Rise_Note.png";
			string currentDistrictCD = this.CM.currentDistrictCD;
			string filename2 = Utils.PathCombine(new string[] 
				{
					System.Windows.Forms.Application.StartupPath, "Image", currentDistrictCD, "outdoor", filename					
				});
			if (File.Exists(filename2))
			{
				// Empty the shared box and its undo buffer so nothing from earlier output sits
				// beside the pasted image.
				this.g_RichTxBox3.Clear();
				this.g_RichTxBox3.ClearUndo();
				Bitmap image = new Bitmap(filename2);
				var oldPath = filename2;
				try
				{
					// The paste goes through the clipboard. It runs only if the box accepts bitmap
					// data, and the clipboard is emptied straight after.
					this._RTF.SetClipboard(image);
					var richClipboardFormatPng = DataFormats.GetFormat(DataFormats.Bitmap);
					if (g_RichTxBox3.CanPaste(richClipboardFormatPng))
					{
						g_RichTxBox3.Paste();
					}
					this._RTF.SetClipboard(null);
					// Each string yielded by GetGraphic_Large (mode 1) is appended to ps_FlName in
					// order.
					foreach (string rstStr in this._RTF.GetGraphic_Large(1, this.g_RichTxBox3, image))
					{
						this._RTF.SaveRtf(rstStr, ps_FlName, true);
					}
				}
				catch (Exception ex)
				{
					var str = "Piping Diagram : " + oldPath + ",  " + ex.Message;
					SubMessageOut(1, str);
				}
				// Dispose sits after the catch so the Bitmap, which keeps its source file locked
				// while alive, is released whether or not the paste failed.
				image.Dispose();
			}
		}

		/// <summary>
		/// Same flow as Output_RiseInformation_rtf, using the installation limitation image and its
		/// own error prefix.
		/// </summary>
		private void Output_InstlstionLimitation_rtf(string ps_FlName)
		{
			string filename = "J4L_Inst_limit_FR.png";
			string currentDistrictCD = this.CM.currentDistrictCD;
			string filename2 = Utils.PathCombine(new string[]
				{
					System.Windows.Forms.Application.StartupPath, "Image", currentDistrictCD, "outdoor", filename
				});
			if (File.Exists(filename2))
			{
				this.g_RichTxBox3.Clear();
				this.g_RichTxBox3.ClearUndo();
				Bitmap image = new Bitmap(filename2);
				var oldPath = filename2;
				try
				{
					this._RTF.SetClipboard(image);
					var richClipboardFormatPng = DataFormats.GetFormat(DataFormats.Bitmap);
					if (g_RichTxBox3.CanPaste(richClipboardFormatPng))
					{
						g_RichTxBox3.Paste();
					}
					this._RTF.SetClipboard(null);
					foreach (string rstStr in this._RTF.GetGraphic_Large(1, this.g_RichTxBox3, image))
					{
						this._RTF.SaveRtf(rstStr, ps_FlName, true);
					}
				}
				catch (Exception ex)
				{
					var str = "Instlation Limitation Error : " + oldPath + ",  " + ex.Message;
					SubMessageOut(1, str);
				}
				image.Dispose();
			}
		}
		/// <summary>
		/// Only series M2ML produces output. The image name comes from Graph_FileName in the
		/// outdoor spec row of the numeric model. The method returns silently when the spec row or
		/// the file name is missing.
		/// </summary>
		private void Output_AHUGraph_rtf(string ps_FlName, string ps_Series, string ps_Outdr_Model)
		{
			if (ps_Series != enm_Series.M2ML.ToString())
			{
				return;
			}
			int outdr_Model = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_Outdr_Model);
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(outdr_Model);
			if (dataTable.Rows.Count == 0)
			{
				return;
			}
			string text = dataTable.Rows[0]["Graph_FileName"].ToString();
			if (text == "")
			{
				return;
			}
			string currentDistrictCD = this.CM.currentDistrictCD;
			string filename2 = Utils.PathCombine(new string[]
				{
					System.Windows.Forms.Application.StartupPath, "Image", currentDistrictCD, "outdoor", text
				}); 
			if (File.Exists(filename2))
			{
				this.g_RichTxBox3.Clear();
				this.g_RichTxBox3.ClearUndo();
				Bitmap image = new Bitmap(filename2);
				var oldPath = filename2;
				try
				{
					// Unlike the two methods above, this one uses the Windows Forms Clipboard
					// directly and requests GetGraphic_Large mode 2.
					Clipboard.SetDataObject(image);
					var richClipboardFormatPng = DataFormats.GetFormat(DataFormats.Bitmap);
					if (g_RichTxBox3.CanPaste(richClipboardFormatPng))
					{
						g_RichTxBox3.Paste();
					}
					Clipboard.Clear();
					foreach (string rstStr in this._RTF.GetGraphic_Large(2, this.g_RichTxBox3, image))
					{
						this._RTF.SaveRtf(rstStr, ps_FlName, true);
					}
				}
				catch (Exception ex)
				{
					var str = "Instlation Limitation Error : " + oldPath + ",  " + ex.Message;
					SubMessageOut(1, str);
				}
				image.Dispose();
				// Two blank lines follow the graph whenever the image file exists, even if the
				// paste step failed.
				string rstStr2 = this._RTF.RTF_BlankLine2;
				rstStr2 += this._RTF.RTF_BlankLine2;
				this._RTF.SaveRtf(rstStr2, ps_FlName, true);
			}
		}

		/// <summary>
		/// Fills a new int DispOrder column from get_OutdrDispOrderFrom_wdtOutdoor for each row,
		/// keyed by that row's Outdr_Index and Series. This runs only when CheckColumnExist returns
		/// false for Outdr_Index and Series and true for DispOrder. The result is true when
		/// CheckColumnExist reports false for DispOrder afterwards.
		/// </summary>
		private bool Add_DataOrder2Datatable(DataTable pdtTbl)
		{
			bool result = false;
			if (!this.CheckColumnExist(pdtTbl, "Outdr_Index") && !this.CheckColumnExist(pdtTbl, "Series") && this.CheckColumnExist(pdtTbl, "DispOrder"))
			{
				pdtTbl.Columns.Add("DispOrder", typeof(int));
				for (int i = 0; i < pdtTbl.Rows.Count; i++)
				{
					string pi_odrindex = pdtTbl.Rows[i]["Outdr_Index"].ToString();
					string ps_serchar = pdtTbl.Rows[i]["Series"].ToString();
					pdtTbl.Rows[i]["DispOrder"] = this.get_OutdrDispOrderFrom_wdtOutdoor(pi_odrindex, ps_serchar);
				}
			}
			if (!this.CheckColumnExist(pdtTbl, "DispOrder"))
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Deletes from _dt every row whose Series and key match an unselected row of series _ser
		/// in _pdt. The key is INDR_Index when _pdt has that column, otherwise Outdr_Index. Null
		/// tables leave everything unchanged.
		/// </summary>
		private void ToPartOut(DataTable _dt, DataTable _pdt, enm_Series _ser = enm_Series.M2_Normal)
		{
			if (_dt == null || _pdt == null)
			{
				return;
			}
			string str = _pdt.Columns.Contains("INDR_Index") ? "INDR_Index" : "Outdr_Index";
			try
			{
				// The series name is passed through StringAdd before going into the Select filter,
				// and false formats as False in the expression.
				foreach (DataRow _dr in _pdt.Select(string.Format("Series = {0} and select = {1}", NewVRF.Utils.StringAdd(_ser.ToString()), false)))
				{
					foreach (DataRow dataRow in _dt.Rows)
					{
						// Rows already deleted are skipped, because reading a field of a Deleted
						// row throws.
						if (dataRow.RowState != DataRowState.Deleted && dataRow["Series"].ToString() == _dr["Series"].ToString() && dataRow[str].ToString() == _dr[str].ToString())
						{
							dataRow.Delete();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("ToPartOut: {0}", ex.Message);
				_dt.AcceptChanges();
				return;
			}
			// Deletions are committed here, and in the catch when an exception occurred.
			_dt.AcceptChanges();
		}

		/// <summary>
		/// Builds the combined spec file. The spec folder comes from the SpecsFolder preference and
		/// defaults to Specs, which GetFullPath resolves against the current directory. For every
		/// series, non-excluded material models are matched to spec files. The matches are copied
		/// into the work folder and merged, giving PDF when any file is PDF and Word otherwise.
		/// </summary>
		public void outputSpecs(string ps_outFilename)
		{
			DataView dataView = new DataView();
			string keyword = "";
			string text = "";
			string text2 = NewVRF.Utils._dtPrefernce.Rows[0]["SpecsFolder"].ToString();
			if (text2 == "")
			{
				text2 = "Specs";
			}
			text2 = Path.GetFullPath(text2);
			if (!Directory.Exists(text2))
			{
				MessageBox.Show("Specification output Failed: The specified folder doesn't exist.");
				return;
			}
			InitializeProgressBar();
			// Points the connection at database kind 0 before the spec lookups when another kind
			// is current.
			if (this.gi_CrntMdb != 0)
			{
				this.CM.ChangeConnectMDB(0);
			}
			// The Brand preference is an offset into the combine-name row: brand 2 reads column
			// 11, via index + 9 below.
			int index = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, NewVRF.Utils._dtPrefernce.Rows[0]["Brand"].ToString());
			DirectoryInfo dirinfo = new DirectoryInfo(text2);
			List<string> list = new List<string>();
			foreach (string text3 in Enum.GetNames(typeof(enm_Series)))
			{
				dataView = new DataView(this.g_wdtMaterial);
				// Material kinds 5, 11 and 16 are left out, and the sort fixes the page order of
				// the final document.
				dataView.RowFilter = "Series = " + NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.StringAdd(text3) + " AND Material_Kind <> 5 And Material_Kind <> 11 And Material_Kind <> 16";
				dataView.Sort = "MaterialOrder, DispOrder, ModelCD";
				if (dataView.Count != 0)
				{
					for (int j = 0; j < dataView.Count; j++)
					{
						keyword = dataView[j]["xModel"].ToString();
						text = this.getFilenameOf(keyword, dirinfo, true);
						if (text != null)
						{
							list.Add(text);
						}
						else if ((dataView[j]["Series"].ToString() == enm_Series.M2_Normal.ToString() && dataView[j]["Material_Kind"].ToString() == enm_MaterialKind.二連Out盤Chase1ユニットタイプ.ToString("d")))
						{
							DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec_Model(keyword);
							if (dataTable.Rows.Count != 0)
							{
								DataTable dataTable2 = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorCombineName(dataTable.Rows[0]["OutDR_Model"].ToString());
								if (dataTable2.Rows.Count >= 2)
								{
									foreach (DataRow dataRow in dataTable2.Rows)
									{
										keyword = dataRow[index + 9].ToString();
										text = this.getFilenameOf(keyword, dirinfo, true);
										// Component files are added once each, even when two
										// combined units share a component.
										if (text != null && !this.isAlreadyExist(list, text))
										{
											list.Add(text);
										}
									}
								}
							}
						}
					}
				}
			}
			// The work folder lives under StartupPath. A null result means it neither existed nor
			// could be created.
			string text4 = this.makeLocalTempDir(this.gs_specWFldr);
			if (text4 == null)
			{
				MessageBox.Show("Specification output Failed: Can't Make Work Foler.");
				return;
			}
			WordClass.FileTypes fileTypes = WordClass.FileTypes.None;
			string text5;
			try
			{
				for (int k = 0; k < list.Count; k++)
				{
					string fileName = list[k];
					text5 = Path.Combine(text2, fileName);
					string text6 = Path.Combine(text4, fileName);
					// The copy is skipped when the spec folder is the work folder or the file is
					// already there, so an existing copy is reused as is.
					if (text5 != text6 && !File.Exists(text6))
					{
						File.Copy(text5, text6, true);
					}
					if (text6.ToLower().EndsWith(".doc"))
					{
						fileTypes |= WordClass.FileTypes.doc;
					}
					if (text6.ToLower().EndsWith(".docx"))
					{
						fileTypes |= WordClass.FileTypes.docx;
					}
					if (text6.ToLower().EndsWith(".pdf"))
					{
						fileTypes |= WordClass.FileTypes.pdf;
					}
					// From here the list holds work folder paths, so any conversion writes its
					// output next to the copy.
					list[k] = text6;
					IncreasePGB();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Specification output Failed - Copy File: " + ex.Message);
				Console.WriteLine("The process failed: {0}", ex.Message);
				return;
			}
			string ps_outFilename2 = ps_outFilename;
			text5 = this.g_wdtProject.Rows[0]["PRJ_Name"].ToString();
			if (text5 != "")
			{
				// The project name is inserted before the first underscore, so "Spec_List" with
				// project "A" becomes "Spec_A_List". ps_outFilename must contain an underscore
				// whenever a project name is set, because Insert throws for index -1.
				ps_outFilename2 = ps_outFilename2.Insert(ps_outFilename.IndexOf("_"), "_" + text5);
			}
			// One PDF among the inputs makes the whole output PDF, so each Word file is exported
			// to PDF first. Files that fail to convert are dropped. The loop runs backwards so
			// those removals do not shift indices still to be visited.
			if ((fileTypes & WordClass.FileTypes.pdf) > WordClass.FileTypes.None)
			{
				for (int l = list.Count - 1; l >= 0; l--)
				{
					if (list[l].ToLower().EndsWith(".doc") || list[l].ToLower().EndsWith(".docx"))
					{
						if (this.convertWord(list[l], true))
						{
							list[l] = Path.ChangeExtension(list[l].ToString(), ".pdf");
						}
						else
						{
							list.Remove(list[l]);
						}
					}
				}
				ps_outFilename2 += ".pdf";
				this.combinePdf(list, ps_outFilename2, new WordClass.del(this.doProg));
				return;
			}
			if ((fileTypes & (WordClass.FileTypes.doc | WordClass.FileTypes.docx)) > WordClass.FileTypes.None)
			{
				// .doc is chosen only when every input is .doc; any mix with .docx yields .docx.
				// An empty list sets no flag and writes nothing.
				if (fileTypes == WordClass.FileTypes.doc)
				{
					ps_outFilename2 += ".doc";
				}
				else
				{
					ps_outFilename2 += ".docx";
				}
				this.combineWord(list, ps_outFilename2, new WordClass.del(this.doProg));
			}
		}

		/// <summary>
		/// Progress callback handed to the merge helpers, called once per merged file.
		/// </summary>
		private void doProg()
		{
			IncreasePGB();
		}

		/// <summary>
		/// Opens a Word file through Word automation. With pb_pdf it exports a PDF beside the file;
		/// otherwise it saves a .docx copy in Word 2010 compatibility mode. It returns false
		/// without starting Word when the extension is not .doc or .docx, when the file is missing,
		/// or when a .docx is given without pb_pdf.
		/// </summary>
		public bool convertWord(string ps_path, bool pb_pdf = false)
		{
			bool result = false;
			if (!ps_path.ToLower().EndsWith(".doc") && !ps_path.ToLower().EndsWith(".docx"))
			{
				return result;
			}
			if (ps_path.ToLower().EndsWith(".docx") && !pb_pdf)
			{
				return result;
			}
			if (!File.Exists(ps_path))
			{
				return result;
			}
			Microsoft.Office.Interop.Word.Application application = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
			Microsoft.Office.Interop.Word.Document document;
			try
			{
				Documents documents = application.Documents;
				object filename = ps_path;
				document = documents.Open(ref filename);
				if (!pb_pdf)
				{
					document.SaveAs2(Path.ChangeExtension(ps_path, ".docx"), WdSaveFormat.wdFormatXMLDocument, CompatibilityMode: WdCompatibilityMode.wdWord2010);
				}
				else
				{
					document.ExportAsFixedFormat(Path.ChangeExtension(ps_path, ".pdf"), WdExportFormat.wdExportFormatPDF, false, WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange.wdExportAllDocument, 1, 1, WdExportItem.wdExportDocumentContent, false, true, WdExportCreateBookmarks.wdExportCreateNoBookmarks, true, true, false, Type.Missing);
				}
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Specification output Failed - Convert Word: " + ex.Message);
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			finally
			{
				// Word is quit in finally so a failed open or export does not leave the started
				// instance running.
				application.Quit();
			}
			return result;
		}

		/// <summary>
		/// Swaps the extension only when the lower-cased path ends with ps_orgExt, so ps_orgExt
		/// must be given in lower case to ever match.
		/// </summary>
		private string changeExt(string ps_filePath, string ps_orgExt, string ps_newExt)
		{
			if (!ps_filePath.ToLower().EndsWith(ps_orgExt))
			{
				return ps_filePath;
			}
			return Path.ChangeExtension(ps_filePath, ps_newExt);
		}

		/// <summary>
		/// Merges Word files in list order into ps_outFilename. The new document is created from
		/// the first file as its template, and each remaining file is appended after a next-page
		/// section break. An empty list returns false before Word starts.
		/// </summary>
		private bool combineWord(List<string> p_files, string ps_outFilename, WordClass.del p_prog = null)
		{
			object filename = ps_outFilename;
			bool result = false;
			if (p_files.Count == 0)
			{
				return result;
			}
			Microsoft.Office.Interop.Word.Application application = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
			Microsoft.Office.Interop.Word.Document document2;
			try
			{
				Documents documents = application.Documents;
				object template = p_files.First<string>();
				document2 = documents.Add(ref template);
				// Removes the first entry from the caller's list. Progress is therefore reported
				// once per appended file, not for the first file.
				p_files.RemoveAt(0);
				Selection selection = application.Selection;
				foreach (string fileName in p_files)
				{
					// Collapses the selection just before the document's final paragraph mark, so
					// each file lands at the end of the body.
					selection.SetRange((document2.Content.End - 1), (document2.Content.End - 1));
					object breakType = WdBreakType.wdSectionBreakNextPage;
					selection.InsertBreak(ref breakType);
					selection.InsertFile(fileName);
					if (p_prog != null)
					{
						p_prog();
					}
				}
				document2.SaveAs(ref filename);
				document2 = null;
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Specification output Failed - Combine Word: " + ex.Message);
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			finally
			{
				application.Quit();
			}
			return result;
		}

		/// <summary>
		/// Copies every page of each PDF, in list order, into ps_outFilePath, overwriting any
		/// existing file. Page numbers in PdfReader are 1-based, hence the loop from 1 to
		/// NumberOfPages. Closing pdfCopy in finally completes the output file.
		/// </summary>
		private bool combinePdf(List<string> p_files, string ps_outFilePath, WordClass.del p_prog = null)
		{
			bool result = false;
			iTextSharp.text.Document document = null;
			PdfCopy pdfCopy = null;
			try
			{
				document = new iTextSharp.text.Document();
				pdfCopy = new PdfCopy(document, new FileStream(ps_outFilePath, FileMode.Create));
				document.Open();
				document.AddCreator("DesignSimulator");
				p_files.ForEach(delegate(string s_file)
				{
					PdfReader reader2 = new PdfReader(s_file);
					int numberOfPages = reader2.NumberOfPages;
					for (int i = 1; i <= numberOfPages; i++)
					{
						PdfImportedPage importedPage = pdfCopy.GetImportedPage(reader2, i);
						pdfCopy.AddPage(importedPage);
					}
					reader2.Close();
					if (p_prog != null)
					{
						p_prog();
					}
				});
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Specification output Failed - Combine PDF: " + ex.Message);
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			finally
			{
				if (pdfCopy != null)
				{
					pdfCopy.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Appends full paths matching the search pattern ps_keyword in ps_path to p_files. On
		/// failure it shows a message and returns false; any paths already appended stay in the
		/// list.
		/// </summary>
		private bool getFileListOf(string ps_keyword, string ps_path, ref List<string> p_files)
		{
			bool result = false;
			try
			{
				IEnumerable<string> enumerable = Directory.EnumerateFiles(ps_path, ps_keyword);
				foreach (string item in enumerable)
				{
					p_files.Add(item);
				}
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Specification output Failed - Get File List: " + ex.Message);
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Finds the spec file for a model within the top level of the directory and returns the
		/// bare file name or null. A name qualifies when its base name equals the lower-cased
		/// keyword or starts with keyword plus "_". With type check on, only doc, docx and pdf
		/// files count. For keyword abc, abc.pdf and abc_2.pdf qualify but abcd.pdf does not.
		/// </summary>
		private string getFilenameOf(string ps_keyword, DirectoryInfo p_dirinfo, bool pb_enableTypeCheck = false)
		{
			string result = null;
			if (p_dirinfo == null)
			{
				return result;
			}
			List<string> list = new List<string>();
			ps_keyword = ps_keyword.ToLower();
			IEnumerable<FileInfo> enumerable = p_dirinfo.EnumerateFiles(ps_keyword + "*", SearchOption.TopDirectoryOnly);
			foreach (FileInfo fileInfo in enumerable)
			{
				if (!pb_enableTypeCheck || this.isFileType(fileInfo.Name))
				{
					if (Path.GetFileNameWithoutExtension(fileInfo.Name).ToLower() == ps_keyword)
					{
						list.Add(fileInfo.Name);
					}
					else if (fileInfo.Name.ToLower().StartsWith(ps_keyword + "_"))
					{
						list.Add(fileInfo.Name);
					}
				}
			}
			result = this.getLatestFilename(list);
			return result;
		}

		/// <summary>
		/// Case-insensitive test for the doc, docx and pdf extensions used by the spec merge.
		/// </summary>
		private bool isFileType(string ps_filename)
		{
			if (ps_filename.ToLower().EndsWith(".doc"))
			{
				return true;
			}
			if (ps_filename.ToLower().EndsWith(".docx"))
			{
				return true;
			}
			return ps_filename.ToLower().EndsWith(".pdf");
		}

		/// <summary>
		/// Sorts the list in place with the default string comparison and returns the last name.
		/// Between abc_10.pdf and abc_2.pdf the pick is abc_2.pdf, because the comparison is
		/// character by character. Null or empty input gives null.
		/// </summary>
		private string getLatestFilename(List<string> p_files)
		{
			if (p_files == null)
			{
				return null;
			}
			if (p_files.Count == 0)
			{
				return null;
			}
			p_files.Sort();
			return p_files.Last<string>();
		}

		/// <summary>
		/// Exact, case-sensitive comparison against every entry; a null list counts as not present.
		/// </summary>
		private bool isAlreadyExist(List<string> p_list, string ps_item)
		{
			if (p_list == null)
			{
				return false;
			}
			foreach (string text in p_list)
			{
				if (text == ps_item)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the folder under StartupPath, creating it when absent. Returns null only when
		/// creation throws.
		/// </summary>
		private string makeLocalTempDir(string ps_FolderName)
		{
			string path = Path.Combine(System.Windows.Forms.Application.StartupPath, ps_FolderName);
			bool flag = false;
			try
			{
				if (Directory.Exists(path))
				{
					return path;
				}
				Directory.CreateDirectory(path);
				Console.WriteLine("The directory was created at {0}.", Directory.GetCreationTime(path));
				flag = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			if (flag)
			{
				return path;
			}
			return null;
		}

		/// <summary>
		/// Deletes the folder, recursively by default. It returns false and logs the message on any
		/// failure, without rethrowing.
		/// </summary>
		private bool deleteDir(string ps_Path, bool pb_rec = true)
		{
			bool result = false;
			try
			{
				Directory.Delete(ps_Path, pb_rec);
				result = true;
			}
			catch (Exception ex)
			{
				Console.WriteLine("The process failed: {0}", ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Loads the option table for the series and returns the result of Exsist_FreshAir_Kit on
		/// it with false.
		/// </summary>
		private string Check_FleshAir_Kit(string ps_Series)
		{
			var da = new NewVRF.Modure.DataAccessIF_Class();
			NewVRF.Modure.CF_Option cf_Option = new NewVRF.Modure.CF_Option();
			DataTable dataTable = da.Get_Option_frm_TOption(ps_Series);
			return cf_Option.Exsist_FreshAir_Kit(dataTable, false);
		}

		/// <summary>
		/// Returns Kind_Capa from the outdoor spec row of the numeric model, or 0 when no row
		/// exists.
		/// </summary>
		private int get_Kind_Capa(string ps_OutDR_Model)
		{
			int result = 0;
			int num = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, ps_OutDR_Model);
			DataTable dataTable = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_OutdoorSpec(num);
			if (dataTable.Rows.Count > 0)
			{
				result = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataTable.Rows[0]["Kind_Capa"].ToString());
			}
			return result;
		}

		/// <summary>
		/// Writes the remote controller notes once when any indoor row with an available series and
		/// Outdr_Index above 0 uses an RC1 or RC2 type for which Does_Disp_RCNotes holds. The scan
		/// stops at the first such row.
		/// </summary>
		private void Print_RCNote_Message(string ps_FlName)
		{
			bool flag = false;
			foreach (DataRow dataRow in this.g_wdtInnr.Rows)
			{
				bool flag2 = Is_Available_Series(dataRow["Series"].ToString());
				if (flag2)
				{
					int mdbKind = this.CM.Get_MDBKindFromSeries(dataRow["Series"].ToString());
					// Each available row switches the connection to its series' database kind and
					// records it in gi_CrntMdb. The connection is left on the last kind visited.
					this.gi_CrntMdb = this.CM.ChangeConnectMDB(mdbKind);
					int num = NewVRF.ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dataRow["Outdr_Index"].ToString());
					bool flag3 = num > 0;
					if (flag3)
					{
						bool flag4 = this.DA.Does_Disp_RCNotes(dataRow["RC1_Type"].ToString());
						if (flag4)
						{
							flag = true;
							break;
						}
						bool flag5 = this.DA.Does_Disp_RCNotes(dataRow["RC2_Type"].ToString());
						if (flag5)
						{
							flag = true;
							break;
						}
					}
				}
			}
			bool flag6 = flag;
			if (flag6)
			{
				int num2 = 3338;
				// Four entries, language ids 3338 to 3341. Each is preceded by a blank line and
				// converted through g_RichTxBox2 before being written with a trailing CRLF.
				for (int i = 0; i <= 3; i++)
				{
					string rstStr = this._RTF.RTF_BlankLine2;
					this._RTF.SaveRtf(rstStr, ps_FlName, true);
					string text = NewVRF.ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(num2);
					text = this._RTF.Convert_StringItem(text, this.g_RichTxBox2);
					rstStr = text + "\r\n";
					this._RTF.SaveRtf(rstStr, ps_FlName, true);
					num2++;
				}
			}
		}
	}
}

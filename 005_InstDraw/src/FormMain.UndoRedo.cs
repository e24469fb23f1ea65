/*
 * Undoes and redoes drawing items stored as rows of Utils._dt_D_DrawItem, using
 * Common.gi_UndoItemIndex[layer, floor] as a cursor. Undo normally works on the item at cursor − 1
 * and then moves the cursor down; Redo works on the item at the cursor and then moves it up.
 * Undoing sets an item's Delete state to UndoData and makes the previous version with the same
 * Kind and UndoLinkIndex live again (NomalData); Redo reverses both. On category tab 3, which
 * kinds qualify depends on RBtn_SelectedIndex and the outdoor series. Rotated base images are
 * handled by swapping files on disk. Floor tab changes, saving to the database and filling the
 * room grid sit alongside.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using Inst_Draw.Module;
using System.Drawing.Printing;
using System.Data;
using System.Xml.XPath;
using System.Drawing.Drawing2D;
namespace Inst_Draw
{
	/// <summary>
	/// FormMain の概要の説明です
	/// </summary>
	public partial class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tabs 0 to 3 share one path, and any other tab index does nothing. The loop rebuilds its
		/// view of live rows on every pass, because each pass may change Delete states or the
		/// cursor. It ends through return, break or a redraw. Example: with live items 5 to 9 and
		/// the cursor at 10, item 9 is undone and the cursor is left at 9. With the cursor at 5,
		/// next_idx 4 is below the smallest index and nothing happens.
		/// </summary>
		private void button_Undo_Click(object sender, System.EventArgs e)
		{
			try{
				var currentLayer = Inst_Draw.Module.Common.gi_LayerIdx;
				// Counts the items already undone in one click on tab 3. For the ML series with a
				// type other than 2, the loop redraws and stops once the count reaches 3, so up to
				// four items go per click. For other series it stops at the second item, when the
				// count has gone from 0 to 1.
				var redrawFlg = 0;

				switch(tabControl_Category.SelectedIndex)
				{
					case 0:	// 図面選択
					case 1:	// ラインテスト情報
					case 2:	// 配線情報
					case 3:  // 配管情報
					{
						Inst_Draw.Module.Common._DrawItem di_dmin = new Inst_Draw.Module.Common._DrawItem();
						Inst_Draw.Module.Common._DrawItem di_Undo = new Inst_Draw.Module.Common._DrawItem();
						while(true){
							DataView dv;
							dv = new DataView(Inst_Draw.Module.Utils._dt_D_DrawItem);
							string series;
							int seriestype;
							GetSelectOutdoor(out series, out seriestype);
							int type = get_HrFlag(series, seriestype);

							//安裝說明圖のとき
							string IntallStrFilter = "";
							// On tab 3 an extra clause is spliced between the floor and Delete
							// conditions. It lists line-test kinds and PIC rows with particular
							// UnitInfo1 values, chosen by RBtn_SelectedIndex and by whether the
							// series is ML with a type other than 2.
							if (tabControl_Category.SelectedIndex == 3) {
								if (Inst_Draw.Module.Common.RBtn_SelectedIndex == 1) {
									//アクセ冷媒配管　途中配管分岐
									if (series == enm_Series.ML.ToString() && type != 2) {
										IntallStrFilter = string.Format(" AND Kind={0} OR Kind={1} OR (Kind={2} AND (UnitInfo1={3} OR UnitInfo1={4} OR UnitInfo1={5}))", DrawKind.PIC_LineTestDrain, DrawKind.PIC_LineTestGas, DrawKind.PIC, 2, 3, 4);
									} else {
										IntallStrFilter = string.Format(" AND Kind={0} OR (Kind={1} AND UnitInfo1={2})", DrawKind.PIC_LineTestDrain, DrawKind.PIC, 2);
									}
								} else if ((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||
										(Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)) {
									//セパレート専用の配線長　・アクセ長
									if (series == enm_Series.ML.ToString() && type != 2) {
										IntallStrFilter = string.Format(" AND Kind={0} OR Kind={1} OR (Kind={2} AND (UnitInfo1={3} OR UnitInfo1={4} OR UnitInfo1={5}))", DrawKind.PIC_LineTestGas, DrawKind.PIC_LineTestDrain, DrawKind.PIC, 2, 3, 4);
									} else {
										IntallStrFilter = string.Format(" AND Kind={0} OR (Kind={1} AND UnitInfo1={2} OR UnitInfo1={3})", DrawKind.PIC_LineTestGas, DrawKind.PIC, 3, 4);
									}
								}
							}

							// Only live rows of the current layer and floor count. Sorting by
							// ItemIndex makes row 0 give the smallest index and, after re-sorting,
							// the largest. An empty view means nothing is left to undo.
							dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1}" + IntallStrFilter + " AND Delete={2}", Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, (int)enDelType.NomalData);
							dv.Sort = "ItemIndex ASC";
							if (dv.Count == 0){
								return;
							}

							// 最小IndexのDrawItemを取得
							DrawClass.get_ViewDrawItem(dv, 0, out di_dmin);
							if(di_dmin.Kind == DrawKind.NonKind){
								return;
							}
							// 最大IndexのDrawItemを取得
							dv.Sort = "ItemIndex DESC";
							Inst_Draw.Module.Common._DrawItem di_dmax = new Inst_Draw.Module.Common._DrawItem();
							DrawClass.get_ViewDrawItem(dv, 0, out di_dmax);
							if(di_dmax.Kind == DrawKind.NonKind){
								return;
							}
							// Undoのインデックスチェック
							if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer, Inst_Draw.Module.Common.Floor_SelectedIndex] < di_dmin.ItemIndex){
								return;
							}
							int next_idx = Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer, Inst_Draw.Module.Common.Floor_SelectedIndex] - 1;
							// Indexが最小のDrawItemより小さかったら抜ける
							if(next_idx < di_dmin.ItemIndex){
								return;
							}
							// Reads the record at next_idx for the current room in DSP mode. The
							// branches below treat a result of Kind NonKind as no item at that
							// index.
							DrawClass.get_DrawItemRec(Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, Inst_Draw.Module.Common.Room_SelectedIndex, next_idx, out di_Undo, (int)enOPType.DSP);

							if (tabControl_Category.SelectedIndex == 3) {
								switch(di_Undo.Kind){
									case DrawKind.PIC_Piping:	// 配管、冷媒線長　伸長禁止
									case DrawKind.PIC_ExL:		// アクセサリキットの長さ
									case DrawKind.PIC_ExD:
									case DrawKind.PIC_ExG:
									case DrawKind.PIC_InL:		// 室内機下方向案内配管
									case DrawKind.PIC_Wiring:
										// Pipe, accessory-length and wiring kinds are undone only
										// when RBtn_SelectedIndex is 0. Either way the method
										// returns here without moving the cursor or redrawing.
										if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 0){
											Undo_DrawItem(di_Undo);
											SetMoveObjectLabel(di_Undo, 2);
										}
										return;

									case DrawKind.PIC_LineTestDrain:	// プラグ＋ドレンホース
										// For ML with a type other than 2, drain items may be
										// undone with RBtn 1, 2 or 3; otherwise only with RBtn 1.
										// Gas items below follow the same pattern, but with RBtn 2
										// or 3 outside ML.
										if(series == enm_Series.ML.ToString() && type != 2){
											if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||	// アクセ冷媒配管
											   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3) ||	// アクセ冷媒配管
											   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 1)){	// 配管分岐
												Undo_DrawItem(di_Undo);
												SetMoveObjectLabel(di_Undo, 2);
											}
										}else if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 1){	// 室内側、空調アクセ配管、基本配管
											Undo_DrawItem(di_Undo);
											SetMoveObjectLabel(di_Undo, 2);
										}
										break;

									case DrawKind.PIC_LineTestGas:	// 冷媒(液)
										if(series == enm_Series.ML.ToString() && type != 2){
											if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||	// アクセ冷媒配管
											   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3) ||	// アクセ冷媒配管
											   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 1)){	// 配管分岐
												Undo_DrawItem(di_Undo);
												SetMoveObjectLabel(di_Undo, 2);
											}
										}else if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||
												 (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)){	// アクセ冷媒配管
											Undo_DrawItem(di_Undo);
											SetMoveObjectLabel(di_Undo, 2);
										}
										break;

									case DrawKind.PIC:			// 室内機
									case DrawKind.PIC_Size:		// 室内機サイズ（相当馬力）
										if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 1) ||	// 配管分岐
										   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||	// アクセ冷媒配管
										   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)){	// アクセ冷媒配管
											Undo_DrawItem(di_Undo);
											// A unit whose UnitInfo1 is not 1 needs some live row
											// on this floor that names it in its Detail column and
											// suits the current radio selection. If none is found
											// the method returns at once, so the unit stays
											// undone, the cursor does not move and no further
											// items are taken.
											if(di_Undo.Kind == DrawKind.PIC && di_Undo.UnitInfo1 != 1){
												// 該当配管情報が無ければ終わる
												bool isFound = false;
												DataView dv2 = new DataView(Inst_Draw.Module.Utils._dt_D_DrawItem);
												dv2.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Detail={2} AND Delete={3}", Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, di_Undo.ItemIndex, (int)enDelType.NomalData);
												dv2.Sort = "ItemIndex ASC";
												if(dv2.Count > 0){
													for(int FixInfo=0;FixInfo<dv2.Count;FixInfo++){
														Common._DrawItem di;
														di = new Common._DrawItem ();
														DrawClass.get_ViewDrawItem(dv2, FixInfo, out di);
														// For ML with a type other than 2, RBtn 2 or 3
														// accepts any linked row and RBtn 1 needs a drain or
														// gas row. Otherwise RBtn 1 needs a drain row, RBtn
														// 2 a gas row, and RBtn 3 accepts any row.
														if(series == enm_Series.ML.ToString() && type != 2){
															if(((di.Kind == DrawKind.PIC_LineTestDrain || di.Kind == DrawKind.PIC_LineTestGas) && Inst_Draw.Module.Common.RBtn_SelectedIndex == 1) ||
															   Inst_Draw.Module.Common.RBtn_SelectedIndex == 2 ||
															   Inst_Draw.Module.Common.RBtn_SelectedIndex == 3){
																isFound = true;
																break;
															}
														}else if(di.Kind == DrawKind.PIC_LineTestDrain && Inst_Draw.Module.Common.RBtn_SelectedIndex == 1){
															isFound = true;
															break;
														}else if((di.Kind == DrawKind.PIC_LineTestGas && Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) || Inst_Draw.Module.Common.RBtn_SelectedIndex == 3){
															isFound = true;
															break;
														}
													}
												}
												if(!isFound){
													return;
												}
											}
										}
										break;

									case DrawKind.TXT_WiringType:	// テキスト、配管配線
									case DrawKind.TXT_AccSize:
									case DrawKind.TXT_AccSize2:
									case DrawKind.TXT_MiniHeight:
									case DrawKind.TXT_MiniWidth:
										// Text labels are undone only with RBtn 0, and they end
										// the click with no cursor change or redraw.
										if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 0){
											Undo_DrawItem(di_Undo);
										}
										return;

									// Any other kind is skipped on tab 3: the cursor drops by one
									// and the loop tries the next lower item without counting it
									// in redrawFlg.
									default:
										Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
										continue;
								}

								// After an item is handled, the cursor steps down so the next pass
								// looks one lower. A negative cursor ends the loop and falls
								// through to the final cursor update.
								if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] < 0){
									break;
								}
								Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
								if(series == enm_Series.ML.ToString() && type != 2){
									if(redrawFlg >= 3){
										RedrawAll(false);
										return;
									}
								}else if(redrawFlg != 0){
									RedrawAll(false);
									return;
								}
								redrawFlg++;
							}
							else
							{
								// Outside tab 3 one item is undone per click. NonKind gaps and
								// TXT_LINECONNECT items are stepped over by lowering the cursor
								// and retrying.
								switch(di_Undo.Kind)
								{
									case DrawKind.NonKind:
										if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] >= 0){
											Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
											continue;
										}
										break;
									// ベース画像
									case DrawKind.PIC_BaseImage:
										// ImageType 1 marks a base image with a rotated file. Undo
										// exchanges the files at Image_File and RotateImage_File
										// instead of changing the Delete state.
										Common._ImageInfo di_Undo_ImageInfo = di_Undo._ImageInfo;
										if (di_Undo_ImageInfo.ImageType == 1)
										{
											// With no rotated file on this record, the record at
											// the cursor itself (one above next_idx) is read
											// instead. If that record is empty, the cursor drops
											// and the click ends.
											if(di_Undo_ImageInfo.RotateImage_File == "")
											{
												DrawClass.get_DrawItemRec(Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, Inst_Draw.Module.Common.Room_SelectedIndex, 
													Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex], out di_Undo, (int)enOPType.DSP);
												if(di_Undo.Kind == DrawKind.NonKind){
													Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
													return;
												}
												di_Undo_ImageInfo = di_Undo._ImageInfo;
											}

											if(di_Undo_ImageInfo.RotateImage_File != null && di_Undo_ImageInfo.RotateImage_File != "")
											{
												// The .bak name comes from the rotated file's name,
												// placed in that file's directory with the text
												// "work" removed. The work folder under that
												// directory is created if it is absent.
												string sDir = (Path.GetDirectoryName(di_Undo_ImageInfo.RotateImage_File)).Replace("work","");
												string sFile = Path.GetFileName(di_Undo_ImageInfo.RotateImage_File);
												string sPath = sDir + "\\" + sFile;

												string filePath = sDir + "\\" + "work" + "\\";
												if(!Directory.Exists(filePath))
												{
													Directory.CreateDirectory(filePath);
												}

												string originalPath = di_Undo_ImageInfo.Image_File;
												string rotateImagePath = di_Undo_ImageInfo.RotateImage_File;
												string newPath = sPath + ".bak";
												if(File.Exists(newPath)){
													File.Delete(newPath);
												}
												// Three moves through the .bak file exchange the
												// contents of the rotated and original paths. Any
												// existing .bak is deleted first, because File.Move
												// fails when its target exists.
												File.Move(rotateImagePath,newPath);
												File.Move(originalPath,rotateImagePath);
												File.Move(newPath,originalPath);

												// The record's two paths are swapped as well, so
												// Image_File still names the same image content, now
												// at the other path. The record is stored with its
												// Delete state unchanged and that image is shown.
												di_Undo_ImageInfo.Image_File = rotateImagePath;
												di_Undo_ImageInfo.RotateImage_File = originalPath;
												di_Undo._ImageInfo = di_Undo_ImageInfo;
											}

											DrawClass.Set_D_DrawItem(di_Undo, true, -1);
											draw_ImageFile(di_Undo_ImageInfo.Image_File);
											break;
										}
										Undo_DrawItem(di_Undo);
										break;
									case DrawKind.TXT_LINECONNECT:
										if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] > 0){
											Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
											continue;
										}
										break;
									default:
										Undo_DrawItem(di_Undo);
										break;
								}
								break;
							}
						}

						// The final step moves the cursor below the item just undone, unless it is
						// already beneath the smallest live index. If the last item read is
						// TXT_LINECONNECT, the full redraw is skipped.
						if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] >= di_dmin.ItemIndex){
							Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]--;
						}
						onoff_UndoRedo_rap(Inst_Draw.Module.Common.gi_LayerIdx , false);
						if(di_Undo.Kind != DrawKind.TXT_LINECONNECT){
							RedrawAll(false);
							// DoEvents lets the pending repaint run before the handler returns.
							Application.DoEvents();
						}
						break;
					}
				}
			}catch(Exception er){
				// Any exception is only shown. Delete states, cursor moves and file moves already
				// made stay as they are.
				System.Windows.Forms.MessageBox.Show("Undo error " + "[" + er.Message + "]");
			}
		}

		/// <summary>
		/// 「Undo」動作
		/// </summary>
		/// <param name="DrawItem">Undoするオブジェクト</param>
		private void Undo_DrawItem(Common._DrawItem DrawItem)
		{
			// Looks at every version of the object: rows of this layer and floor with the same
			// Kind and UndoLinkIndex, in any Delete state, newest first. Only the newest version
			// older than DrawItem that is not live is made live again. Example: with versions 3
			// (undone) and 7 (live), undoing 7 revives 3 and marks 7 UndoData. This method does
			// not redraw; the caller does.
			DataView dv = new DataView(Utils._dt_D_DrawItem);
			dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UndoLinkIndex={3}", 
				Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, DrawItem.Kind, DrawItem.UndoLinkIndex);
			dv.Sort = "ItemIndex DESC";
			if(dv.Count > 0){
				for(int i=0; i<dv.Count; i++){
					Common._DrawItem work;
					work = new Common._DrawItem();
					DrawClass.get_ViewDrawItem(dv, i, out work);
					if(work.ItemIndex < DrawItem.ItemIndex){
						if(work.Delete != (int)enDelType.NomalData){
							work.Delete = (int)enDelType.NomalData;
							DrawClass.Set_D_DrawItem(work, true, -1);
							break;
						}
					}
				}
			}

			// Only a live item is switched to UndoData, so undoing a row that is already undone
			// writes nothing for it.
			if(DrawItem.Delete == (int)enDelType.NomalData){
				DrawItem.Delete = (int)enDelType.UndoData;
				DrawClass.Set_D_DrawItem(DrawItem, true, -1);
			}
		}

		/// <summary>
		/// Mirrors Undo over rows in the UndoData state: the item at the cursor itself is redone,
		/// and the cursor then moves up by one. Redo works only while the cursor is at or below the
		/// largest undone index. Example: with item 9 undone and the cursor at 9, item 9 is redone
		/// and the cursor moves to 10.
		/// </summary>
		private void button_Redo_Click(object sender, System.EventArgs e)
		{
			try{
				var currentLayer = Inst_Draw.Module.Common.gi_LayerIdx;
				// Allows one extra pass on tab 3. A unit or an unhandled kind advances the cursor
				// and retries once; the second time, the loop stops.
				var isAdjustedUndoIndex = 0;

				switch(tabControl_Category.SelectedIndex)
				{
					case 0:	// 図面選択
					case 1:	// ラインテスト情報
					case 2:	// 配線情報
					case 3:  // 配管情報
					{
						Inst_Draw.Module.Common._DrawItem di_dmax = new Inst_Draw.Module.Common._DrawItem();
						Inst_Draw.Module.Common._DrawItem di_Redo = new Inst_Draw.Module.Common._DrawItem();
						while(true){
							DataView dv = new DataView(Inst_Draw.Module.Utils._dt_D_DrawItem);
							// Undo-Redo有りの情報取得
							string IntallStrFilter = "";
							// On tab 3, RBtn 1 adds drain rows and PIC rows with UnitInfo1 2. RBtn
							// 2 or 3 adds gas rows and PIC rows with UnitInfo1 3 or 4.
							if(tabControl_Category.SelectedIndex == 3){
								if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 1){
									// 配管分岐
									IntallStrFilter = string.Format(" AND Kind={0} OR (Kind={1} AND UnitInfo1={2})", DrawKind.PIC_LineTestDrain, DrawKind.PIC, 2);
								}else if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||	// アクセ冷媒配管
										 (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)){	// アクセ冷媒配管
									IntallStrFilter = string.Format(" AND Kind={0} OR (Kind={1} AND UnitInfo1={2} OR UnitInfo1={3})", DrawKind.PIC_LineTestGas, DrawKind.PIC, 3, 4);
								}
							}
							dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1}" + IntallStrFilter + " AND Delete={2}", Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, (int)enDelType.UndoData);
							dv.Sort = "ItemIndex ASC";
							if(dv.Count == 0){
								return;
							}

							// 最小IndexのDrawItemを取得
							Inst_Draw.Module.Common._DrawItem di_dmin = new Inst_Draw.Module.Common._DrawItem();
							DrawClass.get_ViewDrawItem(dv, 0, out di_dmin);
							if(di_dmin.Kind == DrawKind.NonKind){
								return;
							}
							// 最大IndexのDrawItemを取得
							dv.Sort = "ItemIndex DESC";
							DrawClass.get_ViewDrawItem(dv, 0, out di_dmax);
							if(di_dmax.Kind == DrawKind.NonKind){
								return;
							}
							// Redoのインデックスチェック
							int update_undoidx = Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex];
							// A cursor above the largest undone index means nothing is left to
							// redo. An empty record at the cursor also ends the click.
							if(update_undoidx > di_dmax.ItemIndex){
								return;
							}
							DrawClass.get_DrawItemRec(Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, 
													  Inst_Draw.Module.Common.Room_SelectedIndex, update_undoidx, 
													  out di_Redo, (int)enOPType.DSP);
							if(di_Redo.Kind == DrawKind.NonKind){
								return;
							}
							// Redo実行
							if(tabControl_Category.SelectedIndex == 3){
								// Each kind is redone only under its own RBtn values. Redos of
								// pipe, wiring, drain and gas items also call RestoreDeleteLabel.
								switch(di_Redo.Kind){
									case DrawKind.PIC_Piping:	// 配管、冷媒線長　伸長禁止
									case DrawKind.PIC_ExL:		// アクセサリキットの長さ
									case DrawKind.PIC_ExD:
									case DrawKind.PIC_ExG:
									case DrawKind.PIC_InL:		// 室内機下方向案内配管
									case DrawKind.PIC_Wiring:
										if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 0)
										{
											Redo_DrawItem(di_Redo);
											RestoreDeleteLabel(di_Redo);
										}
										break;
									case DrawKind.PIC_LineTestDrain:	// プラグ＋ドレンホース
										if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 1){
											Redo_DrawItem(di_Redo);
											RestoreDeleteLabel(di_Redo);
										}
										break;
									case DrawKind.PIC_LineTestGas:	// 冷媒(液)
										if ((Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||
											(Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)) {	// アクセ冷媒配管
											Redo_DrawItem(di_Redo);
											RestoreDeleteLabel(di_Redo);
										}
										break;
									case DrawKind.PIC:			// 室内機
									case DrawKind.PIC_Size:		// 室内機サイズ（相当馬力）
										if((Inst_Draw.Module.Common.RBtn_SelectedIndex == 1) ||
										   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 2) ||
										   (Inst_Draw.Module.Common.RBtn_SelectedIndex == 3)){
											Redo_DrawItem(di_Redo);
											// After a unit with UnitInfo1 other than 1 is redone,
											// the cursor advances if it is still below the largest
											// undone index, and the loop runs once more so the
											// following item is redone too. isAdjustedUndoIndex
											// limits this to one extra pass.
											if(di_Redo.Kind == DrawKind.PIC && di_Redo.UnitInfo1 != 1 &&
											   Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] < di_dmax.ItemIndex){
												Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]++;
												if(isAdjustedUndoIndex == 0){
													isAdjustedUndoIndex++;
													continue;
												}
											}
										}
										break;
									case DrawKind.TXT_WiringType:	// テキスト、配管配線
									case DrawKind.TXT_AccSize:
									case DrawKind.TXT_AccSize2:
									case DrawKind.TXT_MiniHeight:
									case DrawKind.TXT_MiniWidth:
										if(Inst_Draw.Module.Common.RBtn_SelectedIndex == 0){
											Redo_DrawItem(di_Redo);
										}
										break;
									default:
										// Kinds not handled on tab 3 are skipped by advancing the
										// cursor, again at most once per click.
										if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] < di_dmax.ItemIndex){
											Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]++;
											if(isAdjustedUndoIndex == 0){
												isAdjustedUndoIndex++;
												continue;
											}
										}
										break;
								}
								// Every tab-3 path leaves the loop here unless it chose to
								// continue.
								break;
							}

							switch(di_Redo.Kind){
								case DrawKind.NonKind:
									Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]++;
									continue;
								// ベース画像
								case DrawKind.PIC_BaseImage:
									Common._ImageInfo di_Undo_ImageInfo = di_Redo._ImageInfo;
									// For a base image with a rotated file, the contents at the
									// two paths are exchanged back through a .bak placed next to
									// Image_File, and the record's paths are swapped. The record
									// is then made live and stored, and the old Image_File path,
									// which now holds what RotateImage_File held, is drawn.
									if (di_Undo_ImageInfo.ImageType == 1)
									{
										if(di_Undo_ImageInfo.RotateImage_File != "")
										{
											string sDir = Path.GetDirectoryName(di_Undo_ImageInfo.Image_File);
											string sFile = Path.GetFileName(di_Undo_ImageInfo.Image_File);
											string sPath = sDir + "\\" + sFile;
											string filePath = sDir + "\\work\\";
											if(!Directory.Exists(filePath))
											{
												Directory.CreateDirectory(filePath);
											}

											string rotateImagePath = di_Undo_ImageInfo.RotateImage_File;
											string orgPath = di_Undo_ImageInfo.Image_File;
											string newPath = sPath + ".bak";
											if(File.Exists(newPath)){
												File.Delete(newPath);
											}
											File.Move(orgPath,newPath);
											File.Move(rotateImagePath,orgPath);
											File.Move(newPath,rotateImagePath);

											di_Undo_ImageInfo.Image_File = rotateImagePath;
											di_Undo_ImageInfo.RotateImage_File = orgPath;
											di_Redo._ImageInfo = di_Undo_ImageInfo;
										}
										di_Redo.Delete = (int)enDelType.NomalData;
										DrawClass.Set_D_DrawItem(di_Redo, true, -1);
										draw_ImageFile(di_Undo_ImageInfo.RotateImage_File);
										break;
									}
									Redo_DrawItem(di_Redo);
									break;
								case DrawKind.TXT_LINECONNECT:
									// Line-connect text is stepped over while the cursor is below
									// gi_ItemIndex for this layer and floor.
									if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] < Inst_Draw.Module.Common.gi_ItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]){
										Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]++;
										continue;
									}
									break;
								default:
									Redo_DrawItem(di_Redo);
									// Redo_DrawItem has already redrawn. di_Redo is then replaced
									// by the record one above, so the redraw check below looks at
									// that following record.
									DrawClass.get_DrawItemRec(Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, 
															  Inst_Draw.Module.Common.Room_SelectedIndex, update_undoidx+1, 
															  out di_Redo, (int)enOPType.DSP);
									break;
							}
							break;
						}

						// Undoのカレントを最大IndexのUndo情報にしてRedoが行われないようにする
						if(Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex] > di_dmax.ItemIndex){
							onoff_UndoRedo_rap(Inst_Draw.Module.Common.gi_LayerIdx , false);
							return;
						}
						Inst_Draw.Module.Common.gi_UndoItemIndex[currentLayer,Inst_Draw.Module.Common.Floor_SelectedIndex]++;
						onoff_UndoRedo_rap(Inst_Draw.Module.Common.gi_LayerIdx , false);
						if(di_Redo.Kind != DrawKind.TXT_LINECONNECT){
							RedrawAll(false);
							Application.DoEvents();
						}
						break;
					}
				}
			}catch(Exception er){
				System.Windows.Forms.MessageBox.Show("Redo error " + "[" + er.Message + "]");
			}
		}

		/// <summary>
		/// 「Redo」動作
		/// </summary>
		/// <param name="DrawItem">Redoするオブジェクト</param>
		private void Redo_DrawItem(Common._DrawItem DrawItem)
		{
			// Makes DrawItem the live version of its object. Every older version with the same
			// layer, floor, Kind and UndoLinkIndex that is still live is set to UndoData, while
			// newer versions are left alone. DrawItem is then set live, always written back, and
			// the whole drawing is redrawn. Example: with version 3 live and version 7 undone,
			// redoing 7 marks 3 UndoData and revives 7.
			DataView dv = new DataView(Utils._dt_D_DrawItem);
			dv.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND Kind={2} AND UndoLinkIndex={3}", 
				Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, DrawItem.Kind, DrawItem.UndoLinkIndex);
			dv.Sort = "ItemIndex ASC";
			if(dv.Count > 0){
				for(int i=0; i<dv.Count; i++){
					Common._DrawItem work;
					work = new Common._DrawItem();
					DrawClass.get_ViewDrawItem(dv, i, out work);
					if(work.ItemIndex != DrawItem.ItemIndex){
						if(work.ItemIndex < DrawItem.ItemIndex){
							if(work.Delete == (int)enDelType.NomalData){
								work.Delete = (int)enDelType.UndoData;
								DrawClass.Set_D_DrawItem(work, true, -1);
							}
						}
					}
				}
			}

			if(DrawItem.Delete != (int)enDelType.NomalData){
				DrawItem.Delete = (int)enDelType.NomalData;
			}
			DrawClass.Set_D_DrawItem(DrawItem, true, -1);
			RedrawAll(false);
		}

		private void draw_ImageFile(string ps_ImagePath){
			// ps_ImagePath becomes the current base file before loading, so gs_BaseFile changes
			// even when loading yields null.
			gs_BaseFile = ps_ImagePath;
			Image image = DrawClass.CreateImage(gs_BaseFile);
			Bitmap myBitmap = (Bitmap)image;
			if (myBitmap == null) return;
			// The rotation centre comes from the full-size image; for example, 2000 × 1000 gives
			// (1000, 500). The shown bitmap is a copy scaled to the picture box, and that copy
			// also becomes Rotate_bmp with angle 0. The loaded bitmap is disposed once it has been
			// copied.
			Inst_Draw.Module.Common.g_Center_X = image.Width / 2.0;
			Inst_Draw.Module.Common.g_Center_Y = image.Height / 2.0;
			Bitmap bmp = new Bitmap(myBitmap, pictureBox1.Width, pictureBox1.Height);
			pictureBox1.Image = bmp;
			Inst_Draw.Module.Common.Rotate_bmp = bmp;
			Inst_Draw.Module.Common.g_angle = 0;
			myBitmap.Dispose();
		}

		private void btn_Redraw_Click(object sender, System.EventArgs e)
		{
			RedrawAll(false);
		}

		private void tabControl_Floor_SelectedIndexChanged(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			if (tabControl_Floor.SelectedIndex < 0)return;
			int n_idx = getFloorIndex();
			if (textBoxString.Visible == true)
			{// 文字入力中は強制的に文字を確定する
				// A text entry still open is committed before the floor changes. Rows with the
				// current text item index on the floor being left have their Delete
				// state set to Blank.
				int i = Inst_Draw.Module.Common.gi_TextItemIndex[Inst_Draw.Module.Common.gi_LayerIdx];
				DataView dv2 = new DataView(Inst_Draw.Module.Utils._dt_D_DrawItem);
				dv2.RowFilter = string.Format("Layer={0} AND FloorIndex={1} AND ItemIndex={2}", 
					Inst_Draw.Module.Common.gi_LayerIdx, Inst_Draw.Module.Common.Floor_SelectedIndex, i);
				dv2.Sort = "FloorIndex,ItemIndex ASC";
				if(dv2.Count > 0){
					for(int i2 =0; i2 < dv2.Count; i2++){
						Common._DrawItem di_mouse;
						di_mouse = new Common._DrawItem ();
						DrawClass.get_ViewDrawItem(dv2, i2, out di_mouse);
						di_mouse.Delete = (int)enDelType.Blank;
						Inst_Draw.Module.DrawClass.Set_D_DrawItem(di_mouse, true, -1);
					}
				}
				textBoxString.Text = "";
				textBoxString.Visible = false;
				initializeDrawInfo();
				Inst_Draw.Module.Common.gb_TextBox_Status = (int)enTextBoxStatus.select;
				Inst_Draw.Module.Common.g_TextInput = false;
			}
			// ●選択したタブインデックス保存
			Inst_Draw.Module.Common.Floor_SelectedIndex = getFloorIndex();
			Inst_Draw.Module.Common.Room_SelectedIndex = 0;
			Inst_Draw.Module.Common.RBtn_SelectedIndex = 0;

			// 画面倍率を描画中レイヤのものにする
			Inst_Draw.Module.Common.gd_Zoom = this._DrawD.getFloorZoom(FloorIndex2Row());
			comboBoxZoom.Text = String.Format("{0:0.0}", Inst_Draw.Module.Common.gd_Zoom * 100);

			// ●[部屋詳細・レイアウト・配線説明・施工説明]を変更時の動作
			reset_dataGridView_Room();
			this._DrawU.refreah_tabControl_Layout(this.tabControl_Layout, this.treeView_Unit, this.tabControl_Wiring, dictUnitImage);
			this.reset_Layout_Process();
			refresh_ToolStrip_ToolBox(tabControl_Category.SelectedIndex);

			// In PIPE_SAVE draw mode the drawing is only redrawn. Otherwise any operation in
			// progress is cancelled and the draw mode and kinds are reset.
			if(Inst_Draw.Module.Common.gi_DrawMode == enPictureBoxDrawMode.PictureBoxDrawMode_PIPE_SAVE )	
			{
				RedrawAll(false);
			}else{
				Esc_Key_Down();
				initializeDrawInfo();
				Inst_Draw.Module.Common.gi_DrawMode = enPictureBoxDrawMode.PictureBoxDrawMode_None;//0;
				Inst_Draw.Module.Common.gi_ToolBoxDrawKind = DrawKind.NonKind;
				Inst_Draw.Module.Common.gi_DrawKind = DrawKind.NonKind;
			}
		}

		/// <summary>
		/// 保存ボタンを押した時の動作
		/// </summary>
		private void button_Save_Click(object sender, System.EventArgs e)
		{
			try{
				// On tab 0 the items are drawn into the base image at full size. drawratio scales
				// from picture box to bitmap; for example, width 4000, zoom 1.0 and box width 1000
				// give 4.0. The old file is first copied, overwriting, to the path from
				// make_ImageCopyFilePath, and then the bitmap replaces it.
				if(tabControl_Category.SelectedIndex == 0){	// 図面選択

					// ベース画像を書き換える
					if(System.IO.File.Exists(gs_BaseFile)){
						Bitmap myBitmap;
						Graphics g;
						Image image = DrawClass.CreateImage(gs_BaseFile);
						myBitmap = (Bitmap) image;
						if (myBitmap != null){
							g = Graphics.FromImage(myBitmap);
							double drawratio = myBitmap.Width * Inst_Draw.Module.Common.gd_Zoom / pictureBox1.Width;
							DrawClass.RedrawItem(1, (int)enOPType.DSP, pictureBox1, g, myBitmap, drawratio, myLabel, tabControl_Layout, false, false);

							string newPath = make_ImageCopyFilePath(gs_BaseFile);
							File.Copy(gs_BaseFile, newPath, true);
							myBitmap.Save(gs_BaseFile);
						}
					}
				}
				
				// ●図面情報をDBに登録
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_FloorDraw();
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.Ins_D_RoomDraw();
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawItem, (int)enDelFlag.AlreadyDelteExistsInsert);
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawText, (int)enDelFlag.AlreadyDelteExistsInsert);
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawImage, (int)enDelFlag.AlreadyDelteExistsInsert);
				Inst_Draw.Module.ClsSTC_GLB.STC_GLB.mgo_Dba.DEL_INS_D_DRW_Table(Utils._dt_D_DrawPolygon, (int)enDelFlag.AlreadyDelteExistsInsert);
			}catch(Exception er){
				System.Windows.Forms.MessageBox.Show("Save error " + "[" + er.Message + "]");
			}
		}

		/// <summary>
		/// フロアのインデックスを求める
		/// </summary>
		/// <returns>現在選択されているフロアの行番号（見つからなければ-1）</returns>
		internal int FloorIndex2Row()
		{
			// Searches the floor table row by row for the FloorIndex equal to the selected tab's
			// Tag; for example, rows with FloorIndex 1, 2, 5 and Tag 5 return 2. The loop variable
			// doubles as the result, and blnFind tells a hit apart from running past the end.
			int ret = 0;
			bool blnFind = false;
			for(ret=0; ret<Utils._dt_D_FloorDraw.Rows.Count; ret++){
				if(Convert.ToInt32(Utils._dt_D_FloorDraw.Rows[ret]["FloorIndex"]) == this.getFloorIndex()){
					blnFind = true;
					break;
				}
			}

			if(!blnFind){
				return -1;
			}
			return ret;
		}
		private int getFloorIndex()
		{
			// The tab's Tag holds the floor index. Convert.ToInt32 gives 0 for a null Tag, and
			// having no selected tab throws.
			return Convert.ToInt32(this.tabControl_Floor.SelectedTab.Tag);
		}

		// 表示中のフロアの部屋情報を部屋一覧に反映する
		private void reset_dataGridView_Room()
		{
			// The room selection is reset on every call, even when the grid is not refreshed
			// because the category is not 1.
			Inst_Draw.Module.Common.Room_SelectedIndex = 0;

			// 室詳細以外アクセスできない
			if(tabControl_Category.SelectedIndex != 1){
				return;
			}

			// 表示中のフロアのデータのみ表示
			DataView dvRoom = new DataView(Utils._dt_D_RoomDraw);
			dvRoom.RowFilter = string.Format("FloorIndex={0}", this.getFloorIndex());

			// The grid is cleared and refilled only with rooms of the displayed floor, leaving the
			// fourth cell empty, before update_dataGridView_Room runs.
			this.dataGridView_Room.Rows.Clear();
			for(int i=0; i<dvRoom.Count; i++){
				this.dataGridView_Room.Rows.Add(		// FloorIndex  RoomIndex  RoomName
					dvRoom[i]["FloorIndex"],
					dvRoom[i]["RoomIndex"],
					dvRoom[i]["RoomName"],
					""
					);
			}
			this.update_dataGridView_Room();
		}
	}
}

/*
 * Builds one Word .doc from an RTF that has been split into numbered pieces, using Word
 * automation. Setting RtfFileName splits the source path and recreates a temp folder with Rtf and
 * Doc subfolders, so it must come first. The caller writes pieces to the names from
 * make_DevidedFilaName. Rtfs2Docs then converts each piece to .doc, and DocsToDoc either moves a
 * lone .doc or merges several with section breaks into one .doc beside the source.
 * Move_Rtf2OutputFolder then returns the RTF pieces to the source folder.
 */
using System;
using System.IO;


using Microsoft.Office.Interop.Word; // リファレンスを追加しておく


namespace Inst_Output
{
    /// <summary>
    /// "Word文書変換"クラス
    /// <para></para>
    /// </summary>
    class WordCnvrt_Class
    {
        #region クラスグローバル定数・変数
        /// <summary>
        /// Supplies the work path and the temp path used by the property setter and by the final
        /// cleanup.
        /// </summary>
        Inst_Output.Modure.CommonModule CM = new Inst_Output.Modure.CommonModule();

        /// <summary>
        /// Set only through RtfFileName; the source folder and file name are derived from it.
        /// </summary>
        string gs_rtfFullName = "";          // Rtfファイルのフルパスファイル名
        string gs_rtfPath = "";               // 対象Rtfの保存されているパス
        string gs_rtfName = "";               // Rtf名
        string gs_rtfTmpPathName = "";        // テンポラリファイルパス名
        /// <summary>
        /// Subfolder names under the temp path: RTF pieces go in Rtf, converted documents go in
        /// Doc.
        /// </summary>
        string gs_rtfTmpPathrtfName = "Rtf";          // テンポラリファイルRtfパス名
        string gs_rtfTmpPathDocName = "Doc";          // テンポラリファイルDocパス名
        /// <summary>
        /// Full subfolder paths filled by make_rtfTempFolder and read by every later step.
        /// </summary>
        string gs_rtfTmpPathRtf = "";         // テンポラリファイルRtfパス
        string gs_rtfTmpPathDoc = "";         // テンポラリファイルDocパス

        /// <summary>
        /// Filled by CM.Make_WorkPath each time RtfFileName is set.
        /// </summary>
        string gs_WorkPath = "";

        #endregion

        #region プロパティ

        /// <summary>RtfNameのProperty
        /// <para></para>
        /// </summary>
        public string RtfFileName
        {
            // The property is write-only, and each assignment wipes and recreates the temp folder,
            // so pieces from an earlier file are gone.
            set
            {
                gs_rtfFullName = value;
                gs_WorkPath = CM.Make_WorkPath();
                Decomposit_Path();
                make_rtfTempFolder();
            }
        }

        #endregion


        #region メソッド

        /// <summary>ファイルフルパスのパスとファイル名を取得する
        /// <para></para>
        /// </summary>
        private void Decomposit_Path()
        {
            // For example, C:\out\report.rtf gives the folder C:\out and the name report.rtf.
            gs_rtfPath = Path.GetDirectoryName( gs_rtfFullName); // ファイルフルパスのパスを取得
            gs_rtfName = Path.GetFileName(gs_rtfFullName);       // ファイルフルパスのファイル名を取得
        }

        /// <summary>TempFolderの設定
        /// <para></para>
        /// </summary>
        private void make_rtfTempFolder()
        {
            // テンポラリファイル名の取得
            gs_rtfTmpPathName = CM.Make_WorkTmpPath( true);

            // テンポラリファイル格納フォルダの作成
            if (Directory.Exists(gs_rtfTmpPathName))
            {
                // The recursive delete clears leftovers, so the later GetFiles calls see only this
                // run's pieces.
                Directory.Delete(gs_rtfTmpPathName, true);
            }
            Directory.CreateDirectory(gs_rtfTmpPathName);
            // テンポラリファイルRtf格納フォルダの作成
            gs_rtfTmpPathRtf = Utils.PathCombine(new string[] { gs_rtfTmpPathName, gs_rtfTmpPathrtfName });
            Directory.CreateDirectory(gs_rtfTmpPathRtf);
            // テンポラリファイルDoc格納フォルダの作成
            gs_rtfTmpPathDoc = Utils.PathCombine(new string[] { gs_rtfTmpPathName, gs_rtfTmpPathDocName });
            Directory.CreateDirectory(gs_rtfTmpPathDoc);
        }

        /// <summary>分割したRtfファイルのファイル名を作る
        /// <para></para>
        /// </summary>
        public string make_DevidedFilaName(int pi_fNameExtNo)
        {
            // For report.rtf and piece 7, the result is report_0007.rtf inside the Rtf subfolder.
            string gs_rtfNameFNo = Path.GetFileNameWithoutExtension(gs_rtfName);
            string gs_rtfNameFEx = Path.GetExtension(gs_rtfName);

            // Padding to four digits makes names up to 9999 sort in number order; larger numbers
            // are not cut, only longer.
            string rtfFileName = gs_rtfNameFNo + "_" + pi_fNameExtNo.ToString().PadLeft(4, '0') + gs_rtfNameFEx;
            return Utils.PathCombine(new string[] { gs_rtfTmpPathRtf, rtfFileName });
        }

        /// <summary>作成したRtfから作成したRtfからdocファイルにする
        /// <para></para>
        /// </summary>
        public void Rtfs2Docs()
        {
            // gs_rtfTmpPathRtf：分割RtfFileが格納されているパス
            string rtfFExtName = Path.GetExtension(gs_rtfName);
            // Only files whose extension matches the source's are converted.
            string[] gs_rtfFiles = Directory.GetFiles(gs_rtfTmpPathRtf, "*" + rtfFExtName);
            foreach (string item in gs_rtfFiles)
            {
                string srcRtfNameNooExt = Path.GetFileNameWithoutExtension(item); 
                // The piece's name without its extension is the save name in the Doc subfolder,
                // for example report_0007.
                RtfToDoc(item, srcRtfNameNooExt);
            }
        }

        /// <summary>Rtf2Doc /// Convert method
        /// <para></para>
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        private void RtfToDoc(string src, string dest)
        {
            Application newApp = null; // Word Application 
            Document newDoc = null; // Word Document 
            object saveFile; // output file name
            try
            {
                // A separate Word instance is started and quit for every piece.
                newApp = new Application();
                object missingValue = System.Reflection.Missing.Value;

                // documentsコレクションを取得する
                Documents docs = newApp.Documents;
                object file = src; object miss = System.Reflection.Missing.Value;
                // Every optional argument is left missing, so Word's own defaults apply to the
                // open.
                newDoc = docs.Open(ref file, ref miss, ref miss,
                    ref miss, ref miss, ref miss, ref miss, ref miss,
                    ref miss, ref miss, ref miss, ref miss, ref miss);
                saveFile = Utils.PathCombine(new string[] { gs_rtfTmpPathDoc, dest });
                // The piece is saved in Word's .doc document format.
                object saveFormat = WdSaveFormat.wdFormatDocument;
                //データをファイルに保存する
                newDoc.SaveAs(ref saveFile,
                    ref saveFormat, ref missingValue, ref missingValue,
                    ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                    ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                    ref missingValue, ref missingValue, ref missingValue,
                    ref missingValue);
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                // The finally block closes the document before quitting Word, even when Open or
                // SaveAs throws, so a failed piece does not leave Word running.
                if (newDoc != null) // Documentオブジェクトを閉じる
                {
                    object miss = System.Reflection.Missing.Value;
                    newDoc.Close(ref miss, ref miss, ref miss);
                    newDoc = null;
                }
                if (newApp != null)
                {
                    object miss = System.Reflection.Missing.Value;
                    // Application オブジェクトを閉じる
                    newApp.Quit(ref miss, ref miss, ref miss);
                    newApp = null; // 開放
                }
            }
        }

        /// <summary>docファイルの結合
        /// <para></para>
        /// </summary>
        public string DocsToDoc()
        {
            string outputFileName = "";

            Application word = null;
            Document newDoc = null;
            object missingValue = System.Reflection.Missing.Value;
            object results = true;
            object oBreak = WdBreakType.wdSectionBreakNextPage;
            object filename = gs_rtfTmpPathName + ".doc";
            try
            {
                // テンポラリDirフォルダの中のファイルをカウント(１以上になるとドキュメント連結操作を行う)
                DirectoryInfo ddi = new DirectoryInfo(gs_rtfTmpPathDoc);
                FileInfo[] fis = ddi.GetFiles();
                // A single converted piece is simply moved to the output, and no Word instance
                // starts.
                if (fis.Length == 1)
                {
                    // テンポラリDirフォルダの中のファイルをカウント(１のときは、出力先にファイルを移動させればOK)
                    string outputDocPath = Utils.PathCombine(new string[] { gs_rtfTmpPathDoc, fis[0].Name });
                    // The target is the source folder with the source name changed to .doc, for
                    // example C:\out\report.doc; an existing file is deleted first because
                    // File.Move does not overwrite.
                    string moveFile = Utils.PathCombine(new string[] { gs_rtfPath,Path.ChangeExtension(gs_rtfName, ".doc")   });
                    if (File.Exists(moveFile))
                    {
                        File.Delete(moveFile);
                    }
                    File.Move(outputDocPath, moveFile);
                    outputFileName = moveFile;
                }
                else
                {
                    // The new document is based on the last file in the list. The loop then
                    // inserts each other file in list order at the selection, each followed by a
                    // next-page section break. With three pieces, it is based on piece 3, then
                    // inserts piece 1, a break, piece 2 and a break.
                    filename = Utils.PathCombine(new string[] { gs_rtfTmpPathDoc, fis[fis.Length - 1].Name });
                    word = new Application();
                    newDoc = null;
                    // Application のドキュメントを作成する
                    newDoc = word.Documents.Add(ref filename, ref results, ref missingValue, ref missingValue);
                    // Word stays hidden while the merge runs.
                    word.Visible = false;
                    // ドキュメントを連結するコードを発行する
                    for (int i = 0; i < fis.Length - 1; i++)
                    {
                        string insertfilename = Utils.PathCombine(new string[] { gs_rtfTmpPathDoc, fis[i].Name });
                        word.Selection.InsertFile(insertfilename, ref missingValue, ref missingValue, ref missingValue, ref missingValue);
                        word.Selection.InsertBreak(ref oBreak);//セクション区切りを挿入する
                    }
                    // ドキュメントを保存する
                    string saveFile = Utils.PathCombine(new string[] {  gs_rtfPath, Path.ChangeExtension(gs_rtfName, ".doc") });
                    // Any older output .doc of the same name is removed before SaveAs writes the
                    // merged file.
                    if (File.Exists(saveFile))
                    {
                        File.Delete(saveFile);
                    }
                    object saveFileObj = saveFile;
                    newDoc.SaveAs(ref saveFileObj, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue, ref missingValue, ref missingValue, ref missingValue, ref missingValue,
                     ref missingValue);
                    outputFileName = saveFile;
                }
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                // The merged document is closed and Word quit whether saving succeeded or threw.
                if (newDoc != null)
                {
                    // Document オブジェクトが開いている場合は閉じる
                    newDoc.Close(ref missingValue, ref missingValue, ref missingValue);
                    newDoc = null;
                }
                if (word != null)
                {
                    // Application オブジェクトが開いている場合は
                    // 他のドキュメントが開いていなければ
                    // アプリケーションごと終了させる
                    word.Quit(ref missingValue, ref missingValue, ref missingValue);
                    word = null;
                }
            }
            // Returns the path of the .doc written beside the source in either branch.
            return outputFileName;
        }

        /// <summary>分割対象となったRtfファイルをその他のアンケート等と合わせて出力先のパスへ移動させる
        /// <para></para>
        /// </summary>
        public void Move_Rtf2OutputFolder(bool pb_move)
        {
            string rtfFNameEx = Path.GetExtension(gs_rtfName);
            string[] inFiles = Directory.GetFiles(gs_rtfTmpPathRtf, "*" + rtfFNameEx);
            // A single piece replaces the original RTF at its full path, deleting the old file
            // first; for example, report_0001.rtf becomes report.rtf.
            if (inFiles.Length == 1)
            {
                if (File.Exists(gs_rtfFullName))
                {
                    File.Delete(gs_rtfFullName);
                }
                File.Move(inFiles[0], gs_rtfFullName);
            }
            else if (inFiles.Length > 1)
            {
                // Several pieces move to the source folder only when pb_move is true; otherwise
                // they stay in the Rtf subfolder.
                if (pb_move)
                {
                    foreach (string item in inFiles)
                    {
                        // For example, report_0002.rtf lands as C:\out\report_0002.rtf, replacing
                        // any file already there.
                        string dest = Utils.PathCombine( new string[] {gs_rtfPath, Path.GetFileName(item)});

                        if (File.Exists(dest)) { File.Delete(dest); }
                        File.Move(item, dest);
                    }
                }
            }
            // ディレクトリtmpの削除
            CM.Make_WorkTmpPath(false);          // Tmpフォルダの削除
        }
        #endregion
    }
}

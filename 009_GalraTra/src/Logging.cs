/*
 * Buffers log lines in memory and writes them to one text file per key and day. Callers queue
 * lines with AddLog, which drops any line whose level is above Level. A background loop in Start
 * writes the queue to that day's file every FlashInterval seconds and purges old files at startup
 * and about every 12 hours. AddLog and Write both lock the same queue, so run Start on its own
 * thread, because its loop has no exit. Nothing is logged unless Init found an existing directory
 * and set initOK.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Collections;
 

namespace GalraTra
{
     /// <summary>
     /// Logging レベル定義
     /// </summary>
    public class LogLevel 
    {
        //ｵｰﾙ OFF
        public static readonly int NONE    =0;
 
        //致命的なエラー
        public static readonly int FATAL   =1;
 
        //注意したい警告　NLT_LIB ERR
        public static readonly int WARNIG  =2;
 
        //通常のMessage
        public static readonly int MESSAGE =3;
 
        //デバッグ用
        public static readonly int DEBUG   =4;

        //DUMP
        public static readonly int DUMP    =5;
 
 
    }

    
    /// <summary>
    /// テキストファイルへのロギングを制御するクラス
    /// 指定したディレクトリ下に、指定したキーで、日付毎にファイルが生成される
    /// 例：Key "Mytest"   :    Mytest20060401.log 
    /// </summary>
    public class Logging
    {
        /// <summary>
        /// 書き出し情報
        /// </summary>
        private class LogData
        {
            private int lvl;
            private string dttm;
            private string msg;
            /// <summary>
            /// Indexed by the clamped level, so the values 0 to 5 from LogLevel map to these names
            /// in order.
            /// </summary>
            private string[] sm = { "NONE", "FATAL", "WARNING", "MESSAGE", "DEBUG", "DUMP" };

            /// <summary>
            /// 書出し情報
            /// </summary>
            /// <param name="lvl">ログレベル</param>
            /// <param name="msg">書き込むメッセージ</param>
            public LogData(int lvl, string msg)
            {
                this.lvl = lvl;
                // Clamps out-of-range levels so that GetMessage cannot index past sm, e.g. level 9
                // prints as DUMP and -1 as NONE.
                if (this.lvl < 0)
                {
                    this.lvl = 0;
                }
                if (this.lvl > 5)
                {
                    this.lvl = 5;
                }
                this.msg = msg;                
                // The timestamp is taken when the line is queued, not when Write flushes it.
                this.dttm = DateTime.Now.ToString();
            }

            /// <summary>
            /// 書き出すレイアウトを生成
            /// </summary>
            /// <returns></returns>
            public string GetMessage()
            {
                // Produces "time,LEVEL,message", e.g. level 3 with "started" gives
                // "<time>,MESSAGE,started".
                return this.dttm + "," + this.sm[this.lvl] + "," + this.msg;
            }
        }

        /// <summary>
        /// ファイルパス
        /// </summary>
        private string path;
       
        /// <summary>
        /// キー
        /// </summary>
        private string key;
       
        /// <summary>
        /// キュー
        /// </summary>
        private ArrayList que = new ArrayList();
       
        /// <summary>
        /// ログレベル
        /// </summary>
        private int mylvl = LogLevel.MESSAGE;
       
        /// <summary>
        /// 初期化OKフラグ
        /// </summary>
        public bool initOK = false;
       
        /// <summary>
        /// フラッシュインターバル
        /// </summary>
        private int fTime = 5;
       
        /// <summary>
        /// ログを残す日数
        /// </summary>
        public int LogKeepDays = 7;
       
        /// <summary>
        /// ログを消去した時のログレベル
        /// </summary>
        public int DeleteLogLevel = LogLevel.MESSAGE;
       
        /// <summary>
        /// 削除チェック時間（Hour）
        /// </summary>
        private int PurIterval;
       
        /// <summary>
        /// 実行時間（Hour）
        /// </summary>
        private int runnigTime = 0;

        /// <summary>
        /// ログ設定　（使用不可）
        /// </summary>
        public Logging()
        {
            // Logs to the process's current working directory with key "LOG", giving files such as
            // LOG20060401.log.
            string key = "LOG";
            this.Init(Directory.GetCurrentDirectory(), key);
           
        }

        /// <summary>
        /// ログ設定初期化
        /// </summary>
        public Logging(string xpath, string xkey)
        {
            // A bad directory is not reported here; Init just leaves initOK false, so callers
            // should check it.
            this.Init(xpath, xkey);
        }

        /// <summary>
        /// 書込みタイミング処理　(タスクから呼び出す)
        /// </summary>
        public void Start()
        {
            PurgeFiles();
           
            while (true)
            {
                // Sleeps before each flush, so a line can wait up to fTime seconds in the queue
                // before it reaches the file.
                Thread.Sleep(this.fTime * 1000);

                if (initOK)
                {
                    this.Write();
                }
                // Adds up sleep seconds only; with fTime 5 the purge runs after 8641 passes (43205
                // > 43200).
                this.runnigTime = this.runnigTime + this.fTime;

                if (this.runnigTime >43200) // 12H
                {
                    this.runnigTime = 0;
                    PurgeFiles();                    
                }
            }
        }

        /// <summary>
        /// ログ書込み
        /// </summary>
        public void Write()
        {
            StreamWriter sw;
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift-JIS");
            int ptr = 0;

            // An empty queue returns before any file is opened, so a day with no entries gets no
            // file.
            if (this.que.Count == 0) {  return; }
            
            string fName;

            // Uses the date at flush time, so lines queued just before midnight but flushed after
            // it go into the next day's file.
            string fname = this.key + System.DateTime.Now.ToString("yyyyMMdd") + ".log";
            fName = System.IO.Path.Combine(this.path, fname);

            // Every exception is swallowed; if one happens before the removal loop, the lines stay
            // queued and are written on a later flush.
            try
            {                
                // Opens in append mode with Shift-JIS encoding, so all flushes on the same day add
                // to one file.
                sw = new StreamWriter(fName, true, enc );
              
                // The lock is held while writing, so AddLog callers wait, and ptr counts exactly
                // the lines already in the queue.
                lock (this.que)
                {
                foreach (LogData o  in this.que)
                { 
                    sw.WriteLine(o.GetMessage());
                    ptr++;
                }
                
                // Removes from the front as many lines as were written, which clears the queue
                // because nothing could be added under the lock.
                for (int i = 0; i < ptr; i++)
                {
                    this.que.RemoveAt(0);
                    
                }

                }
                sw.Close();

                GC.Collect();
            }
            catch { }
        }
        
        /// <summary>
        /// ログ設定初期化
        /// </summary>
        private bool Init(string xpath,string xkey)
        {
            //システム存在チェック
            if (!(System.IO.Directory.Exists(xpath)))
            {            
                // On failure path and key are not stored, and initOK keeps its earlier value.
                return false;
            }
           
            this.path = xpath;
            this.key = xkey;
            this.initOK = true;
            return true;
        }

        /// <summary>
        /// ログレベル
        /// </summary>
        public int Level
        {
            get
            {
                return this.mylvl;
            }
            set
            {
                // No range check: AddLog drops any level above this value, so a negative Level
                // drops everything, including NONE.
                this.mylvl = value;
            }
        }

        /// <summary>
        /// ログのファッシュ間隔（秒単位）
        /// </summary>
        public int FlashInterval
        {
            get
            {
                return this.fTime;
            }
            set
            {
                this.fTime = value;
                // A minimum of 1 second keeps the loop in Start from spinning with no sleep.
                if (this.fTime < 1) { this.fTime = 1; }
            }
        }

        /// <summary>
        /// ログ情報の追加
        /// </summary>
        /// <param name="lvl">ログレベル</param>
        /// <param name="msg">書き込む情報</param>
        /// <returns></returns>
        public bool AddLog(int lvl, string msg)
        {
            if (!(initOK)) { return false; }
            // Higher numbers are more verbose: at the default MESSAGE (3), DEBUG and DUMP are
            // dropped and return false.
            if (lvl > this.mylvl) { return false; }
            LogData d = new LogData(lvl, msg);

            lock (this.que) { this.que.Add(d); }
            return  true;
        }

        /// <summary>
        /// 対象ログファイルの削除
        /// </summary>
        public void PurgeFiles()
        {
            // A LogKeepDays of zero or less turns purging off.
            if (LogKeepDays <= 0 || !initOK) { return; }
            
            // Only a 10-day window is checked; with LogKeepDays 7, it checks the files dated 7 to
            // 16 days ago, and older files are never matched.
            for (int i = 0; i < 10; i ++)
            {
                double days = -(LogKeepDays + i);
                // The name is built the same way as in Write, so only this key's daily files
                // match.
                string fName = key + System.DateTime.Now.AddDays(days).ToString("yyyyMMdd") + ".log";
                DeleteFiles(fName);
            } 
        }

        /// <summary>
        /// 対象ログファイルの削除
        /// </summary>
        /// <param name="msk">対象のファイルマスク（ログキー　＋　yyyyMMdd）</param>
        /// <returns>削除したレコード数</returns>
        private int DeleteFiles(string msk)
        {
            DirectoryInfo d = new DirectoryInfo(this.path);

            FileInfo[] f = d.GetFiles(msk);
            int ptr = 0;
            string oName;
            foreach (FileInfo o in f)
            {
                try
                {
                    oName = o.FullName;
                    o.Delete();
                    // The deletion is queued like any other line, so it is written at the next
                    // flush and only if DeleteLogLevel is not above Level.
                    this.AddLog(this.DeleteLogLevel, "LOG FILE DELETED," + oName);
                
                }
                catch { }
                // Failed deletes are counted as well, because ptr is incremented outside the try.
                ptr++;
            }           

            return ptr;
        }
    }
}

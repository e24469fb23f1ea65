using System;
using System.Threading;
using GalraTra;

namespace NewVRF.ClsSTC_LOG
{
    /// <summary>
    /// The design program's log, read as ClsSTC_LOG.STC_LOG: LogSetting has to run (Menu_Form
    /// does it with the mgo_Ini values) before anything is written.
    /// </summary>
    public static class STC_LOG
    {
        #region "メンバ変数定義"
        private static Logging mclsLog;
        #endregion

        /// <summary>
        /// Levels passed to Logging.Level and AddLog; SubMessageOut ignores NONE and DUMP.
        /// </summary>
        public const int NONE = 0;
        public const int ABNORMAL = 1;
        public const int WARNING = 2;
        public const int MESSAGE = 3;
        public const int DEBUG = 4;
        public const int DUMP = 5;

        #region LogSetting
        public static void LogSetting(string strLogPath,
                                string strLogFile,
                                int intKeepDays,
                                int Lglevel)
        {
            mclsLog = new Logging(strLogPath, strLogFile);

            mclsLog.LogKeepDays = intKeepDays;
            mclsLog.PurgeFiles();
            mclsLog.Level = Lglevel;

            // Logging writes its queue from a task of its own (Start flushes every few seconds);
            // a background thread, so it ends with the program.
            Thread lo_Writer = new Thread(mclsLog.Start);
            lo_Writer.IsBackground = true;
            lo_Writer.Start();
        }
        #endregion LogSetting

        #region Log出力
        public static void Add_Log(int intLvl, string strLogMsg)
        {
            // Before LogSetting there is no log to write to, and nothing is written.
            if (mclsLog == null)
            {
                return;
            }
            // 改行があると先頭に空ログが一行出力されるため、改行は排除する
            mclsLog.AddLog(intLvl, strLogMsg.Trim('\n'));
        }

        public static void Out_Abnormal(string ps_Message)
        {
            Add_Log(ABNORMAL, ps_Message);
        }

        public static void Out_Warning(string ps_Message)
        {
            Add_Log(WARNING, ps_Message);
        }

        public static void Out_Message(string ps_Message)
        {
            Add_Log(MESSAGE, ps_Message);
        }

        public static void Out_Debug(string ps_Message)
        {
            Add_Log(DEBUG, ps_Message);
        }

        public static void SubMessageOut(int pi_Type, string ps_Message)
        {
            switch (pi_Type)
            {
                case ABNORMAL:
                    Out_Abnormal(ps_Message);
                    break;
                case WARNING:
                    Out_Warning(ps_Message);
                    break;
                case MESSAGE:
                    Out_Message(ps_Message);
                    break;
                case DEBUG:
                    Out_Debug(ps_Message);
                    break;
                default:
                    break;
            }
        }
        #endregion Log出力
    }
}

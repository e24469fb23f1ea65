/*
 * Wraps a GalraTra Logging object with fixed level numbers and one output method per level.
 * LogSetting must run before any output call, because it creates the Logging object that Add_Log
 * writes through. SubMessageOut picks the per-level method by number on the shared ClsSTC_LOG
 * instance.
 */
using System;
using GalraTra;

namespace Inst_Const
{
    public class ClsLogOutput
    {
        #region "メンバ変数定義"
        private Logging mclsLog;
        #endregion

        /// <summary>
        /// Level numbers passed to Logging; NONE and DUMP have no Out_ method and are ignored by
        /// SubMessageOut.
        /// </summary>
        public const int NONE = 0;
        public const int ABNORMAL = 1;
        public const int WARNING = 2;
        public const int MESSAGE = 3;
        public const int DEBUG = 4;
        public const int DUMP = 5;

        /// <summary>
        /// Level the data access code logs its errors with.
        /// </summary>
        public int mgi_TYPE_ERROR = ABNORMAL;

        #region "初期化"

        public ClsLogOutput()
        {

        }

        #endregion

        #region Log出力関連
        #region LogSetting
        /// <summary>
        /// Each call replaces the Logging object. LogKeepDays is assigned before PurgeFiles is
        /// called, and Level is assigned afterwards.
        /// </summary>
        public void LogSetting( string strLogPath, 
                                string strLogFile, 
                                int intKeepDays, 
                                int Lglevel)
        {

            this.mclsLog = new Logging(strLogPath, strLogFile);

            this.mclsLog.LogKeepDays = intKeepDays;
            this.mclsLog.PurgeFiles();
            this.mclsLog.Level = Lglevel;

        }
        #endregion LogSetting
        #region Log出力
        /// <summary>
        /// Trim('\n') removes newlines only at both ends; inner newlines and any carriage returns
        /// stay.
        /// </summary>
        public void Add_Log(int intLvl, string strLogMsg)
        {
            // 改行があると先頭に空ログが一行出力されるため、改行は排除する
            this.mclsLog.AddLog(intLvl, strLogMsg.Trim('\n'));
        }

        public void Write_Log()
        {
        }
        #endregion Log出力
        #region Log出力(異常)
        public void Out_Abnormal(string ps_Message)
        {
            Add_Log(ABNORMAL, ps_Message);
            Write_Log();

        }
        #endregion Log出力(異常)
        #region Log出力(警告)
        public void Out_Warning(string ps_Message)
        {
            Add_Log(WARNING, ps_Message);
            Write_Log();

        }
        #endregion Log出力(警告)
        #region Log出力(メッセージ)
        public void Out_Message(string ps_Message)
        {
            Add_Log(MESSAGE, ps_Message);
            Write_Log();

        }
        #endregion Log出力(メッセージ)
        #region Log出力(デバック)
        public void Out_Debug(string ps_Message)
        {
            Add_Log(DEBUG, ps_Message);
            Write_Log();

        }
        #endregion Log出力(デバック)

        /// <summary>
        /// Routes through the shared ClsSTC_LOG.STC_LOG rather than this instance, so it writes to
        /// whichever log that instance was set up with. NONE, DUMP and unknown numbers fall to
        /// default and write nothing.
        /// </summary>
        public void SubMessageOut(int pi_Type, string ps_Message)
        {
            switch(pi_Type)
            {
                case ABNORMAL:
                    {
                        ClsSTC_LOG.STC_LOG.Out_Abnormal(ps_Message);
                        break;
                    }
                case WARNING:
                    {
                        ClsSTC_LOG.STC_LOG.Out_Warning(ps_Message);
                        break;
                    }
                case MESSAGE:
                    {
                        ClsSTC_LOG.STC_LOG.Out_Message(ps_Message);
                        break;
                    }
                case DEBUG:
                    {
                        ClsSTC_LOG.STC_LOG.Out_Debug(ps_Message);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion Log出力関連

    }
}

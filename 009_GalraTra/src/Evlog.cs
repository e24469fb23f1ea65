/*
 * Writes the given text as an Error entry to the Application event log, creating the Application
 * event source first if the system reports that it does not exist.
 */
using System.Diagnostics;

namespace GalraTra
{
    public class EvLog
    {
        public static void Write(string log)
        {

            if (!(EventLog.SourceExists("Application")))
            {

                EventLog.CreateEventSource
                     ("Application", "アプリケーション");
            }

            

            EventLog elog = new EventLog();
            elog.Source = "Application";
            elog.Log = "Application";
            elog.WriteEntry(log, EventLogEntryType.Error);
        }
         
     }
}

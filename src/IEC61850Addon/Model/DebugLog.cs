using System;
using System.Diagnostics;
using System.IO;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    /// <summary>
    /// Lazy singleton without locking, so it assumes calls from a single thread.
    /// </summary>
    internal class DebugLog
    {
        private static DebugLog instance;
        /// <summary>
        /// The file name is fixed once per instance from the hash of the start time, so each run
        /// gets its own file in the public documents folder.
        /// </summary>
        private string strLogPath = @"C:\Users\Public\Documents\IED File reading" + DateTime.Now.GetHashCode().ToString() + ".txt";
        private DebugLog()
        {
        }


        public static DebugLog getinstance()
        {
            if (instance == null)
            {
                instance = new DebugLog();
            }
            return instance;
        }

        // create a writer and open the file

        public void CreateLogEntry(string logmessage)
        {
            // Append mode creates the file if needed and opens it again for each entry.
            using (FileStream fs = new FileStream(strLogPath, FileMode.Append))
            {
                // A new listener is added on every call for the stream opened just above, and
                // removed again once Trace.Close has closed the listeners.
                var listener = new TextWriterTraceListener(fs);
                Trace.Listeners.Add(listener);
                Trace.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " - " + logmessage);
                Trace.Flush();
                Trace.Close();
                Trace.Listeners.Remove(listener);
            }
        }
    }
}

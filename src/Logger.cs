/*
 * Collects log messages in memory by LoggerGroup, in the groups' sort order, and writes them to a
 * time-named text file on demand. One shared instance holds the dictionary: AddEntryToLoggerDic
 * fills it, writeLog writes it out and then discards it, and catchUnhandled shows a dialog, adds
 * one exception entry and writes the file at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using WorkspaceAddin;

public class Logger
{
    private static Logger logger;
    // C:\temp\Energy\Log on Windows; elsewhere (Mono) the temp folder's Energy/Log.
    private static readonly string logFolder = Path.DirectorySeparatorChar == '\\' ? @"C:\temp\Energy\Log" : Path.Combine(Path.GetTempPath(), "Energy", "Log");
    private Logger() { }

    public SortedDictionary<LoggerGroup, ArrayList> dicLogger;

    /// <summary>
    /// Creates the shared instance on first call; later calls return the same object.
    /// </summary>
    public static Logger getInstance()
    {
        if (logger == null)
        {
            logger = new Logger();
        }
        return logger;
    }

    public void AddEntryToLoggerDic(LoggerGroup loggerGroup, string entry)
    {
        try
        {
            if (dicLogger == null)
            {
                dicLogger = new SortedDictionary<LoggerGroup, ArrayList>();
            }

            if (!dicLogger.ContainsKey(loggerGroup))
            {
                // Each group gets a list on first use, so the TryGetValue below always finds one.
                dicLogger.Add(loggerGroup, new ArrayList());
            }
            ArrayList arrGroupEntries;
            dicLogger.TryGetValue(loggerGroup, out arrGroupEntries);

            //if array doesn't already contains message, it gets added.
            if (!arrGroupEntries.Contains(entry))
            {
                // Identical text within a group is stored once; a time-prefixed message repeated
                // in a later minute differs and is kept again.
                arrGroupEntries.Add(entry);    
            }  
        }
        catch (Exception ex)
        {
            // Rethrowing with throw ex resets the exception's stack trace to this line.
            throw ex;
        }

    }

    public void catchUnhandled(Exception ex, string function)
    {
        // The modal dialog comes first, so the log file is written only after the user closes it;
        // its OK/Cancel result is ignored.
        MessageBox.Show("Error occured!\n" + "For more information, please check log file.", "Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
        //LOG
        getInstance().AddEntryToLoggerDic(LoggerGroup.Exception, (DateTime.Now.ToShortTimeString() + ":" + ex.Message + " in: " + function));
        //writeLog
        writeLog();
    }

    public void writeLog()
    {
        DateTime dt = DateTime.Now;
        // Separators in the culture-formatted current time become underscores, e.g. 10:05:07 gives
        // 10_05_07, so the name has no colon or slash.
        string formatedDate = dt.ToString().Replace(":", "_").Replace(".", "_").Replace(" ", "_").Replace("/", "_");
        string logFilePath = Path.Combine(logFolder, formatedDate + "Wizard_IEC850_Driver_Configuration_Log.txt");

        //check if directory exists
        bool isExists = System.IO.Directory.Exists(logFolder);
        if (!isExists) { System.IO.Directory.CreateDirectory(logFolder); }

        // A second log within the same second has the same name and is appended to it.
        StreamWriter logFileTxt = new StreamWriter(logFilePath, true);
        logFileTxt.WriteLine("Started: " + System.DateTime.Now.ToString());
        logFileTxt.WriteLine("\n");

        // With nothing logged, the file still gets its Started and Finished lines. After writing,
        // dicLogger is set to null, so each entry goes to one file only.
        if (getInstance().dicLogger != null)
        {
            foreach (KeyValuePair<LoggerGroup, ArrayList> kvp in getInstance().dicLogger)
            {
                logFileTxt.WriteLine("[" + kvp.Key + "]");
                foreach (string kvp_values in kvp.Value)
                {
                    logFileTxt.WriteLine(kvp_values);
                    System.Threading.Thread.Sleep(10);
                }
                logFileTxt.WriteLine("\n");
            }
            //empty dictionary for new logger
            getInstance().dicLogger = null;
        }
        logFileTxt.WriteLine("Finished: " + System.DateTime.Now.ToString());
        logFileTxt.Close();
    }
}

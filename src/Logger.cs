using PlausexCentralInfrastructure.Interfaces;
using System;
using System.IO;

namespace PlausexCentralInfrastructure
{
    /// <summary>
    /// All writes append to LogFilePath and swallow every exception, so logging never interrupts
    /// the caller and failures go unnoticed.
    /// </summary>
    public class Logger : ILogger
    {
        public Logger(string sLogFilePath)
        {
            this.LogFilePath = sLogFilePath;
        }

        /// <summary>
        /// User Defined log file path
        /// </summary>
        public string LogFilePath { get; set; }

        /// <summary>
        /// Writes the string to the file.
        /// </summary>
        /// <param name="sMessage">The STRING could be written.</param>
        public void WriteErrorLog(string sMessage)
        {
            StreamWriter sw = null;
            try
            {
                // The file is opened and closed per call; if WriteLine throws, the catch leaves
                // the writer unclosed until it is finalized.
                sw = new StreamWriter(LogFilePath, true);
                sw.WriteLine(DateTime.Now + ": " + sMessage);

                sw.Flush();
                sw.Close();
            }
            catch { }
        }

        /// <summary>
        /// Writes the Exception to the file with a StackTrace
        /// </summary>
        /// <param name="ex">The Exception to be written.</param>
        public void WriteErrorLog(Exception ex)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(LogFilePath, true);
                // Only Source and Message are logged, not the stack trace; a null Source is
                // written as empty.
                sw.WriteLine(DateTime.Now + ": " + ex.Source?.Trim() + ";" + ex.Message.Trim());
                sw.Flush();
                sw.Close();
            }
            catch { }
        }

        public void WriteMessage(string sMessage)
        {
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(LogFilePath, true);
                // Written without a timestamp, unlike the error log methods.
                sw.WriteLine(sMessage);
                sw.Flush();
                sw.Close();
            }
            catch { }
        }
    }
}

using System;
using System.IO;

namespace norletro.Classes
{
    /// <summary>
    /// Treatment log files, one per treatment, in a Logs folder beside the report PDFs.
    /// </summary>
    public static class Logger
    {
        public enum LogResponses { FOLDERCREATED, FOLDEREXIST, FOLDERNOTCREATED }

        public static string path = Path.Combine(VeriUtils.path, "Logs");

        public static LogResponses createOrCheckLogFolder()
        {
            if (Directory.Exists(path))
                return LogResponses.FOLDEREXIST;
            try
            {
                Directory.CreateDirectory(path);
                return LogResponses.FOLDERCREATED;
            }
            catch (Exception)
            {
                return LogResponses.FOLDERNOTCREATED;
            }
        }

        /// <summary>
        /// Creates a new log file named after name and the current time; returns its path, or
        /// "Error" when it could not be created.
        /// </summary>
        public static string createLogFile(string name)
        {
            try
            {
                createOrCheckLogFolder();
                string file = Path.Combine(path, name + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
                File.AppendAllText(file, "");
                return file;
            }
            catch (Exception)
            {
                return "Error";
            }
        }

        public static void writeLog(string logFile, string text)
        {
            // Until a treatment has created its log file (LogFilePath is still "") there is
            // nowhere to write.
            if (string.IsNullOrEmpty(logFile))
                return;
            File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
        }
    }
}

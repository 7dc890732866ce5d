/*
 * Writes the suite's log lines to a daily file under the common application data folder
 * (VFDBox\Logs\VFDBox_yyyyMMdd.log). Every part calls only these static members.
 */
using System;
using System.IO;

namespace Torvemex.VFDBox.Core.Logging
{
    public static class VFDLogger
    {
        private static readonly object sync = new object();

        /// <summary>Folder of the log files; a setting may point it elsewhere before the first line.</summary>
        public static string LogFolder = Path.Combine(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "VFDBox"), "Logs");

        public static string LogFilePath
        {
            get { return Path.Combine(LogFolder, "VFDBox_" + DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        public static void LogErrorMessage(string message) { Write("ERROR", message); }

        public static void LogInfoMessage(string message) { Write("INFO", message); }

        public static void LogDebugMessage(string message) { Write("DEBUG", message); }

        public static void LogOperationMessage(string status, string message) { Write("OPERATION", status + " " + message); }

        public static void HandleExceptions(Exception ex)
        {
            if (ex != null)
                Write("EXCEPTION", ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
        }

        private static void Write(string level, string message)
        {
            try
            {
                lock (sync)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(LogFilePath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + message + Environment.NewLine);
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}

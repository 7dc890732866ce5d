/*
 * Opens a program window for the service: a program that is already running is left as it is,
 * otherwise it is started from its path. A missing file throws to the caller, which logs it.
 */
using System.Diagnostics;
using System.IO;

namespace WindowHelper
{
    internal static class WindowHelper
    {
        public static void OpenProcess(string path)
        {
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(path)).Length > 0)
            {
                return;
            }
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Program not found", path);
            }
            Process.Start(path);
        }
    }
}

/*
 * Reports the Windows version and bitness from environment data. GetOSInfo names the release from
 * Environment.OSVersion and appends the service pack and a 32 or 64 suffix from GetOSArchitecture,
 * which reads PROCESSOR_ARCHITECTURE. Is64bitOS instead checks whether ProgramFiles(x86) is
 * defined, and IsAppRunning64bit checks pointer size. These answer different questions. A 32-bit
 * process on 64-bit Windows sees PROCESSOR_ARCHITECTURE as x86 but still has ProgramFiles(x86), so
 * GetOSInfo says 32-bit while Is64bitOS returns true.
 */
using System;
namespace Torvemex.VFDProcess.Core
{
    public class OsUtils
    {
        /// <summary>
        /// A missing variable, or one whose first three letters are x86 in any case, counts as 32.
        /// Every other value, such as AMD64 or ARM64, counts as 64.
        /// </summary>
        static int GetOSArchitecture()
        {
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            return string.IsNullOrEmpty(pa) || string.Compare(pa, 0, "x86", 0, 3, true) == 0 ? 32 : 64;
        }


        /// <summary>
        /// Returns text such as "Windows 7 Service Pack 1 64-bit". When the release is not in the
        /// tables it returns an empty string, with no suffix added.
        /// </summary>
        public static string GetOSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            Version vs = os.Version;
            string operatingSystem = string.Empty;
            int nMinor;
            if (os.Platform == PlatformID.Win32Windows)
            {
                nMinor = vs.Minor;
                switch (nMinor)
                {
                    case 0:
                        operatingSystem = "95";
                        break;
                    case 10:
                        if (vs.Build == 2222)
                            operatingSystem = "98SE";
                        else
                            operatingSystem = "98";
                        break;
                    case 90:
                        operatingSystem = "Me";
                        break;
                    default:
                        break;
                }
            }
            else if (os.Platform == PlatformID.Win32NT)
            {
                nMinor = vs.Major;
                switch (nMinor)
                {
                    case 3:
                        operatingSystem = "NT 3.51";
                        break;
                    case 4:
                        operatingSystem = "NT 4.0";
                        break;
                    case 5:
                        if (vs.Minor == 0)
                            operatingSystem = "2000";
                        else
                            operatingSystem = "XP";
                        break;
                    // 6.0 is Vista, 6.1 is 7, 6.2 is 8 and 6.3 or later is 8.1.
                    // Major versions above 6 fall to default and give an empty string.
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else if (vs.Minor == 1)
                            operatingSystem = "7";
                        else if (vs.Minor == 2)
                            operatingSystem = "8";
                        else
                            operatingSystem = "8.1";
                        break;
                    default:
                        break;
                }
            }
            if (operatingSystem != string.Empty)
            {
                operatingSystem = "Windows " + operatingSystem;

                if (os.ServicePack != string.Empty)
                    operatingSystem = operatingSystem + " " + os.ServicePack;
                operatingSystem = operatingSystem + " " + GetOSArchitecture().ToString() + "-bit";
            }

            return operatingSystem;
        }

        public static bool Is64bitOS()
        {
            return Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null;
        }

        public static bool IsAppRunning64bit()
        {
            return 8 == IntPtr.Size;
        }

    }
}

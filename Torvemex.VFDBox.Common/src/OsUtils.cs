/*
 * Reports the Windows release and bitness from Environment.OSVersion, environment variables and
 * pointer size. GetOSInfo maps the platform and version numbers to a readable name. When a name
 * was found, it appends the service pack text and the bit count from BitValue. The two public
 * checks answer separately whether the OS is 64-bit and whether this process is.
 */
using System;

namespace Torvemex.VFDBox.Common
{
    public class OsUtils
    {
        /// <summary>
        /// Create a new instance of the OsUtils class.
        /// </summary>
        public OsUtils()
        {                                           
        }

        // We cannot use System.Environment.Is64BitOperatingSystem directly as it is listed only in .NET Framework 4 (Client) that too only on Windows 7 or higher platforms.
        // Sample code[http://blogs.msdn.com/b/kebab/archive/2008/09/17/system-environment-is64bitoperatingsystem.aspx]
        // Also, Major, Minor & Revision values in OperatingSystem.Version is .NET framework & NOT the Windows Operating System
        // Hence the approach we use here, inaddition to other API that this class defines
        /// <summary>
        /// The operating system's bit count as a 32-bit process sees it: PROCESSOR_ARCHITEW6432 set
        /// to AMD64 (a 32-bit process on 64-bit Windows) counts as 64, anything else as 32.
        /// </summary>
        /// <returns>Returns 32 or 64</returns>
        private static int BitValue()
        {
            string EnvVar = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432");
            // When in 64-bit mode, PROCESSOR_ARCHITECTURE will be set as
            // AMD64 & PROCESSOR_ARCHITEW6432 will be set to AMD64,
            // when running 32-bit apps in 64-bit mode
            // In 32-bit mode, PROCESSOR_ARCHITECTURE will be set as
            // X86 & PROCESSOR_ARCHITEW6432 won't be set!
            if (!string.IsNullOrEmpty(EnvVar) && string.Compare(EnvVar, 0, "AMD64", 0, 3, true) == 0)
                return 64;
            
            return 32;
        }

        /// <summary>
        /// Get Operating System Information
        /// </summary>
        public static string GetOSInfo()
        {
            //Get Operating system information
            System.OperatingSystem OSInfo = System.Environment.OSVersion;

            //Get version information about the os
            Version vs = OSInfo.Version;

            //Variable to hold our return value
            string operatingSystem = "";

            // Win32Windows covers the pre-NT family, where only the minor version picks the
            // release: minor 0 gives "95" and minor 90 gives "Me".
            if (OSInfo.Platform == PlatformID.Win32Windows)
            {
                //This is a pre-NT version of Windows
                switch (vs.Minor)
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
            else if (OSInfo.Platform == PlatformID.Win32NT)
            {
                // On NT the major version chooses the release, and for 5 and 6 the minor version
                // splits it: 5.0 is "2000", 5.1 is "XP" and 6.0 is "Vista".
                switch (vs.Major)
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
                    case 6:
                        if (vs.Minor == 0)
                            operatingSystem = "Vista";
                        else if (vs.Minor == 2)
                            operatingSystem = "8";
                        else if (vs.Minor == 3)
                            operatingSystem = "8.1";
                        else
                            operatingSystem = "7";
                        break;
                    // Any other major version leaves the name empty.
                    default:
                        break;
                }
            }
            //make sure we actually got something in our OS check
            if (operatingSystem != string.Empty)
            {
                // For example, NT 5.1 with service pack "Service Pack 3" on a run where BitValue
                // returns 32 gives "Windows XP Service Pack 3 32-bit".
                operatingSystem = "Windows " + operatingSystem;
                if (OSInfo.ServicePack != string.Empty)
                    //Display the service pack (if any)
                    operatingSystem += " " + OSInfo.ServicePack;

                operatingSystem += " " + BitValue() + "-bit";
            }
            return operatingSystem;
        }

        public static bool Is64bitOS()
        {
            // 64-bit Windows defines ProgramW6432 for both 32- and 64-bit processes, so its
            // presence answers for the OS rather than for this process.
            return ((System.Environment.GetEnvironmentVariable("ProgramW6432")) != null);
        }

        public static bool IsAppRunning64bit()
        {
            // IntPtr is 8 bytes only in a 64-bit process, so this reports on the process, which
            // can be 32-bit on a 64-bit OS.
            if (8 == IntPtr.Size)
                return true;
            else
                return false;
        }
    }
}

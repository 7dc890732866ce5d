/*
 * Produces machine identifiers by hashing a fixed prefix string joined with hardware data. The
 * current ID hashes the prefix plus the network address from Global.GetMacAddress and caches the
 * result in a static field, so the first call fixes the ID for the whole process. The older ID
 * instead joins values read from Windows Management Instrumentation for processor, disk, BIOS and
 * monitor, and hashes them without caching. Every part goes into one string before hashing, so
 * changing any property list or its order changes the ID.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Management;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Common
{
    public class IDGenerator
    {
        public IDGenerator() { }
        /// <summary>
        /// Shared by all instances; empty means the ID has not been computed yet in this process.
        /// </summary>
        private static string computerID = string.Empty;
        /// <summary>
        /// Computer's Mac Address as Id
        /// </summary>
        /// <returns></returns>
        public string GetComputerID()
        {
            return GetID();
        }
        public string GetOldComputerID()
        {
            // Recomputed on every call; the concatenation order of processor, drive, BIOS and
            // monitor is fixed here.
            string Id = Lang.To("Microsoft Pro") + GetProcessorID() + GetDriveID() + GetBIOSID() + GetMonitorID();
            return Global.GetHash(Id);
        }
        public string GetComputerID(string OldAddress)
        {
            return GetID(OldAddress);
        }
        /// <summary>
        /// Once computerID is set, OldAddress is ignored: a later call with a different address
        /// still returns the first hash.
        /// </summary>
        private string GetID(string OldAddress = null)
        {
            if (string.IsNullOrEmpty(computerID))
            {
                computerID = Global.GetHash(Lang.To("Microsoft Pro") + Global.GetMacAddress(OldAddress));
            }
            return computerID;
        }

        string GetQueryResult(string ClassName, string[] propNames)
        {
            string Value = string.Empty;
            VFDLogger.LogInfoMessage(Lang.To("Trying to get the ID from: ") + ClassName);
            ManagementClass mc = null;
            ManagementObjectCollection moc = null;
            try
            {
                mc = new ManagementClass(ClassName);
                moc = mc.GetInstances();
            // Only the first instance counts; an empty collection skips the loop and leaves Value
            // empty.
            foreach (ManagementObject mo in moc)
            {
                foreach (string props in propNames)
                {
                    try
                    {
                        VFDLogger.LogInfoMessage(Lang.To("Checking for ") + props);
                        // A missing property or a null value makes this throw; the catch logs it
                        // and that property adds nothing, so ProcessorId "ABC" and Version "X"
                        // with the other two failing give "ABCX".
                        var valToConcat = mo[props].ToString();
                        Value = Value + valToConcat;
                        VFDLogger.LogInfoMessage(Lang.To("Checking for ") + props + Lang.To(", Value: ") + valToConcat);
                    }
                    catch (Exception e)
                    {
                        VFDLogger.HandleExceptions(e);
                    }
                }
                //only mo[0] is required, using for over mo will affect the computer ID, hence this one-time break is used
                break;

            }
            }
            finally
            {
            if (mc != null)
            {
                mc.Dispose();
                mc = null;
            }
            if (moc != null)
            {
                moc.Dispose();
                moc = null;
            }
            }
            VFDLogger.LogInfoMessage(Lang.To("Trying to get the ID from: ") + ClassName + Lang.To(" ID") + Value);

            return Value;
        }

        string GetProcessorID()
        { //Win32_Processor ID

            string[] Properties = { Lang.To("UniqueId"), Lang.To("ProcessorId"), Lang.To("SerialNumber"), Lang.To("Version") };
            return GetQueryResult(Lang.To("Win32_processor"), Properties);


        }
        string GetDriveID()
        { //DiskDrive 
            string[] Properties = { Lang.To("SerialNumber"), Lang.To("Version"), Lang.To("Model"), Lang.To("Description") };
            return GetQueryResult(Lang.To("Win32_DiskDrive"), Properties);



        }
        string GetBIOSID()
        { //BIOS
            string[] Properties = { Lang.To("Manufacturer"), Lang.To("Model"), Lang.To("SerialNumber"), Lang.To("Version") };
            return GetQueryResult(Lang.To("Win32_BIOS"), Properties);


        }
        string GetMonitorID()
        { //Monitor


            string[] Properties = { Lang.To("Manufacturer") };

            return GetQueryResult(Lang.To("Win32_DesktopMonitor"), Properties);

        }



    }

}

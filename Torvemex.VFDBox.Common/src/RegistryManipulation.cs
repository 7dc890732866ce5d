/*
 * Reads and writes named values under one registry subkey, fixed at construction together with its
 * root key (LocalMachine by default). Value names are upper-cased on both paths, so "machine_ip"
 * and "MACHINE_IP" address the same value. Failures are logged and turned into null or false.
 */
using System;
using Torvemex.VFDBox.Core.Logging;
using Microsoft.Win32;

namespace Torvemex.VFDBox.Common
{
    public class RegistryManipulation
    {
        RegistryKey BaseRegistryKey;
        string SubKey;
        public RegistryManipulation(RegistryKey BaseRegistryKey, string SubKey)
        {
            this.BaseRegistryKey = BaseRegistryKey;
            this.SubKey = SubKey;
        }
        public RegistryManipulation(string SubKey)
        {
            this.BaseRegistryKey = Registry.LocalMachine;
            this.SubKey = SubKey;
        }
        public string Read(string KeyName)
        {
            RegistryKey rk = BaseRegistryKey;
            // OpenSubKey opens the key read-only and returns null when the subkey does not exist.
            RegistryKey sk1 = rk.OpenSubKey(SubKey);
            try
            {
                // If the RegistryKey exists, return it's value
                if (sk1 == null)
                    return null;
                else
                    return (string)sk1.GetValue(KeyName.ToUpper());
            }
            catch (Exception e)
            {
                // A value stored as a non-string type makes the cast throw, which lands here and
                // yields null, as for a missing value.
                VFDLogger.HandleExceptions(e);
                return null;
            }
            finally
            {
                if (sk1 != null)
                    sk1.Close();
            }
        }
        public bool Write(string KeyName, object Value)
        {
            try
            {
                // Setting
                RegistryKey rk = BaseRegistryKey;
                // I have to use CreateSubKey 
                // (create or open it if already exits), 
                // 'cause OpenSubKey open a subKey as read-only
                using (RegistryKey sk1 = rk.CreateSubKey(SubKey))
                {
                    // Save the value
                    sk1.SetValue(KeyName.ToUpper(), Value);
                }

                return true;
            }
            catch (Exception e)
            {
                VFDLogger.HandleExceptions(e);
                // False means the subkey could not be created or the value could not be stored,
                // for instance without write access to the root key.
                return false;
            }
        }
    }
}

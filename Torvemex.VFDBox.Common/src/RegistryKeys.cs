/*
 * Names of the registry values that hold connection settings. They are all upper case, matching
 * RegistryManipulation, which upper-cases every name it reads or writes.
 */
namespace Torvemex.VFDBox.Common
{
    public class RegistryKeys
    {
        public RegistryKeys()
        {
        }
        /// <summary>
        /// These fields are static but not readonly, so any code can reassign a name and change
        /// which value is used everywhere.
        /// </summary>
        public static string AccessMode = "ACCESS_MODE";
        public static string MachineIP = "MACHINE_IP";
        public static string MachineTCPPort = "MACHINE_TCPPORT";
        public static string SerialPort = "MACHINE_SERIALPORT";
        public static string BaudRate = "MACHINE_BAUD_RATE";
        public static string DataBits = "MACHINE_DATA_BITS";
        public static string Parity = "MACHINE_PARITY";
        public static string StopBit = "MACHINE_STOP_BIT";
        public static string Handshake = "MACHINE_HANDSHAKE";
    }
}

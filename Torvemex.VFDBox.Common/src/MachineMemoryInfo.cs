/*
 * Decodes an eight-byte memory reply into read-only sizes and formats them for display.
 * StringToObject is the only writer of the three fields. It fills them on the current instance and
 * returns it. If the array is null or not exactly eight bytes long, it returns null and leaves the
 * fields unchanged.
 */
using System;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class for holding the memory information about a machine.
    /// </summary>
    public class MachineMemoryInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MachineMemoryInfo() { }

        /// <summary>
        /// Memory size of the attached device in KB
        /// </summary>
        private int memorySize;
        public int MemorySize
        {
            get { return memorySize; }
        }
        /// <summary>
        /// Block size used to request data.
        /// </summary>
        private int blockSize;
        public int BlockSize
        {
            get { return blockSize; }
        }
        /// <summary>
        /// Total memory size of the attached device in bytes
        /// </summary>
        private uint memorySizeInBytes;
        public uint MemorySizeInBytes
        {
            get { return memorySizeInBytes; }
        }

        /// <summary>
        /// Converts the bytes to a MachineMemoryInfo object.
        /// </summary>
        /// <param name="arrData">Object in byte format.</param>
        /// <returns>Object of type MachineMemoryInfo</returns>
        public MachineMemoryInfo StringToObject(byte[] arrData)
        {
            if (arrData != null && arrData.Length == 8)
            {
                // Bytes 0 to 3 form a big-endian count in KB; for example 00 00 02 00 gives 512.
                memorySize = (arrData[0] << 24) + (arrData[1] << 16) + (arrData[2] << 8) + arrData[3];
                blockSize = (arrData[4] << 24) + (arrData[5] << 16) + (arrData[6] << 8) + arrData[7];
                // Derived from MemorySize after it is set above, so 512 KB becomes 524288 bytes.
                memorySizeInBytes = (uint)(MemorySize * 1024);

                return this;
            }

            return null;
        }
        /// <summary>
        /// Method to get the memory info as string.
        /// </summary>
        /// <param name="objIp">MachineMemoryInfo object</param>
        /// <returns>String format of the object.</returns>
        public string ShowMemoryInfo(MachineMemoryInfo objIp)
        {
            string strIdentifier = Global.CarriageReturn.ToString() + Global.NewLine.ToString();
            string strMemInfo = string.Empty;
            // Unlike ShowMachineInfo, the first line here has no leading line break.
            strMemInfo += "Size: " + objIp.MemorySize + " KB";
            strMemInfo += strIdentifier + "Block Size: " + objIp.BlockSize + " KB";

            return strMemInfo;
        }
    }
}

/*
 * Holds a device's identity, clock and error flags, and fills part of them from a carriage-return
 * separated status reply. StringToObject overwrites the firmware version, serial number, date and
 * seven error flags on the current instance and returns that same instance. It returns null when
 * the reply does not have exactly eight fields or a field fails to parse. ShowMachineInfo renders
 * those same parsed values as multi-line text, one label per line. The name, model, status,
 * connection, signal, SIM and memory properties are not touched by either method.
 */
using System;
using System.Globalization;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Common
{
    /// <summary>
    /// Class for holding the information about a machine.
    /// </summary>
    [Serializable]
    public class MachineInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MachineInfo() { }
        /// <summary>
        /// Machine name
        /// </summary>
        public string MachineName { get; set; }
        /// <summary>
        /// Machine firmware version
        /// </summary>
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// Machine serial number
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// Machine date time
        /// </summary>
        public DateTime DateAndTime { get; set; }
        /// <summary>
        /// Machine error - Paper out
        /// </summary>
        public bool PaperOut { get; set; }
        /// <summary>
        /// Machine error - FM disconnected
        /// </summary>
        public bool FMDisconnected { get; set; }
        /// <summary>
        /// Machine error - Printer disconnected
        /// </summary>
        public bool PrinterDisconnected { get; set; }
        /// <summary>
        /// Machine error - Machine battery low
        /// </summary>
        public bool CMOSBatteryError { get; set; }
        /// <summary>
        /// Machine last error - FM disconnected
        /// </summary>
        public bool LastFMDisconnected { get; set; }
        /// <summary>
        /// Machine last error - Printer disconnected
        /// </summary>
        public bool LastPrinterDisconnected { get; set; }
        /// <summary>
        /// Machine last error - Machine battery low
        /// </summary>
        public bool LastCMOSBatteryError { get; set; }
        /// <summary>
        /// Module name
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Module status
        /// </summary>
        public ESD_STATUS Status { get; set; }
        /// <summary>
        /// IsConnected
        /// </summary>
        public bool IsConnected { get; set; }
        /// <summary>
        /// SignalStrength
        /// </summary>
        public int SignalStrength { get; set; }
        /// <summary>
        /// Last connected time
        /// </summary>
        public DateTime? LastCommunicatedOn { get; set; }
        /// <summary>
        /// This property specifies the SIM card International Mobile Subscriber Identity.
        /// </summary>
        public string IMSINumber { get; set; }

        /// <summary>
        /// This mandatory field specifies the Device's unique identifier, such as the International Mobile Equipment Identity (IMEI ) for GSM phones.
        /// </summary>
        public string IMEINumber { get; set; }

        /// <summary>
        /// This property specifies the SIM card service provider.
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Memory used
        /// </summary>
        public float MemoryUsed { get; set; }

        /// <summary>
        /// Converts the string to a MachineInfo object.
        /// </summary>
        /// <param name="strData">Object in string format.</param>
        /// <returns>Object of type MachineInfo</returns>
        public MachineInfo StringToObject(string strData)
        {
            // Any exception, such as one from a flag field that is too short or a malformed date,
            // is logged and turns into a null result. Properties assigned before the failure keep
            // their new values, so a failed call can leave the instance partly overwritten.
            try
            {
                string[] strArray = strData.Split(Global.CarriageReturn);
                // Exactly eight fields are required. Fields 3, 4 and 7 are accepted but never
                // read. Any other count returns null without logging anything.
                if (strArray != null && strArray.Length == 8)
                {
                    FirmwareVersion = strArray[0];
                    SerialNumber = strArray[1];
                    // Field 2 must be exactly ten digits in yyMMddHHmm order, read with the
                    // invariant culture. Any other shape throws FormatException, which the catch
                    // below turns into null.
                    DateAndTime = DateTime.ParseExact(strArray[2], "yyMMddHHmm", CultureInfo.InvariantCulture);

                    int temp;
                    // Field 5 holds one digit per current error, in the order paper out, FM
                    // disconnected, printer disconnected, CMOS battery. A nonzero digit means the
                    // error is set. For example "1010" sets PaperOut and PrinterDisconnected and
                    // clears the other two. A non-digit character leaves that flag at its previous
                    // value, and a field shorter than four characters makes Substring throw.
                    if (int.TryParse(strArray[5].Substring(0, 1), out temp))
                    {
                        PaperOut = (temp == 0) ? false : true;
                    }
                    if (int.TryParse(strArray[5].Substring(1, 1), out temp))
                    {
                        FMDisconnected = (temp == 0) ? false : true;
                    }
                    if (int.TryParse(strArray[5].Substring(2, 1), out temp))
                    {
                        PrinterDisconnected = (temp == 0) ? false : true;
                    }
                    if (int.TryParse(strArray[5].Substring(3, 1), out temp))
                    {
                        CMOSBatteryError = (temp == 0) ? false : true;
                    }
                    // Field 6 holds the last-error flags in the same way, with three digits in the
                    // order FM, printer, CMOS battery; it must be at least three characters long.
                    if (int.TryParse(strArray[6].Substring(0, 1), out temp))
                    {
                        LastFMDisconnected = (temp == 0) ? false : true;
                    }
                    if (int.TryParse(strArray[6].Substring(1, 1), out temp))
                    {
                        LastPrinterDisconnected = (temp == 0) ? false : true;
                    }
                    if (int.TryParse(strArray[6].Substring(2, 1), out temp))
                    {
                        LastCMOSBatteryError = (temp == 0) ? false : true;
                    }

                    // Returns the mutated instance itself rather than a new object, so callers
                    // holding this reference see the parsed values.
                    return this;
                }
            }
            catch (Exception ex)
            {
                VFDLogger.HandleExceptions(ex);
            }
            return null;
        }

        /// <summary>
        /// Method to get the machine info as string.
        /// </summary>
        /// <param name="objIp">MachineInfo object</param>
        /// <returns>String format of the object.</returns>
        public string ShowMachineInfo(MachineInfo objIp)
        {
            // Every line, including the first, is prefixed by a carriage return and a line feed,
            // so the text starts with a line break.
            string strIdentifier = Global.CarriageReturn.ToString() + Global.NewLine.ToString();
            string strMemInfo = string.Empty;
            // Values are read from objIp, not from this instance; a null argument throws
            // NullReferenceException.
            strMemInfo += strIdentifier + "Firmware version: " + objIp.FirmwareVersion;
            strMemInfo += strIdentifier + "Serial Number: " + objIp.SerialNumber;
            // The date uses DateTime's default formatting for the current culture, so its text
            // varies with the machine's regional settings.
            strMemInfo += strIdentifier + "Date: " + objIp.DateAndTime;
            strMemInfo += strIdentifier + "Paper Out: " + objIp.PaperOut.ToString();
            strMemInfo += strIdentifier + "FM Disconnected: " + objIp.FMDisconnected.ToString();
            strMemInfo += strIdentifier + "Printer Disconnected: " + objIp.PrinterDisconnected.ToString();
            strMemInfo += strIdentifier + "CMOS Battery Error: " + objIp.CMOSBatteryError.ToString();
            strMemInfo += strIdentifier + "Last FM Disconnected: " + objIp.LastFMDisconnected.ToString();
            strMemInfo += strIdentifier + "Last Printer Disconnected: " + objIp.LastPrinterDisconnected.ToString();
            strMemInfo += strIdentifier + "Last CMOS Battery Error: " + objIp.LastCMOSBatteryError.ToString();

            return strMemInfo;
        }
    }
}

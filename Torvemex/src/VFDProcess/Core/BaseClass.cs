/*
 * Maps processor error codes to display text and formats a code as a message. The table is keyed
 * by long and built from enum members cast to int, and every entry currently carries the same
 * text. GetValueofError appends " #" and the code for a known key; for an unlisted code 42 it
 * returns "Unknown Error #42".
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDProcess.CoreClasses;
namespace Torvemex.VFDProcess.Core
{
    public class BaseClass
    {
        /// <summary>
        /// Static and mutable, so one table is shared by the whole process. Two entries with the
        /// same enum value would make the initializer throw when the class is first used.
        /// </summary>
        public static Dictionary<long, string> VFDErrorCodes = new Dictionary<long, string>()
                                                                {
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_CURRENCY,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_DEACTIVATION_KEY,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_HSN_CODE,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_ITEM_CODE,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_ITEM_LENGTH,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVALID_RPA_NUMBER,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_INVAILD_UOM,"Unable to get curreny details"},
                                                                    {(int)VFDProcessorError.VFD_ERROR_NO_DATA_FOUND,"Unable to get curreny details"}
                                                                };
        public static string GetValueofError(long Key)
        {
            string strError = string.Empty;
            if (VFDErrorCodes.ContainsKey(Key))
            {

                VFDProcessorError Error = (VFDProcessorError)Enum.Parse(typeof(VFDProcessorError), Key.ToString(), false);

                strError = VFDErrorCodes[Key] + " #" + Key.ToString();
            }
            else
                return "Unknown Error #" + Key.ToString();
            return strError;
        }

    }
}

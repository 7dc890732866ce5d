/*
 * The short names the capture methods read for the settings the constructors store (iq the
 * character to ignore, iu the TIN formats, iv the amount format, iw the date format, ix the TIN
 * label, iz the rectangles of the rendered page, ja the identifiers an amount may carry), and the
 * date search across spaces that the public _FindDateTimeWithSpaces wraps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Torvemex.VFDBox.Common.Xml;

namespace Torvemex.VFDBox.Kernel
{
    public partial class DataCapturing
    {
        private string iq { get { return ItemIgnoreChars; } }

        private string[] iu { get { return TinFormats; } }

        private int iv { get { return AmountFormatType; } }

        private List<string> ja { get { return CurrencyIdentifiers; } }

        private string iw { get { return _DateFormat; } }

        private string ix { get { return TIN_Identifier; } }

        private List<TwcRect> iz { get { return RectItemList; } }

        /// <summary>
        /// Finds in TargetLine the run of words, as many as format has, that parses with format;
        /// for example "dd/MM/yyyy HH:mm" in "Date 01/02/2024 10:30 Till 4" gives
        /// "01/02/2024 10:30".
        /// </summary>
        private static bool FindDateTimeWithSpaces(string format, string TargetLine, out string strWord)
        {
            strWord = string.Empty;
            string[] words = TargetLine.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int count = format.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Length;
            DateTime dt;
            for (int i = 0; i + count <= words.Length; i++)
            {
                string candidate = string.Join(" ", words, i, count);
                if (DateTime.TryParseExact(candidate, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                {
                    strWord = candidate;
                    return true;
                }
            }
            return false;
        }
    }
}

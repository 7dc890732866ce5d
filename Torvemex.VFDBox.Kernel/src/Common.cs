/*
 * Provides stateless static helpers for reading receipt values and packing text. GetBase64String
 * gzip-compresses text through Zip and CopyTo and then Base64-encodes it, while GetString reverses
 * this through Unzip. Dates, tax numbers and amounts are checked against formats and patterns that
 * the caller supplies.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;

namespace Torvemex.VFDBox.Kernel
{
    public class Common
    {
        public static bool ParseDateAccordingToFormat(string strDate, string strFormat, out DateTime dt)
        {
            return DateTime.TryParseExact(strDate, strFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
        }

        /// <summary>
        /// Tries each pattern in order and returns true on the first match, and an empty array
        /// returns false. Patterns are not anchored, so a pattern matches anywhere in TIN unless it
        /// carries ^ and $ itself.
        /// </summary>
        public static bool ValidateTIN(string[] Formats, string TIN)
        {
            bool IsValid = false;

            for (int iIndex = 0; iIndex < Formats.Length; iIndex++)
            {
                Regex r = new Regex(Formats[iIndex]);
                IsValid = r.IsMatch(TIN);

                if (IsValid)
                    break;
            }
            return IsValid;
        }

        public static string GetBase64String(string Input)
        {
            byte[] binaryData = Zip(Input);
            return Convert.ToBase64String(binaryData, 0, binaryData.Length, Base64FormattingOptions.InsertLineBreaks);
        }

        public static byte[] Zip(string str)
        {
            var bytes = Encoding.UTF8.GetBytes(str);

            using (var msi = new System.IO.MemoryStream(bytes))
            using (var mso = new System.IO.MemoryStream())
            {
                // The gzip stream must be disposed before ToArray is read, because disposing
                // writes the remaining compressed block and the trailer.
                using (var gs = new System.IO.Compression.GZipStream(mso, System.IO.Compression.CompressionMode.Compress))
                {
                    CopyTo(msi, gs);
                }

                return mso.ToArray();
            }
        }

        public static string Unzip(byte[] bytes)
        {
            // Null or empty input yields null rather than an empty string.
            if (bytes == null || bytes.Length < 1)
                return null;

            using (var msi = new System.IO.MemoryStream(bytes))
            using (var mso = new System.IO.MemoryStream())
            {
                using (var gs = new System.IO.Compression.GZipStream(msi, System.IO.Compression.CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }

        public static string GetString(string Input)
        {
            // FromBase64String skips whitespace, so the line breaks added by GetBase64String need
            // not be removed.
            return Unzip(Convert.FromBase64String(Input));
        }

        public static void CopyTo(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];

            int cnt;

            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
            {
                dest.Write(bytes, 0, cnt);
            }
        }

        /// <summary>
        /// Any parse failure returns false with Output at zero. Parsing uses the current culture,
        /// so that culture decides whether ',' or '.' is the decimal mark.
        /// </summary>
        public static bool ParseDecimal(string Input, int AmountFormat, out decimal Output)
        {
            bool bResult = false;
            Output = 0;

            // With format 2, "TZS 1,250.00" becomes "1,250.00", which parses to 1250.00 under a
            // culture that uses '.' as its decimal mark.
            if (AmountFormat == 2)
                Input = RemoveDot(Input);

            if (decimal.TryParse(Input, out Output))
                bResult = true;

            return bResult;
        }

        private static string RemoveDot(string Input)
        {
            string Output = string.Empty;

            string tempInput = Input.Replace("Â·", string.Empty);

            for (int iIndex = 0; iIndex < tempInput.Length; iIndex++)
            {
                char ch = tempInput[iIndex];
                if (char.IsDigit(ch) || ch == ',' || ch == '.' || ch == '-' || ch == '+')
                {
                    Output = Output + ch.ToString();
                }

            }
            return Output;
        }
    }
}

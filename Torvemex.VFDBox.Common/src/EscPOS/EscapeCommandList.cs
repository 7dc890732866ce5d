/*
 * ESC/POS print streams of port invoices. ConvertStreamToText keeps the printable bytes of a
 * stream (text, tab, line feed) and drops its ESC/GS/FS commands with their argument bytes;
 * PrependOrAppendText puts a text line at the head of a stream, after its ESC @ initialise when
 * it starts with one.
 */
using System.Collections.Generic;

namespace Torvemex.VFDBox.EscPOS
{
    public class EscapeCommandList
    {
        private const byte ESC = 0x1B;
        private const byte FS = 0x1C;
        private const byte GS = 0x1D;

        /// <summary>
        /// Argument bytes that follow ESC x; commands not listed take none.
        /// </summary>
        private static readonly Dictionary<char, int> EscArgs = new Dictionary<char, int>
        {
            { '!', 1 }, { '-', 1 }, { '3', 1 }, { 'E', 1 }, { 'G', 1 }, { 'J', 1 }, { 'M', 1 }, { 'R', 1 },
            { 'a', 1 }, { 'c', 2 }, { 'd', 1 }, { 'p', 3 }, { 't', 1 }, { '{', 1 }, { 'r', 1 }, { 'V', 1 }, { '$', 2 }
        };

        /// <summary>
        /// Argument bytes that follow GS x; GS V takes a third byte for modes 65 and 66.
        /// </summary>
        private static readonly Dictionary<char, int> GsArgs = new Dictionary<char, int>
        {
            { '!', 1 }, { 'B', 1 }, { 'H', 1 }, { 'f', 1 }, { 'h', 1 }, { 'w', 1 }, { 'V', 1 }, { 'L', 2 }, { 'W', 2 }
        };

        public byte[] ConvertStreamToText(byte[] stream)
        {
            List<byte> text = new List<byte>();
            int i = 0;
            while (stream != null && i < stream.Length)
            {
                byte b = stream[i++];
                if ((b == ESC || b == GS || b == FS) && i < stream.Length)
                {
                    char command = (char)stream[i++];
                    int args = 0;
                    if (b == ESC)
                    {
                        EscArgs.TryGetValue(command, out args);
                    }
                    else if (b == GS)
                    {
                        GsArgs.TryGetValue(command, out args);
                        if (command == 'V' && i < stream.Length && (stream[i] == 65 || stream[i] == 66))
                        {
                            args = 2;
                        }
                    }
                    i += args;
                }
                else if (b >= 0x20 || b == '\t' || b == '\n')
                {
                    text.Add(b);
                }
            }
            return text.ToArray();
        }

        public byte[] PrependOrAppendText(byte[] stream, string text)
        {
            List<byte> bytes = new List<byte>(stream ?? new byte[0]);
            int at = bytes.Count >= 2 && bytes[0] == ESC && bytes[1] == (byte)'@' ? 2 : 0;
            bytes.InsertRange(at, System.Text.Encoding.UTF8.GetBytes(text + "\n"));
            return bytes.ToArray();
        }
    }
}

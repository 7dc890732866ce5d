/*
 * Deflate compression of byte arrays (Global.CompressData / UnCompressData in Common).
 */
using System.IO;
using System.IO.Compression;

namespace EFDMS.EncryptionManager
{
    public static class Conversions
    {
        public static void Compression(byte[] data, ref byte[] compressed)
        {
            using (MemoryStream output = new MemoryStream())
            {
                // The DeflateStream has to be disposed before ToArray, because disposing writes
                // its final compressed block into output. Read inside that using, the array would
                // be cut short.
                using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
                    deflate.Write(data, 0, data.Length);
                compressed = output.ToArray();
            }
        }

        public static byte[] Decompress(byte[] compressed)
        {
            using (MemoryStream input = new MemoryStream(compressed))
            using (DeflateStream deflate = new DeflateStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                // CopyTo reads until the deflate data ends. Input that is not valid Deflate makes
                // the read throw instead of returning partial bytes.
                deflate.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}

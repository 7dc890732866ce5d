/*
 * The XTEA block cipher (64-bit blocks, 128-bit key, 32 cycles) over text: the key string's UTF-8
 * bytes fill the 16 key bytes (zero padded or cut), the text's UTF-8 bytes are zero padded to whole
 * blocks, and the cipher text is Base64. Used by Global.EncryptDecryptText in Common and SignProcess.
 */
using System;
using System.Text;

namespace EFDMS.EncryptionManager.TeaCrypto
{
    public class XTea
    {
        private const uint Delta = 0x9E3779B9;
        private const int Cycles = 32;

        public string EncryptString(string text, string key)
        {
            byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
            // This rounds up to whole 8-byte blocks: 13 bytes give 16, the last three being zero.
            // Empty text gives no blocks and an empty Base64 string.
            byte[] blocks = new byte[(data.Length + 7) / 8 * 8];
            Buffer.BlockCopy(data, 0, blocks, 0, data.Length);
            uint[] k = KeyWords(key);
            for (int i = 0; i < blocks.Length; i += 8)
                EncipherBlock(blocks, i, k);
            return Convert.ToBase64String(blocks);
        }

        public string Decrypt(string cipherText, string key)
        {
            byte[] blocks = Convert.FromBase64String(cipherText ?? string.Empty);
            // Encryption only ever emits whole blocks, so any other length cannot have come from
            // EncryptString.
            if (blocks.Length % 8 != 0)
                throw new FormatException("XTEA cipher text is not a whole number of blocks");
            uint[] k = KeyWords(key);
            for (int i = 0; i < blocks.Length; i += 8)
                DecipherBlock(blocks, i, k);
            int length = blocks.Length;
            // Trailing zeros are stripped to drop the padding. Zero bytes that the text itself
            // ended with are dropped too.
            while (length > 0 && blocks[length - 1] == 0)
                length--;
            return Encoding.UTF8.GetString(blocks, 0, length);
        }

        private static uint[] KeyWords(string key)
        {
            byte[] keyBytes = new byte[16];
            byte[] given = Encoding.UTF8.GetBytes(key ?? string.Empty);
            // A key "abc" gives bytes a, b, c followed by 13 zeros. Anything past 16 bytes is
            // ignored.
            Buffer.BlockCopy(given, 0, keyBytes, 0, Math.Min(16, given.Length));
            uint[] k = new uint[4];
            for (int i = 0; i < 4; i++)
                k[i] = BitConverter.ToUInt32(keyBytes, i * 4);
            return k;
        }

        private static void EncipherBlock(byte[] buffer, int offset, uint[] k)
        {
            uint v0 = BitConverter.ToUInt32(buffer, offset), v1 = BitConverter.ToUInt32(buffer, offset + 4), sum = 0;
            for (int i = 0; i < Cycles; i++)
            {
                // The first half picks its key word with sum & 3 before Delta is added. The second
                // half uses bits 11–12 of the updated sum.
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
                sum += Delta;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
            }
            Buffer.BlockCopy(BitConverter.GetBytes(v0), 0, buffer, offset, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(v1), 0, buffer, offset + 4, 4);
        }

        private static void DecipherBlock(byte[] buffer, int offset, uint[] k)
        {
            uint v0 = BitConverter.ToUInt32(buffer, offset), v1 = BitConverter.ToUInt32(buffer, offset + 4);
            // Delta * 32 wraps modulo 2^32 to the sum the encipher loop ends with. The rounds then
            // run backwards, undoing v1 before v0.
            uint sum = unchecked(Delta * Cycles);
            for (int i = 0; i < Cycles; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + k[(sum >> 11) & 3]);
                sum -= Delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + k[sum & 3]);
            }
            Buffer.BlockCopy(BitConverter.GetBytes(v0), 0, buffer, offset, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(v1), 0, buffer, offset + 4, 4);
        }
    }
}

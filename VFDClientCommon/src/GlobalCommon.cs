/*
 * The VFD.GlobalCommon pieces the vendor-server client uses: Global, which is Torvemex's
 * Torvemex.VFDProcess.Core.Global (serialising, streams, the server URL setting) plus logging
 * through VFDLogger and the AES envelope of the vendor server's payloads, and the server's status
 * path.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.GlobalCommon
{
    public class Global : Torvemex.VFDProcess.Core.Global
    {
        public static void LogDebug(string Message)
        {
            VFDLogger.LogDebugMessage(Message);
        }

        public static void LogError(string Message)
        {
            VFDLogger.LogErrorMessage(Message);
        }

        public static void HandleException(Exception ex)
        {
            VFDLogger.HandleExceptions(ex);
        }

        /// <summary>
        /// AES (CBC, PKCS7) with the given key. Encrypting gives the base64 text of a random IV
        /// followed by the cipher text, as bytes; decrypting takes that text back.
        /// </summary>
        public static byte[] EncryptDecryptUsingAes(byte[] Key, byte[] Data, bool IsEncrypt)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                if (IsEncrypt)
                {
                    aes.GenerateIV();
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                        return GetBytes(Convert.ToBase64String(aes.IV.Concat(encryptor.TransformFinalBlock(Data, 0, Data.Length)).ToArray()));
                }
                byte[] Packet = Convert.FromBase64String(GetString(Data));
                aes.IV = Packet.Take(16).ToArray();
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(Packet, 16, Packet.Length - 16);
            }
        }
    }

    public static class CommonStaticPath
    {
        public const string CHECK_SERVER_STATUS_REST_REQUEST_URL = "checkserverstatus";
    }
}

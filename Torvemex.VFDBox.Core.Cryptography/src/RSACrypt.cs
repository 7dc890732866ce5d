/*
 * Encrypts and decrypts with one RSACryptoServiceProvider, loading the caller's XML key into it at
 * the start of each call, so the key from the last call stays loaded. A CryptographicException is
 * passed to the logger and returned as null.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using Torvemex.VFDBox.Core.Logging;


namespace Torvemex.VFDBox.Core.Cryptography
{
    public class RSACrypt : ICryptProvider
    {
        private RSACryptoServiceProvider RSA;

        public RSACrypt()
        {
            // The 1024-bit key made here is replaced by FromXmlString before any use.
            RSA = new System.Security.Cryptography.RSACryptoServiceProvider(1024);
        }

        #region ICryptProvider Members

        public byte[] Encrypt(Byte[] DataToEncrypt,string XMLKeyInfo)
        {
            try
            {
                RSA.FromXmlString(XMLKeyInfo);
                // false selects PKCS#1 v1.5 padding instead of OAEP, matching Decrypt.
                return RSA.Encrypt(DataToEncrypt, false);
            }
            catch (CryptographicException cEx)
            {
                VFDLogger.HandleExceptions(cEx);
                return null;
            }
        }

        public byte[] Decrypt(byte[] DataToEncrypt, string XMLKeyInfo)
        {            
            try
            {
                RSA.FromXmlString(XMLKeyInfo);
                // The XML key must include the private parts, or decryption throws and null is
                // returned.
                return RSA.Decrypt(DataToEncrypt, false);
            }
            catch (CryptographicException cEx)
            {
                VFDLogger.HandleExceptions(cEx);
                return null;
            }
        }

        #endregion
    }
}

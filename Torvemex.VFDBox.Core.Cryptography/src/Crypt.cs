/*
 * Encrypts and decrypts byte arrays by forwarding each call to an RSACrypt provider, which the
 * constructor creates once and both methods then share.
 */
using System;


namespace Torvemex.VFDBox.Core.Cryptography {
    public class Crypt {
        private ICryptProvider _iCrypt;

        public Crypt() {
            _iCrypt = getICrypt();
        }

        private ICryptProvider getICrypt() {
            // Activator calls RSACrypt's public parameterless constructor, and the cast holds
            // because RSACrypt implements ICryptProvider.
            ICryptProvider ic = (ICryptProvider)System.Activator.CreateInstance(typeof(RSACrypt));

            return ic;

        }

        public byte[] Encrypt(Byte[] DataToEncrypt,string XMLKeyInfo)
        {
            return _iCrypt.Encrypt(DataToEncrypt, XMLKeyInfo);
        }

        public byte[] Decrypt(Byte[] DataToDecrypt,string XMLKeyInfo)
        {
            return _iCrypt.Decrypt(DataToDecrypt, XMLKeyInfo);
        }
    }
}

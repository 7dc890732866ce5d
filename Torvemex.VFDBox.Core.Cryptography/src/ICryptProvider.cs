/*
 * Encrypt and decrypt byte arrays, each using an XML key string.
 */
namespace Torvemex.VFDBox.Core.Cryptography {
    internal interface ICryptProvider {
        byte[] Encrypt(byte[] DataToEncrypt,string XMLKeyInfo);

        byte[] Decrypt(byte[] DataToEncrypt, string XMLKeyInfo);
    }
}

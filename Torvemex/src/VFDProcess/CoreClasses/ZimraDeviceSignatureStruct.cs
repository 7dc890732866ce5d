/*
 * Pairs a hash with its signature, both as public string fields.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraDeviceSignatureStruct
    {
        public string Hash;
        public string Signature;
    }
}

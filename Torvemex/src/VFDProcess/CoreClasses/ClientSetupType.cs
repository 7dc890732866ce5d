/*
 * Client setup kind numbered 0 to 2, where None is the default.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public enum ClientSetupType
    {
        None, NTR, TAXPAYER
    }
}

/*
 * Platform kinds numbered 0 to 7, where None is 0 and the default.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public enum OsType
    {
        None, x86, x64, NTR_x86,NTR_x64,NTR_Android,TP_x86,TP_x64
    }
}

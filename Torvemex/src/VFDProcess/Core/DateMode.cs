/*
 * Date source choice numbered 0 to 2, where ZIMRA is the default.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum DateMode
    {
        ZIMRA,
        VFD,
        CURRENT_ZIMRA,
        COUNTRY = ZIMRA
    }
}

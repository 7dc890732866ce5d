/*
 * Keys for two fiscal day configuration properties, numbered 0 and 1 by position.
 */
namespace Torvemex.SignProcess.Core
{
    public enum ZimraVFDConfigProperties
    {
        CURRENT_FISCAL_DAY,
        CURRENT_DAY_STATUS
    }
}

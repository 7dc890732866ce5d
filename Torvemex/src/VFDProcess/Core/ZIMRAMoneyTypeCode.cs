/*
 * Unknown is -1, so Cash is 0 and the default, and Other is 6.
 */
namespace Torvemex.VFDProcess.Core
{
    public enum ZIMRAMoneyTypeCode
    {
        Unknown = -1,
        Cash,
        Card,
        MobileWallet,
        Coupon,
        Credit,
        BankTransfer,
        Other
    }
}

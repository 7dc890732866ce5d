/*
 * Taxpayer reply with operation id, name, TIN, VAT number and branch name, address and contacts as
 * public strings.
 */
namespace Torvemex.VFDProcess.CoreClasses
{
    public class ZimraTaxpayerInfoResponse : ZimraCommonErrorResponse
    {
        public string OperationID;
        public string TaxPayerName;
        public string TaxPayerTIN;
        public string VatNumber;
        public string DeviceBranchName;
        public string DeviceBranchAddress;
        public string DeviceBranchContacts;
    }
}

/*
 * Document kinds, stored as integers from 0 for DOC_TYPE_NONE through 3 for DOC_TYPE_DEBIT_NOTE.
 */
namespace VFDAPIFIRSSignProcess
{
    public enum FIRSDocType
    {
        DOC_TYPE_NONE,
        DOC_TYPE_INVOICE,
        DOC_TYPE_CREDIT_NOTE,
        DOC_TYPE_DEBIT_NOTE
    }
}

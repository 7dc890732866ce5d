/*
 * The steps a document goes through in PdfProcessControl. RunStateMachine loops until
 * EOF_Reached and ProcessSignResponse until INV_COMPLETE; the upper-case names of the print loop
 * are the same steps as those of the main loop, so that every print step ends in Finish (cleanup),
 * a document with nothing to print is aborted, and the sign step hands back an ended run.
 */
namespace Torvemex.VFDBox.VFDService
{
    internal enum ProcessState
    {
        Running,
        Setmodel,
        Setmodel_Done,
        Setmodel_OnDemand,
        ValidateModel,
        PDFGeneration,
        Tin_Print,
        ErrorForDemo,
        DaemonPrint,
        Abort,
        PrintInvoice,
        Finish,
        Done,
        PrintPending,
        EOF_Reached,
        GEN_INVOICE_PDF,
        LOAD_TEMPLATE,
        CHECK_RESPONSE,
        PrintSuccess = Finish,
        PRINT = PrintInvoice,
        PRINT_COMPLETE = DaemonPrint,
        CLEANUP = Finish,
        SHOW_MESSAGE = Abort,
        INV_COMPLETE = EOF_Reached
    }
}

/*
 * There is no zero member, so an unset value matches neither AUTO nor MANUAL.
 */
namespace Torvemex.SignProcess.Core
{
    public enum ZimraFiscalDayReconciliationMode  //how to resolve faulty situation 
    {
        //Initial and default mode.
        AUTO = 1,
        //Engage if triggered by supplier only,  alongside normal process
        MANUAL=2
    }
    
}

/*
 * Describes one record by its type, memory pointer, active flag and change details.
 */
namespace Torvemex.VFDBox.Common
{
    public class ESDInfoTable
    {
        public int IsActive;
        public uint MemoryPointer;
        public ESDInfoPartialTable ESDPartialInfo;
        public RECORD_TYPE RecordType;

        public ESDInfoTable(ESDInfoPartialTable objESDPartialInfoTable, RECORD_TYPE RecordType, uint MemoryPointer, int IsActive)
        {
            // Copies the change number and timestamp into a new object, so later edits to the
            // caller's instance don't reach this one. A null argument throws here.
            this.ESDPartialInfo = new ESDInfoPartialTable(objESDPartialInfoTable.ChangeNumber, objESDPartialInfoTable.TimeStamp);
            this.RecordType = RecordType;
            this.MemoryPointer = MemoryPointer;
            this.IsActive = IsActive;
        }
    }
}

/*
 * The first and last receipt of a Z report period: row ids and receipt dates, kept as they are
 * set. ZReportProcessing builds one for receipts and one for credit notes and merges them by id.
 */
namespace VFD.DBManager
{
    public class DateRange
    {
        private long StartId;
        private long EndId;
        private string StartDate;
        private string EndDate;

        public void SetStartId(long Id) { StartId = Id; }
        public void SetEndId(long Id) { EndId = Id; }
        public void SetStartDate(string Date) { StartDate = Date; }
        public void SetEndDate(string Date) { EndDate = Date; }
        public long GetStartId() { return StartId; }
        public long GetEndId() { return EndId; }
        public string GetStartDate() { return StartDate; }
        public string GetEndDate() { return EndDate; }
    }
}

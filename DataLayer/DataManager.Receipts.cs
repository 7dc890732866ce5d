/*
 * DataManager, receipt tables: the offline QR-code pool, the server's commands and messages, the
 * signed invoices (InvoiceSignData) and the Z (day-end) reports.
 */
using System;
using System.Collections.Generic;
using Torvemex.VFDBox.Common;

namespace Torvemex.VFDBox.Core.Interfaces
{
    public partial class DataManager
    {
        /// <summary>
        /// Command types, compared in lower case: server messages (NetCommands.INFORMATION) and
        /// the command that blocks the device.
        /// </summary>
        public const string MESSAGE_COMMAND = "information";
        /// <summary>
        /// The queries lower the stored CommandType before comparing, so these constants must stay
        /// lower case.
        /// </summary>
        public const string BLOCK_COMMAND = "block";

        #region Offline QR codes

        public int InsertQRCode(QRCodes objQRCodes)
        {
            return Try(() => Insert("QRCodes", objQRCodes), -1);
        }

        /// <summary>
        /// Takes the QR code out of the pool once it is used.
        /// </summary>
        public int UpdateQRCode(string QRString)
        {
            // Matches on the QR text: every row holding it is deactivated, and an unknown string
            // changes 0 rows.
            return Try(() => Exec("UPDATE QRCodes SET IsActive = 0 WHERE QRString = @0", QRString), -1);
        }

        /// <summary>
        /// The oldest unused QR code, or null when the pool is empty.
        /// </summary>
        public string GetLocalQR()
        {
            // Lowest Id first, so codes are handed out in the order they were inserted. Reading
            // does not consume a code; UpdateQRCode has to be called once it is used.
            return Try(() => Text("SELECT QRString FROM QRCodes WHERE IsActive = 1 ORDER BY Id LIMIT 1"), null);
        }

        public int CountAvailableQR(out int nError)
        {
            // Counts active codes only, so it shrinks by one for each code UpdateQRCode retires.
            return Try(() => Count("SELECT COUNT(*) FROM QRCodes WHERE IsActive = 1"), 0, out nError);
        }

        #endregion

        #region Server commands

        public int InsertServerCommands(ServerCommands objServerCommands)
        {
            return Try(() => Insert("ServerCommands", objServerCommands), -1);
        }

        public int UpdateServerCommands(string CommandID, int Status)
        {
            // Sets Status only; ErrorCode and IsProcessed keep their values.
            return Try(() => Exec("UPDATE ServerCommands SET Status = @0 WHERE CommandId = @1", Status, CommandID), -1);
        }

        public int UpdateServerCommands(string CommandID, int Status, int Error, int IsProcessed)
        {
            // Sets all three fields for every row with the command id.
            return Try(() => Exec("UPDATE ServerCommands SET Status = @0, ErrorCode = @1, IsProcessed = @2 WHERE CommandId = @3", Status, Error, IsProcessed, CommandID), -1);
        }

        public List<ServerCommands> ListServerCommandsbyStatus(int Status, bool IsForMessagesOnly)
        {
            // When @1 is 0 the type test is switched off: false lists every command with the
            // status, while true lists only information messages.
            return Try(() => Rows<ServerCommands>("SELECT * FROM ServerCommands WHERE Status = @0 AND (@1 = 0 OR LOWER(CommandType) = @2) ORDER BY Id", Status, IsForMessagesOnly, MESSAGE_COMMAND), new List<ServerCommands>());
        }

        /// <summary>
        /// A filter that is only a number is a command status (VfdOperations passes one).
        /// </summary>
        public List<ServerCommands> ServerCommandsList(int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder)
        {
            int status;
            object value = null;
            // TryParse fails for null and for non-numeric text, so those filters go to Page
            // unchanged. A filter of 3 becomes Status = @2 with 3 bound.
            if (int.TryParse(strFilterString, out status))
            {
                strFilterString = "Status = @2";
                value = status;
            }
            int total = 0;
            // false is the numeric-sort flag; value is the parsed status, or null when the filter
            // was passed through.
            List<ServerCommands> list = Try(() => Page<ServerCommands>("ServerCommands", "ServerCommands", start, pageSize, out total, strFilterString, sortColumn, sortOrder, false, value), new List<ServerCommands>());
            TotalRecord = total;
            return list;
        }

        /// <summary>
        /// The text of the newest block command, empty when the device was never blocked.
        /// </summary>
        public string GetBlockReason()
        {
            // Takes the newest block command by Id. The ?? turns a missing row into empty text.
            return Try(() => Text("SELECT Command FROM ServerCommands WHERE LOWER(CommandType) = @0 ORDER BY Id DESC LIMIT 1", BLOCK_COMMAND) ?? string.Empty, string.Empty);
        }

        public bool CheckDuplicateCommand(string CommandID)
        {
            // A CommandId that is already stored means the server sent the same command again.
            return Try(() => Count("SELECT COUNT(*) FROM ServerCommands WHERE CommandId = @0", CommandID) > 0, false);
        }

        public int MarkMessageAsRead()
        {
            // Marks every unread information message in one statement and returns how many were
            // marked.
            return Try(() => Exec("UPDATE ServerCommands SET IsProcessed = 1 WHERE LOWER(CommandType) = @0 AND IsProcessed = 0", MESSAGE_COMMAND), -1);
        }

        public int CountUnreadMessages()
        {
            // Counts the messages that MarkMessageAsRead would mark.
            return Try(() => Count("SELECT COUNT(*) FROM ServerCommands WHERE LOWER(CommandType) = @0 AND IsProcessed = 0", MESSAGE_COMMAND), 0);
        }

        public ServerCommands GetServerCommand(string CommandID, out long nErr)
        {
            // Looks up the command by its server-side CommandId, not by the row Id.
            return Try(() => Row<ServerCommands>("SELECT * FROM ServerCommands WHERE CommandId = @0", CommandID), null, out nErr);
        }

        #endregion

        #region Invoice sign data

        /// <summary>
        /// Inserts the invoice and gives it its new Id.
        /// </summary>
        public int InvoiceSignDataInsert(InvoiceSignData objInvoice, out long nErr)
        {
            return Try(() =>
            {
                int rows = 0;
                // Insert and LastId run in one batch, so the id read back belongs to this insert.
                Batch(() =>
                {
                    rows = Insert("InvoiceSignData", objInvoice);
                    // The id is written into the caller's object, so a later InvoiceSignDataUpdate
                    // keyed on Id reaches this row.
                    objInvoice.Id = LastId();
                });
                // Returns the insert's row count, not the new id.
                return rows;
            }, -1, out nErr);
        }

        public int InvoiceSignDataInsert(InvoiceSignData objInvoice)
        {
            long nErr;
            // The error code is discarded.
            return InvoiceSignDataInsert(objInvoice, out nErr);
        }

        public int InvoiceSignDataUpdate(InvoiceSignData objInvoice, out long nErr)
        {
            // Keyed on Id, which must come from InvoiceSignDataInsert or from an earlier lookup.
            return Try(() => Update("InvoiceSignData", objInvoice, "Id"), -1, out nErr);
        }

        public int InvoiceSignDataUpdate(InvoiceSignData objInvoice)
        {
            long nErr;
            return InvoiceSignDataUpdate(objInvoice, out nErr);
        }

        /// <summary>
        /// A receipt sent again overwrites the row of the same number and receipt type.
        /// </summary>
        public int InvoiceSignDataUpdateForDuplicate(InvoiceSignData objInvoice, out long nErr)
        {
            // Both InvoiceNumber and RectType must match, so the same number stored under another
            // receipt type is left alone.
            return Try(() => Update("InvoiceSignData", objInvoice, "InvoiceNumber", "RectType"), -1, out nErr);
        }

        public InvoiceSignData InvoiceSignDataDetail(string InvoiceNumber, out long nErr)
        {
            // Any receipt type: when several rows share the number, the one with the highest Id is
            // returned.
            return Try(() => Row<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE InvoiceNumber = @0 ORDER BY Id DESC LIMIT 1", InvoiceNumber), null, out nErr);
        }

        public InvoiceSignData InvoiceSignDataDetail(InvoiceSignData objInvoice)
        {
            // Narrows the lookup to the object's receipt type, again taking the highest Id.
            return Try(() => Row<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE InvoiceNumber = @0 AND RectType = @1 ORDER BY Id DESC LIMIT 1", objInvoice.InvoiceNumber, objInvoice.RectType), null);
        }

        /// <summary>
        /// Looks up by number, vendor TIN and receipt type, among test (batch run) rows or real ones.
        /// </summary>
        public InvoiceSignData InvoiceSignDataDetail(InvoiceSignData objInvoice, bool IsBatchRun)
        {
            // IsBatchRun is bound as 1 or 0 against the IsTest column.
            return Try(() => Row<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE InvoiceNumber = @0 AND VendorTin = @1 AND RectType = @2 AND IsTest = @3 ORDER BY Id DESC LIMIT 1",
                objInvoice.InvoiceNumber, objInvoice.VendorTin, objInvoice.RectType, IsBatchRun ? 1 : 0), null);
        }

        public List<InvoiceSignData> InvoiceSignDataList(int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder, bool isNumericSort)
        {
            int total = 0;
            // isNumericSort is handed to Page unchanged, and the filter string is used as given.
            List<InvoiceSignData> list = Try(() => Page<InvoiceSignData>("InvoiceSignData", "InvoiceSignData", start, pageSize, out total, strFilterString, sortColumn, sortOrder, isNumericSort), new List<InvoiceSignData>());
            TotalRecord = total;
            return list;
        }

        /// <summary>
        /// Receipts signed offline (not yet uploaded) of one receipt type.
        /// </summary>
        public List<InvoiceSignData> GetLocalSignedReceiptsToUpload(int RectType)
        {
            // Oldest first, so uploads follow the order in which receipts were signed.
            return Try(() => Rows<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE IsUploaded = 0 AND RectType = @0 ORDER BY Id", RectType), new List<InvoiceSignData>());
        }

        public List<InvoiceSignData> GetLocalSignedReceiptsToUploadDayWise(int DayNumber)
        {
            // Every receipt type of one fiscal day that is still waiting for upload.
            return Try(() => Rows<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE IsUploaded = 0 AND FiscalDay = @0 ORDER BY Id", DayNumber), new List<InvoiceSignData>());
        }

        public List<InvoiceSignData> GetFiscalDayReceiptList(int FiscalDayNumber, out long nErr)
        {
            // Every receipt of the day, whether uploaded or not.
            return Try(() => Rows<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE FiscalDay = @0 ORDER BY Id", FiscalDayNumber), new List<InvoiceSignData>(), out nErr);
        }

        public List<InvoiceSignData> GetInvoicesByZNumber(int ZNumber)
        {
            return Try(() => Rows<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE ZNumber = @0 ORDER BY Id", ZNumber), new List<InvoiceSignData>());
        }

        public List<InvoiceSignData> GetReceiptsByZNumber(int ZNumber, int RectType)
        {
            // Same as GetInvoicesByZNumber, narrowed to one receipt type.
            return Try(() => Rows<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE ZNumber = @0 AND RectType = @1 ORDER BY Id", ZNumber, RectType), new List<InvoiceSignData>());
        }

        public int UpdateInvoice(string InvoiceNum, int ResponseCode, int IsUploaded, string Signature, string ResponseTime, string Qrc, int RectType)
        {
            // Number and receipt type must match together. This stores the local signature and QR
            // text along with the response.
            return Try(() => Exec("UPDATE InvoiceSignData SET ResponseCode = @0, IsUploaded = @1, Signature = @2, ResponseTime = @3, QRCString = @4 WHERE InvoiceNumber = @5 AND RectType = @6",
                ResponseCode, IsUploaded, Signature, ResponseTime, Qrc, InvoiceNum, RectType), -1);
        }

        public int UpdateInvoice(string InvoiceNum, int ResponseCode, int IsUploaded, string ResponseTime, int RectType, string CertificateThumbprint,
            string ServerSignature, string ServerHash, string ServerReceiptId, out long nErr)
        {
            // Stores what the server returned for the receipt: certificate thumbprint, signature,
            // hash and receipt id.
            return Try(() => Exec("UPDATE InvoiceSignData SET ResponseCode = @0, IsUploaded = @1, ResponseTime = @2, CertificateThumbprint = @3, ServerSignature = @4, ServerHash = @5, ServerReceiptId = @6 "
                + "WHERE InvoiceNumber = @7 AND RectType = @8", ResponseCode, IsUploaded, ResponseTime, CertificateThumbprint, ServerSignature, ServerHash, ServerReceiptId, InvoiceNum, RectType), -1, out nErr);
        }

        public int UpdateInvoice(string InvoiceNum, int ResponseCode, int IsUploaded, int RectType, int BatchNumber)
        {
            // Records which batch number carried the receipt.
            return Try(() => Exec("UPDATE InvoiceSignData SET ResponseCode = @0, IsUploaded = @1, BatchNumber = @2 WHERE InvoiceNumber = @3 AND RectType = @4",
                ResponseCode, IsUploaded, BatchNumber, InvoiceNum, RectType), -1);
        }

        public int SetResponseForOffline(int ResponseCode, string InvoiceNo, int RectType)
        {
            return Try(() => Exec("UPDATE InvoiceSignData SET ResponseCode = @0 WHERE InvoiceNumber = @1 AND RectType = @2", ResponseCode, InvoiceNo, RectType), -1);
        }

        public int SetResponse(int ResponseCode, string InvoiceNo)
        {
            // No receipt-type filter: every row with the number gets the code, unlike
            // SetResponseForOffline.
            return Try(() => Exec("UPDATE InvoiceSignData SET ResponseCode = @0 WHERE InvoiceNumber = @1", ResponseCode, InvoiceNo), -1);
        }

        /// <summary>
        /// The date of the newest signed receipt, empty when none is signed.
        /// </summary>
        public string GetLastSignDate()
        {
            // IFNULL makes a NULL signature count as empty, so unsigned rows are skipped; ?? maps
            // no row to empty text.
            return Try(() => Text("SELECT DateTime FROM InvoiceSignData WHERE IFNULL(Signature, '') <> '' ORDER BY Id DESC LIMIT 1") ?? string.Empty, string.Empty);
        }

        public int GetOfflineReceiptCount(out long nErr)
        {
            // Counts every receipt type.
            return Try(() => Count("SELECT COUNT(*) FROM InvoiceSignData WHERE IsUploaded = 0"), 0, out nErr);
        }

        /// <summary>
        /// The signed receipt before the given one (the newest when InvoiceId is 0).
        /// </summary>
        public InvoiceSignData GetLastSignedReceipt(long InvoiceId, out long nErr)
        {
            // @0 <= 0 switches off the Id bound. Example: InvoiceId 57 returns the signed row with
            // the highest Id below 57.
            return Try(() => Row<InvoiceSignData>("SELECT * FROM InvoiceSignData WHERE IFNULL(Signature, '') <> '' AND (@0 <= 0 OR Id < @0) ORDER BY Id DESC LIMIT 1", InvoiceId), null, out nErr);
        }

        public bool IsFirstReceiptOfDay(long DayNumber, long InvoiceId, out long nErr)
        {
            // True when no receipt of that day has a lower Id. With InvoiceId 0 it is true only if
            // the day has no receipts at all.
            return Try(() => Count("SELECT COUNT(*) FROM InvoiceSignData WHERE FiscalDay = @0 AND (@1 <= 0 OR Id < @1)", DayNumber, InvoiceId) == 0, false, out nErr);
        }

        #endregion

        #region Z reports

        public bool InsertZReport(ZReportDetails objZReport)
        {
            // True only when exactly one row went in.
            return Try(() => Insert("ZReportDetails", objZReport) == 1, false);
        }

        public string GetZReportLastGross(out int nError)
        {
            // Gross from the highest Z number, read as text.
            return Try(() => Text("SELECT Gross FROM ZReportDetails ORDER BY ZNumber DESC LIMIT 1"), null, out nError);
        }

        /// <summary>
        /// The oldest Z report not yet uploaded.
        /// </summary>
        public ZReportDetails GetZReportsToBeSend()
        {
            // Lowest ZNumber first, so reports are sent in day order.
            return Try(() => Row<ZReportDetails>("SELECT * FROM ZReportDetails WHERE IsUploaded = 0 ORDER BY ZNumber LIMIT 1"), null);
        }

        public ZReportDetails GetZReportsToBeSend(int Id, bool IsbyZNum)
        {
            // IsbyZNum only chooses between two fixed column names; the number itself is still
            // bound as a parameter.
            return Try(() => Row<ZReportDetails>("SELECT * FROM ZReportDetails WHERE " + (IsbyZNum ? "ZNumber" : "Id") + " = @0", Id), null);
        }

        public int UpdateZReport(ZReportDetails objZReport)
        {
            // Keyed on ZNumber, not Id.
            return Try(() => Update("ZReportDetails", objZReport, "ZNumber"), -1);
        }

        public string GetLastZReportCreateTime()
        {
            return Try(() => Text("SELECT ZDate FROM ZReportDetails ORDER BY ZNumber DESC LIMIT 1"), null);
        }

        public List<int> GetIdOfPendingZReports()
        {
            // Strings gives text, so each Id is parsed back to an int. The order matches
            // GetZReportsToBeSend, lowest ZNumber first.
            return Try(() => Strings("SELECT Id FROM ZReportDetails WHERE IsUploaded = 0 ORDER BY ZNumber").ConvertAll(int.Parse), new List<int>());
        }

        public int CountZReports(out int nError)
        {
            // Counts every Z report, uploaded or not.
            return Try(() => Count("SELECT COUNT(*) FROM ZReportDetails"), 0, out nError);
        }

        public List<ZReportDetails> ListZReports(int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder)
        {
            int total = 0;
            // Filter and sort are passed to Page as given, and total is copied out afterwards, the
            // same way as in the other list methods.
            List<ZReportDetails> list = Try(() => Page<ZReportDetails>("ZReportDetails", "ZReportDetails", start, pageSize, out total, strFilterString, sortColumn, sortOrder), new List<ZReportDetails>());
            TotalRecord = total;
            return list;
        }

        #endregion
    }
}

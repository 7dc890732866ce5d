/*
 * Exercises the data access layer against a fresh password-protected database file, created in its
 * own temporary folder; Dispose removes that folder with everything in it. The tests cover the
 * item master, invoice sign records from insert to upload, Z reports, server commands and
 * messages, VFD master rows through their manager class, and tax rate history. Failures come back
 * as a return value plus an error code. That code is read from an out parameter or from
 * GetErrorCodeWrapper and compared with NO_RECORD or DB_ERROR.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Interfaces;
using VFD.DBManager;
using Xunit;

namespace VFDBox.Tests
{
    public class DataLayerTests : IDisposable
    {
        /// <summary>
        /// A GUID per instance; xUnit builds a new instance for each test, so every test starts
        /// from an empty database.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "vfddata-" + Guid.NewGuid().ToString("N"));
        readonly DataManager dm;

        public DataLayerTests()
        {
            // The database sits under a TIN-named subfolder, and the first test shows the file
            // exists right after construction, before any insert.
            dm = new DataManager(Path.Combine(folder, "TIN1", "DriverADACore.db"), "pw");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static PLUMaster Item(string code, string name, decimal price)
        {
            // Every item is enabled and carries HSN id 7, so the HSN lookup by name below expects
            // 7.
            return new PLUMaster { ItemCode = code, ItemName = name, UnitPrice = price, UnitOfMeasurement = "pc", IsEnabled = 1, HSNId = 7 };
        }

        [Fact]
        public void ItemsInsertListUpdateAndDuplicateCode()
        {
            Assert.True(File.Exists(dm.DataSource));
            Assert.Equal(1, dm.InsertItemInPLU(Item("A1", "Apple", 1.25m)));
            Assert.Equal(1, dm.InsertItemInPLU(Item("B2", "Bread", 2.5m)));
            Assert.Equal(1, dm.InsertItemInPLU(Item("C3", "Cheese", 10m)));

            // a new item (Id 0) clashes with A1; A1 itself (Id 1) does not
            Assert.True(dm.CheckDuplicateItemCode("A1", 1, 0));
            Assert.False(dm.CheckDuplicateItemCode("A1", 2, 1));

            int total;
            // Filter UnitPrice > 2 matches Bread (2.5) and Cheese (10), so total is 2. Sorting
            // [Key] DESC orders C3 then B2, and page index 1 with size 1 holds only B2.
            List<PLUMaster> page = dm.PLUItemList(1, 1, out total, "UnitPrice > 2", "[Key]", "DESC");
            Assert.Equal(2, total);
            Assert.Equal("B2", Assert.Single(page).ItemCode);

            long nErr;
            PLUMaster bread = Item("B2", "Brown bread", 3m);
            // The update matches on ItemCode, so this new object with code B2 changes the existing
            // row's price to 3 and its name to Brown bread.
            Assert.Equal(1, dm.UpdateItembyItemCode(bread, out nErr));
            // Called with 0, 0 and empty sort arguments; the first row returned is the updated B2.
            Assert.Equal(3m, dm.PLUItemList(0, 0, out total, "ItemCode = 'B2'", "", "")[0].UnitPrice);

            int idErr;
            Assert.Equal(7, dm.GetHSNIdByItemName("Brown bread", out idErr));
            // A missing code returns 0 and sets the out code to NO_RECORD.
            Assert.Equal(0, dm.GetHSNIdByItemCode("ZZ", out idErr));
            Assert.Equal(DataManager.NO_RECORD, idErr);
        }

        [Fact]
        public void NewDatabaseHoldsTheInstalledVersionAndItsCodeIsEachCallsOwn()
        {
            int nErr;
            // A newly created database already holds Global.App_Version as its current version.
            Assert.Equal(Global.App_Version, dm.GetCurrentVersion(out nErr));
            // the service's threads share one DataManager: another thread's missing row stays its own
            Thread missing = new Thread(() => dm.GetHSNIdByItemCode("ZZ", out nErr));
            missing.Start();
            missing.Join();
            Assert.Equal(0L, dm.GetErrorCodeWrapper());
        }

        [Fact]
        public void BadFilterOrFieldIsADatabaseError()
        {
            int total;
            // An unknown column in the filter gives an empty list, not an exception, and leaves
            // DB_ERROR for GetErrorCodeWrapper.
            Assert.Empty(dm.PLUItemList(0, 10, out total, "NoSuchColumn = 1", "", ""));
            Assert.Equal(DataManager.DB_ERROR, dm.GetErrorCodeWrapper());
            long nErr;
            // An unknown field name returns -1 with DB_ERROR in the out code.
            Assert.Equal(-1, dm.UpdateVFDConfig("TIN1", "NoSuchField", 1, out nErr));
            Assert.Equal(DataManager.DB_ERROR, nErr);
        }

        [Fact]
        public void InvoiceSignDataFromSignToUpload()
        {
            // With IsUploaded 0 this record appears in GetLocalSignedReceiptsToUpload below.
            InvoiceSignData inv = new InvoiceSignData { InvoiceNumber = "INV-1", VendorTin = "TIN1", RectType = 1, IsTest = 0, IsUploaded = 0, ResponseCode = -1, FiscalDay = 3, InvoiceStream = new byte[] { 1, 2 } };
            Assert.Equal(1, dm.InvoiceSignDataInsert(inv));
            // The insert writes the new row id back into the object passed in.
            Assert.True(inv.Id > 0);

            InvoiceSignData found = dm.InvoiceSignDataDetail(new InvoiceSignData { InvoiceNumber = "INV-1", VendorTin = "TIN1", RectType = 1 }, false);
            Assert.Equal(inv.Id, found.Id);
            Assert.Equal(new byte[] { 1, 2 }, found.InvoiceStream);
            // The same key with true as second argument finds nothing here, and the miss is
            // reported through GetErrorCodeWrapper.
            Assert.Null(dm.InvoiceSignDataDetail(new InvoiceSignData { InvoiceNumber = "INV-1", VendorTin = "TIN1", RectType = 1 }, true));
            Assert.Equal(DataManager.NO_RECORD, dm.GetErrorCodeWrapper());

            Assert.Single(dm.GetLocalSignedReceiptsToUpload(1));
            // After this update the record leaves the upload list, and its signature becomes the
            // one GetLastSignedReceipt returns.
            Assert.Equal(1, dm.UpdateInvoice("INV-1", 0, 1, "sig", "2026-12-18", "qr", 1));
            Assert.Empty(dm.GetLocalSignedReceiptsToUpload(1));
            long nErr;
            Assert.Equal(0, dm.GetOfflineReceiptCount(out nErr));
            Assert.Equal("sig", dm.GetLastSignedReceipt(0, out nErr).Signature);
            // Fiscal day 3 already holds this invoice, so the next id is not that day's first
            // receipt.
            Assert.False(dm.IsFirstReceiptOfDay(3, inv.Id + 1, out nErr));
        }

        [Fact]
        public void ZReportsPendingUntilUploaded()
        {
            Assert.True(dm.InsertZReport(new ZReportDetails { ZNumber = 1, ZDate = "2026-12-17", Gross = 100.5m }));
            Assert.True(dm.InsertZReport(new ZReportDetails { ZNumber = 2, ZDate = "2026-12-18", Gross = 200m }));
            // Both reports stay pending after insert, listed by id in insertion order.
            Assert.Equal(new List<int> { 1, 2 }, dm.GetIdOfPendingZReports());

            // Returns the earliest pending report. Marking it uploaded with response code 0 and
            // saving it makes the next call return report 2.
            ZReportDetails first = dm.GetZReportsToBeSend();
            Assert.Equal(100.5m, first.Gross);
            first.IsUploaded = 1;
            first.ResponseCode = 0;
            Assert.Equal(1, dm.UpdateZReport(first));
            Assert.Equal(2, dm.GetZReportsToBeSend().ZNumber);
            // Gives the ZDate of the latest inserted report.
            Assert.Equal("2026-12-18", dm.GetLastZReportCreateTime());
            int total;
            Assert.Single(dm.ListZReports(0, 10, out total, "IsUploaded = 1", "ZNumber", "ASC"));
        }

        [Fact]
        public void ServerCommandsAndMessages()
        {
            dm.InsertServerCommands(new ServerCommands { CommandId = "c1", CommandType = "RSTTAX", Status = 6600 });
            dm.InsertServerCommands(new ServerCommands { CommandId = "m1", CommandType = "Information", Command = "hello", Status = 6600 });
            Assert.True(dm.CheckDuplicateCommand("c1"));

            int total;
            // Both inserted commands come back when 6600 is passed as the filter argument.
            Assert.Equal(2, dm.ServerCommandsList(0, 0, out total, "6600", "NVarChar", "NVarChar").Count);
            // Moving c1 to status 6602 leaves only m1 listed under 6600.
            Assert.Equal(1, dm.UpdateServerCommands("c1", 6602, 0, 1));
            Assert.Equal("m1", Assert.Single(dm.ListServerCommandsbyStatus(6600, true)).CommandId);

            // Only the Information command counts as an unread message, and marking read changes
            // one row.
            Assert.Equal(1, dm.CountUnreadMessages());
            Assert.Equal(1, dm.MarkMessageAsRead());
            Assert.Equal(0, dm.CountUnreadMessages());
            long nErr;
            Assert.Null(dm.GetServerCommand("none", out nErr));
            Assert.Equal(DataManager.NO_RECORD, nErr);
        }

        [Fact]
        public void VfdMasterThroughItsManager()
        {
            // Registers dm in the global wrapper list under a null TIN, and the argument-less
            // ManageVFDMaster below then works against this database. It is removed in finally so
            // no other test sees it.
            DataWrapper common = new DataWrapper { TIN = null, DataAccessWrapper = dm };
            GlobalDBManager.DataWrappers.Add(common);
            try
            {
                ManageVFDMaster manager = new ManageVFDMaster();
                Assert.True(manager.InsertVFDMaster(new VFDMaster { VFDSerial = "S1", BusinessTIN = "TIN1", IsActivated = 1, Status = 2, AuthToken = "tok" }));
                Assert.True(manager.InsertVFDMaster(new VFDMaster { VFDSerial = "S2", BusinessTIN = "TIN2", StatusValue = "BLOCKED" }));
                Assert.True(manager.CheckForDuplicateBusinessTIN("TIN1"));

                int count;
                // Only S1 is listed under status description IN-USE; S2 was inserted with status
                // value BLOCKED.
                Assert.Equal("S1", Assert.Single(manager.VFDList(0, 0, out count, string.Empty, "StatusDesc ='IN-USE'", "1")).VFDSerial);
                long nErr;
                // The lookup ignores surrounding spaces and case: ' tin1 ' returns TIN1.
                Assert.Equal("TIN1", manager.GetBusinessTINForPath(" tin1 ", out nErr));
                Assert.Null(manager.GetVFDDetails("TIN9", out nErr));
                Assert.Equal(DataManager.NO_RECORD, nErr);

                Assert.Empty(manager.GetSessionExpiredVFD());
                // After this call with an empty first argument and code 401, S1 is listed as
                // session expired while S2 is not.
                Assert.True(manager.ClearSessionVariables(string.Empty, "INV-1", 401));
                Assert.Equal(new List<string> { "S1" }, manager.GetSessionExpiredVFD());

                Assert.True(manager.UpdateKeyValueVfdMasterByBusinessTIN("RESET_AUTHENTICATION", "CONFIG_CHANGED", "TIN1", out nErr));
                Assert.Equal("CONFIG_CHANGED", manager.GetValuesOfBuisnessTIN("TIN1", "RESET_AUTHENTICATION"));
                Assert.True(manager.DeleteVFDSerial("S2"));
                // A second delete of the same serial returns false.
                Assert.False(manager.DeleteVFDSerial("S2"));
            }
            finally
            {
                GlobalDBManager.DataWrappers.Remove(common);
            }
        }

        [Theory]
        [InlineData("15/06/2026", 0, -476L)]   // within the current rate's validity
        [InlineData("15/03/2026", 16, 0L)]     // before it: the history row of that time
        [InlineData("15/03/2025", -1, 0L)]     // before any history: none
        public void TaxRateInForceOnInvoiceDate(string date, int rate, long err)
        {
            long nErr;
            dm.InsertTaxTypeHistory(new TaxTypeMaster { TaxType = "A", TaxRate = 16m, P1 = "2026-01-01", P2 = "2026-05-31" }, out nErr);
            // A date inside the current rate's period gives no row and code -476. A date inside
            // the history row's period gives rate 16 with code 0. A date before any history gives
            // null with code 0.
            TaxTypeMaster tax = GlobalDBManager.GetTaxTypeHistory(dm, date, "dd/MM/yyyy", "2026-06-01", "", "A", out nErr);
            Assert.Equal(err, nErr);
            Assert.Equal(rate > 0 ? (decimal?)rate : null, tax == null ? (decimal?)null : tax.TaxRate);
        }
    }
}

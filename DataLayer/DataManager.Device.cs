/*
 * DataManager, device tables: the VFD master (one row per registered device, in the common
 * database) with values kept per business TIN, the VFD configuration and fiscal-day state, the
 * fiscal-day history, VFD manager, device and branch records, the driver meta key/values, the
 * downloaded software versions and the schema upkeep calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Core.Interfaces
{
    public partial class DataManager
    {
        /// <summary>
        /// The VFD list adds StatusDesc, which list filters name ("StatusDesc ='IN-USE'"): status 2
        /// is a registered device in use (activation stores 2, the service takes only 2 as
        /// registered), other statuses show their StatusValue.
        /// </summary>
        private const string VFDMasterView = "(SELECT *, CASE WHEN Status = 2 THEN 'IN-USE' ELSE StatusValue END AS StatusDesc FROM VFDMaster)";

        #region VFD master

        /// <summary>
        /// Insert fills the VFDMaster row from the object; -1 is the fallback handed to Try, as in
        /// most writers below.
        /// </summary>
        public int InsertVFDMaster(VFDMaster objVFDMaster)
        {
            return Try(() => Insert("VFDMaster", objVFDMaster), -1);
        }

        public VFDMaster GetVFDDetails(string BusinessTIN, out long nErr)
        {
            // A TIN may have several master rows; the one with the highest Id, the latest
            // inserted, is returned.
            return Try(() => Row<VFDMaster>("SELECT * FROM VFDMaster WHERE BusinessTIN = @0 ORDER BY Id DESC LIMIT 1", BusinessTIN), null, out nErr);
        }

        /// <summary>
        /// Pages over VFDMasterView rather than the table, so filters and sort columns may use
        /// StatusDesc.
        /// </summary>
        public List<VFDMaster> VFDList(int start, int pageSize, out int TotalRecord, string sortColumn, string strFilterString, string sortOrder)
        {
            // A lambda cannot use an out parameter, so the total goes through this local, which
            // stays 0 unless the paging call sets it.
            int total = 0;
            List<VFDMaster> list = Try(() => Page<VFDMaster>("VFDMaster", VFDMasterView, start, pageSize, out total, strFilterString, sortColumn, sortOrder), new List<VFDMaster>());
            TotalRecord = total;
            return list;
        }

        public int CountBusinessTIN(string BusinessTIN)
        {
            // Gives the number of master rows for the TIN, 0 when there are none; -1 is the
            // fallback.
            return Try(() => Count("SELECT COUNT(*) FROM VFDMaster WHERE BusinessTIN = @0", BusinessTIN), -1);
        }

        /// <summary>
        /// The activated devices, oldest first; all devices when OnlyActivated is false.
        /// </summary>
        public List<VFDMaster> GetActiveVFDs(bool OnlyActivated, out long nErr)
        {
            return Try(() => Rows<VFDMaster>("SELECT * FROM VFDMaster WHERE @0 = 0 OR IsActivated = 1 ORDER BY Id", OnlyActivated), new List<VFDMaster>(), out nErr);
        }

        public int CountActivedVFD(out int nErr)
        {
            // The fallback here is 0, not -1, so the count alone does not separate a query that
            // did not complete from having no activated device.
            return Try(() => Count("SELECT COUNT(*) FROM VFDMaster WHERE IsActivated = 1"), 0, out nErr);
        }

        /// <summary>
        /// Drops the server session (auth token and server key) of the devices matching every
        /// non-empty argument, so the next request logs in again.
        /// </summary>
        public int ClearSessionVariables(string BusinessTIN, string VFDSerial, string RegID)
        {
            // Each null or empty argument is bound as '', and its test "@n = ''" then holds for
            // every row, so that argument does not narrow the match. ("", "SER1", null) clears
            // only rows whose VFDSerial is SER1; three empty arguments clear every row.
            return Try(() => Exec("UPDATE VFDMaster SET AuthToken = '', ServerKey = '' WHERE (@0 = '' OR BusinessTIN = @0) AND (@1 = '' OR VFDSerial = @1) AND (@2 = '' OR RegID = @2)",
                BusinessTIN ?? string.Empty, VFDSerial ?? string.Empty, RegID ?? string.Empty), -1);
        }

        public List<string> GetSessionExpiredVFD()
        {
            // IFNULL makes a NULL token count as empty, so activated devices whose session was
            // cleared and those never given one are both listed.
            return Try(() => Strings("SELECT VFDSerial FROM VFDMaster WHERE IsActivated = 1 AND IFNULL(AuthToken, '') = '' ORDER BY Id"), new List<string>());
        }

        public int DeleteVFDSerial(string VFDSerial)
        {
            // Removes every master row with this serial; the device's VFDConfig row is removed
            // separately, by DeleteVFDConfig.
            return Try(() => Exec("DELETE FROM VFDMaster WHERE VFDSerial = @0", VFDSerial), -1);
        }

        public int SaveJTBTIN(string BusinessTIN, string JTBTin)
        {
            // Updates every master row of the TIN, while GetVFDDetails reads only the newest.
            return Try(() => Exec("UPDATE VFDMaster SET JTBTin = @0 WHERE BusinessTIN = @1", JTBTin, BusinessTIN), -1);
        }

        /// <summary>
        /// Serials of the devices whose column Property holds Value; an unknown column is an error.
        /// </summary>
        public List<string> VFDSerialsByProperty(string Property, int Value, out int nErr)
        {
            return Try(() =>
            {
                // A column name cannot be a bound parameter, so it is spliced into the SQL in
                // brackets, and only a name IsColumn confirms for VFDMaster gets that far.
                // Otherwise the ArgumentException goes to Try, and the empty list is the fallback.
                if (!IsColumn("VFDMaster", Property))
                {
                    throw new ArgumentException("VFDMaster has no column " + Property);
                }
                return Strings("SELECT VFDSerial FROM VFDMaster WHERE [" + Property + "] = @0 ORDER BY Id", Value);
            }, new List<string>(), out nErr);
        }

        public string GetKeyValuesOfBuisnessTIN(string BusinessTIN, string KeyName, out int nErr)
        {
            return Try(() =>
            {
                string value = Text("SELECT KeyValue FROM BusinessKeyValues WHERE BusinessTIN = @0 AND KeyName = @1", BusinessTIN, KeyName);
                // A null lookup comes back as null with lastError set to NO_RECORD, so an absent
                // key carries that code.
                if (value == null)
                {
                    lastError = NO_RECORD;
                }
                return value;
            }, null, out nErr);
        }

        public int SetKeyValuesOfBuisnessTIN(string BusinessTIN, string KeyName, string KeyValue, string Param, out long nErr)
        {
            // INSERT OR REPLACE swaps out any row that clashes on a unique key of
            // BusinessKeyValues. Which columns form that key is set by the schema; without a
            // clash, a new row is added.
            return Try(() => Exec("INSERT OR REPLACE INTO BusinessKeyValues (BusinessTIN, KeyName, KeyValue, Param) VALUES (@0, @1, @2, @3)", BusinessTIN, KeyName, KeyValue, Param), -1, out nErr);
        }

        #endregion

        #region VFD config and fiscal day

        public int InsertVFDConfig(VFDConfig objConfig, out long nErr)
        {
            return Try(() => Insert("VFDConfig", objConfig), -1, out nErr);
        }

        /// <summary>
        /// Stores the configuration (by device serial) with its applicable taxes and the HSN
        /// codes to add, all or nothing.
        /// </summary>
        public bool SaveVFDConfig(VFDConfig objConfig, List<HSNMaster> HSNToBeAdded, out long nErr)
        {
            return Try(() =>
            {
                // HSN rows go through Upsert keyed on HSNCode, after the config and its taxes; a
                // null list adds no codes.
                Batch(() =>
                {
                    SaveConfigAndTaxes(objConfig);
                    (HSNToBeAdded ?? new List<HSNMaster>()).ForEach(hsn => Upsert("HSNMaster", hsn, "HSNCode"));
                });
                return true;
            }, false, out nErr);
        }

        /// <summary>
        /// Same, removing the tax types the authority no longer lists. The first-day flag changes
        /// nothing stored here.
        /// </summary>
        public bool SaveVFDConfig(VFDConfig objConfig, List<string> TaxToBeRemoved, bool IsFirstDay, out long nErr)
        {
            return Try(() =>
            {
                // Removals run before the save. A tax type listed both in TaxToBeRemoved and in
                // ApplicableTaxes is deleted and then written again: removing VAT while VAT is
                // applicable leaves a VAT row.
                Batch(() =>
                {
                    (TaxToBeRemoved ?? new List<string>()).ForEach(tax => Exec("DELETE FROM TaxTypeMaster WHERE TaxType = @0", tax));
                    SaveConfigAndTaxes(objConfig);
                });
                return true;
            }, false, out nErr);
        }

        private void SaveConfigAndTaxes(VFDConfig objConfig)
        {
            // Both SaveVFDConfig overloads write through here: the config keyed on DeviceSerialNo,
            // and each applicable tax keyed on TaxType. A null tax list writes no taxes.
            Upsert("VFDConfig", objConfig, "DeviceSerialNo");
            (objConfig.ApplicableTaxes ?? new List<TaxTypeMaster>()).ForEach(tax => Upsert("TaxTypeMaster", tax, "TaxType"));
        }

        public VFDConfig GetVFDConfig(string Serial, out long nErr)
        {
            return Try(() => Row<VFDConfig>("SELECT * FROM VFDConfig WHERE DeviceSerialNo = @0", Serial), null, out nErr);
        }

        public VFDConfig GetVFDConfigByTIN(string BusinessTIN, out long nErr)
        {
            // Matches the business TIN against TaxPayerTIN, the column every TIN-based config
            // update in this region filters on.
            return Try(() => Row<VFDConfig>("SELECT * FROM VFDConfig WHERE TaxPayerTIN = @0", BusinessTIN), null, out nErr);
        }

        public int UpdateReportingFrequency(string BusinessTIN, int ReportingFrequency, out long nErr)
        {
            // Sets the frequency on every config row of the TIN.
            return Try(() => Exec("UPDATE VFDConfig SET ReportingFrequency = @0 WHERE TaxPayerTIN = @1", ReportingFrequency, BusinessTIN), -1, out nErr);
        }

        public List<VFDConfig> GetVFDConfigs(out long nErr)
        {
            return Try(() => Rows<VFDConfig>("SELECT * FROM VFDConfig ORDER BY Id"), new List<VFDConfig>(), out nErr);
        }

        public bool DeleteVFDConfig(string VFDSerial, out int nErr)
        {
            // True only when at least one row was deleted, so an unknown serial also gives false.
            return Try(() => Exec("DELETE FROM VFDConfig WHERE DeviceSerialNo = @0", VFDSerial) > 0, false, out nErr);
        }

        public int OpenDayLocally(string BusinessTIN, int DayNumber, string OpenDateTime, string ClosingTime, out long nErr)
        {
            // Sets the day number, open time, close time and local-open flag in one statement, for
            // every config of the TIN.
            return Try(() => Exec("UPDATE VFDConfig SET CurrentFiscalDay = @0, CurrentFiscalDate = @1, CurrentFiscalCloseTime = @2, IsDayOpenLocally = 1 WHERE TaxPayerTIN = @3",
                DayNumber, OpenDateTime, ClosingTime, BusinessTIN), -1, out nErr);
        }

        public int CloseDayLocally(string BusinessTIN, out long nErr)
        {
            // Clears only the flag; the day number, date and close time of the last opened day
            // remain.
            return Try(() => Exec("UPDATE VFDConfig SET IsDayOpenLocally = 0 WHERE TaxPayerTIN = @0", BusinessTIN), -1, out nErr);
        }

        /// <summary>
        /// Writes one field (a ManageVFDConfig.VFDConfigFields name) of the business's config.
        /// </summary>
        public int UpdateVFDConfig(string BusinessTIN, string Field, object Value, out long nErr)
        {
            return Try(() =>
            {
                // Two field names map to differently named columns: VFDSerial to DeviceSerialNo
                // and BusinessTIN to TaxPayerTIN. Any other name is used as the column, so
                // "VFDSerial" runs UPDATE VFDConfig SET [DeviceSerialNo] = @0. A null name, or one
                // IsColumn rejects, throws before anything is spliced, and -1 is the fallback.
                string column = Field == "VFDSerial" ? "DeviceSerialNo" : Field == "BusinessTIN" ? "TaxPayerTIN" : Field;
                if (column == null || !IsColumn("VFDConfig", column))
                {
                    throw new ArgumentException("VFDConfig has no field " + Field);
                }
                return Exec("UPDATE VFDConfig SET [" + column + "] = @0 WHERE TaxPayerTIN = @1", Value, BusinessTIN);
            }, -1, out nErr);
        }

        public int InsertVFDFiscalDayHistory(VFDFiscalDayHistory objHistory, out long nErr)
        {
            return Try(() => Insert("VFDFiscalDayHistory", objHistory), -1, out nErr);
        }

        /// <summary>
        /// Records the close-day outcome of the device's day CloseDayCounter.
        /// </summary>
        public int UpdateVFDFiscalDayHistory(VFDFiscalDayHistory objHistory, out long nErr)
        {
            // Matches on the config id and day counter and writes only the status and the three
            // signature fields; other fields of objHistory are ignored. No row is added when none
            // matches.
            return Try(() => Exec("UPDATE VFDFiscalDayHistory SET CloseDayStatus = @0, Signature = @1, SignatureHash = @2, SignatureCertificateThumbprint = @3 WHERE VFDConfigId = @4 AND CloseDayCounter = @5",
                objHistory.CloseDayStatus, objHistory.Signature, objHistory.SignatureHash, objHistory.SignatureCertificateThumbprint, objHistory.VFDConfigId, objHistory.CloseDayCounter), -1, out nErr);
        }

        /// <summary>
        /// Uses the same VFDConfigId and CloseDayCounter pair as UpdateVFDFiscalDayHistory; when
        /// several rows share it, the first one read is returned.
        /// </summary>
        public VFDFiscalDayHistory CheckIfCloseDayHistoryExist(VFDFiscalDayHistory objHistory, out long nErr)
        {
            // No history yet is an answer (null), not an error: the close-day caller goes on with it.
            return Try(() => Rows<VFDFiscalDayHistory>("SELECT * FROM VFDFiscalDayHistory WHERE VFDConfigId = @0 AND CloseDayCounter = @1", objHistory.VFDConfigId, objHistory.CloseDayCounter).FirstOrDefault(), null, out nErr);
        }

        #endregion

        #region VFD manager, device and branch

        public int InsertVFDManager(VFDManager objVFDManager, out int nErr)
        {
            return Try(() => Insert("VFDManager", objVFDManager), -1, out nErr);
        }

        public int GetIDBySerial(string VFDSerial)
        {
            // 0 is the fallback handed to Try here, not -1.
            return Try(() => IdOf("SELECT Id FROM VFDManager WHERE VFDSerial = @0", VFDSerial), 0);
        }

        public int InsertDeviceInfo(DeviceInformation objDeviceInfo, out long nErr)
        {
            // Despite the Insert name, device and branch records go through Upsert, keyed on
            // DeviceId and BranchId respectively.
            return Try(() => Upsert("DeviceInformation", objDeviceInfo, "DeviceId"), -1, out nErr);
        }

        public int InsertBranchInfo(BranchInformation objBranchInfo, out long nErr)
        {
            return Try(() => Upsert("BranchInformation", objBranchInfo, "BranchId"), -1, out nErr);
        }

        public BranchInformation GetBranchInfo(out long nErr)
        {
            // Only the row with the lowest Id is read.
            return Try(() => Row<BranchInformation>("SELECT * FROM BranchInformation ORDER BY Id LIMIT 1"), null, out nErr);
        }

        #endregion

        #region Driver meta

        private int SetMeta(string KeyName, string KeyValue)
        {
            // Not wrapped in Try, so a failure reaches the calling method's Try; that lets
            // UpdateCertificatePrivatekey run three of these inside one Batch. An existing key
            // that clashes on a unique key of DriverMeta gets its value replaced.
            return Exec("INSERT OR REPLACE INTO DriverMeta (KeyName, KeyValue) VALUES (@0, @1)", KeyName, KeyValue);
        }

        public string GetDriverMetaKeyvalue(string KeyName)
        {
            int nErr;
            // Convenience overload that discards the error code.
            return GetDriverMetaKeyvalue(KeyName, out nErr);
        }

        public string GetDriverMetaKeyvalue(string KeyName, out int nErr)
        {
            return Try(() =>
            {
                string value = Text("SELECT KeyValue FROM DriverMeta WHERE KeyName = @0", KeyName);
                // Same NO_RECORD marking as for business key values.
                if (value == null)
                {
                    lastError = NO_RECORD;
                }
                return value;
            }, null, out nErr);
        }

        public DriverMeta GetDriverMetaInfo(out long nErr)
        {
            return Try(() =>
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                // One query fetches the four keys. A NULL value is kept as null, and other values
                // become text in the invariant culture, so a stored number 1234.5 reads as
                // "1234.5" whatever the machine's locale.
                Use("SELECT KeyName, KeyValue FROM DriverMeta WHERE KeyName IN ('DC', 'GC', 'ZGROSS', 'ZNUM')", new object[0], cmd =>
                {
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            values[reader.GetString(0)] = reader.IsDBNull(1) ? null : Convert.ToString(reader.GetValue(1), CultureInfo.InvariantCulture);
                        }
                    }
                    // The count goes back to Use; the result is built from the values dictionary
                    // instead.
                    return values.Count;
                });
                string value;
                DriverMeta meta = new DriverMeta();
                // A key absent from DriverMeta leaves its field null.
                meta.DC = values.TryGetValue("DC", out value) ? value : null;
                meta.GC = values.TryGetValue("GC", out value) ? value : null;
                meta.ZGROSS = values.TryGetValue("ZGROSS", out value) ? value : null;
                meta.ZNUM = values.TryGetValue("ZNUM", out value) ? value : null;
                return meta;
            }, null, out nErr);
        }

        public int SetDriverMetaKeyValue(string KeyName, string KeyValue, out long nErr)
        {
            return Try(() => SetMeta(KeyName, KeyValue), -1, out nErr);
        }

        public int UpdateCertificatePrivatekey(string Certificate, string PrivateKey, string GC, out long nErr)
        {
            return Try(() =>
            {
                int rows = 0;
                // The three writes share one Batch; rows is the sum of the three Exec results, for
                // example 3 when each writes one row.
                Batch(() => rows = SetMeta("Certificate", Certificate) + SetMeta("PrivateKey", PrivateKey) + SetMeta("GC", GC));
                return rows;
            }, -1, out nErr);
        }

        public int SetHSDateValue(string Value)
        {
            // Stored under the HS_DATE_KEY meta key, replacing any earlier value.
            return Try(() => SetMeta(HS_DATE_KEY, Value), -1);
        }

        /// <summary>
        /// Adds the key with its first value; a key already there keeps its value (0 rows).
        /// </summary>
        public int InsertClientDriverMeta(string KeyName, string KeyValue)
        {
            return Try(() => Exec("INSERT OR IGNORE INTO DriverMeta (KeyName, KeyValue) VALUES (@0, @1)", KeyName, KeyValue), -1);
        }

        /// <summary>
        /// Checks that each backup file is a sound database. The key is not applied: the engine
        /// (the system's libsqlite3) has no codec, so backups stay unencrypted (see README).
        /// </summary>
        public bool ChangeDBKeyForBackup(List<string> BackupFiles, string Password, out long nErr, bool IsRecovery)
        {
            // All stops at the first file that is missing or whose quick_check result is not "ok",
            // returning false, and an empty list gives true. IsRecovery is not read.
            return Try(() => BackupFiles.All(file => File.Exists(file) && new DataManager(file, Password).Text("PRAGMA quick_check") == "ok"), false, out nErr);
        }

        #endregion

        #region Download manager

        public string GetVersionName(int Status)
        {
            int nErr;
            // Convenience overload that discards the error code.
            return GetVersionName(Status, out nErr);
        }

        public string GetVersionName(int Status, out int nErr)
        {
            // The newest row (highest Id) with the given status.
            return Try(() => Text("SELECT Version FROM DownloadManager WHERE Status = @0 ORDER BY Id DESC LIMIT 1", Status), null, out nErr);
        }

        public DownloadManager GetVersionDetails(int Status, out int nErr)
        {
            return Try(() => Row<DownloadManager>("SELECT * FROM DownloadManager WHERE Status = @0 ORDER BY Id DESC LIMIT 1", Status), null, out nErr);
        }

        public string GetDownloadedFileNameFromDb()
        {
            return Try(() => Text("SELECT FIleName FROM DownloadManager WHERE Status = @0 ORDER BY Id DESC LIMIT 1", DownloadManager.DOWNLOAD_COMPLETED), null);
        }

        public int DeleteVersion(string Version, out int nErr)
        {
            // Every row of that version is removed.
            return Try(() => Exec("DELETE FROM DownloadManager WHERE Version = @0", Version), -1, out nErr);
        }

        public DownloadManager GetVersionDetailsByVersion(string Version, out int nErr)
        {
            return Try(() => Row<DownloadManager>("SELECT * FROM DownloadManager WHERE Version = @0 ORDER BY Id DESC LIMIT 1", Version), null, out nErr);
        }

        public string GetCurrentVersion()
        {
            int nErr;
            return GetCurrentVersion(out nErr);
        }

        public string GetCurrentVersion(out int nErr)
        {
            // When several rows are flagged active, the one with the highest Id wins.
            return Try(() => Text("SELECT Version FROM DownloadManager WHERE IsActive = 1 ORDER BY Id DESC LIMIT 1"), null, out nErr);
        }

        public int UpdateVersionStatus(string Version, int Status)
        {
            return Try(() => Exec("UPDATE DownloadManager SET Status = @0 WHERE Version = @1", Status, Version), -1);
        }

        public int IgnorePreviousDownloadedVersion()
        {
            // Every completed download moves to the ignored status, not just the latest.
            return Try(() => Exec("UPDATE DownloadManager SET Status = @0 WHERE Status = @1", DownloadManager.IGNORE, DownloadManager.DOWNLOAD_COMPLETED), -1);
        }

        public string GetVersionNameToDownload(out int nErr)
        {
            return Try(() => Text("SELECT Version FROM DownloadManager WHERE Status = @0 ORDER BY Id DESC LIMIT 1", DownloadManager.AVAIALABLE), null, out nErr);
        }

        public List<Version> GetVersionNamesToDownload(out int nErr)
        {
            return Try(() =>
            {
                Version version;
                // Only text that Version.TryParse accepts is kept. "1.2.3" stays, while "beta" and
                // "2" are dropped, since a single number is not a valid Version. The out variable
                // is a throwaway, and no order is imposed.
                return Strings("SELECT Version FROM DownloadManager WHERE Status = @0", DownloadManager.AVAIALABLE).Where(v => Version.TryParse(v, out version)).Select(v => Version.Parse(v)).ToList();
            }, new List<Version>(), out nErr);
        }

        public int IsVersionAvailableInDB(string Version, out int nErr)
        {
            // Returns the row count for the version, not a flag: above 0 means it is recorded.
            return Try(() => Count("SELECT COUNT(*) FROM DownloadManager WHERE Version = @0", Version), -1, out nErr);
        }

        public int IgnorePreviousInstalledVersion(string Version, out int nErr)
        {
            // Clears the active flag on every other version and leaves the given one untouched; it
            // does not set it.
            return Try(() => Exec("UPDATE DownloadManager SET IsActive = 0 WHERE IsActive = 1 AND Version <> @0", Version), -1, out nErr);
        }

        public int IgnorePrivousAvailableVersion(out int nErr)
        {
            return Try(() => Exec("UPDATE DownloadManager SET Status = @0 WHERE Status = @1", DownloadManager.IGNORE, DownloadManager.AVAIALABLE), -1, out nErr);
        }

        /// <summary>
        /// The version becomes the only active one.
        /// </summary>
        public int MakeVersionActive(string Version, out int nErr)
        {
            return Try(() =>
            {
                int rows = 0;
                Batch(() =>
                {
                    // All other versions are cleared first, then the given one is set. rows counts
                    // only the second statement, so a version with no row gives 0 and leaves no
                    // row active.
                    Exec("UPDATE DownloadManager SET IsActive = 0 WHERE Version <> @0", Version);
                    rows = Exec("UPDATE DownloadManager SET IsActive = 1 WHERE Version = @0", Version);
                });
                return rows;
            }, -1, out nErr);
        }

        public int InsertDownloadManager(DownloadManager objDownloadManager, out int nErr)
        {
            return Try(() => Insert("DownloadManager", objDownloadManager), -1, out nErr);
        }

        public int CleanFailedAttempts(out int nErr)
        {
            return Try(() => Exec("DELETE FROM DownloadManager WHERE Status = @0", DownloadManager.DOWNLOADING_FAILED), -1, out nErr);
        }

        /// <summary>
        /// Drops downloads that never finished.
        /// </summary>
        public int CleanUnSuccessFullDownloadAttempt(out int nErr)
        {
            // Rows still in the started status are removed, just as CleanFailedAttempts removes
            // the failed ones.
            return Try(() => Exec("DELETE FROM DownloadManager WHERE Status = @0", DownloadManager.DOWNLOAD_STARTED), -1, out nErr);
        }

        public bool IsAnyUpdateReadyForInstall(out int nErr)
        {
            // True when at least one completed download is waiting; false is also the fallback.
            return Try(() => Count("SELECT COUNT(*) FROM DownloadManager WHERE Status = @0", DownloadManager.DOWNLOAD_COMPLETED) > 0, false, out nErr);
        }

        #endregion

        #region Schema upkeep

        public bool CheckIfColumnExists(string TableName, string ColumnName, out int nErr)
        {
            return Try(() => Count("SELECT COUNT(*) FROM pragma_table_info(@0) WHERE name = @1", TableName, ColumnName) > 0, false, out nErr);
        }

        /// <summary>
        /// Runs the caller's schema statement.
        /// </summary>
        public int UpdateTable(string Query, out int nErr)
        {
            // The text runs unchanged as SQL, with no bound values; -1 is the fallback.
            return Try(() => Exec(Query), -1, out nErr);
        }

        #endregion
    }
}

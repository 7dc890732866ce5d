/*
 * DataManager, item and tax tables: the PLU item master, KRA items, item codes and class codes,
 * the HSN (tax code) master, tax types with their history, tax-token mappings and currencies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvemex.VFDBox.Common;

namespace Torvemex.VFDBox.Core.Interfaces
{
    public partial class DataManager
    {
        /// <summary>
        /// Driver meta key of the HS master's last update date (SyncHSNMaster, SetHSDateValue).
        /// </summary>
        public const string HS_DATE_KEY = "HSNMaster";

        /// <summary>
        /// Updates the rows whose key matches the entity, or inserts it when there are none.
        /// </summary>
        private int Upsert(string table, object entity, string key)
        {
            // Update runs first and its affected-row count picks the path: 0 means no row has that
            // key value, so the entity is inserted instead; any positive count is returned as is.
            // Two stored rows sharing the key would both be updated and 2 returned.
            int rows = Update(table, entity, key);
            return rows > 0 ? rows : Insert(table, entity);
        }

        #region PLU items

        public int InsertItemInPLU(PLUMaster objPLUMaster)
        {
            // -1 is the value given to Try for failure, so a caller can tell a failed insert apart
            // from the 0 rows an update reports when nothing matched.
            return Try(() => Insert("PLUMaster", objPLUMaster), -1);
        }

        public int UpdateItemInPLU(PLUMaster objPLUMaster)
        {
            // Matches on Id, so the object must carry the stored row's Id; an Id that no row has
            // changes nothing and yields 0.
            return Try(() => Update("PLUMaster", objPLUMaster, "Id"), -1);
        }

        public int UpdateItemInPLUForNTR(PLUMaster objPLUMaster)
        {
            // Keyed on ItemCode instead of Id, for callers that know the code but not the row Id;
            // every row holding that code is overwritten.
            return Try(() => Update("PLUMaster", objPLUMaster, "ItemCode"), -1);
        }

        public int UpdateItembyItemCode(PLUMaster objPLUMaster, out long nErr)
        {
            // Same update by ItemCode as UpdateItemInPLUForNTR; this overload also hands back the
            // error code through nErr.
            return Try(() => Update("PLUMaster", objPLUMaster, "ItemCode"), -1, out nErr);
        }

        /// <summary>
        /// True when another item (any Id but the given one) has the code, so an edited item does
        /// not clash with itself. Mode is not needed for that.
        /// </summary>
        public bool CheckDuplicateItemCode(string ItemCode, int Mode, int Id)
        {
            // Id <> @1 drops the row being edited from the count. For a new item, pass an Id that
            // no row has, such as 0, and the check then covers the whole table.
            return Try(() => Count("SELECT COUNT(*) FROM PLUMaster WHERE ItemCode = @0 AND Id <> @1", ItemCode, Id) > 0, false);
        }

        public bool CheckDuplicateItemCodeForNTR(string ItemCode)
        {
            // There is no Id exclusion here, so the item's own row counts too: any stored row with
            // the code makes this true.
            return Try(() => Count("SELECT COUNT(*) FROM PLUMaster WHERE ItemCode = @0", ItemCode) > 0, false);
        }

        /// <summary>
        /// A filter that starts with % is a search pattern (VfdOperations.GetPLUFIlterString) over
        /// item code and name.
        /// </summary>
        public List<PLUMaster> PLUItemList(int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder)
        {
            int total = 0;
            object value = null;
            // Only a filter that starts with % is rewritten. Any other string, null included, goes
            // to Page exactly as given.
            if (strFilterString != null && strFilterString.StartsWith("%"))
            {
                // The user's pattern is kept as a bound value and the filter becomes a fixed
                // clause. The typed text is therefore never spliced into SQL. For %milk% the page
                // holds items whose code or name contains milk.
                value = strFilterString;
                // @2 refers to the value passed as Page's last argument. One parameter serves both
                // LIKE tests.
                strFilterString = "(ItemCode LIKE @2 OR ItemName LIKE @2)";
            }
            // Both table arguments are PLUMaster, and false sits in the slot where
            // InvoiceSignDataList passes its numeric-sort flag. On failure the fallback is an
            // empty list and total stays 0.
            List<PLUMaster> list = Try(() => Page<PLUMaster>("PLUMaster", "PLUMaster", start, pageSize, out total, strFilterString, sortColumn, sortOrder, false, value), new List<PLUMaster>());
            // The count goes through the local total because a lambda cannot capture an out
            // parameter. It is copied out only after the query has run.
            TotalRecord = total;
            return list;
        }

        public int GetHSNIdByItemCode(string ItemCode, out int nError)
        {
            // IdOf yields 0 and sets NO_RECORD when no item has the code. 0 is also the fallback
            // when the query fails.
            return Try(() => IdOf("SELECT HSNId FROM PLUMaster WHERE ItemCode = @0", ItemCode), 0, out nError);
        }

        public int GetHSNIdByItemName(string ItemName, out int nError)
        {
            // Same lookup, but by exact item name, so a name differing only in spacing or case
            // finds nothing.
            return Try(() => IdOf("SELECT HSNId FROM PLUMaster WHERE ItemName = @0", ItemName), 0, out nError);
        }

        private int IdOf(string sql, params object[] args)
        {
            object id = Scalar(sql, args);
            // Convert.ToInt32(null) would also return 0. This branch exists to set lastError to
            // NO_RECORD, so callers can see that the row was missing.
            if (id == null)
            {
                lastError = NO_RECORD;
                return 0;
            }
            // Convert narrows whatever numeric type the scalar comes back as; a value beyond int
            // range throws instead of wrapping.
            return Convert.ToInt32(id);
        }

        public List<string> GetActiveItemCodes(out int nError)
        {
            // Only enabled items are listed, sorted by code, so disabled items drop out of pick
            // lists while their rows are kept.
            return Try(() => Strings("SELECT ItemCode FROM PLUMaster WHERE IsEnabled = 1 ORDER BY ItemCode"), new List<string>(), out nError);
        }

        public List<string> GetActiveItemNames(out int nError)
        {
            return Try(() => Strings("SELECT ItemName FROM PLUMaster WHERE IsEnabled = 1 ORDER BY ItemName"), new List<string>(), out nError);
        }

        /// <summary>
        /// Rebuilds the item table with an AUTOINCREMENT Id when an older file has a plain one.
        /// </summary>
        public bool SetPLUMasterIdAsAutoIncrement(out long nErr)
        {
            return Try(() =>
            {
                // Reads the CREATE statement that SQLite keeps in sqlite_master, to see how the Id
                // column was declared.
                string sql = Text("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = 'PLUMaster'");
                // A case-insensitive text search on that statement. Once the table has been
                // rebuilt it contains AUTOINCREMENT, so later calls skip straight to true and the
                // method can be called repeatedly.
                if (sql.IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    Batch(() =>
                    {
                        // The column list comes from the PLUMaster entity's properties minus Id,
                        // each bracketed and typed by SqlType. Id is then declared separately as
                        // the AUTOINCREMENT key.
                        string columns = string.Join(", ", Columns("PLUMaster").Where(c => c.Name != "Id").Select(c => "[" + c.Name + "] " + SqlType(c.PropertyType)));
                        Exec("CREATE TABLE PLUMaster_New (Id INTEGER PRIMARY KEY AUTOINCREMENT, " + columns + ")");
                        // SELECT * copies by position. This works only while the old table's
                        // columns sit in the same order as Id followed by the entity's columns in
                        // Columns order.
                        Exec("INSERT INTO PLUMaster_New SELECT * FROM PLUMaster");
                        // Drop and rename run inside the same Batch as the copy, so a failure
                        // partway leaves the original table in place.
                        Exec("DROP TABLE PLUMaster");
                        Exec("ALTER TABLE PLUMaster_New RENAME TO PLUMaster");
                    });
                }
                // True both when the table was rebuilt and when it already had AUTOINCREMENT.
                return true;
            }, false, out nErr);
        }

        #endregion

        #region KRA items, item codes and class codes

        /// <summary>
        /// Stores the items by code and records the request date under KeyName, all or nothing.
        /// </summary>
        public bool SyncItems(List<KRAItem> lstItems, string KeyName, string LastRequestDate, out long nErr)
        {
            return Try(() =>
            {
                Batch(() =>
                {
                    // Each item is matched on Code: known codes are updated and new ones inserted.
                    // Nothing is removed, so codes missing from the list keep their rows.
                    lstItems.ForEach(item => Upsert("KRAItem", item, "Code"));
                    // Stored inside the batch, so the recorded request date never moves past items
                    // that failed to save.
                    SetMeta(KeyName, LastRequestDate);
                });
                return true;
            }, false, out nErr);
        }

        public KRAItem GetKRAItem(string ItemCode, out long nErr)
        {
            return Try(() => Row<KRAItem>("SELECT * FROM KRAItem WHERE Code = @0", ItemCode), null, out nErr);
        }

        public KRAItem GetKRAItemByItemName(string ItemName, out long nErr)
        {
            return Try(() => Row<KRAItem>("SELECT * FROM KRAItem WHERE Name = @0", ItemName), null, out nErr);
        }

        public List<KRAItem> GetKRAItemList(int start, int pageSize, out int TotalRecord, string strFilterString, string sortColumn, string sortOrder)
        {
            int total = 0;
            // Unlike PLUItemList there is no search rewrite here: the filter reaches Page
            // unchanged and with no bound value.
            List<KRAItem> list = Try(() => Page<KRAItem>("KRAItem", "KRAItem", start, pageSize, out total, strFilterString, sortColumn, sortOrder), new List<KRAItem>());
            TotalRecord = total;
            return list;
        }

        public bool SyncItemCodes(List<ItemCode> lstItemCodes, string KeyName, string LastRequestDate, out long nErr)
        {
            return Try(() =>
            {
                Batch(() =>
                {
                    // Matched on Code, the same way as KRA items.
                    lstItemCodes.ForEach(code => Upsert("ItemCode", code, "Code"));
                    SetMeta(KeyName, LastRequestDate);
                });
                return true;
            }, false, out nErr);
        }

        public bool SyncCodes(List<ClassMaster> lstClassMaster, List<TaxTypeMaster> TaxList, string KeyName, string LastRequestDate, out long nErr)
        {
            return Try(() =>
            {
                Batch(() =>
                {
                    // Class codes are upserted by ClassCode and tax types by TaxType. TaxList may
                    // be null, in which case it adds nothing.
                    lstClassMaster.ForEach(code => Upsert("ClassMaster", code, "ClassCode"));
                    (TaxList ?? new List<TaxTypeMaster>()).ForEach(tax => Upsert("TaxTypeMaster", tax, "TaxType"));
                    // The sync date under KeyName is saved in the same batch as both tables.
                    SetMeta(KeyName, LastRequestDate);
                });
                return true;
            }, false, out nErr);
        }

        /// <summary>
        /// The class codes asked for, or all of them when none are named.
        /// </summary>
        public List<ClassMaster> GetClassCodes(string[] inputClass, out long nErr)
        {
            return Try(() =>
            {
                // Null and an empty array both mean every class code.
                if (inputClass == null || inputClass.Length == 0)
                {
                    return Rows<ClassMaster>("SELECT * FROM ClassMaster ORDER BY ClassCode");
                }
                // One placeholder per code. For two codes A and B this builds @0, @1, and the
                // codes are bound in that order.
                string names = string.Join(", ", inputClass.Select((c, i) => "@" + i));
                // Codes that have no stored row are simply missing from the result; no error is
                // raised for them.
                return Rows<ClassMaster>("SELECT * FROM ClassMaster WHERE ClassCode IN (" + names + ") ORDER BY ClassCode", inputClass.Cast<object>().ToArray());
            }, new List<ClassMaster>(), out nErr);
        }

        #endregion

        #region HSN master

        public List<HSNMaster> GetHSNForAutoComplete(string Pattern)
        {
            // The pattern is used twice: the code must start with it, while the name may contain
            // it anywhere. For 12, this matches code 1203 and a name such as Item 12. Deleted
            // codes are left out.
            return Try(() => Rows<HSNMaster>("SELECT * FROM HSNMaster WHERE IsDeleted = 0 AND (HSNCode LIKE @0 OR HSNName LIKE @1) ORDER BY HSNCode", Pattern + "%", "%" + Pattern + "%"), new List<HSNMaster>());
        }

        public HSNMaster GetHSNMasterById(long Id)
        {
            // Unlike the autocomplete, this does not filter IsDeleted, so a deleted code can still
            // be read by its Id.
            return Try(() => Row<HSNMaster>("SELECT * FROM HSNMaster WHERE Id = @0", Id), null);
        }

        public HSNMaster GetHSNMasterById(long Id, out long nErr)
        {
            return Try(() => Row<HSNMaster>("SELECT * FROM HSNMaster WHERE Id = @0", Id), null, out nErr);
        }

        public HSNMaster GetHSNByTax(decimal TaxRate, out long nErr, bool IsVatExempt)
        {
            // Picks the oldest live code (lowest Id) with exactly this rate and exemption flag.
            // The flag is bound as 1 or 0 to match the stored column.
            return Try(() => Row<HSNMaster>("SELECT * FROM HSNMaster WHERE IsDeleted = 0 AND Taxrate = @0 AND IsVatExempt = @1 ORDER BY Id", TaxRate, IsVatExempt ? 1 : 0), null, out nErr);
        }

        public HSNMaster GetLastInsertedHSN(out long nErr)
        {
            // Newest by Id, deleted rows included.
            return Try(() => Row<HSNMaster>("SELECT * FROM HSNMaster ORDER BY Id DESC LIMIT 1"), null, out nErr);
        }

        public int GetHSIdbyHsCode(string HSNCode, out int nErr)
        {
            // Deleted codes match too. The result is 0 with NO_RECORD when the code is absent.
            return Try(() => IdOf("SELECT Id FROM HSNMaster WHERE HSNCode = @0", HSNCode), 0, out nErr);
        }

        /// <summary>
        /// Adds, updates (by code) and marks deleted in one transaction, then records UpdatedOn.
        /// </summary>
        public bool SyncHSNMaster(List<HSNMaster> lHSNforInsert, List<HSNMaster> lHSNforUpdate, List<string> lHSNforDelete, string UpdatedOn)
        {
            return Try(() =>
            {
                // Order inside the batch is insert, then update, then mark deleted, so a code in
                // both the insert and delete lists ends up deleted. Deleting only sets IsDeleted,
                // so lookups by Id or code still find the row. Any null list counts as empty.
                Batch(() =>
                {
                    (lHSNforInsert ?? new List<HSNMaster>()).ForEach(hsn => Insert("HSNMaster", hsn));
                    (lHSNforUpdate ?? new List<HSNMaster>()).ForEach(hsn => Update("HSNMaster", hsn, "HSNCode"));
                    (lHSNforDelete ?? new List<string>()).ForEach(code => Exec("UPDATE HSNMaster SET IsDeleted = 1 WHERE HSNCode = @0", code));
                    // Written last but inside the batch, so the HS date moves only together with
                    // the data.
                    SetMeta(HS_DATE_KEY, UpdatedOn);
                });
                return true;
            }, false);
        }

        public bool SyncHSN(List<HSNMaster> HsnList)
        {
            return Try(() =>
            {
                // Upserts by HSNCode without recording any date, unlike SyncHSNMaster.
                Batch(() => HsnList.ForEach(hsn => Upsert("HSNMaster", hsn, "HSNCode")));
                return true;
            }, false);
        }

        public HSNMaster GetHSNByCode(string HSNCode, out int nErr)
        {
            // Exact code match, deleted rows included.
            return Try(() => Row<HSNMaster>("SELECT * FROM HSNMaster WHERE HSNCode = @0", HSNCode), null, out nErr);
        }

        /// <summary>
        /// True when a live code other than row Id exists; the operation is a lookup by code.
        /// </summary>
        public bool CheckDuplicateHSNCode(string HSNCode, int Operation, int Id, out long nErr)
        {
            // IsDeleted = 0 lets a deleted code be used again, and Id <> @1 keeps a row from
            // clashing with itself.
            return Try(() => Count("SELECT COUNT(*) FROM HSNMaster WHERE HSNCode = @0 AND Id <> @1 AND IsDeleted = 0", HSNCode, Id) > 0, false, out nErr);
        }

        public int SetHSNTaxType(string HSNCode, string TaxType, out long nErr)
        {
            // Changes every row with the code and returns how many rows changed. The rate and tax
            // name are not refreshed here; UpdateHsnMasterCommon does that.
            return Try(() => Exec("UPDATE HSNMaster SET TaxType = @0 WHERE HSNCode = @1", TaxType, HSNCode), -1, out nErr);
        }

        /// <summary>
        /// Copies each tax type's current rate and name into the HSN codes of that type.
        /// </summary>
        public int UpdateHsnMasterCommon()
        {
            // Correlated subqueries look up each row's own TaxType. The WHERE keeps rows whose
            // type has no TaxTypeMaster entry from being set to NULL. Example: if a type's rate
            // becomes 16, every HSN row of that type gets Taxrate 16 after this call.
            return Try(() => Exec("UPDATE HSNMaster SET Taxrate = (SELECT t.TaxRate FROM TaxTypeMaster t WHERE t.TaxType = HSNMaster.TaxType), "
                + "TaxName = (SELECT t.Name FROM TaxTypeMaster t WHERE t.TaxType = HSNMaster.TaxType) "
                + "WHERE TaxType IN (SELECT TaxType FROM TaxTypeMaster)"), -1);
        }

        #endregion

        #region Tax types and history

        public int UpsertTaxTypeMaster(TaxTypeMaster objTax)
        {
            // The same call adds a new tax type or overwrites the one with the same TaxType.
            return Try(() => Upsert("TaxTypeMaster", objTax, "TaxType"), -1);
        }

        public int UpdateTaxTypeMaster(TaxTypeMaster objTax)
        {
            // Returns 0 when the TaxType is not stored yet; nothing is inserted.
            return Try(() => Update("TaxTypeMaster", objTax, "TaxType"), -1);
        }

        public int InsertTaxTypeMaster(TaxTypeMaster objTax)
        {
            return Try(() => Insert("TaxTypeMaster", objTax), -1);
        }

        public bool IsTaxCodeCodeDuplicate(string TaxType)
        {
            // There is no Id exclusion, so a type that is already stored always counts as a
            // duplicate of itself.
            return Try(() => Count("SELECT COUNT(*) FROM TaxTypeMaster WHERE TaxType = @0", TaxType) > 0, false);
        }

        public TaxTypeMaster GetTaxRatebyHSN(string HSNCode)
        {
            // Joins through the HSN row's TaxType, so it returns the tax type currently linked to
            // that code.
            return Try(() => Row<TaxTypeMaster>("SELECT t.* FROM TaxTypeMaster t JOIN HSNMaster h ON h.TaxType = t.TaxType WHERE h.HSNCode = @0", HSNCode), null);
        }

        public List<TaxTypeMaster> GetTaxRates(out long nErr)
        {
            // Sorted by TaxType code.
            return Try(() => Rows<TaxTypeMaster>("SELECT * FROM TaxTypeMaster ORDER BY TaxType"), new List<TaxTypeMaster>(), out nErr);
        }

        public TaxTypeMaster GetTaxDetails(string TaxType, out long nErr)
        {
            return Try(() => Row<TaxTypeMaster>("SELECT * FROM TaxTypeMaster WHERE TaxType = @0", TaxType), null, out nErr);
        }

        /// <summary>
        /// The standard VAT rate is the highest rate of the tax types.
        /// </summary>
        public decimal GetStandardVatTaxRate(out long nErr)
        {
            return Try(() =>
            {
                // MAX over every row. Example: with rates 0, 8 and 16 the result is 16.
                object rate = Scalar("SELECT MAX(TaxRate) FROM TaxTypeMaster");
                // No value means the table has no rates; this sets NO_RECORD and returns 0.
                if (rate == null)
                {
                    lastError = NO_RECORD;
                    return 0m;
                }
                return Convert.ToDecimal(rate);
            }, 0m, out nErr);
        }

        public bool DeleteTax(string TaxType, out long nErr)
        {
            // True only if a row was removed. HSN rows still naming the type are not touched.
            return Try(() => Exec("DELETE FROM TaxTypeMaster WHERE TaxType = @0", TaxType) > 0, false, out nErr);
        }

        public int InsertTaxTypeHistory(TaxTypeMaster objTax, out long nErr)
        {
            // The TaxTypeMaster entity is written into the history table, so the history rows hold
            // the same fields as the master.
            return Try(() => Insert("TaxTypeHistory", objTax), -1, out nErr);
        }

        /// <summary>
        /// The superseded rates of a tax type, newest first (GlobalDBManager.GetTaxTypeHistory).
        /// </summary>
        public List<TaxTypeMaster> GetTaxTypeHistoryList(string TaxType, out long nErr)
        {
            return Try(() => Rows<TaxTypeMaster>("SELECT * FROM TaxTypeHistory WHERE TaxType = @0 ORDER BY Id DESC", TaxType), new List<TaxTypeMaster>(), out nErr);
        }

        public bool SaveTaxesAndHSN(List<TaxTypeMaster> TaxList, List<HSNMaster> HSNList, out long nErr)
        {
            return Try(() =>
            {
                // Tax types go in before HSN codes, in one batch, and either list may be null.
                // Rates on the HSN rows are taken from the HSN objects as given;
                // UpdateHsnMasterCommon recomputes them from the tax types.
                Batch(() =>
                {
                    (TaxList ?? new List<TaxTypeMaster>()).ForEach(tax => Upsert("TaxTypeMaster", tax, "TaxType"));
                    (HSNList ?? new List<HSNMaster>()).ForEach(hsn => Upsert("HSNMaster", hsn, "HSNCode"));
                });
                return true;
            }, false, out nErr);
        }

        #endregion

        #region Tax-token mapping and currency

        /// <summary>
        /// One mapping per tax token: saving a token again replaces its mapping.
        /// </summary>
        public int saveTaxTokenMapping(TaxTokenMapping objMapping, out long nErr)
        {
            // Returns the rows updated or inserted, and -1 when the call fails.
            return Try(() => Upsert("TaxTokenMapping", objMapping, "TaxToken"), -1, out nErr);
        }

        public List<TaxTokenMapping> GetTaxTokenMappings(out long nErr)
        {
            return Try(() => Rows<TaxTokenMapping>("SELECT * FROM TaxTokenMapping ORDER BY TaxToken"), new List<TaxTokenMapping>(), out nErr);
        }

        public int DeleteTaxTokenMapping(long MappingId, out long nErr)
        {
            // Deletes by row Id, not by token; an unknown Id returns 0.
            return Try(() => Exec("DELETE FROM TaxTokenMapping WHERE Id = @0", MappingId), -1, out nErr);
        }

        /// <summary>
        /// Currencies with a rate.
        /// </summary>
        public List<CurrencyMaster> ValidCurrencyList()
        {
            // The error code is discarded; on failure the caller just gets an empty list.
            long nErr;
            return ValidCurrencyList(out nErr);
        }

        public List<CurrencyMaster> ValidCurrencyList(out long nErr)
        {
            // A zero, negative or NULL ExcRate leaves the currency out, because NULL > 0 is not
            // true in SQL.
            return Try(() => Rows<CurrencyMaster>("SELECT * FROM CurrencyMaster WHERE ExcRate > 0 ORDER BY CurrencyCode"), new List<CurrencyMaster>(), out nErr);
        }

        public int UpsertCurrencyMaster(CurrencyMaster objCurrency)
        {
            // Keyed on CurrencyCode, so saving an existing code overwrites its rate.
            return Try(() => Upsert("CurrencyMaster", objCurrency, "CurrencyCode"), -1);
        }

        #endregion
    }
}

/*
 * Base of the data managers: hands out the DataManager of the common database or of a business's
 * own database (paths from Global's credentials), one per database kept in DataWrappers, and the
 * helpers the managers share: the tax rate in force on an invoice date and the list icons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Interfaces;
using Torvemex.VFDBox.Core.Logging;

namespace VFD.DBManager
{
    public class GlobalDBManager
    {
        /// <summary>
        /// The DataManagers handed out so far, one per TIN; the common database has TIN null.
        /// </summary>
        public static readonly List<DataWrapper> DataWrappers = new List<DataWrapper>();

        public GlobalDBManager()
        {
        }

        /// <summary>
        /// The business's own database; every TargetDatabase but the common ones names it.
        /// </summary>
        public static DataManager GetdataAccessWrapperForSpecific(string BusinessTIN)
        {
            return GetWrapper(BusinessTIN, () => Global.GetSpecificDatabaseCredentials(BusinessTIN));
        }

        public static DataManager GetdataAccessWrapperForSpecific(string BusinessTIN, TargetDatabase Database)
        {
            return GetdataAccessWrapperForSpecific(BusinessTIN);
        }

        public static DataManager GetdataAccessWrapperForCommon()
        {
            return GetWrapper(null, Global.GetDatabaseCredentials);
        }

        /// <summary>
        /// The TIN is not used: there is one common database.
        /// </summary>
        public static DataManager GetdataAccessWrapperForCommon(string BusinessTIN, TargetDatabase Database)
        {
            return GetdataAccessWrapperForCommon();
        }

        private static DataManager GetWrapper(string BusinessTIN, Func<KeyValuePair<string, string>[]> Credentials)
        {
            lock (DataWrappers)
            {
                DataWrapper wrapper = DataWrappers.FirstOrDefault(w => w.TIN == BusinessTIN);
                if (wrapper == null)
                {
                    KeyValuePair<string, string>[] credentials = Credentials();
                    if (credentials == null)
                    {
                        return null;
                    }
                    wrapper = new DataWrapper();
                    wrapper.TIN = BusinessTIN;
                    wrapper.DataAccessWrapper = new DataManager(credentials[0].Value, credentials[1].Value);
                    DataWrappers.Add(wrapper);
                }
                return wrapper.DataAccessWrapper;
            }
        }

        /// <summary>
        /// Forgets the business's DataManager and closes pooled connections, so its folder can be
        /// removed.
        /// </summary>
        public static void ReleaseDataManager(string BusinessTIN)
        {
            lock (DataWrappers)
            {
                DataWrappers.RemoveAll(w => w.TIN == BusinessTIN);
            }
            Mono.Data.Sqlite.SqliteConnection.ClearAllPools();
        }

        /// <summary>
        /// The rate of TaxType on the invoice date. When the current rate's validity
        /// (ValidFrom..ValidUpto, either may be empty) covers the date, nErr is -476 and null comes
        /// back: the current rate stands. Otherwise the history row whose P1..P2 covers it, or
        /// null with nErr 0 when none does. A date that does not parse gives DB_ERROR.
        /// </summary>
        public static TaxTypeMaster GetTaxTypeHistory(DataManager dm, string InvoiceDate, string InvoiceDateFormat, string ValidFrom, string ValidUpto, string TaxType, out long nErr)
        {
            DateTime date;
            if (!DateTime.TryParseExact(InvoiceDate, InvoiceDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                && !DateTime.TryParse(InvoiceDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                VFDLogger.LogErrorMessage("Invoice date " + InvoiceDate + " does not match " + InvoiceDateFormat);
                nErr = DataManager.DB_ERROR;
                return null;
            }
            if (Covers(ValidFrom, ValidUpto, date))
            {
                nErr = -476;
                return null;
            }
            List<TaxTypeMaster> history = dm.GetTaxTypeHistoryList(TaxType, out nErr);
            return history.FirstOrDefault(tax => !string.IsNullOrEmpty(tax.P1 + tax.P2) && Covers(tax.P1, tax.P2, date));
        }

        private static bool Covers(string From, string Upto, DateTime Date)
        {
            DateTime bound;
            if (!string.IsNullOrEmpty(From) && DateTime.TryParse(From, CultureInfo.InvariantCulture, DateTimeStyles.None, out bound) && Date < bound)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(Upto) && DateTime.TryParse(Upto, CultureInfo.InvariantCulture, DateTimeStyles.None, out bound) && Date > bound.Date.AddDays(1).AddTicks(-1))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The image resource of that name from the loaded assemblies; a blank 16x16 image when
        /// none carries it (the product's icons are not in the tree).
        /// </summary>
        public static Bitmap getIcon(string ResourceName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                string name = assembly.GetManifestResourceNames().FirstOrDefault(n => !string.IsNullOrEmpty(ResourceName)
                    && Path.GetFileNameWithoutExtension(n).EndsWith(ResourceName, StringComparison.OrdinalIgnoreCase));
                if (name != null)
                {
                    try
                    {
                        return new Bitmap(assembly.GetManifestResourceStream(name));
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }
            return new Bitmap(16, 16);
        }
    }
}

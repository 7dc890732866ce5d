/*
 * The business database over SQLite (Mono.Data.Sqlite on the system's libsqlite3). One instance
 * serves one database file: the common DriverADACore.db or a business's own copy under its TIN
 * folder. A missing file is created with every table on first use; the tables are built from the
 * entity classes named in Tables, one column per plain property, each with an Id key. The public
 * members, grouped by table, sit in the DataManager.*.cs files beside this one. Errors: a statement
 * the engine refuses gives DB_ERROR, a lookup that finds no row gives NO_RECORD; methods without an
 * error argument leave the code for GetErrorCodeWrapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mono.Data.Sqlite;
using Torvemex.VFDBox.Common;
using Torvemex.VFDBox.Core.Logging;

namespace Torvemex.VFDBox.Core.Interfaces
{
    public partial class DataManager
    {
        public const long DB_ERROR = -1;
        public const long NO_RECORD = -2;

        /// <summary>
        /// Table name and the entity whose properties are its columns. The tax history keeps
        /// superseded tax types, so it has the tax type's columns.
        /// </summary>
        private static readonly Dictionary<string, Type> Tables = new Dictionary<string, Type>
        {
            { "PLUMaster", typeof(PLUMaster) },
            { "KRAItem", typeof(KRAItem) },
            { "ItemCode", typeof(ItemCode) },
            { "ClassMaster", typeof(ClassMaster) },
            { "HSNMaster", typeof(HSNMaster) },
            { "TaxTypeMaster", typeof(TaxTypeMaster) },
            { "TaxTypeHistory", typeof(TaxTypeMaster) },
            { "TaxTokenMapping", typeof(TaxTokenMapping) },
            { "CurrencyMaster", typeof(CurrencyMaster) },
            { "QRCodes", typeof(QRCodes) },
            { "ServerCommands", typeof(ServerCommands) },
            { "InvoiceSignData", typeof(InvoiceSignData) },
            { "ZReportDetails", typeof(ZReportDetails) },
            { "VFDConfig", typeof(VFDConfig) },
            { "VFDFiscalDayHistory", typeof(VFDFiscalDayHistory) },
            { "VFDManager", typeof(VFDManager) },
            { "DeviceInformation", typeof(DeviceInformation) },
            { "BranchInformation", typeof(BranchInformation) },
            { "DownloadManager", typeof(DownloadManager) },
            { "VFDMaster", typeof(VFDMaster) }
        };

        /// <summary>
        /// Columns the callers write that their entity has no property for, and the two key/value
        /// tables (driver meta, and values kept per business TIN).
        /// </summary>
        private static readonly string[] ExtraSchema =
        {
            "ALTER TABLE InvoiceSignData ADD COLUMN ServerSignature TEXT",
            "ALTER TABLE InvoiceSignData ADD COLUMN ServerHash TEXT",
            "ALTER TABLE InvoiceSignData ADD COLUMN ServerReceiptId TEXT",
            "ALTER TABLE VFDConfig ADD COLUMN ReportingFrequency INTEGER",
            "CREATE TABLE DriverMeta (KeyName TEXT PRIMARY KEY, KeyValue TEXT)",
            "CREATE TABLE BusinessKeyValues (BusinessTIN TEXT, KeyName TEXT, KeyValue TEXT, Param TEXT, PRIMARY KEY (BusinessTIN, KeyName))"
        };

        private readonly string dataSource;
        /// <summary>
        /// Kept as given: Debian's libsqlite3 has no codec, so the file is not encrypted with it.
        /// </summary>
        private readonly string password;
        /// <summary>
        /// The code of the last call on this thread: the service's threads share one DataManager.
        /// </summary>
        [ThreadStatic]
        private static long lastError;
        /// <summary>
        /// The connection of a transaction running on this thread (see Batch).
        /// </summary>
        private readonly ThreadLocal<SqliteConnection> batch = new ThreadLocal<SqliteConnection>();

        public DataManager(string dataSource, string password)
        {
            this.dataSource = dataSource;
            this.password = password;
            if (!File.Exists(dataSource))
            {
                CreateDatabase();
            }
        }

        public string DataSource
        {
            get { return dataSource; }
        }

        /// <summary>
        /// The error code of the last call that reports none of its own.
        /// </summary>
        public long GetErrorCodeWrapper()
        {
            return lastError;
        }

        /// <summary>
        /// Runs the caller's own SQL, with args bound to @0, @1 ..., and returns its rows; null when
        /// the engine refuses it.
        /// </summary>
        public DataTable ExecuteQueryWrapper(string sql, params object[] args)
        {
            long nErr;
            return Try(() => Use(sql, args, cmd =>
            {
                DataTable table = new DataTable();
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }), null, out nErr);
        }

        private void CreateDatabase()
        {
            VFDLogger.LogInfoMessage("Creating database " + dataSource);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dataSource)));
                Batch(CreateTables);
            }
            catch (Exception ex)
            {
                // A half-made file would pass for a database next time, so it goes.
                VFDLogger.LogErrorMessage("Database " + dataSource + " could not be created: " + ex.Message);
                lastError = DB_ERROR;
                if (File.Exists(dataSource))
                {
                    File.Delete(dataSource);
                }
            }
        }

        private void CreateTables()
        {
            foreach (KeyValuePair<string, Type> table in Tables)
            {
                string columns = string.Join(", ", Columns(table.Key).Where(c => c.Name != "Id").Select(c => "[" + c.Name + "] " + SqlType(c.PropertyType)));
                Exec("CREATE TABLE [" + table.Key + "] (Id INTEGER PRIMARY KEY AUTOINCREMENT" + (columns.Length > 0 ? ", " + columns : "") + ")");
            }
            foreach (string sql in ExtraSchema)
            {
                Exec(sql);
            }
            // The rows the installer's template database held: the installed version, active, and
            // a first HS master date, so the first HS sync asks for every code.
            Insert("DownloadManager", new DownloadManager() { Version = Global.App_Version, Status = DownloadManager.INSTALLED_SUCCESSFULLY, IsActive = 1 });
            SetMeta(HS_DATE_KEY, "19000101000000");
        }

        #region Columns and rows

        /// <summary>
        /// The stored properties of a table's entity: public, read/write, of a plain type.
        /// </summary>
        private static List<PropertyInfo> Columns(string table)
        {
            return Tables[table].GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && SqlType(p.PropertyType) != null).ToList();
        }

        private static string SqlType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
            {
                return "TEXT";
            }
            if (type == typeof(int) || type == typeof(long) || type == typeof(bool) || type.IsEnum)
            {
                return "INTEGER";
            }
            if (type == typeof(decimal) || type == typeof(double))
            {
                return "NUMERIC";
            }
            if (type == typeof(byte[]))
            {
                return "BLOB";
            }
            return null;
        }

        private static bool IsColumn(string table, string column)
        {
            return column == "Id" || Columns(table).Any(c => c.Name.Equals(column, StringComparison.OrdinalIgnoreCase))
                || ExtraSchema.Any(s => s.StartsWith("ALTER TABLE " + table + " ADD COLUMN " + column + " ", StringComparison.OrdinalIgnoreCase));
        }

        private static T Read<T>(IDataRecord record) where T : new()
        {
            T item = new T();
            for (int i = 0; i < record.FieldCount; i++)
            {
                PropertyInfo property = typeof(T).GetProperty(record.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                object value = record.GetValue(i);
                if (property == null || !property.CanWrite || value == null || value is DBNull || SqlType(property.PropertyType) == null)
                {
                    continue;
                }
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type.IsEnum)
                {
                    value = Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }
                else if (type != typeof(byte[]))
                {
                    value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                }
                property.SetValue(item, value, null);
            }
            return item;
        }

        #endregion

        #region Statements

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + dataSource + ";Version=3;Default Timeout=30");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a statement whose values are @0, @1, ... in the order given.
        /// </summary>
        private T Use<T>(string sql, object[] args, Func<SqliteCommand, T> run)
        {
            SqliteConnection connection = batch.Value ?? Open();
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, connection))
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        object value = args[i] ?? DBNull.Value;
                        if (value is decimal)
                        {
                            value = ((decimal)value).ToString(CultureInfo.InvariantCulture);
                        }
                        else if (value is Enum || value is bool)
                        {
                            value = Convert.ToInt64(value);
                        }
                        cmd.Parameters.AddWithValue("@" + i, value);
                    }
                    return run(cmd);
                }
            }
            finally
            {
                if (batch.Value == null)
                {
                    connection.Dispose();
                }
            }
        }

        private int Exec(string sql, params object[] args)
        {
            return Use(sql, args, cmd => cmd.ExecuteNonQuery());
        }

        private object Scalar(string sql, params object[] args)
        {
            return Use(sql, args, cmd =>
            {
                object value = cmd.ExecuteScalar();
                return value is DBNull ? null : value;
            });
        }

        private List<T> Rows<T>(string sql, params object[] args) where T : new()
        {
            return Use(sql, args, cmd =>
            {
                List<T> rows = new List<T>();
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(Read<T>(reader));
                    }
                }
                return rows;
            });
        }

        private List<string> Strings(string sql, params object[] args)
        {
            return Use(sql, args, cmd =>
            {
                List<string> rows = new List<string>();
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0), CultureInfo.InvariantCulture));
                    }
                }
                return rows;
            });
        }

        /// <summary>
        /// The first row, or null with NO_RECORD.
        /// </summary>
        private T Row<T>(string sql, params object[] args) where T : class, new()
        {
            T row = Rows<T>(sql, args).FirstOrDefault();
            if (row == null)
            {
                lastError = NO_RECORD;
            }
            return row;
        }

        private string Text(string sql, params object[] args)
        {
            object value = Scalar(sql, args);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private int Count(string sql, params object[] args)
        {
            return Convert.ToInt32(Scalar(sql, args));
        }

        /// <summary>
        /// Inserts the entity's columns (all but Id) and returns the rows written.
        /// </summary>
        private int Insert(string table, object entity)
        {
            List<PropertyInfo> columns = Columns(table).Where(c => c.Name != "Id").ToList();
            string sql = "INSERT INTO [" + table + "] (" + string.Join(", ", columns.Select(c => "[" + c.Name + "]")) + ") VALUES ("
                + string.Join(", ", columns.Select((c, i) => "@" + i)) + ")";
            return Exec(sql, columns.Select(c => c.GetValue(entity, null)).ToArray());
        }

        /// <summary>
        /// Writes the entity's columns (all but Id and the keys) to the rows whose key columns
        /// equal the entity's own values of them.
        /// </summary>
        private int Update(string table, object entity, params string[] keys)
        {
            List<PropertyInfo> columns = Columns(table).Where(c => c.Name != "Id" && !keys.Contains(c.Name)).ToList();
            string sql = "UPDATE [" + table + "] SET " + string.Join(", ", columns.Select((c, i) => "[" + c.Name + "] = @" + i))
                + " WHERE " + string.Join(" AND ", keys.Select((k, i) => "[" + k + "] = @" + (columns.Count + i)));
            List<object> values = columns.Select(c => c.GetValue(entity, null)).ToList();
            values.AddRange(keys.Select(k => entity.GetType().GetProperty(k).GetValue(entity, null)));
            return Exec(sql, values.ToArray());
        }

        private long LastId()
        {
            return Convert.ToInt64(Scalar("SELECT last_insert_rowid()"));
        }

        /// <summary>
        /// One page of a table for the list screens. The filter is the caller's SQL condition
        /// (e.g. "StatusDesc ='IN-USE'"); a sort column that is not one of the table's falls back
        /// to Id, any sort order but DESC is ascending, and a page size of 0 gives every row.
        /// </summary>
        private List<T> Page<T>(string table, string source, int start, int pageSize, out int total, string filter, string sortColumn, string sortOrder, bool numericSort = false, object filterValue = null) where T : new()
        {
            string where = string.IsNullOrWhiteSpace(filter) ? string.Empty : " WHERE " + filter;
            total = Count("SELECT COUNT(*) FROM " + source + where, null, null, filterValue);
            string column = (sortColumn ?? string.Empty).Trim().Trim('[', ']');
            column = IsColumn(table, column) ? "[" + column + "]" : "Id";
            string order = (numericSort ? "CAST(" + column + " AS REAL)" : column) + ("DESC".Equals((sortOrder ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase) ? " DESC" : " ASC");
            string limit = pageSize > 0 ? " LIMIT @0 OFFSET @1" : string.Empty;
            return Rows<T>("SELECT * FROM " + source + where + " ORDER BY " + order + limit, pageSize, Math.Max(start, 0), filterValue);
        }

        /// <summary>
        /// Runs the work in one transaction on this thread's connection: all of it or nothing.
        /// </summary>
        private void Batch(Action work)
        {
            if (batch.Value != null)
            {
                work();
                return;
            }
            using (SqliteConnection connection = Open())
            using (SqliteTransaction transaction = connection.BeginTransaction())
            {
                batch.Value = connection;
                try
                {
                    work();
                    transaction.Commit();
                }
                finally
                {
                    batch.Value = null;
                }
            }
        }

        /// <summary>
        /// Runs the work, turning an exception into DB_ERROR (logged) and the failed value; on
        /// return nErr and GetErrorCodeWrapper hold the code.
        /// </summary>
        private T Try<T>(Func<T> work, T failed, out long nErr)
        {
            lastError = 0;
            T result;
            try
            {
                result = work();
            }
            catch (Exception ex)
            {
                VFDLogger.LogErrorMessage("Database " + dataSource + ": " + ex.Message);
                lastError = DB_ERROR;
                result = failed;
            }
            nErr = lastError;
            return result;
        }

        private T Try<T>(Func<T> work, T failed, out int nErr)
        {
            long nError;
            T result = Try(work, failed, out nError);
            nErr = (int)nError;
            return result;
        }

        private T Try<T>(Func<T> work, T failed)
        {
            long nErr;
            return Try(work, failed, out nErr);
        }

        #endregion
    }
}

// Replacement for SQL Server Compact 4.0 (not obtainable here) that works on SQLite:
// the connection keeps the SQL Compact names and connection string form and opens a SQLiteConnection.
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        private readonly SQLiteConnection inner;
        private string connectionString = string.Empty;

        public SqlCeConnection()
        {
            inner = new SQLiteConnection();
            inner.StateChange += (sender, e) => OnStateChange(e);
        }

        public SqlCeConnection(string connectionString) : this()
        {
            ConnectionString = connectionString;
        }

        internal SQLiteConnection InnerConnection
        {
            get { return inner; }
        }

        /// <summary>Full path of the database file named by the connection string.</summary>
        public string FilePath
        {
            get { return GetFilePath(connectionString); }
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                inner.ConnectionString = ToSQLiteConnectionString(connectionString);
            }
        }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return FilePath; }
        }

        public override string ServerVersion
        {
            // This stub reports the SQLite library's version, whereas SQL Server Compact reports
            // the version of its own engine.
            get { return SQLiteConnection.SQLiteVersion; }
        }

        public override ConnectionState State
        {
            get { return inner.State; }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return SqlCeProviderFactory.Instance; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public override void Open()
        {
            try
            {
                // |DataDirectory| is resolved again, as it may have been set after the connection string.
                if (inner.State == ConnectionState.Closed)
                    inner.ConnectionString = ToSQLiteConnectionString(connectionString);
                inner.Open();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override void Close()
        {
            inner.Close();
        }

        public new SqlCeTransaction BeginTransaction()
        {
            return (SqlCeTransaction)BeginDbTransaction(IsolationLevel.Unspecified);
        }

        public new SqlCeTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return (SqlCeTransaction)BeginDbTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // SQLite knows only ReadCommitted and Serializable; the stricter one stands for the others.
            if (isolationLevel != IsolationLevel.Unspecified && isolationLevel != IsolationLevel.ReadCommitted)
                isolationLevel = IsolationLevel.Serializable;
            return new SqlCeTransaction(this, inner.BeginTransaction(isolationLevel));
        }

        public new SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(null, this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }

        internal static string GetFilePath(string connectionString)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString ?? string.Empty };
            object value;
            if (!builder.TryGetValue("Data Source", out value) && !builder.TryGetValue("DataSource", out value))
                return string.Empty;
            var source = Convert.ToString(value);
            if (source.Length == 0 || source == ":memory:")
                return source;

            const string dataDirectory = "|DataDirectory|";
            if (source.StartsWith(dataDirectory, StringComparison.OrdinalIgnoreCase))
            {
                var directory = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
                if (string.IsNullOrEmpty(directory))
                    directory = AppDomain.CurrentDomain.BaseDirectory;
                source = Path.Combine(directory, source.Substring(dataDirectory.Length).TrimStart('\\', '/'));
            }
            if (Path.DirectorySeparatorChar != '\\')
                source = source.Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(source);
        }

        private static string ToSQLiteConnectionString(string connectionString)
        {
            if (connectionString.Length == 0)
                return string.Empty;
            // Only the file is taken over; the SQL Compact options (size, password, mode) have no SQLite meaning.
            // As in SQL Compact, opening does not create a missing file (the provider services create it).
            var builder = new SQLiteConnectionStringBuilder
            {
                DataSource = GetFilePath(connectionString),
                ForeignKeys = true,
                FailIfMissing = true
            };
            return builder.ConnectionString;
        }
    }
}

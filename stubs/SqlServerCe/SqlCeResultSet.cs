// Replacement for SQL Server Compact 4.0 that works on SQLite: the updatable TableDirect result set
// on one table. Rows are inserted and updated with SQLite statements on the table's rowid.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace System.Data.SqlServerCe
{
    [Flags]
    public enum ResultSetOptions
    {
        None = 0,
        Updatable = 1,
        Scrollable = 2,
        Sensitive = 4,
        Insensitive = 8
    }

    public enum DbInsertOptions
    {
        /// <summary>The inserted row becomes the current row.</summary>
        PositionOnInsertedRow = 1,
        /// <summary>The inserted row stays the current row, so its generated values can be read and updated.</summary>
        KeepCurrentPosition = 2
    }

    /// <summary>
    /// Unlike SQL Compact's result set, this one has no Read, Seek or scrolling: a row becomes
    /// current only by inserting it, and Dispose releases nothing on the connection.
    /// </summary>
    public sealed class SqlCeResultSet : IDisposable
    {
        private readonly SQLiteConnection connection;
        private readonly SQLiteTransaction transaction;
        private readonly string table;
        /// <summary>
        /// Only the Updatable flag is read here; Scrollable, Sensitive and Insensitive change
        /// nothing, whereas in SQL Compact they decide scrolling and whether other changes show.
        /// </summary>
        private readonly ResultSetOptions options;
        private readonly string[] names;
        private object[] current;
        private bool[] changed;
        private long? currentRowId;
        private bool disposed;

        internal SqlCeResultSet(SqlCeConnection connection, SqlCeTransaction transaction, string table, ResultSetOptions options)
        {
            this.connection = connection.InnerConnection;
            this.transaction = transaction != null ? transaction.InnerTransaction : null;
            this.table = table;
            this.options = options;

            var columns = new List<string>();
            using (var command = NewCommand("PRAGMA table_info(" + QuoteTable(table) + ")"))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    columns.Add(reader.GetString(reader.GetOrdinal("name")));
            }
            if (columns.Count == 0)
                throw new SqlCeException("The specified table does not exist. [ " + table + " ]", 25046, null);
            names = columns.ToArray();
        }

        public int FieldCount
        {
            get { return names.Length; }
        }

        public bool Updatable
        {
            get { return (options & ResultSetOptions.Updatable) != 0; }
        }

        public string GetName(int ordinal)
        {
            return names[ordinal];
        }

        public int GetOrdinal(string name)
        {
            int ordinal = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0)
                throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public SqlCeUpdatableRecord CreateRecord()
        {
            CheckOpen();
            return new SqlCeUpdatableRecord(names);
        }

        public void Insert(SqlCeUpdatableRecord record)
        {
            Insert(record, DbInsertOptions.PositionOnInsertedRow);
        }

        /// <summary>
        /// Inserts the record's set values; the new row, with the values the database generated
        /// (identity, defaults), becomes the current row.
        /// </summary>
        public void Insert(SqlCeUpdatableRecord record, DbInsertOptions options)
        {
            // The options argument is ignored: with either value the inserted row is loaded as
            // current, whereas SQL Compact leaves the position unchanged under
            // KeepCurrentPosition.
            CheckUpdatable();
            var ordinals = Enumerable.Range(0, names.Length).Where(record.IsSet).ToList();
            var sql = ordinals.Count == 0
                ? "INSERT INTO " + QuoteTable(table) + " DEFAULT VALUES"
                : "INSERT INTO " + QuoteTable(table) + " (" + string.Join(", ", ordinals.Select(o => Quote(names[o]))) +
                  ") VALUES (" + string.Join(", ", ordinals.Select(o => "@p" + o)) + ")";
            using (var command = NewCommand(sql))
            {
                foreach (var o in ordinals)
                    command.Parameters.Add(new SQLiteParameter("@p" + o) { Value = record.GetValue(o) });
                Execute(command);
            }
            Load(connection.LastInsertRowId);
        }

        public object GetValue(int ordinal)
        {
            CheckCurrent();
            return current[ordinal];
        }

        public int GetInt32(int ordinal)
        {
            return Convert.ToInt32(GetValue(ordinal));
        }

        public bool IsDBNull(int ordinal)
        {
            return GetValue(ordinal) == DBNull.Value;
        }

        public void SetValue(int ordinal, object value)
        {
            CheckUpdatable();
            CheckCurrent();
            current[ordinal] = value ?? DBNull.Value;
            changed[ordinal] = true;
        }

        public void SetInt32(int ordinal, int value)
        {
            SetValue(ordinal, value);
        }

        /// <summary>Stores the values set on the current row.</summary>
        public void Update()
        {
            CheckUpdatable();
            CheckCurrent();
            var ordinals = Enumerable.Range(0, names.Length).Where(o => changed[o]).ToList();
            if (ordinals.Count == 0)
                return;
            var sql = "UPDATE " + QuoteTable(table) + " SET " + string.Join(", ", ordinals.Select(o => Quote(names[o]) + " = @p" + o)) +
                      " WHERE rowid = @rowid";
            using (var command = NewCommand(sql))
            {
                foreach (var o in ordinals)
                    command.Parameters.Add(new SQLiteParameter("@p" + o) { Value = current[o] });
                command.Parameters.Add(new SQLiteParameter("@rowid") { Value = currentRowId.Value });
                Execute(command);
            }
            Load(currentRowId.Value);
        }

        public void Dispose()
        {
            disposed = true;
            current = null;
            currentRowId = null;
        }

        internal static string QuoteTable(string name)
        {
            // A schema prefix (dbo.X, [dbo].[X]) has no meaning in SQLite.
            name = name.Replace("[", string.Empty).Replace("]", string.Empty).Replace("\"", string.Empty).Trim();
            return Quote(name.Substring(name.LastIndexOf('.') + 1));
        }

        private static string Quote(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private void Load(long rowId)
        {
            using (var command = NewCommand("SELECT * FROM " + QuoteTable(table) + " WHERE rowid = @rowid"))
            {
                command.Parameters.Add(new SQLiteParameter("@rowid") { Value = rowId });
                using (var reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        throw new SqlCeException("No data exists for the row/column.", 25001, null);
                    var values = new object[names.Length];
                    for (int i = 0; i < names.Length; i++)
                        values[i] = reader.GetValue(i);
                    current = values;
                    changed = new bool[names.Length];
                    currentRowId = rowId;
                }
            }
        }

        private SQLiteCommand NewCommand(string sql)
        {
            var command = new SQLiteCommand(sql, connection);
            if (transaction != null)
                command.Transaction = transaction;
            return command;
        }

        private static void Execute(SQLiteCommand command)
        {
            try
            {
                command.ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        private void CheckOpen()
        {
            if (disposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        private void CheckUpdatable()
        {
            CheckOpen();
            if (!Updatable)
                throw new InvalidOperationException("The result set is not updatable.");
        }

        private void CheckCurrent()
        {
            CheckOpen();
            if (current == null)
                throw new InvalidOperationException("No current row.");
        }
    }

    public sealed class SqlCeUpdatableRecord
    {
        private readonly string[] names;
        private readonly object[] values;
        private readonly bool[] set;

        internal SqlCeUpdatableRecord(string[] names)
        {
            this.names = names;
            values = new object[names.Length];
            set = new bool[names.Length];
        }

        public int FieldCount
        {
            get { return names.Length; }
        }

        public object this[int ordinal]
        {
            get { return GetValue(ordinal); }
            set { SetValue(ordinal, value); }
        }

        public object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
            set { SetValue(GetOrdinal(name), value); }
        }

        public int GetOrdinal(string name)
        {
            int ordinal = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (ordinal < 0)
                throw new IndexOutOfRangeException(name);
            return ordinal;
        }

        public object GetValue(int ordinal)
        {
            return set[ordinal] ? values[ordinal] : DBNull.Value;
        }

        public void SetValue(int ordinal, object value)
        {
            values[ordinal] = value ?? DBNull.Value;
            set[ordinal] = true;
        }

        internal bool IsSet(int ordinal)
        {
            return set[ordinal];
        }
    }
}

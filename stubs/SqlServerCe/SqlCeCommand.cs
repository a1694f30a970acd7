// Replacement for SQL Server Compact 4.0 that works on SQLite: the command keeps the SQL Compact
// names, accepts its dialect and TableDirect, and runs as a SQLiteCommand.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SQLiteCommand inner = new SQLiteCommand();
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        private string commandText = string.Empty;
        private CommandType commandType = CommandType.Text;

        public SqlCeCommand()
        {
        }

        public SqlCeCommand(string commandText) : this(commandText, null, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText, connection, null)
        {
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction)
        {
            CommandText = commandText;
            this.connection = connection;
            this.transaction = transaction;
        }

        /// <summary>Takes over a command made by the SQLite Entity Framework provider.</summary>
        internal SqlCeCommand(SQLiteCommand command)
        {
            CommandText = command.CommandText;
            CommandTimeout = command.CommandTimeout;
            foreach (SQLiteParameter p in command.Parameters)
            {
                parameters.Add(new SqlCeParameter
                {
                    ParameterName = p.ParameterName,
                    DbType = p.DbType,
                    Direction = p.Direction,
                    Size = p.Size,
                    IsNullable = p.IsNullable,
                    SourceColumn = p.SourceColumn,
                    Value = p.Value
                });
            }
            command.Dispose();
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? string.Empty; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return commandType; }
            set
            {
                if (value == CommandType.StoredProcedure)
                    throw new ArgumentException("SQL Server Compact does not support stored procedures.", "value");
                commandType = value;
            }
        }

        public new SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        public new SqlCeParameterCollection Parameters
        {
            get { return parameters; }
        }

        public new SqlCeTransaction Transaction
        {
            get { return transaction; }
            set { transaction = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlCeTransaction)value; }
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        public new SqlCeParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        protected override DbParameter CreateDbParameter()
        {
            return CreateParameter();
        }

        /// <summary>
        /// Prepare does nothing in this stub, whereas in SQL Server Compact it builds a prepared,
        /// compiled form of the command on the data source.
        /// </summary>
        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                return Prepared().ExecuteNonQuery();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override object ExecuteScalar()
        {
            try
            {
                return Prepared().ExecuteScalar();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try
            {
                return Prepared().ExecuteReader(behavior);
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        /// <summary>
        /// With CommandType.TableDirect and the table's name as CommandText, opens an updatable
        /// result set on the whole table.
        /// </summary>
        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // Only TableDirect result sets open in this stub, whereas SQL Server Compact's
            // ExecuteResultSet also accepts a Text command whose query supplies the rows.
            if (commandType != CommandType.TableDirect)
                throw new NotSupportedException("Only CommandType.TableDirect result sets are supported.");
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteResultSet requires an open connection.");
            return new SqlCeResultSet(connection, transaction, commandText, options);
        }

        private SQLiteCommand Prepared()
        {
            if (connection == null)
                throw new InvalidOperationException("The command has no connection.");
            if (inner.Connection != connection.InnerConnection)
                inner.Connection = connection.InnerConnection;
            var innerTransaction = transaction != null ? transaction.InnerTransaction : null;
            if (inner.Transaction != innerTransaction)
                inner.Transaction = innerTransaction;
            inner.CommandType = CommandType.Text;
            inner.CommandText = commandType == CommandType.TableDirect
                ? "SELECT * FROM " + SqlCeResultSet.QuoteTable(commandText)
                : SqlCeDialect.ToSQLite(commandText);
            inner.Parameters.Clear();
            foreach (SqlCeParameter p in parameters)
            {
                inner.Parameters.Add(new SQLiteParameter(p.ParameterName, p.DbType)
                {
                    Direction = p.Direction,
                    Size = p.Size,
                    IsNullable = p.IsNullable,
                    SourceColumn = p.SourceColumn,
                    Value = p.Value ?? DBNull.Value
                });
            }
            return inner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

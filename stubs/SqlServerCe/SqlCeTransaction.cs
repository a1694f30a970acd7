// Replacement for SQL Server Compact 4.0 that works on SQLite: a transaction of a SqlCeConnection,
// carried out by a SQLiteTransaction.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        private readonly SQLiteTransaction inner;

        internal SqlCeTransaction(SqlCeConnection connection, SQLiteTransaction inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        internal SQLiteTransaction InnerTransaction
        {
            get { return inner; }
        }

        public new SqlCeConnection Connection
        {
            get { return inner.Connection != null ? connection : null; }
        }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return inner.IsolationLevel; }
        }

        public override void Commit()
        {
            try
            {
                inner.Commit();
            }
            catch (SQLiteException e)
            {
                throw new SqlCeException(e);
            }
        }

        public override void Rollback()
        {
            inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

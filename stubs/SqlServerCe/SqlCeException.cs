// Replacement for SQL Server Compact 4.0 that works on SQLite: the exception SQL Compact throws,
// made from a SQLiteException, with the SQL Compact native error number nearest to the SQLite code.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeException : DbException
    {
        private readonly SqlCeErrorCollection errors = new SqlCeErrorCollection();

        public SqlCeException(string message) : this(message, 0, null)
        {
        }

        public SqlCeException(string message, int nativeError, Exception innerException)
            : base(message, innerException)
        {
            // In this stub the collection holds just this one error, whereas SQL Server Compact
            // can report several SqlCeError entries for one exception.
            errors.Add(new SqlCeError(message, nativeError, HResult, "SQL Server Compact ADO.NET Data Provider"));
        }

        internal SqlCeException(SQLiteException e)
            : this(e.Message, NativeErrorOf(e), e)
        {
        }

        public SqlCeErrorCollection Errors
        {
            get { return errors; }
        }

        public int NativeError
        {
            get { return errors.Count > 0 ? errors[0].NativeError : 0; }
        }

        private static int NativeErrorOf(SQLiteException e)
        {
            var code = e.ResultCode;
            if (code == SQLiteErrorCode.Constraint)
            {
                // Without extended result codes the kind of constraint is only in the message.
                if (e.Message.Contains("UNIQUE") || e.Message.Contains("PRIMARY KEY"))
                    code = SQLiteErrorCode.Constraint_Unique;
                else if (e.Message.Contains("NOT NULL"))
                    code = SQLiteErrorCode.Constraint_NotNull;
            }
            switch (code)
            {
                case SQLiteErrorCode.Constraint_PrimaryKey:
                case SQLiteErrorCode.Constraint_Unique:
                    return 25016;   // duplicate key
                case SQLiteErrorCode.Constraint_ForeignKey:
                case SQLiteErrorCode.Constraint:
                    return 25025;   // integrity violation
                case SQLiteErrorCode.Constraint_NotNull:
                    return 25005;   // null not allowed
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                    return 25035;   // file sharing violation
                case SQLiteErrorCode.ReadOnly:
                case SQLiteErrorCode.Perm:
                    return 25039;   // file access denied
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.NotADb:
                    return 25017;   // database corrupted
                case SQLiteErrorCode.Full:
                    return 25037;   // disk full
                case SQLiteErrorCode.CantOpen:
                    return 25046;   // file not found
                case SQLiteErrorCode.Error:
                    return 25501;   // error in the statement
                default:
                    return 0;
            }
        }
    }

    public sealed class SqlCeError
    {
        internal SqlCeError(string message, int nativeError, int hResult, string source)
        {
            Message = message;
            NativeError = nativeError;
            HResult = hResult;
            Source = source;
            // In this stub ErrorParameters and NumericErrorParameters stay three nulls and three
            // zeros. SQL Server Compact fills them with details of the error, such as the name of
            // the object involved.
            ErrorParameters = new string[3];
            NumericErrorParameters = new int[3];
        }

        public string Message { get; private set; }
        public int NativeError { get; private set; }
        public int HResult { get; private set; }
        public string Source { get; private set; }
        public string[] ErrorParameters { get; private set; }
        public int[] NumericErrorParameters { get; private set; }

        public override string ToString()
        {
            return Message;
        }
    }

    public sealed class SqlCeErrorCollection : ICollection
    {
        private readonly List<SqlCeError> items = new List<SqlCeError>();

        internal void Add(SqlCeError error)
        {
            items.Add(error);
        }

        public SqlCeError this[int index]
        {
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return this; }
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}

// Replacement for SQL Server Compact 4.0 that works on SQLite: turns the SQL Compact dialect
// found in the program's SQL (N'...' literals, dbo schema, GETDATE(), @@IDENTITY) into SQLite SQL.
using System.Text;

namespace System.Data.SqlServerCe
{
    internal static class SqlCeDialect
    {
        public static string ToSQLite(string sql)
        {
            if (string.IsNullOrEmpty(sql))
                return sql;

            var result = new StringBuilder(sql.Length);
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                bool wordStart = i == 0 || !IsWordChar(sql[i - 1]);
                if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c;
                    if (c == '[' && wordStart && StartsWith(sql, i, "[dbo]."))
                    {
                        i += 6;
                        continue;
                    }
                    int end = i + 1;
                    while (end < sql.Length)
                    {
                        if (sql[end] == close)
                        {
                            if (end + 1 < sql.Length && sql[end + 1] == close)
                                end += 2;
                            else
                                break;
                        }
                        else
                            end++;
                    }
                    end = Math.Min(end, sql.Length - 1);
                    result.Append(sql, i, end - i + 1);
                    i = end + 1;
                }
                else if ((c == 'N' || c == 'n') && wordStart && i + 1 < sql.Length && sql[i + 1] == '\'')
                {
                    i++;
                }
                else if (wordStart && StartsWith(sql, i, "dbo."))
                {
                    i += 4;
                }
                else if (wordStart && StartsWith(sql, i, "GETDATE()"))
                {
                    result.Append("datetime('now','localtime')");
                    i += 9;
                }
                else if (StartsWith(sql, i, "@@IDENTITY") && (i + 10 == sql.Length || !IsWordChar(sql[i + 10])))
                {
                    result.Append("last_insert_rowid()");
                    i += 10;
                }
                else
                {
                    result.Append(c);
                    i++;
                }
            }
            return result.ToString();
        }

        private static bool StartsWith(string sql, int index, string value)
        {
            return string.Compare(sql, index, value, 0, value.Length, StringComparison.OrdinalIgnoreCase) == 0;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '$' || c == '#';
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;

namespace Mirovia.Fenvavel.Client.Common.DatabaseUtilities
{
    public static partial class SqlCeErrorDetails
    {
        /// <summary>
        /// Builds the table from SqlCeNativeErrorNumToToken: one entry per native number, with its
        /// token and the category of its number range. When two tokens share a number the first
        /// one listed is kept.
        /// </summary>
        private static Dictionary<uint, SqlCeErrorDetail> SqlCeErrorDetailsCollection()
        {
            var dictionary = new Dictionary<uint, SqlCeErrorDetail>();
            foreach (string token in Enum.GetNames(typeof(SqlCeNativeErrorNumToToken)))
            {
                uint code = (uint)Enum.Parse(typeof(SqlCeNativeErrorNumToToken), token);
                if (dictionary.ContainsKey(code))
                    continue;

                dictionary.Add(code, new SqlCeErrorDetail
                {
                    Code = code.ToString(),
                    ErrorToken = token,
                    ErrorCategory = Categoria(code)
                });
            }
            return dictionary;
        }

        /// <summary>
        /// Query processor numbers are "query", the transport layer and the OLE DB provider
        /// numbers are "driver", the other SQL Server CE numbers are "database".
        /// </summary>
        private static string Categoria(uint code)
        {
            if (code >= 25000 && code <= 26099)
                return "query";
            if (code >= 29500 && code <= 29999)
                return "driver";
            if (code >= 26100 && code <= 99999)
                return "database";
            return "driver";
        }

        /// <summary>
        /// Details of the exception's native error number; a number not in the table gives a
        /// detail with the code only.
        /// </summary>
        public static SqlCeErrorDetail GetSqlCeErrorDetail(this SqlCeException exception)
        {
            uint code = (uint)exception.NativeError;
            SqlCeErrorDetail detail;
            if (SqlCeErrorDetailDictionary.TryGetValue(code, out detail))
                return detail;

            return new SqlCeErrorDetail { Code = code.ToString() };
        }
    }
}

using System.Data.SqlServerCe;
using System.Dynamic;

namespace Mirovia.Fenvavel.Client.Common.DatabaseUtilities
{
    public static partial class SqlCeErrorDetails
    {
        /// <summary>
        /// Plain public fields with no validation; any field may be left null.
        /// </summary>
        public class SqlCeErrorDetail
        {
            public string Code;
            public string ErrorCategory; //error categories (query, driver, database)
            public string ErrorToken;    //SQLServerCe driver error token
            public string Description;   //description of error with placeholder values for parameters (replaced with NumericParameter and StringParameter below) 

            /// <summary>
            /// Both parameter values are held as strings, even the numeric one, so callers format
            /// the number before substituting it into Description.
            /// </summary>
            public string NumericParameter;
            public string StringParameter;

        }
    }
}

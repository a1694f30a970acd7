/*
 * Holds a uint-keyed dictionary of SqlCeErrorDetail values, filled once by the static constructor.
 */
namespace Mirovia.Fenvavel.Client.Common.DatabaseUtilities
{
    using System.Collections.Generic;

    public static partial class SqlCeErrorDetails
    {
        static SqlCeErrorDetails()
        {
            // Runs before the class is first used, so reads of the field see it already filled.
            SqlCeErrorDetailDictionary = SqlCeErrorDetailsCollection();
        }

        public static Dictionary<uint, SqlCeErrorDetail> SqlCeErrorDetailDictionary;
    }
}

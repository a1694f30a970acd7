using System;

namespace Syvelin.Utilities.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Soma (ou subtrai, se negativo) dias úteis, saltando sábados e domingos.
        /// </summary>
        public static DateTime AddWorkdays(this DateTime date, int days)
        {
            int step = days < 0 ? -1 : 1;
            int remaining = Math.Abs(days);
            while (remaining > 0)
            {
                date = date.AddDays(step);
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                    remaining--;
            }
            return date;
        }
    }
}

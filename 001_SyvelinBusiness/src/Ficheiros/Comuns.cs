/*
 * Converts integer-encoded dates from import files into DateTime values. Each method turns the
 * number into its decimal string and slices fixed-width digit groups: four digits of year, then
 * two digits each of month and day, and for the long variant hour, minute and second. The methods
 * differ only in how they treat values that do not parse: one returns null, one lets the exception
 * reach the caller, and the year-month variant substitutes a far-future sentinel.
 */
using System;

namespace Syvelin.Business.Ficheiros
{
    /// <summary>
    /// Classe que junta acções comuns aos diferentes ficheiros
    /// </summary>
    internal class Comuns
    {
        /// <summary>
        /// Converte int numa DateTime?
        /// </summary>
        /// <param name="date">data como int</param>  
        public DateTime? IntToDateNull(int date)
        {
            try
            {
                string data = date.ToString();
                int ano = int.Parse(data.Substring(0, 4));
                int mes = int.Parse(data.Substring(4, 2));
                int dia = int.Parse(data.Substring(6, 2));
                return new DateTime(ano, mes, dia);
            }
            catch(Exception e)
            {

                return null;
            }

        }
        /// <summary>
        /// Unlike IntToDateNull, a value with fewer than eight digits or an out-of-range part
        /// throws to the caller here.
        /// </summary>
        public DateTime IntToDate(int date)
        {
            string data = date.ToString();
            int ano = int.Parse(data.Substring(0, 4));
            int mes = int.Parse(data.Substring(4, 2));
            int dia = int.Parse(data.Substring(6, 2));
            return new DateTime(ano, mes, dia);
        }
        public DateTime? IntToDateTime(long date)
        {
            try
            {
                string data = date.ToString();
                int ano = int.Parse(data.Substring(0, 4));
                int mes = int.Parse(data.Substring(4, 2));
                int dia = int.Parse(data.Substring(6, 2));
                int horas = int.Parse(data.Substring(8, 2));
                int minutos = int.Parse(data.Substring(10, 2));
                int segundos = int.Parse(data.Substring(12, 2));
                return new DateTime(ano, mes, dia, horas, minutos, segundos);
            }
            catch (Exception e)
            {

                return null;
            }
        }
        public DateTime? IntToDateTimeAAAAMM(int iDate)
        {
            string date = iDate.ToString();
            if (iDate != 0)
            {
                try
                {
                    int ano = int.Parse(date.Substring(0, 4));
                    int mes = int.Parse(date.Substring(4, 2));
                    // Only year and month are encoded, so the day is set to the month's last day;
                    // month 2 of a non-leap year gives day 28.
                    int dia = DateTime.DaysInMonth(ano,mes);
                    return new DateTime(ano, mes, dia);
                }
                catch (Exception e)
                {
                    return new DateTime(9999, 12, 31);
                }
            }
            else
            {
                // Zero, like any value that fails to parse, maps to the year-9999 sentinel rather
                // than null, so this method never returns null despite its nullable type.
                return new DateTime(9999, 12, 31);
            }
        }
    }
}

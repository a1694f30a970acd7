namespace Syvelin.Utilities.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Os primeiros length caracteres (a string toda se for mais curta).
        /// </summary>
        public static string Left(this string value, int length)
        {
            if (value == null || value.Length <= length) return value;
            return value.Substring(0, length);
        }
    }
}

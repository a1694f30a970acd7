/*
 * Accepts only 21 ASCII digits, weights the first 19, and compares the computed control with the
 * last two digits read as a number.
 */
namespace Syvelin.Utilities.Validacao
{
    /// <summary>
    /// Dígitos de controlo do NIB português (21 dígitos): 98 - (soma ponderada dos 19 primeiros) mod 97.
    /// </summary>
    public static class NIBCheckDigitoValidador
    {
        private static readonly int[] Pesos = { 73, 17, 89, 38, 62, 45, 53, 15, 50, 5, 49, 34, 81, 76, 27, 90, 9, 30, 3 };

        public static bool Valida(string nib)
        {
            if (nib == null || nib.Length != 21) return false;
            for (int i = 0; i < nib.Length; i++)
                if (nib[i] < '0' || nib[i] > '9') return false;
            int soma = 0;
            for (int i = 0; i < Pesos.Length; i++)
                soma += (nib[i] - '0') * Pesos[i];
            // The control lies between 2 and 98: a weighted sum divisible by 97 gives 98, and one
            // leaving a remainder of 96 gives 2.
            int controlo = 98 - soma % 97;
            return controlo == int.Parse(nib.Substring(19, 2));
        }
    }
}

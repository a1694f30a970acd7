namespace Syvelin.Utilities.Validacao
{
    /// <summary>
    /// Dígito de controlo do NIF português (9 dígitos): pesos 9 a 2, controlo = 11 - soma mod 11
    /// (10 e 11 dão 0).
    /// </summary>
    public static class NIFPortugualCheckDigitValidador
    {
        public static bool Valida(string nif)
        {
            if (nif == null || nif.Length != 9) return false;
            int soma = 0;
            for (int i = 0; i < 9; i++)
            {
                if (nif[i] < '0' || nif[i] > '9') return false;
                if (i < 8) soma += (nif[i] - '0') * (9 - i);
            }
            int controlo = 11 - soma % 11;
            if (controlo >= 10) controlo = 0;
            return controlo == nif[8] - '0';
        }
    }
}

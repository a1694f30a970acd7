namespace Syvelin.Utilities.Validacao
{
    /// <summary>
    /// ISO 7064 MOD 97-10 como no IBAN: os 4 primeiros caracteres passam para o fim, as letras
    /// valem A=10..Z=35 e o resto da divisão por 97 tem de ser 1.
    /// </summary>
    public static class Iso7064Mod9710Validador
    {
        public static bool Valida(string valor)
        {
            if (valor == null || valor.Length <= 4) return false;
            int resto = Mod97(valor.Substring(4) + valor.Substring(0, 4));
            return resto == 1;
        }

        /// <summary>
        /// Substitui os dígitos de controlo (posições 3 e 4, p.ex. "ESXX...") pelos calculados.
        /// </summary>
        public static string RecalculaCheckDigito(string valor)
        {
            if (valor == null || valor.Length <= 4) return valor;
            string pais = valor.Substring(0, 2);
            string resto = valor.Substring(4);
            int mod = Mod97(resto + pais + "00");
            if (mod < 0) return valor;
            return pais + (98 - mod).ToString("00") + resto;
        }

        /// <summary>
        /// Resto da divisão por 97 do número que resulta de trocar as letras pelo seu valor;
        /// -1 se houver caracteres que não sejam letras ou dígitos.
        /// </summary>
        private static int Mod97(string valor)
        {
            int resto = 0;
            foreach (char c in valor.ToUpperInvariant())
            {
                if (c >= '0' && c <= '9')
                    resto = (resto * 10 + (c - '0')) % 97;
                else if (c >= 'A' && c <= 'Z')
                    resto = (resto * 100 + (c - 'A' + 10)) % 97;
                else
                    return -1;
            }
            return resto;
        }
    }
}

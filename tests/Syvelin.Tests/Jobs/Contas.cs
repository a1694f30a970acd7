using System.Linq;
using System.Threading;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Tests.Jobs
{
    /// <summary>
    /// Numbers unique across the tests, and Portuguese accounts of a bank built from them.
    /// </summary>
    internal static class Contas
    {
        private static int seq = 100;

        public static int Proximo() { return Interlocked.Increment(ref seq); }

        /// <summary>A NIB of the bank (21 digits) with valid check digits.</summary>
        public static string Nib(string banco)
        {
            string nib19 = banco + "0000" + Proximo().ToString("00000000000");
            return Enumerable.Range(0, 100).Select(d => nib19 + d.ToString("00")).First(NIBCheckDigitoValidador.Valida);
        }

        /// <summary>The PT IBAN of a new NIB of the bank.</summary>
        public static string Iban(string banco) { return Iso7064Mod9710Validador.RecalculaCheckDigito("PTXX" + Nib(banco)); }
    }
}

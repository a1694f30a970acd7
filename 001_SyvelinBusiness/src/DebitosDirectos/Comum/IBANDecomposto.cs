using System.Collections.Generic;

namespace Syvelin.Business.DebitosDirectos.Comum
{
    /// <summary>
    /// Partes de um IBAN obtidas pelo IBANDecompositor; os grupos sem nome conhecido ficam em
    /// Unidentified.
    /// </summary>
    public class IBANDecomposto
    {
        public IBANDecomposto()
        {
            Unidentified = new Dictionary<string, string>();
        }

        public string IBAN { get; set; }
        public string CountryCode { get; set; }
        public string CountryISOCode { get; set; }
        public string BankCode { get; set; }
        public string BranchCode { get; set; }
        public string AccountNumber { get; set; }
        public string CheckDigit { get; set; }
        public Dictionary<string, string> Unidentified { get; private set; }
    }
}

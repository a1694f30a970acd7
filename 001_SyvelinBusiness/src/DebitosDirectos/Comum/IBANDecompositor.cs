/*
 * Splits an IBAN string into its parts (country code, check digits, bank, branch, account number,
 * national check digit) using one regular expression per supported country. The two-letter prefix
 * picks the pattern from a lazily created shared instance, the pattern's named groups are copied
 * onto an IBANDecomposto, and any group without a matching property goes into its Unidentified
 * collection. Decompoe throws on bad or unsupported input, and TryDecompoe turns those two
 * exceptions into a false result.
 */
using System;
using System.Collections.Generic;
using Resources = Syvelin.Business.Properties.Resources;
using Syvelin.Utilities.Extensions;
using System.Text.RegularExpressions;

namespace Syvelin.Business.DebitosDirectos.Comum {
    /// <summary>
    /// Classe que permite processar iban's, extraindo do mesmo as várias componentes que não fazem parte do IBAN por si só
    /// (componente nacional, número de conta, etc)
    /// </summary>
    public class IBANDecompositor {

        /// <summary>
        /// Maps a two-letter country prefix to an anchored pattern whose named groups give the IBAN
        /// parts; it is filled only in the private constructor.
        /// </summary>
        private Dictionary<string, string> DefinicoesExtracao;
        /// <summary>
        /// Created on first access and then reused, so the dictionary is built once and shared by
        /// every call.
        /// </summary>
        private static IBANDecompositor Instancia {
            get {
                if (instancia == null)
                    instancia = new IBANDecompositor();
                return instancia;
            }
        }
        private static IBANDecompositor instancia;

        private IBANDecompositor() {
            DefinicoesExtracao = new Dictionary<string, string>();
            // A PT IBAN is 2+2+4+4+11+2 = 25 characters, and any other length fails the ^…$
            // anchors.
            DefinicoesExtracao.Add("PT", @"^(?<countrycode>PT)(?<countryisocode>\d{2})(?<nationalbankcode>\d{4})(?<branchcode>\d{4})(?<accountnumber>\d{11})(?<checkdigit>\d{2})$");
            // The national check digit comes before the account number here, so ES is 2+2+4+4+2+10
            // = 24 characters.
            DefinicoesExtracao.Add("ES", @"^(?<countrycode>ES)(?<countryisocode>\d{2})(?<nationalbankcode>\d{4})(?<branchcode>\d{4})(?<checkdigit>\d{2})(?<accountnumber>\d{10})$");            
            DefinicoesExtracao.Add("FR", @"^(?<countrycode>FR)(?<countryisocode>\d{2})(?<nationalbankcode>\d{5})(?<branchcode>\d{5})(?<accountnumber>\d{11})(?<checkdigit>\d{2})$");
            // LU has no branch or check digit groups, so BranchCode and CheckDigit stay unset on
            // the result; the total length is 2+2+3+13 = 20.
            DefinicoesExtracao.Add("LU", @"^(?<countrycode>LU)(?<countryisocode>\d{2})(?<nationalbankcode>\d{3})(?<accountnumber>\d{13})$");
        }

        /// <summary>
        /// Only the two exceptions Decompoe raises for bad or unsupported input become false, and
        /// in that case ibanDecomposto stays null.
        /// </summary>
        public static bool TryDecompoe(string iban, out IBANDecomposto ibanDecomposto) {
            ibanDecomposto = null;
            try {
                ibanDecomposto = Decompoe(iban);
                return true;

            } catch (InvalidIbanException) {
                return false;
            } catch(IbanRuleNotImplementedException) {
                return false;
            }
        }

        public static IBANDecomposto Decompoe(String iban) {
            // At least three characters are needed so there is something after the two-letter
            // prefix.
            if(iban == null || iban.Length <= 2)
                throw new InvalidIbanException(String.Format(Resources.IBANDecomposto_Invalido, iban));

            string countryprefix = iban.Left(2);
            // The lookup uses the dictionary's default ordinal comparer, so a lowercase prefix
            // such as "pt" finds no rule even though the pattern itself ignores case.
            if(!Instancia.DefinicoesExtracao.ContainsKey(countryprefix))  //Se não existe a definição do código de país não continuamos..
                throw new IbanRuleNotImplementedException(String.Format(Resources.IBANDecomposto_NaoSuportado, countryprefix));

            string pattern = Instancia.DefinicoesExtracao[countryprefix];
            // ExplicitCapture makes only the named groups capture. The regex is built again on
            // every call.
            Regex rx = new Regex( pattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture |
                                           RegexOptions.IgnorePatternWhitespace | RegexOptions.CultureInvariant);
            Match m = rx.Match(iban);
            if(!m.Success || m.Captures.Count != 1)
                throw new InvalidIbanException(String.Format(Resources.IBANDecomposto_Invalido, iban));

            IBANDecomposto ret = new IBANDecomposto();
            ret.IBAN = iban;
            string groupName, groupValue;

            // GetGroupNames also returns "0", the whole-match group, so it always falls through to
            // the default branch and the full IBAN is stored in Unidentified under "0".
            foreach(var item in rx.GetGroupNames()) {
                groupName = item;
                groupValue = m.Groups[groupName].Value;
                switch(groupName) {
                    case "countrycode":
                        ret.CountryCode = groupValue;
                        break;
                    case "countryisocode":
                        ret.CountryISOCode = groupValue;
                        break;
                    case "nationalbankcode":
                        ret.BankCode = groupValue;
                        break;
                    case "branchcode":
                        ret.BranchCode = groupValue;
                        break;
                    case "accountnumber":
                        ret.AccountNumber = groupValue;
                        break;
                    case "checkdigit":
                        ret.CheckDigit = groupValue;
                        break;
                    default:
                        ret.Unidentified.Add(groupName, groupValue);
                        break;
                }
            }
            return ret;
        }
    }

}

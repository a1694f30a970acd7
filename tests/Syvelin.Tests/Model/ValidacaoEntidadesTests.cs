/*
 * Starts from a creditor entity that passes every data annotation, changes one or two fields, and
 * compares the messages the validator returns. The assertions use the Portuguese message texts.
 */
using System.Linq;
using Syvelin.Business.Comum.Validacao;
using Syvelin.Model;
using Syvelin.Utilities.Validacao;
using Xunit;

namespace Syvelin.Tests.Model
{
    /// <summary>
    /// The data annotations of the entities, as the business layer validates them.
    /// </summary>
    public class ValidacaoEntidadesTests
    {
        /// <summary>
        /// RecalculaCheckDigito replaces the XX placeholder with correct check digits, so the
        /// identifier and IBAN pass the mod 97-10 check without hard-coded digits.
        /// </summary>
        private static EntidadeCredora EntidadeValida()
        {
            return new EntidadeCredora
            {
                BancoId = 1,
                TipoServicoId = 1,
                NumeroEntidadeCredora = Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX000123456"),
                IBANCredor = Iso7064Mod9710Validador.RecalculaCheckDigito("PTXX000701230000123456789"),
                BICCredor = "BESCPTPL",
                NomeEntidade = "Clube Desportivo",
                NomeEmpresa = "Clube Desportivo SA",
            };
        }

        /// <summary>
        /// Reduces the validation results to their messages so tests can compare plain strings.
        /// </summary>
        private static string[] Erros(object entidade)
        {
            return DataAnnotationValidator.GetErrors(entidade).Select(r => r.ErrorMessage).ToArray();
        }

        [Fact]
        public void EntidadeCompletaNaoTemErros()
        {
            Assert.Empty(Erros(EntidadeValida()));
        }

        [Fact]
        public void CampoObrigatorioVazioETextoComEspacoInicialSaoRecusadosComAMensagemTraduzida()
        {
            var entidade = EntidadeValida();
            entidade.NomeEntidade = null;
            // A leading space is enough for the BIC to be refused.
            entidade.BICCredor = " BESCPTPL";

            var erros = Erros(entidade);

            Assert.Contains("O nome da entidade é obrigatório.", erros);
            // Only the property name is checked here, because the full wording of this message is
            // not asserted.
            Assert.Contains(erros, e => e.Contains("BICCredor"));
        }

        [Fact]
        public void IbanComDigitoErradoERecusado()
        {
            var entidade = EntidadeValida();
            // Check digits 00 fail the mod 97-10 check; the single-element array also proves that
            // no other field produces an error.
            entidade.IBANCredor = "PT00000701230000123456789";

            Assert.Equal(new[] { "O IBAN do credor não é válido (dígitos de controlo errados)." }, Erros(entidade));
        }

        [Fact]
        public void NifErradoERecusadoEVazioPassa()
        {
            // 123456788 differs from the valid 123456789 only in its last, check digit.
            var mandato = new Mandato { NIF = "123456788" };
            Assert.Contains("O NIF não é válido.", Erros(mandato));

            mandato.NIF = "123456789";
            Assert.DoesNotContain("O NIF não é válido.", Erros(mandato));
            // An empty NIF raises no NIF error, so this rule applies only when a value is present.
            mandato.NIF = "";
            Assert.DoesNotContain("O NIF não é válido.", Erros(mandato));
        }
    }
}

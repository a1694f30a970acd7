/*
 * Checks the foundations the business jobs build on: validation rules of a data model, tracking of
 * unsaved edits against the shared database, and splitting IBANs into their country-specific
 * parts. The Database collection makes xUnit run these tests one after another with the other
 * tests in that collection, since one of them reads a seeded row through the shared data access.
 * Each test builds its inputs inline and asserts only through public members.
 */
using System.Linq;
using Syvelin.Business;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.Comum;
using Syvelin.Business.DebitosDirectos.DataModel;
using Xunit;

namespace Syvelin.Tests.Business
{
    /// <summary>
    /// The pieces every job rests on: data model validation and change tracking, IBAN decomposition.
    /// </summary>
    [Collection("Database")]
    public class FundacoesTests
    {
        [Fact]
        public void DataModelIndicaARegraQuebradaEDeixaDeAIndicarQuandoCorrigida()
        {
            // Only Codigo is set, so the description rule is broken at once; after Descricao is
            // set, GetErrors must be empty and the indexer must give an empty string rather than
            // null.
            var modelo = new PaisDataModel { Codigo = "XX" };

            Assert.Equal(new[] { "A descrição é obrigatória." }, modelo.GetErrors(nameof(PaisDataModel.Descricao)));
            Assert.True(modelo.HasErrors);
            Assert.Contains("A descrição é obrigatória.", modelo.Error);

            modelo.Descricao = "Terra Nova";

            Assert.Empty(modelo.GetErrors());
            Assert.Equal(string.Empty, modelo[nameof(PaisDataModel.Descricao)]);
        }

        [Fact]
        public void DataModelSabeQueTemDadosAlteradosDepoisDeUmaEdicao()
        {
            // Relies on the database holding a country with code PT.
            var modelo = new PaisDataModel(PaisDataAccess.ObterPorCodigo("PT"));
            Assert.False(modelo.TemDadosAlterados);

            modelo.Descricao = "Portugal alterado";
            Assert.True(modelo.TemDadosAlterados);

            // CancelaAlteracoes must undo the pending edit as this model sees it, which is why
            // TemDadosAlterados turns false again without anything being set on modelo.
            SyvelinDbHelper.CancelaAlteracoes();
            Assert.False(modelo.TemDadosAlterados);
        }

        [Fact]
        public void DecompoeIbanDeCadaPaisSuportadoERecusaUmMalFormado()
        {
            // The 25 characters of the PT IBAN split as 2 + 2 + 4 + 4 + 11 + 2; the Spanish one
            // puts its two check digits, 45, between branch and account.
            var pt = IBANDecompositor.Decompoe("PT50000201231234567890154");
            Assert.Equal(new[] { "PT", "50", "0002", "0123", "12345678901", "54" },
                new[] { pt.CountryCode, pt.CountryISOCode, pt.BankCode, pt.BranchCode, pt.AccountNumber, pt.CheckDigit });

            var es = IBANDecompositor.Decompoe("ES9121000418450200051332");
            Assert.Equal(new[] { "2100", "0418", "45", "0200051332" }, new[] { es.BankCode, es.BranchCode, es.CheckDigit, es.AccountNumber });

            var fr = IBANDecompositor.Decompoe("FR7630006000011234567890189");
            Assert.Equal(new[] { "30006", "00001", "12345678901", "89" }, new[] { fr.BankCode, fr.BranchCode, fr.AccountNumber, fr.CheckDigit });
            var lu = IBANDecompositor.Decompoe("LU280019400644750000");
            Assert.Equal(new[] { "001", "9400644750000" }, new[] { lu.BankCode, lu.AccountNumber });

            // A PT IBAN cut short throws InvalidIbanException, an unknown country code throws
            // IbanRuleNotImplementedException, and TryDecompoe answers a short ES IBAN with false
            // instead of throwing.
            Assert.Throws<InvalidIbanException>(() => IBANDecompositor.Decompoe("PT5000020123"));
            Assert.Throws<IbanRuleNotImplementedException>(() => IBANDecompositor.Decompoe("XX5000020123"));
            IBANDecomposto nenhum;
            Assert.False(IBANDecompositor.TryDecompoe("ES91210004184502", out nenhum));
        }
    }
}

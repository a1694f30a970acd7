/*
 * Drives direct debits the way the pages do, in nested test classes that share the "Database"
 * collection: creditor entities, mandates and their versions, building a collection file exported
 * as pain.008 XML, and querying, resending and exporting the movements of sent files. The DD
 * helpers build creditors and mandates with numbers and IBANs from Contas, check that the model
 * has no errors, and insert mandates as the logged-in admin. GeraFicheiro runs the whole send path
 * in a fixed order: take the file under construction, create movements from mandates, save,
 * export, reload. Rows pile up across tests, so each test creates its own creditor and filters its
 * queries by it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Resources;
using Syvelin.Utilities.Validacao;
using Xunit;

namespace Syvelin.Tests.Jobs
{
    /// <summary>Direct debits driven as the pages drive them: data models, then the data access calls.</summary>
    public static class DebitosDirectosTests
    {
        /// <summary>
        /// Builders shared by the nested classes; all of them work on the shared database.
        /// </summary>
        internal static class DD
        {
            /// <summary>A creditor number the activation code does not check (not "PT").</summary>
            public static string NumeroEntidade() => Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX" + Contas.Proximo().ToString("0000000000"));

            /// <summary>
            /// Bank code "0007", the bank whose IBANs the new creditors receive.
            /// </summary>
            public static Banco Banco() => BancoDataAccess.ObterPorCodigo("0007");

            /// <summary>
            /// Logs in afresh on each call; mandate inserts and updates are made as this user.
            /// </summary>
            public static UtilizadorDataModel Admin() => UtilizadorDataAccess.EfectuarLogin("Admin", "Admin");

            /// <summary>
            /// Builds a valid creditor model without saving it; numero lets a test reuse an
            /// existing number to provoke the uniqueness error.
            /// </summary>
            public static EntidadeCredoraDataModel NovaEntidade(string numero = null, bool porDefeito = false)
            {
                var ec = new EntidadeCredoraDataModel(new EntidadeCredora());
                ec.Banco = Banco();
                ec.TipoServico = TipoServicoDataAccess.ObtemTodos().Single(t => t.CodigoTipoServico == "CORE");
                ec.NumeroEntidadeCredora = numero ?? NumeroEntidade();
                // The creditor IBAN is drawn from bank 0007, matching Banco(); an IBAN of another
                // bank is expected to give the wrong-bank error.
                ec.IBANCredor = Contas.Iban("0007");
                ec.NomeEntidade = "Credor " + ec.NumeroEntidadeCredora;
                ec.NomeEmpresa = "Empresa Teste";
                ec.Morada = "Rua Um";
                ec.CredorPorDefeito = porDefeito;
                return ec;
            }

            /// <summary>
            /// Asserting no errors first makes a bad helper fail at validation rather than inside
            /// Insere.
            /// </summary>
            public static EntidadeCredora CriaEntidade(bool porDefeito = false)
            {
                var ec = NovaEntidade(null, porDefeito);
                Assert.Empty(ec.GetErrors());
                EntidadeCredoraDataAccess.Insere(ec);
                return ec.EntidadeCredora;
            }

            /// <summary>
            /// Every mandate is RCUR; montante is nullable, and a null iban gives a mandate that is
            /// only pre-inserted.
            /// </summary>
            public static MandatoDataModel NovoMandato(EntidadeCredora ec, string numero, string iban, decimal? montante = 10m, string cat1 = null)
            {
                var m = new MandatoDataModel();
                m.EntidadeCredora = ec;
                m.TipoMovimentoMandato = TipoMovimentoMandatoDataAccess.ObterTodas().Single(t => t.CodigoTipoMovimentoMandato == "RCUR");
                m.NumeroMandato = numero;
                m.NomeCliente = "Cliente " + numero;
                m.IBANDevedor = iban;
                m.MontProxCobrancaEdicao = montante;
                m.Categoria1Texto = cat1;
                return m;
            }

            /// <summary>
            /// The debtor bank defaults to 0033, so debtor and creditor banks differ; the insert
            /// fills the debtor BIC from the IBAN, BCOMPTPL for this bank.
            /// </summary>
            public static Mandato CriaMandato(EntidadeCredora ec, string numero, decimal? montante = 10m, string cat1 = null, string banco = "0033")
            {
                var m = NovoMandato(ec, numero, Contas.Iban(banco), montante, cat1);
                Assert.Empty(m.GetErrors());
                MandatoDataAccess.Insere(ec, m, Admin());
                return m.Mandato;
            }

            /// <summary>Creation page (lines from mandates, save), export page (XML), reload.</summary>
            public static (FicheiroDD Ficheiro, XDocument Xml) GeraFicheiro(EntidadeCredora ec, params Mandato[] mandatos)
            {
                // The file under construction stays the same object until it is generated, so
                // lines from several calls would land in one file.
                FicheiroDD f = FicheiroDDDataAccess.ObterFicheiroConstrucao(ec);
                // Each mandate becomes the search model the creation page uses; inactive mandates
                // are expected to produce no line.
                MovimentoDDDataAccess.CriarPorMandatos(ec, mandatos.Select(MandatoDataAccess.ObterPesquisaDataModel).ToList(), f, "REF1");
                var modelo = new FicheiroDDDataModel(f);
                // "RefCliente" is the reference that appears later as the first column of the
                // movement export.
                modelo.ReferenciaCredorEdicao = "RefCliente";
                Assert.Empty(modelo.GetErrors());
                // Movements are persisted on the model before Gravar saves the file.
                modelo.PersistirMovimentos();
                FicheiroDDDataAccess.Gravar(modelo);

                var escrita = new StringWriter();
                // The cast to object picks the Exportar overload whose parameter is object; after
                // export the file reads back as generated with a send date, so Reload refreshes f.
                FicheiroDDDataAccess.Exportar(escrita, (object)modelo.Id);
                FicheiroDDDataAccess.Reload(ref f);
                return (f, XDocument.Parse(escrita.ToString()));
            }

            /// <summary>
            /// Splits on CRLF or LF and drops empty entries, so a trailing newline adds no line: a
            /// header plus two rows counts 3.
            /// </summary>
            public static string[] Linhas(StringWriter w) => w.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            /// <summary>The digit at pos changed: a wrong check digit.</summary>
            public static string Errado(string iban, int pos) => iban.Substring(0, pos) + (char)('0' + (iban[pos] - '0' + 1) % 10) + iban.Substring(pos + 1);

            /// <summary>
            /// Resource text for a key, used to compare validation messages.
            /// </summary>
            public static string Traducao(string chave) => TranslationResourceManager.Instance.GetString(chave);
        }

        /// <summary>
        /// Creditor entities of bank 0007.
        /// </summary>
        [Collection("Database")]
        public class EntidadesCredoras
        {
            [Fact]
            public void Cria_Lista_E_Mantem_Uma_Por_Omissao_No_Banco()
            {
                // Both are inserted as default; only one default per bank is kept, so inserting b
                // clears a's flag and ObtemOmissao returns b.
                var a = DD.CriaEntidade(porDefeito: true);
                var b = DD.CriaEntidade(porDefeito: true);

                // The creditor BIC is filled from the bank of its IBAN.
                Assert.Equal("BESCPTPL", a.BICCredor);
                var lista = EntidadeCredoraDataAccess.Obtem(DD.Banco());
                Assert.Contains(a, lista);
                Assert.Contains(b, lista);
                Assert.Same(b, EntidadeCredoraDataAccess.Obtem(DD.Banco(), b.NumeroEntidadeCredora));
                Assert.Same(b, EntidadeCredoraDataAccess.ObtemOmissao(DD.Banco()));
                Assert.False(a.CredorPorDefeito);
            }

            [Fact]
            public void Edita_E_Elimina()
            {
                var ec = DD.CriaEntidade();
                var modelo = new EntidadeCredoraDataModel(ec);
                modelo.NomeEntidade = "Nome Alterado";
                Assert.Empty(modelo.GetErrors());
                EntidadeCredoraDataAccess.Actualiza(modelo);
                using (var db = new SyvelinDb())
                    Assert.Equal("Nome Alterado", db.EntidadesCredora.Single(e => e.Id == ec.Id).NomeEntidade);

                DD.CriaMandato(ec, "ELIM-1");
                // Deleting the creditor also removes its mandates, as the read through a new
                // context shows.
                EntidadeCredoraDataAccess.Elimina(ec);
                Assert.Null(EntidadeCredoraDataAccess.Obtem(DD.Banco(), ec.NumeroEntidadeCredora));
                using (var db = new SyvelinDb())
                    Assert.False(db.Mandatos.Any(m => m.EntidadeCredoraId == ec.Id));
            }

            [Fact]
            public void Exporta_Cabecalho_E_Uma_Linha_Por_Entidade()
            {
                var a = DD.CriaEntidade();
                var b = DD.CriaEntidade();
                var escrita = new StringWriter();
                // Header first, then one line per entity in the order given.
                EntidadeCredoraDataAccess.Exportar(escrita, new List<EntidadeCredora> { a, b });

                var linhas = DD.Linhas(escrita);
                Assert.Equal(3, linhas.Length);
                Assert.StartsWith("Banco;", linhas[0]);
                Assert.Contains(a.NumeroEntidadeCredora, linhas[1]);
                Assert.Contains(a.IBANCredor, linhas[1]);
                Assert.Contains(b.NumeroEntidadeCredora, linhas[2]);
            }

            [Fact]
            public void Validacao_Recusa_Iban_Errado_Numero_Repetido_E_Codigo_De_Activacao()
            {
                var existente = DD.CriaEntidade();

                // Reusing a saved number is refused with the uniqueness error.
                var ec = DD.NovaEntidade(existente.NumeroEntidadeCredora);
                Assert.Contains(DD.Traducao("Business_EntidadeCredoraDataModel_NumeroEntidadeCredora_Unique"), ec.GetErrors());

                // Changing the character at index 2, the first IBAN check digit, breaks the mod
                // 97-10 check and clears the BIC to an empty string.
                ec.IBANCredor = DD.Errado(ec.IBANCredor, 2);
                Assert.Contains(DD.Traducao("Model_EntidadeCredora_IBANCredor_Iso7064Mod9710"), ec.GetErrors("IBANCredor"));
                Assert.Equal("", ec.BICCredor);

                // A valid IBAN of bank 0033 is refused because the creditor belongs to bank 0007.
                ec.IBANCredor = Contas.Iban("0033");
                Assert.Contains(DD.Traducao("Business_EntidadeCredoraDataModel_IBAN_InvalidoBancoCtx"), ec.GetErrors("IBANCredor"));

                // A PT creditor number, "PTXX" plus six digits with its check digits recomputed;
                // only PT numbers have their activation code checked, and "ABC123" must give
                // exactly that one error.
                var pt = DD.NovaEntidade(Iso7064Mod9710Validador.RecalculaCheckDigito("PTXX" + Contas.Proximo().ToString("000000")));
                pt.CodigoAtivacaoServico = "ABC123";
                Assert.Equal(new[] { DD.Traducao("Business_EntidadeCredoraDataModel_CodigoActivacao_Invalido") }, pt.GetErrors());
            }
        }

        /// <summary>
        /// Mandates of a fresh creditor, each with its own numbers.
        /// </summary>
        [Collection("Database")]
        public class Mandatos
        {
            [Fact]
            public void Insere_Define_Estado_Categorias_E_Primeira_Versao()
            {
                var ec = DD.CriaEntidade();
                string cat = "Cat " + Contas.Proximo();
                // Category text that does not exist yet is expected to create a DD category that
                // Procura then finds by that text.
                var m = DD.CriaMandato(ec, "M-1", 12.5m, cat);

                Assert.Equal("BCOMPTPL", m.BICBancoDevedor);
                // With IBAN and BIC the new mandate gets state code 20 and one version, which is
                // also its latest; without them it gets code 10.
                Assert.Equal(20, m.EstadoMandato.CodigoEstadoMandato);
                Assert.Equal(m.Categoria1Id, Categoria1DDDataAccess.Procura(cat).Id);
                var v = Assert.Single(m.MandatosVersao);
                Assert.Same(v, m.UltimoMandatoVersao);
                Assert.Equal(m.IBANDevedor, v.IBANDevedor);

                // Without IBAN and BIC the mandate is only pre-inserted.
                var semIban = DD.NovoMandato(ec, "M-2", null);
                Assert.Empty(semIban.GetErrors());
                MandatoDataAccess.Insere(ec, semIban, DD.Admin());
                Assert.Equal(10, semIban.EstadoMandato.CodigoEstadoMandato);
            }

            [Fact]
            public void Actualiza_Cria_Versao_So_Quando_Iban_Muda_E_Historico_Por_Datas()
            {
                var ec = DD.CriaEntidade();
                var m = new MandatoDataModel(DD.CriaMandato(ec, "V-1"));

                m.NomeCliente = "Outro Nome";
                // A name change alone needs no new version, so Actualiza writes it into the
                // existing latest version.
                Assert.False(MandatoDataAccess.RequerNovaVersao(m.Mandato));
                MandatoDataAccess.Actualiza(ec, m, DD.Admin());
                Assert.Single(m.MandatosVersao);
                Assert.Equal("Outro Nome", m.UltimoMandatoVersao.NomeCliente);

                var ibanAntigo = m.IBANDevedor;
                // Setting an IBAN of bank 0035 changes the BIC at once, and now RequerNovaVersao
                // is true; the update adds version 2.
                m.IBANDevedor = Contas.Iban("0035");
                Assert.Equal("CGDIPTPL", m.BICBancoDevedor);
                Assert.True(MandatoDataAccess.RequerNovaVersao(m.Mandato));
                MandatoDataAccess.Actualiza(ec, m, DD.Admin());
                Assert.Equal(2, m.MandatosVersao.Count);
                Assert.Equal(2, m.UltimoMandatoVersao.Sequencia);

                // From today to one minute ahead returns both versions, old IBAN first by
                // sequence; from tomorrow with no end date returns none.
                var todas = MandatoDataAccess.ObtemVersoes(m.Mandato, DateTime.Today, DateTime.Now.AddMinutes(1));
                Assert.Equal(new[] { ibanAntigo, m.IBANDevedor }, todas.OrderBy(v => v.Sequencia).Select(v => v.IBANDevedor));
                Assert.Empty(MandatoDataAccess.ObtemVersoes(m.Mandato, DateTime.Today.AddDays(1), null));
            }

            [Fact]
            public void Validacao_Recusa_Numero_Repetido_E_Iban_Errado()
            {
                var ec = DD.CriaEntidade();
                DD.CriaMandato(ec, "R-1");

                // The same number under the same creditor breaks uniqueness.
                var repetido = DD.NovoMandato(ec, "R-1", Contas.Iban("0033"));
                Assert.Contains(DD.Traducao("Business_MandatoDataModel_NumeroMandato_Unique"), repetido.GetErrors());

                // The same number under another creditor is free.
                Assert.Empty(DD.NovoMandato(DD.CriaEntidade(), "R-1", Contas.Iban("0033")).GetErrors());

                // Index 24 is the last character of the 25-character PT IBAN, the NIB's own check
                // digit, so both the mod 97-10 check and the PT NIB check fail.
                var errado = DD.NovoMandato(ec, "R-2", DD.Errado(Contas.Iban("0033"), 24));
                Assert.Contains(DD.Traducao("Model_Mandato_IBANDevedor_Iso7064Mod9710"), errado.GetErrors("IBANDevedor"));
                Assert.Contains(DD.Traducao("Business_MandatoDataModel_Iban_PtInvalido"), errado.GetErrors("IBANDevedor"));
            }

            [Fact]
            public void Elimina_Mandato_Com_Versoes()
            {
                var ec = DD.CriaEntidade();
                var m = DD.CriaMandato(ec, "E-1");
                DD.CriaMandato(ec, "E-2");
                int id = m.Id;
                // Deletes one mandate with its versions; the creditor's other mandate stays.
                MandatoDataAccess.Elimina(m);

                Assert.Null(MandatoDataAccess.Obter(ec, "E-1"));
                Assert.NotNull(MandatoDataAccess.Obter(ec, "E-2"));
                using (var db = new SyvelinDb())
                    Assert.False(db.MandatosVersao.Any(v => v.MandatoId == id));
            }

            [Fact]
            public void Pesquisa_Com_Filtros_E_Por_Paginas()
            {
                var ec = DD.CriaEntidade();
                string cat = "Pesq " + Contas.Proximo();
                // Three mandates, two with the new category, so each filter below has a known
                // answer.
                var a = DD.CriaMandato(ec, "P-1", 1m, cat);
                DD.CriaMandato(ec, "P-2", 2m, cat);
                DD.CriaMandato(ec, "P-3", 3m);

                // All filters null counts all 3 of this creditor.
                Assert.Equal(3, MandatoDataAccess.ObterTotal(ec, null, null, null, null, null));
                var c1 = MandatoDataAccess.Obter(ec, null, null, Categoria1DDDataAccess.Procura(cat), null, null);
                Assert.Equal(new[] { "P-1", "P-2" }, c1.Select(p => p.NumeroMandato).OrderBy(n => n));
                Assert.Equal("P-1", Assert.Single(MandatoDataAccess.Obter(ec, null, a.IBANDevedor, null, null, null)).NumeroMandato);
                Assert.Single(MandatoDataAccess.Obter(ec, "P-3", null, null, null, a.EstadoMandato));
                // P-3 with an inactive state gives nothing, and a 36-character number matches
                // nothing.
                Assert.Empty(MandatoDataAccess.Obter(ec, "P-3", null, null, null, EstadoMandatoDataAccess.ObterInactivos().First()));
                Assert.Empty(MandatoDataAccess.Obter(ec, new string('P', 36), null, null, null, null));

                // With 3 rows in total, FetchRange(2, 2, ...) is expected to return only P-3's row
                // and report total 3.
                var provider = new MandatoDataProvider(ec, null, null, null, null, null);
                int total;
                var pagina2 = provider.FetchRange(2, 2, out total);
                Assert.Equal(3, total);
                Assert.Equal("Cliente P-3", Assert.Single(pagina2).NomeCliente);
            }

            [Fact]
            public void Activos_Excluem_Inactivos_Na_Criacao_De_Cobrancas()
            {
                var ec = DD.CriaEntidade();
                DD.CriaMandato(ec, "A-1");
                var cancelado = new MandatoDataModel(DD.CriaMandato(ec, "A-2"));
                // Code 80 is one of the inactive states, so both ObterActivos and
                // ObterParaMovimentos must leave A-2 out.
                cancelado.EstadoMandato = EstadoMandatoDataAccess.ObterTodos().Single(e => e.CodigoEstadoMandato == 80);
                MandatoDataAccess.Actualiza(ec, cancelado, DD.Admin());

                Assert.Equal("A-1", Assert.Single(MandatoDataAccess.ObterActivos(ec, "", "", null, null)).NumeroMandato);
                Assert.Equal("A-1", Assert.Single(MandatoDataAccess.ObterParaMovimentos(ec, "", "", null, null)).Mandato.NumeroMandato);
            }

            [Fact]
            public void Exporta_Cabecalho_E_Uma_Linha_Por_Mandato()
            {
                var ec = DD.CriaEntidade();
                string cat = "Exp " + Contas.Proximo();
                var a = DD.CriaMandato(ec, "X-1", 12.5m, cat);
                var b = DD.CriaMandato(ec, "X-2", null);
                var escrita = new StringWriter();
                // Semicolon-separated with decimal comma: 12.5 is written "12,5", followed by the
                // category text.
                MandatoDataAccess.Exportar(escrita, new List<Mandato> { a, b });

                var linhas = DD.Linhas(escrita);
                Assert.Equal(3, linhas.Length);
                Assert.StartsWith("Numero Mandato;IBAN Devedor;BIC Banco Devedor;", linhas[0]);
                Assert.StartsWith("X-1;" + a.IBANDevedor + ";BCOMPTPL;", linhas[1]);
                Assert.EndsWith(";RCUR;;12,5;" + cat + ";;", linhas[1]);
                // X-2 has no amount and still gets its own line.
                Assert.StartsWith("X-2;", linhas[2]);
            }
        }

        /// <summary>
        /// Builds and exports collection files; the XML is searched by local name only.
        /// </summary>
        [Collection("Database")]
        public class FicheiroCobrancas
        {
            /// <summary>
            /// Matching LocalName skips the pain.008 namespace, so the helpers need no XNamespace.
            /// </summary>
            private static IEnumerable<XElement> Els(XContainer x, string nome) => x.Descendants().Where(e => e.Name.LocalName == nome);
            private static string Val(XContainer x, string nome) => Els(x, nome).First().Value;
            /// <summary>
            /// Amounts in the XML use a dot, so they are parsed with the invariant culture.
            /// </summary>
            private static decimal Dec(XContainer x, string nome) => decimal.Parse(Val(x, nome), System.Globalization.CultureInfo.InvariantCulture);

            [Fact]
            public void Constroi_Grava_E_Gera_Pain008()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "C-1", 10.25m);
                var b = DD.CriaMandato(ec, "C-2", 5m, null, "0035");
                var cancelado = new MandatoDataModel(DD.CriaMandato(ec, "C-3", 99m));
                cancelado.EstadoMandato = EstadoMandatoDataAccess.ObterInactivos().First();
                MandatoDataAccess.Actualiza(ec, cancelado, DD.Admin());

                // A new creditor starts with an ungenerated file, and asking again returns the
                // same instance.
                FicheiroDD f = FicheiroDDDataAccess.ObterFicheiroConstrucao(ec);
                Assert.False(f.Gerado);
                Assert.Same(f, FicheiroDDDataAccess.ObterFicheiroConstrucao(ec));

                // The cancelled mandate is skipped when the lines are made.
                (f, XDocument doc) = DD.GeraFicheiro(ec, a, b, cancelado.Mandato);
                // The root namespace is pain.008.001.02.
                Assert.Equal("urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", doc.Root.Name.NamespaceName);
                var grpHdr = Els(doc, "GrpHdr").Single();
                Assert.Equal(f.ReferenciaFicheiro, Val(grpHdr, "MsgId"));
                // The reference starts with the first 10 characters of the creditor number, "CORE"
                // and today's date as yyyyMMdd, and it is the group header MsgId.
                Assert.StartsWith(ec.NumeroEntidadeCredora.Substring(0, 10) + "CORE" + DateTime.Now.ToString("yyyyMMdd"), f.ReferenciaFicheiro);
                // Two transactions, 10.25 + 5 = 15.25, since the cancelled 99 is skipped; FRST
                // because this is each mandate's first collection.
                Assert.Equal("2", Val(grpHdr, "NbOfTxs"));
                Assert.Equal(15.25m, Dec(grpHdr, "CtrlSum"));
                Assert.Equal("FRST", Val(doc, "SeqTp"));

                var txs = Els(doc, "DrctDbtTxInf").ToList();
                Assert.Equal(2, txs.Count);
                // Each transaction carries its own mandate's IBAN, BIC and next amount.
                foreach (var m in new[] { a, b })
                {
                    var tx = txs.Single(t => Val(t, "MndtId") == m.NumeroMandato);
                    Assert.Equal(m.IBANDevedor, Val(Els(tx, "DbtrAcct").Single(), "IBAN"));
                    Assert.Equal(m.BICBancoDevedor, Val(Els(tx, "DbtrAgt").Single(), "BIC"));
                    Assert.Equal(m.MontProxCobranca.Value, Dec(tx, "InstdAmt"));
                }

                // After export the file is generated with a send date, and a new file takes its
                // place for construction.
                Assert.True(f.Gerado);
                Assert.NotNull(f.DataEnvio);
                Assert.NotSame(f, FicheiroDDDataAccess.ObterFicheiroConstrucao(ec));
            }

            [Fact]
            public void Mandato_Alterado_Apos_Cobranca_Segue_Com_Indicacao_De_Alteracao()
            {
                var ec = DD.CriaEntidade();
                var m = new MandatoDataModel(DD.CriaMandato(ec, "AL-1", 4m));
                // The first collection is sent with the amendment indicator "false".
                Assert.Equal("false", Val(DD.GeraFicheiro(ec, m.Mandato).Xml, "AmdmntInd"));

                // The first collection was accepted (as a return file records it): next ones are RCUR.
                m.TipoMovimentoProximaCobrancaId = SyvelinDb.Instance.TiposMovimentoCobranca.Single(t => t.CodigoTipoMovimentoCobranca == "RCUR").Id;
                string ibanAntigo = m.IBANDevedor;
                m.IBANDevedor = Contas.Iban("0033");
                MandatoDataAccess.Actualiza(ec, m, DD.Admin());
                // Changing the IBAN after a collection marks the mandate as being amended.
                Assert.True(m.EmAlteracao);

                // The next file is RCUR with AmdmntInd "true", and carries the old IBAN as the
                // original debtor account beside the new one.
                var doc = DD.GeraFicheiro(ec, m.Mandato).Xml;
                Assert.Equal("RCUR", Val(doc, "SeqTp"));
                Assert.Equal("true", Val(doc, "AmdmntInd"));
                Assert.Equal(ibanAntigo, Val(Els(doc, "OrgnlDbtrAcct").Single(), "IBAN"));
                Assert.Equal(m.IBANDevedor, Val(Els(doc, "DbtrAcct").Single(), "IBAN"));
            }
        }

        /// <summary>
        /// Sent files, their batches and movements.
        /// </summary>
        [Collection("Database")]
        public class FicheirosEnviados
        {
            [Fact]
            public void Ficheiros_Por_Datas_Lotes_E_Movimentos()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "F-1", 7m);
                var b = DD.CriaMandato(ec, "F-2", 3m);
                var f = DD.GeraFicheiro(ec, a, b).Ficheiro;

                // The file is found by today's date and not from tomorrow on.
                var ficheiro = Assert.Single(FicheiroDDDataAccess.ObterFicheiros(ec, DateTime.Today, DateTime.Today));
                Assert.Same(f, ficheiro.FicheiroDD);
                Assert.Empty(FicheiroDDDataAccess.ObterFicheiros(ec, DateTime.Today.AddDays(1), null));

                // Both mandates fall in batch 1: 2 records, 7 + 3 = 10.
                var lote = Assert.Single(FicheiroDDDataAccess.ObterLotes(f));
                Assert.Equal(1, lote.LoteDD.NumeroLote);
                Assert.Equal(2, lote.TotalRegistos);
                Assert.Equal(10m, lote.MontanteTotal);

                var movs = MovimentoDDDataAccess.ObterCompleto(lote.LoteDD, null);
                Assert.Equal(2, movs.Count);
                // Every movement reference starts with its batch reference and points at a mandate
                // version.
                Assert.All(movs, m => Assert.StartsWith(lote.LoteDD.ReferenciaLote, m.ReferenciaMovimento));
                Assert.All(movs, m => Assert.NotNull(m.MandatoVersao));
                Assert.Equal(2, MovimentoDDDataAccess.Obter(lote.LoteDD, null).Count);
            }

            [Fact]
            public void Movimentos_Por_Mandato_Estado_E_Datas()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "Q-1", 7m);
                var b = DD.CriaMandato(ec, "Q-2", 3m);
                DD.GeraFicheiro(ec, a, b);

                // By date, mandate and state; none of the new movements carries the first
                // direct-debit state in the list.
                Assert.Equal(2, MovimentoDDDataAccess.Obter(ec, null, null, DateTime.Today, DateTime.Today).Count);
                Assert.Equal(7m, Assert.Single(MovimentoDDDataAccess.Obter(ec, a, null, null, DateTime.Today)).Montante);
                Assert.Empty(MovimentoDDDataAccess.Obter(ec, a, null, DateTime.Today.AddDays(1), null));
                var estado = EstadoMovimentoDataAccess.ObterTodosDebitosDiretos().First();
                Assert.Empty(MovimentoDDDataAccess.Obter(ec, null, estado, null, null));
            }

            [Fact]
            public void Reenvia_Movimentos_Para_Novo_Ficheiro()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "S-1", 7m);
                var b = DD.CriaMandato(ec, "S-2", 2m);
                DD.GeraFicheiro(ec, a, b);
                var enviados = MovimentoDDDataAccess.Obter(ec, null, null, null, null);

                FicheiroDD novo = FicheiroDDDataAccess.ObterFicheiroConstrucao(ec);
                // Reenviar puts copies of the sent movements into the new file under construction,
                // for the same mandates and amounts.
                MovimentoDDDataAccess.Reenviar(enviados, novo);

                var movs = FicheiroDDDataAccess.ObtemMovimentosConstrucao(novo);
                Assert.Equal(new[] { a.Id, b.Id }, movs.Select(m => m.MandatoId).OrderBy(i => i));
                Assert.Equal(9m, movs.Sum(m => m.Montante));
                // The copies have no reference until their file is generated, and the count of
                // movements for the creditor stays at the 2 sent ones.
                Assert.All(movs, m => Assert.Null(m.ReferenciaMovimento));
                Assert.Equal(2, MovimentoDDDataAccess.Obter(ec, null, null, null, null).Count);
            }

            [Fact]
            public void Exporta_Movimentos_Csv()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "K-1", 7.5m);
                DD.GeraFicheiro(ec, a, DD.CriaMandato(ec, "K-2", 1m));
                // Sorted by amount descending, so K-1 (7.5) comes before K-2 (1).
                var movs = MovimentoDDDataAccess.Obter(ec, null, null, null, null).OrderBy(m => m.Montante).Reverse().ToList();

                var escrita = new StringWriter();
                MovimentoDDDataAccess.Exportar(escrita, movs);
                var linhas = DD.Linhas(escrita);

                Assert.Equal(3, linhas.Length);
                Assert.StartsWith("Referencia Ficheiro;Nr Lote;Nr Mandato;", linhas[0]);
                // Each line starts with the creditor reference "RefCliente" and batch number 1;
                // the amount follows the IBAN as "7,5".
                Assert.StartsWith("RefCliente;1;K-1;", linhas[1]);
                Assert.Contains(a.IBANDevedor + ";7,5", linhas[1]);
                Assert.StartsWith("RefCliente;1;K-2;", linhas[2]);
            }

            [Fact]
            public void Relatorios_Do_Ficheiro_E_Do_Lote()
            {
                var ec = DD.CriaEntidade();
                var a = DD.CriaMandato(ec, "L-1", 7m);
                var b = DD.CriaMandato(ec, "L-2", 3m);
                // A collection reason of its own puts this one in a second batch.
                var motivo = CategoriaMovimentoDataAccess.ObterTodosDebitosDirectos().First();
                // L-3 is inserted through the model so its collection reason can be set first.
                var c = DD.NovoMandato(ec, "L-3", Contas.Iban("0033"), 5m);
                c.CategoriaMotivoCobranca = motivo;
                MandatoDataAccess.Insere(ec, c, DD.Admin());
                var f = DD.GeraFicheiro(ec, a, b, c.Mandato).Ficheiro;

                // One report line per batch: batch 1 holds 2 records for 10 with no reason, batch
                // 2 holds 1 record for 5 with the reason's code, both dated today.
                var linhas = FicheiroDDDataAccess.ObtemRelatorio(f);
                Assert.Equal(new[] { 1, 2 }, linhas.Select(l => l.NumeroLote));
                Assert.Equal(new[] { 2, 1 }, linhas.Select(l => l.NumeroRegistos));
                Assert.Equal(new[] { 10m, 5m }, linhas.Select(l => l.MontanteTotal));
                Assert.Equal(new[] { null, motivo.CodigoCategoriaMovimento }, linhas.Select(l => l.MotivoCobrancaCodigo));
                Assert.All(linhas, l => Assert.Equal(DateTime.Today, l.DataLancamento));

                var lote1 = f.Lotes.Single(l => l.NumeroLote == 1);
                // The batch report lists batch 1's movements, L-1 and L-2.
                Assert.Equal(new[] { "L-1", "L-2" }, MovimentoDDDataAccess.ObterRelatorio(lote1).Select(m => m.MandatoVersao.NumeroMandato).OrderBy(n => n));
            }
        }
    }
}

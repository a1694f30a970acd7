/*
 * Database-backed xUnit tests for the credit-transfer module: ordering entities, beneficiaries,
 * generated pain.001 files, and imports of PS2, CSV and pain.002 files. The static helper TC
 * builds ordering entities and beneficiaries through their data models and saves them, asserting
 * first that each has no validation errors. GeraFicheiro runs the whole creation flow and returns
 * the exported XML, which the Ficheiros tests query under the pain.001 namespace. Importa writes
 * the content to a file under the DataDirectory and drives an IImportacaoFicheiro through load,
 * then save or undo. All four test classes are in the "Database" xUnit collection, so they run one
 * after another rather than in parallel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Comum;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Ficheiros;
using Syvelin.Business.Ficheiros.Transferencias;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities.Validacao;
using Xunit;

namespace Syvelin.Tests.Jobs
{
    /// <summary>
    /// Ordering entities and beneficiaries through their data models, files through the creation
    /// page's calls, imports as the import page drives them.
    /// </summary>
    public static class TransferenciasTests
    {
    /// <summary>
    /// Each Novo* method builds an unsaved data model. Each Cria* method validates that model and
    /// inserts it. GeraFicheiro and Importa run whole file flows.
    /// </summary>
    internal static class TC
    {
        /// <summary>
        /// Changes only the last character: '9' wraps to '0' and any other character goes up by
        /// one, so "...1234" becomes "...1235" and "...1239" becomes "...1230". A single
        /// substituted digit always breaks the ISO 7064 mod 97-10 check, so validation must reject
        /// the result. An empty string throws on the index.
        /// </summary>
        public static string Errado(string iban)
        {
            char c = iban[iban.Length - 1];
            return iban.Substring(0, iban.Length - 1) + (c == '9' ? '0' : (char)(c + 1));
        }

        /// <summary>
        /// Bank code 0007 is the context bank for every ordering entity here. The tests assert the
        /// BIC BESCPTPL for its accounts.
        /// </summary>
        public static Banco Banco() { return BancoDataAccess.ObterPorCodigo("0007"); }

        /// <summary>The first working day from today: the creation page refuses weekend dates.</summary>
        public static DateTime Dia()
        {
            // Starts from DateTime.Today, so the time part is midnight. A Saturday moves two days
            // to Monday, and a Sunday moves one. Only weekends are skipped, not holidays.
            var d = DateTime.Today;
            while (d.DayOfWeek == DayOfWeek.Saturday || d.DayOfWeek == DayOfWeek.Sunday) d = d.AddDays(1);
            return d;
        }

        /// <summary>
        /// Logs in again on every call and returns a new data model. Its Utilizador is the default
        /// importing user in Importa.
        /// </summary>
        public static UtilizadorDataModel Admin() { return UtilizadorDataAccess.EfectuarLogin("Admin", "Admin"); }

        /// <summary>
        /// Returns the translated text for a resource key, so assertions compare with the exact
        /// message the validators produce under the current culture.
        /// </summary>
        public static string Traducao(string chave) { return TranslationResourceManager.Instance.GetString(chave); }

        /// <summary>
        /// Splits on CRLF or LF and drops empty entries, so a trailing newline adds no line. The
        /// export tests count a header plus one line per record.
        /// </summary>
        public static string[] Linhas(string texto) { return texto.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries); }

        /// <summary>The new-entity page: bank of the context, EUR, Portugal.</summary>
        public static OrdenanteDataModel NovoOrdenante(bool porOmissao = false)
        {
            var o = new OrdenanteDataModel();
            o.Banco = Banco();
            o.Moeda = MoedaDataAccess.ObterPorCodigo("EUR");
            o.Pais = PaisDataAccess.ObterPorCodigo("PT");
            // The customer IBAN must belong to the context bank; the validation test shows that an
            // IBAN of bank 0033 is refused.
            o.IBANCliente = Contas.Iban("0007");
            o.Nome = "Ordenante " + Contas.Proximo();
            o.Morada1 = "Rua do Ordenante";
            // Only a request: inserting a later default clears the flag on the earlier entity, as
            // the Ordenantes test checks.
            o.PorOmissao = porOmissao;
            return o;
        }

        public static Ordenante CriaOrdenante(bool porOmissao = false)
        {
            var o = NovoOrdenante(porOmissao);
            // Fails here, naming the errors, if the fixture itself is invalid, rather than failing
            // later at insert.
            Assert.Empty(o.GetErrors(null));
            OrdenanteDataAccess.Insere(o);
            // The saved entity is read back through the model's Ordenante property.
            return o.Ordenante;
        }

        /// <summary>The new-beneficiary page: Portugal and EUR by default.</summary>
        public static BeneficiarioDataModel NovoBeneficiario(Ordenante ord, string nome, string iban, decimal? montante = 10m)
        {
            var b = new BeneficiarioDataModel(new Beneficiario { Ordenante = ord });
            b.Pais = PaisDataAccess.ObterPorCodigo("PT");
            b.Moeda = MoedaDataAccess.ObterPorCodigo("EUR");
            b.Nome = nome;
            b.Referencia = "R" + Contas.Proximo();
            // IBANEdicao is the editable form. The saved value is read back as IBAN, and the BIC
            // is derived from it, as the BICBanco assertions show.
            b.IBANEdicao = iban;
            b.Morada1 = "Rua " + nome;
            b.MontanteTransferencia = montante;
            // The maturity amount is a hundred times the transfer amount, and a null amount stays
            // null. For example, 10 gives 1000, which the salaries test reads as Montante1.
            b.MontanteVencimento = montante * 100;
            return b;
        }

        /// <summary>
        /// Bank 0033 by default, for which BIC BCOMPTPL is asserted. The category name, when given,
        /// is stored through Categoria1Texto.
        /// </summary>
        public static Beneficiario CriaBeneficiario(Ordenante ord, string nome, decimal? montante = 10m, string cat1 = null, string banco = "0033", bool aLaCard = false)
        {
            var b = NovoBeneficiario(ord, nome, Contas.Iban(banco), montante);
            b.Categoria1Texto = cat1;
            // The card account is at bank 0007 and its amount is 50, under the 300 limit that the
            // validation test probes.
            if (aLaCard)
            {
                b.aLaCard = true;
                b.IBANaLaCard = Contas.Iban("0007");
                b.MontanteaLaCard = 50m;
            }
            Assert.Empty(b.GetErrors(null));
            // Inserted on behalf of the administrator.
            BeneficiarioDataAccess.Insere(ord, b, Admin());
            return b.Beneficiario;
        }

        public static BeneficiarioPesquisaDataModel Pesquisa(Ordenante ord, Beneficiario b)
        {
            // Searches ord's beneficiaries by IBAN alone and demands exactly one match. Two
            // beneficiaries of one entity sharing an IBAN would make Single throw.
            return BeneficiarioDataAccess.Obter(ord, null, b.IBAN, null, null, null).Single();
        }

        /// <summary>Movements of the chosen beneficiaries, saved by the creation page, XML by the export page.</summary>
        public static FicheiroTC GeraFicheiro(Ordenante ord, bool salarios, out XDocument xml, Action<FicheiroTCDataModel> editar, params Beneficiario[] beneficiarios)
        {
            // The movement builders take search rows, so each beneficiary is first found through
            // Pesquisa.
            var lista = beneficiarios.Select(b => Pesquisa(ord, b)).ToList();
            FicheiroTC f;
            // Salaries and transfers have separate files under construction for each entity. After
            // a file is generated, the next call returns a new one, as the transfers test checks.
            if (salarios)
            {
                f = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ord);
                MovimentoTCDataAccess.CriarSalariosPorBeneficiarios(ord, lista, f, "REFS");
            }
            else
            {
                f = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ord);
                MovimentoTCDataAccess.CriarTransferenciasPorBeneficiarios(ord, lista, f, "REFT");
            }

            // The creation page's model over the file. Its Movimentos are the lines that editar
            // may change or remove.
            var modelo = new FicheiroTCDataModel(f);
            // Derived from the file id: file 42 gets "RC42". The history and export tests filter
            // and match on this reference.
            modelo.ReferenciaCredorEdicao = "RC" + f.Id;
            // Each line gets the working day from Dia. This is why the history query filtered by
            // TC.Dia() finds them.
            foreach (var m in modelo.Movimentos) m.DataLancamento = Dia();
            // Runs before validation, so a test can remove a line that would fail, such as a zero
            // amount, or mark a line urgent.
            if (editar != null) editar(modelo);
            // Validation must be clean before the movements and then the file are written.
            Assert.Empty(modelo.GetErrors(null));
            modelo.PersistirMovimentos();
            FicheiroTCDataAccess.Gravar(modelo);

            var escrita = new StringWriter();
            // The id is passed as object, and the pain.001 XML goes to the writer.
            FicheiroTCDataAccess.Exportar(escrita, (object)modelo.Id);
            // Exporting marks the file generated and sets its references. f is reloaded so the
            // callers see Gerado, ReferenciaFicheiro and the batches.
            FicheiroTCDataAccess.Reload(ref f);
            xml = XDocument.Parse(escrita.ToString());
            return f;
        }

        /// <summary>
        /// Every element lookup in the Ficheiros tests combines this namespace with a local name;
        /// without it, no element matches.
        /// </summary>
        public static readonly XNamespace P1 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

        /// <summary>As the import page: context, user, load, and save only without critical errors.</summary>
        public static IImportacaoFicheiro Importa(IImportacaoFicheiro ficheiro, object contexto, string conteudo, out bool lido, Utilizador utilizador = null)
        {
            // A Guid in "N" format (32 hex digits) keeps each import's file name distinct within
            // the DataDirectory.
            string caminho = Path.Combine((string)AppDomain.CurrentDomain.GetData("DataDirectory"), "tc-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(caminho, conteudo);
            ficheiro.ObjectoContexto = contexto;
            // Context and user must be set before LoadFile. A null user falls back to the
            // administrator.
            ficheiro.UtilizadorContexto = utilizador ?? Admin().Utilizador;
            lido = ficheiro.LoadFile(caminho);
            // Short-circuits: SaveChanges runs only when the load succeeded with no critical
            // error. In every other case the changes are undone.
            bool gravado = lido && !ficheiro.ContemErroCritico && ficheiro.SaveChanges();
            // The import is finalized only after a successful save.
            if (gravado) ficheiro.FinalizaImportacao();
            else ficheiro.UndoChanges();
            // A failed load or a critical error are the only accepted reasons not to save. Any
            // other failed save fails the test, and the message lists every error joined by " | ".
            Assert.True(gravado || !lido || ficheiro.ContemErroCritico, string.Join(" | ", ficheiro.Erros.Select(e => e.MensagemFormatada)));
            return ficheiro;
        }
    }

    [Collection("Database")]
    public class Ordenantes
    {
        [Fact]
        public void Cria_Lista_Edita_Exporta_E_Mantem_Um_Por_Omissao()
        {
            // Both entities ask to be default. Inserting b takes the flag from a, so a ends up
            // non-default.
            var a = TC.CriaOrdenante(porOmissao: true);
            var b = TC.CriaOrdenante(porOmissao: true);

            Assert.Equal("BESCPTPL", a.BICBanco);
            var lista = OrdenanteDataAccess.Obtem(TC.Banco());
            Assert.Contains(a, lista);
            Assert.Contains(b, lista);
            // Same, not Equal: the default lookup must return the very instance b.
            Assert.Same(b, OrdenanteDataAccess.ObtemOmissao(TC.Banco()));
            Assert.False(a.PorOmissao);

            var edicao = new OrdenanteDataModel(a);
            edicao.Nome = "Nome Alterado " + a.Id;
            Assert.Empty(edicao.GetErrors(null));
            OrdenanteDataAccess.Actualiza(edicao);
            // A new SyvelinDb context reads the stored row, so the check sees what was written,
            // not the edited object.
            using (var db = new SyvelinDb())
                Assert.Equal("Nome Alterado " + a.Id, db.Ordenantes.Single(o => o.Id == a.Id).Nome);

            var escrita = new StringWriter();
            OrdenanteDataAccess.Exportar(escrita, new List<Ordenante> { a, b });
            var linhas = TC.Linhas(escrita.ToString());
            // One header line plus one line per entity, in list order. Only the default entity's
            // line carries the ";X;" field.
            Assert.Equal(3, linhas.Length);
            Assert.Contains(a.IBANCliente, linhas[1]);
            Assert.DoesNotContain(";X;", linhas[1]);
            Assert.Contains(b.IBANCliente, linhas[2]);
            Assert.Contains(";X;", linhas[2]);
        }

        [Fact]
        public void Validacao_Recusa_Iban_Errado_Repetido_De_Outro_Banco_E_Conta_Despesa_Igual()
        {
            var existente = TC.CriaOrdenante();

            var o = TC.NovoOrdenante();
            o.IBANCliente = TC.Errado(o.IBANCliente);
            Assert.NotEmpty(o.GetErrors("IBANCliente"));
            // An IBAN that fails its check leaves the BIC empty.
            Assert.Equal("", o.BICBanco);

            // Reusing the existing entity's IBAN triggers the uniqueness rule.
            o.IBANCliente = existente.IBANCliente;
            Assert.Contains(TC.Traducao("Business_OrdenanteDataModel_IBAN_Unique"), o.GetErrors("IBANCliente"));

            // A valid IBAN is still refused when it belongs to a bank other than the context bank.
            o.IBANCliente = Contas.Iban("0033");
            Assert.Contains(TC.Traducao("Business_OrdenanteDataModel_IBAN_InvalidoBancoCtx"), o.GetErrors("IBANCliente"));

            o.IBANCliente = Contas.Iban("0007");
            o.ContaDespesa = o.IBANCliente;
            // Equal on the whole array proves that a valid IBAN of bank 0007 leaves only the rule
            // that the expense account must differ from it.
            Assert.Equal(new[] { TC.Traducao("Business_OrdenanteDataModel_ContaDespesa_DiferenteIban") }, o.GetErrors(null));
        }
    }

    [Collection("Database")]
    public class Beneficiarios
    {
        [Fact]
        public void Cria_Edita_E_Elimina()
        {
            var ord = TC.CriaOrdenante();
            string cat = "CatTC " + Contas.Proximo();
            var b = TC.CriaBeneficiario(ord, "Ana", 12m, cat);

            Assert.Equal("BCOMPTPL", b.BICBanco);
            // Creating the beneficiary with a new category text makes a category that Procura then
            // finds by name.
            Assert.Equal(b.Categoria1Id, Categoria1TCDataAccess.Procura(cat).Id);
            Assert.Same(b, BeneficiarioDataAccess.Obter(b.Id));

            var edicao = new BeneficiarioDataModel(b);
            edicao.Nome = "Ana Maria";
            edicao.IBANEdicao = Contas.Iban("0035");
            // The BIC follows the edited IBAN at once, before saving.
            Assert.Equal("CGDIPTPL", edicao.BICBanco);
            Assert.Empty(edicao.GetErrors(null));
            BeneficiarioDataAccess.Actualiza(ord, edicao, TC.Admin());
            using (var db = new SyvelinDb())
                Assert.Equal("Ana Maria", db.Beneficiarios.Single(x => x.Id == b.Id).Nome);

            // Deleting a beneficiary takes its movements with it, and only its own.
            var outro = TC.CriaBeneficiario(ord, "Rui", 13m);
            XDocument xml;
            // Both beneficiaries get movements, so the deletion can be checked against a survivor.
            TC.GeraFicheiro(ord, false, out xml, null, b, outro);
            int id = b.Id;
            BeneficiarioDataAccess.Elimina(b);
            using (var db = new SyvelinDb())
            {
                Assert.False(db.Beneficiarios.Any(x => x.Id == id));
                Assert.False(db.MovimentosTC.Any(m => m.BeneficiarioId == id));
                Assert.True(db.MovimentosTC.Any(m => m.BeneficiarioId == outro.Id));
            }
        }

        [Fact]
        public void Pesquisa_Com_Filtros_E_Por_Paginas()
        {
            var ord = TC.CriaOrdenante();
            string cat = "PesqTC " + Contas.Proximo();
            var a = TC.CriaBeneficiario(ord, "B-1", 1m, cat);
            TC.CriaBeneficiario(ord, "B-2", 2m, cat);
            TC.CriaBeneficiario(ord, "B-3", 3m);

            var c1 = Categoria1TCDataAccess.Procura(cat);
            // All three beneficiaries, filtered only by ord.
            Assert.Equal(3, BeneficiarioDataAccess.ObterTotal(ord, null, null, null, null, null));
            // The category filter returns the two tagged beneficiaries, in the order asserted:
            // B-1, then B-2.
            Assert.Equal(new[] { "B-1", "B-2" }, BeneficiarioDataAccess.Obter(ord, null, null, c1, null, null).Select(p => p.Nome));
            Assert.Equal("B-1", Assert.Single(BeneficiarioDataAccess.Obter(ord, null, a.IBAN, null, null, null)).Nome);
            // Name combined with country: PT matches B-3 and ES matches nothing.
            Assert.Single(BeneficiarioDataAccess.Obter(ord, "B-3", null, null, null, PaisDataAccess.ObterPorCodigo("PT")));
            Assert.Empty(BeneficiarioDataAccess.Obter(ord, "B-3", null, null, null, PaisDataAccess.ObterPorCodigo("ES")));
            Assert.Empty(BeneficiarioDataAccess.Obter(ord, new string('x', 71), null, null, null, null));

            var provider = new BeneficiarioDataProvider(ord, null, null, null, null, null);
            int total;
            // Of three rows, FetchRange(2, 2) returns only B-3, while total still reports all
            // three.
            var pagina2 = provider.FetchRange(2, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal("B-3", Assert.Single(pagina2).Nome);
        }

        [Fact]
        public void Exporta_Base_Salarios_E_Modelo_Vazio()
        {
            var ord = TC.CriaOrdenante();
            var a = TC.CriaBeneficiario(ord, "Exp A", 5m, aLaCard: true);
            var b = TC.CriaBeneficiario(ord, "Exp B", 6m);
            // Each selected row is wrapped with its position index.
            var selecao = new List<DataWrapper<BeneficiarioPesquisaDataModel>>
            {
                new DataWrapper<BeneficiarioPesquisaDataModel>(0) { Data = TC.Pesquisa(ord, a) },
                new DataWrapper<BeneficiarioPesquisaDataModel>(1) { Data = TC.Pesquisa(ord, b) }
            };

            var escrita = new StringWriter();
            BeneficiarioDataAccess.ExportarBase(escrita, selecao);
            var linhas = TC.Linhas(escrita.ToString());
            // The base layout has a header plus one line per selected row, with no card columns.
            Assert.Equal(3, linhas.Length);
            Assert.StartsWith("Id;Ordenante;Referencia;Nome;", linhas[0]);
            Assert.StartsWith(a.Id + ";" + ord.Nome + ";", linhas[1]);
            Assert.DoesNotContain("aLaCard", linhas[0]);

            escrita = new StringWriter();
            BeneficiarioDataAccess.ExportarSalarios(escrita, selecao);
            linhas = TC.Linhas(escrita.ToString());
            // The salaries layout appends five columns. The card holder's line shows X and its
            // card IBAN, and the other line has no X.
            Assert.EndsWith("aLaCard;IBAN aLaCard;Montante aLaCard;Montante Transferencia;Montante Vencimento", linhas[0]);
            Assert.Contains(";X;" + a.IBANaLaCard + ";", linhas[1]);
            Assert.DoesNotContain(";X;", linhas[2]);

            escrita = new StringWriter();
            BeneficiarioDataAccess.ExportarSalarios(escrita, new DataWrapper<BeneficiarioPesquisaDataModel>(0));
            // A wrapper with no Data gives only the header line: the empty template.
            Assert.Single(TC.Linhas(escrita.ToString()));
        }

        [Fact]
        public void Validacao_Recusa_Iban_Errado_Igual_Ao_Ordenante_E_Cartao_Invalido()
        {
            var ord = TC.CriaOrdenante();

            var b = TC.NovoBeneficiario(ord, "Val", TC.Errado(Contas.Iban("0033")));
            // The spoiled last digit fails the mod 97-10 check.
            Assert.Contains(TC.Traducao("Model_TR_Beneficiario_IBAN_Iso7064Mod9710"), b.GetErrors("IBAN"));

            b.IBANEdicao = ord.IBANCliente;
            // A beneficiary may not use the ordering entity's own IBAN.
            Assert.Contains(TC.Traducao("Business_BeneficiarioDataModel_IBAN_DiferenteOrdenante"), b.GetErrors("IBAN"));

            b.IBANEdicao = Contas.Iban("0033");
            b.aLaCard = true;
            b.IBANaLaCard = Contas.Iban("0035");
            b.MontanteaLaCard = 300.01m;
            var erros = b.GetErrors(null);
            Assert.Contains(TC.Traducao("Business_BeneficiarioDataModel_IBANALaCard_Invalido"), erros);
            // A card account at bank 0035 is refused, and 300.01 exceeds the limit. The message is
            // formatted with 300.0.
            Assert.Contains(string.Format(TC.Traducao("Business_BeneficiarioDataModel_MontanteALaCard_InferiorLimite"), 300.0m), erros);

            b.IBANaLaCard = Contas.Iban("0007");
            b.MontanteaLaCard = 300m;
            // A card at bank 0007 with exactly 300 passes, so the limit is inclusive.
            Assert.Empty(b.GetErrors(null));
        }
    }

    [Collection("Database")]
    public class Ficheiros
    {
        /// <summary>
        /// Finds, at any depth, every element with the given local name in the pain.001 namespace.
        /// </summary>
        static XElement[] Todos(XContainer x, string nome) { return x.Descendants(TC.P1 + nome).ToArray(); }

        /// <summary>
        /// Invariant culture, because XML amounts use a dot separator, as in "10.5".
        /// </summary>
        static decimal Dec(string s) { return decimal.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// The payment batch whose category purpose contains the code. Single throws if none or
        /// several match.
        /// </summary>
        static XElement Lote(XContainer xml, string categoria) { return Todos(xml, "PmtInf").Single(p => Valor(p, "PmtTpInf", "CtgyPurp").Contains(categoria)); }

        static string Valor(XContainer x, params string[] caminho)
        {
            // Starts from the element itself, or from a document's root.
            XElement e = x as XElement ?? ((XDocument)x).Root;
            // Steps down one child name at a time. A missing step leaves e null, and the next call
            // throws.
            foreach (var n in caminho) e = e.Element(TC.P1 + n);
            return e.Value;
        }

        [Fact]
        public void Transferencias_Geram_Pain001_Com_Totais_Contas_E_Prioridade()
        {
            var ord = TC.CriaOrdenante();
            var a = TC.CriaBeneficiario(ord, "T-A", 10.5m);
            var b = TC.CriaBeneficiario(ord, "T-B", 20m, banco: "0035");
            var semMontante = TC.CriaBeneficiario(ord, "T-C", 0m);
            XDocument xml;
            var f = TC.GeraFicheiro(ord, false, out xml, m =>
            {
                // A line without an amount is refused until it is removed.
                var zero = m.Movimentos.Single(x => x.Beneficiario == semMontante);
                Assert.Contains(TC.Traducao("Business_MovimentoTCDataModel_Montante_Required"), zero.GetErrors());
                m.RemoveMovimento(zero);
                // Marking b urgent puts it in a batch of its own.
                m.Movimentos.Single(x => x.Beneficiario == b).ServicoUrgencia = true;
            }, a, b, semMontante);

            Assert.True(f.Gerado);
            // The reference begins with the 14 IBAN characters from index 10 and today's date as
            // yyyyMMdd.
            Assert.StartsWith(ord.IBANCliente.Substring(10, 14) + DateTime.Now.ToString("yyyyMMdd"), f.ReferenciaFicheiro);
            var grp = xml.Root.Element(TC.P1 + "CstmrCdtTrfInitn").Element(TC.P1 + "GrpHdr");
            Assert.Equal(f.ReferenciaFicheiro, Valor(grp, "MsgId"));
            // Two transactions, because the zero line was removed: 10.5 + 20 = 30.5.
            Assert.Equal("2", Valor(grp, "NbOfTxs"));
            Assert.Equal(30.5m, Dec(Valor(grp, "CtrlSum")));

            // One batch a priority: normal first, then the urgent one.
            var pmt = Todos(xml, "PmtInf");
            Assert.Equal(2, pmt.Length);
            // Batches appear with NORM first and HIGH second, so pmt[0] is the normal one.
            Assert.Equal(new[] { "NORM", "HIGH" }, pmt.Select(p => Valor(p, "PmtTpInf", "InstrPrty")));
            Assert.Equal(ord.IBANCliente, Valor(pmt[0], "DbtrAcct", "Id", "IBAN"));
            Assert.Equal("BESCPTPL", Valor(pmt[0], "DbtrAgt", "FinInstnId", "BIC"));

            var tx = Todos(xml, "CdtTrfTxInf");
            Assert.Equal(new[] { a.IBAN, b.IBAN }, tx.Select(t => Valor(t, "CdtrAcct", "Id", "IBAN")));
            Assert.Equal(new[] { "BCOMPTPL", "CGDIPTPL" }, tx.Select(t => Valor(t, "CdtrAgt", "FinInstnId", "BIC")));
            Assert.Equal(new[] { 10.5m, 20m }, tx.Select(t => Dec(Valor(t, "Amt", "InstdAmt"))));
            // The first normal line's end-to-end id is its batch reference followed by "000001".
            Assert.Equal(f.Lotes.Single(l => !l.Urgente).ReferenciaLote + "000001", Valor(tx[0], "PmtId", "EndToEndId"));

            // A new file is started for the next transfers.
            var seguinte = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ord);
            // The generated file is closed; asking again gives a different, ungenerated file.
            Assert.NotEqual(f.Id, seguinte.Id);
            Assert.False(seguinte.Gerado);
        }

        [Fact]
        public void Salarios_Com_Cartao_Geram_Sala_E_Acrd()
        {
            var ord = TC.CriaOrdenante();
            var a = TC.CriaBeneficiario(ord, "S-A", 10m, aLaCard: true);
            var b = TC.CriaBeneficiario(ord, "S-B", 20m);
            XDocument xml;
            FicheiroTCDataModel modelo = null;
            // The callback only captures the model, so its lines can be read after GeraFicheiro.
            var f = TC.GeraFicheiro(ord, true, out xml, m => modelo = m, a, b);

            // The page shows one line a beneficiary: salary and card amount side by side.
            Assert.Equal(2, modelo.Movimentos.Count);
            var linhaA = modelo.Movimentos.Single(m => m.Beneficiario == a);
            Assert.Equal(1000m, linhaA.Montante1);
            Assert.Equal(50m, linhaA.Montante2);
            // a contributes 1000 + 50 and b contributes 2000, for a total of 3050.
            Assert.Equal(1050m + 2000m, modelo.TotalGlobal.MontanteTotal);

            // The card credit: own batch, proprietary purpose, card account at bank 0007.
            var acrd = Lote(xml, "ACRD");
            Assert.Equal(a.IBANaLaCard, Valor(acrd, "CdtTrfTxInf", "CdtrAcct", "Id", "IBAN"));
            Assert.Equal("BESCPTPL", Valor(acrd, "CdtTrfTxInf", "CdtrAgt", "FinInstnId", "BIC"));
            Assert.Equal(50m, Dec(Valor(acrd, "CdtTrfTxInf", "Amt", "InstdAmt")));
            var sala = Lote(xml, "SALA");
            // OrderBy puts a's IBAN first, so the comparison does not depend on the output order.
            Assert.Equal(new[] { a.IBAN, b.IBAN }, Todos(sala, "CdtTrfTxInf").Select(t => Valor(t, "CdtrAcct", "Id", "IBAN")).OrderBy(i => i == a.IBAN ? 0 : 1));
            // Three transactions: two salaries plus one card credit, with a CtrlSum equal to the
            // page total.
            Assert.Equal("3", Valor(xml.Root, "CstmrCdtTrfInitn", "GrpHdr", "NbOfTxs"));
            Assert.Equal(3050m, Dec(Valor(xml.Root, "CstmrCdtTrfInitn", "GrpHdr", "CtrlSum")));
        }

        [Fact]
        public void Consulta_Lotes_Movimentos_Relatorios_Exporta_E_Reenvia()
        {
            var ord = TC.CriaOrdenante();
            var a = TC.CriaBeneficiario(ord, "C-A", 7m);
            var b = TC.CriaBeneficiario(ord, "C-B", 8m);
            XDocument xml;
            var f = TC.GeraFicheiro(ord, false, out xml, null, a, b);

            // The files page lists the entity's generated files, then their batches.
            Assert.Equal(f.Id, Assert.Single(ord.Ficheiros, x => x.Gerado && !x.InfoSalarios).Id);
            // No line is urgent, so there is a single batch: 7 + 8 = 15.
            var lote = Assert.Single(FicheiroTCDataAccess.ObterLotes(f));
            Assert.Equal(2, lote.TotalRegistos);
            Assert.Equal(15m, lote.MontanteTotal);
            var rel = Assert.Single(FicheiroTCDataAccess.ObtemRelatorio(f));
            Assert.Equal(2, rel.NumeroRegistos);
            Assert.Equal("OTHR", rel.MotivoCobrancaCodigo);
            Assert.Equal(2, MovimentoTCDataAccess.ObterRelatorio(lote.LoteTC).Count);
            Assert.Equal(2, MovimentoTCDataAccess.ObterCompleto(lote.LoteTC, null).Count);

            // The history page: sent transfers of the entity, by beneficiary, amount, kind and date.
            Assert.Equal(2, MovimentoTCDataAccess.Obter(ord, null, null, null, null, false, true, TC.Dia(), TC.Dia()).Count);
            Assert.Equal(a.Id, Assert.Single(MovimentoTCDataAccess.Obter(ord, a, null, null, null, false, true, null, null)).BeneficiarioId);
            Assert.Equal(b.Id, Assert.Single(MovimentoTCDataAccess.Obter(ord, null, null, null, 8m, null, null, null, null)).BeneficiarioId);
            // Setting the sixth argument to true instead of false returns nothing for this
            // entity's movements.
            Assert.Empty(MovimentoTCDataAccess.Obter(ord, null, null, null, null, true, true, null, null));
            // A start date one day after the launch date excludes every movement.
            Assert.Empty(MovimentoTCDataAccess.Obter(ord, null, null, null, null, false, true, TC.Dia().AddDays(1), null));
            Assert.Equal(2, MovimentoTCDataAccess.Obter(ord, null, f.ReferenciaCredor, null, null, false, true, null, null).Count);
            // A reference one character longer matches nothing.
            Assert.Empty(MovimentoTCDataAccess.Obter(ord, null, f.ReferenciaCredor + "9", null, null, false, true, null, null));

            // Ordered by amount, so C-A (7) comes before C-B (8) in the export.
            var movimentos = MovimentoTCDataAccess.Obter(ord, null, null, null, null, false, true, null, null).OrderBy(m => m.Montante).ToList();
            var escrita = new StringWriter();
            MovimentoTCDataAccess.Exportar(escrita, movimentos);
            var linhas = TC.Linhas(escrita.ToString());
            // Header plus the two movements. Each line starts with the creditor reference, a 1,
            // the quoted name and the IBAN.
            Assert.Equal(3, linhas.Length);
            Assert.StartsWith(f.ReferenciaCredor + ";1;\"C-A\";" + a.IBAN + ";", linhas[1]);
            Assert.StartsWith(f.ReferenciaCredor + ";1;\"C-B\";" + b.IBAN + ";", linhas[2]);

            // Resend: the chosen movements go again into the file under construction.
            var novo = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ord);
            // Only the 7-unit movement of C-A is resent.
            MovimentoTCDataAccess.Reenviar(movimentos.Take(1).ToList(), novo, false);
            var reenviado = Assert.Single(new FicheiroTCDataModel(novo).Movimentos);
            Assert.Same(a, reenviado.Beneficiario);
            // The resent line keeps its beneficiary and amount.
            Assert.Equal(7m, reenviado.Montante1);
        }
    }

    [Collection("Database")]
    public class Importacoes
    {
        /// <summary>
        /// Builds a PS2 text with a PS21 header, one PS22 line per pair, and a PS29 trailer, each
        /// ending in CRLF. Arguments must come in pairs of account and amount digits. The amount is
        /// left-padded with zeros to 13 characters, so "12345" is written as 0000000012345 and read
        /// back as 123.45.
        /// </summary>
        static string Ps2(string tipoOperacao, params string[] nibsEImportancias)
        {
            var linhas = new List<string>();
            // The header carries the operation type, a bank 0007 account, EUR and today's date as
            // yyyyMMdd.
            linhas.Add("PS21" + tipoOperacao + "00" + "0" + Contas.Nib("0007") + "EUR" + DateTime.Today.ToString("yyyyMMdd") + "REF ORDENANTE".PadRight(20) + new string(' ', 19));
            for (int i = 0; i < nibsEImportancias.Length; i += 2)
                linhas.Add("PS22" + tipoOperacao + "00" + "0" + nibsEImportancias[i] + nibsEImportancias[i + 1].PadLeft(13, '0') + "REF EMPRESA".PadRight(20) + "REF TRANSF".PadRight(15) + "  ");
            // The trailer carries the pair count padded to 14 digits, such as 00000000000003 for
            // three, and a total of zero.
            linhas.Add("PS29" + tipoOperacao + "00" + "0" + new string(' ', 14) + (nibsEImportancias.Length / 2).ToString().PadLeft(14, '0') + "0".PadLeft(13, '0') + new string(' ', 30));
            return string.Join("\r\n", linhas) + "\r\n";
        }

        [Fact]
        public void PS2_Cria_Beneficiarios_E_Recusa_Amortizacoes()
        {
            var ord = TC.CriaOrdenante();
            string nib1 = Contas.Nib("0033"), nib2 = Contas.Nib("0035");
            bool lido;
            // nib1 twice in the file makes one payee, with the amount of its first line.
            var imp = TC.Importa(new FicheiroPS2(), ord, Ps2("08", nib1, "12345", nib2, "500", nib1, "700"), out lido);
            Assert.True(lido);
            Assert.Empty(imp.Erros);

            var criados = BeneficiarioDataAccess.Obter(ord);
            Assert.Equal(2, criados.Count);
            // The IBAN is "PT50" followed by the NIB.
            var b1 = criados.Single(b => b.IBAN == "PT50" + nib1);
            Assert.Equal("BCOMPTPL", b1.BICBanco);
            // The last two digits are decimals: "12345" gives 123.45 and "500" gives 5.
            Assert.Equal(123.45m, b1.MontanteTransferencia);
            Assert.Equal(5m, criados.Single(b => b.IBAN == "PT50" + nib2).MontanteTransferencia);

            // The same accounts again are skipped; an unknown record type is only a warning.
            imp = TC.Importa(new FicheiroPS2(), ord, Ps2("08", nib1, "1") + "PS3X\r\n", out lido);
            Assert.True(lido);
            Assert.False(imp.ContemErroCritico);
            // The one entry is the PS3X warning; the repeated account adds no error and no
            // beneficiary.
            Assert.Single(imp.Erros);
            Assert.Equal(2, BeneficiarioDataAccess.Obter(ord).Count);

            // A file with no header, or of amortizations ("06"), is refused.
            imp = TC.Importa(new FicheiroPS2(), ord, "PS3X\r\n", out lido);
            Assert.False(lido);
            Assert.True(imp.ContemErroCritico);
            imp = TC.Importa(new FicheiroPS2(), ord, Ps2("06", Contas.Nib("0033"), "100"), out lido);
            Assert.False(lido);
            Assert.True(imp.ContemErroCritico);
            // Neither refused file created a beneficiary.
            Assert.Equal(2, BeneficiarioDataAccess.Obter(ord).Count);
        }

        /// <summary>
        /// One row in the 18-column base layout, with an empty Id first. extra starts with ';' and
        /// adds the five salaries columns when given.
        /// </summary>
        static string LinhaCsv(Ordenante ord, string nome, string iban, string moeda, string extra = null, string bic = "")
        {
            return ";" + ord.Nome + ";REF" + Contas.Proximo() + ";" + nome + ";;Rua 1;;PT;;;;" + iban + ";" + bic + ";;" + moeda + ";;;" + (extra ?? "");
        }

        [Fact]
        public void Csv_De_Beneficiarios_Base_E_Salarios()
        {
            var ord = TC.CriaOrdenante();
            string cab = "Id;Ordenante;Referencia;Nome;NIF;Morada 1;Morada 2;Pais;Telefone;Fax;eMail;IBAN;BIC Banco;Conta;Moeda;Categoria 1;Categoria 2;Notas";

            // A user without the salaries permission imports the plain layout.
            var sigla = TC.Banco().Sigla;
            // A new user limited to the context bank and to the transfers permission only.
            var u = new UtilizadorDataModel { Salt = Syvelin.Utilities.Security.SaltEncoder.NewSalt(), Activo = true, Login = "tc" + Contas.Proximo(), Nome = "Operador TC" };
            u.PasswordClaro = "Pw1";
            u.BancosSelecionados.Add(BancoDataAccess.ObterPorSigla(sigla));
            foreach (var p in PermissaoDataAccess.Obter().Where(p => p.CodigoPermissao == (short)PermissaoEnum.Transferencias))
                u.PermissoesSelecionadas.Add(p);
            u.SincronizaSeleccaoParaUtilizador();
            UtilizadorDataAccess.Insere(u);

            string iban1 = Contas.Iban("0033");
            // Three rows: a valid one, one with currency XYZ, and one with a spoiled IBAN.
            string csv = cab + "\r\n" + LinhaCsv(ord, "Csv Um", iban1, "EUR") + "\r\n" + LinhaCsv(ord, "Csv Moeda", Contas.Iban("0033"), "XYZ") + "\r\n"
                + LinhaCsv(ord, "Csv Errado", TC.Errado(Contas.Iban("0033")), "EUR") + "\r\n";
            bool lido;
            var imp = TC.Importa(new FicheiroBeneficiarios(), ord, csv, out lido, u.Utilizador);
            Assert.True(lido);
            Assert.False(((FicheiroBeneficiarios)imp).ModoSalarios);
            // The two bad rows give the two errors, and only "Csv Um" is saved.
            Assert.Equal(2, imp.Erros.Count);
            var um = Assert.Single(BeneficiarioDataAccess.Obter(ord));
            Assert.Equal("Csv Um", um.Nome);
            Assert.Equal(iban1, um.IBAN);
            Assert.Equal("BCOMPTPL", um.BICBanco);

            // The administrator has the salaries permission: the extended layout, also updating by Id.
            string ibanCartao = Contas.Iban("0007");
            // The extended header adds five columns. The second row is prefixed with um's Id, so
            // it updates that beneficiary instead of adding one.
            csv = cab + ";aLaCard;IBAN aLaCard;Montante aLaCard;Montante Transferencia;Montante Vencimento\r\n"
                + LinhaCsv(ord, "Csv Sal", Contas.Iban("0035"), "EUR", ";X;" + ibanCartao + ";40;15;900") + "\r\n"
                + um.Id + LinhaCsv(ord, "Csv Um Alterado", iban1, "EUR", ";;;;;", "BCOMPTPL") + "\r\n";
            imp = TC.Importa(new FicheiroBeneficiarios(), ord, csv, out lido);
            Assert.True(lido);
            Assert.True(((FicheiroBeneficiarios)imp).ModoSalarios);
            Assert.Empty(imp.Erros);
            var sal = BeneficiarioDataAccess.Obter(ord).Single(b => b.Nome == "Csv Sal");
            Assert.True(sal.aLaCard);
            Assert.Equal(ibanCartao, sal.IBANaLaCard);
            Assert.Equal(40m, sal.MontanteaLaCard);
            Assert.Equal(900m, sal.MontanteVencimento);
            // um reflects the update without being read again.
            Assert.Equal("Csv Um Alterado", um.Nome);
        }

        /// <summary>
        /// Builds a pain.002.001.03 report for one batch, with group and batch reasons set to 0000.
        /// Arguments after refLote come in pairs of end-to-end id and reason code, and a null code
        /// omits StsRsnInf.
        /// </summary>
        static string Pain002(string msgId, string nmId, string refFicheiro, string refLote, params string[] e2eECodigos)
        {
            string tx = "";
            for (int i = 0; i < e2eECodigos.Length; i += 2)
                tx += "<TxInfAndSts><StsId>X</StsId><OrgnlEndToEndId>" + e2eECodigos[i] + "</OrgnlEndToEndId>" + (e2eECodigos[i + 1] == null ? "" : "<StsRsnInf><Rsn><Cd>" + e2eECodigos[i + 1] + "</Cd></Rsn></StsRsnInf>") + "</TxInfAndSts>";
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:pain.002.001.03\"><CstmrPmtStsRpt>"
                + "<GrpHdr><MsgId>" + msgId + "</MsgId><CreDtTm>" + DateTime.Today.ToString("yyyy-MM-ddT10:00:00") + "</CreDtTm></GrpHdr>"
                + "<OrgnlGrpInfAndSts><OrgnlMsgId>" + refFicheiro + "</OrgnlMsgId><OrgnlMsgNmId>" + nmId + "</OrgnlMsgNmId><StsRsnInf><Rsn><Cd>0000</Cd></Rsn></StsRsnInf></OrgnlGrpInfAndSts>"
                + "<OrgnlPmtInfAndSts><OrgnlPmtInfId>" + refLote + "</OrgnlPmtInfId><StsRsnInf><Rsn><Cd>0000</Cd></Rsn></StsRsnInf>" + tx + "</OrgnlPmtInfAndSts>"
                + "</CstmrPmtStsRpt></Document>";
        }

        [Fact]
        public void Retorno_Pain002_Define_Estados_Dos_Movimentos()
        {
            var ord = TC.CriaOrdenante();
            var a = TC.CriaBeneficiario(ord, "Ret A", 1m);
            var b = TC.CriaBeneficiario(ord, "Ret B", 2m);
            var c = TC.CriaBeneficiario(ord, "Ret C", 3m);
            XDocument xml;
            var f = TC.GeraFicheiro(ord, false, out xml, null, a, b, c);
            var lote = f.Lotes.Single();
            // Maps each beneficiary to its movement reference, which serves as OrgnlEndToEndId.
            var refs = lote.Movimentos.ToDictionary(m => m.BeneficiarioId, m => m.ReferenciaMovimento);
            Func<Beneficiario, string> mov = x => refs[x.Id];
            // Each import below appends a different digit to this MsgId.
            string msg = "RET" + Contas.Proximo();

            bool lido;
            // c's status gives no reason, so the batch's code stands for it.
            var imp = TC.Importa(new RetornoTransferencias(), ord, Pain002(msg + "1", "pain.001.001.03", f.ReferenciaFicheiro, lote.ReferenciaLote,
                mov(a), "0000", mov(b), "AC01", mov(c), null), out lido);
            Assert.True(lido);
            Assert.Empty(imp.Erros);
            using (var db = new SyvelinDb())
            {
                var estados = db.MovimentosTC.Where(m => m.LoteTCId == lote.Id).ToDictionary(m => m.BeneficiarioId, m => m.EstadoMovimento.Codigo);
                // Code 0000 gives 301 for a, AC01 gives 204 for b, and c without a reason also
                // gives 301.
                Assert.Equal("301", estados[a.Id]);
                Assert.Equal("204", estados[b.Id]);
                Assert.Equal("301", estados[c.Id]);
                Assert.Equal("AC01", db.MovimentosTC.Single(m => m.BeneficiarioId == b.Id).CodigoRetorno.CodRetorno);
            }

            // A later rejection of a movement that already had a return is an error.
            imp = TC.Importa(new RetornoTransferencias(), ord, Pain002(msg + "2", "pain.001.001.03", f.ReferenciaFicheiro, lote.ReferenciaLote,
                mov(c), "AC04", "SEMREF", "AC04"), out lido);
            Assert.True(lido);
            // One error in total for this report, while c's state still changes to 999.
            Assert.Single(imp.Erros);
            using (var db = new SyvelinDb())
                Assert.Equal("999", db.MovimentosTC.Single(m => m.BeneficiarioId == c.Id).EstadoMovimento.Codigo);

            // A direct-debit report or an unknown file is refused.
            imp = TC.Importa(new RetornoTransferencias(), ord, Pain002(msg + "3", "pain.008.001.02", f.ReferenciaFicheiro, lote.ReferenciaLote), out lido);
            Assert.False(lido);
            Assert.True(imp.ContemErroCritico);
            imp = TC.Importa(new RetornoTransferencias(), ord, Pain002(msg + "4", "pain.001.001.03", "NAOEXISTE", lote.ReferenciaLote), out lido);
            Assert.False(lido);
            Assert.True(imp.ContemErroCritico);
        }
    }
}
}

/*
 * Tests the administration data access against the shared database of the "Database" collection:
 * login and session ownership, password change, users with their bank and permission selections,
 * the DD and TC category tables, SWIFT codes and the reference lists the screens fill from. Users
 * and rows are created the way the screens create them, by inserting or filling a data model and
 * then calling the data access class. Rows stay in the database for the whole collection, so each
 * test gives its names a random suffix and looks up only what it made. Many table tests insert a
 * row, fill it, call Grava, then edit and call Cancelar, and expect the unsaved edit to be undone.
 */
using System;
using System.Linq;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities.Security;
using Xunit;
using Ut = Syvelin.Business.Administracao.DataAccess.UtilizadorDataAccess;

namespace Syvelin.Tests.Jobs
{
    /// <summary>Administration: login and session, passwords, users, lookup tables, reference data.</summary>
    [Collection("Database")]
    public class AdministracaoTests
    {
        /// <summary>
        /// xUnit passes in the collection's DatabaseFixture, so the database folder exists and is
        /// initialised before any test here touches it.
        /// </summary>
        public AdministracaoTests(DatabaseFixture fixture) { }

        /// <summary>
        /// Appends the first 8 hex digits of a new Guid, e.g. "Pwd" becomes an 11-character login,
        /// short enough to stay under the 21 characters that the login test expects to be refused.
        /// </summary>
        static string Unico(string prefixo) { return prefixo + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>
        /// Assertions compare against the resource text for a key rather than a literal, so they
        /// hold whatever text the translation manager returns.
        /// </summary>
        static string Texto(string chave) { return TranslationResourceManager.Instance.GetString(chave); }

        /// <summary>
        /// Reads the user back through a new SyvelinDb rather than the shared instance, so the
        /// values come from what was saved and not from objects the test has changed in memory.
        /// </summary>
        static Utilizador Relido(int id)
        {
            // Banco is included because callers count the user's banks after an update.
            using (var db = new SyvelinDb())
                return db.Utilizadores.Include("Banco").Single(u => u.Id == id);
        }

        // As the user detail screen creates one: new salt, selection synced, then Insere.
        static UtilizadorDataModel CriaUtilizador(string login, string password, params short[] permissoes)
        {
            // The salt is set in the initializer, before PasswordClaro is assigned; the password
            // test later checks the stored Password against SaltEncoder.Encode with this row's
            // salt.
            var novo = new UtilizadorDataModel { Salt = SaltEncoder.NewSalt(), Activo = true, Login = login, Nome = "Teste " + login };
            novo.PasswordClaro = password;
            // Only NB is selected, so the new user is expected to be authorised for NB and not for
            // NBA.
            novo.BancosSelecionados.Add(BancoDataAccess.ObterPorSigla("NB"));
            // Keeps only the permissions whose code is among the arguments; with no codes the list
            // stays empty and the model reports its at-least-one-permission error.
            foreach (var p in PermissaoDataAccess.Obter().Where(p => permissoes.Contains(p.CodigoPermissao)))
                novo.PermissoesSelecionadas.Add(p);
            // Selections are copied onto the user entity before Insere, the same order the edit
            // path keeps before Actualiza.
            novo.SincronizaSeleccaoParaUtilizador();
            Ut.Insere(novo);
            return novo;
        }

        /// <summary>
        /// The seeded admin logs in with name "admin" but not with password "admin", so the login
        /// name is matched without case and the password with case; unknown, empty and 21-character
        /// names give null.
        /// </summary>
        [Fact]
        public void Login_AdminExpirada_RecusaErros_ReportaSessao()
        {
            var admin = Ut.EfectuarLogin("admin", "Admin");
            Assert.True(admin.PasswordExpirada);
            Assert.Null(Ut.EfectuarLogin("Admin", "admin"));
            Assert.Null(Ut.EfectuarLogin("Ninguem", "Admin"));
            Assert.Null(Ut.EfectuarLogin("", "Admin"));
            Assert.Null(Ut.EfectuarLogin(new string('A', 21), "Admin"));

            // Registering the login makes admin the session user, and PerdeuLogin stays false
            // while it holds that session.
            Ut.RegistarLogin(admin);
            Assert.Equal(admin.Id, Ut.ObtemUtilizadorEmSessao().Id);
            Assert.False(Ut.PerdeuLogin(admin));

            // Another user logging in takes the session over.
            string login = Unico("Sessao");
            CriaUtilizador(login, "Outra1", 1);
            var outro = Ut.EfectuarLogin(login, "Outra1");
            Ut.RegistarLogin(outro);
            // Only one user holds the session: once the second user registers, the first is
            // reported as having lost its login.
            Assert.True(Ut.PerdeuLogin(admin));
            Assert.Equal(outro.Id, Ut.ObtemUtilizadorEmSessao().Id);
            // Logs out so the next test in the collection does not start with this user in
            // session.
            Ut.EfectuarLogout(outro, false);
        }

        /// <summary>
        /// Changes the password on the model returned by EfectuarLogin and saves it with Ut.Gravar,
        /// without reloading, as the account screen does.
        /// </summary>
        [Fact]
        public void MudarPassword_NovaEntraAntigaNao_DeixaDeEstarExpirada()
        {
            string login = Unico("Pwd");
            CriaUtilizador(login, "Antiga1", 1);
            var utilizador = Ut.EfectuarLogin(login, "Antiga1");

            // As the account screen in expiry mode does.
            utilizador.PasswordClaro = "Nova1";
            utilizador.PasswordExpirada = false;
            Ut.Gravar();

            var relido = Relido(utilizador.Id);
            // The stored hash must equal SaltEncoder.Encode with 3 as its first argument, the
            // row's salt and the new clear text; the old password must then fail to log in.
            Assert.Equal(SaltEncoder.Encode(3, relido.Salt, "Nova1"), relido.Password);
            Assert.False(relido.PasswordExpirada);
            Assert.NotNull(Ut.EfectuarLogin(login, "Nova1"));
            Assert.Null(Ut.EfectuarLogin(login, "Antiga1"));
        }

        [Fact]
        public void Logout_FechaSessao_AuditoriaRegistaLogin()
        {
            // Creates its own user so the single LoginAudits row for this login belongs to this
            // test.
            string login = Unico("Saida");
            CriaUtilizador(login, "Saida1", 1);
            var utilizador = Ut.EfectuarLogin(login, "Saida1");
            Ut.RegistarLogin(utilizador);
            Ut.EfectuarLogout(utilizador, false);

            Assert.Null(Ut.ObtemUtilizadorEmSessao());
            Assert.True(Ut.PerdeuLogin(utilizador));
            // The audit holds the login only: the code writes no logout date nor forced flag.
            using (var db = new SyvelinDb())
            {
                var audit = db.LoginAudits.Single(a => a.Login == login);
                Assert.True(audit.DataLogin != null && audit.DataLogout == null && audit.LogoutForcado == null);
            }

            // Back at the login page the same user logs in again and is in session again.
            utilizador = Ut.EfectuarLogin(login, "Saida1");
            // After logging out, a new EfectuarLogin plus RegistarLogin puts the same user back in
            // session.
            Ut.RegistarLogin(utilizador);
            Assert.False(Ut.PerdeuLogin(utilizador));
            Ut.EfectuarLogout(utilizador, true);
        }

        [Fact]
        public void Utilizadores_CriaFiltraEditaCancela_Autorizacoes()
        {
            Banco nb = BancoDataAccess.ObterPorSigla("NB"), nba = BancoDataAccess.ObterPorSigla("NBA");
            // adm and dd are the first and second permissions in the order Obter returns them; the
            // new user gets codes 2 and 8 only, so the filter by adm must find nothing.
            Permissao adm = PermissaoDataAccess.Obter()[0], dd = PermissaoDataAccess.Obter()[1];
            string login = Unico("Util");

            // A user without banks and permissions is refused.
            var vazio = new UtilizadorDataModel { Login = login, Nome = "Sem nada" };
            var erros = vazio.GetErrors();
            Assert.Contains(Texto("Business_UtilizadorDataModel_Banco_PeloMenosUm"), erros);
            Assert.Contains(Texto("Business_UtilizadorDataModel_Permissao_PeloMenosUm"), erros);
            // The indexer gives the error for one property, here the missing clear password of a
            // model with no password set.
            Assert.Equal(Texto("Model_Utilizador_Password_Required"), vazio[nameof(UtilizadorDataModel.PasswordClaro)]);

            // Once a password, a bank and permissions are set the model has no errors; ObtemTodos
            // is expected to include the new user and no system users.
            var novo = CriaUtilizador(login, "Util1", 2, 8);
            Assert.Empty(novo.GetErrors());
            var todos = Ut.ObtemTodos();
            Assert.True(todos.Any(u => u.Login == login) && !todos.Any(u => u.Sistema));
            // The lower-cased login still finds the user, so the filter ignores case; with false
            // instead of true as the last argument the same user is not returned.
            Assert.Single(Ut.ObtemPor(login.ToLower(), dd, true));
            Assert.Empty(Ut.ObtemPor(login, adm, true));
            Assert.Empty(Ut.ObtemPor(login, null, false));

            Assert.True(Ut.TemAutorizacao(novo, nb));
            Assert.False(Ut.TemAutorizacao(novo, nba));
            // The overload that takes a short code answers false for code 1, which was not given
            // to this user.
            Assert.False(Ut.TemAutorizacao(novo, (short)1));
            // A combination of flags counts only when every flag is held: adding Utilizadores,
            // which this user lacks, turns the answer false.
            Assert.True(novo.TemPermissao(PermissaoEnum.DebitosDiretos | PermissaoEnum.PoderSalarios));
            Assert.False(novo.TemPermissao(PermissaoEnum.Utilizadores | PermissaoEnum.DebitosDiretos));

            // Edit as the detail screen: from the entity, selection synced both ways, Actualiza.
            var editar = new UtilizadorDataModel(Ut.ObtemPor(login, null, true).Single());
            editar.SincronizaSeleccaoDeUtilizador();
            editar.Nome = "Alterado";
            editar.BancosSelecionados.Add(nba);
            editar.SincronizaSeleccaoParaUtilizador();
            Ut.Actualiza(editar);
            var relido = Relido(editar.Id);
            // Read through a new context, the saved row has the new name and both NB and NBA.
            Assert.True(relido.Nome == "Alterado" && relido.Banco.Count == 2);

            editar.Nome = "Desistido";
            Assert.True(editar.TemDadosAlterados);
            // TemDadosAlterados is true before Cancelar, which is expected to put back the last
            // saved name, "Alterado", not the unsaved "Desistido".
            Ut.Cancelar();
            Assert.Equal("Alterado", editar.Nome);
        }

        [Fact]
        public void CategoriasDD_InsereGravaProcuraEliminaCancela()
        {
            // As the table screens: a new row is added, filled and saved.
            var nova = new Categoria1DDDataModel();
            // The empty row is added to the data access before its description is filled, as the
            // table screens add a blank line; until filled the model reports the
            // required-description error.
            Categoria1DDDataAccess.Insere(nova.Categoria1DD);
            Assert.Contains(Texto("Model_DD_Categoria1DD_Descricao_Required"), nova.GetErrors());
            string d1 = Unico("Cat1DD");
            nova.Descricao = d1;
            Categoria1DDDataAccess.Grava();
            Assert.Contains(d1, Categoria1DDDataAccess.ObterTodasTexto());
            // A 151-character description is not found.
            Assert.Null(Categoria1DDDataAccess.Procura(new string('x', 151)));

            var edicao = Categoria1DDDataAccess.ObterParaEdicao().Single(c => c.Descricao == d1);
            // No beneficiary or mandate uses the new category yet, so TemDadosAssociados is false.
            Assert.False(edicao.TemDadosAssociados);
            edicao.Descricao = d1 + "X";
            // Cancelar drops the unsaved "X" suffix, so the search by the original description
            // still finds the row.
            Categoria1DDDataAccess.Cancelar();
            Assert.Equal(d1, Categoria1DDDataAccess.Procura(d1).Descricao);
            // Elimina marks the row and Grava saves the deletion; afterwards Procura returns null.
            Categoria1DDDataAccess.Elimina(edicao.Categoria1DD);
            Categoria1DDDataAccess.Grava();
            Assert.Null(Categoria1DDDataAccess.Procura(d1));

            var nova2 = new Categoria2DDDataModel();
            Categoria2DDDataAccess.Insere(nova2.Categoria2DD);
            Assert.NotEmpty(nova2.GetErrors());
            string d2 = Unico("Cat2DD");
            nova2.Descricao = d2;
            Categoria2DDDataAccess.Grava();
            var edicao2 = Categoria2DDDataAccess.ObterParaEdicao().Single(c => c.Descricao == d2);
            Categoria2DDDataAccess.Elimina(edicao2.Categoria2DD);
            Categoria2DDDataAccess.Grava();
            Assert.Null(Categoria2DDDataAccess.Procura(d2));
        }

        [Fact]
        public void CategoriasTC_EmUsoAssinalada_EliminarDesligaBeneficiario()
        {
            // The orderer and beneficiary are added straight to the shared SyvelinDb.Instance, so
            // the Grava calls of the category data access classes save them along with the
            // categories, as the read through a new context at the end shows.
            var db = SyvelinDb.Instance;
            var c1 = new Categoria1TCDataModel();
            Categoria1TCDataAccess.Insere(c1.Categoria1TC);
            Assert.NotEmpty(c1.GetErrors());
            c1.Descricao = Unico("Cat1TC");
            var c2 = new Categoria2TCDataModel();
            Categoria2TCDataAccess.Insere(c2.Categoria2TC);
            c2.Descricao = Unico("Cat2TC");
            Categoria2TCDataAccess.Grava();

            var pt = PaisDataAccess.ObterPorCodigo("PT");
            var eur = MoedaDataAccess.ObterPorCodigo("EUR");
            // Both categories are linked to a beneficiary, which in turn needs an orderer with
            // bank, currency and country, so TemDadosAssociados becomes true for both.
            var ordenante = new Ordenante { Banco = BancoDataAccess.ObterPorSigla("NB"), Moeda = eur, Pais = pt, Nome = Unico("Ord"), Morada1 = "Rua", IBANCliente = "PT50000700000012345678906", BICBanco = "BESCPTPL" };
            var beneficiario = new Beneficiario { Ordenante = ordenante, Pais = pt, Moeda = eur, Nome = "Benef", Referencia = "R1", BICBanco = "BESCPTPL", Categoria1 = c1.Categoria1TC, Categoria2 = c2.Categoria2TC };
            db.Ordenantes.Add(ordenante);
            db.Beneficiarios.Add(beneficiario);
            Categoria1TCDataAccess.Grava();

            var edicao1 = Categoria1TCDataAccess.ObterParaEdicao().Single(c => c.Id == c1.Id);
            var edicao2 = Categoria2TCDataAccess.ObterParaEdicao().Single(c => c.Id == c2.Id);
            Assert.True(edicao1.TemDadosAssociados && edicao2.TemDadosAssociados);
            // Procura returns the same instance that was inserted, not a new copy.
            Assert.Same(c1.Categoria1TC, Categoria1TCDataAccess.Procura(c1.Descricao));

            // Deleting a category in use keeps the beneficiary and clears its link.
            Categoria1TCDataAccess.Elimina(edicao1.Categoria1TC);
            // One Grava after both Elimina calls saves both deletions.
            Categoria2TCDataAccess.Elimina(edicao2.Categoria2TC);
            Categoria2TCDataAccess.Grava();
            Assert.Null(Categoria1TCDataAccess.Procura(c1.Descricao));
            Assert.Null(Categoria2TCDataAccess.Procura(c2.Descricao));
            using (var outro = new SyvelinDb())
                Assert.Null(outro.Beneficiarios.Where(x => x.Id == beneficiario.Id).Select(x => x.Categoria1Id ?? x.Categoria2Id).Single());
        }

        [Fact]
        public void Swifts_InsereProcuraCancelaElimina()
        {
            var nova = new SwiftDataModel();
            SwiftDataAccess.Insere(nova.Swift);
            Assert.NotEmpty(nova.GetErrors());
            // "TST" plus 5 upper-case hex digits makes an 8-character BIC unique to this run.
            string bic = "TST" + Guid.NewGuid().ToString("N").Substring(0, 5).ToUpper();
            nova.CodigoBanco = "9871";
            nova.Nome = "Banco de Teste";
            nova.BIC = bic;
            nova.PaisId = PaisDataAccess.ObterPorCodigo("PT").Id;
            SwiftDataAccess.Grava();

            // The lookup by BIC hands back the very object inserted.
            Assert.Same(nova.Swift, SwiftDataAccess.ObterPorBIC(bic));
            Assert.Equal(bic, SwiftDataAccess.ObterPorCodigoBanco("PT", "9871").BIC);
            // The bank code is looked up together with the country: the same code under ES finds
            // nothing.
            Assert.Null(SwiftDataAccess.ObterPorCodigoBanco("ES", "9871"));
            Assert.Null(SwiftDataAccess.ObterPorBIC(bic + "XXXXX"));
            Assert.Contains(SwiftDataAccess.ObterParaEdicao(), s => s.BIC == bic);

            nova.Nome = "Outro nome";
            // Cancelar is expected to restore the saved name "Banco de Teste".
            SwiftDataAccess.Cancelar();
            Assert.Equal("Banco de Teste", nova.Nome);
            SwiftDataAccess.Elimina(nova.Swift);
            SwiftDataAccess.Grava();
            Assert.Null(SwiftDataAccess.ObterPorBIC(bic));
        }

        [Fact]
        public void DadosReferencia_ListasDosEcras()
        {
            var admin = Ut.ObterUtilizador("ADMIN");
            // The admin user is given as many banks as the full list holds.
            Assert.Equal(BancoDataAccess.Obter().Count, BancoDataAccess.Obter(admin).Count);
            Assert.Equal("NB", BancoDataAccess.ObterPorCodigo("0007").Sigla);
            // Bank code "0007" resolves to NB, while a five-digit code matches nothing.
            Assert.Null(BancoDataAccess.ObterPorCodigo("00070"));

            Assert.True(PaisDataAccess.ObterTodos().Count > 2);
            Assert.Equal("PT", PaisDataAccess.ObterPorCodigo("PT").Codigo);
            Assert.Null(PaisDataAccess.ObterPorCodigo(""));

            // EUR comes first and the rest follow in ordinal order of IDDV; only the second and
            // third entries are compared here.
            var moedas = MoedaDataAccess.ObterTodasOrderByEur();
            Assert.Equal("EUR", moedas[0].IDDV);
            Assert.Equal(MoedaDataAccess.ObterTodas().Count, moedas.Count);
            Assert.True(string.CompareOrdinal(moedas[1].IDDV, moedas[2].IDDV) < 0);

            Assert.Equal(new[] { "en", "es", "pt" }, LinguaDataAccess.Obter().Select(l => l.CodigoIso).OrderBy(c => c));
            Assert.Equal("pt", LinguaDataAccess.Obter("pt").CodigoIso);
            Assert.Null(LinguaDataAccess.Obter("pt-PT-x"));

            // Eight mandate states in all, of which codes 40, 70 and 80 are the inactive ones; the
            // debtor movement states are all states except code "999".
            Assert.Equal(8, EstadoMandatoDataAccess.ObterTodos().Count);
            Assert.Equal(new[] { 40, 70, 80 }, EstadoMandatoDataAccess.ObterInactivos().Select(e => e.CodigoEstadoMandato).OrderBy(c => c));
            Assert.Equal(EstadoMovimentoDataAccess.ObterTodos().Where(e => e.Codigo != "999"), EstadoMovimentoDataAccess.ObterTodosDebitosDiretos());
            // The transfer movement states are exactly codes 204, 301 and 999.
            Assert.Equal(new[] { "204", "301", "999" }, EstadoMovimentoDataAccess.ObterTodosTransferencias().Select(e => e.Codigo).OrderBy(c => c));
            Assert.Contains(TipoServicoDataAccess.ObtemTodos(), t => t.CodigoTipoServico == "CORE");

            // Salaries offer only the SALA category, while the transfer list comes sorted in
            // ordinal order.
            Assert.Equal(new[] { "SALA" }, CategoriaMovimentoDataAccess.ObterParaSalarios().Select(c => c.CodigoCategoriaMovimento));
            var codigos = CategoriaMovimentoDataAccess.ObterParaTransferencias().Select(c => c.CodigoCategoriaMovimento).ToList();
            Assert.Equal(codigos.OrderBy(c => c, StringComparer.Ordinal), codigos);
            Assert.NotEmpty(CategoriaMovimentoDataAccess.ObterTodosDebitosDirectos());

            string chave = Unico("Chave");
            var db = SyvelinDb.Instance;
            // Translations are added directly to the shared context and saved, then read back per
            // culture; every row returned for "pt" must have culture "pt".
            db.Traducoes.Add(new Traducao { CultureIso = "pt", Chave = chave, Valor = "Olá" });
            db.Traducoes.Add(new Traducao { CultureIso = "en", Chave = chave, Valor = "Hello" });
            db.SaveChanges();
            var pt = TraducaoDataAccess.Obter("pt");
            Assert.Equal("Olá", pt.Single(t => t.Chave == chave).Valor);
            Assert.All(pt, t => Assert.Equal("pt", t.CultureIso));
        }
    }
}

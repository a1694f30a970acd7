/*
 * Integration tests that drive each direct-debit import (IAD, RAD, C19, the semicolon mandates
 * file and pain.002 collection returns) against the database the shared fixture creates.
 * Fixed-width records are built by reflection over the layout classes' FieldFixedLength fields,
 * while CSV text and XML are written directly into the fixture's folder. Each test creates its own
 * creditor from numbers that Contas never repeats, so tests sharing one database do not see each
 * other's mandates. Every import goes through Importa, which follows the page's order: load, save
 * or undo, then finish. Results are read back through new SyvelinDb contexts, and later steps in a
 * test rely on what earlier accepted files stored, such as the IAD control sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using FileHelpers;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Ficheiros;
using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Layout.C19;
using Syvelin.Model.Layout.IAD;
using Syvelin.Model.Layout.RAD;
using Syvelin.Utilities.Validacao;
using Xunit;

namespace Syvelin.Tests.Jobs
{
    /// <summary>
    /// The direct-debit file imports, each driven as the import page drives it, on files written
    /// here from the layouts' own field widths.
    /// </summary>
    [Collection("Database")]
    public class ImportacoesDDTests
    {
        /// <summary>
        /// The fixture's temporary folder; every file that Ficheiro and Retorno write lands here,
        /// and the fixture deletes the folder when the collection is disposed.
        /// </summary>
        private readonly string pasta;

        /// <summary>
        /// xUnit passes in the one DatabaseFixture of the "Database" collection, so the database
        /// already exists before any test in this class runs.
        /// </summary>
        public ImportacoesDDTests(DatabaseFixture fixture)
        {
            pasta = fixture.Pasta;
        }

        #region Apoio

        /// <summary>
        /// Builds a creditor on bank "0007" with the CORE service type, a check-digit-valid ES
        /// creditor number and a valid PT IBAN, both from unique sequence numbers. It asserts there
        /// are no model errors before inserting, so a bad setup fails here and not inside an
        /// import.
        /// </summary>
        private static EntidadeCredora CriaEntidade()
        {
            var ec = new EntidadeCredoraDataModel(new EntidadeCredora());
            ec.Banco = BancoDataAccess.ObterPorCodigo("0007");
            // Single throws unless exactly one seeded service type has the code CORE.
            ec.TipoServico = TipoServicoDataAccess.ObtemTodos().Single(t => t.CodigoTipoServico == "CORE");
            // The sequence number is zero-padded to ten digits (for example 101 becomes
            // "0000000101") behind the ESXX prefix before check digits are recalculated. Since
            // Proximo never repeats, no two creditors share a number, which the other-creditor
            // tests depend on.
            ec.NumeroEntidadeCredora = Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX" + Contas.Proximo().ToString("0000000000"));
            ec.IBANCredor = Contas.Iban("0007");
            ec.NomeEntidade = "Credor " + ec.NumeroEntidadeCredora;
            ec.NomeEmpresa = "Empresa";
            ec.Morada = "Rua";
            Assert.Empty(ec.GetErrors());
            EntidadeCredoraDataAccess.Insere(ec);
            // Returns the wrapped entity, which is what the importers take as their context
            // object.
            return ec.EntidadeCredora;
        }

        /// <summary>
        /// One fixed-width record of layout T: each field its FieldFixedLength wide, numbers right
        /// aligned with zeros, text left aligned with spaces; fields not given are blank (zeros for
        /// numeric fields).
        /// </summary>
        private static string Linha<T>(object valores)
        {
            // The anonymous object's property names must equal field names of T; the values are
            // looked up by name.
            var dados = valores.GetType().GetProperties().ToDictionary(p => p.Name, p => p.GetValue(valores));
            var sb = new StringBuilder();
            // Only fields carrying FieldFixedLength are written, each at exactly its declared
            // width, so the record length is the sum of those widths.
            foreach (var campo in typeof(T).GetFields().Where(f => f.IsDefined(typeof(FieldFixedLengthAttribute))))
            {
                int largura = campo.GetCustomAttribute<FieldFixedLengthAttribute>().Length;
                object v;
                // A supplied value counts as numeric only when it is an int or long. A
                // preformatted string such as "000000" is therefore left-aligned, which is why
                // callers pass strings that are already full width. An omitted field is numeric
                // when the layout field's own type is int or long.
                bool numerico = dados.TryGetValue(campo.Name, out v) ? v is int || v is long : campo.FieldType == typeof(int) || campo.FieldType == typeof(long);
                // Removing each matched name lets the final check catch properties that match no
                // field, such as a misspelt name.
                dados.Remove(campo.Name);
                // An omitted numeric field becomes 0 and is then zero-filled (width 3 gives
                // "000"); an omitted text field becomes empty and is filled with spaces.
                string s = Convert.ToString(v ?? (numerico ? 0 : null)) ?? "";
                // A value wider than its field fails with the field name as message, rather than
                // being written whole and shifting every later field.
                Assert.True(s.Length <= largura, campo.Name);
                sb.Append(numerico ? s.PadLeft(largura, '0') : s.PadRight(largura));
            }
            // Any key left over named a field that the layout does not have.
            Assert.Empty(dados.Keys);
            return sb.ToString();
        }

        private string Ficheiro(params string[] linhas)
        {
            // A GUID name keeps files from different tests and calls apart inside the shared
            // folder.
            string caminho = Path.Combine(pasta, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(caminho, linhas);
            return caminho;
        }

        /// <summary>
        /// As ImportacaoViewModel: a new importer for the creditor and user, load, save when no
        /// critical error stands (the operator accepts warnings), otherwise undo; then finish.
        /// </summary>
        private static bool Importa(IImportacaoFicheiro f, EntidadeCredora ec, string caminho, List<int> progresso = null)
        {
            // The context creditor and user must be set before LoadFile, because loading checks
            // the file against them.
            f.ObjectoContexto = ec;
            f.UtilizadorContexto = UtilizadorDataAccess.EfectuarLogin("Admin", "Admin").Utilizador;
            if (progresso != null)
                f.ProgressChanged += (s, e) => { lock (progresso) progresso.Add(e.ProgressPercentage); };
            // Short-circuiting means SaveChanges runs only when loading succeeded and no critical
            // error stands; non-critical errors still allow a save.
            bool gravado = f.LoadFile(caminho) && !f.ContemErroCritico && f.SaveChanges();
            // FinalizaImportacao follows only a successful save; any other outcome undoes what
            // loading did, so a rejected file leaves nothing behind.
            if (gravado)
                f.FinalizaImportacao();
            else
                f.UndoChanges();
            return gravado;
        }

        private static string[] Codigos(IImportacaoFicheiro f)
        {
            // Sorting makes the comparisons independent of the order in which errors were raised;
            // repeated codes are kept.
            return f.Erros.Select(e => e.Erro.CodigoErro).OrderBy(c => c).ToArray();
        }

        private static List<Mandato> Mandatos(EntidadeCredora ec)
        {
            // A new context reads what the import committed. Ordering by number lets tests index
            // ms[0] and ms[1] predictably.
            using (var db = new SyvelinDb())
                return db.Mandatos.Include("MandatosVersao").Include("EstadoMandato").Where(m => m.EntidadeCredoraId == ec.Id).OrderBy(m => m.NumeroMandato).ToList();
        }

        #endregion

        #region IAD

        private static string IadHeader(EntidadeCredora ec, string destino, int sequencia, int ultima)
        {
            // A null destination defaults to the creditor's own number; passing another creditor's
            // number builds the foreign-file case. Tests pass sequence n with last sequence n-1.
            return Linha<FicheiroIADHeader>(new { FIC_REGCODA02 = "0", FIC_APL_ID1 = "S", SDD_IDEEMI = "BESCPTPL", SDD_IDEDST = destino ?? ec.NumeroEntidadeCredora, FIC_SEQN02 = sequencia, FIC_SEQN02_ULT = ultima, FIC_VALDAT = 20240105 });
        }

        private static string IadDetalhe(EntidadeCredora ec, string tipo, string numero, string iban, string bic = "BCOMPTPL")
        {
            // The maximum amount 5000 is stored as 50m (see the MontanteLimite assertion), so this
            // field is read with two implied decimals.
            return Linha<FicheiroIADDetails>(new { FIC_REGCODA02 = "2", SDD_ACTTIP = tipo, SDD_DSTINF = 2, SDD_ORIACT = 1, SDD_NUMAUT = numero, SDD_CREA01 = ec.NumeroEntidadeCredora, SIS_ACTDTH = 20240105103000L, SDD_IBADEV = iban, SDD_BIC_DEV = bic, SDD_MOVTIP = "RCUR", SDD_MAXMNT = 5000L, EXT_MOEABR = "EUR", SDD_LIMDAT = 202612, SDD_SITAUT_AOS = 1, SDD_CRENOM = "Credor", SDD_IPUDAT = 20240101, SDD_FPUDAT = 99991231, SDD_ASADAT = 20231215 });
        }

        private static string IadTrailer(int registos)
        {
            // The declared count is given explicitly, so it must match the number of detail
            // records passed with it.
            return Linha<FicheiroIADTrailer>(new { FIC_REGCODA02 = "9", FIC_REGQNTN03 = registos });
        }

        [Fact]
        public void Iad_Novas_Alteradas_E_Canceladas_Passam_A_Mandatos_E_Versoes()
        {
            var ec = CriaEntidade();
            // The third IBAN puts a fixed "PT51" in front of a fresh NIB instead of the computed
            // check digits.
            string iban1 = Contas.Iban("0033"), iban2 = Contas.Iban("0033"), ibanErrado = "PT51" + Contas.Nib("0033");
            var progresso = new List<int>();
            var f = new FicheiroIAD();
            Assert.True(Importa(f, ec, Ficheiro(IadHeader(ec, null, 1, 0),
                IadDetalhe(ec, "I", "IAD-1", iban1), IadDetalhe(ec, "I", "IAD-2", iban2), IadDetalhe(ec, "I", "IAD-3", ibanErrado),
                IadTrailer(3)), progresso));
            // IAD0011 is the only error; its record, IAD-3, is missing from the mandates read back
            // below, yet the file still saves.
            Assert.Equal(new[] { "IAD0011" }, Codigos(f));
            // The last progress report is 100.
            Assert.Equal(100, progresso.Last());

            var ms = Mandatos(ec);
            Assert.Equal(new[] { "IAD-1", "IAD-2" }, ms.Select(m => m.NumeroMandato));
            Assert.All(ms, m => Assert.Equal(30, m.EstadoMandato.CodigoEstadoMandato));
            // Each new mandate has exactly one version, and the mandate points at it as its
            // latest.
            Assert.All(ms, m => Assert.Equal(Assert.Single(m.MandatosVersao).Id, m.UltimoMandatoVersaoId));
            Assert.All(ms, m => Assert.Equal(50m, m.MontanteLimite));
            // the first version keeps the mandate's creditor and state
            Assert.All(ms, m => Assert.Equal(new int?[] { ec.Id, m.EstadoMandato.Id }, new[] { m.MandatosVersao.Single().EntidadeCredoraId, m.MandatosVersao.Single().EstadoMandatoId }));

            // Second file: IAD-1 changes its debtor BIC (a new version), IAD-2 is cancelled.
            f = new FicheiroIAD();
            // Sequence 2 follows last-sequence 1; an A record adds a version and a C record
            // changes state.
            Assert.True(Importa(f, ec, Ficheiro(IadHeader(ec, null, 2, 1),
                IadDetalhe(ec, "A", "IAD-1", iban1, "BCOMPTPLXXX"), IadDetalhe(ec, "C", "IAD-2", iban2), IadTrailer(2))));
            Assert.Empty(f.Erros);
            ms = Mandatos(ec);
            // IAD-1 now has two versions, and its latest carries the new BIC.
            Assert.Equal(2, ms[0].MandatosVersao.Count);
            Assert.Equal("BCOMPTPLXXX", ms[0].MandatosVersao.Single(v => v.Id == ms[0].UltimoMandatoVersaoId).BICBancoDevedor);
            // The cancelled mandate's state code moves from 30 to 80.
            Assert.Equal(80, ms[1].EstadoMandato.CodigoEstadoMandato);

            // IAD-1's account changes on screen; a record still on the earlier IBAN updates the
            // latest version on that IBAN, and the mandate keeps its new account.
            var m1 = new MandatoDataModel(MandatoDataAccess.Obter(ec, "IAD-1"));
            // Actualiza changes only the mandate's IBAN here, so the next import's record on iban1
            // no longer matches the mandate's current account.
            m1.IBANDevedor = Contas.Iban("0035");
            MandatoDataAccess.Actualiza(ec, m1, UtilizadorDataAccess.EfectuarLogin("Admin", "Admin"));
            f = new FicheiroIAD();
            Assert.True(Importa(f, ec, Ficheiro(IadHeader(ec, null, 3, 2), IadDetalhe(ec, "A", "IAD-1", iban1, "BCOMPTPLYYY"), IadTrailer(1))));
            ms = Mandatos(ec);
            Assert.Equal(m1.IBANDevedor, ms[0].IBANDevedor);
            // Among versions on iban1, the one with the highest Sequencia is the one that record
            // updated.
            Assert.Equal("BCOMPTPLYYY", ms[0].MandatosVersao.Where(v => v.IBANDevedor == iban1).OrderBy(v => v.Sequencia).Last().BICBancoDevedor);
            // One control row per creditor and file code holds the last accepted sequence, 3 after
            // three saved files.
            using (var db = new SyvelinDb())
                Assert.Equal(3, db.FicheirosControlo.Single(c => c.CodigoFicheiro == "IAD" && c.EntidadeBeneficiarioId == ec.Id).Sequencia);

            // An entry and an update of one new number in one file make one mandate, which the
            // next file still finds.
            string iban4 = Contas.Iban("0033");
            // Both records for IAD-4 are in one file; the next file's C record must find the
            // single mandate they produced.
            Assert.True(Importa(new FicheiroIAD(), ec, Ficheiro(IadHeader(ec, null, 4, 3), IadDetalhe(ec, "I", "IAD-4", iban4), IadDetalhe(ec, "A", "IAD-4", iban4, "BCOMPTPLZZZ"), IadTrailer(2))));
            f = new FicheiroIAD();
            Assert.True(Importa(f, ec, Ficheiro(IadHeader(ec, null, 5, 4), IadDetalhe(ec, "C", "IAD-4", iban4), IadTrailer(1))));
            var m4 = Assert.Single(Mandatos(ec), m => m.NumeroMandato == "IAD-4");
            Assert.Equal(80, m4.EstadoMandato.CodigoEstadoMandato);
            // After three records, UltimoMandatoVersaoId still points at the version with the
            // highest Sequencia.
            Assert.Equal(m4.MandatosVersao.OrderBy(v => v.Sequencia).Last().Id, m4.UltimoMandatoVersaoId);
        }

        [Fact]
        public void Iad_Recusa_Ficheiro_De_Outro_Credor_E_Fora_De_Sequencia()
        {
            var ec = CriaEntidade();
            var outro = CriaEntidade();
            Assert.True(Importa(new FicheiroIAD(), ec, Ficheiro(IadHeader(ec, null, 1, 0), IadDetalhe(ec, "I", "S-1", Contas.Iban("0033")), IadTrailer(1))));

            var f = new FicheiroIAD();
            // The destination is the other creditor's number, so the file fails with RAD0004 and
            // is not saved.
            Assert.False(Importa(f, ec, Ficheiro(IadHeader(ec, outro.NumeroEntidadeCredora, 2, 1), IadDetalhe(ec, "I", "S-2", Contas.Iban("0033")), IadTrailer(1))));
            Assert.Equal(new[] { "RAD0004" }, Codigos(f));

            f = new FicheiroIAD();
            // Because the previous file was undone, the control sequence is still 1, so a file
            // claiming last-sequence 2 fails with the critical IAD0014.
            Assert.False(Importa(f, ec, Ficheiro(IadHeader(ec, null, 3, 2), IadDetalhe(ec, "I", "S-3", Contas.Iban("0033")), IadTrailer(1))));
            Assert.Equal(new[] { "IAD0014" }, Codigos(f));
            Assert.True(f.ContemErroCritico);

            // Only the first file's mandate exists, and the control sequence stayed at 1 through
            // both rejections.
            Assert.Equal(new[] { "S-1" }, Mandatos(ec).Select(m => m.NumeroMandato));
            using (var db = new SyvelinDb())
                Assert.Equal(1, db.FicheirosControlo.Single(c => c.CodigoFicheiro == "IAD" && c.EntidadeBeneficiarioId == ec.Id).Sequencia);
        }

        #endregion

        #region RAD

        private static string Rad(int totalDeclarado, params string[] detalhes)
        {
            // The whole file is returned as one string joined with NewLine, which Ficheiro writes
            // as a single line containing the breaks.
            var linhas = new List<string> { Linha<FicheiroRADHeader>(new { TipoRegisto = "0", IdentificacaoFicheiro = "RADC", IdEntOrigem = "12345", IdEntDestino = 7, IdFfich = 1, IdUltFich = 1, FechoCompensacao = "S", DataProducaoFicheiro = 20240105 }) };
            linhas.AddRange(detalhes);
            // The declared total is formatted to six digits separately from the details passed, so
            // a test can declare a wrong count. The zero totals are passed as full strings because
            // strings are left-aligned by Linha.
            linhas.Add(Linha<FicheiroRADTrailer>(new { TipoRegisto = "9", TotalMovimentos = totalDeclarado.ToString("000000"), TotalCredito = new string('0', 15), Totaldebito = new string('0', 15) }));
            return string.Join(Environment.NewLine, linhas);
        }

        private static string RadDetalhe(EntidadeCredora ec, string numero, string nib, string tipo = "B")
        {
            // The creditor is identified by the last eight characters of its number, so a detail
            // built with another creditor points at that creditor. The maximum 10000 is read back
            // as 100m.
            return Linha<FicheiroRADDetails>(new { TipoRegisto = "1", TipoAtualizacao = tipo, IdCred = Ultimos(ec, 8), BancoCredor = "0007", AutorizacaoDD = numero, NIBDevedor = nib, MontanteMaximoAutorizado = 10000L, DataLimite = "202612", OrigemActualizacao = 1 });
        }

        [Fact]
        public void Rad_Carga_Inicial_Grava_Mandatos_Novos_E_Primeiras_Versoes()
        {
            var ec = CriaEntidade();
            string nib1 = Contas.Nib("0035"), nib2 = Contas.Nib("0033");
            var progresso = new List<int>();
            var f = new FicheiroRAD();
            // RAD-3 is not an initial load ("I"): reported and skipped; RAD-1 twice is taken once.
            Assert.True(Importa(f, ec, Ficheiro(Rad(4, RadDetalhe(ec, "RAD-1", nib1), RadDetalhe(ec, "RAD-2", nib2),
                RadDetalhe(ec, "RAD-3", Contas.Nib("0033"), "I"), RadDetalhe(ec, "RAD-1", nib1))), progresso));
            Assert.Equal(new[] { "RAD0003" }, Codigos(f));
            // Max rather than Last checks that 100 was reached wherever it came in the event
            // order.
            Assert.Equal(100, progresso.Max());

            var ms = Mandatos(ec);
            Assert.Equal(new[] { "RAD-1", "RAD-2" }, ms.Select(m => m.NumeroMandato));
            // The stored IBAN is "PT50" followed by the NIB from the record.
            Assert.Equal("PT50" + nib1, ms[0].IBANDevedor);
            // The record has no BIC; it comes from the NIB's bank 0035, and the CSV test gets the
            // same BIC for an 0035 IBAN given without one.
            Assert.Equal("CGDIPTPL", ms[0].BICBancoDevedor);
            Assert.All(ms, m => Assert.Equal(20, m.EstadoMandato.CodigoEstadoMandato));
            Assert.All(ms, m => Assert.Equal(Assert.Single(m.MandatosVersao).Id, m.UltimoMandatoVersaoId));
            // DataLimite "202612" becomes the last day of that month, 31 December 2026.
            Assert.Equal(new DateTime(2026, 12, 31), ms[1].DataLimiteUtilizacao);
            Assert.Equal(100m, ms[1].MontanteLimite);

            // Numbers the creditor already has are skipped without error.
            f = new FicheiroRAD();
            // RAD-2 arrives with a different NIB but is skipped, so the stored IBAN is still the
            // one from nib2.
            Assert.True(Importa(f, ec, Ficheiro(Rad(2, RadDetalhe(ec, "RAD-2", Contas.Nib("0033")), RadDetalhe(ec, "RAD-4", Contas.Nib("0033"))))));
            Assert.Empty(f.Erros);
            Assert.Equal(new[] { "RAD-1", "RAD-2", "RAD-4" }, Mandatos(ec).Select(m => m.NumeroMandato));
            Assert.Equal("PT50" + nib2, Mandatos(ec)[1].IBANDevedor);
        }

        [Fact]
        public void Rad_Recusa_Total_Errado_E_Entidade_De_Outro_Credor()
        {
            var ec = CriaEntidade();
            var outro = CriaEntidade();
            var f = new FicheiroRAD();
            // One detail against a declared total of 3 fails with RAD0010.
            Assert.False(Importa(f, ec, Ficheiro(Rad(3, RadDetalhe(ec, "T-1", Contas.Nib("0033"))))));
            Assert.Equal(new[] { "RAD0010" }, Codigos(f));

            f = new FicheiroRAD();
            // The second detail carries the other creditor's identifier, which fails the whole
            // file with RAD0004, so T-2 is not kept either.
            Assert.False(Importa(f, ec, Ficheiro(Rad(2, RadDetalhe(ec, "T-2", Contas.Nib("0033")), RadDetalhe(outro, "T-3", Contas.Nib("0033"))))));
            Assert.Equal(new[] { "RAD0004" }, Codigos(f));
            // After UndoChanges the importer refuses a further SaveChanges.
            Assert.Throws<InvalidOperationException>(() => f.SaveChanges());
            Assert.Empty(Mandatos(ec));
        }

        #endregion

        #region C19 e ficheiro de mandatos

        private static string C19Detalhe(string credor, string referencia, string nome, string conta)
        {
            // Importancia is passed as a ten-digit string, so Linha keeps it as text and does not
            // zero-fill it.
            return Linha<FicheiroC19Detalhe>(new { TipoRegisto = "56", SubTipoRegisto = "80", NumeroEntidadeCredora = credor, Sufixo = "000", ReferenciaMandato = referencia, NomeMandato = nome, Conta = conta, Importancia = "0000001000" });
        }

        private string C19(string credor, params string[] detalhes)
        {
            return Ficheiro(new[] {
                Linha<FicheiroC19Header>(new { TipoRegisto = "51", SubTipoRegisto = "80", NumeroEntidadeCredora = credor, NomeEntidadeCredora = "Credor" }),
                Linha<FicheiroC19Lote>(new { TipoRegisto = "53", SubTipoRegisto = "80", NumeroEntidadeCredora = credor, Sufixo = "000", DataConfeccao = "050124", DataCobranca = "100124", NomeOrdenante = "Ordenante" }) }
                .Concat(detalhes).ToArray());
        }

        /// <summary>
        /// RAD records identify the creditor by its last 8 characters, C19 records by its last 9.
        /// </summary>
        private static string Ultimos(EntidadeCredora ec, int n) { return ec.NumeroEntidadeCredora.Substring(ec.NumeroEntidadeCredora.Length - n); }

        /// <summary>
        /// Bank code, then "0001", then a unique twelve-digit number; bank 9999 is one that a test
        /// expects to be unknown.
        /// </summary>
        private static string ContaEs(string banco) { return banco + "0001" + Contas.Proximo().ToString("000000000000"); }

        [Fact]
        public void C19_Cria_Mandatos_Do_Credor_E_Indica_A_Linha_De_Outro_Credor()
        {
            var ec = CriaEntidade();
            string credor = Ultimos(ec, 9), conta1 = ContaEs("0131");
            var f = new FicheiroC19();
            // The middle detail carries the number 999999999 instead of the creditor's.
            Assert.True(Importa(f, ec, C19(credor, C19Detalhe(credor, "C19-1", "Cliente Ñu", conta1),
                C19Detalhe("999999999", "C19-X", "Cliente Outro", ContaEs("0131")), C19Detalhe(credor, "C19-2", "Cliente Dois", ContaEs("0131")))));

            var erro = Assert.Single(f.Erros);
            Assert.Equal("C190006", erro.Erro.CodigoErro);
            // The first detail value is the 1-based file line: header 1, lot 2, C19-1 on 3, so the
            // foreign detail is on 4. The second value is the creditor number it carried.
            Assert.Equal(new object[] { 4, "999999999" }, erro.DetalhesMensagem);
            // The error is not critical, so the file saves with the other two details.
            Assert.False(erro.Critico);

            var ms = Mandatos(ec);
            Assert.Equal(new[] { "C19-1", "C19-2" }, ms.Select(m => m.NumeroMandato));
            // The Ñ in the name is stored as N.
            Assert.Equal("Cliente Nu", ms[0].NomeCliente);
            // The IBAN is the ES prefix with recalculated check digits over the 20-character
            // account.
            Assert.Equal(Iso7064Mod9710Validador.RecalculaCheckDigito("ESXX" + conta1), ms[0].IBANDevedor);
            // The BIC is not in the record; it comes from the account's bank, 0131.
            Assert.Equal("BESMESMM", ms[0].BICBancoDevedor);
            Assert.All(ms, m => Assert.Equal((int)EnumEstadoMandato.Futura, m.EstadoMandato.CodigoEstadoMandato));
            Assert.All(ms, m => Assert.Equal(Assert.Single(m.MandatosVersao).Id, m.UltimoMandatoVersaoId));
        }

        [Fact]
        public void C19_Recusa_Outro_Credor_E_Salta_Referencias_Existentes_E_Bancos_Desconhecidos()
        {
            var ec = CriaEntidade();
            string credor = Ultimos(ec, 9), outro = Ultimos(CriaEntidade(), 9);
            // The mandate C19-E is created directly, so the file's C19-E detail meets an existing
            // reference.
            CriaMandato(ec, "C19-E");

            var f = new FicheiroC19();
            // A header and detail carrying another creditor's number fail with the critical
            // RAD0004.
            Assert.False(Importa(f, ec, C19(outro, C19Detalhe(outro, "C19-O", "Cliente", ContaEs("0131")))));
            Assert.Equal(new[] { "RAD0004" }, Codigos(f));
            Assert.True(f.ContemErroCritico);

            f = new FicheiroC19();
            Assert.True(Importa(f, ec, C19(credor, C19Detalhe(credor, "C19-E", "Cliente", ContaEs("0131")),
                C19Detalhe(credor, "C19-B", "Cliente", ContaEs("9999")), C19Detalhe(credor, "C19-N", "Cliente", ContaEs("0131")))));
            // One code for the existing reference and one for bank 9999; sorting means the test
            // does not tie either code to a line.
            Assert.Equal(new[] { "C190001", "C190005" }, Codigos(f));
            // C19-E is the earlier mandate and only C19-N is new; C19-B is skipped.
            Assert.Equal(new[] { "C19-E", "C19-N" }, Mandatos(ec).Select(m => m.NumeroMandato));
        }

        [Fact]
        public void Mandatos_Csv_Cria_As_Linhas_Validas_E_Indica_A_Do_Iban_Errado()
        {
            var ec = CriaEntidade();
            string iban = Contas.Iban("0033");
            // Twelve semicolon-separated columns; the data lines must match this order.
            string cabecalho = "Numero Mandato;IBAN Devedor;BIC Banco Devedor;Nome Cliente;Morada;Data Assinatura;Tipo Movimento Mandato;Categoria Motivo Cobranca;Montante Proxima Cobranca;Categoria 1;Categoria 2;Observacoes";
            // CSV-1 quotes a name containing the separator, writes its amount with a decimal
            // comma, and writes its date as day-month-year.
            string caminho = Ficheiro(cabecalho,
                "CSV-1;" + iban + ";BCOMPTPL;\"Silva; Filhos\";Rua 1;15-01-2024;RCUR;;12,50;;;Primeiro",
                "CSV-2;PT51" + iban.Substring(4) + ";BCOMPTPL;Cliente Dois;Rua 2;16-01-2024;OOFF;;;;;",
                "CSV-3;" + Contas.Iban("0035") + ";;Cliente Tres;Rua 3;17-01-2024;RCUR;;;;;");
            var f = new FicheiroMandatos();
            Assert.True(Importa(f, ec, caminho));

            var erro = Assert.Single(f.Erros);
            Assert.Equal("0000004", erro.Erro.CodigoErro);
            // The wrong-IBAN line CSV-2 is reported as 1, so data lines are counted from 0 after
            // the header.
            Assert.Equal(1, erro.DetalhesMensagem[0]);
            var ms = Mandatos(ec);
            Assert.Equal(new[] { "CSV-1", "CSV-3" }, ms.Select(m => m.NumeroMandato));
            Assert.Equal("Silva; Filhos", ms[0].NomeCliente);
            // "12,50" is read as 12.5m.
            Assert.Equal(12.5m, ms[0].MontProxCobranca);
            Assert.Equal(new DateTime(2024, 1, 15), ms[0].DataAssinatura);
            Assert.Equal("CGDIPTPL", ms[1].BICBancoDevedor);
            Assert.All(ms, m => Assert.Single(m.MandatosVersao));

            // A line with an unknown movement type or reason category is reported and skipped.
            f = new FicheiroMandatos();
            Assert.True(Importa(f, ec, Ficheiro(cabecalho, "CSV-4;" + Contas.Iban("0033") + ";;Cliente Quatro;Rua 4;18-01-2024;XXXX;;;;;",
                "CSV-5;" + Contas.Iban("0033") + ";;Cliente Cinco;Rua 5;18-01-2024;RCUR;ZZZZ;;;;", "CSV-6;" + Contas.Iban("0033") + ";;Cliente Seis;Rua 6;18-01-2024;RCUR;;;;;")));
            // CSV-4 (index 0) and CSV-5 (index 1) are each reported once, and only CSV-6 is
            // created.
            Assert.Equal(new object[] { 0, 1 }, f.Erros.Select(e => e.DetalhesMensagem[0]).OrderBy(l => l));
            Assert.Equal(new[] { "CSV-1", "CSV-3", "CSV-6" }, Mandatos(ec).Select(m => m.NumeroMandato));
        }

        #endregion

        #region Retorno de cobrancas

        /// <summary>
        /// Every element of the returns document is built in this namespace.
        /// </summary>
        private static readonly XNamespace Pain002 = "urn:iso:std:iso:20022:tech:xsd:pain.002.001.03";

        private static XElement Motivo(string codigo)
        {
            return new XElement(Pain002 + "StsRsnInf", new XElement(Pain002 + "Rsn", new XElement(Pain002 + "Cd", codigo)));
        }

        private static XElement Transacao(string estado, string referencia, string motivo)
        {
            // OrgnlEndToEndId carries the movement reference that the import matches against;
            // StsId is the status code the movement takes.
            return new XElement(Pain002 + "TxInfAndSts", new XElement(Pain002 + "StsId", estado), new XElement(Pain002 + "OrgnlEndToEndId", referencia), Motivo(motivo));
        }

        private static Mandato CriaMandato(EntidadeCredora ec, string numero)
        {
            // The mandate is entered through the data model, as on the mandate page, with the RCUR
            // type and a next amount of 10m.
            var m = new MandatoDataModel();
            m.EntidadeCredora = ec;
            m.TipoMovimentoMandato = TipoMovimentoMandatoDataAccess.ObterTodas().Single(t => t.CodigoTipoMovimentoMandato == "RCUR");
            m.NumeroMandato = numero;
            m.NomeCliente = "Cliente " + numero;
            m.IBANDevedor = Contas.Iban("0033");
            m.MontProxCobrancaEdicao = 10m;
            Assert.Empty(m.GetErrors());
            MandatoDataAccess.Insere(ec, m, UtilizadorDataAccess.EfectuarLogin("Admin", "Admin"));
            return m.Mandato;
        }

        /// <summary>The original collection file of two mandates, as the creation and export pages make it.</summary>
        private static FicheiroDD FicheiroOriginal(EntidadeCredora ec)
        {
            // The order matters: take the file under construction, create one movement per new
            // mandate, persist and save, export to a discarded writer, then reload.
            FicheiroDD ficheiro = FicheiroDDDataAccess.ObterFicheiroConstrucao(ec);
            MovimentoDDDataAccess.CriarPorMandatos(ec, new[] { CriaMandato(ec, "RET-1"), CriaMandato(ec, "RET-2") }.Select(MandatoDataAccess.ObterPesquisaDataModel).ToList(), ficheiro, "REF");
            var modelo = new FicheiroDDDataModel(ficheiro);
            modelo.PersistirMovimentos();
            FicheiroDDDataAccess.Gravar(modelo);
            FicheiroDDDataAccess.Exportar(new StringWriter(), (object)modelo.Id);
            // Reload refreshes the entity so that the file, lot and movement references used to
            // build returns are read from the database.
            FicheiroDDDataAccess.Reload(ref ficheiro);
            return ficheiro;
        }

        /// <summary>A pain.002 status report on the file's only lot; the letter ends the message id.</summary>
        private string Retorno(string referenciaOriginal, LoteDD lote, string letra, params XElement[] transacoes)
        {
            string caminho = Path.Combine(pasta, Guid.NewGuid().ToString("N") + ".xml");
            // The message id is "RET", a unique number and the letter, so each call is new, and a
            // repeat import can only reuse an existing path. CreDtTm becomes the settlement date;
            // OrgnlMsgId and OrgnlPmtInfId point at the original file and lot, and the group
            // reason M000 is stored on the file.
            new XDocument(new XElement(Pain002 + "Document", new XElement(Pain002 + "CstmrPmtStsRpt",
                new XElement(Pain002 + "GrpHdr", new XElement(Pain002 + "MsgId", "RET" + Contas.Proximo() + letra), new XElement(Pain002 + "CreDtTm", "2024-01-10T09:30:00")),
                new XElement(Pain002 + "OrgnlGrpInfAndSts", new XElement(Pain002 + "OrgnlMsgId", referenciaOriginal), new XElement(Pain002 + "OrgnlMsgNmId", "pain.008.001.02"), Motivo("M000")),
                new XElement(Pain002 + "OrgnlPmtInfAndSts", new XElement(Pain002 + "OrgnlPmtInfId", lote.ReferenciaLote), Motivo("0000"), transacoes)))).Save(caminho);
            return caminho;
        }

        private static List<MovimentoDD> Movimentos(FicheiroDD ficheiro)
        {
            // A new context filters by the lot's file and orders by mandate number, so RET-1 comes
            // first.
            using (var db = new SyvelinDb())
                return db.MovimentosDD.Include("EstadoMovimento").Include("CodigoRetorno").Include("Mandato")
                    .Where(m => m.Lote.FicheiroId == ficheiro.Id).OrderBy(m => m.Mandato.NumeroMandato).ToList();
        }

        [Fact]
        public void Retorno_Actualiza_Estados_Dos_Movimentos_E_Recusa_O_Mesmo_Retorno_Duas_Vezes()
        {
            var ec = CriaEntidade();
            var ficheiro = FicheiroOriginal(ec);
            var lote = ficheiro.Lotes.Single();
            // The movements are ordered by mandate number so that movs[0] belongs to RET-1 and
            // movs[1] to RET-2.
            var movs = lote.Movimentos.OrderBy(m => m.Mandato.NumeroMandato).ToList();

            // Settled ("L"): RET-1 paid, RET-2 refused (AM04), and one reference the file never had.
            string caminho = Retorno(ficheiro.ReferenciaFicheiro, lote, "L", Transacao("301", movs[0].ReferenciaMovimento, "0000"),
                Transacao("301", movs[1].ReferenciaMovimento, "AM04"), Transacao("301", "SEM-MOVIMENTO", "0000"));
            // The unknown reference SEM-MOVIMENTO yields RETC0004 without stopping the save.
            var f = new RetornoCobrancas();
            Assert.True(Importa(f, ec, caminho));
            Assert.Equal(new[] { "RETC0004" }, Codigos(f));

            var gravados = Movimentos(ficheiro);
            // Both transactions carry StsId 301, yet the movement refused with AM04 is stored with
            // status "0".
            Assert.Equal(new[] { "301", "0" }, gravados.Select(m => m.EstadoMovimento.Codigo));
            Assert.Equal(new[] { "0000", "AM04" }, gravados.Select(m => m.CodigoRetorno.CodRetorno));
            // Both movements take the report's CreDtTm as their settlement date.
            Assert.All(gravados, m => Assert.Equal(new DateTime(2024, 1, 10, 9, 30, 0), m.DataLiquidacao));
            using (var db = new SyvelinDb())
            {
                // The lot stores the letter that ends the message id.
                Assert.Equal("L", db.LotesDD.Single(l => l.Id == lote.Id).Letra);
                Assert.Equal("M000", db.FicheirosDD.Include("CodigoRetorno").Single(x => x.Id == ficheiro.Id).CodigoRetorno.CodRetorno);
                // the page-made mandates were collected as FRST: the settled one is active and RCUR now
                var mandatos = db.Mandatos.Include("EstadoMandato").Include("TipoMovimentoProximaCobranca").Where(m => m.EntidadeCredoraId == ec.Id).OrderBy(m => m.NumeroMandato).ToList();
                // Only the paid mandate changes, to 30 and RCUR; the refused one keeps 20 and no
                // next movement type.
                Assert.Equal(new[] { 30, 20 }, mandatos.Select(m => m.EstadoMandato.CodigoEstadoMandato));
                Assert.Equal("RCUR", mandatos[0].TipoMovimentoProximaCobranca.CodigoTipoMovimentoCobranca);
                Assert.Null(mandatos[1].TipoMovimentoProximaCobranca);
            }

            f = new RetornoCobrancas();
            // Re-importing the same file repeats its message id, which fails with the critical
            // RETC0002.
            Assert.False(Importa(f, ec, caminho));
            Assert.Equal(new[] { "RETC0002" }, Codigos(f));
            Assert.True(f.ContemErroCritico);
        }

        [Fact]
        public void Retorno_Recusa_Ficheiro_Desconhecido_E_Pre_Liquidacao_Depois_Da_Liquidacao()
        {
            var ec = CriaEntidade();
            var ficheiro = FicheiroOriginal(ec);
            var lote = ficheiro.Lotes.Single();
            var mov = lote.Movimentos.OrderBy(m => m.Mandato.NumeroMandato).First();

            var f = new RetornoCobrancas();
            // An OrgnlMsgId that matches no file fails with RETC0001.
            Assert.False(Importa(f, ec, Retorno("NAO-EXISTE", lote, "L", Transacao("301", mov.ReferenciaMovimento, "0000"))));
            Assert.Equal(new[] { "RETC0001" }, Codigos(f));

            Assert.True(Importa(new RetornoCobrancas(), ec, Retorno(ficheiro.ReferenciaFicheiro, lote, "L", Transacao("301", mov.ReferenciaMovimento, "0000"))));

            // A pre-settlement after the settlement is refused and what it had changed is undone.
            string caminho = Retorno(ficheiro.ReferenciaFicheiro, lote, "P", Transacao("605", mov.ReferenciaMovimento, "AM04"));
            // A "P" report with status 605 arrives after the "L" settlement already applied to the
            // same movement.
            f = new RetornoCobrancas();
            Assert.False(Importa(f, ec, caminho));
            Assert.Equal(new[] { "RETC0007" }, Codigos(f));
            // The movement still holds 301 from the settlement.
            Assert.Equal("301", Movimentos(ficheiro).First().EstadoMovimento.Codigo);
            using (var db = new SyvelinDb())
                Assert.Equal(1, db.FicheirosRetorno.Count(r => r.EntidadeCredoraId == ec.Id));
        }

        #endregion
    }
}

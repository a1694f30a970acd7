/*
 * Imports the detail records of a RAD file as new direct-debit mandates. The constructor loads
 * reference data once from this instance's own SyvelinDb: the creditor entity, the movement types,
 * the update origins, the SWIFT entries of the country coded "PT", the banks and the inserted
 * mandate state. DoWork then drains the shared queue, checks each detail against those caches and
 * keeps each valid new Mandato paired with its MandatoVersao in memory. Grava is meant to run
 * after DoWork has returned; it writes every pair in one SqlCe transaction through table-direct
 * result sets and reports failures to the ErroManager rather than throwing them. The shared
 * mandate cache lets only the first record carrying a given NumeroMandato be handled, across all
 * instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvelin.Model;
using Syvelin.Model.Layout.RAD;
using System.Data.SqlServerCe;
using System.Data.Entity.Infrastructure;
using System.Data.Common;
using System.Data;
using Syvelin.Utilities;
using System.Data.Entity;
using Syvelin.Model.Resources;
using Syvelin.Business.DebitosDirectos.DataAccess;

namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    /// <summary>
    /// Each instance takes detail records from a shared queue, validates them and keeps the valid
    /// new mandates in memory until Grava writes them. Several instances can run at once and share
    /// the queue, the mandate cache and the ErroManager, but each one has its own SyvelinDb.
    /// </summary>
    internal class FicheiroRADImportThread
    {
        /// <summary>
        /// Gerador de erros
        /// </summary>
        private ErroManager erroManager;

        /// <summary>
        /// Creditor entity loaded by id in the constructor; its Id is stamped on every new mandate
        /// and its NumeroEntidadeCredora is matched against each detail's IdCred.
        /// </summary>
        private EntidadeCredora entidade;

        /// <summary>
        /// Context owned by this instance alone, so its change-tracking setting can be switched off
        /// in DoWork and back on in Grava without touching other instances.
        /// </summary>
        private SyvelinDb db;

        /// <summary>
        /// Movement type with code "RCUR"; its Id becomes TipoMovimentoMandatoId of every new
        /// mandate.
        /// </summary>
        private TipoMovimentoMandato tipoMovimentoMandato;

        /// <summary>
        /// Id of the collection movement type with code "FRST", copied to
        /// TipoMovimentoProximaCobrancaId of every new mandate.
        /// </summary>
        private int tipoMovimentoProximaCobrancaId;

        /// <summary>
        /// Helper used only to turn the parsed DataLimite integer into a DateTime.
        /// </summary>
        private Comuns com;

        /// <summary>
        /// BlockingCollection partilhada entre threads.Usada para receber detalhes do ficheiro a validar.
        /// </summary>
        internal BlockingCollection<Model.Layout.RAD.FicheiroRADDetails> FileDetails { get; private set; }

        /// <summary>
        /// Header of the file being imported, kept as given by the caller.
        /// </summary>
        internal FicheiroRADHeader FileHeader { get; private set; }

        /// <summary>
        /// Trailer of the file being imported, kept as given by the caller.
        /// </summary>
        internal FicheiroRADTrailer FileFooter { get; private set; }

        /// <summary>
        /// Cache de mandatos por NumeroMandato
        /// </summary>
        private ConcurrentDictionary<string, Mandato> mandatoCache;

        /// <summary>
        /// Lista de MandatoVersao associados a mandatos (relação entre MandatoVersao e Mandato)
        /// </summary>
        private List<KeyValuePair<MandatoVersao, Mandato>> associacaoMandatoMandatosVersao;
        /// <summary>
        /// Dicionário de Origens de Atualização
        /// </summary>
        private Dictionary<string, OrigemAtualizacao> origensCache;

        /// <summary>
        /// Dicionário de Swifts
        /// </summary>
        private Dictionary<string, Swift> swiftCache;

        /// <summary>
        /// Dicionário de Bancos
        /// </summary>
        private Dictionary<string, Banco> bancoCache;

        /// <summary>
        /// Estado dos Mandatos inseridos
        /// </summary>
        private Model.EstadoMandato estadoMandatoInserido;


        /// <summary>
        /// Progress callback, raised once per detail taken in DoWork and once per mandate written
        /// in Grava, so a caller counting calls sees both phases added together.
        /// </summary>
        private Action notificarDetalheTratado;

        /// <summary>
        /// Number of mandates that passed every check and wait for Grava; rejected and skipped
        /// details are not counted here.
        /// </summary>
        public int TotalNovosMandatos
        {
            get
            {
                return associacaoMandatoMandatosVersao.Count;
            }
        }


        /// <summary>
        /// Cria o objecto que irá tratar um conjunto de registos de detalhe do ficheiro RAD.
        /// </summary>
        /// <param name="idEntidadeCredoraContexto">Id da entidade credora</param>
        /// <param name="header">Dados do Header</param>
        /// <param name="workItems">Conjunto de detalhes a tratar</param>
        /// <param name="footer">Dados do Trailer</param>
        /// <param name="erroManager">Gerador de erros</param>
        /// <param name="mandatoCache">Cache de mandatos</param>
        /// <param name="notificarDetalheTratado">Delegado usado para dar feedback do nº de registos processados</param>
        public FicheiroRADImportThread(int idEntidadeCredoraContexto, FicheiroRADHeader header, BlockingCollection<FicheiroRADDetails> workItems, FicheiroRADTrailer footer, ErroManager erroManager, ConcurrentDictionary<string, Mandato> mandatoCache, Action notificarDetalheTratado)
        {
            // The constructor runs several Single lookups, which throw if the code is missing or
            // appears more than once, and the ToDictionary calls throw on a repeated key, so bad
            // reference data stops construction before any detail is read.
            this.com = new Comuns();
            this.FileHeader = header;
            this.FileDetails = workItems;
            this.FileFooter = footer;
            this.erroManager = erroManager;
            this.mandatoCache = mandatoCache;

            // Stored as given and invoked with no null check, so callers must pass a delegate.
            this.notificarDetalheTratado = notificarDetalheTratado;

            //  Obter entidade Credora através do ID correcto, passado como parametro
            this.db = new SyvelinDb();

            // Resolves the entity inside this instance's own context, so the same id gives each
            // instance its own copy of the entity.
            this.entidade = this.db.EntidadesCredora.Single(e => e.Id == idEntidadeCredoraContexto);

            // Only this instance adds to this list, so it is a plain List and not a concurrent
            // collection.
            this.associacaoMandatoMandatosVersao = new List<KeyValuePair<MandatoVersao, Mandato>>();

            this.tipoMovimentoMandato = db.TiposMovimentoMandato.Single(r => r.CodigoTipoMovimentoMandato == "RCUR");

            this.tipoMovimentoProximaCobrancaId = db.TiposMovimentoCobranca.Single(r => r.CodigoTipoMovimentoCobranca == "FRST").Id;

            // Only origins whose TipoFicheiro is "RAD" are kept, keyed by CodigoOrigemAtualizacao;
            // TrataRegistoDetalhe looks up each detail's OrigemActualizacao as text in this
            // dictionary.
            this.origensCache = db.OrigensAtualizacao.Where(r => r.TipoFicheiro == "RAD").ToDictionary(r => r.CodigoOrigemAtualizacao);

            // The country row is fetched only to get its Id for filtering the SWIFT entries below.
            var pt = this.db.Paises.Single(c => c.Codigo == "PT");

            // Keyed by CodigoBanco, which TrataRegistoDetalhe matches against the first four
            // characters of the debtor NIB to find the BIC.
            this.swiftCache = this.db.Swifts.Where(s => s.PaisId == pt.Id).ToDictionary(r => r.CodigoBanco);

            // All banks keyed by CodigoBanco; used only to check that the creditor bank code of a
            // detail exists.
            this.bancoCache = this.db.Bancos.ToDictionary(r => r.CodigoBanco);

            // State row with code 20, whose Id is given to every mandate built by this instance.
            this.estadoMandatoInserido = this.db.EstadosMandato.Single(e=> e.CodigoEstadoMandato == 20);
        }

        /// <summary>
        /// Consumes the shared queue until the producer has marked it complete and it is empty, so
        /// several instances can call DoWork at once on different threads.
        /// </summary>
        public void DoWork()
        {
            // Otimizações. Aparentemente leva menos tempo a carregar o ficheiro
            this.db.Configuration.AutoDetectChangesEnabled = false;

            // No timeout and no cancellation: the loop ends only through one of the two returns
            // below.
            while (true)
            {
                // Fast exit when the queue is already complete and drained, which avoids a
                // blocking Take that would only throw.
                if (this.FileDetails.IsCompleted)
                    return;

                Model.Layout.RAD.FicheiroRADDetails currentItem;

                try
                {
                    // Take blocks while the queue is empty but not complete; if CompleteAdding is
                    // called during the wait, or another consumer takes the last item after the
                    // IsCompleted check, Take throws InvalidOperationException, which is caught
                    // below.
                    currentItem = this.FileDetails.Take();
                }
                catch (InvalidOperationException)
                {
                    // Treated as normal end of input, not as an error.
                    return;
                }

                // Any exception from processing a detail is not caught here and ends this DoWork
                // call, leaving the remaining items to other consumers.
                this.TrataRegistoDetalhe(currentItem);
                // Called even when the detail was a duplicate or failed validation, so the count
                // tracks details taken, not mandates accepted.
                notificarDetalheTratado();
            }

        }

        /// <summary>
        /// Importar 
        /// </summary>
        /// <exception cref="InvalidOperationException">Já ocorreram erros no processamento do ficheiro</exception>
        public void Grava()
        {
            // ErroManager is shared, so a critical error raised by any instance, including the
            // creditor and bank checks in TrataRegistoDetalhe, prevents this instance from saving.
            if (erroManager.ContemErroCritico)
                throw new InvalidOperationException(TranslationResourceManager.Instance.GetString("Business_Importacao_Save_Invalid"));

            // Works on the SqlCe connection under the EF context and bypasses EF change tracking,
            // which is why mandates were never added to the context.
            var conn = this.db.Database.Connection as SqlCeConnection;
            // State is captured before any opening so the finally block closes the connection only
            // if this method was the one that opened it.
            var state = conn.State;

            SqlCeTransaction transaction = null;

            SqlCeCommand updateCommandMandatos = null;
            SqlCeResultSet updateResultSetMandatos = null;

            SqlCeCommand updateCommandMandatosVersao = null;
            SqlCeResultSet updateResultSetMandatosVersao = null;

            // Any exception in this block is caught and reported, and the transaction is then
            // disposed without Commit, so either all the inserts of this call are committed or
            // none of them are.
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                // Table names come from the EF mapping, so they follow the model's mapping rather
                // than fixed text.
                var tableNameMandato = this.db.GetTableName<Mandato>();
                var tableNameMandatoVersao = this.db.GetTableName<MandatoVersao>();

                // Both result sets are bound to this transaction, so the Mandato and MandatoVersao
                // rows belong to one unit of work.
                transaction = conn.BeginTransaction();

                updateCommandMandatos = conn.CreateCommand();
                updateCommandMandatos.Transaction = transaction;
                // TableDirect opens the whole table as an updatable, sensitive result set; inserts
                // go straight to the table and the identity value of an inserted row can be read
                // back from the result set.
                updateCommandMandatos.CommandType = CommandType.TableDirect;
                updateCommandMandatos.CommandText = tableNameMandato;
                updateResultSetMandatos = updateCommandMandatos.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Sensitive);

                updateCommandMandatosVersao = conn.CreateCommand();
                updateCommandMandatosVersao.Transaction = transaction;
                updateCommandMandatosVersao.CommandType = CommandType.TableDirect;
                updateCommandMandatosVersao.CommandText = tableNameMandatoVersao;
                updateResultSetMandatosVersao = updateCommandMandatosVersao.ExecuteResultSet(ResultSetOptions.Updatable | ResultSetOptions.Sensitive);

                // These empty instances exist only so Member.NameOf can turn property expressions
                // into names; each name must equal a column name, or GetOrdinal fails and the
                // whole save is reported as a technical error.
                var dummyMandato = new Mandato();
                var dummyMandatoVersao = new MandatoVersao();
                int mandatoIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Id));
                int bicBancoDevedorColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.BICBancoDevedor));
                int categoria1IdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Categoria1Id));
                int categoria2IdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Categoria2Id));
                int categoriaMotivoCobrancaIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.CategoriaMotivoCobrancaId));
                int dataAssinaturaColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.DataAssinatura));
                int dataFimPeriodoUtilizacaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.DataFimPeriodoUtilizacao));
                int dataInicioPeriodoUtilizacaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.DataInicioPeriodoUtilizacao));
                int emAlteracaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.EmAlteracao));
                int entidadeCredoraIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.EntidadeCredoraId));
                int ibanDevedorColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.IBANDevedor));
                int montanteLimiteColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.MontanteLimite));
                int moradaColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Morada));
                int nifColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.NIF));
                int nomeClienteColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.NomeCliente));
                int numeroMandatoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.NumeroMandato));
                int observacoesColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Observacoes));
                int sequenciaColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Sequencia));
                int situacaoAOSMandatoIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.SituacaoAOSMandatoId));
                int tipoMovimentoMandatoIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.TipoMovimentoMandatoId));
                int tipoMovimentoProximaCobrancaIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.TipoMovimentoProximaCobrancaId));
                // The column located here is the one named after DataLimiteUtilizacao, and the
                // mandate's DataLimiteUtilizacao value is written into it below.
                int dataUltimaUtilizacaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.DataLimiteUtilizacao));
                int origemAtualizacaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.OrigemAtualizacaoId));
                int anuladoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.Anulado));
                // This column is left empty when the mandate row is inserted and is filled only
                // after the version row exists and its Id is known.
                int ultimoMandatoVersaoColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.UltimoMandatoVersaoId));
                int estadoMandatoIdColumnNumber = updateResultSetMandatos.GetOrdinal(Member.NameOf(() => dummyMandato.EstadoMandatoId));




                int mvIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Id));
                int mvSequenciaColumnNumber =  updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Sequencia));
                int mvDataVersaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataVersao));
                int mvMandatoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.MandatoId));
                int mvNumeroMandatoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.NumeroMandato));
                int mvTipoMovimentoMandatoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.TipoMovimentoMandatoId));
                int mvEntidadeCredoraIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.EntidadeCredoraId));
                int mvIBANDevedorColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.IBANDevedor));
                int mvBICBancoDevedorColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.BICBancoDevedor));
                int mvNomeClienteColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.NomeCliente));
                int mvDataAssinaturaColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataAssinatura));
                int mvMoradaColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Morada));
                int mvEmAlteracaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.EmAlteracao));
                int mvNIFColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.NIF));
                int mvCategoriaMotivoCobrancaIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.CategoriaMotivoCobrancaId));
                int mvMontanteLimiteColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.MontanteLimite));
                int mvDataLimiteUtilizacaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataLimiteUtilizacao));
                int mvTipoAtualizacaoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.TipoAtualizacaoId));
                int mvOrigemAtualizacaoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.OrigemAtualizacaoId));
                int mvEstadoMandatoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.EstadoMandatoId));
                int mvDataEstadoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataEstado));
                int mvCategoria1IdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Categoria1Id));
                int mvCategoria2IdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Categoria2Id));
                int mvObservacoesColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Observacoes));
                int mvUtilizadorIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.UtilizadorId));
                int mvSituacaoAOSMandatoIdColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.SituacaoAOSMandatoId));
                int mvDataHoraAtualizacaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataHoraAtualizacao));
                int mvAnuladoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.Anulado));
                int mvMontProxCobrancaColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.MontProxCobranca));
                int mvDataInicioPeriodoUtilizacaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataInicioPeriodoUtilizacao));
                int mvDataFimPeriodoUtilizacaoColumnNumber = updateResultSetMandatosVersao.GetOrdinal(Member.NameOf(() => dummyMandatoVersao.DataFimPeriodoUtilizacao));

                // Iterates over a snapshot copy, so the pending list itself is not enumerated
                // while rows are written.
                var associacoesToList = this.associacaoMandatoMandatosVersao.ToList();

                // For each pair the order is fixed: insert the mandate, read its new Id, insert
                // the version pointing to that Id, read the version Id, then update the mandate
                // row to point back to the version.
                foreach (var associacao in associacoesToList)
                {
                    var mandatoVersao = associacao.Key;
                    var mandato = associacao.Value;
                    
                    // Sets only the in-memory navigation property; the database link is written
                    // through UltimoMandatoVersaoId further down.
                    mandato.UltimoMandatoVersao = mandatoVersao;
                    
                    var recordMandato =  updateResultSetMandatos.CreateRecord();
                    recordMandato[bicBancoDevedorColumnNumber] = mandato.BICBancoDevedor;
                    recordMandato[categoria1IdColumnNumber] = mandato.Categoria1Id;
                    recordMandato[categoria2IdColumnNumber] = mandato.Categoria2Id;
                    recordMandato[categoriaMotivoCobrancaIdColumnNumber] = mandato.CategoriaMotivoCobrancaId;
                    recordMandato[dataAssinaturaColumnNumber] = mandato.DataAssinatura;
                    recordMandato[dataFimPeriodoUtilizacaoColumnNumber] = mandato.DataFimPeriodoUtilizacao;
                    recordMandato[dataInicioPeriodoUtilizacaoColumnNumber] = mandato.DataInicioPeriodoUtilizacao;
                    recordMandato[emAlteracaoColumnNumber] = mandato.EmAlteracao;
                    recordMandato[entidadeCredoraIdColumnNumber] = mandato.EntidadeCredoraId;
                    recordMandato[ibanDevedorColumnNumber] = mandato.IBANDevedor;
                    recordMandato[montanteLimiteColumnNumber] = mandato.MontanteLimite;
                    recordMandato[moradaColumnNumber] = mandato.Morada;
                    recordMandato[nifColumnNumber] = mandato.NIF;
                    recordMandato[nomeClienteColumnNumber] = mandato.NomeCliente;
                    recordMandato[numeroMandatoColumnNumber] = mandato.NumeroMandato;
                    recordMandato[observacoesColumnNumber] = mandato.Observacoes;
                    recordMandato[sequenciaColumnNumber] = mandato.Sequencia;
                    recordMandato[situacaoAOSMandatoIdColumnNumber] = mandato.SituacaoAOSMandatoId;
                    recordMandato[tipoMovimentoMandatoIdColumnNumber] = mandato.TipoMovimentoMandatoId;
                    recordMandato[tipoMovimentoProximaCobrancaIdColumnNumber] = mandato.TipoMovimentoProximaCobrancaId;
                    recordMandato[dataUltimaUtilizacaoColumnNumber] = mandato.DataLimiteUtilizacao;
                    recordMandato[origemAtualizacaoColumnNumber] = mandato.OrigemAtualizacaoId;
                    // Anulado is written as false for every imported mandate instead of being
                    // taken from the object.
                    recordMandato[anuladoColumnNumber] = false;
                    recordMandato[estadoMandatoIdColumnNumber] = mandato.EstadoMandatoId;
                     // KeepCurrentPosition leaves the cursor on the inserted row, which is what
                     // lets the next line read its generated Id and lets the later SetInt32 and
                     // Update change that same row.
                     updateResultSetMandatos.Insert(recordMandato, DbInsertOptions.KeepCurrentPosition);
                    
                    // The Id generated by the database is copied back into the object so the
                    // version row and any later use of the object refer to the stored row.
                    mandato.Id = updateResultSetMandatos.GetInt32(mandatoIdColumnNumber);

                    // Must follow the read above; before it, the mandate's Id is still the default
                    // value of the unsaved object.
                    mandatoVersao.MandatoId = mandato.Id;
                   
                    var recordMandatoVersao = updateResultSetMandatosVersao.CreateRecord();
                    recordMandatoVersao[mvSequenciaColumnNumber] =  mandatoVersao.Sequencia;
                    recordMandatoVersao[mvDataVersaoColumnNumber] =  mandatoVersao.DataVersao;
                    recordMandatoVersao[mvMandatoIdColumnNumber] =  mandatoVersao.MandatoId;
                    recordMandatoVersao[mvNumeroMandatoColumnNumber] =  mandatoVersao.NumeroMandato;
                    recordMandatoVersao[mvTipoMovimentoMandatoIdColumnNumber] =  mandatoVersao.TipoMovimentoMandatoId;
                    recordMandatoVersao[mvEntidadeCredoraIdColumnNumber] =  mandatoVersao.EntidadeCredoraId;
                    recordMandatoVersao[mvIBANDevedorColumnNumber] =  mandatoVersao.IBANDevedor;
                    recordMandatoVersao[mvBICBancoDevedorColumnNumber] =  mandatoVersao.BICBancoDevedor;
                    recordMandatoVersao[mvNomeClienteColumnNumber] =  mandatoVersao.NomeCliente;
                    recordMandatoVersao[mvDataAssinaturaColumnNumber] =  mandatoVersao.DataAssinatura;
                    recordMandatoVersao[mvMoradaColumnNumber] =  mandatoVersao.Morada;
                    recordMandatoVersao[mvEmAlteracaoColumnNumber] =  mandatoVersao.EmAlteracao;
                    recordMandatoVersao[mvNIFColumnNumber] =  mandatoVersao.NIF;
                    recordMandatoVersao[mvCategoriaMotivoCobrancaIdColumnNumber] =  mandatoVersao.CategoriaMotivoCobrancaId;
                    recordMandatoVersao[mvMontanteLimiteColumnNumber] =  mandatoVersao.MontanteLimite;
                    recordMandatoVersao[mvDataLimiteUtilizacaoColumnNumber] =  mandatoVersao.DataLimiteUtilizacao;
                    recordMandatoVersao[mvTipoAtualizacaoIdColumnNumber] =  mandatoVersao.TipoAtualizacaoId;
                    recordMandatoVersao[mvOrigemAtualizacaoIdColumnNumber] =  mandatoVersao.OrigemAtualizacaoId;
                    recordMandatoVersao[mvEstadoMandatoIdColumnNumber] =  mandatoVersao.EstadoMandatoId;
                    recordMandatoVersao[mvDataEstadoColumnNumber] =  mandatoVersao.DataEstado;
                    recordMandatoVersao[mvCategoria1IdColumnNumber] =  mandatoVersao.Categoria1Id;
                    recordMandatoVersao[mvCategoria2IdColumnNumber] =  mandatoVersao.Categoria2Id;
                    recordMandatoVersao[mvObservacoesColumnNumber] =  mandatoVersao.Observacoes;
                    recordMandatoVersao[mvUtilizadorIdColumnNumber] =  mandatoVersao.UtilizadorId;
                    recordMandatoVersao[mvSituacaoAOSMandatoIdColumnNumber] =  mandatoVersao.SituacaoAOSMandatoId;
                    recordMandatoVersao[mvDataHoraAtualizacaoColumnNumber] =  mandatoVersao.DataHoraAtualizacao;
                    recordMandatoVersao[mvAnuladoColumnNumber] =  mandatoVersao.Anulado;
                    recordMandatoVersao[mvMontProxCobrancaColumnNumber] =  mandatoVersao.MontProxCobranca;
                    recordMandatoVersao[mvDataInicioPeriodoUtilizacaoColumnNumber] =  mandatoVersao.DataInicioPeriodoUtilizacao;
                    recordMandatoVersao[mvDataFimPeriodoUtilizacaoColumnNumber] =  mandatoVersao.DataFimPeriodoUtilizacao;

                    // Also keeps the cursor on the new version row, so its generated Id can be
                    // read next.
                    updateResultSetMandatosVersao.Insert(recordMandatoVersao, DbInsertOptions.KeepCurrentPosition);
                    

                    mandatoVersao.Id = updateResultSetMandatosVersao.GetInt32(mvIdColumnNumber);

                    mandato.UltimoMandatoVersaoId = mandatoVersao.Id;

                    // The mandate result set is still positioned on the mandate inserted in this
                    // iteration, because only the version result set has moved since then.
                    updateResultSetMandatos.SetInt32(ultimoMandatoVersaoColumnNumber, mandato.UltimoMandatoVersaoId.Value);

                    // Writes the back-reference into the current mandate row; progress is reported
                    // only after both rows and this update succeeded.
                    updateResultSetMandatos.Update();
                    notificarDetalheTratado();
                }


                // Reached only if every pair was written; nothing reaches the database before this
                // point.
                transaction.Commit();

            }
            catch (Exception e)
            {
                // Takes the message of the innermost exception up to two levels down, or the first
                // inner exception when there is no second level, or stays empty when there is no
                // inner exception; the outer message is passed separately.
                var message = string.Empty;

                if (e.InnerException != null && e.InnerException.InnerException != null)
                    message = e.InnerException.InnerException.Message;
                else if (e.InnerException != null)
                    message = e.InnerException.Message;

                // Failures are recorded in the ErroManager and not rethrown, so callers must check
                // ErroManager after Grava to learn whether anything was saved.
                erroManager.AdicionaErro(ErroImportacao.ErroTecnico(), message, true, e.Message);
            }
            finally
            {
                // Disposal runs in reverse order of creation, result sets before their commands
                // and all of them before the transaction they use.
                if (updateResultSetMandatosVersao != null)
                {
                    updateResultSetMandatosVersao.Dispose();
                    updateResultSetMandatosVersao = null;
                }

                if (updateCommandMandatosVersao != null)
                {
                    updateCommandMandatosVersao.Dispose();
                    updateCommandMandatosVersao = null;
                }

                if (updateResultSetMandatos != null)
                {
                    updateResultSetMandatos.Dispose();
                    updateResultSetMandatos = null;
                }

                if (updateCommandMandatos != null)
                {
                    updateCommandMandatos.Dispose();
                    updateCommandMandatos = null;
                }

                if (transaction != null)
                {
                    transaction.Dispose();
                    transaction = null;
                }

                // Closes only a connection that was closed on entry, so a connection the context
                // already had open stays open.
                if (state == ConnectionState.Closed)
                    conn.Close();

                // Restores the change-tracking setting that DoWork switched off for this context.
                this.db.Configuration.AutoDetectChangesEnabled = true;
            }

        }

        /// <summary>
        /// Validates one detail and, if it passes, queues a new mandate and version for Grava;
        /// every problem is reported to the ErroManager, and nothing is thrown for invalid data.
        /// </summary>
        private void TrataRegistoDetalhe(FicheiroRADDetails detail)
        {
            var validoLocal = true;

            string bic = string.Empty;

            string ibanEntidade = string.Empty;


            // Fixed signature date set on every mandate created by this method, since no date is
            // read from the detail.
            var dataAssinatura = new DateTime(2010, 10, 31);

            // Reserves the mandate number in the shared cache with a null value; TryAdd is atomic,
            // so when two records, or two instances, share a number only the first gets past this
            // point. The reservation stays even if the record fails validation below, so a later
            // record with the same number is skipped too.
            if (!this.mandatoCache.TryAdd(detail.AutorizacaoDD, null))
            {
                // Mandato já existe

                return;
            }

            // Run com validações locais
            if (detail.TipoAtualizacao != "B")
            {
                erroManager.AdicionaErro(ErroImportacao.RadTipoActualizacaoInvalido());
                validoLocal = false;
            }



            // Suffix match: an entity number "123456" accepts IdCred "456" or "3456", but not
            // "345".
            if (!entidade.NumeroEntidadeCredora.EndsWith(detail.IdCred))
            {
                erroManager.AdicionaErro(ErroImportacao.EntidadeCredoraNaoContextualizada(), true);
                validoLocal = false;
            }

            // BIC Por NIB 

            if (!this.bancoCache.ContainsKey(detail.BancoCredor))
            {
                erroManager.AdicionaErro(ErroImportacao.RadBancoCredorInvalido(), true);
                validoLocal = false;
            }

            // NIBDevedor must have at least four characters, as Substring is applied to it here;
            // those first four characters select the SWIFT entry whose BIC is written to the
            // mandate.
            if (this.swiftCache.ContainsKey(detail.NIBDevedor.Substring(0, 4)))
            {
                bic = this.swiftCache[detail.NIBDevedor.Substring(0, 4)].BIC;
            }
            else
            {
                // Passes the four-character bank code as the error's argument so the message can
                // name the code that was not found.
                erroManager.AdicionaErro(ErroImportacao.RadBicNaoEncontrado(), detail.NIBDevedor.Substring(0, 4));
                validoLocal = false;
            }

            OrigemAtualizacao origem;
            // On failure origem stays null, but the validoLocal check below returns before
            // origem.Id is read.
            if (!this.origensCache.TryGetValue(detail.OrigemActualizacao.ToString(), out origem))
            {
                erroManager.AdicionaErro(ErroImportacao.PropriedadeInvalida(), "OrigemAtualizacaoId");
                validoLocal = false;
            }

            int dataLimite;
            // DataLimite must be a whole number; it is kept as an int and converted to a date only
            // when the mandate is built.
            if (!int.TryParse(detail.DataLimite, out dataLimite))
            {
                erroManager.AdicionaErro(ErroImportacao.PropriedadeInvalida(), "DataLimiteUtilizacao");
                validoLocal = false;
            }

            // Rejected details were already reported above and create no mandate, but their
            // mandate number stays reserved in the shared cache.
            if (!validoLocal)
            {
                //  Continue para o próximo registo
                return;
            }

            // Missing customer data is filled with fixed values: an empty address and NIF, a
            // translated placeholder name, sequence 0 and no categories.
            var novoMandato = new Mandato
            {
                BICBancoDevedor = bic,
                Categoria1Id = null,
                Categoria2Id = null,
                CategoriaMotivoCobrancaId = null,
                DataAssinatura = dataAssinatura,
                DataFimPeriodoUtilizacao = null,
                DataInicioPeriodoUtilizacao = null,
                EmAlteracao = false,
                EntidadeCredoraId = this.entidade.Id,
                IBANDevedor = string.Format("PT50{0}", detail.NIBDevedor),
                MontanteLimite = detail.MontanteMaximoAutorizado / 100m,
                Morada = string.Empty,
                NIF = string.Empty,
                NomeCliente = TranslationResourceManager.Instance.GetString("View_Notprovided"),
                NumeroMandato = detail.AutorizacaoDD,
                Observacoes = string.Empty,
                Sequencia = 0,
                SituacaoAOSMandatoId = null,
                TipoMovimentoMandatoId = tipoMovimentoMandato.Id,
                TipoMovimentoProximaCobrancaId = tipoMovimentoProximaCobrancaId,
                DataLimiteUtilizacao = com.IntToDateTimeAAAAMM(dataLimite),
                OrigemAtualizacaoId = origem.Id,
                EstadoMandatoId  = this.estadoMandatoInserido.Id
            };


            // Runs EF validation on the object without adding it to the context, so change
            // tracking stays empty while the mandate is only kept in this instance's list.
            var validationResult = db.Entry(novoMandato).GetValidationResult();

            if (validationResult.IsValid)
            {
                // The version is built from the validated mandate by
                // MandatoDataAccess.CriaVersaoMandato, and the pair waits in memory until Grava
                // inserts both rows and links them.
                var novoMandatoVersao = MandatoDataAccess.CriaVersaoMandato(novoMandato);
                this.associacaoMandatoMandatosVersao.Add(new KeyValuePair<MandatoVersao, Mandato>(novoMandatoVersao, novoMandato));
            }
            else
            {
                // Reports one error per failed property, naming the property; the mandate is
                // dropped, but its number stays reserved in the shared cache.
                foreach (var validationError in validationResult.ValidationErrors)
                {
                    erroManager.AdicionaErro(ErroImportacao.PropriedadeInvalida(), validationError.PropertyName);
                }
            }
        }
    }
}

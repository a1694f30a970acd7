/*
 * Reads, exports, creates and removes direct-debit movements, all through the shared
 * SyvelinDb.Instance context. Reads return materialized lists, filtered either by mandate (with
 * date and state filters) or by lot. The reporting reads also pull related mandate version, state
 * and return-code data. The create methods add new movements to the first lot of a given file and
 * save at once, while both Eliminar overloads only mark tracked entities for deletion and leave
 * saving to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model;
using System.IO;
using Syvelin.Model.Layout.BaseDados;
using FileHelpers;
using System.Collections.ObjectModel;
using Syvelin.Business.DebitosDirectos.DataModel;
using System.Data.Entity.Infrastructure;
using System.Data;
using System.Data.Entity;
using LinqKit;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public partial class MovimentoDDDataAccess
    {
        /// <summary>
        /// Obter movimentos de acordo com o filtro
        /// </summary>
        /// <param name="ec"></param>
        /// <param name="mandato"></param>
        /// <param name="filtroEstadoMovimento"></param>
        /// <param name="filtroDataDe"></param>
        /// <param name="filtroDataAte"></param>
        /// <returns></returns>
        public static IList<MovimentoDD> Obter(EntidadeCredora ec, Mandato mandato, EstadoMovimento filtroEstadoMovimento, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // A given mandate takes priority, and the creditor entity is then ignored.
            if (mandato != null)
            {
                return ObterPorMandato(mandato, filtroEstadoMovimento, filtroDataDe, filtroDataAte);
            }
            else
            {
                return ObterPorEntidadeCredora(ec, filtroEstadoMovimento, filtroDataDe, filtroDataAte);
            }
        }

        /// <summary>
        /// Obter movimentos por mandato
        /// </summary>
        /// <param name="mandato"></param>
        /// <param name="filtroEstadoMovimento"></param>
        /// <param name="filtroDataDe"></param>
        /// <param name="filtroDataAte"></param>
        /// <returns></returns>
        private static IList<MovimentoDD> ObterPorMandato(Mandato mandato, EstadoMovimento filtroEstadoMovimento, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // -1 means "no state filter" in the query below, so a null filter returns movements in
            // any state.
            int idEstadoMovimento = -1;
            if (filtroEstadoMovimento != null)
            {
                idEstadoMovimento = filtroEstadoMovimento.Id;
            }

            // The end date is made inclusive: its date part plus one day becomes an exclusive
            // upper bound, so an end of day D at 15:30 becomes midnight of D+1 and every time on
            // day D matches.
            DateTime? filtroDataAtePlusOne = filtroDataAte;
            if (filtroDataAtePlusOne != null)
            {
                filtroDataAtePlusOne = filtroDataAte.Value.Date.AddDays(1);
            }

            SyvelinDb context = SyvelinDb.Instance;
            // The inner joins drop movements whose lot or file is not found, and the Gerado check
            // keeps only movements in files that are marked as generated.
            var movimentos = mandato.Movimentos
                .Join(context.LotesDD, m => m.LoteId, lote => lote.Id, (m, lote) => new { m, lote })
                .Join(context.FicheirosDD, a => a.lote.FicheiroId, ficheiro => ficheiro.Id, (a, ficheiro) => new { a, ficheiro })
                .Where(a => 
                    ((!filtroDataDe.HasValue) || (a.a.m.DataLancamento >= filtroDataDe))
                    && ((!filtroDataAtePlusOne.HasValue) || a.a.m.DataLancamento < filtroDataAtePlusOne)
                    && (a.ficheiro.Gerado && ((idEstadoMovimento == -1) ? (true) : (idEstadoMovimento == a.a.m.EstadoMovimentoId)))
                )
                .Select(a => a.a.m)
                .ToList();

            return movimentos;
        }

        /// <summary>
        /// Exportar Lista para CSV
        /// </summary>
        /// <param name="output"></param>
        /// <param name="listaInput"></param>
        public static void Exportar(TextWriter output, object listaInput)
        {
            // The caller must pass an ICollection<MovimentoDD>; any other object makes the cast
            // yield null, and the foreach then throws.
            ICollection<MovimentoDD> lista = listaInput as ICollection<MovimentoDD>;

            List<LayoutMovimentosDD> layoutLista = new List<LayoutMovimentosDD>();

            foreach (var movimento in lista)
            {
                // Each movement becomes one CSV row, which needs Lote, Lote.Ficheiro and
                // MandatoVersao to be loaded and non-null; a missing return code is written as an
                // empty string.
                layoutLista.Add(
                    new LayoutMovimentosDD
                    {
                        ReferenciaFicheiro = movimento.Lote.Ficheiro.ReferenciaCredor,
                        NrLote = movimento.Lote.NumeroLote,
                        NrMandato = movimento.MandatoVersao.NumeroMandato,
                        NomeCliente = movimento.MandatoVersao.NomeCliente,
                        IBAN = movimento.MandatoVersao.IBANDevedor,
                        Montante = movimento.Montante,
                        RefMovimento = movimento.ReferenciaUtilizador,
                        DtProcessamento = movimento.DataLancamento,
                        DtLiquidacao = movimento.DataLiquidacao,
                        DtRetorno = movimento.DataUltimoRetorno,
                        CodRetorno = movimento.CodigoRetorno != null ? movimento.CodigoRetorno.CodRetorno : ""
                    }
                );
            }


            FileHelperEngine engine = new FileHelperEngine(typeof(LayoutMovimentosDD));
            // The header row comes from the layout type, so columns and header stay in step when
            // the layout changes.
            engine.HeaderText = typeof(LayoutMovimentosDD).GetCsvHeader();
            engine.Encoding = Encoding.UTF8;
            engine.WriteStream(output, layoutLista);
        }

        /// <summary>
        /// Reenviar movimentos para um ficheiro
        /// </summary>
        /// <param name="movimentos"></param>
        /// <param name="ficheiro"></param>
        public static void Reenviar(IList<MovimentoDD> movimentos, FicheiroDD ficheiro)
        {
            // First() throws if the file has no lots, and every resent movement goes into that
            // first lot.
            LoteDD lote = ficheiro.Lotes.First();

            foreach (MovimentoDD m in movimentos)
            {
                // Only mandate, amount and user reference are copied, so the new movement starts
                // with no state, settlement or return data and is dated today.
                MovimentoDD movimento = new MovimentoDD
                {
                    Mandato = m.Mandato,
                    Montante = m.Montante,
                    DataLancamento = DateTime.Today,
                    ReferenciaUtilizador = m.ReferenciaUtilizador
                };
                lote.Movimentos.Add(movimento);
            }

            // A single SaveChanges persists the whole batch.
            SyvelinDb.Instance.SaveChanges();
        }

        public static void CriarPorMandatos(EntidadeCredora ec, IList<MandatoPesquisaDataModel> mandatos, 
            FicheiroDD ficheiro, string referenciaUtilizador)
        {
            FicheiroDD ficheiroConstrucao = FicheiroDDDataAccess.ObterFicheiroConstrucao(ec);

            LoteDD lote = ficheiro.Lotes.First();

            // Inactive state ids are read once before the loop rather than once per mandate.
            var codigosMandatoInactivos = EstadoMandatoDataAccess.ObterInactivos().Select(e => e.Id).ToList();

            foreach (var mandato in mandatos)
            {
                // A mandate with no state is not treated as inactive and still gets a movement.
                if (mandato.EstadoMandatoId != null && codigosMandatoInactivos.Contains(mandato.EstadoMandatoId.Value))
                {
                    // Se o mandato é inactivo, saltamos os checks e não reseguimos o movimento
                    continue;
                }

                // Create() on the DbSet lets EF build the entity, and only the MandatoId foreign
                // key is set, without loading the mandate.
                MovimentoDD movimento = SyvelinDb.Instance.MovimentosDD.Create();

                movimento.MandatoId = mandato.Id;
                movimento.ReferenciaUtilizador = referenciaUtilizador;
                // A mandate with no next-charge amount produces a movement of 0.
                movimento.Montante = mandato.MontanteProxCobranca ?? 0;
                movimento.DataLancamento = DateTime.Today;

                lote.Movimentos.Add(movimento);
            }

            SyvelinDb.Instance.SaveChanges();
        }


        public static IList<MovimentoDD> Obter(LoteDD lote, EstadoMovimento estadoMovimento)
        {
            // A null lot returns null rather than an empty list, so callers must check for it.
            if (lote == null)
            {
                return null;
            }

            if (estadoMovimento == null)
            {
                return lote.Movimentos.ToList();
            }
            else
            {
                // The state filter runs over the lot's Movimentos collection, not as a database
                // query.
                var movimentos = lote.Movimentos
                    .Where(m => m.EstadoMovimentoId == estadoMovimento.Id);

                return movimentos.ToList();
            }
        }

        /// <summary>
        /// Retorna os movimentos de um lote, com os restantes dados associados
        /// </summary>
        /// <param name="lote"></param>
        /// <param name="estadoMovimento"></param>
        /// <returns></returns>
        public static IList<MovimentoDD> ObterCompleto(LoteDD lote, EstadoMovimento estadoMovimento)
        {
            bool filtrarEstado = estadoMovimento != null;
            // When no state is given, the 0 is never compared, because !filtrarEstado
            // short-circuits the condition.
            int filtroEstadoMovimento = filtrarEstado ? estadoMovimento.Id : 0;

            // Projecting the navigation properties makes EF load mandate version and state in the
            // same query. Relationship fix-up on the tracked entities then fills those properties
            // on each movement, even though only Movimento is returned.
            var movimentos = SyvelinDb.Instance.MovimentosDD
                                    .Where(m => m.LoteId == lote.Id
                                             && (!filtrarEstado || m.EstadoMovimentoId == filtroEstadoMovimento))
                                    .Select(m => new { Movimento = m, MandatoVersao = m.MandatoVersao, Estado = m.EstadoMovimento });

            // AsEnumerable runs the query before the in-memory projection that drops the helper
            // fields.
            return movimentos.AsEnumerable().Select(m => m.Movimento).ToList();
        }

        /// <summary>
        /// Obtém os dados para o relatório de um lote
        /// </summary>
        /// <param name="lote"></param>
        /// <returns></returns>
        public static IList<MovimentoDD> ObterRelatorio(LoteDD lote)
        {
            // This works like ObterCompleto without a state filter, and also brings in the return
            // code that the report needs.
            var movimentos = SyvelinDb.Instance.MovimentosDD
                .Where(m => m.LoteId == lote.Id)
                .Select(m => new { Movimento = m, MandatoVersao = m.MandatoVersao, Estado = m.EstadoMovimento, Codigo = m.CodigoRetorno });

            return movimentos.AsEnumerable().Select(m => m.Movimento).ToList();
        }

        /// <summary>
        /// Elimina um movimento de débito direto
        /// </summary>
        /// <param name="movimentoDD"></param>
        /// <remarks>
        /// Necessário devido a alterações por padrões &quot;repositorios&quot;
        /// </remarks>
        internal static void Eliminar(MovimentoDD movimentoDD)
        {
            // The change-tracker entry is found by object reference, so only this exact instance
            // counts, not another one with the same key.
            DbEntityEntry<MovimentoDD> existentEntityEntry = SyvelinDb.Instance.ChangeTracker.Entries<MovimentoDD>()
                .Where(m => m.Entity == movimentoDD).SingleOrDefault();


            // An untracked or detached movement is silently ignored. Nothing is saved here, so the
            // removal takes effect at the caller's next SaveChanges.
            if ((existentEntityEntry != null)
                 && (existentEntityEntry.State != EntityState.Detached))
            {
                SyvelinDb.Instance.MovimentosDD.Remove(movimentoDD);
            }
        }

        internal static void Eliminar(ObservableCollection<MovimentoDDDataModel> movimentos)
        {
            // Indexing the tracked entries by entity once keeps each lookup in the loop
            // constant-time, instead of scanning the tracker for every data model.
            var dbEntries = SyvelinDb.Instance.ChangeTracker.Entries<MovimentoDD>().ToDictionary(k => k.Entity);

            DbEntityEntry<MovimentoDD> existentEntityEntry;
            foreach (var movimentoDataModel in movimentos)
            {
                if (dbEntries.TryGetValue(movimentoDataModel.MovimentoDD, out existentEntityEntry)
                    && existentEntityEntry.State != EntityState.Detached)
                {
                    // Setting the state to Deleted marks the row for deletion on the next
                    // SaveChanges, with the same effect as Remove for tracked entities.
                    existentEntityEntry.State = EntityState.Deleted;
                }
            }
        }
    }
}

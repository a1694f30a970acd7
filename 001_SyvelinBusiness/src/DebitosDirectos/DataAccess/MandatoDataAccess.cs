/*
 * Reads and writes direct-debit mandates through Entity Framework. Insere and Actualiza choose the
 * mandate state from whether BIC and IBAN are filled, then call Grava. Grava resolves the
 * categories, saves, and then either appends a new MandatoVersao snapshot or refreshes the latest
 * one in place. Writes go through the shared SyvelinDb.Instance context, while several reads open
 * their own short-lived SyvelinDb. The search overloads all go through ObterQueryMandato, which
 * builds one filtered, name-ordered, paged query that callers count, project or wrap. Elimina
 * removes movements, then versions, then the mandate, in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities.Extensions;
using LinqKit;
using LinqKit.Core;
using System.IO;
using Syvelin.Model.Layout.BaseDados;
using FileHelpers;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    /// <summary>
    /// Holds only static methods and no fields, so any state shared between calls lives in the
    /// SyvelinDb.Instance context.
    /// </summary>
    public class MandatoDataAccess
    {
        /// <summary>
        /// Returns true when no other mandate of the same creditor entity uses this number. The
        /// m.Id != mandato.Id term lets a saved mandate pass against its own row. The query runs on
        /// a fresh context, so it sees stored rows and not changes still pending in
        /// SyvelinDb.Instance.
        /// </summary>
        public static bool ValidaUnicidadeNrMandato(Mandato mandato)
        {
            var syvelinDb = new SyvelinDb();

            IQueryable<Mandato> queryMandato = from m in syvelinDb.Mandatos
                                               where m.NumeroMandato == mandato.NumeroMandato && m.Id != mandato.Id && m.EntidadeCredora.Id == mandato.EntidadeCredora.Id
                                               select m;

            return !queryMandato.Any();
        }

        public static void Actualiza(EntidadeCredora ent, MandatoDataModel mandato, UtilizadorDataModel u)
        {
            // Unwraps the data-model user and delegates to the Utilizador overload.
            Actualiza(ent, mandato, u.Utilizador);
        }

        public static void Actualiza(EntidadeCredora ent, MandatoDataModel mandato, Utilizador u)
        {
            // Only promotes a mandate from state code 10 to 20, once both BIC and IBAN are filled.
            // It never demotes: a state-20 mandate whose IBAN is cleared stays 20, and any other
            // state is left alone. Single() throws if code 10 or 20 is missing or appears more
            // than once.
            if (!string.IsNullOrEmpty(mandato.BICBancoDevedor) && !string.IsNullOrEmpty(mandato.IBANDevedor) && mandato.EstadoMandato == SyvelinDb.Instance.EstadosMandato.Where(e => e.CodigoEstadoMandato == 10).Single())
            {
                mandato.EstadoMandato = SyvelinDb.Instance.EstadosMandato.Where(e => e.CodigoEstadoMandato == 20).Single(); ;
            }

            // Passing false means the mandate is not added to the context, only saved with its
            // tracked changes.
            Grava(ent, mandato, u, false);
        }

        public static void Insere(EntidadeCredora ent, MandatoDataModel mandato, UtilizadorDataModel u)
        {
            Insere(ent, mandato, u.Utilizador);
        }

        /// <summary>
        /// Unlike Actualiza, this always sets the state: code 10 when BIC or IBAN is empty, code 20
        /// when both are present.
        /// </summary>
        public static void Insere(EntidadeCredora ent, MandatoDataModel mandato, Utilizador u)
        {
            // Definir estado mandato
            if (string.IsNullOrEmpty(mandato.BICBancoDevedor) || string.IsNullOrEmpty(mandato.IBANDevedor))
                mandato.EstadoMandato = SyvelinDb.Instance.EstadosMandato.Where(e => e.CodigoEstadoMandato == 10).Single();
            else
                mandato.EstadoMandato = SyvelinDb.Instance.EstadosMandato.Where(e => e.CodigoEstadoMandato == 20).Single();

            Grava(ent, mandato, u, true);
        }

        /// <summary>
        /// The first SaveChanges runs before any versioning, so a new mandate is already stored
        /// when the movement query and CriaVersaoMandato read its Id. Versioning then needs a
        /// second save.
        /// </summary>
        private static void Grava(EntidadeCredora ent, MandatoDataModel mandato, Utilizador u, bool novo)
        {
            mandato.Utilizador = u;
            // DateTime.Now is local server time, not UTC.
            mandato.DataHoraAtualizacao = DateTime.Now;


            // Categoria1 do mandato
            var categoria1 = Categoria1DDDataAccess.Procura(mandato.Categoria1Texto);
            // When no category matches the text and the text is non-empty, a new Categoria1DD is
            // created. It is stored through the mandate's relationship on the next save. When
            // Procura finds nothing and the text is empty, the category becomes null, which clears
            // any earlier value.
            if (categoria1 == null && !string.IsNullOrEmpty(mandato.Categoria1Texto))
            {
                categoria1 = new Categoria1DD
                                 {
                                     Descricao = mandato.Categoria1Texto
                                 };
            }
            mandato.Categoria1 = categoria1;

            // Categoria2 do mandato
            var categoria2 = Categoria2DDDataAccess.Procura(mandato.Categoria2Texto);
            // Same lookup-or-create rule as Categoria1, applied to the second category.
            if (categoria2 == null && !string.IsNullOrEmpty(mandato.Categoria2Texto))
            {
                categoria2 = new Categoria2DD
                                 {
                                     Descricao = mandato.Categoria2Texto
                                 };
            }
            mandato.Categoria2 = categoria2;

            // Cria o mandato, caso seja novo
            if (novo)
            {
                // An existing mandate is not added here; its edits are saved only if
                // SyvelinDb.Instance already tracks it.
                SyvelinDb.Instance.Mandatos.Add(mandato.Mandato);
            }

            try
            {
                SyvelinDb.Instance.SaveChanges();
            }
            catch (Exception ex)
            {
                string s = ex.StackTrace.ToString();

                foreach (DbEntityValidationResult item in SyvelinDb.Instance.GetValidationErrors())
                {
                    foreach (DbValidationError err in item.ValidationErrors)
                    {
                        s = string.Format("Entity Property: {0}, Error {1}", err.PropertyName, err.ErrorMessage);
                    }
                }
                throw new Exception(s);
            }

            // Cria nova versão
            try
            {
                // A new snapshot is made only when there is no version yet, or when the number,
                // IBAN or BIC changed. Other edits go to the else branch, which rewrites the
                // latest version in place.
                if (RequerNovaVersao(mandato.Mandato))
                {
                    // A separate context is used only for the read-only check of whether movements
                    // already reference a version of this mandate.
                    using (var syvelinDb = new SyvelinDb())
                    {
                        var movs = from m1 in syvelinDb.MovimentosDD
                                   where m1.MandatoId == mandato.Id && m1.MandatoVersao != null
                                   select m1;

                        var existeMovimentosComMandatoVersao = movs.Any();

                        // Se for alteração e já existirem movimentos com versão do mandato, marca o mandato como em alteração
                        if (!novo && existeMovimentosComMandatoVersao)
                        {
                            mandato.EmAlteracao = true;
                        }
                    }

                    // CriaVersaoMandato increments the mandate's Sequencia, so this SaveChanges
                    // stores three things: the new version, the new latest-version link and the
                    // incremented counter.
                    var mandatoVersao = CriaVersaoMandato(mandato.Mandato);
                    mandato.MandatosVersao.Add(mandatoVersao);
                    mandato.UltimoMandatoVersao = mandatoVersao;
                    SyvelinDb.Instance.SaveChanges();
                }
                else
                {
                    // Actualiza a última versão, pois esta não sofreram alterações
                    // Isto evita a listagem de mandatos com versões repetidas 
                    if (mandato.Mandato.UltimoMandatoVersao != null)
                    {
                        var versao = mandato.Mandato.UltimoMandatoVersao;
                        versao.NomeCliente = mandato.Mandato.NomeCliente;
                        versao.Morada = mandato.Mandato.Morada;
                        versao.NIF = mandato.Mandato.NIF;
                        versao.Categoria1Id = mandato.Mandato.Categoria1Id;
                        versao.Categoria2Id = mandato.Mandato.Categoria2Id;
                        versao.DataAssinatura = mandato.Mandato.DataAssinatura;
                        versao.CategoriaMotivoCobranca = mandato.Mandato.CategoriaMotivoCobranca;
                        versao.MontProxCobranca = mandato.Mandato.MontProxCobranca;
                        SyvelinDb.Instance.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the original exception with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Only NumeroMandato, IBANDevedor and BICBancoDevedor count as versioned fields, compared
        /// as exact strings. For example, changing only NomeCliente returns false, while changing
        /// one IBAN character returns true. A mandate with no version always returns true.
        /// </summary>
        public static bool RequerNovaVersao(Mandato m)
        {
            if (m.UltimoMandatoVersao == null)
                return true;

            var mv = m.UltimoMandatoVersao;
            if (m.NumeroMandato != mv.NumeroMandato ||
                m.IBANDevedor != mv.IBANDevedor ||
                m.BICBancoDevedor != mv.BICBancoDevedor)
                return true;

            return false;
        }

        /// <summary>
        /// Copies the mandate's current fields into a new snapshot. DataVersao is the moment of
        /// creation, not the mandate's DataHoraAtualizacao. The ++ also changes the mandate itself:
        /// with Sequencia 3, the version gets 4 and the mandate now holds 4, even if the version is
        /// never saved.
        /// </summary>
        public static MandatoVersao CriaVersaoMandato(Mandato mandato)
        {
            var mandatoVersao = new MandatoVersao
            {
                Anulado = mandato.Anulado,
                BICBancoDevedor = mandato.BICBancoDevedor,
                Categoria1Id = mandato.Categoria1Id,
                Categoria2Id = mandato.Categoria2Id,
                CategoriaMotivoCobrancaId = mandato.CategoriaMotivoCobrancaId,
                DataAssinatura = mandato.DataAssinatura,
                DataEstado = mandato.DataEstado,
                DataFimPeriodoUtilizacao = mandato.DataFimPeriodoUtilizacao,
                DataHoraAtualizacao = mandato.DataHoraAtualizacao,
                DataInicioPeriodoUtilizacao = mandato.DataInicioPeriodoUtilizacao,
                DataLimiteUtilizacao = mandato.DataLimiteUtilizacao,
                DataVersao = DateTime.Now,
                EmAlteracao = mandato.EmAlteracao,
                EntidadeCredoraId = mandato.EntidadeCredoraId,
                EstadoMandatoId = mandato.EstadoMandatoId,
                IBANDevedor = mandato.IBANDevedor,
                Mandato = mandato,
                MandatoId = mandato.Id,
                MontanteLimite = mandato.MontanteLimite,
                MontProxCobranca = mandato.MontProxCobranca,
                Morada = mandato.Morada,
                NIF = mandato.NIF,
                NomeCliente = mandato.NomeCliente,
                NumeroMandato = mandato.NumeroMandato,
                Observacoes = mandato.Observacoes,
                OrigemAtualizacaoId = mandato.OrigemAtualizacaoId,
                Sequencia = ++mandato.Sequencia,
                SituacaoAOSMandatoId = mandato.SituacaoAOSMandatoId,
                TipoAtualizacaoId = mandato.TipoAtualizacaoId,
                TipoMovimentoMandato = mandato.TipoMovimentoMandato,
                TipoMovimentoMandatoId = mandato.TipoMovimentoMandatoId,
                Utilizador = mandato.Utilizador,
                UtilizadorId = mandato.UtilizadorId
            };

            return mandatoVersao;
        }

        /// <summary>
        /// Deletes in dependency order. Movements are removed and the mandate's link to its latest
        /// version is cleared, then saved. After that, no row points at the versions when they and
        /// the mandate are removed.
        /// </summary>
        public static void Elimina(Mandato mandato)
        {
            var qry1 = from mov in SyvelinDb.Instance.MovimentosDD
                       where mov.MandatoId == mandato.Id
                       select mov;
            foreach (var movimentoDD in qry1)
            {
                SyvelinDb.Instance.MovimentosDD.Remove(movimentoDD);
            }

            mandato.UltimoMandatoVersaoId = null;
            // This intermediate save stores the movement deletions and the null version link
            // before the versions are queried for removal.
            SyvelinDb.Instance.SaveChanges();

            var qry2 = from mv in SyvelinDb.Instance.MandatosVersao
                       where mv.MandatoId == mandato.Id
                       select mv;
            foreach (var mandatoVersao in qry2)
            {
                SyvelinDb.Instance.MandatosVersao.Remove(mandatoVersao);
            }

            SyvelinDb.Instance.Mandatos.Remove(mandato);
            // The second save deletes the versions and the mandate together.
            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// Writes the mandates as CSV, header from the layout's field titles; the list must be a
        /// collection of Mandato.
        /// </summary>
        public static void Exportar(TextWriter output, Object lista)
        {
            ICollection<Mandato> mandatos = lista as ICollection<Mandato>;

            // The engine writes LayoutMandatoDetalhe records to the given writer; the header line
            // is set before the stream is opened.
            using (var engine = new FileHelperAsyncEngine<LayoutMandatoDetalhe>())
            {
                engine.HeaderText = typeof(LayoutMandatoDetalhe).GetCsvHeader();
                engine.BeginWriteStream(output);

                // Writes one record per mandate. TipoMovimentoMandato is read without a null
                // check, so every mandate must have it. A missing collection reason or category is
                // written as an empty string.
                foreach (var m in mandatos)
                {
                    engine.WriteNext(new LayoutMandatoDetalhe
                    {
                        NumeroMandato = m.NumeroMandato,
                        IBANDevedor = m.IBANDevedor,
                        BICBancoDevedor = m.BICBancoDevedor,
                        NomeCliente = m.NomeCliente,
                        Morada = m.Morada,
                        DataAssinatura = m.DataAssinatura,
                        TipoMovimentoMandato = m.TipoMovimentoMandato.CodigoTipoMovimentoMandato,
                        CategoriaMotivoCobranca = m.CategoriaMotivoCobranca != null ? m.CategoriaMotivoCobranca.CodigoCategoriaMovimento : "",
                        MontProxCobranca = m.MontProxCobranca,
                        Categoria1 = m.Categoria1 != null ? m.Categoria1.Descricao : "",
                        Categoria2 = m.Categoria2 != null ? m.Categoria2.Descricao : "",
                        Observacoes = m.Observacoes
                    });
                }

                // Close ends the write before the using block disposes the engine.
                engine.Close();
            }
        }
        /// <summary>
        /// Runs in memory over the entity's Mandatos collection, not as a database query, sorted by
        /// client name.
        /// </summary>
        public static List<Mandato> Obter(EntidadeCredora ent)
        {
            var query = from m in ent.Mandatos
                        orderby m.NomeCliente
                        select m;

            return query.ToList();
        }

        /// <summary>
        /// Counts the same query the search uses, with no paging, so it can serve as the total for
        /// a paged listing.
        /// </summary>
        public static int ObterTotal(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2, EstadoMandato filtroEstadoMandato)
        {
            return ObterQuery(SyvelinDb.Instance, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
              filtroEstadoMandato, false, null, null).Count();
        }

        /// <summary>
        /// Filters on at most one state, with no exclusion and no paging.
        /// </summary>
        public static IList<MandatoPesquisaDataModel> Obter(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2, EstadoMandato filtroEstadoMandato)
        {
            return Obter(ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
              filtroEstadoMandato, false, null, null);
        }

        /// <summary>
        /// Excludes every inactive state and returns whole Mandato entities rather than
        /// projections. They come from SyvelinDb.Instance, the context that Grava and Elimina save
        /// through. If ObterInactivos returns nothing, no state filter applies and all matching
        /// mandates are returned.
        /// </summary>
        public static IList<MovimentoDDDataModel> ObterParaMovimentos(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2)
        {
            var filtrosEstadoMandato = new List<EstadoMandato>();
            filtrosEstadoMandato.AddRange(EstadoMandatoDataAccess.ObterInactivos());

            var syvelinDb = SyvelinDb.Instance;

            var query = ObterQueryMandato(syvelinDb, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
            filtrosEstadoMandato, true, null, null);

            return query.Select(m => new MovimentoDDDataModel { Mandato = m }).ToList();
        }

        /// <summary>
        /// Same exclusion of inactive states as ObterParaMovimentos, but returns search rows from a
        /// short-lived context.
        /// </summary>
        public static IList<MandatoPesquisaDataModel> ObterActivos(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2)
        {
            var filtrosEstadoMandato = new List<EstadoMandato>();
            filtrosEstadoMandato.AddRange(EstadoMandatoDataAccess.ObterInactivos());

            return Obter(ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
                filtrosEstadoMandato, true, null, null);
        }

        public static IList<MandatoPesquisaDataModel> Obter(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2,
          EstadoMandato filtroEstadoMandato, bool excluirFiltroEstadoMandato, int? startIndex, int? count)
        {
            // ToList runs inside the using block so the query executes before the context is
            // disposed; returning the IQueryable itself would fail once disposed.
            using (var syvelinDb = new SyvelinDb())
            {
                return ObterQuery(syvelinDb, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
                  filtroEstadoMandato, excluirFiltroEstadoMandato, startIndex, count).ToList();
            }
        }

        public static IList<MandatoPesquisaDataModel> Obter(EntidadeCredora ent, string filtroNrMandato, string filtroIban,
      Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2,
          List<EstadoMandato> filtrosEstadoMandato, bool excluirFiltroEstadoMandato, int? startIndex, int? count)
        {
            using (var syvelinDb = new SyvelinDb())
            {
                return ObterQueryMandatoPesquisaDataModel(syvelinDb, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
                  filtrosEstadoMandato, excluirFiltroEstadoMandato, startIndex, count).ToList();
            }
        }

        private static IQueryable<MandatoPesquisaDataModel> ObterQuery(SyvelinDb syvelinDb, EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2,
          EstadoMandato filtroEstadoMandato, bool excluirFiltroEstadoMandato, int? startIndex, int? count)
        {
            // A null state yields an empty list, which ObterQueryMandato treats as no state filter
            // at all.
            var filtrosEstadoMandato = new List<EstadoMandato>();
            if (filtroEstadoMandato != null)
                filtrosEstadoMandato.Add(filtroEstadoMandato);

            return ObterQueryMandatoPesquisaDataModel(syvelinDb, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2,
                filtrosEstadoMandato, excluirFiltroEstadoMandato, startIndex, count);
        }

        private static IQueryable<Mandato> ObterQueryMandato(SyvelinDb syvelinDb, EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2,
        List<EstadoMandato> filtrosEstadoMandato, bool excluirFiltroEstadoMandato, int? startIndex, int? count)
        {
            // A number longer than 35 characters, or an IBAN longer than 34, returns an empty
            // result without querying the database. For example, a 40-character number finds
            // nothing.
            if (filtroNrMandato != null && filtroNrMandato.Length > 35)
                return Enumerable.Empty<Mandato>().AsQueryable();

            if (filtroIban != null && filtroIban.Length > 34)
                return Enumerable.Empty<Mandato>().AsQueryable();

            // The filter flags and category ids are computed outside the query. The expression
            // then never dereferences a null category, and each unused filter becomes a
            // constant-true term. Null and empty strings both mean no filter.
            Boolean filtrarNrMandato = !String.IsNullOrEmpty(filtroNrMandato);
            Boolean filtrarIban = !String.IsNullOrEmpty(filtroIban);
            Boolean filtrarCategoria1 = (filtroCategoria1 != null);
            int filtroCategoria1Id = 0;
            if (filtrarCategoria1)
                filtroCategoria1Id = filtroCategoria1.Id;
            Boolean filtrarCategoria2 = (filtroCategoria2 != null);
            int filtroCategoria2Id = 0;
            if (filtrarCategoria2)
                filtroCategoria2Id = filtroCategoria2.Id;

            var queryBase = from m in syvelinDb.Mandatos
                            where m.EntidadeCredoraId == ent.Id &&
                            (!filtrarNrMandato || filtroNrMandato == m.NumeroMandato) &&
                            (!filtrarIban || filtroIban == m.IBANDevedor) &&
                            (!filtrarCategoria1 || m.Categoria1Id == filtroCategoria1Id) &&
                            (!filtrarCategoria2 || m.Categoria2Id == filtroCategoria2Id)
                            select m;

            // Subquery de estados de mandato
            if (filtrosEstadoMandato.Count > 0)
            {
                // Starts from false and ORs one equality per state, so states A and B give
                // Id==A||Id==B. With exclusion this becomes !(Id==A||Id==B).
                var predicate = PredicateBuilder.False<Mandato>();
                filtrosEstadoMandato.ForEach(filtroEstadoMandato =>
                                   predicate = predicate.Or(m => m.EstadoMandatoId == filtroEstadoMandato.Id));

                // Exclui em vez de filtrar
                if (excluirFiltroEstadoMandato)
                {
                    predicate = predicate.Not();
                }

                // AsExpandable lets LinqKit expand the composed predicate into a form Entity
                // Framework can translate to SQL.
                queryBase = queryBase.AsExpandable()
                    .Where(predicate);
            }

            // Entity Framework needs an ordering before Skip. With startIndex 20 and count 10,
            // this returns the 21st to 30th mandates by client name, and a null skips that step.
            var query2 = queryBase.OrderBy(m => m.NomeCliente).AsQueryable();

            if (startIndex != null)
                query2 = query2.Skip(startIndex.Value);

            if (count != null)
                query2 = query2.Take(count.Value);

            return query2;
        }

        private static IQueryable<MandatoPesquisaDataModel> ObterQueryMandatoPesquisaDataModel(SyvelinDb syvelinDb, EntidadeCredora ent, string filtroNrMandato, string filtroIban,
          Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2,
          List<EstadoMandato> filtrosEstadoMandato, bool excluirFiltroEstadoMandato, int? startIndex, int? count)
        {
            var query = ObterQueryMandato(syvelinDb, ent, filtroNrMandato, filtroIban, filtroCategoria1, filtroCategoria2, filtrosEstadoMandato,
                excluirFiltroEstadoMandato, startIndex, count);

            // Resultados
            var queryPesquisaDataModel = query.Select(m => new MandatoPesquisaDataModel
                                                             {
                                                                 Id = m.Id,
                                                                 NomeCliente = m.NomeCliente,
                                                                 NumeroMandato = m.NumeroMandato,
                                                                 TipoMovimentoMandato = m.TipoMovimentoMandato.Descricao,
                                                                 TipoMovimentoMandatoCodigo = m.TipoMovimentoMandato.CodigoTipoMovimentoMandato,
                                                                 BICBancoDevedor = m.BICBancoDevedor,
                                                                 Morada = m.Morada,
                                                                 MontanteLimite = m.MontanteLimite,
                                                                 MontanteProxCobranca = m.MontProxCobranca,
                                                                 IBANDevedor = m.IBANDevedor,
                                                                 EstadoMandato = m.EstadoMandato == null ? "" : m.EstadoMandato.Descricao,
                                                                 DataLimiteUtilizacao = m.DataLimiteUtilizacao,
                                                                 EstadoMandatoId = m.EstadoMandatoId
                                                             });
            return queryPesquisaDataModel;
        }

        /// <summary>
        /// Builds the same row as the query projection but in memory. TipoMovimentoMandato must be
        /// non-null here, and this must be kept in step with the projection.
        /// </summary>
        public static MandatoPesquisaDataModel ObterPesquisaDataModel(Mandato m)
        {
            return new MandatoPesquisaDataModel
            {
                Id = m.Id,
                NomeCliente = m.NomeCliente,
                NumeroMandato = m.NumeroMandato,
                TipoMovimentoMandato = m.TipoMovimentoMandato.Descricao,
                TipoMovimentoMandatoCodigo = m.TipoMovimentoMandato.CodigoTipoMovimentoMandato,
                BICBancoDevedor = m.BICBancoDevedor,
                Morada = m.Morada,
                MontanteLimite = m.MontanteLimite,
                MontanteProxCobranca = m.MontProxCobranca,
                IBANDevedor = m.IBANDevedor,
                EstadoMandato = (m.EstadoMandato == null ? "" : m.EstadoMandato.Descricao),
                DataLimiteUtilizacao = m.DataLimiteUtilizacao,
                EstadoMandatoId = m.EstadoMandatoId
            };
        }

        public static List<MandatoVersao> ObtemVersoes(Mandato mandato, DateTime? dataDe, DateTime? dataAte)
        {
            // Filters the mandate's loaded versions in memory; both bounds are inclusive and a
            // null bound is open. With dataAte set to midnight, versions later that same day are
            // excluded.
            IEnumerable<MandatoVersao> query = from v in mandato.MandatosVersao
                          where (dataDe == null || v.DataHoraAtualizacao >= dataDe) &&
                          (dataAte == null || v.DataHoraAtualizacao <= dataAte)
                          select v;

            return query.ToList();
        }

        public static Mandato Obter(int id)
        {
            var query = from m in SyvelinDb.Instance.Mandatos
                        where m.Id == id
                        select m;
            // Single throws when no mandate has this id.
            return query.Single();
        }

        public static Mandato Obter(EntidadeCredora ent, string numeroMandato)
        {
            // A null entity throws. An empty number, or one longer than 35 characters, returns
            // null without querying.
            if (ent == null) throw new ArgumentNullException("ent");

            if (string.IsNullOrEmpty(numeroMandato) || numeroMandato.Length > 35)
                return null;

            var query = from m in SyvelinDb.Instance.Mandatos
                        where m.NumeroMandato == numeroMandato && m.EntidadeCredoraId == ent.Id
                        select m;

            // Returns null when nothing matches, and throws if two mandates of the entity share
            // the number.
            return query.SingleOrDefault();
        }

        // Gets Mandatos com estado Inserido, com o respectivo filtro
        public static IEnumerable<Mandato> ObterInseridos(
            EntidadeCredora entidadeCredora, Categoria1DD filtroCategoria1, Categoria2DD filtroCategoria2)
        {
            // Category ids go into locals for the same reason as in ObterQueryMandato: the query
            // never touches a null category object.
            int filtrarCategoria1Id = 0,
                filtrarCategoria2Id = 0;
            bool filtrarCategoria1 = (filtroCategoria1 != null),
                filtrarCategoria2 = (filtroCategoria2 != null);

            if (filtrarCategoria1)
                filtrarCategoria1Id = filtroCategoria1.Id;

            if (filtrarCategoria2)
                filtrarCategoria2Id = filtroCategoria2.Id;

            // Excludes mandates with no state and those whose state code is 10.
            IQueryable<Mandato> query = from m in SyvelinDb.Instance.Mandatos
                                        where m.EntidadeCredoraId == entidadeCredora.Id
                                           && m.EstadoMandatoId != null
                                           && m.EstadoMandato.CodigoEstadoMandato != 10
                                           && (!filtrarCategoria1 || m.Categoria1Id == filtrarCategoria1Id)
                                           && (!filtrarCategoria2 || m.Categoria2Id == filtrarCategoria2Id)
                                        select m;

            // ToList runs the query at once on SyvelinDb.Instance, so the returned mandates are
            // tracked by that shared context.
            return query.ToList();
        }
    }
}

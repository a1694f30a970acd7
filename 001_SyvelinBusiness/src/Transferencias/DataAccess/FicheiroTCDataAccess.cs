/*
 * Reads and maintains credit-transfer files (FicheiroTC), their lots and their movements through
 * the shared SyvelinDb.Instance context. An Ordenante can have one file per kind (salaries or
 * transfers) that is not yet generated. Looking one up creates it, with a single empty lot, when
 * it is missing, and saves it at once. The other methods read lots and movements for display and
 * reporting, commit pending changes, refresh a file from the database, and export a file by id.
 * They all use the one context, so changes tracked by any caller are committed by any SaveChanges
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Business.Transferencias.DataModel;
using System.IO;
using Syvelin.Utilities;
using Syvelin.Business.Ficheiros.Transferencias;
using LinqKit;
using Syvelin.Business.Relatorios.DataModel;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public class FicheiroTCDataAccess
    {
        /// <summary>
        /// Obtém um ficheiro Pendente para salários. Se não existir, cria um novo.
        /// </summary>
        public static FicheiroTC ObterFicheiroConstrucaoSalarios(Ordenante ec)
        {
            return ObterFicheiroConstrucao(ec, true);
        }

        /// <summary>
        /// Obtém um ficheiro Pendente para transferencias. Se não existir, cria um novo.
        /// </summary>
        public static FicheiroTC ObterFicheiroConstrucaoTransferencias(Ordenante ec)
        {
            return ObterFicheiroConstrucao(ec, false);
        }

        private static FicheiroTC ObterFicheiroConstrucao(Ordenante ec, bool salarios)
        {
            // Gerado false marks a file still being built, and InfoSalarios keeps salary and
            // transfer files apart. SingleOrDefault throws if two pending files of the same kind
            // exist.
            FicheiroTC ficheiro = ec.Ficheiros.Where(f => !f.Gerado && f.InfoSalarios == salarios).SingleOrDefault();
            if (ficheiro == null)
                ficheiro = CriaFicheiroEmConstrucao(ec, salarios);

            return ficheiro;
        }

        public static List<LoteTCDataModel> ObterLotes(FicheiroTC ficheiro)
        {
            // Groups by lot plus category, currency and urgency, so one lot can give several rows.
            // For example, a lot with 3 urgent EUR movements and 2 USD movements yields rows with
            // TotalRegistos 3 and 2. Lots without movements give no row.
            var lotes = from l in SyvelinDb.Instance.LotesTC
                        from m in l.Movimentos
                        where l.FicheiroTCId == ficheiro.Id
                        group m by new
                        {
                            Lote = l,
                            CategoriaMotivoCobranca = m.CategoriaMotivoCobranca,
                            Moeda = m.Moeda,
                            ServicoUrgencia = m.ServicoUrgencia
                        } into c 
                        select new
                        {
                            Model = new LoteTCDataModel
                            {
                                LoteTC = c.Key.Lote,
                                DataLiquidacao = c.Max(a => a.DataLiquidacao),
                                MontanteTotal = c.Sum(a => a.Montante),
                                TotalRegistos = c.Count(),
                                DataUltimoRetorno = c.Max(a => a.DataUltimoRetorno),
                                CategoriaMotivoCobranca = c.Key.CategoriaMotivoCobranca,
                                Moeda = c.Key.Moeda,
                                ServicoUrgencia = c.Key.ServicoUrgencia
                            },
                            CategoriaMotivoCobranca = c.Key.CategoriaMotivoCobranca,
                            Moeda = c.Key.Moeda
                        };

            // AsEnumerable runs the grouped query in the database and keeps only the data model in
            // memory.
            return lotes.AsEnumerable().Select(c => c.Model).ToList();
        }

        /// <summary>
        /// The new file starts with empty references and one lot numbered 0. Adding it through
        /// ec.Ficheiros links it to the ordering party.
        /// </summary>
        private static FicheiroTC CriaFicheiroEmConstrucao(Ordenante ec, bool salarios)
        {
            // criar ficheiro
            var ficheiro = new FicheiroTC()
            {
                Gerado = false,
                ReferenciaFicheiro = string.Empty,
                ReferenciaCredor = string.Empty,
                DataCriacao = DateTime.Now,
                InfoSalarios = salarios
            };

            // atribuir a ordenante
            ec.Ficheiros.Add(ficheiro);

            // Criar um lote associado ao ficheiro
            var lote = new LoteTC()
            {
                NumeroLote = 0,
                ReferenciaLote = string.Empty,
            };

            // associar lote ao ficheiro
            ficheiro.Lotes.Add(lote);
            // Saving here gives the file and lot their database ids. It also commits every other
            // change pending on the shared context.
            SyvelinDb.Instance.SaveChanges();

            return ficheiro;
        }

        /// <summary>
        /// Commits everything the shared context tracks, not just this file. The argument is used
        /// only to clear its dirty state.
        /// </summary>
        public static void Gravar(FicheiroTCDataModel ficheiro)
        {
            try
            {
                SyvelinDb.Instance.SaveChanges();

                // Reached only when SaveChanges succeeds. On failure the exception is rethrown
                // unchanged and the dirty state stays.
                ficheiro.LimparDirty();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static void Exportar(TextWriter output, object obj)
        {
            // obj must be a boxed int file id, or the cast throws.
            var ficheiroId = (int)obj;

            // exportar ficheiro
            var ficheiroTransferencias = new FicheiroTransferencias();
            ficheiroTransferencias.CriaFicheiro(output, ficheiroId);
        }

        /// <summary>
        /// Movements of the file under construction that have no parent movement; the paired
        /// movements are reached through each one's MovimentosTC.
        /// </summary>
        public static List<MovimentoTC> ObtemMovimentosBase(FicheiroTC fich)
        {
            // A file with no lots gives an empty list. Single throws when there is more than one
            // lot.
            if (fich.Lotes.Count() == 0)
                return new List<MovimentoTC>();

            // Checking both the parent id and the parent navigation also excludes a child whose
            // parent was set in memory but whose foreign key is not yet filled.
            return fich.Lotes.Single().Movimentos
                .Where(m => m.MovimentoTCPaiId == null && m.MovimentoTCPai == null)
                .ToList();
        }

        /// <summary>
        /// Replaces the caller's reference with a freshly loaded file and discards unsaved local
        /// values for the file, its lots and its movements.
        /// </summary>
        public static void Reload(ref FicheiroTC ficheiro)
        {
            var idFicheiro = ficheiro.Id;
            
            // limpar cache-local
            var lotes = ficheiro.Lotes.ToList();
            // The lots and the file are detached first so the following query materialises a new
            // FicheiroTC instead of returning the tracked one.
            foreach (var lote in lotes)
                SyvelinDb.Instance.Entry(lote).State = System.Data.Entity.EntityState.Detached;

            // Detach the entity from the entity framework
            SyvelinDb.Instance.Entry(ficheiro).State = System.Data.Entity.EntityState.Detached;

            ficheiro = SyvelinDb.Instance.FicheirosTC
                .Where(i => i.Id == idFicheiro)
                .Single();

            // limpar cache na entity framework
            var context = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)SyvelinDb.Instance).ObjectContext;

            var setFicheiro = context.CreateObjectSet<FicheiroTC>();
            // OverwriteChanges makes the queries below overwrite any instance the context still
            // tracks with database values. The lists matter only for that effect, and movements,
            // never detached, are refreshed this way.
            setFicheiro.MergeOption = System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges;

            var ficheiros = setFicheiro
                .Where(f => f.Id == idFicheiro)
                .ToList();

            var setLotes = context.CreateObjectSet<LoteTC>();
            setLotes.MergeOption = System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges;

            var lotes2 = setLotes
                .Where(l => l.FicheiroTCId == idFicheiro)
                .ToList();

            var setMovimentos = context.CreateObjectSet<MovimentoTC>();
            setMovimentos.MergeOption = System.Data.Entity.Core.Objects.MergeOption.OverwriteChanges;

            var movimentos = setMovimentos
                .Where(m => m.LoteTC.FicheiroTCId == idFicheiro)
                .ToList();
        }

        public static List<RelatorioFicheiroLotesDataModel> ObtemRelatorio(FicheiroTC fich)
        {
            // One report row per lot, ordered by NumeroLote. The inner join drops lots that have
            // no movements. The cast to int? matches the nullable LoteTCId.
            var relatorioLotes = from m in SyvelinDb.Instance.MovimentosTC
                                 join l in SyvelinDb.Instance.LotesTC on m.LoteTCId equals (int?)l.Id
                                 where l.FicheiroTCId == fich.Id
                                 group m by l
                                     into g
                                     orderby g.Key.NumeroLote
                                     select new RelatorioFicheiroLotesDataModel
                                     {
                                         // The date, category and currency come from the lot
                                         // itself. The totals are summed over its movements.
                                         DataLancamento = g.Key.DataLancamento.Value,
                                         MontanteTotal = g.Sum(m => m.Montante),
                                         NumeroLote = g.Key.NumeroLote,
                                         NumeroRegistos = g.Count(),
                                         MotivoCobrancaCodigo = g.Key.CategoriaMovimento.CodigoCategoriaMovimento,
                                         MotivoCobrancaDescricao = g.Key.CategoriaMovimento.Descricao,
                                         Moeda = g.Key.Moeda.IDDV
                                     };

            return relatorioLotes.ToList();
        }
    }
}

/*
 * Reads and writes direct debit files of a creditor entity: it finds or creates the one
 * ungenerated file under construction, lists generated files and their lots with totals, saves,
 * exports and reloads a file. Every method is static, and all but Exportar work through the shared
 * SyvelinDb.Instance context. Entities loaded here are tracked by that context, so edits made
 * elsewhere are persisted by Gravar's SaveChanges. ObterFicheiroConstrucao creates a file with
 * exactly one lot when none is pending, and ObtemMovimentosConstrucao relies on that single lot.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Syvelin.Model;
using Syvelin.Utilities;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Business.Relatorios.DataModel;
using System.Data.Entity.Core.Objects;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class FicheiroDDDataAccess
    {
        public static FicheiroDD ObterFicheiroConstrucao(EntidadeCredora ec)
        {
            // SingleOrDefault throws if the entity has more than one ungenerated file, so at most
            // one file under construction per creditor is expected.
            FicheiroDD ficheiro = ec.Ficheiros.Where(f => f.Gerado == false)
                                              .SingleOrDefault();
            if (ficheiro == null)
                ficheiro = CriaFicheiroEmConstrucao(ec);

            return ficheiro;
        }

        public static List<FicheiroDDDataModel> ObterFicheiros(EntidadeCredora ec, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            // The upper bound becomes midnight of the following day and is used exclusively, so an
            // end date given as 15:30 still includes sends at 23:59 on that day.
            DateTime? filtroDataAtePlusOne = filtroDataAte;
            if (filtroDataAtePlusOne.HasValue)
                filtroDataAtePlusOne = filtroDataAte.Value.Date.AddDays(1);

            // Files are reached through their lots and movements, so a generated file with no
            // movements yields no row; grouping by file gives the latest return date among its
            // movements.
            var values = from f in ec.Ficheiros
                         from l in f.Lotes
                         from m in l.Movimentos
                         where (!filtroDataDe.HasValue || f.DataEnvio >= filtroDataDe)
                         && (!filtroDataAtePlusOne.HasValue || f.DataEnvio < filtroDataAtePlusOne)
                         && f.Gerado == true
                         group m by f into g
                         select new FicheiroDDDataModel
                         {
                            FicheiroDD = g.Key,
                            DataUltimoRetorno = g.Max(m => m.DataUltimoRetorno)
                         };

            return values.ToList();
        }

        public static List<LoteDDDataModel> ObterLotes(FicheiroDD ficheiro)
        {
            var debitosDirectos = SyvelinDb.Instance;

            // Runs against the context's lot set, filtered by the file's Id, rather than the
            // file's navigation collection; lots without movements produce no group.
            var values = from l in debitosDirectos.LotesDD
                         from m in l.Movimentos
                         where l.FicheiroId == ficheiro.Id
                         select new
                         {
                             Lote = l,
                             Movimento = m
                         };

            var y = from i in values
                    group i.Movimento by new { i.Lote } into g
                    select new LoteDDDataModel
                    {
                        LoteDD = g.Key.Lote,
                        MontanteTotal = g.Sum(a => a.Montante),
                        TotalRegistos = g.Count(),
                        DataLiquidacao = g.Max(a => a.DataLiquidacao),
                        DataUltimoRetorno = g.Max(a => a.DataUltimoRetorno)
                    };

            // Projecting the lot's TipoMovimentoCobranca with each model makes the query load that
            // related entity too, and the context attaches it to the lot before the models are
            // returned.
            var z = from i in y
                    select new
                    {
                        Model = i,
                        TipoMovimentoCobranca = i.LoteDD.TipoMovimentoCobranca
                    };


            return z.ToList().Select(c => c.Model).ToList();
        }

        #region CreateData

        /// <summary>
        /// Adds a new ungenerated file with empty references to the entity, gives it one lot
        /// numbered 0, and commits both in a single save.
        /// </summary>
        private static FicheiroDD CriaFicheiroEmConstrucao(EntidadeCredora ec)
        {

            // Create the File
            FicheiroDD ficheiro = new FicheiroDD
            {
                Gerado = false,
                ReferenciaFicheiro = String.Empty,
                ReferenciaCredor = String.Empty,
                DataCriacao = DateTime.Now,
                DataEnvio = null
            };

            ec.Ficheiros.Add(ficheiro);

            // Create the Lot

            LoteDD lote = new LoteDD
            {
                NumeroLote = 0,
                ReferenciaLote = String.Empty
            };

            ficheiro.Lotes.Add(lote);

            // SaveChanges on the shared context also commits any other pending changes it tracks.
            SyvelinDb.Instance.SaveChanges();

            return ficheiro;
        }

        
        public static List<MovimentoDD> ObtemMovimentosConstrucao(FicheiroDD fich)
        {
            // A file with no lots yields an empty list; more than one lot makes Single throw.
            if (fich.Lotes.Count() == 0)
                return new List<MovimentoDD>();

            return fich.Lotes.Single().Movimentos.ToList();
            
        }
        #endregion
        #region SaveData

        public static void Gravar(FicheiroDDDataModel ficheiro)
        {
            try
            {
                SyvelinDb.Instance.SaveChanges();
                // Dirty flags are cleared only after a successful save; on failure the exception
                // propagates and the flags stay set.
                ficheiro.LimparDirty();
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        public static void Exportar(System.IO.TextWriter output, object obj)
        {
            // obj must be a boxed int file id, otherwise the cast throws InvalidCastException.
            int ficheiroId = (int)obj;
            // Now need to create the file
            FicheiroCobrancas ficheiroCobranca = new FicheiroCobrancas();
            ficheiroCobranca.CriaFicheiro(output, ficheiroId);
        }

        /// <summary>
        /// Detaching the file and its lots makes the next query materialize a fresh file instance,
        /// which replaces the caller's reference through ref.
        /// </summary>
        public static void Reload(ref FicheiroDD ficheiro)
        {
            int idFicheiro = ficheiro.Id;

            //Detach Lote's
            List<LoteDD> lotes = ficheiro.Lotes.ToList();
            foreach (LoteDD l in lotes)
                SyvelinDb.Instance.Entry(l).State = EntityState.Detached;

            //Detach Ficheiro
            SyvelinDb.Instance.Entry(ficheiro).State = EntityState.Detached;

            ficheiro = SyvelinDb.Instance.FicheirosDD.Where(i => i.Id == idFicheiro).Single();
            
			// The ObjectContext queries below use OverwriteChanges so tracked files, lots,
			// movements and mandates of this file take the database values; the result lists are
			// unused, only the refresh of tracked entities matters.
			var objectContext = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)SyvelinDb.Instance).ObjectContext;
            
            ObjectSet<FicheiroDD> ficheirosMerge = objectContext.CreateObjectSet<FicheiroDD>();
            ficheirosMerge.MergeOption = MergeOption.OverwriteChanges;
            var ficheiros = (from f in ficheirosMerge
                             where f.Id == idFicheiro
                             select f).ToList();

            ObjectSet<LoteDD> lotesMerge = objectContext.CreateObjectSet<LoteDD>();
            lotesMerge.MergeOption = MergeOption.OverwriteChanges;
            var lotes2 = (from l in lotesMerge
                          where l.FicheiroId == idFicheiro
                          select l).ToList();

            ObjectSet<MovimentoDD> movimentosMerge = objectContext.CreateObjectSet<MovimentoDD>();
            movimentosMerge.MergeOption = MergeOption.OverwriteChanges;
            var movimentos = (from m in movimentosMerge
                              where m.Lote.FicheiroId == idFicheiro
                              select m).ToList();

            ObjectSet<Mandato> mandatosMerge = objectContext.CreateObjectSet<Mandato>();
            mandatosMerge.MergeOption = MergeOption.OverwriteChanges;
            // The join restricts mandates to those referenced by movements, and the filter below
            // narrows them to movements in this file's lots.
            var joinContext = from mandato in mandatosMerge
                              join movimento in movimentosMerge
                              on mandato.Id equals movimento.MandatoId
                              select new { Mandato = mandato, Movimento = movimento };

            var mandatos = (from j in joinContext
                           where j.Movimento.Lote.FicheiroId == idFicheiro
                           select j).ToList();
        }
        public static List<RelatorioFicheiroLotesDataModel> ObtemRelatorio(FicheiroDD fich)
        {
            IQueryable<RelatorioFicheiroLotesDataModel> values;
            var debitos = SyvelinDb.Instance;

            // Movements are grouped by lot for this file and ordered by lot number, so lots
            // without movements are left out of the report.
            values = from at in
                         (from m in debitos.MovimentosDD
                          from l in debitos.LotesDD
                          where m.LoteId == l.Id
                          select new { m, l })
                     where at.l.FicheiroId == fich.Id
                     group at.m by at.l into g
                     orderby g.Key.NumeroLote
                     select new RelatorioFicheiroLotesDataModel
                     {
                         // Count gives the number of movements in the lot and Sum their total
                         // amount; the category code and description come from the lot's
                         // CategoriaMotivoCobranca.
                         DataLancamento = (DateTime?)g.Key.DataLancamento.Value,
                         MontanteTotal = g.Sum(a => a.Montante),
                         NumeroLote = g.Key.NumeroLote,
                         NumeroRegistos = g.Count(),
                         MotivoCobrancaCodigo = g.Key.CategoriaMotivoCobranca.CodigoCategoriaMovimento,
                         MotivoCobrancaDescricao = g.Key.CategoriaMotivoCobranca.Descricao
                     };
            return values.ToList();
        }
    }
}

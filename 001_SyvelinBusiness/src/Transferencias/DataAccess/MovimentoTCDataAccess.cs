/*
 * Reads, exports, creates and removes MovimentoTC rows through the shared SyvelinDb.Instance
 * context. Obter chooses a query by beneficiary or by payer, and ObterCompleto and ObterRelatorio
 * load a lot's movements together with their currency, state and return code. Reenviar,
 * CriarSalariosPorBeneficiarios and CriarTransferenciasPorBeneficiarios add new movements to the
 * first lot of the given file and then call SaveChanges once. The Eliminar overloads only mark
 * tracked entities for removal and leave saving to the caller, while Exportar writes a movement
 * collection as CSV rows through FileHelpers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Text;
using System.Linq;

using Syvelin.Model.Layout.BaseDados;
using Syvelin.Model.TransferenciasCredito;

using Syvelin.Business.Administracao.DataAccess;

using Syvelin.Model.Resources;
using Syvelin.Business.Transferencias.DataModel;

using FileHelpers;
using Syvelin.Utilities.Extensions;
using Syvelin.Model;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public partial class MovimentoTCDataAccess
    {
        /// <summary>
        /// When benef is non-null, ord is ignored and the beneficiary query is used. Otherwise ord
        /// drives the query. The other filters pass through unchanged either way.
        /// </summary>
        public static IList<MovimentoTC> Obter(Ordenante ord, Beneficiario benef, string filtroReferenciaCredor, EstadoMovimento estadoMovimento, decimal? filtroMontante, bool? filtroInfoSalarios, bool? gerado, DateTime? filtroDataDe, DateTime? filtroDataAte)
        {
            if (benef != null)
                return ObterPorBeneficiario(benef, filtroReferenciaCredor, estadoMovimento, filtroMontante, filtroInfoSalarios, gerado, filtroDataDe, filtroDataAte);
            else
                return ObterPorOrdenante(ord, filtroReferenciaCredor, estadoMovimento, filtroMontante, filtroInfoSalarios, gerado, filtroDataDe, filtroDataAte);
        }

        /// <summary>
        /// listaInput arrives as object and is cast to ICollection&lt;MovimentoTC&gt;. Each
        /// movement needs LoteTC.Ficheiro, Beneficiario, CategoriaMotivoCobranca and Moeda, since
        /// these are dereferenced without checks. EstadoMovimento and CodigoRetorno may be null and
        /// then export as empty strings.
        /// </summary>
        public static void Exportar(TextWriter output, object listaInput)
        {
            var lista = listaInput as ICollection<MovimentoTC>;

            var dadosList = new List<LayoutMovimentosTC>();
            foreach (var item in lista)
            {
                dadosList.Add(new LayoutMovimentosTC
                {
                    ReferenciaFicheiro = item.LoteTC.Ficheiro.ReferenciaCredor,
                    NrLote = item.LoteTC.NumeroLote,
                    NomeBeneficiario = item.Beneficiario.Nome,
                    IBAN = item.CategoriaMotivoCobranca.CodigoCategoriaMovimento == "ACRD" ? item.Beneficiario.IBANaLaCard : item.Beneficiario.IBAN,
                    Montante = item.Montante,
                    Moeda = item.Moeda.IDDV,
                    RefOrdenante = item.ReferenciaUtilizador,
                    DtProcessamento = item.DataLancamento,
                    DtLiquidacao = item.DataLiquidacao,
                    MotivoTransferencia = item.CategoriaMotivoCobranca.CodigoCategoriaMovimento,
                    DtRetorno = item.DataUltimoRetorno,
                    Estado = item.EstadoMovimento != null ? TranslationResourceManager.Instance.GetString(item.EstadoMovimento.Descricao) : "",
                    CodRetorno = item.CodigoRetorno != null ? item.CodigoRetorno.CodRetorno : "",
                });
            }

            var fileHelperEngine = new FileHelperEngine(typeof(LayoutMovimentosTC));
            // The header row comes from the LayoutMovimentosTC type, so the column names follow
            // that layout and not the data being written.
            fileHelperEngine.HeaderText = typeof(LayoutMovimentosTC).GetCsvHeader();
            fileHelperEngine.Encoding = Encoding.UTF8;
            fileHelperEngine.WriteStream(output, (IEnumerable<object>)dadosList);
        }

        /// <summary>
        /// Adds today-dated copies of the given movements to the first lot of ficheiro. Each copy
        /// keeps beneficiary, amount, user reference, category and currency, but not state,
        /// settlement date or return code. ficheiro.Lotes must hold at least one lot, or First
        /// throws.
        /// </summary>
        public static void Reenviar(IList<MovimentoTC> movimentos, FicheiroTC ficheiro, bool modoSalarios)
        {
            var loteTC = ficheiro.Lotes.First();
            // Both categories are fetched once before the loop. Only categoriaACRD.Id is compared,
            // for each movement in salary mode.
            var categoriaACRD = CategoriaMovimentoDataAccess.ObterPorCodigo("ACRD");
            var categoriaSALA = CategoriaMovimentoDataAccess.ObterPorCodigo("SALA");
            
            foreach (var movimento in movimentos)
            {
                if (!modoSalarios)
                {
                    var newMov = new MovimentoTC
                    {
                        Beneficiario = movimento.Beneficiario,
                        Montante = movimento.Montante,
                        DataLancamento = DateTime.Today,
                        ReferenciaUtilizador = movimento.ReferenciaUtilizador,
                        CategoriaMotivoCobranca = movimento.CategoriaMotivoCobranca,
                        Moeda = movimento.Moeda
                    };
                    loteTC.Movimentos.Add(newMov);
                }
                else
                {
                    var newMovSALA = new MovimentoTC
                    {
                        Beneficiario = movimento.Beneficiario,
                        Montante = movimento.Montante,
                        DataLancamento = DateTime.Today,
                        ReferenciaUtilizador = movimento.ReferenciaUtilizador,
                        CategoriaMotivoCobranca = movimento.CategoriaMotivoCobranca,
                        Moeda = movimento.Moeda
                    };
                    // In salary mode, one ACRD input yields two rows. The first is a zero-amount
                    // SALA row in the beneficiary's own currency, which becomes the parent. The
                    // second is the copy, which keeps its ACRD category and amount.
                    if (movimento.CategoriaMotivoCobrancaId == categoriaACRD.Id) // vencimentos aLaCard geram SALA 0.00 e ACRD
                    {
                        var newMovACCR = new MovimentoTC
                        {
                            Beneficiario = movimento.Beneficiario,
                            Montante = 0,
                            DataLancamento = DateTime.Today,
                            ReferenciaUtilizador = movimento.ReferenciaUtilizador,
                            CategoriaMotivoCobranca = categoriaSALA,
                            Moeda = movimento.Beneficiario.Moeda
                        };
                        // The parent link exists only in memory until SaveChanges stores both rows
                        // and their relation.
                        newMovSALA.MovimentoTCPai = newMovACCR;
                        loteTC.Movimentos.Add(newMovACCR);
                    }
                    
                    loteTC.Movimentos.Add(newMovSALA);
                }
            }
            // One SaveChanges persists every movement added in the loop together.
            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// For each beneficiary, adds a SALA movement with MontanteVencimento, or 0 when that is
        /// null. For a beneficiary with ALaCard set, also adds an ACRD child in EUR. Example:
        /// MontanteVencimento 1000, MontanteaLaCard 150 and ALaCard true give a SALA row of 1000 as
        /// parent and an ACRD row of 150 EUR as its child.
        /// </summary>
        public static void CriarSalariosPorBeneficiarios(Ordenante ec, IList<BeneficiarioPesquisaDataModel> Beneficiarios, FicheiroTC ficheiro, string referenciaUtilizador)
        {
            var ficheiroDummy = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ec);

            var loteTC = ficheiro.Lotes.First();
            var moedaEUR = MoedaDataAccess.ObterPorCodigo("EUR");
            var categoriaACRD = CategoriaMovimentoDataAccess.ObterPorCodigo("ACRD");
            var categoriaSALA = CategoriaMovimentoDataAccess.ObterPorCodigo("SALA");
            // All currencies are keyed by IDDV, so a beneficiary's currency code resolves without
            // a query per row. An empty code leaves Moeda null, a code missing from the table
            // throws KeyNotFoundException, and duplicate IDDV values make ToDictionary throw.
            var credits = SyvelinDb.Instance.Moedas.ToDictionary(m => m.IDDV);

            foreach (var beneficiario in Beneficiarios)
            {
                // Create does not attach the entity. It is reached through the lot's Movimentos
                // collection when changes are detected.
                var newMovSALA = SyvelinDb.Instance.MovimentosTC.Create();
                // The foreign key is set directly because the input is a search data model, not a
                // Beneficiario entity.
                newMovSALA.BeneficiarioId = beneficiario.Id;
                newMovSALA.ReferenciaUtilizador = referenciaUtilizador;
                newMovSALA.Moeda = string.IsNullOrEmpty(beneficiario.Moeda) ? null : credits[beneficiario.Moeda];
                newMovSALA.CategoriaMotivoCobranca = categoriaSALA;
                newMovSALA.Montante = beneficiario.MontanteVencimento ?? 0;
                newMovSALA.DataLancamento = DateTime.Today;

                loteTC.Movimentos.Add(newMovSALA);

                if (beneficiario.ALaCard)
                {
                    var newMovACRD = SyvelinDb.Instance.MovimentosTC.Create();
                    // Setting the SALA row as parent makes the ACRD row depend on it, so both rows
                    // are saved in the same SaveChanges.
                    newMovACRD.MovimentoTCPai = newMovSALA;
                    newMovACRD.BeneficiarioId = beneficiario.Id;
                    newMovACRD.ReferenciaUtilizador = referenciaUtilizador;
                    newMovACRD.Moeda = moedaEUR;
                    newMovACRD.CategoriaMotivoCobranca = categoriaACRD;
                    newMovACRD.Montante = beneficiario.MontanteaLaCard ?? 0;
                    newMovACRD.DataLancamento = DateTime.Today;
                    loteTC.Movimentos.Add(newMovACRD);
                }
            }

            // A failed save is rethrown to the caller. The added movements stay in the shared
            // context's change tracker.
            try
            {
                SyvelinDb.Instance.SaveChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Works like the salary builder, but creates exactly one movement per beneficiary, with
        /// category OTHR and MontanteTransferencia, or 0 when that is null. No child movements are
        /// made.
        /// </summary>
        public static void CriarTransferenciasPorBeneficiarios(Ordenante ec, IList<BeneficiarioPesquisaDataModel> Beneficiarios, FicheiroTC ficheiro, string referenciaUtilizador)
        {
            var ficheiroConstrucao = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ec);

            var loteTC = ficheiro.Lotes.First();
            var categoria = CategoriaMovimentoDataAccess.ObterPorCodigo("OTHR");
            var credits = SyvelinDb.Instance.Moedas.ToDictionary(m => m.IDDV);

            foreach (var beneficiario in Beneficiarios)
            {
                var newMov = SyvelinDb.Instance.MovimentosTC.Create();
                newMov.BeneficiarioId = beneficiario.Id;
                newMov.ReferenciaUtilizador = referenciaUtilizador;
                newMov.Moeda = string.IsNullOrEmpty(beneficiario.Moeda) ? null : credits[beneficiario.Moeda];
                newMov.CategoriaMotivoCobranca = categoria;
                newMov.Montante = beneficiario.MontanteTransferencia ?? 0;
                newMov.DataLancamento = DateTime.Today;
                
                loteTC.Movimentos.Add(newMov);
            }
            try
            {
                SyvelinDb.Instance.SaveChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Filters by lot, and by estadoMovimento.Id when a state is given. Passing null returns
        /// every movement in the lot. Projecting Moeda, CodigoRetorno and EstadoMovimento next to
        /// the entity loads them in the same query, and relationship fix-up attaches them to each
        /// movement before the anonymous wrapper is dropped.
        /// </summary>
        public static IList<MovimentoTC> ObterCompleto(LoteTC lote, EstadoMovimento estadoMovimento)
        {
            // The flag and the id are computed outside the query so the expression compares plain
            // values. When the flag is false the OR short-circuits, so the 0 never filters
            // anything.
            var filtrarEstado = estadoMovimento != null;
            var filtroEstadoMovimento = filtrarEstado ? estadoMovimento.Id : 0;
            return (from m in SyvelinDb.Instance.MovimentosTC
                    where (m.LoteTCId == lote.Id) &&
                            (!filtrarEstado || m.EstadoMovimentoId == filtroEstadoMovimento)
                    select new { Movimento = m, m.Moeda, m.CodigoRetorno, m.EstadoMovimento })
                        .AsEnumerable().Select(m => m.Movimento).ToList();
        }

        /// <summary>
        /// Loads related data the same way as ObterCompleto, but with no state filter.
        /// </summary>
        public static IList<MovimentoTC> ObterRelatorio(LoteTC lote)
        {
            return (from m in SyvelinDb.Instance.MovimentosTC
                    where (m.LoteTCId == lote.Id)
                    select new { Movimento = m, m.Moeda, m.EstadoMovimento, m.CodigoRetorno })
                        .AsEnumerable().Select(m => m.Movimento).ToList();
        }

        /// <summary>
        /// Marks the movement for removal only when the context tracks it. Untracked movements are
        /// ignored without error, and nothing is saved here.
        /// </summary>
        internal static void Eliminar(MovimentoTC MovimentoTC)
        {
            var entry = SyvelinDb.Instance.ChangeTracker.Entries<MovimentoTC>().Where(m => m.Entity == MovimentoTC).SingleOrDefault();
            if (entry != null && entry.State != EntityState.Detached)
            {
                SyvelinDb.Instance.MovimentosTC.Remove(MovimentoTC);
            }
        }

        /// <summary>
        /// Marks the MovimentoTC behind Movimento1 and Movimento2 of each aggregate as Deleted when
        /// the context tracks it. Either side may be null, and the caller must save.
        /// </summary>
        internal static void Eliminar(ObservableCollection<MovimentoTCAgregadoDataModel> movimentos)
        {
            // Tracked entries are indexed by entity once, so each lookup in the loop avoids
            // rescanning the change tracker.
            var entryDict = SyvelinDb.Instance.ChangeTracker.Entries<MovimentoTC>().ToDictionary(k => k.Entity);
            foreach (var movAgregado in movimentos)
            {
                DbEntityEntry<MovimentoTC> entry;
                if (movAgregado.Movimento1 != null && entryDict.TryGetValue(movAgregado.Movimento1.MovimentoTC, out entry))
                {
                    if (entry.State != EntityState.Detached)
                    {
                        entry.State = EntityState.Deleted;
                    }
                }
                if (movAgregado.Movimento2 != null && entryDict.TryGetValue(movAgregado.Movimento2.MovimentoTC, out entry))
                {
                    if (entry.State != EntityState.Detached)
                    {
                        entry.State = EntityState.Deleted;
                    }
                }
            }
        }
    }
}

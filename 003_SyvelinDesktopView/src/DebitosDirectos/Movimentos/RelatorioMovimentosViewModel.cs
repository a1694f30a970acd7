/*
 * Builds the data for a movements report from the file and batch currently held in ApplicationBag.
 * Inicializar reads both entries and copies their fields into report data models. It then queries
 * the batch's movements and turns each into a report line, while tracking the latest return date
 * and the total amount, which it writes back onto the file and batch models. Printing is
 * delegated: ImprimirCommand runs Imprimir, which only invokes the ImprimirRelatorio action when
 * the view has set one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Resources;
using Enumerable = System.Linq.Enumerable;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    public class RelatorioMovimentosViewModel : AbstractViewModel
    {
        private RelatoriosMovimentosFicheiroDataModel ficheiro;
        private RelatoriosMovimentosLotesDataModel lote;
        private List<RelatoriosMovimentosMovimentosDataModel> movimentos;
        private DelegateCommand imprimirCommand;

        public RelatoriosMovimentosFicheiroDataModel Ficheiro
        {
            get
            { return ficheiro; }
            set
            {
                if (ficheiro == value)
                    return;

                ficheiro = value;
                OnPropertyChanged();
            }
        }
        public RelatoriosMovimentosLotesDataModel Lote
        {
            get
            { return lote; }
            set
            {
                if (lote == value)
                    return;

                lote = value;
                OnPropertyChanged();
            }
        }
        public List<RelatoriosMovimentosMovimentosDataModel> Movimentos
        {
            get
            { return movimentos; }
            set
            {
                if (movimentos == value)
                    return;

                movimentos = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigned by the view; while it is null, the print command does nothing.
        /// </summary>
        public Action ImprimirRelatorio { get; set; }
        public System.Windows.Input.ICommand ImprimirCommand
        {
            get { return imprimirCommand; }
        }

        public RelatorioMovimentosViewModel()
        {
            imprimirCommand = new DelegateCommand(Imprimir);
        }

        protected void Imprimir()
        {
            if (ImprimirRelatorio != null)
                ImprimirRelatorio();
        }

        public override void Inicializar()
        {
            // Stays null until a movement supplies a return date, and ends as the latest non-null
            // DtUltRetorno, or null when no movement has one.
            DateTime? ultimoRetorno = null;
            decimal montanteTotal = 0;

            // Actualizar estado
            BusyManager.SetBusyState();

            // Obtem os pagamentos
            FicheiroDD f = ApplicationBag.Instance.GetBag<FicheiroDD>("DDFicheiro");
            EntidadeCredora ent = ContextoAplicacao.Instance.EntidadeCredora;
            // The fields are assigned directly, so the setters' OnPropertyChanged is not raised
            // for Ficheiro, Lote or Movimentos here. Optional related objects such as the return
            // code fall back to string.Empty when null.
            ficheiro = new RelatoriosMovimentosFicheiroDataModel
            {
                DataEnvio = f.DataEnvio,
                EstadoFicheiro = f.CodigoRetorno != null ? f.CodigoRetorno.CodRetorno : string.Empty,
                RefCliente = f.ReferenciaCredor,
                RefFicheiro = f.ReferenciaFicheiro,
            };

            LoteDD l = ApplicationBag.Instance.GetBag<LoteDD>("DDLote");
            // TotalRegistos counts the batch's own Movimentos collection, while MontanteTotal
            // below sums the rows returned by ObterRelatorio.
            lote = new RelatoriosMovimentosLotesDataModel
            {
                CodCategMotCbr = l.CategoriaMotivoCobranca != null ? l.CategoriaMotivoCobranca.CodigoCategoriaMovimento : string.Empty,
                DtLiquidacao = l.DataLancamento,
                NumeroLote = l.NumeroLote,
                SituacaoLote = l.CodigoRetorno != null ? l.CodigoRetorno.CodRetorno : string.Empty,
                TipoMovimentoCobranca = l.TipoMovimentoCobranca != null ? TranslationResourceManager.Instance.GetString(l.TipoMovimentoCobranca.Descricao) : string.Empty,
                TotalRegistos = l.Movimentos.Count
            };

            //Movimentos
            movimentos = new List<RelatoriosMovimentosMovimentosDataModel>();
            // Each returned movement becomes one report line. MandatoVersao is read without a null
            // check, so every movement needs one.
            var analise = MovimentoDDDataAccess.ObterRelatorio(l);
            foreach (MovimentoDD m in analise)
            {
                var movLinha = new RelatoriosMovimentosMovimentosDataModel
                {
                    CodRetorno = m.CodigoRetorno != null ? m.CodigoRetorno.CodRetorno : string.Empty,
                    DtLiquidacao = m.DataLiquidacao,
                    DtProcessamento = m.DataLancamento,
                    DtUltRetorno = m.DataUltimoRetorno,
                    EstadoMovimento = m.EstadoMovimento != null ? TranslationResourceManager.Instance.GetString(m.EstadoMovimento.Descricao) : string.Empty,
                    IBANDevedor = m.MandatoVersao.IBANDevedor,
                    Montante = m.Montante,
                    NomeCliente = m.MandatoVersao.NomeCliente,
                    NumeroMandato = m.MandatoVersao.NumeroMandato,
                    RefMovimento = m.ReferenciaMovimento,
                };

                movimentos.Add(movLinha);

                // Keeps the latest date. For return days null, 5, 2, null, ultimoRetorno goes
                // null, then 5; day 2 and the last null do not replace it. A leading null leaves
                // it without a value, so the next dated line still sets it.
                if (!ultimoRetorno.HasValue || (movLinha.DtUltRetorno.HasValue && ultimoRetorno.Value < movLinha.DtUltRetorno.Value))
                    ultimoRetorno = movLinha.DtUltRetorno;
                montanteTotal += movLinha.Montante;
            }

            // The same latest date goes on both the file and the batch. montanteTotal stays 0 when
            // no movements were returned.
            ficheiro.DtUltRetorno = ultimoRetorno;
            lote.DtUltRetorno = ultimoRetorno;
            lote.MontanteTotal = montanteTotal;

            // Called only after ficheiro, lote and movimentos are all populated.
            base.Inicializar();
        }
    }
}

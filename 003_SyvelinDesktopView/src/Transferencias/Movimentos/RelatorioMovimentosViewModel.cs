/*
 * Builds the data for a movements report of a single transfer file and lot. Inicializar reads the
 * file and the lot from the ApplicationBag ("TRFicheiro", "TRLote"), loads the lot's movements
 * through MovimentoTCDataAccess, maps each one into a report row and, along the way, computes the
 * total amount and the latest return date. These values are written to the file and lot headers
 * after the loop. Printing is delegated to an ImprimirRelatorio action supplied from outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// The file, lot and movements properties are filled by Inicializar and are not loaded anywhere
    /// else in this class.
    /// </summary>
    public class RelatorioMovimentosViewModel : AbstractViewModel
    {
        /// <summary>
        /// Ficheiro do relatório
        /// </summary>
        private RelatoriosMovimentosFicheiroDataModel ficheiro;

        /// <summary>
        /// Lote do relatório
        /// </summary>
        private RelatoriosMovimentosLotesDataModel lote;

        /// <summary>
        /// Movimentos do lote
        /// </summary>
        private List<RelatoriosMovimentosMovimentosDataModel> movimentos;

        /// <summary>
        /// Comando que imprime o relatório
        /// </summary>
        private DelegateCommand imprimirCommand;

        public RelatoriosMovimentosFicheiroDataModel Ficheiro
        {
            get
            {
                return ficheiro;
            }

            set
            {
                // The check compares references; assigning the same object again raises no change
                // notification.
                if (this.ficheiro == value)
                {
                    return;
                }

                this.ficheiro = value;
                this.OnPropertyChanged();
            }
        }

        public RelatoriosMovimentosLotesDataModel Lote
        {
            get
            {
                return lote;
            }

            set
            {
                if (this.lote == value)
                {
                    return;
                }

                this.lote = value;
                this.OnPropertyChanged();
            }
        }

        public List<RelatoriosMovimentosMovimentosDataModel> Movimentos
        {
            get
            {
                return movimentos;
            }

            set
            {
                if (this.movimentos == value)
                {
                    return;
                }

                this.movimentos = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Supplied by the view; when null, the print command does nothing.
        /// </summary>
        public Action ImprimirRelatorio { get; set; }

        public ICommand ImprimirCommand
        {
            get
            {
                return this.imprimirCommand;
            }
        }

        public RelatorioMovimentosViewModel()
            :base()
        {
            // The command has no CanExecute predicate, so it is always enabled.
            this.imprimirCommand = new DelegateCommand(this.Imprimir);
        }

        protected void Imprimir()
        {
            if (this.ImprimirRelatorio != null)
            {
                this.ImprimirRelatorio();
            }
        }

        public override void Inicializar()
        {
            // Stays null until a movement provides a return date; the total starts at zero and
            // grows inside the loop.
            DateTime? dtUltimoRetorno = null;
            Decimal montanteTotal = (decimal) 0;

            BusyManager.SetBusyState();

            FicheiroTC modelFicheiro = ApplicationBag.Instance.GetBag<FicheiroTC>("TRFicheiro");
            Ordenante ordenante = ContextoAplicacao.Instance.Ordenante;

            // The backing fields are set directly, so no PropertyChanged is raised here for
            // Ficheiro, Lote or Movimentos. A missing return code becomes an empty string.
            this.ficheiro = new RelatoriosMovimentosFicheiroDataModel
                {
                    DataEnvio = modelFicheiro.DataEnvio,
                    EstadoFicheiro = modelFicheiro.CodigoRetorno != null ? modelFicheiro.CodigoRetorno.CodRetorno : string.Empty,
                    RefCliente = modelFicheiro.ReferenciaCredor,
                    RefFicheiro = modelFicheiro.ReferenciaFicheiro
                };

            LoteTC modelLote = ApplicationBag.Instance.GetBag<LoteTC>("TRLote");

            // TotalRegistos counts modelLote.Movimentos, while the rows below come from
            // ObterRelatorio, so these two figures are taken from different sources.
            this.lote = new RelatoriosMovimentosLotesDataModel
                {
                    NumeroLote = modelLote.NumeroLote,
                    CodCategMotCbr = (modelLote.CategoriaMovimento != null ? modelLote.CategoriaMovimento.CodigoCategoriaMovimento : string.Empty),
                    TotalRegistos = modelLote.Movimentos.Count,
                    DtLiquidacao = modelLote.DataLancamento,
                    Moeda = (modelLote.Moeda != null ? modelLote.Moeda.IDDV : string.Empty),
                    Urgencia = modelLote.Urgente,
                    SituacaoLote = (modelLote.CodigoRetorno != null ? modelLote.CodigoRetorno.CodRetorno : string.Empty)
                };

            this.movimentos = new List<RelatoriosMovimentosMovimentosDataModel>();

            IList<MovimentoTC> movimentosLote = Syvelin.Business.Transferencias.DataAccess.MovimentoTCDataAccess.ObterRelatorio(modelLote);
            RelatoriosMovimentosMovimentosDataModel movimento;

            foreach (MovimentoTC mov in movimentosLote)
            {
                movimento = new RelatoriosMovimentosMovimentosDataModel();
                // For lots in category "ACRD" the debtor IBAN is taken from IBANaLaCard; for every
                // other category, or when there is no category, it is taken from IBAN.
                if (modelLote.CategoriaMovimento != null && modelLote.CategoriaMovimento.CodigoCategoriaMovimento == "ACRD")
                    movimento.IBANDevedor = mov.Beneficiario.IBANaLaCard;
                else
                    movimento.IBANDevedor = mov.Beneficiario.IBAN;
                movimento.CodRetorno = (mov.CodigoRetorno != null ? mov.CodigoRetorno.CodRetorno : string.Empty);
                movimento.DtLiquidacao = mov.DataLiquidacao;
                movimento.DtProcessamento = mov.DataLancamento;
                movimento.DtUltRetorno = mov.DataUltimoRetorno;
                // The state description is used as a key into the translation resources, so the
                // report shows the translated text.
                movimento.EstadoMovimento = (mov.EstadoMovimento != null ? Model.Resources.TranslationResourceManager.Instance.GetString(mov.EstadoMovimento.Descricao) : string.Empty);
                movimento.Montante = mov.Montante;
                movimento.NomeCliente = mov.Beneficiario.Nome;
                movimento.NumeroMandato = mov.Beneficiario.Referencia;
                movimento.Moeda = (mov.Moeda != null ? mov.Moeda.IDDV : string.Empty);
                movimento.RefMovimento = mov.ReferenciaMovimento;
                this.movimentos.Add(movimento);

                // Keeps the latest return date. Example: with values null, day 5 and day 2, the
                // first leaves it null, day 5 is taken because none is held yet, and day 2 is
                // ignored, giving day 5.
                if (!dtUltimoRetorno.HasValue || (movimento.DtUltRetorno.HasValue && dtUltimoRetorno.Value < movimento.DtUltRetorno.Value))
                    dtUltimoRetorno = movimento.DtUltRetorno;
                // The total sums every movement's amount, whatever its return code or state.
                montanteTotal += movimento.Montante;
            }

            // The same latest return date is copied to both the file header and the lot header;
            // with no movements it stays null and the total stays zero.
            this.ficheiro.DtUltRetorno = dtUltimoRetorno;
            this.lote.DtUltRetorno = dtUltimoRetorno;
            this.lote.MontanteTotal = montanteTotal;

            // The base initialization runs last, after all report data has been built.
            base.Inicializar();
        }

    }
}

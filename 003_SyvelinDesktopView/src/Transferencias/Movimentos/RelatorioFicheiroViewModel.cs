/*
 * View model for a file report. Inicializar builds the summary header from the FicheiroTC in the
 * "TRFicheiro" bag entry and from the context's Ordenante. It then loads per-lot lines, translates
 * each line's description, and totals records and amounts into the summary. Printing is delegated
 * to the ImprimirRelatorio action that the view supplies.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Syvelin.Business.Relatorios;
using Syvelin.Utilities;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Model.Resources;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    public class RelatorioFicheiroViewModel : AbstractViewModel
    {
        #region Campos
        private RelatorioFicheiroResumoDataModel contexto;
        private List<RelatorioFicheiroLotesDataModel> lotes;
        private DelegateCommand imprimirCommand;
        #endregion Fim Campos

        #region Propriedades
        public RelatorioFicheiroResumoDataModel Contexto
        {
            get { return this.contexto; }
            set
            {
                if (this.contexto == value)
                    return;

                this.contexto = value;

                this.OnPropertyChanged(() => this.Contexto);
            }
        }

        public List<RelatorioFicheiroLotesDataModel> Lotes
        {
            get { return this.lotes; }
            set
            {
                if (this.lotes == value)
                    return;

                this.lotes = value;

                this.OnPropertyChanged(() => this.Lotes);
            }
        }
        /// <summary>
        /// Set by the view; Imprimir does nothing while it is null.
        /// </summary>
        public Action ImprimirRelatorio { get; set; }
        #endregion Fim Propriedades

        #region Comandos

        public System.Windows.Input.ICommand ImprimirCommand
        {
            get { return imprimirCommand; }
        }

        #endregion Fim Comandos

        #region Construtor
        public RelatorioFicheiroViewModel()
        {
            // No CanExecute predicate, so printing is always enabled.
            this.imprimirCommand = new DelegateCommand(Imprimir);
        } 
        #endregion Fim Construtor

        protected void Imprimir()
        {
            if (ImprimirRelatorio != null)
                ImprimirRelatorio();
        }

        public override void Inicializar()
        {
            BusyManager.SetBusyState();

            // Requires the bag entry to hold a file whose DataEnvio has a value, and the context
            // to hold an Ordenante with a Banco.
            var ficheiro = ApplicationBag.Instance.GetBag<FicheiroTC>("TRFicheiro");
            var ordenante = ContextoAplicacao.Instance.Ordenante;

            // Fields without a source are set to empty strings. Null address lines become empty
            // and are trimmed, so "  A  " becomes "A". NumeroLotes counts ficheiro.Lotes, not the
            // report lines loaded below.
            this.Contexto = new RelatorioFicheiroResumoDataModel()
            {
                DataFicheiro         = ficheiro.DataEnvio.Value,
                NomeEntidade         = string.Empty,
                Iban                 = ordenante.IBANCliente,
                NomeBanco            = ordenante.Banco.DescricaoBanco,
                NomeCliente          = ordenante.Nome,
                MoradaEmpresa        = (ordenante.Morada1 ?? "").Trim(),
                Morada2Empresa       = (ordenante.Morada2 ?? "").Trim(),
                NomeEmpresa          = ordenante.Nome,
                ReferenciaFicheiro   = ficheiro.ReferenciaFicheiro,
                TelefoneEmpresa      = "",
                NumeroLotes = ficheiro.Lotes.Count
            };

            // Totals start at zero, so with no report lines the summary shows 0 records and a 0.0
            // amount.
            int numRegistos = 0;
            decimal montanteTotal = 0.0M;

            this.Lotes = FicheiroTCDataAccess.ObtemRelatorio(ficheiro);
            foreach (var linha in this.Lotes)
            {
                // The stored description is used as a resource key and is replaced in place by its
                // translated text.
                linha.MotivoCobrancaDescricao = TranslationResourceManager.Instance.GetString(linha.MotivoCobrancaDescricao);
                // Example: lines with 3 and 5 records and amounts 100.00 and 50.50 give
                // NumeroRegistos 8 and MontanteTotal 150.50.
                numRegistos += linha.NumeroRegistos;
                montanteTotal += linha.MontanteTotal;
            };

            // Totals are written onto the already assigned Contexto object, so this view model's
            // Contexto notification is not raised again.
            this.Contexto.MontanteTotal = montanteTotal;
            this.Contexto.NumeroRegistos = numRegistos;

            // Base initialization runs last, after the header and lines are in place.
            base.Inicializar();
        }    
    }
}

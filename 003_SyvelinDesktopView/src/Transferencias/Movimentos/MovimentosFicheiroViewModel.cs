/*
 * Lists the working entity's generated files for the current mode, then the batches of the chosen
 * file, then the movements of the chosen batch, and holds the two report commands. Each level is
 * reloaded from the property-change handler. A new file list clears the file selection, which
 * reloads the batches and clears the batch selection, which in turn reloads the movements, and
 * replacing those recomputes the totals. The setters notify only on a real change, so clearing a
 * selection that is already null starts no reload below it. The print methods put the selected
 * batch's file, and for movements the batch too, in ApplicationBag before calling the view's
 * navigation delegate.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Browses the generated transfer or salary files of the working ordering entity. Selecting a
    /// file reloads its batches, and selecting a batch reloads that batch's movements.
    /// </summary>
    internal class MovimentosFicheiroViewModel : MovimentosConsultaViewModel
    {
        ObservableCollection<FicheiroTCDataModel> ficheiros;
        ObservableCollection<LoteTCDataModel> lotes;
        FicheiroTCDataModel ficheiroSelecionado;
        LoteTCDataModel loteSelecionado;
        /// <summary>
        /// These are held as DelegateCommand rather than ICommand so that RaiseCanExecuteChanged
        /// can be called when the batch selection changes.
        /// </summary>
        DelegateCommand relatorioFicheiroCommand;
        DelegateCommand relatorioMovimentosCommand;

        public ObservableCollection<FicheiroTCDataModel> Ficheiros
        {
            get { return ficheiros; }
            set
            {
                if (ficheiros == value) return;
                ficheiros = value;
                OnPropertyChanged(() => Ficheiros);
            }
        }

        public ObservableCollection<LoteTCDataModel> Lotes
        {
            get { return lotes; }
            set
            {
                if (lotes == value) return;
                lotes = value;
                OnPropertyChanged(() => Lotes);
            }
        }

        public FicheiroTCDataModel FicheiroSelecionado
        {
            get { return ficheiroSelecionado; }
            set
            {
                // Assigning the current file again, or null when none is selected, raises no
                // notification and so reloads no batches.
                if (ficheiroSelecionado == value) return;
                ficheiroSelecionado = value;
                OnPropertyChanged(() => FicheiroSelecionado);
            }
        }

        public LoteTCDataModel LoteSelecionado
        {
            get { return loteSelecionado; }
            set
            {
                if (loteSelecionado == value) return;
                loteSelecionado = value;
                OnPropertyChanged(() => LoteSelecionado);
            }
        }

        public ICommand RelatorioFicheiroCommand
        {
            get { return relatorioFicheiroCommand; }
        }

        public ICommand RelatorioMovimentosCommand
        {
            get { return relatorioMovimentosCommand; }
        }

        /// <summary>
        /// Set by the view; while null, the print methods only fill ApplicationBag.
        /// </summary>
        public Action NavegarImpressaoRelatorio { get; set; }
        public Action NavegarImpressaoMovimentos { get; set; }

        public MovimentosFicheiroViewModel()
        {
            // Both commands share PodeImprimir, so both are enabled exactly while a batch is
            // selected.
            relatorioFicheiroCommand = new DelegateCommand(ImprimirRelatorio, PodeImprimir);
            relatorioMovimentosCommand = new DelegateCommand(ImprimirMovimentos, PodeImprimir);
        }

        /// <summary>
        /// Changes cascade: a date filter reloads the files, a file selection reloads the batches,
        /// and a batch selection or state filter reloads the movements.
        /// </summary>
        protected override void MovimentosConsultaViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => FiltroDataDe)
                || e.PropertyName == Member.NameOf(() => FiltroDataAte))
            {
                // A change to either date bound reloads the files, which then clears the file
                // selection.
                Filtrar();
            }

            if (e.PropertyName == Member.NameOf(() => FiltroEstadoMovimento)
                || e.PropertyName == Member.NameOf(() => LoteSelecionado))
            {
                FiltrarMovimentos();
            }

            if (e.PropertyName == Member.NameOf(() => LoteSelecionado))
            {
                // PodeImprimir reads LoteSelecionado, so the buttons must be told to re-query it.
                // The null checks guard against notifications that may arrive before the
                // constructor body has created the commands.
                if (relatorioFicheiroCommand != null) relatorioFicheiroCommand.RaiseCanExecuteChanged();
                if (relatorioMovimentosCommand != null) relatorioMovimentosCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == Member.NameOf(() => MovimentosSeleccionados))
            {
                if (exportarMovimentosCommand != null) exportarMovimentosCommand.RaiseCanExecuteChanged();
                if (reenviarMovimentosCommand != null) reenviarMovimentosCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == Member.NameOf(() => Movimentos))
            {
                // Only replacing the whole Movimentos collection lands here; changes inside a
                // collection go to Movimentos_CollectionChanged, attached in FiltrarMovimentos.
                CalculaTotais();
            }

            if (e.PropertyName == Member.NameOf(() => FicheiroSelecionado))
            {
                FiltrarLotes();
            }
        }

        /// <summary>
        /// Hands the selected batch's file to the report screen under "TRFicheiro".
        /// </summary>
        public void ImprimirRelatorio()
        {
            BusyManager.SetBusyState();

            // This dereferences LoteSelecionado, so a direct caller must check PodeImprimir first.
            // The file stored is the batch's own Ficheiro, not FicheiroSelecionado.
            ApplicationBag.Instance.SetBag<FicheiroTC>(TransferenciasChaves.FicheiroEdicao, LoteSelecionado.Ficheiro);
            if (NavegarImpressaoRelatorio != null)
                NavegarImpressaoRelatorio();
        }

        /// <summary>
        /// Same as ImprimirRelatorio, and the batch goes under "TRLote" for the movements report.
        /// </summary>
        public void ImprimirMovimentos()
        {
            BusyManager.SetBusyState();

            ApplicationBag.Instance.SetBag<FicheiroTC>(TransferenciasChaves.FicheiroEdicao, LoteSelecionado.Ficheiro);
            ApplicationBag.Instance.SetBag<LoteTC>(TransferenciasChaves.LoteEdicao, LoteSelecionado.LoteTC);
            if (NavegarImpressaoMovimentos != null)
                NavegarImpressaoMovimentos();
        }

        public bool PodeImprimir()
        {
            return LoteSelecionado != null;
        }

        /// <summary>
        /// Each load yields a new collection, so the handler is attached to that instance; the
        /// empty collection used when no batch is selected gets none.
        /// </summary>
        void FiltrarMovimentos()
        {
            if (LoteSelecionado != null)
            {
                Movimentos = MovimentoTCDataAccess.ObterCompleto(LoteSelecionado.LoteTC, FiltroEstadoMovimento).ToObservableCollection();
                Movimentos.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Movimentos_CollectionChanged);
            }
            else
            {
                Movimentos = new ObservableCollection<MovimentoTC>();
            }
        }

        void FiltrarLotes()
        {
            // Cleared first so that its notification empties the movements and disables printing
            // before another file's batches arrive. A batch from the previous file therefore never
            // stays selected.
            LoteSelecionado = null;
            if (FicheiroSelecionado != null)
                Lotes = FicheiroTCDataAccess.ObterLotes(FicheiroSelecionado.FicheiroTC).ToObservableCollection();
            else
                Lotes = new ObservableCollection<LoteTCDataModel>();
        }

        /// <summary>
        /// Generated files of the working ordering entity, of the current mode (salaries or
        /// transfers), sent within FiltroDataDe to FiltroDataAte (the whole last day included),
        /// newest first.
        /// </summary>
        protected override void Filtrar()
        {
            var ordenante = ContextoAplicacao.Instance.Ordenante;
            // With no working ordering entity, the file list is simply emptied.
            if (ordenante == null)
            {
                Ficheiros = new ObservableCollection<FicheiroTCDataModel>();
                return;
            }

            // The lower bound is compared as given, time of day included, while the upper bound is
            // widened to cover a whole day.
            DateTime? dataDe = FiltroDataDe;
            // For example, an end filter at 10:00 on day D becomes the midnight that opens D+1,
            // and the strict < comparison lets a file sent at 23:59 on D through.
            DateTime? dataAtePlusOne = FiltroDataAte.HasValue ? FiltroDataAte.Value.Date.AddDays(1) : (DateTime?)null;

            // Only generated files are listed, and InfoSalarios must match the mode: salary files
            // appear only in salary mode, and transfer files only otherwise.
            var values = from f in ordenante.Ficheiros
                         where f.Gerado && f.InfoSalarios == ModoSalarios
                               && (!dataDe.HasValue || f.DataEnvio >= dataDe)
                               && (!dataAtePlusOne.HasValue || f.DataEnvio < dataAtePlusOne)
                         orderby f.DataEnvio descending
                         // Only the header is needed here: the editing constructor would also
                         // build the file's movement lines.
                         select new FicheiroTCDataModel
                         {
                             FicheiroTC = f,
                             DataUltimoRetorno = f.Lotes.SelectMany(l => l.Movimentos).Max(m => m.DataUltimoRetorno)
                         };

            Ficheiros = values.ToObservableCollection();
            // Cleared after the list changes so that no file outside the new list stays selected;
            // if a file was selected, this reloads the batches.
            FicheiroSelecionado = null;
        }
    }
}

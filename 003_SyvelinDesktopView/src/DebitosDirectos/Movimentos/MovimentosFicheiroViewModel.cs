/*
 * Drills down from direct-debit files to their batches, and from a batch to its movements, for the
 * application's current creditor entity. Changes to the inherited filter fields reload the file
 * list. Choosing a file reloads its batches. Choosing a batch, or changing the status filter,
 * reloads the movements, and choosing a batch also refreshes both report commands. Each report
 * command stores the selected batch's file in ApplicationBag before calling a navigation delegate
 * set by the view, and the movements report also stores the batch.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    internal class MovimentosFicheiroViewModel : MovimentosConsultaViewModel
    {
        ObservableCollection<FicheiroDDDataModel> ficheiros;
        ObservableCollection<LoteDDDataModel> lotes;
        FicheiroDDDataModel ficheiroSelecionado;
        LoteDDDataModel loteSelecionado;
        DelegateCommand relatorioFicheiroCommand;
        DelegateCommand relatorioMovimentosCommand;

        public ObservableCollection<FicheiroDDDataModel> Ficheiros
        {
            get { return ficheiros; }
            set
            {
                if (ficheiros == value) return;
                ficheiros = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<LoteDDDataModel> Lotes
        {
            get { return lotes; }
            set
            {
                if (lotes == value) return;
                lotes = value;
                OnPropertyChanged();
            }
        }
        public FicheiroDDDataModel FicheiroSelecionado
        {
            get { return ficheiroSelecionado; }
            set
            {
                if (ficheiroSelecionado == value) return;
                ficheiroSelecionado = value;
                OnPropertyChanged();
            }
        }

        public LoteDDDataModel LoteSelecionado
        {
            get { return loteSelecionado; }
            set
            {
                if (loteSelecionado == value) return;
                loteSelecionado = value;
                OnPropertyChanged();
            }
        }

        public override void Inicializar()
        {
            base.Inicializar();
        }

        /// <summary>
        /// This override does not call the base version, so every reaction this screen needs is
        /// listed here.
        /// </summary>
        protected override void MovimentosConsultaViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => FiltroMandato)
                || e.PropertyName == Member.NameOf(() => FiltroDataDe)
                || e.PropertyName == Member.NameOf(() => FiltroDataAte))
            {
                // Filtrar here ignores FiltroMandato, yet a change to it still reloads the file
                // list.
                Filtrar();
            }

            if (e.PropertyName == Member.NameOf(() => FiltroEstadoMovimento))
            {
                // Only the current batch's movements are reloaded. The file and batch lists stay
                // as they are.
                FiltrarMovimentos();
            }

            if (e.PropertyName == Member.NameOf(() => MovimentosSeleccionados))
            {
                if (exportarMovimentosCommand != null)
                    exportarMovimentosCommand.RaiseCanExecuteChanged();
                if (reenviarMovimentosCommand != null)
                    reenviarMovimentosCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == Member.NameOf(() => Movimentos))
            {
                // Totals are recomputed only when a new Movimentos collection is assigned.
                CalculaTotais();
            }

            if (e.PropertyName == Member.NameOf(() => LoteSelecionado))
            {
                FiltrarMovimentos();
                // Both reports need a selected batch.
                if (relatorioFicheiroCommand != null)
                    relatorioFicheiroCommand.RaiseCanExecuteChanged();
                if (relatorioMovimentosCommand != null)
                    relatorioMovimentosCommand.RaiseCanExecuteChanged();
            }

            if (e.PropertyName == Member.NameOf(() => FicheiroSelecionado))
            {
                // Selecting a file, or clearing the selection, replaces Lotes with a new
                // collection.
                FiltrarLotes();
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

        public MovimentosFicheiroViewModel()
        {
            // Both commands share PodeImprimir, so each is enabled only while a batch is selected.
            relatorioFicheiroCommand = new DelegateCommand(ImprimirRelatorio, PodeImprimir);
            relatorioMovimentosCommand = new DelegateCommand(ImprimirMovimentos, PodeImprimir);            
        }

        public Action NavegarImpressaoRelatorio { get; set; }
        public Action NavegarImpressaoMovimentos { get; set; }

        public void ImprimirRelatorio()
        {
            Syvelin.Desktop.View.Helpers.BusyManager.SetBusyState();

            // The file is stored under "DDFicheiro" before the navigation callback runs, so it is
            // in the bag when the next page appears.
            ApplicationBag.Instance.SetBag("DDFicheiro", LoteSelecionado.Ficheiro);
            if (NavegarImpressaoRelatorio != null)
                NavegarImpressaoRelatorio();
        }

        public void ImprimirMovimentos()
        {
            Syvelin.Desktop.View.Helpers.BusyManager.SetBusyState();
            
            // Both keys are written, the file under "DDFicheiro" and the batch under "DDLote",
            // before navigating.
            ApplicationBag.Instance.SetBag("DDFicheiro", LoteSelecionado.Ficheiro);
            ApplicationBag.Instance.SetBag("DDLote", LoteSelecionado.LoteDD);
            if (NavegarImpressaoMovimentos != null)
                NavegarImpressaoMovimentos();
        }

        public bool PodeImprimir()
        {
            return LoteSelecionado != null;
        }

        void FiltrarMovimentos()
        {
            if (LoteSelecionado != null)
            {
                // Each query result is a new collection, and it gets its own CollectionChanged
                // handler here.
                Movimentos = MovimentoDDDataAccess.ObterCompleto(LoteSelecionado.LoteDD, FiltroEstadoMovimento).ToObservableCollection();
                Movimentos.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Movimentos_CollectionChanged);
            }
            else
            {
                // With no batch selected, the movements become an empty collection rather than
                // null, so bindings always have a list.
                Movimentos = new ObservableCollection<Syvelin.Model.DebitosDirectos.MovimentoDD>();
            }
        }

        void FiltrarLotes()
        {
            // Without a selected file, the batch list becomes empty instead of null.
            if (FicheiroSelecionado != null)
                Lotes = FicheiroDDDataAccess.ObterLotes(FicheiroSelecionado.FicheiroDD).ToObservableCollection();
            else
                Lotes = new ObservableCollection<LoteDDDataModel>();
        }

        protected override void Filtrar()
        {
            var entidadeCredora = ContextoAplicacao.Instance.EntidadeCredora;
            // The files come from the context's creditor entity and the inherited date filters.
            Ficheiros = FicheiroDDDataAccess.ObterFicheiros(entidadeCredora, FiltroDataDe, FiltroDataAte).ToObservableCollection();
        }
    }
}

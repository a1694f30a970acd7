/*
 * Drives a screen that lists direct-debit movements for the current creditor entity and lets the
 * user export or resend a selection of them. Inicializar loads the movement states and then
 * ObtemDados, whose Filtrar queries the movements with the current filters, wraps them in an
 * observable list and listens for its changes. The view model subscribes to its own
 * PropertyChanged: changing any of the four filters reruns Filtrar, and replacing Movimentos
 * recalculates the count and total. The view pushes its selection through SeleccionaRegistos,
 * which enables both commands; export fills ApplicationBag and resend calls data access, and both
 * then invoke the navigation callbacks the view supplies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Syvelin.Business;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities.Extensions;
using Syvelin.Utilities;
using System.IO;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// View Model usado pelo MovimentosConsultaWindow
    /// </summary>
    internal class MovimentosConsultaViewModel : AbstractViewModel
    {
        /// <summary>
        /// Read only inside ObtemDados, so it has to be set before Inicializar runs to have any
        /// effect.
        /// </summary>
        public bool IncluirFiltroMandatos { get; set; }
        /// <summary>
        /// Invoked at the end of ExportarMovimentos, after the bag entries are stored; when null,
        /// the entries are stored but no navigation happens.
        /// </summary>
        public Action NavegarExportacao;
        /// <summary>
        /// Invoked after Reenviar returns; when null, the resend still runs but the screen stays
        /// where it is.
        /// </summary>
        public Action NavegarReenviarMovimentos;
        
        /// <summary>
        /// Replaced as a whole by SeleccionaRegistos rather than edited in place: nothing listens
        /// to this collection's own changes, so only a new instance raises the notification that
        /// re-evaluates the commands.
        /// </summary>
        private ObservableCollection<MovimentoDD> movimentosSeleccionados;
        private ObservableCollection<Mandato> mandatos;
        private ObservableCollection<EstadoMovimento> estadosMovimentos;
        private EstadoMovimento filtroEstadoMovimento;
        private ObservableCollection<MovimentoDD> movimentos;
        private Mandato filtroMandato;
        private DateTime? filtroDataDe;
        private DateTime? filtroDataAte;
        /// <summary>
        /// Both totals are written only by CalculaTotais.
        /// </summary>
        private int qtdMovimento;
        private decimal montanteTotal;

        #region Propriedades
        public ObservableCollection<MovimentoDD> MovimentosSeleccionados
        {
            get { return movimentosSeleccionados; }
            set
            {
                // Compares references, so assigning the same collection instance again raises no
                // notification and leaves the commands' state unchanged.
                if (movimentosSeleccionados == value) return;
                movimentosSeleccionados = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<Mandato> Mandatos
        {
            get { return mandatos; }
            set
            {
                if (mandatos == value) return;
                mandatos = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<EstadoMovimento> EstadosMovimento
        {
            get { return estadosMovimentos; }
            set
            {
                if (estadosMovimentos == value) return;
                estadosMovimentos = value;
                OnPropertyChanged();
            }
        }

        public EstadoMovimento FiltroEstadoMovimento
        {
            get { return filtroEstadoMovimento; }
            set
            {
                // Each accepted change reruns Filtrar and queries the data again, so this guard
                // keeps a repeated value from causing a reload.
                if (filtroEstadoMovimento == value) return;
                filtroEstadoMovimento = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<MovimentoDD> Movimentos
        {
            get { return movimentos; }
            set
            {
                // A new instance reaches the PropertyChanged handler, which recalculates
                // QtdMovimento and MontanteTotal.
                if (movimentos == value) return;
                movimentos = value;
                OnPropertyChanged();
            }
        }

        public Mandato FiltroMandato
        {
            get { return filtroMandato; }
            set
            {
                if (filtroMandato == value) return;
                filtroMandato = value;
                OnPropertyChanged();
            }
        }

        public DateTime? FiltroDataDe
        {
            get { return filtroDataDe; }
            set
            {
                // Nullable comparison: setting null while the value is already null, or setting
                // the same date again, does not refilter.
                if (filtroDataDe == value) return;
                filtroDataDe = value;
                OnPropertyChanged();
            }
        }

        public DateTime? FiltroDataAte
        {
            get { return filtroDataAte; }
            set
            {
                if (filtroDataAte == value) return;
                filtroDataAte = value;
                OnPropertyChanged();
            }
        }

        public int QtdMovimento
        {
            get { return qtdMovimento; }
            set
            {
                if (qtdMovimento == value) return;
                qtdMovimento = value;
                OnPropertyChanged();
            }
        }

        public decimal MontanteTotal
        {
            get { return montanteTotal; }
            set
            {
                if (montanteTotal == value) return;
                montanteTotal = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Comandos
        /// <summary>
        /// Created in the constructor with ExistemMovimentosSeleccionados as the can-execute check.
        /// </summary>
        protected DelegateCommand exportarMovimentosCommand;
        public ICommand ExportarMovimentosCommand { get { return exportarMovimentosCommand; } }

        protected DelegateCommand reenviarMovimentosCommand;
        public ICommand ReenviarMovimentosCommand { get { return reenviarMovimentosCommand; } }

        #endregion

        #region Metodos privados
        /// <summary>
        /// Gets the file under construction for the current creditor entity and passes it, together
        /// with the selection, to Reenviar. Movimentos is not reloaded here.
        /// </summary>
        protected void ReenviarMovimentos()
        {
            BusyManager.SetBusyState();
            FicheiroDD ficheiroConstrucao = FicheiroDDDataAccess.ObterFicheiroConstrucao(ContextoAplicacao.Instance.EntidadeCredora);
            MovimentoDDDataAccess.Reenviar(MovimentosSeleccionados, ficheiroConstrucao);

            if (NavegarReenviarMovimentos != null)
                NavegarReenviarMovimentos();
        }

        protected void ExportarMovimentos()
        {
            BusyManager.SetBusyState();
            // The four entries go into the shared ApplicationBag before navigation, so whatever
            // runs from NavegarExportacao can read them; their keys must match the ones used by
            // the reading side.
            var Contexto = ApplicationBag.Instance;

            Contexto.SetBag<object>("ExportarObjecto", MovimentosSeleccionados);
            // The cast gives the method group a concrete delegate type, which lets SetBag infer
            // Action<TextWriter, object>.
            Contexto.SetBag("ExportarFuncao", (Action<TextWriter, object>)MovimentoDDDataAccess.Exportar);
            // Success and error are both mapped to BrowseBack, so either outcome returns to the
            // previous page.
            Contexto.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            Contexto.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (NavegarExportacao != null)
                NavegarExportacao();
        }

        /// <summary>
        /// A null selection and an empty selection both disable export and resend.
        /// </summary>
        protected Boolean ExistemMovimentosSeleccionados()
        {
            return MovimentosSeleccionados != null && MovimentosSeleccionados.Count > 0;
        }
        #endregion

        /// <summary>
        /// Construtor
        /// </summary>
        public MovimentosConsultaViewModel()
        {
            exportarMovimentosCommand = new DelegateCommand(ExportarMovimentos, ExistemMovimentosSeleccionados);
            reenviarMovimentosCommand = new DelegateCommand(ReenviarMovimentos, ExistemMovimentosSeleccionados);

            // The commands already exist at this point, so the handler's notifications can always
            // reach them.
            PropertyChanged += new PropertyChangedEventHandler(MovimentosConsultaViewModel_PropertyChanged);
        }

        protected virtual void MovimentosConsultaViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filtrar replaces Movimentos, and that notification comes back into this same handler
            // under the Movimentos name, which recalculates the totals.
            if (e.PropertyName == Member.NameOf(() => FiltroMandato) ||
                e.PropertyName == Member.NameOf(() => FiltroDataDe) ||
                e.PropertyName == Member.NameOf(() => FiltroDataAte) ||
                e.PropertyName == Member.NameOf(() => FiltroEstadoMovimento))
            {
                Filtrar();
            }
            else if (e.PropertyName == Member.NameOf(() => MovimentosSeleccionados))
            {
                if (exportarMovimentosCommand != null)
                    exportarMovimentosCommand.RaiseCanExecuteChanged();
                if (reenviarMovimentosCommand != null)
                    reenviarMovimentosCommand.RaiseCanExecuteChanged();
            }

            // Kept as a separate if, because the Movimentos notification is raised from inside the
            // Filtrar call above.
            if (e.PropertyName == Member.NameOf(() => Movimentos))
            {
                CalculaTotais();
            }
        }

        /// <summary>
        /// Reacts to items being added or removed in the current Movimentos instance, so the totals
        /// stay correct without a reload.
        /// </summary>
        protected virtual void Movimentos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (exportarMovimentosCommand != null)
                exportarMovimentosCommand.RaiseCanExecuteChanged();
            if (reenviarMovimentosCommand != null)
                reenviarMovimentosCommand.RaiseCanExecuteChanged();
            CalculaTotais();
        }

        /// <summary>
        /// Example: movements of 10.00, 25.50 and 4.50 give QtdMovimento 3 and MontanteTotal 40.00.
        /// A null list gives 0 and 0.
        /// </summary>
        protected virtual void CalculaTotais()
        {
            var qtd = 0;
            var montante = (decimal)0.0;
            if (Movimentos != null)
            {
                qtd = Movimentos.Count;
                foreach (MovimentoDD movimento in Movimentos)
                {
                    montante += movimento.Montante;
                }
            }

            QtdMovimento = qtd;
            MontanteTotal = montante;
        }

        #region AbstractViewModel
        /// <summary>
        /// Método executado no arranque para preenchimento de todos os conteúdos da página.
        /// </summary>
        public override void Inicializar()
        {
            base.Inicializar();
            // The states are loaded before ObtemDados, so the state filter list is already filled
            // when the first query runs.
            EstadosMovimento = EstadoMovimentoDataAccess.ObterTodosDebitosDiretos().ToObservableCollection();
            ObtemDados();
        }

        #endregion AbstractViewModel

        #region Metodos auxiliares

        /// <summary>
        /// Carrega os mandatos e os movimentos
        /// </summary>
        private void ObtemDados()
        {
            // Runs with whatever filter values are set at this point, before the mandates list is
            // loaded.
            Filtrar();
            
            if (IncluirFiltroMandatos)
            {
                // Set through the property, so the mandate filter list shows the loaded mandates.
                // When IncluirFiltroMandatos is false, Mandatos stays null.
                this.Mandatos = MandatoDataAccess.Obter(ContextoAplicacao.Instance.EntidadeCredora).ToObservableCollection();
            }
        }

        protected virtual void Filtrar()
        {
            EntidadeCredora entidade = ContextoAplicacao.Instance.EntidadeCredora;
            // Assigning through the property raises the notification that computes the totals
            // before the handler below is attached.
            this.Movimentos = MovimentoDDDataAccess.Obter(entidade, FiltroMandato, FiltroEstadoMovimento, FiltroDataDe, FiltroDataAte).ToObservableCollection();
            // Each new collection gets its own subscription, so in-place changes to the list shown
            // on screen update the totals and the commands.
            this.Movimentos.CollectionChanged += new NotifyCollectionChangedEventHandler(Movimentos_CollectionChanged);
        }

        /// <summary>
        /// Selecciona os registos efectivamente seleccionados na lista
        /// </summary>
        /// <param name="lista"></param>
        public void SeleccionaRegistos(IList lista)
        {
            // Builds a new collection on every call so the setter fires. An item that is not a
            // MovimentoDD throws InvalidCastException, and an empty list gives an empty selection,
            // which disables both commands.
            ObservableCollection<MovimentoDD> ls = new ObservableCollection<MovimentoDD>();
            foreach (var item in lista)
                ls.Add((MovimentoDD)item);
            MovimentosSeleccionados = ls;
        }

        #endregion
    }
}

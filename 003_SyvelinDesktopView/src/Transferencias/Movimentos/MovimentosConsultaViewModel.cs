/*
 * Lists MovimentoTC movements for the current Ordenante, in salary or transfer mode, and lets the
 * user export or resend a selection. Each filter property raises its own name. The class listens
 * to its own PropertyChanged and calls Filtrar on those names. Filtrar replaces Movimentos, which
 * in turn triggers CalculaTotais to refresh the count and sum. The view pushes the selection in
 * through SeleccionaRegistos, and each new selection re-evaluates both commands. Call
 * InicializarSalarios or InicializarTransferencias so the mode is set before data loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    internal class MovimentosConsultaViewModel : AbstractViewModel
    {
        #region Members
        /// <summary>
        /// Read only in ObtemDados, where true reloads the beneficiary list after filtering.
        /// </summary>
        public bool IncluirFiltroBeneficiarios { get; set; }

        /// <summary>
        /// These navigation callbacks are assigned by the view. Each is null-checked before use, so
        /// an unset one simply skips navigation.
        /// </summary>
        public Action NavegarExportacao;
        public Action NavegarReenviarMovimentosTransferencias;
        public Action NavegarReenviarMovimentosSalarios;

        /// <summary>
        /// The selection is replaced as a whole by SeleccionaRegistos, never changed in place. The
        /// reference change is what refreshes the commands.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MovimentoTC> movimentosSeleccionados;
        private ObservableCollection<Beneficiario> beneficiarios;
        private ObservableCollection<EstadoMovimento> estadosMovimentos;
        private EstadoMovimento filtroEstadoMovimento;
        private ObservableCollection<MovimentoTC> movimentos;
        private Beneficiario filtroBeneficiario;
        private DateTime? filtroDataDe;
        private DateTime? filtroDataAte;
        private String filtroReferenciaCredor;
        private Decimal? filtroMontante;
        private Int32 qtdMovimento;
        private Decimal montanteTotal;
        private Boolean modoSalarios;

        /// <summary>
        /// Both commands share ExistemMovimentosSeleccionados as their CanExecute test.
        /// </summary>
        protected Helpers.Command.DelegateCommand exportarMovimentosCommand;
        protected Helpers.Command.DelegateCommand reenviarMovimentosCommand;
        #endregion

        #region Properties
        /// <summary>
        /// Gets/sets the Movimentos SelectionList.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MovimentoTC> MovimentosSeleccionados
        {
            get
            {
                return movimentosSeleccionados;
            }
            set
            {
                // Reassigning the same instance raises nothing, so changes inside an existing
                // collection would not refresh the commands.
                if (ReferenceEquals(movimentosSeleccionados, value)) return;
                movimentosSeleccionados = value;
                OnPropertyChanged(Member.NameOf(() => this.MovimentosSeleccionados));
            }
        }

        /// <summary>
        /// Gets/sets the Beneficiários.
        /// </summary>
        public ObservableCollection<Beneficiario> Beneficiarios
        {
            get
            {
                return beneficiarios;
            }
            set
            {
                if (ReferenceEquals(beneficiarios, value)) return;
                beneficiarios = value;
                // A null property name tells bindings that every property changed. The handler
                // below matches no name on null, so this never triggers Filtrar.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Gets/sets the EstadosMovimento.
        /// </summary>
        public ObservableCollection<EstadoMovimento> EstadosMovimento
        {
            get
            {
                return estadosMovimentos;
            }
            set
            {
                if (ReferenceEquals(estadosMovimentos, value)) return;
                estadosMovimentos = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Gets/sets the FiltroEstadoMovimento.
        /// </summary>
        public EstadoMovimento FiltroEstadoMovimento
        {
            get
            {
                return filtroEstadoMovimento;
            }
            set
            {
                // This is a reference comparison. A different but equal EstadoMovimento instance
                // still counts as a change and refilters.
                if (ReferenceEquals(filtroEstadoMovimento, value)) return;
                filtroEstadoMovimento = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroEstadoMovimento));
            }
        }

        /// <summary>
        /// Gets/sets the Movimentos.
        /// </summary>
        public ObservableCollection<MovimentoTC> Movimentos
        {
            get
            {
                return movimentos;
            }
            set
            {
                if (ReferenceEquals(movimentos, value)) return;
                movimentos = value;
                OnPropertyChanged(Member.NameOf(() => this.Movimentos));
            }
        }

        /// <summary>
        /// Gets/sets the FiltroBeneficiario.
        /// </summary>
        public Beneficiario FiltroBeneficiario
        {
            get
            {
                return filtroBeneficiario;
            }
            set
            {
                if (ReferenceEquals(filtroBeneficiario, value)) return;
                filtroBeneficiario = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroBeneficiario));
            }
        }

        /// <summary>
        /// Gets/sets the FiltroDataDe.
        /// </summary>
        public DateTime? FiltroDataDe
        {
            get
            {
                return filtroDataDe;
            }
            set
            {
                // Nullable equality treats null == null as true, so clearing an already empty
                // filter does not requery. Changing between null and a date does.
                if (filtroDataDe == value) return;
                filtroDataDe = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroDataDe));
            }
        }

        /// <summary>
        /// Gets/sets the FiltroDataAte.
        /// </summary>
        public DateTime? FiltroDataAte
        {
            get
            {
                return filtroDataAte;
            }
            set
            {
                if (filtroDataAte == value) return;
                filtroDataAte = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroDataAte));
            }
        }

        /// <summary>
        /// Gets/sets the FiltroReferenciaCredor.
        /// </summary>
        public string FiltroReferenciaCredor
        {
            get
            {
                return filtroReferenciaCredor;
            }
            set
            {
                if (filtroReferenciaCredor == value) return;
                filtroReferenciaCredor = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroReferenciaCredor));
            }
        }

        /// <summary>
        /// Gets/sets the FiltroMontante.
        /// </summary>
        public decimal? FiltroMontante
        {
            get
            {
                return filtroMontante;
            }
            set
            {
                if (filtroMontante == value) return;
                filtroMontante = value;
                OnPropertyChanged(Member.NameOf(() => this.FiltroMontante));
            }
        }

        /// <summary>
        /// Gets/sets the QtdMovimento.
        /// </summary>
        public int QtdMovimento
        {
            get
            {
                return qtdMovimento;
            }
            set
            {
                if (qtdMovimento == value) return;
                qtdMovimento = value;
                // These totals are set from CalculaTotais. Raising with a null name keeps that
                // from looping back, because the handler ignores null.
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Gets/sets the MontanteTotal.
        /// </summary>
        public decimal MontanteTotal
        {
            get
            {
                return montanteTotal;
            }
            set
            {
                if (montanteTotal == value) return;
                montanteTotal = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// MODO DE EXECUCAO DE SALARIOS (true) OU TRANSFERENCIAS (false)
        /// </summary>
        public bool ModoSalarios
        {
            get
            {
                return modoSalarios;
            }
            set
            {
                // Because the handler ignores null names, changing the mode alone does not reload.
                // Inicializar does the reload.
                if (modoSalarios == value) return;
                modoSalarios = value;
                OnPropertyChanged(null);
            }
        }

        /// <summary>
        /// Gets the ExportarMovimentos command.
        /// </summary>
        public ICommand ExportarMovimentosCommand
        {
            get
            {
                return exportarMovimentosCommand;
            }
        }

        /// <summary>
        /// Gets the ReenviarMovimentos command.
        /// </summary>
        public ICommand ReenviarMovimentosCommand
        {
            get
            {
                return reenviarMovimentosCommand;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Reenvia Movimentos.
        /// </summary>
        protected void ReenviarMovimentos()
        {
            Helpers.BusyManager.SetBusyState();
            FicheiroTC ficheiroTC = null;

            // In salary mode the salary file under construction is fetched; otherwise the transfer
            // file is. Either way the selection and mode go to Reenviar, and then the matching
            // navigation callback runs.
            if (this.ModoSalarios)
            {
                ficheiroTC = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ContextoAplicacao.Instance.Ordenante);
                MovimentoTCDataAccess.Reenviar(this.MovimentosSeleccionados, ficheiroTC, this.ModoSalarios);
                if (NavegarReenviarMovimentosSalarios != null) NavegarReenviarMovimentosSalarios();
            }
            else
            {
                ficheiroTC = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ContextoAplicacao.Instance.Ordenante);
                MovimentoTCDataAccess.Reenviar(this.MovimentosSeleccionados, ficheiroTC, this.ModoSalarios);
                if (NavegarReenviarMovimentosTransferencias != null) NavegarReenviarMovimentosTransferencias();
            }
        }

        /// <summary>
        /// Exporta Movimentos.
        /// </summary>
        protected void ExportarMovimentos()
        {
            // No export happens here. The selection, the export delegate and BrowseBack (used for
            // both success and error) go into ApplicationBag under fixed string keys, and only
            // then is NavegarExportacao invoked.
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", MovimentosSeleccionados);
            ApplicationBag.Instance.SetBag("ExportarFuncao", new Action<TextWriter, object>(MovimentoTCDataAccess.Exportar));
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);
            if (NavegarExportacao != null) NavegarExportacao();
        }

        /// <summary>
        /// Returns true sse algum movimento estiver seleccionado.
        /// </summary>
        protected Boolean ExistemMovimentosSeleccionados()
        {
            // A null or empty selection disables both export and resend.
            return MovimentosSeleccionados != null && MovimentosSeleccionados.Count > 0;
        }
        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MovimentosConsultaViewModel"/> class.
        /// </summary>
        public MovimentosConsultaViewModel()
        {
            // CanExecute is only re-checked when RaiseCanExecuteChanged is called from the
            // handlers below.
            exportarMovimentosCommand = new Helpers.Command.DelegateCommand(ExportarMovimentos, ExistemMovimentosSeleccionados);
            reenviarMovimentosCommand = new Helpers.Command.DelegateCommand(ReenviarMovimentos, ExistemMovimentosSeleccionados);
            this.PropertyChanged += new PropertyChangedEventHandler(MovimentosConsultaViewModel_PropertyChanged);
        }

        protected virtual void MovimentosConsultaViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Example: setting FiltroDataDe from null to a date raises "FiltroDataDe", which
            // matches here. Filtrar then replaces Movimentos, which raises "Movimentos" and
            // reaches CalculaTotais through a nested call.
            if (e.PropertyName == Member.NameOf(() => this.FiltroBeneficiario) ||
                e.PropertyName == Member.NameOf(() => this.FiltroDataDe) ||
                e.PropertyName == Member.NameOf(() => this.FiltroDataAte) ||
                e.PropertyName == Member.NameOf(() => this.FiltroEstadoMovimento) ||
                e.PropertyName == Member.NameOf(() => this.FiltroMontante) ||
                e.PropertyName == Member.NameOf(() => this.FiltroReferenciaCredor)
                )
            {
                Filtrar();
            }
            else if (e.PropertyName == Member.NameOf(() => this.MovimentosSeleccionados))
            {
                if (exportarMovimentosCommand != null) exportarMovimentosCommand.RaiseCanExecuteChanged();
                if (reenviarMovimentosCommand != null) reenviarMovimentosCommand.RaiseCanExecuteChanged();
            }

            // This is a separate if, not an else, because "Movimentos" matches none of the names
            // above.
            if (e.PropertyName == Member.NameOf(() => this.Movimentos))
            {
                CalculaTotais();
            }
        }

        /// <summary>
        /// Attached by Filtrar to each new Movimentos collection. Adding or removing items
        /// refreshes the commands and recalculates the totals.
        /// </summary>
        protected virtual void Movimentos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (exportarMovimentosCommand != null) exportarMovimentosCommand.RaiseCanExecuteChanged();
            if (reenviarMovimentosCommand != null) reenviarMovimentosCommand.RaiseCanExecuteChanged();
            CalculaTotais();
        }

        /// <summary>
        /// Example: movements of 10.00, 5.50 and 4.50 give QtdMovimento 3 and MontanteTotal 20.00.
        /// A null Movimentos gives 0 and 0.
        /// </summary>
        protected virtual void CalculaTotais()
        {
            int qtd = 0;
            decimal montante = 0.0m;
            if (Movimentos != null)
            {
                qtd = Movimentos.Count;
                foreach (var mov in Movimentos)
                {
                    montante += mov.Montante;
                }
            }
            QtdMovimento = qtd;
            MontanteTotal = montante;
        }

        /// <summary>
        /// The mode is set first because the Filtrar inside Inicializar passes ModoSalarios to the
        /// query.
        /// </summary>
        public virtual void InicializarSalarios()
        {
            ModoSalarios = true;
            Inicializar();
        }

        public virtual void InicializarTransferencias()
        {
            ModoSalarios = false;
            Inicializar();
        }

        public override void Inicializar()
        {
            // The base initialisation runs before the lookup lists and movements are loaded.
            base.Inicializar();
            Ordenante ord = ContextoAplicacao.Instance.Ordenante;

            EstadosMovimento = EstadoMovimentoDataAccess.ObterTodosTransferencias().ToObservableCollection();
            this.Beneficiarios = BeneficiarioDataAccess.Obter(ord).ToObservableCollection();
            ObtemDados();
        }

        private void ObtemDados()
        {
            Filtrar();

            // This writes the field directly, bypassing the setter, so no PropertyChanged is
            // raised for Beneficiarios.
            if (IncluirFiltroBeneficiarios)
            {
                beneficiarios = BeneficiarioDataAccess.Obter(ContextoAplicacao.Instance.Ordenante).ToObservableCollection();
            }
        }

        protected virtual void Filtrar()
        {
            Ordenante ord = ContextoAplicacao.Instance.Ordenante;

            // Null filter values are passed to the query as they are. Each call builds a new
            // collection, and assigning it raises "Movimentos", which recalculates the totals.
            this.Movimentos = MovimentoTCDataAccess.Obter(ord, FiltroBeneficiario, FiltroReferenciaCredor, FiltroEstadoMovimento, FiltroMontante, ModoSalarios, true, FiltroDataDe, FiltroDataAte).ToObservableCollection();
            // The handler is attached to each new collection, so item changes in the current list
            // keep the totals and commands in step.
            this.Movimentos.CollectionChanged += Movimentos_CollectionChanged;
        }

        public void SeleccionaRegistos(IList lista)
        {
            // Each item is cast to MovimentoTC, so an item of another type throws. Building a new
            // collection every time means the setter's reference check always sees a change, even
            // for an empty list.
            var obsCol = new ObservableCollection<MovimentoTC>();
            foreach (var mov in lista) obsCol.Add((MovimentoTC)mov);
            this.MovimentosSeleccionados = obsCol;
        }
        #endregion
    }
}

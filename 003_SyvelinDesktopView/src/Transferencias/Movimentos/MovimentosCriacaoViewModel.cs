/*
 * Builds a file of transfer or salary payment rows for the current ordering entity, from manual
 * additions or from a bulk load of beneficiaries. Inicializar fetches the file under construction
 * along with the lookup lists, and it must run before any command that touches Ficheiro. The view
 * supplies callbacks for error display, confirmations and navigation. Gerar saves the file, places
 * it with export and completion handlers in ApplicationBag, and then navigates to the file-writing
 * screen, which calls FimGravacao and the finish commands from the bag. Changes to the row
 * collection and to the selection refresh the commands' CanExecute state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using System.Collections.Specialized;
using Syvelin.Model;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model.Resources;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using FirstFloor.ModernUI.Windows;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// IDataErrorInfo lets bindings report the launch-date rule from GetErrors.
    /// </summary>
    class MovimentosCriacaoViewModel : AbstractViewModel, IDataErrorInfo
    {
        #region Propriedades
        /// <summary>
        /// The data model wrapper around the file being built. It is replaced on each Inicializar
        /// call.
        /// </summary>
        private FicheiroTCDataModel ficheiro;
        public FicheiroTCDataModel Ficheiro
        {
            get { return this.ficheiro; }
            set
            {
                // An equal value returns early, so bindings and the PropertyChanged handler below
                // are notified only on real changes. The other setters follow the same pattern.
                if (this.ficheiro == value) return;
                this.ficheiro = value;
                OnPropertyChanged();
            }
        }

        private CategoriaMovimento filtroCategoriaMovimento;
        public CategoriaMovimento FiltroCategoriaMovimento
        {
            get { return this.filtroCategoriaMovimento; }
            set
            {
                if (this.filtroCategoriaMovimento == value) return;
                this.filtroCategoriaMovimento = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<CategoriaMovimento> categoriasMovimento;
        public ObservableCollection<CategoriaMovimento> CategoriasMovimento
        {
            get { return this.categoriasMovimento; }
            set
            {
                if (this.categoriasMovimento == value) return;
                this.categoriasMovimento = value;
                OnPropertyChanged();
            }
        }

        private Boolean modoSalarios;
        public Boolean ModoSalarios
        {
            get { return this.modoSalarios; }
            set
            {
                if (this.modoSalarios == value) return;
                this.modoSalarios = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria1TC> categorias1;
        public ObservableCollection<Categoria1TC> Categorias1
        {
            get { return this.categorias1; }
            set
            {
                if (this.categorias1 == value) return;
                this.categorias1 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria2TC> categorias2;
        public ObservableCollection<Categoria2TC> Categorias2
        {
            get { return this.categorias2; }
            set
            {
                if (this.categorias2 == value) return;
                this.categorias2 = value;
                OnPropertyChanged();
            }
        }

        private Categoria1TC filtroCategoria1;
        public Categoria1TC FiltroCategoria1
        {
            get { return this.filtroCategoria1; }
            set
            {
                if (this.filtroCategoria1 == value) return;
                this.filtroCategoria1 = value;
                OnPropertyChanged();
            }
        }

        private Categoria2TC filtroCategoria2;
        public Categoria2TC FiltroCategoria2
        {
            get { return this.filtroCategoria2; }
            set
            {
                if (this.filtroCategoria2 == value) return;
                this.filtroCategoria2 = value;
                OnPropertyChanged();
            }
        }

        private DateTime dataLancamento;
        public DateTime DataLancamento
        {
            get { return this.dataLancamento; }
            set
            {
                if (this.dataLancamento == value) return;
                this.dataLancamento = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<BeneficiarioPesquisaDataModel> beneficiarios;
        public ObservableCollection<BeneficiarioPesquisaDataModel> Beneficiarios
        {
            get { return this.beneficiarios; }
            set
            {
                if (this.beneficiarios == value) return;
                this.beneficiarios = value;
                OnPropertyChanged();
            }
        }

        private MovimentoTCAgregadoDataModel movimentoSeleccionado;
        public MovimentoTCAgregadoDataModel MovimentoSeleccionado
        {
            get { return this.movimentoSeleccionado; }
            set
            {
                if (this.movimentoSeleccionado == value) return;
                this.movimentoSeleccionado = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Moeda> moedas;
        public ObservableCollection<Moeda> Moedas
        {
            get { return this.moedas; }
            set
            {
                if (this.moedas == value) return;
                this.moedas = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Comandos
        /// <summary>
        /// The fields are kept alongside the ICommand properties so the class can call
        /// RaiseCanExecuteChanged on them.
        /// </summary>
        public DelegateCommand gravarCommand;
        public ICommand GravarCommand { get { return this.gravarCommand; } }

        public DelegateCommand removerLinhasCommand;
        public ICommand RemoverLinhasCommand { get { return this.removerLinhasCommand; } }

        public DelegateCommand removerLinhaCommand;
        public ICommand RemoverLinhaCommand { get { return this.removerLinhaCommand; } }

        public DelegateCommand adicionarLinhaCommand;
        public ICommand AdicionarLinhaCommand { get { return this.adicionarLinhaCommand; } }

        public DelegateCommand gerarCommand;
        public ICommand GerarCommand { get { return this.gerarCommand; } }

        public DelegateCommand popularCommand;
        public ICommand PopularCommand { get { return this.popularCommand; } }
        #endregion

        #region Validacoes
        /// <summary>
        /// Gathers the binding errors and the file's own errors (GetErrors(null)) into one list,
        /// shows them joined by newlines, and returns false if there are any. BindingErros,
        /// Ficheiro and ApresentarErroFormulario must be set before this runs.
        /// </summary>
        private bool Valido()
        {
            var erros = new List<String>();
            erros.AddRange(BindingErros());
            erros.AddRange(Ficheiro.GetErrors(null));
            if (erros.Count > 0)
            {
                ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return false;
            }
            return true;
        }
        #endregion

        #region Metodos da classe
        private void Gravar()
        {
            // Busy state is set before the guards, so it applies even when the method returns
            // early.
            BusyManager.SetBusyState();

            if (Ficheiro == null) return;
            if (!this.Valido()) return;
            // Movements are pushed into the file before the data access layer saves it.
            Ficheiro.PersistirMovimentos();
            FicheiroTCDataAccess.Gravar(Ficheiro);
        }

        private void RemoverLinhas()
        {
            // Without a confirmation callback, or when the user declines, nothing is removed.
            if (ConfirmarEliminacao == null) return;
            if (!ConfirmarEliminacao()) return;

            BusyManager.SetBusyState();

            // After clearing all rows, the save goes through GravarCommand, so it runs the same
            // validation as a manual save.
            Ficheiro.LimpaMovimentos();

            if (GravarCommand != null)
                GravarCommand.Execute(null);
        }

        public Func<Boolean> ConfirmarEliminacao;

        private void RemoverLinha()
        {
            // This relies on PodeRemoverLinha, the command's CanExecute, to keep
            // MovimentoSeleccionado from being null here.
            Ficheiro.RemoveMovimento(MovimentoSeleccionado);
        }

        private Boolean PodeRemoverLinha()
        {
            return (MovimentoSeleccionado != null);
        }

        private void AdicionarLinha()
        {
            if (Ficheiro == null) return;
            var mov = new MovimentoTCAgregadoDataModel();
            // The row is added first and then receives its defaults from NovoMovimento.
            Ficheiro.AdicionaNovoMovimento(mov);

            NovoMovimento(mov);
        }


        /// <summary>
        /// Stored in the bag and called by the file-writing screen with its outcome. On failure,
        /// nothing is reloaded.
        /// </summary>
        private void FimGravacao(Boolean sucesso)
        {
            if (!sucesso) return;

            //Recarrega as informações do file para ter os montantes totais.
            var novo = Ficheiro.FicheiroTC;
            // Reload replaces the reference, so the wrapper and the bag entry are both pointed at
            // the new instance.
            FicheiroTCDataAccess.Reload(ref novo);

            Ficheiro.FicheiroTC = novo;
            //O source do bag mudou... é preciso ir buscar de novo para ficar com o ficheiro carregado da BD
            ApplicationBag.Instance.SetBag<FicheiroTC>(TransferenciasChaves.FicheiroEdicao, novo);
        }

        private void FinalizarGeracao()
        {
            // Runs through the FinalizadoSucessoCommand placed in the bag.
            if (NavegarRelatorio != null) NavegarRelatorio();
        }

        /// <summary>
        /// Validates, saves and then publishes what the file-writing screen reads from
        /// ApplicationBag: the file under FicheiroEdicao, the file id and export function, the
        /// completion callback, a success command that reaches NavegarRelatorio, and BrowseBack for
        /// errors.
        /// </summary>
        private void Gerar()
        {
            BusyManager.SetBusyState();

            if (!this.Valido()) return;

            Gravar();

            //O source do bag mudou... é preciso ir buscar de novo para ficar com o ficheiro carregado da BD
            ApplicationBag.Instance.SetBag<FicheiroTC>(TransferenciasChaves.FicheiroEdicao, Ficheiro.FicheiroTC);

            ApplicationBag.Instance.SetBag<Object>("ExportarObjecto", Ficheiro.Id);
            ApplicationBag.Instance.SetBag<Action<TextWriter, Object>>("ExportarFuncao", FicheiroTCDataAccess.Exportar);
            ApplicationBag.Instance.SetBag<Action<bool>>("FimGravacao", FimGravacao);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", (new DelegateCommand(FinalizarGeracao)));
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (NavegarGravacaoFicheiro != null) NavegarGravacaoFicheiro();
        }

        /// <summary>
        /// Bulk-loads rows built by the data access layer from beneficiaries that match the two
        /// category filters. The query is chosen by the file's InfoSalarios flag.
        /// </summary>
        public void Popular()
        {
            BusyManager.SetBusyState();

            var sw = new Stopwatch();
            sw.Start();
            sw.Restart();


            if (Ficheiro == null) return;
            IList<MovimentoTCAgregadoDataModel> list;
            if (Ficheiro.InfoSalarios)
                list = BeneficiarioDataAccess.ObterParaMovimentosSalarios(ContextoAplicacao.Instance.Ordenante, FiltroCategoria1, FiltroCategoria2);
            else
                list = BeneficiarioDataAccess.ObterParaMovimentosTransferencias(ContextoAplicacao.Instance.Ordenante, FiltroCategoria1, FiltroCategoria2);


            sw.Restart();

            // Each row gets the screen's defaults before the whole list is added to the file in
            // one call.
            foreach (var m in list)
            {
                NovoMovimento(m);
            }

            sw.Restart();

            Ficheiro.AdicionaMovimento(list);

            sw.Restart();

        }

        /// <summary>
        /// CanExecute for removing all rows and for generating. It is false while no file is
        /// loaded.
        /// </summary>
        private Boolean ExistemRegistos()
        {
            return Ficheiro != null && Ficheiro.ExistemRegistos();
        }

        #endregion
        #region MovimentosCriacaoViewModel

        public Func<bool> BindingIsValid { get; set; }

        public Func<List<string>> BindingErros { get; set; }

        public Action<string> ApresentarErroFormulario { get; set; }

        /// <summary>
        /// Applies the screen defaults to a row. The launch date keeps only its date part. An empty
        /// file reference falls back to the translated not-provided text. The category is copied
        /// from FiltroCategoriaMovimento.
        /// </summary>
        public void NovoMovimento(MovimentoTCAgregadoDataModel mov)
        {

            mov.DataLancamento = DataLancamento.Date;
            mov.ReferenciaUtilizador = String.IsNullOrEmpty(Ficheiro.ReferenciaUtilizador) ? TranslationResourceManager.Instance.GetString("View_Notprovided") : Ficheiro.ReferenciaUtilizador;
            mov.CategoriaMotivoCobranca = FiltroCategoriaMovimento;
        }

        #endregion
        #region BaseViewModel

        /// <summary>
        /// The mode must be set before Inicializar, because it decides which file and which
        /// category lists are loaded.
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

        /// <summary>
        /// Loads the file under construction for the current ordering entity and resets the filters
        /// and the date. It reloads the category, currency and movement-category lists, and selects
        /// the default movement category for the mode by its code. Nothing happens when no ordering
        /// entity is set.
        /// </summary>
        public override void Inicializar()
        {
            var ordenante = ContextoAplicacao.Instance.Ordenante;

            if (ordenante == null) return;

            FicheiroTC file = null;

            if (ModoSalarios)
                file = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ordenante);
            else
                file = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ordenante);

            Ficheiro = new FicheiroTCDataModel(file);
            // The handler is attached to each new file's collection, so row changes refresh the
            // command states.
            Ficheiro.Movimentos.CollectionChanged += Movimentos_CollectionChanged;

            DataLancamento = DateTime.Today;
            // If a filter was set, clearing it raises PropertyChanged, which reloads
            // beneficiaries. The explicit call at the end covers filters that were already null.
            FiltroCategoria1 = null;
            FiltroCategoria2 = null;

            Ficheiro.ReferenciaUtilizador = TranslationResourceManager.Instance.GetString("View_Notprovided");

            Categorias1 = Categoria1TCDataAccess.ObterTodas().ToObservableCollection();
            Categorias2 = Categoria2TCDataAccess.ObterTodas().ToObservableCollection();
            Moedas = MoedaDataAccess.ObterTodasOrderByEur().ToObservableCollection();

            if (ModoSalarios)
            {
                CategoriasMovimento = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterParaSalarios().ToObservableCollection();
                FiltroCategoriaMovimento = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterPorCodigo("SALA");
            }
            else
            {
                CategoriasMovimento = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterParaTransferencias().ToObservableCollection();
                FiltroCategoriaMovimento = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterPorCodigo("OTHR");
            }

            FiltrarBeneficiarios();
        }

        /// <summary>
        /// Row additions or removals can change CanExecute results, such as ExistemRegistos, so
        /// every command is asked to re-query.
        /// </summary>
        private void Movimentos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (gravarCommand != null) gravarCommand.RaiseCanExecuteChanged();
            if (removerLinhasCommand != null) removerLinhasCommand.RaiseCanExecuteChanged();
            if (removerLinhaCommand != null) removerLinhaCommand.RaiseCanExecuteChanged();
            if (adicionarLinhaCommand != null) adicionarLinhaCommand.RaiseCanExecuteChanged();
            if (gerarCommand != null) gerarCommand.RaiseCanExecuteChanged();
            if (popularCommand != null) popularCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only the remove and generate commands have conditions. The others can always execute and
        /// guard inside their own methods.
        /// </summary>
        public MovimentosCriacaoViewModel()
        {
            this.DataLancamento = DateTime.Today;

            gravarCommand = new DelegateCommand(Gravar);
            removerLinhasCommand = new DelegateCommand(RemoverLinhas, ExistemRegistos);
            removerLinhaCommand = new DelegateCommand(RemoverLinha, PodeRemoverLinha);
            adicionarLinhaCommand = new DelegateCommand(AdicionarLinha);
            gerarCommand = new DelegateCommand(Gerar, ExistemRegistos);
            popularCommand = new DelegateCommand(Popular);

            this.PropertyChanged += this.MovimentosCriacaoViewModel_PropertyChanged;
        }

        void MovimentosCriacaoViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to either category filter reloads the beneficiary list. A change to the
            // selected row re-checks whether a row can be removed.
            if (e.PropertyName == Member.NameOf(() => FiltroCategoria1) || e.PropertyName == Member.NameOf(() => FiltroCategoria2))
            {
                FiltrarBeneficiarios();
            }
            else
                if (e.PropertyName == Member.NameOf(() => MovimentoSeleccionado))
                {
                    removerLinhaCommand.RaiseCanExecuteChanged();
                }
        }

        private void FiltrarBeneficiarios()
        {
            this.Beneficiarios = BeneficiarioDataAccess.Obter(ContextoAplicacao.Instance.Ordenante, string.Empty, string.Empty, this.FiltroCategoria1, this.FiltroCategoria2, null).ToObservableCollection();
        }

        /// <summary>
        /// Returns false only when the file has changed data, a confirmation callback is set, and
        /// it returns false. Otherwise pending database changes are discarded and the result is
        /// true.
        /// </summary>
        public bool Cancelar()
        {
            if (this.Ficheiro != null && Ficheiro.TemDadosAlterados)
            {
                if (ConfirmarCancelamentoEdicao != null && !ConfirmarCancelamentoEdicao())
                {
                    return false;
                }
            }

            SyvelinDb.Instance.CancelChanges();

            return true;
        }

        #endregion
        #region IDataErrorInfo

        /// <summary>
        /// The view assigns these navigation and confirmation callbacks.
        /// </summary>
        public Action NavegarGravacaoFicheiro;

        public Action NavegarRelatorio;

        public Func<bool> ConfirmarCarregamentoMassivo;
        public Func<bool> ConfirmarCancelamentoEdicao;

        /// <summary>
        /// A null or empty column name checks every rule. For example, a launch date of yesterday
        /// yields one message, and today yields none.
        /// </summary>
        public IEnumerable<string> GetErrors(string columnName)
        {
            if (string.IsNullOrEmpty(columnName) || columnName == Member.NameOf(() => DataLancamento))
            {
                if (this.DataLancamento < DateTime.Today)
                    yield return TranslationResourceManager.Instance.GetString("View_TC_Movimentos_DataLancamentoErro");
            }
        }

        /// <summary>
        /// Devolver os erros de formulário
        /// </summary>
        public String Error { get { return string.Join(Environment.NewLine, GetErrors(String.Empty)); } }
        /// <summary>
        /// Both members join the messages with newlines and return an empty string when there are
        /// no errors.
        /// </summary>
        public String this[String columnName] { get { return string.Join(Environment.NewLine, GetErrors(columnName)); } }
        #endregion
    }
}

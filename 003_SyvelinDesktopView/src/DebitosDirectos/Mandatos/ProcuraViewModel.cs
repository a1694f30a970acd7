/*
 * Drives the mandate search page for the creditor entity held in ContextoAplicacao, and acts on
 * the selected rows. Any change to a filter property raises PropertyChanged, which the class
 * handles itself by calling ObtemDados. ObtemDados disposes the current virtualizing collection
 * and builds a new one from the filters, which also clears the selection. The page passes its
 * selection in through SeleccionaRegistos. Replacing RegistosSeleccionados, or a change in the
 * loading state, re-evaluates the commands. Those commands store their data in the ApplicationBag
 * and then call the navigation delegates the owning window assigned. Inicializar must run first,
 * so that a creditor entity exists and the filter lists are loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Syvelin.Business.Comum;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Searches the mandates of the creditor entity in context (paged), and acts on the selected
    /// ones: detail, print, create collections, export.
    /// </summary>
    internal class ProcuraViewModel : AbstractViewModel
    {
        /// <summary>
        /// Quantidade de registos a partir da qual emitir, criar cobranças ou exportar pede
        /// confirmação, por poder ser demorado.
        /// </summary>
        public const int TarefaDemoradaQuantidadeRegistos = 100;

        /// <summary>
        /// Number of rows fetched per page by the virtualizing mandate collection.
        /// </summary>
        public const int TamanhoPagina = 500;

        #region Acções para a Janela Proprietária
        /// <summary>
        /// The owning window assigns these delegates, and each one is checked for null before it is
        /// called. An unassigned navigation does nothing, and an unassigned AvisarTarefaDemorada
        /// lets long tasks go ahead without asking.
        /// </summary>
        public Action NavegarEscolhaContexto { get; set; }
        public Action NavegarDetalhe { get; set; }
        public Action NavegarExportacao { get; set; }
        public Action NavegarReenvio { get; set; }
        public Action NavegarImpressao { get; set; }
        public Func<bool> AvisarTarefaDemorada { get; set; }
        #endregion

        #region Propriedades
        private bool modoExportacao;
        public bool ModoExportacao
        {
            get { return modoExportacao; }
            set
            {
                if (modoExportacao == value) return;
                modoExportacao = value;
                OnPropertyChanged();
            }
        }

        private string filtroNrMandato;
        /// <summary>
        /// Assigning the value it already holds raises nothing and so does not reload. A different
        /// value reaches ProcuraViewModel_PropertyChanged, which calls ObtemDados. The other filter
        /// properties below work the same way.
        /// </summary>
        public string FiltroNrMandato
        {
            get { return filtroNrMandato; }
            set
            {
                if (filtroNrMandato == value) return;
                filtroNrMandato = value;
                OnPropertyChanged();
            }
        }

        private string filtroIban;
        public string FiltroIban
        {
            get { return filtroIban; }
            set
            {
                if (filtroIban == value) return;
                filtroIban = value;
                OnPropertyChanged();
            }
        }

        private EstadoMandato filtroEstadoMandato;
        public EstadoMandato FiltroEstadoMandato
        {
            get { return filtroEstadoMandato; }
            set
            {
                if (filtroEstadoMandato == value) return;
                filtroEstadoMandato = value;
                OnPropertyChanged();
            }
        }

        private Categoria1DD filtroCategoria1;
        public Categoria1DD FiltroCategoria1
        {
            get { return filtroCategoria1; }
            set
            {
                if (filtroCategoria1 == value) return;
                filtroCategoria1 = value;
                OnPropertyChanged();
            }
        }

        private Categoria2DD filtroCategoria2;
        public Categoria2DD FiltroCategoria2
        {
            get { return filtroCategoria2; }
            set
            {
                if (filtroCategoria2 == value) return;
                filtroCategoria2 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria1DD> categorias1;
        public ObservableCollection<Categoria1DD> Categorias1
        {
            get { return categorias1; }
            set
            {
                if (categorias1 == value) return;
                categorias1 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Categoria2DD> categorias2;
        public ObservableCollection<Categoria2DD> Categorias2
        {
            get { return categorias2; }
            set
            {
                if (categorias2 == value) return;
                categorias2 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<EstadoMandato> estadosMandato;
        public ObservableCollection<EstadoMandato> EstadosMandato
        {
            get { return estadosMandato; }
            set
            {
                if (estadosMandato == value) return;
                estadosMandato = value;
                OnPropertyChanged();
            }
        }

        private AsyncVirtualizingCollection<MandatoPesquisaDataModel> mandatos;
        /// <summary>
        /// On a filter change the list is replaced by a new collection, never refreshed in place,
        /// so bindings see a new reference each time.
        /// </summary>
        public AsyncVirtualizingCollection<MandatoPesquisaDataModel> Mandatos
        {
            get { return mandatos; }
            set
            {
                if (mandatos == value) return;
                mandatos = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This class only ever replaces this collection and never edits it in place, which is why
        /// the setter's PropertyChanged is enough to refresh the commands.
        /// </summary>
        private ObservableCollection<DataWrapper<MandatoPesquisaDataModel>> registosSeleccionados;
        public ObservableCollection<DataWrapper<MandatoPesquisaDataModel>> RegistosSeleccionados
        {
            get { return registosSeleccionados; }
            set
            {
                if (registosSeleccionados == value) return;
                registosSeleccionados = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This is fed from the current collection's IsLoading in Mandatos_PropertyChanged. While
        /// it is true, print, create and export are disabled through
        /// ExistemVariosRegistosSeleccionado, but detail is not.
        /// </summary>
        private bool emAccaoDemorada;
        /// <summary>
        /// Indica se a lista está a carregar páginas.
        /// </summary>
        public bool EmAccaoDemorada
        {
            get { return emAccaoDemorada; }
            set
            {
                if (emAccaoDemorada == value) return;
                emAccaoDemorada = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Comandos
        private readonly DelegateCommand detalheCommand;
        public ICommand DetalheCommand { get { return detalheCommand; } }

        private readonly DelegateCommand imprimirFormularioCommand;
        public ICommand ImprimirFormularioCommand { get { return imprimirFormularioCommand; } }

        private readonly DelegateCommand criarMovimentosCommand;
        public ICommand CriarMovimentosCommand { get { return criarMovimentosCommand; } }

        private readonly DelegateCommand exportarCommand;
        public ICommand ExportarCommand { get { return exportarCommand; } }

        private readonly DelegateCommand limparFiltrosCommand;
        public ICommand LimparFiltrosCommand { get { return limparFiltrosCommand; } }
        #endregion

        public ProcuraViewModel()
        {
            // The commands are created before PropertyChanged is handled, so ActualizarComandos
            // never meets a null field.
            detalheCommand = new DelegateCommand(ObterDetalhe, ExisteUmRegistoSeleccionado);
            imprimirFormularioCommand = new DelegateCommand(ImprimirMandatos, ExistemVariosRegistosSeleccionado);
            criarMovimentosCommand = new DelegateCommand(CriarMovimentos, ExistemVariosRegistosSeleccionado);
            exportarCommand = new DelegateCommand(ExportarMandatos, ExistemVariosRegistosSeleccionado);
            limparFiltrosCommand = new DelegateCommand(LimparFiltros);

            PropertyChanged += ProcuraViewModel_PropertyChanged;
        }

        private void ProcuraViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only these two properties feed the CanExecute checks, so only their changes need to
            // re-evaluate the commands.
            if (e.PropertyName == Member.NameOf(() => RegistosSeleccionados) || e.PropertyName == Member.NameOf(() => EmAccaoDemorada))
                ActualizarComandos();

            // Any filter change reloads the list.
            if (e.PropertyName == Member.NameOf(() => FiltroNrMandato) ||
                e.PropertyName == Member.NameOf(() => FiltroIban) ||
                e.PropertyName == Member.NameOf(() => FiltroEstadoMandato) ||
                e.PropertyName == Member.NameOf(() => FiltroCategoria1) ||
                e.PropertyName == Member.NameOf(() => FiltroCategoria2))
            {
                ObtemDados();
            }
        }

        private void ActualizarComandos()
        {
            detalheCommand.RaiseCanExecuteChanged();
            imprimirFormularioCommand.RaiseCanExecuteChanged();
            criarMovimentosCommand.RaiseCanExecuteChanged();
            exportarCommand.RaiseCanExecuteChanged();
        }

        #region Métodos dos comandos
        /// <summary>
        /// Reads the full mandate of the selected row and hands it to the detail pages under
        /// "DDMandato".
        /// </summary>
        public void ObterDetalhe()
        {
            // The CanExecute check guarantees exactly one selected row with loaded Data, so index
            // 0 is safe to read here.
            ApplicationBag.Instance.SetBag(DebitosDirectosChaves.MandatoEdicao, MandatoDataAccess.Obter(registosSeleccionados[0].Data.Id));
            if (NavegarDetalhe != null)
                NavegarDetalhe();
        }

        /// <summary>
        /// Hands the selected rows to the print page under "DDListaMandatos".
        /// </summary>
        public void ImprimirMandatos()
        {
            if (!ConfirmaTarefaDemorada()) return;

            BusyManager.SetBusyState();
            // ObtemSeleccionados builds a new list, and Impressao.OnNavigatedTo reads it back
            // under this same key.
            ApplicationBag.Instance.SetBag(DebitosDirectosChaves.ListaMandatos, ObtemSeleccionados());
            if (NavegarImpressao != null)
                NavegarImpressao();
        }

        /// <summary>
        /// Adds a collection line for each selected active mandate to the file under construction,
        /// then opens that file.
        /// </summary>
        public void CriarMovimentos()
        {
            if (!ConfirmaTarefaDemorada()) return;

            BusyManager.SetBusyState();
            var entidade = ContextoAplicacao.Instance.EntidadeCredora;
            // The file under construction for the entity is fetched first, and the new collection
            // lines are then added to it.
            var ficheiro = FicheiroDDDataAccess.ObterFicheiroConstrucao(entidade);
            // The translated "View_Notprovided" text is passed to the data access together with
            // the selected rows.
            MovimentoDDDataAccess.CriarPorMandatos(entidade, ObtemSeleccionados(), ficheiro, TranslationResourceManager.Instance.GetString("View_Notprovided"));

            if (NavegarReenvio != null)
                NavegarReenvio();
        }

        /// <summary>
        /// Exports the selected mandates: the export page writes them through
        /// MandatoDataAccess.Exportar, which takes a collection of Mandato.
        /// </summary>
        public void ExportarMandatos()
        {
            if (!ConfirmaTarefaDemorada()) return;

            BusyManager.SetBusyState();
            // Each selected row costs a separate read of the full mandate, which is why large
            // selections ask for confirmation first.
            List<Mandato> lista = ObtemSeleccionados().Select(m => MandatoDataAccess.Obter(m.Id)).ToList();
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", lista);
            ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", MandatoDataAccess.Exportar);
            // Success and failure on the export page both return to this page.
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (NavegarExportacao != null)
                NavegarExportacao();
        }

        /// <summary>
        /// Clears every filter; each cleared filter reloads the list.
        /// </summary>
        public void LimparFiltros()
        {
            // Only filters that were set raise a change, so with two filters set the list reloads
            // twice, and with none set it does not reload.
            FiltroNrMandato = null;
            FiltroIban = null;
            FiltroEstadoMandato = null;
            FiltroCategoria1 = null;
            FiltroCategoria2 = null;
        }

        /// <summary>
        /// Below TarefaDemoradaQuantidadeRegistos selected rows, or with no warning delegate, it
        /// goes on without asking.
        /// </summary>
        private bool ConfirmaTarefaDemorada()
        {
            // The count includes rows whose Data has not loaded. So 99 selected rows go ahead
            // silently, while 100 rows call AvisarTarefaDemorada, and its false answer cancels the
            // task.
            return RegistosSeleccionados.Count < TarefaDemoradaQuantidadeRegistos || AvisarTarefaDemorada == null || AvisarTarefaDemorada();
        }

        private List<MandatoPesquisaDataModel> ObtemSeleccionados()
        {
            // Rows whose Data is still null are skipped, so the list handed on can be shorter than
            // the selection count.
            return registosSeleccionados.Where(r => r.Data != null).Select(r => r.Data).ToList();
        }

        public bool ExisteUmRegistoSeleccionado()
        {
            return registosSeleccionados != null && registosSeleccionados.Count == 1 && registosSeleccionados[0].Data != null;
        }

        public bool ExistemVariosRegistosSeleccionado()
        {
            // A single selected row is enough here, and unlike ExisteUmRegistoSeleccionado this
            // does not check whether Data is loaded.
            return !EmAccaoDemorada && registosSeleccionados != null && registosSeleccionados.Count >= 1;
        }
        #endregion

        /// <summary>
        /// Loads the filters' lists and the mandates; without a creditor entity in context (and no
        /// default one) it asks for one instead.
        /// </summary>
        public override void Inicializar()
        {
            // When this returns false, the filter lists and the mandates stay unloaded, and the
            // chooser delegate has already been called.
            if (!ValidarExistenciaContexto())
                return;

            base.Inicializar();

            Categorias1 = Categoria1DDDataAccess.ObterTodas().ToObservableCollection();
            Categorias2 = Categoria2DDDataAccess.ObterTodas().ToObservableCollection();
            EstadosMandato = EstadoMandatoDataAccess.ObterTodos().ToObservableCollection();

            ObtemDados();
        }

        internal void ObtemDados()
        {
            var entidade = ContextoAplicacao.Instance.EntidadeCredora;
            // Without an entity there is no query, and the current list and selection are left as
            // they are.
            if (entidade == null) return;

            // The old collection is disposed before being replaced, so its loaded pages are
            // released.
            if (Mandatos != null)
                Mandatos.Dispose();

            var provider = new MandatoDataProvider(entidade, FiltroNrMandato, FiltroIban, FiltroCategoria1, FiltroCategoria2, FiltroEstadoMandato);
            // Each page request fetches TamanhoPagina rows, so row 1200 falls in the third page
            // (rows 1000 to 1499).
            Mandatos = new AsyncVirtualizingCollection<MandatoPesquisaDataModel>(provider, TamanhoPagina, long.MaxValue);
            Mandatos.PropertyChanged += Mandatos_PropertyChanged;
            // A new list invalidates the old selection, and the new empty collection disables all
            // four selection-based commands.
            RegistosSeleccionados = new ObservableCollection<DataWrapper<MandatoPesquisaDataModel>>();
        }

        private void Mandatos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var lista = sender as AsyncVirtualizingCollection<MandatoPesquisaDataModel>;
            // The reference check ignores IsLoading changes from collections that have already
            // been replaced.
            if (lista != null && lista == Mandatos && e.PropertyName == "IsLoading")
                EmAccaoDemorada = lista.IsLoading;
        }

        /// <summary>
        /// Selecciona os registos para a propriedade RegistosSeleccionados.
        /// </summary>
        internal void SeleccionaRegistos(IList lista)
        {
            // A new collection is always built, so the setter sees a different reference and
            // always refreshes the commands, even for the same rows. Items that are not
            // DataWrapper of MandatoPesquisaDataModel make Cast throw.
            RegistosSeleccionados = lista.Cast<DataWrapper<MandatoPesquisaDataModel>>().ToObservableCollection();
        }

        /// <summary>
        /// Releases the loaded pages; Inicializar loads them again.
        /// </summary>
        internal void Dispose()
        {
            // Mandatos keeps its reference after disposal, and the next ObtemDados disposes it
            // before building a new one.
            if (Mandatos != null)
                Mandatos.Dispose();
        }

        /// <summary>
        /// Valida se existe entidade credora em contexto; senão usa a de omissão do banco ou pede
        /// para se escolher uma.
        /// </summary>
        public bool ValidarExistenciaContexto()
        {
            // This follows the same fallback as IndiceViewModel.IniciarNavegacao. Assigning the
            // default entity changes the shared context that every other direct-debit page reads.
            if (ContextoAplicacao.Instance.EntidadeCredora != null)
                return true;

            var entidade = EntidadeCredoraDataAccess.ObtemOmissao(ContextoAplicacao.Instance.Banco);
            if (entidade != null)
            {
                ContextoAplicacao.Instance.EntidadeCredora = entidade;
                return true;
            }

            if (NavegarEscolhaContexto != null)
                NavegarEscolhaContexto();

            // False is returned even after the chooser opens, because the entity is only known
            // once the user picks one.
            return false;
        }
    }
}

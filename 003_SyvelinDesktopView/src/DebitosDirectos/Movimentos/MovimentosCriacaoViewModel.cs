/*
 * View model that builds up the FicheiroDD under construction for the current EntidadeCredora.
 * Lines can be added one at a time or in bulk from mandates filtered by two categories, and the
 * file can be saved, cleared or generated. Inicializar must run first, because Ficheiro stays null
 * until then and several methods use it without a check. Generating stores the file, an export
 * delegate and completion commands in ApplicationBag under string keys, then invokes
 * NavegarGravacaoFicheiro. Changes to the category filters reload the mandate list through a
 * handler on the view model's own PropertyChanged.
 */
namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos {
    internal class MovimentosCriacaoViewModel : AbstractViewModel {
        private Syvelin.Business.DebitosDirectos.DataModel.FicheiroDDDataModel ficheiro;
        private System.Collections.ObjectModel.ObservableCollection<Syvelin.Model.DebitosDirectos.Categoria1DD> categorias1;
        private System.Collections.ObjectModel.ObservableCollection<Syvelin.Model.DebitosDirectos.Categoria2DD> categorias2;
        private Syvelin.Model.DebitosDirectos.Categoria1DD filtroCategoria1;
        private Syvelin.Model.DebitosDirectos.Categoria2DD filtroCategoria2;
        private System.DateTime dataLancamento;
        private System.Collections.ObjectModel.ObservableCollection<Syvelin.Business.DebitosDirectos.DataModel.MandatoPesquisaDataModel> mandatos;
        private Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel movimentoSeleccionado;
        /// <summary>
        /// The command fields are created in the constructor and exposed through the ICommand
        /// properties below. Movimentos_CollectionChanged asks each one to re-query CanExecute.
        /// </summary>
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand gravarCommand;
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand removerLinhasCommand;
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand removerLinhaCommand;
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand adicionarLinhaCommand;
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand gerarCommand;
        public Syvelin.Desktop.View.Helpers.Command.DelegateCommand popularCommand;
        /// <summary>
        /// Callbacks set by the view. If ConfirmarEliminacao is unset, RemoverLinhas does nothing.
        /// If ConfirmarCancelamentoEdicao is unset, Cancelar discards changes without asking.
        /// Navigation callbacks that are unset are simply not called.
        /// </summary>
        public System.Func<bool> ConfirmarEliminacao;
        public System.Func<bool> ConfirmarCarregamentoMassivo;
        public System.Func<bool> ConfirmarCancelamentoEdicao;
        public System.Action NavegarGravacaoFicheiro;
        public System.Action NavegarRelatorio;
        /// <summary>
        /// Set by the view. Valido invokes BindingErros and ApresentarErroFormulario without a null
        /// check, so both must be set before Gravar or Gerar runs.
        /// </summary>
        private System.Func<bool> bindingIsValid;
        private System.Func<System.Collections.Generic.List<string>> bindingErros;
        private System.Action<string> apresentarErroFormulario;
        public Syvelin.Business.DebitosDirectos.DataModel.FicheiroDDDataModel Ficheiro {
            get {
                return ficheiro;
            }
            set {
                if (ficheiro == value) return;
                ficheiro = value;
                // A null property name is passed, so all bindings refresh instead of one. Because
                // a null name matches none of the names checked in
                // MovimentosCriacaoViewModel_PropertyChanged, setters written this way never
                // trigger its work.
                OnPropertyChanged(null);
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<Syvelin.Model.DebitosDirectos.Categoria1DD> Categorias1 {
            get {
                return categorias1;
            }
            set {
                if (categorias1 == value) return;
                categorias1 = value;
                OnPropertyChanged(null);
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<Syvelin.Model.DebitosDirectos.Categoria2DD> Categorias2 {
            get {
                return categorias2;
            }
            set {
                if (categorias2 == value) return;
                categorias2 = value;
                OnPropertyChanged(null);
            }
        }
        public Syvelin.Model.DebitosDirectos.Categoria1DD FiltroCategoria1 {
            get {
                return filtroCategoria1;
            }
            set {
                if (filtroCategoria1 == value) return;
                filtroCategoria1 = value;
                // The setter raises its own name so the PropertyChanged handler can recognise it
                // and reload the mandates.
                OnPropertyChanged(nameof(FiltroCategoria1));
            }
        }
        public Syvelin.Model.DebitosDirectos.Categoria2DD FiltroCategoria2 {
            get {
                return filtroCategoria2;
            }
            set {
                if (filtroCategoria2 == value) return;
                filtroCategoria2 = value;
                OnPropertyChanged(nameof(FiltroCategoria2));
            }
        }
        public System.DateTime DataLancamento {
            get {
                return dataLancamento;
            }
            set {
                if (dataLancamento == value) return;
                dataLancamento = value;
                OnPropertyChanged(null);
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<Syvelin.Business.DebitosDirectos.DataModel.MandatoPesquisaDataModel> Mandatos {
            get {
                return mandatos;
            }
            set {
                if (mandatos == value) return;
                mandatos = value;
                OnPropertyChanged(null);
            }
        }
        public Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel MovimentoSeleccionado {
            get {
                return movimentoSeleccionado;
            }
            set {
                if (movimentoSeleccionado == value) return;
                movimentoSeleccionado = value;
                OnPropertyChanged(nameof(MovimentoSeleccionado));
            }
        }
        public System.Windows.Input.ICommand GravarCommand {
            get {
                return gravarCommand;
            }
        }
        public System.Windows.Input.ICommand RemoverLinhasCommand {
            get {
                return removerLinhasCommand;
            }
        }
        public System.Windows.Input.ICommand RemoverLinhaCommand {
            get {
                return removerLinhaCommand;
            }
        }
        public System.Windows.Input.ICommand AdicionarLinhaCommand {
            get {
                return adicionarLinhaCommand;
            }
        }
        public System.Windows.Input.ICommand GerarCommand {
            get {
                return gerarCommand;
            }
        }
        public System.Windows.Input.ICommand PopularCommand {
            get {
                return popularCommand;
            }
        }
        /// <summary>
        /// Merges the form's binding errors with Ficheiro.GetErrors(null), shows them joined by
        /// newlines and returns false if there are any. For example, one binding error plus two
        /// file errors give a three-line message and false.
        /// </summary>
        private bool Valido() {
            System.Collections.Generic.List<string> erros = new System.Collections.Generic.List<string>();
            erros.AddRange(BindingErros.Invoke());
            erros.AddRange(Ficheiro.GetErrors(null));
            if (erros.Count > 0) {
                ApresentarErroFormulario.Invoke(string.Join(System.Environment.NewLine, erros));
                return false;
            } else return true;
        }
        private void Gravar() {
            if (Ficheiro == null) return;
            // The busy state is set before validation, so it is set even when validation fails and
            // nothing is saved.
            Syvelin.Desktop.View.Helpers.BusyManager.SetBusyState();
            if (!Valido()) return;
            // Movements are pushed into the file by PersistirMovimentos before the data-access
            // layer saves the file.
            Ficheiro.PersistirMovimentos();
            Syvelin.Business.DebitosDirectos.DataAccess.FicheiroDDDataAccess.Gravar(Ficheiro);
        }
        private void RemoverLinhas() {
            // Runs only when a ConfirmarEliminacao callback exists and returns true. It then
            // clears every movement and saves at once through GravarCommand, so the clearing is
            // persisted without a separate save.
            if (ConfirmarEliminacao != null && ConfirmarEliminacao.Invoke()) {
                Syvelin.Desktop.View.Helpers.BusyManager.SetBusyState();
                Ficheiro.LimpaMovimentos();
                if (GravarCommand != null) GravarCommand.Execute(null);
            }
        }
        private void RemoverLinha() {
            // Removes the selected movement. The command's CanExecute, PodeRemoverLinha, is true
            // only while a movement is selected.
            Ficheiro.RemoveMovimento(MovimentoSeleccionado);
        }
        private bool PodeRemoverLinha() {
            return movimentoSeleccionado != null;
        }
        private void AdicionarLinha() {
            if (Ficheiro == null) return;
            Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel movimento = new Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel();
            // NovoMovimento stamps the empty movement with DataLancamento and the file's reference
            // before adding it.
            NovoMovimento(movimento);
        }
        /// <summary>
        /// Completion callback stored in ApplicationBag by Gerar; on failure it does nothing. On
        /// success it reloads the FicheiroDD through a ref local, because Reload may hand back
        /// another instance. That instance is put back into Ficheiro and replaces the "DDFicheiro"
        /// bag entry.
        /// </summary>
        private void FimGravacao(bool sucesso) {
            if (!sucesso) {
            } else {
                Syvelin.Model.DebitosDirectos.FicheiroDD ficheiroDD = Ficheiro.FicheiroDD;
                Syvelin.Business.DebitosDirectos.DataAccess.FicheiroDDDataAccess.Reload(ref ficheiroDD);
                Ficheiro.FicheiroDD = ficheiroDD;
                ApplicationBag.Instance.SetBag<Syvelin.Model.DebitosDirectos.FicheiroDD>("DDFicheiro", ficheiroDD);
            }
        }
        private void FinalizarGeracao() {
            if (NavegarRelatorio != null) NavegarRelatorio.Invoke();
        }
        private void Gerar() {
            Syvelin.Desktop.View.Helpers.BusyManager.SetBusyState();
            // An invalid form returns here, so the bag is not filled and NavegarGravacaoFicheiro
            // is not called.
            if (!Valido()) return;
            Gravar();
            // Stores in ApplicationBag, under fixed keys: the file, its Id as the export argument,
            // FicheiroDDDataAccess.Exportar as the writer and FimGravacao for the outcome. It also
            // stores the commands to run on success (FinalizarGeracao, which calls
            // NavegarRelatorio) and on error (BrowseBack).
            ApplicationBag.Instance.SetBag<Syvelin.Model.DebitosDirectos.FicheiroDD>("DDFicheiro", Ficheiro.FicheiroDD);
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", Ficheiro.Id);
            ApplicationBag.Instance.SetBag<System.Action<System.IO.TextWriter, object>>("ExportarFuncao", new System.Action<System.IO.TextWriter, object>(Syvelin.Business.DebitosDirectos.DataAccess.FicheiroDDDataAccess.Exportar));
            ApplicationBag.Instance.SetBag<System.Action<bool>>("FimGravacao", new System.Action<bool>(FimGravacao));
            ApplicationBag.Instance.SetBag<System.Windows.Input.ICommand>("FinalizadoSucessoCommand", new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(FinalizarGeracao)));
            ApplicationBag.Instance.SetBag<System.Windows.Input.ICommand>("FinalizadoErroCommand", System.Windows.Input.NavigationCommands.BrowseBack);
            // Navigation comes last, so every bag entry is set before the next page is opened.
            if (NavegarGravacaoFicheiro != null) NavegarGravacaoFicheiro.Invoke();
        }
        public void Popular() {
            if (Ficheiro == null) return;
            // Gets movements for the current creditor's mandates that match both category filters,
            // passing null filters as they are. Each movement is added through NovoMovimento,
            // which gives it the same date and reference as a manually added line.
            System.Collections.Generic.IList<Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel> movimentos = Syvelin.Business.DebitosDirectos.DataAccess.MandatoDataAccess.ObterParaMovimentos(ContextoAplicacao.Instance.EntidadeCredora, string.Empty, string.Empty, FiltroCategoria1, FiltroCategoria2);
            foreach (Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel movimento in movimentos) {
                NovoMovimento(movimento);
            }
        }
        private bool ExistemRegistos() {
            return Ficheiro != null && Ficheiro.ExistemRegistos();
        }
        public System.Func<bool> BindingIsValid {
            get => bindingIsValid;
            set => bindingIsValid = value;
        }
        public System.Func<System.Collections.Generic.List<string>> BindingErros {
            get => bindingErros;
            set => bindingErros = value;
        }
        public System.Action<string> ApresentarErroFormulario {
            get => apresentarErroFormulario;
            set => apresentarErroFormulario = value;
        }
        public void NovoMovimento(Syvelin.Business.DebitosDirectos.DataModel.MovimentoDDDataModel mov) {
            // Only the date part of DataLancamento is kept; a time such as 14:30 is dropped.
            mov.DataLancamento = new System.Nullable<System.DateTime>(DataLancamento.Date);
            // A null or empty file reference falls back to the translated "View_Notprovided" text,
            // which Inicializar also sets as the file's initial reference.
            mov.ReferenciaUtilizador = string.IsNullOrEmpty(Ficheiro.ReferenciaUtilizador) ? Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Notprovided") : Ficheiro.ReferenciaUtilizador;
            Ficheiro.AdicionaMovimento(mov);
        }
        public override void Inicializar() {
            Syvelin.Model.EntidadeCredora entidade = ContextoAplicacao.Instance.EntidadeCredora;
            // Without a current creditor, Ficheiro stays null. The commands gated by
            // ExistemRegistos then stay disabled, and Gravar, AdicionarLinha and Popular return
            // early.
            if (entidade == null) return;
            Syvelin.Model.DebitosDirectos.FicheiroDD ficheiroDD = Syvelin.Business.DebitosDirectos.DataAccess.FicheiroDDDataAccess.ObterFicheiroConstrucao(entidade);
            Ficheiro = new Syvelin.Business.DebitosDirectos.DataModel.FicheiroDDDataModel(ficheiroDD);
            // This subscription lets every command re-query CanExecute when lines change; for
            // example, the first added line enables RemoverLinhas and Gerar.
            Ficheiro.Movimentos.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Movimentos_CollectionChanged);
            DataLancamento = System.DateTime.Today;
            // Resetting a filter that was already null raises no notification. Only a previously
            // set filter triggers a reload, so FiltrarMandatos is called at the end to load the
            // unfiltered list in every case.
            FiltroCategoria1 = null;
            FiltroCategoria2 = null;
            Ficheiro.ReferenciaUtilizador = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Notprovided");
            Categorias1 = Syvelin.Utilities.Extensions.CollectionExtensions.ToObservableCollection<Syvelin.Model.DebitosDirectos.Categoria1DD>(Syvelin.Business.DebitosDirectos.DataAccess.Categoria1DDDataAccess.ObterTodas());
            Categorias2 = Syvelin.Utilities.Extensions.CollectionExtensions.ToObservableCollection<Syvelin.Model.DebitosDirectos.Categoria2DD>(Syvelin.Business.DebitosDirectos.DataAccess.Categoria2DDDataAccess.ObterTodas());
            // Mandatos is filled only after Categorias1 and Categorias2 are loaded.
            FiltrarMandatos();
        }
        private void Movimentos_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
            if (gravarCommand != null) gravarCommand.RaiseCanExecuteChanged();
            if (removerLinhasCommand != null) removerLinhasCommand.RaiseCanExecuteChanged();
            if (removerLinhaCommand != null) removerLinhaCommand.RaiseCanExecuteChanged();
            if (adicionarLinhaCommand != null) adicionarLinhaCommand.RaiseCanExecuteChanged();
            if (gerarCommand != null) gerarCommand.RaiseCanExecuteChanged();
            if (popularCommand != null) popularCommand.RaiseCanExecuteChanged();
        }
        public MovimentosCriacaoViewModel() {
            // This runs before the commands and the PropertyChanged handler exist, so the
            // notification triggers nothing yet.
            DataLancamento = System.DateTime.Today;
            gravarCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(Gravar));
            removerLinhasCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(RemoverLinhas), new System.Func<bool>(ExistemRegistos));
            removerLinhaCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(RemoverLinha), new System.Func<bool>(PodeRemoverLinha));
            adicionarLinhaCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(AdicionarLinha));
            gerarCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(Gerar), new System.Func<bool>(ExistemRegistos));
            popularCommand = new Syvelin.Desktop.View.Helpers.Command.DelegateCommand(new System.Action(Popular));
            // The view model listens to its own notifications to react to filter and selection
            // changes.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MovimentosCriacaoViewModel_PropertyChanged);
        }
        private void MovimentosCriacaoViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Member.NameOf turns each lambda into a property name. Only FiltroCategoria1,
            // FiltroCategoria2 and MovimentoSeleccionado trigger work here, because those setters
            // raise their own names.
            if (e.PropertyName == Syvelin.Utilities.Member.NameOf((() => FiltroCategoria1)) || e.PropertyName == Syvelin.Utilities.Member.NameOf((() => FiltroCategoria2))) {
                FiltrarMandatos();
            } else if (e.PropertyName == Syvelin.Utilities.Member.NameOf((() => MovimentoSeleccionado))) {
                // RemoverLinha is enabled or disabled as the selection changes, because the
                // collection handler does not see selection changes.
                removerLinhaCommand.RaiseCanExecuteChanged();
            }
        }
        private void FiltrarMandatos() {
            // Replaces Mandatos with a new collection of the current creditor's active mandates
            // that match the filters. The setter then notifies all bindings.
            this.Mandatos = Syvelin.Utilities.Extensions.CollectionExtensions.ToObservableCollection<Syvelin.Business.DebitosDirectos.DataModel.MandatoPesquisaDataModel>(Syvelin.Business.DebitosDirectos.DataAccess.MandatoDataAccess.ObterActivos(ContextoAplicacao.Instance.EntidadeCredora, string.Empty, string.Empty, FiltroCategoria1, FiltroCategoria2));
        }
        public bool Cancelar() {
            // Returns false only when the file has changed data, a ConfirmarCancelamentoEdicao
            // callback exists and it returns false. In every other case, including a null
            // Ficheiro, pending changes are discarded and true is returned.
            if (Ficheiro != null && Ficheiro.TemDadosAlterados && ConfirmarCancelamentoEdicao != null && !ConfirmarCancelamentoEdicao.Invoke()) {
                return false;
            } else {
                // CancelChanges is called on the SyvelinDb singleton, not on Ficheiro alone.
                Syvelin.Model.SyvelinDb.Instance.CancelChanges();
                return true;
            }
        }
    }
}

/*
 * Edits one user, either new or loaded from the ApplicationBag entry that ProcuraViewModel fills.
 * It loads the banks and permissions that can be assigned. Commands add or remove items in the
 * data model's selection collections and record that something changed. Gravar pushes the
 * selection into the entity, validates using the model's errors and the page's binding callbacks,
 * then inserts or updates and navigates away. PodeCancelar asks before unsaved data or selection
 * changes are dropped; Cancelar itself only discards. The page supplies the callbacks, and any of
 * them may be null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities.Extensions;
using Syvelin.Utilities.Security;

namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    /// <summary>
    /// Implementa a ViewModel do detalhe de um utilizador (novo ou em edição).
    /// </summary>
    class DetalheViewModel : AbstractViewModel
    {
        /// <summary>
        /// Chave do utilizador em contexto no ApplicationBag.
        /// </summary>
        public const string ChaveUtilizador = "AdmUtilizador";

        /// <summary>
        /// A single field backs both ModoEdicao and ModoNovo; false means a new user.
        /// </summary>
        private bool modoEdicao;

        /// <summary>
        /// Bancos ou permissões alterados desde o carregamento; a entidade só os recebe ao gravar.
        /// </summary>
        private bool seleccaoAlterada;

        private UtilizadorDataModel utilizador;
        private ObservableCollection<Banco> bancos;
        private ObservableCollection<Permissao> permissoes;

        private DelegateCommand gravarCommand;
        private DelegateCommand cancelarCommand;
        private DelegateCommand<Banco> adicionarBancoCommand;
        private DelegateCommand<Banco> removerBancoCommand;
        private DelegateCommand<Permissao> adicionarPermissaoCommand;
        private DelegateCommand<Permissao> removerPermissaoCommand;

        /// <summary>
        /// The page sets this once its form exists. When it is null, Gravar skips the binding
        /// check.
        /// </summary>
        public Func<bool> BindingIsValid { get; set; }

        /// <summary>
        /// When this is null, no binding errors are added to the list shown to the user.
        /// </summary>
        public Func<List<string>> BindingErros { get; set; }

        /// <summary>
        /// When this is null, invalid input still stops the save, but no message appears.
        /// </summary>
        public Action<string> ApresentarErroFormulario { get; set; }

        /// <summary>
        /// When this is null, PodeCancelar lets the cancel proceed without asking.
        /// </summary>
        public Func<bool> ConfirmaCancelamento { get; set; }

        /// <summary>
        /// When this is null, a successful save leaves the page where it is.
        /// </summary>
        public Action NavegarPosGravacao { get; set; }

        public DetalheViewModel()
        {
            // Only the save and cancel commands have a CanExecute predicate. The four selection
            // commands are built without one.
            this.gravarCommand = new DelegateCommand(this.Gravar, this.PodeGravar);
            this.cancelarCommand = new DelegateCommand(this.Cancelar, this.PodeCancelar);
            // These lambdas read Utilizador when they run, so they act on whichever model is
            // loaded at that moment and need one to be loaded.
            this.adicionarBancoCommand = new DelegateCommand<Banco>(b => this.Adiciona(this.Utilizador.BancosSelecionados, b));
            this.removerBancoCommand = new DelegateCommand<Banco>(b => this.Remove(this.Utilizador.BancosSelecionados, b));
            this.adicionarPermissaoCommand = new DelegateCommand<Permissao>(p => this.Adiciona(this.Utilizador.PermissoesSelecionadas, p));
            this.removerPermissaoCommand = new DelegateCommand<Permissao>(p => this.Remove(this.Utilizador.PermissoesSelecionadas, p));
        }

        /// <summary>
        /// Carrega as listas de bancos e permissões que se podem atribuir.
        /// </summary>
        private void CarregarDadosBase()
        {
            this.Bancos = BancoDataAccess.Obter().ToObservableCollection();
            this.Permissoes = PermissaoDataAccess.Obter().ToObservableCollection();
            // The flag is reset here, so a newly loaded user starts with no pending selection
            // change.
            this.seleccaoAlterada = false;
        }

        /// <summary>
        /// Carrega um novo utilizador, activo e com salt próprio (o salt tem de existir antes da password).
        /// </summary>
        public void CarregarNovoUtilizador()
        {
            // Setting ModoNovo makes Gravar call Insere rather than Actualiza.
            this.ModoNovo = true;
            this.CarregarDadosBase();

            var novo = new UtilizadorDataModel();
            novo.Salt = SaltEncoder.NewSalt();
            novo.Activo = true;
            this.Utilizador = novo;
        }

        /// <summary>
        /// Carrega para edição o utilizador em contexto (ApplicationBag, chave <see cref="ChaveUtilizador"/>).
        /// </summary>
        public void CarregarUtilizador()
        {
            // Edit mode makes Gravar call Actualiza for this user.
            this.ModoEdicao = true;
            this.CarregarDadosBase();

            Utilizador entidade;
            // The entry is written by ProcuraViewModel.ObterDetalhe. Without it, loading stops
            // with an exception.
            if (!ApplicationBag.Instance.TryGetBag<Utilizador>(ChaveUtilizador, out entidade))
            {
                throw new InvalidOperationException("Não há utilizador em contexto");
            }

            var dataModel = new UtilizadorDataModel(entidade);
            // This is the counterpart of SincronizaSeleccaoParaUtilizador in Gravar, and it runs
            // before the model is exposed through Utilizador.
            dataModel.SincronizaSeleccaoDeUtilizador();
            this.Utilizador = dataModel;
        }

        public bool ModoEdicao
        {
            get { return this.modoEdicao; }
            set
            {
                // Both properties are notified because they share modoEdicao.
                if (this.modoEdicao == value)
                    return;
                this.modoEdicao = value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("ModoNovo");
            }
        }

        public bool ModoNovo
        {
            get { return !this.modoEdicao; }
            set
            {
                // Example: ModoNovo = true when modoEdicao is already false returns at once.
                // Otherwise it sets modoEdicao to false and notifies both properties.
                if (this.modoEdicao == !value)
                    return;
                this.modoEdicao = !value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("ModoEdicao");
            }
        }

        public UtilizadorDataModel Utilizador
        {
            get { return this.utilizador; }
            set
            {
                if (this.utilizador == value)
                    return;
                this.utilizador = value;
                this.OnPropertyChanged();
                // PodeGravar depends on Utilizador being non-null, so the save command's
                // CanExecute is re-queried here.
                this.gravarCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Todos os bancos.
        /// </summary>
        public ObservableCollection<Banco> Bancos
        {
            get { return this.bancos; }
            set
            {
                if (this.bancos == value)
                    return;
                this.bancos = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Todas as permissões.
        /// </summary>
        public ObservableCollection<Permissao> Permissoes
        {
            get { return this.permissoes; }
            set
            {
                if (this.permissoes == value)
                    return;
                this.permissoes = value;
                this.OnPropertyChanged();
            }
        }

        public ICommand GravarCommand
        {
            get { return this.gravarCommand; }
        }

        public ICommand CancelarCommand
        {
            get { return this.cancelarCommand; }
        }

        public ICommand AdicionarBancoCommand
        {
            get { return this.adicionarBancoCommand; }
        }

        public ICommand RemoverBancoCommand
        {
            get { return this.removerBancoCommand; }
        }

        public ICommand AdicionarPermissaoCommand
        {
            get { return this.adicionarPermissaoCommand; }
        }

        public ICommand RemoverPermissaoCommand
        {
            get { return this.removerPermissaoCommand; }
        }

        /// <summary>
        /// Null items and items already present (by Contains) are ignored. Only an actual addition
        /// sets seleccaoAlterada; adding bank B twice flags once and stores B once.
        /// </summary>
        private void Adiciona<T>(ObservableCollection<T> seleccao, T item)
        {
            if (item == null || seleccao.Contains(item))
                return;
            seleccao.Add(item);
            this.seleccaoAlterada = true;
        }

        private void Remove<T>(ObservableCollection<T> seleccao, T item)
        {
            // The flag is set only when Remove returns true, meaning the item was present.
            if (item != null && seleccao.Remove(item))
                this.seleccaoAlterada = true;
        }

        /// <summary>
        /// Passa a selecção de bancos e permissões para o utilizador, valida e grava.
        /// </summary>
        public void Gravar()
        {
            // Gravar is public, so it can be called directly; it returns early when no user is
            // loaded.
            if (!this.PodeGravar())
                return;

            // The at-least-one rules read the entity's collections, so the selection goes first.
            this.Utilizador.SincronizaSeleccaoParaUtilizador();
            // The errors are read after the sync, so rules about the entity's banks and
            // permissions see the current selection.
            List<string> erros = this.ObtemListaErros();

            if ((this.BindingIsValid != null && !this.BindingIsValid()) || erros.Count > 0)
            {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return;
            }

            // ModoNovo, set by CarregarNovoUtilizador or cleared by CarregarUtilizador, chooses
            // between Insere and Actualiza.
            if (this.ModoNovo)
                UtilizadorDataAccess.Insere(this.Utilizador);
            else
                UtilizadorDataAccess.Actualiza(this.Utilizador);

            // The flag is cleared, so selection changes that are now saved do not make
            // PodeCancelar ask again.
            this.seleccaoAlterada = false;

            if (this.NavegarPosGravacao != null)
                this.NavegarPosGravacao();
        }

        /// <summary>
        /// Collects the data model's errors for a null property name, then the page's binding
        /// errors when BindingErros is set.
        /// </summary>
        private List<string> ObtemListaErros()
        {
            List<string> erros = new List<string>();
            erros.AddRange(this.Utilizador.GetErrors(null));

            if (this.BindingErros != null)
                erros.AddRange(this.BindingErros());

            return erros;
        }

        public bool PodeGravar()
        {
            // This only checks that a user is loaded; validation happens inside Gravar.
            return this.Utilizador != null;
        }

        /// <summary>
        /// Descarta as alterações pendentes.
        /// </summary>
        public void Cancelar()
        {
            // Nothing is asked here. The confirmation sits in PodeCancelar, which Editar calls
            // before Execute.
            UtilizadorDataAccess.Cancelar();
        }

        /// <summary>
        /// Com dados alterados pergunta ao utilizador (pode abrir um diálogo).
        /// </summary>
        public bool PodeCancelar()
        {
            // With nothing loaded, there is nothing to lose.
            if (this.Utilizador == null)
                return true;

            // The user is asked only when the model's data or the selection changed and a callback
            // exists. Answering no returns false and keeps the page open.
            if ((this.Utilizador.TemDadosAlterados || this.seleccaoAlterada) && this.ConfirmaCancelamento != null && !this.ConfirmaCancelamento())
                return false;

            return true;
        }
    }
}

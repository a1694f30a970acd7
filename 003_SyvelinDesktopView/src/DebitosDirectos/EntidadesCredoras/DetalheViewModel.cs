/*
 * Edits or creates a single creditor entity. It loads the list of service types, wraps the entity
 * in a data model and writes it back through EntidadeCredoraDataAccess. The page that hosts it
 * must call CarregarEntidadeCredora or CarregarNovaEntidadeCredora before the commands are used,
 * since these set the mode, the entity and the change handlers that refresh the Save command. The
 * host also plugs in optional delegates for validation, dialogs and navigation; any delegate left
 * null is skipped, and its step then neither asks nor navigates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syvelin.Business;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Implementa a ViewModel do detalhe de uma entidade credora.
    /// </summary>
    class DetalheViewModel : AbstractViewModel
    {
        /// <summary>
        /// Indica se a entidade credora está em edição.
        /// </summary>
        private bool modoEdicao;

        /// <summary>
        /// Entidade credora desta página.
        /// </summary>
        private EntidadeCredoraDataModel entidadeCredora;

        /// <summary>
        /// Lista de tipos de serviço.
        /// </summary>
        private ObservableCollection<TipoServico> tiposServico;

        /// <summary>
        /// Comando Gravar.
        /// </summary>
        private DelegateCommand gravarCommand;

        /// <summary>
        /// Comando Eliminar.
        /// </summary>
        private DelegateCommand eliminarCommand;

        /// <summary>
        /// Comando Cancelar.
        /// </summary>
        private DelegateCommand cancelarCommand;

        /// <summary>
        /// When null, Gravar skips the binding validity check and relies only on the listed errors.
        /// </summary>
        public Func<bool> BindingIsValid { get; set; }

        /// <summary>
        /// Extra messages from the bindings, appended after the entity's own errors in
        /// ObtemListaErros.
        /// </summary>
        public Func<List<string>> BindingErros { get; set; }

        /// <summary>
        /// Receives every error message joined with newlines, and is called whenever Gravar refuses
        /// to save.
        /// </summary>
        public Action<string> ApresentarErroFormulario { get; set; }

        /// <summary>
        /// Returning false aborts Eliminar before anything is deleted; when null, the deletion goes
        /// ahead without asking.
        /// </summary>
        public Func<bool> ConfirmaEliminacao { get; set; }

        /// <summary>
        /// Consulted by PodeCancelar only when the entity has unsaved changes.
        /// </summary>
        public Func<bool> ConfirmaCancelamento { get; set; }

        public Action NavegarPosEliminacao { get; set; }

        /// <summary>
        /// Both navigation actions run only after a successful delete or save; when null, the page
        /// stays where it is.
        /// </summary>
        public Action NavegarPosGravacao { get; set; }

        /// <summary>
        /// Inicializa a instância de <see cref="DetalheViewModel"/>.
        /// </summary>
        public DetalheViewModel()
        {
            // Gravar is gated by PodeGravar and Cancelar by PodeCancelar, so a CanExecute query on
            // Cancel can open the confirmation dialog. Eliminar has no guard.
            this.gravarCommand = new DelegateCommand(this.Gravar, this.PodeGravar);
            this.eliminarCommand = new DelegateCommand(this.Eliminar);
            this.cancelarCommand = new DelegateCommand(this.Cancelar, this.PodeCancelar);
            // Listening to its own PropertyChanged lets a replaced or cleared EntidadeCredora
            // re-evaluate whether Gravar can execute.
            this.PropertyChanged += new PropertyChangedEventHandler(DetalheViewModel_PropertyChanged);
        }

        private void DetalheViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => EntidadeCredora))
            {
                if (this.gravarCommand != null)
                    this.gravarCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Attached to each loaded data model, so that every field edit re-checks PodeGravar and
        /// the Save button follows the validation errors.
        /// </summary>
        private void EntidadeCredora_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.gravarCommand != null)
                this.gravarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Carrega os dados base da página.
        /// </summary>
        private void CarregarDadosBase()
        {
            // The service types are fetched again on every load, and the whole collection is
            // replaced rather than updated in place.
            this.TiposServico = TipoServicoDataAccess.ObtemTodos().ToObservableCollection();
        }

        /// <summary>
        /// Carrega a entidade credora em contexto para edição.
        /// </summary>
        public void CarregarEntidadeCredora()
        {
            // Edit mode is set first, so Gravar will later take the Actualiza branch. The mode and
            // the service types are already set even if the lookup below throws.
            this.ModoEdicao = true;
            this.CarregarDadosBase();

            EntidadeCredora entidade;
            // Requires an entity to have been placed in the ApplicationBag under
            // "DDEntidadeCredora" before navigating here; otherwise an exception is thrown.
            if (!ApplicationBag.Instance.TryGetBag<EntidadeCredora>("DDEntidadeCredora", out entidade))
            {
                throw new InvalidOperationException("Não há entidade credora em contexto");
            }

            this.EntidadeCredora = new EntidadeCredoraDataModel(entidade);
            // The field handler is attached after the assignment. The replacement itself is
            // reported through this object's own PropertyChanged.
            this.EntidadeCredora.PropertyChanged += new PropertyChangedEventHandler(EntidadeCredora_PropertyChanged);
        }

        /// <summary>
        /// Carrega uma nova entidade credora.
        /// </summary>
        public void CarregarNovaEntidadeCredora()
        {
            // New mode clears modoEdicao, so Gravar will take the Insere branch.
            this.ModoNovo = true;
            this.CarregarDadosBase();

            this.EntidadeCredora = new EntidadeCredoraDataModel(new EntidadeCredora());
            this.EntidadeCredora.Banco = ContextoAplicacao.Instance.Banco;
            // Single throws unless exactly one service type has the code "CORE"; a missing or
            // duplicated code stops the creation.
            this.EntidadeCredora.TipoServico = TipoServicoDataAccess.ObtemTodos().Where(t => t.CodigoTipoServico == "CORE").Single();
            // The new, still unsaved entity is stored in the bag under the same key that edit mode
            // reads.
            ApplicationBag.Instance.SetBag<EntidadeCredora>("DDEntidadeCredora", this.EntidadeCredora.EntidadeCredora);
            this.EntidadeCredora.PropertyChanged += new PropertyChangedEventHandler(EntidadeCredora_PropertyChanged);
        }

        /// <summary>
        /// Entidade credora em edição.
        /// </summary>
        public bool ModoEdicao
        {
            get
            {
                return this.modoEdicao;
            }
            set
            {
                // ModoEdicao and ModoNovo share the single modoEdicao field, so each setter raises
                // change notifications for both names. For example, setting ModoNovo to true
                // stores false and notifies both "ModoNovo" and "ModoEdicao".
                if (this.modoEdicao == value)
                {
                    return;
                }

                this.modoEdicao = value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("ModoNovo");
            }
        }

        /// <summary>
        /// Nova entidade credora.
        /// </summary>
        public bool ModoNovo
        {
            get
            {
                return !this.modoEdicao;
            }
            set
            {
                // This is the same guard seen from the other side: setting ModoNovo to true while
                // modoEdicao is already false changes nothing and raises no notification.
                if (this.modoEdicao == !value)
                {
                    return;
                }

                this.modoEdicao = !value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("ModoEdicao");
            }
        }

        /// <summary>
        /// Entidade credora desta página.
        /// </summary>
        public EntidadeCredoraDataModel EntidadeCredora
        {
            get
            {
                return this.entidadeCredora;
            }
            set
            {
                // The check compares references, so assigning the same instance again raises no
                // notification and does not refresh Gravar.
                if (this.entidadeCredora == value)
                    return;
                this.entidadeCredora = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lista de tipos de serviço.
        /// </summary>
        public ObservableCollection<TipoServico> TiposServico
        {
            get
            {
                return this.tiposServico;
            }
            set
            {
                if (this.tiposServico == value)
                    return;
                this.tiposServico = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Comando Gravar.
        /// </summary>
        public ICommand GravarCommand
        {
            get
            {
                return this.gravarCommand;
            }
        }

        /// <summary>
        /// Comando Eliminar.
        /// </summary>
        public ICommand EliminarCommand
        {
            get
            {
                return this.eliminarCommand;
            }
        }

        /// <summary>
        /// Comando Cancelar.
        /// </summary>
        public ICommand CancelarCommand
        {
            get
            {
                return this.cancelarCommand;
            }
        }

        /// <summary>
        /// Grava as alterações à entidade credora.
        /// </summary>
        public void Gravar()
        {
            // The errors are gathered before the checks so they can be shown. ObtemListaErros
            // reads EntidadeCredora, so one of the load methods must have run first.
            List<string> errors = this.ObtemListaErros();

            // If any of the three checks fails, nothing is saved. If only BindingIsValid fails and
            // no messages were collected, the error dialog receives an empty string.
            if (!this.PodeGravar() || (this.BindingIsValid != null && !this.BindingIsValid()) || errors.Count > 0)
            {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(Environment.NewLine, errors));

                return;
            }

            // The mode chosen at load time decides between inserting and updating; nothing here
            // checks whether the record already exists.
            if (this.ModoNovo)
                EntidadeCredoraDataAccess.Insere(this.EntidadeCredora);
            else
                EntidadeCredoraDataAccess.Actualiza(this.EntidadeCredora);

            if (this.NavegarPosGravacao != null)
                this.NavegarPosGravacao();
        }

        /// <summary>
        /// Obtém a lista de erros de validação.
        /// </summary>
        /// <returns>lista de erros</returns>
        private List<string> ObtemListaErros()
        {
            List<string> errors = new List<string>();
            // The entity's own errors come first, then the binding errors, so the message order is
            // always model first, bindings second.
            errors.AddRange(this.EntidadeCredora.GetErrors(null));

            if (this.BindingErros != null)
                errors.AddRange(this.BindingErros());

            return errors;
        }

        /// <summary>
        /// Pode gravar as alterações feitas à entidade credora?
        /// </summary>
        /// <returns>verdadeiro se sim</returns>
        public bool PodeGravar()
        {
            // With no entity, for example after Eliminar has cleared it, saving is disabled.
            if (this.EntidadeCredora == null)
            {
                return false;
            }
            else
            {
                // Save is allowed only when the model reports no errors; binding errors are
                // checked later, in Gravar.
                bool result = this.EntidadeCredora.GetErrors(null).Count == 0;
                return result;
            }
        }

        /// <summary>
        /// Elimina a entidade credora.
        /// </summary>
        public void Eliminar()
        {
            // Declining the confirmation returns before the busy state is set and before anything
            // is deleted.
            if (this.ConfirmaEliminacao != null && !this.ConfirmaEliminacao())
            {
                return;
            }

            BusyManager.SetBusyState();

            // If the entity being deleted is the one held in the application context, the context
            // is cleared first; ContextoViewModel listens to that property and refreshes the
            // context bar.
            if (ContextoAplicacao.Instance.EntidadeCredora != null && ContextoAplicacao.Instance.EntidadeCredora.Id == this.EntidadeCredora.EntidadeCredora.Id)
                ContextoAplicacao.Instance.EntidadeCredora = null;

            EntidadeCredoraDataAccess.Elimina(this.EntidadeCredora.EntidadeCredora);
            // Clearing the entity raises PropertyChanged, which disables Gravar and makes
            // PodeCancelar return true without asking.
            this.EntidadeCredora = null;

            if (this.NavegarPosEliminacao != null)
                this.NavegarPosEliminacao();
        }

        /// <summary>
        /// Cancela as alterações.
        /// </summary>
        public void Cancelar()
        {
            // Discards pending changes through SyvelinDbHelper; no confirmation here, that happens
            // in PodeCancelar.
            SyvelinDbHelper.CancelaAlteracoes();
        }

        /// <summary>
        /// Pode cancelar as alterações?
        /// </summary>
        /// <returns>verdadeiro se sim</returns>
        public bool PodeCancelar()
        {
            // With no entity loaded there is nothing to lose, so cancelling is always allowed.
            if (this.EntidadeCredora == null)
            {
                return true;
            }

            // The dialog appears only when data was changed and a confirmation delegate exists; a
            // No answer blocks the cancel.
            if (this.EntidadeCredora.TemDadosAlterados && this.ConfirmaCancelamento != null && !this.ConfirmaCancelamento())
            {
                return false;
            }

            return true;
        }
    }
}

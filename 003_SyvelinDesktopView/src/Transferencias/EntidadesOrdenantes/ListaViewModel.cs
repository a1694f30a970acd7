/*
 * Holds the ordering entities of the context bank, the selected one and an export flag, with three
 * commands. Changes to the selection or to the list re-evaluate the detail and export commands
 * through the view model's own PropertyChanged. Detail and context change pass data through
 * ApplicationBag or ContextoAplicacao and then call the view's navigation action. Export puts the
 * list, a writer function and two completion commands in the bag before navigating.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    /// <summary>
    /// Lists the ordering entities of the current bank; leads to the detail, export or context
    /// change through actions set by the view.
    /// </summary>
    class ListaViewModel : AbstractViewModel
    {
        #region Campos

        private bool modoExportacao;
        private ObservableCollection<Ordenante> ordenantes;
        private Ordenante ordenante;

        private DelegateCommand detalheCommand;
        private DelegateCommand<Ordenante> contextualizarCommand;
        private DelegateCommand exportarCommand;

        #endregion Fim Campos

        #region Propriedades

        public Action NavegarDetalhe { get; set; }
        public Action NavegarExportacao { get; set; }

        public bool ModoExportacao
        {
            get { return this.modoExportacao; }
            set
            {
                if (this.modoExportacao == value)
                    return;
                this.modoExportacao = value;
                this.OnPropertyChanged(() => this.ModoExportacao);
            }
        }

        public ObservableCollection<Ordenante> Ordenantes
        {
            get { return this.ordenantes; }
            set
            {
                if (this.ordenantes == value)
                    return;
                this.ordenantes = value;
                this.OnPropertyChanged(() => this.Ordenantes);
            }
        }

        public Ordenante Ordenante
        {
            get { return this.ordenante; }
            set
            {
                if (this.ordenante == value)
                    return;
                this.ordenante = value;
                this.OnPropertyChanged(() => this.Ordenante);
            }
        }

        #endregion Fim Propriedades

        #region Comandos

        public ICommand DetalheCommand
        {
            get { return this.detalheCommand; }
        }

        public ICommand ContextualizarCommand
        {
            get { return this.contextualizarCommand; }
        }

        public ICommand ExportarCommand
        {
            get { return this.exportarCommand; }
        }

        #endregion Fim Comandos

        public ListaViewModel()
        {
            // Detail needs a selection. Contextualize takes its entity as the command parameter,
            // not the selection. Export needs a non-empty list.
            this.detalheCommand = new DelegateCommand(ObterDetalhe, () => this.Ordenante != null);
            this.contextualizarCommand = new DelegateCommand<Ordenante>(Contextualizar, o => o != null);
            // Count is read only when CanExecute is asked; adding items to the current collection
            // raises nothing, only replacing Ordenantes does.
            this.exportarCommand = new DelegateCommand(ExportarOrdenantes, () => this.Ordenantes != null && this.Ordenantes.Count > 0);
            this.PropertyChanged += new PropertyChangedEventHandler(ListaViewModel_PropertyChanged);
        }

        void ListaViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each property re-evaluates only the command whose condition reads it.
            if (e.PropertyName == Member.NameOf(() => this.Ordenante))
                this.detalheCommand.RaiseCanExecuteChanged();
            if (e.PropertyName == Member.NameOf(() => this.Ordenantes))
                this.exportarCommand.RaiseCanExecuteChanged();
        }

        #region Métodos

        /// <summary>
        /// Makes the entity the working one for every transfer screen.
        /// </summary>
        public void Contextualizar(Ordenante entidade)
        {
            // The bag's edit key is not touched here; after setting the context it calls the same
            // NavegarDetalhe action as the detail command.
            ContextoAplicacao.Instance.Ordenante = entidade;
            if (this.NavegarDetalhe != null) this.NavegarDetalhe();
        }

        public void ObterDetalhe()
        {
            // Stores the selection under the key DetalheViewModel.CarregarOrdenante reads; it must
            // be set before navigating, or that load throws.
            ApplicationBag.Instance.SetBag<Ordenante>(TransferenciasChaves.OrdenanteEdicao, this.Ordenante);
            if (this.NavegarDetalhe != null) this.NavegarDetalhe();
        }

        public void ExportarOrdenantes()
        {
            // The whole list is exported, not the selection, under string keys the save-file page
            // reads.
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", this.Ordenantes);
            ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", OrdenanteDataAccess.Exportar);
            // Both success and failure go back through history, which returns to this list.
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (this.NavegarExportacao != null) this.NavegarExportacao();
        }

        public void ObtemDados()
        {
            // Each call builds a new collection, so the setter always notifies and the export
            // command is re-evaluated.
            this.Ordenantes = OrdenanteDataAccess.Obtem(ContextoAplicacao.Instance.Banco).ToObservableCollection();
        }

        #endregion Fim Métodos
    }
}

/*
 * View model for a list of EntidadeCredora records loaded for the bank in the application context,
 * with selection, detail navigation and export. ObtemDados fills EntidadesCredoras and hooks its
 * collection changes. A PropertyChanged listener and that collection listener re-evaluate command
 * availability, so Detalhe needs a selection and Exportar needs a non-empty list. The view
 * supplies the NavegarDetalhe and NavegarExportacao actions, which do the navigation. Data reaches
 * the target pages through ApplicationBag keys that are written before each navigation.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;

using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    class ProcuraViewModel : AbstractViewModel
    {
        #region Campos

        /// <summary>
        /// Set from outside through ModoExportacao; inside this class it only raises change
        /// notification.
        /// </summary>
        private bool modoExportacao;
        private ObservableCollection<EntidadeCredora> entidadesCredoras;
        private EntidadeCredora entidadeCredora;

        private DelegateCommand detalheCommand;
        private DelegateCommand<EntidadeCredora> contextualizarCommand;
        private DelegateCommand exportarCommand;

        #endregion Fim Campos

        #region Propriedades

        /// <summary>
        /// Supplied by the view; when left null, both ObterDetalhe and Contextualizar still store
        /// their data but skip navigation.
        /// </summary>
        public Action NavegarDetalhe { get; set; }
        /// <summary>
        /// Supplied by the view; ExportarEntidadesCredoras fills every ApplicationBag entry before
        /// invoking it.
        /// </summary>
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

        public ObservableCollection<EntidadeCredora> EntidadesCredoras
        {
            get { return this.entidadesCredoras; }
            set
            {
                if (this.entidadesCredoras == value)
                    return;

                this.entidadesCredoras = value;

                this.OnPropertyChanged(() => this.EntidadesCredoras);
            }
        }

        public EntidadeCredora EntidadeCredora
        {
            get { return this.entidadeCredora; }
            set
            {
                // Reference comparison: re-selecting the same instance raises no notification, so
                // the detail command is not re-queried.
                if (this.entidadeCredora == value)
                    return;

                this.entidadeCredora = value;

                this.OnPropertyChanged(() => this.EntidadeCredora);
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

        #region Construtor
        public ProcuraViewModel()
        {
            // Detalhe is enabled only while an EntidadeCredora is selected; Exportar only while
            // the list holds at least one item.
            this.detalheCommand = new DelegateCommand(ObterDetalhe, this.ExisteRegistoSeleccionado);
            // No CanExecute predicate, so this command is always enabled; the entity comes from
            // the command parameter, not from the current selection.
            this.contextualizarCommand = new DelegateCommand<EntidadeCredora>(Contextualizar);
            this.exportarCommand = new DelegateCommand(this.ExportarEntidadesCredoras, this.ExistemRegistos);

            // Listens to its own notifications so each command re-queries CanExecute when the
            // property it depends on is replaced.
            this.PropertyChanged += new PropertyChangedEventHandler(MandatoProcuraViewModel_PropertyChanged);
        }

        void MandatoProcuraViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Syvelin.Utilities.Member.NameOf(() => this.EntidadeCredora))
            {
                if (this.detalheCommand != null)
                    this.detalheCommand.RaiseCanExecuteChanged();
            }
            // Reacts only when the collection itself is replaced; adds and removes inside it are
            // handled by EntidadesCredoras_CollectionChanged.
            if (e.PropertyName == Syvelin.Utilities.Member.NameOf(() => this.EntidadesCredoras))
            {
                if (this.exportarCommand != null)
                    this.exportarCommand.RaiseCanExecuteChanged();
            }
        } 
        #endregion Fim Construtor

        #region Métodos
        public void Contextualizar(EntidadeCredora entidade)
        {
            // Writes the shared application context, whereas ObterDetalhe stores the selection
            // only under a bag key.
            ContextoAplicacao.Instance.EntidadeCredora = entidade;

            if (this.NavegarDetalhe != null) this.NavegarDetalhe();
        }
        public void ObterDetalhe()
        {
            // Stores the current selection under "DDEntidadeCredora" before navigating, so a
            // reader must use the same key.
            ApplicationBag.Instance.SetBag<EntidadeCredora>("DDEntidadeCredora", this.EntidadeCredora);            
            if (this.NavegarDetalhe != null) this.NavegarDetalhe();
        }

        public bool ExisteRegistoSeleccionado()
        {
            return (this.EntidadeCredora != null);
        }

        public void ExportarEntidadesCredoras()
        {
            // Export is set up through four bag entries: the data,
            // EntidadeCredoraDataAccess.Exportar as the function that writes it to a TextWriter,
            // and BrowseBack as the command for both success and failure. Both outcomes therefore
            // use the same back navigation.
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", this.EntidadesCredoras);
            ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", EntidadeCredoraDataAccess.Exportar);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (this.NavegarExportacao != null) this.NavegarExportacao();
        }

        public bool ExistemRegistos()
        {
            // Returns false before ObtemDados has ever run, when the collection is still null.
            return (this.EntidadesCredoras != null && this.EntidadesCredoras.Count > 0);
        }
        #endregion Fim Métodos

        #region Dados

        public void ObtemDados()
        {
            // Loads only the records for the bank held in the application context.
            var banco = ContextoAplicacao.Instance.Banco;
            this.EntidadesCredoras = EntidadeCredoraDataAccess.Obtem(banco).ToObservableCollection();
            // Attached to each newly loaded collection. Assigning the property above re-queries
            // Exportar on replacement, and this handler covers later adds and removes.
            this.EntidadesCredoras.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(EntidadesCredoras_CollectionChanged);
        }

        void EntidadesCredoras_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (this.exportarCommand != null)
                this.exportarCommand.RaiseCanExecuteChanged();
        }

        #endregion Fim Dados
    }
}

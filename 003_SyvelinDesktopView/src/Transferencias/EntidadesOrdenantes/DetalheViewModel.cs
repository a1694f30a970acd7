/*
 * View model for the create and edit form of an ordering entity. The view first calls
 * CarregarOrdenante or CarregarNovoOrdenante. Each one sets the mode, loads the currency and
 * country lists and wraps the entity in an OrdenanteDataModel whose changes re-evaluate the save
 * command. Gravar merges the model's errors with those reported by the view's controls, then
 * inserts or updates according to the mode, and leaves navigation to the view's delegate. Cancelar
 * discards pending changes, after PodeCancelar has asked the user.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syvelin.Business;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    /// <summary>
    /// Detail of one ordering entity, new or in edition. Delegates left null by the view are
    /// skipped, and a missing confirmation counts as consent.
    /// </summary>
    class DetalheViewModel : AbstractViewModel
    {
        /// <summary>
        /// One flag backs both ModoEdicao and ModoNovo, so the two are always opposites.
        /// </summary>
        private bool modoEdicao;
        private OrdenanteDataModel ordenante;
        private ObservableCollection<Moeda> moedas;
        private ObservableCollection<Pais> paises;

        private DelegateCommand gravarCommand;
        private DelegateCommand cancelarCommand;

        /// <summary>
        /// BindingIsValid and BindingErros report the state of the view's controls, which the data
        /// model's own GetErrors cannot see.
        /// </summary>
        public Func<bool> BindingIsValid { get; set; }
        public Func<List<string>> BindingErros { get; set; }
        public Action<string> ApresentarErroFormulario { get; set; }
        public Func<bool> ConfirmaCancelamento { get; set; }
        public Action NavegarPosGravacao { get; set; }

        public DetalheViewModel()
        {
            this.gravarCommand = new DelegateCommand(this.Gravar, this.PodeGravar);
            this.cancelarCommand = new DelegateCommand(this.Cancelar, this.PodeCancelar);
            this.PropertyChanged += new PropertyChangedEventHandler(DetalheViewModel_PropertyChanged);
        }

        private void DetalheViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // PodeGravar depends on which object Ordenante holds, so replacing it re-evaluates the
            // save command.
            if (e.PropertyName == Member.NameOf(() => Ordenante))
                this.gravarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Any field edit inside the data model re-evaluates save, so the button follows validation
        /// as the user types.
        /// </summary>
        private void Ordenante_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.gravarCommand.RaiseCanExecuteChanged();
        }

        private void CarregarDadosBase()
        {
            // Currencies keep the order ObterTodasOrderByEur returns; countries are sorted by
            // description here.
            this.Moedas = MoedaDataAccess.ObterTodasOrderByEur().ToObservableCollection();
            this.Paises = PaisDataAccess.ObterTodos().OrderBy(p => p.Descricao).ToObservableCollection();
        }

        /// <summary>
        /// Loads the entity left in the bag under "TROrdenante" for edition.
        /// </summary>
        public void CarregarOrdenante()
        {
            this.ModoEdicao = true;
            this.CarregarDadosBase();

            Ordenante entidade;
            // The list page's ObterDetalhe must have put an entity under this key before
            // navigating here, or loading fails.
            if (!ApplicationBag.Instance.TryGetBag<Ordenante>(TransferenciasChaves.OrdenanteEdicao, out entidade))
                throw new InvalidOperationException("Não há ordenante em contexto");

            this.Ordenante = new OrdenanteDataModel(entidade);
            this.Ordenante.PropertyChanged += new PropertyChangedEventHandler(Ordenante_PropertyChanged);
        }

        /// <summary>
        /// A new entity of the context bank, in euros and in Portugal by default.
        /// </summary>
        public void CarregarNovoOrdenante()
        {
            this.ModoNovo = true;
            this.CarregarDadosBase();

            this.Ordenante = new OrdenanteDataModel();
            this.Ordenante.Banco = ContextoAplicacao.Instance.Banco;
            this.Ordenante.Moeda = MoedaDataAccess.ObterPorCodigo("EUR");
            this.Ordenante.Pais = PaisDataAccess.ObterPorCodigo("PT");
            // The new, unsaved entity goes under the same key CarregarOrdenante reads, so pages
            // reading the bag during creation find it.
            ApplicationBag.Instance.SetBag<Ordenante>(TransferenciasChaves.OrdenanteEdicao, this.Ordenante.Ordenante);
            // Subscribed only after the three defaults are set, so those assignments do not pass
            // through Ordenante_PropertyChanged.
            this.Ordenante.PropertyChanged += new PropertyChangedEventHandler(Ordenante_PropertyChanged);
        }

        public bool ModoEdicao
        {
            get { return this.modoEdicao; }
            set
            {
                // An equal value raises nothing; a real change notifies both names because they
                // share the field.
                if (this.modoEdicao == value) return;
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
                // Compares against the inverted flag: setting ModoNovo to true while modoEdicao is
                // false finds false == false and returns.
                if (this.modoEdicao == !value) return;
                this.modoEdicao = !value;
                this.OnPropertyChanged();
                this.OnPropertyChanged("ModoEdicao");
            }
        }

        public OrdenanteDataModel Ordenante
        {
            get { return this.ordenante; }
            set
            {
                // Assigning the current object again raises no notification, so the save command
                // is not re-evaluated.
                if (this.ordenante == value) return;
                this.ordenante = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<Moeda> Moedas
        {
            get { return this.moedas; }
            set
            {
                if (this.moedas == value) return;
                this.moedas = value;
                this.OnPropertyChanged();
            }
        }

        public ObservableCollection<Pais> Paises
        {
            get { return this.paises; }
            set
            {
                if (this.paises == value) return;
                this.paises = value;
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

        public void Gravar()
        {
            List<string> erros = new List<string>();
            // Model errors come first and binding errors after them in the joined message.
            erros.AddRange(this.Ordenante.GetErrors(null));
            if (this.BindingErros != null)
                erros.AddRange(this.BindingErros());

            // Any failing check blocks the save. For example, invalid bindings reporting two texts
            // show a two-line message; a check that fails with no texts shows an empty one.
            if (!this.PodeGravar() || (this.BindingIsValid != null && !this.BindingIsValid()) || erros.Count > 0)
            {
                if (this.ApresentarErroFormulario != null)
                    this.ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return;
            }

            // The mode alone decides between insert and update.
            if (this.ModoNovo)
                OrdenanteDataAccess.Insere(this.Ordenante);
            else
                OrdenanteDataAccess.Actualiza(this.Ordenante);

            // Navigation happens only after the insert or update call returns; if it throws, the
            // page stays.
            if (this.NavegarPosGravacao != null)
                this.NavegarPosGravacao();
        }

        public bool PodeGravar()
        {
            // With no entity loaded, save is disabled.
            return this.Ordenante != null && this.Ordenante.GetErrors(null).Count == 0;
        }

        public void Cancelar()
        {
            // Nothing in the view model is reset here; discarding is left entirely to
            // SyvelinDbHelper.CancelaAlteracoes.
            SyvelinDbHelper.CancelaAlteracoes();
        }

        /// <summary>
        /// Asks before discarding altered data; false only when the user declines.
        /// </summary>
        public bool PodeCancelar()
        {
            // With nothing loaded there is nothing to lose, so cancelling is allowed without
            // asking.
            if (this.Ordenante == null)
                return true;

            // Unchanged data never prompts; the prompt's answer decides only when the model
            // reports altered data.
            if (this.Ordenante.TemDadosAlterados && this.ConfirmaCancelamento != null && !this.ConfirmaCancelamento())
                return false;

            return true;
        }
    }
}

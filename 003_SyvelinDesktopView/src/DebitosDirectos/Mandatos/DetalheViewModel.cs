/*
 * Backs the form of one direct debit mandate of the creditor entity in context. The view must
 * first call CarregarNovoMandato or CarregarMandato. Both fill the lookup lists, set the mode and
 * wrap the mandate in a MandatoDataModel whose changes re-check GravarCommand. The commands save
 * through MandatoDataAccess (insert or update by mode), delete, or discard changes. In edit mode
 * only, they also hand the mandate to printing or to the file under construction. Each finishes
 * through a delegate set by the view, and data passes to other pages through ApplicationBag under
 * DebitosDirectosChaves keys.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Implementa a ViewModel do detalhe de um mandato (novo ou em edição), do creditor entity in
    /// context.
    /// </summary>
    internal class DetalheViewModel : AbstractViewModel
    {
        #region Campos
        /// <summary>
        /// One field backs both ModoEdicao and ModoNovo, so the two are always opposite.
        /// </summary>
        private bool modoEdicao;
        private MandatoDataModel mandato;
        /// <summary>
        /// Lookup lists that CarregarDadosBase replaces as a whole on each load.
        /// </summary>
        private ObservableCollection<string> categorias1;
        private ObservableCollection<string> categorias2;
        private ObservableCollection<TipoMovimentoMandato> tiposMovimentoMandato;
        private ObservableCollection<CategoriaMovimento> categoriasMotivoCobranca;
        private readonly DelegateCommand gravarCommand;
        private readonly DelegateCommand eliminarCommand;
        private readonly DelegateCommand cancelarCommand;
        private readonly DelegateCommand imprimirAutorizacaoCommand;
        private readonly DelegateCommand novaCobrancaCommand;
        #endregion

        #region Eventos
        /// <summary>
        /// Delegates set by the view; any left null is skipped.
        /// </summary>
        public Func<bool> BindingIsValid { get; set; }
        public Func<List<string>> BindingErros { get; set; }
        public Action<string> ApresentarErroFormulario { get; set; }
        public Func<bool> ConfirmaEliminacao { get; set; }
        public Func<bool> ConfirmaCancelamento { get; set; }
        public Action NavegarPosEliminacao { get; set; }
        public Action NavegarPosGravacao { get; set; }
        public Action NavegarImpressao { get; set; }
        public Action NavegarReenvio { get; set; }
        #endregion

        public DetalheViewModel()
        {
            gravarCommand = new DelegateCommand(Gravar, PodeGravar);
            eliminarCommand = new DelegateCommand(Eliminar);
            cancelarCommand = new DelegateCommand(Cancelar, PodeCancelar);
            // Printing and new collections act on a stored mandate, so these commands are enabled
            // only in edit mode.
            imprimirAutorizacaoCommand = new DelegateCommand(ImprimirAutorizacao, () => ModoEdicao);
            novaCobrancaCommand = new DelegateCommand(NovaCobranca, () => ModoEdicao);
            // The view model listens to its own changes to refresh command states when Mandato or
            // the mode changes.
            PropertyChanged += DetalheViewModel_PropertyChanged;
        }

        private void DetalheViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => Mandato))
                gravarCommand.RaiseCanExecuteChanged();
            // The ModoNovo setter also raises ModoEdicao, so a change through either property
            // refreshes both commands.
            if (e.PropertyName == Member.NameOf(() => ModoEdicao))
            {
                imprimirAutorizacaoCommand.RaiseCanExecuteChanged();
                novaCobrancaCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Attached to each loaded data model. Editing a field can add or clear validation errors,
        /// and PodeGravar reads those errors.
        /// </summary>
        private void Mandato_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            gravarCommand.RaiseCanExecuteChanged();
        }

        #region Carregamento
        private void CarregarDadosBase()
        {
            Categorias1 = Categoria1DDDataAccess.ObterTodasTexto().ToObservableCollection();
            Categorias2 = Categoria2DDDataAccess.ObterTodasTexto().ToObservableCollection();
            TiposMovimentoMandato = TipoMovimentoMandatoDataAccess.ObterTodas().ToObservableCollection();
            CategoriasMotivoCobranca = CategoriaMovimentoDataAccess.ObterTodosDebitosDirectos().ToObservableCollection();
        }

        /// <summary>
        /// Carrega o mandato em contexto ("DDMandato") para edição; throws without it.
        /// </summary>
        public void CarregarMandato()
        {
            // The mode is set before the data, so bindings and commands see edit mode from the
            // start.
            ModoEdicao = true;
            CarregarDadosBase();

            Mandato m;
            // The bag must already hold the mandate under MandatoEdicao, for example from an
            // earlier CarregarNovoMandato.
            if (!ApplicationBag.Instance.TryGetBag<Mandato>(DebitosDirectosChaves.MandatoEdicao, out m))
                throw new InvalidOperationException("Não há mandato em contexto");

            Mandato = new MandatoDataModel(m);
            Mandato.PropertyChanged += Mandato_PropertyChanged;
        }

        /// <summary>
        /// Carrega um novo mandato da entidade credora em contexto, com o tipo de movimento RCUR;
        /// it is put in the bag under "DDMandato", the key edit mode reads.
        /// </summary>
        public void CarregarNovoMandato()
        {
            ModoNovo = true;
            CarregarDadosBase();

            var novo = new MandatoDataModel();
            novo.EntidadeCredora = ContextoAplicacao.Instance.EntidadeCredora;
            // CarregarDadosBase has to run first, because it fills this list. When no type has the
            // code RCUR, the type stays null.
            novo.TipoMovimentoMandato = TiposMovimentoMandato.FirstOrDefault(t => t.CodigoTipoMovimentoMandato == "RCUR");
            Mandato = novo;
            // Replaces any mandate already stored under that key.
            ApplicationBag.Instance.SetBag<Mandato>(DebitosDirectosChaves.MandatoEdicao, Mandato.Mandato);
            Mandato.PropertyChanged += Mandato_PropertyChanged;
        }
        #endregion

        #region Propriedades
        public bool ModoEdicao
        {
            get { return modoEdicao; }
            set
            {
                if (modoEdicao == value) return;
                modoEdicao = value;
                OnPropertyChanged();
                OnPropertyChanged("ModoNovo");
            }
        }

        public bool ModoNovo
        {
            get { return !modoEdicao; }
            set
            {
                // The value is compared with the negated field. For example, setting ModoNovo to
                // true while modoEdicao is already false returns here without notifying.
                if (modoEdicao == !value) return;
                modoEdicao = !value;
                OnPropertyChanged();
                OnPropertyChanged("ModoEdicao");
            }
        }

        public MandatoDataModel Mandato
        {
            get { return mandato; }
            set
            {
                if (mandato == value) return;
                mandato = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> Categorias1
        {
            get { return categorias1; }
            set
            {
                if (categorias1 == value) return;
                categorias1 = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> Categorias2
        {
            get { return categorias2; }
            set
            {
                if (categorias2 == value) return;
                categorias2 = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<TipoMovimentoMandato> TiposMovimentoMandato
        {
            get { return tiposMovimentoMandato; }
            set
            {
                if (tiposMovimentoMandato == value) return;
                tiposMovimentoMandato = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<CategoriaMovimento> CategoriasMotivoCobranca
        {
            get { return categoriasMotivoCobranca; }
            set
            {
                if (categoriasMotivoCobranca == value) return;
                categoriasMotivoCobranca = value;
                OnPropertyChanged();
            }
        }

        public ICommand GravarCommand { get { return gravarCommand; } }
        public ICommand EliminarCommand { get { return eliminarCommand; } }
        public ICommand CancelarCommand { get { return cancelarCommand; } }
        public ICommand ImprimirAutorizacaoCommand { get { return imprimirAutorizacaoCommand; } }
        public ICommand NovaCobrancaCommand { get { return novaCobrancaCommand; } }
        #endregion

        #region Handlers dos comandos
        /// <summary>
        /// Grava o mandato: insert in new mode, update in edit mode, for the logged user.
        /// </summary>
        public void Gravar()
        {
            // Errors are collected before the checks: those of the data model plus any that the
            // view's bindings report.
            List<string> erros = ObtemListaErros();

            // Any of the three conditions stops the save and shows the list joined by line breaks,
            // so two errors become two lines. When only BindingIsValid fails and nothing is
            // listed, the text passed is empty.
            if (!PodeGravar() || (BindingIsValid != null && !BindingIsValid()) || erros.Count > 0)
            {
                if (ApresentarErroFormulario != null)
                    ApresentarErroFormulario(String.Join(Environment.NewLine, erros));
                return;
            }

            BusyManager.SetBusyState();
            // ModoNovo chooses insert, otherwise update. Both take the entity and the user from
            // the application context.
            if (ModoNovo)
                MandatoDataAccess.Insere(ContextoAplicacao.Instance.EntidadeCredora, Mandato, ContextoAplicacao.Instance.Utilizador);
            else
                MandatoDataAccess.Actualiza(ContextoAplicacao.Instance.EntidadeCredora, Mandato, ContextoAplicacao.Instance.Utilizador);

            // Navigation happens only after the data access call returns, so an exception from
            // that call skips it.
            if (NavegarPosGravacao != null)
                NavegarPosGravacao();
        }

        private List<string> ObtemListaErros()
        {
            List<string> erros = new List<string>();
            erros.AddRange(Mandato.GetErrors(null));
            if (BindingErros != null)
                erros.AddRange(BindingErros());
            return erros;
        }

        public bool PodeGravar()
        {
            // Saving is disabled when there is no mandate or when the data model reports any
            // error.
            return Mandato != null && Mandato.GetErrors(null).Count == 0;
        }

        public void Eliminar()
        {
            // With no confirmation delegate the mandate is deleted without asking.
            if (ConfirmaEliminacao != null && !ConfirmaEliminacao())
                return;

            BusyManager.SetBusyState();
            MandatoDataAccess.Elimina(Mandato.Mandato);
            // With no mandate, PodeCancelar returns true, so leaving the page asks nothing.
            Mandato = null;

            if (NavegarPosEliminacao != null)
                NavegarPosEliminacao();
        }

        public void Cancelar()
        {
            // Goes through SyvelinDb.Instance; Mandato itself is not replaced.
            Syvelin.Model.SyvelinDb.Instance.CancelChanges();
        }

        /// <summary>
        /// Not a pure check: with altered data it asks the user.
        /// </summary>
        public bool PodeCancelar()
        {
            if (Mandato == null)
                return true;

            // Returns false only when the data changed and the user declines. Unchanged data, or
            // no confirmation delegate, lets the page be left.
            if (Mandato.TemDadosAlterados && ConfirmaCancelamento != null && !ConfirmaCancelamento())
                return false;

            return true;
        }

        /// <summary>
        /// Hands this mandate to the authorisation print page under "DDListaMandatos".
        /// </summary>
        public void ImprimirAutorizacao()
        {
            // A one-item list, stored in the bag for the print page.
            var lista = new List<MandatoPesquisaDataModel> { MandatoDataAccess.ObterPesquisaDataModel(Mandato.Mandato) };
            ApplicationBag.Instance.SetBag(DebitosDirectosChaves.ListaMandatos, lista);
            if (NavegarImpressao != null)
                NavegarImpressao();
        }

        /// <summary>
        /// Adds a collection line for this mandate to the file under construction.
        /// </summary>
        public void NovaCobranca()
        {
            var entidade = ContextoAplicacao.Instance.EntidadeCredora;
            var lista = new List<MandatoPesquisaDataModel> { MandatoDataAccess.ObterPesquisaDataModel(Mandato.Mandato) };
            // The movements created for this one mandate go into the entity's file under
            // construction.
            var ficheiro = FicheiroDDDataAccess.ObterFicheiroConstrucao(entidade);
            MovimentoDDDataAccess.CriarPorMandatos(entidade, lista, ficheiro, TranslationResourceManager.Instance.GetString("View_Notprovided"));
            if (NavegarReenvio != null)
                NavegarReenvio();
        }
        #endregion
    }
}

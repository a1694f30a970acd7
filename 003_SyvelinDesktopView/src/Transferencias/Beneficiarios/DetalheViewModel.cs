/*
 * Backs a detail screen for one beneficiary: it either edits the one already stored in
 * ApplicationBag under "TRBeneficiario" or creates a new one, which it stores under that same key.
 * CarregarBeneficiario or CarregarNovoBeneficiario must run before the commands, since the
 * commands read Beneficiario. The view plugs in behaviour through the Func and Action properties
 * for binding validation, error display, confirmations and navigation, and each is skipped when
 * left null. Saving combines the data model's errors with the view's binding errors and then
 * inserts or updates. The other commands delete, discard pending changes on the shared SyvelinDb,
 * or build a transfer or salary for this beneficiary and navigate on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    internal class DetalheViewModel : AbstractViewModel
    {
        #region Campos
        /// <summary>
        /// Single backing flag for both modes: ModoNovo is its negation, so setting either one
        /// raises change notifications for both.
        /// </summary>
        private bool modoEdicao;
        private BeneficiarioDataModel beneficiario;

        private DelegateCommand gravarCommand;
        private DelegateCommand eliminarCommand;
        private DelegateCommand cancelarCommand;

        private DelegateCommand imprimirAutorizacaoCommand;
        private DelegateCommand novaTransferenciaCommand;
        private DelegateCommand novoSalarioCommand;

        #endregion

        #region Eventos

        /// <summary>
        /// Supplied by the view. Gravar refuses to save when it returns false, and BindingErros
        /// adds the view's own messages to the error list.
        /// </summary>
        public Func<bool> BindingIsValid { get; set; }
        public Func<List<string>> BindingErros { get; set; }
        public Action<string> ApresentarErroFormulario { get; set; }

        /// <summary>
        /// Return false to abort: a false ConfirmaEliminacao stops the delete, and a false
        /// ConfirmaCancelamento makes PodeCancelar refuse.
        /// </summary>
        public Func<bool> ConfirmaEliminacao { get; set; }
        public Func<bool> ConfirmaCancelamento { get; set; }

        public Action NavegarPosEliminacao { get; set; }
        public Action NavegarPosGravacao { get; set; }

        public Action NavegarReenvioTransferencia { get; set; }
        public Action NavegarReenvioSalario { get; set; }

        #endregion

        public DetalheViewModel()
        {
            // Only save and cancel get a can-execute predicate (PodeGravar, PodeCancelar); the
            // other four commands are built with just an action.
            gravarCommand = new DelegateCommand(Gravar, PodeGravar);
            eliminarCommand = new DelegateCommand(Eliminar);
            cancelarCommand = new DelegateCommand(Cancelar, PodeCancelar);

            imprimirAutorizacaoCommand = new DelegateCommand(ImprimirAutorizacao);
            novaTransferenciaCommand = new DelegateCommand(NovaTransferencia);
            novoSalarioCommand = new DelegateCommand(NovoSalario);

            // Listening to its own PropertyChanged lets a new or cleared Beneficiario re-evaluate
            // the save command, for example after Eliminar sets it to null.
            PropertyChanged += DetalheViewModel_PropertyChanged;
        }

        private void DetalheViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => Beneficiario))
            {
                if (gravarCommand != null) gravarCommand.RaiseCanExecuteChanged();
            }
        } 
        #region Métodos auxiliares
        /// <summary>
        /// Attached to the data model itself, so edits to its fields also refresh whether saving is
        /// allowed.
        /// </summary>
        private void Beneficiario_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (gravarCommand != null) gravarCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Fills the four lookup lists: countries sorted by Descricao, both category text lists,
        /// and currencies in the order ObterTodasOrderByEur returns them.
        /// </summary>
        private void CarregarDadosBase()
        {
            Paises = PaisDataAccess.ObterTodos().OrderBy(p => p.Descricao).ToObservableCollection();
            Categorias1 = Categoria1TCDataAccess.ObterTodasTexto().ToObservableCollection();
            Categorias2 = Categoria2TCDataAccess.ObterTodasTexto().ToObservableCollection();
            Moedas = MoedaDataAccess.ObterTodasOrderByEur().ToObservableCollection();
        }
        public void CarregarBeneficiario()
        {
            // Edit mode is set first, so ModoNovo already reads false when the lists and
            // Beneficiario are set.
            ModoEdicao = true;

            CarregarDadosBase();

            Beneficiario beneficiario;
            // An existing beneficiary is required; without the bag entry this throws
            // InvalidOperationException before Beneficiario is assigned.
            if (!ApplicationBag.Instance.TryGetBag<Beneficiario>("TRBeneficiario", out beneficiario))
                throw new InvalidOperationException("Não há beneficiario em contexto");

            Beneficiario = new BeneficiarioDataModel(beneficiario);
            // Subscribing after the assignment means the initial load does not trigger
            // Beneficiario_PropertyChanged; the setter's own notification already refreshes save.
            Beneficiario.PropertyChanged += Beneficiario_PropertyChanged;
        }

        public void CarregarNovoBeneficiario()
        {
            // The new beneficiary belongs to the current Ordenante and is put in the bag under the
            // same key that CarregarBeneficiario reads.
            Beneficiario = new BeneficiarioDataModel(new Beneficiario { Ordenante = ContextoAplicacao.Instance.Ordenante });
            ApplicationBag.Instance.SetBag<Beneficiario>("TRBeneficiario", Beneficiario.Beneficiario);
            ModoNovo = true;

            CarregarDadosBase();

            // The default country "PT" and currency "EUR" are set before the handler is attached,
            // so they do not reach Beneficiario_PropertyChanged.
            Beneficiario.Pais = PaisDataAccess.ObterPorCodigo("PT");
            Beneficiario.Moeda = MoedaDataAccess.ObterPorCodigo("EUR");

            Beneficiario.PropertyChanged += Beneficiario_PropertyChanged;
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Also raises ModoNovo, because that property is derived from the same field.
        /// </summary>
        public bool ModoEdicao
        {
            get
            { return modoEdicao; }
            set
            {
                if (modoEdicao == value)
                    return;
                
                modoEdicao = value;
                OnPropertyChanged();
                OnPropertyChanged(Member.NameOf(() => ModoNovo));                
            }
        }

        /// <summary>
        /// Setting ModoNovo to true stores modoEdicao = false. The guard compares against the
        /// negated value, so an unchanged mode raises nothing.
        /// </summary>
        public bool ModoNovo
        {
            get
            { return !modoEdicao;}
            set
            {
                if (modoEdicao == !value)
                    return;
                
                modoEdicao = !value;
                OnPropertyChanged();
                OnPropertyChanged(Member.NameOf(() => ModoEdicao));
            }
        }

        public BeneficiarioDataModel Beneficiario
        {
            get
            { return beneficiario; }
            set
            {
                if (beneficiario == value)
                    return;

                beneficiario = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The permission is checked each time this is read, and no change notification is raised
        /// for it.
        /// </summary>
        public bool PodeVerSalarios
        {
            get
            {
                return ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.TR_PosicaoSalarios);
            }
        }

        private ObservableCollection<Pais> paises;

        public ObservableCollection<Pais> Paises
        {
            get { return paises; }
            set
            {
                if (paises == value)
                    return;

                paises = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<string> categorias1;

        public ObservableCollection<string> Categorias1
        {
            get { return categorias1; }
            set
            {
                if (categorias1 == value)
                    return;

                categorias1 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<string> categorias2;

        public ObservableCollection<string> Categorias2
        {
            get { return categorias2; }
            set
            {
                if (categorias2 == value)
                    return;

                categorias2 = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Moeda> moedas;

        public ObservableCollection<Moeda> Moedas
        {
            get { return moedas; }
            set
            {
                if (moedas == value)
                    return;

                moedas = value;
                OnPropertyChanged();
            }
        }

        public System.Windows.Input.ICommand GravarCommand
        {
            get { return gravarCommand; }
        } 

        public System.Windows.Input.ICommand EliminarCommand
        {
            get { return eliminarCommand; }
        } 

        public System.Windows.Input.ICommand CancelarCommand
        {
            get { return cancelarCommand; }
        }

        public System.Windows.Input.ICommand ImprimirAutorizacaoCommand
        {
            get { return imprimirAutorizacaoCommand; }
        }

        public System.Windows.Input.ICommand NovaTransferenciaCommand
        {
            get { return novaTransferenciaCommand; }
        }

        public System.Windows.Input.ICommand NovoSalarioCommand
        {
            get { return novoSalarioCommand; }
        }

        #endregion

        #region Handlers dos comandos

        public void Gravar()
        {
            // Errors are collected before any check, so Beneficiario must already be set. Saving
            // is refused when PodeGravar is false, the view reports invalid bindings, or any error
            // exists. Errors a and b are then shown as a, Environment.NewLine, b, and the text is
            // empty when no error messages exist.
            List<string> erros = ObtemListaErros();

            if (!PodeGravar() || 
                BindingIsValid != null && !BindingIsValid() ||
                erros.Count > 0)
            {
                if (ApresentarErroFormulario != null)
                    ApresentarErroFormulario(string.Join(Environment.NewLine, erros));

                return;
            }

            // ModoNovo picks Insere, otherwise Actualiza; both take the current Ordenante and
            // Utilizador, and navigation happens only after that call returns.
            if (ModoNovo)
                BeneficiarioDataAccess.Insere(ContextoAplicacao.Instance.Ordenante, Beneficiario, ContextoAplicacao.Instance.Utilizador);
            else
                BeneficiarioDataAccess.Actualiza(ContextoAplicacao.Instance.Ordenante, Beneficiario, ContextoAplicacao.Instance.Utilizador);

            if (NavegarPosGravacao != null)
                NavegarPosGravacao();
        }

        /// <summary>
        /// Model errors come first, from GetErrors with a null property name, followed by any
        /// messages from the view's BindingErros.
        /// </summary>
        private List<string> ObtemListaErros()
        {
            List<string> erros = new List<string>();

            erros.AddRange(Beneficiario.GetErrors(null));

            if (BindingErros != null)
                erros.AddRange(BindingErros());

            return erros;
        }

        /// <summary>
        /// Saving is allowed only when a beneficiary is loaded and its Error text is null or empty.
        /// </summary>
        public bool PodeGravar()
        {
            if (Beneficiario == null)
                return false;

            var podeGravar = string.IsNullOrEmpty(Beneficiario.Error);

            return podeGravar;
        }

        public void Eliminar()
        {
            // Proceeds without asking when no ConfirmaEliminacao is set. After the delete,
            // Beneficiario is cleared, which through the self-subscription disables saving before
            // the view navigates away.
            if (ConfirmaEliminacao != null && !ConfirmaEliminacao())
                return;

            BusyManager.SetBusyState();
            BeneficiarioDataAccess.Elimina(Beneficiario.Beneficiario);

            Beneficiario = null;

            if (NavegarPosEliminacao != null)
                NavegarPosEliminacao();
        }

        public void Cancelar()
        {
            // Acts on the shared SyvelinDb instance, not just on this beneficiary.
            Syvelin.Model.SyvelinDb.Instance.CancelChanges();
        }

        /// <summary>
        /// Returns false only when the data changed and the view's confirmation exists and
        /// declines. No beneficiary, unchanged data or no confirmation callback all allow
        /// cancelling. The user is asked from inside this predicate.
        /// </summary>
        public bool PodeCancelar()
        {
            // Não faz sentido cancelar aquilo que não existe
            if (Beneficiario == null)
                return true;

            // Perguntar ao utilizador
            if (Beneficiario.TemDadosAlterados && ConfirmaCancelamento != null && !ConfirmaCancelamento())
                return false;

            return true;
        }

        public void ImprimirAutorizacao()
        {
        }

        /// <summary>
        /// Wraps the current beneficiary in a one-element list and gets the transfer file under
        /// construction for the current Ordenante. It creates transfers into that file, passing the
        /// translated View_Notprovided text, then navigates.
        /// </summary>
        public void NovaTransferencia()
        {
            List<BeneficiarioPesquisaDataModel> listaBeneficiarios = new List<BeneficiarioPesquisaDataModel>();
            listaBeneficiarios.Add(BeneficiarioPesquisaDataModel.Obter(Beneficiario.Beneficiario));

            FicheiroTC f = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ContextoAplicacao.Instance.Ordenante);
            MovimentoTCDataAccess.CriarTransferenciasPorBeneficiarios(
                ContextoAplicacao.Instance.Ordenante,
                listaBeneficiarios,
                f,
                Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Notprovided"));

            //Navegar
            if (NavegarReenvioTransferencia != null)
                NavegarReenvioTransferencia();
        }

        /// <summary>
        /// Same flow as NovaTransferencia, but with the salary file and
        /// CriarSalariosPorBeneficiarios, followed by NavegarReenvioSalario.
        /// </summary>
        public void NovoSalario()
        {
            List<BeneficiarioPesquisaDataModel> listaBeneficiarios = new List<BeneficiarioPesquisaDataModel>();
            listaBeneficiarios.Add(BeneficiarioPesquisaDataModel.Obter(Beneficiario.Beneficiario));

            FicheiroTC f = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ContextoAplicacao.Instance.Ordenante);
            MovimentoTCDataAccess.CriarSalariosPorBeneficiarios(
                ContextoAplicacao.Instance.Ordenante,
                listaBeneficiarios,
                f,
                Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Notprovided"));

            //Navegar
            if (NavegarReenvioSalario != null)
                NavegarReenvioSalario();
        }

        #endregion
    }
}

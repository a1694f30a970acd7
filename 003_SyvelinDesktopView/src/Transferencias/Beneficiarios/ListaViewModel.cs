using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Comum;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model.Resources;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
	/// <summary>
	/// Lógica de apresentação para a apresentação específica "Listar".
	/// </summary>
	internal class ListaViewModel : AbstractViewModel
	{
		#region Campos
		/// <summary>
		/// Quantidade de registos acima do qual os 
		/// emitir ou exportar geram uma pergunta, 
		/// com o risco da emissão/exportação ser 
		/// demorada.
		/// </summary>
		public const int TarefaDemoradaQuantidadeRegistos = 100;
		/// <summary>
		/// Number of rows fetched per page by the virtualizing beneficiary collection.
		/// </summary>
		public const int TamanhoPagina = 500;
		#endregion

		#region Acções para a Janela Proprietária
		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página que obtem o contexto de aplicação inicial.
		/// </summary>
		public Action NavegarEscolhaContexto;

		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página que mostra o detalhe.
		/// </summary>
		public Action NavegarDetalhe { get; set; }

		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página de exportação.
		/// </summary>
		public Action NavegarExportacao { get; set; }

		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página de reenvio de transferências.
		/// </summary>
		public Action NavegarReenvioTransferencias { get; set; }

		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página de reenvio de salários.
		/// </summary>
		public Action NavegarReenvioSalarios { get; set; }

		/// <summary>
		/// Acção para descarregar um evento que indica para navegar 
		/// para a página que lista os registos seleccionados para impressão.
		/// </summary>
		public Action NavegarImpressao { get; set; }

		/// <summary>
		/// Acção para descarregar um evento que indica para chamar 
		/// o método que avisa se pode proceder com o pedido.
		/// </summary>
		public Func<bool> AvisarTarefaDemorada { get; set; }
		#endregion

		#region Propriedades
		private bool modoExportacao;
		public bool ModoExportacao
		{
			get { return modoExportacao; }
			set
			{
				// The equality check avoids raising PropertyChanged when nothing changed.
				if (modoExportacao == value) return;
				modoExportacao = value;
				OnPropertyChanged();
			}
		}

		private string filtroNome;
		public string FiltroNome
		{
			get { return filtroNome; }
			set
			{
				if (filtroNome == value) return;
				filtroNome = value;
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

		private Categoria1TC filtroCategoria1;
		public Categoria1TC FiltroCategoria1
		{
			get { return filtroCategoria1; }
			set
			{
				if (filtroCategoria1 == value) return;
				filtroCategoria1 = value;
				OnPropertyChanged();
			}
		}

		private Categoria2TC filtroCategoria2;
		public Categoria2TC FiltroCategoria2
		{
			get { return filtroCategoria2; }
			set
			{
				if (filtroCategoria2 == value) return;
				filtroCategoria2 = value;
				OnPropertyChanged();
			}
		}

		private Pais filtroPais;
		public Pais FiltroPais
		{
			get { return filtroPais; }
			set
			{
				if (filtroPais == value) return;
				filtroPais = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<Categoria1TC> categorias1;
		public ObservableCollection<Categoria1TC> Categorias1
		{
			get { return categorias1; }
			set
			{
				if (categorias1 == value) return;
				categorias1 = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<Categoria2TC> categorias2;
		public ObservableCollection<Categoria2TC> Categorias2
		{
			get { return categorias2; }
			set
			{
				if (categorias2 == value) return;
				categorias2 = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<Pais> paises;
		public ObservableCollection<Pais> Paises
		{
			get { return paises; }
			set
			{
				if (paises == value) return;
				paises = value;
				OnPropertyChanged();
			}
		}

		private AsyncVirtualizingCollection<BeneficiarioPesquisaDataModel> beneficiarios;
		public AsyncVirtualizingCollection<BeneficiarioPesquisaDataModel> Beneficiarios
		{
			get { return beneficiarios; }
			set
			{
				if (beneficiarios == value) return;
				beneficiarios = value;
				OnPropertyChanged();
			}
		}

		private ObservableCollection<DataWrapper<BeneficiarioPesquisaDataModel>> registosSeleccionados;
		public ObservableCollection<DataWrapper<BeneficiarioPesquisaDataModel>> RegistosSeleccionados
		{
			get { return registosSeleccionados; }
			set
			{
				if (registosSeleccionados == value) return;
				registosSeleccionados = value;
				OnPropertyChanged();
			}
		}

		private bool emAccaoDemorada;
		/// <summary>
		/// Indica se a View do Model está demorada numa carga assincrona.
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

		/// <summary>
		/// Propriedade que indica se o utilizador tem a 
		/// permissão adequada para gerir salários.
		/// </summary>
		public bool PodeGerirSalarios
		{
			get
			{
				// Evaluated on every read, with no change notification, so a binding sees the
				// permission held when it first reads it.
				return ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.GESTAO_SALARIOS_CREDITO);
			}
		}

		/// <summary>
		/// Propriedade que indica se o utilizador tem a 
		/// permissão adequada para gerir transferências.
		/// </summary>
		public bool PodeGerirTransferencias
		{
			get
			{
				return ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.GESTAO_TRANSFERENCIAS_CREDITO);
			}
		}
		#endregion

		#region Comandos
		private readonly DelegateCommand detalheCommand;
		public ICommand DetalheCommand
		{
			get { return detalheCommand; }
		}

		private readonly DelegateCommand imprimirFormularioCommand;
		public ICommand ImprimirFormularioCommand
		{
			get { return imprimirFormularioCommand; }
		}

		private readonly DelegateCommand criarTransferenciasCommand;
		public ICommand CriarTransferenciasCommand
		{
			get { return criarTransferenciasCommand; }
		}

		private readonly DelegateCommand criarSalariosCommand;
		public ICommand CriarSalariosCommand
		{
			get { return criarSalariosCommand; }
		}

		private readonly DelegateCommand exportarCommand;
		public ICommand ExportarCommand
		{
			get { return exportarCommand; }
		}
		#endregion

		#region Métodos de Invocação de Comandos
		#region CommandHandlers
		/// <summary>
		/// Método que obtém o detalhe do registo seleccionado
		/// e navega para a página de detalhe.
		/// </summary>
		public void ObterDetalhe()
		{
			// Only the Id is taken from the search row, and the full beneficiary is read again
			// from storage before it goes into the bag for the detail page.
			ApplicationBag.Instance.SetBag("TRBeneficiario", BeneficiarioDataAccess.Obter(registosSeleccionados[0].Data.Id));
			if (NavegarDetalhe != null)
				NavegarDetalhe();
		}

		/// <summary>
		/// Método que prepara os registos seleccionados para impressão.
		/// </summary>
		public void ImprimirBeneficiarios()
		{
			//Aviso para tarefa demorada
			if (RegistosSeleccionados.Count < TarefaDemoradaQuantidadeRegistos || AvisarTarefaDemorada == null || AvisarTarefaDemorada())
			{
				// Reached without a prompt when fewer than 100 rows are selected or no warning
				// delegate is set. At exactly 100 rows, or more, the user is asked, and a false
				// answer does nothing.
				BusyManager.SetBusyState();
				var lista = new System.Collections.Generic.List<BeneficiarioPesquisaDataModel>();
				foreach (DataWrapper<BeneficiarioPesquisaDataModel> registo in registosSeleccionados)
				{
					lista.Add(registo.Data);
				}
				ApplicationBag.Instance.SetBag("TRListaBeneficiarios", lista.ToList());

				if (NavegarImpressao != null)
					NavegarImpressao();
			}
		}

		/// <summary>
		/// Gera uma lista de movimentos criados a partir da seleção de beneficiários, recorrendo 
		/// aos registos mais actuais dos beneficiários.
		/// </summary>
		public void CriaTransferencias()
		{
			//Aviso para tarefa demorada
			if (RegistosSeleccionados.Count < TarefaDemoradaQuantidadeRegistos || AvisarTarefaDemorada == null || AvisarTarefaDemorada())
			{
				BusyManager.SetBusyState();
				// Obtém lista de ids dos registos de onde será obtida a informação.
				var lista = new System.Collections.Generic.List<BeneficiarioPesquisaDataModel>();
				foreach (DataWrapper<BeneficiarioPesquisaDataModel> registo in registosSeleccionados)
				{
					lista.Add(registo.Data);
				}

				// The payer's file is obtained first, because the movements are created into it
				// for the same payer.
				var ficheiro = FicheiroTCDataAccess.ObterFicheiroConstrucaoTransferencias(ContextoAplicacao.Instance.Ordenante);

				// Once the movements are created, the view goes to the transfer resend page.
				MovimentoTCDataAccess.CriarTransferenciasPorBeneficiarios(ContextoAplicacao.Instance.Ordenante, lista, ficheiro, TranslationResourceManager.Instance.GetString("View_Notprovided"));

				if (NavegarReenvioTransferencias != null)
					NavegarReenvioTransferencias();
			}
		}

		/// <summary>
		/// Gera uma lista de movimentos criados a partir da seleção de beneficiários, recorrendo 
		/// aos registos mais actuais dos beneficiários.
		/// </summary>
		public void CriaSalarios()
		{
			//Aviso para tarefa demorada
			if (RegistosSeleccionados.Count < TarefaDemoradaQuantidadeRegistos || AvisarTarefaDemorada == null || AvisarTarefaDemorada())
			{
				BusyManager.SetBusyState();
				// Obtém lista de ids dos registos de onde será obtida a informação.
				var lista = new System.Collections.Generic.List<BeneficiarioPesquisaDataModel>();
				foreach (DataWrapper<BeneficiarioPesquisaDataModel> registo in registosSeleccionados)
				{
					lista.Add(registo.Data);
				}

				// The salary file is obtained before the salary movements are created for the same
				// payer.
				var ficheiro = FicheiroTCDataAccess.ObterFicheiroConstrucaoSalarios(ContextoAplicacao.Instance.Ordenante);

				// Once the salary movements are created, the view goes to the salary resend page.
				MovimentoTCDataAccess.CriarSalariosPorBeneficiarios(ContextoAplicacao.Instance.Ordenante, lista, ficheiro, TranslationResourceManager.Instance.GetString("View_Notprovided"));

				if (NavegarReenvioSalarios != null)
					NavegarReenvioSalarios();
			}
		}

		/// <summary>
		/// Exportar beneficiários seleccionados.
		/// </summary>
		public void ExportarBeneficiarios()
		{
			ApplicationBag.Instance.SetBag("ExportarObjecto", registosSeleccionados);
			// Users with the salary permission get the salary export layout, and all others get
			// the base layout.
			if (ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.GESTAO_SALARIOS_CREDITO))
				ApplicationBag.Instance.SetBag("ExportarFuncao", new Action<System.IO.TextWriter, object>(BeneficiarioDataAccess.ExportarSalarios));
			else
				ApplicationBag.Instance.SetBag("ExportarFuncao", new Action<System.IO.TextWriter, object>(BeneficiarioDataAccess.ExportarBase));
			// The export page returns to this list the same way after both success and error.
			ApplicationBag.Instance.SetBag("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
			ApplicationBag.Instance.SetBag("FinalizadoErroCommand", NavigationCommands.BrowseBack);

			if (NavegarExportacao != null)
				NavegarExportacao();
		}
		#endregion
		#region Métodos para Controlar a Disponibilidade de Commandos
		/// <summary>
		/// Método que indica se o commando está disponivel. 
		/// </summary>
		public bool ExisteUmRegistoSeleccionado()
		{
			// Exactly one row must be selected, because ObterDetalhe reads only the first element.
			return registosSeleccionados != null && registosSeleccionados.Count == 1;
		}

		/// <summary>
		/// Método que indica se o commando está disponivel. 
		/// </summary>
		public bool ExistemVariosRegistosSeleccionado()
		{
			// Print, export and both batch actions stay disabled while pages are loading. They
			// need at least one selected row. Detail does not check the loading flag.
			return !EmAccaoDemorada && registosSeleccionados != null && registosSeleccionados.Count >= 1;
		}

		/// <summary>
		/// Método que indica se existem registos na lista.
		/// </summary>
		public bool ExistemRegistos()
		{
			return Beneficiarios != null && Beneficiarios.Count > 0;
		}

		#endregion
		#endregion

		public ListaViewModel()
		{
			detalheCommand = new DelegateCommand(ObterDetalhe, ExisteUmRegistoSeleccionado);

			imprimirFormularioCommand = new DelegateCommand(ImprimirBeneficiarios, ExistemVariosRegistosSeleccionado);

			criarSalariosCommand = new DelegateCommand(CriaSalarios, ExistemVariosRegistosSeleccionado);
			criarTransferenciasCommand = new DelegateCommand(CriaTransferencias, ExistemVariosRegistosSeleccionado);
			exportarCommand = new DelegateCommand(ExportarBeneficiarios, ExistemVariosRegistosSeleccionado);

			// Subscribed after all commands exist, although the handler still checks each one for
			// null.
			PropertyChanged += BeneficiarioProcuraViewModel_PropertyChanged;
		}

		private void BeneficiarioProcuraViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Commands are refreshed only when the whole selection collection is replaced, as
			// SeleccionaRegistos does. Adding or removing items in the existing collection would
			// not raise this.
			if (e.PropertyName == Member.NameOf(() => RegistosSeleccionados))
			{
				if (detalheCommand != null)
					detalheCommand.RaiseCanExecuteChanged();
				if (imprimirFormularioCommand != null)
					imprimirFormularioCommand.RaiseCanExecuteChanged();
				if (criarTransferenciasCommand != null)
					criarTransferenciasCommand.RaiseCanExecuteChanged();
				if (criarSalariosCommand != null)
					criarSalariosCommand.RaiseCanExecuteChanged();
				if (exportarCommand != null)
					exportarCommand.RaiseCanExecuteChanged();
			}

			if (e.PropertyName == Member.NameOf(() => Beneficiarios))
			{
				if (exportarCommand != null)
					exportarCommand.RaiseCanExecuteChanged();
			}

			// Any change to a filter reloads the list right away. The equality guards in the
			// setters mean that assigning an unchanged value does not reload.
			if (e.PropertyName == Member.NameOf(() => FiltroCategoria1) ||
				e.PropertyName == Member.NameOf(() => FiltroCategoria2) ||
				e.PropertyName == Member.NameOf(() => FiltroPais) ||
				e.PropertyName == Member.NameOf(() => FiltroIban) ||
				e.PropertyName == Member.NameOf(() => FiltroNome))
			{
				// Obtém dados usando os filtros
				ObtemDados();
			}
		}

		/// <summary>
		/// Inicializa o modelo de apresentação.
		/// </summary>
		public override void Inicializar()
		{
			// Se não existir um ordenante escolhido dispara o evento que navega para a página de escolha do ordenante.
			if (!ValidarExistenciaContexto())
				return;

			// The payer check must come before loading, because ObtemDados builds its provider
			// from ContextoAplicacao.Instance.Ordenante. When no payer can be found, nothing is
			// loaded.
			base.Inicializar();

			// Carrega Categorias
			Categorias1 = Categoria1TCDataAccess.ObterTodas().ToObservableCollection();
			Categorias2 = Categoria2TCDataAccess.ObterTodas().ToObservableCollection();
			// Countries are sorted by description, while categories keep the order returned by the
			// data access.
			Paises = PaisDataAccess.ObterTodos().OrderBy(p => p.Descricao).ToObservableCollection();

			ObtemDados();
		}

		internal void ObtemDados()
		{
			var provider = new BeneficiarioDataProvider(ContextoAplicacao.Instance.Ordenante, FiltroNome, FiltroIban, FiltroCategoria1, FiltroCategoria2, FiltroPais);
			// Every filter change builds a new virtualizing collection over the current payer and
			// all five filters, fetched in pages of TamanhoPagina rows. Assigning it through the
			// property raises PropertyChanged, which refreshes the export command.
			Beneficiarios = new AsyncVirtualizingCollection<BeneficiarioPesquisaDataModel>(provider, TamanhoPagina, long.MaxValue);
			// The loading handler is attached only to the new collection, so EmAccaoDemorada
			// follows whichever collection is current.
			Beneficiarios.PropertyChanged += new PropertyChangedEventHandler(Beneficiarios_PropertyChanged);

			if (exportarCommand != null)
				exportarCommand.RaiseCanExecuteChanged();
		}

		private void Beneficiarios_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Member.NameOf(() => Beneficiarios.IsLoading))
			{
				// EmAccaoDemorada mirrors IsLoading. The commands are re-queried because
				// ExistemVariosRegistosSeleccionado reads this flag.
				EmAccaoDemorada = Beneficiarios.IsLoading;

				if (detalheCommand != null)
					detalheCommand.RaiseCanExecuteChanged();
				if (imprimirFormularioCommand != null)
					imprimirFormularioCommand.RaiseCanExecuteChanged();
				if (criarTransferenciasCommand != null)
					criarTransferenciasCommand.RaiseCanExecuteChanged();
				if (criarSalariosCommand != null)
					criarSalariosCommand.RaiseCanExecuteChanged();
				if (exportarCommand != null)
					exportarCommand.RaiseCanExecuteChanged();

				if (exportarCommand != null)
					exportarCommand.RaiseCanExecuteChanged();
			}
		}

		#region Recarrega registos
		/// <summary>
		/// Método que selecciona os registos para a propriedade RegistosSeleccionados.
		/// </summary>
		internal void SeleccionaRegistos(IList lista)
		{
			// Every item must be a DataWrapper of BeneficiarioPesquisaDataModel, or Cast throws
			// InvalidCastException. A null list throws ArgumentNullException.
			RegistosSeleccionados = lista.Cast<DataWrapper<BeneficiarioPesquisaDataModel>>().ToObservableCollection();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Descarrega os registos segurando os identificadores que podem ser usados para ir buscar os dados novamente.
		/// </summary>
		// ReSharper disable once InconsistentNaming
		internal void Dispose()
		{
			// Only the collection currently assigned is disposed.
			if (Beneficiarios != null)
				Beneficiarios.Dispose();
		}
		#endregion

		#region Verificar se existe contexto go gestão
		/// <summary>
		/// Valida se existe contexto de gestão, 
		/// senão pede para se escolher ou avisa não disponível.
		/// </summary>
		/// <returns>Response</returns>
		public bool ValidarExistenciaContexto()
		{
			// A payer already in the application context is kept as it is.
			if (ContextoAplicacao.Instance.Ordenante != null)
				return true;

			// Otherwise the bank's default payer is used. When one exists, it is stored in the
			// shared context, so it applies to every screen.
			var ordenante = OrdenanteDataAccess.ObtemOmissao(ContextoAplicacao.Instance.Banco);
			if (ordenante != null)
			{
				ContextoAplicacao.Instance.Ordenante = ordenante;
				return true;
			}

			// Dispara o evento que faz a navegação para a página do breadcrumb
			if (NavegarEscolhaContexto != null)
				NavegarEscolhaContexto();

			// With no payer, the owner has been asked to go to the payer choice page, and the
			// caller must stop initialising.
			return false;
		}
		#endregion
	}
}

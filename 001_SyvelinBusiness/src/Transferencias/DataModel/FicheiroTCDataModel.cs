using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using System.Collections.ObjectModel;
using Syvelin.Model.DataAnnotations;
using System.Collections.Specialized;

using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Business.Transferencias.DataModel
{
	/// <summary>
	/// Camada de modelo de dados de Ficheiros de TC.
	/// </summary>
	public class FicheiroTCDataModel :
		DataModelBaseValidator<FicheiroTC>,
		IDataErrorInfo
	{
		/// <summary>
		/// Set when the movement list changes; TemDadosAlterados combines it with the base state,
		/// and Init and LimparDirty clear it.
		/// </summary>
		private bool isDirty;

		/// <summary>
		/// One currency row of the statistics; every setter raises a change for all properties at
		/// once, so a bound row refreshes completely.
		/// </summary>
		public class Totalizador : AbstractModel
		{
			private bool resumo;
			/// <summary>
			/// Indica se é um totalizador de resumo.
			/// </summary>
			public bool Resumo
			{
				get { return resumo; }
				set
				{
					if (resumo == value) return;
					resumo = value;
					base.OnPropertyChanged((string)null);
				}
			}

			private decimal montanteTotal;
			/// <summary>
			/// Montante total.
			/// </summary>
			public decimal MontanteTotal
			{
				get { return montanteTotal; }
				set
				{
					if (montanteTotal == value) return;
					montanteTotal = value;
					base.OnPropertyChanged((string)null);
				}
			}

			private decimal montanteTotalALaCard;
			/// <summary>
			/// Montante total a Cargo da Empresa
			/// </summary>
			public decimal MontanteTotalALaCard
			{
				get { return montanteTotalALaCard; }
				set
				{
					if (montanteTotalALaCard == value) return;
					montanteTotalALaCard = value;
					base.OnPropertyChanged((string)null);
				}
			}

			private string moeda;
			/// <summary>
			/// Identificador de moeda.
			/// </summary>
			public string Moeda
			{
				get { return moeda; }
				set
				{
					if (moeda == value) return;
					moeda = value;
					base.OnPropertyChanged((string)null);
				}
			}

			private int? qtdRegistos;
			/// <summary>
			/// Quantidade de registos.
			/// </summary>
			public int? QtdRegistos
			{
				get { return qtdRegistos; }
				set
				{
					if (qtdRegistos == value) return;
					qtdRegistos = value;
					base.OnPropertyChanged((string)null);
				}
			}
		}

		#region Propriedades

		#region Não-visuais

		/// <summary>
		/// Acede ao cabeçalho.
		/// </summary>
		public FicheiroTC FicheiroTC
		{
			get { return Instance; }
			set
			{
				if (Instance == value) return;
				Instance = value;
				base.OnPropertyChanged();
			}
		}

		#endregion

		#region Delegadas

		/// <summary>
		/// Identificador único do ficheiro.
		/// </summary>
		public int Id
		{
			get { return FicheiroTC.Id; }
			set
			{
				if (FicheiroTC.Id == value) return;
				FicheiroTC.Id = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Identificação de Tipo de Serviço: true:Info Salários : false: Tranferência a crédito.
		/// </summary>
		public bool InfoSalarios
		{
			get { return FicheiroTC.InfoSalarios; }
			set
			{
				if (FicheiroTC.InfoSalarios == value) return;
				FicheiroTC.InfoSalarios = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Ordenante.
		/// </summary>
		public int OrdenanteID
		{
			get { return FicheiroTC.OrdenanteID; }
			set
			{
				if (FicheiroTC.OrdenanteID == value) return;
				FicheiroTC.OrdenanteID = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Obtem a marca de já ter sido gerado o ficheiro.
		/// </summary>
		public bool Gerado
		{
			get { return FicheiroTC.Gerado; }
			set
			{
				if (FicheiroTC.Gerado == value) return;
				FicheiroTC.Gerado = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Data de criação do ficheiro.
		/// </summary>
		public DateTime DataCriacao
		{
			get { return FicheiroTC.DataCriacao; }
			set
			{
				if (FicheiroTC.DataCriacao == value) return;
				FicheiroTC.DataCriacao = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Data de envio do ficheiro.
		/// </summary>
		public DateTime? DataEnvio
		{
			get { return FicheiroTC.DataEnvio; }
			set
			{
				if (FicheiroTC.DataEnvio == value) return;
				FicheiroTC.DataEnvio = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Referênci de Ficheiro.
		/// </summary>
		public string ReferenciaFicheiro
		{
			get { return FicheiroTC.ReferenciaFicheiro; }
			set
			{
				if (FicheiroTC.ReferenciaFicheiro == value) return;
				FicheiroTC.ReferenciaFicheiro = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Referência de credor.
		/// </summary>
		public string ReferenciaCredor
		{
			get { return FicheiroTC.ReferenciaCredor; }
			set
			{
				if (FicheiroTC.ReferenciaCredor == value) return;
				FicheiroTC.ReferenciaCredor = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Se tem código de retorno, indica por id.
		/// </summary>
		public int? CodigoRetornoId
		{
			get { return FicheiroTC.CodigoRetornoId; }
			set
			{
				if (FicheiroTC.CodigoRetornoId == value) return;
				FicheiroTC.CodigoRetornoId = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Entidade do ordenante.
		/// </summary>
		public Ordenante Ordenante
		{
			get { return FicheiroTC.Ordenante; }
			set
			{
				if (FicheiroTC.Ordenante == value) return;
				FicheiroTC.Ordenante = value;
				base.OnPropertyChanged();
			}
		}

		/// <summary>
		/// Lista de lotes associados ao ficheiro.
		/// </summary>
		public ICollection<LoteTC> Lotes
		{
			get { return FicheiroTC.Lotes; }
			set
			{
				if (FicheiroTC.Lotes == value) return;
				FicheiroTC.Lotes = value;
				base.OnPropertyChanged();
			}
		}


		/// <summary>
		/// Código de retorno associado ao estado do ficheiro.
		/// </summary>
		public CodigoRetorno CodigoRetorno
		{
			get { return FicheiroTC.CodigoRetorno; }
			set
			{
				if (FicheiroTC.CodigoRetorno == value) return;
				FicheiroTC.CodigoRetorno = value;
				base.OnPropertyChanged();
			}
		}

		#endregion

		#region Visuais

		private ObservableCollection<Totalizador> totalizadores;

		/// <summary>
		/// Estatísticas (totalizadores e quantidades) dos registos do ficheiros.
		/// </summary>
		public ObservableCollection<Totalizador> Totalizadores
		{
			get { return totalizadores; }
			set
			{
				if (totalizadores == value) return;
				totalizadores = value;
				base.OnPropertyChanged(null);
			}
		}


		private Totalizador totalGlobal;
		/// <summary>
		/// Resumo das estatisticas do ficheiro.
		/// </summary>
		public Totalizador TotalGlobal
		{
			get { return totalGlobal; }
			set
			{
				if (totalGlobal == value) return;
				totalGlobal = value;
				base.OnPropertyChanged(null);
			}
		}

		private string referenciaUtilizador;
		/// <summary>
		/// Referência do orientador bancário.
		/// </summary>
		[TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
		[EspacoRedundante(ErrorMessageResourceName = "Model_EspacoRedundante")]
		public string ReferenciaUtilizador
		{
			get { return referenciaUtilizador; }
			set
			{
				if (referenciaUtilizador == value) return;
				referenciaUtilizador = value;
				base.OnPropertyChanged(null);
			}
		}

		private DateTime? dataUltimoRetorno;
		/// <summary>
		/// Data de recepção do último ficheiro de retorno.
		/// </summary>
		public DateTime? DataUltimoRetorno
		{
			get { return dataUltimoRetorno; }
			set
			{
				if (dataUltimoRetorno == value) return;
				dataUltimoRetorno = value;
				base.OnPropertyChanged(null);
			}
		}

		private ObservableCollection<MovimentoTCAgregadoDataModel> movimentos;
		/// <summary>
		/// Movimentos associados ao ficheiro.
		/// </summary>
		public ObservableCollection<MovimentoTCAgregadoDataModel> Movimentos
		{
			get { return movimentos; }
			set
			{
				if (movimentos == value) return;
				movimentos = value;
				base.OnPropertyChanged(null);
			}
		}

		[LocalizedRequired(ErrorMessageResourceName = "Model_TR_FicheiroTC_ReferenciaCredor_Required", AllowEmptyStrings= true)]
		public string ReferenciaCredorEdicao
		{
			get { return ReferenciaCredor; }
			set
			{
				//Isto é necessario por o campo correspondente estar vazio na BD à espera da 1ª edição no numero de movimentos
				ReferenciaCredor = value;
			}
		}

		#endregion


		#endregion

		#region Construtores

		/// <summary>
		/// Construtor de criação.
		/// </summary>
		public FicheiroTCDataModel()
			: base(new FicheiroTC())
		{
			InitNovo();
			Init();
		}

		/// <summary>
		/// Construtor de edição.
		/// </summary>
		/// <param name="ficheirotc"></param>
		public FicheiroTCDataModel(FicheiroTC ficheirotc)
			: base(ficheirotc)
		{
			Init();
		}

		#endregion

		#region Metodos

		internal void InitTransferencias()
		{
			// Criar DataModels a partir dos modelos de dados
			// Movimentos base
			var baseList = FicheiroTCDataAccess.ObtemMovimentosBase(FicheiroTC);

			foreach (var mBase in baseList)
			{
				AdicionaMovimento(new MovimentoTCAgregadoDataModel(new MovimentoTCDataModel(mBase)));
			}
		}

		internal void InitSalarios()
		{
			var movimentos1 = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterPorCodigo("ACRD");
			var movimentos2 = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterPorCodigo("SALA");
			var moedaDefault = MoedaDataAccess.ObterPorCodigo("EUR");

			// Movimentos base
			var baseList = FicheiroTCDataAccess.ObtemMovimentosBase(FicheiroTC);

			foreach (var mBase in baseList)
			{
				MovimentoTCDataModel mEmp = null;
				MovimentoTCDataModel mSal = null;
				// A movement in the ACRD category is taken as the salary, and any other category
				// as the advance, whichever of the pair it is.
				if (mBase.CategoriaMotivoCobrancaId == movimentos1.Id)
					mSal = new MovimentoTCDataModel(mBase);
				else
					mEmp = new MovimentoTCDataModel(mBase);

				// A base movement carries at most one paired movement here; only the first child
				// is read, so any further children are ignored.
				var mBaseAux = mBase.MovimentosTC.FirstOrDefault();
				if (mBaseAux != null)
				{
					if (mBaseAux.CategoriaMotivoCobrancaId == movimentos1.Id)
						mSal = new MovimentoTCDataModel(mBaseAux);
					else
						mEmp = new MovimentoTCDataModel(mBaseAux);
				}

				// Se não existe a antecipação/alocação
				if (mEmp == null)
				{
					// The missing advance is built from the salary, takes the SALA category and
					// uses the beneficiary's currency.
					mEmp = CopiaMovimento(mSal);
					mEmp.CategoriaMotivoCobranca = movimentos2;
					mEmp.Moeda = mEmp.Beneficiario.Moeda;
				}
				// Se não existe o salário/vencimento
				if (mSal == null)
				{
					// The missing salary is built from the advance, takes the ACRD category and
					// defaults to EUR. If both halves were null, CopiaMovimento would throw.
					mSal = CopiaMovimento(mEmp);
					mSal.CategoriaMotivoCobranca = movimentos1;
					mSal.Moeda = moedaDefault;
				}

				// Agrupar e adicionar
				AdicionaMovimento(new MovimentoTCAgregadoDataModel(mEmp, mSal));
			}
		}

		/// <summary>
		/// Shallow copy of the beneficiary, category, lot, currency and date fields. The amount and
		/// the underlying ids of the movement itself are not copied, so the copy starts as a new
		/// movement.
		/// </summary>
		private MovimentoTCDataModel CopiaMovimento(MovimentoTCDataModel m1)
		{
			return new MovimentoTCDataModel
			{
				Beneficiario = m1.Beneficiario,
				BeneficiarioId = m1.BeneficiarioId,
				CategoriaMotivoCobranca = m1.CategoriaMotivoCobranca,
				CategoriaMotivoCobrancaId = m1.CategoriaMotivoCobrancaId,
				DataLancamento = m1.DataLancamento,
				InfAdicional = m1.InfAdicional,
				LoteTC = m1.LoteTC,
				LoteTCId = m1.LoteTCId,
				Moeda = m1.Moeda,
				MoedaId = m1.MoedaId,
				ReferenciaUtilizador = m1.ReferenciaUtilizador,
				ServicoUrgencia = m1.ServicoUrgencia
			};
		}


		/// <summary>
		/// The order matters. The list must exist before loading and totalling, and
		/// CollectionChanged is attached only after loading, so the initial adds neither mark the
		/// file dirty nor recalculate once per item.
		/// </summary>
		internal override void Init()
		{
			// A file freshly loaded from the database starts with no unsaved changes.
			isDirty = false;

			// Intercepatar alterações nas propriedades
			this.PropertyChanged += FicheiroDataModel_PropertyChanged;

			// CRIAR ANTES DE INIT + InitTransferencias()+InitSalarios para ser acessivel na chamada CalculaTotalizadores.
			Movimentos = new ObservableCollection<MovimentoTCAgregadoDataModel>();

			if (!InfoSalarios)
				InitTransferencias();
			else
				InitSalarios();

			// Fazer os calculos de montantes totais
			CalculaTotalizadores();

			// Intercetar alterações à lista de movimentos
			Movimentos.CollectionChanged += Movimentos_CollectionChanged;
		}

		/// <summary>
		/// Any add, remove or clear of the list marks the file as changed and rebuilds the totals.
		/// </summary>
		private void Movimentos_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			isDirty = true;
			CalculaTotalizadores();
		}


		private void FicheiroDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Se mudou a lista de movimentos temos de calculas os novos valores
			if (e.PropertyName == Member.NameOf(() => Movimentos))
			{
				CalculaTotalizadores();
			}

			// ReferenciaCredorEdicao only mirrors ReferenciaCredor, so a bound edit field is
			// notified whenever the underlying value changes.
			if (e.PropertyName == Member.NameOf(() => ReferenciaCredor))
			{
				OnPropertyChanged(Member.NameOf(() => ReferenciaCredorEdicao));
			}
		}

		/// <summary>
		/// Método que calcula os montantes totais e por moeda dos registos do ficheiro.
		/// </summary>
		private void CalculaTotalizadores()
		{
			// Totals are keyed by the Moeda entity, so two distinct instances of the same currency
			// would produce two rows. Movimento1 feeds MontanteTotal and Movimento2 feeds
			// MontanteTotalALaCard, while both add into the global MontanteTotal. For example, a
			// salary of 1000 EUR with an advance of 200 EUR gives an EUR row of 1000/200 and a
			// global total of 1200.
			var tots = new Dictionary<Moeda, Totalizador>();
			var global = new Totalizador { MontanteTotal = 0, MontanteTotalALaCard = 0, QtdRegistos = 0, Resumo = true, Moeda = "Total" };

			foreach (var mov in Movimentos)
			{
				MovimentoTCDataModel m1 = mov.Movimento1;
				if (m1 != null && m1.Moeda != null)
				{
					if (!tots.ContainsKey(m1.Moeda))
						tots.Add(m1.Moeda,
							new Totalizador { Moeda = m1.Moeda.IDDV, QtdRegistos = 0, Resumo = false });

					tots[m1.Moeda].MontanteTotal += m1.Montante;

					global.MontanteTotal += m1.Montante;
				}

				MovimentoTCDataModel m2 = mov.Movimento2;
				if (m2 != null && m2.Moeda != null)
				{
					if (!tots.ContainsKey(m2.Moeda))
						tots.Add(m2.Moeda,
							new Totalizador { Moeda = m2.Moeda.IDDV, QtdRegistos = 0, Resumo = false });

					tots[m2.Moeda].MontanteTotalALaCard += m2.Montante;

					global.MontanteTotal += m2.Montante;
				}
			}

			// The count is the number of aggregated rows, not individual movements, so a salary
			// paired with an advance counts once.
			global.QtdRegistos = Movimentos.Count();

			// Limpar e reinserir para forçar evento
			Totalizadores = tots.Values.ToList().ToObservableCollection();

			// Total
			TotalGlobal = global;
		}

		public bool ExistemRegistos()
		{
			return (Movimentos != null && Movimentos.Count > 0);
		}
		/// <summary>
		/// Adiciona novamente um novo movimento
		/// </summary>
		/// <param name="m"></param>
		public void AdicionaNovoMovimento(MovimentoTCAgregadoDataModel m)
		{
			//Inicializar sempre que se cria um novo beneficiario na lista do lote.
			if (this.InfoSalarios)
			{
				// In salary files a new row always gets an ACRD second movement in EUR, copied
				// from the first. Movimento1 must not be null.
				var movimentos1 = Syvelin.Business.Administracao.DataAccess.CategoriaMovimentoDataAccess.ObterPorCodigo("ACRD");
				var moedaDefault = MoedaDataAccess.ObterPorCodigo("EUR");

				m.Movimento2 = CopiaMovimento(m.Movimento1);
				m.Movimento2.CategoriaMotivoCobranca = movimentos1;
				m.Movimento2.Moeda = moedaDefault;
			}

			AdicionaMovimento(m);
		}

		/// <summary>
		/// Adiciona novamente um movimento
		/// </summary>
		/// <param name="m"></param>
		public void AdicionaMovimento(MovimentoTCAgregadoDataModel m)
		{
			// The handler is attached even when the row is already in the list, so adding the same
			// row again subscribes it twice.
			m.PropertyChanged += MovimentoDataModel_PropertyChanged;
			// Copiar as referenciar para que a data grid perceba que é alteração
			if (!Movimentos.Contains(m))
				Movimentos.Add(m);
		}

		private void MovimentoDataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var m = (MovimentoTCAgregadoDataModel)sender;

			// Se mudou Beneficiario ajusta os montantes pelos montantes default
			if (e.PropertyName == Member.NameOf(() => m.Beneficiario))
			{
				// Changing the beneficiary resets the currency and amounts to the beneficiary's
				// defaults, with a missing default becoming 0. Beneficiario must not be null here.
				m.Moeda = m.Beneficiario.Moeda;

				if (InfoSalarios)
				{
					m.Montante1 = m.Beneficiario.MontanteVencimento ?? 0;
					m.Montante2 = m.Beneficiario.MontanteaLaCard ?? 0;
				}
				else
				{
					m.Montante1 = m.Beneficiario.MontanteTransferencia ?? 0;
				}
			}
			else if (e.PropertyName == Member.NameOf(() => m.Moeda))
				CalculaTotalizadores();
			else if (e.PropertyName == Member.NameOf(() => m.Montante1))
				CalculaTotalizadores();
			else if (e.PropertyName == Member.NameOf(() => m.Montante2))
				CalculaTotalizadores();
		}

		/// <summary>
		/// Apagar todos os movimentos
		/// </summary>
		public void LimpaMovimentos()
		{
			// Handlers are detached first so the clear does not trigger a recalculation from each
			// row. Clear still raises CollectionChanged, so the file is marked dirty.
			foreach (var m in Movimentos)
			{
				// Não quero o evento de recalculos
				m.PropertyChanged -= MovimentoDataModel_PropertyChanged;
			}
			// Eliminar os movimentos da bd
			MovimentoTCDataAccess.Eliminar(Movimentos);

			Movimentos.Clear();
		}

		/// <summary>
		/// Remover movimento da lista de movimentos e da base de dados
		/// </summary>
		public void RemoveMovimento(MovimentoTCAgregadoDataModel m)
		{
			// Tirar o evento a este movimento
			m.PropertyChanged -= MovimentoDataModel_PropertyChanged;
			// This only detaches the row and removes it from the list. Deletion from the database
			// happens when PersistirMovimentos rebuilds the lot.
			Movimentos.Remove(m);
		}

		public override bool TemDadosAlterados
		{
			get
			{
				return isDirty || base.TemDadosAlterados;
			}
		}

		/// <summary>
		/// Carregar os movimentos no modelo de dados do ficheiro de TC para persistir na BD.
		/// </summary>
		public void PersistirMovimentos()
		{
			// This assumes the file has exactly one lot; Single throws if there are none or more
			// than one.
			var lote = Lotes.Single();

			//// Limpar movimentos anteriores
			lote.Movimentos.Clear();

			//// Adicionar movimentos
			MovimentoTC m1;
			MovimentoTC m2;
			bool m1Ok, m2Ok;
			foreach (MovimentoTCAgregadoDataModel m in Movimentos)
			{
				// Obtem os movimentos para processar
				m1 = m.Movimento1 != null ? m.Movimento1.MovimentoTC : null;
				m2 = m.Movimento2 != null ? m.Movimento2.MovimentoTC : null;
				
				// Condições de validade para persistir
				m1Ok = m1 != null && m1.Montante > 0;
				m2Ok = m2 != null && m2.Montante > 0;

				// Não deixar lavar lixo	
				if (m1 != null) m1.MovimentoTCPai = null;
				if (m2 != null) m2.MovimentoTCPai = null;
				if (m1Ok && m2Ok) m2.MovimentoTCPai = m1;

				// Verificar se já existem os movimentos, se não inclui novo registo.
				if (!m1Ok && m1 != null && lote.Movimentos.Contains(m1))
					lote.Movimentos.Remove(m1);
				if (!m2Ok && m2 != null && lote.Movimentos.Contains(m2))
					lote.Movimentos.Remove(m2);
				if (m1Ok && !lote.Movimentos.Contains(m1))
					lote.Movimentos.Add(m1);
				if (m2Ok && !lote.Movimentos.Contains(m2))
					lote.Movimentos.Add(m2);
			}

		}

        /// <summary>
        /// Indica que não existiram alterações ao inserir um ficheiro.
        /// Utilizado no import de ficheiros.
        /// </summary>
		internal void LimparDirty()
		{
			// Used after an import so the loaded movements do not count as unsaved changes.
			isDirty = false;
		}

		public override List<string> GetErrors(string parameter = null)
		{
			var erros = base.GetErrors(parameter);

			// Validação fundo edição
			if (parameter == Member.NameOf(() => ReferenciaCredorEdicao))
				erros.AddRange(GetErrors(Member.NameOf(() => ReferenciaCredor)));

			// Validar paramatro específico, caso o parametro seja null ou vazio vai buscar todos os erros
			if (string.IsNullOrEmpty(parameter) || parameter == Member.NameOf(() => Movimentos))
				// Validar parametro de forma recursiva para todos os Movimentos onde se chama esta função de novo com o parametro vazio para retornar todos os erros dos movimentos.
				foreach (var movimento in Movimentos)
				{
					erros.AddRange(movimento.GetErrors());
				}
			return erros;
		}

		public void AdicionaMovimento(IList<MovimentoTCAgregadoDataModel> listaMovimentos)
		{
			// The handler is detached during the bulk add to avoid one recalculation per item.
			// Because of this, the bulk add does not set isDirty.
			Movimentos.CollectionChanged -= this.Movimentos_CollectionChanged;

			// Adiciona todos os movimentos da lista ao DataModel do ficheiro
			foreach (var m in listaMovimentos)
			{
				AdicionaMovimento(m);
			}

			Movimentos.CollectionChanged += this.Movimentos_CollectionChanged;

			// Calcula Totalizadores
			CalculaTotalizadores();

		}
		#endregion
	}
}

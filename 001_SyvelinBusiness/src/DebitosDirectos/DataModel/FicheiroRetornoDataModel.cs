using System.Linq.Expressions;

using Syvelin.Model;
using Syvelin.Utilities;


namespace Syvelin.Business.DebitosDirectos.DataModel
{
	/// <summary>
	/// Camada de modelo de dados de FicheiroRetorno.
	/// </summary>
	public class FicheiroRetornoDataModel : DataModelBaseValidator<FicheiroRetorno>
	{
		#region Propriedades

		#region Não-visuais

		/// <summary>
		/// Acede ao cabeçalho.
		/// </summary>
		public FicheiroRetorno FicheiroRetorno
		{
			// Replacing the entity changes what every delegated property reads and writes.
			get { return Instance; }
			set
				{
				if (Instance != value)
				{
					Instance = value;
					base.OnPropertyChanged();
				}
			}
		}

		#endregion

		#region Delegadas

		/// <summary>
		/// Identificador do ficheiro de retorno.
		/// </summary>
		public int Id
		{
			// The delegated properties read and write the wrapped entity directly and raise a
			// change only when the value differs; a null entity makes them throw.
			get { return FicheiroRetorno.Id; }
			set
			{
				if (FicheiroRetorno.Id != value)
				{
					FicheiroRetorno.Id = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Código de retorno de empresa.
		/// </summary>
		public int CodigoRetornoEmpresaId
		{
			get { return FicheiroRetorno.CodigoRetornoEmpresaId; }
			set
			{
				if (FicheiroRetorno.CodigoRetornoEmpresaId != value)
				{
					FicheiroRetorno.CodigoRetornoEmpresaId = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Entidade credora.
		/// </summary>
		public int? EntidadeCredoraId
		{
			get { return FicheiroRetorno.EntidadeCredoraId; }
			set
			{
				if (FicheiroRetorno.EntidadeCredoraId != value)
				{
					FicheiroRetorno.EntidadeCredoraId = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Referência do ficheiro de retorno.
		/// </summary>
		public string ReferenciaFicheiro
		{
			get { return FicheiroRetorno.ReferenciaFicheiro; }
			set
			{
				if (FicheiroRetorno.ReferenciaFicheiro != value)
				{
					FicheiroRetorno.ReferenciaFicheiro = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Entidade credora.
		/// </summary>
		public EntidadeCredora EntidadeCredora
		{
			get { return FicheiroRetorno.EntidadeCredora; }
			set
			{
				if (FicheiroRetorno.EntidadeCredora != value)
				{
					FicheiroRetorno.EntidadeCredora = value;
					base.OnPropertyChanged();
				}
			}
		}

		#endregion

		#region Visuais

		#endregion

		#endregion

		#region Construtores

		/// <summary>
		/// Construtor de criação.
		/// </summary>
		public FicheiroRetornoDataModel()
			: base(new FicheiroRetorno())
		{
			// A new entity goes through InitNovo before Init; an existing entity passed to the
			// other constructor only gets Init.
			InitNovo();
			Init();
		}

		/// <summary>
		/// Construtor de edição.
		/// </summary>
		/// <param name="ficheiroretorno"></param>
		public FicheiroRetornoDataModel(FicheiroRetorno ficheiroretorno)
			: base(ficheiroretorno)
		{
			Init();
		}

		#endregion
	}
}

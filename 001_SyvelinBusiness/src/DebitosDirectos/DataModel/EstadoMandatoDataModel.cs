using System.Collections.Generic;
using System.Linq.Expressions;

using Syvelin.Model;
using Syvelin.Utilities;


namespace Syvelin.Business.DebitosDirectos.DataModel
{
	/// <summary>
	/// Camada de modelo de dados de EstadoMandato.
	/// </summary>
	public class EstadoMandatoDataModel : DataModelBaseValidator<EstadoMandato>
	{
		#region Propriedades

		#region Não-visuais

		/// <summary>
		/// Acede ao cabeçalho.
		/// </summary>
		public EstadoMandato EstadoMandato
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
		/// Identificador do estado do mandato.
		/// </summary>
		public int Id
		{
			// The delegated properties write straight into the wrapped entity and notify only on a
			// real change.
			get { return EstadoMandato.Id; }
			set
			{
				if (EstadoMandato.Id != value)
				{
					EstadoMandato.Id = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Código do estado do mandato.
		/// </summary>
		public int CodigoEstadoMandato
		{
			get { return EstadoMandato.CodigoEstadoMandato; }
			set
			{
				if (EstadoMandato.CodigoEstadoMandato != value)
				{
					EstadoMandato.CodigoEstadoMandato = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Descrição e utilização do código do estado do mandato.
		/// </summary>
		public string Descricao
		{
			get { return EstadoMandato.Descricao; }
			set
			{
				if (EstadoMandato.Descricao != value)
				{
					EstadoMandato.Descricao = value;
					base.OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// Mandatos com estado igual ao do código.
		/// </summary>
		public ICollection<Mandato> Mandatos
		{
			get { return EstadoMandato.Mandatos; }
			set
			{
				if (EstadoMandato.Mandatos != value)
				{
					EstadoMandato.Mandatos = value;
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
		public EstadoMandatoDataModel()
			: base(new EstadoMandato())
		{
			// InitNovo prepares a newly created entity and runs only here, before the common Init.
			InitNovo();
			Init();
		}

		/// <summary>
		/// Construtor de edição.
		/// </summary>
		/// <param name="estadomandato"></param>
		public EstadoMandatoDataModel(EstadoMandato estadomandato)
			: base(estadomandato)
		{
			Init();
		}

		#endregion
	}
}

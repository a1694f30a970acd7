/*
 * Wraps a Lingua entity for binding: each property reads and writes the wrapped entity and raises
 * a change notification only when the value differs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class LinguaDataModel
		: DataModelBaseValidator<Lingua>
	{
		#region Propriedades de Instance

        public Syvelin.Model.Lingua Lingua
		{
			get { return Instance; }
			set
			{
				// Replacing the entity notifies only Lingua, not Id, CodigoIso or Descricao,
				// though those now read from the new entity.
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("Lingua");
			}
		}

		/// <summary>
		/// A new Lingua runs InitNovo before Init; wrapping an existing one runs Init alone.
		/// </summary>
		public LinguaDataModel() : base(new Lingua())
		{
			InitNovo();
			Init();
		}

		public LinguaDataModel(Syvelin.Model.Lingua lingua) : base(lingua)
		{
			Init();
		}

		#endregion

		#region Propriedades de Lingua

		public Int32 Id
		{
			get { return Lingua.Id; }
			set
			{
				if (Lingua.Id == value) return;
				Lingua.Id = value;
				OnPropertyChanged("Id");
			}
		}

		public System.String CodigoIso
		{
			get { return Lingua.CodigoIso; }
			set
			{
				if (Lingua.CodigoIso == value) return;
				Lingua.CodigoIso = value;
				OnPropertyChanged("CodigoIso");
			}
		}

		public System.String Descricao
		{
			get { return Lingua.Descricao; }
			set
			{
				if (Lingua.Descricao == value) return;
				Lingua.Descricao = value;
				OnPropertyChanged("Descricao");
			}
		}
		#endregion
	}
}

/*
 * Wraps a Permissao entity for binding; Id, CodigoPermissao, Descricao and the related
 * Utilizadores collection pass through to the entity and notify by name when changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class PermissaoDataModel
		: DataModelBaseValidator<Permissao>
	{
		#region Propriedades de Instance

        public Syvelin.Model.Permissao Permissao
		{
			get { return Instance; }
			set
			{
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("Permissao");
			}
		}

		/// <summary>
		/// A fresh Permissao runs InitNovo and then Init; wrapping an existing one skips InitNovo.
		/// </summary>
		public PermissaoDataModel() : base(new Permissao())
		{
			InitNovo();
			Init();
		}

		public PermissaoDataModel(Syvelin.Model.Permissao permissao) : base(permissao)
		{
			Init();
		}

		#endregion

		#region Propriedades de Permissao

		public Int32 Id
		{
			get { return Permissao.Id; }
			set
			{
				if (Permissao.Id == value) return;
				Permissao.Id = value;
				OnPropertyChanged("Id");
			}
		}

		public Int16 CodigoPermissao
		{
			get { return Permissao.CodigoPermissao; }
			set
			{
				// The property is Int16, so callers holding a wider number must narrow it to the
				// range -32768 to 32767 before assigning.
				if (Permissao.CodigoPermissao == value) return;
				Permissao.CodigoPermissao = value;
				OnPropertyChanged("CodigoPermissao");
			}
		}

		public System.String Descricao
		{
			get { return Permissao.Descricao; }
			set
			{
				if (Permissao.Descricao == value) return;
				Permissao.Descricao = value;
				OnPropertyChanged("Descricao");
			}
		}

		public ICollection<Syvelin.Model.Utilizador> Utilizadores
		{
			get { return Permissao.Utilizadores; }
			set
			{
                // Only a new collection reference notifies; changing the users inside the existing
                // collection does not.
                if (Permissao.Utilizadores == value) return;
                Permissao.Utilizadores = value;
				OnPropertyChanged("Utilizadores");
			}
		}

		#endregion
	}
}

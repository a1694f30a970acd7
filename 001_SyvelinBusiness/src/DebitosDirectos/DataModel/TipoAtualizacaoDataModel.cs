/*
 * Wraps one TipoAtualizacao entity for binding and exposes its fields as properties that read and
 * write the base's Instance directly. Each setter compares first and calls OnPropertyChanged only
 * when the value differs, so assigning the same value again raises nothing. The parameterless
 * constructor builds a fresh entity and runs InitNovo before Init; wrapping an existing entity
 * runs Init only.
 */
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Utilities;
using System.Collections.Generic;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class TipoAtualizacaoDataModel : DataModelBaseValidator<TipoAtualizacao>
	{

		#region Propriedades

		public TipoAtualizacao TipoAtualizacao
		{
			get { return Instance; }
			set
			{
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("TipoAtualizacao");
			}
		}
        #endregion

		public TipoAtualizacaoDataModel() : base(new TipoAtualizacao())
		{
			InitNovo();
			Init();
		}

		public TipoAtualizacaoDataModel(TipoAtualizacao tipoatualizacao)
			: base(tipoatualizacao)
		{
			Init();
		}

        #region Propriedades

        public int Id
		{
			get { return TipoAtualizacao.Id; }
			set
			{
                if (TipoAtualizacao.Id == value) return;
                TipoAtualizacao.Id = value;
				OnPropertyChanged("Id");
			}
		}

		public string CodigoTipoAtualizacao
		{
			get { return TipoAtualizacao.CodigoTipoAtualizacao; }
			set
			{
                // Strings compare by value here, so an equal string from another object raises
                // nothing, while going from null to an empty string counts as a change.
                if (TipoAtualizacao.CodigoTipoAtualizacao == value) return;
                TipoAtualizacao.CodigoTipoAtualizacao = value;
				OnPropertyChanged("CodigoTipoAtualizacao");
			}
		}

		public string TipoFicheiro
		{
			get { return TipoAtualizacao.TipoFicheiro; }
			set
			{
                if (TipoAtualizacao.TipoFicheiro == value) return;
                TipoAtualizacao.TipoFicheiro = value;
				OnPropertyChanged("TipoFicheiro");
			}
		}

		public string Descricao
		{
			get { return TipoAtualizacao.Descricao; }
			set
			{
                if (TipoAtualizacao.Descricao == value) return;
                TipoAtualizacao.Descricao = value;
				OnPropertyChanged("Descricao");
			}
		}

		public ICollection<Mandato> Mandatos
		{
			get { return TipoAtualizacao.Mandatos; }
			set
			{
                if (TipoAtualizacao.Mandatos == value) return;
                TipoAtualizacao.Mandatos = value;
				OnPropertyChanged("Mandatos");
			}
		}

        #endregion

    }
}

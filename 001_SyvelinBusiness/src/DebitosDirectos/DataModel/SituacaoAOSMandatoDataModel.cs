/*
 * Wraps one SituacaoAOSMandato entity so a bound view can edit it. Every property reads and writes
 * straight through to the wrapped instance, which the base holds as Instance. Each setter returns
 * early when the value is unchanged, so OnPropertyChanged fires only on a real change. A new
 * entity runs InitNovo before Init, while an existing one gets Init alone.
 */
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Utilities;
using System.Collections.Generic;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class SituacaoAOSMandatoDataModel : DataModelBaseValidator<SituacaoAOSMandato>
	{

		#region Propriedades

		public SituacaoAOSMandato SituacaoAOSMandato
		{
			get { return Instance; }
			// Swapping the whole instance raises only this property's name. The pass-through
			// properties below then read the new object but raise no notices of their own.
			set
			{
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("SituacaoAOSMandato");
			}
		}
        #endregion

		public SituacaoAOSMandatoDataModel() : base(new SituacaoAOSMandato())
		{
			InitNovo();
			Init();
		}

		public SituacaoAOSMandatoDataModel(SituacaoAOSMandato situacaoaosmandato)
			: base(situacaoaosmandato)
		{
			Init();
		}

        #region Propriedades

        public int Id
		{
			get { return SituacaoAOSMandato.Id; }
			set
			{
                if (SituacaoAOSMandato.Id == value) return;
                SituacaoAOSMandato.Id = value;
				OnPropertyChanged("Id");
			}
		}

		public bool Chave
		{
			get { return SituacaoAOSMandato.Chave; }
			set
			{
                if (SituacaoAOSMandato.Chave == value) return;
                SituacaoAOSMandato.Chave = value;
				OnPropertyChanged("Chave");
			}
		}

		public string CodigoSituacaoAOSMandato
		{
			get { return SituacaoAOSMandato.CodigoSituacaoAOSMandato; }
			set
			{
                if (SituacaoAOSMandato.CodigoSituacaoAOSMandato == value) return;
                SituacaoAOSMandato.CodigoSituacaoAOSMandato = value;
				OnPropertyChanged("CodigoSituacaoAOSMandato");
			}
		}

		public string Descricao
		{
			get { return SituacaoAOSMandato.Descricao; }
			set
			{
                if (SituacaoAOSMandato.Descricao == value) return;
                SituacaoAOSMandato.Descricao = value;
				OnPropertyChanged("Descricao");
			}
		}

		public ICollection<Mandato> Mandatos
		{
			get { return SituacaoAOSMandato.Mandatos; }
			set
			{
                // The collection is typed as an interface, so == compares references: a different
                // collection holding the same items still counts as a change and raises the
                // notice.
                if (SituacaoAOSMandato.Mandatos == value) return;
                SituacaoAOSMandato.Mandatos = value;
				OnPropertyChanged("Mandatos");
			}
		}

        #endregion

    }
}

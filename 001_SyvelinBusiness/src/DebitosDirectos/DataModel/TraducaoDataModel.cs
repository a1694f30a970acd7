/*
 * Exposes a Traducao entity through change-notifying properties that pass straight through to the
 * base's Instance, and unchanged values raise no notice. Only a newly built entity goes through
 * InitNovo, which runs before Init.
 */
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model;
using Syvelin.Utilities;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class TraducaoDataModel : DataModelBaseValidator<Traducao>
	{

		#region Propriedades

		public Traducao Traducao
		{
			get { return Instance; }
			set
			{
				// Replacing the wrapped Traducao raises just "Traducao", not IdTraducao,
				// CultureIso, Chave or Valor, even though those now return the new object's
				// values.
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("Traducao");
			}
		}
        #endregion

		public TraducaoDataModel() : base(new Traducao())
		{
			InitNovo();
			Init();
		}

		public TraducaoDataModel(Traducao traducao)
			: base(traducao)
		{
			Init();
		}

        #region Propriedades

        public int IdTraducao
		{
			get { return Traducao.IdTraducao; }
			set
			{
                if (Traducao.IdTraducao == value) return;
                Traducao.IdTraducao = value;
				OnPropertyChanged("IdTraducao");
			}
		}

		public string CultureIso
		{
			get { return Traducao.CultureIso; }
			set
			{
                if (Traducao.CultureIso == value) return;
                Traducao.CultureIso = value;
				OnPropertyChanged("CultureIso");
			}
		}

		public string Chave
		{
			get { return Traducao.Chave; }
			set
			{
                if (Traducao.Chave == value) return;
                Traducao.Chave = value;
				OnPropertyChanged("Chave");
			}
		}

		public string Valor
		{
			get { return Traducao.Valor; }
			set
			{
                if (Traducao.Valor == value) return;
                Traducao.Valor = value;
				OnPropertyChanged("Valor");
			}
		}

        #endregion

    }
}

/*
 * Wraps a LoteDD batch for binding: most properties write through to the wrapped entity and notify
 * under their own name, while four totals and dates live only in this model. Those four are never
 * copied into LoteDD, so saving the entity does not store them, and their setters notify with a
 * null name. Built empty, it runs InitNovo then Init; wrapping an existing batch runs Init only.
 */
using System;
using System.Collections.Generic;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class LoteDDDataModel
		: DataModelBaseValidator<LoteDD>
	{
		/// <summary>
		/// Backing values for TotalRegistos, MontanteTotal, DataLiquidacao and DataUltimoRetorno;
		/// nothing in this class fills them from the wrapped batch, so callers must set them.
		/// </summary>
		private int totalRegistos;
		private decimal montanteTotal;
		private DateTime? dataLiquidacao;
		private DateTime? dataUltimoRetorno;

		#region Propriedades de Instance

		public LoteDD LoteDD
		{
			get { return Instance; }
			set
			{
				// Swapping the batch notifies only LoteDD; the four model-only values keep
				// whatever they held for the previous batch.
				if (Instance == value) return;
				Instance = value;
				OnPropertyChanged("LoteDD");
			}
		}

		public LoteDDDataModel() : base(new LoteDD())
		{
			InitNovo();
			Init();
		}

		public LoteDDDataModel(LoteDD lotedd) : base(lotedd)
		{
			Init();
		}

		#endregion

		#region Propriedades de LoteDD

		public Int32 Id
		{
			get { return LoteDD.Id; }
			set
			{
				if (LoteDD.Id == value) return;
				LoteDD.Id = value;
				OnPropertyChanged("Id");
			}
		}

		public Int32? FicheiroId
		{
			get { return LoteDD.FicheiroId; }
			set
			{
				// Setting FicheiroId leaves Ficheiro untouched here, and the reverse holds too, so
				// neither setter notifies the other's name.
				if (LoteDD.FicheiroId == value) return;
				LoteDD.FicheiroId = value;
				OnPropertyChanged("FicheiroId");
			}
		}

		public Int32 NumeroLote
		{
			get { return LoteDD.NumeroLote; }
			set
			{
				if (LoteDD.NumeroLote == value) return;
				LoteDD.NumeroLote = value;
				OnPropertyChanged("NumeroLote");
			}
		}

		public Int32? CodigoRetornoId
		{
			get { return LoteDD.CodigoRetornoId; }
			set
			{
				if (LoteDD.CodigoRetornoId == value) return;
				LoteDD.CodigoRetornoId = value;
				OnPropertyChanged("CodigoRetornoId");
			}
		}

		public System.String ReferenciaLote
		{
			get { return LoteDD.ReferenciaLote; }
			set
			{
				if (LoteDD.ReferenciaLote == value) return;
				LoteDD.ReferenciaLote = value;
				OnPropertyChanged("ReferenciaLote");
			}
		}

		public System.String Letra
		{
			get { return LoteDD.Letra; }
			set
			{
				if (LoteDD.Letra == value) return;
				LoteDD.Letra = value;
				OnPropertyChanged("Letra");
			}
		}

		public CodigoRetorno CodigoRetorno
		{
			get { return LoteDD.CodigoRetorno; }
			set
			{
				if (LoteDD.CodigoRetorno == value) return;
				LoteDD.CodigoRetorno = value;
				OnPropertyChanged("CodigoRetorno");
			}
		}

		public DateTime? DataLancamento
		{
			get { return LoteDD.DataLancamento; }
			set
			{
				if (LoteDD.DataLancamento == value) return;
				LoteDD.DataLancamento = value;
				OnPropertyChanged("DataLancamento");
			}
		}

		public TipoMovimentoCobranca TipoMovimentoCobranca
		{
			get { return LoteDD.TipoMovimentoCobranca; }
			set
			{
				if (LoteDD.TipoMovimentoCobranca == value) return;
				LoteDD.TipoMovimentoCobranca = value;
				OnPropertyChanged("TipoMovimentoCobranca");
			}
		}

		public CategoriaMovimento CategoriaMotivoCobranca
		{
			get { return LoteDD.CategoriaMotivoCobranca; }
			set
			{
				if (LoteDD.CategoriaMotivoCobranca == value) return;
				LoteDD.CategoriaMotivoCobranca = value;
				OnPropertyChanged("CategoriaMotivoCobranca");
			}
		}

		public FicheiroDD Ficheiro
		{
			get { return LoteDD.Ficheiro; }
			set
			{
				if (LoteDD.Ficheiro == value) return;
				LoteDD.Ficheiro = value;
				OnPropertyChanged("Ficheiro");
			}
		}

		public ICollection<MovimentoDD> Movimentos
		{
			get { return LoteDD.Movimentos; }
			set
			{
				// Only replacing the collection notifies; adding or removing MovimentoDD items
				// through the getter raises nothing from this model.
				if (LoteDD.Movimentos == value) return;
				LoteDD.Movimentos = value;
				OnPropertyChanged("Movimentos");
			}
		}

		public int TotalRegistos
		{
			get { return totalRegistos; }
			set
			{
				if (totalRegistos == value) return;
				totalRegistos = value;
				// Passes a null name instead of TotalRegistos; under the usual PropertyChanged
				// convention that asks listeners to refresh every property.
				OnPropertyChanged(null);
			}
		}

		public decimal MontanteTotal
		{
			get { return montanteTotal; }
			set
			{
				if (montanteTotal == value) return;
				montanteTotal = value;
				OnPropertyChanged(null);
			}
		}

		public DateTime? DataLiquidacao
		{
			get { return dataLiquidacao; }
			set
			{
				// Nullable comparison: null to null counts as unchanged and returns early, while
				// null to a date counts as a change.
				if (dataLiquidacao == value) return;
				dataLiquidacao = value;
				OnPropertyChanged(null);
			}
		}

		public DateTime? DataUltimoRetorno
		{
			get { return dataUltimoRetorno; }
			set
			{
				if (dataUltimoRetorno == value) return;
				dataUltimoRetorno = value;
				OnPropertyChanged(null);
			}
		}
		#endregion
	}
}

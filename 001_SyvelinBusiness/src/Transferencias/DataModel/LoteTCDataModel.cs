/*
 * Wraps a LoteTC entity for editing and binding. Most properties read and write straight through
 * to the wrapped entity. TotalRegistos, MontanteTotal, DataUltimoRetorno, CategoriaMotivoCobranca,
 * DataLiquidacao, Moeda and ServicoUrgencia are instead held only in this model's own fields. Each
 * setter returns early when the value is unchanged, so PropertyChanged fires only on real changes.
 * The parameterless constructor creates a new LoteTC and runs InitNovo then Init, while the other
 * wraps an existing entity and runs only Init.
 */
using System.Collections.Generic;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Model;
using System;

namespace Syvelin.Business.Transferencias.DataModel
{
    /// <summary>
    /// Instance, inherited from the base, holds the wrapped LoteTC that every pass-through property
    /// below reaches through the LoteTC property.
    /// </summary>
    public class LoteTCDataModel : DataModelBaseValidator<LoteTC>
    {
        public LoteTC LoteTC
        {
            get { return Instance; }
            set {
                if (Instance == value) return;
                // Replacing the entity changes what Id, NumeroLote and the other pass-through
                // properties return, but only "LoteTC" is announced, so bindings on those names
                // are not told.
                Instance = value;
                OnPropertyChanged("LoteTC");
            }
        }

        /// <summary>
        /// InitNovo runs before Init and only here, for the freshly created LoteTC; the wrapping
        /// constructor below skips it.
        /// </summary>
        public LoteTCDataModel() : base(new LoteTC())
        {
            InitNovo();
            Init();
        }

        public LoteTCDataModel(LoteTC lotetc) : base(lotetc)
        {
            Init();
        }

        #region propriedades para editar
        public int Id
        {
            get { return LoteTC.Id; }
            set
            {
                if (LoteTC.Id == value) return;
                LoteTC.Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Lifted comparison on int?: setting null when it is already null returns early and raises
        /// nothing.
        /// </summary>
        public int? FicheiroTCId
        {
            get { return LoteTC.FicheiroTCId; }
            set
            {
                if (LoteTC.FicheiroTCId == value) return;
                LoteTC.FicheiroTCId = value;
                OnPropertyChanged("FicheiroTCId");
            }
        }

	    public int NumeroLote
        {
            get { return LoteTC.NumeroLote; }
	        set {
                if (LoteTC.NumeroLote == value) return;
                LoteTC.NumeroLote = value;
                OnPropertyChanged("NumeroLote");
            }
	    }

	    public int? CodigoRetornoId
        {
            get { return LoteTC.CodigoRetornoId; }
	        set {
                if (LoteTC.CodigoRetornoId == value) return;
                LoteTC.CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
	    }

	    public string ReferenciaLote
        {
            get { return LoteTC.ReferenciaLote; }
	        set {
                if (LoteTC.ReferenciaLote == value) return;
                LoteTC.ReferenciaLote = value;
                OnPropertyChanged("ReferenciaLote");
            }
	    }

	    /// <summary>
	    /// Not stored on LoteTC: it starts at 0 in each new model and is not carried to another
	    /// model that wraps the same entity.
	    /// </summary>
	    private int totalRegistos;
        public int TotalRegistos
        {
            get { return totalRegistos; }
	        set { 
                if(totalRegistos == value) return;
                totalRegistos = value;  
                // No name is passed, so the name comes from this setter's stack frame and resolves
                // to "TotalRegistos".
                OnPropertyChanged();
            }
	    }

	    private decimal montanteTotal;
        public decimal MontanteTotal
        {
            get { return montanteTotal; }
	        set { 
                // Decimal equality ignores scale, so setting 10.00m when 10.0m is held returns
                // early and raises nothing.
                if(montanteTotal == value) return;
                montanteTotal = value;  
                OnPropertyChanged();
            }
	    }

        private DateTime? dataUltimoRetorno;
        public DateTime? DataUltimoRetorno
        {
            get { return dataUltimoRetorno; }
            set
            {
                // Two nulls compare equal, and null against any date compares unequal, so clearing
                // a set date does notify.
                if (dataUltimoRetorno == value) return;
                dataUltimoRetorno = value;
                OnPropertyChanged();
            }
        }

        public bool Urgente
        {
            get { return LoteTC.Urgente; }
            set
            {
                if (LoteTC.Urgente == value) return;
                LoteTC.Urgente = value;
                OnPropertyChanged("Urgente");
            }
        }

        private CategoriaMovimento categoriaMotivoCobranca;
        /// <summary>
        /// Motivo de cobrança mais cómum dos movimentos deste lote
        /// </summary>
        public CategoriaMovimento CategoriaMotivoCobranca
        {
            get { return categoriaMotivoCobranca; }
            set
            {
                if (categoriaMotivoCobranca == value) return;
                // Nothing in this class fills this field, so it holds only what a caller assigns.
                categoriaMotivoCobranca = value;
                OnPropertyChanged();
            }
        }

        private DateTime? dataLiquidacao;
        /// <summary>
        /// Data mais cómum dos movimentos deste lote
        /// </summary>
        public DateTime? DataLiquidacao
        {
            get { return dataLiquidacao; }
            set
            {
                if (dataLiquidacao == value) return;
                dataLiquidacao = value;
                OnPropertyChanged();
            }
        }

        private Moeda moeda;
        public Moeda Moeda
        {
            get { return moeda; }
            set
            {
                // The currency is kept here, not read from or written to LoteTC.
                if (moeda == value) return;
                moeda = value;
                OnPropertyChanged();
            }
        }

        private bool servicoUrgencia;
        /// <summary>
        /// Serviço de urgência mais cómum dos movimentos deste lote
        /// </summary>
        public bool ServicoUrgencia
        {
            get { return servicoUrgencia; }
            set
            {
                if (servicoUrgencia == value) return;
                servicoUrgencia = value;
                OnPropertyChanged();
            }
        }

        public FicheiroTC Ficheiro
        {
            get { return LoteTC.Ficheiro; }
            set
            {
                if (LoteTC.Ficheiro == value) return;
                // Ficheiro and FicheiroTCId are set independently; changing one raises no
                // notification for the other.
                LoteTC.Ficheiro = value;
                OnPropertyChanged("Ficheiro");
            }
        }

	    public CodigoRetorno CodigoRetorno
        {
            get { return LoteTC.CodigoRetorno; }
	        set {
                if (LoteTC.CodigoRetorno == value) return;
                // As with Ficheiro, CodigoRetorno and CodigoRetornoId are not kept in step by this
                // setter.
                LoteTC.CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
	    }

        public ICollection<MovimentoTC> Movimentos
        {
            get { return LoteTC.Movimentos; }
            set
            {
                if (LoteTC.Movimentos == value) return;
                // Only replacing the whole collection raises "Movimentos"; adding or removing
                // items in the existing collection raises nothing from this model.
                LoteTC.Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
        #endregion
    }   
}

/*
 * Wraps a MovimentoTC entity for editing and validation in DataModelBaseValidator, exposing each
 * entity field and navigation property with change notification. Every setter compares first and
 * writes and raises PropertyChanged only when the value differs, so repeated assignments of the
 * same value stay silent. Ids and their navigation properties are separate members, and setting
 * one neither updates nor announces the other.
 */
using System;
using System.Collections.Generic;
using Syvelin.Business;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Model;
using System.ComponentModel;
using Syvelin.Utilities;

namespace Syvelin.Business.Transferencias.DataModel
{
    public class MovimentoTCDataModel : DataModelBaseValidator<MovimentoTC>, IDataErrorInfo
    {
        /// <summary>
        /// This setter itself raises only "MovimentoTC"; no per-field names are raised when the
        /// whole instance is swapped.
        /// </summary>
        public MovimentoTC MovimentoTC
        {
            get { return Instance; }
            set
            {
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("MovimentoTC");
            }
        }
        /// <summary>
        /// InitNovo runs only for instances created here, and always before Init.
        /// </summary>
        public MovimentoTCDataModel() : base(new MovimentoTC())
        {
            InitNovo();
            Init();
        }
        /// <summary>
        /// An existing movement is wrapped as it is; only Init runs, with no InitNovo.
        /// </summary>
        public MovimentoTCDataModel(MovimentoTC movimentotc) : base(movimentotc)
        {
            Init();
        }
        /// <summary>
        /// Each property below reads from and writes to the wrapped MovimentoTC directly, so edits
        /// take effect on the entity at once and there is no separate copy to commit.
        /// </summary>
        public int Id
        {
            get { return MovimentoTC.Id; }
            set
            {
                if (MovimentoTC.Id == value) return;
                MovimentoTC.Id = value;
                OnPropertyChanged("Id");
            }
        }
        public int BeneficiarioId
        {
            get { return MovimentoTC.BeneficiarioId; }
            set
            {
                if (MovimentoTC.BeneficiarioId == value) return;
                MovimentoTC.BeneficiarioId = value;
                OnPropertyChanged("BeneficiarioId");
            }
        }
        /// <summary>
        /// Nullable ids use lifted equality: assigning null when the value is already null counts
        /// as no change and raises nothing.
        /// </summary>
        public int? LoteTCId
        {
            get { return MovimentoTC.LoteTCId; }
            set
            {
                if (MovimentoTC.LoteTCId == value) return;
                MovimentoTC.LoteTCId = value;
                OnPropertyChanged("LoteTCId");
            }
        }
        /// <summary>
        /// Only a real true/false switch writes the entity and raises "ServicoUrgencia".
        /// </summary>
        public Boolean ServicoUrgencia
        {
            get { return MovimentoTC.ServicoUrgencia; }
            set
            {
                if (MovimentoTC.ServicoUrgencia == value) return;
                MovimentoTC.ServicoUrgencia = value;
                OnPropertyChanged("ServicoUrgencia");
            }
        }
        /// <summary>
        /// Setting this id leaves CategoriaMotivoCobranca untouched here, and only
        /// "CategoriaMotivoCobrancaId" is raised.
        /// </summary>
        public int? CategoriaMotivoCobrancaId
        {
            get { return MovimentoTC.CategoriaMotivoCobrancaId; }
            set
            {
                if (MovimentoTC.CategoriaMotivoCobrancaId == value) return;
                MovimentoTC.CategoriaMotivoCobrancaId = value;
                OnPropertyChanged("CategoriaMotivoCobrancaId");
            }
        }
        public int? MoedaId
        {
            get { return MovimentoTC.MoedaId; }
            set
            {
                if (MovimentoTC.MoedaId == value) return;
                MovimentoTC.MoedaId = value;
                OnPropertyChanged("MoedaId");
            }
        }
        /// <summary>
        /// Decimal equality ignores scale, so changing 10.0m to 10.00m counts as no change and the
        /// stored scale is kept.
        /// </summary>
        public decimal Montante
        {
            get { return MovimentoTC.Montante; }
            set
            {
                if (MovimentoTC.Montante == value) return;
                MovimentoTC.Montante = value;
                OnPropertyChanged("Montante");
            }
        }
        /// <summary>
        /// DateTime equality compares ticks only, so a value that differs just in Kind is ignored
        /// and not written.
        /// </summary>
        public DateTime? DataLancamento
        {
            get { return MovimentoTC.DataLancamento; }
            set
            {
                if (MovimentoTC.DataLancamento == value) return;
                MovimentoTC.DataLancamento = value;
                OnPropertyChanged("DataLancamento");
            }
        }
        public DateTime? DataLiquidacao
        {
            get { return MovimentoTC.DataLiquidacao; }
            set
            {
                if (MovimentoTC.DataLiquidacao == value) return;
                MovimentoTC.DataLiquidacao = value;
                OnPropertyChanged("DataLiquidacao");
            }
        }
        /// <summary>
        /// Null and a set date are different values here, so clearing a date does write the entity
        /// and raise the notification.
        /// </summary>
        public DateTime? DataUltimoRetorno
        {
            get { return MovimentoTC.DataUltimoRetorno; }
            set
            {
                if (MovimentoTC.DataUltimoRetorno == value) return;
                MovimentoTC.DataUltimoRetorno = value;
                OnPropertyChanged("DataUltimoRetorno");
            }
        }
        /// <summary>
        /// String comparison is ordinal and case-sensitive, so changing only the letter case counts
        /// as a change and is written.
        /// </summary>
        public string ReferenciaMovimento
        {
            get { return MovimentoTC.ReferenciaMovimento; }
            set
            {
                if (MovimentoTC.ReferenciaMovimento == value) return;
                MovimentoTC.ReferenciaMovimento = value;
                OnPropertyChanged("ReferenciaMovimento");
            }
        }
        public string ReferenciaUtilizador
        {
            get { return MovimentoTC.ReferenciaUtilizador; }
            set
            {
                if (MovimentoTC.ReferenciaUtilizador == value) return;
                MovimentoTC.ReferenciaUtilizador = value;
                OnPropertyChanged("ReferenciaUtilizador");
            }
        }
        public string InfAdicional
        {
            get { return MovimentoTC.InfAdicional; }
            set
            {
                if (MovimentoTC.InfAdicional == value) return;
                MovimentoTC.InfAdicional = value;
                OnPropertyChanged("InfAdicional");
            }
        }
        /// <summary>
        /// The parent id and MovimentoTCPai are kept apart here; assigning one does not fill in the
        /// other.
        /// </summary>
        public int? MovimentoTCPaiId
        {
            get { return MovimentoTC.MovimentoTCPaiId; }
            set
            {
                if (MovimentoTC.MovimentoTCPaiId == value) return;
                MovimentoTC.MovimentoTCPaiId = value;
                OnPropertyChanged("MovimentoTCPaiId");
            }
        }
        /// <summary>
        /// Links a movement to another of the same type; MovimentosTC below holds the other side of
        /// that link.
        /// </summary>
        public MovimentoTC MovimentoTCPai
        {
            get { return MovimentoTC.MovimentoTCPai; }
            set
            {
                if (MovimentoTC.MovimentoTCPai == value) return;
                MovimentoTC.MovimentoTCPai = value;
                OnPropertyChanged("MovimentoTCPai");
            }
        }
        /// <summary>
        /// Only replacing the collection object raises "MovimentosTC"; adding or removing items
        /// inside it raises nothing from here.
        /// </summary>
        public System.Collections.Generic.ICollection<MovimentoTC> MovimentosTC
        {
            get { return MovimentoTC.MovimentosTC; }
            set
            {
                if (MovimentoTC.MovimentosTC == value) return;
                MovimentoTC.MovimentosTC = value;
                OnPropertyChanged("MovimentosTC");
            }
        }
        /// <summary>
        /// EstadoMovimentoId and EstadoMovimento are separate members; the wrapper keeps no link
        /// between them, so both need setting for them to agree.
        /// </summary>
        public int? EstadoMovimentoId
        {
            get { return MovimentoTC.EstadoMovimentoId; }
            set
            {
                if (MovimentoTC.EstadoMovimentoId == value) return;
                MovimentoTC.EstadoMovimentoId = value;
                OnPropertyChanged("EstadoMovimentoId");
            }
        }
        /// <summary>
        /// Setting this id does not announce CodigoRetorno, so views bound to the navigation
        /// property are not refreshed by it.
        /// </summary>
        public int? CodigoRetornoId
        {
            get { return MovimentoTC.CodigoRetornoId; }
            set
            {
                if (MovimentoTC.CodigoRetornoId == value) return;
                MovimentoTC.CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
        }
        public CodigoRetorno CodigoRetorno
        {
            get { return MovimentoTC.CodigoRetorno; }
            set
            {
                if (MovimentoTC.CodigoRetorno == value) return;
                MovimentoTC.CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
        }
        /// <summary>
        /// Pairs with LoteTCId above; assigning a different LoteTC raises only "LoteTC".
        /// </summary>
        public LoteTC LoteTC
        {
            get { return MovimentoTC.LoteTC; }
            set
            {
                if (MovimentoTC.LoteTC == value) return;
                MovimentoTC.LoteTC = value;
                OnPropertyChanged("LoteTC");
            }
        }
        public Beneficiario Beneficiario
        {
            get { return MovimentoTC.Beneficiario; }
            set
            {
                if (MovimentoTC.Beneficiario == value) return;
                MovimentoTC.Beneficiario = value;
                OnPropertyChanged("Beneficiario");
            }
        }
        public EstadoMovimento EstadoMovimento
        {
            get { return MovimentoTC.EstadoMovimento; }
            set
            {
                if (MovimentoTC.EstadoMovimento == value) return;
                MovimentoTC.EstadoMovimento = value;
                OnPropertyChanged("EstadoMovimento");
            }
        }
        /// <summary>
        /// The property name differs from its type name CategoriaMovimento; the raised name matches
        /// the property, which binding relies on.
        /// </summary>
        public CategoriaMovimento CategoriaMotivoCobranca
        {
            get { return MovimentoTC.CategoriaMotivoCobranca; }
            set
            {
                if (MovimentoTC.CategoriaMotivoCobranca == value) return;
                MovimentoTC.CategoriaMotivoCobranca = value;
                OnPropertyChanged("CategoriaMotivoCobranca");
            }
        }
        /// <summary>
        /// Pairs with MoedaId; assigning a Moeda here does not change or announce MoedaId.
        /// </summary>
        public Moeda Moeda
        {
            get { return MovimentoTC.Moeda; }
            set
            {
                if (MovimentoTC.Moeda == value) return;
                MovimentoTC.Moeda = value;
                OnPropertyChanged("Moeda");
            }
        }

    }
}

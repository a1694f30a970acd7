/*
 * Models one credit-transfer movement for Entity Framework: amount, dates, references, and keys to
 * its batch, payee, currency, category, state and return code. Each setter returns early when the
 * value equals the backing field; otherwise it stores the value and calls OnPropertyChanged with
 * the property name. Movements link to themselves: MovimentoTCPaiId and MovimentoTCPai point to a
 * parent, and MovimentosTC lists the movements whose parent is this one, giving the two sides of a
 * single relationship. BeneficiarioId is the only non-nullable key, so a movement may exist
 * outside any batch and without a state or return code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.TransferenciasCredito
{
    /// <summary>
    /// One transfer to a payee inside a batch. A second transfer split off an other one points at it
    /// through MovimentoTCPai.
    /// </summary>
    public class MovimentoTC : AbstractModel
    {
        private int _Id;
        private int _BeneficiarioId;
        private int? _LoteTCId;
        private bool _ServicoUrgencia;
        private int? _CategoriaMotivoCobrancaId;
        private int? _MoedaId;
        private decimal _Montante;
        private DateTime? _DataLancamento;
        private DateTime? _DataLiquidacao;
        private DateTime? _DataUltimoRetorno;
        private string _ReferenciaMovimento;
        private string _ReferenciaUtilizador;
        private string _InfAdicional;
        private int? _MovimentoTCPaiId;
        private int? _EstadoMovimentoId;
        private int? _CodigoRetornoId;
        private MovimentoTC _MovimentoTCPai;
        private ICollection<MovimentoTC> _MovimentosTC;
        private CodigoRetorno _CodigoRetorno;
        private LoteTC _LoteTC;
        private Beneficiario _Beneficiario;
        private EstadoMovimento _EstadoMovimento;
        private CategoriaMovimento _CategoriaMotivoCobranca;
        private Moeda _Moeda;

        public MovimentoTC()
        {
            // Assigning through the setter gives a new movement an empty HashSet of children
            // instead of null, and a notification for MovimentosTC is already raised during
            // construction.
            this.MovimentosTC = new HashSet<MovimentoTC>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// The non-nullable key makes the payee relationship required; LocalizedRequired is also
        /// placed on the Beneficiario navigation further down.
        /// </summary>
        [ForeignKey("Beneficiario")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_MovimentoTC_BeneficiarioId_Required")]
        public int BeneficiarioId
        {
            get { return _BeneficiarioId; }
            set
            {
                if (value == _BeneficiarioId) return;
                _BeneficiarioId = value;
                OnPropertyChanged("BeneficiarioId");
            }
        }

        /// <summary>
        /// Nullable, so a movement can be saved before, or without, being placed in a LoteTC.
        /// </summary>
        [ForeignKey("LoteTC")]
        public int? LoteTCId
        {
            get { return _LoteTCId; }
            set
            {
                if (value == _LoteTCId) return;
                _LoteTCId = value;
                OnPropertyChanged("LoteTCId");
            }
        }

        public bool ServicoUrgencia
        {
            get { return _ServicoUrgencia; }
            set
            {
                if (value == _ServicoUrgencia) return;
                _ServicoUrgencia = value;
                OnPropertyChanged("ServicoUrgencia");
            }
        }

        /// <summary>
        /// The key column accepts null; the LocalizedRequired rule for the category sits on the
        /// CategoriaMotivoCobranca navigation, so validation checks that object rather than this
        /// id.
        /// </summary>
        [ForeignKey("CategoriaMotivoCobranca")]
        public int? CategoriaMotivoCobrancaId
        {
            get { return _CategoriaMotivoCobrancaId; }
            set
            {
                if (value == _CategoriaMotivoCobrancaId) return;
                _CategoriaMotivoCobrancaId = value;
                OnPropertyChanged("CategoriaMotivoCobrancaId");
            }
        }

        [ForeignKey("Moeda")]
        public int? MoedaId
        {
            get { return _MoedaId; }
            set
            {
                if (value == _MoedaId) return;
                _MoedaId = value;
                OnPropertyChanged("MoedaId");
            }
        }

        /// <summary>
        /// Decimal == ignores scale. If 10.0m is held and 10.00m is assigned, this counts as no
        /// change, so the field keeps 10.0m and nothing is notified.
        /// </summary>
        public decimal Montante
        {
            get { return _Montante; }
            set
            {
                if (value == _Montante) return;
                _Montante = value;
                OnPropertyChanged("Montante");
            }
        }

        /// <summary>
        /// The three dates are nullable; with lifted equality, null replaced by null does not
        /// notify, while null replaced by any date does.
        /// </summary>
        public DateTime? DataLancamento
        {
            get { return _DataLancamento; }
            set
            {
                if (value == _DataLancamento) return;
                _DataLancamento = value;
                OnPropertyChanged("DataLancamento");
            }
        }

        public DateTime? DataLiquidacao
        {
            get { return _DataLiquidacao; }
            set
            {
                if (value == _DataLiquidacao) return;
                _DataLiquidacao = value;
                OnPropertyChanged("DataLiquidacao");
            }
        }

        public DateTime? DataUltimoRetorno
        {
            get { return _DataUltimoRetorno; }
            set
            {
                if (value == _DataUltimoRetorno) return;
                _DataUltimoRetorno = value;
                OnPropertyChanged("DataUltimoRetorno");
            }
        }

        /// <summary>
        /// StringLength caps both references at 35 characters, but only ReferenciaUtilizador is
        /// also marked with LocalizedRequired.
        /// </summary>
        [StringLength(35)]
        public string ReferenciaMovimento
        {
            get { return _ReferenciaMovimento; }
            set
            {
                if (value == _ReferenciaMovimento) return;
                _ReferenciaMovimento = value;
                OnPropertyChanged("ReferenciaMovimento");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_MovimentoTC_ReferenciaUtilizador_Required")]
        [StringLength(35)]
        public string ReferenciaUtilizador
        {
            get { return _ReferenciaUtilizador; }
            set
            {
                if (value == _ReferenciaUtilizador) return;
                _ReferenciaUtilizador = value;
                OnPropertyChanged("ReferenciaUtilizador");
            }
        }

        /// <summary>
        /// Free text limited to 140 characters by StringLength.
        /// </summary>
        [StringLength(140)]
        public string InfAdicional
        {
            get { return _InfAdicional; }
            set
            {
                if (value == _InfAdicional) return;
                _InfAdicional = value;
                OnPropertyChanged("InfAdicional");
            }
        }

        /// <summary>
        /// Null when the movement has no parent; when set, it names another MovimentoTC row reached
        /// through the MovimentoTCPai navigation.
        /// </summary>
        [ForeignKey("MovimentoTCPai")]
        public int? MovimentoTCPaiId
        {
            get { return _MovimentoTCPaiId; }
            set
            {
                if (value == _MovimentoTCPaiId) return;
                _MovimentoTCPaiId = value;
                OnPropertyChanged("MovimentoTCPaiId");
            }
        }

        /// <summary>
        /// Nullable key of the movement state behind the EstadoMovimento navigation.
        /// </summary>
        [ForeignKey("EstadoMovimento")]
        public int? EstadoMovimentoId
        {
            get { return _EstadoMovimentoId; }
            set
            {
                if (value == _EstadoMovimentoId) return;
                _EstadoMovimentoId = value;
                OnPropertyChanged("EstadoMovimentoId");
            }
        }

        [ForeignKey("CodigoRetorno")]
        public int? CodigoRetornoId
        {
            get { return _CodigoRetornoId; }
            set
            {
                if (value == _CodigoRetornoId) return;
                _CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
        }

        /// <summary>
        /// Virtual navigation to the parent, which Entity Framework matches to MovimentoTCPaiId
        /// through the ForeignKey attribute on that id.
        /// </summary>
        public virtual MovimentoTC MovimentoTCPai
        {
            get { return _MovimentoTCPai; }
            set
            {
                if (value == _MovimentoTCPai) return;
                _MovimentoTCPai = value;
                OnPropertyChanged("MovimentoTCPai");
            }
        }

        /// <summary>
        /// There are two navigations of the same type, so InverseProperty pairs this collection
        /// with MovimentoTCPai. Entity Framework then builds one self-referencing relationship
        /// whose child side is this list, instead of inferring a second one.
        /// </summary>
        [InverseProperty("MovimentoTCPai")]
        public virtual ICollection<MovimentoTC> MovimentosTC
        {
            get { return _MovimentosTC; }
            set
            {
                if (value == _MovimentosTC) return;
                _MovimentosTC = value;
                OnPropertyChanged("MovimentosTC");
            }
        }

        public virtual CodigoRetorno CodigoRetorno
        {
            get { return _CodigoRetorno; }
            set
            {
                if (value == _CodigoRetorno) return;
                _CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
        }

        /// <summary>
        /// Navigation behind the nullable LoteTCId; it is null when the movement is outside any
        /// batch or the batch is not loaded.
        /// </summary>
        public virtual LoteTC LoteTC
        {
            get { return _LoteTC; }
            set
            {
                if (value == _LoteTC) return;
                _LoteTC = value;
                OnPropertyChanged("LoteTC");
            }
        }

        /// <summary>
        /// Carries a LocalizedRequired rule in addition to the non-nullable BeneficiarioId, so the
        /// payee object itself is validated, not only its key.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_MovimentoTC_Beneficiario_Required")]
        public virtual Beneficiario Beneficiario
        {
            get { return _Beneficiario; }
            set
            {
                if (value == _Beneficiario) return;
                _Beneficiario = value;
                OnPropertyChanged("Beneficiario");
            }
        }

        public virtual EstadoMovimento EstadoMovimento
        {
            get { return _EstadoMovimento; }
            set
            {
                if (value == _EstadoMovimento) return;
                _EstadoMovimento = value;
                OnPropertyChanged("EstadoMovimento");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_MovimentoTC_CategoriaMotivoCobranca_Required")]
        public virtual CategoriaMovimento CategoriaMotivoCobranca
        {
            get { return _CategoriaMotivoCobranca; }
            set
            {
                if (value == _CategoriaMotivoCobranca) return;
                _CategoriaMotivoCobranca = value;
                OnPropertyChanged("CategoriaMotivoCobranca");
            }
        }

        /// <summary>
        /// Navigation for MoedaId; neither the key nor this navigation carries a required rule, so
        /// both may stay null.
        /// </summary>
        public virtual Moeda Moeda
        {
            get { return _Moeda; }
            set
            {
                if (value == _Moeda) return;
                _Moeda = value;
                OnPropertyChanged("Moeda");
            }
        }
    }
}

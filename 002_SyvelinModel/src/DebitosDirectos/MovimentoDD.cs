/*
 * Holds one direct debit movement as a set of fields. Each field sits behind a property whose
 * setter returns early when the new value equals the stored one; otherwise it stores the value and
 * calls OnPropertyChanged with the property name. The keys of related records are kept apart from
 * the related objects: each ForeignKey attribute names the navigation property its key belongs to,
 * and no setter changes the other side. Only MandatoId is a non-nullable key; every other link may
 * be absent.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.DebitosDirectos
{
    /// <summary>
    /// One collection of a mandate, inside a batch (Lote) of a collection file.
    /// </summary>
    public class MovimentoDD : AbstractModel
    {
        /// <summary>
        /// Backing fields, one per property; the key fields and the navigation fields below them
        /// are independent values.
        /// </summary>
        private int _Id;
        private int _MandatoId;
        private int? _MandatoVersaoId;
        private int? _LoteId;
        private int? _CodigoServicoId;
        private int? _TipoMovimentoCobrancaId;
        /// <summary>
        /// Amount of the collection, kept as decimal so cents are held exactly.
        /// </summary>
        private decimal _Montante;
        private DateTime? _DataLancamento;
        private DateTime? _DataUltimoRetorno;
        private DateTime? _DataLiquidacao;
        private string _ReferenciaMovimento;
        private string _ReferenciaUtilizador;
        private string _InfAdicional;
        private int? _EstadoMovimentoId;
        private int? _CodigoRetornoId;
        private CodigoRetorno _CodigoRetorno;
        private CodigoServico _CodigoServico;
        private EstadoMovimento _EstadoMovimento;
        private LoteDD _Lote;
        private Mandato _Mandato;
        private MandatoVersao _MandatoVersao;
        private TipoMovimentoCobranca _TipoMovimentoCobranca;

        /// <summary>
        /// Setting the value already held does nothing and raises no change notification; the same
        /// guard is repeated in every property of the class.
        /// </summary>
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
        /// Non-nullable, so an unset key is 0 rather than null; the ForeignKey attribute links it
        /// to the Mandato navigation property.
        /// </summary>
        [ForeignKey("Mandato")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_MovimentoDD_MandatoId_Required")]
        public int MandatoId
        {
            get { return _MandatoId; }
            set
            {
                if (value == _MandatoId) return;
                _MandatoId = value;
                OnPropertyChanged("MandatoId");
            }
        }

        /// <summary>
        /// Nullable, so a movement can exist without a mandate version, batch, service code or
        /// collection type; assigning null to a key that is already null raises nothing.
        /// </summary>
        [ForeignKey("MandatoVersao")]
        public int? MandatoVersaoId
        {
            get { return _MandatoVersaoId; }
            set
            {
                if (value == _MandatoVersaoId) return;
                _MandatoVersaoId = value;
                OnPropertyChanged("MandatoVersaoId");
            }
        }

        [ForeignKey("Lote")]
        public int? LoteId
        {
            get { return _LoteId; }
            set
            {
                if (value == _LoteId) return;
                _LoteId = value;
                OnPropertyChanged("LoteId");
            }
        }

        [ForeignKey("CodigoServico")]
        public int? CodigoServicoId
        {
            get { return _CodigoServicoId; }
            set
            {
                if (value == _CodigoServicoId) return;
                _CodigoServicoId = value;
                OnPropertyChanged("CodigoServicoId");
            }
        }

        [ForeignKey("TipoMovimentoCobranca")]
        public int? TipoMovimentoCobrancaId
        {
            get { return _TipoMovimentoCobrancaId; }
            set
            {
                if (value == _TipoMovimentoCobrancaId) return;
                _TipoMovimentoCobrancaId = value;
                OnPropertyChanged("TipoMovimentoCobrancaId");
            }
        }

        /// <summary>
        /// The guard uses decimal equality, which ignores scale: with 10.5 stored, assigning 10.50
        /// returns early, so the stored value keeps its one decimal place.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_MovimentoDD_Montante_Required")]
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
        /// Nullable dates compare with lifted equality, and DateTime equality looks at ticks only,
        /// so the same instant with a different Kind does not replace the stored value.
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

        /// <summary>
        /// StringLength(35) fails validation for 36 or more characters and lets null through;
        /// nothing in the setter trims or cuts the text.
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

        /// <summary>
        /// Both attributes must hold for the movement to validate: the value must be present and at
        /// most 35 characters long.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_MovimentoDD_ReferenciaUtilizador_Required")]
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
        /// Free text up to 140 characters, with no required attribute, so null is allowed.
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
        /// The state and return code keys are nullable and are stored whatever value is given; the
        /// setter does not check them against EstadoMovimento or CodigoRetorno.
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
        /// Navigation properties are virtual, so a derived type can override their accessors. Their
        /// guard compares with ==, which for these classes is reference equality unless they
        /// overload it.
        /// </summary>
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

        public virtual CodigoServico CodigoServico
        {
            get { return _CodigoServico; }
            set
            {
                if (value == _CodigoServico) return;
                _CodigoServico = value;
                OnPropertyChanged("CodigoServico");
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

        public virtual LoteDD Lote
        {
            get { return _Lote; }
            set
            {
                if (value == _Lote) return;
                _Lote = value;
                OnPropertyChanged("Lote");
            }
        }

        /// <summary>
        /// Assigning a Mandato changes only this field; MandatoId keeps its value until it is set
        /// separately.
        /// </summary>
        public virtual Mandato Mandato
        {
            get { return _Mandato; }
            set
            {
                if (value == _Mandato) return;
                _Mandato = value;
                OnPropertyChanged("Mandato");
            }
        }

        public virtual MandatoVersao MandatoVersao
        {
            get { return _MandatoVersao; }
            set
            {
                if (value == _MandatoVersao) return;
                _MandatoVersao = value;
                OnPropertyChanged("MandatoVersao");
            }
        }

        public virtual TipoMovimentoCobranca TipoMovimentoCobranca
        {
            get { return _TipoMovimentoCobranca; }
            set
            {
                if (value == _TipoMovimentoCobranca) return;
                _TipoMovimentoCobranca = value;
                OnPropertyChanged("TipoMovimentoCobranca");
            }
        }
    }
}

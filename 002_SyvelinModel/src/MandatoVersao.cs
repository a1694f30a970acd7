/*
 * Holds one snapshot of a mandate's fields as an entity that Entity Framework maps to the
 * MandatoVersao table, and raises change notification from every property. Every setter follows
 * the same pattern. It compares the incoming value with the backing field using ==, returns at
 * once when they are equal, and otherwise stores the value and calls OnPropertyChanged with the
 * property name as a string literal. Several columns that the Mandato table requires are nullable
 * here: TipoMovimentoMandatoId, EntidadeCredoraId, NomeCliente, DataAssinatura and EmAlteracao.
 * The four navigation properties are virtual and are paired with their id columns through
 * ForeignKey attributes. Movimentos is the inverse side of MovimentoDD.MandatoVersaoId.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model
{
    /// <summary>
    /// One saved version of a mandate: a copy of the mandate's fields at DataVersao. The Id columns
    /// other than MandatoId, TipoMovimentoMandatoId, CategoriaMotivoCobrancaId and UtilizadorId are
    /// kept as plain values.
    /// </summary>
    public class MandatoVersao : AbstractModel
    {
        /// <summary>
        /// Backing fields for the properties below; the setters compare against them, so assigning
        /// a field directly stores the value without any OnPropertyChanged call.
        /// </summary>
        private int _Id;
        private int _Sequencia;
        private DateTime _DataVersao;
        private int _MandatoId;
        private string _NumeroMandato;
        private int? _TipoMovimentoMandatoId;
        private int? _EntidadeCredoraId;
        private string _IBANDevedor;
        private string _BICBancoDevedor;
        private string _NomeCliente;
        private DateTime? _DataAssinatura;
        private string _Morada;
        private bool? _EmAlteracao;
        private string _NIF;
        private int? _CategoriaMotivoCobrancaId;
        private decimal? _MontanteLimite;
        private DateTime? _DataLimiteUtilizacao;
        private int? _TipoAtualizacaoId;
        private int? _OrigemAtualizacaoId;
        private int? _EstadoMandatoId;
        private DateTime? _DataEstado;
        private int? _Categoria1Id;
        private int? _Categoria2Id;
        private string _Observacoes;
        private int? _UtilizadorId;
        private int? _SituacaoAOSMandatoId;
        private DateTime? _DataHoraAtualizacao;
        private bool _Anulado;
        private decimal? _MontProxCobranca;
        private DateTime? _DataInicioPeriodoUtilizacao;
        private DateTime? _DataFimPeriodoUtilizacao;
        private TipoMovimentoMandato _TipoMovimentoMandato;
        private CategoriaMovimento _CategoriaMotivoCobranca;
        private Mandato _Mandato;
        private Utilizador _Utilizador;
        private ICollection<MovimentoDD> _Movimentos;

        /// <summary>
        /// Sets Movimentos to an empty HashSet, so callers can Add to it without a null check.
        /// </summary>
        public MandatoVersao()
        {
            // The assignment goes through the setter: the field starts null and the new set is not
            // null, so OnPropertyChanged("Movimentos") already fires during construction.
            this.Movimentos = new HashSet<MovimentoDD>();
        }

        /// <summary>
        /// The migration creates Id as an identity column, so the database assigns the stored value
        /// on insert.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // This early return keeps OnPropertyChanged from firing when the same value is
                // written again; every setter in the class repeats it.
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Sequencia is a non-nullable int and reads 0 until something assigns it; no code in this
        /// class sets it.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_Sequencia_Required")]
        public int Sequencia
        {
            get { return _Sequencia; }
            set
            {
                if (value == _Sequencia) return;
                _Sequencia = value;
                OnPropertyChanged("Sequencia");
            }
        }

        /// <summary>
        /// DateTime == compares ticks only. A value that differs from the stored one only in Kind,
        /// Utc against Local at the same ticks, counts as equal and is not stored. An unset value
        /// is DateTime.MinValue.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_DataVersao_Required")]
        public DateTime DataVersao
        {
            get { return _DataVersao; }
            set
            {
                if (value == _DataVersao) return;
                _DataVersao = value;
                OnPropertyChanged("DataVersao");
            }
        }

        /// <summary>
        /// ForeignKey("Mandato") pairs this column with the Mandato navigation. In the table the
        /// column is required, and deleting the Mandato row cascades to all of its versions.
        /// </summary>
        [ForeignKey("Mandato")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_MandatoId_Required")]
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
        /// The 35 matches the column length the migration gives NumeroMandato in both Mandato and
        /// MandatoVersao; data-annotation validation rejects longer strings instead of cutting
        /// them.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_NumeroMandato_Required")]
        [StringLength(35)]
        public string NumeroMandato
        {
            get { return _NumeroMandato; }
            set
            {
                if (value == _NumeroMandato) return;
                _NumeroMandato = value;
                OnPropertyChanged("NumeroMandato");
            }
        }

        /// <summary>
        /// Nullable here although Mandato's column is required; the version table's foreign key to
        /// TipoMovimentoMandato has no cascade, unlike Mandato's.
        /// </summary>
        [ForeignKey("TipoMovimentoMandato")]
        public int? TipoMovimentoMandatoId
        {
            get { return _TipoMovimentoMandatoId; }
            set
            {
                if (value == _TipoMovimentoMandatoId) return;
                _TipoMovimentoMandatoId = value;
                OnPropertyChanged("TipoMovimentoMandatoId");
            }
        }

        /// <summary>
        /// The version table has no constraint on this column and the class has no navigation for
        /// it, so the database accepts a value that matches no EntidadeCredora row.
        /// </summary>
        public int? EntidadeCredoraId
        {
            get { return _EntidadeCredoraId; }
            set
            {
                if (value == _EntidadeCredoraId) return;
                _EntidadeCredoraId = value;
                OnPropertyChanged("EntidadeCredoraId");
            }
        }

        /// <summary>
        /// The lengths 34 and 11 are the same ones the migration uses for IBANDevedor and
        /// BICBancoDevedor in the Mandato table.
        /// </summary>
        [StringLength(34)]
        public string IBANDevedor
        {
            get { return _IBANDevedor; }
            set
            {
                if (value == _IBANDevedor) return;
                _IBANDevedor = value;
                OnPropertyChanged("IBANDevedor");
            }
        }

        [StringLength(11)]
        public string BICBancoDevedor
        {
            get { return _BICBancoDevedor; }
            set
            {
                if (value == _BICBancoDevedor) return;
                _BICBancoDevedor = value;
                OnPropertyChanged("BICBancoDevedor");
            }
        }

        [StringLength(70)]
        public string NomeCliente
        {
            get { return _NomeCliente; }
            set
            {
                if (value == _NomeCliente) return;
                _NomeCliente = value;
                OnPropertyChanged("NomeCliente");
            }
        }

        /// <summary>
        /// Nullable here, while Mandato.DataAssinatura is non-null; null == null is true for
        /// DateTime?, so writing null over null raises nothing.
        /// </summary>
        public DateTime? DataAssinatura
        {
            get { return _DataAssinatura; }
            set
            {
                if (value == _DataAssinatura) return;
                _DataAssinatura = value;
                OnPropertyChanged("DataAssinatura");
            }
        }

        [StringLength(70)]
        public string Morada
        {
            get { return _Morada; }
            set
            {
                if (value == _Morada) return;
                _Morada = value;
                OnPropertyChanged("Morada");
            }
        }

        /// <summary>
        /// With bool?, null and false are unequal, so changing null to false stores the value and
        /// notifies, while false to false returns early.
        /// </summary>
        public bool? EmAlteracao
        {
            get { return _EmAlteracao; }
            set
            {
                if (value == _EmAlteracao) return;
                _EmAlteracao = value;
                OnPropertyChanged("EmAlteracao");
            }
        }

        /// <summary>
        /// NIF has no StringLength attribute, so the migration gives it maxLength 4000, as it does
        /// for Observacoes.
        /// </summary>
        public string NIF
        {
            get { return _NIF; }
            set
            {
                if (value == _NIF) return;
                _NIF = value;
                OnPropertyChanged("NIF");
            }
        }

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

        /// <summary>
        /// decimal == ignores trailing zeros. For example, writing 10.00m while 10.0m is stored
        /// returns early and the field keeps scale 1. The column is decimal(18,2).
        /// </summary>
        public decimal? MontanteLimite
        {
            get { return _MontanteLimite; }
            set
            {
                if (value == _MontanteLimite) return;
                _MontanteLimite = value;
                OnPropertyChanged("MontanteLimite");
            }
        }

        public DateTime? DataLimiteUtilizacao
        {
            get { return _DataLimiteUtilizacao; }
            set
            {
                if (value == _DataLimiteUtilizacao) return;
                _DataLimiteUtilizacao = value;
                OnPropertyChanged("DataLimiteUtilizacao");
            }
        }

        public int? TipoAtualizacaoId
        {
            get { return _TipoAtualizacaoId; }
            set
            {
                if (value == _TipoAtualizacaoId) return;
                _TipoAtualizacaoId = value;
                OnPropertyChanged("TipoAtualizacaoId");
            }
        }

        public int? OrigemAtualizacaoId
        {
            get { return _OrigemAtualizacaoId; }
            set
            {
                if (value == _OrigemAtualizacaoId) return;
                _OrigemAtualizacaoId = value;
                OnPropertyChanged("OrigemAtualizacaoId");
            }
        }

        /// <summary>
        /// Mandato has a foreign key to EstadoMandato on this id, but the version table does not,
        /// so the id here is not checked.
        /// </summary>
        public int? EstadoMandatoId
        {
            get { return _EstadoMandatoId; }
            set
            {
                if (value == _EstadoMandatoId) return;
                _EstadoMandatoId = value;
                OnPropertyChanged("EstadoMandatoId");
            }
        }

        public DateTime? DataEstado
        {
            get { return _DataEstado; }
            set
            {
                if (value == _DataEstado) return;
                _DataEstado = value;
                OnPropertyChanged("DataEstado");
            }
        }

        public int? Categoria1Id
        {
            get { return _Categoria1Id; }
            set
            {
                if (value == _Categoria1Id) return;
                _Categoria1Id = value;
                OnPropertyChanged("Categoria1Id");
            }
        }

        public int? Categoria2Id
        {
            get { return _Categoria2Id; }
            set
            {
                if (value == _Categoria2Id) return;
                _Categoria2Id = value;
                OnPropertyChanged("Categoria2Id");
            }
        }

        public string Observacoes
        {
            get { return _Observacoes; }
            set
            {
                if (value == _Observacoes) return;
                _Observacoes = value;
                OnPropertyChanged("Observacoes");
            }
        }

        /// <summary>
        /// Paired with the Utilizador navigation; the foreign key in the table is nullable with no
        /// cascade, so the database refuses to delete a Utilizador that versions still reference.
        /// </summary>
        [ForeignKey("Utilizador")]
        public int? UtilizadorId
        {
            get { return _UtilizadorId; }
            set
            {
                if (value == _UtilizadorId) return;
                _UtilizadorId = value;
                OnPropertyChanged("UtilizadorId");
            }
        }

        public int? SituacaoAOSMandatoId
        {
            get { return _SituacaoAOSMandatoId; }
            set
            {
                if (value == _SituacaoAOSMandatoId) return;
                _SituacaoAOSMandatoId = value;
                OnPropertyChanged("SituacaoAOSMandatoId");
            }
        }

        public DateTime? DataHoraAtualizacao
        {
            get { return _DataHoraAtualizacao; }
            set
            {
                if (value == _DataHoraAtualizacao) return;
                _DataHoraAtualizacao = value;
                OnPropertyChanged("DataHoraAtualizacao");
            }
        }

        /// <summary>
        /// Besides Id, Sequencia, DataVersao, MandatoId and NumeroMandato, this is the only
        /// non-null column in the MandatoVersao table; a new instance holds false.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_Anulado_Required")]
        public bool Anulado
        {
            get { return _Anulado; }
            set
            {
                if (value == _Anulado) return;
                _Anulado = value;
                OnPropertyChanged("Anulado");
            }
        }

        public decimal? MontProxCobranca
        {
            get { return _MontProxCobranca; }
            set
            {
                if (value == _MontProxCobranca) return;
                _MontProxCobranca = value;
                OnPropertyChanged("MontProxCobranca");
            }
        }

        public DateTime? DataInicioPeriodoUtilizacao
        {
            get { return _DataInicioPeriodoUtilizacao; }
            set
            {
                if (value == _DataInicioPeriodoUtilizacao) return;
                _DataInicioPeriodoUtilizacao = value;
                OnPropertyChanged("DataInicioPeriodoUtilizacao");
            }
        }

        public DateTime? DataFimPeriodoUtilizacao
        {
            get { return _DataFimPeriodoUtilizacao; }
            set
            {
                if (value == _DataFimPeriodoUtilizacao) return;
                _DataFimPeriodoUtilizacao = value;
                OnPropertyChanged("DataFimPeriodoUtilizacao");
            }
        }

        /// <summary>
        /// The navigation properties are virtual, so EF can override them in proxies for lazy
        /// loading.
        /// </summary>
        public virtual TipoMovimentoMandato TipoMovimentoMandato
        {
            get { return _TipoMovimentoMandato; }
            set
            {
                if (value == _TipoMovimentoMandato) return;
                _TipoMovimentoMandato = value;
                OnPropertyChanged("TipoMovimentoMandato");
            }
        }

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
        /// Setting Mandato only stores the reference; MandatoId on this object stays as it was
        /// until EF reconciles the pair when it detects changes.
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

        public virtual Utilizador Utilizador
        {
            get { return _Utilizador; }
            set
            {
                if (value == _Utilizador) return;
                _Utilizador = value;
                OnPropertyChanged("Utilizador");
            }
        }

        /// <summary>
        /// Holds the MovimentoDD rows whose nullable MandatoVersaoId points at this version.
        /// Replacing the whole collection raises notification, but adding to or removing from the
        /// existing HashSet does not.
        /// </summary>
        public virtual ICollection<MovimentoDD> Movimentos
        {
            get { return _Movimentos; }
            set
            {
                if (value == _Movimentos) return;
                _Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
    }
}

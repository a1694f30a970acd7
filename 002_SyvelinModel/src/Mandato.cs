/*
 * Models a direct-debit mandate for Entity Framework and for data binding. It has scalar columns,
 * foreign-key ids each tied through ForeignKey to a virtual navigation property, and two
 * collections of related versions and movements. Every setter follows one pattern: compare the
 * incoming value with == against its backing field, return when equal, and otherwise store it and
 * raise OnPropertyChanged with the property's name. Ids and navigation objects sit in separate
 * fields, and no setter here updates one from the other. Validation attributes set lengths,
 * required values and format checks, with error texts looked up by resource key.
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
    /// Direct-debit mandate of a creditor. Property names are also the column names the RAD import
    /// writes through TableDirect. MandatosVersao holds every version; UltimoMandatoVersao points at
    /// the latest one.
    /// </summary>
    public class Mandato : AbstractModel
    {
        /// <summary>
        /// Backing fields, one per property. Value-type ones start at 0, false or
        /// DateTime.MinValue, and nullable and reference ones at null until a setter runs.
        /// </summary>
        private int _Id;
        private int _Sequencia;
        private string _NumeroMandato;
        private int _TipoMovimentoMandatoId;
        private int _EntidadeCredoraId;
        private string _IBANDevedor;
        private string _BICBancoDevedor;
        private string _NomeCliente;
        private DateTime _DataAssinatura;
        private string _Morada;
        private bool _EmAlteracao;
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
        private int? _TipoMovimentoProximaCobrancaId;
        private DateTime? _DataInicioPeriodoUtilizacao;
        private DateTime? _DataFimPeriodoUtilizacao;
        private int? _UltimoMandatoVersaoId;
        /// <summary>
        /// Navigation backing fields hold entity objects. They are kept apart from the matching id
        /// fields above, so within this class changing one leaves the other as it was.
        /// </summary>
        private TipoMovimentoCobranca _TipoMovimentoProximaCobranca;
        private Categoria1DD _Categoria1;
        private Categoria2DD _Categoria2;
        private CategoriaMovimento _CategoriaMotivoCobranca;
        private EntidadeCredora _EntidadeCredora;
        private EstadoMandato _EstadoMandato;
        private MandatoVersao _UltimoMandatoVersao;
        private OrigemAtualizacao _OrigemAtualizacao;
        private SituacaoAOSMandato _SituacaoAOSMandato;
        private TipoAtualizacao _TipoAtualizacao;
        private TipoMovimentoMandato _TipoMovimentoMandato;
        private Utilizador _Utilizador;
        /// <summary>
        /// Both collections are created in the constructor and are null afterwards only if a caller
        /// assigns null.
        /// </summary>
        private ICollection<MandatoVersao> _MandatosVersao;
        private ICollection<MovimentoDD> _Movimentos;

        /// <summary>
        /// Assigning through the setters rather than the fields means each new HashSet differs from
        /// the null field, so two change notifications fire during construction. A HashSet keeps
        /// only one copy of items that are equal by their Equals.
        /// </summary>
        public Mandato()
        {
            this.MandatosVersao = new HashSet<MandatoVersao>();
            this.Movimentos = new HashSet<MovimentoDD>();
        }

        /// <summary>
        /// An int property named Id is Entity Framework's key by convention. It stays 0 on a new
        /// instance until a value is assigned or the store supplies one.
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
        /// Sequencia has no default other than 0, so a mandate built without setting it carries 0.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_Sequencia_Required")]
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
        /// The 35-character limit equals the AutorizacaoDD width in a RAD detail and the maximum
        /// length of MndtId in pain.008.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_NumeroMandato_Required")]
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
        /// ForeignKey names the navigation property this id backs. Being a non-nullable int, it
        /// makes the TipoMovimentoMandato relation required in the model.
        /// </summary>
        [ForeignKey("TipoMovimentoMandato")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_TipoMovimentoMandatoId_Required")]
        public int TipoMovimentoMandatoId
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
        /// Also a non-nullable foreign key, so every mandate refers to one EntidadeCredora.
        /// </summary>
        [ForeignKey("EntidadeCredora")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_EntidadeCredoraId_Required")]
        public int EntidadeCredoraId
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
        /// 34 is the longest IBAN length. There is no Required attribute, and StringLength lets
        /// null pass.
        /// </summary>
        [StringLength(34)]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_Mandato_IBANDevedor_Iso7064Mod9710")]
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

        /// <summary>
        /// 11 characters fits an 8- or 11-character BIC, the same width as the BIC field of an IAD
        /// header.
        /// </summary>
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_NomeCliente_Required")]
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
        /// Not nullable, so an unset signature date reads as DateTime.MinValue. DateTime ==
        /// compares ticks only, so a value that differs just in Kind raises no notification.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_DataAssinatura_Required")]
        public DateTime DataAssinatura
        {
            get { return _DataAssinatura; }
            set
            {
                if (value == _DataAssinatura) return;
                _DataAssinatura = value;
                OnPropertyChanged("DataAssinatura");
            }
        }

        /// <summary>
        /// An optional address of up to 70 characters, the same limit as one AdrLine in pain.008.
        /// </summary>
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
        /// A plain flag with no validation; it stays false until set.
        /// </summary>
        public bool EmAlteracao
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
        /// Only the NIF attribute checks this value, and no length limit is declared.
        /// </summary>
        [NIF(ErrorMessageResourceName = "Model_Mandato_NIF_Invalido")]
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

        /// <summary>
        /// A nullable foreign key makes the CategoriaMotivoCobranca relation optional, and null
        /// means no category is linked. The same holds for the other int? ids below.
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

        /// <summary>
        /// With a nullable decimal, == treats null and 0 as different. Changing null to 0 therefore
        /// notifies, while null to null returns early.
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

        /// <summary>
        /// Nullable, so a missing limit date is null rather than DateTime.MinValue.
        /// </summary>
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

        [ForeignKey("TipoAtualizacao")]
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

        [ForeignKey("OrigemAtualizacao")]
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

        [ForeignKey("EstadoMandato")]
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

        /// <summary>
        /// DataEstado is independent of EstadoMandatoId; setting one does not stamp the other.
        /// </summary>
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

        [ForeignKey("Categoria1")]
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

        [ForeignKey("Categoria2")]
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

        /// <summary>
        /// Observacoes has no StringLength, so Entity Framework maps it with no maximum length.
        /// </summary>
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
        /// The Utilizador link is optional, and null leaves the mandate with no user.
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

        [ForeignKey("SituacaoAOSMandato")]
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

        /// <summary>
        /// A nullable date and time; equality ignores Kind, as for DataAssinatura.
        /// </summary>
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
        /// Anulado starts false on a new instance.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Mandato_Anulado_Required")]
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

        /// <summary>
        /// MontProxCobranca and TipoMovimentoProximaCobrancaId are both nullable and set
        /// independently; nothing here ties one to the other.
        /// </summary>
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

        [ForeignKey("TipoMovimentoProximaCobranca")]
        public int? TipoMovimentoProximaCobrancaId
        {
            get { return _TipoMovimentoProximaCobrancaId; }
            set
            {
                if (value == _TipoMovimentoProximaCobrancaId) return;
                _TipoMovimentoProximaCobrancaId = value;
                OnPropertyChanged("TipoMovimentoProximaCobrancaId");
            }
        }

        /// <summary>
        /// The start and end of the use period are separate nullable dates, and this class sets no
        /// order between them.
        /// </summary>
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
        /// Setting this id does not add that version to MandatosVersao, and adding a version to
        /// MandatosVersao does not move this id.
        /// </summary>
        [ForeignKey("UltimoMandatoVersao")]
        public int? UltimoMandatoVersaoId
        {
            get { return _UltimoMandatoVersaoId; }
            set
            {
                if (value == _UltimoMandatoVersaoId) return;
                _UltimoMandatoVersaoId = value;
                OnPropertyChanged("UltimoMandatoVersaoId");
            }
        }

        /// <summary>
        /// Virtual so Entity Framework can override it in a proxy for lazy loading. The setter
        /// compares the assigned object with the stored one using ==, so reassigning the same
        /// instance raises nothing.
        /// </summary>
        public virtual TipoMovimentoCobranca TipoMovimentoProximaCobranca
        {
            get { return _TipoMovimentoProximaCobranca; }
            set
            {
                if (value == _TipoMovimentoProximaCobranca) return;
                _TipoMovimentoProximaCobranca = value;
                OnPropertyChanged("TipoMovimentoProximaCobranca");
            }
        }

        public virtual Categoria1DD Categoria1
        {
            get { return _Categoria1; }
            set
            {
                if (value == _Categoria1) return;
                _Categoria1 = value;
                OnPropertyChanged("Categoria1");
            }
        }

        public virtual Categoria2DD Categoria2
        {
            get { return _Categoria2; }
            set
            {
                if (value == _Categoria2) return;
                _Categoria2 = value;
                OnPropertyChanged("Categoria2");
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

        public virtual EntidadeCredora EntidadeCredora
        {
            get { return _EntidadeCredora; }
            set
            {
                if (value == _EntidadeCredora) return;
                _EntidadeCredora = value;
                OnPropertyChanged("EntidadeCredora");
            }
        }

        public virtual EstadoMandato EstadoMandato
        {
            get { return _EstadoMandato; }
            set
            {
                if (value == _EstadoMandato) return;
                _EstadoMandato = value;
                OnPropertyChanged("EstadoMandato");
            }
        }

        /// <summary>
        /// The latest version as an object. This property and UltimoMandatoVersaoId are kept apart
        /// here, and any link between them comes from Entity Framework.
        /// </summary>
        public virtual MandatoVersao UltimoMandatoVersao
        {
            get { return _UltimoMandatoVersao; }
            set
            {
                if (value == _UltimoMandatoVersao) return;
                _UltimoMandatoVersao = value;
                OnPropertyChanged("UltimoMandatoVersao");
            }
        }

        public virtual OrigemAtualizacao OrigemAtualizacao
        {
            get { return _OrigemAtualizacao; }
            set
            {
                if (value == _OrigemAtualizacao) return;
                _OrigemAtualizacao = value;
                OnPropertyChanged("OrigemAtualizacao");
            }
        }

        public virtual SituacaoAOSMandato SituacaoAOSMandato
        {
            get { return _SituacaoAOSMandato; }
            set
            {
                if (value == _SituacaoAOSMandato) return;
                _SituacaoAOSMandato = value;
                OnPropertyChanged("SituacaoAOSMandato");
            }
        }

        public virtual TipoAtualizacao TipoAtualizacao
        {
            get { return _TipoAtualizacao; }
            set
            {
                if (value == _TipoAtualizacao) return;
                _TipoAtualizacao = value;
                OnPropertyChanged("TipoAtualizacao");
            }
        }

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
        /// Mandato and MandatoVersao are joined twice, through this collection and through
        /// UltimoMandatoVersao. InverseProperty therefore tells Entity Framework that this
        /// collection pairs with the Mandato property of MandatoVersao.
        /// </summary>
        [InverseProperty("Mandato")]
        public virtual ICollection<MandatoVersao> MandatosVersao
        {
            get { return _MandatosVersao; }
            set
            {
                if (value == _MandatosVersao) return;
                _MandatosVersao = value;
                OnPropertyChanged("MandatosVersao");
            }
        }

        /// <summary>
        /// Without InverseProperty, Entity Framework pairs Movimentos with MovimentoDD by
        /// convention. Replacing the collection raises a notification, while adding items to it
        /// does not.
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

/*
 * Holds one EntidadeCredora record: its bank and service-type references, account identifiers,
 * names, postal address, two flags and notes, plus the FicheiroDD, FicheiroRetorno and Mandato
 * items tied to it. Each property setter compares the new value with its backing field and returns
 * early when they match. Otherwise it stores the value and calls OnPropertyChanged with the
 * property's name, so listeners hear only real changes. Validation rules live in data-annotation
 * attributes and apply only when validation is run. The setters themselves accept any value.
 * ForeignKey attributes pair each id with its navigation property.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model {
    public class EntidadeCredora : AbstractModel {

        private int _Id;
        private int _BancoId;
        private string _NumeroEntidadeCredora;
        private string _IBANCredor;
        private string _BICCredor;
        private int _TipoServicoId;
        private string _NomeEntidade;
        private string _NomeEmpresa;
        private string _Morada;
        private string _CodigoPostal;
        private string _Cidade;
        private string _Pais;
        private string _CodigoAtivacaoServico;
        private bool _CredorPorDefeito;
        private bool _Anulado;
        private string _Notas;
        /// <summary>
        /// The class never syncs these references with _BancoId and _TipoServicoId, so either side
        /// can be set without the other.
        /// </summary>
        private Banco _Banco;
        private TipoServico _TipoServico;
        /// <summary>
        /// The constructor creates these as empty HashSets, so they are non-null on a fresh
        /// instance; a setter can still replace one with null.
        /// </summary>
        private ICollection<FicheiroDD> _Ficheiros;
        private ICollection<FicheiroRetorno> _FicheirosRetorno;
        private ICollection<Mandato> _Mandatos;

        /// <summary>
        /// Assigns through the public setters, so each assignment passes the reference check and
        /// raises a notification for Ficheiros, FicheirosRetorno and Mandatos during construction.
        /// </summary>
        public EntidadeCredora() {
            Ficheiros = new HashSet<FicheiroDD>();
            FicheirosRetorno = new HashSet<FicheiroRetorno>();
            Mandatos = new HashSet<Mandato>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id {
            get { return _Id; }
            set {
                // For an int, == compares values, so assigning 5 over a stored 5 returns here with
                // no notification.
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// ForeignKey names the Banco navigation property as the other half of this relation;
        /// changing BancoId alone leaves an already assigned Banco object untouched here.
        /// </summary>
        [ForeignKey("Banco")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_BancoId_Required")]
        public int BancoId {
            get { return _BancoId; }
            set {
                if (value == _BancoId) return;
                _BancoId = value;
                OnPropertyChanged("BancoId");
            }
        }

        /// <summary>
        /// At most 32 characters and must pass the Iso7064Mod9710 attribute; a bad value is still
        /// stored by the setter and is only reported when validation runs.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_NumeroEntidadeCredora_Required")]
        [StringLength(32)]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_EntidadeCredora_NumeroEntidadeCredora_Iso7064Mod9710")]
        public string NumeroEntidadeCredora {
            get { return _NumeroEntidadeCredora; }
            set {
                // String == compares contents, so an equal string built elsewhere counts as no
                // change and raises nothing.
                if (value == _NumeroEntidadeCredora) return;
                _NumeroEntidadeCredora = value;
                OnPropertyChanged("NumeroEntidadeCredora");
            }
        }

        /// <summary>
        /// Capped at 34 characters and checked by the same Iso7064Mod9710 attribute as
        /// NumeroEntidadeCredora, reporting through its own resource key.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_IBANCredor_Required")]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_EntidadeCredora_IBANCredor_Iso7064Mod9710")]
        [StringLength(34)]
        public string IBANCredor {
            get { return _IBANCredor; }
            set {
                if (value == _IBANCredor) return;
                _IBANCredor = value;
                OnPropertyChanged("IBANCredor");
            }
        }

        /// <summary>
        /// Capped at 11 characters; SemEspacoInicio applies here but TextoValido does not, unlike
        /// the name and address fields.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_BICCredor_Required")]
        [StringLength(11)]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string BICCredor {
            get { return _BICCredor; }
            set {
                if (value == _BICCredor) return;
                _BICCredor = value;
                OnPropertyChanged("BICCredor");
            }
        }

        /// <summary>
        /// ForeignKey pairs this id with the TipoServico navigation property, in the same way as
        /// BancoId and Banco.
        /// </summary>
        [ForeignKey("TipoServico")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_TipoServicoId_Required")]
        public int TipoServicoId {
            get { return _TipoServicoId; }
            set {
                if (value == _TipoServicoId) return;
                _TipoServicoId = value;
                OnPropertyChanged("TipoServicoId");
            }
        }

        /// <summary>
        /// NomeEntidade and NomeEmpresa share one rule set: required, at most 70 characters,
        /// TextoValido and SemEspacoInicio.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_NomeEntidade_Required")]
        [StringLength(70)]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string NomeEntidade {
            get { return _NomeEntidade; }
            set {
                if (value == _NomeEntidade) return;
                _NomeEntidade = value;
                OnPropertyChanged("NomeEntidade");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_NomeEmpresa_Required")]
        [StringLength(70)]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string NomeEmpresa {
            get { return _NomeEmpresa; }
            set {
                if (value == _NomeEmpresa) return;
                _NomeEmpresa = value;
                OnPropertyChanged("NomeEmpresa");
            }
        }

        /// <summary>
        /// Morada, CodigoPostal, Cidade and Pais carry no LocalizedRequired; their limits are 27,
        /// 10, 16 and 27 characters respectively.
        /// </summary>
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        [StringLength(27)]
        public string Morada {
            get { return _Morada; }
            set {
                if (_Morada == value) return;
                _Morada = value;
                OnPropertyChanged("Morada");
            }
        }

        [StringLength(10)]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string CodigoPostal {
            get { return _CodigoPostal; }
            set {
                if (_CodigoPostal == value) return;
                _CodigoPostal = value;
                OnPropertyChanged("CodigoPostal");
            }
        }

        [StringLength(16)]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string Cidade {
            get { return _Cidade; }
            set {
                if (_Cidade == value) return;
                _Cidade = value;
                OnPropertyChanged("Cidade");
            }
        }

        [StringLength(27)]
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [SemEspacoInicio(ErrorMessageResourceName = "Model_SemEspacoInicio")]
        public string Pais {
            get { return _Pais; }
            set {
                if (_Pais == value) return;
                _Pais = value;
                OnPropertyChanged("Pais");
            }
        }

        /// <summary>
        /// The only string property with no attribute, so no length or format rule is declared for
        /// it.
        /// </summary>
        public string CodigoAtivacaoServico {
            get { return _CodigoAtivacaoServico; }
            set {
                if (value == _CodigoAtivacaoServico) return;
                _CodigoAtivacaoServico = value;
                OnPropertyChanged("CodigoAtivacaoServico");
            }
        }

        /// <summary>
        /// CredorPorDefeito and Anulado are plain bool flags that start as false on a new instance.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_CredorPorDefeito_Required")]
        public bool CredorPorDefeito {
            get { return _CredorPorDefeito; }
            set {
                if (value == _CredorPorDefeito) return;
                _CredorPorDefeito = value;
                OnPropertyChanged("CredorPorDefeito");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_EntidadeCredora_Anulado_Required")]
        public bool Anulado {
            get { return _Anulado; }
            set {
                if (value == _Anulado) return;
                _Anulado = value;
                OnPropertyChanged("Anulado");
            }
        }

        /// <summary>
        /// Up to 140 characters with TextoValido, but no SemEspacoInicio, so that attribute does
        /// not check leading spaces here.
        /// </summary>
        [TextoValido(ErrorMessageResourceName = "Model_TextoValidoComEspacos")]
        [StringLength(140)]
        public string Notas {
            get { return _Notas; }
            set {
                if (value == _Notas) return;
                _Notas = value;
                OnPropertyChanged("Notas");
            }
        }

        /// <summary>
        /// Virtual, so a derived type can override these navigation getters and setters.
        /// </summary>
        public virtual Banco Banco {
            get { return _Banco; }
            set {
                // Casting both sides to object forces a reference comparison, so a different
                // instance that equals the current one is still stored and notified; only the same
                // reference, or null over null, returns early.
                if ((object)value == (object)_Banco) return;
                _Banco = value;
                OnPropertyChanged("Banco");
            }
        }

        public virtual TipoServico TipoServico {
            get { return _TipoServico; }
            set {
                if ((object)value == (object)_TipoServico) return;
                _TipoServico = value;
                OnPropertyChanged("TipoServico");
            }
        }

        public virtual ICollection<FicheiroDD> Ficheiros {
            get { return _Ficheiros; }
            set {
                // ICollection has no == overload, so this is a reference check: assigning another
                // set with the same items notifies, while adding to the existing set raises
                // nothing from here.
                if (value == _Ficheiros) return;
                _Ficheiros = value;
                OnPropertyChanged("Ficheiros");
            }
        }

        public virtual ICollection<FicheiroRetorno> FicheirosRetorno {
            get { return _FicheirosRetorno; }
            set {
                if (value == _FicheirosRetorno) return;
                _FicheirosRetorno = value;
                OnPropertyChanged("FicheirosRetorno");
            }
        }

        public virtual ICollection<Mandato> Mandatos {
            get { return _Mandatos; }
            set {
                if (value == _Mandatos) return;
                _Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
    }
}

/*
 * Entity for a payee that belongs to one Ordenante through a required key, with optional links to
 * a country, a currency and two categories, and the transfer movements made to it. Besides
 * identity and contact data, it holds bank details, amounts for transfers and salaries, and a
 * separate a-la-card part with its own IBAN and amount. Each setter returns when the value is
 * equal, and otherwise stores it and calls OnPropertyChanged with the property name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.TransferenciasCredito
{
    /// <summary>
    /// Payee of an ordering entity, for transfers and salaries.
    /// </summary>
    public class Beneficiario : AbstractModel
    {
        private int _Id;
        /// <summary>
        /// Nullable keys and amounts map to nullable columns; null means no value, which is
        /// distinct from zero.
        /// </summary>
        private int? _PaisId;
        private int _OrdenanteId;
        private string _Nome;
        private string _Referencia;
        private string _IBAN;
        private string _Conta;
        private int? _MoedaId;
        private string _BICBanco;
        private string _Morada1;
        private string _Morada2;
        private int? _Categoria1Id;
        private int? _Categoria2Id;
        private string _NIF;
        private string _Telefone;
        private string _Fax;
        private string _eMail;
        private string _Notas;
        private decimal? _MontanteTransferencia;
        private decimal? _MontanteVencimento;
        /// <summary>
        /// A plain bool is never null and starts as false.
        /// </summary>
        private bool _aLaCard;
        private string _IBANaLaCard;
        private decimal? _MontanteaLaCard;
        private Moeda _Moeda;
        private Categoria1TC _Categoria1;
        private Categoria2TC _Categoria2;
        private Pais _Pais;
        private Ordenante _Ordenante;
        private ICollection<MovimentoTC> _Movimentos;

        public Beneficiario()
        {
            // A new payee starts with an empty movement set; the assignment goes through the
            // setter and notifies.
            this.Movimentos = new HashSet<MovimentoTC>();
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
        /// The key itself may be null; the required rule sits on the Pais navigation instead, so it
        /// checks the assigned object rather than this id.
        /// </summary>
        [ForeignKey("Pais")]
        public int? PaisId
        {
            get { return _PaisId; }
            set
            {
                if (value == _PaisId) return;
                _PaisId = value;
                OnPropertyChanged("PaisId");
            }
        }

        /// <summary>
        /// A non-nullable key makes the link to Ordenante required; under Entity Framework's
        /// default cascade convention for required one-to-many links, deleting an ordering entity
        /// also deletes its payees.
        /// </summary>
        [ForeignKey("Ordenante")]
        public int OrdenanteId
        {
            get { return _OrdenanteId; }
            set
            {
                if (value == _OrdenanteId) return;
                _OrdenanteId = value;
                OnPropertyChanged("OrdenanteId");
            }
        }

        /// <summary>
        /// Limits the name to 70 characters, and the required rule rejects a missing name.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Beneficiario_Nome_Required")]
        [StringLength(70)]
        public string Nome
        {
            get { return _Nome; }
            set
            {
                if (value == _Nome) return;
                _Nome = value;
                OnPropertyChanged("Nome");
            }
        }

        /// <summary>
        /// Referencia is required, but no length limit applies here.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Beneficiario_Referencia_Required")]
        public string Referencia
        {
            get { return _Referencia; }
            set
            {
                if (value == _Referencia) return;
                _Referencia = value;
                OnPropertyChanged("Referencia");
            }
        }

        /// <summary>
        /// Caps the IBAN at 34 characters, the longest IBAN length, and adds the Iso7064Mod9710
        /// check with its own message key; no required rule applies, so a payee may be saved
        /// without an IBAN.
        /// </summary>
        [StringLength(34)]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_TR_Beneficiario_IBAN_Iso7064Mod9710")]
        public string IBAN
        {
            get { return _IBAN; }
            set
            {
                if (value == _IBAN) return;
                _IBAN = value;
                OnPropertyChanged("IBAN");
            }
        }

        /// <summary>
        /// Conta carries no validation attribute, so any text or null is accepted here.
        /// </summary>
        public string Conta
        {
            get { return _Conta; }
            set
            {
                if (value == _Conta) return;
                _Conta = value;
                OnPropertyChanged("Conta");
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
        /// Unlike IBAN, the bank BIC is required, at no more than 11 characters.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Beneficiario_BICBanco_Required")]
        [StringLength(11)]
        public string BICBanco
        {
            get { return _BICBanco; }
            set
            {
                if (value == _BICBanco) return;
                _BICBanco = value;
                OnPropertyChanged("BICBanco");
            }
        }

        public string Morada1
        {
            get { return _Morada1; }
            set
            {
                if (value == _Morada1) return;
                _Morada1 = value;
                OnPropertyChanged("Morada1");
            }
        }

        public string Morada2
        {
            get { return _Morada2; }
            set
            {
                if (value == _Morada2) return;
                _Morada2 = value;
                OnPropertyChanged("Morada2");
            }
        }

        /// <summary>
        /// Both category keys are optional, and they point to two distinct types, Categoria1TC and
        /// Categoria2TC.
        /// </summary>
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
        /// NIF carries no attribute in this class, so this model does not check its format.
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

        public string Telefone
        {
            get { return _Telefone; }
            set
            {
                if (value == _Telefone) return;
                _Telefone = value;
                OnPropertyChanged("Telefone");
            }
        }

        public string Fax
        {
            get { return _Fax; }
            set
            {
                if (value == _Fax) return;
                _Fax = value;
                OnPropertyChanged("Fax");
            }
        }

        /// <summary>
        /// eMail, Telefone and Fax have no format rule here; any text is accepted.
        /// </summary>
        public string eMail
        {
            get { return _eMail; }
            set
            {
                if (value == _eMail) return;
                _eMail = value;
                OnPropertyChanged("eMail");
            }
        }

        public string Notas
        {
            get { return _Notas; }
            set
            {
                if (value == _Notas) return;
                _Notas = value;
                OnPropertyChanged("Notas");
            }
        }

        public decimal? MontanteTransferencia
        {
            get { return _MontanteTransferencia; }
            set
            {
                // == on decimal? treats null to null as no change, but 0 to null notifies, because
                // null does not equal zero.
                if (value == _MontanteTransferencia) return;
                _MontanteTransferencia = value;
                OnPropertyChanged("MontanteTransferencia");
            }
        }

        /// <summary>
        /// MontanteVencimento is kept apart from MontanteTransferencia, and nothing here makes one
        /// depend on the other.
        /// </summary>
        public decimal? MontanteVencimento
        {
            get { return _MontanteVencimento; }
            set
            {
                if (value == _MontanteVencimento) return;
                _MontanteVencimento = value;
                OnPropertyChanged("MontanteVencimento");
            }
        }

        /// <summary>
        /// No attribute ties this flag to IBANaLaCard or MontanteaLaCard, so the class accepts it
        /// as true with both empty, or as false with both set.
        /// </summary>
        public bool aLaCard
        {
            get { return _aLaCard; }
            set
            {
                if (value == _aLaCard) return;
                _aLaCard = value;
                OnPropertyChanged("aLaCard");
            }
        }

        /// <summary>
        /// Gets the same length cap and check as IBAN, under a message key of its own.
        /// </summary>
        [StringLength(34)]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_TR_Beneficiario_IBANaLaCard_Iso7064Mod9710")]
        public string IBANaLaCard
        {
            get { return _IBANaLaCard; }
            set
            {
                if (value == _IBANaLaCard) return;
                _IBANaLaCard = value;
                OnPropertyChanged("IBANaLaCard");
            }
        }

        public decimal? MontanteaLaCard
        {
            get { return _MontanteaLaCard; }
            set
            {
                if (value == _MontanteaLaCard) return;
                _MontanteaLaCard = value;
                OnPropertyChanged("MontanteaLaCard");
            }
        }

        /// <summary>
        /// Navigations are virtual so that Entity Framework can lazy-load them through proxies;
        /// their setters compare references.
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

        public virtual Categoria1TC Categoria1
        {
            get { return _Categoria1; }
            set
            {
                if (value == _Categoria1) return;
                _Categoria1 = value;
                OnPropertyChanged("Categoria1");
            }
        }

        public virtual Categoria2TC Categoria2
        {
            get { return _Categoria2; }
            set
            {
                if (value == _Categoria2) return;
                _Categoria2 = value;
                OnPropertyChanged("Categoria2");
            }
        }

        /// <summary>
        /// Marks the country as required on the object rather than on PaisId, which stays nullable.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Beneficiario_Pais_Required")]
        public virtual Pais Pais
        {
            get { return _Pais; }
            set
            {
                if (value == _Pais) return;
                _Pais = value;
                OnPropertyChanged("Pais");
            }
        }

        /// <summary>
        /// Placed like the rule on Pais: it is on the Ordenante object, while the non-null type of
        /// OrdenanteId already makes the column required.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Beneficiario_Ordenante_Required")]
        public virtual Ordenante Ordenante
        {
            get { return _Ordenante; }
            set
            {
                if (value == _Ordenante) return;
                _Ordenante = value;
                OnPropertyChanged("Ordenante");
            }
        }

        public virtual ICollection<MovimentoTC> Movimentos
        {
            get { return _Movimentos; }
            set
            {
                // Compares references, so replacing the set with another instance notifies even
                // when both hold the same movements.
                if (value == _Movimentos) return;
                _Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
    }
}

/*
 * Models an ordering entity for Entity Framework: account data, contact details, links to Banco,
 * Moeda and Pais, and the Beneficiarios and transfer files (Ficheiros) it owns. Each setter
 * returns when the value equals the backing field; otherwise it stores the value and calls
 * OnPropertyChanged with the property name. Validation is expressed through attributes:
 * LocalizedRequired, StringLength, Iso7064Mod9710 on the two account numbers, and SemEspacoInicio
 * on Telefone. BancoId and MoedaId are nullable keys, while the matching Banco and Moeda
 * navigations carry the required rules.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.TransferenciasCredito
{
    /// <summary>
    /// Ordering entity (the payer) of transfers and salaries, with its bank account.
    /// </summary>
    public class Ordenante : AbstractModel
    {
        private int _Id;
        private int? _BancoId;
        private string _IBANCliente;
        private int? _MoedaId;
        private string _BICBanco;
        private string _Nome;
        private string _Morada1;
        private string _Morada2;
        private bool _PorOmissao;
        private int? _PaisId;
        private string _ContaDespesa;
        private string _NIF;
        private string _Telefone;
        private string _Fax;
        private string _eMail;
        private string _Notas;
        private Banco _Banco;
        private Moeda _Moeda;
        private Pais _Pais;
        private ICollection<Beneficiario> _Beneficiarios;
        private ICollection<FicheiroTC> _Ficheiros;

        public Ordenante()
        {
            // Both collections are assigned through their setters, so a new entity starts with two
            // empty HashSets instead of null, and two notifications are raised during
            // construction.
            this.Beneficiarios = new HashSet<Beneficiario>();
            this.Ficheiros = new HashSet<FicheiroTC>();
        }

        /// <summary>
        /// Carries the same Model_Id_Required rule as the other models here.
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
        /// Nullable key. The bank requirement sits on the Banco navigation, so a missing bank is
        /// caught by model validation, since the column itself allows null.
        /// </summary>
        [ForeignKey("Banco")]
        public int? BancoId
        {
            get { return _BancoId; }
            set
            {
                if (value == _BancoId) return;
                _BancoId = value;
                OnPropertyChanged("BancoId");
            }
        }

        /// <summary>
        /// At most 34 characters, the maximum IBAN length, and checked by Iso7064Mod9710, which is
        /// named after the check-digit scheme that IBANs use.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_IBANCliente_Required")]
        [StringLength(34)]
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_TR_Ordenante_IBANCliente_Iso7064Mod9710")]
        public string IBANCliente
        {
            get { return _IBANCliente; }
            set
            {
                if (value == _IBANCliente) return;
                _IBANCliente = value;
                OnPropertyChanged("IBANCliente");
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
        /// Capped at 11 characters, the length of a full BIC, so an 8-character BIC also fits.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_BICBanco_Required")]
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

        /// <summary>
        /// Limited to 70 characters; of the two address lines below, only Morada1 is required, and
        /// neither has a length limit.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_Nome_Required")]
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_Morada1_Required")]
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
        /// A bool, so a new instance holds false until it is set.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_PorOmissao_Required")]
        public bool PorOmissao
        {
            get { return _PorOmissao; }
            set
            {
                if (value == _PorOmissao) return;
                _PorOmissao = value;
                OnPropertyChanged("PorOmissao");
            }
        }

        /// <summary>
        /// Nullable country key with no required rule on either it or the Pais navigation.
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
        /// Checked by Iso7064Mod9710 like IBANCliente, but with no length limit and no required
        /// rule.
        /// </summary>
        [Iso7064Mod9710(ErrorMessageResourceName = "Model_TR_Ordenante_ContaDespesa_Iso7064Mod9710")]
        public string ContaDespesa
        {
            get { return _ContaDespesa; }
            set
            {
                if (value == _ContaDespesa) return;
                _ContaDespesa = value;
                OnPropertyChanged("ContaDespesa");
            }
        }

        /// <summary>
        /// NIF has no length or format rule here.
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

        /// <summary>
        /// Validated by SemEspacoInicio; Fax, eMail and Notas below carry no rule at all.
        /// </summary>
        [SemEspacoInicio(ErrorMessageResourceName = "Model_TR_Ordenante_Telefone_SemEspacoInicio")]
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_Banco_Required")]
        public virtual Banco Banco
        {
            get { return _Banco; }
            set
            {
                if (value == _Banco) return;
                _Banco = value;
                OnPropertyChanged("Banco");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TR_Ordenante_Moeda_Required")]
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

        /// <summary>
        /// Optional country navigation, matched to PaisId by the ForeignKey attribute on that key.
        /// </summary>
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
        /// Virtual so that Entity Framework proxies can override the collections for lazy loading.
        /// Because == on an interface type compares references, only assigning a different
        /// collection object notifies.
        /// </summary>
        public virtual ICollection<Beneficiario> Beneficiarios
        {
            get { return _Beneficiarios; }
            set
            {
                if (value == _Beneficiarios) return;
                _Beneficiarios = value;
                OnPropertyChanged("Beneficiarios");
            }
        }

        /// <summary>
        /// Each FicheiroTC here points back through its non-nullable OrdenanteID.
        /// </summary>
        public virtual ICollection<FicheiroTC> Ficheiros
        {
            get { return _Ficheiros; }
            set
            {
                if (value == _Ficheiros) return;
                _Ficheiros = value;
                OnPropertyChanged("Ficheiros");
            }
        }
    }
}

/*
 * Country entity with a two-character code, a description, an IBAN pattern and the flags
 * ValidaNIB, ComSEPA and ComRegulamento, linked to Ordenante and Beneficiario collections. Each
 * setter compares the new value with the stored one and raises PropertyChanged with a literal
 * property name only when they differ, so assigning the same value is silent. Validation rules are
 * declared as data annotations, and required-field messages are looked up by resource key.
 */
namespace Syvelin.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using Syvelin.Model.DataAnnotations;
    using Syvelin.Model.TransferenciasCredito;

    public class Pais : AbstractModel
    {
        private int _Id;

        private string _Codigo;

        private string _Descricao;

        private string _RegExIBAN;

        private bool _ValidaNIB;

        private bool _ComSEPA;

        private bool _ComRegulamento;

        private ICollection<Ordenante> _Ordenantes;
        private ICollection<Beneficiario> _Beneficiarios;

        /// <summary>
        /// Seeds both navigation collections with empty HashSets so callers can add items without a
        /// null check.
        /// </summary>
        public Pais()
        {
            // The assignment goes through the setter, which calls OnPropertyChanged, but no
            // handler can be attached during construction, so nothing is notified.
            this.Ordenantes = new HashSet<Ordenante>();
            this.Beneficiarios = new HashSet<Beneficiario>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // For int this is a value comparison: setting 5 over 5 raises nothing, while
                // setting 6 over 5 raises the event once.
                if (_Id != value)
                {
                    _Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// StringLength(2) caps the code at two characters: "PT" passes and "PRT" fails validation.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Pais_Codigo_Required")]
        [StringLength(2)]
        public string Codigo
        {
            get { return _Codigo; }
            set
            {
                // String inequality compares text, not references, so assigning an equal string
                // built elsewhere raises no event.
                if (_Codigo != value)
                {
                    _Codigo = value;
                    OnPropertyChanged("Codigo");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Pais_Descricao_Required")]
        [StringLength(150)]
        public string Descricao
        {
            get { return _Descricao; }
            set
            {
                if (_Descricao != value)
                {
                    _Descricao = value;
                    OnPropertyChanged("Descricao");
                }
            }
        }

        /// <summary>
        /// The pattern is optional, since it carries no required attribute, and may be up to 512
        /// characters.
        /// </summary>
        [StringLength(512)]
        public string RegExIBAN
        {
            get { return _RegExIBAN; }
            set
            {
                if (_RegExIBAN != value)
                {
                    _RegExIBAN = value;
                    OnPropertyChanged("RegExIBAN");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Pais_ValidaNIB_Required")]
        public bool ValidaNIB
        {
            get { return _ValidaNIB; }
            set
            {
                if (_ValidaNIB != value)
                {
                    _ValidaNIB = value;
                    OnPropertyChanged("ValidaNIB");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Pais_ComSEPA_Required")]
        public bool ComSEPA
        {
            get { return _ComSEPA; }
            set
            {
                if (_ComSEPA != value)
                {
                    _ComSEPA = value;
                    OnPropertyChanged("ComSEPA");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Pais_ComRegulamento_Required")]
        public bool ComRegulamento
        {
            get { return _ComRegulamento; }
            set
            {
                if (_ComRegulamento != value)
                {
                    _ComRegulamento = value;
                    OnPropertyChanged("ComRegulamento");
                }
            }
        }

        /// <summary>
        /// Virtual, like Beneficiarios. The setter compares references, so assigning a different
        /// collection with identical contents still raises PropertyChanged.
        /// </summary>
        public virtual ICollection<Ordenante> Ordenantes
        {
            get { return _Ordenantes; }
            set
            {
                if (_Ordenantes != value)
                {
                    _Ordenantes = value;
                    OnPropertyChanged("Ordenantes");
                }
            }
        }

        public virtual ICollection<Beneficiario> Beneficiarios
        {
            get { return _Beneficiarios; }
            set
            {
                if (_Beneficiarios != value)
                {
                    _Beneficiarios = value;
                    OnPropertyChanged("Beneficiarios");
                }
            }
        }
    }
}

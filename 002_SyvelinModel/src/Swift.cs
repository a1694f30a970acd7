/*
 * Entity holding a bank's BIC and name under its bank code and country, tied to Pais by a required
 * foreign key. Setters skip equal values, and otherwise store the value and call OnPropertyChanged
 * with the property name. SyvelinDb keys its SwiftBic set on the same pair, country id and bank
 * code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// BIC of a bank, found by the bank code within a country.
    /// </summary>
    public class Swift : AbstractModel
    {
        private int _Id;
        private string _CodigoBanco;
        private string _Nome;
        private string _BIC;
        private int _PaisId;
        private Pais _Pais;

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

        [LocalizedRequired(ErrorMessageResourceName = "Model_Swift_CodigoBanco_Required")]
        public string CodigoBanco
        {
            get { return _CodigoBanco; }
            set
            {
                if (value == _CodigoBanco) return;
                _CodigoBanco = value;
                OnPropertyChanged("CodigoBanco");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Swift_Nome_Required")]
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
        /// StringLength caps the code at 11 characters, the long BIC form; it sets no minimum, so
        /// an 8-character BIC also passes.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Swift_BIC_Required")]
        [StringLength(11)]
        public string BIC
        {
            get { return _BIC; }
            set
            {
                if (value == _BIC) return;
                _BIC = value;
                OnPropertyChanged("BIC");
            }
        }

        /// <summary>
        /// Names Pais as the navigation this column keys, so Entity Framework uses PaisId rather
        /// than adding a key column of its own.
        /// </summary>
        [ForeignKey("Pais")]
        [LocalizedRequired(ErrorMessageResourceName = "Model_Swift_PaisId_Required")]
        public int PaisId
        {
            get { return _PaisId; }
            set
            {
                if (value == _PaisId) return;
                _PaisId = value;
                OnPropertyChanged("PaisId");
            }
        }

        public virtual Pais Pais
        {
            get { return _Pais; }
            set
            {
                // Compares references, so a different Pais object carrying the same data still
                // counts as a change.
                if (value == _Pais) return;
                _Pais = value;
                OnPropertyChanged("Pais");
            }
        }
    }
}

/*
 * Entity for a permission with a numeric code, a description and the Utilizador entities that hold
 * it. Each setter stores a value and calls OnPropertyChanged only when it differs from the backing
 * field.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Permission a user may hold; CodigoPermissao is a PermissaoEnum flag.
    /// </summary>
    public class Permissao : AbstractModel
    {
        private int _Id;
        /// <summary>
        /// Kept as a short, so any code assigned here must fit between -32768 and 32767.
        /// </summary>
        private short _CodigoPermissao;
        private string _Descricao;
        private ICollection<Utilizador> _Utilizadores;

        public Permissao()
        {
            // Empty HashSet ready for adding users; set through the property, so construction
            // raises one Utilizadores notification.
            this.Utilizadores = new HashSet<Utilizador>();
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_Permissao_CodigoPermissao_Required")]
        public short CodigoPermissao
        {
            get { return _CodigoPermissao; }
            set
            {
                // Numeric comparison, so reassigning the same code raises no change notification.
                if (value == _CodigoPermissao) return;
                _CodigoPermissao = value;
                OnPropertyChanged("CodigoPermissao");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Permissao_Descricao_Required")]
        public string Descricao
        {
            get { return _Descricao; }
            set
            {
                if (value == _Descricao) return;
                _Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        public virtual ICollection<Utilizador> Utilizadores
        {
            get { return _Utilizadores; }
            set
            {
                if (value == _Utilizadores) return;
                _Utilizadores = value;
                OnPropertyChanged("Utilizadores");
            }
        }
    }
}

/*
 * Holds one movement state, with a text code, a description and the MovimentoDD rows in that
 * state; setters notify only when the value changes.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model
{
    /// <summary>
    /// State of a collection or transfer movement.
    /// </summary>
    public class EstadoMovimento : AbstractModel
    {
        private int _Id;
        private string _Codigo;
        private string _Descricao;
        private ICollection<MovimentoDD> _Movimentos;

        /// <summary>
        /// Starts Movimentos as an empty HashSet, so it is not null on a new instance.
        /// </summary>
        public EstadoMovimento()
        {
            this.Movimentos = new HashSet<MovimentoDD>();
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
        /// Unlike Descricao, Codigo has no required attribute, so a state may have a null code; the
        /// guard compares strings by value.
        /// </summary>
        public string Codigo
        {
            get { return _Codigo; }
            set
            {
                if (value == _Codigo) return;
                _Codigo = value;
                OnPropertyChanged("Codigo");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_EstadoMovimento_Descricao_Required")]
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

        /// <summary>
        /// Changes made inside the collection raise no notification from this property.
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

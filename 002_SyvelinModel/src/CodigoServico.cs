/*
 * Stores one service code with its description and the movements that use it, as a
 * change-notifying entity whose setters notify only on a real change.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model
{
    /// <summary>
    /// Service code of a collection movement.
    /// </summary>
    public class CodigoServico : AbstractModel
    {
        private int _Id;
        private string _CodServico;
        private string _Descricao;
        private ICollection<MovimentoDD> _Movimentos;

        /// <summary>
        /// Movimentos starts as an empty HashSet, so a new code can take movements without a null
        /// check.
        /// </summary>
        public CodigoServico()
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
        /// Both CodServico and Descricao fail validation when null, empty or whitespace, each with
        /// its own translation key for the message.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_CodigoServico_CodServico_Required")]
        public string CodServico
        {
            get { return _CodServico; }
            set
            {
                if (value == _CodServico) return;
                _CodServico = value;
                OnPropertyChanged("CodServico");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_CodigoServico_Descricao_Required")]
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
        /// Replacing the collection notifies only when the new instance differs by reference;
        /// adding items to it raises nothing from this class.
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

/*
 * Describes one movement-type code with its description and the MovimentoDD entries linked to it.
 * Each setter skips unchanged values and otherwise stores the value and calls OnPropertyChanged.
 * The constructor starts Movimentos as an empty HashSet, so it is non-null on a new instance.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model {
    public class TipoMovimentoCobranca : AbstractModel {

        private int _Id;
        private string _CodigoTipoMovimentoCobranca;
        private string _Descricao;
        private ICollection<MovimentoDD> _Movimentos;

        public TipoMovimentoCobranca() {
            Movimentos = new HashSet<MovimentoDD>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id {
            get { return _Id; }
            set {
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoMovimentoCobranca_CodigoTipoMovimentoCobranca_Required")]
        [StringLength(4)]
        public string CodigoTipoMovimentoCobranca {
            get { return _CodigoTipoMovimentoCobranca; }
            set {
                if (value == _CodigoTipoMovimentoCobranca) return;
                _CodigoTipoMovimentoCobranca = value;
                OnPropertyChanged("CodigoTipoMovimentoCobranca");
            }
        }

        [StringLength(150)]
        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoMovimentoCobranca_Descricao_Required")]
        public string Descricao {
            get { return _Descricao; }
            set {
                if (value == _Descricao) return;
                _Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        /// <summary>
        /// Reference comparison on the collection: swapping in a new set notifies, but adding items
        /// to the current one raises nothing here.
        /// </summary>
        public virtual ICollection<MovimentoDD> Movimentos {
            get { return _Movimentos; }
            set {
                if (value == _Movimentos) return;
                _Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
    }
}

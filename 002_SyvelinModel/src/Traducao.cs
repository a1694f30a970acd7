/*
 * Entity for one translated text: a key, the culture it belongs to and the text itself, with each
 * setter notifying only when the value actually differs.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Translated text of one key for one culture.
    /// </summary>
    public class Traducao : AbstractModel
    {
        private int _IdTraducao;
        private string _CultureIso;
        private string _Chave;
        private string _Valor;

        /// <summary>
        /// Needed because IdTraducao fits neither the Id nor the TraducaoId naming that Entity
        /// Framework would detect as a key on its own.
        /// </summary>
        [Key]
        public int IdTraducao
        {
            get { return _IdTraducao; }
            set
            {
                if (value == _IdTraducao) return;
                _IdTraducao = value;
                OnPropertyChanged("IdTraducao");
            }
        }

        /// <summary>
        /// Holds a culture name of at most 10 characters; pt-PT, for example, uses 5.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Trad_CultureIso_Required")]
        [StringLength(10)]
        public string CultureIso
        {
            get { return _CultureIso; }
            set
            {
                if (value == _CultureIso) return;
                _CultureIso = value;
                OnPropertyChanged("CultureIso");
            }
        }

        /// <summary>
        /// No rule here makes the pair of Chave and CultureIso unique.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_Trad_Chave_Required")]
        public string Chave
        {
            get { return _Chave; }
            set
            {
                if (value == _Chave) return;
                _Chave = value;
                OnPropertyChanged("Chave");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Trad_Valor_Required")]
        public string Valor
        {
            get { return _Valor; }
            set
            {
                if (value == _Valor) return;
                _Valor = value;
                OnPropertyChanged("Valor");
            }
        }
    }
}

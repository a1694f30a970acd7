/*
 * Holds one language entry: an id, a code of up to ten characters and a description. It is an
 * AbstractModel whose setters raise OnPropertyChanged only when a value actually changes. All
 * three properties carry resource-keyed required rules, and only CodigoIso has a length limit.
 */
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Language the program can be shown in (ISO code and its name).
    /// </summary>
    public class Lingua : AbstractModel
    {
        private int _Id;
        private string _CodigoIso;
        private string _Descricao;

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                // Id starts at 0, so assigning 0 to a new instance returns here without a
                // notification.
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Lingua_CodigoIso_Required")]
        [StringLength(10)]
        public string CodigoIso
        {
            get { return _CodigoIso; }
            set
            {
                // String == compares text, so reassigning an equal code raises nothing, and null
                // to null also returns early.
                if (value == _CodigoIso) return;
                _CodigoIso = value;
                OnPropertyChanged("CodigoIso");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Lingua_Descricao_Required")]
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
    }
}

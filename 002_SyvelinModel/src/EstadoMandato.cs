/*
 * Holds one mandate state, with its numeric code, its description and the mandates that are in it;
 * each property calls OnPropertyChanged only when its value changes.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// State of a mandate; CodigoEstadoMandato holds the seeded codes 10 to 80.
    /// </summary>
    public class EstadoMandato : AbstractModel
    {
        private int _Id;
        private int _CodigoEstadoMandato;
        private string _Descricao;
        private ICollection<Mandato> _Mandatos;

        /// <summary>
        /// Starts Mandatos as an empty HashSet, so a new state can take mandates without a null
        /// check; a HashSet ignores an added mandate it already holds.
        /// </summary>
        public EstadoMandato()
        {
            this.Mandatos = new HashSet<Mandato>();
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
        /// Required integer code; a new instance holds 0 here until a code is assigned.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_EstadoMandato_CodigoEstadoMandato_Required")]
        public int CodigoEstadoMandato
        {
            get { return _CodigoEstadoMandato; }
            set
            {
                if (value == _CodigoEstadoMandato) return;
                _CodigoEstadoMandato = value;
                OnPropertyChanged("CodigoEstadoMandato");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_EstadoMandato_Descricao_Required")]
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
        /// Adding to or removing from the collection does not pass through this setter, so only
        /// replacing the whole collection raises a notification.
        /// </summary>
        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                if (value == _Mandatos) return;
                _Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
    }
}

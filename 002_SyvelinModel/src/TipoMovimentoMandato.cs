/*
 * Entity for a mandate movement type that holds an Id, a code of up to four characters, a
 * description and a Mandato collection. Setters raise PropertyChanged with a literal name only on
 * a real change.
 */
namespace Syvelin.Model
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using Syvelin.Model.DataAnnotations;

    public class TipoMovimentoMandato : AbstractModel
    {
        private int _Id;

        private string _CodigoTipoMovimentoMandato;

        private string _Descricao;

        private ICollection<Mandato> _Mandatos;

        /// <summary>
        /// Starts Mandatos as an empty HashSet so the collection is usable before any load.
        /// </summary>
        public TipoMovimentoMandato()
        {
            this.Mandatos = new HashSet<Mandato>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    _Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// At most four characters, so a code such as "0080" fits and "00800" fails validation.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoMovimentoMandato_CodigoTipoMovimentoMandato_Required")]
        [StringLength(4)]
        public string CodigoTipoMovimentoMandato
        {
            get { return _CodigoTipoMovimentoMandato; }
            set
            {
                // String inequality compares content, so re-setting the same text is silent.
                if (_CodigoTipoMovimentoMandato != value)
                {
                    _CodigoTipoMovimentoMandato = value;
                    OnPropertyChanged("CodigoTipoMovimentoMandato");
                }
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoMovimentoMandato_Descricao_Required")]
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
        /// The setter compares references: replacing the collection with a new one holding the same
        /// Mandato items still counts as a change.
        /// </summary>
        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                // Assigning null is accepted and notified, after which Mandatos returns null
                // instead of the constructor's empty set.
                if (_Mandatos != value)
                {
                    _Mandatos = value;
                    OnPropertyChanged("Mandatos");
                }
            }
        }
    }
}

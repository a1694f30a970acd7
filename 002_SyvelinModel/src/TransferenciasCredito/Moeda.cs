/*
 * Entity mapped to table Moeda that holds an Id, an IDDV of up to three characters and an LDDV of
 * up to 32 characters. It is referenced from Ordenante, Beneficiario and MovimentoTC collections.
 * Setters return early when the value is unchanged and otherwise notify by literal name.
 */
namespace Syvelin.Model.TransferenciasCredito
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("Moeda")]
    public class Moeda : AbstractModel
    {
        private int _Id;
        private string _IDDV;
        private string _LDDV;
        private ICollection<Ordenante> _Ordenantes;
        private ICollection<Beneficiario> _Beneficiarios;
        private ICollection<MovimentoTC> _MovimentosTC;

        /// <summary>
        /// Seeds all three navigation collections with empty HashSets, so none of them is null
        /// after construction.
        /// </summary>
        public Moeda()
        {
            this.Ordenantes = new HashSet<Ordenante>();
            this.Beneficiarios = new HashSet<Beneficiario>();
            this.MovimentosTC = new HashSet<MovimentoTC>();
        }

        public int Id { get { return _Id; }
            // The early return on an equal value gives the same change-only notification as the
            // if-blocks used in the other entities.
            set { if (_Id == value) { return; } _Id = value; OnPropertyChanged("Id"); } }

        /// <summary>
        /// No required attribute here, so a null IDDV passes validation. Only the three-character
        /// limit is enforced.
        /// </summary>
        [StringLength(3)]
        public string IDDV
        {
            get { return _IDDV; }
            set { if (_IDDV == value) { return; } _IDDV = value; OnPropertyChanged("IDDV"); }
        }

        [StringLength(32)]
        public string LDDV
        {
            get { return _LDDV; }
            set { if (_LDDV == value) { return; } _LDDV = value; OnPropertyChanged("LDDV"); }
        }

        public virtual ICollection<Ordenante> Ordenantes
        {
            get { return _Ordenantes; }
            set { if (_Ordenantes == value) { return; } _Ordenantes = value; OnPropertyChanged("Ordenantes"); }
        }

        public virtual ICollection<Beneficiario> Beneficiarios
        {
            get { return _Beneficiarios; }
            set { if (_Beneficiarios == value) { return; } _Beneficiarios = value; OnPropertyChanged("Beneficiarios"); }
        }

        /// <summary>
        /// The setter compares references: a new collection instance raises PropertyChanged even
        /// when it holds the same MovimentoTC items.
        /// </summary>
        public virtual ICollection<MovimentoTC> MovimentosTC
        {
            get { return _MovimentosTC; }
            set { if (_MovimentosTC == value) { return; } _MovimentosTC = value; OnPropertyChanged("MovimentosTC"); }
        }
    }
}

/*
 * Entity mapped to table LoteTC with an Id, a NumeroLote, an optional ReferenciaLote, an Urgente
 * flag and an optional DataLancamento. It links to a FicheiroTC, a CodigoRetorno, a
 * CategoriaMovimento, a Moeda and a set of MovimentoTC entries. Ficheiro and CodigoRetorno have
 * matching nullable id properties, so an instance can exist with neither set. Every setter
 * compares against the stored value and raises PropertyChanged with a literal name only when they
 * differ.
 */
namespace Syvelin.Model.TransferenciasCredito
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    using Syvelin.Model.DataAnnotations;

    [Table("LoteTC")]
    public class LoteTC : AbstractModel
    {
        private int _Id;

        /// <summary>
        /// Nullable so the row can exist before it is attached to any FicheiroTC.
        /// </summary>
        private int? _FicheiroTCId;

        private int _NumeroLote;

        /// <summary>
        /// Nullable for the same reason: a CodigoRetorno can be absent.
        /// </summary>
        private int? _CodigoRetornoId;

        private string _ReferenciaLote;

        private bool _Urgente;

        /// <summary>
        /// Null means no date has been set; DateTime? lets that be stored instead of
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _DataLancamento;

        private CategoriaMovimento _CategoriaMovimento;
        private Moeda _Moeda;

        private FicheiroTC _Ficheiro;
        private CodigoRetorno _CodigoRetorno;
        private ICollection<MovimentoTC> _Movimentos;

        /// <summary>
        /// Starts Movimentos as an empty HashSet so entries can be added before the instance is
        /// saved or loaded.
        /// </summary>
        public LoteTC()
        {
            this.Movimentos = new HashSet<MovimentoTC>();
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

        public int? FicheiroTCId
        {
            get { return _FicheiroTCId; }
            set
            {
                // Lifted comparison on int?: null against 5 differs, and null against null is
                // equal, so clearing the id twice raises the event only once.
                if (_FicheiroTCId != value)
                {
                    _FicheiroTCId = value;
                    OnPropertyChanged("FicheiroTCId");
                }
            }
        }

        /// <summary>
        /// The attribute is written with its full namespace, though the using directive above
        /// already brings it in.
        /// </summary>
        [Syvelin.Model.DataAnnotations.LocalizedRequired(ErrorMessageResourceName = "Model_TR_LoteTC_NumeroLote_ErrorMessage")]
        public int NumeroLote
        {
            get { return _NumeroLote; }
            set
            {
                if (_NumeroLote != value)
                {
                    _NumeroLote = value;
                    OnPropertyChanged("NumeroLote");
                }
            }
        }

        public int? CodigoRetornoId
        {
            get { return _CodigoRetornoId; }
            set
            {
                if (_CodigoRetornoId != value)
                {
                    _CodigoRetornoId = value;
                    OnPropertyChanged("CodigoRetornoId");
                }
            }
        }

        /// <summary>
        /// AllowEmptyStrings = true is passed to LocalizedRequired for ReferenciaLote, and
        /// StringLength caps the reference at 35 characters.
        /// </summary>
        [Syvelin.Model.DataAnnotations.LocalizedRequired(
           ErrorMessageResourceName = "Model_TR_LoteTC_ReferenciaLote_Required",
           AllowEmptyStrings = true)]
        [StringLength(35)]
        public string ReferenciaLote
        {
            get { return _ReferenciaLote; }
            set
            {
                if (_ReferenciaLote != value)
                {
                    _ReferenciaLote = value;
                    OnPropertyChanged("ReferenciaLote");
                }
            }
        }

        public bool Urgente
        {
            get { return _Urgente; }
            set
            {
                if (_Urgente != value)
                {
                    _Urgente = value;
                    OnPropertyChanged("Urgente");
                }
            }
        }

        public DateTime? DataLancamento
        {
            get { return _DataLancamento; }
            set
            {
                // Nullable DateTime comparison: two nulls are equal, and two dates differ if any
                // component differs, down to the time of day.
                if (_DataLancamento != value)
                {
                    _DataLancamento = value;
                    OnPropertyChanged("DataLancamento");
                }
            }
        }

        /// <summary>
        /// Unlike Ficheiro and CodigoRetorno, neither this reference nor Moeda has a matching id
        /// property here.
        /// </summary>
        public virtual CategoriaMovimento CategoriaMovimento
        {
            get { return _CategoriaMovimento; }
            set
            {
                if (_CategoriaMovimento != value)
                {
                    _CategoriaMovimento = value;
                    OnPropertyChanged("CategoriaMovimento");
                }
            }
        }

        public virtual Moeda Moeda
        {
            get { return _Moeda; }
            set
            {
                // Moeda defines no equality operator, so this compares references: a different
                // Moeda instance with the same Id still counts as a change.
                if (_Moeda != value)
                {
                    _Moeda = value;
                    OnPropertyChanged("Moeda");
                }
            }
        }

        public virtual FicheiroTC Ficheiro
        {
            get { return _Ficheiro; }
            set
            {
                if (_Ficheiro != value)
                {
                    _Ficheiro = value;
                    OnPropertyChanged("Ficheiro");
                }
            }
        }

        public virtual CodigoRetorno CodigoRetorno
        {
            get { return _CodigoRetorno; }
            set
            {
                if (_CodigoRetorno != value)
                {
                    _CodigoRetorno = value;
                    OnPropertyChanged("CodigoRetorno");
                }
            }
        }

        /// <summary>
        /// Reference comparison again: reassigning the same HashSet is silent, while any other
        /// collection, null included, raises PropertyChanged.
        /// </summary>
        public virtual ICollection<MovimentoTC> Movimentos
        {
            get { return _Movimentos; }
            set
            {
                if (_Movimentos != value)
                {
                    _Movimentos = value;
                    OnPropertyChanged("Movimentos");
                }
            }
        }
    }
}

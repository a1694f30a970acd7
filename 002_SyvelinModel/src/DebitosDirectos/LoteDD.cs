/*
 * Records one batch of collections: its number, reference, letter and launch date, its optional
 * file and return code, its movement type and category, and the movements it holds. Setters store
 * the value and notify only on a real change. FicheiroId and CodigoRetornoId are nullable keys
 * linked by ForeignKey to Ficheiro and CodigoRetorno, so a batch can exist with neither. The
 * constructor gives Movimentos an empty HashSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.DebitosDirectos
{
    /// <summary>
    /// Batch of collections inside a collection file.
    /// </summary>
    public class LoteDD : AbstractModel
    {
        private int _Id;
        private int? _FicheiroId;
        private int _NumeroLote;
        private int? _CodigoRetornoId;
        private string _ReferenciaLote;
        private string _Letra;
        private DateTime? _DataLancamento;
        private CodigoRetorno _CodigoRetorno;
        private TipoMovimentoCobranca _TipoMovimentoCobranca;
        private CategoriaMovimento _CategoriaMotivoCobranca;
        private FicheiroDD _Ficheiro;
        private ICollection<MovimentoDD> _Movimentos;

        public LoteDD()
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
        /// Null means the batch belongs to no file; when set, it pairs with FicheiroDD.Lotes on the
        /// file side.
        /// </summary>
        [ForeignKey("Ficheiro")]
        public int? FicheiroId
        {
            get { return _FicheiroId; }
            set
            {
                if (value == _FicheiroId) return;
                _FicheiroId = value;
                OnPropertyChanged("FicheiroId");
            }
        }

        /// <summary>
        /// NumeroLote is 0 on a new batch until assigned; no range attribute limits it.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_LoteDD_NumeroLote_Required")]
        public int NumeroLote
        {
            get { return _NumeroLote; }
            set
            {
                if (value == _NumeroLote) return;
                _NumeroLote = value;
                OnPropertyChanged("NumeroLote");
            }
        }

        /// <summary>
        /// Optional, like FicheiroId: a batch without a return code has null here.
        /// </summary>
        [ForeignKey("CodigoRetorno")]
        public int? CodigoRetornoId
        {
            get { return _CodigoRetornoId; }
            set
            {
                if (value == _CodigoRetornoId) return;
                _CodigoRetornoId = value;
                OnPropertyChanged("CodigoRetornoId");
            }
        }

        /// <summary>
        /// Null fails, while empty and whitespace pass because of AllowEmptyStrings.
        /// StringLength(35) caps the length, so a 36-character reference fails.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_LoteDD_ReferenciaLote_Required", AllowEmptyStrings = true)]
        [StringLength(35)]
        public string ReferenciaLote
        {
            get { return _ReferenciaLote; }
            set
            {
                if (value == _ReferenciaLote) return;
                _ReferenciaLote = value;
                OnPropertyChanged("ReferenciaLote");
            }
        }

        /// <summary>
        /// Letra has no attributes, so null or text of any length is stored.
        /// </summary>
        public string Letra
        {
            get { return _Letra; }
            set
            {
                if (value == _Letra) return;
                _Letra = value;
                OnPropertyChanged("Letra");
            }
        }

        /// <summary>
        /// Nullable; assigning null over null counts as no change and raises nothing.
        /// </summary>
        public DateTime? DataLancamento
        {
            get { return _DataLancamento; }
            set
            {
                if (value == _DataLancamento) return;
                _DataLancamento = value;
                OnPropertyChanged("DataLancamento");
            }
        }

        public virtual CodigoRetorno CodigoRetorno
        {
            get { return _CodigoRetorno; }
            set
            {
                if (value == _CodigoRetorno) return;
                _CodigoRetorno = value;
                OnPropertyChanged("CodigoRetorno");
            }
        }

        /// <summary>
        /// TipoMovimentoCobranca and CategoriaMotivoCobranca have no key property declared in this
        /// class, so Entity Framework keeps their key columns by its own convention.
        /// </summary>
        public virtual TipoMovimentoCobranca TipoMovimentoCobranca
        {
            get { return _TipoMovimentoCobranca; }
            set
            {
                if (value == _TipoMovimentoCobranca) return;
                _TipoMovimentoCobranca = value;
                OnPropertyChanged("TipoMovimentoCobranca");
            }
        }

        public virtual CategoriaMovimento CategoriaMotivoCobranca
        {
            get { return _CategoriaMotivoCobranca; }
            set
            {
                if (value == _CategoriaMotivoCobranca) return;
                _CategoriaMotivoCobranca = value;
                OnPropertyChanged("CategoriaMotivoCobranca");
            }
        }

        /// <summary>
        /// Navigation side of FicheiroId. Neither setter updates the other, so code that moves a
        /// batch must keep the two in step or rely on Entity Framework to do so.
        /// </summary>
        public virtual FicheiroDD Ficheiro
        {
            get { return _Ficheiro; }
            set
            {
                if (value == _Ficheiro) return;
                _Ficheiro = value;
                OnPropertyChanged("Ficheiro");
            }
        }

        /// <summary>
        /// Only replacing the collection instance notifies; adding or removing movements inside it
        /// goes unnoticed by this class.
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

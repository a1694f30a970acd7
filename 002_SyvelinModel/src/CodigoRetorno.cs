/*
 * Describes one return code as a change-notifying entity and holds the files, batches and
 * movements that carry it. FicheiroDD and LoteDD point back here through their CodigoRetornoId
 * keys. The constructor fills the three collections with empty HashSets so they can be added to at
 * once.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Model
{
    /// <summary>
    /// Return code of a file, batch or movement; Origem tells DD from TC codes.
    /// </summary>
    public class CodigoRetorno : AbstractModel
    {
        private int _Id;
        private string _CodRetorno;
        private string _Origem;
        private string _DescricaoRetorno;
        private ICollection<FicheiroDD> _Ficheiro;
        private ICollection<LoteDD> _Lote;
        private ICollection<MovimentoDD> _Movimento;

        public CodigoRetorno()
        {
            this.Ficheiro = new HashSet<FicheiroDD>();
            this.Lote = new HashSet<LoteDD>();
            this.Movimento = new HashSet<MovimentoDD>();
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
        /// Required rejects null, empty and whitespace-only codes; because of the setter's equality
        /// check, re-assigning the same text raises no notification.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_CodigoRetorno_CodRetorno_Required")]
        public string CodRetorno
        {
            get { return _CodRetorno; }
            set
            {
                if (value == _CodRetorno) return;
                _CodRetorno = value;
                OnPropertyChanged("CodRetorno");
            }
        }

        /// <summary>
        /// Origem has no validation attributes, so null or any text is accepted; nothing here
        /// limits it to particular values.
        /// </summary>
        public string Origem
        {
            get { return _Origem; }
            set
            {
                if (value == _Origem) return;
                _Origem = value;
                OnPropertyChanged("Origem");
            }
        }

        /// <summary>
        /// As with CodRetorno, a description made only of spaces fails Required.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_CodigoRetorno_DescricaoRetorno_Required")]
        public string DescricaoRetorno
        {
            get { return _DescricaoRetorno; }
            set
            {
                if (value == _DescricaoRetorno) return;
                _DescricaoRetorno = value;
                OnPropertyChanged("DescricaoRetorno");
            }
        }

        /// <summary>
        /// Ficheiro and Lote are the inverse sides of nullable keys: a file or batch whose
        /// CodigoRetornoId is null appears in no CodigoRetorno's collection.
        /// </summary>
        public virtual ICollection<FicheiroDD> Ficheiro
        {
            get { return _Ficheiro; }
            set
            {
                if (value == _Ficheiro) return;
                _Ficheiro = value;
                OnPropertyChanged("Ficheiro");
            }
        }

        public virtual ICollection<LoteDD> Lote
        {
            get { return _Lote; }
            set
            {
                if (value == _Lote) return;
                _Lote = value;
                OnPropertyChanged("Lote");
            }
        }

        public virtual ICollection<MovimentoDD> Movimento
        {
            get { return _Movimento; }
            set
            {
                if (value == _Movimento) return;
                _Movimento = value;
                OnPropertyChanged("Movimento");
            }
        }
    }
}

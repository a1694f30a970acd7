/*
 * Entity for a lookup of the update kinds that mandates receive, pairing a code with a file type
 * and a description, and listing the mandates that refer to it. Setters store a new value only
 * when it differs, then call OnPropertyChanged with the property name.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Kind of mandate update an imported file carries.
    /// </summary>
    public class TipoAtualizacao : AbstractModel
    {
        private int _Id;
        private string _CodigoTipoAtualizacao;
        private string _TipoFicheiro;
        private string _Descricao;
        private ICollection<Mandato> _Mandatos;

        public TipoAtualizacao()
        {
            // Starting with an empty set means code that adds mandates to a new row needs no null
            // check; the assignment also raises a Mandatos notification.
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoAtualizacao_CodigoTipoAtualizacao_Required")]
        public string CodigoTipoAtualizacao
        {
            get { return _CodigoTipoAtualizacao; }
            set
            {
                if (value == _CodigoTipoAtualizacao) return;
                _CodigoTipoAtualizacao = value;
                OnPropertyChanged("CodigoTipoAtualizacao");
            }
        }

        /// <summary>
        /// TipoFicheiro is plain text with no length or format rule here, only the required check.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoAtualizacao_TipoFicheiro_Required")]
        public string TipoFicheiro
        {
            get { return _TipoFicheiro; }
            set
            {
                if (value == _TipoFicheiro) return;
                _TipoFicheiro = value;
                OnPropertyChanged("TipoFicheiro");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoAtualizacao_Descricao_Required")]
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

        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                // Compares references, so assigning another collection replaces the set and
                // notifies even when it holds the same mandates.
                if (value == _Mandatos) return;
                _Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
    }
}

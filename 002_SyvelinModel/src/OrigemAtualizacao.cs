/*
 * Entity describing where a mandate update came from, identified by an origin code and a file
 * type, with a description and the Mandato entities linked to it. Each setter compares the new
 * value with its backing field and, only when they differ, stores it and calls OnPropertyChanged
 * with the property name. Assigning an equal value therefore raises no notification.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Origin of a mandate update (which file type and code brought it).
    /// </summary>
    public class OrigemAtualizacao : AbstractModel
    {
        private int _Id;
        private string _CodigoOrigemAtualizacao;
        private string _TipoFicheiro;
        private string _Descricao;
        private ICollection<Mandato> _Mandatos;

        public OrigemAtualizacao()
        {
            // Starts with an empty HashSet so mandates can be added without a null check; because
            // this goes through the setter, construction itself raises one Mandatos notification.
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_CodigoOrigemAtualizacao_Required")]
        public string CodigoOrigemAtualizacao
        {
            get { return _CodigoOrigemAtualizacao; }
            set
            {
                // String == compares text, so assigning an equal but distinct string instance
                // raises nothing.
                if (value == _CodigoOrigemAtualizacao) return;
                _CodigoOrigemAtualizacao = value;
                OnPropertyChanged("CodigoOrigemAtualizacao");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_TipoFicheiro_Required")]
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_MandatoVersao_Descricao_Required")]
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
        /// The setter compares by reference, so assigning the same collection instance does
        /// nothing, and adding or removing items inside it raises no notification from this class.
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

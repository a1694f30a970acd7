/*
 * Entity for a lookup row that describes a mandate's situation at the debtor's bank, with the
 * mandates in that situation held as a one-to-many collection. Every setter returns early when the
 * new value equals the stored one, and otherwise stores it and calls OnPropertyChanged with the
 * property name, so only real changes raise notifications.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Situation of a mandate at the debtor's bank (AOS), as the IAD file reports it.
    /// </summary>
    public class SituacaoAOSMandato : AbstractModel
    {
        private int _Id;
        private bool _Chave;
        private string _CodigoSituacaoAOSMandato;
        private string _Descricao;
        private ICollection<Mandato> _Mandatos;

        public SituacaoAOSMandato()
        {
            // Goes through the setter, so construction itself raises a Mandatos change
            // notification; a new row starts with an empty set rather than null.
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

        [LocalizedRequired(ErrorMessageResourceName = "Model_SituacaoAOSMandato_Chave_Required")]
        public bool Chave
        {
            get { return _Chave; }
            set
            {
                if (value == _Chave) return;
                _Chave = value;
                OnPropertyChanged("Chave");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_SituacaoAOSMandato_CodigoSituacaoAOSMandato_Required")]
        public string CodigoSituacaoAOSMandato
        {
            get { return _CodigoSituacaoAOSMandato; }
            set
            {
                // For strings, == compares content, so assigning equal text held in another
                // instance raises nothing.
                if (value == _CodigoSituacaoAOSMandato) return;
                _CodigoSituacaoAOSMandato = value;
                OnPropertyChanged("CodigoSituacaoAOSMandato");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_SituacaoAOSMandato_Descricao_Required")]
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
        /// Virtual so that Entity Framework can override it in a proxy and load the related
        /// mandates on first access.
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

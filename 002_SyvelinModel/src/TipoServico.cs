/*
 * Entity for a direct-debit service type: its code, its description and the application
 * identifier, with the creditor entities that use the type held as a one-to-many collection.
 * Setters return early on an equal value, and otherwise store it and raise OnPropertyChanged with
 * the property name.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model
{
    /// <summary>
    /// Direct-debit service type (CORE, B2B) and the application id its files carry.
    /// </summary>
    public class TipoServico : AbstractModel
    {
        private int _Id;
        private string _CodigoTipoServico;
        private string _Descricao;
        private string _IdentificacaoAplicacao;
        private ICollection<EntidadeCredora> _EntidadeCredoras;

        public TipoServico()
        {
            // An empty set from the start keeps EntidadeCredoras non-null on new objects; the
            // setter call also notifies.
            this.EntidadeCredoras = new HashSet<EntidadeCredora>();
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
        /// The four-character limit on this code is set in SyvelinDb.OnModelCreating with
        /// HasMaxLength(4), which is why no length attribute appears here.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoServico_CodigoTipoServico_Required")]
        public string CodigoTipoServico
        {
            get { return _CodigoTipoServico; }
            set
            {
                if (value == _CodigoTipoServico) return;
                _CodigoTipoServico = value;
                OnPropertyChanged("CodigoTipoServico");
            }
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoServico_Descricao_Required")]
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
        /// IdentificacaoAplicacao is required, but its length and format are left open here.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_TipoServico_IdentificacaoAplicacao_Required")]
        public string IdentificacaoAplicacao
        {
            get { return _IdentificacaoAplicacao; }
            set
            {
                if (value == _IdentificacaoAplicacao) return;
                _IdentificacaoAplicacao = value;
                OnPropertyChanged("IdentificacaoAplicacao");
            }
        }

        /// <summary>
        /// Virtual so that Entity Framework can lazy-load it through a proxy.
        /// </summary>
        public virtual ICollection<EntidadeCredora> EntidadeCredoras
        {
            get { return _EntidadeCredoras; }
            set
            {
                if (value == _EntidadeCredoras) return;
                _EntidadeCredoras = value;
                OnPropertyChanged("EntidadeCredoras");
            }
        }
    }
}

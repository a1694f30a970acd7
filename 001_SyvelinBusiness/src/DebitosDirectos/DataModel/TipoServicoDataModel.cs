/*
 * Wraps a TipoServico entity as the instance held by a validating data-model base and exposes each
 * entity field through a property that writes through to the entity. Each setter raises a change
 * notification only when the new value differs. A new entity gets InitNovo before Init, while an
 * existing entity gets only Init.
 */
using System.Collections.Generic;
using Syvelin.Business.DebitosDirectos.Validacao;
using Syvelin.Model;
using Syvelin.Utilities;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class TipoServicoDataModel : DataModelBaseValidator<TipoServico>
    {
        #region TipoServico

        /// <summary>
        /// Gets or sets the TipoServico.
        /// </summary>
        public TipoServico TipoServico
        {
            get { return Instance; }
            set
            {
                // Assigning the same instance again returns early, so bindings are not told about
                // a change that did not happen.
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("TipoServico");
            }
        }

        /// <summary>
        /// InitNovo runs before Init, so Init sees whatever InitNovo set on the new entity.
        /// </summary>
        public TipoServicoDataModel()
            : base(new TipoServico())
        {
            InitNovo();
            Init();
        }

        /// <summary>
        /// An existing entity keeps its stored values, so only Init runs.
        /// </summary>
        public TipoServicoDataModel(TipoServico tiposervico)
            : base(tiposervico)
        {
            Init();
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        public int Id
        {
            get { return TipoServico.Id; }
            set
            {
                if (TipoServico.Id == value) return;
                TipoServico.Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Gets or sets the CodigoTipoServico
        /// </summary>
        public string CodigoTipoServico
        {
            get { return TipoServico.CodigoTipoServico; }
            set
            {
                if (TipoServico.CodigoTipoServico == value) return;
                TipoServico.CodigoTipoServico = value;
                OnPropertyChanged("CodigoTipoServico");
            }
        }

        /// <summary>
        /// Gets or sets the Descricao
        /// </summary>
        public string Descricao
        {
            get { return TipoServico.Descricao; }
            set
            {
                if (TipoServico.Descricao == value) return;
                TipoServico.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        /// <summary>
        /// Gets or sets the IdentificacaoAplicacao
        /// </summary>
        public string IdentificacaoAplicacao
        {
            get { return TipoServico.IdentificacaoAplicacao; }
            set
            {
                if (TipoServico.IdentificacaoAplicacao == value) return;
                TipoServico.IdentificacaoAplicacao = value;
                OnPropertyChanged("IdentificacaoAplicacao");
            }
        }

        /// <summary>
        /// Gets or sets the EntidadeCredoras
        /// </summary>
        public ICollection<EntidadeCredora> EntidadeCredoras
        {
            get { return TipoServico.EntidadeCredoras; }
            set
            {
                // Both operands are typed as an interface, so this is a reference comparison. A
                // different collection holding the same items still notifies, while adding to or
                // removing from the current collection raises nothing here.
                if (TipoServico.EntidadeCredoras == value) return;
                TipoServico.EntidadeCredoras = value;
                OnPropertyChanged("EntidadeCredoras");
            }
        }

        #endregion
    }
}

/*
 * Wraps a TipoMovimentoCobranca entity, held as the base validator's Instance, and exposes its
 * fields as properties that raise change notifications. Each setter returns early when the new
 * value equals the current one, so OnPropertyChanged fires only on a real change. The
 * parameterless constructor builds a blank entity and calls InitNovo before Init. The other
 * constructor wraps an existing entity and calls only Init.
 */
using System;
using System.Collections.Generic;
using Syvelin.Utilities.Validacao;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;


namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class TipoMovimentoCobrancaDataModel : DataModelBaseValidator<TipoMovimentoCobranca>
    {
        public TipoMovimentoCobranca TipoMovimentoCobranca
        {
            get { return Instance; }
            set
            {
                // If the value is equal by the type's == operator, Instance is left unchanged and
                // no event is raised.
                if (Instance == value)
                    return;

                Instance = value;
                OnPropertyChanged("TipoMovimentoCobranca");
            }
        }

        public TipoMovimentoCobrancaDataModel()
            : base(new TipoMovimentoCobranca())
        {
            // InitNovo runs only for a freshly created entity, and it runs after base(...) has
            // already stored that entity as Instance.
            InitNovo();
            Init();
        }

        public TipoMovimentoCobrancaDataModel(TipoMovimentoCobranca tipomovimentocobranca)
            : base(tipomovimentocobranca)
        {
            Init();
        }

        public Int32 Id
        {
            // Reads and writes go straight to the wrapped entity. Replacing TipoMovimentoCobranca
            // changes what Id returns, but no Id notification is raised.
            get { return TipoMovimentoCobranca.Id; }
            set
            {
                if (TipoMovimentoCobranca.Id == value) return;
                TipoMovimentoCobranca.Id = value;
                OnPropertyChanged("Id");
            }
        }

        public String CodigoTipoMovimentoCobranca
        {
            get { return TipoMovimentoCobranca.CodigoTipoMovimentoCobranca; }
            set
            {
                if (TipoMovimentoCobranca.CodigoTipoMovimentoCobranca == value) return;
                TipoMovimentoCobranca.CodigoTipoMovimentoCobranca = value;
                OnPropertyChanged("CodigoTipoMovimentoCobranca");
            }
        }

        public String Descricao
        {
            get { return TipoMovimentoCobranca.Descricao; }
            set
            {
                if (TipoMovimentoCobranca.Descricao == value) return;
                TipoMovimentoCobranca.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        public ICollection<MovimentoDD> Movimentos
        {
            get { return TipoMovimentoCobranca.Movimentos; }
            set
            {
                // The collections are compared by reference. Adding items to the current
                // collection raises nothing; only assigning a different collection object does.
                if (TipoMovimentoCobranca.Movimentos == value) return;
                TipoMovimentoCobranca.Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
    }
}

/*
 * Thin wrapper that exposes an update origin entity through change-notifying properties for
 * binding and validation. The parameterless constructor wraps a new entity and runs InitNovo
 * before Init, while the other wraps an existing entity and runs Init only. Every property reads
 * and writes the wrapped entity directly and raises a notice only when the value actually changes.
 */
using Syvelin.Model;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class OrigemAtualizacaoDataModel : DataModelBaseValidator<OrigemAtualizacao>
    {
        /// <summary>
        /// Contém a instância da origem de atualização contida no DataModel
        /// </summary>
        public OrigemAtualizacao OrigemAtualizacao
        {
            // The entity itself is kept by the base class in Instance; this property only gives it
            // a typed name.
            get { return Instance; }
            set
            {
                // Replacing the entity with the same reference raises no notice.
                if (Instance == value) return;
                Instance = value;
                OnPropertyChanged("OrigemAtualizacao");
            }
        }

        public OrigemAtualizacaoDataModel()
            : base(new OrigemAtualizacao())
        {
            InitNovo();
            Init();
        }

        public OrigemAtualizacaoDataModel(OrigemAtualizacao origematualizacao)
            : base(origematualizacao)
        {
            Init();
        }

        /// <summary>
        /// Each setter compares against the entity's current value first, so assigning an equal
        /// value leaves subscribers untouched.
        /// </summary>
        public int Id
        {
            get { return OrigemAtualizacao.Id; }
            set
            {
                if (OrigemAtualizacao.Id == value) return;
                OrigemAtualizacao.Id = value;
                OnPropertyChanged("Id");
            }
        } 
        public string CodigoOrigemAtualizacao
        {
            get { return OrigemAtualizacao.CodigoOrigemAtualizacao; }
            set
            {
                if (OrigemAtualizacao.CodigoOrigemAtualizacao == value) return;
                OrigemAtualizacao.CodigoOrigemAtualizacao = value;
                OnPropertyChanged("CodigoOrigemAtualizacao");
            }
        } 
        public string TipoFicheiro
        {
            get { return OrigemAtualizacao.TipoFicheiro; }
            set
            {
                if (OrigemAtualizacao.TipoFicheiro == value) return;
                OrigemAtualizacao.TipoFicheiro = value;
                OnPropertyChanged("TipoFicheiro");
            }
        } 
        public string Descricao
        {
            get { return OrigemAtualizacao.Descricao; }
            set
            {
                if (OrigemAtualizacao.Descricao == value) return;
                OrigemAtualizacao.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        } 
        /// <summary>
        /// The related mandates collection is exchanged as a whole; a notice fires only when a
        /// different collection reference is assigned.
        /// </summary>
        public System.Collections.Generic.ICollection<Syvelin.Model.Mandato> Mandatos
        {
            get { return OrigemAtualizacao.Mandatos; }
            set
            {
                if (OrigemAtualizacao.Mandatos == value) return;
                OrigemAtualizacao.Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
    }
}

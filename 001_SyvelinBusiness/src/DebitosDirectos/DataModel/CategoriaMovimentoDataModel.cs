/*
 * Wraps a CategoriaMovimento entity so it can be edited through bindable properties. The base
 * class holds the wrapped entity as Instance. Each property reads and writes the matching field on
 * that entity and raises a change notification only when the new value differs from the current
 * one. The parameterless constructor wraps a newly created entity and calls InitNovo before Init,
 * while the other constructor wraps an existing entity and calls only Init.
 */
using System.Collections.Generic;
using Syvelin.Model;
using Syvelin.Utilities;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class CategoriaMovimentoDataModel : DataModelBaseValidator<CategoriaMovimento>
    {
        public CategoriaMovimento CategoriaMovimento
        {
            // Every other property reads through this one, so they all follow whichever entity is
            // currently wrapped.
            get { return Instance; }
            set
            {
                if (Instance != value)
                {
                    // Replacing the entity changes what every field property returns, yet only the
                    // "CategoriaMovimento" notification is raised here.
                    Instance = value;
                    OnPropertyChanged("CategoriaMovimento");
                }
            }
        }

        #region Construtores

        public CategoriaMovimentoDataModel()
            : base(new CategoriaMovimento())
        {
            // InitNovo runs only for a freshly created entity and always before Init.
            InitNovo();
            Init();
        }

        public CategoriaMovimentoDataModel(CategoriaMovimento categoriamovimento)
            : base(categoriamovimento)
        {
            // InitNovo is skipped because the supplied entity already exists.
            Init();
        }
        #endregion

        #region Propriedades

        public int Id
        {
            get { return CategoriaMovimento.Id; }
            set
            {
                // Assigning the current value, for example setting Id from 5 to 5, raises no
                // notification.
                if (CategoriaMovimento.Id != value)
                {
                    CategoriaMovimento.Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public string Nome
        {
            get { return CategoriaMovimento.Nome; }
            set
            {
                // String inequality in C# compares text, so assigning an equal string held in a
                // different object does not notify.
                if (CategoriaMovimento.Nome != value)
                {
                    CategoriaMovimento.Nome = value;
                    OnPropertyChanged("Nome");
                }
            }
        }

        public string CodigoCategoriaMovimento
        {
            get { return CategoriaMovimento.CodigoCategoriaMovimento; }
            set
            {
                if (CategoriaMovimento.CodigoCategoriaMovimento != value)
                {
                    CategoriaMovimento.CodigoCategoriaMovimento = value;
                    OnPropertyChanged("CodigoCategoriaMovimento");
                }
            }
        }

        public string Descricao
        {
            get { return CategoriaMovimento.Descricao; }
            set
            {
                if (CategoriaMovimento.Descricao != value)
                {
                    CategoriaMovimento.Descricao = value;
                    OnPropertyChanged("Descricao");
                }
            }
        }

        public bool SelecionavelDebitosDirectos
        {
            get { return CategoriaMovimento.SelecionavelDebitosDirectos; }
            set
            {
                // The three Selecionavel flags are stored and notified independently of one
                // another.
                if (CategoriaMovimento.SelecionavelDebitosDirectos != value)
                {
                    CategoriaMovimento.SelecionavelDebitosDirectos = value;
                    OnPropertyChanged("SelecionavelDebitosDirectos");
                }
            }
        }

        public bool SelecionavelTransferencias
        {
            get { return CategoriaMovimento.SelecionavelTransferencias; }
            set
            {
                if (CategoriaMovimento.SelecionavelTransferencias != value)
                {
                    CategoriaMovimento.SelecionavelTransferencias = value;
                    OnPropertyChanged("SelecionavelTransferencias");
                }
            }
        }

        public bool SelecionavelSalarios
        {
            get { return CategoriaMovimento.SelecionavelSalarios; }
            set
            {
                if (CategoriaMovimento.SelecionavelSalarios != value)
                {
                    CategoriaMovimento.SelecionavelSalarios = value;
                    OnPropertyChanged("SelecionavelSalarios");
                }
            }
        }

        public ICollection<Mandato> Mandatos
        {
            get { return CategoriaMovimento.Mandatos; }
            set
            {
                // Collections are compared by reference, so assigning a different collection with
                // the same items still notifies. Adding items to the existing collection never
                // passes through this setter.
                if (CategoriaMovimento.Mandatos != value)
                {
                    CategoriaMovimento.Mandatos = value;
                    OnPropertyChanged("Mandatos");
                }
            }
        }


        public ICollection<MovimentoTC> MovimentoTC
        {
            get { return CategoriaMovimento.MovimentoTC; }
            set
            {
                // Same reference comparison as Mandatos, so changes inside the collection raise no
                // "MovimentoTC" notification.
                if (CategoriaMovimento.MovimentoTC != value)
                {
                    CategoriaMovimento.MovimentoTC = value;
                    OnPropertyChanged("MovimentoTC");
                }
            }
        }


        #endregion
    }
}

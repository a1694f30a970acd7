/*
 * Wraps a Moeda entity, stored as the base validator's Instance, and exposes IDDV, LDDV and its
 * Ordenante, Beneficiario and MovimentoTC collections as properties that notify on change. Setters
 * skip both the assignment and OnPropertyChanged when the value is unchanged. The parameterless
 * constructor creates a blank Moeda and calls InitNovo then Init. The other constructor wraps a
 * given entity and calls only Init.
 */
using System;
using System.Collections.Generic;
using Syvelin.Model.TransferenciasCredito;
using System.ComponentModel.DataAnnotations;
using Syvelin.Utilities.Validacao;

namespace Syvelin.Business.Transferencias.DataModel
{
    public class MoedaDataModel : DataModelBaseValidator<Moeda>
    {
        public Moeda Moeda
        {
            get { return Instance; }
            set
            {
                if (Instance == value)
                    return;

                // Replacing the wrapped entity raises only the Moeda notification. Bindings to Id,
                // IDDV and the other properties get no event of their own.
                Instance = value;
                OnPropertyChanged("Moeda");
            }
        }

        public MoedaDataModel()
            : base(new Moeda())
        {
            InitNovo();
            Init();
        }

        public MoedaDataModel(Moeda moeda)
            : base(moeda)
        {
            Init();
        }

        public Int32 Id
        {
            get { return Moeda.Id; }
            set
            {
                if (Moeda.Id == value) return;
                Moeda.Id = value;
                OnPropertyChanged("Id");
            }
        }

        public String IDDV
        {
            get { return Moeda.IDDV; }
            set
            {
                // String == compares contents, so assigning an equal string held in a different
                // object still returns early.
                if (Moeda.IDDV == value) return;
                Moeda.IDDV = value;
                OnPropertyChanged("IDDV");
            }
        }

        public String LDDV
        {
            get { return Moeda.LDDV; }
            set
            {
                if (Moeda.LDDV == value) return;
                Moeda.LDDV = value;
                OnPropertyChanged("LDDV");
            }
        }

        public ICollection<Ordenante> Ordenantes
        {
            get { return Moeda.Ordenantes; }
            set
            {
                if (Moeda.Ordenantes == value) return;
                Moeda.Ordenantes = value;
                OnPropertyChanged("Ordenantes");
            }
        }

        public ICollection<Beneficiario> Beneficiarios
        {
            get { return Moeda.Beneficiarios; }
            set
            {
                if (Moeda.Beneficiarios == value) return;
                Moeda.Beneficiarios = value;
                OnPropertyChanged("Beneficiarios");
            }
        }

        public ICollection<MovimentoTC> MovimentosTC
        {
            get { return Moeda.MovimentosTC; }
            set
            {
                // Collections are compared by reference. Changing items inside the current
                // collection sends no notification; only assigning a new collection object does.
                if (Moeda.MovimentosTC == value) return;
                Moeda.MovimentosTC = value;
                OnPropertyChanged("MovimentosTC");
            }
        }
    }
}

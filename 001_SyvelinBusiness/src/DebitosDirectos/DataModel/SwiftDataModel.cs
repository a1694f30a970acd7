/*
 * Wraps a Model.Swift record so each of its fields can be read and written through properties that
 * raise change notifications only when the value actually differs. The record itself is held by
 * the DataModelBaseValidator base as Instance, and every property reads from and writes to it. The
 * parameterless constructor starts from a new empty record and runs InitNovo before Init, while
 * the constructor taking an existing record runs only Init. PaisId and Pais are forwarded
 * separately, so setting one here does not change the other.
 */
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Model.Resources;
using Syvelin.Utilities.Extensions;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class SwiftDataModel : DataModelBaseValidator<Model.Swift>
    {
        public Syvelin.Model.Swift Swift
        {
            get { return Instance; }
            set
            {
                // Uses the == operator, so assigning the record already held raises no "Swift"
                // notification.
                if (Instance == value)
                    return;
                Instance = value;
                OnPropertyChanged("Swift");
            }
        }

        public SwiftDataModel()
            : base(new Model.Swift())
        {
            // InitNovo runs only for a record created here, and always before Init; a record
            // passed to the other constructor never goes through it.
            InitNovo();
            Init();
        }

        public SwiftDataModel(Model.Swift swift)
            : base(swift)
        {
            Init();
        }

        public int Id
        {
            get { return Swift.Id; }
            set
            {
                // The same compare-then-notify pattern repeats in every property below, so a
                // repeated assignment raises no event.
                if (Swift.Id == value)
                    return;
                Swift.Id = value;
                OnPropertyChanged("Id");
            }
        }

        public string CodigoBanco
        {
            get { return Swift.CodigoBanco; }
            set
            {
                if (Swift.CodigoBanco == value)
                    return;
                Swift.CodigoBanco = value;
                OnPropertyChanged("CodigoBanco");
            }
        }

        public string Nome
        {
            get { return Swift.Nome; }
            set
            {
                if (Swift.Nome == value)
                    return;
                Swift.Nome = value;
                OnPropertyChanged("Nome");
            }
        }

        public string BIC
        {
            get { return Swift.BIC; }
            set
            {
                if (Swift.BIC == value)
                    return;
                Swift.BIC = value;
                OnPropertyChanged("BIC");
            }
        }

        public int PaisId
        {
            get { return Swift.PaisId; }
            set
            {
                if (Swift.PaisId == value)
                    return;
                Swift.PaisId = value;
                OnPropertyChanged("PaisId");
            }
        }

        /// <summary>
        /// This setter changes only the Pais reference and raises only "Pais"; PaisId keeps its old
        /// value unless it is set too.
        /// </summary>
        public Pais Pais
        {
            get { return Swift.Pais; }
            set
            {
                if (Swift.Pais == value)
                    return;
                Swift.Pais = value;
                OnPropertyChanged("Pais");
            }
        }
    }
}

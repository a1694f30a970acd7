#region

using System;

using Syvelin.Model;

#endregion

namespace Syvelin.Business.DebitosDirectos.DataModel {
    /// <summary>
    /// DataModel da classe Ficheiro Controlo
    /// </summary>
    public class FicheiroControloDataModel : DataModelBaseValidator<FicheiroControlo> {
        /// <summary>
        /// DataModel para Ficheiro Controlo
        /// </summary>
        public FicheiroControlo FicheiroControlo {
            get {
                return this.Instance;
            }
            set {
                // An unchanged instance returns early. Only "FicheiroControlo" is raised; bindings
                // on CodigoFicheiro, Sequencia or the other fields get no notice of their own when
                // the whole entity is swapped.
                if(this.Instance == value)
                    return;
                this.Instance = value;
                this.OnPropertyChanged("FicheiroControlo");
            }
        }
        #region "Construtores"

        /// <summary>
        /// Construtor para a classe Ficheiro Controlo
        /// </summary>
        public FicheiroControloDataModel() : base(new FicheiroControlo())
        {
            // Inicialização do novo datamodel
            this.InitNovo();

            // Inicialização do datamodel
            this.Init();
        }

        #endregion

        /// <summary>
        /// DataModel para a classe Ficheiro Controlo
        /// </summary>
        /// <param name="ficheirocontrolo">Instância da classe Ficheiro Controlo</param>
        public FicheiroControloDataModel(FicheiroControlo ficheirocontrolo) : base(ficheirocontrolo)
        {
            // Inicialização do datamodel
            this.Init();
        }
        #region Propriedades dos campos da BD

        /// <summary>
        /// CodigoFicheiro para a classe Ficheiro Controlo
        /// </summary>
        public string CodigoFicheiro
        {
            get
            {
                // All field accessors read through FicheiroControlo, so each throws
                // NullReferenceException when the instance is null.
                return this.FicheiroControlo.CodigoFicheiro;
            }
            set
            {
                // Strings compare by value and case-sensitively, so a code that differs only in
                // letter case counts as a change and is notified.
                if(this.FicheiroControlo.CodigoFicheiro == value)
                    return;
                this.FicheiroControlo.CodigoFicheiro = value;
                this.OnPropertyChanged("CodigoFicheiro");
            }
        }
        /// <summary>
        /// EntidadeBeneficiarioId para a classe Ficheiro Controlo
        /// </summary>
        public int EntidadeBeneficiarioId
        {
            get
            {
                return this.FicheiroControlo.EntidadeBeneficiarioId;
            }
            set
            {
                if(this.FicheiroControlo.EntidadeBeneficiarioId == value)
                    return;
                this.FicheiroControlo.EntidadeBeneficiarioId = value;
                this.OnPropertyChanged("EntidadeBeneficiarioId");
            }
        }
        /// <summary>
        /// Sequencia para a classe Ficheiro Controlo
        /// </summary>
        public long Sequencia
        {
            get
            {
                return this.FicheiroControlo.Sequencia;
            }
            set
            {
                // Sequencia is a long, so values past int.MaxValue (2,147,483,647) fit without
                // overflow in this wrapper.
                if(this.FicheiroControlo.Sequencia == value)
                    return;
                this.FicheiroControlo.Sequencia = value;
                this.OnPropertyChanged("Sequencia");
            }
        }
        /// <summary>
        /// DataRecepcao para a classe Ficheiro Controlo
        /// </summary>
        public DateTime DataRecepcao
        {
            get
            {
                return this.FicheiroControlo.DataRecepcao;
            }
            set
            {
                // DateTime == compares ticks only and ignores Kind, so the same clock time marked
                // Local and then Utc counts as unchanged and raises nothing. Times that differ by
                // even one tick still count as a change.
                if(this.FicheiroControlo.DataRecepcao == value)
                    return;
                this.FicheiroControlo.DataRecepcao = value;
                this.OnPropertyChanged("DataRecepcao");
            }
        }
        #endregion
    }
}

#region

using System.Collections.Generic;

using Syvelin.Model.TransferenciasCredito;

#endregion

namespace Syvelin.Business.Transferencias.DataModel {
    /// <summary>
    /// DataModel da classe Categoria1 Transferências a crédito
    /// </summary>
    public class Categoria1TCDataModel : DataModelBaseValidator<Categoria1TC> {
        /// <summary>
        /// Held only on the data model, not on the Categoria1TC entity, so every new data model
        /// starts with it false.
        /// </summary>
        private bool temDadosAssociados;

        /// <summary>
        /// DataModel para Categoria1 Transferências a crédito
        /// </summary>
        public Categoria1TC Categoria1TC {
            get {
                return this.Instance;
            }
            set {
                // An unchanged instance returns early. Only "Categoria1TC" is raised here;
                // bindings on Id, Descricao or Beneficiarios read through the new instance but get
                // no notice of their own from this setter.
                if(this.Instance == value)
                    return;
                this.Instance = value;
                this.OnPropertyChanged("Categoria1TC");
            }
        }  
      
        #region "Construtores"

        /// <summary>
        /// Construtor para a classe Categoria1 Transferências a crédito
        /// </summary>
        public Categoria1TCDataModel() : base(new Categoria1TC())
        {
            // Inicialização do novo datamodel
            this.InitNovo();

            // Inicialização do datamodel
            this.Init();
        }

        #endregion

        /// <summary>
        /// DataModel para a classe Categoria1 Transferências a crédito
        /// </summary>
        /// <param name="categoria1tc">Instância da classe Categoria1 Transferências a crédito</param>
        public Categoria1TCDataModel(Categoria1TC categoria1tc) : base(categoria1tc)
        {
            // Inicialização do datamodel
            this.Init();
        }
        #region Propriedades dos campos da BD

        /// <summary>
        /// Id para a classe Categoria1 Transferências a crédito
        /// </summary>
        public int Id
        {
            get
            {
                // Every field accessor reads through Categoria1TC, so a null instance makes each
                // one throw NullReferenceException.
                return this.Categoria1TC.Id;
            }
            set
            {
                if(this.Categoria1TC.Id == value)
                    return;
                this.Categoria1TC.Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Descricao para a classe Categoria1 Transferências a crédito
        /// </summary>
        public string Descricao
        {
            get
            {
                return this.Categoria1TC.Descricao;
            }
            set
            {
                // String == compares by value, so assigning equal text raises nothing, while null
                // versus any text still counts as a change.
                if(this.Categoria1TC.Descricao == value)
                    return;
                this.Categoria1TC.Descricao = value;
                this.OnPropertyChanged("Descricao");
            }
        }
        /// <summary>
        /// Beneficiarios para a classe Categoria1 Transferências a crédito
        /// </summary>
        public ICollection<Beneficiario> Beneficiarios {
            get {
                return this.Categoria1TC.Beneficiarios;
            }
            set {
                // Only replacing the collection is notified; adding or removing beneficiaries
                // inside the same collection raises nothing from here.
                if(this.Categoria1TC.Beneficiarios == value) {
                    return;
                }
                this.Categoria1TC.Beneficiarios = value;
                this.OnPropertyChanged("Beneficiarios");
            }
        }
        #endregion
        /// <summary>
        /// Indica se existem dados no dataModel, que prejudicam a remoção do mesmo.
        /// </summary>
        public bool TemDadosAssociados {
            get {
                return this.temDadosAssociados;
            }
            set {
                if(this.temDadosAssociados == value)
                    return;
                this.temDadosAssociados = value;
                // A null name is the INotifyPropertyChanged signal that all properties changed, so
                // if the base passes it on as given, listeners refresh every binding, not just
                // this one.
                this.OnPropertyChanged(null);
            }
        }
    }
}

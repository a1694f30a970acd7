#region

using System.Collections.Generic;

using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

#endregion

namespace Syvelin.Business.DebitosDirectos.DataModel {
    /// <summary>
    /// DataModel da classe Codigo de retorno
    /// </summary>
    public class CodigoRetornoDataModel : DataModelBaseValidator<CodigoRetorno> {
        /// <summary>
        /// DataModel para Codigo de retorno
        /// </summary>
        public CodigoRetorno CodigoRetorno {
            get {
                return this.Instance;
            }
            set {
                // Assigning the same instance returns early. Only "CodigoRetorno" is raised;
                // bindings on CodRetorno, Origem, DescricaoRetorno or the collections get no
                // notice of their own when the entity is swapped.
                if(this.Instance == value)
                    return;
                this.Instance = value;
                this.OnPropertyChanged("CodigoRetorno");
            }
        }
        #region "Construtores"

        /// <summary>
        /// Construtor para a classe Codigo de retorno
        /// </summary>
        public CodigoRetornoDataModel() : base(new CodigoRetorno())
        {
            // Inicialização do novo datamodel
            this.InitNovo();

            // Inicialização do datamodel
            this.Init();
        }

        #endregion

        /// <summary>
        /// DataModel para a classe Codigo de retorno
        /// </summary>
        /// <param name="codigoretorno">Instância da classe Codigo de retorno</param>
        public CodigoRetornoDataModel(CodigoRetorno codigoretorno) : base(codigoretorno)
        {
            // Inicialização do datamodel
            this.Init();
        }
        #region Propriedades dos campos da BD

        /// <summary>
        /// Id para a classe Codigo de retorno
        /// </summary>
        public int Id
        {
            get
            {
                // Every field accessor reads through CodigoRetorno, so a null instance makes each
                // one throw NullReferenceException.
                return this.CodigoRetorno.Id;
            }
            set
            {
                if(this.CodigoRetorno.Id == value)
                    return;
                this.CodigoRetorno.Id = value;
                this.OnPropertyChanged("Id");
            }
        }
        /// <summary>
        /// CodRetorno para a classe Codigo de retorno
        /// </summary>
        public string CodRetorno
        {
            get
            {
                return this.CodigoRetorno.CodRetorno;
            }
            set
            {
                // Strings compare by value and case-sensitively, so changing only the letter case
                // of a code is treated as a change and notified.
                if(this.CodigoRetorno.CodRetorno == value)
                    return;
                this.CodigoRetorno.CodRetorno = value;
                this.OnPropertyChanged("CodRetorno");
            }
        }
        /// <summary>
        /// Origem para a classe Codigo de retorno
        /// </summary>
        public string Origem
        {
            get
            {
                return this.CodigoRetorno.Origem;
            }
            set
            {
                if(this.CodigoRetorno.Origem == value)
                    return;
                this.CodigoRetorno.Origem = value;
                this.OnPropertyChanged("Origem");
            }
        }
        /// <summary>
        /// DescricaoRetorno para a classe Codigo de retorno
        /// </summary>
        public string DescricaoRetorno
        {
            get
            {
                return this.CodigoRetorno.DescricaoRetorno;
            }
            set
            {
                if(this.CodigoRetorno.DescricaoRetorno == value)
                    return;
                this.CodigoRetorno.DescricaoRetorno = value;
                this.OnPropertyChanged("DescricaoRetorno");
            }
        }
        /// <summary>
        /// Lote para a classe Codigo de retorno
        /// </summary>
        public ICollection<LoteDD> Lote
        {
            get
            {
                return this.CodigoRetorno.Lote;
            }
            set
            {
                // Lote, Ficheiro and Movimento compare by reference: only assigning a different
                // collection is notified, while adding or removing items in the current collection
                // raises nothing from these setters.
                if(this.CodigoRetorno.Lote == value)
                    return;
                // The collection is handed to the entity as given, null included, and that
                // assignment is notified like any other change.
                this.CodigoRetorno.Lote = value;
                this.OnPropertyChanged("Lote");
            }
        }
        /// <summary>
        /// Ficheiro para a classe Codigo de retorno
        /// </summary>
        public ICollection<FicheiroDD> Ficheiro
        {
            get
            {
                return this.CodigoRetorno.Ficheiro;
            }
            set
            {
                if(this.CodigoRetorno.Ficheiro == value)
                    return;
                this.CodigoRetorno.Ficheiro = value;
                this.OnPropertyChanged("Ficheiro");
            }
        }
        /// <summary>
        /// Movimento para a classe Codigo de retorno
        /// </summary>
        public ICollection<MovimentoDD> Movimento
        {
            get
            {
                return this.CodigoRetorno.Movimento;
            }
            set
            {
                if(this.CodigoRetorno.Movimento == value)
                    return;
                this.CodigoRetorno.Movimento = value;
                this.OnPropertyChanged("Movimento");
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.Resources;

namespace Syvelin.Business.DebitosDirectos.DataModel
{

    /// <summary>
    /// DataModel que representa a classe Categoria2DD.
    /// No construtor esta classe <b>inicia</b> o <i>Categoria2DD</i>:
    /// <code>Instance = new Categoria2DD(); InitNovo();</code>
    /// </summary>
    public class Categoria2DDDataModel : DataModelBaseValidator<Categoria2DD>
    {
        /// <summary>
        /// Referencia para a instância do 'Categoria2DD' que este datamodel representa.
        /// Se não for definida, é criada uma nova instância.
        /// </summary>
        public Categoria2DD Categoria2DD
        {
            get { return Instance; }
            set
            {
                // Same-reference assignment returns early so no change notification is raised.
                if (Instance == value)
                    return;

                Instance = value;
                OnPropertyChanged("Categoria2DD");
            }
        }

        /// <summary>
        /// Construtor que cria uma nova instância do <i>Categoria2DD</i>
        /// </summary>
        public Categoria2DDDataModel()
            : base(new Categoria2DD())
        {
            // Only a new entity gets InitNovo; both constructors run Init afterwards.
            InitNovo();
            Init();
        }

        /// <summary>
        /// Construtor que recebe uma instância do <i>Categoria2DD</i>
        /// </summary>
        /// <param name="categoria2dd">a instância do <i>Categoria2DD</i></param>
        public Categoria2DDDataModel(Categoria2DD categoria2dd)
            : base(categoria2dd)
        {
            // An existing entity is wrapped as given, without InitNovo.
            Init();
        }

        [Display(Name = "View_ID", Description = "View_ID_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public int Id
        {
            get { return Categoria2DD.Id; }
            set
            {
                // Notifies only on a real change, avoiding needless refreshes of bound views.
                if (Categoria2DD.Id == value)
                    return;
                    Categoria2DD.Id = value;
                OnPropertyChanged("Id");
            }
        }
        [Display(Name = "View_Circuito_Label_Descricao", Description = "View_Circuito_Label_Name_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public string Descricao
        {
            get { return Categoria2DD.Descricao; }
            set
            {
                if (Categoria2DD.Descricao == value)
                    return;

                Categoria2DD.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        [Display(Name = "View_TablesMensagem_Label_Mandatos", Description = "View_TablesMensagem_Label_Mandatos_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public ICollection<Mandato> Mandatos
        {
            get { return Categoria2DD.Mandatos; }
            set
            {
                // Compares references, so replacing with an equal but different collection still
                // notifies.
                if (Categoria2DD.Mandatos == value)
                    return;
                Categoria2DD.Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }

        private Boolean temDadosAssociados;
        public Boolean TemDadosAssociados
        {
            get { return temDadosAssociados; }
            set
            {
                if (temDadosAssociados == value)
                    return;
                temDadosAssociados = value;
                // A null property name signals that all properties changed, so bound views refresh
                // every value.
                OnPropertyChanged(null);
            }
        }

    }
}

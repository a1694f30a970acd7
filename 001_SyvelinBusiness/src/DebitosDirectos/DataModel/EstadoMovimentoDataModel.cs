/*
 * Wraps an EstadoMovimento entity for binding. Each property reads and writes the wrapped instance
 * directly and raises a change notification only when the value actually changes. The
 * parameterless constructor creates a fresh entity and calls InitNovo before Init, while the
 * wrapping constructor calls only Init.
 */
using System.Collections.Generic;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model.Resources;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    /// <summary>
    /// DataModel que representa a classe EstadoMovimento.
    /// No construtor esta classe <b>inicia</b> o <i>EstadoMovimento</i>:
    /// <code>Instance = new EstadoMovimento(); InitNovo();</code>
    /// </summary>
    public class EstadoMovimentoDataModel : DataModelBaseValidator<EstadoMovimento>
    {
        /// <summary>
        /// Referencia para a instância do 'EstadoMovimento' que este datamodel representa.
        /// Se não for definida, é criada uma nova instância.
        /// </summary>
        public EstadoMovimento EstadoMovimento
        {
            get { return Instance; }
            set
            {
                // This is a reference comparison, so assigning the same object again raises no
                // notification.
                if (Instance == value)
                    return;

                Instance = value;
                OnPropertyChanged("EstadoMovimento");
            }
        }

        /// <summary>
        /// Construtor que cria uma nova instância do <i>EstadoMovimento</i>
        /// </summary>
        public EstadoMovimentoDataModel()
            : base(new EstadoMovimento())
        {
            // InitNovo runs only on this path, for an entity created here, and it runs before
            // Init.
            InitNovo();
            Init();
        }

        /// <summary>
        /// Construtor que recebe uma instância do <i>EstadoMovimento</i>
        /// </summary>
        /// <param name="estadomovimento">a instância do <i>EstadoMovimento</i></param>
        public EstadoMovimentoDataModel(EstadoMovimento estadomovimento)
            : base(estadomovimento)
        {
            Init();
        }

        /// <summary>
        /// Because ResourceType is set, Name and Description are resource keys looked up through
        /// TranslationResourceManager, not literal text.
        /// </summary>
        [Display(Name = "View_ID", Description = "View_ID_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public int Id
        {
            get { return EstadoMovimento.Id; }
            set
            {
                if (EstadoMovimento.Id == value)
                    return;
                    EstadoMovimento.Id = value;
                OnPropertyChanged("Id");
            }
        }
        [Display(Name = "View_TablesMensagem_Label_Codigo", Description = "View_TablesMensagem_Label_Codigo_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public string Codigo
        {
            get { return EstadoMovimento.Codigo; }
            set
            {
                // String == compares by value, so setting equal text raises no notification.
                if (EstadoMovimento.Codigo == value)
                    return;

                EstadoMovimento.Codigo = value;
                OnPropertyChanged("Codigo");
            }
        }
        [Display(Name = "View_Circuito_Label_Descricao", Description = "View_Circuito_Label_Name_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public string Descricao
        {
            get { return EstadoMovimento.Descricao; }
            set
            {
                if (EstadoMovimento.Descricao == value)
                    return;

                EstadoMovimento.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        [Display(Name = "View_TablesMensagem_Label_Movimentos", Description = "View_TablesMensagem_Label_Movimentos_ToolTip", ResourceType = typeof(TranslationResourceManager))]
        public ICollection<MovimentoDD> Movimentos
        {
            get { return EstadoMovimento.Movimentos; }
            set
            {
                // The collection is compared by reference, so adding items to the existing
                // collection goes through this setter without a notification.
                if (EstadoMovimento.Movimentos == value)
                    return;
                EstadoMovimento.Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }

    }
}

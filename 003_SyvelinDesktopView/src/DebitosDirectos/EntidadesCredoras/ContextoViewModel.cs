using System.ComponentModel;
using Syvelin.Model;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Implementa a ViewModel da barra de contexto da área de entidades credoras.
    /// </summary>
    class ContextoViewModel : AbstractViewModel
    {
        /// <summary>
        /// Entidade Credora em Contexto.
        /// </summary>
        public EntidadeCredora EntidadeCredora
        {
            get
            {
                return ContextoAplicacao.Instance.EntidadeCredora;
            }
        }

        /// <summary>
        /// Inicializa a instância de <see cref="ContextoViewModel"/>.
        /// </summary>
        public ContextoViewModel()
        {
            // The getter reads the application singleton and stores nothing, so the singleton's
            // change is relayed here for bindings to refresh.
            ContextoAplicacao.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the creditor entity's change is relayed.
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.EntidadeCredora))
            {
                this.OnPropertyChanged(Member.NameOf(() => EntidadeCredora));
            }
        }
    }
}

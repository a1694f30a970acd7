/*
 * Builds the ContextoViewModel and makes it the DataContext before InitializeComponent, so the
 * markup's bindings attach to it from the start.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Interaction logic for Contexto.xaml
    /// </summary>
    public partial class Contexto : UserControl
    {
        public Contexto()
        {
            this.ViewModel = new ContextoViewModel();
            this.DataContext = ViewModel;

            InitializeComponent();
        }
        
        internal ContextoViewModel ViewModel { get; private set; }
    }
}

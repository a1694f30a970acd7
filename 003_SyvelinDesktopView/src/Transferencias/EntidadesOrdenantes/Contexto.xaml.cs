/*
 * Code-behind that creates its ContextoViewModel and sets it as DataContext before
 * InitializeComponent, so XAML bindings resolve against it from the start.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes
{
    public partial class Contexto : UserControl
    {
        internal ContextoViewModel ViewModel { get; private set; }

        public Contexto()
        {
            ViewModel = new ContextoViewModel();
            DataContext = ViewModel;
            InitializeComponent();
        }
    }
}

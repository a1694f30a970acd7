using System.Windows.Controls;

namespace Syvelin.Desktop.View
{
    /// <summary>
    /// Home page: the user and the bank in use.
    /// </summary>
    public partial class PaginaInicial : UserControl
    {
        public PaginaInicial()
        {
            InitializeComponent();
            DataContext = ContextoAplicacao.Instance;
        }
    }
}

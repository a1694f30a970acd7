/*
 * Code-behind for the UtilizadorDetalhe user control; its constructor only loads the XAML layout.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Administracao.Ajuda
{
    public partial class UtilizadorDetalhe : UserControl
    {
        public UtilizadorDetalhe()
        {
            InitializeComponent();
        }
    }
}

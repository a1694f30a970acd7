/*
 * Code-behind whose constructor only loads this user control's XAML markup.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.Ajuda
{
	public partial class SalariosMovimentosHistorico : UserControl
    {
        public SalariosMovimentosHistorico()
        {
            InitializeComponent();
        }
    }
}

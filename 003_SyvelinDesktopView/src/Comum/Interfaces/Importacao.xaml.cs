using System.Windows.Controls;

namespace Syvelin.Desktop.View.Comum.Interfaces
{
    /// <summary>
    /// Interaction logic for Importacao.xaml
    /// </summary>
    public partial class Importacao : UserControl
    {
        public Importacao()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for a help page that only loads its XAML-defined content and holds no logic.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.Ajuda
{
    /// <summary>
    /// Interaction logic for BeneficiariosNovo.xaml
    /// </summary>
    public partial class BeneficiariosNovo : UserControl
    {
        public BeneficiariosNovo()
        {
            InitializeComponent();
        }
    }
}

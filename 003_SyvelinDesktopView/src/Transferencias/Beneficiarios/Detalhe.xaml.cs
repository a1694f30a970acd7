using DockOfTheBay;
using Syvelin.Model;
using System.Windows;
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Interaction logic for Beneficiarios_Detalhe.xaml
    /// </summary>
    public partial class Detalhe : BaseUserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Detalhe"/> class.
        /// </summary>
        public Detalhe()
        {
            // The whole beneficiary form is declared in XAML; the only code here loads it.
            InitializeComponent();
        }
    }
}

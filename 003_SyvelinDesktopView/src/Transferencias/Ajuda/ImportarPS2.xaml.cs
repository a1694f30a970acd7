/*
 * Code-behind whose constructor only loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Transferencias.Ajuda
{
    public partial class ImportarPS2 : UserControl
    {
        public ImportarPS2()
        {
            InitializeComponent();
        }

    }
}

/*
 * Code-behind of a WPF user control whose constructor only loads the XAML layout through
 * InitializeComponent; it holds no other state or logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Syvelin.Desktop.View.DebitosDirectos.Ajuda
{
    /// <summary>
    /// Interaction logic for EntidadesCredorasListaBaseDados.xaml
    /// </summary>
    public partial class EntidadesCredorasListaBaseDados : UserControl
    {
        public EntidadesCredorasListaBaseDados()
        {
            InitializeComponent();
        }
    }
}

/*
 * Detail control built on BaseUserControl; the constructor only loads the XAML, with no further
 * code-behind logic.
 */
using System.Windows;
using System.Windows.Controls;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    public partial class Detalhe : BaseUserControl
    {
        public Detalhe()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind whose constructor only loads the markup-defined content through InitializeComponent,
 * with no other logic.
 */
using System.Windows;
using System.Windows.Controls;

using Syvelin.Utilities;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model.Base.Utils;


namespace Syvelin.Desktop.View.Administracao.Utilizadores
{
    public partial class Detalhe
    {
        public Detalhe()
        {
            InitializeComponent();
        }
    }
}

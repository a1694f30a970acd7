using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Comum.Interfaces
{
    /// <summary>
    /// Base of the pages that import one file for the object in context: any one of the
    /// permissions opens the page, the context is read again each time the page is shown, leaving
    /// the page cancels the import and finishing returns to the previous page.
    /// </summary>
    public class PaginaImportacao : UserControl, IContent
    {
        private readonly IImportacaoViewModel viewModel;
        private readonly string chaveFiltro;
        private readonly PermissaoEnum[] permissoes;

        /// <summary>
        /// Gives the object in context (creditor or ordering entity) when the page is shown.
        /// </summary>
        protected Func<object> Contexto { get; set; }

        /// <summary>
        /// Extension the file dialog adds to a name typed without one; none by default.
        /// </summary>
        protected string ExtensaoFicheiro { get; set; }

        protected PaginaImportacao(IImportacaoViewModel viewModel, string chaveFiltro, params PermissaoEnum[] permissoes)
        {
            this.viewModel = viewModel;
            this.chaveFiltro = chaveFiltro;
            this.permissoes = permissoes;
            viewModel.NavegarFinalizar = () => NavigationCommands.BrowseBack.Execute(null, null);
            DataContext = viewModel;
        }

        protected void Button_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.DefaultExt = ExtensaoFicheiro;
            dlg.Filter = TranslationResourceManager.Instance.GetString(chaveFiltro);

            string atual = viewModel.Localizacao;
            if (Directory.Exists(Path.GetDirectoryName(atual)))
            {
                dlg.InitialDirectory = Path.GetDirectoryName(atual);
                dlg.FileName = Path.GetFileName(atual);
            }

            if (dlg.ShowDialog() == true)
                viewModel.Localizacao = dlg.FileName;
        }

        #region IContent members
        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            viewModel.CancelarCommand.Execute(null);
        }

        public virtual void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!permissoes.Any(ContextoAplicacao.Instance.TemPermissao))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            viewModel.ObjectoContexto = Contexto();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

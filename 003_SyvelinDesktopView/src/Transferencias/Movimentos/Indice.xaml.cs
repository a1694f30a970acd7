using System;
using System.ComponentModel;
using System.Windows.Controls;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Index of the transfers (the salaries have IndiceSalarios).
    /// </summary>
    public partial class Indice : UserControl, IContent
    {
        internal IndiceViewModel ViewModel { get; private set; }

        public Indice()
        {
            ViewModel = new IndiceViewModel()
            {
                NavegarEscolhaContexto = NavegarEscolhaContexto
            };

            this.DataContext = ViewModel;
            this.Initialized += new EventHandler(Indice_Initialized);
            this.InitializeComponent();
        }

        void Indice_Initialized(object sender, EventArgs e)
        {
            ContextoAplicacao.Instance.PropertyChanged += new PropertyChangedEventHandler(Instance_PropertyChanged);
            this.DefinirTextoMenus();
        }

        private void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        public void DefinirTextoMenus()
        {
            OpcaoCriacao.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoCriacao");
            OpcaoHistMov.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistMov");
            OpcaoHistFich.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoHistFich");
            OpcaoImpor.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Movimentos_OpcaoImpor");
        }

        public void NavegarEscolhaContexto()
        {
            var window = this.TryFindParent<ModernWindow>();
            window.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }

        #region IContent

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            if (!ContextoAplicacao.Instance.TemPermissao(PermissaoEnum.Transferencias))
            {
                var frame = this.TryFindParent<ModernFrame>();
                frame.Source = new Uri("/View/SemPermissoes.xaml", UriKind.Relative);
                return;
            }

            ViewModel.IniciarNavegacao();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion
    }
}

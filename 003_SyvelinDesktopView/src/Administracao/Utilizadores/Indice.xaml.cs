/*
 * Page whose two menu options are labelled from translation resources and relabelled when the
 * application language changes. Users without a permission are redirected on arrival. Labels are
 * set in the constructor and again on Initialized. The Initialized handler also subscribes to the
 * shared ContextoAplicacao, which keeps the labels in step with later language switches.
 */
namespace Syvelin.Desktop.View.Administracao.Utilizadores {
    public partial class Indice : System.Windows.Controls.UserControl, FirstFloor.ModernUI.Windows.IContent {
        public Indice() {
            // The handler is attached before InitializeComponent, so it is in place if Initialized
            // is raised while the XAML loads.
            this.Initialized += new System.EventHandler(Indice_Initialized);
            InitializeComponent();
            DefinirTextoMenus();
        }
        private void Indice_Initialized(object sender, System.EventArgs e) {
            ContextoAplicacao.Instance.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Instance_PropertyChanged);
            DefinirTextoMenus();
        }
        private void Instance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Only a change of Lingua triggers relabelling; other context properties are ignored.
            if (e.PropertyName == Syvelin.Utilities.Member.NameOf((() => ContextoAplicacao.Instance.Lingua))) {
                DefinirTextoMenus();
            }
        }
        /// <summary>
        /// Casts the XAML-named options to Displayable and sets DisplayName from fixed resource
        /// keys.
        /// </summary>
        public void DefinirTextoMenus() {
            ((FirstFloor.ModernUI.Presentation.Displayable)OpcaoProcura).DisplayName = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Utilizadores_Indice_OpcaoProcura");
            ((FirstFloor.ModernUI.Presentation.Displayable)OpcaoNovo).DisplayName = Syvelin.Model.Resources.TranslationResourceManager.Instance.GetString("View_Utilizadores_Indice_OpcaoNovo");
        }
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e) {
        }
        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
        }
        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e) {
            // Permission 1 is checked each time the page is shown. Without it, the nearest parent
            // ModernFrame gets a new Source, which replaces this page.
            if (!ContextoAplicacao.Instance.TemPermissao((Syvelin.Model.PermissaoEnum)1)) {
                FirstFloor.ModernUI.Windows.Controls.ModernFrame frame = Syvelin.Desktop.View.Helpers.DependencyObjectExtensions.TryFindParent<FirstFloor.ModernUI.Windows.Controls.ModernFrame>(this);
                frame.Source = new System.Uri("/View/SemPermissoes.xaml", System.UriKind.Relative);
            }
        }
        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e) {
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows;
using FirstFloor.ModernUI.Presentation;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Desktop.View.Comum;

namespace Syvelin.Desktop
{
    /// <summary>
    /// Main window. It opens on the login page; the menu (View_Menu_* keys) is shown once a user
    /// is logged in and is rebuilt when the user or the language changes.
    /// </summary>
    public partial class Shell : ModernWindow
    {
        public const string PaginaLogin = "/View/Login.xaml";

        public Shell()
        {
            InitializeComponent();
            ContextoAplicacao.Instance.PropertyChanged += Contexto_PropertyChanged;
            Closed += (s, e) => ContextoAplicacao.Instance.PropertyChanged -= Contexto_PropertyChanged;
            ConstroiMenu();
        }

        private void Contexto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Deferred, so the menu is not rebuilt while one of its links is being followed.
            if (e.PropertyName == "Utilizador" || e.PropertyName == "Lingua")
                Dispatcher.BeginInvoke(new Action(ConstroiMenu));
        }

        /// <summary>
        /// On every page change: a user whose session was taken over elsewhere (PerdeuLogin) is
        /// put out and sent to the login page.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property != ContentSourceProperty)
                return;

            var contexto = ContextoAplicacao.Instance;
            if (contexto.Utilizador != null && UtilizadorDataAccess.PerdeuLogin(contexto.Utilizador))
            {
                contexto.ForcarSaidaAplicacao = true;
                contexto.Utilizador = null;
                Dispatcher.BeginInvoke(new Action(() => ContentSource = new Uri(PaginaLogin, UriKind.Relative)));
            }
        }

        /// <summary>
        /// Without a user only the login link is offered; the pages themselves send a user without
        /// permission to SemPermissoes.
        /// </summary>
        private void ConstroiMenu()
        {
            MenuLinkGroups.Clear();
            TitleLinks.Clear();

            var utilizador = ContextoAplicacao.Instance.Utilizador;
            if (utilizador != null)
                TitleLinks.Add(NovoLink(Texto("View_Menu_Titulo"), "/View/Administracao/Utilizadores/Conta.xaml"));
            TitleLinks.Add(NovoLink(Texto("View_Menu_Titulo_OpcaoLogin"), PaginaLogin));

            if (utilizador == null)
                return;

            MenuLinkGroups.Add(NovoGrupo("View_Menu_Inicio",
                NovoLink(Texto("View_Menu_Inicio_OpcaoInicio"), "/View/PaginaInicial.xaml")));
            MenuLinkGroups.Add(NovoGrupo("View_Menu_DD",
                NovoLink(Texto("View_Menu_DD_OpcaoCredoras"), "/View/DebitosDirectos/EntidadesCredoras/Indice.xaml"),
                NovoLink(Texto("View_Menu_DD_OpcaoMandatos"), "/View/DebitosDirectos/Mandatos/Indice.xaml"),
                NovoLink(Texto("View_Menu_DD_OpcaoMovimentos"), "/View/DebitosDirectos/Movimentos/Indice.xaml"),
                NovoLink(Texto("View_Menu_DD_OpcaoBd"), "/View/DebitosDirectos/Interfaces/Indice.xaml")));
            MenuLinkGroups.Add(NovoGrupo("View_Menu_TR",
                NovoLink(Texto("View_Menu_TR_OpcaoOrdenantes"), "/View/Transferencias/EntidadesOrdenantes/Indice.xaml"),
                NovoLink(Texto("View_Menu_TR_OpcaoBeneficiarios"), "/View/Transferencias/Beneficiarios/Indice.xaml"),
                NovoLink(Texto("View_Menu_TR_OpcaoTransferencias"), "/View/Transferencias/Movimentos/Indice.xaml"),
                NovoLink(Texto("View_Menu_TR_OpcaoSalarios"), "/View/Transferencias/Movimentos/IndiceSalarios.xaml"),
                NovoLink(Texto("View_Menu_TR_Bd"), "/View/Transferencias/Interfaces/Indice.xaml")));
            MenuLinkGroups.Add(NovoGrupo("View_Menu_Admin",
                NovoLink(Texto("View_Menu_Admin_OpcaoUtilizadores"), "/View/Administracao/Utilizadores/Indice.xaml"),
                NovoLink(Texto("View_Menu_Admin_OpcaoTipologias"), "/View/Administracao/Tipologias/Indice.xaml")));
            MenuLinkGroups.Add(NovoGrupo("View_Menu_Definicoes",
                NovoLink(Texto("View_Menu_Definicoes_OpcaoSelecBanco"), "/View/Administracao/SeleccaoBanco.xaml")));
        }

        private static LinkGroup NovoGrupo(string chave, params Link[] links)
        {
            var grupo = new LinkGroup { DisplayName = Texto(chave), GroupKey = chave };
            foreach (var link in links)
                grupo.Links.Add(link);
            return grupo;
        }

        private static Link NovoLink(string texto, string pagina)
        {
            return new Link { DisplayName = texto, Source = new Uri(pagina, UriKind.Relative) };
        }

        private static string Texto(string chave)
        {
            return TranslationManager.Instance.Translate(chave);
        }
    }
}

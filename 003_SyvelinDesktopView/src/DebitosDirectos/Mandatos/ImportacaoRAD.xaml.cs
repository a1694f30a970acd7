using System.Windows;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Importação de um ficheiro RAD de mandatos para a entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoRAD : PaginaImportacao
    {
        public ImportacaoRAD()
            : base(new ImportacaoViewModel<FicheiroRAD, EntidadeCredora>(), "View_Filtro_ImpRAD", PermissaoEnum.Consulta)
        {
            Contexto = () => ContextoAplicacao.Instance.EntidadeCredora;
            InitializeComponent();
        }

        /// <summary>
        /// A bank that does not take RAD files gets the page disabled, with the reason.
        /// </summary>
        public override void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);

            var banco = ContextoAplicacao.Instance.Banco;
            IsEnabled = banco == null || banco.FicheiroRAD;
            if (!IsEnabled)
                ModernDialog.ShowMessage(TranslationResourceManager.Instance.GetString("View_DD_ImpRAD_IndisponivelDetalhe"),
                    TranslationResourceManager.Instance.GetString("View_DD_ImpRAD_IndisponivelTitulo"), MessageBoxButton.OK);
        }
    }
}

using System;
using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Business.Ficheiros.Transferencias;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Interfaces
{
    /// <summary>
    /// Imports a filled beneficiaries template (the file ExportarTemplate writes) into the working
    /// ordering entity.
    /// </summary>
    public partial class ImportacaoTemplate : PaginaImportacao
    {
        public ImportacaoTemplate()
            : base(new ImportacaoViewModel<FicheiroBeneficiarios, Ordenante>(), "View_Filtro_FicheirosBeneficiarios", PermissaoEnum.Gestor)
        {
            Contexto = ObterOrdenante;
            ExtensaoFicheiro = ".csv";
            InitializeComponent();
        }

        /// <summary>
        /// Without a working ordering entity the bank's default is taken, else one is asked for.
        /// </summary>
        private object ObterOrdenante()
        {
            var indice = new Movimentos.IndiceViewModel { NavegarEscolhaContexto = NavegarEscolhaContexto };
            indice.IniciarNavegacao();
            return ContextoAplicacao.Instance.Ordenante;
        }

        private void NavegarEscolhaContexto()
        {
            var janela = this.TryFindParent<ModernWindow>();
            janela.ContentSource = new Uri("/View/Transferencias/EntidadesOrdenantes/AlterarContexto.xaml", UriKind.Relative);
        }
    }
}

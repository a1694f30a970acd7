/*
 * Page for the Categorias2TC lookup table. It opens under the TransferenciasDocumentos permission,
 * and its grid dg is bound to a Categorias2TCViewModel.
 */
using Syvelin.Model;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Categorias2TC.xaml
    /// </summary>
    public partial class Categorias2TC : PaginaTipologia
    {
        public Categorias2TC()
            : base(PermissaoEnum.TransferenciasDocumentos)
        {
            InitializeComponent();
            Ligar(new Categorias2TCViewModel(), dg);
        }
    }
}

/*
 * Page for the Categorias2DD lookup table. It opens under the Consultar permission, and its grid
 * dg is bound to a Categorias2DDViewModel.
 */
using Syvelin.Model;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    /// <summary>
    /// Interaction logic for Categorias2DD.xaml
    /// </summary>
    public partial class Categorias2DD : PaginaTipologia
    {
        public Categorias2DD()
            : base(PermissaoEnum.Consultar)
        {
            InitializeComponent();
            Ligar(new Categorias2DDViewModel(), dg);
        }
    }
}

namespace Syvelin.Desktop.View.DebitosDirectos.EntidadesCredoras
{
    /// <summary>
    /// Form of a creditor entity, shared by Novo and Editar; it binds to the page's DetalheViewModel.
    /// </summary>
    public partial class Detalhe : BaseUserControl
    {
        public Detalhe()
        {
            InitializeComponent();
        }
    }
}

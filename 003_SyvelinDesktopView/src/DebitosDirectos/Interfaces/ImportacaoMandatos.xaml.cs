using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    /// Importação de mandatos (ficheiro no modelo exportado) para a entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoMandatos : PaginaImportacao
    {
        public ImportacaoMandatos()
            : base(new ImportacaoViewModel<FicheiroMandatos, EntidadeCredora>(), "View_Filtro_FicheirosMandatos", PermissaoEnum.Consulta)
        {
            Contexto = () => ContextoAplicacao.Instance.EntidadeCredora;
            InitializeComponent();
        }
    }
}

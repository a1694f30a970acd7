using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Importação de um ficheiro C19 de mandatos para a entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoC19 : PaginaImportacao
    {
        public ImportacaoC19()
            : base(new ImportacaoViewModel<FicheiroC19, EntidadeCredora>(), "View_Filtro_FicheirosC19", PermissaoEnum.Consulta)
        {
            Contexto = () => ContextoAplicacao.Instance.EntidadeCredora;
            InitializeComponent();
        }
    }
}

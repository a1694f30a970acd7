using Syvelin.Business.Ficheiros.DebitosDirectos;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    /// <summary>
    /// Importação de um ficheiro de retorno de cobranças (pain.002) da entidade credora em contexto.
    /// </summary>
    public partial class ImportacaoRetorno : PaginaImportacao
    {
        public ImportacaoRetorno()
            : base(new ImportacaoViewModel<RetornoCobrancas, EntidadeCredora> { PrefixoTraducao = "View_DD_ImpRetorno_" },
                   "View_Filtro_FicheirosXml", PermissaoEnum.DD_002)
        {
            Contexto = () => ContextoAplicacao.Instance.EntidadeCredora;
            InitializeComponent();
        }
    }
}

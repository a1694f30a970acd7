using Syvelin.Business.Ficheiros.Transferencias;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Desktop.View.Comum.Interfaces;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Imports a return file (pain.002) of the transfers and salaries of the working ordering
    /// entity.
    /// </summary>
    public partial class ImportacaoRetorno : PaginaImportacao
    {
        public ImportacaoRetorno()
            : base(new ImportacaoViewModel<RetornoTransferencias, Ordenante> { PrefixoTraducao = "View_TR_ImpRetorno_" },
                   "View_Filtro_FicheirosXml", PermissaoEnum.Transferencias, PermissaoEnum.Salarios)
        {
            Contexto = () => ContextoAplicacao.Instance.Ordenante;
            ExtensaoFicheiro = ".xml";
            InitializeComponent();
        }
    }
}

/*
 * Reuses RelatorioFicheiroLotesDataModel unchanged as a view-layer class with only a parameterless
 * constructor.
 */
using Syvelin.Business.Relatorios.DataModel;

namespace Syvelin.Desktop.View.Comum.Relatorios
{
    public class RelatorioFicheiroLotes : RelatorioFicheiroLotesDataModel
    {
        public RelatorioFicheiroLotes()
        {
        }
    }
}

/*
 * Exposes the business report-file summary data model to the desktop views.
 */
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Comum.Relatorios {
    public class RelatorioFicheiroResumo : RelatorioFicheiroResumoDataModel {
    }
}

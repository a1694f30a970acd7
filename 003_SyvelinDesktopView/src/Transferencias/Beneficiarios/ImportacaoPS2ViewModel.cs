using Syvelin.Business.Ficheiros.Transferencias;
using Syvelin.Desktop.View.Commum.Interfaces;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Desktop.View.Transferencias.Beneficiarios
{
    /// <summary>
    /// Imports a PS2 file into the beneficiaries of the working ordering entity.
    /// </summary>
    class ImportacaoPS2ViewModel : ImportacaoViewModel<FicheiroPS2, Ordenante>
    {
        public ImportacaoPS2ViewModel()
        {
            PrefixoTraducao = "View_TC_ImpPS2_";
        }

        /// <summary>
        /// The file is read for the ordering entity in context when the page is shown.
        /// </summary>
        public override void Inicializar()
        {
            ObjectoContexto = ContextoAplicacao.Instance.Ordenante;
            base.Inicializar();
        }
    }
}

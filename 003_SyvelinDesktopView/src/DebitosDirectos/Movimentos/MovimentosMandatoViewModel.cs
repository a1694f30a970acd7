/*
 * Movement query view model tied to one Mandato. ObtemDados reads it from the "DDMandato" bag
 * entry, sets IncluirFiltroMandatos false, then runs the inherited Inicializar.
 */
using Syvelin.Model;

namespace Syvelin.Desktop.View.DebitosDirectos.Movimentos
{
    class MovimentosMandatoViewModel : MovimentosConsultaViewModel
    {
        #region Construtor

        public MovimentosMandatoViewModel()
        {
        }

        #endregion Fim Construtor

        #region Métodos

        internal void ObtemDados()
        {
            FiltroMandato = ApplicationBag.Instance.GetBag<Mandato>("DDMandato");
            IncluirFiltroMandatos = false;
            Inicializar();
        }

        #endregion Fim Métodos
    }
}

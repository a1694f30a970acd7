/*
 * Makes sure a current ordering party exists before movements are shown. It keeps one already in
 * the context, otherwise loads the default for the current bank, and if there is none asks the
 * view to open the context choice.
 */
using System;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    internal class IndiceViewModel : AbstractViewModel
    {
        public Action NavegarEscolhaContexto;

        #region Construtor
        public IndiceViewModel()
        {
        }
        #endregion

        #region Métodos
        public void IniciarNavegacao()
        {
            if (ContextoAplicacao.Instance.Ordenante != null)
                return;

            var ordenante = Syvelin.Business.Transferencias.DataAccess.OrdenanteDataAccess.ObtemOmissao(ContextoAplicacao.Instance.Banco);
            if (ordenante != null)
            {
                // Setting this raises PropertyChanged on the shared context.
                ContextoAplicacao.Instance.Ordenante = ordenante;
            }
            else if (NavegarEscolhaContexto != null)
                NavegarEscolhaContexto();
        }
        #endregion
    }
}

using System;
using Syvelin.Business.DebitosDirectos.DataAccess;

namespace Syvelin.Desktop.View.DebitosDirectos.Mandatos
{
    /// <summary>
    /// Index of the direct-debit pages: they all work on the creditor entity in context.
    /// </summary>
    internal class IndiceViewModel : AbstractViewModel
    {
        public Action NavegarEscolhaContexto;

        /// <summary>
        /// Keeps a creditor entity that is already set. Otherwise it takes the bank's default one;
        /// with no default, it asks the user to choose one, if a handler is assigned.
        /// </summary>
        public void IniciarNavegacao()
        {
            if (ContextoAplicacao.Instance.EntidadeCredora != null)
                return;

            var entidade = EntidadeCredoraDataAccess.ObtemOmissao(ContextoAplicacao.Instance.Banco);
            if (entidade != null)
            {
                ContextoAplicacao.Instance.EntidadeCredora = entidade;
            }
            else if (NavegarEscolhaContexto != null)
                NavegarEscolhaContexto();
        }
    }
}

/*
 * Derives from MovimentosConsultaViewModel. Its constructor and internal ObtemDados method have
 * empty bodies, so any behaviour it has comes from the base class.
 */
using System.ComponentModel.DataAnnotations;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    internal class MovimentosBeneficiarioViewModel : MovimentosConsultaViewModel
    {
        public MovimentosBeneficiarioViewModel()
        {
            
        }

        internal void ObtemDados()
        {

        }
    }
}

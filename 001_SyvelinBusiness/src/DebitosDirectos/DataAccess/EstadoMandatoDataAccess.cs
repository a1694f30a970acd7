/*
 * Reads mandate states from the shared SyvelinDb.Instance context. One query returns every row and
 * the other returns only rows whose code matches Cancelado, Encerrado or Inactivado in
 * EstadosDoMandato. Both return the results as new lists.
 */
using System.Collections.Generic;
using Syvelin.Utilities.Validacao;
using System.Linq;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class EstadoMandatoDataAccess
    {
        public static List<EstadoMandato> ObterTodos()
        {
            return (from e in SyvelinDb.Instance.EstadosMandato
                    select e).ToList<EstadoMandato>();
        }

        /// <summary>
        /// Método para obter os tipos de estado de mandato inactivos
        /// </summary>
        public static List<EstadoMandato> ObterInactivos()
        {
            // The enum members are cast to int to compare them with CodigoEstadoMandato. Treating
            // another state as inactive needs another clause here.
            return (from eM in SyvelinDb.Instance.EstadosMandato
                    where eM.CodigoEstadoMandato == (int)EstadosDoMandato.Cancelado ||
                    eM.CodigoEstadoMandato == (int)EstadosDoMandato.Encerrado ||
                    eM.CodigoEstadoMandato == (int)EstadosDoMandato.Inactivado
                    select eM).ToList<EstadoMandato>();
        }
    }
}

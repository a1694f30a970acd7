/*
 * Serves mandate search results page by page through IItemsProvider, for one creditor entity and a
 * set of filters fixed at construction. The total comes from MandatoDataAccess.ObterTotal once and
 * is then cached. Each page request reruns MandatoDataAccess.Obter with the same filters plus a
 * start index and count. Insert and remove do nothing.
 */
using System.Collections.Generic;
using Syvelin.Business.Comum;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.DebitosDirectos.DataAccess
{
    public class MandatoDataProvider : IItemsProvider<MandatoPesquisaDataModel>
    {
        /// <summary>
        /// Cached row count: null until the first FetchCount, then never refreshed, so data changed
        /// after that point is not reflected in the count.
        /// </summary>
        int? total;
        private EntidadeCredora ent;
        private string filtroNrMandato;
        private string filtroIban;
        private Categoria1DD filtroCategoria1;
        private Categoria2DD filtroCategoria2;
        private EstadoMandato filtroEstadoMandato;

        public MandatoDataProvider(EntidadeCredora ent, string filtroNrMandato, string filtroIban, Categoria1DD filtroCategoria1,
            Categoria2DD filtroCategoria2, EstadoMandato filtroEstadoMandato )
        {
            this.ent = ent;
            this.filtroNrMandato = filtroNrMandato;
            this.filtroIban = filtroIban;
            this.filtroCategoria1 = filtroCategoria1;
            this.filtroCategoria2 = filtroCategoria2;
            this.filtroEstadoMandato = filtroEstadoMandato;
        }

        public int FetchCount()
        {
            if (!total.HasValue)
            {
                total = MandatoDataAccess.ObterTotal(ent, filtroNrMandato, filtroIban, filtroCategoria1,
                    filtroCategoria2, filtroEstadoMandato);
            }
            return total.Value;
        }


        public IList<MandatoPesquisaDataModel> FetchRange(int startIndex, int count, out int overallCount)
        {
            // Reports the cached total with every page, so callers get the same overall count no
            // matter how many pages they request.
            overallCount = FetchCount();
            // Only startIndex and count vary between calls; the filters match those used for the
            // total, so each page is taken from the rows that total counted.
            return MandatoDataAccess.Obter(ent, filtroNrMandato, filtroIban, filtroCategoria1,
                    filtroCategoria2, filtroEstadoMandato, false, startIndex, count);
        }


        public void InsertItem()
        {
            // not supported
        }

        public void RemoveItem()
        {
            // not supported
        }
    }
}

/*
 * Serves one ordering party's beneficiary search, filtered by name, IBAN, two categories and
 * country, as paged results through IItemsProvider. The filters are fixed in the constructor. The
 * total is fetched from BeneficiarioDataAccess once and cached, and every page request reuses it
 * alongside a row query with the same filters.
 */
using Syvelin.Model.TransferenciasCredito;
using System.Collections.Generic;
using Syvelin.Business.Transferencias.DataModel;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public class BeneficiarioDataProvider : Syvelin.Business.Comum.IItemsProvider<BeneficiarioPesquisaDataModel>
    {
        /// <summary>
        /// Stays null until the first FetchCount call and is never reset, so later data changes
        /// don't alter this instance's reported total.
        /// </summary>
        private int? total = null;

        private Syvelin.Model.TransferenciasCredito.Ordenante ent;

        private string filtroIban;
        private string filtroNome;
        private Syvelin.Model.TransferenciasCredito.Categoria1TC filtroCategoria1;
        private Syvelin.Model.TransferenciasCredito.Categoria2TC filtroCategoria2;
        private Syvelin.Model.Pais filtroPais;

        public BeneficiarioDataProvider(Syvelin.Model.TransferenciasCredito.Ordenante ent, string filtroNome, string filtroIban, Syvelin.Model.TransferenciasCredito.Categoria1TC filtroCategoria1, Syvelin.Model.TransferenciasCredito.Categoria2TC filtroCategoria2, Syvelin.Model.Pais filtroPais)
        {
            this.ent = ent;
            this.filtroIban = filtroIban;
            this.filtroNome = filtroNome;
            this.filtroCategoria1 = filtroCategoria1;
            this.filtroCategoria2 = filtroCategoria2;
            this.filtroPais = filtroPais;
        }

        public int FetchCount()
        {
            if (!total.HasValue)
            {
                total = BeneficiarioDataAccess.ObterTotal(this.ent, this.filtroNome, this.filtroIban, this.filtroCategoria1, this.filtroCategoria2, this.filtroPais);
            }
            return total.Value;
        }

        public IList<BeneficiarioPesquisaDataModel> FetchRange(int startIndex, int count, out int overallCount)
        {
            // Runs the count query on first use; overallCount is the cached total, not the size of
            // the returned page.
            overallCount = FetchCount();
            return BeneficiarioDataAccess.Obter(this.ent, this.filtroNome, this.filtroIban, this.filtroCategoria1, this.filtroCategoria2, this.filtroPais, startIndex, count);
        }

        public void InsertItem()
        {
            
        }

        public void RemoveItem()
        {
            
        }
    }
}

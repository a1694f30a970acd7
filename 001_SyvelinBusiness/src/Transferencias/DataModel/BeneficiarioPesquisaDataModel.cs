/*
 * Flattens a Beneficiario into a row of plain strings and amounts for search lists, and makes rows
 * compare equal by Id alone.
 */
using System;
using Syvelin.Model.TransferenciasCredito;

namespace Syvelin.Business.Transferencias.DataModel
{
    /// <summary>
    /// Linha da pesquisa de beneficiários (listas paginadas e criação de movimentos).
    /// </summary>
    public class BeneficiarioPesquisaDataModel
    {
        public int Id { get; set; }
        public string IBANCliente { get; set; }
        public string Nome { get; set; }
        public string Pais { get; set; }
        public string BICBanco { get; set; }
        public string Categoria1 { get; set; }
        public string Categoria2 { get; set; }
        public string Moeda { get; set; }
        public string Referencia { get; set; }
        public decimal? MontanteTransferencia { get; set; }
        public decimal? MontanteVencimento { get; set; }
        public decimal? MontanteaLaCard { get; set; }
        public bool ALaCard { get; set; }

        /// <summary>
        /// Constrói a linha de pesquisa a partir do beneficiário, com os mesmos campos da pesquisa.
        /// </summary>
        public static BeneficiarioPesquisaDataModel Obter(Beneficiario b)
        {
            // b must not be null, since b.Id is read first. A missing Pais gives a null Pais code,
            // but a missing Categoria1, Categoria2 or Moeda gives "" rather than null, so those
            // three columns read as empty text when the relation is absent.
            return new BeneficiarioPesquisaDataModel
            {
                Id = b.Id,
                IBANCliente = b.IBAN,
                Nome = b.Nome,
                Pais = b.Pais == null ? null : b.Pais.Codigo,
                BICBanco = b.BICBanco,
                Categoria1 = (b.Categoria1 == null) ? "" : b.Categoria1.Descricao,
                Categoria2 = (b.Categoria2 == null) ? "" : b.Categoria2.Descricao,
                Moeda = (b.Moeda == null) ? "" : b.Moeda.IDDV,
                Referencia = b.Referencia,
                MontanteTransferencia = b.MontanteTransferencia,
                MontanteVencimento = b.MontanteVencimento,
                MontanteaLaCard = b.MontanteaLaCard,
                ALaCard = b.aLaCard
            };
        }

        /// <summary>
        /// Rows are equal only by Id: two rows with Id 7 but different Nome or amounts count as one
        /// in a HashSet or Distinct. Null or any object that is not this type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BeneficiarioPesquisaDataModel))
                return false;
            return ((BeneficiarioPesquisaDataModel)obj).Id == this.Id;
        }

        /// <summary>
        /// Hashes the same Id that Equals compares, so equal rows land in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}

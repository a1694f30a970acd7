/*
 * Holds one mandate's fields as settable properties, and compares and hashes instances by Id
 * alone.
 */
using System;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class MandatoPesquisaDataModel
    {
        public int Id { get; set; }
        public string NumeroMandato { get; set; }
        public string TipoMovimentoMandato { get; set; }
        public string TipoMovimentoMandatoCodigo { get; set; }
        public string IBANDevedor { get; set; }
        public string NomeCliente { get; set; }
        public string Morada { get; set; }
        public string BICBancoDevedor { get; set; }
        public string EstadoMandato { get; set; }
        public decimal? MontanteLimite { get; set; }
        public decimal? MontanteProxCobranca { get; set; }
        public DateTime? DataLimiteUtilizacao { get; set; }
        public int? EstadoMandatoId { get; set; }
         /// <summary>
         /// Two instances are equal when their Id values match, even if every other property
         /// differs; null, or any object that is not this type or a subclass of it, returns false.
         /// </summary>
         public override bool Equals(object obj)
        {
            if (!(obj is MandatoPesquisaDataModel))
                return false;
            return ((MandatoPesquisaDataModel)obj).Id == this.Id;
        }

        /// <summary>
        /// Hashing Id alone matches Equals. Changing Id after the object is added to a HashSet or
        /// Dictionary leaves it filed under its old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}

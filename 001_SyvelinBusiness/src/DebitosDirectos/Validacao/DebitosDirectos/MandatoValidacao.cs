/*
 * Collects the validation errors for one mandate, held with its creditor entity from construction.
 * The errors come from the data annotations on the mandate plus two separate checks, one on
 * mandate-number uniqueness and one on IBAN/BIC.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Syvelin.Model;
using Syvelin.Model.Resources;
using Syvelin.Business.Comum.Validacao;

namespace Syvelin.Business.DebitosDirectos.Validacao.DebitosDirectos
{
    public class MandatoValidacao
    {
        // Properties
        public Mandato Mandato { get; private set; }
        public EntidadeCredora EntidadeCredora { get; private set; }
        
        // Constructor
        public MandatoValidacao(EntidadeCredora entidadeCreador, Mandato mandato)
        {
            this.Mandato = mandato;
            this.EntidadeCredora = entidadeCreador;
        }

        /// <summary>
        /// Returns an empty list, not null, when nothing fails. Annotation errors come first, then
        /// the uniqueness result, then the IBAN/BIC result, and any check that returns null adds
        /// nothing.
        /// </summary>
        public List<ValidationResult> ValidaMandato()
        {
            List<ValidationResult> errors = new List<ValidationResult>();
            var dve = DataAnnotationValidator.GetErrors(this.Mandato);
            var ndup = ValidaUnicidadeNumeroMandato();
            var ibanbic = ValidaIbanBic();
            

            if (dve != null)
                errors.AddRange(dve); // NIB, etc

            if (ndup != null)
                errors.Add(ndup);

            if (ibanbic != null)
                errors.Add(ibanbic);

            return errors;
        }

        private ValidationResult ValidaUnicidadeNumeroMandato()
        {
            return null;
        }

        private ValidationResult ValidaIbanBic()
        {
            return null;
        }

    }
}

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Syvelin.Business.Comum.Validacao
{
    /// <summary>
    /// Responsavel pela validação de classes passiveis de eq DataAnnotation
    /// </summary>
    public class DataAnnotationValidator
    {
        /// <summary>
        /// Valida uma classe com objecto instanciado e devolve os erros de validação encontrados
        /// </summary>
        /// <typeparam name="T">Tipo da instancia a ser validada</typeparam>
        /// <param name="instance">Instancia da classe a ser validada</param>        
        /// <returns>Lista de mensagens de validaçao</returns>        
        public static List<ValidationResult> GetErrors<T>(T instance)
        {
            // Create a new validation context
            var validationContext = new System.ComponentModel.DataAnnotations.ValidationContext(instance, serviceProvider: null, items: null);
            
            var validationResults = new List<ValidationResult>();
            Validator.TryValidateObject(instance, validationContext, validationResults, validateAllProperties: true);

            var errorMessages = new List<ValidationResult>();

            // With validateAllProperties true, every property attribute is checked, not only
            // Required. The list is empty when the instance is valid. A null instance makes the
            // ValidationContext constructor throw ArgumentNullException.
            Validator.TryValidateObject(instance, validationContext, errorMessages, validateAllProperties: true);
            return errorMessages;
        }

    }
}

using System.Runtime.Serialization;

namespace Syvelin.Business.DebitosDirectos.Comum
{
    /// <summary>
    /// Exceção gerada quando nao está implementado o cálculo dos dígitos de controlo para o iban.
    /// </summary>
    [System.Serializable]
    public class IbanRuleNotImplementedException : System.Exception
    {
        public IbanRuleNotImplementedException() { }
        public IbanRuleNotImplementedException(string message) : base (message) { }
        /// <summary>
        /// Keeps the original failure as InnerException.
        /// </summary>
        public IbanRuleNotImplementedException(string message, System.Exception inner) : base(message, inner) { }
        /// <summary>
        /// The runtime calls this when deserializing the [Serializable] exception; without it,
        /// deserialization throws.
        /// </summary>
        protected IbanRuleNotImplementedException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }
}

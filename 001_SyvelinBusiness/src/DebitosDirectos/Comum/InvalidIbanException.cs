using System.Runtime.Serialization;

namespace Syvelin.Business.DebitosDirectos.Comum
{
    /// <summary>
    /// Exceção gerada quando o iban não tem o formato definido para o seu país.
    /// </summary>
    [System.Serializable]
    public class InvalidIbanException : System.Exception
    {
        public InvalidIbanException() { }
        public InvalidIbanException(string message) : base(message) { }
        public InvalidIbanException(string message, System.Exception inner) : base(message, inner) { }
        protected InvalidIbanException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }
    }
}

namespace Syvelin.Model.Migrations
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One row of the embedded seed Seeds/Swifts.json.
    /// </summary>
    [DataContract]
    public class SwiftImport
    {
        [DataMember]
        public string CodigoBanco { get; set; }

        [DataMember]
        public string Nome { get; set; }

        [DataMember]
        public string BIC { get; set; }

        [DataMember]
        public string CodigoPais { get; set; }
    }
}

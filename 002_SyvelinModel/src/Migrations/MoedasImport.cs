namespace Syvelin.Model.Migrations
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One row of the embedded seed Seeds/Moedas.json.
    /// </summary>
    [DataContract]
    public class MoedasImport
    {
        [DataMember]
        public string IDDV { get; set; }

        [DataMember]
        public string LDDV { get; set; }
    }
}

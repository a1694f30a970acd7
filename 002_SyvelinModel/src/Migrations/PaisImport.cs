/*
 * Data contract for one country row: a code, a description, an IBAN pattern string and three
 * boolean flags, all marked as serialized members.
 */
namespace Syvelin.Model.Migrations
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One row of the embedded seed Seeds/Paises.json.
    /// </summary>
    [DataContract]
    public class PaisImport
    {
        [DataMember]
        public string Codigo { get; set; }

        [DataMember]
        public string Descricao { get; set; }

        [DataMember]
        public string RegExIBAN { get; set; }

        /// <summary>
        /// These bool members deserialize as false when the field is absent.
        /// </summary>
        [DataMember]
        public bool ValidaNIB { get; set; }

        [DataMember]
        public bool ComSEPA { get; set; }

        [DataMember]
        public bool ComRegulamento { get; set; }
    }
}

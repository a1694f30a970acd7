/*
 * Maps a pain.002.001.03 payment status report onto classes that XmlSerializer can fill. Document
 * is the root, and the report under it splits into a group header, one status block for the
 * original message, and a repeated block for each original payment information with its
 * per-transaction statuses. Status reasons can appear at all three of those levels, each time as
 * an array of StatusReasonInformation8. Every type carries the pain.002 namespace, so elements in
 * any other namespace do not bind.
 */
namespace Syvelin.Model.Layout.pain_002_001_03 {
    using System.Xml.Serialization;

    // ISO 20022 CustomerPaymentStatusReportV03 (pain.002.001.03). Only the elements the return
    // imports read are declared; the serializer skips the others when reading.

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    [XmlRoot(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03", IsNullable=false)]
    public class Document {
        public CustomerPaymentStatusReportV03 CstmrPmtStsRpt { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class CustomerPaymentStatusReportV03 {
        public GroupHeader36 GrpHdr { get; set; }

        public OriginalGroupInformation20 OrgnlGrpInfAndSts { get; set; }

        /// <summary>
        /// Repeated OrgnlPmtInfAndSts elements bind straight into this array with no wrapper
        /// element. When none are present, the serializer leaves the array null.
        /// </summary>
        [XmlElement("OrgnlPmtInfAndSts")]
        public OriginalPaymentInformation1[] OrgnlPmtInfAndSts { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class GroupHeader36 {
        public string MsgId { get; set; }

        public System.DateTime CreDtTm { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class OriginalGroupInformation20 {
        public string OrgnlMsgId { get; set; }

        public string OrgnlMsgNmId { get; set; }

        [XmlElement("StsRsnInf")]
        public StatusReasonInformation8[] StsRsnInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class OriginalPaymentInformation1 {
        public string OrgnlPmtInfId { get; set; }

        [XmlElement("StsRsnInf")]
        public StatusReasonInformation8[] StsRsnInf { get; set; }

        [XmlElement("TxInfAndSts")]
        public PaymentTransactionInformation25[] TxInfAndSts { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class PaymentTransactionInformation25 {
        public string StsId { get; set; }

        public string OrgnlEndToEndId { get; set; }

        [XmlElement("StsRsnInf")]
        public StatusReasonInformation8[] StsRsnInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class StatusReasonInformation8 {
        public StatusReason6Choice Rsn { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03")]
    public class StatusReason6Choice {
        /// <summary>
        /// A reason is either a Cd or a Prtry element. The serializer puts its text in Item and
        /// records which one it found in ItemElementName, so Item alone cannot tell a code from a
        /// proprietary reason.
        /// </summary>
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType4 ItemElementName { get; set; }
    }

    /// <summary>
    /// IncludeInSchema=false keeps this helper enum out of generated schemas. Its members must
    /// match the element names Cd and Prtry listed on Item.
    /// </summary>
    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.002.001.03", IncludeInSchema=false)]
    public enum ItemChoiceType4 {
        Cd,
        Prtry,
    }
}

/*
 * Describes a pain.008.001.02 direct-debit initiation for XmlSerializer to write. A Document root
 * holds a group header and a repeated payment instruction block, and each block holds creditor
 * data, the collection date and a repeated transaction block with debtor, mandate and amount.
 * Optional value-type elements are paired with a ...Specified flag, and code-or-proprietary
 * choices with an ItemElementName enum; the serializer reads these, not the value, to decide what
 * to emit. Value types without such a flag are always written, using their default when never set.
 */
namespace Syvelin.Model.Layout.pain_008_001_02 {
    using System.Xml.Serialization;

    // ISO 20022 CustomerDirectDebitInitiationV02 (pain.008.001.02). Only the elements the
    // collection file writes are declared; members are declared in the schema's sequence order,
    // which is the order XmlSerializer writes them.

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    [XmlRoot(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", IsNullable=false)]
    public class Document {
        public CustomerDirectDebitInitiationV02 CstmrDrctDbtInitn { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class CustomerDirectDebitInitiationV02 {
        public GroupHeader39 GrpHdr { get; set; }

        /// <summary>
        /// Each PmtInf instance is written as a sibling PmtInf element directly under
        /// CstmrDrctDbtInitn. A null array writes none.
        /// </summary>
        [XmlElement("PmtInf")]
        public PaymentInstructionInformation4[] PmtInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GroupHeader39 {
        public string MsgId { get; set; }

        /// <summary>
        /// Written as xs:dateTime, keeping the time of day. By contrast, ReqdColltnDt and DtOfSgntr
        /// carry DataType date and lose the time.
        /// </summary>
        public System.DateTime CreDtTm { get; set; }

        /// <summary>
        /// NbOfTxs is text, so the caller formats the transaction count itself, for example "3". A
        /// null here omits the element.
        /// </summary>
        public string NbOfTxs { get; set; }

        public decimal CtrlSum { get; set; }

        /// <summary>
        /// CtrlSum is written only while this is true. Left false, the group header carries no
        /// control sum even if CtrlSum holds a value.
        /// </summary>
        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }

        public PartyIdentification32 InitgPty { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PartyIdentification32 {
        public string Nm { get; set; }

        public PostalAddress6 PstlAdr { get; set; }

        public Party6Choice Id { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PostalAddress6 {
        public string Ctry { get; set; }

        [XmlElement("AdrLine")]
        public string[] AdrLine { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class Party6Choice {
        /// <summary>
        /// Mapped only to PrvtId, so any party Id written through this type comes out as PrvtId,
        /// then Othr, then Id.
        /// </summary>
        [XmlElement("PrvtId")]
        public PersonIdentification5 Item { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PersonIdentification5 {
        [XmlElement("Othr")]
        public GenericPersonIdentification1[] Othr { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericPersonIdentification1 {
        public string Id { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentInstructionInformation4 {
        public string PmtInfId { get; set; }

        /// <summary>
        /// DD is the only and default member of this enum, so every instruction writes PmtMtd as
        /// DD.
        /// </summary>
        public PaymentMethod2Code PmtMtd { get; set; }

        public string NbOfTxs { get; set; }

        public decimal CtrlSum { get; set; }

        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }

        public PaymentTypeInformation20 PmtTpInf { get; set; }

        /// <summary>
        /// DataType date writes only the date part, in yyyy-MM-dd form. With no Specified flag,
        /// this element is always emitted.
        /// </summary>
        [XmlElement(DataType="date")]
        public System.DateTime ReqdColltnDt { get; set; }

        public PartyIdentification32 Cdtr { get; set; }

        public CashAccount16 CdtrAcct { get; set; }

        public BranchAndFinancialInstitutionIdentification4 CdtrAgt { get; set; }

        /// <summary>
        /// There is no Specified flag, so ChrgBr is always written, as DEBT (the first member) if
        /// never assigned. The same holds for ChrgBr on each transaction.
        /// </summary>
        public ChargeBearerType1Code ChrgBr { get; set; }

        public PartyIdentification32 CdtrSchmeId { get; set; }

        [XmlElement("DrctDbtTxInf")]
        public DirectDebitTransactionInformation9[] DrctDbtTxInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum PaymentMethod2Code {
        DD,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentTypeInformation20 {
        public ServiceLevel8Choice SvcLvl { get; set; }

        public LocalInstrument2Choice LclInstrm { get; set; }

        public SequenceType1Code SeqTp { get; set; }

        /// <summary>
        /// SeqTp is written only while SeqTpSpecified is true. Otherwise the element is omitted,
        /// even though SeqTp defaults to FRST.
        /// </summary>
        [XmlIgnore]
        public bool SeqTpSpecified { get; set; }

        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class ServiceLevel8Choice {
        /// <summary>
        /// Item holds the text, and ItemElementName says whether to write it as Cd or Prtry. Left
        /// at its default, the element comes out as Cd.
        /// </summary>
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType4 ItemElementName { get; set; }
    }

    /// <summary>
    /// This enum has the same name as the one in the pain.002 model, but it lives in its own C# and
    /// XML namespace, so the two do not clash.
    /// </summary>
    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", IncludeInSchema=false)]
    public enum ItemChoiceType4 {
        Cd,
        Prtry,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class LocalInstrument2Choice {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType5 ItemElementName { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", IncludeInSchema=false)]
    public enum ItemChoiceType5 {
        Cd,
        Prtry,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class CategoryPurpose1Choice {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType6 ItemElementName { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02", IncludeInSchema=false)]
    public enum ItemChoiceType6 {
        Cd,
        Prtry,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum SequenceType1Code {
        FRST,
        RCUR,
        FNAL,
        OOFF,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class CashAccount16 {
        public AccountIdentification4Choice Id { get; set; }

        public string Ccy { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class AccountIdentification4Choice {
        /// <summary>
        /// Only the IBAN branch of the account choice is mapped, so every account written through
        /// CashAccount16 carries an IBAN.
        /// </summary>
        [XmlElement("IBAN")]
        public string Item { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class BranchAndFinancialInstitutionIdentification4 {
        public FinancialInstitutionIdentification7 FinInstnId { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class FinancialInstitutionIdentification7 {
        /// <summary>
        /// BIC and Othr are both references, and a null one is omitted. An agent can therefore be
        /// written with either or both.
        /// </summary>
        public string BIC { get; set; }

        public GenericFinancialIdentification1 Othr { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class GenericFinancialIdentification1 {
        public string Id { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public enum ChargeBearerType1Code {
        DEBT,
        CRED,
        SHAR,
        SLEV,
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class DirectDebitTransactionInformation9 {
        public PaymentIdentification1 PmtId { get; set; }

        public ActiveOrHistoricCurrencyAndAmount InstdAmt { get; set; }

        public ChargeBearerType1Code ChrgBr { get; set; }

        public DirectDebitTransaction6 DrctDbtTx { get; set; }

        public BranchAndFinancialInstitutionIdentification4 DbtrAgt { get; set; }

        public PartyIdentification32 Dbtr { get; set; }

        public CashAccount16 DbtrAcct { get; set; }

        public RemittanceInformation5 RmtInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class PaymentIdentification1 {
        public string InstrId { get; set; }

        public string EndToEndId { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class ActiveOrHistoricCurrencyAndAmount {
        /// <summary>
        /// Ccy becomes an attribute and Value the element text: Ccy EUR with Value 12.50 gives an
        /// InstdAmt element with attribute Ccy=EUR and text 12.50. The decimal is written in
        /// invariant form, so the separator is always a point.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }

        [XmlText]
        public decimal Value { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class DirectDebitTransaction6 {
        public MandateRelatedInformation6 MndtRltdInf { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class MandateRelatedInformation6 {
        public string MndtId { get; set; }

        [XmlElement(DataType="date")]
        public System.DateTime DtOfSgntr { get; set; }

        /// <summary>
        /// DtOfSgntr and AmdmntInd each appear only when their Specified flag is true. AmdmntInd
        /// false with AmdmntIndSpecified true still writes the element with the value false.
        /// </summary>
        [XmlIgnore]
        public bool DtOfSgntrSpecified { get; set; }

        public bool AmdmntInd { get; set; }

        [XmlIgnore]
        public bool AmdmntIndSpecified { get; set; }

        /// <summary>
        /// Leaving AmdmntInfDtls null omits the block. Its OrgnlDbtrAcct and OrgnlDbtrAgt reuse the
        /// account and agent types of the transaction.
        /// </summary>
        public AmendmentInformationDetails6 AmdmntInfDtls { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class AmendmentInformationDetails6 {
        public CashAccount16 OrgnlDbtrAcct { get; set; }

        public BranchAndFinancialInstitutionIdentification4 OrgnlDbtrAgt { get; set; }
    }

    [XmlType(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.008.001.02")]
    public class RemittanceInformation5 {
        /// <summary>
        /// Each string in Ustrd becomes its own Ustrd element, kept in array order. A null array
        /// writes none.
        /// </summary>
        [XmlElement("Ustrd")]
        public string[] Ustrd { get; set; }
    }
}

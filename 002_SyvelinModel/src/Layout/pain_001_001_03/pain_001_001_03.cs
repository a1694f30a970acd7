namespace Syvelin.Model.Layout.pain_001_001_03 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CustomerCreditTransferInitiationV03 {
        
        private GroupHeader32 grpHdrField;
        
        private PaymentInstructionInformation3[] pmtInfField;
        
        public GroupHeader32 GrpHdr {
            get {
                return this.grpHdrField;
            }
            set {
                this.grpHdrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PmtInf")]
        public PaymentInstructionInformation3[] PmtInf {
            get {
                return this.pmtInfField;
            }
            set {
                this.pmtInfField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class GroupHeader32 {
        
        private string msgIdField;
        
        private System.DateTime creDtTmField;
        
        private Authorisation1Choice[] authstnField;
        
        private string nbOfTxsField;
        
        private decimal ctrlSumField;
        
        private bool ctrlSumFieldSpecified;
        
        private PartyIdentification32 initgPtyField;
        
        private BranchAndFinancialInstitutionIdentification4 fwdgAgtField;
        
        public string MsgId {
            get {
                return this.msgIdField;
            }
            set {
                this.msgIdField = value;
            }
        }
        
        public System.DateTime CreDtTm {
            get {
                return this.creDtTmField;
            }
            set {
                this.creDtTmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Authstn")]
        public Authorisation1Choice[] Authstn {
            get {
                return this.authstnField;
            }
            set {
                this.authstnField = value;
            }
        }
        
        public string NbOfTxs {
            get {
                return this.nbOfTxsField;
            }
            set {
                this.nbOfTxsField = value;
            }
        }
        
        public decimal CtrlSum {
            get {
                return this.ctrlSumField;
            }
            set {
                this.ctrlSumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CtrlSumSpecified {
            get {
                return this.ctrlSumFieldSpecified;
            }
            set {
                this.ctrlSumFieldSpecified = value;
            }
        }
        
        public PartyIdentification32 InitgPty {
            get {
                return this.initgPtyField;
            }
            set {
                this.initgPtyField = value;
            }
        }
        
        public BranchAndFinancialInstitutionIdentification4 FwdgAgt {
            get {
                return this.fwdgAgtField;
            }
            set {
                this.fwdgAgtField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class Authorisation1Choice {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("Cd", typeof(Authorisation1Code))]
        [System.Xml.Serialization.XmlElementAttribute("Prtry", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CreditorReferenceType1Choice {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("Cd", typeof(DocumentType3Code))]
        [System.Xml.Serialization.XmlElementAttribute("Prtry", typeof(string))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CreditorReferenceInformation2 {
        
        private CreditorReferenceType2 tpField;
        
        private string refField;
        
        public CreditorReferenceType2 Tp {
            get {
                return this.tpField;
            }
            set {
                this.tpField = value;
            }
        }
        
        public string Ref {
            get {
                return this.refField;
            }
            set {
                this.refField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class DocumentAdjustment1 {
        
        private ActiveOrHistoricCurrencyAndAmount amtField;
        
        private CreditDebitCode cdtDbtIndField;
        
        private bool cdtDbtIndFieldSpecified;
        
        private string rsnField;
        
        private string addtlInfField;
        
        public ActiveOrHistoricCurrencyAndAmount Amt {
            get {
                return this.amtField;
            }
            set {
                this.amtField = value;
            }
        }
        
        public CreditDebitCode CdtDbtInd {
            get {
                return this.cdtDbtIndField;
            }
            set {
                this.cdtDbtIndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CdtDbtIndSpecified {
            get {
                return this.cdtDbtIndFieldSpecified;
            }
            set {
                this.cdtDbtIndFieldSpecified = value;
            }
        }
        
        public string Rsn {
            get {
                return this.rsnField;
            }
            set {
                this.rsnField = value;
            }
        }
        
        public string AddtlInf {
            get {
                return this.addtlInfField;
            }
            set {
                this.addtlInfField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03", IsNullable=false)]
    public class Document {
        public CustomerCreditTransferInitiationV03 CstmrCdtTrfInitn { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum Authorisation1Code {
        AUTH,
        FDET,
        FSUM,
        ILEV,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum DocumentType3Code {
        RADM,
        RPIN,
        FXDR,
        DISP,
        PUOR,
        SCOR,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CreditorReferenceType2 {
        public CreditorReferenceType1Choice CdOrPrtry { get; set; }
        
        public string Issr { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum CreditDebitCode {
        CRDT,
        DBIT,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PaymentInstructionInformation3 {
        public string PmtInfId { get; set; }
        
        public PaymentMethod3Code PmtMtd { get; set; }
        
        public string NbOfTxs { get; set; }
        
        public decimal CtrlSum { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CtrlSumSpecified { get; set; }
        
        public PaymentTypeInformation19 PmtTpInf { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ReqdExctnDt { get; set; }
        
        public PartyIdentification32 Dbtr { get; set; }
        
        public CashAccount16 DbtrAcct { get; set; }
        
        public BranchAndFinancialInstitutionIdentification4 DbtrAgt { get; set; }
        
        public ChargeBearerType1Code ChrgBr { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("CdtTrfTxInf")]
        public CreditTransferTransactionInformation10[] CdtTrfTxInf { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum PaymentMethod3Code {
        CHK,
        TRF,
        TRA,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PaymentTypeInformation19 {
        public Priority2Code InstrPrty { get; set; }
        
        public ServiceLevel8Choice SvcLvl { get; set; }
        
        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum Priority2Code {
        HIGH,
        NORM,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class ServiceLevel8Choice {
        [System.Xml.Serialization.XmlElementAttribute("Cd", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Prtry", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType4 ItemElementName { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03", IncludeInSchema=false)]
    public enum ItemChoiceType4 {
        Cd,
        Prtry,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CategoryPurpose1Choice {
        [System.Xml.Serialization.XmlElementAttribute("Cd", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("Prtry", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item { get; set; }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType6 ItemElementName { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03", IncludeInSchema=false)]
    public enum ItemChoiceType6 {
        Cd,
        Prtry,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PartyIdentification32 {
        public string Nm { get; set; }
        
        public PostalAddress6 PstlAdr { get; set; }
        
        public Party6Choice Id { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PostalAddress6 {
        public string Ctry { get; set; }
        
        [System.Xml.Serialization.XmlElementAttribute("AdrLine")]
        public string[] AdrLine { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class Party6Choice {
        [System.Xml.Serialization.XmlElementAttribute("PrvtId")]
        public PersonIdentification5 Item { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PersonIdentification5 {
        [System.Xml.Serialization.XmlElementAttribute("Othr")]
        public GenericPersonIdentification1[] Othr { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class GenericPersonIdentification1 {
        public string Id { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CashAccount16 {
        public AccountIdentification4Choice Id { get; set; }
        
        public string Ccy { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class AccountIdentification4Choice {
        [System.Xml.Serialization.XmlElementAttribute("IBAN")]
        public string Item { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class BranchAndFinancialInstitutionIdentification4 {
        public FinancialInstitutionIdentification7 FinInstnId { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class FinancialInstitutionIdentification7 {
        public string BIC { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public enum ChargeBearerType1Code {
        DEBT,
        CRED,
        SHAR,
        SLEV,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class CreditTransferTransactionInformation10 {
        public PaymentIdentification1 PmtId { get; set; }
        
        public AmountType3Choice Amt { get; set; }
        
        public BranchAndFinancialInstitutionIdentification4 CdtrAgt { get; set; }
        
        public PartyIdentification32 Cdtr { get; set; }
        
        public CashAccount16 CdtrAcct { get; set; }
        
        public RemittanceInformation5 RmtInf { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class PaymentIdentification1 {
        public string InstrId { get; set; }
        
        public string EndToEndId { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class AmountType3Choice {
        [System.Xml.Serialization.XmlElementAttribute("InstdAmt")]
        public ActiveOrHistoricCurrencyAndAmount Item { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class ActiveOrHistoricCurrencyAndAmount {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ccy { get; set; }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value { get; set; }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:iso:std:iso:20022:tech:xsd:pain.001.001.03")]
    public class RemittanceInformation5 {
        [System.Xml.Serialization.XmlElementAttribute("Ustrd")]
        public string[] Ustrd { get; set; }
    }
}

/*
 * Builds a SEPA credit-transfer XML document (pain.001.001.03 types) for one transfer file read
 * from the database, writes it to a TextWriter, and records the send date. The constructor opens
 * one database context and loads lookup dictionaries for categories, currencies and countries,
 * plus one BIC, which the other methods reuse. CriaFicheiro reserves the file reference first.
 * OrganizaLotesBD then regroups the file's movements into new batches, GetLotes and GetMovimentos
 * build the payment blocks while totalling counts and amounts, and GetHeader puts those totals in
 * the group header. Every entity change is kept in the shared context until the single SaveChanges
 * at the end of CriaFicheiro.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using Syvelin.Model;
using Syvelin.Model.Layout.pain_001_001_03;

namespace Syvelin.Business.Ficheiros.Transferencias
{
    /// <summary>
    /// Each instance owns its own SyvelinDb context and its caches, so entities loaded through one
    /// instance are tracked and saved only by that instance.
    /// </summary>
    public class FicheiroTransferencias
    {
        /// <summary>
        /// Creation time truncated to whole seconds, captured once in the constructor and used as
        /// the header creation date-time; the header therefore shows when the object was built, not
        /// when the file was written.
        /// </summary>
        private DateTime nowNoMilliseconds;
        /// <summary>
        /// Shared context: reads, new batches, reference updates and the deletion of the original
        /// batch all go through it and are committed together in CriaFicheiro.
        /// </summary>
        private SyvelinDb db;
        
        /// <summary>
        /// Dictionaries users to check whether a category already exists in database.
        /// These improves the performance of this class (see constructor).
        /// </summary>
        private Dictionary<int, CategoriaMovimento> categoriaMovimentoCache;
        /// <summary>
        /// Currencies by Id; their IDDV value is written as the currency code for debtor accounts
        /// and amounts.
        /// </summary>
        private Dictionary<int, Model.TransferenciasCredito.Moeda> moedaCache;
        /// <summary>
        /// Countries by Id; their Codigo is written as the country of debtor and creditor
        /// addresses.
        /// </summary>
        private Dictionary<int, Pais> paisCache;
        /// <summary>
        /// BIC of the bank with code "0007" in the country with code "PT"; it replaces the
        /// beneficiary's bank BIC for movements whose category code is "ACRD".
        /// </summary>
        private string BICaLaCard;

        // Constructor
        public FicheiroTransferencias()
        {
            // Rebuilding the date from its parts drops the milliseconds, so the serialized
            // creation time has no fractional seconds.
            nowNoMilliseconds = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                                             DateTime.Now.Day, DateTime.Now.Hour,
                                             DateTime.Now.Minute, DateTime.Now.Second);

            db = new SyvelinDb();

            // Making dictionaries (see declaration above)
            categoriaMovimentoCache = db.CategoriaMotivoCobrancas.ToDictionary(c => c.Id);
            // ToDictionary loads every row once; later lookups by Id do not query the database and
            // throw KeyNotFoundException for an Id not present when the constructor ran.
            moedaCache = db.Moedas.ToDictionary(c => c.Id);
            paisCache = db.Paises.ToDictionary(p => p.Id);

            // Single throws unless exactly one country has code "PT".
            var PaisId = db.Paises.Single(p => p.Codigo == "PT").Id;

            BICaLaCard = db.Swifts.Where(s => s.PaisId == PaisId && 
                                              s.CodigoBanco == "0007").SingleOrDefault().BIC;
        }

        /// <summary>
        /// Generates transfer file (sepa)
        /// </summary>
        public bool CriaFicheiro(TextWriter writer, int idficheiro)
        {
            // Writing Transfer document
            var ficheiroTR = db.FicheirosTC.Include("Lotes.Movimentos.Beneficiario").First(f => f.Id == idficheiro);
            // Filled only when the file has movements; otherwise nothing is written to the writer.
            var document = new Model.Layout.pain_001_001_03.Document();

            // OrganizaLotesBD calls Single on the batches and replaces that one batch, so any
            // other count is rejected here before anything changes.
            if (ficheiroTR.Lotes.Count != 1)
                throw new Exception(Model.Resources.TranslationResourceManager.Instance.GetString("Business_FicheiroTransferencias_Lotes_QtdInvalida"));

            var ordenante = ficheiroTR.Ordenante;
            // Must run before OrganizaLotesBD: with consulta false it advances the sequence and
            // stores the reference on the file, and each new batch reference is built from that
            // stored value.
            string PmtInfId = ReferenciaFicheiro(ficheiroTR, false);

            if (OrganizaLotesBD(ficheiroTR))
            {
                document.CstmrCdtTrfInitn = new CustomerCreditTransferInitiationV03();
                // Both totals come back through GetLotes' out parameters, so GetLotes has to run
                // before GetHeader, which writes them into the group header.
                int totalMovimentosFicheiroTR;
                decimal montanteTotalMovimentosFicheiroTR;
                document.CstmrCdtTrfInitn.PmtInf = GetLotes(ficheiroTR, PmtInfId, out totalMovimentosFicheiroTR, out montanteTotalMovimentosFicheiroTR);
                document.CstmrCdtTrfInitn.GrpHdr = GetHeader(ordenante, PmtInfId, totalMovimentosFicheiroTR, montanteTotalMovimentosFicheiroTR);
                // On a serialization failure the method returns before SaveChanges, so the
                // advanced sequence, the new batches, the movement references and the send date
                // are not committed by this context.
                if (!FicheiroTransferencias.Write(document, writer))
                    return false;
            }

            // Also reached when the file has no movements: nothing is serialized, yet the send
            // date and the reserved reference are still saved.
            ficheiroTR.DataEnvio = DateTime.Now;
            db.SaveChanges();
            return true;
        }


        /// <summary>
        /// Splits the file's single batch into batches whose movements all share urgency, category,
        /// posting date and currency, returning false when there are no movements. Sorting by those
        /// keys first means each key combination forms one contiguous run, so one pass that opens a
        /// new batch whenever a key changes is enough. For example, movements (normal, cat A, day
        /// D, EUR), (normal, A, D, EUR), (urgent, A, D, EUR) give batch 1 with two movements and
        /// batch 2 with one.
        /// </summary>
        private bool OrganizaLotesBD(Model.TransferenciasCredito.FicheiroTC ficheiro)
        {
            // Single throws unless there is exactly one batch, which CriaFicheiro has already
            // checked.
            var ficheiroInicial = ficheiro.Lotes.Single();

            // Lista de todos os movimentos existentes no ficheiro
            var movimentosRec = from lotes in ficheiro.Lotes
                                from movimentos in lotes.Movimentos
                                select new
                                {
                                    lotes,
                                    movimentos
                                };


            // Lista de todos os movimentos existentes no ficheiro
            // Ordenados por caracteristicas
            var movimentosOrg = movimentosRec.OrderBy(a => a.movimentos.ServicoUrgencia).
                                              ThenBy(a => a.movimentos.CategoriaMotivoCobranca.CodigoCategoriaMovimento).
                                              ThenBy(a => a.movimentos.DataLancamento).
                                              ThenBy(a => a.movimentos.Moeda.IDDV).
                                              Select(a => a.movimentos).ToList();

            // Existem movimentos no ficheiro?
            if (movimentosOrg.Count == 0)
                return false;

            // Criar um novo lote em funçao dos novos critérios
            bool? servico_urgencia = null;
            // The change trackers start as null, so the first movement always differs from them
            // and opens batch 1.
            int? id_categoria_motivo = null;
            DateTime? data_lancamento = null;
            int? id_moeda = null;
            int qtd_LOTES = 0;

            // Replaced on the first movement, so this initial instance is never added to the
            // context.
            Model.TransferenciasCredito.LoteTC loteFinal = new Model.TransferenciasCredito.LoteTC();
            foreach (var movimento in movimentosOrg)
            {
                // Comparison uses the Ids and the urgency flag, while the sort above uses the
                // category code and the currency IDDV.
                if (servico_urgencia != movimento.ServicoUrgencia ||
                    id_categoria_motivo != movimento.CategoriaMotivoCobrancaId ||
                    data_lancamento != movimento.DataLancamento ||
                    id_moeda != movimento.MoedaId)
                {
                    servico_urgencia = movimento.ServicoUrgencia;
                    id_categoria_motivo = movimento.CategoriaMotivoCobrancaId;
                    data_lancamento = movimento.DataLancamento;
                    id_moeda = movimento.MoedaId;
                    // Batch numbers start at 1 and increase by one for each new key combination,
                    // in sorted order.
                    qtd_LOTES++;

                    loteFinal = new Model.TransferenciasCredito.LoteTC();
                    loteFinal.CodigoRetorno = null;
                    loteFinal.Ficheiro = ficheiro;
                    loteFinal.NumeroLote = qtd_LOTES;
                    loteFinal.Urgente = movimento.ServicoUrgencia;
                    // The file reference plus the batch number padded to three digits; batch 2
                    // appends "002". From batch 1000 on the suffix grows to four digits.
                    loteFinal.ReferenciaLote = string.Format("{0}{1}", ficheiro.ReferenciaFicheiro, qtd_LOTES.ToString().PadLeft(3, '0'));
                    loteFinal.DataLancamento = data_lancamento;
                    if (id_categoria_motivo != null)
                        loteFinal.CategoriaMovimento = categoriaMovimentoCache[id_categoria_motivo.Value];
                    if (id_moeda != null)
                        loteFinal.Moeda = moedaCache[id_moeda.Value];

                    // The new batch is added to the context so it is inserted on the next
                    // SaveChanges.
                    db.LotesTC.Add(loteFinal);
                }

                // Each movement is moved off the original batch and onto the new one, on both
                // sides of the relationship.
                movimento.LoteTC = loteFinal;
                loteFinal.Movimentos.Add(movimento);
            }

            // The original batch is only marked deleted here; the deletion happens together with
            // the inserts when CriaFicheiro saves.
            db.Entry(ficheiroInicial).State = System.Data.Entity.EntityState.Deleted;

            return true;
        }


        /// <summary>
        /// Public entry point that returns the next file reference without reserving it. It builds
        /// a separate instance with its own context and never saves, so the sequence does not
        /// advance.
        /// </summary>
        public static string ReferenciaFicheiro(Model.TransferenciasCredito.FicheiroTC ficheiro)
        {
            FicheiroTransferencias ficheiroTransferencias = new FicheiroTransferencias();
            return ficheiroTransferencias.ReferenciaFicheiro(ficheiro, true);
        }


        /// <summary>
        /// This method returns a unrepeatable string to be viewn as reference
        /// </summary>
        private string ReferenciaFicheiro(Model.TransferenciasCredito.FicheiroTC ficheiro, bool consulta)
        {
            // Reference layout is 14 characters of the ordering client's IBAN taken from index 10,
            // then the current date as yyyyMMdd, then the next sequence number padded to at least
            // three digits. With a stored sequence of 4 the suffix is "005". An IBAN shorter than
            // 24 characters makes Substring throw.
            string ficheiroReferencia = string.Empty;
            // One control row with code "TRANSFERENCIAS" holds the counter for every transfer
            // file; SingleOrDefault throws if more than one such row exists.
            FicheiroControlo ficheiroControlo = db.FicheirosControlo.SingleOrDefault(r => r.CodigoFicheiro == "TRANSFERENCIAS");
            Model.TransferenciasCredito.Ordenante ordenante = ficheiro.Ordenante;
            
            // Ũ necessária a criação de uma nova sequencia
            if (ficheiroControlo == null)
            {
                // When no control row exists, one is created with sequence 0, so the first
                // reference ends in "001". It is persisted only if the owning context is saved.
                ficheiroControlo = new FicheiroControlo();
                ficheiroControlo.CodigoFicheiro = "TRANSFERENCIAS";
                ficheiroControlo.Sequencia = 0;
                ficheiroControlo.DataRecepcao = DateTime.Now.Date;
                db.FicheirosControlo.Add(ficheiroControlo);
            }

            // The date part uses the current time, not nowNoMilliseconds, so the reference date
            // and the header creation time are read at different moments.
            ficheiroReferencia = string.Format("{0}{1:yyyyMMdd}{2:000}", ordenante.IBANCliente.Substring(10, 14), DateTime.Now, (ficheiroControlo.Sequencia + 1));

            // não é uma consulta
            if (!consulta)
            {
                // Actualizar a ultima sequŒncia
                ficheiroControlo.Sequencia = ficheiroControlo.Sequencia + 1;
                // With consulta false the counter moves to the number just used, the reference is
                // stored on the file and the file is flagged as generated; all of this persists
                // only when the context is saved.
                ficheiroControlo.DataRecepcao = DateTime.Now.Date;
                ficheiro.ReferenciaFicheiro = ficheiroReferencia;
                ficheiro.Gerado = true;
            }

            return ficheiroReferencia;
        }



        /// <summary>
        /// Retorna os filhos de informações de pagamento (NÒO ACUMULA) validado pelo EXAX
        /// </summary>
        private PaymentInstructionInformation3[] GetLotes(Model.TransferenciasCredito.FicheiroTC ficheiro, string msgID, out int totalMovimentosFicheiro, out decimal montanteTotalMovimentosFicheiro)
        {
            // The file totals start at zero and add each batch's count and amount, giving the
            // values GetHeader places in the group header.
            totalMovimentosFicheiro = 0;
            montanteTotalMovimentosFicheiro = 0M;

            int totalMovimentosLote = 0;
            decimal montanteTotalMovimentosLote = 0M;

            // Lotes do ficheiro (sepa)
            List<Model.TransferenciasCredito.LoteTC> listLote = ficheiro.Lotes.ToList();
            Model.TransferenciasCredito.Ordenante ordenante = ficheiro.Ordenante;
            // One payment block per batch, in the order the batches are listed.
            var paymentInstructionInformation3 = new PaymentInstructionInformation3[listLote.Count];

            for (int lote = 0; lote < listLote.Count; lote++)
            {
                // Reset per batch; GetMovimentos overwrites these through its out parameters
                // anyway.
                totalMovimentosLote = 0;
                montanteTotalMovimentosLote = 0M;

                // Values shared by a batch (category, posting date) are read from its first
                // movement, which is valid only because OrganizaLotesBD grouped movements on those
                // keys; a batch with no movements makes First throw.
                var loteTR = listLote[lote];

                // Retirar os elementos comuns entre os movimentos do mesmo lote
                var movimentoTransf = loteTR.Movimentos.First();

                // The batch reference becomes the payment information id and is the prefix of
                // every end-to-end id inside it.
                var paymentInformation3 = new PaymentInstructionInformation3();
                /*Payment Information*/
                paymentInformation3.PmtInfId = loteTR.ReferenciaLote;                                                                                   // Payment Information Identification (PaymentIdentification1) <PmtInfId>
                // Category code "ACRD" is written as a proprietary category purpose, any other
                // code as a standard code, and a movement with no category gets a standard code
                // with an empty value.
                paymentInformation3.PmtMtd = PaymentMethod3Code.TRF;                                                                                    // Payment Method (PaymentMethod3Code) <PmtMtd>
                paymentInformation3.PmtTpInf = new PaymentTypeInformation19()
                {
                    SvcLvl = new ServiceLevel8Choice() { ItemElementName = ItemChoiceType4.Cd, Item = "SEPA" },                                         // Service Level (ServiceLevel8Choice) <SvcLvl><Cd>
                    InstrPrty = loteTR.Urgente ? Priority2Code.HIGH : Priority2Code.NORM,                                                              // Instruction Priority (Priority2Code) <InstrPrty>
                    CtgyPurp = new CategoryPurpose1Choice(){
                        ItemElementName = movimentoTransf.CategoriaMotivoCobrancaId != null ? 
                                          ((categoriaMovimentoCache[movimentoTransf.CategoriaMotivoCobrancaId.Value].CodigoCategoriaMovimento == "ACRD") ? ItemChoiceType6.Prtry : ItemChoiceType6.Cd) 
                                          :  ItemChoiceType6.Cd,
                        Item = movimentoTransf.CategoriaMotivoCobrancaId != null ? categoriaMovimentoCache[movimentoTransf.CategoriaMotivoCobrancaId.Value].CodigoCategoriaMovimento : string.Empty
                    }                                                                                                                                   // Category Purpose (CategoryPurpose1Choice) <CtgyPurp><Cd>
                };
                /*Body*/
                paymentInformation3.ReqdExctnDt = movimentoTransf.DataLancamento.Value;                                                                 // Requested Execution Date (ISODate) <ReqdExctnDt>
                // Only non-empty address lines are written, so the debtor address has zero, one or
                // two lines.
                var moradasOrdenante = new List<string>();
                if (!string.IsNullOrEmpty(ordenante.Morada1))
                    moradasOrdenante.Add(ordenante.Morada1);
                if (!string.IsNullOrEmpty(ordenante.Morada2))
                    moradasOrdenante.Add(ordenante.Morada2);
                // The debtor's country comes from paisCache; a null PaisId on the ordering client
                // throws at .Value.
                paymentInformation3.Dbtr = new PartyIdentification32()                                                                                  // Debtor (PartyIdentification32) <Dbtr>
                {
                    Nm = ordenante.Nome,
                    PstlAdr = new PostalAddress6()
                    {
                        Ctry = paisCache[ordenante.PaisId.Value].Codigo,
                        AdrLine = moradasOrdenante.ToArray()
                    }
                }; 
                // The debtor account currency is the ordering client's currency, not the batch
                // currency.
                paymentInformation3.DbtrAcct = new CashAccount16()                                                                                      // Debtor Account (CashAccount16) <DbtrAcct><Id><IBAN>
                {                                                                                                                                       // Debtor Account (CashAccount16) <DbtrAcct><Ccy>
                    Id = new AccountIdentification4Choice() { Item = ordenante.IBANCliente },
                    Ccy = moedaCache[ordenante.MoedaId.Value].IDDV 
                }; 
                // The debtor agent is the ordering client's own bank BIC.
                paymentInformation3.DbtrAgt = new BranchAndFinancialInstitutionIdentification4()                                                        // Debtor Agent (BranchAndFinancialInstitutionIdentification4) <DbtrAgt><FinInstnId><BIC>
                {                                                                                                                                       
                    FinInstnId = new FinancialInstitutionIdentification7()
                    {
                        BIC = ordenante.BICBanco
                    }
                };
                // SLEV charge bearer is set the same way for every batch.
                paymentInformation3.ChrgBr = ChargeBearerType1Code.SLEV;                                                                                // Charge Bearer (ChargeBearerType1Code) <ChrgBr>

                // GetMovimentos declares its outs as amount then count, the reverse of GetLotes,
                // so the argument order here matters.
                paymentInformation3.CdtTrfTxInf = GetMovimentos(loteTR.Movimentos.ToList(),
                                                                paymentInformation3.PmtInfId, out montanteTotalMovimentosLote, out totalMovimentosLote);




                // The count is serialized as a string, as the schema type requires.
                paymentInformation3.NbOfTxs = totalMovimentosLote.ToString();
                paymentInformation3.CtrlSum = montanteTotalMovimentosLote;
                // With CtrlSumSpecified set, XmlSerializer emits the CtrlSum element; without it
                // the element would be omitted.
                paymentInformation3.CtrlSumSpecified = true;

                paymentInstructionInformation3[lote] = paymentInformation3;

                // Adds this batch to the file totals used in the group header.
                totalMovimentosFicheiro = totalMovimentosFicheiro + totalMovimentosLote;
                montanteTotalMovimentosFicheiro = montanteTotalMovimentosFicheiro + montanteTotalMovimentosLote;
            }

            return paymentInstructionInformation3;
        }

        /// <summary>
        /// Builds one transaction per movement in list order and returns the batch's amount total
        /// and movement count through the out parameters. It also writes each movement's end-to-end
        /// reference back to the entity, where it is saved with the rest of CriaFicheiro's changes.
        /// </summary>
        private CreditTransferTransactionInformation10[] GetMovimentos(List<Model.TransferenciasCredito.MovimentoTC> listMovimentos, string PmtInfId, out decimal montanteTotalMovimentosLote, out int totalMovimentosLote)
        {
            montanteTotalMovimentosLote = 0M;
            totalMovimentosLote = 0;
            // Array length equals the movement count, so slot mov matches movement mov.
            var CreditTransferTransactionInformation10 = new CreditTransferTransactionInformation10[listMovimentos.Count];

            for (int mov = 0; mov < listMovimentos.Count; mov++)
            {
                var creditTransferTransactionInformation10 = new CreditTransferTransactionInformation10();
                Model.TransferenciasCredito.MovimentoTC movimento = listMovimentos[mov];
                Model.TransferenciasCredito.Beneficiario beneficiario = movimento.Beneficiario;

                // Total and count include every movement, whatever its category.
                totalMovimentosLote = totalMovimentosLote + 1;
                montanteTotalMovimentosLote = montanteTotalMovimentosLote + movimento.Montante;

                // Batch reference plus a six-digit position starting at 1; the first movement
                // appends "000001".
                movimento.ReferenciaMovimento = string.Format("{0}{1:000000}", PmtInfId, (mov + 1));
                /*CrediTransferTransactionInformation*/
                creditTransferTransactionInformation10.PmtId = new PaymentIdentification1()                                                             // Payment Indentification (PaymentIdentification1) <PmtId><InstrId> 
                {                                                                                                                                       // Payment Indentification (PaymentIdentification1) <PmtId><EndtoEndId>
                    InstrId = movimento.ReferenciaUtilizador,
                    EndToEndId = movimento.ReferenciaMovimento
                };
                // Each transaction keeps its own currency from the cache; an unknown or null
                // MoedaId throws.
                creditTransferTransactionInformation10.Amt = new AmountType3Choice()                                                                    // Amount (AmounType3Choice) <Amt><InstdAmt> <-- Montante (TRANSFERENCIASC)
                {                                                                                                                                       // Amount (AmounType3Choice) <Amt><Ccy> <-- Moeda (TRANSFERENCIASC)
                    Item = new ActiveOrHistoricCurrencyAndAmount()  
                    {
                        Ccy = moedaCache[movimento.MoedaId.Value].IDDV,
                        Value = movimento.Montante
                    }
                }; 
                // For category "ACRD" the creditor bank is the BIC loaded in the constructor,
                // otherwise the beneficiary's bank BIC; the category navigation must be loaded and
                // non-null here.
                creditTransferTransactionInformation10.CdtrAgt = new BranchAndFinancialInstitutionIdentification4()                                     // Creditor Agent (BranchAndFinancialInstitutionIdentification4) <CdtrAgt><FinInstnId> <-- BIC (TRANSFERENCIASC)
                {
                    FinInstnId = new FinancialInstitutionIdentification7()
                    {
                        BIC = movimento.CategoriaMotivoCobranca.CodigoCategoriaMovimento == "ACRD" ? BICaLaCard : beneficiario.BICBanco 
                    }
                }; 
                // Creditor address lines follow the same rule as the debtor's: non-empty lines
                // only.
                var moradasBeneficiario = new List<string>();
                if (!string.IsNullOrEmpty(beneficiario.Morada1))
                    moradasBeneficiario.Add(beneficiario.Morada1);
                if (!string.IsNullOrEmpty(beneficiario.Morada2))
                    moradasBeneficiario.Add(beneficiario.Morada2);
                creditTransferTransactionInformation10.Cdtr = new PartyIdentification32()                                                               // Creditor (PartyIdentification32) <Cdr>
                {
                    Nm = beneficiario.Nome,
                    PstlAdr = new PostalAddress6()
                    {
                        Ctry = paisCache[beneficiario.PaisId.Value].Codigo,
                        AdrLine = moradasBeneficiario.ToArray()
                    }
                }; 
                // The "ACRD" rule also picks the account: the beneficiary's IBANaLaCard instead of
                // the regular IBAN.
                creditTransferTransactionInformation10.CdtrAcct = new CashAccount16()                                                                   // Cretidor Account (CashAccount16) <CdtrAcct><Id>
                {
                    Id = new AccountIdentification4Choice()
                    {
                        Item = movimento.CategoriaMotivoCobranca.CodigoCategoriaMovimento == "ACRD" ? beneficiario.IBANaLaCard : beneficiario.IBAN
                    }
                };

                // Remittance Information <RmtInf><Ustrd>
                if (!string.IsNullOrEmpty(movimento.InfAdicional))
                {
                    // Remittance information is added only when there is additional text, and the
                    // element is otherwise left null so no RmtInf is written.
                    creditTransferTransactionInformation10.RmtInf = new RemittanceInformation5()
                    {
                        Ustrd = new string[] { movimento.InfAdicional }
                    };
                }
                // Stored at index mov, keeping the same order as the movement references.
                CreditTransferTransactionInformation10[mov] = creditTransferTransactionInformation10;
            }

            return CreditTransferTransactionInformation10;
        }


        /// <summary>
        /// Group header for the whole file: the message id is the file reference, and the count and
        /// amount are the sums across all batches built by GetLotes.
        /// </summary>
        private GroupHeader32 GetHeader(Model.TransferenciasCredito.Ordenante ordenante, string msgId, int totalMovimentos, decimal montanteTotalMovimentos)
        {
            return new GroupHeader32()
            {
                MsgId = msgId,                                                                                          // Message ID (max 35 caracteres)
                CreDtTm = nowNoMilliseconds,                                                                            // Creation Date-Time
                NbOfTxs = totalMovimentos.ToString(),                                                                   // Number of transactions
                CtrlSum = montanteTotalMovimentos,
                CtrlSumSpecified = true,
                InitgPty = new PartyIdentification32()
                {
                    Nm = ordenante.Nome,
                    Id = new Party6Choice()
                    {
                        Item = new PersonIdentification5()
                        {
                            Othr = new GenericPersonIdentification1[]
                            {
                                new GenericPersonIdentification1() {
                                    // Initiating party identification is the fixed text "NOT
                                    // PROVIDED" paired with the ordering client's name.
                                    Id = "NOT PROVIDED"
                                }
                            }
                        }
                    }
                }
            };
        }


        /// <summary>
        /// Serializes the whole document to the writer and reports failure as false instead of
        /// letting the exception propagate.
        /// </summary>
        private static bool Write(Document document, TextWriter writer)
        {
            // A new XmlSerializer is built for the document's runtime type on every call.
            try
            {
                var serializer = new XmlSerializer(document.GetType());
                serializer.Serialize(writer, document);

                return true;
            }
            catch
            {
                // Any exception, including one thrown partway through serialization, lands here;
                // text already written stays in the writer.
                return false;
            }

        }

    }
}

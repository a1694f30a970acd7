/*
 * Builds a SEPA direct-debit collection file in the pain.008.001.02 XML layout from one stored
 * file record and its single incoming batch, and updates the database to match. CriaFicheiro
 * drives the steps in order: it works out each movement's collection sequence type, assigns the
 * file reference, regroups the movements into new batches, builds one payment block per batch and
 * the group header from their totals, serializes the result, then marks the file as sent. The
 * single SyvelinDb context is shared by every step, so all changes, including the reference
 * counter, are saved together by the final SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Model.Layout.pain_008_001_02;
using Syvelin.Model.Resources;
using System.IO;
using System.Xml.Serialization;
using LinqKit;
using Syvelin.Utilities;
using Syvelin.Business.Relatorios;


namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    public class FicheiroCobrancas
    {
        /// <summary>
        /// One context per instance; entities loaded here are tracked and changed in place, and
        /// nothing is persisted until CriaFicheiro calls SaveChanges.
        /// </summary>
        private SyvelinDb db = new SyvelinDb();

        /// <summary>
        /// Rebuilt from its date and time parts so the value has whole seconds only. It is taken
        /// when the instance is created, and GetHeader uses it as the message creation time.
        /// </summary>
        private DateTime now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);

        /// <summary>
        /// The writer receives the XML. The method returns true whenever no exception is thrown,
        /// even when no XML was written.
        /// </summary>
        public bool CriaFicheiro(TextWriter writer, int idficheiro)
        {
            // First throws if no file has this id. The includes load the mandate data that the
            // grouping and XML steps read.
            FicheiroDD ficheiro = db.FicheirosDD.Include("EntidadeCredora")
                                                .Include("Lotes.Movimentos.Mandato.UltimoMandatoVersao")
                                                .Include("Lotes.Movimentos.Mandato.TipoMovimentoMandato")
                                                .Where(f => f.Id == idficheiro)
                                                .First();

            var DocumentPain008 = new Document();

            if (ficheiro.Lotes.Count != 1)
            {
                throw new Exception(TranslationResourceManager.Instance.GetString("Business_FicheiroCobrancas_Lotes_QtdInvalida"));
            }

            EntidadeCredora ec = ficheiro.EntidadeCredora;

            // Must run before the batches are regrouped, because OrganizaLotesBD sorts and splits
            // the movements by the collection type set here.
            CalculoTipoMovimentoCobranca(ficheiro.Lotes.First().Movimentos.ToList());

            // The non-query call increments the counter and stores the reference on the file. This
            // must happen before OrganizaLotesBD, which builds each batch reference from
            // ficheiro.ReferenciaFicheiro.
            string numeroFicheiro = ReferenciaFicheiro(ficheiro, false);

            int Nbmovimentos;
            decimal totalMoney;

            // If there are no movements, nothing is written. The sequence increment and DataEnvio
            // below are still saved.
            if (OrganizaLotesBD(ficheiro))
            {
                DocumentPain008.CstmrDrctDbtInitn = new CustomerDirectDebitInitiationV02();
                // The batches are built first because the header needs their transaction count and
                // sum, which come back through the out parameters.
                DocumentPain008.CstmrDrctDbtInitn.PmtInf = GetLotes(ficheiro, numeroFicheiro, out Nbmovimentos, out totalMoney);
                DocumentPain008.CstmrDrctDbtInitn.GrpHdr = GetHeader(ec, numeroFicheiro, Nbmovimentos, totalMoney);
                Write(DocumentPain008, writer);
            }

            ficheiro.DataEnvio = DateTime.Now;

            db.SaveChanges();

            return true;
        }

        /// <summary>
        /// Read-only entry point. It uses a fresh instance and context, so the reference it returns
        /// is the one the next generated file would get, and the counter is left unchanged.
        /// </summary>
        public static string ReferenciaFicheiro(FicheiroDD ficheiro)
        {
            FicheiroCobrancas afc = new FicheiroCobrancas();
            return afc.ReferenciaFicheiro(ficheiro, true);
        }

        /// <summary>
        /// The reference is the first 10 characters of the creditor number, the service type code,
        /// today's date as yyyyMMdd and the counter plus one padded to three digits. For example,
        /// creditor number "AB12345678901", code "CORE" and Sequencia 4 give "AB12345678CORE" +
        /// date + "005". Substring throws if the creditor number is shorter than 10 characters.
        /// </summary>
        private string ReferenciaFicheiro(FicheiroDD ficheiro, bool consulta)
        {
            string referencia = string.Empty;

            // SingleOrDefault throws if more than one control row has this code.
            FicheiroControlo control = db.FicheirosControlo.SingleOrDefault(r => r.CodigoFicheiro == "COBRANCAS");
            EntidadeCredora ec = ficheiro.EntidadeCredora;
            
            // With no control row yet, one is created at sequence 0, so the first reference ends
            // in "001". The row is only inserted when the context is saved.
            if (control == null)
            {
                control = new FicheiroControlo();
                control.CodigoFicheiro = "COBRANCAS";
                control.Sequencia = 0;
                control.DataRecepcao = DateTime.Now.Date;
                db.FicheirosControlo.Add(control);
            }

            referencia = string.Format("{0}{1}{2:yyyyMMdd}{3:000}", ec.NumeroEntidadeCredora.Substring(0, 10), ec.TipoServico.CodigoTipoServico, DateTime.Now, control.Sequencia+1);

            if (!consulta)
            {
                control.Sequencia+=1;
                control.DataRecepcao = DateTime.Now.Date;
                ficheiro.ReferenciaFicheiro = referencia;
                ficheiro.Gerado = true;
            }

            return referencia;
        }

        /// <summary>
        /// Sets TipoMovimentoCobranca on each movement from its mandate's type and pending
        /// next-collection type. For an amended mandate it also compares the mandate with its
        /// previous version.
        /// </summary>
        private void CalculoTipoMovimentoCobranca(List<MovimentoDD> listaMovimentos)
        {
            // ToDictionary throws if two rows share a code or an id. The lookups below throw
            // KeyNotFoundException if FRST, OOFF or RCUR has no row.
            var dicCodigoTipoMovimentoCobranca = db.TiposMovimentoCobranca.ToDictionary(r => r.CodigoTipoMovimentoCobranca);
            var dicIdTipoMovimentoCobranca = db.TiposMovimentoCobranca.ToDictionary(r => r.Id);

            // Single throws unless exactly one mandate type has each code.
            int idTipoMovimentoMandatoRCUR = db.TiposMovimentoMandato.Single(t => t.CodigoTipoMovimentoMandato == "RCUR").Id;
            int idTipoMovimentoMandatoOOFF = db.TiposMovimentoMandato.Single(t => t.CodigoTipoMovimentoMandato == "OOFF").Id;


            foreach (MovimentoDD m in listaMovimentos)
            {
                Mandato mandato = m.Mandato;

                if (mandato.EmAlteracao == false)
                {
                    // A recurrent mandate with no pending type has not collected yet, so it gets
                    // FRST.
                    if (mandato.TipoMovimentoMandatoId == idTipoMovimentoMandatoRCUR && mandato.TipoMovimentoProximaCobrancaId == null)
                    {
                        m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["FRST"];
                    }
                    else if (mandato.TipoMovimentoMandatoId == idTipoMovimentoMandatoOOFF)
                    {
                        m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["OOFF"];
                    }
                    else
                    {
                        // In every other case the pending type is used as it is. .Value throws if
                        // the pending id is null here.
                        m.TipoMovimentoCobranca = dicIdTipoMovimentoCobranca[m.Mandato.TipoMovimentoProximaCobrancaId.Value];
                    }
                }
                else
                {
                    // The previous version is the one whose Sequencia is one below the mandate's.
                    // Single throws if that version is missing or duplicated.
                    int mandatoId = mandato.Id;
                    int sequencia = mandato.Sequencia - 1;

                    MandatoVersao mandatoVersao = db.MandatosVersao.Single(r => r.MandatoId == mandatoId
                                                                            && r.Sequencia == sequencia);

                    // A one-off mandate gives OOFF; otherwise a pending FRST or no pending type gives FRST
                    // and clears the amendment flag, while a pending RCUR is decided by the next
                    // check. Any other pending type while amended leaves the collection type
                    // unset, and sorting or Enum.Parse later fails on it.
                    if (mandato.TipoMovimentoMandatoId == idTipoMovimentoMandatoOOFF)
                    {
                        m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["OOFF"];
                    }
                    else if (mandato.TipoMovimentoProximaCobrancaId == dicCodigoTipoMovimentoCobranca["FRST"].Id || mandato.TipoMovimentoProximaCobrancaId == null)
                    {
                        mandato.EmAlteracao = false;

                        m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["FRST"];

                    }

                    // Passar de FRST a RCUR quando nao houver alterações ao mandato
                    
                    if (mandato.TipoMovimentoProximaCobrancaId == dicCodigoTipoMovimentoCobranca["RCUR"].Id)
                  {   
                        // With a pending RCUR, RCUR is kept only if the debtor BIC matches the
                        // previous version. A changed BIC restarts the sequence as FRST. This
                        // check runs after the branch above, so it decides the result for RCUR.
                        if (mandato.BICBancoDevedor == mandatoVersao.BICBancoDevedor)
                        {
                            m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["RCUR"];
                        }
                        else
                      {
                          m.TipoMovimentoCobranca = dicCodigoTipoMovimentoCobranca["FRST"];
                      }
                  }
                }
            }
        }

        /// <summary>
        /// Replaces the file's single batch with one new batch per distinct combination of
        /// collection date, collection type and mandate category, and moves each movement into its
        /// batch. Single throws unless there is exactly one batch. DataLancamento.Value throws on a
        /// movement without a date.
        /// </summary>
        private bool OrganizaLotesBD(FicheiroDD ficheiro)
        {
            LoteDD oldLote = ficheiro.Lotes.Single();

            // Ordenar por codigo do tipo de cobrança e codigo da categoria de motivo movimento
            var sortedMovimentos = ficheiro.Lotes.SelectMany(lotes => lotes.Movimentos, (lotes, movimentos) => new
                                                        {
                                                            lotes,
                                                            movimentos
                                                        })
                                  .OrderBy(a => a.movimentos.DataLancamento.Value.Date)
                                  .ThenBy(a => a.movimentos.TipoMovimentoCobranca.CodigoTipoMovimentoCobranca)
                                  .ThenBy(a => a.movimentos.Mandato.CategoriaMotivoCobranca == null ? string.Empty : a.movimentos.Mandato.CategoriaMotivoCobranca.CodigoCategoriaMovimento)
                                  .Select(a => a.movimentos)
                                  .ToList();

            // An empty batch produces no new batches, and the old batch is kept.
            if (sortedMovimentos.Count == 0)
            {
                return false;
            }

            DateTime? currDate = null;
            TipoMovimentoCobranca currTipoMovimentoCobranca = null;
            CategoriaMovimento currCategoriaMovimento = null;
            LoteDD currLote = new LoteDD();

            int loteCount = 0;

            foreach (MovimentoDD movimenosCobranca in sortedMovimentos)
            {
                // Type and category are compared by reference. This matches the sort keys because
                // the context returns one instance per row. Because the list is sorted by the same
                // keys, each combination appears as one run. For example, three movements on one
                // day, two FRST and one RCUR, give batches 1 (FRST) and 2 (RCUR), whose references
                // end in "001" and "002".
                if (!currDate.HasValue || 
                    currDate.Value != movimenosCobranca.DataLancamento.Value.Date ||
                    currTipoMovimentoCobranca != movimenosCobranca.TipoMovimentoCobranca ||
                    currCategoriaMovimento != movimenosCobranca.Mandato.CategoriaMotivoCobranca )
                {
                    loteCount++;
                    currDate = movimenosCobranca.DataLancamento.Value.Date;
                    currTipoMovimentoCobranca = movimenosCobranca.TipoMovimentoCobranca;
                    currCategoriaMovimento = movimenosCobranca.Mandato.CategoriaMotivoCobranca;

                    currLote = new LoteDD();
                    currLote.CodigoRetorno = null;
                    currLote.Ficheiro = ficheiro;
                    currLote.NumeroLote = loteCount;
                    currLote.ReferenciaLote = string.Format("{0}{1}", ficheiro.ReferenciaFicheiro, loteCount.ToString("000"));
                    currLote.DataLancamento = currDate;
                    currLote.CategoriaMotivoCobranca = currCategoriaMovimento;
                    currLote.TipoMovimentoCobranca = currTipoMovimentoCobranca;

                    // New batches are only added to the context here and get their keys on save.
                    db.LotesDD.Add(currLote);
                }

                movimenosCobranca.Lote = currLote;
            }

            // The original batch is deleted on save, after every movement has been pointed at a
            // new batch.
            db.Entry(oldLote).State = System.Data.Entity.EntityState.Deleted;

            return true;
        }

        /// <summary>
        /// Builds one PmtInf block per batch. The file-level count and sum are returned through the
        /// out parameters for the group header.
        /// </summary>
        private PaymentInstructionInformation4[] GetLotes(FicheiroDD ficheiro, string msgID, out int totalMovimentosFicheiro, out decimal montanteTotalMovimentosFicheiro)
        {
            totalMovimentosFicheiro = 0;
            montanteTotalMovimentosFicheiro = 0;

            int totalMovimentosLote = 0;
            decimal montanteTotalMovimentosLote = 0;
            List<LoteDD> loteList = ficheiro.Lotes.ToList();

            EntidadeCredora ec = ficheiro.EntidadeCredora;
            
            PaymentInstructionInformation4[] paymentList = new PaymentInstructionInformation4[loteList.Count];

            for (int i = 0; i < loteList.Count; i++)
            {
                totalMovimentosLote = 0;
                montanteTotalMovimentosLote = 0;

                // Sequence type, category purpose and collection date are taken from the first
                // movement. Grouping gives every movement in a batch the same values, and First
                // throws on a batch with no movements.
                MovimentoDD movimento = loteList[i].Movimentos.First();

                string CtgyPurp = string.Empty;

                if (movimento.Mandato.CategoriaMotivoCobranca != null )
                {
                    CtgyPurp = movimento.Mandato.CategoriaMotivoCobranca.CodigoCategoriaMovimento;
                }

                // Enum.Parse maps the collection type code to the SequenceType1Code member with
                // the same name and throws for a code with no such member. CtgyPurp and AdrLine
                // are omitted from the XML when empty.
                var paymentInstructionInformation4 = new PaymentInstructionInformation4
                {
                    PmtInfId = loteList[i].ReferenciaLote,
                    PmtMtd = PaymentMethod2Code.DD,
                    PmtTpInf = new PaymentTypeInformation20
                    {
                        SvcLvl = new ServiceLevel8Choice
                        {
                            ItemElementName = ItemChoiceType4.Cd,
                            Item = "SEPA"
                        },

                        LclInstrm = new LocalInstrument2Choice
                        {
                            ItemElementName = ItemChoiceType5.Cd,
                            Item = ec.TipoServico.CodigoTipoServico
                        },

                        CtgyPurp = string.IsNullOrEmpty(CtgyPurp) ? null : new CategoryPurpose1Choice
                        {
                            ItemElementName = ItemChoiceType6.Cd,
                            Item = CtgyPurp
                        },

                        SeqTp = (SequenceType1Code)Enum.Parse(typeof(SequenceType1Code), movimento.TipoMovimentoCobranca.CodigoTipoMovimentoCobranca),
                        SeqTpSpecified = true
                    },

                    ReqdColltnDt = loteList[i].Movimentos.First().DataLancamento.Value,
                    Cdtr = new PartyIdentification32
                    {
                        Nm = ec.NomeEntidade,

                        PstlAdr = new PostalAddress6
                        {
                            Ctry = ec.IBANCredor.Substring(0, 2),
							AdrLine = string.IsNullOrEmpty(ec.Morada) ? null : new[] { ec.Morada }
                        }
                    },

                    CdtrAcct = new CashAccount16
                    {
                        Id = new AccountIdentification4Choice() { Item = ec.IBANCredor },
                        Ccy = "EUR"
                    },

                    CdtrAgt = new BranchAndFinancialInstitutionIdentification4
                    {
                        FinInstnId = new FinancialInstitutionIdentification7 { BIC = ec.BICCredor }
                    },

                    ChrgBr = ChargeBearerType1Code.SLEV,

                    CdtrSchmeId = new PartyIdentification32
                    {
                        Id = new Party6Choice()
                        {
                            Item = new PersonIdentification5()
                            {
                                Othr = new[]
                                {
                                    new GenericPersonIdentification1
                                    {
                                        // The creditor scheme identifier is the first four
                                        // characters of the creditor number, then "ZZZ", then the
                                        // rest. For example, "AB12345678901" becomes
                                        // "AB12ZZZ345678901".
                                        Id = string.Format("{0}ZZZ{1}",ec.NumeroEntidadeCredora.Substring(0,4), ec.NumeroEntidadeCredora.Substring(4)),
                                    }
                                }
                            }
                        }
                    },

                    DrctDbtTxInf = GetMovimentos(loteList[i].Movimentos.ToList(), loteList[i].ReferenciaLote, out montanteTotalMovimentosLote, out totalMovimentosLote),

                    NbOfTxs = totalMovimentosLote.ToString(),
                    CtrlSum = montanteTotalMovimentosLote,
                    CtrlSumSpecified = true
                };

                // For example, batches of 10.00 + 5.50 and of 20.00 give a file total of 3
                // transactions and 35.50.
                montanteTotalMovimentosFicheiro += montanteTotalMovimentosLote;
                totalMovimentosFicheiro += totalMovimentosLote;

                paymentList[i] = paymentInstructionInformation4;
            }

            return paymentList;
        }

        /// <summary>
        /// The second out parameter receives the count for this batch only, despite its name. Each
        /// movement also gets its end-to-end reference and the mandate version it was sent under.
        /// </summary>
        private DirectDebitTransactionInformation9[] GetMovimentos(List<MovimentoDD> listMovimentos, string PmtInfId, out decimal montanteTotalMovimentosLote, out int totalMovimentosFicheiro)
        {
            montanteTotalMovimentosLote = 0;
            totalMovimentosFicheiro = 0;

            DirectDebitTransactionInformation9[] list = new DirectDebitTransactionInformation9[listMovimentos.Count];

            for (int i = 0; i < listMovimentos.Count; i++)
            {
                DirectDebitTransactionInformation9 ddti = new DirectDebitTransactionInformation9();

                MovimentoDD movimento = listMovimentos[i];
                Mandato mandato = movimento.Mandato;

                totalMovimentosFicheiro++;
                montanteTotalMovimentosLote += movimento.Montante;

                // The batch reference plus a six-digit position starting at 1, for example batch
                // "...001" followed by "000001" for the first movement.
                movimento.ReferenciaMovimento = string.Format("{0}{1}", PmtInfId, (i + 1).ToString("000000"));
                movimento.MandatoVersao = mandato.UltimoMandatoVersao;

                string BICBancoDevedor = string.Empty;
                string IBANNovoDevedor = string.Empty;

                // The amendment details describe what changed from the previous mandate version.
                // They are left out entirely when neither the account nor the bank changed.
                if (mandato.EmAlteracao)
                {
                    int mandatoId = mandato.Id;
                    int sequencia = mandato.Sequencia - 1;

                    MandatoVersao mandatoVersao = db.MandatosVersao.Single(r => r.MandatoId == mandatoId
                                                                            && r.Sequencia == sequencia);

                    if (mandato.IBANDevedor != mandatoVersao.IBANDevedor && mandato.BICBancoDevedor != mandatoVersao.BICBancoDevedor)
                    {
                        IBANNovoDevedor = string.Empty;
                    }

                    // Only the account changed, so the previous IBAN is reported as the original
                    // debtor account.
                    if (mandato.IBANDevedor != mandatoVersao.IBANDevedor && mandato.BICBancoDevedor == mandatoVersao.BICBancoDevedor)
                    {
                        IBANNovoDevedor = mandatoVersao.IBANDevedor;
                        BICBancoDevedor = string.Empty;
                    }

                    // When the bank changed, the original debtor agent is given the fixed
                    // identifier "SMNDA". If the IBAN also changed, this is the only amendment
                    // detail sent.
                    if (mandato.BICBancoDevedor != mandatoVersao.BICBancoDevedor)
                    {
                        BICBancoDevedor = "SMNDA";
                    }
                }

                ddti.PmtId = new PaymentIdentification1
                {
                    InstrId = movimento.ReferenciaUtilizador,
                    EndToEndId = movimento.ReferenciaMovimento
                };

                ddti.InstdAmt = new ActiveOrHistoricCurrencyAndAmount
                {
                    Ccy = "EUR",
                    Value = movimento.Montante
                };

                ddti.ChrgBr = ChargeBearerType1Code.SLEV;

                ddti.DrctDbtTx = new DirectDebitTransaction6
                {
                    MndtRltdInf = new MandateRelatedInformation6
                    {
                        MndtId = mandato.NumeroMandato,
                        DtOfSgntr = mandato.DataAssinatura,
                        DtOfSgntrSpecified = true,
                        AmdmntInd = mandato.EmAlteracao,
                        AmdmntIndSpecified = true,

                        AmdmntInfDtls = string.IsNullOrEmpty(IBANNovoDevedor) && string.IsNullOrEmpty(BICBancoDevedor) ? null : new AmendmentInformationDetails6
                        {
                            OrgnlDbtrAcct = string.IsNullOrEmpty(IBANNovoDevedor) ? null : new CashAccount16
                            {
                                Id = new AccountIdentification4Choice
                                {
                                    Item = IBANNovoDevedor
                                }
                            },

                            OrgnlDbtrAgt = string.IsNullOrEmpty(BICBancoDevedor) ? null :
                                new BranchAndFinancialInstitutionIdentification4
                                {
                                    FinInstnId = new FinancialInstitutionIdentification7
                                    {
                                        Othr = new GenericFinancialIdentification1
                                        {
                                            Id = BICBancoDevedor
                                        }
                                    }
                                }
                        }
                    }
                };

                ddti.DbtrAgt = new BranchAndFinancialInstitutionIdentification4
                {
                    FinInstnId = new FinancialInstitutionIdentification7
                    {
                        BIC = mandato.BICBancoDevedor
                    }
                };

                ddti.Dbtr = new PartyIdentification32
                {
                    Nm = mandato.NomeCliente,

                    PstlAdr = new PostalAddress6
                    {
                        Ctry = mandato.IBANDevedor.Substring(0, 2),
                        AdrLine = string.IsNullOrEmpty(mandato.Morada) ? null : new[] { mandato.Morada }
                    }
                };

                ddti.DbtrAcct = new CashAccount16
                {
                    Id = new AccountIdentification4Choice
                    {
                        Item = mandato.IBANDevedor
                    }
                };

                // Unstructured remittance text is added only when the movement carries additional
                // information.
                if (!string.IsNullOrEmpty(movimento.InfAdicional))
                {
                    ddti.RmtInf = new RemittanceInformation5
                    {
                        Ustrd = new string[] { movimento.InfAdicional }
                    };
                }

                list[i] = ddti;
            }

            return list;
        }

        /// <summary>
        /// msgId is the file reference. The count and sum are the totals gathered by GetLotes
        /// across all batches, so they match the sum of the batch-level NbOfTxs and CtrlSum.
        /// </summary>
        private GroupHeader39 GetHeader(EntidadeCredora entidadeCredora, string msgId, int totalMovimentos, decimal montanteTotalMovimentos)
        {
            var groupHeader39 = new GroupHeader39
            {
                MsgId = msgId,
                NbOfTxs = totalMovimentos.ToString(),
                CtrlSum = montanteTotalMovimentos,
                CtrlSumSpecified = true,
                CreDtTm = now,

                InitgPty = new PartyIdentification32
                {
                    Nm = entidadeCredora.NomeEntidade,

                    Id = new Party6Choice
                    {
                        Item = new PersonIdentification5
                        {
                            Othr = new[]
                        {
                            new GenericPersonIdentification1
                            {
                               
                                // Built with the same format as the creditor scheme identifier in
                                // each payment block.
                                Id = string.Format("{0}ZZZ{1}",entidadeCredora.NumeroEntidadeCredora.Substring(0,4), entidadeCredora.NumeroEntidadeCredora.Substring(4)),
                                
                            }
                        }
                        }
                    }
                }
            };
            return groupHeader39;
        }

        private static bool Write(Document document, TextWriter writer)
        {
            // A serialization error propagates, so CriaFicheiro stops before marking the file as sent.
            XmlSerializer s = new XmlSerializer(document.GetType());
            // The XML is written to the caller's writer. The writer is not flushed or closed here.
            s.Serialize(writer, document);
            return true;
        }
    }
}

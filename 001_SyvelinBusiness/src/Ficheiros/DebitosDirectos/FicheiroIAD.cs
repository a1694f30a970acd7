/*
 * Imports an IAD fixed-width file of direct-debit mandate updates for the creditor in Contexto
 * into the db context; persisting it takes a separate SaveChanges call. LoadFile parses header,
 * detail and trailer records with FileHelpers, and RecordType picks each line's layout from its
 * first character. It then checks the single header against the creditor, its bank's BIC, its
 * service type and the stored file sequence, and the single trailer against the detail count. If
 * no critical error was recorded, LoadDetais checks each detail record's codes through lookup
 * caches and, for valid ones, creates a mandate, updates it or updates one of its versions.
 * SaveChanges saves, links mandates to their newest version, and saves again.
 */
using System.ComponentModel;
using FileHelpers;
using System;
using Syvelin.Model;
using System.Data.Entity.Validation;
using Syvelin.Model.Layout.IAD;
using Syvelin.Business.DebitosDirectos.DataAccess;
using Syvelin.Model.Resources;
using System.Data.SqlClient;
using Syvelin.Utilities.Validacao;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using System.Collections.Generic;

namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    /// <summary>
    /// The creditor type argument is the type of Contexto, the creditor this import runs for; db,
    /// Contexto, Erros and ErroManager come from the base class.
    /// </summary>
    public class FicheiroIAD : AbstractImportacaoFicheiro<EntidadeCredora>
    {        
        /// <summary>
        /// Lookup tables keyed by code, filled at the start of LoadDetais and read only during it;
        /// update types and origins are limited to rows whose TipoFicheiro is IAD.
        /// </summary>
        private Dictionary<string, TipoAtualizacao> tipoAtualizacaoCache;
        private Dictionary<string, OrigemAtualizacao> origensAtualizacaoCache;
        private Dictionary<string, TipoMovimentoMandato> tipoMovimentoMandatoCache;
        private Dictionary<string, SituacaoAOSMandato> situacaoAOSMandatoCache;
        /// <summary>
        /// Mandate states keyed by CodigoEstadoMandato; GetEstadoMandato indexes it with the fixed
        /// codes 30, 40, 50, 70 and 80, and the indexer throws if one of them is missing from the
        /// table.
        /// </summary>
        private Dictionary<int, EstadoMandato> estadoMandatoCache;
        /// <summary>
        /// Starts as an untracked placeholder; ValidateHeader replaces it with the creditor's
        /// stored IAD control row, or a new one added to the context, and sets its sequence, which
        /// SaveChanges then persists.
        /// </summary>
        private FicheiroControlo ficheiroControlo;
        /// <summary>
        /// Helper whose IntTo methods turn the file's numeric date and date-time fields into
        /// DateTime values.
        /// </summary>
        private Comuns com;

        /// <summary>
        /// Raised with 0, 10 and 20 percent during parsing and validation, with 20 up to below 100
        /// for each detail in LoadDetais, and with 100 at the end; UserState is always null.
        /// </summary>
        public override event ProgressChangedEventHandler ProgressChanged;

        public FicheiroIAD() : base()
        {
            this.ficheiroControlo = new FicheiroControlo();
            this.com = new Comuns();
        }

        /// <summary>
        /// Returns true when no critical error was recorded, but nothing is stored until
        /// SaveChanges is called. A parse or I/O failure returns early, before any progress event.
        /// </summary>
        public override bool LoadFile(string filePath)
        {
            var listaHeader = new List<FicheiroIADHeader>();
            var listaDetail = new List<FicheiroIADDetails>();
            var listaTrailer = new List<FicheiroIADTrailer>();

            // Errors from an earlier call are dropped so the result reflects only this file.
            Erros.Clear();

            // The selector set below, not the order of these types, decides which layout parses
            // each line.
            var engine = new MultiRecordEngine(typeof(FicheiroIADHeader), typeof(FicheiroIADTrailer), typeof(FicheiroIADDetails));

            engine.RecordSelector = new RecordTypeSelector(RecordType);

            Object[] records;

            try
            {
                // Reads the whole file into memory; lines for which RecordType returns null yield
                // no record.
                records = engine.ReadFile(filePath);
            }
            catch(BadUsageException)
            {
                // A FileHelpers BadUsageException is reported as an invalid file and the method
                // stops here.
                this.ErroManager.AdicionaErro(ErroImportacao.FicheiroInvalido(), true);
                return !this.ContemErroCritico;
            }
            catch (System.IO.IOException ex)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.ErroAcessoFicheiro(), ex.Message, true);
                return !this.ContemErroCritico;
            }

            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new ProgressChangedEventArgs(0, null));

            // Sorts parsed records into three lists by runtime type; counts are checked later, so
            // extra headers or trailers are kept here.
            for (int i = 0; i < records.Length; i++ )
            {
                var obj = records[i];

                if (obj is FicheiroIADDetails)
                    listaDetail.Add((FicheiroIADDetails)obj);
                else if (obj is FicheiroIADHeader)
                    listaHeader.Add((FicheiroIADHeader)obj);
                else if (obj is FicheiroIADTrailer)
                    listaTrailer.Add((FicheiroIADTrailer)obj);
            }

            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new ProgressChangedEventArgs(10, null));

            // Because of &&, the trailer is checked only when the header passed. The header check
            // also advances the control row's sequence in the context, which reaches the database
            // only through SaveChanges.
            var isValid = this.ValidateHeader(listaHeader, listaTrailer, this.Contexto) && 
                          this.ValidateTrailer(listaTrailer, listaDetail);

            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new ProgressChangedEventArgs(20, null));

            // Details are loaded only when no critical error exists, and LoadDetais takes the
            // single header with First on that basis.
            if (!this.ContemErroCritico)
            {
                this.LoadDetais(listaDetail, listaHeader.First(), this.Contexto);
            }

            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new ProgressChangedEventArgs(100, null));

            return !this.ContemErroCritico;
        }

        /// <summary>
        /// Checks, in order, that there is exactly one header, that SDD_IDEDST equals the creditor
        /// number, that SDD_IDEEMI equals the BIC of the creditor's bank in country PT, and that
        /// FIC_APL_ID1 names a known service type equal to the creditor's. Each failure records an
        /// error and returns false at once. On success it loads or creates the IAD control row and
        /// advances its sequence. Example: stored sequence 5 and a header with FIC_SEQN02_ULT 5 and
        /// FIC_SEQN02 6 passes and stores 6; FIC_SEQN02_ULT 4 fails.
        /// </summary>
        private bool ValidateHeader(List<FicheiroIADHeader> listaHeader, List<FicheiroIADTrailer> listaTrailer, EntidadeCredora entidade)
        {
            if (listaHeader.Count != 1)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.IadHeaderInvalido(), true, listaHeader.Count.ToString());
                return false;
            }
            var obj = listaHeader.First();
            
            if (obj.SDD_IDEDST != entidade.NumeroEntidadeCredora)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.EntidadeCredoraNaoContextualizada(), true);
                return false;
            }

            // Single throws unless exactly one country has code PT; the BIC lookup below is
            // limited to that country.
            var paisPT = this.db.Paises.Single(a => a.Codigo == "PT");

            SwiftBic bic;

            try
            {
                // Single throws when no BIC, or more than one, exists for the bank code; the catch
                // turns that into an error carrying the inner message when there is one.
                bic = this.db.SwiftBicEFPE.Single(sw => sw.PaisId == paisPT.Id &&
                                                        sw.CodigoBanco == entidade.Banco.CodigoBanco);
            }
            catch (Exception ex)
            {
                this.db.Database.Connection.Close();
                var innerEx = ex.InnerException ?? ex;
                this.ErroManager.AdicionaErro(ErroImportacao.BicNaoDefinido(), innerEx.Message, true, entidade.Banco.CodigoBanco);
                return false;
            }

            var FIC_APL_ID1 = obj.FIC_APL_ID1;
            
            if (obj.SDD_IDEEMI != bic.BIC)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.BancoDiferenteDoSeleccionado(), true);
                return false;
            }            

            // The application id must first exist among service types at all, then match the
            // creditor's own service type, so the two cases give different errors.
            if (!this.db.TiposServico.Any(r => r.IdentificacaoAplicacao == FIC_APL_ID1))
            {
                this.ErroManager.AdicionaErro(ErroImportacao.IadFicAplId1Invalido(), String.Format(TranslationResourceManager.Instance.GetString("Business_Ficheiro_ErroImportacao_ValorRecebido"), obj.FIC_APL_ID1), true);
                return false;
            }
            else if (entidade.TipoServico.IdentificacaoAplicacao != FIC_APL_ID1)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.TipoServicoEntidade(), true, FIC_APL_ID1, entidade.TipoServico.CodigoTipoServico);
                return false;
            }

            var EntidadeBeneficiarioId = entidade.Id;

            // SingleOrDefault throws if the creditor has more than one IAD control row.
            this.ficheiroControlo = this.db.FicheirosControlo.SingleOrDefault(r => r.CodigoFicheiro == "IAD" && r.EntidadeBeneficiarioId == EntidadeBeneficiarioId);

            // A creditor's first IAD file gets a new control row with sequence 0 and skips the
            // sequence check entirely.
            if (this.ficheiroControlo == null)
            {
                this.ficheiroControlo = new FicheiroControlo()
                {
                    CodigoFicheiro = "IAD",
                    EntidadeBeneficiarioId = EntidadeBeneficiarioId,
                    Sequencia = 0,
                    DataRecepcao = DateTime.Now,                        
                };

                this.db.FicheirosControlo.Add(this.ficheiroControlo);
            }
            else if (this.ficheiroControlo.Sequencia != obj.FIC_SEQN02_ULT)
            {
                // The header's last sequence must equal the stored one, so files are accepted only
                // in unbroken order; the message shows the stored value and the file's new
                // sequence.
                this.ErroManager.AdicionaErro(ErroImportacao.SequenciaInesperada(), String.Format(TranslationResourceManager.Instance.GetString("Business_Ficheiro_ErroImportacao_ErroSequencia"), this.ficheiroControlo.Sequencia, obj.FIC_SEQN02), true);
                return false;
            }

            this.ficheiroControlo.DataRecepcao = DateTime.Now;
            // long.Parse throws on a non-numeric FIC_SEQN02, and that exception is not caught
            // here.
            this.ficheiroControlo.Sequencia = long.Parse(obj.FIC_SEQN02);                        

            return true;
        }

        /// <summary>
        /// Requires exactly one trailer whose record count equals all detail records read, G
        /// records included, since those are skipped only later in LoadDetais.
        /// </summary>
        private bool ValidateTrailer(List<FicheiroIADTrailer> listaTrailer, List<FicheiroIADDetails> listaDetail)
        {
            if (listaTrailer.Count != 1)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.IadTraillerInvalido(), true, listaTrailer.Count.ToString());
                return false;
            }

            if (listaTrailer.First().FIC_REGQNTN03 != listaDetail.Count)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.NumeroRegistosDetalheInvalido(), true, listaDetail.Count.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Errors found here are recorded for the single detail, which is then skipped while the
        /// others continue. All additions and edits stay in the context until SaveChanges.
        /// </summary>
        private void LoadDetais(List<FicheiroIADDetails> listaDetail, FicheiroIADHeader header, EntidadeCredora entidadeCredora)
        {
            // ToDictionary throws if a code occurs twice in a lookup table.
            this.tipoAtualizacaoCache = this.db.TiposAtualizacao.Where(r => r.TipoFicheiro == "IAD").ToDictionary(r => r.CodigoTipoAtualizacao);
            this.origensAtualizacaoCache = this.db.OrigensAtualizacao.Where(r => r.TipoFicheiro == "IAD").ToDictionary(r => r.CodigoOrigemAtualizacao);
            this.tipoMovimentoMandatoCache = this.db.TiposMovimentoMandato.ToDictionary(r => r.CodigoTipoMovimentoMandato);
            this.situacaoAOSMandatoCache = this.db.SituacoesAOSMandato.ToDictionary(r => r.CodigoSituacaoAOSMandato);
            this.estadoMandatoCache = this.db.EstadosMandato.ToDictionary(r => r.CodigoEstadoMandato);
            
            // This is a snapshot of the creditor's mandates taken before the loop, keyed by
            // mandate number; a mandate this file creates is added to it. ToDictionary throws on a
            // repeated number.
            var mandatosCurrent = this.db.Mandatos.Where(m => m.EntidadeCredoraId == this.Contexto.Id).Select(m => new { NumeroMandato = m.NumeroMandato, IBANDevedor = m.IBANDevedor }).ToDictionary(p => p.NumeroMandato);
            // Version IBANs per mandate number; a lookup gives an empty sequence for an unknown
            // number, so the third branch below finds nothing. It is not updated as the loop adds
            // versions.
            var mandatosVersao = this.db.MandatosVersao.Where(m => m.EntidadeCredoraId == this.Contexto.Id).Select(m => new { NumeroMandato = m.NumeroMandato, IBANDevedor = m.IBANDevedor }).ToLookup(p => p.NumeroMandato);

            // Used only by CriaMandato as the next collection type of new mandates; Single throws
            // unless exactly one row has the RCUR code.
            var tipoMovimentoProximaCobrancaId = this.db.TiposMovimentoCobranca.Single(r => r.CodigoTipoMovimentoCobranca == "RCUR").Id; // RCUR – Pagamento recorrente;

            // Groups details by update type; LINQ OrderBy is stable, so file order is kept within
            // each type.
            var listaCrcel = listaDetail.OrderBy(r => r.SDD_ACTTIP).ToList();

            // The current setting is saved so the finally block can put it back.
            var ignoreAutoDetectChange = this.db.Configuration.AutoDetectChangesEnabled;

            try
            {
                // Change detection is off for the loop, so adding many entities does not rescan
                // all tracked ones each time. Restoring it before SaveChanges lets the property
                // edits made here still be detected then.
                this.db.Configuration.AutoDetectChangesEnabled = false;

                for (int i = 0; i < listaCrcel.Count; i++)
                {
                    var detail = listaCrcel[i];

                    if (ProgressChanged != null)
                    {
                        // Maps the loop onto 20 to below 100 percent. Example: 50 details and i =
                        // 25 give 2500 / 50 = 50, times 0.8 = 40, plus 20 = 60.
                        var percent = (int)Math.Round((i * 100) / (listaCrcel.Count * 1M) * 0.8M) + 20;
                        ProgressChanged.Invoke(this, new ProgressChangedEventArgs(percent, null));
                    }

                    var isValid = true;

                    // These defaults are overwritten by TryGetValue, which leaves null when the
                    // code is not found.
                    TipoAtualizacao tipoAtualizacao = new TipoAtualizacao(); // Mandatory
                    OrigemAtualizacao origemAtualizacao = new OrigemAtualizacao(); // Mandatory
                    TipoMovimentoMandato tipoMovimentoMandato = new TipoMovimentoMandato(); // Mandatory
                    SituacaoAOSMandato situacaoAOSMandato = new SituacaoAOSMandato(); // Mandatory

                    // An unknown update type leaves tipoAtualizacao null, so the G check below
                    // does not skip the record and it stays invalid.
                    if (!this.tipoAtualizacaoCache.TryGetValue(detail.SDD_ACTTIP, out tipoAtualizacao))
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.TipoActualizacaoInvalido(), detail.SDD_ACTTIP);
                        isValid = false;
                    }

                    // Tipo Actualização G — Actualização Global - Ignorar registos. Servem apenas para efeitos de controlo.
                    if (tipoAtualizacao != null && tipoAtualizacao.CodigoTipoAtualizacao == "G")
                        continue;
                    
                    if (detail.SDD_DSTINF != 2) // 1 – Recebedor; 2 – Credor;
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.DestinatarioInvalido());
                        isValid = false;
                    }

                    // Numeric codes from the file are turned into strings to match the cache keys.
                    if (!this.origensAtualizacaoCache.TryGetValue(detail.SDD_ORIACT.ToString(), out origemAtualizacao)) //“ – Recebidos através de ficheiro IAD.
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.OrigemActualizacaoInvalido());
                        isValid = false;
                    }
                                        
                    // The debtor IBAN must pass the ISO 7064 mod 97-10 check used for IBAN check
                    // digits.
                    if (!Iso7064Mod9710Validador.Valida(detail.SDD_IBADEV))
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.IbanInvalido(), detail.SDD_IBADEV);
                        isValid = false;
                    }
                    
                    if (!this.tipoMovimentoMandatoCache.TryGetValue(detail.SDD_MOVTIP, out tipoMovimentoMandato)) // RIAD - Registo de actualização AOS
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.TipoMovimentoInvalido());
                        isValid = false;
                    }

                    if (!this.situacaoAOSMandatoCache.TryGetValue(detail.SDD_SITAUT_AOS.ToString(), out situacaoAOSMandato)) // 1 - Activo; 3 – Cancelado; 4 – Substituído;
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.SituacaoAutorizacaoInvalida());
                        isValid = false;
                    }

                    // Every check runs before this point, so all problems of a record are
                    // reported, not just the first.
                    if (isValid)
                    {                                                                            
                        // Unknown number: the mandate is created and, on success, entered in the
                        // snapshot, so a later record with the same number goes to AlteraMandato
                        // instead of creating a second one.
                        if (!mandatosCurrent.ContainsKey(detail.SDD_NUMAUT))
                        {
                            if (this.CriaMandato(header, detail, entidadeCredora, tipoAtualizacao, origemAtualizacao, tipoMovimentoMandato, situacaoAOSMandato, tipoMovimentoProximaCobrancaId))
                                mandatosCurrent[detail.SDD_NUMAUT] = new { NumeroMandato = detail.SDD_NUMAUT, IBANDevedor = detail.SDD_IBADEV };
                        }
                        else if (mandatosCurrent[detail.SDD_NUMAUT].IBANDevedor == detail.SDD_IBADEV)
                        {
                            // Known number with the current IBAN: the mandate itself is updated.
                            this.AlteraMandato(header, detail, entidadeCredora, tipoAtualizacao, origemAtualizacao, tipoMovimentoMandato, situacaoAOSMandato, tipoMovimentoProximaCobrancaId);
                        }
                        else if (mandatosVersao[detail.SDD_NUMAUT].Any(v => v.IBANDevedor == detail.SDD_IBADEV))
                        {
                            // Known number with an IBAN held only by a version: that version is
                            // updated and the mandate is left alone. A record whose IBAN matches
                            // neither passes without change or error.
                            this.AlteraMandatoVersao(header, detail, entidadeCredora, tipoAtualizacao, origemAtualizacao, tipoMovimentoMandato, situacaoAOSMandato, tipoMovimentoProximaCobrancaId);
                        }
                    }
                }
            }
            finally
            {
                // Puts the setting back even if the loop throws; an error while restoring is
                // swallowed so it cannot replace the loop's own exception.
                try { this.db.Configuration.AutoDetectChangesEnabled = ignoreAutoDetectChange; }
                catch (Exception) { }
            }    
        }

        /// <summary>
        /// Maps the update type, and for type A also the AOS situation code, to a state through
        /// fixed codes. Example: type A with situation 3 gives state 70, with situation 1 gives 30.
        /// Any type not listed returns null.
        /// </summary>
        private static EstadoMandato GetEstadoMandato(Dictionary<int, EstadoMandato> estadoMandatoCache, TipoAtualizacao tipoAtualizacao, string CodigoSituacaoAOSMandato)
        {
            switch (tipoAtualizacao.CodigoTipoAtualizacao)
            {
                case "I":
                case "K":
                    return estadoMandatoCache[30]; // 30 – Pendente; ("I - Entrada no Sistema IAD") | (“K — Permissão de Débito da AOS”)
                case "A":
                    if (CodigoSituacaoAOSMandato == "1")
                        return estadoMandatoCache[30]; // "1 - Activo"
                    return estadoMandatoCache[70]; // “A – Actualização AOS” "3 - Cancelado" | "4 - Substituído"
                case "C":
                    return estadoMandatoCache[80]; // 80 – Cancelado Cliente; “C — Cancelamento de uma autorização de débito”
                case "D":
                    return estadoMandatoCache[40]; // 40 – Rejeitado AOS;  “D — Rejeição de uma ordem de cobrança”
                case "R":
                    return estadoMandatoCache[50]; // 50 - Aceite AOS; “R — Actualização de informação do recebedor”
            }
            return null;
        }

        /// <summary>
        /// Builds a new mandate from the header's FIC_VALDAT and the detail's fields, with empty
        /// address, NIF and notes and a placeholder client name from resources. Entity Framework
        /// validation runs before anything is added; when valid, the mandate and its first version
        /// are added and true is returned. When invalid, one error per failing property is
        /// recorded, nothing is added and false is returned.
        /// </summary>
        private bool CriaMandato(FicheiroIADHeader header, FicheiroIADDetails detail, EntidadeCredora entidadeCredora, TipoAtualizacao tipoAtualizacao, OrigemAtualizacao origemAtualizacao, TipoMovimentoMandato tipoMovimentoMandato, SituacaoAOSMandato situacaoAOSMandato, int tipoMovimentoProximaCobrancaId)
        {
            var novoMandato = new Mandato();

            novoMandato.Anulado = false;
            novoMandato.BICBancoDevedor = detail.SDD_BIC_DEV;
            novoMandato.Categoria1Id = null;
            novoMandato.Categoria2Id = null;
            novoMandato.CategoriaMotivoCobranca = null;
            novoMandato.DataAssinatura = this.com.IntToDate(detail.SDD_ASADAT);
            novoMandato.DataEstado = this.com.IntToDateNull(header.FIC_VALDAT);
            novoMandato.DataFimPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_FPUDAT);
            novoMandato.DataHoraAtualizacao = this.com.IntToDateTime(detail.SIS_ACTDTH);
            novoMandato.DataInicioPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_IPUDAT);
            novoMandato.DataLimiteUtilizacao = this.com.IntToDateTimeAAAAMM(detail.SDD_LIMDAT);
            novoMandato.EmAlteracao = false;
            novoMandato.EntidadeCredora = entidadeCredora;
            novoMandato.EstadoMandato = GetEstadoMandato(this.estadoMandatoCache, tipoAtualizacao, situacaoAOSMandato.CodigoSituacaoAOSMandato);
            novoMandato.IBANDevedor = detail.SDD_IBADEV;
            novoMandato.MontProxCobranca = null;
            // The file gives amounts in cents: 12345 becomes 123.45.
            novoMandato.MontanteLimite = detail.SDD_MAXMNT / 100m;
            novoMandato.Morada = string.Empty;
            novoMandato.NIF = string.Empty;
            novoMandato.NomeCliente = TranslationResourceManager.Instance.GetString("View_Notprovided");
            novoMandato.NumeroMandato = detail.SDD_NUMAUT;
            novoMandato.Observacoes = string.Empty;
            novoMandato.OrigemAtualizacao = origemAtualizacao;
            novoMandato.Sequencia = 0;
            novoMandato.SituacaoAOSMandato = situacaoAOSMandato;
            novoMandato.TipoAtualizacao = tipoAtualizacao;
            novoMandato.TipoMovimentoMandato = tipoMovimentoMandato;
            novoMandato.TipoMovimentoProximaCobrancaId = tipoMovimentoProximaCobrancaId;
            novoMandato.Utilizador = null;
            // The link to the last version stays null here; SaveChanges sets it in its second
            // pass.
            novoMandato.UltimoMandatoVersao = null;
            // The first version copies the ids, not the navigation properties.
            novoMandato.EntidadeCredoraId = entidadeCredora.Id;
            // A null state from GetEstadoMandato leaves the state id null as well.
            novoMandato.EstadoMandatoId = novoMandato.EstadoMandato?.Id;
            novoMandato.OrigemAtualizacaoId = origemAtualizacao.Id;
            novoMandato.SituacaoAOSMandatoId = situacaoAOSMandato.Id;
            novoMandato.TipoAtualizacaoId = tipoAtualizacao.Id;
            novoMandato.TipoMovimentoMandatoId = tipoMovimentoMandato.Id;

            var validationResults = this.db.Entry(novoMandato).GetValidationResult();

            if (validationResults.IsValid)
            {
                var mandatoVersao = MandatoDataAccess.CriaVersaoMandato(novoMandato);

                this.db.Mandatos.Add(novoMandato);
                this.db.MandatosVersao.Add(mandatoVersao);
            }
            else
            {
                foreach (var vr in validationResults.ValidationErrors)
                {
                    this.ErroManager.AdicionaErro(ErroImportacao.PropriedadeInvalida(), vr.PropertyName);
                }
            }

            return validationResults.IsValid;
        }

        /// <summary>
        /// Updates from the detail the mandate with this creditor, number and IBAN; the client
        /// name, notes and next collection type keep their values.
        /// </summary>
        private void AlteraMandato(FicheiroIADHeader header, FicheiroIADDetails detail, EntidadeCredora entidadeCredora, TipoAtualizacao tipoAtualizacao, OrigemAtualizacao origemAtualizacao, TipoMovimentoMandato tipoMovimentoMandato, SituacaoAOSMandato situacaoAOSMandato, int tipoMovimentoProximaCobrancaId)
        {
            // A mandate this file created is not in the database yet, only among the tracked ones.
            // Single throws if no mandate, or several, match the creditor, number and IBAN.
            Expression<Func<Mandato, bool>> doRegisto = r => r.EntidadeCredoraId == this.Contexto.Id &&
                                                             r.NumeroMandato == detail.SDD_NUMAUT &&
                                                             r.IBANDevedor == detail.SDD_IBADEV;
            var mandato = this.db.Mandatos.SingleOrDefault(doRegisto) ?? this.db.Mandatos.Local.AsQueryable().Single(doRegisto);

            mandato.BICBancoDevedor = detail.SDD_BIC_DEV;
            mandato.DataAssinatura = this.com.IntToDate(detail.SDD_ASADAT);
            mandato.DataEstado = this.com.IntToDateNull(header.FIC_VALDAT);
            mandato.DataFimPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_FPUDAT);
            mandato.DataHoraAtualizacao = this.com.IntToDateTime(detail.SIS_ACTDTH);
            mandato.DataInicioPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_IPUDAT);
            mandato.DataLimiteUtilizacao = this.com.IntToDateTimeAAAAMM(detail.SDD_LIMDAT);
            mandato.EntidadeCredora = entidadeCredora;
            mandato.EstadoMandato = GetEstadoMandato(this.estadoMandatoCache, tipoAtualizacao, situacaoAOSMandato.CodigoSituacaoAOSMandato);
            mandato.IBANDevedor = detail.SDD_IBADEV;
            mandato.MontanteLimite = detail.SDD_MAXMNT / 100m;
            mandato.NumeroMandato = detail.SDD_NUMAUT;
            mandato.OrigemAtualizacao = origemAtualizacao;
            mandato.SituacaoAOSMandato = situacaoAOSMandato;
            mandato.TipoAtualizacao = tipoAtualizacao;
            mandato.TipoMovimentoMandato = tipoMovimentoMandato;

            // A version is added only when RequerNovaVersao says the changes call for one. The
            // mandate then points to that version; a mandate not yet saved is linked by SaveChanges.
            if (MandatoDataAccess.RequerNovaVersao(mandato))
            {
                var mandatoVersao = MandatoDataAccess.CriaVersaoMandato(mandato);

                this.db.MandatosVersao.Add(mandatoVersao);

                if (mandato.Id != 0)
                    mandato.UltimoMandatoVersao = mandatoVersao;
            }
        }

        /// <summary>
        /// Only the version row changes; the mandate itself keeps its data. Unlike the mandate
        /// paths, it also copies SDD_CRENOM into NomeCliente.
        /// </summary>
        private void AlteraMandatoVersao(FicheiroIADHeader header, FicheiroIADDetails detail, EntidadeCredora entidadeCredora, TipoAtualizacao tipoAtualizacao, OrigemAtualizacao origemAtualizacao, TipoMovimentoMandato tipoMovimentoMandato, SituacaoAOSMandato situacaoAOSMandato, int tipoMovimentoProximaCobrancaId)
        {
            // Several versions may hold this IBAN (a BIC change adds one); the latest of them is
            // updated. Only foreign key ids are set here, not navigation properties.
            var mandatoVersao = this.db.MandatosVersao.Where(r => r.EntidadeCredoraId == this.Contexto.Id &&
                                                                   r.NumeroMandato == detail.SDD_NUMAUT &&
                                                                   r.IBANDevedor == detail.SDD_IBADEV)
                                                      .OrderByDescending(r => r.Sequencia).First();

            mandatoVersao.BICBancoDevedor = detail.SDD_BIC_DEV;
            mandatoVersao.DataAssinatura = this.com.IntToDate(detail.SDD_ASADAT);
            mandatoVersao.DataEstado = this.com.IntToDateNull(header.FIC_VALDAT);
            mandatoVersao.DataFimPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_FPUDAT);
            mandatoVersao.DataHoraAtualizacao = this.com.IntToDateTime(detail.SIS_ACTDTH);
            mandatoVersao.DataInicioPeriodoUtilizacao = this.com.IntToDateNull(detail.SDD_IPUDAT);
            mandatoVersao.DataLimiteUtilizacao = this.com.IntToDateTimeAAAAMM(detail.SDD_LIMDAT);
            mandatoVersao.EntidadeCredoraId = entidadeCredora.Id;
            // The state's Id is read directly here, so the update type must be one that
            // GetEstadoMandato maps to a state.
            mandatoVersao.EstadoMandatoId = GetEstadoMandato(this.estadoMandatoCache, tipoAtualizacao, situacaoAOSMandato.CodigoSituacaoAOSMandato).Id;
            mandatoVersao.IBANDevedor = detail.SDD_IBADEV;
            mandatoVersao.MontanteLimite = detail.SDD_MAXMNT / 100m;
            mandatoVersao.NomeCliente = detail.SDD_CRENOM;
            mandatoVersao.NumeroMandato = detail.SDD_NUMAUT;
            mandatoVersao.OrigemAtualizacaoId = origemAtualizacao.Id;
            mandatoVersao.SituacaoAOSMandatoId = situacaoAOSMandato.Id;
            mandatoVersao.TipoAtualizacaoId = tipoAtualizacao.Id;
            mandatoVersao.TipoMovimentoMandatoId = tipoMovimentoMandato.Id;
        }

        /// <summary>
        /// Throws InvalidOperationException when loading recorded a critical error, so a rejected
        /// file is not written. An exception while saving is recorded as a technical error and
        /// false is returned.
        /// </summary>
        public override bool SaveChanges()
        {
            if (this.ContemErroCritico)
                throw new InvalidOperationException(TranslationResourceManager.Instance.GetString("Business_Importacao_Save_Invalid"));

            try
            {
                this.db.SaveChanges();

                // Versions whose mandate has no last version are linked in a second save, the
                // latest last. Setting both references before the first save would make each
                // insert depend on the other.
                var pending = this.db.MandatosVersao.Where(r => r.Mandato.UltimoMandatoVersao == null).OrderBy(r => r.Sequencia).ToList();

                // Ascending sequence makes a mandate's highest version the last one assigned.
                // Example: versions 0 and 1 of one mandate leave it pointing to version 1.
                foreach(var mv in pending)
                {
                    var m = this.db.Mandatos.Single(r => r.Id == mv.MandatoId);
                    m.UltimoMandatoVersao = mv;
                }

                this.db.SaveChanges();
            }
            catch (Exception ex)
            {
                String internalMessage = String.Empty;

                // The message two levels down is preferred, as Entity Framework update errors
                // typically wrap the database error twice; ex.Message is passed along as well.
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                    internalMessage = ex.InnerException.InnerException.Message;
                else if (ex.InnerException != null)
                    internalMessage = ex.InnerException.Message;

                this.ErroManager.AdicionaErro(ErroImportacao.ErroTecnico(), internalMessage, true, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the layout from the first character: 0 header, 2 detail, 9 trailer. Any other
        /// first character records an error with the engine's line number and returns null, so that
        /// line yields no record while reading goes on.
        /// </summary>
        private Type RecordType(MultiRecordEngine engine, String record)
        {
            // Handle empty lines between records
            if (record.Length == 0)
                return null;

            switch (record[0])
            {
                case '0':
                    return typeof(FicheiroIADHeader);
                case '2':
                    return typeof(FicheiroIADDetails);
                case '9':
                    return typeof(FicheiroIADTrailer);
            }
            this.ErroManager.AdicionaErro(ErroImportacao.TipoRegistoInvalido(), engine.LineNumber.ToString());
            return null;
        }
    }
}

/*
 * Imports a pain.002 payment status report that answers a generated direct-debit collection file,
 * and applies its results to the stored file, lots, movements and mandates. LoadFile deserializes
 * the XML and checks that it answers a generated pain.008 file which has not been imported yet. It
 * then fills lookup caches from the database and walks each lot and its transactions, setting
 * return codes, states and dates. A decision table keyed on the lot's current letter and the
 * letter at the end of the report's message id decides whether a lot may be updated. EstadoMandato
 * then adjusts each movement's mandate, and FinalizaImportacao reloads the file entity whose id
 * LoadFile stored.
 */
namespace Syvelin.Business.Ficheiros.DebitosDirectos
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Syvelin.Business.DebitosDirectos.DataAccess;
    using Syvelin.Model;
    using Syvelin.Model.DebitosDirectos;
    using Syvelin.Model.Layout.pain_002_001_03;
    using Syvelin.Model.Resources;
    using Syvelin.Utilities;

    public class RetornoCobrancas : AbstractImportacaoFicheiro<EntidadeCredora>
    {
        #region Variaveis Privadas

        // <-- variaveis com as chaves das cache -->
        private Dictionary<string, TipoMovimentoCobranca> tipoMovimentoCobrancaCache;
        /// <summary>
        /// Lookup caches filled once per LoadFile call from the database, so the lot and
        /// transaction loops and EstadoMandato index them instead of querying again.
        /// </summary>
        private Dictionary<string, TipoMovimentoMandato> tipoMovimentoMandatoCache;
        private Dictionary<string, EstadoMovimento> estadoMovimentoCache;
        private Dictionary<string, CodigoRetorno> codigoRetornoDDCache;
        /// <summary>
        /// Keyed by the numeric state code; EstadoMandato reads the entries for 30 and 80.
        /// </summary>
        private Dictionary<int, EstadoMandato> estadoMandatoCache;

        /// <summary>
        /// Raised at most once per lot, and only when the rounded percentage changes.
        /// </summary>
        public override event ProgressChangedEventHandler ProgressChanged;

        // <-- Id do ficheiro -->
        private int idFicheiro;

        #endregion Variaveis Privadas

        #region Logica Negocio

        /// <summary>
        /// il faut valider que le document est un document pain.002(de retour)
        /// faire appel aux classes avec serializer
        /// le charger dans la bd
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns>returns true if successful, otherwise returns false</returns>
        public override bool LoadFile(string filePath)
        {
            string referenciaFicheiro = string.Empty;
            string letraFicheiro = string.Empty;
            string letra = string.Empty;
            Document document = new Document();
            try
            {
                // Any deserialization failure, such as a missing file or XML that does not fit the
                // pain.002 classes, ends up as a null document and is reported below as the wrong
                // file type.
                document = this.LoadClasses(filePath);
            }
            catch (Exception)
            {
                document = null;
            }

            // An empty original message name passes this check; a non-empty one must start with
            // "PAIN.008.001." in any case, so the report has to answer a collection file.
            if (document == null || (!string.IsNullOrEmpty(document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgNmId) && !document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgNmId.ToUpper().StartsWith("PAIN.008.001.")))
            {
                this.ErroManager.AdicionaErro(ErroImportacao.FicheiroTipoErrado(), true);
                return false;
            }

            //verifica se o ficheiro existe
            referenciaFicheiro = document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId;
            // Only files marked as generated qualify; SingleOrDefault throws if more than one
            // generated file has the same reference.
            FicheiroDD ficheiroDD = this.db.FicheirosDD.Where(r => r.ReferenciaFicheiro == referenciaFicheiro && r.Gerado == true).SingleOrDefault();
            if (ficheiroDD == null)
            {
                this.ErroManager.AdicionaErro(ErroImportacao.FicheiroNaoEsperado(), true, referenciaFicheiro);
                return false;
            }

            this.idFicheiro = ficheiroDD.Id;

            // verifica se o ficheiro já foi importado
            string referenciaFicheiroRetorno = document.CstmrPmtStsRpt.GrpHdr.MsgId;
            // The report's own message id is the key for the duplicate-import check, so the same
            // report given twice is rejected.
            FicheiroRetorno ficheiroRetorno = this.db.FicheirosRetorno.Where(r => r.ReferenciaFicheiro == referenciaFicheiroRetorno).SingleOrDefault();
            if (ficheiroRetorno == null)
            {
                ficheiroRetorno = new FicheiroRetorno();
            }
            else
            {
                this.ErroManager.AdicionaErro(ErroImportacao.FicheiroJaImportado(), true);
                return false;
            }

            // The new return record is added to the set here and gets its reference, return code
            // and creditor a few lines below.
            this.db.FicheirosRetorno.Add(ficheiroRetorno);

            // extrair letra
            letraFicheiro = referenciaFicheiroRetorno.Substring(referenciaFicheiroRetorno.Length - 1);

            // ToDictionary throws if a table holds two rows with the same code, so each code must
            // be unique.
            this.tipoMovimentoCobrancaCache = this.db.TiposMovimentoCobranca.ToDictionary(r => r.CodigoTipoMovimentoCobranca);
            this.tipoMovimentoMandatoCache = this.db.TiposMovimentoMandato.ToDictionary(r => r.CodigoTipoMovimentoMandato);
            // Only return codes whose origin is "DD" are cached, and GetCodigoRetorno adds any
            // code it does not find.
            this.codigoRetornoDDCache = this.db.CodigosRetorno.Where(r => r.Origem == "DD").ToDictionary(r => r.CodRetorno);
            this.estadoMandatoCache = this.db.EstadosMandato.ToDictionary(r => r.CodigoEstadoMandato);
            this.estadoMovimentoCache = this.db.EstadosMovimento.ToDictionary(r => r.Codigo);

            // The file-level reason is the first reason whose choice element is a code; First
            // throws if there is none, and the indexer below throws if that code is not among the
            // cached "DD" codes.
            letra = document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.StsRsnInf.Where(r => r.Rsn.ItemElementName == ItemChoiceType4.Cd).First().Rsn.Item;
            ficheiroDD.CodigoRetorno = this.codigoRetornoDDCache[letra];
            ficheiroRetorno.ReferenciaFicheiro = referenciaFicheiroRetorno;
            ficheiroRetorno.CodigoRetornoEmpresaId = ficheiroDD.CodigoRetorno.Id;
            ficheiroRetorno.EntidadeCredora = ficheiroDD.EntidadeCredora;

            var totalReg = document.CstmrPmtStsRpt.OrgnlPmtInfAndSts.Count();
            var porcentagem = 0;
            var porcentagemAntiga = 0;
            var progressReport = 0;

            // por lotes
            foreach (var lote in document.CstmrPmtStsRpt.OrgnlPmtInfAndSts)
            {
                string referenciaLote = lote.OrgnlPmtInfId;
                // Lots are looked up only among the lots of the matched original file; unknown
                // lots are logged as non-fatal errors and skipped.
                LoteDD loteDD = ficheiroDD.Lotes.Where(r => r.ReferenciaLote == referenciaLote).SingleOrDefault();
                if (loteDD == null)
                {
                    this.ErroManager.AdicionaErro(ErroImportacao.ReferenciaLoteJaImportada(), false, referenciaLote);
                    continue;
                }
                letra = lote.StsRsnInf.Where(r => r.Rsn.ItemElementName == ItemChoiceType4.Cd).First().Rsn.Item;
                // Example: a lot last updated by a "P" report gets an "L" report, so the row (P,
                // L) allows it; a later "P" report on that lot matches (L, P) and stops the whole
                // import.
                if (!PodeActualizar(loteDD.Letra, letraFicheiro))
                {
                    // With no current letter, the message pairs the received letter's description
                    // with the one for "L"; otherwise it pairs it with the lot's current letter.
                    if (string.IsNullOrEmpty(loteDD.Letra))
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.FicheiroTipoRetorno(), true, string.Format(TranslationResourceManager.Instance.GetString("Business_RetornoCobrancas_ErroImportacao_AntesDe"), DescritivoLetra(letraFicheiro), DescritivoLetra("L")));
                    }
                    else
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.FicheiroTipoRetorno(), true, string.Format(TranslationResourceManager.Instance.GetString("Business_RetornoCobrancas_ErroImportacao_DepoisDe"), DescritivoLetra(letraFicheiro), DescritivoLetra(loteDD.Letra)));
                    }

                    // Returning here does not undo changes already made in this call to earlier
                    // lots and their movements.
                    return false;
                }

                loteDD.CodigoRetorno = this.GetCodigoRetorno(letra);

                // The letter is stored only after the check passes, so the next report for this
                // lot is compared against it.
                loteDD.Letra = letraFicheiro;
                // por movimento
                foreach (var movimento in lote.TxInfAndSts)
                {
                    string referenciaMovimento = movimento.OrgnlEndToEndId;
                    // Movements are matched by end-to-end id within the lot; unknown ids are
                    // logged as non-fatal errors and skipped.
                    MovimentoDD movimentoDD = loteDD.Movimentos.Where(r => r.ReferenciaMovimento == referenciaMovimento).SingleOrDefault();
                    if (movimentoDD == null)
                    {
                        this.ErroManager.AdicionaErro(ErroImportacao.ReferenciaMovimentoNaoEsperada(), false, referenciaMovimento);
                        continue;
                    }

                    string estadoMandato = movimento.StsId;
                    // Only the first reason of each transaction is used; indexing throws if the
                    // transaction carries no reason.
                    string codigoRetorno = movimento.StsRsnInf[0].Rsn.Item;

                    // A status of "301" with any reason other than "0000" is looked up as movement
                    // state "0" instead.
                    if (estadoMandato == "301" && codigoRetorno != "0000")
                    {
                        estadoMandato = "0";
                    }

                    movimentoDD.CodigoRetorno = this.GetCodigoRetorno(codigoRetorno);

                    // The indexer throws if the status code has no matching movement state.
                    movimentoDD.EstadoMovimento = this.estadoMovimentoCache[estadoMandato];
                    movimentoDD.DataUltimoRetorno = document.CstmrPmtStsRpt.GrpHdr.CreDtTm;

                    // Only reports whose message id ends in "L" set the settlement date, taken
                    // from the report's creation time.
                    if (letraFicheiro == "L")
                    {
                        movimentoDD.DataLiquidacao = document.CstmrPmtStsRpt.GrpHdr.CreDtTm;
                    }

                    this.EstadoMandato(movimentoDD);
                }

                if (ProgressChanged != null)
                {
                    // The count before the increment is used, so with 4 lots the values are 0, 25,
                    // 50 and 75; 0 equals the starting value, so events fire for 25, 50 and 75.
                    porcentagem = (int)Math.Round(100.0M * progressReport++ / (decimal)totalReg, 0);
                    if (porcentagem != porcentagemAntiga)
                    {
                      ProgressChanged(this, new ProgressChangedEventArgs(porcentagem, null));
                      porcentagemAntiga = porcentagem;
                    }
                }
            }

            return true;
        }

        private CodigoRetorno GetCodigoRetorno(string codRet)
        {
            CodigoRetorno codigoRetorno = new CodigoRetorno();

            // Returns the cached instance when the code is known, so callers can compare return
            // codes by reference.
            bool key = this.codigoRetornoDDCache.TryGetValue(codRet, out codigoRetorno);
            if (!key)
            {
                // An unknown code gets a placeholder with the trimmed code, origin "DD" and a
                // description key. It is cached under the code as received, so later transactions
                // with the same code share this instance.
                codigoRetorno = new CodigoRetorno
                {
                    CodRetorno = codRet.Trim(),
                    Origem = "DD",
                    DescricaoRetorno = "BD_CodRetorno_DD_UNKNOWN"
                };
                this.codigoRetornoDDCache.Add(codRet, codigoRetorno);
            }

            return codigoRetorno;
        }

        private void EstadoMandato(MovimentoDD movimento)
        {
            Mandato mandato = movimento.Mandato;
            MandatoVersao mandatoVersao = movimento.MandatoVersao;
            // Value throws if the mandate has no latest version. The first branch applies only
            // when the movement used the mandate's latest version.
            if (mandatoVersao.Id == mandato.UltimoMandatoVersaoId.Value)
            {
                // mandato 1D e com rejeitado ==> 1ª coleta rejeitada ==> atualizar estado para 80 (rejeitado)
                if (mandato.TipoMovimentoMandatoId == this.tipoMovimentoMandatoCache["OOFF"].Id)
                {
                    // For a one-off mandate this sets state 80 on both the mandate and its version
                    // whatever the movement's return code is.
                    mandato.EstadoMandato = this.estadoMandatoCache[80];
                    mandatoVersao.EstadoMandatoId = this.estadoMandatoCache[80].Id;
                }

                // mandato FRST e movimento normal ==> 1ª coleta efectuada que resultou na activação do mandato 
                // ==> mudar tipo movimento seguinte para cobrança recorrente (RCUR) e atualizar estado mandato para 30 (activo)
                // OBS: depois de mudar o tipo movimento passa a cumprir a segunda regra
                // A recurring mandate with no pending type was collected as FRST too (FicheiroCobrancas).
                if ((mandato.TipoMovimentoProximaCobrancaId.HasValue && mandato.TipoMovimentoProximaCobrancaId == this.tipoMovimentoCobrancaCache["FRST"].Id)
                    || (mandato.TipoMovimentoProximaCobrancaId == null && mandato.TipoMovimentoMandatoId == this.tipoMovimentoMandatoCache["RCUR"].Id))
                {
                    // This is a reference comparison; it holds because GetCodigoRetorno returns
                    // the cached "0000" instance for a "0000" code.
                    if (movimento.CodigoRetorno == this.codigoRetornoDDCache["0000"])
                    {
                        mandato.TipoMovimentoProximaCobrancaId = this.tipoMovimentoCobrancaCache["RCUR"].Id;
                        // After this change the next-collection type is RCUR, so the block below
                        // also runs for the same movement and clears the editing flags.
                        mandato.EstadoMandato = this.estadoMandatoCache[30];
                    }
                }

                // mandato RCUR e movimento normal ==> desbloquear alteração(campo EmAlteracao)
                if (mandato.TipoMovimentoProximaCobrancaId == this.tipoMovimentoCobrancaCache["RCUR"].Id)
                {
                    if (movimento.CodigoRetorno == this.codigoRetornoDDCache["0000"])
                    {
                        mandato.EmAlteracao = false;
                        mandatoVersao.EmAlteracao = false;
                    }
                }
            }
            else
            {
                // mandato OOFF e versao Rejeitado ==> atualizar estado para 80 (rejeitado)
                if (mandatoVersao.TipoMovimentoMandatoId == this.tipoMovimentoMandatoCache["OOFF"].Id)
                {
                    // For an older version only that version's state is set to 80; the mandate
                    // itself is left unchanged.
                    mandatoVersao.EstadoMandatoId = this.estadoMandatoCache[80].Id;
                }
            }
        }

        private static bool PodeActualizar(string letraAtual, string letraRecebida)
        {
            if (letraAtual == null)
            {
                letraAtual = string.Empty;
            }

            // A null letter is treated as empty so it matches the rows for lots never updated.
            // Single throws if the pair has no row, for example when the message id ends in a
            // letter other than P, L or R.
            return decisao.Where(r => r.atual == letraAtual && r.recebida == letraRecebida).Single().resultado;
        }

        private Document LoadClasses(string FilePath)
        {
            // Reads the whole file into the pain.002 Document classes; the reader is closed when
            // the using block ends.
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Document));
            using (StreamReader reader = new StreamReader(FilePath))
            {
                return (Document)xmlSerializer.Deserialize(reader);
            }
        }

        public override void FinalizaImportacao()
        {
            // The base work runs first, then the original file is fetched again by the id LoadFile
            // stored and passed to FicheiroDDDataAccess.Reload.
            base.FinalizaImportacao();

            // reload Ficheiro
            FicheiroDD ficheiroDD = this.db.FicheirosDD.Where(r => r.Id == this.idFicheiro).SingleOrDefault();
            FicheiroDDDataAccess.Reload(ref ficheiroDD);
        }

        private static string DescritivoLetra(string letra)
        {
            // Letters other than P, L and R give an empty description.
            switch (letra)
            {
                case "P":
                    return TranslationResourceManager.Instance.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPreLiq");
                case "L":
                    return TranslationResourceManager.Instance.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraLiquidacao");
                case "R":
                    return TranslationResourceManager.Instance.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPosLiq");
            }

            return string.Empty;
        }

        /// <summary>
        /// One row of the decision table; PodeActualizar uses Single, so each (atual, recebida)
        /// pair must appear exactly once.
        /// </summary>
        private class Resultado
        {
            //empresa tem em atraso(lote existente tem a letra atual)
            public string atual { get; set; }

            //recebe do banco com estado rejeitado(R), pré-liquidado(P) e liquidado(L)
            public string recebida { get; set; }

            //true ==> pode actualizar e false(não pode actualizar)
            public bool resultado { get; set; }
        }

        // tabela de decisão
        private static List<Resultado> decisao = new List<Resultado>()
        {
            // cobranças em atraso
            new Resultado(){atual="",recebida="P",resultado=true},
            new Resultado(){atual="",recebida="L",resultado=true},
            new Resultado(){atual="",recebida="R",resultado=false},

            // cobranças pela primeira vez
            new Resultado(){atual="P",recebida="P",resultado=true},
            new Resultado(){atual="P",recebida="L",resultado=true},
            new Resultado(){atual="P",recebida="R",resultado=false},
            
            // cobranças pelo menos duas vezes e no estado pré-liquidada depois de ter enviado cobrança rejeitada
            // 1º CAPTO pre-liquidado → ficheiro novo → 2º cobrança rejeitado → ficheiro novo → pode pedir 3º ficheiro e repetir cobrança(cobrar 2 vezes)
            new Resultado(){atual="L",recebida="P",resultado=false},
            new Resultado(){atual="L",recebida="L",resultado=false},
            new Resultado(){atual="L",recebida="R",resultado=true},
            
            // cobranças pelo menos duas vezes e no estado pré-liquidada depois de enviado cobrança rejeitada
            // 1º CAPTO rejeitado → ficheiro novo → pode pedir 2º ficheiro e repetir cobrança
            new Resultado(){atual="R",recebida="P",resultado=false},
            new Resultado(){atual="R",recebida="L",resultado=false},
            new Resultado(){atual="R",recebida="R",resultado=true}
        };

        #endregion Logica Negocio
    }
}

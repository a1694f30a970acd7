/*
 * Supplies the errors reported while importing files, each pairing a fixed code with translated
 * text. Factories are grouped by code prefix: generic 0000 codes, then RAD, IAD, RETC and C19
 * codes. Every call builds a new object and fetches its text from
 * TranslationResourceManager.Instance at that moment, so a caller can change one returned error
 * without affecting any other.
 */
using Syvelin.Model.Resources;

namespace Syvelin.Business.Ficheiros
{
    public class ErroImportacao
    {
        /// <summary>
        /// A string, not a number, so it must be compared as text; the leading zeros in codes like
        /// 0000001 are part of it.
        /// </summary>
        public string CodigoErro { get; set; }

        /// <summary>
        /// Filled from the translation resources when the factory runs; the object keeps that
        /// string, so a later language switch does not change an error already built.
        /// </summary>
        public string MensagemFormato { get; set; }

        public static ErroImportacao ErroTecnico()
        {
            // Opens the generic group; every key used in this class starts with
            // Business_Ficheiro_ErroImportacao_ and ends with a name close to the method's.
            return new ErroImportacao
                {
                    CodigoErro = "0000000",
                    MensagemFormato = 
                        TranslationResourceManager.Instance.GetString("Business_Ficheiro_ErroImportacao_ErroTecnico")
                };
        }

        public static ErroImportacao TipoRegistoInvalido()
        {
            // Second generic code; the text is fetched anew on each call rather than cached in a
            // field.
            return new ErroImportacao
                {
                    CodigoErro = "0000001",
                    MensagemFormato = TranslationResourceManager.Instance.
                        GetString("Business_Ficheiro_ErroImportacao_TipoRegistoInvalido")
                };
        }

        public static ErroImportacao PropriedadeInvalida()
        {
            // The resource key ends in PropInvalida rather than the method's full name, so
            // searching the resources by method name will not find it.
            return new ErroImportacao
                {
                    CodigoErro = "0000002",
                    MensagemFormato = TranslationResourceManager.Instance.
                        GetString("Business_Ficheiro_ErroImportacao_PropInvalida")
                };
        }

        public static ErroImportacao FicheiroInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "0000003",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_FicheiroInvalido")
            };
        }

        public static ErroImportacao ErroAcessoFicheiro()
        {
            return new ErroImportacao
                {
                    CodigoErro = "0000004",
                    MensagemFormato = TranslationResourceManager.Instance.
                        GetString("Business_Ficheiro_ErroImportacao_ErroAcessoFicheiro")
                };
        }

        public static ErroImportacao RegistoInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "0000004",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RegistoInvalido")
            };
        }

        #region ERROS RAD
        /// <summary>
        /// RAD codes start here at RAD0001; as elsewhere, each call returns a new instance with
        /// text from the current translation resources.
        /// </summary>
        public static ErroImportacao RadHeaderInvalido()
        {
            return new ErroImportacao
                {
                    CodigoErro = "RAD0001",
                    MensagemFormato = TranslationResourceManager.Instance.
                        GetString("Business_Ficheiro_ErroImportacao_RadHeaderInvalido")
                };
        }

        public static ErroImportacao RadBancoInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "RAD0002",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RadBancoInvalido")
            };
        }

        public static ErroImportacao RadTipoActualizacaoInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "RAD0003",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RadTipoActualizacaoInvalido")
            };
        }

        /// <summary>
        /// Sits in the RAD region with RAD0004 although its name lacks the Rad prefix, so the code,
        /// not the name, shows its group.
        /// </summary>
        public static ErroImportacao EntidadeCredoraNaoContextualizada()
        {
            return new ErroImportacao
            {
                CodigoErro = "RAD0004",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_EntidadeCredoraNaoContextualizada")
            };
        }

        public static ErroImportacao RadBancoCredorInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "RAD0005",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RadBancoCredorInvalido")
            };
        }

        public static ErroImportacao RadBicNaoEncontrado()
        {
            return new ErroImportacao
                {
                    CodigoErro = "RAD0002",
                    MensagemFormato = TranslationResourceManager.Instance.
                        GetString("Business_Ficheiro_ErroImportacao_RadBicNaoEncontrado")
                };
        }

        public static ErroImportacao RadTraillerInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "RAD0010",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RadTraillerInvalido")
            };
        }

        #endregion

        #region <<< IAD RETORNO >>>
        /// <summary>
        /// IAD codes run from IAD0001 to IAD0016 in this region, each factory taking the next
        /// number in declaration order.
        /// </summary>
        public static ErroImportacao IadHeaderInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0001",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_IadHeaderInvalido")
            };
        }

        public static ErroImportacao IadTraillerInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0002",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_IadTraillerInvalido")
            };
        }

        public static ErroImportacao IadFicAplId1Invalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0003",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_IadFicAplId1Invalido")
            };
        }

        public static ErroImportacao IadSddIdEserInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0004",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_IadSddIdEserInvalido")
            };
        }

        /// <summary>
        /// Despite its plain name this factory belongs to the IAD group and yields IAD0005.
        /// </summary>
        public static ErroImportacao NumeroRegistosDetalheInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0005",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_NumeroRegistosDetalheInvalido")
            };
        }

        /// <summary>
        /// No BIC, or more than one, is defined for the creditor's bank.
        /// </summary>
        public static ErroImportacao BicNaoDefinido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0006",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_RadBicNaoEncontrado")
            };
        }

        /// <summary>
        /// Raised when the file's bank differs from the one the user selected.
        /// </summary>
        public static ErroImportacao BancoDiferenteDoSeleccionado()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0007",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_BancoDiferenteDoSeleccionado")
            };
        }

        public static ErroImportacao TipoActualizacaoInvalido()
        {
            // Separate from RadTipoActualizacaoInvalido, which gives RAD0003; this one yields
            // IAD0008 with its own key, so callers pick by the file type being read.
            return new ErroImportacao
            {
                CodigoErro = "IAD0008",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_TipoActualizacaoInvalido")
            };
        }

        public static ErroImportacao DestinatarioInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0009",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_DestinatarioInvalido")
            };
        }

        public static ErroImportacao OrigemActualizacaoInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0010",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_OrigemActualizacaoInvalido")
            };
        }

        /// <summary>
        /// The object holds only a code and text, so the IBAN at fault, if it is to be shown, has
        /// to be reported by the caller separately.
        /// </summary>
        public static ErroImportacao IbanInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0011",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_IbanInvalido")
            };
        }

        public static ErroImportacao TipoMovimentoInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0012",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_TipoMovimentoInvalido")
            };
        }

        public static ErroImportacao SituacaoAutorizacaoInvalida()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0013",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_SituacaoAutorizacaoInvalida")
            };
        }

        /// <summary>
        /// Like every factory here it validates and logs nothing; it only builds the error object
        /// with IAD0014.
        /// </summary>
        public static ErroImportacao SequenciaInesperada()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0014",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_SequenciaInesperada")
            };
        }

        public static ErroImportacao DataFicheiroErrada()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0015",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_DataFicheiroErrada")
            };
        }

        public static ErroImportacao TipoServicoEntidade()
        {
            return new ErroImportacao
            {
                CodigoErro = "IAD0016",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_TipoServicoEntidade")
            };
        }

        #endregion

        #region RETC
        /// <summary>
        /// RETC codes have a four-letter prefix, giving eight characters, as in RETC0001, against
        /// seven for every other group.
        /// </summary>
        public static ErroImportacao FicheiroNaoEsperado()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0001",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_FicheiroNaoEsperado")
            };
        }

        /// <summary>
        /// Checks no import history itself; it only packages RETC0002 and its text for a caller
        /// that has already found the repeat.
        /// </summary>
        public static ErroImportacao FicheiroJaImportado()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0002",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_FicheiroJaImportado")
            };
        }

        public static ErroImportacao ReferenciaLoteJaImportada()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0003",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_ReferenciaLoteJaImportada")
            };
        }

        public static ErroImportacao ReferenciaMovimentoNaoEsperada()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0004",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_ReferenciaMovimentoNaoEsperada")
            };
        }

        public static ErroImportacao FicheiroTipoErrado()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0006",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_FicheiroTipoErrado")
            };
        }

        public static ErroImportacao FicheiroTipoRetorno()
        {
            return new ErroImportacao
            {
                CodigoErro = "RETC0007",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_FicheiroTipoRetorno")
            };
        }
        #endregion

        #region CORE1.9
        /// <summary>
        /// C19 codes count from C190001 to C190010 in this region, one per factory in declaration
        /// order.
        /// </summary>
        public static ErroImportacao C19MandatoJaExistente()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190001",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19MandatoJaExistente")
            };
        }

        public static ErroImportacao C19ReferenciaObrigatoria()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190002",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19ReferenciaObrigatoria")
            };
        }

        public static ErroImportacao C19NomeObrigatorio()
        {
            // Reference and name get separate codes, C190002 and C190003, and one object carries
            // one code, so reporting both needs two errors.
            return new ErroImportacao
            {
                CodigoErro = "C190003",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19NomeObrigatorio")
            };
        }

        public static ErroImportacao C19ContaInvalida()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190004",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19ContaInvalida")
            };
        }

        public static ErroImportacao C19CodigoBancoNaoEncontrado()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190005",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19CodigoBancoNaoEncontrado")
            };
        }

        public static ErroImportacao C19EntidadeCredoraInvalidaDetalhe()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190006",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaDetalhe")
            };
        }

        public static ErroImportacao C19FicheiroSemDetalhes()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190007",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19FicheiroSemDetalhes")
            };
        }

        public static ErroImportacao C19LoteInvalido()
        {
            return new ErroImportacao
            {
                CodigoErro = "C190008",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19LoteInvalido")
            };
        }

        public static ErroImportacao C19EntidadeCredoraInvalidaLote()
        {
            // C19 creditor-entity errors are split by level: C190006 for a detail record and
            // C190009 for a batch.
            return new ErroImportacao
            {
                CodigoErro = "C190009",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaLote")
            };
        }

        public static ErroImportacao C19HeaderInvalido()
        {
            // Header errors exist per format, RadHeaderInvalido, IadHeaderInvalido and this one,
            // each with its own code, so a caller must pick the factory matching the file it
            // parses.
            return new ErroImportacao
            {
                CodigoErro = "C190010",
                MensagemFormato = TranslationResourceManager.Instance.
                    GetString("Business_Ficheiro_ErroImportacao_C19HeaderInvalido")
            };
        }
        #endregion   


	}
}

namespace Syvelin.Model.Resources {
    public partial class Traducoes {
        
        public static string BD_TipoMovimentoCobranca_OOFF {
            get {
                return ResourceManager.GetString("BD_TipoMovimentoCobranca_OOFF", resourceCulture);
            }
        }
        
        public static string BD_TipoMovimentoCobranca_RCUR {
            get {
                return ResourceManager.GetString("BD_TipoMovimentoCobranca_RCUR", resourceCulture);
            }
        }
        
        public static string BD_TipoMovimentoMandato_OOFF {
            get {
                return ResourceManager.GetString("BD_TipoMovimentoMandato_OOFF", resourceCulture);
            }
        }
        
        public static string BD_TipoMovimentoMandato_RCUR {
            get {
                return ResourceManager.GetString("BD_TipoMovimentoMandato_RCUR", resourceCulture);
            }
        }
        
        public static string BD_TipoServico_B2B {
            get {
                return ResourceManager.GetString("BD_TipoServico_B2B", resourceCulture);
            }
        }
        
        public static string BD_TipoServico_COR {
            get {
                return ResourceManager.GetString("BD_TipoServico_COR", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_aLaCardNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_aLaCardNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_BeneficiarioInexistente {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_BeneficiarioInexistente", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_BICNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_BICNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_EmailNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_EmailNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_FaxNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_FaxNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_IbanNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_IbanNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_MoedaNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_MoedaNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_Morada1NomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_Morada1NomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_Morada2NomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_Morada2NomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_NifNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_NifNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_NomeNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_NomeNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_NotasNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_NotasNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_OrdenanteInexistente {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_OrdenanteInexistente", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_OrdenanteNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_OrdenanteNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_PaisNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_PaisNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_ReferenciaNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_ReferenciaNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_TamanhoInvalido {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_TamanhoInvalido", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataAccess_LoadModel_TelefoneNomeCampo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataAccess_LoadModel_TelefoneNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_BIC_IncoerenteIban {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_BIC_IncoerenteIban", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_BIC_Invalido {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_BIC_Invalido", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBAN_DiferenteOrdenante {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBAN_DiferenteOrdenante", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBAN_IbanContaRequired {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBAN_IbanContaRequired", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBAN_PtInvalido {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBAN_PtInvalido", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBAN_Required {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBAN_Required", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBANALaCard_DiferenteOrdenante {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBANALaCard_DiferenteOrdenante", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBANALaCard_Invalido {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBANALaCard_Invalido", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_IBANALaCard_Required {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_IBANALaCard_Required", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_MontanteALaCard_InferiorLimite {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_MontanteALaCard_InferiorLimite", resourceCulture);
            }
        }
        
        public static string Business_BeneficiarioDataModel_MontanteALaCard_Positivo {
            get {
                return ResourceManager.GetString("Business_BeneficiarioDataModel_MontanteALaCard_Positivo", resourceCulture);
            }
        }
        
        public static string Business_EntidadeCredoraDataModel_CodigoActivacao_Invalido {
            get {
                return ResourceManager.GetString("Business_EntidadeCredoraDataModel_CodigoActivacao_Invalido", resourceCulture);
            }
        }
        
        public static string Business_EntidadeCredoraDataModel_IBAN_InvalidoBancoCtx {
            get {
                return ResourceManager.GetString("Business_EntidadeCredoraDataModel_IBAN_InvalidoBancoCtx", resourceCulture);
            }
        }
        
        public static string Business_EntidadeCredoraDataModel_NumeroEntidadeCredora_Unique {
            get {
                return ResourceManager.GetString("Business_EntidadeCredoraDataModel_NumeroEntidadeCredora_Unique", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_BancoDiferenteDoSeleccionado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_BancoDiferenteDoSeleccionado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19CodigoBancoNaoEncontrado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19CodigoBancoNaoEncontrado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19ContaInvalida {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19ContaInvalida", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaDetalhe {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaDetalhe", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaLote {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19EntidadeCredoraInvalidaLote", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19FicheiroSemDetalhes {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19FicheiroSemDetalhes", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19HeaderInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19HeaderInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19LoteInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19LoteInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19MandatoJaExistente {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19MandatoJaExistente", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19NomeObrigatorio {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19NomeObrigatorio", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_C19ReferenciaObrigatoria {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_C19ReferenciaObrigatoria", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_DataFicheiroErrada {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_DataFicheiroErrada", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_DestinatarioInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_DestinatarioInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_EntidadeCredoraNaoContextualizada {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_EntidadeCredoraNaoContextualizada", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ErroAcessoFicheiro {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ErroAcessoFicheiro", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ErroSequencia {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ErroSequencia", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ErroTecnico {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ErroTecnico", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_FicheiroInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_FicheiroInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_FicheiroJaImportado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_FicheiroJaImportado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_FicheiroNaoEsperado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_FicheiroNaoEsperado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_FicheiroTipoErrado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_FicheiroTipoErrado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_FicheiroTipoRetorno {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_FicheiroTipoRetorno", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_IadFicAplId1Invalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_IadFicAplId1Invalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_IadHeaderInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_IadHeaderInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_IadSddIdEserInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_IadSddIdEserInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_IadTraillerInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_IadTraillerInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_IbanInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_IbanInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_NumeroRegistosDetalheInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_NumeroRegistosDetalheInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_OrigemActualizacaoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_OrigemActualizacaoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_PropInvalida {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_PropInvalida", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_PS2BICInexistente {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_PS2BICInexistente", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadBancoCredorInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadBancoCredorInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadBancoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadBancoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadBicNaoEncontrado {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadBicNaoEncontrado", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadHeaderInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadHeaderInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadTipoActualizacaoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadTipoActualizacaoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RadTraillerInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RadTraillerInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ReferenciaLoteJaImportada {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ReferenciaLoteJaImportada", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ReferenciaMovimentoNaoEsperada {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ReferenciaMovimentoNaoEsperada", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_RegistoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_RegistoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_SequenciaInesperada {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_SequenciaInesperada", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_SituacaoAutorizacaoInvalida {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_SituacaoAutorizacaoInvalida", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_TipoActualizacaoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_TipoActualizacaoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_TipoMovimentoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_TipoMovimentoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_TipoRegistoInvalido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_TipoRegistoInvalido", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_TipoServicoEntidade {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_TipoServicoEntidade", resourceCulture);
            }
        }
        
        public static string Business_Ficheiro_ErroImportacao_ValorRecebido {
            get {
                return ResourceManager.GetString("Business_Ficheiro_ErroImportacao_ValorRecebido", resourceCulture);
            }
        }
        
        public static string Business_FicheiroCobrancas_Lotes_QtdInvalida {
            get {
                return ResourceManager.GetString("Business_FicheiroCobrancas_Lotes_QtdInvalida", resourceCulture);
            }
        }
        
        public static string Business_FicheiroTransferencias_Lotes_QtdInvalida {
            get {
                return ResourceManager.GetString("Business_FicheiroTransferencias_Lotes_QtdInvalida", resourceCulture);
            }
        }
        
        public static string Business_Importacao_Save_Invalid {
            get {
                return ResourceManager.GetString("Business_Importacao_Save_Invalid", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_BICNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_BICNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_CampoObrigatorio {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_CampoObrigatorio", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_IbanNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_IbanNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_MoradaNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_MoradaNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_NifNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_NifNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_NomeClienteNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_NomeClienteNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_NumeroMandatoNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_NumeroMandatoNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_ObservacoesNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_ObservacoesNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_TamanhoInvalido {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_TamanhoInvalido", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataAccess_LoadModel_TipoMovNomeCampo {
            get {
                return ResourceManager.GetString("Business_MandatoDataAccess_LoadModel_TipoMovNomeCampo", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataModel_Bic_IncoerenteIban {
            get {
                return ResourceManager.GetString("Business_MandatoDataModel_Bic_IncoerenteIban", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataModel_Bic_Invalid {
            get {
                return ResourceManager.GetString("Business_MandatoDataModel_Bic_Invalid", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataModel_Iban_PtInvalido {
            get {
                return ResourceManager.GetString("Business_MandatoDataModel_Iban_PtInvalido", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataModel_Iban_Required {
            get {
                return ResourceManager.GetString("Business_MandatoDataModel_Iban_Required", resourceCulture);
            }
        }
        
        public static string Business_MandatoDataModel_NumeroMandato_Unique {
            get {
                return ResourceManager.GetString("Business_MandatoDataModel_NumeroMandato_Unique", resourceCulture);
            }
        }
        
        public static string Business_MovimentoDDDataModel_DataLancamento_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoDDDataModel_DataLancamento_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoDDDataModel_Mandato_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoDDDataModel_Mandato_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoDDDataModel_Montante_Positivo {
            get {
                return ResourceManager.GetString("Business_MovimentoDDDataModel_Montante_Positivo", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_Beneficiario_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_Beneficiario_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_CategoriaMotivoCobranca_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_CategoriaMotivoCobranca_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_DataLancamento_Limite {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_DataLancamento_Limite", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_DataLancamento_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_DataLancamento_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_DataLancamentoDiaUtil {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_DataLancamentoDiaUtil", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_Moeda_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_Moeda_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_Montante_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_Montante_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_Montante1_Positivo {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_Montante1_Positivo", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_MontanteALaCard_InferiorLimite {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_MontanteALaCard_InferiorLimite", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_ReferenciaUtilizador_Required {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_ReferenciaUtilizador_Required", resourceCulture);
            }
        }
        
        public static string Business_MovimentoTCDataModel_ServicoUrgencia_DataErrada {
            get {
                return ResourceManager.GetString("Business_MovimentoTCDataModel_ServicoUrgencia_DataErrada", resourceCulture);
            }
        }
        
        public static string Business_OrdenanteDataModel_ContaDespesa_DiferenteIban {
            get {
                return ResourceManager.GetString("Business_OrdenanteDataModel_ContaDespesa_DiferenteIban", resourceCulture);
            }
        }
        
        public static string Business_OrdenanteDataModel_IBAN_InvalidoBancoCtx {
            get {
                return ResourceManager.GetString("Business_OrdenanteDataModel_IBAN_InvalidoBancoCtx", resourceCulture);
            }
        }
        
        public static string Business_OrdenanteDataModel_IBAN_Unique {
            get {
                return ResourceManager.GetString("Business_OrdenanteDataModel_IBAN_Unique", resourceCulture);
            }
        }
        
        public static string Business_RetornoCobrancas_ErroImportacao_AntesDe {
            get {
                return ResourceManager.GetString("Business_RetornoCobrancas_ErroImportacao_AntesDe", resourceCulture);
            }
        }
        
        public static string Business_RetornoCobrancas_ErroImportacao_DepoisDe {
            get {
                return ResourceManager.GetString("Business_RetornoCobrancas_ErroImportacao_DepoisDe", resourceCulture);
            }
        }
        
        public static string Business_RetornoCobrancas_ErroImportacao_DescritivoLetraLiquidacao {
            get {
                return ResourceManager.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraLiquidacao", resourceCulture);
            }
        }
        
        public static string Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPosLiq {
            get {
                return ResourceManager.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPosLiq", resourceCulture);
            }
        }
        
        public static string Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPreLiq {
            get {
                return ResourceManager.GetString("Business_RetornoCobrancas_ErroImportacao_DescritivoLetraPreLiq", resourceCulture);
            }
        }
        
        public static string Business_UtilizadorDataModel_Banco_PeloMenosUm {
            get {
                return ResourceManager.GetString("Business_UtilizadorDataModel_Banco_PeloMenosUm", resourceCulture);
            }
        }
        
        public static string Business_UtilizadorDataModel_Permissao_PeloMenosUm {
            get {
                return ResourceManager.GetString("Business_UtilizadorDataModel_Permissao_PeloMenosUm", resourceCulture);
            }
        }
        
        public static string Business_UtilizadorDataModel_Permissao_Required {
            get {
                return ResourceManager.GetString("Business_UtilizadorDataModel_Permissao_Required", resourceCulture);
            }
        }
        
        public static string Db_Moedas_Bolivar {
            get {
                return ResourceManager.GetString("Db_Moedas_Bolivar", resourceCulture);
            }
        }
        
        public static string Db_Moedas_CoroaCheca {
            get {
                return ResourceManager.GetString("Db_Moedas_CoroaCheca", resourceCulture);
            }
        }
        
        public static string Db_Moedas_CoroaDinamarquesa {
            get {
                return ResourceManager.GetString("Db_Moedas_CoroaDinamarquesa", resourceCulture);
            }
        }
        
        public static string Db_Moedas_CoroaNorueguesa {
            get {
                return ResourceManager.GetString("Db_Moedas_CoroaNorueguesa", resourceCulture);
            }
        }
        
        public static string Db_Moedas_CoroaSueca {
            get {
                return ResourceManager.GetString("Db_Moedas_CoroaSueca", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarAustraliano {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarAustraliano", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarCanadiano {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarCanadiano", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarDeHongKong {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarDeHongKong", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarDeSingapura {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarDeSingapura", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarDosEua {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarDosEua", resourceCulture);
            }
        }
        
        public static string Db_Moedas_DolarNeoZelandes {
            get {
                return ResourceManager.GetString("Db_Moedas_DolarNeoZelandes", resourceCulture);
            }
        }
        
        public static string Db_Moedas_Dracma {
            get {
                return ResourceManager.GetString("Db_Moedas_Dracma", resourceCulture);
            }
        }
        
        public static string Db_Moedas_Euro {
            get {
                return ResourceManager.GetString("Db_Moedas_Euro", resourceCulture);
            }
        }
        
        public static string Db_Moedas_Forint {
            get {
                return ResourceManager.GetString("Db_Moedas_Forint", resourceCulture);
            }
        }
        
        public static string Db_Moedas_FrancoSuico {
            get {
                return ResourceManager.GetString("Db_Moedas_FrancoSuico", resourceCulture);
            }
        }
        
        public static string Db_Moedas_KroonEstonio {
            get {
                return ResourceManager.GetString("Db_Moedas_KroonEstonio", resourceCulture);
            }
        }
    }
}

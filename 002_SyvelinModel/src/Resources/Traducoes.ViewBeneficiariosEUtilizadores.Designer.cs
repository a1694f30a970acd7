namespace Syvelin.Model.Resources {
    public partial class Traducoes {
        
        public static string View_TR_Beneficiario_ConfirmacaoEliminacao {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_ConfirmacaoEliminacao", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_ConfirmacaoTitulo {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_ConfirmacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_ListaTitulo {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_ListaTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_MarcaAguaCat1 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_MarcaAguaCat1", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_MarcaAguaCat2 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_MarcaAguaCat2", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_MarcaAguaIban {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_MarcaAguaIban", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_MarcaAguaNome {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_MarcaAguaNome", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_MarcaAguaPais {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_MarcaAguaPais", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_OpcaoNovo {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_OpcaoNovo", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_OpcaoProcura {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_OpcaoProcura", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_Titulo {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_Titulo", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ColunaCodigo", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ColunaInfTecnica", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ColunaMensagem", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Detalhes {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Detalhes", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ErroImportacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Importando {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Importando", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ListaErrosDemasiados", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_ListaErrosTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Localizacao {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Localizacao", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Processando {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Processando", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Sucesso {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Sucesso", resourceCulture);
            }
        }
        
        public static string View_TR_ImpRetorno_Titulo {
            get {
                return ResourceManager.GetString("View_TR_ImpRetorno_Titulo", resourceCulture);
            }
        }
        
        public static string View_TR_Interface_OpcaoBeneficiario {
            get {
                return ResourceManager.GetString("View_TR_Interface_OpcaoBeneficiario", resourceCulture);
            }
        }
        
        public static string View_TR_Interface_OpcaoExpTemp {
            get {
                return ResourceManager.GetString("View_TR_Interface_OpcaoExpTemp", resourceCulture);
            }
        }
        
        public static string View_TR_Interface_OpcaoImpTemp {
            get {
                return ResourceManager.GetString("View_TR_Interface_OpcaoImpTemp", resourceCulture);
            }
        }
        
        public static string View_TR_Interface_OpcaoOrdenante {
            get {
                return ResourceManager.GetString("View_TR_Interface_OpcaoOrdenante", resourceCulture);
            }
        }
        
        public static string View_TR_Movimentos_OpcaoCriacao {
            get {
                return ResourceManager.GetString("View_TR_Movimentos_OpcaoCriacao", resourceCulture);
            }
        }
        
        public static string View_TR_Movimentos_OpcaoHistFich {
            get {
                return ResourceManager.GetString("View_TR_Movimentos_OpcaoHistFich", resourceCulture);
            }
        }
        
        public static string View_TR_Movimentos_OpcaoHistMov {
            get {
                return ResourceManager.GetString("View_TR_Movimentos_OpcaoHistMov", resourceCulture);
            }
        }
        
        public static string View_TR_Movimentos_OpcaoImpor {
            get {
                return ResourceManager.GetString("View_TR_Movimentos_OpcaoImpor", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_AlterarContexto {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_AlterarContexto", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_AlterarContextoTitulo {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_AlterarContextoTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoBic {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoBic", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoContaDespesa {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoContaDespesa", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoBICBanco {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoBICBanco", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoContaDespesas {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoContaDespesas", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoEmail {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoEmail", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoFax {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoFax", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoIBAN {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoIBAN", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoMoedaConta {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoMoedaConta", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoMorada {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoMorada", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoNif {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoNif", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoNome {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoNome", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoNotas {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoNotas", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoOmissao {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoOmissao", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoPais {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoPais", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoEdicaoTelefone {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoEdicaoTelefone", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoIBAN {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoIBAN", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoMoeda {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoMoeda", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoNif {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoNif", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoNome {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoNome", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoOmissao {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoOmissao", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_CampoPais {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_CampoPais", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_ListaTitulo {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_ListaTitulo", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_OpcaoNovo {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_OpcaoNovo", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_OpcaoProcura {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_OpcaoProcura", resourceCulture);
            }
        }
        
        public static string View_TR_Ordenante_Titulo {
            get {
                return ResourceManager.GetString("View_TR_Ordenante_Titulo", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Assunto {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Assunto", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Autorizacao {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Autorizacao", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Data {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Data", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_DtProcessamentoLote {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_DtProcessamentoLote", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_EntidadeOrdenante {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_EntidadeOrdenante", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Ficheiro {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Iban {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Iban", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_IdFicheiro {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_IdFicheiro", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_MntTotal {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_MntTotal", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_MntTotalLote {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_MntTotalLote", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Moeda {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Moeda", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Morada {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Morada", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_MotivoTransf {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_MotivoTransf", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_NrLote {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_NrLote", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_NumeroLotes {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_NumeroLotes", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_QtdRegitos {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_QtdRegitos", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_QtdRegitosLote {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_QtdRegitosLote", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_Texto {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_Texto", resourceCulture);
            }
        }
        
        public static string View_Tr_RptCobrancas_TituloDestinatario {
            get {
                return ResourceManager.GetString("View_Tr_RptCobrancas_TituloDestinatario", resourceCulture);
            }
        }
        
        public static string View_Utilizador_ConfirmacaoEliminacao {
            get {
                return ResourceManager.GetString("View_Utilizador_ConfirmacaoEliminacao", resourceCulture);
            }
        }
        
        public static string View_Utilizador_ConfirmacaoTitulo {
            get {
                return ResourceManager.GetString("View_Utilizador_ConfirmacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_Utilizador_MarcaAguaPesquisa_CampoActivo {
            get {
                return ResourceManager.GetString("View_Utilizador_MarcaAguaPesquisa_CampoActivo", resourceCulture);
            }
        }
        
        public static string View_Utilizador_MarcaAguaPesquisa_CampoLogin {
            get {
                return ResourceManager.GetString("View_Utilizador_MarcaAguaPesquisa_CampoLogin", resourceCulture);
            }
        }
        
        public static string View_Utilizador_MarcaAguaPesquisa_CampoPermissoes {
            get {
                return ResourceManager.GetString("View_Utilizador_MarcaAguaPesquisa_CampoPermissoes", resourceCulture);
            }
        }
        
        public static string View_Utilizador_TituloPesquisa {
            get {
                return ResourceManager.GetString("View_Utilizador_TituloPesquisa", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoAtivo {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoAtivo", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoBancos {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoBancos", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoExpirada {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoExpirada", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoLogin {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoLogin", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoNome {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoNome", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoNovaPassword {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoNovaPassword", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoPassword {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoPassword", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoPasswordConfimacao {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoPasswordConfimacao", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_CampoPermissoes {
            get {
                return ResourceManager.GetString("View_Utilizadores_CampoPermissoes", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_Conta_PasswordExpirada {
            get {
                return ResourceManager.GetString("View_Utilizadores_Conta_PasswordExpirada", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_Indice_OpcaoNovo {
            get {
                return ResourceManager.GetString("View_Utilizadores_Indice_OpcaoNovo", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_Indice_OpcaoProcura {
            get {
                return ResourceManager.GetString("View_Utilizadores_Indice_OpcaoProcura", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_Password_Diferentes {
            get {
                return ResourceManager.GetString("View_Utilizadores_Password_Diferentes", resourceCulture);
            }
        }
        
        public static string View_Utilizadores_TituloDetalhe {
            get {
                return ResourceManager.GetString("View_Utilizadores_TituloDetalhe", resourceCulture);
            }
        }
    }
}

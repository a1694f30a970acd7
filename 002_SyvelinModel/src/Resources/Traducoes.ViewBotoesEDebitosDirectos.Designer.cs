namespace Syvelin.Model.Resources {
    public partial class Traducoes {

        public static string View_Botao_CriarSalario {
            get {
                return ResourceManager.GetString("View_Botao_CriarSalario", resourceCulture);
            }
        }

        public static string View_Botao_CriarSalarios {
            get {
                return ResourceManager.GetString("View_Botao_CriarSalarios", resourceCulture);
            }
        }

        public static string View_Botao_CriarTransferencia {
            get {
                return ResourceManager.GetString("View_Botao_CriarTransferencia", resourceCulture);
            }
        }

        public static string View_Botao_CriarTransferencias {
            get {
                return ResourceManager.GetString("View_Botao_CriarTransferencias", resourceCulture);
            }
        }

        public static string View_Botao_Detalhe {
            get {
                return ResourceManager.GetString("View_Botao_Detalhe", resourceCulture);
            }
        }

        public static string View_Botao_Eliminar {
            get {
                return ResourceManager.GetString("View_Botao_Eliminar", resourceCulture);
            }
        }

        public static string View_Botao_Exportar {
            get {
                return ResourceManager.GetString("View_Botao_Exportar", resourceCulture);
            }
        }

        public static string View_Botao_ExportarTemplate {
            get {
                return ResourceManager.GetString("View_Botao_ExportarTemplate", resourceCulture);
            }
        }

        public static string View_Botao_Gerar {
            get {
                return ResourceManager.GetString("View_Botao_Gerar", resourceCulture);
            }
        }

        public static string View_Botao_Gravar {
            get {
                return ResourceManager.GetString("View_Botao_Gravar", resourceCulture);
            }
        }

        public static string View_Botao_GravarFicheiro {
            get {
                return ResourceManager.GetString("View_Botao_GravarFicheiro", resourceCulture);
            }
        }

        public static string View_Botao_Importar {
            get {
                return ResourceManager.GetString("View_Botao_Importar", resourceCulture);
            }
        }

        public static string View_Botao_Imprimir {
            get {
                return ResourceManager.GetString("View_Botao_Imprimir", resourceCulture);
            }
        }

        public static string View_Botao_ImprimirFormulario {
            get {
                return ResourceManager.GetString("View_Botao_ImprimirFormulario", resourceCulture);
            }
        }

        public static string View_Botao_Login {
            get {
                return ResourceManager.GetString("View_Botao_Login", resourceCulture);
            }
        }

        public static string View_Botao_Procurar {
            get {
                return ResourceManager.GetString("View_Botao_Procurar", resourceCulture);
            }
        }

        public static string View_Botao_Prosseguir {
            get {
                return ResourceManager.GetString("View_Botao_Prosseguir", resourceCulture);
            }
        }

        public static string View_Botao_ReenviarMovimentos {
            get {
                return ResourceManager.GetString("View_Botao_ReenviarMovimentos", resourceCulture);
            }
        }

        public static string View_Botao_RelatorioFicheiro {
            get {
                return ResourceManager.GetString("View_Botao_RelatorioFicheiro", resourceCulture);
            }
        }

        public static string View_Botao_RelatorioMovimentos {
            get {
                return ResourceManager.GetString("View_Botao_RelatorioMovimentos", resourceCulture);
            }
        }

        public static string View_Botao_RemoverLinha {
            get {
                return ResourceManager.GetString("View_Botao_RemoverLinha", resourceCulture);
            }
        }

        public static string View_Botao_RemoverTodas {
            get {
                return ResourceManager.GetString("View_Botao_RemoverTodas", resourceCulture);
            }
        }

        public static string View_Botao_Voltar {
            get {
                return ResourceManager.GetString("View_Botao_Voltar", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_Aguarde {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_Aguarde", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_Detalhes {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_Detalhes", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_ErroDesconhecido {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_ErroDesconhecido", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_ErroGravacaoTitulo {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_ErroGravacaoTitulo", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_FalhaAutorizacao {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_FalhaAutorizacao", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_FicheiroGeradoConteudo {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_FicheiroGeradoConteudo", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_FicheiroGeradoTitulo {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_FicheiroGeradoTitulo", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_Gerando {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_Gerando", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_Localizacao {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_Localizacao", resourceCulture);
            }
        }

        public static string View_Comum_GravarFicheiro_LocalizacaoInvalida {
            get {
                return ResourceManager.GetString("View_Comum_GravarFicheiro_LocalizacaoInvalida", resourceCulture);
            }
        }

        public static string View_Data_A {
            get {
                return ResourceManager.GetString("View_Data_A", resourceCulture);
            }
        }

        public static string View_Data_De {
            get {
                return ResourceManager.GetString("View_Data_De", resourceCulture);
            }
        }

        public static string View_DD_Autorizacoes_ImpressaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_Autorizacoes_ImpressaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_AlterarContexto {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_AlterarContexto", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditBic {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditBic", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditCidade {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditCidade", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditCodAtivacao {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditCodAtivacao", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditCPostal {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditCPostal", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditCredorOmissao {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditCredorOmissao", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditEmpresa {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditEmpresa", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditIban {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditIban", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditMorada {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditMorada", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditNome {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditNome", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditNotas {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditNotas", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditNumero {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditNumero", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditPais {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditPais", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaEditTipoServico {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaEditTipoServico", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaIban {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaIban", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaNomeEmpresa {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaNomeEmpresa", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaNomeEntidade {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaNomeEntidade", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaNrEntidade {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaNrEntidade", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ColunaTipoServico {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ColunaTipoServico", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ConfirmacaoEliminacao {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ConfirmacaoEliminacao", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ConfirmacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ConfirmacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_DetalheTitulo {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_DetalheTitulo", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_LinkAlterarContexto {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_LinkAlterarContexto", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_OpcaoNovo {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_OpcaoNovo", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_OpcaoProcura {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_OpcaoProcura", resourceCulture);
            }
        }

        public static string View_DD_EntCredora_ProcuraTitulo {
            get {
                return ResourceManager.GetString("View_DD_EntCredora_ProcuraTitulo", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_Aguarde {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_Aguarde", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_ErroGravacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_ErroGravacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_FicheiroGeradoConteudo {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_FicheiroGeradoConteudo", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_FicheiroGeradoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_FicheiroGeradoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_Gerando {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_Gerando", resourceCulture);
            }
        }

        public static string View_DD_ExpCobrancas_LocalizacaoFicheiro {
            get {
                return ResourceManager.GetString("View_DD_ExpCobrancas_LocalizacaoFicheiro", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_CampoDataEnvio {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_CampoDataEnvio", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_CampoDtUltRetorno", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_CampoEstadoFicheiro {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_CampoEstadoFicheiro", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_CampoRefCliente {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_CampoRefCliente", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_CampoRefFicheiro {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_CampoRefFicheiro", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_FiltroDtCriacaoAte {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_FiltroDtCriacaoAte", resourceCulture);
            }
        }

        public static string View_DD_Ficheiros_FiltroDtCriacaoDe {
            get {
                return ResourceManager.GetString("View_DD_Ficheiros_FiltroDtCriacaoDe", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpBeneficiarios_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpBeneficiarios_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpC19_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpC19_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpIAD_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpIAD_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpMandatos_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpMandatos_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_IndisponivelDetalhe {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_IndisponivelDetalhe", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_IndisponivelTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_IndisponivelTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpRAD_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRAD_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ColunaCodigo", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ColunaInfTecnica", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ColunaMensagem", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Detalhes {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Detalhes", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ErroImportacaoTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ListaErrosDemasiados {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ListaErrosDemasiados", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_ListaErrosTitulo", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Processando {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Processando", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Sucesso {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Sucesso", resourceCulture);
            }
        }

        public static string View_DD_ImpRetorno_Titulo {
            get {
                return ResourceManager.GetString("View_DD_ImpRetorno_Titulo", resourceCulture);
            }
        }

        public static string View_DD_ImpTemplate_Importando {
            get {
                return ResourceManager.GetString("View_DD_ImpTemplate_Importando", resourceCulture);
            }
        }

        public static string View_DD_ImpTemplate_Localizacao {
            get {
                return ResourceManager.GetString("View_DD_ImpTemplate_Localizacao", resourceCulture);
            }
        }

        public static string View_DD_Interface_ExportarTemplateTexto {
            get {
                return ResourceManager.GetString("View_DD_Interface_ExportarTemplateTexto", resourceCulture);
            }
        }

        public static string View_DD_Interface_OpcaoEntCredora {
            get {
                return ResourceManager.GetString("View_DD_Interface_OpcaoEntCredora", resourceCulture);
            }
        }

        public static string View_DD_Interface_OpcaoExpTemplate {
            get {
                return ResourceManager.GetString("View_DD_Interface_OpcaoExpTemplate", resourceCulture);
            }
        }

        public static string View_DD_Interface_OpcaoImpTemplate {
            get {
                return ResourceManager.GetString("View_DD_Interface_OpcaoImpTemplate", resourceCulture);
            }
        }

        public static string View_DD_Interface_OpcaoMandatos {
            get {
                return ResourceManager.GetString("View_DD_Interface_OpcaoMandatos", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoCodCategMotCbr {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoCodCategMotCbr", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoDtLiquidacao {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoDtLiquidacao", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoDtUltRetorno", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoMntTotal {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoMntTotal", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoNrLote {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoNrLote", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoRecorre {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoRecorre", resourceCulture);
            }
        }

        public static string View_DD_Lotes_CampoSituacaoLote {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoSituacaoLote", resourceCulture);
            }
        }
    }
}

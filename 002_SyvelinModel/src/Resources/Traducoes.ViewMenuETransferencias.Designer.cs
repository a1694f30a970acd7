#pragma warning disable 1591

namespace Syvelin.Model.Resources {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado para tasdas as procuras de strings localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um membro, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str (por exemplo, via Visual Studio, isto deve ser /str:CSharp).
    public partial class Traducoes {
        
        public static string View_Mensagem_AlteracaoDadosConteudo {
            get {
                return ResourceManager.GetString("View_Mensagem_AlteracaoDadosConteudo", resourceCulture);
            }
        }
        
        public static string View_Mensagem_AlteracaoDadosTitulo {
            get {
                return ResourceManager.GetString("View_Mensagem_AlteracaoDadosTitulo", resourceCulture);
            }
        }
        
        public static string View_Menu_Admin {
            get {
                return ResourceManager.GetString("View_Menu_Admin", resourceCulture);
            }
        }
        
        public static string View_Menu_Admin_OpcaoTipologias {
            get {
                return ResourceManager.GetString("View_Menu_Admin_OpcaoTipologias", resourceCulture);
            }
        }
        
        public static string View_Menu_Admin_OpcaoUtilizadores {
            get {
                return ResourceManager.GetString("View_Menu_Admin_OpcaoUtilizadores", resourceCulture);
            }
        }
        
        public static string View_Menu_DD {
            get {
                return ResourceManager.GetString("View_Menu_DD", resourceCulture);
            }
        }
        
        public static string View_Menu_DD_OpcaoBd {
            get {
                return ResourceManager.GetString("View_Menu_DD_OpcaoBd", resourceCulture);
            }
        }
        
        public static string View_Menu_DD_OpcaoCredoras {
            get {
                return ResourceManager.GetString("View_Menu_DD_OpcaoCredoras", resourceCulture);
            }
        }
        
        public static string View_Menu_DD_OpcaoMandatos {
            get {
                return ResourceManager.GetString("View_Menu_DD_OpcaoMandatos", resourceCulture);
            }
        }
        
        public static string View_Menu_DD_OpcaoMovimentos {
            get {
                return ResourceManager.GetString("View_Menu_DD_OpcaoMovimentos", resourceCulture);
            }
        }
        
        public static string View_Menu_Definicoes {
            get {
                return ResourceManager.GetString("View_Menu_Definicoes", resourceCulture);
            }
        }
        
        public static string View_Menu_Definicoes_OpcaoSelecBanco {
            get {
                return ResourceManager.GetString("View_Menu_Definicoes_OpcaoSelecBanco", resourceCulture);
            }
        }
        
        public static string View_Menu_Inicio {
            get {
                return ResourceManager.GetString("View_Menu_Inicio", resourceCulture);
            }
        }
        
        public static string View_Menu_Inicio_OpcaoInicio {
            get {
                return ResourceManager.GetString("View_Menu_Inicio_OpcaoInicio", resourceCulture);
            }
        }
        
        public static string View_Menu_Titulo {
            get {
                return ResourceManager.GetString("View_Menu_Titulo", resourceCulture);
            }
        }
        
        public static string View_Menu_Titulo_OpcaoLogin {
            get {
                return ResourceManager.GetString("View_Menu_Titulo_OpcaoLogin", resourceCulture);
            }
        }
        
        public static string View_Menu_TR {
            get {
                return ResourceManager.GetString("View_Menu_TR", resourceCulture);
            }
        }
        
        public static string View_Menu_TR_Bd {
            get {
                return ResourceManager.GetString("View_Menu_TR_Bd", resourceCulture);
            }
        }
        
        public static string View_Menu_TR_OpcaoBeneficiarios {
            get {
                return ResourceManager.GetString("View_Menu_TR_OpcaoBeneficiarios", resourceCulture);
            }
        }
        
        public static string View_Menu_TR_OpcaoOrdenantes {
            get {
                return ResourceManager.GetString("View_Menu_TR_OpcaoOrdenantes", resourceCulture);
            }
        }
        
        public static string View_Menu_TR_OpcaoSalarios {
            get {
                return ResourceManager.GetString("View_Menu_TR_OpcaoSalarios", resourceCulture);
            }
        }
        
        public static string View_Menu_TR_OpcaoTransferencias {
            get {
                return ResourceManager.GetString("View_Menu_TR_OpcaoTransferencias", resourceCulture);
            }
        }
        
        public static string View_NaoImplementado {
            get {
                return ResourceManager.GetString("View_NaoImplementado", resourceCulture);
            }
        }
        
        public static string View_Notprovided {
            get {
                return ResourceManager.GetString("View_Notprovided", resourceCulture);
            }
        }
        
        public static string View_PagInicial {
            get {
                return ResourceManager.GetString("View_PagInicial", resourceCulture);
            }
        }
        
        public static string View_SemPermissoes {
            get {
                return ResourceManager.GetString("View_SemPermissoes", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_AplicacaoDesactualizada {
            get {
                return ResourceManager.GetString("View_Shell_Versao_AplicacaoDesactualizada", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_DetalheActualizacao {
            get {
                return ResourceManager.GetString("View_Shell_Versao_DetalheActualizacao", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_NovaVersao {
            get {
                return ResourceManager.GetString("View_Shell_Versao_NovaVersao", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_Required {
            get {
                return ResourceManager.GetString("View_Shell_Versao_Required", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_Titulo {
            get {
                return ResourceManager.GetString("View_Shell_Versao_Titulo", resourceCulture);
            }
        }
        
        public static string View_Shell_Versao_VersaoActual {
            get {
                return ResourceManager.GetString("View_Shell_Versao_VersaoActual", resourceCulture);
            }
        }
        
        public static string View_TC_BeneficiariosIndice_OpcaoImpPS2 {
            get {
                return ResourceManager.GetString("View_TC_BeneficiariosIndice_OpcaoImpPS2", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_CampoDataEnvio {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_CampoDataEnvio", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_CampoDtUltRetorno", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_CampoEstadoFicheiro {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_CampoEstadoFicheiro", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_CampoRefCliente {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_CampoRefCliente", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_CampoRefFicheiro {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_CampoRefFicheiro", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_FiltroDtCriacaoAte {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_FiltroDtCriacaoAte", resourceCulture);
            }
        }

        public static string View_TC_Ficheiros_FiltroDtCriacaoDe {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_FiltroDtCriacaoDe", resourceCulture);
            }
        }
        
        public static string View_TC_Ficheiros_MarcaAguaBeneficiario {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_MarcaAguaBeneficiario", resourceCulture);
            }
        }
        
        public static string View_TC_Ficheiros_MarcaAguaEstado {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_MarcaAguaEstado", resourceCulture);
            }
        }
        
        public static string View_TC_Ficheiros_MarcaAguaMontante {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_MarcaAguaMontante", resourceCulture);
            }
        }
        
        public static string View_TC_Ficheiros_MarcaAguaRefFicheiro {
            get {
                return ResourceManager.GetString("View_TC_Ficheiros_MarcaAguaRefFicheiro", resourceCulture);
            }
        }

        public static string View_TC_ImpPS2_ColunaCodigo {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ColunaCodigo", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ColunaInfTecnica {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ColunaInfTecnica", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ColunaMensagem {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ColunaMensagem", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Detalhes {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Detalhes", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ErroImportacaoTitulo {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ErroImportacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Importando {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Importando", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ListaErrosAvisoAnomalia {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ListaErrosAvisoAnomalia", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ListaErrosDemasPS2os {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ListaErrosDemasPS2os", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_ListaErrosTitulo {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_ListaErrosTitulo", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Localizacao {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Localizacao", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Processando {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Processando", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Sucesso {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Sucesso", resourceCulture);
            }
        }
        
        public static string View_TC_ImpPS2_Titulo {
            get {
                return ResourceManager.GetString("View_TC_ImpPS2_Titulo", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoDtLiquidacao {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoDtLiquidacao", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoDtUltRetorno", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoMntTotal {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoMntTotal", resourceCulture);
            }
        }

        public static string View_TC_Lotes_CampoMoeda {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoMoeda", resourceCulture);
            }
        }

        public static string View_TC_Lotes_CampoMotTransf {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoMotTransf", resourceCulture);
            }
        }

        public static string View_TC_Lotes_CampoNrLote {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoNrLote", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoSituacaoLote {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoSituacaoLote", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoTotRegist {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoTotRegist", resourceCulture);
            }
        }
        
        public static string View_TC_Lotes_CampoUrgencia {
            get {
                return ResourceManager.GetString("View_TC_Lotes_CampoUrgencia", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_CampoCodIso {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoCodIso", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoCodRetorno {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoCodRetorno", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoDtLiquidacao {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoDtLiquidacao", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoDtProcessamento {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoDtProcessamento", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoDtUltRetorno", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditCodMotTransf {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditCodMotTransf", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditDtProcessamento {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditDtProcessamento", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditFiltroCat1 {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditFiltroCat1", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditFiltroCat2 {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditFiltroCat2", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditRefCredor {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditRefCredor", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEditRefMovimento {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEditRefMovimento", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoEstado {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoEstado", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoIban {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoIban", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoIbanOrdenante {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoIbanOrdenante", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoInfAdicional {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoInfAdicional", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoMoeda {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoMoeda", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoMontante {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoMontante", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoMontanteALaCard {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoMontanteALaCard", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoMontanteAvisoIndisponivel {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoMontanteAvisoIndisponivel", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_CampoMotTransf {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoMotTransf", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoNomeBenef {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoNomeBenef", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoRefOrdenante {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoRefOrdenante", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_CampoUrgencia {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_CampoUrgencia", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_DataLancamentoErro {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_DataLancamentoErro", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_EliminacaoAviso {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_EliminacaoAviso", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_EliminacaoTitulo {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_EliminacaoTitulo", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_FiltroDtMMovimentoAte {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_FiltroDtMMovimentoAte", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_FiltroDtMMovimentoDe {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_FiltroDtMMovimentoDe", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_FiltroDtMovimentoAte {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_FiltroDtMovimentoAte", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_FiltroDtMovimentoDe {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_FiltroDtMovimentoDe", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_ListaFicheirosSalarios {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_ListaFicheirosSalarios", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_ListaFicheirosTransf {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_ListaFicheirosTransf", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_ListaLotes {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_ListaLotes", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_ListaMovs {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_ListaMovs", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MarcaAguaCat1 {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MarcaAguaCat1", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MarcaAguaCat2 {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MarcaAguaCat2", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MarcaAguaEstado {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MarcaAguaEstado", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MarcaAguaEstadoMov {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MarcaAguaEstadoMov", resourceCulture);
            }
        }

        public static string View_TC_Movimentos_MassivaAviso {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MassivaAviso", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MassivaTitulo {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MassivaTitulo", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MontanteTotal {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MontanteTotal", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MontateTotal {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MontateTotal", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_MontateTotalALaCard {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_MontateTotalALaCard", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_RelatorioTitulo {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_RelatorioTitulo", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_ResumoTotais {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_ResumoTotais", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_Titulo {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_Titulo", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_TituloSalarios {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_TituloSalarios", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_TituloTransferencias {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_TituloTransferencias", resourceCulture);
            }
        }
        
        public static string View_TC_Movimentos_TotalMovimento {
            get {
                return ResourceManager.GetString("View_TC_Movimentos_TotalMovimento", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Cod_Categ_Mot_Cbr {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Cod_Categ_Mot_Cbr", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Cod_Retorno {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Cod_Retorno", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Data_Envio {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Data_Envio", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Data_Ult_Retorno {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Data_Ult_Retorno", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Dt_Liquidacao {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Dt_Liquidacao", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Dt_Processamento {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Dt_Processamento", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Dt_Ult_Retorno {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Dt_Ult_Retorno", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Estado {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Estado", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Estado_Ficheiro {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Estado_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Ficheiro {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_IBAN {
            get {
                return ResourceManager.GetString("View_TC_RptMov_IBAN", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Lote {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Lote", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Moeda {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Moeda", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Montante {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Montante", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Montante_Total {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Montante_Total", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Movimentos {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Movimentos", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Nome_Cliente {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Nome_Cliente", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Nr_Lote {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Nr_Lote", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Ref {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Ref", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Ref_Cliente {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Ref_Cliente", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Ref_Ficheiro {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Ref_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Situacao_Lote {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Situacao_Lote", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Total_Registos {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Total_Registos", resourceCulture);
            }
        }
        
        public static string View_TC_RptMov_Urgencia {
            get {
                return ResourceManager.GetString("View_TC_RptMov_Urgencia", resourceCulture);
            }
        }
        
        public static string View_Tipologias_Indice_OpcaoBICs {
            get {
                return ResourceManager.GetString("View_Tipologias_Indice_OpcaoBICs", resourceCulture);
            }
        }
        
        public static string View_Tipologias_Indice_OpcaoDDCat1 {
            get {
                return ResourceManager.GetString("View_Tipologias_Indice_OpcaoDDCat1", resourceCulture);
            }
        }
        
        public static string View_Tipologias_Indice_OpcaoDDCat2 {
            get {
                return ResourceManager.GetString("View_Tipologias_Indice_OpcaoDDCat2", resourceCulture);
            }
        }
        
        public static string View_Tipologias_Indice_OpcaoTCCat1 {
            get {
                return ResourceManager.GetString("View_Tipologias_Indice_OpcaoTCCat1", resourceCulture);
            }
        }
        
        public static string View_Tipologias_Indice_OpcaoTCCat2 {
            get {
                return ResourceManager.GetString("View_Tipologias_Indice_OpcaoTCCat2", resourceCulture);
            }
        }

        public static string View_TR_Beneficiario_CampoBIC {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoBIC", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoCategoria1 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoCategoria1", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoCategoria2 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoCategoria2", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditALaCardIban {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditALaCardIban", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditALaCardMnt {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditALaCardMnt", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditALaCardTem {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditALaCardTem", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditBic {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditBic", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditCat1 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditCat1", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditCat2 {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditCat2", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditConta {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditConta", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditEmail {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditEmail", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditFax {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditFax", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditIban {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditIban", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditMoedaTransf {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditMoedaTransf", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditMontanteTransf {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditMontanteTransf", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditMontanteVenc {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditMontanteVenc", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditMorada {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditMorada", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditNIF {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditNIF", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditNome {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditNome", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditNotas {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditNotas", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditPais {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditPais", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditReferencia {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditReferencia", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoEditTelefone {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoEditTelefone", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoIban {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoIban", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoMoeda {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoMoeda", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoNome {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoNome", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoPais {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoPais", resourceCulture);
            }
        }
        
        public static string View_TR_Beneficiario_CampoReferencia {
            get {
                return ResourceManager.GetString("View_TR_Beneficiario_CampoReferencia", resourceCulture);
            }
        }
    }
}

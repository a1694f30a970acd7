namespace Syvelin.Model.Resources {
    public partial class Traducoes {
        
        public static string View_DD_Lotes_CampoTotRegist {
            get {
                return ResourceManager.GetString("View_DD_Lotes_CampoTotRegist", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoAlteradoPor {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoAlteradoPor", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoBic {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoBic", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoDtAlteracao {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoDtAlteracao", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoDtLimite {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoDtLimite", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditBic {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditBic", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditCat1 {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditCat1", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditCat2 {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditCat2", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditCodCategMotCbr {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditCodCategMotCbr", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditDtAssin {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditDtAssin", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditDtEstado {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditDtEstado", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditDtLimAutor {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditDtLimAutor", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditDtUltAtuali {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditDtUltAtuali", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditEmAlteracao {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditEmAlteracao", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditEstado {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditEstado", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditIban {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditIban", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditMntCobranca {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditMntCobranca", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditMntLimAutor {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditMntLimAutor", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditModificadoPor {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditModificadoPor", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditMorada {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditMorada", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditNif {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditNif", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditNMandato {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditNMandato", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditNomeCliente {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditNomeCliente", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditObservacoes {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditObservacoes", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditOrigemUltAtuali {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditOrigemUltAtuali", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditPerUti {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditPerUti", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditSituacaoAOS {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditSituacaoAOS", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditTipoMov {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditTipoMov", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEditTipoUltAtuali {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEditTipoUltAtuali", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoEstado {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoEstado", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoIban {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoIban", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoMntLimite {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoMntLimite", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoNif {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoNif", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoNome {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoNome", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoNrMandato {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoNrMandato", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoSequenciador {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoSequenciador", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoTipoMovimento {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoTipoMovimento", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_CampoUtilizador {
            get {
                return ResourceManager.GetString("View_DD_Mandato_CampoUtilizador", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_ConfirmacaoEliminacao {
            get {
                return ResourceManager.GetString("View_DD_Mandato_ConfirmacaoEliminacao", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_ConfirmacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_Mandato_ConfirmacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_DetalheTitulo {
            get {
                return ResourceManager.GetString("View_DD_Mandato_DetalheTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_FiltroDataAlteracaoA {
            get {
                return ResourceManager.GetString("View_DD_Mandato_FiltroDataAlteracaoA", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_FiltroDataAlteracaoDe {
            get {
                return ResourceManager.GetString("View_DD_Mandato_FiltroDataAlteracaoDe", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_HistoricoDetalheTitulo {
            get {
                return ResourceManager.GetString("View_DD_Mandato_HistoricoDetalheTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Mandato_HistoricoTitulo {
            get {
                return ResourceManager.GetString("View_DD_Mandato_HistoricoTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_ListaTitulo {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_ListaTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_MarcaAguaCat1 {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_MarcaAguaCat1", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_MarcaAguaCat2 {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_MarcaAguaCat2", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_MarcaAguaEstado {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_MarcaAguaEstado", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_MarcaAguaIban {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_MarcaAguaIban", resourceCulture);
            }
        }
        
        public static string View_DD_Mandatos_MarcaAguaNrMandato {
            get {
                return ResourceManager.GetString("View_DD_Mandatos_MarcaAguaNrMandato", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_DetalheNovoTitulo {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_DetalheNovoTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoEditar {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoEditar", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoHistorico {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoHistorico", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoImpC19 {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoImpC19", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoImpIAD {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoImpIAD", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoImpRad {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoImpRad", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoMovimentos {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoMovimentos", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoNovo {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoNovo", resourceCulture);
            }
        }
        
        public static string View_DD_MandatosIndice_OpcaoProcura {
            get {
                return ResourceManager.GetString("View_DD_MandatosIndice_OpcaoProcura", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoCodRetorno {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoCodRetorno", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoData {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoData", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoDtLiquidacao {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoDtLiquidacao", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoDtProcessamento {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoDtProcessamento", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoDtUltRetorno {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoDtUltRetorno", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEditDtProcessamento {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEditDtProcessamento", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEditFiltroCat1 {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEditFiltroCat1", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEditFiltroCat2 {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEditFiltroCat2", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEditRefCredor {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEditRefCredor", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEditRefMovimento {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEditRefMovimento", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoEstado {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoEstado", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoIban {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoIban", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoInfAdicional {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoInfAdicional", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoMontante {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoMontante", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoNomeCliente {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoNomeCliente", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoNrMandato {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoNrMandato", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_CampoRefMovimento {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_CampoRefMovimento", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_EliminacaoAviso {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_EliminacaoAviso", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_EliminacaoTitulo {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_EliminacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_FiltroDtMMovimentoAte {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_FiltroDtMMovimentoAte", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_FiltroDtMMovimentoDe {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_FiltroDtMMovimentoDe", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_ListaFicheiros {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_ListaFicheiros", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_ListaLotes {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_ListaLotes", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_ListaMovs {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_ListaMovs", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MarcaAguaCat1 {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MarcaAguaCat1", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MarcaAguaCat2 {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MarcaAguaCat2", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MarcaAguaEstadoMov {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MarcaAguaEstadoMov", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MarcaAguaMandato {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MarcaAguaMandato", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MassivaAviso {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MassivaAviso", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MassivaTitulo {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MassivaTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MontanteTotal {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MontanteTotal", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_MontateTotal {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_MontateTotal", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_QtdRegitos {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_QtdRegitos", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_RelatorioTitulo {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_RelatorioTitulo", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_ResumoTotais {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_ResumoTotais", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_Titulo {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_Titulo", resourceCulture);
            }
        }
        
        public static string View_DD_Movimentos_TotalMovimento {
            get {
                return ResourceManager.GetString("View_DD_Movimentos_TotalMovimento", resourceCulture);
            }
        }
        
        public static string View_DD_MovimentosIndice_OpcaoCriacao {
            get {
                return ResourceManager.GetString("View_DD_MovimentosIndice_OpcaoCriacao", resourceCulture);
            }
        }
        
        public static string View_DD_MovimentosIndice_OpcaoHistoricoFich {
            get {
                return ResourceManager.GetString("View_DD_MovimentosIndice_OpcaoHistoricoFich", resourceCulture);
            }
        }
        
        public static string View_DD_MovimentosIndice_OpcaoHistoricoMov {
            get {
                return ResourceManager.GetString("View_DD_MovimentosIndice_OpcaoHistoricoMov", resourceCulture);
            }
        }
        
        public static string View_DD_MovimentosIndice_OpcaoImpRetorno {
            get {
                return ResourceManager.GetString("View_DD_MovimentosIndice_OpcaoImpRetorno", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Assunto {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Assunto", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Autorizacao {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Autorizacao", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Data {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Data", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_DtProcessamentoLote {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_DtProcessamentoLote", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_EntidadeCredora {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_EntidadeCredora", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Ficheiro {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_IbanCredor {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_IbanCredor", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_IdFicheiro {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_IdFicheiro", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_MntTotal {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_MntTotal", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_MntTotalLote {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_MntTotalLote", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Morada {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Morada", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_MotivoCobrancaLote {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_MotivoCobrancaLote", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_NomeCredor {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_NomeCredor", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_NrLote {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_NrLote", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_NumeroLotes {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_NumeroLotes", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_QtdRegitos {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_QtdRegitos", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_QtdRegitosLote {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_QtdRegitosLote", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_Texto {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_Texto", resourceCulture);
            }
        }
        
        public static string View_DD_RptCobrancas_TituloDestinatario {
            get {
                return ResourceManager.GetString("View_DD_RptCobrancas_TituloDestinatario", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Cod_Categ_Mot_Cbr {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Cod_Categ_Mot_Cbr", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Cod_Retorno {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Cod_Retorno", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Data_Envio {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Data_Envio", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Data_Ult_Retorno {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Data_Ult_Retorno", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Dt_Liquidacao {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Dt_Liquidacao", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Dt_Processamento {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Dt_Processamento", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Dt_Ult_Retorno {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Dt_Ult_Retorno", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Estado {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Estado", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Estado_Ficheiro {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Estado_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Ficheiro {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_IBAN {
            get {
                return ResourceManager.GetString("View_DD_RptMov_IBAN", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Lote {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Lote", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Montante {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Montante", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Montante_Total {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Montante_Total", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Movimentos {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Movimentos", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_N_Mandato {
            get {
                return ResourceManager.GetString("View_DD_RptMov_N_Mandato", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Nome_Cliente {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Nome_Cliente", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Nr_Lote {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Nr_Lote", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Recorrencia {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Recorrencia", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Ref {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Ref", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Ref_Cliente {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Ref_Cliente", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Ref_Ficheiro {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Ref_Ficheiro", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Situacao_Lote {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Situacao_Lote", resourceCulture);
            }
        }
        
        public static string View_DD_RptMov_Total_Registos {
            get {
                return ResourceManager.GetString("View_DD_RptMov_Total_Registos", resourceCulture);
            }
        }
        
        public static string View_FatalError {
            get {
                return ResourceManager.GetString("View_FatalError", resourceCulture);
            }
        }
        
        public static string View_Ficheiro_DialogoGravacao_NomeFicheiro {
            get {
                return ResourceManager.GetString("View_Ficheiro_DialogoGravacao_NomeFicheiro", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosBeneficiarios {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosBeneficiarios", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosC19 {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosC19", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosCsv {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosCsv", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosIAD {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosIAD", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosMandatos {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosMandatos", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosPS2 {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosPS2", resourceCulture);
            }
        }
        
        public static string View_Filtro_FicheirosXml {
            get {
                return ResourceManager.GetString("View_Filtro_FicheirosXml", resourceCulture);
            }
        }
        
        public static string View_Filtro_ImpRAD {
            get {
                return ResourceManager.GetString("View_Filtro_ImpRAD", resourceCulture);
            }
        }
        
        public static string View_FiltroTitulo {
            get {
                return ResourceManager.GetString("View_FiltroTitulo", resourceCulture);
            }
        }
        
        public static string View_Formulario_ErroConteudo {
            get {
                return ResourceManager.GetString("View_Formulario_ErroConteudo", resourceCulture);
            }
        }
        
        public static string View_Formulario_ErroTitulo {
            get {
                return ResourceManager.GetString("View_Formulario_ErroTitulo", resourceCulture);
            }
        }
        
        public static string View_Grelha_AccaoDemoradaConfirmacao {
            get {
                return ResourceManager.GetString("View_Grelha_AccaoDemoradaConfirmacao", resourceCulture);
            }
        }
        
        public static string View_Grelha_AccaoDemoradaConteudo {
            get {
                return ResourceManager.GetString("View_Grelha_AccaoDemoradaConteudo", resourceCulture);
            }
        }
        
        public static string View_Grelha_CarregandoItem {
            get {
                return ResourceManager.GetString("View_Grelha_CarregandoItem", resourceCulture);
            }
        }
        
        public static string View_Grelha_CarregandoLista {
            get {
                return ResourceManager.GetString("View_Grelha_CarregandoLista", resourceCulture);
            }
        }
        
        public static string View_Login_AplicacaoEmUso {
            get {
                return ResourceManager.GetString("View_Login_AplicacaoEmUso", resourceCulture);
            }
        }
        
        public static string View_Login_CampoBanco {
            get {
                return ResourceManager.GetString("View_Login_CampoBanco", resourceCulture);
            }
        }
        
        public static string View_Login_CampoLingua {
            get {
                return ResourceManager.GetString("View_Login_CampoLingua", resourceCulture);
            }
        }
        
        public static string View_Login_CampoLogin {
            get {
                return ResourceManager.GetString("View_Login_CampoLogin", resourceCulture);
            }
        }
        
        public static string View_Login_CampoPassword {
            get {
                return ResourceManager.GetString("View_Login_CampoPassword", resourceCulture);
            }
        }
        
        public static string View_Login_EmUso_Por {
            get {
                return ResourceManager.GetString("View_Login_EmUso_Por", resourceCulture);
            }
        }
        
        public static string View_Login_EmUso_UltimoAcesso {
            get {
                return ResourceManager.GetString("View_Login_EmUso_UltimoAcesso", resourceCulture);
            }
        }
        
        public static string View_Login_ErroAutenticacaoTitulo {
            get {
                return ResourceManager.GetString("View_Login_ErroAutenticacaoTitulo", resourceCulture);
            }
        }
        
        public static string View_Login_ErroFaltaAcessoBanco {
            get {
                return ResourceManager.GetString("View_Login_ErroFaltaAcessoBanco", resourceCulture);
            }
        }
        
        public static string View_Login_ErroLoginCredenciais {
            get {
                return ResourceManager.GetString("View_Login_ErroLoginCredenciais", resourceCulture);
            }
        }
        
        public static string View_Login_ErroLoginInactivo {
            get {
                return ResourceManager.GetString("View_Login_ErroLoginInactivo", resourceCulture);
            }
        }
        
        public static string View_Login_ForcarLogout {
            get {
                return ResourceManager.GetString("View_Login_ForcarLogout", resourceCulture);
            }
        }
    }
}

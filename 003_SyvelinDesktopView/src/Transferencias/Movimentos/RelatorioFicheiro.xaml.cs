using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Desktop.View;
using Syvelin.Model.Resources;
using FirstFloor.ModernUI.Windows;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Interaction logic for RelatorioFicheiro.xaml
    /// </summary>
    public partial class RelatorioFicheiro : UserControl, IContent
    {
        RelatorioFicheiroViewModel viewModel;
        private IContainer contextoContainer = null;
        private System.Windows.Forms.BindingSource contextoBindingSource;
        private IContainer lotesContainer = null;
        private System.Windows.Forms.BindingSource lotesBindingSource;

        private bool _isReportViewerLoaded;
        public RelatorioFicheiro()
        {
            // Subscribed before InitializeComponent because Initialized is raised while the XAML
            // loads.
            this.Initialized += RelatorioFicheiro_Initialized;
            InitializeComponent();
            
        }

        private void RelatorioFicheiro_Initialized(object sender, EventArgs e)
        {
            // The view model starts printing through this delegate, so it never touches the
            // WinForms viewer.
            viewModel = new RelatorioFicheiroViewModel { ImprimirRelatorio = new Action(ImprimeRelatorio) };
            DataContext = viewModel;
            PrepareReport();
            
        }


        private void PrepareReport()
        {  
            // Runs only once. A second run would add the data sources again under the same names.
            if (_isReportViewerLoaded) return;
            _isReportViewerLoaded = true;
            #region cria dados de cabeçalho do relatório
            ReportDataSource ContextoReportSource = new ReportDataSource();
            contextoContainer = new Container();
            contextoBindingSource = new System.Windows.Forms.BindingSource(contextoContainer);
            ((System.ComponentModel.ISupportInitialize)(this.contextoBindingSource)).BeginInit();
            // These names must match the dataset names declared in the rdlc definition.
            ContextoReportSource.Name = "DsContexto";
            ContextoReportSource.Value = contextoBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ContextoReportSource);
            #endregion

            #region cria dados do corpo do relatório
            ReportDataSource MandatosReportSource = new ReportDataSource();
            lotesContainer = new Container();
            lotesBindingSource = new System.Windows.Forms.BindingSource(lotesContainer);
            ((System.ComponentModel.ISupportInitialize)(this.lotesBindingSource)).BeginInit();
            MandatosReportSource.Name = "Lotes";
            MandatosReportSource.Value = this.lotesBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(MandatosReportSource);
            #endregion

            #region //inicialização do reportViewer
            //barra de navegação do reportviewer
            reportViewer.ShowToolBar = true;
            //botão zoom + e -
            reportViewer.ShowZoomControl = true;
           //botão que aparece quando reportviewer está a processar
            reportViewer.ShowStopButton = false;
            //botão de refresh do reportviewer - não é usado pois o relatório é refrescado no onnavigatedto
            reportViewer.ShowRefreshButton = false;
            //barra de dialogo para inserção de parametros do reportviewer (na nossa aplicação são passados por interface grafica)            
            reportViewer.ShowPromptAreaButton = false;
            //barra de progresso do reportviewer 
            reportViewer.ShowProgress = true;
            //botão de impressão no reportviewer
            reportViewer.ShowPrintButton = false;
            //pequenas caixas de dialogo para inserção de parametros do reportviewer (na nossa aplicação são passados por interface grafica) 
            reportViewer.ShowParameterPrompts = false;
            //seta que permite navegar por livros no reportviewer
            reportViewer.ShowPageNavigationControls = true;
            //botão para exportação de resultados no reportviewer
            reportViewer.ShowExportButton = false;
            //botões de pesquisa no relatorio do reportviewer
            reportViewer.ShowFindControls = false;
            //botão que permite navegar entre os diferentes grupos de dados do relatorio no reportviewer
            reportViewer.ShowDocumentMapButton = false;
            //botão de login error reportviewer
            reportViewer.ShowCredentialPrompts = false;
            //menu contextual do report viewer
            reportViewer.ShowContextMenu = false;
            //botão para voltar atrás no reportviewer
            reportViewer.ShowBackButton = false;
            //serve para definir o modo de visualização - neste caso como não se usam serviço é local report 
            //para usar com serviços é necessário usar reportViewer.Processing
            reportViewer.SetDisplayMode(Microsoft.Reporting.WinForms.DisplayMode.PrintLayout);
            //zoom
            reportViewer.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            #endregion

            #region // localização de string do report viewer para condição da cobrança
            //busca o report para localiza-lo
            var assembly = Assembly.GetExecutingAssembly();
            var resourceName = "Syvelin.Desktop.View.Transferencias.Report.RelatorioFicheiroCobrancas.rdlc";
            var doc = new XmlDocument();
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            {
                doc.Load(stream);
                var nodes = doc.SelectNodes("//*[local-name() ='Value']");

                //chaveamento das string
                foreach (XmlNode node in nodes)
                {
                    var value = node.InnerText;
                    // Only values written as #key# with at least one character between the marks
                    // are translated, e.g. "#Total#" looks up "Total". "##" and "#" stay as they
                    // are.
                    if (value.StartsWith("#") && value.EndsWith("#") && value.Length > 2)
                    {
                        var key = value.Substring(1, value.Length - 2);
                        // Only the in-memory XmlDocument is changed. The embedded rdlc resource
                        // keeps its #key# placeholders.
                        node.InnerText =TranslationResourceManager.Instance.GetString(key);
                    }
                }
            }

            //cria memory stream
            MemoryStream memStream = new MemoryStream();
            //grava document no memory stream
            doc.Save(memStream);
            //limpar o buffer
            memStream.Flush();
            //carregar o memory stream
            memStream.Position = 0;

            //passar o relatorio com os texto ja traduzidos para o memory stream
            reportViewer.LocalReport.LoadReportDefinition(memStream);
            //carrega os dados de cabeçalho do rdlc
            reportViewer.LocalReport.SetParameters(new Microsoft.Reporting.WinForms.ReportParameter("contrycode", ContextoAplicacao.Instance.Lingua.CodigoIso));

            #endregion

            //"fecha" os DataSourse
            ((System.ComponentModel.ISupportInitialize)(this.contextoBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lotesBindingSource)).EndInit();
        }

        private void ImprimeRelatorio()
        {
            //vai mostrar a janela de impressão
            this.reportViewer.PrintDialog();


        }

        #region métodos do ModernUI
        public void OnFragmentNavigation(FirstFloor.ModernUI.Windows.Navigation.FragmentNavigationEventArgs e)
        {

        }

        public void OnNavigatedFrom(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(FirstFloor.ModernUI.Windows.Navigation.NavigationEventArgs e)
        {
            // Data is reloaded on every arrival at the page.
            viewModel.Inicializar();
            // The header is wrapped in a one-item list so the "DsContexto" dataset has exactly one
            // row.
            List<RelatorioFicheiroResumoDataModel> contextos = new List<RelatorioFicheiroResumoDataModel>();
            contextos.Add(viewModel.Contexto);
            contextoBindingSource.DataSource = contextos;
            lotesBindingSource.DataSource = viewModel.Lotes;
            this.reportViewer.RefreshReport();
        }

        public void OnNavigatingFrom(FirstFloor.ModernUI.Windows.Navigation.NavigatingCancelEventArgs e)
        {
        }
        #endregion
    }
}

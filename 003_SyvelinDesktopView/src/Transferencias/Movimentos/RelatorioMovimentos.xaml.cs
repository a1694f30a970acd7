/*
 * Shows a movements report in a WinForms ReportViewer hosted on this page. On initialization it
 * creates the view model, giving it a callback that opens the viewer's print dialog. It then
 * prepares the report once: three binding sources are registered as named data sources, the
 * embedded RDLC definition is loaded with #key# placeholders translated, and the language
 * parameter is set. Each navigation to the page initializes the view model, binds its file, batch
 * and movements data, and refreshes the report.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FirstFloor.ModernUI.Windows;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Relatorios.DataModel;
using Syvelin.Model.Resources;
using Microsoft.Reporting.WinForms;

namespace Syvelin.Desktop.View.Transferencias.Movimentos
{
    /// <summary>
    /// Interaction logic for RelatorioMovimentos.xaml
    /// </summary>
    public partial class RelatorioMovimentos : UserControl, IContent
    {
        private RelatorioMovimentosViewModel viewModel;
        /// <summary>
        /// Each binding source is the value of one named report data source. OnNavigatedTo only
        /// swaps their DataSource, so the definition and data sources are built once.
        /// </summary>
        private System.Windows.Forms.BindingSource ficheiroBindingSource;
        private System.Windows.Forms.BindingSource lotesBindingSource;
        private System.Windows.Forms.BindingSource movimentosBindingSource;
        private System.ComponentModel.IContainer ficheiroContainer = null;
        private System.ComponentModel.IContainer lotesContainer = null;
        private System.ComponentModel.IContainer movimentosContainer = null;

        public RelatorioMovimentos()
        {
            this.Initialized += new System.EventHandler(RelatorioMovimentos_Initialized);
            InitializeComponent();
        }

        private void RelatorioMovimentos_Initialized(object sender, System.EventArgs e)
        {
            viewModel = new RelatorioMovimentosViewModel
            {
                ImprimirRelatorio = ImprimeRelatorio
            };

            this.DataContext = viewModel;

            PrepareReport();
        }

        /// <summary>
        /// Guards PrepareReport so data sources are added and the definition is loaded at most once
        /// per instance.
        /// </summary>
        private bool _isReportViewerLoaded = false;
        private void PrepareReport()
        {
            if (_isReportViewerLoaded)
                return;

            _isReportViewerLoaded = true;
            var ficheiroDataSource = new ReportDataSource();
            ficheiroContainer = new System.ComponentModel.Container();
            ficheiroBindingSource = new System.Windows.Forms.BindingSource(ficheiroContainer);
            ((System.ComponentModel.ISupportInitialize)ficheiroBindingSource).BeginInit();
            // The local report binds data by name, so this name has to match a dataset name in the
            // RDLC definition.
            ficheiroDataSource.Name = "DsMovFicheiro";
            ficheiroDataSource.Value = ficheiroBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ficheiroDataSource);

            var lotesDataSource = new ReportDataSource();
            lotesContainer = new System.ComponentModel.Container();
            lotesBindingSource = new System.Windows.Forms.BindingSource(lotesContainer);
            ((System.ComponentModel.ISupportInitialize)lotesBindingSource).BeginInit();
            lotesDataSource.Name = "DsMovLote";
            lotesDataSource.Value = lotesBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(lotesDataSource);

            var movimentosDataSource = new ReportDataSource();
            movimentosContainer = new System.ComponentModel.Container();
            movimentosBindingSource = new System.Windows.Forms.BindingSource(movimentosContainer);
            ((System.ComponentModel.ISupportInitialize)movimentosBindingSource).BeginInit();
            movimentosDataSource.Name = "DsMovMovimentos";
            movimentosDataSource.Value = movimentosBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(movimentosDataSource);

            reportViewer.ShowToolBar = true;
            reportViewer.ShowZoomControl = true;
            reportViewer.ShowStopButton = false;
            reportViewer.ShowRefreshButton = false;
            reportViewer.ShowPromptAreaButton = false;
            reportViewer.ShowProgress = true;
            reportViewer.ShowPrintButton = false;
            reportViewer.ShowParameterPrompts = false;
            reportViewer.ShowPageNavigationControls = true;
            reportViewer.ShowExportButton = false;
            reportViewer.ShowFindControls = false;
            reportViewer.ShowDocumentMapButton = false;
            reportViewer.ShowCredentialPrompts = false;
            reportViewer.ShowContextMenu = false;
            reportViewer.ShowBackButton = false;

            reportViewer.SetDisplayMode(DisplayMode.PrintLayout);
            reportViewer.ZoomMode = ZoomMode.PageWidth;


            //Foi feita tradução do report.
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var fullResourceName = "Syvelin.Desktop.View.Transferencias.Report.RelatorioMovimentos.rdlc";

            var xmlDocument = new System.Xml.XmlDocument();
            // A null resolver stops the XML loader from fetching external resources such as DTDs.
            xmlDocument.XmlResolver = null;
            using (var reader = assembly.GetManifestResourceStream(fullResourceName))
            {
                xmlDocument.Load(reader);
                // local-name() matches every element called Value whatever namespace prefix the
                // RDLC schema uses.
                foreach (var v in xmlDocument.SelectNodes("//*[local-name() ='Value']"))
                {
                    var xmlNode = (System.Xml.XmlNode)v;
                    var content = xmlNode.InnerText;
                    // Only text wrapped in # at both ends counts as a placeholder, and Length > 2
                    // rules out "#" and "##". For example, "#Titulo#" has length 8, Substring(1,
                    // 6) gives the key "Titulo", and the node text becomes its translation.
                    if (content.StartsWith("#") && content.EndsWith("#") && content.Length > 2)
                    {
                        var placeHolder = content.Substring(1, content.Length - 2);
                        string traducao = TranslationResourceManager.Instance.GetString(placeHolder);
                        xmlNode.InnerText = traducao;
                    }
                }
            }
            // The translated XML is written to memory and rewound to position 0, because
            // LoadReportDefinition reads from the stream's current position.
            var ms = new System.IO.MemoryStream();
            xmlDocument.Save(ms);
            ms.Flush();
            ms.Position = 0;
            reportViewer.LocalReport.LoadReportDefinition(ms);



            // The application's language ISO code is passed through the parameter named
            // contrycode, which has to match the name declared in the definition.
            this.reportViewer.LocalReport.SetParameters(new ReportParameter("contrycode", ContextoAplicacao.Instance.Lingua.CodigoIso));
            ((System.ComponentModel.ISupportInitialize)ficheiroBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)lotesBindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)movimentosBindingSource).EndInit();

        }

        private void ImprimeRelatorio()
        {
            this.reportViewer.PrintDialog();
        }

        #region IContent Members

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }


        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            // Inicializar runs first because Ficheiro, Lote and Movimentos are read from the view
            // model right after it.
            viewModel.Inicializar();
            // The file and batch data sets are given as one-element lists wrapping the single
            // objects the view model exposes.
            var ficheiro = new List<RelatoriosMovimentosFicheiroDataModel>();
            ficheiro.Add(viewModel.Ficheiro);
            var lotes = new List<RelatoriosMovimentosLotesDataModel>();
            lotes.Add(viewModel.Lote);

            ficheiroBindingSource.DataSource = ficheiro;
            lotesBindingSource.DataSource = lotes;
            movimentosBindingSource.DataSource = viewModel.Movimentos;

            // The report is re-rendered with the newly bound data on every visit to the page.
            reportViewer.RefreshReport();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion IContent Members
    }
}

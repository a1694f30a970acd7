// Plain stand-in for the ReportViewer WinForms control (no registry here serves it): it does not render report
// definitions. It keeps the definition, parameters and data sources in memory and, on RefreshReport, lists the
// parameters and the data sources' rows as plain text; PrintDialog prints that text.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;

// settings kept in memory only, never serialized by a designer
#pragma warning disable WFO1000

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Zoom, ProcessingMode and the Show flags are only stored here; none of them changes what the
    /// text box shows, unlike the library, where they shape the toolbar and the rendering.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly TextBox text = new TextBox {
            Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f)
        };
        private string[] printLines;
        private int printLine;

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            ProcessingMode = ProcessingMode.Local;
            DisplayMode = DisplayMode.Normal;
            ZoomMode = ZoomMode.Percent;
            ZoomPercent = 100;
            ShowToolBar = ShowZoomControl = ShowStopButton = ShowRefreshButton = ShowPromptAreaButton = ShowProgress = true;
            ShowPrintButton = ShowParameterPrompts = ShowPageNavigationControls = ShowExportButton = ShowFindControls = true;
            ShowDocumentMapButton = ShowCredentialPrompts = ShowContextMenu = ShowBackButton = true;
            Controls.Add(text);
        }

        public LocalReport LocalReport { get; private set; }

        public ProcessingMode ProcessingMode { get; set; }

        public DisplayMode DisplayMode { get; private set; }

        public ZoomMode ZoomMode { get; set; }

        public int ZoomPercent { get; set; }

        public bool ShowToolBar { get; set; }
        public bool ShowZoomControl { get; set; }
        public bool ShowStopButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowPromptAreaButton { get; set; }
        public bool ShowProgress { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowBackButton { get; set; }

        public void SetDisplayMode(DisplayMode mode)
        {
            DisplayMode = mode;
        }

        public void RefreshReport()
        {
            // The text is built and shown synchronously, and no event is raised, unlike the
            // library, which processes the report in the background and then raises
            // RenderingComplete.
            text.Text = Describe();
        }

        public void Reset()
        {
            LocalReport = new LocalReport();
            text.Text = string.Empty;
        }

        public DialogResult PrintDialog()
        {
            using (var document = new PrintDocument())
            using (var dialog = new PrintDialog { Document = document, UseEXDialog = true }) {
                var result = dialog.ShowDialog(this);
                if (result != DialogResult.OK) return result;
                printLines = Describe().Split('\n');
                printLine = 0;
                document.PrintPage += Document_PrintPage;
                document.Print();
                return result;
            }
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float height = text.Font.GetHeight(e.Graphics);
            while (printLine < printLines.Length && y + height <= e.MarginBounds.Bottom) {
                e.Graphics.DrawString(printLines[printLine++].TrimEnd('\r'), text.Font, Brushes.Black, e.MarginBounds.Left, y);
                y += height;
            }
            e.HasMorePages = printLine < printLines.Length;
        }

        /// <summary>Parameters and data sources as text: one header line and one line a row for each data source.</summary>
        private string Describe()
        {
            var builder = new StringBuilder();
            // The heading is in Portuguese when the UI culture's language is Portuguese and in
            // English otherwise; the library shows no such heading.
            builder.AppendLine(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "pt"
                ? "Pré-visualização do relatório indisponível; dados do relatório:"
                : "Report preview not available; report data:");
            foreach (var parameter in LocalReport.Parameters)
                builder.AppendLine(parameter.Name + " = " + string.Join(", ", parameter.Values.Cast<string>()));
            foreach (var source in LocalReport.DataSources) {
                builder.AppendLine();
                builder.AppendLine("[" + source.Name + "]");
                if (source.Value == null) continue;
                var properties = ListBindingHelper.GetListItemProperties(source.Value).Cast<PropertyDescriptor>().ToList();
                builder.AppendLine(string.Join(" | ", properties.Select(p => p.DisplayName)));
                var rows = ListBindingHelper.GetList(source.Value) as IEnumerable;
                if (rows == null) continue;
                foreach (var row in rows)
                    builder.AppendLine(string.Join(" | ", properties.Select(p => Convert.ToString(p.GetValue(row), CultureInfo.CurrentCulture))));
            }
            return builder.ToString();
        }
    }
}

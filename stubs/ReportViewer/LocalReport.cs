// Plain stand-in for the ReportViewer WinForms control (no registry here serves it): the local report keeps its
// definition, parameters and data sources in memory; nothing is rendered.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public LocalReport()
        {
            DataSources = new ReportDataSourceCollection();
        }

        public string DisplayName { get; set; }

        public string ReportEmbeddedResource { get; set; }

        public string ReportPath { get; set; }

        /// <summary>The report definition (RDLC) last loaded, as text.</summary>
        public string ReportDefinition { get; private set; }

        public ReportDataSourceCollection DataSources { get; private set; }

        internal IEnumerable<ReportParameter> Parameters
        {
            get { return parameters; }
        }

        public void LoadReportDefinition(Stream report)
        {
            LoadReportDefinition(new StreamReader(report));
        }

        public void LoadReportDefinition(TextReader report)
        {
            ReportDefinition = report.ReadToEnd();
        }

        public void SetParameters(ReportParameter parameter)
        {
            parameters.RemoveAll(p => p.Name == parameter.Name);
            parameters.Add(parameter);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters) SetParameters(parameter);
        }
    }
}

// Plain stand-in for the ReportViewer WinForms control (no registry here serves it): a report parameter value.
using System.Collections.Specialized;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Unlike the library, no constructor here takes several values together with a visibility
    /// flag, so a multi-value parameter starts visible unless Visible is set afterwards.
    /// </summary>
    public class ReportParameter
    {
        public ReportParameter()
        {
            Values = new StringCollection();
            Visible = true;
        }

        public ReportParameter(string name)
            : this()
        {
            Name = name;
        }

        public ReportParameter(string name, string value)
            : this(name, value, true)
        {
        }

        public ReportParameter(string name, string value, bool visible)
            : this(name)
        {
            Values.Add(value);
            Visible = visible;
        }

        public ReportParameter(string name, string[] values)
            : this(name)
        {
            Values.AddRange(values);
        }

        public string Name { get; set; }

        public StringCollection Values { get; private set; }

        public bool Visible { get; set; }
    }
}

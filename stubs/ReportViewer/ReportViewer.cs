/*
 * Stand-in for Microsoft.ReportViewer.WinForms, written for this project: a Windows Forms control
 * whose LocalReport keeps what the report views hand it (the report definition's resource name,
 * the named data sources and the parameters). The report engine that renders a definition is not
 * rebuilt: RefreshReport repaints the empty control, and no subreport is ever processed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        private readonly LocalReport _localReport = new LocalReport();

        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        /// <summary>Raised when the user asks the viewer to refresh; a handler may cancel it.</summary>
        public event CancelEventHandler ReportRefresh;

        /// <summary>Shows the report again from LocalReport's current definition, data and parameters.</summary>
        public void RefreshReport()
        {
            Invalidate();
        }
    }

    public class LocalReport
    {
        private readonly ReportDataSourceCollection _dataSources = new ReportDataSourceCollection();
        private readonly ReportParameterCollection _parameters = new ReportParameterCollection();

        /// <summary>Manifest resource name of the .rdlc definition, e.g. "Some.Module.Reports.Report.rdlc".</summary>
        public string ReportEmbeddedResource { get; set; }

        public bool EnableExternalImages { get; set; }

        public ReportDataSourceCollection DataSources
        {
            get { return _dataSources; }
        }

        /// <summary>Sets a parameter's values, replacing those set before under the same name.</summary>
        public void SetParameters(ReportParameter parameter)
        {
            _parameters.Remove(parameter.Name);
            _parameters.Add(parameter);
        }

        /// <summary>Raised for each subreport of the definition, so the caller adds its data.</summary>
        public event SubreportProcessingEventHandler SubreportProcessing;
    }

    /// <summary>A named set of rows for the report: a list or other enumerable of objects.</summary>
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        private readonly List<string> _values = new List<string>();

        public string Name { get; set; }

        public IList<string> Values
        {
            get { return _values; }
        }
    }

    public class ReportParameterCollection : KeyedCollection<string, ReportParameter>
    {
        protected override string GetKeyForItem(ReportParameter item)
        {
            return item.Name;
        }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class SubreportProcessingEventArgs : EventArgs
    {
        internal SubreportProcessingEventArgs(ReportParameterCollection parameters)
        {
            Parameters = parameters;
            DataSources = new ReportDataSourceCollection();
        }

        /// <summary>The subreport's parameters, by name.</summary>
        public ReportParameterCollection Parameters { get; private set; }

        /// <summary>The data sources the handler adds for the subreport.</summary>
        public ReportDataSourceCollection DataSources { get; private set; }
    }
}

using System;
using System.IO;
using System.Windows.Input;
using FileHelpers;
using Syvelin.Desktop.View.Helpers;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model.Layout.BaseDados;

namespace Syvelin.Desktop.View.DebitosDirectos.Interfaces
{
    /// <summary>
    /// Prepares the export of the mandates import template (the header line of the mandates
    /// layout, with no rows): places the export function and the completion commands in the
    /// application bag, then asks the view to navigate to the save-file page.
    /// </summary>
    class ExportarTemplateViewModel : AbstractViewModel
    {
        public Action NavegarExportacao { get; set; }

        private readonly DelegateCommand exportarCommand;
        public ICommand ExportarCommand { get { return exportarCommand; } }

        public ExportarTemplateViewModel()
        {
            exportarCommand = new DelegateCommand(ExportarTemplate);
        }

        public void ExportarTemplate()
        {
            BusyManager.SetBusyState();
            ApplicationBag.Instance.SetBag<object>("ExportarObjecto", null);
            ApplicationBag.Instance.SetBag<Action<TextWriter, object>>("ExportarFuncao", ExportarCabecalho);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoSucessoCommand", NavigationCommands.BrowseBack);
            ApplicationBag.Instance.SetBag<ICommand>("FinalizadoErroCommand", NavigationCommands.BrowseBack);

            if (NavegarExportacao != null) NavegarExportacao.Invoke();
        }

        /// <summary>
        /// Writes the column titles of the mandates layout, the file that the mandates import reads.
        /// </summary>
        private static void ExportarCabecalho(TextWriter output, object obj)
        {
            output.WriteLine(typeof(LayoutMandatoDetalhe).GetCsvHeader());
        }
    }
}

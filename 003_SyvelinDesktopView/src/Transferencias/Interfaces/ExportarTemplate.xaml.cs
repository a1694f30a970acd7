/*
 * Hosts the export-template page. Once the control is initialized, it creates an
 * ExportarTemplateViewModel, gives it NavegaExportacao as its navigation callback and makes it the
 * DataContext. The view model's export command therefore ends by sending the app to the save-file
 * page.
 */
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Windows.Navigation;
using Syvelin.Business.Comum;
using Syvelin.Business.Transferencias.DataModel;
using Syvelin.Desktop.View.Helpers;
using Microsoft.Reporting.WinForms;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syvelin.Desktop.View.Transferencias.Interfaces
{
    /// <summary>
    /// Interaction logic for ExportarTemplate.xaml
    /// </summary>
    public partial class ExportarTemplate : UserControl
    {
        internal ExportarTemplateViewModel ViewModel { get; private set; }

        #region Construtor

        public ExportarTemplate()
        {
            // The handler is attached before InitializeComponent, so it is already in place when
            // the control finishes initializing.
            this.Initialized += new EventHandler(ExportarTemplate_Initialized);
            this.InitializeComponent();
        }

        #endregion

        #region Métodos

        private void ExportarTemplate_Initialized(object sender, EventArgs e)
        {
            ViewModel = new ExportarTemplateViewModel()
            {
                NavegarExportacao = NavegaExportacao
            };

            this.DataContext = ViewModel;
        }

        #endregion

        private void NavegaExportacao()
        {
            // Executes the routed GoToPage command with the page path as parameter and no explicit
            // target, so routing starts from the element that has keyboard focus.
            NavigationCommands.GoToPage.Execute("/view/Comum/Interfaces/GravarFicheiro.xaml", null);
        }
    }
}

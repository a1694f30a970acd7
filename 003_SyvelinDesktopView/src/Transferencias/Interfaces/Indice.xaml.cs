/*
 * Code-behind for a page with four menu options whose display names come from translation
 * resources. The names are set once when the control finishes initializing and again whenever the
 * shared context's Lingua changes.
 */
using System.Linq.Expressions;
using Syvelin.Model.Resources;
using Syvelin.Utilities;
using System.ComponentModel;
using Syvelin.Model;

namespace Syvelin.Desktop.View.Transferencias.Interfaces
{
    /// <summary>
    /// Interaction logic for Indice.xaml
    /// </summary>
    public partial class Indice
    {
        public Indice()
        {
            // Attached before InitializeComponent; the handler needs the named options that the
            // markup creates.
            this.Initialized += Indice_Initialized;
            InitializeComponent();
        }

        void Indice_Initialized(object sender, System.EventArgs e)
        {
            // Subscribes to the application-wide singleton; the handler filters for Lingua changes
            // only.
            ContextoAplicacao.Instance.PropertyChanged += Instance_PropertyChanged;
            DefinirTextoMenus(); 
        }

        void Instance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => ContextoAplicacao.Instance.Lingua))
            {
                DefinirTextoMenus();
            }
        }

        public void DefinirTextoMenus()
        {
            OpcaoOrdenante.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Interface_OpcaoOrdenante");
            OpcaoBeneficiario.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Interface_OpcaoBeneficiario");
            OpcaoImpTemp.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Interface_OpcaoImpTemp");
            OpcaoExpTemp.DisplayName = TranslationResourceManager.Instance.GetString("View_TR_Interface_OpcaoExpTemp");
        }
    }
}

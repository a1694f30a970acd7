using Syvelin.Business.Transferencias.DataModel;

namespace Syvelin.Desktop.View.Helpers
{
    /// <summary>
    /// Non-generic subclass, because XAML cannot instantiate PersistenceComboBox&lt;T&gt; directly.
    /// </summary>
    public class PersistenceBeneficiarioComboBox : PersistenceComboBox<BeneficiarioPesquisaDataModel>
    {
        public PersistenceBeneficiarioComboBox()
        {
        }
    }
}

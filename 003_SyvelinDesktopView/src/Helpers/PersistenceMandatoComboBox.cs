/*
 * Specializes the generic PersistenceComboBox for MandatoPesquisaDataModel items, adding no
 * members.
 */
using Syvelin.Business.DebitosDirectos.DataModel;
using System.Windows;
using System.Windows.Controls;

namespace Syvelin.Desktop.View.Helpers {
    public class PersistenceMandatoComboBox : PersistenceComboBox<MandatoPesquisaDataModel> {

    }
}

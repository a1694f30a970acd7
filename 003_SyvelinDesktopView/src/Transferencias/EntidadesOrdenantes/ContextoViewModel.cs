/*
 * Exposes the Ordenante held by the ContextoAplicacao singleton to bindings. It listens to that
 * singleton's PropertyChanged and re-raises the change under its own property name, so views bound
 * here refresh when the context's Ordenante is replaced.
 */
using System.Windows;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;


namespace Syvelin.Desktop.View.Transferencias.EntidadesOrdenantes {
    class ContextoViewModel : AbstractViewModel {
        public Ordenante Ordenante {
            get {return  ContextoAplicacao.Instance.Ordenante;}
        }
        public ContextoViewModel() {
            ContextoAplicacao.Instance.PropertyChanged +=
                Instance_PropertyChanged;

        }

        void Instance_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Other context property changes are ignored, so only Ordenante bindings are
            // refreshed.
            if (e.PropertyName == Utilities.Member.NameOf(() => ContextoAplicacao.Instance.Ordenante))
            {
                OnPropertyChanged(Utilities.Member.NameOf(() => Ordenante));
            }
        }
    }
}

using System;
using System.ComponentModel;
using Syvelin.Model;
using System.Linq.Expressions;
using Syvelin.Model.Resources;
using System.Reflection;
using Syvelin.Utilities;
using System.Diagnostics;

namespace Syvelin.Desktop.View
{
    public class AbstractViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Tratamento das notificações de alteração de propriedades funciona como o 
        /// estandardizado INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When no name is given, the name is taken from the calling method, so a property setter
        /// set_Nome raises Nome. This only holds when called directly from a setter; any other
        /// caller produces that method's own name.
        /// </summary>
        public void OnPropertyChanged(string propertyName = null)
        {
            if (propertyName == null)
            {
                StackTrace st = new StackTrace();
                // Frame 1 is the direct caller; if the JIT inlines the setter, that frame can be a
                // different method, giving a wrong name.
                StackFrame sf = st.GetFrame(1); // 0 is this method, 1 is the calling method
                MethodBase mb = sf.GetMethod();
                propertyName = mb.Name.Replace("set_", "");
            }

            // Without this check, raising with no subscribers would throw a null reference.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the name of the member in the expression, e.g.
        /// OnPropertyChanged(() => this.Nome) raises Nome.
        /// </summary>
        public void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            OnPropertyChanged(Member.NameOf(propertyExpression));
        }

        /// <summary>
        /// Inicialização.
        /// Por defeito não faz nada.
        /// </summary>
        public virtual void Inicializar()
        {
        }
    }
}

/*
 * Base class for views that check WPF binding validation. It walks the logical tree down from an
 * element, recursively, to decide whether it is valid or to gather every ValidationError, and it
 * shows gathered messages in a translated modal dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using FirstFloor.ModernUI.Windows.Controls;
using Syvelin.Model.Resources;

namespace Syvelin.Desktop.View
{
    public class BaseUserControl : UserControl
    {
        internal virtual bool IsValid(DependencyObject obj)
        {
            // The dependency object is valid if it has no errors and all
            // of its children (that are dependency objects) are error-free.
            return !Validation.GetHasError(obj) &&
            LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>().All(child => IsValid(child));
        }

        /// <summary>
        /// Errors are gathered depth-first, with the element's own errors first and then each
        /// logical child's in tree order. Controls reachable only through the visual tree are not
        /// visited.
        /// </summary>
        internal virtual List<ValidationError> GetError(DependencyObject obj)
        {
            List<ValidationError> result = new List<ValidationError>();
            var erros = Validation.GetErrors(obj);
            result.AddRange(erros);

            foreach (DependencyObject child in LogicalTreeHelper.GetChildren(obj).OfType<DependencyObject>())
            {
                result.AddRange(GetError(child));
            }

            return result;
        }

        internal virtual bool IsValid()
        {
            return IsValid(this);
        }

        internal virtual List<string> Erros()
        {
            List<string> result = new List<string>();
            foreach (var erroObjecto in GetError(this))
            {
                // Each error's ErrorContent becomes one string through ToString, in the order
                // GetError returned them.
                result.Add(erroObjecto.ErrorContent.ToString());
            }

            return result;
        }

        protected virtual void MostrarDialogoErro(string erros)
        {
            // The content is the translated View_Formulario_ErroConteudo text passed to
            // string.Format with erros as its first argument.
            ModernDialog dlg = new ModernDialog
            {
                Content = string.Format(TranslationResourceManager.Instance.GetString("View_Formulario_ErroConteudo"), erros),
                Title = TranslationResourceManager.Instance.GetString("View_Formulario_ErroTitulo")
            };
            dlg.ShowDialog();
        }
    }
}

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Syvelin.Desktop.View.Helpers
{
    /// <summary>
    /// Procura de antepassados e descendentes nas árvores visual e lógica.
    /// </summary>
    public static class DependencyObjectExtensions
    {
        /// <summary>
        /// First ancestor of type T, the element itself excluded; null when there is none.
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = GetParentObject(child);
            while (parent != null)
            {
                T found = parent as T;
                if (found != null)
                    return found;
                parent = GetParentObject(parent);
            }
            return null;
        }

        /// <summary>
        /// The visual parent, or the logical parent when there is no visual one (content elements,
        /// elements not yet shown).
        /// </summary>
        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null)
                return null;

            ContentElement contentElement = child as ContentElement;
            if (contentElement != null)
            {
                DependencyObject parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                    return parent;
                FrameworkContentElement fce = contentElement as FrameworkContentElement;
                return fce != null ? fce.Parent : null;
            }

            if (child is Visual || child is Visual3D)
            {
                DependencyObject visualParent = VisualTreeHelper.GetParent(child);
                if (visualParent != null)
                    return visualParent;
            }

            return LogicalTreeHelper.GetParent(child);
        }

        /// <summary>
        /// First descendant in the visual tree of type T with the given name (any T when the name
        /// is empty); null when there is none.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
                return null;

            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                T typed = child as T;
                if (typed != null)
                {
                    if (string.IsNullOrEmpty(childName))
                        return typed;
                    FrameworkElement element = child as FrameworkElement;
                    if (element != null && element.Name == childName)
                        return typed;
                }

                T found = FindChild<T>(child, childName);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}

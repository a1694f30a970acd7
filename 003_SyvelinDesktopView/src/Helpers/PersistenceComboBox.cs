/*
 * ComboBox that keeps its current selection when its items change. If the selected item is no
 * longer found in ItemsSource, it is inserted at the front of that collection, and after the base
 * handling the selection is set back to the matching item.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Syvelin.Desktop.View.Helpers
{
    public class PersistenceComboBox<T> : ComboBox
    {
        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            object matchingItem = null;
            object oldSelection = this.SelectedItem;

            // With nothing selected or no ItemsSource there is no selection to preserve, so only
            // the base handling runs.
            if (oldSelection == null || ItemsSource == null)
            {
                base.OnItemsChanged(e);
            }
            else
            {
                // The whole source is scanned, and the last item equal to the selection is the one
                // kept.
                foreach (object item in this.ItemsSource)
                {
                    if (item.Equals(this.SelectedItem))
                    {
                        matchingItem = item;
                    }
                }
                if ((matchingItem == null) && (oldSelection != null))
                {
                    // ItemsSource must be a Collection<T> of the class's type argument; any other
                    // source makes this cast throw InvalidCastException.
                    Collection<T> source = ((Collection<T>)ItemsSource);
                    T old = (T)oldSelection;
                    source.Insert(0, old);
                    matchingItem = old;
                }

                base.OnItemsChanged(e);
                // Reassigning after base.OnItemsChanged restores the selection in case the base
                // handling changed or cleared it.
                if (this.SelectedItem != matchingItem)
                {
                    this.SelectedItem = matchingItem;
                }
            }
        }
    }
}

/*
 * Two sequence helpers: one copies any sequence into a new ObservableCollection for binding, and
 * the other runs an action on each element in enumeration order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Syvelin.Utilities.Extensions
{
    public static class CollectionExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}

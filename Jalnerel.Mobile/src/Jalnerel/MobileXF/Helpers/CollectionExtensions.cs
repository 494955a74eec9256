using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalnerel.MobileXF.Helpers
{
    public static class CollectionExtensions
    {
        /// <summary>
        /// Copies the items into a new collection that views can bind to.
        /// </summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
        {
            return new ObservableCollection<T>(items);
        }
    }
}

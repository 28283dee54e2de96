using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Fenvato.PrintManager.Common
{
    /// <summary>
    /// An observable collection that can reorder itself in place by a key, moving items so bound
    /// views keep their items and selection.
    /// </summary>
    public class SortableObservableCollection<T> : ObservableCollection<T>
    {
        public void Sort<TKey>(Func<T, TKey> keySelector)
        {
            Reorder(this.OrderBy(keySelector).ToList());
        }

        public void SortDescending<TKey>(Func<T, TKey> keySelector)
        {
            Reorder(this.OrderByDescending(keySelector).ToList());
        }

        private void Reorder(System.Collections.Generic.IList<T> sorted)
        {
            for (var i = 0; i < sorted.Count; i++)
            {
                var oldIndex = IndexOf(sorted[i]);
                if (oldIndex != i)
                {
                    Move(oldIndex, i);
                }
            }
        }
    }
}

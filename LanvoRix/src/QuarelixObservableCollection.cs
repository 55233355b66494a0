/*
 * Extends ObservableCollection<T> with bulk insert, remove and move operations that edit the
 * wrapped Items list directly. Each operation then raises a single CollectionChanged event plus
 * Count and "Item[]" property notifications, instead of one event per element. Each range method
 * checks its arguments before touching Items, so an argument exception leaves the list unchanged.
 * Two lookup dictionaries, keyed by int or by string, sit beside the list. They are written only
 * by the two Update methods while IsKeyHashEnabled is set, so callers must keep them in step with
 * range edits themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace LanvoRix
{
    public class QuarelixObservableCollection<T> : ObservableCollection<T>
    {
        // STA 스레드 전용으로 Caliburn.Micro.BindableCollection 대안으로 있었으면 좋겠다의 산물

        private bool _suppressNotification = true;
        
        /// <summary>
        /// Holds the int-keyed lookup. Only UpdateQuickSearchDictionary writes to it.
        /// </summary>
        private Dictionary<int, T> QuickSearchDictionary { get; set; } = new Dictionary<int, T>();
        /// <summary>
        /// Holds the string-keyed lookup. Only UpdateQuickSearchDictionaryByString writes to it.
        /// </summary>
        private Dictionary<string, T> QuickSearchDictionaryByString{ get; set; } = new Dictionary<string, T>();


        #region 생성자 구간
        public QuarelixObservableCollection()
        {
        }

        public QuarelixObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        public QuarelixObservableCollection(List<T> list) : base(list)
        { 
        }
        #endregion



        #region Property Flag
        // Dictionary 설정 상태
        public bool IsKeyHashEnabled { get; set; } = false;
        
        // For Url, Node Info, Client Info...
        public bool IsHashKeyStringType { get; set; } = false;
        #endregion


        #region AddRange
        /// <summary>
        /// Appends by inserting at Items.Count, so it shares InsertRange's checks and its single
        /// Add event.
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            if (collection is null)
                throw new ArgumentNullException(nameof(collection));

            InsertRange(Items.Count, collection);
        }

        /// <summary>
        /// Appends each item straight to Items, then raises only a Reset. Listeners get no item
        /// list or index and must re-read the whole collection.
        /// </summary>
        public void AddRange2(IEnumerable<T> collection)
        {
            if (collection is null)
                throw new ArgumentNullException(nameof(collection));

            foreach (var item in collection)
                Items.Add(item);

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
        #endregion

        #region InsertRange
        /// <summary>
        /// Because Items is the wrapped list, inserting into it bypasses InsertItem, so no per-item
        /// events fire. The notifications come once, at the end.
        /// </summary>
        public void InsertRange(int index, IEnumerable<T> collection)
        {
            if (collection is null)
                throw new ArgumentNullException(nameof(collection));

            if (index < 0)
                throw new ArgumentOutOfRangeException(nameof(index), $"{nameof(index)}({index}) must be greater than or equal to 0.");

            if (index > Items.Count)
                throw new ArgumentOutOfRangeException(nameof(index), $"{nameof(index)}({index}) must be less than or equal to {Items.Count}.");

            // Empty input returns without raising any event.
            if (!collection.Any()) return;

            var itemsToInsert = collection.ToList();

            // Inserting in reverse at one index keeps the source order. For [A,B] with index 1 and
            // [X,Y], inserting Y gives [A,Y,B], then inserting X gives [A,X,Y,B].
            for (var i = itemsToInsert.Count - 1; i >= 0; i--)
                Items.Insert(index, itemsToInsert[i]);

            RaiseRangeMethodRelatedPropertyChanged();

            // Raises one Add event that carries every inserted item and its first index.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, itemsToInsert, index));
        }
        #endregion

        #region RemoveRange
        /// <summary>
        /// Removes a range of elements from the collection.
        /// </summary>
        /// <param name="index">The zero-based starting index of the range of elements to remove.</param>
        /// <param name="count">The number of elements to remove.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> containing the removed elements.</returns>
        public IEnumerable<T> RemoveRange(int index, int count)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException(nameof(index), $"{nameof(index)}({index}) must be greater than or equal to 0.");

            if (count < 0)
                throw new ArgumentOutOfRangeException(nameof(count), $"{nameof(count)}({count}) must be greater than or equal to 0.");

            if (index + count > Items.Count)
                throw new ArgumentOutOfRangeException($"{nameof(index)},{nameof(count)}", $"{nameof(index)}({index}) + {nameof(count)}({count}) must be less than or equal to {Items.Count}.");

            // A zero count returns an empty sequence and raises no event.
            if (count == 0)
                return Enumerable.Empty<T>();

            var itemsToRemove = new List<T>();

            for (var i = index; i < index + count; i++)
                itemsToRemove.Add(Items[i]);

            // Shifts the tail left over the removed block, then trims the tail. For [A,B,C,D,E]
            // with index 1 and count 2, the shift gives [A,D,E,D,E] and the trim gives [A,D,E].
            for (var i = index + count; i < Items.Count; i++)
                Items[i - count] = Items[i];

            for (var i = 0; i < count; i++)
                Items.RemoveAt(Items.Count - 1);

            RaiseRangeMethodRelatedPropertyChanged();

            // Raises one Remove event listing the removed items at their original start index.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, itemsToRemove, index));

            return itemsToRemove;
        }
        #endregion

        #region MoveRange
        /// <summary>
        /// Moves a range of items from the specified fromIndex to the specified toIndex.
        /// </summary>
        public IEnumerable<T> MoveRange(int fromIndex, int count, int toIndex)
        {
            if (fromIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(fromIndex), $"{nameof(fromIndex)}({fromIndex}) must be greater than or equal to 0.");

            if (toIndex < 0)
                throw new ArgumentOutOfRangeException(nameof(toIndex), $"{nameof(toIndex)}({toIndex}) must be greater than or equal to 0.");

            if (count < 0)
                throw new ArgumentOutOfRangeException(nameof(count), $"{nameof(count)}({count}) must be greater than or equal to 0.");

            var itemCount = Items.Count;

            if (fromIndex >= itemCount)
                throw new ArgumentOutOfRangeException(nameof(fromIndex), $"{nameof(fromIndex)}({fromIndex}) must be less than {itemCount}.");

            if (toIndex >= itemCount)
                throw new ArgumentOutOfRangeException(nameof(toIndex), $"{nameof(toIndex)}({toIndex}) must be less than {itemCount}.");

            if (fromIndex + count > itemCount)
                throw new ArgumentOutOfRangeException($"{nameof(fromIndex)},{nameof(count)}", $"{nameof(fromIndex)}({fromIndex}) + {nameof(count)}({count}) must be less than or equal to {itemCount}.");

            // Returns without an event when count is zero or toIndex falls inside the source
            // block. For example, fromIndex 1, count 3 and toIndex 2 is a no-op.
            if (count == 0 || toIndex >= fromIndex && toIndex < fromIndex + count)
                return Enumerable.Empty<T>();

            var itemsToMove = new List<T>();

            for (var i = 0; i < count; i++)
            {
                itemsToMove.Add(Items[fromIndex + i]);
            }

            // Moving backward shifts the items between toIndex and fromIndex right by count, then
            // writes the block in. For [A,B,C,D,E] with fromIndex 3, count 2 and toIndex 0, the
            // shift gives [A,B,A,B,C] and the write gives [D,E,A,B,C].
            if (toIndex < fromIndex)
            {
                for (var i = fromIndex - 1; i >= toIndex; i--)
                    Items[i + count] = Items[i];

                for (var i = toIndex; i < toIndex + count; i++)
                    Items[i] = itemsToMove[i - toIndex];
            }
            else
            {
                // Moving forward, the block is placed so it starts at toIndex in the final list,
                // and toIndex is clamped so the block fits. For [A,B,C,D,E] with fromIndex 0,
                // count 2 and toIndex 4, toIndex becomes 3 and the result is [C,D,E,A,B].
                if (toIndex + count > Items.Count)
                    toIndex = Items.Count - count;

                for (var i = fromIndex + count; i < toIndex + count; i++)
                    Items[i - count] = Items[i];

                for (var i = 0; i < count; i++)
                    Items[toIndex + i] = itemsToMove[i];
            }

            // The item count does not change, so only the indexer notification is raised.
            RaiseRangeMethodRelatedPropertyChanged(false);

            // Reports the possibly clamped toIndex as the new index and fromIndex as the old one.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, itemsToMove, toIndex, fromIndex));

            return itemsToMove;
        }
        #endregion


        #region QuickSearchDictionary
        /// <summary>
        /// Does nothing unless IsKeyHashEnabled is set. Only the Add and Remove actions change the
        /// dictionary, and every other action is ignored.
        /// </summary>
        public void UpdateQuickSearchDictionary(NotifyCollectionChangedAction action, IEnumerable<(int Id, T Item)> collection)
        {
            if (!IsKeyHashEnabled)
                return;

            // Returns early when IsNullOrEmpty reports the input as empty.
            if (collection.IsNullOrEmpty()) return;

            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var (id, item) in collection)
                    {
                        // For a duplicate id, the existing entry is logged and then overwritten,
                        // so the last item with a given key wins.
                        if (QuickSearchDictionary.ContainsKey(id))
                        {
                            LogUtil.AddLog($"Key Exists={id} -> Update");
                        }
                        QuickSearchDictionary[id] = item;
                    }
                    break;
                // Removes by key alone and ignores the paired item. A key that is not present is
                // skipped without error.
                case NotifyCollectionChangedAction.Remove:
                    foreach (var (id, item) in collection)
                    {
                        QuickSearchDictionary.Remove(id);
                    }
                    break;
            }
        }

        public void UpdateQuickSearchDictionaryByString(NotifyCollectionChangedAction action, IEnumerable<(string Key, T Item)> collection)
        {
            // The enabled check comes first, so a disabled lookup returns quietly even when
            // IsHashKeyStringType is false. The type check only throws once hashing is on.
            if (!IsKeyHashEnabled)
                return;

            if (!IsHashKeyStringType) throw new NotImplementedException("Must use INT Key");

            if (collection.IsNullOrEmpty()) return;

            switch (action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (var (key, item) in collection)
                    {
                        if (QuickSearchDictionaryByString.ContainsKey(key))
                        {
                            LogUtil.AddLog("Key Exists=" + key + " -> Update");
                        }
                        // As with the int keys, a repeated key is logged and then replaced by the
                        // newer item.
                        QuickSearchDictionaryByString[key] = item;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var (key, item) in collection)
                    {
                        QuickSearchDictionaryByString.Remove(key);
                    }
                    break;
            }
        }

        #endregion



        #region RaiseRangeMethodRelatedPropertyChanged
        /// <summary>
        /// These event-args objects are static and reused for every notification, so each range
        /// call does not allocate new ones.
        /// </summary>
        static readonly PropertyChangedEventArgs CountPropertyChangedEventArgs = new PropertyChangedEventArgs(nameof(Count));
        static readonly PropertyChangedEventArgs IndexerPropertyChangedEventArgs = new PropertyChangedEventArgs("Item[]");

        /// <summary>
        /// Raises Count only when the size changed. It always raises "Item[]" so that bindings on
        /// the indexer refresh.
        /// </summary>
        void RaiseRangeMethodRelatedPropertyChanged(bool isCountChanged = true)
        {
            if (isCountChanged)
                OnPropertyChanged(CountPropertyChangedEventArgs);

            OnPropertyChanged(IndexerPropertyChangedEventArgs);
        }

        #endregion
    }
}

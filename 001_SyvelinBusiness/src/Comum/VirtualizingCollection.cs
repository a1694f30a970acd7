/*
 * Presents a provider's rows as a fixed-length, read-only list whose positions are filled page by
 * page. The indexer finds the page of an index, creates and loads it through RequestPage,
 * LoadPage, FetchPage and PopulatePage, may prefetch the neighbouring page, and then trims old
 * pages. Count loading and page loading are virtual, so a subclass can move FetchCount and
 * FetchPage off the calling thread and call PopulatePage later. The pages dictionary is the shared
 * state, and each method that reads or changes it locks syncRoot. Only the read members work; each
 * mutating member throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Syvelin.Business.Comum
{
    /// <summary>
    /// Read-only list over an IItemsProvider that fetches the items page by page when they are
    /// first read. Each position holds a DataWrapper, so a list control can bind every row before
    /// its data arrives. Pages not in use and older than PageTimeout (milliseconds) are dropped.
    /// </summary>
    public class VirtualizingCollection<T> : IList<DataWrapper<T>>, IList, IDisposable where T : class
    {
        private readonly IItemsProvider<T> itemsProvider;
        /// <summary>
        /// These are the defaults when a constructor does not pass a value; pageTimeout is in
        /// milliseconds and is compared in CleanUpPages.
        /// </summary>
        private readonly int pageSize = 100;
        private readonly long pageTimeout = 10000;
        /// <summary>
        /// -1 means the provider has not been asked for the total yet; the Count getter turns it
        /// into 0 before calling LoadCount.
        /// </summary>
        private int count = -1;

        protected readonly Dictionary<int, DataPage<T>> pages = new Dictionary<int, DataPage<T>>();
        protected readonly object syncRoot = new object();

        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, long pageTimeout)
        {
            this.itemsProvider = itemsProvider;
            this.pageSize = pageSize;
            this.pageTimeout = pageTimeout;
        }

        public VirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize)
        {
            this.itemsProvider = itemsProvider;
            this.pageSize = pageSize;
        }

        public VirtualizingCollection(IItemsProvider<T> itemsProvider)
        {
            this.itemsProvider = itemsProvider;
        }

        public IItemsProvider<T> ItemsProvider
        {
            get { return itemsProvider; }
        }

        public int PageSize
        {
            get { return pageSize; }
        }

        public long PageTimeout
        {
            get { return pageTimeout; }
        }

        #region Count

        /// <summary>
        /// The total is asked of the provider on the first read.
        /// </summary>
        public virtual int Count
        {
            get
            {
                if (count == -1)
                {
                    // It is set before LoadCount, so a read of Count during an asynchronous load
                    // sees 0 and does not start the load again.
                    count = 0;
                    LoadCount();
                }
                return count;
            }
            protected set { count = value; }
        }

        /// <summary>
        /// This synchronous default stores the provider's total at once; an override can deliver it
        /// later through the protected setter.
        /// </summary>
        protected virtual void LoadCount()
        {
            Count = FetchCount();
        }

        protected int FetchCount()
        {
            return ItemsProvider.FetchCount();
        }

        #endregion

        #region Indexer

        public DataWrapper<T> this[int index]
        {
            get
            {
                // Count is read here, so the first index access also starts the count load; while
                // Count is still 0, every index throws.
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException("index");

                // For example, with PageSize 100, index 275 gives page 2 and offset 75.
                int pageIndex = index / PageSize;
                int pageOffset = index % PageSize;

                // Continuing the example: offset 75 is past 50 and, with Count 400, page 2 is
                // below the last page (399 / 100 = 3), so page 3 is requested too. Offset 20 would
                // request page 1 instead, and offset 50 would request neither.
                RequestPage(pageIndex);

                // The neighbouring page is fetched ahead when the index is in the half of the page
                // nearer to it.
                if (pageOffset > PageSize / 2 && pageIndex < (Count - 1) / PageSize)
                    RequestPage(pageIndex + 1);
                else if (pageOffset < PageSize / 2 && pageIndex > 0)
                    RequestPage(pageIndex - 1);

                // This runs after the requests, so pages that already existed carry the TouchTime
                // just set above when their age is checked.
                CleanUpPages();

                DataPage<T> page;
                lock (syncRoot)
                {
                    page = pages[pageIndex];
                }
                // An offset past the page's items gets a new wrapper that is not part of
                // page.Items, so Contains and IndexOf do not find it.
                return pageOffset < page.Items.Count ? page.Items[pageOffset] : new DataWrapper<T>(index);
            }
            set { throw new NotSupportedException(); }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { throw new NotSupportedException(); }
        }

        #endregion

        #region Pages

        /// <summary>
        /// Creates the page when missing and loads it; an existing page is only touched.
        /// </summary>
        protected virtual void RequestPage(int pageIndex)
        {
            // The flag is set inside the lock and acted on after it, so the provider fetch in
            // LoadPage runs without holding syncRoot.
            bool novo = false;
            lock (syncRoot)
            {
                DataPage<T> page;
                if (pages.TryGetValue(pageIndex, out page))
                {
                    page.TouchTime = DateTime.Now;
                }
                else
                {
                    int firstIndex = pageIndex * PageSize;
                    // The slot count is clipped to the rows left: with Count 250 and PageSize 100,
                    // page 2 gets 50 slots, and a page past the end gets 0.
                    int length = Math.Max(0, Math.Min(PageSize, Count - firstIndex));
                    pages.Add(pageIndex, new DataPage<T>(firstIndex, length));
                    novo = true;
                }
            }
            if (novo)
                LoadPage(pageIndex);
        }

        protected virtual void LoadPage(int pageIndex)
        {
            // On the synchronous path the page is fetched and filled on the calling thread before
            // the indexer reads it.
            PopulatePage(pageIndex, FetchPage(pageIndex));
        }

        protected IList<T> FetchPage(int pageIndex)
        {
            int overallCount;
            // The provider's overall count is discarded; Count keeps the value it already loaded.
            return ItemsProvider.FetchRange(pageIndex * PageSize, PageSize, out overallCount);
        }

        protected virtual void PopulatePage(int pageIndex, IList<T> dataItems)
        {
            lock (syncRoot)
            {
                DataPage<T> page;
                // A page removed by CleanUpPages or Dispose before its data arrives is skipped, so
                // those results are dropped.
                if (pages.TryGetValue(pageIndex, out page))
                    page.Populate(dataItems);
            }
        }

        /// <summary>
        /// Drops pages that no bound row uses and that were not touched within PageTimeout.
        /// </summary>
        public void CleanUpPages()
        {
            lock (syncRoot)
            {
                // The keys are copied with ToList because removing from a Dictionary while
                // enumerating its Keys collection throws.
                foreach (int key in pages.Keys.ToList())
                {
                    DataPage<T> page = pages[key];
                    // Page 0 is kept whatever its age; any other page is dropped only when it is
                    // not in use and has been idle longer than PageTimeout.
                    if (key != 0 && !page.IsInUse && (DateTime.Now - page.TouchTime).TotalMilliseconds > PageTimeout)
                        pages.Remove(key);
                }
            }
        }

        #endregion

        #region IList, ICollection

        public IEnumerator<DataWrapper<T>> GetEnumerator()
        {
            // This goes through the indexer, so enumerating requests every page in turn; with an
            // asynchronous subclass, rows may still have no Data.
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(DataWrapper<T> item)
        {
            throw new NotSupportedException();
        }

        int IList.Add(object value)
        {
            throw new NotSupportedException();
        }

        public bool Contains(DataWrapper<T> item)
        {
            lock (syncRoot)
            {
                // Only loaded pages are searched, and DataWrapper does not override Equals, so a
                // match is by reference.
                return pages.Values.Any(p => p.Items.Contains(item));
            }
        }

        bool IList.Contains(object value)
        {
            return Contains(value as DataWrapper<T>);
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only rows of pages already loaded are found.
        /// </summary>
        public int IndexOf(DataWrapper<T> item)
        {
            lock (syncRoot)
            {
                // A found wrapper returns its own Index, not a position inside the page; a wrapper
                // whose page is not loaded gives -1.
                foreach (var page in pages.Values)
                {
                    if (page.Items.Contains(item))
                        return item.Index;
                }
            }
            return -1;
        }

        int IList.IndexOf(object value)
        {
            var item = value as DataWrapper<T>;
            return item == null ? -1 : IndexOf(item);
        }

        public void Insert(int index, DataWrapper<T> item)
        {
            throw new NotSupportedException();
        }

        void IList.Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        void IList.Remove(object value)
        {
            throw new NotSupportedException();
        }

        public bool Remove(DataWrapper<T> item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(DataWrapper<T>[] array, int arrayIndex)
        {
            // Every row is read through the indexer, which loads all pages; the array needs room
            // for Count items from arrayIndex, or the assignment throws.
            for (int i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }

        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
                array.SetValue(this[i], index + i);
        }

        public object SyncRoot
        {
            get { return syncRoot; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return false; }
        }

        #endregion

        public virtual void Dispose()
        {
            lock (syncRoot)
            {
                // Once the pages are cleared, results that an asynchronous load posts afterwards
                // find no page and are ignored by PopulatePage.
                pages.Clear();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;

namespace Syvelin.Business.Comum
{
    /// <summary>
    /// VirtualizingCollection that asks the provider for the count and the pages on the thread
    /// pool, so the screen does not wait. Results come back on the synchronization context in
    /// which the collection was created (the screen's thread), followed by a Reset notification.
    /// IsLoading is true while the count is being fetched.
    /// </summary>
    public class AsyncVirtualizingCollection<T> : VirtualizingCollection<T>, INotifyCollectionChanged, INotifyPropertyChanged where T : class
    {
        private readonly SynchronizationContext synchronizationContext;
        private bool isLoading;
        private bool disposed;

        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider)
            : base(itemsProvider)
        {
            synchronizationContext = SynchronizationContext.Current;
        }

        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize)
            : base(itemsProvider, pageSize)
        {
            synchronizationContext = SynchronizationContext.Current;
        }

        public AsyncVirtualizingCollection(IItemsProvider<T> itemsProvider, int pageSize, long pageTimeout)
            : base(itemsProvider, pageSize, pageTimeout)
        {
            synchronizationContext = SynchronizationContext.Current;
        }

        protected SynchronizationContext SynchronizationContext
        {
            get { return synchronizationContext; }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            NotifyCollectionChangedEventHandler h = CollectionChanged;
            if (h != null)
                h(this, e);
        }

        private void FireCollectionReset()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChangedEventHandler h = PropertyChanged;
            if (h != null)
                h(this, e);
        }

        private void FirePropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public bool IsLoading
        {
            get { return isLoading; }
            set
            {
                if (value == isLoading)
                    return;
                isLoading = value;
                FirePropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// Runs the action on the creating context, or at once when there was none.
        /// </summary>
        private void NoContexto(Action accao)
        {
            if (synchronizationContext != null)
                synchronizationContext.Post(s => accao(), null);
            else
                accao();
        }

        protected override void LoadCount()
        {
            // Count reads 0 until the provider answers.
            Count = 0;
            IsLoading = true;
            ThreadPool.QueueUserWorkItem(s =>
            {
                int total = FetchCount();
                NoContexto(() =>
                {
                    if (disposed)
                        return;
                    Count = total;
                    IsLoading = false;
                    FirePropertyChanged("Count");
                    FireCollectionReset();
                });
            });
        }

        protected override void LoadPage(int pageIndex)
        {
            ThreadPool.QueueUserWorkItem(s =>
            {
                IList<T> items = FetchPage(pageIndex);
                NoContexto(() =>
                {
                    if (disposed)
                        return;
                    // The rows tell their views through DataWrapper.Data; no Reset here, which
                    // would drop the views' selection.
                    PopulatePage(pageIndex, items);
                });
            });
        }

        public override void Dispose()
        {
            disposed = true;
            base.Dispose();
        }
    }
}

using System.ComponentModel;

namespace Syvelin.Business.Comum
{
    /// <summary>
    /// One slot of a paged list: its absolute index and, once its page is loaded, the item.
    /// </summary>
    public class DataWrapper<T> : INotifyPropertyChanged where T : class
    {
        private readonly int index;
        private T data;

        public DataWrapper(int index)
        {
            this.index = index;
        }

        public int Index
        {
            get { return index; }
        }

        /// <summary>
        /// Line number shown to the user (one-based).
        /// </summary>
        public int ItemNumber
        {
            get { return index + 1; }
        }

        public bool IsLoading
        {
            get { return data == null; }
        }

        public T Data
        {
            get { return data; }
            set
            {
                data = value;
                OnPropertyChanged("Data");
                OnPropertyChanged("IsLoading");
            }
        }

        /// <summary>
        /// A slot is in use while something (a bound view) listens to it.
        /// </summary>
        public bool IsInUse
        {
            get { return PropertyChanged != null; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

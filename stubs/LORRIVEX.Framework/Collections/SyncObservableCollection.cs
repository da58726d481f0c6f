using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace LORRIVEX.Framework.Collections
{
    /// <summary>
    /// An observable collection that can take a batch of changes: between BeginUpdate and
    /// EndUpdate it raises nothing, and EndUpdate raises one Reset.
    /// </summary>
    public class SyncObservableCollection<T> : ObservableCollection<T>
    {
        private bool _updating;

        public void BeginUpdate()
        {
            _updating = true;
        }

        public void EndUpdate()
        {
            _updating = false;
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!_updating)
            {
                base.OnCollectionChanged(e);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!_updating)
            {
                base.OnPropertyChanged(e);
            }
        }
    }
}

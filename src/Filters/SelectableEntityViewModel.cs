using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Filters
{
    /// <summary>
    /// Wraps one entity with check and visibility flags for the filterable list. The entity itself
    /// is not changed.
    /// </summary>
    public class SelectableEntityViewModel<TEntity, TKey> : ViewModelBase
        where TEntity : EntityBase<TKey>
    {
        public SelectableEntityViewModel(TEntity entity)
        {
            Entity = entity;
        }

        /// <summary>
        /// Reads through to the entity on every access, so it throws if the wrapper was built with
        /// a null entity.
        /// </summary>
        public TKey RecordId { get { return Entity.RecordId; }}

        public TEntity Entity { get; private set; }

        private bool _isVisible;
        /// <summary>
        /// Describes whether the element is visible due to the filters which are applied to the collection.
        /// </summary>
        public bool IsVisible 
        {
            get { return _isVisible; } 
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        private bool _isChecked;
        /// <summary>
        /// Describes whether the element is selected.
        /// </summary>
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // Raises IsChecked even when the value does not change, and the parent collection
                // reacts to every such notification.
                _isChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }
    }
}

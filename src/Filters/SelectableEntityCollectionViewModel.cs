using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LORRIVEX.Framework.Collections;
using LORRIVEX.Framework.Entities;

namespace LORRIVEX.Framework.UI.ViewModels.Filters
{
    /// <summary>
    /// Check list over entities with a text filter and a select-all switch. Every entry starts
    /// checked and visible.
    /// </summary>
    public class SelectableEntityCollectionViewModel<TEntity, TKey> : ViewModelBase
        where TEntity : EntityBase<TKey>
    {
        public SyncObservableCollection<SelectableEntityViewModel<TEntity, TKey>> Items { get; protected set; }

        private string _searchString;
        public string SearchString
        {
            get { return _searchString; }
            set
            {
                _searchString = value;
                // Filtering changes only visibility, never IsChecked, and runs before the change
                // is raised.
                SetVisibleItems();
                OnPropertyChanged("SearchString");
            }
        }

        private bool _selectAll;
        /// <summary>
        /// True while SelectAll pushes its value into the items. The per-item handler then stays
        /// silent, and SelectAllElements raises DisplayText and a single selection event for the
        /// whole batch.
        /// </summary>
        private bool _selectingAll;
        public bool SelectAll
        {
            get { return _selectAll; }
            set
            {
                // Only visible items are changed. Hidden items keep their state, so this flag can
                // differ from the items after filtering or single changes.
                _selectAll = value;
                _selectingAll = true;
                SelectAllElements(value);
                _selectingAll = false;
                OnPropertyChanged("SelectAll");
            }
        }

        /// <summary>
        /// Recomputed on every read as the checked entries' ToString joined by ", ". For example,
        /// "A, C" when A and C are checked, and empty when none are. Hidden entries count if they
        /// are checked.
        /// </summary>
        public String DisplayText
        {
            get
            {
                const string separator = ", ";

                var strings =
                    Items.Where(x => x.IsChecked)
                         .Select(i => i.Entity.ToString());

                return String.Join(separator, strings);
            }
        }

        /// <summary>
        /// Raised, when selection status of the members changes or the collection-member changes with the constructor.
        /// </summary>
        public event EventHandler ItemsSelectionChanged;

        /// <summary>
        /// Local construcor for service-specific operations.
        /// </summary>
        /// <param name="entities"></param>
        public SelectableEntityCollectionViewModel(IEnumerable<TEntity> entities)
        {
            Items = new SyncObservableCollection<SelectableEntityViewModel<TEntity, TKey>>();

            Items.BeginUpdate();
            Items.Clear();

            foreach (TEntity entityBase in entities)
            {
                var entityViewModel = new SelectableEntityViewModel<TEntity, TKey>(entityBase);
                entityViewModel.IsChecked = true;
                entityViewModel.IsVisible = true;
                Items.Add(entityViewModel);

                // Subscribed after the initial flags are set, so those assignments raise no
                // selection events. The handler is never removed, so each item keeps a reference
                // to this collection.
                entityViewModel.PropertyChanged += OnPropertyChanged;
            }

            Items.EndUpdate();

            // The empty search shows every item. SelectAll then checks all of them and raises
            // ItemsSelectionChanged once.
            SearchString = String.Empty;
            SelectAll = true;
        }

        /// <summary>
        /// Converts the changed events from the child-elements to the selection events on the collection-level.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsChecked changes matter here. IsVisible changes from filtering are ignored.
            if (e.PropertyName != "IsChecked" || _selectingAll) return;

            OnPropertyChanged("DisplayText");
            OnItemsSelectionChanged();
        }

        private void OnItemsSelectionChanged()
        {
            if (ItemsSelectionChanged != null)
                ItemsSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Evaluates the visibility of the elements according to the filter-parameters (SearchString)
        /// </summary>
        private void SetVisibleItems()
        {
            foreach (SelectableEntityViewModel<TEntity, TKey> vm in Items)
            {
                // Case-insensitive substring match on the entity's ToString. For example, "ab"
                // matches "Cable". A null, empty or whitespace search shows every item.
                vm.IsVisible = String.IsNullOrWhiteSpace(SearchString) ||
                               vm.Entity.ToString().ToLowerInvariant().Contains(SearchString.ToLowerInvariant());
            }
        }

        /// <summary>
        /// Sets the select-status of all visible elements to the given value.
        /// </summary>
        /// <param name="select"></param>
        private void SelectAllElements(bool select)
        {
            foreach (var i in Items.Where(x => x.IsVisible))
                i.IsChecked = select;

            OnPropertyChanged("DisplayText");
            OnItemsSelectionChanged();
        }
    }
}

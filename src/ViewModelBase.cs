using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using LORRIVEX.Framework.Validation;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Provides support for notifying property change and validation of a property using IDataErrorInfo.
    /// </summary>
    public class ViewModelBase : Validatable, IViewModel, INotifyPropertyChanged, ILoadableViewModel
    {
        /// <summary>
        /// Tells if a model's data has been modified.
        /// </summary>
        private bool _isModified = false;
        private bool _isLoading = false;
        private string _loadingMessage;

        /// <summary>
        /// Represents a dirty bit that expresses when the raw data that describes a model has been changed beyond what
        /// is input as data members for a model.
        /// </summary>
        public virtual bool IsModified
        {
            get { return _isModified; }
            set
            {
                if (_isModified != value)
                {
                    _isModified = value;
                    // This passes false because passing true would turn the flag back on when a
                    // caller resets it to false.
                    OnPropertyChanged(false, "IsModified");
                }
            }
        }

        /// <summary>
        /// Tells if the viewmodel is in a 'is loading' state.
        /// </summary>
        public virtual bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                if (value != _isLoading)
                {
                    _isLoading = value;
                    OnPropertyChanged(false, "IsLoading");
                }
            }
        }

        /// <summary>
        /// An additional description to insert when loading.
        /// </summary>
        public virtual string LoadingMessage
        {
            get
            {
                return _loadingMessage;
            }
            protected set
            {
                _loadingMessage = value;

                // Unlike the flags above, this raises the event even when the text is unchanged.
                OnPropertyChanged(false, "LoadingMessage");
            }
        }

        public override string this[string columnName]
        {
            get
            {
                var error = this.GetError(columnName);
                // This raises IsValid each time a field's error is read, and passes false so that
                // validation alone never marks the data as edited.
                OnPropertyChanged(false, "IsValid");
                return error;
            }
        }

        #region INotifyPropertyChange Implementation

        /// <summary>
        /// Notifies a listener that a property has changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies a listener that a property has changed. Notifies that this data change
        /// causes the viewmodel to become marked as modified.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(true, propertyName);
        }

        /// <summary>
        /// Notifies a listener that a property has changed.
        /// </summary>
        /// <param name="CausesDataModification">Tells if this data change should mark the viewmodel as modified.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(bool CausesDataModification, [CallerMemberName] string propertyName = null)
        {
            // The handler is copied first so an unsubscribe between the null check and the call
            // cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            // This only ever sets the flag, never clears it; only the IsModified setter can reset
            // it. It runs before the event is raised, so listeners see IsModified already updated.
            IsModified |= CausesDataModification;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}

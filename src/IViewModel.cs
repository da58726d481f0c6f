using System.ComponentModel;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Base interface for ui viewmodel
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged, ILoadableViewModel, IValidatable, IDataErrorInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is modified.
        /// </summary>
        /// <value><c>true</c> if this instance is modified; otherwise, <c>false</c>.</value>
        bool IsModified { get; set; }
    }
}

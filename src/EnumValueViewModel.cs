using System;
using System.ComponentModel;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.Serialization;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Logging;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// ViewModel for Enum Values
    /// </summary>  
    /// <typeparam name="TEnum">Type of the Enum</typeparam>
    public class EnumValueViewModel<TEnum> : ViewModelBase where TEnum : struct, IComparable, IFormattable, IConvertible
    {
        private bool? _isSelected;
        private TEnum _value;

        /// <summary>
        /// Gets the display name of the enum value.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName
        {
            // Computed on every read. No notification is raised for it when Value changes.
            get { return this.Value.GetDisplayNameForEnum(typeof(TEnum)); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool? IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Unlike most setters here, this one notifies even when the value is unchanged.
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public TEnum Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

    }


}

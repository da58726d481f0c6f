/*
 * Declares the contract for a view model holding one LogEntry and a settable ConvertedText,
 * combining the shared view model, change notification, loading and validation interfaces.
 */
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.Validation;
using System.ComponentModel;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Interfaces
{
  public interface IEntryDetailViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Public properties

    bool EnableDeserialize { get; }

    bool EnableUnzip { get; }

    bool ExpertMode { get; set; }

    LogEntry Entry { get; set; }

    string ConvertedText { get; set; }

    #endregion Public properties

    #region Public methods

    /// <summary>
    /// ConvertText returns void; the only text property the interface offers for its outcome is
    /// ConvertedText.
    /// </summary>
    void ConvertText(ConversionType conversionType, int levels, bool showArrays);

    #endregion Public methods
  }
}

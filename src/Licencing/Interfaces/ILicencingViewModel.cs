/*
 * Declares a licence management view model that switches between ViewContext screens and raises
 * ViewContextChanged and MessageHandling events. It exposes licence status as a value against a
 * maximum, plus hardware id and base key. It also accepts licence keys from a string or a file,
 * and activation codes.
 */
using LORRIVEX.Framework.Licencing;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;
using LORRIVEX.Framework.UI.ViewModels.Licencing;
using LORRIVEX.Framework.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LORRIVEX.Framework.UI.ViewModels.Licencing.Interfaces
{
  public interface ILicencingViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Events

    event MessageHandlingEventHandler MessageHandling;

    event EventHandler<ViewContext> ViewContextChanged;

    #endregion Events

    #region Public properties

    ViewContext CurrentViewContext { get; set; }

    int StatusValue { get; }

    int StatusMaxValue { get; }

    LicenceState StatusLicenceState { get; }

    string StatusMaxValueLabel { get; }

    string StatusMessage { get; }

    bool ProductDescriptionFileAvailable { get; }

    /// <summary>
    /// Although it sits among the properties, GetActivations is a method and returns a string
    /// array.
    /// </summary>
    string[] GetActivations();

    string HardwareId { get; }

    string BaseLicenceKey { get; }

    #endregion Public properties

    #region Public methods

    void UpdateProductStatus();

    string GetLicenceOverviewText();

    string GetLocalizedLicenceDescription(string description);

    void ActivateLicence(string activationCode);

    void AddLicenceKeysFromString(string licenceKeys);

    /// <summary>
    /// Unlike the string variant, which returns void, AddLicenceKeysFromFile returns an int.
    /// </summary>
    int AddLicenceKeysFromFile(string filePath);

    void ReloadLicence();

    List<LicenceEntry> GetLicenceEntries();

    #endregion Public methods
  }
}

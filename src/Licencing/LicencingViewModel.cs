using LORRIVEX.Framework.Licencing;
using LORRIVEX.Framework.Resources;
using LORRIVEX.Framework.UI.ViewModels.Licencing.Interfaces;
using LORRIVEX.Logging;
using System;
using System.Collections.Generic;
using System.Text;

namespace LORRIVEX.Framework.UI.ViewModels.Licencing
{
    /// <summary>
    /// Serves as ViewModel for the licencing of anz application
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Has to inherit from ViewModelBase")]
    public class LicencingViewModel : ViewModelBase, ILicencingViewModel
    {


        #region Private fields

        private ViewContext _currentViewContext;
        private int _statusValue;
        private int _statusMaxValue;
        private LicenceState _statusLicenceState;
        private string _statusMaxValueLabel;
        private string _statusMessage;


        #endregion

        #region Protected properties

        /// <summary>
        /// Gets the LicencingManager
        /// </summary>
        protected ILicencingManager Manager { get; private set; }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the current Status value of the product
        /// </summary>
        public int StatusValue
        {
            get { return _statusValue; }
            protected set
            {
                if (_statusValue != value)
                {
                    _statusValue = value; OnPropertyChanged("StatusValue");
                }
            }
        }

        /// <summary>
        /// Gets the max Value value
        /// </summary>
        public int StatusMaxValue
        {
            get { return _statusMaxValue; }
            protected set
            {
                if (_statusMaxValue != value)
                {
                    _statusMaxValue = value; OnPropertyChanged("StatusMaxValue"); 
                }
            }
        }

        /// <summary>
        /// Gets the current licence state (unlimited, demo, trial, etc.)
        /// </summary>
        public LicenceState StatusLicenceState
        {
            get { return _statusLicenceState; }
            protected set
            {
                if (_statusLicenceState != value)
                {
                    _statusLicenceState = value; OnPropertyChanged("StatusLicenceState");
                }
            }
        }

        /// <summary>
        /// Gets the label of the max value.
        /// </summary>
        /// <remarks>
        /// For a trial for example this is the date when the licence expires. For a demo this may be a predefined string like: unlimited demo
        /// </remarks>
        public string StatusMaxValueLabel
        {
            get { return _statusMaxValueLabel; }
            protected set
            {
                if (_statusMaxValueLabel != value)
                {
                    _statusMaxValueLabel = value; OnPropertyChanged("StatusMaxValueLabel");
                }
            }
        }

        /// <summary>
        /// Gets the current status message
        /// </summary>
        public string StatusMessage
        {
            get { return _statusMessage; }
            protected set
            {
                if (_statusMessage != value)
                {
                    _statusMessage = value; OnPropertyChanged("StatusMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets the view context, which decides what should be displayed
        /// </summary>
        public ViewContext CurrentViewContext
        {

            get { return _currentViewContext; }
            set
            {
                if (_currentViewContext != value)
                {
                    _currentViewContext = value;
                    OnViewContextChanged(_currentViewContext);
                }
            }
        }

        /// <summary>
        /// Determines if the product description file is avilable, or should be created
        /// </summary>
        public bool ProductDescriptionFileAvailable { get { return Manager.CheckProductStatus() != ProductStatus.FileNotFound; } }

        /// <summary>
        /// The Hardware id of the system
        /// </summary>
        public string HardwareId { get { return Manager.HardwareId; } }

        /// <summary>
        /// The base licence key of the product
        /// </summary>
        public string BaseLicenceKey { get { return Manager.BaseLicenceKey; } }
        #endregion

        #region Event handling

        /// <summary>
        /// Occures when the mainview should be shown with the provided message
        /// </summary>
        public event MessageHandlingEventHandler MessageHandling;

        /// <summary>
        /// Occurs when the viewcontext has changed.
        /// </summary>
        public event EventHandler<ViewContext> ViewContextChanged;

        #endregion

        #region Constructors
        /// <summary>
        /// Instantiates a new instance of the LicencingViewModel class
        /// </summary>
        /// <param name="manager">The LicencingManager this ViewModel is based on and attached to</param>
        public LicencingViewModel(ILicencingManager manager)
        {
            if (manager == null)
            {
                throw new ArgumentNullException("manager");
            }
            Manager = manager;
            // The handler is never detached, so the manager keeps this view model alive for as
            // long as the manager itself lives.
            Manager.LicencingEvent += Manager_LicencingEvent;

        }

        #endregion

        #region Protected methods


        /// <summary>
        /// Raises the MessageHandling event
        /// </summary>
        /// <param name="args">Some event arguments which determine the type, title and message</param>
        /// <remarks>
        /// If no one subscribes to the event handler this method does nothing
        /// </remarks>
        protected virtual void OnMessageHandling(MessageHandlingEventArgs args)
        {
            if (MessageHandling != null)
            {
                MessageHandling(this, args);
            }
        }

        /// <summary>
        /// Raises the ViewContextChanged event
        /// </summary>
        /// <param name="context"></param>
        protected virtual void OnViewContextChanged(ViewContext context)
        {
            if (ViewContextChanged != null)
            {
                ViewContextChanged(this, context);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Updates the current product status and properties related to it
        /// </summary>
        public void UpdateProductStatus()
        {
            int currentView, maxView;
            LicenceState state;
            string viewLabel, maxViewLabel;
            // The manager fills all five values in one call; viewLabel feeds the %day% placeholder
            // below, while maxViewLabel is exposed as StatusMaxValueLabel.
            Manager.GetProductStatus(out currentView, out maxView, out state, out viewLabel, out maxViewLabel);
            this.StatusValue = currentView;
            this.StatusMaxValue = maxView;
            this.StatusLicenceState = state;
            this.StatusMaxValueLabel = maxViewLabel;
            // A state without a case here leaves StatusMessage at its previous value rather than
            // clearing it.
            switch (state)
            {
                case LicenceState.Demo:
                    // Only the %day% token is replaced; any other placeholder in the resource text
                    // is shown verbatim.
                    StatusMessage = LocalizableStrings.licence_demoexpires.Replace("%day%", viewLabel);
                    break;
                case LicenceState.DemoExpired:
                    StatusMessage = LocalizableStrings.licence_demoexpired;
                    break;
                case LicenceState.TrialNeedsActivation:
                    StatusMessage = LocalizableStrings.licence_activationrequiredin.Replace("%day%", viewLabel);
                    break;
                case LicenceState.TrialActivationExpired:
                    StatusMessage = LocalizableStrings.licence_activationrequired;
                    break;
                case LicenceState.Unlimited:
                    StatusMessage = LocalizableStrings.licence_validuntilunlimited;
                    break;
                case LicenceState.Valid:
                    StatusMessage = LocalizableStrings.licence_validuntil.Replace("%day%", viewLabel);
                    break;
                case LicenceState.LicenceExpired:
                    StatusMessage = LocalizableStrings.licence_licenceexpired;
                    break;
            }
        }

        /// <summary>
        /// Returns the Licence Overview Text as a string
        /// </summary>
        /// <returns>The licence overview</returns>
        /// <remarks>
        /// The licence overview text is the description what the user currently has
        /// active (eg. Demo license expires 12/26/2015)
        /// </remarks>
        public string GetLicenceOverviewText()
        {
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.Append(LocalizableStrings.licence_licenceheader);
                // Each header ends with a colon, a line break and five spaces, so the value below
                // it appears indented.
                stringBuilder.Append(":\r\n     ");
                if (string.IsNullOrWhiteSpace(Manager.BaseLicenceKey))
                {
                    // A dashed line stands in for a missing or whitespace-only base key, so the
                    // section is never blank.
                    stringBuilder.Append("--------------------------------");
                }
                else
                {
                    stringBuilder.Append(Manager.BaseLicenceKey);
                }
                stringBuilder.Append("\r\n");
                stringBuilder.Append(LocalizableStrings.licence_hardwareidheader);
                stringBuilder.Append(":\r\n     ");
                stringBuilder.Append(Manager.HardwareId);
                stringBuilder.Append("\r\n");
                stringBuilder.Append(LocalizableStrings.licence_activationcodeheader);
                stringBuilder.Append(":\r\n     ");
                string[] activations = Manager.GetActivations();
                // Both null and an empty array from the manager fall through to the dashed
                // placeholder.
                if (activations != null && activations.Length > 0)
                {
                    foreach (string activation in activations)
                    {
                        stringBuilder.Append(activation);
                        // Every activation, including the last, is followed by a line break and
                        // indent, so the text ends with trailing whitespace.
                        stringBuilder.Append("\r\n     ");
                    }
                }
                else
                {
                    stringBuilder.Append("--------------------------------");
                }
            }
            catch (Exception e)
            {
                ApplicationLogger.LogError("", e);
            }
            // This runs even after a failure, so the status properties are refreshed every time
            // the overview is requested.
            UpdateProductStatus();
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns a localized licence description.
        /// </summary>
        /// <param name="description">The original description received by the Manager</param>
        /// <returns>
        /// Returns a localized string where  
        /// %unlimited% is replaced with the text defined in LocalizableStrings.resx by the Key licence_unlimited (unbegrenzt)
        /// %activated% is replaced with the text defined in LocalizableStrings.resx by the Key licence_activated (aktiviert)
        /// %deactivated% is replaced with the text defined in LocalizableStrings.resx by the Key licence_deactivated (deaktiviert)
        /// </returns>
        public string GetLocalizedLicenceDescription(string description)
        {
            // A null description throws here, because Replace is called on it directly.
            return description
                .Replace("%unlimited%", LocalizableStrings.licence_unlimited)
                .Replace("%activated%", LocalizableStrings.licence_activated)
                .Replace("%deactivated%", LocalizableStrings.licence_deactivated);
        }

        /// <summary>
        /// Provides the activation strings which are already activated for the base licence
        /// </summary>
        /// <returns>All activation codes added so far</returns>
        /// <remarks>
        /// If there is no base licence or no activation provided an empty array is returned
        /// </remarks>
        public string[] GetActivations()
        {
            return Manager.GetActivations();
        }

        /// <summary>
        /// Activates a licence depending on the provided activation code
        /// </summary>
        /// <param name="activationCode">The activation code entered by the user</param>
        public void ActivateLicence(string activationCode)
        {
            Manager.ActivateLicence(activationCode);
        }

        /// <summary>
        /// Adds a licence string to the current licence keys
        /// </summary>
        /// <param name="licenceKeys">Licence string{0}where every licence code is separated by ';'</param>
        public void AddLicenceKeysFromString(string licenceKeys)
        {
            Manager.AddLicenceKeysFromString(licenceKeys);
        }

        /// <summary>
        /// Gets the licence entries from the file and adds them to the current context
        /// </summary>
        /// <param name="filePath">The file to read the licence entries from</param>
        public int AddLicenceKeysFromFile(string filePath)
        {
            return Manager.AddLicenceKeysFromFile(filePath);
        }

        /// <summary>
        /// Reloads the licence file from disk
        /// </summary>
        public void ReloadLicence()
        {
            Manager.ReloadLicence();
        }

        /// <summary>
        /// Returns a list of all criptic licence entries defined in the licence file.
        /// </summary>
        /// <returns>
        /// The list of licence entries
        /// </returns>
        public List<LicenceEntry> GetLicenceEntries()
        {
            return Manager.GetLicenceEntries();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Event handler when the LicenceManager raises the LicencingEvent
        /// </summary>
        /// <param name="sender">Source object</param>
        /// <param name="e">Event arguments</param>
        /// <remarks>
        /// This method takes the events transferres them to ViewModelMessageHandling events
        /// </remarks>
        private void Manager_LicencingEvent(object sender, LicencingEventArgs e)
        {
            // A null argument is ignored, which leaves its Response untouched for the manager.
            if (e != null)
            {
                // Both fields start empty so each case assigns only what it needs before building
                // the message arguments.
                string type = string.Empty, message = string.Empty;
                MessageHandlingEventArgs args;
                switch (e.Action)
                {
                    case LicencingEventArgs.LicencingAction.BaseLicenceKeyAdded:
                        message = LocalizableStrings.licence_licencecodeadded.Replace("%Added%", e.AdditionalData);
                        type = LocalizableStrings.global_information;
                        args = new MessageHandlingEventArgs(MessageHandlingType.Information, type, message);
                        OnMessageHandling(args);
                        // Copying Response back passes the subscriber's answer, for example to an
                        // overwrite question, on to the manager; with no subscriber it stays
                        // false.
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.BaseLicenceKeyInvalid:
                        type = LocalizableStrings.global_error;
                        message = LocalizableStrings.licence_licencecodeinvalid.Replace("%Invalid%", e.AdditionalData);
                        args = new MessageHandlingEventArgs(MessageHandlingType.Error, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.BaseLicenceKeySame:
                        type = LocalizableStrings.global_information;
                        message = LocalizableStrings.licence_licencecodesame.Replace("%Same%", e.AdditionalData);
                        args = new MessageHandlingEventArgs(MessageHandlingType.Information, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.BaseLicenceKeyNone:
                        type = LocalizableStrings.global_information;
                        message = LocalizableStrings.licence_licencecodenone;
                        args = new MessageHandlingEventArgs(MessageHandlingType.Information, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.BaseLicenceKeyOverwrite:
                        type = LocalizableStrings.licence_questiontitle;
                        message = LocalizableStrings.licence_overwritebase;
                        args = new MessageHandlingEventArgs(MessageHandlingType.Question, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.LicenceExtensionOverwrite:
                        type = LocalizableStrings.licence_questiontitle;
                        message = LocalizableStrings.licence_overwriteextension.Replace("%Function%", e.AdditionalData);
                        args = new MessageHandlingEventArgs(MessageHandlingType.Question, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        break;
                    case LicencingEventArgs.LicencingAction.LicenceFileNotFound:
                        // No message is shown here; the view switches to the overview and the
                        // manager always receives true.
                        CurrentViewContext = ViewContext.LicenceOverview;
                        e.Response = true;
                        break;
                    case LicencingEventArgs.LicencingAction.ActivationFails:
                        type = LocalizableStrings.global_error;
                        message = LocalizableStrings.licence_activationerror;
                        args = new MessageHandlingEventArgs(MessageHandlingType.Error, type, message);
                        OnMessageHandling(args);
                        // This copied response is overwritten two lines below, so the manager
                        // always receives true after a failed activation.
                        e.Response = args.Response;
                        // After a failed activation the view returns to the activation screen so
                        // the user can try another code.
                        CurrentViewContext = ViewContext.AddActivation;
                        e.Response = true;
                        break;
                    case LicencingEventArgs.LicencingAction.ActivationSuccess:
                        type = LocalizableStrings.global_information;
                        message = LocalizableStrings.licence_activationsuccess;
                        args = new MessageHandlingEventArgs(MessageHandlingType.Information, type, message);
                        OnMessageHandling(args);
                        e.Response = args.Response;
                        // Setting the context raises ViewContextChanged only when the value
                        // actually changes.
                        CurrentViewContext = ViewContext.LicenceOverview;
                        e.Response = true;
                        break;
                }

            }
        }
        #endregion
    }
}

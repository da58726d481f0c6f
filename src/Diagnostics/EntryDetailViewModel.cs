/*
 * Shows one log entry in a detail view and converts its message on request through the shared
 * EntryDetailHelper instance. The unzip and deserialize switches are worked out on each read from
 * ExpertMode, the current Entry and what the helper reports about the message. For that reason the
 * setters of both inputs raise change notices for the switches. ConvertText stores the helper's
 * output in ConvertedText, which notifies bound views.
 */
using System;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Entities;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Diagnostics.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics
{
    public class EntryDetailViewModel : ViewModelBase, IEntryDetailViewModel
    {
        #region Private fields

        private string _convertedText;
        private LogEntry _entry;
        private bool _expertMode;

        #endregion

        #region Public properties
        public bool ExpertMode
        {
            get { return _expertMode; }
            set
            {
                // EnableUnzip and EnableDeserialize are computed on each read, so they are raised too.
                _expertMode = value;
                OnPropertyChanged("ExpertMode");
                OnPropertyChanged("EnableUnzip");
                OnPropertyChanged("EnableDeserialize");
            }
        }

        public string ConvertedText
        {
            get { return _convertedText; }
            set
            {
                _convertedText = value;
                OnPropertyChanged("ConvertedText");
            }
        }

        public LogEntry Entry
        {
            get { return _entry; }
            set
            {
                _entry = value;
                OnPropertyChanged("Entry");
                // Both switches read Entry, so a new entry may turn them on or off.
                OnPropertyChanged("EnableUnzip");
                OnPropertyChanged("EnableDeserialize");
            }
        }

        public bool EnableUnzip
        {
            get
            {
                return ExpertMode && Entry != null &&
                       EntryDetailHelper.Instance.MessageIsZipped(Entry.Message);
            }
        }

        public bool EnableDeserialize
        {
            get
            {
                return ExpertMode
                       && Entry != null
                       && EntryDetailHelper.Instance.MessageIsBinarySerialized(Entry.Message);
            }
        }

        /// <summary>
        /// Entry must be set before this is called, because its Message is read without a null
        /// check; levels and showArrays pass straight to the helper.
        /// </summary>
        public void ConvertText(ConversionType conversionType, Int32 levels, Boolean showArrays)
        {
            ConvertedText = EntryDetailHelper.Instance.ConvertText(
                Entry.Message,
                conversionType,
                levels,
                showArrays);
        }

        #endregion
    }
}

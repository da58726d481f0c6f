/*
 * Declares a feedback view model carrying configuration, type, rating, message, sender address and
 * an optional Bitmap screenshot, with SendFeedback and a FeedbackMessageSent event whose payload
 * is a string.
 */
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Framework.Validation;
using System;
using System.ComponentModel;
using System.Drawing;

namespace LORRIVEX.Framework.UI.ViewModels.Interfaces
{
  public interface IFeedbackViewModel : IViewModel, INotifyPropertyChanged, ILoadableViewModel, IValidatable
  {
    #region Events

    event EventHandler<string> FeedbackMessageSent;

    #endregion Events

    #region Public properties

    FeedbackConfig Configuration { get; set; }

    FeedbackType FeedbackType { get; set; }

    /// <summary>
    /// Rating is a byte, so it can only hold 0 through 255.
    /// </summary>
    byte Rating { get; set; }

    string RatingText { get; set; }

    string Message { get; set; }

    bool IncludeScreenshot { get; set; }

    string SenderEmailAddress { get; set; }

    Bitmap Screenshot { get; set; }

    #endregion Public properties

    #region Public methods

    void SendFeedback();

    #endregion Public methods
  }
}

/*
 * Builds a feedback e-mail from the bound properties and a FeedbackConfig, and sends it off the
 * calling thread. The view fills Rating, RatingText, Message, SenderEmailAddress,
 * IncludeScreenshot and Screenshot. SendFeedback reads them inside a started task, writes the
 * subject and body, and attaches a temporary PNG of the screenshot plus any additional files that
 * exist. It then sends through SmtpClient using the server, port, credentials and SSL settings
 * from the configuration. The caller learns the outcome only through FeedbackMessageSent: an empty
 * string after a successful send, otherwise the exception message.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;
using System.Drawing;
using System.Windows.Input;
using LORRIVEX.Logging;
using System.ComponentModel.DataAnnotations;
using LORRIVEX.Framework.Validation;
using LORRIVEX.Framework.UI.ViewModels.Helpers;
using LORRIVEX.Framework.UI.ViewModels.Interfaces;

namespace LORRIVEX.Framework.UI.ViewModels
{
    /// <summary>
    /// Base class for all feedback viewmodels
    /// </summary>
    public class FeedbackViewModel : ViewModelBase, IFeedbackViewModel
    {
        /// <summary>
        /// The setter takes any byte value. The body prints it over a fixed 5, so a rating of 4
        /// with RatingText "Good" reads "Rating: 4 of 5 - Good".
        /// </summary>
        private byte _rating;
        private string _ratingText;
        private string _message;
        private bool _includeScreenshot = false;
        private string _senderEmailAddress;
        /// <summary>
        /// Used only when IncludeScreenshot is also true; a set flag with a null bitmap sends no
        /// attachment.
        /// </summary>
        private Bitmap _screenshot;

        /// <summary>
        /// Gets or sets the configuration.
        /// </summary>
        /// <value>
        /// The configuration.
        /// </value>
        public FeedbackConfig Configuration { get; set; }

        /// <summary>
        /// Gets or sets the type of the feedback.
        /// </summary>
        /// <value>
        /// The type of the feedback.
        /// </value>
        public FeedbackType FeedbackType { get; set; }

        /// <summary>
        /// Gets or sets the rating.
        /// </summary>
        /// <value>
        /// The rating.
        /// </value>
        public byte Rating
        {
            get { return _rating; }
            set
            {
                if (_rating != value)
                {
                    _rating = value;
                    OnPropertyChanged("Rating");
                }
            }
        }

        /// <summary>
        /// Gets or sets the rating text.
        /// </summary>
        /// <value>
        /// The rating text.
        /// </value>
        public string RatingText
        {
            get { return _ratingText; }
            set
            {
                if (_ratingText != value)
                {
                    _ratingText = value;
                    OnPropertyChanged("RatingText");
                }
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>
        /// The message.
        /// </value>
        public string Message
        {
            get { return _message; }
            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged("Message");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [include screenshot].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include screenshot]; otherwise, <c>false</c>.
        /// </value>
        public bool IncludeScreenshot
        {
            get { return _includeScreenshot; }
            set
            {
                if (_includeScreenshot != value)
                {
                    _includeScreenshot = value;
                    OnPropertyChanged("IncludeScreenshot");
                }
            }
        }

        /// <summary>
        /// Gets or sets the sender email address.
        /// </summary>
        /// <value>
        /// The sender email address.
        /// </value>
        public string SenderEmailAddress
        {
            get { return _senderEmailAddress; }
            set
            {
                if (_senderEmailAddress != value)
                {
                    _senderEmailAddress = value;
                    OnPropertyChanged("SenderEmailAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the screenshot.
        /// </summary>
        /// <value>
        /// The screenshot.
        /// </value>
        public Bitmap Screenshot
        {
            get { return _screenshot; }
            set
            {
                // Bitmap is compared by reference, so assigning the same instance again raises no
                // change notification.
                if (_screenshot != value)
                {
                    _screenshot = value;
                    OnPropertyChanged("Screenshot");
                }
            }
        }

        /// <summary>
        /// Occurs when [feedback message sent].
        /// </summary>
        public event EventHandler<string> FeedbackMessageSent;

        /// <summary>
        /// Initializes a new instance of the <see cref="FeedbackViewModel"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <exception cref="System.ArgumentNullException">configuration</exception>
        public FeedbackViewModel(FeedbackConfig configuration)
        {
            // Every later member reads Configuration without a null check, so a missing
            // configuration is rejected here rather than failing inside the send task.
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            Configuration = configuration;
        }

        /// <summary>
        /// Called when [feedback message gets sent].
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        protected virtual void OnFeedbackMessgeSent(string errorMessage)
        {
            // Handlers get an empty string for success and a non-empty exception message for
            // failure; with no subscriber the outcome is silently dropped.
            if (FeedbackMessageSent != null)
            {
                FeedbackMessageSent(this, errorMessage);
            }
        }

        /// <summary>
        /// Sends the feedback.
        /// </summary>
        public void SendFeedback()
        {
            // Both locals live outside the task so the closure can set errorMessage in the catch
            // and read tempFileName in the finally cleanup.
            string errorMessage = String.Empty;
            string tempFileName = string.Empty;
            // The method returns as soon as the task is queued, and the properties are read when
            // the task runs. A value changed just after the call can still end up in the mail.
            Task.Factory.StartNew(() =>
            {
                MailMessage message = null;
                try
                {
                    // The configured recipient address is used as both sender and recipient; the
                    // user's own address only appears in the body text.
                    message = new MailMessage(Configuration.RecipientEmailAddress,
                        Configuration.RecipientEmailAddress);
                    message.Subject = "Feedback (" + FeedbackType.ToString() + ") for " + Configuration.ApplicationName;
                    message.Body = Message + Environment.NewLine +
                                   Environment.NewLine;
                    // Only application feedback carries the rating line; other feedback types send
                    // message, sender and additional info alone.
                    if (FeedbackType == FeedbackType.ApplicationFeedback)
                    {
                        message.Body += "Rating: " + Rating + " of 5 - " + RatingText +
                                        Environment.NewLine;
                    }
                    message.Body += "Sender: " + SenderEmailAddress + Environment.NewLine;
                    if (!string.IsNullOrWhiteSpace(Configuration.AdditionalInfo))
                    {
                        // No newline is appended after the additional info, so it is always the
                        // last text in the body.
                        message.Body += "Additional Info: " + Configuration.AdditionalInfo;
                    }

                    if (IncludeScreenshot && Screenshot != null)
                    {
                        // A GUID file name in the temp folder keeps concurrent sends from writing
                        // over each other's screenshot.
                        tempFileName = Path.Combine(Path.GetTempPath(),
                            Guid.NewGuid().ToString() + ".png");
                        this.Screenshot.Save(tempFileName,
                            System.Drawing.Imaging.ImageFormat.Png);
                        // The attachment reads from the file on disk, so the file must stay in
                        // place until the message is disposed in the finally block.
                        Attachment attachment = new Attachment(tempFileName);
                        attachment.ContentDisposition.Inline = true;
                        attachment.ContentDisposition.DispositionType = "inline";
                        attachment.ContentId = "Screenshot";
                        attachment.ContentType.MediaType = "image/png";
                        attachment.ContentType.Name = "Screenshot";
                        message.Attachments.Add(attachment);
                    }

                    // Each entry's key becomes the attachment's content id and name, and its value
                    // is the file path.
                    foreach (var additionalFile in Configuration.AdditinalFiles)
                    {
                        if (File.Exists(additionalFile.Value))
                        {
                            Attachment attachment =
                                new Attachment(additionalFile.Value);
                            attachment.ContentId = additionalFile.Key;
                            attachment.ContentType.Name = additionalFile.Key;
                            message.Attachments.Add(attachment);
                        }
                        else
                        {
                            // A missing file is logged and skipped, so the mail still goes out
                            // without it instead of failing the whole send.
                            ApplicationLogger.LogWarning("The additional file could not be found on the disk: " +
                                                         additionalFile.Value);
                        }
                    }


                    SmtpClient client = new SmtpClient(Configuration.SmtpServer,
                        Configuration.SmtpPort);
                    // With anonymous access the client keeps its default credential settings;
                    // otherwise the configured user and password replace them.
                    if (!Configuration.AnonymousSmtpAccess)
                    {
                        client.UseDefaultCredentials = false;
                        NetworkCredential credentials =
                            new NetworkCredential(Configuration.SmtpUser,
                                Configuration.SmtpPassword);
                        client.Credentials = credentials;
                    }
                    client.EnableSsl = Configuration.EnableSSL;
                    // SmtpClient validates the server's certificate through the process-wide
                    // callback, so accepting any certificate is switched on for this send only.
                    RemoteCertificateValidationCallback validation = ServicePointManager.ServerCertificateValidationCallback;
                    if (Configuration.IgnoreServerCertificate)
                    {
                        ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                    }
                    try
                    {
                        client.Send(message);
                    }
                    finally
                    {
                        // This runs even when Send throws, so a failed send cannot leave the
                        // replaced callback in place for the rest of the process.
                        ServicePointManager.ServerCertificateValidationCallback = validation;
                    }
                }
                catch (Exception e)
                {
                    // Any failure while building, attaching or sending ends up here, and its
                    // message becomes the text passed to FeedbackMessageSent.
                    ApplicationLogger.LogError("", e);
                    errorMessage = e.Message;
                }
                finally
                {
                    try
                    {
                        if (message != null)
                        {
                            // Disposing the message also disposes its attachments, which releases
                            // the open handle on the screenshot file. That has to happen before
                            // the delete below, or the delete can fail on the locked file.
                            message.Dispose();
                        }
                        if (!string.IsNullOrWhiteSpace(tempFileName) &&
                            File.Exists(tempFileName))
                        {
                            File.Delete(tempFileName);
                        }
                    }
                    catch { }
                }

                // Reached on every path, whether the send succeeded or failed. It is raised from
                // inside the task, so handlers can run off the UI thread and must marshal any UI
                // updates themselves.
                this.OnFeedbackMessgeSent(errorMessage);
            });
        }
    }
}

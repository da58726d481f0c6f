/*
 * Holds the settings for sending feedback by mail: recipient, SMTP server, port, credentials and
 * SSL options, plus application details and a dictionary of additional files. The constructor sets
 * the defaults: the client hidden, an empty SMTP server, port 25, SSL on, AnonymousSmtpAccess off
 * and an empty dictionary. The remaining text properties stay null until they are set.
 */
using System.Collections.Generic;
using LORRIVEX.Framework.Extensions;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
    public class FeedbackConfig
    {
        public bool ShowFeedbackClient { get; set; }
        public string RecipientEmailAddress { get; set; }
        public string SmtpServer { get; set; }
        
        public string SmtpUser { get; set; }

        public string SmtpPassword { get; set; }
        
        public int SmtpPort { get; set; }

        public bool EnableSSL { get; set; }

        public bool IgnoreServerCertificate { get; set; }
        public string ApplicationName { get; set; }
        public string SurveyUrl { get; set; }
        public string PrivacyUrl { get; set; }
        public string AdditionalInfo { get; set; }

        public bool AnonymousSmtpAccess { get; set; }

        /// <summary>
        /// Callers add entries to the dictionary created in the constructor; only this class and
        /// subclasses can replace it.
        /// </summary>
        public Dictionary<string, string> AdditinalFiles { get; protected set; }

        public FeedbackConfig()
        {
            ShowFeedbackClient = false;
            RecipientEmailAddress = "customerfeedback@vendor.example";
            SmtpServer = StringExtension.Empty;
            AnonymousSmtpAccess = false;
            SmtpPort = 25;
            AdditinalFiles = new Dictionary<string, string>();
            IgnoreServerCertificate = false;
            EnableSSL = true;
        }
    }
}

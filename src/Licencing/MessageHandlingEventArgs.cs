using System;

namespace LORRIVEX.Framework.UI.ViewModels.Licencing
{
    /// <summary>
    /// Provides information about the required message handling in the application
    /// </summary>
    [Serializable()]
    public class MessageHandlingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message type (Information, Error, Question, etc.)
        /// </summary>
        public MessageHandlingType MessageType { get; set; }

        /// <summary>
        /// Gets or sets the title of the message
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the response to hanlde the next action in the code
        /// </summary>
        public bool Response { get; set; }

        /// <summary>
        /// Instantiates a new intance of the MessageHandlingEventArgs class
        /// </summary>
        /// <param name="messageType">The message type</param>
        /// <param name="title">The title of the message</param>
        /// <param name="message">The message itself</param>
        public MessageHandlingEventArgs(MessageHandlingType messageType, string title, string message)
        {
            // Response is not set here, so it stays false until a handler answers.
            MessageType = messageType;
            Title = title;
            Message = message;
        }
    }
}

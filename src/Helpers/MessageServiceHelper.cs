/*
 * Routes messages to the handler subscribed to MessageRequestedEvent and returns that handler's
 * answer, or MessageResult.No when no handler is attached. The exception overload shows a
 * FrameworkException's own message. It replaces the message of any other exception with the
 * localized unexpected-error text, and always sends it as MessageType.Error.
 */
using LORRIVEX.Framework.Exceptions;
using LORRIVEX.Framework.Resources;

namespace LORRIVEX.Framework.UI.ViewModels.Helpers
{
    public static class MessageServiceHelper
    {
        public static event MessageRequestedEventHandler MessageRequestedEvent;

        public static MessageResult RegisterMessage(MessageType type, string message)
        {
            MessageResult result = MessageResult.No;
            if (MessageRequestedEvent != null)
            {
                result = MessageRequestedEvent(message, type, null);
            }

            return result;
        }

        public static MessageResult RegisterMessage(System.Exception ex)
        {
            MessageResult result = MessageResult.No;
            var message = string.Empty;
            // Tested with is, so subclasses of FrameworkException also show their own message.
            if (ex is FrameworkException)
                message = ex.Message;
            else
                message = LocalizableStrings.global_errorunexpected;

            if (MessageRequestedEvent != null)
            {
                result = MessageRequestedEvent(message, MessageType.Error, null);
            }

            return result;
        }
    }
}

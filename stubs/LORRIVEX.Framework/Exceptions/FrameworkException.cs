using System;

namespace LORRIVEX.Framework.Exceptions
{
    /// <summary>
    /// An error whose message is meant for the user.
    /// </summary>
    [Serializable]
    public class FrameworkException : Exception
    {
        public FrameworkException(string message) : base(message)
        {
        }

        public FrameworkException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

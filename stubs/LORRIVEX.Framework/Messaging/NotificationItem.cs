namespace LORRIVEX.Framework.Messaging
{
    /// <summary>
    /// A notification shown to the user, with an optional link.
    /// </summary>
    public class NotificationItem
    {
        public string Description { get; set; }

        public NotificationLink Link { get; set; }
    }
}

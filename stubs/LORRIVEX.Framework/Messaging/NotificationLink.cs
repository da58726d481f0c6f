namespace LORRIVEX.Framework.Messaging
{
    /// <summary>
    /// What a notification points to.
    /// </summary>
    public class NotificationLink
    {
        public enum LinkType
        {
            URI,
            Assembly,
            FileFolder,
            Other
        }

        public string LinkTarget { get; set; }

        public LinkType NotificationLinkType { get; set; }
    }
}

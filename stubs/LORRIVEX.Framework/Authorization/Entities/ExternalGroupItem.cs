namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// A group of the external directory.
    /// </summary>
    public class ExternalGroupItem
    {
        public string Name { get; set; }
    }
}

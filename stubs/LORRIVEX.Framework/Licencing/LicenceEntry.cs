namespace LORRIVEX.Framework.Licencing
{
    /// <summary>
    /// A licence key as the licence file holds it.
    /// </summary>
    public class LicenceEntry
    {
        public string Key { get; set; }
    }
}

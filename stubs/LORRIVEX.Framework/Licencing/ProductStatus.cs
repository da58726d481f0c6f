namespace LORRIVEX.Framework.Licencing
{
    /// <summary>
    /// Whether the product is licensed, and whether its licence file exists.
    /// </summary>
    public enum ProductStatus
    {
        Licensed,
        NotLicensed,
        FileNotFound
    }
}

namespace LORRIVEX.Framework.UI.ViewModels.Diagnostics.Helpers
{
    /// <summary>
    /// Enumeration to identify a certain conversion type
    /// </summary>
    public enum ConversionType
    {
        /// <summary>
        /// for zip files
        /// </summary>
        Zipped,
        /// <summary>
        /// for serialized files
        /// </summary>
        Serialized
    }
}

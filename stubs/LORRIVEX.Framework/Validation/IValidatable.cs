namespace LORRIVEX.Framework.Validation
{
    /// <summary>
    /// An object that can tell whether its data is valid.
    /// </summary>
    public interface IValidatable
    {
        bool IsValid { get; }
    }
}

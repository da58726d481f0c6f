using System;

namespace LORRIVEX.Framework.Validation
{
    /// <summary>
    /// Marks a property whose error counts for <see cref="Validatable.IsValid"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public class ValidatablePropertyAttribute : Attribute
    {
    }
}

using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace LORRIVEX.Framework.Validation
{
    /// <summary>
    /// Validates properties through their DataAnnotations attributes and a custom hook, and exposes
    /// the result through IDataErrorInfo.
    /// </summary>
    public class Validatable : IValidatable, IDataErrorInfo
    {
        public virtual string this[string columnName]
        {
            get { return GetError(columnName); }
        }

        /// <summary>
        /// The errors of all validatable properties, one a line.
        /// </summary>
        public string Error
        {
            get { return string.Join(Environment.NewLine, ValidatableProperties().Select(p => GetError(p.Name)).Where(e => !string.IsNullOrEmpty(e))); }
        }

        /// <summary>
        /// True when no property marked with <see cref="ValidatablePropertyAttribute"/> has an error.
        /// </summary>
        public virtual bool IsValid
        {
            get { return ValidatableProperties().All(p => string.IsNullOrEmpty(GetError(p.Name))); }
        }

        /// <summary>
        /// The first message of the property's validation attributes, else the custom validation's.
        /// </summary>
        protected string GetError(string propertyName)
        {
            PropertyInfo property = GetType().GetProperties().FirstOrDefault(p => p.Name == propertyName && p.GetIndexParameters().Length == 0);
            if (property != null)
            {
                var context = new ValidationContext(this) { MemberName = propertyName };
                object value = property.GetValue(this);
                foreach (ValidationAttribute attribute in property.GetCustomAttributes<ValidationAttribute>(true))
                {
                    ValidationResult result = attribute.GetValidationResult(value, context);
                    if (result != ValidationResult.Success)
                    {
                        return result.ErrorMessage;
                    }
                }
            }
            return OnCustomPropertyValidation(propertyName) ?? string.Empty;
        }

        /// <summary>
        /// Lets a subclass add rules that attributes can't express.
        /// </summary>
        protected virtual string OnCustomPropertyValidation(string propertyName)
        {
            return string.Empty;
        }

        private PropertyInfo[] ValidatableProperties()
        {
            return GetType().GetProperties().Where(p => Attribute.IsDefined(p, typeof(ValidatablePropertyAttribute), true)).ToArray();
        }
    }
}

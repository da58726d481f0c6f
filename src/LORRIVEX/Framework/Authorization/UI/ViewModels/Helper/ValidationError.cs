namespace LORRIVEX.Framework.Authorization.UI.ViewModels.Helper
{
    /// <summary>
    /// Holds one rejected value together with the text that explains why it was rejected. Both
    /// values are stored exactly as given, including null.
    /// </summary>
    public class ValidationError
    {
        /// <summary>
        /// Gets or sets the invalid value.
        /// </summary>
        /// <value>
        /// The invalid value.
        /// </value>
        public string InvalidValue { get; set; }
        /// <summary>
        /// Gets or sets the error description.
        /// </summary>
        /// <value>
        /// The error description.
        /// </value>
        public string ErrorDescription { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationError"/> class.
        /// </summary>
        /// <param name="invalidValue">The invalid value.</param>
        /// <param name="errorDescription">The error description.</param>
        public ValidationError(string invalidValue, string errorDescription)
        {
            this.InvalidValue = invalidValue;
            this.ErrorDescription = errorDescription;
        }
    }
}

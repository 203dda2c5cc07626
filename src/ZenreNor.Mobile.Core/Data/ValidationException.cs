using System;
using ZenreNor.Mobile.Core.Messages;

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Carries a validation result; nothing shown here ever assigns it, so it stays null.
    /// </summary>
    internal sealed class ValidationException : Exception
    {
        private readonly ValidationResult _validationResult;

        /// <summary>
        /// Creates the exception for a failed validation; its message is the validation's error message.
        /// </summary>
        public ValidationException(ValidationResult validationResult) : base(validationResult?.ErrorMessage)
        {
            _validationResult = validationResult;
        }

        public ValidationResult ValidationResult { get { return _validationResult; }}
    }
}

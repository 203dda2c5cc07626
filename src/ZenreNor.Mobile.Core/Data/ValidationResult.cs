/*
 * Describes a validation outcome through three factories: valid with no message, a single error
 * with a message, or an error with nested results.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenreNor.Mobile.Core.Data
{
    public class ValidationResult
    {
        protected ValidationResult(bool isValid, string errorMessage)
        {
            ErrorMessage = errorMessage;
            IsValid = isValid;
        }

        private ValidationResult(bool isValid, string errorMessage, IList<ValidationResult> errors)
            : this(isValid, errorMessage)
        {
            // ReadOnlyCollection wraps the given list instead of copying it, so later changes to
            // that list show through; a null list throws ArgumentNullException.
            Errors = new ReadOnlyCollection<ValidationResult>(errors);
        }

        /// <summary>
        /// Null unless the result was made by CreateErrors.
        /// </summary>
        public IReadOnlyCollection<ValidationResult> Errors { get; }

        public string ErrorMessage { get; private set; }

        public bool IsValid { get; private set; }

        public static ValidationResult CreateValid()
        {
            return new ValidationResult(true, null);
        }

        public static ValidationResult CreateError(string errorMessage)
        {
            return new ValidationResult(false, errorMessage);
        }

        public static ValidationResult CreateErrors(string errorMessage, IList<ValidationResult> errors)
        {
            return new ValidationResult(false, errorMessage, errors);
        }
    }
}

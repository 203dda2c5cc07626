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

        public ValidationResult ValidationResult { get { return _validationResult; }}
    }
}

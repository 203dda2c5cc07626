/*
 * Wraps a warning record from an exchange object, reading most values from named fields and
 * keeping an error message in the object itself. The dispatch members all use the
 * InputDispatchText field: DispatchRequired and DispatchReadOnly read its flags, and
 * IsDispatchTextValid combines the required flag with the field's current text. Setting
 * InputDispatchText writes the field value and then raises a change notice.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a warning.
    /// </summary>
    public class WarningModel : ObjectModel, IWarningModel
    {
        /// <summary>
        /// This value is kept in the object rather than in an exchange field. The setter raises a
        /// change notice on every assignment, even when the value is unchanged.
        /// </summary>
        private string _errormessage;

        /// <summary>
        /// Gets the error message. 
        /// </summary>
        public string ErrorMessage
        {
            get => _errormessage;
            set
            {
                _errormessage = value;
                RaisePropertyChanged(nameof(ErrorMessage));
            }
        }

        /// <summary>
        /// Gets whether the <see cref="InputDispatchText"/> is required and not <c>null</c>.
        /// </summary>
        public bool IsDispatchTextValid
        {
            // Valid when the text is not required, or when it holds a non-whitespace character;
            // for example, required with "  " gives false, and not required with null gives true.
            get { return !DispatchRequired || !string.IsNullOrWhiteSpace(InputDispatchText); }
        }

        /// <summary>
        /// Gets or sets the input dispatch text.
        /// </summary>
        /// <value> The input dispatch text. </value>
        public string InputDispatchText
        {
            get { return (string) this[nameof(InputDispatchText)].Value; }
            set
            {
                this[nameof(InputDispatchText)].Value = value;
                RaisePropertyChanged(nameof(InputDispatchText));
            }
        }

        public string WarningTypeDescription => this[nameof(WarningTypeDescription)]?.ValueAs<string>();

        public string WarningDescriptionWithoutStyling => this[nameof(WarningDescriptionWithoutStyling)]?.ValueAs<string>();

        public string RelevanceIndex => this[nameof(RelevanceIndex)]?.ValueAs<string>();

        public string HashCode => this[nameof(HashCode)]?.ValueAs<string>();

        /// <summary>
        /// IsRequired is compared to true, so a null flag counts as not required.
        /// </summary>
        public bool DispatchRequired => this[nameof(InputDispatchText)].IsRequired == true;

        public bool DispatchReadOnly => this[nameof(InputDispatchText)].IsReadOnly;

        public string PrescriptionText => this["PrescriptionText"].ValueAs<string>();

        public string WarningType => this["TypeWaarschuwing"].ValueAs<string>();

        public WarningModel(ExchangeObject dataSource) : base(dataSource)
        {
        }
    }
}

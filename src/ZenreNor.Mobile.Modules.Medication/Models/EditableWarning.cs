using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a warning that is may be edited.
    /// </summary>
    public class EditableWarning : ObjectModel
    {
        public EditableWarning(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Gets whether the <see cref="DraftHandlingText"/> is <c>null</c> if it is required, else returns <c>true</c>.
        /// </summary>
        public bool IsDraftHandlingTextValid
        {
            // Valid when the field is not required (including an unknown requirement, null) or
            // when it holds non-whitespace text.
            get { return this[nameof(DraftHandlingText)].IsRequired != true || !string.IsNullOrWhiteSpace(DraftHandlingText); }
        }

        /// <summary>
        /// Gets or sets the supervisor name and date and time of the supervisor approval.
        /// </summary>
        /// <value> The supervisor name and date and time. </value>
        public string DraftHandlingText
        {
            get { return (string) this[nameof(DraftHandlingText)].Value; }
            set
            {
                this[nameof(DraftHandlingText)].Value = value;
                // Raised by hand so bindings refresh after the underlying field changes.
                RaisePropertyChanged(nameof(DraftHandlingText));
            }
        }

        public string WarningType
        {
            // Compared against "18" elsewhere to detect expensive medicine warnings.
            get { return this["TypeWaarschuwing"].ValueAs<string>(); }
        }
    }
}

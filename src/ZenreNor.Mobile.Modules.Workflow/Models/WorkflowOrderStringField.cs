using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Workflow.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Workflow.Models
{
    /// <summary>
    /// A workflow order orderfield that displays a string.
    /// </summary>
    internal class WorkflowOrderStringField : WorkflowOrderBaseField<string>
    {
        /// <summary>
        /// Creates a new workflow order string orderfield.
        /// </summary>
        /// <param name="dataSource">The exchangeobject that was retrieved from HiX.</param>
        public WorkflowOrderStringField(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// The OrderFieldType for this orderfield.
        /// </summary>
        public override OrderFieldTypes OrderFieldType => OrderFieldTypes.String;

        /// <summary>
        /// The maximum length of the string.
        /// </summary>
        public int MaxLength
        {
            get
            {
                // Limits depend on the server field name. Names not listed here get 250
                // characters.
                switch (FieldName)
                {
                    case "Contactnummer":
                        return 12;
                    case "Omschrijving":
                        return 150;
                    case "Rapportagenummer":
                        return 12;
                    case "Seinnummer":
                        return 10;
                    default:
                        return 250;
                }
            }
        }

        /// <inheritdoc />
        public override PostValueField GetPostValue()
        {
            // An empty string is omitted from the post entirely rather than sent as empty.
            return !string.IsNullOrEmpty(Value) ? new PostValueField(FieldName, PostValueFieldType.String, Value) : null;
        }

        /// <inheritdoc />
        protected override Task<ValidationResult> ValidateAsync()
        {
            ValidationResult result;

            // Only the empty check is done; MaxLength is not enforced here.
            if (Required && string.IsNullOrEmpty(Value))
            {
                ErrorMessage = ResourceService.GetResource("Workflow", "FieldRequiredMessage");
                result = ValidationResult.CreateError(ErrorMessage);
            }
            else
            {
                ErrorMessage = string.Empty;
                result = ValidationResult.CreateValid();
            }

            return Task.FromResult(result);
        }
    }
}

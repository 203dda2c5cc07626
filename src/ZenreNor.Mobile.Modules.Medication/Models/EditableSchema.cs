using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a schema that is may be edited.
    /// </summary>
    public class EditableSchema : ObjectModel
    {
        /// <summary>
        /// Gets the input mode code.
        /// </summary>
        /// <value> The input mode code of this schema. </value>
        public string InputModeCode => this["InputModeCode"].ValueAs<string>();

        /// <summary>
        /// Gets the schema parameter.
        /// </summary>
        /// <value> The schema parameter.  </value>
        public EditableParameter Parameter => this["Parameter"].ValueAs<EditableParameter>();

        /// <summary>
        /// Gets the frequency.
        /// </summary>
        /// <value> The frequency of use. </value>
        public EditableFrequency Frequency => this["Ritme"].ValueAs<EditableFrequency>();

        /// <summary>
        /// Creates a new instance of <see cref="EditableSchema"/> with the given data as a source.
        /// </summary>
        /// <param name="dataSource"> The data to be used as a source. May not be <c>null</c>. </param>
        public EditableSchema(ExchangeObject dataSource) : base(dataSource)
        {
        }

        /// <summary>
        /// Wraps nested objects in typed models; unlisted names use the base field.
        /// </summary>
        protected override ZenreNor.Mobile.Core.Data.IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                case nameof(Parameter):
                    return new ZenreNor.Mobile.Core.Data.ObjectObjectModelField<EditableParameter>(name, field, obj => new EditableParameter(obj), this);
                // "Ritme" is the exchange field name behind Frequency, so the case must use the
                // literal rather than nameof(Frequency).
                case "Ritme":
                    return new ZenreNor.Mobile.Core.Data.ObjectObjectModelField<EditableFrequency>(name, field, obj => new EditableFrequency(obj), this);
                default:
                    return base.CreateField(name, field);
            }
        }

    }
}

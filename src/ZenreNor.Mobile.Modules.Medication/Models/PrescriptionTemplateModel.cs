using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.PredefinedText;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a prescription template.
    /// </summary>
    public class PrescriptionTemplateModel : ObjectModel, IPrescriptionTemplateModel
    {
        /// <summary>
        /// Gets the schema.
        /// </summary>
        /// <value> The schema of this prescription template. </value>
        public TemplateSchema TemplateSchema => this["StandaardSchema"].ValueAs<TemplateSchema>();

        /// <summary>
        /// Creates a new instance of <see cref="PrescriptionTemplateModel"/> with the given data as a source.
        /// </summary>
        /// <param name="dataSource"> The data to be used as a source. May not be <c>null</c>. </param>
        public PrescriptionTemplateModel(ExchangeObject dataSource) : base(dataSource)
        {

        }

        /// <summary>
        /// Maps "StandaardSchema" to a typed TemplateSchema; other names use the base field.
        /// </summary>
        protected override IObjectModelField CreateField(string name, ExchangeField field)
        {
            switch (name)
            {
                // The exchange name differs from the property name, so the literal must stay in
                // sync with TemplateSchema's getter.
                case "StandaardSchema":
                    return new ObjectObjectModelField<TemplateSchema>(name, field, obj => new TemplateSchema(obj), this);
                default:
                    return base.CreateField(name, field);
            }
        }
    }
}

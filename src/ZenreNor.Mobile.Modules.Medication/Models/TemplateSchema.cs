using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Medication.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Medication.Models
{
    /// <summary>
    /// Represents a schema derived from a prescription template.
    /// </summary>
    public class TemplateSchema : ObjectModel
    {
        /// <summary>
        /// Gets the input mode code.
        /// </summary>
        /// <value> The input mode code of this schema. </value>
        public string InputModeCode => this["InputModeCode"].ValueAs<string>();

        /// <summary>
        /// Creates a new instance of <see cref="TemplateSchema"/> with the given data as a source.
        /// </summary>
        /// <param name="dataSource"> The data to be used as a source. May not be <c>null</c>. </param>
        public TemplateSchema(ExchangeObject dataSource) : base(dataSource)
        {

        }
    }
}

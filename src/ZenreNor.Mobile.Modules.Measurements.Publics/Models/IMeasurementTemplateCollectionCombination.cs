using ZenreNor.Mobile.Core.Data;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementTemplateCollectionCombination : IObjectModel
    {
        /// <summary>
        /// ClassId together with TemplateObjectId identifies the chosen template or combined
        /// template.
        /// </summary>
        string ClassId { get; }

        /// <summary>
        /// Either the template id or the combined template id
        /// </summary>
        string TemplateObjectId { get; }

        string Description { get; }

        /// <summary>
        /// " " -> Fluid registration, "LLOG" -> Observations
        /// </summary>
        string ContextTypeId { get; }

        /// <summary>
        /// A reference to the same object as TemplateObjectId.
        /// </summary>
        HiXObjectReference TemplateObjectReference { get; }
    }
}

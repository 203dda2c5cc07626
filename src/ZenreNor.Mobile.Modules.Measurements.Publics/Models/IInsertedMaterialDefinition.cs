using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    /// <summary>
    /// Represents the Inserted material definition
    /// </summary>
    public interface IInsertedMaterialDefinition : IObjectModel
    {
        /// <summary>
        /// True when the definition object has a volume total measurement template
        /// </summary>
        bool WithLineRegistration { get; }
    }
}

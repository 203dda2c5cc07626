/*
 * Inserted material in a session, reached through its definition object.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementSessionInsertedMaterial : IObjectModel
    {
        IInsertedMaterialDefinition Definition { get; }
    }
}

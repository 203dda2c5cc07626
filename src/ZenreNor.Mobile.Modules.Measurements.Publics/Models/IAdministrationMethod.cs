/*
 * An object model whose only added member is the WithInsertedMaterial flag.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IAdministrationMethod : IObjectModel
    {
        bool WithInsertedMaterial { get; }
    }
}

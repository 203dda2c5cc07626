/*
 * Object model that adds a display-fields string to the base configuration contract.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface ILogicLookupConfiguration : IObjectModel, IBaseConfiguration
    {
        string DisplayFields { get; }
    }
}

/*
 * Object model that exposes its order definition as another general object model.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.DDR.Publics.Models.Configuration
{
    public interface IOrderFunctionalityConfiguration : IObjectModel
    {
        IObjectModel OrderDefinition { get; }
    }
}

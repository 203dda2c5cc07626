/*
 * An object model that wraps a parameter's display options.
 */
using ZenreNor.Mobile.Core.Data;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IParameterOptionsObject : IObjectModel
    {
        IParameterDisplayOptions ParameterDisplayOptions { get; }
    }
}

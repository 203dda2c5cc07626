/*
 * A template parameter carrying a code, label, unit, type and description, plus its parameter
 * object, display options and a reference. Through ITabularRowProvider, it can also provide a
 * tabular row.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IParameter : IObjectModel, ITabularRowProvider
    {
        string Code { get; }
        string Label { get; }
        string Unit { get; }
        ParameterType Type { get; }
        string Description { get; }
        IParameterObject ParameterObject { get; }
        IParameterDisplayOptions DisplayOptions { get; }
        HiXObjectReference ParameterReference { get; }
    }
}

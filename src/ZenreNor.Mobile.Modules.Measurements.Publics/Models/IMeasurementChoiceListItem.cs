/*
 * A choice item with only a description; IParameterValueExtended.SetExtraInfo accepts one.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IMeasurementChoiceListItem
    {
        string Description { get; }
    }
}

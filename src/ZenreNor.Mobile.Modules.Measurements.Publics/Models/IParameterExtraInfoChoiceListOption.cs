/*
 * An extra info choice with a description and a numeric score.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Publics.Models
{
    public interface IParameterExtraInfoChoiceListOption
    {
        double Score { get; }
        string Description { get; }
    }
}

/*
 * Plain data holder pairing a choice list option's description with its score.
 */
namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    using Publics.Models;

    public class ParameterExtraInfoChoiceListOption : IParameterExtraInfoChoiceListOption
    {
        public double Score { get; set; }

        public string Description { get; set; }
    }
}

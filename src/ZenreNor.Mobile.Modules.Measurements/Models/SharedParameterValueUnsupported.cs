/*
 * Represents a parameter of Unknown type: it never produces a post value and never reports its
 * values as set.
 */
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueUnsupported : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Unknown;

        public override PostParameterValue GetPostValue()
        {
            return null;
        }

        public override bool HasAllValuesSet()
        {
            return false;
        }
    }
}

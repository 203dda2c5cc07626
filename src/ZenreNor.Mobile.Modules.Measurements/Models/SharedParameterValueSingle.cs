/*
 * Posts a single number as FLOAT1, or nothing when there is neither a number nor extra info that
 * is allowed to stand alone.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueSingle : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Single;

        public override PostParameterValue GetPostValue()
        {
            var postParameterValue = base.GetPostValue();
            // Extra info alone keeps the post only when _saveExtraInfoWithoutValueEnabled is set
            // and ExtraInfo is not blank.
            if (Value1AsDouble == null && (!_saveExtraInfoWithoutValueEnabled || string.IsNullOrWhiteSpace(ExtraInfo)))
            {
                return null;
            }

            if (Value1AsDouble != null)
            {
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT1", PostValueFieldType.Float,
                    Value1AsDouble));
            }

            return postParameterValue;
        }

        public override bool HasAllValuesSet()
        {
            var postValue = GetPostValue();
            if (postValue == null)
            {
                return false;
            }

            // Without a score, a post that carries only extra info counts as complete; with a
            // score, FLOAT1 must be present.
            if (HasScore)
            {
                return postValue.Values.Fields.Any(item => item.Name == "FLOAT1");
            }

            return true;
        }
    }
}

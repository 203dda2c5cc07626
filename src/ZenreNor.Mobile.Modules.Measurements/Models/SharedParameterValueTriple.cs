/*
 * Posts three independent numbers as FLOAT1, FLOAT2 and FLOAT3, each only when it parses; unlike
 * the pressure value, nothing here is derived or omitted.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueTriple : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Triple;

        public override PostParameterValue GetPostValue()
        {
            var postParameterValue = base.GetPostValue();
            // Any one number keeps the post; with none, the post survives only when extra info may
            // be saved alone and is not blank.
            if (Value1AsDouble == null && Value2AsDouble == null && Value3AsDouble == null && (!_saveExtraInfoWithoutValueEnabled || string.IsNullOrWhiteSpace(ExtraInfo)))
            {
                return null;
            }

            // A missing number is left out rather than posted as an empty field, and the
            // completeness check depends on that.
            if (Value1AsDouble != null)
            {
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT1", PostValueFieldType.Float,
                    Value1AsDouble));
            }

            if (Value2AsDouble != null)
            {
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT2", PostValueFieldType.Float,
                    Value2AsDouble));
            }

            if (Value3AsDouble != null)
            {
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT3", PostValueFieldType.Float,
                    Value3AsDouble));
            }

            return postParameterValue;
        }

        public override bool HasAllValuesSet()
        {
            var postParameterValue = GetPostValue();
            if (postParameterValue == null)
            {
                return false;
            }

            var values = postParameterValue.Values;

            // Complete means all three fields were posted. For example, Value1 of 5 and Value2 of
            // 7 with Value3 empty yields only FLOAT1 and FLOAT2, so this returns false.
            return values.Fields.Any(item => item.Name == "FLOAT1") &&
                                 values.Fields.Any(item => item.Name == "FLOAT2") &&
                                 values.Fields.Any(item => item.Name == "FLOAT3");
        }
    }
}

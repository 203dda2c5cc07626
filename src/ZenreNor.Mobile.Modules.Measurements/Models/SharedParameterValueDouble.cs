/*
 * Numeric variant for the Number parameter type, posting Value1 and Value2 as FLOAT1 and FLOAT2
 * when they parse as doubles.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueDouble : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Number;

        public override PostParameterValue GetPostValue()
        {
            var postParameterValue = base.GetPostValue();

            // Nothing is posted when neither value parses, unless extra info may be saved on its
            // own and ExtraInfo is not blank; in that case the record carries only Valid and
            // EXTRAINFO.
            if (!Value1AsDouble.HasValue && !Value2AsDouble.HasValue &&
                !(_saveExtraInfoWithoutValueEnabled && !string.IsNullOrWhiteSpace(ExtraInfo)))
            {
                return null;
            }

            if (Value1AsDouble.HasValue)
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT1", 
                    PostValueFieldType.Double, Value1AsDouble.Value));
            if (Value2AsDouble.HasValue)
                postParameterValue.Values.Fields.Add(new PostValueField("FLOAT2",
                    PostValueFieldType.Double, Value2AsDouble.Value));

            return postParameterValue;
        }

        /// <summary>
        /// Needs both floats: Value1 "12" with Value2 empty posts FLOAT1 only and gives false, and
        /// a null record also gives false.
        /// </summary>
        public override bool HasAllValuesSet()
        {
            return GetPostValue() is PostParameterValue postParameterValue && postParameterValue.Values.Fields.Any(item => item.Name == "FLOAT1") && postParameterValue.Values.Fields.Any(item => item.Name == "FLOAT2");
        }
    }
}

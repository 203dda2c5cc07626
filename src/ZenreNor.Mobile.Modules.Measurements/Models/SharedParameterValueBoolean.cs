/*
 * Boolean variant for the Digit parameter type, posting Value1 as field BOOLEAN1 on top of the
 * base record.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueBoolean : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Digit;

        public override PostParameterValue GetPostValue()
        {
            var result = base.GetPostValue();
            result.Values.Fields.Add(new PostValueField("BOOLEAN1", PostValueFieldType.Boolean, this.Value1AsBoolean));

            return result;
        }

        /// <summary>
        /// GetPostValue here always returns a record and always adds BOOLEAN1, so an unset or
        /// unparsable Value1 still counts as set and is posted as false.
        /// </summary>
        public override bool HasAllValuesSet()
        {
            var postParameterValue = GetPostValue();
            return postParameterValue != null && postParameterValue.Values.Fields.Any(item => item.Name == "BOOLEAN1");
        }
    }
}

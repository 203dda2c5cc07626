/*
 * Posts free text, or the description of a chosen option, as DATA1, and replaces the base
 * EXTRAINFO field with an empty ExtraInfo field.
 */
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValueText : SharedParameterValue
    {
        public override ParameterType ParameterType => ParameterType.Text;

        public override PostParameterValue GetPostValue()
        {
            var pvp = base.GetPostValue();

            if (string.IsNullOrWhiteSpace(this.Value1))
            {
                return null;
            }

            pvp.Values.Fields.Add(new PostValueField("DATA1", PostValueFieldType.String, Value1));

            // Single throws if the base post holds no EXTRAINFO field or more than one. The
            // replacement field is named ExtraInfo, with different casing, and has an empty value.
            pvp.Values.Fields.Remove(pvp.Values.Fields.Single(f => f.Name == "EXTRAINFO"));

            pvp.Values.Fields.Add(new PostValueField("ExtraInfo", PostValueFieldType.String, string.Empty));

            return pvp;
        }

        public override void SetExtraInfoObject(IParameterExtraInfoChoiceListOption selectedOption)
        {
            // A chosen option fills both Value1 and ExtraInfo with its description; a null option
            // sets both to null.
            Value1 = ExtraInfo = selectedOption?.Description;
        }

        public override bool HasAllValuesSet()
        {
            var postValue = GetPostValue();
            if (postValue == null)
            {
                return false;
            }

            // DATA1 is always added when the post exists, so this is true exactly when
            // GetPostValue returns non-null.
            return postValue.Values.Fields.Any(item => item.Name == "DATA1");
        }

        public override bool HideValue1 => HasOptionList;
    }
}

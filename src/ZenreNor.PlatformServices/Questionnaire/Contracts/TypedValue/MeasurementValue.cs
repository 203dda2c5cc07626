/*
 * Measurement answer holding the new values, the initial exchange object, a display text, the
 * parameter definition, a measurement reference and a timestamp. It implements
 * IServerSideDisplayValue. Equality checks only the type and the base comparison, and the hash is
 * the base hash.
 */
using ZenreNor.PlatformServices.Questionnaire.Contracts.Utilities;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platform.example/platformservices/datacontract")]
    public sealed class MeasurementValue : TypedValueBase, IServerSideDisplayValue
    {
        [DataMember]
        public PostValues NewValue { get; set; }

        /// <summary>
        /// All three exchange references below switch off class id validation. IntialValue is used
        /// under that spelling as it stands.
        /// </summary>
        [DisableHiXClassIdValidation]
        [DataMember]
        public ExchangeObject IntialValue { get; set; }

        [DataMember]
        public string DisplayValue { get; set; }

        [DisableHiXClassIdValidation]
        [DataMember]
        public ExchangeObject ParameterDefinition { get; set; }

        [DisableHiXClassIdValidation]
        [DataMember]
        public HiXObjectReference Measurement { get; set; }

        [DataMember]
        public DateTime MeasurementDateTime { get; set; }

        public override bool Equals(object obj)
        {
            MeasurementValue other = obj as MeasurementValue;
            if (other == null)
            {
                return false;
            }

            // None of the six measurement members is compared. Two MeasurementValues that differ
            // only in those members are equal whenever the base comparison holds.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

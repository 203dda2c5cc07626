/*
 * Holds a pressure reading as up to three numbers and turns them into the post fields FLOAT1 to
 * FLOAT3. The object listens to its own property changes. When Value1 or Value2 changes and an
 * auto-calculation mode is enabled, Value3 is derived from the other two. Enabling a mode can't be
 * undone in this class, and it also calls SetOmitValue3FromPostValue. Once
 * _omitValue3FromPostValue is set, GetPostValue leaves FLOAT3 out of the post and HasAllValuesSet
 * does not require it.
 */
using System.ComponentModel;
using System.Linq;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Utilities;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.Models
{
    public class SharedParameterValuePressure : SharedParameterValue
    {
        /// <summary>
        /// Both flags start false and are only set to true, by the Enable methods below.
        /// </summary>
        private bool _autoCalcMean;
        private bool _autoCalcArteryMean;



        public SharedParameterValuePressure()
        {
            PropertyChanged += SharedParameterValuePressure_PropertyChanged;
        }

        private void SharedParameterValuePressure_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Value1):
                case nameof(Value2):
                    // Value3 is recomputed only when both inputs parse to numbers; if either is
                    // missing, Value3 keeps its previous value. Enabling a mode does not recompute
                    // Value3 until Value1 or Value2 changes again.
                    if (AutoCalcMean || AutoCalcArteryMean)
                    {
                        if (Value1AsDouble != null && Value2AsDouble != null)
                        {
                            // If both modes are enabled, the plain mean takes precedence over the
                            // artery mean.
                            if (AutoCalcMean)
                            {
                                Value3AsDouble = MeasurementsUtilities.CalculateMean(Value1AsDouble.Value, Value2AsDouble.Value);
                            }
                            else
                            {
                                Value3AsDouble = MeasurementsUtilities.CalculateArteryMean(Value1AsDouble.Value, Value2AsDouble.Value);
                            }
                        }
                    }

                    break;
            }
        }

        public override ParameterType ParameterType => ParameterType.Pressure;

        public override PostParameterValue GetPostValue()
        {
            var postParameterValue = base.GetPostValue();
            // With no numbers at all, nothing is posted unless saving extra info without a value
            // is enabled and ExtraInfo is not blank; in that case only the base fields go out.
            if (Value1AsDouble == null && Value2AsDouble == null && Value3AsDouble == null && (!_saveExtraInfoWithoutValueEnabled || string.IsNullOrWhiteSpace(ExtraInfo)))
            {
                return null;
            }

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

            if (_omitValue3FromPostValue == false)
            {
                if (Value3AsDouble != null)
                {
                    postParameterValue.Values.Fields.Add(new PostValueField("FLOAT3", PostValueFieldType.Float,
                        Value3AsDouble));
                }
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

            // Example: Value1 of 120 with Value2 empty gives a post with FLOAT1 only, so this
            // check is false.
            var hasAllValuesSetExceptForValue3 =
                values.Fields.Any(item => item.Name == "FLOAT1") &&
                values.Fields.Any(item => item.Name == "FLOAT2");

            if (hasAllValuesSetExceptForValue3 == false)
            {
                return false;
            }

            if (_omitValue3FromPostValue)
            {
                return true;
            }

            return values.Fields.Any(item => item.Name == "FLOAT3");

        }

        public override bool AutoCalcMean => _autoCalcMean;
        public override bool AutoCalcArteryMean => _autoCalcArteryMean;

        public override void EnableAutoCalcMean()
        {
            _autoCalcMean = true;
            RaisePropertyChanged(nameof(AutoCalcMean));
            SetOmitValue3FromPostValue();
        }

        public override void EnableAutoCalcArteryMean()
        {
            _autoCalcArteryMean = true;
            RaisePropertyChanged(nameof(AutoCalcArteryMean));
            SetOmitValue3FromPostValue();
        }
    }
}

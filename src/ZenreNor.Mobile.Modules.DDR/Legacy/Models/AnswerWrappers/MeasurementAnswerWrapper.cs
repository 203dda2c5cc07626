/*
 * Wraps a measurement answer and decides when two measurement answers count as equal. The base
 * constructor calls Initialize, which turns the measurement's initial value into a set of post
 * values and stores them as the answer's NewValue. A measurement that already has a value
 * therefore carries an edit request for it from the start. Equality compares NewValue presence
 * first, then the NewValue fields, and the whole answers last.
 */
using System.Linq;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers
{
    internal class MeasurementAnswerWrapper : BaseAnswerWrapper
    {
        public MeasurementAnswerWrapper(MeasurementValue answer) : base(answer)
        {
        }

        /// <summary>
        /// An empty measurement is a freshly constructed MeasurementValue, and the base IsEmpty
        /// compares the wrapped answer against it.
        /// </summary>
        protected override TypedValueBase CreateEmptyAnswer()
        {
            return new MeasurementValue();
        }

        /// <summary>
        /// This runs from the base constructor, before this class's constructor body. When there is
        /// no initial value, NewValue is left as it was.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            var measurementAnswer = (MeasurementValue)Answer;
            var postValues = GetMeasurementPostValues(measurementAnswer);

            if (postValues == null)
            {
                return;
            }

            measurementAnswer.NewValue = postValues;
        }

        /// <summary>
        /// Builds an edit request for the measurement's initial value, or returns null when there
        /// is none. ExtraInfo falls back to an empty string when null, while the boolean and the
        /// three data fields are copied as they are.
        /// </summary>
        public PostValues GetMeasurementPostValues(MeasurementValue measurementValue)
        {
            ExchangeObject initialValue = measurementValue.IntialValue;
            if (initialValue == null)
            {
                return null;
            }

            var parameterDefinition = (IParameterObject)ObjectModel.For(measurementValue.ParameterDefinition);
            var objectModelValue = (IParameterValueData)ObjectModel.For(initialValue);

            var postValues = new PostValues("METINGEN_PARAMVALUE", PostValuesMode.EditObject);

            postValues.Fields.Add(new PostValueField("Valid", PostValueFieldType.Bool, true));
            postValues.Fields.Add(new PostValueField("ExtraInfo", PostValueFieldType.Data, objectModelValue.ExtraInfo ?? string.Empty));
            postValues.Fields.Add(new PostValueField("BOOLEAN1", PostValueFieldType.Bool, objectModelValue.Boolean1));
            postValues.Fields.Add(new PostValueField("DATA1", PostValueFieldType.Data, objectModelValue.Data1));
            postValues.Fields.Add(new PostValueField("DATA2", PostValueFieldType.Data, objectModelValue.Data2));
            postValues.Fields.Add(new PostValueField("DATA3", PostValueFieldType.Data, objectModelValue.Data3));

            // AutoCalcMean is sent only for quantitative continuous parameters, so every other
            // parameter type gets just the six fields above.
            if (parameterDefinition.Type == ParameterType.QuantitativeContinuous)
            {
                postValues.Fields.Add(new PostValueField("AutoCalcMean", PostValueFieldType.Bool, true));
            }

            return postValues;
        }

        /// <summary>
        /// The order of checks matters. A NewValue present on one side only gives false, and
        /// NewValue null on both sides gives true without comparing the rest of the answers. Only
        /// when both are present are their fields compared, and then the whole answers. For
        /// example, if this answer has NewValue null and the other has post values, the result is
        /// false at the first check.
        /// </summary>
        public override bool Equals(object obj)
        {
            var wrapper = obj as MeasurementAnswerWrapper;
            if (wrapper == null)
            {
                return false;
            }

            var otherAnswer = (MeasurementValue)wrapper.Answer;
            var answer = (MeasurementValue)Answer;

            if (HasNullValues(otherAnswer, answer))
            {
                return false;
            }

            if (BothNewValuesAreNull(otherAnswer, answer))
            {
                return true;
            }

            if (!HasEqualNewValue(otherAnswer, answer))
            {
                return false;
            }

            return base.Equals(wrapper);
        }

        private bool BothNewValuesAreNull(MeasurementValue otherAnswer, MeasurementValue answer)
        {
            if (answer.NewValue == null && otherAnswer.NewValue == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when exactly one of the two answers has a NewValue. The field comparison
        /// that follows relies on this check, so it only runs when both NewValues are present.
        /// </summary>
        private bool HasNullValues(MeasurementValue otherAnswer, MeasurementValue answer)
        {
            if (answer.NewValue == null && otherAnswer.NewValue != null)
            {
                return true;
            }
            if (answer.NewValue != null && otherAnswer.NewValue == null)
            {
                return true;
            }

            return false;
        }

        private bool HasEqualNewValue(MeasurementValue otherAnswer, MeasurementValue answer)
        {
            // Only fields of the other answer are looked up in this one, so extra fields on this
            // side are not noticed. A null field value is equal only to another null value.
            foreach (var field in otherAnswer.NewValue.Fields)
            {
                var otherField = answer.NewValue.Fields.FirstOrDefault(currentField => currentField.Name.Equals(field.Name));

                if (otherField == null)
                {
                    return false;
                }

                if (!Equals(otherField.Value, field.Value))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}

/*
 * Maps each answer value type to a factory that wraps such an answer in an IAnswerWrapper, filled
 * once when the single lazily created instance is first accessed. Build registers one factory per
 * type through Register, which adapts each typed factory to the base-type signature. Get then
 * picks the factory by the answer's exact runtime type and returns null when nothing fits.
 */
using System.Collections.Generic;
using System.Linq;

using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers;
using ZenreNor.Mobile.Modules.DDR.Legacy.Models.AnswerWrappers.Interfaces;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.Utilities
{
    /// <summary>
    /// Registry voor answerwrappers, geeft op basis van het type de juiste wrapper terug
    /// </summary>
    internal class AnswerWrapperRegistry
    {
        private static AnswerWrapperRegistry _instance;

        private Dictionary<System.Type, System.Func<TypedValueBase, IAnswerWrapper>> _answerWrapperDictionary;
        /// <summary>
        /// The instance, and with it the whole table, is created on first access and reused
        /// afterwards.
        /// </summary>
        public static AnswerWrapperRegistry Instance => _instance ?? (_instance = new AnswerWrapperRegistry());

        private AnswerWrapperRegistry()
        {
            Build();
        }

        private void Build()
        {
            _answerWrapperDictionary = new Dictionary<System.Type, System.Func<TypedValueBase, IAnswerWrapper>>();
            // Measurement, selection image and memo answers get dedicated wrappers; every other
            // registered type gets the generic default wrapper.
            Register<MeasurementValue>(answer => new MeasurementAnswerWrapper(answer));
            Register<SelectionImageValue>(answer => new SelectionImageWrapper(answer));

            Register<CheckBoxListValue>(answer => new DefaultAnswerWrapper<CheckBoxListValue>(answer));
            Register<DateTimeValue>(answer => new DefaultAnswerWrapper<DateTimeValue>(answer));
            Register<IntegratedAnswerSetValue>(answer => new DefaultAnswerWrapper<IntegratedAnswerSetValue>(answer));
            Register<LogicLookupValue>(answer => new DefaultAnswerWrapper<LogicLookupValue>(answer));
            Register<MemoValue>(answer => new MemoAnswerWrapper(answer));
            Register<DoubleValue>(answer => new DefaultAnswerWrapper<DoubleValue>(answer));
            Register<LongValue>(answer => new DefaultAnswerWrapper<LongValue>(answer));
            Register<OrderValue>(answer => new DefaultAnswerWrapper<OrderValue>(answer));
            Register<OrderFunctionalityValue>(answer => new DefaultAnswerWrapper<OrderFunctionalityValue>(answer));
            Register<RadioButtonListValue>(answer => new DefaultAnswerWrapper<RadioButtonListValue>(answer));
            Register<IntegerValue>(answer => new DefaultAnswerWrapper<IntegerValue>(answer));
            Register<ThreeStateValue>(answer => new DefaultAnswerWrapper<ThreeStateValue>(answer));
            Register<ThreeStateTextValue>(answer => new DefaultAnswerWrapper<ThreeStateTextValue>(answer));
        }

        private void Register<TTypedValueBase>(System.Func<TTypedValueBase, IAnswerWrapper> createFunc) where TTypedValueBase : TypedValueBase
        {
            // A second registration for the same type is ignored, so the first factory registered
            // for a type wins.
            if (!_answerWrapperDictionary.Keys.Contains(typeof(TTypedValueBase)))
            {
                // The cast succeeds because Get only invokes this delegate with an answer whose
                // runtime type equals the key it was stored under.
                System.Func<TypedValueBase, IAnswerWrapper> createFuncInner = answer => createFunc((TTypedValueBase) answer);

                _answerWrapperDictionary.Add(typeof(TTypedValueBase), createFuncInner);
            }
        }

        public IAnswerWrapper Get(TypedValueBase answer)
        {
            if (answer == null) return null;

            // The lookup matches the exact runtime type, so an instance of a type derived from a
            // registered type finds no entry and yields null.
            if (_answerWrapperDictionary.TryGetValue(answer.GetType(), out var answerWrapper))
            {
                return answerWrapper(answer);
            }

            return null;
        }
    }
}

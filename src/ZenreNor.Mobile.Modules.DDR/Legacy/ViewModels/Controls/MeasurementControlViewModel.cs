/*
 * Binds a questionnaire measurement answer to a measurements-module parameter value, and converts
 * between the two. Initialize builds ParameterValue from the lazily loaded
 * MeasurementConfiguration, and it does so only when IsSupported holds. SetGivenAnswer then copies
 * the stored answer into that parameter value. The user edits the shared parameter value. Validate
 * checks it, and CommitAnswer turns its post values into the update-mode format stored in
 * Answer.NewValue. Most members read ParameterValue without a null check, so they depend on
 * Initialize having run for a supported control.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.DDR.Models.Configuration;
using ZenreNor.Mobile.Modules.Measurements.Publics;
using ZenreNor.Mobile.Modules.Measurements.Publics.Enumerations;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.PlatformServices.Questionnaire.Contracts.TypedValue;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValidationResult = ZenreNor.Mobile.Core.Data.ValidationResult;

namespace ZenreNor.Mobile.Modules.DDR.Legacy.ViewModels.Controls
{
    public class MeasurementControlViewModel : BaseControlViewModel<MeasurementValue>
    {
        private IParameterValue _parameterValue;
        private MeasurementConfiguration _measurementConfiguration;

        
        public IParameterValue ParameterValue
        {
            get { return _parameterValue; }
            set
            {
                _parameterValue = value;
                RaisePropertyChanged(nameof(ParameterValue));
            }
        }

        /// <summary>
        /// Loaded from the control configuration on first read and cached in the field afterwards,
        /// so later reads return the same object.
        /// </summary>
        public MeasurementConfiguration MeasurementConfiguration
        {
            get { return _measurementConfiguration ?? (_measurementConfiguration = GetConfigurationObject<MeasurementConfiguration>()); }
        }

        /// <summary>
        /// This support flag drives the rest of the class: item actions, answer loading, clearing,
        /// validation, commit and initialization all do nothing when it is false.
        /// </summary>
        public override bool IsSupported
        {
            get
            {
                // Non storable measurements are supported since version 1.2.9. However the new c# app has backward capabilities and therefore supports them.
                // Right now only the stakingsmetingen is not storable, so we check for this
                if (TreelayItem.Question.ControlId == "0000000046")
                {
                    // Only the one hard-coded control id depends on the prefilled-measurement
                    // criterion; every other measurement control depends on the combined
                    // treelay/measurements criterion.
                    return QuestionnaireCriteriaHolder.Instance.SupportsPrefilledMeasurements;
                }

                return QuestionnaireCriteriaHolder.Instance.SupportsConfigurationOnTreelayExpiredChoiceItemsAndMeasurements;
            }
        }

        protected override List<ItemAction> GetItemActionsSource()
        {
            // If not supported return empty list == no item actions
            if (!IsSupported)
            {
                return new List<ItemAction>();
            }

            return base.GetItemActionsSource();
        }

        /// <summary>
        /// Passing false keeps any ExtraInfo already on the parameter value and clears only the
        /// three value slots.
        /// </summary>
        protected override void SetGivenAnswer()
        {
            // When we are not able to handle it or there is no initial value, clear it and let us return
            if (!IsSupported || Answer?.IntialValue == null)
            {
                ClearAnswer(false);
                return;
            }

            // The stored initial value is cast to IParameterValueData, so its Data1–Data3,
            // Boolean1 and ExtraInfo can be copied slot by slot.
            var parameterValueData = (IParameterValueData)ObjectModel.For(Answer.IntialValue);
            SetParameterValues(parameterValueData);
        }

        private void SetParameterValues(IParameterValueData parameterValueData)
        {
            // Yes/no parameters take slot 1 from the boolean field. Every other type takes it from
            // the Data1 text.
            if (ParameterValue.SharedParameterValue.ParameterType == ParameterType.YesNo)
            {
                ParameterValue.SharedParameterValue.Value1AsBoolean = parameterValueData.Boolean1;
            }
            else
            {
                // Each Data slot is parsed with the invariant culture. If it parses, for example
                // "37.5", it goes in as the double 37.5. If it does not parse, such as non-numeric
                // text, the raw string is stored instead.
                if (double.TryParse(parameterValueData.Data1, NumberStyles.Any, CultureInfo.InvariantCulture, out var data1))
                {
                    ParameterValue.SharedParameterValue.Value1AsDouble = data1;
                }
                else
                {
                    ParameterValue.SharedParameterValue.Value1 = parameterValueData.Data1;
                }
            }

            if (double.TryParse(parameterValueData.Data2, NumberStyles.Any, CultureInfo.InvariantCulture, out var data2))
            {
                ParameterValue.SharedParameterValue.Value2AsDouble = data2;
            }
            else
            {
                ParameterValue.SharedParameterValue.Value2 = parameterValueData.Data2;
            }

            if (double.TryParse(parameterValueData.Data3, NumberStyles.Any, CultureInfo.InvariantCulture, out var data3))
            {
                ParameterValue.SharedParameterValue.Value3AsDouble = data3;
            }
            else
            {
                ParameterValue.SharedParameterValue.Value3 = parameterValueData.Data3;
            }

            // An empty or null ExtraInfo leaves the existing ExtraInfo in place rather than
            // blanking it.
            if (!string.IsNullOrEmpty(parameterValueData.ExtraInfo))
            {
                ParameterValue.SharedParameterValue.ExtraInfo = parameterValueData.ExtraInfo;
            }
        }

        /// <summary>
        /// Blanks the three value slots with empty strings, and optionally ExtraInfo as well. For
        /// an unsupported control it does nothing.
        /// </summary>
        private void ClearAnswer(bool clearExtraInfo = true)
        {
            if (IsSupported)
            {
                ParameterValue.SharedParameterValue.Value1 = string.Empty;
                ParameterValue.SharedParameterValue.Value2 = string.Empty;
                ParameterValue.SharedParameterValue.Value3 = string.Empty;

                if (clearExtraInfo)
                {
                    ParameterValue.SharedParameterValue.ExtraInfo = string.Empty;
                }
            }
        }

        protected override void ClearAnswer()
        {
            ClearAnswer(true);
        }

        protected override ValidationResult Validate()
        {
            var baseValidationResult = base.Validate();
            // The parameter's own check runs only when the base validation has already passed. The
            // callback captures the message that IsValid reports, and that message becomes the
            // single error returned.
            if (IsSupported && baseValidationResult.IsValid)
            {
                string errorMessage = string.Empty;

                if (!ParameterValue.IsValid(str => { errorMessage = str; }))
                {
                    return ValidationResult.CreateError(errorMessage);
                }
            }

            return baseValidationResult;
        }

        protected override void CommitAnswer()
        {
            if (IsSupported)
            {
                // If the parameter produces no post values, Answer.NewValue is left as it was
                // rather than cleared.
                var postValues = ParameterValue.SharedParameterValue.GetPostValue()?.Values;

                if (postValues != null)
                {
                    Answer.NewValue = ConvertMeasurementPostValuesFormatToDdrPostValuesFormat(postValues, ParameterValue.SharedParameterValue);
                }
            }
        }

        public override bool IsFilledRequiredField()
        {
            // A required measurement counts as filled whenever the parameter can produce a post
            // value at all.
            return ParameterValue.SharedParameterValue.GetPostValue() != null;
        }

        protected override void Initialize()
        {
            if (IsSupported)
            {
                // The order matters. ParameterValue must exist before the pressure auto-mean is
                // enabled, the label is hidden, the callback is set and the read-only state is
                // applied.
                ParameterValue = RepositoryService.GetRepository<IMeasurementsRepository>().GetParameterValueFromParameterAndDisplayOptions(MeasurementConfiguration.ParameterObject, MeasurementConfiguration.ParameterOptionsObject.ParameterDisplayOptions);
                EnableAutoCalcMeanForPressureMeasurement();
                ParameterValue.HideLabelAndUnit();

                // Leaving a measurement field writes the current answer into the answer set
                // immediately, without waiting for an explicit commit.
                ParameterValue.UnfocusedCallback = HandleUnfocusedMeasurement;

                if (!IsEditable)
                {
                    ParameterValue.MakeReadonly();
                }

                // The unit is shown as the control subtitle, because the parameter's own label and
                // unit are hidden above.
                SubTitle = ParameterValue.Unit;
            }
        }

        private void HandleUnfocusedMeasurement()
        {
            CommitAnswerInAnswerSet();
        }

        private void EnableAutoCalcMeanForPressureMeasurement()
        {
            if (ParameterValue.SharedParameterValue.ParameterType == ParameterType.Pressure)
            {
                ParameterValue.SharedParameterValue.EnableAutoCalcMean();
            }
        }

        
        /// <summary>
        /// Builds a new update-mode PostValues. The four known fields are renamed and converted to
        /// strings; for example, FLOAT1 = 120 becomes DATA1 = "120" of type String. Any other field
        /// is copied over unchanged, and the fields keep their incoming order.
        /// </summary>
        public PostValues ConvertMeasurementPostValuesFormatToDdrPostValuesFormat(PostValues postValues, ISharedParameterValue sharedParameterValue)
        {
            var ddrPostValues = new PostValues("METINGEN_PARAMVALUE", PostValuesMode.Update);    // This implies update mode instead of insert mode
            
            var fieldNameMapping = new Dictionary<string, string>
            {
                {"FLOAT1", "DATA1"},
                {"FLOAT2", "DATA2"},
                {"FLOAT3", "DATA3"},
                {"EXTRAINFO", "ExtraInfo"}
            };

            foreach (var field in postValues.Fields)
            {
                if (fieldNameMapping.TryGetValue(field.Name, out var fieldName))
                {
                    // For a pressure reading with FLOAT1 = 120, FLOAT2 = 80 and FLOAT3 = 100, the
                    // output holds DATA1 "120" and DATA2 "80" plus the AutoCalcMean flag, and no
                    // DATA3.
                    if (sharedParameterValue.ParameterType == ParameterType.Pressure && field.Name == "FLOAT3")
                    {
                        // Skip FLOAT3, because Pressure does not support it
                        continue;
                    }

                    var fieldValue = field.Value.ToString();
                    ddrPostValues.Fields.Add(new PostValueField(fieldName, PostValueFieldType.String, fieldValue));
                }
                else
                {
                    ddrPostValues.Fields.Add(field);
                }
            }

            if (sharedParameterValue.ParameterType == ParameterType.Pressure)
            {
                // AutoCalcMean only applies for Pressure
                ddrPostValues.Fields.Add(new PostValueField("AutoCalcMean", PostValueFieldType.Boolean, sharedParameterValue.AutoCalcMean));
            }

            // This only occurs on non storable measurements. These measurements currently do not deliver the far important DATA1 and DATA2 naming.
            // To prevent that the old c# and ddr app cannot process these answers, we store it manually in this field.
            if (sharedParameterValue.ParameterType == ParameterType.YesNoTextField)
            {
                // The check looks at the converted output, so a DATA1 that was mapped from FLOAT1
                // is never overwritten with "0".
                if (!ddrPostValues.Fields.Any(field => field.Name == "DATA1"))
                {
                    ddrPostValues.Fields.Add(new PostValueField("DATA1", PostValueFieldType.String, "0"));
                }
            }

            return ddrPostValues;
        }
    }
}

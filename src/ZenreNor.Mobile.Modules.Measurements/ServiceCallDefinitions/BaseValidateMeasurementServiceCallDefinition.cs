/*
 * Base for calls that validate measurement parameter values with the measurements service,
 * yielding per-parameter validation results. It holds a template, values, a context and an
 * ignore-warnings flag for subclasses. It also offers a local pressure check that reads three
 * float slots (systole, diastole and mean) from a posted value. Error text comes from the resource
 * service found through the service locator. The check returns its single result, or null when the
 * value passes.
 */
using System.Collections.Generic;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    internal abstract class BaseValidateMeasurementServiceCallDefinition : 
        HasServiceCallDefinition<IMeasurementsServiceAsync, List<MeasurementParameterValidationResult>>
    {
        protected readonly HiXObjectReference _templateId;

        protected readonly HiXObjectReference _contextId;

        protected List<PostParameterValue> _values;

        protected bool _ignoreWarnings;

        /// <summary>
        /// Resolved on each access rather than cached, so every error message built triggers its
        /// own lookup.
        /// </summary>
        private IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        /// <summary>
        /// Leaves every field at its default: null references and list, and false for the flag.
        /// </summary>
        public BaseValidateMeasurementServiceCallDefinition()
        {}

        public BaseValidateMeasurementServiceCallDefinition(HiXObjectReference templateId, 
            List<PostParameterValue> values, HiXObjectReference contextId,bool ignoreWarnings)
        {
            _templateId = templateId;
            _values = values;
            _contextId = contextId;
            _ignoreWarnings = ignoreWarnings;
        }

        protected override string ResultClassId { get; }

        private MeasurementParameterValidationResult ValidatePressureValue(PostParameterValue value, ISharedParameterValue sharedParameterValue, bool ignoreWarnins)
        {
            // Stays null unless an ordering check below fails; null signals that the value passed.
            MeasurementParameterValidationResult result = null;

            //Empty checks
            if (!value.Values.TryGetValue<double>("FLOAT1",out var systole))
            {
                // When FLOAT1 cannot be read as a double, validation stops here with an Invalid
                // result, and the later slots are not checked.
                return new MeasurementParameterValidationResult
                    {
                        ParameterId = value.ParameterDefinition,
                        ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                        Message = ResourceService.GetResource("Measurements","SystoleEmptyError")
                    };
            }
            if (!value.Values.TryGetValue<double>("FLOAT2", out var diastole))
            {
                return new MeasurementParameterValidationResult
                {
                    ParameterId = value.ParameterDefinition,
                    ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                    Message = ResourceService.GetResource("Measurements", "DiastoleEmptyError")
                };
            }
            // The mean may be absent only when either auto-calculation flag is set. For example, a
            // missing FLOAT3 with both flags false is Invalid, while with AutoCalcMean true the
            // check moves on and the mean is never compared.
            if (!value.Values.TryGetValue<double>("FLOAT3", out var mean) && !sharedParameterValue.AutoCalcArteryMean && !sharedParameterValue.AutoCalcMean)
            {
                return new MeasurementParameterValidationResult
                {
                    ParameterId = value.ParameterDefinition,
                    ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                    Message = ResourceService.GetResource("Measurements", "MeanEmptyError")
                };
            }

            /*
               diastole   < mean < systole
               diastole   < systole
             */
            if (systole < diastole)
            {
                // Systole below diastole is Invalid whatever the flags; equal values pass, for
                // example 80/80.
                result = new MeasurementParameterValidationResult
                {
                    ParameterId = value.ParameterDefinition,
                    ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                    Message = ResourceService.GetResource("Measurements", "DiastoleOverSystoleError")
                };
            }
            else if (!sharedParameterValue.AutoCalcMean && !sharedParameterValue.AutoCalcArteryMean)
            {
                // The mean is compared only when neither flag is set, and only once systole is at
                // least diastole. The bounds are inclusive. For example, 120/80 with a mean of 70
                // fails here, and with a mean of 90 it passes.
                if (mean < diastole)
                {
                    result = new MeasurementParameterValidationResult
                    {
                        ParameterId = value.ParameterDefinition,
                        ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                        Message = ResourceService.GetResource("Measurements", "DiastoleOverMeanError")
                    };
                }
                else if (systole < mean)
                {
                    result = new MeasurementParameterValidationResult
                    {
                        ParameterId = value.ParameterDefinition,
                        ValidationLevel = MeasurementParameterValidationLevel.Invalid,
                        Message = ResourceService.GetResource("Measurements", "MeanOverSystoleError")
                    };
                }
            }
            // Null means no problem was found; at most one result is produced per value.
            return result;
        }
    }
}

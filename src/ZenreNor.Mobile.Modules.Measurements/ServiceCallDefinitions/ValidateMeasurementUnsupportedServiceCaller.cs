/*
 * Answers a validation request without calling any service. It returns a list with one error
 * result whose message comes from the resources. That list is built lazily on first access and
 * kept in a static field, so every instance and every caller share the same list and the same
 * message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    internal class ValidateMeasurementUnsupportedServiceCaller : BaseValidateMeasurementServiceCallDefinition, IPerformLiveCallDuringOfflineMode
    {
        private static List<MeasurementParameterValidationResult> _result;
        /// <summary>
        /// Resolved through the service locator on each read, though Result reads it only while
        /// building the list.
        /// </summary>
        private static IResourceService ResourceService => ServiceLocator.Default.GetService<IResourceService>();

        internal static List<MeasurementParameterValidationResult> Result
        {
            get
            {
                if (_result == null)
                {
                    _result = new List<MeasurementParameterValidationResult>
                    {
                        new MeasurementParameterValidationResult
                        {
                            Message = ResourceService.GetResource("Measurements", "UnavailableFromHospitalService"),
                            ParameterId = HiXObjectReference.Invalid,
                            ValidationLevel = MeasurementParameterValidationLevel.Error
                        }
                    };
                }

                return _result;
            }
        }

        /// <summary>
        /// Level is None, and ExecuteCallAsync returns an already completed task, so no request is
        /// sent and no query options are built.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.None;

        protected override Task<List<MeasurementParameterValidationResult>> ExecuteCallAsync(ServiceCallContext context)
        {
            return Task.FromResult(Result);
        }
    }
}

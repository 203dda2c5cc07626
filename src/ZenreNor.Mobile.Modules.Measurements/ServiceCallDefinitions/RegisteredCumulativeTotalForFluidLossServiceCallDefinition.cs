/*
 * Requests a registered cumulative total for a fluid loss definition from the measurements
 * service, returned as a double. The five constructor arguments, four references and a
 * description, are stored and passed unchanged and in the same order to
 * GetRegisteredCumulativeTotalForFluidLossDefinitionAsync. Because the result is a number rather
 * than an exchange object, no query or view options are built and ResultClassId is empty.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMeasurementsServiceAsync), nameof(IMeasurementsServiceAsync.GetRegisteredCumulativeTotalForFluidLossDefinitionAsync))]
    internal class RegisteredCumulativeTotalForFluidLossServiceCallDefinition : HasServiceCallDefinition<IMeasurementsServiceAsync, double>
    {
        private HiXObjectReference _fluidLossDefinitionId;
        private HiXObjectReference _sessionInsertedMaterialId;
        private string _description;
        private HiXObjectReference _currentRegistrationId;
        private HiXObjectReference _dataContextId;

        /// <summary>
        /// Argument order matters because the service call takes the same sequence. Swapping two of
        /// the HiXObjectReference arguments would still compile but would send the wrong
        /// identifiers.
        /// </summary>
        internal RegisteredCumulativeTotalForFluidLossServiceCallDefinition(
            HiXObjectReference fluidLossDefinitionId,
            HiXObjectReference sessionInsertedMaterialId,
            string description,
            HiXObjectReference currentRegistrationId,
            HiXObjectReference dataContextId)
        {
            _fluidLossDefinitionId = fluidLossDefinitionId;
            _sessionInsertedMaterialId = sessionInsertedMaterialId;
            _description = description;
            _currentRegistrationId = currentRegistrationId;
            _dataContextId = dataContextId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.LevelTwoLive;

        protected override string ResultClassId => string.Empty;

        protected override Task<double> ExecuteCallAsync(ServiceCallContext context)
        {
            return GetService(context).GetRegisteredCumulativeTotalForFluidLossDefinitionAsync(
                _fluidLossDefinitionId, _sessionInsertedMaterialId, _description, _currentRegistrationId, _dataContextId);
        }
    }
}

namespace ZenreNor.Mobile.Modules.EmergencyRoom.ServiceCallDefinitions
{
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.Mobile.Modules.EmergencyRoom.Repositories;
    using ZenreNor.PlatformServices.EmergencyRoom.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Defines which <see cref="RegistrationRepository" /> service should be called, to call the right service operation
    /// and process the data supplied by the operation.
    /// </summary>
    [RequiresHasOperation(typeof(IEmergencyRoomServiceAsync), nameof(IEmergencyRoomServiceAsync.GetEmergencyRegistrationAsync))]
    public class GetRegistrationServiceCallDefinition : HasObjectServiceCallDefinition<IEmergencyRoomServiceAsync>
    {
        private HiXObjectReference _emergencyRegistrationId;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "SEH_SEHREG";

        /// <summary>
        /// Initializes an instance of the <see cref="GetRegistrationServiceCallDefinition"/>.
        /// </summary>
        /// <param name="emergencyRegistrationId">The <see cref="HiXObjectReference"/> of the selected emergency registration.</param>
        public GetRegistrationServiceCallDefinition(HiXObjectReference emergencyRegistrationId)
        {
            // A registration reference is required; a null reference fails at construction instead
            // of during the service call.
            _emergencyRegistrationId = emergencyRegistrationId ?? throw new ArgumentNullException(nameof(emergencyRegistrationId));
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Refresh;

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template is passed; the view returns the registration together with its
            // fellow practitioners, and is flagged as containing non-entity data.
            var viewOptions = CreateViewOptions(context, null, RegistrationRepository.RegistrationWithFellowPractitionersView, ServiceDataOptions.ContainsNonEntityResultData);
            return await GetService(context).GetEmergencyRegistrationAsync(_emergencyRegistrationId, viewOptions);
        }
    }
}

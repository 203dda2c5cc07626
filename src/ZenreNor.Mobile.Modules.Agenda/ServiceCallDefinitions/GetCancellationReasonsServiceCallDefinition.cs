/*
 * Fetches the appointment mutation reasons of the cancellation type from the agenda configuration
 * service. The query options combine the agenda mutation data template with the cancellation
 * reasons view and ask for data to be included. The result is an exchange collection whose items
 * carry the appointment mutation reason class id. There are no constructor arguments, so every
 * instance issues the same request.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Definition to retrieve a list of cancellation reason based on an appointment.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaConfigurationServiceAsync), nameof(IAgendaConfigurationServiceAsync.GetAppointmentMutationReasonsOfTypeAsync))]
    [RequiresHasDataTemplate(DataTemplates.AgendaMutationTemplate)]
    internal class GetCancellationReasonsServiceCallDefinition : HasServiceCallDefinition<IAgendaConfigurationServiceAsync, ExchangeCollection>, ISupportsCache
    {
        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.DocumentGeneration;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = ClassIds.AppointmentMutationReason;

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceViewOptions = CreateQueryOptions(context, DataTemplates.AgendaMutationTemplate, Views.CancellationReasons, ServiceDataOptions.IncludeData);

            // The reason type is fixed to Cancellation; other mutation reason types need a
            // separate definition.
            return GetService(context).GetAppointmentMutationReasonsOfTypeAsync(AppointmentMutationReasonType.Cancellation, serviceViewOptions);
        }

        #region Implementation of ISupportsCache

        /// <inheritdoc />
        public System.Collections.Generic.IEnumerable<CacheInput> Inputs => null;

        #endregion
    }
}

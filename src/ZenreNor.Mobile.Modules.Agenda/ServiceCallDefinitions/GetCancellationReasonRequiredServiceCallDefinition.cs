/*
 * Asks the agenda service whether a cancellation reason must be supplied for one appointment,
 * returning a bool. The appointment reference is stored at construction, sent to
 * IsCancellationReasonSettingEnabledAsync on execution, and also exposed as the single cache
 * input, so cached results are keyed per appointment.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Cache;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <summary>
    /// Definition to retrieve information if the cancellation reason setting is enabled.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.IsCancellationReasonSettingEnabledAsync))]
    internal class GetCancellationReasonRequiredServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, bool>, ISupportsCache
    {
        private readonly HiXObjectReference _appointmentId;

        /// <summary>
        /// Initializes a new instance of <see cref="GetCancellationReasonRequiredServiceCallDefinition" /> class.
        /// </summary>
        /// <param name="appointmentId">The id of the appointment</param>
        public GetCancellationReasonRequiredServiceCallDefinition(HiXObjectReference appointmentId)
        {
            _appointmentId = appointmentId;
        }

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Exchange;
        /// <inheritdoc />
        protected override string ResultClassId { get; }

        /// <summary>
        /// The result depends only on _appointmentId and on the service obtained from the context.
        /// </summary>
        protected override Task<bool> ExecuteCallAsync(ServiceCallContext context) => GetService(context).IsCancellationReasonSettingEnabledAsync(_appointmentId);

        /// <inheritdoc />
        IEnumerable<CacheInput> ISupportsCache.Inputs
        {
            get
            {
                // Same reference as the call argument: two definitions for the same appointment
                // yield equal inputs, while different appointments yield distinct keys.
                yield return CacheInput.For("appointmentId", _appointmentId);
            }
        }
    }
}

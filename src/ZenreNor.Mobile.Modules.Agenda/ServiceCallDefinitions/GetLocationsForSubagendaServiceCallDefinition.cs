/*
 * Fetches from the agenda service the locations one subagenda can use, as an ExchangeCollection.
 * The subagenda's reference is taken at construction. ExecuteCallAsync passes it together with
 * query options built from the SubagendaLocations view and no template. ResultClassId is
 * CSZISLIB_LOCATION rather than one of the AGENDA_ class IDs used by the other lookups here.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services;
using ZenreNor.Mobile.Modules.Agenda.Constants;
using ZenreNor.Mobile.Modules.Agenda.Publics.Models;
using ZenreNor.PlatformServices.Agenda.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Agenda.ServiceCallDefinitions
{
    /// <inheritdoc />
    /// <summary>
    /// De <see cref="T:ZenreNor.Mobile.Core.Data.IClientActionDefinition" /> die het ophalen van mogelijke locaties van
    /// een <see cref="T:ZenreNor.Mobile.Modules.Agenda.Publics.Models.ISubAgenda" /> verzorgt via de server.
    /// </summary>
    [RequiresHasOperation(typeof(IAgendaServiceAsync), nameof(IAgendaServiceAsync.GetLocationsForSubagendaAsync))]
    public class GetLocationsForSubagendaServiceCallDefinition : HasServiceCallDefinition<IAgendaServiceAsync, ExchangeCollection>
    {
        /// <summary>
        /// This is never null after construction, because a null subagenda throws first.
        /// </summary>
        private readonly HiXObjectReference _subagendaId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Small;

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "CSZISLIB_LOCATION";

        /// <inheritdoc />
        /// <summary>
        /// Constructor
        /// </summary>
        public GetLocationsForSubagendaServiceCallDefinition(ISubAgenda subagenda)
        {
            // There is no null check, so a null subagenda throws a NullReferenceException at
            // construction.
            _subagendaId = subagenda.ObjectId;
        }

        #region Overriden members

        /// <inheritdoc />
        protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // This uses the SubagendaLocations view instead of the AppointmentCodes view used by
            // the code lookups, together with the same just-created data option.
            var viewOptions = CreateQueryOptions(context, null, Views.SubagendaLocations, ServiceDataOptions.DataJustCreatedView);
            // The task is returned unawaited, so errors reach the caller of ExecuteCallAsync.
            return GetService(context).GetLocationsForSubagendaAsync(_subagendaId, viewOptions);
        }

        #endregion
    }
}

/*
 * Builds service callers for events, event types, single events and actions, plus a check that
 * decides whether events can be offered at all. Each Get method wraps a service call definition in
 * a caller from Factory. Collection and object callers map results into SessionEvent, EventType or
 * ActionObject and expose them as their interfaces. The availability check first probes whether
 * the event count caller is available and runs the menu item call only when that probe succeeds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.Mobile.Modules.Measurements.Publics.Repositories;
using ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Measurements.Repositories {
    internal class EventsRepository : Repository, IEventsRepository {
        #region IEventsRepository implementation

        /// <summary>
        /// Events count as available only when both hold: the count caller is available and the
        /// menu item call returns true.
        /// </summary>
        public async Task<bool> IsEventsAvailable() {
            // Null filters and default DateTime bounds are passed because this caller is only
            // probed for availability, never executed.
            bool eventsAvailable = await GetEventCountServiceCaller(null, null, default(DateTime), default(DateTime), null).IsAvailableAsync();

            if (eventsAvailable) {
                // Run only when the probe succeeded, so no service call is made when events are
                // unavailable; its result, cast to bool, becomes the answer.
                eventsAvailable = (bool)await ShowEventsMenuItemServiceCaller().ExecuteAsync();
            }

            return eventsAvailable;
        }

        public IServiceCaller<bool> ShowEventsMenuItemServiceCaller() => Factory.CreateServiceCaller(new ShowEventsMenuItemServiceCallDefinition());

        public IServiceCaller<int> GetEventCountServiceCaller(HiXObjectReference? dataObjectId, HiXCollectionReference? categoryIds, DateTime from, DateTime to, FilterSet? filterSet) => Factory.CreateServiceCaller(new GetEventCountServiceCallDefinition(dataObjectId, categoryIds, @from, to, filterSet));

        /// <summary>
        /// Each returned item is mapped into a SessionEvent and exposed as ISessionEvent.
        /// </summary>
        public IServiceCaller<IEnumerable<ISessionEvent>> GetEventsServiceCaller(HiXObjectReference? dataObjectId, HiXCollectionReference? categoryIds, DateTime from, DateTime to, string? dataTemplate, string? viewName, FilterSet? filterSet, SortOptionItems? sortOptions) => Factory.CreateCollectionServiceCaller<ISessionEvent, SessionEvent>(new GetEventsServiceCallDefinition(dataObjectId, categoryIds, from, to, dataTemplate, viewName, filterSet, sortOptions));

        public IServiceCaller<IEnumerable<IEventType>> GetEventTypesServiceCaller(HiXObjectReference? dataObjectId, DateTime from, DateTime to, string? dataTemplate = null, string? viewName = null, FilterSet? filterSet = null, SortOptionItems? sortOptions = null) => Factory.CreateCollectionServiceCaller<IEventType, EventType>(new GetEventTypesServiceCallDefinition(dataObjectId, from, to, dataTemplate, viewName, filterSet, sortOptions));

        public IServiceCaller<ISessionEvent> GetEventServiceCaller(HiXObjectReference eventId, string? dataTemplate = null, string? viewName = null) => Factory.CreateObjectServiceCaller<ISessionEvent, SessionEvent>(new GetEventServiceCallDefinition(eventId, dataTemplate, viewName));

        public IServiceCaller<IActionObject> GetActionServiceCaller(HiXObjectReference actionId, string? dataTemplate = null, string? viewName = null) => Factory.CreateObjectServiceCaller<IActionObject, ActionObject>(new GetActionServiceCallDefinition(actionId, dataTemplate, viewName));

        #endregion
    }
}

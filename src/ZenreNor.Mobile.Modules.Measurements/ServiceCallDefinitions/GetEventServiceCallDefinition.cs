/*
 * Loads a single event by its identifier from the events service as an ExchangeObject. The
 * constructor stores the event identifier plus an optional data template and view name. Both
 * default to null, so a caller may give only the identifier. ExecuteCallAsync combines those two
 * values with the call context into view options and hands them to GetEventAsync.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Measurements.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Measurements.ServiceCallDefinitions
{
    /// <summary>
    /// Call definition for loading a specific <see cref="PlatformServices.Measurements.Contracts.Event"></see>.
    /// </summary>
    [RequiresHasOperation(typeof(IEventsServiceAsync), nameof(IEventsServiceAsync.GetEventAsync))]
    internal class GetEventServiceCallDefinition : HasServiceCallDefinition<IEventsServiceAsync, ExchangeObject>
    {
        private readonly string _dataTemplate;
        private readonly string _viewName;
        private readonly HiXObjectReference _eventId;

        ///<inheritdoc/>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CacheSupported;

        ///<inheritdoc/>
        protected override string ResultClassId => "METINGEN_EVENTS";

        /// <summary>
        /// Creates a new <see cref="GetEventServiceCallDefinition"/>.
        /// </summary>
        /// <param name="eventId">The identifier of the event.</param>
        /// <param name="dataTemplate">The data template.</param>
        /// <param name="viewName">The view.</param>
        public GetEventServiceCallDefinition(
            HiXObjectReference eventId,
            string dataTemplate = null,
            string viewName = null)
        {
            _eventId = eventId;
            _dataTemplate = dataTemplate;
            _viewName = viewName;
        }

        ///<inheritdoc/>
        protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // A null template or view is passed on to CreateViewOptions unchanged; what it then
            // yields is decided there, not in this class.
            var serviceViewOptions = CreateViewOptions(context, _dataTemplate, _viewName);
            // The result class id set above is the same one the multi-event call definition uses,
            // so single and listed events are reported under one class.
            return GetService(context).GetEventAsync(_eventId, serviceViewOptions);
        }
    }
}

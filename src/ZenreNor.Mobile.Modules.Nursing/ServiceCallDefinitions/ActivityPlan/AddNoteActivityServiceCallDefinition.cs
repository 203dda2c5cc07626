/*
 * Adds a note activity to the activity plan through the nursing service's AddNoteActivityAsync
 * operation. The constructor only forwards its four arguments to the shared text-activity base
 * class, which stores them and sets the level, result class and read-write access.
 * ExecuteCallAsync then sends those stored values to the service and returns the exchange object
 * it produces.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.AddNoteActivityAsync))]
    internal class AddNoteActivityServiceCallDefinition
        : AddTextActivityBaseServiceCallDefinition
    {
        public AddNoteActivityServiceCallDefinition(
            HiXObjectReference selectedViewId,
            HiXObjectReference viewItemId,
            string text,
            DateTime dateTime) : base(selectedViewId, viewItemId, text, dateTime)
        {
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // No data template or view is named; only display values are requested in the options.
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.DisplayValues);
            return await GetService(context).AddNoteActivityAsync(_selectedViewId, _viewItemId, _text, _dateTime, options);
        }
    }
}

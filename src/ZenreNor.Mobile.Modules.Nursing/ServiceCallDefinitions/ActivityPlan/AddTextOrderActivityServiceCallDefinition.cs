/*
 * Adds a text order activity through the nursing service's AddTextOrderActivityAsync operation. It
 * matches the note call step for step, and differs only in the operation it awaits. The
 * constructor forwards all four values to the base class, which stores them.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.ActivityPlan
{
    [RequiresHasOperation(typeof(INursingServiceAsync), nameof(INursingServiceAsync.AddTextOrderActivityAsync))]
    internal class AddTextOrderActivityServiceCallDefinition
        : AddTextActivityBaseServiceCallDefinition
    {
        public AddTextOrderActivityServiceCallDefinition(
            HiXObjectReference selectedViewId,
            HiXObjectReference viewItemId,
            string text,
            DateTime dateTime) : base(selectedViewId, viewItemId, text, dateTime)
        {
        }

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateViewOptions(context, null, null, ServiceDataOptions.DisplayValues);
            // The stored view, view item, text and date-time are passed in the same order the
            // constructor received them.
            return await GetService(context).AddTextOrderActivityAsync(_selectedViewId, _viewItemId, _text, _dateTime, options);
        }
    }
}

/*
 * Lists the user's MDC registrations within a date range, filtered by definition and location
 * references, as a paged collection for selection. The constructor stores the four filter values
 * in fields inherited from the base class. ExecuteCallAsync passes them to
 * GetMyMdcRegistrationsAsync in the order from date, to date, definitions, locations, along with
 * query options from the registration template and view.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetMyMdcRegistrationsAsync))]
    [RequiresHasDataTemplate("MdcRegistrationTemplate")]
    public class GetMdcRegistrationsForSelectionServiceCallDefinition : GetMdcRegistrationsBaseServiceCallDefinition
    {
        /// <summary>
        /// This uses the Unit level, unlike the Context level of the single-registration
        /// definitions.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Unit;

        public GetMdcRegistrationsForSelectionServiceCallDefinition(
            DateTime fromDate,
            DateTime toDate,
            HiXCollectionReference mdcDefinitionIds,
            HiXCollectionReference locationIds)
        {
            _fromDate = fromDate;
            _mdcDefinitionIds = mdcDefinitionIds;
            _locationIds = locationIds;
            _toDate = toDate;
        }

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "MdcRegistrationTemplate", Views.MdcRegistrationView, ServiceDataOptions.All);
            return await GetService(context)
                .GetMyMdcRegistrationsAsync(_fromDate, _toDate, _mdcDefinitionIds, _locationIds, queryOptions);
        }
    }
}

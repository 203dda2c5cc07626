/*
 * Searches legacy nursing reports for a term through GetReportsForPatientForSearchTermAsync,
 * reusing the base class for template choice, filtering and sorting.
 */
using System;
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports.Legacy
{
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetReportsForPatientForSearchTermAsync")]
	internal class SearchInNursingReportServiceCallDefinition : NursingReportBaseServiceCallDefinition
	{
		private string _searchTerm;

		public SearchInNursingReportServiceCallDefinition(DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewIds, string searchTerm, FilterSet filter = null)
			: base(startDateTime, endDateTime, desiredViewIds, null, filter)
		{
			_searchTerm = searchTerm;
		}

		protected override Task<ExchangeCollection> GetReportsAsync(ServiceCallContext context, ServiceQueryOptions serviceQueryOptions)
		{
			// The search term sits between the period and the view collection in the argument
			// list.
			return GetService(context).GetReportsForPatientForSearchTermAsync(StartDateTime, EndDateTime, _searchTerm, DesiredViewIds, serviceQueryOptions);
		}
	}
}

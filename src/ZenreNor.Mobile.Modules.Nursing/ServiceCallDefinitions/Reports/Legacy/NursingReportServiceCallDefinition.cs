/*
 * Plain legacy nursing report query. It passes every constructor argument to
 * NursingReportBaseServiceCallDefinition and supplies only the final service call, so template
 * choice, filtering and sorting all come from the base class.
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
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetReportsForPatientAsync")]
	public class NursingReportServiceCallDefinition : NursingReportBaseServiceCallDefinition
	{
		public NursingReportServiceCallDefinition(DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewIds, HiXObjectReference nursingDiagnosisId = null, FilterSet filter = null)
			: base(startDateTime, endDateTime, desiredViewIds, nursingDiagnosisId, filter) { }

		protected override Task<ExchangeCollection> GetReportsAsync(ServiceCallContext context, ServiceQueryOptions serviceQueryOptions)
		{
			// The period and the VPK_CPVIEW collection built by the base constructor go to
			// GetReportsForPatientAsync together with the prepared query options.
			return GetService(context).GetReportsForPatientAsync(StartDateTime, EndDateTime, DesiredViewIds, serviceQueryOptions);
		}
	}
}

/*
 * Legacy nursing report query that differs from NursingReportServiceCallDefinition only in the
 * service operation it calls, GetReportsForPatientWithStructuredReportAsync; options, filters and
 * sorting come unchanged from the base class.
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
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetReportsForPatientWithStructuredReportAsync")]
	public class NursingReportWithStructuredServiceCallDefinition : NursingReportBaseServiceCallDefinition
	{
		public NursingReportWithStructuredServiceCallDefinition(DateTime startDateTime, DateTime endDateTime, HiXObjectReference desiredViewIds, HiXObjectReference nursingDiagnosisId = null, FilterSet filter = null)
			: base(startDateTime, endDateTime, desiredViewIds, nursingDiagnosisId, filter)
		{ }

		protected override Task<ExchangeCollection> GetReportsAsync(ServiceCallContext context, ServiceQueryOptions serviceQueryOptions)
		{
			// Same arguments in the same order as the plain report call: start, end, the view
			// collection, then the options prepared by the base ExecuteCallAsync.
			return GetService(context).GetReportsForPatientWithStructuredReportAsync(StartDateTime, EndDateTime, DesiredViewIds, serviceQueryOptions);
		}
	}
}

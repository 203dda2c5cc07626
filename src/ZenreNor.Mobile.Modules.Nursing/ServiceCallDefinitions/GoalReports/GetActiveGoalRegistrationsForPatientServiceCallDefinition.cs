/*
 * Fetches, as a collection, the active goal registrations for one care instance type by calling
 * IGoalReportServiceAsync.GetActiveGoalRegistrationsForPatientAsync. The constructor keeps the
 * reference, and ExecuteCallAsync combines it with query options built from the call context.
 * Results are tagged with class id VPK_DOELREG, and the data access mode requests a cache update
 * once the call succeeds.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports
{
	[RequiresHasOperation(typeof(IGoalReportServiceAsync), "GetActiveGoalRegistrationsForPatientAsync")]
	public class GetActiveGoalRegistrationsForPatientServiceCallDefinition : HasCollectionServiceCallDefinition<IGoalReportServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		private readonly HiXObjectReference _careInstanceTypeId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		protected override string ResultClassId => "VPK_DOELREG";

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.UpdateDataCacheOnSucceed;

		public GetActiveGoalRegistrationsForPatientServiceCallDefinition(HiXObjectReference careInstanceTypeId)
		{
			_careInstanceTypeId = careInstanceTypeId;
		}

		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// Null is passed for the data template, whereas the call for all goal registrations
			// names GoalRegistrationDataTemplate; both use the GoalRegistration view.
			var svcOptions = CreateQueryOptions(context, null, Views.GoalRegistration);
			return GetService(context).GetActiveGoalRegistrationsForPatientAsync(_careInstanceTypeId, svcOptions);
		}
	}
}

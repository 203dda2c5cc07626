/*
 * Fetches all goal registrations for one care instance type as a collection via
 * IGoalReportServiceAsync.GetGoalRegistrationsForPatientAsync. The constructor stores the care
 * instance type reference, and ExecuteCallAsync pairs it with query options carrying
 * GoalRegistrationDataTemplate and the GoalRegistration view. Results are tagged VPK_DOELREG, and
 * the data access mode updates the data cache when the call succeeds.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports
{
	[RequiresHasOperation(typeof(IGoalReportServiceAsync), "GetGoalRegistrationsForPatientAsync")]
	public class GetGoalRegistrationsForPatientServiceCallDefinition : HasCollectionServiceCallDefinition<IGoalReportServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		private readonly HiXObjectReference _careInstanceTypeId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		protected override string ResultClassId => "VPK_DOELREG";

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.UpdateDataCacheOnSucceed;

		public GetGoalRegistrationsForPatientServiceCallDefinition(HiXObjectReference careInstanceTypeId)
		{
			_careInstanceTypeId = careInstanceTypeId;
		}

		protected override Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			// The only difference from the active-only variant in how the options are built is
			// this named data template.
			var svcOptions = CreateQueryOptions(context, "GoalRegistrationDataTemplate", Views.GoalRegistration);
			return GetService(context).GetGoalRegistrationsForPatientAsync(_careInstanceTypeId, svcOptions);
		}
	}
}

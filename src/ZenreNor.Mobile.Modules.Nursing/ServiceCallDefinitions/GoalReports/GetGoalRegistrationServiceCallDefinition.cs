/*
 * Retrieves one goal registration by its reference through
 * IGoalReportServiceAsync.GetGoalRegistrationAsync and returns it as a single exchange object. The
 * id is set in the constructor. ExecuteCallAsync builds view options rather than query options,
 * matching the single-object base class, and names GoalRegistrationDataTemplate with the detail
 * view. Successful results update the data cache under class id VPK_DOELREG.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.GoalReports
{
	[RequiresHasOperation(typeof(IGoalReportServiceAsync), "GetGoalRegistrationAsync")]
	public class GetGoalRegistrationServiceCallDefinition : HasObjectServiceCallDefinition<IGoalReportServiceAsync>, IPerformLiveCallDuringOfflineMode
	{
		private HiXObjectReference _goalRegistrationId;

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Create;

		protected override string ResultClassId => "VPK_DOELREG";

		protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.UpdateDataCacheOnSucceed;

		public GetGoalRegistrationServiceCallDefinition(HiXObjectReference goalRegistrationId)
		{
			_goalRegistrationId = goalRegistrationId;
		}

		protected override Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
		{
			// Uses Views.GoalRegistrationDetail, where the patient-level collection calls use
			// Views.GoalRegistration.
			var svcOptions = CreateViewOptions(context, "GoalRegistrationDataTemplate", Views.GoalRegistrationDetail);
			return GetService(context).GetGoalRegistrationAsync(_goalRegistrationId, svcOptions);
		}
	}
}

/*
 * Retrieves nursing diagnosis categories for one care instance type through
 * INursingServiceAsync.GetNursingDiagnosisCategoriesForCareInstanceTypeAsync. The view ids go to
 * BaseNursingDiagnosisCategoriesServiceCallDefinition, while the care instance type is kept here.
 * ExecuteCallAsync builds data-only query options with the _v2 category template and the diagnosis
 * category view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports
{
	[RequiresHasOperation(typeof(INursingServiceAsync), "GetNursingDiagnosisCategoriesForCareInstanceTypeAsync")]
	public class NursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCallDefinition : BaseNursingDiagnosisCategoriesServiceCallDefinition
	{
		private readonly HiXObjectReference _careInstanceType;

		public NursingProblemRegistrationsCategoriesForCareInstanceTypeServiceCallDefinition(HiXObjectReference desiredViewIds, HiXObjectReference careInstanceType)
			: base(desiredViewIds)
		{
			_careInstanceType = careInstanceType;
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
		{
			var svcOptions = CreateQueryOptions(
				context: context,
				dataTemplate: "NursingDiagnosisCategoryDataTemplate_v2",
				viewName: Views.NursingDiagnoseCategoryView,
				dataOptions: ServiceDataOptions.DataOnly
			);
			// StartDate, EndDate and DesiredViewIds are inherited from the base class; the care
			// instance type is the only argument this class adds.
			return await GetService(context).GetNursingDiagnosisCategoriesForCareInstanceTypeAsync(StartDate, EndDate, DesiredViewIds, _careInstanceType, svcOptions).ConfigureAwait(false);
		}

	}
}

/*
 * Fetches nursing diagnosis categories for today's window and the given view. It chooses the data
 * template version at run time and passes the base class's dates and view collection to the
 * service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Nursing.Constants;
using ZenreNor.PlatformServices.Nursing.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nursing.ServiceCallDefinitions.Reports {
	/// <summary>
	/// The declared template is the older name, while the call below may also use the _v2 name.
	/// </summary>
	[RequiresHasOperation( typeof( INursingServiceAsync ), "GetNursingDiagnosisCategoriesAsync" )]
	[RequiresHasDataTemplate( "NursingDiagnosisCategoryDataTemplate" )]
	public class NursingProblemRegistrationCategoriesServiceCallDefinition : BaseNursingDiagnosisCategoriesServiceCallDefinition {
		public NursingProblemRegistrationCategoriesServiceCallDefinition( HiXObjectReference desiredViewIds )
				: base( desiredViewIds ) {
		}

		protected override async Task<ExchangeCollection> ExecuteCallAsync( ServiceCallContext context ) {
			// The cast to HasVersionChecker throws InvalidCastException if VersionChecker is
			// another type.
			string dataTemplate = await ((HasVersionChecker) VersionChecker).DataTemplateVersionerAsync( "NursingDiagnosisCategoryDataTemplate_v2",
					"NursingDiagnosisCategoryDataTemplate" );

			var options = CreateQueryOptions( context, dataTemplate, Views.NursingDiagnoseCategoryView, ServiceDataOptions.AllConstructable );

			// StartDate, EndDate and DesiredViewIds come from the base constructor; these are the
			// same values that make up the cache key.
			return await GetService( context ).GetNursingDiagnosisCategoriesAsync( StartDate, EndDate, DesiredViewIds, options );
		}
	}
}

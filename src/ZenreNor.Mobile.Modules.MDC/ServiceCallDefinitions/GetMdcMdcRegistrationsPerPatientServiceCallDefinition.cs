/*
 * Fetches MDC registrations per patient, limited to the given MDC definition ids, as an
 * ExchangeCollection. The argument is stored in the inherited _mdcDefinitionIds field, and query
 * options are built by the base class's CreateQueryOptions.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.MDC.Constants;
using ZenreNor.PlatformServices.MDC.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.MDC.ServiceCallDefinitions
{
	[RequiresHasOperation(typeof(IMdcServiceAsync), nameof(IMdcServiceAsync.GetPatientMdcRegistrationsAsync))]
	[RequiresHasDataTemplate("MdcRegistrationTemplate")]
	public class GetMdcMdcRegistrationsPerPatientServiceCallDefinition : GetMdcRegistrationsBaseServiceCallDefinition
	{
		public GetMdcMdcRegistrationsPerPatientServiceCallDefinition(HiXCollectionReference mdcDefinitionIds)
		{
			_mdcDefinitionIds = mdcDefinitionIds;
		}

		protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Component;

		protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
 		{
			// The template name must match the RequiresHasDataTemplate attribute above, and
			// AllChildren requests child objects in the same response.
			ServiceQueryOptions queryOptions = CreateQueryOptions(context, "MdcRegistrationTemplate", Views.MdcRegistrationForPatientView, ServiceDataOptions.AllChildren);
 			return await GetService(context).GetPatientMdcRegistrationsAsync(_mdcDefinitionIds, queryOptions);
		}

	}
}

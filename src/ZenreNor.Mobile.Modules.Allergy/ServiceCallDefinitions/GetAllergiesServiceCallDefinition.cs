/*
 * Defines the unpaged allergy query. It builds the same query options and makes the same service
 * call as the paged definition, but derives from the collection base rather than the
 * paged-collection base.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Allergy.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Allergy.ServiceCallDefinitions
{
    /// <summary>
    /// These attributes declare the service operation and data template the call requires, and the
    /// template name must stay equal to the string used in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IAllergyServiceAsync), "GetAllergiesAsync")]
    [RequiresHasDataTemplate("AllergyDataTemplate")]
    public class GetAllergiesServiceCallDefinition : HasCollectionServiceCallDefinition<IAllergyServiceAsync>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Scalability;

        protected override string ResultClassId => "ALLERGIE_ALLERGIE";

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var queryOptions = CreateQueryOptions(context, "AllergyDataTemplate",
                ApplicationInfo.ApplicationViewFolder + "PatientAllergyList",
                ServiceDataOptions.IncludeDataServices);

            return await GetService(context).GetAllergiesAsync(false, queryOptions);
        }
    }
}

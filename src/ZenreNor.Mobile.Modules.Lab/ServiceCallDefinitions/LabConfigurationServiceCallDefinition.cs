/*
 * Defines the request that lists lab templates from the configuration service. It takes no
 * constructor arguments, and every value it sends is fixed in code, so each instance issues the
 * same query.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    [RequiresHasDataTemplate("LabTempIncludigShowGroupsTemplate")]
    [RequiresHasOperation(typeof(ILabConfigurationServiceAsync), nameof(ILabConfigurationServiceAsync.GetMyLabTemplatesAsync))]
    internal class LabConfigurationServiceCallDefinition : HasCollectionServiceCallDefinition<ILabConfigurationServiceAsync>
    {
        protected override string ResultClassId { get; } = "LAB_SJABLO";

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.CoreData;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            options.ViewMode = "App";
            // The Broncode filter and the reference passed to GetMyLabTemplatesAsync below both
            // carry LABBR1.
            options.FilterOptions.Filters.Add(new FilterExpression("Broncode", FilterOperator.EqualTo, new FilterStringValue("LABBR1")));
            // This replaces any template set by CreateQueryOptions with the one named in the class
            // attribute.
            options.DataTemplate = "LabTempIncludigShowGroupsTemplate";

            return await GetService(context).GetMyLabTemplatesAsync(new HiXObjectReference("LAB_BRON", "LABBR1"), options);
        }
    }
}

/*
 * Fetches menu target groups as a collection from the menu service, tagged NUT_MENUTARGETGROUP. It
 * takes no arguments. ExecuteCallAsync only builds query options from the call context, selects
 * the MenuTargetGroup view under the application's view folder and returns the service result.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    internal sealed class GetMenuTargetGroupsServiceCallDefinition : HasCollectionServiceCallDefinition<IMenuServiceAsync>
    {
        protected override string ResultClassId { get; } = "NUT_MENUTARGETGROUP";

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode => ServiceCallDefinitionDataAccessMode.ApplicationContext;

        /// <summary>
        /// MultipleSelectable, while the date-bound meal moment call in this folder is Required.
        /// </summary>
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.MultipleSelectable;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "MenuTargetGroup";

            return await GetService(context).GeMyMenuTargetGroupsAsync(options);
        }
    }
}

/*
 * Loads the WhatsNew sources available to the user, sorted by their "Omschrijving" field in
 * ascending order. ExecuteCallAsync builds query options from the source template and its view
 * path, appends the sort, then calls the service.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.WhatsNew.Contracts;

namespace ZenreNor.Mobile.Modules.WhatsNew.ServiceCallDefinitions
{
    /// <summary>
    /// This CallDefinition calls the GetMyWhatsNewSources HAS method.
    /// </summary>
    [RequiresHasOperation(typeof (IWhatsNewServiceAsync), nameof(IWhatsNewServiceAsync.GetMyWhatsNewSourcesAsync))]
    [RequiresHasDataTemplate("WhatsNewSourceObject")]
    internal class GetMyWhatsNewSourcesServiceCallDefinition : HasCollectionServiceCallDefinition<IWhatsNewServiceAsync>
    {
        /// <inheritdoc />
        protected override string ResultClassId { get; } = "WHATSNEW_GUIDTYPE";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.PatientUserAction;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            var serviceQueryOptions = CreateQueryOptions(context, "WhatsNewSourceObject", ApplicationInfo.ApplicationViewFolder + "WhatsNewSourceObject", ServiceDataOptions.ReturnData);
            // The sort has to be added after the options are created and before the call, because
            // the options object is what carries it to the service.
            serviceQueryOptions.SortOptions.Add(new SortOption("Omschrijving", SortDirection.Ascending));
            return await GetService(context).GetMyWhatsNewSourcesAsync(serviceQueryOptions);
        }
    }
}

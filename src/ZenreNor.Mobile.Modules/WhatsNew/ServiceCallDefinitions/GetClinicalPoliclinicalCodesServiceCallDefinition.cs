/*
 * Loads the clinical/policlinical code list as a collection, using one data template name both in
 * the required-template attribute and in the query. ExecuteCallAsync builds query options from
 * that template and its view path, then hands them to the configuration service.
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
    /// This CallDefinition calls the GetClinicalPoliclinicalCodes HAS method.
    /// </summary>
    [RequiresHasOperation(typeof (IWhatsNewConfigurationServiceAsync), nameof(IWhatsNewConfigurationServiceAsync.GetClinicalPoliclinicalCodesAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetClinicalPoliclinicalCodesServiceCallDefinition : HasCollectionServiceCallDefinition<IWhatsNewConfigurationServiceAsync>
    {
        /// <summary>
        /// Both the attribute and ExecuteCallAsync use this constant, so the template declared as
        /// required and the template actually queried cannot drift apart.
        /// </summary>
        private const string DataTemplate = "ClinicalPoliclinicalObject";

        /// <inheritdoc />
        protected override string ResultClassId { get; } = "WHATSNEW_KLINPOL";

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Online;

        /// <inheritdoc />
        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view path is the application view folder followed by the template name, so it
            // changes when either value changes.
            var serviceQueryOptions = CreateQueryOptions(context, DataTemplate, ApplicationInfo.ApplicationViewFolder + DataTemplate, ServiceDataOptions.ReturnData);
            
            return await GetService(context).GetClinicalPoliclinicalCodesAsync(serviceQueryOptions);
        }
    }
}

/*
 * Defines the request that loads the test items of one lab order as a collection, at the Detailed
 * helper level. The order reference is fixed at construction. On each execution the data template
 * name is chosen at run time, and the view path comes from a static field.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    [RequiresHasDataTemplate("LabOrderItemDraftTemplate")]
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.GetLabContentItemsForLabOrderAsync))]
    internal class GetLabTestsForLabOrderServiceCallDefinition : HasCollectionServiceCallDefinition<ILabServiceAsync>
    {
        protected override string ResultClassId { get; } = "ORDERLAB_LAINHOUD";
        /// <summary>
        /// Because the field is static, the view path is composed once from
        /// ApplicationInfo.ApplicationViewFolder when the type is first used, and every instance
        /// shares it.
        /// </summary>
        private static string _view = $"{ApplicationInfo.ApplicationViewFolder}LabOrderItemDraftView";
        private readonly HiXObjectReference _labOrderId;

        public GetLabTestsForLabOrderServiceCallDefinition(HiXObjectReference labOrderId)
        {
            _labOrderId = labOrderId;
        }

        /// <summary>
        /// Not Allowed, so no cache strategy serves these results: each call asks the server
        /// for the order's tests.
        /// </summary>
        protected override ServiceCallDefinitionCacheMode CacheMode => ServiceCallDefinitionCacheMode.CacheOnly;

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Detailed;

        protected override async Task<ExchangeCollection> ExecuteCallAsync(ServiceCallContext context)
        {
            // VersionChecker chooses between the V2 template name and the original one, but the
            // class attribute names only the original.
            var dataTemplate = await VersionChecker.DataTemplateVersionerAsync("LabOrderItemDraftTemplateV2", "LabOrderItemDraftTemplate");
            var options = CreateQueryOptions(context, dataTemplate, _view);
            return await GetService(context).GetLabContentItemsForLabOrderAsync(_labOrderId, options);
        }
    }
}

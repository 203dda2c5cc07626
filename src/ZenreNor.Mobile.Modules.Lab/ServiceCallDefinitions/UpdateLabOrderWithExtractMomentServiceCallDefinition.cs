/*
 * Defines the write call that links an extract moment to a lab order by sending both references to
 * the lab service. It uses the same result class, draft template, view and edit flags as
 * UpdateLabOrderServiceCallDefinition. Unlike that call, it takes the order by reference instead
 * of as an object and sends no post values.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.UpdateLabOrderWithExtractMomentAsync))]
    internal class UpdateLabOrderWithExtractMomentServiceCallDefinition : HasServiceCallDefinition<ILabServiceAsync, ExchangeObject>
    {
        protected override string ResultClassId { get; } = "ORDERLAB_LABORDER";
        private readonly HiXObjectReference _labOrderId;
        private readonly HiXObjectReference _extractMomentId;

        public UpdateLabOrderWithExtractMomentServiceCallDefinition(HiXObjectReference labOrderId, HiXObjectReference extractMomentId)
        {
            _labOrderId = labOrderId;
            _extractMomentId = extractMomentId;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Detailed;

        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // This template name and view path are repeated verbatim in
            // UpdateLabOrderServiceCallDefinition, so changing one definition leaves the other on
            // the old values.
            var options = CreateViewOptions(context, "LabOrderDraftTemplate", $"{ApplicationInfo.ApplicationViewFolder}UpdateLabOrderDraftView");
            options.EditableObjects = true;			
            options.ValidateFields = true;
            return await GetService(context).UpdateLabOrderWithExtractMomentAsync(_labOrderId, _extractMomentId, options);
        }
    }
}

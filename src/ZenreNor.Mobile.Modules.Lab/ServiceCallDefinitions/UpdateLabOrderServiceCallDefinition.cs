/*
 * Defines the write call that sends edited values for a lab order to the lab service. It keeps the
 * whole order object but sends only its ObjectId, together with the post values. It also asks the
 * server to treat objects as editable and to validate fields against the draft template and view.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.UpdateLabOrderAsync))]
    internal class UpdateLabOrderServiceCallDefinition : HasServiceCallDefinition<ILabServiceAsync, ExchangeObject>
    {
        protected override string ResultClassId { get; } = "ORDERLAB_LABORDER";

        private readonly ILabOrder _labOrder;
        private readonly PostValues _postValues;

        public UpdateLabOrderServiceCallDefinition(ILabOrder labOrder, PostValues postValues)
        {
            _labOrder = labOrder;
            _postValues = postValues;
        }

        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Detailed;

        /// <summary>
        /// WriteOnly marks this call as one that changes server state rather than reading data.
        /// </summary>
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; } = ServiceCallDefinitionDataAccessMode.WriteOnly;

        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            var postValues = _postValues;
            var options = CreateViewOptions(context, "LabOrderDraftTemplate", $"{ApplicationInfo.ApplicationViewFolder}UpdateLabOrderDraftView");
            // Both flags are set after CreateViewOptions returns, so they apply whatever defaults
            // it produced.
            options.EditableObjects = true;			
            options.ValidateFields = true;
            return await GetService(context).UpdateLabOrderAsync(_labOrder.ObjectId, postValues, options);
        }
    }
}

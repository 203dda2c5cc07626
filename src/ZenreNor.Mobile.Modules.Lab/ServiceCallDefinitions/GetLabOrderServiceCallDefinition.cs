/*
 * Defines a service call that loads one existing lab order by its id and returns it as an exchange
 * object. It mirrors AddLabOrderServiceCallDefinition, using the same draft template, update-draft
 * view, editable and validating options and result class, so an order fetched here arrives in the
 * same shape as a newly added one. Unlike the add call, it does not override the data access mode.
 */
using System.Threading.Tasks;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions
{
    /// <summary>
    /// A <see cref="ServiceCallDefinitionBase{TType,TActionHelperBase}"/> for getting Lab Orders.
    /// </summary>
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.GetLabOrderAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class GetLabOrderServiceCallDefinition : HasObjectServiceCallDefinition<ILabServiceAsync>
    {
        /// <summary>
        /// Shared by the RequiresHasDataTemplate attribute and the CreateViewOptions call below.
        /// </summary>
        private const string DataTemplate = "LabOrderDraftTemplate";

        private readonly HiXObjectReference _labOrderId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Reloading;

        /// <inheritdoc />
        protected override string ResultClassId => "ORDERLAB_LABORDER";

        /// <summary>
        /// Constructs a new <see cref="GetLabOrderServiceCallDefinition"/>.
        /// </summary>
        /// <param name="labOrderId">The OID to get the lab order for.</param>
        public GetLabOrderServiceCallDefinition(HiXObjectReference labOrderId)
        {
            _labOrderId = labOrderId;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // Built exactly as in the add call; changing one without the other makes fetched and
            // newly added orders differ in shape.
            var options = CreateViewOptions(
                context,
                DataTemplate,
                $"{ApplicationInfo.ApplicationViewFolder}UpdateLabOrderDraftView",
                ServiceDataOptions.Queryable);
            options.EditableObjects = true;
            options.ValidateFields = true;

            // Only the order id is sent; no workflow reference is involved.
            return await GetService(context).GetLabOrderAsync(
                _labOrderId,
                options);
        }
    }
}

/*
 * Defines a service call that asks the lab service to add a lab order for a given lab order
 * definition and workflow, returning the result as an exchange object. The attributes declare the
 * service operation and data template the call depends on. When run, it builds view options from
 * the draft template and the application's update-draft view, turns on editable objects and field
 * validation, then passes both stored references with those options to AddLabOrderAsync. The
 * overrides give the base class the result class, the reloading level and the database-updating
 * access mode.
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
    /// A <see cref="ServiceCallDefinitionBase{TType,TActionHelperBase}"/> for adding Lab Orders.
    /// </summary>
    [RequiresHasOperation(typeof(ILabServiceAsync), nameof(ILabServiceAsync.AddLabOrderAsync))]
    [RequiresHasDataTemplate(DataTemplate)]
    internal class AddLabOrderServiceCallDefinition : HasObjectServiceCallDefinition<ILabServiceAsync>
    {
        /// <summary>
        /// The same constant feeds the RequiresHasDataTemplate attribute and CreateViewOptions, so
        /// the declared requirement and the requested template stay in step.
        /// </summary>
        private const string DataTemplate = "LabOrderDraftTemplate";

        /// <summary>
        /// Both references are set once in the constructor and only read in ExecuteCallAsync, so an
        /// instance always sends the same request.
        /// </summary>
        private readonly HiXObjectReference _workflowId;
        private readonly HiXObjectReference _labOrderDefinitionId;

        /// <inheritdoc />
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Reloading;

        /// <inheritdoc />
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode =>
            ServiceCallDefinitionDataAccessMode.UpdateDatabase;

        /// <inheritdoc />
        protected override string ResultClassId => "ORDERLAB_LABORDER";

        /// <summary>
        /// Constructs a new <see cref="AddLabOrderServiceCallDefinition"/>.
        /// </summary>
        /// <param name="labOrderDefinitionId">The lab order definition id.</param>
        /// <param name="workflowId">The workflow id</param>
        public AddLabOrderServiceCallDefinition(
            HiXObjectReference labOrderDefinitionId,
            HiXObjectReference workflowId)
        {
            // Stored as given, with no null check, and passed to the service unchanged.
            _labOrderDefinitionId = labOrderDefinitionId;
            _workflowId = workflowId;
        }

        /// <inheritdoc />
        protected override async Task<ExchangeObject> ExecuteCallAsync(ServiceCallContext context)
        {
            // The view name is the application view folder prefix joined with
            // UpdateLabOrderDraftView, the same view that GetLabOrderServiceCallDefinition
            // requests.
            var options = CreateViewOptions(
                context,
                DataTemplate,
                $"{ApplicationInfo.ApplicationViewFolder}UpdateLabOrderDraftView",
                ServiceDataOptions.Queryable);
            // These are set after creation, so they override whatever CreateViewOptions assigned
            // to the two flags.
            options.EditableObjects = true;
            options.ValidateFields = true;

            // The definition id goes before the workflow id, the same order the constructor takes
            // them in.
            return await GetService(context).AddLabOrderAsync(
                _labOrderDefinitionId,
                _workflowId,
                options);
        }
    }
}

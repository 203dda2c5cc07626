/*
 * Wraps the order operation for dishes on an existing patient menu. The constructor captures a
 * menu reference and a dish collection. ExecuteCallAsync sets the V2 edit template and edit view
 * on query options built from the context, then forwards both references. The result type pairs a
 * collection with a PostObjectStatus.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    /// <summary>
    /// The interface and operation named here are the ones called in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateOrderInputDishesForPatientMenuAsync")]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateOrderInputDishesForPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// Passed through unchanged, with no null check in this class.
        /// </summary>
        private HiXObjectReference _patientMenuId;
        private HiXCollectionReference _dishIds;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        public CreateOrderInputDishesForPatientMenuCallDefinition(
            HiXObjectReference patientMenuId, HiXCollectionReference dishIds)
        {
            _patientMenuId = patientMenuId;
            _dishIds = dishIds;
        }

        protected override Task<ExchangeCollectionWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // Assigned after CreateQueryOptions, so they take precedence over that helper's
            // values.
            options.DataTemplate = "InputDishForEditDataTemplateV2";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // The task is returned rather than awaited, so the caller's await observes the result
            // and any exception.
            return GetService(context).CreateOrderInputDishesForPatientMenuAsync(_patientMenuId, _dishIds, options);
        }
    }
}

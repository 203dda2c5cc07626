/*
 * Wraps the issue operation for dishes on an existing patient menu. A patient menu reference and a
 * dish collection are captured at construction. ExecuteCallAsync fills query options with the V2
 * edit template and the edit view, then forwards both references. The result type pairs a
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
    /// The interface and operation named here match the method invoked in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateIssueInputDishesForPatientMenuAsync")]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateIssueInputDishesForPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// Neither reference is checked, so whatever the caller passes reaches the service
        /// unchanged.
        /// </summary>
        private HiXObjectReference _patientMenuId;
        private HiXCollectionReference _dishIds;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        public CreateIssueInputDishesForPatientMenuCallDefinition(
            HiXObjectReference patientMenuId, HiXCollectionReference dishIds)
        {
            _patientMenuId = patientMenuId;
            _dishIds = dishIds;
        }

        protected override Task<ExchangeCollectionWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // Assigning after CreateQueryOptions replaces whatever template and view that helper
            // set.
            options.DataTemplate = "InputDishForEditDataTemplateV2";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // The returned task is not awaited here, so completion and faults surface to the
            // caller's await.
            return GetService(context).CreateIssueInputDishesForPatientMenuAsync(_patientMenuId, _dishIds, options);
        }
    }
}

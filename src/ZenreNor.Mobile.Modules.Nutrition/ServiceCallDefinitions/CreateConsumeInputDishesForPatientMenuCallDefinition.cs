/*
 * Wraps one consume operation of the patient menu dish input service. The constructor stores a
 * patient menu reference and a collection of dish references. ExecuteCallAsync builds query
 * options from the call context, names a data template and the edit view, then passes both stored
 * references to the service. The result type pairs a collection with a PostObjectStatus.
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
    /// The interface and operation named here match the call made in ExecuteCallAsync.
    /// </summary>
    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateConsumeInputDishesForPatientMenuAsync")]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateConsumeInputDishesForPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// Set only by the constructor and passed to the service unchanged, with no null check on
        /// the way.
        /// </summary>
        private HiXObjectReference _patientMenuId;
        private HiXCollectionReference _dishIds;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        public CreateConsumeInputDishesForPatientMenuCallDefinition(
            HiXObjectReference patientMenuId, HiXCollectionReference dishIds)
        {
            _patientMenuId = patientMenuId;
            _dishIds = dishIds;
        }

        protected override Task<ExchangeCollectionWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // These assignments come after CreateQueryOptions, so they override any template or
            // view that helper set.
            options.DataTemplate = "InputDishForEditDataTemplateV2";
            // The folder and view name are joined by plain concatenation, with no separator added.
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // The task is returned without await, so the caller awaits the service call and sees
            // any fault it raises.
            return GetService(context).CreateConsumeInputDishesForPatientMenuAsync(_patientMenuId, _dishIds, options);
        }
    }
}

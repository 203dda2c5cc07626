/*
 * Wraps the issue operation that creates input dishes for a patient menu that does not exist yet.
 * The constructor takes a date, a dish collection and six object references that describe the new
 * menu: selection type, target group, meal moment, template, recurrence pattern and preparation
 * round. ExecuteCallAsync builds query options, sets the V2 edit template and edit view, and
 * forwards all eight values in one call. The caller receives a collection with a PostObjectStatus.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateIssueInputDishesForNewPatientMenuAsync")]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateIssueInputDishesForNewPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// The eight fields are assigned once in the constructor and read only when the call runs.
        /// </summary>
        private System.DateTime _date;
        private HiXObjectReference _menuSelectionType;
        private HiXCollectionReference _dishIds;
        private HiXObjectReference _menuTargetGroupId;
        private HiXObjectReference _mealMomentId;
        private HiXObjectReference _menuTemplateId;
        private HiXObjectReference _recurrencePatternId;
        private HiXObjectReference _preparationRoundId;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.Data;

        /// <summary>
        /// Seven of the eight parameters are HiXObjectReference values, so swapping two of them at
        /// the call site still compiles and quietly sends the wrong reference.
        /// </summary>
        public CreateIssueInputDishesForNewPatientMenuCallDefinition(
            System.DateTime date,
            HiXObjectReference menuSelectionType,
            HiXCollectionReference dishIds,
            HiXObjectReference menuTargetGroupId,
            HiXObjectReference mealMomentId,
            HiXObjectReference menuTemplateId,
            HiXObjectReference recurrencePatternId,
            HiXObjectReference preparationRoundId)
        {
            _date = date;
            _menuSelectionType = menuSelectionType;
            _dishIds = dishIds;
            _menuTargetGroupId = menuTargetGroupId;
            _mealMomentId = mealMomentId;
            _menuTemplateId = menuTemplateId;
            _recurrencePatternId = recurrencePatternId;
            _preparationRoundId = preparationRoundId;
        }

        protected override Task<ExchangeCollectionWithStatus<PostObjectStatus>> ExecuteCallAsync(
            ServiceCallContext context)
        {
            var options = CreateQueryOptions(context);
            // These are set after CreateQueryOptions, so they override that helper's template and
            // view.
            options.DataTemplate = "InputDishForEditDataTemplateV2";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // Arguments go out in the same order as the constructor parameters, and that order
            // must match the service signature position by position.
            return GetService(context).CreateIssueInputDishesForNewPatientMenuAsync(_date, _menuSelectionType, _dishIds, _menuTargetGroupId, _mealMomentId, _menuTemplateId, _recurrencePatternId, _preparationRoundId, options);
        }
    }
}

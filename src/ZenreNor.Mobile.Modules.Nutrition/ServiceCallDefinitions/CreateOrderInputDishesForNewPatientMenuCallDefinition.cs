/*
 * Wraps the order operation that creates input dishes for a patient menu that does not exist yet.
 * It stores a date, a dish collection and six object references: selection type, target group,
 * meal moment, template, recurrence pattern and preparation round. ExecuteCallAsync sets the V2
 * edit template and edit view on the query options and forwards every stored value in one call.
 * The result type pairs a collection with a PostObjectStatus.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), "CreateOrderInputDishesForNewPatientMenuAsync")]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateOrderInputDishesForNewPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        /// <summary>
        /// Every field is written only in the constructor and read only when the call runs.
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
        /// Seven parameters share the type HiXObjectReference, so arguments in the wrong order
        /// still compile and reach the service mislabelled.
        /// </summary>
        public CreateOrderInputDishesForNewPatientMenuCallDefinition(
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
            // These override any template and view that CreateQueryOptions put on the options.
            options.DataTemplate = "InputDishForEditDataTemplateV2";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            // The argument order mirrors the constructor, and it must line up position by position
            // with the service operation's parameters.
            return GetService(context).CreateOrderInputDishesForNewPatientMenuAsync(_date, _menuSelectionType, _dishIds, _menuTargetGroupId, _mealMomentId, _menuTemplateId, _recurrencePatternId, _preparationRoundId, options);
        }
    }
}

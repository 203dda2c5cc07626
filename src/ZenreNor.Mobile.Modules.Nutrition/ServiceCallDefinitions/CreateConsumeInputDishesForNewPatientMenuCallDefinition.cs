/*
 * Builds a service call that creates consumption input rows for a set of dishes on a patient menu
 * that does not exist yet. The menu is described by date, selection type, target group, meal
 * moment, template, recurrence pattern and preparation round. The constructor stores the eight
 * inputs. ExecuteCallAsync builds query options rather than view options, sets a fixed data
 * template and the edit view, and hands the service's task straight back, which yields a
 * collection with a post status.
 */
namespace ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions
{
    using System;
    using System.Threading.Tasks;
    using ZenreNor.Mobile.Core;
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Data.Has;
    using ZenreNor.PlatformServices.Nutrition.Contracts;
    using ZenreNor.PlatformServices.Shared.Protocol;

    [RequiresHasOperation(typeof(IPatientMenuDishInputServiceAsync), nameof(IPatientMenuDishInputServiceAsync.CreateConsumeInputDishesForNewPatientMenuAsync))]
    [RequiresHasDataTemplate("InputDishForEditDataTemplate")]
    public class CreateConsumeInputDishesForNewPatientMenuCallDefinition : HasServiceCallDefinition<IPatientMenuDishInputServiceAsync, ExchangeCollectionWithStatus<PostObjectStatus>>
    {
        private DateTime _date;
        private HiXObjectReference _menuSelectionType;
        /// <summary>
        /// This is the only collection input, naming the dishes that input rows are created for;
        /// every other input is a single object reference.
        /// </summary>
        private HiXCollectionReference _dishIds;
        private HiXObjectReference _menuTargetGroupId;
        private HiXObjectReference _mealMomentId;
        private HiXObjectReference _menuTemplateId;
        private HiXObjectReference _recurrencePatternId;
        private HiXObjectReference _preparationRoundId;

        protected override string ResultClassId => "NUT_PMD_INPUT";
        protected override ServiceCallDefinitionDataAccessMode DataAccessMode { get; }
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.ModuleFacade;

        /// <summary>
        /// Six parameters share the HiXObjectReference type, so reordering arguments compiles
        /// silently but maps values to the wrong service parameters. Constructor, fields and the
        /// call in ExecuteCallAsync all follow one order.
        /// </summary>
        public CreateConsumeInputDishesForNewPatientMenuCallDefinition(DateTime date, HiXObjectReference menuSelectionType, HiXCollectionReference dishIds, HiXObjectReference menuTargetGroupId, HiXObjectReference mealMomentId, HiXObjectReference menuTemplateId, HiXObjectReference recurrencePatternId, HiXObjectReference preparationRoundId)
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

        /// <summary>
        /// The method is not async, so the service's task is returned as is. An exception from
        /// CreateQueryOptions or GetService is thrown straight out of this method rather than
        /// through the returned task.
        /// </summary>
        protected override Task<ExchangeCollectionWithStatus<PostObjectStatus>> ExecuteCallAsync(ServiceCallContext context)
        {
            // Query options are built here, unlike the single-object calls in this module, which
            // build view options.
            ServiceQueryOptions options = CreateQueryOptions(context);

            options.DataTemplate = "InputDishForEditDataTemplateV2";
            options.ViewName = ApplicationInfo.ApplicationViewFolder + "InputDishForEdit";

            return GetService(context).CreateConsumeInputDishesForNewPatientMenuAsync(_date, _menuSelectionType, _dishIds, _menuTargetGroupId, _mealMomentId, _menuTemplateId, _recurrencePatternId, _preparationRoundId, options);
        }
    }
}

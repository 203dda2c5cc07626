using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;

using System;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <summary>
    /// The repository to work with PatientMenuDishInputs
    /// </summary>
    public class PatientMenuDishInputRepository : Repository, IPatientMenuDishInputRepository
    {
        /// <summary>
        /// Gets the singleton instance of this Repository.
        /// </summary>
        public static PatientMenuDishInputRepository Instance => (PatientMenuDishInputRepository)ServiceLocator.Default.GetService<Mobile.Core.Services.Interface.IRepositoryService>().GetRepository<IPatientMenuDishInputRepository>();

        #region Web Services

        /// <summary>
        /// Creates the service caller for the AddDishInput call.
        /// </summary>
        /// <param name="dish">the dish to add</param>
        /// <returns>the service caller.</returns>
        public IServiceCaller<InputDish> AddDishInput(HiXObjectReference dish)
        {
            // Creates an object caller, so the result is a single InputDish rather than a
            // collection.
            return Factory.CreateObjectServiceCaller<InputDish>(
                new AddDishInputServiceCallDefinition(dish));
        }

        /// <summary>
        /// Create the service caller for the GetOrderedPatientMenuInputDishDetails call.
        /// </summary>
        /// <param name="orderedDish">the ordered dish</param>
        /// <returns>the service caller.</returns>
        public IServiceCaller<PatientMenuDishInputDetails> GetOrderedPatientMenuInputDishDetails(OrderedDish orderedDish)
        {
            // Although the method name starts with Get, the definition used is a Create one; the
            // same holds for the issued and consumed variants below.
            return Factory.CreateObjectServiceCaller<PatientMenuDishInputDetails>(
                new CreateOrderedPatientMenuDishInputServiceCallDefinition(orderedDish));
        }

        /// <summary>
        /// Create the service caller for the GetIssuedPatientMenuInputDishDetails call.
        /// </summary>
        /// <param name="issuedDish">the issued dish</param>
        /// <returns>the service caller.</returns>
        public IServiceCaller<PatientMenuDishInputDetails> GetIssuedPatientMenuInputDishDetails(IssuedDish issuedDish)
        {
            // Same shape as the ordered variant, but takes an IssuedDish and uses the issued call
            // definition, so the two must not be swapped.
            return Factory.CreateObjectServiceCaller<PatientMenuDishInputDetails>(
                new CreateIssuedPatientMenuDishInputServiceCallDefinition(issuedDish));
        }

        /// <summary>
        /// Create the service caller for the GetConsumedPatientMenuInputDishDetails call.
        /// </summary>
        /// <param name="consumedDish">the consumed dish</param>
        /// <returns>the service caller.</returns>
        public IServiceCaller<PatientMenuDishInputDetails> GetConsumedPatientMenuInputDishDetails(ConsumedDish consumedDish)
        {
            // Same shape as the ordered and issued variants, taking a ConsumedDish and using the
            // consumed call definition.
            return Factory.CreateObjectServiceCaller<PatientMenuDishInputDetails>(
                new CreateConsumedPatientMenuDishInputServiceCallDefinition(consumedDish));
        }

        /// <summary>
        /// Calls the CreateOrderInputDishesForPatientMenu service caller.
        /// </summary>
        /// <param name="patientMenu">the patient menu</param>
        /// <param name="dishes">the dishes to add</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateOrderInputDishesForPatientMenu(HiXObjectReference patientMenu, HiXCollectionReference dishes)
        {
            // Uses the plain CreateServiceCaller because the result is one status collection, one
            // PostObjectStatus per posted object, not a list of model objects.
            return Factory.CreateServiceCaller(
                new CreateOrderInputDishesForPatientMenuCallDefinition(patientMenu, dishes));
        }

        /// <summary>
        /// Calls the CreateOrderInputDishesForNewPatientMenu service caller.
        /// </summary>
        /// <param name="date">the date of the patientmenu</param>
        /// <param name="menuSelectionType">the menu selection type used (menu, recurrence pattern etc)</param>
        /// <param name="dishIds">the input dish ids</param>
        /// <param name="menuTargetGroupId">the id of the menu target group to use.</param>
        /// <param name="mealMomentId">the id of the mealmoment to use.</param>
        /// <param name="menuTemplateId">the id of the menu template to use.</param>
        /// <param name="recurrencePatternId">the id of the recurrencepattern to use.</param>
        /// <param name="preparationRoundId">the id of the preparationround to use.</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateOrderInputDishesForNewPatientMenu(DateTime date,
                                                           HiXObjectReference menuSelectionType,
                                                           HiXCollectionReference dishIds,
                                                           HiXObjectReference menuTargetGroupId,
                                                           HiXObjectReference mealMomentId,
                                                           HiXObjectReference menuTemplateId,
                                                           HiXObjectReference recurrencePatternId,
                                                           HiXObjectReference preparationRoundId)
        {
            // Builds a new patient menu and its ordered dishes in one call; the eight arguments go
            // to the definition in this exact order, and swapping two references of the same type
            // would still compile.
            return Factory.CreateServiceCaller(
                new CreateOrderInputDishesForNewPatientMenuCallDefinition(
                    date, menuSelectionType, dishIds, menuTargetGroupId, mealMomentId, menuTemplateId, recurrencePatternId, preparationRoundId));
        }

        /// <summary>
        /// Calls the CreateIssueInputDishesForPatientMenu service caller.
        /// </summary>
        /// <param name="patientMenu">the patient menu</param>
        /// <param name="dishes">the dishes to add</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateIssueInputDishesForPatientMenu(HiXObjectReference patientMenu, HiXCollectionReference dishes)
        {
            // For an existing patient menu; records issued dishes rather than ordered ones, with
            // the same status result as the order call.
            return Factory.CreateServiceCaller(
                new CreateIssueInputDishesForPatientMenuCallDefinition(patientMenu, dishes));
        }

        /// <summary>
        /// Calls the CreateIssueInputDishesForNewPatientMenu service caller.
        /// </summary>
        /// <param name="date">the date of the patientmenu</param>
        /// <param name="menuSelectionType">the menu selection type used (menu, recurrence pattern etc)</param>
        /// <param name="dishIds">the input dish ids</param>
        /// <param name="menuTargetGroupId">the id of the menu target group to use.</param>
        /// <param name="mealMomentId">the id of the mealmoment to use.</param>
        /// <param name="menuTemplateId">the id of the menu template to use.</param>
        /// <param name="recurrencePatternId">the id of the recurrencepattern to use.</param>
        /// <param name="preparationRoundId">the id of the preparationround to use.</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateIssueInputDishesForNewPatientMenu(DateTime date,
                                                           HiXObjectReference menuSelectionType,
                                                           HiXCollectionReference dishIds,
                                                           HiXObjectReference menuTargetGroupId,
                                                           HiXObjectReference mealMomentId,
                                                           HiXObjectReference menuTemplateId,
                                                           HiXObjectReference recurrencePatternId,
                                                           HiXObjectReference preparationRoundId)
        {
            // Issue counterpart of the new-menu order call; the argument order must match the
            // definition exactly, as the references share one type.
            return Factory.CreateServiceCaller(
                new CreateIssueInputDishesForNewPatientMenuCallDefinition(
                    date, menuSelectionType, dishIds, menuTargetGroupId, mealMomentId, menuTemplateId, recurrencePatternId, preparationRoundId));
        }

        /// <summary>
        /// Calls the CreateConsumeInputDishesForPatientMenu service caller.
        /// </summary>
        /// <param name="patientMenu">the patient menu</param>
        /// <param name="dishes">the dishes to add</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateConsumeInputDishesForPatientMenu(HiXObjectReference patientMenu, HiXCollectionReference dishes)
        {
            // For an existing patient menu; records eaten dishes, with one status per posted
            // object in the result.
            return Factory.CreateServiceCaller(
                new CreateConsumeInputDishesForPatientMenuCallDefinition(patientMenu, dishes));
        }

        /// <summary>
        /// Calls the CreateConsumeInputDishesForNewPatientMenu service caller.
        /// </summary>
        /// <param name="date">the date of the patientmenu</param>
        /// <param name="menuSelectionType">the menu selection type used (menu, recurrence pattern etc)</param>
        /// <param name="dishIds">the input dish ids</param>
        /// <param name="menuTargetGroupId">the id of the menu target group to use.</param>
        /// <param name="mealMomentId">the id of the mealmoment to use.</param>
        /// <param name="menuTemplateId">the id of the menu template to use.</param>
        /// <param name="recurrencePatternId">the id of the recurrencepattern to use.</param>
        /// <param name="preparationRoundId">the id of the preparationround to use.</param>
        public IServiceCaller<ExchangeCollectionWithStatus<PostObjectStatus>> CreateConsumeInputDishesForNewPatientMenu(DateTime date,
                                                           HiXObjectReference menuSelectionType,
                                                           HiXCollectionReference dishIds,
                                                           HiXObjectReference menuTargetGroupId,
                                                           HiXObjectReference mealMomentId,
                                                           HiXObjectReference menuTemplateId,
                                                           HiXObjectReference recurrencePatternId,
                                                           HiXObjectReference preparationRoundId)
        {
            // Consume counterpart of the new-menu order and issue calls; keep the argument order
            // in step with the definition.
            return Factory.CreateServiceCaller(
                new CreateConsumeInputDishesForNewPatientMenuCallDefinition(
                    date, menuSelectionType, dishIds, menuTargetGroupId, mealMomentId, menuTemplateId, recurrencePatternId, preparationRoundId));
        }

        #endregion
    }
}

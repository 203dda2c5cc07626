using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Nutrition.Models;
using ZenreNor.Mobile.Modules.Nutrition.Publics.Repositories;
using ZenreNor.Mobile.Modules.Nutrition.Repositories.Base;
using ZenreNor.Mobile.Modules.Nutrition.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;

namespace ZenreNor.Mobile.Modules.Nutrition.Repositories
{
    /// <inheritdoc cref="IExtraMenuRepository"/>
    public class ExtraMenuRepository : NutritionBaseRepository, IExtraMenuRepository
    {

        /// <inheritdoc />
        public static new ExtraMenuRepository Instance => (ExtraMenuRepository)ServiceLocator.Default.GetService<Core.Services.Interface.IRepositoryService>().GetRepository<IExtraMenuRepository>();

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> AddOrderedExtraMenu(
            DateTime date,
            List<OrderedDish> orderedDishes,
            bool noMealOrdered,
            bool isChecked,
            bool chargePatient,
            bool resolveMenuConflicts,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new AddOrderedExtraMenuServiceCallDefinition(
                date,
                orderedDishes,
                noMealOrdered,
                isChecked,
                chargePatient,
                resolveMenuConflicts,
                menuTargetGroup,
                mealMoment,
                menuTemplate,
                recurrencePattern));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> UpdateOrderedExtraMenu(
            HiXObjectReference patientMenu,
            List<OrderedDish> orderedDishes,
            bool noMealOrdered,
            bool isChecked,
            bool chargePatient,
            bool resolveMenuConflicts)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new UpdateOrderedExtraMenuServiceCallDefinition(
                patientMenu,
                orderedDishes,
                noMealOrdered,
                isChecked,
                chargePatient,
                resolveMenuConflicts));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> AddIssuedExtraMenu(
            DateTime date,
            List<IssuedDish> issuedDishes,
            bool isIssuedDishesApproved,
            bool chargePatient,
            bool resolveMenuConflicts,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new AddIssuedExtraMenuServiceCallDefinition(
                date,
                issuedDishes,
                isIssuedDishesApproved,
                chargePatient,
                resolveMenuConflicts,
                menuTargetGroup,
                mealMoment,
                menuTemplate,
                recurrencePattern));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> UpdateIssuedExtraMenu(
            HiXObjectReference patientMenu,
            List<IssuedDish> issuedDishes,
            bool isIssuedDishesApproved,
            bool chargePatient,
            bool resolveMenuConflicts)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new UpdateIssuedExtraMenuServiceCallDefinition(
                patientMenu,
                issuedDishes,
                isIssuedDishesApproved,
                chargePatient,
                resolveMenuConflicts));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> AddConsumedExtraMenu(
            DateTime date,
            List<ConsumedDish> consumedDishes,
            bool isConsumedDishesApproved,
            bool chargePatient,
            bool resolveMenuConflicts,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new AddConsumedExtraMenuServiceCallDefinition(
                date,
                consumedDishes,
                isConsumedDishesApproved,
                chargePatient,
                resolveMenuConflicts,
                menuTargetGroup,
                mealMoment,
                menuTemplate,
                recurrencePattern));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> UpdateConsumedExtraMenu(
            HiXObjectReference patientMenu,
            List<ConsumedDish> consumedDishes,
            bool isConsumedDishesApproved,
            bool chargePatient,
            bool resolveMenuConflicts)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new UpdateConsumedExtraMenuServiceCallDefinition(
                patientMenu,
                consumedDishes,
                isConsumedDishesApproved,
                chargePatient,
                resolveMenuConflicts));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ReturnToOrderedDishesRegistration(
            HiXObjectReference patientMenu,
            bool chargePatient)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ReturnToOrderedDishesRegistrationForExtraMenuServiceCallDefinition(
                patientMenu,
                chargePatient));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ReturnToIssuedDishesRegistration(
            HiXObjectReference patientMenu)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ReturnToIssuedDishesRegistrationForExtraMenuServiceCallDefinition(
                patientMenu));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ProceedToIssuedDishesRegistrationForExtraMenu(
            HiXObjectReference patientMenu,
            List<OrderedDish> orderedDishes,
            bool noMealOrdered,
            bool chargePatient,
            bool resolveMenuConflicts)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ProceedToIssuedDishesRegistrationForExtraMenuServiceCallDefinition(
                patientMenu,
                orderedDishes,
                noMealOrdered,
                chargePatient,
                resolveMenuConflicts));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ProceedToIssuedDishesRegistrationForNewExtraMenu(
            DateTime date,
            List<OrderedDish> orderedDishes,
            bool noMealOrdered,
            bool chargePatient,
            bool resolveMenuConflicts,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ProceedToIssuedDishesRegistrationForNewExtraMenuServiceCallDefinition(
                date,
                orderedDishes,
                noMealOrdered,
                chargePatient,
                resolveMenuConflicts,
                menuTargetGroup,
                mealMoment,
                menuTemplate,
                recurrencePattern));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ProceedToConsumedDishesRegistrationForExtraMenu(
            HiXObjectReference patientMenu,
            List<IssuedDish> issuedDishes,
            bool chargePatient)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ProceedToConsumedDishesRegistrationForExtraMenuServiceCallDefinition(
                patientMenu,
                issuedDishes,
                chargePatient));

        /// <inheritdoc />
        public IServiceCaller<PatientMenu> ProceedToConsumedDishesRegistrationForNewExtraMenu(
            DateTime date,
            List<IssuedDish> issuedDishes,
            bool chargePatient,
            HiXObjectReference menuTargetGroup = null,
            HiXObjectReference mealMoment = null,
            HiXObjectReference menuTemplate = null,
            HiXObjectReference recurrencePattern = null)
            => Factory.CreateObjectServiceCaller<PatientMenu>(new ProceedToConsumedDishesRegistrationForNewExtraMenuServiceCallDefinition(
                date,
                issuedDishes,
                chargePatient,
                menuTargetGroup,
                mealMoment,
                menuTemplate,
                recurrencePattern));
    }
}

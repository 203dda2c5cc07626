using System;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract", Name = nameof(IMenuService))]
    public interface IMenuServiceAsync
    {
        /// <summary>
        /// Gets the menu target groups for the current employee.
        /// The current user is read based on the current EmployeeGuid in the session.
        ///
        /// Filtering is not implemented for this service.
        /// </summary>
        /// <returns>An ExchangeCollection of MenuTargetGroups or null</returns>
        [return: HiXClassId("NUT_MENUTARGETGROUP")]
        [OperationContract(Name = nameof(IMenuService.GeMyMenuTargetGroups))]
        Task<ExchangeCollection> GeMyMenuTargetGroupsAsync(ServiceQueryOptions options);

        /// <summary>
        /// Gets the list of all patient meal group(s) between the selected dates.
        /// </summary>
        /// <param name="menuTargetGroupId">The menu target group.</param>
        /// <param name="locationId">The location.</param>
        /// <param name="date">The date.</param>
        /// <param name="options"></param>
        /// <returns>An ExchangeCollection of PatientMealGroups or null</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMealGroups))]
        [HiXPatientRequired(HiXPatientRequiredType.NotRequired)]
        [return: HiXClassId("NUT_PATMEALGRP")]
        Task<ExchangeCollection> GetPatientMealGroupsAsync(
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("CSZISLIB_LOCATION")]
            HiXObjectReference locationId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets an ExchangeObject of the type: {PatientMenuContractConstants}.
        /// </summary>
        /// <param name="patientMenuId">The id of the PatientMenu. Valid types are ObjectReferences of: {PatientMenuContractConstants.ClassId}.</param>
        /// <param name="options">The options.</param>
        /// <returns>An ExchangeObject of the type: {PatientMenuContractConstants.ClassId}</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMenu))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> GetPatientMenuAsync(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")]
            HiXObjectReference patientMenuId,
            ServiceViewOptions options);

        /// <summary>
        /// Posts the patient menu.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract(Name = nameof(IMenuService.PostPatientMenu))]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> PostPatientMenuAsync(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")]
            HiXObjectReference patientMenuId,
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeCode,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTEMPLATE")]
            HiXObjectReference menuTemplateId,
            [HiXClassId("NUT_MEAL")]
            HiXObjectReference mealMomentId,
            DateTime date,
            bool NoMeal,
            [HiXClassId("NUT_DISH")]
            HiXCollectionReference dishes,
#pragma warning disable CA1002 // Do not expose generic lists
            System.Collections.Generic.List<double> quantities,
#pragma warning restore CA1002 // Do not expose generic lists
            [HiXClassId("NUT_PORTION")]
            HiXCollectionReference portions,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            ServiceViewOptions options);

        /// <summary>
        /// Creates the patient menu.
        /// </summary>
        [HiXPatientRequired]
        [OperationContract(Name = nameof(IMenuService.CreatePatientMenu))]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> CreatePatientMenuAsync(
            DateTime date,
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeCode,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MEAL")]
            HiXObjectReference mealId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTEMPLATE")]
            HiXObjectReference menuTemplateId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_RECCURPAT")]
            HiXObjectReference recurrencePatternId,
            ServiceViewOptions options);

        /// <summary>
        /// Gets or creates a PatientMenu with the ids given.
        /// </summary>
        /// <param name="patientMenuId">The patientMenuId, when null is sent, a new patient menu will be created when no mealmoment can be found by the previous given arguments.</param>
        /// <param name="date">
        /// As the patientMenu is unique per: date, menuTargetGroup, patient: please provide this date, used both for creation and lookup of the patientMenu
        /// this is a required argument HOWEVER for backwards compatibility and legacy reasons you can provide a DateTime.MinValue.
        /// </param>
        /// <param name="menuSelectionTypeCode">The menuSelectionTypeCode, must be provided creation of a PatientMenu.</param>
        /// <param name="mealId">The mealId, when not provided will be looked up by location and date.</param>
        /// <param name="menuTemplateId">The menuTemplateId, when not provided will be looked up by location and date.</param>
        /// <param name="menuTargetGroupId">The menuTargetGroupId, when not provided will be looked up by location and date.</param>
        /// <param name="recurrencePatternId">The recurrencePatternId, when it can not be found when creating new patient menus, the server settings will be applied.</param>
        /// <param name="options">The ServiceViewOptions.</param>
        /// <returns>A exchangeObject of the type: PatientMenu.</returns>
        [HiXPatientRequired]
        [OperationContract(Name = nameof(IMenuService.GetOrCreatePatientMenu))]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> GetOrCreatePatientMenuAsync(
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId,
            [HiXParameter(AllowNull = true)]
            DateTime date,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeCode,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MEAL")]
            HiXObjectReference mealId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTEMPLATE")]
            HiXObjectReference menuTemplateId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_RECCURPAT")]
            HiXObjectReference recurrencePatternId,
            ServiceViewOptions options);

        /// <summary>
        /// Gets the PatientMenu with the Dates and Location passed.
        /// When no patientMenu is found: a new patientMenu is <b>not</b> created.
        /// </summary>
        /// <param name="date">The first day to return patient menu's of.</param>
        /// <param name="menuSelectionTypeId">The id of the menuselection type to filter results by. Valid types are ObjectReferences of: {MenuSelectionTypeContractConstants.ClassId}.</param>
        /// <param name="menuTargetGroupId">The id of the MenuTargetGroup to filter by. Valid types are ObjectReferences of: {MenuTargetGroupContractConstants.ClassId}.</param>
        /// <param name="options">The options.</param>
        /// <returns>An ExchangeCollection of type PatientMenu</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMenus))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeCollection> GetPatientMenusAsync(
#pragma warning disable CA1062 // Validate arguments of public methods
            DateTime date,
#pragma warning restore CA1062 // Validate arguments of public methods
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeId,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the MealMoment (NUT_MEAL) passed from the startOf the Date and the EndOf the Date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuTargetGroupId">The id of the MenuTargetGroup to filter by. Valid types are ObjectReferences of: {MenuTargetGroupContractConstants.ClassId}.</param>
        /// <param name="options">The ServiceQueryOptions.</param>
        /// <returns>A MealMoments or null.</returns>
        [OperationContract(Name = nameof(IMenuService.GetMealMoments))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_MEAL")]
        Task<ExchangeCollection> GetMealMomentsAsync(
            DateTime date,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets all MealMoments (NUT_MEAL).
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuTargetGroupId">The id of the MenuTargetGroup to filter by. Valid types are ObjectReferences of: {MenuTargetGroupContractConstants.ClassId}.</param>
        /// <param name="options">The ServiceQueryOptions.</param>
        /// <returns>A MealMoments or null.</returns>
        [OperationContract(Name = nameof(IMenuService.GetAllMealMoments))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_MEAL")]
        Task<ExchangeCollection> GetAllMealMomentsAsync(
            DateTime date,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// Gets the dish for the requested DishId.
        /// </summary>
        /// <param name="DishId">The dish id.</param>
        /// <param name="options">The options.</param>
        /// <returns>A NutritionDish.</returns>
        [OperationContract(Name = nameof(IMenuService.GetDish))]
        [return: HiXClassId("NUT_DISH")]
        // Disable because hix syntax
#pragma warning disable CA1707 // Identifiers should not contain underscores
        Task<ExchangeObject> GetDishAsync([HiXClassId("NUT_DISH")]HiXObjectReference DishId, ServiceViewOptions options);
#pragma warning restore CA1707 // Identifiers should not contain underscores

        /// <summary>
        /// Gets the patient menu for the requested date and mealmoment.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuTargetGroupId">The NUT_MenuTargetGroup id.</param>
        /// <param name="mealMomentId">The NUT_Meal (mealmoment) id.</param>
        /// <param name="options">The options.</param>
        /// <returns>A PatientMenu or null.</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMenuByMealMoment))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        Task<ExchangeObject> GetPatientMenuByMealMomentAsync(
            DateTime date,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroupId,
            [HiXClassId("NUT_MEAL")]HiXObjectReference mealMomentId,
            ServiceViewOptions options);

        /// <summary>
        /// Gets the patient menu with applied default menu.
        /// The goal of this service is the same as the GetPatientMenu service, with one difference.
        /// When a PatientMenu is found with a menuselectiontype that doens't match the menuselectiontype that is passed
        /// and the passed menuselectiontype is the defaultmenuselectiontype for the menutargetgroup, the patient menu is changed to the default menu.
        /// </summary>
        /// <param name="patientMenuId">The patient menu identifier.</param>
        /// <param name="menuSelectionTypeCode">The menu selection type code.</param>
        /// <param name="mealMomentId">The meal moment identifier.</param>
        /// <param name="fixedMenuId">The fixed menu identifier.</param>
        /// <param name="date">The date.</param>
        /// <param name="options">The options.</param>
        /// <returns>The patient menu.</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMenuWithAppliedDefaultMenu))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        Task<ExchangeObject> GetPatientMenuWithAppliedDefaultMenuAsync(
            [HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId,
            [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionTypeCode,
            [HiXClassId("NUT_MEAL")] HiXObjectReference mealMomentId,
            [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedMenuId,
            DateTime date,
            ServiceViewOptions options);

        /// <summary>
        /// Gets the patient meal group for the date given.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <param name="menuTargetGroupId">The menutargetgroup id.</param>
        /// <param name="options">The options.</param>
        /// <returns>Returns the Patient Meal Group for this patient and the menutargetgroup in use.</returns>
        [OperationContract(Name = nameof(IMenuService.GetPatientMealGroup))]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_PATMEALGRP")]
        Task<ExchangeObject> GetPatientMealGroupAsync(
            DateTime date,
            [HiXParameter(AllowNull = true)]
            [HiXClassId("NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// Deletes the patient menu.
        /// Only succeeds when the current employee has PW on the associated patient.
        ///     When no PW is present false is returned.
        /// </summary>
        /// <param name="patientMenuId">The patient menu id.</param>
        /// <returns>A bool true or false: when deleted (or not)</returns>
        [OperationContract(Name = "DeletePatientMenu")]
        [HiXPatientRequired]
        Task<bool> DeletePatientMenuAsync(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")] HiXObjectReference patientMenuId);
    }
}

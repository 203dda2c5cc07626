namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    using ZenreNor.PlatformServices.Shared;
    using ZenreNor.PlatformServices.Shared.Protocol;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Service contract for patient meal ordering. Every member is an operation, and the interface
    /// namespace together with the operation and parameter names forms the wire contract that
    /// clients bind to. Renaming a member, including the spelling of GeMyMenuTargetGroups, or
    /// changing the namespace, breaks existing callers even if the code still compiles.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IMenuService
    {
        /// <summary>
        /// An action on the server to retrieve all the MenuTargetGroups for the current user.
        /// </summary>
        /// <param name="options">The viewmodel of the NUT_MENUTARGETGROUP classes.</param>
        /// <returns>A collection of classes of class id <see cref="NUT_MENUTARGETGROUP"/>.</returns>
        [OperationContract]
        [return: HiXClassId("NUT_MENUTARGETGROUP")]
        ExchangeCollection GeMyMenuTargetGroups(ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to retrieve the patient meal groups for a given patient.
        /// </summary>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP.</param>
        /// <param name="locationId">A OID of class CSZISLIB_LOCATION. This may be null.</param>
        /// <param name="date">The date for which the patient mealgroup is needed.</param>
        /// <param name="options">The viewmodel of the NUT_PATMEALGRP class.</param>
        /// <returns>A collection of classes of class id <see cref="NUT_PATMEALGRP"/>.</returns>
        [OperationContract]
        [HiXPatientRequired(HiXPatientRequiredType.Patient)]
        [return: HiXClassId("NUT_PATMEALGRP")]
        ExchangeCollection GetPatientMealGroups(
            [HiXClassId("NUT_MENUTARGETGROUP")]HiXObjectReference menuTargetGroupId,
            [HiXClassId("CSZISLIB_LOCATION")][HiXParameter(AllowNull = true)]HiXObjectReference locationId,
            DateTime date,
            ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to retrieve the patient menu.
        /// </summary>
        /// <param name="patientMenuId">A OID of the type of the class NUT_PATMENU and the actual type can be an NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_BIRTHDAYMENU, NUT_CUSTOMMENU or NUT_REGULARMENU.</param>
        /// <param name="options">The viewmodel of the patient menu classes.</param>
        /// <returns>An exchangeobject of of which the type is resolved by the frame layer. This can be an NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject GetPatientMenu(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")]
            HiXObjectReference patientMenuId,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to change the patient menu.
        /// </summary>
        /// <param name="patientMenuId">A OID of the type of the class NUT_PATMENU and the actual type can be an NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_BIRTHDAYMENU or NUT_CUSTOMMENU.</param>
        /// <param name="menuSelectionTypeCode">A OID of class NUT_MENUSELTYPE.</param>
        /// <param name="menuTemplateId">A OID of class NUT_MENUTEMPLATE. This may be null.</param>
        /// <param name="mealMomentId">A OID of class NUT_MEAL. This cannot be null because it is not known whether the menu selectioncode is AssignAndDetail.</param>
        /// <param name="date">A date for which the menu should be selected or changed.</param>
        /// <param name="NoMeal">If this is true no meal is selected.</param>
        /// <param name="dishes">A collection of OIDs of class NUT_DISH.</param>
        /// <param name="quantities">A list of quantity. The amount of elements should be the same as the collection <paramref name="dishes"/>.</param>
        /// <param name="portions">A collection of OIDs of class NUT_PORTION. The amount of elements should be the same as the collection <paramref name="dishes"/>.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="options">The viewmodel of the NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</param>
        /// <returns>A OID of either the class NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject PostPatientMenu(
        [HiXClassId("NUT_PATMENU")]
        [HiXClassId("NUT_RELATIONMENU")]
        [HiXClassId("NUT_EXTRAMENU")]
        [HiXClassId("NUT_BIRTHDAYMENU")]
        [HiXClassId("NUT_CUSTOMMENU")]
        [HiXClassId("NUT_REGULARMENU")]
        HiXObjectReference patientMenuId,
        [HiXClassId("NUT_MENUSELTYPE")]
        HiXObjectReference menuSelectionTypeCode,
        [HiXClassId("NUT_MENUTEMPLATE")]
        [HiXParameter(AllowNull = true)]
        HiXObjectReference menuTemplateId,
        [HiXClassId("NUT_MEAL")]
        HiXObjectReference mealMomentId,
        DateTime date,
        bool NoMeal,
        [HiXClassId("NUT_DISH")]
        HiXCollectionReference dishes,
        List<double> quantities,
        [HiXClassId("NUT_PORTION")]
        HiXCollectionReference portions,
        [HiXClassId("NUT_MENUTARGETGROUP")]
        [HiXParameter(AllowNull = true)]
        HiXObjectReference menuTargetGroupId,
        ServiceViewOptions options);

        /// <summary>
        /// An action on the server to create the patient menu.
        /// </summary>
        /// <param name="date">A date for which the menu should be selected or changed.</param>
        /// <param name="menuSelectionTypeCode">A OID of class NUT_MENUSELTYPE.</param>
        /// <param name="mealId">A OID of the class NUT_MEAL. This may be null if the menu selectioncode is not AssignAndDetail.</param>
        /// <param name="menuTemplateId">A OID of class NUT_MENUTEMPLATE. This may be null if the menu selectioncode is not AssignAndDetail.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="recurrencePatternId">A OID of class NUT_RECCURPAT. This may be null and is only required when the parameter date is not explicitly set but instead needs to be resolved.</param>
        /// <param name="options">The viewmodel of the NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</param>
        /// <returns>A OID of either the class NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject CreatePatientMenu(
            DateTime date,
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeCode,
            [HiXClassId("NUT_MEAL")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference mealId,
            [HiXClassId("NUT_MENUTEMPLATE")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTemplateId,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
            [HiXClassId("NUT_RECCURPAT")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference recurrencePatternId,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to get or create the patient menu.
        /// </summary>
        /// <param name="patientMenuId">A OID of the type of the class NUT_PATMENU and the actual type can be an NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_BIRTHDAYMENU or NUT_CUSTOMMENU. This may be null in which case it is known to need to create a new one.</param>
        /// <param name="date">A date for which the menu should be selected or changed.</param>
        /// <param name="menuSelectionTypeCode">A OID of class NUT_MENUSELTYPE. This may be null if the menu target group is used in code to resolve the selection type code.</param>
        /// <param name="mealId">A OID of the class NUT_MEAL. This may be null if the menu target group is used in code to resolve the meal id or if the menu selectioncode is not AssignAndDetail.</param>
        /// <param name="menuTemplateId">A OID of class NUT_MENUTEMPLATE. This may be null if the menu target group is used in code to resolve the menu template id or if the menu selectioncode is not AssignAndDetail.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="recurrencePatternId">A OID of class NUT_RECCURPAT. This may be null and is only required when the parameter date is not explicitly set but instead needs to be resolved.</param>
        /// <param name="options">The viewmodel of the NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</param>
        /// <returns>An exchangeobject of of which the type is resolved by the frame layer. This can be an NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject GetOrCreatePatientMenu(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference patientMenuId,
            [HiXParameter(AllowNull = true)]
            DateTime date,
            [HiXClassId("NUT_MENUSELTYPE")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuSelectionTypeCode,
            [HiXClassId("NUT_MEAL")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference mealId,
            [HiXClassId("NUT_MENUTEMPLATE")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTemplateId,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
            [HiXClassId("NUT_RECCURPAT")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference recurrencePatternId,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to get all patient menus.
        /// </summary>
        /// <param name="date">A date for which the patient menus should be selected.</param>
        /// <param name="menuSelectionTypeId">A OID of class NUT_MENUSELTYPE.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="options">The query options of the NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU and NUT_BIRTHDAYMENU classes.</param>
        /// <returns>A collection of either the class NUT_REGULARMENU, NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_PATMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeCollection GetPatientMenus(
            DateTime date,
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeId,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to get all meal moments.
        /// </summary>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="date">The date for which the meals are needed.</param>
        /// <param name="options">The query options of the NUT_MEAL class.</param>
        /// <returns>A collection of objects of class <see cref="NUT_MEAL"/>.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_MEAL")]
        ExchangeCollection GetMealMoments(
            DateTime date,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to get all meal moments for the patient's meal group.
        /// </summary>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="date">The date for which the meals are needed.</param>
        /// <param name="options">The query options of the NUT_MEAL class.</param>
        /// <returns>A collection of objects of class <see cref="NUT_MEAL"/>.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_MEAL")]
        ExchangeCollection GetAllMealMoments(
            DateTime date,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
            ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to get dish details.
        /// </summary>
        /// <param name="DishId">A OID of class NUT_DISH</param>
        /// <param name="options">The viewmodel of the NUT_DISH class.</param>
        /// <returns>An object of class <see cref="NUT_DISH"/>.</returns>
        [OperationContract]
        [return: HiXClassId("NUT_DISH")]
        ExchangeObject GetDish(
            [HiXClassId("NUT_DISH")]
            HiXObjectReference DishId,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to get the patient's menu by meal moment.
        /// </summary>
        /// <param name="date">The date for which the meals are needed.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="mealMomentId">A OID of class NUT_MEAL of which the MealMomentType is NonCompensating.</param>
        /// <param name="options">The viewmodel of the NUT_REGULARMENU class.</param>
        /// <returns>An object of class <see cref="NUT_REGULARMENU"/></returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        ExchangeObject GetPatientMenuByMealMoment(
            DateTime date,
            [HiXClassId("NUT_MENUTARGETGROUP")] [HiXParameter(AllowNull = true)] HiXObjectReference menuTargetGroupId,
            [HiXClassId("NUT_MEAL")]
            HiXObjectReference mealMomentId,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to get the patient's menu with applied default menu.
        /// </summary>
        /// <param name="patientMenuId">A OID of class NUT_REGULARMENU of which the status is Requested.</param>
        /// <param name="menuSelectionTypeCode">A OID of class NUT_MENUSELTYPE.</param>
        /// <param name="mealMomentId">A OID of class NUT_MEAL of which the MealMomentType is NonCompensating.</param>
        /// <param name="fixedMenuId">A OID of class NUT_FIXEDMENU.</param>
        /// <param name="date">The date for which the meals are needed.</param>
        /// <param name="options">The viewmodel of the NUT_REGULARMENU class.</param>
        /// <returns>An object of class <see cref="NUT_REGULARMENU"/></returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_REGULARMENU")]
        ExchangeObject GetPatientMenuWithAppliedDefaultMenu(
            [HiXClassId("NUT_REGULARMENU")]
            HiXObjectReference patientMenuId,
            [HiXClassId("NUT_MENUSELTYPE")]
            HiXObjectReference menuSelectionTypeCode,
            [HiXClassId("NUT_MEAL")]
            HiXObjectReference mealMomentId,
            [HiXClassId("NUT_FIXEDMENU")]
            HiXObjectReference fixedMenuId,
            DateTime date,
            ServiceViewOptions options);

        /// <summary>
        /// An action on the server to get a patient meal group.
        /// </summary>
        /// <param name="date">The date for which the patient mealgroup is needed.</param>
        /// <param name="menuTargetGroupId">A OID of class NUT_MENUTARGETGROUP. This can be null when the value for label for the menu target group is not used in code.</param>
        /// <param name="options">The viewmodel of the NUT_PATMEALGRP class.</param>
        /// <returns>An exchangeobject of class <see cref="NUT_PATMEALGRP"/>.</returns>
        [OperationContract]
        [HiXPatientRequired]
        [return: HiXClassId("NUT_PATMEALGRP")]
        ExchangeObject GetPatientMealGroup(
            DateTime date,
            [HiXClassId("NUT_MENUTARGETGROUP")]
            [HiXParameter(AllowNull = true)]
            HiXObjectReference menuTargetGroupId,
        ServiceQueryOptions options);

        /// <summary>
        /// An action on the server to delete a patient menu.
        /// </summary>
        /// <param name="patientMenuId">A OID of the type of the class NUT_PATMENU and the actual type can be an NUT_PATMENU, NUT_RELATIONMENU, NUT_EXTRAMENU, NUT_BIRTHDAYMENU, NUT_CUSTOMMENU or NUT_REGULARMENU.</param>
        /// <returns>True if the PatientMenu, PatientExtraMenu, CustomMenu, RelationMenu and BirthdayMenu can be deleted.</returns>
        [OperationContract]
        [HiXPatientRequired]
        bool DeletePatientMenu(
            [HiXClassId("NUT_PATMENU")]
            [HiXClassId("NUT_RELATIONMENU")]
            [HiXClassId("NUT_EXTRAMENU")]
            [HiXClassId("NUT_BIRTHDAYMENU")]
            [HiXClassId("NUT_CUSTOMMENU")]
            [HiXClassId("NUT_REGULARMENU")]
            HiXObjectReference patientMenuId);
    }
}

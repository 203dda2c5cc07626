using System;
using System.Collections.Generic;

using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// This service contract handles all interactions with the PatientMenu.
    /// The PatientMenu is a subtype of the Menu and therefore has a fixed enumeration of types. The following types are defined: RelationMenu, RegularMenu, ExtraMenu, CustomMenu and FixedMenu.
    /// All operations of this service contract regarding those types, are part of this service contract except for the FixedMenu type. 
    /// Operations of this service contract regarding the FixedMenu type are defined in the FixedMenuService service contract.
    ///
    /// A PatientMenu is an occurrence of the Menu type. In a PatientMenu, a Consumable Dish Product is selected by a patient for a specified Date, Menu Target Group and Meal Moment.
    /// The patient can select one or more Dish Products out of the list of allowed Dish Products. 
    /// Such a list of Dish Products for a Menu Target Group and Meal Moment is defined in a Menu Template.
    ///
    /// PatientMenu instances that exist in HiX are a read only representation. Therefore, it is not possible to save a PatientMenu after changing the PatientMenu's fields on the client.
    /// Instead, this service contract provides specific operations that can be called to notify HiX about changes of a PatientMenu.
    /// A PatientMenu that was changed after a call to this service contract, can contain more business data that is calculated by HiX.
    /// Therefore, this service contract operations return the changed PatientMenu.
    ///
    /// The primary key of the PatientMenu is named 'id' in the ExchangeObject and this field is not part of the ViewModel. This 'id' is NOT meant to be used in an HiXObjectReference. Please use the HiXObjectReference 'key' instead.
    /// </summary>
    [ServiceContract(Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IPatientMenuService
    {
        /// <summary>
        /// This operation returns the state of the selected PatientMenu. This state could include possibly changed business data that is calculated by HiX
        /// as a result of a change in the PatientMenu since the client received the PatientMenu. 
        /// The HiXObjectReference of the PatientMenu to be retrieved is mandatory. If the key value of the ObjectReference is empty (or not available), it is not possible to identity the PatientMenu..
        ///
        /// Normal workflow: Because the changed PatientMenu has to be retrieved after the recurrence pattern had been changed completely, this operation is called after such a change. 
        /// The client has to provide the key value of the original PatientMenu.
        ///
        /// </summary>
        /// <param name="patientMenu">The menu that has been changed on the client (PatientMenu subtype).</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The new PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject GetOrderableIssuableConsumablePatientMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu with the provided date, menu target group and meal moment. 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject AddOrderableIssuableConsumablePatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu that is ordered, with the provided date, menu target group, meal moment and ordered dishes. 
        /// An ordered PatientMenu is used for creating kitchen preparation lists (keukenopstellingen). 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="orderedDishes">The list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="isChecked">If the ordered dishes are checked.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject AddOrderedPatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu that is ordered, with the provided date, menu target group, meal moment, preparationround and ordered dishes. 
        /// An ordered PatientMenu is used for creating kitchen preparation lists (keukenopstellingen). 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="orderedDishes">The list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="isChecked">If the ordered dishes are checked.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject AddOrderedPatientMenu2
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation updates an existing PatientMenu.
        ///
        /// Normal workflow: The client updates an existing PatientMenu with the provided ordered dishes. A new ordered dish is automatically issued. 
        /// The ordered and issued PatientMenu is used for creating kitchen preparation lists (keukenopstellingen), the issue of the menu and order analisys and actuals. 
        /// </summary>
        /// <param name="patientMenu">The PatientMenu (PatientMenu subtype) to be updated.</param> 
        /// <param name="orderedDishes">The new list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="isChecked">If the ordered dishes are checked.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The updated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject UpdateOrderedPatientMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, ServiceViewOptions options);

        /// <summary>
        /// This operation updates an existing PatientMenu.
        ///
        /// Normal workflow: The client updates an existing PatientMenu with the provided ordered dishes. A new ordered dish is automatically issued. 
        /// The ordered and issued PatientMenu is used for creating kitchen preparation lists (keukenopstellingen), the issue of the menu and order analisys and actuals. 
        /// </summary>
        /// <param name="patientMenu">The PatientMenu (PatientMenu subtype) to be updated.</param> 
        /// <param name="orderedDishes">The new list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="isChecked">If the ordered dishes are checked.</param>
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The updated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject UpdateOrderedPatientMenu2
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu that is issued, with the provided date, menu target group, meal moment and issued dishes. 
        /// An issued PatientMenu is used for issuing of meals to a Target Group. 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="issuedDishes">The list of issued dishes.</param>
        /// <param name="isIssuedDishesApproved">If the issued dishes are approved.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject AddIssuedPatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, ServiceViewOptions options);

        /// <summary>
        /// This operation updates an existing PatientMenu.
        ///
        /// Normal workflow: The client updates an existing PatientMenu with the provided issued dishes. A new ordered dish is automatically issued. 
        /// The issued and ordered PatientMenu is used for issuing of meals to a Target Group, the issue of the menu and order analisys and actuals. 
        /// </summary>
        /// <param name="patientMenu">The PatientMenu (PatientMenu subtype) to be updated.</param> 
        /// <param name="issuedDishes">The new Issued dishes. </param>
        /// <param name="isIssuedDishesApproved">If the issued dishes are approved.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The updated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject UpdateIssuedPatientMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu that is consumed, with the provided date, menu target group, meal moment and consumed dishes. 
        /// An consumed PatientMenu is used for issuing of Waste Reporting. 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="consumedDishes">The list of consumed dishes.</param>
        /// <param name="isConsumedDishesApproved">If the consumed dishes are approved.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject AddConsumedPatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, ServiceViewOptions options);

        /// <summary>
        /// This operation updates an existing PatientMenu.
        ///
        /// Normal workflow: The client updates an existing PatientMenu with the provided consumed dishes. A new ordered dish is automatically issued. 
        /// The issued and ordered PatientMenu is used for issuing of Waste Reporting. 
        /// </summary>
        /// <param name="patientMenu">The PatientMenu (PatientMenu subtype) to be updated.</param> 
        /// <param name="consumedDishes">The new Consumed dishes. </param>
        /// <param name="isConsumedDishesApproved">If the consumed dishes are approved.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The updated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject UpdateConsumedPatientMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, ServiceViewOptions options);

        /// <summary>
        /// This operation returns the state of the selected relation menu or patient menu with added the menu selection of the selected fixed calendar menu.
        /// The HiXObjectReference of the relation or patient menu to be retrieved is mandatory. If the key value of the ObjectReference is empty (or not available), it is not possible to identify the relation or patient menu.
        /// The HiXObjectReference of the fixed calendar menu to be retrieved is mandatory. If the key value of the ObjectReference is empty (or not available), it is not possible to identify the fixed calendar menu.
        ///
        /// Normal workflow: Because the changed PatientMenu has to be retrieved after the recurrence pattern had been changed completely, this operation is called after such a change. 
        /// The client has to provide the key value of the original PatientMenu.
        ///
        /// </summary>
        /// <param name="patientMenu">The menu that has been changed on the client (RelationMenu or PatientMenu subtype).</param>
        /// <param name="fixedCalendarMenu">The fixed calendar menu that was added to the patient menu in the ExchangeObject.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The relation menu or patient menu with added the menu selection of the selected fixed calendar menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        ExchangeObject GetPatientMenuWithAppliedFixedCalendarMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             HiXObjectReference patientMenu, [HiXClassId("NUT_FIXEDMENU")]HiXObjectReference fixedCalendarMenu, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new PatientMenu with the added the menu selection of the selected fixed calendar menu.
        ///
        /// Normal workflow: The client creates a new PatientMenu with the provided date, fixed calendar menu and menu target group and meal moment if they are available. 
        /// If either the menu target group or the meal moment is not available, then these will be retrieved and added from the menu selection of the provided fixed calendar menu.
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="fixedCalendarMenu">The fixed calendar menu that will be added to the patient menu.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the menu target group of the fixed calendar menu is applied.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The new PatientMenu with the added the menu selection of the selected fixed calendar menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        ExchangeObject AddPatientMenuWithAppliedFixedCalendarMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXClassId("NUT_FIXEDMENU")]HiXObjectReference fixedCalendarMenu, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceViewOptions options);

        /// <summary>
        /// This operation validates that a preparation round can be accessed and thus used for a new PatientMenu.
        ///
        /// Normal workflow: The client creates a new PatientMenu with the provided date, menu target group, meal moment and preparationround. 
        /// An ordered PatientMenu is used for creating kitchen preparation lists (keukenopstellingen). 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The validated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ValidatePreparationRoundForNewPatientMenu(DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation validates that a preparation round can be accessed and thus used for an existing PatientMenu.
        ///
        /// Normal workflow: The client updates an existing PatientMenu with the provided preparationround. 
        /// The ordered and issued PatientMenu is used for creating kitchen preparation lists (keukenopstellingen), the issue of the menu and order analisys and actuals. 
        /// </summary>
        /// <param name="patientMenu">The PatientMenu (PatientMenu subtype) to be updated.</param> 
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The updated PatientMenu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ValidatePreparationRound
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation creates a new patientMenu by copying the PatientMenu of the previous day.
        ///
        /// Normal workflow: The client creates a new PatientMenu by copying the PatientMenu of the previous day with the provided date, menu target group and meal moment. 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The new ExchangeObjectWithStatus, if the PatientMenu of the previous day was copied succesfully then the ExchangeObjectWithStatus.Status is Success else it is Failed.</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        ExchangeObjectWithStatus<PostObjectStatus> CopyMenuFromPreviousDay
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, ServiceViewOptions options);


        /// <summary>
        /// This operation copies the PatientMenu of the previous day to the PatientMenu with the specified PatientMenu key.
        ///
        /// Normal workflow: The client copies the PatientMenu of the previous day to the PatientMenu with the specified PatientMenu key. 
        /// </summary>
        /// <param name="patientMenu">The key of the PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The ExchangeObjectWithStatus, if the PatientMenu of the previous day was copied succesfully then the ExchangeObjectWithStatus.Status is Success else it is Failed.</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        ExchangeObjectWithStatus<PostObjectStatus> CopyMenuFromPreviousDayForExistingPatientMenu
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_RELATIONMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             HiXObjectReference patientMenu, ServiceViewOptions options);

        /// <summary>
        /// This operation validates the provided data to proceed with a new ordered patient menu to issued dishes registration and if valid
        /// creates the ordered patient menu but without adding the issued dishes to the created ordered patient menu.
        /// For example for the menu selection type Bespreekwagen(id=46) and for menu target group individueel(id=2) the issued dish produktgroep 'GROENTES (id=24) is required but 
        /// the ordered patient menu can be created without adding the issued dish produktgroep to the ordered dishes.
        ///
        /// The client should call ProceedToConsumedDishesRegistration after this operation to complete the ordered patient menu with the issued dishes.
        /// 
        /// </summary>
        /// <param name="patientMenu">The ordered menu to proceed too (RegularMenu, ExtraMenu, CustomMenu or BirthdayMenu subtype).</param>
        /// <param name="orderedDishes">The list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The PatientMenu after validation without issued dishes</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ProceedToIssuedDishesRegistration
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation validates the provided data to proceed with a patient menu to issued dishes registration and if valid
        /// creates a new patient menu without issued dishes.
        /// For example for the menu selection type Bespreekwagen(id=46) and for menu target group individueel(id=2) the issued dish produktgroep 'GROENTES (id=24) is required but 
        /// the patient menu can be created without adding the issued dish produktgroep to the dishes.
        ///
        /// The client should call ProceedToConsumedDishesRegistration after this operation to complete the patient menu with the issued dishes.
        /// 
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="orderedDishes">The list of ordered dishes.</param>
        /// <param name="noMealOrdered">If no meal is ordered.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="preparationRound">The preparation round of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The created PatientMenu without issued dishes</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ProceedToIssuedDishesRegistrationForNewPatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, [HiXParameter(allowNull: true)][HiXClassId("NUT_KITCHENCAP")][HiXClassId(ClassId = "NUT_KITCHENCAP")]HiXObjectReference preparationRound, ServiceViewOptions options);

        /// <summary>
        /// This operation validates the provided data to proceed with an issued dishes to consumed dishes registration and if valid
        /// creates the patient menu.
        ///
        /// </summary>
        /// <param name="patientMenu">The ordered menu to proceed too (RegularMenu, CustomMenu or BirthdayMenu subtype).</param>
        /// <param name="issuedDishes">The list of issued dishes.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The patient menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ProceedToConsumedDishesRegistration
            ([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_EXTRAMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, ServiceViewOptions options);

        /// <summary>
        /// This operation validates the provided data to proceed with an issued dishes to consumed dishes registration and if valid
        /// creates a new patient menu.
        /// </summary>
        /// <param name="date">The business date of the new PatientMenu.</param>
        /// <param name="menuSelectionType">The type of selection of the new PatientMenu.</param>
        /// <param name="issuedDishes">The list of issued dishes.</param>
        /// <param name="menuTargetGroup">The menu target group of the new PatientMenu. If empty, the default menu target group is applied.</param>
        /// <param name="mealMoment">The meal moment of the new PatientMenu. If empty, the menu template's default meal moment is applied.</param>
        /// <param name="menuTemplate">The menu template of the new PatientMenu.</param>
        /// <param name="recurrencePattern">The recurrence pattern of the new PatientMenu.</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The patient menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ProceedToConsumedDishesRegistrationForNewPatientMenu
            (DateTime date, [HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(allowNull: true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")]HiXObjectReference mealMoment, [HiXParameter(allowNull: true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(allowNull: true)][HiXClassId("NUT_RECCURPAT")]HiXObjectReference recurrencePattern, ServiceViewOptions options);

        /// <summary>
        /// This operation validates the provided data to return to the ordered dishes registration of the specified ordered patient menu.
        /// The client should use this operation to retrieve the specified ordered dishes registration of the specified patient menu.
        ///
        /// This operation is not able to create a new patient menu.
        ///
        /// </summary>
        /// <param name="patientMenu">The patient menu to return too (RegularMenu, CustomMenu or BirthdayMenu subtype).</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The specified ordered dishes of the specified patient menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ReturnToOrderedDishesRegistration([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, ServiceViewOptions options);


        /// <summary>
        /// This operation validates the provided data to return to the issued dishes registration of the specified issued patient menu.
        /// The client should use this operation to retrieve the specified issued dishes registration of the specified patient menu.
        ///
        /// This operation is not able to create a new patient menu.
        ///
        /// </summary>
        /// <param name="patientMenu">The patient menu to return too (RegularMenu, CustomMenu or BirthdayMenu subtype).</param>
        /// <param name="options">The messaging options.</param>
        /// <returns>The specified issued dishes of the specified patient menu</returns>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [OperationContract]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        ExchangeObject ReturnToIssuedDishesRegistration([HiXClassId("NUT_REGULARMENU")]
             [HiXClassId("NUT_CUSTOMMENU")]
             [HiXClassId("NUT_BIRTHDAYMENU")]
             HiXObjectReference patientMenu, ServiceViewOptions options);
    }
}

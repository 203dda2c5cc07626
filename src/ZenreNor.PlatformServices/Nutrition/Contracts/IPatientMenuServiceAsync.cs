/*
 * Declares the asynchronous contract for patient menu operations, where every call returns a task
 * that resolves to an ExchangeObject or, for the two copy operations, an ExchangeObjectWithStatus
 * of PostObjectStatus. Operations come in pairs: one form creates a menu from a date, a menu
 * selection type and optional-looking context references, and the other works on an existing menu
 * passed as a patientMenu reference. The ordered, issued and consumed dish lists each have their
 * own add and update calls. Proceed and Return calls move a menu between those registration
 * stages. Every operation is marked as needing a patient, and ServiceViewOptions is always the
 * last parameter.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
    /// <summary>
    /// The contract is recorded under the name IPatientMenuService rather than the interface's own
    /// name. Each OperationContract Name below is the C# method name with its Async suffix dropped,
    /// so renaming a method without its Name attribute would make the two differ.
    /// </summary>
    [global::ZenreNor.PlatformServices.Shared.ServiceContractAttribute(Namespace="http://schemas.zenrenor.com/platformservices/servicecontract", Name="IPatientMenuService")]
    public interface IPatientMenuServiceAsync
    {
        /// <summary>
        /// Reads one existing menu. The reference may be tagged as any of the five menu class ids,
        /// and the result carries the same five possible class ids, so callers must check which
        /// kind of menu came back.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetOrderableIssuableConsumablePatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> GetOrderableIssuableConsumablePatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options);
        /// <summary>
        /// Creates a menu without any dish list, keyed by date and menu selection type. Target
        /// group, meal, template and recurrence pattern are marked HiXParameter(true), unlike date
        /// and selection type. This is the only Add call that takes no dishes and no flags.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddOrderableIssuableConsumablePatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> AddOrderableIssuableConsumablePatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceViewOptions options);
        /// <summary>
        /// Creates a menu together with its ordered dishes. noMealOrdered and isChecked are passed
        /// next to the list, so a call can record an order that has no dishes at all. The context
        /// references match those of AddOrderableIssuableConsumablePatientMenuAsync.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddOrderedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> AddOrderedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceViewOptions options);
        /// <summary>
        /// Same signature as AddOrderedPatientMenuAsync plus a preparationRound reference of class
        /// NUT_KITCHENCAP, inserted just before options. The contract is published as a separate
        /// operation, so both forms stay callable.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddOrderedPatientMenu2")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> AddOrderedPatientMenu2Async(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Replaces the ordered dishes of an existing menu. The date and context references are not
        /// passed because the menu reference identifies the record, and only the dish list and the
        /// two flags are sent.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="UpdateOrderedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> UpdateOrderedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, ServiceViewOptions options);
        /// <summary>
        /// Update counterpart of AddOrderedPatientMenu2Async: it takes the same arguments as
        /// UpdateOrderedPatientMenuAsync plus a NUT_KITCHENCAP preparation round just before
        /// options.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="UpdateOrderedPatientMenu2")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> UpdateOrderedPatientMenu2Async([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Creates a menu with issued dishes. Unlike the ordered form it has one approval flag,
        /// isIssuedDishesApproved, and no noMealOrdered or isChecked flags. The context parameters
        /// are the same four references used by the other Add calls.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddIssuedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> AddIssuedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceViewOptions options);
        /// <summary>
        /// Replaces the issued dishes of an existing menu and its approval flag. No preparation
        /// round variant exists for issued or consumed dishes.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="UpdateIssuedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> UpdateIssuedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, ServiceViewOptions options);
        /// <summary>
        /// Creates a menu with consumed dishes and the isConsumedDishesApproved flag. Its layout
        /// mirrors AddIssuedPatientMenuAsync, with ConsumedDish in place of IssuedDish.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddConsumedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> AddConsumedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceViewOptions options);
        /// <summary>
        /// Replaces the consumed dishes of an existing menu and sets its approval flag, mirroring
        /// UpdateIssuedPatientMenuAsync.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="UpdateConsumedPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> UpdateConsumedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, ServiceViewOptions options);
        /// <summary>
        /// Combines an existing menu with a NUT_FIXEDMENU reference. Both the accepted menu and the
        /// result are limited to the regular and relation class ids, so extra, custom and birthday
        /// menus cannot be passed here.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="GetPatientMenuWithAppliedFixedCalendarMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        Task<ExchangeObject> GetPatientMenuWithAppliedFixedCalendarMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU")] HiXObjectReference patientMenu, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, ServiceViewOptions options);
        /// <summary>
        /// Creation form of the fixed calendar call. Here mealMoment carries no HiXParameter(true)
        /// marker and no template or recurrence pattern is taken, so a meal must be named directly.
        /// The result is again limited to regular and relation menus.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="AddPatientMenuWithAppliedFixedCalendarMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        Task<ExchangeObject> AddPatientMenuWithAppliedFixedCalendarMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, ServiceViewOptions options);
        /// <summary>
        /// Runs the preparation round check for a menu that does not exist yet, so it takes the
        /// full set of creation arguments plus the NUT_KITCHENCAP reference. No dish list is
        /// passed.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ValidatePreparationRoundForNewPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ValidatePreparationRoundForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Runs the preparation round check against an existing menu. Only the menu and the round
        /// are sent, so any dish changes that have not been saved are not part of this call.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ValidatePreparationRound")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ValidatePreparationRoundAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Builds a menu for the given date from the previous day. It is one of only two operations
        /// whose result is wrapped with a PostObjectStatus, which lets the caller read a status
        /// alongside the object. The possible results are regular, relation or extra menus.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="CopyMenuFromPreviousDay")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDayAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, ServiceViewOptions options);
        /// <summary>
        /// Applies the previous day's copy to a menu that already exists. The input and result are
        /// restricted to the regular, relation and extra class ids, and the status wrapper matches
        /// CopyMenuFromPreviousDayAsync.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="CopyMenuFromPreviousDayForExistingPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_RELATIONMENU")]
        [return: HiXClassId("NUT_EXTRAMENU")]
        Task<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDayForExistingPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU")] HiXObjectReference patientMenu, ServiceViewOptions options);
        /// <summary>
        /// Moves an existing menu on from ordered to issued registration. The current ordered
        /// dishes, noMealOrdered and a preparation round travel with the call, so unsaved order
        /// edits are sent in the same request. The input accepts regular, extra, custom and
        /// birthday menus, while the result is tagged regular, custom or birthday.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ProceedToIssuedDishesRegistration")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ProceedToIssuedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Creation form of the step to issued registration, taking every creation reference, the
        /// ordered dishes, noMealOrdered and a preparation round in one call. Unlike
        /// AddOrderedPatientMenuAsync it has no isChecked flag.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ProceedToIssuedDishesRegistrationForNewPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId="NUT_KITCHENCAP"), HiXParameter(true)] HiXObjectReference preparationRound, ServiceViewOptions options);
        /// <summary>
        /// Moves an existing menu on from issued to consumed registration, sending the current
        /// issued dishes with it. No approval flag or preparation round is passed here.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ProceedToConsumedDishesRegistration")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ProceedToConsumedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, ServiceViewOptions options);
        /// <summary>
        /// Creation form of the step to consumed registration, taking the creation references and
        /// the issued dish list. This is the only Proceed call with no preparation round.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ProceedToConsumedDishesRegistrationForNewPatientMenu")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ProceedToConsumedDishesRegistrationForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId="NUT_MENUTARGETGROUP"), HiXParameter(true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId="NUT_MEAL"), HiXParameter(true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(true)] HiXObjectReference recurrencePattern, ServiceViewOptions options);
        /// <summary>
        /// Moves an existing menu back to ordered registration. Only the menu reference is sent, so
        /// no dish list is saved by this call, and extra and relation menus are not among the
        /// accepted class ids.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ReturnToOrderedDishesRegistration")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ReturnToOrderedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options);
        /// <summary>
        /// Moves an existing menu back to issued registration, with the same narrow signature and
        /// class ids as ReturnToOrderedDishesRegistrationAsync.
        /// </summary>
        [global::ZenreNor.PlatformServices.Shared.OperationContractAttribute(Name="ReturnToIssuedDishesRegistration")]
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.Required)]
        [return: HiXClassId("NUT_REGULARMENU")]
        [return: HiXClassId("NUT_CUSTOMMENU")]
        [return: HiXClassId("NUT_BIRTHDAYMENU")]
        Task<ExchangeObject> ReturnToIssuedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options);
    }
}

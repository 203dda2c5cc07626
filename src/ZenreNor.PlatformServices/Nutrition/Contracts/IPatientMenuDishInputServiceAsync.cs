/*
 * Declares the Task-based service contract for building patient menu dish input objects, and every
 * operation tags its return value with class id NUT_PMD_INPUT. Four operations each build one
 * input, either from a dish reference or from an ordered, issued or consumed dish object. Six bulk
 * operations come in order, issue and consume pairs: one member of each pair takes a date, a menu
 * selection type and a dish collection for a new patient menu, and the other takes a reference to
 * an existing patient menu. Single-input operations take ServiceViewOptions and return one
 * ExchangeObject, while bulk ones take ServiceQueryOptions and return an
 * ExchangeCollectionWithStatus of PostObjectStatus.
 */
using System;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.Nutrition.Contracts {
	/// <summary>
	/// The contract Name leaves out the Async suffix, so the contract is published as
	/// IPatientMenuDishInputService while callers work with Task-returning methods. Changing this
	/// name changes the contract that clients bind to.
	/// </summary>
	[ServiceContract(Name = "IPatientMenuDishInputService", Namespace = "http://schemas.vendor.example/platformservices/servicecontract")]
    public interface IPatientMenuDishInputServiceAsync {
        /// <summary>
        /// Each OperationContract Name also drops the Async suffix, so the operation name matches
        /// the synchronous form. Here the dish reference is tagged with class id NUT_DISH.
        /// </summary>
        [OperationContract(Name = "AddDishInput")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeObject> AddDishInputAsync([HiXClassId(ClassId = "NUT_DISH")] HiXObjectReference dish,
                                          ServiceViewOptions options);

        /// <summary>
        /// The ordered, issued and consumed variants differ only in the dish type they accept. Each
        /// takes a typed dish object rather than a HiXObjectReference.
        /// </summary>
        [OperationContract(Name = "CreateOrderedPatientMenuDishInput")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeObject> CreateOrderedPatientMenuDishInputAsync(OrderedDish orderedDish, ServiceViewOptions options);

        [OperationContract(Name = "CreateIssuedPatientMenuDishInput")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeObject> CreateIssuedPatientMenuDishInputAsync(IssuedDish issuedDish, ServiceViewOptions options);

        [OperationContract(Name = "CreateConsumedPatientMenuDishInput")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeObject> CreateConsumedPatientMenuDishInputAsync(ConsumedDish consumedDish, ServiceViewOptions options);

        /// <summary>
        /// Unlike the four single-input operations above, the bulk operations carry
        /// HiXPatientRequiredType.None. In this new-menu form, the date, menu selection type and
        /// NUT_DISH collection are plain parameters. The target group, meal moment, template,
        /// recurrence pattern and preparation round are marked HiXParameter(true).
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateOrderInputDishesForNewPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateOrderInputDishesForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			[HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
			[HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
			[HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
			ServiceQueryOptions options);

        /// <summary>
        /// This is the existing-menu counterpart. A single patientMenu reference takes the place of
        /// the date, the selection type and the five marked references, and it accepts any of four
        /// class ids: NUT_REGULARMENU, NUT_EXTRAMENU, NUT_CUSTOMMENU or NUT_BIRTHDAYMENU.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateOrderInputDishesForPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
		Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateOrderInputDishesForPatientMenuAsync(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")] HiXCollectionReference dishes, ServiceQueryOptions options);

		/// <summary>
		/// The parameter list and attributes match CreateOrderInputDishesForNewPatientMenuAsync
		/// exactly; only the operation name differs. Adding a parameter to one new-menu operation
		/// leaves the three signatures out of line unless it is added to all of them.
		/// </summary>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateIssueInputDishesForNewPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
		Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateIssueInputDishesForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			[HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
			[HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
			[HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
			ServiceQueryOptions options);

        /// <summary>
        /// This is the issue counterpart of CreateOrderInputDishesForPatientMenuAsync, with the
        /// same four accepted menu class ids and the same dish collection.
        /// </summary>
        [HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateIssueInputDishesForPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
		Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateIssueInputDishesForPatientMenuAsync(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")] HiXCollectionReference dishes, ServiceQueryOptions options);

		/// <summary>
		/// This is the consume form for a new menu and has the same seven-reference parameter list
		/// as the order and issue forms.
		/// </summary>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateConsumeInputDishesForNewPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
        Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateConsumeInputDishesForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
			[HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
			[HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
			[HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
			[HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
			ServiceQueryOptions options);

		/// <summary>
		/// This is the consume form for an existing menu, and it mirrors the order and issue
		/// existing-menu operations parameter for parameter.
		/// </summary>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
        [OperationContract(Name = "CreateConsumeInputDishesForPatientMenu")]
        [return: HiXClassId("NUT_PMD_INPUT")]
		Task<ExchangeCollectionWithStatus<PostObjectStatus>> CreateConsumeInputDishesForPatientMenuAsync(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")] HiXCollectionReference dishes, ServiceQueryOptions options);
    }
}

/*
 * Declares the asynchronous operations for extra menus as they move through ordered, issued and
 * consumed dish registration. Every operation returns an ExchangeObject tagged NUT_EXTRAMENU and
 * is marked PatientAllowed. The Add and ProceedTo…ForNew operations take a date plus menu target
 * group, meal, menu template and recurrence pattern references. The Update, ProceedTo…ForExtraMenu
 * and ReturnTo operations take an existing NUT_EXTRAMENU reference instead. Each dish list type
 * belongs to one stage: OrderedDish, IssuedDish or ConsumedDish.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	/// <summary>
	/// The contract Name drops the Async suffix from the interface name, and each operation Name
	/// drops it from the method name. Renaming a method therefore leaves the exposed operation name
	/// unchanged unless its Name value is edited too.
	/// </summary>
	[ServiceContract(Name = "IExtraMenuService", Namespace = SharedConstants.Addressing.Namespaces.ServiceContractNS)]
	public interface IExtraMenuServiceAsync
	{
		/// <summary>
		/// Takes a date and four class-tagged references, each marked HiXParameter(true), rather
		/// than an extra menu reference. The ordered stage carries two flags that the other stages
		/// lack: noMealOrdered and isChecked.
		/// </summary>
		[OperationContract(Name = "AddOrderedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> AddOrderedExtraMenuAsync(DateTime date, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean isChecked, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options);

		/// <summary>
		/// Keeps the dish list and the four flags of the Add form. The date and the four references
		/// are replaced by a single NUT_EXTRAMENU reference.
		/// </summary>
		[OperationContract(Name = "UpdateOrderedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> UpdateOrderedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean isChecked, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options);

		/// <summary>
		/// In the issued stage, noMealOrdered and isChecked are replaced by a single
		/// isIssuedDishesApproved flag. The chargePatient, resolveMenuConflicts and trailing
		/// reference parameters stay the same as in the ordered Add form.
		/// </summary>
		[OperationContract(Name = "AddIssuedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> AddIssuedExtraMenuAsync(DateTime date,List<IssuedDish> issuedDishes, Boolean isIssuedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options);

		/// <summary>
		/// Has the same shape as the ordered update, with IssuedDish entries and the issued
		/// approval flag in place of the ordered-only flags.
		/// </summary>
		[OperationContract(Name = "UpdateIssuedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> UpdateIssuedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDishes, Boolean isIssuedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options);

		/// <summary>
		/// Mirrors the issued Add form. It takes ConsumedDish entries and an
		/// isConsumedDishesApproved flag.
		/// </summary>
		[OperationContract(Name = "AddConsumedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> AddConsumedExtraMenuAsync(DateTime date, List<ConsumedDish> consumedDishes, Boolean isConsumedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options);

		/// <summary>
		/// Updates an existing extra menu with consumed dishes. Its parameter order matches the
		/// issued update.
		/// </summary>
		[OperationContract(Name = "UpdateConsumedExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> UpdateConsumedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<ConsumedDish> consumedDishes, Boolean isConsumedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options);

		/// <summary>
		/// Takes the ordered dishes of the stage being left, not issued dishes. It keeps
		/// noMealOrdered but has no isChecked flag.
		/// </summary>
		[OperationContract(Name = "ProceedToIssuedDishesRegistrationForExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ProceedToIssuedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options);

		/// <summary>
		/// Has the same parameters as the existing-menu form, except that the extra menu reference
		/// is replaced by the date and four references used by the Add operations.
		/// </summary>
		[OperationContract(Name = "ProceedToIssuedDishesRegistrationForNewExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ProceedToIssuedDishesRegistrationForNewExtraMenuAsync(DateTime date, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options);

		/// <summary>
		/// Takes issued dishes and chargePatient. Unlike the step into issued registration, it has
		/// no resolveMenuConflicts parameter.
		/// </summary>
		[OperationContract(Name = "ProceedToConsumedDishesRegistrationForExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ProceedToConsumedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDish, Boolean chargePatient, ServiceViewOptions options);

		/// <summary>
		/// Like its existing-menu counterpart, it has no approval flag or resolveMenuConflicts. It
		/// uses the same four trailing references as the Add forms.
		/// </summary>
		[OperationContract(Name = "ProceedToConsumedDishesRegistrationForNewExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ProceedToConsumedDishesRegistrationForNewExtraMenuAsync(DateTime date, List<IssuedDish> issuedDishes, Boolean chargePatient, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options);

		/// <summary>
		/// The two ReturnTo operations take no dish list, only the extra menu reference. This one
		/// also takes chargePatient.
		/// </summary>
		[OperationContract(Name = "ReturnToOrderedDishesRegistrationForExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ReturnToOrderedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, Boolean chargePatient, ServiceViewOptions options);

		/// <summary>
		/// Takes only the extra menu reference and view options, with no chargePatient flag.
		/// </summary>
		[OperationContract(Name = "ReturnToIssuedDishesRegistrationForExtraMenu")]
		[return: HiXClassId("NUT_EXTRAMENU")]
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.PatientAllowed)]
		Task<ExchangeObject> ReturnToIssuedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, ServiceViewOptions options);
	}
}

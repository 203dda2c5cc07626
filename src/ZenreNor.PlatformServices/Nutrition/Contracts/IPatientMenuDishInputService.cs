using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;

namespace ZenreNor.PlatformServices.Nutrition.Contracts
{
	[ServiceContract(Namespace = "http://schemas.zenrenor.example/platformservices/servicecontract")]
	public interface IPatientMenuDishInputService
	{
		#region Methods

		#region AddDishInput

		/// <summary>
		/// Adds a new or updated <see cref="DishInput"/> to the <see cref="Payload"/> of the <see cref="ExchangeObject"/>.
		/// </summary>
		/// <param name="dish">Reference to the <see cref="Dish"/>.</param>
		/// <param name="options"><see cref="ServiceViewOptions"/>.</param>
		/// <returns><see cref="DishInput"/> as an <see cref="ExchangeObject"/>.</returns>
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeObject AddDishInput([HiXClassId(ClassId = "NUT_DISH")]HiXObjectReference dish, ServiceViewOptions options);

		#endregion

		#region CreateOrderedPatientMenuDishInput

		/// <summary>
		/// Creates an order <see cref="DishInput"/> for a <paramref name="orderedDish"/>.
		/// </summary>
		/// <param name="orderedDish">The <see cref="OrderedDish"/>.</param>
		/// <param name="options"><see cref="ServiceViewOptions"/>.</param>
		/// <returns><see cref="DishInput"/> as an <see cref="ExchangeObject"/>.</returns>
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeObject CreateOrderedPatientMenuDishInput(OrderedDish orderedDish, ServiceViewOptions options);

		#endregion

		#region CreateIssuedPatientMenuDishInput

		/// <summary>
		/// Creates an issue <see cref="DishInput"/> for a <paramref name="issuedDish"/>.
		/// </summary>
		/// <param name="issuedDish">The <see cref="IssuedDish"/>.</param>
		/// <param name="options"><see cref="ServiceViewOptions"/>.</param>
		/// <returns><see cref="DishInput"/> as an <see cref="ExchangeObject"/>.</returns>
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeObject CreateIssuedPatientMenuDishInput(IssuedDish issuedDish, ServiceViewOptions options);

		#endregion

		#region CreateConsumedPatientMenuDishInput

		/// <summary>
		/// Creates a consumed <see cref="DishInput"/> for a <paramref name="consumedDish"/>.
		/// </summary>
		/// <param name="consumedDish">The <see cref="ConsumedDish"/>.</param>
		/// <param name="options"><see cref="ServiceViewOptions"/>.</param>
		/// <returns><see cref="DishInput"/> as an <see cref="ExchangeObject"/>.</returns>
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeObject CreateConsumedPatientMenuDishInput(ConsumedDish consumedDish, ServiceViewOptions options);

		#endregion

		#region CreateOrderInputDishesForNewPatientMenu

		/// <summary>
		/// Creates new patient menu and adds order <see cref="DishInput"/>s and for <paramref name="dishes"/>.
		/// </summary>
		/// <param name="date">The date the new patient menu has to be created for.</param>
		/// <param name="menuSelectionType">The <see cref="MenuSelectionType"/>.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="menuTargetGroup">The <see cref="MenuTargetGroup"/>.</param>
		/// <param name="mealMoment">The <see cref="MealMoment"/>.</param>
		/// <param name="menuTemplate">The <see cref="MenuTemplate"/>.</param>
		/// <param name="recurrencePattern">The <see cref="RecurrencePattern"/>.</param>
		/// <param name="preparationRound">The <see cref="PreparationRound"/>.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateOrderInputDishesForNewPatientMenu(
			DateTime date,
			[HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			[HiXClassId("NUT_MENUTARGETGROUP")]
			[HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]
			[HiXParameter(true)]HiXObjectReference menuTargetGroup,
			[HiXClassId("NUT_MEAL")]
			[HiXClassId(ClassId = "NUT_MEAL")]
			[HiXParameter(true)]HiXObjectReference mealMoment,
			[HiXClassId("NUT_MENUTEMPLATE")]
			[HiXParameter(true)]HiXObjectReference menuTemplate,
			[HiXClassId("NUT_RECCURPAT")]
			[HiXParameter(true)]HiXObjectReference recurrencePattern,
			[HiXClassId("NUT_KITCHENCAP")]
			[HiXClassId(ClassId = "NUT_KITCHENCAP")]
			[HiXParameter(true)]HiXObjectReference preparationRound,
			ServiceQueryOptions options);

		#endregion

		#region CreateOrderInputDishesForPatientMenu

		/// <summary>
		/// Adds order <see cref="DishInput"/>s for <paramref name="dishes"/> to an existing <paramref name="patientMenu"/>.
		/// The <paramref name="patientMenu"/> must be in the context of a patient.
		/// </summary>
		/// <param name="patientMenu">The <see cref="PatientMenu"/> to add the <see cref="DishInput"/>s to.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateOrderInputDishesForPatientMenu(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")]HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			ServiceQueryOptions options);

		#endregion

		#region CreateIssueInputDishesForNewPatientMenu

		/// <summary>
		/// Creates new patient menu and adds issue <see cref="DishInput"/>s and for <paramref name="dishes"/>.
		/// </summary>
		/// <param name="date">The date the new patient menu has to be created for.</param>
		/// <param name="menuSelectionType">The <see cref="MenuSelectionType"/>.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="menuTargetGroup">The <see cref="MenuTargetGroup"/>.</param>
		/// <param name="mealMoment">The <see cref="MealMoment"/>.</param>
		/// <param name="menuTemplate">The <see cref="MenuTemplate"/>.</param>
		/// <param name="recurrencePattern">The <see cref="RecurrencePattern"/>.</param>
		/// <param name="preparationRound">The <see cref="PreparationRound"/>.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateIssueInputDishesForNewPatientMenu(
			DateTime date,
			[HiXClassId("NUT_MENUSELTYPE")]
			HiXObjectReference menuSelectionType,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			[HiXClassId("NUT_MENUTARGETGROUP")]
			[HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]
			[HiXParameter(true)]
			HiXObjectReference menuTargetGroup,
			[HiXClassId("NUT_MEAL")]
			[HiXClassId(ClassId = "NUT_MEAL")]
			[HiXParameter(true)]
			HiXObjectReference mealMoment,
			[HiXClassId("NUT_MENUTEMPLATE")]
			[HiXParameter(true)]
			HiXObjectReference menuTemplate,
			[HiXClassId("NUT_RECCURPAT")]
			[HiXParameter(true)]
			HiXObjectReference recurrencePattern,
			[HiXClassId("NUT_KITCHENCAP")]
			[HiXClassId(ClassId = "NUT_KITCHENCAP")]
			[HiXParameter(true)]
			HiXObjectReference preparationRound,
			ServiceQueryOptions options);

		#endregion

		#region CreateIssueInputDishesForPatientMenu

		/// <summary>
		/// Adds issue <see cref="DishInput"/>s for <paramref name="dishes"/> to an existing <paramref name="patientMenu"/>.
		/// The <paramref name="patientMenu"/> must be in the context of a patient.
		/// </summary>
		/// <param name="patientMenu">The <see cref="PatientMenu"/> to add the <see cref="DishInput"/>s to.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateIssueInputDishesForPatientMenu(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")]HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			ServiceQueryOptions options);

		#endregion

		#region CreateConsumeInputDishesForNewPatientMenu

		/// <summary>
		/// Creates new patient menu and adds consume <see cref="DishInput"/>s and for <paramref name="dishes"/>.
		/// </summary>
		/// <param name="date">The date the new patient menu has to be created for.</param>
		/// <param name="menuSelectionType">The <see cref="MenuSelectionType"/>.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="menuTargetGroup">The <see cref="MenuTargetGroup"/>.</param>
		/// <param name="mealMoment">The <see cref="MealMoment"/>.</param>
		/// <param name="menuTemplate">The <see cref="MenuTemplate"/>.</param>
		/// <param name="recurrencePattern">The <see cref="RecurrencePattern"/>.</param>
		/// <param name="preparationRound">The <see cref="PreparationRound"/>.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateConsumeInputDishesForNewPatientMenu(
			DateTime date,
			[HiXClassId("NUT_MENUSELTYPE")]HiXObjectReference menuSelectionType,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			[HiXClassId("NUT_MENUTARGETGROUP")]
			[HiXClassId(ClassId = "NUT_MENUTARGETGROUP")]
			[HiXParameter(true)]HiXObjectReference menuTargetGroup,
			[HiXClassId("NUT_MEAL")]
			[HiXClassId(ClassId = "NUT_MEAL")]
			[HiXParameter(true)]HiXObjectReference mealMoment,
			[HiXClassId("NUT_MENUTEMPLATE")]
			[HiXParameter(true)]HiXObjectReference menuTemplate,
			[HiXClassId("NUT_RECCURPAT")]
			[HiXParameter(true)]HiXObjectReference recurrencePattern,
			[HiXClassId("NUT_KITCHENCAP")]
			[HiXClassId(ClassId = "NUT_KITCHENCAP")]
			[HiXParameter(true)]HiXObjectReference preparationRound,
			ServiceQueryOptions options);

		#endregion

		#region CreateConsumeInputDishesForPatientMenu

		/// <summary>
		/// Adds consume <see cref="DishInput"/>s for <paramref name="dishes"/> to an existing <paramref name="patientMenu"/>.
		/// The <paramref name="patientMenu"/> must be in the context of a patient.
		/// </summary>
		/// <param name="patientMenu">The <see cref="PatientMenu"/> to add the <see cref="DishInput"/>s to.</param>
		/// <param name="dishes">The <see cref="Dish"/>es.</param>
		/// <param name="options"><see cref="ServiceQueryOptions"/>.</param>
		/// <returns><see cref="ExchangeCollectionWithStatus{T}"/> of <see cref="DishInput"/>s.</returns>
		[HiXPatientRequired(PatientRequired = HiXPatientRequiredType.None)]
		[return: HiXClassId("NUT_PMD_INPUT")]
		[OperationContract]
		ExchangeCollectionWithStatus<PostObjectStatus> CreateConsumeInputDishesForPatientMenu(
			[HiXClassId("NUT_REGULARMENU")][HiXClassId("NUT_EXTRAMENU")][HiXClassId("NUT_CUSTOMMENU")][HiXClassId("NUT_BIRTHDAYMENU")]HiXObjectReference patientMenu,
			[HiXClassId("NUT_DISH")]HiXCollectionReference dishes,
			ServiceQueryOptions options);

		#endregion

		#endregion
	}
}

/*
 * Client-side proxy for an extra-menu service contract. Each contract method packs its arguments
 * into an ActionInfo, passes it to a synchronous work delegate supplied at construction, and casts
 * the delegate's object result to ExchangeObject. That ActionInfo holds the method name, a request
 * action URI, a response action URI, an ordered array of name/type/value parameter entries, the
 * return type and a trailing null. The methods add or update ordered, issued and consumed extra
 * menus, and move an extra menu forward or back between those registration stages. An
 * infrastructure factory builds instances through NewProxy, which NewProxyDelegate hands out as a
 * CreateServiceProxyDelegate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Implements both the nutrition contract and IServiceProxy, so one instance can be given to
	/// callers as the service and to the proxy infrastructure as a proxy. Apart from its two
	/// delegates it holds no state, so its calls share nothing beyond them.
	/// </summary>
	public sealed class IExtraMenuServiceProxy : IExtraMenuService, IServiceProxy
	{
		/// <summary>
		/// Receives the ActionInfo from every contract method below and returns the reply as
		/// object. Each method casts the reply to ExchangeObject, so a non-null reply of any other
		/// type throws InvalidCastException at the cast, while a null reply comes back to the
		/// caller as null.
		/// </summary>
		private readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Set once from the constructor and readonly like the synchronous delegate, so both
		/// delegates stay fixed for the lifetime of the instance.
		/// </summary>
		private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate. This compiles
		/// only while NewProxy's signature matches that delegate type, so changing NewProxy's
		/// parameters or return type breaks this conversion.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}

		/// <summary>
		/// Factory entry point with the delegate-compatible signature. It returns the new proxy
		/// typed as IServiceProxy, and callers needing the contract must cast it to
		/// IExtraMenuService.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IExtraMenuServiceProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Stores both delegates as given, with no null check. A null workFunc therefore only shows
		/// up later, as a NullReferenceException when the first contract method calls Invoke.
		/// </summary>
		public IExtraMenuServiceProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}

		/// <summary>
		/// Creates a new ordered extra menu from a date, the ordered dishes, four flags and four
		/// object references. The references carry HiXParameter and HiXClassId attributes, which
		/// this proxy never reads itself. The parameter entries below follow the signature order,
		/// and each entry's name string is written out by hand to match the C# parameter name.
		/// </summary>
		public ExchangeObject AddOrderedExtraMenu(DateTime date, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean isChecked, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			// Arguments in order: the method name, the request action URI, the response action URI
			// (the same text with Response appended), the parameter entries,
			// typeof(ExchangeObject) and null. Each entry records the declared type, such as
			// typeof(Boolean) for a flag, alongside the boxed value. The value may be null for
			// reference types, so the declared type is still available then.
			var action = new ActionInfo("AddOrderedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddOrderedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddOrderedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(Boolean), noMealOrdered), new ActionParameterInfo("isChecked", typeof(Boolean), isChecked), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// Runs the call synchronously on the caller's thread. Any exception thrown by the work
			// delegate propagates to the caller unchanged, and nothing here retries or wraps it.
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Changes an existing ordered extra menu, identified by the extraMenu reference instead of
		/// the date, target group, meal, template and pattern used when adding. The flag set
		/// matches AddOrderedExtraMenu, so both methods send the same flag names to the delegate.
		/// </summary>
		public ExchangeObject UpdateOrderedExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean isChecked, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options)
		{
			var action = new ActionInfo("UpdateOrderedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateOrderedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateOrderedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(Boolean), noMealOrdered), new ActionParameterInfo("isChecked", typeof(Boolean), isChecked), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Counterpart of AddOrderedExtraMenu for issued dishes. It sends issuedDishes and
		/// isIssuedDishesApproved where the ordered variant sends orderedDishes, noMealOrdered and
		/// isChecked. The remaining flags and the four object references are passed the same way.
		/// </summary>
		public ExchangeObject AddIssuedExtraMenu(DateTime date, List<IssuedDish> issuedDishes, Boolean isIssuedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			// Same entry layout as the ordered variant: date, the dish list, the approval flag,
			// two flags, four references and then options, in signature order.
			var action = new ActionInfo("AddIssuedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddIssuedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddIssuedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("isIssuedDishesApproved", typeof(Boolean), isIssuedDishesApproved), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Updates an existing extra menu's issued dishes. The menu is addressed only by the
		/// extraMenu reference, so no date or reference entries are sent.
		/// </summary>
		public ExchangeObject UpdateIssuedExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDishes, Boolean isIssuedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options)
		{
			var action = new ActionInfo("UpdateIssuedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateIssuedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateIssuedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("isIssuedDishesApproved", typeof(Boolean), isIssuedDishesApproved), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Counterpart of AddIssuedExtraMenu for consumed dishes. It uses consumedDishes and
		/// isConsumedDishesApproved in place of the issued list and its approval flag.
		/// </summary>
		public ExchangeObject AddConsumedExtraMenu(DateTime date, List<ConsumedDish> consumedDishes, Boolean isConsumedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var action = new ActionInfo("AddConsumedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddConsumedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddConsumedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes), new ActionParameterInfo("isConsumedDishesApproved", typeof(Boolean), isConsumedDishesApproved), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Updates an existing extra menu's consumed dishes, with six entries: extraMenu, the dish
		/// list, the approval flag, chargePatient, resolveMenuConflicts and options.
		/// </summary>
		public ExchangeObject UpdateConsumedExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<ConsumedDish> consumedDishes, Boolean isConsumedDishesApproved, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options)
		{
			var action = new ActionInfo("UpdateConsumedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateConsumedExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateConsumedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes), new ActionParameterInfo("isConsumedDishesApproved", typeof(Boolean), isConsumedDishesApproved), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Moves an existing extra menu to the issued-dishes stage, sending the ordered dishes
		/// together with noMealOrdered. Unlike the ordered update, it has no isChecked flag.
		/// </summary>
		public ExchangeObject ProceedToIssuedDishesRegistrationForExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean chargePatient, Boolean resolveMenuConflicts, ServiceViewOptions options)
		{
			var action = new ActionInfo("ProceedToIssuedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(Boolean), noMealOrdered), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Same stage move as the previous method, but for a menu that is not yet stored. It
		/// therefore sends the date and the four object references in place of an extraMenu
		/// reference.
		/// </summary>
		public ExchangeObject ProceedToIssuedDishesRegistrationForNewExtraMenu(DateTime date, List<OrderedDish> orderedDishes, Boolean noMealOrdered, Boolean chargePatient, Boolean resolveMenuConflicts, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var action = new ActionInfo("ProceedToIssuedDishesRegistrationForNewExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForNewExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForNewExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(Boolean), noMealOrdered), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(Boolean), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Moves an existing extra menu to the consumed-dishes stage, passing the issued dishes
		/// under the entry name issuedDish. That name is singular, unlike the issuedDishes name
		/// sent by the New variant below. Renaming either parameter without also editing its quoted
		/// string would make the entry name differ from the parameter name.
		/// </summary>
		public ExchangeObject ProceedToConsumedDishesRegistrationForExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDish, Boolean chargePatient, ServiceViewOptions options)
		{
			var action = new ActionInfo("ProceedToConsumedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("issuedDish", typeof(List<IssuedDish>), issuedDish), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Consumed-stage move for a menu that is not yet stored. It sends no resolveMenuConflicts
		/// or approval flag, leaving eight parameter entries in total.
		/// </summary>
		public ExchangeObject ProceedToConsumedDishesRegistrationForNewExtraMenu(DateTime date, List<IssuedDish> issuedDishes, Boolean chargePatient, [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var action = new ActionInfo("ProceedToConsumedDishesRegistrationForNewExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForNewExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForNewExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Moves an existing extra menu back to the ordered-dishes stage. Only the reference,
		/// chargePatient and options are sent, and no dish list.
		/// </summary>
		public ExchangeObject ReturnToOrderedDishesRegistrationForExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, Boolean chargePatient, ServiceViewOptions options)
		{
			var action = new ActionInfo("ReturnToOrderedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToOrderedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToOrderedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("chargePatient", typeof(Boolean), chargePatient), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

		/// <summary>
		/// Moves an existing extra menu back to the issued-dishes stage. It is the smallest call
		/// here, sending only the extraMenu reference and options, and like every other method it
		/// returns the delegate's reply cast to ExchangeObject.
		/// </summary>
		public ExchangeObject ReturnToIssuedDishesRegistrationForExtraMenu([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, ServiceViewOptions options)
		{
			var action = new ActionInfo("ReturnToIssuedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToIssuedDishesRegistrationForExtraMenu", @"http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToIssuedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject)_workFunc.Invoke(action);
		}

	}
}

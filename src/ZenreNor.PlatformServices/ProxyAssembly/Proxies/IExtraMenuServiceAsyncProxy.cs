/*
 * Implements the asynchronous extra-menu service contract as a thin client proxy that performs no
 * menu logic itself. Each contract method packs its call into an ActionInfo and hands it to the
 * async delegate supplied at construction, which does the actual work. The ActionInfo holds the
 * method name, a request and a response action identifier, an ordered array of name, type and
 * value entries matching the method's parameters, and ExchangeObject as the expected result type.
 * The delegate's Task<object> result is awaited without resuming on the caller's synchronization
 * context and is then cast to ExchangeObject. The only state is the two delegates fixed at
 * construction, so calls share nothing through the proxy.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
	/// <summary>
	/// Every contract method here has the same two steps: describe the call, then await the async
	/// delegate and cast. A new contract method should copy that shape with its own name, action
	/// pair and parameter array.
	/// </summary>
	public sealed class IExtraMenuServiceAsyncProxy : IExtraMenuServiceAsync, IServiceProxy
	{
		readonly Func<ActionInfo, object> _workFunc;
		/// <summary>
		/// Every contract method in this class routes through this delegate. Its task must produce
		/// an ExchangeObject or something castable to one, otherwise the cast after the await
		/// throws InvalidCastException.
		/// </summary>
		readonly Func<ActionInfo, Task<object>> _workAsyncFunc;
		
		/// <summary>
		/// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so a caller
		/// gets a factory for this proxy type. This compiles only while that delegate type stays
		/// compatible with NewProxy's two function parameters and its IServiceProxy return.
		/// </summary>
		public static CreateServiceProxyDelegate NewProxyDelegate()
		{
			return NewProxy;
		}
		
		/// <summary>
		/// The new instance is returned typed as IServiceProxy, so reaching the menu operations
		/// from this result needs a cast to IExtraMenuServiceAsync.
		/// </summary>
		public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			return new IExtraMenuServiceAsyncProxy(workFunc, workAsyncFunc);
		}

		/// <summary>
		/// Both delegates are stored as given, with no null checks. A null async delegate does not
		/// fail here; it fails later with a NullReferenceException from Invoke on the first
		/// contract call.
		/// </summary>
		public IExtraMenuServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
		{
			_workFunc = workFunc;
			_workAsyncFunc = workAsyncFunc;
		}
		
		/// <summary>
		/// Forwards the AddOrderedExtraMenu action with eleven entries: date, the ordered dishes,
		/// four flags, the four references marked with the same parameter attribute set to true,
		/// and options. The proxy validates none of these, so null lists or references reach the
		/// delegate unchanged.
		/// </summary>
		public async Task<ExchangeObject> AddOrderedExtraMenuAsync(DateTime date, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, bool chargePatient, bool resolveMenuConflicts, [HiXParameter(true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			// The name keeps its Async suffix, while both action identifiers drop it and the
			// response identifier adds Response. Each entry's name string is written out
			// separately from the parameter it describes, so renaming one does not rename the
			// other, and the description would then carry the old name.
			var actionInfo = new ActionInfo("AddOrderedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddOrderedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddOrderedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered), new ActionParameterInfo("isChecked", typeof(bool), isChecked), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			// ConfigureAwait(false) lets the cast run on whichever thread completes the task
			// rather than the caller's captured context. This avoids a deadlock when a caller
			// blocks on the returned task under a single-threaded context. An exception from the
			// delegate's task reaches the caller through this await.
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Forwards UpdateOrderedExtraMenu for an existing menu given by extraMenu. It takes no
		/// date and none of the four marked references, so its array has seven entries instead of
		/// the eleven used by the add call.
		/// </summary>
		public async Task<ExchangeObject> UpdateOrderedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, bool chargePatient, bool resolveMenuConflicts, ServiceViewOptions options)
		{
			// The extraMenu reference is the first entry, matching its place in the signature.
			// Throughout this class, entry order follows declaration order.
			var actionInfo = new ActionInfo("UpdateOrderedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateOrderedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateOrderedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered), new ActionParameterInfo("isChecked", typeof(bool), isChecked), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Issued-dish counterpart of the ordered add. It takes a list of IssuedDish and a single
		/// approval flag in place of the noMealOrdered and isChecked pair. With date, two more
		/// flags, the four marked references and options, that makes ten entries.
		/// </summary>
		public async Task<ExchangeObject> AddIssuedExtraMenuAsync(DateTime date, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, bool chargePatient, bool resolveMenuConflicts, [HiXParameter(true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			// The list entry's declared type is List<IssuedDish>, which matches the parameter. The
			// entry records that declared type as well as the value, so a null list is still
			// described by type.
			var actionInfo = new ActionInfo("AddIssuedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddIssuedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddIssuedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Forwards UpdateIssuedExtraMenu with six entries: extraMenu, the issued dishes, the
		/// approval flag, chargePatient, resolveMenuConflicts and options.
		/// </summary>
		public async Task<ExchangeObject> UpdateIssuedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, bool chargePatient, bool resolveMenuConflicts, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("UpdateIssuedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateIssuedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateIssuedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Consumed-dish counterpart of the issued add, with the same ten-entry shape. The dish
		/// list is List&lt;ConsumedDish&gt;, and isConsumedDishesApproved sits where the issued
		/// variant has its approval flag.
		/// </summary>
		public async Task<ExchangeObject> AddConsumedExtraMenuAsync(DateTime date, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, bool chargePatient, bool resolveMenuConflicts, [HiXParameter(true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("AddConsumedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddConsumedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/AddConsumedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes), new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Forwards UpdateConsumedExtraMenu with the same six-entry layout as the issued update,
		/// using consumed dishes and their approval flag.
		/// </summary>
		public async Task<ExchangeObject> UpdateConsumedExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, bool chargePatient, bool resolveMenuConflicts, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("UpdateConsumedExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateConsumedExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/UpdateConsumedExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes), new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Forwards ProceedToIssuedDishesRegistrationForExtraMenu for an existing menu, sending the
		/// ordered dishes and noMealOrdered but no isChecked flag. That gives six entries:
		/// extraMenu, orderedDishes, noMealOrdered, chargePatient, resolveMenuConflicts and
		/// options.
		/// </summary>
		public async Task<ExchangeObject> ProceedToIssuedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool chargePatient, bool resolveMenuConflicts, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("ProceedToIssuedDishesRegistrationForExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The variant without an existing menu reference. Instead it sends a date and the four
		/// marked references, giving ten entries, and it otherwise takes the same dish list and
		/// flags as the method above.
		/// </summary>
		public async Task<ExchangeObject> ProceedToIssuedDishesRegistrationForNewExtraMenuAsync(DateTime date, List<OrderedDish> orderedDishes, bool noMealOrdered, bool chargePatient, bool resolveMenuConflicts, [HiXParameter(true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("ProceedToIssuedDishesRegistrationForNewExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForNewExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToIssuedDishesRegistrationForNewExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes), new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("resolveMenuConflicts", typeof(bool), resolveMenuConflicts), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends four entries: extraMenu, the issued dish list, chargePatient and options. It takes
		/// no resolveMenuConflicts flag. The list entry is named issuedDish in the singular,
		/// exactly as the parameter is declared, unlike the plural names used elsewhere in this
		/// class.
		/// </summary>
		public async Task<ExchangeObject> ProceedToConsumedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, List<IssuedDish> issuedDish, bool chargePatient, ServiceViewOptions options)
		{
			// The singular issuedDish string is the name that goes into this call description, so
			// it has to stay as it is for this action even though the other list entries use
			// plural names.
			var actionInfo = new ActionInfo("ProceedToConsumedDishesRegistrationForExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("issuedDish", typeof(List<IssuedDish>), issuedDish), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Variant without an existing menu reference: date, issuedDishes, chargePatient, the four
		/// marked references and options, eight entries in all. Like the method above, it takes no
		/// resolveMenuConflicts flag.
		/// </summary>
		public async Task<ExchangeObject> ProceedToConsumedDishesRegistrationForNewExtraMenuAsync(DateTime date, List<IssuedDish> issuedDishes, bool chargePatient, [HiXParameter(true)][HiXClassId("NUT_MENUTARGETGROUP")][HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup, [HiXParameter(true)][HiXClassId("NUT_MEAL")][HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXParameter(true)][HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate, [HiXParameter(true)][HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("ProceedToConsumedDishesRegistrationForNewExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForNewExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ProceedToConsumedDishesRegistrationForNewExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("date", typeof(DateTime), date), new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup), new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment), new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate), new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// Takes only the menu reference, chargePatient and options, so the array has three
		/// entries. No dish list is sent for this action.
		/// </summary>
		public async Task<ExchangeObject> ReturnToOrderedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, bool chargePatient, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("ReturnToOrderedDishesRegistrationForExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToOrderedDishesRegistrationForExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToOrderedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("chargePatient", typeof(bool), chargePatient), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}

		/// <summary>
		/// The smallest call in the class, with two entries: extraMenu and options. It goes through
		/// the same await and cast as every other method, so the delegate must still produce an
		/// ExchangeObject.
		/// </summary>
		public async Task<ExchangeObject> ReturnToIssuedDishesRegistrationForExtraMenuAsync([HiXClassId("NUT_EXTRAMENU")] HiXObjectReference extraMenu, ServiceViewOptions options)
		{
			var actionInfo = new ActionInfo("ReturnToIssuedDishesRegistrationForExtraMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToIssuedDishesRegistrationForExtraMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IExtraMenuService/ReturnToIssuedDishesRegistrationForExtraMenuResponse", new ActionParameterInfo[] { new ActionParameterInfo("extraMenu", typeof(HiXObjectReference), extraMenu), new ActionParameterInfo("options", typeof(ServiceViewOptions), options) }, typeof(ExchangeObject), null);
			return (ExchangeObject) await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
		}
	}
}

/*
 * Implements the asynchronous patient menu service contract as a client-side proxy that does no
 * work of its own. Each contract method packs its name, a request and a response action
 * identifier, its arguments and its expected result type into an ActionInfo, then hands that to
 * the asynchronous work delegate supplied at construction. The awaited object is cast to the
 * method's declared return type and returned. Instances come from NewProxyDelegate or NewProxy,
 * which wrap the constructor, and the two delegates are the proxy's only state, fixed for its
 * lifetime. No method checks its arguments or reads the HiXClassId and HiXParameter attributes on
 * them, so any validation happens behind the delegate.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
  /// <summary>
  /// Sealed, and implements both the patient menu contract and IServiceProxy, so one instance
  /// serves as either. Every contract method here follows the same four steps: build the parameter
  /// array, build the ActionInfo, await the delegate, cast the result.
  /// </summary>
  public sealed class IPatientMenuServiceAsyncProxy : global::ZenreNor.PlatformServices.Nutrition.Contracts.IPatientMenuServiceAsync, global::ZenreNor.PlatformServices.Shared.Utilities.IServiceProxy
  {
    /// <summary>
    /// Set once in the constructor alongside _workAsyncFunc; takes an ActionInfo and returns its
    /// result object directly rather than as a task.
    /// </summary>
    private readonly Func<ActionInfo, object> _workFunc;

    /// <summary>
    /// Every contract method in this class awaits this delegate with the ActionInfo it built. The
    /// delegate must complete with an object of the type named in that ActionInfo, or the cast in
    /// the calling method throws InvalidCastException.
    /// </summary>
    private readonly Func<ActionInfo, Task<object>> _workAsyncFunc;

    /// <summary>
    /// Returns the NewProxy method group converted to CreateServiceProxyDelegate, so code that
    /// holds only the delegate can create proxies of this type. The conversion compiles only while
    /// NewProxy's signature stays compatible with that delegate type.
    /// </summary>
    public static CreateServiceProxyDelegate NewProxyDelegate()
    {
      return NewProxy;
    }

    /// <summary>
    /// Factory with the shape CreateServiceProxyDelegate expects. It returns the new proxy typed as
    /// IServiceProxy, and the same object also implements the patient menu contract.
    /// </summary>
    public static IServiceProxy NewProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      return new IPatientMenuServiceAsyncProxy(workFunc, workAsyncFunc);
    }

    /// <summary>
    /// Stores both delegates as given, without null checks. A null _workAsyncFunc only shows up
    /// when a contract method runs: Invoke then throws NullReferenceException, and because those
    /// methods are async the exception is carried by the returned task instead of being thrown at
    /// the call.
    /// </summary>
    public IPatientMenuServiceAsyncProxy(Func<ActionInfo, object> workFunc, Func<ActionInfo, Task<object>> workAsyncFunc)
    {
      _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }

    /// <summary>
    /// Forwards a request for the existing menu referenced by patientMenu. The five HiXClassId
    /// attributes list the menu classes the contract annotates for that reference, but nothing in
    /// this method inspects them.
    /// </summary>
    public async Task<ExchangeObject> GetOrderableIssuableConsumablePatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
    {
      // The action name keeps the Async suffix. The request identifier is the contract path plus
      // the operation name without that suffix, and the response identifier is the request one
      // with Response appended. The two-slot array holds the arguments in signature order, each
      // tagged with its declared type.
      ActionInfo actionInfo = new ActionInfo("GetOrderableIssuableConsumablePatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/GetOrderableIssuableConsumablePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/GetOrderableIssuableConsumablePatientMenuResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // ConfigureAwait(false) lets this continuation resume without the caller's synchronization
      // context, so it never needs that context to be free. The cast then narrows the delegate's
      // object result to ExchangeObject.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Optional references marked by HiXParameter(allowNull: true) are still sent in their slot,
    /// with whatever value the caller passes, including null. The array order follows the method
    /// signature.
    /// </summary>
    public async Task<ExchangeObject> AddOrderableIssuableConsumablePatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, ServiceViewOptions options)
    {
      // Seven slots for seven parameters. C# rejects an array initializer whose element count
      // differs from the stated length, so adding a parameter means changing both the size and the
      // list. Example: date and menuSelectionType fill slots 0 and 1, the four optional references
      // fill slots 2 to 5, and options fills slot 6.
      ActionInfo actionInfo = new ActionInfo("AddOrderableIssuableConsumablePatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderableIssuableConsumablePatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderableIssuableConsumablePatientMenuResponse", new ActionParameterInfo[7]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // A failure inside the delegate reaches the caller through the task returned here, whether
      // Invoke throws synchronously or its task faults, since the method is async.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Same leading and trailing parameters as AddOrderableIssuableConsumablePatientMenuAsync. Here
    /// orderedDishes, noMealOrdered and isChecked sit between menuSelectionType and the optional
    /// references, which moves those references from slots 2 to 5 into slots 5 to 8.
    /// </summary>
    public async Task<ExchangeObject> AddOrderedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, ServiceViewOptions options)
    {
      // Ten slots. An empty or null orderedDishes list is placed in its slot unchanged, because
      // nothing here checks it; its declared type, List<OrderedDish>, is recorded either way.
      ActionInfo actionInfo = new ActionInfo("AddOrderedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenuResponse", new ActionParameterInfo[10]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("isChecked", typeof(bool), isChecked),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // The result is cast to ExchangeObject, matching the typeof(ExchangeObject) given to
      // ActionInfo. Keeping those two in step is what lets the cast succeed when the delegate
      // returns the type it was asked for.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Extends AddOrderedPatientMenuAsync with preparationRound, placed after recurrencePattern and
    /// before options. It is a separate operation with its own action name and identifiers, not an
    /// overload, so each method sends its own operation name.
    /// </summary>
    public async Task<ExchangeObject> AddOrderedPatientMenu2Async(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Eleven slots: the ten of AddOrderedPatientMenuAsync in the same order, then
      // preparationRound at slot 9, which moves options to slot 10.
      ActionInfo actionInfo = new ActionInfo("AddOrderedPatientMenu2Async", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu2", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddOrderedPatientMenu2Response", new ActionParameterInfo[11]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("isChecked", typeof(bool), isChecked),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // ConfigureAwait(false) is repeated in every method because each await decides context
      // capture on its own; removing it here affects only this method.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Works on an existing menu identified by patientMenu instead of the date, selection type and
    /// optional references the Add methods take. That cuts its argument list to five.
    /// </summary>
    public async Task<ExchangeObject> UpdateOrderedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, ServiceViewOptions options)
    {
      // The parameter names are string literals rather than nameof. Renaming a parameter therefore
      // leaves the old name in its slot unless the string is edited too.
      ActionInfo actionInfo = new ActionInfo("UpdateOrderedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenuResponse", new ActionParameterInfo[5]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("isChecked", typeof(bool), isChecked),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // Returns once the delegate's task completes. The signature has no timeout or cancellation
      // token, so how long this waits depends wholly on the delegate.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Adds preparationRound to the parameters of UpdateOrderedPatientMenuAsync. It sits just
    /// before options, in the same position as in AddOrderedPatientMenu2Async.
    /// </summary>
    public async Task<ExchangeObject> UpdateOrderedPatientMenu2Async([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, bool isChecked, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Six slots. preparationRound, marked allowNull, goes in slot 4 even when null, just ahead
      // of options in slot 5.
      ActionInfo actionInfo = new ActionInfo("UpdateOrderedPatientMenu2Async", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu2", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateOrderedPatientMenu2Response", new ActionParameterInfo[6]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("isChecked", typeof(bool), isChecked),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Issued counterpart of AddOrderedPatientMenuAsync. A List&lt;IssuedDish&gt; and a single
    /// approval flag replace the ordered dishes and their two flags, giving nine parameters instead
    /// of ten.
    /// </summary>
    public async Task<ExchangeObject> AddIssuedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, ServiceViewOptions options)
    {
      // Nine slots: issuedDishes at 2 and isIssuedDishesApproved at 3, before the four optional
      // references at 4 to 7 and options at 8.
      ActionInfo actionInfo = new ActionInfo("AddIssuedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddIssuedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddIssuedPatientMenuResponse", new ActionParameterInfo[9]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),
        new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Updates the issued dishes of an existing menu. It accepts the same five patientMenu class
    /// ids as the other update methods.
    /// </summary>
    public async Task<ExchangeObject> UpdateIssuedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, bool isIssuedDishesApproved, ServiceViewOptions options)
    {
      // The typeof for issuedDishes is the declared List<IssuedDish>, so a null list still carries
      // its element type in its slot.
      ActionInfo actionInfo = new ActionInfo("UpdateIssuedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateIssuedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateIssuedPatientMenuResponse", new ActionParameterInfo[4]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),
        new ActionParameterInfo("isIssuedDishesApproved", typeof(bool), isIssuedDishesApproved),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Consumed counterpart of AddIssuedPatientMenuAsync, with the same slot layout. Only the dish
    /// type and the approval flag's name change, so the two ActionInfos differ just in operation
    /// name, identifiers and those parameter names.
    /// </summary>
    public async Task<ExchangeObject> AddConsumedPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, ServiceViewOptions options)
    {
      // Nine slots: consumedDishes at 2 and isConsumedDishesApproved at 3, then the optional
      // references and options.
      ActionInfo actionInfo = new ActionInfo("AddConsumedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddConsumedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddConsumedPatientMenuResponse", new ActionParameterInfo[9]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes),
        new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Same layout as UpdateIssuedPatientMenuAsync, with ConsumedDish in place of IssuedDish and
    /// the matching flag name.
    /// </summary>
    public async Task<ExchangeObject> UpdateConsumedPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<ConsumedDish> consumedDishes, bool isConsumedDishesApproved, ServiceViewOptions options)
    {
      // Four slots. A null consumedDishes list is forwarded as it stands, with its declared list
      // type.
      ActionInfo actionInfo = new ActionInfo("UpdateConsumedPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateConsumedPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/UpdateConsumedPatientMenuResponse", new ActionParameterInfo[4]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("consumedDishes", typeof(List<ConsumedDish>), consumedDishes),
        new ActionParameterInfo("isConsumedDishesApproved", typeof(bool), isConsumedDishesApproved),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Here patientMenu carries only two class ids, NUT_REGULARMENU and NUT_RELATIONMENU, and
    /// fixedCalendarMenu carries NUT_FIXEDMENU. Neither is marked allowNull, though the proxy
    /// forwards a null reference anyway.
    /// </summary>
    public async Task<ExchangeObject> GetPatientMenuWithAppliedFixedCalendarMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU")] HiXObjectReference patientMenu, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, ServiceViewOptions options)
    {
      // Three slots: the existing menu, the fixed calendar menu to apply, then options.
      ActionInfo actionInfo = new ActionInfo("GetPatientMenuWithAppliedFixedCalendarMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/GetPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/GetPatientMenuWithAppliedFixedCalendarMenuResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("fixedCalendarMenu", typeof(HiXObjectReference), fixedCalendarMenu),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Creating counterpart of GetPatientMenuWithAppliedFixedCalendarMenuAsync. Here mealMoment has
    /// no allowNull mark and comes before fixedCalendarMenu, while menuTargetGroup, the only
    /// reference marked allowNull, sits last before options.
    /// </summary>
    public async Task<ExchangeObject> AddPatientMenuWithAppliedFixedCalendarMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_FIXEDMENU")] HiXObjectReference fixedCalendarMenu, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, ServiceViewOptions options)
    {
      // Six slots in signature order: date 0, menuSelectionType 1, mealMoment 2, fixedCalendarMenu
      // 3, menuTargetGroup 4, options 5. Reordering the entries without reordering the values
      // would pair values with the wrong names.
      ActionInfo actionInfo = new ActionInfo("AddPatientMenuWithAppliedFixedCalendarMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddPatientMenuWithAppliedFixedCalendarMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/AddPatientMenuWithAppliedFixedCalendarMenuResponse", new ActionParameterInfo[6]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("fixedCalendarMenu", typeof(HiXObjectReference), fixedCalendarMenu),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Takes the creation parameters of AddOrderedPatientMenu2Async minus orderedDishes,
    /// noMealOrdered and isChecked, so no dish list is sent.
    /// </summary>
    public async Task<ExchangeObject> ValidatePreparationRoundForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Eight slots: date, menuSelectionType, the four optional references, preparationRound at
      // slot 6, and options at 7.
      ActionInfo actionInfo = new ActionInfo("ValidatePreparationRoundForNewPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundForNewPatientMenuResponse", new ActionParameterInfo[8]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The existing-menu form of validation, cut down to the menu reference and a preparationRound
    /// that may be null.
    /// </summary>
    public async Task<ExchangeObject> ValidatePreparationRoundAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Three slots. A null preparationRound still occupies slot 1, so options always sits at slot
      // 2.
      ActionInfo actionInfo = new ActionInfo("ValidatePreparationRoundAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRound", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ValidatePreparationRoundResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// One of two methods returning ExchangeObjectWithStatus&lt;PostObjectStatus&gt;. The typeof
    /// passed to ActionInfo and the cast on return both use that type, so changing one without the
    /// other makes the cast fail at run time.
    /// </summary>
    public async Task<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDayAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, ServiceViewOptions options)
    {
      // Five slots. mealMoment has no allowNull mark here and comes before the optional
      // menuTargetGroup.
      ActionInfo actionInfo = new ActionInfo("CopyMenuFromPreviousDayAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDay", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayResponse", new ActionParameterInfo[5]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
      // If the delegate yields an object not compatible with
      // ExchangeObjectWithStatus<PostObjectStatus>, such as a plain ExchangeObject of another
      // kind, this cast throws InvalidCastException inside the returned task.
      return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// This existing-menu variant lists only three class ids on patientMenu, leaving out
    /// NUT_CUSTOMMENU and NUT_BIRTHDAYMENU, though the proxy forwards any reference.
    /// </summary>
    public async Task<ExchangeObjectWithStatus<PostObjectStatus>> CopyMenuFromPreviousDayForExistingPatientMenuAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_RELATIONMENU"), HiXClassId("NUT_EXTRAMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
    {
      // Two slots and the same status-bearing result type as CopyMenuFromPreviousDayAsync, so both
      // casts depend on the delegate returning that generic type.
      ActionInfo actionInfo = new ActionInfo("CopyMenuFromPreviousDayForExistingPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayForExistingPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/CopyMenuFromPreviousDayForExistingPatientMenuResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObjectWithStatus<PostObjectStatus>), null);
      return (ExchangeObjectWithStatus<PostObjectStatus>)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The class ids here leave out NUT_RELATIONMENU. The arguments mirror
    /// UpdateOrderedPatientMenu2Async without isChecked.
    /// </summary>
    public async Task<ExchangeObject> ProceedToIssuedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Five slots: patientMenu 0, orderedDishes 1, noMealOrdered 2, preparationRound 3, options
      // 4.
      ActionInfo actionInfo = new ActionInfo("ProceedToIssuedDishesRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationResponse", new ActionParameterInfo[5]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// New-menu variant taking the creation parameters of AddOrderedPatientMenu2Async without
    /// isChecked, which leaves ten parameters.
    /// </summary>
    public async Task<ExchangeObject> ProceedToIssuedDishesRegistrationForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<OrderedDish> orderedDishes, bool noMealOrdered, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, [HiXClassId("NUT_KITCHENCAP"), HiXClassId(ClassId = "NUT_KITCHENCAP"), HiXParameter(allowNull: true)] HiXObjectReference preparationRound, ServiceViewOptions options)
    {
      // Ten slots. preparationRound sits at slot 8, after the four optional references at 4 to 7,
      // matching the signature.
      ActionInfo actionInfo = new ActionInfo("ProceedToIssuedDishesRegistrationForNewPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToIssuedDishesRegistrationForNewPatientMenuResponse", new ActionParameterInfo[10]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("orderedDishes", typeof(List<OrderedDish>), orderedDishes),
        new ActionParameterInfo("noMealOrdered", typeof(bool), noMealOrdered),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Takes issued dishes instead of ordered ones and has no preparationRound. patientMenu carries
    /// the same four class ids as in ProceedToIssuedDishesRegistrationAsync.
    /// </summary>
    public async Task<ExchangeObject> ProceedToConsumedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_EXTRAMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, List<IssuedDish> issuedDishes, ServiceViewOptions options)
    {
      // Three slots: the menu, the issued dish list as passed (possibly empty or null), and
      // options.
      ActionInfo actionInfo = new ActionInfo("ProceedToConsumedDishesRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationResponse", new ActionParameterInfo[3]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Creation form with issuedDishes at slot 2 and, unlike AddIssuedPatientMenuAsync, no approval
    /// flag. That gives eight parameters.
    /// </summary>
    public async Task<ExchangeObject> ProceedToConsumedDishesRegistrationForNewPatientMenuAsync(DateTime date, [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType, List<IssuedDish> issuedDishes, [HiXClassId("NUT_MENUTARGETGROUP"), HiXClassId(ClassId = "NUT_MENUTARGETGROUP"), HiXParameter(allowNull: true)] HiXObjectReference menuTargetGroup, [HiXClassId("NUT_MEAL"), HiXClassId(ClassId = "NUT_MEAL"), HiXParameter(allowNull: true)] HiXObjectReference mealMoment, [HiXClassId("NUT_MENUTEMPLATE"), HiXParameter(allowNull: true)] HiXObjectReference menuTemplate, [HiXClassId("NUT_RECCURPAT"), HiXParameter(allowNull: true)] HiXObjectReference recurrencePattern, ServiceViewOptions options)
    {
      // Eight slots. The four optional references fill slots 3 to 6, one position earlier than in
      // AddIssuedPatientMenuAsync because the flag is absent.
      ActionInfo actionInfo = new ActionInfo("ProceedToConsumedDishesRegistrationForNewPatientMenuAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationForNewPatientMenu", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ProceedToConsumedDishesRegistrationForNewPatientMenuResponse", new ActionParameterInfo[8]
      {
        new ActionParameterInfo("date", typeof(DateTime), date),
        new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),
        new ActionParameterInfo("issuedDishes", typeof(List<IssuedDish>), issuedDishes),
        new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),
        new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),
        new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),
        new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// The reference carries three class ids, NUT_REGULARMENU, NUT_CUSTOMMENU and NUT_BIRTHDAYMENU,
    /// fewer than the update methods accept.
    /// </summary>
    public async Task<ExchangeObject> ReturnToOrderedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
    {
      // Two slots: only the menu reference and options are sent.
      ActionInfo actionInfo = new ActionInfo("ReturnToOrderedDishesRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ReturnToOrderedDishesRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ReturnToOrderedDishesRegistrationResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }

    /// <summary>
    /// Identical in shape to ReturnToOrderedDishesRegistrationAsync; only the action name and the
    /// two identifiers differ. Deriving one method from the other therefore means changing all
    /// three strings together.
    /// </summary>
    public async Task<ExchangeObject> ReturnToIssuedDishesRegistrationAsync([HiXClassId("NUT_REGULARMENU"), HiXClassId("NUT_CUSTOMMENU"), HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu, ServiceViewOptions options)
    {
      ActionInfo actionInfo = new ActionInfo("ReturnToIssuedDishesRegistrationAsync", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ReturnToIssuedDishesRegistration", "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuService/ReturnToIssuedDishesRegistrationResponse", new ActionParameterInfo[2]
      {
        new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),
        new ActionParameterInfo("options", typeof(ServiceViewOptions), options)
      }, typeof(ExchangeObject), null);
      // As in every method here, the result comes straight from the delegate's task, cast without
      // further handling; a null result passes through the cast unchanged when ExchangeObject is a
      // reference type.
      return (ExchangeObject)await _workAsyncFunc.Invoke(actionInfo).ConfigureAwait(false);
    }
  }
}

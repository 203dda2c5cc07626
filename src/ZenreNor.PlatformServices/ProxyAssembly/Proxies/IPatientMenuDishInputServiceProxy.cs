/*
 * Implements IPatientMenuDishInputService as a proxy: each contract method does no work of its
 * own, but describes the call as an ActionInfo and hands it to a work delegate supplied at
 * construction. The result from that delegate is cast to the method's declared return type.
 * NewProxyDelegate exposes NewProxy as a CreateServiceProxyDelegate, so a factory can build
 * instances knowing only that delegate shape. Every method follows the same steps: action name,
 * request URI, response URI, a parameter array in signature order with declared types and values,
 * then the expected result type.
 */
using System;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Utilities;
using ZenreNor.PlatformServices.Nutrition.Contracts.Dishes;
using ZenreNor.PlatformServices.Nutrition.Contracts;
using System.Threading.Tasks;

namespace ZenreNor.PlatformServices.ProxyAssembly.Proxies
{
/// <summary>
/// Sealed, and its only state is the two readonly delegates set once in the constructor, so
/// separate instances share nothing and calls on one instance do not affect each other through this
/// class.
/// </summary>
public sealed class IPatientMenuDishInputServiceProxy: IPatientMenuDishInputService, IServiceProxy
{
/// <summary>
/// Receives the ActionInfo for every synchronous call and returns the raw result as Object. Each
/// method casts it, so an object of another type makes that method throw InvalidCastException.
/// </summary>
private readonly Func<ActionInfo, Object> _workFunc;
/// <summary>
/// Asynchronous counterpart with the same ActionInfo input, kept as supplied at construction
/// alongside _workFunc.
/// </summary>
private readonly Func<ActionInfo, Task<Object>> _workAsyncFunc;
/// <summary>
/// Returns the NewProxy method group converted to CreateServiceProxyDelegate. The conversion only
/// compiles while NewProxy's parameters and return type match that delegate.
/// </summary>
public static CreateServiceProxyDelegate NewProxyDelegate()
{
	return NewProxy;
}
/// <summary>
/// Creates a fresh proxy on every call and returns it typed as IServiceProxy, so callers need no
/// reference to this concrete class.
/// </summary>
public static IServiceProxy NewProxy (Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
{
	return new IPatientMenuDishInputServiceProxy(workFunc, workAsyncFunc);
}
    /// <summary>
    /// Stores both delegates as given, with no checks. A null workFunc shows up only later, as a
    /// NullReferenceException at the first contract method call.
    /// </summary>
    public IPatientMenuDishInputServiceProxy (Func<ActionInfo, Object> workFunc, Func<ActionInfo, Task<Object>> workAsyncFunc)
    {
        _workFunc = workFunc;
      _workAsyncFunc = workAsyncFunc;
    }


    /// <summary>
    /// The HiXClassId attribute tags the dish reference with the NUT_DISH class id as metadata on
    /// the parameter. This method does not read it, and only name, type and value reach the
    /// ActionInfo.
    /// </summary>
    public ExchangeObject AddDishInput ([HiXClassId(ClassId = "NUT_DISH")] HiXObjectReference dish, ServiceViewOptions options)
    {
        // The request URI is the contract namespace followed by interface name and method name,
        // and the response URI appends "Response". The first argument repeats the method name and
        // must stay in step with it if the method is renamed.
        var action = new ActionInfo("AddDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/AddDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/AddDishInputResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("dish", typeof(HiXObjectReference), dish),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
                     typeof(ExchangeObject), null);
             // The work delegate runs synchronously here, so this call blocks until it returns and
             // passes on any exception it throws.
             return (ExchangeObject)_workFunc(action);
    }

    /// <summary>
    /// Same pattern as AddDishInput, with an OrderedDish value instead of a dish reference. The
    /// parameter name "orderedDish" is written as a string in the array and must match the
    /// signature.
    /// </summary>
    public ExchangeObject CreateOrderedPatientMenuDishInput (OrderedDish orderedDish, ServiceViewOptions options)
    {
        var action = new ActionInfo("CreateOrderedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderedPatientMenuDishInputResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("orderedDish", typeof(OrderedDish), orderedDish),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
                     typeof(ExchangeObject), null);
             // Casts the delegate's result to ExchangeObject, the declared return type.
             return (ExchangeObject)_workFunc(action);
    }

    /// <summary>
    /// Same pattern for an IssuedDish, recorded in the parameter array under the name "issuedDish"
    /// with type IssuedDish.
    /// </summary>
    public ExchangeObject CreateIssuedPatientMenuDishInput (IssuedDish issuedDish, ServiceViewOptions options)
    {
        var action = new ActionInfo("CreateIssuedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssuedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssuedPatientMenuDishInputResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("issuedDish", typeof(IssuedDish), issuedDish),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
                     typeof(ExchangeObject), null);
             // Casts the delegate's result to ExchangeObject.
             return (ExchangeObject)_workFunc(action);
    }

    /// <summary>
    /// Same pattern for a ConsumedDish, recorded under the name "consumedDish".
    /// </summary>
    public ExchangeObject CreateConsumedPatientMenuDishInput (ConsumedDish consumedDish, ServiceViewOptions options)
    {
        var action = new ActionInfo("CreateConsumedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumedPatientMenuDishInput",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumedPatientMenuDishInputResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("consumedDish", typeof(ConsumedDish), consumedDish),new ActionParameterInfo("options", typeof(ServiceViewOptions), options)},
                     typeof(ExchangeObject), null);
             // Casts the delegate's result to ExchangeObject.
             return (ExchangeObject)_workFunc(action);
    }

    /// <summary>
    /// Takes nine parameters. Five references carry HiXParameter(true), and several carry
    /// HiXClassId both positionally and through the ClassId property. None of these attributes is
    /// copied into the ActionInfo by this method.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateOrderInputDishesForNewPatientMenu (DateTime date,
        [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
        [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
        [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
        [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
        ServiceQueryOptions options)
    {
        // The parameter array holds nine entries in signature order: date first, then
        // menuSelectionType, dishes, the five attributed references, and options last. Reordering
        // the signature without reordering this array would pair names with the wrong positions.
        var action = new ActionInfo("CreateOrderInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForNewPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // The declared result type passed to ActionInfo and the cast here must name the same
             // ExchangeCollectionWithStatus<PostObjectStatus> type.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }

    /// <summary>
    /// patientMenu carries four HiXClassId attributes, listing the menu class ids this reference
    /// may point to. dishes is a collection reference tagged NUT_DISH.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateOrderInputDishesForPatientMenu (
        [HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        ServiceQueryOptions options)
    {
        // Three-entry parameter array: patientMenu, dishes, options, each with its declared type.
        var action = new ActionInfo("CreateOrderInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateOrderInputDishesForPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // Casts the delegate's result to the collection-with-status type declared for this
             // method.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }

    /// <summary>
    /// Mirrors CreateOrderInputDishesForNewPatientMenu parameter for parameter; only the action
    /// name and the two URIs differ.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateIssueInputDishesForNewPatientMenu (DateTime date,
        [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
        [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
        [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
        [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
        ServiceQueryOptions options)
    {
        // Same nine-entry parameter array as the order variant, under the action name
        // CreateIssueInputDishesForNewPatientMenu.
        var action = new ActionInfo("CreateIssueInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForNewPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // Casts the delegate's result to ExchangeCollectionWithStatus<PostObjectStatus>.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }

    /// <summary>
    /// Mirrors CreateOrderInputDishesForPatientMenu, with an existing patient menu reference and a
    /// dish collection.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateIssueInputDishesForPatientMenu (
        [HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        ServiceQueryOptions options)
    {
        // Three-entry parameter array under the action name CreateIssueInputDishesForPatientMenu.
        var action = new ActionInfo("CreateIssueInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateIssueInputDishesForPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // Casts the delegate's result to ExchangeCollectionWithStatus<PostObjectStatus>.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }

    /// <summary>
    /// Third copy of the new-menu signature; only the action name and URIs distinguish it from the
    /// order and issue variants.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateConsumeInputDishesForNewPatientMenu (DateTime date,
        [HiXClassId("NUT_MENUSELTYPE")] HiXObjectReference menuSelectionType,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTARGETGROUP")] [HiXClassId(ClassId = "NUT_MENUTARGETGROUP")] HiXObjectReference menuTargetGroup,
        [HiXParameter(true)] [HiXClassId("NUT_MEAL")] [HiXClassId(ClassId = "NUT_MEAL")] HiXObjectReference mealMoment,
        [HiXParameter(true)] [HiXClassId("NUT_MENUTEMPLATE")] HiXObjectReference menuTemplate,
        [HiXParameter(true)] [HiXClassId("NUT_RECCURPAT")] HiXObjectReference recurrencePattern,
        [HiXParameter(true)] [HiXClassId("NUT_KITCHENCAP")] [HiXClassId(ClassId = "NUT_KITCHENCAP")] HiXObjectReference preparationRound,
        ServiceQueryOptions options)
    {
        // Nine-entry parameter array in signature order under the action name
        // CreateConsumeInputDishesForNewPatientMenu.
        var action = new ActionInfo("CreateConsumeInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForNewPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForNewPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("date", typeof(DateTime), date),new ActionParameterInfo("menuSelectionType", typeof(HiXObjectReference), menuSelectionType),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("menuTargetGroup", typeof(HiXObjectReference), menuTargetGroup),new ActionParameterInfo("mealMoment", typeof(HiXObjectReference), mealMoment),new ActionParameterInfo("menuTemplate", typeof(HiXObjectReference), menuTemplate),new ActionParameterInfo("recurrencePattern", typeof(HiXObjectReference), recurrencePattern),new ActionParameterInfo("preparationRound", typeof(HiXObjectReference), preparationRound),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // Casts the delegate's result to ExchangeCollectionWithStatus<PostObjectStatus>.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }

    /// <summary>
    /// Existing-menu variant for consumption, with the same three parameters as the order and issue
    /// counterparts.
    /// </summary>
    public ExchangeCollectionWithStatus<PostObjectStatus> CreateConsumeInputDishesForPatientMenu (
        [HiXClassId("NUT_REGULARMENU")] [HiXClassId("NUT_EXTRAMENU")] [HiXClassId("NUT_CUSTOMMENU")] [HiXClassId("NUT_BIRTHDAYMENU")] HiXObjectReference patientMenu,
        [HiXClassId("NUT_DISH")] HiXCollectionReference dishes,
        ServiceQueryOptions options)
    {
        // Three-entry parameter array under the action name
        // CreateConsumeInputDishesForPatientMenu.
        var action = new ActionInfo("CreateConsumeInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForPatientMenu",
                      "http://schemas.zenrenor.com/platformservices/servicecontract/IPatientMenuDishInputService/CreateConsumeInputDishesForPatientMenuResponse",
                     new ActionParameterInfo[] {new ActionParameterInfo("patientMenu", typeof(HiXObjectReference), patientMenu),new ActionParameterInfo("dishes", typeof(HiXCollectionReference), dishes),new ActionParameterInfo("options", typeof(ServiceQueryOptions), options)},
                     typeof(ExchangeCollectionWithStatus<PostObjectStatus>), null);
             // As in every method here, the cast is the only processing of the result, so any
             // shaping of the returned collection happens inside the work delegate.
             return (ExchangeCollectionWithStatus<PostObjectStatus>)_workFunc(action);
    }
}
}
